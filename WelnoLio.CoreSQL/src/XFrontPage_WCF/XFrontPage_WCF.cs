/*
 * Bridges the service-facing XMDX view objects and the MDX model objects that reach the database,
 * for front-page categories and the front pages they hold. Each service method converts its
 * argument with a VM2M mapper, calls one model database method, and converts the model back with
 * an M2VM mapper, so the caller sees whatever the model holds after the call. Lists take two
 * shapes: the model chains records through next, while the view side uses ObservableCollection,
 * and the List mappers walk or build that chain. A category carries its pages in aXFrontPage, so
 * the category mappers call the page list mappers. Separate instance methods count and then empty
 * both tables.
 */
using System;

using System.Data.SqlClient;
using System.Collections.ObjectModel;
using System.ComponentModel;


using Com.Torvilio.XFrontPage;

namespace Com.Torvilio.XFrontPage_WCF
{
    /// <summary>
    /// Apart from the line-break field sRN used by the table-clearing instance methods, every
    /// member is static and keeps no state between calls.
    /// </summary>
    [Serializable]
    public class XFrontPage_WCF
    {
        #region XMDXFrontPageCategory

        /// <summary>
        /// Maps the view to a new model, lets the model insert it, then maps that model back, so
        /// any values set on the model during AddDB reach the caller through the returned object.
        /// The s passed in may itself be changed by VM2M when its create time is null. fChild and
        /// fCheckName go straight to AddDB.
        /// </summary>
        public static XMDXFrontPageCategory XMDXFrontPageCategory_AddDB(string connectStr, XMDXFrontPageCategory s, bool fChild, bool fCheckName, out string ServiceError) {
            ServiceError = null;
            MDXFrontPageCategory ss;
            ss = XFrontPageCategory_VM2M(s);
  
            ss.AddDB(connectStr, fChild, fCheckName);

            return XFrontPageCategory_M2VM(ss);
        }
        /// <summary>
        /// Same convert, call, convert-back path as AddDB, with the model's EditDB in the middle.
        /// </summary>
        public static XMDXFrontPageCategory XMDXFrontPageCategory_EditDB(string connectStr, XMDXFrontPageCategory s, bool fChild, bool fCheckName, out string ServiceError) {
            ServiceError = null;
            MDXFrontPageCategory ss;
            ss = XFrontPageCategory_VM2M(s);
            ss.EditDB(connectStr, fChild, fCheckName);
            return XFrontPageCategory_M2VM(ss);
        }
        /// <summary>
        /// Edits items in order and writes each round-tripped copy back into the same slot, so the
        /// caller's collection ends up holding new objects and raises a replace notification per
        /// item. If one item throws, the items before it are already edited and replaced.
        /// </summary>
        public static void XMDXFrontPageCategory_EditListDB(string connectStr, ObservableCollection<XMDXFrontPageCategory> aList, bool fChild, bool fCheckName, out string ServiceError) {
            ServiceError = null;
            for (int i = 0; i < aList.Count; i++) {
                MDXFrontPageCategory sss;
                sss = XFrontPageCategory_VM2M(aList[i]);
                sss.EditDB(connectStr, fChild, fCheckName);
                aList[i] = XFrontPageCategory_M2VM(sss);
            }
        }
        /// <summary>
        /// Returns the model's DeleteDB result unchanged.
        /// </summary>
        public static int XMDXFrontPageCategory_DeleteDB(string connectStr, XMDXFrontPageCategory s, bool fChild, out string ServiceError) {
            ServiceError = null;
            MDXFrontPageCategory MDXFrontPageCategory;
            MDXFrontPageCategory = XFrontPageCategory_VM2M(s);

            return MDXFrontPageCategory.DeleteDB(connectStr, fChild);
        }
        /// <summary>
        /// Loads a blank model by iID and maps it with M2VM, which does not check IDX, so the
        /// caller gets an object whatever the model holds after GetDB.
        /// </summary>
        public static XMDXFrontPageCategory XMDXFrontPageCategory_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            MDXFrontPageCategory MDXFrontPageCategory;
            MDXFrontPageCategory = new MDXFrontPageCategory();
            MDXFrontPageCategory.GetDB(connectStr, iID, cLevel, maxLevel);
            return XFrontPageCategory_M2VM(MDXFrontPageCategory);
        }
        /// <summary>
        /// Unlike GetDB, the result goes through the list mapper, so each chained record is
        /// returned until the first one whose IDX is not positive, and a head with such an IDX
        /// gives an empty collection.
        /// </summary>
        public static ObservableCollection<XMDXFrontPageCategory> XMDXFrontPageCategory_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            MDXFrontPageCategory MDXFrontPageCategory;
            MDXFrontPageCategory = new MDXFrontPageCategory();
            MDXFrontPageCategory.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return XFrontPageCategory_M2VMList(MDXFrontPageCategory);
        }
        /// <summary>
        /// Same list path as GetDBx, with iPar handed to the model's GetDBbyPar.
        /// </summary>
        public static ObservableCollection<XMDXFrontPageCategory> XMDXFrontPageCategory_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            MDXFrontPageCategory MDXFrontPageCategory;
            MDXFrontPageCategory = new MDXFrontPageCategory();
            MDXFrontPageCategory.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return XFrontPageCategory_M2VMList(MDXFrontPageCategory);
        }
        /// <summary>
        /// Builds a SELECT on XFrontPageCategory from the filter arguments and hands the text to
        /// the model's GetDBbySql, then maps the resulting chain to a collection.
        /// </summary>
        public static ObservableCollection<XMDXFrontPageCategory> XMDXFrontPageCategory_ListDB(string connectStr, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            MDXFrontPageCategory ss;
            ss = new MDXFrontPageCategory();

            string sqlStr;
            sqlStr = "SELECT * from XFrontPageCategory WHERE ";
            // A negative iParent switches the parent filter off.
            if (iParent >= 0) {
                sqlStr += " XParent_IDX = " + iParent.ToString() + " AND ";
            }
            // A negative iStatus switches the status filter off.
            if (iStatus >= 0) {
                sqlStr += " XStatus = " + iStatus.ToString() + " AND ";
            }
            // XCurrent is always appended last, which is why each optional clause ends in AND:
            // with iParent 5, iStatus -1 and iCurrent 1 the text is SELECT * from
            // XFrontPageCategory WHERE  XParent_IDX = 5 AND  XCurrent = 1.
            sqlStr += " XCurrent = " + iCurrent.ToString();

            ss.GetDBbySql(connectStr, sqlStr, cLevel, maxLevel);
            return XFrontPageCategory_M2VMList(ss);
        }

        /// <summary>
        /// Makes the same model call ListDB makes, with myQuery taking the place of the built text.
        /// </summary>
        public static ObservableCollection<XMDXFrontPageCategory> XMDXFrontPageCategory_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            MDXFrontPageCategory MDXFrontPageCategory;
            MDXFrontPageCategory = new MDXFrontPageCategory();

            MDXFrontPageCategory.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return XFrontPageCategory_M2VMList(MDXFrontPageCategory);
        }
        /// <summary>
        /// Builds a model from a view, copying the flat fields, turning null strings into empty
        /// ones and converting the nested pages.
        /// </summary>
        public static MDXFrontPageCategory XFrontPageCategory_VM2M(XMDXFrontPageCategory s) {
            MDXFrontPageCategory d;
            d = new MDXFrontPageCategory();

            d.IDX = s.IDX;
            d.XParent_IDX = s.XParent_IDX;

            // A null create time is the only case that gets defaults, and it overwrites any XTime,
            // privilege, current or status values already on s; these are written onto the
            // caller's view object itself before being copied.
            if (s.XCreateTime == null) {
                s.XCreateTime = DateTime.Now;
                // DateTime.Now is read twice, so XCreateTime and XTime can differ slightly.
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            d.User_IDX = s.User_IDX;
            // Null strings become empty strings here, so a model built by this mapper never gets a
            // null Name, Description or PictureFileName.
            if (s.Name != null) d.Name = s.Name; else d.Name = "";
            if (s.Description != null) d.Description = s.Description; else d.Description = "";
            if (s.PictureFileName != null) d.PictureFileName = s.PictureFileName; else d.PictureFileName = "";

            // Nested pages are converted to the model's chained form; a null or empty collection
            // leaves aXFrontPage null.
            d.aXFrontPage = XFrontPage_VM2MList(s.aXFrontPage);

            return d;
        }
        /// <summary>
        /// Copies one model into a new view without following next, so only the head of a chained
        /// model is returned; strings are normalised to empty and nullable dates are copied as they
        /// are.
        /// </summary>
        public static XMDXFrontPageCategory XFrontPageCategory_M2VM(MDXFrontPageCategory s) {
            XMDXFrontPageCategory d;
            d = new XMDXFrontPageCategory();

            d.IDX = s.IDX;
            d.XParent_IDX = s.XParent_IDX;
            // Both branches give the same value for a DateTime?, so a null date stays null on the
            // view.
            if (s.XCreateTime != null) d.XCreateTime = s.XCreateTime; else d.XCreateTime = default(DateTime?);
            if (s.XTime != null) d.XTime = s.XTime; else d.XTime = default(DateTime?);
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            d.User_IDX = s.User_IDX;
            if (s.Name != null) d.Name = s.Name; else d.Name = "";
            if (s.Description != null) d.Description = s.Description; else d.Description = "";
            if (s.PictureFileName != null) d.PictureFileName = s.PictureFileName; else d.PictureFileName = "";

            // The nested page chain becomes a collection; a null chain gives null, and conversion
            // stops at the first page whose IDX is not positive.
            d.aXFrontPage = XFrontPage_M2VMList(s.aXFrontPage);

            return d;
        }

        /// <summary>
        /// Walks the model chain through next, copying each record into a new view. A null head
        /// gives null, while a head whose IDX is zero or less gives an empty collection, so callers
        /// must handle both results.
        /// </summary>
        public static ObservableCollection<XMDXFrontPageCategory> XFrontPageCategory_M2VMList(MDXFrontPageCategory s) {
            if (s == null) return null;

            ObservableCollection<XMDXFrontPageCategory> aList;
            aList = new ObservableCollection<XMDXFrontPageCategory>();

            // The IDX test ends the walk as well as the null link: a chain with IDX 4, 7, 0, 9
            // yields only the items for 4 and 7.
            while (s != null && (s.IDX > 0)) {
                XMDXFrontPageCategory d;
                d = new XMDXFrontPageCategory();

                d.IDX = s.IDX;
                d.XParent_IDX = s.XParent_IDX;
                if (s.XCreateTime != null) d.XCreateTime = s.XCreateTime; else d.XCreateTime = default(DateTime?);
                if (s.XTime != null) d.XTime = s.XTime; else d.XTime = default(DateTime?);
                d.XReadPrvg = s.XReadPrvg;
                d.XWritePrvg = s.XWritePrvg;
                d.XCurrent = s.XCurrent;
                d.XStatus = s.XStatus;
                d.User_IDX = s.User_IDX;
                if (s.Name != null) d.Name = s.Name; else d.Name = "";
                if (s.Description != null) d.Description = s.Description; else d.Description = "";
                if (s.PictureFileName != null) d.PictureFileName = s.PictureFileName; else d.PictureFileName = "";

                d.aXFrontPage = XFrontPage_M2VMList(s.aXFrontPage);

                aList.Add(d);
                s = s.next;
            }
            return aList;
        }
        /// <summary>
        /// Turns a collection into a model chain linked through next in collection order and
        /// returns its head; null or empty input gives null. dListEnd tracks the tail so each
        /// append is one assignment rather than a walk to the end.
        /// </summary>
        public static MDXFrontPageCategory XMDXFrontPageCategory2MDXFrontPageCategoryList(ObservableCollection<XMDXFrontPageCategory> aList) {
            if (aList == null || aList.Count <= 0) return null;

            MDXFrontPageCategory dList, dListEnd;

            dList = null;
            dListEnd = null;
            foreach (XMDXFrontPageCategory s in aList) {
                MDXFrontPageCategory d = XFrontPageCategory_VM2M(s);
                // The first item becomes the head; each later item is linked from the previous
                // tail.
                if (dList == null) dList = d;
                else dListEnd.next = d;
                dListEnd = d;
            }
            return dList;
        }
        #endregion

        #region XMDXFrontPage

        /// <summary>
        /// Page add follows the same convert, call, convert-back path as the category add; a page
        /// carries no nested list, so only flat fields cross.
        /// </summary>
        public static XMDXFrontPage XMDXFrontPage_AddDB(string connectStr, XMDXFrontPage s, bool fChild, bool fCheckName, out string ServiceError) {
            ServiceError = null;
            MDXFrontPage ss;
            ss = XFrontPage_VM2M(s);
  
            ss.AddDB(connectStr, fChild, fCheckName);

            return XFrontPage_M2VM(ss);
        }
        /// <summary>
        /// Same path as the page add, calling the model's EditDB.
        /// </summary>
        public static XMDXFrontPage XMDXFrontPage_EditDB(string connectStr, XMDXFrontPage s, bool fChild, bool fCheckName, out string ServiceError) {
            ServiceError = null;
            MDXFrontPage ss;
            ss = XFrontPage_VM2M(s);
            ss.EditDB(connectStr, fChild, fCheckName);
            return XFrontPage_M2VM(ss);
        }
        /// <summary>
        /// Same in-place replacement as the category list edit, one EditDB call per item in order.
        /// </summary>
        public static void XMDXFrontPage_EditListDB(string connectStr, ObservableCollection<XMDXFrontPage> aList, bool fChild, bool fCheckName, out string ServiceError) {
            ServiceError = null;
            for (int i = 0; i < aList.Count; i++) {
                MDXFrontPage sss;
                sss = XFrontPage_VM2M(aList[i]);
                sss.EditDB(connectStr, fChild, fCheckName);
                aList[i] = XFrontPage_M2VM(sss);
            }
        }
        /// <summary>
        /// Returns the model's DeleteDB result unchanged.
        /// </summary>
        public static int XMDXFrontPage_DeleteDB(string connectStr, XMDXFrontPage s, bool fChild, out string ServiceError) {
            ServiceError = null;
            MDXFrontPage MDXFrontPage;
            MDXFrontPage = XFrontPage_VM2M(s);

            return MDXFrontPage.DeleteDB(connectStr, fChild);
        }
        /// <summary>
        /// As with categories, the loaded model is mapped without an IDX check.
        /// </summary>
        public static XMDXFrontPage XMDXFrontPage_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            MDXFrontPage MDXFrontPage;
            MDXFrontPage = new MDXFrontPage();
            MDXFrontPage.GetDB(connectStr, iID, cLevel, maxLevel);
            return XFrontPage_M2VM(MDXFrontPage);
        }
        /// <summary>
        /// Returns the chain from GetDBx as a collection, stopping at the first record whose IDX is
        /// not positive.
        /// </summary>
        public static ObservableCollection<XMDXFrontPage> XMDXFrontPage_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            MDXFrontPage MDXFrontPage;
            MDXFrontPage = new MDXFrontPage();
            MDXFrontPage.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return XFrontPage_M2VMList(MDXFrontPage);
        }
        public static ObservableCollection<XMDXFrontPage> XMDXFrontPage_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            MDXFrontPage MDXFrontPage;
            MDXFrontPage = new MDXFrontPage();
            MDXFrontPage.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return XFrontPage_M2VMList(MDXFrontPage);
        }
        /// <summary>
        /// Builds the same WHERE shape as the category ListDB, against the XFrontPage table: a
        /// negative iParent or iStatus drops that filter and XCurrent is always the final
        /// condition.
        /// </summary>
        public static ObservableCollection<XMDXFrontPage> XMDXFrontPage_ListDB(string connectStr, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            MDXFrontPage ss;
            ss = new MDXFrontPage();

            string sqlStr;
            sqlStr = "SELECT * from XFrontPage WHERE ";
            if (iParent >= 0) {
                sqlStr += " XParent_IDX = " + iParent.ToString() + " AND ";
            }
            if (iStatus >= 0) {
                sqlStr += " XStatus = " + iStatus.ToString() + " AND ";
            }
            sqlStr += " XCurrent = " + iCurrent.ToString();

            ss.GetDBbySql(connectStr, sqlStr, cLevel, maxLevel);
            return XFrontPage_M2VMList(ss);
        }

        /// <summary>
        /// Passes myQuery to the model as the whole SQL text and returns the resulting chain as a
        /// collection.
        /// </summary>
        public static ObservableCollection<XMDXFrontPage> XMDXFrontPage_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            MDXFrontPage MDXFrontPage;
            MDXFrontPage = new MDXFrontPage();

            MDXFrontPage.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return XFrontPage_M2VMList(MDXFrontPage);
        }
        /// <summary>
        /// Mirrors the category mapper, including stamping defaults onto s itself when XCreateTime
        /// is null, and adds the page fields XID, Author, Publisher, the two dates, Abstract, URL,
        /// Content and the two file names.
        /// </summary>
        public static MDXFrontPage XFrontPage_VM2M(XMDXFrontPage s) {
            MDXFrontPage d;
            d = new MDXFrontPage();

            d.IDX = s.IDX;
            d.XParent_IDX = s.XParent_IDX;

            if (s.XCreateTime == null) {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            d.User_IDX = s.User_IDX;
            if (s.XID != null) d.XID = s.XID; else d.XID = "";
            if (s.Name != null) d.Name = s.Name; else d.Name = "";
            if (s.Author != null) d.Author = s.Author; else d.Author = "";
            if (s.Publisher != null) d.Publisher = s.Publisher; else d.Publisher = "";
            // PublishDate and ExpireDate stay null when unset; only the create time triggers
            // defaults.
            if (s.PublishDate != null) d.PublishDate = s.PublishDate; else d.PublishDate = default(DateTime?);
            if (s.ExpireDate != null) d.ExpireDate = s.ExpireDate; else d.ExpireDate = default(DateTime?);
            if (s.Abstract != null) d.Abstract = s.Abstract; else d.Abstract = "";
            if (s.URL != null) d.URL = s.URL; else d.URL = "";
            if (s.Content != null) d.Content = s.Content; else d.Content = "";
            if (s.PictureFileName != null) d.PictureFileName = s.PictureFileName; else d.PictureFileName = "";
            if (s.VideoFileName != null) d.VideoFileName = s.VideoFileName; else d.VideoFileName = "";

            return d;
        }
        /// <summary>
        /// Copies just the given model into a new view, ignoring next, with null strings turned
        /// into empty ones.
        /// </summary>
        public static XMDXFrontPage XFrontPage_M2VM(MDXFrontPage s) {
            XMDXFrontPage d;
            d = new XMDXFrontPage();

            d.IDX = s.IDX;
            d.XParent_IDX = s.XParent_IDX;
            if (s.XCreateTime != null) d.XCreateTime = s.XCreateTime; else d.XCreateTime = default(DateTime?);
            if (s.XTime != null) d.XTime = s.XTime; else d.XTime = default(DateTime?);
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            d.User_IDX = s.User_IDX;
            if (s.XID != null) d.XID = s.XID; else d.XID = "";
            if (s.Name != null) d.Name = s.Name; else d.Name = "";
            if (s.Author != null) d.Author = s.Author; else d.Author = "";
            if (s.Publisher != null) d.Publisher = s.Publisher; else d.Publisher = "";
            if (s.PublishDate != null) d.PublishDate = s.PublishDate; else d.PublishDate = default(DateTime?);
            if (s.ExpireDate != null) d.ExpireDate = s.ExpireDate; else d.ExpireDate = default(DateTime?);
            if (s.Abstract != null) d.Abstract = s.Abstract; else d.Abstract = "";
            if (s.URL != null) d.URL = s.URL; else d.URL = "";
            if (s.Content != null) d.Content = s.Content; else d.Content = "";
            if (s.PictureFileName != null) d.PictureFileName = s.PictureFileName; else d.PictureFileName = "";
            if (s.VideoFileName != null) d.VideoFileName = s.VideoFileName; else d.VideoFileName = "";

            return d;
        }

        /// <summary>
        /// Same walk as the category list mapper: it stops at a null link or at the first record
        /// whose IDX is not above 0.
        /// </summary>
        public static ObservableCollection<XMDXFrontPage> XFrontPage_M2VMList(MDXFrontPage s) {
            if (s == null) return null;

            ObservableCollection<XMDXFrontPage> aList;
            aList = new ObservableCollection<XMDXFrontPage>();

            while (s != null && (s.IDX > 0)) {
                XMDXFrontPage d;
                d = new XMDXFrontPage();

                d.IDX = s.IDX;
                d.XParent_IDX = s.XParent_IDX;
                if (s.XCreateTime != null) d.XCreateTime = s.XCreateTime; else d.XCreateTime = default(DateTime?);
                if (s.XTime != null) d.XTime = s.XTime; else d.XTime = default(DateTime?);
                d.XReadPrvg = s.XReadPrvg;
                d.XWritePrvg = s.XWritePrvg;
                d.XCurrent = s.XCurrent;
                d.XStatus = s.XStatus;
                d.User_IDX = s.User_IDX;
                if (s.XID != null) d.XID = s.XID; else d.XID = "";
                if (s.Name != null) d.Name = s.Name; else d.Name = "";
                if (s.Author != null) d.Author = s.Author; else d.Author = "";
                if (s.Publisher != null) d.Publisher = s.Publisher; else d.Publisher = "";
                if (s.PublishDate != null) d.PublishDate = s.PublishDate; else d.PublishDate = default(DateTime?);
                if (s.ExpireDate != null) d.ExpireDate = s.ExpireDate; else d.ExpireDate = default(DateTime?);
                if (s.Abstract != null) d.Abstract = s.Abstract; else d.Abstract = "";
                if (s.URL != null) d.URL = s.URL; else d.URL = "";
                if (s.Content != null) d.Content = s.Content; else d.Content = "";
                if (s.PictureFileName != null) d.PictureFileName = s.PictureFileName; else d.PictureFileName = "";
                if (s.VideoFileName != null) d.VideoFileName = s.VideoFileName; else d.VideoFileName = "";

                aList.Add(d);
                s = s.next;
            }
            return aList;
        }
        /// <summary>
        /// Used by the category mapper for aXFrontPage as well as directly; returns the head of a
        /// chain in collection order, or null for null or empty input.
        /// </summary>
        public static MDXFrontPage XFrontPage_VM2MList(ObservableCollection<XMDXFrontPage> aList) {
            if (aList == null || aList.Count <= 0) return null;

            MDXFrontPage dList, dListEnd;

            dList = null;
            dListEnd = null;
            foreach (XMDXFrontPage s in aList) {
                MDXFrontPage d = XFrontPage_VM2M(s);
                if (dList == null) dList = d;
                else dListEnd.next = d;
                dListEnd = d;
            }
            return dList;
        }

        #endregion

        /// <summary>
        /// Line break appended after each report line and each SQL statement; only the instance
        /// methods below use it.
        /// </summary>
        private string sRN = "\r\n";
        /// <summary>
        /// Clears categories first and then pages, and returns a two-line report giving how many
        /// rows each table held before clearing. If the first table throws, the second is not
        /// cleared.
        /// </summary>
        public string ClearAllDB(string connStr) {
            string s = "";
            
            int iXFrontPageCategory = XMDXFrontPageCategory_ClearDB(connStr);
            s += "Clear MDXFrontPageCategory: " + iXFrontPageCategory.ToString() + sRN;
            
            int iXFrontPage = XMDXFrontPage_ClearDB(connStr);
            s += "Clear MDXFrontPage: " + iXFrontPage.ToString() + sRN;
            
            return s;
        }

        /// <summary>
        /// Counts rows, then truncates the table and reseeds its identity to 1; the count has to
        /// run first because after the truncate it would be zero. The returned value is that
        /// earlier count.
        /// </summary>
        public int XMDXFrontPageCategory_ClearDB(string connStr) {
            string sqlString1 = "Select Count(*) from XFrontPageCategory " + sRN;
            string sqlString2 = "Truncate Table XFrontPageCategory " + sRN;
            // Truncate and reseed go to the server as one batch on the second command.
            sqlString2 += "DBCC CHECKIDENT ('XFrontPageCategory', RESEED, 1) " + sRN;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand1 = new SqlCommand(sqlString1, myConnection);
            SqlCommand myCommand2 = new SqlCommand(sqlString2, myConnection);

            myConnection.Open();
            // COUNT(*) comes back as a SQL int, so the cast to int holds.
            int count = (int)myCommand1.ExecuteScalar();
            int k = myCommand2.ExecuteNonQuery();
            myConnection.Close();
            return count;
        }
        /// <summary>
        /// Same count, truncate and reseed steps, on the XFrontPage table.
        /// </summary>
        public int XMDXFrontPage_ClearDB(string connStr) {
            string sqlString1 = "Select Count(*) from XFrontPage " + sRN;
            string sqlString2 = "Truncate Table XFrontPage " + sRN;
            sqlString2 += "DBCC CHECKIDENT ('XFrontPage', RESEED, 1) " + sRN;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand1 = new SqlCommand(sqlString1, myConnection);
            SqlCommand myCommand2 = new SqlCommand(sqlString2, myConnection);

            myConnection.Open();
            int count = (int)myCommand1.ExecuteScalar();
            int k = myCommand2.ExecuteNonQuery();
            myConnection.Close();
            return count;
        }

        }
}
