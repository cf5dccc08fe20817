/*
 * A WPF window for editing users and their roles. When it loads, it asks MDUserRoleMgr to
 * initialise, fills the role combo box, lists user IDs and clears the form. Picking an ID looks
 * the user up by that string and copies their fields into the form. The Edit and New buttons both
 * read the form back into an XMDUser and hand it to MDUserRoleMgr.SaveMDUser. The user list is
 * then rebuilt. XLog2DataGrid turns XLOG entries into LVUSERACCESSLOG rows for a DataGrid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


using Com.Torvilio.User_WCF;
using Com.Torvilio.XSupport_WCF;

namespace ChineseMDS
{
    /// <summary>
    /// Row shape for the access-log grid; XLog2DataGrid fills one per XLOG entry, splitting the
    /// entry's Message into page, ip and action.
    /// </summary>
    public class LVUSERACCESSLOG
    {
        public string ip { get; set; }
        public DateTime time { get; set; }
        public string page { get; set; }
        public string userid { get; set; }
        public string action { get; set; }
        public int IDX { get; set; }
    }

    /// <summary>
    /// Interaction logic for MDUserUI_Page.xaml
    /// </summary>
    public partial class MDUserUI_Page : Window
    {
        ///
        /// --------------------------------------------------------------------------------------
        /// Public var
        /// --------------------------------------------------------------------------------------
        //

        public string ServiceError = "";
        /// <summary>
        /// Source entries for XLog2DataGrid; an empty collection makes that method clear the grid
        /// instead of building rows.
        /// </summary>
        public ObservableCollection<XLOG> aXLogList = new ObservableCollection<XLOG>();

        /// <summary>
        /// Kept as a field so the list assigned to the grid's ItemsSource stays referenced;
        /// XLog2DataGrid replaces it with a new list on each call.
        /// </summary>
        List<LVUSERACCESSLOG> xAList = null;

        ///
        /// --------------------------------------------------------------------------------------
        /// Constructor
        /// --------------------------------------------------------------------------------------
        //
        public MDUserUI_Page()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the labels and buttons it writes to exist
            // only after the XAML is loaded.
            ShowStaticTextStr();
        }

        ///
        /// --------------------------------------------------------------------------------------
        /// Event processing
        /// ---------------------------------------------------------------------------------------
        //

        private void MDUserUI_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs before the role and user lists are built, since both read MDUserRoleMgr's
            // collections.
            MDUserRoleMgr.Init();
            ShowRoleList(null);
            DisplayMDUserList(null);
            ResetFields();
        }

        public void ShowUserList(Object o)
        {
            MDUserRoleMgr.Init();
            // Init runs again before the rebuild, so a save made through SaveMDUserUI is reflected
            // in aXMDUserList before the list box is refilled.
            DisplayMDUserList(null);
        }

        public void ShowRoleList(Object o)
        {
            ListRoles(-1);
        }


        private void DisplayMDUserList(Object o)
        {
            lbUserList.Items.Clear();
            foreach (XMDUser aUser in MDUserRoleMgr.aXMDUserList)
            {
                // Only the UserID string is stored, so lbUserList_SelectedIndexChanged must find
                // the user again by that text.
                lbUserList.Items.Add(aUser.UserID);
            }
        }

        public void ShowMDUserData(XMDUser aUser)
        {
            // Clearing first means fields with no value in aUser, such as tbAge when BirthDate is
            // empty or unparsable, do not keep the previous user's data.
            ResetFields();
            tbIDX.Text = aUser.IDX.ToString();
            tbID.Text = aUser.UserID;
            tbEMail.Text = aUser.EMail;
            tbPassword.Password = aUser.Password;
            tbPasswordQuestion.Text = aUser.PasswordQuestion;
            tbPasswordAnswer.Text = aUser.PasswordAnswer;
            tbPhone.Text = aUser.Phone;
            tbWorkPhone.Text = aUser.WorkPhone;
            tbAddress.Text = aUser.Address;
            tbCity.Text = aUser.City;
            tbState.Text = aUser.State;
            tbZip.Text = aUser.Zip;
            tbFirstName.Text = aUser.FirstName;
            tbLastName.Text = aUser.LastName;
            tbNote.Text = aUser.Note;
            tbBirthDay.Text = aUser.BirthDate;
            if (aUser.BirthDate != null && aUser.BirthDate != "")
            {
                DateTime birthDate;
                if (DateTime.TryParse(aUser.BirthDate, out birthDate))
                {
                    // Counts calendar years only, so a birth year ten years before the current
                    // year gives 10 whatever the month and day.
                    int age = DateTime.Now.Year - birthDate.Year;
                    tbAge.Text = age.ToString() != null ? age.ToString() : "";
                }
            }

            ListSex(aUser.Sex);
            // XParent_IDX is matched against role IDX values to choose the selected role entry.
            ListRoles(aUser.XParent_IDX);
            ListUserAccessLog(aUser);
        }

        private void ListUserAccessLog(XMDUser aUser)
        {
            List<string> aTitleList = new List<string>();
            aTitleList.Add("ip");
            aTitleList.Add("time");
            aTitleList.Add("page");
            aTitleList.Add("userid");
            aTitleList.Add("action");
            aTitleList.Add(RS_ChineseMDS.RS_IDX);
            // The first five titles are the lowercase property names of LVUSERACCESSLOG; the last
            // comes from the resource class.
            GlobalVarX.tp.DataGridBindingSetup(lvUserAccessLog, aTitleList);
        }

        private void XLog2DataGrid(DataGrid lv)
        {
            if (aXLogList.Count <= 0)
            {
                lv.ItemsSource = null;
                return;
            }

            xAList = new List<LVUSERACCESSLOG>();
            foreach (XLOG x in aXLogList)
            {
                LVUSERACCESSLOG xA = new LVUSERACCESSLOG();
                // Message is expected to hold at least three '|'-separated parts in page, ip,
                // action order, e.g. "Main | x | open" gives page "Main", ip "x", action "open";
                // fewer parts make the indexing throw.
                string[] s = x.Message.Split('|');
                xA.page = s[0].Trim();
                xA.ip = s[1].Trim();
                xA.time = x.Timestamp;
                xA.userid = x.Title;
                xA.action = s[2].Trim();
                xA.IDX = x.LogID;
                xAList.Add(xA);
            }

            lv.ItemsSource = xAList;
        }

        private void ListSex(string sSel)
        {
            cbSex.Items.Clear();
            WHelper.AddComboBoxItem(ref cbSex, RS_ChineseMDS.RS_Male);
            WHelper.AddComboBoxItem(ref cbSex, RS_ChineseMDS.RS_Female);

            // Items are rebuilt on every call, then the entry whose text matches sSel is selected.
            WHelper.ComboBoxSetSelect(ref cbSex, sSel);
        }

        private void ListRoles(int iRoleIDX)
        {
            cbRole.Items.Clear();
            int iSel = 0;
            // Index 0 is a blank entry, so each role sits one position after its place in
            // aXMDRoleList.
            WHelper.AddComboBoxItem(ref cbRole, "");
            int i = 1;
            foreach (XMDRole role in MDUserRoleMgr.aXMDRoleList)
            {
                // e.g. roles with IDX 5 and 7 and iRoleIDX 7 give iSel 2; with no match iSel stays
                // 0, the blank entry.
                if (iRoleIDX == role.IDX)
                    iSel = i;
                WHelper.AddComboBoxItem(ref cbRole, role.Name);
                i++;
            }
            cbRole.SelectedIndex = iSel;
        }

        private void lbUserList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // iSelectAble is cleared while a user is being shown, so selection events raised
            // meanwhile return here and do not reload the form again.
            if (GlobalVarX.tp.iSelectAble == 0 || lbUserList.SelectedItem == null)
                return;
            GlobalVarX.tp.iSelectAble = 0;
            string sUserID = lbUserList.SelectedItem.ToString().Trim();
            XMDUser aUser = MDUserRoleMgr.FindMDUserByUserID(sUserID);

            ShowMDUserData(aUser);

            GlobalVarX.tp.iSelectAble = 1;
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // Edit and New share one path: SaveMDUserUI updates the user whose ID is typed if one
            // exists, otherwise it creates one.
            SaveMDUserUI();
        }

        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            SaveMDUserUI();
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ResetFields();
        }

        private void SaveMDUserUI()
        {
            string sUserID = tbID.Text.Trim();
            if (sUserID == null || sUserID == "")
            {
                MessageBox.Show("You must give the User ID value");
                return;
            }

            XMDUser aUser = null;
            // The match is on the typed UserID, so saving with an existing ID through New
            // overwrites that user's record.
            aUser = MDUserRoleMgr.FindMDUserByUserID(sUserID);
            if (aUser == null)
                aUser = new XMDUser();

            aUser.UserID = sUserID;
            aUser.EMail = tbEMail.Text.Trim();
            // Most fields are trimmed; WorkPhone, LastName, Note and BirthDate are stored as
            // typed.
            aUser.Password = tbPassword.Password.Trim();
            aUser.PasswordQuestion = tbPasswordQuestion.Text.Trim();
            aUser.PasswordAnswer = tbPasswordAnswer.Text.Trim();
            aUser.Phone = tbPhone.Text.Trim();
            aUser.WorkPhone = tbWorkPhone.Text;
            aUser.Address = tbAddress.Text.Trim();
            aUser.City = tbCity.Text.Trim();
            aUser.State = tbState.Text.Trim();
            aUser.Zip = tbZip.Text.Trim();
            aUser.FirstName = tbFirstName.Text.Trim();
            aUser.LastName = tbLastName.Text;
            aUser.Note = tbNote.Text;
            aUser.BirthDate = tbBirthDay.Text.ToString();

            // With nothing selected, Sex is stored as null rather than kept from the existing
            // record.
            if (cbSex.SelectedItem != null)
            {
                // The cast relies on WHelper.AddComboBoxItem having added ComboBoxItem objects.
                ComboBoxItem cbi = (ComboBoxItem)cbSex.SelectedItem;
                aUser.Sex = cbi.Content.ToString();
            }
            else
                aUser.Sex = null;

            if (cbRole.SelectedItem != null)
            {
                ComboBoxItem cbi = (ComboBoxItem)cbRole.SelectedItem;
                XMDRole aRole = MDUserRoleMgr.FindMDRoleByName(cbi.Content.ToString());
                // XParent_IDX changes only when a role with the selected name is found; otherwise
                // an existing user keeps the role index it had.
                if (aRole != null)
                    aUser.XParent_IDX = aRole.IDX;
            }


            MDUserRoleMgr.SaveMDUser(aUser);

            ShowUserList(null);
        }

        private void ResetFields()
        {
            tbID.Text = "";
            tbEMail.Text = "";
            tbPassword.Password = "";
            tbPasswordQuestion.Text = "";
            tbPasswordAnswer.Text = "";
            tbPhone.Text = "";
            tbWorkPhone.Text = "";
            tbAddress.Text = "";
            tbCity.Text = "";
            tbState.Text = "";
            tbZip.Text = "";
            tbFirstName.Text = "";
            tbLastName.Text = "";
            tbNote.Text = "";
            tbBirthDay.Text = "";
            tbAge.Text = "";

            ListSex("");
            // -1 leaves the blank first entry selected unless some role has IDX -1.
            ListRoles(-1);
        }

        private void ShowStaticTextStr()
        {
            // Label texts come from the RS_ChineseMDS resource class, with a colon appended to
            // each.
            label12.Text = RS_ChineseMDS.RS_Users + ":";
            labelPasswordAnswer.Text = RS_ChineseMDS.RS_PasswordAnswer + ":";
            labelPasswordQuestion.Text = RS_ChineseMDS.RS_PasswordQuestion + ":";
            labelEmail.Text = RS_ChineseMDS.RS_EMail + ":";
            labelWorkPhone.Text = RS_ChineseMDS.RS_WorkPhone + ":";
            labelFirstName.Text = RS_ChineseMDS.RS_FirstName + ":";
            labelLastName.Text = RS_ChineseMDS.RS_LastName + ":";
            labelCity.Text = RS_ChineseMDS.RS_City + ":";
            labelState.Text = RS_ChineseMDS.RS_State + ":";
            labelZip.Text = RS_ChineseMDS.RS_Zip + ":";
            labelIDX.Text = RS_ChineseMDS.RS_IDX + ":";
            labelNote.Text = RS_ChineseMDS.RS_NoteE + ":";
            labelRole.Text = RS_ChineseMDS.RS_Role + ":";
            labelHomePhone.Text = RS_ChineseMDS.RS_HomePhone + ":";
            labelAge.Text = RS_ChineseMDS.RS_Age + ":";
            labelAddress.Text = RS_ChineseMDS.RS_Address + ":";
            labelBirthDate.Text = RS_ChineseMDS.RS_BirthDate + ":";
            labelSex.Text = RS_ChineseMDS.RS_Sex + ":";
            labelPassword.Text = RS_ChineseMDS.RS_Password + ":";
            labelID.Text = RS_ChineseMDS.RS_UserID + ":";

            btnEdit.Content = RS_ChineseMDS.RS_Edit;
            btnNew.Content = RS_ChineseMDS.RS_New;
            btnClear.Content = RS_ChineseMDS.RS_Clear;
        }

    }
}
