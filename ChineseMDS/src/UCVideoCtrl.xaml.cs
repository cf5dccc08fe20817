/*
 * Plays one video in the axMPlayW player and drives a position slider, time label, volume slider,
 * mute toggle and stretch-mode menu. CurrentState is kept by hand alongside the player, and
 * SetPlay acts as its state machine, reached from image buttons by element name or from code by
 * plain command words. A 0.1-second DispatcherTimer copies the position into the slider and label
 * while Playing. SetTimer creates it lazily, pause and stop halt it, and CloseTimer discards it
 * when the media ends. SetPlayerSource stops playback, then loads a file from the local video
 * directory or hands the load to WHelper.
 */
using System;
using System.Linq.Expressions;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Threading;
using System.Windows.Threading;
using System.Media;

using WelnoLio.CoreBT;

namespace ChineseMDS
{
    /// <summary>
    /// UCVideoCtrl.xaml 的互動邏輯
    /// </summary>
    public partial class UCVideoCtrl : System.Windows.Controls.UserControl
    {
        public string sName;
        public string sVideoFile;

        public int iRtn;
        public string sRtnStr;

        /// <summary>
        /// Set by hand on every transition; timer_Tick and Slider_ValueChanged branch on it, and it
        /// is None right after a file opens.
        /// </summary>
        public MediaState CurrentState = MediaState.None;
        public int iPlay = 0;
        /// <summary>
        /// Seconds moved per fast-forward or fast-backward step: 1 until a file opens, then a
        /// twentieth of its length, e.g. 10 s for a 200-second video.
        /// </summary>
        public double FastIncrease = 1;

        private DispatcherTimer timer = null;

        public UCVideoCtrl()
        {
            InitializeComponent();
        }

        public void SetTimer()
        {
            // The Tick handler is attached only when the timer is created, so repeated calls
            // re-enable the same timer without adding duplicate handlers.
            if (timer == null)
            {
                timer = new DispatcherTimer();
                timer.Interval = TimeSpan.FromSeconds(0.1);
                timer.Tick += (timer_Tick);
                timer.Start();
            }
            else
            {
                timer.IsEnabled = true;
                timer.Start();
            }
        }

        public void CloseTimer()
        {
            if (timer != null)
            {
                timer.Stop();
                // Dropping the reference makes the next SetTimer build a fresh timer with its own
                // handler.
                timer = null;
            }
        }

        public void PauseTimer()
        {
            if (timer != null)
            {
                timer.IsEnabled = false;
            }
        }

        private void MediaPlayCtrl_Page_Loaded(object sender, EventArgs e)
        {
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Updates happen only while Playing and once the length is known, so the division
            // below always has a duration.
            if ((CurrentState != MediaState.Playing) || (!axMPlayW.NaturalDuration.HasTimeSpan)) return;

            // At or past the end, the slider and label keep their last values.
            if (this.axMPlayW.Position.TotalSeconds < this.axMPlayW.NaturalDuration.TimeSpan.TotalSeconds)
            {
                // E.g. 30 s into a 120-second video with a slider Maximum of 10 gives 2.5.
                this.SliderW.Value = (this.axMPlayW.Position.TotalSeconds / this.axMPlayW.NaturalDuration.TimeSpan.TotalSeconds) * this.SliderW.Maximum;

                //顯示現在影片播放時間
                string sNowPos = string.Format("{0:00}:{1:00}:{2:00}.{3:000}",
                     this.axMPlayW.Position.Hours, this.axMPlayW.Position.Minutes, this.axMPlayW.Position.Seconds, this.axMPlayW.Position.Milliseconds);
                // E.g. 1 h 2 min 3.4 s is shown as "01:02:03.400".
                string sTotalTime = string.Format("{0:00}:{1:00}:{2:00}.{3:000}",
                   this.axMPlayW.NaturalDuration.TimeSpan.Hours, this.axMPlayW.NaturalDuration.TimeSpan.Minutes,
                   this.axMPlayW.NaturalDuration.TimeSpan.Seconds, this.axMPlayW.NaturalDuration.TimeSpan.Milliseconds);
                this.labelStatusW.Text = sNowPos + " of " + sTotalTime;
            }
        }

        private void btnMediaPlay(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Controls.Image btnV = sender as System.Windows.Controls.Image;
            if (btnV == null) return;

            //觸發階段，指定檔案才可執行 Play
            if (this.axMPlayW.NaturalDuration.HasTimeSpan == false) return;

            // The clicked Image's Name, e.g. "VPlayW", becomes the command; SetPlay upper-cases it
            // before matching.
            string sButton = btnV.Name;
            SetPlay(sButton);
        }

