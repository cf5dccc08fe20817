/*
 * Shows a drug catalogue, filtered by one source value, as a three-level tree of chapters,
 * sections and drugs, and passes the chosen node to the embedded DrugDataOneCtrl for display. The
 * constructor stores the source and sets the label. The Loaded handler wires the control's
 * callback and history combo box, then fetches data through aDrugDataMgr and builds the tree. Tree
 * clicks, text search and the cbTrack history list all end in the control's XShow or ShowDrugData
 * calls. The GlobalVarX.tp flags iSelectAble and iAddTrack are shared with other code and steer
 * how selections are tracked.
 */
using System; //DateTime
using System.Windows; //MessageBox
using System.Collections.Generic; // list ( using System.Collections; - not support generics
using System.Collections.ObjectModel; //ObservableCollection
using System.Windows.Controls; // TreeViewItem

using Com.Torvilio.Drug_WCF;

namespace ChineseMDS
{
    public partial class DrugTreeOne_Page
    {
        /// <summary>
        /// Holds the chapter list the tree is built from; it is handed to the control only after
        /// the first fetch.
        /// </summary>
        public DrugDataMgr aDrugDataMgr = new DrugDataMgr();
        /// <summary>
        /// Source filter passed to XGetDrugChapterList; the values 0 and 5 to 8 also choose a label
        /// text.
        /// </summary>
        public Int32 iXSource = 0;
        public DrugTreeOne_Page(Int32 iSource)
        {
            // Must be stored before SetVersionLabel, which reads it.
            iXSource = iSource;
            WHelper.XSupport_LogInfo("DrugTreeOne_Page", "Starting");
            InitializeComponent();
            SetVersionLabel();
            ShowStaticTextStr();
        }

        public void SetVersionLabel()
        {
            // Any value other than 0, 5, 6, 7 or 8 leaves labelX unchanged.
            if (iXSource == 0)
                labelX.Content = "(全)";
            else if (iXSource == 5)
                labelX.Content = "(第五版)";
            else if (iXSource == 6)
                labelX.Content = "(第六版)";
            else if (iXSource == 7)
                labelX.Content = "(第七版)";
            else if (iXSource == 8)
                labelX.Content = "(世纪版)";
        }

        private void DrugTreeOne_Page_Loaded(object sender, EventArgs e)
        {
            // The control is reset and given its parent name, history combo box and ParentShow
            // callback before any data is fetched.
            DrugDataOneCtrl.Init();
            DrugDataOneCtrl.sParent = this.GetType().ToString();
            DrugDataOneCtrl.cbPTrack = cbTrack;
            // The control calls back through this delegate so the page can display a chapter,
            // section or drug object that the control passes up.
            DrugDataOneCtrl.pParentDisplay = new DrugDataOne_Ctrl.ParentDisplayHandler(ParentShow);
            // Builds the tree and sets the control to panel 0; the control receives the filled
            // manager only on the next line.
            FetchXDGDrug();
            DrugDataOneCtrl.aDrugDataMgr = aDrugDataMgr;
        }

        public void ParentShow(Object o)
        {
            // Dispatches on the runtime type name. "Chapter" is tested before "Section", and any
            // other object is cast to XDGDrug, which throws InvalidCastException if it is not one.
            String ptype = o.GetType().ToString();
            if (ptype.IndexOf("Chapter") >= 0)
            {
                XDGDrugChapter aChapter = (XDGDrugChapter)o;
                if (aChapter != null)
                    DrugDataOneCtrl.XShowChapter(aChapter.IDX);
            }
            else if (ptype.IndexOf("Section") >= 0)
            {
                XDGDrugSection aSection = (XDGDrugSection)o;
                if (aSection != null)
                    DrugDataOneCtrl.XShowSection(aSection.IDX);
            }
            else
            {
                XDGDrug aDrug = (XDGDrug)o;
                if (aDrug != null)
                    DrugDataOneCtrl.XShowDrug(aDrug.IDX);
            }
        }

        public void FetchXDGDrug()
        {
            // The tree builder reads aXDGDrugChapterList on the manager, not this call's return
            // value, so this call must run first; the empty string and iXSource are passed through
            // unchanged.
            aDrugDataMgr.XGetDrugChapterList("", iXSource);
            XDGDrugChapter_ShowInTreeView(tvDrug);
            DrugDataOneCtrl.SetDataPanel(0);
        }

        public void XDGDrugChapter_ShowInTreeView(TreeView tvDrug)
        {
            // Clearing first keeps a repeated fetch from appending a second copy of every chapter.
            tvDrug.Items.Clear();
            foreach (XDGDrugChapter ap in aDrugDataMgr.aXDGDrugChapterList)
            {
                TreeViewItem pn = new TreeViewItem();
                // The header shows the chapter's own IDX, so IDX 3 named "X" gives "3 : X"; Tag
                // keeps the object so ShowTreeItem can read its IDX later.
                pn.Header = ap.IDX + " : " + ap.ChName;
                pn.Tag = ap;
                pn.MouseEnter += new System.Windows.Input.MouseEventHandler(tvDrug_MouseEnterChapter);
                tvDrug.Items.Add(pn);
                MakeXDGDrugChapterTreeChild(pn, ap);
            }
        }

