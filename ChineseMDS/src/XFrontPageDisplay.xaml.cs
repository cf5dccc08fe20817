/*
 * A user control that shows a cover flow of picture pages, advances it on a timer and turns a
 * selected item into navigation to a matching page. On load it gives FrontPageFlow a new thumbnail
 * cache, fills it once from the CoverFlow folder through Load, and starts the dispatcher timer,
 * whose tick steps the index and wraps to the start. Load registers Navigate as the flow's
 * pParentNavigate callback, and Navigate maps a file-like string to a page. The arrow images stop
 * and restart the timer around a manual step, and unloading stops it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using System.Windows.Controls;//for WPF project
using WelnoLio.CoreBT;
namespace ChineseMDS {
    public partial class XFrontPageDisplay : UserControl {
        private readonly System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Display order of the cover flow. Each entry pairs an image file name, looked up in the
        /// folder passed to Load, with a resource text used as its description.
        /// </summary>
        public List<CoverFlowPage> CoverFlowPages = new List<CoverFlowPage> {
            new CoverFlowPage("drug.jpg", RS_ChineseMDS.RS_mnuDrugTree ),
            new CoverFlowPage("prescription.jpg", RS_ChineseMDS.RS_mnuPrescriptionTree ),
            new CoverFlowPage("pair.jpg", RS_ChineseMDS.RS_mnuPairTree ),
            new CoverFlowPage("expertp.jpg", RS_ChineseMDS.RS_mnuExpertPTree ),
            new CoverFlowPage("reason.jpg", RS_ChineseMDS.RS_mnuReasonTree ),
            new CoverFlowPage("song.jpg", RS_ChineseMDS.RS_mnuSongTree ),
            new CoverFlowPage("usage.jpg", RS_ChineseMDS.RS_mnuUsageTree ),
            new CoverFlowPage("acupuncture.jpg", RS_ChineseMDS.RS_mnuAcupunctureTree ),
            new CoverFlowPage("Patient.png", RS_ChineseMDS.RS_mnuPatientList ),
            new CoverFlowPage("Cure.png", RS_ChineseMDS.RS_mnuCureList )
         };
        public XFrontPageDisplay()
        {
            WHelper.XSupport_LogInfo("XFrontPageDisplay", "Starting");

            InitializeComponent();
        }

        private void XFrontPageDisplay_Loaded( object sender, RoutedEventArgs e ) { 
            try {
                FrontPageFlow.Cache = new ThumbnailManager( GlobalVarX.CoverFlowClean );
                // Loaded can fire again when the control is shown again, so the flow is filled
                // only while empty, which keeps items from being added twice.
                if ( FrontPageFlow.Count == 0 ) Load("CoverFlow");//Load Home Cover Flow
        
                // Removing before adding keeps exactly one subscription across repeated loads; a
                // second one would advance the flow two steps per tick.
                timer.Tick -= timer_Tick;
                timer.Tick += new EventHandler(timer_Tick);
                // CoverFlowTime is in seconds, so a value of 5 gives an interval of 5000 ms.
                double intervalT = GlobalVarX.CoverFlowTime * 1000;//From seconds to milliseconds
                timer.Interval = TimeSpan.FromMilliseconds(intervalT);
                timer.Start();
            }
            catch ( Exception ex ) {
                // The exception is only logged, so a failure before Start leaves the control shown
                // without auto-advance.
                XLog.XLogMgr.Write("XFrontPageDisplay_Loaded: " + ex.ToString() );
            }
        }       

        private void timer_Tick( object sender, EventArgs e )
        {
            // Wraps past the last item, so with Count 10, index 9 becomes 0. With an empty flow
            // the index is set to 0.
            int Index = FrontPageFlow.Index + 1;
            if (Index >= FrontPageFlow.Count) Index = 0;
            FrontPageFlow.Index = Index;
        }
        
        public void Navigate( object o ) {
            XLog.XLogMgr.Write("XFrontPageDisplay: " + o  );
            if (o == null) return;
            string oString = (o as string);
            // Only the part before the first dot is kept and lowercased, so "Patient.png" becomes
            // "patient". A value without a dot is compared unchanged, so its case must already
            // match.
            int ix = oString.IndexOf(".");
            if ( ix >= 0 )
                oString = oString.Substring(0, ix).ToLower();
            // A value that matches no case does nothing. Every entry in CoverFlowPages has a case
            // here.
            switch ( oString ) {
                case "cure":
                    GlobalVarX.tp.Navigate(new Cure_Page  (), true, false);                 
                    break;
                case "drug":
                    GlobalVarX.tp.Navigate(new DrugTree_Page(), true, false);                
                    break;
                case "pair":
                    GlobalVarX.tp.Navigate(new PairTree_Page(), true, false);                
                    break;
                case "expertp":
                    GlobalVarX.tp.Navigate(new ExpertPTree_Page(), true, false);
                    break;
                case "patient":
                    GlobalVarX.tp.Navigate(new Patient_Page(), true, false);
                    break;
                case "prescription":
                    GlobalVarX.tp.Navigate(new PrescriptionTree_Page(), true, false);                
                    break;
                case "reason":
                    GlobalVarX.tp.Navigate(new ReasonTree_Page (), true, false);                
                    break;
                case "song":
                    GlobalVarX.tp.Navigate(new SongTree_Page (), true, false);
                    break;
                case "usage":
                    GlobalVarX.tp.Navigate(new UsageTree_Page(), true, false);
                    break;
                case "acupuncture":
                    GlobalVarX.tp.Navigate(new AcupunctureTree_Page(), true, false);
                    break;
            }        
        }

        public void StopTimer() {
            timer.Stop();
            timer.IsEnabled = false;
        }

        public void StartTimer() {
            timer.IsEnabled = true;
            timer.Start();
        }

        /// <summary>
        /// A trailing backslash is added when missing, so "CoverFlow" becomes "CoverFlow\" and file
        /// names are appended directly.
        /// </summary>
        private void Load( string imagePath ) {
            if ( !imagePath.EndsWith("\\") ) imagePath += "\\";

            foreach ( CoverFlowPage pg in CoverFlowPages ) {
                // The title is the lowercased file name, such as "patient.png". Its text before
                // the dot is what Navigate matches on.
                string title = System.IO.Path.GetFileName(pg.imageFile).ToLower();
                string path = imagePath + pg.imageFile;
                // Listed images that are not on disk are skipped silently, so the flow can hold
                // fewer items than CoverFlowPages.
                if ( System.IO.File.Exists(path) ) {
                    FrontPageFlow.Add(Environment.MachineName, path, title, pg.description );
                }
            }

            FrontPageFlow.pParentNavigate = Navigate; 
        }

        private void UserControl_Unloaded( object sender, RoutedEventArgs e ) {
            StopTimer();
        }

        /// <summary>
        /// The handler is shared by both arrow images and tells them apart by control name.
        /// Restarting the timer after the step resets its countdown, so an automatic step does not
        /// follow right after the manual one.
        /// </summary>
        private void Next_MouseLeftButtonUp(object sender, MouseButtonEventArgs e ) {
            System.Windows.Controls.Image cControl = sender as System.Windows.Controls.Image;
            if (cControl == null) return;
            switch (cControl.Name) {
                case "iLeft":
                    StopTimer();
                    FrontPageFlow.GoToPrevious();
                    StartTimer();
                    break;
                case "iRight":
                    StopTimer();
                    FrontPageFlow.GoToNext();
                    StartTimer();
                    break;
            }
        }
    }//end-of-class
}
