/*
 * Shows a case-study browser. A chapter, section, subsection and case hierarchy held by the
 * parent's aAcupunctureDataMgr drives three cascading combo boxes, and the chosen case fills text
 * boxes, a picture control and a video player. The three 2CB helpers write each combo entry as
 * "IDX: name", and the selection handlers parse the number before the colon to look the object up
 * again. Each Show…UI method refills the combo boxes below its level, moves the manager's current
 * objects to the first child, and ends by calling ShowACAcuCaseStudyCaseUI.
 * GlobalVarX.tp.iSelectAble gates the handlers so that refilling combo boxes in code does not
 * start further lookups.
 */
using Com.Torvilio.Acupuncture_WCF;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ChineseMDS
{
    public partial class AcuCaseStudyData_CtrlX : UserControl
    {
        /// <summary>
        /// Parent control that owns the data manager and the track. The selection handlers and Show
        /// methods dereference it without a null check, so it must be set before any of them runs.
        /// </summary>
        public AcupunctureData_Ctrl aParent;
        public AcuCaseStudyData_CtrlX()
        {
            WHelper.XSupport_LogInfo("AcuCaseStudyData_CtrlX", "Starting");
            // InitializeComponent must come first, because the next two calls write to named
            // controls that it creates.
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();
        }
        /// <summary>
        /// Re-applies the click action to the text boxes, picking up whatever
        /// GlobalVarX.tp.ActionTextAction holds at the time of this call.
        /// </summary>
        public void Init()
        {
            WHelper.XSupport_LogInfo("AcuCaseStudyData_CtrlX", "Starting (Init)");
            SetActionTextAction();
        }

        /// <summary>
        /// Gives ten text boxes the same left-mouse-up action; the patient, date and MRN boxes are
        /// not hooked.
        /// </summary>
        public void SetActionTextAction()
        {
            tbCaseStudyCaseSickHistory.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbCaseStudyCaseCheck.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbCaseStudyCaseIdentify.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;

            tbCaseStudyCaseDescription.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;

            tbCaseStudyCaseSymptom.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbCaseStudyCaseCureRule.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbCaseStudyCaseSelectPoint.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbCaseStudyCaseHistory.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbCaseStudyCaseOperate.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;

            tbCaseStudyCaseNote.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
        }
        /// <summary>
        /// Fills tab headers and field labels from RS_ChineseMDS resource strings, adding a colon
        /// after each label text.
        /// </summary>
        private void ShowStaticTextStr()
        {
            tabPage4.Header = RS_ChineseMDS.RS_PicVideo;
            labelCaseStudyCaseNote.Text = RS_ChineseMDS.RS_Note + ":";
            tabPage2.Header = RS_ChineseMDS.RS_SymptonSummary;

            labelCaseStudyCaseOperate.Text = RS_ChineseMDS.RS_Operate + ":";
            labelCaseStudyCaseHistory.Text = RS_ChineseMDS.RS_CureHistory + ":";
            labelCaseStudyCaseSelectPoint.Text = RS_ChineseMDS.RS_PickPoint + ":";
            labelCaseStudyCaseCureRule.Text = RS_ChineseMDS.RS_CureRule + ":";
            labelCaseStudyCaseSymptom.Text = RS_ChineseMDS.RS_Impression + ":";

            tabPage3.Header = RS_ChineseMDS.RS_ACUCure;
            labelCaseStudyCaseMRN.Text = RS_ChineseMDS.RS_MRN + ":";
            labelCaseStudyCaseInPatDate.Text = RS_ChineseMDS.RS_InDate + ":";
            labelCaseStudyCasePatient.Text = RS_ChineseMDS.RS_Patient + ":";
            labelCaseStudyCaseInDate.Text = RS_ChineseMDS.RS_StartDate + ":";
            labelCaseStudyCaseIdentify.Text = RS_ChineseMDS.RS_Diagnose + ":";
            labelCaseStudyCaseCheck.Text = RS_ChineseMDS.RS_PhysicalExam + ":";
            labelCaseStudyCaseSickHistory.Text = RS_ChineseMDS.RS_PatHistory + ":";
            labelCaseStudyCaseDesciption.Text = RS_ChineseMDS.RS_MainDesp + ":";

            tabPage1.Header = RS_ChineseMDS.RS_BodyDiagnose;
            labelCaseStudyCaseTag.Text = RS_ChineseMDS.RS_Chapter + ":";
            label11.Text = RS_ChineseMDS.RS_Section + ":";
            label12.Text = RS_ChineseMDS.RS_SubSection + ":";
            label13.Text = RS_ChineseMDS.RS_Case + ":";

        }
        #region UI Event

        /// <summary>
        /// Only shows a fixed message box; it neither reads nor changes any case data.
        /// </summary>
        private void btnSymptomDetail_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("Connecting to PAGE 36: Chapter 7");
        }

        /// <summary>
        /// Handles a pick in the case combo box: the chosen case becomes the manager's current case
        /// and the parent shows it. The case view is then redrawn without rebuilding the combo
        /// boxes (iopt 0) and is recorded in the track (iadd 1).
        /// </summary>
        private void cbCaseStudyCaseCase_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns early while iSelectAble is 0, which keeps code-driven refills out of this
            // lookup. The selection is read through aParent.AcuCaseStudyData rather than through
            // this instance's own field.
            if ((GlobalVarX.tp.iSelectAble == 0) || (aParent.AcuCaseStudyData.cbCaseStudyCaseCase.SelectedItem == null))
                return;

            ComboBoxItem cbi = (ComboBoxItem)aParent.AcuCaseStudyData.cbCaseStudyCaseCase.SelectedItem;
            string sc = cbi.Content.ToString();
            string[] parts = sc.Split(':');
            // Content "12: Name" splits on ':' so parts[0] is "12", which is parsed to 12 for the
            // lookup. A name with its own colons still works because only parts[0] is used, but
            // content that does not start with an integer makes Int32.Parse throw.
            int gid = System.Int32.Parse(parts[0]);
            aParent.aAcupunctureDataMgr.aCaseStudyCase = aParent.aAcupunctureDataMgr.FindCaseStudyCase(gid);
            aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aCaseStudyCase);
            ShowACAcuCaseStudyCaseUI(0, 1);
        }

        /// <summary>
        /// Handles a pick in the subsection combo box the same way: the parsed IDX selects the
        /// current subsection, the parent shows it, and the case view is redrawn from the manager's
        /// current case.
        /// </summary>
        private void cbCaseStudyCaseSubSection_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((GlobalVarX.tp.iSelectAble == 0) || (cbCaseStudyCaseSubSection.SelectedItem == null))
                return;

            ComboBoxItem cbi = (ComboBoxItem)cbCaseStudyCaseSubSection.SelectedItem;
            string sc = cbi.Content.ToString();
            string[] parts = sc.Split(':');
            int gid = System.Int32.Parse(parts[0]);
            aParent.aAcupunctureDataMgr.aCaseStudySubSection = aParent.aAcupunctureDataMgr.FindCaseStudySubSection(gid);
            aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aCaseStudySubSection);
            ShowACAcuCaseStudyCaseUI(0, 1);
        }

        private void cbCaseStudyCaseSection_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((GlobalVarX.tp.iSelectAble == 0) || (cbCaseStudyCaseSection.SelectedItem == null))
                return;

            ComboBoxItem cbi = (ComboBoxItem)cbCaseStudyCaseSection.SelectedItem;
            string sc = cbi.Content.ToString();
            string[] parts = sc.Split(':');
            int gid = System.Int32.Parse(parts[0]);
            // The section handler sets the current section but does not call XShowACUObject; the
            // section view refills subsections and cases. iSelectAble is 0 meanwhile, because the
            // section view also refills this combo box.
            aParent.aAcupunctureDataMgr.aCaseStudySection = aParent.aAcupunctureDataMgr.FindCaseStudySection(gid);
            GlobalVarX.tp.iSelectAble = 0;
            ShowACAcuCaseStudySectionUI(0);
            // Re-enabling afterwards lets later user picks in any of the three combo boxes reach
            // their handlers again.
            GlobalVarX.tp.iSelectAble = 1;
        }

        /// <summary>
        /// When the mouse is released over splitContainer4, this passes ResizeGridRow one
        /// comma-joined string naming three labels, each followed by numeric values.
        /// </summary>
        private void splitContainer4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            GlobalVarX.tp.ResizeGridRow(splitContainer4, sender,
                "labelCaseStudyCaseSickHistory,50,115,230" +
                ",labelCaseStudyCaseCheck,40,92,184" +
                ",labelCaseStudyCaseIdentify,-1,-1");
        }
        #endregion UI Event

        #region Display and Utitility
        /// <summary>
        /// Rebuilds all three combo boxes for the current chapter. Sections are listed first, then
        /// the subsections of the first section and the cases of its first subsection, each combo
        /// selecting its first entry.
        /// </summary>
        public void ShowACAcuCaseStudyChapterUI(int iadd)
        {
            // When no chapter is current nothing happens, not even the wait status.
            if (aParent.aAcupunctureDataMgr.aCaseStudyChapter == null) return;

            GlobalVarX.tp.StatusWait();
            // blload becomes true only when a first section, subsection and case all exist. Only
            // then is the case view shown, so a chapter whose first subsection has no cases leaves
            // the case fields as they were.
            bool blload = false;

            tbCaseStudyCaseChapter.Text = aParent.aAcupunctureDataMgr.aCaseStudyChapter.CaseStudyChapterName;

            cbCaseStudyCaseSection.Items.Clear();
            cbCaseStudyCaseSubSection.Items.Clear();
            cbCaseStudyCaseCase.Items.Clear();

            if (aParent.aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection != null)
            {
                CaseStudySection2CB(cbCaseStudyCaseSection, aParent.aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection, "");
                // Indexing [0] is done only on collections that have at least one element.
                if (aParent.aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection.Count > 0 && aParent.aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection[0].aAcuCaseStudySubSection != null)
                {
                    CaseStudySubSection2CB(cbCaseStudyCaseSubSection, aParent.aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection[0].aAcuCaseStudySubSection, "");
                    if (aParent.aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection[0].aAcuCaseStudySubSection.Count > 0 && aParent.aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection[0].aAcuCaseStudySubSection[0].aAcuCaseStudyCase != null && aParent.aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection[0].aAcuCaseStudySubSection[0].aAcuCaseStudyCase.Count > 0)
                    {
                        CaseStudyCase2CB(cbCaseStudyCaseCase, aParent.aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection[0].aAcuCaseStudySubSection[0].aAcuCaseStudyCase, "");
                        // The current section, subsection and case are moved to the first of each.
                        aParent.aAcupunctureDataMgr.aCaseStudySection = aParent.aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection[0];
                        aParent.aAcupunctureDataMgr.aCaseStudySubSection = aParent.aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection[0].aAcuCaseStudySubSection[0];
                        aParent.aAcupunctureDataMgr.aCaseStudyCase = aParent.aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection[0].aAcuCaseStudySubSection[0].aAcuCaseStudyCase[0];
                        blload = true;
                    }
                }
            }
            // With iadd 1 the chapter is added to the parent's track under its IDX and name.
            if (iadd == 1)
                aParent.Add2Track("ACAcuCaseStudyChapter", aParent.aAcupunctureDataMgr.aCaseStudyChapter.IDX, aParent.aAcupunctureDataMgr.aCaseStudyChapter.CaseStudyChapterName);

            // Normal status is restored before the case view runs, because that view sets wait and
            // normal status on its own.
            GlobalVarX.tp.StatusNormal();
            if (blload == true)
                ShowACAcuCaseStudyCaseUI(0, 1);
        }
        /// <summary>
        /// Rebuilds the combo boxes for the current section. The section combo keeps the current
        /// section selected by matching its "IDX: name" text, while the subsection and case lists
        /// come from its first subsection. aCaseStudyChapter is read without a null check, so a
        /// current chapter is needed whenever a section is current.
        /// </summary>
        public void ShowACAcuCaseStudySectionUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aCaseStudySection == null) return;

            GlobalVarX.tp.StatusWait();
            bool blload = false;

            tbCaseStudyCaseChapter.Text = aParent.aAcupunctureDataMgr.aCaseStudyChapter.CaseStudyChapterName;

            cbCaseStudyCaseSubSection.Items.Clear();
            cbCaseStudyCaseCase.Items.Clear();

            // tstr is built in the same "IDX: name" form the helper writes, e.g. IDX 3 and name
            // Head give "3: Head", so the exact string comparison can find it.
            string tstr = aParent.aAcupunctureDataMgr.aCaseStudySection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCaseStudySection.CaseStudySectionName;
            CaseStudySection2CB(cbCaseStudyCaseSection, aParent.aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection, tstr);

            if (aParent.aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection != null)
            {
                CaseStudySubSection2CB(cbCaseStudyCaseSubSection, aParent.aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection, "");
                if (aParent.aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection.Count > 0 && aParent.aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection[0].aAcuCaseStudyCase != null && aParent.aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection[0].aAcuCaseStudyCase.Count > 0)
                {
                    CaseStudyCase2CB(cbCaseStudyCaseCase, aParent.aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection[0].aAcuCaseStudyCase, "");
                    aParent.aAcupunctureDataMgr.aCaseStudySubSection = aParent.aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection[0];
                    aParent.aAcupunctureDataMgr.aCaseStudyCase = aParent.aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection[0].aAcuCaseStudyCase[0];
                    blload = true;
                }
            }
            if (iadd == 1)
                aParent.Add2Track("ACAcuCaseStudySection", aParent.aAcupunctureDataMgr.aCaseStudySection.IDX, aParent.aAcupunctureDataMgr.aCaseStudySection.CaseStudySectionName);

            GlobalVarX.tp.StatusNormal();
            if (blload == true)
                ShowACAcuCaseStudyCaseUI(0, 1);
        }
        /// <summary>
        /// Same as the section view but one level lower: the section and subsection combos both
        /// keep their current entries selected, and the case list and current case come from the
        /// current subsection.
        /// </summary>
        public void ShowACAcuCaseStudySubSectionUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aCaseStudySubSection == null) return;

            GlobalVarX.tp.StatusWait();
            bool blload = false;

            tbCaseStudyCaseChapter.Text = aParent.aAcupunctureDataMgr.aCaseStudyChapter.CaseStudyChapterName;

            cbCaseStudyCaseSection.Items.Clear();
            cbCaseStudyCaseSubSection.Items.Clear();
            cbCaseStudyCaseCase.Items.Clear();

            string tstr = aParent.aAcupunctureDataMgr.aCaseStudySection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCaseStudySection.CaseStudySectionName;
            CaseStudySection2CB(cbCaseStudyCaseSection, aParent.aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection, tstr);

            if (aParent.aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection != null)
            {
                tstr = aParent.aAcupunctureDataMgr.aCaseStudySubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCaseStudySubSection.CaseStudySubSectionName;
                CaseStudySubSection2CB(cbCaseStudyCaseSubSection, aParent.aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection, tstr);
                // Only the current subsection's cases are checked here, so the current case
                // becomes that subsection's first case.
                if (aParent.aAcupunctureDataMgr.aCaseStudySubSection.aAcuCaseStudyCase != null && aParent.aAcupunctureDataMgr.aCaseStudySubSection.aAcuCaseStudyCase.Count > 0)
                {
                    CaseStudyCase2CB(cbCaseStudyCaseCase, aParent.aAcupunctureDataMgr.aCaseStudySubSection.aAcuCaseStudyCase, "");
                    aParent.aAcupunctureDataMgr.aCaseStudyCase = aParent.aAcupunctureDataMgr.aCaseStudySubSection.aAcuCaseStudyCase[0];
                    blload = true;
                }
            }
            if (iadd == 1)
                aParent.Add2Track("ACAcuCaseStudySubSection", aParent.aAcupunctureDataMgr.aCaseStudySubSection.IDX, aParent.aAcupunctureDataMgr.aCaseStudySubSection.CaseStudySubSectionName);

            GlobalVarX.tp.StatusNormal();
            if (blload == true)
                ShowACAcuCaseStudyCaseUI(0, 1);
        }
        /// <summary>
        /// Draws the current case. iopt 1 also refills the case combo with the current case
        /// selected and refills the subsection and section combos; iadd 1 adds the case to the
        /// track. The Show…UI methods call it with iopt 0, so the combo boxes they built are left
        /// alone.
        /// </summary>
        public void ShowACAcuCaseStudyCaseUI(int iopt, int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aCaseStudyCase == null) return;

            GlobalVarX.tp.StatusWait();
            if (iopt == 1)
            {
                string tstr = aParent.aAcupunctureDataMgr.aCaseStudyCase.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCasePatient;
                // This reads aCaseStudySubSection before the null test on aCaseStudySection below,
                // so iopt 1 needs a current subsection.
                CaseStudyCase2CB(cbCaseStudyCaseCase, aParent.aAcupunctureDataMgr.aCaseStudySubSection.aAcuCaseStudyCase, tstr);

                if (aParent.aAcupunctureDataMgr.aCaseStudySection != null)
                {
                    // With an empty sSelect no "IDX: name" entry can match, so both combos select
                    // their first entry.
                    CaseStudySubSection2CB(cbCaseStudyCaseSubSection, aParent.aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection, "");
                    CaseStudySection2CB(cbCaseStudyCaseSection, aParent.aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection, "");
                    tbCaseStudyCaseChapter.Text = aParent.aAcupunctureDataMgr.aCaseStudyChapter.CaseStudyChapterName;
                }
                else
                    cbCaseStudyCaseSubSection.Items.Clear();
            }
            // Basic
            tbCaseStudyCasePatient.Text = XStr.RemoveDBTag(aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCasePatient);
            // The patient text above, and the dates and MRN here, go through XStr.RemoveDBTag,
            // while the longer text fields below are assigned exactly as stored.
            tbCaseStudyCaseInDate.Text = XStr.RemoveDBTag(aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCaseInDate);
            tbCaseStudyCaseInPatDate.Text = XStr.RemoveDBTag(aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCaseInPatDate);
            tbCaseStudyCaseMRN.Text = XStr.RemoveDBTag(aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCaseMRN);
            tbCaseStudyCaseDescription.Text = aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCaseDescription;
            tbCaseStudyCaseSickHistory.Text = aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCaseSickHistory;
            tbCaseStudyCaseCheck.Text = aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCaseCheck;

            tbCaseStudyCaseSymptom.Text = aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCaseSymptom;
            tbCaseStudyCaseIdentify.Text = aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCaseIdentify;
            tbCaseStudyCaseCureRule.Text = aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCaseCureRule;
            tbCaseStudyCaseSelectPoint.Text = aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCaseSelectPoint;
            tbCaseStudyCaseOperate.Text = aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCaseOperate;
            tbCaseStudyCaseHistory.Text = aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCaseHistory;

            // Picture
            string sRet = PictureHelper.GetPictureFiles(CasePicture,
                GlobalVarX.PictureDir, aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCasePictureFile,
                RS_ChineseMDS.RS_AcuCaseStudyCase, aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCasePatient);
            // The string GetPictureFiles returns is handed to SetPlayerSource together with the
            // same picture directory.
            PictureHelper.SetPlayerSource(CasePicture.aPictureCtrl, GlobalVarX.PictureDir, sRet);

            // Video
            VideoHelper.SetVideoCtrlData(amXPlayV, aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCaseVideoFile,
                RS_ChineseMDS.RS_AcuCaseStudyCase, aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCasePatient);

            if (iadd == 1)
                aParent.Add2Track("ACAcuCaseStudyCase", aParent.aAcupunctureDataMgr.aCaseStudyCase.IDX, aParent.aAcupunctureDataMgr.aCaseStudyCase.CaseStudyCasePatient);

            GlobalVarX.tp.StatusNormal();
        }
        /// <summary>
        /// Clears cbList, adds one "IDX: name" entry per section, and selects the entry equal to
        /// sSelect, or else the first. Example: entries "5: A" and "7: B" with sSelect "7: B" give
        /// index 0 at i = 0 and index 1 at i = 1, so SelectedIndex is 1. If two entries equal
        /// sSelect, the later one wins. Setting SelectedIndex can raise SelectionChanged, which
        /// reaches the handlers above unless iSelectAble is 0.
        /// </summary>
        private void CaseStudySection2CB(ComboBox cbList, ObservableCollection<XACAcuCaseStudySection> apList, string sSelect)
        {
            cbList.Items.Clear();
            int i = 0, index = 0;
            foreach (XACAcuCaseStudySection aItem in apList)
            {
                string disStr = aItem.IDX.ToString() + ": " + aItem.CaseStudySectionName;

                WHelper.AddComboBoxItem(ref cbList, disStr);
                if ((i == 0) || (disStr == sSelect))
                    index = i;
                i++;
            }
            cbList.SelectedIndex = index;
        }
        /// <summary>
        /// Same selection rule as CaseStudySection2CB, with subsection names.
        /// </summary>
        private void CaseStudySubSection2CB(ComboBox cbList, ObservableCollection<XACAcuCaseStudySubSection> apList, string sSelect)
        {
            cbList.Items.Clear();
            int i = 0, index = 0;
            foreach (XACAcuCaseStudySubSection aItem in apList)
            {
                string disStr = aItem.IDX.ToString() + ": " + aItem.CaseStudySubSectionName;

                WHelper.AddComboBoxItem(ref cbList, disStr);
                if ((i == 0) || (disStr == sSelect))
                    index = i;
                i++;
            }
            cbList.SelectedIndex = index;
        }
        /// <summary>
        /// Same rule again for cases, shown by IDX and patient. apList is enumerated without a null
        /// check, so callers test it first wherever it may be null.
        /// </summary>
        private void CaseStudyCase2CB(ComboBox cbList, ObservableCollection<XACAcuCaseStudyCase> apList, string sSelect)
        {
            cbList.Items.Clear();
            int i = 0, index = 0;
            foreach (XACAcuCaseStudyCase aItem in apList)
            {
                string disStr = aItem.IDX.ToString() + ": " + aItem.CaseStudyCasePatient;

                WHelper.AddComboBoxItem(ref cbList, disStr);
                if ((i == 0) || (disStr == sSelect))
                    index = i;
                i++;
            }
            cbList.SelectedIndex = index;
        }
        #endregion Display and Utitility
    }
}
