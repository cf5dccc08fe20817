/*
 * Shows cure records as a filtered list in a DataGrid and fills form text boxes with the selected
 * cure and its patient. Loading the page or pressing Go runs XMDCure_GetByFilter: it fetches cures
 * through MDCureDataMgr, ShowXMDCureList turns them into LVCURELISTDATA rows bound to the grid,
 * and ShowMDCureUI shows the first cure. ShowMDCureUI loads the patient only when the patient ID
 * changes, then ShowPatientCureUI fills the cure boxes. Edit, New and Delete read the form back
 * through SaveFromUI and pass the result to BPXMDCureMgr. The page also sends rule-network
 * commands over TCP through GlobalVarX.tp, and the static ctrl lets SetResult write the reply into
 * the last page that loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Interop;
using WelnoLio.CoreBT;
using Com.Torvilio.Patient_WCF;
using Microsoft.Win32;

namespace ChineseMDS {
    public partial class Cure_Page : System.Windows.Controls.UserControl {
        public String                       ServiceError = "";
        /// <summary>
        /// Result of the last filter query, null until the first fetch; grid rows are built from it
        /// and oFindXMDCureByIDX searches it by IDX.
        /// </summary>
        public ObservableCollection<XMDCure>
                                            aXMDCureList = null;
        /// <summary>
        /// Display rows, one per cure in aXMDCureList, bound as the grid's ItemsSource; the same
        /// list object is cleared and refilled on each refresh, and Next/Prev use its Count.
        /// </summary>
        public List<LVCURELISTDATA>         xLVCureList = null;
        public XMDPatient                   aXMDPatient = null;
        private System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// ID of the patient now held in aXMDPatient, or -1 for none; ShowMDCureUI compares against
        /// it to skip the patient lookup when consecutive cures share a patient.
        /// </summary>
        private int                         iPatientID = -1;
        public int                          iRtn;
        public string                       sRtnStr;

        /// <summary>
        /// Set when a page loads so the static SetResult can reach an instance; it stays null until
        /// then.
        /// </summary>
        public static Cure_Page            ctrl;
        int                                 nCureCount = 0;   // Total Cure Count

        /// <summary>
        /// ShowStaticTextStr must run after InitializeComponent because it writes to named XAML
        /// elements and to lvCureList.Columns[0..3], which must already exist.
        /// </summary>
        public Cure_Page() {
            WHelper.XSupport_LogInfo("Cure_Page", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();
       
            MDCureDataMgr.GetAllCure();
        }

        public void SetActionTextAction()
        {
            // Both boxes route left-mouse-up to the same handler on GlobalVarX.tp.
            tbDrug.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbHistory.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }

        /*  As ContentPage is loaded into "this", populate the cure list via database */
        void Cure_Page_Loaded(object sender, RoutedEventArgs e) {
            // The grid is filled before ctrl is assigned, and SetResult depends on this
            // assignment, so it can only reach a page after Loaded has run.
            FetchCureList();
            GlobalVarX.tp.LimitUCSize(this);
            ctrl = this;
        }

        private void FetchCureList() {
            // Filter text is trimmed so surrounding spaces do not change the query; the two -1
            // values are passed unchanged to MDCureDataMgr.GetCureByFilter.
            XMDCure_GetByFilter(-1, tbFilter.Text.Trim(), -1);
        }

        /// <summary>
        /// Rebuilds the grid from a fresh query, puts the result count in the filter box's tooltip
        /// and shows the first cure; the wait cursor is restored only after all of that returns.
        /// </summary>
        public void XMDCure_GetByFilter(int ID, String sFilter, int iCurrent) {
            Cursor = System.Windows.Input.Cursors.Wait;
            aXMDCureList = MDCureDataMgr.GetCureByFilter(ID, sFilter, iCurrent);
            ShowXMDCureList(lvCureList);
            nCureCount = aXMDCureList.Count;
            ToolTipService.SetToolTip(tbFilter, "Total Cure: " + nCureCount.ToString());
            // The form shows the first cure while the grid has no selected row. For example, 3
            // results give the tooltip "Total Cure: 3" and the form shows aXMDCureList[0]. With 0
            // results ShowMDCureUI is not called, so the form keeps what it showed before.
            if (nCureCount > 0) ShowMDCureUI(aXMDCureList[0]);
            Cursor = System.Windows.Input.Cursors.Arrow;
        }

        /// <summary>
        /// Loads the patient by ID and fills the patient boxes; if nothing is found, aXMDPatient is
        /// null and DisplayXMDCure clears them.
        /// </summary>
        public void XMDCure_GetPatientDB(int iID) {
            aXMDPatient = BPXMDPatientMgr.FindByID(iID);
            DisplayXMDCure();
        }

        private void ShowXMDCureList(DataGrid dg) {
            // DataGrid, ItemsSource
            if (dg.AutoGenerateColumns == true) dg.AutoGenerateColumns = false;
            if (xLVCureList == null) xLVCureList = new List<LVCURELISTDATA>();
            // Selection and ItemsSource are dropped before the list is cleared because the grid
            // still refers to the same list object. List<T> sends no change notices, so the
            // reassignment at the end is what makes the grid redraw.
            dg.SelectedItem = null;
            dg.ItemsSource = null;
            xLVCureList.Clear();


            if (aXMDCureList != null)
            {
                foreach (XMDCure aXMDCure in aXMDCureList)
                { // create a List for displaying in cure list grid data
                    LVCURELISTDATA aCure = new LVCURELISTDATA();
                    aCure.ID = aXMDCure.ID;
                    // The cast needs VisitDate to have a value for every cure; the grid shows it
                    // as two-digit month, two-digit day and four-digit year.
                    aCure.VisitDate = ((DateTime)aXMDCure.VisitDate).ToString("MM/dd/yyyy");
                    aCure.Seq = aXMDCure.Seq;
                    aCure.History = aXMDCure.History;
                    aCure.IDX = aXMDCure.IDX;
                    xLVCureList.Add(aCure);
                }
            }

            // A refreshed grid has no selection, so Prev starts disabled and Next is enabled only
            // with at least two rows; with one row both buttons are off.
            btnPrev.IsEnabled = false;
            if (xLVCureList.Count > 1)
                btnNext.IsEnabled = true;
            else
                btnNext.IsEnabled = false;

            // A null binding on the first column means the grid still has its unbound XAML
            // columns. The first pass replaces them with bound columns that keep the headers and
            // widths, and later passes skip this block. The grid needs at least five columns and
            // no more than 50, and every XAML column header must be non-null because of the
            // ToString call.
            DataGridTextColumn dgr = (DataGridTextColumn)dg.Columns[0];
            if (dgr.Binding == null)
            {
                string[] hdr = new string[50];
                DataGridLength[] len = new DataGridLength[50];
                int i = 0;
                foreach(DataGridColumn dgc in dg.Columns)
                {
                    hdr[i] = dgc.Header.ToString();
                    len[i] = dgc.Width;
                    i++;
                }
                dg.Columns.Clear();
                DataGridTextColumn col0 = new DataGridTextColumn();
                col0.Header = hdr[0];
                col0.Width = len[0];
                col0.Binding = new System.Windows.Data.Binding("ID");
                col0.IsReadOnly = true;
                dg.Columns.Add(col0);
                DataGridTextColumn col1 = new DataGridTextColumn();
                col1.Header = hdr[1];
                col1.Width = len[1];
                col1.Binding = new System.Windows.Data.Binding("VisitDate");
                col1.IsReadOnly = true;
                dg.Columns.Add(col1);
                DataGridTextColumn col2 = new DataGridTextColumn();
                col2.Header = hdr[2];
                col2.Width = len[2];
                col2.Binding = new System.Windows.Data.Binding("Seq");
                col2.IsReadOnly = true;
                dg.Columns.Add(col2);
                DataGridTextColumn col3 = new DataGridTextColumn();
                col3.Header = hdr[3];
                col3.Width = len[3];
                col3.Binding = new System.Windows.Data.Binding("History");
                col3.IsReadOnly = true;
                dg.Columns.Add(col3);
                DataGridTextColumn col4 = new DataGridTextColumn();
                col4.Header = RS_ChineseMDS.RS_IDX;
                col4.Width = len[4];
                // Hidden column holding the IDX used to look up the full cure. Its binding path is
                // the resource string, so it resolves only if that string names a property of
                // LVCURELISTDATA.
                col4.Visibility = Visibility.Collapsed;
                col4.Binding = new System.Windows.Data.Binding(RS_ChineseMDS.RS_IDX);
                col4.IsReadOnly = true;
                dg.Columns.Add(col4);
            }
            // Reassigning the refilled list is what refreshes the rows shown.
            dg.ItemsSource = xLVCureList;
            dg.SelectedItem = null;
        }

        /// <summary>
        /// A null cure clears the patient fields except tbPatient and resets the patient cache; the
        /// cure boxes are left as they are.
        /// </summary>
        private void ShowMDCureUI(XMDCure aCure)
        {
            if (aCure == null) {
                tbIDX.Text = "";
                tbID.Text = "";
                tbCase.Text = "";
                tbName.Text = "";
                tbSex.Text = "";
                tbBirthDay.Text = "";
                tbAge.Text = "";
                tbAddress.Text = "";
                tbPhone.Text = "";
                tbNote.Text = "";
                iPatientID = -1;
                return;
            }

            // The patient must be loaded before ShowPatientCureUI because that method reads
            // aXMDPatient.Name. For cures whose IDs are 5, 5 and then 7, shown in turn, the
            // database is queried only for the first and the third.
            if (iPatientID != aCure.ID) {
                XMDCure_GetPatientDB(aCure.ID);
                iPatientID = aCure.ID;
            }
            ShowPatientCureUI(aCure);
        }

        /// <summary>
        /// Copies aXMDPatient into the patient boxes, showing an ID or Age of 0 as an empty box,
        /// and clears every box when no patient is loaded.
        /// </summary>
        private void DisplayXMDCure() {
            if (aXMDPatient != null) {
                tbPatient.Text = aXMDPatient.Name;
                tbIDX.Text = aXMDPatient.IDX.ToString();
                if (aXMDPatient.ID != 0) tbID.Text = aXMDPatient.ID.ToString();
                else tbID.Text = "";
                tbCase.Text = aXMDPatient.PCase;
                tbName.Text = aXMDPatient.Name;
                tbSex.Text = aXMDPatient.Sex;
                tbBirthDay.Text = aXMDPatient.BirthDay;
                if (aXMDPatient.Age != 0) tbAge.Text = aXMDPatient.Age.ToString();
                else tbAge.Text = "";
                tbAddress.Text = aXMDPatient.Address;
                tbPhone.Text = aXMDPatient.Phone;
                tbNote.Text = aXMDPatient.Note;
            }
            else {
                tbPatient.Text = "";
                tbIDX.Text = "";
                tbID.Text = "";
                tbCase.Text = "";
                tbName.Text = "";
                tbSex.Text = "";
                tbBirthDay.Text = "";
                tbAge.Text = "";
                tbAddress.Text = "";
                tbPhone.Text = "";
                tbNote.Text = "";
            }
        }

        /// <summary>
        /// A null cure clears all cure boxes and tbPatient; otherwise the patient name comes from
        /// aXMDPatient, so the patient must be loaded first.
        /// </summary>
        private void ShowPatientCureUI(XMDCure aCure)
        {
            if (aCure == null)
            {
                tbIDXCure.Text = "";
                tbPatient.Text = "";
                tbIDCure.Text = "";
                tbVisitDate.Text = "";
                tbSeq.Text = "";
                tbMainApply.Text = "";
                tbHistory.Text = "";
                tbPhysicalExam.Text = "";
                tbTongue.Text = "";
                tbPulse.Text = "";
                tbAllergy.Text = "";
                tbChemCheck.Text = "";
                tbSymptom.Text = "";
                tbCurePlan.Text = "";
                tbCurrentHandle.Text = "";
                tbChineseMDDiag.Text = "";
                tbWesternMDDiag.Text = "";
                tbCureMethod.Text = "";
                tbDrug.Text = "";
                tbFuture.Text = "";
                tbNoteCure.Text = "";
                tbDoctor_IDX.Text = "";
            }
            else
            {
                tbIDXCure.Text = aCure.IDX.ToString();
                if (aXMDPatient != null) tbPatient.Text = aXMDPatient.Name;
                else tbPatient.Text = "";
                if (aCure.ID != 0) tbIDCure.Text = aCure.ID.ToString();
                else tbIDCure.Text = "";
                // Shows the full date and time in the current culture, unlike the grid's short
                // format; SaveFromUI reads it back with DateTime.Parse.
                tbVisitDate.Text = aCure.VisitDate.ToString();
                if (aCure.Seq != 0) tbSeq.Text = aCure.Seq.ToString();
                else tbSeq.Text = "";
                tbMainApply.Text = aCure.MainApply;
                tbHistory.Text = aCure.History;
                tbPhysicalExam.Text = aCure.PhysicalExam;
                tbTongue.Text = aCure.Tongue;
                tbPulse.Text = aCure.Pulse;
                tbAllergy.Text = aCure.Allergy;
                tbChemCheck.Text = aCure.ChemCheck;
                tbSymptom.Text = aCure.Symptom;
                tbCurePlan.Text = aCure.CurePlan;
                tbCurrentHandle.Text = aCure.CurrentHandle;
                tbChineseMDDiag.Text = aCure.ChineseMDDiag;
                tbWesternMDDiag.Text = aCure.WesternMDDiag;
                tbCureMethod.Text = aCure.CureMethod;
                tbDrug.Text = aCure.Drug;
                tbFuture.Text = aCure.Future;
                tbNoteCure.Text = aCure.Note;
                // Doctor_IDX 0 leaves the box empty; any other value is shown as the doctor's
                // name, or as empty if no doctor matches.
                if (aCure.Doctor_IDX != 0) tbDoctor_IDX.Text = GetDoctorName(aCure.Doctor_IDX);
                else tbDoctor_IDX.Text = "";
            }
        }

        /// <summary>
        /// Builds a cure from the form. Int32.Parse and DateTime.Parse throw on empty or
        /// non-numeric text, so the IDX and date boxes must hold valid values, while an empty ID
        /// or Seq box reads as 0. A cleared form does not satisfy this.
        /// </summary>
        public XMDCure SaveFromUI()
        {
            XMDCure aCure = new XMDCure();

            aCure.IDX = Int32.Parse(tbIDXCure.Text);
            aCure.ID = tbIDCure.Text == "" ? 0 : Int32.Parse(tbIDCure.Text);
            aCure.VisitDate = DateTime.Parse(tbVisitDate.Text);
            aCure.Seq = tbSeq.Text == "" ? 0 : Int32.Parse(tbSeq.Text);
            aCure.MainApply = tbMainApply.Text;
            aCure.History = tbHistory.Text;
            aCure.PhysicalExam = tbPhysicalExam.Text;
            aCure.Tongue = tbTongue.Text;
            aCure.Pulse = tbPulse.Text;
            aCure.Allergy = tbAllergy.Text;
            aCure.ChemCheck = tbChemCheck.Text;
            aCure.Symptom = tbSymptom.Text;
            aCure.CurePlan = tbCurePlan.Text;
            aCure.CurrentHandle = tbCurrentHandle.Text;
            aCure.ChineseMDDiag = tbChineseMDDiag.Text;
            aCure.WesternMDDiag = tbWesternMDDiag.Text;
            aCure.CureMethod = tbCureMethod.Text;
            aCure.Drug = tbDrug.Text;
            aCure.Future = tbFuture.Text;
            aCure.Note = tbNoteCure.Text;
            // The box holds a name, so it is turned back into an IDX. An empty or unmatched name
            // gives -1, so a cure shown with Doctor_IDX 0 reads back as -1 unless
            // BPXMDDoctorMgr.Find matches an empty name.
            aCure.Doctor_IDX = GetDoctorIDX(tbDoctor_IDX.Text);

            return aCure;
        }

        /// <summary>
        /// Returns the doctor's name for an IDX, or an empty string when BPXMDDoctorMgr.Find
        /// returns null.
        /// </summary>
        public String GetDoctorName(int idx)
        {
            XMDDoctor xd = BPXMDDoctorMgr.Find(idx);
            if (xd != null)
                return xd.Name;
            else
                return "";
        }

        /// <summary>
        /// Reverse of GetDoctorName: returns -1 when no doctor has that name.
        /// </summary>
        public int GetDoctorIDX(String name)
        {
            XMDDoctor xd = BPXMDDoctorMgr.Find(name);
            if (xd != null)
                return xd.IDX;
            else
                return -1;
        }

        /// <summary>
        /// iopt 1 sets IDX to 0 for a new cure; any other value keeps the IDX from the box for an
        /// update. SaveFromUI has already parsed the untrimmed IDX box, so that box must hold a
        /// valid integer in both cases. A positive result from BPXMDCureMgr.Save counts as success.
        /// </summary>
        private void SaveMDCureUI(int iopt) {
            XMDCure aCure = SaveFromUI();
            if (iopt == 1) {   // New Cure
                aCure.IDX = 0;
            }
            else {            // Update Cure
                if (this.tbIDXCure.Text != "")
                    aCure.IDX = int.Parse(tbIDXCure.Text.Trim());
                else
                    aCure.IDX = 0;
            }
            if (BPXMDCureMgr.Save(aCure) > 0) {
                MessageBox.Show("Successfully saved the Cure: " + aCure.IDX.ToString());
            }
            else {
                MessageBox.Show("Save Cure failed: " + aCure.IDX.ToString());
            }
        }

        private void lvCureList_SelectedIndexChanged(object sender, SelectionChangedEventArgs e) {
            // While GlobalVarX.tp.iSelectAble is 0, grid selection changes leave the form
            // unchanged.
            if (GlobalVarX.tp.iSelectAble == 0) return;
            // The selection is null while ShowXMDCureList resets the grid.
            if (lvCureList.SelectedItem == null) return;  // Current program not finish refresh
            LVCURELISTDATA aLV = (LVCURELISTDATA)lvCureList.SelectedItem;
            // Grid rows hold only a few display fields, so the full cure is looked up in
            // aXMDCureList by its IDX.
            XMDCure aXMDCure = oFindXMDCureByIDX(aLV.IDX);
            ShowMDCureUI(aXMDCure);
        }

        /// <summary>
        /// Linear search that returns the first cure with a matching IDX, or null, in which case
        /// ShowMDCureUI clears the patient boxes.
        /// </summary>
        private XMDCure oFindXMDCureByIDX(int iIDX) {
            foreach (XMDCure aAC in aXMDCureList)
            {
                if (aAC.IDX == iIDX)
                    return aAC;
            }
            return null;
        }
        /***************************************************************/
        private void btnDelete_Click(object sender, RoutedEventArgs e) {
            // The whole form is parsed, so SaveFromUI's rules apply even though only IDX is used;
            // the grid is not fetched again here.
            XMDCure aCure = SaveFromUI();
            BPXMDCureMgr.Delete(aCure.IDX, true);
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e) {
            // 0 selects the update path in SaveMDCureUI.
            SaveMDCureUI(0);
        }

        private void btnNew_Click(object sender, RoutedEventArgs e) {
            // 1 selects the new-cure path, which saves with IDX 0.
            SaveMDCureUI(1);
        }

        private void btnGo_Click(object sender, RoutedEventArgs e) {
            FetchCureList();
        }

        /**************************************************************/
 
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // With no selection SelectedIndex is -1, so the first click selects row 0. With 3 rows
            // the index goes -1 to 0 (Prev off), 0 to 1 (both on), then 1 to 2 (Next off). Each
            // change raises lvCureList_SelectedIndexChanged, which fills the form.
            if (lvCureList.SelectedIndex < (xLVCureList.Count - 1)) {
                this.lvCureList.SelectedIndex++;
                if (this.lvCureList.SelectedIndex == (xLVCureList.Count - 1))
                    btnNext.IsEnabled = false;
                else
                    btnNext.IsEnabled = true;
                if (this.lvCureList.SelectedIndex > 0)
                    btnPrev.IsEnabled = true;
                else
                    btnPrev.IsEnabled = false;
                this.lvCureList.ScrollIntoView(lvCureList.SelectedItem, lvCureList.Columns[0]);
            }
        }

        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors btnNext_Click: with no selection (-1) or on row 0 it does nothing.
            if (lvCureList.SelectedIndex > 0) {
                this.lvCureList.SelectedIndex--;
                if (this.lvCureList.SelectedIndex == 0)
                    btnPrev.IsEnabled = false;
                else
                    btnPrev.IsEnabled = true;
                if (this.lvCureList.SelectedIndex == (xLVCureList.Count - 1))
                    btnNext.IsEnabled = false;
                else
                    btnNext.IsEnabled = true;
                this.lvCureList.ScrollIntoView(lvCureList.SelectedItem, lvCureList.Columns[0]);
            }
        }

        /// <summary>
        /// Puts localized text on labels and buttons. The headers set here for columns 0-3 are the
        /// ones ShowXMDCureList copies into the bound columns it builds.
        /// </summary>
        private void ShowStaticTextStr()
        {
            labFilter.Text = RS_ChineseMDS.RS_Filter + ":";
            labelSex.Text = RS_ChineseMDS.RS_Sex + ":";
            labelPatient.Text = RS_ChineseMDS.RS_Patient + ":";
            labelBirthDate.Text = RS_ChineseMDS.RS_BirthDate + ":";
            labelCase.Text = RS_ChineseMDS.RS_Case + ":";
            labelAge.Text = RS_ChineseMDS.RS_Age + ":";
            labelIDX.Text = RS_ChineseMDS.RS_IDX + ":";
            labelAddress.Text = RS_ChineseMDS.RS_Address + ":";
            labelPhone.Text = RS_ChineseMDS.RS_Phone + ":";
            labelNote.Text = RS_ChineseMDS.RS_NoteX + ":";
            btnDOB.Content = "?";
            btnDelete.Content = RS_ChineseMDS.RS_Delete;
            btnEdit.Content = RS_ChineseMDS.RS_Edit;
            btnNew.Content = RS_ChineseMDS.RS_New;
            btnGo.ToolTip = RS_ChineseMDS.RS_Go;
            labelGID.Text = RS_ChineseMDS.RS_GID;
            labelGIDX.Text = RS_ChineseMDS.RS_GID;
            labelDoctorX.Text = RS_ChineseMDS.RS_ChineseMD + ":";
            labelMDDiagX.Text = RS_ChineseMDS.RS_ChineseMDDiag + ":";
            labelCurHandleX.Text = RS_ChineseMDS.RS_CurrentHandle + ":";
            labelWestMDDiagX.Text = RS_ChineseMDS.RS_WesternMDDiag + ":";
            labelCurePlanX.Text = RS_ChineseMDS.RS_CurePlan + ":";
            labelCureMethodX.Text = RS_ChineseMDS.RS_CureMethod + ":";
            labelSymptomX.Text = RS_ChineseMDS.RS_Symptom + ":";
            labelFutureX.Text = RS_ChineseMDS.RS_Future + ":";
            labelAllergyX.Text = RS_ChineseMDS.RS_Allergy + ":";
            labelPulseX.Text = RS_ChineseMDS.RS_Pulse + ":";
            labelTongueX.Text = RS_ChineseMDS.RS_Tongue + ":";
            labelMainDespX.Text = RS_ChineseMDS.RS_MainDesp + ":";
            labelPDrugX.Text = RS_ChineseMDS.RS_PDrug + ":";
            labelPatientX.Text = RS_ChineseMDS.RS_Patient + ":";
            labelSeqX.Text = RS_ChineseMDS.RS_Seq + ":";
            labelHistoryX.Text = RS_ChineseMDS.RS_PatHistory + ":";
            labelDateX.Text = RS_ChineseMDS.RS_Date + ":";
            labelChemCheckX.Text = RS_ChineseMDS.RS_ChemCheck + ":";
            labelIDXX.Text = RS_ChineseMDS.RS_IDX + ":";
            labelPhyExamX.Text = RS_ChineseMDS.RS_PhysicalExam + ":";
            labelNoteX.Text = RS_ChineseMDS.RS_NoteX + ":";

            lvCureList.Columns[0].Header = RS_ChineseMDS.RS_GID;
            lvCureList.Columns[1].Header = RS_ChineseMDS.RS_Date;
            lvCureList.Columns[2].Header = RS_ChineseMDS.RS_Seq;
            lvCureList.Columns[3].Header = RS_ChineseMDS.RS_PatHistory;
        }

 
        /***************************************************************/

        private void tbDrug_MouseClick(object sender, MouseButtonEventArgs e)
        {

        }

        private void labFilter_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The dialog starts from the current filter; OK only replaces the text, and the list
            // is fetched again when Go is pressed.
            CureFilter cf = new CureFilter(tbFilter.Text.Trim());
            cf.Owner = GlobalVarX.tp;
            if (cf.ShowDialog() == true)
            {
                tbFilter.Text = cf.sFilter;
            }
        }

        /// <summary>
        /// Maps the command combo box index to a command name; any index outside 0-4 falls back to
        /// "Load".
        /// </summary>
        public string GetCmdStr(int idx)
        {
            if (idx == 0) return "Load";
            else if (idx == 1) return "Run";
            else if (idx == 2) return "RunTests";
            else if (idx == 3) return "ShowLastResult";
            else if (idx == 4) return "ShowTestsResult";
            else return "Load";
        }

        public static void SetResult(String str)
        {
            // The str argument is not read; the text comes from GlobalVarX.tp.sTcpResponse and
            // goes into the page held in ctrl.
            ctrl.tbExpertResult.Text = GlobalVarX.tp.sTcpResponse;
        }

        private void btnExpert_Click(object sender, RoutedEventArgs e)
        {
            // One handler serves both buttons and tells them apart by comparing the sender
            // reference.
            Button b = sender as Button;
            if (b == btnExpertRun)
            {
                // With nothing chosen in the combo box, the first command is selected and sent.
                if (cbRunCmd.SelectedIndex < 0)
                    cbRunCmd.SelectedIndex = 0;
                String cmd = GetCmdStr(cbRunCmd.SelectedIndex);
                String rulenetname = tbRuleNet.Text.Trim();
                // The message is the command and rule-net path joined by "|"; index 1 with path
                // rules.json sends "Run|rules.json".
                GlobalVarX.tp.SendTcpOExpertMessage(cmd + "|" + rulenetname);
            }
            else if (b == btnSelectRuleNet)
            {
                Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
                // Lists .json and .rn files first, with an all-files choice second.
                dlg.Filter = "Rule Network files(*.json; *.rn)|*.json;*.rn|All files(*.*)|*.*";
                if (dlg.ShowDialog() == true)
                {
                    tbRuleNet.Text = dlg.FileName;
                }
            }
        }
    }
}
