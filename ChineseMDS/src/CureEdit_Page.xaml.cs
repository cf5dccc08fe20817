/*
 * Lists cure (visit) records matching a filter, shows the chosen record with its patient's
 * details, and writes edits back. A fetch goes through MDCureDataMgr into aXMDCureList, which is
 * turned into LVCURELISTDATA grid rows, and the first record is then displayed. Choosing a row, or
 * stepping with Prev/Next, finds the record by IDX and fills the patient and cure boxes. Patient
 * data is fetched again only when the record's ID differs from iPatientID. Save and New rebuild an
 * XMDCure from the boxes and hand it to BPXMDCureMgr, and a separate panel sends commands through
 * GlobalVarX.tp and shows the reply.
 */
using Com.Torvilio.Patient_WCF;

using WelnoLio.CoreBT;
using WelnoLio.CoreVM;

using Microsoft.Win32;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading; //3.26.21, DispatcherTimer

namespace ChineseMDS
{
    public partial class CureEdit_Page : UserControl
    {
        public int iRtn;
        public string sRtnStr;
        public string ServiceError = "";

        /// <summary>
        /// Records from the last fetch; oFindXMDCureByIDX searches this list to map a grid row back
        /// to its full record by IDX.
        /// </summary>
        public ObservableCollection<XMDCure> aXMDCureList = null;

        /// <summary>
        /// Grid rows built from aXMDCureList in the same order. The list is reused and cleared on
        /// each refresh, and Prev/Next compare SelectedIndex against its Count.
        /// </summary>
        public List<LVCURELISTDATA> xLVCureList = null;
        public XMDPatient aXMDPatient = null;
        DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// ID of the patient whose details are on screen, or -1 when none. It lets ShowMDCureUI
        /// skip a patient lookup when consecutive records share an ID.
        /// </summary>
        int iPatientID = -1;
        /// <summary>
        /// Number of records from the last fetch, shown in the filter box tooltip.
        /// </summary>
        int nCureCount = 0;

