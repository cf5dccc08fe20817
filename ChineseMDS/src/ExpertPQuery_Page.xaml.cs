/*
 * Provides a search page over a chapter, section and subsection tree, plus a list of saved query
 * filters. On load the page's data manager is initialised and handed to ExpertPDataCtrl, which
 * also receives cbTrack. Fetching walks BPXDGExpertPChapterMgr.aXDGExpertPChapterList. It either
 * lists the whole tree or keeps the subsections that pass both the subsection matcher and the
 * author matcher. Saving packs the nine text boxes into a '|'-joined string and the eight
 * checkboxes into a '0'/'1' string. Selecting a saved filter unpacks both in the same order.
 * Clicking a result, or stepping through cbTrack, hands an index to ExpertPDataCtrl for display.
 */
using WelnoLio.CoreBT;
using Com.Torvilio.Drug_WCF;
using Com.Torvilio.ExpertP_WCF;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Windows.Threading;


using System.Xml.Serialization;



namespace ChineseMDS
{
    /// <summary>
    /// Interaction logic for ExpertPQuery_Page.xaml
    /// </summary>
    public partial class ExpertPQuery_Page : UserControl
    {
        /// <summary>
        /// Filled by Init when the page loads and then shared with ExpertPDataCtrl, so both work on
        /// the same data and the same selected subsection.
        /// </summary>
        public ExpertPDataMgr aExpertPDataMgr = new ExpertPDataMgr();
        /// <summary>
        /// Rebuilt by ShowQueryList each time cbQueryList is refilled, and searched by index when a
        /// saved filter is picked.
        /// </summary>
        public ObservableCollection<XQueryFilter> aQueryFilterList = new ObservableCollection<XQueryFilter>();
        /// <summary>
        /// Holds the filter last found from cbQueryList and is passed to SaveQueryFilter, so a save
        /// works with whichever filter was selected before.
        /// </summary>
        public XQueryFilter aQueryFilter = new XQueryFilter();

        public string sQueryWhere = "";

        public ExpertPQuery_Page()
        {
            // InitializeComponent must run before ShowStaticTextStr, because the labels and
            // buttons it sets exist only after that call.
            WHelper.XSupport_LogInfo("ExpertPQuery_Page", "Starting");

            InitializeComponent();
            ShowStaticTextStr();
            ExpertPDataCtrl.Init();
            // The full type name, ChineseMDS.ExpertPQuery_Page, is what ExpertPDataCtrl receives.
            ExpertPDataCtrl.sParent = this.GetType().ToString();
        }

        private void ExpertPQuery_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded event, so the per-field boxes are emptied each time the control
            // is loaded.
            ClearQueryFields();
            aExpertPDataMgr.Init();
            // The manager must be initialised before it is shared, so that ExpertPDataCtrl never
            // sees it uninitialised.
            ExpertPDataCtrl.aExpertPDataMgr = aExpertPDataMgr;

            ShowQueryList();

            ExpertPDataCtrl.cbPTrack = cbTrack;
        }

        private void ShowQueryList()
        {
            // The "ExpertP" key selects which saved filters fill cbQueryList.
            aQueryFilterList = QueryFilter_SF.ShowQueryFilterList("ExpertP", cbQueryList);
        }

