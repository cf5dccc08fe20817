/*
 * Shows a drug chapter, section or drug record in the embedded DrugDataCtrl and lets the user move
 * through the cbTrack combo box of records. The constructor turns the type string into a code,
 * gives the control the combo box, its parent name and a shared DrugDataMgr, and shows the
 * requested record. Only then does it register ParentShow as the control's callback. ParentShow
 * and TopShowDrugData both send each record to the control's XShowChapter, XShowSection or
 * XShowDrug method. Track selections parse "type:index" text and call ShowDrugData, gated by the
 * shared GlobalVarX.tp.iSelectAble flag; Back and Next only move the selected index and leave the
 * showing to the selection handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace ChineseMDS
{
    public partial class DrugData_Page : UserControl
    {
        public DrugDataMgr aDrugDataMgr = new DrugDataMgr();

        public int iXSource = 0;

        /// <summary>
        /// Holds the code from GetDataType (0 chapter, 1 section, 2 drug); igDataIdx is the index
        /// passed to the matching show method.
        /// </summary>
        public int igDataType = 0;
        public int igDataIdx = 0;

        public DrugData_Page(string sType, int iIdx)
        {
            WHelper.XSupport_LogInfo(nameof(DrugData_Page), "Starting");

            InitializeComponent();

            igDataType = GetDataType(sType);
            igDataIdx = iIdx;

            DrugDataCtrl.Init();
            DrugDataCtrl.cbPTrack = cbTrack;
            DrugDataCtrl.sParent = this.GetType().ToString();
            
            aDrugDataMgr.XGetDrugChapterList("", 0);
            DrugDataCtrl.aDrugDataMgr = aDrugDataMgr;

            ShowFirstItem(null);

            // This is set after ShowFirstItem, so the first record is shown before the control can
            // call back into ParentShow.
            DrugDataCtrl.pParentDisplay = new DrugData_Ctrl.ParentDisplayHandler(ParentShow);
        }
        public void ParentShow(object o)
        {
            string sName = o.GetType().ToString();
            // The match is on the runtime type name, with Chapter tested first; a type whose name
            // contains neither word is cast to XDGDrug.
            if ((sName.IndexOf("Chapter")) >= 0)
            {
                Com.Torvilio.Drug_WCF.XDGDrugChapter aData = (Com.Torvilio.Drug_WCF.XDGDrugChapter)o;
                if (aData != null)
                    DrugDataCtrl.XShowChapter(aData.IDX);
            }
            else if ((sName.IndexOf("Section")) >= 0)
            {
                Com.Torvilio.Drug_WCF.XDGDrugSection aData = (Com.Torvilio.Drug_WCF.XDGDrugSection)o;
                if (aData != null)
                    DrugDataCtrl.XShowSection(aData.IDX);
            }
            else
            {
                Com.Torvilio.Drug_WCF.XDGDrug aData = (Com.Torvilio.Drug_WCF.XDGDrug)o;
                if (aData != null)
                    DrugDataCtrl.XShowDrug(aData.IDX);
            }
        }

        public void XTopShowDrugData(string sType, int iIdx)
        {
            igDataType = GetDataType(sType);
            igDataIdx = iIdx;

            TopShowDrugData(igDataType, igDataIdx);
        }
        /// <summary>
        /// The match is on a case-sensitive substring, so "DrugSection" gives 1, "Chapter" gives 0,
        /// and any other text, including empty, gives 2.
        /// </summary>
        public int GetDataType(string sType)
        {
            if ((sType.IndexOf("Chapter")) >= 0)  return 0;
            if ((sType.IndexOf("Section")) >= 0) return 1;
            return 2;
        }

        private void DrugData_Page_Loaded(object sender, RoutedEventArgs e)
        {
        }
        public void ShowFirstItem(object o)
        {
            TopShowDrugData(igDataType, igDataIdx);
        }
        private void TopShowDrugData(int iType, int iIdx)
        {
            // While this is 0, cbTrack_SelectionChanged ignores selection changes.
            GlobalVarX.tp.iSelectAble = 0;
            if (iType == 0)
            {
                DrugDataCtrl.XShowChapter(iIdx);
            }
            else if (iType == 1)
            {
                DrugDataCtrl.XShowSection(iIdx);
            }
            else
            {
                DrugDataCtrl.XShowDrug(iIdx);
            }
            GlobalVarX.tp.iSelectAble = 1;
        }
        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }
        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes only act while GlobalVarX.tp.iSelectAble is non-zero;
            // TopShowDrugData sets it to 0 while it shows a record and back to 1 once it is shown.
            if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null) return;
            ComboBoxItem aItem = (ComboBoxItem)cbTrack.SelectedItem;
            // Item text has the form "type:index", so "1:25" gives type 1 and index 25.
            string[] parts = aItem.Content.ToString().Split(new char[] { ':' });
            int iType = int.Parse(parts[0].Trim());
            int iIdx = int.Parse(parts[1].Trim());

            GlobalVarX.tp.iAddTrack = 0;
            DrugDataCtrl.ShowDrugData(iType, iIdx);
        }
        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Changing SelectedIndex raises SelectionChanged, which shows that entry; this stops
            // at the last item.
            if (cbTrack.SelectedIndex >= (cbTrack.Items.Count - 1)) return;
            cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // This stops at the first item, or when nothing is selected and the index is -1.
            if (cbTrack.SelectedIndex <= 0) return;
            cbTrack.SelectedIndex--;
        }
    }
}
