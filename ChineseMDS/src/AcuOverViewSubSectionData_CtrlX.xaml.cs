/*
 * A WPF user control that shows one acupuncture overview sub-section: pickers for its chapter,
 * section and sub-section, a list of its parts, and the text of the chosen part or of the
 * sub-section itself. The parent control holds the data manager whose current chapter, section and
 * sub-section drive the display. ShowACAcuOverViewSubSectionUI reads those into the controls. The
 * selection handlers parse the chosen item's leading index, store the found object back in the
 * manager and, for section and sub-section, ask the parent to show it. aParent must be assigned
 * before any handler or display call runs.
 */
using System.Windows;
using System.Windows.Controls;

namespace ChineseMDS
{
    public partial class AcuOverViewSubSectionData_CtrlX : UserControl
    {
        /// <summary>
        /// Owning control, never assigned here; every handler and ShowACAcuOverViewSubSectionUI
        /// reach the data manager through it.
        /// </summary>
        public AcupunctureData_Ctrl aParent;

        public AcuOverViewSubSectionData_CtrlX()
        {
            WHelper.XSupport_LogInfo("AcuOverViewSubSectionData_CtrlX", "Starting");
            InitializeComponent();
            // Label captions come from the resource strings, each with a trailing colon.
            ShowStaticTextStr();

            SetActionTextAction();
        }

        /// <summary>
        /// Repeats the wiring so the content box picks up whatever action GlobalVarX.tp holds when
        /// this is called.
        /// </summary>
        public void Init()
        {
            WHelper.XSupport_LogInfo("AcuOverViewSubSectionData_CtrlX", "Starting (Init)");
            SetActionTextAction();
        }

        public void SetActionTextAction()
        {
            // The value is read from the shared GlobalVarX.tp at the moment of assignment.
            tbOverViewSubSectionContent.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
        }

        private void AcuOverViewSubSectionData_CtrlX_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void ShowStaticTextStr()
        {
            labelOverViewSubSectionName.Text = RS_ChineseMDS.RS_Chapter + ":";
            labelOverViewSubSectionContent.Text = RS_ChineseMDS.RS_Content + ":";
            labelAcuOverViewPart.Text = RS_ChineseMDS.RS_Part2 + ":";
            labelOverViewSubSectionSection.Text = RS_ChineseMDS.RS_Section + ":";
            labelOverViewSubSectionSubSection.Text = RS_ChineseMDS.RS_SubSection + ":";
        }

