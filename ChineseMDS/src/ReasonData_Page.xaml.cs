/*
 * A WPF user control that shows one reason-data record, either a chapter or a drug, chosen by a
 * type code and an index. The constructor stores the requested type and index and gives the track
 * combo box to ReasonDataCtrl. When the page loads, the manager is initialised and passed to that
 * control before the record is shown. Entries in the track combo box have the form "type:index",
 * and selecting one shows that record again. The back and next buttons step through those entries.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ChineseMDS
{
    /// <summary>
    /// Interaction logic for ReasonData_Page.xaml
    /// </summary>
    public partial class ReasonData_Page : UserControl
    {
        /// <summary>
        /// Type code, where 0 means chapter and 1 means drug; TopShowReasonData uses it to choose
        /// the panel and the lookup.
        /// </summary>
        public int igDataType = 0;
        public int igDataIdx = 0;

        public ReasonDataMgr aReasonDataMgr = new ReasonDataMgr();

        public ReasonData_Page(string sType,int iIdx)
        {
            WHelper.XSupport_LogInfo("ReasonData_Page", "Starting");

            InitializeComponent();
            igDataType = GetDataType(sType);
            igDataIdx = iIdx;

            ReasonDataCtrl.cbPTrack = cbTrack;
        }
        /// <summary>
        /// Unlike the constructor, this shows the record at once, so it can refresh a page that is
        /// already loaded.
        /// </summary>
        public void XTopShowReasonData(string sType, int iIdx)
        {
            igDataType = GetDataType(sType);
            igDataIdx = iIdx;

            TopShowReasonData(igDataType, igDataIdx);
        }
        /// <summary>
        /// Any string containing "Chapter" maps to 0, and anything else, such as "Drug", maps to 1;
        /// a null string throws.
        /// </summary>
        public int GetDataType(string sType)
        {
            if (sType.IndexOf("Chapter") < 0)
                return 1;
            else
                return 0;
        }
        
        /**********************************************************************
         * 
         * โหลดข้อมูล
         * 
         * ********************************************************************/
        private void ReasonData_Page_Loaded(object sender, RoutedEventArgs e)
        {
            ReasonDataCtrl.Init(null);
            ReasonDataCtrl.sParent = this.GetType().ToString();

            aReasonDataMgr.Init();
            ReasonDataCtrl.aReasonDataMgr = aReasonDataMgr;

            // This runs only after the manager is initialised and handed to ReasonDataCtrl.
            TopShowReasonData(igDataType, igDataIdx);
        }
        private void TopShowReasonData(int iType,int iIdx)
        {
            if(iType == 0)
            {
                ReasonDataCtrl.SetDataPanel(0);
                // The found chapter is stored on the manager before the UI call that displays it.
                aReasonDataMgr.aXDGDrugReasonChapter = aReasonDataMgr.FindDrugReasonChapter(iIdx);
                ReasonDataCtrl.ShowDGDrugReasonChapterUI(1);
            }
            else
            {
                ReasonDataCtrl.SetDataPanel(1);
                aReasonDataMgr.aXDGDrugReasonDrug = aReasonDataMgr.FindDrugReasonDrug(iIdx);
                ReasonDataCtrl.ShowDGDrugReasonDrugUI(1);
            }
        }
        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }

        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes are ignored while iSelectAble is 0, or when the selection has been
            // cleared.
            if (GlobalVarX.tp.iSelectAble == 0 || (cbTrack.SelectedItem == null))
                return;

            ComboBoxItem selected = (ComboBoxItem)cbTrack.SelectedItem;

            // Content of "1:25" gives type 1 and index 25; content without a colon and two
            // integers throws.
            string[] ss = selected.Content.ToString().Split(':');
            int iType = int.Parse(ss[0].Trim());
            int iIdx = int.Parse(ss[1].Trim());

            GlobalVarX.tp.iAddTrack = 0;

            ReasonDataCtrl.ShowReasonData(iType, iIdx);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the last entry; changing SelectedIndex raises cbTrack_SelectionChanged,
            // which shows that entry.
            if (cbTrack.SelectedIndex >= cbTrack.Items.Count - 1)
                return;

            cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing at the first entry or when nothing is selected (index -1).
            if (cbTrack.SelectedIndex <= 0)
                return;

            cbTrack.SelectedIndex--;

        }
    }
}
