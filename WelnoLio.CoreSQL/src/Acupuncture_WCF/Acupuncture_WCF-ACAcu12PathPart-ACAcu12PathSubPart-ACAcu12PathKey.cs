/*
 * Converts acupuncture path records between database model objects and view-model objects, and
 * wraps the model's database calls as static service methods. Model objects form singly linked
 * chains through next, while view-models sit in ObservableCollection lists. The M2VM converters
 * walk a model chain into a collection, turn null strings into empty ones, and recurse into nested
 * child chains from part to sub-part to key. The VM2M converters rebuild a chain from a collection
 * in list order. Each wrapper creates or converts a model, calls one of its database methods, and
 * converts the result back, and the ListDB helpers first build a WHERE clause from optional
 * filters.
 */
using System;

namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {
        #region ACAcu12PathPart

        /// <summary>
        /// Maps one model part to a view-model. Unlike the list form it neither tests s for null
        /// nor requires IDX &gt; 0, so whatever state s holds is copied, and its next link is not
        /// followed.
        /// </summary>
        public static XACAcu12PathPart ACAcu12PathPart_M2VM(Com.Torvilio.Acupuncture.ACAcu12PathPart s)
        {
            XACAcu12PathPart d = new XACAcu12PathPart();
            // Header fields are copied as they are; only the five text fields below get a
            // null-to-empty substitution.
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;

            // Null text becomes "" so the view-model holds no null in these five strings; non-null
            // values, including "", pass through unchanged.
            if (s.A12PathPartSeq != null) d.A12PathPartSeq = s.A12PathPartSeq; else d.A12PathPartSeq = "";
            if (s.A12PathPartName != null) d.A12PathPartName = s.A12PathPartName; else d.A12PathPartName = "";
            if (s.A12PathPartContent != null) d.A12PathPartContent = s.A12PathPartContent; else d.A12PathPartContent = "";
            if (s.A12PathPartPictureFile != null) d.A12PathPartPictureFile = s.A12PathPartPictureFile; else d.A12PathPartPictureFile = "";
            if (s.A12PathPartVideoFile != null) d.A12PathPartVideoFile = s.A12PathPartVideoFile; else d.A12PathPartVideoFile = "";

            // Child sub-parts convert through the list form. A null chain therefore stays null,
            // while a chain whose head has IDX <= 0 becomes an empty collection.
            d.aAcu12PathSubPart = ACAcu12PathSubPart_M2VMList(s.aAcu12PathSubPart);

            return d;
        }

        /// <summary>
        /// Flattens a model chain linked through next into a collection. It repeats M2VM's field
        /// mapping inline rather than calling it, so any change to one mapping needs the same
        /// change in the other.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathPart> ACAcu12PathPart_M2VMList(Com.Torvilio.Acupuncture.ACAcu12PathPart s)
        {
            // A null head gives null rather than an empty collection, so callers must handle both
            // results.
            if (s == null) return null;
            System.Collections.ObjectModel.ObservableCollection<XACAcu12PathPart> dList = new System.Collections.ObjectModel.ObservableCollection<XACAcu12PathPart>();
            // The walk stops at the first node whose IDX is not positive, even if later nodes
            // exist. For a chain with IDX 5, 7, 0, 9 the result holds two items, 5 and 7; a head
            // with IDX 0 gives an empty collection.
            while (s != null && s.IDX > 0)
            {
                XACAcu12PathPart d = new XACAcu12PathPart();
                d.IDX = s.IDX;
                d.XSource_IDX = s.XSource_IDX;
                d.XParent_IDX = s.XParent_IDX;
                d.XParent_TBL = s.XParent_TBL;
                d.XParent_OBJ = s.XParent_OBJ;
                d.XCreateTime = s.XCreateTime;
                d.XTime = s.XTime;
                d.XOwner = s.XOwner;
                d.XReadPrvg = s.XReadPrvg;
                d.XWritePrvg = s.XWritePrvg;
                d.XCurrent = s.XCurrent;
                d.XStatus = s.XStatus;

                if (s.A12PathPartSeq != null) d.A12PathPartSeq = s.A12PathPartSeq; else d.A12PathPartSeq = "";
                if (s.A12PathPartName != null) d.A12PathPartName = s.A12PathPartName; else d.A12PathPartName = "";
                if (s.A12PathPartContent != null) d.A12PathPartContent = s.A12PathPartContent; else d.A12PathPartContent = "";
                if (s.A12PathPartPictureFile != null) d.A12PathPartPictureFile = s.A12PathPartPictureFile; else d.A12PathPartPictureFile = "";
                if (s.A12PathPartVideoFile != null) d.A12PathPartVideoFile = s.A12PathPartVideoFile; else d.A12PathPartVideoFile = "";

                // Each part recurses into its own sub-part chain, which in turn recurses into its
                // keys, so one call converts the whole three-level tree.
                d.aAcu12PathSubPart = ACAcu12PathSubPart_M2VMList(s.aAcu12PathSubPart);

                dList.Add(d);
                // Moves to the next node; the loop ends at null or when the IDX guard fails.
                s = s.next;
            }
            return dList;
        }

        /// <summary>
        /// Rebuilds a linked model chain from a collection in the same order. A null collection and
        /// an empty one both give null.
        /// </summary>
        public static Com.Torvilio.Acupuncture.ACAcu12PathPart ACAcu12PathPart_VM2MList(System.Collections.ObjectModel.ObservableCollection<XACAcu12PathPart> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            Com.Torvilio.Acupuncture.ACAcu12PathPart s0 = null;
            Com.Torvilio.Acupuncture.ACAcu12PathPart s1 = null;
            foreach (XACAcu12PathPart d in aList)
            {
                Com.Torvilio.Acupuncture.ACAcu12PathPart s2 = ACAcu12PathPart_VM2M(d);
                // s0 keeps the head and s1 the current tail. For items A, B, C: A becomes the
                // head, then A.next = B, then B.next = C, and A is returned.
                if (s1 == null) s0 = s2;
                else s1.next = s2;
                // The new node becomes the tail, so the next item is linked after it.
                s1 = s2;
            }
            return s0;
        }

        #endregion

        #region ACAcu12PathSubPart

        /// <summary>
        /// Adds a sub-part. The view-model becomes a model together with its key chain, the model's
        /// AddDB runs with the fChild and fCheckName flags, and that same model is converted back,
        /// so the caller gets whatever values it holds after the call.
        /// </summary>
        public static XACAcu12PathSubPart XACAcu12PathSubPart_AddDB(string connectStr, XACAcu12PathSubPart s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // Every wrapper sets ServiceError to null first, and nothing in these methods assigns
            // it another value. An exception from a model call leaves the method uncaught.
            ServiceError = null;
            // VM2M may write default header values into s itself when its XCreateTime is null.
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart a = ACAcu12PathSubPart_VM2M(s);
            a.AddDB(connectStr, fChild, fCheckName);
            return ACAcu12PathSubPart_M2VM(a);
        }

        /// <summary>
        /// Same flow as the add wrapper but calls EditDB. The returned view-model is a new object
        /// converted from the model, not the s that was passed in.
        /// </summary>
        public static XACAcu12PathSubPart XACAcu12PathSubPart_EditDB(string connectStr, XACAcu12PathSubPart s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart a = ACAcu12PathSubPart_VM2M(s);
            a.EditDB(connectStr, fChild, fCheckName);
            return ACAcu12PathSubPart_M2VM(a);
        }

        /// <summary>
        /// Converts the view-model, including its key chain, and returns the model's DeleteDB
        /// integer result without any conversion.
        /// </summary>
        public static int XACAcu12PathSubPart_DeleteDB(string connectStr, XACAcu12PathSubPart s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart a = ACAcu12PathSubPart_VM2M(s);
            return a.DeleteDB(connectStr, fChild);
        }
        /// <summary>
        /// Loads one sub-part by id into a fresh model, passing cLevel and maxLevel through
        /// unchanged. The single-item M2VM has no IDX test, so whatever s holds after GetDB is
        /// returned.
        /// </summary>
        public static XACAcu12PathSubPart XACAcu12PathSubPart_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s = new Com.Torvilio.Acupuncture.ACAcu12PathSubPart();
            s.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcu12PathSubPart_M2VM(s);
        }
        /// <summary>
        /// Like GetDB but returns a collection through the list converter, which keeps only the
        /// leading run of nodes with positive IDX.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathSubPart> XACAcu12PathSubPart_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s = new Com.Torvilio.Acupuncture.ACAcu12PathSubPart();
            s.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcu12PathSubPart_M2VMList(s);
        }
        /// <summary>
        /// Fetches by parent id iPar; the chain the model fills is flattened by the list converter.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathSubPart> XACAcu12PathSubPart_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s = new Com.Torvilio.Acupuncture.ACAcu12PathSubPart();
            s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcu12PathSubPart_M2VMList(s);
        }


        /// <summary>
        /// Builds a full-row query from optional filters. XOwner is skipped when null or empty, and
        /// iSource, iParent and iStatus are each skipped when negative. iCurrent is always applied.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathSubPart> XACAcu12PathSubPart_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s = new Com.Torvilio.Acupuncture.ACAcu12PathSubPart();
            // Each optional condition ends in AND, and the required XCurrent test closes the
            // clause. With every optional filter skipped the query ends in WHERE  XCurrent = n.
            string sql = "SELECT * from Acu12PathSubPart WHERE ";
            // Single quotes are doubled so XOwner stays inside the SQL literal, and because it is
            // matched with LIKE, % and _ in it act as wildcards. Example: XOwner ab'c, iSource -1,
            // iParent 3, iStatus -1, iCurrent 1 gives WHERE  XOwner like 'ab''c' AND  XParent_IDX
            // = 3 AND  XCurrent = 1.
            if (XOwner != null && XOwner != "") sql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sql += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) sql += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) sql += " XStatus = " + iStatus.ToString() + " AND ";
            // iCurrent has no skip value, so a negative number is written into the test like any
            // other.
            sql += " XCurrent = " + iCurrent.ToString();
            // Runs the assembled query through the model's GetDBbySql with the caller's cLevel and
            // maxLevel.
            s.GetDBbySql(connectStr, sql, cLevel, maxLevel);
            return ACAcu12PathSubPart_M2VMList(s);
        }

        /// <summary>
        /// Hands myQuery to the model as given; this method does not alter the text.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathSubPart> XACAcu12PathSubPart_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s = new Com.Torvilio.Acupuncture.ACAcu12PathSubPart();
            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcu12PathSubPart_M2VMList(s);
        }

        /// <summary>
        /// Looks up sub-parts by name through the model. sValue, iSource and iParent are passed on
        /// as given, and the result is flattened by the list converter.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathSubPart> XACAcu12PathSubPart_FindByA12PathSubPartName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s = new Com.Torvilio.Acupuncture.ACAcu12PathSubPart();
            s.FindByA12PathSubPartName(connectStr, sValue, iSource, iParent);
            return ACAcu12PathSubPart_M2VMList(s);
        }

        /// <summary>
        /// Head variant of the single lookup. It is converted with M2VM, so no IDX test is applied
        /// to the result.
        /// </summary>
        public static XACAcu12PathSubPart XACAcu12PathSubPart_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s = new Com.Torvilio.Acupuncture.ACAcu12PathSubPart();
            s.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcu12PathSubPart_M2VM(s);
        }

        /// <summary>
        /// Head rows by parent id, converted with the list rule that stops at the first
        /// non-positive IDX.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathSubPart> XACAcu12PathSubPart_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s = new Com.Torvilio.Acupuncture.ACAcu12PathSubPart();
            s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcu12PathSubPart_M2VMList(s);
        }

        /// <summary>
        /// Returns the column list the head queries use. It matches the SELECT list in
        /// XACAcu12PathSubPart_ListDBHead character for character, so the two must change together.
        /// </summary>
        public static string XACAcu12PathSubPart_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,A12PathSubPartName";
        }


        /// <summary>
        /// Uses the same filter rules as ListDB but selects only the head columns and loads them
        /// through GetDBHeadbySql.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathSubPart> XACAcu12PathSubPart_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s = new Com.Torvilio.Acupuncture.ACAcu12PathSubPart();
            // Of the five text fields, only A12PathSubPartName is in this column list.
            string sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,A12PathSubPartName from Acu12PathSubPart WHERE ";
            if (XOwner != null && XOwner != "") sql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sql += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) sql += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) sql += " XStatus = " + iStatus.ToString() + " AND ";
            sql += " XCurrent = " + iCurrent.ToString();
            // The head query goes through GetDBHeadbySql rather than GetDBbySql, matching the
            // narrower SELECT.
            s.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
            return ACAcu12PathSubPart_M2VMList(s);
        }

        /// <summary>
        /// Passes sFilter to the model's GetDBHeadbyFilter without change.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathSubPart> XACAcu12PathSubPart_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s = new Com.Torvilio.Acupuncture.ACAcu12PathSubPart();
            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcu12PathSubPart_M2VMList(s);
        }

        /// <summary>
        /// IsDistinct and nMax go to the model unchanged, along with the filter and level
        /// arguments.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathSubPart> XACAcu12PathSubPart_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s = new Com.Torvilio.Acupuncture.ACAcu12PathSubPart();
            s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcu12PathSubPart_M2VMList(s);
        }

        /// <summary>
        /// Sends sQuery to GetDBHeadbySqlX; the result follows the list converter's IDX rule.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathSubPart> XACAcu12PathSubPart_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s = new Com.Torvilio.Acupuncture.ACAcu12PathSubPart();
            s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcu12PathSubPart_M2VMList(s);
        }

        /// <summary>
        /// Hands myQuery to the model's GetDBHeadbySql as given and flattens the filled chain.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathSubPart> XACAcu12PathSubPart_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s = new Com.Torvilio.Acupuncture.ACAcu12PathSubPart();
            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcu12PathSubPart_M2VMList(s);
        }


        /// <summary>
        /// Builds a new model sub-part from a view-model, including its key chain. next is not
        /// assigned here; the list form links the nodes afterwards.
        /// </summary>
        public static Com.Torvilio.Acupuncture.ACAcu12PathSubPart ACAcu12PathSubPart_VM2M(XACAcu12PathSubPart d)
        {
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s = new Com.Torvilio.Acupuncture.ACAcu12PathSubPart();
            s.IDX = d.IDX;
            s.XSource_IDX = d.XSource_IDX;
            s.XParent_IDX = d.XParent_IDX;
            s.XParent_TBL = d.XParent_TBL;
            s.XParent_OBJ = d.XParent_OBJ;
            // When XCreateTime is null, the header gets both timestamps set to DateTime.Now and
            // the default read and write privileges, current flag and status before anything is
            // copied.
            if (d.XCreateTime == null)
            {
                // The defaults are written into d, not only into s, so the caller's view-model
                // keeps them after the call. The two DateTime.Now reads are separate and can
                // differ slightly.
                d.XCreateTime = DateTime.Now;
                d.XTime = DateTime.Now;
                d.XReadPrvg = (int)PrvgType.Group;
                d.XWritePrvg = (int)PrvgType.ALL;
                d.XCurrent = (int)CurrentType.Current;
                d.XStatus = (int)StatusType.CheckIn;
            }
            // Header values are copied after the default step, so the model gets either the
            // caller's values or the defaults. XOwner is never defaulted.
            s.XCreateTime = d.XCreateTime;
            s.XTime = d.XTime;
            s.XOwner = d.XOwner;
            s.XReadPrvg = d.XReadPrvg;
            s.XWritePrvg = d.XWritePrvg;
            s.XCurrent = d.XCurrent;
            s.XStatus = d.XStatus;
            // Uses the same null-to-empty rule as the model-to-view direction, so none of these
            // five fields is null in either direction.
            if (d.A12PathSubPartSeq != null) s.A12PathSubPartSeq = d.A12PathSubPartSeq; else s.A12PathSubPartSeq = "";
            if (d.A12PathSubPartName != null) s.A12PathSubPartName = d.A12PathSubPartName; else s.A12PathSubPartName = "";
            if (d.A12PathSubPartContent != null) s.A12PathSubPartContent = d.A12PathSubPartContent; else s.A12PathSubPartContent = "";
            if (d.A12PathSubPartPictureFile != null) s.A12PathSubPartPictureFile = d.A12PathSubPartPictureFile; else s.A12PathSubPartPictureFile = "";
            if (d.A12PathSubPartVideoFile != null) s.A12PathSubPartVideoFile = d.A12PathSubPartVideoFile; else s.A12PathSubPartVideoFile = "";

            // The key chain is rebuilt through ACAcu12PathKey_VM2MList, which links the keys in
            // collection order.
            s.aAcu12PathKey = ACAcu12PathKey_VM2MList(d.aAcu12PathKey);

            return s;
        }

        /// <summary>
        /// Model-to-view mapping for one sub-part. Its body is the same as the loop body of
        /// ACAcu12PathSubPart_M2VMList, which repeats it inline.
        /// </summary>
        public static XACAcu12PathSubPart ACAcu12PathSubPart_M2VM(Com.Torvilio.Acupuncture.ACAcu12PathSubPart s)
        {
            XACAcu12PathSubPart d = new XACAcu12PathSubPart();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;

            if (s.A12PathSubPartSeq != null) d.A12PathSubPartSeq = s.A12PathSubPartSeq; else d.A12PathSubPartSeq = "";
            if (s.A12PathSubPartName != null) d.A12PathSubPartName = s.A12PathSubPartName; else d.A12PathSubPartName = "";
            if (s.A12PathSubPartContent != null) d.A12PathSubPartContent = s.A12PathSubPartContent; else d.A12PathSubPartContent = "";
            if (s.A12PathSubPartPictureFile != null) d.A12PathSubPartPictureFile = s.A12PathSubPartPictureFile; else d.A12PathSubPartPictureFile = "";
            if (s.A12PathSubPartVideoFile != null) d.A12PathSubPartVideoFile = s.A12PathSubPartVideoFile; else d.A12PathSubPartVideoFile = "";

            // Keys become a collection through ACAcu12PathKey_M2VMList; this is the deepest level
            // the converters here reach.
            d.aAcu12PathKey = ACAcu12PathKey_M2VMList(s.aAcu12PathKey);

            return d;
        }

        /// <summary>
        /// Same walk as the part-level list converter: a null head gives null, and the collection
        /// ends at the first node whose IDX is not positive.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathSubPart> ACAcu12PathSubPart_M2VMList(Com.Torvilio.Acupuncture.ACAcu12PathSubPart s)
        {
            if (s == null) return null;
            System.Collections.ObjectModel.ObservableCollection<XACAcu12PathSubPart> dList = new System.Collections.ObjectModel.ObservableCollection<XACAcu12PathSubPart>();
            // A chain 12 -> 13 -> null yields two items; 12 -> -1 -> 14 yields only the first.
            while (s != null && s.IDX > 0)
            {
                XACAcu12PathSubPart d = new XACAcu12PathSubPart();
                d.IDX = s.IDX;
                d.XSource_IDX = s.XSource_IDX;
                d.XParent_IDX = s.XParent_IDX;
                d.XParent_TBL = s.XParent_TBL;
                d.XParent_OBJ = s.XParent_OBJ;
                d.XCreateTime = s.XCreateTime;
                d.XTime = s.XTime;
                d.XOwner = s.XOwner;
                d.XReadPrvg = s.XReadPrvg;
                d.XWritePrvg = s.XWritePrvg;
                d.XCurrent = s.XCurrent;
                d.XStatus = s.XStatus;

                if (s.A12PathSubPartSeq != null) d.A12PathSubPartSeq = s.A12PathSubPartSeq; else d.A12PathSubPartSeq = "";
                if (s.A12PathSubPartName != null) d.A12PathSubPartName = s.A12PathSubPartName; else d.A12PathSubPartName = "";
                if (s.A12PathSubPartContent != null) d.A12PathSubPartContent = s.A12PathSubPartContent; else d.A12PathSubPartContent = "";
                if (s.A12PathSubPartPictureFile != null) d.A12PathSubPartPictureFile = s.A12PathSubPartPictureFile; else d.A12PathSubPartPictureFile = "";
                if (s.A12PathSubPartVideoFile != null) d.A12PathSubPartVideoFile = s.A12PathSubPartVideoFile; else d.A12PathSubPartVideoFile = "";

                d.aAcu12PathKey = ACAcu12PathKey_M2VMList(s.aAcu12PathKey);

                dList.Add(d);
                // Follows next; a node after a non-positive IDX is never reached.
                s = s.next;
            }
            return dList;
        }

        /// <summary>
        /// Links VM2M results in collection order. Each item passes through VM2M, so items with a
        /// null XCreateTime are defaulted in place while the chain is built.
        /// </summary>
        public static Com.Torvilio.Acupuncture.ACAcu12PathSubPart ACAcu12PathSubPart_VM2MList(System.Collections.ObjectModel.ObservableCollection<XACAcu12PathSubPart> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s0 = null;
            Com.Torvilio.Acupuncture.ACAcu12PathSubPart s1 = null;
            foreach (XACAcu12PathSubPart d in aList)
            {
                Com.Torvilio.Acupuncture.ACAcu12PathSubPart s2 = ACAcu12PathSubPart_VM2M(d);
                // The first item becomes the head s0; each later item is attached after the
                // previous tail s1.
                if (s1 == null) s0 = s2;
                else s1.next = s2;
                s1 = s2;
            }
            return s0;
        }

        #endregion


        #region ACAcu12PathKey

        /// <summary>
        /// Key-level add wrapper with the sub-part flow: VM2M, then AddDB with both flags, then the
        /// same model converted back.
        /// </summary>
        public static XACAcu12PathKey XACAcu12PathKey_AddDB(string connectStr, XACAcu12PathKey s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey a = ACAcu12PathKey_VM2M(s);
            a.AddDB(connectStr, fChild, fCheckName);
            return ACAcu12PathKey_M2VM(a);
        }

        /// <summary>
        /// Key-level edit wrapper; the caller receives a new view-model built from the model after
        /// EditDB.
        /// </summary>
        public static XACAcu12PathKey XACAcu12PathKey_EditDB(string connectStr, XACAcu12PathKey s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey a = ACAcu12PathKey_VM2M(s);
            a.EditDB(connectStr, fChild, fCheckName);
            return ACAcu12PathKey_M2VM(a);
        }

        /// <summary>
        /// Converts the key and returns the model's DeleteDB result as it is.
        /// </summary>
        public static int XACAcu12PathKey_DeleteDB(string connectStr, XACAcu12PathKey s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey a = ACAcu12PathKey_VM2M(s);
            return a.DeleteDB(connectStr, fChild);
        }
        /// <summary>
        /// Single key lookup converted with M2VM; cLevel and maxLevel pass through unchanged.
        /// </summary>
        public static XACAcu12PathKey XACAcu12PathKey_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey s = new Com.Torvilio.Acupuncture.ACAcu12PathKey();
            s.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcu12PathKey_M2VM(s);
        }
        /// <summary>
        /// Key lookup returning a collection that holds only the leading run of nodes with positive
        /// IDX.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathKey> XACAcu12PathKey_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey s = new Com.Torvilio.Acupuncture.ACAcu12PathKey();
            s.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcu12PathKey_M2VMList(s);
        }
        /// <summary>
        /// Keys by parent id iPar, flattened by the list converter.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathKey> XACAcu12PathKey_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey s = new Com.Torvilio.Acupuncture.ACAcu12PathKey();
            s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcu12PathKey_M2VMList(s);
        }


        /// <summary>
        /// Key-level copy of the sub-part filter query against Acu12PathKey with the same skip
        /// rules: an empty XOwner and a negative iSource, iParent or iStatus are left out, and
        /// iCurrent always applies.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathKey> XACAcu12PathKey_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey s = new Com.Torvilio.Acupuncture.ACAcu12PathKey();
            string sql = "SELECT * from Acu12PathKey WHERE ";
            // Quotes in XOwner are doubled before it goes into the LIKE literal.
            if (XOwner != null && XOwner != "") sql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sql += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) sql += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) sql += " XStatus = " + iStatus.ToString() + " AND ";
            // The closing condition also completes the trailing AND left by any optional filter.
            sql += " XCurrent = " + iCurrent.ToString();
            s.GetDBbySql(connectStr, sql, cLevel, maxLevel);
            return ACAcu12PathKey_M2VMList(s);
        }

        /// <summary>
        /// Hands myQuery to the key model's GetDBbySql as given.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathKey> XACAcu12PathKey_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey s = new Com.Torvilio.Acupuncture.ACAcu12PathKey();
            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcu12PathKey_M2VMList(s);
        }

        /// <summary>
        /// Name lookup on keys; sValue, iSource and iParent are passed through unchanged.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathKey> XACAcu12PathKey_FindByA12PathKeyName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey s = new Com.Torvilio.Acupuncture.ACAcu12PathKey();
            s.FindByA12PathKeyName(connectStr, sValue, iSource, iParent);
            return ACAcu12PathKey_M2VMList(s);
        }

        /// <summary>
        /// Head lookup for one key, converted with M2VM and no IDX test.
        /// </summary>
        public static XACAcu12PathKey XACAcu12PathKey_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey s = new Com.Torvilio.Acupuncture.ACAcu12PathKey();
            s.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcu12PathKey_M2VM(s);
        }

        /// <summary>
        /// Head rows for keys by parent id, converted by the list rule.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathKey> XACAcu12PathKey_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey s = new Com.Torvilio.Acupuncture.ACAcu12PathKey();
            s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcu12PathKey_M2VMList(s);
        }

        /// <summary>
        /// Must stay in step with the SELECT list in XACAcu12PathKey_ListDBHead, which names the
        /// same columns.
        /// </summary>
        public static string XACAcu12PathKey_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,A12PathKeyName";
        }


        /// <summary>
        /// Head-column version of the key filter query, loaded through GetDBHeadbySql.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathKey> XACAcu12PathKey_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey s = new Com.Torvilio.Acupuncture.ACAcu12PathKey();
            // Selects the header columns and A12PathKeyName only.
            string sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,A12PathKeyName from Acu12PathKey WHERE ";
            if (XOwner != null && XOwner != "") sql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sql += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) sql += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) sql += " XStatus = " + iStatus.ToString() + " AND ";
            sql += " XCurrent = " + iCurrent.ToString();
            s.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
            return ACAcu12PathKey_M2VMList(s);
        }

        /// <summary>
        /// Passes sFilter to the key model unchanged.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathKey> XACAcu12PathKey_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey s = new Com.Torvilio.Acupuncture.ACAcu12PathKey();
            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcu12PathKey_M2VMList(s);
        }

        /// <summary>
        /// IsDistinct and nMax are forwarded to the key model as given.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathKey> XACAcu12PathKey_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey s = new Com.Torvilio.Acupuncture.ACAcu12PathKey();
            s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcu12PathKey_M2VMList(s);
        }

        /// <summary>
        /// Sends sQuery to the key model's GetDBHeadbySqlX.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathKey> XACAcu12PathKey_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey s = new Com.Torvilio.Acupuncture.ACAcu12PathKey();
            s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcu12PathKey_M2VMList(s);
        }

        /// <summary>
        /// Hands myQuery to the key model's GetDBHeadbySql and flattens the filled chain.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XACAcu12PathKey> XACAcu12PathKey_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcu12PathKey s = new Com.Torvilio.Acupuncture.ACAcu12PathKey();
            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcu12PathKey_M2VMList(s);
        }

        #endregion

    }

}