        /// <summary>
        /// Adds sections under the chapter node and drugs under each section, giving depths 1 and
        /// 2, which ShowTreeItem maps to section and drug. A null chapter or section list adds
        /// nothing, and a null drug list leaves that section without children.
        /// </summary>
        private void MakeXDGDrugChapterTreeChild(TreeViewItem pn, XDGDrugChapter ap)
        {
            if (ap == null || ap.aDrugSection == null)
                return;
            foreach (XDGDrugSection aS in ap.aDrugSection)
            {
                TreeViewItem cn = new TreeViewItem();
                cn.Header = aS.IDX + " : " + aS.SeName;
                cn.Tag = aS;
                cn.MouseEnter += new System.Windows.Input.MouseEventHandler(tvDrug_MouseEnterSection);
                pn.Items.Add(cn);
                if (aS.aDrug != null)
                {
                    foreach (XDGDrug aI in aS.aDrug)
                    {
                        TreeViewItem nn = new TreeViewItem();
                        nn.Header = aI.IDX + " : " + aI.DgName;
                        nn.Tag = aI;
                        nn.MouseEnter += new System.Windows.Input.MouseEventHandler(tvDrug_MouseEnterDrug);
                        cn.Items.Add(nn);
                    }
                }
            }
        }

        private void tvDrug_MouseEnterChapter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            TreeViewItem tvItem = (TreeViewItem)sender;
            XDGDrugChapter aChapter = (XDGDrugChapter)tvItem.Tag;
        }

        private void tvDrug_MouseEnterSection(object sender, System.Windows.Input.MouseEventArgs e)
        {
            TreeViewItem tvItem = (TreeViewItem)sender;
            XDGDrugSection aSection = (XDGDrugSection)tvItem.Tag;
        }

        private void tvDrug_MouseEnterDrug(object sender, System.Windows.Input.MouseEventArgs e)
        {
            TreeViewItem tvItem = (TreeViewItem)sender;
            XDGDrug aDrug = (XDGDrug)tvItem.Tag;
        }

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            Find();
        }

        public void Find()
        {
            // Expanding the whole tree first leaves the match visible once selected; the tree
            // stays expanded after the search.
            WHelper.TVExpandAll(tvDrug, true);
            TreeViewItem mItem = WHelper.FindInTree(tvDrug, tbSearch.Text);
            // A null result means FindInTree returned no node for the text, and the current
            // selection is then left as it is.
            if (mItem == null)
            {
                MessageBox.Show("End of List!  No more: " + tbSearch.Text);
                return;
            }
            // The old selection is cleared so that only the match is selected when ShowTreeItem
            // reads SelectedItem.
            if (tvDrug.SelectedItem != null)
                (tvDrug.SelectedItem as TreeViewItem).IsSelected = false;
            mItem.IsSelected = true;
            // Displays the match and sets iAddTrack to 1, the same as a mouse click.
            ShowTreeItem();
            mItem.BringIntoView();
        }

        private void btnFetch_Click(object sender, RoutedEventArgs e)
        {
            FetchXDGDrug();
        }

        private void btnCollapse_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(tvDrug, false);
        }

        private void btnExpand_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(tvDrug, true);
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
            // An iSelectAble of 0 turns this handler off; a cleared selection also does nothing.
            if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null)
                return;
            ComboBoxItem cb = (ComboBoxItem)cbTrack.SelectedItem;
            // Entries are read as "conID : idx", so "2 : 15" gives iConID 2 and idx 15. Content
            // without a colon, or with non-numeric parts, makes this throw.
            string[] sCtrlIX = cb.Content.ToString().Split(':');
            Int32 iConID = Int32.Parse(sCtrlIX[0].Trim());
            Int32 idx = Int32.Parse(sCtrlIX[1].Trim());
            // Set to 0 before ShowDrugData, whereas ShowTreeItem sets it to 1, so history
            // navigation and tree clicks are told apart.
            GlobalVarX.tp.iAddTrack = 0;
            DrugDataOneCtrl.ShowDrugData(iConID, idx);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Moving the index raises SelectionChanged, which shows that history entry; the bound
            // check stops at the last entry.
            if (cbTrack.SelectedIndex < cbTrack.Items.Count - 1)
                cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the first entry; as with Next, the change is displayed through
            // cbTrack_SelectionChanged.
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
            // Node depth decides the Tag type; a depth outside 0 to 2 shows nothing but still sets
            // iAddTrack.
            Int32 tvLabel = WHelper.GetTreeNodeLevel(pn);   // 0:Chapter,  1:Section, 2:Drug
            if (tvLabel == 0)
            {
                XDGDrugChapter ap = (XDGDrugChapter)pn.Tag;
                if (ap != null)
                    DrugDataOneCtrl.XShowChapter(ap.IDX);
            }
            else if (tvLabel == 1)
            {
                XDGDrugSection ap = (XDGDrugSection)pn.Tag;
                if (ap != null)
                    DrugDataOneCtrl.XShowSection(ap.IDX);
            }
            else if (tvLabel == 2)
            {
                XDGDrug ap = (XDGDrug)pn.Tag;
                if (ap != null)
                    DrugDataOneCtrl.XShowDrug(ap.IDX);
            }
            // Set after every display from the tree, including calls from Find.
            GlobalVarX.tp.iAddTrack = 1;
        }

        private void tbSearch_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Pressing Enter in the search box runs the same search as the Find button.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                Find();
            }
        }
    }
}
