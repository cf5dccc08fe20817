/*
 * Bridges X-prefixed record objects and their DG-prefixed counterparts for eight tables arranged
 * as a tree: chapters, sections, pairs, and five kinds of detail rows under each pair. Each static
 * wrapper converts its input with a VM2M method, runs one database method on the DG object, and
 * converts back with M2VM or M2VMList. Exceptions become a message in the ServiceError out
 * parameter, a console line, and a null or 0 result. DG rows are chained through next, while X
 * rows sit in an ObservableCollection, so the list converters walk or build that chain. Instance
 * methods at the end empty all eight tables.
 */
using Com.Torvilio.Pair;
using Com.Torvilio.XHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Linq;

namespace Com.Torvilio.Pair_WCF
{
    /// <summary>
    /// Marked Serializable, but the only field is sRN. The static wrappers and converters read or
    /// write no field of this class. The clearing methods near the end are instance members, so a
    /// caller needs an instance of this class to reach them.
    /// </summary>
    [Serializable]
    public class Pair_WCF
    {
        #region DrugPairChapter

        /// <summary>
        /// Adds a chapter by building a DG chapter from s, including every nested section, pair and
        /// detail list, then calling its AddDB with the child and name-check flags. The reply is
        /// rebuilt from the DG chapter after AddDB, so whatever AddDB leaves in its fields reaches
        /// the caller. s itself may also gain default audit values during the conversion.
        /// </summary>
        public static XDGDrugPairChapter XDGDrugPairChapter_AddDB(string connectStr, XDGDrugPairChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // Assigned first because an out parameter must be set on every path; it stays null
                // when the whole call succeeds.
                ServiceError = null;
                // The conversion runs inside the try. A null s fails on its first field read and
                // is reported through ServiceError like any database failure.
                DGDrugPairChapter ss = DGDrugPairChapter_VM2M(s);
                // fChild and fCheckName are passed through untouched; what they change is decided
                // inside AddDB.
                ss.AddDB(connectStr, fChild, fCheckName);
                // Rebuilt from ss, not from s, so the nested sections and pairs in the reply are
                // also fresh copies of what AddDB left behind.
                return DGDrugPairChapter_M2VM(ss);
            }
            catch (Exception ex)
            {
                // Only the message text reaches the caller; the exception type and stack trace are
                // dropped, and the console line is the only other trace.
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                // Null together with a non-null ServiceError is the failure signal used by every
                // object-returning wrapper in this class.
                return null;
            }
        }

