/*
 * Builds a two-level tree of reason chapters and their drugs from a ReasonDataMgr, and passes the
 * user's choices to the ReasonDataCtrl panel. On load, the panel gets a selection callback, a
 * parent name and the track combo box. FetchXDGDrugReason then fills the manager, hands that same
 * manager to the panel and rebuilds the tree. Clicks, searches and track-combo picks all end in
 * the panel's Show methods. Tree picks go through ShowTreeItem, which first stores the chosen
 * chapter or drug on the shared manager. The panel can move the tree selection back through
 * ParentDisplay.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Com.Torvilio.Reason_WCF;

namespace ChineseMDS
{
    /// <summary>
    /// ReasonTree_Page.xaml 的互動邏輯
    /// </summary>
    public partial class ReasonTree_Page : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// One manager instance is shared with ReasonDataCtrl by FetchXDGDrugReason, so both sides
        /// read the same current chapter and drug fields.
        /// </summary>
        public ReasonDataMgr aReasonDataMgr = new ReasonDataMgr();
        public ReasonTree_Page()
        {
            WHelper.XSupport_LogInfo(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, "Starting");
            InitializeComponent();
            // Button text is set after InitializeComponent because btnFetch exists only once the
            // XAML has been loaded.
            ShowStaticTextStr(); // 顯示
        }

        private void ReasonTree_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The panel is wired before FetchXDGDrugReason runs, so it already has its callback
            // and track box when SetDataPanel(0) is first called.
            ReasonDataCtrl.Init(ParentDisplay);
            ReasonDataCtrl.sParent = this.GetType().ToString();
            ReasonDataCtrl.cbPTrack = cbTrack;

            FetchXDGDrugReason();
        }

        // 顯示元素挑選
        private void ParentDisplay(object o)
        {
            GlobalVarX.tp.SetSelectInTreeView(tvReason, o);
        }
 
        // 取得方劑資料
        public void FetchXDGDrugReason()
        {
            // Init must run first, because the tree built below reads aXDGDrugReasonChapterList
            // from the manager.
            aReasonDataMgr.Init();
            ReasonDataCtrl.aReasonDataMgr = aReasonDataMgr;

            XDGDrugReasonChapter_ShowInTreeView(tvReason);

            // Starts the panel on level 0, the chapter view, which matches the top level of the
            // tree.
            ReasonDataCtrl.SetDataPanel(0); // 方劑類別
        }

        public void XDGDrugReasonChapter_ShowInTreeView(TreeView tvReason)
        {
            // Clearing first lets this run again without duplicate nodes. Each chapter node keeps
            // its chapter object in Tag for ShowTreeItem.
            tvReason.Items.Clear();

            foreach (XDGDrugReasonChapter aXDGDrugReasonChapter in aReasonDataMgr.aXDGDrugReasonChapterList)
            {
                TreeViewItem pn2 = new TreeViewItem();
                pn2.Header = aXDGDrugReasonChapter.IDX.ToString() + " : " + aXDGDrugReasonChapter.ChName;
                pn2.Tag = aXDGDrugReasonChapter;
                tvReason.Items.Add(pn2);
                MakeXDGDrugReasonChapterTreeChild(pn2, aXDGDrugReasonChapter);
            }
        }

        // 最後一層
        void MakeXDGDrugReasonChapterTreeChild(TreeViewItem pn, XDGDrugReasonChapter ap)
        {
            // A chapter with no drug list stays a leaf node.
            if (ap == null || ap.aDrugReasonDrug == null) return;

            foreach (XDGDrugReasonDrug aXDGDrugReasonDrug in ap.aDrugReasonDrug)
            {
                TreeViewItem pn2 = new TreeViewItem();
                pn2.Header = aXDGDrugReasonDrug.IDX.ToString() + " : " + aXDGDrugReasonDrug.DgName;
                pn2.Tag = aXDGDrugReasonDrug;
                pn.Items.Add(pn2);
            }
        }
        // 尋找
        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            Find();
        }

        // 收縮
        private void btnCollapse_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(tvReason, false);
        }

        // 展開
        private void btnExpand_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(tvReason, true);
        }



        // 顯示文字
        void ShowStaticTextStr()
        {
            btnFetch.Content = RS_ChineseMDS.RS_Fetch;
        }

        #region LocalBar

        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }

        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while GlobalVarX.tp.iSelectAble is 0 or nothing is selected. Item text is
            // read as parent:index, so "3 : 12" gives iParent 3 and iIDX 12. Text without a colon
            // or with non-numeric parts throws.
            if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null) return;
            ComboBoxItem item = (ComboBoxItem)cbTrack.SelectedItem;
            string[] ssA = item.Content.ToString().Split(':');
            int iParent = Int32.Parse(ssA[0].Trim());
            int iIDX =  Int32.Parse(ssA[1].Trim());
            // iAddTrack is set to 0 before ShowReasonData, whereas tree clicks pass its current
            // value to the panel.
            GlobalVarX.tp.iAddTrack = 0;
            ReasonDataCtrl.ShowReasonData(iParent, iIDX);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the last item. Changing SelectedIndex raises cbTrack_SelectionChanged,
            // which shows that entry.
            if (cbTrack.SelectedIndex >= cbTrack.Items.Count - 1) return;
            cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the first item; stepping back also goes through cbTrack_SelectionChanged.
            if (cbTrack.SelectedIndex <= 0) return;
            cbTrack.SelectedIndex--;
        }


        #endregion


        // TreeView 選到資料

        private void tvReason_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (tvReason.SelectedItem == null) return;
            TreeViewItem ti = (TreeViewItem)tvReason.SelectedItem;
            ShowTreeItem(ti);
        }
        private void tbSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Find();
            }
        }

        // 顯示內容項目
        public void ShowTreeItem(TreeViewItem vi)
        {
            // Level 0 nodes hold an XDGDrugReasonChapter in Tag and level 1 nodes hold an
            // XDGDrugReasonDrug, as built above. The panel is switched to the level before the
            // item is stored.
            int level = WHelper.GetTreeNodeLevel(vi);

            ReasonDataCtrl.SetDataPanel(level); // 方劑類別
            if (level == 0) // 方劑類別
            {
                aReasonDataMgr.aXDGDrugReasonChapter = (XDGDrugReasonChapter)vi.Tag;
                if (aReasonDataMgr.aXDGDrugReasonChapter != null)
                    ReasonDataCtrl.ShowDGDrugReasonChapterUI(GlobalVarX.tp.iAddTrack);
            }
            else if (level == 1)// 方劑
            {
                XDGDrugReasonDrug datum = (XDGDrugReasonDrug)vi.Tag;
                // The drug is looked up again on the manager by IDX. If nothing matches, the panel
                // is still switched but no drug is shown.
                aReasonDataMgr.aXDGDrugReasonDrug = aReasonDataMgr.FindDrugReasonDrug(datum.IDX);

                if (aReasonDataMgr.aXDGDrugReasonDrug != null)
                {
                    ReasonDataCtrl.ShowDGDrugReasonDrugUI(GlobalVarX.tp.iAddTrack);
                }
            }

        }

            public void Find()
            {

            // 先展開再來找
            WHelper.TVExpandAll(tvReason, true);

            // 搜尋整個 TreeView
            TreeViewItem tviTarget = WHelper.FindInTree(tvReason, tbSearch.Text);
            // When there is no match, a message is shown and the current selection is left
            // unchanged.
            if (tviTarget == null)
            {
                MessageBox.Show("End of List!  Cannot find: " + tbSearch.Text);
                return;
            }

            // The old item is deselected before the match is selected. ShowTreeItem is called
            // directly because setting IsSelected in code does not raise the mouse-up handler.
            if(tvReason.SelectedItem!=null)(tvReason.SelectedItem as TreeViewItem).IsSelected=false;
            tviTarget.IsSelected = true;
            ShowTreeItem(tviTarget);
            tviTarget.BringIntoView();
        }
    }
}
