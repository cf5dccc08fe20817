/*
 * Changes the password of the logged-in user held in GlobalVarX.cMDUser. On Change, the checks run
 * in order: all three boxes must be non-empty, the old password must equal the stored one, and the
 * new password must equal its confirmation. The first failing check shows a message and leaves the
 * window open. Only after every check passes is the user's password replaced and saved through
 * MDUserRoleMgr.SaveMDUser.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Com.Torvilio.User_WCF;
using ChineseMDS;

namespace ChineseMDS
{
    public partial class MDUserPwdEdit : Window
    {
        public MDUserPwdEdit()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnChange_Click(object sender, RoutedEventArgs e)
        {
            if (this.tbOldPassword.Password.Trim() == "")
            {
                MessageBox.Show("Please enter the Old Password!");
                return;
            }
            if (this.tbNewPassword.Password.ToString().Trim() == "")
            {
                MessageBox.Show("Please enter the new Password!");
                return;
            }
            if (this.tbConfirmNewPassword.Password.ToString().Trim() == "")
            {
                MessageBox.Show("Please enter the new Password Confirmation!");
                return;
            }
            // The typed text is trimmed before the comparison, but the stored password is compared
            // as it is.
            if (GlobalVarX.cMDUser.Password != this.tbOldPassword.Password.Trim())
            {
                MessageBox.Show("Invalid Existing Password!");
                return;
            }
            if (this.tbNewPassword.Password.ToString().Trim() != this.tbConfirmNewPassword.Password.Trim())
            {
                MessageBox.Show("New Password Confirmation FAILED!");
                return;
            }

            // The new password is stored trimmed, so " abc " is saved as "abc".
            GlobalVarX.cMDUser.Password = this.tbNewPassword.Password.Trim();
            MDUserRoleMgr.SaveMDUser(GlobalVarX.cMDUser);

            this.Close();
        }
    }
}