        /// <summary>
        /// Same path as the add wrapper, with EditDB in place of AddDB. The returned chapter is a
        /// new X object, not the one passed in, so a caller holding s must use the result to see
        /// what EditDB left behind.
        /// </summary>
        public static XDGDrugPairChapter XDGDrugPairChapter_EditDB(string connectStr, XDGDrugPairChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairChapter ss = DGDrugPairChapter_VM2M(s);
                // Editing goes through the DG chapter that VM2M built. Any defaults VM2M wrote
                // onto s for a null XCreateTime are therefore part of what is sent to EditDB.
                ss.EditDB(connectStr, fChild, fCheckName);
                return DGDrugPairChapter_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Edits each chapter in collection order and replaces each slot with the rebuilt object,
        /// so the caller's collection holds the results in place. If one edit throws, the loop
        /// stops there: elements before it are already edited and replaced, while the failing one
        /// and those after it keep their original objects. ServiceError then holds the message.
        /// </summary>
        public static void XDGDrugPairChapter_EditListDB(string connectStr, ObservableCollection<XDGDrugPairChapter> aList, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // Count is read on every pass, but replacing aList[i] does not change it, so each
                // element is handled exactly once. A null aList fails here and is reported through
                // ServiceError.
                for (int i = 0; i < aList.Count; i++)
                {
                    DGDrugPairChapter ss = DGDrugPairChapter_VM2M(aList[i]);
                    ss.EditDB(connectStr, fChild, fCheckName);
                    // Assigning by index makes the ObservableCollection raise a replace
                    // notification for that slot, so bound views see each edited chapter as soon
                    // as it is written.
                    aList[i] = DGDrugPairChapter_M2VM(ss);
                }
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
            }
        }
        /// <summary>
        /// Runs ResetLink on every chapter against the same aSubList and writes each rebuilt
        /// chapter back into its slot. This wrapper has no try/catch, no ServiceError and no
        /// connection string. Any exception reaches the caller, with earlier slots already
        /// replaced.
        /// </summary>
        public static void XDGDrugPairChapter_ResetLink(ObservableCollection<XDGDrugPairChapter> aList, List<SubjectXX> aSubList)
        {
            for (int i = 0; i < aList.Count; i++)
            {
                DGDrugPairChapter ss = DGDrugPairChapter_VM2M(aList[i]);
                // aSubList is handed to every chapter in turn, so all chapters are relinked
                // against one shared list.
                ss.ResetLink(aSubList);
                aList[i] = DGDrugPairChapter_M2VM(ss);
            }
        }
        /// <summary>
        /// Converts s to a DG chapter and returns whatever its DeleteDB returns. No conversion back
        /// is needed because nothing of the chapter is sent back.
        /// </summary>
        public static int XDGDrugPairChapter_DeleteDB(string connectStr, XDGDrugPairChapter s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairChapter ss = DGDrugPairChapter_VM2M(s);
                return ss.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                // 0 on failure can coincide with a 0 returned by DeleteDB itself, so callers must
                // read ServiceError to tell the two apart.
                return 0;
            }
        }
        /// <summary>
        /// Fills a fresh DG chapter for iID, passing cLevel and maxLevel through, and converts it
        /// with the single-object converter. That converter checks no IDX, so a lookup that fills
        /// nothing still returns a non-null chapter. Its text fields come back as empty strings
        /// instead of null.
        /// </summary>
        public static XDGDrugPairChapter XDGDrugPairChapter_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // A new DG chapter per call keeps values from earlier lookups out of the result.
                DGDrugPairChapter ss = new DGDrugPairChapter();
                ss.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDrugPairChapter_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Unlike GetDB, the filled object goes through the list converter, which follows the next
        /// chain from it, so every chained row is returned. If the head's IDX stays at zero or
        /// below, the result is an empty collection, not null.
        /// </summary>
        public static ObservableCollection<XDGDrugPairChapter> XDGDrugPairChapter_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairChapter ss = new DGDrugPairChapter();
                ss.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDrugPairChapter_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Fills a fresh DG chapter through GetDBbyPar with iPar and returns the resulting chain as
        /// a collection, in chain order.
        /// </summary>
        public static ObservableCollection<XDGDrugPairChapter> XDGDrugPairChapter_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairChapter ss = new DGDrugPairChapter();
                ss.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugPairChapter_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds a SELECT over DrugPairChapter from optional filters and runs it through
        /// GetDBbySql. XOwner counts only when non-empty, and iSource, iParent and iStatus only
        /// when zero or more; iCurrent always applies. Example: XOwner ab, iSource -1, iParent 7,
        /// iStatus -1, iCurrent 1 gives SELECT * from DrugPairChapter WHERE  XOwner like 'ab' AND
        /// XParent_IDX = 7 AND  XCurrent = 1.
        /// </summary>
        public static ObservableCollection<XDGDrugPairChapter> XDGDrugPairChapter_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairChapter ss = new DGDrugPairChapter();
                string myQuery = "SELECT * from DrugPairChapter WHERE ";
                // The owner is matched with LIKE, so % and _ in XOwner work as wildcards. Each
                // single quote is doubled, so a value such as a'b becomes the single literal
                // 'a''b'.
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // A negative number switches a numeric filter off; 0 is a real filter value and
                // keeps its clause.
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // Every optional clause ends in AND, so this clause must stay last and
                // unconditional to close the WHERE. iCurrent has no off value: -1 becomes XCurrent
                // = -1.
                myQuery += " XCurrent = " + iCurrent;

                // GetDBbySql receives the finished text and fills ss as the head of the resulting
                // chain, which the list converter then walks.
                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugPairChapter_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes a caller-built myQuery unchanged to GetDBbySql. Nothing here inspects the
        /// statement or checks which table it reads.
        /// </summary>
        public static ObservableCollection<XDGDrugPairChapter> XDGDrugPairChapter_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairChapter ss = new DGDrugPairChapter();
                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugPairChapter_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards sValue, iSource and iParent to FindByName as given and returns the matching
        /// chain as a collection.
        /// </summary>
        public static ObservableCollection<XDGDrugPairChapter> XDGDrugPairChapter_FindByName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairChapter ss = new DGDrugPairChapter();
                ss.FindByName(connectStr, sValue, iSource, iParent);
                return DGDrugPairChapter_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same shape as GetDB, but fills through GetDBHead. The result still goes through the full
        /// single-object converter, so null text fields arrive as empty strings and the section
        /// list as whatever GetDBHead left in it.
        /// </summary>
        public static XDGDrugPairChapter XDGDrugPairChapter_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairChapter ss = new DGDrugPairChapter();
                ss.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDrugPairChapter_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Head variant of GetDBbyPar: fills through GetDBHeadbyPar and returns every chained node
        /// up to the first with IDX not above zero.
        /// </summary>
        public static ObservableCollection<XDGDrugPairChapter> XDGDrugPairChapter_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairChapter ss = new DGDrugPairChapter();
                ss.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugPairChapter_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the fixed thirteen-column head list for chapters. The text matches the column
        /// list in the chapter ListDBHead SELECT, so the two must be changed together.
        /// </summary>
        public static string XDGDrugPairChapter_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same filter rules as the chapter ListDB. The SELECT names only the thirteen columns
        /// GetDBHeadFields returns, and the text goes to GetDBHeadbySql instead of GetDBbySql.
        /// </summary>
        public static ObservableCollection<XDGDrugPairChapter> XDGDrugPairChapter_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairChapter ss = new DGDrugPairChapter();
                string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name from DrugPairChapter WHERE ";
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // With XOwner empty, the three optional ints at -1 and iCurrent 0, the WHERE
                // reduces to just XCurrent = 0.
                myQuery += " XCurrent = " + iCurrent;

                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugPairChapter_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes sFilter untouched to GetDBHeadbyFilter; how that text is placed into a query is
        /// decided there.
        /// </summary>
        public static ObservableCollection<XDGDrugPairChapter> XDGDrugPairChapter_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairChapter ss = new DGDrugPairChapter();
                ss.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDrugPairChapter_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Adds IsDistinct and nMax to the filter call. Both are forwarded as given, with no range
        /// check on nMax in this wrapper.
        /// </summary>
        public static ObservableCollection<XDGDrugPairChapter> XDGDrugPairChapter_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairChapter ss = new DGDrugPairChapter();
                ss.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDrugPairChapter_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards a whole statement to GetDBHeadbySqlX. It differs from the GetDBHeadbySql
        /// wrapper only in which DG method runs it.
        /// </summary>
        public static ObservableCollection<XDGDrugPairChapter> XDGDrugPairChapter_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairChapter ss = new DGDrugPairChapter();
                ss.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDrugPairChapter_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a caller-built head query through GetDBHeadbySql and returns the resulting chain as
        /// a collection.
        /// </summary>
        public static ObservableCollection<XDGDrugPairChapter> XDGDrugPairChapter_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairChapter ss = new DGDrugPairChapter();
                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugPairChapter_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a new DG chapter field by field from s. When XCreateTime is null, s is treated as
        /// new: both time stamps become now and the privilege, current and status fields get fixed
        /// starting values. Those values are written onto s itself before copying, so the caller's
        /// object keeps them too. Null text becomes empty, then the section list is converted
        /// recursively.
        /// </summary>
        public static DGDrugPairChapter DGDrugPairChapter_VM2M(XDGDrugPairChapter s)
        {
            DGDrugPairChapter ss = new DGDrugPairChapter();
            ss.IDX = s.IDX;
            ss.XSource_IDX = s.XSource_IDX;
            ss.XParent_IDX = s.XParent_IDX;
            ss.XParent_TBL = s.XParent_TBL;
            ss.XParent_OBJ = s.XParent_OBJ;
            // Only a null XCreateTime triggers the defaults. An object with any creation time
            // keeps its own XReadPrvg, XWritePrvg, XCurrent and XStatus. XOwner is never defaulted
            // and is copied as is, null included.
            if (s.XCreateTime == null)
            {
                // Two separate DateTime.Now reads, so XCreateTime and XTime can differ by a tick.
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                // These four starting values are the same in every VM2M converter in this class.
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            // Copied from s after the defaults step, so the DG chapter and s agree on the audit
            // fields.
            ss.XCreateTime = s.XCreateTime;
            ss.XTime = s.XTime;
            ss.XOwner = s.XOwner;
            ss.XReadPrvg = s.XReadPrvg;
            ss.XWritePrvg = s.XWritePrvg;
            ss.XCurrent = s.XCurrent;
            ss.XStatus = s.XStatus;
            // iSeq is carried over here, and back again by both chapter converters that build X
            // chapters.
            ss.iSeq = s.iSeq;

            // Null text becomes an empty string, so the DG chapter never holds null in these four
            // fields.
            if (s.Chapter != null) ss.Chapter = s.Chapter; else ss.Chapter = "";
            if (s.ChName != null) ss.ChName = s.ChName; else ss.ChName = "";
            if (s.ChPictureFile != null) ss.ChPictureFile = s.ChPictureFile; else ss.ChPictureFile = "";
            if (s.ChVideoFile != null) ss.ChVideoFile = s.ChVideoFile; else ss.ChVideoFile = "";

            // Converts the nested sections, which in turn convert their pairs and each pair's
            // detail lists. A null or empty section collection gives a null chain.
            ss.aDrugPairSection = DGDrugPairSection_VM2MList(s.aDrugPairSection);

            return ss;
        }
        /// <summary>
        /// Copies one DG chapter into a new X chapter with no defaults and no IDX check, turning
        /// null text into empty strings. Only the node passed in is copied; its next chain is
        /// ignored. A null s throws on the first field read.
        /// </summary>
        public static XDGDrugPairChapter DGDrugPairChapter_M2VM(DGDrugPairChapter s)
        {
            XDGDrugPairChapter ss = new XDGDrugPairChapter();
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
            // iSeq goes back to the X side here, matching the copy made in VM2M.
            ss.iSeq = s.iSeq;

            if (s.Chapter != null) ss.Chapter = s.Chapter; else ss.Chapter = "";
            if (s.ChName != null) ss.ChName = s.ChName; else ss.ChName = "";
            if (s.ChPictureFile != null) ss.ChPictureFile = s.ChPictureFile; else ss.ChPictureFile = "";
            if (s.ChVideoFile != null) ss.ChVideoFile = s.ChVideoFile; else ss.ChVideoFile = "";

            // A null section chain becomes a null collection, while a chain whose head IDX is zero
            // or less becomes an empty one.
            ss.aDrugPairSection = DGDrugPairSection_M2VMList(s.aDrugPairSection);

            return ss;
        }
        /// <summary>
        /// Walks the chain from s through next, adding one X chapter per node in chain order. The
        /// walk ends at the first null or at the first node whose IDX is zero or less, so that node
        /// and all after it are dropped. For IDX values 4, 9, 0, 5 the result holds two chapters. A
        /// null s returns null, and a head with IDX 0 returns an empty collection.
        /// </summary>
        public static ObservableCollection<XDGDrugPairChapter> DGDrugPairChapter_M2VMList(DGDrugPairChapter s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGDrugPairChapter> aList = new ObservableCollection<XDGDrugPairChapter>();
            // Both tests are needed: null ends a normal chain, while IDX at zero or below treats
            // an unfilled node as the end.
            while (s != null && s.IDX > 0)
            {
                XDGDrugPairChapter ss = new XDGDrugPairChapter();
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
                ss.iSeq = s.iSeq;

                if (s.Chapter != null) ss.Chapter = s.Chapter; else ss.Chapter = "";
                if (s.ChName != null) ss.ChName = s.ChName; else ss.ChName = "";
                if (s.ChPictureFile != null) ss.ChPictureFile = s.ChPictureFile; else ss.ChPictureFile = "";
                if (s.ChVideoFile != null) ss.ChVideoFile = s.ChVideoFile; else ss.ChVideoFile = "";

                // Each node's sections are converted too, so one call builds the whole subtree
                // under every chapter in the chain.
                ss.aDrugPairSection = DGDrugPairSection_M2VMList(s.aDrugPairSection);

                aList.Add(ss);
                // Advances along the chain; the list keeps the chain's order.
                s = s.next;
            }

            return aList;
        }
        /// <summary>
        /// Turns the collection into a chain linked through next, head first, keeping collection
        /// order, and returns the head. Null or empty input returns null. Every element passes
        /// through VM2M, so any element without XCreateTime receives the default values on the
        /// caller's own object.
        /// </summary>
        public static DGDrugPairChapter DGDrugPairChapter_VM2MList(ObservableCollection<XDGDrugPairChapter> aList)
        {
            if (aList == null || aList.Count <= 0)
                return null;

            DGDrugPairChapter ss = null;
            DGDrugPairChapter sPrev = null;
            foreach (XDGDrugPairChapter s in aList)
            {
                DGDrugPairChapter aElement = DGDrugPairChapter_VM2M(s);
                // sPrev is null only on the first pass, which is how the head is chosen; later
                // passes link each new node after the previous one.
                if (sPrev == null)
                    ss = aElement;
                else
                    sPrev.next = aElement;

                // Remembered so the next element can be linked behind this one; the last node's
                // next is never assigned here.
                sPrev = aElement;
            }

            return ss;
        }
        #endregion

        #region DrugPairSection

        /// <summary>
        /// Adds one section: s, its nested pairs and their five detail lists become DG objects,
        /// AddDB runs with the two flags, and the section is converted back. A failure returns null
        /// with the message in ServiceError.
        /// </summary>
        public static XDGDrugPairSection XDGDrugPairSection_AddDB(string connectStr, XDGDrugPairSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // Cleared before any work, so a value left in the caller's variable by an earlier
                // failed call cannot survive a successful one.
                ServiceError = null;
                DGDrugPairSection ss = DGDrugPairSection_VM2M(s);
                ss.AddDB(connectStr, fChild, fCheckName);
                // Only the section is converted directly; its pairs come back through the nested
                // list converter inside M2VM.
                return DGDrugPairSection_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Edits a section the same way. If XCreateTime was null, VM2M fills default audit values
        /// on s, and the edit carries those defaults rather than blanks.
        /// </summary>
        public static XDGDrugPairSection XDGDrugPairSection_EditDB(string connectStr, XDGDrugPairSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairSection ss = DGDrugPairSection_VM2M(s);
                ss.EditDB(connectStr, fChild, fCheckName);
                return DGDrugPairSection_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Deletes through the DG section built from s and returns only what DeleteDB returns. An
        /// exception yields 0, with the message in ServiceError.
        /// </summary>
        public static int XDGDrugPairSection_DeleteDB(string connectStr, XDGDrugPairSection s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairSection ss = DGDrugPairSection_VM2M(s);
                return ss.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Loads one section by iID into a fresh DG section and converts only that node, ignoring
        /// any chain behind it. cLevel and maxLevel are forwarded without checks.
        /// </summary>
        public static XDGDrugPairSection XDGDrugPairSection_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairSection ss = new DGDrugPairSection();
                ss.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDrugPairSection_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Like the section GetDB wrapper, but returns the whole next chain starting at the filled
        /// section, cut at the first node whose IDX is not above zero.
        /// </summary>
        public static ObservableCollection<XDGDrugPairSection> XDGDrugPairSection_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairSection ss = new DGDrugPairSection();
                ss.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDrugPairSection_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Fills a chain of sections through GetDBbyPar with iPar. When the head's IDX stays at
        /// zero or below, the caller gets an empty collection.
        /// </summary>
        public static ObservableCollection<XDGDrugPairSection> XDGDrugPairSection_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairSection ss = new DGDrugPairSection();
                ss.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugPairSection_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds a filtered SELECT over DrugPairSection. Example: XOwner x%, iSource 3, iParent
        /// -1, iStatus -1, iCurrent 1 gives SELECT * from DrugPairSection WHERE  XOwner like 'x%'
        /// AND  XSource_IDX = 3 AND  XCurrent = 1, where the % matches any ending.
        /// </summary>
        public static ObservableCollection<XDGDrugPairSection> XDGDrugPairSection_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairSection ss = new DGDrugPairSection();
                string myQuery = "SELECT * from DrugPairSection WHERE ";
                // An empty or null owner skips the clause entirely. Otherwise quotes are doubled
                // so the value stays inside its literal.
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // Closes the WHERE that each optional clause left open with AND; this is the only
                // filter that always applies.
                myQuery += " XCurrent = " + iCurrent;

                // The finished statement fills ss as the head of a chain of sections.
                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugPairSection_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a caller-built statement through GetDBbySql; the text is neither inspected nor
        /// altered here.
        /// </summary>
        public static ObservableCollection<XDGDrugPairSection> XDGDrugPairSection_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairSection ss = new DGDrugPairSection();
                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugPairSection_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Searches sections through FindByName with sValue, iSource and iParent as given,
        /// returning the matches in chain order.
        /// </summary>
        public static ObservableCollection<XDGDrugPairSection> XDGDrugPairSection_FindByName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairSection ss = new DGDrugPairSection();
                ss.FindByName(connectStr, sValue, iSource, iParent);
                return DGDrugPairSection_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills one section through GetDBHead and converts it with the single-node converter,
        /// which turns null text fields into empty strings.
        /// </summary>
        public static XDGDrugPairSection XDGDrugPairSection_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairSection ss = new DGDrugPairSection();
                ss.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDrugPairSection_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Section version of GetDBHeadbyPar: fills through GetDBHeadbyPar and returns every
        /// chained node up to the first with IDX not above zero.
        /// </summary>
        public static ObservableCollection<XDGDrugPairSection> XDGDrugPairSection_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairSection ss = new DGDrugPairSection();
                ss.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugPairSection_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the thirteen head columns, ending in Name, that the section ListDBHead query
        /// selects; both strings must change together.
        /// </summary>
        public static string XDGDrugPairSection_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same filters as the section ListDB. The SELECT names only those thirteen columns and
        /// runs through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGDrugPairSection> XDGDrugPairSection_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairSection ss = new DGDrugPairSection();
                string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name from DrugPairSection WHERE ";
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // With every optional filter off, only the XCurrent clause remains after WHERE.
                myQuery += " XCurrent = " + iCurrent;

                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugPairSection_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes sFilter to the section GetDBHeadbyFilter unchanged and returns the resulting
        /// chain.
        /// </summary>
        public static ObservableCollection<XDGDrugPairSection> XDGDrugPairSection_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairSection ss = new DGDrugPairSection();
                ss.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDrugPairSection_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards IsDistinct and nMax with the filter text; any limiting or de-duplication
        /// happens inside GetDBHeadbyFilterX.
        /// </summary>
        public static ObservableCollection<XDGDrugPairSection> XDGDrugPairSection_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairSection ss = new DGDrugPairSection();
                ss.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDrugPairSection_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Hands a complete statement to the section GetDBHeadbySqlX and converts the resulting
        /// chain.
        /// </summary>
        public static ObservableCollection<XDGDrugPairSection> XDGDrugPairSection_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairSection ss = new DGDrugPairSection();
                ss.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDrugPairSection_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Hands a complete head statement to the section GetDBHeadbySql and converts the resulting
        /// chain.
        /// </summary>
        public static ObservableCollection<XDGDrugPairSection> XDGDrugPairSection_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPairSection ss = new DGDrugPairSection();
                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugPairSection_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a DG section from s. A null XCreateTime makes s count as new: both times become
        /// now and the four starting values are written onto s before copying. Null text fields
        /// become empty, and the nested pair list is converted recursively, pairs first and their
        /// detail lists inside them.
        /// </summary>
        public static DGDrugPairSection DGDrugPairSection_VM2M(XDGDrugPairSection s)
        {
            DGDrugPairSection ss = new DGDrugPairSection();
            ss.IDX = s.IDX;
            ss.XSource_IDX = s.XSource_IDX;
            ss.XParent_IDX = s.XParent_IDX;
            ss.XParent_TBL = s.XParent_TBL;
            ss.XParent_OBJ = s.XParent_OBJ;
            // Any non-null creation time leaves the caller's privilege, current and status values
            // exactly as they are.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            // Read back from s after the defaults step, so s and the DG section end up with
            // identical audit values.
            ss.XCreateTime = s.XCreateTime;
            ss.XTime = s.XTime;
            ss.XOwner = s.XOwner;
            ss.XReadPrvg = s.XReadPrvg;
            ss.XWritePrvg = s.XWritePrvg;
            ss.XCurrent = s.XCurrent;
            ss.XStatus = s.XStatus;

            // The four section text fields never reach the DG side as null.
            if (s.Section != null) ss.Section = s.Section; else ss.Section = "";
            if (s.SeName != null) ss.SeName = s.SeName; else ss.SeName = "";
            if (s.SePictureFile != null) ss.SePictureFile = s.SePictureFile; else ss.SePictureFile = "";
            if (s.SeVideoFile != null) ss.SeVideoFile = s.SeVideoFile; else ss.SeVideoFile = "";

            // An empty or null pair collection yields a null chain rather than an empty one.
            ss.aDrugPair = DGDrugPair_VM2MList(s.aDrugPair);

            return ss;
        }
        /// <summary>
        /// Copies one DG section into a new X section without defaults or an IDX check. Null text
        /// becomes empty, and the pair chain becomes a collection. The section's own next chain is
        /// not followed.
        /// </summary>
        public static XDGDrugPairSection DGDrugPairSection_M2VM(DGDrugPairSection s)
        {
            XDGDrugPairSection ss = new XDGDrugPairSection();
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

            if (s.Section != null) ss.Section = s.Section; else ss.Section = "";
            if (s.SeName != null) ss.SeName = s.SeName; else ss.SeName = "";
            if (s.SePictureFile != null) ss.SePictureFile = s.SePictureFile; else ss.SePictureFile = "";
            if (s.SeVideoFile != null) ss.SeVideoFile = s.SeVideoFile; else ss.SeVideoFile = "";

            // Converts the section's pair chain. Each pair's five detail chains are converted
            // inside that call too.
            ss.aDrugPair = DGDrugPair_M2VMList(s.aDrugPair);

            return ss;
        }
        /// <summary>
        /// Walks the section chain through next, one X section per node, stopping at null or at the
        /// first node with IDX not above zero. Example: IDX 12 then 0 gives a single section. Null
        /// input returns null; an unfilled head returns an empty collection.
        /// </summary>
        public static ObservableCollection<XDGDrugPairSection> DGDrugPairSection_M2VMList(DGDrugPairSection s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGDrugPairSection> aList = new ObservableCollection<XDGDrugPairSection>();
            // The IDX test lets an unfilled node act as the end of the chain, as in the chapter
            // walk.
            while (s != null && s.IDX > 0)
            {
                XDGDrugPairSection ss = new XDGDrugPairSection();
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

                if (s.Section != null) ss.Section = s.Section; else ss.Section = "";
                if (s.SeName != null) ss.SeName = s.SeName; else ss.SeName = "";
                if (s.SePictureFile != null) ss.SePictureFile = s.SePictureFile; else ss.SePictureFile = "";
                if (s.SeVideoFile != null) ss.SeVideoFile = s.SeVideoFile; else ss.SeVideoFile = "";

                // Every section in the chain brings its full set of pairs with it.
                ss.aDrugPair = DGDrugPair_M2VMList(s.aDrugPair);

                aList.Add(ss);
                s = s.next;
            }

            return aList;
        }
        /// <summary>
        /// Links converted sections through next in collection order and returns the head, or null
        /// for a null or empty collection. Each element passes through VM2M and may receive
        /// defaults on the caller's object.
        /// </summary>
        public static DGDrugPairSection DGDrugPairSection_VM2MList(ObservableCollection<XDGDrugPairSection> aList)
        {
            if (aList == null || aList.Count <= 0)
                return null;

            DGDrugPairSection ss = null;
            DGDrugPairSection sPrev = null;
            foreach (XDGDrugPairSection s in aList)
            {
                // Each element is converted on its own, including its pairs, before being linked
                // into the chain.
                DGDrugPairSection aElement = DGDrugPairSection_VM2M(s);
                // The first converted section becomes the returned head; every later one hangs off
                // the previous node's next.
                if (sPrev == null)
                    ss = aElement;
                else
                    sPrev.next = aElement;

                sPrev = aElement;
            }

            return ss;
        }


        #endregion

        #region DrugPair

        /// <summary>
        /// Adds one pair. s becomes a DG pair carrying all five detail chains, AddDB runs with both
        /// flags, and the pair is rebuilt so the caller sees what AddDB left in it, detail lists
        /// included.
        /// </summary>
        public static XDGDrugPair XDGDrugPair_AddDB(string connectStr, XDGDrugPair s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // Null here means success for the caller; it is replaced only by the catch.
                ServiceError = null;
                DGDrugPair ss = DGDrugPair_VM2M(s);
                ss.AddDB(connectStr, fChild, fCheckName);
                // The rebuilt pair is a new X object, and its five detail collections are new
                // collections too.
                return DGDrugPair_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Edits one pair through EditDB after full conversion. Nested detail items whose
        /// XCreateTime is null also receive the default audit values during that conversion.
        /// </summary>
        public static XDGDrugPair XDGDrugPair_EditDB(string connectStr, XDGDrugPair s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPair ss = DGDrugPair_VM2M(s);
                // EditDB sees the nested detail chains because VM2M converted them; fChild is
                // passed along for EditDB to decide what to do with them.
                ss.EditDB(connectStr, fChild, fCheckName);
                return DGDrugPair_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Deletes a pair through its DG form and returns the DeleteDB value. Any exception gives 0
        /// and a message in ServiceError.
        /// </summary>
        public static int XDGDrugPair_DeleteDB(string connectStr, XDGDrugPair s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPair ss = DGDrugPair_VM2M(s);
                return ss.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Loads one pair by iID and converts only that node, including its five detail chains. No
        /// IDX check is made, so a missing row still yields a non-null pair.
        /// </summary>
        public static XDGDrugPair XDGDrugPair_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPair ss = new DGDrugPair();
                ss.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDrugPair_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the chain filled by GetDBx as a collection, stopping at the first node whose IDX
        /// is not above zero.
        /// </summary>
        public static ObservableCollection<XDGDrugPair> XDGDrugPair_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPair ss = new DGDrugPair();
                ss.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDrugPair_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Collects the pairs filled by GetDBbyPar for iPar, in chain order.
        /// </summary>
        public static ObservableCollection<XDGDrugPair> XDGDrugPair_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPair ss = new DGDrugPair();
                ss.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugPair_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds a filtered SELECT over DrugPair. Example: XOwner empty, iSource -1, iParent -1,
        /// iStatus 2, iCurrent 1 gives SELECT * from DrugPair WHERE  XStatus = 2 AND  XCurrent = 1.
        /// </summary>
        public static ObservableCollection<XDGDrugPair> XDGDrugPair_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPair ss = new DGDrugPair();
                string myQuery = "SELECT * from DrugPair WHERE ";
                // Checking for both null and empty means an empty owner string never produces a
                // LIKE '' clause.
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                // iStatus 0 keeps the clause as XStatus = 0; only a negative value drops it.
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // Always appended and always last, so the optional clauses' trailing AND never
                // ends the statement.
                myQuery += " XCurrent = " + iCurrent;

                // The statement fills ss as the head of a pair chain, then each node becomes one
                // entry in the collection.
                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugPair_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a caller-built statement over pairs without checking or altering it.
        /// </summary>
        public static ObservableCollection<XDGDrugPair> XDGDrugPair_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPair ss = new DGDrugPair();
                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugPair_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Looks up pairs through FindByName with the given name value, source and parent,
        /// returning all matches in chain order.
        /// </summary>
        public static ObservableCollection<XDGDrugPair> XDGDrugPair_FindByName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPair ss = new DGDrugPair();
                ss.FindByName(connectStr, sValue, iSource, iParent);
                return DGDrugPair_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills one pair through GetDBHead and converts it with the single-node converter. Detail
        /// chains the head load leaves null come back as null collections.
        /// </summary>
        public static XDGDrugPair XDGDrugPair_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPair ss = new DGDrugPair();
                ss.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDrugPair_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Head variant for a parent: fills through GetDBHeadbyPar and returns the chain up to the
        /// first node with IDX not above zero.
        /// </summary>
        public static ObservableCollection<XDGDrugPair> XDGDrugPair_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPair ss = new DGDrugPair();
                ss.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugPair_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// The thirteen head columns for pairs, ending in Name; they match the SELECT in the pair
        /// ListDBHead and must be changed together.
        /// </summary>
        public static string XDGDrugPair_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same filter rules as the pair ListDB, but it selects only the head columns and goes
        /// through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGDrugPair> XDGDrugPair_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPair ss = new DGDrugPair();
                string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name from DrugPair WHERE ";
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // Example with only iParent 9 set and iCurrent 1: WHERE  XParent_IDX = 9 AND
                // XCurrent = 1.
                myQuery += " XCurrent = " + iCurrent;

                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugPair_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes sFilter unchanged to the pair GetDBHeadbyFilter and returns the resulting chain.
        /// </summary>
        public static ObservableCollection<XDGDrugPair> XDGDrugPair_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPair ss = new DGDrugPair();
                ss.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDrugPair_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards IsDistinct and nMax with the filter text to the pair GetDBHeadbyFilterX.
        /// </summary>
        public static ObservableCollection<XDGDrugPair> XDGDrugPair_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPair ss = new DGDrugPair();
                ss.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDrugPair_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a complete statement through the pair GetDBHeadbySqlX and converts the chain it
        /// fills.
        /// </summary>
        public static ObservableCollection<XDGDrugPair> XDGDrugPair_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPair ss = new DGDrugPair();
                ss.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDrugPair_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a complete head statement through the pair GetDBHeadbySql and converts the chain it
        /// fills.
        /// </summary>
        public static ObservableCollection<XDGDrugPair> XDGDrugPair_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugPair ss = new DGDrugPair();
                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugPair_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a DG pair from s, applying the shared new-object defaults to s when XCreateTime
        /// is null. Null text becomes empty, and each of the five detail collections is turned into
        /// its own next-linked chain.
        /// </summary>
        public static DGDrugPair DGDrugPair_VM2M(XDGDrugPair s)
        {
            DGDrugPair ss = new DGDrugPair();
            ss.IDX = s.IDX;
            ss.XSource_IDX = s.XSource_IDX;
            ss.XParent_IDX = s.XParent_IDX;
            ss.XParent_TBL = s.XParent_TBL;
            ss.XParent_OBJ = s.XParent_OBJ;
            // Defaults land on the caller's pair object as well as on the DG copy, so a second
            // conversion of the same s sees them as ordinary values.
            if (s.XCreateTime == null)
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

            // PaName, PaCategory and the two file fields never reach the DG pair as null.
            if (s.PaName != null) ss.PaName = s.PaName; else ss.PaName = "";
            if (s.PaCategory != null) ss.PaCategory = s.PaCategory; else ss.PaCategory = "";
            if (s.PaPictureFile != null) ss.PaPictureFile = s.PaPictureFile; else ss.PaPictureFile = "";
            if (s.PaVideoFile != null) ss.PaVideoFile = s.PaVideoFile; else ss.PaVideoFile = "";

            // Each detail collection is converted independently. An empty collection gives null
            // rather than an empty chain, and every item passes through its own VM2M, where
            // defaults may be applied.
            ss.aPairDrugFunc = DGPairDrugFunc_VM2MList(s.aPairDrugFunc);
            ss.aPairPairFunc = DGPairPairFunc_VM2MList(s.aPairPairFunc);
            ss.aPairMainApply = DGPairMainApply_VM2MList(s.aPairMainApply);
            ss.aPairUsage = DGPairUsage_VM2MList(s.aPairUsage);
            ss.aPairExperience = DGPairExperience_VM2MList(s.aPairExperience);

            return ss;
        }
        /// <summary>
        /// Copies one DG pair into a new X pair, without defaults or an IDX check, and converts all
        /// five detail chains to collections. The pair's own next chain is left alone.
        /// </summary>
        public static XDGDrugPair DGDrugPair_M2VM(DGDrugPair s)
        {
            XDGDrugPair ss = new XDGDrugPair();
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

            if (s.PaName != null) ss.PaName = s.PaName; else ss.PaName = "";
            if (s.PaCategory != null) ss.PaCategory = s.PaCategory; else ss.PaCategory = "";
            if (s.PaPictureFile != null) ss.PaPictureFile = s.PaPictureFile; else ss.PaPictureFile = "";
            if (s.PaVideoFile != null) ss.PaVideoFile = s.PaVideoFile; else ss.PaVideoFile = "";

            // A null detail chain becomes a null collection, while a chain whose head IDX is zero
            // or less becomes an empty one.
            ss.aPairDrugFunc = DGPairDrugFunc_M2VMList(s.aPairDrugFunc);
            ss.aPairPairFunc = DGPairPairFunc_M2VMList(s.aPairPairFunc);
            ss.aPairMainApply = DGPairMainApply_M2VMList(s.aPairMainApply);
            ss.aPairUsage = DGPairUsage_M2VMList(s.aPairUsage);
            ss.aPairExperience = DGPairExperience_M2VMList(s.aPairExperience);

            return ss;
        }
        /// <summary>
        /// Walks the pair chain through next, one X pair per node, stopping at null or at the first
        /// node with IDX not above zero. Example: IDX 3, 8, -1 gives two pairs. Null input returns
        /// null.
        /// </summary>
        public static ObservableCollection<XDGDrugPair> DGDrugPair_M2VMList(DGDrugPair s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGDrugPair> aList = new ObservableCollection<XDGDrugPair>();
            // An unfilled node ends the walk even if more nodes follow it.
            while (s != null && s.IDX > 0)
            {
                XDGDrugPair ss = new XDGDrugPair();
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

                if (s.PaName != null) ss.PaName = s.PaName; else ss.PaName = "";
                if (s.PaCategory != null) ss.PaCategory = s.PaCategory; else ss.PaCategory = "";
                if (s.PaPictureFile != null) ss.PaPictureFile = s.PaPictureFile; else ss.PaPictureFile = "";
                if (s.PaVideoFile != null) ss.PaVideoFile = s.PaVideoFile; else ss.PaVideoFile = "";

                // Every pair in the chain brings its five detail collections along, so one call
                // can produce many nested collections.
                ss.aPairDrugFunc = DGPairDrugFunc_M2VMList(s.aPairDrugFunc);
                ss.aPairPairFunc = DGPairPairFunc_M2VMList(s.aPairPairFunc);
                ss.aPairMainApply = DGPairMainApply_M2VMList(s.aPairMainApply);
                ss.aPairUsage = DGPairUsage_M2VMList(s.aPairUsage);
                ss.aPairExperience = DGPairExperience_M2VMList(s.aPairExperience);

                aList.Add(ss);
                s = s.next;
            }

            return aList;
        }
        /// <summary>
        /// Links converted pairs through next in collection order and returns the head, or null for
        /// a null or empty collection. Every element, and every detail item inside it, may receive
        /// defaults on the caller's objects.
        /// </summary>
        public static DGDrugPair DGDrugPair_VM2MList(ObservableCollection<XDGDrugPair> aList)
        {
            if (aList == null || aList.Count <= 0)
                return null;

            DGDrugPair ss = null;
            DGDrugPair sPrev = null;
            foreach (XDGDrugPair s in aList)
            {
                DGDrugPair aElement = DGDrugPair_VM2M(s);
                // The head is set once, on the first pass; every later pair is linked after the
                // previous one.
                if (sPrev == null)
                    ss = aElement;
                else
                    sPrev.next = aElement;

                sPrev = aElement;
            }

            return ss;
        }

        #endregion

        #region DrugFunc

        /// <summary>
        /// Adds one drug-function row. This type has no nested lists, so the conversion copies only
        /// the audit fields and DfName and DfValue before AddDB runs with both flags.
        /// </summary>
        public static XDGPairDrugFunc XDGPairDrugFunc_AddDB(string connectStr, XDGPairDrugFunc s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // Set before conversion, so a conversion failure is the only way ServiceError can
                // end up holding a message without AddDB ever running.
                ServiceError = null;
                DGPairDrugFunc ss = DGPairDrugFunc_VM2M(s);
                ss.AddDB(connectStr, fChild, fCheckName);
                // The reply is a fresh X object built from the DG row after AddDB.
                return DGPairDrugFunc_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Edits one drug-function row through EditDB. Defaults from VM2M apply when XCreateTime is
        /// null, so an edit of an object without a creation time writes the starting values.
        /// </summary>
        public static XDGPairDrugFunc XDGPairDrugFunc_EditDB(string connectStr, XDGPairDrugFunc s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairDrugFunc ss = DGPairDrugFunc_VM2M(s);
                ss.EditDB(connectStr, fChild, fCheckName);
                return DGPairDrugFunc_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Deletes one drug-function row and returns the DeleteDB value unchanged, or 0 with a
        /// message on exception.
        /// </summary>
        public static int XDGPairDrugFunc_DeleteDB(string connectStr, XDGPairDrugFunc s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairDrugFunc ss = DGPairDrugFunc_VM2M(s);
                return ss.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Loads one drug-function row by iID and returns it as a single X object, whether or not
        /// anything was found.
        /// </summary>
        public static XDGPairDrugFunc XDGPairDrugFunc_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairDrugFunc ss = new DGPairDrugFunc();
                ss.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGPairDrugFunc_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the drug-function chain filled by GetDBx, cut at the first node whose IDX is not
        /// above zero.
        /// </summary>
        public static ObservableCollection<XDGPairDrugFunc> XDGPairDrugFunc_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairDrugFunc ss = new DGPairDrugFunc();
                ss.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGPairDrugFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the drug-function rows filled by GetDBbyPar for iPar, as one collection in chain
        /// order.
        /// </summary>
        public static ObservableCollection<XDGPairDrugFunc> XDGPairDrugFunc_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairDrugFunc ss = new DGPairDrugFunc();
                ss.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGPairDrugFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds a filtered SELECT over PairDrugFunc. Example: XOwner a, iSource 0, iParent -1,
        /// iStatus -1, iCurrent 1 gives SELECT * from PairDrugFunc WHERE  XOwner like 'a' AND
        /// XSource_IDX = 0 AND  XCurrent = 1; 0 still filters.
        /// </summary>
        public static ObservableCollection<XDGPairDrugFunc> XDGPairDrugFunc_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairDrugFunc ss = new DGPairDrugFunc();
                string myQuery = "SELECT * from PairDrugFunc WHERE ";
                // Without % or _ in XOwner, the LIKE test behaves as a plain text comparison.
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // Closes the WHERE; the XCurrent clause is always present.
                myQuery += " XCurrent = " + iCurrent;

                // The finished statement fills ss as the head of a drug-function chain.
                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairDrugFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a caller-built statement through the drug-function GetDBbySql, unchanged.
        /// </summary>
        public static ObservableCollection<XDGPairDrugFunc> XDGPairDrugFunc_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairDrugFunc ss = new DGPairDrugFunc();
                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairDrugFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Finds drug-function rows through FindByName using sValue, iSource and iParent as given.
        /// </summary>
        public static ObservableCollection<XDGPairDrugFunc> XDGPairDrugFunc_FindByName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairDrugFunc ss = new DGPairDrugFunc();
                ss.FindByName(connectStr, sValue, iSource, iParent);
                return DGPairDrugFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills one drug-function row through GetDBHead and converts that node alone.
        /// </summary>
        public static XDGPairDrugFunc XDGPairDrugFunc_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairDrugFunc ss = new DGPairDrugFunc();
                ss.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGPairDrugFunc_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the drug-function chain filled by GetDBHeadbyPar, stopping at the first node
        /// with IDX not above zero.
        /// </summary>
        public static ObservableCollection<XDGPairDrugFunc> XDGPairDrugFunc_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairDrugFunc ss = new DGPairDrugFunc();
                ss.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGPairDrugFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// The thirteen head columns for drug-function rows, ending in Name, as selected by the
        /// drug-function ListDBHead; keep both lists in step.
        /// </summary>
        public static string XDGPairDrugFunc_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same filters as the drug-function ListDB, limited to the head columns and run through
        /// GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGPairDrugFunc> XDGPairDrugFunc_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairDrugFunc ss = new DGPairDrugFunc();
                string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name from PairDrugFunc WHERE ";
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // With all optional filters off, the condition is only XCurrent equal to iCurrent.
                myQuery += " XCurrent = " + iCurrent;

                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairDrugFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards sFilter unchanged to the drug-function GetDBHeadbyFilter.
        /// </summary>
        public static ObservableCollection<XDGPairDrugFunc> XDGPairDrugFunc_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairDrugFunc ss = new DGPairDrugFunc();
                ss.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGPairDrugFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards IsDistinct and nMax along with sFilter; no limits are checked in this wrapper.
        /// </summary>
        public static ObservableCollection<XDGPairDrugFunc> XDGPairDrugFunc_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairDrugFunc ss = new DGPairDrugFunc();
                ss.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGPairDrugFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a complete statement through the drug-function GetDBHeadbySqlX.
        /// </summary>
        public static ObservableCollection<XDGPairDrugFunc> XDGPairDrugFunc_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairDrugFunc ss = new DGPairDrugFunc();
                ss.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGPairDrugFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a complete head statement through the drug-function GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGPairDrugFunc> XDGPairDrugFunc_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairDrugFunc ss = new DGPairDrugFunc();
                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairDrugFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Leaf converter: copies the audit fields, applying the shared defaults to s when
        /// XCreateTime is null, and turns a null DfName or DfValue into an empty string. There are
        /// no child lists.
        /// </summary>
        public static DGPairDrugFunc DGPairDrugFunc_VM2M(XDGPairDrugFunc s)
        {
            DGPairDrugFunc ss = new DGPairDrugFunc();
            ss.IDX = s.IDX;
            ss.XSource_IDX = s.XSource_IDX;
            ss.XParent_IDX = s.XParent_IDX;
            ss.XParent_TBL = s.XParent_TBL;
            ss.XParent_OBJ = s.XParent_OBJ;
            // The defaults are written to s, so the caller's drug-function object changes as a
            // side effect of any add, edit or delete.
            if (s.XCreateTime == null)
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

            // Both text fields reach the DG row as empty strings rather than null.
            if (s.DfName != null) ss.DfName = s.DfName; else ss.DfName = "";
            if (s.DfValue != null) ss.DfValue = s.DfValue; else ss.DfValue = "";

            return ss;
        }
        /// <summary>
        /// Copies one DG drug-function row to a new X object; null text becomes empty, and next is
        /// not followed.
        /// </summary>
        public static XDGPairDrugFunc DGPairDrugFunc_M2VM(DGPairDrugFunc s)
        {
            XDGPairDrugFunc ss = new XDGPairDrugFunc();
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

            if (s.DfName != null) ss.DfName = s.DfName; else ss.DfName = "";
            if (s.DfValue != null) ss.DfValue = s.DfValue; else ss.DfValue = "";

            return ss;
        }
        /// <summary>
        /// Walks the drug-function chain through next and stops at null or at the first node with
        /// IDX not above zero. Example: IDX 2, 5, 7 gives three rows. Null input returns null.
        /// </summary>
        public static ObservableCollection<XDGPairDrugFunc> DGPairDrugFunc_M2VMList(DGPairDrugFunc s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGPairDrugFunc> aList = new ObservableCollection<XDGPairDrugFunc>();
            // A head with IDX zero or below returns an empty collection, which is how an empty
            // lookup comes back.
            while (s != null && s.IDX > 0)
            {
                XDGPairDrugFunc ss = new XDGPairDrugFunc();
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

                if (s.DfName != null) ss.DfName = s.DfName; else ss.DfName = "";
                if (s.DfValue != null) ss.DfValue = s.DfValue; else ss.DfValue = "";

                aList.Add(ss);
                s = s.next;
            }

            return aList;
        }
        /// <summary>
        /// Builds a drug-function chain in collection order and returns its head, or null for a
        /// null or empty collection.
        /// </summary>
        public static DGPairDrugFunc DGPairDrugFunc_VM2MList(ObservableCollection<XDGPairDrugFunc> aList)
        {
            if (aList == null || aList.Count <= 0)
                return null;

            DGPairDrugFunc ss = null;
            DGPairDrugFunc sPrev = null;
            foreach (XDGPairDrugFunc s in aList)
            {
                DGPairDrugFunc aElement = DGPairDrugFunc_VM2M(s);
                // The first converted row becomes the head; each later row is linked after the
                // previous one.
                if (sPrev == null)
                    ss = aElement;
                else
                    sPrev.next = aElement;

                sPrev = aElement;
            }

            return ss;
        }

        #endregion

        #region PairFunc

        /// <summary>
        /// Adds one pair-function row. The leaf conversion copies the audit fields and
        /// PairFunc_From and PairFunc_Value, AddDB runs, and the row is converted back.
        /// </summary>
        public static XDGPairPairFunc XDGPairPairFunc_AddDB(string connectStr, XDGPairPairFunc s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // Starts as null so that success leaves no message for the caller.
                ServiceError = null;
                DGPairPairFunc ss = DGPairPairFunc_VM2M(s);
                ss.AddDB(connectStr, fChild, fCheckName);
                return DGPairPairFunc_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Edits one pair-function row. The object passed in may gain default audit values during
        /// conversion if its XCreateTime is null.
        /// </summary>
        public static XDGPairPairFunc XDGPairPairFunc_EditDB(string connectStr, XDGPairPairFunc s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairPairFunc ss = DGPairPairFunc_VM2M(s);
                ss.EditDB(connectStr, fChild, fCheckName);
                return DGPairPairFunc_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Deletes one pair-function row and returns the DeleteDB value, or 0 with the message in
        /// ServiceError on exception.
        /// </summary>
        public static int XDGPairPairFunc_DeleteDB(string connectStr, XDGPairPairFunc s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairPairFunc ss = DGPairPairFunc_VM2M(s);
                return ss.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Loads one pair-function row by iID and returns it as a single X object. No IDX test is
        /// made on the result.
        /// </summary>
        public static XDGPairPairFunc XDGPairPairFunc_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairPairFunc ss = new DGPairPairFunc();
                ss.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGPairPairFunc_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the pair-function chain filled by GetDBx as a collection, ending at the first
        /// node whose IDX is not above zero.
        /// </summary>
        public static ObservableCollection<XDGPairPairFunc> XDGPairPairFunc_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairPairFunc ss = new DGPairPairFunc();
                ss.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGPairPairFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the pair-function rows that GetDBbyPar finds for iPar, in chain order.
        /// </summary>
        public static ObservableCollection<XDGPairPairFunc> XDGPairPairFunc_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairPairFunc ss = new DGPairPairFunc();
                ss.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGPairPairFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds a filtered SELECT over PairPairFunc. Example: iSource 1, iParent 2, iStatus 3,
        /// XOwner empty, iCurrent 1 gives WHERE  XSource_IDX = 1 AND  XParent_IDX = 2 AND  XStatus
        /// = 3 AND  XCurrent = 1.
        /// </summary>
        public static ObservableCollection<XDGPairPairFunc> XDGPairPairFunc_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairPairFunc ss = new DGPairPairFunc();
                string myQuery = "SELECT * from PairPairFunc WHERE ";
                // Quote doubling keeps the owner inside its literal, and LIKE wildcards in it
                // still apply.
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // Closes the chain of AND clauses, so the WHERE always ends on XCurrent.
                myQuery += " XCurrent = " + iCurrent;

                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairPairFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a caller-built pair-function statement through GetDBbySql without change.
        /// </summary>
        public static ObservableCollection<XDGPairPairFunc> XDGPairPairFunc_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairPairFunc ss = new DGPairPairFunc();
                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairPairFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills one pair-function row through GetDBHead and converts that single node.
        /// </summary>
        public static XDGPairPairFunc XDGPairPairFunc_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairPairFunc ss = new DGPairPairFunc();
                ss.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGPairPairFunc_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the pair-function chain filled by GetDBHeadbyPar, up to the first node with IDX
        /// not above zero.
        /// </summary>
        public static ObservableCollection<XDGPairPairFunc> XDGPairPairFunc_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairPairFunc ss = new DGPairPairFunc();
                ss.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGPairPairFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Twelve head columns for pair-function rows, with no Name column. They match the
        /// pair-function ListDBHead SELECT and must be kept in step with it.
        /// </summary>
        public static string XDGPairPairFunc_GetDBHeadFields(out string ServiceError)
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
        /// Same filters as the pair-function ListDB, selecting only the twelve head columns and
        /// running through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGPairPairFunc> XDGPairPairFunc_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairPairFunc ss = new DGPairPairFunc();
                string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PairPairFunc WHERE ";
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // Example with only iStatus 1 and iCurrent 1: WHERE  XStatus = 1 AND  XCurrent =
                // 1.
                myQuery += " XCurrent = " + iCurrent;

                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairPairFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards sFilter unchanged to the pair-function GetDBHeadbyFilter and converts the
        /// chain.
        /// </summary>
        public static ObservableCollection<XDGPairPairFunc> XDGPairPairFunc_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairPairFunc ss = new DGPairPairFunc();
                ss.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGPairPairFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes IsDistinct and nMax through to the pair-function GetDBHeadbyFilterX as given.
        /// </summary>
        public static ObservableCollection<XDGPairPairFunc> XDGPairPairFunc_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairPairFunc ss = new DGPairPairFunc();
                ss.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGPairPairFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a complete statement through the pair-function GetDBHeadbySqlX.
        /// </summary>
        public static ObservableCollection<XDGPairPairFunc> XDGPairPairFunc_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairPairFunc ss = new DGPairPairFunc();
                ss.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGPairPairFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a complete head statement through the pair-function GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGPairPairFunc> XDGPairPairFunc_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairPairFunc ss = new DGPairPairFunc();
                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairPairFunc_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Leaf converter for pair-function rows: shared audit defaults go onto s when XCreateTime
        /// is null, and null From or Value text becomes empty.
        /// </summary>
        public static DGPairPairFunc DGPairPairFunc_VM2M(XDGPairPairFunc s)
        {
            DGPairPairFunc ss = new DGPairPairFunc();
            ss.IDX = s.IDX;
            ss.XSource_IDX = s.XSource_IDX;
            ss.XParent_IDX = s.XParent_IDX;
            ss.XParent_TBL = s.XParent_TBL;
            ss.XParent_OBJ = s.XParent_OBJ;
            // Same trigger and the same four starting values as every other VM2M converter here.
            if (s.XCreateTime == null)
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

            // PairFunc_From and PairFunc_Value never reach the DG row as null.
            if (s.PairFunc_From != null) ss.PairFunc_From = s.PairFunc_From; else ss.PairFunc_From = "";
            if (s.PairFunc_Value != null) ss.PairFunc_Value = s.PairFunc_Value; else ss.PairFunc_Value = "";

            return ss;
        }
        /// <summary>
        /// Copies one DG pair-function row into a new X object, with null text turned into empty
        /// strings.
        /// </summary>
        public static XDGPairPairFunc DGPairPairFunc_M2VM(DGPairPairFunc s)
        {
            XDGPairPairFunc ss = new XDGPairPairFunc();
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

            if (s.PairFunc_From != null) ss.PairFunc_From = s.PairFunc_From; else ss.PairFunc_From = "";
            if (s.PairFunc_Value != null) ss.PairFunc_Value = s.PairFunc_Value; else ss.PairFunc_Value = "";

            return ss;
        }
        /// <summary>
        /// Walks the pair-function chain and stops at null or at the first node whose IDX is not
        /// above zero. Example: IDX 6 then 0 gives one row. Null input returns null.
        /// </summary>
        public static ObservableCollection<XDGPairPairFunc> DGPairPairFunc_M2VMList(DGPairPairFunc s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGPairPairFunc> aList = new ObservableCollection<XDGPairPairFunc>();
            while (s != null && s.IDX > 0)
            {
                XDGPairPairFunc ss = new XDGPairPairFunc();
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

                if (s.PairFunc_From != null) ss.PairFunc_From = s.PairFunc_From; else ss.PairFunc_From = "";
                if (s.PairFunc_Value != null) ss.PairFunc_Value = s.PairFunc_Value; else ss.PairFunc_Value = "";

                aList.Add(ss);
                // Moves to the next node; the collection keeps chain order.
                s = s.next;
            }

            return aList;
        }
        /// <summary>
        /// Links converted pair-function rows through next in collection order and returns the
        /// head, or null if there is nothing to link.
        /// </summary>
        public static DGPairPairFunc DGPairPairFunc_VM2MList(ObservableCollection<XDGPairPairFunc> aList)
        {
            if (aList == null || aList.Count <= 0)
                return null;

            DGPairPairFunc ss = null;
            DGPairPairFunc sPrev = null;
            foreach (XDGPairPairFunc s in aList)
            {
                DGPairPairFunc aElement = DGPairPairFunc_VM2M(s);
                // sPrev stays null only until the first row is converted, and that row becomes the
                // head.
                if (sPrev == null)
                    ss = aElement;
                else
                    sPrev.next = aElement;

                sPrev = aElement;
            }

            return ss;
        }


        #endregion

        #region MainApply

        /// <summary>
        /// Adds one main-apply row. The leaf conversion copies the audit fields and MainApply_From
        /// and MainApply_Value, AddDB runs, and the row is rebuilt for the reply.
        /// </summary>
        public static XDGPairMainApply XDGPairMainApply_AddDB(string connectStr, XDGPairMainApply s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // Null means success; only the catch replaces it.
                ServiceError = null;
                DGPairMainApply ss = DGPairMainApply_VM2M(s);
                ss.AddDB(connectStr, fChild, fCheckName);
                return DGPairMainApply_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Edits one main-apply row. A null XCreateTime on s is replaced with now during
        /// conversion, together with the other starting values.
        /// </summary>
        public static XDGPairMainApply XDGPairMainApply_EditDB(string connectStr, XDGPairMainApply s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairMainApply ss = DGPairMainApply_VM2M(s);
                ss.EditDB(connectStr, fChild, fCheckName);
                return DGPairMainApply_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Deletes one main-apply row and returns the DeleteDB value, or 0 with a message on
        /// exception.
        /// </summary>
        public static int XDGPairMainApply_DeleteDB(string connectStr, XDGPairMainApply s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairMainApply ss = DGPairMainApply_VM2M(s);
                return ss.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Loads one main-apply row by iID and returns it as a single X object, with null text
        /// turned into empty strings.
        /// </summary>
        public static XDGPairMainApply XDGPairMainApply_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairMainApply ss = new DGPairMainApply();
                ss.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGPairMainApply_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the main-apply chain filled by GetDBx, cut at the first node whose IDX is not
        /// above zero.
        /// </summary>
        public static ObservableCollection<XDGPairMainApply> XDGPairMainApply_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairMainApply ss = new DGPairMainApply();
                ss.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGPairMainApply_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the main-apply rows that GetDBbyPar fills for iPar, in chain order.
        /// </summary>
        public static ObservableCollection<XDGPairMainApply> XDGPairMainApply_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairMainApply ss = new DGPairMainApply();
                ss.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGPairMainApply_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds a filtered SELECT over PairMainApply. Example: XOwner b_c, all ints -1, iCurrent
        /// 1 gives WHERE  XOwner like 'b_c' AND  XCurrent = 1, where _ matches any single
        /// character.
        /// </summary>
        public static ObservableCollection<XDGPairMainApply> XDGPairMainApply_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairMainApply ss = new DGPairMainApply();
                string myQuery = "SELECT * from PairMainApply WHERE ";
                // The clause is skipped for a null or empty owner; otherwise quotes are doubled
                // before the value is inserted.
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // The XCurrent test is always added and always last, closing the AND chain.
                myQuery += " XCurrent = " + iCurrent;

                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairMainApply_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a caller-built main-apply statement through GetDBbySql without change.
        /// </summary>
        public static ObservableCollection<XDGPairMainApply> XDGPairMainApply_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairMainApply ss = new DGPairMainApply();
                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairMainApply_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills one main-apply row through GetDBHead and converts only that node.
        /// </summary>
        public static XDGPairMainApply XDGPairMainApply_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairMainApply ss = new DGPairMainApply();
                ss.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGPairMainApply_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the main-apply chain filled by GetDBHeadbyPar, up to the first node with IDX not
        /// above zero.
        /// </summary>
        public static ObservableCollection<XDGPairMainApply> XDGPairMainApply_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairMainApply ss = new DGPairMainApply();
                ss.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGPairMainApply_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Twelve head columns for main-apply rows, with no Name. They match the main-apply
        /// ListDBHead SELECT.
        /// </summary>
        public static string XDGPairMainApply_GetDBHeadFields(out string ServiceError)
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
        /// Same filters as the main-apply ListDB, limited to the twelve head columns and run
        /// through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGPairMainApply> XDGPairMainApply_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairMainApply ss = new DGPairMainApply();
                string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PairMainApply WHERE ";
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // When every optional filter is off, XCurrent is the whole condition.
                myQuery += " XCurrent = " + iCurrent;

                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairMainApply_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards sFilter unchanged to the main-apply GetDBHeadbyFilter.
        /// </summary>
        public static ObservableCollection<XDGPairMainApply> XDGPairMainApply_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairMainApply ss = new DGPairMainApply();
                ss.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGPairMainApply_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes IsDistinct and nMax through with the filter text to the main-apply
        /// GetDBHeadbyFilterX.
        /// </summary>
        public static ObservableCollection<XDGPairMainApply> XDGPairMainApply_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairMainApply ss = new DGPairMainApply();
                ss.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGPairMainApply_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a complete statement through the main-apply GetDBHeadbySqlX.
        /// </summary>
        public static ObservableCollection<XDGPairMainApply> XDGPairMainApply_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairMainApply ss = new DGPairMainApply();
                ss.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGPairMainApply_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a complete head statement through the main-apply GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGPairMainApply> XDGPairMainApply_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairMainApply ss = new DGPairMainApply();
                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairMainApply_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Leaf converter for main-apply rows: audit defaults go onto s when XCreateTime is null,
        /// and null From or Value text becomes empty. There is nothing nested to convert.
        /// </summary>
        public static DGPairMainApply DGPairMainApply_VM2M(XDGPairMainApply s)
        {
            DGPairMainApply ss = new DGPairMainApply();
            ss.IDX = s.IDX;
            ss.XSource_IDX = s.XSource_IDX;
            ss.XParent_IDX = s.XParent_IDX;
            ss.XParent_TBL = s.XParent_TBL;
            ss.XParent_OBJ = s.XParent_OBJ;
            // Writing the defaults onto s means the caller's object shows a creation time after
            // this call even if the database call then fails.
            if (s.XCreateTime == null)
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

            // Null text is normalised to empty strings before reaching the DG row.
            if (s.MainApply_From != null) ss.MainApply_From = s.MainApply_From; else ss.MainApply_From = "";
            if (s.MainApply_Value != null) ss.MainApply_Value = s.MainApply_Value; else ss.MainApply_Value = "";

            return ss;
        }
        /// <summary>
        /// Copies one DG main-apply row into a new X object; next is not followed.
        /// </summary>
        public static XDGPairMainApply DGPairMainApply_M2VM(DGPairMainApply s)
        {
            XDGPairMainApply ss = new XDGPairMainApply();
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

            if (s.MainApply_From != null) ss.MainApply_From = s.MainApply_From; else ss.MainApply_From = "";
            if (s.MainApply_Value != null) ss.MainApply_Value = s.MainApply_Value; else ss.MainApply_Value = "";

            return ss;
        }
        /// <summary>
        /// Walks the main-apply chain through next, stopping at null or at the first node with IDX
        /// not above zero. Example: IDX 1, 2, 0, 3 gives two rows. Null input returns null.
        /// </summary>
        public static ObservableCollection<XDGPairMainApply> DGPairMainApply_M2VMList(DGPairMainApply s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGPairMainApply> aList = new ObservableCollection<XDGPairMainApply>();
            while (s != null && s.IDX > 0)
            {
                XDGPairMainApply ss = new XDGPairMainApply();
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

                if (s.MainApply_From != null) ss.MainApply_From = s.MainApply_From; else ss.MainApply_From = "";
                if (s.MainApply_Value != null) ss.MainApply_Value = s.MainApply_Value; else ss.MainApply_Value = "";

                aList.Add(ss);
                s = s.next;
            }

            return aList;
        }
        /// <summary>
        /// Links converted main-apply rows in collection order and returns the head, or null for a
        /// null or empty collection.
        /// </summary>
        public static DGPairMainApply DGPairMainApply_VM2MList(ObservableCollection<XDGPairMainApply> aList)
        {
            if (aList == null || aList.Count <= 0)
                return null;

            DGPairMainApply ss = null;
            DGPairMainApply sPrev = null;
            foreach (XDGPairMainApply s in aList)
            {
                DGPairMainApply aElement = DGPairMainApply_VM2M(s);
                // The first row becomes the head; later rows attach to the previous node's next.
                if (sPrev == null)
                    ss = aElement;
                else
                    sPrev.next = aElement;

                sPrev = aElement;
            }

            return ss;
        }


        #endregion

        #region Usage

        /// <summary>
        /// Adds one usage row. The leaf conversion copies the audit fields and Usage_From and
        /// Usage_Value, AddDB runs with both flags, and the row is converted back.
        /// </summary>
        public static XDGPairUsage XDGPairUsage_AddDB(string connectStr, XDGPairUsage s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // Starts as null; the catch is the only place that sets a message.
                ServiceError = null;
                DGPairUsage ss = DGPairUsage_VM2M(s);
                ss.AddDB(connectStr, fChild, fCheckName);
                return DGPairUsage_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Edits one usage row through EditDB after conversion. The caller's object may receive
        /// default audit values if its XCreateTime is null.
        /// </summary>
        public static XDGPairUsage XDGPairUsage_EditDB(string connectStr, XDGPairUsage s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairUsage ss = DGPairUsage_VM2M(s);
                ss.EditDB(connectStr, fChild, fCheckName);
                return DGPairUsage_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Deletes one usage row and returns the DeleteDB value, or 0 on exception with the message
        /// in ServiceError.
        /// </summary>
        public static int XDGPairUsage_DeleteDB(string connectStr, XDGPairUsage s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairUsage ss = DGPairUsage_VM2M(s);
                return ss.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Loads one usage row by iID and returns it as a single X object, without checking whether
        /// anything was found.
        /// </summary>
        public static XDGPairUsage XDGPairUsage_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairUsage ss = new DGPairUsage();
                ss.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGPairUsage_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the usage chain filled by GetDBx as a collection, ending at the first node whose
        /// IDX is not above zero.
        /// </summary>
        public static ObservableCollection<XDGPairUsage> XDGPairUsage_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairUsage ss = new DGPairUsage();
                ss.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGPairUsage_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the usage rows that GetDBbyPar fills for iPar, in chain order.
        /// </summary>
        public static ObservableCollection<XDGPairUsage> XDGPairUsage_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairUsage ss = new DGPairUsage();
                ss.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGPairUsage_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds a filtered SELECT over PairUsage. Example: iParent 4, iCurrent 0, everything else
        /// off gives SELECT * from PairUsage WHERE  XParent_IDX = 4 AND  XCurrent = 0.
        /// </summary>
        public static ObservableCollection<XDGPairUsage> XDGPairUsage_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairUsage ss = new DGPairUsage();
                string myQuery = "SELECT * from PairUsage WHERE ";
                // LIKE with quote doubling: the owner stays inside its literal, and % or _ in it
                // act as wildcards.
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // Closes the WHERE; every optional clause before it ends with AND.
                myQuery += " XCurrent = " + iCurrent;

                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairUsage_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a caller-built usage statement through GetDBbySql unchanged.
        /// </summary>
        public static ObservableCollection<XDGPairUsage> XDGPairUsage_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairUsage ss = new DGPairUsage();
                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairUsage_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills one usage row through GetDBHead and converts that node alone.
        /// </summary>
        public static XDGPairUsage XDGPairUsage_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairUsage ss = new DGPairUsage();
                ss.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGPairUsage_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the usage chain filled by GetDBHeadbyPar, up to the first node with IDX not
        /// above zero.
        /// </summary>
        public static ObservableCollection<XDGPairUsage> XDGPairUsage_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairUsage ss = new DGPairUsage();
                ss.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGPairUsage_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Twelve head columns for usage rows, with no Name. They match the usage ListDBHead SELECT
        /// and must change with it.
        /// </summary>
        public static string XDGPairUsage_GetDBHeadFields(out string ServiceError)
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
        /// Same filters as the usage ListDB, selecting only the twelve head columns through
        /// GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGPairUsage> XDGPairUsage_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairUsage ss = new DGPairUsage();
                string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PairUsage WHERE ";
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // Example with only XOwner a set and iCurrent 1: WHERE  XOwner like 'a' AND
                // XCurrent = 1.
                myQuery += " XCurrent = " + iCurrent;

                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairUsage_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards sFilter unchanged to the usage GetDBHeadbyFilter.
        /// </summary>
        public static ObservableCollection<XDGPairUsage> XDGPairUsage_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairUsage ss = new DGPairUsage();
                ss.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGPairUsage_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes IsDistinct and nMax through to the usage GetDBHeadbyFilterX as given.
        /// </summary>
        public static ObservableCollection<XDGPairUsage> XDGPairUsage_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairUsage ss = new DGPairUsage();
                ss.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGPairUsage_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a complete statement through the usage GetDBHeadbySqlX.
        /// </summary>
        public static ObservableCollection<XDGPairUsage> XDGPairUsage_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairUsage ss = new DGPairUsage();
                ss.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGPairUsage_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a complete head statement through the usage GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGPairUsage> XDGPairUsage_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairUsage ss = new DGPairUsage();
                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairUsage_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Leaf converter for usage rows: the shared audit defaults go onto s when XCreateTime is
        /// null, and null Usage_From or Usage_Value becomes empty.
        /// </summary>
        public static DGPairUsage DGPairUsage_VM2M(XDGPairUsage s)
        {
            DGPairUsage ss = new DGPairUsage();
            ss.IDX = s.IDX;
            ss.XSource_IDX = s.XSource_IDX;
            ss.XParent_IDX = s.XParent_IDX;
            ss.XParent_TBL = s.XParent_TBL;
            ss.XParent_OBJ = s.XParent_OBJ;
            // Only a null creation time triggers the defaults; the owner is copied as it stands.
            if (s.XCreateTime == null)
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

            // The two usage text fields reach the DG row as empty strings rather than null.
            if (s.Usage_From != null) ss.Usage_From = s.Usage_From; else ss.Usage_From = "";
            if (s.Usage_Value != null) ss.Usage_Value = s.Usage_Value; else ss.Usage_Value = "";

            return ss;
        }
        /// <summary>
        /// Copies one DG usage row into a new X object, with null text turned into empty strings.
        /// </summary>
        public static XDGPairUsage DGPairUsage_M2VM(DGPairUsage s)
        {
            XDGPairUsage ss = new XDGPairUsage();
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

            if (s.Usage_From != null) ss.Usage_From = s.Usage_From; else ss.Usage_From = "";
            if (s.Usage_Value != null) ss.Usage_Value = s.Usage_Value; else ss.Usage_Value = "";

            return ss;
        }
        /// <summary>
        /// Walks the usage chain through next and stops at null or at the first node with IDX not
        /// above zero. Example: IDX 0 at the head gives an empty collection. Null input returns
        /// null.
        /// </summary>
        public static ObservableCollection<XDGPairUsage> DGPairUsage_M2VMList(DGPairUsage s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGPairUsage> aList = new ObservableCollection<XDGPairUsage>();
            while (s != null && s.IDX > 0)
            {
                XDGPairUsage ss = new XDGPairUsage();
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

                if (s.Usage_From != null) ss.Usage_From = s.Usage_From; else ss.Usage_From = "";
                if (s.Usage_Value != null) ss.Usage_Value = s.Usage_Value; else ss.Usage_Value = "";

                aList.Add(ss);
                s = s.next;
            }

            return aList;
        }
        /// <summary>
        /// Links converted usage rows in collection order and returns the head, or null for a null
        /// or empty collection.
        /// </summary>
        public static DGPairUsage DGPairUsage_VM2MList(ObservableCollection<XDGPairUsage> aList)
        {
            if (aList == null || aList.Count <= 0)
                return null;

            DGPairUsage ss = null;
            DGPairUsage sPrev = null;
            foreach (XDGPairUsage s in aList)
            {
                DGPairUsage aElement = DGPairUsage_VM2M(s);
                // The head is fixed on the first pass; each later row is appended through the
                // previous node's next.
                if (sPrev == null)
                    ss = aElement;
                else
                    sPrev.next = aElement;

                sPrev = aElement;
            }

            return ss;
        }

        #endregion

        #region Experience

        /// <summary>
        /// Adds one experience row. The leaf conversion copies the audit fields and Experience_From
        /// and Experience_Value, AddDB runs, and a fresh X row is returned.
        /// </summary>
        public static XDGPairExperience XDGPairExperience_AddDB(string connectStr, XDGPairExperience s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // Null unless the catch runs.
                ServiceError = null;
                DGPairExperience ss = DGPairExperience_VM2M(s);
                ss.AddDB(connectStr, fChild, fCheckName);
                return DGPairExperience_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Edits one experience row. If the object has no creation time, conversion stamps it with
        /// now and the shared starting values first.
        /// </summary>
        public static XDGPairExperience XDGPairExperience_EditDB(string connectStr, XDGPairExperience s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairExperience ss = DGPairExperience_VM2M(s);
                ss.EditDB(connectStr, fChild, fCheckName);
                return DGPairExperience_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Deletes one experience row and returns the DeleteDB value, or 0 with the message in
        /// ServiceError on exception.
        /// </summary>
        public static int XDGPairExperience_DeleteDB(string connectStr, XDGPairExperience s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairExperience ss = DGPairExperience_VM2M(s);
                return ss.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Loads one experience row by iID into a fresh DG object and returns that single node.
        /// </summary>
        public static XDGPairExperience XDGPairExperience_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairExperience ss = new DGPairExperience();
                ss.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGPairExperience_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the experience chain filled by GetDBx, cut at the first node whose IDX is not
        /// above zero.
        /// </summary>
        public static ObservableCollection<XDGPairExperience> XDGPairExperience_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairExperience ss = new DGPairExperience();
                ss.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGPairExperience_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the experience rows that GetDBbyPar fills for iPar, in chain order.
        /// </summary>
        public static ObservableCollection<XDGPairExperience> XDGPairExperience_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairExperience ss = new DGPairExperience();
                ss.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGPairExperience_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds a filtered SELECT over PairExperience. Example: iSource 5, iStatus 0, iCurrent 1,
        /// others off gives WHERE  XSource_IDX = 5 AND  XStatus = 0 AND  XCurrent = 1.
        /// </summary>
        public static ObservableCollection<XDGPairExperience> XDGPairExperience_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairExperience ss = new DGPairExperience();
                string myQuery = "SELECT * from PairExperience WHERE ";
                // An owner of null or "" adds nothing; any other value is matched with LIKE after
                // quote doubling.
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // Always the final clause, so the text never ends in AND.
                myQuery += " XCurrent = " + iCurrent;

                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairExperience_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a caller-built experience statement through GetDBbySql without change.
        /// </summary>
        public static ObservableCollection<XDGPairExperience> XDGPairExperience_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairExperience ss = new DGPairExperience();
                ss.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairExperience_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills one experience row through GetDBHead and converts only that node.
        /// </summary>
        public static XDGPairExperience XDGPairExperience_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairExperience ss = new DGPairExperience();
                ss.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGPairExperience_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the experience chain filled by GetDBHeadbyPar, up to the first node with IDX not
        /// above zero.
        /// </summary>
        public static ObservableCollection<XDGPairExperience> XDGPairExperience_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairExperience ss = new DGPairExperience();
                ss.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGPairExperience_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Twelve head columns for experience rows, with no Name. They match the experience
        /// ListDBHead SELECT.
        /// </summary>
        public static string XDGPairExperience_GetDBHeadFields(out string ServiceError)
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
        /// Same filters as the experience ListDB, limited to the twelve head columns and run
        /// through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGPairExperience> XDGPairExperience_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {

            try
            {
                ServiceError = null;
                DGPairExperience ss = new DGPairExperience();
                string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PairExperience WHERE ";
                if (XOwner != null && XOwner != "")
                    myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    myQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0)
                    myQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0)
                    myQuery += " XStatus = " + iStatus + " AND ";
                // With the optional filters off, the query reduces to the head columns WHERE
                // XCurrent = iCurrent.
                myQuery += " XCurrent = " + iCurrent;

                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairExperience_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Forwards sFilter unchanged to the experience GetDBHeadbyFilter.
        /// </summary>
        public static ObservableCollection<XDGPairExperience> XDGPairExperience_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairExperience ss = new DGPairExperience();
                ss.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGPairExperience_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes IsDistinct and nMax through with the filter text to the experience
        /// GetDBHeadbyFilterX.
        /// </summary>
        public static ObservableCollection<XDGPairExperience> XDGPairExperience_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairExperience ss = new DGPairExperience();
                ss.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGPairExperience_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a complete statement through the experience GetDBHeadbySqlX.
        /// </summary>
        public static ObservableCollection<XDGPairExperience> XDGPairExperience_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairExperience ss = new DGPairExperience();
                ss.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGPairExperience_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a complete head statement through the experience GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGPairExperience> XDGPairExperience_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGPairExperience ss = new DGPairExperience();
                ss.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGPairExperience_M2VMList(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Leaf converter for experience rows: audit defaults go onto s when XCreateTime is null,
        /// and null text becomes empty. There are no nested lists.
        /// </summary>
        public static DGPairExperience DGPairExperience_VM2M(XDGPairExperience s)
        {
            DGPairExperience ss = new DGPairExperience();
            ss.IDX = s.IDX;
            ss.XSource_IDX = s.XSource_IDX;
            ss.XParent_IDX = s.XParent_IDX;
            ss.XParent_TBL = s.XParent_TBL;
            ss.XParent_OBJ = s.XParent_OBJ;
            // The defaults change the caller's object as well as the DG copy.
            if (s.XCreateTime == null)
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

            // Both experience text fields reach the DG row as empty strings rather than null.
            if (s.Experience_From != null) ss.Experience_From = s.Experience_From; else ss.Experience_From = "";
            if (s.Experience_Value != null) ss.Experience_Value = s.Experience_Value; else ss.Experience_Value = "";

            return ss;
        }
        /// <summary>
        /// Copies one DG experience row to a new X object; the next chain is not followed.
        /// </summary>
        public static XDGPairExperience DGPairExperience_M2VM(DGPairExperience s)
        {
            XDGPairExperience ss = new XDGPairExperience();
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

            if (s.Experience_From != null) ss.Experience_From = s.Experience_From; else ss.Experience_From = "";
            if (s.Experience_Value != null) ss.Experience_Value = s.Experience_Value; else ss.Experience_Value = "";

            return ss;
        }
        /// <summary>
        /// Walks the experience chain and stops at null or at the first node with IDX not above
        /// zero. Example: IDX 10, 11 then null gives two rows. Null input returns null.
        /// </summary>
        public static ObservableCollection<XDGPairExperience> DGPairExperience_M2VMList(DGPairExperience s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGPairExperience> aList = new ObservableCollection<XDGPairExperience>();
            while (s != null && s.IDX > 0)
            {
                XDGPairExperience ss = new XDGPairExperience();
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

                if (s.Experience_From != null) ss.Experience_From = s.Experience_From; else ss.Experience_From = "";
                if (s.Experience_Value != null) ss.Experience_Value = s.Experience_Value; else ss.Experience_Value = "";

                aList.Add(ss);
                s = s.next;
            }

            return aList;
        }
        /// <summary>
        /// Links converted experience rows in collection order and returns the head, or null for a
        /// null or empty collection.
        /// </summary>
        public static DGPairExperience DGPairExperience_VM2MList(ObservableCollection<XDGPairExperience> aList)
        {
            if (aList == null || aList.Count <= 0)
                return null;

            DGPairExperience ss = null;
            DGPairExperience sPrev = null;
            foreach (XDGPairExperience s in aList)
            {
                DGPairExperience aElement = DGPairExperience_VM2M(s);
                // The first converted row becomes the head; the rest follow through next.
                if (sPrev == null)
                    ss = aElement;
                else
                    sPrev.next = aElement;

                sPrev = aElement;
            }

            return ss;
        }


        #endregion

        #region AllClear


        /// <summary>
        /// Empties all eight tables, chapters first and experience rows last, and returns a report
        /// with one line per table giving its row count before truncation, such as Clear
        /// DGDrugPair: 40 followed by CRLF. There is no try/catch, so if one step throws, later
        /// tables are left untouched while earlier ones stay empty.
        /// </summary>
        public string ClearAllDB(string connStr)
        {
            // Named for errors, but it collects the report lines and is returned as is.
            string sError = "";
            int nCount = 0;
            // Each call opens its own connection, so the eight truncations are separate operations
            // rather than one unit.
            nCount = XDGDrugPairChapter_ClearDB(connStr);
            sError += "Clear DGDrugPairChapter: " + nCount + sRN;
            nCount = XDGDrugPairSection_ClearDB(connStr);
            sError += "Clear DGDrugPairSection: " + nCount + sRN;
            nCount = XDGDrugPair_ClearDB(connStr);
            sError += "Clear DGDrugPair: " + nCount + sRN;
            nCount = XDGPairDrugFunc_ClearDB(connStr);
            sError += "Clear DGPairDrugFunc: " + nCount + sRN;
            nCount = XDGPairPairFunc_ClearDB(connStr);
            sError += "Clear DGPairPairFunc: " + nCount + sRN;
            nCount = XDGPairMainApply_ClearDB(connStr);
            sError += "Clear DGPairMainApply: " + nCount + sRN;
            nCount = XDGPairUsage_ClearDB(connStr);
            sError += "Clear DGPairUsage: " + nCount + sRN;
            nCount = XDGPairExperience_ClearDB(connStr);
            sError += "Clear DGPairExperience: " + nCount + sRN;

            // Eight lines, each ending in CRLF, in the order the tables were cleared.
            return sError;
        }

        /// <summary>
        /// Counts the rows of DrugPairChapter, then truncates the table and reseeds its identity,
        /// returning the count taken before truncation. Both commands share one connection opened
        /// here.
        /// </summary>
        public int XDGDrugPairChapter_ClearDB(string connStr)
        {
            // Counted first because, after truncation, the number of removed rows could no longer
            // be read.
            string myQuery = @"Select Count(*) from DrugPairChapter " + sRN;

            // Truncate and reseed go in one batch, separated by sRN, and run with a single
            // ExecuteNonQuery call.
            string myExec = @"Truncate Table DrugPairChapter " + sRN;
            // RESEED with 1 sets the identity counter of the emptied table back to the seed value
            // 1.
            myExec += @"DBCC CHECKIDENT ('DrugPairChapter', RESEED, 1) " + sRN;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            SqlCommand comm1 = new SqlCommand(myExec, conn);

            // The connection is opened once and serves both commands in order: count, then
            // truncate.
            conn.Open();
            // Count(*) comes back as a boxed int, which the direct cast unboxes.
            int iCount = (int)comm.ExecuteScalar();
            int RowCount = comm1.ExecuteNonQuery();
            conn.Close();

            // The value reported is the row count taken before the truncate ran.
            return iCount;
        }

        /// <summary>
        /// Same count, truncate and reseed sequence for DrugPairSection, returning the row count
        /// taken before truncation.
        /// </summary>
        public int XDGDrugPairSection_ClearDB(string connStr)
        {
            string myQuery = @"Select Count(*) from DrugPairSection " + sRN;

            // Truncation and the identity reseed run together as one batch.
            string myExec = @"Truncate Table DrugPairSection " + sRN;
            myExec += @"DBCC CHECKIDENT ('DrugPairSection', RESEED, 1) " + sRN;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            SqlCommand comm1 = new SqlCommand(myExec, conn);

            conn.Open();
            // Read before the truncate, so it reports how many section rows were removed.
            int iCount = (int)comm.ExecuteScalar();
            int RowCount = comm1.ExecuteNonQuery();
            conn.Close();

            return iCount;
        }

        /// <summary>
        /// Same sequence for DrugPair: count, truncate, reseed the identity to 1, and return the
        /// earlier count.
        /// </summary>
        public int XDGDrugPair_ClearDB(string connStr)
        {
            string myQuery = @"Select Count(*) from DrugPair " + sRN;

            string myExec = @"Truncate Table DrugPair " + sRN;
            // The table name appears both in the TRUNCATE and inside the CHECKIDENT quotes, so a
            // rename must change both.
            myExec += @"DBCC CHECKIDENT ('DrugPair', RESEED, 1) " + sRN;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            SqlCommand comm1 = new SqlCommand(myExec, conn);

            conn.Open();
            // If the count fails, the truncate never runs, because the two commands execute in
            // order.
            int iCount = (int)comm.ExecuteScalar();
            int RowCount = comm1.ExecuteNonQuery();
            conn.Close();

            return iCount;
        }

        /// <summary>
        /// Same sequence for PairDrugFunc, returning the row count before truncation.
        /// </summary>
        public int XDGPairDrugFunc_ClearDB(string connStr)
        {
            string myQuery = @"Select Count(*) from PairDrugFunc " + sRN;

            string myExec = @"Truncate Table PairDrugFunc " + sRN;
            // Resets the identity seed for PairDrugFunc in the same batch as the truncate.
            myExec += @"DBCC CHECKIDENT ('PairDrugFunc', RESEED, 1) " + sRN;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            SqlCommand comm1 = new SqlCommand(myExec, conn);

            conn.Open();
            int iCount = (int)comm.ExecuteScalar();
            int RowCount = comm1.ExecuteNonQuery();
            conn.Close();

            return iCount;
        }

        /// <summary>
        /// Same sequence for PairPairFunc, returning the row count before truncation.
        /// </summary>
        public int XDGPairPairFunc_ClearDB(string connStr)
        {
            string myQuery = @"Select Count(*) from PairPairFunc " + sRN;

            string myExec = @"Truncate Table PairPairFunc " + sRN;
            // Resets the identity seed for PairPairFunc in the same batch as the truncate.
            myExec += @"DBCC CHECKIDENT ('PairPairFunc', RESEED, 1) " + sRN;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            SqlCommand comm1 = new SqlCommand(myExec, conn);

            conn.Open();
            int iCount = (int)comm.ExecuteScalar();
            int RowCount = comm1.ExecuteNonQuery();
            conn.Close();

            return iCount;
        }

        /// <summary>
        /// Same sequence for PairMainApply, returning the row count before truncation.
        /// </summary>
        public int XDGPairMainApply_ClearDB(string connStr)
        {
            string myQuery = @"Select Count(*) from PairMainApply " + sRN;

            string myExec = @"Truncate Table PairMainApply " + sRN;
            // Resets the identity seed for PairMainApply in the same batch as the truncate.
            myExec += @"DBCC CHECKIDENT ('PairMainApply', RESEED, 1) " + sRN;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            SqlCommand comm1 = new SqlCommand(myExec, conn);

            conn.Open();
            int iCount = (int)comm.ExecuteScalar();
            int RowCount = comm1.ExecuteNonQuery();
            conn.Close();

            return iCount;
        }

        /// <summary>
        /// Same sequence for PairUsage, returning the row count before truncation.
        /// </summary>
        public int XDGPairUsage_ClearDB(string connStr)
        {
            string myQuery = @"Select Count(*) from PairUsage " + sRN;

            string myExec = @"Truncate Table PairUsage " + sRN;
            // Resets the identity seed for PairUsage in the same batch as the truncate.
            myExec += @"DBCC CHECKIDENT ('PairUsage', RESEED, 1) " + sRN;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            SqlCommand comm1 = new SqlCommand(myExec, conn);

            conn.Open();
            int iCount = (int)comm.ExecuteScalar();
            int RowCount = comm1.ExecuteNonQuery();
            conn.Close();

            return iCount;
        }

        /// <summary>
        /// Same sequence for PairExperience; it is the last table cleared by ClearAllDB.
        /// </summary>
        public int XDGPairExperience_ClearDB(string connStr)
        {
            string myQuery = @"Select Count(*) from PairExperience " + sRN;

            string myExec = @"Truncate Table PairExperience " + sRN;
            // Resets the identity seed for PairExperience in the same batch as the truncate.
            myExec += @"DBCC CHECKIDENT ('PairExperience', RESEED, 1) " + sRN;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            SqlCommand comm1 = new SqlCommand(myExec, conn);

            conn.Open();
            int iCount = (int)comm.ExecuteScalar();
            int RowCount = comm1.ExecuteNonQuery();
            conn.Close();

            return iCount;
        }

        /// <summary>
        /// Carriage return and line feed appended after each SQL statement and each report line. As
        /// an instance field it can only be read from the instance methods in this group, not from
        /// the static wrappers.
        /// </summary>
        private string sRN = "\r\n";

        #endregion
    }
}
