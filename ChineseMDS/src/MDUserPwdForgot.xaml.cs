/*
 * Password recovery window. When a user is logged in, the load handler fills the user ID and
 * question from GlobalVarX.cMDUser. Otherwise it opens the BT store, loads all users and closes
 * the store again, so that lookups by user ID can find them. Submit and Enter in the user box both
 * run GetXMDUser. That method shows the user's question and reveals the stored password only when
 * the typed answer matches.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Com.Torvilio.User_WCF;
using ChineseMDS;

namespace ChineseMDS
{
    public partial class MDUserPwdForgot : Window
    {
        /// <summary>
        /// Set only when someone is logged in at load time; the lookup path does not use it.
        /// </summary>
        public XMDUser aXMDUser;

        public MDUserPwdForgot()
        {
            InitializeComponent();
        }

        private void MDUserPwdForgot_Loaded(object sender, RoutedEventArgs e)
        {
            if (GlobalVarX.cMDUser != null)
            {
                aXMDUser = GlobalVarX.cMDUser;
                this.tbUser.Text = GlobalVarX.cMDUser.UserID;
                this.tbQuestion.Text = GlobalVarX.cMDUser.PasswordQuestion;
            }
            else
            {
                // Nobody has logged in, so the store is closed: read the users as Login does.
                WelnoLio.CoreBT.BPAppMgr.OpenBT(GlobalVarX.btDirectory, GlobalVarX.sAppName);
                WelnoLio.CoreBT.BPXMDUserMgr.LoadAll(true);
                WelnoLio.CoreBT.BPAppMgr.CloseBT();
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnSummit_Click(object sender, RoutedEventArgs e)
        {
            if (tbUser.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the userID!");
                return;
            }

            GetXMDUser(tbUser.Text.Trim());
        }

        /// <summary>
        /// Every lookup for a known user refreshes the question box. The password appears in xPwd
        /// only when the stored answer equals the trimmed typed answer. A wrong or empty answer
        /// gives no message and leaves xPwd unchanged.
        /// </summary>
        public void GetXMDUser(string sUserID)
        {
            XMDUser aUser = MDUserRoleMgr.FindMDUserByUserID(sUserID);
            if (aUser != null)
            {
                tbQuestion.Text = aUser.PasswordQuestion;
                if (aUser.PasswordAnswer == this.tbAnswer.Text.Trim())
                {
                    xPwd.Text = aUser.Password;
                }
            }
            else
            {
                MessageBox.Show("Invalid UserID");
                return;
            }
        }

        private void tbUser_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // This path skips the empty-ID check that the Submit button makes, so an empty ID goes
            // straight to the lookup.
            if (e.Key == System.Windows.Input.Key.Return
                || e.Key == System.Windows.Input.Key.Return)
            {
                GetXMDUser(tbUser.Text.Trim());
            }
        }
    }
}
