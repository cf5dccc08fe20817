using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using WelnoLio.CoreBT;

namespace ChineseMDS
{
    /// <summary>
    /// The main window: logs in, opens the store, shows the pages in frameMain and holds what the
    /// pages share (GlobalVarX.tp).
    /// </summary>
    public partial class CHMain : Window
    {
        /// <summary>
        /// Selection handlers of the pages do nothing while iSelectAble is 0; the pages clear it
        /// while they fill their lists.
        /// </summary>
        public int iSelectAble = 1;
        /// <summary>
        /// 1 makes the next shown item go to the track lists; a track selection sets it to 0.
        /// </summary>
        public int iAddTrack = 1;
        public GridLength smallGridHeightT = new GridLength(40);
        public GridLength largeGridHeightT = new GridLength(80);
        /// <summary>
        /// The rule engine's answer to the last SendTcpOExpertMessage.
        /// </summary>
        public string sTcpResponse = "";

        private string sStartUser;
        private string sStartPassword;
        /// <summary>
        /// The data pages that ShowDataDialog has open, one window per kind, reused while open.
        /// </summary>
        private readonly Dictionary<string, FrameworkElement> aTopData = new Dictionary<string, FrameworkElement>();

        public CHMain(string sUser, string sPassword)
        {
            InitializeComponent();
            GlobalVarX.tp = this;
            sStartUser = sUser;
            sStartPassword = sPassword;
            mnuCureEdit.Header = RS_ChineseMDS.RS_mnuCureList + " " + RS_ChineseMDS.RS_Edit;
            labelWelcome2.Text = RS_ChineseMDS.RS_Welcome + ", " + RS_ChineseMDS.RS_LoginPlease;
            MDUserRoleMgr.Init();
            EnableMenus(false);
            Navigate(new XFrontPageDisplay(), false, false);
        }

        private void CHMain_Loaded(object sender, RoutedEventArgs e)
        {
            if (sStartUser != "" && sStartPassword != "" && Login.CheckUser(sStartUser, sStartPassword))
            {
                Login.SetLogin(sStartUser, sStartPassword);
                StartSession();
            }
            else
                ShowLogin();
        }

        private void CHMain_Closed(object sender, EventArgs e)
        {
            BPAppMgr.CloseBT();
        }

        /// <summary>
        /// Login opens and closes the store itself, so the store is closed while it runs and opened
        /// again for whoever is logged in afterwards.
        /// </summary>
        public void ShowLogin()
        {
            BPAppMgr.CloseBT();
            Login w = new Login();
            w.Owner = this;
            w.ShowDialog();
            if (GlobalVarX.isLogin) StartSession();
        }

        private void StartSession()
        {
            BPAppMgr.OpenBT(GlobalVarX.btDirectory, GlobalVarX.sAppName);
            BPAppMgr.LoadAll(true);
            Login.GetUserRole(GlobalVarX.cMDUser.XParent_IDX);
        }

        public void EnableMenus(bool bEnable)
        {
            foreach (MenuItem mi in mnuMain.Items)
            {
                if (mi != mnuSystem) mi.IsEnabled = bEnable;
            }
        }

        /// <summary>
        /// Shows page in frameMain, or in a window of its own when bNewWindow is set or page is a
        /// Window. With bLogin the user logs in first; a null page only asks for the login.
        /// </summary>
        public void Navigate(object page, bool bLogin, bool bNewWindow)
        {
            if (page == null || (bLogin && !GlobalVarX.isLogin)) ShowLogin();
            if (page == null || (bLogin && !GlobalVarX.isLogin)) return;
            if (bNewWindow || page is Window)
                ShowInWindow(page, Title);
            else
                frameMain.Navigate(page);
        }

        private Window ShowInWindow(object o, string sTitle)
        {
            Window w = o as Window;
            if (w == null) w = new Window { Title = sTitle, Content = o, Width = 1000, Height = 720 };
            w.Owner = this;
            w.Show();
            return w;
        }

