/*
 * Builds a two-level tree of song chapters and the aSongDrug entries under each from
 * BPXDGSongChapterMgr.aXDGSongChapterList. It sends the chosen item to the embedded SongDataCtrl,
 * which displays it. On Loaded the page wires SongDataCtrl to a callback, to the cbTrack combo box
 * and to a freshly initialised SongDataMgr, then fills the tree. A tree click, a search hit or a
 * cbTrack entry all end in SongDataCtrl.ShowSongData with a level (0 chapter, 1 child) and an IDX.
 * The shared GlobalVarX.tp.iSelectAble flag decides whether cbTrack changes are acted on.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;


using WelnoLio.CoreBT;

using ChineseMDS;
using WelnoLio.CoreVM;

namespace ChineseMDS
{
    /// <summary>
    /// Interaction logic for SongTree_Page.xaml
    /// </summary>
    public partial class SongTree_Page : UserControl
    {
        /// <summary>
        /// Shared with SongDataCtrl in the Loaded handler; ShowTreeView writes the selected chapter
        /// or child item into it.
        /// </summary>
        public SongDataMgr aSongDataMgr = new SongDataMgr();

        public SongTree_Page()
        {
            WHelper.XSupport_LogInfo("SongTree_Page", "Starting");
            InitializeComponent();
            // cbTrack_SelectionChanged returns early while this flag is 0, so setting it to 1 lets
            // combo box picks show data.
            GlobalVarX.tp.iSelectAble = 1;
            ShowStaticTextStr();
        }

        private void SongTree_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Gives the control a callback into this page, so SongDataCtrl can select a node in
            // tvSong through ParentShow.
            SongData_Ctrl.ParentDisplayHandler ParentShow = new SongData_Ctrl.ParentDisplayHandler(this.ParentShow);
            SongDataCtrl.Init(ParentShow);
            SongDataCtrl.sParent = this.GetType().ToString();
            SongDataCtrl.cbPTrack = cbTrack;

            // The manager is initialised and handed over before FetchXDGSong, so it is ready when
            // the control fills its lists.
            aSongDataMgr.Init();
            SongDataCtrl.aSongDataMgr = aSongDataMgr;
            FetchXDGSong();
        }

        public void ParentShow(object o)
        {
            GlobalVarX.tp.SetSelectInTreeView(tvSong, o);
        }

        public void FetchXDGSong()
        {
            MakeTreeView(tvSong);
            SongDataCtrl.ShowCBSongSongList();
            SongDataCtrl.SetDataPanel(0);
        }

        public void MakeTreeView(TreeView tvSong)
        {
            // Clearing first lets the Fetch button rebuild the tree instead of appending a second
            // copy.
            tvSong.Items.Clear();
            foreach (var vi in BPXDGSongChapterMgr.aXDGSongChapterList)
            {
                TreeViewItem n = new TreeViewItem();
                // The header reads "IDX : name", e.g. IDX 3 gives "3 : " followed by the name; the
                // Tag keeps the object so ShowTreeView can cast it back.
                n.Header = vi.IDX + " : " + vi.ChName;
                n.Tag = vi;
                tvSong.Items.Add(n);
                MakeTreeViewChild(n, vi);
            }
        }

        private void MakeTreeViewChild(TreeViewItem pn, Com.Torvilio.Song_WCF.XDGSongChapter ap)
        {
            // Chapters whose aSongDrug is null get no child nodes.
            if(ap.aSongDrug != null) 
            foreach (var vi in ap.aSongDrug)
            {
                TreeViewItem n = new TreeViewItem();
                n.Header = vi.IDX + " : " + vi.DgName;
                n.Tag = vi;
                pn.Items.Add(n);
            }
        }

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            Find();
        }

        private void btnFetch_Click(object sender, RoutedEventArgs e)
        {
            FetchXDGSong();
        }

        private void btnCollapse_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(tvSong, false);
        }

        private void btnExpand_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(tvSong, true);
        }

        private void tvSong_AfterSelect(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (tvSong.SelectedItem == null) return;
          

            TreeViewItem vi = (TreeViewItem)tvSong.SelectedItem;
            ShowTreeView(vi);
        }

        public void ShowTreeView(TreeViewItem vi)
        {
            // Level 0 nodes were built from chapters and level 1 nodes from their children, so
            // each cast matches the level; other levels are ignored.
            int o = WHelper.GetTreeNodeLevel(vi); ;
            if (o == 0)
            {
                aSongDataMgr.aXDGSongChapter = (Com.Torvilio.Song_WCF.XDGSongChapter)vi.Tag;
                if (aSongDataMgr.aXDGSongChapter != null)
                    SongDataCtrl.ShowSongData(0, aSongDataMgr.aXDGSongChapter.IDX);
            }
            else if (o == 1)
            {
                aSongDataMgr.aXDGSongDrug = (Com.Torvilio.Song_WCF.XDGSongDrug)vi.Tag;
                if (aSongDataMgr.aXDGSongDrug != null)
                    SongDataCtrl.ShowSongData(1, aSongDataMgr.aXDGSongDrug.IDX);
            }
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
            if (GlobalVarX.tp.iSelectAble == 0) return;
            if (cbTrack.SelectedItem == null) return;
            ComboBoxItem cbi = (ComboBoxItem)cbTrack.SelectedItem;
            // An entry is expected as "level:IDX", e.g. "1 : 42" splits into "1 " and " 42", trims
            // to 1 and 42 and calls ShowSongData(1, 42); text without a colon or a number makes
            // the indexing or Int32.Parse throw.
            string[] sa = cbi.Content.ToString().Split(new Char[] { ':' });

            int iO = Int32.Parse(sa[0].Trim());
            int iR = Int32.Parse(sa[1].Trim());
            GlobalVarX.tp.iAddTrack = 0;
            SongDataCtrl.ShowSongData(iO, iR);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Changing SelectedIndex raises cbTrack_SelectionChanged, so stepping also shows the
            // entry; the bounds check stops at the last item, and btnLocalBack stops at the first.
            if (cbTrack.SelectedIndex < cbTrack.Items.Count - 1)
                cbTrack.SelectedIndex = cbTrack.SelectedIndex + 1;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            if (cbTrack.SelectedIndex > 0)
                cbTrack.SelectedIndex = cbTrack.SelectedIndex - 1;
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
            // Expands every node first so that the match, wherever it sits, can be scrolled into
            // view by BringIntoView.
            WHelper.TVExpandAll(tvSong, true);
            TreeViewItem vi= WHelper.FindInTree(tvSong, tbSearch.Text);
            if (vi == null)
            {
                MessageBox.Show("End of List!  Cannot find: " + tbSearch.Text);
            }
            else
            {
                // Clears the previous selection before marking the match selected, then shows it
                // directly.
                if (tvSong.SelectedItem != null) (tvSong.SelectedItem as TreeViewItem).IsSelected = false;
                vi.IsSelected = true;
                ShowTreeView(vi);
                vi.BringIntoView();
            }
        }

    }
}
