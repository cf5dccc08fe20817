/*
 * Shows one chapter, section or drug record from a DrugDataMgr in a WPF user control that has
 * three panels, only one of them visible at a time. Callers set the public fields, call Init, and
 * then call ShowDrugData or an XShow method. That method looks up the record, stores it as the
 * manager's current chapter, section or drug, and fills the matching panel. Entries that come from
 * several sources are spread over four sub-controls, numbered 5 to 8, by testing each entry's
 * _From text for the RS_N5, RS_N6 and RS_N7 strings; every other entry goes to 8. Row clicks in
 * the sub-controls' grids come back through callbacks that Init hands out.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ChineseMD_TC;
using Com.Torvilio.Drug_WCF;

namespace ChineseMDS
{
    using ChineseMD_TC = ChineseMDS;
    public partial class DrugData_Ctrl : UserControl
    {
        /// <summary>
        /// Init copies this value into all twelve sub-controls, and each track entry passes it to
        /// WHelper.Add2Track. Because Init copies the value instead of reading it later, it must be
        /// set before Init runs.
        /// </summary>
        public string sParent;
        /// <summary>
        /// Holds the current chapter, section and drug that the Show methods read and overwrite. It
        /// must be set before any Show method, ShowData or selection handler runs, because none of
        /// them check it for null.
        /// </summary>
        public DrugDataMgr aDrugDataMgr = null;
        /// <summary>
        /// Combo box passed to WHelper.Add2Track each time a shown record is added to the track.
        /// </summary>
        public ComboBox cbPTrack = null;

        /// <summary>
        /// Signature of the callback that receives the chapter, section or drug object picked
        /// through this control.
        /// </summary>
        public delegate void ParentDisplayHandler(object o);
        /// <summary>
        /// ShowData and the section drug-list callback call this with the record they just looked
        /// up. When it is null, those methods only update the manager's current record.
        /// </summary>
        public ParentDisplayHandler pParentDisplay = null;

        /// <summary>
        /// Rows for the current section's drugs. ShowDGDrugSectionUIX rebuilds it for each section
        /// shown, and all four section grids bind this one shared list.
        /// </summary>
        public List<LVDRUGLISTDATA> xSList = null;

        /// <summary>
        /// Row model for the section drug grids. DataGridSetup binds columns to these properties by
        /// name in strings, so renaming a property leaves its column empty without a compile error.
        /// IDX carries the key that XLVDrugList_SelectedIndexChanged uses to find the drug.
        /// </summary>
        public class LVDRUGLISTDATA
        {
            public string dgName { get; set; }
            public string dgChar { get; set; }
            public string dgOrgan { get; set; }
            public string dgWork { get; set; }
            public int IDX { get; set; }
        }

        /// <summary>
        /// Row model for the associated-drug grids, bound by DADataGridSetup in the same
        /// string-named way. IDX is the key passed to oFindXDGDrugAssDrugByIDX when a row is
        /// picked.
        /// </summary>
        public class LVDADRUGLISTDATA
        {
            public string daName { get; set; }
            public string daChar { get; set; }
            public string daOrgan { get; set; }
            public string daWork { get; set; }
            public int IDX { get; set; }
        }

        /// <summary>
        /// The fixed label and tab texts are set right after InitializeComponent, because the named
        /// elements exist only once it has run. Wiring that depends on sParent waits for Init.
        /// </summary>
        public DrugData_Ctrl()
        {
            WHelper.XSupport_LogInfo("DrugData_Ctrl", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();
        }

        /// <summary>
        /// Call this after sParent is set. It copies sParent into the twelve sub-controls. It then
        /// gives the drug sub-controls the associated-drug row callback and the section
        /// sub-controls the drug-list row callback; the chapter sub-controls get no callback.
        /// SetActionTextAction runs again here and replaces the handler set in the constructor,
        /// since it assigns instead of adding.
        /// </summary>
        public void Init()
        {
            WHelper.XSupport_LogInfo("DrugData_Ctrl", "Starting (Init)");
            SetActionTextAction();

            DrugDataDrug5.sParent = sParent;
            DrugDataDrug6.sParent = sParent;
            DrugDataDrug7.sParent = sParent;
            DrugDataDrug8.sParent = sParent;

            DrugDataChap5.sParent = sParent;
            DrugDataChap6.sParent = sParent;
            DrugDataChap7.sParent = sParent;
            DrugDataChap8.sParent = sParent;

            DrugDataSect5.sParent = sParent;
            DrugDataSect6.sParent = sParent;
            DrugDataSect7.sParent = sParent;
            DrugDataSect8.sParent = sParent;

            // One delegate instance is shared by the four drug sub-controls, so a row picked in
            // any of them goes through XLVDADrugAss_SelectedIndexChanged and fills the detail
            // boxes in all four.
            DrugDataDrug_CtrlX.CBHandler cbaDrug = new DrugDataDrug_CtrlX.CBHandler(XLVDADrugAss_SelectedIndexChanged);
            DrugDataDrug5.Init(cbaDrug);
            DrugDataDrug6.Init(cbaDrug);
            DrugDataDrug7.Init(cbaDrug);
            DrugDataDrug8.Init(cbaDrug);

            DrugDataChap5.Init();
            DrugDataChap6.Init();
            DrugDataChap7.Init();
            DrugDataChap8.Init();

            // The four section sub-controls share one delegate, so a drug row picked in any of
            // them is resolved by XLVDrugList_SelectedIndexChanged and passed to pParentDisplay.
            DrugDataSect_CtrlX.CBHandler cbaSect = new DrugDataSect_CtrlX.CBHandler(XLVDrugList_SelectedIndexChanged);
            DrugDataSect5.Init(cbaSect);
            DrugDataSect6.Init(cbaSect);
            DrugDataSect7.Init(cbaSect);
            DrugDataSect8.Init(cbaSect);

            // The Loaded handler also calls LimitUCSize, so the size limit is applied both here
            // and again when the Loaded event fires.
            GlobalVarX.tp.LimitUCSize(this);
        }

        /// <summary>
        /// Plain assignment replaces any earlier handler, so calling this more than once still
        /// leaves exactly one left-mouse-up action on tbDgWork.
        /// </summary>
        public void SetActionTextAction()
        {
            tbDgWork.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }

        private void DrugData_Ctrl_Loaded(object sender, EventArgs e)
        {
            GlobalVarX.tp.LimitUCSize(this);
        }

        /// <summary>
        /// Level 0 shows the chapter panel, 1 the section panel and 2 the drug panel. Any other
        /// value falls back to the chapter panel, so -1 or 3 behaves like 0. The same 0, 1 and 2
        /// codes are used by ShowDrugData and by the level argument given to Add2Track.
        /// </summary>
        public void SetDataPanel(int ilevel)
        {
            if (0 == ilevel)
            {
                panelChapter.Visibility = Visibility.Visible;
                panelSection.Visibility = Visibility.Collapsed;
                panelDrug.Visibility = Visibility.Collapsed;
            }
            else if (1 == ilevel)
            {
                panelChapter.Visibility = Visibility.Collapsed;
                panelSection.Visibility = Visibility.Visible;
                panelDrug.Visibility = Visibility.Collapsed;
            }
            else if (2 == ilevel)
            {
                panelChapter.Visibility = Visibility.Collapsed;
                panelSection.Visibility = Visibility.Collapsed;
                panelDrug.Visibility = Visibility.Visible;
            }
            else
            {
                panelChapter.Visibility = Visibility.Visible;
                panelSection.Visibility = Visibility.Collapsed;
                panelDrug.Visibility = Visibility.Collapsed;
            }
        }

        // ==================================
        // Chaptger
        // ==================================
        public void ShowDGDrugChapterUI(int iadd)
        {
            // Clearing happens before the null check, so when no chapter is current the panel is
            // left blank instead of showing the previous chapter.
            ClearFields_Chapter();
            if (aDrugDataMgr.aXDGDrugChapter == null)
                return;

            // The only early return comes before this call, so on the normal path StatusWait is
            // matched by the StatusNormal call at the end.
            GlobalVarX.tp.StatusWait();

            // Only iadd equal to 1 records the chapter in the track. XShowChapter passes
            // GlobalVarX.tp.iAddTrack, so that global value decides for lookups made through
            // ShowDrugData.
            if (1 == iadd)
            {
                WHelper.Add2Track(cbPTrack, sParent, 0, aDrugDataMgr.aXDGDrugChapter.IDX, aDrugDataMgr.aXDGDrugChapter.ChName);
            }

            // XStr.RemoveDBTag strips the chapter number and name. The per-source texts filled
            // below are shown exactly as stored.
            tbChChapter.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrugChapter.ChChapter);
            tbChName.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrugChapter.ChName);

            // Each entry goes to the first sub-control whose marker appears in its _From text,
            // tested in the order RS_N5, RS_N6, RS_N7; an entry matching none goes to sub-control
            // 8. For example, a _From containing both the RS_N6 and RS_N7 strings lands in 6. Two
            // entries routed to the same sub-control overwrite each other, so the later one in the
            // list is the one shown.
            foreach (var wd in aDrugDataMgr.aXDGDrugChapter.aDgChDefinition)
            {
                if (wd.ChDefinition_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                    DrugDataChap5.tbChDefinition.Text = wd.ChDefinition_Value;
                else if (wd.ChDefinition_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                    DrugDataChap6.tbChDefinition.Text = wd.ChDefinition_Value;
                else if (wd.ChDefinition_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                    DrugDataChap7.tbChDefinition.Text = wd.ChDefinition_Value;
                else
                    DrugDataChap8.tbChDefinition.Text = wd.ChDefinition_Value;
            }
            // The character, application, avoid-application and current-study lists all use the
            // same first-match routing, each filling its own text box in the chosen sub-control.
            foreach (var wd in aDrugDataMgr.aXDGDrugChapter.aDgChCharacter)
            {
                if (wd.ChCharacter_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                    DrugDataChap5.tbChCharacter.Text = wd.ChCharacter_Value;
                else if (wd.ChCharacter_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                    DrugDataChap6.tbChCharacter.Text = wd.ChCharacter_Value;
                else if (wd.ChCharacter_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                    DrugDataChap7.tbChCharacter.Text = wd.ChCharacter_Value;
                else
                    DrugDataChap8.tbChCharacter.Text = wd.ChCharacter_Value;
            }
            foreach (var wd in aDrugDataMgr.aXDGDrugChapter.aDgChApply)
            {
                if (wd.ChApply_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                    DrugDataChap5.tbChApply.Text = wd.ChApply_Value;
                else if (wd.ChApply_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                    DrugDataChap6.tbChApply.Text = wd.ChApply_Value;
                else if (wd.ChApply_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                    DrugDataChap7.tbChApply.Text = wd.ChApply_Value;
                else
                    DrugDataChap8.tbChApply.Text = wd.ChApply_Value;
            }
            foreach (var wd in aDrugDataMgr.aXDGDrugChapter.aDgChAvoidApply)
            {
                if (wd.ChAvoidApply_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                    DrugDataChap5.tbChAvoidApply.Text = wd.ChAvoidApply_Value;
                else if (wd.ChAvoidApply_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                    DrugDataChap6.tbChAvoidApply.Text = wd.ChAvoidApply_Value;
                else if (wd.ChAvoidApply_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                    DrugDataChap7.tbChAvoidApply.Text = wd.ChAvoidApply_Value;
                else
                    DrugDataChap8.tbChAvoidApply.Text = wd.ChAvoidApply_Value;
            }
            foreach (var wd in aDrugDataMgr.aXDGDrugChapter.aDgChCurrentStudy)
            {
                if (wd.ChCurrentStudy_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                    DrugDataChap5.tbChCurrentStudy.Text = wd.ChCurrentStudy_Value;
                else if (wd.ChCurrentStudy_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                    DrugDataChap6.tbChCurrentStudy.Text = wd.ChCurrentStudy_Value;
                else if (wd.ChCurrentStudy_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                    DrugDataChap7.tbChCurrentStudy.Text = wd.ChCurrentStudy_Value;
                else
                    DrugDataChap8.tbChCurrentStudy.Text = wd.ChCurrentStudy_Value;
            }
            // The combo box is rebuilt from the current chapter's sections. Each item reads IDX, a
            // colon and a space, then the name; the section handlers split this text at the colon
            // to get the IDX back. A section with IDX 12 gives an item starting with "12: ".
            cbSection.Items.Clear();

            foreach (XDGDrugSection d in aDrugDataMgr.aXDGDrugChapter.aDrugSection)
            {
                WHelper.AddComboBoxItem(ref cbSection, d.IDX.ToString() + ": " + d.SeName);
            }

            // Selects the first listed section by default.
            cbSection.SelectedIndex = 0;
            
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Empties the chapter number and name, all five per-source text boxes in each of the four
        /// chapter sub-controls, and the section combo box. It runs at the start of every chapter
        /// display.
        /// </summary>
        public void ClearFields_Chapter()
        {
            tbChChapter.Text = "";
            tbChName.Text = "";

            DrugDataChap5.tbChDefinition.Text = "";
            DrugDataChap6.tbChDefinition.Text = "";
            DrugDataChap7.tbChDefinition.Text = "";
            DrugDataChap8.tbChDefinition.Text = "";
            DrugDataChap5.tbChCharacter.Text = "";
            DrugDataChap6.tbChCharacter.Text = "";
            DrugDataChap7.tbChCharacter.Text = "";
            DrugDataChap8.tbChCharacter.Text = "";
            DrugDataChap5.tbChApply.Text = "";
            DrugDataChap6.tbChApply.Text = "";
            DrugDataChap7.tbChApply.Text = "";
            DrugDataChap8.tbChApply.Text = "";
            DrugDataChap5.tbChAvoidApply.Text = "";
            DrugDataChap6.tbChAvoidApply.Text = "";
            DrugDataChap7.tbChAvoidApply.Text = "";
            DrugDataChap8.tbChAvoidApply.Text = "";
            DrugDataChap5.tbChCurrentStudy.Text = "";
            DrugDataChap6.tbChCurrentStudy.Text = "";
            DrugDataChap7.tbChCurrentStudy.Text = "";
            DrugDataChap8.tbChCurrentStudy.Text = "";
            cbSection.Items.Clear();
        }

        // ==================================
        // DrugData
        // ==================================

        public void ShowDrugData(int iType, int iIdx)
        {
            // Dispatches by record type: 0 for chapter, 1 for section, 2 for drug. Any other type
            // does nothing and leaves the current panel and data unchanged.
            if (0 == iType)
                XShowChapter(iIdx);
            else if (1 == iType)
                XShowSection(iIdx);
            else if (2 == iType)
                XShowDrug(iIdx);
        }

        /// <summary>
        /// The panel switches first. The looked-up chapter is then stored as the manager's current
        /// chapter, because ShowDGDrugChapterUI reads it from there instead of taking a parameter.
        /// </summary>
        public void XShowChapter(int iIdx)
        {
            SetDataPanel(0);

            aDrugDataMgr.aXDGDrugChapter = aDrugDataMgr.FindDrugChapter(iIdx);
            ShowDGDrugChapterUI(GlobalVarX.tp.iAddTrack);
        }

        /// <summary>
        /// Follows the same order for sections: the found section becomes aXDGDrugSection before
        /// ShowDGDrugSectionUI reads it.
        /// </summary>
        public void XShowSection(int iIdx)
        {
            SetDataPanel(1);

            aDrugDataMgr.aXDGDrugSection = aDrugDataMgr.FindDrugSection(iIdx);
            ShowDGDrugSectionUI(GlobalVarX.tp.iAddTrack);
        }

        /// <summary>
        /// If FindDrug returns null, ShowDGDrugUI returns before clearing anything, so the drug
        /// panel keeps the values of the previously shown drug.
        /// </summary>
        public void XShowDrug(int iIdx)
        {
            SetDataPanel(2);

            aDrugDataMgr.aXDGDrug = aDrugDataMgr.FindDrug(iIdx);
            ShowDGDrugUI(GlobalVarX.tp.iAddTrack);
        }
        // ==================================
        // Section
        // ==================================
        public void ShowDGDrugSectionUI(int iadd)
        {
            // Clears before the null check, as the chapter view does, so a missing section leaves
            // an empty panel.
            ClearFields_Section();
            if (aDrugDataMgr.aXDGDrugSection == null)
                return;

            GlobalVarX.tp.StatusWait();

            // Resolves the parent chapter through the section's XParent_IDX and makes it the
            // manager's current chapter. Showing a section therefore also changes aXDGDrugChapter.
            aDrugDataMgr.aXDGDrugChapter = aDrugDataMgr.FindDrugChapter(aDrugDataMgr.aXDGDrugSection.XParent_IDX);

            // Lists all sections of the parent chapter and remembers the position whose name
            // equals the current section's name. With sections named A, B and C and B current, j
            // ends at 1. If names repeat, the last match wins. If nothing matches, j stays -1.
            cbSeSection.Items.Clear();
            int i = 0;
            int j = -1;
            foreach (XDGDrugSection d in aDrugDataMgr.aXDGDrugChapter.aDrugSection)
            {
                if(d.SeName == aDrugDataMgr.aXDGDrugSection.SeName)
                    j = i;
                WHelper.AddComboBoxItem(ref cbSeSection, d.IDX.ToString() + ": " + d.SeName);
                i++;
            }

            // An index of -1 leaves the combo box with no selection.
            cbSeSection.SelectedIndex = j;

            // The chapter number and name are shown as stored here, without the RemoveDBTag
            // stripping used in the chapter view.
            tbSeChapter.Text = aDrugDataMgr.aXDGDrugChapter.ChChapter;
            tbSeChapterName.Text = aDrugDataMgr.aXDGDrugChapter.ChName;
            
            // ShowDGDrugSectionUIX fills the rest: the track entry, the per-source texts and the
            // drug grids. It wraps its own work in a second StatusWait and StatusNormal pair
            // nested inside this one.
            ShowDGDrugSectionUIX(iadd);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Empties the section texts and detaches the four drug grids from their rows. Each grid's
        /// selection is cleared before its ItemsSource is dropped.
        /// </summary>
        public void ClearFields_Section()
        {
            cbSeSection.Items.Clear();
            tbSeChapter.Text = "";
            tbSeChapterName.Text = "";

            DrugDataSect5.tbSeCharacter.Text = "";
            DrugDataSect6.tbSeCharacter.Text = "";
            DrugDataSect7.tbSeCharacter.Text = "";
            DrugDataSect8.tbSeCharacter.Text = "";

            DrugDataSect5.lvDrugList.SelectedItem = null;
            DrugDataSect5.lvDrugList.ItemsSource = null;
            DrugDataSect6.lvDrugList.SelectedItem = null;
            DrugDataSect6.lvDrugList.ItemsSource = null;
            DrugDataSect7.lvDrugList.SelectedItem = null;
            DrugDataSect7.lvDrugList.ItemsSource = null;
            DrugDataSect8.lvDrugList.SelectedItem = null;
            DrugDataSect8.lvDrugList.ItemsSource = null;

        }

        /// <summary>
        /// Fills the track entry, the per-source character texts and the drug grids for
        /// aXDGDrugSection. Its own null check matters only when it is reached without going
        /// through ShowDGDrugSectionUI, which has already returned on null.
        /// </summary>
        private void ShowDGDrugSectionUIX(int iadd)
        {
            if (aDrugDataMgr.aXDGDrugSection == null)
                return;

            GlobalVarX.tp.StatusWait();

            // Level 1 tells Add2Track this entry is a section, matching the SetDataPanel code for
            // the section panel.
            if (1 == iadd)
            {
                WHelper.Add2Track(cbPTrack, sParent, 1, aDrugDataMgr.aXDGDrugSection.IDX, aDrugDataMgr.aXDGDrugSection.SeName);
            }

            // Uses the same first-match routing as the chapter texts: RS_N5, then RS_N6, then
            // RS_N7, else sub-control 8.
            foreach (var wd in aDrugDataMgr.aXDGDrugSection.aDgSeCharacter)
            {
                if (wd.SeCharacter_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                    DrugDataSect5.tbSeCharacter.Text = wd.SeCharacter_Value;
                else if (wd.SeCharacter_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                    DrugDataSect6.tbSeCharacter.Text = wd.SeCharacter_Value;
                else if (wd.SeCharacter_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                    DrugDataSect7.tbSeCharacter.Text = wd.SeCharacter_Value;
                else
                    DrugDataSect8.tbSeCharacter.Text = wd.SeCharacter_Value;
            }

            // A new list is built for each section shown. Each row keeps the drug IDX so a click
            // can find the drug. The name, character, organ and work texts are stripped of DB tags
            // before display.
            xSList = new List<LVDRUGLISTDATA>();
            foreach (XDGDrug w1 in aDrugDataMgr.aXDGDrugSection.aDrug)
            {
                LVDRUGLISTDATA l = new LVDRUGLISTDATA();
                l.dgName = XStr.RemoveDBTag(w1.DgName);
                l.dgChar = XStr.RemoveDBTag(w1.DgChar);
                l.dgOrgan = XStr.RemoveDBTag(w1.DgOrgan);
                l.dgWork = XStr.RemoveDBTag(w1.DgWork);
                l.IDX = w1.IDX;
                xSList.Add(l);
            }

            // All four grids bind the same xSList instance, so the four section sub-controls show
            // identical drug rows.
            DataGridSetup(DrugDataSect5.lvDrugList);
            DataGridSetup(DrugDataSect6.lvDrugList);
            DataGridSetup(DrugDataSect7.lvDrugList);
            DataGridSetup(DrugDataSect8.lvDrugList);

            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Turns off automatic column generation and, on the first call for a grid, replaces the
        /// designer columns with bound ones. Column 0 must exist and be a DataGridTextColumn, or
        /// the index or cast throws. A column 0 without a binding marks that first call. After the
        /// rebuild it has one, so later calls only swap ItemsSource.
        /// </summary>
        private void DataGridSetup(DataGrid dg)
        {
            if (dg.AutoGenerateColumns == true)
                dg.AutoGenerateColumns = false;

            dg.SelectedItem = null;
            dg.ItemsSource = null;
            DataGridTextColumn col0 = (DataGridTextColumn)dg.Columns[0];

            if (col0.Binding == null)
            {
                // Saves each designer column's header text and width so the rebuilt columns keep
                // the same look. The buffers hold at most 50 columns, and every column needs a
                // non-null Header for ToString.
                string[] colHeaderBuf = new string[50];
                DataGridLength[] colWidth = new DataGridLength[50];
                int k = 0;

                foreach (DataGridColumn col in dg.Columns)
                {
                    colHeaderBuf[k] = col.Header.ToString();
                    colWidth[k] = col.Width;
                    k++;
                }
                // The columns are cleared only after every header and width has been read from
                // them.
                dg.Columns.Clear();

                DataGridTextColumn c0 = new DataGridTextColumn();
                c0.Header = colHeaderBuf[0];
                c0.Width = colWidth[0];
                c0.Binding = new Binding("dgName");
                c0.IsReadOnly = true;
                dg.Columns.Add(c0);

                DataGridTextColumn c1 = new DataGridTextColumn();
                c1.Header = colHeaderBuf[1];
                c1.Width = colWidth[1];
                c1.Binding = new Binding("dgChar");
                c1.IsReadOnly = true;
                dg.Columns.Add(c1);

                DataGridTextColumn c2 = new DataGridTextColumn();
                c2.Header = colHeaderBuf[2];
                c2.Width = colWidth[2];
                c2.Binding = new Binding("dgOrgan");
                c2.IsReadOnly = true;
                dg.Columns.Add(c2);

                DataGridTextColumn c3 = new DataGridTextColumn();
                c3.Header = colHeaderBuf[3];
                c3.Width = colWidth[3];
                c3.Binding = new Binding("dgWork");
                c3.IsReadOnly = true;
                dg.Columns.Add(c3);

                // The fifth column is hidden. It is bound to the property named by the RS_IDX
                // resource string and uses that string as its header. Its width comes from the
                // fifth designer column; with fewer than five designer columns the buffer slot
                // still holds the default DataGridLength.
                DataGridTextColumn c4 = new DataGridTextColumn();
                c4.Header = ChineseMD_TC.RS_ChineseMDS.RS_IDX;
                c4.Width = colWidth[4];
                c4.Visibility = Visibility.Collapsed;
                c4.Binding = new Binding(ChineseMD_TC.RS_ChineseMDS.RS_IDX);
                c4.IsReadOnly = true;
                dg.Columns.Add(c4);
            }

            // Rows are attached only after the columns exist. The selection is cleared again after
            // the new source is set, so no row starts out selected.
            dg.ItemsSource = xSList;
            dg.SelectedItem = null;
        }
        // ==================================
        // Drug
        // ==================================
        public void ShowDGDrugUI(int iadd)
        {
            // Unlike the chapter and section views, the null check comes before clearing, so with
            // no current drug the fields keep their earlier values.
            if (aDrugDataMgr.aXDGDrug == null)
                return;

            ClearFields_Drug();

            GlobalVarX.tp.StatusWait();

            if (1 == iadd)
            {
                // Level 2 marks a drug entry in the track.
                WHelper.Add2Track(cbPTrack, sParent, 2, aDrugDataMgr.aXDGDrug.IDX, aDrugDataMgr.aXDGDrug.DgName);
            }

            // Walks up two levels: the drug's XParent_IDX gives the section, and the section's
            // XParent_IDX gives the chapter. Both become current in the manager. When the section
            // is not found, the chapter is set to null instead of being looked up.
            aDrugDataMgr.aXDGDrugSection = aDrugDataMgr.FindDrugSection(aDrugDataMgr.aXDGDrug.XParent_IDX);
            if (aDrugDataMgr.aXDGDrugSection != null)
                aDrugDataMgr.aXDGDrugChapter = aDrugDataMgr.FindDrugChapter(aDrugDataMgr.aXDGDrugSection.XParent_IDX);
            else
                aDrugDataMgr.aXDGDrugChapter = null;

            cbDgSection.Items.Clear();
            // The chapter can be non-null here only when the section was found, so this check also
            // guards the read of aXDGDrugSection.SeName in the loop. Matching works as in the
            // section view: the last name match wins, and -1 means no selection.
            if (aDrugDataMgr.aXDGDrugChapter != null && aDrugDataMgr.aXDGDrugChapter.aDrugSection != null)
            {
                int i = 0;
                int j = -1;
                foreach (XDGDrugSection d in aDrugDataMgr.aXDGDrugChapter.aDrugSection)
                {
                    if (d.SeName == aDrugDataMgr.aXDGDrugSection.SeName)
                        j = i;
                    WHelper.AddComboBoxItem(ref cbDgSection, d.IDX.ToString() + ": " + d.SeName);
                    i++;
                }
                cbDgSection.SelectedIndex = j;
            }

            // With no parent section, the section text box is left empty.
            tbDgSection.Text = aDrugDataMgr.aXDGDrugSection != null ? aDrugDataMgr.aXDGDrugSection.SeName : "";

            tbDgName.Text = aDrugDataMgr.aXDGDrug.DgName;
            tbDgChar.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgChar);
            tbDgOrgan.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgOrgan);
            tbDgName.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgName);
            tbDgWork.Text = aDrugDataMgr.aXDGDrug.DgWork;

            // The source, pronunciation, English name and origin are single values copied into all
            // four sub-controls. Pronunciation and English name are stripped of DB tags; source
            // and origin are not. Sub-control 5 is filled here, and 6 to 8 after the application
            // loop.
            DrugDataDrug5.tbDgFrom.Text = aDrugDataMgr.aXDGDrug.DgFrom;
            DrugDataDrug5.tbDgPronounce.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgPronounce);
            DrugDataDrug5.tbDgEnglishName.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgEnglishName);
            DrugDataDrug5.tbDgOrigin.Text = aDrugDataMgr.aXDGDrug.DgOrigin;

            // Unlike the chapter lists, the per-source drug lists are checked for null before
            // looping. Each entry goes to the first of 5, 6 or 7 whose marker its _From text
            // contains, otherwise to 8.
            if (aDrugDataMgr.aXDGDrug.aDgApply != null)
            {
                foreach (var wd in aDrugDataMgr.aXDGDrug.aDgApply)
                {
                    if (wd.DgApply_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                        DrugDataDrug5.tbDgApply.Text = wd.DgApply_Value;
                    else if (wd.DgApply_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                        DrugDataDrug6.tbDgApply.Text = wd.DgApply_Value;
                    else if (wd.DgApply_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                        DrugDataDrug7.tbDgApply.Text = wd.DgApply_Value;
                    else
                        DrugDataDrug8.tbDgApply.Text = wd.DgApply_Value;
                }
            }
            DrugDataDrug6.tbDgFrom.Text = aDrugDataMgr.aXDGDrug.DgFrom;
            DrugDataDrug6.tbDgPronounce.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgPronounce);
            DrugDataDrug6.tbDgEnglishName.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgEnglishName);
            DrugDataDrug6.tbDgOrigin.Text = aDrugDataMgr.aXDGDrug.DgOrigin;
            DrugDataDrug7.tbDgFrom.Text = aDrugDataMgr.aXDGDrug.DgFrom;
            DrugDataDrug7.tbDgPronounce.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgPronounce);
            DrugDataDrug7.tbDgEnglishName.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgEnglishName);
            DrugDataDrug7.tbDgOrigin.Text = aDrugDataMgr.aXDGDrug.DgOrigin;
            DrugDataDrug8.tbDgFrom.Text = aDrugDataMgr.aXDGDrug.DgFrom;
            DrugDataDrug8.tbDgPronounce.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgPronounce);
            DrugDataDrug8.tbDgEnglishName.Text = XStr.RemoveDBTag(aDrugDataMgr.aXDGDrug.DgEnglishName);
            DrugDataDrug8.tbDgOrigin.Text = aDrugDataMgr.aXDGDrug.DgOrigin;

            // All four picture controls get the same picture directory, picture file and drug
            // name, so every sub-control shows the same picture data.
            PictureHelper.SetPictureCtrlData(DrugDataDrug5.DgPicture, GlobalVarX.PictureDir, aDrugDataMgr.aXDGDrug.DgPictureFile, 
                ChineseMD_TC.RS_ChineseMDS.RS_Drug,aDrugDataMgr.aXDGDrug.DgName);
            PictureHelper.SetPictureCtrlData(DrugDataDrug6.DgPicture, GlobalVarX.PictureDir, aDrugDataMgr.aXDGDrug.DgPictureFile,
                ChineseMD_TC.RS_ChineseMDS.RS_Drug, aDrugDataMgr.aXDGDrug.DgName);
            PictureHelper.SetPictureCtrlData(DrugDataDrug7.DgPicture, GlobalVarX.PictureDir, aDrugDataMgr.aXDGDrug.DgPictureFile,
                ChineseMD_TC.RS_ChineseMDS.RS_Drug, aDrugDataMgr.aXDGDrug.DgName);
            PictureHelper.SetPictureCtrlData(DrugDataDrug8.DgPicture, GlobalVarX.PictureDir, aDrugDataMgr.aXDGDrug.DgPictureFile,
                ChineseMD_TC.RS_ChineseMDS.RS_Drug, aDrugDataMgr.aXDGDrug.DgName);

            // All four video controls get the same video file and drug name; no directory is
            // passed, unlike the picture calls.
            VideoHelper.SetVideoCtrlData(DrugDataDrug5.amXPlayV, aDrugDataMgr.aXDGDrug.DgVideoFile, 
                ChineseMD_TC.RS_ChineseMDS.RS_Drug,aDrugDataMgr.aXDGDrug.DgName);
            VideoHelper.SetVideoCtrlData(DrugDataDrug6.amXPlayV, aDrugDataMgr.aXDGDrug.DgVideoFile,
                ChineseMD_TC.RS_ChineseMDS.RS_Drug, aDrugDataMgr.aXDGDrug.DgName);
            VideoHelper.SetVideoCtrlData(DrugDataDrug7.amXPlayV, aDrugDataMgr.aXDGDrug.DgVideoFile,
                ChineseMD_TC.RS_ChineseMDS.RS_Drug, aDrugDataMgr.aXDGDrug.DgName);
            VideoHelper.SetVideoCtrlData(DrugDataDrug8.amXPlayV, aDrugDataMgr.aXDGDrug.DgVideoFile,
                ChineseMD_TC.RS_ChineseMDS.RS_Drug, aDrugDataMgr.aXDGDrug.DgName);

            // The usage, use-note, special-character, old-article, note, IdUsage and alias lists
            // below follow the same null check and routing, each filling its own text box in the
            // chosen sub-control.
            if (aDrugDataMgr.aXDGDrug.aDgUsage != null)
            {
                foreach (var wd in aDrugDataMgr.aXDGDrug.aDgUsage)
                {
                    if (wd.DgUsage_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                        DrugDataDrug5.tbDgUsage.Text = wd.DgUsage_Value;
                    else if (wd.DgUsage_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                        DrugDataDrug6.tbDgUsage.Text = wd.DgUsage_Value;
                    else if (wd.DgUsage_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                        DrugDataDrug7.tbDgUsage.Text = wd.DgUsage_Value;
                    else
                        DrugDataDrug8.tbDgUsage.Text = wd.DgUsage_Value;
                }
            }
            if (aDrugDataMgr.aXDGDrug.aDgUseNote != null)
            {
                foreach (var wd in aDrugDataMgr.aXDGDrug.aDgUseNote)
                {
                    if (wd.DgUseNote_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                        DrugDataDrug5.tbDgUseNote.Text = wd.DgUseNote_Value;
                    else if (wd.DgUseNote_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                        DrugDataDrug6.tbDgUseNote.Text = wd.DgUseNote_Value;
                    else if (wd.DgUseNote_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                        DrugDataDrug7.tbDgUseNote.Text = wd.DgUseNote_Value;
                    else
                        DrugDataDrug8.tbDgUseNote.Text = wd.DgUseNote_Value;
                }
            }
            if (aDrugDataMgr.aXDGDrug.aDgSpecialChar != null)
            {
                foreach (var wd in aDrugDataMgr.aXDGDrug.aDgSpecialChar)
                {
                    if (wd.DgSpecialChar_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                        DrugDataDrug5.tbDgSpecialChar.Text = wd.DgSpecialChar_Value;
                    else if (wd.DgSpecialChar_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                        DrugDataDrug6.tbDgSpecialChar.Text = wd.DgSpecialChar_Value;
                    else if (wd.DgSpecialChar_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                        DrugDataDrug7.tbDgSpecialChar.Text = wd.DgSpecialChar_Value;
                    else
                        DrugDataDrug8.tbDgSpecialChar.Text = wd.DgSpecialChar_Value;
                }
            }
            if (aDrugDataMgr.aXDGDrug.aDgOldArticle != null)
            {
                foreach (var wd in aDrugDataMgr.aXDGDrug.aDgOldArticle)
                {
                    if (wd.DgOldArticle_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                        DrugDataDrug5.tbDgOldArticle.Text = wd.DgOldArticle_Value;
                    else if (wd.DgOldArticle_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                        DrugDataDrug6.tbDgOldArticle.Text = wd.DgOldArticle_Value;
                    else if (wd.DgOldArticle_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                        DrugDataDrug7.tbDgOldArticle.Text = wd.DgOldArticle_Value;
                    else
                        DrugDataDrug8.tbDgOldArticle.Text = wd.DgOldArticle_Value;
                }
            }
            if (aDrugDataMgr.aXDGDrug.aDgNote != null)
            {
                foreach (var wd in aDrugDataMgr.aXDGDrug.aDgNote)
                {
                    if (wd.DgNote_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                        DrugDataDrug5.tbDgNote.Text = wd.DgNote_Value;
                    else if (wd.DgNote_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                        DrugDataDrug6.tbDgNote.Text = wd.DgNote_Value;
                    else if (wd.DgNote_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                        DrugDataDrug7.tbDgNote.Text = wd.DgNote_Value;
                    else
                        DrugDataDrug8.tbDgNote.Text = wd.DgNote_Value;
                }
            }
            if (aDrugDataMgr.aXDGDrug.aDgIdUsage != null)
            {
                foreach (var wd in aDrugDataMgr.aXDGDrug.aDgIdUsage)
                {
                    if (wd.DgIdUsage_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                        DrugDataDrug5.tbDgIdUsage.Text = wd.DgIdUsage_Value;
                    else if (wd.DgIdUsage_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                        DrugDataDrug6.tbDgIdUsage.Text = wd.DgIdUsage_Value;
                    else if (wd.DgIdUsage_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                        DrugDataDrug7.tbDgIdUsage.Text = wd.DgIdUsage_Value;
                    else
                        DrugDataDrug8.tbDgIdUsage.Text = wd.DgIdUsage_Value;
                }
            }
            if (aDrugDataMgr.aXDGDrug.aDgAlias != null)
            {
                foreach (var wd in aDrugDataMgr.aXDGDrug.aDgAlias)
                {
                    if (wd.DgAlias_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                        DrugDataDrug5.tbDgAlias.Text = wd.DgAlias_Value;
                    else if (wd.DgAlias_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                        DrugDataDrug6.tbDgAlias.Text = wd.DgAlias_Value;
                    else if (wd.DgAlias_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                        DrugDataDrug7.tbDgAlias.Text = wd.DgAlias_Value;
                    else
                        DrugDataDrug8.tbDgAlias.Text = wd.DgAlias_Value;
                }
            }
            // ShowDrugResearch routes each research entry and fills four text boxes per entry in
            // one sub-control.
            if (aDrugDataMgr.aXDGDrug.aDrugResearch != null)
            {
                foreach (var wd in aDrugDataMgr.aXDGDrug.aDrugResearch)
                {
                    ShowDrugResearch(wd);
                }
            }

            // The list is built even when the drug has no associated drugs, so each grid gets an
            // empty list instead of keeping old rows. The names, character, organ and work texts
            // are stripped of DB tags.
            List<LVDADRUGLISTDATA> aList = new List<LVDADRUGLISTDATA>();
            if (aDrugDataMgr.aXDGDrug.aDrugAssDrug != null)
            {
                foreach (var wd in aDrugDataMgr.aXDGDrug.aDrugAssDrug)
                {
                    LVDADRUGLISTDATA l = new LVDADRUGLISTDATA();
                    l.daName = XStr.RemoveDBTag(wd.DaName);
                    l.daChar = XStr.RemoveDBTag(wd.DaChar);
                    l.daOrgan = XStr.RemoveDBTag(wd.DaOrgan);
                    l.daWork = XStr.RemoveDBTag(wd.DaWork);
                    l.IDX = wd.IDX;
                    aList.Add(l);
                }
            }
            // All four associated-drug grids bind the same list instance.
            DADataGridSetup(DrugDataDrug5.lvDrugAssDrug,aList);
            DADataGridSetup(DrugDataDrug6.lvDrugAssDrug, aList);
            DADataGridSetup(DrugDataDrug7.lvDrugAssDrug, aList);
            DADataGridSetup(DrugDataDrug8.lvDrugAssDrug, aList);

            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Empties every drug field: the shared header fields, the per-source text boxes, the
        /// picture file lists, the associated-drug detail boxes, the research boxes, and the
        /// bindings of the four associated-drug grids.
        /// </summary>
        public void ClearFields_Drug()
        {
            cbDgSection.Items.Clear();

            tbDgSection.Text = "";

            tbDgName.Text = ""; 
            tbDgChar.Text = ""; 
            tbDgOrgan.Text = ""; 
            tbDgName.Text = ""; 
            tbDgWork.Text = ""; 

            DrugDataDrug5.tbDgFrom.Text = "";
            DrugDataDrug5.tbDgPronounce.Text = "";
            DrugDataDrug5.tbDgEnglishName.Text = "";
            DrugDataDrug5.tbDgOrigin.Text = "";
            DrugDataDrug5.tbDgApply.Text = "";
            DrugDataDrug6.tbDgApply.Text = "";
            DrugDataDrug7.tbDgApply.Text = "";
            DrugDataDrug8.tbDgApply.Text = "";
            DrugDataDrug6.tbDgFrom.Text = "";
            DrugDataDrug6.tbDgPronounce.Text = "";
            DrugDataDrug6.tbDgEnglishName.Text = "";
            DrugDataDrug6.tbDgOrigin.Text = "";
            DrugDataDrug7.tbDgFrom.Text = "";
            DrugDataDrug7.tbDgPronounce.Text = "";
            DrugDataDrug7.tbDgEnglishName.Text = "";
            DrugDataDrug7.tbDgOrigin.Text = "";
            DrugDataDrug8.tbDgFrom.Text = "";
            DrugDataDrug8.tbDgPronounce.Text = "";
            DrugDataDrug8.tbDgEnglishName.Text = "";
            DrugDataDrug8.tbDgOrigin.Text = "";


            // Only the picture file lists are emptied here.
            DrugDataDrug5.DgPicture.cbPictureFile.Items.Clear();
            DrugDataDrug6.DgPicture.cbPictureFile.Items.Clear();
            DrugDataDrug7.DgPicture.cbPictureFile.Items.Clear();
            DrugDataDrug8.DgPicture.cbPictureFile.Items.Clear();

            DrugDataDrug5.tbDgUsage.Text = "";
            DrugDataDrug6.tbDgUsage.Text = "";
            DrugDataDrug7.tbDgUsage.Text = "";
            DrugDataDrug8.tbDgUsage.Text = "";

            DrugDataDrug5.tbDgUseNote.Text = "";
            DrugDataDrug6.tbDgUseNote.Text = "";
            DrugDataDrug7.tbDgUseNote.Text = "";
            DrugDataDrug8.tbDgUseNote.Text = "";
            DrugDataDrug5.tbDgSpecialChar.Text = "";
            DrugDataDrug6.tbDgSpecialChar.Text = "";
            DrugDataDrug7.tbDgSpecialChar.Text = "";
            DrugDataDrug8.tbDgSpecialChar.Text = "";
            DrugDataDrug5.tbDgOldArticle.Text = "";
            DrugDataDrug6.tbDgOldArticle.Text = "";
            DrugDataDrug7.tbDgOldArticle.Text = "";
            DrugDataDrug8.tbDgOldArticle.Text = "";
            DrugDataDrug5.tbDgNote.Text = "";
            DrugDataDrug6.tbDgNote.Text = "";
            DrugDataDrug7.tbDgNote.Text = "";
            DrugDataDrug8.tbDgNote.Text = "";
            DrugDataDrug5.tbDgIdUsage.Text = "";
            DrugDataDrug6.tbDgIdUsage.Text = "";
            DrugDataDrug7.tbDgIdUsage.Text = "";
            DrugDataDrug8.tbDgIdUsage.Text = "";
            DrugDataDrug5.tbDgAlias.Text = "";
            DrugDataDrug6.tbDgAlias.Text = "";
            DrugDataDrug7.tbDgAlias.Text = "";
            DrugDataDrug8.tbDgAlias.Text = "";

            // The associated-drug detail boxes are emptied too, because only a row click refills
            // them; without this, details from the previous drug would stay on screen.
            DrugDataDrug5.tbDaAlias.Text = "";
            DrugDataDrug5.tbDaApply.Text = "";
            DrugDataDrug5.tbDaChar.Text = "";
            DrugDataDrug5.tbDaName.Text = "";
            DrugDataDrug5.tbDaNote.Text = "";
            DrugDataDrug5.tbDaOrgan.Text = "";
            DrugDataDrug5.tbDaOrigin.Text = "";
            DrugDataDrug5.tbDaUsage.Text = "";
            DrugDataDrug5.tbDaUseNote.Text = "";
            DrugDataDrug5.tbDaWork.Text = "";

            DrugDataDrug6.tbDaAlias.Text = "";
            DrugDataDrug6.tbDaApply.Text = "";
            DrugDataDrug6.tbDaChar.Text = "";
            DrugDataDrug6.tbDaName.Text = "";
            DrugDataDrug6.tbDaNote.Text = "";
            DrugDataDrug6.tbDaOrgan.Text = "";
            DrugDataDrug6.tbDaOrigin.Text = "";
            DrugDataDrug6.tbDaUsage.Text = "";
            DrugDataDrug6.tbDaUseNote.Text = "";
            DrugDataDrug6.tbDaWork.Text = "";

            DrugDataDrug7.tbDaAlias.Text = "";
            DrugDataDrug7.tbDaApply.Text = "";
            DrugDataDrug7.tbDaChar.Text = "";
            DrugDataDrug7.tbDaName.Text = "";
            DrugDataDrug7.tbDaNote.Text = "";
            DrugDataDrug7.tbDaOrgan.Text = "";
            DrugDataDrug7.tbDaOrigin.Text = "";
            DrugDataDrug7.tbDaUsage.Text = "";
            DrugDataDrug7.tbDaUseNote.Text = "";
            DrugDataDrug7.tbDaWork.Text = "";

            DrugDataDrug8.tbDaAlias.Text = "";
            DrugDataDrug8.tbDaApply.Text = "";
            DrugDataDrug8.tbDaChar.Text = "";
            DrugDataDrug8.tbDaName.Text = "";
            DrugDataDrug8.tbDaNote.Text = "";
            DrugDataDrug8.tbDaOrgan.Text = "";
            DrugDataDrug8.tbDaOrigin.Text = "";
            DrugDataDrug8.tbDaUsage.Text = "";
            DrugDataDrug8.tbDaUseNote.Text = "";
            DrugDataDrug8.tbDaWork.Text = "";

            // The research boxes are cleared separately because ShowDrugResearch fills only the
            // sub-controls that receive an entry.
            ClearDrugResearch();

            // Dropping the grid sources here means a drug that returns early from ShowDGDrugUI
            // never reaches this method, while a shown drug always gets a fresh list from
            // DADataGridSetup.
            DrugDataDrug5.lvDrugAssDrug.ItemsSource = null;
            DrugDataDrug6.lvDrugAssDrug.ItemsSource = null;
            DrugDataDrug7.lvDrugAssDrug.ItemsSource = null;
            DrugDataDrug8.lvDrugAssDrug.ItemsSource = null;
        }

        /// <summary>
        /// Performs the same one-time column rebuild as DataGridSetup, with the same preconditions
        /// on column 0 and on headers. It binds to daName, daChar, daOrgan, daWork and the property
        /// named by RS_IDX, and takes its rows from the aList argument instead of a field.
        /// </summary>
        private void DADataGridSetup(DataGrid dg, List<LVDADRUGLISTDATA> aList)
        {
            if (dg.AutoGenerateColumns == true)
                dg.AutoGenerateColumns = false;

            dg.SelectedItem = null;
            dg.ItemsSource = null;
            DataGridTextColumn col0 = (DataGridTextColumn)dg.Columns[0];

            if (col0.Binding == null)
            {

                // Saves up to 50 designer headers and widths before the columns are replaced.
                string[] colHeaderBuf = new string[50];
                DataGridLength[] colWidth = new DataGridLength[50];
                int k = 0;

                foreach (DataGridColumn col in dg.Columns)
                {
                    colHeaderBuf[k] = col.Header.ToString();
                    colWidth[k] = col.Width;
                    k++;
                }
                dg.Columns.Clear();

                DataGridTextColumn c0 = new DataGridTextColumn();
                c0.Header = colHeaderBuf[0];
                c0.Width = colWidth[0];
                c0.Binding = new Binding("daName");
                c0.IsReadOnly = true;
                dg.Columns.Add(c0);

                DataGridTextColumn c1 = new DataGridTextColumn();
                c1.Header = colHeaderBuf[1];
                c1.Width = colWidth[1];
                c1.Binding = new Binding("daChar");
                c1.IsReadOnly = true;
                dg.Columns.Add(c1);

                DataGridTextColumn c2 = new DataGridTextColumn();
                c2.Header = colHeaderBuf[2];
                c2.Width = colWidth[2];
                c2.Binding = new Binding("daOrgan");
                c2.IsReadOnly = true;
                dg.Columns.Add(c2);

                DataGridTextColumn c3 = new DataGridTextColumn();
                c3.Header = colHeaderBuf[3];
                c3.Width = colWidth[3];
                c3.Binding = new Binding("daWork");
                c3.IsReadOnly = true;
                dg.Columns.Add(c3);

                // The hidden fifth column keeps the row key next to the visible data, with its
                // header and binding path both taken from RS_IDX.
                DataGridTextColumn c4 = new DataGridTextColumn();
                c4.Header = ChineseMD_TC.RS_ChineseMDS.RS_IDX;
                c4.Width = colWidth[4];
                c4.Visibility = Visibility.Collapsed;
                c4.Binding = new Binding(ChineseMD_TC.RS_ChineseMDS.RS_IDX);
                c4.IsReadOnly = true;
                dg.Columns.Add(c4);
            }

            dg.ItemsSource = aList;
            dg.SelectedItem = null;
        }

        /// <summary>
        /// Skips null entries and entries whose IDX is 0 or less. An entry with no source text goes
        /// to sub-control 8; otherwise routing is the first match of RS_N5, RS_N6, RS_N7, else 8.
        /// All four fields of one entry go to the same sub-control, and a later entry for that
        /// sub-control overwrites them.
        /// </summary>
        private void ShowDrugResearch( XDGDrugResearch ax)
        {
            if (ax == null || ax.IDX <= 0)
                return;

            // Handled before the IndexOf tests, since calling IndexOf on a null _From would throw.
            if (ax.DrugResearch_From == null)
            {
                DrugDataDrug8.tbDrChem.Text = ax.DrChem;
                DrugDataDrug8.tbDrWork.Text = ax.DrWork;
                DrugDataDrug8.tbDrReport.Text = ax.DrReport;
                DrugDataDrug8.tbDrReaction.Text = ax.DrReaction;
                return;
            }

            if (ax.DrugResearch_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
            {
                DrugDataDrug5.tbDrChem.Text = ax.DrChem;
                DrugDataDrug5.tbDrWork.Text = ax.DrWork;
                DrugDataDrug5.tbDrReport.Text = ax.DrReport;
                DrugDataDrug5.tbDrReaction.Text = ax.DrReaction;
            }
            else if (ax.DrugResearch_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
            {
                DrugDataDrug6.tbDrChem.Text = ax.DrChem;
                DrugDataDrug6.tbDrWork.Text = ax.DrWork;
                DrugDataDrug6.tbDrReport.Text = ax.DrReport;
                DrugDataDrug6.tbDrReaction.Text = ax.DrReaction;
            }
            else if (ax.DrugResearch_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
            {
                DrugDataDrug7.tbDrChem.Text = ax.DrChem;
                DrugDataDrug7.tbDrWork.Text = ax.DrWork;
                DrugDataDrug7.tbDrReport.Text = ax.DrReport;
                DrugDataDrug7.tbDrReaction.Text = ax.DrReaction;
            }
            else
            {
                DrugDataDrug8.tbDrChem.Text = ax.DrChem;
                DrugDataDrug8.tbDrWork.Text = ax.DrWork;
                DrugDataDrug8.tbDrReport.Text = ax.DrReport;
                DrugDataDrug8.tbDrReaction.Text = ax.DrReaction;
            }
        }

        /// <summary>
        /// ClearFields_Drug calls this so each drug starts with empty research boxes in all four
        /// sub-controls.
        /// </summary>
        private void ClearDrugResearch()
        {
            DrugDataDrug5.tbDrChem.Text = "";
            DrugDataDrug5.tbDrWork.Text = "";
            DrugDataDrug5.tbDrReport.Text = "";
            DrugDataDrug5.tbDrReaction.Text = "";
            DrugDataDrug6.tbDrChem.Text = "";
            DrugDataDrug6.tbDrWork.Text = "";
            DrugDataDrug6.tbDrReport.Text = "";
            DrugDataDrug6.tbDrReaction.Text = "";
            DrugDataDrug7.tbDrChem.Text = "";
            DrugDataDrug7.tbDrWork.Text = "";
            DrugDataDrug7.tbDrReport.Text = "";
            DrugDataDrug7.tbDrReaction.Text = "";
            DrugDataDrug8.tbDrChem.Text = "";
            DrugDataDrug8.tbDrWork.Text = "";
            DrugDataDrug8.tbDrReport.Text = "";
            DrugDataDrug8.tbDrReaction.Text = "";
        }

        /// <summary>
        /// Shows one associated drug. Name, character, organ, usage, work, application and origin
        /// are the same in all four sub-controls, and only origin is stripped of DB tags. Notes and
        /// aliases come from several sources and are routed like the drug texts. On null it returns
        /// before StatusWait, so the status is not changed.
        /// </summary>
        private void ShowDrugAssDrug(XDGDrugAssDrug aAss)
        {
            if (aAss == null)
                return;

            GlobalVarX.tp.StatusWait();
            // Chained assignment gives every text box the value of aAss.DaName; each following
            // line does the same for one field.
            DrugDataDrug5.tbDaName.Text = DrugDataDrug6.tbDaName.Text = DrugDataDrug7.tbDaName.Text = DrugDataDrug8.tbDaName.Text = aAss.DaName;
            DrugDataDrug5.tbDaChar.Text = DrugDataDrug6.tbDaChar.Text = DrugDataDrug7.tbDaChar.Text = DrugDataDrug8.tbDaChar.Text = aAss.DaChar;
            DrugDataDrug5.tbDaOrgan.Text = DrugDataDrug6.tbDaOrgan.Text = DrugDataDrug7.tbDaOrgan.Text = DrugDataDrug8.tbDaOrgan.Text = aAss.DaOrgan;
            DrugDataDrug5.tbDaUsage.Text = DrugDataDrug6.tbDaUsage.Text = DrugDataDrug7.tbDaUsage.Text = DrugDataDrug8.tbDaUsage.Text = aAss.DaUsage;
            DrugDataDrug5.tbDaWork.Text = DrugDataDrug6.tbDaWork.Text = DrugDataDrug7.tbDaWork.Text = DrugDataDrug8.tbDaWork.Text = aAss.DaWork;
            DrugDataDrug5.tbDaApply.Text = DrugDataDrug6.tbDaApply.Text = DrugDataDrug7.tbDaApply.Text = DrugDataDrug8.tbDaApply.Text = aAss.DaApply;
            DrugDataDrug5.tbDaOrigin.Text = DrugDataDrug6.tbDaOrigin.Text = DrugDataDrug7.tbDaOrigin.Text = DrugDataDrug8.tbDaOrigin.Text = XStr.RemoveDBTag(aAss.DaOrigin);

            // Each note goes to the first of RS_N5, RS_N6 or RS_N7 found in DaNote_From, else to
            // sub-control 8. A later note for the same sub-control replaces the earlier one.
            foreach (var wd in aAss.aDaNote)
            {
                if (wd.DaNote_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                    DrugDataDrug5.tbDaNote.Text = wd.DaNote_Value;
                else if (wd.DaNote_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                    DrugDataDrug6.tbDaNote.Text = wd.DaNote_Value;
                else if (wd.DaNote_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                    DrugDataDrug7.tbDaNote.Text = wd.DaNote_Value;
                else
                    DrugDataDrug8.tbDaNote.Text = wd.DaNote_Value;
            }

            // Aliases use the same routing as the notes.
            foreach (var wd in aAss.aDaAlias)
            {
                if (wd.DaAlias_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N5) >= 0)
                    DrugDataDrug5.tbDaAlias.Text = wd.DaAlias_Value;
                else if (wd.DaAlias_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N6) >= 0)
                    DrugDataDrug6.tbDaAlias.Text = wd.DaAlias_Value;
                else if (wd.DaAlias_From.IndexOf(ChineseMD_TC.RS_ChineseMDS.RS_N7) >= 0)
                    DrugDataDrug7.tbDaAlias.Text = wd.DaAlias_Value;
                else
                    DrugDataDrug8.tbDaAlias.Text = wd.DaAlias_Value;
            }

            GlobalVarX.tp.StatusNormal();
        }

        // Static
        private void ShowStaticTextStr()
        {
            // Each group of four tab headers is set in the order 8, 7, 6, 5. The page numbers of
            // the first group do not follow the version order: tabPage4 gets RS_Version5 and
            // tabPage2 gets RS_Version8.
            tabPage2.Header = ChineseMD_TC.RS_ChineseMDS.RS_Version8;
            tabPage1.Header = ChineseMD_TC.RS_ChineseMDS.RS_Version7;
            tabPage5.Header = ChineseMD_TC.RS_ChineseMDS.RS_Version6;
            tabPage4.Header = ChineseMD_TC.RS_ChineseMDS.RS_Version5;

            // The section and chapter panels use the same three label texts, each followed by a
            // colon.
            labelSeName.Text = ChineseMD_TC.RS_ChineseMDS.RS_Name + ":";
            labelSeChapter.Text = ChineseMD_TC.RS_ChineseMDS.RS_SectionNo + ":";
            labelSeSection.Text = ChineseMD_TC.RS_ChineseMDS.RS_Style + ":";

            labelChName.Text = ChineseMD_TC.RS_ChineseMDS.RS_Name + ":";
            labelChChapter.Text = ChineseMD_TC.RS_ChineseMDS.RS_SectionNo + ":";
            labelSection.Text = ChineseMD_TC.RS_ChineseMDS.RS_Style + ":";

            tabPage14.Header = ChineseMD_TC.RS_ChineseMDS.RS_Version8;
            tabPage13.Header = ChineseMD_TC.RS_ChineseMDS.RS_Version7;
            tabPage12.Header = ChineseMD_TC.RS_ChineseMDS.RS_Version6;
            tabPage11.Header = ChineseMD_TC.RS_ChineseMDS.RS_Version5;

            // In the drug panel, the section text box is labelled with RS_SerialNo and the section
            // combo box with RS_Style.
            labelDgName.Text = ChineseMD_TC.RS_ChineseMDS.RS_Name + ":";
            labelDgSection.Text = ChineseMD_TC.RS_ChineseMDS.RS_SerialNo + ":";

            tabPageX8.Header = ChineseMD_TC.RS_ChineseMDS.RS_Version8;
            tabPageX7.Header = ChineseMD_TC.RS_ChineseMDS.RS_Version7;
            tabPageX6.Header = ChineseMD_TC.RS_ChineseMDS.RS_Version6;
            tabPageX5.Header = ChineseMD_TC.RS_ChineseMDS.RS_Version5;

            labelDgSectionCB.Text = ChineseMD_TC.RS_ChineseMDS.RS_Style + ":";
            labelDgChar.Text = ChineseMD_TC.RS_ChineseMDS.RS_DaChar + ":";
            labelDgOrgan.Text = ChineseMD_TC.RS_ChineseMDS.RS_DaOrgan + ":";
            labelDgWork.Text = ChineseMD_TC.RS_ChineseMDS.RS_DaWork + ":";
        }

        // CB change

        private void cbSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While GlobalVarX.tp.iSelectAble is 0, this handler returns at once, so selection
            // changes made then do nothing here.
            if (0 == GlobalVarX.tp.iSelectAble)
                return;
            if (cbSection.SelectedItem == null)
                return;

            ComboBoxItem aID = (ComboBoxItem)cbSection.SelectedItem;

            // Items read IDX, a colon, then the name, so the part before the first colon is the
            // section IDX. For example, "12: name" splits into "12" and " name" and gives 12.
            // int.Parse throws if that part is not a number.
            string[] buf = aID.Content.ToString().Split(':');
            int n = int.Parse(buf[0]);

            aDrugDataMgr.FindDrugSection(n);
            // Switches to the section panel and always adds a track entry, because 1 is passed
            // instead of iAddTrack.
            SetDataPanel(1);
            ShowDGDrugSectionUI(1);
        }

        /// <summary>
        /// Uses the same parsing and display steps as cbSection_SelectedIndexChanged, for the
        /// section panel's own combo box.
        /// </summary>
        private void cbSeSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 == GlobalVarX.tp.iSelectAble)
                return;
            if (cbSeSection.SelectedItem == null)
                return;

            ComboBoxItem aID = (ComboBoxItem)cbSeSection.SelectedItem;

            string[] buf = aID.Content.ToString().Split(':');
            int n = int.Parse(buf[0]);

            aDrugDataMgr.FindDrugSection(n);
            SetDataPanel(1);
            ShowDGDrugSectionUI(1);
        }

        /// <summary>
        /// Uses the same steps as the other section handlers, for the drug panel's combo box; this
        /// one receives WPF SelectionChangedEventArgs.
        /// </summary>
        private void cbDgSection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (0 == GlobalVarX.tp.iSelectAble)
                return;
            if (cbDgSection.SelectedItem == null)
                return;

            ComboBoxItem aID = (ComboBoxItem)cbDgSection.SelectedItem;

            string[] buf = aID.Content.ToString().Split(':');
            int n = int.Parse(buf[0]);

            aDrugDataMgr.FindDrugSection(n);
            SetDataPanel(1);
            ShowDGDrugSectionUI(1);
        }

        /// <summary>
        /// Row callback from the section sub-controls. The row's IDX finds the drug, which becomes
        /// the manager's current drug and is passed to pParentDisplay; this method does not show
        /// the drug itself. The cast requires the object to be an LVDRUGLISTDATA row.
        /// </summary>
        private void XLVDrugList_SelectedIndexChanged(object aObj)
        {
            if (0 == GlobalVarX.tp.iSelectAble)
                return;
            if (null == aObj)
                return;

            LVDRUGLISTDATA l = (LVDRUGLISTDATA)aObj;
            aDrugDataMgr.aXDGDrug = aDrugDataMgr.FindDrug(l.IDX);
            if (pParentDisplay != null)
                pParentDisplay(aDrugDataMgr.aXDGDrug);
        }

        /// <summary>
        /// Looks up a record by mode: 0 for chapter, 1 for section, and any other value for drug.
        /// It makes the record current in the manager and hands it to pParentDisplay without
        /// filling any panel here.
        /// </summary>
        public void ShowData(int imode, int iIdx, string sName)
        {
            if (0 == imode)
            {
                aDrugDataMgr.aXDGDrugChapter = aDrugDataMgr.FindDrugChapter(iIdx);
                if (pParentDisplay != null)
                    pParentDisplay(aDrugDataMgr.aXDGDrugChapter);
            }
            else if (1 == imode)
            {
                aDrugDataMgr.aXDGDrugSection = aDrugDataMgr.FindDrugSection(iIdx);
                if (pParentDisplay != null)
                    pParentDisplay(aDrugDataMgr.aXDGDrugSection);
            }
            else
            {
                aDrugDataMgr.aXDGDrug = aDrugDataMgr.FindDrug(iIdx);
                if (pParentDisplay != null)
                    pParentDisplay(aDrugDataMgr.aXDGDrug);
            }
        }

        /// <summary>
        /// Row callback from the drug sub-controls. It finds the associated drug with the row's IDX
        /// inside the current drug and shows it in the detail boxes of all four sub-controls. If no
        /// match is found, nothing changes.
        /// </summary>
        public void XLVDADrugAss_SelectedIndexChanged(Object aObj)
        {
            if (0 == GlobalVarX.tp.iSelectAble)
                return;
            if (null == aObj)
                return;

            LVDADRUGLISTDATA l = (LVDADRUGLISTDATA)aObj;

            if (l != null)
            {
                // The search is limited to aDrugDataMgr.aXDGDrug, so the current drug must be the
                // one whose associated-drug grid was clicked.
                XDGDrugAssDrug aAss = aDrugDataMgr.oFindXDGDrugAssDrugByIDX(aDrugDataMgr.aXDGDrug, l.IDX);
                if (aAss != null)
                    ShowDrugAssDrug(aAss);
            }
        }

        private void tabControlDrug_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabItem atab = (sender as TabControl).SelectedItem as TabItem;
            if (atab == null)
            {
            }
        }

    }
}
