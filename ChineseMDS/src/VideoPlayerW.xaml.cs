/*
 * Browses a list of video entries in a grid and plays the selected one. Window_Loaded binds
 * aFileList and selects row 0. Each selection, whether from a click, a search or the navigation
 * buttons, reaches the SelectionChanged handler, which fills the labels and calls SetVideoFile.
 * SetVideoFile stops the current playback, checks the new file against GlobalVarX.VideoDir and
 * hands it to the video control. Closing the window shuts down the control's timer.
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
    /// VideoPlayerW.xaml 的互動邏輯
    /// </summary>
    public partial class VideoPlayerW : Window
    {
        /// <summary>
        /// Bound directly as the grid's ItemsSource; it must be set before a navigation button is
        /// used, since navigation reads its Count.
        /// </summary>
        public ObservableCollection<XFILECNT> aFileList = null;

        public VideoPlayerW()
        {
            InitializeComponent();
        }

        public VideoPlayerW(ObservableCollection<XFILECNT> aList)
        {
            InitializeComponent();
            aFileList = aList;
        }         

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ShowStaticTextStr();
            dgVideoFileW.ItemsSource = aFileList;
            // Setting the index raises SelectionChanged, which starts the first video.
            if(aFileList!=null) { dgVideoFileW.SelectedIndex = 0; }
        }        

        private void ShowStaticTextStr()
        {
            labelVideoFileW.Content = RS_ChineseMDS.RS_VideoFile + ":";
        }

        /// <summary>
        /// The selected row's own entry is the one whose details are shown and whose video is
        /// played, whatever the grid's sort order.
        /// </summary>
        private void dgVideoFileW_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            XFILECNT aItem = dgVideoFileW.SelectedItem as XFILECNT;
            // With no selected row, as after a search that found nothing, the labels and the
            // current video stay as they were.
            if (aItem != null)
            {               
                labelVName.Content = RS_ChineseMDS.RS_Name + ": " + aItem.sName;
                labelVType.Content = RS_ChineseMDS.RS_Type + ": " + aItem.sType;
                SetVideoFile(aItem.sFile);
            }
        }

        public void SetVideoFile(string sVideoFile)
        {
            // An empty or null name returns before anything is stopped, so the current video keeps
            // playing.
            if (string.IsNullOrEmpty(sVideoFile)) return;

            if (aVideoCtrl.axMPlayW != null)
            {
                // Playback stops before the check, so a file that fails it leaves the player
                // stopped rather than still playing the previous video.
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
            // Closing runs whether the window is closed in code or from the title bar, so the
            // timer is shut down either way.
            aVideoCtrl.CloseTimer();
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
            // The filter is upper-cased, like each field it is compared with, so matching ignores
            // case; a row matches when the filter occurs in its type, name or file.
            string sfilter = sFilter.ToUpper();

            int iSelectedIndex = dgVideoFileW.SelectedIndex;
            iSelectedIndex++;
            // The search begins one row below the selection and stops at the end without wrapping;
            // with no selection (-1), it begins at row 0.
            if (iSelectedIndex < 0) iSelectedIndex = 0;
            int idx = -1;
            for (int i = iSelectedIndex; i < dgVideoFileW.Items.Count; i++)
            {
                XFILECNT aItem = dgVideoFileW.Items[i] as XFILECNT;
                if (aItem == null) continue;
                if (aItem.sType.ToUpper().IndexOf(sfilter) >= 0 ||
                    aItem.sName.ToUpper().IndexOf(sfilter) >= 0 ||
                    aItem.sFile.ToUpper().IndexOf(sfilter) >= 0)
                {
                    idx = i; break;
                }
            }

            // A miss sets -1 and clears the selection, so the next search starts again from row 0.
            dgVideoFileW.SelectedIndex = idx;
            if (idx >= 0 && idx < dgVideoFileW.Items.Count)
                dgVideoFileW.ScrollIntoView(dgVideoFileW.Items[idx]);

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
            switch (sName)
            {
                // Previous stops at the first row: from 0 the index becomes -1 and the handler
                // returns without a change.
                case "btnPrevious":
                    {
                        iSelectedIndex--;
                        if (iSelectedIndex < 0) return;
                        if (iSelectedIndex >= 0 && iSelectedIndex < aFileList.Count)
                        {
                            dgVideoFileW.SelectedIndex = iSelectedIndex;
                            dgVideoFileW.ScrollIntoView(dgVideoFileW.Items[iSelectedIndex]);
                        }
                    }; break;
                case "btnNext":
                    {
                        iSelectedIndex++;
                        // Next stops at the last row: from Count - 1 the index equals Count, which
                        // passes this check but fails the range check below, so nothing changes.
                        // With no selection, Next goes to row 0.
                        if (iSelectedIndex > aFileList.Count) return;
                        if (iSelectedIndex >= 0 && iSelectedIndex < aFileList.Count)
                        {
                            dgVideoFileW.SelectedIndex = iSelectedIndex;
                            dgVideoFileW.ScrollIntoView(dgVideoFileW.Items[iSelectedIndex]);
                        }
                        
                    }; break;
                default:
                    {                       
                    }; break;
            }            
        }
    }
}
