/*
 * Connects view-model records (XPBPrescribeCompare, XPBPrescribeTableCompare,
 * XPBPrescribeOrigCure) to the Com.Torvilio.Prescribe model classes through static service calls.
 * Each service method builds or converts a model object and runs one of its database methods with
 * the given connection string. It then converts the result back through the matching M2VM or
 * M2VMList mapper. Model results are chained through next, and the list mappers turn that chain
 * into an ObservableCollection and back. Service methods report failure by putting the exception
 * message in the ServiceError out parameter, writing it to the console and returning null, or 0
 * for deletes.
 */
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Prescribe_WCF
{
    /// <summary>
    /// 摘要：對應所有WCF
    /// </summary>
    public partial class Prescribe_WCF
    {
        //---PrescribeCompare--- SQL ---

        public static string XPBPrescribeCompare_GetDBHeadFields(out string ServiceError)
        {
            // Returns the twelve head column names in the same order as the column list that
            // XPBPrescribeCompare_ListDBHead puts in its SELECT, so the two lists have to be
            // changed together.
            try
            {
                ServiceError = null;
                //配合PBPrescribeCompare_VM2M
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            }
            catch (Exception e)
            {
                // ServiceError is an out parameter, so it is set on both paths: to null at the top
                // of the try on success, and to the exception message here.
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds a WHERE clause from optional filters, loads only the head columns of
        /// PrescribeCompare into a model chain, and then maps the chain to a collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCompare> XPBPrescribeCompare_ListDBHead(string connectStr,
            string XOwner, int iSource, int iParent, int iCurrent, int iStatus,int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // A fresh model object is created for each call; the query below fills it, and the
                // mapper then reads it and its next chain.
                Com.Torvilio.Prescribe.PBPrescribeCompare wsPBPrescribeCompare = new Com.Torvilio.Prescribe.PBPrescribeCompare();

                // Each optional condition is appended with a trailing AND, and the XCurrent test
                // is always appended last, so the clause never ends in a dangling AND and is never
                // empty.
                string mysql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PrescribeCompare WHERE ";
                // A null or empty owner skips the owner test. Otherwise single quotes are doubled
                // so the value stays inside the SQL literal, and LIKE gets no added wildcards, so
                // it matches exactly unless the caller passes % or _ itself.
                if ((XOwner != null) && (XOwner != ""))
                    mysql = mysql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // A negative value means no filter for source, parent and status, while 0 and up
                // are compared with =. Example: owner "", iSource -1, iParent 5, iStatus -1 and
                // iCurrent 1 give "... WHERE  XParent_IDX = 5 AND  XCurrent = 1".
                if (iSource >= 0)
                    mysql = mysql + " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    mysql = mysql + " XParent_IDX = " + iParent + " AND ";

                if (iStatus >= 0)
                    mysql = mysql + " XStatus = " + iStatus + " AND ";

                // iCurrent has no skip value, so even a negative iCurrent is compared. This method
                // cannot return rows for all XCurrent values.
                mysql = mysql + " XCurrent = " + iCurrent + "";

                // cLevel and maxLevel are passed to the model query unchanged. The results are
                // read back from this same object and its next chain, so the query has to run on
                // it before mapping.
                wsPBPrescribeCompare.GetDBHeadbySql(connectStr, mysql, cLevel, maxLevel);

                return PBPrescribeCompare_M2VMList(wsPBPrescribeCompare);
            }
            catch (Exception e)
            {
                // The message is written to standard output as well as returned, and the built
                // query is discarded.
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes sFilter straight to the model's GetDBHeadbyFilter; this method adds no conditions
        /// and no quoting of its own.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCompare> XPBPrescribeCompare_GetDBHeadbyFilter(string connectStr,
            string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeCompare wsPBPrescribeCompare = new Com.Torvilio.Prescribe.PBPrescribeCompare();
                wsPBPrescribeCompare.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

                //回傳→Viewmodel層
                return PBPrescribeCompare_M2VMList(wsPBPrescribeCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Works like XPBPrescribeCompare_GetDBHeadbyFilter, but IsDistinct and nMax are also
        /// passed unchanged to GetDBHeadbyFilterX.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCompare> XPBPrescribeCompare_GetDBHeadbyFilterX(string connectStr,
            string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeCompare wsPBPrescribeCompare = new Com.Torvilio.Prescribe.PBPrescribeCompare();
                wsPBPrescribeCompare.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

                //回傳→Viewmodel層
                return PBPrescribeCompare_M2VMList(wsPBPrescribeCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a complete caller-written query through GetDBHeadbySqlX; the query text is not
        /// checked or changed here.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCompare> XPBPrescribeCompare_GetDBHeadbySqlX(string connectStr,
            string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeCompare wsPBPrescribeCompare = new Com.Torvilio.Prescribe.PBPrescribeCompare();
                wsPBPrescribeCompare.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

                //回傳→Viewmodel層
                return PBPrescribeCompare_M2VMList(wsPBPrescribeCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Uses the same model method as XPBPrescribeCompare_ListDBHead, but takes a caller-written
        /// query instead of one built from filters.
        /// </summary>
        public static ObservableCollection<XPBPrescribeCompare> XPBPrescribeCompare_GetDBHeadbySql(string connectStr,
            string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeCompare wsPBPrescribeCompare = new Com.Torvilio.Prescribe.PBPrescribeCompare();
                wsPBPrescribeCompare.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

                //回傳→Viewmodel層
                return PBPrescribeCompare_M2VMList(wsPBPrescribeCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        //---XPBPrescribeCompare轉換---

        public static Com.Torvilio.Prescribe.PBPrescribeCompare PBPrescribeCompare_VM2M(XPBPrescribeCompare s)
        {
            //宣告１個Common物件
            Com.Torvilio.Prescribe.PBPrescribeCompare ss = new Com.Torvilio.Prescribe.PBPrescribeCompare();
            // The identity and parent link fields are copied first, exactly as given, with no
            // defaults.
            ss.IDX = s.IDX;
            ss.XSource_IDX = s.XSource_IDX;
            ss.XParent_IDX = s.XParent_IDX;
            ss.XParent_TBL = s.XParent_TBL;
            ss.XParent_OBJ = s.XParent_OBJ;

            // A view model with no XCreateTime gets starting values: both times become the current
            // local time, and the read, write, current and status fields get fixed numbers that
            // replace whatever they held. These values are written into the passed-in s itself, so
            // the caller's object changes too. XCreateTime and XTime come from two separate
            // DateTime.Now reads and can differ slightly.
            if (!s.XCreateTime.HasValue)//設定預設值
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            // After the defaults step, XCreateTime always has a value here; when it was already
            // set, all the other fields keep the caller's values.
            ss.XCreateTime = s.XCreateTime;
            ss.XTime = s.XTime;
            ss.XOwner = s.XOwner;
            ss.XReadPrvg = s.XReadPrvg;
            ss.XWritePrvg = s.XWritePrvg;
            ss.XCurrent = s.XCurrent;
            ss.XStatus = s.XStatus;

            // Null text becomes an empty string, so this mapper never hands null to the model for
            // CpDrugs or CpCompare.
            ss.CpDrugs = s.CpDrugs == null ? "" : s.CpDrugs;//備註
            ss.CpCompare = s.CpCompare == null ? "" : s.CpCompare;//備註
            return ss;
        }

        /// <summary>
        /// Copies a single model node without following next, so only the head of a result chain
        /// comes back. Unlike PBPrescribeCompare_VM2M, it sets no defaults.
        /// </summary>
        public static XPBPrescribeCompare PBPrescribeCompare_M2VM(Com.Torvilio.Prescribe.PBPrescribeCompare s)
        {
            //宣告１個Common物件
            XPBPrescribeCompare ss = new XPBPrescribeCompare();
            ss.IDX = s.IDX;
            ss.XSource_IDX = s.XSource_IDX;
            ss.XParent_IDX = s.XParent_IDX;
            ss.XParent_TBL = s.XParent_TBL;
            ss.XParent_OBJ = s.XParent_OBJ;
            ss.XCreateTime = s.XCreateTime;
            ss.XTime = s.XTime;
            ss.XOwner = s.XOwner;
            ss.XReadPrvg = s.XReadPrvg;
            ss.XWritePrvg = s.XWritePrvg;
            ss.XCurrent = s.XCurrent;
            ss.XStatus = s.XStatus;

            // Null text again becomes an empty string, so the view model never holds null in these
            // two fields.
            ss.CpDrugs = s.CpDrugs == null ? "" : s.CpDrugs;//備註
            ss.CpCompare = s.CpCompare == null ? "" : s.CpCompare;//備註

            return ss;
        }

        /// <summary>
        /// Walks the model chain through next and copies each node into a new view model, keeping
        /// chain order.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeCompare> PBPrescribeCompare_M2VMList(Com.Torvilio.Prescribe.PBPrescribeCompare s)
        {

            // A null model gives null, while a model whose head has IDX 0 or less gives an empty
            // collection, so callers have to handle both results.
            if (s == null)
                return null;

            //宣告list
            System.Collections.ObjectModel.ObservableCollection<XPBPrescribeCompare> aList = new System.Collections.ObjectModel.ObservableCollection<XPBPrescribeCompare>();

            // The walk stops at the first null link or the first node whose IDX is not positive,
            // even if more nodes follow it. Example: a chain with IDX 4, 9, 0, 12 yields two
            // entries, 4 and 9.
            while (s != null && s.IDX > 0)
            {
                //先把page屬性複製一份到臨時變數ss屬於XPBPrescribeCompare
                XPBPrescribeCompare ss = new XPBPrescribeCompare();
                ss.IDX = s.IDX;
                ss.XSource_IDX = s.XSource_IDX;
                ss.XParent_IDX = s.XParent_IDX;
                ss.XParent_TBL = s.XParent_TBL;
                ss.XParent_OBJ = s.XParent_OBJ;
                // Times and access fields are copied exactly as given; this direction applies no
                // defaults.
                ss.XCreateTime = s.XCreateTime;
                ss.XTime = s.XTime;
                ss.XOwner = s.XOwner;
                ss.XReadPrvg = s.XReadPrvg;
                ss.XWritePrvg = s.XWritePrvg;
                ss.XCurrent = s.XCurrent;
                ss.XStatus = s.XStatus;

                ss.CpDrugs = s.CpDrugs == null ? "" : s.CpDrugs;//備註
                ss.CpCompare = s.CpCompare == null ? "" : s.CpCompare;//備註
                aList.Add(ss);

                s = s.next;
            }

            //將aList回傳
            return aList;
        }

        /// <summary>
        /// Rebuilds a model chain from a collection by converting each item with
        /// PBPrescribeCompare_VM2M and linking it after the previous one, so chain order matches
        /// collection order.
        /// </summary>
        public static Com.Torvilio.Prescribe.PBPrescribeCompare PBPrescribeCompare_VM2MList(System.Collections.ObjectModel.ObservableCollection<XPBPrescribeCompare> aList)
        {
            // A null or empty collection gives null rather than an empty model.
            if (aList == null || aList.Count <= 0)
                return null;

            // head keeps the first node for the return value, and cur is the tail that each new
            // node is linked onto.
            Com.Torvilio.Prescribe.PBPrescribeCompare head = null;
            Com.Torvilio.Prescribe.PBPrescribeCompare cur = null;

            foreach (XPBPrescribeCompare aNode in aList)
            {
                // Each item passes through PBPrescribeCompare_VM2M, so items without XCreateTime
                // also get their defaults written back into the collection.
                Com.Torvilio.Prescribe.PBPrescribeCompare sNode = PBPrescribeCompare_VM2M(aNode);

                // cur is null only on the first pass, so the first node becomes head and each
                // later node is hung on the previous tail. Example: items A, B, C give head A,
                // A.next = B, B.next = C; C.next is not assigned here.
                if (cur == null)
                    head = sNode;
                else
                    cur.next = sNode;

                cur = sNode;
            }

            return head;
        }

        #region ---XPBPrescribeTableCompare--- SQL

        /// <summary>
        /// Converts the view model to a model and lets the model's AddDB write it with the fChild
        /// and fCheckName flags. It then returns the model converted back, so any change AddDB
        /// makes to the model object reaches the caller.
        /// </summary>
        public static XPBPrescribeTableCompare XPBPrescribeTableCompare_AddDB(string connectStr, XPBPrescribeTableCompare s,
            bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;

                // The conversion applies the creation defaults when s has no XCreateTime, which
                // also changes s itself before the write.
                Com.Torvilio.Prescribe.PBPrescribeTableCompare wsPBPrescribeTableCompare = PBPrescribeTableCompare_VM2M(s);
                wsPBPrescribeTableCompare.AddDB(connectStr, fChild, fCheckName);

                // Only this single model node is mapped back; next is not followed.
                return PBPrescribeTableCompare_M2VM(wsPBPrescribeTableCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Follows the same flow as XPBPrescribeTableCompare_AddDB but calls EditDB. The conversion
        /// applies the defaults step here too when XCreateTime is missing.
        /// </summary>
        public static XPBPrescribeTableCompare XPBPrescribeTableCompare_EditDB(string connectStr, XPBPrescribeTableCompare s,
            bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;

                Com.Torvilio.Prescribe.PBPrescribeTableCompare wsPBPrescribeTableCompare = PBPrescribeTableCompare_VM2M(s);
                wsPBPrescribeTableCompare.EditDB(connectStr, fChild, fCheckName);

                return PBPrescribeTableCompare_M2VM(wsPBPrescribeTableCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the int from the model's DeleteDB unchanged. On an exception it returns 0, so a
        /// 0 result alone does not show whether a failure happened, and ServiceError has to be
        /// checked.
        /// </summary>
        public static int XPBPrescribeTableCompare_DeleteDB(string connectStr, XPBPrescribeTableCompare s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;

                // The conversion still runs the defaults step, so a record without XCreateTime is
                // changed in place even on delete.
                Com.Torvilio.Prescribe.PBPrescribeTableCompare wsPBPrescribeTableCompare = PBPrescribeTableCompare_VM2M(s);

                return wsPBPrescribeTableCompare.DeleteDB(connectStr, fChild);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return 0;
            }
        }
        /// <summary>
        /// Loads one record by iID into a fresh model and maps only that node back, ignoring any
        /// further nodes the model holds.
        /// </summary>
        public static XPBPrescribeTableCompare XPBPrescribeTableCompare_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeTableCompare wsPBPrescribeTableCompare = new Com.Torvilio.Prescribe.PBPrescribeTableCompare();
                wsPBPrescribeTableCompare.GetDB(connectStr, iID, cLevel, maxLevel);

                return PBPrescribeTableCompare_M2VM(wsPBPrescribeTableCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// GetDBx also takes a single key, but its result goes through the list mapper. Nodes are
        /// returned up to the first null link or non-positive IDX.
        /// </summary>
        public static ObservableCollection<XPBPrescribeTableCompare> XPBPrescribeTableCompare_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeTableCompare wsPBPrescribeTableCompare = new Com.Torvilio.Prescribe.PBPrescribeTableCompare();
                wsPBPrescribeTableCompare.GetDBx(connectStr, IDX, cLevel, maxLevel);

                return PBPrescribeTableCompare_M2VMList(wsPBPrescribeTableCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads by the parent key iPar and returns the chain as a collection. When the head has no
        /// positive IDX, an empty collection comes back, not null.
        /// </summary>
        public static ObservableCollection<XPBPrescribeTableCompare> XPBPrescribeTableCompare_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeTableCompare wsPBPrescribeTableCompare = new Com.Torvilio.Prescribe.PBPrescribeTableCompare();
                wsPBPrescribeTableCompare.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

                return PBPrescribeTableCompare_M2VMList(wsPBPrescribeTableCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds the same filtered WHERE clause as the head list method but selects all columns
        /// and loads them with GetDBbySql.
        /// </summary>
        public static ObservableCollection<XPBPrescribeTableCompare> XPBPrescribeTableCompare_ListDB(string connectStr,
            string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeTableCompare wsPBPrescribeTableCompare = new Com.Torvilio.Prescribe.PBPrescribeTableCompare();

                // SELECT * is paired with GetDBbySql here, while
                // XPBPrescribeTableCompare_ListDBHead pairs its explicit head column list with
                // GetDBHeadbySql, keeping each query and its loader matched.
                string mysql = "SELECT * from PrescribeTableCompare WHERE ";
                // As in the other list builders, owner quotes are doubled and an empty owner is
                // skipped, and a negative iSource, iParent or iStatus drops that condition.
                if ((XOwner != null) && (XOwner != ""))
                    mysql = mysql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    mysql = mysql + " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    mysql = mysql + " XParent_IDX = " + iParent + " AND ";

                if (iStatus >= 0)
                    mysql = mysql + " XStatus = " + iStatus + " AND ";

                // XCurrent is always compared and closes the clause, which lets every earlier
                // condition end in AND.
                mysql = mysql + " XCurrent = " + iCurrent + "";

                wsPBPrescribeTableCompare.GetDBbySql(connectStr, mysql, cLevel, maxLevel);

                return PBPrescribeTableCompare_M2VMList(wsPBPrescribeTableCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a caller-written full query through GetDBbySql without changing the text.
        /// </summary>
        public static ObservableCollection<XPBPrescribeTableCompare> XPBPrescribeTableCompare_GetDBbySql(string connectStr,
            string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeTableCompare wsPBPrescribeTableCompare = new Com.Torvilio.Prescribe.PBPrescribeTableCompare();
                wsPBPrescribeTableCompare.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

                return PBPrescribeTableCompare_M2VMList(wsPBPrescribeTableCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Calls GetDBHead for one iID and maps back only the model node itself, without following
        /// next.
        /// </summary>
        public static XPBPrescribeTableCompare XPBPrescribeTableCompare_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeTableCompare wsPBPrescribeTableCompare = new Com.Torvilio.Prescribe.PBPrescribeTableCompare();
                wsPBPrescribeTableCompare.GetDBHead(connectStr, iID, cLevel, maxLevel);

                return PBPrescribeTableCompare_M2VM(wsPBPrescribeTableCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Calls GetDBHeadbyPar for the parent key iPar and returns the chain as a collection,
        /// which ends at the first null link or non-positive IDX.
        /// </summary>
        public static ObservableCollection<XPBPrescribeTableCompare> XPBPrescribeTableCompare_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeTableCompare wsPBPrescribeTableCompare = new Com.Torvilio.Prescribe.PBPrescribeTableCompare();
                wsPBPrescribeTableCompare.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

                return PBPrescribeTableCompare_M2VMList(wsPBPrescribeTableCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the same twelve column names as the PrescribeCompare version. The column list in
        /// XPBPrescribeTableCompare_ListDBHead matches it, so the two have to be changed together.
        /// </summary>
        public static string XPBPrescribeTableCompare_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                //配合PBPrescribeTableCompare_VM2M
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Filtered head listing over PrescribeTableCompare, using the same clause rules as
        /// XPBPrescribeTableCompare_ListDB. Only the twelve head columns are selected, and the
        /// loader is GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XPBPrescribeTableCompare> XPBPrescribeTableCompare_ListDBHead(string connectStr,
            string XOwner, int iSource, int iParent, int iCurrent, int iStatus,int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeTableCompare wsPBPrescribeTableCompare = new Com.Torvilio.Prescribe.PBPrescribeTableCompare();

                // The Co text columns are not in this SELECT; if the loader leaves them null, the
                // list mapper turns them into empty strings.
                string mysql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PrescribeTableCompare WHERE ";
                if ((XOwner != null) && (XOwner != ""))
                    mysql = mysql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    mysql = mysql + " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    mysql = mysql + " XParent_IDX = " + iParent + " AND ";

                if (iStatus >= 0)
                    mysql = mysql + " XStatus = " + iStatus + " AND ";

                // Example: owner "x", iSource 3, iParent -1, iStatus 2 and iCurrent 1 give "...
                // WHERE  XOwner like 'x' AND  XSource_IDX = 3 AND  XStatus = 2 AND  XCurrent = 1".
                mysql = mysql + " XCurrent = " + iCurrent + "";

                wsPBPrescribeTableCompare.GetDBHeadbySql(connectStr, mysql, cLevel, maxLevel);

                return PBPrescribeTableCompare_M2VMList(wsPBPrescribeTableCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes sFilter unchanged to GetDBHeadbyFilter and maps the resulting chain to a
        /// collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeTableCompare> XPBPrescribeTableCompare_GetDBHeadbyFilter(string connectStr,
            string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeTableCompare wsPBPrescribeTableCompare = new Com.Torvilio.Prescribe.PBPrescribeTableCompare();
                wsPBPrescribeTableCompare.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

                //回傳→Viewmodel層
                return PBPrescribeTableCompare_M2VMList(wsPBPrescribeTableCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Works like XPBPrescribeTableCompare_GetDBHeadbyFilter, with IsDistinct and nMax passed
        /// unchanged to GetDBHeadbyFilterX.
        /// </summary>
        public static ObservableCollection<XPBPrescribeTableCompare> XPBPrescribeTableCompare_GetDBHeadbyFilterX(string connectStr,
            string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeTableCompare wsPBPrescribeTableCompare = new Com.Torvilio.Prescribe.PBPrescribeTableCompare();
                wsPBPrescribeTableCompare.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

                //回傳→Viewmodel層
                return PBPrescribeTableCompare_M2VMList(wsPBPrescribeTableCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs the caller's query through GetDBHeadbySqlX; the text is not checked here.
        /// </summary>
        public static ObservableCollection<XPBPrescribeTableCompare> XPBPrescribeTableCompare_GetDBHeadbySqlX(string connectStr,
            string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeTableCompare wsPBPrescribeTableCompare = new Com.Torvilio.Prescribe.PBPrescribeTableCompare();
                wsPBPrescribeTableCompare.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

                //回傳→Viewmodel層
                return PBPrescribeTableCompare_M2VMList(wsPBPrescribeTableCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Uses the same loader as XPBPrescribeTableCompare_ListDBHead, but the caller supplies the
        /// whole query.
        /// </summary>
        public static ObservableCollection<XPBPrescribeTableCompare> XPBPrescribeTableCompare_GetDBHeadbySql(string connectStr,
            string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeTableCompare wsPBPrescribeTableCompare = new Com.Torvilio.Prescribe.PBPrescribeTableCompare();
                wsPBPrescribeTableCompare.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

                //回傳→Viewmodel層
                return PBPrescribeTableCompare_M2VMList(wsPBPrescribeTableCompare);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        //---XPBPrescribeTableCompare轉換---

        public static Com.Torvilio.Prescribe.PBPrescribeTableCompare PBPrescribeTableCompare_VM2M(XPBPrescribeTableCompare s)
        {
            //宣告１個Common物件
            Com.Torvilio.Prescribe.PBPrescribeTableCompare ss = new Com.Torvilio.Prescribe.PBPrescribeTableCompare();
            // Follows the same mapping rules as PBPrescribeCompare_VM2M: identity and parent
            // fields are copied as given, then the defaults step runs, then the remaining fields
            // are copied.
            ss.IDX = s.IDX;
            ss.XSource_IDX = s.XSource_IDX;
            ss.XParent_IDX = s.XParent_IDX;
            ss.XParent_TBL = s.XParent_TBL;
            ss.XParent_OBJ = s.XParent_OBJ;

            // With no XCreateTime, both times become now, and the read, write, current and status
            // fields take fixed values, written into s before being copied. When XCreateTime is
            // set, all of these stay as the caller gave them.
            if (!s.XCreateTime.HasValue)//設定預設值
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            ss.XCreateTime = s.XCreateTime;
            ss.XTime = s.XTime;
            ss.XOwner = s.XOwner;
            ss.XReadPrvg = s.XReadPrvg;
            ss.XWritePrvg = s.XWritePrvg;
            ss.XCurrent = s.XCurrent;
            ss.XStatus = s.XStatus;

            // Each of the six Co text fields maps null to an empty string, so the model gets no
            // nulls from this mapper.
            ss.CoDrugName = s.CoDrugName == null ? "" : s.CoDrugName;//備註
            ss.CoComponent = s.CoComponent == null ? "" : s.CoComponent;//備註
            ss.CoFunctionality = s.CoFunctionality == null ? "" : s.CoFunctionality;//備註
            ss.CoMainCure = s.CoMainCure == null ? "" : s.CoMainCure;//備註
            ss.CoCause = s.CoCause == null ? "" : s.CoCause;//備註
            ss.CoNote = s.CoNote == null ? "" : s.CoNote;//備註
            return ss;
        }

        /// <summary>
        /// Maps a single node back to a view model; it applies no defaults and does not follow
        /// next.
        /// </summary>
        public static XPBPrescribeTableCompare PBPrescribeTableCompare_M2VM(Com.Torvilio.Prescribe.PBPrescribeTableCompare s)
        {
            //宣告１個Common物件
            XPBPrescribeTableCompare ss = new XPBPrescribeTableCompare();
            ss.IDX = s.IDX;
            ss.XSource_IDX = s.XSource_IDX;
            ss.XParent_IDX = s.XParent_IDX;
            ss.XParent_TBL = s.XParent_TBL;
            ss.XParent_OBJ = s.XParent_OBJ;
            ss.XCreateTime = s.XCreateTime;
            ss.XTime = s.XTime;
            ss.XOwner = s.XOwner;
            ss.XReadPrvg = s.XReadPrvg;
            ss.XWritePrvg = s.XWritePrvg;
            ss.XCurrent = s.XCurrent;
            ss.XStatus = s.XStatus;

            // Null text fields become empty strings in the view model.
            ss.CoDrugName = s.CoDrugName == null ? "" : s.CoDrugName;//備註
            ss.CoComponent = s.CoComponent == null ? "" : s.CoComponent;//備註
            ss.CoFunctionality = s.CoFunctionality == null ? "" : s.CoFunctionality;//備註
            ss.CoMainCure = s.CoMainCure == null ? "" : s.CoMainCure;//備註
            ss.CoCause = s.CoCause == null ? "" : s.CoCause;//備註
            ss.CoNote = s.CoNote == null ? "" : s.CoNote;//備註

            return ss;
        }

        /// <summary>
        /// Converts a model chain to a collection in chain order. Null input gives null, and a head
        /// whose IDX is not positive gives an empty collection.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPBPrescribeTableCompare> PBPrescribeTableCompare_M2VMList(Com.Torvilio.Prescribe.PBPrescribeTableCompare s)
        {

            if (s == null)
                return null;

            //宣告list
            System.Collections.ObjectModel.ObservableCollection<XPBPrescribeTableCompare> aList = new System.Collections.ObjectModel.ObservableCollection<XPBPrescribeTableCompare>();

            // Stops at a null link or at the first node with IDX 0 or less. Example: a chain with
            // IDX 7 then 3 then a null link yields two entries.
            while (s != null && s.IDX > 0)
            {
                //先把page屬性複製一份到臨時變數ss屬於XPBPrescribeTableCompare
                XPBPrescribeTableCompare ss = new XPBPrescribeTableCompare();
                ss.IDX = s.IDX;
                ss.XSource_IDX = s.XSource_IDX;
                ss.XParent_IDX = s.XParent_IDX;
                ss.XParent_TBL = s.XParent_TBL;
                ss.XParent_OBJ = s.XParent_OBJ;
                ss.XCreateTime = s.XCreateTime;
                ss.XTime = s.XTime;
                ss.XOwner = s.XOwner;
                ss.XReadPrvg = s.XReadPrvg;
                ss.XWritePrvg = s.XWritePrvg;
                ss.XCurrent = s.XCurrent;
                ss.XStatus = s.XStatus;

                ss.CoDrugName = s.CoDrugName == null ? "" : s.CoDrugName;//備註
                ss.CoComponent = s.CoComponent == null ? "" : s.CoComponent;//備註
                ss.CoFunctionality = s.CoFunctionality == null ? "" : s.CoFunctionality;//備註
                ss.CoMainCure = s.CoMainCure == null ? "" : s.CoMainCure;//備註
                ss.CoCause = s.CoCause == null ? "" : s.CoCause;//備註
                ss.CoNote = s.CoNote == null ? "" : s.CoNote;//備註
                aList.Add(ss);

                // Moving to next after the Add keeps the entries in chain order.
                s = s.next;
            }

            //將aList回傳
            return aList;
        }

        /// <summary>
        /// Links the converted items into a chain in collection order and returns the first node;
        /// null or an empty collection gives null.
        /// </summary>
        public static Com.Torvilio.Prescribe.PBPrescribeTableCompare PBPrescribeTableCompare_VM2MList(System.Collections.ObjectModel.ObservableCollection<XPBPrescribeTableCompare> aList)
        {
            if (aList == null || aList.Count <= 0)
                return null;

            Com.Torvilio.Prescribe.PBPrescribeTableCompare head = null;
            Com.Torvilio.Prescribe.PBPrescribeTableCompare cur = null;

            foreach (XPBPrescribeTableCompare aNode in aList)
            {
                // The conversion writes the creation defaults into any item with no XCreateTime,
                // which changes the collection's items too.
                Com.Torvilio.Prescribe.PBPrescribeTableCompare sNode = PBPrescribeTableCompare_VM2M(aNode);

                // The first item becomes head, and each later one is attached to the previous
                // node's next. The last node's next is not assigned here.
                if (cur == null)
                    head = sNode;
                else
                    cur.next = sNode;

                cur = sNode;
            }

            return head;
        }
        #endregion

        #region ---XPBPrescribeOrigCure--- SQL

        /// <summary>
        /// Converts s with PBPrescribeOrigCure_VM2M, calls AddDB with fChild and fCheckName, and
        /// maps the same model object back with PBPrescribeOrigCure_M2VM.
        /// </summary>
        public static XPBPrescribeOrigCure XPBPrescribeOrigCure_AddDB(string connectStr, XPBPrescribeOrigCure s,
            bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;

                Com.Torvilio.Prescribe.PBPrescribeOrigCure wsPBPrescribeOrigCure = PBPrescribeOrigCure_VM2M(s);
                wsPBPrescribeOrigCure.AddDB(connectStr, fChild, fCheckName);

                return PBPrescribeOrigCure_M2VM(wsPBPrescribeOrigCure);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Follows the same flow as XPBPrescribeOrigCure_AddDB but calls EditDB. On an exception
        /// the caller gets null, with the message in ServiceError.
        /// </summary>
        public static XPBPrescribeOrigCure XPBPrescribeOrigCure_EditDB(string connectStr, XPBPrescribeOrigCure s,
            bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;

                Com.Torvilio.Prescribe.PBPrescribeOrigCure wsPBPrescribeOrigCure = PBPrescribeOrigCure_VM2M(s);
                wsPBPrescribeOrigCure.EditDB(connectStr, fChild, fCheckName);

                return PBPrescribeOrigCure_M2VM(wsPBPrescribeOrigCure);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns DeleteDB's int as it is, or 0 when an exception is caught, so only ServiceError
        /// shows whether a 0 came from a failure.
        /// </summary>
        public static int XPBPrescribeOrigCure_DeleteDB(string connectStr, XPBPrescribeOrigCure s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;

                Com.Torvilio.Prescribe.PBPrescribeOrigCure wsPBPrescribeOrigCure = PBPrescribeOrigCure_VM2M(s);

                return wsPBPrescribeOrigCure.DeleteDB(connectStr, fChild);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return 0;
            }
        }
        /// <summary>
        /// Loads one record by iID and maps only that model node back, without the rest of any
        /// chain.
        /// </summary>
        public static XPBPrescribeOrigCure XPBPrescribeOrigCure_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeOrigCure wsPBPrescribeOrigCure = new Com.Torvilio.Prescribe.PBPrescribeOrigCure();
                wsPBPrescribeOrigCure.GetDB(connectStr, iID, cLevel, maxLevel);

                return PBPrescribeOrigCure_M2VM(wsPBPrescribeOrigCure);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads by IDX through GetDBx and returns the result through the list mapper, so a chain
        /// of several nodes can come back.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOrigCure> XPBPrescribeOrigCure_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeOrigCure wsPBPrescribeOrigCure = new Com.Torvilio.Prescribe.PBPrescribeOrigCure();
                wsPBPrescribeOrigCure.GetDBx(connectStr, IDX, cLevel, maxLevel);

                return PBPrescribeOrigCure_M2VMList(wsPBPrescribeOrigCure);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads the records for the parent key iPar and returns them as a collection built by
        /// PBPrescribeOrigCure_M2VMList.
        /// </summary>
        public static ObservableCollection<XPBPrescribeOrigCure> XPBPrescribeOrigCure_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Prescribe.PBPrescribeOrigCure wsPBPrescribeOrigCure = new Com.Torvilio.Prescribe.PBPrescribeOrigCure();
                wsPBPrescribeOrigCure.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

                return PBPrescribeOrigCure_M2VMList(wsPBPrescribeOrigCure);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        #endregion
    }
}
