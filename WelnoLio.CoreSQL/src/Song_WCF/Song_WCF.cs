/*
 * Converts between the serializable view-model records (XDGSongChapter, XDGSongDrug,
 * XDGSongSummary) and the DGSong* model classes, and wraps the models' database calls so that
 * callers get back view-model objects or collections plus an error string. Each service method
 * maps its input with a *_VM2M helper, calls one model operation with the connection string, and
 * maps the result back with *_M2VM or *_M2VMList. Exceptions are caught, their message is stored
 * in the out ServiceError and written to the console, and null or 0 is returned. Models hold
 * several rows as a chain linked through next, and the list helpers convert that chain to and from
 * ObservableCollection. Chapter mapping also carries its child drug and summary lists, and the
 * instance methods at the end count and truncate the three tables directly through SqlClient.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Collections.ObjectModel;
using Com.Torvilio.Song;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Song_WCF
{
    /// <summary>
    /// Nearly every member is static and needs no instance. Only ClearAllDB, the three *_ClearDB
    /// methods and the sRN field they read are instance members, so those methods require
    /// constructing the class first.
    /// </summary>
    [Serializable]
    public class Song_WCF
    {
        #region XDGSongChapter
        /// <summary>
        /// Adds one chapter. The view model is mapped to a model, AddDB runs on that model, and the
        /// model as it stands afterwards is mapped back. Whatever AddDB changed on the model
        /// therefore shows up only in the returned copy. The caller's s is changed only by the
        /// default audit values that DGSongChapter_VM2M writes into it when XCreateTime is null.
        /// </summary>
        public static XDGSongChapter XDGSongChapter_AddDB(string connectStr, XDGSongChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // ServiceError is cleared first, so a successful call always reports null. The
                // language requires an out parameter to be assigned on every path, which the catch
                // block also does.
                ServiceError = null;
                DGSongChapter m = DGSongChapter_VM2M(s);
                m.AddDB(connectStr, fChild, fCheckName);
                return DGSongChapter_M2VM(m);
            }
            catch (Exception e)
            {
                // On failure the message goes both to the out parameter and to the console, and
                // null is returned. Callers must test the result or ServiceError before they use
                // the returned object.
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Uses the same flow as XDGSongChapter_AddDB but calls EditDB. The result is a new view
        /// model, so a caller that keeps s must replace it with the returned object to see any
        /// values the edit changed.
        /// </summary>
        public static XDGSongChapter XDGSongChapter_EditDB(string connectStr, XDGSongChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // Reset before mapping, so ServiceError is already null if the mapping or the edit
                // throws and the catch block then overwrites it.
                ServiceError = null;
                DGSongChapter m = DGSongChapter_VM2M(s);
                m.EditDB(connectStr, fChild, fCheckName);
                return DGSongChapter_M2VM(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Edits each chapter in order and writes the re-mapped result back into the same slot of
        /// aList, so the caller's collection is updated in place rather than returned. If any edit
        /// throws, the loop stops there. Earlier items are already edited and replaced, the failing
        /// item and all later ones keep their old objects, and ServiceError holds the message. An
        /// empty list does nothing and leaves ServiceError null.
        /// </summary>
        public static void XDGSongChapter_EditListDB(string connectStr, ObservableCollection<XDGSongChapter> aList, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // An index loop is used because assigning aList[i] inside a foreach over the same
                // collection would make the enumerator throw on its next step.
                for (int i = 0; i < aList.Count; i++)
                {
                    DGSongChapter m = DGSongChapter_VM2M(aList[i]);
                    m.EditDB(connectStr, fChild, fCheckName);
                    // Replacing the element raises the collection's replace notification, so
                    // anything bound to aList sees each edited chapter as soon as it is written.
                    aList[i] = DGSongChapter_M2VM(m);
                }
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
            }
        }

        /// <summary>
        /// Runs the model's ResetLink against aSubList for each chapter and stores the re-mapped
        /// copy back at the same index. No connection string is passed and there is no try/catch,
        /// so unlike the other wrappers any exception reaches the caller. Items before the failing
        /// one have already been replaced by then.
        /// </summary>
        public static void XDGSongChapter_ResetLink(ObservableCollection<XDGSongChapter> aList, List<SubjectXX> aSubList)
        {
            for (int i = 0; i < aList.Count; i++)
            {
                DGSongChapter m = DGSongChapter_VM2M(aList[i]);
                m.ResetLink(aSubList);
                aList[i] = DGSongChapter_M2VM(m);
            }
        }

        /// <summary>
        /// Returns whatever the model's DeleteDB returns, and 0 when an exception occurs. Callers
        /// should read ServiceError, not the count alone, to detect failure. The input still passes
        /// through DGSongChapter_VM2M, so missing audit defaults are written into s even though the
        /// record is being deleted.
        /// </summary>
        public static int XDGSongChapter_DeleteDB(string connectStr, XDGSongChapter s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongChapter m = DGSongChapter_VM2M(s);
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
        /// Loads one chapter by iID into a new model and maps it with DGSongChapter_M2VM. Unlike
        /// the list mappers, that method does no IDX check, so whatever GetDB leaves in the model
        /// is returned as a view model. cLevel and maxLevel are passed through unchanged.
        /// </summary>
        public static XDGSongChapter XDGSongChapter_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongChapter o = new DGSongChapter();
                o.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGSongChapter_M2VM(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Fetches by IDX into a model chain and converts it with DGSongChapter_M2VMList. Because o
        /// is never null here, a successful call always returns a collection. The collection is
        /// empty if the first model's IDX is not positive, and null is returned only after an
        /// exception.
        /// </summary>
        public static ObservableCollection<XDGSongChapter> XDGSongChapter_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongChapter o = new DGSongChapter();
                o.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGSongChapter_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Has the same shape as XDGSongChapter_GetDBx but is keyed by the parent value iPar
        /// through the model's GetDBbyPar. The conversion stops at the first chained model whose
        /// IDX is zero or negative.
        /// </summary>
        public static ObservableCollection<XDGSongChapter> XDGSongChapter_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongChapter o = new DGSongChapter();
                o.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGSongChapter_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a SELECT over SongChapter from optional filters and runs it with GetDBbySql. Each
        /// optional filter appends its condition followed by AND, and the XCurrent test always
        /// comes last. The WHERE clause therefore always ends in a complete condition, whichever
        /// filters are skipped.
        /// </summary>
        public static ObservableCollection<XDGSongChapter> XDGSongChapter_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongChapter o = new DGSongChapter();
                string sql = "SELECT * from SongChapter WHERE ";
                // XOwner is skipped when it is null or empty. Otherwise its single quotes are
                // doubled so that it stays inside the string literal. Because it is matched with
                // LIKE, any % or _ it contains behaves as a wildcard.
                if (XOwner != null && XOwner != "") sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // A negative iSource, iParent or iStatus turns that filter off, while zero and
                // above are compared for equality. Example: XOwner "", iSource -1, iParent 5,
                // iStatus -1 and iCurrent 1 produce WHERE  XParent_IDX = 5 AND  XCurrent = 1.
                if (iSource >= 0) sql = sql + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) sql = sql + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) sql = sql + " XStatus = " + iStatus.ToString() + " AND ";
                // iCurrent has no value that turns it off. Even a negative number is written as,
                // for example, XCurrent = -1, which then matches only rows holding that value.
                sql = sql + " XCurrent = " + iCurrent.ToString();
                o.GetDBbySql(connectStr, sql, cLevel, maxLevel);
                return DGSongChapter_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes myQuery unchanged to the model's GetDBbySql, so the statement's content is
        /// entirely up to the caller. No filter or column list is added here.
        /// </summary>
        public static ObservableCollection<XDGSongChapter> XDGSongChapter_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongChapter o = new DGSongChapter();
                o.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGSongChapter_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes sValue, iSource and iParent to the model's FindByName and converts the resulting
        /// chain. The drug version of this method takes no parent argument.
        /// </summary>
        public static ObservableCollection<XDGSongChapter> XDGSongChapter_FindByName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongChapter o = new DGSongChapter();
                o.FindByName(connectStr, sValue, iSource, iParent);
                return DGSongChapter_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// The single-record counterpart of the head list queries. It loads through GetDBHead and
        /// maps with DGSongChapter_M2VM, so any text field the model leaves null arrives as an
        /// empty string.
        /// </summary>
        public static XDGSongChapter XDGSongChapter_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongChapter o = new DGSongChapter();
                o.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGSongChapter_M2VM(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Head version of XDGSongChapter_GetDBbyPar. It loads through GetDBHeadbyPar and converts
        /// the chain with the same stop-at-IDX-not-positive rule.
        /// </summary>
        public static ObservableCollection<XDGSongChapter> XDGSongChapter_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongChapter o = new DGSongChapter();
                o.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGSongChapter_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the fixed column list that XDGSongChapter_ListDBHead selects. The two strings
        /// must be changed together so that a caller reading this list matches what the query
        /// returns. ServiceError is null on the normal path.
        /// </summary>
        public static string XDGSongChapter_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }

        }

        /// <summary>
        /// Builds its filters the same way as XDGSongChapter_ListDB, but selects only the head
        /// columns and loads through GetDBHeadbySql. A negative iSource, iParent or iStatus skips
        /// that condition, and XCurrent is always tested.
        /// </summary>
        public static ObservableCollection<XDGSongChapter> XDGSongChapter_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongChapter o = new DGSongChapter();
                // This column list is duplicated in XDGSongChapter_GetDBHeadFields, so keep the
                // two identical.
                string sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name from SongChapter WHERE ";
                if (XOwner != null && XOwner != "") sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) sql = sql + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) sql = sql + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) sql = sql + " XStatus = " + iStatus.ToString() + " AND ";
                sql = sql + " XCurrent = " + iCurrent.ToString();
                o.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
                return DGSongChapter_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Hands sFilter unchanged to the model's GetDBHeadbyFilter. The form sFilter takes is
        /// decided by that method, not here.
        /// </summary>
        public static ObservableCollection<XDGSongChapter> XDGSongChapter_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongChapter o = new DGSongChapter();
                o.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGSongChapter_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Works like XDGSongChapter_GetDBHeadbyFilter, with IsDistinct and nMax also forwarded
        /// untouched to GetDBHeadbyFilterX.
        /// </summary>
        public static ObservableCollection<XDGSongChapter> XDGSongChapter_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongChapter o = new DGSongChapter();
                o.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGSongChapter_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes sQuery unchanged to the model's GetDBHeadbySqlX and converts the resulting chain.
        /// Like every list wrapper here, it returns null only when an exception was caught.
        /// </summary>
        public static ObservableCollection<XDGSongChapter> XDGSongChapter_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongChapter o = new DGSongChapter();
                o.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGSongChapter_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs a caller-supplied query through GetDBHeadbySql, the same loader that
        /// XDGSongChapter_ListDBHead uses after building its own SQL.
        /// </summary>
        public static ObservableCollection<XDGSongChapter> XDGSongChapter_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongChapter o = new DGSongChapter();
                o.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGSongChapter_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Copies a chapter view model into a new model. When s.XCreateTime is null, the record is
        /// treated as new, and default times and X values are written into s itself before copying,
        /// so the caller's object changes as a side effect. Null text fields become empty strings.
        /// The child drug and summary collections become linked model chains, or null when a
        /// collection is null or empty.
        /// </summary>
        public static DGSongChapter DGSongChapter_VM2M(XDGSongChapter s)
        {
            DGSongChapter o = new DGSongChapter();
            o.IDX = s.IDX;
            o.XSource_IDX = s.XSource_IDX;
            o.XParent_IDX = s.XParent_IDX;
            o.XParent_TBL = s.XParent_TBL;
            o.XParent_OBJ = s.XParent_OBJ;
            // The defaults are written to s rather than o so that the copy lines below pick them
            // up. The two times come from separate DateTime.Now reads, so XCreateTime and XTime
            // can differ slightly. When XCreateTime is already set, the other X values are copied
            // as they are, even if they were never filled in.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            o.XCreateTime = s.XCreateTime;
            o.XTime = s.XTime;
            o.XOwner = s.XOwner;
            o.XReadPrvg = s.XReadPrvg;
            o.XWritePrvg = s.XWritePrvg;
            o.XCurrent = s.XCurrent;
            o.XStatus = s.XStatus;
            // Each null string is replaced by "" so the model never receives null for these text
            // fields. After mapping, an empty value and a missing value can no longer be told
            // apart.
            if (s.Chapter != null) o.Chapter = s.Chapter; else o.Chapter = "";
            if (s.ChName != null) o.ChName = s.ChName; else o.ChName = "";
            if (s.ChSong != null) o.ChSong = s.ChSong; else o.ChSong = "";
            if (s.ChExplain_Value != null) o.ChExplain_Value = s.ChExplain_Value; else o.ChExplain_Value = "";
            if (s.ChPictureFile != null) o.ChPictureFile = s.ChPictureFile; else o.ChPictureFile = "";
            if (s.ChVideoFile != null) o.ChVideoFile = s.ChVideoFile; else o.ChVideoFile = "";
            // The child lists go through the drug and summary list helpers, which return null for
            // a null or empty collection. A chapter with no children therefore gets null chains
            // rather than empty ones.
            o.aSongDrug = DGSongDrug_VM2MList(s.aSongDrug);
            o.aSongSummary = DGSongSummary_VM2MList(s.aSongSummary);
            return o;
        }

        /// <summary>
        /// Maps a single chapter back the other way. No IDX check is made and no defaults are
        /// applied, and null text becomes "". The model's drug and summary chains become
        /// collections, which are null when the chain head is null and empty when its IDX is not
        /// positive. The model's own next link is ignored, so only the head of a chain is mapped.
        /// </summary>
        public static XDGSongChapter DGSongChapter_M2VM(DGSongChapter s)
        {
            XDGSongChapter o = new XDGSongChapter();
            o.IDX = s.IDX;
            o.XSource_IDX = s.XSource_IDX;
            o.XParent_IDX = s.XParent_IDX;
            o.XParent_TBL = s.XParent_TBL;
            o.XParent_OBJ = s.XParent_OBJ;
            o.XCreateTime = s.XCreateTime;
            o.XTime = s.XTime;
            o.XOwner = s.XOwner;
            o.XReadPrvg = s.XReadPrvg;
            o.XWritePrvg = s.XWritePrvg;
            o.XCurrent = s.XCurrent;
            o.XStatus = s.XStatus;
            if (s.Chapter != null) o.Chapter = s.Chapter; else o.Chapter = "";
            if (s.ChName != null) o.ChName = s.ChName; else o.ChName = "";
            if (s.ChSong != null) o.ChSong = s.ChSong; else o.ChSong = "";
            if (s.ChExplain_Value != null) o.ChExplain_Value = s.ChExplain_Value; else o.ChExplain_Value = "";
            if (s.ChPictureFile != null) o.ChPictureFile = s.ChPictureFile; else o.ChPictureFile = "";
            if (s.ChVideoFile != null) o.ChVideoFile = s.ChVideoFile; else o.ChVideoFile = "";
            o.aSongDrug = DGSongDrug_M2VMList(s.aSongDrug);
            o.aSongSummary = DGSongSummary_M2VMList(s.aSongSummary);
            return o;
        }

        /// <summary>
        /// Walks the model chain through next, creating one view model per node. It stops at the
        /// end of the chain or at the first node whose IDX is zero or negative. Null is returned
        /// only for a null head, and a head with IDX 0 gives an empty collection. Example: nodes
        /// with IDX 4, 9, 0 and 7 yield two items, 4 and 9, and node 7 is never reached.
        /// </summary>
        public static ObservableCollection<XDGSongChapter> DGSongChapter_M2VMList(DGSongChapter s)
        {
            if (s == null) return null;
            ObservableCollection<XDGSongChapter> oList = new ObservableCollection<XDGSongChapter>();
            while (s != null && s.IDX > 0)
            {
                XDGSongChapter o = new XDGSongChapter();
                o.IDX = s.IDX;
                o.XSource_IDX = s.XSource_IDX;
                o.XParent_IDX = s.XParent_IDX;
                o.XParent_TBL = s.XParent_TBL;
                o.XParent_OBJ = s.XParent_OBJ;
                o.XCreateTime = s.XCreateTime;
                o.XTime = s.XTime;
                o.XOwner = s.XOwner;
                o.XReadPrvg = s.XReadPrvg;
                o.XWritePrvg = s.XWritePrvg;
                o.XCurrent = s.XCurrent;
                o.XStatus = s.XStatus;
                if (s.Chapter != null) o.Chapter = s.Chapter; else o.Chapter = "";
                if (s.ChName != null) o.ChName = s.ChName; else o.ChName = "";
                if (s.ChSong != null) o.ChSong = s.ChSong; else o.ChSong = "";
                if (s.ChExplain_Value != null) o.ChExplain_Value = s.ChExplain_Value; else o.ChExplain_Value = "";
                if (s.ChPictureFile != null) o.ChPictureFile = s.ChPictureFile; else o.ChPictureFile = "";
                if (s.ChVideoFile != null) o.ChVideoFile = s.ChVideoFile; else o.ChVideoFile = "";
                // Each chapter's own drug and summary chains are converted with the same walk, so
                // the IDX stop rule applies at the child level too.
                o.aSongDrug = DGSongDrug_M2VMList(s.aSongDrug);
                o.aSongSummary = DGSongSummary_M2VMList(s.aSongSummary);
                oList.Add(o);
                s = s.next;
            }
            return oList;
        }

        /// <summary>
        /// Builds a singly linked model chain in collection order and returns its head, with m
        /// tracking the tail so each new node is appended in one step. Example: items A, B and C
        /// become A.next = B and B.next = C, and A is returned. A null or empty collection gives
        /// null. Each item passes through DGSongChapter_VM2M, so defaults are filled into any item
        /// whose XCreateTime is null.
        /// </summary>
        public static DGSongChapter DGSongChapter_VM2MList(ObservableCollection<XDGSongChapter> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            DGSongChapter m = null;
            DGSongChapter mFirst = null;
            foreach (XDGSongChapter s in aList)
            {
                DGSongChapter aNew = DGSongChapter_VM2M(s);
                // The first node becomes the head, and later nodes are linked from the previous
                // tail. The tail is never null by then, because mFirst and m are both set on the
                // first pass.
                if (mFirst == null) mFirst = aNew;
                else m.next = aNew;
                m = aNew;
            }
            return mFirst;
        }
#endregion XDGSongChapter

        #region XDGSongDrug
        /// <summary>
        /// Adds one drug record using the same map, call, map-back and error pattern as the chapter
        /// wrappers. A drug has no child lists here, so only its own fields travel.
        /// </summary>
        public static XDGSongDrug XDGSongDrug_AddDB(string connectStr, XDGSongDrug s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // Cleared before any work so that a successful add always reports null to the
                // caller.
                ServiceError = null;
                DGSongDrug m = DGSongDrug_VM2M(s);
                m.AddDB(connectStr, fChild, fCheckName);
                return DGSongDrug_M2VM(m);
            }
            catch (Exception e)
            {
                // The message reaches the caller through ServiceError and the console, and a null
                // return marks the failure.
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs EditDB on a mapped copy of s and returns a new view model built from that model
        /// after the edit. s itself is only touched by the default filling in DGSongDrug_VM2M.
        /// </summary>
        public static XDGSongDrug XDGSongDrug_EditDB(string connectStr, XDGSongDrug s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongDrug m = DGSongDrug_VM2M(s);
                m.EditDB(connectStr, fChild, fCheckName);
                return DGSongDrug_M2VM(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the model's DeleteDB result, or 0 with ServiceError set when an exception is
        /// caught. Check ServiceError to distinguish a failure.
        /// </summary>
        public static int XDGSongDrug_DeleteDB(string connectStr, XDGSongDrug s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongDrug m = DGSongDrug_VM2M(s);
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
        /// Loads one drug by iID and maps it without an IDX check, so a view model is returned
        /// whenever GetDB itself does not throw.
        /// </summary>
        public static XDGSongDrug XDGSongDrug_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongDrug o = new DGSongDrug();
                o.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGSongDrug_M2VM(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Converts the chain that GetDBx builds, ending at the first node whose IDX is not
        /// positive. A successful call never returns null.
        /// </summary>
        public static ObservableCollection<XDGSongDrug> XDGSongDrug_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongDrug o = new DGSongDrug();
                o.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGSongDrug_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads drugs under parent iPar and returns them in chain order, as an empty collection
        /// when the first node's IDX is not positive.
        /// </summary>
        public static ObservableCollection<XDGSongDrug> XDGSongDrug_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongDrug o = new DGSongDrug();
                o.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGSongDrug_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds the same WHERE clause as XDGSongChapter_ListDB, but against SongDrug. A negative
        /// iSource, iParent or iStatus drops that condition, a null or empty XOwner drops the LIKE
        /// test, and XCurrent is always compared last.
        /// </summary>
        public static ObservableCollection<XDGSongDrug> XDGSongDrug_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongDrug o = new DGSongDrug();
                string sql = "SELECT * from SongDrug WHERE ";
                // Example: XOwner "o'k", iSource 3, iParent -1, iStatus -1 and iCurrent 0 give
                // WHERE  XOwner like 'o''k' AND  XSource_IDX = 3 AND  XCurrent = 0, with the quote
                // doubled inside the literal.
                if (XOwner != null && XOwner != "") sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) sql = sql + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) sql = sql + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) sql = sql + " XStatus = " + iStatus.ToString() + " AND ";
                sql = sql + " XCurrent = " + iCurrent.ToString();
                o.GetDBbySql(connectStr, sql, cLevel, maxLevel);
                return DGSongDrug_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes myQuery unchanged to the model's GetDBbySql. Which table and columns it reads is
        /// entirely up to the caller's text.
        /// </summary>
        public static ObservableCollection<XDGSongDrug> XDGSongDrug_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongDrug o = new DGSongDrug();
                o.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGSongDrug_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Takes no parent argument, unlike the chapter version. sValue and iSource go straight to
        /// the model's FindByName.
        /// </summary>
        public static ObservableCollection<XDGSongDrug> XDGSongDrug_FindByName(string connectStr, string sValue, int iSource, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongDrug o = new DGSongDrug();
                o.FindByName(connectStr, sValue, iSource);
                return DGSongDrug_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads one drug through GetDBHead. Text fields the model leaves null come back as empty
        /// strings because of DGSongDrug_M2VM.
        /// </summary>
        public static XDGSongDrug XDGSongDrug_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongDrug o = new DGSongDrug();
                o.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGSongDrug_M2VM(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Head version of XDGSongDrug_GetDBbyPar, converted with the same IDX stop rule.
        /// </summary>
        public static ObservableCollection<XDGSongDrug> XDGSongDrug_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongDrug o = new DGSongDrug();
                o.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGSongDrug_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the same column list as the chapter version, including Name. It must match the
        /// SELECT in XDGSongDrug_ListDBHead.
        /// </summary>
        public static string XDGSongDrug_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }

        }

        /// <summary>
        /// Builds its filters the same way as XDGSongDrug_ListDB, but requests only the head
        /// columns and loads through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGSongDrug> XDGSongDrug_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongDrug o = new DGSongDrug();
                // This column list is duplicated in XDGSongDrug_GetDBHeadFields, so keep the two
                // identical.
                string sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name from SongDrug WHERE ";
                if (XOwner != null && XOwner != "") sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) sql = sql + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) sql = sql + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) sql = sql + " XStatus = " + iStatus.ToString() + " AND ";
                sql = sql + " XCurrent = " + iCurrent.ToString();
                o.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
                return DGSongDrug_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Hands sFilter to the model's GetDBHeadbyFilter without changing it and converts the
        /// resulting chain.
        /// </summary>
        public static ObservableCollection<XDGSongDrug> XDGSongDrug_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongDrug o = new DGSongDrug();
                o.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGSongDrug_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Forwards sFilter, IsDistinct and nMax untouched to GetDBHeadbyFilterX. How they shape
        /// the query is decided by the model.
        /// </summary>
        public static ObservableCollection<XDGSongDrug> XDGSongDrug_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongDrug o = new DGSongDrug();
                o.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGSongDrug_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes sQuery unchanged to GetDBHeadbySqlX and returns the converted chain, or null
        /// after an exception.
        /// </summary>
        public static ObservableCollection<XDGSongDrug> XDGSongDrug_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongDrug o = new DGSongDrug();
                o.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGSongDrug_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs a caller-supplied query through GetDBHeadbySql, the same loader
        /// XDGSongDrug_ListDBHead uses.
        /// </summary>
        public static ObservableCollection<XDGSongDrug> XDGSongDrug_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongDrug o = new DGSongDrug();
                o.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGSongDrug_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Uses the same default filling as the chapter mapper, written into s when XCreateTime is
        /// null, followed by a copy of the eleven text fields with null mapped to "". The result's
        /// next link is left as the constructor sets it, and chaining is done by
        /// DGSongDrug_VM2MList.
        /// </summary>
        public static DGSongDrug DGSongDrug_VM2M(XDGSongDrug s)
        {
            DGSongDrug o = new DGSongDrug();
            o.IDX = s.IDX;
            o.XSource_IDX = s.XSource_IDX;
            o.XParent_IDX = s.XParent_IDX;
            o.XParent_TBL = s.XParent_TBL;
            o.XParent_OBJ = s.XParent_OBJ;
            // The values 2, 6, 1 and 2 are the same defaults that the chapter and summary mappers
            // use, so change all three mappers together.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            o.XCreateTime = s.XCreateTime;
            o.XTime = s.XTime;
            o.XOwner = s.XOwner;
            o.XReadPrvg = s.XReadPrvg;
            o.XWritePrvg = s.XWritePrvg;
            o.XCurrent = s.XCurrent;
            o.XStatus = s.XStatus;
            // Null text is replaced by "" so that no null string reaches the model for any of
            // these fields.
            if (s.DgName != null) o.DgName = s.DgName; else o.DgName = "";
            if (s.Song != null) o.Song = s.Song; else o.Song = "";
            if (s.Explain != null) o.Explain = s.Explain; else o.Explain = "";
            if (s.UseAmount != null) o.UseAmount = s.UseAmount; else o.UseAmount = "";
            if (s.UseMethod != null) o.UseMethod = s.UseMethod; else o.UseMethod = "";
            if (s.Warning_Value != null) o.Warning_Value = s.Warning_Value; else o.Warning_Value = "";
            if (s.Pairing_Value != null) o.Pairing_Value = s.Pairing_Value; else o.Pairing_Value = "";
            if (s.AssDrug_Value != null) o.AssDrug_Value = s.AssDrug_Value; else o.AssDrug_Value = "";
            if (s.DgNote_Value != null) o.DgNote_Value = s.DgNote_Value; else o.DgNote_Value = "";
            if (s.SoPictureFile != null) o.SoPictureFile = s.SoPictureFile; else o.SoPictureFile = "";
            if (s.SoVideoFile != null) o.SoVideoFile = s.SoVideoFile; else o.SoVideoFile = "";
            return o;
        }

        /// <summary>
        /// Maps a single drug model to a view model, with no IDX check and no default values. The
        /// model's next link is ignored, so only this node is copied.
        /// </summary>
        public static XDGSongDrug DGSongDrug_M2VM(DGSongDrug s)
        {
            XDGSongDrug o = new XDGSongDrug();
            o.IDX = s.IDX;
            o.XSource_IDX = s.XSource_IDX;
            o.XParent_IDX = s.XParent_IDX;
            o.XParent_TBL = s.XParent_TBL;
            o.XParent_OBJ = s.XParent_OBJ;
            o.XCreateTime = s.XCreateTime;
            o.XTime = s.XTime;
            o.XOwner = s.XOwner;
            o.XReadPrvg = s.XReadPrvg;
            o.XWritePrvg = s.XWritePrvg;
            o.XCurrent = s.XCurrent;
            o.XStatus = s.XStatus;
            if (s.DgName != null) o.DgName = s.DgName; else o.DgName = "";
            if (s.Song != null) o.Song = s.Song; else o.Song = "";
            if (s.Explain != null) o.Explain = s.Explain; else o.Explain = "";
            if (s.UseAmount != null) o.UseAmount = s.UseAmount; else o.UseAmount = "";
            if (s.UseMethod != null) o.UseMethod = s.UseMethod; else o.UseMethod = "";
            if (s.Warning_Value != null) o.Warning_Value = s.Warning_Value; else o.Warning_Value = "";
            if (s.Pairing_Value != null) o.Pairing_Value = s.Pairing_Value; else o.Pairing_Value = "";
            if (s.AssDrug_Value != null) o.AssDrug_Value = s.AssDrug_Value; else o.AssDrug_Value = "";
            if (s.DgNote_Value != null) o.DgNote_Value = s.DgNote_Value; else o.DgNote_Value = "";
            if (s.SoPictureFile != null) o.SoPictureFile = s.SoPictureFile; else o.SoPictureFile = "";
            if (s.SoVideoFile != null) o.SoVideoFile = s.SoVideoFile; else o.SoVideoFile = "";
            return o;
        }

        /// <summary>
        /// Uses the same walk as DGSongChapter_M2VMList: it stops at null or at the first IDX that
        /// is zero or negative, and returns null only for a null head. The chapter mappers also
        /// call it for each chapter's aSongDrug, so a chapter whose drug chain is null gets a null
        /// collection there.
        /// </summary>
        public static ObservableCollection<XDGSongDrug> DGSongDrug_M2VMList(DGSongDrug s)
        {
            if (s == null) return null;
            ObservableCollection<XDGSongDrug> oList = new ObservableCollection<XDGSongDrug>();
            while (s != null && s.IDX > 0)
            {
                XDGSongDrug o = new XDGSongDrug();
                o.IDX = s.IDX;
                o.XSource_IDX = s.XSource_IDX;
                o.XParent_IDX = s.XParent_IDX;
                o.XParent_TBL = s.XParent_TBL;
                o.XParent_OBJ = s.XParent_OBJ;
                o.XCreateTime = s.XCreateTime;
                o.XTime = s.XTime;
                o.XOwner = s.XOwner;
                o.XReadPrvg = s.XReadPrvg;
                o.XWritePrvg = s.XWritePrvg;
                o.XCurrent = s.XCurrent;
                o.XStatus = s.XStatus;
                if (s.DgName != null) o.DgName = s.DgName; else o.DgName = "";
                if (s.Song != null) o.Song = s.Song; else o.Song = "";
                if (s.Explain != null) o.Explain = s.Explain; else o.Explain = "";
                if (s.UseAmount != null) o.UseAmount = s.UseAmount; else o.UseAmount = "";
                if (s.UseMethod != null) o.UseMethod = s.UseMethod; else o.UseMethod = "";
                if (s.Warning_Value != null) o.Warning_Value = s.Warning_Value; else o.Warning_Value = "";
                if (s.Pairing_Value != null) o.Pairing_Value = s.Pairing_Value; else o.Pairing_Value = "";
                if (s.AssDrug_Value != null) o.AssDrug_Value = s.AssDrug_Value; else o.AssDrug_Value = "";
                if (s.DgNote_Value != null) o.DgNote_Value = s.DgNote_Value; else o.DgNote_Value = "";
                if (s.SoPictureFile != null) o.SoPictureFile = s.SoPictureFile; else o.SoPictureFile = "";
                if (s.SoVideoFile != null) o.SoVideoFile = s.SoVideoFile; else o.SoVideoFile = "";
                oList.Add(o);
                s = s.next;
            }
            return oList;
        }

        /// <summary>
        /// Called by DGSongChapter_VM2M to turn a chapter's aSongDrug collection into a chain. A
        /// null or empty input yields null, and otherwise the chain keeps the collection's order.
        /// </summary>
        public static DGSongDrug DGSongDrug_VM2MList(ObservableCollection<XDGSongDrug> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            DGSongDrug m = null;
            DGSongDrug mFirst = null;
            foreach (XDGSongDrug s in aList)
            {
                DGSongDrug aNew = DGSongDrug_VM2M(s);
                if (mFirst == null) mFirst = aNew;
                else m.next = aNew;
                m = aNew;
            }
            return mFirst;
        }
        #endregion XDGSongDrug

        #region XDGSongSummary
        /// <summary>
        /// Adds one summary record using the same map, call, map-back and error pattern as the
        /// other Add wrappers. Summaries carry no child lists.
        /// </summary>
        public static XDGSongSummary XDGSongSummary_AddDB(string connectStr, XDGSongSummary s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongSummary m = DGSongSummary_VM2M(s);
                m.AddDB(connectStr, fChild, fCheckName);
                // The returned object is built from the model after AddDB, not from s, so the
                // caller should use it in place of s.
                return DGSongSummary_M2VM(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs EditDB on a mapped copy of s and returns a new view model built from the edited
        /// model.
        /// </summary>
        public static XDGSongSummary XDGSongSummary_EditDB(string connectStr, XDGSongSummary s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongSummary m = DGSongSummary_VM2M(s);
                m.EditDB(connectStr, fChild, fCheckName);
                return DGSongSummary_M2VM(m);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the model's DeleteDB result, or 0 with ServiceError set on an exception.
        /// </summary>
        public static int XDGSongSummary_DeleteDB(string connectStr, XDGSongSummary s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongSummary m = DGSongSummary_VM2M(s);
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
        /// Loads one summary by iID and maps it with DGSongSummary_M2VM, which applies no IDX
        /// check.
        /// </summary>
        public static XDGSongSummary XDGSongSummary_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongSummary o = new DGSongSummary();
                o.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGSongSummary_M2VM(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Converts the chain built by GetDBx and stops at the first node whose IDX is not
        /// positive.
        /// </summary>
        public static ObservableCollection<XDGSongSummary> XDGSongSummary_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongSummary o = new DGSongSummary();
                o.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGSongSummary_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads summaries under parent iPar and returns them in chain order. The result is empty,
        /// not null, when nothing positive is found.
        /// </summary>
        public static ObservableCollection<XDGSongSummary> XDGSongSummary_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongSummary o = new DGSongSummary();
                o.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGSongSummary_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds the same conditional WHERE clause as the other ListDB methods, this time against
        /// SongSummary. A negative iSource, iParent or iStatus disables that test, and XCurrent is
        /// always required.
        /// </summary>
        public static ObservableCollection<XDGSongSummary> XDGSongSummary_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongSummary o = new DGSongSummary();
                string sql = "SELECT * from SongSummary WHERE ";
                if (XOwner != null && XOwner != "") sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) sql = sql + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) sql = sql + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) sql = sql + " XStatus = " + iStatus.ToString() + " AND ";
                // This unconditional final condition is what lets every optional filter above end
                // with AND.
                sql = sql + " XCurrent = " + iCurrent.ToString();
                o.GetDBbySql(connectStr, sql, cLevel, maxLevel);
                return DGSongSummary_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes myQuery unchanged to the model's GetDBbySql and returns the converted chain.
        /// </summary>
        public static ObservableCollection<XDGSongSummary> XDGSongSummary_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongSummary o = new DGSongSummary();
                o.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGSongSummary_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads one summary through GetDBHead and maps it without an IDX check.
        /// </summary>
        public static XDGSongSummary XDGSongSummary_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongSummary o = new DGSongSummary();
                o.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGSongSummary_M2VM(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Head version of XDGSongSummary_GetDBbyPar, converted with the same IDX stop rule.
        /// </summary>
        public static ObservableCollection<XDGSongSummary> XDGSongSummary_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongSummary o = new DGSongSummary();
                o.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGSongSummary_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Unlike the chapter and drug lists, this one has no Name column. It must match the SELECT
        /// in XDGSongSummary_ListDBHead.
        /// </summary>
        public static string XDGSongSummary_GetDBHeadFields(out string ServiceError)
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
        /// Filters in the same way as XDGSongSummary_ListDB, but requests only the head columns and
        /// loads through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGSongSummary> XDGSongSummary_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongSummary o = new DGSongSummary();
                // This list is duplicated in XDGSongSummary_GetDBHeadFields, so keep the two
                // identical.
                string sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from SongSummary WHERE ";
                if (XOwner != null && XOwner != "") sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) sql = sql + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) sql = sql + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) sql = sql + " XStatus = " + iStatus.ToString() + " AND ";
                sql = sql + " XCurrent = " + iCurrent.ToString();
                o.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
                return DGSongSummary_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Hands sFilter unchanged to the model's GetDBHeadbyFilter.
        /// </summary>
        public static ObservableCollection<XDGSongSummary> XDGSongSummary_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongSummary o = new DGSongSummary();
                o.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGSongSummary_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Forwards sFilter, IsDistinct and nMax untouched to GetDBHeadbyFilterX.
        /// </summary>
        public static ObservableCollection<XDGSongSummary> XDGSongSummary_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongSummary o = new DGSongSummary();
                o.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGSongSummary_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes sQuery unchanged to GetDBHeadbySqlX and converts the result.
        /// </summary>
        public static ObservableCollection<XDGSongSummary> XDGSongSummary_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongSummary o = new DGSongSummary();
                o.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGSongSummary_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs a caller-supplied query through GetDBHeadbySql, the loader that
        /// XDGSongSummary_ListDBHead also uses.
        /// </summary>
        public static ObservableCollection<XDGSongSummary> XDGSongSummary_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGSongSummary o = new DGSongSummary();
                o.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGSongSummary_M2VMList(o);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills the same audit defaults into s when XCreateTime is null, then copies the four text
        /// fields with null mapped to "". DGSongChapter_VM2M reaches this method through
        /// DGSongSummary_VM2MList for each chapter's aSongSummary.
        /// </summary>
        public static DGSongSummary DGSongSummary_VM2M(XDGSongSummary s)
        {
            DGSongSummary o = new DGSongSummary();
            o.IDX = s.IDX;
            o.XSource_IDX = s.XSource_IDX;
            o.XParent_IDX = s.XParent_IDX;
            o.XParent_TBL = s.XParent_TBL;
            o.XParent_OBJ = s.XParent_OBJ;
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            o.XCreateTime = s.XCreateTime;
            o.XTime = s.XTime;
            o.XOwner = s.XOwner;
            o.XReadPrvg = s.XReadPrvg;
            o.XWritePrvg = s.XWritePrvg;
            o.XCurrent = s.XCurrent;
            o.XStatus = s.XStatus;
            if (s.SummarySong_From != null) o.SummarySong_From = s.SummarySong_From; else o.SummarySong_From = "";
            if (s.SummarySong_Value != null) o.SummarySong_Value = s.SummarySong_Value; else o.SummarySong_Value = "";
            if (s.SummaryNote_From != null) o.SummaryNote_From = s.SummaryNote_From; else o.SummaryNote_From = "";
            if (s.SummaryNote_Value != null) o.SummaryNote_Value = s.SummaryNote_Value; else o.SummaryNote_Value = "";
            return o;
        }

        /// <summary>
        /// Maps a single summary model to a view model, turning null text into "" and ignoring the
        /// model's next link.
        /// </summary>
        public static XDGSongSummary DGSongSummary_M2VM(DGSongSummary s)
        {
            XDGSongSummary o = new XDGSongSummary();
            o.IDX = s.IDX;
            o.XSource_IDX = s.XSource_IDX;
            o.XParent_IDX = s.XParent_IDX;
            o.XParent_TBL = s.XParent_TBL;
            o.XParent_OBJ = s.XParent_OBJ;
            o.XCreateTime = s.XCreateTime;
            o.XTime = s.XTime;
            o.XOwner = s.XOwner;
            o.XReadPrvg = s.XReadPrvg;
            o.XWritePrvg = s.XWritePrvg;
            o.XCurrent = s.XCurrent;
            o.XStatus = s.XStatus;
            if (s.SummarySong_From != null) o.SummarySong_From = s.SummarySong_From; else o.SummarySong_From = "";
            if (s.SummarySong_Value != null) o.SummarySong_Value = s.SummarySong_Value; else o.SummarySong_Value = "";
            if (s.SummaryNote_From != null) o.SummaryNote_From = s.SummaryNote_From; else o.SummaryNote_From = "";
            if (s.SummaryNote_Value != null) o.SummaryNote_Value = s.SummaryNote_Value; else o.SummaryNote_Value = "";
            return o;
        }

        /// <summary>
        /// Walks the summary chain until null or the first IDX that is zero or negative. It returns
        /// null only for a null head, which is also how a chapter's missing summary chain becomes a
        /// null aSongSummary.
        /// </summary>
        public static ObservableCollection<XDGSongSummary> DGSongSummary_M2VMList(DGSongSummary s)
        {
            if (s == null) return null;
            ObservableCollection<XDGSongSummary> oList = new ObservableCollection<XDGSongSummary>();
            while (s != null && s.IDX > 0)
            {
                XDGSongSummary o = new XDGSongSummary();
                o.IDX = s.IDX;
                o.XSource_IDX = s.XSource_IDX;
                o.XParent_IDX = s.XParent_IDX;
                o.XParent_TBL = s.XParent_TBL;
                o.XParent_OBJ = s.XParent_OBJ;
                o.XCreateTime = s.XCreateTime;
                o.XTime = s.XTime;
                o.XOwner = s.XOwner;
                o.XReadPrvg = s.XReadPrvg;
                o.XWritePrvg = s.XWritePrvg;
                o.XCurrent = s.XCurrent;
                o.XStatus = s.XStatus;
                if (s.SummarySong_From != null) o.SummarySong_From = s.SummarySong_From; else o.SummarySong_From = "";
                if (s.SummarySong_Value != null) o.SummarySong_Value = s.SummarySong_Value; else o.SummarySong_Value = "";
                if (s.SummaryNote_From != null) o.SummaryNote_From = s.SummaryNote_From; else o.SummaryNote_From = "";
                if (s.SummaryNote_Value != null) o.SummaryNote_Value = s.SummaryNote_Value; else o.SummaryNote_Value = "";
                oList.Add(o);
                s = s.next;
            }
            return oList;
        }

        /// <summary>
        /// Builds a linked chain of summary models in collection order, with m as the running tail.
        /// A null or empty collection yields null.
        /// </summary>
        public static DGSongSummary DGSongSummary_VM2MList(ObservableCollection<XDGSongSummary> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            DGSongSummary m = null;
            DGSongSummary mFirst = null;
            foreach (XDGSongSummary s in aList)
            {
                DGSongSummary aNew = DGSongSummary_VM2M(s);
                if (mFirst == null) mFirst = aNew;
                else m.next = aNew;
                m = aNew;
            }
            return mFirst;
        }
        #endregion XDGSongSummary

        #region RemoveIt
        /// <summary>
        /// Empties the three tables in the order chapter, drug, summary and reports how many rows
        /// each held, one line per table ended by sRN. Example: counts 3, 10 and 2 give "Clear
        /// DGSongChapter: 3", "Clear DGSongDrug: 10" and "Clear DGSongSummary: 2", each followed by
        /// CRLF. With no try/catch, an exception from one table propagates, tables already cleared
        /// stay cleared and later ones are untouched.
        /// </summary>
        public string ClearAllDB(string connStr)
        {
            string s = "";
            int n = XDGSongChapter_ClearDB(connStr); s = s + "Clear DGSongChapter: " + n.ToString() + sRN;
            int n1 = XDGSongDrug_ClearDB(connStr); s = s + "Clear DGSongDrug: " + n1.ToString() + sRN;
            int n2 = XDGSongSummary_ClearDB(connStr); s = s + "Clear DGSongSummary: " + n2.ToString() + sRN;
            return s;
        }

        /// <summary>
        /// Counts the rows, then truncates SongChapter and reseeds its identity with 1, all on one
        /// connection. The count is taken first, so the returned number is how many rows existed
        /// before the truncate rather than the value ExecuteNonQuery reports.
        /// </summary>
        public int XDGSongChapter_ClearDB(string connStr)
        {
            // sRN separates the statements in the batch text. The count query is kept as its own
            // command so that it can be read with ExecuteScalar.
            string sqlCount = "Select Count(*) from SongChapter " + sRN;
            string sql = "Truncate Table SongChapter " + sRN;
            sql = sql + "DBCC CHECKIDENT ('SongChapter', RESEED, 1) " + sRN;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd_count = new SqlCommand(sqlCount, conn);
            SqlCommand cmd = new SqlCommand(sql, conn);
            conn.Open();
            // SQL Server returns COUNT(*) as int, so the boxed scalar unboxes directly with the
            // (int) cast. The cast would fail if the query returned any other type.
            int nCount = (int)cmd_count.ExecuteScalar();
            // TRUNCATE and DBCC CHECKIDENT run together in a single command after the count, on
            // the connection opened above.
            int nRow = cmd.ExecuteNonQuery();
            conn.Close();
            return nCount;
        }

        /// <summary>
        /// Does the same as XDGSongChapter_ClearDB for SongDrug: it counts, truncates and reseeds
        /// with 1, and returns the row count from before the truncate.
        /// </summary>
        public int XDGSongDrug_ClearDB(string connStr)
        {
            string sqlCount = "Select Count(*) from SongDrug " + sRN;
            string sql = "Truncate Table SongDrug " + sRN;
            sql = sql + "DBCC CHECKIDENT ('SongDrug', RESEED, 1) " + sRN;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd_count = new SqlCommand(sqlCount, conn);
            SqlCommand cmd = new SqlCommand(sql, conn);
            conn.Open();
            // The count is read before the truncate batch runs, so the number returned to
            // ClearAllDB reflects the rows removed.
            int nCount = (int)cmd_count.ExecuteScalar();
            int nRow = cmd.ExecuteNonQuery();
            conn.Close();
            return nCount;
        }

        /// <summary>
        /// Does the same as XDGSongChapter_ClearDB for SongSummary, returning the pre-truncate row
        /// count.
        /// </summary>
        public int XDGSongSummary_ClearDB(string connStr)
        {
            string sqlCount = "Select Count(*) from SongSummary " + sRN;
            string sql = "Truncate Table SongSummary " + sRN;
            sql = sql + "DBCC CHECKIDENT ('SongSummary', RESEED, 1) " + sRN;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd_count = new SqlCommand(sqlCount, conn);
            SqlCommand cmd = new SqlCommand(sql, conn);
            conn.Open();
            // The count is read before the truncate batch runs, so the number returned to
            // ClearAllDB reflects the rows removed.
            int nCount = (int)cmd_count.ExecuteScalar();
            int nRow = cmd.ExecuteNonQuery();
            conn.Close();
            return nCount;
        }
        #endregion RemoveIt
        /// <summary>
        /// Carriage-return plus line-feed, used both as the statement separator in the clear
        /// batches and as the line break in ClearAllDB's report. As an instance field initializer,
        /// it is set when the object is constructed, before any of those methods can run.
        /// </summary>
        private string sRN = "\r\n";
    }
}
