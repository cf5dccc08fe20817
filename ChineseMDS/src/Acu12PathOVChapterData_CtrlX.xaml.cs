/*
 * Displays one chapter from the parent's data manager: its name, a list of its sections labelled
 * "IDX: section: name", and the first section's content. Clicking a section reads the IDX back out
 * of the item text, clears the parent's master selection and asks the parent to show that section.
 * aParent must be assigned before either path runs.
 */
using Com.Torvilio.Acupuncture_WCF;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ChineseMDS
{
    public partial class Acu12PathOVChapterData_CtrlX : UserControl
    {
        public AcupunctureData_Ctrl aParent;
        public Acu12PathOVChapterData_CtrlX()
        {
            WHelper.XSupport_LogInfo("Acu12PathOVChapterData_CtrlX", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();
        }

        public void Init()
        {
            WHelper.XSupport_LogInfo("Acu12PathOVChapterData_CtrlX", "Starting (Init)");
            SetActionTextAction();
        }

        public void SetActionTextAction()
        {
            // Sets the shared GlobalVarX.tp action for left mouse-up on the content text. Init
            // repeats this assignment.
            tbA12PathChapterContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }

        private void Acu12PathOVChapterData_CtrlX_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void ShowStaticTextStr()
        {
            labelA12PathChapter.Text = RS_ChineseMDS.RS_Chapter + ":";
            labelA12PathChapterContent.Text = RS_ChineseMDS.RS_Content + ":";
            labelAcu12PathSection.Text = RS_ChineseMDS.RS_Section + ":";
        }

        private void lbAcu12PathSection_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Does nothing while selection is globally off (iSelectAble 0), the list is empty or
            // nothing is selected.
            if ((GlobalVarX.tp.iSelectAble == 0) || (lbAcu12PathSection.Items.Count <= 0) || (lbAcu12PathSection.SelectedItem == null)) return;
            ListBoxItem lbItem = (ListBoxItem)lbAcu12PathSection.SelectedItem;
            // Items are built below as "IDX: section: name", so the text before the first colon is
            // the IDX. For example, "7: S1: Name" gives 7.
            string[] ss = lbItem.Content.ToString().Split(':');
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();
            int idx = int.Parse(ss[0]);
            // Only positive IDX values lead to a lookup. For 0 or below, the master selection has
            // already been cleared and nothing else happens.
            if (idx > 0)
            {
                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.Find12PathSection(idx));
            }
        }

        private void ShowACAcu12PathChapterUI(int iadd)
        {

            if (aParent.aAcupunctureDataMgr.aA12PathChapter == null) return;
            GlobalVarX.tp.StatusWait();
            tbA12PathChapter.Text = XStr.RemoveDBTag(aParent.aAcupunctureDataMgr.aA12PathChapter.A12PathChapterName);
            // Clearing first keeps the previous chapter's sections out of the list.
            lbAcu12PathSection.Items.Clear();
            int icnt = 0;
            foreach (XACAcu12PathSection t in aParent.aAcupunctureDataMgr.aA12PathChapter.aAcu12PathSection)
            {
                WHelper.AddListBoxItem(ref lbAcu12PathSection, t.IDX.ToString() + ": " + t.A12PathSection + ": " + t.A12PathSectionName, t);
                // Only the first section's content is shown. A chapter with no sections leaves the
                // earlier content text in place.
                if (icnt == 0)
                    tbA12PathChapterContent.Text = t.A12PathSectionContent;
                icnt++;
            }
            lbAcu12PathSection.SelectedIndex = 0;
            // iadd 1 records the chapter in the parent's track. Any other value only refreshes the
            // display.
            if (iadd == 1)
                aParent.Add2Track("ACAcu12PathChapter", aParent.aAcupunctureDataMgr.aA12PathChapter.IDX, aParent.aAcupunctureDataMgr.aA12PathChapter.A12PathChapterName);
            GlobalVarX.tp.StatusNormal();
        }
    }
}
