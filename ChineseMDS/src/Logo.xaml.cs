/*
 * Controls the logo's rotation through the Logo_Rotate BeginStoryboard resource. The rotation
 * starts when the control loads and a left click toggles it. LogoPlay and LogoStop let other code
 * start or stop it, logging any exception instead of passing it on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using WelnoLio.CoreBT;

namespace ChineseMDS
{
    /// <summary>
    /// Interaction logic for Logo.xaml
    /// </summary>
    public partial class Logo : UserControl
    {
        public Logo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts the animation if its clock is Stopped and stops it otherwise. If reading the
        /// state or toggling throws, the error is logged and the animation is started instead.
        /// </summary>
        void Logo_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            BeginStoryboard Logo = this.FindResource("Logo_Rotate") as BeginStoryboard;
            try
                {
                ClockState state = Logo.Storyboard.GetCurrentState();
                if (state == ClockState.Stopped)
                    Logo.Storyboard.Begin();
                else
                    Logo.Storyboard.Stop();
                }
            catch (Exception ex)
            {
                XLog.XLogMgr.Write("LOGO: "+ex.ToString());
                Logo.Storyboard.Begin();
            }

        }
        public void LogoPlay()
        {
            BeginStoryboard Logo = this.FindResource("Logo_Rotate") as BeginStoryboard;
             try
            {
               Logo.Storyboard.Begin();
            }
            catch (Exception ex)
            {
                XLog.XLogMgr.Write("ERROR: LogoPlay: "+ex.ToString());
            } 
       }

        public void LogoStop()
        {
            BeginStoryboard Logo = this.FindResource("Logo_Rotate") as BeginStoryboard;
            try
            {
                Logo.Storyboard.Stop();
            }
            catch (Exception ex)
            {
                XLog.XLogMgr.Write("ERROR: LogoStop: "+ex.ToString());
            }
        }

        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            BeginStoryboard Logo = this.FindResource("Logo_Rotate") as BeginStoryboard;
            try
            {
                Logo.Storyboard.Begin();
            }
            catch (Exception ex)
            {
                XLog.XLogMgr.Write("ERROR: Logo: " + ex.ToString());
            }
        }

    }
}
