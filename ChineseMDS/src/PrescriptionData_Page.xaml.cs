/*
 * A WPF user control that shows one chapter, section or prescription record in
 * PrescriptionDataCtrl and lets the user step through the entries of a track combo box. The
 * constructor and XTopShowPrescriptionData set the level and index, and TopShowPrescriptionData
 * picks the matching panel. The Loaded handler first initializes the shared PrescriptionDataMgr
 * and gives it to the control. A global iSelectAble flag stops selection events while a panel is
 * being filled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Media;



namespace ChineseMDS
{
    /// <summary>
    /// PrescriptionData_Page.xaml 的互動邏輯
    /// </summary>
    public partial class PrescriptionData_Page : System.Windows.Controls.UserControl
    {
        public PrescriptionDataMgr aPrescriptionDataMgr = new PrescriptionDataMgr();

        public int igDataType = 0;
        public int igDataIdx = 0;

        /// <summary>
        /// Only records the level and index here; nothing is displayed until the Loaded handler
        /// runs, because the manager is initialized there.
        /// </summary>
        public PrescriptionData_Page(string sType, int iIdx)
        {
            WHelper.XSupport_LogInfo("PrescriptionData_Page", "Starting");

            InitializeComponent();
            ShowStaticTextStr();

            igDataType = GetDataType(sType);
            igDataIdx = iIdx;

            PrescriptionDataCtrl.Init(null);
            PrescriptionDataCtrl.sParent = this.GetType().ToString();
            PrescriptionDataCtrl.cbPTrack = cbTrack;
        }

        public void XTopShowPrescriptionData(string sType, int iIdx)
        {
            igDataType = GetDataType(sType);
            igDataIdx = iIdx;

            TopShowPrescriptionData(igDataType, igDataIdx);

        }

        /// <summary>
        /// Matching is exact and case-sensitive, so any other string, including null, maps to the
        /// prescription level.
        /// </summary>
        public int GetDataType(string sType)
        {
            if (sType == "Chapter") return (int)XPrescriptionLevel.cChapter;
            else if (sType == "Section") return (int)XPrescriptionLevel.cSection;
            else return (int)XPrescriptionLevel.cPrescrip;
        }
        /// <summary>
        /// The manager must be initialized and handed to the control before the first display,
        /// since TopShowPrescriptionData reads from it.
        /// </summary>
        private void PrescriptionData_Page_Loaded(object sender, RoutedEventArgs e)
        {
            aPrescriptionDataMgr.Init();
            PrescriptionDataCtrl.aPrescriptionDataMgr = aPrescriptionDataMgr;

            CCBXChapterListDB(null);
        }

        public void CCBXChapterListDB(object o)
        {
            TopShowPrescriptionData(igDataType, igDataIdx);
        }

        /// <summary>
        /// iSelectAble is held at 0 while a panel is filled, so cbTrack_SelectionChanged ignores
        /// selection changes raised meanwhile, and it is set back to 1 afterwards.
        /// </summary>
        private void TopShowPrescriptionData(int iType, int iIdx)
        {
            
            if (iType == (int)XPrescriptionLevel.cChapter)
            {
                GlobalVarX.tp.iSelectAble = 0;

                PrescriptionDataCtrl.SetDataPanel((int)XPrescriptionLevel.cChapter);
                aPrescriptionDataMgr.aXPBPrescribeChapter = aPrescriptionDataMgr.FindPrescribeChapter(iIdx);
                PrescriptionDataCtrl.ShowPBPrescribeChapterUI(1);

                GlobalVarX.tp.iSelectAble = 1;
            }
            else if (iType == (int)XPrescriptionLevel.cSection)
            {
                GlobalVarX.tp.iSelectAble = 0;

                PrescriptionDataCtrl.SetDataPanel((int)XPrescriptionLevel.cSection);
                aPrescriptionDataMgr.aXPBPrescribeSection = aPrescriptionDataMgr.FindPrescribeSection(iIdx);
                PrescriptionDataCtrl.ShowPBPrescribeSectionUI(1);

                GlobalVarX.tp.iSelectAble = 1;
            }
            else
            {
                // The lookup runs before the panel switch, so when no prescription is found the
                // current panel and the iSelectAble flag stay as they were.
                aPrescriptionDataMgr.aXPBPrescribePrescrip = aPrescriptionDataMgr.FindPrescribePrescrip(iIdx);
                if (aPrescriptionDataMgr.aXPBPrescribePrescrip != null)
                {
                    GlobalVarX.tp.iSelectAble = 0;

                    PrescriptionDataCtrl.SetDataPanel((int)XPrescriptionLevel.cPrescrip);
                    PrescriptionDataCtrl.ShowPBPrescribePrescripUI(1);

                    GlobalVarX.tp.iSelectAble = 1;
                }

            }
        }

        private void ShowStaticTextStr()
        {
        }
        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            //! Clear Screen
            WHelper.ClearCombBox(cbTrack);
        }
        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //!<Do nothing when it is in initial stage
            if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null) return;

            ComboBoxItem aItem = (ComboBoxItem)cbTrack.SelectedItem;
            // Each item's text is read as "type:index"; for example "2:15" gives type 2 and index
            // 15, and int.Parse throws on text in any other form.
            string[] aSplitStr = aItem.Content.ToString().Split(':');
            int iDataType = int.Parse(aSplitStr[0].Trim());
            int iDataIdx = int.Parse(aSplitStr[1].Trim());

            GlobalVarX.tp.iAddTrack = 0;

            PrescriptionDataCtrl.ShowPrescriptionData(iDataType, iDataIdx);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Setting SelectedIndex raises SelectionChanged, which shows the newly selected entry;
            // the bound check stops the index at the last item.
            if (cbTrack.SelectedIndex < cbTrack.Items.Count-1) cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens when the first item is selected or when nothing is selected, since
            // the index is then 0 or -1.
            if (cbTrack.SelectedIndex > 0) cbTrack.SelectedIndex--;
        }
    }
}