        /// <summary>
        /// InitializeComponent must run first because ShowStaticTextStr and SetActionTextAction
        /// write to named controls. ShowStaticTextStr also sets the grid headers that
        /// ShowXMDCureList later copies.
        /// </summary>
        public CureEdit_Page()
        {
            WHelper.XSupport_LogInfo("CureEdit_Page", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();
            MDCureDataMgr.GetAllCure();
        }

        /// <summary>
        /// Both the drug and the history box send left mouse up to the same handler on
        /// GlobalVarX.tp.
        /// </summary>
        public void SetActionTextAction()
        {
            tbDrug.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbHistory.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }

        /// <summary>
        /// Stores this instance in the static ctrl so SetResult can reach it. A page loaded later
        /// replaces it.
        /// </summary>
        private void CureEdit_Page_Loaded(object sender, RoutedEventArgs e)
        {
            FetchCureList();
            GlobalVarX.tp.LimitUCSize(this);
            ctrl = this;
        }

        /// <summary>
        /// Uses the trimmed filter text and passes -1 for both numeric arguments.
        /// </summary>
        void FetchCureList()
        {
            XMDCure_GetByFilter(-1, tbFilter.Text.Trim(), -1);
        }

        /// <summary>
        /// Shows a wait cursor, fetches, rebuilds the grid, puts the count in the tooltip, then
        /// displays the first record. For example, 3 matches give "Total Cure: 3" and record 0
        /// shown. With no matches the detail boxes keep their previous contents.
        /// </summary>
        public void XMDCure_GetByFilter(int ID, string sFilter, int iCurrent)
        {
            this.Cursor = Cursors.Wait;
            aXMDCureList = MDCureDataMgr.GetCureByFilter(ID, sFilter, iCurrent);
            ShowXMDCureList(lvCureList);
            nCureCount = aXMDCureList.Count;
            ToolTipService.SetToolTip(tbFilter, "Total Cure: " + nCureCount.ToString());
            if (nCureCount > 0)
                ShowMDCureUI(aXMDCureList[0]);
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Loads the patient by ID into aXMDPatient and refreshes the patient boxes; a null result
        /// clears them.
        /// </summary>
        public void XMDCure_GetPatientDB(int iID)
        {
            aXMDPatient = BPXMDPatientMgr.FindByID(iID);
            DisplayXMDCure();
        }

        /// <summary>
        /// Detaches ItemsSource before clearing the shared row list, so the grid never shows the
        /// list while it is being refilled. VisitDate is read through .Value and formatted as
        /// MM/dd/yyyy.
        /// </summary>
        private void ShowXMDCureList(DataGrid dg)
        {
            dg.AutoGenerateColumns = false;

            if (xLVCureList == null)
                xLVCureList = new List<LVCURELISTDATA>();
            dg.SelectedItem = null;
            dg.ItemsSource = null;
            xLVCureList.Clear();
            if (aXMDCureList != null)
            {
                foreach (XMDCure o in aXMDCureList)
                {
                    LVCURELISTDATA item = new LVCURELISTDATA();
                    item.ID = o.ID;
                    item.VisitDate = o.VisitDate.Value.ToString("MM/dd/yyyy");
                    item.Seq = o.Seq;
                    item.History = o.History;
                    item.IDX = o.IDX;
                    xLVCureList.Add(item);
                }
            }

            // No row is selected after binding, so Prev starts off and Next is on only for two or
            // more rows. With 1 row both are off; with 5 rows the first Next moves from -1 to row
            // 0.
            btnPrev.IsEnabled = false;
            if (xLVCureList.Count > 1)
                btnNext.IsEnabled = true;
            else
                btnNext.IsEnabled = false;

            // Columns are rebuilt only on the first call, while XAML column 0 still has no
            // Binding. The first column must be a DataGridTextColumn for the cast. Headers and
            // widths are copied by position, keeping the localized headers set in
            // ShowStaticTextStr.
            DataGridTextColumn firstCol = (DataGridTextColumn)dg.Columns[0];
            if (firstCol.Binding == null)
            {
                string[] dsd = new string[50];
                DataGridLength[] dsw = new DataGridLength[50];
                int mni = 0;
                foreach (DataGridColumn o in dg.Columns)
                {
                    dsd[mni] = o.Header.ToString();
                    dsw[mni] = o.Width;
                    mni++;
                }
                dg.Columns.Clear();

                DataGridTextColumn col0 = new DataGridTextColumn();
                col0.Header = dsd[0];
                col0.Width = dsw[0];
                col0.Binding = new System.Windows.Data.Binding("ID");
                col0.IsReadOnly = true;
                dg.Columns.Add(col0);

                DataGridTextColumn col1 = new DataGridTextColumn();
                col1.Header = dsd[1];
                col1.Width = dsw[1];
                col1.Binding = new System.Windows.Data.Binding("VisitDate");
                col1.IsReadOnly = true;
                dg.Columns.Add(col1);

                DataGridTextColumn col2 = new DataGridTextColumn();
                col2.Header = dsd[2];
                col2.Width = dsw[2];
                col2.Binding = new System.Windows.Data.Binding("Seq");
                col2.IsReadOnly = true;
                dg.Columns.Add(col2);

                DataGridTextColumn col3 = new DataGridTextColumn();
                col3.Header = dsd[3];
                col3.Width = dsw[3];
                col3.Binding = new System.Windows.Data.Binding("History");
                col3.IsReadOnly = true;
                dg.Columns.Add(col3);

                // Hidden column using RS_ChineseMDS.RS_IDX as both header and binding path, so it
                // binds to IDX only when that resource string equals the property name. Row lookup
                // reads item.IDX directly, not this column.
                DataGridTextColumn col6 = new DataGridTextColumn();
                col6.Header = RS_ChineseMDS.RS_IDX;
                col6.Width = dsw[4];
                col6.Visibility = System.Windows.Visibility.Collapsed;
                col6.Binding = new System.Windows.Data.Binding(RS_ChineseMDS.RS_IDX);
                col6.IsReadOnly = true;
                dg.Columns.Add(col6);
            }

            // Rebinds and clears the selection, so a refresh does not trigger
            // lvCureList_SelectedIndexChanged with a row.
            dg.ItemsSource = xLVCureList;
            dg.SelectedItem = null;
        }

        /// <summary>
        /// Null clears the patient boxes and resets iPatientID, but leaves tbPatient and the cure
        /// boxes unchanged. Otherwise the patient is refetched only on a change of ID. For example,
        /// two records for patient 7 in a row fetch once. The fetch must come before
        /// ShowPatientCureUI, which reads aXMDPatient.Name.
        /// </summary>
        private void ShowMDCureUI(XMDCure aCure)
        {
            if (aCure == null)
            {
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
            }
            else
            {
                if (!(iPatientID == aCure.ID))
                {
                    XMDCure_GetPatientDB(aCure.ID);
                    iPatientID = aCure.ID;
                }
                ShowPatientCureUI(aCure);
            }
        }

        /// <summary>
        /// Patient ID and Age of 0 are shown as blank.
        /// </summary>
        private void DisplayXMDCure()
        {
            if (aXMDPatient != null)
            {
                tbPatient.Text = aXMDPatient.Name;
                tbIDX.Text = (aXMDPatient.IDX).ToString();
                if (aXMDPatient.ID != 0)
                    tbID.Text = (aXMDPatient.ID).ToString();
                else
                    tbID.Text = "";
                tbCase.Text = aXMDPatient.PCase;
                tbName.Text = aXMDPatient.Name;
                tbSex.Text = aXMDPatient.Sex;
                tbBirthDay.Text = aXMDPatient.BirthDay;
                if (aXMDPatient.Age != 0)
                    tbAge.Text = (aXMDPatient.Age).ToString();
                else
                    tbAge.Text = "";
                tbAddress.Text = aXMDPatient.Address;
                tbPhone.Text = aXMDPatient.Phone;
                tbNote.Text = aXMDPatient.Note;
            }
            else
            {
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

        private void ShowPatientCureUI(XMDCure aCure)
        {
            if (aCure == null)
            {
                //Cure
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
                // The cure tab's patient name comes from aXMDPatient, not from the cure record.
                tbIDXCure.Text = aCure.IDX.ToString();
                if (aXMDPatient != null)
                    tbPatient.Text = aXMDPatient.Name;
                else
                    tbPatient.Text = "";
                if (aCure.ID != 0)
                    tbIDCure.Text = (aCure.ID).ToString();
                else
                    tbIDCure.Text = "";
                // Default ToString format, which SaveFromUI reads back with DateTime.Parse under
                // the same culture. The grid uses MM/dd/yyyy instead.
                tbVisitDate.Text = aCure.VisitDate.ToString();
                if (aCure.Seq != 0)
                    tbSeq.Text = (aCure.Seq).ToString();
                else
                    tbSeq.Text = "";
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
                // A doctor IDX of 0 shows blank; any other value is replaced by the doctor's name,
                // or "" if no doctor matches.
                if (aCure.Doctor_IDX != 0)
                    tbDoctor_IDX.Text = GetDoctorName(aCure.Doctor_IDX);
                else
                    tbDoctor_IDX.Text = "";
            }
        }

        /// <summary>
        /// Builds a new XMDCure from the cure tab only. tbIDXCure is parsed with Int32.Parse, so an
        /// empty or non-numeric box throws FormatException. Blank ID and Seq become 0, mirroring
        /// the display that shows 0 as blank.
        /// </summary>
        public XMDCure SaveFromUI()
        {
            XMDCure aCure = new XMDCure();
            //Cure
            aCure.IDX = Int32.Parse(tbIDXCure.Text);
            aCure.ID = tbIDCure.Text != "" ? Int32.Parse(tbIDCure.Text) : 0;
            aCure.VisitDate = DateTime.Parse(tbVisitDate.Text);
            aCure.Seq = tbSeq.Text != "" ? Int32.Parse(tbSeq.Text) : 0;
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
            // Maps the displayed name back to an IDX; a name with no matching doctor gives -1.
            aCure.Doctor_IDX = GetDoctorIDX(tbDoctor_IDX.Text);
            return aCure;
        }

        /// <summary>
        /// Looks up the doctor by IDX; returns "" when not found.
        /// </summary>
        public string GetDoctorName(int idx)
        {
            Com.Torvilio.Patient_WCF.XMDDoctor aDoctor = BPXMDDoctorMgr.Find(idx);
            if (aDoctor != null)
                return aDoctor.Name;
            else
                return "";
        }

        /// <summary>
        /// Looks up the doctor by name; returns -1 when not found.
        /// </summary>
        public int GetDoctorIDX(string name)
        {
            Com.Torvilio.Patient_WCF.XMDDoctor aDoctor = BPXMDDoctorMgr.Find(name);
            if (aDoctor != null)
                return aDoctor.IDX;
            else
                return -1;
        }

        /// <summary>
        /// iopt 1 saves as new with IDX 0. Any other value takes IDX from tbIDXCure on the Cure tab;
        /// an empty box gives 0.
        /// </summary>
        private void SaveMDCureUI(int iopt)
        {
            XMDCure aCure = SaveFromUI();
            if (iopt == 1)
            { //NEW
                aCure.IDX = 0;
            }
            else
            { //Save
                if (tbIDXCure.Text != "")
                    aCure.IDX = Int32.Parse(tbIDXCure.Text.Trim());
                else
                    aCure.IDX = 0;
            }
            // Success means Save returned a positive value. The message shows aCure.IDX as sent,
            // so a new record reports 0; the returned idx is used only for this test.
            int idx = BPXMDCureMgr.Save(aCure);
            if (idx > 0)
            {
                MessageBox.Show("Successfully saved the Cure: " + aCure.IDX.ToString());
            }
            else
            {
                MessageBox.Show("Save Cure failed: " + aCure.IDX.ToString());
            }
        }

        /// <summary>
        /// Ignored while GlobalVarX.tp.iSelectAble is 0 or when the selection is cleared. Prev/Next
        /// change SelectedIndex and reach the display through this handler.
        /// </summary>
        private void lvCureList_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lvCureList.SelectedItem == null) return;
            LVCURELISTDATA item = (LVCURELISTDATA)lvCureList.SelectedItem;
            XMDCure aCure = oFindXMDCureByIDX(item.IDX);
            ShowMDCureUI(aCure);
        }

        /// <summary>
        /// Linear search returning the first match. Null means no match, which ShowMDCureUI treats
        /// as clearing the patient boxes.
        /// </summary>
        private XMDCure oFindXMDCureByIDX(int iIDX)
        {
            foreach (XMDCure o in aXMDCureList)
            {
                if (o.IDX == iIDX)
                    return o;
            }
            return null;
        }

        /// <summary>
        /// Only the IDX from the form is used, and true is passed as the second argument. The grid
        /// keeps its rows until the next fetch.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            XMDCure aCure = SaveFromUI();
            BPXMDCureMgr.Delete(aCure.IDX, true);
        }

        /// <summary>
        /// Option 0 keeps the IDX shown on the cure tab, updating that record.
        /// </summary>
        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            SaveMDCureUI(0);
        }

