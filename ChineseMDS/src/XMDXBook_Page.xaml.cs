/*
 * Shows the books of a flat, ordered list as a tree and plays media beside it. Each entry's XLevel
 * gives its depth, and its children are the deeper entries that follow it. Hovering a tree item
 * shows that book's name and description, and a 0.1-second timer keeps the timeline slider in step
 * with the video while it plays.
 */
using Com.Torvilio.XBook_WCF;
using WelnoLio.CoreBT;
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;


namespace ChineseMDS
{
    /// <summary>
    /// Interaction logic for XMDXBook_Page.xaml
    /// </summary>
    public partial class XMDXBook_Page : UserControl
    {
        public ObservableCollection<XMDXBook> aXMDXBookList;
        public XMDXBook aXMDXBook;
        public int iRtn;
		public string sRtnStr;
        public string ServiceError = "";
        public XMDXBook_Page()
        {
            this.InitializeComponent();

			WHelper.XSupport_LogInfo("XMDXBook_Page", "Starting");
            // The manager's shared list must be in place before XMDXBook_ShowInTreeView reads it
            // below.
            aXMDXBookList = BPXMDXBookMgr.aXMDXBookList;

            // While the timer runs, each tick copies the playback position into the timeline
            // slider.
            timer.Interval = TimeSpan.FromSeconds(0.1);
            timer.Tick += new EventHandler(timer_Tick);
            XMDXBook_ShowInTreeView();
        }
  
        /// <summary>
        /// Only XLevel 0 entries become roots here; MakeXBookTreeChild attaches all of their
        /// descendants.
        /// </summary>
        public void XMDXBook_ShowInTreeView()
        {
            TreeView1.Items.Clear();

            foreach(XMDXBook bt0 in aXMDXBookList)
            {
                if(bt0.XLevel == 0)
                {
                    TreeViewItem tvbt0 = new TreeViewItem(); 
                    // Tag keeps the book so the hover handler can read it back.
                    tvbt0.Header = bt0.IDX.ToString() + " : " + bt0.Name; tvbt0.Tag = bt0;
                    tvbt0.MouseEnter += new System.Windows.Input.MouseEventHandler(TreeViewItem_MouseEnter);
                    TreeView1.Items.Add(tvbt0);
                    MakeXBookTreeChild(tvbt0, bt0);
                }
            }
        }


        private void TreeViewItem_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var tvi = (TreeViewItem)sender;
            XMDXBook xb = (XMDXBook)tvi.Tag;

            tbName.Text = xb.Name; tbDescription.Text = xb.Description;
        }
     
        /// <summary>
        /// Scans the list from just after ap; each entry exactly one level deeper becomes a child
        /// and recurses, and the scan stops at the next entry at ap's level. For example, given
        /// A(0), B(1), C(2), D(1), E(0), for A: B is added and its call adds C then stops at D,
        /// then D is added, and E ends the scan.
        /// </summary>
        private void MakeXBookTreeChild(TreeViewItem pn, XMDXBook ap)
        {
            bool bstart = false;
            int ilevel = ap.XLevel + 1;

            foreach (XMDXBook bt in aXMDXBookList)
            {
                if (bt.Equals(ap))
                {
                    bstart = true;
                }
                else
                {
                    if (bstart)
                    {
                        if (bt.XLevel == ilevel)
                        {
                            TreeViewItem tvbt = new TreeViewItem(); tvbt.Header = bt.IDX.ToString() + " : " + bt.Name; tvbt.Tag = bt;
                            tvbt.MouseEnter += new System.Windows.Input.MouseEventHandler(TreeViewItem_MouseEnter);
                            pn.Items.Add(tvbt);
                            MakeXBookTreeChild(tvbt, bt);
                        }
                        else if (bt.XLevel == ap.XLevel)
                        {
                            break;
                        }
                    }
                }
            }
        }

        DispatcherTimer timer = new DispatcherTimer();

        void timer_Tick(object sender, EventArgs e)
        {
            timelineSlider.Value = VideoBox.Position.TotalSeconds;
        }


        private void btnExpand_Click(object sender, RoutedEventArgs e)
        {
        }


        private void btnCollapse_Click(object sender, RoutedEventArgs e)
        {


        }

        /// <summary>
        /// The timer starts with playback; pause and stop halt it so the slider stops moving.
        /// </summary>
        private void OnMouseDownPlayMedia(object sender, MouseButtonEventArgs args)
        {
            VideoBox.Play();
            timer.Start();
        }

        private void OnMouseDownPauseMedia(object sender, MouseButtonEventArgs args)
        {
            VideoBox.Pause();
            timer.Stop();
        }

        private void OnMouseDownStopMedia(object sender, MouseButtonEventArgs args)
        {
            VideoBox.Stop();
            timer.Stop();
        }

        private void volumeSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            VideoBox.Volume = (double)volumeSlider.Value;
        }

        private void timelineSlider_ValueChanged(object sender, RoutedEventArgs e)
        {
        }

        private void VideoBox_MediaEnded(object sender, RoutedEventArgs e)
        {
            VideoBox.Stop();
        }

        /// <summary>
        /// The slider's maximum is set in seconds once the media has opened, matching the seconds
        /// written on each tick.
        /// </summary>
        private void VideoBox_MediaOpened(object sender, RoutedEventArgs e)
        {
            timelineSlider.Maximum = VideoBox.NaturalDuration.TimeSpan.TotalSeconds;
        }

        private void mnuILogin_Click(object sender, RoutedEventArgs e)
        {
			GlobalVarX.tp.Navigate(null,false,false);
        }

        private void TreeView1_SelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }
    }
} //namespace