        private void mnu_Click(object sender, RoutedEventArgs e)
        {
            switch ((e.OriginalSource as MenuItem).Tag as string)
            {
                case "Login": ShowLogin(); break;
                case "PwdForgot": Navigate(new MDUserPwdForgot(), false, true); break;
                case "About": Navigate(new AboutPage(), false, true); break;
                case "XFrontPageDisplay": Navigate(new XFrontPageDisplay(), false, false); break;
                case "XFrontPage": Navigate(new XFrontPage_Page(), true, false); break;
                case "XFrontPageTree": Navigate(new XFrontPageTree_Page(), true, false); break;
                case "XMDXBook": Navigate(new XMDXBook_Page(), true, false); break;
                case "LibraryPicture": PictureHelper.ShowPictureDlgX(""); break;
                case "LibraryVideo": VideoHelper.ShowVideoDialog(""); break;
                case "DrugTree": Navigate(new DrugTree_Page(), true, false); break;
                case "DrugTree5": Navigate(new DrugTreeOne_Page(5), true, false); break;
                case "DrugTree6": Navigate(new DrugTreeOne_Page(6), true, false); break;
                case "DrugTree7": Navigate(new DrugTreeOne_Page(7), true, false); break;
                case "DrugTree8": Navigate(new DrugTreeOne_Page(8), true, false); break;
                case "DrugQuery": Navigate(new DrugQuery_Page(), true, false); break;
                case "DrugQuery5": Navigate(new DrugQueryOne_Page(5), true, false); break;
                case "DrugQuery6": Navigate(new DrugQueryOne_Page(6), true, false); break;
                case "DrugQuery7": Navigate(new DrugQueryOne_Page(7), true, false); break;
                case "DrugQuery8": Navigate(new DrugQueryOne_Page(8), true, false); break;
                case "PrescriptionTree": Navigate(new PrescriptionTree_Page(), true, false); break;
                case "PrescriptionQuery": Navigate(new PrescriptionQuery_Page(), true, false); break;
                case "ExpertPTree": Navigate(new ExpertPTree_Page(), true, false); break;
                case "ExpertPQuery": Navigate(new ExpertPQuery_Page(), true, false); break;
                case "PairTree": Navigate(new PairTree_Page(), true, false); break;
                case "PairQuery": Navigate(new PairQuery_Page(), true, false); break;
                case "ReasonTree": Navigate(new ReasonTree_Page(), true, false); break;
                case "ReasonQuery": Navigate(new ReasonQuery_Page(), true, false); break;
                case "SongTree": Navigate(new SongTree_Page(), true, false); break;
                case "SongQuery": Navigate(new SongQuery_Page(), true, false); break;
                case "UsageTree": Navigate(new UsageTree_Page(), true, false); break;
                case "UsageQuery": Navigate(new UsageQuery_Page(), true, false); break;
                case "AcupunctureTree": Navigate(new AcupunctureTree_Page(), true, false); break;
                case "AcupunctureQuery": Navigate(new AcupunctureQuery_Page(), true, false); break;
                case "Patient": Navigate(new Patient_Page(), true, false); break;
                case "Cure": Navigate(new Cure_Page(), true, false); break;
                case "CureEdit": Navigate(new CureEdit_Page(), true, false); break;
                case "UserAdmin": Navigate(new MDUserUI_Page(), true, true); break;
                case "RoleAdmin": Navigate(new MDRoleUI_Page(), true, true); break;
                case "Profile": Navigate(new MDUserProfile(), true, true); break;
                case "PwdEdit": Navigate(new MDUserPwdEdit(), true, true); break;
            }
        }

