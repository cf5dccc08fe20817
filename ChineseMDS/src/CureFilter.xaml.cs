using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WelnoLio.CoreBT;
using WelnoLio.CoreVM;
using Com.Torvilio.Drug_WCF;

namespace ChineseMDS
{
    /// <summary>
    /// CureFilter.xaml 的交互逻辑
    /// </summary>
    public partial class CureFilter : Window
    {
        public string ServiceError = "";
        public string sFilter = string.Empty;
        public ObservableCollection<XQueryFilter> aQueryFilterList = new ObservableCollection<XQueryFilter>();
        public XQueryFilter aQueryFilter = new XQueryFilter();
        private bool bSaved = false;

        public CureFilter()
        {
            InitializeComponent();
            SetStaticFields();
            ShowQueryList();
        }

        public CureFilter(string _filter)
        {
            InitializeComponent();
            SetStaticFields();
            // sFilter is assigned before the list loads, and nothing else in this class reads it.
            sFilter = _filter;
            ShowQueryList();
        }

        public void SetStaticFields()
        {
            btnQOk.Content = RS_ChineseMDS.RS_Put;

            labGeneral.Text = RS_ChineseMDS.RS_Filter + ":";
            labelQ22.Text = RS_ChineseMDS.RS_IDX + ":";
            labelQ9.Text = RS_ChineseMDS.RS_Symptom + ":";
            labelQ11.Text = RS_ChineseMDS.RS_CurrentHandle + ":";
            labelQ15.Text = RS_ChineseMDS.RS_Future + ":";
            labelQ5.Text = RS_ChineseMDS.RS_MainDesp + ":";
            labelQ13.Text = RS_ChineseMDS.RS_WesternMDDiag + ":";
            labelQ8.Text = RS_ChineseMDS.RS_Allergy + ":";
            labelQ12.Text = RS_ChineseMDS.RS_ChineseMDDiag + ":";
            labelQ14.Text = RS_ChineseMDS.RS_CureMethod + ":";
            labelQ10.Text = RS_ChineseMDS.RS_CurePlan + ":";
            labelQ21.Text = RS_ChineseMDS.RS_NoteX + ":";
            labelQ19.Text = RS_ChineseMDS.RS_ChemCheck + ":";
            // others
            tabPage2.Header = RS_ChineseMDS.RS_Others;
            labelQ17.Text = RS_ChineseMDS.RS_PatHistory + ":";
            labelQ20.Text = RS_ChineseMDS.RS_PDrug + ":";
            labelQ2.Text = RS_ChineseMDS.RS_ID + ":";
            labelQ6.Text = RS_ChineseMDS.RS_Tongue + ":";
            labelQ4.Text = RS_ChineseMDS.RS_Seq + ":";
            labelQ7.Text = RS_ChineseMDS.RS_Pulse + ":";
            labelQ18.Text = RS_ChineseMDS.RS_PhysicalExam + ":";
            labelQ3.Text = RS_ChineseMDS.RS_Date + ":";
            labelQ16.Text = RS_ChineseMDS.RS_DoctorIDX +":";
            tabPage1.Header = RS_ChineseMDS.RS_GeneralContent;
            btnQDelete.Content = RS_ChineseMDS.RS_Delete;
            btnQSave.Content = RS_ChineseMDS.RS_Save;

        }

        private void ShowQueryList()
        {
            // "MDCure" is the filter type key. It must match the QType set in MakeQueryFilter and
            // the type passed to SaveQueryFilter2, or saved filters will not appear in this list.
            aQueryFilterList = QueryFilter_SF.ShowQueryFilterList("MDCure", cbQueryList);
            ShowXQueryFilterList(cbQueryList);
        }

        private void ShowXQueryFilterList(ComboBox cb)
        {
            cb.Items.Clear();
            // A null list from the service leaves the combo empty instead of throwing.
            if (aQueryFilterList == null) { return; }
            foreach (XQueryFilter aux in aQueryFilterList)
            {
                WHelper.AddComboBoxItem(ref cb, aux.IDX.ToString() + ": " + aux.QName);
            }
        }

