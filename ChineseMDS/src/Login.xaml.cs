/*
 * Runs a login window that checks an entered ID and password against the user list loaded from the
 * BT store, and on success records the user and role in GlobalVarX. The Login button and the
 * Return key both trim the inputs and call TryLogin, which goes through CheckUser to
 * BPValidateUser. The window closes only on success or Cancel, leaving isLogin for the caller to
 * read. SetLogin and GetUserRole set the same global state without showing the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Net.NetworkInformation;
using Com.Torvilio.User_WCF;
using System.Security.Cryptography;
using WelnoLio.CoreBT;
using WelnoLio.CoreVM;

namespace ChineseMDS
{
	/// <summary>
	/// Interaction logic for Login.xaml
	/// </summary>
	public partial class Login : Window
	{
        public string userID;
        public string userPWD;
        /// <summary>
        /// Becomes true only through a successful TryLogin; Cancel sets it back to false.
        /// </summary>
        public bool isLogin=false;

		public Login()
		{
            // Required to initialize variables
            InitializeComponent();
            this.Title = RS_ChineseMDS.RS_Login;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button b = sender as Button;
            // Both buttons share this handler, which picks the action from the sender's Name;
            // other names do nothing.
            switch (b.Name)
            {
                case "btnCancel":
                    isLogin = false;
                    this.Close();
                    break;

                case "btnLogin":
                    TryLogin(this.tbUserID.Text.Trim(), this.tbUserPWD.Password.Trim());
                    break;
            }
        }

        private void tbLogin_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TryLogin(this.tbUserID.Text.Trim(), this.tbUserPWD.Password.Trim());
            }
        }

        private void TryLogin(string sUserID, string sUserPWD)
        {
            if ((CheckUser(sUserID, sUserPWD)))
            {
                isLogin = true;
                GlobalVarX.cUserID = sUserID;
                GlobalVarX.cUserName = sUserID;
                GlobalVarX.cPassWord = sUserPWD;
                // A successful login always records privilege 8, whatever role was found.
                GlobalVarX.cUserPrvg = 8;
                GlobalVarX.isLogin = true;
                this.Close();
            }
            else
                this.labelErrorMsg.Content = "Login ID and Password does not match in the system";
        }

        public static bool CheckUser(string userID, string userPWD)
        {
            if (BPValidateUser(userID, userPWD))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Opens the store, reloads all users and compares UserID case-insensitively via ToUpper,
        /// while the password must match exactly. The first match sets the current user, its role
        /// (found by XParent_IDX) and the header labels on GlobalVarX.tp. For example, "admin"
        /// matches a stored "Admin", but a password that differs only in case does not.
        /// </summary>
        public static bool BPValidateUser(string id, string pwd)
        {
            BPAppMgr.OpenBT(GlobalVarX.btDirectory, GlobalVarX.sAppName);
            XLog.XLogMgr.Write("BPValidateUser: id:" + id);
            BPXMDUserMgr.LoadAll(true);
            bool rc = false;
            if (BPXMDUserMgr.aXMDUserList != null) {
                foreach (XMDUser uc in BPXMDUserMgr.aXMDUserList)
                {
                    if (((uc.UserID.ToUpper() == id.ToUpper()) && (uc.Password == pwd)))
                    {
                        GlobalVarX.cMDUser = uc;
                        BPXMDRoleMgr.LoadAll(true);
                        GlobalVarX.cMDRole = BPXMDRoleMgr.Find(uc.XParent_IDX); 
                        GlobalVarX.isLogin = true;
                        GlobalVarX.tp.labelUser.Text=" > "+GlobalVarX.cMDUser.UserID;
                        GlobalVarX.tp.labelWelcome2.Visibility = Visibility.Collapsed;
                        GlobalVarX.cUserID = GlobalVarX.cMDUser.UserID;
                        XLog.XLogMgr.Write("BPValidateUser: id:" + id + " valid");
                        rc = true;
                        break;
                    }
                }
            }
           // The store is closed whether or not a user matched.
           BPAppMgr.CloseBT();
            if (!rc)
            {
                XLog.XLogMgr.Write("BPValidateUser: id:" + id + " invalid");
            }
            return rc;
        }


        /// <summary>
        /// Sets the same globals as a successful TryLogin, but checks no password and loads no
        /// role.
        /// </summary>
        public static void SetLogin(string sUserID, string sUserPWD)
        {
            GlobalVarX.cUserID = sUserID;
            GlobalVarX.cUserName = sUserID;
            GlobalVarX.cPassWord = sUserPWD;
            GlobalVarX.cUserPrvg = 8;
            GlobalVarX.isLogin = true;
        }

        public static void GetUserRole(int iRole)
        {
            XMDRole ur = MDUserRoleMgr.FindMDRole(iRole);
            // Role, log entry and menus change only when the role id is found; otherwise the
            // current state is left as it is.
            if (ur != null)
            {
                GlobalVarX.cMDRole = ur;
                WHelper.XSupport_LogInfo("MainPage", "Login: "+ GlobalVarX.cUserID + " Role:" + GlobalVarX.cMDRole.Name);
                GlobalVarX.tp.EnableMenus(true);
           }

        }
     }
}
