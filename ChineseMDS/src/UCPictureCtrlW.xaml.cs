/*
 * Drives a picture selector. Picking an entry in cbPictureFile loads its file into the embedded
 * aPictureCtrl and labels it. The up and down buttons move the selection with wrap-around, and
 * each move goes through the same selection handler. The new-window button copies every list entry
 * into XFILECNT records and hands them to a separate PicturePlayerW. All selection handling is
 * gated by the shared GlobalVarX.tp.iSelectAble flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Com.Torvilio.XSupport_WCF;


namespace ChineseMDS
{
    /// <summary>
    /// Interaction logic for UCPictureCtrlW.xaml
    /// </summary>
    public partial class UCPictureCtrlW : UserControl
    {
        public bool fMouseDown = false;
        public double mouseX = 0;
        public double mouseY = 0;
        private bool fUpdateSize = true;

        public UCPictureCtrlW()
        {
            InitializeComponent();
        }

        private void WPictureCtrl_Page_Loaded(object sender, EventArgs e)
        {
            ShowStaticTextStr();
        }

        private void ShowStaticTextStr()
        {
            labelPictureFile.Text = RS_ChineseMDS.RS_PictureFile + ":";
        }
        //--------------------------------------------------------------------------------------------------------
        private void cbPictureFile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // While the shared iSelectAble flag is 0, selection changes are ignored, so the
            // picture control keeps whatever source it already has.
            if (GlobalVarX.tp.iSelectAble == 0) return;
            if (cbPictureFile.SelectedItem != null)
            {
                ComboBoxItem cbi = cbPictureFile.SelectedItem as ComboBoxItem;
                // The Tag holds the full path, and the label shows it with every occurrence of
                // PictureDir removed; with PictureDir "D:\pic\" and Tag "D:\pic\herb\a.jpg", the
                // label reads "herb\a.jpg".
                string sPictureFile = cbi.Tag.ToString();
                aPictureCtrl.labelPictureFile.Text = RS_ChineseMDS.RS_PictureFile + ": " + sPictureFile.Replace(GlobalVarX.PictureDir, "");
                PictureHelper.SetPlayerSource(this.aPictureCtrl, GlobalVarX.PictureDir, sPictureFile);
            }
            else
            {
                // With nothing selected, both the label and the player source are cleared by
                // passing an empty file name.
                aPictureCtrl.labelPictureFile.Text = "";
                PictureHelper.SetPlayerSource(this.aPictureCtrl, GlobalVarX.PictureDir, "");
            }
        }

        //--------------------------------------------------------------------------------------------------------
		private void btnPicture_Click(object sender, RoutedEventArgs e)
		{
			// One handler serves several buttons, and the button's Name picks the action; a button
			// with an unlisted name does nothing.
			Button control = sender as Button;
			if (control == null) return;
			string sName = control.Name;
			switch (sName)
			{
				case "btnPictureDown":
					SetNext(1);
					break;
				case "btnPictureUp":
					SetNext(-1);
					break;
				case "btnNewWindow":
					if (this.cbPictureFile.Items.Count <= 0) return;
					ObservableCollection<XFILECNT> aXFILECNT = new ObservableCollection<XFILECNT>();
					foreach (ComboBoxItem cbi in this.cbPictureFile.Items)
					{
						// Each item's Content must contain at least one colon, written as
						// "type:name"; without one, arr[1] throws, and text after a second colon
						// is dropped.
						String[] arr = cbi.Content.ToString().Split(':');
						XFILECNT xm = new XFILECNT();
						xm.sType = arr[0].Trim();
						xm.sName = arr[1].Trim();
						xm.sFile = cbi.Tag.ToString();
						aXFILECNT.Add(xm);
					}
					PicturePlayerW vw = new PicturePlayerW(aXFILECNT);
					vw.Owner = GlobalVarX.tp;
					vw.Show();
					break;
			}
		}
        //--------------------------------------------------------------------------------------------------------
        private void SetNext(int inc)
        {
            // The index wraps at both ends. With 5 items, index 4 plus 1 becomes 0, and index 0
            // minus 1 becomes 4. With no selection (-1), stepping down gives 0 and stepping up
            // gives the last item. Setting SelectedIndex raises SelectionChanged, which loads the
            // picture.
            int iNext = this.cbPictureFile.SelectedIndex + inc;
            if (iNext < 0) iNext = this.cbPictureFile.Items.Count - 1;
            else if (iNext > this.cbPictureFile.Items.Count - 1) iNext = 0;
            this.cbPictureFile.SelectedIndex = iNext;
        }
    }
}
