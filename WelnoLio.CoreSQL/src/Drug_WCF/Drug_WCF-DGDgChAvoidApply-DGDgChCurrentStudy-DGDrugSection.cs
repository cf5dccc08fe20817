/*
 * Static service wrappers for three record kinds: DgChAvoidApply, DgChCurrentStudy and
 * DGDrugSection. Each wrapper creates a model object, has it read from or write to the database
 * named by connectStr, and maps the result into the matching X-prefixed view-model type. The model
 * holds loaded rows as a chain of nodes linked through next; the M2VMList helpers walk that chain
 * into an ObservableCollection, and the VM2MList helpers build a chain from a collection. Every
 * public service method catches any exception, copies its message into the ServiceError out
 * parameter, writes it to the console and returns null or 0. Callers must therefore check
 * ServiceError rather than catch.
 */
using Com.Torvilio.Drug;
using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace Com.Torvilio.Drug_WCF
{
    public partial class Drug_WCF
    {
        //DgChAvoidApply_Avoid_Taboo---------------------------------------
        public static ObservableCollection<XDGDgChAvoidApply> XDGDgChAvoidApply_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            // Builds a full-row query from optional filters, runs it through the model and returns
            // every loaded row as a view model. On failure it returns null, with the exception
            // message in ServiceError.
            try
            {
                // ServiceError is cleared first, so on success it is null; the catch block is the
                // only place that fills it.
                ServiceError = null;
                DGDgChAvoidApply s = new DGDgChAvoidApply();
                // Each optional filter appends its condition followed by AND, and the mandatory
                // XCurrent condition closes the clause. That way the text never ends in a dangling
                // AND, however many filters are skipped.
                string myQuery = "SELECT * from DgChAvoidApply WHERE ";
                // The owner filter uses LIKE, so % and _ in XOwner act as wildcards. Each single
                // quote is doubled so it stays inside the quoted literal. Null and empty both skip
                // the filter.
                if (XOwner != null && XOwner != "")
                    myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // A negative iSource, iParent or iStatus means no filter on that column; zero is
                // treated as a real value and matched.
                if (iSource >= 0)
                    myQuery = myQuery + " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery = myQuery + " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery = myQuery + " XStatus = " + iStatus + " AND ";
                // Example: XOwner "ab%", iSource 3, iParent -1, iStatus -1 and iCurrent 1 give
                // SELECT * from DgChAvoidApply WHERE  XOwner like 'ab%' AND  XSource_IDX = 3 AND
                // XCurrent = 1. iCurrent has no skip value, so a negative one is matched
                // literally.
                myQuery = myQuery + " XCurrent = " + iCurrent;
                // cLevel and maxLevel go to the model unchanged; whatever rows it loads hang off s
                // through next.
                s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                // If the head node's IDX is not positive, the returned collection is empty rather
                // than null.
                return DGDgChAvoidApply_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs caller-supplied SQL text, unchanged, through the model's full-row loader; unlike
        /// ListDB, no clause is built here.
        /// </summary>
        public static ObservableCollection<XDGDgChAvoidApply> XDGDgChAvoidApply_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChAvoidApply s = new DGDgChAvoidApply();
                s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChAvoidApply_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads the head of the record with key iID and maps that single node. Because s is never
        /// null here, the only null result comes from the catch block.
        /// </summary>
        public static XDGDgChAvoidApply XDGDgChAvoidApply_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChAvoidApply s = new DGDgChAvoidApply();
                s.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDgChAvoidApply_M2VM(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads head rows for parent key iPar and returns the whole chain as a list.
        /// </summary>
        public static ObservableCollection<XDGDgChAvoidApply> XDGDgChAvoidApply_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChAvoidApply s = new DGDgChAvoidApply();
                s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgChAvoidApply_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the same twelve column names that XDGDgChAvoidApply_ListDBHead selects, telling
        /// clients which fields a head-only load fills. ChAvoidApply_From and ChAvoidApply_Value
        /// are not among them.
        /// </summary>
        public static string XDGDgChAvoidApply_GetDBHeadFields(out string ServiceError)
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
        /// Uses the same filter rules as XDGDgChAvoidApply_ListDB but selects only the head
        /// columns. The ChAvoidApply_From and ChAvoidApply_Value of each view model therefore come
        /// from whatever the head loader leaves in the model, with null mapped to an empty string.
        /// </summary>
        public static ObservableCollection<XDGDgChAvoidApply> XDGDgChAvoidApply_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChAvoidApply s = new DGDgChAvoidApply();
                // This column list must stay in step with the string returned by
                // XDGDgChAvoidApply_GetDBHeadFields.
                string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DgChAvoidApply WHERE ";
                if (XOwner != null && XOwner != "")
                    myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery = myQuery + " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery = myQuery + " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery = myQuery + " XStatus = " + iStatus + " AND ";
                myQuery = myQuery + " XCurrent = " + iCurrent;
                // The head loader is used here, not GetDBbySql, to match the narrower column list.
                s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChAvoidApply_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// sFilter is handed to the model's filter-based head loader untouched; how it is placed
        /// into SQL is decided there.
        /// </summary>
        public static ObservableCollection<XDGDgChAvoidApply> XDGDgChAvoidApply_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChAvoidApply s = new DGDgChAvoidApply();
                s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDgChAvoidApply_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same as GetDBHeadbyFilter, but IsDistinct and nMax are also forwarded without any
        /// checks.
        /// </summary>
        public static ObservableCollection<XDGDgChAvoidApply> XDGDgChAvoidApply_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChAvoidApply s = new DGDgChAvoidApply();
                s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDgChAvoidApply_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards sQuery to the model's GetDBHeadbySqlX loader, then maps the chain.
        /// </summary>
        public static ObservableCollection<XDGDgChAvoidApply> XDGDgChAvoidApply_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChAvoidApply s = new DGDgChAvoidApply();
                s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDgChAvoidApply_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs caller-supplied SQL through the head loader, so the query is expected to select
        /// head columns.
        /// </summary>
        public static ObservableCollection<XDGDgChAvoidApply> XDGDgChAvoidApply_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChAvoidApply s = new DGDgChAvoidApply();
                s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChAvoidApply_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Copies a view model into a new model for writing. Only this node is copied; the view
        /// model has no chain.
        /// </summary>
        public static DGDgChAvoidApply DGDgChAvoidApply_VM2M(XDGDgChAvoidApply s)
        {
            DGDgChAvoidApply m = new DGDgChAvoidApply();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
            // A null XCreateTime marks the record as new. The current time goes into XCreateTime
            // and XTime, and the fixed values 2, 6, 1 and 2 go into XReadPrvg, XWritePrvg,
            // XCurrent and XStatus. These are written on the passed-in view model itself, so the
            // caller's object changes too. A record that has a creation time keeps its own values,
            // even zero ones.
            if (s.XCreateTime == null)
            {
                // DateTime.Now is read twice, so XCreateTime and XTime can differ slightly.
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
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

            // Null and empty text both become an empty string, so the model never carries null in
            // these two fields.
            if (s.ChAvoidApply_From != null && s.ChAvoidApply_From != "") m.ChAvoidApply_From = s.ChAvoidApply_From; else m.ChAvoidApply_From = "";
            if (s.ChAvoidApply_Value != null && s.ChAvoidApply_Value != "") m.ChAvoidApply_Value = s.ChAvoidApply_Value; else m.ChAvoidApply_Value = "";


            return m;
        }

        /// <summary>
        /// Maps one model node to a view model. The next link is ignored and s must not be null;
        /// the text fields get the same null-to-empty rule as VM2M.
        /// </summary>
        public static XDGDgChAvoidApply DGDgChAvoidApply_M2VM(DGDgChAvoidApply s)
        {
            XDGDgChAvoidApply m = new XDGDgChAvoidApply();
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

            if (s.ChAvoidApply_From != null && s.ChAvoidApply_From != "") m.ChAvoidApply_From = s.ChAvoidApply_From; else m.ChAvoidApply_From = "";
            if (s.ChAvoidApply_Value != null && s.ChAvoidApply_Value != "") m.ChAvoidApply_Value = s.ChAvoidApply_Value; else m.ChAvoidApply_Value = "";


            return m;
        }
        /// <summary>
        /// Walks the chain from s, converting each node, and stops at its end or at the first node
        /// whose IDX is not positive. Nodes after such a stop are dropped. A null s returns null.
        /// Example: a chain with IDX 5, 9, 0, 4 yields two items, 5 and 9.
        /// </summary>
        public static ObservableCollection<XDGDgChAvoidApply> DGDgChAvoidApply_M2VMList(DGDgChAvoidApply s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGDgChAvoidApply> ts2 = new ObservableCollection<XDGDgChAvoidApply>();
            while (s != null)
            {
                // A non-positive IDX ends the walk, so an unfilled head node produces an empty
                // collection.
                if (s.IDX <= 0)
                    break;
                XDGDgChAvoidApply vm = new XDGDgChAvoidApply();
                vm.IDX = s.IDX;
                vm.XSource_IDX = s.XSource_IDX;
                vm.XParent_IDX = s.XParent_IDX;
                vm.XParent_TBL = s.XParent_TBL;
                vm.XParent_OBJ = s.XParent_OBJ;
                vm.XCreateTime = s.XCreateTime;
                vm.XTime = s.XTime;
                vm.XOwner = s.XOwner;
                vm.XReadPrvg = s.XReadPrvg;
                vm.XWritePrvg = s.XWritePrvg;
                vm.XCurrent = s.XCurrent;
                vm.XStatus = s.XStatus;
                if (s.ChAvoidApply_From != null && s.ChAvoidApply_From != "") vm.ChAvoidApply_From = s.ChAvoidApply_From; else vm.ChAvoidApply_From = "";
                if (s.ChAvoidApply_Value != null && s.ChAvoidApply_Value != "") vm.ChAvoidApply_Value = s.ChAvoidApply_Value; else vm.ChAvoidApply_Value = "";
                ts2.Add(vm);
                // The cast expects every node in the chain to be a DGDgChAvoidApply. Any other
                // node type throws InvalidCastException, which the calling service method turns
                // into ServiceError.
                s = (DGDgChAvoidApply)s.next;
            }
            return ts2;
        }

        /// <summary>
        /// Builds a linked chain of models in collection order and returns its head; null or empty
        /// input returns null. Each item passes through VM2M, so new items in aList get their
        /// default fields written in place.
        /// </summary>
        public static DGDgChAvoidApply DGDgChAvoidApply_VM2MList(ObservableCollection<XDGDgChAvoidApply> aList)
        {
            if (aList == null || !(aList.Count > 0))
                return null;
            DGDgChAvoidApply ts1 = null, ts;
            DGDgChAvoidApply last = null;
            foreach (var x in (aList))
            {
                ts = DGDgChAvoidApply_VM2M(x);
                // The first item becomes the head and each later one is linked from the previous
                // node. Example: items A, B, C give A.next = B and B.next = C, while C.next stays
                // as the new model left it.
                if (last == null)
                    ts1 = ts;
                else
                    last.next = ts;
                last = ts;
            }
            return ts1;
        }


        //DgChCurrentStudy_Current_Study---------------------------------------
        public static XDGDgChCurrentStudy XDGDgChCurrentStudy_AddDB(string connectStr, XDGDgChCurrentStudy s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // Converts the view model, lets the model insert itself using fChild and fCheckName,
            // then maps the model back. That way any values the model holds after AddDB reach the
            // caller.
            try
            {
                ServiceError = null;
                // VM2M may write default times, privileges, current and status values into s
                // itself when its XCreateTime is null.
                DGDgChCurrentStudy m = DGDgChCurrentStudy_VM2M(s);
                m.AddDB(connectStr, fChild, fCheckName);
                return DGDgChCurrentStudy_M2VM(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same flow as AddDB, but calls the model's EditDB; a view model without XCreateTime still
        /// gets the new-record defaults before the edit.
        /// </summary>
        public static XDGDgChCurrentStudy XDGDgChCurrentStudy_EditDB(string connectStr, XDGDgChCurrentStudy s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCurrentStudy m = DGDgChCurrentStudy_VM2M(s);
                m.EditDB(connectStr, fChild, fCheckName);
                return DGDgChCurrentStudy_M2VM(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns whatever number the model's DeleteDB reports, and 0 on failure. A 0 alone does
        /// not separate a failure from a delete that reported 0, so ServiceError must be checked.
        /// </summary>
        public static int XDGDgChCurrentStudy_DeleteDB(string connectStr, XDGDgChCurrentStudy s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCurrentStudy m = DGDgChCurrentStudy_VM2M(s);
                return m.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Full load of one record by iID, mapped as a single view model; the next chain, if any,
        /// is not returned.
        /// </summary>
        public static XDGDgChCurrentStudy XDGDgChCurrentStudy_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCurrentStudy s = new DGDgChCurrentStudy();
                s.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDgChCurrentStudy_M2VM(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads through the model's GetDBx with key IDX and returns the whole chain as a list
        /// rather than one object.
        /// </summary>
        public static ObservableCollection<XDGDgChCurrentStudy> XDGDgChCurrentStudy_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCurrentStudy s = new DGDgChCurrentStudy();
                s.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDgChCurrentStudy_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads full rows for parent key iPar and returns the chain as a list.
        /// </summary>
        public static ObservableCollection<XDGDgChCurrentStudy> XDGDgChCurrentStudy_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCurrentStudy s = new DGDgChCurrentStudy();
                s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgChCurrentStudy_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same filter building and skip rules as XDGDgChAvoidApply_ListDB, applied to the
        /// DgChCurrentStudy table.
        /// </summary>
        public static ObservableCollection<XDGDgChCurrentStudy> XDGDgChCurrentStudy_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCurrentStudy s = new DGDgChCurrentStudy();
                string myQuery = "SELECT * from DgChCurrentStudy WHERE ";
                // LIKE matching with quotes doubled; null or empty XOwner adds no condition.
                if (XOwner != null && XOwner != "")
                    myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery = myQuery + " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery = myQuery + " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery = myQuery + " XStatus = " + iStatus + " AND ";
                // XCurrent is always compared, so it closes the clause after any AND-terminated
                // filters.
                myQuery = myQuery + " XCurrent = " + iCurrent;
                s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChCurrentStudy_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs caller SQL text unchanged through the full-row loader.
        /// </summary>
        public static ObservableCollection<XDGDgChCurrentStudy> XDGDgChCurrentStudy_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCurrentStudy s = new DGDgChCurrentStudy();
                s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChCurrentStudy_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Head-only load of one record; the result is non-null unless an exception was caught.
        /// </summary>
        public static XDGDgChCurrentStudy XDGDgChCurrentStudy_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCurrentStudy s = new DGDgChCurrentStudy();
                s.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDgChCurrentStudy_M2VM(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Head rows for parent key iPar, returned as a list.
        /// </summary>
        public static ObservableCollection<XDGDgChCurrentStudy> XDGDgChCurrentStudy_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCurrentStudy s = new DGDgChCurrentStudy();
                s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgChCurrentStudy_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Matches the column list selected in XDGDgChCurrentStudy_ListDBHead; ChCurrentStudy_From
        /// and ChCurrentStudy_Value are not part of it.
        /// </summary>
        public static string XDGDgChCurrentStudy_GetDBHeadFields(out string ServiceError)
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
        /// Head-column variant of XDGDgChCurrentStudy_ListDB with the same filter rules.
        /// </summary>
        public static ObservableCollection<XDGDgChCurrentStudy> XDGDgChCurrentStudy_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCurrentStudy s = new DGDgChCurrentStudy();
                // Keep this list in step with XDGDgChCurrentStudy_GetDBHeadFields.
                string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DgChCurrentStudy WHERE ";
                if (XOwner != null && XOwner != "")
                    myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery = myQuery + " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery = myQuery + " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery = myQuery + " XStatus = " + iStatus + " AND ";
                myQuery = myQuery + " XCurrent = " + iCurrent;
                s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChCurrentStudy_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// sFilter is forwarded untouched to the model's filter loader.
        /// </summary>
        public static ObservableCollection<XDGDgChCurrentStudy> XDGDgChCurrentStudy_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCurrentStudy s = new DGDgChCurrentStudy();
                s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDgChCurrentStudy_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// IsDistinct and nMax are forwarded to the model without checks.
        /// </summary>
        public static ObservableCollection<XDGDgChCurrentStudy> XDGDgChCurrentStudy_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCurrentStudy s = new DGDgChCurrentStudy();
                s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDgChCurrentStudy_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards sQuery to GetDBHeadbySqlX and maps the resulting chain.
        /// </summary>
        public static ObservableCollection<XDGDgChCurrentStudy> XDGDgChCurrentStudy_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCurrentStudy s = new DGDgChCurrentStudy();
                s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDgChCurrentStudy_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Caller SQL is run through the head loader and should select head columns.
        /// </summary>
        public static ObservableCollection<XDGDgChCurrentStudy> XDGDgChCurrentStudy_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCurrentStudy s = new DGDgChCurrentStudy();
                s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChCurrentStudy_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same mapping rules as DGDgChAvoidApply_VM2M, with the ChCurrentStudy text fields.
        /// </summary>
        public static DGDgChCurrentStudy DGDgChCurrentStudy_VM2M(XDGDgChCurrentStudy s)
        {
            DGDgChCurrentStudy m = new DGDgChCurrentStudy();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
            // A null XCreateTime triggers the same defaults (now, now, 2, 6, 1, 2), written into
            // the caller's view model before copying.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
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

            // Null or empty text is stored as an empty string.
            if (s.ChCurrentStudy_From != null && s.ChCurrentStudy_From != "") m.ChCurrentStudy_From = s.ChCurrentStudy_From; else m.ChCurrentStudy_From = "";
            if (s.ChCurrentStudy_Value != null && s.ChCurrentStudy_Value != "") m.ChCurrentStudy_Value = s.ChCurrentStudy_Value; else m.ChCurrentStudy_Value = "";


            return m;
        }

        /// <summary>
        /// Copies one node only; s must not be null and next is not followed.
        /// </summary>
        public static XDGDgChCurrentStudy DGDgChCurrentStudy_M2VM(DGDgChCurrentStudy s)
        {
            XDGDgChCurrentStudy m = new XDGDgChCurrentStudy();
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

            if (s.ChCurrentStudy_From != null && s.ChCurrentStudy_From != "") m.ChCurrentStudy_From = s.ChCurrentStudy_From; else m.ChCurrentStudy_From = "";
            if (s.ChCurrentStudy_Value != null && s.ChCurrentStudy_Value != "") m.ChCurrentStudy_Value = s.ChCurrentStudy_Value; else m.ChCurrentStudy_Value = "";


            return m;
        }
        /// <summary>
        /// Converts the chain until its end or the first node with a non-positive IDX; null input
        /// gives null, an unfilled head gives an empty collection.
        /// </summary>
        public static ObservableCollection<XDGDgChCurrentStudy> DGDgChCurrentStudy_M2VMList(DGDgChCurrentStudy s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGDgChCurrentStudy> ts2 = new ObservableCollection<XDGDgChCurrentStudy>();
            while (s != null)
            {
                if (s.IDX <= 0)
                    break;
                XDGDgChCurrentStudy vm = new XDGDgChCurrentStudy();
                vm.IDX = s.IDX;
                vm.XSource_IDX = s.XSource_IDX;
                vm.XParent_IDX = s.XParent_IDX;
                vm.XParent_TBL = s.XParent_TBL;
                vm.XParent_OBJ = s.XParent_OBJ;
                vm.XCreateTime = s.XCreateTime;
                vm.XTime = s.XTime;
                vm.XOwner = s.XOwner;
                vm.XReadPrvg = s.XReadPrvg;
                vm.XWritePrvg = s.XWritePrvg;
                vm.XCurrent = s.XCurrent;
                vm.XStatus = s.XStatus;
                if (s.ChCurrentStudy_From != null && s.ChCurrentStudy_From != "") vm.ChCurrentStudy_From = s.ChCurrentStudy_From; else vm.ChCurrentStudy_From = "";
                if (s.ChCurrentStudy_Value != null && s.ChCurrentStudy_Value != "") vm.ChCurrentStudy_Value = s.ChCurrentStudy_Value; else vm.ChCurrentStudy_Value = "";
                ts2.Add(vm);
                // Each node must be a DGDgChCurrentStudy or the cast throws, ending in
                // ServiceError at the caller.
                s = (DGDgChCurrentStudy)s.next;
            }
            return ts2;
        }

        /// <summary>
        /// Links converted items in list order and returns the head, or null for a null or empty
        /// list.
        /// </summary>
        public static DGDgChCurrentStudy DGDgChCurrentStudy_VM2MList(ObservableCollection<XDGDgChCurrentStudy> aList)
        {
            if (aList == null || !(aList.Count > 0))
                return null;
            DGDgChCurrentStudy ts1 = null, ts;
            DGDgChCurrentStudy last = null;
            foreach (var x in (aList))
            {
                ts = DGDgChCurrentStudy_VM2M(x);
                // The first item is kept as the head; every later item is attached to the previous
                // node's next.
                if (last == null)
                    ts1 = ts;
                else
                    last.next = ts;
                last = ts;
            }
            return ts1;
        }
        //DGDrugSection---------------------------------------
        public static XDGDrugSection XDGDrugSection_AddDB(string connectStr, XDGDrugSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // Same add flow as the other kinds: convert, insert through the model with fChild and
            // fCheckName, map back.
            try
            {
                ServiceError = null;
                // DGDrugSection_VM2M may change s before the insert.
                DGDrugSection m = DGDrugSection_VM2M(s);
                m.AddDB(connectStr, fChild, fCheckName);
                return DGDrugSection_M2VM(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Convert, call the model's EditDB, and return the model's state afterwards as a new view
        /// model.
        /// </summary>
        public static XDGDrugSection XDGDrugSection_EditDB(string connectStr, XDGDrugSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugSection m = DGDrugSection_VM2M(s);
                m.EditDB(connectStr, fChild, fCheckName);
                return DGDrugSection_M2VM(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the model's DeleteDB result, or 0 with ServiceError set when an exception is
        /// caught.
        /// </summary>
        public static int XDGDrugSection_DeleteDB(string connectStr, XDGDrugSection s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugSection m = DGDrugSection_VM2M(s);
                return m.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Full load of one DGDrugSection by iID; a null result only comes from the catch block.
        /// </summary>
        public static XDGDrugSection XDGDrugSection_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugSection s = new DGDrugSection();
                // cLevel and maxLevel are passed through unchanged, as in every loader call in
                // this class.
                s.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDrugSection_M2VM(s);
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
