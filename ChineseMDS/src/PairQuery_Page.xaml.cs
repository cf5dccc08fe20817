/*
 * Presents a three-level tree of drug-pair chapters, sections and pairs, and lets the user list
 * all of it or only the entries that match text queries. The Loaded handler wires the shared
 * PairDataCtrl to this page's PairDataMgr and takes the chapter list into that manager. The search
 * methods then read the manager, and clicking a result or a track entry hands a level and index
 * back to PairDataCtrl for display. Query text and checkbox states can be saved as named filters
 * and restored through cbQueryList. Both directions use the same field order: an eight-field '|'
 * string and a seven-character flag string.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;

using WelnoLio.CoreBT;
using Com.Torvilio.Pair_WCF;

namespace ChineseMDS
{
    /// <summary>
    /// PairQuery_Page.xaml 的互動邏輯
    /// </summary>
    public partial class PairQuery_Page : UserControl
    {
        /// <summary>
        /// Shared with PairDataCtrl in the Loaded handler, so both sides read and replace the same
        /// chapter list.
        /// </summary>
        public PairDataMgr aPairDataMgr = new PairDataMgr();
        /// <summary>
        /// Starts as a fresh instance rather than null, so btnSave_Click can pass it to
        /// SaveQueryFilter before any saved filter has been picked; picking one replaces it.
        /// </summary>
        Com.Torvilio.Drug_WCF.XQueryFilter aQueryFilter = new Com.Torvilio.Drug_WCF.XQueryFilter();
        /// <summary>
        /// Stays null until ShowQueryList runs from the Loaded handler;
        /// cbQueryList_SelectedIndexChanged looks filters up by IDX in it.
        /// </summary>
        ObservableCollection<Com.Torvilio.Drug_WCF.XQueryFilter> aQueryFilterList = null;

        public PairQuery_Page()
        {
            WHelper.XSupport_LogInfo("PairQuery_Page", "Starting");
            // Named controls exist only after InitializeComponent, so the label text has to be set
            // after it.
            InitializeComponent();
            ShowStaticTextStr();
        }

        private void PairQuery_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Init runs first so that the manager, parent name and track combo assigned next are
            // not overwritten by it; the data is fetched last, once the control is wired.
            PairDataCtrl.Init();
            PairDataCtrl.aPairDataMgr = aPairDataMgr;
            PairDataCtrl.sParent = this.GetType().ToString();
            ShowQueryList(); // 所有物件Load 後, 才能存取

            PairDataCtrl.cbPTrack = cbTrack;
            ClearQueryValues();
            FetchXDGDrugPair();
        }
        /// <summary>
        /// Called with an object whose runtime type name is tested: a name containing "Section"
        /// only re-enables selection, while anything else also switches PairDataCtrl to data panel
        /// 2 and its drug-pair view before selection is enabled.
        /// </summary>
        public void ParentDisplay(Object o)
        {
            if (o.GetType().ToString().IndexOf("Section") >= 0)
            {
                GlobalVarX.tp.iSelectAble = 1;
            }
            else
            {
                PairDataCtrl.SetDataPanel(2);
                PairDataCtrl.ShowDGDrugPairUI(1);
                GlobalVarX.tp.iSelectAble = 1;
            }
        }


        /// <summary>
        /// Takes the chapter list held by BPXDGDrugPairChapterMgr into the page's manager, which
        /// PairDataCtrl now shares, then sets data panel 0.
        /// </summary>
        public void FetchXDGDrugPair()
        {
            aPairDataMgr.aXDGDrugPairChapterList = BPXDGDrugPairChapterMgr.aXDGDrugPairChapterList;
            PairDataCtrl.SetDataPanel(0);
        }

        private void ShowQueryList()
        {
            aQueryFilterList = QueryFilter_SF.ShowQueryFilterList("Pair", cbQueryList);
        }

        /// <summary>
        /// With iall 1, lists every chapter, section and pair depth-first; any other value runs the
        /// three query passes. Each item text is "level: IDX: label: name", with level 0, 1 or 2,
        /// and the click handler parses it back.
        /// </summary>
        private void FetchPair(int iall)
        {
            lbResultList.Items.Clear();
            if (iall == 1)
            {
                foreach (XDGDrugPairChapter aChapter in aPairDataMgr.aXDGDrugPairChapterList) // 1st level 
                {
                    WHelper.AddListBoxItem(ref lbResultList, "0: " + aChapter.IDX.ToString() + ": " + 
                        RS_ChineseMDS.RS_Chapter + ": " + aChapter.ChName, true);
                    // A chapter with no section list still gets its own line; only its descent is
                    // skipped. The same holds for a section without pairs.
                    if (aChapter.aDrugPairSection == null)
                        continue;
                    else
                        foreach (XDGDrugPairSection aSection in aChapter.aDrugPairSection) // 2nd level
                        {
                            WHelper.AddListBoxItem(ref lbResultList, "1: " + aSection.IDX.ToString() + ": " + 
                                RS_ChineseMDS.RS_Section + ": " + aSection.SeName, true);
                            if (aSection.aDrugPair == null)
                                continue;
                            else
                                foreach (XDGDrugPair aPair in aSection.aDrugPair) // 3rd level
                                {
                                    WHelper.AddListBoxItem(ref lbResultList, "2: " + aPair.IDX.ToString() + ": " + 
                                        RS_ChineseMDS.RS_DrugPair + ": " + aPair.PaName, true);
                                }
                        } // 2nd level end
                } // 1st level end
            } else
            {
                // Find Pair Chapter that satisfy
                QueryFetchPairChapter(iall);
                // Find Section and fetch those satisfy
                QueryFetchPairSection(iall);
                // Find Pair and fetch those satisfy
                QueryFetchPairPair(iall);
            }

            // The count covers every level in the list, so three chapters and five pairs show "#:
            // 8".
            labelN.Content = "#: " + lbResultList.Items.Count.ToString();
        }

        /// <summary>
        /// With general text present, every chapter name is tested against it; otherwise against
        /// the section query box. Both use the section checkbox as the option passed to MatchStr.
        /// </summary>
        private void QueryFetchPairChapter(int iall)
        {
            string sst = tbGeneralQ.Text.Trim();
            ObservableCollection<XDGDrugPairChapter> aCList 
                = new ObservableCollection<XDGDrugPairChapter>();
            if (sst != "") // 有下一般搜尋條件
            {
                foreach (XDGDrugPairChapter aChapter in aPairDataMgr.aXDGDrugPairChapterList) // 1st level 
                {
                    // iRtn starts at -1 for each chapter and is passed by ref; a MatchRtn.Continue
                    // result skips the chapter, and it is kept only if iRtn has become 1.
                    int iRtn = -1;
                    if (QueryFilter_SF.MatchStr(aChapter.ChName, sst, (bool)ckSectionQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                        continue;
                    if (iRtn == 1) // 符合
                        aCList.Add(aChapter);
                }
            } else // 無下一般搜尋條件
            {
                foreach (XDGDrugPairChapter aChapter in aPairDataMgr.aXDGDrugPairChapterList) // 1st level 
                {
                    int iRtn = -1;
                    if (QueryFilter_SF.MatchStr(aChapter.ChName, tbSectionQ.Text.Trim(), (bool)ckSectionQ.IsChecked, ref iRtn)
                        == MatchRtn.Continue)
                        continue;
                    if (iRtn == 1)
                        aCList.Add(aChapter);
                }
            }
            // 輸出 藥物組合章節
            foreach (XDGDrugPairChapter aChapter in aCList)
            {
                WHelper.AddListBoxItem(ref lbResultList, "0: " + aChapter.IDX.ToString() + ": " + 
                    RS_ChineseMDS.RS_Chapter + ": " + aChapter.ChName, true);
            }
        }

        /// <summary>
        /// Walks every section under every chapter and keeps the ones whose name matches either the
        /// general text or the section query box, using the same Continue/iRtn rule as the chapter
        /// pass.
        /// </summary>
        private void QueryFetchPairSection(int iall)
        {
            string sst = tbGeneralQ.Text.Trim();
            ObservableCollection<XDGDrugPairSection> aSList
                = new ObservableCollection<XDGDrugPairSection>();
            if (sst != "") // 有下一般搜尋條件
            {
                foreach (XDGDrugPairChapter aChapter in aPairDataMgr.aXDGDrugPairChapterList) // 1st level 
                {
                    // A chapter without a section list contributes nothing here.
                    if (aChapter.aDrugPairSection == null)
                        continue;
                    foreach (XDGDrugPairSection aSection in aChapter.aDrugPairSection)
                    {
                        int iRtn = -1;
                        if (QueryFilter_SF.MatchStr(aSection.SeName, sst, (bool)ckSectionQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                            continue;
                        if (iRtn == 1) // 符合
                            aSList.Add(aSection);
                    }
                }
            }
            else // 無下一般搜尋條件
            {
                foreach (XDGDrugPairChapter aChapter in aPairDataMgr.aXDGDrugPairChapterList) // 1st level 
                {
                    int iRtn = -1;
                    if (aChapter.aDrugPairSection == null)
                        continue;
                    foreach (XDGDrugPairSection aSection in aChapter.aDrugPairSection)
                    {
                        if (QueryFilter_SF.MatchStr(aSection.SeName, tbSectionQ.Text.Trim(), (bool)ckSectionQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                            continue;
                        if (iRtn == 1) // 符合
                            aSList.Add(aSection);
                    }
                }
            }
            // 輸出 藥物組合小節
            foreach (XDGDrugPairSection aSection in aSList)
            {
                WHelper.AddListBoxItem(ref lbResultList, "1: " + aSection.IDX.ToString() + ": " + 
                    RS_ChineseMDS.RS_Section + ": " + aSection.SeName, true);
            }
        }


        /// <summary>
        /// Each pair runs through a chain of seven checks sharing one iRtn by ref: its section's
        /// name, its own name, and its drug-function, pair-function, experience, usage and
        /// main-application lists. Any check returning Continue drops the pair. It is kept only if
        /// iRtn is 1 once all seven have run.
        /// </summary>
        private void QueryFetchPairPair(int iall)
        {
            string sst = tbGeneralQ.Text.Trim();
            ObservableCollection<XDGDrugPair> aPList
                = new ObservableCollection<XDGDrugPair>();
            // With general text present the same string is tried against every field; each field's
            // checkbox is still passed as its option.
            if (sst != "") // 有下一般搜尋條件
            {
                foreach (XDGDrugPairChapter aChapter in aPairDataMgr.aXDGDrugPairChapterList) // 1st level 
                {
                    if (aChapter.aDrugPairSection == null)
                        continue;
                    foreach (XDGDrugPairSection aSection in aChapter.aDrugPairSection)
                    {
                        if (aSection.aDrugPair == null)
                            continue;
                        foreach (XDGDrugPair aPair in aSection.aDrugPair)
                        {
                            int iRtn = -1;
                            if (QueryFilter_SF.MatchStr(aSection.SeName, sst, (bool)ckSectionQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                                continue;
                            if (QueryFilter_SF.MatchStr(aPair.PaName, sst, (bool)ckPairQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                                continue;
                            if (QueryFilter_SF.MatchPairDrugFunc(aPair.aPairDrugFunc, sst, (bool)ckDrugFuncQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                                continue;
                            if (QueryFilter_SF.MatchPairPairFunc(aPair.aPairPairFunc, sst, (bool)ckPairFuncQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                                continue;
                            if (QueryFilter_SF.MatchPairExperience(aPair.aPairExperience, sst, (bool)ckExperienceQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                                continue;
                            if (QueryFilter_SF.MatchPairUsage(aPair.aPairUsage, sst, (bool)ckUsageQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                                continue;
                            if (QueryFilter_SF.MatchPairMainApply(aPair.aPairMainApply, sst, (bool)ckMainApplyQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                                continue;
                            if (iRtn == 1) // 符合
                                aPList.Add(aPair);
                        }
                    }
                }
            }
            else // 無下一般搜尋條件
            {
                foreach (XDGDrugPairChapter aChapter in aPairDataMgr.aXDGDrugPairChapterList) // 1st level 
                {
                    if (aChapter.aDrugPairSection == null)
                        continue;
                    foreach (XDGDrugPairSection aSection in aChapter.aDrugPairSection)
                    {
                        if (aSection.aDrugPair == null)
                            continue;
                        foreach (XDGDrugPair aPair in aSection.aDrugPair)
                        {
                            int iRtn = -1;
                            if (QueryFilter_SF.MatchStr(aSection.SeName, tbSectionQ.Text.Trim(), (bool)ckSectionQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                                continue;
                            if (QueryFilter_SF.MatchStr(aPair.PaName, tbPairQ.Text.Trim(), (bool)ckPairQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                                continue;
                            if (QueryFilter_SF.MatchPairDrugFunc(aPair.aPairDrugFunc, tbDrugFuncQ.Text.Trim(), (bool)ckDrugFuncQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                                continue;
                            if (QueryFilter_SF.MatchPairPairFunc(aPair.aPairPairFunc, tbPairFuncQ.Text.Trim(), (bool)ckPairFuncQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                                continue;
                            if (QueryFilter_SF.MatchPairExperience(aPair.aPairExperience, tbExperienceQ.Text.Trim(), (bool)ckExperienceQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                                continue;
                            if (QueryFilter_SF.MatchPairUsage(aPair.aPairUsage, tbUsageQ.Text.Trim(), (bool)ckUsageQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                                continue;
                            if (QueryFilter_SF.MatchPairMainApply(aPair.aPairMainApply, tbMainApplyQ.Text.Trim(), (bool)ckMainApplyQ.IsChecked, ref iRtn) == MatchRtn.Continue)
                                continue;
                            if (iRtn == 1) // 符合
                                aPList.Add(aPair);
                        }
                    }
                }
            }

            // 輸出 藥物組合項目
            foreach (XDGDrugPair aPair in aPList)
            {
                WHelper.AddListBoxItem(ref lbResultList, "2: " + aPair.IDX.ToString() + ": " + 
                    RS_ChineseMDS.RS_DrugPair + ": " + aPair.PaName, true);
            }
        }

        /// <summary>
        /// Any value other than 1 selects the query passes; 0 is used here.
        /// </summary>
        private void btnFetch_Click(object sender, RoutedEventArgs e)
        {
            FetchPair(0);
        }

        private void btnFetchAll_Click(object sender, RoutedEventArgs e)
        {
            FetchPair(1);
        }

        private void lbResultList_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (lbResultList.SelectedItem == null)
                return;
            ListBoxItem aItem = (ListBoxItem)lbResultList.SelectedItem;
            // Splitting "1: 12: Section: name" on ':' gives IDX 12 at index 1 and the level label
            // at index 2; int.Parse accepts the leading space. A colon inside the name only adds
            // further elements and does not disturb these indexes.
            string[] array0 = aItem.Content.ToString().Split(':');
            int idx = int.Parse(array0[1]);
            // The level is chosen by comparing the label with the resource strings; anything that
            // is neither the chapter nor the section label is shown as a pair (level 2).
            if (array0[2].Trim() == RS_ChineseMDS.RS_Chapter) // 取藥物組合章節
            {
                PairDataCtrl.ShowPairData(0, idx);
            }
            else
                if (array0[2].Trim() == RS_ChineseMDS.RS_Section) // 取藥物組合節次
            {
                PairDataCtrl.ShowPairData(1, idx);
            }
            else
            {
                PairDataCtrl.ShowPairData(2, idx);
            }
        }

        /// <summary>
        /// Items in cbQueryList are read as "IDX: name"; the IDX finds the stored filter, and a
        /// filter with IDX of zero or less leaves the query boxes unchanged.
        /// </summary>
        private void cbQueryList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbQueryList.SelectedItem == null)
                return;
            ComboBoxItem aItem = (ComboBoxItem)cbQueryList.SelectedItem;
            string[] sb = aItem.Content.ToString().Split(':');
            int iQueryFilterIDX = int.Parse(sb[0].Trim());
            aQueryFilter = QueryFilter_SF.FindQueryFilter(aQueryFilterList, iQueryFilterIDX);
            if (aQueryFilter != null && aQueryFilter.IDX > 0)
            {
                // Field order must match the join in btnSave_Click: pair, drug function,
                // experience, usage, pair function, main application, section, general.
                string[] fields = aQueryFilter.QString.Split('|'); // 8 fields
                tbPairQ.Text = fields[0].Trim();
                tbDrugFuncQ.Text = fields[1].Trim();
                tbExperienceQ.Text = fields[2].Trim();
                tbUsageQ.Text = fields[3].Trim();
                tbPairFuncQ.Text = fields[4].Trim();
                tbMainApplyQ.Text = fields[5].Trim();
                tbSectionQ.Text = fields[6].Trim();
                tbGeneralQ.Text = fields[7].Trim();

                // Padding with '0' means a flag string that is null or shorter than seven
                // characters leaves the missing checkboxes unchecked; for example, "11" checks
                // only the pair and drug-function boxes.
                char[] aState = new char[128];
                for (int i = 0; i < 128; i++)
                    aState[i] = '0';
                if (aQueryFilter.AndOr != null)
                {
                    char[] cc = aQueryFilter.AndOr.ToCharArray();
                    for (int i = 0; i < cc.Length; i++)
                        aState[i] = cc[i];
                }
                // The seven flags follow the same order as the text fields, without the general
                // query, which has no checkbox.
                if (aState[0] == '1') ckPairQ.IsChecked = true; else ckPairQ.IsChecked = false;
                if (aState[1] == '1') ckDrugFuncQ.IsChecked = true; else ckDrugFuncQ.IsChecked = false;
                if (aState[2] == '1') ckExperienceQ.IsChecked = true; else ckExperienceQ.IsChecked = false;
                if (aState[3] == '1') ckUsageQ.IsChecked = true; else ckUsageQ.IsChecked = false;
                if (aState[4] == '1') ckPairFuncQ.IsChecked = true; else ckPairFuncQ.IsChecked = false;
                if (aState[5] == '1') ckMainApplyQ.IsChecked = true; else ckMainApplyQ.IsChecked = false;
                if (aState[6] == '1') ckSectionQ.IsChecked = true; else ckSectionQ.IsChecked = false;

            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // An empty box still takes its slot, so the string always has eight fields and
            // restoring by position stays aligned; the texts are not escaped, so a '|' typed into
            // a box would shift the fields after it.
            string queryString = tbPairQ.Text.Trim() + "|" + tbDrugFuncQ.Text.Trim() + "|" + tbExperienceQ.Text.Trim() + "|" + tbUsageQ.Text.Trim()
                 + "|" + tbPairFuncQ.Text.Trim() + "|" + tbMainApplyQ.Text.Trim() + "|" + tbSectionQ.Text.Trim() + "|" + tbGeneralQ.Text.Trim();
            // GetValueOrDefault turns an indeterminate checkbox into "0", giving a seven-character
            // string of '0' and '1'.
            string andOr = "";
            if (ckPairQ.IsChecked.GetValueOrDefault()) andOr = andOr + "1"; else andOr += "0";
            if (ckDrugFuncQ.IsChecked.GetValueOrDefault()) andOr = andOr + "1"; else andOr += "0";
            if (ckExperienceQ.IsChecked.GetValueOrDefault()) andOr = andOr + "1"; else andOr += "0";
            if (ckUsageQ.IsChecked.GetValueOrDefault()) andOr = andOr + "1"; else andOr += "0";
            if (ckPairFuncQ.IsChecked.GetValueOrDefault()) andOr = andOr + "1"; else andOr += "0";
            if (ckMainApplyQ.IsChecked.GetValueOrDefault()) andOr = andOr + "1"; else andOr += "0";
            if (ckSectionQ.IsChecked.GetValueOrDefault()) andOr = andOr + "1"; else andOr += "0";

            // The name is taken from the selected "IDX: name" entry, or left empty when nothing is
            // selected; aQueryFilter carries whatever filter was last loaded.
            string sName = "";
            if (cbQueryList.SelectedItem != null)
            {
                ComboBoxItem aItem = (ComboBoxItem)cbQueryList.SelectedItem;
                string[] sb = aItem.Content.ToString().Split(':');
                sName = sb[1].Trim();
            }
            // Save For Drug
            if (QueryFilter_SF.SaveQueryFilter("Pair", sName, queryString, andOr, aQueryFilter))
            {
                // The list is rebuilt only when the save reports success, so a new or renamed
                // filter appears in the combo.
                ShowQueryList();
            }
        }

        /// <summary>
        /// Fills the buttons and labels from the resource strings, adding ':' after each label.
        /// </summary>
        private void ShowStaticTextStr()
        {
            this.btnFetch.Content = RS_ChineseMDS.RS_Fetch;
            this.labelSectionQ.Text = RS_ChineseMDS.RS_Section + ":";
            this.labelPairQ.Text = RS_ChineseMDS.RS_DrugPairName + ":";
            this.labelUsageQ.Text = RS_ChineseMDS.RS_Usage + ":";
            this.labelPairFuncQ.Text = RS_ChineseMDS.RS_PairFunc + ":";
            this.labelDrugFuncQ.Text = RS_ChineseMDS.RS_DrugFunc + ":";
            this.labelMainApplyQ.Text = RS_ChineseMDS.RS_MainCure + ":";
            this.labelExperienceQ.Text = RS_ChineseMDS.RS_Experience + ":";
            this.labelGeneralQ.Text = RS_ChineseMDS.RS_GeneralQuery + ":";
            this.btnFetchAll.Content = RS_ChineseMDS.RS_FetchAll;
            this.labelQ.Text = RS_ChineseMDS.RS_Query + ":";
            this.btnSave.Content = RS_ChineseMDS.RS_Save;
        }

        private void btnClearAll_Click(object sender, RoutedEventArgs e)
        {
            ClearQueryValues();
        }

        /// <summary>
        /// Only the text boxes are emptied; the checkbox states stay as they were.
        /// </summary>
        private void ClearQueryValues()
        {
            tbDrugFuncQ.Text = "";
            tbExperienceQ.Text = "";
            tbGeneralQ.Text = "";
            tbMainApplyQ.Text = "";
            tbPairFuncQ.Text = "";
            tbPairQ.Text = "";
            tbSectionQ.Text = "";
            tbUsageQ.Text = "";
        }

        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }


        /// <summary>
        /// Track entries are read as "type: idx", the same level and index pair passed to
        /// ShowPairData from the result list. Nothing happens while the shared iSelectAble flag is
        /// 0, which ParentDisplay sets back to 1.
        /// </summary>
        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0)
                return;
            if (cbTrack.SelectedItem == null)
                return;
            ComboBoxItem aItem = (ComboBoxItem)cbTrack.SelectedItem;
            string[] array = aItem.Content.ToString().Split(':');
            int iType = int.Parse(array[0].Trim());
            int iIdx = int.Parse(array[1].Trim());

            // The shared iAddTrack flag is set to 0 before ShowPairData runs, so that call sees it
            // cleared when navigating from the track.
            GlobalVarX.tp.iAddTrack = 0;
            PairDataCtrl.ShowPairData(iType, iIdx);
        }

        /// <summary>
        /// Moving the index raises cbTrack_SelectionChanged, which does the display. The guard
        /// stops at the last entry, and with nothing selected (index -1) the first entry is chosen.
        /// </summary>
        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            if (cbTrack.SelectedIndex < (cbTrack.Items.Count - 1))
            {
                cbTrack.SelectedIndex += 1;
            }
        }

        /// <summary>
        /// Stops at the first entry; with nothing selected, the index is not moved.
        /// </summary>
        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            if (cbTrack.SelectedIndex > 0)
            {
                cbTrack.SelectedIndex -= 1;
            }
        }

        /// <summary>
        /// Copies the nullable state as it is, so an indeterminate master box makes all seven field
        /// boxes indeterminate too.
        /// </summary>
        private void ckCheckAll_Click(object sender, RoutedEventArgs e)
        {
            ckDrugFuncQ.IsChecked = ckCheckAll.IsChecked;
            ckExperienceQ.IsChecked = ckCheckAll.IsChecked;
            ckMainApplyQ.IsChecked = ckCheckAll.IsChecked;
            ckPairFuncQ.IsChecked = ckCheckAll.IsChecked;
            ckPairQ.IsChecked = ckCheckAll.IsChecked;
            ckSectionQ.IsChecked = ckCheckAll.IsChecked;
            ckUsageQ.IsChecked = ckCheckAll.IsChecked;
        }

    }
}