        private void Save()
        {
            bSaved = false;
            // An empty name stops the save. A name made only of spaces passes this check and is
            // then trimmed to empty by MakeQueryFilter.
            if (tbQQName.Text == "") MessageBox.Show("Must give the Query Filter Name");
            else
            {
                // Saving passes the name, query string and flags both as separate arguments and
                // inside the filter object.
                aQueryFilter = MakeQueryFilter();
                if (QueryFilter_SF.SaveQueryFilter2("MDCure", aQueryFilter.QName, aQueryFilter.QString, aQueryFilter.AndOr, aQueryFilter))
                {
                    bSaved = true;
                    // The combo is rebuilt only when the save reports success, so a failed save
                    // leaves the old list showing.
                    ShowQueryList();
                }
            }
        }

        /// <summary>
        /// Builds a new filter from the form and replaces aQueryFilter. An empty IDX box gives 0;
        /// other non-numeric text makes int.Parse throw.
        /// </summary>
        public XQueryFilter MakeQueryFilter()
        {
            aQueryFilter = new XQueryFilter();
            if (tbQIDX.Text != "") aQueryFilter.IDX = int.Parse(tbQIDX.Text.Trim());
            else aQueryFilter.IDX = 0;

            aQueryFilter.QName = tbQQName.Text.Trim();

            // Field order here must match the read-back order in cbQueryList_SelectedIndexChanged
            // and the flag positions in SaveAndOrCheckBox. The name is repeated as the first slot,
            // so a filter named "A" with only the ID field set to "7" gives "A|7|" followed by 19
            // more empty slots.
            string aux = tbQQName.Text.Trim() + "|" +
                              tbQID.Text.Trim() + "|" +
                              tbQVisitDate.Text.Trim() + "|" +
                              tbQSeq.Text.Trim() + "|" +
                              tbQMainApply.Text.Trim() + "|" +
                              tbQHistory.Text.Trim() + "|" +
                              tbQPhysicalExam.Text.Trim() + "|" +
                              tbQTongue.Text.Trim() + "|" +
                              tbQPulse.Text.Trim() + "|" +
                              tbQAllergy.Text.Trim() + "|" +
                              tbQChemCheck.Text.Trim() + "|" +
                              tbQSymptom.Text.Trim() + "|" +
                              tbQCurePlan.Text.Trim() + "|" +
                              tbQCurrentHandle.Text.Trim() + "|" +
                              tbQChineseMDDiag.Text.Trim() + "|" +
                              tbQWesternMDDiag.Text.Trim() + "|" +
                              tbQCureMethod.Text.Trim() + "|" +
                              tbQDrug.Text.Trim() + "|" +
                              tbQFuture.Text.Trim() + "|" +
                              tbQNote.Text.Trim() + "|" +
                              tbQDoctor_IDX.Text.Trim();

                              
            // SaveAndOrCheckBox writes AndOr onto the new aQueryFilter created above. AndOr is
            // assigned again below from its return value, which gives the same string.
            string aux1 = SaveAndOrCheckBox();
            aQueryFilter.QType = "MDCure";
            aQueryFilter.AndOr = aux1;
            aQueryFilter.QString = aux;
            aQueryFilter.XCurrent = 1;
            aQueryFilter.XStatus = 2;
            return aQueryFilter;
        }

