/*
 * Static wrappers that load, save and convert three record kinds (drug sections, their characters
 * and drugs) between model objects in Com.Torvilio.Drug and X-prefixed view-model objects. Each
 * wrapper either builds a new model or converts a view-model into one, calls one of the model's
 * database methods with the connection string, and converts the result back. Data therefore flows
 * from view-model to model to database and back again. Models come back as chains linked through
 * next: the M2VMList helpers walk those chains into ObservableCollections, and the VM2MList
 * helpers rebuild chains from collections. Exceptions never escape: each wrapper catches them,
 * stores the message in ServiceError, prints it to the console and returns null, or 0 for the
 * delete. Converting a section also converts its nested character and drug lists, so the section
 * converters depend on the character and drug helpers further down.
 */
using System;
using System.Data.SqlClient;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Drug_WCF
{
    #region DGDrugSection
    public partial class Drug_WCF
    {
        /// <summary>
        /// Loads section records for IDX through the model's GetDBx and returns them as a
        /// collection; cLevel and maxLevel pass straight through to the model. ServiceError is
        /// cleared first so the out parameter is assigned on the success path. On an exception it
        /// holds the message and the result is null, while a collection, even an empty one, means
        /// nothing threw.
        /// </summary>
        public static ObservableCollection<XDGDrugSection> XDGDrugSection_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDrugSection s = new Com.Torvilio.Drug.DGDrugSection();
                s.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDrugSection_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                // The message also goes to standard output; a caller only sees the error through
                // ServiceError or the null result.
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same pattern as XDGDrugSection_GetDBx, but it loads through the model's GetDBbyPar; iPar
        /// is passed unchanged, so its meaning is set by that model method.
        /// </summary>
        public static ObservableCollection<XDGDrugSection> XDGDrugSection_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDrugSection s = new Com.Torvilio.Drug.DGDrugSection();
                s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugSection_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds a SELECT over every column of DrugSection from optional filters and loads it
        /// through the model's GetDBbySql.
        /// </summary>
        public static ObservableCollection<XDGDrugSection> XDGDrugSection_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDrugSection s = new Com.Torvilio.Drug.DGDrugSection();
                // WHERE is fixed here, so each optional filter below ends in AND and the XCurrent
                // test closes the clause; removing that final test would leave a dangling AND.
                string ssql = "SELECT * from DrugSection WHERE ";
                // A null or empty owner adds no filter. Single quotes are doubled so the value
                // stays inside one SQL string literal. Because the test uses LIKE, % and _ in the
                // owner still act as wildcards.
                if (XOwner != null && XOwner != "")
                    ssql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // A negative iSource, iParent or iStatus skips that column, and zero is a real
                // filter value. Example: owner "ab", iSource -1, iParent 12, iStatus -1, iCurrent
                // 1 gives WHERE  XOwner like 'ab' AND  XParent_IDX = 12 AND  XCurrent = 1.
                if (iSource >= 0)
                    ssql += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    ssql += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    ssql += " XStatus = " + iStatus.ToString() + " AND ";
                // XCurrent is always tested, even for a negative iCurrent, so this method cannot
                // list rows across all XCurrent values.
                ssql += " XCurrent = " + iCurrent.ToString();
                s.GetDBbySql(connectStr, ssql, cLevel, maxLevel);
                return DGDrugSection_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// myQuery goes to the model's GetDBbySql as given; unlike ListDB, nothing is added or
        /// escaped here, so the caller supplies the whole statement.
        /// </summary>
        public static ObservableCollection<XDGDrugSection> XDGDrugSection_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDrugSection s = new Com.Torvilio.Drug.DGDrugSection();
                s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugSection_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Searches by name through the model's FindBySeName, passing the source and parent
        /// through; unlike the other loaders it takes no level arguments.
        /// </summary>
        public static ObservableCollection<XDGDrugSection> XDGDrugSection_FindBySeName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDrugSection s = new Com.Torvilio.Drug.DGDrugSection();
                s.FindBySeName(connectStr, sValue, iSource, iParent);
                return DGDrugSection_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns one view-model from DGDrugSection_M2VM instead of a collection, so only the
        /// first model node is converted and any node chained after it is dropped. M2VM always
        /// builds an object, so a non-null result does not by itself show that a row was found.
        /// </summary>
        public static XDGDrugSection XDGDrugSection_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDrugSection s = new Com.Torvilio.Drug.DGDrugSection();
                s.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDrugSection_M2VM(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Collection counterpart of XDGDrugSection_GetDBHead, loading head records by parent
        /// through the model's GetDBHeadbyPar.
        /// </summary>
        public static ObservableCollection<XDGDrugSection> XDGDrugSection_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDrugSection s = new Com.Torvilio.Drug.DGDrugSection();
                s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugSection_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the fixed column list that matches the SELECT in XDGDrugSection_ListDBHead
        /// exactly; keeping the two strings the same keeps this answer accurate. Nothing in the try
        /// can throw, so ServiceError always ends up null.
        /// </summary>
        public static string XDGDrugSection_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,SeSection,SeName";
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds the same WHERE clause as XDGDrugSection_ListDB, with the same rules for a
        /// negative argument and an empty owner. It selects only the head columns, which leave out
        /// SePictureFile and SeVideoFile, and loads through GetDBHeadbySql. The converter copies
        /// whatever the model then holds for those two fields, turning null into an empty string.
        /// </summary>
        public static ObservableCollection<XDGDrugSection> XDGDrugSection_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDrugSection s = new Com.Torvilio.Drug.DGDrugSection();
                string ssql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,SeSection,SeName from DrugSection WHERE ";
                if (XOwner != null && XOwner != "")
                    ssql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    ssql += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    ssql += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    ssql += " XStatus = " + iStatus.ToString() + " AND ";
                ssql += " XCurrent = " + iCurrent.ToString();
                // The head query uses GetDBHeadbySql, whereas ListDB passes its full-column query
                // to GetDBbySql.
                s.GetDBHeadbySql(connectStr, ssql, cLevel, maxLevel);
                return DGDrugSection_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }

        }
        /// <summary>
        /// sFilter goes unchanged to the model's GetDBHeadbyFilter, which decides its syntax;
        /// nothing is escaped here.
        /// </summary>
        public static ObservableCollection<XDGDrugSection> XDGDrugSection_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDrugSection s = new Com.Torvilio.Drug.DGDrugSection();
                s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDrugSection_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Adds IsDistinct and nMax, both passed unchanged to the model's GetDBHeadbyFilterX, which
        /// decides their effect.
        /// </summary>
        public static ObservableCollection<XDGDrugSection> XDGDrugSection_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDrugSection s = new Com.Torvilio.Drug.DGDrugSection();
                s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDrugSection_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Head load from a caller-written query through the model's GetDBHeadbySqlX; it differs
        /// from XDGDrugSection_GetDBHeadbySql only in which model method it calls.
        /// </summary>
        public static ObservableCollection<XDGDrugSection> XDGDrugSection_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDrugSection s = new Com.Torvilio.Drug.DGDrugSection();
                s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDrugSection_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same as XDGDrugSection_GetDBHeadbySqlX except that it calls GetDBHeadbySql, the method
        /// XDGDrugSection_ListDBHead also uses.
        /// </summary>
        public static ObservableCollection<XDGDrugSection> XDGDrugSection_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDrugSection s = new Com.Torvilio.Drug.DGDrugSection();
                s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugSection_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        //==========================
        // Utility: Model-ViewModel
        //==========================
        public static Com.Torvilio.Drug.DGDrugSection DGDrugSection_VM2M(XDGDrugSection s)
        {
            // Converts a single view-model into a new model and does not follow any list;
            // DGDrugSection_VM2MList links the converted items through next.
            Com.Torvilio.Drug.DGDrugSection d = new Com.Torvilio.Drug.DGDrugSection();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            // When XCreateTime is null, both times are set to now and the privilege, current and
            // status fields get the fixed values 2, 6, 1 and 2. These values overwrite whatever s
            // already held in those fields, and they are written into the caller's view-model s,
            // not just the model.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            // Only the four section strings have null replaced by an empty string; XOwner is
            // copied as it is, null included.
            if (s.SeSection != null) d.SeSection = s.SeSection; else d.SeSection = "";
            if (s.SeName != null) d.SeName = s.SeName; else d.SeName = "";
            if (s.SePictureFile != null) d.SePictureFile = s.SePictureFile; else d.SePictureFile = "";
            if (s.SeVideoFile != null) d.SeVideoFile = s.SeVideoFile; else d.SeVideoFile = "";
            d.iSeq = s.iSeq;
            // The nested character and drug collections become model chains; for characters, a
            // null or empty collection gives a null chain (see DgSeCharacter_VM2MList).
            d.aDgSeCharacter = DgSeCharacter_VM2MList(s.aDgSeCharacter); // DgSeCharacter
            d.aDrug = Drug_VM2MList(s.aDrug); // Drug
            return d;
        }
        public static XDGDrugSection DGDrugSection_M2VM(Com.Torvilio.Drug.DGDrugSection s)
        {
            // Mirror of DGDrugSection_VM2M without default stamping: time and privilege fields are
            // copied as they are, and only the four section strings have null turned into an empty
            // string.
            XDGDrugSection d = new XDGDrugSection();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            if (s.SeSection != null) d.SeSection = s.SeSection; else d.SeSection = "";
            if (s.SeName != null) d.SeName = s.SeName; else d.SeName = "";
            if (s.SePictureFile != null) d.SePictureFile = s.SePictureFile; else d.SePictureFile = "";
            if (s.SeVideoFile != null) d.SeVideoFile = s.SeVideoFile; else d.SeVideoFile = "";
            d.iSeq = s.iSeq;
            // The nested chains become collections; a null character chain gives a null collection
            // rather than an empty one.
            d.aDgSeCharacter = DGDgSeCharacter_M2VMList(s.aDgSeCharacter); // DgSeCharacter
            d.aDrug = DGDrug_M2VMList(s.aDrug); // Drug
            return d;
        }
        public static ObservableCollection<XDGDrugSection> DGDrugSection_M2VMList(Com.Torvilio.Drug.DGDrugSection s)
        {
            // A null model gives null, while a model whose first node has an IDX of zero or below
            // gives an empty collection; callers testing the result should handle both.
            if (s == null) return null;
            ObservableCollection<XDGDrugSection> aList = new ObservableCollection<XDGDrugSection>();
            // Walks the chain through next and stops at the first node with an IDX of zero or
            // below. Example: a chain with IDX 5 -> 7 -> 0 -> 9 yields items for 5 and 7 only.
            while (s != null && s.IDX > 0)
            {
                // The per-node copy repeats DGDrugSection_M2VM field for field, so a field added
                // to one converter must also be added to the other.
                XDGDrugSection d = new XDGDrugSection();
                d.IDX = s.IDX;
                d.XSource_IDX = s.XSource_IDX;
                d.XParent_IDX = s.XParent_IDX;
                d.XParent_TBL = s.XParent_TBL;
                d.XParent_OBJ = s.XParent_OBJ;
                d.XCreateTime = s.XCreateTime;
                d.XTime = s.XTime;
                d.XOwner = s.XOwner;
                d.XReadPrvg = s.XReadPrvg;
                d.XWritePrvg = s.XWritePrvg;
                d.XCurrent = s.XCurrent;
                d.XStatus = s.XStatus;
                if (s.SeSection != null) d.SeSection = s.SeSection; else d.SeSection = "";
                if (s.SeName != null) d.SeName = s.SeName; else d.SeName = "";
                if (s.SePictureFile != null) d.SePictureFile = s.SePictureFile; else d.SePictureFile = "";
                if (s.SeVideoFile != null) d.SeVideoFile = s.SeVideoFile; else d.SeVideoFile = "";
                d.iSeq = s.iSeq;
                d.aDgSeCharacter = DGDgSeCharacter_M2VMList(s.aDgSeCharacter); // DgSeCharacter
                d.aDrug = DGDrug_M2VMList(s.aDrug); // Drug
                aList.Add(d);
                s = s.next;
            }
            return aList;
        }
        public static Com.Torvilio.Drug.DGDrugSection DGDrugSection_VM2MList(ObservableCollection<XDGDrugSection> aList)
        {
            // Null or empty input gives null, not an empty model.
            if (aList == null || aList.Count <= 0) return null;
            // first holds the head of the chain being built and p holds its current tail.
            Com.Torvilio.Drug.DGDrugSection first = null, p = null;
            foreach (XDGDrugSection d in aList)
            {
                Com.Torvilio.Drug.DGDrugSection s = DGDrugSection_VM2M(d);
                // Each converted item is appended by setting the tail's next. Example: items A, B,
                // C return A, with A.next = B and B.next = C, in collection order.
                if (p == null) first = s; else p.next = s;
                p = s;
            }
            return first;
        }
        #endregion

        #region DGDgSeCharacter
        /// <summary>
        /// Converts the view-model into a model, which may stamp defaults into s when its
        /// XCreateTime is null, and calls the model's AddDB with fChild and fCheckName. It then
        /// returns a new view-model built from the model after the call, so the returned object,
        /// not s, reflects any changes AddDB makes to the model.
        /// </summary>
        public static XDGDgSeCharacter XDGDgSeCharacter_AddDB(string connectStr, XDGDgSeCharacter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgSeCharacter ss = DGDgSeCharacter_VM2M(s);
                ss.AddDB(connectStr, fChild, fCheckName);
                return DGDgSeCharacter_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same flow as XDGDgSeCharacter_AddDB but through the model's EditDB; default stamping
        /// also applies here when XCreateTime is null.
        /// </summary>
        public static XDGDgSeCharacter XDGDgSeCharacter_EditDB(string connectStr, XDGDgSeCharacter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgSeCharacter ss = DGDgSeCharacter_VM2M(s);
                ss.EditDB(connectStr, fChild, fCheckName);
                return DGDgSeCharacter_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the model's DeleteDB result, or 0 when an exception is caught; ServiceError, not
        /// the number, shows whether an exception occurred.
        /// </summary>
        public static int XDGDgSeCharacter_DeleteDB(string connectStr, XDGDgSeCharacter s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgSeCharacter ss = DGDgSeCharacter_VM2M(s);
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
        /// Single-record load through the model's GetDB; only the first node is converted, and an
        /// object is returned unless an exception is caught.
        /// </summary>
        public static XDGDgSeCharacter XDGDgSeCharacter_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgSeCharacter s = new Com.Torvilio.Drug.DGDgSeCharacter();
                s.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDgSeCharacter_M2VM(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Character version of XDGDrugSection_GetDBx: it loads through the model's GetDBx and
        /// returns the chain as a collection.
        /// </summary>
        public static ObservableCollection<XDGDgSeCharacter> XDGDgSeCharacter_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgSeCharacter s = new Com.Torvilio.Drug.DGDgSeCharacter();
                s.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDgSeCharacter_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads character records by parent through the model's GetDBbyPar; iPar passes through
        /// unchanged.
        /// </summary>
        public static ObservableCollection<XDGDgSeCharacter> XDGDgSeCharacter_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgSeCharacter s = new Com.Torvilio.Drug.DGDgSeCharacter();
                s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgSeCharacter_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Applies the same WHERE-building rules as XDGDrugSection_ListDB against the DgSeCharacter
        /// table: a negative numeric filter or an empty owner is skipped, and XCurrent always
        /// closes the clause.
        /// </summary>
        public static ObservableCollection<XDGDgSeCharacter> XDGDgSeCharacter_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgSeCharacter s = new Com.Torvilio.Drug.DGDgSeCharacter();
                // The clause ends in WHERE, so each filter below must end in AND for the closing
                // XCurrent test to complete it.
                string ssql = "SELECT * from DgSeCharacter WHERE ";
                if (XOwner != null && XOwner != "")
                    ssql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    ssql += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    ssql += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    ssql += " XStatus = " + iStatus.ToString() + " AND ";
                ssql += " XCurrent = " + iCurrent.ToString();
                s.GetDBbySql(connectStr, ssql, cLevel, maxLevel);
                return DGDgSeCharacter_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// The caller's query goes to GetDBbySql unchanged; nothing is added or escaped here.
        /// </summary>
        public static ObservableCollection<XDGDgSeCharacter> XDGDgSeCharacter_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgSeCharacter s = new Com.Torvilio.Drug.DGDgSeCharacter();
                s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgSeCharacter_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns a single view-model from the first loaded node; later nodes in the chain are not
        /// converted.
        /// </summary>
        public static XDGDgSeCharacter XDGDgSeCharacter_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgSeCharacter s = new Com.Torvilio.Drug.DGDgSeCharacter();
                s.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDgSeCharacter_M2VM(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Collection counterpart of XDGDgSeCharacter_GetDBHead, loading head records by parent.
        /// </summary>
        public static ObservableCollection<XDGDgSeCharacter> XDGDgSeCharacter_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgSeCharacter s = new Com.Torvilio.Drug.DGDgSeCharacter();
                s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgSeCharacter_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Unlike the section list, these head fields include no record-specific columns, only the
        /// shared stamp and ownership columns. The string matches the SELECT in
        /// XDGDgSeCharacter_ListDBHead.
        /// </summary>
        public static string XDGDgSeCharacter_GetDBHeadFields(out string ServiceError)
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
        /// Head version of XDGDgSeCharacter_ListDB: it uses the same filters but selects only the
        /// shared columns and loads through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGDgSeCharacter> XDGDgSeCharacter_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgSeCharacter s = new Com.Torvilio.Drug.DGDgSeCharacter();
                string ssql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DgSeCharacter WHERE ";
                if (XOwner != null && XOwner != "")
                    ssql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    ssql += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    ssql += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    ssql += " XStatus = " + iStatus.ToString() + " AND ";
                ssql += " XCurrent = " + iCurrent.ToString();
                // Head results carry no SeCharacter_From or SeCharacter_Value from this query; the
                // converter turns any null left in them into an empty string.
                s.GetDBHeadbySql(connectStr, ssql, cLevel, maxLevel);
                return DGDgSeCharacter_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// sFilter goes unchanged to the model's GetDBHeadbyFilter.
        /// </summary>
        public static ObservableCollection<XDGDgSeCharacter> XDGDgSeCharacter_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgSeCharacter s = new Com.Torvilio.Drug.DGDgSeCharacter();
                s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDgSeCharacter_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// IsDistinct and nMax go unchanged to the model's GetDBHeadbyFilterX, which decides their
        /// effect.
        /// </summary>
        public static ObservableCollection<XDGDgSeCharacter> XDGDgSeCharacter_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgSeCharacter s = new Com.Torvilio.Drug.DGDgSeCharacter();
                s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDgSeCharacter_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Head load from a caller-written query through GetDBHeadbySqlX.
        /// </summary>
        public static ObservableCollection<XDGDgSeCharacter> XDGDgSeCharacter_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgSeCharacter s = new Com.Torvilio.Drug.DGDgSeCharacter();
                s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDgSeCharacter_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same as XDGDgSeCharacter_GetDBHeadbySqlX except that it calls GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGDgSeCharacter> XDGDgSeCharacter_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgSeCharacter s = new Com.Torvilio.Drug.DGDgSeCharacter();
                s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgSeCharacter_M2VMList(s);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        //==========================
        // Utility: Model-ViewModel
        //==========================
        public static Com.Torvilio.Drug.DGDgSeCharacter DGDgSeCharacter_VM2M(XDGDgSeCharacter s)
        {
            // Applies the same default stamping as DGDrugSection_VM2M, including the write into s;
            // only the two character strings have null replaced, and there are no nested lists.
            Com.Torvilio.Drug.DGDgSeCharacter d = new Com.Torvilio.Drug.DGDgSeCharacter();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            // When XCreateTime is null, all six stamp fields are overwritten together, so a status
            // or privilege already set on s is lost.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            if (s.SeCharacter_From != null) d.SeCharacter_From = s.SeCharacter_From; else d.SeCharacter_From = "";
            if (s.SeCharacter_Value != null) d.SeCharacter_Value = s.SeCharacter_Value; else d.SeCharacter_Value = "";
            return d;
        }
        public static XDGDgSeCharacter DGDgSeCharacter_M2VM(Com.Torvilio.Drug.DGDgSeCharacter s)
        {
            // Copies the fields as they are, with no default stamping; only SeCharacter_From and
            // SeCharacter_Value have null turned into an empty string.
            XDGDgSeCharacter d = new XDGDgSeCharacter();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            if (s.SeCharacter_From != null) d.SeCharacter_From = s.SeCharacter_From; else d.SeCharacter_From = "";
            if (s.SeCharacter_Value != null) d.SeCharacter_Value = s.SeCharacter_Value; else d.SeCharacter_Value = "";
            return d;
        }
        public static ObservableCollection<XDGDgSeCharacter> DGDgSeCharacter_M2VMList(Com.Torvilio.Drug.DGDgSeCharacter s)
        {
            // A null chain gives null, and a chain whose head has an IDX of zero or below gives an
            // empty collection.
            if (s == null) return null;
            ObservableCollection<XDGDgSeCharacter> aList = new ObservableCollection<XDGDgSeCharacter>();
            // The walk stops at the first node with an IDX of zero or below, so nodes after that
            // one are never converted even if they hold data.
            while (s != null && s.IDX > 0)
            {
                // This loop repeats DGDgSeCharacter_M2VM field for field, so both converters must
                // change together.
                XDGDgSeCharacter d = new XDGDgSeCharacter();
                d.IDX = s.IDX;
                d.XSource_IDX = s.XSource_IDX;
                d.XParent_IDX = s.XParent_IDX;
                d.XParent_TBL = s.XParent_TBL;
                d.XParent_OBJ = s.XParent_OBJ;
                d.XCreateTime = s.XCreateTime;
                d.XTime = s.XTime;
                d.XOwner = s.XOwner;
                d.XReadPrvg = s.XReadPrvg;
                d.XWritePrvg = s.XWritePrvg;
                d.XCurrent = s.XCurrent;
                d.XStatus = s.XStatus;
                if (s.SeCharacter_From != null) d.SeCharacter_From = s.SeCharacter_From; else d.SeCharacter_From = "";
                if (s.SeCharacter_Value != null) d.SeCharacter_Value = s.SeCharacter_Value; else d.SeCharacter_Value = "";
                aList.Add(d);
                s = s.next;
            }
            return aList;
        }
        public static Com.Torvilio.Drug.DGDgSeCharacter DgSeCharacter_VM2MList(ObservableCollection<XDGDgSeCharacter> aList)
        {
            // The name starts with Dg rather than DG, and DGDrugSection_VM2M calls it by that
            // spelling. Null or empty input gives null.
            if (aList == null || aList.Count <= 0) return null;
            Com.Torvilio.Drug.DGDgSeCharacter first = null, p = null;
            foreach (XDGDgSeCharacter d in aList)
            {
                Com.Torvilio.Drug.DGDgSeCharacter s = DGDgSeCharacter_VM2M(d);
                // p is the tail; setting its next appends the new node, so the chain keeps the
                // collection order and the first item is returned.
                if (p == null) first = s; else p.next = s;
                p = s;
            }
            return first;
        }
        #endregion
        #region DGDrug
        /// <summary>
        /// Converts the drug view-model into a model, calls its AddDB with fChild and fCheckName,
        /// and returns a new view-model built from the model after the call; errors come back
        /// through ServiceError with a null result.
        /// </summary>
        public static XDGDrug XDGDrug_AddDB(string connectStr, XDGDrug s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDrug ss = DGDrug_VM2M(s);
                ss.AddDB(connectStr, fChild, fCheckName);
                return DGDrug_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same flow as XDGDrug_AddDB but through the model's EditDB; the returned view-model, not
        /// the argument, reflects the model after the call.
        /// </summary>
        public static XDGDrug XDGDrug_EditDB(string connectStr, XDGDrug s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDrug ss = DGDrug_VM2M(s);
                ss.EditDB(connectStr, fChild, fCheckName);
                return DGDrug_M2VM(ss);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion
    }
}
