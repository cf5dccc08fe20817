/*
 * Shows the drug-pair data as a three-level tree of chapters, sections and pairs, and passes
 * selections to the embedded PairDataCtrl detail control. On load the page initialises a
 * PairDataMgr, gives that same instance to PairDataCtrl, and then builds the tree from its chapter
 * list, storing each data object in its node's Tag. Clicking a node, searching, or picking an
 * entry in the track combo box ends in a PairDataCtrl show call. The tree-driven paths first store
 * the selected object on the shared manager. Mouse clicks and track selections are ignored while
 * GlobalVarX.tp.iSelectAble is 0.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WelnoLio.CoreBT;
using WelnoLio.CoreVM;
using Com.Torvilio.Pair_WCF;
using System.Windows.Documents;

namespace ChineseMDS

//********************************************************************
//  Pair TreeView Page
//
//  The utility has 3 buttons for Expand/Collapse & Fetch.
//  Selection TreeView any item will show detail Pair information in PairData_Ctrl.
//*********************************************************************
{
    public partial class PairTree_Page : UserControl
    {
        /// <summary>
        /// FetchXDGDrugPair hands this instance to PairDataCtrl, so the chapter, section or pair
        /// that ShowTreeItem stores here sits on the same object the detail control holds.
        /// </summary>
        public PairDataMgr aPairDataMgr = new PairDataMgr();

        public PairTree_Page()
        {
            WHelper.XSupport_LogInfo("PairTree_Page", "Starting");
            this.InitializeComponent();
            this.ShowStaticTextStr();
        }
        /// <summary>
        /// The order matters: the detail control is initialised and linked to cbTrack first, the
        /// fetch then initialises the manager and passes it over, and only after that is the tree
        /// built from the manager's chapter list.
        /// </summary>
        private void PairTree_Page_Loaded(object sender, System.EventArgs e)
        {
            PairDataCtrl.Init();
            PairDataCtrl.sParent = this.GetType().ToString();
            PairDataCtrl.cbPTrack = cbTrack;

            FetchXDGDrugPair();
            MakeTreeView(tvPair);
        }
        //**************************************************************
        // Parent ShowTreeItem
        //**************************************************************
        public void ParentShow(object o)
        {
            GlobalVarX.tp.SetSelectInTreeView(tvPair, o);
        }
        //**************************************************************
        // Call Pair Module - Fetch Pair
        //**************************************************************
        public void FetchXDGDrugPair()
        {
            // This does not rebuild tvPair, and the Fetch button calls only this method, so
            // existing nodes keep their headers and Tags until MakeTreeView runs again.
            aPairDataMgr.Init();

            PairDataCtrl.aPairDataMgr = aPairDataMgr;
            // Level 0 is the chapter level, the same value ShowTreeItem passes when a chapter node
            // is chosen.
            PairDataCtrl.SetDataPanel(0);
        }
        public void MakeTreeView(TreeView tvPair)
        {
            // Clearing first makes a rebuild replace the tree instead of appending a second copy
            // of every chapter.
            tvPair.Items.Clear();

            // Chapter numbers in the headers are a 1-based count in list order, not a field of the
            // chapter; the third chapter reads "3 : " followed by its ChName.
            int iChapter = 1;
            foreach (XDGDrugPairChapter anXDGDrugPairChapter in aPairDataMgr.aXDGDrugPairChapterList)
            {
                TreeViewItem iChapterItem = new TreeViewItem();
                iChapterItem.Header = iChapter.ToString() + " : " + anXDGDrugPairChapter.ChName;
                iChapter++;
                // ShowTreeItem casts the Tag back by node depth, so depth 0 must hold an
                // XDGDrugPairChapter, depth 1 a section and depth 2 a pair.
                iChapterItem.Tag = anXDGDrugPairChapter;
                tvPair.Items.Add(iChapterItem);
                MakeTreeViewChild(iChapterItem, anXDGDrugPairChapter);
            }
        }
        private void MakeTreeViewChild(TreeViewItem pn, XDGDrugPairChapter ap)
        {
            // A null chapter or a null section list leaves the chapter node with no children
            // instead of throwing.
            if (ap == null || ap.aDrugPairSection == null) return;

            foreach (XDGDrugPairSection aTheSect in ap.aDrugPairSection)
            {
                TreeViewItem anItem = new TreeViewItem();
                // Section headers use the section's own Section value, and pair headers use the
                // pair's IDX, which ShowTreeItem later passes to ShowDrugPairX.
                anItem.Header = aTheSect.Section + " : " + aTheSect.SeName;
                anItem.Tag = aTheSect;
                pn.Items.Add(anItem);

                // A section with no pair list still appears, as a leaf at depth 1.
                if (aTheSect.aDrugPair != null)
                {
                    foreach (XDGDrugPair aItem in aTheSect.aDrugPair)
                    {
                        TreeViewItem jItem = new TreeViewItem();
                        jItem.Header = aItem.IDX + " : " + aItem.PaName;
                        jItem.Tag = aItem;
                        anItem.Items.Add(jItem);
                    }
                }
            }
        }
        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            Find();
        }
        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {

        }
        //**************************************************************
        // Fetch
        //**************************************************************
        private void btnFetch_Click(object sender, RoutedEventArgs e)
        {
            FetchXDGDrugPair();
        }
        //**************************************************************
        // Expands / Collapse
        //**************************************************************
        private void btnCollapse_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(tvPair, false);
        }
        private void btnExpand_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(tvPair, true);
        }
        //**************************************************************
        private void ShowStaticTextStr()
        {
            btnFetch.Content = RS_ChineseMDS.RS_Fetch;
        }
        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }
        private void cbTrack_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Entries are read as "chapter:section" text, for example "3 : 12" gives chapter 3 and
            // section 12. Content with no colon or with non-numeric parts makes the index or
            // int.Parse throw.
            if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null) return;

            ComboBoxItem anItem = (ComboBoxItem)cbTrack.SelectedItem;
            String[] rs = anItem.Content.ToString().Split(':');
            int iChapter = int.Parse(rs[0].Trim());
            int iSection = int.Parse(rs[1].Trim());

            // Within this page the flag is only ever set to 0, and ShowTreeItem passes its current
            // value to the chapter and section show calls.
            GlobalVarX.tp.iAddTrack = 0;
            PairDataCtrl.ShowPairData(iChapter, iSection);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Setting SelectedIndex raises SelectionChanged, so each step shows the entry through
            // cbTrack_SelectionChanged. With an empty list, SelectedIndex is -1 and Count - 1 is
            // also -1, so the check returns.
            if (cbTrack.SelectedIndex >= cbTrack.Items.Count - 1) return;

            cbTrack.SelectedIndex++;
        }
        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // This also returns when nothing is selected, because SelectedIndex is then -1.
            if (cbTrack.SelectedIndex <= 0) return;

            cbTrack.SelectedIndex--;
        }
        private void tvPair_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || tvPair.SelectedItem == null) return;
            // The handler uses the tree's current selection, not the element under the mouse;
            // every node is built as a TreeViewItem, so the cast holds.
            TreeViewItem clickItem = (TreeViewItem)tvPair.SelectedItem;
            this.ShowTreeItem(clickItem);
        }
        //********************************************************
        // Tree view message
        //********************************************************
        public void ShowTreeItem(TreeViewItem vi)
        {
            // Depth decides both which detail panel is shown and which Tag type is cast below. A
            // depth outside 0 to 2 still switches the panel but shows no data.
            int iLevel = WHelper.GetTreeNodeLevel(vi);  // 0, 1, 2
            PairDataCtrl.SetDataPanel(iLevel);

            if (iLevel == 0)
            {
                aPairDataMgr.aXDGDrugPairChapter = (XDGDrugPairChapter)vi.Tag;
                PairDataCtrl.ShowDGDrugPairChapterUI(GlobalVarX.tp.iAddTrack);
            }
            else if (iLevel == 1)
            {
                aPairDataMgr.aXDGDrugPairSection = (XDGDrugPairSection)vi.Tag;
                PairDataCtrl.ShowDGDrugPairSectionUI(GlobalVarX.tp.iAddTrack);
            }
            else if (iLevel == 2)
            {
                aPairDataMgr.aXDGDrugPair = (XDGDrugPair)vi.Tag;
                PairDataCtrl.ShowDrugPairX(aPairDataMgr.aXDGDrugPair.IDX);
            }
        }
        private void tbSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Find();
            }
        }
        public void Find()
        {
            // Every node is expanded first so that BringIntoView at the end can scroll the match
            // into view.
            WHelper.TVExpandAll(tvPair, true);
            TreeViewItem tv = WHelper.FindInTree(tvPair, tbSearch.Text);
            if (tv == null)
            {
                MessageBox.Show("End of List!  Cannot find: " + tbSearch.Text);
            }
            else
            {
                // The previous selection is cleared, then the match is shown through the same
                // ShowTreeItem path as a click. Unlike the click handler, this path does not check
                // iSelectAble.
                if (tvPair.SelectedItem != null)
                    (tvPair.SelectedItem as TreeViewItem).IsSelected = false;
                tv.IsSelected = true;
                this.ShowTreeItem(tv);
                tv.BringIntoView();
            }
        }
    } // Class
}