        public void SetPlay(string sOpt)
        {
            // Upper-casing makes matching case-insensitive, and unknown commands fall through to
            // the default case and do nothing.
            switch (sOpt.ToUpper())
            {
                case "VPLAYW":
                case "PLAY":

                    // Play while already Playing does nothing; from Stopped it first rewinds to 0.
                    if ((this.CurrentState == MediaState.None) || (this.CurrentState == MediaState.Paused) || (this.CurrentState == MediaState.Stopped))
                    {
                        if (this.CurrentState == MediaState.Stopped)
                        {
                            //媒體從開始播放
                            this.axMPlayW.Position = TimeSpan.FromSeconds(0);
                            this.SliderW.Value = 0;
                        }
                        SetTimer();
                        this.axMPlayW.Play();
                        this.CurrentState = MediaState.Playing;
                    }
                    break;

                case "VPAUSEW":
                case "PAUSE":
                    // Stopping the timer has the same effect as PauseTimer; SetTimer restarts it
                    // in either case.
                    if (this.timer != null) this.timer.Stop();
                    this.axMPlayW.Pause();
                    this.CurrentState = MediaState.Paused;
                    break;

                case "VSTOPW":
                case "STOP":
                    // The timer is stopped but kept, so a later Play re-enables the same instance.
                    this.CurrentState = MediaState.Stopped;
                    this.axMPlayW.Stop();
                    if (this.timer != null) this.timer.Stop();
                    break;

                case "VFBWW":
                case "FASTBACKWARD":
                    // Nothing happens at position 0; otherwise the step always ends in Playing,
                    // even if the video was paused.
                    if (this.axMPlayW.Position.TotalSeconds > 0)
                    {
                        this.axMPlayW.Pause();

                        // E.g. at 3 s with a 5-second step, s becomes -2 and is clamped to 0.
                        double s = this.axMPlayW.Position.TotalSeconds - FastIncrease;
                        if (s < 0) s = 0;
                        this.axMPlayW.Position = TimeSpan.FromSeconds(s);

                        SetTimer();
                        this.axMPlayW.Play();
                        this.CurrentState = MediaState.Playing;
                    }
                    break;

                case "VFWWW":
                case "FASTFORWARD":
                    // At the very end (Position equal to duration) the step does nothing.
                    if ((this.axMPlayW.NaturalDuration.HasTimeSpan == true) && (this.axMPlayW.Position.TotalSeconds < this.axMPlayW.NaturalDuration.TimeSpan.TotalSeconds))
                    {
                        this.axMPlayW.Pause();

                        double s = this.axMPlayW.Position.TotalSeconds + FastIncrease;
                        // E.g. at 115 s of 120 s with a 10-second step, s is clamped from 125 to
                        // 120.
                        if (s > this.axMPlayW.NaturalDuration.TimeSpan.TotalSeconds) s = this.axMPlayW.NaturalDuration.TimeSpan.TotalSeconds;
                        this.axMPlayW.Position = TimeSpan.FromSeconds(s);

                        SetTimer();
                        this.axMPlayW.Play();
                        this.CurrentState = MediaState.Playing;
                    }
                    break;
                default:
                    break;

            }
        }

        private void volumeSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (this.axMPlayW != null)
            {
                // The slider value is passed through unchanged, so the slider's range must match
                // the player's volume range.
                this.axMPlayW.Volume = volumeSliderW.Value;
            }
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // While Playing, the slider is being moved by timer_Tick, so seeking only happens for
            // changes made while not playing.
            if (CurrentState == MediaState.Playing) return; //若是正在播放中，不用設定影像播放處
            if ((this.axMPlayW != null) && (this.axMPlayW.NaturalDuration.HasTimeSpan == true))
            {
                // E.g. NewValue 5 of Maximum 10 on a 120-second video seeks to 60 s.
                this.axMPlayW.Position = TimeSpan.FromSeconds(axMPlayW.NaturalDuration.TimeSpan.TotalSeconds * (e.NewValue / this.SliderW.Maximum));

                //儲存拖曳後的影片播放時間
                string sPPos = string.Format("{0:00}:{1:00}:{2:00}.{3:000}",
                     axMPlayW.Position.Hours, axMPlayW.Position.Minutes, axMPlayW.Position.Seconds, axMPlayW.Position.Milliseconds);
                this.SliderW.ToolTip = sPPos;
            }
        }

        private void Element_Opened(object sender, RoutedEventArgs e)
        {
            if (this.axMPlayW != null)
            {
                // The timer starts even though the state becomes None; timer_Tick returns early
                // until Playing. When the length is known, the skip step becomes a twentieth of
                // it.
                SetTimer();

                //若是有影響時間，設定快轉時間間開
                if (this.axMPlayW.NaturalDuration.HasTimeSpan == true) this.FastIncrease = this.axMPlayW.NaturalDuration.TimeSpan.TotalSeconds / 20;

                //視同為停止，因改變音量等
                this.CurrentState = MediaState.None;
            }
        }

