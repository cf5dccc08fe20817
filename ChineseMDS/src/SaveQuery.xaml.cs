/*
 * A dialog for naming and editing a query: the two-argument constructor pre-fills both text boxes,
 * and OK copies the trimmed box contents back into sName and sQuery with DialogResult true, while
 * Cancel returns false and leaves both fields unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ChineseMDS
{
    /// <summary>
    /// SaveQuery.xaml 的互動邏輯
    /// </summary>
    public partial class SaveQuery : Window
    {
        public String sName;
        public String sQuery;
        public SaveQuery()
        {
            InitializeComponent();
        }

        public SaveQuery(String _name, String _query)
        {
            InitializeComponent();
            sName = _name;
            sQuery = _query;
            this.tbQueryName.Text = sName;
            this.tbQueryString.Text = sQuery;
        }

        private void btnQueryOk_Click(object sender, RoutedEventArgs e)
        {
            // A blank or whitespace-only name keeps the dialog open, but an empty query string is
            // accepted.
            if (tbQueryName.Text.Trim() == "")
            {
                MessageBox.Show("Please provide the Qurey name!");
            }
            else
            {
                sName = tbQueryName.Text.Trim();
                sQuery = tbQueryString.Text.Trim();
                this.DialogResult = true;
                this.Close();
            }
        }

        private void btnQueryCancel_Click(object sender, RoutedEventArgs e)
        {
            // The fields still hold the constructor's values, or null after the parameterless
            // constructor.
            this.DialogResult = false;
            this.Close();
        }
    }
}
