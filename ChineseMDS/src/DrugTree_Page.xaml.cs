/*
 * Shows the full drug catalogue (source 0) as a chapter, section and drug tree, numbering nodes by
 * position, and passes the selected node to the embedded DrugDataCtrl for display. The Loaded
 * handler gives the control its history combo box, parent name and ParentShow callback. It then
 * fetches the chapter list through aDrugDataMgr, builds the tree and restores a selection via
 * GlobalVarX.tp. Tree clicks, search and the cbTrack history all end in the control's show
 * methods. ShowTreeItem also switches the control's data panel to the node's depth.
 */
using System; //DateTime
using System.Windows; //MessageBox
using System.Collections.Generic; // list ( using System.Collections; - not support generics
using System.Collections.ObjectModel; //ObservableCollection
using System.Windows.Controls; // TreeViewItem

using Com.Torvilio.Drug_WCF;

namespace ChineseMDS
{
    public partial class DrugTree_Page
    {
        /// <summary>
        /// Filled by FetchDrug and shared with DrugDataCtrl once the tree is built.
        /// </summary>
        public DrugDataMgr aDrugDataMgr = new DrugDataMgr();

        public DrugTree_Page()
        {
            WHelper.XSupport_LogInfo("DrugTree_Page", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
        }

        private void DrugTree_Page_Loaded(object sender, EventArgs e)
        {
            // Here the combo box and parent name are set before Init runs.
            DrugDataCtrl.cbPTrack = cbTrack;
            DrugDataCtrl.sParent = this.GetType().ToString();

            DrugDataCtrl.Init();
            DrugDataCtrl.pParentDisplay = new DrugData_Ctrl.ParentDisplayHandler(ParentShow);
            // The fetch runs before the control receives aDrugDataMgr on the next line.
            FetchDrug();
            DrugDataCtrl.aDrugDataMgr = aDrugDataMgr;
        }

        public void ParentShow(Object o)
        {
            // Type-name dispatch: "Chapter" wins over "Section", and any other object is cast to
            // XDGDrug, which throws InvalidCastException if it is not one.
            String ptype = o.GetType().ToString();
            if (ptype.IndexOf("Chapter") >= 0)
            {
                XDGDrugChapter  aChapter = (XDGDrugChapter)o;
                if (aChapter != null)
                    DrugDataCtrl.XShowChapter(aChapter.IDX);
            }
            else if (ptype.IndexOf("Section") >= 0)
            {
                XDGDrugSection aSection = (XDGDrugSection)o;
                if (aSection != null)
                    DrugDataCtrl.XShowSection(aSection.IDX);
            }
            else
            {
                XDGDrug aDrug = (XDGDrug)o;
                if (aDrug != null)
                    DrugDataCtrl.XShowDrug(aDrug.IDX);
            }
        }

        public void FetchDrug()
        {
            // The panel is set to 0 before the data is fetched and the tree is rebuilt.
            DrugDataCtrl.SetDataPanel(0);
            // Source 0 is fixed here. The tree is built from the manager's aXDGDrugChapterList,
            // while the returned list goes to SetSelectInTreeView.
            ObservableCollection<XDGDrugChapter> aChList = aDrugDataMgr.XGetDrugChapterList("", 0);
            XDGDrugChapter_ShowInTreeView(tvDrug);
            // Runs after the tree is rebuilt, since it is given the newly built TreeView.
            GlobalVarX.tp.SetSelectInTreeView(tvDrug, aChList);
        }

        public void XDGDrugChapter_ShowInTreeView(TreeView tvDrug)
        {
            tvDrug.Items.Clear();
            // Headers use a 1-based position, not IDX: the third chapter, named "X", gets "3 : X".
            Int32 c = 1;
            foreach (XDGDrugChapter ap in aDrugDataMgr.aXDGDrugChapterList)
            {
                TreeViewItem pn = new TreeViewItem();
                pn.Header = c.ToString() + " : " + ap.ChName;
                c++;
                pn.Tag = ap;
                tvDrug.Items.Add(pn);
                MakeDrugChapterTreeChild(pn, ap);
            }
        }

        private void MakeDrugChapterTreeChild(TreeViewItem pn, XDGDrugChapter ap)
        {
            // A null chapter or section list adds no children; a null drug list leaves that
            // section empty.
            if (ap == null || ap.aDrugSection == null)
                return;
            // Section numbers restart at 1 under every chapter, and drug numbers restart under
            // every section, so headers repeat across branches. The IDX needed for display stays
            // in Tag.
            Int32 c = 1;
            foreach (XDGDrugSection aS in ap.aDrugSection)
            {
                TreeViewItem cn = new TreeViewItem();
                cn.Header = c.ToString() + " : " + aS.SeName;
                c++;
                cn.Tag = aS;
                pn.Items.Add(cn);
                if (aS.aDrug != null)
                {
                    Int32 n = 1;
                    foreach (XDGDrug aI in aS.aDrug)
                    {
                        TreeViewItem nn = new TreeViewItem();
                        nn.Header = n.ToString() + " : " + aI.DgName;
                        n++;
                        nn.Tag = aI;
                        cn.Items.Add(nn);
                    }
                }
            }
        }

        private void btnFetch_Click(object sender, RoutedEventArgs e)
        {
            FetchDrug();
        }

        private void btnCollapse_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(tvDrug, false);
        }

