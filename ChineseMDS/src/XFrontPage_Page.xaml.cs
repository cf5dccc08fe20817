/*
 * A page that shows front-page categories as a cover flow advancing every two seconds, lists the
 * pages of the current category in a tree, and fills text boxes with the selected item's name,
 * text, link and video file. The timer starts in the constructor. On load the shared category list
 * is taken and, if the flow is empty, each category's picture is added with the category as its
 * tag. A change or click in the flow reads the current tag as a category, shows its name and
 * description, and rebuilds the page tree. Unloading stops the timer and drops the thumbnail
 * cache.
 */
using System;
using System.Collections.ObjectModel; 
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Com.Torvilio.XFrontPage_WCF;
using Com.Torvilio.XSupport_WCF;
using WelnoLio.CoreBT;
namespace ChineseMDS {   
    public partial class XFrontPage_Page : UserControl {
        private readonly System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// The initial empty collection is replaced on load by the shared category list.
        /// </summary>
        public ObservableCollection<XMDXFrontPageCategory> aXFrontPageCategoryList = new ObservableCollection<XMDXFrontPageCategory>();
        public XMDXFrontPageCategory aXFrontPageCategory = null; 
        public XMDXFrontPage aXFrontPage = null; //XFrontPageItem
        public int iRtn = 0;        
        public string sRtnStr;
        public string ServiceError = "";

        public XFrontPage_Page()
        {
            InitializeComponent();

            // Subscribed once in the constructor, not in Loaded, so repeated loads never add a
            // second handler. The timer already ticks before anything is loaded.
            timer.Tick += new EventHandler(timer_Tick);
            timer.Interval = TimeSpan.FromMilliseconds(2000.0);//fast
            timer.Start();
        }

        private void timer_Tick( object sender, EventArgs e ) 
        {
            // Wraps past the end, so with Count 4, index 3 goes back to 0. An empty flow is kept
            // at index 0.
            int Index = FrontPageFlow.Index + 1;
            if (Index >= FrontPageFlow.Count) Index = 0;
            FrontPageFlow.Index = Index;            
        }

        public void StopTimer() {        
            timer.Stop();
            timer.IsEnabled = false;                    
        }

        public void StartTimer() {
            timer.Start();        
        }

        private void XFrontPage_Page_Loaded( object sender, RoutedEventArgs e ) {
            WHelper.XSupport_LogInfo("XFrontPage_Page", "Starting");

            //Local Cache XFrontPage
            aXFrontPageCategoryList = BPXMDXFrontPageCategoryMgr.aXMDXFrontPageCategoryList;
            // Fills only an empty flow, so showing the page again does not add duplicates.
            if (FrontPageFlow.Count == 0) ShowXFrontPageALL();        
        }

        public void ShowXFrontPageALL() {
            // The wait cursor is reset below whether the loop succeeds or an exception is logged,
            // since the catch does not rethrow.
            this.Cursor = Cursors.Wait;
            try {
                FrontPageFlow.Cache = new ThumbnailManager( true);

                foreach ( XMDXFrontPageCategory ap in aXFrontPageCategoryList ) { 
                    // Every occurrence of the application directory is removed, so
                    // "C:\App\pics\a.jpg" with AppDirectory "C:\App\" becomes "pics\a.jpg". The
                    // category is the item's tag, and the path also serves as its description.
                    string path = ap.PictureFileName.Replace(GlobalVarX.AppDirectory, ""); 
                    FrontPageFlow.Add(Environment.MachineName, path, ap, path);
                }
            }
            catch ( Exception ex ) {
                // An exception stops the loop, and categories added before it stay in the flow.
                WelnoLio.CoreBT.XLog.XLogMgr.XLogging("FileError", 1, 1, XSeverity.Error, ex.ToString(), "ERROR");
            }

            this.Cursor = Cursors.Arrow;
        }

        private void ShowXFrontPage( XMDXFrontPageCategory aCate ) {
            // The tree is cleared first, so a null category or page list leaves it empty.
            tvFrontPage.Items.Clear();

            if ( aCate == null || aCate.aXFrontPage == null ) return;

            int i = 0;
            foreach ( XMDXFrontPage ap in aCate.aXFrontPage ) {
                TreeViewItem nodeFrontPage = new TreeViewItem();
                nodeFrontPage.Header = ap.IDX.ToString() + " : " + ap.Name;
                nodeFrontPage.Tag = ap;
                // Only the first page node is marked selected.
                if ( i == 0 ) nodeFrontPage.IsSelected = true;
                i++;
                tvFrontPage.Items.Add ( nodeFrontPage );
            }
        }
 
        private void FrontPageFlow_SelectionChanged ( object sender, SelectionChangedEventArgs e ) {
            int newIndex = FrontPageFlow.Index;
            // A null tag leaves the details and tree unchanged. The cast relies on every tag being
            // a category, as ShowXFrontPageALL adds them.
            if ( FrontPageFlow.cTag != null ) {
                XMDXFrontPageCategory aCT = (XMDXFrontPageCategory )FrontPageFlow.cTag;
                tbName.Text = aCT.Name;
                tbDescription.Text = aCT.Description;
                ShowXFrontPage( aCT );
            }                                        
        }

        private void urlContent_Click( object sender, RoutedEventArgs e ) {
            try {
              if ( urlContent.Text != null && urlContent.Text != "" ) {
                System.Uri er = null;
                if ( urlContent.Text.IndexOf("://") >= 0 )
                    er = new System.Uri(urlContent.Text);
                else
                    er = new System.Uri("http://" + urlContent.Text.ToString() );
              }            
            }
            catch ( Exception ex ) {       
                WelnoLio.CoreBT.XLog.XLogMgr.XLogging("FileError", 1, 1, XSeverity.Error, ex.ToString(), "ERROR");           
            }
        }

        private void tvFrontPage_SelectionChanged( object sender, RoutedPropertyChangedEventArgs<object> e ) {
            if (tvFrontPage.SelectedItem == null) return;
            TreeViewItem tpSelObj = (TreeViewItem)tvFrontPage.SelectedItem;
            // The Tag is always a page here, since ShowXFrontPage sets it. A null URL is shown as
            // an empty box.
            XMDXFrontPage aP = (XMDXFrontPage)tpSelObj.Tag;
            tbName.Text = aP.Name;
            tbDescription.Text = aP.Content;
            if ( aP.URL != null )
                urlContent.Text = aP.URL ;
            else
                urlContent.Text = "";
            tbVideoFile.Text = aP.VideoFileName;
        }

        /// <summary>
        /// Repeats the selection-change handling, so a click on the current item also refreshes the
        /// details and tree.
        /// </summary>
        private  void FrontPageFlow_MouseLeftButtonUp(object sender, MouseButtonEventArgs e )
        {
            int newIndex = FrontPageFlow.Index;
            object tag = FrontPageFlow.GetTag( newIndex );//Get Tag with Index
            if ( FrontPageFlow.cTag != null ) {
                XMDXFrontPageCategory aCT = (XMDXFrontPageCategory )FrontPageFlow.cTag;
                tbName.Text = aCT.Name;
                tbDescription.Text = aCT.Description ;
                ShowXFrontPage(aCT); 
            }                    
        }

        private void UserControl_Unloaded( object sender, RoutedEventArgs e ) {
           StopTimer();
           // The cache is released when the page unloads, and ShowXFrontPageALL assigns a new one
           // when it fills the flow.
           FrontPageFlow.Cache = null;
        }
    }//end-of-class
}
