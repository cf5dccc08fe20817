/*
 * Shows a list of XPicture items in a grid and displays the picture for the selected row. Every
 * way of moving, whether the initial load, a search or the Previous/Next buttons, sets
 * SelectedIndex. The grid's SelectionChanged handler then updates the name and type labels and
 * loads the file from GlobalVarX.PictureDir into aPictureCtrl. A search looks forward from the row
 * after the current selection and matches the text case-insensitively against table, name and
 * file.
 */
using Com.Torvilio.XSupport_WCF;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ChineseMDS
{
    /// <summary>
    /// PicturePlayerWindow.xaml 的互動邏輯
    /// </summary>
    public partial class PicturePlayerWindow : Window
    {
        /// <summary>
        /// Only the second constructor sets this list, and Window_Loaded binds it to the grid, so a
        /// window built with the parameterless constructor shows an empty grid.
        /// </summary>
        public ObservableCollection<XPicture> aFileList = null;

        public PicturePlayerWindow()
        {
            InitializeComponent();
        }
        public PicturePlayerWindow(ObservableCollection<XPicture> aList)
        {
            InitializeComponent();
            aFileList = aList;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.ShowStaticTextStr();
            dgPictureFileW.ItemsSource = aFileList;
            if (aFileList != null)
            {
                // Selecting row 0 raises SelectionChanged, which shows the first picture without
                // any user action.
                dgPictureFileW.SelectedIndex = 0;
            }

        }
        void ShowStaticTextStr()
        {
            this.labelPictureFileW.Content = RS_ChineseMDS.RS_Query + ":";
           
        }
        private void dgPictureFileW_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dgPictureFileW.SelectedItem != null)
            {
                XPicture x = dgPictureFileW.SelectedItem as XPicture;
                if (x != null)
                {
                    labelVName.Content = RS_ChineseMDS.RS_Name + ": " + x.sName;
                    labelVType.Content = RS_ChineseMDS.RS_Type + ": " + x.sTable;
                    SetPictureFile(x.sFile);
                }
                else
                {
                    // This branch runs when the selected item is not an XPicture.
                    // SetPictureFile("") returns at once, so the previous picture stays on screen.
                    labelVName.Content = RS_ChineseMDS.RS_Name + ": ";
                    labelVType.Content = RS_ChineseMDS.RS_Type + ": ";
                    SetPictureFile("");
                }
            }
        }
        public void SetPictureFile(string sPictureFile)
        {
            // An empty name does nothing. The picture is replaced only when
            // WHelper.IsValidPictureFile accepts the file for GlobalVarX.PictureDir.
            if (string.IsNullOrEmpty(sPictureFile)) return;
            if (aPictureCtrl.pictureBoxD != null)
            {
                bool bExist = WHelper.IsValidPictureFile(GlobalVarX.PictureDir, sPictureFile);
                if (bExist)
                {
                    PictureHelper.SetPlayerSource(aPictureCtrl, GlobalVarX.PictureDir, sPictureFile);
                }
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GlobalVarX.aAllPictureWindow = null;
        }

        private void tbFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                FindFile(tbFind.Text.Trim());
            }
        }
        public int FindFile(String sFilter)
        {
            // Reads the grid's Items view, so list indices line up with SelectedIndex as
            // displayed.
            List<XPicture> lst = dgPictureFileW.Items.Cast<XPicture>().ToList();
            String strUp = sFilter.ToUpper();
            int iStart = dgPictureFileW.SelectedIndex;
            // The search starts after the current row, so pressing Return again steps to the next
            // match. For example, with row 3 selected the search starts at 4, and with no
            // selection -1 becomes 0.
            iStart++;
            if (iStart < 0)
                iStart = 0;
            int idx = -1;
            for (int ii = iStart; ii < lst.Count; ii++)
            {
                XPicture x = lst[ii];
                // A row matches when the upper-cased filter occurs in sTable, sName or sFile. An
                // empty filter matches the first row searched.
                if (!(x.sTable.ToUpper().IndexOf(strUp) < 0 && x.sName.ToUpper().IndexOf(strUp) < 0) || !(x.sFile.ToUpper().IndexOf(strUp) < 0))
                {
                    idx = ii;
                    break;
                }
            }
            // If nothing matches further down, this sets -1 and clears the selection. The search
            // does not wrap back to the top.
            dgPictureFileW.SelectedIndex = idx;
            if (idx >= 0 && idx < lst.Count)
                dgPictureFileW.ScrollIntoView(lst[idx]);
            return idx;
        }

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            FindFile(tbFind.Text.Trim());
        }
        private void btnNavigate_Click(object sender, RoutedEventArgs e)
        {
            Button b = sender as Button;
            if (b == null) return;
            List<XPicture> lst = dgPictureFileW.Items.Cast<XPicture>().ToList();
            if (lst == null || lst.Count <= 0) return;
            string str = b.Name;
            int idx = dgPictureFileW.SelectedIndex;
            // The clicked button is identified by its Name. Any other sender leaves the selection
            // unchanged.
            switch (str)
            {
                case "btnPrevious":
                    {
                        idx--;
                        if (idx < 0) return;
                        break;
                    }
                case "btnNext":
                    {
                        idx++;
                        // An idx equal to Count passes here but fails the range check below, so
                        // Next on the last row does nothing.
                        if (idx > lst.Count) return;
                        break;
                    }
                default:
                    return;
            }
            if (idx >= 0 && idx < lst.Count)
            {
                dgPictureFileW.SelectedIndex = idx;
                dgPictureFileW.ScrollIntoView(lst[idx]);
            }

        }
    }
}
