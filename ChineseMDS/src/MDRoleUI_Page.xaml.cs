/*
 * Role editor window backed by MDUserRoleMgr. The role list box holds only role names, taken from
 * MDUserRoleMgr.aXMDRoleList once Init has run. Every later action goes back to the manager by
 * name. Selecting a name fills the edit boxes and the user list. Save parses the boxes and updates
 * the role with that name, or creates one. Delete removes the selected name from the list box and
 * asks the manager to delete the matching role.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Com.Torvilio.User_WCF;
using ChineseMDS;

namespace ChineseMDS
{
    public partial class MDRoleUI_Page : Window
    {
        public MDRoleUI_Page()
        {
            InitializeComponent();

            // Labels and button captions come from the resource strings, so they are set once here
            // rather than on each load.
            this.ShowStaticTextStr();
        }

        void MDRoleUI_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Init must run before DisplayRoleList, because the list is read straight from
            // MDUserRoleMgr.aXMDRoleList.
            MDUserRoleMgr.Init();
            DisplayRoleList(null);
        }

        /// <summary>
        /// The argument is not read. The box is cleared and refilled, so calling this again after a
        /// save or delete shows the manager's current roles without duplicates.
        /// </summary>
        public void DisplayRoleList(System.Object o)
        {
            lbRoleList.Items.Clear();
            foreach (XMDRole aMDRole in MDUserRoleMgr.aXMDRoleList)
            {
                lbRoleList.Items.Add(aMDRole.Name);
            }
        }

        void lbRoleList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // While GlobalVarX.tp.iSelectAble is 0, selection changes are ignored and the edit
            // boxes keep their contents.
            if (GlobalVarX.tp.iSelectAble == 0) return;
            if (this.lbRoleList.SelectedItem == null) return;

            // The list holds plain names, so the role object has to be found again by its trimmed
            // name.
            String _roleName = this.lbRoleList.SelectedItem.ToString().Trim();
            XMDRole aXMDRole = MDUserRoleMgr.FindMDRoleByName(_roleName);
            this.ShowXMDRole(aXMDRole);
        }

        /// <summary>
        /// The privileges are shown as integer text, and SaveMDRoleDB parses that text back. The
        /// IDX box and user list are only displayed: saving does not read them.
        /// </summary>
        private void ShowXMDRole(XMDRole aRole)
        {
            this.tbName.Text = aRole.Name;
            this.tbExecute.Text = aRole.ExecPrivilege.ToString();
            this.tbRead.Text = aRole.ReadPrivilege.ToString();
            this.tbWrite.Text = aRole.WritePrivilege.ToString();
            this.tbDelete.Text = aRole.DeletePrivilege.ToString();
            this.tbGroupName.Text = aRole.GroupName;
            this.tbDescription.Text = aRole.Description;
            this.tbIDX.Text = aRole.IDX.ToString();

            this.lbUsers.Items.Clear();
            foreach (XMDUser aMDUser in aRole.aMDUser)
            {
                this.lbUsers.Items.Add(aMDUser.UserID);
            }
        }

        void btnSave_Click(object sender, RoutedEventArgs e)
        {
            SaveMDRoleDB();
        }

        /// <summary>
        /// The trimmed name is the key. If a role already has that name it is updated in place;
        /// otherwise a new XMDRole with only these fields set is passed to SaveMDRole.
        /// </summary>
        private void SaveMDRoleDB()
        {
            String _roleName = this.tbName.Text.Trim();
            if (_roleName == null || _roleName == "")
            {
                MessageBox.Show("You must give the Role Name");
                return;
            }

            int _read, _write, _exec, _delete;
            // All four privilege boxes must parse as integers before anything is looked up or
            // changed. For example, "2" passes, but "2.5" or an empty box stops the whole save.
            if (!int.TryParse(this.tbRead.Text.Trim(), out _read) ||
                !int.TryParse(this.tbWrite.Text.Trim(), out _write) ||
                !int.TryParse(this.tbExecute.Text.Trim(), out _exec) ||
                !int.TryParse(this.tbDelete.Text.Trim(), out _delete))
            {
                MessageBox.Show("Privilege values must be whole numbers");
                return;
            }

            XMDRole aXMDRole = null;
            aXMDRole = MDUserRoleMgr.FindMDRoleByName(_roleName);
            if (aXMDRole == null) aXMDRole = new XMDRole();

            aXMDRole.Name = this.tbName.Text.Trim();
            aXMDRole.GroupName = this.tbGroupName.Text.Trim();
            aXMDRole.Description = this.tbDescription.Text.Trim();
            aXMDRole.ReadPrivilege = _read;
            aXMDRole.WritePrivilege = _write;
            aXMDRole.ExecPrivilege = _exec;
            aXMDRole.DeletePrivilege = _delete;

            MDUserRoleMgr.SaveMDRole(aXMDRole);
        }

        void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (this.lbRoleList.SelectedItem == null)
            {
                MessageBox.Show("Please select a Role first");
                return;
            }

            String _roleName = this.lbRoleList.SelectedItem.ToString().Trim();
            // The name is captured above before the item is removed, because removing it changes
            // the selection.
            this.lbRoleList.Items.RemoveAt(this.lbRoleList.SelectedIndex);

            XMDRole aXMDRole = MDUserRoleMgr.FindMDRoleByName(_roleName);
            MDUserRoleMgr.DeleteMDRole(aXMDRole);
        }

        private void ShowStaticTextStr()
        {
            this.labelDescription.Text = RS_ChineseMDS.RS_Description + ":";
            this.labelName.Text = RS_ChineseMDS.RS_Name + ":";
            this.labelRoles.Text = RS_ChineseMDS.RS_Roles + ":";
            this.labelDelete.Text = RS_ChineseMDS.RS_Delete + ":";
            this.labelExecute.Text = RS_ChineseMDS.RS_Execute + ":";
            this.labelWrite.Text = RS_ChineseMDS.RS_Write + ":";
            this.labelRead.Text = RS_ChineseMDS.RS_Read + ":";
            this.labelGroupName.Text = RS_ChineseMDS.RS_GroupName + ":";
            this.btnSave.Content = RS_ChineseMDS.RS_Save;
            this.btnDelete.Content = RS_ChineseMDS.RS_Delete;
            this.labelAccess.Text = RS_ChineseMDS.RS_Access + ":";
            this.labelUsers.Text = RS_ChineseMDS.RS_Users + ":";
        }
    }
}
