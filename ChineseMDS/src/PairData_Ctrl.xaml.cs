/*
 * Shows traditional Chinese medicine drug-pair data in three panels, one each for a chapter, a
 * section and a single drug pair, and lets the user move between them. The host sets aPairDataMgr,
 * sParent and cbPTrack before any Show method runs, because every display reads its current
 * chapter, section or pair from that manager. Each Show method stores the found record in the
 * manager, clears the fields, switches the panel, fills text boxes or grids, and may add an entry
 * to the track combo box. Grid and combo box selection handlers call back into these Show methods,
 * and GlobalVarX.tp.iSelectAble being 0 makes them return at once.
 */
namespace ChineseMDS
{
    using System.Windows.Controls;
    using System.Windows;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Com.Torvilio.Pair_WCF;


    /// <summary>
    /// Drug pair 數據顯示處理與直接操作。 
    /// </summary>
    public partial class PairData_Ctrl : UserControl
    {
        #region 構建類
        /// <summary>
        /// Shared data source. It must be assigned before any Show or selection handler runs, since
        /// they all dereference it without a null check.
        /// </summary>
        public PairDataMgr aPairDataMgr = null;
        /// <summary>
        /// Type name of the hosting page, passed to WHelper.Add2Track with every track entry.
        /// </summary>
        public string sParent;

        /// <summary>
        /// Row model for both pair grids: Note1 holds the joined pair-function values, Note2 the
        /// joined main-apply values, and IDX is the pair index that the selection handlers pass to
        /// ShowDrugPairX.
        /// </summary>
        public class LVPAIRDATA
        {
            public string Name { get; set; }
            public string Note1 { get; set; }
            public string Note2 { get; set; }
            public int IDX { get; set; }
        }
        #endregion


        #region Sub Window Event

        /// <summary>
        /// Track combo box owned by the host page; the Show methods append to it through
        /// WHelper.Add2Track.
        /// </summary>
        public ComboBox cbPTrack = null;

        public PairData_Ctrl()
        {
            InitializeComponent();
            WHelper.XSupport_LogInfo("PairData_Ctrl", "Starting");
            ShowStaticTextStr();
            SetActionTextAction();
        }


        /// <summary>
        /// Re-binds the click actions and applies the size limit again; the page calls it from its
        /// Loaded handler before it attaches the data manager.
        /// </summary>
        public void Init()
        {
            WHelper.XSupport_LogInfo("PairData_Ctrl", "Starting (Init)");
            SetActionTextAction();
            GlobalVarX.tp.LimitUCSize(this);
        }

        /// <summary>
        /// Routes left mouse clicks on these four text boxes to the shared
        /// GlobalVarX.tp.ActionTextAction handler.
        /// </summary>
        public void SetActionTextAction()
        {
            tbDrugFunc.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbPairFunc.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbExperience.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbMainApply.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }

        private void PairData_Ctrl_Loaded(object sender, EventArgs e)
        {
            GlobalVarX.tp.LimitUCSize(this);
        }

