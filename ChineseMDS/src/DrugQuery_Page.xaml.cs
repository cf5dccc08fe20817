/*
 * Drives a WPF page for searching a drug collection organised as chapters, sections and drugs, and
 * for sending the picked entry to the embedded DrugDataCtrl for display. The page and that control
 * share one DrugDataMgr, and the control calls back into ParentShow. Fetch scans
 * BPXDGDrugChapterMgr.aXDGDrugChapterList, writes hits into lbResultList as "1: IDX: kind: name"
 * lines, and the click handler parses that same format back. Query texts and checkbox flags are
 * saved and restored as a '|'-separated string plus a '0'/'1' string through QueryFilter_SF. The
 * fields and the flags must keep the same order in both directions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using WelnoLio.CoreBT;
using Com.Torvilio.Drug_WCF;

using RSX = ChineseMDS.RS_ChineseMDS;
using ChineseMDS;

namespace ChineseMDS
{
    /// <summary>
    /// Interaction logic for DrugQuery_Page.xaml
    /// </summary>
    public partial class DrugQuery_Page : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Created with the page and handed to DrugDataCtrl in the constructor, so the page and the
        /// control work on the same manager instance.
        /// </summary>
        public DrugDataMgr aDrugDataMgr = new DrugDataMgr();

        /// <summary>
        /// Source index used to filter chapters and sections and passed to the chapter-list load
        /// and to AllDrug2LB. FetchDrug resets it to 0 before every search, and a negative value
        /// turns off the source filter in QueryFetchDrugChapter and QueryFetchDrugSection.
        /// </summary>
        public int iXSource=0;
          /// <summary>
          /// Sets the static labels before wiring the control, registers ParentShow as the
          /// control's ParentDisplayHandler callback, and gives the control this page's type name
          /// and the shared DrugDataMgr.
          /// </summary>
          public DrugQuery_Page()
        {
            WHelper.XSupport_LogInfo("DrugQuery_Page", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            DrugDataCtrl.pParentDisplay = new DrugData_Ctrl.ParentDisplayHandler(ParentShow);
            DrugDataCtrl.sParent = this.GetType().ToString();
            DrugDataCtrl.aDrugDataMgr = aDrugDataMgr;
        }



        public void ParentShow(object o)
        {
            // Dispatch is by runtime type name: a name containing "Chapter" is checked first, then
            // "Section", and anything else is cast to XDGDrug.
            string sType = o.GetType().ToString();
            if (sType.IndexOf("Chapter") >= 0)
            {
                XDGDrugChapter a = (XDGDrugChapter)o;
                if (a != null) DrugDataCtrl.XShowChapter(a.IDX);
            }
            else if (sType.IndexOf("Section") >= 0)
            {
                XDGDrugSection a = (XDGDrugSection)o;
                if (a != null) DrugDataCtrl.XShowSection(a.IDX);
            }
            else
            {
                XDGDrug a = (XDGDrug)o;
                if (a != null) DrugDataCtrl.XShowDrug(a.IDX);
            }
        }


        private void DrugQuery_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Order on load: empty the query boxes, initialise the control, load the chapter list
            // for the current iXSource, select data panel 0, fill the saved-query combo, then give
            // the control the track combo.
            ClearQueryFields();
            DrugDataCtrl.Init();
            aDrugDataMgr.XGetDrugChapterList("", iXSource);
            DrugDataCtrl.SetDataPanel(0);
            ShowQueryList();
            DrugDataCtrl.cbPTrack = cbTrack;
        }

        private void ShowQueryList()
        {
            // Reloads the saved "Drug" filters into cbQueryList and keeps the returned list, so
            // cbQueryList_SelectedIndexChanged can look selections up by id.
            aQueryFilterList=QueryFilter_SF.ShowQueryFilterList("Drug", cbQueryList);
        }

        private void lbResultList_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (lbResultList.SelectedItem == null) return;
            // Items come from the Fetch methods as "1: IDX: kind: name", so after Split(':') the
            // id is s[1] and the kind is s[2]; int.Parse accepts the surrounding spaces. For
            // example "1: 12: <RS_Section text>: name" shows section 12. A colon in the name only
            // affects s[3] and later parts.
            ListBoxItem lbi = (ListBoxItem)lbResultList.SelectedItem;
            String[] s = lbi.Content.ToString().Split(':');
            int id = int.Parse(s[1]);
            // The kind text is compared with the same resource strings the Fetch methods wrote.
            // Any kind that is neither chapter nor section is shown as a drug.
            if (s[2].Trim() == RSX.RS_Chapter)
            {
                DrugDataCtrl.XShowChapter(id);
            }
            else if (s[2].Trim() == RSX.RS_Section)
            {
                DrugDataCtrl.XShowSection(id);
            }
            else
            {
                DrugDataCtrl.XShowDrug(id);
            }
        }


        private void btnFetch_Click(object sender, RoutedEventArgs e)
        {
            // Reloads the chapter list with source 0 before a filtered search; FetchDrug(0) needs
            // at least one query box to be non-empty.
            aDrugDataMgr.XGetDrugChapterList("",0);
            FetchDrug(0);
        }

        private void btnFetchAll_Click(object sender, RoutedEventArgs e)
        {
            // Same reload as btnFetch, but FetchDrug(1) lists every drug through AllDrug2LB
            // instead of matching the query boxes.
            aDrugDataMgr.XGetDrugChapterList("",0);
            FetchDrug(1);
        }

        private void FetchDrug(int iall)
        {
            // Searching is refused while GlobalVarX.tp.iSelectAble is 0, and the result list then
            // keeps its previous content.
            if (GlobalVarX.tp.iSelectAble == 0)
            {
                MessageBox.Show("Please wait for the loading to complete");
                return;
            }
            this.lbResultList.Items.Clear();
            iXSource = 0;
            // With iall 1 the three query passes are skipped. Otherwise they run in this order, so
            // chapter hits come first in the list, then section hits, then drug hits.
            if (iall == 1)
            {
                QueryFilter_SF.AllDrug2LB(lbResultList,iXSource);
            }
            else
            {
                QueryFetchDrugChapter(iall);
                QueryFetchDrugSection(iall);
                QueryFetchDrugDrug(iall);
            }
            // The count covers every line added by whichever branch ran.
            labelN.Content = "#: " + lbResultList.Items.Count.ToString();
        }

        private void QueryFetchDrugDrug(int iall)
        {
            // In filtered mode, a search with all sixteen boxes blank adds no drug lines.
            if (iall == 0)
            {
                if (tbDrugQ.Text.Trim() == "" &&
                    tbDgCharQ.Text.Trim() == "" &&
                    tbDgOrganQ.Text.Trim() == "" &&
                    tbDgWorkQ.Text.Trim() == "" &&
                    tbDgApplyQ.Text.Trim() == "" &&
                    tbDgSpecialCharQ.Text.Trim() == "" &&
                    tbDgUseNoteQ.Text.Trim() == "" &&
                    tbDgUsageQ.Text.Trim() == "" &&
                    tbDrChemQ.Text.Trim() == "" &&
                    tbDrWorkQ.Text.Trim() == "" &&
                    tbDrReportQ.Text.Trim() == "" &&
                    tbDrReactionQ.Text.Trim() == "" &&
                    tbDgFromQ.Text.Trim() == "" &&
                    tbDgOldArticleQ.Text.Trim() == "" &&
                    tbDgIdUsageQ.Text.Trim() == "" &&
                    tbGeneralQ.Text.Trim() == "") return;
            }
            string sall = tbGeneralQ.Text.Trim();
          
            // Collects hits from both passes below. The Contains check keeps a drug that matches
            // in both passes to a single entry, and hits from the general pass come first.
            ObservableCollection<XDGDrug> aTarget = new ObservableCollection<XDGDrug>();
            // First pass: the general term is tested against each drug field, with the checkbox of
            // that field passed along. The old-article and id-usage groups are not part of this
            // pass.
            if (!string.IsNullOrEmpty(sall))
            {
                foreach (XDGDrugChapter c in BPXDGDrugChapterMgr.aXDGDrugChapterList)
                {
                    foreach (XDGDrugSection se in c.aDrugSection)
                    {
                        foreach (XDGDrug a in se.aDrug)
                        {
                            // iInFilter starts at -1 for each drug and is updated by reference by
                            // every matcher. A matcher returning MatchRtn.Continue drops the drug
                            // at once, and the drug is kept only if iInFilter ends at 1.
                            int iInFilter = -1;
                            if (QueryFilter_SF.MatchStr(a.DgName, sall, ckDrugQ.IsChecked.Value, ref iInFilter ) == MatchRtn.Continue) continue; 
                            if (QueryFilter_SF.MatchStr(a.DgFrom, sall, ckDgFromQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchStr(a.DgChar, sall, ckDgOrganChar1Q.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchStr(a.DgOrgan, sall, ckDgOrganChar2Q.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchStr(a.DgWork, sall, ckDgWorkQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchDgApply(a.aDgApply, sall, ckDgApplyQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchDgSpecialChar(a.aDgSpecialChar, sall, ckDgSpecialCharQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchDgUseNote(a.aDgUseNote, sall, ckDgUseNoteQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchDgUsage(a.aDgUsage, sall, ckDgUsageQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchDrugResearch(a.aDrugResearch, sall, ckDrChemQ.IsChecked.Value, sall.Trim(), ckDrWorkQ.IsChecked.Value, sall, ckDrReportQ.IsChecked.Value, sall.Trim(), ckDrReactionQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                            
                            if (iInFilter == 1 && !aTarget.Contains(a)) aTarget.Add(a);
                        }
                    }
                }
            }
            
            // Second pass: each field is tested against its own query box, covering all fifteen
            // field groups, including old article and id usage. It runs even when the general term
            // is empty.
            foreach (XDGDrugChapter c in BPXDGDrugChapterMgr.aXDGDrugChapterList)
            {
                foreach (XDGDrugSection se in c.aDrugSection)
                {
                    foreach (XDGDrug a in se.aDrug)
                    {
                        int iInFilter = -1;
                        if (QueryFilter_SF.MatchStr(a.DgName, tbDrugQ.Text.Trim(), ckDrugQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(a.DgFrom, tbDgFromQ.Text.Trim(), ckDgFromQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(a.DgChar, tbDgCharQ.Text.Trim(), ckDgOrganChar1Q.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(a.DgOrgan, tbDgOrganQ.Text.Trim(), ckDgOrganChar2Q.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(a.DgWork, tbDgWorkQ.Text.Trim(), ckDgWorkQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchDgApply(a.aDgApply, tbDgApplyQ.Text.Trim(), ckDgApplyQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchDgSpecialChar(a.aDgSpecialChar, tbDgSpecialCharQ.Text.Trim(), ckDgSpecialCharQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchDgUseNote(a.aDgUseNote, tbDgUseNoteQ.Text.Trim(), ckDgUseNoteQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchDgUsage(a.aDgUsage, tbDgUsageQ.Text.Trim(), ckDgUsageQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchDgOldArticle(a.aDgOldArticle, tbDgOldArticleQ.Text.Trim(), ckDgOldArticleQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchDgIdUsage(a.aDgIdUsage, tbDgIdUsageQ.Text.Trim(), ckDgIdUsageQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchDrugResearch(a.aDrugResearch, tbDrChemQ.Text.Trim(), ckDrChemQ.IsChecked.Value, tbDrWorkQ.Text.Trim(), ckDrWorkQ.IsChecked.Value, tbDrReportQ.Text.Trim(), ckDrReportQ.IsChecked.Value, tbDrReactionQ.Text.Trim(), ckDrReactionQ.IsChecked.Value, ref iInFilter) == MatchRtn.Continue) continue;
                        
                        if (iInFilter == 1 && !aTarget.Contains(a)) aTarget.Add(a);
                    }
                }
            }
            
            if (aTarget != null)
            {
                foreach (XDGDrug p in aTarget)
                {
                    // Written in the "1: IDX: kind: name" form that lbResultList_MouseLeftButtonUp
                    // parses.
                    WHelper.AddListBoxItem(ref lbResultList, "1: " + p.IDX.ToString() + ": " + RSX.RS_Drug + ": " + p.DgName, true);
                }
            }
         }


        /// <summary>
        /// Chapters are searched only by the general query box, never by the per-field boxes.
        /// </summary>
        private void QueryFetchDrugChapter(int iall)
        {
            if (iall == 0)
            {
                if (tbGeneralQ.Text.Trim() == "") return;
            }
            string sall = tbGeneralQ.Text.Trim();
            
            if (sall != "")
            {
                ObservableCollection<XDGDrugChapter> aTarget = new ObservableCollection<XDGDrugChapter>();
                foreach (XDGDrugChapter cs in BPXDGDrugChapterMgr.aXDGDrugChapterList)
                {
                    // With iXSource at 0, which FetchDrug always sets, only chapters whose
                    // XSource_IDX is 0 are considered.
                    if(iXSource>=0 && cs.XSource_IDX != iXSource) continue;

                    // A chapter is listed when its name or any of its text groups contains the
                    // general term.
                    if (cs.ChName.IndexOf(sall) == -1 &&
                        !QueryFilter_SF.MatchDgChDefinition(cs.aDgChDefinition, sall) &&
                        !QueryFilter_SF.MatchDgChCharacter(cs.aDgChCharacter, sall) &&
                        !QueryFilter_SF.MatchDgChApply(cs.aDgChApply, sall) &&
                        !QueryFilter_SF.MatchDgChAvoidApply(cs.aDgChAvoidApply, sall) &&
                        !QueryFilter_SF.MatchDgChCurrentStudy(cs.aDgChCurrentStudy, sall)) continue;
                    aTarget.Add(cs);
                }
                if (aTarget != null)
                {
                    foreach (XDGDrugChapter cs in aTarget)
                    {
                        // Uses the resource chapter kind so that a click on this line calls
                        // XShowChapter.
                        WHelper.AddListBoxItem(ref lbResultList, "1: " + cs.IDX.ToString() + ": " + RSX.RS_Chapter + ": " + cs.ChName, true);
                    }
                }
            }
        }

        /// <summary>
        /// Sections are matched by the general term only, against the section name or its character
        /// text group.
        /// </summary>
        private void QueryFetchDrugSection(int iall)
        {
            if (iall == 0)
            {
                if (tbGeneralQ.Text.Trim() == "") return;
            }
            string sall = tbGeneralQ.Text.Trim();
            ObservableCollection<XDGDrugSection> aTarget = new ObservableCollection<XDGDrugSection>();
            if (!string.IsNullOrEmpty(sall))
            {
                foreach (XDGDrugChapter cs in BPXDGDrugChapterMgr.aXDGDrugChapterList)
                {
                    // Chapters without a section list are skipped, not treated as errors.
                    if(cs.aDrugSection==null) continue;
                    foreach (XDGDrugSection se in cs.aDrugSection)
                    {
                        // Same source filter as for chapters, but applied to each section's own
                        // XSource_IDX, so a section can be skipped even when its chapter has the
                        // current source.
                        if (iXSource >= 0 && se.XSource_IDX != iXSource) continue;
                        if (se.SeName.IndexOf(sall) == -1 &&
                            !QueryFilter_SF.MatchDgSeCharacter(se.aDgSeCharacter, sall)) continue;
                        aTarget.Add(se);
                    }
                }
            }
            if (aTarget != null)
            {
                foreach (XDGDrugSection se in aTarget)
                {
                    // Uses the resource section kind so that a click on this line calls
                    // XShowSection.
                    WHelper.AddListBoxItem(ref lbResultList, "1: " + se.IDX.ToString() + ": " + RSX.RS_Section + ": " + se.SeName, true);
                }
            }
            
        }

        private void cbQueryList_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbQueryList.SelectedItem == null) return;
            ComboBoxItem cbi = (ComboBoxItem)cbQueryList.SelectedItem;
            // Combo items are "id: title"; the id in s[0] picks the stored filter from
            // aQueryFilterList.
            String[] s = cbi.Content.ToString().Split(':');
            int id = int.Parse(s[0]);

            aQueryFilter = QueryFilter_SF.FindQueryFilter(aQueryFilterList, id);
            // Boxes and checkboxes change only when the found filter has a positive IDX; otherwise
            // the current entries stay as they are.
            if (aQueryFilter.IDX > 0)
            { 
                // QString must hold at least sixteen '|'-separated parts, in the order
                // btnSave_Click writes them, with the general term last. Fewer parts make qs[j++]
                // throw.
                String[] qs = aQueryFilter.QString.Split('|');
                int j = 0;
                tbDrugQ.Text = qs[j++].Trim();
                tbDgCharQ.Text = qs[j++].Trim();
                tbDgOrganQ.Text = qs[j++].Trim();
                tbDgWorkQ.Text = qs[j++].Trim();
                tbDgApplyQ.Text = qs[j++].Trim();
                tbDgSpecialCharQ.Text = qs[j++].Trim();
                tbDgUseNoteQ.Text = qs[j++].Trim();
                tbDgUsageQ.Text = qs[j++].Trim();
                tbDrChemQ.Text = qs[j++].Trim();
                tbDrWorkQ.Text = qs[j++].Trim();
                tbDrReportQ.Text = qs[j++].Trim();
                tbDrReactionQ.Text = qs[j++].Trim();
                tbDgFromQ.Text = qs[j++].Trim();
                tbDgOldArticleQ.Text = qs[j++].Trim();
                tbDgIdUsageQ.Text = qs[j++].Trim();
                tbGeneralQ.Text = qs[j++].Trim();

                // Flags start as 128 '0' characters and are overwritten from AndOr, so a short or
                // null AndOr leaves the remaining checkboxes unchecked. For example AndOr "101"
                // checks ckDrugQ and ckDgOrganChar2Q and clears the other thirteen. An AndOr
                // longer than 128 characters throws.
                char[] flags = new char[128];
                for (int k = 0; k < 128; k++) flags[k] = '0';
                if (aQueryFilter.AndOr != null)
                {
                    char[] andOr = aQueryFilter.AndOr.ToCharArray();
                    for (int k = 0; k < andOr.Length; k++) flags[k] = andOr[k];
                }
                j = 0;
                // The fifteen flags are read in the order btnSave_Click writes them; the general
                // term has no flag.
                if (flags[j++] == '1') ckDrugQ.IsChecked = true; else ckDrugQ.IsChecked = false;
                if (flags[j++] == '1') ckDgOrganChar1Q.IsChecked = true; else ckDgOrganChar1Q.IsChecked = false;
                if (flags[j++] == '1') ckDgOrganChar2Q.IsChecked = true; else ckDgOrganChar2Q.IsChecked = false;
                if (flags[j++] == '1') ckDgWorkQ.IsChecked = true; else ckDgWorkQ.IsChecked = false;
                if (flags[j++] == '1') ckDgApplyQ.IsChecked = true; else ckDgApplyQ.IsChecked = false;
                if (flags[j++] == '1') ckDgSpecialCharQ.IsChecked = true; else ckDgSpecialCharQ.IsChecked = false;
                if (flags[j++] == '1') ckDgUseNoteQ.IsChecked = true; else ckDgUseNoteQ.IsChecked = false;
                if (flags[j++] == '1') ckDgUsageQ.IsChecked = true; else ckDgUsageQ.IsChecked = false;
                if (flags[j++] == '1') ckDrChemQ.IsChecked = true; else ckDrChemQ.IsChecked = false;
                if (flags[j++] == '1') ckDrWorkQ.IsChecked = true; else ckDrWorkQ.IsChecked = false;
                if (flags[j++] == '1') ckDrReportQ.IsChecked = true; else ckDrReportQ.IsChecked = false;
                if (flags[j++] == '1') ckDrReactionQ.IsChecked = true; else ckDrReactionQ.IsChecked = false;
                if (flags[j++] == '1') ckDgFromQ.IsChecked = true; else ckDgFromQ.IsChecked = false;
                if (flags[j++] == '1') ckDgOldArticleQ.IsChecked = true; else ckDgOldArticleQ.IsChecked = false;
                if (flags[j++] == '1') ckDgIdUsageQ.IsChecked = true; else ckDgIdUsageQ.IsChecked = false;
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            
            // Sixteen trimmed fields joined with fifteen '|'. Only a drug name "abc" gives "abc"
            // followed by fifteen '|'. A '|' typed into a box would shift every later field when
            // the filter is loaded.
            string QString =
                tbDrugQ.Text.Trim() + "|" +
                tbDgCharQ.Text.Trim() + "|" +
                tbDgOrganQ.Text.Trim() + "|" +
                tbDgWorkQ.Text.Trim() + "|" +
                tbDgApplyQ.Text.Trim() + "|" +
                tbDgSpecialCharQ.Text.Trim() + "|" +
                tbDgUseNoteQ.Text.Trim() + "|" +
                tbDgUsageQ.Text.Trim() + "|" +
                tbDrChemQ.Text.Trim() + "|" +
                tbDrWorkQ.Text.Trim() + "|" +
                tbDrReportQ.Text.Trim() + "|" +
                tbDrReactionQ.Text.Trim() + "|" +
                tbDgFromQ.Text.Trim() + "|" +
                tbDgOldArticleQ.Text.Trim() + "|" +
                tbDgIdUsageQ.Text.Trim() + "|" +
                tbGeneralQ.Text.Trim();

            // One '0'/'1' character per checkbox, fifteen in all, in the order
            // cbQueryList_SelectedIndexChanged reads them. An indeterminate checkbox is stored as
            // '0'.
            string QAndOr = "";
            if (ckDrugQ.IsChecked.GetValueOrDefault()) QAndOr += "1"; else QAndOr += "0";
            if (ckDgOrganChar1Q.IsChecked.GetValueOrDefault()) QAndOr += "1"; else QAndOr += "0";
            if (ckDgOrganChar2Q.IsChecked.GetValueOrDefault()) QAndOr += "1"; else QAndOr += "0";
            if (ckDgWorkQ.IsChecked.GetValueOrDefault()) QAndOr += "1"; else QAndOr += "0";
            if (ckDgApplyQ.IsChecked.GetValueOrDefault()) QAndOr += "1"; else QAndOr += "0";
            if (ckDgSpecialCharQ.IsChecked.GetValueOrDefault()) QAndOr += "1"; else QAndOr += "0";
            if (ckDgUseNoteQ.IsChecked.GetValueOrDefault()) QAndOr += "1"; else QAndOr += "0";
            if (ckDgUsageQ.IsChecked.GetValueOrDefault()) QAndOr += "1"; else QAndOr += "0";
            if (ckDrChemQ.IsChecked.GetValueOrDefault()) QAndOr += "1"; else QAndOr += "0";
            if (ckDrWorkQ.IsChecked.GetValueOrDefault()) QAndOr += "1"; else QAndOr += "0";
            if (ckDrReportQ.IsChecked.GetValueOrDefault()) QAndOr += "1"; else QAndOr += "0";
            if (ckDrReactionQ.IsChecked.GetValueOrDefault()) QAndOr += "1"; else QAndOr += "0";
            if (ckDgFromQ.IsChecked.GetValueOrDefault()) QAndOr += "1"; else QAndOr += "0";
            if (ckDgOldArticleQ.IsChecked.GetValueOrDefault()) QAndOr += "1"; else QAndOr += "0";
            if (ckDgIdUsageQ.IsChecked.GetValueOrDefault()) QAndOr += "1"; else QAndOr += "0";

            // The title is the text after the first colon of the selected "id: title" item, or
            // empty when nothing is selected.
            string QT = "";
            if (cbQueryList.SelectedItem != null)
            {
                ComboBoxItem cbi = (ComboBoxItem)cbQueryList.SelectedItem;
                String[] s = cbi.Content.ToString().Split(':');
                QT = s[1].Trim();
            }
            // Passes the last filter loaded from the combo, or the initial empty XQueryFilter,
            // along with the new strings. The combo is refilled only when the save reports
            // success.
            if (QueryFilter_SF.SaveQueryFilter("Drug", QT,QString, QAndOr, aQueryFilter))
            {
                ShowQueryList();
            }
           
        }

        private void btnClearAll_Click(object sender, RoutedEventArgs e)
        {
            ClearQueryFields();        
        }
        /// <summary>
        /// Clears all sixteen query boxes but leaves every checkbox unchanged.
        /// </summary>
        private void ClearQueryFields()
        {
            tbDgApplyQ.Text = "";
            tbDgCharQ.Text = "";
            tbDgFromQ.Text = "";
            tbDgIdUsageQ.Text = "";
            tbDgOldArticleQ.Text = "";
            tbDgOrganQ.Text = "";
            tbDgSpecialCharQ.Text = "";
            tbDgUsageQ.Text = "";
            tbDgUseNoteQ.Text = "";
            tbDgWorkQ.Text = "";
            tbDrChemQ.Text = "";
            tbDrReactionQ.Text = "";
            tbDrReportQ.Text = "";
            tbDrugQ.Text = "";
            tbDrWorkQ.Text = "";
            tbGeneralQ.Text = "";
        }
        /// <summary>
        /// Fills the labels and button captions from the RS_ChineseMDS resources; each field label
        /// ends with ':'.
        /// </summary>
        private void ShowStaticTextStr()        
        {
            labelQ.Text = RSX.RS_Query + ":";
            btnFetch.Content = RSX.RS_Fetch;
            btnFetchAll.Content = RSX.RS_FetchAll;

            labelDrugQ.Text = RSX.RS_Drug + ":";
            labelDgCharQ.Text = RSX.RS_DaChar + ":";
            labelDgOrganQ.Text = RSX.RS_DaOrgan + ":";
            labelDgApplyQ.Text = RSX.RS_UsageApply + ":";
            labelDrChemQ.Text = RSX.RS_DrChem + ":";
            labelDgUseNoteQ.Text = RSX.RS_UseWarning + ":";
            labelDgFromQ.Text = RSX.RS_Originate + ":";
            labelDgSpecialCharQ.Text = RSX.RS_Character + ":";
            labelDrWorkQ.Text = RSX.RS_DrWork + ":";
            labelDrReportQ.Text = RSX.RS_DrReport + ":";
            labelDrReactionQ.Text = RSX.RS_Reaction + ":";
            labelDgUsageQ.Text = RSX.RS_DaUsage + ":";
            labelDgOldArticleQ.Text = RSX.RS_DgOldArticle + ":";
            labelDgIdUsageQ.Text = RSX.RS_DgIdUsage + ":";
            labelDgWorkQ.Text = RSX.RS_DaWork + ":";
           
            labelGeneralQ.Text = RSX.RS_GeneralQuery + ":";
            btnSave.Content = RSX.RS_Save;
        }




        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            // Empties the track combo that the constructor-loaded control received as cbPTrack.
            WHelper.ClearCombBox(cbTrack);
        }
        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Track items are "drugIdx:chapterIdx". The handler ignores changes while iSelectAble
            // is 0 and when the selection was cleared.
            if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null) return;
            ComboBoxItem item = (ComboBoxItem)cbTrack.SelectedItem;
            string[] a = item.Content.ToString().Split(':');
            int iDrug_IDX = Int32.Parse(a[0].Trim());
            int iDrugChapter_IDX = Int32.Parse(a[1].Trim());
            // GlobalVarX.tp.iAddTrack is set to 0 before ShowDrugData runs.
            GlobalVarX.tp.iAddTrack = 0;
            DrugDataCtrl.ShowDrugData(iDrug_IDX, iDrugChapter_IDX);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the last item. Moving SelectedIndex raises cbTrack_SelectionChanged, which
            // shows that entry. With no selection (-1) and items present, the first item is
            // selected.
            if (cbTrack.SelectedIndex >= cbTrack.Items.Count - 1) return;
            cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the first item or with no selection; stepping back also goes through
            // cbTrack_SelectionChanged.
            if (cbTrack.SelectedIndex <= 0) return;
            cbTrack.SelectedIndex--;

        }

        private void ckCheckAll_Click(object sender, RoutedEventArgs e)
        {
            // Copies the master checkbox state, including null, to all fifteen field checkboxes.
            ckDgApplyQ.IsChecked = ckCheckAll.IsChecked;
            ckDgFromQ.IsChecked = ckCheckAll.IsChecked;
            ckDgIdUsageQ.IsChecked = ckCheckAll.IsChecked;
            ckDgOldArticleQ.IsChecked = ckCheckAll.IsChecked;
            ckDgOrganChar1Q.IsChecked = ckCheckAll.IsChecked;
            ckDgOrganChar2Q.IsChecked = ckCheckAll.IsChecked;
            ckDgSpecialCharQ.IsChecked = ckCheckAll.IsChecked;
            ckDgUsageQ.IsChecked = ckCheckAll.IsChecked;
            ckDgUseNoteQ.IsChecked = ckCheckAll.IsChecked;
            ckDgWorkQ.IsChecked = ckCheckAll.IsChecked;
            ckDrChemQ.IsChecked = ckCheckAll.IsChecked;
            ckDrReactionQ.IsChecked = ckCheckAll.IsChecked;
            ckDrReportQ.IsChecked = ckCheckAll.IsChecked;
            ckDrugQ.IsChecked = ckCheckAll.IsChecked;
            ckDrWorkQ.IsChecked = ckCheckAll.IsChecked;
        }

        /// <summary>
        /// Replaced by ShowQueryList and searched by id when a saved query is picked.
        /// </summary>
        public ObservableCollection<XQueryFilter> aQueryFilterList = new ObservableCollection<XQueryFilter>();
        /// <summary>
        /// Set by each combo selection and passed to SaveQueryFilter on save.
        /// </summary>
        public XQueryFilter aQueryFilter = new XQueryFilter();


    }
}
