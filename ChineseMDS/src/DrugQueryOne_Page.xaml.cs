/*
 * A WPF page for searching one source's drug records: per-field and general text boxes, each
 * paired with a checkbox, are tested against the shared chapter, section and drug tree. Matches go
 * into a result list whose entries encode kind and index. Clicking an entry, or a ParentShow
 * callback from the embedded DrugDataOneCtrl, shows that record in the control. Query settings can
 * be saved as named filters and reloaded later. The source number given to the constructor decides
 * which records every search and load considers.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Com.Torvilio.Drug_WCF;

namespace ChineseMDS
{
    /// <summary>
    /// Interaction logic for DrugQueryOne_Page.xaml
    /// </summary>
    public partial class DrugQueryOne_Page : UserControl
    {
        /// <summary>
        /// Data manager handed to DrugDataOneCtrl when the page loads, so the page and the control
        /// work on the same instance.
        /// </summary>
        public DrugDataMgr aDrugDataMgr = new DrugDataMgr();
        /// <summary>
        /// Source number that every search and load filters on. The constructor replaces this
        /// default before anything reads it.
        /// </summary>
        public int iXSource = 5;
        /// <summary>
        /// Saved "Drug" filters shown in cbQueryList. ShowQueryList replaces the whole collection,
        /// and oFindXDGDrugQueryByIDX looks up entries in it by IDX.
        /// </summary>
        public ObservableCollection<XQueryFilter> aQueryFilterList = new ObservableCollection<XQueryFilter>();
        /// <summary>
        /// Filter most recently picked in cbQueryList. btnSave_Click passes it to SaveQueryFilter
        /// alongside the new name, text and flags.
        /// </summary>
        public XQueryFilter aQueryFilter = new XQueryFilter();

        public DrugQueryOne_Page(int iSource)
        {
            // Set before InitializeComponent and SetVersionLabel, so the version label and all
            // later searches use the caller's source rather than the default 5.
            iXSource = iSource;
            WHelper.XSupport_LogInfo("DrugQueryOne_Page", "Starting");
            InitializeComponent();
            // The labels can only be written after InitializeComponent has created the controls.
            SetVersionLabel();
            ShowStaticTextStr();
            // Registers ParentShow as the control's callback, so objects the control reports back
            // are routed to its matching show method.
            DrugDataOneCtrl.pParentDisplay = new DrugDataOne_Ctrl.ParentDisplayHandler(ParentShow);
            DrugDataOneCtrl.sParent = this.GetType().ToString();
        }

        public void SetVersionLabel()
        {
            // Sources 0, 5, 6, 7 and 8 each set a fixed label text. Any other value leaves the
            // label as it was in the markup.
            if (iXSource == 0) labelX.Content = "(全)";
            else if (iXSource == 5) labelX.Content = "(第五版)";
            else if (iXSource == 6) labelX.Content = "(第六版)";
            else if (iXSource == 7) labelX.Content = "(第七版)";
            else if (iXSource == 8) labelX.Content = "(世纪版)";
        }

        public void ParentShow(object o)
        {
            // Dispatches on the runtime type name. A name containing "Chapter" is tested first,
            // then "Section"; any other object is cast as a drug.
            string typeName = o.GetType().ToString();
            if (typeName.IndexOf("Chapter") >= 0)
            {
                XDGDrugChapter chapter = (XDGDrugChapter)o;
                if (chapter != null) DrugDataOneCtrl.XShowChapter(chapter.IDX);
            }
            else if (typeName.IndexOf("Section") >= 0)
            {
                XDGDrugSection section = (XDGDrugSection)o;
                if (section != null) DrugDataOneCtrl.XShowSection(section.IDX);
            }
            else
            {
                XDGDrug drug = (XDGDrug)o;
                if (drug != null) DrugDataOneCtrl.XShowDrug(drug.IDX);
            }
        }

        /// <summary>
        /// Runs once the page is loaded. Saved filters are listed first, then the control is
        /// initialised and given this page's data manager and track combo, and only then is the
        /// chapter list fetched.
        /// </summary>
        private void DrugQueryOne_Page_Loaded(object sender, RoutedEventArgs e)
        {
            ShowQueryList();
            DrugDataOneCtrl.Init();
            DrugDataOneCtrl.aDrugDataMgr = aDrugDataMgr;
            DrugDataOneCtrl.cbPTrack = cbTrack;
            FetchXDGDrug();
        }

        /// <summary>
        /// Resets the query boxes, loads the chapter list for the current source, and sets the
        /// control's data panel to 0. It is called at load time.
        /// </summary>
        public void FetchXDGDrug()
        {
            ClearQueryFields();
            aDrugDataMgr.XGetDrugChapterList("", iXSource);
            DrugDataOneCtrl.SetDataPanel(0);
        }

        private void ShowQueryList()
        {
            // The combo shows entries as "IDX: QName". cbQueryList_SelectedIndexChanged and
            // btnSave_Click split on ':' to read back the index and the name.
            aQueryFilterList = WelnoLio.CoreBT.XQueryFilterMgr.ListByType("Drug");
            cbQueryList.Items.Clear();
            foreach (XQueryFilter filter in aQueryFilterList)
            {
                WHelper.AddComboBoxItem(ref cbQueryList, filter.IDX.ToString() + ": " + filter.QName);
            }
        }

        private void btnFetch_Click(object sender, RoutedEventArgs e)
        {
            // Reloads the chapter list for the current source before each targeted search; iall 0
            // means only the filled query boxes are applied.
            aDrugDataMgr.XGetDrugChapterList("", iXSource);
            FetchDrug(0);
        }

        private void btnFetchAll_Click(object sender, RoutedEventArgs e)
        {
            // Same reload, then iall 1, which lists every drug of the source instead of running
            // the field queries.
            aDrugDataMgr.XGetDrugChapterList("", iXSource);
            FetchDrug(1);
        }

        private void FetchDrug(int iall)
        {
            // A global iSelectAble of 0 blocks searching with a message and leaves the previous
            // results untouched.
            if (GlobalVarX.tp.iSelectAble == 0)
            {
                MessageBox.Show("Please wait for the loading to complete");
                return;
            }
            lbResultList.Items.Clear();
            if (iall == 1)
            {
                // In the "all" case the listing is delegated to AllDrug2LB for the current source.
                // The three query methods below are skipped.
                QueryFilter_SF.AllDrug2LB(lbResultList, iXSource);
            }
            else
            {
                // Results are appended in the order drugs, then sections, then chapters. labelN
                // then counts all three kinds together.
                QueryFetchDrugDrug(iall);
                QueryFetchDrugSection(iall);
                QueryFetchDrugChapter(iall);
            }
            labelN.Content = "#: " + lbResultList.Items.Count.ToString();
        }

        /// <summary>
        /// FetchDrug calls this only with 0. The guard below returns with no drug results when all
        /// sixteen query boxes are blank.
        /// </summary>
        private void QueryFetchDrugDrug(int iall)
        {
            if (iall == 0)
            {
                if (tbDrugQ.Text.Trim() == "" && tbDgCharQ.Text.Trim() == "" && tbDgOrganQ.Text.Trim() == "" && tbDgWorkQ.Text.Trim() == ""
                    && tbDgApplyQ.Text.Trim() == "" && tbDgSpecialCharQ.Text.Trim() == "" && tbDgUseNoteQ.Text.Trim() == "" && tbDgUsageQ.Text.Trim() == ""
                    && tbDrChemQ.Text.Trim() == "" && tbDrWorkQ.Text.Trim() == "" && tbDrReportQ.Text.Trim() == "" && tbDrReactionQ.Text.Trim() == ""
                    && tbDgFromQ.Text.Trim() == "" && tbDgOldArticleQ.Text.Trim() == "" && tbDgIdUsageQ.Text.Trim() == "" && tbGeneralQ.Text.Trim() == "")
                    return;
            }
            // The general text is tested first against a fixed set of drug fields, each gated by
            // that field's checkbox. The per-field pass then runs on the same list, and Contains
            // stops a drug from being added twice.
            string general = tbGeneralQ.Text.Trim();
            ObservableCollection<XDGDrug> drugList = new ObservableCollection<XDGDrug>();
            if (!string.IsNullOrEmpty(general))
            {
                foreach (XDGDrugChapter chapter in WelnoLio.CoreBT.BPXDGDrugChapterMgr.aXDGDrugChapterList)
                {
                    // Chapter, section and drug are each checked against the source, so a drug is
                    // reached only when all three levels carry iXSource.
                    if (chapter.XSource_IDX != iXSource) continue;
                    foreach (XDGDrugSection section in chapter.aDrugSection)
                    {
                        if (section.XSource_IDX != iXSource) continue;
                        foreach (XDGDrug drug in section.aDrug)
                        {
                            if (drug.XSource_IDX != iXSource) continue;
                            // matched starts at -1 and each matcher may update it by ref. A
                            // matcher returning Continue drops the drug at once, and only a final
                            // value of 1 adds it.
                            int matched = -1;
                            if (QueryFilter_SF.MatchStr(drug.DgName, general, ckDrugQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchStr(drug.DgFrom, general, ckDgFromQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchStr(drug.DgChar, general, ckDgOrganChar1Q.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchStr(drug.DgOrgan, general, ckDgOrganChar2Q.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchStr(drug.DgWork, general, ckDgWorkQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchDgApply(drug.aDgApply, general, ckDgApplyQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchDgSpecialChar(drug.aDgSpecialChar, general, ckDgSpecialCharQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchDgUseNote(drug.aDgUseNote, general, ckDgUseNoteQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchDgUsage(drug.aDgUsage, general, ckDgUsageQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                            // The four research groups take the general text in every slot, each
                            // with its own checkbox. The general pass has no old-article or
                            // Id-usage check.
                            if (QueryFilter_SF.MatchDrugResearch(drug.aDrugResearch, general, ckDrChemQ.IsChecked.Value, general.Trim(), ckDrWorkQ.IsChecked.Value,
                                general, ckDrReportQ.IsChecked.Value, general.Trim(), ckDrReactionQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                            if (matched == 1 && !drugList.Contains(drug)) drugList.Add(drug);
                        }
                    }
                }
            }
            // Per-field pass: each query box is tested against its own field with its checkbox. It
            // uses the same skip-on-Continue and keep-on-1 rule as the general pass.
            foreach (XDGDrugChapter chapter in WelnoLio.CoreBT.BPXDGDrugChapterMgr.aXDGDrugChapterList)
            {
                if (chapter.XSource_IDX != iXSource) continue;
                foreach (XDGDrugSection section in chapter.aDrugSection)
                {
                    if (section.XSource_IDX != iXSource) continue;
                    foreach (XDGDrug drug in section.aDrug)
                    {
                        if (drug.XSource_IDX != iXSource) continue;
                        int matched = -1;
                        if (QueryFilter_SF.MatchStr(drug.DgName, tbDrugQ.Text.Trim(), ckDrugQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(drug.DgFrom, tbDgFromQ.Text.Trim(), ckDgFromQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(drug.DgChar, tbDgCharQ.Text.Trim(), ckDgOrganChar1Q.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(drug.DgOrgan, tbDgOrganQ.Text.Trim(), ckDgOrganChar2Q.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(drug.DgWork, tbDgWorkQ.Text.Trim(), ckDgWorkQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchDgApply(drug.aDgApply, tbDgApplyQ.Text.Trim(), ckDgApplyQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchDgSpecialChar(drug.aDgSpecialChar, tbDgSpecialCharQ.Text.Trim(), ckDgSpecialCharQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchDgUseNote(drug.aDgUseNote, tbDgUseNoteQ.Text.Trim(), ckDgUseNoteQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchDgUsage(drug.aDgUsage, tbDgUsageQ.Text.Trim(), ckDgUsageQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchDgOldArticle(drug.aDgOldArticle, tbDgOldArticleQ.Text.Trim(), ckDgOldArticleQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchDgIdUsage(drug.aDgIdUsage, tbDgIdUsageQ.Text.Trim(), ckDgIdUsageQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchDrugResearch(drug.aDrugResearch, tbDrChemQ.Text.Trim(), ckDrChemQ.IsChecked.Value, tbDrWorkQ.Text.Trim(), ckDrWorkQ.IsChecked.Value,
                            tbDrReportQ.Text.Trim(), ckDrReportQ.IsChecked.Value, tbDrReactionQ.Text.Trim(), ckDrReactionQ.IsChecked.Value, ref matched) == MatchRtn.Continue) continue;
                        if (matched == 1 && !drugList.Contains(drug)) drugList.Add(drug);
                    }
                }
            }
            foreach (XDGDrug drug in drugList)
            {
                // Result entries read "1: IDX: kind: name". lbResultList_MouseLeftButtonUp uses
                // the second and third colon-separated parts, so the kind text must stay equal to
                // RS_Drug, RS_Section or RS_Chapter.
                WHelper.AddListBoxItem(ref lbResultList, "1: " + drug.IDX.ToString() + ": " + RS_ChineseMDS.RS_Drug + ": " + drug.DgName, true);
            }
        }

        /// <summary>
        /// Chapters and sections are matched only by the general text. With a blank general box
        /// nothing is added for either kind.
        /// </summary>
        private void QueryFetchDrugChapter(int iall)
        {
            if (iall == 0 && tbGeneralQ.Text.Trim() == "") return;
            string general = tbGeneralQ.Text.Trim();
            if (general == "") return;
            ObservableCollection<XDGDrugChapter> chapterList = new ObservableCollection<XDGDrugChapter>();
            foreach (XDGDrugChapter chapter in WelnoLio.CoreBT.BPXDGDrugChapterMgr.aXDGDrugChapterList)
            {
                // The source filter applies only while iXSource is 0 or more; a negative source
                // would let chapters of any source through.
                if (iXSource >= 0 && chapter.XSource_IDX != iXSource) continue;
                // A chapter is listed when its name or any of its text groups contains the general
                // text.
                if (chapter.ChName.IndexOf(general) == -1 &&
                    !QueryFilter_SF.MatchDgChDefinition(chapter.aDgChDefinition, general) &&
                    !QueryFilter_SF.MatchDgChCharacter(chapter.aDgChCharacter, general) &&
                    !QueryFilter_SF.MatchDgChApply(chapter.aDgChApply, general) &&
                    !QueryFilter_SF.MatchDgChAvoidApply(chapter.aDgChAvoidApply, general) &&
                    !QueryFilter_SF.MatchDgChCurrentStudy(chapter.aDgChCurrentStudy, general)) continue;
                chapterList.Add(chapter);
            }
            foreach (XDGDrugChapter chapter in chapterList)
            {
                WHelper.AddListBoxItem(ref lbResultList, "1: " + chapter.IDX.ToString() + ": " + RS_ChineseMDS.RS_Chapter + ": " + chapter.ChName, true);
            }
        }

        /// <summary>
        /// A chapter is skipped when its section list is null or it belongs to another source. Its
        /// sections are then filtered again by their own source.
        /// </summary>
        private void QueryFetchDrugSection(int iall)
        {
            if (iall == 0 && tbGeneralQ.Text.Trim() == "") return;
            string general = tbGeneralQ.Text.Trim();
            ObservableCollection<XDGDrugSection> sectionList = new ObservableCollection<XDGDrugSection>();
            if (string.IsNullOrEmpty(general)) return;
            foreach (XDGDrugChapter chapter in WelnoLio.CoreBT.BPXDGDrugChapterMgr.aXDGDrugChapterList)
            {
                if (chapter.aDrugSection == null || chapter.XSource_IDX != iXSource) continue;
                foreach (XDGDrugSection section in chapter.aDrugSection)
                {
                    if (iXSource >= 0 && section.XSource_IDX != iXSource) continue;
                    // A section is listed when its name contains the general text or its character
                    // group matches it. Unlike drugs, no checkbox gates this test.
                    if (section.SeName.IndexOf(general) == -1 &&
                        !QueryFilter_SF.MatchDgSeCharacter(section.aDgSeCharacter, general)) continue;
                    sectionList.Add(section);
                }
            }
            foreach (XDGDrugSection section in sectionList)
            {
                WHelper.AddListBoxItem(ref lbResultList, "1: " + section.IDX.ToString() + ": " + RS_ChineseMDS.RS_Section + ": " + section.SeName, true);
            }
        }

        private void cbQueryList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbQueryList.SelectedItem == null) return;
            ComboBoxItem item = (ComboBoxItem)cbQueryList.SelectedItem;
            // The combo text is "IDX: QName". For example "12: Fever" splits into "12" and "
            // Fever", and the 12 selects the filter with IDX 12.
            string[] parts = item.Content.ToString().Split(':');
            int idx = int.Parse(parts[0]);
            aQueryFilter = oFindXDGDrugQueryByIDX(idx);
            // A filter with IDX of 0 or less leaves the boxes unchanged.
            if (aQueryFilter.IDX <= 0) return;

            // QString holds sixteen '|'-separated values in the same order btnSave_Click writes
            // them; the general query is last.
            string[] fields = aQueryFilter.QString.Split('|');
            int pos = 0;
            tbDrugQ.Text = fields[pos++].Trim();
            tbDgCharQ.Text = fields[pos++].Trim();
            tbDgOrganQ.Text = fields[pos++].Trim();
            tbDgWorkQ.Text = fields[pos++].Trim();
            tbDgApplyQ.Text = fields[pos++].Trim();
            tbDgSpecialCharQ.Text = fields[pos++].Trim();
            tbDgUseNoteQ.Text = fields[pos++].Trim();
            tbDgUsageQ.Text = fields[pos++].Trim();
            tbDrChemQ.Text = fields[pos++].Trim();
            tbDrWorkQ.Text = fields[pos++].Trim();
            tbDrReportQ.Text = fields[pos++].Trim();
            tbDrReactionQ.Text = fields[pos++].Trim();
            tbDgFromQ.Text = fields[pos++].Trim();
            tbDgOldArticleQ.Text = fields[pos++].Trim();
            tbDgIdUsageQ.Text = fields[pos++].Trim();
            tbGeneralQ.Text = fields[pos++].Trim();

            // The flags are pre-filled with '0', so a short or null AndOr leaves the remaining
            // boxes unchecked. For example, AndOr "101" checks ckDrugQ and ckDgOrganChar2Q and
            // clears the other thirteen.
            char[] flags = new char[128];
            for (int i = 0; i < flags.Length; i++) flags[i] = '0';
            if (aQueryFilter.AndOr != null)
            {
                char[] andOr = aQueryFilter.AndOr.ToCharArray();
                for (int j = 0; j < andOr.Length; j++) flags[j] = andOr[j];
            }
            // Flags are read in the checkbox order btnSave_Click writes them, which is not the
            // order of the text fields above.
            pos = 0;
            ckDrugQ.IsChecked = flags[pos++] == '1';
            ckDgOrganChar1Q.IsChecked = flags[pos++] == '1';
            ckDgOrganChar2Q.IsChecked = flags[pos++] == '1';
            ckDgWorkQ.IsChecked = flags[pos++] == '1';
            ckDgApplyQ.IsChecked = flags[pos++] == '1';
            ckDgSpecialCharQ.IsChecked = flags[pos++] == '1';
            ckDgUseNoteQ.IsChecked = flags[pos++] == '1';
            ckDgUsageQ.IsChecked = flags[pos++] == '1';
            ckDrChemQ.IsChecked = flags[pos++] == '1';
            ckDrWorkQ.IsChecked = flags[pos++] == '1';
            ckDrReportQ.IsChecked = flags[pos++] == '1';
            ckDrReactionQ.IsChecked = flags[pos++] == '1';
            ckDgFromQ.IsChecked = flags[pos++] == '1';
            ckDgOldArticleQ.IsChecked = flags[pos++] == '1';
            ckDgIdUsageQ.IsChecked = flags[pos++] == '1';
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Joins the sixteen trimmed boxes with '|' in a fixed order. A '|' typed inside a box
            // would shift every later field when the filter is reloaded.
            string queryString = tbDrugQ.Text.Trim() + "|" + tbDgCharQ.Text.Trim() + "|" + tbDgOrganQ.Text.Trim() + "|" + tbDgWorkQ.Text.Trim()
                + "|" + tbDgApplyQ.Text.Trim() + "|" + tbDgSpecialCharQ.Text.Trim() + "|" + tbDgUseNoteQ.Text.Trim() + "|" + tbDgUsageQ.Text.Trim()
                + "|" + tbDrChemQ.Text.Trim() + "|" + tbDrWorkQ.Text.Trim() + "|" + tbDrReportQ.Text.Trim() + "|" + tbDrReactionQ.Text.Trim()
                + "|" + tbDgFromQ.Text.Trim() + "|" + tbDgOldArticleQ.Text.Trim() + "|" + tbDgIdUsageQ.Text.Trim() + "|" + tbGeneralQ.Text.Trim();
            // Fifteen '1'/'0' characters, one per field checkbox, in the order
            // cbQueryList_SelectedIndexChanged reads them. ckCheckAll itself is not stored.
            string andOr = "";
            andOr += ckDrugQ.IsChecked == true ? "1" : "0";
            andOr += ckDgOrganChar1Q.IsChecked == true ? "1" : "0";
            andOr += ckDgOrganChar2Q.IsChecked == true ? "1" : "0";
            andOr += ckDgWorkQ.IsChecked == true ? "1" : "0";
            andOr += ckDgApplyQ.IsChecked == true ? "1" : "0";
            andOr += ckDgSpecialCharQ.IsChecked == true ? "1" : "0";
            andOr += ckDgUseNoteQ.IsChecked == true ? "1" : "0";
            andOr += ckDgUsageQ.IsChecked == true ? "1" : "0";
            andOr += ckDrChemQ.IsChecked == true ? "1" : "0";
            andOr += ckDrWorkQ.IsChecked == true ? "1" : "0";
            andOr += ckDrReportQ.IsChecked == true ? "1" : "0";
            andOr += ckDrReactionQ.IsChecked == true ? "1" : "0";
            andOr += ckDgFromQ.IsChecked == true ? "1" : "0";
            andOr += ckDgOldArticleQ.IsChecked == true ? "1" : "0";
            andOr += ckDgIdUsageQ.IsChecked == true ? "1" : "0";
            // The name is the text between the first and second colon of the selected combo entry.
            // With nothing selected it stays empty.
            string queryName = "";
            if (cbQueryList.SelectedItem != null)
            {
                ComboBoxItem item = (ComboBoxItem)cbQueryList.SelectedItem;
                string[] parts = item.Content.ToString().Split(':');
                queryName = parts[1].Trim();
            }
            // The combo is refilled only when SaveQueryFilter reports success, so a new or renamed
            // filter appears right away.
            if (QueryFilter_SF.SaveQueryFilter("Drug", queryName, queryString, andOr, aQueryFilter))
            {
                ShowQueryList();
            }
        }

        private void ShowStaticTextStr()
        {
            // Sets all labels and button texts from resource strings. RS_Drug, RS_Section and
            // RS_Chapter also serve as kind tags inside result entries.
            labelQ.Text = RS_ChineseMDS.RS_Query + ":";
            btnFetch.Content = RS_ChineseMDS.RS_Fetch;
            btnFetchAll.Content = RS_ChineseMDS.RS_FetchAll;
            labelDrugQ.Text = RS_ChineseMDS.RS_Drug + ":";
            labelDgCharQ.Text = RS_ChineseMDS.RS_DaChar + ":";
            labelDgOrganQ.Text = RS_ChineseMDS.RS_DaOrgan + ":";
            labelDgApplyQ.Text = RS_ChineseMDS.RS_UsageApply + ":";
            labelDrChemQ.Text = RS_ChineseMDS.RS_DrChem + ":";
            labelDgUseNoteQ.Text = RS_ChineseMDS.RS_UseWarning + ":";
            labelDgFromQ.Text = RS_ChineseMDS.RS_Originate + ":";
            labelDgSpecialCharQ.Text = RS_ChineseMDS.RS_Character + ":";
            labelDrWorkQ.Text = RS_ChineseMDS.RS_DrWork + ":";
            labelDrReportQ.Text = RS_ChineseMDS.RS_DrReport + ":";
            labelDrReactionQ.Text = RS_ChineseMDS.RS_Reaction + ":";
            labelDgUsageQ.Text = RS_ChineseMDS.RS_DaUsage + ":";
            labelDgOldArticleQ.Text = RS_ChineseMDS.RS_DgOldArticle + ":";
            labelDgIdUsageQ.Text = RS_ChineseMDS.RS_DgIdUsage + ":";
            labelDgWorkQ.Text = RS_ChineseMDS.RS_DaWork + ":";
            labelGeneralQ.Text = RS_ChineseMDS.RS_GeneralQuery + ":";
            btnSave.Content = RS_ChineseMDS.RS_Save;
        }

        private void lbResultList_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (lbResultList.SelectedItem == null) return;
            // Makes sure the data manager has a chapter list before the control is asked to show
            // anything.
            if (aDrugDataMgr.aXDGDrugChapterList == null) aDrugDataMgr.XGetDrugChapterList("", iXSource);
            ListBoxItem item = (ListBoxItem)lbResultList.SelectedItem;
            string[] parts = item.Content.ToString().Split(':');
            // For the entry "1: 42: <RS_Section>: name", parts[1] is " 42". int.Parse accepts the
            // surrounding spaces, and parts[2] selects XShowSection. Colons inside the name only
            // affect later parts.
            int idx = int.Parse(parts[1]);
            // Any tag that is neither the chapter nor the section text is treated as a drug.
            if (parts[2].Trim() == RS_ChineseMDS.RS_Chapter)
            {
                DrugDataOneCtrl.XShowChapter(idx);
            }
            else if (parts[2].Trim() == RS_ChineseMDS.RS_Section)
            {
                DrugDataOneCtrl.XShowSection(idx);
            }
            else
            {
                DrugDataOneCtrl.XShowDrug(idx);
            }
        }

        /// <summary>
        /// Linear search by IDX over the current filter list; it returns the first match, or null
        /// when none has that IDX.
        /// </summary>
        private XQueryFilter oFindXDGDrugQueryByIDX(int iIdx)
        {
            foreach (XQueryFilter filter in aQueryFilterList)
            {
                if (filter.IDX == iIdx) return filter;
            }
            return null;
        }

        private void btnClearAll_Click(object sender, RoutedEventArgs e)
        {
            ClearQueryFields();
        }

        /// <summary>
        /// Clears the sixteen query boxes. The checkboxes and saved filters keep their state.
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

        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            // Empties the track combo shared with DrugDataOneCtrl.
            WHelper.ClearCombBox(cbTrack);
        }

        /// <summary>
        /// Track entries read "type: idx". For example "2: 17" gives type 2 and index 17, which are
        /// passed to ShowDrugData. Selection is ignored while iSelectAble is 0.
        /// </summary>
        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null) return;
            ComboBoxItem item = (ComboBoxItem)cbTrack.SelectedItem;
            string[] parts = item.Content.ToString().Split(':');
            int type = int.Parse(parts[0].Trim());
            int idx = int.Parse(parts[1].Trim());
            // The global iAddTrack flag is zeroed before the control shows the entry picked from
            // the track.
            GlobalVarX.tp.iAddTrack = 0;
            DrugDataOneCtrl.ShowDrugData(type, idx);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the last entry. Changing SelectedIndex raises SelectionChanged, so
            // cbTrack_SelectionChanged does the actual display.
            if (cbTrack.SelectedIndex >= cbTrack.Items.Count - 1) return;
            cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the first entry; an index of -1, meaning nothing selected, also returns
            // here.
            if (cbTrack.SelectedIndex <= 0) return;
            cbTrack.SelectedIndex--;
        }

        /// <summary>
        /// Copies ckCheckAll's state, including null, to all fifteen field checkboxes. The text
        /// boxes are left as they are.
        /// </summary>
        private void ckCheckAll_Click(object sender, RoutedEventArgs e)
        {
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
    }
}
