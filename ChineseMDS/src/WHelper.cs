/*
 * Static helpers for a WPF window layer. They turn yes/no text into a bool, find the owning window
 * of a control, expand and search tree views, and forward log entries to XLogMgr tagged with the
 * current user ID. They also check media files against the picture and video managers, build
 * picture lists with lettered variants, and add or select items in combo and list boxes. Media
 * files are fetched from GlobalVarX.MediaSite into a Temp folder under GlobalVarX.AppDirectory.
 * The tree search keeps its position in the static fStartFind flag, which FindInTree and
 * FindInTreeChild share. Video playback needs an instance: CopyFileFromWebA stores the control in
 * aVideoCtrl before the download callbacks and PlayVideo read it.
 */
using Com.Torvilio.XSupport_WCF;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Collections;
using System.Net;
using System.Windows.Controls;
using System.IO;
using WelnoLio.CoreBT;
using WelnoLio.CoreBT.XLog;

namespace ChineseMDS
{
    public class WHelper
    {
        //============================
        // window Helper functions
        //============================
        public static bool GetBoolean(string str)
        {
            // Upper-casing makes the test case-insensitive, so "yes", "t" and "True" give true,
            // and anything else, such as "1" or "no", gives false; a null string throws
            // NullReferenceException here.
            string s = str.ToUpper();
            if (s == "YES" || s == "TRUE" || s == "T" || s == "Y")
                return true;
            else
                return false;
        }
        //==================
        // display footNote
        //==================
        static public bool ShowFootNoteDlg(Object sender,double left,double top,double width,double height,string sHeader,string sFootNote)
        {
            // The dialog's owner comes from walking up the sender's logical parents, with
            // GlobalVarX.tp used when no Window is found.
            Window window = WHelper.FindParentWindow(sender);

            FootNoteWindow id = new FootNoteWindow(left,top,width,height,sHeader,sFootNote);
            id.Owner = window;

            // ShowDialog returns a nullable bool, so a dialog closed without a result (null) is
            // reported as false, the same as a cancel.
            if (id.ShowDialog() == true)
                return true;
            else
                return false;
        }

        //=============
        // find parent
        //=============
        static public Window FindParentWindow(Object sender)
        {
            if (sender == null)
                return null;
            // Only a FrameworkElement sender is walked; any other object becomes null here, skips
            // the loop and gets the fallback window.
            DependencyObject reference = sender as FrameworkElement;

            while (reference != null)
            {
                Window parent = reference as Window;
                if (parent != null)
                {
                    return parent;
                }
                // The climb follows logical parents and ends at the first parent that is not a
                // FrameworkElement, which also leads to the fallback.
                reference = ((FrameworkElement)reference).Parent as FrameworkElement;
            }
            // An element not hosted in a Window, or one whose parent chain breaks, is owned by the
            // global main window instead.
            return GlobalVarX.tp;
        }

