/*
 * Shows one entry of a four-level hierarchy (chapter, section, subsection, part) held by the
 * parent's aAcupunctureDataMgr in a WPF panel. Each Show method formats the current objects as
 * "IDX: Name" strings and hands them to DisplayCureEachData. That method refills the section,
 * subsection and part combo boxes in that order. Each fill writes the matched or first item back
 * into the manager, so the next level reads the value just chosen. Picking a combo item reads the
 * IDX from its text and asks the parent to show the matching object, while
 * GlobalVarX.tp.iSelectAble can switch these handlers off.
 */
using System;
using System.Linq;
using System.Windows;
namespace ChineseMDS
{
    /// <summary>
    /// AcuCureEachData_CtrlX.xaml 的互動邏輯
    /// </summary>
    public partial class AcuCureEachData_CtrlX
    {
        /// <summary>
        /// Owning control through which every data lookup, display call and track entry goes; it
        /// must be assigned before any Show method or enabled selection handler runs, as none of
        /// them checks it for null.
        /// </summary>
        public AcupunctureData_Ctrl aParent;

        /// <summary>
        /// Sets the resource-based label texts once and wires the click delegates on the five part
        /// text boxes.
        /// </summary>
        public AcuCureEachData_CtrlX()
        {
            WHelper.XSupport_LogInfo("AcuCureEachData_CtrlX", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();
        }
        /// <summary>
        /// Re-wires the click delegates without touching labels, so it can be called again after
        /// construction.
        /// </summary>
        public void Init()
        {
            WHelper.XSupport_LogInfo("AcuCureEachData_CtrlX", "Starting (Init)");
            //--------------------------------------------------------------------- 跳出偵測事件 開始
            SetActionTextAction();
            //--------------------------------------------------------------------- 跳出偵測事件 結束
        }

        /// <summary>
        /// Each of the five part text boxes gets the shared GlobalVarX.tp.ActionTextAction as its
        /// left-mouse-up delegate; plain assignment replaces any earlier delegate, so repeated
        /// calls do not stack handlers.
        /// </summary>
        public void SetActionTextAction()
        {
            tbCureEachPartContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbCureEachEffective.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbCureEachDiagnosis.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbCureEachPrescription.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbCureEachPresTheory.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }
        private void AcuCureEachData_CtrlX_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Labels get the resource string plus a trailing colon, while the two tab headers use the
        /// resource string alone.
        /// </summary>
        private void ShowStaticTextStr()
        {
            labelCureEachPresTheory.Text = RS_ChineseMDS.RS_PresTheory + ":";
            labelCureEachPrescription.Text = RS_ChineseMDS.RS_ACUEachPrescription + ":";
            tabEachPrescription.Header = RS_ChineseMDS.RS_ACUEachPrescription;

            labelCureEachDiagnosis.Text = RS_ChineseMDS.RS_Diagnosis + ":";
            labelCureEachEffective.Text = RS_ChineseMDS.RS_DrEffective + ":";

            labelCureEachPartContent.Text = RS_ChineseMDS.RS_Content + ":";
            tabContentIdent.Header = RS_ChineseMDS.RS_ContentIdent;
            labelCureEachPartName.Text = RS_ChineseMDS.RS_Chapter + ":";
            labelCureEachPartSubSection.Text = RS_ChineseMDS.RS_SubSection + ":";
            labelCureEachPartSection.Text = RS_ChineseMDS.RS_Section + ":";
            labelCureEachPartPart.Text = RS_ChineseMDS.RS_Part + ":";
        }

        /// <summary>
        /// Does nothing while iSelectAble is 0, when the list is empty or when nothing is selected.
        /// Otherwise the item text is split at ':' and the leading number parsed, e.g. "12: Name"
        /// gives 12, and only positive numbers lead to a lookup.
        /// </summary>
        private void cbCureEachPartPart_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if ((GlobalVarX.tp.iSelectAble == 0) || (cbCureEachPartPart.Items.Count <= 0) || (cbCureEachPartPart.SelectedItem == null)) return;
            // The parent's master selection is cleared, if it offers a delegate for that, before
            // the new object is shown.
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();
            System.Windows.Controls.ComboBoxItem cbItem1 = (System.Windows.Controls.ComboBoxItem)cbCureEachPartPart.SelectedItem;
            string[] tmp = cbItem1.Content.ToString().Split(':');
            int iSelected = int.Parse(tmp[0]);
            if (iSelected > 0)
            {
                // The part found by IDX goes to the parent's XShowACUObject, which decides how it
                // is displayed.
                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.FindCureEachPart(iSelected));
            }
        }

