/*
 * Displays reason data in two panels. The chapter panel shows definition, diagnosis, current study
 * and a combo box of the chapter's drugs. The drug panel shows one drug's fields plus its first
 * study entry. The owner supplies aReasonDataMgr, cbPTrack and sParent and calls Init with a
 * callback. ShowReasonData or XDrugGetDB then set the manager's current chapter or drug and fill
 * the matching panel. Choosing a drug in cbDrugList looks it up by the IDX at the start of the
 * item text, reports it to the owner and shows it. An iadd value of 1 also adds the shown item to
 * cbPTrack.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Com.Torvilio.Reason_WCF;

namespace ChineseMDS
{
    /// <summary>
    /// ReasonData_Ctrl.xaml 的互動邏輯
    /// </summary>
    public partial class ReasonData_Ctrl : UserControl
    {
        /// <summary>
        /// Passed to WHelper.Add2Track with every track entry this control adds.
        /// </summary>
        public string sParent;
        /// <summary>
        /// Set by the owner, and must be non-null before any Show method runs. It holds the current
        /// chapter and drug that those methods read.
        /// </summary>
        public ReasonDataMgr aReasonDataMgr = null;
        public ComboBox cbPTrack = null; //追蹤下拉式表單物件

        public delegate void ParentDisplayHandler(Object o);
        /// <summary>
        /// Receives the chosen drug whenever cbDrugList changes. If it is left null, that
        /// notification is skipped.
        /// </summary>
        public ParentDisplayHandler pParentDisplay = null;

        public ReasonData_Ctrl()
        {
            WHelper.XSupport_LogInfo("ReasonData_Ctrl", "Starting");
            InitializeComponent();
           
            ShowStaticTextStr();
            SetActionTextAction();
        }

        public void Init(ParentDisplayHandler pHandler)
        {
            WHelper.XSupport_LogInfo("ReasonData_Ctrl", "Starting (Init)");
            pParentDisplay = pHandler;
            SetActionTextAction();
            GlobalVarX.tp.LimitUCSize(this);
        }

        public void SetActionTextAction()
        {
            // Each of these five text fields forwards left mouse-up to
            // GlobalVarX.tp.ActionTextAction.
            tbFunction.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbReaction.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbDefinition.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbDiagnose.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbCurrentStudy.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }

     
        private void ReasonData_Ctrl_Loaded(object sender, RoutedEventArgs e)
        {
            GlobalVarX.tp.LimitUCSize(this);
        }

        public void SetDataPanel(int ilevel)
        {
            // Level 1 shows the drug panel, and level 0 or any other value shows the chapter
            // panel. Hidden, unlike Collapsed, keeps the space the hidden panel occupies in the
            // layout.
            if (ilevel == 0)
            {
                this.panelChapter.Visibility = Visibility.Visible;
                this.panelDrug.Visibility = Visibility.Hidden;
            }
            else if (ilevel == 1)
            {
                this.panelChapter.Visibility = Visibility.Hidden;
                this.panelDrug.Visibility = Visibility.Visible;
            }
            else
            {
                this.panelChapter.Visibility = Visibility.Visible;
                this.panelDrug.Visibility = Visibility.Hidden;
            }
        }

        public void XDrugGetDB(int iID, int cLevel, int maxLevel)
        {     
            // If the lookup finds nothing, the panel still switches, but ShowDGDrugReasonDrugUI
            // returns early and the fields keep their old values.
            aReasonDataMgr.aXDGDrugReasonDrug = aReasonDataMgr.FindDrugReasonDrug(iID);
            SetDataPanel(1); 
            ShowDGDrugReasonDrugUI(GlobalVarX.tp.iAddTrack); //顯示 DGDrugReasonDrug UI
        }

        //依 type 和  idx 顯示單元資料
        public void ShowReasonData(int iType, int iIdx)
        {
            // iType doubles as the panel level: 0 looks up a chapter and 1 looks up a drug. Any
            // other value only switches panels.
            this.SetDataPanel(iType);
            if (iType == 0)
            {
                aReasonDataMgr.aXDGDrugReasonChapter = aReasonDataMgr.FindDrugReasonChapter(iIdx);
                if (aReasonDataMgr.aXDGDrugReasonChapter != null)
                    this.ShowDGDrugReasonChapterUI(GlobalVarX.tp.iAddTrack);
            }
            else if (iType == 1)
            {
                aReasonDataMgr.aXDGDrugReasonDrug = aReasonDataMgr.FindDrugReasonDrug(iIdx);
                if (aReasonDataMgr.aXDGDrugReasonDrug != null)
                {
                    this.ShowDGDrugReasonDrugUI(GlobalVarX.tp.iAddTrack);
                }
            }
        }

        public void ShowDGDrugReasonChapterUI(int iadd)
        {
            if (aReasonDataMgr.aXDGDrugReasonChapter == null) return;
            // StatusWait and StatusNormal bracket the field updates. The null check above returns
            // before StatusWait is called.
            GlobalVarX.tp.StatusWait();
            // With iadd 1, the chapter is added to cbPTrack as type 0 with its IDX and name.
            if (iadd == 1)
                WHelper.Add2Track(cbPTrack, sParent, 0, aReasonDataMgr.aXDGDrugReasonChapter.IDX, aReasonDataMgr.aXDGDrugReasonChapter.ChName);

            tbChapter.Text = aReasonDataMgr.aXDGDrugReasonChapter.Chapter;
            tbChapName.Text = aReasonDataMgr.aXDGDrugReasonChapter.ChName;
            tbDefinition.Text = aReasonDataMgr.aXDGDrugReasonChapter.ChDefinition;
            tbDiagnose.Text = aReasonDataMgr.aXDGDrugReasonChapter.ChDiagnose;
            tbCurrentStudy.Text = aReasonDataMgr.aXDGDrugReasonChapter.ChCurrentStudy;
          
            // The drug combo is refilled with items of the form "IDX: name", such as "7: name".
            // cbDrugList_SelectedIndexChanged parses the number before the colon back out.
            this.cbDrugList.Items.Clear();
            if (aReasonDataMgr.aXDGDrugReasonChapter.aDrugReasonDrug != null)
            foreach (XDGDrugReasonDrug ac in aReasonDataMgr.aXDGDrugReasonChapter.aDrugReasonDrug)
            {
                WHelper.AddComboBoxItem(ref this.cbDrugList, ac.IDX.ToString() + ": "  + ac.DgName);
            }
            GlobalVarX.tp.StatusNormal();
        }

        public void ShowDGDrugReasonDrugUI(int iadd)
        {
            if (aReasonDataMgr.aXDGDrugReasonDrug == null) return;
            GlobalVarX.tp.StatusWait();
            if(iadd == 1)
                WHelper.Add2Track(cbPTrack, sParent, 1, aReasonDataMgr.aXDGDrugReasonDrug.IDX, aReasonDataMgr.aXDGDrugReasonDrug.DgName);

            // The chapter name comes from the manager's current chapter, not from the drug, so it
            // shows whichever chapter was set last.
            tbChNameD.Text = aReasonDataMgr.aXDGDrugReasonChapter.ChName;
            // Only the name goes through XStr.RemoveDBTag. The other fields are shown as stored.
            tbName.Text = XStr.RemoveDBTag(aReasonDataMgr.aXDGDrugReasonDrug.DgName);
            tbChar.Text = aReasonDataMgr.aXDGDrugReasonDrug.DgChar;
            tbOrgan.Text = aReasonDataMgr.aXDGDrugReasonDrug.DgOrgan;
            tbOrigin.Text = aReasonDataMgr.aXDGDrugReasonDrug.DgOrigin;
            // Function, report and reaction text come from the first entry of aDrugReasonStudy
            // only.
            tbFunction.Text = aReasonDataMgr.aXDGDrugReasonDrug.aDrugReasonStudy[0].StFunction;
            tbReport.Text = aReasonDataMgr.aXDGDrugReasonDrug.aDrugReasonStudy[0].StReport;
            tbReaction.Text = aReasonDataMgr.aXDGDrugReasonDrug.aDrugReasonStudy[0].StReaction;
            GlobalVarX.tp.StatusNormal();
        }

        private void cbDrugList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes are ignored while iSelectAble is 0. For the item "12: name", iIDX is 12.
            if (GlobalVarX.tp.iSelectAble == 0) return;
            if (cbDrugList.SelectedItem == null) return;
            ComboBoxItem aItem = (ComboBoxItem)cbDrugList.SelectedItem;
            string[] str = aItem.Content.ToString().Split(new char[] { ':' });
            int iIDX = int.Parse(str[0]);
            aReasonDataMgr.aXDGDrugReasonDrug = aReasonDataMgr.FindDrugReasonDrug(iIDX);
            // The owner is told about the drug before it is shown. iadd is 1 here, so every drug
            // picked from this list is also added to the track.
            if (pParentDisplay != null) pParentDisplay(aReasonDataMgr.aXDGDrugReasonDrug);
            SetDataPanel(1);
            ShowDGDrugReasonDrugUI(1);
        }

        //顯示靜態字串 (考慮國際化/多語系)
        private void ShowStaticTextStr()
        {
            // Labels and tab headers take their text from RS_ChineseMDS. Most labels get a colon
            // appended, but origin, reaction and report do not.
            this.labelName.Text = RS_ChineseMDS.RS_Name + ":";
            this.labelChapter.Text = RS_ChineseMDS.RS_SectionNo + ":";
            this.labelDrugList.Text = RS_ChineseMDS.RS_Drug + ":";
            this.labelCurrentStudy.Text = RS_ChineseMDS.RS_CurrentStudy + ":";
            this.labelDiagnose.Text = RS_ChineseMDS.RS_Diagnose + ":";
            this.labelDefinition.Text = RS_ChineseMDS.RS_Definition + ":";
            this.labelOrigin.Text= RS_ChineseMDS.RS_Origin ;
            this.labelReaction.Text = RS_ChineseMDS.RS_Reaction ;
            this.labelReport.Text = RS_ChineseMDS.RS_DrReport;
            this.tabPage7.Header = RS_ChineseMDS.RS_CurrentStudy;
            this.tabPage5.Header = RS_ChineseMDS.RS_DrWork;
            this.label5.Text = RS_ChineseMDS.RS_Name + ":";
            this.labelChar.Text = RS_ChineseMDS.RS_DaChar + ":";
            this.labelOrgan.Text = RS_ChineseMDS.RS_DaOrgan + ":";
            this.labelChNameD.Text = RS_ChineseMDS.RS_Chapter + ":";
        }

        private void splitContainer2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Each splitter handler passes its own pair of row heights and the comma-separated
            // names of its labels to GlobalVarX.tp.ResizeGridRow. This one passes 40 and 80.
            GridLength gi1 = new GridLength(40);
            GridLength gi2 = new GridLength(80);
            GlobalVarX.tp.ResizeGridRow(splitContainer2, sender, "labelDefinition,labelDiagnose,labelCurrentStudy", gi1, gi2);
        }

        private void splitContainer4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The same call as for splitContainer2, with heights of 60 and 100 and the report,
            // reaction and origin labels.
            GridLength gi1 = new GridLength(60);
            GridLength gi2 = new GridLength(100);
            GlobalVarX.tp.ResizeGridRow(splitContainer4, sender, "labelReport,labelReaction,labelOrigin", gi1, gi2);
        }
    }
}