        public void StatusWait()
        {
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void StatusNormal()
        {
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// The handler of every ActionText: a click on a tag "&lt;&lt;name@Obj:idx&gt;&gt;" opens the
        /// data page of object Obj, record idx.
        /// </summary>
        public void ActionTextAction(string sObj, int iIdx)
        {
            ShowDataDialog(sObj, iIdx);
        }

        /// <summary>
        /// Opens the data page for object type sType (a class name of Com.Torvilio such as "DGDrug" or
        /// "PBPrescribePrescrip") at record iIdx; a page of that kind already open shows it instead.
        /// The usage and prescription pages get the name without "DGDrugUsage" / "PBPrescribe".
        /// </summary>
        public void ShowDataDialog(string sType, int iIdx)
        {
            if (sType.StartsWith("AC"))
                TopShow("AC", RS_ChineseMDS.RS_mnuAcupunctureTree, () => new AcupunctureData_Page(sType, iIdx), p => p.XTopShowAcupunctureData(sType, iIdx));
            else if (sType.StartsWith("DGDrugPair"))
                TopShow("DGDrugPair", RS_ChineseMDS.RS_mnuPairTree, () => new PairData_Page(sType, iIdx), p => p.XTopShowPairData(sType, iIdx));
            else if (sType.StartsWith("DGDrugReason"))
                TopShow("DGDrugReason", RS_ChineseMDS.RS_mnuReasonTree, () => new ReasonData_Page(sType, iIdx), p => p.XTopShowReasonData(sType, iIdx));
            else if (sType.StartsWith("DGDrugUsage"))
                TopShow("DGDrugUsage", RS_ChineseMDS.RS_mnuUsageTree, () => new UsageData_Page(sType.Substring(11), iIdx), p => p.XTopShowUsageData(sType.Substring(11), iIdx));
            else if (sType.StartsWith("DGExpertP"))
                TopShow("DGExpertP", RS_ChineseMDS.RS_mnuExpertPTree, () => new ExpertPData_Page(sType, iIdx), p => p.XTopShowExpertPData(sType, iIdx));
            else if (sType.StartsWith("DGSong"))
                TopShow("DGSong", RS_ChineseMDS.RS_mnuSongTree, () => new SongData_Page(sType, iIdx), p => p.XTopShowSongData(sType, iIdx));
            else if (sType.StartsWith("PBPrescribe"))
                TopShow("PBPrescribe", RS_ChineseMDS.RS_mnuPrescriptionTree, () => new PrescriptionData_Page(sType.Substring(11), iIdx), p => p.XTopShowPrescriptionData(sType.Substring(11), iIdx));
            else if (sType.StartsWith("DG"))
                TopShow("DG", RS_ChineseMDS.RS_mnuDrugTreeT, () => new DrugData_Page(sType, iIdx), p => p.XTopShowDrugData(sType, iIdx));
        }

        private void TopShow<T>(string sKind, string sTitle, Func<T> fNew, Action<T> fShow) where T : FrameworkElement
        {
            FrameworkElement o;
            if (aTopData.TryGetValue(sKind, out o))
            {
                fShow((T)o);
                Window.GetWindow(o).Activate();
                return;
            }
            o = fNew();
            aTopData[sKind] = o;
            ShowInWindow(o, sTitle).Closed += delegate { aTopData.Remove(sKind); };
        }

        /// <summary>
        /// The drug data page that ShowDataDialog has open, null while there is none.
        /// </summary>
        public DrugData_Page TopMDrugData
        {
            get
            {
                FrameworkElement o;
                aTopData.TryGetValue("DG", out o);
                return o as DrugData_Page;
            }
        }

        /// <summary>
        /// A new ActionText, with the shared click handler, filling grid g.
        /// </summary>
        public ActionText CreateActionTextCtrl(Grid g)
        {
            ActionText at = new ActionText();
            at.pActionLeftMouseUp = ActionTextAction;
            g.Children.Add(at);
            return at;
        }

        /// <summary>
        /// Keeps a page or control within the frame, so that its lists scroll instead of growing.
        /// </summary>
        public void LimitUCSize(FrameworkElement uc)
        {
            if (frameMain.ActualWidth <= 0) return;
            uc.MaxWidth = frameMain.ActualWidth;
            uc.MaxHeight = frameMain.ActualHeight;
        }

        /// <summary>
        /// The row of g that the clicked label heads: the label's own row, or the row under it when
        /// the label sits alone in an Auto row.
        /// </summary>
        private static RowDefinition LabelRow(Grid g, object sender)
        {
            DependencyObject o = sender as DependencyObject;
            while (o != null && LogicalTreeHelper.GetParent(o) != g) o = LogicalTreeHelper.GetParent(o);
            if (o == null || g.RowDefinitions.Count == 0) return null;
            int r = Grid.GetRow((UIElement)o);
            if (g.RowDefinitions[r].Height.IsAuto && r + 1 < g.RowDefinitions.Count) r++;
            return g.RowDefinitions[r];
        }

        /// <summary>
        /// sSpec lists "label,h1,h2[,h3]" entries (split by ';' or ','); a click on a label moves its
        /// row to the next height of its entry, round. An entry of -1 (the star row) stays.
        /// </summary>
        public void ResizeGridRow(Grid g, object sender, string sSpec)
        {
            string[] aTok = sSpec.Split(',', ';');
            int i = Array.IndexOf(aTok, (sender as FrameworkElement)?.Name);
            if (i < 0) return;
            List<double> aHeight = new List<double>();
            int h;
            while (++i < aTok.Length && int.TryParse(aTok[i], out h)) aHeight.Add(h);
            RowDefinition row = LabelRow(g, sender);
            if (row == null || aHeight.Count == 0 || aHeight[0] < 0) return;
            int k = row.Height.IsAbsolute ? aHeight.IndexOf(row.Height.Value) : -1;
            row.Height = new GridLength(aHeight[(k + 1) % aHeight.Count]);
        }

        /// <summary>
        /// A click on one of the labels in sLabels toggles its row between gSmall and gLarge.
        /// </summary>
        public void ResizeGridRow(Grid g, object sender, string sLabels, GridLength gSmall, GridLength gLarge)
        {
            if (Array.IndexOf(sLabels.Split(','), (sender as FrameworkElement)?.Name) < 0) return;
            RowDefinition row = LabelRow(g, sender);
            if (row != null) row.Height = (row.Height == gLarge) ? gSmall : gLarge;
        }

        /// <summary>
        /// Selects and shows the tree item whose Tag is o.
        /// </summary>
        public void SetSelectInTreeView(TreeView tv, object o)
        {
            TreeViewItem ti = FindTreeViewItem(tv.Items, o);
            if (ti == null) return;
            for (TreeViewItem p = ti.Parent as TreeViewItem; p != null; p = p.Parent as TreeViewItem) p.IsExpanded = true;
            ti.IsSelected = true;
            ti.BringIntoView();
        }

        private static TreeViewItem FindTreeViewItem(ItemCollection aItems, object o)
        {
            foreach (object x in aItems)
            {
                TreeViewItem ti = x as TreeViewItem;
                if (ti == null) continue;
                if (Equals(ti.Tag, o)) return ti;
                ti = FindTreeViewItem(ti.Items, o);
                if (ti != null) return ti;
            }
            return null;
        }

        /// <summary>
        /// One read-only column a title, bound to the property of that name; the RS_IDX column is
        /// hidden, as in the other lists.
        /// </summary>
        public void DataGridBindingSetup(DataGrid dg, List<string> aTitleList)
        {
            dg.AutoGenerateColumns = false;
            dg.Columns.Clear();
            foreach (string s in aTitleList)
            {
                DataGridTextColumn c = new DataGridTextColumn { Header = s, Binding = new Binding(s), IsReadOnly = true };
                if (s == RS_ChineseMDS.RS_IDX) c.Visibility = Visibility.Hidden;
                dg.Columns.Add(c);
            }
        }

        /// <summary>
        /// The MDObjectType number of a page, from its type name (sParent, e.g.
        /// "ChineseMDS.DrugTree_Page"); -1 for any other name.
        /// </summary>
        public int GetMDObjectID(string sParent)
        {
            MDObjectType t;
            string s = "" + sParent;
            return Enum.TryParse(s.Substring(s.LastIndexOf('.') + 1), out t) ? (int)t : -1;
        }

        /// <summary>
        /// Sends sMessage ("command|rule network file") to the rule engine at the OExpertHost and
        /// OExpertPort settings, keeps its answer (all it sends back before closing) in
        /// sTcpResponse and shows it on the cure pages.
        /// </summary>
        public async void SendTcpOExpertMessage(string sMessage)
        {
            StatusWait();
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    await client.ConnectAsync(ConfigurationManager.AppSettings["OExpertHost"] ?? "127.0.0.1",
                        int.Parse(ConfigurationManager.AppSettings["OExpertPort"] ?? "9100"));
                    NetworkStream ns = client.GetStream();
                    byte[] aByte = Encoding.UTF8.GetBytes(sMessage + "\n");
                    await ns.WriteAsync(aByte, 0, aByte.Length);
                    client.Client.Shutdown(SocketShutdown.Send);
                    sTcpResponse = await new StreamReader(ns, Encoding.UTF8).ReadToEndAsync();
                }
            }
            catch (Exception ex)
            {
                sTcpResponse = "ERROR: " + ex.Message;
                WelnoLio.CoreBT.XLog.XLogMgr.Write("SendTcpOExpertMessage: " + ex.ToString());
            }
            StatusNormal();
            if (Cure_Page.ctrl != null) Cure_Page.SetResult(sTcpResponse);
            if (CureEdit_Page.ctrl != null) CureEdit_Page.SetResult(sTcpResponse);
        }
    }
}
