/*
 * Browses a list of XVideo results in a grid and plays the selected video. Window_Loaded binds
 * aFileList and selects row 0. Each selection fills the name and table labels and calls
 * SetVideoFile, which stops playback, checks the file against GlobalVarX.VideoDir and loads it.
 * Search and navigation work on a list copied from the grid's Items, so they follow the grid's
 * current display order. Closing stops the control's timer and clears the shared
 * GlobalVarX.aAllVideoWindow reference.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections.ObjectModel;

using Com.Torvilio.XSupport_WCF;

namespace ChineseMDS
{
    /// <summary>
    /// VideoPlayerWindow.xaml 的互動邏輯
    /// </summary>
    public partial class VideoPlayerWindow : Window
    {
        public ObservableCollection<XVideo> aFileList = null;

        public VideoPlayerWindow()
        {
            InitializeComponent();
        }

        public VideoPlayerWindow(ObservableCollection<XVideo> aList)
        {
            InitializeComponent();
            aFileList = aList;
        }         

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ShowStaticTextStr();
            dgVideoFileW.ItemsSource = aFileList;
            if(aFileList!=null)
            {
                dgVideoFileW.SelectedIndex = 0;
            }
        }        

        private void ShowStaticTextStr()
        {
            labelVideoFileW.Content = RS_ChineseMDS.RS_Query + ":";
        }

        private void dgVideoFileW_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no selection, as after a failed search, the labels and the current video stay
            // unchanged.
            if (dgVideoFileW.SelectedItem != null)
            {
                XVideo xv = dgVideoFileW.SelectedItem as XVideo;
                if (xv != null)
                {
                    labelVName.Content = RS_ChineseMDS.RS_Name + ": " + xv.sName;
                    labelVType.Content = RS_ChineseMDS.RS_Type + ": " + xv.sTable;
                    SetVideoFile(xv.sFile);
                }
                else
                {
                    // A selected row that is not an XVideo blanks both labels. SetVideoFile("")
                    // then returns at once, so the video that was playing is neither stopped nor
                    // replaced.
                    labelVName.Content = RS_ChineseMDS.RS_Name + ": ";
                    labelVType.Content = RS_ChineseMDS.RS_Type + ": ";
                    SetVideoFile("");
                }
            }
        }

        public void SetVideoFile(string sVideoFile)
        {
            if (string.IsNullOrEmpty(sVideoFile)) return;

            if (aVideoCtrl.axMPlayW != null)
            {
                // Stopping comes first, so a file that fails the check leaves the player stopped.
                aVideoCtrl.SetPlay("STOP");

                bool bIsValidVideo = WHelper.IsValidVideoFile(GlobalVarX.VideoDir, sVideoFile);
                if (bIsValidVideo)
                {
                    aVideoCtrl.SetPlayerSource(GlobalVarX.VideoDir, sVideoFile);
                }

            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            aVideoCtrl.CloseTimer();
            // Drops the shared global window reference as this window closes, after its timer has
            // been stopped.
            GlobalVarX.aAllVideoWindow = null;          
        }

        private void tbFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                FindFile(tbFind.Text.Trim());
            }
        }


        /// <summary>
        /// 檔名搜索功能。
        /// </summary>
        /// <param name="sFilter"></param>
        public int FindFile(string sFilter)
        {
            string sfilter = sFilter.ToUpper();

            int iSelectedIndex = dgVideoFileW.SelectedIndex;
            // The copy keeps display order, so its indexes line up with SelectedIndex even after a
            // column sort; every row must be an XVideo, as Cast throws otherwise.
            var items = dgVideoFileW.Items.Cast<XVideo>().ToList();

            if (items == null) return -1;

            iSelectedIndex++;
            // The search starts one row below the selection and does not wrap; e.g. with row 3 of
            // 6 selected, only rows 4 and 5 are tried.
            if (iSelectedIndex < 0) iSelectedIndex = 0;
            int idx = -1;
            for (int i = iSelectedIndex; i < items.Count; i++)
            {
                // Both sides are upper-cased, so case is ignored; the table name takes the place
                // of a type, and an empty filter matches the next row.
                if (items[i].sTable.ToUpper().IndexOf(sfilter) >= 0 ||
                    items[i].sName.ToUpper().IndexOf(sfilter) >= 0 ||
                    items[i].sFile.ToUpper().IndexOf(sfilter) >= 0)
                {
                    idx = i; break;
                }
            }

            // A miss sets -1 and clears the selection; the next search then starts from row 0
            // again.
            dgVideoFileW.SelectedIndex = idx;
            if (idx >= 0 && idx < items.Count)
                dgVideoFileW.ScrollIntoView(items[idx]);

            return idx;
        }

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            FindFile(tbFind.Text.Trim());
        }

        private void btnNavigate_Click(object sender, RoutedEventArgs e)
        {
            Button btnSender = sender as Button;
            if (btnSender == null) return;

            string sName = btnSender.Name;

            int iSelectedIndex = dgVideoFileW.SelectedIndex;
            // Bounds come from the rows the grid shows rather than from aFileList, which also
            // keeps navigation working when aFileList is null.
            var items = dgVideoFileW.Items.Cast<XVideo>().ToList();

            switch (sName)
            {
                case "btnPrevious":
                    {
                        iSelectedIndex--;
                        // Previous stops at the first row: from 0, the index becomes -1 and
                        // nothing changes.
                        if (iSelectedIndex < 0) return;
                        if (iSelectedIndex >= 0 && iSelectedIndex <items.Count)
                        {
                            dgVideoFileW.SelectedIndex = iSelectedIndex;
                            dgVideoFileW.ScrollIntoView(items[iSelectedIndex]);
                        }
                    }; break;
                case "btnNext":
                    {
                        iSelectedIndex++;
                        // From the last row, Next gives Count, which passes this check but fails
                        // the range check below, so the selection stays put; with no selection,
                        // Next goes to row 0.
                        if (iSelectedIndex > items.Count) return;
                        if (iSelectedIndex >= 0 && iSelectedIndex < items.Count)
                        {
                            dgVideoFileW.SelectedIndex = iSelectedIndex;
                            dgVideoFileW.ScrollIntoView(items[iSelectedIndex]);
                        }
                        
                    }; break;
                default:
                    {                       
                    }; break;
            }            
        }
    }
}