        private string SaveAndOrCheckBox()
        {
            // AndOr is a fixed 128-character string of '0'/'1'. Only positions 0 to 19 are used,
            // one per field, in the same order as the QString fields after the name. Checking ID
            // and Drug gives '1' at index 0 and 16 and '0' everywhere else.
            char[] Test = new char[128];
            for (int i = 0; i < 128; i++) Test[i] = '0';

            if (ckID.IsChecked == true) Test[0] = '1';
            if (ckVisitDate.IsChecked == true) Test[1] = '1';
            if (ckSeq.IsChecked == true) Test[2] = '1';
            if (ckMainApply.IsChecked == true) Test[3] = '1';
            if (ckHistory.IsChecked == true) Test[4] = '1';
            if (ckPhysicalExam.IsChecked == true) Test[5] = '1';
            if (ckTongue.IsChecked == true) Test[6] = '1';
            if (ckPulse.IsChecked == true) Test[7] = '1';
            if (ckAllergy.IsChecked == true) Test[8] = '1';
            if (ckChemCheck.IsChecked == true) Test[9] = '1';
            if (ckSymptom.IsChecked == true) Test[10] = '1';
            if (ckCurePlan.IsChecked == true) Test[11] = '1';
            if (ckCurrentHandle.IsChecked == true) Test[12] = '1';
            if (ckChineseMDDiag.IsChecked == true) Test[13] = '1';
            if (ckWesternMDDiag.IsChecked == true) Test[14] = '1';
            if (ckCureMethod.IsChecked == true) Test[15] = '1';
            if (ckDrug.IsChecked == true) Test[16] = '1';
            if (ckFuture.IsChecked == true) Test[17] = '1';
            if (ckNote.IsChecked == true) Test[18] = '1';
            if (ckDoctor_IDX.IsChecked == true) Test[19] = '1';

            aQueryFilter.AndOr = XStr.CharArray2String(Test);
            return aQueryFilter.AndOr;
        }

        private string ShowAndOrCheckBox()
        {
            // Indexes the stored string directly with no padding, so an AndOr shorter than 20
            // characters throws here and a null AndOr throws on ToCharArray. The padded reader in
            // cbQueryList_SelectedIndexChanged handles those cases.
            char[] TestC = aQueryFilter.AndOr.ToCharArray();

            if (TestC[0] == '1') ckID.IsChecked = true;
            else ckID.IsChecked = false;
            if (TestC[1] == '1') ckVisitDate.IsChecked = true;
            else ckVisitDate.IsChecked = false;
            if (TestC[2] == '1') ckSeq.IsChecked = true;
            else ckSeq.IsChecked = false;
            if (TestC[3] == '1') ckMainApply.IsChecked = true;
            else ckMainApply.IsChecked = false;
            if (TestC[4] == '1') ckHistory.IsChecked = true;
            else ckHistory.IsChecked = false;
            if (TestC[5] == '1') ckPhysicalExam.IsChecked = true;
            else ckPhysicalExam.IsChecked = false;
            if (TestC[6] == '1') ckTongue.IsChecked = true;
            else ckTongue.IsChecked = false;
            if (TestC[7] == '1') ckPulse.IsChecked = true;
            else ckPulse.IsChecked = false;
            if (TestC[8] == '1') ckAllergy.IsChecked = true;
            else ckAllergy.IsChecked = false;
            if (TestC[9] == '1') ckChemCheck.IsChecked = true;
            else ckChemCheck.IsChecked = false;
            if (TestC[10] == '1') ckSymptom.IsChecked = true;
            else ckSymptom.IsChecked = false;
            if (TestC[11] == '1') ckCurePlan.IsChecked = true;
            else ckCurePlan.IsChecked = false;
            if (TestC[12] == '1') ckCurrentHandle.IsChecked = true;
            else ckCurrentHandle.IsChecked = false;
            if (TestC[13] == '1') ckChineseMDDiag.IsChecked = true;
            else ckChineseMDDiag.IsChecked = false;
            if (TestC[14] == '1') ckWesternMDDiag.IsChecked = true;
            else ckWesternMDDiag.IsChecked = false;
            if (TestC[15] == '1') ckCureMethod.IsChecked = true;
            else ckCureMethod.IsChecked = false;
            if (TestC[16] == '1') ckDrug.IsChecked = true;
            else ckDrug.IsChecked = false;
            if (TestC[17] == '1') ckFuture.IsChecked = true;
            else ckFuture.IsChecked = false;
            if (TestC[18] == '1') ckNote.IsChecked = true;
            else ckNote.IsChecked = false;
            if (TestC[19] == '1') ckDoctor_IDX.IsChecked = true;
            else ckDoctor_IDX.IsChecked = false;

            return null;
        }

