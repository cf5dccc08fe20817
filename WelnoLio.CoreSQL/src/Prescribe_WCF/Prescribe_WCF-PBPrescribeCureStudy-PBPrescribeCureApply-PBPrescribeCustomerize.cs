/*
 * Loads, lists and saves three kinds of record (Study, Apply and Customerize) and returns them as
 * observable view-model collections. It does this by wrapping model classes that do the database
 * work. Every public operation takes the same path: clear the out error, create or convert a model
 * object, call one of the model's database methods, then map the model back through an M2VM or
 * M2VMList converter. Models are chained through their next field, and the list converters either
 * walk that chain or build it in input order. Any exception is caught, its message is returned
 * through ServiceError and written to the console, and the operation returns null, or zero for the
 * delete.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using Com.Torvilio.Prescribe;
using System.Collections.ObjectModel;
using static Com.Torvilio.Prescribe.PBPrescribeCureApply;
using static Com.Torvilio.Prescribe.PBPrescribeCureStudy;

namespace Com.Torvilio.Prescribe_WCF {
    public partial class Prescribe_WCF  {
        //===============================Study==========================

        public static ObservableCollection<XPBPrescribeCureStudy> XPBPrescribeCureStudy_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError) {
            try {
                // ServiceError is cleared first so a caller can treat a null error as success;
                // each catch block below overwrites it with the exception message.
                ServiceError = null;

                // A new model is created for every call, so requests share no state. GetDBx fills
                // this object, and any nodes chained on its next field, in place, which is why the
                // same instance is then passed to the list converter.
                PBPrescribeCureStudy aDB = new PBPrescribeCureStudy();
                aDB.GetDBx(connectStr, IDX, cLevel, maxLevel);

                // aDB is never null at this point, so a call that succeeds always returns a
                // collection, possibly empty, and never null. A null result therefore means an
                // exception was caught.
                return PBPrescribeCureStudy_M2VMList(aDB);
            } catch (Exception ex) {
                // Only the message is kept; the exception type and stack trace are dropped, so
                // callers can tell failures apart only by text.
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same round trip as GetDBx, but the model is filled by a parent key through GetDBbyPar,
        /// and the resulting chain is flattened into one collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCureStudy> XPBPrescribeCureStudy_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureStudy aDB = new PBPrescribeCureStudy();
                aDB.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

                return PBPrescribeCureStudy_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a WHERE clause from optional filters and runs it through GetDBbySql, so the
        /// results carry every column of the matching PrescribeCureStudy rows.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCureStudy> XPBPrescribeCureStudy_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureStudy aDB = new PBPrescribeCureStudy();
                // Each active condition is appended followed by " AND ". The final XCurrent test
                // both adds the last condition and closes that dangling AND, so it must stay the
                // last thing appended.
                string mySql = "SELECT * from PrescribeCureStudy WHERE ";
                // The owner filter is added only for a non-null, non-empty XOwner. Single quotes
                // are doubled so the text stays inside the SQL literal, and because LIKE is used,
                // any % or _ in the value acts as a wildcard.
                if (XOwner != null && XOwner != "")
                    mySql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // A negative value means "no filter" for source, parent and status, so -1 drops
                // the condition while 0 is a real value to match.
                if (iSource >= 0)
                    mySql += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    mySql += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    mySql += " XStatus = " + iStatus + " AND ";
                // XCurrent is always compared, even when negative. For example, XOwner "O'Neil",
                // iSource -1, iParent 5, iStatus -1 and iCurrent 1 give "WHERE  XOwner like
                // 'O''Neil' AND  XParent_IDX = 5 AND  XCurrent = 1".
                mySql += " XCurrent = " + iCurrent;

                aDB.GetDBbySql(connectStr, mySql, cLevel, maxLevel);

                return PBPrescribeCureStudy_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Hands the caller's query text to the model unchanged, so that text alone decides which
        /// rows and columns come back.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCureStudy> XPBPrescribeCureStudy_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureStudy aDB = new PBPrescribeCureStudy();
                aDB.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

                return PBPrescribeCureStudy_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns one view model rather than a collection. M2VM copies only the head node, so any
        /// further nodes the model holds on next are left out.
        /// </summary>
        public static XPBPrescribeCureStudy XPBPrescribeCureStudy_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;

                PBPrescribeCureStudy aDB = new PBPrescribeCureStudy();
                aDB.GetDBHead(connectStr, iID, cLevel, maxLevel);

                return PBPrescribeCureStudy_M2VM(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Header lookup by parent key; the chain the model fills is flattened the same way as the
        /// other list operations.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCureStudy> XPBPrescribeCureStudy_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureStudy aDB = new PBPrescribeCureStudy();
                aDB.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

                return PBPrescribeCureStudy_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the same column list that XPBPrescribeCureStudy_ListDBHead puts in its SELECT.
        /// Keep the two in step when a header column is added or removed.
        /// </summary>
        public static string XPBPrescribeCureStudy_GetDBHeadFields(out string ServiceError) {
            try {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Header variant of ListDB. It uses the same filter rules, but selects only the header
        /// columns and loads through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCureStudy> XPBPrescribeCureStudy_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureStudy aDB = new PBPrescribeCureStudy();
                // CsTag and CsCureStudy are not selected here; if the model leaves them null, the
                // converter turns them into empty strings in the results.
                string mySql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PrescribeCureStudy WHERE ";
                if (XOwner != null && XOwner != "")
                    mySql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    mySql += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    mySql += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    mySql += " XStatus = " + iStatus + " AND ";
                mySql += " XCurrent = " + iCurrent;

                aDB.GetDBHeadbySql(connectStr, mySql, cLevel, maxLevel);

                return PBPrescribeCureStudy_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// The filter string goes to GetDBHeadbyFilter unchanged; the model decides how it becomes
        /// part of the SQL.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCureStudy> XPBPrescribeCureStudy_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureStudy aDB = new PBPrescribeCureStudy();
                aDB.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

                return PBPrescribeCureStudy_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Adds IsDistinct and nMax to the filter lookup; both are handed to GetDBHeadbyFilterX as
        /// given.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCureStudy> XPBPrescribeCureStudy_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureStudy aDB = new PBPrescribeCureStudy();
                aDB.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

                return PBPrescribeCureStudy_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Differs from XPBPrescribeCureStudy_GetDBHeadbySql below only in calling the model's
        /// GetDBHeadbySqlX instead of GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCureStudy> XPBPrescribeCureStudy_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureStudy aDB = new PBPrescribeCureStudy();
                aDB.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

                return PBPrescribeCureStudy_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribeCureStudy> XPBPrescribeCureStudy_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureStudy aDB = new PBPrescribeCureStudy();
                aDB.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

                return PBPrescribeCureStudy_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Converts a Study view model into a model ready to save. s must not be null, because its
        /// fields are read without a check.
        /// </summary>
        public static PBPrescribeCureStudy PBPrescribeCureStudy_VM2M(XPBPrescribeCureStudy s) {
            PBPrescribeCureStudy ret = new PBPrescribeCureStudy();
            ret.IDX = s.IDX;
            ret.XSource_IDX = s.XSource_IDX;
            ret.XParent_IDX = s.XParent_IDX;
            ret.XParent_TBL = s.XParent_TBL;
            ret.XParent_OBJ = s.XParent_OBJ;

            // A null XCreateTime marks a record that has not been stamped. The defaults (read 2,
            // write 6, current 1, status 2) are written onto the incoming s itself, so the
            // caller's object changes as a side effect. XOwner gets no default.
            if (s.XCreateTime == null) {
                // DateTime.Now is read twice, so XCreateTime and XTime can differ by a few ticks.
                s.XCreateTime = (System.DateTime?)DateTime.Now;
                s.XTime = (System.DateTime?)DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            // These copies come after the defaulting block, so ret picks up the filled-in values
            // rather than the original nulls.
            ret.XCreateTime = s.XCreateTime;
            ret.XTime = s.XTime;
            ret.XOwner = s.XOwner;
            ret.XReadPrvg = s.XReadPrvg;
            ret.XWritePrvg = s.XWritePrvg;
            ret.XCurrent = s.XCurrent;
            ret.XStatus = s.XStatus;
            // Null text becomes an empty string, so the model never carries a null CsTag or
            // CsCureStudy.
            if (s.CsTag != null) ret.CsTag = s.CsTag; else ret.CsTag = "";
            if (s.CsCureStudy != null) ret.CsCureStudy = s.CsCureStudy; else ret.CsCureStudy = "";
            return ret;
        }
        /// <summary>
        /// Maps a single model back to a view model. Unlike VM2M it applies no defaults, so a
        /// record with null times keeps them null. Only this node is copied; next is ignored.
        /// </summary>
        public static XPBPrescribeCureStudy PBPrescribeCureStudy_M2VM(PBPrescribeCureStudy s) {
            XPBPrescribeCureStudy ret = new XPBPrescribeCureStudy();
            ret.IDX = s.IDX;
            ret.XSource_IDX = s.XSource_IDX;
            ret.XParent_IDX = s.XParent_IDX;
            ret.XParent_TBL = s.XParent_TBL;
            ret.XParent_OBJ = s.XParent_OBJ;

            ret.XCreateTime = s.XCreateTime;
            ret.XTime = s.XTime;
            ret.XOwner = s.XOwner;
            ret.XReadPrvg = s.XReadPrvg;
            ret.XWritePrvg = s.XWritePrvg;
            ret.XCurrent = s.XCurrent;
            ret.XStatus = s.XStatus;
            if (s.CsTag != null) ret.CsTag = s.CsTag; else ret.CsTag = "";
            if (s.CsCureStudy != null) ret.CsCureStudy = s.CsCureStudy; else ret.CsCureStudy = "";
            return ret;
        }
        /// <summary>
        /// Flattens a model chain into a collection. A null argument gives null, while a head whose
        /// IDX is 0 or less gives an empty collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCureStudy> PBPrescribeCureStudy_M2VMList(PBPrescribeCureStudy s) {
            if (s == null) return null;

            ObservableCollection<XPBPrescribeCureStudy> ret = new ObservableCollection<XPBPrescribeCureStudy>();
            // The walk stops at the first node whose IDX is not positive, so later nodes are never
            // reached. For example, a chain with IDX 7, then 0, then 9 yields only the record with
            // IDX 7.
            for (; s != null && s.IDX > 0; s = s.next) {
                XPBPrescribeCureStudy e = new XPBPrescribeCureStudy();
                e.IDX = s.IDX;
                e.XSource_IDX = s.XSource_IDX;
                e.XParent_IDX = s.XParent_IDX;
                e.XParent_TBL = s.XParent_TBL;
                e.XParent_OBJ = s.XParent_OBJ;
                e.XCreateTime = s.XCreateTime;
                e.XTime = s.XTime;
                e.XOwner = s.XOwner;
                e.XReadPrvg = s.XReadPrvg;
                e.XWritePrvg = s.XWritePrvg;
                e.XCurrent = s.XCurrent;
                e.XStatus = s.XStatus;
                if (s.CsTag != null) e.CsTag = s.CsTag; else e.CsTag = "";
                if (s.CsCureStudy != null) e.CsCureStudy = s.CsCureStudy; else e.CsCureStudy = "";
                ret.Add(e);
            }
            return ret;
        }
        /// <summary>
        /// Builds a model chain from a view-model list in the same order. A null or empty list
        /// gives null rather than a blank model.
        /// </summary>
        public static PBPrescribeCureStudy PBPrescribeCureStudy_VM2MList(ObservableCollection<XPBPrescribeCureStudy> aList) {
            if (aList == null || aList.Count <= 0) return null;
            PBPrescribeCureStudy aStartx = null;
            PBPrescribeCureStudy aEndx = null;
            foreach (XPBPrescribeCureStudy aa in aList) {
                PBPrescribeCureStudy cc = PBPrescribeCureStudy_VM2M(aa);
                // aEndx is null only before the first element, so the first converted node becomes
                // the head and each later one is linked onto the current tail's next.
                if (aEndx == null) aStartx = cc;
                else aEndx.next = cc;

                // Moving the tail forward after each link keeps every append constant-time. For
                // items A, B and C the result is A.next = B and B.next = C, with A returned.
                aEndx = cc;
            }

            return aStartx;
        }
        //===============================Apply==========================

        public static XPBPrescribeCureApply XPBPrescribeCureApply_AddDB(string connectStr, XPBPrescribeCureApply s, bool fChild, bool fCheckName, out string ServiceError) {
            // Apply operations from here mirror the Study ones above. They differ in the model
            // type, the PrescribeCureApply table and the nested Customerize list each record
            // carries.
            try {
                ServiceError = null;

                // Conversion happens inside the try, so a null s or a failure converting the
                // nested Customerize list is reported through ServiceError like a database error.
                PBPrescribeCureApply aPL = PBPrescribeCureApply_VM2M(s);
                aPL.AddDB(connectStr, fChild, fCheckName);
                // The reply is converted from aPL after AddDB has run, so any values AddDB writes
                // onto the model appear in the returned view model. fChild and fCheckName are
                // passed through unchanged.
                return PBPrescribeCureApply_M2VM(aPL);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same round trip as AddDB, using EditDB; the caller gets back the model's state after the
        /// edit, converted again.
        /// </summary>
        public static XPBPrescribeCureApply XPBPrescribeCureApply_EditDB(string connectStr, XPBPrescribeCureApply s, bool fChild, bool fCheckName, out string ServiceError) {
            try {
                ServiceError = null;

                PBPrescribeCureApply aPL = PBPrescribeCureApply_VM2M(s);
                aPL.EditDB(connectStr, fChild, fCheckName);
                return PBPrescribeCureApply_M2VM(aPL);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns DeleteDB's result directly. Zero is also returned when an exception is caught,
        /// so a zero result with a non-null ServiceError means failure.
        /// </summary>
        public static int XPBPrescribeCureApply_DeleteDB(string connectStr, XPBPrescribeCureApply s, bool fChild, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureApply aPL = PBPrescribeCureApply_VM2M(s);
                // No conversion back is done here; only the integer from DeleteDB reaches the
                // caller.
                return aPL.DeleteDB(connectStr, fChild);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Unlike GetDBHead, this loads through the model's GetDB. Only the head record is
        /// converted, together with its nested Customerize list.
        /// </summary>
        public static XPBPrescribeCureApply XPBPrescribeCureApply_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;

                PBPrescribeCureApply aDB = new PBPrescribeCureApply();
                aDB.GetDB(connectStr, iID, cLevel, maxLevel);

                return PBPrescribeCureApply_M2VM(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Single-key lookup that can return several records; every node GetDBx chains is collected
        /// until a non-positive IDX is reached.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCureApply> XPBPrescribeCureApply_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;

                PBPrescribeCureApply aDB = new PBPrescribeCureApply();
                aDB.GetDBx(connectStr, IDX, cLevel, maxLevel);

                return PBPrescribeCureApply_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribeCureApply> XPBPrescribeCureApply_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureApply aDB = new PBPrescribeCureApply();
                aDB.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

                return PBPrescribeCureApply_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same filter rules and clause order as the Study ListDB; only the table name in the built
        /// SQL changes.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCureApply> XPBPrescribeCureApply_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureApply aDB = new PBPrescribeCureApply();
                string mySql = "SELECT * from PrescribeCureApply WHERE ";
                if (XOwner != null && XOwner != "")
                    mySql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    mySql += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    mySql += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    mySql += " XStatus = " + iStatus + " AND ";
                // XCurrent again closes the clause, so any new optional filter must be inserted
                // above this line with its trailing AND.
                mySql += " XCurrent = " + iCurrent;

                aDB.GetDBbySql(connectStr, mySql, cLevel, maxLevel);

                return PBPrescribeCureApply_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes the query through unchanged; nested Customerize lists are converted for each
        /// returned record.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCureApply> XPBPrescribeCureApply_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureApply aDB = new PBPrescribeCureApply();
                aDB.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

                return PBPrescribeCureApply_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Header lookup that returns only the head node converted by M2VM, including its nested
        /// Customerize list.
        /// </summary>
        public static XPBPrescribeCureApply XPBPrescribeCureApply_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;

                PBPrescribeCureApply aDB = new PBPrescribeCureApply();
                aDB.GetDBHead(connectStr, iID, cLevel, maxLevel);

                return PBPrescribeCureApply_M2VM(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribeCureApply> XPBPrescribeCureApply_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureApply aDB = new PBPrescribeCureApply();
                aDB.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

                return PBPrescribeCureApply_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Must match the SELECT list in XPBPrescribeCureApply_ListDBHead; the two strings are kept
        /// separately and must be changed together.
        /// </summary>
        public static string XPBPrescribeCureApply_GetDBHeadFields(out string ServiceError) {
            try {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribeCureApply> XPBPrescribeCureApply_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureApply aDB = new PBPrescribeCureApply();
                // Selects only the header columns, so the Ap text fields become empty strings if
                // the model leaves them null.
                string mySql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PrescribeCureApply WHERE ";
                if (XOwner != null && XOwner != "")
                    mySql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    mySql += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    mySql += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    mySql += " XStatus = " + iStatus + " AND ";
                mySql += " XCurrent = " + iCurrent;

                aDB.GetDBHeadbySql(connectStr, mySql, cLevel, maxLevel);

                return PBPrescribeCureApply_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// The filter string is forwarded to the model's GetDBHeadbyFilter as given.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCureApply> XPBPrescribeCureApply_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureApply aDB = new PBPrescribeCureApply();
                aDB.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

                return PBPrescribeCureApply_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// IsDistinct and nMax are forwarded unchanged to GetDBHeadbyFilterX.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCureApply> XPBPrescribeCureApply_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureApply aDB = new PBPrescribeCureApply();
                aDB.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

                return PBPrescribeCureApply_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribeCureApply> XPBPrescribeCureApply_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureApply aDB = new PBPrescribeCureApply();
                aDB.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

                return PBPrescribeCureApply_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribeCureApply> XPBPrescribeCureApply_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError) {
            try {
                ServiceError = null;
                PBPrescribeCureApply aDB = new PBPrescribeCureApply();
                aDB.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

                return PBPrescribeCureApply_M2VMList(aDB);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Maps the Apply scalar fields like the Study version, then converts the nested
        /// Customerize view models into a model chain. A saved parent therefore carries its child
        /// records in the model.
        /// </summary>
        public static PBPrescribeCureApply PBPrescribeCureApply_VM2M(XPBPrescribeCureApply s) {
            PBPrescribeCureApply ret = new PBPrescribeCureApply();
            ret.IDX = s.IDX;
            ret.XSource_IDX = s.XSource_IDX;
            ret.XParent_IDX = s.XParent_IDX;
            ret.XParent_TBL = s.XParent_TBL;
            ret.XParent_OBJ = s.XParent_OBJ;

            // Same defaults as the Study converter (read 2, write 6, current 1, status 2), again
            // written back onto the caller's s before copying.
            if (s.XCreateTime == null) {
                s.XCreateTime = (System.DateTime?)DateTime.Now;
                s.XTime = (System.DateTime?)DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            ret.XCreateTime = s.XCreateTime;
            ret.XTime = s.XTime;
            ret.XOwner = s.XOwner;
            ret.XReadPrvg = s.XReadPrvg;
            ret.XWritePrvg = s.XWritePrvg;
            ret.XCurrent = s.XCurrent;
            ret.XStatus = s.XStatus;
            // The Ap text fields are normalised from null to empty strings, the same way as the
            // Study text fields.
            if (s.ApUseNote != null) ret.ApUseNote = s.ApUseNote; else ret.ApUseNote = "";
            if (s.ApCurrentApply != null) ret.ApCurrentApply = s.ApCurrentApply; else ret.ApCurrentApply = "";
            if (s.ApAttention != null) ret.ApAttention = s.ApAttention; else ret.ApAttention = "";
            // The child list is converted last, after all scalar fields, and is assigned even when
            // the converter returns null.
            ret.aPrescribeCustomerize = PBPrescribeCustomerize_VM2MList(s.aPrescribeCustomerize);
            return ret;
        }
        public static XPBPrescribeCureApply PBPrescribeCureApply_M2VM(PBPrescribeCureApply s) {
            XPBPrescribeCureApply ret = new XPBPrescribeCureApply();
            ret.IDX = s.IDX;
            ret.XSource_IDX = s.XSource_IDX;
            ret.XParent_IDX = s.XParent_IDX;
            ret.XParent_TBL = s.XParent_TBL;
            ret.XParent_OBJ = s.XParent_OBJ;

            ret.XCreateTime = s.XCreateTime;
            ret.XTime = s.XTime;
            ret.XOwner = s.XOwner;
            ret.XReadPrvg = s.XReadPrvg;
            ret.XWritePrvg = s.XWritePrvg;
            ret.XCurrent = s.XCurrent;
            ret.XStatus = s.XStatus;
            if (s.ApUseNote != null) ret.ApUseNote = s.ApUseNote; else ret.ApUseNote = "";
            if (s.ApCurrentApply != null) ret.ApCurrentApply = s.ApCurrentApply; else ret.ApCurrentApply = "";
            if (s.ApAttention != null) ret.ApAttention = s.ApAttention; else ret.ApAttention = "";
            // Converts the nested Customerize chain into its own collection, so each returned
            // Apply record carries its children.
            ret.aPrescribeCustomerize = PBPrescribeCustomerize_M2VMList(s.aPrescribeCustomerize);
            return ret;
        }
        public static ObservableCollection<XPBPrescribeCureApply> PBPrescribeCureApply_M2VMList(PBPrescribeCureApply s) {
            if (s == null) return null;

            ObservableCollection<XPBPrescribeCureApply> ret = new ObservableCollection<XPBPrescribeCureApply>();
            // Uses the same positive-IDX walk as the Study list converter; each collected record
            // also gets its own converted Customerize collection.
            for (; s != null && s.IDX > 0; s = s.next) {
                XPBPrescribeCureApply e = new XPBPrescribeCureApply();
                e.IDX = s.IDX;
                e.XSource_IDX = s.XSource_IDX;
                e.XParent_IDX = s.XParent_IDX;
                e.XParent_TBL = s.XParent_TBL;
                e.XParent_OBJ = s.XParent_OBJ;
                e.XCreateTime = s.XCreateTime;
                e.XTime = s.XTime;
                e.XOwner = s.XOwner;
                e.XReadPrvg = s.XReadPrvg;
                e.XWritePrvg = s.XWritePrvg;
                e.XCurrent = s.XCurrent;
                e.XStatus = s.XStatus;
                if (s.ApUseNote != null) e.ApUseNote = s.ApUseNote; else e.ApUseNote = "";
                if (s.ApCurrentApply != null) e.ApCurrentApply = s.ApCurrentApply; else e.ApCurrentApply = "";
                if (s.ApAttention != null) e.ApAttention = s.ApAttention; else e.ApAttention = "";
                // The child chain is converted separately for every parent node, so the work grows
                // with the total number of children.
                e.aPrescribeCustomerize = PBPrescribeCustomerize_M2VMList(s.aPrescribeCustomerize);
                ret.Add(e);
            }
            return ret;
        }
        /// <summary>
        /// Rebuilds an Apply model chain in input order. Each element goes through
        /// PBPrescribeCureApply_VM2M, so defaults and child conversion apply to each node.
        /// </summary>
        public static PBPrescribeCureApply PBPrescribeCureApply_VM2MList(ObservableCollection<XPBPrescribeCureApply> aList) {
            if (aList == null || aList.Count <= 0) return null;
            PBPrescribeCureApply aStartx = null;
            PBPrescribeCureApply aEndx = null;
            foreach (XPBPrescribeCureApply aa in aList) {
                PBPrescribeCureApply cc = PBPrescribeCureApply_VM2M(aa);
                // The first element becomes the head; each later element is hung on the previous
                // tail's next.
                if (aEndx == null) aStartx = cc;
                else aEndx.next = cc;

                aEndx = cc;
            }

            return aStartx;
        }
        //==================Customerize==============================
        public static XPBPrescribeCustomerize XPBPrescribeCustomerize_AddDB(string connectStr, XPBPrescribeCustomerize s, bool fChild, bool fCheckName, out string ServiceError) {
            // Customerize add follows the Apply add round trip: convert, insert through the model,
            // and convert back so values set by AddDB reach the caller. On any exception it
            // returns null with ServiceError set.
            try {
                ServiceError = null;

                PBPrescribeCustomerize aPL = PBPrescribeCustomerize_VM2M(s);
                // fChild and fCheckName are passed to the model unchanged; this wrapper does not
                // read them.
                aPL.AddDB(connectStr, fChild, fCheckName);
                return PBPrescribeCustomerize_M2VM(aPL);
            } catch (Exception ex) {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
    }
}
