/*
 * Shows and edits one user record in a WPF window. On load it reads the current user from
 * GlobalVarX.cMDUser, looks up that user's role by XParent_IDX, and fills the text boxes, age and
 * sex list from the record. The Edit and New buttons pass a mode flag to SaveMDUserUI, which
 * copies the trimmed form fields into a record and hands it to MDUserRoleMgr.SaveMDUser. Label
 * captions come from the RS_ChineseMDS resource strings and are set in the constructor, before the
 * window loads.
 */
using System;

using System.Windows;
using System.Windows.Controls;


namespace ChineseMDS
{
    public partial class MDUserProfile : Window
    {
        public string     sParent;

        public MDUserProfile()
        {
             InitializeComponent();

            // Captions are filled right after InitializeComponent, since the named labels exist
            // only once the markup has been loaded.
            ShowStaticTextStr();
        }

        //-----------------------------------------------------------
        private void Window_Loaded( object sender, RoutedEventArgs e )
        {
            // The role is keyed by the current user's XParent_IDX, so the role box reflects that
            // parent index and not the user's own IDX.
            Object oRole = MDUserRoleMgr.FindMDRole(GlobalVarX.cMDUser.XParent_IDX);

            UpdateRoleTB(oRole);

            ShowMDUserData(GlobalVarX.cMDUser);
        }

        public void UpdateRoleTB( Object o )
        {
            // A null lookup result leaves tbRole with whatever text it already had.
            if(o != null )
            {
               Com.Torvilio.User_WCF.XMDRole  cRole = o as Com.Torvilio.User_WCF.XMDRole;

               tbRole.Text = cRole.Name;
            }
        }

        // Display User Data
        public void ShowMDUserData( Com.Torvilio.User_WCF.XMDUser  aUser  )
        {
           tbIDX.Text               = aUser.IDX.ToString();
           tbID.Text                = aUser.UserID;
           tbEMail.Text             = aUser.EMail;
           tbPassword.Text          = aUser.Password;
           tbPasswordQuestion.Text  = aUser.PasswordQuestion;
           tbPasswordAnswer.Text    = aUser.PasswordAnswer;
           tbPhone.Text             = aUser.Phone;
           tbWorkPhone.Text         = aUser.WorkPhone;
           tbAddress.Text           = aUser.Address;
           tbCity.Text              = aUser.City;
           tbState.Text             = aUser.State;
           tbZip.Text               = aUser.Zip;
           tbFirstName.Text         = aUser.FirstName;
           tbLastName.Text          = aUser.LastName;
           tbNote.Text              = aUser.Note;
           tbBirthDay.Text          = aUser.BirthDate;

           // Age is only filled when BirthDate is non-empty and TryParse accepts it under the
           // current culture; otherwise tbAge keeps its previous text.
           if( aUser.BirthDate != null && aUser.BirthDate != "" )
           {
                  DateTime dt;

                  if( DateTime.TryParse(aUser.BirthDate, out dt) )
                  {
                      // Only the year parts are subtracted, so the month and day of the birth date
                      // do not change the number shown.
                      int      num = DateTime.Now.Year - dt.Year;

                      tbAge.Text =  num.ToString();
                  }
           }

           //--------------------------------------
           ListSex(aUser.Sex);

        }

        private void ListSex(string sSel)
        {
            // Clearing first lets this run repeatedly, from display and from the Clear button,
            // without piling up duplicate entries before the selection is applied.
            cbSex.Items.Clear();

            WHelper.AddComboBoxItem(ref cbSex,RS_ChineseMDS.RS_Male);
            WHelper.AddComboBoxItem(ref cbSex,RS_ChineseMDS.RS_Female);

            WHelper.ComboBoxSetSelect(ref cbSex, sSel);
        }

        //-----------------------------------------------------------
        // Button Event

        private void btnEdit_Click( object sender, RoutedEventArgs e )
        {
            SaveMDUserUI(0);

            Close();            
        }

        private void btnNew_Click( object sender, RoutedEventArgs e )
        {
            SaveMDUserUI(1);

            Close();
        }

