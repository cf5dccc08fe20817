/*
 * Static wrappers that connect a service layer to three linked-list database models:
 * PBPrescribeTeach, PBPrescribeLatestArticle and PBPrescribeExplain. Each read wrapper follows the
 * same steps. It builds an empty model, calls one of the model's load methods with the connection
 * string and the cLevel and maxLevel values, and converts the model and the nodes it links through
 * next into view objects. Each write wrapper goes the other way. It converts the incoming view
 * object to a model, runs AddDB, EditDB or DeleteDB on it, and converts the model back. Every
 * wrapper reports failure by returning null (or 0 for deletes) and placing the exception message
 * in ServiceError.
 */
namespace Com.Torvilio.Prescribe_WCF
{
    using System;
    using System.Collections.ObjectModel;
    using System.Data.SqlClient;
    using Com.Torvilio.Prescribe;


    public partial class Prescribe_WCF
    {
        /// <summary>
        /// Loads Teach head records that match sFilter. IsDistinct and nMax are passed unchanged to
        /// the model's GetDBHeadbyFilterX, and the loaded node chain becomes the returned
        /// collection. A null result paired with a non-null ServiceError marks a failure.
        /// </summary>
        public static ObservableCollection<XPBPrescribeTeach> XPBPrescribeTeach_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel,
           out string ServiceError)
        {
            try
            {
                // ServiceError is an out parameter, so every path must assign it. Clearing it
                // first means a successful call reports null instead of an unassigned value.
                ServiceError = null;
                PBPrescribeTeach myBody = new PBPrescribeTeach();

                // The load fills this freshly built instance. Its fields and its next chain are
                // all that the conversion below reads.
                myBody.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

                // This instance is never null, so the conversion returns an empty collection
                // rather than null when the head's IDX is not positive.
                return PBPrescribeTeach_M2VMList(myBody);
            }
            catch (Exception ex)
            {
                // Only the message text survives. The exception object is not rethrown, so callers
                // must read this text to tell one kind of failure from another.
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same steps as the filter variant, except that sQuery goes to GetDBHeadbySqlX exactly as
        /// given. This method does no quoting or checking of the text.
        /// </summary>
        public static ObservableCollection<XPBPrescribeTeach> XPBPrescribeTeach_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel,
           out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeTeach myBody = new PBPrescribeTeach();

                myBody.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

                return PBPrescribeTeach_M2VMList(myBody);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same as the SqlX variant but calls GetDBHeadbySql. On failure it returns null with
        /// ServiceError set.
        /// </summary>
        public static ObservableCollection<XPBPrescribeTeach> XPBPrescribeTeach_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel,
            out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeTeach myBody = new PBPrescribeTeach();

                myBody.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

                return PBPrescribeTeach_M2VMList(myBody);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Converts a view object into a model for writing. A view object with no XCreateTime is
        /// treated as a new record and given defaults before copying. For example, an object with
        /// XCreateTime null and XStatus 0 reaches the model with XStatus 2, XReadPrvg 2, XWritePrvg
        /// 6, XCurrent 1 and both times set to now.
        /// </summary>
        public static PBPrescribeTeach PBPrescribeTeach_VM2M(XPBPrescribeTeach s)
        {
            PBPrescribeTeach m = new PBPrescribeTeach();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
            // The defaults are written into s itself, not only into m, so the caller's object is
            // changed too. XCreateTime and XTime come from two separate DateTime.Now reads. When
            // XCreateTime already has a value, the other five fields are copied exactly as given,
            // even if they are unset.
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
            // A null text field becomes an empty string, so the model never gets null for TeTag or
            // TeTeachSummary from this converter.
            if (s.TeTag != null)
                m.TeTag = (System.String)s.TeTag;
            else
                m.TeTag = "";
            if (s.TeTeachSummary != null)
                m.TeTeachSummary = (System.String)s.TeTeachSummary;
            else
                m.TeTeachSummary = "";
            return m;
        }
        /// <summary>
        /// Converts a single model node into a view object, copying fields as they are with no
        /// defaults. It ignores next, so for a loaded chain only the head is returned. Null text
        /// fields become empty strings.
        /// </summary>
        public static XPBPrescribeTeach PBPrescribeTeach_M2VM(PBPrescribeTeach s)
        {
            XPBPrescribeTeach m = new XPBPrescribeTeach();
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
            if (s.TeTag != null)
                m.TeTag = (System.String)s.TeTag;
            else
                m.TeTag = "";
            if (s.TeTeachSummary != null)
                m.TeTeachSummary = (System.String)s.TeTeachSummary;
            else
                m.TeTeachSummary = "";
            return m;
        }
        /// <summary>
        /// Copies each node of the model's next chain into a new view object, keeping chain order.
        /// A null head returns null. A head whose IDX is not positive returns an empty collection.
        /// For example, a chain with IDX 7 → 9 → 0 → 12 yields two items, 7 and 9.
        /// </summary>
        public static ObservableCollection<XPBPrescribeTeach> PBPrescribeTeach_M2VMList(PBPrescribeTeach s)
        {
            if (s == null) return null;
            ObservableCollection<XPBPrescribeTeach> mList = new ObservableCollection<XPBPrescribeTeach>();
            // The walk ends at the first node whose IDX is zero or negative, as well as at the end
            // of the chain. Any nodes after such a node are never reached.
            for (; s != null && s.IDX > 0; s = s.next)
            {
                XPBPrescribeTeach m = new XPBPrescribeTeach();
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
                if (s.TeTag != null)
                    m.TeTag = (System.String)s.TeTag;
                else
                    m.TeTag = "";
                if (s.TeTeachSummary != null)
                    m.TeTeachSummary = (System.String)s.TeTeachSummary;
                else
                    m.TeTeachSummary = "";
                mList.Add(m);
            }
            return mList;
        }
        /// <summary>
        /// Builds a model chain from a view collection in the same order and returns its head. Each
        /// item passes through PBPrescribeTeach_VM2M, so items without XCreateTime receive the
        /// new-record defaults. A null or empty collection returns null. For example, [A, B, C]
        /// becomes A → B → C with A as the head.
        /// </summary>
        public static PBPrescribeTeach PBPrescribeTeach_VM2MList(ObservableCollection<XPBPrescribeTeach> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            PBPrescribeTeach mList = null;
            PBPrescribeTeach s = null;
            foreach (XPBPrescribeTeach aDoc in aList)
            {
                PBPrescribeTeach aNode = PBPrescribeTeach_VM2M(aDoc);
                // s tracks the tail. While it is still null, the first converted node becomes the
                // head.
                if (s == null)
                    mList = aNode;
                else
                    s.next = aNode;
                s = aNode;
            }
            return mList;
        }

        // PrescribeLatestArticle
        public static XPBPrescribeLatestArticle XPBPrescribeLatestArticle_AddDB(string connectStr, XPBPrescribeLatestArticle s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // Adds a LatestArticle record. The view object is converted first, getting defaults if
            // XCreateTime is unset. AddDB then runs with fChild and fCheckName unchanged, and the
            // model is converted back so that values AddDB leaves on it reach the caller.
            try
            {
                ServiceError = null;
                // This conversion may write defaults into the caller's s as well as into indata.
                PBPrescribeLatestArticle indata = PBPrescribeLatestArticle_VM2M(s);

                indata.AddDB(connectStr, fChild, fCheckName);

                return PBPrescribeLatestArticle_M2VM(indata);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Edits a LatestArticle record with the same convert, call and convert-back steps as the
        /// add. An object that lacks XCreateTime still gets the new-record defaults before EditDB
        /// runs.
        /// </summary>
        public static XPBPrescribeLatestArticle XPBPrescribeLatestArticle_EditDB(string connectStr, XPBPrescribeLatestArticle s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeLatestArticle indata = PBPrescribeLatestArticle_VM2M(s);

                indata.EditDB(connectStr, fChild, fCheckName);

                return PBPrescribeLatestArticle_M2VM(indata);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Deletes a LatestArticle record and returns DeleteDB's integer result unchanged. On an
        /// exception it returns 0 with ServiceError set. Callers should check ServiceError to tell
        /// a failure apart from a DeleteDB result of 0.
        /// </summary>
        public static int XPBPrescribeLatestArticle_DeleteDB(string connectStr, XPBPrescribeLatestArticle s, bool fChild,
            out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeLatestArticle indata = PBPrescribeLatestArticle_VM2M(s);

                return indata.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Loads one record by iID and returns it as a single view object. Unlike the list
        /// conversions, this path has no IDX test, so whatever GetDB leaves in the instance is
        /// converted.
        /// </summary>
        public static XPBPrescribeLatestArticle XPBPrescribeLatestArticle_GetDB(string connectStr, int iID, int cLevel, int maxLevel,
           out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeLatestArticle myPrescribe = new PBPrescribeLatestArticle();

                myPrescribe.GetDB(connectStr, iID, cLevel, maxLevel);

                return PBPrescribeLatestArticle_M2VM(myPrescribe);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Calls GetDBx with IDX and returns every node of the resulting chain that passes the
        /// positive-IDX test, as a collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeLatestArticle> XPBPrescribeLatestArticle_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel,
            out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeLatestArticle aPrescribe = new PBPrescribeLatestArticle();

                aPrescribe.GetDBx(connectStr, IDX, cLevel, maxLevel);

                return PBPrescribeLatestArticle_M2VMList(aPrescribe);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads records for parent value iPar through GetDBbyPar and returns the chain as a
        /// collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeLatestArticle> XPBPrescribeLatestArticle_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel,
          out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeLatestArticle my = new PBPrescribeLatestArticle();

                my.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

                return PBPrescribeLatestArticle_M2VMList(my);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds a SELECT over all columns from the filter arguments. For example, XOwner "ab'c",
        /// iSource -1, iParent 5, iStatus -1 and iCurrent 1 produce the condition XOwner like
        /// 'ab''c' AND XParent_IDX = 5 AND XCurrent = 1, and the query is run by GetDBbySql.
        /// </summary>
        public static ObservableCollection<XPBPrescribeLatestArticle> XPBPrescribeLatestArticle_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel,
            out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeLatestArticle myPrescribe = new PBPrescribeLatestArticle();
                String myQuery = "SELECT * from PrescribeLatestArticle WHERE ";
                // A null or empty XOwner skips the owner filter. Otherwise single quotes are
                // doubled to keep the value inside the literal. Because the comparison uses like,
                // any % or _ in XOwner acts as a wildcard.
                if (XOwner != null && XOwner != "")
                {
                    myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                }
                // For iSource, iParent and iStatus, a negative value means no filter. Zero and
                // above are inserted as plain numbers.
                if (iSource >= 0)
                {
                    myQuery = myQuery + " XSource_IDX = " + iSource.ToString() + " AND ";
                }
                if (iParent >= 0)
                {
                    myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                }
                if (iStatus >= 0)
                {
                    myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
                }
                // This clause is always appended, which is why every earlier clause ends in " AND
                // ". iCurrent has no skip value, so -1 produces XCurrent = -1.
                myQuery = myQuery + " XCurrent = " + iCurrent.ToString();
                myPrescribe.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

                return PBPrescribeLatestArticle_M2VMList(myPrescribe);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes myQuery to GetDBbySql exactly as given and returns the loaded chain as a
        /// collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeLatestArticle> XPBPrescribeLatestArticle_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel,
            out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeLatestArticle myPrescribe = new PBPrescribeLatestArticle();

                myPrescribe.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

                return PBPrescribeLatestArticle_M2VMList(myPrescribe);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads the head record for iID through GetDBHead and returns it as one view object. The
        /// next chain is ignored.
        /// </summary>
        public static XPBPrescribeLatestArticle XPBPrescribeLatestArticle_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeLatestArticle myPrescribe = new PBPrescribeLatestArticle();

                myPrescribe.GetDBHead(connectStr, iID, cLevel, maxLevel);

                return PBPrescribeLatestArticle_M2VM(myPrescribe);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads head records for parent iPar through GetDBHeadbyPar and returns them as a
        /// collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeLatestArticle> XPBPrescribeLatestArticle_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel,
          out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeLatestArticle myPar = new PBPrescribeLatestArticle();

                myPar.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

                return PBPrescribeLatestArticle_M2VMList(myPar);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the twelve header column names, the same list that ListDBHead selects. Keep the
        /// two in step when the columns change.
        /// </summary>
        public static String XPBPrescribeLatestArticle_GetDBHeadFields(out string ServiceError)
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
        /// Applies the same filter rules as ListDB, but selects only the header columns and loads
        /// through GetDBHeadbySql. For example, XOwner empty, iSource 3 and all other filters
        /// negative give the condition XSource_IDX = 3 AND XCurrent = iCurrent.
        /// </summary>
        public static ObservableCollection<XPBPrescribeLatestArticle> XPBPrescribeLatestArticle_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel,
            out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeLatestArticle myPrescribe = new PBPrescribeLatestArticle();
                // LaTag and LaLatestArticle are not in this list. The conversion sets any null
                // text field to an empty string.
                String myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus" +
                    " from PrescribeLatestArticle WHERE ";
                if (XOwner != null && XOwner != "")
                {
                    myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                }
                if (iSource >= 0)
                {
                    myQuery = myQuery + " XSource_IDX = " + iSource.ToString() + " AND ";
                }
                if (iParent >= 0)
                {
                    myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                }
                if (iStatus >= 0)
                {
                    myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
                }
                myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

                myPrescribe.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeLatestArticle_M2VMList(myPrescribe);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes sFilter to GetDBHeadbyFilter and returns the result as a collection. This variant
        /// has no IsDistinct or nMax arguments.
        /// </summary>
        public static ObservableCollection<XPBPrescribeLatestArticle> XPBPrescribeLatestArticle_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel,
           out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeLatestArticle myBody = new PBPrescribeLatestArticle();

                myBody.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

                return PBPrescribeLatestArticle_M2VMList(myBody);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Like the plain filter variant, but also passes IsDistinct and nMax unchanged to
        /// GetDBHeadbyFilterX.
        /// </summary>
        public static ObservableCollection<XPBPrescribeLatestArticle> XPBPrescribeLatestArticle_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel,
           out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeLatestArticle myBody = new PBPrescribeLatestArticle();

                myBody.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

                return PBPrescribeLatestArticle_M2VMList(myBody);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Sends sQuery as is to GetDBHeadbySqlX and returns the head records as a collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeLatestArticle> XPBPrescribeLatestArticle_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel,
           out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeLatestArticle myBody = new PBPrescribeLatestArticle();

                myBody.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

                return PBPrescribeLatestArticle_M2VMList(myBody);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Sends myQuery as is to GetDBHeadbySql. On failure it returns null with ServiceError set.
        /// </summary>
        public static ObservableCollection<XPBPrescribeLatestArticle> XPBPrescribeLatestArticle_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel,
            out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeLatestArticle myBody = new PBPrescribeLatestArticle();

                myBody.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

                return PBPrescribeLatestArticle_M2VMList(myBody);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Converts a LatestArticle view object into a model, using the same rule as the Teach
        /// converter. Without XCreateTime, the caller's object receives XReadPrvg 2, XWritePrvg 6,
        /// XCurrent 1, XStatus 2 and the current time before the fields are copied.
        /// </summary>
        public static PBPrescribeLatestArticle PBPrescribeLatestArticle_VM2M(XPBPrescribeLatestArticle s)
        {
            PBPrescribeLatestArticle m = new PBPrescribeLatestArticle();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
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
            // Null text becomes an empty string, so LaTag and LaLatestArticle reach the model as
            // non-null strings.
            if (s.LaTag != null)
                m.LaTag = (System.String)s.LaTag;
            else
                m.LaTag = "";
            if (s.LaLatestArticle != null)
                m.LaLatestArticle = (System.String)s.LaLatestArticle;
            else
                m.LaLatestArticle = "";
            return m;
        }
        /// <summary>
        /// Copies a single LatestArticle node without applying defaults and without following next.
        /// Null text fields become empty strings.
        /// </summary>
        public static XPBPrescribeLatestArticle PBPrescribeLatestArticle_M2VM(Com.Torvilio.Prescribe.PBPrescribeLatestArticle s)
        {
            XPBPrescribeLatestArticle m = new XPBPrescribeLatestArticle();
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
            if (s.LaTag != null)
                m.LaTag = (System.String)s.LaTag;
            else
                m.LaTag = "";
            if (s.LaLatestArticle != null)
                m.LaLatestArticle = (System.String)s.LaLatestArticle;
            else
                m.LaLatestArticle = "";
            return m;
        }
        /// <summary>
        /// Turns a LatestArticle chain into a collection in chain order. It stops at the end of the
        /// chain or at the first node whose IDX is not positive. A null head returns null, and a
        /// head with IDX 0 returns an empty collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeLatestArticle> PBPrescribeLatestArticle_M2VMList(PBPrescribeLatestArticle s)
        {
            if (s == null) return null;
            ObservableCollection<XPBPrescribeLatestArticle> mList = new ObservableCollection<XPBPrescribeLatestArticle>();
            for (; s != null && s.IDX > 0; s = s.next)
            {
                XPBPrescribeLatestArticle m = new XPBPrescribeLatestArticle();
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
                if (s.LaTag != null)
                    m.LaTag = (System.String)s.LaTag;
                else
                    m.LaTag = "";
                if (s.LaLatestArticle != null)
                    m.LaLatestArticle = (System.String)s.LaLatestArticle;
                else
                    m.LaLatestArticle = "";
                mList.Add(m);
            }
            return mList;
        }
        /// <summary>
        /// Links the converted items of aList into a chain through next and returns the first node,
        /// or null for a null or empty list. Each item may receive new-record defaults during
        /// conversion.
        /// </summary>
        public static PBPrescribeLatestArticle PBPrescribeLatestArticle_VM2MList(ObservableCollection<XPBPrescribeLatestArticle> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            PBPrescribeLatestArticle mList = null;
            PBPrescribeLatestArticle s = null;
            foreach (XPBPrescribeLatestArticle aDoc in aList)
            {
                PBPrescribeLatestArticle aNode = PBPrescribeLatestArticle_VM2M(aDoc);
                // s holds the tail. The first node becomes the head, and each later node is
                // attached to the previous one.
                if (s == null)
                    mList = aNode;
                else
                    s.next = aNode;
                s = aNode;
            }
            return mList;
        }

        // PrescribeExplain
        public static XPBPrescribeExplain XPBPrescribeExplain_AddDB(string connectStr, XPBPrescribeExplain s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // Adds an Explain record with the same convert, AddDB and convert-back steps as the
            // LatestArticle add. On failure it returns null and places the message in
            // ServiceError.
            try
            {
                ServiceError = null;
                // The incoming view object is turned into a model before AddDB sees it. The
                // model's state after AddDB is what is returned to the caller.
                PBPrescribeExplain indata = PBPrescribeExplain_VM2M(s);

                indata.AddDB(connectStr, fChild, fCheckName);

                return PBPrescribeExplain_M2VM(indata);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Edits an Explain record with the same convert, EditDB and convert-back steps as the add.
        /// Failures produce null and a message in ServiceError.
        /// </summary>
        public static XPBPrescribeExplain XPBPrescribeExplain_EditDB(string connectStr, XPBPrescribeExplain s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeExplain indata = PBPrescribeExplain_VM2M(s);

                indata.EditDB(connectStr, fChild, fCheckName);

                return PBPrescribeExplain_M2VM(indata);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Deletes an Explain record and returns DeleteDB's integer unchanged. Because failures
        /// also return 0, ServiceError is what separates an error from a zero result.
        /// </summary>
        public static int XPBPrescribeExplain_DeleteDB(string connectStr, XPBPrescribeExplain s, bool fChild,
            out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeExplain indata = PBPrescribeExplain_VM2M(s);

                return indata.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Loads one Explain record by iID and converts it to a single view object. The next chain
        /// is not read.
        /// </summary>
        public static XPBPrescribeExplain XPBPrescribeExplain_GetDB(string connectStr, int iID, int cLevel, int maxLevel,
           out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeExplain myPrescribe = new PBPrescribeExplain();

                myPrescribe.GetDB(connectStr, iID, cLevel, maxLevel);

                return PBPrescribeExplain_M2VM(myPrescribe);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs GetDBx for IDX and returns the Explain chain as a collection, stopping at a node
        /// whose IDX is not positive.
        /// </summary>
        public static ObservableCollection<XPBPrescribeExplain> XPBPrescribeExplain_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel,
            out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeExplain aPrescribe = new PBPrescribeExplain();

                aPrescribe.GetDBx(connectStr, IDX, cLevel, maxLevel);

                return PBPrescribeExplain_M2VMList(aPrescribe);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads Explain records under parent iPar through GetDBbyPar and returns them as a
        /// collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeExplain> XPBPrescribeExplain_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel,
          out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeExplain my = new PBPrescribeExplain();

                my.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

                return PBPrescribeExplain_M2VMList(my);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds the same kind of filtered query as the LatestArticle ListDB, but over the
        /// PrescribeExplain table with all columns. For example, iStatus 2 and iCurrent 1 with the
        /// other filters skipped give the condition XStatus = 2 AND XCurrent = 1.
        /// </summary>
        public static ObservableCollection<XPBPrescribeExplain> XPBPrescribeExplain_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel,
            out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeExplain myPrescribe = new PBPrescribeExplain();
                String myQuery = "SELECT * from PrescribeExplain WHERE ";
                // An empty or null XOwner adds no owner clause. Doubled single quotes keep the
                // value inside the quoted like literal.
                if (XOwner != null && XOwner != "")
                {
                    myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                }
                // Negative iSource, iParent or iStatus leaves that column unfiltered.
                if (iSource >= 0)
                {
                    myQuery = myQuery + " XSource_IDX = " + iSource.ToString() + " AND ";
                }
                if (iParent >= 0)
                {
                    myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                }
                if (iStatus >= 0)
                {
                    myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
                }
                // The XCurrent clause is always present, so the query never ends with a dangling
                // AND, even when every other filter is skipped.
                myQuery = myQuery + " XCurrent = " + iCurrent.ToString();
                myPrescribe.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

                return PBPrescribeExplain_M2VMList(myPrescribe);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Hands myQuery to GetDBbySql unchanged and returns the loaded Explain chain as a
        /// collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeExplain> XPBPrescribeExplain_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel,
            out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeExplain myPrescribe = new PBPrescribeExplain();

                myPrescribe.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

                return PBPrescribeExplain_M2VMList(myPrescribe);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads the Explain head record for iID and returns one view object, or null with
        /// ServiceError set on failure.
        /// </summary>
        public static XPBPrescribeExplain XPBPrescribeExplain_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeExplain myPrescribe = new PBPrescribeExplain();

                myPrescribe.GetDBHead(connectStr, iID, cLevel, maxLevel);

                return PBPrescribeExplain_M2VM(myPrescribe);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Loads Explain head records for parent iPar through GetDBHeadbyPar and returns them as a
        /// collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeExplain> XPBPrescribeExplain_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel,
          out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeExplain myPar = new PBPrescribeExplain();

                myPar.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

                return PBPrescribeExplain_M2VMList(myPar);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the same twelve header column names as the LatestArticle version. ServiceError
        /// is cleared before the constant is returned.
        /// </summary>
        public static String XPBPrescribeExplain_GetDBHeadFields(out string ServiceError)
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
    }

}
