/*
 * Dialog that edits a patient filter held as one semicolon-separated string in this order:
 * ID;Name;Sex;BegAge;EndAge;BegIdx;NMax. The filter constructor stores the string and spreads its
 * parts into the boxes. The default constructor only sets the labels. OK rebuilds the string from
 * the boxes, stores it in sFilter and closes with DialogResult true. Cancel closes with false and
 * leaves sFilter unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ChineseMDS;

namespace ChineseMDS
{
    public partial class PatientFilter : Window
    {
        /// <summary>
        /// Read by the caller after the dialog closes. It stays as passed in unless OK is pressed.
        /// </summary>
        public String sFilter = "";

        public PatientFilter()
        {
            InitializeComponent();

            SetStaticFields();
        }

        public PatientFilter(String _filter)
        {
            InitializeComponent();

            sFilter = _filter;

            SetStaticFields();
            SetFields();
        }

        public void SetStaticFields()
        {
            pLabelID.Text = RS_ChineseMDS.RS_ID + ":";
            pLabelName.Text = RS_ChineseMDS.RS_Name + ":";
            pLabelSex.Text = RS_ChineseMDS.RS_Sex + ":";
            pLabelBegAge.Text = RS_ChineseMDS.RS_Age + ":";
        }

        public void SetFields()
        {

            // The sex choices are added only once. The first item is a single space, which stands
            // for no sex filter at index 0.
            if (pCbSex.Items.Count <= 0)
            {
                WHelper.AddComboBoxItem(ref pCbSex, " ");
                WHelper.AddComboBoxItem(ref pCbSex, RS_ChineseMDS.RS_Male);
                WHelper.AddComboBoxItem(ref pCbSex, RS_ChineseMDS.RS_Female);
            }

            if (string.IsNullOrEmpty(sFilter))
                
            {
                pTbID.Text = "";
                pTbName.Text = "";
                pCbSex.SelectedIndex = 0;
                pTbBegAge.Text = "";
                pTbEndAge.Text = "";
                pTbBegIdx.Text = "";
                pTbNMax.Text = "100";
            }
            else
            {
                // Missing trailing parts leave their boxes as they are. For example, "12;x" sets
                // only the ID and name boxes.
                String[] cFilter = sFilter.Split(new Char[] { ';' });
                pTbID.Text = cFilter[0].Trim();
                if (cFilter.Length > 1) pTbName.Text = cFilter[1].Trim();
                if (cFilter.Length > 2)
                {
                    if (cFilter[2].Trim() == "") pCbSex.SelectedIndex = 0;
                    else
                        WHelper.ComboBoxSetSelect(ref pCbSex, cFilter[2].Trim());
                }
                if (cFilter.Length > 3) pTbBegAge.Text = cFilter[3].Trim();
                if (cFilter.Length > 4) pTbEndAge.Text = cFilter[4].Trim();
                if (cFilter.Length > 5) pTbBegIdx.Text = cFilter[5].Trim();
                if (cFilter.Length > 6) pTbNMax.Text = cFilter[6].Trim();
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            String sF = "";
            // A non-numeric ID is left out, so the string then starts with ";".
            Int32 iTmp = -1;
            if (Int32.TryParse(pTbID.Text.Trim(), out iTmp))
                sF += iTmp.ToString();
            sF += ";" + pTbName.Text.Trim();
            // With no selection, the sex part is empty.
            if (pCbSex.SelectedIndex < 0) sF += ";";
            else
            {
                ComboBoxItem cItem = pCbSex.SelectedItem as ComboBoxItem;
                // The blank first item writes " ". SetFields trims it back to "" and selects index
                // 0 again.
                sF += ";"+ cItem.Content?.ToString();
            }
            // Ages and the start index that cannot be parsed are written as -1.
            if (Int32.TryParse(pTbBegAge.Text.Trim(), out iTmp)) sF += ";"+iTmp.ToString();
            else sF += ";-1";
            if (Int32.TryParse(pTbEndAge.Text.Trim(), out iTmp)) sF += ";"+iTmp.ToString();
            else sF += ";-1";
            if (Int32.TryParse(pTbBegIdx.Text.Trim(), out iTmp)) sF += ";"+iTmp.ToString();
            else sF += ";-1";
            // The maximum is capped at 500 and defaults to 100. For example, "800" becomes 500.
            // Smaller values, including negative ones, pass unchanged.
            if (Int32.TryParse(pTbNMax.Text.Trim(), out iTmp))
            {
                if (iTmp > 500) iTmp = 500;
                sF += ";" + iTmp.ToString();
            }
            else sF += ";100";

            // For example, ID "7", empty name, blank sex, ages empty and "60", empty start index
            // and max "800" give "7;; ;-1;60;-1;500".
            sFilter = sF;
            DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }
    }
}
