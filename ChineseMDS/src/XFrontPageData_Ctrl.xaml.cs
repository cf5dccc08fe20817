/*
 * Edit panel for front-page categories and pages. The host sets aXFrontPageCategory or
 * aXFrontPage, calls SetDataPanel to pick the visible panel, then calls a Show…UI method to copy
 * that object into the text boxes. The save buttons build a fresh object from the boxes and pass
 * it to the matching manager's Save, while the delete buttons ask for confirmation and pass the
 * current object's IDX to Delete. GlobalVarX.tp.iSelectAble is a shared flag that holds the
 * category combo handler off while controls are being filled. A category change made in the combo
 * box is reported back through the pParentDisplay callback stored by Init.
 */
using Com.Torvilio.XFrontPage_WCF;
using WelnoLio.CoreBT;
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ChineseMDS
{
    /// <summary>
    /// Interaction logic for XFrontPageData_Ctrl.xaml
    /// </summary>
    public partial class XFrontPageData_Ctrl : UserControl
    {
        /// <summary>
        /// aXFrontPageCategory and aXFrontPage hold the object currently on screen; the Show…UI
        /// methods and the delete buttons read them, so the host must set them first.
        /// </summary>
        public Com.Torvilio.XFrontPage_WCF.XMDXFrontPageCategory aXFrontPageCategory = null;

        public ObservableCollection<Com.Torvilio.XFrontPage_WCF.XMDXFrontPage> aXFrontPageList = null;

        public Com.Torvilio.XFrontPage_WCF.XMDXFrontPage aXFrontPage = null;
        public ObservableCollection<Com.Torvilio.XFrontPage_WCF.XMDXFrontPageCategory> aXFrontPageCategoryList;

        public string sParent;

        public int iRtn;
        public string sRtnStr;

        public string ServiceError = "";

        public XFrontPageData_Ctrl()
        {
			WHelper.XSupport_LogInfo("XFrontPageData_Ctrl", "Starting");
            this.InitializeComponent();

            ShowStaticTextStr();
        }

        /// <summary>
        /// Stores both callbacks; pParentDisplay is invoked with the edited page whenever its
        /// category is changed in the combo box, while pParentEditHandler is only stored here.
        /// </summary>
        public void Init(ParentDisplayHandler pDHandler, ParentEditHandler pEditHandler)
        {
			WHelper.XSupport_LogInfo("XFrontPageData_Ctrl", "Starting (Init)");
            pParentDisplay = pDHandler; pParentEditHandler = pEditHandler;
        }

        /// <summary>
        /// Takes the manager classes' shared lists, so the combo box and the IDX lookups work on
        /// the same collections the managers fill.
        /// </summary>
        private void XFrontPageData_Ctrl_Loaded(object sender, RoutedEventArgs e)
        {
            aXFrontPageCategoryList = BPXMDXFrontPageCategoryMgr.aXMDXFrontPageCategoryList;

            aXFrontPageList = BPXMDXFrontPageMgr.aXMDXFrontPageList;
        }

        /// <summary>
        /// ilevel 0 shows the category panel and 1 the page panel; any other value falls back to
        /// the category panel, and Hidden keeps the other panel's layout space.
        /// </summary>
        public void SetDataPanel(int ilevel)
        {
            if (ilevel == 0) //Category
            {
                panelCategory.Visibility = System.Windows.Visibility.Visible; 
                panelPage.Visibility = System.Windows.Visibility.Hidden;
            }
            else if (ilevel == 1) //Page
            {
                panelCategory.Visibility = System.Windows.Visibility.Hidden; 
                panelPage.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                panelCategory.Visibility = System.Windows.Visibility.Visible; 
                panelPage.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        public delegate void ParentDisplayHandler(object o);
        public delegate void ParentEditHandler(object o);

        public ParentDisplayHandler pParentDisplay = null;
        public ParentEditHandler pParentEditHandler = null;

        /// <summary>
        /// Leaves the boxes untouched when no category is set; iSelectAble is 0 during the copy so
        /// selection handlers ignore the changes.
        /// </summary>
        public void ShowXFrontPageCategoryUI(int iadd)
        {
            if (aXFrontPageCategory == null) return;
            GlobalVarX.tp.iSelectAble = 0;

            tbCatName.Text = aXFrontPageCategory.Name;
            tbCatPictureFileName.Text = aXFrontPageCategory.PictureFileName;
            tbCatDescription.Text = aXFrontPageCategory.Description;

            GlobalVarX.tp.iSelectAble = 1;
        }

        /// <summary>
        /// Needs aXFrontPageCategoryList to be set, because the combo box is rebuilt from it;
        /// iSelectAble stays 0 until the end so the rebuild and the SelectedIndex change do no work
        /// in cbCategory_SelectedIndexChanged.
        /// </summary>
        public void ShowXFrontPagePageUI(int iadd)
        {
            if (aXFrontPage == null) return;
            GlobalVarX.tp.iSelectAble = 0;
            

            tbPName.Text = aXFrontPage.Name; 
            cbCategory.Items.Clear();
            // Dates are shown in the current culture's default format, which DateTime.TryParse in
            // WFields2XPage reads back.
            tbAbstract.Text = aXFrontPage.Abstract; tbPublishDate.Text = aXFrontPage.PublishDate.ToString();
            tbExpireDate.Text = aXFrontPage.ExpireDate.ToString(); 
            cbCategory.Items.Clear();
            // isel stays -1 when no category matches the page's parent, which leaves the combo box
            // with no selection.
            int i = 0; int isel = -1;
            foreach (XMDXFrontPageCategory apc in aXFrontPageCategoryList)
            {
                if (aXFrontPage.XParent_IDX == apc.IDX) isel = i;
                // Each entry has the form "IDX: Name", which cbCategory_SelectedIndexChanged and
                // WFields2XPage split on ':' to recover the IDX.
                WHelper.AddComboBoxItem(ref cbCategory, apc.IDX.ToString() + ": " + apc.Name);
                i++;
            }
            cbCategory.SelectedIndex = isel;
            
            tbURL.Text = aXFrontPage.URL;
            tbPPictureFile.Text = aXFrontPage.PictureFileName;
            tbPVideoFile.Text = aXFrontPage.VideoFileName;
            tbContent.Text = aXFrontPage.Content;
            tbAuthor.Text = aXFrontPage.Author;
            tbPublisher.Text = aXFrontPage.Publisher;
            GlobalVarX.tp.iSelectAble = 1;
        }

        /// <summary>
        /// The handler returns while iSelectAble is 0, which is the case while a Show…UI method
        /// fills the controls. It lowers the flag itself because ShowXFrontPagePageUI clears and
        /// refills cbCategory, and that would otherwise re-enter this handler.
        /// </summary>
        private void cbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbCategory.SelectedItem == null) return;
            GlobalVarX.tp.iSelectAble = 0;

            ComboBoxItem cbi = (ComboBoxItem)cbCategory.SelectedItem;
            // For an item "12: News" the split gives "12" and " News", so cateidx is 12.
            string[] sray = cbi.Content.ToString().Split(new char[] { ':' });
            int cateidx = int.Parse(sray[0]);
            // The parsed number is a category IDX and becomes the parent of the edited page.
            if (aXFrontPage != null) aXFrontPage.XParent_IDX = cateidx;

            if (pParentDisplay != null) pParentDisplay(aXFrontPage);

            // Redraws the page panel so the combo box is rebuilt with the new parent selected.
            SetDataPanel(1);  ShowXFrontPagePageUI(1);
            GlobalVarX.tp.iSelectAble = 1;

        }

        private void ShowStaticTextStr()
        {
            labelPName.Text = "Name:";
            labelCatName.Text = "Category Name:";
        }

        /// <summary>
        /// Linear search of the category list that returns null when no IDX matches.
        /// </summary>
        public Com.Torvilio.XFrontPage_WCF.XMDXFrontPageCategory oFindXFrontPageCategoryByIDX(int IDX)
        {
            foreach (Com.Torvilio.XFrontPage_WCF.XMDXFrontPageCategory cat in aXFrontPageCategoryList)
            {
                if (cat.IDX == IDX) return cat;
            }
            return null;
        }
        /// <summary>
        /// Searches the pages nested in each category's aXFrontPage collection rather than
        /// aXFrontPageList, skipping categories whose collection is null; the first match wins, and
        /// the result is null if there is none.
        /// </summary>
        public Com.Torvilio.XFrontPage_WCF.XMDXFrontPage oFindXMDXFrontPageByIDX(int IDX)
        {
            foreach (Com.Torvilio.XFrontPage_WCF.XMDXFrontPageCategory cat in aXFrontPageCategoryList)
            { 
                if (cat.aXFrontPage == null) continue;

                foreach (Com.Torvilio.XFrontPage_WCF.XMDXFrontPage pg in cat.aXFrontPage)  
                {
                    if (pg.IDX == IDX) return pg;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a new category with IDX -1 from the text boxes instead of modifying
        /// aXFrontPageCategory, and passes it to the manager's Save.
        /// </summary>
        private void btnSaveCategory_Click(object sender, RoutedEventArgs e)
        {
            XMDXFrontPageCategory xcategory = new XMDXFrontPageCategory();
            xcategory.IDX = -1;
            WFields2XCategory(xcategory);

            BPXMDXFrontPageCategoryMgr.Save(xcategory);
        }

        /// <summary>
        /// Name and picture file are trimmed, while the description is kept as typed; the owner is
        /// the user held in GlobalVarX.cMDUser.
        /// </summary>
        private void WFields2XCategory(XMDXFrontPageCategory aXCategory)
        {
            aXCategory.Name = tbCatName.Text.Trim(); aXCategory.PictureFileName = tbCatPictureFileName.Text.Trim();
            aXCategory.User_IDX = GlobalVarX.cMDUser.IDX; aXCategory.Description = tbCatDescription.Text;
        }

        private void btnDeleteCategory_Click(object sender, RoutedEventArgs e)
        {
            if (aXFrontPageCategory == null) return;
            // Deletion is refused whenever the category's page collection is non-null, even if
            // that collection is empty.
            if (aXFrontPageCategory.aXFrontPage != null)
            {
                MessageBox.Show(aXFrontPageCategory.IDX.ToString() + ": " + aXFrontPageCategory.Name +
                    "\r\nhas associated Frontages." +
                    "\r\nDeletion is not allowed!");
                return;
            }
            // Only an OK answer deletes; Cancel leaves the category in place.
            if (MessageBox.Show("Are you sure of deleting " + aXFrontPageCategory.IDX.ToString() + ": " + aXFrontPageCategory.Name,
            "Please Confirm", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                BPXMDXFrontPageCategoryMgr.Delete(aXFrontPageCategory.IDX, true);
            }
        }

        private void btnSavePage_Click(object sender, RoutedEventArgs e)
        {
            XMDXFrontPage xpage = new XMDXFrontPage();
            xpage.IDX = -1;
            WFields2XPage(xpage);

            BPXMDXFrontPageMgr.Save(xpage);
        }

        /// <summary>
        /// Copies every page box into aXPage; the date and category fields below need conversion.
        /// </summary>
        private void WFields2XPage(XMDXFrontPage aXPage)
        {
            aXPage.Name = tbPName.Text.Trim(); aXPage.PictureFileName = tbPPictureFile.Text.Trim();
            aXPage.User_IDX = GlobalVarX.cMDUser.IDX; aXPage.Abstract = tbAbstract.Text; 
            aXPage.Author = tbAuthor.Text; aXPage.Content = tbContent.Text;

            // An empty date box yields DateTime.Now; text that TryParse cannot read yields
            // DateTime.MinValue, because TryParse overwrites the out value on failure.
            DateTime dexpire = DateTime.Now; if (tbExpireDate.Text.Trim() != "") DateTime.TryParse(tbExpireDate.Text.Trim(), out dexpire);
            aXPage.ExpireDate = dexpire;
            DateTime dpublish = DateTime.Now; if (tbPublishDate.Text.Trim() != "") DateTime.TryParse(tbPublishDate.Text.Trim(), out dpublish);
            aXPage.PublishDate = dpublish;
            aXPage.Publisher = tbPublisher.Text;
            // Without a selected category, the parent IDX falls back to 1.
            if (cbCategory.SelectedItem != null)
            {
                ComboBoxItem cbicategory = cbCategory.SelectedItem as ComboBoxItem;
                string[] sray = cbicategory.Content.ToString().Split(new char[] { ':' });
                aXPage.XParent_IDX = int.Parse(sray[0]);
            }
            else 
                aXPage.XParent_IDX = 1;

            aXPage.URL = tbURL.Text; aXPage.PictureFileName = tbPPictureFile.Text.Trim();
            aXPage.VideoFileName = tbPVideoFile.Text.Trim();
        }

        private void btnDeletePage_Click(object sender, RoutedEventArgs e)
        {

            // Nothing happens without a current page, and only an OK answer calls Delete with its
            // IDX.
            if (aXFrontPage == null) return;
            if (MessageBox.Show("Are you sure of deleting " + aXFrontPage.IDX.ToString() + ": " + aXFrontPage.Name,
                "\r\nPlease Confirm", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                BPXMDXFrontPageMgr.Delete(aXFrontPage.IDX, true);
            }
        }

    }
} //namespace
