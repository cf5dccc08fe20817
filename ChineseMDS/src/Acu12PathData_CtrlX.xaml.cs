/*
 * Shows the twelve-path data of the parent acupuncture control in a WPF user control with up to
 * three sub-section tabs. Each tab has a content box, a sub-part list and a key list.
 * DisplayA12PartData reads the parent's data manager, picks the tab pages by IDX and fills each
 * tab's lists through A12PathSubPart2LB, which writes every list entry as "IDX: name". The click
 * handlers rely on that format: they parse the number before the first colon, look the record up
 * through the parent and show its content. No handler does anything while
 * GlobalVarX.tp.iSelectAble is 0, and aParent must be set before any handler or display call runs.
 */
using Com.Torvilio.Acupuncture_WCF;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ChineseMDS
{
    /// <summary>
    /// Acu12PathData_CtrlX.xaml 的互動邏輯
    /// </summary>
    public partial class Acu12PathData_CtrlX : UserControl
    {
        /// <summary>
        /// Owning control that supplies the data manager, the optional clear-selection callback and
        /// XShowACUObject; every handler and DisplayA12PartData dereferences it without a null
        /// check.
        /// </summary>
        public AcupunctureData_Ctrl aParent;
        /// <summary>
        /// Labels are filled and text-box actions wired right after InitializeComponent, because
        /// both steps touch controls that only exist once the XAML has been loaded.
        /// </summary>
        public Acu12PathData_CtrlX()
        {
            WHelper.XSupport_LogInfo("Acu12PathData_CtrlX", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();
        }
        /// <summary>
        /// Repeats only the action wiring, not the label setup, so the boxes pick up whatever
        /// GlobalVarX.tp.ActionTextAction holds when Init is called.
        /// </summary>
        public void Init()
        {
            WHelper.XSupport_LogInfo("Acu12PathData_CtrlX", "Starting (Init)");
            SetActionTextAction();
        }

        /// <summary>
        /// Gives the same left-mouse-up action to all nine ActionText boxes: the part, sub-part and
        /// key content boxes of each of the three tabs. Each assignment stores the value current at
        /// call time, so a later change to the global needs another call here.
        /// </summary>
        public void SetActionTextAction()
        {
            this.tbA12PathPartContent.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbA12PathSubPartContent.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbA12PathKeyContent.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;

            this.tbA12PathSubPartContent2.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbA12PathKeyContent2.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbA12PathPartContent2.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;

            this.tbA12PathSubPartContent3.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbA12PathKeyContent3.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbA12PathPartContent3.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
        }
        private void Acu12PathData_CtrlX_Loaded(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Takes label texts and tab headers from the RS_ChineseMDS resources; every content label
        /// reuses RS_Content with a trailing colon, and the usage and symptom headers appear on
        /// more than one tab control.
        /// </summary>
        private void ShowStaticTextStr()
        {
            labelA12PathPartName.Text = RS_ChineseMDS.RS_Section + ":";
            labelA12PathPartSeq.Text = RS_ChineseMDS.RS_Chapter + ":";
            labelContent.Text = RS_ChineseMDS.RS_Content + ":";

            labelContent2.Text = RS_ChineseMDS.RS_Content + ":";
            tabUsageCure.Header = RS_ChineseMDS.RS_UsageCure;
            tabSymptonAnalysis.Header = RS_ChineseMDS.RS_SymptonAnalysis;
            tabAnalyze.Header = RS_ChineseMDS.RS_Analyze;

            labelPartContent2.Text = RS_ChineseMDS.RS_Content + ":";

            labelPartContent3.Text = RS_ChineseMDS.RS_Content + ":";
            tabPage9.Header = RS_ChineseMDS.RS_UsageCure;
            tabPage8.Header = RS_ChineseMDS.RS_SymptonAnalysis;
            tabPageSickness.Header = RS_ChineseMDS.RS_Sickness;

            labelA12PathPartVideoFile.Text = RS_ChineseMDS.RS_Content+":";

            tabPageUsageCure.Header = RS_ChineseMDS.RS_UsageCure;
            tabPageSymptonAnalysis.Header = RS_ChineseMDS.RS_SymptonAnalysis;
            labelPartContent.Text = RS_ChineseMDS.RS_Content+":";

            tabMoveSickness.Header = RS_ChineseMDS.RS_MoveSickness;
        }
        /// <summary>
        /// Returns early when selection is disabled or nothing is selected. This stops the handler
        /// from acting while items are being cleared or refilled in code.
        /// </summary>
        private void cbA12PathPartSection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbA12PathPartSection.Items.Count <= 0 || cbA12PathPartSection.SelectedItem == null) return;

            // Tells the parent to clear its master selection before the new section is shown; the
            // callback is optional and is skipped when null.
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();

            ComboBoxItem cbiTemp = (ComboBoxItem)this.cbA12PathPartSection.SelectedItem;
            // Items read as "IDX: name", so an item "12: name" splits into "12" and " name" and
            // int.Parse yields 12. A first field that is not an integer makes int.Parse throw.
            string[] sArray = cbiTemp.Content.ToString().Split(':');
            int iValue = int.Parse(sArray[0]);
            // Zero or negative numbers are ignored; a positive one is looked up as a section and
            // handed to the parent for display.
            if (iValue > 0)
            {
                this.aParent.XShowACUObject(this.aParent.aAcupunctureDataMgr.Find12PathSection(iValue));
            }
        }
        /// <summary>
        /// Shows the content of the clicked sub-part in the first tab. Mouse-up is used, not
        /// SelectionChanged, so clicking the item that is already selected still refreshes the
        /// text.
        /// </summary>
        private void lbA12PathSubPart_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lbA12PathSubPart.Items.Count <= 0 || lbA12PathSubPart.SelectedItem == null) return;

            ListBoxItem lbItem = (ListBoxItem)lbA12PathSubPart.SelectedItem;
            // The split runs before the parent's selection is cleared, but the number is only
            // parsed afterwards, so a bad entry throws after the clear has happened.
            string[] sArray = lbItem.Content.ToString().Split(':');
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();

            int iValue = int.Parse(sArray[0]);
            if (iValue > 0)
            {
                Com.Torvilio.Acupuncture_WCF.XACAcu12PathSubPart aObject = this.aParent.aAcupunctureDataMgr.Find12PathSubPart(iValue);
                this.tbA12PathSubPartContent.Text = aObject.A12PathSubPartContent;
            }
        }
        /// <summary>
        /// Key entries are sub-part records too (they come from the second part of a sub-section),
        /// which is why this lookup also uses Find12PathSubPart.
        /// </summary>
        private void lbA12PathKey_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lbA12PathKey.Items.Count <= 0 || lbA12PathKey.SelectedItem == null) return;

            ListBoxItem lbItem = (ListBoxItem)lbA12PathKey.SelectedItem;
            string[] sArray = lbItem.Content.ToString().Split(':');
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();

            int iValue = int.Parse(sArray[0]);
            if (iValue > 0)
            {
                Com.Torvilio.Acupuncture_WCF.XACAcu12PathSubPart aObject = this.aParent.aAcupunctureDataMgr.Find12PathSubPart(iValue);
                this.tbA12PathKeyContent.Text = aObject.A12PathSubPartContent;
            }
        }

        /// <summary>
        /// Second-tab version of the sub-part click: same guards, parsing and lookup, with output
        /// to the second tab's sub-part box.
        /// </summary>
        private void lbA12PathSubPart2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lbA12PathSubPart2.Items.Count <= 0 || lbA12PathSubPart2.SelectedItem == null) return;

            ListBoxItem lbItem = (ListBoxItem)lbA12PathSubPart2.SelectedItem;
            string[] sArray = lbItem.Content.ToString().Split(':');
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();

            int iValue = int.Parse(sArray[0]);
            if (iValue > 0)
            {
                Com.Torvilio.Acupuncture_WCF.XACAcu12PathSubPart aObject = this.aParent.aAcupunctureDataMgr.Find12PathSubPart(iValue);
                this.tbA12PathSubPartContent2.Text = aObject.A12PathSubPartContent;
            }
        }
        /// <summary>
        /// Second-tab version of the key click.
        /// </summary>
        private void lbA12PathKey2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lbA12PathKey2.Items.Count <= 0 || lbA12PathKey2.SelectedItem == null) return;

            ListBoxItem lbItem = (ListBoxItem)lbA12PathKey2.SelectedItem;
            string[] sArray = lbItem.Content.ToString().Split(':');
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();

            int iValue = int.Parse(sArray[0]);
            if (iValue > 0)
            {
                Com.Torvilio.Acupuncture_WCF.XACAcu12PathSubPart aObject = this.aParent.aAcupunctureDataMgr.Find12PathSubPart(iValue);
                this.tbA12PathKeyContent2.Text = aObject.A12PathSubPartContent;
            }
        }

        /// <summary>
        /// Third-tab version of the sub-part click.
        /// </summary>
        private void lbA12PathSubPart3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lbA12PathSubPart3.Items.Count <= 0 || lbA12PathSubPart3.SelectedItem == null) return;

            ListBoxItem lbItem = (ListBoxItem)lbA12PathSubPart3.SelectedItem;
            string[] sArray = lbItem.Content.ToString().Split(':');
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();

            int iValue = int.Parse(sArray[0]);
            if (iValue > 0)
            {
                Com.Torvilio.Acupuncture_WCF.XACAcu12PathSubPart aObject = this.aParent.aAcupunctureDataMgr.Find12PathSubPart(iValue);
                this.tbA12PathSubPartContent3.Text = aObject.A12PathSubPartContent;
            }
        }
        /// <summary>
        /// Third-tab version of the key click.
        /// </summary>
        private void lbA12PathKey3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lbA12PathKey3.Items.Count <= 0 || lbA12PathKey3.SelectedItem == null) return;

            ListBoxItem lbItem = (ListBoxItem)lbA12PathKey3.SelectedItem;
            string[] sArray = lbItem.Content.ToString().Split(':');
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();

            int iValue = int.Parse(sArray[0]);
            if (iValue > 0)
            {
                Com.Torvilio.Acupuncture_WCF.XACAcu12PathSubPart aObject = this.aParent.aAcupunctureDataMgr.Find12PathSubPart(iValue);
                this.tbA12PathKeyContent3.Text = aObject.A12PathSubPartContent;
            }
        }

 
        /// <summary>
        /// A negative iSelSubPart or iSelKey asks for the first sub-part of the matching part.
        /// iSelSubSection and iSelPart are matched against IDX values, not used as indexes.
        /// </summary>
        public void DisplayA12PartData(int iSelSubSection, int iSelPart, int iSelSubPart, int iSelKey)
        {
            // Only the third tab is reset up front. If no sub-section has iSeq 3, or it has fewer
            // than two parts, the third tab stays empty instead of keeping old entries.
            tbA12PathPartContent3.Text = "";
            lbA12PathSubPart3.Items.Clear();
            tbA12PathSubPartContent3.Text = "";
            lbA12PathKey3.Items.Clear();
            tbA12PathKeyContent3.Text = "";

            // Finds the position of the sub-section whose IDX equals iSelSubSection, falling back
            // to 0; for IDX values 5, 7, 9 and a request for 7 the tab index is 1. This relies on
            // the tab pages being in collection order.
            int iFind = 0;
            for (int i = 0; i < aParent.aAcupunctureDataMgr.aA12PathSection.aAcu12PathSubSection.Count; i++)
            {
                if (this.aParent.aAcupunctureDataMgr.aA12PathSection.aAcu12PathSubSection[i].IDX == iSelSubSection)
                {
                    iFind = i;
                    break;
                }
            }
            tabControlSubSection.SelectedIndex = iFind;

            // The part search uses the manager's current sub-section (aA12PathSubSection), not the
            // section's list. The found position, or 0 when iSelPart is not positive or nothing
            // matches, selects the same page on all three tab controls.
            int iFind2 = 0;
            if (iSelPart > 0 && this.aParent.aAcupunctureDataMgr.aA12PathSubSection != null && this.aParent.aAcupunctureDataMgr.aA12PathSubSection.aAcu12PathPart != null && this.aParent.aAcupunctureDataMgr.aA12PathSubSection.aAcu12PathPart.Count > 0)
            {
                for (int x = 0; x < this.aParent.aAcupunctureDataMgr.aA12PathSubSection.aAcu12PathPart.Count; x++)
                {
                    if (this.aParent.aAcupunctureDataMgr.aA12PathSubSection.aAcu12PathPart[x].IDX == iSelPart)
                    {
                        iFind2 = x;
                        break;
                    }
                }
            }
            tabControl7.SelectedIndex = iFind2;
            tabControl3.SelectedIndex = iFind2;
            tabControl4.SelectedIndex = iFind2;

            // Sub-sections are routed to tabs by iSeq; other values are skipped. A sub-section
            // with fewer than two parts still shows its text, but its lists are not filled.
            if (this.aParent.aAcupunctureDataMgr.aA12PathSection.aAcu12PathSubSection != null)
            {
                foreach (XACAcu12PathSubSection aObject in this.aParent.aAcupunctureDataMgr.aA12PathSection.aAcu12PathSubSection)
                {
                    if (aObject.iSeq == 1)
                    {
                        // Each sequence shows the text of the looped sub-section itself.
                        tbA12PathPartContent.Text = aObject.A12PathSubSectionContent;
                        if (aObject.aAcu12PathPart == null || aObject.aAcu12PathPart.Count < 2) continue;
                        // The default is written back into the parameter, so the first matching
                        // sub-section fixes it for later tabs. If that IDX is absent in a later
                        // tab, the int overload selects index 0 and leaves that tab's text box
                        // unchanged. These defaults also expect part 0 and part 1 to each hold at
                        // least one sub-part.
                        if (iSelSubPart < 0) iSelSubPart = aObject.aAcu12PathPart[0].aAcu12PathSubPart[0].IDX;
                        if (iSelKey  < 0) iSelKey = aObject.aAcu12PathPart[1].aAcu12PathSubPart[0].IDX ;
                        // Part 0 fills the sub-part list and part 1 fills the key list, so the
                        // content of the chosen entry is shown without a click.
                        A12PathSubPart2LB(lbA12PathSubPart, tbA12PathSubPartContent, aObject.aAcu12PathPart[0], iSelSubPart);
                        A12PathSubPart2LB(lbA12PathKey, tbA12PathKeyContent, aObject.aAcu12PathPart[1], iSelKey);
                    }
                    else if (aObject.iSeq == 2)
                    {
                        tbA12PathPartContent2.Text = aObject.A12PathSubSectionContent;
                        if (aObject.aAcu12PathPart == null || aObject.aAcu12PathPart.Count < 2) continue;
                        if (iSelSubPart < 0) iSelSubPart = aObject.aAcu12PathPart[0].aAcu12PathSubPart[0].IDX;
                        if (iSelKey < 0) iSelKey = aObject.aAcu12PathPart[1].aAcu12PathSubPart[0].IDX;
                        A12PathSubPart2LB(lbA12PathSubPart2, tbA12PathSubPartContent2, aObject.aAcu12PathPart[0], iSelSubPart);
                        A12PathSubPart2LB(lbA12PathKey2, tbA12PathKeyContent2, aObject.aAcu12PathPart[1], iSelKey);
                    }
                    else if (aObject.iSeq == 3)
                    {
                        tbA12PathPartContent3.Text = aObject.A12PathSubSectionContent;
                        if (aObject.aAcu12PathPart == null || aObject.aAcu12PathPart.Count < 2) continue;
                        if (iSelSubPart < 0) iSelSubPart = aObject.aAcu12PathPart[0].aAcu12PathSubPart[0].IDX;
                        if (iSelKey < 0) iSelKey = aObject.aAcu12PathPart[1].aAcu12PathSubPart[0].IDX;
                        A12PathSubPart2LB(lbA12PathSubPart3, tbA12PathSubPartContent3, aObject.aAcu12PathPart[0], iSelSubPart);
                        A12PathSubPart2LB(lbA12PathKey3, tbA12PathKeyContent3, aObject.aAcu12PathPart[1], iSelKey);
                    }
                }
            }
        }
        /// <summary>
        /// Lists the whole collection as "IDX: name" and always selects the first entry; the text
        /// box content is left as it is.
        /// </summary>
        public void A12PathSubPart2LB(ListBox lbList, ActionText tbx,  ObservableCollection<XACAcu12PathSubPart> aList, int iSelTab)
        {
            lbList.Items.Clear();
            if (aList == null) return;
            foreach (XACAcu12PathSubPart aObject in aList)
            {
                string sTemp = aObject.IDX.ToString() + ": " + aObject.A12PathSubPartName;
                WHelper.AddListBoxItem(ref lbList, sTemp, aObject);
            }
            lbList.SelectedIndex = 0;
        }
        /// <summary>
        /// Selects by the full display text, for example "8: name". The first entry's content is
        /// shown by default, and a later exact match replaces it along with the selected index.
        /// </summary>
        public void A12PathSubPart2LB(ListBox lbList, ActionText tbx, XACAcu12PathPart aList, string sSelect)
        {
            lbList.Items.Clear();
            if (aList == null || aList.aAcu12PathSubPart == null) return;
            int idx = 0, iSel = 0;
            foreach (XACAcu12PathSubPart aObject in aList.aAcu12PathSubPart)
            {
                string sTemp = aObject.IDX.ToString() + ": " + aObject.A12PathSubPartName;
                WHelper.AddListBoxItem(ref lbList, sTemp, aObject);

                // For entries "3: A" and "8: B" with sSelect "8: B", the box first gets A's
                // content at idx 0 and then B's at idx 1, so index 1 ends up selected.
                if (idx == 0 || sTemp == sSelect)
                {
                    tbx.Text = aObject.A12PathSubPartContent;
                    iSel = idx;
                }
                idx++;
            }
            lbList.SelectedIndex = iSel;
        }
        /// <summary>
        /// Selects by IDX. Setting SelectedIndex from code raises no mouse-up event, so the content
        /// box is filled here directly instead of through the click handlers.
        /// </summary>
        public void A12PathSubPart2LB(ListBox lbList, ActionText tbx, XACAcu12PathPart aList, int iSelIDX)
        {
            lbList.Items.Clear();
            if (aList == null || aList.aAcu12PathSubPart == null) return;
            int idx = 0, iSel = 0;
            foreach (XACAcu12PathSubPart aObject in aList.aAcu12PathSubPart)
            {
                string sTemp = aObject.IDX.ToString() + ": " + aObject.A12PathSubPartName;
                WHelper.AddListBoxItem(ref lbList, sTemp, aObject);
                // With duplicate IDX values the last match wins. With no match, index 0 is
                // selected and the text box keeps its earlier content.
                if (aObject.IDX == iSelIDX)
                {
                    tbx.Text = aObject.A12PathSubPartContent;
                    iSel = idx;
                }
                idx++;
            }
            lbList.SelectedIndex = iSel;
        }
    }
}
