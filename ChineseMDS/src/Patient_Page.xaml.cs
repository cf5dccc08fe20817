/*
 * Drives a patient browser page. Loading the page, or pressing Go, parses the semicolon-separated
 * filter box into query fields and loads matching patients from BPXMDPatientMgr. Each domain list
 * is copied into flat row objects bound to a DataGrid, and each row keeps its IDX as the key back
 * to the full record. Selecting a patient fills the detail text boxes and reloads that patient's
 * cure records from BPXMDCureMgr, which in turn fill the cure detail boxes. SaveMDPatientUI works
 * the other way, building an XMDPatient from the boxes and handing it to the manager's Save.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WelnoLio.CoreBT;
using Com.Torvilio.Patient_WCF;

namespace ChineseMDS
{
    public partial class Patient_Page : UserControl
    {
        public string ServiceError;
        /// <summary>
        /// nPatientCount holds the row count of the last filter result, which is shown in the
        /// filter box tooltip.
        /// </summary>
        public int iRtn, nPatientCount;
        public string sRtnStr;

        /// <summary>
        /// The full patient records from the last query; the grid's rows are looked up here by IDX
        /// when a row is selected.
        /// </summary>
        public ObservableCollection<XMDPatient> aXMDPatientList = null;
        /// <summary>
        /// Flat row objects bound to lvPatientList, rebuilt from aXMDPatientList on each refresh.
        /// </summary>
        public List<LVPATIENTLISTDATA> xLVPatientList = null;
        /// <summary>
        /// The cure records of the patient shown in the details, searched by IDX when a cure row is
        /// selected.
        /// </summary>
        public ObservableCollection<XMDCure> aXMDPatientCureList = null;
        /// <summary>
        /// Row objects bound to lvPatientCureList, rebuilt from aXMDPatientCureList in the same way
        /// as the patient rows.
        /// </summary>
        public List<LVPATIENTCURELISTDATA> xLVPatientCureList = null;


        public Patient_Page()
        {
            WHelper.XSupport_LogInfo("Patient_Page", "Starting");
            
            InitializeComponent();
            // Labels get their text from the resource class right after InitializeComponent,
            // because the named controls only exist from that point on.
            ShowStaticTextStr();

            SetActionTextAction();

            // Starts from the manager's static list; the first FetchPatientList on Loaded replaces
            // this reference with a filtered result.
            aXMDPatientList = WelnoLio.CoreBT.BPXMDPatientMgr.aXMDPatientList;
            

        }
      
        public void SetActionTextAction()
        {
             // Assigns a delegate wrapping GlobalVarX.tp.ActionTextAction to tbDrug's
             // pActionLeftMouseUp, so a left-button release on the drug box runs the handler held
             // on that shared object.
             tbDrug.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }

        private void Patient_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The grid is filled on Loaded rather than in the constructor, so the query runs with
            // whatever filter text the box holds when the page is shown.
            FetchPatientList();
            GlobalVarX.tp.LimitUCSize(this);
        }

        private void FetchPatientList()
        {
            // -1 marks a field as not given. int.TryParse writes 0 when it fails, though, so a
            // non-numeric entry arrives as 0, not -1.
            int iID = -1, iBegAge = -1, iEndAge = -1, iBegIdx = -1,iCurrent=1;
            string sName = "", sSex = "";
            if(tbFilter.Text.Length>0)
            {
                // Filter fields are positional: ID;Name;Sex;BegAge;EndAge;BegIdx. For example
                // "12;;M;30;40" gives ID 12, empty name, sex M, ages 30 to 40 and BegIdx -1. A
                // field that is not present keeps its default.
                string[] s = tbFilter.Text.Split(';');
                 // An empty first field leaves the ID at -1, so a filter such as ";;F" searches by
                 // sex only.
                 if (s[0].Trim()!="")  int.TryParse(s[0].Trim(), out iID); 
                if (s.Length > 1) sName = s[1].Trim();
                if (s.Length > 2) sSex = s[2].Trim();
                if (s.Length > 3) int.TryParse(s[3].Trim(), out iBegAge);
                if (s.Length > 4) int.TryParse(s[4].Trim(), out iEndAge);
                if (s.Length > 5) int.TryParse(s[5].Trim(), out iBegIdx);
            }
            XMDPatient_GetByFilter(iID,sName,sSex,iBegAge,iEndAge,iBegIdx,iCurrent);
        }
        // Get
        public void XMDPatient_GetByFilter(int ID,string sName,string sSex,int iBegAge, int iEndAge, int iBegIdx, int iCurrent)
        {
            // The row count shown in the tooltip comes from the result stored in this page's list.
            aXMDPatientList = WelnoLio.CoreBT.BPXMDPatientMgr.FindByFilter(ID, sName, sSex, iBegAge, iEndAge, iBegIdx, iCurrent);
            // The tooltip count is taken from the list just stored, before the grid is rebuilt
            // from it.
            nPatientCount=aXMDPatientList.Count;
            ToolTipService.SetToolTip(tbFilter, "Total Patient: " + nPatientCount.ToString());
            ShowXMDPatientList(lvPatientList);
        }
        public void PatientGetCure(int iID, string sBegDate,string sEndDate)
        {
           // Empty date strings are passed when a patient is selected, and the result replaces the
           // previous patient's cure list.
           aXMDPatientCureList=WelnoLio.CoreBT.BPXMDCureMgr.FindByID(iID, sBegDate, sEndDate);
           ShowXMDPatientCureList(lvPatientCureList);
        }
        // Save
        public void SavePatient(Com.Torvilio.Patient_WCF.XMDPatient aPatient)
       {
            WelnoLio.CoreBT.BPXMDPatientMgr.Save(aPatient);
       }

        /// <summary>
        /// Rebuilds the patient grid from aXMDPatientList. ItemsSource is set to null before the
        /// shared List is cleared and refilled. A plain List raises no change notifications, so
        /// detaching it and setting it again is what makes the grid show the new rows.
        /// </summary>
        private void ShowXMDPatientList(DataGrid dg)
        {
            if(dg.AutoGenerateColumns)dg.AutoGenerateColumns = false;
            // The row list is created once and reused. Clearing it while the grid still pointed at
            // it would leave the grid out of step, which is why ItemsSource is detached first.
            if (xLVPatientList==null)xLVPatientList = new List<LVPATIENTLISTDATA>();
            dg.SelectedItem = null;
            dg.ItemsSource = null;
            xLVPatientList.Clear();
            if (aXMDPatientList!=null)
            {
              
                foreach (XMDPatient p in aXMDPatientList)
                {
                    LVPATIENTLISTDATA oPatient = new LVPATIENTLISTDATA();
                    oPatient.Age = p.Age;
                    oPatient.ID = p.ID;
                    oPatient.Name = p.Name;
                    oPatient.Sex = p.Sex;
                    oPatient.IDX = p.IDX;
                    xLVPatientList.Add(oPatient);
                }
            }
            
            // No row is selected after a refresh, so Prev starts disabled. Next is enabled when
            // there are two or more rows.
            btnPrev.IsEnabled = false;
            if (xLVPatientList.Count > 1)
                btnNext.IsEnabled = true;
            else
                btnNext.IsEnabled = false;

           
            // Columns are built only on the first call; later refreshes keep the existing columns
            // and only swap the rows.
            if (dg.Columns.Count <=0)
            {
                dg.Columns.Clear();
                DataGridTextColumn c1 = new DataGridTextColumn();
                c1.Header = RS_ChineseMDS.RS_GID;
                c1.FontFamily = GlobalVarX.gFontFamily;
                c1.FontSize = GlobalVarX.gFontSize;
                c1.FontWeight = GlobalVarX.gFontWeight;
                c1.Width = 40;
                c1.Binding = new System.Windows.Data.Binding("ID");
                c1.IsReadOnly = true;
                dg.Columns.Add(c1);

                DataGridTextColumn c2 = new DataGridTextColumn();
                c2.Header = RS_ChineseMDS.RS_Name;
                c2.FontFamily = GlobalVarX.gFontFamily;
                c2.FontSize = GlobalVarX.gFontSize;
                c2.FontWeight = GlobalVarX.gFontWeight;
                c2.Width = 96;
                c2.Binding = new System.Windows.Data.Binding("Name");
                c2.IsReadOnly = true;
                dg.Columns.Add(c2);

                DataGridTextColumn c3 = new DataGridTextColumn();
                c3.Header = RS_ChineseMDS.RS_Sex;
                c3.FontFamily = GlobalVarX.gFontFamily;
                c3.FontSize = GlobalVarX.gFontSize;
                c3.FontWeight = GlobalVarX.gFontWeight;
                c3.Width = 40;
                c3.Binding = new System.Windows.Data.Binding("Sex");
                c3.IsReadOnly = true;
                dg.Columns.Add(c3);

                DataGridTextColumn c4 = new DataGridTextColumn();
                c4.Header = RS_ChineseMDS.RS_Age;
                c4.FontFamily = GlobalVarX.gFontFamily;
                c4.FontSize = GlobalVarX.gFontSize;
                c4.FontWeight = GlobalVarX.gFontWeight;
                c1.IsReadOnly = true;
                c4.Width = 25;
                c4.Binding = new System.Windows.Data.Binding("Age");
                c4.IsReadOnly = true;
                dg.Columns.Add(c4);
              

                DataGridTextColumn c5 = new DataGridTextColumn();
                c5.Header = RS_ChineseMDS.RS_IDX;
                c5.FontFamily = GlobalVarX.gFontFamily;
                c5.FontSize =  GlobalVarX.gFontSize;
                c5.FontWeight = GlobalVarX.gFontWeight;
                c5.Width = 40;
                // The IDX column is hidden. Selection handling reads IDX from the row object
                // itself, not from the grid cell.
                c5.Visibility = Visibility.Collapsed;
                c5.Binding = new System.Windows.Data.Binding("IDX");
                c5.IsReadOnly = true;
                dg.Columns.Add(c5);

            }
            
            // SelectedItem is cleared again after binding so that no row is picked automatically.
            dg.ItemsSource = xLVPatientList;
            dg.SelectedItem = null;
        }
        /// <summary>
        /// Rebuilds the cure grid the same way as the patient grid: detach, refill the shared row
        /// list, build columns once, then reattach.
        /// </summary>
        private void ShowXMDPatientCureList(DataGrid dg)
        {
            if (dg.AutoGenerateColumns)dg.AutoGenerateColumns = false;
            dg.SelectedItem = null;
            dg.ItemsSource = null;

            if (xLVPatientCureList == null)
                xLVPatientCureList = new List<LVPATIENTCURELISTDATA>();
            xLVPatientCureList.Clear();
            if (aXMDPatientCureList != null)
            {
                foreach (XMDCure p in aXMDPatientCureList)
                {
                    LVPATIENTCURELISTDATA oCure = new LVPATIENTCURELISTDATA();
                    oCure.ID = p.ID;
                    oCure.IDX = p.IDX;
                    oCure.Seq = p.Seq;
                    // VisitDate is turned into text with ToString, so the grid shows it in the
                    // current culture's format.
                    oCure.VisitDate = p.VisitDate.ToString();
                    oCure.Tongue = p.Tongue;
                    oCure.Pulse = p.Pulse;
                    oCure.History =p.History;
                    xLVPatientCureList.Add(oCure);
                }
            }

            if (dg.Columns.Count <= 0)
            {
                dg.Columns.Clear();
                // The grid-level font is set here as well as on each column, which also covers any
                // text the grid draws outside the columns.
                dg.FontFamily = GlobalVarX.gFontFamily;
                dg.FontSize = GlobalVarX.gFontSize;
                dg.FontWeight = GlobalVarX.gFontWeight;

                DataGridTextColumn c1 = new DataGridTextColumn();
                c1.Header = RS_ChineseMDS.RS_GID;
                c1.FontFamily = GlobalVarX.gFontFamily;
                c1.FontSize = GlobalVarX.gFontSize;
                c1.FontWeight = GlobalVarX.gFontWeight;
                c1.Width = 40;
                c1.Binding = new System.Windows.Data.Binding("ID");
                c1.IsReadOnly = true;
                dg.Columns.Add(c1);

                DataGridTextColumn c1x = new DataGridTextColumn();
                c1x.Header = RS_ChineseMDS.RS_Seq;
                c1x.FontFamily = GlobalVarX.gFontFamily;
                c1x.FontSize = GlobalVarX.gFontSize;
                c1x.FontWeight = GlobalVarX.gFontWeight;
                c1x.Width = 40;
                c1x.Binding = new System.Windows.Data.Binding("Seq");
                c1x.IsReadOnly = true;
                dg.Columns.Add(c1x);


                DataGridTextColumn c2 = new DataGridTextColumn();
                c2.Header = RS_ChineseMDS.RS_Date;
                c2.FontFamily = GlobalVarX.gFontFamily;
                c2.FontSize = GlobalVarX.gFontSize;
                c2.FontWeight = GlobalVarX.gFontWeight;
                c2.Width = 100;
                c2.Binding = new System.Windows.Data.Binding("VisitDate");
                c2.IsReadOnly = true;
                dg.Columns.Add(c2);

                DataGridTextColumn c3 = new DataGridTextColumn();
                c3.Header = RS_ChineseMDS.RS_Pulse;
                c3.FontFamily = GlobalVarX.gFontFamily;
                c3.FontSize = GlobalVarX.gFontSize;
                c3.FontWeight = GlobalVarX.gFontWeight;
                c3.Width = 40;
                c3.Binding = new System.Windows.Data.Binding("Pulse");
                c3.IsReadOnly = true;
                dg.Columns.Add(c3);

                DataGridTextColumn c4 = new DataGridTextColumn();
                c4.Header = RS_ChineseMDS.RS_Tongue;
                c4.FontFamily = GlobalVarX.gFontFamily;
                c4.FontSize = GlobalVarX.gFontSize;
                c4.FontWeight = GlobalVarX.gFontWeight;
                c4.Width = 300;
                c4.Binding = new System.Windows.Data.Binding("Tongue");
                c4.IsReadOnly = true;
                dg.Columns.Add(c4);

                DataGridTextColumn c5 = new DataGridTextColumn();
                c5.Header = RS_ChineseMDS.RS_PatHistory;
                c5.FontFamily = GlobalVarX.gFontFamily;
                c5.FontSize = GlobalVarX.gFontSize;
                c5.FontWeight = GlobalVarX.gFontWeight;
                c5.Width = 400;
                c5.Binding = new System.Windows.Data.Binding("History");
                c5.IsReadOnly = true;
                dg.Columns.Add(c5);

                DataGridTextColumn c6 = new DataGridTextColumn();
                c6.Header = RS_ChineseMDS.RS_IDX;
                c6.FontFamily = GlobalVarX.gFontFamily;
                c6.FontSize = GlobalVarX.gFontSize;
                c6.FontWeight = GlobalVarX.gFontWeight;
                c6.Width = 40;
                c6.Visibility = Visibility.Collapsed;
                c6.Binding = new System.Windows.Data.Binding(RS_ChineseMDS.RS_IDX);
                c6.IsReadOnly = true;
                dg.Columns.Add(c6);

                
            }
            dg.ItemsSource = xLVPatientCureList;

            // Unlike the patient grid, the first cure row is selected when rows exist. Setting
            // SelectedIndex raises SelectionChanged, so the cure details can follow without a
            // click.
            if (xLVPatientCureList != null && xLVPatientCureList.Count > 0)
                dg.SelectedIndex = 0;
            else
                dg.SelectedItem = null;
            // UpdateLayout forces the layout pass now, so the grid's rows are laid out before this
            // method returns.
            dg.UpdateLayout();
        }
        /// <summary>
        /// A null patient clears every detail box. Otherwise the boxes are filled and the patient's
        /// cures are queried. The null branch leaves the cure grid as it was.
        /// </summary>
        private void ShowMDPatientUI(XMDPatient aPatient)
        {
            if (aPatient == null)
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

            }
            else
            {
                tbIDX.Text = aPatient.IDX.ToString();
                // A zero ID or Age is shown as an empty box, and SaveMDPatientUI skips empty
                // boxes, so zero survives a display-and-save round trip.
                if (aPatient.ID!=0) 
                tbID.Text = aPatient.ID.ToString();
                else
                   tbID.Text = "";
                tbCase.Text = aPatient.PCase;
                tbName.Text = aPatient.Name;
                tbSex.Text = aPatient.Sex;
                tbBirthDay.Text = aPatient.BirthDay;
                if (aPatient.Age!=0)
                tbAge.Text = aPatient.Age.ToString();
                else
                   tbAge.Text = "";
                tbAddress.Text = aPatient.Address;
                tbPhone.Text = aPatient.Phone;
                tbNote.Text = aPatient.Note;
                // Queries cures by the patient's ID, not by IDX, with no date limits, and redraws
                // lvPatientCureList.
                PatientGetCure(aPatient.ID, "", "");
            }
        }
        /// <summary>
        /// Linear search of the current cure list. It returns the first cure whose IDX matches, or
        /// null when none does.
        /// </summary>
        private XMDCure oFindXMDCureByIDX(int iIdx)
        {
            foreach (XMDCure oCure in aXMDPatientCureList)
            {
                if (oCure.IDX == iIdx)
                    return oCure;
            }
            return null;
        }

        /// <summary>
        /// Same pattern as ShowMDPatientUI: null clears all cure boxes, and zero ID, Seq or
        /// Doctor_IDX show as empty.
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
                // The patient name is copied from tbName, not from the cure record, so it is
                // correct only while the matching patient's details are on screen.
                tbPatient.Text = tbName.Text;
                if (aCure.ID != 0) 
                    tbIDCure.Text = aCure.ID.ToString();
                else
                    tbIDCure.Text = "";
                tbVisitDate.Text = aCure.VisitDate.ToString();
                if (aCure.Seq!=0) 
                tbSeq.Text = aCure.Seq.ToString();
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
                if (aCure.Doctor_IDX!=0) 
                 tbDoctor_IDX.Text = aCure.Doctor_IDX.ToString();
                else
                tbDoctor_IDX.Text = "";

  
            }
      
        }
        /// <summary>
        /// iopt 1 builds a new record with IDX 0. Any other value keeps the IDX from tbIDX, and an
        /// empty box also gives 0. Empty text boxes leave their properties at the type's default
        /// values.
        /// </summary>
        private void SaveMDPatientUI(int iopt)
        {
            XMDPatient aPatient = new XMDPatient();
          if (iopt == 1)
          {
            aPatient.IDX = 0;  
          }
          else
          {
            // Edit 
            if (tbIDX.Text != "")
                aPatient.IDX = Int32.Parse(tbIDX.Text.Trim());
            else
                aPatient.IDX = 0;
          }

          // Int32.Parse throws FormatException on non-numeric text, so a value such as "12a" in
          // the ID, Age or IDX box stops the save with an exception.
          if (tbID.Text != "") aPatient.ID = Int32.Parse(tbID.Text.Trim());
          if (tbCase.Text != "") aPatient.PCase = tbCase.Text.Trim();
          if (tbName.Text != "") aPatient.Name = tbName.Text.Trim();
          if (tbSex.Text != "") aPatient.Sex = tbSex.Text.Trim();
          if (tbBirthDay.Text != "") aPatient.BirthDay = tbBirthDay.Text.Trim();
          if (tbAge.Text != "") aPatient.Age =Int32.Parse(tbAge.Text.Trim());
          if (tbAddress.Text != "") aPatient.Address = tbAddress.Text.Trim();
          if (tbPhone.Text != "") aPatient.Phone = tbPhone.Text.Trim();
          if (tbNote.Text != "") aPatient.Note =tbNote.Text.Trim();
          // The record goes straight to the manager. The grids are not refreshed here, so the list
          // shows old data until the next Go.
          SavePatient(aPatient);
        }
    
 
        private void lvPatientList_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            // While GlobalVarX.tp.iSelectAble is 0, selection changes are ignored and the details
            // keep their current content. A null selection, as happens during a grid refresh, is
            // also ignored.
            if (GlobalVarX.tp.iSelectAble == 0 || lvPatientList.SelectedItem == null)
                return;

            LVPATIENTLISTDATA sPatient = (LVPATIENTLISTDATA)lvPatientList.SelectedItem;
            // The row's IDX maps it back to the full record in aXMDPatientList. If there is no
            // match, null is passed on and the detail boxes are cleared.
            XMDPatient oPatient = oFindXMDPatientByIDX(sPatient.IDX);
            ShowMDPatientUI(oPatient);
        }
        /// <summary>
        /// Linear search for the first patient with the given IDX; it returns null when no record
        /// matches.
        /// </summary>
        private XMDPatient oFindXMDPatientByIDX(int iIDX)
        {
            foreach (XMDPatient oPat in aXMDPatientList)
            {
                if (oPat.IDX == iIDX)
                    return oPat;
            }
            return null;

        }

 
        private void btnPatientCure_Click(object sender, RoutedEventArgs e)
        {
        }
    

        private void btnGo_Click(object sender, RoutedEventArgs e)
        {
            FetchPatientList();
        }

        /// <summary>
        /// Moves the selection down one row and sets both buttons from the new position. For
        /// example, with 3 rows and no selection (index -1), the first press selects index 0,
        /// leaves Next on because 0 is not 2, and turns Prev off because 0 is not above 0.
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
           if (lvPatientList.SelectedIndex < xLVPatientList.Count - 1)
            {
                // Changing SelectedIndex raises the grid's selection event, so the details follow
                // the button as they would a click.
                lvPatientList.SelectedIndex++;
                if (lvPatientList.SelectedIndex == xLVPatientList.Count - 1)
                    btnNext.IsEnabled = false;
                else
                    btnNext.IsEnabled = true;
                if (lvPatientList.SelectedIndex > 0)
                    btnPrev.IsEnabled = true;
                else
                    btnPrev.IsEnabled = false;

                // Scrolls so the newly selected row is visible, using the first column as the
                // horizontal anchor.
                lvPatientList.ScrollIntoView(lvPatientList.SelectedItem, this.lvPatientList.Columns[0]);
            }
        }
      


        /// <summary>
        /// Mirror of btnNext_Click. For example, with 3 rows at index 2, a press moves to 1 and
        /// enables both buttons; a second press reaches 0 and disables Prev.
        /// </summary>
        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            if (lvPatientList.SelectedIndex > 0)
            {
                lvPatientList.SelectedIndex--;
                if (lvPatientList.SelectedIndex == 0)
                    btnPrev.IsEnabled = false;
                else
                    btnPrev.IsEnabled = true;
                if (lvPatientList.SelectedIndex == xLVPatientList.Count - 1)
                    btnNext.IsEnabled = false;
                else
                    btnNext.IsEnabled = true;

                lvPatientList.ScrollIntoView(lvPatientList.SelectedItem, this.lvPatientList.Columns[0]);
            }
        }

        /// <summary>
        /// Sets label texts from the RS_ChineseMDS resource strings, with a colon appended to each
        /// field label.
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
               labelGID.Text = RS_ChineseMDS.RS_GID;
               labelGIDX.Text = RS_ChineseMDS.RS_GID;


               labelChineseMDX.Text = RS_ChineseMDS.RS_ChineseMD+ ":";
               labelMDDiagX.Text = RS_ChineseMDS.RS_ChineseMDDiag + ":";
               labelCurHandleX.Text = RS_ChineseMDS.RS_CurrentHandle + ":";
               labelWestMDDiagX.Text = RS_ChineseMDS.RS_WesternMDDiag + ":";
               labeCurePlanX.Text = RS_ChineseMDS.RS_CurePlan + ":";
               labelCureMethodX.Text = RS_ChineseMDS.RS_CureMethod + ":";
               labelSymptom.Text = RS_ChineseMDS.RS_Symptom + ":";
               labelFutureX.Text = RS_ChineseMDS.RS_Future + ":";
               labelAllergyX.Text = RS_ChineseMDS.RS_Allergy + ":";
               labelPulseX.Text = RS_ChineseMDS.RS_Pulse + ":";
               labelTongueX.Text = RS_ChineseMDS.RS_Tongue + ":";
               labelMainDespX.Text = RS_ChineseMDS.RS_MainDesp + ":";
               labelPDrugX.Text = RS_ChineseMDS.RS_PDrug + ":";
               labelSeqX.Text = RS_ChineseMDS.RS_Seq + ":";
               labelPatHistoryX.Text = RS_ChineseMDS.RS_PatHistory + ":";
               labelDateX.Text = RS_ChineseMDS.RS_Date + ":";
               labelChemCheck.Text = RS_ChineseMDS.RS_ChemCheck + ":";
               labelIDXX.Text = RS_ChineseMDS.RS_IDX + ":";
               labelPhyExam.Text = RS_ChineseMDS.RS_PhysicalExam + ":";
               LabelNoteX.Text = RS_ChineseMDS.RS_NoteX + ":";
               labelPatientNameX.Text = RS_ChineseMDS.RS_Patient + ":";


        }

        private void tbDrug_MouseClick(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Fires on a click and on the automatic first-row selection after a cure refresh. A null
        /// selection, which happens while the grid is rebuilt, is skipped.
        /// </summary>
        private void lvPatientCureList_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lvPatientCureList.SelectedItem == null)
                return;

            LVPATIENTCURELISTDATA sCure = (LVPATIENTCURELISTDATA)lvPatientCureList.SelectedItem;
            // Looks up the cure by the row's IDX in aXMDPatientCureList. No match passes null, and
            // the cure boxes are cleared.
            XMDCure oCure= oFindXMDCureByIDX(sCure.IDX);
            ShowPatientCureUI(oCure);
        }

        private void labFilter_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The dialog opens with the current trimmed filter text. Its Owner is set to
            // GlobalVarX.tp so the dialog belongs to that window.
            PatientFilter pf = new PatientFilter(tbFilter.Text.Trim());
            pf.Owner = GlobalVarX.tp;
             // ShowDialog returns a nullable bool, and only true copies the dialog's sFilter back.
             // The new filter is only written to the box; the list is not re-queried until Go is
             // pressed.
             if (pf.ShowDialog() == true)
            {
                tbFilter.Text = pf.sFilter;
            }

        }

    }
}
