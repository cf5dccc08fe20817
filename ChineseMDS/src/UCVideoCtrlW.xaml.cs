/*
 * Drives a video selector. Choosing an entry in cbVideoFileW passes its Tag path to SetVideoFile,
 * which stops the embedded aVideoCtrl, checks the file and sets the player source. The new-window
 * button stops inline playback and copies every list entry into XFILECNT records for a separate
 * VideoPlayerW. Closing calls CloseTimer on the embedded control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Com.Torvilio.XSupport_WCF;

namespace ChineseMDS
{
    /// <summary>
    /// Interaction logic for UCVideoCtrlW.xaml
    /// </summary>
    public partial class UCVideoCtrlW : UserControl
    {
        public UCVideoCtrlW()
        {
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ShowStaticTextStr();
        }
        private void ShowStaticTextStr()
        {
            labelVideoFileW.Text = RS_ChineseMDS.RS_VideoFile + ":";
        }
        //--------------------------------------------------------------------------------------------------------
        private void cbVideoFileW_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cbVideoFileW.SelectedItem != null)
            {
                ComboBoxItem cbi = this.cbVideoFileW.SelectedItem as ComboBoxItem;
                if (cbi != null)
                {
                    // The Tag carries the full file path, and SetVideoFile strips VideoDir from it
                    // itself.
                    string sVideoFile = cbi.Tag.ToString();
                    SetVideoFile(sVideoFile);
                }
            }
        }
        public void SetVideoFile(string sVideoFile)
        {
            // An empty or null name leaves the player untouched, and so does an absent axMPlayW
            // player.
            if (string.IsNullOrEmpty(sVideoFile)) return;
            if (this.aVideoCtrl.axMPlayW != null)
            {
                // The source is set as VideoDir plus a relative name, so the directory prefix is
                // removed first, for example "D:\vid\x.avi" becomes "x.avi" with VideoDir
                // "D:\vid\".
                sVideoFile = sVideoFile.Replace(GlobalVarX.VideoDir, "");
                // Playback is stopped before the switch, and a file that fails validation leaves
                // an empty source rather than the previous one.
                this.aVideoCtrl.SetPlay("STOP");
                if (WHelper.IsValidVideoFile(GlobalVarX.VideoDir, sVideoFile))
                {
                    this.aVideoCtrl.SetPlayerSource(GlobalVarX.VideoDir, sVideoFile);
                }
                else this.aVideoCtrl.SetPlayerSource(GlobalVarX.VideoDir, "");
            }
        }
        //--------------------------------------------------------------------------------------------------------
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.aVideoCtrl.CloseTimer();
        }
        //--------------------------------------------------------------------------------------------------------
		private void btnVideo_Click(object sender, RoutedEventArgs e)
		{
			Button control = sender as Button;
			if (control == null) return;
			string sName = control.Name;
			switch (sName)
			{
				case "btnNewWindow":
					if (this.cbVideoFileW.Items.Count <= 0) return;
					// Inline playback is stopped before the same list opens in its own window, so
					// only that window plays.
					aVideoCtrl.SetPlay("STOP");
					ObservableCollection<XFILECNT> aXFILECNT = new ObservableCollection<XFILECNT>();
					foreach (ComboBoxItem cbi in this.cbVideoFileW.Items)
					{
						// Content must hold "type:name" with at least one colon, or arr[1] throws.
						String[] arr = cbi.Content.ToString().Split(':');
						XFILECNT xm = new XFILECNT();
						xm.sType = arr[0].Trim();
						xm.sName = arr[1].Trim();
						xm.sFile = cbi.Tag.ToString();
						aXFILECNT.Add(xm);
					}
					VideoPlayerW vw = new VideoPlayerW(aXFILECNT);
					vw.Owner = GlobalVarX.tp;
					vw.Show();
					break;
			}
		}
    }
}
