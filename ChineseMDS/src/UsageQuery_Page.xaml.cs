/*
 * Provides a search page over a tree of usage records: chapters hold sections and summaries;
 * sections hold classes with drugs, prescription groups with prescriptions, and case types with
 * cases. Fetch either dumps the whole tree into lbResultList or runs one filter method per record
 * kind, each walking the shared chapter list from aUsageDataMgr and appending matching rows. Every
 * row is text of the form "level: IDX: kind label: name", which the click handler splits again to
 * pick which record UsageDataCtrl shows. Saved queries round-trip through a '|'-joined string of
 * nine text boxes and a string of eight '0'/'1' check-box flags. aUsageDataMgr and the cbTrack
 * combo box are handed to UsageDataCtrl when the page loads, so fetching and clicking rely on
 * Loaded having run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


using Com.Torvilio.Drug_WCF;
using Com.Torvilio.Usage_WCF;
using WelnoLio.CoreBT;

namespace ChineseMDS
{
    /// <summary>
    /// UsageQuery_Page.xaml 的互動邏輯
    /// </summary>
    public partial class UsageQuery_Page : UserControl
    {
        /// <summary>
        /// Created with the page, given the shared chapter list in UsageQuery_Page_Loaded, and then
        /// passed to UsageDataCtrl, so the page and the detail control read the same object.
        /// </summary>
        public UsageDataMgr aUsageDataMgr = new UsageDataMgr();
        /// <summary>
        /// Stays null until ShowQueryList fills it; oFindXDGDrugUsageQueryByIDX iterates it, so a
        /// saved query can only be looked up after the page has loaded.
        /// </summary>
        public ObservableCollection<XQueryFilter> aQueryFilterList = null;
        /// <summary>
        /// Starts as an empty filter and is replaced by whichever saved query is chosen in
        /// cbQueryList; btnSave_Click passes the current value on to
        /// QueryFilter_SF.SaveQueryFilter.
        /// </summary>
        public XQueryFilter aQueryFilter = new XQueryFilter(); 
        
        /// <summary>
        /// Labels must be set after InitializeComponent, because the named controls exist only once
        /// the XAML has been loaded.
        /// </summary>
        public UsageQuery_Page()
        {
            WHelper.XSupport_LogInfo("UsageQuery_Page", "Starting");

            InitializeComponent();
            ShowStaticTextStr();

            // Registers ParentShow as the callback UsageDataCtrl holds for this page, so the
            // control can ask its parent to reset the display.
            UsageData_Ctrl.ParentDisplayHandler handler = new UsageData_Ctrl.ParentDisplayHandler(ParentShow);
            UsageDataCtrl.Init(handler);
            // GetType().ToString() gives the full type name, "ChineseMDS.UsageQuery_Page", which
            // the control keeps as the name of its parent.
            UsageDataCtrl.sParent = this.GetType().ToString();
        }

        /// <summary>
        /// The argument is ignored; each call selects data panel 1 and asks the control to show its
        /// drug view with the value 1.
        /// </summary>
        public void ParentShow(Object o)
        {
            UsageDataCtrl.SetDataPanel(1);
            UsageDataCtrl.ShowDGDrugUsageDrugUI(1);
        }

        /// <summary>
        /// Runs when the control enters the visual tree: it clears the query boxes, gives the track
        /// combo to the detail control, fills the saved-query list, and links the chapter data into
        /// the manager the control uses.
        /// </summary>
        private void UsageQuery_Page_Loaded(object sender, RoutedEventArgs e)
        {
            ClearQueryValues();
            UsageDataCtrl.cbPTrack = cbTrack;
            ShowQueryList();
            // The manager gets its chapter list from BPXDGDrugUsageChapterMgr; every fetch method
            // walks this list, so a fetch before Loaded would search whatever the manager held at
            // construction.
            aUsageDataMgr.aXDGDrugUsageChapterList = BPXDGDrugUsageChapterMgr.aXDGDrugUsageChapterList;
            UsageDataCtrl.aUsageDataMgr = aUsageDataMgr;
        }

        /// <summary>
        /// Fills cbQueryList with the saved "Usage" filters and keeps the returned collection for
        /// index lookups; it is called again after a successful save so a new query appears in the
        /// list.
        /// </summary>
        private void ShowQueryList()
        {
            aQueryFilterList = QueryFilter_SF.ShowQueryFilterList("Usage", cbQueryList);
        }

        private void btnFetch_Click(object sender, RoutedEventArgs e)
        {
            FetchUsage(0);
        }

        private void btnFetchAll_Click(object sender, RoutedEventArgs e)
        {
            FetchUsage(1);
        }

        /// <summary>
        /// iall is 1 for Fetch All and 0 for Fetch. The value 1 lists the entire tree; any other
        /// value runs the eight filter methods, each of which appends its own matches.
        /// </summary>
        private void FetchUsage(int iall)
        {
            // Cleared once here; the filter methods below only append, so their results build up
            // into a single list.
            lbResultList.Items.Clear();

            // Full dump, depth first. The level prefix 0 to 3 gives each row's depth: a chapter at
            // 0, its sections and summaries at 1, classes, prescription groups and case types at
            // 2, and drugs, prescriptions and cases at 3.
            if(iall==1)
            {
                foreach (XDGDrugUsageChapter chapter in aUsageDataMgr.aXDGDrugUsageChapterList)
                {
                    WHelper.AddListBoxItem(ref lbResultList, "0: " + chapter.IDX.ToString() + ": " + RS_ChineseMDS.RS_Chapter + ": " + chapter.ChName, true);

                    // Within each section, classes with their drugs come first, then prescription
                    // groups with prescriptions, then case types with cases.
                    foreach (XDGDrugUsageSection usageSection in chapter.aDrugUsageSection)
                    {
                        WHelper.AddListBoxItem(ref lbResultList, "1: " + usageSection.IDX.ToString() + ": " + RS_ChineseMDS.RS_Section+": " + usageSection.SeName, true);
                        
                        foreach (XDGDrugUsageClass usageClass in usageSection.aDrugUsageClass)
                        {
                            WHelper.AddListBoxItem(ref lbResultList, "2: "+usageClass.IDX.ToString() + ": " + RS_ChineseMDS.RS_Style+": " + usageClass.ClName, true);

                            foreach (XDGDrugUsageDrug usageDrug in usageClass.aDrugUsageDrug)
                            {
                                WHelper.AddListBoxItem(ref lbResultList, "3: " + usageDrug.IDX.ToString() + ": " + RS_ChineseMDS.RS_Drug + ": " + usageDrug.DgName, true);
                            }
                        }

                        foreach (XDGDrugUsagePrescripGrp prscGrp in usageSection.aDrugUsagePrescripGrp)
                        {
                            WHelper.AddListBoxItem(ref lbResultList, "2: " + prscGrp.IDX.ToString() + ": " + RS_ChineseMDS.RS_UsagePrescripGrp + ": " + prscGrp.GpName, true);
                            foreach (XDGDrugUsagePrescrip prsc in prscGrp.aDrugUsagePrescrip)
                            {
                                WHelper.AddListBoxItem(ref lbResultList, "3: " + prsc.IDX.ToString() + ": " + RS_ChineseMDS.RS_CasePrescription + ": " + prsc.PrName, true);
                            }

                        }
                        foreach (XDGDrugUsageCaseType caseType in usageSection.aDrugUsageCaseType)
                        {
                            WHelper.AddListBoxItem(ref lbResultList, "2: " + caseType.IDX.ToString() + ": " + RS_ChineseMDS.RS_UsageCase + ": " + caseType.CtName, true);
                            foreach (XDGDrugUsageCase usageCase in caseType.aDrugUsageCase)
                            {
                                WHelper.AddListBoxItem(ref lbResultList, "3: " + usageCase.IDX.ToString() + ": " + RS_ChineseMDS.RS_Case + ": " + usageCase.CaName, true);
                            }
                        }
                    }

                    // A chapter's summaries are listed after all of its sections, still at level
                    // 1.
                    foreach (XDGDrugUsageSummary summa in chapter.aDrugUsageSummary)
                    {
                        WHelper.AddListBoxItem(ref lbResultList, "1: " + summa.IDX.ToString() + ": " + RS_ChineseMDS.RS_SymptomDetail + ": " + summa.SuName, true);
                    }
                }
            }
            else
            {
                // Results are grouped by kind in this call order, not by tree position: chapters,
                // sections, prescription groups, prescriptions, cases, drugs, classes, summaries.
                // Filtered mode lists no case-type rows; they appear only in the full dump.
                QueryFetchUsageChapter(iall);
                QueryFetchUsageSection(iall);
                QueryFetchUsagePrescripGrp(iall);
                QueryFetchUsagePrescrip(iall);
                QueryFetchUsageCase(iall);
                QueryFetchUsageDrug(iall);
                QueryFetchUsageClass(iall);
                QueryFetchUsageSummary(iall);
            }

            // The count covers every row listed, whatever its kind or level; for example, one
            // matching chapter plus two matching drugs shows "#: 3".
            labelN.Content = "#: " + lbResultList.Items.Count.ToString();
        }


        /// <summary>
        /// Searches every case under every case type by name and by content. The pattern below
        /// recurs in every filter method: a non-empty general query replaces the per-field text
        /// boxes and is tested against each field, while the per-field check boxes are passed in
        /// either way.
        /// </summary>
        private void QueryFetchUsageCase(int iall)
        {
            string sGeneralQ = tbGeneralQ.Text.Trim();
            ObservableCollection<XDGDrugUsageCase> mylist = new ObservableCollection<XDGDrugUsageCase>();

            foreach (XDGDrugUsageChapter chapter in aUsageDataMgr.aXDGDrugUsageChapterList)
            {
                foreach (XDGDrugUsageSection usageSection in chapter.aDrugUsageSection)
                {
                    foreach (XDGDrugUsageCaseType caseType in usageSection.aDrugUsageCaseType)
                    {
                        // The general query text is trimmed, so input made only of spaces counts
                        // as empty, and the per-field boxes are used instead.
                        if (!String.IsNullOrEmpty(sGeneralQ))
                        {
                            foreach (XDGDrugUsageCase usagecase in caseType.aDrugUsageCase)
                            {
                                // The match flag starts at -1 for each item and is passed by ref
                                // through every MatchStr call, so each field test can change the
                                // outcome built up so far; the item is kept only if the flag is
                                // exactly 1 at the end.
                                int ok2s = -1;

                                // A MatchRtn.Continue result drops the item straight away, without
                                // testing its remaining fields.
                                if (QueryFilter_SF.MatchStr(usagecase.CaName, sGeneralQ, ckCaseQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(usagecase.CaseContent, sGeneralQ, ckCaseContentQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                                // The Contains check keeps the same object from being listed twice
                                // if it can be reached more than once in the tree.
                                if (ok2s == 1 && mylist.Contains(usagecase) == false) mylist.Add(usagecase);
                            }
                        }
                        else
                        {
                            // Per-field mode: the name is tested against tbCaseQ and the content
                            // against tbCaseContentQ, each with its own check box.
                            foreach (XDGDrugUsageCase usagecase in caseType.aDrugUsageCase)
                            {
                                int ok1s = -1;
                                if (QueryFilter_SF.MatchStr(usagecase.CaName, tbCaseQ.Text.Trim(), ckCaseQ.IsChecked.Value, ref ok1s) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(usagecase.CaseContent, tbCaseContentQ.Text.Trim(), ckCaseContentQ.IsChecked.Value, ref ok1s) == MatchRtn.Continue) continue;
                                if (ok1s == 1 && mylist.Contains(usagecase) == false) mylist.Add(usagecase);
                            }
                        }
                    }
                }     
            }
            // Matches are gathered first and rendered afterwards, so all case rows appear together
            // in tree-walk order. The "3:" prefix and the case label match the rows of the full
            // dump, so clicking a row works the same in both modes.
            foreach (XDGDrugUsageCase aCase in mylist)
            {
                WHelper.AddListBoxItem(ref lbResultList, "3: " + aCase.IDX.ToString() + ": " + RS_ChineseMDS.RS_Case + ": " + aCase.CaName, true);
            }            
        }

        /// <summary>
        /// Filters prescription groups by name (GpName) and by PrescripPoint, using the same text
        /// boxes and check boxes as the prescription filter, so a single prescription query matches
        /// both groups and their prescriptions.
        /// </summary>
        private void QueryFetchUsagePrescripGrp(int iall)
        {
            string sGeneralQ = tbGeneralQ.Text.Trim();
            ObservableCollection<XDGDrugUsagePrescripGrp> mylist = new ObservableCollection<XDGDrugUsagePrescripGrp>();

            foreach (XDGDrugUsageChapter chapter in aUsageDataMgr.aXDGDrugUsageChapterList)
            {
                foreach (XDGDrugUsageSection usageSection in chapter.aDrugUsageSection)
                {
                    if (!String.IsNullOrEmpty(sGeneralQ))
                    {
                        foreach (XDGDrugUsagePrescripGrp prescripGrp in usageSection.aDrugUsagePrescripGrp)
                        {
                            int ok2s = -1;

                            if (QueryFilter_SF.MatchStr(prescripGrp.GpName, sGeneralQ, ckPrescripQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchStr(prescripGrp.PrescripPoint, sGeneralQ, ckPrescripContentQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                            if (ok2s == 1 && mylist.Contains(prescripGrp) == false) mylist.Add(prescripGrp);
                        }
                    }
                    else
                    {
                        foreach (XDGDrugUsagePrescripGrp prescripGrp in usageSection.aDrugUsagePrescripGrp)
                        {
                            int ok2s = -1;

                            if (QueryFilter_SF.MatchStr(prescripGrp.GpName, tbPrescripQ.Text.Trim(), ckPrescripQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                            if (QueryFilter_SF.MatchStr(prescripGrp.PrescripPoint, tbPrescripContentQ.Text.Trim(), ckPrescripContentQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                            if (ok2s == 1 && mylist.Contains(prescripGrp) == false) mylist.Add(prescripGrp);
                        }
                    }
                }
            }
            foreach (XDGDrugUsagePrescripGrp prescripGrp in mylist)
            {
                WHelper.AddListBoxItem(ref lbResultList, "2: " + prescripGrp.IDX.ToString() + ": " + RS_ChineseMDS.RS_UsagePrescripGrp + ": " + prescripGrp.GpName, true);
            }
        }

        /// <summary>
        /// Filters prescriptions inside each prescription group by PrName and PrescripContent; a
        /// match is listed at level 3 with the case-prescription label, as in the full dump.
        /// </summary>
        private void QueryFetchUsagePrescrip(int iall)
        {
            ObservableCollection<XDGDrugUsagePrescrip> mylist = new ObservableCollection<XDGDrugUsagePrescrip>();
            string sGeneralQ = tbGeneralQ.Text.Trim();

            foreach (XDGDrugUsageChapter chapter in aUsageDataMgr.aXDGDrugUsageChapterList)
            {
                foreach (XDGDrugUsageSection usageSection in chapter.aDrugUsageSection)
                {
                    foreach (XDGDrugUsagePrescripGrp prscGrp in usageSection.aDrugUsagePrescripGrp)
                    {
                        if (!String.IsNullOrEmpty(sGeneralQ))
                        {
                            foreach (XDGDrugUsagePrescrip prescrip in prscGrp.aDrugUsagePrescrip)
                            {
                                int ok2s = -1;

                                if (QueryFilter_SF.MatchStr(prescrip.PrName, sGeneralQ, ckPrescripQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(prescrip.PrescripContent, sGeneralQ, ckPrescripContentQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                                if (ok2s == 1 && mylist.Contains(prescrip) == false) mylist.Add(prescrip);
                            }
                        }
                        else
                        {
                            foreach (XDGDrugUsagePrescrip prescrip in prscGrp.aDrugUsagePrescrip)
                            {
                                int ok1s = -1;
                                if (QueryFilter_SF.MatchStr(prescrip.PrName, tbPrescripQ.Text.Trim(), ckPrescripQ.IsChecked.Value, ref ok1s) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(prescrip.PrescripContent, tbPrescripContentQ.Text.Trim(), ckPrescripContentQ.IsChecked.Value, ref ok1s) == MatchRtn.Continue) continue;
                                if (ok1s == 1 && mylist.Contains(prescrip) == false) mylist.Add(prescrip);
                            }
                        }
                    }
                }     
            }
            foreach (XDGDrugUsagePrescrip aPrescrip in mylist)
            {
                WHelper.AddListBoxItem(ref lbResultList, "3: " + aPrescrip.IDX.ToString() + ": " + RS_ChineseMDS.RS_CasePrescription + ": " + aPrescrip.PrName, true);
            }
        }

        /// <summary>
        /// Filters drugs under every class on four fields: name, character, work and use
        /// experience, each paired with its own text box and check box. In general mode all four
        /// fields are tested against the same query text.
        /// </summary>
        private void QueryFetchUsageDrug(int iall)
        {
            string sGeneralQ = tbGeneralQ.Text.Trim();
            ObservableCollection<XDGDrugUsageDrug> mylist = new ObservableCollection<XDGDrugUsageDrug>();

            foreach (XDGDrugUsageChapter chapter in aUsageDataMgr.aXDGDrugUsageChapterList)
            {
                foreach (XDGDrugUsageSection usageSection in chapter.aDrugUsageSection)
                {
                    foreach (XDGDrugUsageClass usageClass in usageSection.aDrugUsageClass)
                    {
                        if (!String.IsNullOrEmpty(sGeneralQ))
                        {
                            foreach (XDGDrugUsageDrug aDrug in usageClass.aDrugUsageDrug)
                            {
                                int ok2s = -1;

                                // The fields are tested in this fixed order, and the flag carries
                                // over from one call to the next, so the final flag value depends
                                // on all four results.
                                if (QueryFilter_SF.MatchStr(aDrug.DgName, sGeneralQ, ckDrugQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aDrug.DgChar, sGeneralQ, ckOrganCharQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aDrug.DgWork, sGeneralQ, ckWorkQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aDrug.DgUseExperience, sGeneralQ, ckUseExperienceQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                                if (ok2s == 1 && mylist.Contains(aDrug) == false) mylist.Add(aDrug);
                            }
                        }
                        else
                        {
                            foreach (XDGDrugUsageDrug aDrug in usageClass.aDrugUsageDrug)
                            {
                                int ok1s = -1;

                                if (QueryFilter_SF.MatchStr(aDrug.DgName, tbDrugQ.Text.Trim(), ckDrugQ.IsChecked.Value, ref ok1s) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aDrug.DgChar, tbOrganCharQ.Text.Trim(), ckOrganCharQ.IsChecked.Value, ref ok1s) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aDrug.DgWork, tbWorkQ.Text.Trim(), ckWorkQ.IsChecked.Value, ref ok1s) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aDrug.DgUseExperience, tbUseExperienceQ.Text.Trim(), ckUseExperienceQ.IsChecked.Value, ref ok1s) == MatchRtn.Continue) continue;
                                if (ok1s == 1 && mylist.Contains(aDrug) == false) mylist.Add(aDrug);
                            }
                        }
                    }
                }
            }
            foreach (XDGDrugUsageDrug aDrug in mylist)
            {
                WHelper.AddListBoxItem(ref lbResultList, "3: " + aDrug.IDX.ToString() + ": " + RS_ChineseMDS.RS_Drug + ": " + aDrug.DgName, true);
            }            
        }

        /// <summary>
        /// Chapters have no text box of their own: both the name and ChapterContent are tested
        /// against the section box, and the section check box is used for both tests.
        /// </summary>
        private void QueryFetchUsageChapter(int iall)
        {
            string sGeneralQ = tbGeneralQ.Text.Trim();
            ObservableCollection<XDGDrugUsageChapter> mylist = new ObservableCollection<XDGDrugUsageChapter>();

            foreach (XDGDrugUsageChapter chapter in aUsageDataMgr.aXDGDrugUsageChapterList)
            {
                if (!String.IsNullOrEmpty(sGeneralQ))
                {
                    int ok2s = -1;
                    if (QueryFilter_SF.MatchStr(chapter.ChName, sGeneralQ, ckSectionQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(chapter.ChapterContent, sGeneralQ, ckSectionQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                    if (ok2s == 1 && mylist.Contains(chapter) == false) mylist.Add(chapter);
                }
                else
                {
                    int ok1s = -1;
                    if (QueryFilter_SF.MatchStr(chapter.ChName, tbSectionQ.Text.Trim(), ckSectionQ.IsChecked.Value, ref ok1s) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(chapter.ChapterContent, tbSectionQ.Text.Trim(), ckSectionQ.IsChecked.Value, ref ok1s) == MatchRtn.Continue) continue;
                    if (ok1s == 1 && mylist.Contains(chapter) == false) mylist.Add(chapter);
                }
            }

            foreach (XDGDrugUsageChapter chapter in mylist)
            {
                WHelper.AddListBoxItem(ref lbResultList, "0: " + chapter.IDX.ToString() + ": " + RS_ChineseMDS.RS_Chapter + ": " + chapter.ChName, true);
            }
        }

        /// <summary>
        /// Only the section name is tested, against the section box or the general query, with the
        /// section check box.
        /// </summary>
        private void QueryFetchUsageSection(int iall)
        {
            string sGeneralQ = tbGeneralQ.Text.Trim();
            ObservableCollection<XDGDrugUsageSection> mylist = new ObservableCollection<XDGDrugUsageSection>();

            foreach (XDGDrugUsageChapter chapter in aUsageDataMgr.aXDGDrugUsageChapterList)
            {
                if (!String.IsNullOrEmpty(sGeneralQ))
                {
                    foreach (XDGDrugUsageSection usageSection in chapter.aDrugUsageSection)
                    {
                        int ok2s = -1;
                        if (QueryFilter_SF.MatchStr(usageSection.SeName, sGeneralQ, ckSectionQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                        if (ok2s == 1 && mylist.Contains(usageSection) == false) mylist.Add(usageSection);
                    }
                }
                else
                {
                    foreach (XDGDrugUsageSection usageSection in chapter.aDrugUsageSection)
                    {
                        int ok1s = -1;
                        if (QueryFilter_SF.MatchStr(usageSection.SeName, tbSectionQ.Text.Trim(), ckSectionQ.IsChecked.Value, ref ok1s) == MatchRtn.Continue) continue;
                        if (ok1s == 1 && mylist.Contains(usageSection) == false) mylist.Add(usageSection);
                    }
                }
            }
            foreach (XDGDrugUsageSection usageSection in mylist)
            {
                WHelper.AddListBoxItem(ref lbResultList, "1: " + usageSection.IDX.ToString() + ": " + RS_ChineseMDS.RS_Section + ": " + usageSection.SeName, true);
            }            
        }

        /// <summary>
        /// Classes are matched by ClName alone, using the section text box and check box; matches
        /// are listed at level 2 with the style label.
        /// </summary>
        private void QueryFetchUsageClass(int iall)
        {
            string sGeneralQ = tbGeneralQ.Text.Trim();
            ObservableCollection<XDGDrugUsageClass> mylist = new ObservableCollection<XDGDrugUsageClass>();

            foreach (XDGDrugUsageChapter chapter in aUsageDataMgr.aXDGDrugUsageChapterList)
            {
                foreach (XDGDrugUsageSection usageSection in chapter.aDrugUsageSection)
                {
                    if (!String.IsNullOrEmpty(sGeneralQ))
                    {
                        foreach (XDGDrugUsageClass usageClass in usageSection.aDrugUsageClass)
                        {
                            int ok2s = -1;
                            if (QueryFilter_SF.MatchStr(usageClass.ClName, sGeneralQ, ckSectionQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                            if (ok2s == 1 && mylist.Contains(usageClass) == false) mylist.Add(usageClass);
                        }
                    }
                    else
                    {
                        foreach (XDGDrugUsageClass usageClass in usageSection.aDrugUsageClass)
                        {
                            int ok1s = -1;
                            if (QueryFilter_SF.MatchStr(usageClass.ClName, tbSectionQ.Text.Trim(), ckSectionQ.IsChecked.Value, ref ok1s) == MatchRtn.Continue) continue;
                            if (ok1s == 1 && mylist.Contains(usageClass) == false) mylist.Add(usageClass);
                        }
                    }
                }
            }
            foreach (XDGDrugUsageClass usageClass in mylist)
            {
                WHelper.AddListBoxItem(ref lbResultList, "2: " + usageClass.IDX.ToString() + ": " + RS_ChineseMDS.RS_Style + ": " + usageClass.ClName, true);
            }            
        }

        /// <summary>
        /// Summaries are tested on SuName and SummaryContent, again using the section box and check
        /// box, and are listed at level 1 as in the full dump.
        /// </summary>
        private void QueryFetchUsageSummary(int iall)
        {
            string sGeneralQ = tbGeneralQ.Text.Trim();
            ObservableCollection<XDGDrugUsageSummary> mylist = new ObservableCollection<XDGDrugUsageSummary>();

            foreach (XDGDrugUsageChapter chapter in aUsageDataMgr.aXDGDrugUsageChapterList)
            {
                if (!String.IsNullOrEmpty(sGeneralQ))
                {
                    foreach (XDGDrugUsageSummary usageSummary in chapter.aDrugUsageSummary)
                    {
                        int ok2s = -1;
                        if (QueryFilter_SF.MatchStr(usageSummary.SuName, sGeneralQ, ckSectionQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(usageSummary.SummaryContent, sGeneralQ, ckSectionQ.IsChecked.Value, ref ok2s) == MatchRtn.Continue) continue;
                        if (ok2s == 1 && mylist.Contains(usageSummary) == false) mylist.Add(usageSummary);
                    }
                }
                else
                {
                    foreach (XDGDrugUsageSummary usageSummary in chapter.aDrugUsageSummary)
                    {
                        int ok1s = -1;
                        if (QueryFilter_SF.MatchStr(usageSummary.SuName, tbSectionQ.Text.Trim(), ckSectionQ.IsChecked.Value, ref ok1s) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(usageSummary.SummaryContent, tbSectionQ.Text.Trim(), ckSectionQ.IsChecked.Value, ref ok1s) == MatchRtn.Continue) continue;
                        if (ok1s == 1 && mylist.Contains(usageSummary) == false) mylist.Add(usageSummary);
                    }
                }
            }
            foreach (XDGDrugUsageSummary usageSummary in mylist)
            {
                WHelper.AddListBoxItem(ref lbResultList, "1: " + usageSummary.IDX.ToString() + ": " + RS_ChineseMDS.RS_SymptomDetail + ": " + usageSummary.SuName, true);
            }            
        }



        /// <summary>
        /// Linear scan that returns the first filter whose IDX equals iIdx, or null when none does.
        /// </summary>
        private XQueryFilter oFindXDGDrugUsageQueryByIDX(int iIdx)
        {
            foreach (XQueryFilter drugUsageQuery in aQueryFilterList)
            {
                if (drugUsageQuery.IDX == iIdx) return drugUsageQuery;
            }
            return null;
        }

        /// <summary>
        /// Loads a saved query into the page. The combo item text has the form "IDX: name"; the
        /// part before the first colon is parsed as the index and used to find the filter.
        /// </summary>
        private void cbQueryList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbQueryList.SelectedItem == null) return;

            ComboBoxItem iBoxItem = (ComboBoxItem)cbQueryList.SelectedItem;
            // For example, "5: herbs" splits into "5" and " herbs"; after trimming, "5" parses to
            // 5.
            string[] sIdx = iBoxItem.Content.ToString().Split(':');
            int iIdx = Int32.Parse(sIdx[0].Trim());

            aQueryFilter = oFindXDGDrugUsageQueryByIDX(iIdx);

            // QString holds nine '|'-separated fields in the order that btnSave_Click writes them:
            // drug, organ character, use experience, prescription, prescription content, section,
            // case, case content, general.
            string[] fields = aQueryFilter.QString.Split('|');

            tbDrugQ.Text = fields[0].Trim();
            tbOrganCharQ.Text = fields[1].Trim();
            tbUseExperienceQ.Text = fields[2].Trim();
            tbPrescripQ.Text = fields[3].Trim();
            tbPrescripContentQ.Text = fields[4].Trim();
            tbSectionQ.Text = fields[5].Trim();
            tbCaseQ.Text = fields[6].Trim();
            tbCaseContentQ.Text = fields[7].Trim();
            tbGeneralQ.Text = fields[8].Trim();

            // A 128-character buffer of '0' is filled first, so a shorter or null AndOr string
            // leaves the remaining boxes unchecked; for example, AndOr "1" checks only ckDrugQ.
            char[] aandor = new char[128];
            for (int i = 0; i < 128; i++) aandor[i] = '0';

            if (aQueryFilter.AndOr != null)
            {
                char[] aaandor = aQueryFilter.AndOr.ToCharArray();
                for (int i = 0; i < aaandor.Length; i++)
                    aandor[i] = aaandor[i];
            }


            // Flag positions 0 to 7 map to the eight check boxes in the same order that
            // btnSave_Click writes them; for example, "10000100" checks ckDrugQ and ckSectionQ and
            // clears the other six.
            if (aandor[0] == '1') ckDrugQ.IsChecked = true; else ckDrugQ.IsChecked = false;
            if (aandor[1] == '1') ckOrganCharQ.IsChecked = true; else ckOrganCharQ.IsChecked = false;
            if (aandor[2] == '1') ckUseExperienceQ.IsChecked = true; else ckUseExperienceQ.IsChecked = false;
            if (aandor[3] == '1') ckPrescripQ.IsChecked = true; else ckPrescripQ.IsChecked = false;
            if (aandor[4] == '1') ckPrescripContentQ.IsChecked = true; else ckPrescripContentQ.IsChecked = false;
            if (aandor[5] == '1') ckSectionQ.IsChecked = true; else ckSectionQ.IsChecked = false;
            if (aandor[6] == '1') ckCaseQ.IsChecked = true; else ckCaseQ.IsChecked = false;
            if (aandor[7] == '1') ckCaseContentQ.IsChecked = true; else ckCaseContentQ.IsChecked = false;

        }

        /// <summary>
        /// Serialises the current query. Text boxes are joined by '|', and check boxes become one
        /// '0'/'1' character each, so the stored pair can be read back by
        /// cbQueryList_SelectedIndexChanged.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            String sDrugQ = tbDrugQ.Text.Trim();
            String sOrganCharQ = tbOrganCharQ.Text.Trim();
            String sUseExperienceQ = tbUseExperienceQ.Text.Trim();
            String sPrescripQ = tbPrescripQ.Text.Trim();
            String sPrescripContentQ = tbPrescripContentQ.Text.Trim();
            String sSectionQ = tbSectionQ.Text.Trim();
            String sCaseQ = tbCaseQ.Text.Trim();
            String sCaseContentQ = tbCaseContentQ.Text.Trim();
            String sGeneralQ = tbGeneralQ.Text.Trim();

            // Nine fields in a fixed order; an empty box still produces its slot, so "abc" in the
            // drug box alone gives "abc||||||||", with eight separators.
            String queryString = sDrugQ + "|" + sOrganCharQ + "|" + sUseExperienceQ + "|" + sPrescripQ + "|"
                        + sPrescripContentQ + "|" + sSectionQ + "|" + sCaseQ + "|" + sCaseContentQ + "|" + sGeneralQ;

            // GetValueOrDefault makes an unchecked or indeterminate box count as '0'. The string
            // is always eight characters long, matching positions 0 to 7 on load.
            String aandor = "";
            if (ckDrugQ.IsChecked.GetValueOrDefault()) aandor += "1"; else aandor += "0";
            if (ckOrganCharQ.IsChecked.GetValueOrDefault()) aandor += "1"; else aandor += "0";
            if (ckUseExperienceQ.IsChecked.GetValueOrDefault()) aandor += "1"; else aandor += "0";
            if (ckPrescripQ.IsChecked.GetValueOrDefault()) aandor += "1"; else aandor += "0";
            if (ckPrescripContentQ.IsChecked.GetValueOrDefault()) aandor += "1"; else aandor += "0";
            if (ckSectionQ.IsChecked.GetValueOrDefault()) aandor += "1"; else aandor += "0";
            if (ckCaseQ.IsChecked.GetValueOrDefault()) aandor += "1"; else aandor += "0";
            if (ckCaseContentQ.IsChecked.GetValueOrDefault()) aandor += "1"; else aandor += "0";

            // The name is the text after the first colon of the selected item, so "5: herbs"
            // yields "herbs"; with nothing selected, an empty name is passed.
            string sQueryName = "";
            if (cbQueryList.SelectedItem != null)
            {
                ComboBoxItem cQueryItem = (ComboBoxItem)cbQueryList.SelectedItem;
                String[] iiQ = cQueryItem.Content.ToString().Split(':');
                sQueryName = iiQ[1].Trim();
            }

            // The list is rebuilt only when the save reports success.
            if (QueryFilter_SF.SaveQueryFilter("Usage", sQueryName, queryString, aandor, aQueryFilter) == true) 
            {
                ShowQueryList();
            }
        }


        /// <summary>
        /// Sets button and label captions from the RS_ChineseMDS resource strings, adding a
        /// trailing colon to each label.
        /// </summary>
        private void ShowStaticTextStr()
        {
            btnFetch.Content = RS_ChineseMDS.RS_Fetch;
            labelSectionQ.Text = RS_ChineseMDS.RS_Section + ":";
            labelDrugQ.Text =  RS_ChineseMDS.RS_DrugQ + ":";
            labelPrescripQ.Text = RS_ChineseMDS.RS_CasePresName + ":";
            labelCaseQ.Text = RS_ChineseMDS.RS_CaseName + ":";
            labelOrganCharQ.Text = RS_ChineseMDS.RS_DaChar + ":";
            labelPrescripContentQ.Text = RS_ChineseMDS.RS_CasePrescription + ":";
            labelCaseContentQ.Text = RS_ChineseMDS.RS_CaseContent + ":";
            labelWorkQ.Text =  RS_ChineseMDS.RS_DaWork + ":";
            labelUseExperienceQ.Text = RS_ChineseMDS.RS_Experience + ":";
            labelGeneralQ.Text =  RS_ChineseMDS.RS_GeneralQuery + ":";
            btnFetchAll.Content = RS_ChineseMDS.RS_FetchAll;
            labelQ.Text = RS_ChineseMDS.RS_Query + ":";
            btnSave.Content = RS_ChineseMDS.RS_Save;
        }

        private void btnClearAll_Click(object sender, RoutedEventArgs e)
        {
            ClearQueryValues();
        }

        /// <summary>
        /// Empties all ten query text boxes, including tbWorkQ; check boxes and combo selections
        /// keep their state.
        /// </summary>
        private void ClearQueryValues()
        {
            tbCaseContentQ.Text = "";
            tbCaseQ.Text = "";
            tbDrugQ.Text = "";
            tbGeneralQ.Text = "";
            tbOrganCharQ.Text = "";
            tbPrescripContentQ.Text = "";
            tbPrescripQ.Text = "";
            tbSectionQ.Text = "";
            tbUseExperienceQ.Text = "";
            tbWorkQ.Text = "";
        }

        /// <summary>
        /// Opens the detail view for the clicked row by parsing the "level: IDX: kind label: name"
        /// text that the fetch methods wrote.
        /// </summary>
        private void lbResultList_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (lbResultList.SelectedItem == null) return;

            ListBoxItem iBoxItem = (ListBoxItem)lbResultList.SelectedItem;
            // Only segments 1 and 2 are read, so a colon inside the record's name does not shift
            // them. Int32.Parse accepts the surrounding spaces in " 42 " by default.
            string[] sIdx = iBoxItem.Content.ToString().Split(':');
            int iIdx = Int32.Parse(sIdx[1]);
            string sidx = sIdx[2].Trim();

            // The trimmed kind label is mapped by the manager to a type code from 0 to 8, which
            // selects both the data panel and the show method below.
            int iO = aUsageDataMgr.GetOTypeX(sidx);

            UsageDataCtrl.SetDataPanel(iO);

            // Codes 0 to 8 select chapter, section, prescription group, prescription, class, drug,
            // case type, case and summary in turn; any other code sets the panel but shows no
            // record.
            if(iO==0)
            {
                UsageDataCtrl.XShowChapterByIdx(iIdx);                
            }
            else if(iO==1)
            {
                UsageDataCtrl.XShowSectionByIdx(iIdx);
            }
            else if(iO==2)
            {
                UsageDataCtrl.XShowPrescripGrpByIdx(iIdx);
            }
            else if(iO==3)
            {
                UsageDataCtrl.XShowPrescripByIdx(iIdx);
            }
            else if(iO==4)
            {
                UsageDataCtrl.XShowClassByIdx(iIdx);
            }
            else if(iO==5)
            {
                UsageDataCtrl.XShowDrugByIdx(iIdx);
            }
            else if(iO==6)
            {
                UsageDataCtrl.XShowCaseTypeByIdx(iIdx);
            }
            else if(iO==7)
            {
                UsageDataCtrl.XShowCaseByIdx(iIdx);
            }
            else if(iO==8)
            {
                UsageDataCtrl.XShowSummaryByIdx(iIdx);
            }
        }

        /// <summary>
        /// Empties the track combo through the helper, removing the navigation history held in
        /// cbTrack.
        /// </summary>
        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }

        /// <summary>
        /// Track items have the form "page: code"; both parts are parsed and handed to
        /// UsageDataCtrl.ShowUsageData.
        /// </summary>
        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When GlobalVarX.tp.iSelectAble is 0, selection changes are ignored, so items can be
            // added or selected programmatically without triggering navigation.
            if (GlobalVarX.tp.iSelectAble == 0) return;

            if (cbTrack.SelectedItem == null) return;

            ComboBoxItem cItem = (ComboBoxItem)cbTrack.SelectedItem;
            string[] iiQ = cItem.Content.ToString().Split(':');
            int ipage = Int32.Parse(iiQ[0].Trim());
            int iO = Int32.Parse(iiQ[1].Trim());

            UsageDataCtrl.ShowUsageData(ipage, iO);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // With an empty list, SelectedIndex is -1 and Count - 1 is also -1, so the method
            // returns; otherwise the selection moves forward one item and fires
            // cbTrack_SelectionChanged.
            if (cbTrack.SelectedIndex >= (cbTrack.Items.Count - 1)) return;
            cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the first item; with no selection (-1) it also returns, so the index never
            // goes below zero.
            if (cbTrack.SelectedIndex <= 0) return;
            cbTrack.SelectedIndex--;
        }

        /// <summary>
        /// Copies the master box's state, which may be null for an indeterminate box, to all nine
        /// field check boxes, including ckWorkQ.
        /// </summary>
        private void ckCheckAll_Click(object sender, RoutedEventArgs e)
        {
            ckCaseContentQ.IsChecked = ckCheckAll.IsChecked;
            ckCaseQ.IsChecked = ckCheckAll.IsChecked;
            ckDrugQ.IsChecked = ckCheckAll.IsChecked;
            ckOrganCharQ.IsChecked = ckCheckAll.IsChecked;
            ckPrescripContentQ.IsChecked = ckCheckAll.IsChecked;
            ckPrescripQ.IsChecked = ckCheckAll.IsChecked;
            ckSectionQ.IsChecked = ckCheckAll.IsChecked;
            ckUseExperienceQ.IsChecked = ckCheckAll.IsChecked;
            ckWorkQ.IsChecked = ckCheckAll.IsChecked;
        }
    }
}
