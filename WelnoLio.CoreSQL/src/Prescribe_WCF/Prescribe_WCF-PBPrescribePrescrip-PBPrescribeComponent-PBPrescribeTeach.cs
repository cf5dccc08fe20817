/*
 * Converts prescription, component and teach records between two forms: linked model nodes chained
 * through next, and view-model objects held in ObservableCollection lists. It also wraps the
 * model's database calls for component and teach records as static service methods. A write takes
 * a view model, builds a model with the _VM2M converter, calls the model's AddDB, EditDB or
 * DeleteDB, and returns a fresh view model made by _M2VM. A read creates an empty model, lets one
 * of its GetDB-style methods fill it, and then converts the single object or the whole chain.
 * Wrappers report failure through their ServiceError out parameter rather than by throwing, and
 * the list converters stop at the first node whose IDX is not positive.
 */
using System;
using Com.Torvilio.Prescribe;
using System.Collections.ObjectModel;
namespace Com.Torvilio.Prescribe_WCF
{
    public partial class Prescribe_WCF
    {
        /***********************************************************************
         * PBPrescribePrescrip
         * *********************************************************************/
        public static ObservableCollection<XPBPrescribePrescrip> PBPrescribePrescrip_M2VMList(PBPrescribePrescrip s)
        {
            // A null head gives null, which callers can tell apart from the empty collection
            // returned when the head node exists but has an IDX of zero or less.
            if (s == null) return null;

            ObservableCollection<XPBPrescribePrescrip> aList = new ObservableCollection<XPBPrescribePrescrip>();
            // The walk follows next and ends at the first node with IDX <= 0, even if positive
            // nodes come after it. For a chain with IDX 5 → 7 → 0 → 9, the list holds the 5 and 7
            // records only.
            for (; s != null && s.IDX > 0; s = s.next)
            {
                XPBPrescribePrescrip vm = new XPBPrescribePrescrip();
                // The twelve header fields, from IDX through XStatus, are copied as they are, with
                // no null handling. Only the text fields below get substitutes.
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
                // Each null text field becomes "", so no text property of the view model is ever
                // null after conversion. An empty value from the model and a missing one therefore
                // look the same to the caller.
                if (s.PrName != null) vm.PrName = s.PrName; else vm.PrName = "";
                if (s.PrEnglishName != null) vm.PrEnglishName = s.PrEnglishName; else vm.PrEnglishName = "";
                if (s.PrChinesePron != null) vm.PrChinesePron = s.PrChinesePron; else vm.PrChinesePron = "";
                if (s.PrOriginate != null) vm.PrOriginate = s.PrOriginate; else vm.PrOriginate = "";
                if (s.PrAlias != null) vm.PrAlias = s.PrAlias; else vm.PrAlias = "";
                if (s.PrSource != null) vm.PrSource = s.PrSource; else vm.PrSource = "";
                if (s.PrUseMethod != null) vm.PrUseMethod = s.PrUseMethod; else vm.PrUseMethod = "";
                if (s.PrFunctionality != null) vm.PrFunctionality = s.PrFunctionality; else vm.PrFunctionality = "";
                if (s.PrMainApply != null) vm.PrMainApply = s.PrMainApply; else vm.PrMainApply = "";
                if (s.PrSong != null) vm.PrSong = s.PrSong; else vm.PrSong = "";
                if (s.PrPictureFile != null) vm.PrPictureFile = s.PrPictureFile; else vm.PrPictureFile = "";
                if (s.PrVideoFile != null) vm.PrVideoFile = s.PrVideoFile; else vm.PrVideoFile = "";

                // Each child chain of the node is converted by its own list converter. For the
                // component and teach chains, a null chain stays null and does not become an empty
                // list.
                vm.aPrescribeComponent = PBPrescribeComponent_M2VMList(s.aPrescribeComponent);
                vm.aPrescribeTeach = PBPrescribeTeach_M2VMList(s.aPrescribeTeach);
                vm.aPrescribeLatestArticle = PBPrescribeLatestArticle_M2VMList(s.aPrescribeLatestArticle);
                vm.aPrescribeExplain = PBPrescribeExplain_M2VMList(s.aPrescribeExplain);
                vm.aPrescribeMakeNote = PBPrescribeMakeNote_M2VMList(s.aPrescribeMakeNote);
                vm.aPrescribeCompare = PBPrescribeCompare_M2VMList(s.aPrescribeCompare);
                vm.aPrescribeTableCompare = PBPrescribeTableCompare_M2VMList(s.aPrescribeTableCompare);
                vm.aPrescribeOrigCure = PBPrescribeOrigCure_M2VMList(s.aPrescribeOrigCure);
                vm.aPrescribeOldArticle = PBPrescribeOldArticle_M2VMList(s.aPrescribeOldArticle);

                vm.aPrescribeCureStudy = PBPrescribeCureStudy_M2VMList(s.aPrescribeCureStudy);
                vm.aPrescribeCureApply = PBPrescribeCureApply_M2VMList(s.aPrescribeCureApply);

                // Items keep the order of the chain, so index 0 of the collection is always the
                // head node.
                aList.Add(vm);
            }
            // Nodes after the cut-off point described above are not visited, so any child chains
            // they hold are dropped as well.
            return aList;
        }

