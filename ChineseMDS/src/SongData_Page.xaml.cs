/*
 * Hosts the record control together with a track combo box and back/next buttons. The constructor
 * only records the requested type and index and gives the control the track combo box. The Loaded
 * handler then initialises the control and a new SongDataMgr, shares the manager with the control,
 * fills the song-song list and shows the requested record. Picking a track entry, directly or with
 * back/next, shows that record again without adding another track entry.
 */
using System.Windows;
using System.Windows.Controls;

namespace ChineseMDS
{
    /// <summary>
    /// SongData_Page.xaml 的互動邏輯
    /// </summary>
    public partial class SongData_Page : UserControl
    {
        public SongDataMgr aSongDataMgr = new SongDataMgr();

        /// <summary>
        /// Type 0 means chapter and 1 means drug; both values are held from construction until
        /// Loaded shows them.
        /// </summary>
        public int igDataType = 0;
        public int igDataIdx = 0;

        public SongData_Page(string sType, int iIdx)
        {

            WHelper.XSupport_LogInfo("SongData_Page", "Starting");
            InitializeComponent();
            ShowStaticTextStr();

            igDataType = GetDataType(sType);
            igDataIdx = iIdx;

            SongDataCtrl.cbPTrack = cbTrack;
        }

        public void XTopShowSongData(string sType, int iIdx)
        {
            igDataType = GetDataType(sType);
            igDataIdx = iIdx;
            TopShowSongData(igDataType, igDataIdx);
        }

        /// <summary>
        /// Any type string that contains "Chapter" maps to 0, and anything else maps to 1.
        /// </summary>
        public int GetDataType(string sType)
        {
            if (sType.IndexOf("Chapter") >= 0) return 0;

            return 1;
        }

        private void SongData_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Enables the list-view and track selection handlers, which return early while this
            // flag is 0.
            GlobalVarX.tp.iSelectAble = 1;

            SongDataCtrl.Init(ParentShow);
            SongDataCtrl.sParent = this.GetType().ToString();
            aSongDataMgr.Init();
            SongDataCtrl.aSongDataMgr = aSongDataMgr;
            SongSongList2CB();
            TopShowSongData(igDataType, igDataIdx);
        }

        public void ParentShow(object o)
        {
            SongDataCtrl.SetDataPanel(1);
            SongDataCtrl.ShowDGSongDrugUI(1);
        }

        public void SongSongList2CB()
        {
            foreach (Com.Torvilio.SongSong_WCF.XDGSongSong aXDGSongSong in aSongDataMgr.aXDGSongSongList)
            {
                // Items are written as "IDX: Name", so the control's exact-name lookup in its
                // selection handler finds no match for them.
                WHelper.AddComboBoxItem(ref SongDataCtrl.cbSongSongList, aXDGSongSong.IDX + ": " + aXDGSongSong.Name);
            }
            SongDataCtrl.cbSongSongList.SelectedIndex = 0;
        }

        private void ShowStaticTextStr()
        {
        }

        /// <summary>
        /// A chapter is always shown with the add-track flag set to 1, and its null check happens
        /// inside ShowDGSongChapterUI. A drug is shown only if it is found, using the global
        /// add-track flag.
        /// </summary>
        private void TopShowSongData(int iType, int iIdx)
        {
            if (iType == 0)
            {
                aSongDataMgr.aXDGSongChapter = aSongDataMgr.FindSongChapter(iIdx);
                SongDataCtrl.ShowDGSongChapterUI(1);
            }
            else
            {
                aSongDataMgr.aXDGSongDrug = aSongDataMgr.FindSongDrug(iIdx);
                if (aSongDataMgr.aXDGSongDrug != null) SongDataCtrl.ShowDGSongDrugUI(GlobalVarX.tp.iAddTrack);
            }
        }

        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }

        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // The item text must hold the type and index separated by a colon; for example "1: 25"
            // gives type 1 and index 25. int.Parse throws on any other format.
            if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null) return;


            ComboBoxItem selectid = (ComboBoxItem)cbTrack.SelectedItem;
            string[] aList = selectid.Content.ToString().Split(':');
            int dataType = int.Parse(aList[0].Trim());
            int dataIdx = int.Parse(aList[1].Trim());

            // Clearing the global flag stops ShowSongData from adding the entry being revisited,
            // and the flag stays 0 for later ShowSongData calls.
            GlobalVarX.tp.iAddTrack = 0;
            SongDataCtrl.ShowSongData(dataType, dataIdx);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Changing SelectedIndex raises SelectionChanged, so the next entry is shown through
            // cbTrack_SelectionChanged.
            if (cbTrack.SelectedIndex < (cbTrack.Items.Count - 1)) cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            if (cbTrack.SelectedIndex > 0) cbTrack.SelectedIndex--;
        }
    }
}
