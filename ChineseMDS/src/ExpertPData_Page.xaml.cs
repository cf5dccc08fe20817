/*
 * Shows one sub-section record in a window: it looks the record up by index through the manager,
 * fills text blocks with its fields and a joined author list, and sets localized field labels. The
 * constructor only stores the type and index, and the Loaded handler does the first display. The
 * main program can redisplay through XTopShowExpertPData. The cbTrack combo box holds "type:
 * index" entries; picking one parses it and redisplays, and the next and back buttons step through
 * it.
 */
using Com.Torvilio.ExpertP_WCF;
using System.Windows;
using System.Windows.Controls;

namespace ChineseMDS
{
    /// <summary>
    /// 驗方明細資料頁面
    /// </summary>
    public partial class ExpertPData_Page : Window
    {
        public ExpertPDataMgr aExpertPDataMgr = new ExpertPDataMgr();
        public ExpertPDataMgr MExpertPData = new ExpertPDataMgr();

        public int igDataType = 0;  //目前的型態 0大分類1子目錄2細目
        public int igDataIdx = 0;   //目前的IDX

        public ExpertPData_Page(string sType, int iIdx)
        {
            WHelper.XSupport_LogInfo("ExpertPData_Page", "Starting");
            InitializeComponent();
            //初始化
            ShowStaticTextStr();
            SetActionTextAction();
            // The display is deferred to ExpertPData_Page_Loaded, which reads these two fields.
            igDataType = GetDataType(sType);
            igDataIdx = iIdx;
        }

        //讓主程式透過這函式進入顯示用
        //String的型態比較好傳進來

        public void XTopShowExpertPData(string sType, int iIdx)
        {
            igDataType = GetDataType(sType);
            igDataIdx = iIdx;
            TopShowExpertPData(igDataType, igDataIdx);
        }

        public int GetDataType(string sType)
        {
            // Checks run in order, so a string containing both words maps to 0. An empty or
            // unmatched string maps to 2, and a null one throws.
            if (sType.IndexOf("Chapter") >= 0) return 0;
            else if (sType.IndexOf("Section") >= 0) return 1;
            else return 2;
        }

        public void SetActionTextAction()
        {
            // All five action text blocks share one left-click handler from the global
            // GlobalVarX.tp object.
            tbSSeUsage.pActionLeftMouseUp =
              new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbSSeCureMeasure.pActionLeftMouseUp =
              new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbSSeNote.pActionLeftMouseUp =
              new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbSSePrescription.pActionLeftMouseUp =
              new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbSSeMainCure.pActionLeftMouseUp =
              new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }

        private void ExpertPData_Page_Loaded(object sender, RoutedEventArgs e)
        {
            TopShowExpertPData(igDataType, igDataIdx);
        }

        public void TopShowExpertPData(int iType, int iIdx)
        {
            // The lookup result goes into the manager's shared field, which
            // ShowDGExpertPSubSectionUI reads. When nothing is found, the controls keep the
            // previous record's text.
            aExpertPDataMgr.aXDGExpertPSubSection = aExpertPDataMgr.FindExpertPSubSection(iIdx);
            if (aExpertPDataMgr.aXDGExpertPSubSection != null)
            {
                ShowDGExpertPSubSectionUI(1);
            }

        }

        //秀子表格的資料
        //XDGExpertPSubSection

        private void ShowDGExpertPSubSectionUI(int iadd)
        {
            if (aExpertPDataMgr.aXDGExpertPSubSection == null) return;
            // Only the symptom name and the name go through RemoveDBTag. The remaining fields are
            // shown as stored.
            tbSSeSymName.Text = XStr.RemoveDBTag(aExpertPDataMgr.aXDGExpertPSubSection.SSeSymName);
            // For example, IDX 12 with name "X" displays as "12: X".
            tbSSeName.Text = aExpertPDataMgr.aXDGExpertPSubSection.IDX.ToString() + ": "
              + XStr.RemoveDBTag(aExpertPDataMgr.aXDGExpertPSubSection.SSeName);
            tbSSeMainCure.Text = aExpertPDataMgr.aXDGExpertPSubSection.SSeMainCure;
            tbSSeUsage.Text = aExpertPDataMgr.aXDGExpertPSubSection.SSeUsage;
            tbSSeCureMeasure.Text = aExpertPDataMgr.aXDGExpertPSubSection.SSeCureMeasure;
            tbSSeNote.Text = aExpertPDataMgr.aXDGExpertPSubSection.SSeNote;
            tbSSePrescription.Text = aExpertPDataMgr.aXDGExpertPSubSection.SSePrescription;

            //作者的部份，從XDGExpertPSubSection中摘出來顯示
            string s = "";
            // Each author adds three lines: name, title, company. With no authors the text block
            // is emptied.
            foreach (XDGExpertPAuthor er in aExpertPDataMgr.aXDGExpertPSubSection.aExpertPAuthor)
            {
                s += er.AuName + "\r\n";
                s += er.AuTitle + "\r\n";
                s += er.AuCompany + "\r\n";
            }
            tbAuthor.Text = s;
        }

        //同步靜態的LABEL 多國語言用

        private void ShowStaticTextStr()
        {
            labelSSeSymName.Text
              = RS_ChineseMDS.RS_SymName + ":";
            labelSSeName.Text
              = RS_ChineseMDS.RS_IdPrescribe + ":";
            labelSSeMainCure.Text
              = RS_ChineseMDS.RS_MainCure + ":";
            labelExpertPAuthor.Text
              = RS_ChineseMDS.RS_mnuDoctorList + ":";
            labelSSeCategory.Text
              = RS_ChineseMDS.RS_mnuPrescriptionTree + ":";
            labelSSeNote.Text
              = RS_ChineseMDS.RS_Note + ":";
            labelSSeCureMeasure.Text
              = RS_ChineseMDS.RS_CureMeasure + ":";
            labelSSeUsage.Text
              = RS_ChineseMDS.RS_MainApply + ":";
        }

        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }

        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns early while the global iSelectAble flag is 0 or nothing is selected.
            if (GlobalVarX.tp.iSelectAble == 0 ||
              cbTrack.SelectedItem == null) return;
            ComboBoxItem cI = (ComboBoxItem)cbTrack.SelectedItem;
            // For example, content "1: 25" gives type 1 and index 25. Content with fewer than two
            // parts or non-numeric parts throws here.
            string[] sArray = cI.Content.ToString().Split(':');
            int iType = int.Parse(sArray[0].Trim());
            int iIdx = int.Parse(sArray[1].Trim());
            // Sets the global iAddTrack flag to 0 before redisplaying the chosen entry.
            GlobalVarX.tp.iAddTrack = 0;

            TopShowExpertPData(iType, iIdx);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Changing SelectedIndex raises cbTrack_SelectionChanged, which shows the new entry.
            // The bound check stops at the last item.
            if (cbTrack.SelectedIndex < cbTrack.Items.Count - 1)
                cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the first item. Stepping back also displays the entry through the
            // selection-changed handler.
            if (cbTrack.SelectedIndex > 0)
                cbTrack.SelectedIndex--;
        }
    }
}
