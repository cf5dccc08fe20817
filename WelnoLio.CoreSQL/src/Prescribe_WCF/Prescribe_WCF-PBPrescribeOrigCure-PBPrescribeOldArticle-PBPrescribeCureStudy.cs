/*
 * Exposes static service methods that move three record kinds between a database and the objects
 * the service returns: PBPrescribeOrigCure, PBPrescribeOldArticle and PBPrescribeCureStudy. The
 * data-facing objects are the PB types and the returned objects are the X-prefixed types. Each
 * wrapper creates or converts a PB object, calls one of its DB methods (GetDB, GetDBbySql, AddDB,
 * EditDB, DeleteDB and similar), then copies the result into the returned type. Query results
 * arrive as a chain linked through next, and the M2VMList helpers flatten that chain into an
 * ObservableCollection. Errors never propagate: every DB wrapper reports them through its
 * ServiceError out parameter and returns null or 0.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Collections.ObjectModel;

using Com.Torvilio.Prescribe;

namespace Com.Torvilio.Prescribe_WCF
{
    public partial class Prescribe_WCF
    {
        // 所有原方处方列表  by DbList 本方则按执筆者，服务地址
        public static ObservableCollection<XPBPrescribeOrigCure> XPBPrescribeOrigCure_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            // Every DB wrapper in this file uses this shape: set ServiceError to null, do the
            // work, and on any exception put the message in ServiceError, print it to the console
            // and return null. Callers therefore check ServiceError, not only the return value, to
            // tell a failure from an empty result.
            try
            {
                // An out parameter must be assigned on every path. Setting it first also means a
                // null ServiceError tells the caller the call succeeded.
                ServiceError = null;
                PBPrescribeOrigCure aobjDB = new PBPrescribeOrigCure();
                // The WHERE clause is built so that each optional filter ends in " AND ". This is
                // why the XCurrent test, which is always appended last, must stay unconditional:
                // it closes the dangling AND.
                String sQuery = "SELECT * from PrescribeOrigCure WHERE ";
                // A null or empty XOwner adds no owner filter. Otherwise every single quote is
                // doubled so the value stays inside the SQL string literal. Because the comparison
                // is LIKE, any % or _ in XOwner acts as a pattern wildcard.
                if (XOwner != null && XOwner != "")
                    sQuery = sQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // A negative iSource, iParent or iStatus means "do not filter on this column". A
                // value of 0 is still applied as an equality test.
                if (iSource >= 0)
                    sQuery = sQuery + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    sQuery = sQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    sQuery = sQuery + " XStatus = " + iStatus.ToString() + " AND ";
                // Worked example: XOwner "ab'c", iSource -1, iParent 5, iStatus -1 and iCurrent 1
                // produce the clause "XOwner like 'ab''c' AND XParent_IDX = 5 AND XCurrent = 1",
                // with the extra spaces the concatenation adds. A negative iCurrent is still
                // compared, because this test has no skip rule.
                sQuery = sQuery + " XCurrent = " + iCurrent.ToString();
                // cLevel and maxLevel are passed unchanged to the PB loader. This wrapper does not
                // interpret them.
                aobjDB.GetDBbySql(connectStr, sQuery, cLevel, maxLevel);
                // GetDBbySql fills aobjDB as the head of a chain linked through next. The
                // conversion walks that chain and stops at the first node whose IDX is not
                // positive.
                return PBPrescribeOrigCure_M2VMList(aobjDB);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                // On failure the message is the only error detail the caller gets, and a null
                // return does not say which step threw.
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        // 即時查詢原方處方列表 by ObjList/MyQuery 本方則按執筆者，服務地址
        public static ObservableCollection<XPBPrescribeOrigCure> XPBPrescribeOrigCure_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOrigCure aobjDB = new PBPrescribeOrigCure();
                // myQuery is passed to the loader exactly as the caller wrote it, with no quoting
                // or filtering added here.
                aobjDB.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeOrigCure_M2VMList(aobjDB);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        /// <summary>
        /// Loads a single head record by iID and returns it as one converted object, not a list. If
        /// the loader finds nothing, whatever IDX it leaves on head is copied as is.
        /// </summary>
        public static XPBPrescribeOrigCure XPBPrescribeOrigCure_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOrigCure head = new PBPrescribeOrigCure();
                // head is a fresh non-null object, so PBPrescribeOrigCure_M2VM below never sees
                // null here, even when the load finds no row.
                head.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeOrigCure_M2VM(head);
            }    // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }
        /// <summary>
        /// Same flow as the list readers, but the loader chosen is GetDBHeadbyPar with the parent
        /// key iPar.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOrigCure> XPBPrescribeOrigCure_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOrigCure aobjDB = new PBPrescribeOrigCure();
                aobjDB.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeOrigCure_M2VMList(aobjDB);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }
        /// <summary>
        /// Returns a constant comma-separated column list, the same column list written into the
        /// SELECT in XPBPrescribeOrigCure_ListDBHead. If a column is added to one, the other must
        /// be changed to match.
        /// </summary>
        public static string XPBPrescribeOrigCure_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // The order here matches the order of the SELECT column list further down.
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        // 所有原方處方表頭資料列表 by ObjList 本方則按執筆者，服務地址
        public static ObservableCollection<XPBPrescribeOrigCure> XPBPrescribeOrigCure_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOrigCure aobjDB = new PBPrescribeOrigCure();
                // Only the twelve listed head columns are selected. Any other model fields are
                // set, or left unset, by GetDBHeadbySql and are not read from this query.
                String sQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PrescribeOrigCure WHERE ";
                if (XOwner != null && XOwner != "")
                    sQuery = sQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    sQuery = sQuery + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    sQuery = sQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    sQuery = sQuery + " XStatus = " + iStatus.ToString() + " AND ";
                sQuery = sQuery + " XCurrent = " + iCurrent.ToString();
                // This uses the head loader rather than GetDBbySql to match the reduced column
                // list. The filter rules are the same as in XPBPrescribeOrigCure_ListDB.
                aobjDB.GetDBHeadbySql(connectStr, sQuery, cLevel, maxLevel);
                return PBPrescribeOrigCure_M2VMList(aobjDB);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        /// <summary>
        /// sFilter goes unchanged to GetDBHeadbyFilter. The results come back as a chain and are
        /// flattened like the other list readers.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOrigCure> XPBPrescribeOrigCure_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOrigCure head = new PBPrescribeOrigCure();
                head.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return PBPrescribeOrigCure_M2VMList(head);
            }    // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }
        /// <summary>
        /// IsDistinct and nMax are passed through to GetDBHeadbyFilterX unchanged. This wrapper
        /// does not check or limit them.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOrigCure> XPBPrescribeOrigCure_GetDBHeadbyFilterX(string connectStr, string sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOrigCure aobjDB = new PBPrescribeOrigCure();
                aobjDB.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return PBPrescribeOrigCure_M2VMList(aobjDB);
            }    // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }
        /// <summary>
        /// Same flow as XPBPrescribeOrigCure_GetDBHeadbySql, but it calls the GetDBHeadbySqlX
        /// variant of the loader.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOrigCure> XPBPrescribeOrigCure_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOrigCure aobjDB = new PBPrescribeOrigCure();
                aobjDB.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return PBPrescribeOrigCure_M2VMList(aobjDB);
            }    // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }
        /// <summary>
        /// The caller's full SQL is passed unchanged to the head loader, and the resulting chain is
        /// converted to a collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOrigCure> XPBPrescribeOrigCure_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOrigCure aobjDB = new PBPrescribeOrigCure();
                aobjDB.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeOrigCure_M2VMList(aobjDB);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        /// <summary>
        /// Copies a returned-type object into a new PB model object field by field. The model
        /// object has no next link set, so it stands alone. It is used before AddDB, EditDB and
        /// DeleteDB, and for each item of a list.
        /// </summary>
        public static PBPrescribeOrigCure PBPrescribeOrigCure_VM2M(XPBPrescribeOrigCure s)
        {
            PBPrescribeOrigCure aobj = new PBPrescribeOrigCure();
            aobj.IDX = s.IDX;
            aobj.XSource_IDX = s.XSource_IDX;
            aobj.XParent_IDX = s.XParent_IDX;
            aobj.XParent_TBL = s.XParent_TBL;
            aobj.XParent_OBJ = s.XParent_OBJ;
            // When the incoming object has no creation time, default times and values are written
            // onto s itself, not only onto the copy. The caller's object therefore changes too:
            // XCreateTime and XTime become now, and XReadPrvg, XWritePrvg, XCurrent and XStatus
            // become 2, 6, 1 and 2.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            // Copying happens after the defaults step, so the model always receives the defaulted
            // values when XCreateTime was null.
            aobj.XCreateTime = s.XCreateTime;
            aobj.XTime = s.XTime;
            aobj.XOwner = s.XOwner;
            aobj.XReadPrvg = s.XReadPrvg;
            aobj.XWritePrvg = s.XWritePrvg;
            aobj.XCurrent = s.XCurrent;
            aobj.XStatus = s.XStatus;
            // The two text fields are never null on the copy. A null on either becomes an empty
            // string, so code reading the model need not test for null.
            if (s.OcOriginated != null)
                aobj.OcOriginated = s.OcOriginated;
            else aobj.OcOriginated = "";
            if (s.OcOriginCure != null)
                aobj.OcOriginCure = s.OcOriginCure;
            else aobj.OcOriginCure = "";
            return aobj;
        }
        /// <summary>
        /// Reverse copy from model to returned type, with the same null-to-empty rule for
        /// OcOriginated and OcOriginCure. s must not be null, because it is read without a check.
        /// </summary>
        public static XPBPrescribeOrigCure PBPrescribeOrigCure_M2VM(PBPrescribeOrigCure s)
        {
            XPBPrescribeOrigCure aobj = new XPBPrescribeOrigCure();
            aobj.IDX = s.IDX;
            aobj.XSource_IDX = s.XSource_IDX;
            aobj.XParent_IDX = s.XParent_IDX;
            aobj.XParent_TBL = s.XParent_TBL;
            aobj.XParent_OBJ = s.XParent_OBJ;
            aobj.XCreateTime = s.XCreateTime;
            aobj.XTime = s.XTime;
            aobj.XOwner = s.XOwner;
            aobj.XReadPrvg = s.XReadPrvg;
            aobj.XWritePrvg = s.XWritePrvg;
            aobj.XCurrent = s.XCurrent;
            aobj.XStatus = s.XStatus;
            if (s.OcOriginated != null)
                aobj.OcOriginated = s.OcOriginated;
            else aobj.OcOriginated = "";
            if (s.OcOriginCure != null)
                aobj.OcOriginCure = s.OcOriginCure;
            else aobj.OcOriginCure = "";
            return aobj;
        }
        /// <summary>
        /// Flattens a linked chain of model objects into a collection. A null head returns null. A
        /// head whose IDX is 0 or less returns an empty collection, so callers see two different
        /// "nothing" results.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOrigCure> PBPrescribeOrigCure_M2VMList(PBPrescribeOrigCure s)
        {
            if (s == null) return null;
            ObservableCollection<XPBPrescribeOrigCure> aList = new ObservableCollection<XPBPrescribeOrigCure>();
            // The walk stops at the first node with a non-positive IDX, even if later nodes exist.
            // For a chain with IDX 4, 7, 0, 9 the result holds only the records with IDX 4 and 7.
            while (s != null && s.IDX > 0)
            {
                XPBPrescribeOrigCure aobj = new XPBPrescribeOrigCure();
                aobj.IDX = s.IDX;
                aobj.XSource_IDX = s.XSource_IDX;
                aobj.XParent_IDX = s.XParent_IDX;
                aobj.XParent_TBL = s.XParent_TBL;
                aobj.XParent_OBJ = s.XParent_OBJ;
                aobj.XCreateTime = s.XCreateTime;
                aobj.XTime = s.XTime;
                aobj.XOwner = s.XOwner;
                aobj.XReadPrvg = s.XReadPrvg;
                aobj.XWritePrvg = s.XWritePrvg;
                aobj.XCurrent = s.XCurrent;
                aobj.XStatus = s.XStatus;
                if (s.OcOriginated != null)
                    aobj.OcOriginated = s.OcOriginated;
                else aobj.OcOriginated = "";
                if (s.OcOriginCure != null)
                    aobj.OcOriginCure = s.OcOriginCure;
                else aobj.OcOriginCure = "";
                aList.Add(aobj);
                // Following next is what moves the walk forward. A chain that loops back on itself
                // would never end this loop.
                s = s.next;
            }

            return aList;
        }
        /// <summary>
        /// Builds a linked chain of model objects from a collection and returns its first node. A
        /// null or empty collection returns null rather than an empty node.
        /// </summary>
        public static PBPrescribeOrigCure PBPrescribeOrigCure_VM2MList(ObservableCollection<XPBPrescribeOrigCure> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            PBPrescribeOrigCure s0 = null;
            PBPrescribeOrigCure s = null;
            foreach (XPBPrescribeOrigCure aobj in aList)
            {
                // Each item goes through PBPrescribeOrigCure_VM2M, so items with a null
                // XCreateTime get their defaults both in the chain and in the caller's collection.
                PBPrescribeOrigCure s1 = PBPrescribeOrigCure_VM2M(aobj);
                // s0 keeps the first node and s tracks the tail. For items A, B and C this gives
                // s0 = A, A.next = B and B.next = C, and C.next stays at its default.
                if (s == null)
                    s0 = s1;
                else
                    s.next = s1;
                s = s1;
            }
            return s0;
        }

        // 專用XPBPrescribeOldArticle增世接口
        public static XPBPrescribeOldArticle XPBPrescribeOldArticle_AddDB(string connectStr, XPBPrescribeOldArticle s, 
        Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            // AddDB wrapper for PBPrescribeOldArticle. The incoming object is converted to a model
            // object, added with fChild and fCheckName passed through, and then converted back.
            try
            {
                ServiceError = null;
                // Conversion can change s itself when its XCreateTime is null, because of the
                // defaults in PBPrescribeOldArticle_VM2M.
                PBPrescribeOldArticle aobj = PBPrescribeOldArticle_VM2M(s);
                aobj.AddDB(connectStr, fChild, fCheckName);
                // Converting aobj after AddDB returns whatever values AddDB left on the model
                // object, not a fresh read from the database.
                return PBPrescribeOldArticle_M2VM(aobj);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        // 專用XPBPrescribeOldArticle修改接口
        public static XPBPrescribeOldArticle XPBPrescribeOldArticle_EditDB(string connectStr, XPBPrescribeOldArticle s, 
        Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                // An edit sends every copied field, including the defaults filled in when
                // XCreateTime was null, so a caller editing an object without a creation time also
                // sends new time and status values.
                ServiceError = null;
                PBPrescribeOldArticle aobj = PBPrescribeOldArticle_VM2M(s);
                // fChild and fCheckName are forwarded unchanged to EditDB, and the edited model is
                // converted back the same way as after an add.
                aobj.EditDB(connectStr, fChild, fCheckName);
                return PBPrescribeOldArticle_M2VM(aobj);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        // 專用XPBPrescribeOldArticle删除接口
        public static int XPBPrescribeOldArticle_DeleteDB(string connectStr, XPBPrescribeOldArticle s, 
        Boolean fChild, out string ServiceError)
        {
            try
            {
                // The delete needs only the converted model object. Its result is returned
                // directly, not converted.
                ServiceError = null;
                PBPrescribeOldArticle aobj = PBPrescribeOldArticle_VM2M(s);
                // The return value is whatever count DeleteDB reports.
                return aobj.DeleteDB(connectStr, fChild);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                // On an exception the method returns 0, so a 0 alone cannot distinguish "nothing
                // deleted" from a failure. ServiceError must be checked.
                return 0;
            }    // DB操作發生異常時，返回
        }

        // 获取XPBPrescribeOldArticle
        public static XPBPrescribeOldArticle XPBPrescribeOldArticle_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // Same error pattern as the other wrappers: ServiceError is null on success.
                ServiceError = null;
                PBPrescribeOldArticle aobj = new PBPrescribeOldArticle();
                // Loads one record by iID into a fresh model object and converts only that object.
                // Any next chain the loader builds is not returned here.
                aobj.GetDB(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeOldArticle_M2VM(aobj);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }
        /// <summary>
        /// Unlike XPBPrescribeOldArticle_GetDB, the result of GetDBx is flattened as a chain, so
        /// this returns a collection keyed by IDX.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOldArticle> XPBPrescribeOldArticle_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOldArticle aobj = new PBPrescribeOldArticle();
                aobj.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return PBPrescribeOldArticle_M2VMList(aobj);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        /// <summary>
        /// Loads records under parent key iPar and returns them as a collection. It stops at the
        /// first node with a non-positive IDX.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOldArticle> XPBPrescribeOldArticle_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOldArticle aobj = new PBPrescribeOldArticle();
                aobj.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeOldArticle_M2VMList(aobj);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        // 获取服务地址XPBPrescribeOldArticle列表 ///+ByList
        public static ObservableCollection<XPBPrescribeOldArticle> XPBPrescribeOldArticle_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOldArticle aobj = new PBPrescribeOldArticle();
                // Builds the same WHERE clause as XPBPrescribeOrigCure_ListDB, but against
                // PrescribeOldArticle with all columns selected.
                String sQuery = "SELECT * from PrescribeOldArticle WHERE ";
                // Null or empty XOwner skips the owner test. Otherwise quotes are doubled and the
                // value is matched with LIKE.
                if (XOwner != null && XOwner != "")
                    sQuery = sQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // Negative iSource, iParent or iStatus leaves that column unfiltered. Zero or
                // positive values become equality tests.
                if (iSource >= 0)
                    sQuery = sQuery + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    sQuery = sQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    sQuery = sQuery + " XStatus = " + iStatus.ToString() + " AND ";
                // The XCurrent test is always appended and closes the trailing AND left by any
                // earlier filter.
                sQuery = sQuery + " XCurrent = " + iCurrent.ToString();
                // The built text goes to the full-row loader. The head-only counterpart is
                // XPBPrescribeOldArticle_ListDBHead.
                aobj.GetDBbySql(connectStr, sQuery, cLevel, maxLevel);
                return PBPrescribeOldArticle_M2VMList(aobj);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        // 获取服务地址XPBPrescribeOldArticle列表 ///+ByMyQuery
        public static ObservableCollection<XPBPrescribeOldArticle> XPBPrescribeOldArticle_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOldArticle aobj = new PBPrescribeOldArticle();
                // myQuery is used exactly as supplied, so it must name the table and columns the
                // loader expects.
                aobj.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeOldArticle_M2VMList(aobj);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        /// <summary>
        /// Single head record by iID, returned as one object. head is never null here, so the
        /// conversion always runs.
        /// </summary>
        public static XPBPrescribeOldArticle XPBPrescribeOldArticle_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOldArticle head = new PBPrescribeOldArticle();
                head.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeOldArticle_M2VM(head);
            }    // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }
        /// <summary>
        /// Head records under parent iPar, flattened from the loader's chain into a collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOldArticle> XPBPrescribeOldArticle_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOldArticle aobj = new PBPrescribeOldArticle();
                aobj.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeOldArticle_M2VMList(aobj);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }
        /// <summary>
        /// Constant column list for the PrescribeOldArticle head, the same list that
        /// XPBPrescribeOldArticle_ListDBHead selects. The two must stay in step.
        /// </summary>
        public static string XPBPrescribeOldArticle_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        // 获取服务地址XPBPrescribeOldArticle列表 ///+ByMyQuery
        public static ObservableCollection<XPBPrescribeOldArticle> XPBPrescribeOldArticle_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOldArticle aobj = new PBPrescribeOldArticle();
                // Only the twelve head columns are selected, and the filter rules are identical to
                // XPBPrescribeOldArticle_ListDB.
                String sQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PrescribeOldArticle WHERE ";
                if (XOwner != null && XOwner != "")
                    sQuery = sQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    sQuery = sQuery + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    sQuery = sQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    sQuery = sQuery + " XStatus = " + iStatus.ToString() + " AND ";
                // For iCurrent 0 with every other filter skipped, the clause becomes "WHERE
                // XCurrent = 0".
                sQuery = sQuery + " XCurrent = " + iCurrent.ToString();
                // The head loader is used so the reduced column list matches what is read back.
                aobj.GetDBHeadbySql(connectStr, sQuery, cLevel, maxLevel);
                return PBPrescribeOldArticle_M2VMList(aobj);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        /// <summary>
        /// sFilter is forwarded unchanged to GetDBHeadbyFilter. Results are converted like the
        /// other head readers.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOldArticle> XPBPrescribeOldArticle_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOldArticle head = new PBPrescribeOldArticle();
                head.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return PBPrescribeOldArticle_M2VMList(head);
            }    // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }
        /// <summary>
        /// IsDistinct and nMax are forwarded unchanged to GetDBHeadbyFilterX, and the returned
        /// chain is flattened.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOldArticle> XPBPrescribeOldArticle_GetDBHeadbyFilterX(string connectStr, string sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOldArticle aobj = new PBPrescribeOldArticle();
                aobj.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return PBPrescribeOldArticle_M2VMList(aobj);
            }    // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }
        /// <summary>
        /// Calls the X variant of the SQL head loader with the caller's query unchanged.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOldArticle> XPBPrescribeOldArticle_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOldArticle aobj = new PBPrescribeOldArticle();
                aobj.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return PBPrescribeOldArticle_M2VMList(aobj);
            }    // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }
        /// <summary>
        /// The caller's query goes to GetDBHeadbySql, and the chain it fills becomes the returned
        /// collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOldArticle> XPBPrescribeOldArticle_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeOldArticle aobj = new PBPrescribeOldArticle();
                aobj.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeOldArticle_M2VMList(aobj);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        /// <summary>
        /// Field-by-field copy into a new stand-alone PBPrescribeOldArticle with no next link set.
        /// It is used before add, edit and delete, and by PBPrescribeOldArticle_VM2MList.
        /// </summary>
        public static PBPrescribeOldArticle PBPrescribeOldArticle_VM2M(XPBPrescribeOldArticle s)
        {
            PBPrescribeOldArticle aobj = new PBPrescribeOldArticle();
            aobj.IDX = s.IDX;
            aobj.XSource_IDX = s.XSource_IDX;
            aobj.XParent_IDX = s.XParent_IDX;
            aobj.XParent_TBL = s.XParent_TBL;
            aobj.XParent_OBJ = s.XParent_OBJ;
            // A null XCreateTime triggers the same defaults as the PrescribeOrigCure copy. They
            // are written onto the caller's object s and then copied.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            aobj.XCreateTime = s.XCreateTime;
            aobj.XTime = s.XTime;
            aobj.XOwner = s.XOwner;
            aobj.XReadPrvg = s.XReadPrvg;
            aobj.XWritePrvg = s.XWritePrvg;
            aobj.XCurrent = s.XCurrent;
            aobj.XStatus = s.XStatus;
            // OaOriginated and OaOldArticle are never null on the copy. A null becomes an empty
            // string.
            if (s.OaOriginated != null)
                aobj.OaOriginated = s.OaOriginated;
            else aobj.OaOriginated = "";
            if (s.OaOldArticle != null)
                aobj.OaOldArticle = s.OaOldArticle;
            else aobj.OaOldArticle = "";
            return aobj;
        }
        /// <summary>
        /// Model-to-returned-type copy with the same null-to-empty rule for OaOriginated and
        /// OaOldArticle. s is read without a null check.
        /// </summary>
        public static XPBPrescribeOldArticle PBPrescribeOldArticle_M2VM(PBPrescribeOldArticle s)
        {
            XPBPrescribeOldArticle aobj = new XPBPrescribeOldArticle();
            aobj.IDX = s.IDX;
            aobj.XSource_IDX = s.XSource_IDX;
            aobj.XParent_IDX = s.XParent_IDX;
            aobj.XParent_TBL = s.XParent_TBL;
            aobj.XParent_OBJ = s.XParent_OBJ;
            aobj.XCreateTime = s.XCreateTime;
            aobj.XTime = s.XTime;
            aobj.XOwner = s.XOwner;
            aobj.XReadPrvg = s.XReadPrvg;
            aobj.XWritePrvg = s.XWritePrvg;
            aobj.XCurrent = s.XCurrent;
            aobj.XStatus = s.XStatus;
            if (s.OaOriginated != null)
                aobj.OaOriginated = s.OaOriginated;
            else aobj.OaOriginated = "";
            if (s.OaOldArticle != null)
                aobj.OaOldArticle = s.OaOldArticle;
            else aobj.OaOldArticle = "";
            return aobj;
        }
        /// <summary>
        /// Null head gives null. A head with a non-positive IDX gives an empty collection.
        /// Otherwise one item is produced per node until the IDX test or the end of the chain stops
        /// the walk.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOldArticle> PBPrescribeOldArticle_M2VMList(PBPrescribeOldArticle s)
        {
            if (s == null) return null;
            ObservableCollection<XPBPrescribeOldArticle> aList = new ObservableCollection<XPBPrescribeOldArticle>();
            // Both conditions are needed: the null test ends the walk at the end of the chain, and
            // the IDX test ends it at an unfilled node.
            while (s != null && s.IDX > 0)
            {
                XPBPrescribeOldArticle aobj = new XPBPrescribeOldArticle();
                aobj.IDX = s.IDX;
                aobj.XSource_IDX = s.XSource_IDX;
                aobj.XParent_IDX = s.XParent_IDX;
                aobj.XParent_TBL = s.XParent_TBL;
                aobj.XParent_OBJ = s.XParent_OBJ;
                aobj.XCreateTime = s.XCreateTime;
                aobj.XTime = s.XTime;
                aobj.XOwner = s.XOwner;
                aobj.XReadPrvg = s.XReadPrvg;
                aobj.XWritePrvg = s.XWritePrvg;
                aobj.XCurrent = s.XCurrent;
                aobj.XStatus = s.XStatus;
                if (s.OaOriginated != null)
                    aobj.OaOriginated = s.OaOriginated;
                else aobj.OaOriginated = "";
                if (s.OaOldArticle != null)
                    aobj.OaOldArticle = s.OaOldArticle;
                else aobj.OaOldArticle = "";
                aList.Add(aobj);
                // Advancing through next is the only way the loop moves, so a cyclic chain would
                // not end.
                s = s.next;
            }

            return aList;
        }
        /// <summary>
        /// Rebuilds a linked chain from a collection, keeping its order, and returns the first
        /// node. A null or empty collection returns null.
        /// </summary>
        public static PBPrescribeOldArticle PBPrescribeOldArticle_VM2MList(ObservableCollection<XPBPrescribeOldArticle> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            PBPrescribeOldArticle s0 = null;
            PBPrescribeOldArticle s = null;
            foreach (XPBPrescribeOldArticle aobj in aList)
            {
                // Each item goes through PBPrescribeOldArticle_VM2M, which may fill defaults on
                // the collection's own objects.
                PBPrescribeOldArticle s1 = PBPrescribeOldArticle_VM2M(aobj);
                // The first item becomes the returned head s0. Every later item is hung on the
                // previous tail's next.
                if (s == null)
                    s0 = s1;
                else
                    s.next = s1;
                s = s1;
            }
            return s0;
        }

        // 專用XPBPrescribeCureStudy增世接口
        public static XPBPrescribeCureStudy XPBPrescribeCureStudy_AddDB(string connectStr, XPBPrescribeCureStudy s, 
        Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // Conversion comes first, so a null XCreateTime on s is replaced by defaults
                // before the add runs.
                PBPrescribeCureStudy aobj = PBPrescribeCureStudy_VM2M(s);
                aobj.AddDB(connectStr, fChild, fCheckName);
                // Returns the model as AddDB left it, converted back, so any values AddDB writes
                // onto the model reach the caller.
                return PBPrescribeCureStudy_M2VM(aobj);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        // 專用XPBPrescribeCureStudy修改接口
        public static XPBPrescribeCureStudy XPBPrescribeCureStudy_EditDB(string connectStr, XPBPrescribeCureStudy s, 
        Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // The whole object is sent to EditDB, including any defaults applied during
                // conversion.
                PBPrescribeCureStudy aobj = PBPrescribeCureStudy_VM2M(s);
                aobj.EditDB(connectStr, fChild, fCheckName);
                // fChild and fCheckName pass through unchanged, and the edited model is converted
                // back for the caller.
                return PBPrescribeCureStudy_M2VM(aobj);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }

        // 專用XPBPrescribeCureStudy删除接口
        public static int XPBPrescribeCureStudy_DeleteDB(string connectStr, XPBPrescribeCureStudy s, 
        Boolean fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeCureStudy aobj = PBPrescribeCureStudy_VM2M(s);
                // DeleteDB's own count is returned unchanged on success.
                return aobj.DeleteDB(connectStr, fChild);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                // A failure also returns 0, so only ServiceError tells a failed delete from one
                // that removed nothing.
                return 0;
            }    // DB操作發生異常時，返回
        }

        // 获取XPBPrescribeCureStudy
        public static XPBPrescribeCureStudy XPBPrescribeCureStudy_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeCureStudy aobj = new PBPrescribeCureStudy();
                // Loads one record by iID into a fresh model and converts only that object, as in
                // the other single-record readers.
                aobj.GetDB(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeCureStudy_M2VM(aobj);
            }        // DB操作發生異常時，返回
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }    // DB操作發生異常時，返回
        }
   }
}
