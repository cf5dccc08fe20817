/*
 * Bridges the drug-content database model objects (DGDrugChapter, DGDgChDefinition,
 * DGDgChCharacter) and their observable view counterparts, the X-prefixed types. Each service
 * method builds a model object and asks it to load, add, edit or delete through the connection
 * string. It then converts the result back. Loaded rows arrive as a chain linked through next: the
 * M2VMList helpers flatten that chain into an ObservableCollection, and the VM2MList helpers
 * rebuild it in the same order. On failure each service method catches the exception, puts its
 * message in ServiceError, writes it to the console and returns null (0 for deletes), while
 * success leaves ServiceError null.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Com.Torvilio.Drug;

namespace Com.Torvilio.Drug_WCF
{
    public partial class Drug_WCF
    {
        // DrugChapter ============================================================

        public static ObservableCollection<XDGDrugChapter> XDGDrugChapter_ListDBHead(string connectStr, String XOwner, int iSource, int iParent, int iCurrent,
                int iStatus, int cLevel, int maxLevel, out String ServiceError)
        {
            // Building the SQL also runs inside the try, so any exception from it becomes a
            // ServiceError instead of escaping to the caller.
            try
            {
                // The out parameter must be assigned on every path, and null here is how callers
                // recognise success.
                ServiceError = null;
                DGDrugChapter oM = new DGDrugChapter();
                // Only the header columns plus ChChapter and ChName are selected, so
                // ChPictureFile, ChVideoFile and the child lists are not read by this query. The
                // text ends in WHERE so that each optional clause below can append itself followed
                // by a trailing AND.
                String sFilter = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,"
                    + "XWritePrvg,XCurrent,XStatus,ChChapter,ChName from DrugChapter WHERE ";
                // Single quotes in the owner are doubled so the value stays inside one SQL string
                // literal. Because the comparison is LIKE, any % or _ in XOwner acts as a
                // wildcard. A null or empty owner adds no clause.
                if (XOwner != null && XOwner != "") sFilter += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // A negative iSource, iParent or iStatus means no filter on that column. For
                // example, XOwner "ab'c", iSource 5, iParent -1, iStatus -1 and iCurrent 1 give
                // "... WHERE  XOwner like 'ab''c' AND  XSource_IDX = 5 AND  XCurrent = 1".
                if (iSource >= 0) sFilter += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) sFilter += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) sFilter += " XStatus = " + iStatus.ToString() + " AND ";
                // XCurrent is always compared, even when iCurrent is negative. It also closes the
                // chain of ANDs, so the statement never ends on a dangling AND.
                sFilter += " XCurrent = " + iCurrent.ToString();
                // cLevel and maxLevel are passed unchanged to the model load, and this layer does
                // not interpret them.
                oM.GetDBHeadbySql(connectStr, sFilter, cLevel, maxLevel);
                // The loaded rows form a chain from oM through next. The converter turns that
                // chain into a collection, which is empty rather than null when the first node has
                // IDX 0 or less.
                return DGDrugChapter_M2VMList(oM);
            }
            catch (Exception e)
            {
                // Only e.Message is kept. The exception type and stack trace are not passed back
                // to the caller.
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                // For list methods a null return is the failure signal, so callers must test for
                // null or check ServiceError before using the collection.
                return null;
            }
        }
        /// <summary>
        /// Passes the caller's filter text unchanged to the model's header load. Unlike the list
        /// method above, no quoting or clause building happens here, so the text must already be
        /// acceptable to GetDBHeadbyFilter.
        /// </summary>
        public static ObservableCollection<XDGDrugChapter> XDGDrugChapter_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugChapter oM = new DGDrugChapter();
                oM.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDrugChapter_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Works like XDGDrugChapter_GetDBHeadbyFilter but also forwards IsDistinct and nMax. How
        /// they shape the query is decided inside GetDBHeadbyFilterX, not here.
        /// </summary>
        public static ObservableCollection<XDGDrugChapter> XDGDrugChapter_GetDBHeadbyFilterX(string connectStr, string sFilter, Boolean IsDistinct, 
            int nMax, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugChapter oM = new DGDrugChapter();
                oM.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDrugChapter_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards a complete query to the model's GetDBHeadbySqlX exactly as given.
        /// </summary>
        public static ObservableCollection<XDGDrugChapter> XDGDrugChapter_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugChapter oM = new DGDrugChapter();
                oM.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDrugChapter_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        
        /// <summary>
        /// Runs a caller-supplied query through GetDBHeadbySql, the same load that
        /// XDGDrugChapter_ListDBHead uses after building its own statement.
        /// </summary>
        public static ObservableCollection<XDGDrugChapter> XDGDrugChapter_GetDBHeadbySql(string connectStr, String myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugChapter oM = new DGDrugChapter();
                oM.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugChapter_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        // DrugChapter ============================================================
        // M to VM ================================================================
        public static DGDrugChapter DGDrugChapter_VM2M(XDGDrugChapter s)
        {
            // Builds a new model from the view object. Each child collection is turned into a
            // linked chain by its VM2MList helper.
            DGDrugChapter t = new DGDrugChapter();
            t.IDX = s.IDX;
            t.XSource_IDX = s.XSource_IDX;
            t.XParent_IDX = s.XParent_IDX;
            t.XParent_TBL = s.XParent_TBL;
            t.XParent_OBJ = s.XParent_OBJ;
            // A null XCreateTime marks a record not yet stamped. Both times are set to now, and
            // the privilege, current and status fields get fixed defaults. These values are
            // written onto the source object s as well, so this conversion changes the caller's
            // view object, and a later conversion of s sees it as already stamped.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = System.DateTime.Now;
                s.XTime = System.DateTime.Now;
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
            // Null strings become empty strings, so the model never holds null in these four text
            // fields. An empty view string also stays empty, so afterwards null and empty cannot
            // be told apart.
            if (s.ChChapter != null) t.ChChapter = s.ChChapter; else t.ChChapter = "";
            if (s.ChName != null) t.ChName = s.ChName; else t.ChName = "";
            if (s.ChPictureFile != null) t.ChPictureFile = s.ChPictureFile; else t.ChPictureFile = "";
            if (s.ChVideoFile != null) t.ChVideoFile = s.ChVideoFile; else t.ChVideoFile = "";
            t.iSeq = s.iSeq;
            // Each child collection is converted by its own list helper into a chain headed on the
            // new model. For definitions, a null or empty collection gives a null chain.
            t.aDgChDefinition = DGDgChDefinition_VM2MList(s.aDgChDefinition);
            t.aDgChCharacter = DGDgChCharacter_VM2MList(s.aDgChCharacter);
            t.aDgChApply = DGDgChApply_VM2MList(s.aDgChApply);
            t.aDgChAvoidApply = DGDgChAvoidApply_VM2MList(s.aDgChAvoidApply);
            t.aDgChCurrentStudy = DGDgChCurrentStudy_VM2MList(s.aDgChCurrentStudy);
            t.aDrugSection = DGDrugSection_VM2MList(s.aDrugSection);
            t.aDrugChapterSummary = DGDrugChapterSummary_VM2MList(s.aDrugChapterSummary);
            t.aDrugQuestion = DGDrugQuestion_VM2MList(s.aDrugQuestion);
            return t;
        }
        /// <summary>
        /// Reverses DGDrugChapter_VM2M for a single object. It copies the fields without any
        /// defaulting, turns null strings into empty strings and turns each child chain into a
        /// collection. It converts only the object passed in, not the nodes that follow it through
        /// next.
        /// </summary>
        public static XDGDrugChapter DGDrugChapter_M2VM(DGDrugChapter s)
        {
            XDGDrugChapter t = new XDGDrugChapter();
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
            if (s.ChChapter != null) t.ChChapter = s.ChChapter; else t.ChChapter = "";
            if (s.ChName != null) t.ChName = s.ChName; else t.ChName = "";
            if (s.ChPictureFile != null) t.ChPictureFile = s.ChPictureFile; else t.ChPictureFile = "";
            if (s.ChVideoFile != null) t.ChVideoFile = s.ChVideoFile; else t.ChVideoFile = "";
            t.iSeq = s.iSeq;
            t.aDgChDefinition = DGDgChDefinition_M2VMList(s.aDgChDefinition);
            t.aDgChCharacter = DGDgChCharacter_M2VMList(s.aDgChCharacter);
            t.aDgChApply = DGDgChApply_M2VMList(s.aDgChApply);
            t.aDgChAvoidApply = DGDgChAvoidApply_M2VMList(s.aDgChAvoidApply);
            t.aDgChCurrentStudy = DGDgChCurrentStudy_M2VMList(s.aDgChCurrentStudy);
            t.aDrugSection = DGDrugSection_M2VMList(s.aDrugSection);
            t.aDrugChapterSummary = DGDrugChapterSummary_M2VMList(s.aDrugChapterSummary);
            t.aDrugQuestion = DGDrugQuestion_M2VMList(s.aDrugQuestion);
            return t;
        }
        /// <summary>
        /// Walks the next chain from s and converts each node until it meets null or a node whose
        /// IDX is 0 or less. Nodes after such a node are never reached. For a chain with IDX 4, 9,
        /// 0, 7, the result holds two items, for 4 and for 9.
        /// </summary>
        public static ObservableCollection<XDGDrugChapter> DGDrugChapter_M2VMList(DGDrugChapter s)
        {
            // A null head gives null, whereas a head with IDX 0 or less gives an empty collection.
            if (s == null) return null;
            ObservableCollection<XDGDrugChapter> aList = new ObservableCollection<XDGDrugChapter>();
            while (s != null && s.IDX > 0)
            {
                XDGDrugChapter t = new XDGDrugChapter();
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
                t.iSeq = s.iSeq;
                if (s.ChChapter != null) t.ChChapter = s.ChChapter; else t.ChChapter = "";
                if (s.ChName != null) t.ChName = s.ChName; else t.ChName = "";
                if (s.ChPictureFile != null) t.ChPictureFile = s.ChPictureFile; else t.ChPictureFile = "";
                if (s.ChVideoFile != null) t.ChVideoFile = s.ChVideoFile; else t.ChVideoFile = "";
                // Child chains are converted per item, so each chapter in the result carries its
                // own child collections, exactly as the model filled them.
                t.aDgChDefinition = DGDgChDefinition_M2VMList(s.aDgChDefinition);
                t.aDgChCharacter = DGDgChCharacter_M2VMList(s.aDgChCharacter);
                t.aDgChApply = DGDgChApply_M2VMList(s.aDgChApply);
                t.aDgChAvoidApply = DGDgChAvoidApply_M2VMList(s.aDgChAvoidApply);
                t.aDgChCurrentStudy = DGDgChCurrentStudy_M2VMList(s.aDgChCurrentStudy);
                t.aDrugSection = DGDrugSection_M2VMList(s.aDrugSection);
                t.aDrugChapterSummary = DGDrugChapterSummary_M2VMList(s.aDrugChapterSummary);
                t.aDrugQuestion = DGDrugQuestion_M2VMList(s.aDrugQuestion);
                aList.Add(t);
                s = s.next;
            }
            return aList;
        }
        /// <summary>
        /// Rebuilds a next-linked chain in collection order and returns its head. A null or empty
        /// collection gives null. For items A, B and C, the result is A, with A.next = B and B.next
        /// = C.
        /// </summary>
        public static DGDrugChapter DGDrugChapter_VM2MList(ObservableCollection<XDGDrugChapter> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            DGDrugChapter head = null; DGDrugChapter pre = null;
            foreach (XDGDrugChapter s in aList)
            {
                DGDrugChapter t = DGDrugChapter_VM2M(s);
                // The first converted item becomes the head, and each later one is hung on the
                // previous node's next, so the collection order is kept.
                if (pre == null) head = t; else pre.next = t;
                pre = t;
            }
            return head;
        }
        // M to VM ================================================================

        // DGDgChDefinition ============================================================
        public static XDGDgChDefinition XDGDgChDefinition_AddDB(string connectStr, XDGDgChDefinition s,
            bool fChild, bool fCheckName, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                // Converting first also stamps creation defaults onto s when its XCreateTime is
                // null.
                DGDgChDefinition oM = DGDgChDefinition_VM2M(s);
                // fChild and fCheckName are passed through unchanged, and their effect is decided
                // inside AddDB.
                oM.AddDB(connectStr, fChild, fCheckName);
                // The returned object is built from the model after AddDB, so any field AddDB sets
                // on the model shows up there rather than in s.
                return DGDgChDefinition_M2VM(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Follows the same steps as XDGDgChDefinition_AddDB but calls EditDB. The caller gets a
        /// freshly converted object, not s updated in place.
        /// </summary>
        public static XDGDgChDefinition XDGDgChDefinition_EditDB(string connectStr, XDGDgChDefinition s,
            bool fChild, bool fCheckName, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChDefinition oM = DGDgChDefinition_VM2M(s);
                oM.EditDB(connectStr, fChild, fCheckName);
                return DGDgChDefinition_M2VM(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Converts the view object, deletes it and returns the count that DeleteDB gives. On an
        /// exception it returns 0, so a 0 alone does not tell failure from a delete that returned
        /// 0, and ServiceError has to be checked.
        /// </summary>
        public static int XDGDgChDefinition_DeleteDB(string connectStr, XDGDgChDefinition s, bool fChild, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChDefinition oM = DGDgChDefinition_VM2M(s);
                return oM.DeleteDB(connectStr, fChild);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Loads one record by iID and converts only the model itself, not the nodes after it
        /// through next. There is no IDX check here, unlike the list helpers, so the caller
        /// receives an object carrying whatever values oM holds even when no row matched.
        /// </summary>
        public static XDGDgChDefinition XDGDgChDefinition_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChDefinition oM = new DGDgChDefinition();
                oM.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDgChDefinition_M2VM(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads through GetDBx and returns the whole resulting chain as a collection, whereas
        /// XDGDgChDefinition_GetDB returns a single object.
        /// </summary>
        public static ObservableCollection<XDGDgChDefinition> XDGDgChDefinition_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChDefinition oM = new DGDgChDefinition();
                oM.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDgChDefinition_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads rows for the parent value iPar and returns them as a collection. The collection
        /// stops at the first node with IDX 0 or less.
        /// </summary>
        public static ObservableCollection<XDGDgChDefinition> XDGDgChDefinition_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChDefinition oM = new DGDgChDefinition();
                oM.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgChDefinition_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds the same kind of optional-filter statement as XDGDrugChapter_ListDBHead, but it
        /// selects every column of DgChDefinition and loads through GetDBbySql, so the definition
        /// text fields are read along with the headers.
        /// </summary>
        public static ObservableCollection<XDGDgChDefinition> XDGDgChDefinition_ListDB(string connectStr, String XOwner, int iSource, int iParent,
                    int iCurrent, int iStatus, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChDefinition oM = new DGDgChDefinition();
                String sFilter = "SELECT * from DgChDefinition WHERE ";
                // Owner quotes are doubled, and negative numbers skip their clause, just as in the
                // chapter header list.
                if (XOwner != null && XOwner != "") sFilter += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) sFilter += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) sFilter += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) sFilter += " XStatus = " + iStatus.ToString() + " AND ";
                // XCurrent always ends the WHERE clause, which absorbs the trailing AND left by
                // any optional clause.
                sFilter += " XCurrent = " + iCurrent.ToString();
                oM.GetDBbySql(connectStr, sFilter, cLevel, maxLevel);
                return DGDgChDefinition_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes a caller-written query unchanged to the full-row load GetDBbySql.
        /// </summary>
        public static ObservableCollection<XDGDgChDefinition> XDGDgChDefinition_GetDBbySql(string connectStr, String myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChDefinition oM = new DGDgChDefinition();
                oM.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChDefinition_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        // DGDgChDefinition HEADS ================================================

        public static XDGDgChDefinition XDGDgChDefinition_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChDefinition oM = new DGDgChDefinition();
                oM.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDgChDefinition_M2VM(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// The header counterpart of XDGDgChDefinition_GetDBbyPar, loading by parent value through
        /// GetDBHeadbyPar.
        /// </summary>
        public static ObservableCollection<XDGDgChDefinition> XDGDgChDefinition_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChDefinition oM = new DGDgChDefinition();
                oM.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgChDefinition_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns a fixed list of the twelve header columns, matching the columns selected in
        /// XDGDgChDefinition_ListDBHead, and does not touch the database.
        /// </summary>
        public static String XDGDgChDefinition_GetDBHeadFields(out String ServiceError)
        {
            try
            {
                ServiceError = null;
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
        /// The header-only counterpart of XDGDgChDefinition_ListDB. It selects only the twelve
        /// header columns, so ChDefinition_From and ChDefinition_Value are not read, and they come
        /// out of the converter as empty strings if the model leaves them null.
        /// </summary>
        public static ObservableCollection<XDGDgChDefinition> XDGDgChDefinition_ListDBHead(string connectStr, String XOwner, int iSource, int iParent,
                    int iCurrent, int iStatus, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChDefinition oM = new DGDgChDefinition();
                String sFilter = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner," 
                                + "XReadPrvg,XWritePrvg,XCurrent,XStatus from DgChDefinition WHERE "; 
                // Uses the same quote doubling and LIKE match on the owner as the other list
                // builders, and skips the clause for a null or empty owner.
                if (XOwner != null && XOwner != "") sFilter += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) sFilter += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) sFilter += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) sFilter += " XStatus = " + iStatus.ToString() + " AND ";
                // As in the other list builders, the closing XCurrent test is unconditional.
                sFilter += " XCurrent = " + iCurrent.ToString();
                oM.GetDBHeadbySql(connectStr,sFilter, cLevel, maxLevel);
                return DGDgChDefinition_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes the filter text unchanged to GetDBHeadbyFilter without adding any quoting.
        /// </summary>
        public static ObservableCollection<XDGDgChDefinition> XDGDgChDefinition_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChDefinition oM = new DGDgChDefinition();
                oM.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDgChDefinition_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards IsDistinct and nMax to GetDBHeadbyFilterX, which decides how they shape the
        /// query.
        /// </summary>
        public static ObservableCollection<XDGDgChDefinition> XDGDgChDefinition_GetDBHeadbyFilterX(string connectStr, string sFilter, Boolean IsDistinct,
            int nMax, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChDefinition oM = new DGDgChDefinition();
                oM.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDgChDefinition_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes the query text as given to GetDBHeadbySqlX.
        /// </summary>
        public static ObservableCollection<XDGDgChDefinition> XDGDgChDefinition_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChDefinition oM = new DGDgChDefinition();
                oM.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDgChDefinition_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs a caller-written query through the same header load that
        /// XDGDgChDefinition_ListDBHead uses.
        /// </summary>
        public static ObservableCollection<XDGDgChDefinition> XDGDgChDefinition_GetDBHeadbySql(string connectStr, String myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChDefinition oM = new DGDgChDefinition();
                oM.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgChDefinition_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        // DGDgChDefinition HEADS ================================================
        // DGDgChDefinition ============================================================
        // M to VM ================================================================
        public static DGDgChDefinition DGDgChDefinition_VM2M(XDGDgChDefinition s)
        {
            // Converts one definition. Unlike the chapter converter it has no child lists, only
            // the header fields and two text fields.
            DGDgChDefinition t = new DGDgChDefinition();
            t.IDX = s.IDX;
            t.XSource_IDX = s.XSource_IDX;
            t.XParent_IDX = s.XParent_IDX;
            t.XParent_TBL = s.XParent_TBL;
            t.XParent_OBJ = s.XParent_OBJ;
            // As in DGDrugChapter_VM2M, a null XCreateTime stamps the current time and the same
            // fixed privilege, current and status defaults onto s before copying, so the object
            // passed in is changed too.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = System.DateTime.Now;
                s.XTime = System.DateTime.Now;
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
            // Null text becomes an empty string in the model, so the model's two text fields are
            // never null after conversion.
            if (s.ChDefinition_From != null) t.ChDefinition_From = s.ChDefinition_From; else t.ChDefinition_From = "";
            if (s.ChDefinition_Value != null) t.ChDefinition_Value = s.ChDefinition_Value; else t.ChDefinition_Value = "";
            return t;
        }
        /// <summary>
        /// Copies one model into a new view object, reading only s and not s.next. Null text is
        /// turned into empty strings here too.
        /// </summary>
        public static XDGDgChDefinition DGDgChDefinition_M2VM(DGDgChDefinition s)
        {
            XDGDgChDefinition t = new XDGDgChDefinition();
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
            if (s.ChDefinition_From != null) t.ChDefinition_From = s.ChDefinition_From; else t.ChDefinition_From = "";
            if (s.ChDefinition_Value != null) t.ChDefinition_Value = s.ChDefinition_Value; else t.ChDefinition_Value = "";
            return t;
        }
        /// <summary>
        /// Flattens the next chain, stopping at null or at the first node with IDX 0 or less.
        /// DGDrugChapter_M2VM and DGDrugChapter_M2VMList call it for each chapter's definitions, so
        /// a chapter whose definition chain is null gets a null collection, not an empty one.
        /// </summary>
        public static ObservableCollection<XDGDgChDefinition> DGDgChDefinition_M2VMList(DGDgChDefinition s)
        {
            if (s == null) return null;
            ObservableCollection<XDGDgChDefinition> aList = new ObservableCollection<XDGDgChDefinition>();
            // The IDX test lets a model that was created but never filled yield an empty
            // collection instead of one item made of default values.
            while (s != null && s.IDX > 0)
            {
                XDGDgChDefinition t = new XDGDgChDefinition();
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
                if (s.ChDefinition_From != null) t.ChDefinition_From = s.ChDefinition_From; else t.ChDefinition_From = "";
                if (s.ChDefinition_Value != null) t.ChDefinition_Value = s.ChDefinition_Value; else t.ChDefinition_Value = "";
                aList.Add(t);
                s = s.next;
            }
            return aList;
        }
        /// <summary>
        /// Used by DGDrugChapter_VM2M. Null or empty input yields null, so the chapter model then
        /// has no definition chain at all.
        /// </summary>
        public static DGDgChDefinition DGDgChDefinition_VM2MList(ObservableCollection<XDGDgChDefinition> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            DGDgChDefinition head = null; DGDgChDefinition pre = null;
            foreach (XDGDgChDefinition s in aList)
            {
                DGDgChDefinition t = DGDgChDefinition_VM2M(s);
                // The first item becomes the head, and each later one is linked from the one
                // before, keeping the collection order.
                if (pre == null) head = t; else pre.next = t;
                pre = t;
            }
            return head;
        }
        // M to VM ================================================================

        // DGDgChCharacter ============================================================
        public static XDGDgChCharacter XDGDgChCharacter_AddDB(string connectStr, XDGDgChCharacter s,
            bool fChild, bool fCheckName, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                // Character records go through the same steps as definitions: convert, which
                // stamps defaults onto s when XCreateTime is null, then call the model, then
                // convert back.
                DGDgChCharacter oM = DGDgChCharacter_VM2M(s);
                oM.AddDB(connectStr, fChild, fCheckName);
                return DGDgChCharacter_M2VM(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Edits through the model's EditDB and returns a freshly converted object, not s updated
        /// in place.
        /// </summary>
        public static XDGDgChCharacter XDGDgChCharacter_EditDB(string connectStr, XDGDgChCharacter s,
            bool fChild, bool fCheckName, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCharacter oM = DGDgChCharacter_VM2M(s);
                oM.EditDB(connectStr, fChild, fCheckName);
                return DGDgChCharacter_M2VM(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns DeleteDB's count, or 0 on an exception, so ServiceError is the only way to tell
        /// failure from a count of 0.
        /// </summary>
        public static int XDGDgChCharacter_DeleteDB(string connectStr, XDGDgChCharacter s, bool fChild, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCharacter oM = DGDgChCharacter_VM2M(s);
                return oM.DeleteDB(connectStr, fChild);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return 0;
            }
        }
        /// <summary>
        /// Converts the single loaded model only, without any IDX check, so a lookup that finds
        /// nothing still returns an object.
        /// </summary>
        public static XDGDgChCharacter XDGDgChCharacter_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCharacter oM = new DGDgChCharacter();
                oM.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDgChCharacter_M2VM(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the whole chain loaded by GetDBx as a collection, ending at the first node with
        /// IDX 0 or less.
        /// </summary>
        public static ObservableCollection<XDGDgChCharacter> XDGDgChCharacter_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCharacter oM = new DGDgChCharacter();
                oM.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDgChCharacter_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads characters for parent value iPar through GetDBbyPar and flattens the resulting
        /// chain, which gives null only if the model itself is null.
        /// </summary>
        public static ObservableCollection<XDGDgChCharacter> XDGDgChCharacter_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgChCharacter oM = new DGDgChCharacter();
                oM.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgChCharacter_M2VMList(oM);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
    }
}