        private void SaveMDUserUI(int iNew)
        {
            // The user ID is the one required field; if it is empty after trimming, a message is
            // shown and nothing is saved.
            string  sName = tbID.Text.Trim();

            if(sName == null || sName == "")
            {
               MessageBox.Show("You must give the User ID value");
               return;
            }

            Com.Torvilio.User_WCF.XMDUser  aUser = GlobalVarX.cMDUser;

            // In new mode a fresh record is built that takes only XParent_IDX from the current
            // user. Edit mode fills the current user's record and leaves its IDX as it was.
            if(iNew==1)
            {
               aUser = new Com.Torvilio.User_WCF.XMDUser();
               aUser.XParent_IDX = GlobalVarX.cMDUser.XParent_IDX;
            }

            aUser.UserID               = sName;
            aUser.EMail                = tbEMail.Text.Trim();
            aUser.Password             = tbPassword.Text.Trim();
            aUser.PasswordQuestion     = tbPasswordQuestion.Text.Trim();
            aUser.PasswordAnswer       = tbPasswordAnswer.Text.Trim();
            aUser.Phone                = tbPhone.Text.Trim();
            aUser.WorkPhone            = tbWorkPhone.Text;
            aUser.Address              = tbAddress.Text.Trim();
            aUser.City                 = tbCity.Text.Trim();
            aUser.State                = tbState.Text.Trim();
            aUser.Zip                  = tbZip.Text.Trim();
            aUser.FirstName            = tbFirstName.Text.Trim();
            aUser.LastName             = tbLastName.Text;
            aUser.Note                 = tbNote.Text;
            // The birth date is stored as the raw text of the box and is not checked, so any text
            // the user typed is saved.
            aUser.BirthDate            = tbBirthDay.Text.ToString();
            
            // Sex is taken from the selected ComboBoxItem's content, so the saved value is the
            // text that item displays. With nothing selected, Sex is set to null.
            if( cbSex.SelectedItem != null )
            {
               ComboBoxItem  cbi = (ComboBoxItem)cbSex.SelectedItem;

               aUser.Sex = cbi.Content.ToString();
            }
            else
                aUser.Sex                = null;

            // New records get IDX -1 after every field is filled. This separates them from the
            // edited record, which keeps its own IDX.
            if(iNew==1)
               aUser.IDX = -1;  // clear index

            // Save User Data
            MDUserRoleMgr.SaveMDUser(aUser);

            Close();
        }


        //-----------------------------------------------------------
        private void ShowStaticTextStr()
        {
            // Each label gets its resource string followed by a colon. btnEdit is the only button
            // whose caption is set here.
            label20.Text = RS_ChineseMDS.RS_PasswordAnswer + ":";
            label19.Text = RS_ChineseMDS.RS_PasswordQuestion + ":";
            label13.Text = RS_ChineseMDS.RS_WorkPhone + ":";
            label14.Text = RS_ChineseMDS.RS_FirstName + ":";
            label15.Text = RS_ChineseMDS.RS_LastName + ":";
            label16.Text = RS_ChineseMDS.RS_City + ":";
            label17.Text = RS_ChineseMDS.RS_State + ":";
            label18.Text = RS_ChineseMDS.RS_Zip + ":";

            label11.Text = RS_ChineseMDS.RS_IDX + ":";
            label10.Text = RS_ChineseMDS.RS_NoteE + ":";
            label9.Text  = RS_ChineseMDS.RS_Role + ":";
            label8.Text  = RS_ChineseMDS.RS_HomePhone + ":";
            label7.Text  = RS_ChineseMDS.RS_Age + ":";
            label6.Text  = RS_ChineseMDS.RS_Address + ":";
            label5.Text  = RS_ChineseMDS.RS_BirthDate + ":";
            label4.Text  = RS_ChineseMDS.RS_Sex + ":";
            label3.Text  = RS_ChineseMDS.RS_Password + ":";
            label2.Text  = RS_ChineseMDS.RS_XUserID + ":";

            btnEdit.Content    = RS_ChineseMDS.RS_Edit;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Clearing empties only the form controls. It does not touch GlobalVarX.cMDUser or
            // tbRole, so nothing is saved until Edit or New is pressed.
            tbIDX.Text               = "";
            tbID.Text                = "";
            tbEMail.Text             = "";
            tbPassword.Text          = "";
            tbPasswordQuestion.Text  = "";
            tbPasswordAnswer.Text    = "";
            tbPhone.Text             = "";
            tbWorkPhone.Text         = "";
            tbAddress.Text           = "";
            tbCity.Text              = "";
            tbState.Text             = "";
            tbZip.Text               = "";
            tbFirstName.Text         = "";
            tbLastName.Text          = "";
            tbNote.Text              = "";
            tbBirthDay.Text          = "";
            tbAge.Text = "";

            // The sex list is rebuilt with an empty selection value, and ComboBoxSetSelect decides
            // what, if anything, ends up selected.
            ListSex("");
        }
    }
}