        public static PBPrescribePrescrip PBPrescribePrescrip_VM2MList(ObservableCollection<XPBPrescribePrescrip> aList)
        {
            // A null collection and an empty collection both give null, never a head node with
            // nothing in it.
            if (aList == null || aList.Count <= 0) return null;

            PBPrescribePrescrip pHead = null;
            PBPrescribePrescrip p0 = null;
            foreach (XPBPrescribePrescrip vm in aList)
            {
                // Each item is turned into a separate model node by the single-item converter. The
                // returned chain therefore holds new objects, not the view models themselves.
                PBPrescribePrescrip s = PBPrescribePrescrip_VM2M(vm);
                // The first converted node becomes the head, and each later node is hung on the
                // previous node's next. For the items [a, b, c], this gives a.next = b and b.next
                // = c, which keeps the collection order.
                if (p0 == null) pHead = s; else p0.next = s;
                p0 = s;
            }
            return pHead;
        }


        /***********************************************************************
         * PBPrescribeComponent
         * *********************************************************************/

        /***********************************************************************
         * Method AddDB:  Save a new PBPrescribeComponent.
         * *********************************************************************/
        public static XPBPrescribeComponent XPBPrescribeComponent_AddDB(string connectStr, XPBPrescribeComponent s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // Every exception, including the NullReferenceException thrown when s is null, is
            // caught here and reported through ServiceError instead of reaching the caller.
            try
            {
                // C# requires an out parameter to be assigned on every path. Clearing it first
                // means a call that succeeds always reports null.
                ServiceError = null;
                // When s has no XCreateTime, the converter writes default stamp and privilege
                // values into s itself, so the caller's object changes even if AddDB later fails.
                PBPrescribeComponent ss = PBPrescribeComponent_VM2M(s);
                // fChild and fCheckName are passed through unchanged, so their effect is decided
                // entirely inside the model's AddDB.
                ss.AddDB(connectStr, fChild, fCheckName);
                // The result is a new view model built from the model after AddDB has run. Any
                // field AddDB changed on the model shows up here and not in the s the caller
                // passed.
                return PBPrescribeComponent_M2VM(ss);
            }
            catch (Exception e)
            {
                // Only the exception message is kept, so the exception type and stack trace are
                // lost to the caller.
                ServiceError = e.Message;
                // The same message also goes to the console, which is the only local trace of the
                // failure.
                System.Console.WriteLine("ERROR: " + e.Message);
                // A null return on failure goes together with a non-null ServiceError, so callers
                // should test ServiceError and not only the return value.
                return null;
            }
        }

