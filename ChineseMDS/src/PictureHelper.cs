/*
 * Shows pictures in WPF Image controls and fills combo boxes with picture entries, using WHelper
 * to check and list files and GlobalVarX for folders, media source and fonts. SetPictureCtrlData
 * and ShowPictureX choose an entry and pass its path to SetPlayerSource. SetPlayerSource resolves
 * a local or downloaded file, builds a BitmapImage, sizes the picture box, and then calls
 * SetImageStretch to apply the stretch mode and update the zoom buttons and mode items. The two
 * loading methods catch exceptions and log them, then return false or clear the image.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using WelnoLio.CoreBT;

namespace ChineseMDS
{
    public class PictureHelper
    {
        //Setting up a BitmapImage for the Image control (to display the image)
        public static bool IsValidPictureFile(string sDir, string sPath, Image pictureBox, TextBox tbPicture)
        {
            // Returns true only if the file passes WHelper's check, an Image control was given,
            // and its source was set. A null pictureBox gives false even for a valid file, but
            // tbPicture still receives the path.
            try
            {
                if (!WHelper.IsValidPictureFile(sDir, sPath))
                    return false;
                if (tbPicture != null)
                    tbPicture.Text = sPath;
                if (pictureBox != null)
                {
                    // The Uri is built from sDir + sPath, so sDir needs a trailing separator and
                    // the joined string must be an absolute path; a relative path throws here and
                    // ends up as false.
                    Uri fileUri = new Uri(sDir + sPath);
                    if (fileUri != null)
                    {
                        BitmapImage _Image = new BitmapImage(fileUri);
                        if (_Image != null)
                        {
                            pictureBox.Source = _Image;
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                XLog.XLogMgr.XLogging("FileError", 1, 1, Com.Torvilio.XSupport_WCF.XSeverity.Error, ex.ToString(), "ERROR");
                return false;
            }
        }
        
        public static string GetPictureFiles(UCPictureCtrlW aCtrl, string sDir, string sFile, string sType, string sName)
        {
            // Rebuilds the combo box from WHelper's list. Every item shows the same "type : name"
            // text, so only the Tag tells entries apart.
            ObservableCollection<string> localList = WHelper.GetPictureFiles(sDir, sFile);
            if (aCtrl.cbPictureFile != null)
                aCtrl.cbPictureFile.Items.Clear();
            string firstPath = "";
            if (localList != null)
            {
                if (aCtrl.cbPictureFile != null)
                {
                    foreach (var item in localList)
                    {
                        // Removes sDir from the path, e.g. with sDir "MultiMedia\\" the item
                        // "MultiMedia\\a\\b.jpg" gets the Tag "a\\b.jpg".
                        string filePath = item.Replace(sDir, "");
                        ComboBoxItem aCBItem = new ComboBoxItem();
                        aCBItem.Content = sType + " : " + sName;
                        aCBItem.Tag = filePath;
                        aCBItem.FontFamily = GlobalVarX.gFontFamily;
                        aCBItem.FontSize = GlobalVarX.gFontSize;
                        aCBItem.FontWeight = GlobalVarX.gFontWeight;

                        aCtrl.cbPictureFile.Items.Add(aCBItem); 
                        // The caller gets the first full path, including sDir, while the tags hold
                        // the shortened paths; "" is returned when nothing was listed.
                        if (string.IsNullOrEmpty(firstPath))
                            firstPath = item;
                    }
                }
                // Selects the first entry so it shows, or -1 when the box stayed empty.
                if (aCtrl.cbPictureFile.Items.Count > 0)
                {
                    aCtrl.cbPictureFile.SelectedIndex = 0;
                }
                else
                {
                    aCtrl.cbPictureFile.SelectedIndex = -1;
                }
            }
            return firstPath;
        }
        public static void SetPictureCtrlData(UCPictureCtrlW aCtrl, string sDir, string sPath0, string sDataType, string sDataName)
        {
            if (aCtrl == null)
                return;
            // Slashes are changed to backslashes first so that a backslash-style sDir can match
            // and be removed, e.g. "MultiMedia/x/y.jpg" becomes "x\\y.jpg".
            string filePath = sPath0.Replace('/', '\\').Replace(sDir, "");
            ObservableCollection<string> localList = WHelper.GetPictureFiles(sDir, filePath);
            aCtrl.cbPictureFile.Items.Clear();
            if (localList != null && localList.Count > 0)
            {
                foreach (var item in localList)
                {
                    var cbItem = new ComboBoxItem();
                    // Unlike GetPictureFiles, the Tag keeps the path exactly as WHelper returned
                    // it.
                    cbItem.Tag = item;
                    cbItem.Content = sDataType + " : " + sDataName;
                    cbItem.FontFamily = GlobalVarX.gFontFamily;
                    cbItem.FontSize = GlobalVarX.gFontSize;
                    cbItem.FontWeight = GlobalVarX.gFontWeight;

                    aCtrl.cbPictureFile.Items.Add(cbItem);
                }
                aCtrl.cbPictureFile.SelectedIndex = 0;
                
                // Shows the first entry. Loading resolves against GlobalVarX.PictureDir, not sDir.
                SetPlayerSource(aCtrl.aPictureCtrl, GlobalVarX.PictureDir, localList[0]);
            }
            else
            {
                // An empty name makes SetPlayerSource show the "empty.jpg" placeholder.
                SetPlayerSource(aCtrl.aPictureCtrl, GlobalVarX.PictureDir, "");
            }
        }
        
        public static void AddPictureFiles2CB(System.Windows.Controls.ComboBox cbCtrl, List<string> fileList, int iSel)
        {
            // icount is taken before anything is added, so it becomes the index of the first new
            // item.
            int icount = cbCtrl.Items.Count;
            if (fileList != null)
            {
                bool fAdd = true;
                // Only the first entry is checked for a duplicate, and it is compared with Content
                // + "," + Tag. If it is already there, the whole list counts as added and nothing
                // changes.
                if (icount > 0)
                {
                    foreach (ComboBoxItem cbItem in cbCtrl.Items)
                    {
                        string sItem = cbItem.Content.ToString() + "," + cbItem.Tag.ToString();
                        if (sItem.Equals(fileList[0]))
                        {
                            fAdd = false;
                            break;
                        }
                    }
                }
                if (fAdd)
                {
                    foreach (var file in fileList)
                    {
                        // Each entry is "content,tag"; only the first two parts are used, and
                        // spaces are trimmed, e.g. "Herb : Ginseng, a.jpg" gives Content "Herb :
                        // Ginseng" and Tag "a.jpg".
                        string[] li = file.Split(',');
                        var cbItem = new ComboBoxItem();
                        cbItem.Content = li[0].Trim();
                        cbItem.Tag = li[1].Trim();
                        cbItem.FontFamily = GlobalVarX.gFontFamily;
                        cbItem.FontSize = GlobalVarX.gFontSize;
                        cbItem.FontWeight = GlobalVarX.gFontWeight;
                        cbCtrl.Items.Add(cbItem);
                    }
                    // iSel is relative to the new batch, e.g. 3 existing items and iSel 1 select
                    // index 4.
                    cbCtrl.SelectedIndex = icount + iSel;
                }
            }           
        }
        
        static public void ShowPictureX(System.Windows.Controls.ComboBox cbPicture, UCPictureCtrl aPictureCtrl, int inc)
        {
            if (cbPicture == null)
                return;
            if (cbPicture.Items == null || cbPicture.Items.Count <= 0)
                return;
            // Steps by inc. A result past either end jumps to the other end instead of wrapping by
            // modulo: with 5 items, index 4 + 1 gives 0, index 0 - 1 gives 4, and index 3 + 3 also
            // gives 0. With nothing selected (-1) and inc 1, the result is 0.
            int n = cbPicture.SelectedIndex + inc;
            if (n < 0)
                n = cbPicture.Items.Count - 1;
            else if (n > cbPicture.Items.Count - 1)
                n = 0;
            ComboBoxItem cbi = cbPicture.Items[n] as ComboBoxItem;
            string filePath = cbi.Tag.ToString();
            // PictureDir is removed from the tag because SetPlayerSource adds it back for local
            // files.
            SetPlayerSource(aPictureCtrl, GlobalVarX.PictureDir, filePath.Replace(GlobalVarX.PictureDir, ""));
            // The selection moves after the picture is loaded.
            cbPicture.SelectedIndex = n;
        }                
        
        static public void ShowPictureDlgX(string sName)
        {
            // Creates the window over BPXPictureMgr.aXPictureList only when none is recorded, and
            // stores it before Show.
            if (GlobalVarX.aAllPictureWindow == null)
            {
                var pList = BPXPictureMgr.aXPictureList;
                PicturePlayerWindow w = new PicturePlayerWindow(pList);
                GlobalVarX.aAllPictureWindow = w;
                w.Title = RS_ChineseMDS.RS_Picture;
                w.Owner = GlobalVarX.tp;
                w.Show();
            }
            else
            {
                GlobalVarX.aAllPictureWindow.Activate();
            }
        }
        
        public static void SetPlayerSource(UCPictureCtrl aPictureCtrl, string sDir, string sPictureFile0)
        {
            try
            {
                string sPictureFile = sPictureFile0;
                // Empty or failing names are replaced by the "empty.jpg" placeholder, which then
                // goes through the same resolution. sDir is used only for this check; loading uses
                // GlobalVarX.PictureDir.
                if (string.IsNullOrEmpty (sPictureFile0)
                        || !WHelper.IsValidPictureFile(sDir, sPictureFile0))
                {
                    sPictureFile = "empty.jpg";
                }

                bool firstSet = false;
                // Must be checked before the source is replaced below, because it marks the first
                // load into this control.
                if (aPictureCtrl.pictureBoxD.Source == null)
                    firstSet = true;

                //Setting up a BitmapImage for the Image control (to display the image)
                string localFile = sPictureFile;
                if (GlobalVarX.iMediaSourceType == MediaSourceType.Local)
                {
                    // A name that contains ":" is taken as already absolute, e.g. a drive path,
                    // and is used as it is.
                    if (sPictureFile.IndexOf(":")<0)
                        localFile = GlobalVarX.PictureDir + sPictureFile;
                }
                else
                {
                    // In remote mode the picture is copied to a local file first, and that path is
                    // loaded.
                    localFile = WHelper.CopyFileFromWeb(GlobalVarX.PictureDir, sPictureFile);
                }
                Uri fileUri = new Uri(localFile);

                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = fileUri;
                img.EndInit();

                aPictureCtrl.sImageFile = localFile;
                aPictureCtrl.pictureBoxD.Source = img;
                // The box fits the scroll viewer's viewport. A viewport width of 0, before layout,
                // falls back to half the image size, e.g. 800x600 gives 400x300.
                aPictureCtrl.pictureBoxD.Width = aPictureCtrl.svPictureBoxD.ViewportWidth;
                aPictureCtrl.pictureBoxD.Height = aPictureCtrl.svPictureBoxD.ViewportHeight;
                if (aPictureCtrl.pictureBoxD.Width == 0)
                {
                    aPictureCtrl.pictureBoxD.Width = img.Width / 2;
                    aPictureCtrl.pictureBoxD.Height = img.Height / 2;
                }

                aPictureCtrl.originHeight = img.Height;
                aPictureCtrl.originWidth = img.Width;

                if (firstSet)
                {
                    aPictureCtrl.pictureBoxD.Width = img.Width;
                    aPictureCtrl.pictureBoxD.Height = img.Height;
                    aPictureCtrl.dViewportWidth = aPictureCtrl.svPictureBoxD.ViewportWidth;
                    aPictureCtrl.dViewportHeight = aPictureCtrl.svPictureBoxD.ViewportHeight;
                    if (aPictureCtrl.dExtentWidth == 0)
                        aPictureCtrl.dExtentWidth = aPictureCtrl.svPictureBoxD.ExtentWidth;
                    if (aPictureCtrl.dExtentHeight == 0)
                        aPictureCtrl.dExtentHeight = aPictureCtrl.svPictureBoxD.ExtentHeight;
                    SetImageStretch(aPictureCtrl, aPictureCtrl.gStretch, true);

                    aPictureCtrl.svPictureBoxD.InvalidateVisual();
                }
                else
                {
                    // Later loads also reapply the current mode with sizing, so a new picture
                    // keeps the chosen stretch.
                    SetImageStretch(aPictureCtrl, aPictureCtrl.gStretch, true);
                }
            }
            catch (Exception ex)
            {
                // On failure the source is cleared, so no earlier picture stays visible, and the
                // exception is logged.
                aPictureCtrl.pictureBoxD.Source = null;
                XLog.XLogMgr.XLogging("FileError", 1, 1, Com.Torvilio.XSupport_WCF.XSeverity.Error, ex.ToString(), "ERROR");
            }
        }

        public static void SetImageStretch(UCPictureCtrl aPictureCtrl, Stretch s, bool fSetSize)
        {
            // With None the box takes the recorded extent size and zooming is turned off. Any
            // other mode fills a width or height of 0 or less with the recorded viewport size and
            // turns zooming on.
            if (fSetSize)
            {
                if (s == Stretch.None)
                {
                    aPictureCtrl.pictureBoxD.Width = aPictureCtrl.dExtentWidth;
                    aPictureCtrl.pictureBoxD.Height = aPictureCtrl.dExtentHeight;
                    aPictureCtrl.btnZoomIn.IsEnabled = false;
                    aPictureCtrl.btnZoomOut.IsEnabled = false;
                }
                else
                {
                    if (aPictureCtrl.pictureBoxD.Width <= 0)
                        aPictureCtrl.pictureBoxD.Width = aPictureCtrl.dViewportWidth;
                    if (aPictureCtrl.pictureBoxD.Height <= 0)
                        aPictureCtrl.pictureBoxD.Height = aPictureCtrl.dViewportHeight;

                    aPictureCtrl.btnZoomIn.IsEnabled = true;
                    aPictureCtrl.btnZoomOut.IsEnabled = true;
                }
            }
            aPictureCtrl.pictureBoxD.Stretch = s;
            // The mode is stored in gStretch so the next SetPlayerSource reapplies it.
            aPictureCtrl.gStretch = s;

            // All four items are cleared first so that only the one for the current mode ends up
            // checked.
            aPictureCtrl.ImageNone.IsChecked = false;
            aPictureCtrl.ImageFill.IsChecked = false;
            aPictureCtrl.ImageUniform.IsChecked = false;
            aPictureCtrl.ImageUniformToFill.IsChecked = false;

            if (s == System.Windows.Media.Stretch.Fill)
                aPictureCtrl.ImageFill.IsChecked = true;
            else if (s == System.Windows.Media.Stretch.None)
                aPictureCtrl.ImageNone.IsChecked = true;
            else if (s == System.Windows.Media.Stretch.Uniform)
                aPictureCtrl.ImageUniform.IsChecked = true;
            else if (s == System.Windows.Media.Stretch.UniformToFill)
                aPictureCtrl.ImageUniformToFill.IsChecked = true;
        }
    }
}