        private void cbQueryList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbQueryList.SelectedItem == null)
                return;
            // Items read "index: name", and the number before the first ':' identifies the saved
            // filter.
            ComboBoxItem cbi = (ComboBoxItem)cbQueryList.SelectedItem;
            string[] sParts = cbi.Content.ToString().Split(':');
            int iIdx = int.Parse(sParts[0]);

            aQueryFilter = QueryFilter_SF.FindQueryFilter(aQueryFilterList, iIdx);
            // A filter with IDX of 0 or below leaves every box and checkbox unchanged.
            if (aQueryFilter.IDX > 0)
            {
                // QString needs at least nine '|'-separated parts, in the same order btnSave_Click
                // writes them. For example, "a|||||||b|c" fills author "a", usage "b" and the
                // general query "c".
                string[] fields = aQueryFilter.QString.Split('|');
                int k = 0;
                tbQueryAuName.Text = fields[k++].Trim();
                tbQuerySSeCureMeasure.Text = fields[k++].Trim();
                tbQuerySSeMainCure.Text = fields[k++].Trim();
                tbQuerySSeName.Text = fields[k++].Trim();
                tbQuerySSeNote.Text = fields[k++].Trim();
                tbQuerySSePrescription.Text = fields[k++].Trim();
                tbQuerySSeSymName.Text = fields[k++].Trim();
                tbQuerySSeUsage.Text = fields[k++].Trim();
                tbGeneralQ.Text = fields[k++].Trim();

                // Pads the flags with '0' so that a short or null AndOr reads as unchecked. For
                // example, AndOr "101" checks author and main-cure and unchecks the rest.
                char[] ch = new char[128];
                for (int i = 0; i < 128; i++)
                    ch[i] = '0';

                if (aQueryFilter.AndOr != null)
                {
                    char[] andOr = aQueryFilter.AndOr.ToCharArray();
                    for (int i = 0; i < andOr.Length; i++)
                        ch[i] = andOr[i];
                }

                // Only the first eight flags are read, in the same order btnSave_Click writes
                // them. The general query has no flag.
                k = 0;
                if (ch[k++] == '1')
                    ckQueryAuName.IsChecked = true;
                else
                    ckQueryAuName.IsChecked = false;
                if (ch[k++] == '1')
                    ckQuerySSeCureMeasure.IsChecked = true;
                else
                    ckQuerySSeCureMeasure.IsChecked = false;
                if (ch[k++] == '1')
                    ckQuerySSeMainCure.IsChecked = true;
                else
                    ckQuerySSeMainCure.IsChecked = false;
                if (ch[k++] == '1')
                    ckQuerySSeName.IsChecked = true;
                else
                    ckQuerySSeName.IsChecked = false;
                if (ch[k++] == '1')
                    ckQuerySSeNote.IsChecked = true;
                else
                    ckQuerySSeNote.IsChecked = false;
                if (ch[k++] == '1')
                    ckQuerySSePrescription.IsChecked = true;
                else
                    ckQuerySSePrescription.IsChecked = false;

                if (ch[k++] == '1')
                    ckQuerySSeSymName.IsChecked = true;
                else
                    ckQuerySSeSymName.IsChecked = false;
                if (ch[k++] == '1')
                    ckQuerySSeUsage.IsChecked = true;
                else
                    ckQuerySSeUsage.IsChecked = false;
            }
        }


        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Field order here sets the order read back in cbQueryList_SelectedIndexChanged, so
            // both lists must change together.
            string querystring =
                   tbQueryAuName.Text.Trim() + "|"
                + tbQuerySSeCureMeasure.Text.Trim() + "|"
                + tbQuerySSeMainCure.Text.Trim() + "|"
                + tbQuerySSeName.Text.Trim() + "|"
                + tbQuerySSeNote.Text.Trim() + "|"
                + tbQuerySSePrescription.Text.Trim() + "|"
                + tbQuerySSeSymName.Text.Trim() + "|"
                + tbQuerySSeUsage.Text.Trim() + "|"
                + tbGeneralQ.Text.Trim();

            // Builds one character per checkbox. For example, with only author and usage checked,
            // andor is "10000001".
            string andor = "";
            if (ckQueryAuName.IsChecked.GetValueOrDefault())
                andor += "1";
            else andor += "0";
            if (ckQuerySSeCureMeasure.IsChecked.GetValueOrDefault())
                andor += "1";
            else andor += "0";
            if (ckQuerySSeMainCure.IsChecked.GetValueOrDefault())
                andor += "1";
            else andor += "0";
            if (ckQuerySSeName.IsChecked.GetValueOrDefault())
                andor += "1";
            else andor += "0";
            if (ckQuerySSeNote.IsChecked.GetValueOrDefault())
                andor += "1";
            else andor += "0";
            if (ckQuerySSePrescription.IsChecked.GetValueOrDefault())
                andor += "1";
            else andor += "0";
            if (ckQuerySSeSymName.IsChecked.GetValueOrDefault())
                andor += "1";
            else andor += "0";
            if (ckQuerySSeUsage.IsChecked.GetValueOrDefault())
                andor += "1";
            else andor += "0";

            // When a saved filter is selected, its name (the text after the first ':') is passed
            // on. Otherwise queryName stays empty.
            string queryName = "";
            if (cbQueryList.SelectedItem != null)
            {
                ComboBoxItem cbi = (ComboBoxItem)cbQueryList.SelectedItem;
                string[] sParts = cbi.Content.ToString().Split(':');
                queryName = sParts[1].Trim();
            }

            // The list is refilled only when the save reports success, so a new or renamed filter
            // appears in cbQueryList.
            if (QueryFilter_SF.SaveQueryFilter("ExpertP", queryName, querystring, andor, aQueryFilter))
            {
                ShowQueryList();
            }
        }

        private void lbResultList_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (lbResultList.SelectedItem == null)
                return;
            // Result rows read "IDX: name", and the number is always looked up as a subsection,
            // including the chapter and section rows that fetch-all adds.
            ListBoxItem lbi = (ListBoxItem)lbResultList.SelectedItem;
            string[] sParts = lbi.Content.ToString().Split(':');

            int iIdx = int.Parse(sParts[0]);

            aExpertPDataMgr.aXDGExpertPSubSection = aExpertPDataMgr.FindExpertPSubSection(iIdx);

            if (aExpertPDataMgr.aXDGExpertPSubSection != null)
            {
                // Nothing is shown when the lookup returns null.
                ExpertPDataCtrl.ShowDGExpertPSubSectionUI(1);
            }
        }

        private void btnFetch_Click(object sender, RoutedEventArgs e)
        {
            // The fetch button does nothing until the page's manager holds a chapter list.
            // Fetch-all has no such check.
            if (aExpertPDataMgr.aXDGExpertPChapterList == null)
                return;
            FetchExpertP(0);
        }

        private void btnFetchAll_Click(object sender, RoutedEventArgs e)
        {
            FetchExpertP(1);
        }

        private void FetchExpertP(int iall)
        {
            // Each fetch replaces the earlier results.
            lbResultList.Items.Clear();

            // The per-field boxes are left as typed so that QueryFetchExpertPSubSection can read
            // them when no general query is given.

            if (iall == 1)
            {
                // Flattens the tree depth-first, so each chapter row is followed by its sections,
                // and each section by its subsections.
                foreach (XDGExpertPChapter aChapter in BPXDGExpertPChapterMgr.aXDGExpertPChapterList)
                {
                    WHelper.AddListBoxItem(ref lbResultList, aChapter.IDX.ToString() + ": " + aChapter.ChName, true);
                    foreach (XDGExpertPSection aSection in aChapter.aExpertPSection)
                    {
                        WHelper.AddListBoxItem(ref lbResultList, aSection.IDX.ToString() + ": " + aSection.SeName, true);
                        foreach (XDGExpertPSubSection aSubSection in aSection.aExpertPSubSection)
                        {
                            WHelper.AddListBoxItem(ref lbResultList, aSubSection.IDX.ToString() + ": " + aSubSection.SSeName, true);
                        }
                    }
                }
            }
            else
            {
                QueryFetchExpertPSubSection(iall);
            }

            // Counts every row shown. For example, two chapters, each with one section of three
            // subsections, give 2 + 2 + 6 = "#: 10" with fetch-all.
            labelN.Content = "#: " + lbResultList.Items.Count.ToString();
        }

        /// <summary>
        /// Returns nothing and only adds rows to lbResultList. Matching subsections are collected
        /// first and then listed in tree order. The iall argument is not read.
        /// </summary>
        public void QueryFetchExpertPSubSection(int iall)
        {
            string generalname = tbGeneralQ.Text.Trim();

            ObservableCollection<XDGExpertPSubSection> aSubList = new ObservableCollection<XDGExpertPSubSection>();
            foreach (XDGExpertPChapter aChapter in BPXDGExpertPChapterMgr.aXDGExpertPChapterList)
            {
                foreach (XDGExpertPSection aSection in aChapter.aExpertPSection)
                {
                    // A non-empty general query is matched against every checked field at once and
                    // the per-field boxes are ignored. An empty one makes each field use its own
                    // box.
                    if (!String.IsNullOrEmpty(generalname))
                    {
                        foreach (XDGExpertPSubSection aSubSection in aSection.aExpertPSubSection)
                        {
                            int ireturn = -1;
                            // The matcher receives a list holding only aSubSection. Its result and ireturn
                            // are then refined by the author match for each aSubSection.
                            MatchRtn ret = QueryFilter_SF.MatchExpertPSubSection(new ObservableCollection<XDGExpertPSubSection> { aSubSection },
                           generalname, ckQuerySSeName.IsChecked.Value,
                           generalname, ckQuerySSeSymName.IsChecked.Value,
                           generalname, ckQuerySSeMainCure.IsChecked.Value,
                           generalname, ckQuerySSeUsage.IsChecked.Value,
                           generalname, ckQuerySSeCureMeasure.IsChecked.Value,
                           generalname, ckQuerySSeNote.IsChecked.Value,
                           generalname.Trim(), ckQuerySSePrescription.IsChecked.Value,
                           ref ireturn);

                            // A Continue from the subsection match skips the author check and
                            // never adds aSubSection. The empty branch is intended.
                            if(ret == MatchRtn.Continue) { }
                            else
                            { 
                            MatchRtn ret1 = QueryFilter_SF.MatchExpertPAuthor(aSubSection.aExpertPAuthor,
                                  generalname, ckQueryAuName.IsChecked.Value,
                                  ref ireturn);
                            // ireturn is shared by both matchers. aSubSection is added only when, after the
                            // author match, it equals 1.
                            if (ret1 == MatchRtn.Continue) { continue; }

                            if (ireturn == 1)
                                aSubList.Add(aSubSection);
                           }
                        }
                    }
                    else
                    {
                        // Same two-step test as the general branch, but each field pairs its own
                        // trimmed box with its checkbox.
                        foreach (XDGExpertPSubSection aSubSection in aSection.aExpertPSubSection)
                        {
                            int ireturn = -1;

                            MatchRtn ret =  QueryFilter_SF.MatchExpertPSubSection(new ObservableCollection<XDGExpertPSubSection> { aSubSection },
                           tbQuerySSeName.Text.Trim(), ckQuerySSeName.IsChecked.Value,
                           tbQuerySSeSymName.Text.Trim(), ckQuerySSeSymName.IsChecked.Value,
                           tbQuerySSeMainCure.Text.Trim(), ckQuerySSeMainCure.IsChecked.Value,
                           tbQuerySSeUsage.Text.Trim(), ckQuerySSeUsage.IsChecked.Value,
                           tbQuerySSeCureMeasure.Text.Trim(), ckQuerySSeCureMeasure.IsChecked.Value,
                           tbQuerySSeNote.Text.Trim(), ckQuerySSeNote.IsChecked.Value,
                           tbQuerySSePrescription.Text.Trim(), ckQuerySSePrescription.IsChecked.Value,
                           ref ireturn);

                            if (ret == MatchRtn.Continue) { }
                            else
                            {

                                MatchRtn ret1 = QueryFilter_SF.MatchExpertPAuthor(aSubSection.aExpertPAuthor,
                                tbQueryAuName.Text.Trim(), ckQueryAuName.IsChecked.Value,
                                ref ireturn);
                                // Continue from the author match skips to the next subsection
                                // without adding it.
                                if (ret1 == MatchRtn.Continue) { continue; }

                                if (ireturn == 1)
                                    aSubList.Add(aSubSection);
                            }
                        }
                    }
                }
            }
            
            // Rows are added only after the whole tree has been walked, in the order the
            // subsections were matched.
            foreach (XDGExpertPSubSection aSubSection in aSubList)
            {
                WHelper.AddListBoxItem(ref lbResultList, aSubSection.IDX.ToString() + ": " + aSubSection.SSeName, true);
            }
        }

        /// <summary>
        /// Labels get a trailing ':' while button captions do not. All text comes from the
        /// RS_ChineseMDS resources.
        /// </summary>
        private void ShowStaticTextStr()
        {
            btnSave.Content = RS_ChineseMDS.RS_Save;
            labelQ.Text = RS_ChineseMDS.RS_Query + ":";
            labelAuName.Text = RS_ChineseMDS.RS_mnuDoctorList + ":";

            labelSSeNote.Text = RS_ChineseMDS.RS_Note + ":";
            labelSSeCureMeasure.Text = RS_ChineseMDS.RS_CureMeasure + ":";
            labelSSeUsage.Text = RS_ChineseMDS.RS_MainApply + ":";
            labelSSePrescription.Text = RS_ChineseMDS.RS_mnuPrescriptionTree + ":";
            labelSSeSymName.Text = RS_ChineseMDS.RS_SymName + ":";
            labelSSeMainCure.Text = RS_ChineseMDS.RS_MainCure + ":";
            labelSSeName.Text = RS_ChineseMDS.RS_IdPrescribe + ":";
            labelGeneralQ.Text = RS_ChineseMDS.RS_GeneralQuery + ":";

            btnFetch.Content = RS_ChineseMDS.RS_Fetch;
            btnFetchAll.Content = RS_ChineseMDS.RS_FetchAll;
        }

        private void btnClearAll_Click(object sender, RoutedEventArgs e)
        {
            // The general query and the checkboxes keep their values.
            ClearQueryFields();
        }

        /// <summary>
        /// tbGeneralQ is not cleared here, so the clear button keeps the general query.
        /// </summary>
        private void ClearQueryFields()
        {
            tbQueryAuName.Text = "";
            tbQuerySSeCureMeasure.Text = "";
            tbQuerySSeMainCure.Text = "";
            tbQuerySSeName.Text = "";
            tbQuerySSeNote.Text = "";
            tbQuerySSePrescription.Text = "";
            tbQuerySSeSymName.Text = "";
            tbQuerySSeUsage.Text = "";

        }

        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            // Empties the track list that ExpertPDataCtrl also holds through cbPTrack.
            WHelper.ClearCombBox(cbTrack);
        }

        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // While GlobalVarX.tp.iSelectAble is 0, selection changes in cbTrack are ignored and
            // nothing is shown.
            if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null)
                return;

            ComboBoxItem cbi = (ComboBoxItem)cbTrack.SelectedItem;
            // Track items read "type:index". Both parts must parse as integers, or int.Parse
            // throws.
            string[] sParts = cbi.Content.ToString().Split(':');

            int iType = int.Parse(sParts[0].Trim());
            int iIdx = int.Parse(sParts[1].Trim());

            // iAddTrack is reset to 0 every time a track entry is picked, before ShowExpertPData
            // runs.
            GlobalVarX.tp.iAddTrack = 0;
            ExpertPDataCtrl.ShowExpertPData(iType, iIdx);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the last item. For example, with three items and index 2 selected, nothing
            // changes.
            if (cbTrack.SelectedIndex >= cbTrack.Items.Count - 1)
                return;
            // Changing SelectedIndex raises cbTrack_SelectionChanged, which shows the newly
            // selected entry.
            cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // At the first item, or with nothing selected (index -1), the selection does not move.
            if (cbTrack.SelectedIndex <= 0)
                return;
            cbTrack.SelectedIndex--;
        }

        private void ckCheckAll_Click(object sender, RoutedEventArgs e)
        {
            // Copies the master checkbox's state to all eight field checkboxes. The general query
            // has no checkbox and is not affected.
            ckQueryAuName.IsChecked = ckCheckAll.IsChecked;
            ckQuerySSeCureMeasure.IsChecked = ckCheckAll.IsChecked;
            ckQuerySSeMainCure.IsChecked = ckCheckAll.IsChecked;
            ckQuerySSeName.IsChecked = ckCheckAll.IsChecked;
            ckQuerySSeNote.IsChecked = ckCheckAll.IsChecked;
            ckQuerySSePrescription.IsChecked = ckCheckAll.IsChecked;
            ckQuerySSeSymName.IsChecked = ckCheckAll.IsChecked;
            ckQuerySSeUsage.IsChecked = ckCheckAll.IsChecked;

        }
    }
}
