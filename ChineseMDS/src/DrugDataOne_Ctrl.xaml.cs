/*
 * Shows one record of a three-level drug reference (chapter, section or drug) in three stacked
 * panels, with one panel visible at a time. Callers set sParent, aDrugDataMgr and cbPTrack, call
 * Init, then call ShowDrugData with a level and an index. Each level looks its record up through
 * aDrugDataMgr and stores it as the manager's current chapter, section or drug. It then fills this
 * control's fields and those of its three child controls. Selections in the section combos, the
 * section drug list and the associated-drug grid lead back into the same display methods, and each
 * of those handlers is gated by GlobalVarX.tp.iSelectAble.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;

using Com.Torvilio.Drug_WCF;

namespace ChineseMDS
{
    /// <summary>
    /// DrugDataOne_Ctrl.xaml 的互動邏輯
    /// </summary>
    public partial class DrugDataOne_Ctrl : UserControl
    {
        /// <summary>
        /// Parent key handed to the three child controls in Init and passed to WHelper.Add2Track
        /// with every track entry.
        /// </summary>
        public string sParent = null;

        /// <summary>
        /// Holds the current chapter, section and drug records that the display methods read and
        /// overwrite; it must be set before Init or any Show call.
        /// </summary>
        public DrugDataMgr aDrugDataMgr = null;

        /// <summary>
        /// Track combo box that receives an entry whenever a record is shown with iadd equal to 1.
        /// </summary>
        public ComboBox cbPTrack = null;

        /// <summary>
        /// Optional callback that receives the drug record chosen from the section's drug list,
        /// before this control shows that drug.
        /// </summary>
        public ParentDisplayHandler pParentDisplay = null;
		
		public int iXSource = 0;
		
        /// <summary>
        /// InitializeComponent must run before ShowStaticTextStr and SetActionTextAction, because
        /// both write to elements that the XAML creates.
        /// </summary>
        public DrugDataOne_Ctrl()
        {
            WHelper.XSupport_LogInfo("DrugDataOne_Ctrl","Starting");
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();
        }
        /// <summary>
        /// Call after sParent is set: each child gets sParent before its own Init runs, and the
        /// drug and section children get the selection callbacks that route their list clicks back
        /// here.
        /// </summary>
        public void Init()
        {
            WHelper.XSupport_LogInfo("DrugDataOne_Ctrl", "Starting (Init)");
            SetActionTextAction();
            DrugDataChap5.sParent = sParent;
            DrugDataDrug5.sParent = sParent;
            DrugDataSect5.sParent = sParent;
            DrugDataDrug5.Init(XLVDrugAssDrug_SelectedIndexChanged);
            DrugDataChap5.Init();
            DrugDataSect5.Init(XLVDrugList_SelectedIndexChanged);
            // Also applied again on Loaded, so the size limit holds both after Init and once
            // layout has run.
            GlobalVarX.tp.LimitUCSize(this);
        }
        /// <summary>
        /// Sets the left-mouse-up action on the drug "work" text box to the shared handler on
        /// GlobalVarX.tp; Init repeats the call after the constructor has made it.
        /// </summary>
        public void SetActionTextAction()
        {
            tbDgWork.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }
        
        private void DrugDataOne_Ctrl_Loaded(object sender, EventArgs e)
        {
            GlobalVarX.tp.LimitUCSize(this);
        }
        
        /// <summary>
        /// Level 0 shows a chapter, 1 a section and 2 a drug; any other value does nothing. iIdx is
        /// the record key passed to the manager's Find method.
        /// </summary>
        public void ShowDrugData(int iType, int iIdx)
        {
            if (iType == 0) XShowChapter(iIdx);
            else
            if (iType == 1) XShowSection(iIdx);
            else
            if (iType == 2) XShowDrug(iIdx);
        }
        /// <summary>
        /// The found chapter, possibly null, replaces the manager's current chapter before
        /// rendering. GlobalVarX.tp.iAddTrack decides whether the chapter is added to the track.
        /// </summary>
        public void XShowChapter(int iIdx)
        {
            aDrugDataMgr.aXDGDrugChapter = aDrugDataMgr.FindDrugChapter(iIdx);
            SetDataPanel(0);
            ShowDGDrugChapterUI(GlobalVarX.tp.iAddTrack);
        }
        
        public void XShowSection(int iIdx)
        {
            aDrugDataMgr.aXDGDrugSection = aDrugDataMgr.FindDrugSection(iIdx);
            SetDataPanel(1);
            ShowDGDrugSectionUI(GlobalVarX.tp.iAddTrack);
        }
        
        public void XShowDrug(int iIdx)
        {
            aDrugDataMgr.aXDGDrug = aDrugDataMgr.FindDrug(iIdx);
            SetDataPanel(2);
            ShowDGDrugUI(GlobalVarX.tp.iAddTrack);
        }
        
        /// <summary>
        /// Hidden keeps each panel's layout space, so switching levels does not reflow the control.
        /// Any level other than 1 or 2, including negative values, falls back to the chapter panel.
        /// </summary>
        public void SetDataPanel(int ilevel)
        {
            if (ilevel == 0) 
            {
                panelChapter.Visibility = Visibility.Visible;
                panelSection.Visibility = Visibility.Hidden;
                panelDrug.Visibility = Visibility.Hidden;
            }
            else if (ilevel == 1) 
            {
                panelChapter.Visibility = Visibility.Hidden;
                panelSection.Visibility = Visibility.Visible;
                panelDrug.Visibility = Visibility.Hidden;
            }
            else if (ilevel == 2) 
            {
                panelChapter.Visibility = Visibility.Hidden;
                panelSection.Visibility = Visibility.Hidden;
                panelDrug.Visibility = Visibility.Visible;
            }
            else
            {
                panelChapter.Visibility = Visibility.Visible;
                panelSection.Visibility = Visibility.Hidden;
                panelDrug.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Fields are cleared before the null check, so a failed lookup leaves an empty chapter
        /// panel rather than the previous chapter's text.
        /// </summary>
        public void ShowDGDrugChapterUI(int iadd)
        {
            ClearFields_Chapter();
            if (aDrugDataMgr.aXDGDrugChapter == null) return;
            
            GlobalVarX.tp.StatusWait();
            if (iadd == 1)
                WHelper.Add2Track(cbPTrack, sParent, 0, aDrugDataMgr.aXDGDrugChapter.IDX, aDrugDataMgr.aXDGDrugChapter.ChName);
            
            tbChChapter.Text = aDrugDataMgr.aXDGDrugChapter.ChChapter;
            tbChName.Text = aDrugDataMgr.aXDGDrugChapter.ChName;

            // Only the definition list is null-checked here. The character, apply and avoid-apply
            // loops below enumerate their lists directly.
            if (aDrugDataMgr.aXDGDrugChapter.aDgChDefinition != null)
            {
                foreach (var aDefinition in aDrugDataMgr.aXDGDrugChapter.aDgChDefinition)
                {
                    // Each pass overwrites Text, so with several entries the box ends up showing
                    // only the last entry's value.
                    DrugDataChap5.tbChDefinition.Text = aDefinition.ChDefinition_Value;
                }
            }

            foreach (var aCharacter in aDrugDataMgr.aXDGDrugChapter.aDgChCharacter)
            {
                DrugDataChap5.tbChCharacter.Text = aCharacter.ChCharacter_Value;
            }

            foreach (var aApply in aDrugDataMgr.aXDGDrugChapter.aDgChApply)
            {
                DrugDataChap5.tbChApply.Text = aApply.ChApply_Value;
            }

            foreach (var aAvoidApply in aDrugDataMgr.aXDGDrugChapter.aDgChAvoidApply)
            {
                DrugDataChap5.tbChAvoidApply.Text = aAvoidApply.ChAvoidApply_Value;
            }
            
            cbSection.Items.Clear();
            foreach (var aSection in aDrugDataMgr.aXDGDrugChapter.aDrugSection)
            {
                // Items are written as "IDX: name", for example "12: name" for section 12;
                // SetSelectedSECTION later reads the number back from this text.
                WHelper.AddComboBoxItem(ref cbSection, aSection.IDX.ToString() + ": " + aSection.SeName);
            }

            cbSection.SelectedIndex = 0;
            GlobalVarX.tp.StatusNormal();
        }
        public void ClearFields_Chapter()
        {
            tbChChapter.Text = "";
            tbChName.Text = "";
            DrugDataChap5.tbChDefinition.Text = "";
            DrugDataChap5.tbChCharacter.Text = "";
            DrugDataChap5.tbChApply.Text = "";
            DrugDataChap5.tbChAvoidApply.Text = "";
            cbSection.Items.Clear();
        }
        /// <summary>
        /// A section panel needs its parent chapter, so the current chapter is replaced by the
        /// section's XParent_IDX lookup before the section combo is filled from that chapter's
        /// sections.
        /// </summary>
        public void ShowDGDrugSectionUI(int iadd)
        {
            ClearFields_Section();
            if (aDrugDataMgr.aXDGDrugSection == null) return;

            GlobalVarX.tp.StatusWait();
            aDrugDataMgr.aXDGDrugChapter = aDrugDataMgr.FindDrugChapter(aDrugDataMgr.aXDGDrugSection.XParent_IDX);
            cbSeSection.Items.Clear();
            int i = 0;
            int isel = -1;
            // The combo's selection is the position of the section whose name matches the current
            // one. With duplicate names the last match wins, and with no match isel stays -1 and
            // nothing is selected.
            foreach (var aSection in aDrugDataMgr.aXDGDrugChapter.aDrugSection)
            {
                WHelper.AddComboBoxItem(ref cbSeSection, aSection.IDX.ToString() + ": " + aSection.SeName);
                if (aSection.SeName == aDrugDataMgr.aXDGDrugSection.SeName) isel = i;
                i++;
            }
            cbSeSection.SelectedIndex = isel;
            tbSeChapter.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrugChapter.ChChapter);
            tbSeChapterName.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrugChapter.ChName);
            // Runs after the chapter fields are set; it adds the track entry and fills the
            // section's character text and drug list.
            ShowDGDrugSectionUIX(iadd);
            GlobalVarX.tp.StatusNormal();
        }
        /// <summary>
        /// The selected item is cleared before ItemsSource so that the grid holds no selection that
        /// points at the old rows.
        /// </summary>
        public void ClearFields_Section()
        {
            tbSeChapter.Text = "";
            tbSeChapterName.Text = "";
            DrugDataSect5.tbSeCharacter.Text = "";
            DrugDataSect5.lvDrugList.SelectedItem = null;
            DrugDataSect5.lvDrugList.ItemsSource = null;
        }
        private void ShowDGDrugSectionUIX(int iadd)
        {
            if (aDrugDataMgr.aXDGDrugSection == null) return;
            
            if (iadd == 1)
                WHelper.Add2Track(cbPTrack, sParent, 1, aDrugDataMgr.aXDGDrugSection.IDX, aDrugDataMgr.aXDGDrugSection.SeName);
            foreach (var aCharacter in aDrugDataMgr.aXDGDrugSection.aDgSeCharacter)
            {
                DrugDataSect5.tbSeCharacter.Text = aCharacter.SeCharacter_Value;
            }

            // One four-slot buffer is reused for every drug. Its strings are copied into each new
            // LV4Item before the next pass overwrites them.
            string[] temp = new string[4];
            List<LV4Item> SList = new List<LV4Item>();
            foreach (var aDrug in aDrugDataMgr.aXDGDrugSection.aDrug)
            {
                int i = 0;
                // Columns follow the order name, character, organ, work, which map to Item1 to
                // Item4 of the grid's bound columns.
                temp[i++] = XStr.RemoveDBTag(aDrug.DgName);
                temp[i++] = XStr.RemoveDBTag(aDrug.DgChar);
                temp[i++] = XStr.RemoveDBTag(aDrug.DgOrgan);
                temp[i++] = XStr.RemoveDBTag(aDrug.DgWork);
                LV4Item a = new LV4Item();
                a.IDX = aDrug.IDX;
                a.Item1 = temp[0]; a.Item2 = temp[1]; a.Item3 = temp[2]; a.Item4 = temp[3];
                SList.Add(a);
            }
            XlvDrugList5DATASetup(DrugDataSect5.lvDrugList, SList);
        }
        
        /// <summary>
        /// Unlike the chapter and section paths, a null drug returns before the fields are cleared,
        /// so the previous drug's text stays on screen.
        /// </summary>
        public void ShowDGDrugUI(int iadd)
        {
            if (aDrugDataMgr.aXDGDrug == null) return;

            GlobalVarX.tp.StatusWait();
            
            ClearFields_Drug();

            if (iadd == 1)
                WHelper.Add2Track(cbPTrack, sParent, 2, aDrugDataMgr.aXDGDrug.IDX, aDrugDataMgr.aXDGDrug.DgName);

            // Missing section and chapter are resolved upward: the section from the drug's
            // XParent_IDX, then the chapter from that section's XParent_IDX. Records that are
            // already set are kept even if they belong to another drug.
            if (aDrugDataMgr.aXDGDrugSection == null) aDrugDataMgr.aXDGDrugSection = aDrugDataMgr.FindDrugSection(aDrugDataMgr.aXDGDrug.XParent_IDX);
            if (aDrugDataMgr.aXDGDrugChapter == null) aDrugDataMgr.aXDGDrugChapter = aDrugDataMgr.FindDrugChapter(aDrugDataMgr.aXDGDrugSection.XParent_IDX);


            cbDgSection.Items.Clear();
            int i = 0;
            int isel = -1;
            // Same selection rule as the section panel: the index of the last section whose name
            // equals the current section's name, or -1 when none matches.
            foreach (var aSection in aDrugDataMgr.aXDGDrugChapter.aDrugSection)
            {
                WHelper.AddComboBoxItem(ref cbDgSection, aSection.IDX.ToString() + ": " + aSection.SeName);
                if (aSection.SeName == aDrugDataMgr.aXDGDrugSection.SeName) isel = i;
                i++;
            }
            cbDgSection.SelectedIndex = isel;
            tbDgSection.Text = aDrugDataMgr.aXDGDrugSection.SeName;
            tbDgName.Text = aDrugDataMgr.aXDGDrug.DgName;
            tbDgChar.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgChar);
            tbDgOrgan.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgOrgan);
            tbDgName.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgName);
            tbDgWork.Text = aDrugDataMgr.aXDGDrug.DgWork;
            DrugDataDrug5.tbDgFrom.Text = aDrugDataMgr.aXDGDrug.DgFrom;            
            DrugDataDrug5.tbDgPronounce.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgPronounce);
            DrugDataDrug5.tbDgEnglishName.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgEnglishName);
            DrugDataDrug5.tbDgOrigin.Text = aDrugDataMgr.aXDGDrug.DgOrigin;

            // Only the first apply entry is shown. An empty or null list sets the box to null.
            if (aDrugDataMgr.aXDGDrug.aDgApply != null && aDrugDataMgr.aXDGDrug.aDgApply.Count > 0)
                DrugDataDrug5.tbDgApply.Text = aDrugDataMgr.aXDGDrug.aDgApply[0].DgApply_Value;
            else
                DrugDataDrug5.tbDgApply.Text = null;

            // The picture file names come from the drug's picture-file value and the drug name,
            // and are then handed to the picture control's player.
            var vPicName = PictureHelper.GetPictureFiles(DrugDataDrug5.DgPicture, GlobalVarX.PictureDir, aDrugDataMgr.aXDGDrug.DgPictureFile, RS_ChineseMDS.RS_Drug, aDrugDataMgr.aXDGDrug.DgName);
            PictureHelper.SetPlayerSource(DrugDataDrug5.DgPicture.aPictureCtrl, GlobalVarX.PictureDir, vPicName);

            // Video data is loaded only when a role is present with ExecPrivilege of at least 5.
            // Otherwise the video control is not updated at all here.
            if (GlobalVarX.cMDRole != null && GlobalVarX.cMDRole.ExecPrivilege >= 5)
            {
                VideoHelper.SetVideoCtrlData(DrugDataDrug5.amXPlayV, aDrugDataMgr.aXDGDrug.DgVideoFile, RS_ChineseMDS.RS_Drug, aDrugDataMgr.aXDGDrug.DgName);
            }
            // Each of these optional lists is skipped when null. When a list has several entries,
            // each pass overwrites the text box, so the last entry is what remains.
            if (aDrugDataMgr.aXDGDrug.aDgUsage != null)
            foreach (var aUsage in aDrugDataMgr.aXDGDrug.aDgUsage)
            {
                DrugDataDrug5.tbDgUsage.Text = aUsage.DgUsage_Value;
            }
            if (aDrugDataMgr.aXDGDrug.aDgUseNote != null)
            foreach (var aUseNote in aDrugDataMgr.aXDGDrug.aDgUseNote)
            {
                DrugDataDrug5.tbDgUseNote.Text = aUseNote.DgUseNote_Value;
            }
            if (aDrugDataMgr.aXDGDrug.aDgSpecialChar != null)
            foreach (var aSpecialChar in aDrugDataMgr.aXDGDrug.aDgSpecialChar)
            {
                DrugDataDrug5.tbDgSpecialChar.Text = aSpecialChar.DgSpecialChar_Value;
            }
            if (aDrugDataMgr.aXDGDrug.aDgOldArticle != null)
            foreach (var aOldArticle in aDrugDataMgr.aXDGDrug.aDgOldArticle)
            {
                DrugDataDrug5.tbDgOldArticle.Text = aOldArticle.DgOldArticle_Value;
            }
            if (aDrugDataMgr.aXDGDrug.aDgNote != null)
            foreach (var aNote in aDrugDataMgr.aXDGDrug.aDgNote)
            {
                DrugDataDrug5.tbDgNote.Text = aNote.DgNote_Value;
            }
            if (aDrugDataMgr.aXDGDrug.aDgIdUsage != null)
            foreach (var aIdUsage in aDrugDataMgr.aXDGDrug.aDgIdUsage)
            {
                DrugDataDrug5.tbDgIdUsage.Text = aIdUsage.DgIdUsage_Value;
            }
            if (aDrugDataMgr.aXDGDrug.aDgAlias != null)
            foreach (var aAlias in aDrugDataMgr.aXDGDrug.aDgAlias)
            {
                DrugDataDrug5.tbDgAlias.Text = aAlias.DgAlias_Value;
            }
            // 聯用藥品(條文)
            if (aDrugDataMgr.aXDGDrug.aDrugAssDrug != null)
            {
                List<LV4Item> SList = new List<LV4Item>();
                foreach (var aAssDrug in aDrugDataMgr.aXDGDrug.aDrugAssDrug)
                {
                    string[] temp = new string[4];
                    temp[0] = XStr.RemoveDBTag(aAssDrug.DaName);
                    temp[1] = XStr.RemoveDBTag(aAssDrug.DaChar);
                    temp[2] = XStr.RemoveDBTag(aAssDrug.DaOrgan);
                    temp[3] = XStr.RemoveDBTag(aAssDrug.DaWork);
                    LV4Item a = new LV4Item();
                    a.IDX = aAssDrug.IDX;
                    a.Item1 = temp[0] ; a.Item2 = temp[1]; a.Item3 = temp[2]; a.Item4 = temp[3];
                    SList.Add(a);
                }
                LV4ItemSetup(DrugDataDrug5.lvDrugAssDrug, SList);
            }
            else LV4ItemSetup(DrugDataDrug5.lvDrugAssDrug, null);
            GlobalVarX.tp.StatusNormal();
        }
        /// <summary>
        /// Clears the drug fields, including the associated-drug detail boxes (the Da fields), so
        /// that a newly shown drug never shows the detail of the last associated drug clicked.
        /// </summary>
        public void ClearFields_Drug()
        {
            cbDgSection.Items.Clear();
            tbDgSection.Text = "";
            tbDgName.Text = "";
            tbDgChar.Text = "";
            tbDgOrgan.Text = "";
            tbDgName.Text = "";
            tbDgWork.Text = "";
            DrugDataDrug5.tbDgFrom.Text = "";
            DrugDataDrug5.tbDgPronounce.Text = "";
            DrugDataDrug5.tbDgEnglishName.Text = "";
            DrugDataDrug5.tbDgOrigin.Text = "";
            DrugDataDrug5.tbDgApply.Text = "";
            DrugDataDrug5.DgPicture.cbPictureFile.Items.Clear();
            DrugDataDrug5.tbDgUsage.Text = "";
            DrugDataDrug5.tbDgUseNote.Text = "";
            DrugDataDrug5.tbDgSpecialChar.Text = "";
            DrugDataDrug5.tbDgOldArticle.Text = "";
            DrugDataDrug5.tbDgNote.Text = "";
            DrugDataDrug5.tbDgIdUsage.Text = "";
            DrugDataDrug5.tbDaAlias.Text ="";
            DrugDataDrug5.tbDaApply.Text = "";
            DrugDataDrug5.tbDaChar.Text = "";
            DrugDataDrug5.tbDaName.Text = "";
            DrugDataDrug5.tbDaNote.Text = "";
            DrugDataDrug5.tbDaOrgan.Text = "";
            DrugDataDrug5.tbDaOrigin.Text = "";
            DrugDataDrug5.tbDaUsage.Text = "";
            DrugDataDrug5.tbDaUseNote.Text = "";
            DrugDataDrug5.tbDaWork.Text = "";
            DrugDataDrug5.tbDgAlias.Text = "";
            DrugDataDrug5.lvDrugAssDrug.ItemsSource = null;
        }

        /// <summary>
        /// While GlobalVarX.tp.iSelectAble is 0, this handler and the other selection handlers
        /// below ignore changes. Selecting a section here jumps to that section's panel.
        /// </summary>
        private void cbSeSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbSeSection.SelectedItem == null) return;
            ComboBoxItem o = (ComboBoxItem)cbSeSection.SelectedItem;
            SetSelectedSECTION(o.Content.ToString());
        }
        /// <summary>
        /// Called by the section child control with the clicked row. The row's IDX selects the
        /// drug, which becomes the manager's current drug and is shown with a track entry.
        /// </summary>
        private void XLVDrugList_SelectedIndexChanged(object aObj)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || aObj == null) return;
            LV4Item o = (LV4Item)aObj;
            // A cast to LV4Item is used here, so any other object type throws instead of being
            // ignored.
            aDrugDataMgr.aXDGDrug = aDrugDataMgr.FindDrug(o.IDX);
            if (aDrugDataMgr.aXDGDrug != null)
            {
                if (pParentDisplay != null) pParentDisplay(aDrugDataMgr.aXDGDrug);
                SetDataPanel(2);
                ShowDGDrugUI(1);
            }
        }
        
        private void cbSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbSection.SelectedItem == null) return;
            ComboBoxItem o = (ComboBoxItem)cbSection.SelectedItem;
            SetSelectedSECTION(o.Content.ToString());
        }
        private void cbDgSection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbDgSection.SelectedItem == null) return;
            ComboBoxItem o = (ComboBoxItem)cbDgSection.SelectedItem;
            SetSelectedSECTION(o.Content.ToString());
        }
        /// <summary>
        /// The item text is split at ':', so "12: name" gives ss[0] "12" and a = 12. Text without a
        /// leading integer makes int.Parse throw a FormatException.
        /// </summary>
        private void SetSelectedSECTION(string sstr)
        {
            string[] ss = sstr.Split(':');
            int a = int.Parse(ss[0]);
            aDrugDataMgr.FindDrugSection(a);
            SetDataPanel(1);
            // Renders with iadd 1, so every section chosen from a combo is appended to the track.
            ShowDGDrugSectionUI(1);
        }
        /// <summary>
        /// Called by the drug child control with the clicked associated-drug row. The row's IDX is
        /// looked up within the current drug, and only a found entry updates the detail boxes.
        /// </summary>
        public void XLVDrugAssDrug_SelectedIndexChanged(object aObj)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || aObj == null) return;
            // Using the as-operator means a row of another type returns quietly instead of
            // throwing.
            LV4Item o = aObj as LV4Item;
            if (o == null) return;
            
            if (o != null)
            {
                XDGDrugAssDrug aAss = aDrugDataMgr.oFindXDGDrugAssDrugByIDX(aDrugDataMgr.aXDGDrug, o.IDX);
                if (aAss != null)
                    ShowDrugAssDrug(aAss);
            }
        }
        /// <summary>
        /// Only the origin field has database tags removed; the other Da values are shown as
        /// stored. For note and alias, the last list entry is what remains in the box.
        /// </summary>
        private void ShowDrugAssDrug(XDGDrugAssDrug aAss)
        {
            if (aAss == null) return;
            GlobalVarX.tp.StatusWait();
            DrugDataDrug5.tbDaName.Text = aAss.DaName;
            DrugDataDrug5.tbDaChar.Text = aAss.DaChar;
            DrugDataDrug5.tbDaOrgan.Text = aAss.DaOrgan;
            DrugDataDrug5.tbDaUsage.Text = aAss.DaUsage;
            DrugDataDrug5.tbDaWork.Text = aAss.DaWork;
            DrugDataDrug5.tbDaApply.Text = aAss.DaApply;
            DrugDataDrug5.tbDaOrigin.Text = XStr.RemoveDBTag(aAss.DaOrigin);
            foreach (var aNote in aAss.aDaNote)
            {
                DrugDataDrug5.tbDaNote.Text = aNote.DaNote_Value;
            }
            foreach (var aAlias in aAss.aDaAlias)
            {
                DrugDataDrug5.tbDaAlias.Text = aAlias.DaAlias_Value;
            }
            GlobalVarX.tp.StatusNormal();
        }
        /// <summary>
        /// Label captions come from the RS_ChineseMDS resources with a colon appended, so the
        /// language follows the resource set that is loaded.
        /// </summary>
        private void ShowStaticTextStr()
        {
            labelSeName.Text = RS_ChineseMDS.RS_Name + ":";
            labelSeSection.Text = RS_ChineseMDS.RS_SectionNo + ":";
            label18.Text = RS_ChineseMDS.RS_Style + ":";
            labelChName.Text = RS_ChineseMDS.RS_Name + ":";
            labelChChapter.Text = RS_ChineseMDS.RS_SectionNo + ":";
            label2.Text = RS_ChineseMDS.RS_Style + ":";
            labelDgName.Text = RS_ChineseMDS.RS_Name + ":";
            label22.Text = RS_ChineseMDS.RS_SerialNo + ":";
            label23.Text = RS_ChineseMDS.RS_Style + ":";
            label24.Text = RS_ChineseMDS.RS_DaChar + ":";
            label25.Text = RS_ChineseMDS.RS_DaOrgan + ":";
            labelDgWork.Text = RS_ChineseMDS.RS_DaWork + ":";
        }
        /// <summary>
        /// Rebuilds the grid's columns as four read-only text columns bound to Item1 to Item4,
        /// keeping the headers and widths of the first four columns defined in XAML. A grid with no
        /// columns returns before ItemsSource is touched, so its earlier rows stay.
        /// </summary>
        private void XlvDrugList5DATASetup(DataGrid dg, List<LV4Item> SList)
        {
            if (dg.AutoGenerateColumns == true) dg.AutoGenerateColumns = false;
            if (dg.Columns.Count <= 0) return;
            dg.SelectedItem = null;
            dg.ItemsSource = null;
            // The cast to DataGridTextColumn throws if the grid's first column is of another
            // column type, so the XAML must begin with a text column.
            DataGridTextColumn tblCol = (DataGridTextColumn)dg.Columns[0];
            string[] temp = new string[50];
            DataGridLength[] tempWidth = new DataGridLength[50];
            int j = 0;
            foreach (DataGridColumn aCol in dg.Columns)
            {
                // Every existing column needs a non-null header, since ToString is called on it.
                // With fewer than four columns, the missing slots give a null header and the
                // default DataGridLength width.
                temp[j] = aCol.Header.ToString();
                tempWidth[j] = aCol.Width;
                j++;
            }
            dg.Columns.Clear();
            DataGridTextColumn dgCol = new DataGridTextColumn();
            dgCol.Header = temp[0]; dgCol.Width = tempWidth[0];
            dgCol.Binding = new Binding("Item1");
            dgCol.IsReadOnly = true;
            dg.Columns.Add(dgCol);
            DataGridTextColumn dgCol1 = new DataGridTextColumn();
            dgCol1.Header = temp[1]; dgCol1.Width = tempWidth[1];
            dgCol1.Binding = new Binding("Item2");
            dgCol1.IsReadOnly = true;
            dg.Columns.Add(dgCol1);
            DataGridTextColumn dgCol2 = new DataGridTextColumn();
            dgCol2.Header = temp[2]; dgCol2.Width = tempWidth[2];
            dgCol2.Binding = new Binding("Item3");
            dgCol2.IsReadOnly = true;
            dg.Columns.Add(dgCol2);
            DataGridTextColumn dgCol3 = new DataGridTextColumn();
            dgCol3.Header = temp[3]; dgCol3.Width = tempWidth[3];
            dgCol3.Binding = new Binding("Item4");
            dgCol3.IsReadOnly = true;
            dg.Columns.Add(dgCol3);
            // Rows are set after the columns are rebuilt, and the selection is cleared afterwards
            // so that no row starts selected.
            dg.ItemsSource = SList;
            dg.SelectedItem = null;
        }
        /// <summary>
        /// Performs the same column rebuild and binding as XlvDrugList5DATASetup. It is used for
        /// the associated-drug grid, where a null list leaves the grid with no rows.
        /// </summary>
        private void LV4ItemSetup(DataGrid dg, List<LV4Item> SList)
        {
            if (dg.AutoGenerateColumns == true) dg.AutoGenerateColumns = false;
            if (dg.Columns.Count <= 0) return;
            dg.SelectedItem = null;
            dg.ItemsSource = null;
            DataGridTextColumn tblCol = (DataGridTextColumn)dg.Columns[0];
            string[] temp = new string[50];
            DataGridLength[] tempWidth = new DataGridLength[50];
            int j=0;
            foreach (DataGridColumn aCol in dg.Columns)
            {
                temp[j] = aCol.Header.ToString();
                tempWidth[j] = aCol.Width;
                j++;
            }
            dg.Columns.Clear();
            DataGridTextColumn dgCol = new DataGridTextColumn();
            dgCol.Header = temp[0]; dgCol.Width = tempWidth[0];
            dgCol.Binding = new Binding("Item1");
            dgCol.IsReadOnly = true;
            dg.Columns.Add(dgCol);
            DataGridTextColumn dgCol1 = new DataGridTextColumn();
            dgCol1.Header = temp[1]; dgCol1.Width = tempWidth[1];
            dgCol1.Binding = new Binding("Item2");
            dgCol1.IsReadOnly = true;
            dg.Columns.Add(dgCol1);
            DataGridTextColumn dgCol2 = new DataGridTextColumn();
            dgCol2.Header = temp[2]; dgCol2.Width = tempWidth[2];
            dgCol2.Binding = new Binding("Item3");
            dgCol2.IsReadOnly = true;
            dg.Columns.Add(dgCol2);
            DataGridTextColumn dgCol3 = new DataGridTextColumn();
            dgCol3.Header = temp[3]; dgCol3.Width = tempWidth[3];
            dgCol3.Binding = new Binding("Item4");
            dgCol3.IsReadOnly = true;
            dg.Columns.Add(dgCol3);
            dg.ItemsSource = SList;
            dg.SelectedItem = null;
        }
        /// <summary>
        /// Row model shared by both grids: IDX is the record key looked up on click, and Item1 to
        /// Item4 hold the tag-stripped display strings bound to the four columns.
        /// </summary>
        public class LV4Item
        {
            public int IDX { get; set; }
            public string Item1 { get; set; }
            public string Item2 { get; set; }
            public string Item3 { get; set; }
            public string Item4 { get; set; }
            public LV4Item() { }
        }
        /// <summary>
        /// Signature of pParentDisplay; the object passed in is the drug record chosen from the
        /// section's drug list.
        /// </summary>
        public delegate void ParentDisplayHandler(object o);
    }
}
