/*
 * Shows drug-usage data as a tree and passes the picked item to the embedded UsageDataCtrl for
 * display. On load it hands the track combobox to that control and loads a UsageDataMgr, which it
 * shares with the control. It then builds the tree from the manager's chapter list: chapters hold
 * sections and summaries, and sections hold classes, prescription groups and case types. Clicking
 * a node, or finding one by search text, maps the node Tag's runtime type name to a usage ID
 * through GetMDUsageID and shows that object. The track combobox entries hold "type:index" pairs
 * that can be revisited or stepped through. The constructor must run Init before the control is
 * used, and the fetch must run before the tree is built.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Com.Torvilio.Usage_WCF;
using Com.Torvilio.XSupport_WCF;


namespace ChineseMDS
{
    /// <summary>
    /// Interaction logic for UsageTree_Page.xaml
    /// </summary>
    public partial class UsageTree_Page : UserControl
    {
        /// <summary>
        /// The same instance is later assigned to UsageDataCtrl.aUsageDataMgr, so both read one
        /// data set.
        /// </summary>
        public UsageDataMgr aUsageDataMgr = new UsageDataMgr();
        
        public UsageTree_Page()
        {
            WHelper.XSupport_LogInfo("UsageTree_Page" , "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            // Sets the shared flag to 1 so selection-changed handlers gated on iSelectAble, such
            // as cbTrack's, respond.
            GlobalVarX.tp.iSelectAble = 1;

            // ParentShow is the callback the data control receives here, and its argument is not
            // used.
            this.UsageDataCtrl.Init(ParentShow);
            this.UsageDataCtrl.sParent = this.GetType().ToString();
        }
        public void ParentShow(System.Object o)
        {
            this.UsageDataCtrl.ShowDGDrugUsageDrugUI(1);
        }
        /* ======================================================================================================== */
        private void UsageTree_Page_Loaded(object sender , RoutedEventArgs e)
        {
            // The track combobox must be handed over before any data is shown, and fetching must
            // come before MakeTreeView, which reads the chapter list the manager holds after Init.
            UsageDataCtrl.cbPTrack = cbTrack;
            FetchXDGDrugUsage();
            MakeTreeView(tvUsage);
        }
        public void FetchXDGDrugUsage()
        {
            // Resets the data panel to 0, reinitialises the manager and shares it with the data
            // control. The tree view keeps the nodes it already has.
            UsageDataCtrl.SetDataPanel(0);
            aUsageDataMgr.Init();
            UsageDataCtrl.aUsageDataMgr = this.aUsageDataMgr;
        }
        //--------------------------------------------------------------------------------------------------------
        public void MakeTreeView(TreeView tvUsage)
        {
            // Clearing first lets repeated calls rebuild the tree without duplicating nodes.
            tvUsage.Items.Clear();
            foreach (XDGDrugUsageChapter ap in aUsageDataMgr.aXDGDrugUsageChapterList)
            {
                TreeViewItem pn = new TreeViewItem();
                // A header joins the resource label, IDX and name; chapter IDX 3 named "X" gives
                // "<RS_Chapter>: 3 : X". The Tag keeps the data object for hover and click
                // handling.
                pn.Header = RS_ChineseMDS.RS_Chapter + ": " + ap.IDX.ToString() + " : " + ap.ChName;
                pn.Tag = ap;
                pn.MouseEnter += tvUsage_MouseEnter ;
                tvUsage.Items.Add(pn);
                MakeTreeViewChild(pn, ap);
            }
        }
        //--------------------------------------------------------------------------------------------------------
        private void MakeTreeViewChild(TreeViewItem pn, XDGDrugUsageChapter ap)
        {
            // Any child list that is null is skipped. Under a section, classes come first, then
            // prescription groups, then case types. Summaries are added under the chapter after
            // all of its sections.
            if (ap == null) return;

            if (ap.aDrugUsageSection != null)
            {
                foreach (XDGDrugUsageSection sa in ap.aDrugUsageSection)
                {
                    TreeViewItem se = new TreeViewItem();
                    se.Header = RS_ChineseMDS.RS_Section + ": " + sa.IDX.ToString() + " : " + sa.SeName;
                    se.Tag = sa;
                    se.MouseEnter += tvUsage_MouseEnter;
                    pn.Items.Add(se);

					if (sa.aDrugUsageClass != null)
					{
						foreach (XDGDrugUsageClass cl in sa.aDrugUsageClass)
						{
							TreeViewItem cs = new TreeViewItem();
							cs.Header = RS_ChineseMDS.RS_Style + ": " + cl.IDX.ToString() + " : " + cl.ClName;
							cs.Tag = cl;
							cs.MouseEnter += tvUsage_MouseEnter;
							se.Items.Add(cs);
						}
					}
					if (sa.aDrugUsagePrescripGrp != null)
					{
						foreach (XDGDrugUsagePrescripGrp pg in sa.aDrugUsagePrescripGrp)
						{
							TreeViewItem pc = new TreeViewItem();
							pc.Header = RS_ChineseMDS.RS_UsagePrescripGrp + ": " + pg.IDX.ToString() + " : " + pg.GpName;
							pc.Tag = pg;
							pc.MouseEnter += tvUsage_MouseEnter;
							se.Items.Add(pc);
						}
					}
					if (sa.aDrugUsageCaseType != null)
					{
						foreach (XDGDrugUsageCaseType ct in sa.aDrugUsageCaseType)
						{
							TreeViewItem tp = new TreeViewItem();
							tp.Header = RS_ChineseMDS.RS_UsageCase + ": " + ct.IDX.ToString() + " : " + ct.CtName;
							tp.Tag = ct;
							tp.MouseEnter += tvUsage_MouseEnter;
							se.Items.Add(tp);
						}
					}
				}
            }
            if (ap.aDrugUsageSummary != null)
            {
                foreach (XDGDrugUsageSummary su in ap.aDrugUsageSummary)
                {
                    TreeViewItem sm = new TreeViewItem();
                    sm.Header = RS_ChineseMDS.RS_Discussion + ": " + su.IDX.ToString() + " : " + su.SuName;
                    sm.Tag = su;
                    sm.MouseEnter += tvUsage_MouseEnter;
                    pn.Items.Add(sm);
                }
            }
        }
        //--------------------------------------------------------------------------------------------------------
        private void tvUsage_MouseEnter(object sender, MouseEventArgs e)
        {
            TreeViewItem tvi = (TreeViewItem)sender;
            // Matching uses substrings of the Tag's type name, so the order of checks matters.
            // "XDGDrugUsagePrescripGrp" contains "XDGDrugUsagePrescrip", and
            // "XDGDrugUsageCaseType" contains "XDGDrugUsageCase", so the longer names must be
            // tested first. Every node built here has a Tag, so GetType does not meet null.
            String cls = tvi.Tag.GetType().ToString();

            string sStr;
            if (cls.IndexOf("XDGDrugUsageChapter") >= 0)
            {
                XDGDrugUsageChapter cp = (XDGDrugUsageChapter)tvi.Tag;
                sStr = cp.IDX.ToString() + ": " + cp.ChName;
            }
            else if (cls.IndexOf("XDGDrugUsageSection") >= 0)
            {
                XDGDrugUsageSection sa = (XDGDrugUsageSection)tvi.Tag;
                sStr = sa.IDX.ToString() + ": " + sa.SeName;
            }
            else if (cls.IndexOf("XDGDrugUsagePrescripGrp") >= 0)
            {
                XDGDrugUsagePrescripGrp pg = (XDGDrugUsagePrescripGrp)tvi.Tag;
                sStr = pg.IDX.ToString() + ": " + pg.GpName;
            }
            else if (cls.IndexOf("XDGDrugUsagePrescrip") >= 0)
            {
                XDGDrugUsagePrescrip pp = (XDGDrugUsagePrescrip)tvi.Tag;
                sStr = pp.IDX.ToString() + ": " + pp.PrName;
            }
            else if (cls.IndexOf("XDGDrugUsageClass") >= 0)
            {
                XDGDrugUsageClass cl = (XDGDrugUsageClass)tvi.Tag;
                sStr = cl.IDX.ToString() + ": " + cl.ClName;
            }
            else if (cls.IndexOf("XDGDrugUsageDrug") >= 0)
            {
                XDGDrugUsageDrug dg = (XDGDrugUsageDrug)tvi.Tag;
                sStr = dg.IDX.ToString() + ": " + dg.DgName;
            }
            else if (cls.IndexOf("XDGDrugUsageCaseType") >= 0)
            {
                XDGDrugUsageCaseType ct = (XDGDrugUsageCaseType)tvi.Tag;
                sStr = ct.IDX.ToString() + ": " + ct.CtName;
            }
            else if (cls.IndexOf("XDGDrugUsageCase") >= 0)
            {
                XDGDrugUsageCase ca = (XDGDrugUsageCase)tvi.Tag;
                sStr = ca.IDX.ToString() + ": " + ca.CaName;
            }
            else if (cls.IndexOf("XDGDrugUsageSummary") >= 0)
            {
                XDGDrugUsageSummary su = (XDGDrugUsageSummary)tvi.Tag;
                sStr = su.IDX.ToString() + ": " + su.SuName;
            }
        }
        /* -------------------------------------------------------------------------------------------------------- */
        /* ======================================================================================================== */

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            Find();
        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnFetch_Click(object sender, RoutedEventArgs e)
        {
            FetchXDGDrugUsage();
        }

        private void btnCollapse_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(tvUsage, false);
        }

        private void btnExpand_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(tvUsage, true);
        }

        //-------------------------------------------------------------------------------------------------------
        private void ShowStaticTextStr()
        {
            btnFetch.Content = RS_ChineseMDS.RS_Fetch;
        }
        //-------------------------------------------------------------------------------------------------------
        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }
        //-------------------------------------------------------------------------------------------------------
        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while iSelectAble is 0 or when nothing is selected.
            if (GlobalVarX.tp.iSelectAble == 0) return;
            if (cbTrack.SelectedItem == null) return;
            ComboBoxItem cbi = (ComboBoxItem)cbTrack.SelectedItem;
            // Content must hold two integers separated by a colon; for example, "2 : 15" gives
            // iType 2 and iInx 15. Non-numeric parts make Int32.Parse throw.
            String[] arr = cbi.Content.ToString().Split(':');
            int iType = Int32.Parse(arr[0].Trim());
            int iInx = Int32.Parse(arr[1].Trim());

            // iAddTrack is set to 0 before the entry is shown.
            GlobalVarX.tp.iAddTrack = 0;
            UsageDataCtrl.ShowUsageData(iType, iInx);
        }
        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the picture stepping, these buttons stop at the ends instead of wrapping.
            // Each index change raises cbTrack_SelectionChanged, which shows that entry.
            if (cbTrack.SelectedIndex < cbTrack.Items.Count - 1) cbTrack.SelectedIndex += 1;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            if (cbTrack.SelectedIndex > 0) cbTrack.SelectedIndex -= 1;
        }
        /* ------------------------------------------------------------------------------------------------------- */
        private void tvUsage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (tvUsage.SelectedItem == null) return;
            TreeViewItem vn = (TreeViewItem)tvUsage.SelectedItem;

            ShowTreeItem(vn);
        }
        public void ShowTreeItem(TreeViewItem vi)
        {
            // The Tag's runtime type name selects the usage ID, and the Tag object itself is
            // passed as the item to display.
            String sKey = vi.Tag.GetType().ToString();
            int iMDUsage = UsageDataCtrl.GetMDUsageID(sKey);
            UsageDataCtrl.ShowUsageData(iMDUsage, vi.Tag);
        }
        private void tbSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.Find();
            }
        }
        public void Find()
        {
            // Every node is expanded before the search, so a match deep in the tree has open
            // ancestors when it is selected and scrolled into view.
            WHelper.TVExpandAll(tvUsage, true);
            TreeViewItem vn = WHelper.FindInTree(tvUsage, tbSearch.Text);
            if (vn == null)
            {
                MessageBox.Show("End of List!  Cannot find: " + tbSearch.Text);
                return;
            }
            // The previous selection is cleared before the match is selected, then the match is
            // shown in the data control just as a click would show it.
            if (tvUsage.SelectedItem != null ) (tvUsage.SelectedItem as TreeViewItem).IsSelected = false;
            vn.IsSelected = true;
            ShowTreeItem(vn);
            vn.BringIntoView();
        }
    }
}
