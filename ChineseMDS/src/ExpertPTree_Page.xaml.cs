/*
 * Shows a three-level chapter, section and subsection tree in a WPF page and keeps it in step with
 * combo boxes and the shared ExpertPDataCtrl detail controller. On load, the page hands its combo
 * boxes to the static ExpertPDataCtrl. FetchXDGExpertP then initializes aExpertPDataMgr, gives
 * that manager to the controller, builds the tree from its chapter list and fills the chapter
 * combo. Clicking a tree item, picking from a combo or finding text each stores the chosen record
 * on aExpertPDataMgr. The page then asks ExpertPDataCtrl to switch panel and show that record.
 */
using Com.Torvilio.ExpertP_WCF;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace ChineseMDS
{
	/// <summary>
	/// Interaction logic for ExpertPTree_Page.xaml
	/// </summary>
	public partial class ExpertPTree_Page : UserControl
	{
        /// <summary>
        /// Holds the chapter list and the chosen chapter, section and subsection. FetchXDGExpertP
        /// hands this same instance to ExpertPDataCtrl, so the page and the controller read and
        /// write one selection.
        /// </summary>
        public ExpertPDataMgr aExpertPDataMgr = new ExpertPDataMgr();

        public ExpertPTree_Page()
        {
            WHelper.XSupport_LogInfo("ExpertPTree_Page", "Starting");
            this.InitializeComponent();
            ShowStaticTextStr();
        }

        private void ExpertPTree_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The controller is initialized and given this page's combo boxes before any data is
            // loaded, since FetchXDGExpertP ends by calling SetDataPanel on it.
            ExpertPDataCtrl.Init();
            ExpertPDataCtrl.sParent = this.GetType().ToString();
            ExpertPDataCtrl.cbTChapter = cbChapterList;
            ExpertPDataCtrl.cbTSection = cbTSectionList;
            ExpertPDataCtrl.cbTSubSection = cbTSubSectionList;
            ExpertPDataCtrl.cbPTrack = cbTrack;
            FetchXDGExpertP();
        }

        public void FetchXDGExpertP()
        {
            // Runs before the chapter list is read below, and the manager is then shared so the
            // controller works on the same lists.
            aExpertPDataMgr.Init();
            ExpertPDataCtrl.aExpertPDataMgr = this.aExpertPDataMgr;
            XDGExpertPChapter_ShowInTreeView(this.tvExpertP);
            foreach (XDGExpertPChapter pc in aExpertPDataMgr.aXDGExpertPChapterList)
            {
                // Entry text is "IDX : ChName". For a chapter with IDX 3 this is "3 : …", which
                // cbChapterList_SelectedIndexChanged splits at the colon to get 3 back. The
                // chapter object is passed in as well.
                WHelper.AddComboBoxItem(ref cbChapterList, pc.IDX.ToString() + " : " + pc.ChName, pc);
            }
            ExpertPDataCtrl.SetDataPanel(0);
        }

        /// <summary>
        /// Clears and rebuilds the whole tree. Each node's Tag holds its data object, which
        /// ShowTreeItem casts back by depth: chapter at 0, section at 1, subsection at 2.
        /// </summary>
        public void XDGExpertPChapter_ShowInTreeView(TreeView tvExpertP)
        {
            tvExpertP.Items.Clear();
            foreach (XDGExpertPChapter pc in aExpertPDataMgr.aXDGExpertPChapterList)
            {
                TreeViewItem vi = new TreeViewItem();
                vi.Header = pc.IDX.ToString() + " : " + pc.ChName; ;
                vi.Tag = pc;
                tvExpertP.Items.Add(vi);
                MakeXDGExpertPChapterTreeChild(vi, pc);
            }
        }

        private void MakeXDGExpertPChapterTreeChild(TreeViewItem pn, XDGExpertPChapter ap)
        {
            // A null child list just yields no children, and nothing below subsections is built,
            // so the tree has at most three levels.
            if (ap == null || ap.aExpertPSection == null) return;
            foreach (XDGExpertPSection sc in ap.aExpertPSection)
            {
                TreeViewItem vi = new TreeViewItem();
                vi.Header = sc.IDX.ToString() + " : " + sc.SeName;
                vi.Tag = sc;
                pn.Items.Add(vi);
                if (sc.aExpertPSubSection != null)
                {
                    foreach ( XDGExpertPSubSection ssc in sc.aExpertPSubSection)
                    {
                        TreeViewItem vi2 = new TreeViewItem();
                        vi2.Header = ssc.IDX.ToString() + " : " + ssc.SSeName;
                        vi2.Tag = ssc;
                        vi.Items.Add(vi2);
                    }
                }
            }
        }

        /// <summary>
        /// Searches forward from the current selection for the next header containing the search
        /// text, in tree order. s_1, s_2 and s_3 hold the selection's chapter, section and
        /// subsection ancestors, or null below its level. The Found flags stay false until the scan
        /// reaches those nodes, so everything before them is skipped. Example: with section 2 of
        /// chapter 1 selected, the search skips chapter 1's header and section 1. It then checks
        /// section 2's subsections, then section 3 onward, then chapter 2. An empty search box does
        /// nothing.
        /// </summary>
        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            if (tbSearch.Text == null || tbSearch.Text == "") return;
            TreeViewItem s_1 = null;
            TreeViewItem s_2 = null;
            TreeViewItem s_3 = null;
            bool Found_1 = false;
            bool Found_2 = false;
            bool Found_3 = false;

            if (tvExpertP.SelectedItem != null)
            {
                s_1 = (TreeViewItem)tvExpertP.SelectedItem;
                // Depths 0, 1 and 2 are chapter, section and subsection. Walking up Parent
                // recovers every start point above the selected node.
                int level = WHelper.GetTreeNodeLevel(s_1);
                if (level == 0)
                {
                    s_2 = null;
                    s_3 = null;
                }
                else if (level == 1)
                {
                    s_2 = s_1;
                    s_1 = s_2.Parent as TreeViewItem;
                    s_3 = null;
                }
                else if (level == 2)
                {
                    s_3 = s_1;
                    s_2 = s_3.Parent as TreeViewItem;
                    s_1 = s_2.Parent as TreeViewItem;
                }
            }

            foreach (TreeViewItem node in tvExpertP.Items)
            {
                bool isStart_1 = false;
                if (s_1 == null)
                    Found_1 = true;
                else if (s_1 == node)
                {
                    Found_1 = true;
                    isStart_1 = true;
                }
                if (!Found_1) continue;
                // The start node's own header is not tested, only what follows it, so repeated
                // clicks move past the current match.
                if (!isStart_1 && node.Header.ToString().Contains(tbSearch.Text))
                {
                    node.IsSelected = true;
                    return;
                }
                foreach (TreeViewItem node2 in node.Items)
                {
                    bool isStart_2 = false;
                    if (s_2 == null)
                        Found_2 = true;
                    else if (s_2 == node2)
                    {
                        Found_2 = true;
                        isStart_2 = true;
                    }
                    if (!Found_2) continue;
                    if (!isStart_2 && node2.Header.ToString().Contains(tbSearch.Text))
                    {
                        node2.IsSelected = true;
                        return;
                    }
                    foreach (TreeViewItem node3 in node2.Items)
                    {
                        if (s_3 == null)
                            Found_3 = true;
                        else if (s_3 == node3)
                        {
                            Found_3 = true;
                            // The selected subsection itself is skipped; only later ones are
                            // tested.
                            continue;
                        }
                        if (!Found_3) continue;
                        if (node3.Header.ToString().Contains(tbSearch.Text))
                        {
                            node3.IsSelected = true;
                            return;
                        }
                    }
                }
            }

            // With no match the selection is cleared, so the next search has null start points and
            // begins from the first chapter.
            if (tvExpertP.SelectedItem != null)
            {
                TreeViewItem oldItem = (TreeViewItem)tvExpertP.SelectedItem;
                oldItem.IsSelected = false;
            }
            MessageBox.Show("End of List!  Can not find the search string: " + tbSearch.Text);
        }

        private void btnCollapse_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(tvExpertP, false);
        }

        private void btnExpand_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(tvExpertP, true);
        }

        private void tvExpertP_AfterSelect(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }

        private void cbChapterList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while GlobalVarX.tp.iSelectAble is 0. Otherwise the number before the first
            // colon is parsed; int.Parse throws if that part is not an integer.
            if (GlobalVarX.tp.iSelectAble == 0 || cbChapterList.SelectedItem == null) return;
            ExpertPDataCtrl.SetDataPanel(0);
            ComboBoxItem bi = (ComboBoxItem)cbChapterList.SelectedItem;
            string[] strArray = bi.Content.ToString().Split(new char[] { ':' });
            int iChapter = int.Parse(strArray[0].Trim());
            // Only positive numbers pick a chapter; the panel has already switched to level 0
            // either way.
            if (iChapter > 0)
            {
                aExpertPDataMgr.aXDGExpertPChapter = aExpertPDataMgr.FindExpertPChapter(iChapter);
                ExpertPDataCtrl.ShowChapterData();
            }
        }

        private void cbTSectionList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbTSectionList.SelectedItem == null) return;
            // Same pattern as the chapter handler at section level. It passes the current
            // iAddTrack on after setting iShowMode to 1.
            ExpertPDataCtrl.SetDataPanel(1);
            ComboBoxItem bi = (ComboBoxItem)cbTSectionList.SelectedItem;
            string[] strArray = bi.Content.ToString().Split(new char[] { ':' });
            int iSection = int.Parse(strArray[0].Trim());
            if (iSection > 0)
            {
                aExpertPDataMgr.aXDGExpertPSection = aExpertPDataMgr.FindExpertPSection(iSection);
                ExpertPDataCtrl.iShowMode = 1;
                ExpertPDataCtrl.ShowDGExpertPSectionUI(GlobalVarX.tp.iAddTrack);
            }
        }

        private void cbTSubSectionList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbTSubSectionList.SelectedItem == null) return;
            ExpertPDataCtrl.SetDataPanel(2);
            ComboBoxItem bi = (ComboBoxItem)cbTSubSectionList.SelectedItem;
            string[] strArray = bi.Content.ToString().Split(new char[] { ':' });
            int iSubSection = int.Parse(strArray[0].Trim());
            if (iSubSection > 0)
            {
                aExpertPDataMgr.aXDGExpertPSubSection = aExpertPDataMgr.FindExpertPSubSection(iSubSection);
                // Nothing is shown when the lookup gives null, though the panel has already
                // switched to level 2.
                if (aExpertPDataMgr.aXDGExpertPSubSection != null)
                {
                    ExpertPDataCtrl.ShowDGExpertPSubSectionUI(GlobalVarX.tp.iAddTrack);
                }
            }
        }

        private void ShowStaticTextStr()
        {
            label3.Text = RS_ChineseMDS.RS_Chapter + ":";
            label993.Text = RS_ChineseMDS.RS_Section + ":";
            label995.Text = RS_ChineseMDS.RS_IdPrescribe + ":";
        }

        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }

        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Track entries hold two numbers, "chapter : item". For "3 : 12" this calls
            // ShowExpertPData(3, 12). An entry without a colon makes strArray[1] throw.
            if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null) return;
            ComboBoxItem bi = (ComboBoxItem)cbTrack.SelectedItem;
            string[] strArray = bi.Content.ToString().Split(new char[] { ':' });
            int iChapter = int.Parse(strArray[0].Trim());
            int iItem = int.Parse(strArray[1].Trim());
            // iAddTrack is reset to 0 here, whereas the section and subsection handlers pass its
            // current value on.
            GlobalVarX.tp.iAddTrack = 0;
            ExpertPDataCtrl.ShowExpertPData(iChapter, iItem);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Changing SelectedIndex raises cbTrack_SelectionChanged, which shows the new entry;
            // past either end nothing moves.
            if (cbTrack.SelectedIndex < cbTrack.Items.Count - 1)
                cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            if (cbTrack.SelectedIndex > 0)
                cbTrack.SelectedIndex--;
        }

        private void tvExpertP_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (tvExpertP.SelectedItem == null) return;
            TreeViewItem ti = (TreeViewItem)tvExpertP.SelectedItem;
            ShowTreeItem(ti);
        }

        /// <summary>
        /// Switches the panel to the node's depth and stores its Tag on the matching
        /// aExpertPDataMgr field. It then shows the record by level and IDX, so the casts rely on
        /// the Tag types set when the tree was built. Other depths only switch the panel.
        /// </summary>
        public void ShowTreeItem(TreeViewItem vi)
        {
            int iLevel = WHelper.GetTreeNodeLevel(vi);
            ExpertPDataCtrl.SetDataPanel(iLevel);
            if (iLevel == 0)
            {
                aExpertPDataMgr.aXDGExpertPChapter = (XDGExpertPChapter)vi.Tag;
                ExpertPDataCtrl.ShowExpertPData(0, aExpertPDataMgr.aXDGExpertPChapter.IDX);
            }
            else if (iLevel == 1) {
                aExpertPDataMgr.aXDGExpertPSection = (XDGExpertPSection)vi.Tag;
                ExpertPDataCtrl.ShowExpertPData(1, aExpertPDataMgr.aXDGExpertPSection.IDX);
            }
            else if (iLevel == 2) {
                aExpertPDataMgr.aXDGExpertPSubSection = (XDGExpertPSubSection)vi.Tag;
                ExpertPDataCtrl.ShowExpertPData(2, aExpertPDataMgr.aXDGExpertPSubSection.IDX);
            }

        }

        private void tbSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Find();
            }
        }

        /// <summary>
        /// Unlike btnFind_Click, this uses WHelper.FindInTree and also shows the match in the
        /// detail panel. The tree is fully expanded first so BringIntoView can scroll to the match.
        /// </summary>
        public void Find()
        {
            WHelper.TVExpandAll(tvExpertP, true);
            TreeViewItem tvi = WHelper.FindInTree(tvExpertP, tbSearch.Text);
            if (tvi == null)
            {
                MessageBox.Show("End of List!  Cannot find: " + tbSearch.Text);
            }
            else
            {
                if (tvExpertP.SelectedItem != null)
                    (tvExpertP.SelectedItem as TreeViewItem).IsSelected = false;
                tvi.IsSelected = true;
                ShowTreeItem(tvi);
                tvi.BringIntoView();
            }
        }
   }
}