        /// <summary>
        /// Same parsing and guards as the part handler, but the number is looked up as a
        /// subsection.
        /// </summary>
        private void cbCureEachPartSubSection_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if ((GlobalVarX.tp.iSelectAble == 0) || (cbCureEachPartSubSection.Items.Count <= 0) || (cbCureEachPartSubSection.SelectedItem == null)) return;
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();
            System.Windows.Controls.ComboBoxItem cbItem1 = (System.Windows.Controls.ComboBoxItem)cbCureEachPartSubSection.SelectedItem;
            string[] tmp = cbItem1.Content.ToString().Split(':');
            int iSelected = int.Parse(tmp[0]);
            if (iSelected > 0)
            {
                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.FindCureEachSubSection(iSelected));
            }
        }

        /// <summary>
        /// Same parsing and guards as the part handler, but the number is looked up as a section.
        /// </summary>
        private void cbCureEachPartSection_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if ((GlobalVarX.tp.iSelectAble == 0) || (cbCureEachPartSection.Items.Count <= 0) || (cbCureEachPartSection.SelectedItem == null)) return;
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();
            System.Windows.Controls.ComboBoxItem cbItem1 = (System.Windows.Controls.ComboBoxItem)cbCureEachPartSection.SelectedItem;
            string[] tmp = cbItem1.Content.ToString().Split(':');
            int iSelected = int.Parse(tmp[0]);
            if (iSelected > 0)
            {
                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.FindCureEachSection(iSelected));
            }
        }

        /// <summary>
        /// Hands the splitter and a spec string to ResizeGridRow; the string holds three
        /// semicolon-separated entries, each a label name followed by three numbers whose meaning
        /// is left to ResizeGridRow.
        /// </summary>
        private void splitContainer27_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            GlobalVarX.tp.ResizeGridRow(splitContainer27, sender,
                "labelCureEachPartContent,59,118,236;labelCureEachEffective,59,118,236;labelCureEachDiagnosis,-1,-1,-1");
        }

        /// <summary>
        /// Chapter level: passing empty selection strings makes each combo fall back to its first
        /// item. With iadd equal to 1 the chapter is recorded in the parent's track. Without a
        /// current chapter it returns before the wait status is set.
        /// </summary>
        public void ShowACAcuCureEachChapterUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aCureEachChapter == null) return;
            GlobalVarX.tp.StatusWait();
            DisplayCureEachData("", "", "");
            if (iadd == 1) aParent.Add2Track("ACAcuCureEachChapter", aParent.aAcupunctureDataMgr.aCureEachChapter.IDX, aParent.aAcupunctureDataMgr.aCureEachChapter.CureEachChapterName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Section level: only the section string is given, so the subsection and part combos fall
        /// back to their first items.
        /// </summary>
        public void ShowACAcuCureEachSectionUI(int iadd)
        {
            GlobalVarX.tp.StatusWait();
            try
            {
                if (aParent.aAcupunctureDataMgr.aCureEachSection == null) return;
                // Built in the same "IDX: Name" form as the combo items, e.g. IDX 3 and name "X"
                // give "3: X", so the section fill can match it exactly.
                string sSelSection = aParent.aAcupunctureDataMgr.aCureEachSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureEachSection.CureEachSectionName;
                DisplayCureEachData(sSelSection, "", "");
                if (iadd == 1) aParent.Add2Track("ACAcuCureEachSection", aParent.aAcupunctureDataMgr.aCureEachSection.IDX, aParent.aAcupunctureDataMgr.aCureEachSection.CureEachSectionName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            GlobalVarX.tp.StatusNormal();
        }

        public void ShowACAcuCureEachSubSectionUI(int iadd)
        {
            // Subsection level: the section string is also read from aCureEachSection, so a
            // current section must exist as well as a current subsection.
            if (aParent.aAcupunctureDataMgr.aCureEachSubSection == null) return;
            GlobalVarX.tp.StatusWait();
            string sSelSection = aParent.aAcupunctureDataMgr.aCureEachSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureEachSection.CureEachSectionName;
            string sSelSubSection = aParent.aAcupunctureDataMgr.aCureEachSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureEachSubSection.CureEachSubSectionName;
            DisplayCureEachData(sSelSection, sSelSubSection, "");
            if (iadd == 1) aParent.Add2Track("ACAcuCureEachSubSection", aParent.aAcupunctureDataMgr.aCureEachSubSection.IDX, aParent.aAcupunctureDataMgr.aCureEachSubSection.CureEachSubSectionName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Part level: all three strings are built, so current section, subsection and part must
        /// all be set, and the three combos keep those selections.
        /// </summary>
        public void ShowACAcuCureEachPartUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aCureEachPart == null) return;
            GlobalVarX.tp.StatusWait();
            string sSelSubSection = aParent.aAcupunctureDataMgr.aCureEachSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureEachSubSection.CureEachSubSectionName;
            string sSelSection = aParent.aAcupunctureDataMgr.aCureEachSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureEachSection.CureEachSectionName;
            string sSelPart = aParent.aAcupunctureDataMgr.aCureEachPart.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureEachPart.CureEachPartName;
            DisplayCureEachData(sSelSection, sSelSubSection, sSelPart);
            if (iadd == 1) aParent.Add2Track("ACAcuCureEachPart", aParent.aAcupunctureDataMgr.aCureEachPart.IDX, aParent.aAcupunctureDataMgr.aCureEachPart.CureEachPartName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// The order of the three fills matters. The section fill sets aCureEachSection, which the
        /// subsection fill reads next. The subsection fill sets aCureEachSubSection, which the part
        /// fill then reads. Any exception is caught and shown in a message box.
        /// </summary>
        private void DisplayCureEachData(string sSelSection, string sSelSubSection, string sSelPart)
        {
            try
            {
                if (aParent.aAcupunctureDataMgr.aCureEachChapter != null)
                {
                    tbCureEachPartChapter.Text = aParent.aAcupunctureDataMgr.aCureEachChapter.CureEachChapterName;
                    CureEachSection2CB(cbCureEachPartSection, aParent.aAcupunctureDataMgr.aCureEachChapter, sSelSection);
                }
                else
                    tbCureEachPartChapter.Text = "";
                if (aParent.aAcupunctureDataMgr.aCureEachSection != null)
                    CureEachSubSection2CB(cbCureEachPartSubSection, aParent.aAcupunctureDataMgr.aCureEachSection, sSelSubSection);
                if (aParent.aAcupunctureDataMgr.aCureEachSubSection != null)
                {
                    // Cleared first so that a subsection without parts cannot keep the part left
                    // over from an earlier subsection.
                    aParent.aAcupunctureDataMgr.aCureEachPart = null;
                    CureEachPart2CB(cbCureEachPartPart, aParent.aAcupunctureDataMgr.aCureEachSubSection, sSelPart);
                    // aCureEachPart has just been set by CureEachPart2CB to the matched part, or
                    // to the first part. A subsection with no parts leaves no current part, and
                    // the part text boxes are emptied.
                    if (aParent.aAcupunctureDataMgr.aCureEachPart != null)
                        DisplayCureEachPartData();
                    else
                    {
                        // Five part text boxes are emptied so no stale text stays on screen.
                        tbCureEachPartContent.Text = "";
                        tbCureEachEffective.Text = "";
                        tbCureEachDiagnosis.Text = "";
                        tbCureEachPrescription.Text = "";
                        tbCureEachPresTheory.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the section combo from the chapter's section list. The first item is the
        /// default, and a later item whose text equals sSelect exactly takes over. If the chapter
        /// or its list is null, the combo stays empty and the current section is left as it was.
        /// </summary>
        private void CureEachSection2CB(System.Windows.Controls.ComboBox cbList, Com.Torvilio.Acupuncture_WCF.XACAcuCureEachChapter apChapter, string sSelect)
        {
            cbList.Items.Clear();
            if (apChapter == null || apChapter.aAcuCureEachSection == null) return;
            int iCount = 0;
            int iSelect = 0;

            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuCureEachSection apSection in apChapter.aAcuCureEachSection)
            {
                string acItem = apSection.IDX.ToString() + ": " + apSection.CureEachSectionName;
                WHelper.AddComboBoxItem(ref cbList, acItem);
                // The first item is always taken, then overridden by an exact match. For example,
                // with sections "1: A" and "3: X" and sSelect "3: X", both are taken in turn, so
                // "3: X" ends as current and iSelect is 1. With sSelect "" only the first item is
                // taken.
                if ((iCount == 0) || (acItem == sSelect))
                {
                    aParent.aAcupunctureDataMgr.aCureEachSection = apSection;
                    iSelect = iCount;
                }
                iCount++;
            }
            // Setting SelectedIndex in code raises the SelectionChanged handler, which acts only
            // when iSelectAble is not 0.
            cbList.SelectedIndex = iSelect;
        }
        /// <summary>
        /// Same fill-and-select pattern for subsections: the first subsection or the exact text
        /// match becomes aCureEachSubSection.
        /// </summary>
        private void CureEachSubSection2CB(System.Windows.Controls.ComboBox cbList, Com.Torvilio.Acupuncture_WCF.XACAcuCureEachSection apSection, string sSelect)
        {
            cbList.Items.Clear();
            if (apSection == null || apSection.aAcuCureEachSubSection == null) return;
            int iCount = 0;
            int iSelect = 0;
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuCureEachSubSection apSubSection in apSection.aAcuCureEachSubSection)
            {
                string acItem = apSubSection.IDX.ToString() + ": " + apSubSection.CureEachSubSectionName;
                WHelper.AddComboBoxItem(ref cbList, acItem);
                if ((iCount == 0) || (sSelect == acItem))
                {
                    aParent.aAcupunctureDataMgr.aCureEachSubSection = apSubSection;
                    iSelect = iCount;
                }
                iCount++;
            }

            cbList.SelectedIndex = iSelect;
        }
        /// <summary>
        /// Same fill-and-select pattern for parts: the first part or the exact text match becomes
        /// aCureEachPart; a null list leaves it at the null set just before the call.
        /// </summary>
        private void CureEachPart2CB(System.Windows.Controls.ComboBox cbList, Com.Torvilio.Acupuncture_WCF.XACAcuCureEachSubSection apSubSection, string sSelect)
        {
            cbList.Items.Clear();
            if (apSubSection == null || apSubSection.aAcuCureEachPart == null) return;
            int iCount = 0;
            int iSelect = 0;
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuCureEachPart apCureEachPart in apSubSection.aAcuCureEachPart)
            {
                string acItem = apCureEachPart.IDX.ToString() + ": " + apCureEachPart.CureEachPartName;
                WHelper.AddComboBoxItem(ref cbList, acItem);
                if ((iCount == 0) || (sSelect == acItem))
                {
                    aParent.aAcupunctureDataMgr.aCureEachPart = apCureEachPart;
                    iSelect = iCount;
                }
                iCount++;
            }

            cbList.SelectedIndex = iSelect;
        }

        /// <summary>
        /// Copies the current part's five text fields into the matching text boxes, and does
        /// nothing when there is no current part.
        /// </summary>
        private void DisplayCureEachPartData()
        {
            if (aParent.aAcupunctureDataMgr.aCureEachPart == null) return;
            tbCureEachPartContent.Text = aParent.aAcupunctureDataMgr.aCureEachPart.CureEachPartContent;
            tbCureEachEffective.Text = aParent.aAcupunctureDataMgr.aCureEachPart.CureEachEffective;
            tbCureEachDiagnosis.Text = aParent.aAcupunctureDataMgr.aCureEachPart.CureEachDiagnosis;
            tbCureEachPrescription.Text = aParent.aAcupunctureDataMgr.aCureEachPart.CureEachPrescription;
            tbCureEachPresTheory.Text = aParent.aAcupunctureDataMgr.aCureEachPart.CureEachPresTheory;
        }
    }
}
