/*
 * Converts prescription chapter, adapt and section records between their database model types
 * (PB...) and the view-model types (XPB...) used by the service, and wraps the model's database
 * calls so that failures come back as a message instead of an exception. Models form singly linked
 * chains through next, while view models sit in ObservableCollections; the _VM2MList methods build
 * chains in collection order and the _M2VMList methods walk chains back into collections. Each
 * service wrapper converts its input, calls one model method and converts the result, setting
 * ServiceError to null on success or to the exception message on failure. The chapter and adapt
 * VM2M converters stamp creation defaults onto records that have no XCreateTime, and the adapt
 * Add/Edit/Delete wrappers run that converter before the model call.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using Com.Torvilio.Prescribe;
using System.Collections.ObjectModel;


namespace Com.Torvilio.Prescribe_WCF
{
    public partial class  Prescribe_WCF
    {
        #region PBPrescribeChapter
        /// <summary>
        /// Builds a model chapter from a view-model chapter by copying header fields, replacing
        /// null text fields with empty strings and converting the three child collections into
        /// linked chains. When XCreateTime is null, the record is treated as new and the defaults
        /// below are written into the view model s itself before they are copied, so the caller's
        /// object changes too.
        /// </summary>
        public static PBPrescribeChapter PBPrescribeChapter_VM2M(XPBPrescribeChapter s)
        {
            PBPrescribeChapter m = new PBPrescribeChapter();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
            // Only an unset creation time triggers the defaults. A record that already has
            // XCreateTime keeps its own XTime, privileges, XCurrent and XStatus, even if some of
            // those are empty.
            if (s.XCreateTime == null)
            {
                // XCreateTime and XTime each read DateTime.Now separately, so the two stamps can
                // differ slightly.
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            // This copy comes after the default block, so the model sees the defaulted values
            // rather than the original nulls.
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XOwner = s.XOwner;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            m.iSeq = s.iSeq;
            // Text fields never reach the model as null. For example, a chapter with ChWhy null is
            // stored with ChWhy = "".
            if (s.Chapter != null) m.Chapter = s.Chapter;
            else m.Chapter = "";
            if (s.ChName != null) m.ChName = s.ChName;
            else m.ChName = "";
            if (s.ChEnglishName != null) m.ChEnglishName = s.ChEnglishName;
            else m.ChEnglishName = "";
            if (s.ChDefinition != null) m.ChDefinition = s.ChDefinition;
            else m.ChDefinition = "";
            if (s.ChCureMethod != null) m.ChCureMethod = s.ChCureMethod;
            else m.ChCureMethod = "";
            if (s.ChWhy != null) m.ChWhy = s.ChWhy;
            else m.ChWhy = "";
            if (s.ChVideoFile != null) m.ChVideoFile = s.ChVideoFile;
            else m.ChVideoFile = "";
            // A null or empty aPrescribeAdapt collection yields a null chain head (see
            // PBPrescribeAdapt_VM2MList), so the model's child link is null rather than an empty
            // node.
            m.aPrescribeAdapt = PBPrescribeAdapt_VM2MList(s.aPrescribeAdapt);

            // Sections and summaries go through their own list converters in the same way, each
            // producing the head of a linked chain.
            m.aPrescribeSection = PBPrescribeSection_VM2MList(s.aPrescribeSection);

            m.aPrescribeSummary = PBPrescribeSummary_VM2MList(s.aPrescribeSummary);


            return m;
        }
        /// <summary>
        /// Converts one model chapter to a view model with no defaulting; only the text fields are
        /// normalised, with nulls becoming "". Only the node s itself is converted and its next
        /// link is ignored, unlike PBPrescribeChapter_M2VMList.
        /// </summary>
        public static XPBPrescribeChapter PBPrescribeChapter_M2VM(PBPrescribeChapter s)
        {
            XPBPrescribeChapter m = new XPBPrescribeChapter();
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
            m.iSeq = s.iSeq;
            if (s.Chapter != null) m.Chapter = s.Chapter;
            else m.Chapter = "";
            if (s.ChName != null) m.ChName = s.ChName;
            else m.ChName = "";
            if (s.ChEnglishName != null) m.ChEnglishName = s.ChEnglishName;
            else m.ChEnglishName = "";
            if (s.ChDefinition != null) m.ChDefinition = s.ChDefinition;
            else m.ChDefinition = "";
            if (s.ChCureMethod != null) m.ChCureMethod = s.ChCureMethod;
            else m.ChCureMethod = "";
            if (s.ChWhy != null) m.ChWhy = s.ChWhy;
            else m.ChWhy = "";
            if (s.ChVideoFile != null) m.ChVideoFile = s.ChVideoFile;
            else m.ChVideoFile = "";
            // Each child chain is converted into its own ObservableCollection by the matching list
            // converter.
            m.aPrescribeAdapt = PBPrescribeAdapt_M2VMList(s.aPrescribeAdapt);

            m.aPrescribeSection = PBPrescribeSection_M2VMList(s.aPrescribeSection);

            m.aPrescribeSummary = PBPrescribeSummary_M2VMList(s.aPrescribeSummary);


            return m;
        }
        /// <summary>
        /// Walks a linked chain of chapters from s along next and returns one view model per node,
        /// in chain order. A null head returns null, and a head whose IDX is not above zero returns
        /// an empty collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeChapter> PBPrescribeChapter_M2VMList(PBPrescribeChapter s)
        {
            if (s == null) return null;
            ObservableCollection<XPBPrescribeChapter> mList = new ObservableCollection<XPBPrescribeChapter>();
            // The walk stops at the first node whose IDX is zero or negative, so any nodes after
            // it are dropped even if they hold data. With a chain IDX 4 → 7 → 0 → 9, the result
            // holds two items.
            for (; s != null && s.IDX > 0; s = s.next)
            {
                // This per-node copy repeats PBPrescribeChapter_M2VM field by field, so a field
                // added to the chapter has to be added in both places.
                XPBPrescribeChapter m = new XPBPrescribeChapter();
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
                m.iSeq = s.iSeq;
                if (s.Chapter != null) m.Chapter = s.Chapter;
                else m.Chapter = "";
                if (s.ChName != null) m.ChName = s.ChName;
                else m.ChName = "";
                if (s.ChEnglishName != null) m.ChEnglishName = s.ChEnglishName;
                else m.ChEnglishName = "";
                if (s.ChDefinition != null) m.ChDefinition = s.ChDefinition;
                else m.ChDefinition = "";
                if (s.ChCureMethod != null) m.ChCureMethod = s.ChCureMethod;
                else m.ChCureMethod = "";
                if (s.ChWhy != null) m.ChWhy = s.ChWhy;
                else m.ChWhy = "";
                if (s.ChVideoFile != null) m.ChVideoFile = s.ChVideoFile;
                else m.ChVideoFile = "";
                // Children are converted per chapter, so every chapter item carries its own adapt,
                // section and summary collections.
                m.aPrescribeAdapt = PBPrescribeAdapt_M2VMList(s.aPrescribeAdapt);

                m.aPrescribeSection = PBPrescribeSection_M2VMList(s.aPrescribeSection);

                m.aPrescribeSummary = PBPrescribeSummary_M2VMList(s.aPrescribeSummary);

                mList.Add(m);
            }
            return mList;
        }
        /// <summary>
        /// Turns a view-model collection into a singly linked model chain, keeping collection
        /// order, and returns its head. A null or empty collection returns null rather than an
        /// empty node.
        /// </summary>
        public static PBPrescribeChapter PrescribeChapter_VM2MList(ObservableCollection<XPBPrescribeChapter> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            PBPrescribeChapter first = null;
            PBPrescribeChapter last = null;
            // first and last start as null. The first item becomes the head and each later item is
            // hung on the previous one's next, so three items A, B, C give A.next = B and B.next =
            // C, with C.next left as the converter set it.
            foreach (XPBPrescribeChapter m in aList)
            {
                // Each item goes through PBPrescribeChapter_VM2M, so items with no XCreateTime are
                // defaulted and are changed inside aList as well.
                PBPrescribeChapter a = PBPrescribeChapter_VM2M(m);
                if (last == null) first = a;
                else last.next = a;
                last = a;
            }
            return first;
        }
        #endregion
        #region PBPrescribeAdapt
        /// <summary>
        /// Converts the view model, lets the model insert itself with AddDB, then returns a fresh
        /// view model built from that model, so any values AddDB writes into m reach the caller. On
        /// any exception, the message goes to ServiceError and the console and null is returned; on
        /// success, ServiceError is null.
        /// </summary>
        public static XPBPrescribeAdapt XPBPrescribeAdapt_AddDB(string connectStr, XPBPrescribeAdapt s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {   ServiceError = null;
                // A null s makes the conversion throw, which the catch turns into a null result
                // carrying the exception message.
                PBPrescribeAdapt m = PBPrescribeAdapt_VM2M(s);
                // fChild and fCheckName are passed through unchanged; their effect is decided
                // inside the model's AddDB.
                m.AddDB(connectStr, fChild, fCheckName);
                return PBPrescribeAdapt_M2VM(m);
            }
            catch (Exception e)
            {
                // The message is both returned and printed; the exception object and its stack
                // trace are not kept.
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Same shape as the add wrapper but calls EditDB. Because VM2M defaults records without
        /// XCreateTime, an edited record that lacks one gets a new creation time and default flags
        /// before EditDB runs.
        /// </summary>
        public static XPBPrescribeAdapt XPBPrescribeAdapt_EditDB(string connectStr, XPBPrescribeAdapt s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {   ServiceError = null;
                PBPrescribeAdapt m = PBPrescribeAdapt_VM2M(s);
                m.EditDB(connectStr, fChild, fCheckName);
                return PBPrescribeAdapt_M2VM(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Converts the view model and returns the integer result of the model's DeleteDB. Failure
        /// also returns 0, so callers should check ServiceError to tell an error apart from a plain
        /// 0 result.
        /// </summary>
        public static int XPBPrescribeAdapt_DeleteDB(string connectStr, XPBPrescribeAdapt s, bool fChild, out string ServiceError)
        {
            try
            {   ServiceError = null;
                PBPrescribeAdapt m = PBPrescribeAdapt_VM2M(s);
                return m.DeleteDB(connectStr, fChild);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return 0;
            }
        }
        /// <summary>
        /// Loads one record by iID into a new model and converts it. The conversion runs on
        /// whatever GetDB left in m, so a lookup that finds nothing but does not throw still
        /// returns a view model, not null. cLevel and maxLevel are handed to the model unchanged.
        /// </summary>
        public static XPBPrescribeAdapt XPBPrescribeAdapt_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {	ServiceError = null;
                PBPrescribeAdapt m = new PBPrescribeAdapt();
                m.GetDB(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeAdapt_M2VM(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Unlike GetDB, the result goes through the list converter. The chain that GetDBx builds
        /// from m is returned as a collection, cut at the first node whose IDX is not positive.
        /// </summary>
        public static ObservableCollection<XPBPrescribeAdapt> XPBPrescribeAdapt_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {	ServiceError = null;
                PBPrescribeAdapt m = new PBPrescribeAdapt();
                m.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return PBPrescribeAdapt_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads the records for parent iPar into a chain headed by m and converts it with the list
        /// converter.
        /// </summary>
        public static ObservableCollection<XPBPrescribeAdapt> XPBPrescribeAdapt_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {	ServiceError = null;
                PBPrescribeAdapt m = new PBPrescribeAdapt();
                m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeAdapt_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds a filtered SELECT over the whole PrescribeAdapt row and runs it through
        /// GetDBbySql. A negative iSource, iParent or iStatus, or a null or empty XOwner, drops
        /// that condition; XCurrent is always matched.
        /// </summary>
        public static ObservableCollection<XPBPrescribeAdapt> XPBPrescribeAdapt_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {	ServiceError = null;
                PBPrescribeAdapt m = new PBPrescribeAdapt();
                string myQuery = "SELECT * from " + "PrescribeAdapt" + " WHERE ";
                // Single quotes in XOwner are doubled so the string literal stays closed. Because
                // the value goes into LIKE, any % or _ in it act as wildcards.
                if (XOwner != null && XOwner != "") myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // Each optional condition ends with " AND " and the XCurrent clause is appended
                // last, so the WHERE clause is never left dangling.
                if (iSource >= 0) myQuery = myQuery + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
                // Example: XOwner "o'n", iSource -1, iParent 5, iStatus -1 and iCurrent 1 give
                // SELECT * from PrescribeAdapt WHERE  XOwner like 'o''n' AND  XParent_IDX = 5 AND
                // XCurrent = 1.
                myQuery = myQuery + " XCurrent = "  + iCurrent.ToString();
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeAdapt_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes myQuery unchanged to the model's GetDBbySql and returns the resulting chain as a
        /// collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeAdapt> XPBPrescribeAdapt_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {   ServiceError = null;
                PBPrescribeAdapt m = new PBPrescribeAdapt();
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeAdapt_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Calls GetDBHead on a new model and converts the single result with
        /// PBPrescribeAdapt_M2VM, ignoring any next link.
        /// </summary>
        public static XPBPrescribeAdapt XPBPrescribeAdapt_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {	ServiceError = null;
                PBPrescribeAdapt m = new PBPrescribeAdapt();
                m.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeAdapt_M2VM(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Header-level counterpart of GetDBbyPar; the loaded chain is converted with the list
        /// converter.
        /// </summary>
        public static ObservableCollection<XPBPrescribeAdapt> XPBPrescribeAdapt_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {	ServiceError = null;
                PBPrescribeAdapt m = new PBPrescribeAdapt();
                m.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeAdapt_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        
        /// <summary>
        /// Returns the fixed column list for header queries. It matches the SELECT list in
        /// XPBPrescribeAdapt_ListDBHead and leaves out the AdAdapt, AdApplyType and AdAvoidApply
        /// content columns. Nothing in the try can throw, so ServiceError is always null here.
        /// </summary>
        public static string XPBPrescribeAdapt_GetDBHeadFields(out string ServiceError)
        {
            try
            {   ServiceError = null;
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
        /// Uses the same filter rules as XPBPrescribeAdapt_ListDB but selects only the header
        /// columns and loads through GetDBHeadbySql. If the model leaves the content text fields
        /// null, the returned items get "" for them from the list converter.
        /// </summary>
        public static ObservableCollection<XPBPrescribeAdapt> XPBPrescribeAdapt_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {	ServiceError = null;
                PBPrescribeAdapt m = new PBPrescribeAdapt();
                // The column list is written out again here rather than taken from
                // GetDBHeadFields, so the two have to be kept in step.
                string myQuery = "SELECT " + "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus" + " from " + "PrescribeAdapt" + " WHERE ";
                if (XOwner != null && XOwner != "") myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) myQuery = myQuery + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
                myQuery = myQuery + " XCurrent = "  + iCurrent.ToString();
                m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeAdapt_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }


        /// <summary>
        /// Passes sFilter straight to the model's GetDBHeadbyFilter; how the filter is applied is
        /// decided there.
        /// </summary>
        public static ObservableCollection<XPBPrescribeAdapt> XPBPrescribeAdapt_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {   ServiceError = null;
                PBPrescribeAdapt m = new PBPrescribeAdapt();
                m.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return PBPrescribeAdapt_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// IsDistinct and nMax are passed through unchanged to GetDBHeadbyFilterX along with the
        /// filter.
        /// </summary>
        public static ObservableCollection<XPBPrescribeAdapt> XPBPrescribeAdapt_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {   ServiceError = null;
                PBPrescribeAdapt m = new PBPrescribeAdapt();
                m.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return PBPrescribeAdapt_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Hands sQuery to GetDBHeadbySqlX and converts the resulting chain into a collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeAdapt> XPBPrescribeAdapt_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {   ServiceError = null;
                PBPrescribeAdapt m = new PBPrescribeAdapt();
                m.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return PBPrescribeAdapt_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        
        /// <summary>
        /// Runs a caller-supplied header query through GetDBHeadbySql, the same model call that
        /// XPBPrescribeAdapt_ListDBHead uses after building its own query.
        /// </summary>
        public static ObservableCollection<XPBPrescribeAdapt> XPBPrescribeAdapt_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {   ServiceError = null;
                PBPrescribeAdapt m = new PBPrescribeAdapt();
                m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeAdapt_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a model adapt from a view model and applies the same new-record defaults as
        /// PBPrescribeChapter_VM2M when XCreateTime is null, again writing them into s. Null
        /// AdAdapt, AdApplyType and AdAvoidApply become "". The next link is not set here;
        /// PBPrescribeAdapt_VM2MList links the nodes.
        /// </summary>
        public static PBPrescribeAdapt PBPrescribeAdapt_VM2M(XPBPrescribeAdapt s)
        {
            PBPrescribeAdapt m = new PBPrescribeAdapt();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
            // These defaults mirror the chapter converter, so changing them in only one place
            // would give chapters and adapts different defaults.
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
            if (s.AdAdapt != null) m.AdAdapt = s.AdAdapt;
            else m.AdAdapt = "";
            if (s.AdApplyType != null) m.AdApplyType = s.AdApplyType;
            else m.AdApplyType = "";
            if (s.AdAvoidApply != null) m.AdAvoidApply = s.AdAvoidApply;
            else m.AdAvoidApply = "";
            return m;
        }
        /// <summary>
        /// Converts a single model node without following next. Text nulls become "", and all other
        /// fields are copied as they are.
        /// </summary>
        public static XPBPrescribeAdapt PBPrescribeAdapt_M2VM(PBPrescribeAdapt s)
        {
            XPBPrescribeAdapt m = new XPBPrescribeAdapt();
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
            if (s.AdAdapt != null) m.AdAdapt = s.AdAdapt;
            else m.AdAdapt = "";
            if (s.AdApplyType != null) m.AdApplyType = s.AdApplyType;
            else m.AdApplyType = "";
            if (s.AdAvoidApply != null) m.AdAvoidApply = s.AdAvoidApply;
            else m.AdAvoidApply = "";
            return m;
        }
        /// <summary>
        /// Walks the adapt chain from s along next, producing one view model per node until it
        /// reaches a null or a node whose IDX is not above zero. A null head returns null.
        /// </summary>
        public static ObservableCollection<XPBPrescribeAdapt> PBPrescribeAdapt_M2VMList(PBPrescribeAdapt s)
        {
            if (s == null) return null;
            ObservableCollection<XPBPrescribeAdapt> mList = new ObservableCollection<XPBPrescribeAdapt>();
            // Example: a chain with IDX 3 → 5 → 0 yields two items, and a head whose IDX was left
            // at 0 by its load yields an empty collection.
            for (; s != null && s.IDX > 0; s = s.next)
            {
                XPBPrescribeAdapt m = new XPBPrescribeAdapt();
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
                if (s.AdAdapt != null) m.AdAdapt = s.AdAdapt;
                else m.AdAdapt = "";
                if (s.AdApplyType != null) m.AdApplyType = s.AdApplyType;
                else m.AdApplyType = "";
                if (s.AdAvoidApply != null) m.AdAvoidApply = s.AdAvoidApply;
                else m.AdAvoidApply = "";
                mList.Add(m);
            }
            return mList;
        }
        /// <summary>
        /// Links the converted items in collection order and returns the head. A null or empty
        /// collection returns null, which the chapter converter stores as its aPrescribeAdapt
        /// chain.
        /// </summary>
        public static PBPrescribeAdapt PBPrescribeAdapt_VM2MList(ObservableCollection<XPBPrescribeAdapt> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            PBPrescribeAdapt first = null;
            PBPrescribeAdapt last = null;
            foreach (XPBPrescribeAdapt m in aList)
            {
                PBPrescribeAdapt a = PBPrescribeAdapt_VM2M(m);
                if (last == null) first = a;
                else last.next = a;
                last = a;
            }
            return first;
        }
        #endregion
        #region PBPrescribeSection
        /// <summary>
        /// Section counterpart of the adapt add wrapper: it converts, calls AddDB with fChild and
        /// fCheckName, and converts back. Errors give null, with the message in ServiceError.
        /// </summary>
        public static XPBPrescribeSection XPBPrescribeSection_AddDB(string connectStr, XPBPrescribeSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {   ServiceError = null;
                PBPrescribeSection m = PBPrescribeSection_VM2M(s);
                m.AddDB(connectStr, fChild, fCheckName);
                return PBPrescribeSection_M2VM(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Calls EditDB on the converted section and then converts the model back, so any changes
        /// EditDB makes to m are visible to the caller.
        /// </summary>
        public static XPBPrescribeSection XPBPrescribeSection_EditDB(string connectStr, XPBPrescribeSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {   ServiceError = null;
                PBPrescribeSection m = PBPrescribeSection_VM2M(s);
                m.EditDB(connectStr, fChild, fCheckName);
                return PBPrescribeSection_M2VM(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the section model's DeleteDB result, or 0 with ServiceError set on failure.
        /// </summary>
        public static int XPBPrescribeSection_DeleteDB(string connectStr, XPBPrescribeSection s, bool fChild, out string ServiceError)
        {
            try
            {   ServiceError = null;
                PBPrescribeSection m = PBPrescribeSection_VM2M(s);
                return m.DeleteDB(connectStr, fChild);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return 0;
            }
        }
        /// <summary>
        /// Loads a single section by iID; the model is converted with PBPrescribeSection_M2VM
        /// whatever GetDB left in it.
        /// </summary>
        public static XPBPrescribeSection XPBPrescribeSection_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {	ServiceError = null;
                PBPrescribeSection m = new PBPrescribeSection();
                m.GetDB(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeSection_M2VM(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// GetDBx fills a chain starting at m, which is converted into a collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeSection> XPBPrescribeSection_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {	ServiceError = null;
                PBPrescribeSection m = new PBPrescribeSection();
                m.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return PBPrescribeSection_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads the sections for parent iPar and returns them as a collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeSection> XPBPrescribeSection_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {	ServiceError = null;
                PBPrescribeSection m = new PBPrescribeSection();
                m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeSection_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds the query the same way as XPBPrescribeAdapt_ListDB, against the PrescribeSection
        /// table. Optional owner, source, parent and status filters each end in " AND ", and the
        /// always-present XCurrent condition closes the clause.
        /// </summary>
        public static ObservableCollection<XPBPrescribeSection> XPBPrescribeSection_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {	ServiceError = null;
                PBPrescribeSection m = new PBPrescribeSection();
                string myQuery = "SELECT * from " + "PrescribeSection" + " WHERE ";
                // Example: XOwner null, iSource 2, iParent -1, iStatus 0 and iCurrent 1 give WHERE
                // XSource_IDX = 2 AND  XStatus = 0 AND  XCurrent = 1. A status of 0 is kept
                // because only negatives are skipped.
                if (XOwner != null && XOwner != "") myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) myQuery = myQuery + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
                myQuery = myQuery + " XCurrent = "  + iCurrent.ToString();
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeSection_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes myQuery unchanged to the section model's GetDBbySql.
        /// </summary>
        public static ObservableCollection<XPBPrescribeSection> XPBPrescribeSection_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {   ServiceError = null;
                PBPrescribeSection m = new PBPrescribeSection();
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeSection_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        
        
        /// <summary>
        /// Looks up sections matching sValue under the given iSource and iParent; the matching
        /// rules belong to the model's FindByName. Unlike the other loaders, this one takes no
        /// cLevel or maxLevel arguments.
        /// </summary>
        public static ObservableCollection<XPBPrescribeSection> XPBPrescribeSection_FindByName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            try
            {   ServiceError = null;
                PBPrescribeSection m = new PBPrescribeSection();
                m.FindByName(connectStr, sValue, iSource, iParent);
                return PBPrescribeSection_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        
        /// <summary>
        /// Header-only single load for a section, converted without following next.
        /// </summary>
        public static XPBPrescribeSection XPBPrescribeSection_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {	ServiceError = null;
                PBPrescribeSection m = new PBPrescribeSection();
                m.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeSection_M2VM(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Header-only load of the sections for iPar, returned as a collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeSection> XPBPrescribeSection_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {	ServiceError = null;
                PBPrescribeSection m = new PBPrescribeSection();
                m.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeSection_M2VMList(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        
        /// <summary>
        /// Fixed header column list for sections: the same twelve columns as the adapt list plus
        /// Name. As with the adapt version, the try body cannot throw, so ServiceError is always
        /// null.
        /// </summary>
        public static string XPBPrescribeSection_GetDBHeadFields(out string ServiceError)
        {
            try
            {   ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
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
