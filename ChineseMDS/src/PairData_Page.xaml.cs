/*
 * Hosts PairData_Ctrl on a page together with a track combo box of visited chapters, sections and
 * pairs. The constructor records the requested type and index and hands the track box to the
 * control. On load the page creates the data manager, gives it to the control and shows the
 * requested item. Choosing a track entry, or moving with Next and Back, replays that entry through
 * the control without adding it to the track again.
 */
namespace ChineseMDS
{
    using System.Windows.Controls;
    using System.Windows;
    /// <summary>
    /// Drug Pair 表数据展示处理.
    /// </summary>
    public partial class PairData_Page : UserControl
    {

        /// <summary>
        /// The only data manager instance here; it is shared with the control on load.
        /// </summary>
        PairDataMgr aPairDataMgr = new PairDataMgr();
        public int igDataType = 0;
        public int igDataIdx = 0;

        public PairData_Page(string sType,int iIdx)
        {
            WHelper.XSupport_LogInfo("PairData_Page", "Starting");
            InitializeComponent();
            igDataType = GetDataType(sType);
            igDataIdx = iIdx;
            PairDataCtrl.cbPTrack = cbTrack;
        }

        public void XTopShowPairData(string sType, int iIdx)
        {
            igDataType = GetDataType(sType);
            igDataIdx = iIdx;
            TopShowPairData(igDataType, igDataIdx);
        }

        /// <summary>
        /// Returns 0 if sType contains "Chapter", otherwise 1 if it contains "Section", otherwise
        /// 2, a single pair.
        /// </summary>
        public int GetDataType(string sType)
        {
            if (sType.IndexOf("Chapter") >= 0) return 0;
            else if (sType.IndexOf("Section") >= 0) return 1;
            else return 2;
        }

        private void PairData_Page_Loaded(object sender, RoutedEventArgs e)
        {
            PairDataCtrl.Init();
            aPairDataMgr.Init();
            // The manager is initialized and attached before TopShowPairData, because the
            // control's Show methods dereference it.
            PairDataCtrl.aPairDataMgr = aPairDataMgr;
            PairDataCtrl.sParent = this.GetType().ToString();
            // Turns on the shared flag that lets the selection handlers act.
            GlobalVarX.tp.iSelectAble = 1;
            TopShowPairData(igDataType, igDataIdx);
        }

        public void ParentDisplay(object o)
        {
            // Decides by the runtime type name of o. Section types only re-enable selection; any
            // other type re-shows the control's current pair and tracks it.
            if (o.GetType().ToString().IndexOf("Section") >= 0)
            {
                GlobalVarX.tp.iSelectAble = 1;
            }
            else
            {
                PairDataCtrl.SetDataPanel(2);
                PairDataCtrl.ShowDGDrugPairUI(1);
                GlobalVarX.tp.iSelectAble = 1;
            }
        }

        //以顶层方式，显示各明细数据
        private void TopShowPairData(int iType, int iIdx)
        {
            // Each branch looks up the record, stores it in the manager and shows it with iadd 1,
            // so the first view is always tracked.
            if (iType == 0)
            {
                PairDataCtrl.SetDataPanel(0);
                aPairDataMgr.aXDGDrugPairChapter = aPairDataMgr.FindDrugPairChapter(iIdx);
                PairDataCtrl.ShowDGDrugPairChapterUI(1);
                return;
            }

            if (iType == 1)
            {
                PairDataCtrl.SetDataPanel(1);
                aPairDataMgr.aXDGDrugPairSection = aPairDataMgr.FindDrugPairSection(iIdx);
                PairDataCtrl.ShowDGDrugPairSectionUI(1);
                return;
            }

            if (iType == 2)
            {
                PairDataCtrl.SetDataPanel(2);
                aPairDataMgr.aXDGDrugPair = aPairDataMgr.FindDrugPair(iIdx);
                PairDataCtrl.ShowDGDrugPairUI(1);
                return;
            }
        }

        #region ********* LOCAL Clear Next Back ************
        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }

        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0) return;
            if (cbTrack.SelectedItem == null) return;
            ComboBoxItem o = (ComboBoxItem)cbTrack.SelectedItem;
            // The first two colon-separated fields are read as type and index; for example
            // "2:15:..." shows pair 15.
            string[] scc = o.Content.ToString().Split(new char[] { ':' });

            int iType = int.Parse(scc[0].Trim());
            int iIdx = int.Parse(scc[1].Trim());
            // Setting the global iAddTrack to 0 stops the replayed view from adding the same entry
            // to the track again.
            GlobalVarX.tp.iAddTrack = 0;
            PairDataCtrl.ShowPairData(iType, iIdx);
        }

        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Changing SelectedIndex raises cbTrack_SelectionChanged, which displays the entry.
            // Next stops at the last item and Back at the first.
            if (cbTrack.SelectedIndex >= cbTrack.Items.Count - 1) return;
            cbTrack.SelectedIndex++;
        }

        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            if (cbTrack.SelectedIndex <= 0) return;
            cbTrack.SelectedIndex--;
        }

        #endregion
    }
}