        /***********************************************************************
         * Method EditDB:  Save the changes after editing an PBPrescribeComponent object
         * *********************************************************************/
        public static XPBPrescribeComponent XPBPrescribeComponent_EditDB(string connectStr, XPBPrescribeComponent s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // EditDB goes through the same converter as AddDB, so a view model without
                // XCreateTime gets the same defaults before it is saved.
                PBPrescribeComponent ss = PBPrescribeComponent_VM2M(s);
                ss.EditDB(connectStr, fChild, fCheckName);
                // As with AddDB, the caller gets a fresh view model built from the model after the
                // edit.
                return PBPrescribeComponent_M2VM(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /***********************************************************************
         * Method DeleteDB:  Delete the current PBPrescribeComponent object
         * *********************************************************************/
        public static int XPBPrescribeComponent_DeleteDB(string connectStr, XPBPrescribeComponent s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeComponent ss = PBPrescribeComponent_VM2M(s);
                // The value is whatever DeleteDB returns. The failure path below also returns 0,
                // so only ServiceError shows whether a 0 came from the delete or from an
                // exception.
                return ss.DeleteDB(connectStr, fChild);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return 0;
            }
        }

        /***********************************************************************
         * Method GetDB: Retrieve an PBPrescribeComponent object by parameter
         * *********************************************************************/
        public static XPBPrescribeComponent XPBPrescribeComponent_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // A blank model serves as the target that GetDB fills from the database.
                PBPrescribeComponent ss = new PBPrescribeComponent();
                ss.GetDB(connectStr, iID, cLevel, maxLevel);
                // The single-item converter reads only the model object itself and ignores next. A
                // GetDB that filled nothing still yields a view model built from the blank model's
                // field values.
                return PBPrescribeComponent_M2VM(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /***********************************************************************
         * Method GetDBx: Retrieve an PBPrescribeComponent object by parameter
         * *********************************************************************/
        public static ObservableCollection<XPBPrescribeComponent> XPBPrescribeComponent_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeComponent ss = new PBPrescribeComponent();
                // GetDBx fills the model as a chain, which the list converter walks from this
                // head.
                ss.GetDBx(connectStr, IDX, cLevel, maxLevel);
                // The result is empty, not null, when the head node's IDX is not positive after
                // the read.
                return PBPrescribeComponent_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /***********************************************************************
         * Method GetDBbyPar: Retrieve an PBPrescribeComponent object by Par
         * *********************************************************************/
        public static ObservableCollection<XPBPrescribeComponent> XPBPrescribeComponent_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeComponent ss = new PBPrescribeComponent();
                // iPar selects records by parent inside GetDBbyPar. Rows are returned as a
                // collection because a parent can have several children.
                ss.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeComponent_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        public static ObservableCollection<XPBPrescribeComponent> XPBPrescribeComponent_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeComponent ss = new PBPrescribeComponent();
                // Every optional clause added below ends with " AND ", so the XCurrent clause that
                // is always appended closes the WHERE correctly whichever filters are present.
                string sql = "SELECT * from PrescribeComponent WHERE ";
                // Single quotes in XOwner are doubled so the value stays inside its string
                // literal. Because the test uses LIKE, any wildcard characters in XOwner act as
                // patterns. A null or empty owner adds no owner filter.
                if (XOwner != null && XOwner != "") sql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // A negative iSource, iParent or iStatus means "no filter". Zero is a real value
                // and does filter.
                if (iSource >= 0) sql += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) sql += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) sql += " XStatus = " + iStatus.ToString() + " AND ";
                // iCurrent has no skip value and is always filtered. For example, owner "abc",
                // iSource -1, iParent 12, iStatus -1 and iCurrent 1 give: SELECT * from
                // PrescribeComponent WHERE  XOwner like 'abc' AND  XParent_IDX = 12 AND  XCurrent
                // = 1.
                sql += " XCurrent = " + iCurrent.ToString();
                // The full-row query goes to GetDBbySql, while ListDBHead sends its header-only
                // query to the head variant.
                ss.GetDBbySql(connectStr, sql, cLevel, maxLevel);
                return PBPrescribeComponent_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        public static ObservableCollection<XPBPrescribeComponent> XPBPrescribeComponent_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeComponent ss = new PBPrescribeComponent();
                // myQuery reaches the model exactly as given, with no change or check here.
                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeComponent_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /***********************************************************************
         * GetDBHead: Retrieve an PBPrescribeComponent Head object by parameter
         * *********************************************************************/
        public static XPBPrescribeComponent XPBPrescribeComponent_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeComponent ss = new PBPrescribeComponent();
                // GetDBHead fills the model through its own head method and not GetDB, but the
                // full single-item converter is still used on the result.
                ss.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeComponent_M2VM(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /***********************************************************************
         * Method GetDBHeadbyPar: Retrieve an PBPrescribeComponent Head object by parent
         * *********************************************************************/
        public static ObservableCollection<XPBPrescribeComponent> XPBPrescribeComponent_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeComponent ss = new PBPrescribeComponent();
                // This is the head counterpart of GetDBbyPar and likewise returns every matching
                // row as a collection.
                ss.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeComponent_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        public static string XPBPrescribeComponent_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // The list matches, column for column, the SELECT list that ListDBHead builds, so
                // callers can use it to write their own header queries.
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        public static ObservableCollection<XPBPrescribeComponent> XPBPrescribeComponent_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeComponent ss = new PBPrescribeComponent();
                // Only the twelve header columns are selected, so the Co text fields are not read.
                // The converter turns them into "" in the resulting view models.
                string sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PrescribeComponent WHERE ";
                if (XOwner != null && XOwner != "") sql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) sql += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) sql += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) sql += " XStatus = " + iStatus.ToString() + " AND ";
                sql += " XCurrent = " + iCurrent.ToString();
                // The WHERE clause is built by the same rules as ListDB, and the query runs
                // through the head-only model method.
                ss.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
                return PBPrescribeComponent_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        public static ObservableCollection<XPBPrescribeComponent> XPBPrescribeComponent_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeComponent ss = new PBPrescribeComponent();
                // sFilter is passed through unchanged, and how it is placed into a query is
                // decided by the model's GetDBHeadbyFilter.
                ss.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return PBPrescribeComponent_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        public static ObservableCollection<XPBPrescribeComponent> XPBPrescribeComponent_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeComponent ss = new PBPrescribeComponent();
                // IsDistinct and nMax are forwarded as given. This wrapper neither limits nor
                // de-duplicates the rows itself.
                ss.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return PBPrescribeComponent_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        public static ObservableCollection<XPBPrescribeComponent> XPBPrescribeComponent_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeComponent ss = new PBPrescribeComponent();
                // The query string goes to GetDBHeadbySqlX, a separate model method from the
                // GetDBHeadbySql used in the next wrapper.
                ss.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return PBPrescribeComponent_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        public static ObservableCollection<XPBPrescribeComponent> XPBPrescribeComponent_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeComponent ss = new PBPrescribeComponent();
                // This is the same pass-through as GetDBbySql, except the model's head method does
                // the read.
                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeComponent_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }


        /***********************************************************************
         * Prescribe_Component
         * *********************************************************************/
        public static PBPrescribeComponent PBPrescribeComponent_VM2M(XPBPrescribeComponent s)
        {
            // No null check is made, so a null s throws at the first field access. In the service
            // wrappers that exception ends up in ServiceError.
            PBPrescribeComponent vm = new PBPrescribeComponent();
            vm.IDX = s.IDX;
            vm.XSource_IDX = s.XSource_IDX;
            vm.XParent_IDX = s.XParent_IDX;
            vm.XParent_TBL = s.XParent_TBL;
            vm.XParent_OBJ = s.XParent_OBJ;
            // A missing XCreateTime marks a record that has never been stamped. All six stamp and
            // privilege fields are then set on the caller's view model before copying. The two
            // DateTime.Now calls are separate and may differ slightly.
            if (!s.XCreateTime.HasValue)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            // The copying happens after the default block, so the model receives the filled-in
            // values whether they came from the caller or from the defaults.
            vm.XCreateTime = s.XCreateTime;
            vm.XTime = s.XTime;
            vm.XOwner = s.XOwner;
            vm.XReadPrvg = s.XReadPrvg;
            vm.XWritePrvg = s.XWritePrvg;
            vm.XCurrent = s.XCurrent;
            vm.XStatus = s.XStatus;
            // Null text becomes "" on the way into the model as well, so the database layer never
            // receives a null for these eight fields.
            if (s.CoOld != null) vm.CoOld = s.CoOld; else vm.CoOld = "";
            if (s.CoName != null) vm.CoName = s.CoName; else vm.CoName = "";
            if (s.CoMake != null) vm.CoMake = s.CoMake; else vm.CoMake = "";
            if (s.CoUsage != null) vm.CoUsage = s.CoUsage; else vm.CoUsage = "";
            if (s.CoServe != null) vm.CoServe = s.CoServe; else vm.CoServe = "";
            if (s.CoOthers != null) vm.CoOthers = s.CoOthers; else vm.CoOthers = "";
            if (s.CoOldAmount != null) vm.CoOldAmount = s.CoOldAmount; else vm.CoOldAmount = "";
            if (s.CoNewAmount != null) vm.CoNewAmount = s.CoNewAmount; else vm.CoNewAmount = "";
            return vm;
        }

        /// <summary>
        /// This converts exactly one object and ignores next. Null is not handled, and a null s
        /// throws at the first access.
        /// </summary>
        public static XPBPrescribeComponent PBPrescribeComponent_M2VM(PBPrescribeComponent s)
        {
            XPBPrescribeComponent vm = new XPBPrescribeComponent();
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
            // The same null-to-"" rule as the other direction applies, so a round trip through
            // both converters turns null text into "".
            if (s.CoOld != null) vm.CoOld = s.CoOld; else vm.CoOld = "";
            if (s.CoName != null) vm.CoName = s.CoName; else vm.CoName = "";
            if (s.CoMake != null) vm.CoMake = s.CoMake; else vm.CoMake = "";
            if (s.CoUsage != null) vm.CoUsage = s.CoUsage; else vm.CoUsage = "";
            if (s.CoServe != null) vm.CoServe = s.CoServe; else vm.CoServe = "";
            if (s.CoOthers != null) vm.CoOthers = s.CoOthers; else vm.CoOthers = "";
            if (s.CoOldAmount != null) vm.CoOldAmount = s.CoOldAmount; else vm.CoOldAmount = "";
            if (s.CoNewAmount != null) vm.CoNewAmount = s.CoNewAmount; else vm.CoNewAmount = "";
            return vm;
        }

        /// <summary>
        /// This mirrors the single-item mapping for each node, with the same null head → null and
        /// IDX &lt;= 0 stopping rules as the prescription list converter.
        /// </summary>
        public static ObservableCollection<XPBPrescribeComponent> PBPrescribeComponent_M2VMList(PBPrescribeComponent s)
        {
            if (s == null) return null;

            ObservableCollection<XPBPrescribeComponent> aList = new ObservableCollection<XPBPrescribeComponent>();
            // For example, a head with IDX 0 gives an empty collection, and a head with IDX 3
            // whose next is null gives one item.
            for (; s != null && s.IDX > 0; s = s.next)
            {
                XPBPrescribeComponent vm = new XPBPrescribeComponent();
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
                if (s.CoOld != null) vm.CoOld = s.CoOld; else vm.CoOld = "";
                if (s.CoName != null) vm.CoName = s.CoName; else vm.CoName = "";
                if (s.CoMake != null) vm.CoMake = s.CoMake; else vm.CoMake = "";
                if (s.CoUsage != null) vm.CoUsage = s.CoUsage; else vm.CoUsage = "";
                if (s.CoServe != null) vm.CoServe = s.CoServe; else vm.CoServe = "";
                if (s.CoOthers != null) vm.CoOthers = s.CoOthers; else vm.CoOthers = "";
                if (s.CoOldAmount != null) vm.CoOldAmount = s.CoOldAmount; else vm.CoOldAmount = "";
                if (s.CoNewAmount != null) vm.CoNewAmount = s.CoNewAmount; else vm.CoNewAmount = "";
                aList.Add(vm);
            }
            return aList;
        }

        /// <summary>
        /// This is the inverse of the list converter above. Null or empty input gives null, and the
        /// order is kept through next.
        /// </summary>
        public static PBPrescribeComponent PBPrescribeComponent_VM2MList(ObservableCollection<XPBPrescribeComponent> aList)
        {
            if (aList == null || aList.Count <= 0) return null;

            PBPrescribeComponent pHead = null;
            PBPrescribeComponent p0 = null;
            foreach (XPBPrescribeComponent vm in aList)
            {
                // Each item passes through VM2M, so any item without XCreateTime gets defaults
                // written into it during the conversion.
                PBPrescribeComponent s = PBPrescribeComponent_VM2M(vm);
                // The head is set only once, on the first pass, while p0 is still null.
                if (p0 == null) pHead = s; else p0.next = s;
                p0 = s;
            }
            return pHead;
        }

        /***********************************************************************
         * PBPrescribeTeach
         * *********************************************************************/

        /***********************************************************************
         * Method AddDB:  Save a new PBPrescribeTeach.
         * *********************************************************************/
        public static XPBPrescribeTeach XPBPrescribeTeach_AddDB(string connectStr, XPBPrescribeTeach s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // Before the insert, the teach record follows the same sequence as the component
                // record: converting the item, filling in defaults when XCreateTime is missing,
                // and reporting any exception through ServiceError.
                PBPrescribeTeach ss = PBPrescribeTeach_VM2M(s);
                ss.AddDB(connectStr, fChild, fCheckName);
                // The returned object is new and reflects the model after AddDB, not the caller's
                // s.
                return PBPrescribeTeach_M2VM(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /***********************************************************************
         * Method EditDB:  Save the changes after editing an PBPrescribeTeach object
         * *********************************************************************/
        public static XPBPrescribeTeach XPBPrescribeTeach_EditDB(string connectStr, XPBPrescribeTeach s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // EditDB receives a model built by the same converter, so an unstamped view model
                // is given defaults before the edit is saved.
                PBPrescribeTeach ss = PBPrescribeTeach_VM2M(s);
                ss.EditDB(connectStr, fChild, fCheckName);
                return PBPrescribeTeach_M2VM(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /***********************************************************************
         * Method DeleteDB:  Delete the current PBPrescribeTeach object
         * *********************************************************************/
        public static int XPBPrescribeTeach_DeleteDB(string connectStr, XPBPrescribeTeach s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeTeach ss = PBPrescribeTeach_VM2M(s);
                // The DeleteDB count is returned directly. The catch below also returns 0, so
                // ServiceError is what separates a failure from a zero result.
                return ss.DeleteDB(connectStr, fChild);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return 0;
            }
        }

        /***********************************************************************
         * Method GetDB: Retrieve an PBPrescribeTeach object by parameter
         * *********************************************************************/
        public static XPBPrescribeTeach XPBPrescribeTeach_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeTeach ss = new PBPrescribeTeach();
                // GetDB fills the blank teach model, and the single-item converter then ignores
                // any chain behind it.
                ss.GetDB(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeTeach_M2VM(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /***********************************************************************
         * Method GetDBx: Retrieve an PBPrescribeTeach object by parameter
         * *********************************************************************/
        public static ObservableCollection<XPBPrescribeTeach> XPBPrescribeTeach_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeTeach ss = new PBPrescribeTeach();
                // GetDBx may fill a chain. Only the positive-IDX prefix of that chain reaches the
                // returned collection.
                ss.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return PBPrescribeTeach_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /***********************************************************************
         * Method GetDBbyPar: Retrieve an PBPrescribeTeach object by Par
         * *********************************************************************/
        public static ObservableCollection<XPBPrescribeTeach> XPBPrescribeTeach_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeTeach ss = new PBPrescribeTeach();
                // This selects by parent and returns every matching teach row that the list
                // converter reaches.
                ss.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeTeach_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        public static ObservableCollection<XPBPrescribeTeach> XPBPrescribeTeach_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeTeach ss = new PBPrescribeTeach();
                // The WHERE clause is built exactly as for components but against the
                // PrescribeTeach table. Negative numeric filters are skipped, and XCurrent is
                // always applied.
                string sql = "SELECT * from PrescribeTeach WHERE ";
                // Quote doubling keeps the owner inside its literal, and LIKE treats any wildcard
                // in it as a pattern.
                if (XOwner != null && XOwner != "") sql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) sql += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) sql += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) sql += " XStatus = " + iStatus.ToString() + " AND ";
                // The unconditional XCurrent clause is what makes the trailing AND from the
                // clauses above valid.
                sql += " XCurrent = " + iCurrent.ToString();
                ss.GetDBbySql(connectStr, sql, cLevel, maxLevel);
                return PBPrescribeTeach_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        public static ObservableCollection<XPBPrescribeTeach> XPBPrescribeTeach_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeTeach ss = new PBPrescribeTeach();
                // The query is handed to the model as given.
                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeTeach_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /***********************************************************************
         * GetDBHead: Retrieve an PBPrescribeTeach Head object by parameter
         * *********************************************************************/
        public static XPBPrescribeTeach XPBPrescribeTeach_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeTeach ss = new PBPrescribeTeach();
                // This reads through the model's head method but maps the result with the full
                // single-item converter.
                ss.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeTeach_M2VM(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /***********************************************************************
         * Method GetDBHeadbyPar: Retrieve an PBPrescribeTeach Head object by parent
         * *********************************************************************/
        public static ObservableCollection<XPBPrescribeTeach> XPBPrescribeTeach_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeTeach ss = new PBPrescribeTeach();
                // This is the head read by parent, returned as a collection.
                ss.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeTeach_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        public static string XPBPrescribeTeach_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // The list matches the column list used by XPBPrescribeTeach_ListDBHead just
                // below.
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        public static ObservableCollection<XPBPrescribeTeach> XPBPrescribeTeach_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeTeach ss = new PBPrescribeTeach();
                // Only the header columns are selected, so the teach view models built from this
                // query carry just those fields.
                string sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PrescribeTeach WHERE ";
                if (XOwner != null && XOwner != "") sql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) sql += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) sql += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) sql += " XStatus = " + iStatus.ToString() + " AND ";
                sql += " XCurrent = " + iCurrent.ToString();
                // The query runs through the head-only model method. Its filters follow the same
                // rules as XPBPrescribeTeach_ListDB.
                ss.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
                return PBPrescribeTeach_M2VMList(ss);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        public static ObservableCollection<XPBPrescribeTeach> XPBPrescribeTeach_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeTeach ss = new PBPrescribeTeach();
                // sFilter is forwarded untouched, and the model's GetDBHeadbyFilter decides how it
                // is used.
                ss.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return PBPrescribeTeach_M2VMList(ss);
            }
            catch (Exception e)
            {
                // The failure handling is the same as in every other wrapper here: the message
                // goes into ServiceError, a copy is written to the console, and null is returned.
                ServiceError = e.Message;
                System.Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
    }
}
