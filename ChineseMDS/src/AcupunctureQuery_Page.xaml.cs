/*
 * Acupuncture search page: text boxes and checkboxes hold criteria for records in four groups
 * (path entries, points, cure parts and case studies). One button lists every record; the other
 * lists only records that pass a chain of QueryFilter_SF.MatchStr tests on their fields. Each hit
 * becomes a 'panel: label: IDX: name' line in lbResultList, and a click on a line parses that text
 * back and hands the panel number, IDX and the item's Tag to AcupunctureDataCtrl. Criteria can be
 * saved as a named filter, packed as a '|'-joined text string plus a '0'/'1' flag string, and
 * reloaded from cbQueryList in the same field order. The page and its data control share one
 * AcupunctureDataMgr, whose chapter lists every search walks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Com.Torvilio.Drug_WCF;
using System.Collections.ObjectModel;
using Com.Torvilio.Acupuncture_WCF;
using System.Collections.Generic;

namespace ChineseMDS
{
    public partial class AcupunctureQuery_Page : UserControl
    {
        public int iRtn;
        public string sRtnStr;
        /// <summary>
        /// Created with the page and handed to AcupunctureDataCtrl in the constructor, so the
        /// control and the search methods here read the same object; FetchAcupuncture() calls Init
        /// on it when the page loads.
        /// </summary>
        public AcupunctureDataMgr aAcupunctureDataMgr = new AcupunctureDataMgr();
        /// <summary>
        /// Filter last picked in cbQueryList, or the empty object made here if none was picked;
        /// btnSave_Click passes it to SaveQueryFilter. The lookup in
        /// cbQueryList_SelectedIndexChanged may set it to null, which the check after that lookup
        /// allows for.
        /// </summary>
        public XQueryFilter aQueryFilter = new XQueryFilter();
        /// <summary>
        /// Saved 'Acupuncture' filters as returned by ShowQueryFilterList; the number before ':' in
        /// a cbQueryList entry is looked up in this collection.
        /// </summary>
        public ObservableCollection<XQueryFilter> aQueryFilterList = new ObservableCollection<XQueryFilter>();

        /// <summary>
        /// InitializeComponent must run before ShowStaticTextStr, because ShowStaticTextStr writes
        /// to the labels, tabs and buttons that InitializeComponent creates.
        /// </summary>
        public AcupunctureQuery_Page()
        {
            WHelper.XSupport_LogInfo("AcupunctureQuery_Page", "Starting");
            InitializeComponent();
            ShowStaticTextStr();

            // Init gets null for all five arguments. The next line then gives the control this
            // page's data manager and sets sParent to the page's full type name, which here is
            // 'ChineseMDS.AcupunctureQuery_Page'.
            this.AcupunctureDataCtrl.Init(null, null, null, null, null);
            this.AcupunctureDataCtrl.aAcupunctureDataMgr = this.aAcupunctureDataMgr; this.AcupunctureDataCtrl.sParent = this.GetType().ToString();
        }

        /// <summary>
        /// Load order: empty all criteria, let the data control set up its panels, fill the
        /// saved-filter list, then initialise the data and show the overview panel. No search runs
        /// on load, so lbResultList starts empty.
        /// </summary>
        private void AcupunctureQuery_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Starts from blank boxes and unchecked field checkboxes, whatever the XAML defaults
            // are.
            ClearQueryFields();
            this.AcupunctureDataCtrl.SetupPanelList();
            ShowQueryList();
            FetchAcupuncture();
        }
        /// <summary>
        /// Parameterless overload used on load. It calls Init on the shared data manager and shows
        /// the panel named ACAcuOverViewChapter. It adds nothing to lbResultList; the int overload
        /// further down does the searching.
        /// </summary>
        public void FetchAcupuncture()
        {
            aAcupunctureDataMgr.Init();
            this.AcupunctureDataCtrl.SetDataPanel("ACAcuOverViewChapter");
        }

        /// <summary>
        /// Empties cbQueryList, then hands it to ShowQueryFilterList with the 'Acupuncture' key.
        /// The collection that call returns replaces aQueryFilterList, so later number lookups in
        /// the selection handler use the list as it was reloaded.
        /// </summary>
        private void ShowQueryList()
        {
            this.cbQueryList.Items.Clear();
            this.aQueryFilterList = QueryFilter_SF.ShowQueryFilterList("Acupuncture", this.cbQueryList);
        }

        /// <summary>
        /// Loads a saved filter into the form. Entries are read as 'number: name'. A blank entry
        /// clears the form, and the number is looked up with FindQueryFilter. Only a filter that is
        /// found and has an IDX above 0 changes any box or checkbox; otherwise the form keeps what
        /// it had.
        /// </summary>
        private void cbQueryList_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null selection returns early. The cast below also needs every item in cbQueryList
            // to be a ComboBoxItem.
            if (this.cbQueryList.SelectedItem == null) { return; }
            ComboBoxItem tcbi = (ComboBoxItem)this.cbQueryList.SelectedItem;
            // A blank entry (after trimming) stands for "no filter" and resets every box and
            // checkbox before returning.
            if (tcbi.Content.ToString().Trim() == "")
            {
                ClearQueryFields();
                return;
            }
            // Split on ':' so that part 0 is the filter number; for an entry '12: My search',
            // tstrs[0] is '12'.
            string[] tstrs = tcbi.Content.ToString().Split(new char[] { ':' });
            // Int32.Parse needs an integer before the first ':' after trimming; other text there
            // throws FormatException.
            int idx = Int32.Parse(tstrs[0].Trim());
            this.aQueryFilter = QueryFilter_SF.FindQueryFilter(this.aQueryFilterList, idx);
            // Both the null check and IDX > 0 must hold; a filter with IDX 0 or less is treated as
            // not found and leaves the form untouched.
            if (this.aQueryFilter != null && this.aQueryFilter.IDX > 0)
            {
                // QString holds 29 box values joined by '|' in the order btnSave_Click writes
                // them: part 0 is the general box, parts 1–7 the path boxes, 8–14 the point boxes,
                // 15–21 the cure boxes and 22–28 the case study boxes. Fewer than 29 parts makes
                // fields[k++] throw IndexOutOfRangeException, and parts beyond 29 are ignored.
                string[] fields = this.aQueryFilter.QString.Split(new char[] { '|' });
                // k walks the split parts in step with the fixed order below. Moving one
                // assignment here without moving its part in btnSave_Click shifts every later
                // field by one.
                int k = 0;
                // 1#以上由本page控制
                this.tbQGeneral.Text = fields[k++].Trim();
                // 2#
                this.tbQPathEachSubSection.Text = fields[k++].Trim();
                this.tbQPathEachPart.Text = fields[k++].Trim();
                this.tbQPathEachJinCirculate.Text = fields[k++].Trim();
                this.tbQPathEachJinBasePoint.Text = fields[k++].Trim();
                this.tbQPathEachJinExplain.Text = fields[k++].Trim();
                this.tbQPathEachJinJoinPoint.Text = fields[k++].Trim();
                this.tbQPathEachJinSymptom.Text = fields[k++].Trim();
                // 3#
                this.tbQPointEachPEPName.Text = fields[k++].Trim();
                this.tbQPointEachPEPNote.Text = fields[k++].Trim();
                this.tbQPointEachPEPFunction.Text = fields[k++].Trim();
                this.tbQPointEachPEPMainCure.Text = fields[k++].Trim();
                this.tbQPointEachPEPFixPoint.Text = fields[k++].Trim();
                this.tbQPointEachPEPPair.Text = fields[k++].Trim();
                this.tbQPointEachPEPExperience.Text = fields[k++].Trim();
                // 4#
                this.tbQCureEachSubSection.Text = fields[k++].Trim();
                this.tbQCureEachPart.Text = fields[k++].Trim();
                this.tbQCureEachPartContent.Text = fields[k++].Trim();
                this.tbQCureEachEffective.Text = fields[k++].Trim();
                this.tbQCureEachDiagnosis.Text = fields[k++].Trim();
                this.tbQCureEachPrescription.Text = fields[k++].Trim();
                this.tbQCureEachPresTheory.Text = fields[k++].Trim();
                // 5#
                this.tbQCaseStudyCasePatient.Text = fields[k++].Trim();
                this.tbQCaseStudyCaseIdentify.Text = fields[k++].Trim();
                this.tbQCaseStudyCaseDescription.Text = fields[k++].Trim();
                this.tbQCaseStudyCaseCheck.Text = fields[k++].Trim();
                this.tbQCaseStudyCaseSickHistory.Text = fields[k++].Trim();
                this.tbQCaseStudyCaseCureRule.Text = fields[k++].Trim();
                this.tbQCaseStudyCaseSelectPoint.Text = fields[k++].Trim();
                // Flags start as all '0', so a null or short AndOr leaves every later checkbox
                // unchecked. For example, AndOr '101' checks ckQPathEachSubSection and
                // ckQPathEachJinCirculate and clears all the others.
                char[] flags = new char[128];for (int i = 0; i < 128; i++) flags[i] = '0';
                // Copies AndOr one char per position from index 0. An AndOr longer than 128 chars
                // runs past flags and throws IndexOutOfRangeException.
                if (this.aQueryFilter.AndOr != null) { char[] andOr = this.aQueryFilter.AndOr.ToCharArray(); for (int i = 0; i < andOr.Length; i++) flags[i] = andOr[i]; }
                // The flag string has no position for the general box, so k restarts at 0 instead
                // of following the text index. Positions 0–6 are the path checkboxes, in the same
                // order as tandor in btnSave_Click.
                k = 0;
                // Only the char '1' checks a box; '0', padding or any other char unchecks it.
                if (flags[k++] == '1') this.ckQPathEachSubSection.IsChecked = true; else this.ckQPathEachSubSection.IsChecked = false;
                if (flags[k++] == '1') this.ckQPathEachPart.IsChecked = true; else this.ckQPathEachPart.IsChecked = false;
                if (flags[k++] == '1') this.ckQPathEachJinCirculate.IsChecked = true; else this.ckQPathEachJinCirculate.IsChecked = false;
                if (flags[k++] == '1') this.ckQPathEachJinBasePoint.IsChecked = true; else this.ckQPathEachJinBasePoint.IsChecked = false;
                if (flags[k++] == '1') this.ckQPathEachJinExplain.IsChecked = true; else this.ckQPathEachJinExplain.IsChecked = false;
                if (flags[k++] == '1') this.ckQPathEachJinJoinPoint.IsChecked = true; else this.ckQPathEachJinJoinPoint.IsChecked = false;
                if (flags[k++] == '1') this.ckQPathEachJinSymptom.IsChecked = true; else this.ckQPathEachJinSymptom.IsChecked = false;
                // 3#
                if (flags[k++] == '1') this.ckQPointEachPEPName.IsChecked = true; else this.ckQPointEachPEPName.IsChecked = false;
                if (flags[k++] == '1') this.ckQPointEachPEPNote.IsChecked = true; else this.ckQPointEachPEPNote.IsChecked = false;
                if (flags[k++] == '1') this.ckQPointEachPEPFunction.IsChecked = true; else this.ckQPointEachPEPFunction.IsChecked = false;
                if (flags[k++] == '1') this.ckQPointEachPEPMainCure.IsChecked = true; else this.ckQPointEachPEPMainCure.IsChecked = false;
                if (flags[k++] == '1') this.ckQPointEachPEPFixPoint.IsChecked = true; else this.ckQPointEachPEPFixPoint.IsChecked = false;
                if (flags[k++] == '1') this.ckQPointEachPEPPair.IsChecked = true; else this.ckQPointEachPEPPair.IsChecked = false;
                if (flags[k++] == '1') this.ckQPointEachPEPExperience.IsChecked = true; else this.ckQPointEachPEPExperience.IsChecked = false;
                // 4#
                if (flags[k++] == '1') this.ckQCureEachSubSection.IsChecked = true; else this.ckQCureEachSubSection.IsChecked = false;
                if (flags[k++] == '1') this.ckQCureEachPart.IsChecked = true; else this.ckQCureEachPart.IsChecked = false;
                if (flags[k++] == '1') this.ckQCureEachPartContent.IsChecked = true; else this.ckQCureEachPartContent.IsChecked = false;
                if (flags[k++] == '1') this.ckQCureEachEffective.IsChecked = true; else this.ckQCureEachEffective.IsChecked = false;
                if (flags[k++] == '1') this.ckQCureEachDiagnosis.IsChecked = true; else this.ckQCureEachDiagnosis.IsChecked = false;
                if (flags[k++] == '1') this.ckQCureEachPrescription.IsChecked = true; else this.ckQCureEachPrescription.IsChecked = false;
                if (flags[k++] == '1') this.ckQCureEachPresTheory.IsChecked = true; else this.ckQCureEachPresTheory.IsChecked = false;
                // 5#
                if (flags[k++] == '1') this.ckQCaseStudyCasePatient.IsChecked = true; else this.ckQCaseStudyCasePatient.IsChecked = false;
                if (flags[k++] == '1') this.ckQCaseStudyCaseIdentify.IsChecked = true; else this.ckQCaseStudyCaseIdentify.IsChecked = false;
                if (flags[k++] == '1') this.ckQCaseStudyCaseDescription.IsChecked = true; else this.ckQCaseStudyCaseDescription.IsChecked = false;
                if (flags[k++] == '1') this.ckQCaseStudyCaseCheck.IsChecked = true; else this.ckQCaseStudyCaseCheck.IsChecked = false;
                if (flags[k++] == '1') this.ckQCaseStudyCaseSickHistory.IsChecked = true; else this.ckQCaseStudyCaseSickHistory.IsChecked = false;
                if (flags[k++] == '1') this.ckQCaseStudyCaseCureRule.IsChecked = true; else this.ckQCaseStudyCaseCureRule.IsChecked = false;
                if (flags[k++] == '1') this.ckQCaseStudyCaseSelectPoint.IsChecked = true; else this.ckQCaseStudyCaseSelectPoint.IsChecked = false;
            }
        }

        /// <summary>
        /// Filtered search: 0 selects the per-field matching branch of FetchAcupuncture(int).
        /// </summary>
        private void btnFetch_Click(object sender, RoutedEventArgs e)
        {
            FetchAcupuncture(0);
        }
        /// <summary>
        /// List everything: any value above 0 skips all matching and lists each record in every
        /// group.
        /// </summary>
        private void btnFetchAll_Click(object sender, RoutedEventArgs e)
        {
            FetchAcupuncture(1);
        }
        /// <summary>
        /// Clears the results, fills them group by group (path, point, cure, case study), then
        /// shows the count. With iall &gt; 0 every record is listed; with 0 or less, only records
        /// that pass the current criteria are listed.
        /// </summary>
        private void FetchAcupuncture(int iall)
        {
            // Each click replaces the previous results instead of adding to them.
            this.lbResultList.Items.Clear();

            if (iall > 0)
            {
                XFetchAcuPathEachALL();
                XFetchAcuPointEachALL();
                XFetchAcuCureEachALL();
                XFetchAcuCaseStudyALL();
            }
            else
            {
                XFetchAcuPathEach();
                XFetchAcuPointEach();
                XFetchAcuCureEach();
                XFetchAcuCaseStudy();
            }

            // The count is taken after all four groups are added. For example, 5 path, 12 point, 0
            // cure and 3 case study lines show '#: 20'.
            this.labelN.Content = "#: " + this.lbResultList.Items.Count.ToString();
        }

        /// <summary>
        /// Walks chapter → section → subsection and, inside each subsection, adds its Jin, Low, Dif
        /// and Jix entries in that order. Result lines therefore mix the four kinds subsection by
        /// subsection, and no repeat check is made.
        /// </summary>
        private void XFetchAcuPathEachALL()
        {
            foreach (XACAcuPathEachChapter aAcuPathEachChapter in this.aAcupunctureDataMgr.aPathEachChapterList)
            {
                foreach (XACAcuPathEachSection aAcuPathEachSection in aAcuPathEachChapter.aAcuPathEachSection)
                {
                    foreach (XACAcuPathEachSubSection aAcuPathEachSubSection in aAcuPathEachSection.aAcuPathEachSubSection)
                    {
                        foreach (XACAcuPathEachJin aAcuPathEachJin in aAcuPathEachSubSection.aAcuPathEachJin)
                        {
                            // The kind string picks both the label and the FindX lookup in
                            // Add2ResultList; the record object goes along as the last argument.
                            Add2ResultList("PathEachJin", aAcuPathEachJin.IDX, aAcuPathEachJin.JinName, aAcuPathEachJin);
                        }
                        foreach (XACAcuPathEachLow aAcuPathEachLow in aAcuPathEachSubSection.aAcuPathEachLow)
                        {
                            Add2ResultList("PathEachLow", aAcuPathEachLow.IDX, aAcuPathEachLow.LowName, aAcuPathEachLow);
                        }
                        foreach (XACAcuPathEachDif aAcuPathEachDif in aAcuPathEachSubSection.aAcuPathEachDif)
                        {
                            Add2ResultList("PathEachDif", aAcuPathEachDif.IDX, aAcuPathEachDif.DifName, aAcuPathEachDif);
                        }
                        foreach (XACAcuPathEachJix aAcuPathEachJix in aAcuPathEachSubSection.aAcuPathEachJix)
                        {
                            Add2ResultList("PathEachJix", aAcuPathEachJix.IDX, aAcuPathEachJix.JixName, aAcuPathEachJix);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Filtered path search. A subsection whose name fails the subsection test is skipped along
        /// with all its entries. Otherwise each of its four entry lists is filtered into its own
        /// collector. The collectors are written out only at the end, so results come grouped by
        /// kind (all Jin, then Low, Dif, Jix), not by subsection as in the ALL version.
        /// </summary>
        private void XFetchAcuPathEach()
        {
            // One collector per entry kind. The Find*ByFilter methods append to these and skip any
            // item already present, so repeats within a kind are listed once.
            List<XACAcuPathEachJin> tList1 = new List<XACAcuPathEachJin>();
            List<XACAcuPathEachLow> tList2 = new List<XACAcuPathEachLow>();
            List<XACAcuPathEachDif> tList3 = new List<XACAcuPathEachDif>();
            List<XACAcuPathEachJix> tList4 = new List<XACAcuPathEachJix>();
            foreach (XACAcuPathEachChapter aAcuPathEachChapter in this.aAcupunctureDataMgr.aPathEachChapterList)
            {
                foreach (XACAcuPathEachSection aAcuPathEachSection in aAcuPathEachChapter.aAcuPathEachSection)
                {
                    foreach (XACAcuPathEachSubSection aAcuPathEachSubSection in aAcuPathEachSection.aAcuPathEachSubSection)
                    {
                        // tiMatch is required by MatchStr's signature and is not read after this
                        // call; only a Continue result matters here.
                        int tiMatch = -1;
                        // The subsection name is tested against tbQPathEachSubSection with false
                        // as the flag argument.
                        if (QueryFilter_SF.MatchStr(aAcuPathEachSubSection.PathEachSubSectionName, this.tbQPathEachSubSection.Text.Trim(), false, ref tiMatch) == MatchRtn.Continue) continue;
                        this.FindPathEachJinByFilter(aAcuPathEachSubSection.aAcuPathEachJin, tList1);
                        this.FindPathEachLowByFilter(aAcuPathEachSubSection.aAcuPathEachLow, tList2);
                        this.FindPathEachDifByFilter(aAcuPathEachSubSection.aAcuPathEachDif, tList3);
                        this.FindPathEachJixByFilter(aAcuPathEachSubSection.aAcuPathEachJix, tList4);
                    }
                }
            }
            // Written out after the walk, so all four collectors are complete and free of repeats
            // before any line reaches lbResultList.
            foreach (XACAcuPathEachJin aAcuPathEachJin in tList1)
            {
                Add2ResultList("PathEachJin", aAcuPathEachJin.IDX, aAcuPathEachJin.JinName, aAcuPathEachJin);
            }
            foreach (XACAcuPathEachLow aAcuPathEachLow in tList2)
            {
                Add2ResultList("PathEachLow", aAcuPathEachLow.IDX, aAcuPathEachLow.LowName, aAcuPathEachLow);
            }
            foreach (XACAcuPathEachDif aAcuPathEachDif in tList3)
            {
                Add2ResultList("PathEachDif", aAcuPathEachDif.IDX, aAcuPathEachDif.DifName, aAcuPathEachDif);
            }
            foreach (XACAcuPathEachJix aAcuPathEachJix in tList4)
            {
                Add2ResultList("PathEachJix", aAcuPathEachJix.IDX, aAcuPathEachJix.JixName, aAcuPathEachJix);
            }
        }
        /// <summary>
        /// Appends to rList each Jin entry of aList that passes every field test. Each MatchStr
        /// call compares one entry field with one path text box, takes that field's checkbox as its
        /// flag and may update tiMatch; a Continue result drops the entry at once. The name is
        /// tested against tbQPathEachPart with false as the flag. An entry is added only when
        /// tiMatch ends at 1 and rList does not already hold it.
        /// </summary>
        public void FindPathEachJinByFilter(System.Collections.ObjectModel.ObservableCollection<XACAcuPathEachJin> aList, List<XACAcuPathEachJin> rList)
        {
            string tsGeneral = this.tbQGeneral.Text.Trim();
            foreach (XACAcuPathEachJin test in aList)
            {
                if (!string.IsNullOrEmpty(tsGeneral))
                {
                    // tiMatch starts at -1 and is passed by ref through all six calls. The value
                    // tested after the chain is whatever those calls left in it, so it is reset
                    // for each entry.
                    int tiMatch = -1;
                    if (QueryFilter_SF.MatchStr(test.JinName, this.tbQPathEachPart.Text.Trim(), false, ref tiMatch) == MatchRtn.Continue) continue;
                    // The (bool) casts need each checkbox to hold true or false; a null IsChecked
                    // would throw InvalidOperationException.
                    if (QueryFilter_SF.MatchStr(test.JinCirculate, this.tbQPathEachJinCirculate.Text.Trim(), (bool)this.ckQPathEachJinCirculate.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JinBasePoint, this.tbQPathEachJinBasePoint.Text.Trim(), (bool)this.ckQPathEachJinBasePoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JinJoinPoint, this.tbQPathEachJinJoinPoint.Text.Trim(), (bool)this.ckQPathEachJinJoinPoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JinExplain, this.tbQPathEachJinExplain.Text.Trim(), (bool)this.ckQPathEachJinExplain.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JinSymptom, this.tbQPathEachJinSymptom.Text.Trim(), (bool)this.ckQPathEachJinSymptom.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    // Contains keeps rList free of repeats within this kind; a rejected entry
                    // never reaches this line because of the earlier continue statements.
                    if (tiMatch == 1 && !rList.Contains(test)) rList.Add(test);
                }
                else
                {
                    int tiMatch = -1;
                    if (QueryFilter_SF.MatchStr(test.JinName, this.tbQPathEachPart.Text.Trim(), false, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JinCirculate, this.tbQPathEachJinCirculate.Text.Trim(), (bool)this.ckQPathEachJinCirculate.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JinBasePoint, this.tbQPathEachJinBasePoint.Text.Trim(), (bool)this.ckQPathEachJinBasePoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JinJoinPoint, this.tbQPathEachJinJoinPoint.Text.Trim(), (bool)this.ckQPathEachJinJoinPoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JinExplain, this.tbQPathEachJinExplain.Text.Trim(), (bool)this.ckQPathEachJinExplain.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JinSymptom, this.tbQPathEachJinSymptom.Text.Trim(), (bool)this.ckQPathEachJinSymptom.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (tiMatch == 1 && !rList.Contains(test)) rList.Add(test);
                }
            }
        }
        /// <summary>
        /// Applies the Jin tests to Low entries: LowName is tested against tbQPathEachPart, and the
        /// other five Low fields against the same path boxes and checkboxes. One set of path
        /// criteria therefore filters Jin, Low, Dif and Jix entries alike.
        /// </summary>
        public void FindPathEachLowByFilter(System.Collections.ObjectModel.ObservableCollection<XACAcuPathEachLow> aList, List<XACAcuPathEachLow> rList)
        {
            string tsGeneral = this.tbQGeneral.Text.Trim();
            foreach (XACAcuPathEachLow test in aList)
            {
                if (!string.IsNullOrEmpty(tsGeneral))
                {
                    int tiMatch = -1;
                    if (QueryFilter_SF.MatchStr(test.LowName, this.tbQPathEachPart.Text.Trim(), false, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.LowCirculate, this.tbQPathEachJinCirculate.Text.Trim(), (bool)this.ckQPathEachJinCirculate.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.LowBasePoint, this.tbQPathEachJinBasePoint.Text.Trim(), (bool)this.ckQPathEachJinBasePoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.LowJoinPoint, this.tbQPathEachJinJoinPoint.Text.Trim(), (bool)this.ckQPathEachJinJoinPoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.LowExplain, this.tbQPathEachJinExplain.Text.Trim(), (bool)this.ckQPathEachJinExplain.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.LowSymptom, this.tbQPathEachJinSymptom.Text.Trim(), (bool)this.ckQPathEachJinSymptom.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    // Same rule as for Jin: added only when tiMatch ends at 1 and the entry is not
                    // yet in rList.
                    if (tiMatch == 1 && !rList.Contains(test)) rList.Add(test);
                }
                else
                {
                    int tiMatch = -1;
                    if (QueryFilter_SF.MatchStr(test.LowName, this.tbQPathEachPart.Text.Trim(), false, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.LowCirculate, this.tbQPathEachJinCirculate.Text.Trim(), (bool)this.ckQPathEachJinCirculate.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.LowBasePoint, this.tbQPathEachJinBasePoint.Text.Trim(), (bool)this.ckQPathEachJinBasePoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.LowJoinPoint, this.tbQPathEachJinJoinPoint.Text.Trim(), (bool)this.ckQPathEachJinJoinPoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.LowExplain, this.tbQPathEachJinExplain.Text.Trim(), (bool)this.ckQPathEachJinExplain.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.LowSymptom, this.tbQPathEachJinSymptom.Text.Trim(), (bool)this.ckQPathEachJinSymptom.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (tiMatch == 1 && !rList.Contains(test)) rList.Add(test);
                }
            }
        }
        /// <summary>
        /// Dif version of the same filter: DifName is tested against tbQPathEachPart with a false
        /// flag, and the Circulate, BasePoint, JoinPoint, Explain and Symptom fields against the
        /// matching path boxes and checkboxes.
        /// </summary>
        public void FindPathEachDifByFilter(System.Collections.ObjectModel.ObservableCollection<XACAcuPathEachDif> aList, List<XACAcuPathEachDif> rList)
        {
            string tsGeneral = this.tbQGeneral.Text.Trim();
            foreach (XACAcuPathEachDif test in aList)
            {
                if (!string.IsNullOrEmpty(tsGeneral))
                {
                    int tiMatch = -1;
                    if (QueryFilter_SF.MatchStr(test.DifName, this.tbQPathEachPart.Text.Trim(), false, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.DifCirculate, this.tbQPathEachJinCirculate.Text.Trim(), (bool)this.ckQPathEachJinCirculate.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.DifBasePoint, this.tbQPathEachJinBasePoint.Text.Trim(), (bool)this.ckQPathEachJinBasePoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.DifJoinPoint, this.tbQPathEachJinJoinPoint.Text.Trim(), (bool)this.ckQPathEachJinJoinPoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.DifExplain, this.tbQPathEachJinExplain.Text.Trim(), (bool)this.ckQPathEachJinExplain.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.DifSymptom, this.tbQPathEachJinSymptom.Text.Trim(), (bool)this.ckQPathEachJinSymptom.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    // A Dif entry that passes all six tests is collected once, however many times
                    // it is reached.
                    if (tiMatch == 1 && !rList.Contains(test)) rList.Add(test);
                }
                else
                {
                    int tiMatch = -1;
                    if (QueryFilter_SF.MatchStr(test.DifName, this.tbQPathEachPart.Text.Trim(), false, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.DifCirculate, this.tbQPathEachJinCirculate.Text.Trim(), (bool)this.ckQPathEachJinCirculate.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.DifBasePoint, this.tbQPathEachJinBasePoint.Text.Trim(), (bool)this.ckQPathEachJinBasePoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.DifJoinPoint, this.tbQPathEachJinJoinPoint.Text.Trim(), (bool)this.ckQPathEachJinJoinPoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.DifExplain, this.tbQPathEachJinExplain.Text.Trim(), (bool)this.ckQPathEachJinExplain.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.DifSymptom, this.tbQPathEachJinSymptom.Text.Trim(), (bool)this.ckQPathEachJinSymptom.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (tiMatch == 1 && !rList.Contains(test)) rList.Add(test);
                }
            }
        }
        /// <summary>
        /// Jix version of the same filter, with the same six tests in the same order and the same
        /// tiMatch == 1 rule for adding.
        /// </summary>
        public void FindPathEachJixByFilter(System.Collections.ObjectModel.ObservableCollection<XACAcuPathEachJix> aList, List<XACAcuPathEachJix> rList)
        {
            string tsGeneral = this.tbQGeneral.Text.Trim();
            foreach (XACAcuPathEachJix test in aList)
            {
                if (!string.IsNullOrEmpty(tsGeneral))
                {
                    int tiMatch = -1;
                    if (QueryFilter_SF.MatchStr(test.JixName, this.tbQPathEachPart.Text.Trim(), false, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JixCirculate, this.tbQPathEachJinCirculate.Text.Trim(), (bool)this.ckQPathEachJinCirculate.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JixBasePoint, this.tbQPathEachJinBasePoint.Text.Trim(), (bool)this.ckQPathEachJinBasePoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JixJoinPoint, this.tbQPathEachJinJoinPoint.Text.Trim(), (bool)this.ckQPathEachJinJoinPoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JixExplain, this.tbQPathEachJinExplain.Text.Trim(), (bool)this.ckQPathEachJinExplain.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JixSymptom, this.tbQPathEachJinSymptom.Text.Trim(), (bool)this.ckQPathEachJinSymptom.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    // The Contains check works on rList as passed in, so it also catches entries
                    // added earlier from other subsections.
                    if (tiMatch == 1 && !rList.Contains(test)) rList.Add(test);
                }
                else
                {
                    int tiMatch = -1;
                    if (QueryFilter_SF.MatchStr(test.JixName, this.tbQPathEachPart.Text.Trim(), false, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JixCirculate, this.tbQPathEachJinCirculate.Text.Trim(), (bool)this.ckQPathEachJinCirculate.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JixBasePoint, this.tbQPathEachJinBasePoint.Text.Trim(), (bool)this.ckQPathEachJinBasePoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JixJoinPoint, this.tbQPathEachJinJoinPoint.Text.Trim(), (bool)this.ckQPathEachJinJoinPoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JixExplain, this.tbQPathEachJinExplain.Text.Trim(), (bool)this.ckQPathEachJinExplain.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(test.JixSymptom, this.tbQPathEachJinSymptom.Text.Trim(), (bool)this.ckQPathEachJinSymptom.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                    if (tiMatch == 1 && !rList.Contains(test)) rList.Add(test);
                }
            }
        }

        /// <summary>
        /// Lists every point entry in chapter, section, subsection order with no test, using
        /// PEPName as the display name.
        /// </summary>
        private void XFetchAcuPointEachALL()
        {
            foreach (XACAcuPointEachChapter aAcuPointEachChapter in this.aAcupunctureDataMgr.aPointEachChapterList)
            {
                foreach (XACAcuPointEachSection aAcuPointEachSection in aAcuPointEachChapter.aAcuPointEachSection)
                {
                    foreach (XACAcuPointEachSubSection aAcuPointEachSubSection in aAcuPointEachSection.aAcuPointEachSubSection)
                    {
                        foreach (XACAcuPointEachPoint aAcuPointEachPoint in aAcuPointEachSubSection.aAcuPointEachPoint)
                        {
                            Add2ResultList("PointEachPoint", aAcuPointEachPoint.IDX, aAcuPointEachPoint.PEPName, aAcuPointEachPoint);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Filtered point search with two modes. With a general query, that one text is matched
        /// against six point fields, each with its own checkbox as the flag. Without one, each
        /// field is matched against its own text box. Matches are collected without repeats, then
        /// listed in the order they were found.
        /// </summary>
        private void XFetchAcuPointEach()
        {
            // Read once before the walk, so the mode is fixed for the whole search.
            string tsGeneral = this.tbQGeneral.Text.Trim();
            List<XACAcuPointEachPoint> tList = new List<XACAcuPointEachPoint>();
            foreach (XACAcuPointEachChapter aAcuPointEachChapter in this.aAcupunctureDataMgr.aPointEachChapterList)
            {
                foreach (XACAcuPointEachSection aAcuPointEachSection in aAcuPointEachChapter.aAcuPointEachSection)
                {
                    foreach (XACAcuPointEachSubSection aAcuPointEachSubSection in aAcuPointEachSection.aAcuPointEachSubSection)
                    {
                        foreach (XACAcuPointEachPoint aAcuPointEachPoint in aAcuPointEachSubSection.aAcuPointEachPoint)
                        {
                            // General mode: with general text 'abc', the name, fix-point,
                            // function, main-cure, pair and note tests all receive 'abc', so the
                            // checkboxes are the only per-field difference.
                            if (!string.IsNullOrEmpty(tsGeneral))
                            {
                                int tiMatch = -1;
                                if (QueryFilter_SF.MatchStr(aAcuPointEachPoint.PEPName, tsGeneral, (bool)this.ckQPointEachPEPName.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuPointEachPoint.PEPFixPoint, tsGeneral, (bool)this.ckQPointEachPEPFixPoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuPointEachPoint.PEPFunction, tsGeneral, (bool)this.ckQPointEachPEPFunction.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuPointEachPoint.PEPMainCure, tsGeneral, (bool)this.ckQPointEachPEPMainCure.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuPointEachPoint.PEPPair, tsGeneral, (bool)this.ckQPointEachPEPPair.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuPointEachPoint.PEPNote, tsGeneral, (bool)this.ckQPointEachPEPNote.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (tiMatch == 1 && !tList.Contains(aAcuPointEachPoint)) tList.Add(aAcuPointEachPoint);
                            }
                            else
                            {
                                // Per-field mode runs the same six fields in the same order, so
                                // switching modes only changes which text each field is compared
                                // with.
                                int tiMatch = -1;
                                if (QueryFilter_SF.MatchStr(aAcuPointEachPoint.PEPName, this.tbQPointEachPEPName.Text.Trim(), (bool)this.ckQPointEachPEPName.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuPointEachPoint.PEPFixPoint, this.tbQPointEachPEPFixPoint.Text.Trim(), (bool)this.ckQPointEachPEPFixPoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuPointEachPoint.PEPFunction, this.tbQPointEachPEPFunction.Text.Trim(), (bool)this.ckQPointEachPEPFunction.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuPointEachPoint.PEPMainCure, this.tbQPointEachPEPMainCure.Text.Trim(), (bool)this.ckQPointEachPEPMainCure.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuPointEachPoint.PEPPair, this.tbQPointEachPEPPair.Text.Trim(), (bool)this.ckQPointEachPEPPair.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuPointEachPoint.PEPNote, this.tbQPointEachPEPNote.Text.Trim(), (bool)this.ckQPointEachPEPNote.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (tiMatch == 1 && !tList.Contains(aAcuPointEachPoint)) tList.Add(aAcuPointEachPoint);
                            }
                        }
                    }
                }
            }

            // Added after the walk, so tList's Contains check drops repeats before anything
            // reaches lbResultList.
            foreach (XACAcuPointEachPoint aAcuPointEachPoint in tList)
            {
                Add2ResultList("PointEachPoint", aAcuPointEachPoint.IDX, aAcuPointEachPoint.PEPName, aAcuPointEachPoint);
            }
        }

        /// <summary>
        /// Lists every cure part with no test. 'CureEachPart' has no branch of its own in
        /// Add2ResultList, so these lines get that method's default label, RS_CureEach.
        /// </summary>
        private void XFetchAcuCureEachALL()
        {
            foreach (XACAcuCureEachChapter aAcuCureEachChapter in this.aAcupunctureDataMgr.aCureEachChapterList)
            {
                foreach (XACAcuCureEachSection aAcuCureEachSection in aAcuCureEachChapter.aAcuCureEachSection)
                {
                    foreach (XACAcuCureEachSubSection aAcuCureEachSubSection in aAcuCureEachSection.aAcuCureEachSubSection)
                    {
                        foreach (XACAcuCureEachPart aAcuCureEachPart in aAcuCureEachSubSection.aAcuCureEachPart)
                        {
                            Add2ResultList("CureEachPart", aAcuCureEachPart.IDX, aAcuCureEachPart.CureEachPartName, aAcuCureEachPart);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Cure-part search, with the same two modes as the point search. The first test reads the
        /// enclosing subsection's name with ckQCureEachSubSection as the flag, so a part can be
        /// rejected through its subsection. That test sits inside the part loop, so it runs again
        /// for each part.
        /// </summary>
        private void XFetchAcuCureEach()
        {
            string tsGeneral = this.tbQGeneral.Text.Trim();
            List<XACAcuCureEachPart> tList = new List<XACAcuCureEachPart>();
            foreach (XACAcuCureEachChapter aAcuCureEachChapter in this.aAcupunctureDataMgr.aCureEachChapterList)
            {
                foreach (XACAcuCureEachSection aAcuCureEachSection in aAcuCureEachChapter.aAcuCureEachSection)
                {
                    foreach (XACAcuCureEachSubSection aAcuCureEachSubSection in aAcuCureEachSection.aAcuCureEachSubSection)
                    {
                        foreach (XACAcuCureEachPart aAcuCureEachPart in aAcuCureEachSubSection.aAcuCureEachPart)
                        {
                            if (!string.IsNullOrEmpty(tsGeneral))
                            {
                                int tiMatch = -1;
                                // General mode: the general text goes to the subsection name and
                                // to all six part fields, each with its own checkbox.
                                if (QueryFilter_SF.MatchStr(aAcuCureEachSubSection.CureEachSubSectionName, tsGeneral, (bool)this.ckQCureEachSubSection.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCureEachPart.CureEachPartName, tsGeneral, (bool)this.ckQCureEachPart.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCureEachPart.CureEachPartContent, tsGeneral, (bool)this.ckQCureEachPartContent.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCureEachPart.CureEachEffective, tsGeneral, (bool)this.ckQCureEachEffective.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCureEachPart.CureEachDiagnosis, tsGeneral, (bool)this.ckQCureEachDiagnosis.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCureEachPart.CureEachPrescription, tsGeneral, (bool)this.ckQCureEachPrescription.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCureEachPart.CureEachPresTheory, tsGeneral, (bool)this.ckQCureEachPresTheory.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (tiMatch == 1 && !tList.Contains(aAcuCureEachPart)) tList.Add(aAcuCureEachPart);
                            }
                            else
                            {
                                int tiMatch = -1;
                                // Per-field mode: the subsection name is compared with
                                // tbQCureEachSubSection, and each part field with its own box.
                                if (QueryFilter_SF.MatchStr(aAcuCureEachSubSection.CureEachSubSectionName, this.tbQCureEachSubSection.Text.Trim(), (bool)this.ckQCureEachSubSection.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCureEachPart.CureEachPartName, this.tbQCureEachPart.Text.Trim(), (bool)this.ckQCureEachPart.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCureEachPart.CureEachPartContent, this.tbQCureEachPartContent.Text.Trim(), (bool)this.ckQCureEachPartContent.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCureEachPart.CureEachEffective, this.tbQCureEachEffective.Text.Trim(), (bool)this.ckQCureEachEffective.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCureEachPart.CureEachDiagnosis, this.tbQCureEachDiagnosis.Text.Trim(), (bool)this.ckQCureEachDiagnosis.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCureEachPart.CureEachPrescription, this.tbQCureEachPrescription.Text.Trim(), (bool)this.ckQCureEachPrescription.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCureEachPart.CureEachPresTheory, this.tbQCureEachPresTheory.Text.Trim(), (bool)this.ckQCureEachPresTheory.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (tiMatch == 1 && !tList.Contains(aAcuCureEachPart)) tList.Add(aAcuCureEachPart);
                            }
                        }
                    }
                }
            }

            // Lines appear in tList order, which is the order the walk first accepted each part.
            foreach (XACAcuCureEachPart aAcuCureEachPart in tList)
            {
                Add2ResultList("CureEachPart", aAcuCureEachPart.IDX, aAcuCureEachPart.CureEachPartName, aAcuCureEachPart);
            }
        }

        /// <summary>
        /// Lists every case study. The display name joins patient and identify with ': ', which
        /// adds colons after the IDX part of the line; lbResultList_MouseLeftButtonUp reads only
        /// parts 0 and 2, so those extra colons do not change what it parses.
        /// </summary>
        private void XFetchAcuCaseStudyALL()
        {
            foreach (XACAcuCaseStudyChapter aAcuCaseStudyChapter in this.aAcupunctureDataMgr.aCaseStudyChapterList)
            {
                foreach (XACAcuCaseStudySection aAcuCaseStudySection in aAcuCaseStudyChapter.aAcuCaseStudySection)
                {
                    foreach (XACAcuCaseStudySubSection aAcuCaseStudySubSection in aAcuCaseStudySection.aAcuCaseStudySubSection)
                    {
                        foreach (XACAcuCaseStudyCase aAcuCaseStudyCase in aAcuCaseStudySubSection.aAcuCaseStudyCase)
                        {
                            Add2ResultList("CaseStudyCase", aAcuCaseStudyCase.IDX, aAcuCaseStudyCase.CaseStudyCasePatient + ": " + aAcuCaseStudyCase.CaseStudyCaseIdentify, aAcuCaseStudyCase);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Case-study search in the same two modes. Seven fields are tested in the order patient,
        /// description, sick history, check, identify, cure rule, select point. That test order is
        /// separate from the saved-filter layout, which follows the order in btnSave_Click.
        /// </summary>
        private void XFetchAcuCaseStudy()
        {
            string tsGeneral = this.tbQGeneral.Text.Trim();
            List<XACAcuCaseStudyCase> tList = new List<XACAcuCaseStudyCase>();
            foreach (XACAcuCaseStudyChapter aAcuCaseStudyChapter in this.aAcupunctureDataMgr.aCaseStudyChapterList)
            {
                foreach (XACAcuCaseStudySection aAcuCaseStudySection in aAcuCaseStudyChapter.aAcuCaseStudySection)
                {
                    foreach (XACAcuCaseStudySubSection aAcuCaseStudySubSection in aAcuCaseStudySection.aAcuCaseStudySubSection)
                    {
                        foreach (XACAcuCaseStudyCase aAcuCaseStudyCase in aAcuCaseStudySubSection.aAcuCaseStudyCase)
                        {
                            // General mode: the general text goes to all seven case fields, each
                            // with its own checkbox as the flag.
                            if (!string.IsNullOrEmpty(tsGeneral))
                            {
                                int tiMatch = -1;
                                if (QueryFilter_SF.MatchStr(aAcuCaseStudyCase.CaseStudyCasePatient, tsGeneral, (bool)this.ckQCaseStudyCasePatient.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCaseStudyCase.CaseStudyCaseDescription, tsGeneral, (bool)this.ckQCaseStudyCaseDescription.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCaseStudyCase.CaseStudyCaseSickHistory, tsGeneral, (bool)this.ckQCaseStudyCaseSickHistory.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCaseStudyCase.CaseStudyCaseCheck, tsGeneral, (bool)this.ckQCaseStudyCaseCheck.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCaseStudyCase.CaseStudyCaseIdentify, tsGeneral, (bool)this.ckQCaseStudyCaseIdentify.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCaseStudyCase.CaseStudyCaseCureRule, tsGeneral, (bool)this.ckQCaseStudyCaseCureRule.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCaseStudyCase.CaseStudyCaseSelectPoint, tsGeneral, (bool)this.ckQCaseStudyCaseSelectPoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (tiMatch == 1 && !tList.Contains(aAcuCaseStudyCase)) tList.Add(aAcuCaseStudyCase);
                            }
                            else
                            {
                                // Per-field mode: each case field is compared with its own text
                                // box; tiMatch is again reset for every case.
                                int tiMatch = -1;
                                if (QueryFilter_SF.MatchStr(aAcuCaseStudyCase.CaseStudyCasePatient, this.tbQCaseStudyCasePatient.Text.Trim(), (bool)this.ckQCaseStudyCasePatient.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCaseStudyCase.CaseStudyCaseDescription, this.tbQCaseStudyCaseDescription.Text.Trim(), (bool)this.ckQCaseStudyCaseDescription.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCaseStudyCase.CaseStudyCaseSickHistory, this.tbQCaseStudyCaseSickHistory.Text.Trim(), (bool)this.ckQCaseStudyCaseSickHistory.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCaseStudyCase.CaseStudyCaseCheck, this.tbQCaseStudyCaseCheck.Text.Trim(), (bool)this.ckQCaseStudyCaseCheck.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCaseStudyCase.CaseStudyCaseIdentify, this.tbQCaseStudyCaseIdentify.Text.Trim(), (bool)this.ckQCaseStudyCaseIdentify.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCaseStudyCase.CaseStudyCaseCureRule, this.tbQCaseStudyCaseCureRule.Text.Trim(), (bool)this.ckQCaseStudyCaseCureRule.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (QueryFilter_SF.MatchStr(aAcuCaseStudyCase.CaseStudyCaseSelectPoint, this.tbQCaseStudyCaseSelectPoint.Text.Trim(), (bool)this.ckQCaseStudyCaseSelectPoint.IsChecked, ref tiMatch) == MatchRtn.Continue) continue;
                                if (tiMatch == 1 && !tList.Contains(aAcuCaseStudyCase)) tList.Add(aAcuCaseStudyCase);
                            }
                        }
                    }
                }
            }

            // Uses the same 'patient: identify' display name as the ALL listing, so both buttons
            // show a case the same way.
            foreach (XACAcuCaseStudyCase aAcuCaseStudyCase in tList)
            {
                Add2ResultList("CaseStudyCase", aAcuCaseStudyCase.IDX, aAcuCaseStudyCase.CaseStudyCasePatient + ": " + aAcuCaseStudyCase.CaseStudyCaseIdentify, aAcuCaseStudyCase);
            }
        }

        /// <summary>
        /// Builds one result line 'i0: label: idx: name' and passes the record object to
        /// AddListBoxItem with it. i0 is what panelNameList.FindX returns for stype, and the click
        /// handler hands it back as the panel type. The label is a resource string chosen by stype,
        /// with RS_CureEach for any type not named below.
        /// </summary>
        private void Add2ResultList(string stype, int idx, string sname, object aObject)
        {
            int i0 = this.AcupunctureDataCtrl.panelNameList.FindX(stype);
            // Default label, used for 'CureEachPart' and any other stype not matched by the chain
            // below.
            string ss = RS_ChineseMDS.RS_CureEach;
            if (stype == "CaseStudyCase") ss = RS_ChineseMDS.RS_Case;
            else if (stype == "PointEachPoint") ss = RS_ChineseMDS.RS_ACUPoint;
            else if (stype == "PathEachJin") ss = RS_ChineseMDS.RS_AcuJin;
            else if (stype == "PathEachLow") ss = RS_ChineseMDS.RS_Low;
            else if (stype == "PathEachDif") ss = RS_ChineseMDS.RS_Dif;
            else if (stype == "PathEachJix") ss = RS_ChineseMDS.RS_Jix;
            // Example: stype 'PointEachPoint', a FindX result of 2, idx 15 and name N give '2:
            // <RS_ACUPoint>: 15: N'. The click handler parses parts 0 and 2 of this text as
            // integers, so this layout and that parse must change together.
            WHelper.AddListBoxItem(ref this.lbResultList, i0.ToString() + ": " + ss + ": " + idx.ToString() + ": " + sname, aObject);
        }

        /// <summary>
        /// Packs the current criteria into two strings and saves them as an 'Acupuncture' filter,
        /// then reloads cbQueryList if the save succeeds. The text string joins 29 trimmed box
        /// values with '|'; the flag string has one '0' or '1' per field checkbox, 28 in all. Both
        /// orders must match the unpacking in cbQueryList_SelectedIndexChanged.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Subsection and part text, parts 1 and 2 of the saved string, right after the general
            // box.
            string ts2 = this.tbQPathEachSubSection.Text.Trim();
            string ts3 = this.tbQPathEachPart.Text.Trim();
            // Example: with only the general box set to 'abc', the result is 'abc' followed by 28
            // '|' separators with nothing between them, and splitting that back yields 29 parts,
            // the count the loader reads.
            string tsqstring
                = this.tbQGeneral.Text.Trim() + "|" // 1#
                + ts2 + "|" + ts3 
                + "|" + this.tbQPathEachJinCirculate.Text.Trim()
                + "|" + this.tbQPathEachJinBasePoint.Text.Trim() 
                + "|" + this.tbQPathEachJinExplain.Text.Trim() 
                + "|" + this.tbQPathEachJinJoinPoint.Text.Trim() 
                + "|" + this.tbQPathEachJinSymptom.Text.Trim() // 2#
                + "|" + this.tbQPointEachPEPName.Text.Trim() 
                + "|" + this.tbQPointEachPEPNote.Text.Trim() 
                + "|" + this.tbQPointEachPEPFunction.Text.Trim() 
                + "|" + this.tbQPointEachPEPMainCure.Text.Trim() 
                + "|" + this.tbQPointEachPEPFixPoint.Text.Trim() 
                + "|" + this.tbQPointEachPEPPair.Text.Trim() 
                + "|" + this.tbQPointEachPEPExperience.Text.Trim() // 3#
                + "|" + this.tbQCureEachSubSection.Text.Trim() 
                + "|" + this.tbQCureEachPart.Text.Trim() 
                + "|" + this.tbQCureEachPartContent.Text.Trim() 
                + "|" + this.tbQCureEachEffective.Text.Trim() 
                + "|" + this.tbQCureEachDiagnosis.Text.Trim() 
                + "|" + this.tbQCureEachPrescription.Text.Trim() 
                + "|" + this.tbQCureEachPresTheory.Text.Trim() // 4#
                + "|" + this.tbQCaseStudyCasePatient.Text.Trim() 
                + "|" + this.tbQCaseStudyCaseIdentify.Text.Trim() 
                + "|" + this.tbQCaseStudyCaseDescription.Text.Trim() 
                + "|" + this.tbQCaseStudyCaseCheck.Text.Trim() 
                + "|" + this.tbQCaseStudyCaseSickHistory.Text.Trim() 
                + "|" + this.tbQCaseStudyCaseCureRule.Text.Trim() 
                + "|" + this.tbQCaseStudyCaseSelectPoint.Text.Trim() // 5#
                ;
            // GetValueOrDefault writes '0' for an unchecked or null box, so the string always has
            // 28 chars. With only ckQPointEachPEPName checked it is seven '0's, a '1', then twenty
            // '0's, because the path boxes take positions 0–6.
            string tandor = "";
            if (this.ckQPathEachSubSection.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQPathEachPart.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQPathEachJinCirculate.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQPathEachJinBasePoint.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQPathEachJinExplain.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQPathEachJinJoinPoint.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQPathEachJinSymptom.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0"; // 2#
            if (this.ckQPointEachPEPName.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQPointEachPEPNote.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQPointEachPEPFunction.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQPointEachPEPMainCure.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQPointEachPEPFixPoint.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQPointEachPEPPair.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQPointEachPEPExperience.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0"; // 3#
            if (this.ckQCureEachSubSection.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQCureEachPart.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQCureEachPartContent.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQCureEachEffective.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQCureEachDiagnosis.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQCureEachPrescription.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQCureEachPresTheory.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0"; // 4#
            if (this.ckQCaseStudyCasePatient.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQCaseStudyCaseIdentify.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQCaseStudyCaseDescription.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQCaseStudyCaseCheck.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQCaseStudyCaseSickHistory.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQCaseStudyCaseCureRule.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0";
            if (this.ckQCaseStudyCaseSelectPoint.IsChecked.GetValueOrDefault()) tandor += "1"; else tandor += "0"; // 5#
            // Also stays empty when no entry is selected; SaveQueryFilter receives it together
            // with the filter object.
            string tOldName = "";
            // The name is the second ':' part of the selected entry. An entry without a ':' leaves
            // the name empty.
            if (this.cbQueryList.SelectedItem != null) { ComboBoxItem tcbi = (ComboBoxItem)this.cbQueryList.SelectedItem; string[] tstrs = tcbi.Content.ToString().Split(new char[] { ':' }); if (tstrs.Length > 1) tOldName = tstrs[1].Trim(); }
            // aQueryFilter is the filter last loaded from the list, or the initial empty object,
            // or null if the last lookup found nothing. The list is reloaded only when
            // SaveQueryFilter returns true.
            if (QueryFilter_SF.SaveQueryFilter("Acupuncture", tOldName, tsqstring, tandor, this.aQueryFilter))
            {
                ShowQueryList();
            }
        }

        /// <summary>
        /// Opens the clicked result. Parts 0 and 2 of the 'i0: label: idx: name' line become the
        /// panel type and record index, and the item's Tag is passed along. For '2: Label: 15: N'
        /// it calls ShowAcupunctureData(2, 15, tag). Both parts must parse as integers, or
        /// Int32.Parse throws FormatException.
        /// </summary>
        private void lbResultList_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.lbResultList.SelectedItem == null) return;
            ListBoxItem tlbi = (ListBoxItem)this.lbResultList.SelectedItem;
            string[] tstrs = tlbi.Content.ToString().Split(new char[] { ':' });
            int idx = Int32.Parse(tstrs[2].Trim());
            // Set before the data control is asked to show the record.
            GlobalVarX.tp.iSelectAble = 0;
            int ityp = Int32.Parse(tstrs[0].Trim());
            this.AcupunctureDataCtrl.ShowAcupunctureData(ityp, idx, tlbi.Tag);
        }

        /// <summary>
        /// Empties all 29 text boxes and unchecks all 28 field checkboxes. ckCheckAll itself is not
        /// touched, so it can stay checked while the boxes it drives are clear.
        /// </summary>
        private void ClearQueryFields()
        {
            this.tbQCaseStudyCaseCheck.Text="";
            this.tbQCaseStudyCaseCureRule.Text="";
            this.tbQCaseStudyCaseDescription.Text="";
            this.tbQCaseStudyCaseIdentify.Text="";
            this.tbQCaseStudyCasePatient.Text="";
            this.tbQCaseStudyCaseSelectPoint.Text="";
            this.tbQCaseStudyCaseSickHistory.Text="";
            this.tbQCureEachDiagnosis.Text="";
            this.tbQCureEachEffective.Text="";
            this.tbQCureEachPart.Text="";
            this.tbQCureEachPartContent.Text="";
            this.tbQCureEachPrescription.Text="";
            this.tbQCureEachPresTheory.Text="";
            this.tbQCureEachSubSection.Text="";
            this.tbQPathEachJinBasePoint.Text="";
            this.tbQPathEachJinCirculate.Text="";
            this.tbQPathEachJinExplain.Text="";
            this.tbQPathEachJinJoinPoint.Text="";
            this.tbQPathEachJinSymptom.Text="";
            this.tbQPointEachPEPExperience.Text="";
            this.tbQPointEachPEPFixPoint.Text="";
            this.tbQPointEachPEPFunction.Text="";
            this.tbQPointEachPEPMainCure.Text="";
            this.tbQPointEachPEPName.Text="";
            this.tbQPointEachPEPNote.Text="";
            this.tbQPointEachPEPPair.Text="";
            // Clearing the general box puts the point, cure and case searches into per-field mode
            // on the next fetch.
            this.tbQGeneral.Text="";
            this.tbQPathEachPart.Text="";
            this.tbQPathEachSubSection.Text="";
            this.ckQCaseStudyCaseCheck.IsChecked=false;
            this.ckQCaseStudyCaseCureRule.IsChecked=false;
            this.ckQCaseStudyCaseDescription.IsChecked=false;
            this.ckQCaseStudyCaseIdentify.IsChecked=false;
            this.ckQCaseStudyCasePatient.IsChecked=false;
            this.ckQCaseStudyCaseSelectPoint.IsChecked=false;
            this.ckQCaseStudyCaseSickHistory.IsChecked=false;
            this.ckQCureEachDiagnosis.IsChecked=false;
            this.ckQCureEachEffective.IsChecked=false;
            this.ckQCureEachPart.IsChecked=false;
            this.ckQCureEachPartContent.IsChecked=false;
            this.ckQCureEachPrescription.IsChecked=false;
            this.ckQCureEachPresTheory.IsChecked=false;
            this.ckQCureEachSubSection.IsChecked=false;
            this.ckQPathEachJinBasePoint.IsChecked=false;
            this.ckQPathEachJinCirculate.IsChecked=false;
            this.ckQPathEachJinExplain.IsChecked=false;
            this.ckQPathEachJinJoinPoint.IsChecked=false;
            this.ckQPathEachJinSymptom.IsChecked=false;
            this.ckQPointEachPEPExperience.IsChecked=false;
            this.ckQPointEachPEPFixPoint.IsChecked=false;
            this.ckQPointEachPEPFunction.IsChecked=false;
            this.ckQPointEachPEPMainCure.IsChecked=false;
            this.ckQPointEachPEPName.IsChecked=false;
            this.ckQPointEachPEPNote.IsChecked=false;
            this.ckQPointEachPEPPair.IsChecked=false;
            this.ckQPathEachPart.IsChecked=false;
            this.ckQPathEachSubSection.IsChecked=false;
        }

        /// <summary>
        /// Only the criteria change; cbQueryList's selection and the current results stay as they
        /// are.
        /// </summary>
        private void btnClearAll_Click(object sender, RoutedEventArgs e)
        {
            // 清空查询条件
            ClearQueryFields();
        }
        //Static string
        private void ShowStaticTextStr()
        {
            // Heading for the whole query area.
            this.labelQ.Text = RS_ChineseMDS.RS_Query + ":";

            // Case study labels, one per searched case field.
            this.labelQCaseStudyCasePatient.Text = RS_ChineseMDS.RS_Patient + ":";
            this.labelQCaseStudyCaseIdentify.Text = RS_ChineseMDS.RS_Diagnose+":";
            this.labelQCaseStudyCaseCheck.Text = RS_ChineseMDS.RS_PhysicalExam+":";
            this.labelQCaseStudyCaseDescription.Text = RS_ChineseMDS.RS_MainDesp+":";
            this.labelQCaseStudyCaseSickHistory.Text = RS_ChineseMDS.RS_PatHistory+ ":";
            this.labelQCaseStudyCaseCureRule.Text = RS_ChineseMDS.RS_CureRule+":";
            this.labelQCaseStudyCaseSelectPoint.Text = RS_ChineseMDS.RS_PickPoint + ":";
            this.tabCaseStudy.Header = RS_ChineseMDS.RS_AcuCaseStudy;

            // Cure labels. The subsection label reuses RS_SubSection, as the path subsection label
            // does further down.
            this.labelQCureEachSubSection.Text = RS_ChineseMDS.RS_SubSection+":";
            this.labelQCureEachPartContent.Text = RS_ChineseMDS.RS_Content+":";
            this.labelQCureEachEffective.Text = RS_ChineseMDS.RS_DrEffective + ":";
            this.labelQCureEachPart.Text = RS_ChineseMDS.RS_Part2+":";
            this.labelQCureEachDiagnosis.Text = RS_ChineseMDS.RS_Diagnosis + ":";
            this.labelQCureEachPrescription.Text = RS_ChineseMDS.RS_ACUEachPrescription+":";
            this.labelQCureEachPresTheory.Text = RS_ChineseMDS.RS_PresTheory + ":";
            this.tabCureEach.Header = RS_ChineseMDS.RS_CureEach;

            // Point labels. The note box is labelled RS_AttachNote and the experience box
            // RS_UsageExperience.
            this.labelQPointEachPEPName.Text = RS_ChineseMDS.RS_PEPName+":";
            this.labelQPointEachPEPNote.Text = RS_ChineseMDS.RS_AttachNote + ":";
            this.labelQPointEachPEPMainCure.Text = RS_ChineseMDS.RS_PEPMainCure+":";
            this.labelQPointEachPEPFunction.Text = RS_ChineseMDS.RS_PEPFunction+":";
            this.labelQPointEachPEPFixPoint.Text = RS_ChineseMDS.RS_PEPFixPoint+":";
            this.labelQPointEachPEPPair.Text = RS_ChineseMDS.RS_PEPPair+":";
            this.labelQPointEachPEPExperience.Text = RS_ChineseMDS.RS_UsageExperience + ":";
            this.tabPointEach.Header = RS_ChineseMDS.RS_PointEach;

            this.labelQPathEachSubSection.Text = RS_ChineseMDS.RS_SubSection+":";
            // The part box is labelled RS_AcuJin. The path searches test each entry's name against
            // this box, for Low, Dif and Jix entries as well as Jin.
            this.labelQPathEachPart.Text = RS_ChineseMDS.RS_AcuJin+":";
            this.labelQPathEachJinCirculate.Text = RS_ChineseMDS.RS_Circulate+":";
            this.labelQPathEachJinBasePoint.Text = RS_ChineseMDS.RS_AcuBasePoint+":";
            this.labelQPathEachJinJoinPoint.Text = RS_ChineseMDS.RS_JoinPoint+":";
            this.labelQPathEachJinExplain.Text = RS_ChineseMDS.RS_CirculateExplain+":";
            this.labelQPathEachJinSymptom.Text = RS_ChineseMDS.RS_Symptom+":";
            this.tabPathEach.Header = RS_ChineseMDS.RS_AcuPathEach;
            this.labelGeneral.Text = RS_ChineseMDS.RS_GeneralQuery + ":";

            // Button captions for the filtered search, the full listing and saving the current
            // filter.
            this.btnFetch.Content = RS_ChineseMDS.RS_Fetch;
            this.btnFetchAll.Content = RS_ChineseMDS.RS_FetchAll;
            this.btnSave.Content = RS_ChineseMDS.RS_Save;
        }
        // ckCheckAll Click
        private void ckCheckAll_Click(object sender, RoutedEventArgs e)
        {
            this.ckQCaseStudyCaseCheck.IsChecked= this.ckCheckAll.IsChecked;
            this.ckQCaseStudyCaseCureRule.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQCaseStudyCaseDescription.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQCaseStudyCaseIdentify.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQCaseStudyCasePatient.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQCaseStudyCaseSelectPoint.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQCaseStudyCaseSickHistory.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQCureEachDiagnosis.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQCureEachEffective.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQCureEachPart.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQCureEachPartContent.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQCureEachPrescription.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQCureEachPresTheory.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQCureEachSubSection.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQPathEachJinBasePoint.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQPathEachJinCirculate.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQPathEachJinExplain.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQPathEachJinJoinPoint.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQPathEachJinSymptom.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQPathEachPart.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQPathEachSubSection.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQPointEachPEPExperience.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQPointEachPEPFixPoint.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQPointEachPEPFunction.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQPointEachPEPMainCure.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQPointEachPEPName.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQPointEachPEPNote.IsChecked = this.ckCheckAll.IsChecked;
            this.ckQPointEachPEPPair.IsChecked = this.ckCheckAll.IsChecked;
        }
    }
}
