/*
 * Browses a list of picture entries in a grid and shows the picture of the selected one.
 * Window_Loaded binds aFileList to the grid and selects the first row. Every later selection
 * change, whether from a click, a search or the navigation buttons, goes through the
 * SelectionChanged handler. That handler fills the name and type labels and passes the file name
 * to SetPictureFile, which checks it against GlobalVarX.PictureDir before loading it.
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
    /// PicturePlayerW.xaml 的互動邏輯
    /// </summary>
    public partial class PicturePlayerW : Window
    {
        /// <summary>
        /// Bound directly as the grid's ItemsSource, so the grid shows this same collection; null
        /// leaves the grid empty.
        /// </summary>
        public ObservableCollection<XFILECNT> aFileList = null;

        public PicturePlayerW()
        {
            InitializeComponent();
        }

        public PicturePlayerW(ObservableCollection<XFILECNT> aList)
        {
            InitializeComponent();
            aFileList = aList;
        }         

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ShowStaticTextStr();
            dgPictureFileW.ItemsSource = aFileList;
            // Setting the index raises SelectionChanged, which is what shows the first entry.
            if(aFileList!=null) { dgPictureFileW.SelectedIndex = 0; }
        }        

        private void ShowStaticTextStr()
        {
            labelPictureFileW.Content = RS_ChineseMDS.RS_PictureFile + ":";
        }

        /// <summary>
        /// The selected row's own entry is shown, whatever the grid's sort order; nothing is shown
        /// when no row is selected, which happens when a search finds nothing.
        /// </summary>
        private void dgPictureFileW_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            XFILECNT aItem = dgPictureFileW.SelectedItem as XFILECNT;
            if (aItem != null)
            {               
                labelVName.Content = RS_ChineseMDS.RS_Name + ": " + aItem.sName;
                labelVType.Content = RS_ChineseMDS.RS_Type + ": " + aItem.sType;
                SetPictureFile(aItem.sFile);
            }
        }

        public void SetPictureFile(string sPictureFile)
        {
            // An empty name, a picture box that does not exist yet, or a file that fails the check
            // below all leave the previous picture showing.
            if (string.IsNullOrEmpty(sPictureFile)) return;

            if (aPictureCtrl.pictureBoxD != null)
            {
                bool bIsValidPicture = WHelper.IsValidPictureFile(GlobalVarX.PictureDir, sPictureFile);
                if (bIsValidPicture)
                {
                    PictureHelper.SetPlayerSource(aPictureCtrl, GlobalVarX.PictureDir, sPictureFile);
                }
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void tbFind_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the Find button, so each press moves on to the next
            // match.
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
            // Matching upper-cases both sides and accepts the filter anywhere in type, name or
            // file; an empty filter matches any row, since IndexOf of an empty string is 0. The
            // scan starts one row past the selection and does not wrap; e.g. with 5 rows and row 2
            // selected, only rows 3 and 4 are tried.
            string sfilter = sFilter.ToUpper();

            int iSelectedIndex = dgPictureFileW.SelectedIndex;
            iSelectedIndex++;
            if (iSelectedIndex < 0) iSelectedIndex = 0;
            int idx = -1;
            for (int i = iSelectedIndex; i < dgPictureFileW.Items.Count; i++)
            {
                XFILECNT aItem = dgPictureFileW.Items[i] as XFILECNT;
                if (aItem == null) continue;
                if (aItem.sType.ToUpper().IndexOf(sfilter) >= 0 ||
                    aItem.sName.ToUpper().IndexOf(sfilter) >= 0 ||
                    aItem.sFile.ToUpper().IndexOf(sfilter) >= 0)
                {
                    idx = i; break;
                }
            }

            // A miss sets -1, clearing the selection, and returns -1; the next search then starts
            // at -1 + 1 = 0, so repeated searches cycle through the matches with one empty step
            // between rounds.
            dgPictureFileW.SelectedIndex = idx;
            if (idx >= 0 && idx < dgPictureFileW.Items.Count)
                dgPictureFileW.ScrollIntoView(dgPictureFileW.Items[idx]);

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
            if (aFileList == null) return;

            // Both navigation buttons share this handler and are told apart by their XAML Name;
            // any other name does nothing.
            string sName = btnSender.Name;

            int iSelectedIndex = dgPictureFileW.SelectedIndex;
            switch (sName)
            {
                case "btnPrevious":
                    {
                        iSelectedIndex--;
                        // Previous wraps around: from row 0, or from no selection (-1), it goes to
                        // the last row, e.g. 4 of 5. With an empty list the result is -1 and the
                        // range check skips it.
                        if (iSelectedIndex < 0) iSelectedIndex = aFileList.Count - 1;
                        if (iSelectedIndex >= 0 && iSelectedIndex < aFileList.Count)
                        {
                            dgPictureFileW.SelectedIndex = iSelectedIndex;
                            dgPictureFileW.ScrollIntoView(dgPictureFileW.Items[iSelectedIndex]);
                        }
                    }; break;
                case "btnNext":
                    {
                        iSelectedIndex++;
                        // Next wraps past the last row to 0. Bounds come from aFileList.Count
                        // while the selection uses grid indexes, so the two agree only while the
                        // grid shows every entry of the list.
                        if (iSelectedIndex >= aFileList.Count) iSelectedIndex = 0;
                        if (iSelectedIndex >= 0 && iSelectedIndex < aFileList.Count)
                        {
                            dgPictureFileW.SelectedIndex = iSelectedIndex;
                            dgPictureFileW.ScrollIntoView(dgPictureFileW.Items[iSelectedIndex]);
                        }
                        
                    }; break;
                default:
                    {                       
                    }; break;
            }            
        }
    }
}