        /// <summary>
        /// Option 1 forces IDX 0, saving the form as a new record.
        /// </summary>
        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            SaveMDCureUI(1);
        }

        /// <summary>
        /// Refetches with the current filter text, which is how a filter picked in the CureFilter
        /// dialog takes effect.
        /// </summary>
        private void btnGo_Click(object sender, RoutedEventArgs e)
        {
            FetchCureList();
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the last row. Incrementing SelectedIndex raises SelectionChanged, which
            // displays the record.
            if (lvCureList.SelectedIndex >= xLVCureList.Count - 1) return;
            lvCureList.SelectedIndex++;
            // For example, with 3 rows moving from 1 to 2 disables Next and enables Prev.
            if (lvCureList.SelectedIndex == xLVCureList.Count - 1)
                btnNext.IsEnabled = false;
            else
                btnNext.IsEnabled = true;
            if (lvCureList.SelectedIndex > 0)
                btnPrev.IsEnabled = true;
            else
                btnPrev.IsEnabled = false;

            lvCureList.ScrollIntoView(lvCureList.SelectedItem, lvCureList.Columns[0]);
        }

        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the first row or when nothing is selected (-1).
            if (lvCureList.SelectedIndex <= 0) return;

            lvCureList.SelectedIndex--;
            // For example, moving from 1 to 0 disables Prev; Next stays on while more than one row
            // exists.
            if (lvCureList.SelectedIndex == 0)
                btnPrev.IsEnabled = false;
            else
                btnPrev.IsEnabled = true;
            if (lvCureList.SelectedIndex == xLVCureList.Count - 1)
                btnNext.IsEnabled = false;
            else
                btnNext.IsEnabled = true;

