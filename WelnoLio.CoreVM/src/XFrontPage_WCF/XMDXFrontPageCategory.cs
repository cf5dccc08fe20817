/*
 * Defines a two-level structure in which a front-page category owns an ObservableCollection of
 * front-page items through aXFrontPage. Copy, CheckData and ResetIdx on the category handle the
 * category's own fields and then pass aXFrontPage to the matching XMDXFrontPage list helper, so
 * one call at category level reaches every item below it. Copy and CheckData descend only when
 * fChild is true, while ResetIdx always descends. Unlike the book types, these records have no
 * source, parent-table, parent-object or owner fields, and each carries a User_IDX instead.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Data.SqlClient;

using WelnoLio.CoreVM;

namespace Com.Torvilio.XFrontPage_WCF
{
    /// <summary>
    /// Category record; aXFrontPage starts null and stays null unless it is assigned directly or
    /// filled by Copy with fChild set.
    /// </summary>
    public class XMDXFrontPageCategory : IBase
    {
        public int       IDX        { get; set; }
        public int       XParent_IDX  { get; set; }
        public DateTime? XCreateTime  { get; set; }
        public DateTime? XTime        { get; set; }
        public int       XReadPrvg    { get; set; }
        public int       XWritePrvg   { get; set; }
        public int       XCurrent     { get; set; }
        public int       XStatus      { get; set; }
        public int       User_IDX     { get; set; }
        public String    Name         { get; set; }
        public String    Description  { get; set; }
        public String    PictureFileName { get; set; }
        /// <summary>
        /// Child items of this category; it may be null, and every helper that walks it accepts
        /// null.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<XMDXFrontPage> aXFrontPage {get; set;}

        /// <summary>
        /// Sets the same privilege, current and status defaults as the item type; User_IDX stays 0
        /// and aXFrontPage stays null.
        /// </summary>
        public XMDXFrontPageCategory()
        {
            XParent_IDX = -1;
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }
        /// <summary>
        /// Copies the scalar fields, then copies the child list only when fChild is true. With
        /// fChild false, the copy's aXFrontPage is null rather than a shared reference to a's list.
        /// With fChild true, each item is copied into a new collection, and fIDX is passed down so
        /// item indexes follow the same rule. For example, a category with IDX 4 holding two items,
        /// copied with fIDX false and fChild true, gives IDX 0 on the new category and on both new
        /// items.
        /// </summary>
        static public XMDXFrontPageCategory Copy(XMDXFrontPageCategory a, bool fIDX, bool fChild)
        {
            XMDXFrontPageCategory b = new XMDXFrontPageCategory();

            if (fIDX) b.IDX = a.IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            b.User_IDX = a.User_IDX;
            b.Name = a.Name;
            b.Description = a.Description;
            b.PictureFileName = a.PictureFileName;
            // A null source list comes back as null from XMDXFrontPage.Copy, so the copy mirrors a
            // missing child list.
            if (fChild)
            {
                b.aXFrontPage = XMDXFrontPage.Copy(a.aXFrontPage, fIDX, fChild);
            }
            return b;
        }
        static public System.Collections.ObjectModel.ObservableCollection<XMDXFrontPageCategory> Copy(System.Collections.ObjectModel.ObservableCollection<XMDXFrontPageCategory> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            System.Collections.ObjectModel.ObservableCollection<XMDXFrontPageCategory> a = new System.Collections.ObjectModel.ObservableCollection<XMDXFrontPageCategory>();

            foreach (XMDXFrontPageCategory ar in aList)
            {
                a.Add(Copy(ar, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Reports a null Name or Description. Then, when fChild is true, it checks each item with
        /// the same sFile, so every message for one file shares its prefix.
        /// </summary>
        static public void CheckData(string sFile, XMDXFrontPageCategory a, bool fChild)
        {
            if (a.Name == null)
            {
                Console.WriteLine("ERROR: {0} MDXFrontPageCategory.Name is null. => IDX:{1} XParent_IDX:{2}", sFile, a.IDX, a.XParent_IDX);
            }
            if (a.Description == null)
            {
                Console.WriteLine("ERROR: {0} MDXFrontPageCategory.Description is null. => IDX:{1} XParent_IDX:{2}", sFile, a.IDX, a.XParent_IDX);
            }
            if (fChild)
            {
                XMDXFrontPage.CheckData(sFile, a.aXFrontPage, fChild);
            }
        }
        /// <summary>
        /// Walks the categories in order; a null list produces no output.
        /// </summary>
        public static void CheckData(string sFile, System.Collections.ObjectModel.ObservableCollection<XMDXFrontPageCategory> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XMDXFrontPageCategory a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }
        public string GetName()
        {
            return this.Name;
        }
        /// <summary>
        /// Gives, for example, "XFrontPageCategory: 4: -1: Sports" when XParent_IDX still holds the
        /// constructor's -1.
        /// </summary>
        public string GetIdxName()
        {
            return "XFrontPageCategory: " + this.IDX + ": " +  this.XParent_IDX + ": " +  this.Name;
        }
        public string GetIdxParent()
        {
            return "XFrontPageCategory:" + this.IDX + ": " +  this.XParent_IDX;
        }
        public string GetHeaderStr()
        {
            return this.IDX + ": " +  this.XParent_IDX + ": " +  this.Name;
        }
        /// <summary>
        /// Sets the category's IDX to -1 and then every item's IDX in aXFrontPage. It does this
        /// without any flag, so a single call clears indexes through both levels.
        /// </summary>
        public static void ResetIdx(XMDXFrontPageCategory a)
        {
            if (a == null) return;
            a.IDX = -1;
            XMDXFrontPage.ResetIdxAll(a.aXFrontPage);
        }
        public static void ResetIdxAll(System.Collections.ObjectModel.ObservableCollection<XMDXFrontPageCategory> aList)
        {
            if (aList == null) return;
            foreach (XMDXFrontPageCategory a in aList)
            {
                ResetIdx(a);
            }
        }
    }
}

namespace Com.Torvilio.XFrontPage_WCF
{
    /// <summary>
    /// Item record, tied to a parent by XParent_IDX; its PublishDate and ExpireDate are nullable
    /// DateTime values that CheckData does not test.
    /// </summary>
    public class XMDXFrontPage : IBase
    {
        public int       IDX        { get; set; }
        public int       XParent_IDX  { get; set; }
        public DateTime? XCreateTime  { get; set; }
        public DateTime? XTime        { get; set; }
        public int       XReadPrvg    { get; set; }
        public int       XWritePrvg   { get; set; }
        public int       XCurrent     { get; set; }
        public int       XStatus      { get; set; }
        public int       User_IDX     { get; set; }
        public String    XID          { get; set; }
        public String    Name         { get; set; }
        public String    Author          { get; set; }
        public String    Publisher       { get; set; }
        public DateTime? PublishDate  { get; set; }
        public DateTime? ExpireDate  { get; set; }
        public String    Abstract        { get; set; }
        public String    URL             { get; set; }
        public String    Content         { get; set; }
        public String    PictureFileName { get; set; }
        public String    VideoFileName   { get; set; }

        /// <summary>
        /// Leaves IDX, User_IDX and all content fields at 0 or null; only the privilege, current,
        /// status, parent and time fields get defaults.
        /// </summary>
        public XMDXFrontPage()
        {
            XParent_IDX = -1;
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }
        /// <summary>
        /// Copies every field into a new instance; IDX is taken from a only when fIDX is true,
        /// otherwise it stays 0.
        /// </summary>
        static public XMDXFrontPage Copy(XMDXFrontPage a, bool fIDX, bool fChild)
        {
            XMDXFrontPage b = new XMDXFrontPage();

            if (fIDX) b.IDX = a.IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            b.User_IDX = a.User_IDX;
            b.XID = a.XID;
            b.Name = a.Name;
            b.Author = a.Author;
            b.Publisher = a.Publisher;
            b.PublishDate = a.PublishDate;
            b.ExpireDate = a.ExpireDate;
            b.Abstract = a.Abstract;
            b.URL = a.URL;
            b.Content = a.Content;
            b.PictureFileName = a.PictureFileName;
            b.VideoFileName = a.VideoFileName;

            return b;
        }
        /// <summary>
        /// Used by the category Copy. Returns null for null input; otherwise it returns a new
        /// collection with one copy per item in the same order.
        /// </summary>
        static public System.Collections.ObjectModel.ObservableCollection<XMDXFrontPage> Copy(System.Collections.ObjectModel.ObservableCollection<XMDXFrontPage> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            System.Collections.ObjectModel.ObservableCollection<XMDXFrontPage> a = new System.Collections.ObjectModel.ObservableCollection<XMDXFrontPage>();

            foreach (XMDXFrontPage ar in aList)
            {
                a.Add(Copy(ar, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Tests XID, Name, Author, Publisher, Abstract, URL and Content, printing one ERROR line
        /// per null field with IDX and XParent_IDX. The dates and the picture and video names are
        /// not tested.
        /// </summary>
        static public void CheckData(string sFile, XMDXFrontPage a, bool fChild)
        {
            if (a.XID == null)
            {
                Console.WriteLine("ERROR: {0} MDXFrontPage.XID is null. => IDX:{1} XParent_IDX:{2}", sFile, a.IDX, a.XParent_IDX);
            }
            if (a.Name == null)
            {
                Console.WriteLine("ERROR: {0} MDXFrontPage.Name is null. => IDX:{1} XParent_IDX:{2}", sFile, a.IDX, a.XParent_IDX);
            }
            if (a.Author == null)
            {
                Console.WriteLine("ERROR: {0} MDXFrontPage.Author is null. => IDX:{1} XParent_IDX:{2}", sFile, a.IDX, a.XParent_IDX);
            }
            if (a.Publisher == null)
            {
                Console.WriteLine("ERROR: {0} MDXFrontPage.Publisher is null. => IDX:{1} XParent_IDX:{2}", sFile, a.IDX, a.XParent_IDX);
            }
            if (a.Abstract == null)
            {
                Console.WriteLine("ERROR: {0} MDXFrontPage.Abstract is null. => IDX:{1} XParent_IDX:{2}", sFile, a.IDX, a.XParent_IDX);
            }
            if (a.URL == null)
            {
                Console.WriteLine("ERROR: {0} MDXFrontPage.URL is null. => IDX:{1} XParent_IDX:{2}", sFile, a.IDX, a.XParent_IDX);
            }
            if (a.Content == null)
            {
                Console.WriteLine("ERROR: {0} MDXFrontPage.Content is null. => IDX:{1} XParent_IDX:{2}", sFile, a.IDX, a.XParent_IDX);
            }
        }
        public static void CheckData(string sFile, System.Collections.ObjectModel.ObservableCollection<XMDXFrontPage> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XMDXFrontPage a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }
        public string GetName()
        {
            return this.Name;
        }
        /// <summary>
        /// Joins the type tag, IDX, XParent_IDX and Name; an item with IDX 12, XParent_IDX 4 and
        /// Name "News" gives "XFrontPage: 12: 4: News".
        /// </summary>
        public string GetIdxName()
        {
            return "XFrontPage: " + this.IDX + ": " +  this.XParent_IDX + ": " +  this.Name;
        }
        /// <summary>
        /// Gives "XFrontPage:12: 4" for the same item, with no space after the first colon.
        /// </summary>
        public string GetIdxParent()
        {
            return "XFrontPage:" + this.IDX + ": " +  this.XParent_IDX;
        }
        public string GetHeaderStr()
        {
            return this.IDX + ": " +  this.XParent_IDX + ": " +  this.Name;
        }
        public static void ResetIdx(XMDXFrontPage a)
        {
            if (a == null) return;
            a.IDX = -1;
        }
        /// <summary>
        /// Called by the category's ResetIdx for its child list; a null list is ignored.
        /// </summary>
        public static void ResetIdxAll(System.Collections.ObjectModel.ObservableCollection<XMDXFrontPage> aList)
        {
            if (aList == null) return;
            foreach (XMDXFrontPage a in aList)
            {
                ResetIdx(a);
            }
        }
    }
}