        private void btnQDelete_Click(object sender, RoutedEventArgs e)
        {
            if (tbQIDX.Text.Trim() == "") return;
            if (MessageBox.Show("Are you sure of deleting " + tbQIDX.Text.Trim(), "Confirmation", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Deletion acts on the IDX typed in the box, not on the combo selection. The list
                // is not refreshed afterwards, so the deleted entry stays visible until the next
                // reload.
                XQueryFilterMgr.Delete(int.Parse(tbQIDX.Text.Trim()), true);
            }
        }

        private void btnQSave_Click(object sender, RoutedEventArgs e)
        {
           Save();
        }

        private void btnQNext_Click(object sender, RoutedEventArgs e)
        {
            int nIndex;
            nIndex = cbQueryList.SelectedIndex + 1;
            if (nIndex < cbQueryList.Items.Count)
            {
                ComboBoxItem item1 = cbQueryList.Items[nIndex] as ComboBoxItem;
                // Combo items carry the text "IDX: QName", so the number before the first ':' is
                // the filter key. For example "12: Cough" gives key 12.
                string[] aux = item1.Content.ToString().Split(':');
                int IDX = int.Parse(aux[0].Trim());
                aQueryFilter = XQueryFilterMgr.Find(IDX);
                cbQueryList.SelectedIndex = nIndex;
            }
            // Button states come from nIndex even when no move happened. Past the last item, Next
            // is disabled and Prev stays enabled.
            if (nIndex > 0) btnQPrev.IsEnabled = true;
            else btnQPrev.IsEnabled = false;
            if (nIndex < cbQueryList.Items.Count - 1) btnQNext.IsEnabled = true;
            else btnQNext.IsEnabled = false;
        }

        private void btnQPrev_Click(object sender, RoutedEventArgs e)
        {
            int nIndex;
            nIndex = cbQueryList.SelectedIndex - 1;
            if (nIndex >= 0)
            {
                ComboBoxItem item1 = cbQueryList.Items[nIndex] as ComboBoxItem;
                string[] aux = item1.Content.ToString().Split(':');
                int IDX = int.Parse(aux[0].Trim());
                aQueryFilter = XQueryFilterMgr.Find(IDX);
                cbQueryList.SelectedIndex = nIndex;
            }
            if (nIndex > 0) btnQPrev.IsEnabled = true;
            else btnQPrev.IsEnabled = false;
            if (nIndex < cbQueryList.Items.Count - 1) btnQNext.IsEnabled = true;
            else btnQNext.IsEnabled = false;
        }

        private void btnQOk_Click(object sender, RoutedEventArgs e)
        {
            // The dialog closes with DialogResult true only when Save() stored the filter;
            // otherwise it stays open.
            Save();
            if (!bSaved) return;
            this.DialogResult = true;
            this.Close();
        }

        private void btnQClose_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void cbQueryList_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            // Also returns when Items.Clear() in ShowXQueryFilterList empties the selection.
            if (cbQueryList.SelectedItem == null) return;
            ComboBoxItem item1 = (ComboBoxItem)cbQueryList.SelectedItem;
            string[] outp;
            outp = item1.Content.ToString().Split(':');
            // Not trimmed, but int.Parse accepts the surrounding whitespace that AddComboBoxItem's
            // "IDX: name" format leaves.
            int Query_IDX = int.Parse(outp[0]);

            aQueryFilter = XQueryFilterMgr.Find(Query_IDX);
            // A missing record or an IDX of 0 or less leaves the form unchanged, even though
            // aQueryFilter has already been replaced.
            if (aQueryFilter != null && aQueryFilter.IDX > 0)
            {
                // QString layout: QName first, then the 20 field texts in the order
                // MakeQueryFilter joins them, so slot k+1 holds the text for flag k. The array
                // indexing throws IndexOutOfRangeException if a stored string has fewer than 21
                // '|'-separated parts. Any '|' typed inside a field shifts every later slot by
                // one.
                int l = 0;
                string[] aux = aQueryFilter.QString.Split('|');
                tbQQName.Text = aux[l++].Trim();
                tbQID.Text = aux[l++].Trim();
                tbQVisitDate.Text = aux[l++].Trim();
                tbQSeq.Text = aux[l++].Trim();
                tbQMainApply.Text = aux[l++].Trim();
                tbQHistory.Text = aux[l++].Trim();
                tbQPhysicalExam.Text = aux[l++].Trim();
                tbQTongue.Text = aux[l++].Trim();
                tbQPulse.Text = aux[l++].Trim();
                tbQAllergy.Text = aux[l++].Trim();
                tbQChemCheck.Text = aux[l++].Trim();
                tbQSymptom.Text = aux[l++].Trim();
                tbQCurePlan.Text = aux[l++].Trim();
                tbQCurrentHandle.Text = aux[l++].Trim();
                tbQChineseMDDiag.Text = aux[l++].Trim();
                tbQWesternMDDiag.Text = aux[l++].Trim();
                tbQCureMethod.Text = aux[l++].Trim();
                tbQDrug.Text = aux[l++].Trim();
                tbQFuture.Text = aux[l++].Trim();
                tbQNote.Text = aux[l++].Trim();
                tbQDoctor_IDX.Text = aux[l++].Trim();

                // The stored flag string is copied onto a 128-character '0' buffer, so a short or
                // null AndOr reads as all flags off. An AndOr longer than 128 characters would
                // overrun the buffer.
                char[] Test = new char[128];
                for (int i = 0; i < 128; i++) Test[i] = '0';
                if (aQueryFilter.AndOr != null)
                {
                    char[] Test1 = aQueryFilter.AndOr.ToCharArray();
                    for (int i = 0; i < Test1.Length; i++)
                        Test[i] = Test1[i];
                }

                l = 0;
                if (Test[l++] == '1') ckID.IsChecked = true;
                else ckID.IsChecked = false;
                if (Test[l++] == '1') ckVisitDate.IsChecked = true;
                else ckVisitDate.IsChecked = false;
                if (Test[l++] == '1') ckSeq.IsChecked = true;
                else ckSeq.IsChecked = false;
                if (Test[l++] == '1') ckMainApply.IsChecked = true;
                else ckMainApply.IsChecked = false;
                if (Test[l++] == '1') ckHistory.IsChecked = true;
                else ckHistory.IsChecked = false;
                if (Test[l++] == '1') ckPhysicalExam.IsChecked = true;
                else ckPhysicalExam.IsChecked = false;
                if (Test[l++] == '1') ckTongue.IsChecked = true;
                else ckTongue.IsChecked = false;
                if (Test[l++] == '1') ckPulse.IsChecked = true;
                else ckPulse.IsChecked = false;
                if (Test[l++] == '1') ckAllergy.IsChecked = true;
                else ckAllergy.IsChecked = false;
                if (Test[l++] == '1') ckChemCheck.IsChecked = true;
                else ckChemCheck.IsChecked = false;
                if (Test[l++] == '1') ckSymptom.IsChecked = true;
                else ckSymptom.IsChecked = false;
                if (Test[l++] == '1') ckCurePlan.IsChecked = true;
                else ckCurePlan.IsChecked = false;
                if (Test[l++] == '1') ckCurrentHandle.IsChecked = true;
                else ckCurrentHandle.IsChecked = false;
                if (Test[l++] == '1') ckChineseMDDiag.IsChecked = true;
                else ckChineseMDDiag.IsChecked = false;
                if (Test[l++] == '1') ckWesternMDDiag.IsChecked = true;
                else ckWesternMDDiag.IsChecked = false;
                if (Test[l++] == '1') ckCureMethod.IsChecked = true;
                else ckCureMethod.IsChecked = false;
                if (Test[l++] == '1') ckDrug.IsChecked = true;
                else ckDrug.IsChecked = false;
                if (Test[l++] == '1') ckFuture.IsChecked = true;
                else ckFuture.IsChecked = false;
                if (Test[l++] == '1') ckNote.IsChecked = true;
                else ckNote.IsChecked = false;
                if (Test[l++] == '1') ckDoctor_IDX.IsChecked = true;
                else ckDoctor_IDX.IsChecked = false;
            }
        }
    }
}
