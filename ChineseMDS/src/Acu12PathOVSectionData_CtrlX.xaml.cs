/*
 * A WPF user control that shows one Acu12Path section from the parent's aAcupunctureDataMgr: a
 * section combo box, a subsection list and one subsection's content text. The Show methods wrap
 * DisplayA12PathSection in wait and normal status, and can record the item in the parent's track.
 * DisplayA12PathSection branches on the section's iSeq. With iSeq 1 it fills this control, or the
 * parent's OV part control when a subsection index is given. Otherwise it resets the manager's
 * current subsection, part, subpart and key and hands off to the parent's Acu12PathData control.
 * Picking an entry parses the leading IDX from its "IDX: Name" text and asks the parent to show
 * the matching object.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ChineseMDS
{
    public partial class Acu12PathOVSectionData_CtrlX : UserControl
    {
        /// <summary>
        /// Owning control, dereferenced by every handler and Show method without a null check, so
        /// it must be assigned before the control is loaded or used.
        /// </summary>
        public AcupunctureData_Ctrl aParent;

        public Acu12PathOVSectionData_CtrlX()
        {
            WHelper.XSupport_LogInfo("Acu12PathOVSectionData_CtrlX", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();
        }

        /// <summary>
        /// Repeats the binding so the content box picks up whatever GlobalVarX.tp.ActionTextAction
        /// holds now; the constructor's assignment kept only the value present at construction.
        /// </summary>
        public void Init()
        {
            WHelper.XSupport_LogInfo("Acu12PathOVSectionData_CtrlX", "Starting (Init)");
            SetActionTextAction();
        }

        public void SetActionTextAction()
        {
            tbA12PathOVSubSectionContent.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
        }

        private void Acu12PathOVSectionData_CtrlX_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void ShowStaticTextStr()
        {
            // Label captions come from the resource strings with a trailing colon appended.
            labelA12PathSection.Text = RS_ChineseMDS.RS_Section + ":";
            labelA12PathChapter.Text = RS_ChineseMDS.RS_Chapter + ":";
            labelA12PathSectionContent.Text = RS_ChineseMDS.RS_Content + ":";
            labelAcu12PathSubSection.Text = RS_ChineseMDS.RS_SubSection + ":";
        }

        /// <summary>
        /// Clicking a subsection shows it through the parent, using the IDX prefix written into
        /// each item by DisplayA12PathSection.
        /// </summary>
        private void lbAcu12PathSubSection_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Nothing happens while GlobalVarX.tp.iSelectAble is 0 or the list is empty.
            if (GlobalVarX.tp.iSelectAble == 0 || lbAcu12PathSubSection.Items.Count <= 0) return;
            if (lbAcu12PathSubSection.SelectedItem == null) return;
            ListBoxItem item = (ListBoxItem)lbAcu12PathSubSection.SelectedItem;
            // Items read "IDX: Name", so for "12: Name" parts[0] is "12" and idx becomes 12;
            // int.Parse throws if the prefix is not a number.
            var parts = item.Content.ToString().Split(new char[] { ':' });
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();
            int idx = int.Parse(parts[0]);
            // An IDX of 0 or below shows nothing, although the master selection has already been
            // cleared.
            if (idx > 0)
            {
                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.Find12PathSubSection(idx));
            }
        }

        /// <summary>
        /// Setting SelectedIndex in code also raises this event in WPF, so the iSelectAble gate
        /// decides whether the refill in A12PathSection2CB also navigates.
        /// </summary>
        private void cbA12PathOVSection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbA12PathOVSection.Items.Count <= 0) return;
            if (cbA12PathOVSection.SelectedItem == null) return;
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();
            ComboBoxItem item = (ComboBoxItem)cbA12PathOVSection.SelectedItem;
            var parts = item.Content.ToString().Split(new char[] { ':' });
            int idx = int.Parse(parts[0]);
            if (idx > 0)
            {
                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.Find12PathSection(idx));
            }
        }

        /// <summary>
        /// iadd equal to 1 also records the section in the parent's track; any other value only
        /// redraws.
        /// </summary>
        public void ShowACAcu12PathSectionUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aA12PathSection == null) return;
            GlobalVarX.tp.StatusWait();
            DisplayA12PathSection(1, -1, -1, -1, -1);
            if (iadd == 1) aParent.Add2Track("ACAcu12PathSection", aParent.aAcupunctureDataMgr.aA12PathSection.IDX, aParent.aAcupunctureDataMgr.aA12PathSection.A12PathSectionName);
            GlobalVarX.tp.StatusNormal();
        }

        public void ShowACAcu12PathSubSectionUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aA12PathSubSection == null) return;
            GlobalVarX.tp.StatusWait();
            // Passing the subsection's IDX as iSubSection sends an iSeq 1 section down the
            // part-view branch, and in the other branch keeps the current subsection instead of
            // resetting it.
            DisplayA12PathSection(1, aParent.aAcupunctureDataMgr.aA12PathSubSection.IDX, -1, -1, -1);
            if (iadd == 1) aParent.Add2Track("ACAcu12PathSubSection", aParent.aAcupunctureDataMgr.aA12PathSubSection.IDX, aParent.aAcupunctureDataMgr.aA12PathSubSection.A12PathSubSectionName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// iopt 1 refills the section combo box. A negative iSubSection, iPart, iSubPart or iKey
        /// means "pick a default" for that level. Returns at once when no section is current.
        /// </summary>
        public void DisplayA12PathSection(int iopt, int iSubSection, int iPart, int iSubPart, int iKey)
        {
            if (aParent.aAcupunctureDataMgr.aA12PathSection == null) return;
            string sPath12PathSection = aParent.aAcupunctureDataMgr.aA12PathSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aA12PathSection.A12PathSectionName;
            if (aParent.aAcupunctureDataMgr.aA12PathSection.iSeq == 1)
            {
                // Negative iSubSection: show the section overview with its subsection list.
                if (iSubSection < 0)
                {
                    tbA12PathOVSectionChapter.Text = aParent.aAcupunctureDataMgr.aA12PathChapter.A12PathChapterName;
                    aParent.panelNameList.SetVisible(aParent.panel12PathOVSection, aParent.panel12PathPart);
                    if (iopt == 1)
                    {
                        A12PathSection2CB(cbA12PathOVSection, aParent.aAcupunctureDataMgr.aA12PathChapter, sPath12PathSection);
                    }
                    lbAcu12PathSubSection.Items.Clear();
                    if (aParent.aAcupunctureDataMgr.aA12PathSection.aAcu12PathSubSection != null)
                    {
                        int jj = 0;
                        int sel = -1;
                        foreach (Com.Torvilio.Acupuncture_WCF.XACAcu12PathSubSection SubSection in aParent.aAcupunctureDataMgr.aA12PathSection.aAcu12PathSubSection)
                        {
                            WHelper.AddListBoxItem(ref lbAcu12PathSubSection, SubSection.IDX.ToString() + ": " + SubSection.A12PathSubSectionName);
                            // In this branch iSubSection is negative, so only jj == 0 matches, and
                            // the first subsection's content is shown and selected.
                            if ((jj == 0) || (jj == iSubSection))
                            {
                                tbA12PathOVSubSectionContent.Text = SubSection.A12PathSubSectionContent;
                                sel = jj;
                            }

                            jj++;
                        }
                        // sel stays -1 when the section has no subsections, which leaves the list
                        // with no selection.
                        lbAcu12PathSubSection.SelectedIndex = sel;
                    }
                }
                else
                {
                    // With a subsection given, the parent's OV part control gets the chapter name,
                    // section and subsection combo boxes, and the part list selected by iPart.
                    aParent.panelNameList.SetVisible(aParent.panel12PathOVPart, aParent.panel12PathPart);
                    aParent.Acu12PathOVPartData.tbA12PathOVPartChapter.Text = aParent.aAcupunctureDataMgr.aA12PathChapter.A12PathChapterName;
                    sPath12PathSection = aParent.aAcupunctureDataMgr.aA12PathSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aA12PathSection.A12PathSectionName;
                    A12PathSection2CB(aParent.Acu12PathOVPartData.cbA12PathOVPartSection, aParent.aAcupunctureDataMgr.aA12PathChapter, sPath12PathSection);
                    // The same string variable is reused for the subsection's "IDX: Name" label,
                    // the value matched in the subsection combo box.
                    sPath12PathSection = aParent.aAcupunctureDataMgr.aA12PathSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aA12PathSubSection.A12PathSubSectionName;
                    A12PathSubSection2CB(aParent.Acu12PathOVPartData.cbA12PathOVPartSubSection, aParent.aAcupunctureDataMgr.aA12PathSection, sPath12PathSection);
                    aParent.Acu12PathOVPartData.A12PathPart2LB(aParent.Acu12PathOVPartData.lbA12PathOVPartPart, aParent.aAcupunctureDataMgr.aA12PathSubSection.aAcu12PathPart, iPart);
                }
            }
            else
            {
                aParent.panelNameList.SetVisible(aParent.panel12PathPart, aParent.panel12PathOVSection);
                if (iopt == 1)
                {
                    aParent.Acu12PathData.tbA12PathPartChapter.Text = aParent.aAcupunctureDataMgr.aA12PathChapter.A12PathChapterName;
                    A12PathSection2CB(aParent.Acu12PathData.cbA12PathPartSection, aParent.aAcupunctureDataMgr.aA12PathChapter, sPath12PathSection);
                }
                // Each negative argument resets one level of the manager's current state to its
                // parent's first child. The steps cascade in this order, so a reset subsection
                // feeds the part choice, and the part feeds the subpart and key.
                if (iSubSection < 0)
                {
                    if ((aParent.aAcupunctureDataMgr.aA12PathSection != null) && (aParent.aAcupunctureDataMgr.aA12PathSection.aAcu12PathSubSection != null) && (aParent.aAcupunctureDataMgr.aA12PathSection.aAcu12PathSubSection.Count > 0))
                    {
                        aParent.aAcupunctureDataMgr.aA12PathSubSection = aParent.aAcupunctureDataMgr.aA12PathSection.aAcu12PathSubSection[0];
                    }
                    else aParent.aAcupunctureDataMgr.aA12PathSubSection = null;
                }
                if (iPart < 0)
                {
                    if ((aParent.aAcupunctureDataMgr.aA12PathSubSection != null) && (aParent.aAcupunctureDataMgr.aA12PathSubSection.aAcu12PathPart != null) && (aParent.aAcupunctureDataMgr.aA12PathSubSection.aAcu12PathPart.Count > 0))
                    {
                        aParent.aAcupunctureDataMgr.aA12PathPart = aParent.aAcupunctureDataMgr.aA12PathSubSection.aAcu12PathPart[0];
                    }
                    else aParent.aAcupunctureDataMgr.aA12PathPart = null;
                }
                if (iSubPart < 0)
                {
                    if ((aParent.aAcupunctureDataMgr.aA12PathPart != null) && (aParent.aAcupunctureDataMgr.aA12PathPart.aAcu12PathSubPart != null) && (aParent.aAcupunctureDataMgr.aA12PathPart.aAcu12PathSubPart.Count > 0))
                    {
                        aParent.aAcupunctureDataMgr.aA12PathSubPart = aParent.aAcupunctureDataMgr.aA12PathPart.aAcu12PathSubPart[0];
                    }
                    else aParent.aAcupunctureDataMgr.aA12PathSubPart = null;
                }
                // The key is the part's second subpart, not a separate list. With subparts [A, B,
                // C], aA12PathSubPart becomes A and aA12PathKey becomes B. With only one subpart
                // the key is null.
                if (iKey < 0)
                {
                    if ((aParent.aAcupunctureDataMgr.aA12PathPart != null) && (aParent.aAcupunctureDataMgr.aA12PathPart.aAcu12PathSubPart != null) && (aParent.aAcupunctureDataMgr.aA12PathPart.aAcu12PathSubPart.Count > 1))
                    {
                        aParent.aAcupunctureDataMgr.aA12PathKey = aParent.aAcupunctureDataMgr.aA12PathPart.aAcu12PathSubPart[1];
                    }
                    else aParent.aAcupunctureDataMgr.aA12PathKey = null;
                }

                // Passes -1 when no subsection could be chosen.
                aParent.Acu12PathData.DisplayA12PartData(aParent.aAcupunctureDataMgr.aA12PathSubSection != null ? aParent.aAcupunctureDataMgr.aA12PathSubSection.IDX : -1, iPart, iSubPart, iKey);
            }
        }

        /// <summary>
        /// When WHelper.ExistItemCB reports sSelect already in the box, the box is left as it is,
        /// items and selection included. Otherwise the box is rebuilt from the chapter's sections.
        /// </summary>
        private void A12PathSection2CB(System.Windows.Controls.ComboBox cbList, Com.Torvilio.Acupuncture_WCF.XACAcu12PathChapter apChapter, string sSelect)
        {
            if (WHelper.ExistItemCB(cbList, sSelect)) return;

            cbList.Items.Clear();
            // The box stays cleared, with no selection, when the chapter or its section list is
            // null.
            if (apChapter == null || apChapter.aAcu12PathSection == null) return;
            int jj = 0;
            int selected = 0;
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcu12PathSection section in apChapter.aAcu12PathSection)
            {
                string sPath = section.IDX.ToString() + ": " + section.A12PathSectionName;
                WHelper.AddComboBoxItem(ref cbList, sPath);
                // selected is 0 unless an entry matches sSelect. Among duplicate matches the last
                // one wins; with no match the first item is selected.
                if ((jj == 0) || (sPath == sSelect))
                {
                    selected = jj;
                }

                jj++;
            }
            cbList.SelectedIndex = selected;
        }

        /// <summary>
        /// Same rebuild-and-select rule as A12PathSection2CB, applied to a section's subsections;
        /// the parent's part view calls it as well.
        /// </summary>
        public void A12PathSubSection2CB(System.Windows.Controls.ComboBox cbList, Com.Torvilio.Acupuncture_WCF.XACAcu12PathSection apSection, string sSelect)
        {
            if (WHelper.ExistItemCB(cbList, sSelect)) return;

            cbList.Items.Clear();
            if (apSection == null || apSection.aAcu12PathSubSection == null) return;
            int jj = 0;
            int selected = 0;
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcu12PathSubSection section in apSection.aAcu12PathSubSection)
            {
                string sPath = section.IDX.ToString() + ": " + section.A12PathSubSectionName;
                WHelper.AddComboBoxItem(ref cbList, sPath);
                if ((jj == 0) || (sPath == sSelect)) selected = jj;
                jj++;
            }
            cbList.SelectedIndex = selected;
        }
    }
}
