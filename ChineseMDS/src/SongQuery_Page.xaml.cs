/*
 * Search page for a chapter list of songs and their drug entries: Loaded wires SongDataCtrl to the
 * shared aSongDataMgr and the cbTrack history box, then copies in the chapter list from
 * BPXDGSongChapterMgr and loads the saved "Song" queries into cbQueryList. Fetch buttons fill
 * lbResultList with rows of the form "1: IDX: label: name", and a click on a row parses that text
 * back to pick a chapter or drug and show it through SongDataCtrl. Queries are saved through
 * QueryFilter_SF as the pipe-joined field texts plus a string of '0'/'1' checkbox flags, and
 * ShowQueryData reads them back in the same order. GlobalVarX.tp.iSelectAble gates the combo
 * handlers so that selection changes made while loading are ignored.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Com.Torvilio.Drug_WCF;
using Com.Torvilio.Song_WCF;
using WelnoLio.CoreBT;

namespace ChineseMDS
{
    /// <summary>
    /// Interaction logic for SongQuery_Page.xaml
    /// </summary>
    public partial class SongQuery_Page : UserControl
    {
        /// <summary>
        /// Handed to SongDataCtrl in Loaded, so both this page and the control see the same chapter
        /// list and the same current chapter or drug picked from the results.
        /// </summary>
        public SongDataMgr aSongDataMgr = new SongDataMgr();
        /// <summary>
        /// Filled by ShowQueryList and searched by ID when a saved query is picked from
        /// cbQueryList.
        /// </summary>
        public ObservableCollection<XQueryFilter> aQueryFilterList = null;
        /// <summary>
        /// Current saved query; it is passed to SaveQueryFilter and replaced on selection, and its
        /// fields are only copied to the UI when IDX is above zero.
        /// </summary>
        public XQueryFilter aQueryFilter = new XQueryFilter();
        public string ServiceError = "";

        public SongQuery_Page()
        {
            WHelper.XSupport_LogInfo("SongQuery_Page", "Starting");
            this.InitializeComponent();
            // Runs after InitializeComponent because it writes into the labels and buttons that
            // call creates.
            ShowStaticTextStr();
        }

        private void SongQuery_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // ParentShow is given as the callback before the other SongDataCtrl members are set.
            SongDataCtrl.Init(ParentShow);
            SongDataCtrl.sParent = this.GetType().ToString();
            SongDataCtrl.cbPTrack = cbTrack;

            // Query boxes start empty so a first Fetch with no input goes through the per-field
            // path with blank texts.
            ClearQueryValues();
            // The manager is shared before ListSongSong fills it; both hold the same object, so
            // the control sees the list assigned next.
            SongDataCtrl.aSongDataMgr = aSongDataMgr;
            ListSongSong();
            ShowQueryList();
            SongDataCtrl.ShowCBSongSongList();
        }

        /// <summary>
        /// Callback for SongDataCtrl: switches to data panel 1 and shows the drug view.
        /// </summary>
        public void ParentShow(object o)
        {
            SongDataCtrl.SetDataPanel(1);
            SongDataCtrl.ShowDGSongDrugUI(1);
        }

        private void ShowQueryList()
        {
            // Returns the saved filters of the "Song" category and fills cbQueryList with them.
            aQueryFilterList = QueryFilter_SF.ShowQueryFilterList("Song", cbQueryList);
        }

        /// <summary>
        /// With iall 1 every chapter is listed followed by its drugs; any other value runs the
        /// query, drugs first and then chapters. The count label covers whichever path ran.
        /// </summary>
        private void FetchSong(int iall)
        {
            lbResultList.Items.Clear();
            if (iall == 1)
            {
                foreach (var chapter in aSongDataMgr.aXDGSongChapterList)
                {
                    // The row text is split on ':' by lbResultList_MouseLeftButtonUp, which reads
                    // piece 1 as the ID and piece 2 as the kind label. For example, "1: 12:
                    // <chapter label>: name" gives " 12", which int.Parse accepts with its spaces.
                    // A ':' inside the name only adds later pieces.
                    WHelper.AddListBoxItem(ref lbResultList, "1: " + chapter.IDX.ToString() + ": " + RS_ChineseMDS.RS_Chapter + ": " + chapter.ChName, true);
                    // A chapter with no drug list is still shown, just with no drug rows under it.
                    if (chapter.aSongDrug == null)
                    {
                    }
                    else
                    {
                        foreach (var song in chapter.aSongDrug)
                        {
                            WHelper.AddListBoxItem(ref lbResultList, "1: " + song.IDX.ToString() + ": " + RS_ChineseMDS.RS_Drug + ": " + song.DgName, true);
                        }
                    }
                }
            }
            else
            {
                QueryFetchSongDrug(iall);
                QueryFetchSongChapter(iall);
            }
            labelN.Content = "#: " + lbResultList.Items.Count.ToString();
        }

        private void ListSongSong()
        {
            // Copies the reference, not the items, so later changes to the source list show up
            // here.
            aSongDataMgr.aXDGSongChapterList = BPXDGSongChapterMgr.aXDGSongChapterList;
        }

        /// <summary>
        /// When the general box has text it is matched against every drug field; otherwise each
        /// field uses its own box. Each field's checkbox state goes to MatchStr with it.
        /// </summary>
        private void QueryFetchSongDrug(int iall)
        {
            ObservableCollection<XDGSongDrug> aMixSongDrugQueryList = new ObservableCollection<XDGSongDrug>();
            string sq = tbGeneralQ.Text.Trim();

            foreach (var chapter in aSongDataMgr.aXDGSongChapterList)
            {
                // Chapters without a drug list are skipped, so they add no drug hits.
                if (chapter.aSongDrug == null) continue;
                if (sq.Length > 0)
                {
                    foreach (var song in chapter.aSongDrug)
                    {
                        // iret starts at -1 and is passed by reference through every field check,
                        // so its final value after all eight checks decides the match.
                        int iret = -1;
                        // A Continue result from any field check drops this drug at once and moves
                        // to the next one.
                        if (QueryFilter_SF.MatchStr(song.DgName, sq, ckDrugQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(song.Song, sq, ckSongQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(song.Explain, sq, ckExplainQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(song.UseAmount, sq, ckUseAmountQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(song.Warning_Value, sq, ckWarningQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(song.Pairing_Value, sq, ckPairingQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(song.AssDrug_Value, sq, ckAssDrugQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(song.DgNote_Value, sq, ckDGNoteQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        // A drug is collected only when iret ends at 1; Contains keeps the same
                        // object from being listed twice.
                        if (iret == 1)
                            if (!aMixSongDrugQueryList.Contains(song))
                                aMixSongDrugQueryList.Add(song);
                    }
                }
                else
                {
                    // Per-field mode: each field is matched against the text of its own query box.
                    foreach (var song in chapter.aSongDrug)
                    {
                        int iret = -1;
                        if (QueryFilter_SF.MatchStr(song.DgName, tbDrugQ.Text.Trim(), ckDrugQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(song.Song, tbSongQ.Text.Trim(), ckSongQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(song.Explain, tbExplainQ.Text.Trim(), ckExplainQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(song.UseAmount, tbUseAmountQ.Text.Trim(), ckUseAmountQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(song.Warning_Value, tbWarningQ.Text.Trim(), ckWarningQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(song.Pairing_Value, tbPairingQ.Text.Trim(), ckPairingQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(song.AssDrug_Value, tbAssDrugQ.Text.Trim(), ckAssDrugQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(song.DgNote_Value, tbDGNoteQ.Text.Trim(), ckDGNoteQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                        if (iret == 1)
                            if (!aMixSongDrugQueryList.Contains(song))
                                aMixSongDrugQueryList.Add(song);
                    }
                }
            }
            // Matches are written to the list after the scan, after any rows already in it.
            foreach (var song in aMixSongDrugQueryList)
            {
                WHelper.AddListBoxItem(ref lbResultList, "1: " + song.IDX.ToString() + ": " + RS_ChineseMDS.RS_Drug + ": " + song.DgName, true);
            }
        }

        /// <summary>
        /// Chapters are matched on name, song text and explanation. The general-query pass runs
        /// only when that box has text, but the per-field pass below always runs.
        /// </summary>
        private void QueryFetchSongChapter(int iall)
        {
            ObservableCollection<XDGSongChapter> aMixSongCapterQueryList = new ObservableCollection<XDGSongChapter>();
            string sq = tbGeneralQ.Text.Trim();

            if (sq.Length > 0)
            {
                foreach (var chapter in aSongDataMgr.aXDGSongChapterList)
                {
                    int iret = -1;
                    if (QueryFilter_SF.MatchStr(chapter.ChName, sq, ckSectionQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(chapter.ChSong, sq, ckSongQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                    if (QueryFilter_SF.MatchStr(chapter.ChExplain_Value, sq, ckExplainQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                    // No duplicate check is needed here because each chapter is visited once in
                    // this pass.
                    if (iret == 1) aMixSongCapterQueryList.Add(chapter);
                }
            }
            // Runs even after the general pass; the Contains check below stops a chapter found by
            // both passes from being listed twice.
            foreach (var chapter in aSongDataMgr.aXDGSongChapterList)
            {
                int iret = -1;
                if (QueryFilter_SF.MatchStr(chapter.ChName, tbSectionQ.Text.Trim(), ckSectionQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                if (QueryFilter_SF.MatchStr(chapter.ChSong, tbSongQ.Text.Trim(), ckSongQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                if (QueryFilter_SF.MatchStr(chapter.ChExplain_Value, tbExplainQ.Text.Trim(), ckExplainQ.IsChecked.Value, ref iret) == MatchRtn.Continue) continue;
                if (iret == 1)
                    if (!aMixSongCapterQueryList.Contains(chapter))
                        aMixSongCapterQueryList.Add(chapter);
            }

            foreach (var chapter in aMixSongCapterQueryList)
            {
                WHelper.AddListBoxItem(ref lbResultList, "1: " + chapter.IDX.ToString() + ": " + RS_ChineseMDS.RS_Chapter + ": " + chapter.ChName, true);
            }
        }

        private void btnFetch_Click(object sender, RoutedEventArgs e)
        {
            FetchSong(0);
        }

        private void btnFetchAll_Click(object sender, RoutedEventArgs e)
        {
            FetchSong(1);
        }

        /// <summary>
        /// Restores a saved query: QString is split on '|' into nine texts in the order btnSave
        /// wrote them, and AndOr gives one '0'/'1' flag per checkbox.
        /// </summary>
        public void ShowQueryData()
        {
            if (aQueryFilter == null) return;
            if (aQueryFilter.IDX > 0)
            {
                string[] strArray = aQueryFilter.QString.Split('|');
                tbDrugQ.Text = strArray[0].Trim();
                tbExplainQ.Text = strArray[1].Trim();
                tbPairingQ.Text = strArray[2].Trim();
                tbUseAmountQ.Text = strArray[3].Trim();
                tbUseMethodQ.Text = strArray[4].Trim();
                tbAssDrugQ.Text = strArray[5].Trim();
                tbWarningQ.Text = strArray[6].Trim();
                tbSectionQ.Text = strArray[7].Trim();
                tbGeneralQ.Text = strArray[8].Trim();

                // Padding with '0' means a short or null AndOr leaves the missing flags unchecked.
                // For example, "101" checks Drug and Pairing and clears the other six.
                char[] abit = new char[128];
                for (int i = 0; i < 128; i++) abit[i] = '0';
                if (aQueryFilter.AndOr != null)
                {
                    char[] abitt = aQueryFilter.AndOr.ToCharArray();
                    for (int i = 0; i < abitt.Length; i++) abit[i] = abitt[i];
                }
                // Flags 0 to 7 map to the checkboxes in the same order btnSave writes them.
                if (abit[0] == '1') ckDrugQ.IsChecked = true; else ckDrugQ.IsChecked = false;
                if (abit[1] == '1') ckExplainQ.IsChecked = true; else ckExplainQ.IsChecked = false;
                if (abit[2] == '1') ckPairingQ.IsChecked = true; else ckPairingQ.IsChecked = false;
                if (abit[3] == '1') ckUseAmountQ.IsChecked = true; else ckUseAmountQ.IsChecked = false;
                if (abit[4] == '1') ckUseMethodQ.IsChecked = true; else ckUseMethodQ.IsChecked = false;
                if (abit[5] == '1') ckAssDrugQ.IsChecked = true; else ckAssDrugQ.IsChecked = false;
                if (abit[6] == '1') ckWarningQ.IsChecked = true; else ckWarningQ.IsChecked = false;
                if (abit[7] == '1') ckSectionQ.IsChecked = true; else ckSectionQ.IsChecked = false;
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Field order here must match the indexes read in ShowQueryData: drug, explanation,
            // pairing, use amount, use method, associated drug, warning, section, general.
            string strq = tbDrugQ.Text.Trim() + "|"
                        + tbExplainQ.Text.Trim() + "|"
                        + tbPairingQ.Text.Trim() + "|"
                        + tbUseAmountQ.Text.Trim() + "|"
                        + tbUseMethodQ.Text.Trim() + "|"
                        + tbAssDrugQ.Text.Trim() + "|"
                        + tbWarningQ.Text.Trim() + "|"
                        + tbSectionQ.Text.Trim() + "|"
                        + tbGeneralQ.Text.Trim();
            // One character per checkbox in the same order ShowQueryData reads: '1' only when the
            // box is checked, and '0' for unchecked or indeterminate.
            string abitv = "";
            if (ckDrugQ.IsChecked == true) abitv += "1"; else abitv += "0";
            if (ckExplainQ.IsChecked == true) abitv += "1"; else abitv += "0";
            if (ckPairingQ.IsChecked == true) abitv += "1"; else abitv += "0";
            if (ckUseAmountQ.IsChecked == true) abitv += "1"; else abitv += "0";
            if (ckUseMethodQ.IsChecked == true) abitv += "1"; else abitv += "0";
            if (ckAssDrugQ.IsChecked == true) abitv += "1"; else abitv += "0";
            if (ckWarningQ.IsChecked == true) abitv += "1"; else abitv += "0";
            if (ckSectionQ.IsChecked == true) abitv += "1"; else abitv += "0";
            string strName = "";
            // The name is the text after the first ':' of the selected "id: name" item; with
            // nothing selected an empty name is passed.
            if (cbQueryList.SelectedItem != null)
            {
                ComboBoxItem cbi = (ComboBoxItem)cbQueryList.SelectedItem;
                string[] strArray = cbi.Content.ToString().Split(':');
                strName = strArray[1].Trim();
            }
            if (QueryFilter_SF.SaveQueryFilter("Song", strName, strq, abitv, aQueryFilter))
            {
                // The list is reloaded only when the save reports success, so cbQueryList shows
                // the stored entries.
                ShowQueryList();
            }
        }

        private void cbQueryList_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            // While iSelectAble is 0, this handler and cbTrack_SelectionChanged return at once. It
            // is cleared here during the load so that changes made meanwhile are not handled, then
            // set back to 1.
            if (GlobalVarX.tp.iSelectAble == 0 || cbQueryList.SelectedItem == null) return;
            GlobalVarX.tp.iSelectAble = 0;
            ComboBoxItem cbi = (ComboBoxItem)cbQueryList.SelectedItem;
            string[] strArray = cbi.Content.ToString().Split(':');
            // Saved query items read "id: name"; the ID is the part before the first ':'.
            int iID = int.Parse(strArray[0].Trim());
            aQueryFilter = QueryFilter_SF.FindQueryFilter(aQueryFilterList, iID);
            if (aQueryFilter != null) ShowQueryData();
            GlobalVarX.tp.iSelectAble = 1;
        }

        private void ShowStaticTextStr()
        {
            btnFetch.Content = RS_ChineseMDS.RS_Fetch;
            labelDrugQ.Text = RS_ChineseMDS.RS_DrugQ + ":";
            labelUseAmountQ.Text = RS_ChineseMDS.RS_UseAmount + ":";
            labelAssDrugQ.Text = RS_ChineseMDS.RS_AssDrug + ":";
            labelExplainQ.Text = RS_ChineseMDS.RS_ChExplain + ":";
            labelUseMethodQ.Text = RS_ChineseMDS.RS_MainApply + ":";
            labelPairingQ.Text = RS_ChineseMDS.RS_Mix + ":";
            labelGeneralQ.Text = RS_ChineseMDS.RS_GeneralQuery + ":";
            labelWarningQ.Text = RS_ChineseMDS.RS_Warning + ":";
            labelSongQ.Text = RS_ChineseMDS.RS_SongSong + ":";
            labelDGNoteQ.Text = RS_ChineseMDS.RS_Stick + ":";
            labelSectionQ.Text = RS_ChineseMDS.RS_Section + ":";

            btnFetchAll.Content = RS_ChineseMDS.RS_FetchAll;
            labelQ.Text = RS_ChineseMDS.RS_Query + ":";
            btnSave.Content = RS_ChineseMDS.RS_Save;
        }

        /// <summary>
        /// Clicking a result row opens that chapter or drug in SongDataCtrl.
        /// </summary>
        private void lbResultList_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (lbResultList.SelectedItem == null) return;
            ListBoxItem lbi = (ListBoxItem)lbResultList.SelectedItem;
            string[] strArray = lbi.Content.ToString().Split(':');
            int iID = int.Parse(strArray[1]);
            // Rows whose label piece equals the chapter label open the chapter view on panel 0;
            // any other label is treated as a drug and opens panel 1.
            if (strArray[2].Trim() == RS_ChineseMDS.RS_Chapter.Trim())
            {
                aSongDataMgr.aXDGSongChapter = aSongDataMgr.FindSongChapter(iID);
                SongDataCtrl.SetDataPanel(0);
                SongDataCtrl.ShowDGSongChapterUI(1);
            }
            else
            {
                aSongDataMgr.aXDGSongDrug = aSongDataMgr.FindSongDrug(iID);
                SongDataCtrl.SetDataPanel(1);
                SongDataCtrl.ShowDGSongDrugUI(1);
            }
        }

        private void btnClearAll_Click(object sender, RoutedEventArgs e)
        {
            ClearQueryValues();
        }

        /// <summary>
        /// Clears only the text boxes; checkbox states are kept.
        /// </summary>
        private void ClearQueryValues()
        {
            tbAssDrugQ.Clear();
            tbDGNoteQ.Clear();
            tbDrugQ.Clear();
            tbExplainQ.Clear();
            tbGeneralQ.Clear();
            tbPairingQ.Clear();
            tbSectionQ.Clear();
            tbSongQ.Clear();
            tbUseAmountQ.Clear();
            tbUseMethodQ.Clear();
            tbWarningQ.Clear();
        }

        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }

        /// <summary>
        /// Track items read "type: id"; iAddTrack is zeroed before ShowSongData displays that
        /// entry.
        /// </summary>
        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null) return;
            ComboBoxItem cbi = (ComboBoxItem)cbTrack.SelectedItem;
            string[] strArray = cbi.Content.ToString().Split(':');
            int iType = int.Parse(strArray[0].Trim());
            int iID = int.Parse(strArray[1].Trim());
            GlobalVarX.tp.iAddTrack = 0;
            SongDataCtrl.ShowSongData(iType, iID);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the last item. Changing SelectedIndex raises SelectionChanged, which shows
            // the chosen entry.
            if (cbTrack.SelectedIndex >= cbTrack.Items.Count - 1) return;
            cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the first item; with nothing selected the index is -1, so it also returns.
            if (cbTrack.SelectedIndex <= 0) return;
            cbTrack.SelectedIndex--;
        }


        /// <summary>
        /// Copies the master checkbox state, including null, onto all ten field checkboxes.
        /// </summary>
        private void ckCheckAll_Click(object sender, RoutedEventArgs e)
        {
            ckAssDrugQ.IsChecked = ckCheckAll.IsChecked;
            ckDGNoteQ.IsChecked = ckCheckAll.IsChecked;
            ckDrugQ.IsChecked = ckCheckAll.IsChecked;
            ckExplainQ.IsChecked = ckCheckAll.IsChecked;
            ckPairingQ.IsChecked = ckCheckAll.IsChecked;
            ckSectionQ.IsChecked = ckCheckAll.IsChecked;
            ckSongQ.IsChecked = ckCheckAll.IsChecked;
            ckUseAmountQ.IsChecked = ckCheckAll.IsChecked;
            ckUseMethodQ.IsChecked = ckCheckAll.IsChecked;
            ckWarningQ.IsChecked = ckCheckAll.IsChecked;
        }

    }
}