        private void lbAcuOverViewPart_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lbAcuOverViewPart.SelectedItem == null) return;
            ListBoxItem lbi = (ListBoxItem)lbAcuOverViewPart.SelectedItem;
            // Item text is "index:name"; for "12:Spring" the split gives "12", parsed to 12. A
            // non-numeric prefix makes int.Parse throw.
            string[] ss = lbi.Content.ToString().Split(':');
            int idx = int.Parse(ss[0]);
            aParent.aAcupunctureDataMgr.aOverViewPart = aParent.aAcupunctureDataMgr.FindOverViewPart(idx);
            // FindOverViewPart can yield null, in which case the content box is emptied rather
            // than left showing the previous part.
            if (aParent.aAcupunctureDataMgr.aOverViewPart != null)
                tbOverViewSubSectionContent.Text = aParent.aAcupunctureDataMgr.aOverViewPart.OverViewPartContent;
            else tbOverViewSubSectionContent.Text = "";
        }

        private void cbOverViewSubSectionSection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // While GlobalVarX.tp.iSelectAble is 0, selection changes are ignored.
            if (GlobalVarX.tp.iSelectAble == 0) return;
            if (cbOverViewSubSectionSection.SelectedItem == null) return;
            ComboBoxItem cb = (ComboBoxItem)cbOverViewSubSectionSection.SelectedItem;
            string[] ss = cb.Content.ToString().Split(':');
            int idx = int.Parse(ss[0]);
            aParent.aAcupunctureDataMgr.aOverViewSection = aParent.aAcupunctureDataMgr.FindOverViewSection(idx);
            aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aOverViewSection);
        }

        private void cbOverViewSubSectionSubSection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0) return;

            if (cbOverViewSubSectionSubSection.SelectedItem == null) return;
            ComboBoxItem cb = (ComboBoxItem)cbOverViewSubSectionSubSection.SelectedItem;
            string[] ss = cb.Content.ToString().Split(':');
            int idx = int.Parse(ss[0]);
            aParent.aAcupunctureDataMgr.aOverViewSubSection = aParent.aAcupunctureDataMgr.FindOverViewSubSection(idx);
            aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aOverViewSubSection);
        }

        /// <summary>
        /// iadd of 1 also records the sub-section in the parent's track; any other value only
        /// refreshes the display.
        /// </summary>
        public void ShowACAcuOverViewSubSectionUI(int iadd)
        {
            // Only the sub-section is checked; the current chapter and section are dereferenced
            // below without a check.
            if (aParent.aAcupunctureDataMgr.aOverViewSubSection == null) return;
            // Paired with StatusNormal at the end of the method.
            GlobalVarX.tp.StatusWait();
            tbOverViewSubSectionChapter.Visibility = Visibility.Visible;
            cbOverViewSubSectionSection.Visibility = Visibility.Visible;
            cbOverViewSubSectionSubSection.Visibility = Visibility.Visible;
            labelOverViewSubSectionSection.Visibility = Visibility.Visible;
            labelOverViewSubSectionSubSection.Visibility = Visibility.Visible;
            
            // The chapter uses " : " with a space before the colon; it only goes into a text box
            // and is never parsed back.
            string s = aParent.aAcupunctureDataMgr.aOverViewChapter.IDX.ToString() + " : " +
                aParent.aAcupunctureDataMgr.aOverViewChapter.OverViewChapterName;

            tbOverViewSubSectionChapter.Text = s;
            // The selection text takes the same "index: name" form the handlers parse back, e.g.
            // "3: name".
            s = aParent.aAcupunctureDataMgr.aOverViewSection.IDX.ToString() + ": " +
                aParent.aAcupunctureDataMgr.aOverViewSection.OverViewSectionName;
            aParent.AcuOverViewSectionData.OverViewSection2CB(ref cbOverViewSubSectionSection,
                aParent.aAcupunctureDataMgr.aOverViewChapter, s);

            s = aParent.aAcupunctureDataMgr.aOverViewSubSection.IDX.ToString() + ": " + 
                aParent.aAcupunctureDataMgr.aOverViewSubSection.OverViewSubSectionName;
            aParent.AcuOverViewSectionData.OverViewSubSection2CB(cbOverViewSubSectionSubSection,
                aParent.aAcupunctureDataMgr.aOverViewSection, s);

            // The parts column defaults to the parent's 200 width and is collapsed to the zero
            // width below when there are no parts.
            splitContainer117.ColumnDefinitions[0].Width = aParent.gGridLength200;
            // A null part list and an empty one both take the else branch, which shows the
            // sub-section's own content instead of a part list.
            if ((aParent.aAcupunctureDataMgr.aOverViewSubSection.aAcuOverViewPart != null) &&
                (aParent.aAcupunctureDataMgr.aOverViewSubSection.aAcuOverViewPart.Count > 0))
            {
                aParent.AcuOverViewSectionData.OverViewPart2LB(ref lbAcuOverViewPart, tbOverViewSubSectionContent,
                    aParent.aAcupunctureDataMgr.aOverViewSubSection);
            }
            else
            {
                lbAcuOverViewPart.Items.Clear();
                tbOverViewSubSectionContent.Text = aParent.aAcupunctureDataMgr.aOverViewSubSection.OverViewSubSectionContent;
                splitContainer117.ColumnDefinitions[0].Width = aParent.gGridLength0;
            }
            // The track entry carries the sub-section's index and name under the
            // "ACAcuOverViewSubSection" key.
            if (iadd == 1)
                aParent.Add2Track("ACAcuOverViewSubSection", aParent.aAcupunctureDataMgr.aOverViewSubSection.IDX, 
                  aParent.aAcupunctureDataMgr.aOverViewSubSection.OverViewSubSectionName);

            GlobalVarX.tp.StatusNormal();
        }


    }
}
