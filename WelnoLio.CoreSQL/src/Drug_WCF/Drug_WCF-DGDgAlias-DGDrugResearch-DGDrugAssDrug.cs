/*
 * Passes records between client-facing items (the X-prefixed types) and the model objects that
 * read and write the database, for alias, research and associated-drug records. Each service-style
 * wrapper turns the incoming item into a model with a _VM2M converter and calls the model's
 * database method with the connection string. It then converts the result back with _M2VM, or
 * walks the model's `next` chain with an _M2VMList converter. Any exception is caught, reported
 * through the ServiceError out parameter and printed to the console, and the wrapper returns null,
 * or 0 for deletes. All members are static and share no state; the ListDB methods build their SQL
 * text here.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using Com.Torvilio.Drug;

namespace Com.Torvilio.Drug_WCF
{
    public partial class Drug_WCF
    {
        public static ObservableCollection<XDGDgAlias> DGDgAlias_M2VMList(DGDgAlias s)
        {
            // A null head gives null, not an empty collection; callers must tell the two apart.
            if (s == null) return null;
            ObservableCollection<XDGDgAlias> aList = new ObservableCollection<XDGDgAlias>();
            // The walk stops at the first null link or the first node whose IDX is not positive.
            // For example, a chain with IDX 4, 9, 0, 7 yields two items, and node 7 is never
            // reached.
            for (; s != null && s.IDX > 0; s = s.next)
            {
                XDGDgAlias t = new XDGDgAlias();
                t.IDX = s.IDX;
                t.XSource_IDX = s.XSource_IDX;
                t.XParent_IDX = s.XParent_IDX;
                t.XParent_TBL = s.XParent_TBL;
                t.XParent_OBJ = s.XParent_OBJ;
                t.XCreateTime = s.XCreateTime;
                t.XTime = s.XTime;
                t.XOwner = s.XOwner;
                t.XReadPrvg = s.XReadPrvg;
                t.XWritePrvg = s.XWritePrvg;
                t.XCurrent = s.XCurrent;
                t.XStatus = s.XStatus;
                // Null text fields become empty strings, so consumers of the returned items never
                // see null for DgAlias_From or DgAlias_Value.
                if (s.DgAlias_From != null)
                    t.DgAlias_From = s.DgAlias_From; else t.DgAlias_From = "";
                if (s.DgAlias_Value != null)
                    t.DgAlias_Value = s.DgAlias_Value; else t.DgAlias_Value = "";
                aList.Add(t);
            }
            return aList;
        }

        /// <summary>
        /// Builds a singly linked model chain from the collection, keeping collection order, and
        /// returns its head.
        /// </summary>
        public static DGDgAlias DgAlias_VM2MList(ObservableCollection<XDGDgAlias> aList)
        {
            // A null or empty collection returns null rather than a chain of zero nodes.
            if (aList == null || aList.Count <= 0) return null;
            DGDgAlias head = null;
            DGDgAlias prev = null;
            foreach (XDGDgAlias it in aList)
            {
                DGDgAlias t = DGDgAlias_VM2M(it);
                // The first converted node becomes the head; each later node is hung on the
                // previous node's next, so three items give head → second → third.
                if (prev == null)
                    head = t; else prev.next = t;
                prev = t;
            }
            return head;
        }
        #region DrugResearch
        /// <summary>
        /// Saves a new research record: converts the item, runs AddDB with the two flags, and
        /// returns the model converted back, so the caller sees whatever AddDB left on the model.
        /// </summary>
        public static XDGDrugResearch XDGDrugResearch_AddDB(string connectStr, XDGDrugResearch s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // ServiceError is cleared first; if the conversion or AddDB throws, the catch
                // block overwrites it with the exception message.
                ServiceError = null;
                DGDrugResearch x = DGDrugResearch_VM2M(s);
                x.AddDB(connectStr, fChild, fCheckName);
                return DGDrugResearch_M2VM(x);
            }
            catch (Exception ex)
            {
                // Failure is signalled by a null return together with a non-null ServiceError.
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same path as the add wrapper, but calls EditDB on the converted model.
        /// </summary>
        public static XDGDrugResearch XDGDrugResearch_EditDB(string connectStr, XDGDrugResearch s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugResearch x = DGDrugResearch_VM2M(s);
                x.EditDB(connectStr, fChild, fCheckName);
                return DGDrugResearch_M2VM(x);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns DeleteDB's own result. An exception also yields 0, so a 0 result is a failure
        /// only when ServiceError is non-null.
        /// </summary>
        public static int XDGDrugResearch_DeleteDB(string connectStr, XDGDrugResearch s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugResearch x = DGDrugResearch_VM2M(s);
                return x.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Loads one record by id into a fresh model, passing cLevel and maxLevel through to GetDB,
        /// and converts that single model back.
        /// </summary>
        public static XDGDrugResearch XDGDrugResearch_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugResearch s = new DGDrugResearch();
                s.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDrugResearch_M2VM(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Unlike GetDB, the loaded model is treated as the head of a chain and flattened with
        /// DGDrugResearch_M2VMList.
        /// </summary>
        public static ObservableCollection<XDGDrugResearch> XDGDrugResearch_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugResearch s = new DGDrugResearch();
                s.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDrugResearch_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads the records for a parent id and returns them as a flattened chain.
        /// </summary>
        public static ObservableCollection<XDGDrugResearch> XDGDrugResearch_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugResearch s = new DGDrugResearch();
                s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugResearch_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds a filtered SELECT over the DrugResearch table and loads the matches through
        /// GetDBbySql.
        /// </summary>
        public static ObservableCollection<XDGDrugResearch> XDGDrugResearch_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugResearch s = new DGDrugResearch();
                // The WHERE keyword is always present; each optional filter appends a condition
                // ending in AND, and the XCurrent test added last closes the clause.
                string qStr = "SELECT * from DrugResearch WHERE ";
                // Single quotes in the owner are doubled so the value stays one SQL string
                // literal, as in ab'c → 'ab''c'. Because LIKE is used, % and _ in the owner act as
                // wildcards.
                if (XOwner != null && XOwner != "")
                    qStr += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // A negative iSource, iParent or iStatus leaves that column unfiltered. For
                // example, iSource=-1, iParent=5, iStatus=-1 and iCurrent=1 give "WHERE
                // XParent_IDX = 5 AND  XCurrent = 1".
                if (iSource >= 0)
                    qStr += (" XSource_IDX = " + iSource.ToString() + " AND ");
                if (iParent >= 0)
                    qStr += (" XParent_IDX = " + iParent.ToString() + " AND ");
                if (iStatus >= 0)
                    qStr += (" XStatus = " + iStatus.ToString() + " AND ");
                // XCurrent is always filtered, even when negative, which also keeps the clause
                // from ending in a dangling AND.
                qStr += (" XCurrent = " + iCurrent.ToString());
                s.GetDBbySql(connectStr, qStr, cLevel, maxLevel);
                return DGDrugResearch_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a caller-supplied query unchanged through GetDBbySql, so the query text must fit
        /// what that method expects.
        /// </summary>
        public static ObservableCollection<XDGDrugResearch> XDGDrugResearch_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugResearch s = new DGDrugResearch();
                s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugResearch_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads one record's head form by id. Head queries use the twelve common columns listed by
        /// XDGDrugResearch_GetDBHeadFields.
        /// </summary>
        public static XDGDrugResearch XDGDrugResearch_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugResearch s = new DGDrugResearch();
                s.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDrugResearch_M2VM(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Head-form records for one parent id, flattened from the loaded chain.
        /// </summary>
        public static ObservableCollection<XDGDrugResearch> XDGDrugResearch_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugResearch s = new DGDrugResearch();
                s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugResearch_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns a fixed column list, the same list written into the SELECT in
        /// XDGDrugResearch_ListDBHead. Keep the two in step when columns change.
        /// </summary>
        public static string XDGDrugResearch_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Applies the same filter rules as XDGDrugResearch_ListDB, but selects only the head
        /// columns and loads them with GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGDrugResearch> XDGDrugResearch_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugResearch s = new DGDrugResearch();
                // The column list matches the string returned by XDGDrugResearch_GetDBHeadFields.
                string qStr = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DrugResearch WHERE ";
                if (XOwner != null && XOwner != "")
                    qStr += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    qStr += (" XSource_IDX = " + iSource.ToString() + " AND ");
                if (iParent >= 0)
                    qStr += (" XParent_IDX = " + iParent.ToString() + " AND ");
                if (iStatus >= 0)
                    qStr += (" XStatus = " + iStatus.ToString() + " AND ");
                // As in the full list, XCurrent is appended last and always applied.
                qStr += (" XCurrent = " + iCurrent.ToString());
                s.GetDBHeadbySql(connectStr, qStr, cLevel, maxLevel);
                return DGDrugResearch_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes sFilter straight to GetDBHeadbyFilter and flattens the resulting chain.
        /// </summary>
        public static ObservableCollection<XDGDrugResearch> XDGDrugResearch_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugResearch s = new DGDrugResearch();
                s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDrugResearch_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// IsDistinct and nMax are passed unchanged to GetDBHeadbyFilterX; this wrapper does not
        /// interpret them.
        /// </summary>
        public static ObservableCollection<XDGDrugResearch> XDGDrugResearch_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugResearch s = new DGDrugResearch();
                s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDrugResearch_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Hands sQuery to GetDBHeadbySqlX unchanged.
        /// </summary>
        public static ObservableCollection<XDGDrugResearch> XDGDrugResearch_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugResearch s = new DGDrugResearch();
                s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDrugResearch_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Hands the query to GetDBHeadbySql unchanged. This is the same loader
        /// XDGDrugResearch_ListDBHead uses after building its own SQL.
        /// </summary>
        public static ObservableCollection<XDGDrugResearch> XDGDrugResearch_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugResearch s = new DGDrugResearch();
                s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugResearch_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Copies an item into a new model. A null item throws NullReferenceException, which the
        /// calling wrapper catches and reports through ServiceError.
        /// </summary>
        public static DGDrugResearch DGDrugResearch_VM2M(XDGDrugResearch s)
        {
            DGDrugResearch t = new DGDrugResearch();
            t.IDX = s.IDX;
            t.XSource_IDX = s.XSource_IDX;
            t.XParent_IDX = s.XParent_IDX;
            t.XParent_TBL = s.XParent_TBL;
            t.XParent_OBJ = s.XParent_OBJ;
            // A missing XCreateTime marks the item as new. Defaults are written into the caller's
            // own item, not only into the model, so the caller sees them afterwards. XTime, the
            // privilege values, XCurrent and XStatus are overwritten even if the item already had
            // them.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            // The copy runs after the default block, so the model receives either the item's
            // values or the defaults just filled in.
            t.XCreateTime = s.XCreateTime;
            t.XTime = s.XTime;
            t.XOwner = s.XOwner;
            t.XReadPrvg = s.XReadPrvg;
            t.XWritePrvg = s.XWritePrvg;
            t.XCurrent = s.XCurrent;
            t.XStatus = s.XStatus;
            // Null text fields become empty strings in the model; non-null strings are assigned as
            // they are.
            if (s.DrugResearch_From != null)
                t.DrugResearch_From = s.DrugResearch_From; else t.DrugResearch_From = "";
            if (s.DrChem != null)
                t.DrChem = s.DrChem; else t.DrChem = "";
            if (s.DrWork != null)
                t.DrWork = s.DrWork; else t.DrWork = "";
            if (s.DrReport != null)
                t.DrReport = s.DrReport; else t.DrReport = "";
            if (s.DrReaction != null)
                t.DrReaction = s.DrReaction; else t.DrReaction = "";
            if (s.DrPictureFile != null)
                t.DrPictureFile = s.DrPictureFile; else t.DrPictureFile = "";
            if (s.DrVideoFile != null)
                t.DrVideoFile = s.DrVideoFile; else t.DrVideoFile = "";
            return t;
        }
        /// <summary>
        /// The reverse copy fills in no defaults. XCreateTime and the other header values pass
        /// through as they are, and only null text fields are turned into empty strings.
        /// </summary>
        public static XDGDrugResearch DGDrugResearch_M2VM(DGDrugResearch s)
        {
            XDGDrugResearch t = new XDGDrugResearch();
            t.IDX = s.IDX;
            t.XSource_IDX = s.XSource_IDX;
            t.XParent_IDX = s.XParent_IDX;
            t.XParent_TBL = s.XParent_TBL;
            t.XParent_OBJ = s.XParent_OBJ;
            t.XCreateTime = s.XCreateTime;
            t.XTime = s.XTime;
            t.XOwner = s.XOwner;
            t.XReadPrvg = s.XReadPrvg;
            t.XWritePrvg = s.XWritePrvg;
            t.XCurrent = s.XCurrent;
            t.XStatus = s.XStatus;
            if (s.DrugResearch_From != null)
                t.DrugResearch_From = s.DrugResearch_From; else t.DrugResearch_From = "";
            if (s.DrChem != null)
                t.DrChem = s.DrChem; else t.DrChem = "";
            if (s.DrWork != null)
                t.DrWork = s.DrWork; else t.DrWork = "";
            if (s.DrReport != null)
                t.DrReport = s.DrReport; else t.DrReport = "";
            if (s.DrReaction != null)
                t.DrReaction = s.DrReaction; else t.DrReaction = "";
            if (s.DrPictureFile != null)
                t.DrPictureFile = s.DrPictureFile; else t.DrPictureFile = "";
            if (s.DrVideoFile != null)
                t.DrVideoFile = s.DrVideoFile; else t.DrVideoFile = "";
            return t;
        }
        /// <summary>
        /// Flattens a model chain into a collection, using the same stop rule as
        /// DGDgAlias_M2VMList.
        /// </summary>
        public static ObservableCollection<XDGDrugResearch> DGDrugResearch_M2VMList(DGDrugResearch s)
        {
            if (s == null) return null;
            ObservableCollection<XDGDrugResearch> aList = new ObservableCollection<XDGDrugResearch>();
            // Stops at a null link or at the first node with a non-positive IDX. A freshly loaded
            // model that found nothing yields an empty collection if its IDX is not positive.
            for (; s != null && s.IDX > 0; s = s.next)
            {
                XDGDrugResearch t = new XDGDrugResearch();
                t.IDX = s.IDX;
                t.XSource_IDX = s.XSource_IDX;
                t.XParent_IDX = s.XParent_IDX;
                t.XParent_TBL = s.XParent_TBL;
                t.XParent_OBJ = s.XParent_OBJ;
                t.XCreateTime = s.XCreateTime;
                t.XTime = s.XTime;
                t.XOwner = s.XOwner;
                t.XReadPrvg = s.XReadPrvg;
                t.XWritePrvg = s.XWritePrvg;
                t.XCurrent = s.XCurrent;
                t.XStatus = s.XStatus;
                if (s.DrugResearch_From != null)
                    t.DrugResearch_From = s.DrugResearch_From; else t.DrugResearch_From = "";
                if (s.DrChem != null)
                    t.DrChem = s.DrChem; else t.DrChem = "";
                if (s.DrWork != null)
                    t.DrWork = s.DrWork; else t.DrWork = "";
                if (s.DrReport != null)
                    t.DrReport = s.DrReport; else t.DrReport = "";
                if (s.DrReaction != null)
                    t.DrReaction = s.DrReaction; else t.DrReaction = "";
                if (s.DrPictureFile != null)
                    t.DrPictureFile = s.DrPictureFile; else t.DrPictureFile = "";
                if (s.DrVideoFile != null)
                    t.DrVideoFile = s.DrVideoFile; else t.DrVideoFile = "";
                aList.Add(t);
            }
            return aList;
        }

        /// <summary>
        /// Builds a research model chain in collection order through DGDrugResearch_VM2M. Each item
        /// therefore gets the new-record defaults when its XCreateTime is null.
        /// </summary>
        public static DGDrugResearch DrugResearch_VM2MList(ObservableCollection<XDGDrugResearch> aList)
        {
            // A null or empty collection returns null.
            if (aList == null || aList.Count <= 0) return null;
            DGDrugResearch head = null;
            DGDrugResearch prev = null;
            foreach (XDGDrugResearch it in aList)
            {
                DGDrugResearch t = DGDrugResearch_VM2M(it);
                // The head is taken from the first item, and each later model is linked from the
                // previous one.
                if (prev == null)
                    head = t; else prev.next = t;
                prev = t;
            }
            return head;
        }
        #endregion DrugResearch
        #region DrugAssDrug
        /// <summary>
        /// Adds an associated-drug record by converting with DGDrugAssDrug_VM2M, calling AddDB, and
        /// returning the model converted back after the call.
        /// </summary>
        public static XDGDrugAssDrug XDGDrugAssDrug_AddDB(string connectStr, XDGDrugAssDrug s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug x = DGDrugAssDrug_VM2M(s);
                x.AddDB(connectStr, fChild, fCheckName);
                return DGDrugAssDrug_M2VM(x);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Edits through EditDB with the same conversion and error handling as the add wrapper.
        /// </summary>
        public static XDGDrugAssDrug XDGDrugAssDrug_EditDB(string connectStr, XDGDrugAssDrug s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug x = DGDrugAssDrug_VM2M(s);
                x.EditDB(connectStr, fChild, fCheckName);
                return DGDrugAssDrug_M2VM(x);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// As with research records, 0 is returned both for a 0 result from DeleteDB and for an
        /// exception; ServiceError distinguishes them.
        /// </summary>
        public static int XDGDrugAssDrug_DeleteDB(string connectStr, XDGDrugAssDrug s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug x = DGDrugAssDrug_VM2M(s);
                return x.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Single record by id, converted back with DGDrugAssDrug_M2VM.
        /// </summary>
        public static XDGDrugAssDrug XDGDrugAssDrug_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug s = new DGDrugAssDrug();
                s.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDrugAssDrug_M2VM(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// The record loaded by GetDBx is treated as the head of a chain and flattened into a
        /// collection.
        /// </summary>
        public static ObservableCollection<XDGDrugAssDrug> XDGDrugAssDrug_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug s = new DGDrugAssDrug();
                s.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDrugAssDrug_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Records for one parent id, flattened into a collection.
        /// </summary>
        public static ObservableCollection<XDGDrugAssDrug> XDGDrugAssDrug_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug s = new DGDrugAssDrug();
                s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugAssDrug_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Uses the filter rules of the research list: the owner is matched with LIKE after
        /// doubling quotes, negative source, parent and status are skipped, and XCurrent is always
        /// applied.
        /// </summary>
        public static ObservableCollection<XDGDrugAssDrug> XDGDrugAssDrug_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug s = new DGDrugAssDrug();
                // Queries the DrugAssDrug table with all columns.
                string qStr = "SELECT * from DrugAssDrug WHERE ";
                if (XOwner != null && XOwner != "")
                    qStr += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    qStr += (" XSource_IDX = " + iSource.ToString() + " AND ");
                if (iParent >= 0)
                    qStr += (" XParent_IDX = " + iParent.ToString() + " AND ");
                if (iStatus >= 0)
                    qStr += (" XStatus = " + iStatus.ToString() + " AND ");
                // Appended last so the WHERE clause ends on a condition rather than on AND.
                qStr += (" XCurrent = " + iCurrent.ToString());
                s.GetDBbySql(connectStr, qStr, cLevel, maxLevel);
                return DGDrugAssDrug_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs the caller's query unchanged and returns the flattened chain.
        /// </summary>
        public static ObservableCollection<XDGDrugAssDrug> XDGDrugAssDrug_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug s = new DGDrugAssDrug();
                s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugAssDrug_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Searches by sValue with source and parent filters passed to FindByDaName. Unlike the
        /// other loaders, it takes no cLevel or maxLevel.
        /// </summary>
        public static ObservableCollection<XDGDrugAssDrug> XDGDrugAssDrug_FindByDaName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug s = new DGDrugAssDrug();
                s.FindByDaName(connectStr, sValue, iSource, iParent);
                return DGDrugAssDrug_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Head form of one associated-drug record by id.
        /// </summary>
        public static XDGDrugAssDrug XDGDrugAssDrug_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug s = new DGDrugAssDrug();
                s.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDrugAssDrug_M2VM(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Head-form records for a parent id.
        /// </summary>
        public static ObservableCollection<XDGDrugAssDrug> XDGDrugAssDrug_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug s = new DGDrugAssDrug();
                s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugAssDrug_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// This head list has DaName added after the twelve common columns, so associated-drug head
        /// results carry that name.
        /// </summary>
        public static string XDGDrugAssDrug_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,DaName";
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same filters as XDGDrugAssDrug_ListDB, but selects the head columns including DaName and
        /// loads them through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGDrugAssDrug> XDGDrugAssDrug_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug s = new DGDrugAssDrug();
                // The column list must stay identical to the one returned by
                // XDGDrugAssDrug_GetDBHeadFields.
                string qStr = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,DaName from DrugAssDrug WHERE ";
                if (XOwner != null && XOwner != "")
                    qStr += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    qStr += (" XSource_IDX = " + iSource.ToString() + " AND ");
                if (iParent >= 0)
                    qStr += (" XParent_IDX = " + iParent.ToString() + " AND ");
                if (iStatus >= 0)
                    qStr += (" XStatus = " + iStatus.ToString() + " AND ");
                qStr += (" XCurrent = " + iCurrent.ToString());
                s.GetDBHeadbySql(connectStr, qStr, cLevel, maxLevel);
                return DGDrugAssDrug_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes the filter string unchanged to GetDBHeadbyFilter.
        /// </summary>
        public static ObservableCollection<XDGDrugAssDrug> XDGDrugAssDrug_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug s = new DGDrugAssDrug();
                s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDrugAssDrug_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// IsDistinct and nMax go unchanged to GetDBHeadbyFilterX; any limit or DISTINCT handling
        /// happens there.
        /// </summary>
        public static ObservableCollection<XDGDrugAssDrug> XDGDrugAssDrug_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug s = new DGDrugAssDrug();
                s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDrugAssDrug_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes sQuery unchanged to GetDBHeadbySqlX and flattens the returned chain.
        /// </summary>
        public static ObservableCollection<XDGDrugAssDrug> XDGDrugAssDrug_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug s = new DGDrugAssDrug();
                s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDrugAssDrug_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a caller-built head query through GetDBHeadbySql, the same loader
        /// XDGDrugAssDrug_ListDBHead uses.
        /// </summary>
        public static ObservableCollection<XDGDrugAssDrug> XDGDrugAssDrug_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugAssDrug s = new DGDrugAssDrug();
                s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugAssDrug_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion DrugAssDrug
    }
}
