/*
 * A WPF user control that shows one acupuncture record, chosen by a type string and an index. The
 * constructor turns the type string into a numeric type and stores it with the index, and the
 * Loaded handler displays it. XTopShowAcupunctureData instead displays at once and clears
 * iNeedLoad, so a later Loaded skips panel setup and manager Init. The display step looks up a
 * panel name for the numeric type, fetches a concrete record for six kinds, and otherwise shows
 * the panel with a null object. The cbTrack combo box holds "type:record" entries that the Back
 * and Next buttons step through.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ChineseMDS
{
    public partial class AcupunctureData_Page : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Shared with AcupunctureDataCtrl on Loaded; GetAcupunctureObject stores each fetched
        /// record in one of its fields before showing it.
        /// </summary>
        public AcupunctureDataMgr aAcupunctureDataMgr = new AcupunctureDataMgr();
        public int igDataType = 0;
        public int igDataIdx = 0;
        /// <summary>
        /// Set true by the constructor and false by XTopShowAcupunctureData; Loaded runs panel
        /// setup, manager Init and the first display only while it is true.
        /// </summary>
        public bool iNeedLoad = true;

        public AcupunctureData_Page(String sType, int iIdx)
        {
            WHelper.XSupport_LogInfo("AcupunctureData_Page", "Starting");
            InitializeComponent();

            // The control gets null init arguments, its parent's type name and this page's history
            // combo box before anything is shown.
            AcupunctureDataCtrl.Init(null, null, null, null, null);
            AcupunctureDataCtrl.sParent = this.GetType().ToString();
            AcupunctureDataCtrl.cbTrack = cbTrack;

            ShowStaticTextStr();

            // data
            iNeedLoad = true;
            // Only stored here; the display waits for the Loaded event.
            igDataType = GetDataType(sType);
            igDataIdx = iIdx;
        }

        public void XTopShowAcupunctureData(String sType, int iIdx)
        {
            // If this runs before Loaded fires, Loaded will skip SetupPanelList and Init, so the
            // display uses whatever state the control and manager already have.
            iNeedLoad = false;

            igDataType=GetDataType(sType);
            igDataIdx = iIdx;
            TopShowAcupunctureData(igDataType, igDataIdx);
        }


        private void AcupunctureData_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Assigned on every Loaded, whatever iNeedLoad holds.
            AcupunctureDataCtrl.aAcupunctureDataMgr = aAcupunctureDataMgr;
            if (iNeedLoad)
            {
                // The order matters: TopShowAcupunctureData indexes panelNameList, so the panels
                // come first, and the manager is initialized before its Find methods are called.
                AcupunctureDataCtrl.SetupPanelList();
                aAcupunctureDataMgr.Init();
                CBTopChapterListDB(null);
            }
        }


        public void CBTopChapterListDB(object o)
        {
            TopShowAcupunctureData(igDataType, igDataIdx);
        }


        public int GetDataType(String sType)
        {
            // Substring match checked top to bottom, e.g. "ACAcuPathEachJin" gives 7 and
            // "ACAcuCaseStudyCase" gives 40; a null sType throws.
            if (sType.IndexOf("ACAcuOverViewChapter") >= 0) return 0;
            else if (sType.IndexOf("ACAcuOverViewSection") >= 0) return 1;
            else if (sType.IndexOf("ACAcuOverViewSubSection") >= 0) return 2;
            else if (sType.IndexOf("ACAcuOverViewPart") >= 0) return 3;
            else if (sType.IndexOf("ACAcuPathEachChapter") >= 0) return 4;
            else if (sType.IndexOf("ACAcuPathEachSection") >= 0) return 5;
            else if (sType.IndexOf("ACAcuPathEachSubSection") >= 0) return 6;
            else if (sType.IndexOf("ACAcuPathEachJin") >= 0) return 7;
            else if (sType.IndexOf("ACAcuPathEachLow") >= 0) return 8;
            else if (sType.IndexOf("ACAcuPathEachDif") >= 0) return 9;
            else if (sType.IndexOf("ACAcuPathEachJix") >= 0) return 10;
            else if (sType.IndexOf("ACAcuPointEachChapter") >= 0) return 11;
            else if (sType.IndexOf("ACAcuPointEachSection") >= 0) return 12;
            else if (sType.IndexOf("ACAcuPointEachSubSection") >= 0) return 13;
            else if (sType.IndexOf("ACAcuPointEachPoint") >= 0) return 14;
            else if (sType.IndexOf("ACAcuPunchChapter") >= 0) return 15;
            else if (sType.IndexOf("ACAcuPunchSection") >= 0) return 16;
            else if (sType.IndexOf("ACAcuPunchSubSection") >= 0) return 17;
            else if (sType.IndexOf("ACAcuPunchPart") >= 0) return 18;
            else if (sType.IndexOf("ACAcuPunchSubPart") >= 0) return 19;
            else if (sType.IndexOf("ACAcuPunchPoint") >= 0) return 20;
            else if (sType.IndexOf("ACAcuCureTypeChapter") >= 0) return 21;
            else if (sType.IndexOf("ACAcuCureTypeSection") >= 0) return 22;
            else if (sType.IndexOf("ACAcuCureTypeSubSection") >= 0) return 23;
            else if (sType.IndexOf("ACAcuCureTypePart") >= 0) return 24;
            else if (sType.IndexOf("ACAcuCureTypeSubPart") >= 0) return 25;
            else if (sType.IndexOf("ACAcuCureTypeKey") >= 0) return 26;
            else if (sType.IndexOf("ACAcuCureEachChapter") >= 0) return 27;
            else if (sType.IndexOf("ACAcuCureEachSection") >= 0) return 28;
            else if (sType.IndexOf("ACAcuCureEachSubSection") >= 0) return 29;
            else if (sType.IndexOf("ACAcuCureEachPart") >= 0) return 30;
            else if (sType.IndexOf("ACAcu12PathChapter") >= 0) return 31;
            else if (sType.IndexOf("ACAcu12PathSection") >= 0) return 32;
            else if (sType.IndexOf("ACAcu12PathSubSection") >= 0) return 33;
            else if (sType.IndexOf("ACAcu12PathPart") >= 0) return 34;
            else if (sType.IndexOf("ACAcu12PathSubPart") >= 0) return 35;
            else if (sType.IndexOf("ACAcu12PathKey") >= 0) return 36;
            else if (sType.IndexOf("ACAcuCaseStudyChapter") >= 0) return 37;
            else if (sType.IndexOf("ACAcuCaseStudySection") >= 0) return 38;
            else if (sType.IndexOf("ACAcuCaseStudySubSection") >= 0) return 39;
            else if (sType.IndexOf("ACAcuCaseStudyCase") >= 0) return 40;
            // An unmatched string falls back to 0, the same value as a real chapter overview.
            return 0;
        }

        int GetAcupunctureObject(String sType, int iIdx)
        {
            // Returns 1 when one of the six record kinds was fetched and shown, 0 when sType
            // matched none of them, so the caller shows the generic view.
            int iErr = 1;
            // The names here omit the "AC" prefix and match anywhere in the panel name. The lookup
            // uses iIdx but the display uses the igDataType and igDataIdx fields; the only caller
            // passes those same fields, so they agree.
            if (sType.IndexOf("AcuPathEachJin") >= 0)
            {
                aAcupunctureDataMgr.aPathEachJin = aAcupunctureDataMgr.FindPathEachJin(iIdx);
                AcupunctureDataCtrl.ShowAcupunctureData(igDataType, igDataIdx, aAcupunctureDataMgr.aPathEachJin);

            }
            else if (sType.IndexOf("AcuPathEachLow") >= 0)
            {
                aAcupunctureDataMgr.aPathEachLow = aAcupunctureDataMgr.FindPathEachLow(iIdx);
                AcupunctureDataCtrl.ShowAcupunctureData(igDataType, igDataIdx, aAcupunctureDataMgr.aPathEachLow);
            }
            else if (sType.IndexOf("AcuPathEachDif") >= 0)
            {
                aAcupunctureDataMgr.aPathEachDif = aAcupunctureDataMgr.FindPathEachDif(iIdx);
                AcupunctureDataCtrl.ShowAcupunctureData(igDataType, igDataIdx, aAcupunctureDataMgr.aPathEachDif);
            }
            else if (sType.IndexOf("AcuPathEachJix") >= 0)
            {
                aAcupunctureDataMgr.aPathEachJix = aAcupunctureDataMgr.FindPathEachJix(iIdx);
                AcupunctureDataCtrl.ShowAcupunctureData(igDataType, igDataIdx, aAcupunctureDataMgr.aPathEachJix);
            }

            else if (sType.IndexOf("AcuPointEachPoint") >= 0)
            {
                aAcupunctureDataMgr.aPointEachPoint = aAcupunctureDataMgr.FindPointEachPoint(iIdx);
                AcupunctureDataCtrl.ShowAcupunctureData(igDataType, igDataIdx, aAcupunctureDataMgr.aPointEachPoint);
            }
            else if (sType.IndexOf("AcuCureEachPart") >= 0)
            {
                aAcupunctureDataMgr.aCureEachPart = aAcupunctureDataMgr.FindCureEachPart(iIdx);
                AcupunctureDataCtrl.ShowAcupunctureData(igDataType, igDataIdx, aAcupunctureDataMgr.aCureEachPart);
            }
            else iErr = 0;

            return iErr;
        }


        private void TopShowAcupunctureData(int iType, int iIdx)
        {
            // While this is 0, cbTrack_SelectionChanged returns early, so selection changes during
            // the display are not acted on.
            GlobalVarX.tp.iSelectAble = 0;
            // iType comes from GetDataType, so it lies in 0 to 40; panelNameList must have an
            // entry at that position or this throws.
            String sType = AcupunctureDataCtrl.panelNameList.XPanelNameList[iType].panelName;
            if (GetAcupunctureObject(sType, iIdx) == 0)
            {
                // The generic display for types that have no specific record lookup.
                AcupunctureDataCtrl.ShowAcupunctureData(iType, iIdx, null);
            }
        }

        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            // Empties the visited-record history that the Back and Next buttons walk.
            WHelper.ClearCombBox(cbTrack);
        }

        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores changes while selection is disabled and when the list is cleared.
            if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null) return;
            ComboBoxItem cbi = (ComboBoxItem)(cbTrack.SelectedItem);
            // Content must read "type:record", e.g. "14: 3" gives typeId 14 and recordId 3 after
            // Trim; a missing colon or a non-number throws.
            String[] sWordList = cbi.Content.ToString().Split(':');
            Int32 typeId = Int32.Parse(sWordList[0].Trim());
            Int32 recordId = Int32.Parse(sWordList[1].Trim());

            // This shared flag is set to 0 before the history entry is redisplayed.
            GlobalVarX.tp.iAddTrack = 0;
            AcupunctureDataCtrl.ShowAcupunctureData(typeId, recordId);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the last entry; an empty box has index -1 and count 0, so -1 >= -1 also
            // returns. Changing SelectedIndex raises SelectionChanged, which does the display.
            if (cbTrack.SelectedIndex >= cbTrack.Items.Count - 1) return;
            cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // Index -1 (nothing selected) or 0 (first entry) leaves the selection unchanged.
            if (cbTrack.SelectedIndex <= 0) return;
            cbTrack.SelectedIndex--;
        }


        /// <summary>
        /// Called by the constructor but has an empty body, so it sets no text.
        /// </summary>
        void ShowStaticTextStr()
        {
        }

    }
}
