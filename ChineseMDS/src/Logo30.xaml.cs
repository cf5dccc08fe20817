/*
 * A WPF user control that runs the rotation storyboard stored in its resources as "Logo_Rotate":
 * it starts on load, a left click toggles it through Go, and LogoPlay and LogoStop start or stop
 * it for callers. Each method looks the resource up again and logs exceptions through XLogMgr.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using WelnoLio.CoreBT.XLog;

namespace ChineseMDS
{
    public partial class Logo30 : UserControl
    {
        public Logo30()
        {
            InitializeComponent();
        }

        private void Logo30_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Go();
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The as-cast gives null for a resource of another type; the null then fails inside
            // the try and is logged.
            BeginStoryboard t_Storyboard = FindResource("Logo_Rotate") as BeginStoryboard;
            try
            {
                t_Storyboard.Storyboard.Begin();
            }
            catch (Exception e2)
            {
                XLogMgr.Write("ERROR: Logo: " + e2.ToString());
            }
        }

        public void Go()
        {
            BeginStoryboard t_Storyboard = FindResource("Logo_Rotate") as BeginStoryboard;
            try
            {
                ClockState status = t_Storyboard.Storyboard.GetCurrentState();
                // Only a Stopped clock restarts; Active or Filling stops it, so after a
                // non-repeating run ends, one click stops and the next restarts.
                if (status == ClockState.Stopped)
                    t_Storyboard.Storyboard.Begin();
                else
                    t_Storyboard.Storyboard.Stop();
            }
            catch (Exception e2)
            {
                XLogMgr.Write("LOGO: " + e2.ToString());
                // After a logged failure, the storyboard is started again.
                t_Storyboard.Storyboard.Begin();
            }
        }
        public void LogoPlay()
        {
            BeginStoryboard t_Storyboard = FindResource("Logo_Rotate") as BeginStoryboard;
            try
            {
                t_Storyboard.Storyboard.Begin();
            }
            catch (Exception e2)
            {
                XLogMgr.Write("ERROR: LogoPlay: " + e2.ToString());
            }
        }
        public void LogoStop()
        {
            BeginStoryboard t_Storyboard = FindResource("Logo_Rotate") as BeginStoryboard;
            try
            {
                t_Storyboard.Storyboard.Stop();
            }
            catch (Exception e2)
            {
                XLogMgr.Write("ERROR: LogoStop: " + e2.ToString());
            }
        }
    }
}
