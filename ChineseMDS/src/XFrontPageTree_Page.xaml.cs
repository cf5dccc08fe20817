/*
 * A tree page that lists front-page categories with their pages beneath them, working with the
 * XFrontPageData control that shows and edits details. On load it gives that control two
 * callbacks, one that selects an object in the tree and one that refetches after an edit, and then
 * FetchXFrontPage copies the shared category and page lists into XFrontPageDataMgr and resets the
 * panel to level 0. Selecting a node, directly or through Find, sets the panel by the node's depth
 * and passes the node's tagged category or page to the control for display.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Com.Torvilio.XFrontPage_WCF;
using WelnoLio.CoreBT;

namespace ChineseMDS {
    public partial class XFrontPageTree_Page : UserControl {        
        public int iRtn = 0;
        public string sRtnStr;
        public string ServiceError = "";

        public XFrontPageTree_Page( ) {
            WHelper.XSupport_LogInfo("XFrontPageTree_Page", "Starting");
            InitializeComponent();
            // The button caption comes from the resource strings and can only be set after
            // InitializeComponent has created the button.
            ShowStaticTextStr();
        }

        private void XFrontPageTree_Page_Loaded( object sender, RoutedEventArgs e ) {
            // The control receives its callbacks before the first fetch, so later edits can
            // trigger FetchXFrontPage through XEditHandler.
            XFrontPageData_Ctrl.ParentDisplayHandler cbDisplay = new XFrontPageData_Ctrl.ParentDisplayHandler(ParentDisplay);
            XFrontPageData_Ctrl.ParentEditHandler cbEdit = new XFrontPageData_Ctrl.ParentEditHandler(XEditHandler);
            XFrontPageData.Init(cbDisplay, cbEdit);
            FetchXFrontPage();
        }

        private void XEditHandler( object o ) { 
            FetchXFrontPage();
        }

        private void ParentDisplay( object o ) { 
            GlobalVarX.tp.SetSelectInTreeView(tvXFrontPage, o );
        }

        /// <summary>
        /// Only references to the shared lists are assigned here, with no service call, so a
        /// refetch reflects whatever those managers currently hold.
        /// </summary>
        public void FetchXFrontPage() {
            //Local Cache
            XFrontPageDataMgr.aXFrontPageCategoryList = BPXMDXFrontPageCategoryMgr.aXMDXFrontPageCategoryList;
            XFrontPageDataMgr.aXFrontPageList = BPXMDXFrontPageMgr.aXMDXFrontPageList;
            XFrontPageData.SetDataPanel(0);
        }

        /// <summary>
        /// Builds a two-level tree from scratch. Each header is "IDX : Name", so IDX 3 with Name
        /// "Herbs" reads "3 : Herbs", and the Tag keeps the object that ShowTreeItem casts back.
        /// </summary>
        public void XFrontPageCategory_ShowInTreeView( TreeView tvXFrontPage ) {
            tvXFrontPage.Items.Clear();     

            foreach ( XMDXFrontPageCategory ap in XFrontPageData.aXFrontPageCategoryList ) {    
                TreeViewItem nodeFrontPage = new TreeViewItem();
                nodeFrontPage.Header = ap.IDX.ToString() + " : " + ap.Name;
                nodeFrontPage.Tag = ap;                
                tvXFrontPage.Items.Add ( nodeFrontPage ); 
                MakeXFrontPageCategoryTreeChild(nodeFrontPage, ap);                    
            }
        }

        private void MakeXFrontPageCategoryTreeChild( TreeViewItem pn, XMDXFrontPageCategory ap ) {         
            // A null category or page list leaves the category node without children instead of
            // failing.
            if ( ap == null || ap.aXFrontPage == null ) return;

            foreach ( XMDXFrontPage apt in ap.aXFrontPage ) {
                TreeViewItem nodeFrontPage = new TreeViewItem();
                nodeFrontPage.Header = apt.IDX.ToString() + " : " + apt.Name;
                nodeFrontPage.Tag = apt;
                pn.Items.Add ( nodeFrontPage );
            }
        }
        
        private void btnFind_Click( object sender, RoutedEventArgs e ) {
            Find();
        }

        private void btnCollapse_Click( object sender, RoutedEventArgs e ) {
            WHelper.TVExpandAll( tvXFrontPage, false );
        }

        private void btnExpand_Click( object sender, RoutedEventArgs e ) {
            WHelper.TVExpandAll( tvXFrontPage, true );
        }
 
        private void tvXFrontPage_AfterSelect( object sender, RoutedPropertyChangedEventArgs<object> e ) {
            // The selection can become null, for example when the tree is cleared, and then
            // nothing is shown.
            if (tvXFrontPage.SelectedItem == null) return ;
            // iSelectAble stays 0 while the item is shown. It is set back to 1 only for level 0
            // and level 1 nodes, so a deeper node leaves it at 0.
            GlobalVarX.tp.iSelectAble = 0 ;
            TreeViewItem tpSelObj = (TreeViewItem)tvXFrontPage.SelectedItem;
            ShowTreeItem(tpSelObj);
        }
        
        public void ShowTreeItem( TreeViewItem vi ) {
            // Level 0 is a category node and level 1 is a page node, and the panel is switched
            // before the object is handed over.
            int intLevel = WHelper.GetTreeNodeLevel(vi);
            XFrontPageData.SetDataPanel(intLevel);

            if ( intLevel == 0 ) {
                // A node with a null Tag skips the display call, but the flags below are still
                // set.
                XFrontPageData.aXFrontPageCategory = (XMDXFrontPageCategory)vi.Tag;
                if (XFrontPageData.aXFrontPageCategory != null)
                    XFrontPageData.ShowXFrontPageCategoryUI(GlobalVarX.tp.iAddTrack);
                GlobalVarX.tp.iSelectAble = 1;
                // The display call uses the current iAddTrack, and the flag is set to 1 only
                // afterward.
                GlobalVarX.tp.iAddTrack = 1;
            }
            else if ( intLevel == 1 ) {
                XFrontPageData.aXFrontPage  = (XMDXFrontPage )vi.Tag;
                if (XFrontPageData.aXFrontPage != null)
                    XFrontPageData.ShowXFrontPagePageUI(GlobalVarX.tp.iAddTrack);
                GlobalVarX.tp.iSelectAble = 1;
                GlobalVarX.tp.iAddTrack = 1;
            }
        }

        private void ShowStaticTextStr()
        {
            btnFetch.Content = RS_ChineseMDS.RS_Fetch ;
        }

        private void tbSearch_KeyUp( object sender, KeyEventArgs e )
        {
            if( e.Key == Key.Return )
            {
                Find();
            }
        }
        public void Find( ) {
            // All nodes are expanded first so that the match found below can be brought into view.
            WHelper.TVExpandAll( tvXFrontPage, true );
            TreeViewItem tpt = WHelper.FindInTree ( tvXFrontPage, tbSearch.Text  );

            // When no node matches, only a message appears and the current selection stays.
            if ( tpt == null )
                System.Windows.MessageBox.Show("End of List!  Cannot find: " + tbSearch.Text );
            else {
                // The previous node is deselected before the match is selected and shown
                // explicitly.
                if ( tvXFrontPage.SelectedItem != null)
                    (tvXFrontPage.SelectedItem as TreeViewItem).IsSelected = false;
                tpt.IsSelected = true;
                ShowTreeItem(tpt);
                tpt.BringIntoView();
            }
        }
    }//end-of-class
}
