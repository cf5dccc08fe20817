/*
 * Converts between the database model types (PBPrescribeSummary, PBPrescribeExplanation,
 * PBPrescribeQuestion) and their view-model counterparts prefixed with X, and wraps the models'
 * database calls as static service entry points. Model records form singly linked chains through
 * their next field, while view models travel as ObservableCollection instances, so the *_M2VMList
 * and *_VM2MList helpers walk or build those chains. Each service method turns the incoming view
 * model into a model with *_VM2M, or creates an empty model, then calls one model database method
 * with the connection string. The result goes back through *_M2VM or *_M2VMList. Exceptions are
 * caught per call: the message goes into the ServiceError out parameter and to the console, and
 * the method returns null, or 0 for deletes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using System.Data.SqlClient;

using Com.Torvilio.Prescribe;

namespace Com.Torvilio.Prescribe_WCF
{
    //======================================================
    public partial class Prescribe_WCF
    {
        //---------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeSummary> PBPrescribeSummary_M2VMList(PBPrescribeSummary s)
        {
            // A null chain gives null rather than an empty collection, so callers must handle both
            // results.
            if (s == null) return null;

            // The collection is built fresh for each call; no model node is shared with the
            // returned view models.
            ObservableCollection<XPBPrescribeSummary> aList = new ObservableCollection<XPBPrescribeSummary>();
            // The walk stops at the first node whose IDX is 0 or less as well as at the end of the
            // chain. A head with IDX 0 therefore gives an empty, non-null collection, and any
            // nodes after a non-positive IDX are dropped.
            while (s != null && s.IDX > 0)
            {
                XPBPrescribeSummary x = new XPBPrescribeSummary();
                x.IDX = s.IDX;
                x.XSource_IDX = s.XSource_IDX;
                x.XParent_IDX = s.XParent_IDX;
                x.XParent_TBL = s.XParent_TBL;
                x.XParent_OBJ = s.XParent_OBJ;
                x.XCreateTime = s.XCreateTime;
                x.XTime = s.XTime;
                x.XOwner = s.XOwner;
                x.XReadPrvg = s.XReadPrvg;
                x.XWritePrvg = s.XWritePrvg;
                x.XCurrent = s.XCurrent;
                x.XStatus = s.XStatus;
                // Null text fields become empty strings so the view model never carries null for
                // SuName, SuDefinition or SuAdapt. A view model read back from here cannot tell a
                // stored null from an empty string.
                if (s.SuName != null) x.SuName = s.SuName; else x.SuName = "";
                if (s.SuDefinition != null) x.SuDefinition = s.SuDefinition; else x.SuDefinition = "";
                if (s.SuAdapt != null) x.SuAdapt = s.SuAdapt; else x.SuAdapt = "";
                x.SuTotalNum = s.SuTotalNum;
                // Child chains are converted by the same list helpers, so a summary with no
                // explanations or questions gets null for that collection, not an empty one.
                x.aPrescribeExplanation = Prescribe_WCF.PBPrescribeExplanation_M2VMList(s.aPrescribeExplanation);
                x.aPrescribeQuestion = Prescribe_WCF.PBPrescribeQuestion_M2VMList(s.aPrescribeQuestion);

                aList.Add(x);
                // Advancing through next is the only way the loop ends, so a chain that links back
                // to an earlier node would never finish.
                s = s.next;
            }

            // The collection keeps chain order: the first node read becomes index 0.
            return aList;
        }
        //---------------------------------------------------------------------------
        public static PBPrescribeSummary PBPrescribeSummary_VM2MList(ObservableCollection<XPBPrescribeSummary> aList)
        {
            // Both a null collection and an empty one give a null chain head, the same result
            // PBPrescribeSummary_M2VMList maps back to null.
            if (aList == null || aList.Count <= 0) return null;

            // sHead keeps the first converted node to return, and sPrev tracks the tail so each
            // new node can be appended in one step.
            PBPrescribeSummary sHead = null;
            PBPrescribeSummary sPrev = null;
            foreach (XPBPrescribeSummary x in aList)
            {
                // Each item gets its own model through PBPrescribeSummary_VM2M before being
                // linked.
                PBPrescribeSummary s = Prescribe_WCF.PBPrescribeSummary_VM2M(x);
                // For items A, B, C this sets sHead = A, then A.next = B, then B.next = C. The
                // last node's next is left as PBPrescribeSummary_VM2M produced it.
                if (sPrev == null) sHead = s; else sPrev.next = s;
                sPrev = s;
            }

            // The chain runs in collection order, so converting it back with
            // PBPrescribeSummary_M2VMList restores the same order as long as every IDX is
            // positive.
            return sHead;
        }
        //---------------------------------------------------------------------------
        public static XPBPrescribeExplanation XPBPrescribeExplanation_AddDB(String connectStr, XPBPrescribeExplanation Data, bool fChild, bool fCheckName, out String ServiceError)
        {
            XPBPrescribeExplanation x;
            // ServiceError is cleared first, so null after the call means success and any text
            // means the insert threw.
            ServiceError = null;

            try
            {
                // PBPrescribeExplanation_VM2M may also stamp default create time, time, privilege,
                // current and status values into Data itself when its XCreateTime is null.
                PBPrescribeExplanation s = PBPrescribeExplanation_VM2M(Data);
                // Changes AddDB makes to the model s show up in the returned view model because
                // the conversion below reads s after the call.
                s.AddDB(connectStr, fChild, fCheckName);
                x = PBPrescribeExplanation_M2VM(s);
                return x;
            }
            catch (Exception get_ex)
            {
                // Only the exception message is kept; the type and stack trace are dropped, and
                // the same text is written to the console.
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                // A null return only marks failure together with a non-null ServiceError.
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static XPBPrescribeExplanation XPBPrescribeExplanation_EditDB(String connectStr, XPBPrescribeExplanation Data, bool fChild, bool fCheckName, out String ServiceError)
        {
            XPBPrescribeExplanation x;
            // Same flow as XPBPrescribeExplanation_AddDB, but the model's EditDB is called with
            // the same fChild and fCheckName flags.
            ServiceError = null;

            try
            {
                PBPrescribeExplanation s = PBPrescribeExplanation_VM2M(Data);
                // The model built from Data carries Data's IDX, which EditDB receives unchanged.
                s.EditDB(connectStr, fChild, fCheckName);
                x = PBPrescribeExplanation_M2VM(s);

                return x;
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                // On failure Data is not rolled back, so default values stamped by
                // PBPrescribeExplanation_VM2M stay on the caller's object.
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static int XPBPrescribeExplanation_DeleteDB(String connectStr, XPBPrescribeExplanation Data, bool fChild, out String ServiceError)
        {
            // Returns whatever count DeleteDB reports, so the caller must check ServiceError to
            // tell a failed call from a delete that affected nothing.
            ServiceError = null;

            try
            {
                PBPrescribeExplanation s = PBPrescribeExplanation_VM2M(Data);
                // The whole view model is converted even though only the model's own DeleteDB
                // decides which fields it reads.
                return s.DeleteDB(connectStr, fChild);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                // 0 is returned on any exception, the same value a normal call can return, so
                // ServiceError is the only failure signal.
                return 0;
            }
        }
        //---------------------------------------------------------------------------
        public static XPBPrescribeExplanation XPBPrescribeExplanation_GetDB(String connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                // A blank model is filled in place by GetDB for the record iID; cLevel and
                // maxLevel are passed through untouched.
                PBPrescribeExplanation s = new PBPrescribeExplanation();
                s.GetDB(connectStr, iID, cLevel, maxLevel);
                // The single-record conversion does not check IDX, so if GetDB finds nothing the
                // caller gets a view model with whatever IDX the blank model holds, not null.
                return PBPrescribeExplanation_M2VM(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeExplanation> XPBPrescribeExplanation_GetDBx(String connectStr, int IDX, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                // GetDBx fills the blank model as a chain head, which is converted as a list and
                // cut at the first node with IDX 0 or less.
                PBPrescribeExplanation s = new PBPrescribeExplanation();
                s.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return PBPrescribeExplanation_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeExplanation> XPBPrescribeExplanation_GetDBbyPar(String connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                // GetDBbyPar loads the records under parent iPar into the chain starting at s; an
                // empty result gives an empty collection rather than null.
                PBPrescribeExplanation s = new PBPrescribeExplanation();
                s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeExplanation_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeExplanation> XPBPrescribeExplanation_ListDB(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus,
                                                                int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeExplanation s = new PBPrescribeExplanation();

                // The WHERE clause is assembled from optional filters, each ending in " AND ", and
                // the XCurrent test always closes it, so the text never ends with a dangling AND.
                String sQuery = "SELECT * from PrescribeExplanation WHERE ";
                // An owner filter is added only when XOwner is non-empty. Single quotes are
                // doubled before the value goes into the LIKE literal, so "o'n" becomes 'o''n'.
                if (XOwner != null && XOwner != "")
                    sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // A negative iSource, iParent or iStatus leaves that column unfiltered, so -1
                // works as "any".
                if (iSource >= 0)
                    sQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    sQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
                // For example XOwner "ann", iSource -1, iParent 5, iStatus -1, iCurrent 1 gives
                // "SELECT * from PrescribeExplanation WHERE  XOwner like 'ann' AND  XParent_IDX =
                // 5 AND  XCurrent = 1".
                if (iStatus >= 0)
                    sQuery += " XStatus = " + iStatus.ToString() + " AND ";
                // iCurrent is always applied, even when negative, because it is the clause that
                // closes the WHERE.
                sQuery += " XCurrent = " + iCurrent.ToString();
                // The finished statement runs through the model's GetDBbySql, which fills the
                // chain starting at s.
                s.GetDBbySql(connectStr, sQuery, cLevel, maxLevel);

                return PBPrescribeExplanation_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeExplanation> XPBPrescribeExplanation_GetDBbySql(String connectStr, String myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeExplanation s = new PBPrescribeExplanation();
                // myQuery goes to the model's GetDBbySql as given, with no change made here.
                s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeExplanation_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //-------------------------------------------------------------------------
        public static XPBPrescribeExplanation XPBPrescribeExplanation_GetDBHead(String connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeExplanation s = new PBPrescribeExplanation();
                // Like XPBPrescribeExplanation_GetDB but through GetDBHead; whatever fields
                // GetDBHead leaves null come back as empty strings after conversion.
                s.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeExplanation_M2VM(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //-------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeExplanation> XPBPrescribeExplanation_GetDBHeadbyPar(String connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeExplanation s = new PBPrescribeExplanation();
                // Header rows for parent iPar are loaded as a chain and converted as a list.
                s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeExplanation_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static String XPBPrescribeExplanation_GetDBHeadFields(out String ServiceError)
        {
            ServiceError = null;

            try
            {
                // This text matches the column list that XPBPrescribeExplanation_ListDBHead
                // selects, so a column added to one should be added to the other.
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //-------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeExplanation> XPBPrescribeExplanation_ListDBHead(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus,
                                                                    int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeExplanation s = new PBPrescribeExplanation();

                // Only the twelve header columns are selected, so ExFunctionality and
                // ExExplanation are not read from the table. The filter rules are the same as in
                // XPBPrescribeExplanation_ListDB.
                String sQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PrescribeExplanation WHERE ";
                if (XOwner != null && XOwner != "")
                    sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    sQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    sQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    sQuery += " XStatus = " + iStatus.ToString() + " AND ";
                sQuery += " XCurrent = " + iCurrent.ToString();
                // The header query goes through GetDBHeadbySql rather than GetDBbySql, matching
                // the shorter column list.
                s.GetDBHeadbySql(connectStr, sQuery, cLevel, maxLevel);

                // Content fields not filled by the header load turn into empty strings if the
                // model leaves them null.
                return PBPrescribeExplanation_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeExplanation> XPBPrescribeExplanation_GetDBHeadbyFilter(String connectStr, String sFilter, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeExplanation s = new PBPrescribeExplanation();
                // sFilter is passed through unchanged; how it is combined into a query is decided
                // by the model's GetDBHeadbyFilter.
                s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return PBPrescribeExplanation_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //-------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeExplanation> XPBPrescribeExplanation_GetDBHeadbyFilterX(String connectStr, String sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeExplanation s = new PBPrescribeExplanation();
                // IsDistinct and nMax go to GetDBHeadbyFilterX unchanged, alongside the filter
                // text.
                s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return PBPrescribeExplanation_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeExplanation> XPBPrescribeExplanation_GetDBHeadbySqlX(String connectStr, String sQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeExplanation s = new PBPrescribeExplanation();
                // sQuery is passed unchanged to GetDBHeadbySqlX, and the resulting chain is
                // converted as a list.
                s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

                return PBPrescribeExplanation_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeExplanation> XPBPrescribeExplanation_GetDBHeadbySql(String connectStr, String myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeExplanation s = new PBPrescribeExplanation();
                // Unlike XPBPrescribeExplanation_ListDBHead, the caller supplies the whole
                // statement here.
                s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeExplanation_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static PBPrescribeExplanation PBPrescribeExplanation_VM2M(XPBPrescribeExplanation x)
        {
            // A new model is made on every call, so the caller's view model and the returned model
            // share no object, apart from references copied from fields such as XParent_OBJ.
            PBPrescribeExplanation s = new PBPrescribeExplanation();

            s.IDX = x.IDX;
            s.XSource_IDX = x.XSource_IDX;
            s.XParent_IDX = x.XParent_IDX;
            s.XParent_TBL = x.XParent_TBL;
            s.XParent_OBJ = x.XParent_OBJ;
            // When XCreateTime is null, the view model is treated as new and given defaults. These
            // are written into x itself, so the caller's object changes too.
            if (x.XCreateTime == null)
            {
                x.XCreateTime = DateTime.Now;
                x.XTime = DateTime.Now;
                // The defaults are fixed values: read privilege 2, write privilege 6, XCurrent 1
                // and XStatus 2. Both times are taken from DateTime.Now in two separate reads.
                x.XReadPrvg = 2; x.XWritePrvg = 6;
                x.XCurrent = 1;
                x.XStatus = 2;
            }
            // Copying happens after the defaults are set, so a new record's model always carries
            // the stamped values, not nulls.
            s.XCreateTime = x.XCreateTime;
            s.XTime = x.XTime;
            s.XOwner = x.XOwner;
            s.XReadPrvg = x.XReadPrvg;
            s.XWritePrvg = x.XWritePrvg;
            s.XCurrent = x.XCurrent;
            s.XStatus = x.XStatus;
            // Null text becomes an empty string, so the model never gets null for ExFunctionality
            // or ExExplanation.
            if (x.ExFunctionality != null) s.ExFunctionality = x.ExFunctionality; else s.ExFunctionality = "";
            if (x.ExExplanation != null) s.ExExplanation = x.ExExplanation; else s.ExExplanation = "";

            return s;
        }
        //---------------------------------------------------------------------------
        public static XPBPrescribeExplanation PBPrescribeExplanation_M2VM(PBPrescribeExplanation s)
        {
            // Unlike the list version, this single conversion copies the model whatever its IDX is
            // and does not follow next.
            XPBPrescribeExplanation x = new XPBPrescribeExplanation();

            x.IDX = s.IDX;
            x.XSource_IDX = s.XSource_IDX;
            x.XParent_IDX = s.XParent_IDX;
            x.XParent_TBL = s.XParent_TBL;
            x.XParent_OBJ = s.XParent_OBJ;
            x.XCreateTime = s.XCreateTime;
            x.XTime = s.XTime;
            x.XOwner = s.XOwner;
            x.XReadPrvg = s.XReadPrvg;
            x.XWritePrvg = s.XWritePrvg;
            x.XCurrent = s.XCurrent;
            x.XStatus = s.XStatus;
            // Null model text becomes empty strings here too, so both directions keep text fields
            // non-null.
            if (s.ExFunctionality != null) x.ExFunctionality = s.ExFunctionality; else x.ExFunctionality = "";
            if (s.ExExplanation != null) x.ExExplanation = s.ExExplanation; else x.ExExplanation = "";

            return x;
        }
        //---------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeExplanation> PBPrescribeExplanation_M2VMList(PBPrescribeExplanation s)
        {
            // A null head gives null; a head with IDX 0 or less gives an empty collection.
            if (s == null) return null;

            ObservableCollection<XPBPrescribeExplanation> aList = new ObservableCollection<XPBPrescribeExplanation>();
            // Nodes are copied in chain order until the chain ends or a node has IDX 0 or less.
            while (s != null && s.IDX > 0)
            {
                XPBPrescribeExplanation x = new XPBPrescribeExplanation();
                x.IDX = s.IDX;
                x.XSource_IDX = s.XSource_IDX;
                x.XParent_IDX = s.XParent_IDX;
                x.XParent_TBL = s.XParent_TBL;
                x.XParent_OBJ = s.XParent_OBJ;
                x.XCreateTime = s.XCreateTime;
                x.XTime = s.XTime;
                x.XOwner = s.XOwner;
                x.XReadPrvg = s.XReadPrvg;
                x.XWritePrvg = s.XWritePrvg;
                x.XCurrent = s.XCurrent;
                x.XStatus = s.XStatus;
                // These lines repeat the copy done by PBPrescribeExplanation_M2VM, so a new field
                // has to be added in both places.
                if (s.ExFunctionality != null) x.ExFunctionality = s.ExFunctionality; else x.ExFunctionality = "";
                if (s.ExExplanation != null) x.ExExplanation = s.ExExplanation; else x.ExExplanation = "";

                aList.Add(x);
                // Each step follows next; the collection holds one view model per node visited.
                s = s.next;
            }

            // For a chain with IDX values 7, 9, 0, 4 the result holds two items, 7 and 9, because
            // the walk stops at 0.
            return aList;
        }
        //---------------------------------------------------------------------------
        public static PBPrescribeExplanation PBPrescribeExplanation_VM2MList(ObservableCollection<XPBPrescribeExplanation> aList)
        {
            // Null or empty input gives null, matching what PBPrescribeExplanation_M2VMList
            // returns for a null head.
            if (aList == null || aList.Count <= 0) return null;

            PBPrescribeExplanation sHead = null;
            PBPrescribeExplanation sPrev = null;
            foreach (XPBPrescribeExplanation x in aList)
            {
                // Each item is converted through PBPrescribeExplanation_VM2M, so new items with a
                // null XCreateTime get default values stamped into the collection's own objects.
                PBPrescribeExplanation s = Prescribe_WCF.PBPrescribeExplanation_VM2M(x);
                // The first model becomes the head and each later one is linked onto the previous
                // tail, keeping collection order.
                if (sPrev == null) sHead = s; else sPrev.next = s;
                sPrev = s;
            }

            return sHead;
        }
        //---------------------------------------------------------------------------
        public static XPBPrescribeQuestion XPBPrescribeQuestion_AddDB(String connectStr, XPBPrescribeQuestion Data, bool fChild, bool fCheckName, out String ServiceError)
        {
            XPBPrescribeQuestion x;
            // Same service pattern as the explanation methods: ServiceError stays null unless the
            // wrapped call throws.
            ServiceError = null;

            try
            {
                // PBPrescribeQuestion_VM2M may stamp default values into Data when its XCreateTime
                // is null, before AddDB runs.
                PBPrescribeQuestion s = PBPrescribeQuestion_VM2M(Data);
                s.AddDB(connectStr, fChild, fCheckName);
                // The result is built from s after AddDB, so changes AddDB makes to the model
                // reach the caller here and not through Data.
                x = PBPrescribeQuestion_M2VM(s);
                return x;
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                // A null result together with a non-null ServiceError marks a failed insert.
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static XPBPrescribeQuestion XPBPrescribeQuestion_EditDB(String connectStr, XPBPrescribeQuestion Data, bool fChild, bool fCheckName, out String ServiceError)
        {
            XPBPrescribeQuestion x;
            ServiceError = null;

            try
            {
                PBPrescribeQuestion s = PBPrescribeQuestion_VM2M(Data);
                // EditDB gets the model built from Data, including Data's IDX and the fChild and
                // fCheckName flags.
                s.EditDB(connectStr, fChild, fCheckName);
                x = PBPrescribeQuestion_M2VM(s);

                return x;
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static int XPBPrescribeQuestion_DeleteDB(String connectStr, XPBPrescribeQuestion Data, bool fChild, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeQuestion s = PBPrescribeQuestion_VM2M(Data);
                // The count from DeleteDB is returned directly on success.
                return s.DeleteDB(connectStr, fChild);

            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                // 0 also comes back on failure, so ServiceError has to be checked to tell the two
                // apart.
                return 0;
            }
        }
        //---------------------------------------------------------------------------
        public static XPBPrescribeQuestion XPBPrescribeQuestion_GetDB(String connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeQuestion s = new PBPrescribeQuestion();
                s.GetDB(connectStr, iID, cLevel, maxLevel);
                // As with explanations, the single conversion does not check IDX, so a record that
                // was not found still yields a view model.
                return PBPrescribeQuestion_M2VM(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeQuestion> XPBPrescribeQuestion_GetDBx(String connectStr, int IDX, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeQuestion s = new PBPrescribeQuestion();
                // GetDBx fills a chain from a blank model; the list conversion stops at the first
                // node with IDX 0 or less.
                s.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return PBPrescribeQuestion_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeQuestion> XPBPrescribeQuestion_GetDBbyPar(String connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeQuestion s = new PBPrescribeQuestion();
                // Questions under parent iPar come back in chain order as a collection, empty if
                // none load.
                s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeQuestion_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeQuestion> XPBPrescribeQuestion_ListDB(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus,
                                                                int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeQuestion s = new PBPrescribeQuestion();

                // The filter rules are the same as in XPBPrescribeExplanation_ListDB: owner with
                // doubled quotes, negative numbers skipped, XCurrent always last.
                String sQuery = "SELECT * from PrescribeQuestion WHERE ";
                if (XOwner != null && XOwner != "")
                    sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    sQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    sQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    sQuery += " XStatus = " + iStatus.ToString() + " AND ";
                // With every optional filter skipped the query reduces to "SELECT * from
                // PrescribeQuestion WHERE  XCurrent = " followed by iCurrent.
                sQuery += " XCurrent = " + iCurrent.ToString();
                s.GetDBbySql(connectStr, sQuery, cLevel, maxLevel);

                return PBPrescribeQuestion_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeQuestion> XPBPrescribeQuestion_GetDBbySql(String connectStr, String myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeQuestion s = new PBPrescribeQuestion();
                // The caller's statement is run as given by the question model's GetDBbySql.
                s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeQuestion_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //-------------------------------------------------------------------------
        public static XPBPrescribeQuestion XPBPrescribeQuestion_GetDBHead(String connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeQuestion s = new PBPrescribeQuestion();
                // GetDBHead loads the record iID into the blank question model, which is converted
                // whatever IDX it ends up with.
                s.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeQuestion_M2VM(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //-------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeQuestion> XPBPrescribeQuestion_GetDBHeadbyPar(String connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeQuestion s = new PBPrescribeQuestion();
                // Header rows under parent iPar are returned as a list, cut at the first node with
                // IDX 0 or less.
                s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeQuestion_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static String XPBPrescribeQuestion_GetDBHeadFields(out String ServiceError)
        {
            ServiceError = null;

            try
            {
                // This must stay equal to the column list in XPBPrescribeQuestion_ListDBHead so
                // callers see the columns actually selected.
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //-------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeQuestion> XPBPrescribeQuestion_ListDBHead(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus,
                                                                    int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeQuestion s = new PBPrescribeQuestion();

                // Only header columns are selected, so question text fields are not read by this
                // query.
                String sQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PrescribeQuestion WHERE ";
                if (XOwner != null && XOwner != "")
                    sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    sQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    sQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    sQuery += " XStatus = " + iStatus.ToString() + " AND ";
                sQuery += " XCurrent = " + iCurrent.ToString();
                // GetDBHeadbySql fills the chain, and the list conversion copies it in order.
                s.GetDBHeadbySql(connectStr, sQuery, cLevel, maxLevel);

                return PBPrescribeQuestion_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeQuestion> XPBPrescribeQuestion_GetDBHeadbyFilter(String connectStr, String sFilter, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeQuestion s = new PBPrescribeQuestion();
                // sFilter is handed to the model unchanged; an empty result gives an empty
                // collection, not null.
                s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return PBPrescribeQuestion_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //-------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeQuestion> XPBPrescribeQuestion_GetDBHeadbyFilterX(String connectStr, String sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeQuestion s = new PBPrescribeQuestion();
                // IsDistinct and nMax are passed through with the filter; this method applies
                // neither itself.
                s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return PBPrescribeQuestion_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeQuestion> XPBPrescribeQuestion_GetDBHeadbySqlX(String connectStr, String sQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeQuestion s = new PBPrescribeQuestion();
                // The caller's query is run through GetDBHeadbySqlX and the chain converted as a
                // list.
                s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

                return PBPrescribeQuestion_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static ObservableCollection<XPBPrescribeQuestion> XPBPrescribeQuestion_GetDBHeadbySql(String connectStr, String myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            try
            {
                PBPrescribeQuestion s = new PBPrescribeQuestion();
                // The whole statement comes from the caller and goes to the question model's
                // GetDBHeadbySql.
                s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeQuestion_M2VMList(s);
            }
            catch (Exception get_ex)
            {
                ServiceError = get_ex.Message;
                Console.WriteLine("ERROR: " + get_ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        public static PBPrescribeQuestion PBPrescribeQuestion_VM2M(XPBPrescribeQuestion x)
        {
            // The new model receives every field from x; x itself is changed only when it has no
            // create time.
            PBPrescribeQuestion s = new PBPrescribeQuestion();

            s.IDX = x.IDX;
            s.XSource_IDX = x.XSource_IDX;
            s.XParent_IDX = x.XParent_IDX;
            s.XParent_TBL = x.XParent_TBL;
            s.XParent_OBJ = x.XParent_OBJ;
            // A null XCreateTime marks a new question: both times are set from DateTime.Now,
            // privileges 2 and 6, XCurrent 1 and XStatus 2, all written into x first.
            if (x.XCreateTime == null)
            {
                x.XCreateTime = DateTime.Now;
                x.XTime = DateTime.Now;
                x.XReadPrvg = 2; x.XWritePrvg = 6;
                x.XCurrent = 1;
                x.XStatus = 2;
            }
            // The copy runs after the defaults, so the model always matches the possibly updated
            // view model.
            s.XCreateTime = x.XCreateTime;
            s.XTime = x.XTime;
            s.XOwner = x.XOwner;
            s.XReadPrvg = x.XReadPrvg;
            s.XWritePrvg = x.XWritePrvg;
            s.XCurrent = x.XCurrent;
            s.XStatus = x.XStatus;
            // QNumber is copied as is, without the null-to-empty handling used for the text fields
            // below.
            s.QNumber = x.QNumber;
            // Null Question, Answer or Notes become empty strings, so the model never holds null
            // text for these fields.
            if (x.Question != null) s.Question = x.Question; else s.Question = "";
            if (x.Answer != null) s.Answer = x.Answer; else s.Answer = "";
            if (x.Notes != null) s.Notes = x.Notes; else s.Notes = "";

            return s;
        }
    }
}
