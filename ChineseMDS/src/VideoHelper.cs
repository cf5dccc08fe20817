/*
 * Fills a video control's file list from a semicolon-separated path string, and opens or
 * re-activates one shared video player window, kept in GlobalVarX.aAllVideoWindow.
 */
using System;
using System.Windows;
using Com.Torvilio.XSupport_WCF;

namespace ChineseMDS
{
    public class VideoHelper
    {
        public static void SetVideoCtrlData(UCVideoCtrlW aVideoCtrlW, string aVideoFile, string sType, string sName)
        {
            if (aVideoCtrlW == null)
                return;

            aVideoCtrlW.aVideoCtrl.SetPlay("STOP");

            // 清除旧的视频文件
            aVideoCtrlW.cbVideoFileW.Items.Clear();

            // 有有效的影像文件时加入列表, 否则清除播放来源
            if (!string.IsNullOrEmpty(aVideoFile)
                && WHelper.IsValidVideoFile(GlobalVarX.VideoDir, aVideoFile))
            {
                // A value such as "a;b" yields two list items; a trailing ';' adds an empty one.
                string[] sItems = aVideoFile.Split(';');
                foreach (string Item in sItems)
                {
                    // Every occurrence of GlobalVarX.VideoDir is removed, and the remainder is
                    // stored in Tag.
                    string t = Item.Replace(GlobalVarX.VideoDir, "");

                    System.Windows.Controls.ComboBoxItem aItem = new System.Windows.Controls.ComboBoxItem();
                    aItem.Content = sType + " : " + sName;
                    aItem.Tag = t;
                    aItem.FontFamily = GlobalVarX.gFontFamily;
                    aItem.FontSize = GlobalVarX.gFontSize;
                    aItem.FontWeight = GlobalVarX.gFontWeight;
                    aVideoCtrlW.cbVideoFileW.Items.Add(aItem);
                }
                // Split always returns at least one element, so index 0 exists.
                aVideoCtrlW.cbVideoFileW.SelectedIndex = 0;
            }
            else
            {
                aVideoCtrlW.aVideoCtrl.axMPlayW.Source = null;
            }
        }

        public static void ShowVideoDialog(string sName)
        {
            // A second call activates the existing window instead of creating another.
            if (GlobalVarX.aAllVideoWindow == null)
            {
                var t = WelnoLio.CoreBT.BPXVideoMgr.aXVideoList;
                var f = new VideoPlayerWindow(t);
                GlobalVarX.aAllVideoWindow = f;
                f.Owner = GlobalVarX.tp;
                f.Title = RS_ChineseMDS.RS_Video;
                f.Show();
            }
            else GlobalVarX.aAllVideoWindow.Activate();
        }
    }
}
