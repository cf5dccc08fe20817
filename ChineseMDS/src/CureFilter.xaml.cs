/*
 * Lets the user build, save, browse and delete saved query filters of type "MDCure" in a WPF
 * dialog. Each filter is stored as a '|'-joined string of 21 trimmed text-box values (name first)
 * plus a 128-character '0'/'1' flag string from 20 check boxes. MakeQueryFilter and
 * SaveAndOrCheckBox encode the form, and cbQueryList_SelectedIndexChanged decodes a stored filter
 * back into the same controls in the same order. The combo box lists filters as "IDX: QName", and
 * the handlers that pick a filter from it recover the IDX by splitting that text on ':'. The
 * aQueryFilter field holds the filter last built or looked up and is shared by these methods,
 * while bSaved carries Save's outcome to the OK button.
 */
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
        /// <summary>
        /// Filters of type "MDCure" returned by QueryFilter_SF; replaced on each ShowQueryList call
        /// and mirrored into cbQueryList as "IDX: QName" items.
        /// </summary>
        public ObservableCollection<XQueryFilter> aQueryFilterList = new ObservableCollection<XQueryFilter>();
        /// <summary>
        /// Current filter shared across methods: rebuilt by MakeQueryFilter, replaced by each list
        /// lookup, and its AndOr is also written by SaveAndOrCheckBox.
        /// </summary>
        public XQueryFilter aQueryFilter = new XQueryFilter();
        /// <summary>
        /// Outcome of the most recent Save call; reset to false at the start of each call so the OK
        /// button never acts on an earlier success.
        /// </summary>
        private bool bSaved = false;

        /// <summary>
        /// Captions and the list are set up after InitializeComponent because both touch controls
        /// created from the XAML.
        /// </summary>
        public CureFilter()
        {
            InitializeComponent();
            SetStaticFields();
            ShowQueryList();
        }

        /// <summary>
        /// Same as the default constructor but records _filter in sFilter before the list is
        /// loaded.
        /// </summary>
        public CureFilter(string _filter)
        {
            InitializeComponent();
            SetStaticFields();
            sFilter = _filter;
            ShowQueryList();
        }

        /// <summary>
        /// Fills the visible captions from RS_ChineseMDS resource strings, adding a trailing colon
        /// to each field label; it changes nothing else on the form.
        /// </summary>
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
            // The helper receives the combo box as well as the type; the returned list is then
            // rendered by ShowXQueryFilterList, which clears and refills cbQueryList itself.
            aQueryFilterList = QueryFilter_SF.ShowQueryFilterList("MDCure", cbQueryList);
            ShowXQueryFilterList(cbQueryList);
        }

        private void ShowXQueryFilterList(ComboBox cb)
        {
            // Items are cleared first so refreshing after a save does not duplicate entries; a
            // null list leaves the box empty.
            cb.Items.Clear();
            if (aQueryFilterList == null) { return; }
            foreach (XQueryFilter aux in aQueryFilterList)
            {
                // The "IDX: QName" text is what the selection handlers rely on: they split on ':'
                // and parse the first part as the filter's IDX, e.g. "7: Cough cases" gives 7.
                WHelper.AddComboBoxItem(ref cb, aux.IDX.ToString() + ": " + aux.QName);
            }
        }

        /// <summary>
        /// Validates the name, encodes the form with MakeQueryFilter and stores it under type
        /// "MDCure"; the list is refreshed only when the store call reports success, and bSaved
        /// records that outcome for btnQOk_Click.
        /// </summary>
        private void Save()
        {
            bSaved = false;
            // An empty name stops the save with a message box and leaves bSaved false.
            if (tbQQName.Text == "") MessageBox.Show("Must give the Query Filter Name");
            else
            {
                aQueryFilter = MakeQueryFilter();
                if (QueryFilter_SF.SaveQueryFilter2("MDCure", aQueryFilter.QName, aQueryFilter.QString, aQueryFilter.AndOr, aQueryFilter))
                {
                    bSaved = true;
                    ShowQueryList();
                }
            }
        }

        /// <summary>
        /// Builds a fresh filter from the form and also stores it in aQueryFilter. An empty IDX box
        /// gives IDX 0; otherwise the trimmed text is parsed with int.Parse.
        /// </summary>
        public XQueryFilter MakeQueryFilter()
        {
            aQueryFilter = new XQueryFilter();
            if (tbQIDX.Text != "") aQueryFilter.IDX = int.Parse(tbQIDX.Text.Trim());
            else aQueryFilter.IDX = 0;

            aQueryFilter.QName = tbQQName.Text.Trim();

            // Part order here defines the stored format and must match the order
            // cbQueryList_SelectedIndexChanged reads back: name at position 0, then the 20
            // criteria, 21 parts in all. Example: name "A", ID "12" and every other box empty
            // gives "A|12" followed by 19 more '|' separators.
            string queryString = tbQQName.Text.Trim() + "|" +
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

                              
            // SaveAndOrCheckBox also writes AndOr onto aQueryFilter, which is already the new
            // object built above, so the assignment below stores the same value.
            string andOr = SaveAndOrCheckBox();
            aQueryFilter.QType = "MDCure";
            aQueryFilter.AndOr = andOr;
            aQueryFilter.QString = queryString;
            // XCurrent and XStatus get the same fixed values for every filter built here.
            aQueryFilter.XCurrent = 1;
            aQueryFilter.XStatus = 2;
            return aQueryFilter;
        }

        /// <summary>
        /// Encodes the 20 check boxes as a 128-character string of '0'/'1'; only positions 0 to 19
        /// can become '1', the rest stay '0'. Flag i pairs with part i+1 of QString because part 0
        /// is the name, so flags[0] is ckID beside tbQID. Example: ckID and ckTongue checked gives
        /// '1' at positions 0 and 6, i.e. "1000001" followed by 121 zeros.
        /// </summary>
        private string SaveAndOrCheckBox()
        {
            char[] flags = new char[128];
            for (int i = 0; i < 128; i++) flags[i] = '0';

            if (ckID.IsChecked == true) flags[0] = '1';
            if (ckVisitDate.IsChecked == true) flags[1] = '1';
            if (ckSeq.IsChecked == true) flags[2] = '1';
            if (ckMainApply.IsChecked == true) flags[3] = '1';
            if (ckHistory.IsChecked == true) flags[4] = '1';
            if (ckPhysicalExam.IsChecked == true) flags[5] = '1';
            if (ckTongue.IsChecked == true) flags[6] = '1';
            if (ckPulse.IsChecked == true) flags[7] = '1';
            if (ckAllergy.IsChecked == true) flags[8] = '1';
            if (ckChemCheck.IsChecked == true) flags[9] = '1';
            if (ckSymptom.IsChecked == true) flags[10] = '1';
            if (ckCurePlan.IsChecked == true) flags[11] = '1';
            if (ckCurrentHandle.IsChecked == true) flags[12] = '1';
            if (ckChineseMDDiag.IsChecked == true) flags[13] = '1';
            if (ckWesternMDDiag.IsChecked == true) flags[14] = '1';
            if (ckCureMethod.IsChecked == true) flags[15] = '1';
            if (ckDrug.IsChecked == true) flags[16] = '1';
            if (ckFuture.IsChecked == true) flags[17] = '1';
            if (ckNote.IsChecked == true) flags[18] = '1';
            if (ckDoctor_IDX.IsChecked == true) flags[19] = '1';

            // The encoded string is stored on aQueryFilter as well as returned.
            aQueryFilter.AndOr = XStr.CharArray2String(flags);
            return aQueryFilter.AndOr;
        }

        /// <summary>
        /// Sets the 20 check boxes from aQueryFilter.AndOr using the positions SaveAndOrCheckBox
        /// writes; it requires AndOr to be non-null and at least 20 characters long, and it always
        /// returns null.
        /// </summary>
        private string ShowAndOrCheckBox()
        {
            char[] flags = aQueryFilter.AndOr.ToCharArray();

            if (flags[0] == '1') ckID.IsChecked = true;
            else ckID.IsChecked = false;
            if (flags[1] == '1') ckVisitDate.IsChecked = true;
            else ckVisitDate.IsChecked = false;
            if (flags[2] == '1') ckSeq.IsChecked = true;
            else ckSeq.IsChecked = false;
            if (flags[3] == '1') ckMainApply.IsChecked = true;
            else ckMainApply.IsChecked = false;
            if (flags[4] == '1') ckHistory.IsChecked = true;
            else ckHistory.IsChecked = false;
            if (flags[5] == '1') ckPhysicalExam.IsChecked = true;
            else ckPhysicalExam.IsChecked = false;
            if (flags[6] == '1') ckTongue.IsChecked = true;
            else ckTongue.IsChecked = false;
            if (flags[7] == '1') ckPulse.IsChecked = true;
            else ckPulse.IsChecked = false;
            if (flags[8] == '1') ckAllergy.IsChecked = true;
            else ckAllergy.IsChecked = false;
            if (flags[9] == '1') ckChemCheck.IsChecked = true;
            else ckChemCheck.IsChecked = false;
            if (flags[10] == '1') ckSymptom.IsChecked = true;
            else ckSymptom.IsChecked = false;
            if (flags[11] == '1') ckCurePlan.IsChecked = true;
            else ckCurePlan.IsChecked = false;
            if (flags[12] == '1') ckCurrentHandle.IsChecked = true;
            else ckCurrentHandle.IsChecked = false;
            if (flags[13] == '1') ckChineseMDDiag.IsChecked = true;
            else ckChineseMDDiag.IsChecked = false;
            if (flags[14] == '1') ckWesternMDDiag.IsChecked = true;
            else ckWesternMDDiag.IsChecked = false;
            if (flags[15] == '1') ckCureMethod.IsChecked = true;
            else ckCureMethod.IsChecked = false;
            if (flags[16] == '1') ckDrug.IsChecked = true;
            else ckDrug.IsChecked = false;
            if (flags[17] == '1') ckFuture.IsChecked = true;
            else ckFuture.IsChecked = false;
            if (flags[18] == '1') ckNote.IsChecked = true;
            else ckNote.IsChecked = false;
            if (flags[19] == '1') ckDoctor_IDX.IsChecked = true;
            else ckDoctor_IDX.IsChecked = false;

            return null;
        }

        /// <summary>
        /// Deletes the filter whose IDX is typed in tbQIDX, after an OK/Cancel confirmation; an
        /// empty box does nothing. The IDX comes from the text box, not from the list selection.
        /// </summary>
        private void btnQDelete_Click(object sender, RoutedEventArgs e)
        {
            if (tbQIDX.Text.Trim() == "") return;
            if (MessageBox.Show("Are you sure of deleting " + tbQIDX.Text.Trim(), "Confirmation", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                XQueryFilterMgr.Delete(int.Parse(tbQIDX.Text.Trim()), true);
            }
        }

        private void btnQSave_Click(object sender, RoutedEventArgs e)
        {
           Save();
        }

        /// <summary>
        /// Moves the list selection one step forward, looks that filter up into aQueryFilter, then
        /// enables Prev/Next from the new position. With nothing selected (SelectedIndex -1) it
        /// selects item 0. Example with 3 items and item 1 selected: item 2 is selected, Prev is
        /// enabled, and Next is disabled because 2 is not below 2.
        /// </summary>
        private void btnQNext_Click(object sender, RoutedEventArgs e)
        {
            int nIndex;
            nIndex = cbQueryList.SelectedIndex + 1;
            if (nIndex < cbQueryList.Items.Count)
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

        /// <summary>
        /// Mirror of btnQNext_Click going backward. At item 0, nIndex is -1, so the selection
        /// stays, Prev is disabled, and Next is enabled whenever the list has at least one item,
        /// since -1 &lt; Count - 1 for Count of 1 or more.
        /// </summary>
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

        /// <summary>
        /// Cancels the dialog; DialogResult false tells the caller this button stored nothing.
        /// </summary>
        private void btnQClose_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Loads the chosen filter into the form: parses IDX from the "IDX: QName" text, looks the
        /// filter up, and only when it exists with IDX above 0 fills the 21 text boxes from QString
        /// and the 20 check boxes from AndOr. A missing filter leaves the form as it was.
        /// </summary>
        private void cbQueryList_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbQueryList.SelectedItem == null) return;
            ComboBoxItem item1 = (ComboBoxItem)cbQueryList.SelectedItem;
            string[] outp;
            outp = item1.Content.ToString().Split(':');
            // No Trim is needed here: int.Parse accepts surrounding white space, and the space
            // after ':' falls in the second part anyway.
            int Query_IDX = int.Parse(outp[0]);

            aQueryFilter = XQueryFilterMgr.Find(Query_IDX);
            if (aQueryFilter != null && aQueryFilter.IDX > 0)
            {
                int l = 0;
                // Parts are read back in the order MakeQueryFilter wrote them, with l advancing
                // one part per box; QString must have at least 21 '|'-separated parts.
                string[] fields = aQueryFilter.QString.Split('|');
                tbQQName.Text = fields[l++].Trim();
                tbQID.Text = fields[l++].Trim();
                tbQVisitDate.Text = fields[l++].Trim();
                tbQSeq.Text = fields[l++].Trim();
                tbQMainApply.Text = fields[l++].Trim();
                tbQHistory.Text = fields[l++].Trim();
                tbQPhysicalExam.Text = fields[l++].Trim();
                tbQTongue.Text = fields[l++].Trim();
                tbQPulse.Text = fields[l++].Trim();
                tbQAllergy.Text = fields[l++].Trim();
                tbQChemCheck.Text = fields[l++].Trim();
                tbQSymptom.Text = fields[l++].Trim();
                tbQCurePlan.Text = fields[l++].Trim();
                tbQCurrentHandle.Text = fields[l++].Trim();
                tbQChineseMDDiag.Text = fields[l++].Trim();
                tbQWesternMDDiag.Text = fields[l++].Trim();
                tbQCureMethod.Text = fields[l++].Trim();
                tbQDrug.Text = fields[l++].Trim();
                tbQFuture.Text = fields[l++].Trim();
                tbQNote.Text = fields[l++].Trim();
                tbQDoctor_IDX.Text = fields[l++].Trim();

                // Flags start as all '0' and the stored AndOr, which may be at most 128
                // characters, is copied over them, so a short or null AndOr still gives entries
                // for positions 0 to 19: e.g. "11" checks ckID and ckVisitDate and unchecks the
                // rest.
                char[] flags = new char[128];
                for (int i = 0; i < 128; i++) flags[i] = '0';
                if (aQueryFilter.AndOr != null)
                {
                    char[] andOr = aQueryFilter.AndOr.ToCharArray();
                    for (int i = 0; i < andOr.Length; i++)
                        flags[i] = andOr[i];
                }

                // l restarts at 0 because the flags have no name slot: flags[0] drives ckID,
                // whereas fields[1] filled tbQID.
                l = 0;
                if (flags[l++] == '1') ckID.IsChecked = true;
                else ckID.IsChecked = false;
                if (flags[l++] == '1') ckVisitDate.IsChecked = true;
                else ckVisitDate.IsChecked = false;
                if (flags[l++] == '1') ckSeq.IsChecked = true;
                else ckSeq.IsChecked = false;
                if (flags[l++] == '1') ckMainApply.IsChecked = true;
                else ckMainApply.IsChecked = false;
                if (flags[l++] == '1') ckHistory.IsChecked = true;
                else ckHistory.IsChecked = false;
                if (flags[l++] == '1') ckPhysicalExam.IsChecked = true;
                else ckPhysicalExam.IsChecked = false;
                if (flags[l++] == '1') ckTongue.IsChecked = true;
                else ckTongue.IsChecked = false;
                if (flags[l++] == '1') ckPulse.IsChecked = true;
                else ckPulse.IsChecked = false;
                if (flags[l++] == '1') ckAllergy.IsChecked = true;
                else ckAllergy.IsChecked = false;
                if (flags[l++] == '1') ckChemCheck.IsChecked = true;
                else ckChemCheck.IsChecked = false;
                if (flags[l++] == '1') ckSymptom.IsChecked = true;
                else ckSymptom.IsChecked = false;
                if (flags[l++] == '1') ckCurePlan.IsChecked = true;
                else ckCurePlan.IsChecked = false;
                if (flags[l++] == '1') ckCurrentHandle.IsChecked = true;
                else ckCurrentHandle.IsChecked = false;
                if (flags[l++] == '1') ckChineseMDDiag.IsChecked = true;
                else ckChineseMDDiag.IsChecked = false;
                if (flags[l++] == '1') ckWesternMDDiag.IsChecked = true;
                else ckWesternMDDiag.IsChecked = false;
                if (flags[l++] == '1') ckCureMethod.IsChecked = true;
                else ckCureMethod.IsChecked = false;
                if (flags[l++] == '1') ckDrug.IsChecked = true;
                else ckDrug.IsChecked = false;
                if (flags[l++] == '1') ckFuture.IsChecked = true;
                else ckFuture.IsChecked = false;
                if (flags[l++] == '1') ckNote.IsChecked = true;
                else ckNote.IsChecked = false;
                if (flags[l++] == '1') ckDoctor_IDX.IsChecked = true;
                else ckDoctor_IDX.IsChecked = false;
            }
        }
    }
}
