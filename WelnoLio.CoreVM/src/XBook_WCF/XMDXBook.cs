/*
 * Defines two record types, a book entry and a subject link, that share one set of bookkeeping
 * fields: index, source and parent pointers, timestamps, owner, read and write privilege levels,
 * current flag and status. Each type adds its own content fields. Both types offer the same static
 * helpers. Copy builds a new instance field by field, and its list overload copies a whole
 * ObservableCollection in order. CheckData prints one console ERROR line per null string field,
 * and ResetIdx and ResetIdxAll set IDX to -1. The Get methods build display strings from IDX,
 * XParent_IDX, XSource_IDX and a name field.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Data.SqlClient;

using WelnoLio.CoreVM;

namespace Com.Torvilio.XBook_WCF
{
    /// <summary>
    /// Book entry; XParent_IDX, XParent_TBL and XParent_OBJ start at -1 and empty strings until a
    /// caller sets them.
    /// </summary>
    public class XMDXBook : IBase
    {
        /// <summary>
        /// The constructor leaves this at 0, Copy carries it only when fIDX is true, and ResetIdx
        /// sets it to -1, so 0 and -1 both occur on records without a copied index.
        /// </summary>
        public int       IDX          { get; set; }
        public int       XSource_IDX  { get; set; }
        public int       XParent_IDX  { get; set; }
        public String    XParent_TBL  { get; set; }
        public String    XParent_OBJ  { get; set; }
        public DateTime? XCreateTime  { get; set; }
        public DateTime? XTime        { get; set; }
        public String    XOwner       { get; set; }
        /// <summary>
        /// The privilege levels are stored as int casts of MRGPrvgType members, so comparing them
        /// with the enum needs the same cast.
        /// </summary>
        public int       XReadPrvg    { get; set; }
        public int       XWritePrvg   { get; set; }
        public int       XCurrent     { get; set; }
        /// <summary>
        /// Int cast of an MRGStatusType member; new instances start as WaitingApproval.
        /// </summary>
        public int       XStatus      { get; set; }
        public int       XLevel       { get; set; }
        public String    XID          { get; set; }
        public String    XOBJ         { get; set; }
        public String    Name         { get; set; }
        public String    Author       { get; set; }
        public String    Publisher    { get; set; }
        /// <summary>
        /// Kept as free text, unlike XMDXFrontPage.PublishDate, which is a nullable DateTime, so no
        /// date parsing happens on this value.
        /// </summary>
        public String    PublishDate  { get; set; }
        public String    FileName     { get; set; }
        public String    QuickHelp    { get; set; }
        public String    Description  { get; set; }
        public String    PictureFileName { get; set; }
        public String    VideoFileName   { get; set; }

        /// <summary>
        /// Fills the bookkeeping defaults only; IDX stays 0 and every content string stays null, so
        /// a freshly built instance reports all nine fields in CheckData.
        /// </summary>
        public XMDXBook()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "";
            XParent_OBJ = "";
            // The two timestamps come from separate DateTime.Now reads, so they can differ by a
            // few ticks.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }
        /// <summary>
        /// Builds a copy in a new instance field by field. Every constructor default is overwritten
        /// by a's value except IDX, which stays 0 unless fIDX is true. For example, copying a
        /// record with IDX 42 and fIDX false yields IDX 0, not the -1 that ResetIdx would set.
        /// Strings are shared references, which .NET string immutability makes harmless. a must be
        /// non-null because its fields are read directly.
        /// </summary>
        static public XMDXBook Copy(XMDXBook a, bool fIDX, bool fChild)
        {
            XMDXBook b = new XMDXBook();

            if (fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XParent_TBL = a.XParent_TBL;
            b.XParent_OBJ = a.XParent_OBJ;
            // Overwrites the constructor's DateTime.Now, so the copy keeps the original creation
            // and change times rather than the time of copying.
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            b.XLevel = a.XLevel;
            b.XID = a.XID;
            b.XOBJ = a.XOBJ;
            b.Name = a.Name;
            b.Author = a.Author;
            b.Publisher = a.Publisher;
            b.PublishDate = a.PublishDate;
            b.FileName = a.FileName;
            b.QuickHelp = a.QuickHelp;
            b.Description = a.Description;
            b.PictureFileName = a.PictureFileName;
            b.VideoFileName = a.VideoFileName;

            return b;
        }
        /// <summary>
        /// Returns null for a null list and an empty collection for an empty one. Otherwise it
        /// copies each element, in the original order, into a new collection, so later edits to
        /// items in either list do not reach the other.
        /// </summary>
        static public System.Collections.ObjectModel.ObservableCollection<XMDXBook> Copy(System.Collections.ObjectModel.ObservableCollection<XMDXBook> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            System.Collections.ObjectModel.ObservableCollection<XMDXBook> a = new System.Collections.ObjectModel.ObservableCollection<XMDXBook>();

            foreach (XMDXBook ar in aList)
            {
                a.Add(Copy(ar, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Reports missing values but does not reject them. Each null field among the nine checked
        /// writes one ERROR line naming sFile, the field, and the record's IDX, XParent_IDX and
        /// XParent_OBJ, and the method then returns normally. Empty strings pass. PictureFileName,
        /// VideoFileName and the numeric and date fields are not checked.
        /// </summary>
        static public void CheckData(string sFile, XMDXBook a, bool fChild)
        {
            if (a.XID == null)
            {
                Console.WriteLine("ERROR: {0} MDXBook.XID is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.XOBJ == null)
            {
                Console.WriteLine("ERROR: {0} MDXBook.XOBJ is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.Name == null)
            {
                Console.WriteLine("ERROR: {0} MDXBook.Name is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.Author == null)
            {
                Console.WriteLine("ERROR: {0} MDXBook.Author is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.Publisher == null)
            {
                Console.WriteLine("ERROR: {0} MDXBook.Publisher is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PublishDate == null)
            {
                Console.WriteLine("ERROR: {0} MDXBook.PublishDate is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.FileName == null)
            {
                Console.WriteLine("ERROR: {0} MDXBook.FileName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.QuickHelp == null)
            {
                Console.WriteLine("ERROR: {0} MDXBook.QuickHelp is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.Description == null)
            {
                Console.WriteLine("ERROR: {0} MDXBook.Description is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        /// <summary>
        /// Checks each item in turn with the same sFile label; a null list produces no output.
        /// </summary>
        public static void CheckData(string sFile, System.Collections.ObjectModel.ObservableCollection<XMDXBook> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XMDXBook a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }
        /// <summary>
        /// Returns Name as stored, which may be null.
        /// </summary>
        public string GetName()
        {
            return this.Name;
        }
        /// <summary>
        /// Joins the type tag, IDX, XParent_IDX, XSource_IDX and Name with ": " separators. For IDX
        /// 7, parent and source both -1, and Name "Atlas", it yields "XBook: 7: -1: -1: Atlas"; a
        /// null Name leaves the string ending in ": ".
        /// </summary>
        public string GetIdxName()
        {
            return "XBook: " + this.IDX + ": " +  this.XParent_IDX + ": " +  this.XSource_IDX + ": " +  this.Name;
        }
        /// <summary>
        /// Same values without the name, and the prefix has no space after its colon, giving
        /// "XBook:7: -1: -1".
        /// </summary>
        public string GetIdxParent()
        {
            return "XBook:" + this.IDX + ": " +  this.XParent_IDX + ": " +  this.XSource_IDX;
        }
        /// <summary>
        /// Like GetIdxName without the type prefix, for example "7: -1: -1: Atlas".
        /// </summary>
        public string GetHeaderStr()
        {
            return this.IDX + ": " +  this.XParent_IDX + ": " +  this.XSource_IDX + ": " +  this.Name;
        }
        /// <summary>
        /// Marks one record with IDX -1; a null argument is ignored.
        /// </summary>
        public static void ResetIdx(XMDXBook a)
        {
            if (a == null) return;
            a.IDX = -1;
        }
        /// <summary>
        /// Resets every item in the list through ResetIdx; a null list is ignored.
        /// </summary>
        public static void ResetIdxAll(System.Collections.ObjectModel.ObservableCollection<XMDXBook> aList)
        {
            if (aList == null) return;
            foreach (XMDXBook a in aList)
            {
                ResetIdx(a);
            }
        }
    }
}

namespace Com.Torvilio.XBook_WCF
{
    /// <summary>
    /// Link record connecting a From side to a To side, each described by book, type and name
    /// strings and an int index, labelled by Tag. It carries the same bookkeeping fields and
    /// defaults as XMDXBook but has no XLevel, XID or XOBJ.
    /// </summary>
    public class XMDXBookSubjectLink
    {
        public int       IDX          { get; set; }
        public int       XSource_IDX  { get; set; }
        public int       XParent_IDX  { get; set; }
        public String    XParent_TBL  { get; set; }
        public String    XParent_OBJ  { get; set; }
        public DateTime? XCreateTime  { get; set; }
        public DateTime? XTime        { get; set; }
        public String    XOwner       { get; set; }
        public int       XReadPrvg    { get; set; }
        public int       XWritePrvg   { get; set; }
        public int       XCurrent     { get; set; }
        public int       XStatus      { get; set; }
        public String    Tag          { get; set; }
        public String    FromBook     { get; set; }
        public String    FromType     { get; set; }
        public String    FromName     { get; set; }
        /// <summary>
        /// FromIDX and ToIDX default to 0, are copied as is, and are not covered by CheckData.
        /// </summary>
        public int       FromIDX      { get; set; }
        public String    ToBook       { get; set; }
        public String    ToType       { get; set; }
        public String    ToName       { get; set; }
        public int       ToIDX        { get; set; }
        public String    Description  { get; set; }

        public XMDXBookSubjectLink()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "";
            XParent_OBJ = "";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }
        /// <summary>
        /// Same field-by-field copy as XMDXBook.Copy: both endpoints, Tag and Description come from
        /// a, and IDX is carried only when fIDX is true, otherwise it stays 0.
        /// </summary>
        static public XMDXBookSubjectLink Copy(XMDXBookSubjectLink a, bool fIDX, bool fChild)
        {
            XMDXBookSubjectLink b = new XMDXBookSubjectLink();

            if (fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XParent_TBL = a.XParent_TBL;
            b.XParent_OBJ = a.XParent_OBJ;
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            b.Tag = a.Tag;
            b.FromBook = a.FromBook;
            b.FromType = a.FromType;
            b.FromName = a.FromName;
            b.FromIDX = a.FromIDX;
            b.ToBook = a.ToBook;
            b.ToType = a.ToType;
            b.ToName = a.ToName;
            b.ToIDX = a.ToIDX;
            b.Description = a.Description;

            return b;
        }
        static public System.Collections.ObjectModel.ObservableCollection<XMDXBookSubjectLink> Copy(System.Collections.ObjectModel.ObservableCollection<XMDXBookSubjectLink> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            System.Collections.ObjectModel.ObservableCollection<XMDXBookSubjectLink> a = new System.Collections.ObjectModel.ObservableCollection<XMDXBookSubjectLink>();

            foreach (XMDXBookSubjectLink ar in aList)
            {
                a.Add(Copy(ar, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Tests Tag, the six endpoint strings and Description, printing one ERROR line per null
        /// field with the link's IDX, XParent_IDX and XParent_OBJ; the two endpoint ints are not
        /// tested.
        /// </summary>
        static public void CheckData(string sFile, XMDXBookSubjectLink a, bool fChild)
        {
            if (a.Tag == null)
            {
                Console.WriteLine("ERROR: {0} MDXBookSubjectLink.Tag is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.FromBook == null)
            {
                Console.WriteLine("ERROR: {0} MDXBookSubjectLink.FromBook is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.FromType == null)
            {
                Console.WriteLine("ERROR: {0} MDXBookSubjectLink.FromType is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.FromName == null)
            {
                Console.WriteLine("ERROR: {0} MDXBookSubjectLink.FromName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ToBook == null)
            {
                Console.WriteLine("ERROR: {0} MDXBookSubjectLink.ToBook is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ToType == null)
            {
                Console.WriteLine("ERROR: {0} MDXBookSubjectLink.ToType is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ToName == null)
            {
                Console.WriteLine("ERROR: {0} MDXBookSubjectLink.ToName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.Description == null)
            {
                Console.WriteLine("ERROR: {0} MDXBookSubjectLink.Description is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        public static void CheckData(string sFile, System.Collections.ObjectModel.ObservableCollection<XMDXBookSubjectLink> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XMDXBookSubjectLink a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }
        /// <summary>
        /// Tag serves as the display name, so GetIdxName and GetHeaderStr end with it, for example
        /// "XBookSubjectLink: 3: -1: -1: see-also".
        /// </summary>
        public string GetName()
        {
            return this.Tag;
        }
        public string GetIdxName()
        {
            return "XBookSubjectLink: " + this.IDX + ": " +  this.XParent_IDX + ": " +  this.XSource_IDX + ": " +  this.Tag;
        }
        public string GetIdxParent()
        {
            return "XBookSubjectLink:" + this.IDX + ": " +  this.XParent_IDX + ": " +  this.XSource_IDX;
        }
        public string GetHeaderStr()
        {
            return this.IDX + ": " +  this.XParent_IDX + ": " +  this.XSource_IDX + ": " +  this.Tag;
        }
        /// <summary>
        /// Resets only the link's own IDX; FromIDX and ToIDX are left untouched.
        /// </summary>
        public static void ResetIdx(XMDXBookSubjectLink a)
        {
            if (a == null) return;
            a.IDX = -1;
        }
        public static void ResetIdxAll(System.Collections.ObjectModel.ObservableCollection<XMDXBookSubjectLink> aList)
        {
            if (aList == null) return;
            foreach (XMDXBookSubjectLink a in aList)
            {
                ResetIdx(a);
            }
        }
    }
}
