/*
 * Exposes static wrappers for reading and writing PrescribeExplain, PrescribeMakeNote and
 * PrescribeCompare records through Com.Torvilio.Prescribe entity classes, and converts between
 * those entities and the X-prefixed types handed back to callers. Each wrapper creates or converts
 * an entity, calls one of its database methods with the connection string, then turns the result
 * into a single object or an ObservableCollection. A collection is built from the chain of
 * entities that starts at that instance and is linked through next. The List methods build a WHERE
 * clause from optional filters, where a negative number or an empty owner drops that condition.
 * Every wrapper clears ServiceError first; on an exception it stores the message there, writes it
 * to the console and returns null or 0 instead of throwing.
 */
using System;
using System.Linq;
namespace Com.Torvilio.Prescribe_WCF
{
    public partial class Prescribe_WCF
    {
        /// <summary>
        /// Lists PrescribeExplain rows using only the twelve columns named in the SELECT, so ExTag
        /// and ExPresExplain are not part of the query; the M2VMList step turns them into empty
        /// strings when the entity leaves them null.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeExplain> XPBPrescribeExplain_ListDBHead(string connectStr
            , string XOwner, int iSource, int iParent, int iCurrent, int iStatus
            , int cLevel, int maxLevel
            , out string ServiceError)
        {
            try
            {
                // An out parameter must be assigned on every path, so it is set before anything
                // can throw; null here is what tells the caller the call succeeded.
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeExplain aPBPrescribeExplain = new Com.Torvilio.Prescribe.PBPrescribeExplain();
                // The text ends in "WHERE " but is always completed by the XCurrent condition
                // added last, so the statement stays valid even when no optional filter applies.
                string sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PrescribeExplain WHERE ";
                // A null or empty owner skips this filter. Single quotes are doubled so the value
                // stays inside its literal, and because the match uses LIKE, any % or _ in the
                // value acts as a wildcard.
                if (XOwner != null && XOwner != "")
                    sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // A negative iSource switches this filter off, while 0 and positive values are
                // matched exactly; the trailing AND leaves room for the next condition.
                if (iSource >= 0)
                    sql = sql + " XSource_IDX = " + iSource + " AND ";
                // Follows the same rule as iSource: a negative iParent means any parent.
                if (iParent >= 0)
                    sql = sql + " XParent_IDX = " + iParent + " AND ";
                // Follows the same rule again: a negative iStatus means any status.
                if (iStatus >= 0)
                    sql = sql + " XStatus = " + iStatus + " AND ";
                // Unlike the other filters, XCurrent is always added, so a negative iCurrent
                // matches XCurrent = -1 rather than acting as "any". Example: XOwner "a'b",
                // iSource -1, iParent 5, iStatus -1, iCurrent 1 builds WHERE XOwner like 'a''b'
                // AND XParent_IDX = 5 AND XCurrent = 1.
                sql = sql + " XCurrent = " + iCurrent;
                // The query is run on the fresh entity, which afterwards serves as the head of the
                // chain that PBPrescribeExplain_M2VMList walks.
                aPBPrescribeExplain.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
                return PBPrescribeExplain_M2VMList(aPBPrescribeExplain);
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; the caller must check ServiceError to tell a
                // failure apart from an empty result.
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                // A null return means an exception occurred, while an empty collection means the
                // chain held no node with a positive IDX.
                return null;
            }
        }
        /// <summary>
        /// Forwards sFilter to the entity's GetDBHeadbyFilter as given; this method adds no quoting
        /// or checks of its own.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeExplain> XPBPrescribeExplain_GetDBHeadbyFilter(string connectStr
            , string sFilter
            , int cLevel, int maxLevel
            , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeExplain aPBPrescribeExplain = new Com.Torvilio.Prescribe.PBPrescribeExplain();
                aPBPrescribeExplain.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return PBPrescribeExplain_M2VMList(aPBPrescribeExplain);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// IsDistinct and nMax are passed through unchanged, and how they shape the query is
        /// decided by GetDBHeadbyFilterX.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeExplain> XPBPrescribeExplain_GetDBHeadbyFilterX(string connectStr
            , string sFilter, bool IsDistinct, int nMax
            , int cLevel, int maxLevel
            , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeExplain aPBPrescribeExplain = new Com.Torvilio.Prescribe.PBPrescribeExplain();
                aPBPrescribeExplain.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return PBPrescribeExplain_M2VMList(aPBPrescribeExplain);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards a complete query string to GetDBHeadbySqlX and converts the resulting chain the
        /// same way as the other list wrappers.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeExplain> XPBPrescribeExplain_GetDBHeadbySqlX(string connectStr
            , string sQuery
            , int cLevel, int maxLevel
            , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeExplain aPBPrescribeExplain = new Com.Torvilio.Prescribe.PBPrescribeExplain();
                aPBPrescribeExplain.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return PBPrescribeExplain_M2VMList(aPBPrescribeExplain);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Calls the same GetDBHeadbySql as XPBPrescribeExplain_ListDBHead, so passing it the SQL
        /// that ListDBHead builds gives the same result.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeExplain> XPBPrescribeExplain_GetDBHeadbySql(string connectStr
            , string myQuery
            , int cLevel, int maxLevel
            , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeExplain aPBPrescribeExplain = new Com.Torvilio.Prescribe.PBPrescribeExplain();
                aPBPrescribeExplain.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeExplain_M2VMList(aPBPrescribeExplain);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a new entity from an XPBPrescribeExplain by copying it field by field; next is
        /// not set here, and PBPrescribeExplain_VM2MList does the linking.
        /// </summary>
        public static Com.Torvilio.Prescribe.PBPrescribeExplain PBPrescribeExplain_VM2M(XPBPrescribeExplain s)
        {
            Com.Torvilio.Prescribe.PBPrescribeExplain d = new Com.Torvilio.Prescribe.PBPrescribeExplain();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            // When XCreateTime is null, the defaults are written into s itself and not only into
            // d. The caller's object therefore changes as a side effect, and a second conversion
            // of the same object skips this block.
            if (s.XCreateTime == null)
            {
                // XCreateTime and XTime come from two separate reads of DateTime.Now, so they can
                // differ by a few ticks.
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            // The copying happens after the defaulting step, so d receives either the caller's
            // values or the defaults just written into s.
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            // Null strings become "", so d never carries a null ExTag or ExPresExplain; M2VM
            // applies the same rule, so a round trip turns null into "".
            if (s.ExTag != null) d.ExTag = s.ExTag; else d.ExTag = "";
            if (s.ExPresExplain != null) d.ExPresExplain = s.ExPresExplain; else d.ExPresExplain = "";
            return d;
        }
        /// <summary>
        /// Copies the fields of one entity only and ignores next; a chain of results needs
        /// PBPrescribeExplain_M2VMList instead.
        /// </summary>
        public static XPBPrescribeExplain PBPrescribeExplain_M2VM(Com.Torvilio.Prescribe.PBPrescribeExplain s)
        {
            XPBPrescribeExplain d = new XPBPrescribeExplain();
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
            if (s.ExTag != null) d.ExTag = s.ExTag; else d.ExTag = "";
            if (s.ExPresExplain != null) d.ExPresExplain = s.ExPresExplain; else d.ExPresExplain = "";

            return d;
        }
        /// <summary>
        /// Walks the entity chain from s through next and adds one XPBPrescribeExplain for each
        /// node until the walk stops.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeExplain> PBPrescribeExplain_M2VMList(Com.Torvilio.Prescribe.PBPrescribeExplain s)
        {
            // A null head gives null, while a head with IDX 0 or less gives an empty collection,
            // so callers see two different "no data" results.
            if (s == null) return null;
            System.Collections.ObjectModel.ObservableCollection<XPBPrescribeExplain> sList = new System.Collections.ObjectModel.ObservableCollection<XPBPrescribeExplain>();
            // The walk stops at the first node whose IDX is not positive, even if later nodes
            // exist. Example: a chain with IDX 7, 9, 0, 12 yields two items, 7 and 9.
            while (s != null && s.IDX > 0)
            {
                XPBPrescribeExplain d = new XPBPrescribeExplain();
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
                // The same null-to-empty rule as in M2VM is applied to every item in the list.
                if (s.ExTag != null) d.ExTag = s.ExTag; else d.ExTag = "";
                if (s.ExPresExplain != null) d.ExPresExplain = s.ExPresExplain; else d.ExPresExplain = "";

                sList.Add(d);
                // Moving to next is what ends the loop when the chain runs out; a chain that loops
                // back on itself would never end.
                s = s.next;
            }
            return sList;
        }
        /// <summary>
        /// Rebuilds a linked entity chain in list order and returns its head; e always points at
        /// the current tail, so each append takes a single step.
        /// </summary>
        public static Com.Torvilio.Prescribe.PBPrescribeExplain PBPrescribeExplain_VM2MList(System.Collections.ObjectModel.ObservableCollection<XPBPrescribeExplain> aList)
        {
            // A null or empty list gives null rather than an entity with IDX 0.
            if (aList == null || aList.Count <= 0) return null;
            Com.Torvilio.Prescribe.PBPrescribeExplain bList = null, e = null;
            foreach (XPBPrescribeExplain s in aList)
            {
                // Each element goes through PBPrescribeExplain_VM2M, so any element in aList with
                // a null XCreateTime receives the defaults in place.
                Com.Torvilio.Prescribe.PBPrescribeExplain d = PBPrescribeExplain_VM2M(s);
                // The first converted node becomes the head, and each later node is hung on the
                // previous tail's next. Example: A, B, C gives A.next = B and B.next = C, and
                // C.next keeps whatever the new entity started with.
                if (bList == null) bList = d; else e.next = d;
                e = d;
            }
            return bList;
        }
        









        /// <summary>
        /// Converts s0 with PBPrescribeMakeNote_VM2M, calls AddDB with fChild and fCheckName, and
        /// returns a fresh XPBPrescribeMakeNote built from d.
        /// </summary>
        public static XPBPrescribeMakeNote XPBPrescribeMakeNote_AddDB(string connectStr
            , XPBPrescribeMakeNote s0, bool fChild, bool fCheckName  
            , out string ServiceError)
        {
            try
            {
                ServiceError = null; 
                // The conversion fills in defaults on s0 itself when its XCreateTime is null.
                Com.Torvilio.Prescribe.PBPrescribeMakeNote d = PBPrescribeMakeNote_VM2M(s0) ;
                d.AddDB(connectStr, fChild, fCheckName);
                // The result reflects whatever AddDB left in d, not s0; s0 only picks up the
                // defaults written during conversion.
                return PBPrescribeMakeNote_M2VM(d);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        
        /// <summary>
        /// Has the same shape as XPBPrescribeMakeNote_AddDB but calls EditDB, and the returned
        /// object likewise reflects d after the call.
        /// </summary>
        public static XPBPrescribeMakeNote XPBPrescribeMakeNote_EditDB(string connectStr
            , XPBPrescribeMakeNote s0, bool fChild, bool fCheckName  
            , out string ServiceError)
        {
            try
            {
                ServiceError = null; 
                Com.Torvilio.Prescribe.PBPrescribeMakeNote d = PBPrescribeMakeNote_VM2M(s0) ;
                d.EditDB(connectStr, fChild, fCheckName);
                return PBPrescribeMakeNote_M2VM(d);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        
        /// <summary>
        /// Returns the integer that DeleteDB gives back. The catch returns 0 as well, so a non-null
        /// ServiceError is the only sign that separates a failure from a 0 result.
        /// </summary>
        public static int XPBPrescribeMakeNote_DeleteDB(string connectStr
           , XPBPrescribeMakeNote s0, bool fChild 
           , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeMakeNote d = PBPrescribeMakeNote_VM2M(s0) ;
                return d.DeleteDB(connectStr, fChild) ;
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        
        /// <summary>
        /// Loads one record by iID into a fresh entity. Because PBPrescribeMakeNote_M2VM always
        /// builds a new object, the result is null only when an exception occurs, even if nothing
        /// was loaded.
        /// </summary>
        public static XPBPrescribeMakeNote XPBPrescribeMakeNote_GetDB(string connectStr,
                  int iID, int cLevel, int maxLevel
             , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeMakeNote d = new Com.Torvilio.Prescribe.PBPrescribeMakeNote();
                d.GetDB(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeMakeNote_M2VM(d);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        
        /// <summary>
        /// GetDBx fills d as the head of a chain, and PBPrescribeMakeNote_M2VMList turns that chain
        /// into the collection returned.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeMakeNote> XPBPrescribeMakeNote_GetDBx(string connectStr,
                  int IDX , int cLevel, int maxLevel
             , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeMakeNote d = new Com.Torvilio.Prescribe.PBPrescribeMakeNote();
                d.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return PBPrescribeMakeNote_M2VMList(d);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        
        /// <summary>
        /// Looks up records by parent iPar and converts the chain left in d, stopping at the first
        /// node whose IDX is not positive.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeMakeNote> XPBPrescribeMakeNote_GetDBbyPar(string connectStr,
                  int iPar , int cLevel, int maxLevel
             , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeMakeNote d = new Com.Torvilio.Prescribe.PBPrescribeMakeNote();
                d.GetDBbyPar ( connectStr, iPar , cLevel, maxLevel);
                return PBPrescribeMakeNote_M2VMList(d);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds its WHERE clause with the same filter rules as XPBPrescribeExplain_ListDBHead,
        /// but selects all columns and runs the query through GetDBbySql.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeMakeNote> XPBPrescribeMakeNote_ListDB(string connectStr
            , string XOwner, int iSource, int iParent, int iCurrent, int iStatus
            , int cLevel, int maxLevel
            , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeMakeNote aPBPrescribeMakeNote = new Com.Torvilio.Prescribe.PBPrescribeMakeNote();
                string sql = "SELECT * from PrescribeMakeNote WHERE ";
                if (XOwner != null && XOwner != "")
                    sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    sql = sql + " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    sql = sql + " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    sql = sql + " XStatus = " + iStatus + " AND ";
                // XCurrent is always compared here too, so a negative iCurrent matches XCurrent =
                // -1 rather than every row.
                sql = sql + " XCurrent = " + iCurrent;
                aPBPrescribeMakeNote.GetDBbySql(connectStr, sql, cLevel, maxLevel);
                return PBPrescribeMakeNote_M2VMList(aPBPrescribeMakeNote);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a caller-supplied full query through GetDBbySql and converts the chain it leaves.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeMakeNote> XPBPrescribeMakeNote_GetDBbySql(string connectStr
            , string myQuery
            , int cLevel, int maxLevel
            , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeMakeNote aPBPrescribeMakeNote = new Com.Torvilio.Prescribe.PBPrescribeMakeNote();
                aPBPrescribeMakeNote.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeMakeNote_M2VMList(aPBPrescribeMakeNote);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        // GetDBHead 的方法
        public static XPBPrescribeMakeNote XPBPrescribeMakeNote_GetDBHead(string connectStr,
                  int iID, int cLevel, int maxLevel
             , out string ServiceError)
        {
            // Has the same shape as XPBPrescribeMakeNote_GetDB but calls GetDBHead, and returns
            // one converted object even when nothing was loaded.
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeMakeNote d = new Com.Torvilio.Prescribe.PBPrescribeMakeNote();
                d.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeMakeNote_M2VM(d);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        // GetDBHead 的方法
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeMakeNote> XPBPrescribeMakeNote_GetDBHeadbyPar(string connectStr,
                  int iPar, int cLevel, int maxLevel
             , out string ServiceError)
        {
            // Follows the parent-based lookup of XPBPrescribeMakeNote_GetDBbyPar but calls
            // GetDBHeadbyPar, and converts the chain headed by d.
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeMakeNote d = new Com.Torvilio.Prescribe.PBPrescribeMakeNote();
                d.GetDBHeadbyPar ( connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeMakeNote_M2VMList(d);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns a fixed column list that matches the SELECT in XPBPrescribeMakeNote_ListDBHead,
        /// so if one changes, the other has to change with it.
        /// </summary>
        public static System.String XPBPrescribeMakeNote_GetDBHeadFields( out string ServiceError)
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
        /// Matches XPBPrescribeMakeNote_ListDB except that it selects only the columns listed in
        /// GetDBHeadFields and calls GetDBHeadbySql.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeMakeNote> XPBPrescribeMakeNote_ListDBHead(string connectStr
            , string XOwner, int iSource, int iParent, int iCurrent, int iStatus 
            , int cLevel, int maxLevel
            , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeMakeNote aPBPrescribeMakeNote = new Com.Torvilio.Prescribe.PBPrescribeMakeNote();
                string sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PrescribeMakeNote WHERE ";
                if (XOwner != null && XOwner != "")
                    sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    sql = sql + " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    sql = sql + " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    sql = sql + " XStatus = " + iStatus + " AND ";
                // As in the other list builders, this condition is always present and is what
                // closes the final AND.
                sql = sql + " XCurrent = " + iCurrent;
                aPBPrescribeMakeNote.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
                return PBPrescribeMakeNote_M2VMList(aPBPrescribeMakeNote);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        
        /// <summary>
        /// Passes sFilter unchanged to GetDBHeadbyFilter; any quoting inside the filter is left to
        /// the caller.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeMakeNote> XPBPrescribeMakeNote_GetDBHeadbyFilter(string connectStr
            , string sFilter 
            , int cLevel, int maxLevel
            , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeMakeNote aPBPrescribeMakeNote = new Com.Torvilio.Prescribe.PBPrescribeMakeNote();
                aPBPrescribeMakeNote.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return PBPrescribeMakeNote_M2VMList(aPBPrescribeMakeNote);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        
        /// <summary>
        /// Forwards IsDistinct and nMax along with the filter to GetDBHeadbyFilterX.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeMakeNote> XPBPrescribeMakeNote_GetDBHeadbyFilterX(string connectStr
            , string sFilter, bool IsDistinct, int nMax
            , int cLevel, int maxLevel
            , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeMakeNote aPBPrescribeMakeNote = new Com.Torvilio.Prescribe.PBPrescribeMakeNote();
                aPBPrescribeMakeNote.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return PBPrescribeMakeNote_M2VMList(aPBPrescribeMakeNote);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        
        /// <summary>
        /// Forwards a full query string to GetDBHeadbySqlX.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeMakeNote> XPBPrescribeMakeNote_GetDBHeadbySqlX(string connectStr
            , string sQuery 
            , int cLevel, int maxLevel
            , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeMakeNote aPBPrescribeMakeNote = new Com.Torvilio.Prescribe.PBPrescribeMakeNote();
                aPBPrescribeMakeNote.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return PBPrescribeMakeNote_M2VMList(aPBPrescribeMakeNote);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        
        /// <summary>
        /// Forwards a full query string to GetDBHeadbySql, the same method
        /// XPBPrescribeMakeNote_ListDBHead uses.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeMakeNote> XPBPrescribeMakeNote_GetDBHeadbySql(string connectStr
            , string myQuery
            , int cLevel, int maxLevel
            , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeMakeNote aPBPrescribeMakeNote = new Com.Torvilio.Prescribe.PBPrescribeMakeNote();
                aPBPrescribeMakeNote.GetDBHeadbySql( connectStr, myQuery  , cLevel, maxLevel);
                return PBPrescribeMakeNote_M2VMList(aPBPrescribeMakeNote);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Copies an XPBPrescribeMakeNote into a new entity field by field and leaves next unset.
        /// </summary>
        public static Com.Torvilio.Prescribe.PBPrescribeMakeNote PBPrescribeMakeNote_VM2M(XPBPrescribeMakeNote s)
        {
            Com.Torvilio.Prescribe.PBPrescribeMakeNote d = new Com.Torvilio.Prescribe.PBPrescribeMakeNote();
            d.IDX = s.IDX;    
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            // When XCreateTime is null, the same defaults as for PrescribeExplain are written into
            // the caller's object s before copying, with XCreateTime and XTime coming from two
            // separate clock reads.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = System.DateTime.Now;
                s.XTime = System.DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            // A null MaTag or MaMakeNote becomes "", so the entity never carries null in these two
            // fields.
            if (s.MaTag != null) d.MaTag = s.MaTag; else d.MaTag = ""; 
            if (s.MaMakeNote != null) d.MaMakeNote = s.MaMakeNote; else d.MaMakeNote = ""; 
            return d;
        }
        
        /// <summary>
        /// Converts a single entity and ignores next; null MaTag and MaMakeNote come out as "".
        /// </summary>
        public static XPBPrescribeMakeNote PBPrescribeMakeNote_M2VM(Com.Torvilio.Prescribe.PBPrescribeMakeNote s)
        {
            XPBPrescribeMakeNote d = new XPBPrescribeMakeNote();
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
            if (s.MaTag != null) d.MaTag = s.MaTag; else d.MaTag = ""; 
            if (s.MaMakeNote != null) d.MaMakeNote = s.MaMakeNote; else d.MaMakeNote = ""; 
            
            return d;
        }
        /// <summary>
        /// Walks from s through next, adding one converted item for each node with a positive IDX.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeMakeNote> PBPrescribeMakeNote_M2VMList(Com.Torvilio.Prescribe.PBPrescribeMakeNote s)
        {
            if (s == null) return null;
            System.Collections.ObjectModel.ObservableCollection<XPBPrescribeMakeNote> sList = new System.Collections.ObjectModel.ObservableCollection<XPBPrescribeMakeNote>();
            // A head with IDX 0 or less gives an empty collection, and the walk ends at the first
            // node whose IDX is not positive.
            while (s != null && s.IDX > 0)
            {
                XPBPrescribeMakeNote d = new XPBPrescribeMakeNote();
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
                if (s.MaTag != null) d.MaTag = s.MaTag; else d.MaTag = ""; 
                if (s.MaMakeNote != null) d.MaMakeNote = s.MaMakeNote; else d.MaMakeNote = ""; 
                    
                sList.Add(d);
                s = s.next;
            }
            return sList;
        } 
        /// <summary>
        /// Links the converted elements in list order and returns the head, or null for a null or
        /// empty list.
        /// </summary>
        public static Com.Torvilio.Prescribe.PBPrescribeMakeNote PBPrescribeMakeNote_VM2MList(System.Collections.ObjectModel.ObservableCollection<XPBPrescribeMakeNote> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            Com.Torvilio.Prescribe.PBPrescribeMakeNote bList = null, e = null;
            foreach (XPBPrescribeMakeNote s in aList)
            {
                // Conversion through PBPrescribeMakeNote_VM2M defaults any element of aList whose
                // XCreateTime is null.
                Com.Torvilio.Prescribe.PBPrescribeMakeNote d = PBPrescribeMakeNote_VM2M(s);
                // The first node becomes the head, and each later one is attached to the previous
                // tail's next.
                if (bList == null) bList = d; else e.next = d;
                e = d;
            }
            return bList;
        } 


        














        /// <summary>
        /// Converts s0, calls AddDB with fChild and fCheckName, and returns the converted entity as
        /// it stands after the call, following the MakeNote pattern.
        /// </summary>
        public static XPBPrescribeCompare XPBPrescribeCompare_AddDB(string connectStr
            , XPBPrescribeCompare s0, bool fChild, bool fCheckName  
            , out string ServiceError)
        {
            try
            {
                ServiceError = null; 
                Com.Torvilio.Prescribe.PBPrescribeCompare d = PBPrescribeCompare_VM2M(s0) ;
                d.AddDB(connectStr, fChild, fCheckName);
                return PBPrescribeCompare_M2VM(d);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        
        /// <summary>
        /// Converts s0, calls EditDB, and returns the state d holds afterwards rather than s0.
        /// </summary>
        public static XPBPrescribeCompare XPBPrescribeCompare_EditDB(string connectStr
            , XPBPrescribeCompare s0, bool fChild, bool fCheckName  
            , out string ServiceError)
        {
            try
            {
                ServiceError = null; 
                Com.Torvilio.Prescribe.PBPrescribeCompare d = PBPrescribeCompare_VM2M(s0) ;
                d.EditDB(connectStr, fChild, fCheckName);
                return PBPrescribeCompare_M2VM(d);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        
        /// <summary>
        /// Returns DeleteDB's integer, or 0 after an exception, so ServiceError is what separates a
        /// failure from a 0 result.
        /// </summary>
        public static int XPBPrescribeCompare_DeleteDB(string connectStr
           , XPBPrescribeCompare s0, bool fChild 
           , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeCompare d = PBPrescribeCompare_VM2M(s0) ;
                return d.DeleteDB(connectStr, fChild) ;
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        
        /// <summary>
        /// Loads one PrescribeCompare record by iID and returns a converted object; it returns null
        /// only when an exception occurs.
        /// </summary>
        public static XPBPrescribeCompare XPBPrescribeCompare_GetDB(string connectStr,
                  int iID, int cLevel, int maxLevel
             , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeCompare d = new Com.Torvilio.Prescribe.PBPrescribeCompare();
                d.GetDB(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeCompare_M2VM(d);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        
        /// <summary>
        /// GetDBx leaves a chain headed by d, which PBPrescribeCompare_M2VMList turns into the
        /// collection returned.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeCompare> XPBPrescribeCompare_GetDBx(string connectStr,
                  int IDX , int cLevel, int maxLevel
             , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeCompare d = new Com.Torvilio.Prescribe.PBPrescribeCompare();
                d.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return PBPrescribeCompare_M2VMList(d);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        
        /// <summary>
        /// Looks up records by parent iPar and returns the converted chain.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeCompare> XPBPrescribeCompare_GetDBbyPar(string connectStr,
                  int iPar , int cLevel, int maxLevel
             , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeCompare d = new Com.Torvilio.Prescribe.PBPrescribeCompare();
                d.GetDBbyPar ( connectStr, iPar , cLevel, maxLevel);
                return PBPrescribeCompare_M2VMList(d);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Applies the same filter rules as the other List methods against PrescribeCompare,
        /// selecting all columns and running the query through GetDBbySql.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeCompare> XPBPrescribeCompare_ListDB(string connectStr
            , string XOwner, int iSource, int iParent, int iCurrent, int iStatus
            , int cLevel, int maxLevel
            , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeCompare aPBPrescribeCompare = new Com.Torvilio.Prescribe.PBPrescribeCompare();
                string sql = "SELECT * from PrescribeCompare WHERE ";
                // A null or empty owner skips this filter. Quotes are doubled, and LIKE treats %
                // and _ in the value as wildcards.
                if (XOwner != null && XOwner != "")
                    sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    sql = sql + " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    sql = sql + " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    sql = sql + " XStatus = " + iStatus + " AND ";
                // Always added, which is why every optional clause above can end in AND.
                sql = sql + " XCurrent = " + iCurrent;
                aPBPrescribeCompare.GetDBbySql(connectStr, sql, cLevel, maxLevel);
                return PBPrescribeCompare_M2VMList(aPBPrescribeCompare);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a caller-supplied full query through GetDBbySql and converts the resulting chain.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeCompare> XPBPrescribeCompare_GetDBbySql(string connectStr
            , string myQuery
            , int cLevel, int maxLevel
            , out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeCompare aPBPrescribeCompare = new Com.Torvilio.Prescribe.PBPrescribeCompare();
                aPBPrescribeCompare.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeCompare_M2VMList(aPBPrescribeCompare);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        // GetDBHead 的方法
        public static XPBPrescribeCompare XPBPrescribeCompare_GetDBHead(string connectStr,
                  int iID, int cLevel, int maxLevel
             , out string ServiceError)
        {
            // Has the same shape as XPBPrescribeCompare_GetDB but calls GetDBHead.
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeCompare d = new Com.Torvilio.Prescribe.PBPrescribeCompare();
                d.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeCompare_M2VM(d);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        // GetDBHead 的方法
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeCompare> XPBPrescribeCompare_GetDBHeadbyPar(string connectStr,
                  int iPar, int cLevel, int maxLevel
             , out string ServiceError)
        {
            // Calls GetDBHeadbyPar for parent iPar and converts the chain left in d, stopping at
            // the first node whose IDX is not positive.
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeCompare d = new Com.Torvilio.Prescribe.PBPrescribeCompare();
                d.GetDBHeadbyPar ( connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeCompare_M2VMList(d);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
    }
}
