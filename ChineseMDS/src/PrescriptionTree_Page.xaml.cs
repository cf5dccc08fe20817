/*
 * Builds a three-level tree of chapters, sections and prescriptions from aPrescriptionDataMgr and
 * sends each choice to the PrescriptionDataCtrl panel. The constructor registers ParentShow with
 * the panel, Loaded hands the panel the cbTrack combo box, and then FetchXPBPrescribe loads the
 * data. FetchXPBPrescribe (also run by the Fetch button) initialises the manager, gives the panel
 * that same manager instance, rebuilds the tree and switches to the chapter panel. Clicking a
 * node, searching, or choosing a cbTrack entry ends in ShowTreeItem or the panel's
 * ShowPrescriptionData. Both set the manager's current item and ask the panel to display it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ChineseMDS
{
    /// <summary>
    /// PrescriptionTree_Page.xaml 的互動邏輯
    /// </summary>
    public partial class PrescriptionTree_Page : UserControl
    {
        /// <summary>
        /// The page and PrescriptionDataCtrl share this one instance after FetchXPBPrescribe, so
        /// the current chapter, section or prescription set here is what the panel displays.
        /// </summary>
        public PrescriptionDataMgr aPrescriptionDataMgr = new PrescriptionDataMgr();
        
        public PrescriptionTree_Page()
        {
            WHelper.XSupport_LogInfo("PrescriptionTree_Page", "Starting");
            InitializeComponent();
            
            ShowStaticTextStr();
           
            // Init gives the panel a callback into ParentShow so it can select a node here.
            // sParent records this page's full type name in the panel.
            PrescriptionDataCtrl.Init(ParentShow);
            PrescriptionDataCtrl.sParent = GetType().ToString();
        }
       

        public void ParentShow(Object o)
        {
            GlobalVarX.tp.SetSelectInTreeView(tvPrescription, o);
        }
       
        private void PrescriptionTree_Loaded(object sender, RoutedEventArgs e)
        {
            // The track combo box is handed over on Loaded, before the first fetch fills the tree.
            this.PrescriptionDataCtrl.cbPTrack = cbTrack;

            this.FetchXPBPrescribe();
        }

        public void FetchXPBPrescribe()
        {
            // The manager is initialised before it is handed to the panel and before the tree is
            // rebuilt from its aXPBPrescribeChapterList.
            aPrescriptionDataMgr.Init();
            this.PrescriptionDataCtrl.aPrescriptionDataMgr = aPrescriptionDataMgr;
            CCBXChapterListDB(null);
            this.PrescriptionDataCtrl.SetDataPanel((int)XPrescriptionLevel.cChapter);
        }
        
        public void CCBXChapterListDB(Object o)
        {
           XPBPrescribeChapter_ShowInTreeView(tvPrescription);
        }

        public void XPBPrescribeChapter_ShowInTreeView(TreeView tvPrescription)
        {
            // Clearing first makes a refetch replace the existing nodes rather than append to
            // them.
            tvPrescription.Items.Clear();
            // Each chapter becomes a root node whose Tag is the chapter object. ShowTreeItem casts
            // Tag back by node depth, so chapters must stay at depth 0, sections at 1 and
            // prescriptions at 2.
            foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeChapter ac in this.aPrescriptionDataMgr.aXPBPrescribeChapterList)
            {
                TreeViewItem pn = new TreeViewItem();
                // Headers read as "IDX : name", for example "3 : name" for IDX 3. Find searches
                // this header text.
                pn.Header = ac.IDX.ToString() + " : " + ac.ChName;
                pn.Tag = ac;
                pn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.tvPrescription_MouseEnterChapter);

                tvPrescription.Items.Add(pn);
                MakeXPBPrescribeChapterTreeChild(pn, ac);
            }
        }

        private void MakeXPBPrescribeChapterTreeChild(TreeViewItem pn, Com.Torvilio.Prescribe_WCF.XPBPrescribeChapter ap)
        {
            // A chapter without a section list gets no children, and a section without a
            // prescription list stays a leaf at depth 1.
            if (ap == null || ap.aPrescribeSection == null) return;

            foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeSection ps in ap.aPrescribeSection)
            {
                TreeViewItem p0 = new TreeViewItem();
                p0.Header = ps.IDX.ToString() + " : " + ps.SeName;
                p0.Tag = ps;
                p0.MouseEnter += new System.Windows.Input.MouseEventHandler(this.tvPrescription_MouseEnterSection);
                pn.Items.Add(p0);

                if (ps.aPrescribePrescrip != null)
                {
                    foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribePrescrip pr in ps.aPrescribePrescrip)
                    {
                        TreeViewItem p1 = new TreeViewItem();
                        p1.Header = pr.IDX.ToString() + " : " + pr.PrName;
                        p1.Tag = pr;
                        p1.MouseEnter += new System.Windows.Input.MouseEventHandler(this.tvPrescription_MouseEnterPrescrip);
                        p0.Items.Add(p1);
                    }
                }
            }
        }

        private void tvPrescription_MouseEnterChapter(object sender, MouseEventArgs e)
        {
            TreeViewItem pt = (TreeViewItem)sender;
            Com.Torvilio.Prescribe_WCF.XPBPrescribeChapter ap = (Com.Torvilio.Prescribe_WCF.XPBPrescribeChapter)pt.Tag;
        }

        private void tvPrescription_MouseEnterSection(object sender, MouseEventArgs e)
        {
            TreeViewItem pt = (TreeViewItem)sender;
            Com.Torvilio.Prescribe_WCF.XPBPrescribeSection ps = (Com.Torvilio.Prescribe_WCF.XPBPrescribeSection)pt.Tag;
        }

        private void tvPrescription_MouseEnterPrescrip(object sender, MouseEventArgs e)
        {
            TreeViewItem pt = (TreeViewItem)sender;
            Com.Torvilio.Prescribe_WCF.XPBPrescribePrescrip pr = (Com.Torvilio.Prescribe_WCF.XPBPrescribePrescrip)pt.Tag;
        }

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            Find();
        }

        private void btnFetch_Click(object sender, RoutedEventArgs e)
        {
            this.FetchXPBPrescribe();
        }

        private void btnCollapse_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(this.tvPrescription, false);
        }

        private void btnExpand_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(this.tvPrescription, true);
        }

        private void ShowStaticTextStr()
        {
            this.btnFetch.Content = RS_ChineseMDS.RS_Fetch;
        }

        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }

        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Nothing happens while GlobalVarX.tp.iSelectAble is 0 or when the combo has no
            // selection, for example after it has been cleared.
            if (GlobalVarX.tp.iSelectAble == 0) return;
            if (cbTrack.SelectedItem == null) return;

            ComboBoxItem aitem = (ComboBoxItem)cbTrack.SelectedItem;
            // The item text is split at ':'. For "2 : 15", iType is 2 and iIdx is 15. int.Parse
            // throws if either part is not a number.
            string[] atemp = aitem.Content.ToString().Split(new char[] { ':' });
            int iType = int.Parse(atemp[0].Trim());
            int iIdx = int.Parse(atemp[1].Trim());

            // The Show calls in ShowTreeItem take this shared iAddTrack value as their track flag.
            // It is set to 0 here before showing, and this method does not restore it.
            GlobalVarX.tp.iAddTrack = 0;
            PrescriptionDataCtrl.ShowPrescriptionData(iType, iIdx);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Raising SelectedIndex fires cbTrack_SelectionChanged, which does the display. With
            // an empty combo, -1 >= -1 holds, so nothing happens.
            if (cbTrack.SelectedIndex >= cbTrack.Items.Count - 1) return;
            cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // At index 0, or with no selection (-1), the button does nothing.
            if (cbTrack.SelectedIndex <= 0) return;
            cbTrack.SelectedIndex--;
        }

        private void tvPrescription_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.tvPrescription.SelectedItem == null) return;
            TreeViewItem pt = (TreeViewItem)tvPrescription.SelectedItem;
            ShowTreeItem(pt);
        }

        public void ShowTreeItem(TreeViewItem pt)
        {
            // The node's depth picks both the panel and the data type: 0 is a chapter, 1 a section
            // and 2 a prescription. Any other depth only switches the panel.
            int iLevel = WHelper.GetTreeNodeLevel(pt);
            this.PrescriptionDataCtrl.SetDataPanel(iLevel);

            if (iLevel == 0)
            {
                // A chapter's Tag object becomes current directly. Sections and prescriptions are
                // looked up again by IDX through the manager, and nothing is shown when that
                // lookup returns null.
                aPrescriptionDataMgr.aXPBPrescribeChapter = (Com.Torvilio.Prescribe_WCF.XPBPrescribeChapter)pt.Tag;
                if (aPrescriptionDataMgr.aXPBPrescribeChapter != null)
                    this.PrescriptionDataCtrl.ShowPBPrescribeChapterUI(GlobalVarX.tp.iAddTrack);
            }
            else if (iLevel == 1)
            {
                Com.Torvilio.Prescribe_WCF.XPBPrescribeSection ps = (Com.Torvilio.Prescribe_WCF.XPBPrescribeSection)pt.Tag;
                aPrescriptionDataMgr.aXPBPrescribeSection = aPrescriptionDataMgr.FindPrescribeSection(ps.IDX);
                if (aPrescriptionDataMgr.aXPBPrescribeSection != null)
                    this.PrescriptionDataCtrl.ShowPBPrescribeSectionUI(GlobalVarX.tp.iAddTrack);
            }
            else if (iLevel == 2)
            {
                Com.Torvilio.Prescribe_WCF.XPBPrescribePrescrip pr = (Com.Torvilio.Prescribe_WCF.XPBPrescribePrescrip)pt.Tag;
                aPrescriptionDataMgr.aXPBPrescribePrescrip = aPrescriptionDataMgr.FindPrescribePrescrip(pr.IDX);

                if (aPrescriptionDataMgr.aXPBPrescribePrescrip != null)
                    this.PrescriptionDataCtrl.ShowPBPrescribePrescripUI(GlobalVarX.tp.iAddTrack);
            }
        }

        private void tbSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Return in the search box runs the same Find as the Find button.
            if (e.Key == Key.Return) 
            {
                Find();
            }
        }

        public void Find()
        {
            // The whole tree is expanded before WHelper.FindInTree gets the search text. If it
            // returns null, a message is shown and the selection is left unchanged.
            WHelper.TVExpandAll(tvPrescription, true);
            TreeViewItem pt = WHelper.FindInTree(tvPrescription, tbSearch.Text);
            if (pt == null)
            {
                MessageBox.Show("End of List!  Cannot find: " + tbSearch.Text);
                return;
            }
            // The previously selected node is deselected before the found node is selected, shown
            // and scrolled into view.
            if (this.tvPrescription.SelectedItem != null) 
                ((TreeViewItem)this.tvPrescription.SelectedItem).IsSelected = false;

            pt.IsSelected = true;
            ShowTreeItem(pt);
            pt.BringIntoView();
        }
    }
}