            lvCureList.ScrollIntoView(lvCureList.SelectedItem, lvCureList.Columns[0]);
        }

        /// <summary>
        /// Each label gets its resource string plus a colon. Grid headers set here survive the
        /// column rebuild in ShowXMDCureList because it copies them.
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
            labelSeqX.Text = RS_ChineseMDS.RS_Seq + ":";
            labelHistoryX.Text = RS_ChineseMDS.RS_PatHistory + ":";
            labelDateX.Text = RS_ChineseMDS.RS_Date + ":";
            labelChemCheckX.Text = RS_ChineseMDS.RS_ChemCheck + ":";
            labelIDXX.Text = RS_ChineseMDS.RS_IDX + ":";
            labelPhyExamX.Text = RS_ChineseMDS.RS_PhysicalExam + ":";
            labelNoteX.Text = RS_ChineseMDS.RS_NoteX + ":";
            labelPatientX.Text = RS_ChineseMDS.RS_Patient + ":";

            lvCureList.Columns[0].Header = RS_ChineseMDS.RS_GID;
            lvCureList.Columns[1].Header = RS_ChineseMDS.RS_Date;
            lvCureList.Columns[2].Header = RS_ChineseMDS.RS_Seq;
            lvCureList.Columns[3].Header = RS_ChineseMDS.RS_PatHistory;
        }

        private void tbDrug_MouseClick(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Opens the filter dialog seeded with the trimmed filter and owned by the main window. On
        /// OK only the text is replaced; btnGo runs the fetch.
        /// </summary>
        private void labFilter_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            CureFilter cured = new CureFilter(tbFilter.Text.Trim());
            cured.Owner = GlobalVarX.tp;
            if (cured.ShowDialog() == true)
            {
                tbFilter.Text = cured.sFilter;
            }
        }

        /// <summary>
        /// Maps the command combo index to a command word; any other index falls back to "Load",
        /// for example 5 gives "Load".
        /// </summary>
        public string GetCmdStr(int idx)
        {
            if (idx == 0)
                return "Load";
            else if (idx == 1)
                return "Run";
            else if (idx == 2)
                return "RunTests";
            else if (idx == 3)
                return "ShowLastResult";
            else if (idx == 4)
                return "ShowTestsResult";
            else
                return "Load";
        }

        /// <summary>
        /// Set in CureEdit_Page_Loaded; null until a page has loaded.
        /// </summary>
        public static CureEdit_Page ctrl;
        /// <summary>
        /// Static so callers without a page reference can post a reply. It fills tbExpertResult
        /// from GlobalVarX.tp.sTcpResponse and must only be called after a page has loaded, since
        /// ctrl is null before then.
        /// </summary>
        public static void SetResult(string str)
        {
            ctrl.tbExpertResult.Text = GlobalVarX.tp.sTcpResponse;
        }
        /// <summary>
        /// Shared by two buttons and told apart by sender. Run with no command chosen selects index
        /// 0 ("Load") first, then sends command and path joined by "|". For example, index 1 with
        /// "net.rn" in the box sends "Run|net.rn".
        /// </summary>
        private void btnExpert_Click(object sender, RoutedEventArgs e)
        {
            Button thisBtn = sender as Button;
            if (thisBtn == btnExpertRun)
            {
                if (cbRunCmd.SelectedIndex < 0)
                    cbRunCmd.SelectedIndex = 0;
                string sCmd = GetCmdStr(cbRunCmd.SelectedIndex);
                string sPath = tbRuleNet.Text.Trim();
                GlobalVarX.tp.SendTcpOExpertMessage(sCmd + "|" + sPath);
            }
            else if (thisBtn == btnSelectRuleNet)
            {
                OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();
                // Offers .json and .rn files with an all-files fallback. Cancelling leaves
                // tbRuleNet unchanged.
                fileDialog.Filter = "Rule Network files(*.json; *.rn)|*.json;*.rn|All files(*.*)|*.*";
                if (fileDialog.ShowDialog() == true)
                {
                    tbRuleNet.Text = fileDialog.FileName;
                }
            }
        }
    }
}
