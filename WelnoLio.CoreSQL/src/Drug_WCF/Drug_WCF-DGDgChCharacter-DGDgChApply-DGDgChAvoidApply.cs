/*
 * Static wrappers that expose three record kinds, DgChCharacter, DgChApply and DgChAvoidApply, as
 * X-prefixed objects by loading or saving through the matching DG-prefixed model objects. Each
 * wrapper creates a model object or converts one from its input, calls one of the model's database
 * methods with the connection string, and converts the result back. Loaded results arrive as a
 * chain linked through next. The M2VMList helpers walk that chain into an ObservableCollection,
 * and the VM2MList helpers rebuild a chain from a collection. Each method with a ServiceError
 * parameter catches any exception, stores its message there, prints it and returns null, or 0 for
 * deletes. The ListDB and ListDBHead methods build their own SELECT text from optional filters,
 * while the other query methods pass caller text straight to the model.
 */
using System;
using System.Collections.ObjectModel;

using System.Linq;


using Com.Torvilio.Drug;

namespace Com.Torvilio.Drug_WCF
{
	public partial class Drug_WCF
	{
        //DgChCharacter
        public static ObservableCollection<XDGDgChCharacter> XDGDgChCharacter_ListDB(
            String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                // ServiceError is an out parameter, so it must be set on both the success and the
                // catch path. Clearing it first means a successful call always reports null.
                ServiceError = null;
                DGDgChCharacter DB = new DGDgChCharacter();
                // Each filter is appended as "condition AND". The XCurrent test that always comes
                // last closes the final AND. Without that test, the text would end in a dangling
                // AND.
                String myQuery = "SELECT * from DgChCharacter WHERE ";
                // A null or empty owner skips the owner filter. Single quotes are doubled so the
                // value stays one SQL string literal: a'b becomes 'a''b'. Because the comparison
                // is LIKE, any % or _ in the owner acts as a wildcard rather than a literal
                // character.
                if (XOwner != null && XOwner != "") myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // A negative iSource, iParent or iStatus means no filter on that column. Zero and
                // above are matched exactly, so passing 0 filters for 0 instead of skipping the
                // filter.
                if (iSource >= 0) myQuery = myQuery + " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0) myQuery = myQuery + " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0) myQuery = myQuery + " XStatus = " + iStatus + " AND ";
                // XCurrent is filtered on every call, even when negative. For example, XOwner
                // null, iSource -1, iParent 5, iStatus -1 and iCurrent 1 give "SELECT * from
                // DgChCharacter WHERE  XParent_IDX = 5 AND  XCurrent = 1".
                myQuery = myQuery + " XCurrent = " + iCurrent;
                // cLevel and maxLevel are passed to the model loader unchanged. The loaded rows
                // are held in DB and in the nodes chained from it through next.
                DB.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                // The conversion stops at the first node whose IDX is not positive. If the model
                // leaves the head's IDX at 0 or below, the caller gets an empty collection rather
                // than null.
                return DGDgChCharacter_M2VMList(DB);
            }
            catch (Exception ex)
            {
                // Only the message is kept; the stack trace and any inner exception are dropped. A
                // null return, unlike an empty collection, therefore marks a failed call.
                ServiceError = ex.Message;
                // The message is also printed to standard output with an ERROR: prefix. Every
                // wrapper below repeats this pattern.
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs caller-supplied SQL text unchanged through the full-row loader GetDBbySql. The
        /// chain conversion and error capture are the same as in XDGDgChCharacter_ListDB.
        /// </summary>
        public static ObservableCollection<XDGDgChCharacter> XDGDgChCharacter_GetDBbySql(
            String connectStr, String myQuery, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCharacter DB = new DGDgChCharacter();
                DB.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChCharacter_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads one record by iID through GetDBHead and converts only that node. M2VM does not
        /// follow next, so any further chained nodes are dropped.
        /// </summary>
        public static XDGDgChCharacter XDGDgChCharacter_GetDBHead(
            String connectStr, int iID, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCharacter DB = new DGDgChCharacter();
                DB.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDgChCharacter_M2VM(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Head-level load by the parent value iPar. Every chained node with a positive IDX becomes
        /// one item in the returned collection.
        /// </summary>
        public static ObservableCollection<XDGDgChCharacter> XDGDgChCharacter_GetDBHeadbyPar(
            String connectStr, int iPar, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCharacter DB = new DGDgChCharacter();
                DB.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgChCharacter_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the fixed column list that XDGDgChCharacter_ListDBHead puts in its SELECT. The
        /// two strings must be changed together to stay in step.
        /// </summary>
        public static String XDGDgChCharacter_GetDBHeadFields(out String ServiceError)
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
        /// Builds its filters the same way as XDGDgChCharacter_ListDB but selects only the twelve
        /// head columns and loads them with GetDBHeadbySql. ChCharacter_From and ChCharacter_Value
        /// are not among those columns; any null left in them becomes an empty string during
        /// conversion.
        /// </summary>
        public static ObservableCollection<XDGDgChCharacter> XDGDgChCharacter_ListDBHead(
            String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCharacter DB = new DGDgChCharacter();
                String myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DgChCharacter WHERE ";
                if (XOwner != null && XOwner != "") myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) myQuery = myQuery + " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0) myQuery = myQuery + " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0) myQuery = myQuery + " XStatus = " + iStatus + " AND ";
                myQuery = myQuery + " XCurrent = " + iCurrent;
                DB.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChCharacter_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// sFilter is passed to the model untouched. How it is placed into a query is decided by
        /// GetDBHeadbyFilter, not by this wrapper.
        /// </summary>
        public static ObservableCollection<XDGDgChCharacter> XDGDgChCharacter_GetDBHeadbyFilter(
            String connectStr, String sFilter, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCharacter DB = new DGDgChCharacter();
                DB.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDgChCharacter_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// IsDistinct and nMax go to GetDBHeadbyFilterX together with the filter. This wrapper adds
        /// only the list conversion and error capture.
        /// </summary>
        public static ObservableCollection<XDGDgChCharacter> XDGDgChCharacter_GetDBHeadbyFilterX(
            String connectStr, String sFilter, bool IsDistinct, Int32 nMax, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCharacter DB = new DGDgChCharacter();
                DB.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDgChCharacter_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards sQuery to GetDBHeadbySqlX. It differs from XDGDgChCharacter_GetDBHeadbySql only
        /// in which model method runs.
        /// </summary>
        public static ObservableCollection<XDGDgChCharacter> XDGDgChCharacter_GetDBHeadbySqlX(
            String connectStr, String sQuery, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCharacter DB = new DGDgChCharacter();
                DB.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDgChCharacter_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs caller SQL through the head-column loader, the same call
        /// XDGDgChCharacter_ListDBHead makes with the query it builds itself.
        /// </summary>
        public static ObservableCollection<XDGDgChCharacter> XDGDgChCharacter_GetDBHeadbySql(
            String connectStr, String myQuery, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCharacter DB = new DGDgChCharacter();
                DB.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChCharacter_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        //M2VM, VM2M
        public static DGDgChCharacter DGDgChCharacter_VM2M(XDGDgChCharacter s)
        {
            // Copies a view object into a new model object for saving. s must not be null: a null
            // s throws NullReferenceException, which the calling wrappers catch and report through
            // ServiceError.
            DGDgChCharacter t = new DGDgChCharacter();
            t.IDX = s.IDX;
            t.XSource_IDX = s.XSource_IDX;
            t.XParent_IDX = s.XParent_IDX;
            t.XParent_TBL = s.XParent_TBL;
            t.XParent_OBJ = s.XParent_OBJ;

            // A null XCreateTime marks a record that was never saved. The defaults below are
            // written into s itself, not only into t, so the caller's object changes too. The two
            // DateTime.Now reads are separate and can differ slightly. XOwner gets no default.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                // These privilege, current and status values are set only on this path; a record
                // that already has XCreateTime keeps its own values. On an edit, a null
                // XCreateTime still overwrites these four fields with the defaults.
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            t.XCreateTime = s.XCreateTime;
            t.XTime = s.XTime;
            t.XOwner = s.XOwner;
            t.XReadPrvg = s.XReadPrvg;
            t.XWritePrvg = s.XWritePrvg;
            t.XCurrent = s.XCurrent;
            t.XStatus = s.XStatus;

            // Null text fields become empty strings, so the model never receives null in
            // ChCharacter_From or ChCharacter_Value.
            if (s.ChCharacter_From != null) t.ChCharacter_From = s.ChCharacter_From;
            else t.ChCharacter_From = "";
            if (s.ChCharacter_Value != null) t.ChCharacter_Value = s.ChCharacter_Value;
            else t.ChCharacter_Value = "";

            return t;
        }
        /// <summary>
        /// Converts a single model node into a new view object. The next link is not followed.
        /// Unlike VM2M, it fills no defaults for a null XCreateTime and leaves s unchanged; only
        /// the two text fields are turned from null into empty strings.
        /// </summary>
        public static XDGDgChCharacter DGDgChCharacter_M2VM(DGDgChCharacter s)
        {
            XDGDgChCharacter t = new XDGDgChCharacter();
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

            if (s.ChCharacter_From != null) t.ChCharacter_From = s.ChCharacter_From;
            else t.ChCharacter_From = "";
            if (s.ChCharacter_Value != null) t.ChCharacter_Value = s.ChCharacter_Value;
            else t.ChCharacter_Value = "";

            return t;
        }
        /// <summary>
        /// Walks the model chain from s through next and makes one view object per node. A null s
        /// returns null, while a head with IDX 0 or below returns an empty collection.
        /// </summary>
        public static ObservableCollection<XDGDgChCharacter> DGDgChCharacter_M2VMList(DGDgChCharacter s)
        {
            if (s == null) return null;
            ObservableCollection<XDGDgChCharacter> aList = new ObservableCollection<XDGDgChCharacter>();
            // The loop ends at null or at the first node with IDX 0 or below, so nodes after such
            // a node are never reached. For example, a chain with IDX 4, then 7, then 0 yields two
            // items.
            while (s != null && s.IDX > 0)
            {
                XDGDgChCharacter t = new XDGDgChCharacter();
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

                if (s.ChCharacter_From != null) t.ChCharacter_From = s.ChCharacter_From;
                else t.ChCharacter_From = "";
                if (s.ChCharacter_Value != null) t.ChCharacter_Value = s.ChCharacter_Value;
                else t.ChCharacter_Value = "";

                aList.Add(t);
                // Advancing through next is the only way forward. A chain that loops back on
                // itself with positive IDX values would keep this loop running.
                s = s.next;
            }
            return aList;
        }
        /// <summary>
        /// Builds a model chain in the same order as aList, making each node with
        /// DGDgChCharacter_VM2M. Any item whose XCreateTime is null therefore also gets the
        /// defaults written back into it. Null or empty input returns null rather than a model
        /// object.
        /// </summary>
        public static DGDgChCharacter DGDgChCharacter_VM2MList(ObservableCollection<XDGDgChCharacter> aList)
        {
            if (aList == null || aList.Count <= 0) return null;

            DGDgChCharacter mList = null;
            DGDgChCharacter lastDB = null;
            foreach (XDGDgChCharacter s in aList)
            {
                // A null item in aList makes VM2M throw. No try surrounds this method, so the
                // exception reaches the caller.
                DGDgChCharacter t = DGDgChCharacter_VM2M(s);
                // mList keeps the first node as the head to return, while lastDB tracks the tail.
                // Each new node is linked on at the end without walking the chain again.
                if (lastDB == null) mList = t;
                else lastDB.next = t;
                lastDB = t;
            }
            return mList;
        }





        //DgChApply
        public static XDGDgChApply XDGDgChApply_AddDB(
            String connectStr, XDGDgChApply s, bool fChild, bool fCheckName, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                // VM2M runs inside the try, so a null s or a conversion error is reported through
                // ServiceError. It also fills the creation defaults into s when XCreateTime is
                // null before the model is saved.
                DGDgChApply DB = DGDgChApply_VM2M(s);
                DB.AddDB(connectStr, fChild, fCheckName);
                // The model object is converted back after AddDB. The caller therefore gets the
                // fields as they stand after the insert, in a new object, rather than the object
                // it passed in.
                return DGDgChApply_M2VM(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static XDGDgChApply XDGDgChApply_EditDB(
            String connectStr, XDGDgChApply s, bool fChild, bool fCheckName, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                // EditDB goes through the same conversion. Editing a record whose XCreateTime is
                // null therefore also resets its privilege, current and status fields to the
                // defaults before saving.
                DGDgChApply DB = DGDgChApply_VM2M(s);
                DB.EditDB(connectStr, fChild, fCheckName);
                return DGDgChApply_M2VM(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static int XDGDgChApply_DeleteDB(
            String connectStr, XDGDgChApply s, bool fChild, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChApply DB = DGDgChApply_VM2M(s);
                // The int from DeleteDB is returned as is, and fChild is passed through unchanged.
                // The catch path also returns 0, so a 0 result alone does not show whether the
                // call failed.
                return DB.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        public static XDGDgChApply XDGDgChApply_GetDB(
            String connectStr, int iID, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChApply DB = new DGDgChApply();
                // GetDB fills this one object by iID. Only this head node is converted, as in the
                // other single-result wrappers.
                DB.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDgChApply_M2VM(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XDGDgChApply> XDGDgChApply_GetDBx(
            String connectStr, int IDX, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChApply DB = new DGDgChApply();
                // Unlike XDGDgChApply_GetDB, the GetDBx result is turned into a list, so every
                // chained node with a positive IDX is kept.
                DB.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDgChApply_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XDGDgChApply> XDGDgChApply_GetDBbyPar(
            String connectStr, int iPar, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChApply DB = new DGDgChApply();
                // Full-row load by the parent value iPar, with the whole chain converted.
                DB.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgChApply_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XDGDgChApply> XDGDgChApply_ListDB(
            String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChApply DB = new DGDgChApply();
                // Uses the same WHERE assembly as the DgChCharacter version, against table
                // DgChApply. A negative number skips its filter, the owner is matched with LIKE
                // with quotes doubled, and XCurrent is always tested.
                String myQuery = "SELECT * from DgChApply WHERE ";
                if (XOwner != null && XOwner != "") myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) myQuery = myQuery + " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0) myQuery = myQuery + " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0) myQuery = myQuery + " XStatus = " + iStatus + " AND ";
                myQuery = myQuery + " XCurrent = " + iCurrent;
                // The assembled text goes to the full-row loader; XDGDgChApply_ListDBHead sends
                // the same filters to the head loader instead.
                DB.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChApply_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XDGDgChApply> XDGDgChApply_GetDBbySql(
            String connectStr, String myQuery, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChApply DB = new DGDgChApply();
                // Caller SQL is run unchanged; only the chain conversion and error capture are
                // added.
                DB.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChApply_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static XDGDgChApply XDGDgChApply_GetDBHead(
            String connectStr, int iID, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChApply DB = new DGDgChApply();
                // Head-level load of one record by iID. Chained nodes after the head are not
                // converted.
                DB.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDgChApply_M2VM(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XDGDgChApply> XDGDgChApply_GetDBHeadbyPar(
            String connectStr, int iPar, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChApply DB = new DGDgChApply();
                // Head-level load by parent, converted as a list.
                DB.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgChApply_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static String XDGDgChApply_GetDBHeadFields(out String ServiceError)
        {
            try
            {
                ServiceError = null;
                // This column list must match the SELECT in XDGDgChApply_ListDBHead.
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XDGDgChApply> XDGDgChApply_ListDBHead(
            String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChApply DB = new DGDgChApply();
                // Same filters as XDGDgChApply_ListDB, but only the twelve head columns are
                // selected. ChApply_From and ChApply_Value end up as empty strings whenever the
                // model leaves them null.
                String myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DgChApply WHERE ";
                if (XOwner != null && XOwner != "") myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) myQuery = myQuery + " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0) myQuery = myQuery + " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0) myQuery = myQuery + " XStatus = " + iStatus + " AND ";
                myQuery = myQuery + " XCurrent = " + iCurrent;
                DB.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChApply_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XDGDgChApply> XDGDgChApply_GetDBHeadbyFilter(
            String connectStr, String sFilter, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChApply DB = new DGDgChApply();
                // sFilter is passed to the model untouched.
                DB.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDgChApply_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XDGDgChApply> XDGDgChApply_GetDBHeadbyFilterX(
            String connectStr, String sFilter, bool IsDistinct, Int32 nMax, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChApply DB = new DGDgChApply();
                // IsDistinct and nMax are interpreted by the model's GetDBHeadbyFilterX, not here.
                DB.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDgChApply_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XDGDgChApply> XDGDgChApply_GetDBHeadbySqlX(
            String connectStr, String sQuery, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChApply DB = new DGDgChApply();
                // Runs through GetDBHeadbySqlX rather than GetDBHeadbySql; the conversion and
                // error handling are the same.
                DB.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDgChApply_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XDGDgChApply> XDGDgChApply_GetDBHeadbySql(
            String connectStr, String myQuery, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChApply DB = new DGDgChApply();
                // Caller SQL goes through the head-column loader.
                DB.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChApply_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        //M2VM, VM2M
        public static DGDgChApply DGDgChApply_VM2M(XDGDgChApply s)
        {
            // Mirrors DGDgChCharacter_VM2M for DgChApply, including writing the creation defaults
            // into s when XCreateTime is null. A null s throws here.
            DGDgChApply t = new DGDgChApply();
            t.IDX = s.IDX;
            t.XSource_IDX = s.XSource_IDX;
            t.XParent_IDX = s.XParent_IDX;
            t.XParent_TBL = s.XParent_TBL;
            t.XParent_OBJ = s.XParent_OBJ;

            // The same fixed defaults as the DgChCharacter conversion are used, so the two record
            // kinds start with matching privilege and status values.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            t.XCreateTime = s.XCreateTime;
            t.XTime = s.XTime;
            t.XOwner = s.XOwner;
            t.XReadPrvg = s.XReadPrvg;
            t.XWritePrvg = s.XWritePrvg;
            t.XCurrent = s.XCurrent;
            t.XStatus = s.XStatus;

            // ChApply_From and ChApply_Value are the only fields specific to this type. A null
            // value becomes an empty string.
            if (s.ChApply_From != null) t.ChApply_From = s.ChApply_From;
            else t.ChApply_From = "";
            if (s.ChApply_Value != null) t.ChApply_Value = s.ChApply_Value;
            else t.ChApply_Value = "";

            return t;
        }
        public static XDGDgChApply DGDgChApply_M2VM(DGDgChApply s)
        {
            // Only the given node is copied; next is not followed, and no defaults are filled for
            // a null XCreateTime.
            XDGDgChApply t = new XDGDgChApply();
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

            if (s.ChApply_From != null) t.ChApply_From = s.ChApply_From;
            else t.ChApply_From = "";
            if (s.ChApply_Value != null) t.ChApply_Value = s.ChApply_Value;
            else t.ChApply_Value = "";

            return t;
        }
        public static ObservableCollection<XDGDgChApply> DGDgChApply_M2VMList(DGDgChApply s)
        {
            // A null chain gives null, while a head with IDX 0 or below gives an empty collection.
            if (s == null) return null;
            ObservableCollection<XDGDgChApply> aList = new ObservableCollection<XDGDgChApply>();
            // Stops at null or at the first non-positive IDX, the same stopping rule as the
            // DgChCharacter walk.
            while (s != null && s.IDX > 0)
            {
                XDGDgChApply t = new XDGDgChApply();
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

                if (s.ChApply_From != null) t.ChApply_From = s.ChApply_From;
                else t.ChApply_From = "";
                if (s.ChApply_Value != null) t.ChApply_Value = s.ChApply_Value;
                else t.ChApply_Value = "";

                aList.Add(t);
                s = s.next;
            }
            return aList;
        }
        public static DGDgChApply DGDgChApply_VM2MList(ObservableCollection<XDGDgChApply> aList)
        {
            // Null or empty input returns null instead of a model object.
            if (aList == null || aList.Count <= 0) return null;

            DGDgChApply mList = null;
            DGDgChApply lastDB = null;
            foreach (XDGDgChApply s in aList)
            {
                DGDgChApply t = DGDgChApply_VM2M(s);
                // The first converted node becomes the returned head; each later one is linked
                // after the previous tail, keeping the order of aList.
                if (lastDB == null) mList = t;
                else lastDB.next = t;
                lastDB = t;
            }
            return mList;
        }





        //DgChAvoidApply
        public static XDGDgChAvoidApply XDGDgChAvoidApply_AddDB(
            String connectStr, XDGDgChAvoidApply s, bool fChild, bool fCheckName, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                // Same add flow as XDGDgChApply_AddDB, using the DgChAvoidApply conversions. A
                // null XCreateTime again writes the defaults into s before the insert.
                DGDgChAvoidApply DB = DGDgChAvoidApply_VM2M(s);
                DB.AddDB(connectStr, fChild, fCheckName);
                return DGDgChAvoidApply_M2VM(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static XDGDgChAvoidApply XDGDgChAvoidApply_EditDB(
            String connectStr, XDGDgChAvoidApply s, bool fChild, bool fCheckName, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                // The edit uses the same conversion, so the default overwrite for a null
                // XCreateTime applies here too.
                DGDgChAvoidApply DB = DGDgChAvoidApply_VM2M(s);
                DB.EditDB(connectStr, fChild, fCheckName);
                return DGDgChAvoidApply_M2VM(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static int XDGDgChAvoidApply_DeleteDB(
            String connectStr, XDGDgChAvoidApply s, bool fChild, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChAvoidApply DB = DGDgChAvoidApply_VM2M(s);
                // The int from DeleteDB is returned directly, and the catch path returns 0.
                return DB.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        public static XDGDgChAvoidApply XDGDgChAvoidApply_GetDB(
            String connectStr, int iID, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChAvoidApply DB = new DGDgChAvoidApply();
                // Loads one record by iID; only the head node is converted back.
                DB.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDgChAvoidApply_M2VM(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XDGDgChAvoidApply> XDGDgChAvoidApply_GetDBx(
            String connectStr, int IDX, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChAvoidApply DB = new DGDgChAvoidApply();
                // Every chained node with a positive IDX from GetDBx is returned as a list item.
                DB.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDgChAvoidApply_M2VMList(DB);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XDGDgChAvoidApply> XDGDgChAvoidApply_GetDBbyPar(
            String connectStr, int iPar, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChAvoidApply DB = new DGDgChAvoidApply();
                // Full-row load by the parent value iPar, with the chain converted by
                // DGDgChAvoidApply_M2VMList.
                DB.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgChAvoidApply_M2VMList(DB);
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
