/*
 * Offers drug records and their apply records as static service calls that convert between
 * client-side X-prefixed objects and database model objects. Each service method sets
 * ServiceError, builds or loads a model, calls a database method on that model and maps the result
 * back. If an exception is thrown, its message is returned through ServiceError and written to the
 * console, and the method returns null or 0. Loaded results come back as a chain of models joined
 * through next; the M2VMList converters walk that chain into an ObservableCollection, and
 * Drug_VM2MList builds such a chain from a collection. Converting a client object to a model also
 * writes default metadata onto the client object when its creation time is missing.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using Com.Torvilio.Drug;


namespace Com.Torvilio.Drug_WCF
{
    public partial class Drug_WCF
    {

        //XDGDrug
        public static int XDGDrug_DeleteDB(string connectStr, XDGDrug s, bool fChild, out string ServiceError)
        {
            // Every service method below uses the same wrapper. A database or mapping exception
            // never reaches the caller; it comes back as text in ServiceError.
            try
            {
                // ServiceError is an out parameter, so it must be assigned on every path. It is
                // set to null first so that a successful call always reports no error.
                ServiceError = null;
                // The conversion fills in default metadata on s itself when s.XCreateTime is null,
                // so the caller's object changes even when it is only being deleted.
                DGDrug m = DGDrug_VM2M(s);
                // The count or status from DeleteDB is passed straight through; fChild is
                // forwarded unchanged to decide whether child records are included.
                return m.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                // On failure the caller gets 0 together with a non-null ServiceError. Check
                // ServiceError rather than the 0 alone to tell a failure from a call that deleted
                // nothing.
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                // The same 0 is returned whatever the exception was; only its message is kept.
                return 0;
            }
        }

        /// <summary>
        /// Loads one record by id. cLevel and maxLevel are passed through unchanged to the model's
        /// load. Only the head node is mapped, because DGDrug_M2VM never follows next.
        /// </summary>
        public static XDGDrug XDGDrug_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrug m = new DGDrug();
                // GetDB fills the fresh model in place; the method then reads its fields back
                // rather than using a return value.
                m.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDrug_M2VM(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Unlike XDGDrug_GetDB, the whole chain that GetDBx leaves behind is mapped into the
        /// collection, so several records can come back.
        /// </summary>
        public static ObservableCollection<XDGDrug> XDGDrug_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrug m = new DGDrug();
                m.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDrug_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads every record linked to parent iPar. An empty result is an empty collection, not
        /// null, when the head's IDX is not positive; null means an exception occurred.
        /// </summary>
        public static ObservableCollection<XDGDrug> XDGDrug_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrug m = new DGDrug();
                m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrug_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Builds a WHERE clause from the filters. A negative iSource, iParent or iStatus, or a
        /// null or empty XOwner, leaves that filter out. XCurrent is always matched, even if
        /// iCurrent is negative.
        /// </summary>
        public static ObservableCollection<XDGDrug> XDGDrug_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrug m = new DGDrug();
                // Every optional clause ends in " AND " and the XCurrent test is always added
                // last, so the SQL never ends on a dangling AND or an empty WHERE.
                string query = "SELECT * from Drug WHERE ";
                // Single quotes are doubled so an owner such as o'x becomes the literal 'o''x'.
                // Because the match uses LIKE, a % or _ in XOwner still acts as a wildcard.
                if (XOwner != null && XOwner != "")
                    query = query + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // Example: iSource=-1, iParent=5, iStatus=-1, iCurrent=1 and an empty owner give
                // "SELECT * from Drug WHERE  XParent_IDX = 5 AND  XCurrent = 1".
                if (iSource >= 0)
                    query = query + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    query = query + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    query = query + " XStatus = " + iStatus.ToString() + " AND ";
                // iCurrent is appended with no range check, so passing -1 selects rows whose
                // XCurrent is -1 rather than disabling the filter.
                query = query + " XCurrent = " + iCurrent.ToString();
                // The finished query selects all columns and is run through the full load
                // GetDBbySql, with cLevel and maxLevel forwarded.
                m.GetDBbySql(connectStr, query, cLevel, maxLevel);
                return DGDrug_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs a caller-supplied SQL statement as given; the text is not checked or altered here
        /// before GetDBbySql receives it.
        /// </summary>
        public static ObservableCollection<XDGDrug> XDGDrug_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrug m = new DGDrug();
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrug_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Searches by name through the model's FindByDgName with source and parent filters passed
        /// through as given. Any matches come back through the same chain-to-collection mapping.
        /// </summary>
        public static ObservableCollection<XDGDrug> XDGDrug_FindByDgName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrug m = new DGDrug();
                m.FindByDgName(connectStr, sValue, iSource, iParent);
                return DGDrug_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The Head variants load through the model's GetDBHead* methods. Callers that use them
        /// should expect only the columns listed by XDGDrug_GetDBHeadFields to be meaningful.
        /// </summary>
        public static XDGDrug XDGDrug_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrug m = new DGDrug();
                m.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDrug_M2VM(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Combines the head-only load with a parent lookup; the chain is mapped in the order the
        /// model links it.
        /// </summary>
        public static ObservableCollection<XDGDrug> XDGDrug_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrug m = new DGDrug();
                m.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrug_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns a fixed column list. The try/catch only keeps this method in the same shape as
        /// the others, since nothing in the body throws.
        /// </summary>
        public static string XDGDrug_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // This list must stay identical to the SELECT list in XDGDrug_ListDBHead. Adding a
                // column to one without the other makes the advertised fields differ from the
                // loaded ones.
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,DgName";
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }

        }

        /// <summary>
        /// Same filter rules as XDGDrug_ListDB, but it selects the head columns and loads through
        /// GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGDrug> XDGDrug_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrug m = new DGDrug();
                // The column list here matches the string returned by XDGDrug_GetDBHeadFields.
                string query = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,DgName from Drug WHERE ";
                if (XOwner != null && XOwner != "")
                    query = query + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    query = query + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    query = query + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    query = query + " XStatus = " + iStatus.ToString() + " AND ";
                query = query + " XCurrent = " + iCurrent.ToString();
                // Using the head loader keeps the reader in step with the narrower column list;
                // the full loader receives SELECT * instead.
                m.GetDBHeadbySql(connectStr, query, cLevel, maxLevel);
                return DGDrug_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// sFilter is forwarded unchanged to GetDBHeadbyFilter; how it is turned into SQL is
        /// decided by the model.
        /// </summary>
        public static ObservableCollection<XDGDrug> XDGDrug_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrug m = new DGDrug();
                m.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDrug_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// IsDistinct and nMax are forwarded as given to GetDBHeadbyFilterX; this wrapper puts no
        /// bound on nMax.
        /// </summary>
        public static ObservableCollection<XDGDrug> XDGDrug_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrug m = new DGDrug();
                m.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDrug_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Passes a complete query to GetDBHeadbySqlX; the only difference from
        /// XDGDrug_GetDBHeadbySql is which model loader runs.
        /// </summary>
        public static ObservableCollection<XDGDrug> XDGDrug_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrug m = new DGDrug();
                m.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDrug_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// A caller-built head query runs as given, and the chain it produces is mapped like every
        /// other list result.
        /// </summary>
        public static ObservableCollection<XDGDrug> XDGDrug_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrug m = new DGDrug();
                m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrug_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }




        /// <summary>
        /// Converts one client drug into a model, including all eleven child lists. The next link
        /// is not set, so chains are built only by Drug_VM2MList.
        /// </summary>
        public static DGDrug DGDrug_VM2M(XDGDrug s)
        {
            DGDrug m = new DGDrug();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
            // A missing creation time marks a new client object. The defaults are written onto s
            // before copying, so both s and the model carry the same values afterwards.
            if (!s.XCreateTime.HasValue)
            {
                // DateTime.Now is read twice, so XCreateTime and XTime can differ by a few ticks.
                // XOwner is left as it was.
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
            // Null text fields become "" on the model, so the database layer never receives null
            // for these ten strings.
            if (s.DgName != null) m.DgName = s.DgName; else m.DgName = "";
            if (s.DgFrom != null) m.DgFrom = s.DgFrom; else m.DgFrom = "";
            if (s.DgPronounce != null) m.DgPronounce = s.DgPronounce; else m.DgPronounce = "";
            if (s.DgEnglishName != null) m.DgEnglishName = s.DgEnglishName; else m.DgEnglishName = "";
            if (s.DgOrigin != null) m.DgOrigin = s.DgOrigin; else m.DgOrigin = "";
            if (s.DgChar != null) m.DgChar = s.DgChar; else m.DgChar = "";
            if (s.DgOrgan != null) m.DgOrgan = s.DgOrgan; else m.DgOrgan = "";
            if (s.DgWork != null) m.DgWork = s.DgWork; else m.DgWork = "";
            if (s.DgPictureFile != null) m.DgPictureFile = s.DgPictureFile; else m.DgPictureFile = "";
            if (s.DgVideoFile != null) m.DgVideoFile = s.DgVideoFile; else m.DgVideoFile = "";
            // Each child collection goes through its own converter; what a null collection turns
            // into depends on that converter.
            m.aDgApply = DgApply_VM2MList(s.aDgApply);
            m.aDgRelateDrug = DgRelateDrug_VM2MList(s.aDgRelateDrug);
            m.aDgUsage = DgUsage_VM2MList(s.aDgUsage);
            m.aDgUseNote = DgUseNote_VM2MList(s.aDgUseNote);
            m.aDgSpecialChar = DgSpecialChar_VM2MList(s.aDgSpecialChar);
            m.aDgOldArticle = DgOldArticle_VM2MList(s.aDgOldArticle);
            m.aDgNote = DgNote_VM2MList(s.aDgNote);
            m.aDgIdUsage = DgIdUsage_VM2MList(s.aDgIdUsage);
            m.aDgAlias = DgAlias_VM2MList(s.aDgAlias);
            m.aDrugResearch = DrugResearch_VM2MList(s.aDrugResearch);
            m.aDrugAssDrug = DrugAssDrug_VM2MList(s.aDrugAssDrug);
       
            return m;
        }
        /// <summary>
        /// Maps a single model node back to a client object. The model's next is ignored, so the
        /// rest of a chain is dropped; list loaders use DGDrug_M2VMList instead.
        /// </summary>
        public static XDGDrug DGDrug_M2VM(DGDrug s)
        {
            XDGDrug m = new XDGDrug();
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
            // Null strings become "" here as well, so a round trip never hands null text to the
            // client for these fields.
            if (s.DgName != null) m.DgName = s.DgName; else m.DgName = "";
            if (s.DgFrom != null) m.DgFrom = s.DgFrom; else m.DgFrom = "";
            if (s.DgPronounce != null) m.DgPronounce = s.DgPronounce; else m.DgPronounce = "";
            if (s.DgEnglishName != null) m.DgEnglishName = s.DgEnglishName; else m.DgEnglishName = "";
            if (s.DgOrigin != null) m.DgOrigin = s.DgOrigin; else m.DgOrigin = "";
            if (s.DgChar != null) m.DgChar = s.DgChar; else m.DgChar = "";
            if (s.DgOrgan != null) m.DgOrgan = s.DgOrgan; else m.DgOrgan = "";
            if (s.DgWork != null) m.DgWork = s.DgWork; else m.DgWork = "";
            if (s.DgPictureFile != null) m.DgPictureFile = s.DgPictureFile; else m.DgPictureFile = "";
            if (s.DgVideoFile != null) m.DgVideoFile = s.DgVideoFile; else m.DgVideoFile = "";
            // Child lists are converted with the DG-prefixed M2VM helpers, which mirror the VM2M
            // helpers used in DGDrug_VM2M.
            m.aDgApply = DGDgApply_M2VMList(s.aDgApply);
            m.aDgRelateDrug = DGDgRelateDrug_M2VMList(s.aDgRelateDrug);
            m.aDgUsage = DGDgUsage_M2VMList(s.aDgUsage);
            m.aDgUseNote = DGDgUseNote_M2VMList(s.aDgUseNote);
            m.aDgSpecialChar = DGDgSpecialChar_M2VMList(s.aDgSpecialChar);
            m.aDgOldArticle = DGDgOldArticle_M2VMList(s.aDgOldArticle);
            m.aDgNote = DGDgNote_M2VMList(s.aDgNote);
            m.aDgIdUsage = DGDgIdUsage_M2VMList(s.aDgIdUsage);
            m.aDgAlias = DGDgAlias_M2VMList(s.aDgAlias);
            m.aDrugResearch = DGDrugResearch_M2VMList(s.aDrugResearch);
            m.aDrugAssDrug = DGDrugAssDrug_M2VMList(s.aDrugAssDrug);
             return m;
        }
        /// <summary>
        /// Walks a chain of models joined through next and maps each node with the same field copy
        /// as DGDrug_M2VM.
        /// </summary>
        public static ObservableCollection<XDGDrug> DGDrug_M2VMList(DGDrug s)
        {
            // Only a null head gives null; a head that was allocated but not loaded gives an empty
            // collection through the loop test below.
            if (s == null) return null;
            ObservableCollection<XDGDrug> aList = new ObservableCollection<XDGDrug>();
            // The walk stops at the first node whose IDX is 0 or less, so a chain such as 7 -> 9
            // -> 0 -> 12 yields only records 7 and 9.
            while(s!=null && s.IDX > 0)
            {
                XDGDrug m = new XDGDrug();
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
                if (s.DgName != null) m.DgName = s.DgName; else m.DgName = "";
                if (s.DgFrom != null) m.DgFrom = s.DgFrom; else m.DgFrom = "";
                if (s.DgPronounce != null) m.DgPronounce = s.DgPronounce; else m.DgPronounce = "";
                if (s.DgEnglishName != null) m.DgEnglishName = s.DgEnglishName; else m.DgEnglishName = "";
                if (s.DgOrigin != null) m.DgOrigin = s.DgOrigin; else m.DgOrigin = "";
                if (s.DgChar != null) m.DgChar = s.DgChar; else m.DgChar = "";
                if (s.DgOrgan != null) m.DgOrgan = s.DgOrgan; else m.DgOrgan = "";
                if (s.DgWork != null) m.DgWork = s.DgWork; else m.DgWork = "";
                if (s.DgPictureFile != null) m.DgPictureFile = s.DgPictureFile; else m.DgPictureFile = "";
                if (s.DgVideoFile != null) m.DgVideoFile = s.DgVideoFile; else m.DgVideoFile = "";
                m.aDgApply = DGDgApply_M2VMList(s.aDgApply);
                m.aDgRelateDrug = DGDgRelateDrug_M2VMList(s.aDgRelateDrug);
                m.aDgUsage = DGDgUsage_M2VMList(s.aDgUsage);
                m.aDgUseNote = DGDgUseNote_M2VMList(s.aDgUseNote);
                m.aDgSpecialChar = DGDgSpecialChar_M2VMList(s.aDgSpecialChar);
                m.aDgOldArticle = DGDgOldArticle_M2VMList(s.aDgOldArticle);
                m.aDgNote = DGDgNote_M2VMList(s.aDgNote);
                m.aDgIdUsage = DGDgIdUsage_M2VMList(s.aDgIdUsage);
                m.aDgAlias = DGDgAlias_M2VMList(s.aDgAlias);
                m.aDrugResearch = DGDrugResearch_M2VMList(s.aDrugResearch);
                m.aDrugAssDrug = DGDrugAssDrug_M2VMList(s.aDrugAssDrug);
                 aList.Add(m);
                // Moving to next is the loop's only advance. A chain that loops back to an earlier
                // node would keep this loop running.
                s = s.next;
            }
            return aList;
        }

        /// <summary>
        /// Rebuilds a model chain from a client collection, keeping the collection's order, by
        /// converting each item with DGDrug_VM2M and linking through next.
        /// </summary>
        public static DGDrug Drug_VM2MList(ObservableCollection<XDGDrug> aList)
        {
             if (aList == null) return null;
            // An empty collection returns null, whereas DGDrug_M2VMList returns an empty
            // collection for an empty chain, so the two are not exact inverses.
            if (aList.Count <= 0) return null;
            DGDrug aHead = null;
            DGDrug aSave = null;
            foreach(XDGDrug s in aList)
            {
                DGDrug m = DGDrug_VM2M(s);
                // aSave is the previous tail. The first item becomes the head, and each later item
                // is hung on the tail's next before becoming the new tail.
                if (aSave == null) aHead = m; else aSave.next = m;
                aSave = m;
            }
            return aHead;
        }

        //XDGDgApply
        public static XDGDgApply XDGDgApply_AddDB(string connectStr, XDGDgApply s, bool fChild, bool fCheckName,  out string ServiceError)
        {
            // Adds an apply record: the client object is converted, the model's AddDB runs, and
            // the model is mapped back in whatever state AddDB leaves it. fChild and fCheckName
            // are forwarded unchanged.
            try
            {
                ServiceError = null;
                DGDgApply m = DGDgApply_VM2M(s);
                // Because the return value is built from m after AddDB, any field AddDB writes
                // into m is what the caller sees. The caller's own s gets only the defaults set
                // during conversion.
                m.AddDB(connectStr, fChild, fCheckName);
                return DGDgApply_M2VM(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Updates an apply record along the same path as XDGDgApply_AddDB, but calls EditDB.
        /// </summary>
        public static XDGDgApply XDGDgApply_EditDB(string connectStr, XDGDgApply s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgApply m = DGDgApply_VM2M(s);
                // Converting a client object with no creation time first stamps it with the
                // new-record defaults, so an edit of such an object also saves those defaults.
                m.EditDB(connectStr, fChild, fCheckName);
                return DGDgApply_M2VM(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Deletes an apply record. As with the drug delete, a 0 result may mean a failure, so
        /// check ServiceError.
        /// </summary>
        public static int XDGDgApply_DeleteDB(string connectStr, XDGDgApply s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgApply m = DGDgApply_VM2M(s);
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
        /// Single-record load: only the head node is returned through DGDgApply_M2VM.
        /// </summary>
        public static XDGDgApply XDGDgApply_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgApply m = new DGDgApply();
                m.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDgApply_M2VM(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Maps every node GetDBx loads, not just the first, through DGDgApply_M2VMList.
        /// </summary>
        public static ObservableCollection<XDGDgApply> XDGDgApply_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgApply m = new DGDgApply();
                m.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDgApply_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads the apply records under parent iPar, with the level arguments forwarded as given.
        /// </summary>
        public static ObservableCollection<XDGDgApply> XDGDgApply_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgApply m = new DGDgApply();
                m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgApply_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same filter building as XDGDrug_ListDB, against the DgApply table: negative numbers or
        /// an empty owner skip a filter, and XCurrent is always tested.
        /// </summary>
        public static ObservableCollection<XDGDgApply> XDGDgApply_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgApply m = new DGDgApply();
                // Example: XOwner "a%", iSource=3 and the rest negative, with iCurrent=0, give
                // "SELECT * from DgApply WHERE  XOwner like 'a%' AND  XSource_IDX = 3 AND
                // XCurrent = 0".
                string query = "SELECT * from DgApply WHERE ";
                if (XOwner != null && XOwner != "")
                    query = query + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    query = query + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    query = query + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    query = query + " XStatus = " + iStatus.ToString() + " AND ";
                // The unconditional XCurrent test closes the trailing AND left by any earlier
                // clause.
                query = query + " XCurrent = " + iCurrent.ToString();
                m.GetDBbySql(connectStr, query, cLevel, maxLevel);
                return DGDgApply_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs the given SQL through the full loader; its result columns must suit what GetDBbySql
        /// reads.
        /// </summary>
        public static ObservableCollection<XDGDgApply> XDGDgApply_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgApply m = new DGDgApply();
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgApply_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Head-only single load: the returned object carries what GetDBHead filled, mapped without
        /// following next.
        /// </summary>
        public static XDGDgApply XDGDgApply_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgApply m = new DGDgApply();
                m.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDgApply_M2VM(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Head-only load for all records under a parent, mapped as a list.
        /// </summary>
        public static ObservableCollection<XDGDgApply> XDGDgApply_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgApply m = new DGDgApply();
                m.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgApply_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The try/catch cannot trigger here; ServiceError is always null and the constant list is
        /// returned.
        /// </summary>
        public static string XDGDgApply_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // Apply records have no name column, so this list is only the twelve shared
                // metadata columns, the same as the SELECT in XDGDgApply_ListDBHead.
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
        /// Head variant of XDGDgApply_ListDB: same filter rules, narrower column list, head loader.
        /// </summary>
        public static ObservableCollection<XDGDgApply> XDGDgApply_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgApply m = new DGDgApply();
                // Keep this column list in step with XDGDgApply_GetDBHeadFields.
                string query = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DgApply WHERE ";
                if (XOwner != null && XOwner != "")
                    query = query + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    query = query + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    query = query + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    query = query + " XStatus = " + iStatus.ToString() + " AND ";
                query = query + " XCurrent = " + iCurrent.ToString();
                m.GetDBHeadbySql(connectStr, query, cLevel, maxLevel);
                return DGDgApply_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The filter text goes unchanged to the model's GetDBHeadbyFilter.
        /// </summary>
        public static ObservableCollection<XDGDgApply> XDGDgApply_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgApply m = new DGDgApply();
                m.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDgApply_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Forwards the distinct flag and the row limit nMax to GetDBHeadbyFilterX as given.
        /// </summary>
        public static ObservableCollection<XDGDgApply> XDGDgApply_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgApply m = new DGDgApply();
                m.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDgApply_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }


        /// <summary>
        /// A complete query for the model's SqlX head loader, with the same error handling as the
        /// rest.
        /// </summary>
        public static ObservableCollection<XDGDgApply> XDGDgApply_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgApply m = new DGDgApply();
                m.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDgApply_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// A caller-built head query for apply records, mapped through DGDgApply_M2VMList.
        /// </summary>
        public static ObservableCollection<XDGDgApply> XDGDgApply_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgApply m = new DGDgApply();
                m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgApply_M2VMList(m);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }



        /// <summary>
        /// Converts one client apply record to a model: metadata, the two text fields, and no child
        /// lists or next link.
        /// </summary>
        public static DGDgApply DGDgApply_VM2M(XDGDgApply s)
        {
            DGDgApply m = new DGDgApply();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
            // As in DGDrug_VM2M, a missing creation time writes the same new-record defaults onto
            // the caller's object before they are copied.
            if (!s.XCreateTime.HasValue)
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
            // Null text becomes "" so the two stored strings are never null on the model.
            if (s.DgApply_From != null) m.DgApply_From = s.DgApply_From; else m.DgApply_From = "";
            if (s.DgApply_Value != null) m.DgApply_Value = s.DgApply_Value; else m.DgApply_Value = "";

            // The returned model is new and is not linked to any chain; next is left at its
            // default.
            return m;
        }

    }
}