        private void btnExpand_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(tvDrug, true);
        }

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            Find();
        }

        public void Find()
        {
            // Expands everything before FindInTree so the match is visible when selected; the tree
            // remains expanded.
            WHelper.TVExpandAll(tvDrug, true);
            TreeViewItem mItem = WHelper.FindInTree(tvDrug, tbSearch.Text);
            if (mItem == null)
            {
                MessageBox.Show("End of List!  Cannot find: " + tbSearch.Text);
                return;
            }
            // Clears the old selection so that SelectedItem is the match when ShowTreeItem reads
            // it.
            if (tvDrug.SelectedItem != null)
                (tvDrug.SelectedItem as TreeViewItem).IsSelected = false;
            mItem.IsSelected = true;
            ShowTreeItem();
            mItem.BringIntoView();
        }

        private void ShowStaticTextStr()
        {
            btnFetch.Content = RS_ChineseMDS.RS_Fetch;
        }

        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }

        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An iSelectAble of 0 disables history navigation; a null selection is ignored.
            if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null)
                return;
            ComboBoxItem cb = (ComboBoxItem)cbTrack.SelectedItem;
            // Expects "conID : idx", so "4 : 27" gives iConID 4 and idx 27. A missing colon or a
            // non-numeric part makes this throw.
            string[] sCtrlIX = cb.Content.ToString().Split(':');
            Int32 iConID = Int32.Parse(sCtrlIX[0].Trim());
            Int32 idx = Int32.Parse(sCtrlIX[1].Trim());
            // Cleared before ShowDrugData; this page's ShowTreeItem does not set it back to 1.
            GlobalVarX.tp.iAddTrack = 0;
            DrugDataCtrl.ShowDrugData(iConID, idx);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Changing SelectedIndex fires cbTrack_SelectionChanged, which displays the entry; the
            // check stops at the last item.
            if (cbTrack.SelectedIndex < cbTrack.Items.Count - 1)
                cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // Stops at index 0; the change is displayed through SelectionChanged.
            if (cbTrack.SelectedIndex > 0)
                cbTrack.SelectedIndex--;
        }

        private void tvDrug_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ShowTreeItem();
        }

        public void ShowTreeItem()
        {
            if (tvDrug.SelectedItem == null)
                return;
            TreeViewItem pn = (TreeViewItem)tvDrug.SelectedItem;
            Int32 tvLabel = WHelper.GetTreeNodeLevel(pn);   // 0:Chapter,  1:Section, 2:Drug
            // Switches the control to the panel for this depth (0 chapter, 1 section, 2 drug)
            // before filling it; any other depth sets the panel but shows nothing.
            DrugDataCtrl.SetDataPanel(tvLabel);
            if (tvLabel == 0 )
            {
                XDGDrugChapter ap = (XDGDrugChapter)pn.Tag;
                if (ap != null)
                    DrugDataCtrl.XShowChapter(ap.IDX);
            }
            else if (tvLabel == 1)
            {
                XDGDrugSection ap = (XDGDrugSection)pn.Tag;
                if (ap != null)
                    DrugDataCtrl.XShowSection(ap.IDX);
            }
            else if (tvLabel == 2)
            {
                XDGDrug ap = (XDGDrug)pn.Tag;
                if (ap != null)
                    DrugDataCtrl.XShowDrug(ap.IDX);
            }
        }

        private void tbSearch_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Pressing Enter runs the same search as the Find button.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                Find();
            }
        }
    }
}