        /// <summary>
        /// Level 0 shows the chapter panel, 1 the section panel and 2 the pair panel. Hidden panels
        /// still reserve their layout space.
        /// </summary>
        public void SetDataPanel(int ilevel)
        {
            if (ilevel == 0)
            {
                panelChapter.Visibility = Visibility.Visible;
                panelSection.Visibility = Visibility.Hidden;
                panelPair.Visibility = Visibility.Hidden;
            }

            if (ilevel == 1)
            {
                panelChapter.Visibility = Visibility.Hidden;
                panelSection.Visibility = Visibility.Visible;
                panelPair.Visibility = Visibility.Hidden;
            }

            if (ilevel == 2)
            {
                panelChapter.Visibility = Visibility.Hidden;
                panelSection.Visibility = Visibility.Hidden;
                panelPair.Visibility = Visibility.Visible;
            }

            // Any other level falls back to the chapter panel, so exactly one panel is always
            // visible.
            if ((ilevel != 0) && (ilevel != 1) && (ilevel != 2))
            {
                panelChapter.Visibility = Visibility.Visible;
                panelSection.Visibility = Visibility.Hidden;
                panelPair.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Shows whatever pair is already stored in aPairDataMgr.aXDGDrugPair; the argument is not
        /// read.
        /// </summary>
        public void CCBPairGetDB(object o)
        {
            SetDataPanel(2);
            ShowDGDrugPairUI(GlobalVarX.tp.iAddTrack);
        }
        /// <summary>
        /// Returns the drug name unchanged, so a drug with no usable function text is listed under
        /// its name alone.
        /// </summary>
        private string GetDrugFuncByName(string sname)
        {
            return sname;
        }

        #endregion


        #region UI Show Event

        //*  ShowPairData(int itype,int iidx)
        //* iType - 0 章 ; iType - 1 节 ; iType - 2 药对 ; 单一
        public void ShowPairData(int iType, int iIdx)
        {
            // iType 0 is a chapter and 1 is a section, each looked up by index; the display is
            // skipped when the lookup returns null.
            if (iType == 0)
            {
                SetDataPanel(0);
                aPairDataMgr.aXDGDrugPairChapter = aPairDataMgr.FindDrugPairChapter(iIdx);
                if (aPairDataMgr.aXDGDrugPairChapter != null) ShowDGDrugPairChapterUI(GlobalVarX.tp.iAddTrack);
                return;
            }

            if (iType == 1)
            {
                SetDataPanel(1);
                aPairDataMgr.aXDGDrugPairSection = aPairDataMgr.FindDrugPairSection(iIdx);
                if (aPairDataMgr.aXDGDrugPairSection != null) ShowDGDrugPairSectionUI(GlobalVarX.tp.iAddTrack);
                return;
            }

            if (iType == 2)
            {
                // The chapter panel is set first, but ShowDrugPairX ends in ShowDGDrugPairUI,
                // which switches to panel 2 whenever the pair is found.
                SetDataPanel(0);
                aPairDataMgr.aXDGDrugPair = aPairDataMgr.FindDrugPair(iIdx);
                if (aPairDataMgr.aXDGDrugPair != null) ShowDrugPairX(aPairDataMgr.aXDGDrugPair.IDX);
                return;
            }
        }

        // ***** ShowDGDrugPairChapterUI时
        //    首个小节,下方的cvPair自动显示.
        public void ShowDGDrugPairChapterUI(int iadd)
        {
            // Fields are cleared before the null check, so a missing chapter leaves an empty panel
            // instead of stale text.
            ClearFields();
            if (aPairDataMgr.aXDGDrugPairChapter == null) return;
            GlobalVarX.tp.StatusWait();
            SetDataPanel(0);
            tbChapter.Text = aPairDataMgr.aXDGDrugPairChapter.Chapter;
            tbChapName.Text = aPairDataMgr.aXDGDrugPairChapter.ChName;
            cbSection.Items.Clear();
            int i = 0;
           foreach (XDGDrugPairSection pDGDPSection in aPairDataMgr.aXDGDrugPairChapter.aDrugPairSection)
            {
                // Each item reads "IDX : SeName"; cbSection_SelectionChanged parses the number
                // before the first colon back into the section index.
                WHelper.AddComboBoxItem(ref cbSection, pDGDPSection.IDX.ToString() + " : " + pDGDPSection.SeName);
                if (i == 0)
                {
                    // Only the first section's pairs are loaded into cvPair here; other sections
                    // load when the user picks them in cbSection.
                    ShowDrugPairInLV(cvPair, pDGDPSection.aDrugPair);
                }
                i++;
            };
            // Selecting the first item raises cbSection_SelectionChanged, which reloads that
            // section when iSelectAble is non-zero.
            cbSection.SelectedIndex = 0;
            // iadd of 1 records the chapter in the track as type 0; replaying from the track
            // passes 0 so the entry is not added again.
            if (iadd == 1) WHelper.Add2Track(cbPTrack, sParent, 0, aPairDataMgr.aXDGDrugPairChapter.IDX, aPairDataMgr.aXDGDrugPairChapter.ChName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Builds one grid row per pair, then hands the list to DataGridPairSetup.
        /// </summary>
        private void ShowDrugPairInLV(DataGrid dgCtrl, ObservableCollection<XDGDrugPair> aPairList)
        {
            List<LVPAIRDATA> aList = new List<LVPAIRDATA>();
            foreach(XDGDrugPair pDGDPair in aPairList)
            {
                LVPAIRDATA xcata = new LVPAIRDATA();
                xcata.Name = pDGDPair.PaName;
                // Multiple pair-function values are joined with CRLF, so values "A" and "B" become
                // "A\r\nB"; a null or empty list gives "".
                if (pDGDPair.aPairPairFunc != null && pDGDPair.aPairPairFunc.Count > 0)
                {
                    xcata.Note1 =  pDGDPair.aPairPairFunc[0].PairFunc_Value;
                    for (int i = 1; i < pDGDPair.aPairPairFunc.Count; i++)
                    {
                        xcata.Note1 = xcata.Note1 + "\r\n" + pDGDPair.aPairPairFunc[i].PairFunc_Value;
                    }
                }
                else xcata.Note1 = "";
                if (pDGDPair.aPairMainApply != null && pDGDPair.aPairMainApply.Count > 0)
                {
                    xcata.Note2 = pDGDPair.aPairMainApply[0].MainApply_Value;
                    for (int i = 1; i < pDGDPair.aPairMainApply.Count; i++)
                    {
                        xcata.Note2 = xcata.Note2 + "\r\n" + pDGDPair.aPairMainApply[i].MainApply_Value;
                    }
                }
                else xcata.Note2 = "";
                xcata.IDX = pDGDPair.IDX;
                aList.Add(xcata);
            }
            DataGridPairSetup(dgCtrl, aList);
        }


        /*********************************************
         *   ShowDGDrugPairSectionUI；
         *    1. 顯示指定小節的信息；
         *    2. 並列出該Section下所有Drug Pair信息
         **********************************************/
        public void ShowDGDrugPairSectionUI(int iadd)
        {
            // Clears the fields, then fills the section number and name and lists all of the
            // section's pairs in cvDrugPair.
            ClearFields();
            if (aPairDataMgr.aXDGDrugPairSection == null) return;
            GlobalVarX.tp.StatusWait();
            SetDataPanel(1);
            tbSection.Text = aPairDataMgr.aXDGDrugPairSection.Section;
            tbSectName.Text = aPairDataMgr.aXDGDrugPairSection.SeName;
            ShowDrugPairInLV(cvDrugPair, aPairDataMgr.aXDGDrugPairSection.aDrugPair);
            // Records the section in the track as type 1 when iadd is 1.
            if (iadd == 1) WHelper.Add2Track(cbPTrack, sParent, 1, aPairDataMgr.aXDGDrugPairSection.IDX, aPairDataMgr.aXDGDrugPairSection.SeName);
            GlobalVarX.tp.StatusNormal();
        }

        /*********************************************
         * ShowDGDrugPairUI；
         *    Display a special Drug Pair，用于卡片对药对的展示。
         *    显示指定药对的信息；
         **********************************************/
        public void ShowDGDrugPairUI(int iadd)
        {
            // Each list below is rendered as numbered blocks of the form "n:
            // source\r\nvalue\r\n\r\n", with n restarting at 1 for each text box.
            ClearFields();
            if (aPairDataMgr.aXDGDrugPair == null) return;
            GlobalVarX.tp.StatusWait();
            SetDataPanel(2);
            // XStr.RemoveDBTag is applied to name and category; the usage box filled here is
            // overwritten by the usage list further down.
            tbName.Text = XStr.RemoveDBTag(aPairDataMgr.aXDGDrugPair.PaName);
            tbUsage.Text = XStr.RemoveDBTag(aPairDataMgr.aXDGDrugPair.PaCategory);
            string sTxt = "";
            int j = 1;
            foreach (XDGPairPairFunc pDGDPPairFunc in aPairDataMgr.aXDGDrugPair.aPairPairFunc)
            {
                sTxt = sTxt + j.ToString() + ": " + pDGDPPairFunc.PairFunc_From + "\r\n" + pDGDPPairFunc.PairFunc_Value + "\r\n\r\n";
                j++;
            }
            tbPairFunc.Text = sTxt;
            sTxt = "";
            j = 1;
            foreach (XDGPairDrugFunc pDGDPDrugFunc in aPairDataMgr.aXDGDrugPair.aPairDrugFunc)
            {
                string st;
                // The stored function text is used only if it is non-empty and contains no '?';
                // otherwise GetDrugFuncByName supplies the fallback.
                if (pDGDPDrugFunc.DfValue != null && pDGDPDrugFunc.DfValue != "" && pDGDPDrugFunc.DfValue.IndexOf("?") < 0)
                    st = pDGDPDrugFunc.DfValue;
                else st = GetDrugFuncByName(pDGDPDrugFunc.DfName);
                sTxt = sTxt + j.ToString() + ": " + pDGDPDrugFunc.DfName + "\r\n" + st + "\r\n\r\n";
                j++;
            }
            //*****按药对名称,在药物功效表中定位.*************
            if (j < 3)
            {
                // Runs when fewer than two drug-function entries exist (j below 3). It splits the
                // pair name on commas and appends each drug that has no matching entry.
                string[] s = aPairDataMgr.aXDGDrugPair.PaName.Split(new char[] { ',' });
                for (int i = 0; i < s.Length; i++)
                {
                    int iFFID = 0;
                    foreach (XDGPairDrugFunc pDGDPDrugFunc in aPairDataMgr.aXDGDrugPair.aPairDrugFunc)
                    {
                        // The match compares the untrimmed piece to DfName, while the appended
                        // entry uses the trimmed piece.
                        if (s[i] == pDGDPDrugFunc.DfName) { iFFID = 1; break; }
                    }
                    if (iFFID == 0)
                    {
                        string st = GetDrugFuncByName(s[i].Trim());
                        sTxt = sTxt + j.ToString() + ": " + s[i].Trim() + "\r\n" + st + "\r\n\r\n";
                    }
                    // j advances for every piece, matched or not. For example, with PaName "A,B"
                    // and one entry for "A", j is 2 after the loop; "A" matches and j becomes 3,
                    // so "B" is appended as "3: B".
                    j++;
                }
            }
            tbDrugFunc.Text = sTxt;
            j = 1;
            sTxt = "";
            foreach (XDGPairMainApply pDGDPMainApply in aPairDataMgr.aXDGDrugPair.aPairMainApply)
            {
                sTxt = sTxt + j.ToString() + ": " + pDGDPMainApply.MainApply_From + "\r\n" + pDGDPMainApply.MainApply_Value + "\r\n\r\n";
                j++;
            }
            tbMainApply.Text = sTxt;
            j = 1;
            sTxt = "";
            foreach (XDGPairUsage pDGDPUsage in aPairDataMgr.aXDGDrugPair.aPairUsage)
            {
                sTxt = sTxt + j.ToString() + ": " + pDGDPUsage.Usage_From + "\r\n" + pDGDPUsage.Usage_Value + "\r\n\r\n";
                j++;
            }
            tbUsage.Text = sTxt;
            j = 1;
            sTxt = "";
            foreach (XDGPairExperience pDGDPExperience in aPairDataMgr.aXDGDrugPair.aPairExperience)
            {
                sTxt = sTxt + j.ToString() + ": " + pDGDPExperience.Experience_From + "\r\n" + pDGDPExperience.Experience_Value + "\r\n\r\n";
                j++;
            }
            tbExperience.Text = sTxt;
            // Records the pair in the track as type 2 when iadd is 1.
            if(iadd==1) WHelper.Add2Track(cbPTrack, sParent, 2, aPairDataMgr.aXDGDrugPair.IDX, aPairDataMgr.aXDGDrugPair.PaName);
            GlobalVarX.tp.StatusNormal();
        }

        private void ShowStaticTextStr()
        {
            // Fills the labels, tab headers and grid column headers from the RS_ChineseMDS
            // resource strings; it is called once from the constructor.
            labelName.Text = RS_ChineseMDS.RS_Name + ":";
            labelSection.Text = RS_ChineseMDS.RS_SectionNo + ":";
            labelDrugPair.Text = RS_ChineseMDS.RS_DrugPair + ":";
            labelMainApply.Text = RS_ChineseMDS.RS_MainCure + ":";
            labelExperience.Text = RS_ChineseMDS.RS_Experience + ":";
            tabPage8.Header = RS_ChineseMDS.RS_ExperMainCure;
            labelPairFunc.Text = RS_ChineseMDS.RS_PairFunc + ":";
            labelDrugFunc.Text = RS_ChineseMDS.RS_DrugFunc + ":";

            tabPage6.Header = RS_ChineseMDS.RS_OneMix;
            label2.Text = RS_ChineseMDS.RS_Name + ":";
            labelUsage.Text = RS_ChineseMDS.RS_Usage + ":";

            label5.Text = RS_ChineseMDS.RS_Name + ":";
            labelChapter.Text = RS_ChineseMDS.RS_SectionNo + ":";

            labelDrugPairSection.Text = RS_ChineseMDS.RS_DrugPair;
            label8.Text = RS_ChineseMDS.RS_Style;

            // Both grids are indexed as three columns defined in XAML, in the order pair, pair
            // function, main cure.
            cvDrugPair.Columns[0].Header = RS_ChineseMDS.RS_DrugPair;
            cvDrugPair.Columns[1].Header = RS_ChineseMDS.RS_PairFunc;
            cvDrugPair.Columns[2].Header = RS_ChineseMDS.RS_ExperMainCure;

            cvPair.Columns[0].Header = RS_ChineseMDS.RS_DrugPair;
            cvPair.Columns[1].Header = RS_ChineseMDS.RS_PairFunc;
            cvPair.Columns[2].Header = RS_ChineseMDS.RS_ExperMainCure;
        }

        /// <summary>
        /// Resets every text box and cvPair, but leaves cvDrugPair as it is.
        /// </summary>
        private void ClearFields()
        {
            cvPair.ItemsSource = null;
            tbChapName.Text = "";
            tbChapter.Text = "";
            tbDrugFunc.Text = "";
            tbExperience.Text = "";
            tbMainApply.Text = "";
            tbName.Text = "";
            tbPairFunc.Text = "";
            tbSection.Text = "";
            tbSectName.Text = "";
            tbUsage.Text = "";
        }

        private void DataGridPairSetup(DataGrid dg, List<LVPAIRDATA> aList)
        {
            // Automatic column generation is turned off so the LVPAIRDATA properties don't add
            // columns beside the XAML-defined ones.
            if ( dg.AutoGenerateColumns) dg.AutoGenerateColumns = false;
            // Selection is cleared before and after the source swap so no row is left selected;
            // the selection handlers return on a null item.
            dg.SelectedItem = null;
            dg.ItemsSource = null;
            dg.ItemsSource = aList;
            dg.SelectedItem = null;
        }

        private void cvPair_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores selection while the shared iSelectAble flag is 0.
            if (GlobalVarX.tp.iSelectAble == 0) return;
            if (cvPair.SelectedItem == null) return;
            LVPAIRDATA o = (LVPAIRDATA)cvPair.SelectedItem;
            ShowDrugPairX(o.IDX);
        }

        /// <summary>
        /// Looks up the pair by index, stores it as the current pair and shows it, using the global
        /// iAddTrack to decide whether it is tracked.
        /// </summary>
        public void ShowDrugPairX(int iIdx)
        {
            aPairDataMgr.aXDGDrugPair = aPairDataMgr.FindDrugPair(iIdx);
            if (aPairDataMgr.aXDGDrugPair != null)
            {
                ShowDGDrugPairUI(GlobalVarX.tp.iAddTrack);
            }
        }

        private void cvDrugPair_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0) return;
            if (cvDrugPair.SelectedItem == null)  return;
            LVPAIRDATA o = (LVPAIRDATA)cvDrugPair.SelectedItem;
            ShowDrugPairX(o.IDX);
        }

        private void cbSection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0)  return;
            if (cbSection.SelectedItem == null) return;
            ComboBoxItem o = (ComboBoxItem)cbSection.SelectedItem; 
            // Recovers the section index from the "IDX : SeName" item text; for example "12 : X"
            // splits to "12 " and parses to 12.
            string[] scc = o.Content.ToString().Split(new char[] { ':' });
            int iIdx = int.Parse(scc[0].Trim());
            aPairDataMgr.aXDGDrugPairSection = aPairDataMgr.FindDrugPairSection(iIdx);
            if (aPairDataMgr.aXDGDrugPairSection != null)
            {
                GlobalVarX.tp.StatusWait();
                tbSection.Text = aPairDataMgr.aXDGDrugPairSection.Section;
                tbSectName.Text = aPairDataMgr.aXDGDrugPairSection.SeName;
                ShowDrugPairInLV(cvPair, aPairDataMgr.aXDGDrugPairSection.aDrugPair);

                // Unlike the Show methods, this always adds the section to the track without
                // checking iAddTrack.
                WHelper.Add2Track(cbPTrack, this.sParent, 1, aPairDataMgr.aXDGDrugPairSection.IDX, aPairDataMgr.aXDGDrugPairSection.SeName);
                GlobalVarX.tp.StatusNormal();
            }
        }
        #endregion
    }
}