        //==============
        // expand Tree
        //==============
        static public void TVExpandAll(System.Windows.Controls.TreeView tv,bool fExpandSubTree)
        {
            // Only the top-level items are visited, and items that are not TreeViewItem objects
            // (plain data-bound objects) are skipped.
            foreach (var item in tv.Items)
            {
                var tvi = item as TreeViewItem;
                if (tvi != null)
                {
                    // True opens each top-level item and all its descendants; false closes only
                    // the top-level item, so inner items keep their own expanded state.
                    if (fExpandSubTree)
                        tvi.ExpandSubtree();
                    else
                        tvi.IsExpanded = false;
                }
            }
        }
        //===========================
        // Tree Node level calculate
        //===========================
        static public int GetTreeNodeLevel(TreeViewItem t)
        {
            if (t == null)
                return 0;
            // Depth is the count of TreeViewItem ancestors: a top-level item's Parent is the
            // TreeView, so the cast below gives null and the level stays 0, while a child of a
            // top-level item counts that one parent and gets 1.
            if (t.Parent == null)
                return 0;
            // Headers are written to the console only as a trace while the depth is counted.
            Console.WriteLine("*" + t.Header);
            int level = 0;
            if (t.Parent != null)
                GetTreeNodeParentLevel(t.Parent as TreeViewItem,ref level);
            return level;
        }
        //===========================
        // Tree Node level calculate
        //===========================
        static public void GetTreeNodeParentLevel(TreeViewItem t,ref int iLevel)
        {
            // The recursion ends at the first ancestor that is not a TreeViewItem, which for a
            // normal tree is the TreeView itself.
            if (t == null)
                return;
            Console.WriteLine(t.Header);
            // Each TreeViewItem ancestor adds exactly one level.
            iLevel++;
            if (t.Parent != null)
                GetTreeNodeParentLevel(t.Parent as TreeViewItem,ref iLevel);
        }
        /// <summary>
        /// Turns true once the search has passed the selected item, or at once when nothing is
        /// selected; from then on the next matching header is returned. Both search methods read
        /// and change it, so it carries state between them within one search.
        /// </summary>
        static public bool fStartFind = false;
        /// <summary>
        /// Finds the next item after the current selection whose header contains the text (a
        /// case-sensitive IndexOf), walking the tree depth-first with parents before children, and
        /// wraps back to the top when nothing later matches.
        /// </summary>
        static public TreeViewItem FindInTree(System.Windows.Controls.TreeView tv,string sSearch)
        {
            if (string.IsNullOrEmpty(sSearch))
                return null;

            // Every item and child item is cast to TreeViewItem by the foreach loops, so a tree
            // filled with other item types throws InvalidCastException.
            TreeViewItem selItem = tv.SelectedItem as TreeViewItem;
            if (selItem == null)
                fStartFind = true;
            else
                fStartFind = false;
            foreach (TreeViewItem tvi in tv.Items)
            {
                // The selected item only sets the flag when its own header matches. With items A
                // and B both containing "ab" and A selected, A sets the flag and B is returned. If
                // the selected item does not contain the text, the flag never turns on in this
                // pass, and the wrap-around pass returns the first match from the top.
                if (tvi.Header.ToString().IndexOf(sSearch) >= 0)
                {
                    if ( fStartFind)
                        return tvi;
                    // This test comes after the return, so the selected item itself is never
                    // returned by this pass and the next match is found instead.
                    if ( selItem == tvi)
                        fStartFind = true;                  
                }
                // Children are searched before the next sibling, which keeps the order
                // depth-first.
                if (tvi.Items != null)
                {
                    TreeViewItem res = FindInTreeChild(tvi.Items, selItem,sSearch);
                    if (res != null)
                        return res;
                }
            }
            // not found from selected 
            if (selItem != null)
                selItem.IsSelected = false;
            // search from start
            if (selItem != null)
            {
                // Clearing selItem means the selected-item test in FindInTreeChild never matches.
                // With the flag already true, the first matching header in tree order wins, even
                // one that was passed in the first pass.
                selItem = null;
                fStartFind = true; // search from start
                foreach (TreeViewItem tvi in tv.Items)
                {
                    if (tvi.Header.ToString().IndexOf(sSearch) >= 0)
                    {
                        return tvi;
                    }
                    if (tvi.Items != null)
                    {
                        TreeViewItem res = FindInTreeChild(tvi.Items, selItem,sSearch);
                        if (res != null)
                            return res;

                    }
                }
            }
            // Null means no header contains the text at all, or nothing was selected and the first
            // pass already covered the whole tree.
            return null;
        }
        //========================
        // find in child collection
        //========================
        static public TreeViewItem FindInTreeChild(ICollection aList,TreeViewItem selItem,string sSearch)
        {
            if (aList == null)
                return null;
            // Same rule as the top level: it reads and updates the shared fStartFind, so its
            // result depends on what the caller's loop has already passed.
            foreach ( TreeViewItem tvi in aList)
            {
                if (tvi.Header.ToString().IndexOf(sSearch) >= 0)
                {
                    if ( fStartFind)
                        return tvi;
                    if ( selItem == tvi)
                        fStartFind = true;                  
                }
                if (tvi.Items != null)
                {
                    TreeViewItem res = FindInTreeChild(tvi.Items, selItem, sSearch);
                    if (res != null)
                        return res;
                }
            }
            return null;
        }
        //=============
        // xXSupport  helper
        //=============
        static  public void XSupport_LogInfo(string sPage, string sMsg)
        {
            // The message is laid out as page, user ID and text joined by "|", for example
            // "Home|<user>|opened", and logged as information with event 1000 and priority 10.
            string sx = sPage + "|" + GlobalVarX.cUserID + "|" + sMsg;
            XLoggingInfo(1000, 10, sx);
        }
        //==================
        // Logger
        //==================
        static public void XSupport_XLoggingCritical(int iEventID, int iPriority, string sMessage)
        {
            // Each logger passes the current user ID, a severity and a category name to XLogMgr;
            // critical entries go to the "Trace" category.
            XLogMgr.XLogging(GlobalVarX.cUserID, iEventID, iPriority, XSeverity.Critical, sMessage, "Trace");
        }
        //==================
        // Logger
        //==================
        static public void XLoggingError(int iEventID, int iPriority, string sMessage)
        {
            XLogMgr.XLogging(GlobalVarX.cUserID, iEventID, iPriority, XSeverity.Error, sMessage, "Error");
        }
        //==================
        // Logger
        //==================
        static public void XLoggingInfo(int iEventID, int iPriority, string sMessage)
        {
            // Information entries are the only ones logged under the "General" category.
            XLogMgr.XLogging(GlobalVarX.cUserID, iEventID, iPriority, XSeverity.Information, sMessage, "General");
        }
        //==================
        // Logger
        //==================
        static public void XLoggingWarning(int iEventID,int iPriority,string sMessage)
        {
            // Warnings share the "Error" category with errors and differ only in severity.
            XLogMgr.XLogging(GlobalVarX.cUserID, iEventID, iPriority, XSeverity.Warning, sMessage, "Error");
        }
        //==================
        // check file
        //==================
         static public bool IsValidPictureFile(string sDir, string sPath)
         {
            // Replace removes every occurrence of sDir, not only a leading one; with sDir
            // "C:\media\" and sPath "C:\media\a.jpg" the name looked up is "a.jpg".
            string FileName = sPath.Replace(sDir, "");
            if (BPXPictureMgr.FindByFileName(FileName) != null)
                    return true;
                else
                    return false;
        }
        //==================
        // check file
        //==================
         static public bool IsValidVideoFile(string sDir, string sPath)
         {
             string FileName = sPath.Replace(sDir, "");
            if (BPXVideoMgr.FindByFileName(FileName) != null)
                    return true;
                else
                    return false;
        }
        /// <summary>
        /// Holds the message of the last exception caught in GetPictureFiles; only that catch
        /// writes it, so a later successful call leaves the old message in place.
        /// </summary>
        static public string ServiceError = "";
        //==================
        // check file
        //==================
         static public bool IsValidFile(string sDir, string sPath)
         {
                // A colon is taken to mean the path already holds a drive, such as "C:\x.jpg";
                // otherwise sDir and sPath are simply joined, so sDir needs its own trailing
                // separator, as in "D:\pics\" + "a.jpg".
                if (sPath.IndexOf(":")>= 0)
                {
                    return System.IO.File.Exists(sPath);
                }else
                    return System.IO.File.Exists(sDir + sPath);
        }   
        /// <summary>
        /// Takes a comma-separated list of names and returns those known to the picture manager or
        /// present on disk, plus any lettered variants the manager knows; empty input gives null.
        /// </summary>
        static public ObservableCollection<string> GetPictureFiles(string sDir, string sPath)
        {
            try
            {
                if (String.IsNullOrEmpty(sPath))
                    return null;
                ObservableCollection<string> alst = new ObservableCollection<string>();
                // The 26 lowercase letters are tried in turn as a suffix before the extension.
                string sa = "abcdefghijklmnopqrstuvwxyz";
                string[] buf = sPath.Split(',');
                // The list is walked from the last entry back to the first, so names given later
                // in sPath come first in the result.
                for (int ix = buf.Length - 1; ix >= 0; ix--)
                {
                    string ipImageSource = buf[ix].Trim();
                    string s = ipImageSource;
                    string t = "";
                    // The name is split at its last dot: "img.jpg" gives "img" and "jpg", and the
                    // variants tried are "imga.jpg" to "imgz.jpg"; a name with no dot gives
                    // variants such as "imga.".
                    int iLast = ipImageSource.LastIndexOf('.');
                    if (iLast >= 0)
                    {
                        s = ipImageSource.Substring(0, iLast);
                        t = ipImageSource.Substring(iLast + 1);
                    }
                    // standard version
                    if (BPXPictureMgr.FindByFileName(ipImageSource) != null)
                        alst.Add(ipImageSource);
                    // This check and the manager lookup above add independently, so a name both
                    // known to the manager and found on disk is added twice.
                    if (System.IO.File.Exists(ipImageSource))
                        alst.Add(ipImageSource);
                    // lettered versions
                    {
                        for (int ixt = 0; ixt < sa.Length; ixt++)
                        {
                            {
                                string currImageSource = s + sa[ixt] + "." + t;
                                if (BPXPictureMgr.FindByFileName(currImageSource) != null)
                                {
                                    // Only the lettered variants are checked with Contains, so a
                                    // variant named in the list and also found here is not added
                                    // again.
                                    if (!alst.Contains(currImageSource))
                                    {
                                        alst.Add(currImageSource);
                                    }
                                }
                            }
                        }
                    }
                }
                return alst;
            }
            catch (Exception ex)
            {
                // Any failure returns null, the same result as empty input; only ServiceError and
                // the console line tell the two apart.
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        static public void ClearCombBox(System.Windows.Controls.ComboBox cb)
        {
            // On confirmation the box is emptied except for the text of the item that was
            // selected.
            if (MessageBox.Show("Are you show of clearing the Local Tracking List", "Please Confirm", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                string s = null;
                if (cb.SelectedItem != null)
                {
                    ComboBoxItem cbi = cb.SelectedItem as ComboBoxItem;
                    s = cbi.Content.ToString();
                }
                cb.Items.Clear();
                if (s != null)
                {
                    // The kept text is added back as a new item, through the overload that does
                    // not select it, so the box ends with no selection.
                    AddComboBoxItem(ref cb, s);
                }
            }
        }
        /// <summary>
        /// True when an item with exactly this text exists. The current selection is checked first,
        /// then the first matching item is selected, which changes SelectedItem as a side effect.
        /// </summary>
        static public bool ExistItemCB(System.Windows.Controls.ComboBox cb, string sSelect)
        {
            if (cb.SelectedItem != null)
            {
                ComboBoxItem cbix = cb.SelectedItem as ComboBoxItem;
                if (cbix != null)
                {
                    if (cbix.Content.ToString() == sSelect)
                        return true;
                }
            }
            foreach (ComboBoxItem cbi in cb.Items)
            {
                if (cbi.Content.ToString() == sSelect)
                {
                    cb.SelectedItem = cbi;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same lookup for a ListBox: an exact text match, with the first match becoming the
        /// selection.
        /// </summary>
        static public bool ExistItemLB(System.Windows.Controls.ListBox lb, string sSelect)
        {
            if (lb.SelectedItem != null)
            {
                ListBoxItem lbix = lb.SelectedItem as ListBoxItem;
                if (lbix != null)
                {
                    if (lbix.Content.ToString() == sSelect)
                        return true;
                }
            }
            foreach (ListBoxItem lbi in lb.Items)
            {
                if (lbi.Content.ToString() == sSelect)
                {
                    lb.SelectedItem = lbi;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Entries are expected to start with a number before the first colon, so "12: Name" is
        /// read as 12. It returns the index of the matching entry and selects it, or -1. A prefix
        /// that is not an integer makes int.Parse throw FormatException.
        /// </summary>
        static public int ExistItemLB(System.Windows.Controls.ListBox lb, int iIDX)
        {
            if (lb.SelectedItem != null)
            {
                ListBoxItem lbix = lb.SelectedItem as ListBoxItem;
                if (lbix != null)
                {
                    // For "3: 45: X" the split gives "3", which is trimmed and parsed before being
                    // compared with iIDX.
                    string[] buf = lbix.Content.ToString().Split(':');
                    int idx = int.Parse(buf[0].Trim());
                    if (idx == iIDX)
                        return lb.SelectedIndex;
                }
            }
            for (int ix = 0; ix < lb.Items.Count; ix++)
            {
                ListBoxItem lbix = lb.Items[ix] as ListBoxItem;
                string[] buf = lbix.Content.ToString().Split(':');
                int idx = int.Parse(buf[0].Trim());
                if (idx == iIDX)
                {
                    lb.SelectedItem = lbix;
                    return ix;
                }
            }
            return -1;
        }
        //===============
        // Combo Box
        //===============
        static public ComboBoxItem AddComboBoxItem(ref System.Windows.Controls.ComboBox cb, string sContent)
        {
            // Any open drop-down is closed before the item list changes.
            if (cb.IsDropDownOpen)
                cb.IsDropDownOpen = false;
            // Only the last item is compared, so with items "A" and "B", adding "B" returns the
            // existing item while adding "A" appends a second "A".
            if (cb.Items.Count > 0)
            {
                ComboBoxItem cbix = (ComboBoxItem)cb.Items[cb.Items.Count - 1];
                if (cbix.Content.ToString() == sContent)
                    return cbix;
            }
            // New items take the global font family, size and weight so every entry matches the
            // app's text style.
            ComboBoxItem cbi = new ComboBoxItem();
            cbi.Content = sContent;
            cbi.FontFamily = GlobalVarX.gFontFamily;
            cbi.FontSize = GlobalVarX.gFontSize;
            cbi.FontWeight = GlobalVarX.gFontWeight;
            cb.Items.Add(cbi);
            return cbi;
        }
        //===============
        // Combo Box
        //===============
        static public ComboBoxItem AddComboBoxItem(ref System.Windows.Controls.ComboBox cb, string sContent, bool selected)
        {
            if (cb.IsDropDownOpen)
                cb.IsDropDownOpen = false;
            if (cb.Items.Count > 0)
            {
                ComboBoxItem cbix = (ComboBoxItem)cb.Items[cb.Items.Count - 1];
                if (cbix.Content.ToString() == sContent)
                {
                    // The selected flag is only applied when the last item already matches; a
                    // newly created item is appended without being selected.
                    if (selected)
                        cb.SelectedItem = cbix;
                    return cbix;
                }
            }
            ComboBoxItem cbi = new ComboBoxItem();
            cbi.Content = sContent;
            cbi.FontFamily = GlobalVarX.gFontFamily;
            cbi.FontSize = GlobalVarX.gFontSize;
            cbi.FontWeight = GlobalVarX.gFontWeight;
            cb.Items.Add(cbi);
            return cbi;
        }
        //===============
        // Combo Box
        //===============
        static public ComboBoxItem AddComboBoxItem(ref System.Windows.Controls.ComboBox cb, string sContent, object o)
        {
            if (cb.IsDropDownOpen)
                cb.IsDropDownOpen = false;
            if (cb.Items.Count > 0)
            {
                ComboBoxItem cbix = (ComboBoxItem)cb.Items[cb.Items.Count - 1];
                if (cbix.Content.ToString() == sContent)
                    return cbix;
            }
            ComboBoxItem cbi = new ComboBoxItem();
            cbi.Content = sContent;
            // Tag carries the caller's object. When the last item already matches, that item is
            // returned with its old Tag and o is not stored.
            cbi.Tag = o;

            cbi.FontFamily = GlobalVarX.gFontFamily;
            cbi.FontSize = GlobalVarX.gFontSize;
            cbi.FontWeight = GlobalVarX.gFontWeight;
            cb.Items.Add(cbi);
            return cbi;
        }
        //===============
        // Combo Box
        //===============
        static public void ComboBoxSetSelect(ref System.Windows.Controls.ComboBox cb, string sContent)
        {
            // The first exact match is selected; with no match the current selection is left as it
            // was.
            foreach (ComboBoxItem cbi in cb.Items)
            {
                if (cbi.Content.ToString() == sContent)
                {
                    cb.SelectedItem = cbi;
                    break;
                }
            }
        }
        static public void ComboBoxSetSelect2(ref System.Windows.Controls.ComboBox cb, string sContent)
        {
            foreach (ComboBoxItem cbi in cb.Items)
            {
                // This variant selects the first item whose text contains sContent, so "jing"
                // selects an item "Beijing".
                if (cbi.Content.ToString().IndexOf(sContent) >= 0)
                {
                    cb.SelectedItem = cbi;
                    break;
                }
            }
        }

        //===============
        // List Box
        //===============
        static public ListBoxItem AddListBoxItem(ref System.Windows.Controls.ListBox lb, string sContent)
        {

            // As with the combo box, only the last entry is compared before appending.
            if (lb.Items.Count > 0)
            {
                ListBoxItem lbix = (ListBoxItem)lb.Items[lb.Items.Count - 1];
                if (lbix.Content.ToString() == sContent)
                    return lbix;
            }

            ListBoxItem lbi = new ListBoxItem();
            lbi.Content = sContent;
            lbi.FontFamily = GlobalVarX.gFontFamily;
            lbi.FontSize = GlobalVarX.gFontSize;
            lbi.FontWeight = GlobalVarX.gFontWeight;
            lb.Items.Add(lbi);
            return lbi;
        }
        //================
        // List Box
        //================
        static public ListBoxItem AddListBoxItem(ref System.Windows.Controls.ListBox lb, string sContent, object aObject)
        {
            if (lb.Items.Count > 0)
            {
                ListBoxItem lbix = (ListBoxItem)lb.Items[lb.Items.Count - 1];
                if (lbix.Content.ToString() == sContent)
                    return lbix;
            }
            ListBoxItem lbi = new ListBoxItem();
            lbi.Content = sContent;
            lbi.Tag = aObject;
            lbi.FontFamily = GlobalVarX.gFontFamily;
            lbi.FontSize = GlobalVarX.gFontSize;
            lbi.FontWeight = GlobalVarX.gFontWeight;
            lb.Items.Add(lbi);
            return lbi;
        }
        static public ListBoxItem AddListBoxItem(ref System.Windows.Controls.ListBox lb, string sContent, bool isCheckExist)
        {
            // With isCheckExist every entry is searched for an exact match; without it a new item
            // is always appended, even when the last one has the same text.
            if (isCheckExist)
            {
                if (lb.Items.Count > 0)
                {
                    foreach (ListBoxItem lbix in lb.Items)
                    {
                        if (lbix.Content.ToString() == sContent)
                            return lbix;
                    }
                }
            }

            ListBoxItem lbi = new ListBoxItem();
            lbi.Content = sContent;
            lbi.FontFamily = GlobalVarX.gFontFamily;
            lbi.FontSize = GlobalVarX.gFontSize;
            lbi.FontWeight = GlobalVarX.gFontWeight;
            lb.Items.Add(lbi);
            return lbi;
        }
        //====================
        // Add to tracking
        //====================
        static public void Add2Track(System.Windows.Controls.ComboBox cbPTrack, string sParent,int itype,int idx,string sName)
        {
            // Local entries read "type: index: name", so itype 2, idx 7 and "Lesson" give "2: 7:
            // Lesson".
            string s = itype.ToString() + ": " + idx.ToString() + ": " + sName;
            if (cbPTrack != null)
                AddComboBoxItem(ref cbPTrack,s,true);
            // The global list always gets an entry, even when cbPTrack is null. It is prefixed
            // with the object ID that GetMDObjectID returns for sParent and uses tighter
            // separators, as in "<id>:2:7 : Lesson", and the entry is selected.
            AddComboBoxItem(ref GlobalVarX.tp.cbTrackAll, GlobalVarX.tp.GetMDObjectID(sParent).ToString() + ":" + itype.ToString() + ":" + idx.ToString() + " : " + sName,true);
        }
        static public string CopyFileFromWeb(string sDir, string sFile)
        {
            // The status indicator brackets a synchronous download, so the calling thread waits
            // until the file is saved or the download fails.
            GlobalVarX.tp.StatusWait();

            string  s1 = "";
            try
            {
                // The remote address is MediaSite followed by sFile with sDir removed; the local
                // copy keeps only the file name, so a remote path ending in "v/a.mp4" is saved as
                // Temp\a.mp4.
                string s2 = GlobalVarX.MediaSite + sFile.Replace(sDir, "");
                string sFileName = Path.GetFileName(s2);
                s1 = GlobalVarX.AppDirectory + "Temp\\"+sFileName;
                // An existing temp file is reused without downloading, so two remote files with
                // the same name share one local copy.
                if (!File.Exists(s1))
                {
                    WebClient webClient = new WebClient();
                    webClient.DownloadFile(s2, s1);
                    webClient.Dispose();
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("ERROR: CopyFileFromWeb Failed: " + ex.ToString());
                // On any failure an empty string is returned in place of the local path.
                s1 = "";
            }

            GlobalVarX.tp.StatusNormal();

            return s1;
        }
        //==============
        // Play Video
        //===============
        public UCVideoCtrl aVideoCtrl = null;
        //==============
        // CopyFileFromWeb
        //==============
        public string CopyFileFromWebA(string sDir,string sFile,UCVideoCtrl aCtrl)
        {
            // The control is kept on the instance because the download callbacks and PlayVideo
            // read it later; a second call on the same instance replaces the control that any
            // pending callback will update.
            this.aVideoCtrl = aCtrl;
            GlobalVarX.tp.StatusWait();

            string  s1 = "";
            try
            {
                string s2 = GlobalVarX.MediaSite + sFile.Replace(sDir, "");
                string sFileName = Path.GetFileName(s2);
                s1 = GlobalVarX.AppDirectory + "Temp\\"+sFileName;
                if (File.Exists(s1))
                {
                    // A file already in the temp folder plays at once with no download.
                    PlayVideo(s1);
                }
                else
                {
                    // Start the loading animation
                    aCtrl.gLoad.Visibility = Visibility.Visible;
                    // The player stays hidden while the loading panel shows progress, and
                    // PlayVideo swaps them back.
                    aCtrl.axMPlayW.Visibility = Visibility.Hidden;
                    aCtrl.logo30.LogoPlay();

                     // DownloadFileAsync returns at once, so StatusNormal runs right away and the
                     // returned path names a file that may still be downloading.
                     WebClient webClient = new WebClient();
                    webClient.DownloadFileAsync(new Uri(s2),s1);
                    webClient.DownloadFileCompleted += DownloadFileCompletedCB;
                    webClient.DownloadProgressChanged += ProgressChanged;
                     // The temp path is stored on the client's QueryString so the completion
                     // handler can read it back from the sender.
                     webClient.QueryString.Add("sTempFileX", s1);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("ERROR: CopyFileFromWeb Failed: " + ex.ToString());
                s1 = "";
            }

            GlobalVarX.tp.StatusNormal();

            return s1;
        }
        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage runs from 0 to 100, so 45 shows as "Loading: 45%" with the bar at
            // 45.
            aVideoCtrl.progressBar.Value = e.ProgressPercentage;
            aVideoCtrl.labelLoad.Text = "Loading: "+e.ProgressPercentage+"%";
        }
        private void DownloadFileCompletedCB(object sender, AsyncCompletedEventArgs e)
        {
            // Without a control there is nothing to update or play.
            if (aVideoCtrl == null)
                return;

            string sFile = ((WebClient)sender).QueryString["sTempFileX"];
            // A cancelled or failed download is removed and reported instead of being played.
            if (e.Cancelled)
            {
                Console.WriteLine("File download cancelled.");
            }

            if (e.Error != null)
            {
                Console.WriteLine(e.Error.ToString());
            }
            if (e.Cancelled || e.Error != null)
            {
                // The partial file is deleted so that the File.Exists check in CopyFileFromWebA
                // does not treat it as a finished download on the next attempt.
                File.Delete(sFile);
                aVideoCtrl.gLoad.Visibility = Visibility.Hidden;
                MessageBox.Show("The video could not be downloaded.");
                return;
            }
            // A completed download plays through the same path as a file already in the temp
            // folder.
            PlayVideo(sFile);
        }
        public void PlayVideo(string sFile)
        {
            aVideoCtrl.gLoad.Visibility = Visibility.Hidden;
            aVideoCtrl.axMPlayW.Visibility = Visibility.Visible;

            // RelativeOrAbsolute lets a plain local path such as the temp file be used as the
            // player's source.
            Uri uri = new Uri(sFile, UriKind.RelativeOrAbsolute);
            if (uri != null)
            {
                aVideoCtrl.axMPlayW.Source = uri;
                // The video is started, and after the calling thread sleeps for 500 ms it is
                // paused, so it ends up loaded and paused near its start.
                aVideoCtrl.SetPlay("PLAY");
                System.Threading.Thread.Sleep(500);
                aVideoCtrl.SetPlay("PAUSE");
            }

        }
    }
}
