/*
 * Shows one node of a six-level acupuncture text hierarchy (chapter, section, subsection, part,
 * subpart, point) and keeps a cascade of combo boxes in step with the node held by the parent's
 * data manager. When the user picks an entry in a combo box, the numeric ID is parsed from the
 * item text, the node is looked up through the data manager, stored as current and redrawn by the
 * matching Show method; the section and subsection pickers hand the redraw to the parent instead.
 * Each Show method fills the parent label and text, rebuilds the combo boxes above the node, sets
 * which combo rows are visible and writes the node's own content through DisplayPunchPointData.
 * That method switches between a plain text panel and a detailed point panel. The shared flag
 * GlobalVarX.tp.iSelectAble is cleared around every redraw, so selection events raised while combo
 * boxes are refilled are ignored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Com.Torvilio.Acupuncture_WCF;

namespace ChineseMDS
{
    /// <summary>
    /// AcuPunchPointData_CtrlX.xaml 的互動邏輯
    /// </summary>
    public partial class AcuPunchPointData_CtrlX : UserControl
    {
        /// <summary>
        /// Owning control whose data manager holds the current chapter, section, subsection, part,
        /// subpart and point. Every Show method and selection handler dereferences it, so it has to
        /// be assigned before the first of them runs. The Show methods also write its iPoint and
        /// iSubject values and call its Add2Track.
        /// </summary>
        public AcupunctureData_Ctrl aParent = null;

        /// <summary>
        /// Logs start-up, builds the XAML tree, then applies the localized captions and the click
        /// actions.
        /// </summary>
        public AcuPunchPointData_CtrlX()
        {
            WHelper.XSupport_LogInfo("AcuPunchPointData_CtrlX", "Starting");
            // InitializeComponent creates the named elements, so it has to run before
            // ShowStaticTextStr and SetActionTextAction touch them.
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();
        }

        /// <summary>
        /// Repeats only the click wiring, not the captions. Each call reads
        /// GlobalVarX.tp.ActionTextAction as it stands at that moment, so running it again picks up
        /// whatever that object holds now.
        /// </summary>
        public void Init()
        {
            WHelper.XSupport_LogInfo("AcuPunchPointData_CtrlX", "Starting (Init)");
            SetActionTextAction();
        }

        /// <summary>
        /// Gives the parent and main content boxes and ten of the point detail fields the same
        /// left-mouse-up action from GlobalVarX.tp. The code, name and pronunciation boxes are not
        /// wired here.
        /// </summary>
        public void SetActionTextAction()
        {
            this.tbParentContent.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPunchPointPointContent.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;

            this.tbPPFixPoint.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPPMainCure.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPPFunction.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPPPair.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPPPartialAu.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPPNameFrom.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPPOtherName.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPPNameNote.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPPDocNote.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPPNote.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
        }

        private void AcuPunchPointData_CtrlX_Loaded(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills static captions from the RS_ChineseMDS resources, appending ":" to field labels
        /// but not to tab headers or labelPoint. The captions set here for labelPPFixPoint and
        /// labelPPMainCure are replaced by the position and adapt captions once
        /// DisplayPunchPointData shows a point.
        /// </summary>
        private void ShowStaticTextStr()
        {
            this.labelChapter.Text = RS_ChineseMDS.RS_Chapter + ":";
            this.labelSection.Text = RS_ChineseMDS.RS_Section + ":";
            this.labelSubSection.Text = RS_ChineseMDS.RS_SubSection + ":";
            this.labelPart.Text = RS_ChineseMDS.RS_Part2 + ":";
            this.labelSubPart.Text = RS_ChineseMDS.RS_SubPart + ":";
            this.labelPoint.Text = RS_ChineseMDS.RS_ACUPoint;
            this.labelPPCode.Text = RS_ChineseMDS.RS_PEPCode + ":";
            this.labelPPName.Text = RS_ChineseMDS.RS_Area + ":";
            this.labelPPNote.Text = RS_ChineseMDS.RS_AttachNote + ":";
            this.labelPPDocNote.Text = RS_ChineseMDS.RS_PEPDocNote + ":";
            this.tabPageAttachNote.Header = RS_ChineseMDS.RS_AttachNote;
            this.labelPPNameNote.Text = RS_ChineseMDS.RS_PEPNameNote + ":";
            this.labelPPOtherName.Text = RS_ChineseMDS.RS_PEPOtherName + ":";
            this.labelPPNameFrom.Text = RS_ChineseMDS.RS_PEPNameFrom + ":";
            this.labelPPProunce.Text = RS_ChineseMDS.RS_ChinesePronouce + ":";
            this.tabPageContent2.Header = RS_ChineseMDS.RS_Content2;
            this.labelPPPartialAu.Text = RS_ChineseMDS.RS_PPPartialAu + ":";
            this.labelPPPair.Text = RS_ChineseMDS.RS_PEPPair + ":";
            this.labelPPFunction.Text = RS_ChineseMDS.RS_PEPFunction + ":";
            this.tabPageMainFunction.Header = RS_ChineseMDS.RS_MainFunction;
            this.labelPPMainCure.Text = RS_ChineseMDS.RS_PEPMainCure + ":";
            this.labelPPFixPoint.Text = RS_ChineseMDS.RS_PPFixPoint + ":";
            this.tabPageContent.Header = RS_ChineseMDS.RS_Content;
            this.tabPage13.Header = RS_ChineseMDS.RS_Video;
            this.tabPage12.Header = RS_ChineseMDS.RS_Picture;
            this.labelCurrentContent.Text = RS_ChineseMDS.RS_Content + ":";
            this.labelParentContent.Text = RS_ChineseMDS.RS_Content + ":";
        }

        /// <summary>
        /// Handles a pick in the section combo box. Item text is built as "IDX: Name", so splitting
        /// on ':' and parsing the first piece gives the ID. For "12: Name" that is 12; a colon
        /// inside the name does not matter, because only the first piece is read.
        /// </summary>
        private void cbPunchPointSection_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            // A value of zero means a redraw is refilling the combo boxes. The SelectionChanged
            // events raised by Items.Clear and by setting SelectedIndex during that refill return
            // here instead of starting another redraw.
            if (GlobalVarX.tp.iSelectAble == 0)
                return;
            // An empty selection, such as after the items are cleared, has no ID to parse.
            if (cbSection.SelectedItem == null)
                return;
            ComboBoxItem cbi = (ComboBoxItem)cbSection.SelectedItem;
            string[] mText = cbi.Content.ToString().Split(new char[] { ':' });
            int IDX = Int32.Parse(mText[0]);
            aParent.aAcupunctureDataMgr.aPunchSection = aParent.aAcupunctureDataMgr.FindPunchSection(IDX);
            // The redraw is delegated to the parent rather than to ShowAcuPunchSectionUI. The flag
            // is set back to 1 afterward so that the next user choice is handled.
            GlobalVarX.tp.iSelectAble = 0;
            aParent.XShowACAcuPunchSectionUI();
            GlobalVarX.tp.iSelectAble = 1;

        }

        /// <summary>
        /// Same pattern as the section handler, applied to the subsection combo box and again
        /// redrawing through the parent.
        /// </summary>
        private void cbPunchPointSubSection_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0)
                return;
            if (cbSubSection.SelectedItem == null)
                return;
            ComboBoxItem cbi = (ComboBoxItem)cbSubSection.SelectedItem;
            string[] mText = cbi.Content.ToString().Split(new char[] { ':' });
            int IDX = Int32.Parse(mText[0]);
            aParent.aAcupunctureDataMgr.aPunchSubSection = aParent.aAcupunctureDataMgr.FindPunchSubSection(IDX);
            GlobalVarX.tp.iSelectAble = 0;
            aParent.XShowACAcuPunchSubSectionUI();
            GlobalVarX.tp.iSelectAble = 1;
        }

        /// <summary>
        /// Part pick: stores the part found by ID and redraws locally with ShowAcuPunchPartUI.
        /// Passing 1 adds the visit to the parent's track.
        /// </summary>
        private void cbPunchPointPart_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0)
                return;
            if (cbPart.SelectedItem == null)
                return;
            ComboBoxItem cbi = (ComboBoxItem)cbPart.SelectedItem;
            string[] mText = cbi.Content.ToString().Split(new char[] { ':' });
            int IDX = Int32.Parse(mText[0]);
            aParent.aAcupunctureDataMgr.aPunchPart = aParent.aAcupunctureDataMgr.FindPunchPart(IDX);
            GlobalVarX.tp.iSelectAble = 0;
            ShowAcuPunchPartUI(1);
            GlobalVarX.tp.iSelectAble = 1;
        }

        /// <summary>
        /// Subpart pick: same flow, redrawing with ShowAcuPunchSubPartUI. That method lists the
        /// subpart's points but leaves the current point unchanged.
        /// </summary>
        private void cbPunchPointSubPart_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0)
                return;
            if (cbSubPart.SelectedItem == null)
                return;
            ComboBoxItem cbi = (ComboBoxItem)cbSubPart.SelectedItem;
            string[] mText = cbi.Content.ToString().Split(new char[] { ':' });
            int IDX = Int32.Parse(mText[0]);
            aParent.aAcupunctureDataMgr.aPunchSubPart = aParent.aAcupunctureDataMgr.FindPunchSubPart(IDX);
            GlobalVarX.tp.iSelectAble = 0;
            ShowAcuPunchSubPartUI(1);
            GlobalVarX.tp.iSelectAble = 1;
        }

        private void splitContainer50_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The spec holds entries split by ';', each a label name followed by three
            // comma-separated numbers. The last entry uses -1 for all three.
            GlobalVarX.tp.ResizeGridRow(splitContainer50, sender, "labelPPFixPoint,40,72,144;labelPPMainCure,40,72,144;labelPPMethod,-1,-1,-1");
        }

        private void splitContainer52_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Same resize call for the function, pair and partial rows.
            GlobalVarX.tp.ResizeGridRow(splitContainer52, sender, "labelPPFunction,40,72,144;labelPPPair,40,72,144;labelPPPartialAu,-1,-1,-1");
        }

        private void splitContainer47_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Same resize call for the name-source, other-name and name-note rows, with their own
            // numbers.
            GlobalVarX.tp.ResizeGridRow(splitContainer47, sender, "labelPPNameFrom,20,42,84;labelPPOtherName,26,52,104;labelPPNameNote,-1,-1,-1");
        }

        /// <summary>
        /// Shows or hides a caption and its combo box together, so a row never shows one without
        /// the other.
        /// </summary>
        public void SetVCB(TextBlock b, ComboBox c, Visibility v)
        {
            b.Visibility = v;
            c.Visibility = v;
        }

        /// <summary>
        /// Shows the combo rows down to curLevel: 0 shows only the section row, 1 adds subsection,
        /// 2 adds part, 3 adds subpart, and 4 or more shows all five. For curLevel 2, the section,
        /// subsection and part rows show while subpart and point collapse.
        /// </summary>
        public void SetVisibleCB(int curLevel)
        {
            SetVCB(labelSection, cbSection, (curLevel >= 0) ? Visibility.Visible : Visibility.Collapsed);
            SetVCB(labelSubSection, cbSubSection, (curLevel >= 1) ? Visibility.Visible : Visibility.Collapsed);
            SetVCB(labelPart, cbPart, (curLevel >= 2) ? Visibility.Visible : Visibility.Collapsed);
            SetVCB(labelSubPart, cbSubPart, (curLevel >= 3) ? Visibility.Visible : Visibility.Collapsed);
            SetVCB(labelPoint, cbPoint, (curLevel >= 4) ? Visibility.Visible : Visibility.Collapsed);
            // The top area is 40 high for levels 0 and 1 and 80 otherwise. The content grid's top
            // margin is always one more (41 or 81), so the content starts just below the top area.
            if (curLevel <= 1)
            {
                this.gTop.Height = 40;
                this.gContent.Margin = new Thickness(0, 41, 0, 0);
            }
            else
            {
                this.gTop.Height = 80;
                this.gContent.Margin = new Thickness(0, 81, 0, 0);
            }
        }

        /// <summary>
        /// Shows a chapter: its text goes to the parent area and its first section becomes current.
        /// If that section has subsections, the first subsection becomes current and its content
        /// fills the main text box. Only the section row is visible afterward.
        /// </summary>
        public void ShowAcuPunchChapterUI(int iadd)
        {
            // With no current chapter nothing is drawn, and the status is never switched to wait.
            if (aParent.aAcupunctureDataMgr.aPunchChapter == null)
                return;
            GlobalVarX.tp.StatusWait();
            labelParentContent.Text = RS_ChineseMDS.RS_Chapter + ":" + aParent.aAcupunctureDataMgr.aPunchChapter.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPunchChapter.PunchChapterName;
            tbChapter.Text = aParent.aAcupunctureDataMgr.aPunchChapter.PunchChapterName;
            tbParentContent.Text = aParent.aAcupunctureDataMgr.aPunchChapter.PunchChapterContent;
            // The chapter must have at least one section, because index 0 is read unconditionally;
            // any section chosen earlier is replaced. Across the Show methods iPoint takes 0 for
            // chapter and section, 1 for subsection, 2 for part, 3 for subpart and 4 for point.
            aParent.aAcupunctureDataMgr.aPunchSection = aParent.aAcupunctureDataMgr.aPunchChapter.aAcuPunchSection[0];
            aParent.iPoint = 0;
            string cSel = aParent.aAcupunctureDataMgr.aPunchSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPunchSection.PunchSectionName;
            labelCurrentContent.Text = RS_ChineseMDS.RS_Section + ":" + cSel;
            // Passing 0 as the ID selects the first section unless some section has IDX 0. No text
            // box is given, so no section content is written by this fill.
            PPSection2CB(cbSection, aParent.aAcupunctureDataMgr.aPunchChapter.aAcuPunchSection, 0, null);
            SetVisibleCB(0);
            // If the section has no subsections, the main text box keeps what it showed before and
            // iSubject is not touched.
            if (aParent.aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection != null && aParent.aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection.Count > 0)
            {
                aParent.aAcupunctureDataMgr.aPunchSubSection = aParent.aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection[0];
                // Null content becomes "" because DisplayPunchPointData treats null as the signal
                // to show the point detail panel.
                String cText = "";
                if (aParent.aAcupunctureDataMgr.aPunchSubSection.PunchSubSectionContent != null)
                    cText = aParent.aAcupunctureDataMgr.aPunchSubSection.PunchSubSectionContent;
                DisplayPunchPointData(cText);
                aParent.iSubject = 0;
            }
            // Only iadd == 1 records the visit with Add2Track; any other value redraws without
            // tracking.
            if (iadd == 1)
                aParent.Add2Track("ACAcuPunchChapter", aParent.aAcupunctureDataMgr.aPunchChapter.IDX, aParent.aAcupunctureDataMgr.aPunchChapter.PunchChapterName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Shows a section under the current chapter, with the chapter as parent and the section
        /// and subsection rows visible. aPunchChapter must be set as well, since its name and
        /// section list are read without a check.
        /// </summary>
        public void ShowAcuPunchSectionUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aPunchSection == null)
                return;
            GlobalVarX.tp.StatusWait();
            tbChapter.Text = aParent.aAcupunctureDataMgr.aPunchChapter.PunchChapterName;
            tbParentContent.Text = aParent.aAcupunctureDataMgr.aPunchChapter.PunchChapterContent;
            labelParentContent.Text = RS_ChineseMDS.RS_Chapter + ":" + aParent.aAcupunctureDataMgr.aPunchChapter.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPunchChapter.PunchChapterName;
            aParent.iPoint = 0;
            string cSel = aParent.aAcupunctureDataMgr.aPunchSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPunchSection.PunchSectionName;
            labelCurrentContent.Text = RS_ChineseMDS.RS_Section + ":" + cSel;
            // This fill selects the current section and writes its content into the main text box.
            // If the section has subsections, the steps below replace that text with the first
            // subsection's content.
            PPSection2CB(cbSection, aParent.aAcupunctureDataMgr.aPunchChapter.aAcuPunchSection, aParent.aAcupunctureDataMgr.aPunchSection.IDX, tbPunchPointPointContent);
            SetVisibleCB(1);
            if (aParent.aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection != null && aParent.aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection.Count > 0)
            {
                aParent.aAcupunctureDataMgr.aPunchSubSection = aParent.aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection[0];
                string cText = "";
                if (aParent.aAcupunctureDataMgr.aPunchSubSection.PunchSubSectionContent != null)
                    cText = aParent.aAcupunctureDataMgr.aPunchSubSection.PunchSubSectionContent;
                DisplayPunchPointData(cText);
                aParent.iSubject = 0;
                // Lists the section's subsections with the first one selected, writing that
                // subsection's content to the main text box once more. Without subsections, the
                // subsection combo keeps its previous items.
                PPSubSection2CB(cbSubSection, aParent.aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection, 0, tbPunchPointPointContent);

            }


            if (iadd == 1)
                aParent.Add2Track("ACAcuPunchSection", aParent.aAcupunctureDataMgr.aPunchSection.IDX, aParent.aAcupunctureDataMgr.aPunchSection.PunchSectionName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Shows a subsection: its section goes to the parent area, the subsection's content goes
        /// to the main text box, and its parts, if any, fill the part combo with the first one
        /// selected. The current chapter and section must be set too.
        /// </summary>
        public void ShowAcuPunchSubSectionUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aPunchSubSection == null)
                return;
            GlobalVarX.tp.StatusWait();
            tbChapter.Text = aParent.aAcupunctureDataMgr.aPunchChapter.PunchChapterName;
            // This fill writes the selected section's content into tbParentContent, and the
            // assignment two steps later writes the same content again.
            PPSection2CB(cbSection, aParent.aAcupunctureDataMgr.aPunchChapter.aAcuPunchSection, aParent.aAcupunctureDataMgr.aPunchSection.IDX, tbParentContent);
            labelParentContent.Text = RS_ChineseMDS.RS_Section + ":" + aParent.aAcupunctureDataMgr.aPunchSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPunchSection.PunchSectionName;
            tbParentContent.Text = aParent.aAcupunctureDataMgr.aPunchSection.PunchSectionContent;
            aParent.iPoint = 1;
            string cSel = aParent.aAcupunctureDataMgr.aPunchSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPunchSubSection.PunchSubSectionName;
            labelCurrentContent.Text = RS_ChineseMDS.RS_SubSection + ":" + cSel;
            PPSubSection2CB(cbSubSection, aParent.aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection, aParent.aAcupunctureDataMgr.aPunchSubSection.IDX, null);
            // Passes the section combo the same "IDX: Name" text its items are built from.
            WHelper.ComboBoxSetSelect(ref cbSection, aParent.aAcupunctureDataMgr.aPunchSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPunchSection.PunchSectionName);
            // Level 2 makes the part row visible; the else branch below collapses it again when
            // the subsection has no parts.
            SetVisibleCB(2);
            string cText = "";
            if (aParent.aAcupunctureDataMgr.aPunchSubSection.PunchSubSectionContent != null)
                cText = aParent.aAcupunctureDataMgr.aPunchSubSection.PunchSubSectionContent;
            DisplayPunchPointData(cText);
            // iSubject becomes 1 only when parts exist; otherwise it keeps its previous value.
            if (aParent.aAcupunctureDataMgr.aPunchSubSection.aAcuPunchPart != null && aParent.aAcupunctureDataMgr.aPunchSubSection.aAcuPunchPart.Count > 0)
            {
                aParent.iSubject = 1;
                PPPart2CB(cbPart, aParent.aAcupunctureDataMgr.aPunchSubSection.aAcuPunchPart, 0, null);
            }
            else
            {
                labelPart.Visibility = Visibility.Collapsed;
                cbPart.Visibility = Visibility.Collapsed;
            }

            if (iadd == 1)
                aParent.Add2Track("ACAcuPunchSubSection", aParent.aAcupunctureDataMgr.aPunchSubSection.IDX, aParent.aAcupunctureDataMgr.aPunchSubSection.PunchSubSectionName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Shows a part: rebuilds the section and subsection combos on the current nodes, puts the
        /// subsection in the parent area and the part's content in the main text box. It then lists
        /// the part's subparts with the first one selected. The current chapter, section and
        /// subsection must all be set.
        /// </summary>
        public void ShowAcuPunchPartUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aPunchPart == null)
                return;
            GlobalVarX.tp.StatusWait();
            tbChapter.Text = aParent.aAcupunctureDataMgr.aPunchChapter.PunchChapterName;
            PPSection2CB(cbSection, aParent.aAcupunctureDataMgr.aPunchChapter.aAcuPunchSection, aParent.aAcupunctureDataMgr.aPunchSection.IDX, null);
            // This fill writes the subsection's content into tbParentContent, and the assignment
            // just below writes the same content again.
            PPSubSection2CB(cbSubSection, aParent.aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection, aParent.aAcupunctureDataMgr.aPunchSubSection.IDX, tbParentContent);
            labelParentContent.Text = RS_ChineseMDS.RS_SubSection + ":" + aParent.aAcupunctureDataMgr.aPunchSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPunchSubSection.PunchSubSectionName;
            tbParentContent.Text = aParent.aAcupunctureDataMgr.aPunchSubSection.PunchSubSectionContent;
            aParent.iPoint = 2;
            string cSel = aParent.aAcupunctureDataMgr.aPunchPart.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPunchPart.PunchPartName;
            labelCurrentContent.Text = RS_ChineseMDS.RS_Part2 + ":" + cSel;
            PPPart2CB(cbPart, aParent.aAcupunctureDataMgr.aPunchSubSection.aAcuPunchPart, aParent.aAcupunctureDataMgr.aPunchPart.IDX, null);
            // Level 3 shows the rows down to subpart; the else branch below hides the subpart row
            // when this part has none.
            SetVisibleCB(3);
            string cText = "";
            if (aParent.aAcupunctureDataMgr.aPunchPart.PunchPartContent != null)
                cText = aParent.aAcupunctureDataMgr.aPunchPart.PunchPartContent;
            DisplayPunchPointData(cText);
            // iSubject becomes 2 only when subparts exist.
            if (aParent.aAcupunctureDataMgr.aPunchPart.aAcuPunchSubPart != null && aParent.aAcupunctureDataMgr.aPunchPart.aAcuPunchSubPart.Count > 0)
            {
                aParent.iSubject = 2;
                PPSubPart2CB(cbSubPart, aParent.aAcupunctureDataMgr.aPunchPart.aAcuPunchSubPart, 0, null);
            }
            else
            {
                labelSubPart.Visibility = Visibility.Collapsed;
                cbSubPart.Visibility = Visibility.Collapsed;
            }
            if (iadd == 1)
                aParent.Add2Track("ACAcuPunchPart", aParent.aAcupunctureDataMgr.aPunchPart.IDX, aParent.aAcupunctureDataMgr.aPunchPart.PunchPartName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Shows a subpart: every higher combo is rebuilt on the current nodes, the part goes to
        /// the parent area, and the subpart's points are listed with the first one selected. When
        /// this runs from the subpart handler, the cleared iSelectAble flag stops that selection
        /// from changing aPunchPoint, so the user still has to pick a point.
        /// </summary>
        public void ShowAcuPunchSubPartUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aPunchSubPart == null)
                return;
            GlobalVarX.tp.StatusWait();
            tbChapter.Text = aParent.aAcupunctureDataMgr.aPunchChapter.PunchChapterName;
            PPSection2CB(cbSection, aParent.aAcupunctureDataMgr.aPunchChapter.aAcuPunchSection, aParent.aAcupunctureDataMgr.aPunchSection.IDX, null);
            PPSubSection2CB(cbSubSection, aParent.aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection, aParent.aAcupunctureDataMgr.aPunchSubSection.IDX, null);
            PPPart2CB(cbPart, aParent.aAcupunctureDataMgr.aPunchSubSection.aAcuPunchPart, aParent.aAcupunctureDataMgr.aPunchPart.IDX, tbParentContent);
            // Level 4 shows all five rows; the point row is hidden again below if the subpart has
            // no points.
            SetVisibleCB(4);
            labelParentContent.Text = RS_ChineseMDS.RS_Part + ":" + aParent.aAcupunctureDataMgr.aPunchPart.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPunchPart.PunchPartName;
            tbParentContent.Text = aParent.aAcupunctureDataMgr.aPunchPart.PunchPartContent;
            aParent.iPoint = 3;
            string cSel = aParent.aAcupunctureDataMgr.aPunchSubPart.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPunchSubPart.PunchSubPartName;
            labelCurrentContent.Text = RS_ChineseMDS.RS_SubPart + ":" + cSel;
            PPSubPart2CB(cbSubPart, aParent.aAcupunctureDataMgr.aPunchPart.aAcuPunchSubPart, aParent.aAcupunctureDataMgr.aPunchSubPart.IDX, null);

            string cText = "";
            if (aParent.aAcupunctureDataMgr.aPunchSubPart.PunchSubPartContent != null)
                cText = aParent.aAcupunctureDataMgr.aPunchSubPart.PunchSubPartContent;
            DisplayPunchPointData(cText);
            if (aParent.aAcupunctureDataMgr.aPunchSubPart.aAcuPunchPoint != null && aParent.aAcupunctureDataMgr.aPunchSubPart.aAcuPunchPoint.Count > 0)
            {
                aParent.iSubject = 3;
                // The ID passed is the first point's own, so that point is selected. A later point
                // with the same IDX would win, because the fill keeps the last match.
                PPPoint2CB(cbPoint, aParent.aAcupunctureDataMgr.aPunchSubPart.aAcuPunchPoint, aParent.aAcupunctureDataMgr.aPunchSubPart.aAcuPunchPoint[0].IDX, null);
            }
            else
            {
                labelPoint.Visibility = Visibility.Collapsed;
                cbPoint.Visibility = Visibility.Collapsed;
            }

            if (iadd == 1)
                aParent.Add2Track("ACAcuPunchSubPart", aParent.aAcupunctureDataMgr.aPunchSubPart.IDX, aParent.aAcupunctureDataMgr.aPunchSubPart.PunchSubPartName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Shows a point: every combo above it is rebuilt on the current nodes, the subpart goes to
        /// the parent area, and DisplayPunchPointData(null) switches to the detail panel filled
        /// from aPunchPoint. The point combo itself is not refilled, so it keeps the list built
        /// when the subpart was shown.
        /// </summary>
        public void ShowAcuPunchPointUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aPunchPoint == null)
                return;
            GlobalVarX.tp.StatusWait();
            // Any level of 4 or more shows all five rows with the tall top area.
            SetVisibleCB(5);
            tbChapter.Text = aParent.aAcupunctureDataMgr.aPunchChapter.PunchChapterName;
            PPSection2CB(cbSection, aParent.aAcupunctureDataMgr.aPunchChapter.aAcuPunchSection, aParent.aAcupunctureDataMgr.aPunchSection.IDX, null);
            PPSubSection2CB(cbSubSection, aParent.aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection, aParent.aAcupunctureDataMgr.aPunchSubSection.IDX, null);
            PPPart2CB(cbPart, aParent.aAcupunctureDataMgr.aPunchSubSection.aAcuPunchPart, aParent.aAcupunctureDataMgr.aPunchPart.IDX, null);
            PPSubPart2CB(cbSubPart, aParent.aAcupunctureDataMgr.aPunchPart.aAcuPunchSubPart, aParent.aAcupunctureDataMgr.aPunchSubPart.IDX, tbParentContent);
            labelParentContent.Text = RS_ChineseMDS.RS_SubPart + ":" + aParent.aAcupunctureDataMgr.aPunchSubPart.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPunchSubPart.PunchSubPartName;
            tbParentContent.Text = aParent.aAcupunctureDataMgr.aPunchSubPart.PunchSubPartContent;
            string cSel = aParent.aAcupunctureDataMgr.aPunchPoint.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPunchPoint.PPName;
            aParent.iPoint = 4;
            // iSubject is set to 3 here, the same value the subpart view sets when points exist.
            aParent.iSubject = 3;
            labelCurrentContent.Text = RS_ChineseMDS.RS_ACUPoint + ":" + cSel;
            DisplayPunchPointData(null);
            if (iadd == 1)
                aParent.Add2Track("ACAcuPunchPoint", aParent.aAcupunctureDataMgr.aPunchPoint.IDX, aParent.aAcupunctureDataMgr.aPunchPoint.PPName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// List box counterpart of PPSection2CB: adds each section of the chapter, passing the
        /// section object along with its text. It matches sSelect against the whole "IDX: Name"
        /// text instead of the ID. The first section's content is written first and a matching one
        /// overwrites it; the list's selection is not changed.
        /// </summary>
        private void PPSection2LB(ListBox lbList, XACAcuPunchChapter apChapter, string sSelect, ActionText tbDispData)
        {
            lbList.Items.Clear();
            int iF = 0;
            foreach (XACAcuPunchSection cSection in apChapter.aAcuPunchSection)
            {
                string cName = cSection.IDX.ToString() + ": " + cSection.PunchSectionName;
                WHelper.AddListBoxItem(ref lbList, cName, cSection);
                if (iF == 0 || cName == sSelect)
                {
                    if (tbDispData != null)
                        tbDispData.Text = cSection.PunchSectionContent;
                }
                iF++;
            }
        }

        /// <summary>
        /// Same as PPSection2LB, for a section's subsections.
        /// </summary>
        private void PPSubSection2LB(ListBox lbList, XACAcuPunchSection apSection, string sSelect, ActionText tbDispData)
        {
            lbList.Items.Clear();
            int iF = 0;
            foreach (XACAcuPunchSubSection cSubSection in apSection.aAcuPunchSubSection)
            {
                string cName = cSubSection.IDX.ToString() + ": " + cSubSection.PunchSubSectionName;
                WHelper.AddListBoxItem(ref lbList, cName, cSubSection);
                if (iF == 0 || cName == sSelect)
                {
                    if (tbDispData != null)
                        tbDispData.Text = cSubSection.PunchSubSectionContent;
                }
                iF++;
            }
        }

        /// <summary>
        /// Chooses the panel from sText: any non-null string, including "", shows the general panel
        /// with that text. Null shows the detail panel filled from the current point. Callers pass
        /// "" for missing content, so only ShowAcuPunchPointUI reaches the detail branch.
        /// </summary>
        private void DisplayPunchPointData(string sText)
        {
            if (sText != null)
            {
                if (panelPunchGeneral.Visibility == Visibility.Collapsed)
                    panelPunchGeneral.Visibility = Visibility.Visible;
                panelPunchDetail.Visibility = Visibility.Collapsed;
                tbPunchPointPointContent.Text = sText;
            }
            else
            {
                // The detail branch reads aParent.aAcupunctureDataMgr.aPunchPoint directly, so a
                // current point must be set. The main-function, second-content and attached-note
                // tab pages are collapsed in this view.
                if (panelPunchDetail.Visibility == Visibility.Collapsed)
                    panelPunchDetail.Visibility = Visibility.Visible;
                panelPunchGeneral.Visibility = Visibility.Collapsed;
                labelPPFixPoint.Text = RS_ChineseMDS.RS_Position + ":";
                labelPPMainCure.Text = RS_ChineseMDS.RS_Adapt2 + ":";
                tabPageMainFunction.Visibility = Visibility.Collapsed;
                tabPageContent2.Visibility = Visibility.Collapsed;
                tabPageAttachNote.Visibility = Visibility.Collapsed;
                // XStr.RemoveDBTag is applied only to code, name and pronunciation; the other
                // fields are shown as stored.
                tbPPCode.Text = XStr.RemoveDBTag(aParent.aAcupunctureDataMgr.aPunchPoint.PPCode);
                tbPPName.Text = XStr.RemoveDBTag(aParent.aAcupunctureDataMgr.aPunchPoint.PPName);
                tbPPProunce.Text = XStr.RemoveDBTag(aParent.aAcupunctureDataMgr.aPunchPoint.PPProunce);
                tbPPNameFrom.Text = aParent.aAcupunctureDataMgr.aPunchPoint.PPNameFrom;
                tbPPOtherName.Text = aParent.aAcupunctureDataMgr.aPunchPoint.PPOtherName;
                tbPPNameNote.Text = aParent.aAcupunctureDataMgr.aPunchPoint.PPNameNote;
                tbPPFixPoint.Text = aParent.aAcupunctureDataMgr.aPunchPoint.PPFixPoint;
                tbPPPartialAu.Text = aParent.aAcupunctureDataMgr.aPunchPoint.PPPartialAu;
                tbPPFunction.Text = aParent.aAcupunctureDataMgr.aPunchPoint.PPFunction;
                tbPPMainCure.Text = aParent.aAcupunctureDataMgr.aPunchPoint.PPMainCure;
                tbPPPair.Text = aParent.aAcupunctureDataMgr.aPunchPoint.PPPair;
                tbPPDocNote.Text = aParent.aAcupunctureDataMgr.aPunchPoint.PPDocNote;
                tbPPNote.Text = aParent.aAcupunctureDataMgr.aPunchPoint.PPNote;
                string pFile = "";
                string vFile = "";
                string vBase = "";
                // Picture and video names are looked up only when aPointEachPoint is set.
                // Otherwise the picture and video controls below are still called, with empty
                // names.
                if (aParent.aAcupunctureDataMgr.aPointEachPoint != null)
                {
                    // GetPictureFiles receives the PPPicture control, the picture folder, the
                    // point's picture file field, a category string and the PEPName. Its result is
                    // handed to the player below, and the same category string goes to the video
                    // helper.
                    pFile = PictureHelper.GetPictureFiles(PPPicture, GlobalVarX.PictureDir, aParent.aAcupunctureDataMgr.aPunchPoint.PPPictureFile, "針灸腧穴各論穴", aParent.aAcupunctureDataMgr.aPointEachPoint.PEPName);
                    vFile = aParent.aAcupunctureDataMgr.aPunchPoint.PPVideoFile;
                    vBase = aParent.aAcupunctureDataMgr.aPointEachPoint.PEPName;
                }
                PictureHelper.SetPlayerSource(PPPicture.aPictureCtrl, GlobalVarX.PictureDir, pFile);
                VideoHelper.SetVideoCtrlData(amXPlayV, vFile, "針灸腧穴各論穴", vBase);
            }
        }

        /// <summary>
        /// List box fill for a subsection's parts, matching by full text like the other list
        /// variants. The content goes to a plain TextBox here.
        /// </summary>
        private void PPPart2LB(ListBox lbList, XACAcuPunchSubSection apSubSection, string sSelect, TextBox tbDispData)
        {
            lbList.Items.Clear();
            int iF = 0;
            int iIndex = 0;
            foreach (XACAcuPunchPart cPart in apSubSection.aAcuPunchPart)
            {
                string cName = cPart.IDX.ToString() + ": " + cPart.PunchPartName;
                WHelper.AddListBoxItem(ref lbList, cName, cPart);
                if (iF == 0 || cName == sSelect)
                {
                    if (tbDispData != null)
                        tbDispData.Text = cPart.PunchPartContent;
                }
                iF++;
            }

        }

        /// <summary>
        /// Same list box fill, for a part's subparts.
        /// </summary>
        private void PPSubPart2LB(ListBox lbList, XACAcuPunchPart apPart, string sSelect, TextBox tbDispData)
        {
            lbList.Items.Clear();
            int iF = 0;
            foreach (XACAcuPunchSubPart cSubPart in apPart.aAcuPunchSubPart)
            {
                string cName = cSubPart.IDX.ToString() + ": " + cSubPart.PunchSubPartName;
                WHelper.AddListBoxItem(ref lbList, cName, cSubPart);
                if (iF == 0 || cName == sSelect)
                {
                    if (tbDispData != null)
                        tbDispData.Text = cSubPart.PunchSubPartContent;
                }
                iF++;
            }
        }

        /// <summary>
        /// Refills a combo box with "IDX: Name" items and selects the item whose IDX equals
        /// iSelIDX, falling back to the first. If tbDispData is given, it ends up with the selected
        /// item's content. Example: IDs 3, 5 and 8 with iSelIDX 5 select index 1; with iSelIDX 9
        /// they select index 0.
        /// </summary>
        private void PPSection2CB(ComboBox cbList, System.Collections.ObjectModel.ObservableCollection<XACAcuPunchSection> apList, int iSelIDX, ActionText tbDispData)
        {
            cbList.Items.Clear();
            int iF = 0;
            int iIndex = 0;
            foreach (XACAcuPunchSection apData in apList)
            {
                string cName = apData.IDX.ToString() + ": " + apData.PunchSectionName;
                WHelper.AddComboBoxItem(ref cbList, cName);
                // Item 0 always sets iIndex and the text first, so there is a fallback. A later
                // match overwrites both, and with duplicate IDs the last match wins.
                if (iF == 0 || apData.IDX == iSelIDX)
                {
                    iIndex = iF;
                    if (tbDispData != null)
                        tbDispData.Text = apData.PunchSectionContent;
                }
                iF++;
            }
            // Setting SelectedIndex raises SelectionChanged; the selection handlers ignore it only
            // while iSelectAble is 0.
            cbList.SelectedIndex = iIndex;
        }

        /// <summary>
        /// Same fill as PPSection2CB, for subparts.
        /// </summary>
        private void PPSubPart2CB(ComboBox cbList, System.Collections.ObjectModel.ObservableCollection<XACAcuPunchSubPart> apList, int iSelIDX, ActionText tbDispData)
        {
            cbList.Items.Clear();
            int iF = 0;
            int iIndex = 0;
            foreach (XACAcuPunchSubPart apData in apList)
            {
                string cName = apData.IDX.ToString() + ": " + apData.PunchSubPartName;
                WHelper.AddComboBoxItem(ref cbList, cName);
                if (iF == 0 || apData.IDX == iSelIDX)
                {
                    if (tbDispData != null)
                        tbDispData.Text = apData.PunchSubPartContent;
                    iIndex = iF;
                }
                iF++;
            }
            cbList.SelectedIndex = iIndex;
        }

        /// <summary>
        /// Same fill, for subsections.
        /// </summary>
        private void PPSubSection2CB(ComboBox cbList, System.Collections.ObjectModel.ObservableCollection<XACAcuPunchSubSection> apList, int iSelIDX, ActionText tbDispData)
        {
            cbList.Items.Clear();
            int iF = 0;
            int iIndex = 0;
            foreach (XACAcuPunchSubSection apData in apList)
            {
                string cName = apData.IDX.ToString() + ": " + apData.PunchSubSectionName;
                WHelper.AddComboBoxItem(ref cbList, cName);
                if (iF == 0 || apData.IDX == iSelIDX)
                {
                    if (tbDispData != null)
                        tbDispData.Text = apData.PunchSubSectionContent;
                    iIndex = iF;
                }
                iF++;
            }
            cbList.SelectedIndex = iIndex;
        }

        /// <summary>
        /// Same fill, for parts.
        /// </summary>
        private void PPPart2CB(ComboBox cbList, System.Collections.ObjectModel.ObservableCollection<XACAcuPunchPart> apList, int iSelIDX, ActionText tbDispData)
        {
            cbList.Items.Clear();
            int iF = 0;
            int iIndex = 0;
            foreach (XACAcuPunchPart apData in apList)
            {
                string cName = apData.IDX.ToString() + ": " + apData.PunchPartName;
                WHelper.AddComboBoxItem(ref cbList, cName);
                if (iF == 0 || apData.IDX == iSelIDX)
                {
                    iIndex = iF;
                    if (tbDispData != null)
                        tbDispData.Text = apData.PunchPartContent;
                }
                iF++;
            }
            cbList.SelectedIndex = iIndex;
        }

        /// <summary>
        /// Same fill, for points; the optional text box receives the selected point's PPNote.
        /// </summary>
        private void PPPoint2CB(ComboBox cbList, System.Collections.ObjectModel.ObservableCollection<XACAcuPunchPoint> apList, int iSelIDX, ActionText tbDispData)
        {
            cbList.Items.Clear();
            int iF = 0;
            int iIndex = 0;
            foreach (XACAcuPunchPoint apData in apList)
            {
                string cName = apData.IDX.ToString() + ": " + apData.PPName;
                WHelper.AddComboBoxItem(ref cbList, cName);
                if (iF == 0 || apData.IDX == iSelIDX)
                {
                    if (tbDispData != null)
                        tbDispData.Text = apData.PPNote;
                    iIndex = iF;
                }
                iF++;
            }
            cbList.SelectedIndex = iIndex;
        }

        /// <summary>
        /// List box fill for points: clears the selection first, matches sSelect against the full
        /// text, selects the match or the first item, and writes that point's "PPName : PPMainCure"
        /// to tbDispData.
        /// </summary>
        private void PPPoint2LB(ListBox lbList, System.Collections.ObjectModel.ObservableCollection<XACAcuPunchPoint> apList, string sSelect, TextBox tbDispData)
        {
            lbList.Items.Clear();
            lbList.SelectedIndex = -1;
            int iIndex = 0;
            int iF = 0;
            foreach (XACAcuPunchPoint apData in apList)
            {
                string cName = apData.IDX.ToString() + ": " + apData.PPName;
                WHelper.AddListBoxItem(ref lbList, cName, apData);
                if (iF == 0 || cName == sSelect)
                {
                    iIndex = iF;
                    if (tbDispData != null)
                        tbDispData.Text = apData.PPName + " : " + apData.PPMainCure;
                }
                iF++;
            }
            lbList.SelectedIndex = iIndex;
        }

        /// <summary>
        /// Point pick: parses the ID like the other handlers, makes the found point current and
        /// redraws the detail view with tracking. If FindPunchPoint yields null,
        /// ShowAcuPunchPointUI returns at once and the view stays as it was.
        /// </summary>
        private void cbPunchPointPoint_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0)
                return;
            if (cbPoint.SelectedItem == null)
                return;
            ComboBoxItem cbi = (ComboBoxItem)cbPoint.SelectedItem;
            string[] mText = cbi.Content.ToString().Split(new char[] { ':' });
            int IDX = Int32.Parse(mText[0]);
            aParent.aAcupunctureDataMgr.aPunchPoint = aParent.aAcupunctureDataMgr.FindPunchPoint(IDX);
            GlobalVarX.tp.iSelectAble = 0;
            ShowAcuPunchPointUI(1);
            GlobalVarX.tp.iSelectAble = 1;
        }


    }
}
