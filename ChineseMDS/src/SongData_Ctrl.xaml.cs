/*
 * Shows one record at a time, either a chapter or a single drug, in one of two panels, and lists
 * the song-song entries in a combo box. ShowSongData and the list-view selection look a record up
 * through aSongDataMgr, store it as the manager's current chapter or drug, and then call the
 * matching Show…UI method to fill the text boxes. When the add-track argument is 1, the shown
 * record is also passed to Add2Track with the host's combo box and name. aSongDataMgr, cbPTrack
 * and sParent start empty and must be set by the host before any display method runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ChineseMDS
{
    /// <summary>
    /// SongData_Ctrl.xaml 的互動邏輯
    /// </summary>
    public partial class SongData_Ctrl : UserControl
    {
        public delegate void ParentDisplayHandler(object o);

        /// <summary>
        /// Shared with the host page, which assigns it in its Loaded handler; every display method
        /// dereferences it without a null check.
        /// </summary>
        public SongDataMgr aSongDataMgr = null;

        /// <summary>
        /// The host's track combo box, passed to Add2Track whenever a record is shown with the
        /// add-track flag set to 1.
        /// </summary>
        public ComboBox cbPTrack = null;
        public string sParent;

        public ParentDisplayHandler pParentDisplay = null;

        public SongData_Ctrl()
        {
            WHelper.XSupport_LogInfo("SongData_Ctrl", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();
        }

        /// <summary>
        /// Unlike the constructor, this does not reapply the static label texts; it stores the
        /// handler and rebinds the click actions.
        /// </summary>
        public void Init(ParentDisplayHandler aHandler)
        {

            WHelper.XSupport_LogInfo("SongData_Ctrl", "Starting (Init)");
            InitializeComponent();
            pParentDisplay = aHandler;
            SetActionTextAction();

            GlobalVarX.tp.LimitUCSize(this);
        }

        private void SongData_Ctrl_Loaded(object sender, EventArgs e)
        {
            GlobalVarX.tp.LimitUCSize(this);
        }

        /// <summary>
        /// Gives each clickable text block in the panels the same left-mouse-up action from
        /// GlobalVarX.tp.
        /// </summary>
        public void SetActionTextAction()
        {
            tbExplain.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbSongDgNote.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbSongPairing.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbSongAssDrug.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbWarning.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbUseMethod.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbSongChExplain.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbChSong.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbSongSongData.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }

        /// <summary>
        /// Level 0 shows the chapter panel and level 1 shows the drug panel; any other value falls
        /// back to the chapter panel.
        /// </summary>
        public void SetDataPanel(int ilevel)
        {
            if (ilevel == 0)
            {
                panelChapter.Visibility = Visibility.Visible;
                panelDrug.Visibility = Visibility.Collapsed;
            }
            else if (ilevel == 1)
            {
                panelChapter.Visibility = Visibility.Collapsed;
                panelDrug.Visibility = Visibility.Visible;
            }
            else
            {
                panelChapter.Visibility = Visibility.Visible;
                panelDrug.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Type 0 loads a chapter and type 1 loads a drug; any other type only switches to the
        /// chapter panel and leaves the fields unchanged. The add-track flag comes from
        /// GlobalVarX.tp, so a caller that sets it to 0 first can redisplay a record without adding
        /// it to the track again.
        /// </summary>
        public void ShowSongData(int iType, int iIdx)
        {
            SetDataPanel(iType);
            if (iType == 0)
            {
                aSongDataMgr.aXDGSongChapter = aSongDataMgr.FindSongChapter(iIdx);
                if (aSongDataMgr.aXDGSongChapter != null)
                    ShowDGSongChapterUI(GlobalVarX.tp.iAddTrack);
            }
            else if (iType == 1)
            {
                aSongDataMgr.aXDGSongDrug = aSongDataMgr.FindSongDrug(iIdx);
                if (aSongDataMgr.aXDGSongDrug != null)
                {
                    ShowDGSongDrugUI(GlobalVarX.tp.iAddTrack);
                }
            }
        }

        /// <summary>
        /// Fills the chapter panel from the manager's current chapter, lists its drugs, and selects
        /// the song-song entry that matches the chapter name.
        /// </summary>
        public void ShowDGSongChapterUI(int iadd)
        {
            if (aSongDataMgr.aXDGSongChapter == null) return;

            GlobalVarX.tp.StatusWait();

            tbChapter.Text = aSongDataMgr.aXDGSongChapter.Chapter;
            tbChapName.Text = XStr.RemoveDBTag(aSongDataMgr.aXDGSongChapter.ChName);
            tbChSong.Text = aSongDataMgr.aXDGSongChapter.ChSong;
            tbSongChExplain.Text = aSongDataMgr.aXDGSongChapter.ChExplain_Value;

            // The chapter's drugs are copied into a new list, so a chapter whose aSongDrug is null
            // gives an empty list view.
            List<Com.Torvilio.Song_WCF.XDGSongDrug> tmp = new List<Com.Torvilio.Song_WCF.XDGSongDrug>();
            if (aSongDataMgr.aXDGSongChapter.aSongDrug != null)
            foreach (Com.Torvilio.Song_WCF.XDGSongDrug aXDGSongDrug in aSongDataMgr.aXDGSongChapter.aSongDrug)
            {
                tmp.Add(aXDGSongDrug);
            }

            SetupLVDrugList(tmp);

            // Matches on the first two characters of the tag-stripped chapter name, so that name
            // must be at least two characters long or Substring throws.
            SetSongSong(tbChapName.Text.Substring(0, 2));

            if (iadd == 1) WHelper.Add2Track(cbPTrack, sParent, 0, aSongDataMgr.aXDGSongChapter.IDX, aSongDataMgr.aXDGSongChapter.ChName);

            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Selects the first combo item whose trimmed text contains sMatch. For example, with items
        /// "xa", "ab" and "abc" and sMatch "ab", index 1 is selected. When nothing matches, the
        /// current selection stays as it is.
        /// </summary>
        public void SetSongSong(string sMatch)
        {
            int idx = 0;
            foreach (ComboBoxItem t in cbSongSongList.Items)
            {
                if (t.Content.ToString().Trim().IndexOf(sMatch) >= 0)
                {
                    cbSongSongList.SelectedIndex = idx;
                    break;
                }
                idx++;
            }
        }

        /// <summary>
        /// Fills the drug panel from the manager's current drug, then chooses the song-song entry
        /// from the current chapter's name, not from the drug itself.
        /// </summary>
        public void ShowDGSongDrugUI(int iadd)
        {
            if (aSongDataMgr.aXDGSongDrug == null) return;

            GlobalVarX.tp.StatusWait();

            tbName.Text = XStr.RemoveDBTag(aSongDataMgr.aXDGSongDrug.DgName);
            tbSong.Text = XStr.RemoveDBTag(aSongDataMgr.aXDGSongDrug.Song);
            tbExplain.Text = aSongDataMgr.aXDGSongDrug.Explain;
            tbSongDgNote.Text = aSongDataMgr.aXDGSongDrug.DgNote_Value;
            tbSongPairing.Text = aSongDataMgr.aXDGSongDrug.Pairing_Value;
            tbSongAssDrug.Text = aSongDataMgr.aXDGSongDrug.AssDrug_Value;
            tbUseAmount.Text = aSongDataMgr.aXDGSongDrug.UseAmount;
            tbUseMethod.Text = aSongDataMgr.aXDGSongDrug.UseMethod;
            tbWarning.Text = aSongDataMgr.aXDGSongDrug.Warning_Value;

            if (iadd == 1) WHelper.Add2Track(cbPTrack, sParent, 1, aSongDataMgr.aXDGSongDrug.IDX, aSongDataMgr.aXDGSongDrug.DgName);
            SetSongSong(XStr.RemoveDBTag(aSongDataMgr.aXDGSongChapter.ChName).Substring(0, 2));

            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Looks the selected item up by its exact trimmed text and shows that entry's Song_Value;
        /// when no name matches, the text box keeps its old content.
        /// </summary>
        private void cbSongSongList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSongSongList.SelectedItem != null)
            {
                ComboBoxItem selectid = (ComboBoxItem)cbSongSongList.SelectedItem;
                Com.Torvilio.SongSong_WCF.XDGSongSong xd = oFindXDGSongSongInListByName(selectid.Content.ToString().Trim());
                if (xd != null)
                {
                    tbSongSongData.Text = xd.Song_Value;
                }
            }
        }

        /// <summary>
        /// Rebuilds the combo from the global song-song list. The first entry's text is written
        /// straight into tbSongSongData, and index 0 is then selected.
        /// </summary>
        public void ShowCBSongSongList()
        {
            cbSongSongList.Items.Clear();
            int idx = 0;
            foreach (Com.Torvilio.SongSong_WCF.XDGSongSong aXDGSongSong in WelnoLio.CoreBT.BPXDGSongSongMgr.aXDGSongSongList)
            {
                WHelper.AddComboBoxItem(ref cbSongSongList, aXDGSongSong.Name);
                if (idx == 0)
                {
                    tbSongSongData.Text = aXDGSongSong.Song_Value;
                }
                idx++;
            }
            cbSongSongList.SelectedIndex = 0;
        }


        /// <summary>
        /// Called only from the constructor. It sets label, tab and list-column captions from the
        /// resource strings, and most of the labels get a trailing colon.
        /// </summary>
        private void ShowStaticTextStr()
        {
            labelName.Text = RS_ChineseMDS.RS_Name + ":";
            labelChSong.Text = RS_ChineseMDS.RS_ChSong + ":";
            labelChapter.Text = RS_ChineseMDS.RS_SectionNo + ":";
            labelSongChExplain.Text = RS_ChineseMDS.RS_ChExplain + ":";
            label8.Text = RS_ChineseMDS.RS_Drug;
            labelUseMethod.Text = RS_ChineseMDS.RS_MainApply + ":";
            labelUseAmount.Text = RS_ChineseMDS.RS_UseAmount + ":";
            labelWarning.Text = RS_ChineseMDS.RS_Warning + ":";
            labelSongAssDrug.Text = RS_ChineseMDS.RS_SongAssDrug + ":";
            labelSongPairing.Text = RS_ChineseMDS.RS_SongMix + ":";

            tabPage6.Header = RS_ChineseMDS.RS_AssDrugWarn;

            label6.Text = RS_ChineseMDS.RS_Stick + ":";
            labelExplain.Text = RS_ChineseMDS.RS_ChExplain + ":";
            tabPage5.Header = RS_ChineseMDS.RS_Song;

            labelSong.Text = RS_ChineseMDS.RS_SongSong + ":";
            label5.Text = RS_ChineseMDS.RS_Name + ":";

            // Column order here must match the fields set in SetupLVDrugList: name, then
            // explanation, then song, then amount.
            lvDrugList.Columns[0].Header = RS_ChineseMDS.RS_Drug;
            lvDrugList.Columns[1].Header = RS_ChineseMDS.RS_ChExplain;
            lvDrugList.Columns[2].Header = RS_ChineseMDS.RS_SongSong;
            lvDrugList.Columns[3].Header = RS_ChineseMDS.RS_UseAmount;
        }

        /// <summary>
        /// Returns the first entry whose Name equals sName exactly, or null if none does.
        /// </summary>
        public Com.Torvilio.SongSong_WCF.XDGSongSong oFindXDGSongSongInListByName(string sName)
        {
            foreach (Com.Torvilio.SongSong_WCF.XDGSongSong aXDGSongSong in WelnoLio.CoreBT.BPXDGSongSongMgr.aXDGSongSongList)
            {
                if (aXDGSongSong.Name == sName) return aXDGSongSong;
            }
            return null;
        }

        /// <summary>
        /// Same search as above, but it accepts the first entry whose Name contains sName.
        /// </summary>
        public Com.Torvilio.SongSong_WCF.XDGSongSong oFindXDGSongSongInListByNameFuzzy(string sName)
        {
            foreach (Com.Torvilio.SongSong_WCF.XDGSongSong aXDGSongSong in WelnoLio.CoreBT.BPXDGSongSongMgr.aXDGSongSongList)
            {
                if (aXDGSongSong.Name.IndexOf(sName) >= 0) return aXDGSongSong;
            }
            return null;
        }

        /// <summary>
        /// Converts each drug into a row for the list view. Tags are stripped from the name, song
        /// and explanation, while UseAmount is copied as it is. IDX is kept so that a selected row
        /// can be looked up again.
        /// </summary>
        public void SetupLVDrugList(List<Com.Torvilio.Song_WCF.XDGSongDrug> aList)
        {
            List<LVDRUGLISTDATA> xList = new List<LVDRUGLISTDATA>();

            foreach (Com.Torvilio.Song_WCF.XDGSongDrug aXDGSongDrug in aList)
            {
                LVDRUGLISTDATA rd = new LVDRUGLISTDATA();
                rd.dgName = XStr.RemoveDBTag(aXDGSongDrug.DgName);
                rd.dgChar = XStr.RemoveDBTag(aXDGSongDrug.Song);
                rd.dgOrgan = XStr.RemoveDBTag(aXDGSongDrug.Explain);
                rd.dgWork = aXDGSongDrug.UseAmount;
                rd.IDX = aXDGSongDrug.IDX;
                xList.Add(rd);
            }

            lvDrugList.ItemsSource = xList;
        }

        private void splitContainer9_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Row resizing is handed to GlobalVarX.tp with a spec string that names the three
            // labels in this pane.
            GlobalVarX.tp.ResizeGridRow(splitContainer9, sender, "labelSongPairing,50,108;labelSongAssDrug,60,190;labelWarning,-1,-1");
        }

        /// <summary>
        /// Does nothing until the host has set iSelectAble to 1. A chosen row is resolved by its
        /// IDX, switches to the drug panel and is always added to the track.
        /// </summary>
        private void lvDrugList_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0) return;

            if (lvDrugList.SelectedIndex < 0 || lvDrugList.SelectedItem == null) return;

            LVDRUGLISTDATA selectedDrug = (LVDRUGLISTDATA)lvDrugList.SelectedItem;
            aSongDataMgr.aXDGSongDrug = aSongDataMgr.FindSongDrug(selectedDrug.IDX);
            if (aSongDataMgr.aXDGSongDrug != null)
            {
                SetDataPanel(1);
                ShowDGSongDrugUI(1);
            }
        }
    }
}
