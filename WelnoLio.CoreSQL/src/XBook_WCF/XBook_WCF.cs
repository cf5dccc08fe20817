/*
 * Gives static service-style entry points for four record kinds: books, book–subject links,
 * subjects and SubjectX entries. Each call follows the same path. A view-model object is turned
 * into its data model by a *_VM2M method. The model's own AddDB, EditDB, DeleteDB or Get* method
 * does the database work. The model is then turned back by *_M2VM, or by *_M2VMList when the model
 * holds a chain of rows linked through next. Every method with a ServiceError out parameter sets
 * it to null and leaves it there. The instance-level Clear region works differently: it talks to
 * SQL Server directly through SqlConnection to count and empty the four tables.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;


using Com.Torvilio.ChineseMD;
using Com.Torvilio.XBook;

namespace Com.Torvilio.XBook_WCF
{
    /// <summary>
    /// The class has a single instance field, sRN, which only the Clear methods use. Everything
    /// else is static, so the CRUD and conversion members need no instance, but ClearAllDB and the
    /// per-table clear methods do.
    /// </summary>
    [Serializable]
    public class XBook_WCF
    {
        /// <summary>
        /// Hands the connection string and file path straight to SubjectX.RunSqlFile. Nothing is
        /// converted and ServiceError is not involved.
        /// </summary>
        public static void RunSQLFile(string connectStr, string sSqlFile)
        {
            SubjectX.RunSqlFile(connectStr, sSqlFile);
        }

        #region MDXBook
        /// <summary>
        /// Converts the view model, inserts it through the model's AddDB, then converts the model
        /// back. The returned object therefore reflects whatever values AddDB left in the model,
        /// and it is a new instance rather than s. fChild and fCheckName pass through unchanged.
        /// </summary>
        public static XMDXBook XMDXBook_AddDB(string connectStr, XMDXBook s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // No code path in this method assigns ServiceError anything else, so problems inside
            // the model are not reported through it.
            ServiceError = null;
            // XBook_VM2M writes default values onto s itself when s has no XCreateTime, so the
            // caller's object can change as a side effect of this call.
            MDXBook m = XBook_VM2M(s);
            m.AddDB(connectStr, fChild, fCheckName);
            return XBook_M2VM(m);
        }

        /// <summary>
        /// Same round trip as XMDXBook_AddDB, but through EditDB. The caller gets a fresh view
        /// model back, not the one passed in.
        /// </summary>
        public static XMDXBook XMDXBook_EditDB(string connectStr, XMDXBook s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            MDXBook m = XBook_VM2M(s);
            m.EditDB(connectStr, fChild, fCheckName);
            return XBook_M2VM(m);
        }

        /// <summary>
        /// Edits the items in collection order and overwrites each slot with a newly converted
        /// object, so afterwards aList holds new instances and ObservableCollection raises one
        /// replace notification per item. If EditDB throws partway, the earlier items are already
        /// written and replaced, and the later ones are untouched.
        /// </summary>
        public static void XMDXBook_EditListDB(string connectStr, ObservableCollection<XMDXBook> aList, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            for (int i = 0; i < aList.Count; i++)
            {
                // Converting here may stamp defaults onto the original item before it is replaced,
                // as in XMDXBook_AddDB.
                MDXBook m = XBook_VM2M(aList[i]);
                m.EditDB(connectStr, fChild, fCheckName);
                aList[i] = XBook_M2VM(m);
            }
        }

        /// <summary>
        /// DeleteDB runs on a model instance, so the whole view model is converted first. Its
        /// integer result is returned unchanged.
        /// </summary>
        public static int XMDXBook_DeleteDB(string connectStr, XMDXBook s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            MDXBook m = XBook_VM2M(s);
            return m.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Loads by iID into a fresh model and always converts it. The result is never null, so a
        /// miss shows only in the field values the model keeps after GetDB.
        /// </summary>
        public static XMDXBook XMDXBook_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBook m = new MDXBook();
            // cLevel and maxLevel are handed on untouched; how far related data is loaded is
            // decided inside GetDB.
            m.GetDB(connectStr, iID, cLevel, maxLevel);
            return XBook_M2VM(m);
        }

        /// <summary>
        /// Multi-row lookup: GetDBx fills the model as a chain linked through next, and
        /// XBook_M2VMList flattens that chain into a collection.
        /// </summary>
        public static ObservableCollection<XMDXBook> XMDXBook_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBook m = new MDXBook();
            m.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return XBook_M2VMList(m);
        }

        /// <summary>
        /// Same flow as XMDXBook_GetDBx, but the rows are selected through GetDBbyPar with the
        /// parent key iPar.
        /// </summary>
        public static ObservableCollection<XMDXBook> XMDXBook_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBook m = new MDXBook();
            m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return XBook_M2VMList(m);
        }

        /// <summary>
        /// Builds a filtered query over XBook and returns the matching rows. A filter is left out
        /// when its integer argument is negative, or when XOwner is null or empty. XCurrent is
        /// always compared, so the WHERE clause is never left empty.
        /// </summary>
        public static ObservableCollection<XMDXBook> XMDXBook_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBook m = new MDXBook();
            // Each optional clause ends in AND and the XCurrent clause is appended last, which
            // closes the AND chain whatever subset of filters is used. Example: XOwner "a%",
            // iSource -1, iParent 7, iStatus -1, iCurrent 1 gives "SELECT * from XBook WHERE
            // XOwner like 'a%' AND  XParent_IDX = 7 AND  XCurrent = 1".
            string myQuery = "SELECT * from XBook WHERE ";
            if (XOwner != null && XOwner != "")
                myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0)
                myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0)
                myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            // iCurrent has no skip value: passing -1 produces "XCurrent = -1" rather than dropping
            // the filter.
            myQuery += " XCurrent = " + iCurrent.ToString();
            m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return XBook_M2VMList(m);
        }

        /// <summary>
        /// myQuery goes to the model verbatim, so the caller supplies the whole statement,
        /// including the table and any WHERE clause.
        /// </summary>
        public static ObservableCollection<XMDXBook> XMDXBook_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBook m = new MDXBook();
            m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return XBook_M2VMList(m);
        }

        /// <summary>
        /// Same shape as XMDXBook_GetDB but loaded through the model's GetDBHead. It also always
        /// returns a non-null object.
        /// </summary>
        public static XMDXBook XMDXBook_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBook m = new MDXBook();
            m.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return XBook_M2VM(m);
        }

        /// <summary>
        /// Parent-key lookup through GetDBHeadbyPar, flattened from the next chain like the other
        /// list calls.
        /// </summary>
        public static ObservableCollection<XMDXBook> XMDXBook_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBook m = new MDXBook();
            m.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return XBook_M2VMList(m);
        }

        /// <summary>
        /// Returns a fixed column list without touching the database. It matches the SELECT list in
        /// XMDXBook_ListDBHead, so the two must be changed together to stay in agreement.
        /// </summary>
        public static string XMDXBook_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
        }

        /// <summary>
        /// Uses the same filter rules and clause order as XMDXBook_ListDB, but selects only the
        /// listed header columns and loads through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XMDXBook> XMDXBook_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBook m = new MDXBook();
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from XBook WHERE ";
            if (XOwner != null && XOwner != "")
                myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0)
                myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0)
                myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();
            m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return XBook_M2VMList(m);
        }

        /// <summary>
        /// sFilter is forwarded unchanged; how it becomes part of a query is decided inside the
        /// model.
        /// </summary>
        public static ObservableCollection<XMDXBook> XMDXBook_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBook m = new MDXBook();
            m.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return XBook_M2VMList(m);
        }

        /// <summary>
        /// IsDistinct and nMax are passed through as given, alongside the filter and the level
        /// arguments.
        /// </summary>
        public static ObservableCollection<XMDXBook> XMDXBook_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBook m = new MDXBook();
            m.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return XBook_M2VMList(m);
        }

        /// <summary>
        /// sQuery is forwarded whole to the model's GetDBHeadbySqlX, and the chain it fills is
        /// flattened.
        /// </summary>
        public static ObservableCollection<XMDXBook> XMDXBook_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBook m = new MDXBook();
            m.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return XBook_M2VMList(m);
        }

        /// <summary>
        /// Takes a complete statement like XMDXBook_GetDBbySql but routes it to the header loader.
        /// </summary>
        public static ObservableCollection<XMDXBook> XMDXBook_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBook m = new MDXBook();
            m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return XBook_M2VMList(m);
        }

        #region Conversion
        /// <summary>
        /// Builds a single model node field by field. When s has no XCreateTime it is treated as a
        /// new record: the two timestamps get the current local time, and the privilege, current
        /// and status fields get fixed defaults. These values are written onto s before being
        /// copied, so the caller sees them too. Text fields that are null become empty strings. Key
        /// and numeric fields are copied as they are, and next is not set.
        /// </summary>
        public static MDXBook XBook_VM2M(XMDXBook s)
        {
            MDXBook m = new MDXBook();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
            // When XCreateTime already has a value none of these six fields is changed, even if
            // the others were never set.
            if (!s.XCreateTime.HasValue)
            {
                // DateTime.Now is read twice, so XCreateTime and XTime can differ by a few ticks.
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 0x06;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XOwner = s.XOwner;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            m.XLevel = s.XLevel;
            // From here every text field maps null to "", so a model built by this method never
            // carries a null string in these fields.
            if (s.XID != null) m.XID = s.XID; else m.XID = "";
            if (s.XOBJ != null) m.XOBJ= s.XOBJ; else m.XOBJ = "";
            if (s.Name != null) m.Name= s.Name; else m.Name = "";
            if (s.Author != null) m.Author= s.Author; else m.Author = "";
            if (s.Publisher != null) m.Publisher= s.Publisher; else m.Publisher = "";
            if (s.PublishDate != null) m.PublishDate= s.PublishDate; else m.PublishDate = "";
            if (s.FileName != null) m.FileName= s.FileName; else m.FileName = "";
            if (s.QuickHelp != null) m.QuickHelp= s.QuickHelp; else m.QuickHelp = "";
            if (s.Description != null) m.Description= s.Description; else m.Description = "";
            if (s.PictureFileName != null) m.PictureFileName= s.PictureFileName; else m.PictureFileName = "";
            if (s.VideoFileName != null) m.VideoFileName= s.VideoFileName; else m.VideoFileName = "";
          return m;
        }

        /// <summary>
        /// Copies in the other direction with the same null-to-empty rule for text. It does not
        /// fill in defaults, and it does not follow next, so only the head node of a chain is
        /// converted.
        /// </summary>
        public static XMDXBook XBook_M2VM(MDXBook s)
        {
            XMDXBook m = new XMDXBook();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XOwner = s.XOwner;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            m.XLevel = s.XLevel;
            if (s.XID != null) m.XID = s.XID; else m.XID = "";
            if (s.XOBJ != null) m.XOBJ= s.XOBJ; else m.XOBJ = "";
            if (s.Name != null) m.Name= s.Name; else m.Name = "";
            if (s.Author != null) m.Author= s.Author; else m.Author = "";
            if (s.Publisher != null) m.Publisher= s.Publisher; else m.Publisher = "";
            if (s.PublishDate != null) m.PublishDate= s.PublishDate; else m.PublishDate = "";
            if (s.FileName != null) m.FileName= s.FileName; else m.FileName = "";
            if (s.QuickHelp != null) m.QuickHelp= s.QuickHelp; else m.QuickHelp = "";
            if (s.Description != null) m.Description= s.Description; else m.Description = "";
            if (s.PictureFileName != null) m.PictureFileName= s.PictureFileName; else m.PictureFileName = "";
            if (s.VideoFileName != null) m.VideoFileName= s.VideoFileName; else m.VideoFileName = "";
            return m;
        }

        /// <summary>
        /// Walks the model chain through next and copies each node. It stops at the first null link
        /// or the first node whose IDX is zero or negative, and drops any nodes after that point. A
        /// null argument returns null, while a head with a non-positive IDX returns an empty
        /// collection. Example: a chain with IDX 4, 9, 0, 12 yields two items, 4 and 9.
        /// </summary>
        public static ObservableCollection<XMDXBook> XBook_M2VMList(MDXBook s)
        {
            if (s == null) return null;
            ObservableCollection<XMDXBook> aList = new ObservableCollection<XMDXBook>();
            while (s != null && s.IDX > 0)
            {     
                // This copy repeats the field list of XBook_M2VM rather than calling it, so a
                // field added to one must also be added here to keep list and single results
                // alike.
                XMDXBook m = new XMDXBook();
                m.IDX = s.IDX;
                m.XSource_IDX = s.XSource_IDX;
                m.XParent_IDX = s.XParent_IDX;
                m.XParent_TBL = s.XParent_TBL;
                m.XParent_OBJ = s.XParent_OBJ;
                m.XCreateTime = s.XCreateTime;
                m.XTime = s.XTime;
                m.XOwner = s.XOwner;
                m.XReadPrvg = s.XReadPrvg;
                m.XWritePrvg = s.XWritePrvg;
                m.XCurrent = s.XCurrent;
                m.XStatus = s.XStatus;
                m.XLevel = s.XLevel;
                if (s.XID != null) m.XID = s.XID; else m.XID = "";
                if (s.XOBJ != null) m.XOBJ= s.XOBJ; else m.XOBJ = "";
                if (s.Name != null) m.Name= s.Name; else m.Name = "";
                if (s.Author != null) m.Author= s.Author; else m.Author = "";
                if (s.Publisher != null) m.Publisher= s.Publisher; else m.Publisher = "";
                if (s.PublishDate != null) m.PublishDate= s.PublishDate; else m.PublishDate = "";
                if (s.FileName != null) m.FileName= s.FileName; else m.FileName = "";
                if (s.QuickHelp != null) m.QuickHelp= s.QuickHelp; else m.QuickHelp = "";
                if (s.Description != null) m.Description= s.Description; else m.Description = "";
                if (s.PictureFileName != null) m.PictureFileName= s.PictureFileName; else m.PictureFileName = "";
                if (s.VideoFileName != null) m.VideoFileName= s.VideoFileName; else m.VideoFileName = "";
                aList.Add(m);
                // Moving to next is the only way the loop advances; a chain that links back on
                // itself with positive IDX values would never reach the stop test.
                s = s.next;
            }
            return aList;
        }

        /// <summary>
        /// The inverse of XBook_M2VMList: it converts each item with XBook_VM2M and links the
        /// results through next in collection order, then returns the first node. A null or empty
        /// collection gives null. Items lacking XCreateTime get defaults stamped onto them along
        /// the way.
        /// </summary>
        public static MDXBook XBook_VM2MList(ObservableCollection<XMDXBook> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            MDXBook mHead = null;
            MDXBook mList = null;
            foreach (XMDXBook s in aList)
            {
                MDXBook m = XBook_VM2M(s);
                // mList is the tail. It is null only on the first pass, and that first node
                // becomes the head instead of being linked to something.
                if (mList == null) mHead = m;
                else
                {
                    mList.next = m;
                }
                // Moving the tail to the node just added lets the next item be appended in
                // constant time and keeps the chain in collection order.
                mList = m;
            }
            return mHead;
        }
        #endregion Conversion
        #endregion MDXBook

        #region MDXBookSubjectLink
        #region CRUD
        /// <summary>
        /// Link records use the same round trip as books: XBookSubjectLink_VM2M, then AddDB, then
        /// conversion back into a new view-model object.
        /// </summary>
        public static XMDXBookSubjectLink XMDXBookSubjectLink_AddDB(string connectStr, XMDXBookSubjectLink s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            MDXBookSubjectLink m = XBookSubjectLink_VM2M(s);
            m.AddDB(connectStr, fChild, fCheckName);
            return XBookSubjectLink_M2VM(m);
        }

        /// <summary>
        /// Edits through the model's EditDB and returns a fresh converted object instead of s.
        /// </summary>
        public static XMDXBookSubjectLink XMDXBookSubjectLink_EditDB(string connectStr, XMDXBookSubjectLink s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            MDXBookSubjectLink m = XBookSubjectLink_VM2M(s);
            m.EditDB(connectStr, fChild, fCheckName);
            return XBookSubjectLink_M2VM(m);
        }

        /// <summary>
        /// Replaces each item in place after EditDB, exactly as XMDXBook_EditListDB does. A failure
        /// partway leaves the earlier items saved and replaced.
        /// </summary>
        public static void XMDXBookSubjectLink_EditListDB(string connectStr, ObservableCollection<XMDXBookSubjectLink> aList, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            for (int i = 0; i < aList.Count; i++)
            {
                MDXBookSubjectLink m = XBookSubjectLink_VM2M(aList[i]);
                m.EditDB(connectStr, fChild, fCheckName);
                aList[i] = XBookSubjectLink_M2VM(m);
            }
        }

        /// <summary>
        /// The model's DeleteDB result is returned unchanged.
        /// </summary>
        public static int XMDXBookSubjectLink_DeleteDB(string connectStr, XMDXBookSubjectLink s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            MDXBookSubjectLink m = XBookSubjectLink_VM2M(s);
            return m.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Loads by iID into a fresh link model; the converted result is never null, found or not.
        /// </summary>
        public static XMDXBookSubjectLink XMDXBookSubjectLink_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBookSubjectLink m = new MDXBookSubjectLink();
            m.GetDB(connectStr, iID, cLevel, maxLevel);
            return XBookSubjectLink_M2VM(m);
        }

        /// <summary>
        /// Chain lookup through GetDBx; the flattening stops at the first non-positive IDX, as in
        /// XBook_M2VMList.
        /// </summary>
        public static ObservableCollection<XMDXBookSubjectLink> XMDXBookSubjectLink_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBookSubjectLink m = new MDXBookSubjectLink();
            m.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return XBookSubjectLink_M2VMList(m);
        }

        public static ObservableCollection<XMDXBookSubjectLink> XMDXBookSubjectLink_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBookSubjectLink m = new MDXBookSubjectLink();
            m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return XBookSubjectLink_M2VMList(m);
        }

        /// <summary>
        /// Builds the query with the same clause order and skip rules as XMDXBook_ListDB, against
        /// XBookSubjectLink. Negative integers and an empty owner drop their clause, and XCurrent
        /// is always applied.
        /// </summary>
        public static ObservableCollection<XMDXBookSubjectLink> XMDXBookSubjectLink_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBookSubjectLink m = new MDXBookSubjectLink();
            string myQuery = "SELECT * from XBookSubjectLink WHERE ";
            if (XOwner != null && XOwner != "")
                myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0)
                myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0)
                myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();
            m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return XBookSubjectLink_M2VMList(m);
        }

        /// <summary>
        /// The statement in myQuery is forwarded whole to the link model's GetDBbySql.
        /// </summary>
        public static ObservableCollection<XMDXBookSubjectLink> XMDXBookSubjectLink_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBookSubjectLink m = new MDXBookSubjectLink();
            m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return XBookSubjectLink_M2VMList(m);
        }

        public static XMDXBookSubjectLink XMDXBookSubjectLink_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBookSubjectLink m = new MDXBookSubjectLink();
            m.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return XBookSubjectLink_M2VM(m);
        }

        public static ObservableCollection<XMDXBookSubjectLink> XMDXBookSubjectLink_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBookSubjectLink m = new MDXBookSubjectLink();
            m.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return XBookSubjectLink_M2VMList(m);
        }

        /// <summary>
        /// Same fixed column list as the book version. These columns also form the SELECT list in
        /// XMDXBookSubjectLink_ListDBHead.
        /// </summary>
        public static string XMDXBookSubjectLink_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
        }

        /// <summary>
        /// Header-only form of XMDXBookSubjectLink_ListDB: same filters, fixed column list, loaded
        /// through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XMDXBookSubjectLink> XMDXBookSubjectLink_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBookSubjectLink m = new MDXBookSubjectLink();
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from XBookSubjectLink WHERE ";
            if (XOwner != null && XOwner != "")
                myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0)
                myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0)
                myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();
            m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return XBookSubjectLink_M2VMList(m);
        }

        /// <summary>
        /// The filter text is forwarded unchanged to the link model.
        /// </summary>
        public static ObservableCollection<XMDXBookSubjectLink> XMDXBookSubjectLink_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBookSubjectLink m = new MDXBookSubjectLink();
            m.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return XBookSubjectLink_M2VMList(m);
        }

        /// <summary>
        /// IsDistinct and nMax go to the model as given.
        /// </summary>
        public static ObservableCollection<XMDXBookSubjectLink> XMDXBookSubjectLink_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBookSubjectLink m = new MDXBookSubjectLink();
            m.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return XBookSubjectLink_M2VMList(m);
        }

        /// <summary>
        /// Forwards the full sQuery to GetDBHeadbySqlX and flattens the chain it fills.
        /// </summary>
        public static ObservableCollection<XMDXBookSubjectLink> XMDXBookSubjectLink_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBookSubjectLink m = new MDXBookSubjectLink();
            m.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return XBookSubjectLink_M2VMList(m);
        }

        /// <summary>
        /// Complete statement routed to the link model's header loader.
        /// </summary>
        public static ObservableCollection<XMDXBookSubjectLink> XMDXBookSubjectLink_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDXBookSubjectLink m = new MDXBookSubjectLink();
            m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return XBookSubjectLink_M2VMList(m);
        }
        #endregion CRUD
        #region Conversion
        /// <summary>
        /// Applies the same new-record rule as XBook_VM2M, stamping the timestamps and fixed
        /// defaults onto s when XCreateTime is empty. Tag, the From/To text fields and Description
        /// map null to "". FromIDX and ToIDX are copied as they are. Unlike the book conversion, no
        /// XLevel is copied.
        /// </summary>
        public static MDXBookSubjectLink XBookSubjectLink_VM2M(XMDXBookSubjectLink s)
        {
            MDXBookSubjectLink m = new MDXBookSubjectLink();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
            if (!s.XCreateTime.HasValue)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 0x06;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XOwner = s.XOwner;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            if (s.Tag != null) m.Tag= s.Tag; else m.Tag = "";
            if (s.FromBook != null) m.FromBook= s.FromBook; else m.FromBook = "";
            if (s.FromType != null) m.FromType= s.FromType; else m.FromType = "";
            if (s.FromName != null) m.FromName= s.FromName; else m.FromName = "";
            m.FromIDX = s.FromIDX;
            if (s.ToBook != null) m.ToBook= s.ToBook; else m.ToBook = "";
            if (s.ToType != null) m.ToType= s.ToType; else m.ToType = "";
            if (s.ToName != null) m.ToName= s.ToName; else m.ToName = "";
            m.ToIDX = s.ToIDX;
            if (s.Description != null) m.Description= s.Description; else m.Description = "";
          return m;
        }

        /// <summary>
        /// Reverse copy of a single node with the null-to-empty rule for text; next is not
        /// followed.
        /// </summary>
        public static XMDXBookSubjectLink XBookSubjectLink_M2VM(MDXBookSubjectLink s)
        {
            XMDXBookSubjectLink m = new XMDXBookSubjectLink();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XOwner = s.XOwner;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            if (s.Tag != null) m.Tag= s.Tag; else m.Tag = "";
            if (s.FromBook != null) m.FromBook= s.FromBook; else m.FromBook = "";
            if (s.FromType != null) m.FromType= s.FromType; else m.FromType = "";
            if (s.FromName != null) m.FromName= s.FromName; else m.FromName = "";
            m.FromIDX = s.FromIDX;
            if (s.ToBook != null) m.ToBook= s.ToBook; else m.ToBook = "";
            if (s.ToType != null) m.ToType= s.ToType; else m.ToType = "";
            if (s.ToName != null) m.ToName= s.ToName; else m.ToName = "";
            m.ToIDX = s.ToIDX;
            if (s.Description != null) m.Description= s.Description; else m.Description = "";
            return m;
        }

        /// <summary>
        /// Flattens a link chain with the same stop rule as XBook_M2VMList: a null link or a
        /// non-positive IDX ends the walk. Null input gives null and a non-positive head gives an
        /// empty collection.
        /// </summary>
        public static ObservableCollection<XMDXBookSubjectLink> XBookSubjectLink_M2VMList(MDXBookSubjectLink s)
        {
            if (s == null) return null;
            ObservableCollection<XMDXBookSubjectLink> aList = new ObservableCollection<XMDXBookSubjectLink>();
            while (s != null && s.IDX > 0)
            {     
                XMDXBookSubjectLink m = new XMDXBookSubjectLink();
                m.IDX = s.IDX;
                m.XSource_IDX = s.XSource_IDX;
                m.XParent_IDX = s.XParent_IDX;
                m.XParent_TBL = s.XParent_TBL;
                m.XParent_OBJ = s.XParent_OBJ;
                m.XCreateTime = s.XCreateTime;
                m.XTime = s.XTime;
                m.XOwner = s.XOwner;
                m.XReadPrvg = s.XReadPrvg;
                m.XWritePrvg = s.XWritePrvg;
                m.XCurrent = s.XCurrent;
                m.XStatus = s.XStatus;
                if (s.Tag != null) m.Tag= s.Tag; else m.Tag = "";
                if (s.FromBook != null) m.FromBook= s.FromBook; else m.FromBook = "";
                if (s.FromType != null) m.FromType= s.FromType; else m.FromType = "";
                if (s.FromName != null) m.FromName= s.FromName; else m.FromName = "";
                m.FromIDX = s.FromIDX;
                if (s.ToBook != null) m.ToBook= s.ToBook; else m.ToBook = "";
                if (s.ToType != null) m.ToType= s.ToType; else m.ToType = "";
                if (s.ToName != null) m.ToName= s.ToName; else m.ToName = "";
                m.ToIDX = s.ToIDX;
                if (s.Description != null) m.Description= s.Description; else m.Description = "";
                aList.Add(m);
                s = s.next;
            }
            return aList;
        }

        /// <summary>
        /// Converts the items in order and links them through next. A null or empty collection
        /// returns null.
        /// </summary>
        public static MDXBookSubjectLink XBookSubjectLink_VM2MList(ObservableCollection<XMDXBookSubjectLink> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            MDXBookSubjectLink mHead = null;
            MDXBookSubjectLink mList = null;
            foreach (XMDXBookSubjectLink s in aList)
            {
                MDXBookSubjectLink m = XBookSubjectLink_VM2M(s);
                if (mList == null) mHead = m;
                else
                {
                    mList.next = m;
                }
                mList = m;
            }
            return mHead;
        }
        #endregion Conversion
        #endregion MDXBookSubjectLink

        #region MDSubject
        /// <summary>
        /// Subject round trip. Subject_VM2M does no default stamping, so s is not modified by the
        /// conversion.
        /// </summary>
        public static XMDSubject XMDSubject_AddDB(string connectStr, XMDSubject s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            MDSubject m = Subject_VM2M(s);
            m.AddDB(connectStr, fChild, fCheckName);
            return Subject_M2VM(m);
        }

        /// <summary>
        /// EditDB on the converted subject; a new view model is returned.
        /// </summary>
        public static XMDSubject XMDSubject_EditDB(string connectStr, XMDSubject s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            MDSubject m = Subject_VM2M(s);
            m.EditDB(connectStr, fChild, fCheckName);
            return Subject_M2VM(m);
        }

        /// <summary>
        /// Same per-item edit-and-replace loop as the other EditListDB methods.
        /// </summary>
        public static void XMDSubject_EditListDB(string connectStr, ObservableCollection<XMDSubject> aList, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            for (int i = 0; i < aList.Count; i++)
            {
                MDSubject m = Subject_VM2M(aList[i]);
                m.EditDB(connectStr, fChild, fCheckName);
                aList[i] = Subject_M2VM(m);
            }
        }

        /// <summary>
        /// The whole subject is converted so DeleteDB can run on a model, and its result is
        /// returned unchanged.
        /// </summary>
        public static int XMDSubject_DeleteDB(string connectStr, XMDSubject s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            MDSubject m = Subject_VM2M(s);
            return m.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Loads by key into a fresh subject model and always returns a converted object.
        /// </summary>
        public static XMDSubject XMDSubject_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDSubject m = new MDSubject();
            m.GetDB(connectStr, iID, cLevel, maxLevel);
            return Subject_M2VM(m);
        }

        /// <summary>
        /// Parent-key lookup flattened through Subject_M2VMList.
        /// </summary>
        public static ObservableCollection<XMDSubject> XMDSubject_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDSubject m = new MDSubject();
            m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return Subject_M2VMList(m);
        }

        /// <summary>
        /// Unlike the other ListDB methods there is no source filter. Only owner, parent and status
        /// are optional, and XCurrent is always compared. Example: XOwner null, iParent -1, iStatus
        /// 3, iCurrent 1 gives "SELECT * from Subject WHERE  XStatus = 3 AND  XCurrent = 1".
        /// </summary>
        public static ObservableCollection<XMDSubject> XMDSubject_ListDB(string connectStr, string XOwner, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDSubject m = new MDSubject();
            string myQuery = "SELECT * from Subject WHERE ";
            if (XOwner != null && XOwner != "")
                myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iParent >= 0)
                myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0)
                myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();
            m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return Subject_M2VMList(m);
        }

        /// <summary>
        /// Forwards the caller's full statement to the subject model.
        /// </summary>
        public static ObservableCollection<XMDSubject> XMDSubject_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            MDSubject m = new MDSubject();
            m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return Subject_M2VMList(m);
        }

        #region Conversion
        /// <summary>
        /// A plain field copy. No defaults are filled in and no null-to-empty mapping is done, so
        /// null strings pass straight into the model, unlike the book and link conversions.
        /// </summary>
        public static MDSubject Subject_VM2M(XMDSubject s)
        {
            MDSubject m = new MDSubject();
            m.IDX = s.IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XOwner = s.XOwner;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            m.ObjName= s.ObjName;
            m.ObjProp= s.ObjProp;
            m.DBBook= s.DBBook;
            m.DBTable= s.DBTable;
            m.DBProp= s.DBProp;
            m.DBIDX = s.DBIDX;
            m.DBValue= s.DBValue;
          return m;
        }

        /// <summary>
        /// Plain reverse copy of one node; null text fields stay null.
        /// </summary>
        public static XMDSubject Subject_M2VM(MDSubject s)
        {
            XMDSubject m = new XMDSubject();
            m.IDX = s.IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XOwner = s.XOwner;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            m.ObjName= s.ObjName;
            m.ObjProp= s.ObjProp;
            m.DBBook= s.DBBook;
            m.DBTable= s.DBTable;
            m.DBProp= s.DBProp;
            m.DBIDX = s.DBIDX;
            m.DBValue= s.DBValue;
            return m;
        }

        /// <summary>
        /// Walks the subject chain through next and stops at a null link or a non-positive IDX, as
        /// the book version does.
        /// </summary>
        public static ObservableCollection<XMDSubject> Subject_M2VMList(MDSubject s)
        {
            if (s == null) return null;
            ObservableCollection<XMDSubject> aList = new ObservableCollection<XMDSubject>();
            while (s != null && s.IDX > 0)
            {     
                XMDSubject m = new XMDSubject();
                m.IDX = s.IDX;
                m.XParent_IDX = s.XParent_IDX;
                m.XCreateTime = s.XCreateTime;
                m.XTime = s.XTime;
                m.XOwner = s.XOwner;
                m.XReadPrvg = s.XReadPrvg;
                m.XWritePrvg = s.XWritePrvg;
                m.XCurrent = s.XCurrent;
                m.XStatus = s.XStatus;
                m.ObjName= s.ObjName;
                m.ObjProp= s.ObjProp;
                m.DBBook= s.DBBook;
                m.DBTable= s.DBTable;
                m.DBProp= s.DBProp;
                m.DBIDX = s.DBIDX;
                m.DBValue= s.DBValue;
                aList.Add(m);
                s = s.next;
            }
            return aList;
        }

        /// <summary>
        /// Converts and links the subjects in order, returning the head, or null for a null or
        /// empty collection.
        /// </summary>
        public static MDSubject Subject_VM2MList(ObservableCollection<XMDSubject> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            MDSubject mHead = null;
            MDSubject mList = null;
            foreach (XMDSubject s in aList)
            {
                MDSubject m = Subject_VM2M(s);
                if (mList == null) mHead = m;
                else
                {
                    mList.next = m;
                }
                mList = m;
            }
            return mHead;
        }
        #endregion Conversion
        #endregion MDSubject

        #region SubjectX
        #region Conversion
        /// <summary>
        /// Copies the key and the object/DB mapping fields only. This type has no timestamps, owner
        /// or privilege fields to default.
        /// </summary>
        public static SubjectX SubjectX_VM2M(XSubjectX s)
        {
            SubjectX m = new SubjectX();
            m.IDX = s.IDX;
            m.ObjName= s.ObjName;
            m.ObjProp= s.ObjProp;
            m.DBBook= s.DBBook;
            m.DBTable= s.DBTable;
            m.DBProp= s.DBProp;
            m.DBIDX = s.DBIDX;
            m.DBValue= s.DBValue;
          return m;
        }

        /// <summary>
        /// Reverse copy of the same eight fields.
        /// </summary>
        public static XSubjectX SubjectX_M2VM(SubjectX s)
        {
            XSubjectX m = new XSubjectX();
            m.IDX = s.IDX;
            m.ObjName= s.ObjName;
            m.ObjProp= s.ObjProp;
            m.DBBook= s.DBBook;
            m.DBTable= s.DBTable;
            m.DBProp= s.DBProp;
            m.DBIDX = s.DBIDX;
            m.DBValue= s.DBValue;
            return m;
        }

        /// <summary>
        /// Unlike the chain walkers, this iterates a List and copies every element with no IDX
        /// test, so entries with IDX 0 are kept. A null list gives null and an empty list gives an
        /// empty collection.
        /// </summary>
        public static ObservableCollection<XSubjectX> SubjectX_M2VMList(List<SubjectX> sList)
        {
            if (sList == null) return null;
            ObservableCollection<XSubjectX> aList = new ObservableCollection<XSubjectX>();
            foreach(SubjectX s in sList)
            {     
                XSubjectX m = new XSubjectX();
                m.IDX = s.IDX;
                m.ObjName= s.ObjName;
                m.ObjProp= s.ObjProp;
                m.DBBook= s.DBBook;
                m.DBTable= s.DBTable;
                m.DBProp= s.DBProp;
                m.DBIDX = s.DBIDX;
                m.DBValue= s.DBValue;
                aList.Add(m);
            }
            return aList;
        }

        /// <summary>
        /// A null or empty collection yields null rather than an empty list, so a round trip of an
        /// empty collection does not come back empty.
        /// </summary>
        public static List<SubjectX> SubjectX_VM2MList(ObservableCollection<XSubjectX> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            List<SubjectX> MyList = new List<SubjectX>();
            foreach(XSubjectX s in aList)
            {
                SubjectX m = SubjectX_VM2M(s);
                MyList.Add(m);
            }
            return MyList;
        }
        #endregion Conversion

        /// <summary>
        /// Gets the list from SubjectX.ListDB, called with only the connection string, and converts
        /// it. A null list from ListDB becomes a null result.
        /// </summary>
        public static ObservableCollection<XSubjectX> XSubjectX_ListDB(string connectStr, int iLevel, int MaxLevel, out string ServiceError)
        {
            ServiceError = null;
            SubjectX m = new SubjectX();
            List<SubjectX> MyList = m.ListDB(connectStr);
            return SubjectX_M2VMList(MyList);
        }

        /// <summary>
        /// Add round trip for SubjectX through SubjectX_VM2M and AddDB, returning a new view model.
        /// </summary>
        public static XSubjectX XSubjectX_AddDB(string connectStr, XSubjectX s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            SubjectX m = SubjectX_VM2M(s);
            m.AddDB(connectStr, fChild, fCheckName);
            return SubjectX_M2VM(m);
        }

        /// <summary>
        /// EditDB on the converted SubjectX; the result is a fresh object.
        /// </summary>
        public static XSubjectX XSubjectX_EditDB(string connectStr, XSubjectX s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            SubjectX m = SubjectX_VM2M(s);
            m.EditDB(connectStr, fChild, fCheckName);
            return SubjectX_M2VM(m);
        }

        /// <summary>
        /// The DeleteDB result is returned as is.
        /// </summary>
        public static int XSubjectX_DeleteDB(string connectStr, XSubjectX s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            SubjectX m = SubjectX_VM2M(s);
            return m.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// GetDB receives only the connection string and iID. The converted object is returned
        /// whether or not a row was found.
        /// </summary>
        public static XSubjectX XSubjectX_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            SubjectX m = new SubjectX();
            m.GetDB(connectStr, iID);
            return SubjectX_M2VM(m);
        }

        /// <summary>
        /// Per-item edit and in-place replacement, as in the other EditListDB methods.
        /// </summary>
        public static void XSubjectX_EditListDB(string connectStr, ObservableCollection<XSubjectX> aList, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            for (int i = 0; i < aList.Count; i++)
            {
                SubjectX m = SubjectX_VM2M(aList[i]);
                m.EditDB(connectStr, fChild, fCheckName);
                aList[i] = SubjectX_M2VM(m);
            }
        }
        #endregion SubjectX

        #region Clear 
        /// <summary>
        /// Line separator used by the Clear methods. In ClearAllDB it separates the report lines,
        /// and in the SQL text it puts TRUNCATE and DBCC on separate lines of one batch.
        /// </summary>
        private string sRN = "\r\n";
        /// <summary>
        /// Clears the four tables in a fixed order and builds a report with one line per table,
        /// giving the row count each table had before clearing. Example: counts 3, 0, 12 and 5
        /// produce "Clear MDXBook: 3", then "Clear MDXBookSubjectLink: 0", and so on, each followed
        /// by CRLF. If one clear throws, the later tables are not touched and no report is
        /// returned.
        /// </summary>
        public string ClearAllDB(string connStr)
        {
            string sRet = "";
            int n1 = XMDXBook_ClearDB(connStr);
            sRet += "Clear MDXBook: " + n1.ToString() + sRN;
            int n2 = XMDXBookSubjectLink_ClearDB(connStr);
            sRet += "Clear MDXBookSubjectLink: " + n2.ToString() + sRN;
            int n3 = XMDSubject_ClearDB(connStr);
            sRet += "Clear MDSubject: " + n3.ToString() + sRN;
            int n4 = XSubjectX_ClearDB(connStr);
            sRet += "Clear SubjectX: " + n4.ToString() + sRN;
            return sRet;
        }

        /// <summary>
        /// Counts the XBook rows, then empties the table and resets its identity seed to 1 in a
        /// single batch on the same connection. The count is read first so that the returned number
        /// is the row count before clearing.
        /// </summary>
        public int XMDXBook_ClearDB(string connStr)
        {
            // Count or Clear Table
            string CountTable = "Select Count(*) from XBook " + sRN;
            string ClearTable = "Truncate Table XBook " + sRN;
            ClearTable += "DBCC CHECKIDENT ('XBook', RESEED, 1) " + sRN;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand myCom = new SqlCommand(CountTable, conn);
            SqlCommand myCom1 = new SqlCommand(ClearTable, conn);
            conn.Open();
            // SQL Server's COUNT(*) comes back from ExecuteScalar as a boxed Int32, which this
            // cast unboxes.
            int n1 = (int)myCom.ExecuteScalar();
            // Runs TRUNCATE and then DBCC CHECKIDENT as one batch. Putting the reseed after the
            // truncate means it applies to the table once it is empty.
            int n2 = myCom1.ExecuteNonQuery();
            conn.Close();
            return n1;
        }

        /// <summary>
        /// Same count-then-truncate-and-reseed sequence as XMDXBook_ClearDB, applied to
        /// XBookSubjectLink.
        /// </summary>
        public int XMDXBookSubjectLink_ClearDB(string connStr)
        {
            // Count or Clear Table
            string CountTable = "Select Count(*) from XBookSubjectLink " + sRN;
            string ClearTable = "Truncate Table XBookSubjectLink " + sRN;
            ClearTable += "DBCC CHECKIDENT ('XBookSubjectLink', RESEED, 1) " + sRN;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand myCom = new SqlCommand(CountTable, conn);
            SqlCommand myCom1 = new SqlCommand(ClearTable, conn);
            conn.Open();
            int n1 = (int)myCom.ExecuteScalar();
            int n2 = myCom1.ExecuteNonQuery();
            conn.Close();
            return n1;
        }

        /// <summary>
        /// Same sequence for the Subject table, returning its row count from before the clear.
        /// </summary>
        public int XMDSubject_ClearDB(string connStr)
        {
            // Count or Clear Table
            string CountTable = "Select Count(*) from Subject " + sRN;
            string ClearTable = "Truncate Table Subject " + sRN;
            ClearTable += "DBCC CHECKIDENT ('Subject', RESEED, 1) " + sRN;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand myCom = new SqlCommand(CountTable, conn);
            SqlCommand myCom1 = new SqlCommand(ClearTable, conn);
            conn.Open();
            int n1 = (int)myCom.ExecuteScalar();
            int n2 = myCom1.ExecuteNonQuery();
            conn.Close();
            return n1;
        }

        /// <summary>
        /// Same sequence for SubjectX. ClearAllDB runs this last, so it is reached only if the
        /// three earlier clears succeed.
        /// </summary>
        public int XSubjectX_ClearDB(string connStr)
        {
            // Count or Clear Table
            string CountTable = "Select Count(*) from SubjectX " + sRN;
            string ClearTable = "Truncate Table SubjectX " + sRN;
            ClearTable += "DBCC CHECKIDENT ('SubjectX', RESEED, 1) " + sRN;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand myCom = new SqlCommand(CountTable, conn);
            SqlCommand myCom1 = new SqlCommand(ClearTable, conn);
            conn.Open();
            int n1 = (int)myCom.ExecuteScalar();
            int n2 = myCom1.ExecuteNonQuery();
            conn.Close();
            return n1;
        }
        #endregion Clear
    }
}