        private void Element_Ended(object sender, RoutedEventArgs e)
        {
            // The timer is discarded, and the Stopped state makes the next Play rewind to the
            // start.
            CloseTimer();

            //播放結束，設定為 Stop
            this.CurrentState = MediaState.Stopped;
        }

        private void SliderW_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Pausing on press lets Slider_ValueChanged seek while the thumb is dragged.
            if (timer != null) timer.Stop();

            axMPlayW.Pause();
            CurrentState = MediaState.Paused;
        }

        private void SliderW_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (axMPlayW.NaturalDuration.HasTimeSpan == false) return;

            // Releasing seeks to the slider position and always resumes playback, even if the
            // video was paused before the press.
            axMPlayW.Position = TimeSpan.FromSeconds(axMPlayW.NaturalDuration.TimeSpan.TotalSeconds * (SliderW.Value / SliderW.Maximum));
            this.axMPlayW.Play();

            SetTimer();
            CurrentState = MediaState.Playing;
        }

        private void VolumeW_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The tooltip names the action the next click will take.
            if (this.axMPlayW.IsMuted == true)
            {
                this.axMPlayW.IsMuted = false;
                System.Windows.Controls.ToolTipService.SetToolTip(tVolumeW, "Mute");
            }
            else
            {
                this.axMPlayW.IsMuted = true;
                System.Windows.Controls.ToolTipService.SetToolTip(tVolumeW, "Normal");
            }
        }

        private void StretchMode_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.MenuItem btnV = sender as System.Windows.Controls.MenuItem;
            if (btnV == null) return;

            string sButton = btnV.Name;
            // The menu item's Name selects the mode; any other name is ignored.
            switch (sButton)
            {
                case "VNone":
                    SetStretchMode(Stretch.None);
                    break;
                case "VFill":
                    SetStretchMode(Stretch.Fill);
                    break;
                case "VUniform":
                    SetStretchMode(Stretch.Uniform);
                    break;
                case "VUniformToFill":
                    SetStretchMode(Stretch.UniformToFill);
                    break;
            }
        }

        public void SetStretchMode(Stretch s)
        {
            this.axMPlayW.Stretch = s;

            // Clearing all four checks first leaves exactly one item checked, matching the new
            // mode.
            this.VNone.IsChecked = false;
            this.VFill.IsChecked = false;
            this.VUniform.IsChecked = false;
            this.VUniformToFill.IsChecked = false;

            if (s == Stretch.Fill) this.VFill.IsChecked = true;
            else if (s == Stretch.None) this.VNone.IsChecked = true;
            else if (s == Stretch.Uniform) this.VUniform.IsChecked = true;
            else if (s == Stretch.UniformToFill) this.VUniformToFill.IsChecked = true;
        }

        public void SetPlayerSource(string sDir, string sVideoFile)
        {
            try
            {
                // Stopping first halts the timer and sets the state to Stopped before the source
                // changes, so the PLAY below rewinds to 0.
                this.SetPlay("STOP");

                if (string.IsNullOrEmpty(sVideoFile))
                {
                    // An empty file name clears the player.
                    this.axMPlayW.Source = null;
                }
                else
                {
                    string sNewVideoFile = "";
                    if (GlobalVarX.iMediaSourceType == MediaSourceType.Local)
                    {
                        // The file name is appended directly to VideoDir, so VideoDir must end
                        // with a path separator.
                        sNewVideoFile = GlobalVarX.VideoDir + sVideoFile;
                        Uri newSource = new Uri(sNewVideoFile, UriKind.RelativeOrAbsolute);
                        if (newSource != null)
                        {
                            this.axMPlayW.Source = newSource;
                            // Plays, blocks the calling thread for 500 ms, then pauses, leaving
                            // the control Paused on the new file.
                            this.SetPlay("PLAY");
                            Thread.Sleep(500);
                            this.SetPlay("PAUSE");
                        }
                    }
                    else
                    {
                        // For non-local sources the load is delegated to WHelper.CopyFileFromWebA,
                        // which is given this control; no source is set here.
                        WHelper wh = new WHelper();

                        sNewVideoFile = wh.CopyFileFromWebA(GlobalVarX.VideoDir, sVideoFile, this);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception is logged and swallowed, and the control stays in whatever state
                // it had reached.
                WelnoLio.CoreBT.XLog.XLogMgr.XLogging("FileError", 1, 1, Com.Torvilio.XSupport_WCF.XSeverity.Error, ex.ToString(), "ERROR");
            }
        }
    }
}
