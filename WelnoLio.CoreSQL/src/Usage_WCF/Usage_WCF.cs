/*
 * Exposes the drug-usage content tree as flat static service calls over Com.Torvilio.Usage model
 * objects: chapters hold sections and summaries, sections hold prescription groups, classes and
 * case types, and those hold prescriptions, drugs and cases. Each call converts an incoming
 * X-prefixed view object into a model with a VM2M converter, lets the model read or write the
 * database through connectStr, and converts the result back with an M2VM or M2VMList converter, so
 * children travel with their parent in both directions. Lists are ObservableCollection on the view
 * side and chains linked through next on the model side. The instance-level Clear region counts,
 * truncates and reseeds every table.
 */
using System;
using System.Collections.Generic;
using Com.Torvilio.XHelper;
using System.Data.SqlClient;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Usage_WCF
{
    /// <summary>
    /// Serializable covers the only instance state, sRN. Every service member is static except the
    /// Clear region, which reads that field.
    /// </summary>
    [Serializable()]
    public class Usage_WCF
    {
        /// <summary>
        /// Line terminator added after each SQL statement in the Clear region and after each report
        /// line in ClearAllDB; it is instance state, which is why the Clear methods are not static.
        /// </summary>
        private string sRN = "\r\n";

        #region DGDrugUsageChapter

        /// <summary>
        /// Round trip for an insert: VM2M builds a model from s and fills creation defaults when
        /// XCreateTime is null. The model then inserts itself, with fChild and fCheckName passed
        /// through untouched. The returned object is new, built by M2VM from the model after AddDB,
        /// so it reflects whatever the model holds once the insert has run, not the original s.
        /// </summary>
        public static XDGDrugUsageChapter XDGDrugUsageChapter_AddDB(string connectStr, XDGDrugUsageChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // Set first so the out parameter is assigned on every normal return; nothing in this
            // class ever gives it a value other than null, so failures reach the caller only as
            // exceptions thrown by the model.
            ServiceError = null;
            // The conversion also carries every section and summary under s into linked model
            // chains, so a child-aware add can see the whole subtree.
            Com.Torvilio.Usage.DGDrugUsageChapter vs = DGDrugUsageChapter_VM2M(s);
            vs.AddDB(connectStr, fChild, fCheckName);
            // Converting back instead of returning s means the caller gets a new instance; keeping
            // a reference to s will not show post-insert state.
            return DGDrugUsageChapter_M2VM(vs);
        }

        /// <summary>
        /// Same round trip as AddDB but through the model's EditDB. s must carry the IDX of an
        /// existing record for the edit to target it, since IDX is copied straight into the model.
        /// </summary>
        public static XDGDrugUsageChapter XDGDrugUsageChapter_EditDB(string connectStr, XDGDrugUsageChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageChapter vs = DGDrugUsageChapter_VM2M(s);
            // fChild and fCheckName are passed through without interpretation; their effect on
            // child rows and name checks lives entirely in the model.
            vs.EditDB(connectStr, fChild, fCheckName);
            return DGDrugUsageChapter_M2VM(vs);
        }

        /// <summary>
        /// Saves every element of aList through EditDB and replaces it, at the same index, with a
        /// freshly converted copy. An empty list does nothing and returns at once.
        /// </summary>
        public static void XDGDrugUsageChapter_EditListDB(string connectStr, ObservableCollection<XDGDrugUsageChapter> aList, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            // An index loop rather than foreach is needed: assigning aList[j] while a foreach
            // enumerates an ObservableCollection throws InvalidOperationException on the next
            // step.
            for (int j = 0; j < aList.Count; j++)
            {
                Com.Torvilio.Usage.DGDrugUsageChapter vs = DGDrugUsageChapter_VM2M(aList[j]);
                vs.EditDB(connectStr, fChild, fCheckName);
                // Each assignment raises a Replace change notification for index j. If an EditDB
                // call throws, items before j are already saved and replaced and items from j on
                // are left as they were.
                aList[j] = DGDrugUsageChapter_M2VM(vs);
            }
        }
        /// <summary>
        /// Runs the model's ResetLink over each element with aSubList and writes the reconverted
        /// element back at its index; it is the only member here without a connection string, and
        /// it returns nothing but the modified aList.
        /// </summary>
        public static void XDGDrugUsageChapter_ResetLink(ObservableCollection<XDGDrugUsageChapter> aList, List<SubjectXX> aSubList)
        {
            for (int j = 0; j < aList.Count; j++)
            {
                Com.Torvilio.Usage.DGDrugUsageChapter vs = DGDrugUsageChapter_VM2M(aList[j]);
                // The same aSubList instance is handed to every element's model in turn.
                vs.ResetLink(aSubList);
                aList[j] = DGDrugUsageChapter_M2VM(vs);
            }
        }
        /// <summary>
        /// Converts s only so the model has its fields and children, then returns the model's
        /// DeleteDB result unchanged; nothing is converted back because the caller receives only
        /// the integer.
        /// </summary>
        public static int XDGDrugUsageChapter_DeleteDB(string connectStr, XDGDrugUsageChapter s, bool fChild, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageChapter vs = DGDrugUsageChapter_VM2M(s);

            return vs.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Loads one record by iID into a blank model and converts it with M2VM. cLevel and
        /// maxLevel go to the model untouched. Unlike the list readers there is no IDX test here,
        /// so a view object comes back whatever the model holds after GetDB.
        /// </summary>
        public static XDGDrugUsageChapter XDGDrugUsageChapter_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            // A fresh blank model acts as the receiver; GetDB fills it in place rather than
            // returning a new object.
            Com.Torvilio.Usage.DGDrugUsageChapter vs = new Com.Torvilio.Usage.DGDrugUsageChapter();

            vs.GetDB(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsageChapter_M2VM(vs);
        }


        /// <summary>
        /// Like GetDB, but the model may end up as a chain; M2VMList copies nodes only while IDX is
        /// positive, so a head with IDX 0 or below yields an empty collection rather than null.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageChapter> XDGDrugUsageChapter_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageChapter vs = new Com.Torvilio.Usage.DGDrugUsageChapter();

            vs.GetDBx(connectStr, IDX, cLevel, maxLevel);

            return DGDrugUsageChapter_M2VMList(vs);
        }

        /// <summary>
        /// Loads the children of parent id iPar into a model chain and returns them through the
        /// same IDX-positive walk as GetDBx.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageChapter> XDGDrugUsageChapter_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageChapter vs = new Com.Torvilio.Usage.DGDrugUsageChapter();

            vs.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsageChapter_M2VMList(vs);
        }

        /// <summary>
        /// Builds a SELECT * statement from optional filters and runs it through the model. A null
        /// or empty XOwner and a negative iSource, iParent or iStatus each switch that filter off;
        /// iCurrent has no off value and is always compared.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageChapter> XDGDrugUsageChapter_ListDB
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageChapter vs = new Com.Torvilio.Usage.DGDrugUsageChapter();

            // The base text always ends with WHERE; it stays valid because the XCurrent clause at
            // the end is appended unconditionally.
            string myQuery = "SELECT * from DrugUsageChapter WHERE ";

            // Every optional clause ends in AND, relying on the final XCurrent clause to close the
            // expression, so new optional filters must follow the same pattern and go before it.
            if (XOwner != null && XOwner != "")
            {
                // Each single quote is doubled so the value stays inside its quoted literal; for
                // example ab'c becomes XOwner like 'ab''c'. LIKE is used, so % and _ inside XOwner
                // act as wildcards.
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
            }

            // Zero is a real filter value here; only values below zero skip the XSource_IDX test.
            if (iSource >= 0)
            {
                myQuery = myQuery + " XSource_IDX = " + iSource.ToString() + " AND ";
            }

            if (iParent >= 0)
            {
                myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
            }

            // Same switch rule as iSource: iStatus of 0 filters for status 0, while -1 leaves
            // status unfiltered.
            if (iStatus >= 0)
            {
                myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
            }

            // Worked example: XOwner empty, iSource 3, iParent -1, iStatus 2, iCurrent 1 gives
            // SELECT * from DrugUsageChapter WHERE  XSource_IDX = 3 AND  XStatus = 2 AND  XCurrent
            // = 1; the doubled spaces do not matter to SQL.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            // Runs the assembled text through the model's SQL loader, which fills vs as the head
            // of a result chain.
            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageChapter_M2VMList(vs);
        }

        /// <summary>
        /// Hands myQuery to the model exactly as given; the caller writes the whole statement,
        /// including any quoting of values, and the rows it returns become a collection.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageChapter> XDGDrugUsageChapter_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageChapter vs = new Com.Torvilio.Usage.DGDrugUsageChapter();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageChapter_M2VMList(vs);
        }
        /// <summary>
        /// Lets the model search by the name value sValue, narrowed by iSource and iParent, and
        /// returns the matched chain as a collection; the matching rule itself is in the model's
        /// FindByName.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageChapter> XDGDrugUsageChapter_FindByName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageChapter vs = new Com.Torvilio.Usage.DGDrugUsageChapter();

            vs.FindByName(connectStr, sValue, iSource, iParent);

            return DGDrugUsageChapter_M2VMList(vs);
        }

        /// <summary>
        /// Header-only counterpart of GetDB: the model loads iID through GetDBHead and M2VM
        /// converts the result with no IDX test. Content strings the model leaves null come back as
        /// empty strings because of the M2VM null-to-empty rule.
        /// </summary>
        public static XDGDrugUsageChapter XDGDrugUsageChapter_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageChapter vs = new Com.Torvilio.Usage.DGDrugUsageChapter();

            vs.GetDBHead(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsageChapter_M2VM(vs);
        }

        /// <summary>
        /// Header-only counterpart of GetDBbyPar, returning every child of iPar found by the model
        /// as a collection.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageChapter> XDGDrugUsageChapter_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageChapter vs = new Com.Torvilio.Usage.DGDrugUsageChapter();

            vs.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsageChapter_M2VMList(vs);
        }

        /// <summary>
        /// Returns, as one comma-separated string, the same column list that ListDBHead writes into
        /// its SELECT; the two literals are separate copies, so both must be changed together.
        /// </summary>
        public static string XDGDrugUsageChapter_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;

            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
        }

        /// <summary>
        /// Same filter rules as ListDB, but the SELECT names only header columns and runs through
        /// GetDBHeadbySql, so only those columns are read from the table.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageChapter> XDGDrugUsageChapter_ListDBHead
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel,
            int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageChapter vs = new Com.Torvilio.Usage.DGDrugUsageChapter();

            // Column list must match the string returned by XDGDrugUsageChapter_GetDBHeadFields.
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name from DrugUsageChapter WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // Example: XOwner x, all ints -1 except iCurrent 0 gives ... from DrugUsageChapter
            // WHERE  XOwner like 'x' AND  XCurrent = 0.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageChapter_M2VMList(vs);
        }

        /// <summary>
        /// Passes sFilter to the model's header loader unchanged; how it is placed into SQL is
        /// decided there, and the chain that comes back is converted by the IDX-positive walk.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageChapter> XDGDrugUsageChapter_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageChapter vs = new Com.Torvilio.Usage.DGDrugUsageChapter();

            vs.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

            return DGDrugUsageChapter_M2VMList(vs);

        }
        /// <summary>
        /// Filtered header load with two extra settings, IsDistinct and nMax, both forwarded
        /// untouched to GetDBHeadbyFilterX.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageChapter> XDGDrugUsageChapter_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageChapter vs = new Com.Torvilio.Usage.DGDrugUsageChapter();

            vs.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

            return DGDrugUsageChapter_M2VMList(vs);

        }

        /// <summary>
        /// Runs sQuery through the model's GetDBHeadbySqlX, a separate loader from the
        /// GetDBHeadbySql used below and by ListDBHead; both results go through M2VMList.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageChapter> XDGDrugUsageChapter_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageChapter vs = new Com.Torvilio.Usage.DGDrugUsageChapter();

            vs.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

            return DGDrugUsageChapter_M2VMList(vs);

        }


        /// <summary>
        /// Header load from a caller-written statement; ListDBHead reaches the same model method
        /// with its generated query.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageChapter> XDGDrugUsageChapter_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageChapter vs = new Com.Torvilio.Usage.DGDrugUsageChapter();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageChapter_M2VMList(vs);

        }

        /// <summary>
        /// Builds a new model from a view object. Header fields are copied as they are, each
        /// content string is copied with null replaced by an empty string, and the section and
        /// summary collections become linked model chains. A null or empty child collection becomes
        /// a null chain.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsageChapter DGDrugUsageChapter_VM2M(XDGDrugUsageChapter s)
        {
            Com.Torvilio.Usage.DGDrugUsageChapter vs = new Com.Torvilio.Usage.DGDrugUsageChapter();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            // A null XCreateTime marks a view object that was never stamped. It receives creation
            // and modification time plus fixed defaults 2, 6, 1 and 2 for read privilege, write
            // privilege, current flag and status, written onto s itself before the copy below.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                // A second DateTime.Now read, so XTime can be a few ticks later than XCreateTime.
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            // At this point XCreateTime is non-null in every case, so the model always receives a
            // creation time.
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            // XOwner gets no null-to-empty treatment and may reach the model as null.
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            // Content strings follow the null-to-empty rule so the model never holds null text for
            // them; an empty string passes through unchanged.
            if (s.Chapter != null)
                vs.Chapter = s.Chapter;
            else
                vs.Chapter = "";
            if (s.ChName != null)
                vs.ChName = s.ChName;
            else
                vs.ChName = "";
            if (s.ChapterContent != null)
                vs.ChapterContent = s.ChapterContent;
            else
                vs.ChapterContent = "";
            if (s.ChPictureFile != null)
                vs.ChPictureFile = s.ChPictureFile;
            else
                vs.ChPictureFile = "";
            if (s.ChVideoFile != null)
                vs.ChVideoFile = s.ChVideoFile;
            else
                vs.ChVideoFile = "";

            // Child collections convert through DGDrugUsageSection_VM2MList, which calls the
            // section VM2M for each item and so stamps defaults on every level of the tree.
            vs.aDrugUsageSection = DGDrugUsageSection_VM2MList(s.aDrugUsageSection);
            // Summaries have no children of their own, so the summary chain ends the recursion on
            // this branch.
            vs.aDrugUsageSummary = DGDrugUsageSummary_VM2MList(s.aDrugUsageSummary);

            return vs;
        }

        /// <summary>
        /// Mirror of VM2M for a single model: header fields copied straight across, content strings
        /// null-to-empty, and child chains turned into collections. No defaults are applied in this
        /// direction, and next is not followed, so only the head of a chain comes back.
        /// </summary>
        public static XDGDrugUsageChapter DGDrugUsageChapter_M2VM(Com.Torvilio.Usage.DGDrugUsageChapter s)
        {
            XDGDrugUsageChapter vs = new XDGDrugUsageChapter();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            // The create time is copied as is; a null coming from the model stays null in the view
            // object.
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            if (s.Chapter != null)
                vs.Chapter = s.Chapter;
            else
                vs.Chapter = "";
            if (s.ChName != null)
                vs.ChName = s.ChName;
            else
                vs.ChName = "";
            if (s.ChapterContent != null)
                vs.ChapterContent = s.ChapterContent;
            else
                vs.ChapterContent = "";
            if (s.ChPictureFile != null)
                vs.ChPictureFile = s.ChPictureFile;
            else
                vs.ChPictureFile = "";
            if (s.ChVideoFile != null)
                vs.ChVideoFile = s.ChVideoFile;
            else
                vs.ChVideoFile = "";

            // Child chains convert by the IDX-positive walk; a null chain stays null rather than
            // becoming an empty collection, so view code must allow both.
            vs.aDrugUsageSection = DGDrugUsageSection_M2VMList(s.aDrugUsageSection);
            vs.aDrugUsageSummary = DGDrugUsageSummary_M2VMList(s.aDrugUsageSummary);

            return vs;
        }

        /// <summary>
        /// Walks a model chain through next and creates one view object per node, stopping at null
        /// or at the first node whose IDX is 0 or below. Null input returns null, while a non-null
        /// head with IDX 0 returns an empty collection. Example: nodes with IDX 7, 9, 0, 4 produce
        /// two items, 7 and 9, and node 4 is never reached.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageChapter> DGDrugUsageChapter_M2VMList(Com.Torvilio.Usage.DGDrugUsageChapter s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGDrugUsageChapter> vs = new ObservableCollection<XDGDrugUsageChapter>();

            // The s != null test ends the walk at the tail; the IDX test also ends it at a blank
            // node, which is how an unfilled receiver model turns into an empty result.
            while (s != null && s.IDX > 0)
            {
                // Fields are copied inline with the same rules as M2VM rather than by calling it,
                // so a field added to M2VM must be added here as well.
                XDGDrugUsageChapter vss = new XDGDrugUsageChapter();
                vss.IDX = s.IDX;
                vss.XSource_IDX = s.XSource_IDX;
                vss.XParent_IDX = s.XParent_IDX;
                vss.XParent_TBL = s.XParent_TBL;
                vss.XParent_OBJ = s.XParent_OBJ;
                vss.XCreateTime = s.XCreateTime;
                vss.XTime = s.XTime;
                vss.XOwner = s.XOwner;
                vss.XReadPrvg = s.XReadPrvg;
                vss.XWritePrvg = s.XWritePrvg;
                vss.XCurrent = s.XCurrent;
                vss.XStatus = s.XStatus;
                if (s.Chapter != null)
                    vss.Chapter = s.Chapter;
                else
                    vss.Chapter = "";
                if (s.ChName != null)
                    vss.ChName = s.ChName;
                else
                    vss.ChName = "";
                if (s.ChapterContent != null)
                    vss.ChapterContent = s.ChapterContent;
                else
                    vss.ChapterContent = "";
                if (s.ChPictureFile != null)
                    vss.ChPictureFile = s.ChPictureFile;
                else
                    vss.ChPictureFile = "";
                if (s.ChVideoFile != null)
                    vss.ChVideoFile = s.ChVideoFile;
                else
                    vss.ChVideoFile = "";

                // Each node's own sections and summaries are converted too, so every level under
                // each chapter is copied.
                vss.aDrugUsageSection = DGDrugUsageSection_M2VMList(s.aDrugUsageSection);
                vss.aDrugUsageSummary = DGDrugUsageSummary_M2VMList(s.aDrugUsageSummary);

                vs.Add(vss);

                // Moving to next is the only way forward; the loop ends when next is null or the
                // following node fails the IDX test.
                s = s.next;
            }

            return vs;
        }

        /// <summary>
        /// Turns a view collection into a model chain in the same order, each node made by VM2M and
        /// linked through next. Null or empty input returns null. Trace for items A, B, C: A
        /// becomes HEAD and TAIL, B is set as A.next and becomes TAIL, C is set as B.next, and A is
        /// returned.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsageChapter DrugUsageChapter_VM2MList(ObservableCollection<XDGDrugUsageChapter> aList)
        {
            // Count 0 returns null, not a blank model, which is what the child converters store
            // for empty child lists.
            if (aList == null || aList.Count <= 0)
                return null;

            Com.Torvilio.Usage.DGDrugUsageChapter HEAD = null;
            Com.Torvilio.Usage.DGDrugUsageChapter TAIL = null;

            foreach (XDGDrugUsageChapter aTable in aList)
            {
                Com.Torvilio.Usage.DGDrugUsageChapter p = DGDrugUsageChapter_VM2M(aTable);
                // TAIL is null only on the first pass, which is exactly when HEAD must be set.
                if (TAIL == null)
                    HEAD = p;
                else
                    TAIL.next = p;
                // TAIL always names the last linked node, so each append is one step no matter how
                // long the chain is.
                TAIL = p;
            }
            return HEAD;

        }
        #endregion

        #region DGDrugUsageSection

        /// <summary>
        /// Section insert round trip: VM2M stamps defaults and converts prescription groups,
        /// classes and case types into chains, the model adds itself, and M2VM returns a new view
        /// object from the model's state afterwards.
        /// </summary>
        public static XDGDrugUsageSection XDGDrugUsageSection_AddDB(string connectStr, XDGDrugUsageSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            // Conversion reaches three child kinds, each one level deeper into prescriptions,
            // drugs or cases, so the subtree handed to AddDB can be large.
            Com.Torvilio.Usage.DGDrugUsageSection vs = DGDrugUsageSection_VM2M(s);
            vs.AddDB(connectStr, fChild, fCheckName);
            return DGDrugUsageSection_M2VM(vs);
        }

        /// <summary>
        /// Section update: s must carry the IDX of the row to update, because IDX is copied into
        /// the model unchanged before EditDB.
        /// </summary>
        public static XDGDrugUsageSection XDGDrugUsageSection_EditDB(string connectStr, XDGDrugUsageSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageSection vs = DGDrugUsageSection_VM2M(s);
            vs.EditDB(connectStr, fChild, fCheckName);
            return DGDrugUsageSection_M2VM(vs);
        }

        /// <summary>
        /// Returns the model's DeleteDB result for the converted section; no view object is
        /// rebuilt.
        /// </summary>
        public static int XDGDrugUsageSection_DeleteDB(string connectStr, XDGDrugUsageSection s, bool fChild, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSection vs = DGDrugUsageSection_VM2M(s);

            return vs.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Single section by iID; the result goes through M2VM with no IDX test, unlike the
        /// collection readers.
        /// </summary>
        public static XDGDrugUsageSection XDGDrugUsageSection_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSection vs = new Com.Torvilio.Usage.DGDrugUsageSection();

            vs.GetDB(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsageSection_M2VM(vs);
        }


        /// <summary>
        /// Section chain loaded by IDX and returned through the IDX-positive walk, so a head with
        /// IDX 0 gives an empty collection and a null model gives null.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSection> XDGDrugUsageSection_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSection vs = new Com.Torvilio.Usage.DGDrugUsageSection();

            vs.GetDBx(connectStr, IDX, cLevel, maxLevel);

            return DGDrugUsageSection_M2VMList(vs);
        }

        /// <summary>
        /// Sections under parent id iPar, as a collection in the order the model chain holds them.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSection> XDGDrugUsageSection_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSection vs = new Com.Torvilio.Usage.DGDrugUsageSection();

            vs.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsageSection_M2VMList(vs);
        }

        /// <summary>
        /// Section query builder with the same switches as the chapter version: negative ints and
        /// an empty XOwner skip a clause, and XCurrent is always tested.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSection> XDGDrugUsageSection_ListDB
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSection vs = new Com.Torvilio.Usage.DGDrugUsageSection();

            // Only the table name differs from the chapter query; the clause grammar relies on the
            // closing XCurrent test.
            string myQuery = "SELECT * from DrugUsageSection WHERE ";

            // Doubling quotes keeps XOwner inside the LIKE literal; wildcard characters in it
            // still match patterns.
            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // Example: iSource -1, iParent 12, iStatus -1, iCurrent 1 gives SELECT * from
            // DrugUsageSection WHERE  XParent_IDX = 12 AND  XCurrent = 1.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageSection_M2VMList(vs);
        }

        /// <summary>
        /// Caller-written section query sent to the model unchanged.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSection> XDGDrugUsageSection_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSection vs = new Com.Torvilio.Usage.DGDrugUsageSection();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageSection_M2VMList(vs);
        }
        /// <summary>
        /// Section lookup by name value sValue with iSource and iParent forwarded to the model.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSection> XDGDrugUsageSection_FindByName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSection vs = new Com.Torvilio.Usage.DGDrugUsageSection();

            vs.FindByName(connectStr, sValue, iSource, iParent);

            return DGDrugUsageSection_M2VMList(vs);
        }

        /// <summary>
        /// Header-only load of one section by iID, converted without an IDX test.
        /// </summary>
        public static XDGDrugUsageSection XDGDrugUsageSection_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSection vs = new Com.Torvilio.Usage.DGDrugUsageSection();

            vs.GetDBHead(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsageSection_M2VM(vs);
        }

        /// <summary>
        /// Header-only load of the sections under iPar, converted by the IDX-positive walk.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSection> XDGDrugUsageSection_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSection vs = new Com.Torvilio.Usage.DGDrugUsageSection();

            vs.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsageSection_M2VMList(vs);
        }

        /// <summary>
        /// Section header column list; it must match the literal in XDGDrugUsageSection_ListDBHead.
        /// </summary>
        public static string XDGDrugUsageSection_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;

            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
        }

        /// <summary>
        /// Header-only section listing with the ListDB filter rules, run through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSection> XDGDrugUsageSection_ListDBHead
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel,
            int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageSection vs = new Com.Torvilio.Usage.DGDrugUsageSection();

            // Same column list as XDGDrugUsageSection_GetDBHeadFields, followed by the section
            // table name.
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name from DrugUsageSection WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // As in the other builders, this unconditional clause is what makes every earlier
            // trailing AND valid.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageSection_M2VMList(vs);
        }

        /// <summary>
        /// Forwards sFilter to the section header loader unchanged.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSection> XDGDrugUsageSection_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageSection vs = new Com.Torvilio.Usage.DGDrugUsageSection();

            vs.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

            return DGDrugUsageSection_M2VMList(vs);

        }
        /// <summary>
        /// Filtered section header load, with IsDistinct and nMax passed through untouched.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSection> XDGDrugUsageSection_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageSection vs = new Com.Torvilio.Usage.DGDrugUsageSection();

            vs.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

            return DGDrugUsageSection_M2VMList(vs);

        }

        /// <summary>
        /// Runs sQuery through the model's GetDBHeadbySqlX loader, which is distinct from
        /// GetDBHeadbySql below.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSection> XDGDrugUsageSection_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageSection vs = new Com.Torvilio.Usage.DGDrugUsageSection();

            vs.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

            return DGDrugUsageSection_M2VMList(vs);

        }


        /// <summary>
        /// Header load from a caller-written section query.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSection> XDGDrugUsageSection_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageSection vs = new Com.Torvilio.Usage.DGDrugUsageSection();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageSection_M2VMList(vs);

        }

        /// <summary>
        /// Builds a section model: header fields copied, content strings null-to-empty, and three
        /// child collections turned into chains. A null XCreateTime first stamps s with the current
        /// time and the fixed defaults 2, 6, 1, 2.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsageSection DGDrugUsageSection_VM2M(XDGDrugUsageSection s)
        {
            Com.Torvilio.Usage.DGDrugUsageSection vs = new Com.Torvilio.Usage.DGDrugUsageSection();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            // The null test is on s itself, so a section created by the view gets stamped here
            // even when its parent chapter already has a time.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            // Section, SeName, SectionContent and the two file names all follow the null-to-empty
            // rule.
            if (s.Section != null)
                vs.Section = s.Section;
            else
                vs.Section = "";
            if (s.SeName != null)
                vs.SeName = s.SeName;
            else
                vs.SeName = "";
            if (s.SectionContent != null)
                vs.SectionContent = s.SectionContent;
            else
                vs.SectionContent = "";
            if (s.SePictureFile != null)
                vs.SePictureFile = s.SePictureFile;
            else
                vs.SePictureFile = "";
            if (s.SeVideoFile != null)
                vs.SeVideoFile = s.SeVideoFile;
            else
                vs.SeVideoFile = "";

            // Each child list goes through its own collection-to-chain converter, which returns
            // null for a null or empty collection.
            vs.aDrugUsagePrescripGrp = DGDrugUsagePrescripGrp_VM2MList(s.aDrugUsagePrescripGrp);
            vs.aDrugUsageClass = DGDrugUsageClass_VM2MList(s.aDrugUsageClass);
            // Case types are the third child kind; their converter in turn converts each case
            // type's cases.
            vs.aDrugUsageCaseType = DGDrugUsageCaseType_VM2MList(s.aDrugUsageCaseType);

            return vs;
        }

        /// <summary>
        /// Section model to view object, converting the three child chains into collections; next
        /// is not followed, so only this section is returned.
        /// </summary>
        public static XDGDrugUsageSection DGDrugUsageSection_M2VM(Com.Torvilio.Usage.DGDrugUsageSection s)
        {
            XDGDrugUsageSection vs = new XDGDrugUsageSection();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            if (s.Section != null)
                vs.Section = s.Section;
            else
                vs.Section = "";
            if (s.SeName != null)
                vs.SeName = s.SeName;
            else
                vs.SeName = "";
            if (s.SectionContent != null)
                vs.SectionContent = s.SectionContent;
            else
                vs.SectionContent = "";
            if (s.SePictureFile != null)
                vs.SePictureFile = s.SePictureFile;
            else
                vs.SePictureFile = "";
            if (s.SeVideoFile != null)
                vs.SeVideoFile = s.SeVideoFile;
            else
                vs.SeVideoFile = "";

            // Child chains become collections by the IDX-positive walk; a null chain stays null.
            vs.aDrugUsagePrescripGrp = DGDrugUsagePrescripGrp_M2VMList(s.aDrugUsagePrescripGrp);
            vs.aDrugUsageClass = DGDrugUsageClass_M2VMList(s.aDrugUsageClass);
            vs.aDrugUsageCaseType = DGDrugUsageCaseType_M2VMList(s.aDrugUsageCaseType);

            return vs;
        }

        /// <summary>
        /// Section chain to collection: one view object per node until null or a node with IDX 0 or
        /// below; null input returns null.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSection> DGDrugUsageSection_M2VMList(Com.Torvilio.Usage.DGDrugUsageSection s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGDrugUsageSection> vs = new ObservableCollection<XDGDrugUsageSection>();

            // The IDX test ends the walk at a blank node, so an empty receiver yields an empty
            // collection.
            while (s != null && s.IDX > 0)
            {
                XDGDrugUsageSection vss = new XDGDrugUsageSection();
                vss.IDX = s.IDX;
                vss.XSource_IDX = s.XSource_IDX;
                vss.XParent_IDX = s.XParent_IDX;
                vss.XParent_TBL = s.XParent_TBL;
                vss.XParent_OBJ = s.XParent_OBJ;
                vss.XCreateTime = s.XCreateTime;
                vss.XTime = s.XTime;
                vss.XOwner = s.XOwner;
                vss.XReadPrvg = s.XReadPrvg;
                vss.XWritePrvg = s.XWritePrvg;
                vss.XCurrent = s.XCurrent;
                vss.XStatus = s.XStatus;
                if (s.Section != null)
                    vss.Section = s.Section;
                else
                    vss.Section = "";
                if (s.SeName != null)
                    vss.SeName = s.SeName;
                else
                    vss.SeName = "";
                if (s.SectionContent != null)
                    vss.SectionContent = s.SectionContent;
                else
                    vss.SectionContent = "";
                if (s.SePictureFile != null)
                    vss.SePictureFile = s.SePictureFile;
                else
                    vss.SePictureFile = "";
                if (s.SeVideoFile != null)
                    vss.SeVideoFile = s.SeVideoFile;
                else
                    vss.SeVideoFile = "";

                // Each section's three child chains are converted as well, so the full subtree
                // under every section is copied.
                vss.aDrugUsagePrescripGrp = DGDrugUsagePrescripGrp_M2VMList(s.aDrugUsagePrescripGrp);
                vss.aDrugUsageClass = DGDrugUsageClass_M2VMList(s.aDrugUsageClass);
                vss.aDrugUsageCaseType = DGDrugUsageCaseType_M2VMList(s.aDrugUsageCaseType);

                vs.Add(vss);

                s = s.next;
            }

            return vs;
        }

        /// <summary>
        /// Section collection to chain in the same order; null or empty input returns null.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsageSection DGDrugUsageSection_VM2MList(ObservableCollection<XDGDrugUsageSection> aList)
        {
            // Returning null for an empty collection means a section with no children hands the
            // model null chains, not blank nodes.
            if (aList == null || aList.Count <= 0)
                return null;

            Com.Torvilio.Usage.DGDrugUsageSection HEAD = null;
            Com.Torvilio.Usage.DGDrugUsageSection TAIL = null;

            // Each item goes through DGDrugUsageSection_VM2M, so defaults are stamped on every
            // unstamped section and on its children.
            foreach (XDGDrugUsageSection aTable in aList)
            {
                Com.Torvilio.Usage.DGDrugUsageSection p = DGDrugUsageSection_VM2M(aTable);
                if (TAIL == null)
                    HEAD = p;
                else
                    TAIL.next = p;
                TAIL = p;
            }
            return HEAD;

        }
        #endregion

        #region DGDrugUsagePrescripGrp

        /// <summary>
        /// Prescription-group insert round trip; the conversion also turns the group's
        /// prescriptions into a chain for the model to add.
        /// </summary>
        public static XDGDrugUsagePrescripGrp XDGDrugUsagePrescripGrp_AddDB(string connectStr, XDGDrugUsagePrescripGrp s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = DGDrugUsagePrescripGrp_VM2M(s);
            vs.AddDB(connectStr, fChild, fCheckName);
            return DGDrugUsagePrescripGrp_M2VM(vs);
        }

        /// <summary>
        /// Prescription-group update through the model's EditDB, with the updated state returned as
        /// a new view object.
        /// </summary>
        public static XDGDrugUsagePrescripGrp XDGDrugUsagePrescripGrp_EditDB(string connectStr, XDGDrugUsagePrescripGrp s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = DGDrugUsagePrescripGrp_VM2M(s);
            vs.EditDB(connectStr, fChild, fCheckName);
            return DGDrugUsagePrescripGrp_M2VM(vs);
        }

        /// <summary>
        /// Returns the model's DeleteDB result for the converted group.
        /// </summary>
        public static int XDGDrugUsagePrescripGrp_DeleteDB(string connectStr, XDGDrugUsagePrescripGrp s, bool fChild, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = DGDrugUsagePrescripGrp_VM2M(s);

            return vs.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// One prescription group by iID, converted by M2VM with no IDX test.
        /// </summary>
        public static XDGDrugUsagePrescripGrp XDGDrugUsagePrescripGrp_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = new Com.Torvilio.Usage.DGDrugUsagePrescripGrp();

            vs.GetDB(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsagePrescripGrp_M2VM(vs);
        }


        /// <summary>
        /// Prescription-group chain loaded by IDX and converted while IDX is positive.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescripGrp> XDGDrugUsagePrescripGrp_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = new Com.Torvilio.Usage.DGDrugUsagePrescripGrp();

            vs.GetDBx(connectStr, IDX, cLevel, maxLevel);

            return DGDrugUsagePrescripGrp_M2VMList(vs);
        }

        /// <summary>
        /// Prescription groups under parent iPar, returned as a collection.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescripGrp> XDGDrugUsagePrescripGrp_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = new Com.Torvilio.Usage.DGDrugUsagePrescripGrp();

            vs.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsagePrescripGrp_M2VMList(vs);
        }

        /// <summary>
        /// Prescription-group query builder with the shared rules: negative ints and an empty
        /// XOwner skip a clause, and XCurrent always closes the WHERE.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescripGrp> XDGDrugUsagePrescripGrp_ListDB
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = new Com.Torvilio.Usage.DGDrugUsagePrescripGrp();

            // Same grammar as the other builders; only the table name changes.
            string myQuery = "SELECT * from DrugUsagePrescripGrp WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // Example: XOwner empty, iSource 0, iParent -1, iStatus -1, iCurrent 1 gives ... WHERE
            // XSource_IDX = 0 AND  XCurrent = 1, showing that 0 is a live filter.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsagePrescripGrp_M2VMList(vs);
        }

        /// <summary>
        /// Caller-written prescription-group query sent to the model unchanged.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescripGrp> XDGDrugUsagePrescripGrp_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = new Com.Torvilio.Usage.DGDrugUsagePrescripGrp();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsagePrescripGrp_M2VMList(vs);
        }
        /// <summary>
        /// Name lookup for prescription groups takes only iSource besides sValue; there is no
        /// parent argument, unlike the chapter and section versions.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescripGrp> XDGDrugUsagePrescripGrp_FindByName(string connectStr, string sValue, int iSource, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = new Com.Torvilio.Usage.DGDrugUsagePrescripGrp();

            // The model's FindByName here has a two-argument filter shape, so this call cannot
            // carry a parent id.
            vs.FindByName(connectStr, sValue, iSource);

            return DGDrugUsagePrescripGrp_M2VMList(vs);
        }

        /// <summary>
        /// Header-only load of one prescription group by iID, converted without an IDX test.
        /// </summary>
        public static XDGDrugUsagePrescripGrp XDGDrugUsagePrescripGrp_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = new Com.Torvilio.Usage.DGDrugUsagePrescripGrp();

            vs.GetDBHead(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsagePrescripGrp_M2VM(vs);
        }

        /// <summary>
        /// Header-only load of the groups under iPar.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescripGrp> XDGDrugUsagePrescripGrp_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = new Com.Torvilio.Usage.DGDrugUsagePrescripGrp();

            vs.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsagePrescripGrp_M2VMList(vs);
        }

        /// <summary>
        /// Prescription-group header column list; it must match the literal in
        /// XDGDrugUsagePrescripGrp_ListDBHead.
        /// </summary>
        public static string XDGDrugUsagePrescripGrp_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;

            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
        }

        /// <summary>
        /// Header-only prescription-group listing under the ListDB filter rules.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescripGrp> XDGDrugUsagePrescripGrp_ListDBHead
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel,
            int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = new Com.Torvilio.Usage.DGDrugUsagePrescripGrp();

            // Same column list as XDGDrugUsagePrescripGrp_GetDBHeadFields.
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name from DrugUsagePrescripGrp WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // The closing XCurrent clause, always present, makes each trailing AND above valid.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsagePrescripGrp_M2VMList(vs);
        }

        /// <summary>
        /// Forwards sFilter to the prescription-group header loader unchanged.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescripGrp> XDGDrugUsagePrescripGrp_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = new Com.Torvilio.Usage.DGDrugUsagePrescripGrp();

            vs.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

            return DGDrugUsagePrescripGrp_M2VMList(vs);

        }
        /// <summary>
        /// Filtered prescription-group header load with IsDistinct and nMax passed through.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescripGrp> XDGDrugUsagePrescripGrp_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = new Com.Torvilio.Usage.DGDrugUsagePrescripGrp();

            vs.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

            return DGDrugUsagePrescripGrp_M2VMList(vs);

        }

        /// <summary>
        /// Prescription-group header load through the model's GetDBHeadbySqlX loader.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescripGrp> XDGDrugUsagePrescripGrp_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = new Com.Torvilio.Usage.DGDrugUsagePrescripGrp();

            vs.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

            return DGDrugUsagePrescripGrp_M2VMList(vs);

        }


        /// <summary>
        /// Header load from a caller-written prescription-group query.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescripGrp> XDGDrugUsagePrescripGrp_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = new Com.Torvilio.Usage.DGDrugUsagePrescripGrp();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsagePrescripGrp_M2VMList(vs);

        }

        /// <summary>
        /// Builds a prescription-group model: header fields copied, four content strings
        /// null-to-empty, and the prescriptions converted into a chain. A null XCreateTime stamps s
        /// with the current time and the fixed defaults first.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsagePrescripGrp DGDrugUsagePrescripGrp_VM2M(XDGDrugUsagePrescripGrp s)
        {
            Com.Torvilio.Usage.DGDrugUsagePrescripGrp vs = new Com.Torvilio.Usage.DGDrugUsagePrescripGrp();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            // Stamping writes onto s, so the view object passed in carries the same time and
            // defaults the model receives.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            // GpName, PrescripPoint and both file names follow the null-to-empty rule.
            if (s.GpName != null)
                vs.GpName = s.GpName;
            else
                vs.GpName = "";
            if (s.PrescripPoint != null)
                vs.PrescripPoint = s.PrescripPoint;
            else
                vs.PrescripPoint = "";
            if (s.GpPictureFile != null)
                vs.GpPictureFile = s.GpPictureFile;
            else
                vs.GpPictureFile = "";
            if (s.GpVideoFile != null)
                vs.GpVideoFile = s.GpVideoFile;
            else
                vs.GpVideoFile = "";

            // The argument is a view collection, so overload resolution picks the
            // DGDrugUsagePrescrip_VM2MList that builds a model chain.
            vs.aDrugUsagePrescrip = DGDrugUsagePrescrip_VM2MList(s.aDrugUsagePrescrip);

            return vs;
        }

        /// <summary>
        /// Prescription-group model to view object; next is not followed, so only this group comes
        /// back.
        /// </summary>
        public static XDGDrugUsagePrescripGrp DGDrugUsagePrescripGrp_M2VM(Com.Torvilio.Usage.DGDrugUsagePrescripGrp s)
        {
            XDGDrugUsagePrescripGrp vs = new XDGDrugUsagePrescripGrp();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            if (s.GpName != null)
                vs.GpName = s.GpName;
            else
                vs.GpName = "";
            if (s.PrescripPoint != null)
                vs.PrescripPoint = s.PrescripPoint;
            else
                vs.PrescripPoint = "";
            if (s.GpPictureFile != null)
                vs.GpPictureFile = s.GpPictureFile;
            else
                vs.GpPictureFile = "";
            if (s.GpVideoFile != null)
                vs.GpVideoFile = s.GpVideoFile;
            else
                vs.GpVideoFile = "";

            // Here the argument is a model chain, so overload resolution picks the other
            // DGDrugUsagePrescrip_VM2MList, the one that walks a chain into a collection while IDX
            // is positive.
            vs.aDrugUsagePrescrip = DGDrugUsagePrescrip_VM2MList(s.aDrugUsagePrescrip);

            return vs;
        }

        /// <summary>
        /// Prescription-group chain to collection, stopping at null or at a node with IDX 0 or
        /// below; null input returns null.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescripGrp> DGDrugUsagePrescripGrp_M2VMList(Com.Torvilio.Usage.DGDrugUsagePrescripGrp s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGDrugUsagePrescripGrp> vs = new ObservableCollection<XDGDrugUsagePrescripGrp>();

            // The IDX test turns a blank receiver into an empty collection.
            while (s != null && s.IDX > 0)
            {
                XDGDrugUsagePrescripGrp vss = new XDGDrugUsagePrescripGrp();
                vss.IDX = s.IDX;
                vss.XSource_IDX = s.XSource_IDX;
                vss.XParent_IDX = s.XParent_IDX;
                vss.XParent_TBL = s.XParent_TBL;
                vss.XParent_OBJ = s.XParent_OBJ;
                vss.XCreateTime = s.XCreateTime;
                vss.XTime = s.XTime;
                vss.XOwner = s.XOwner;
                vss.XReadPrvg = s.XReadPrvg;
                vss.XWritePrvg = s.XWritePrvg;
                vss.XCurrent = s.XCurrent;
                vss.XStatus = s.XStatus;
                if (s.GpName != null)
                    vss.GpName = s.GpName;
                else
                    vss.GpName = "";
                if (s.PrescripPoint != null)
                    vss.PrescripPoint = s.PrescripPoint;
                else
                    vss.PrescripPoint = "";
                if (s.GpPictureFile != null)
                    vss.GpPictureFile = s.GpPictureFile;
                else
                    vss.GpPictureFile = "";
                if (s.GpVideoFile != null)
                    vss.GpVideoFile = s.GpVideoFile;
                else
                    vss.GpVideoFile = "";

                // The model-chain argument again selects the chain-to-collection overload of
                // DGDrugUsagePrescrip_VM2MList, so each group's prescriptions are copied.
                vss.aDrugUsagePrescrip = DGDrugUsagePrescrip_VM2MList(s.aDrugUsagePrescrip);

                vs.Add(vss);

                s = s.next;
            }

            return vs;
        }

        /// <summary>
        /// Prescription-group collection to chain in the same order; null or empty input returns
        /// null.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsagePrescripGrp DGDrugUsagePrescripGrp_VM2MList(ObservableCollection<XDGDrugUsagePrescripGrp> aList)
        {
            // An empty collection gives null, which is what DGDrugUsageSection_VM2M stores when a
            // section has no groups.
            if (aList == null || aList.Count <= 0)
                return null;

            Com.Torvilio.Usage.DGDrugUsagePrescripGrp HEAD = null;
            Com.Torvilio.Usage.DGDrugUsagePrescripGrp TAIL = null;

            foreach (XDGDrugUsagePrescripGrp aTable in aList)
            {
                Com.Torvilio.Usage.DGDrugUsagePrescripGrp p = DGDrugUsagePrescripGrp_VM2M(aTable);
                // TAIL is null only for the first item, which then becomes the returned head.
                if (TAIL == null)
                    HEAD = p;
                else
                    TAIL.next = p;
                TAIL = p;
            }
            return HEAD;

        }
        #endregion

        #region DGDrugUsagePrescrip

        /// <summary>
        /// Prescription insert round trip; prescriptions have no child lists, so only the record
        /// itself reaches the model.
        /// </summary>
        public static XDGDrugUsagePrescrip XDGDrugUsagePrescrip_AddDB(string connectStr, XDGDrugUsagePrescrip s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = DGDrugUsagePrescrip_VM2M(s);
            vs.AddDB(connectStr, fChild, fCheckName);
            return DGDrugUsagePrescrip_M2VM(vs);
        }

        /// <summary>
        /// Prescription update through the model's EditDB, returning a new view object built
        /// afterwards.
        /// </summary>
        public static XDGDrugUsagePrescrip XDGDrugUsagePrescrip_EditDB(string connectStr, XDGDrugUsagePrescrip s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = DGDrugUsagePrescrip_VM2M(s);
            vs.EditDB(connectStr, fChild, fCheckName);
            return DGDrugUsagePrescrip_M2VM(vs);
        }

        /// <summary>
        /// Returns the model's DeleteDB result for the converted prescription.
        /// </summary>
        public static int XDGDrugUsagePrescrip_DeleteDB(string connectStr, XDGDrugUsagePrescrip s, bool fChild, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = DGDrugUsagePrescrip_VM2M(s);

            return vs.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// One prescription by iID, converted by M2VM without an IDX test.
        /// </summary>
        public static XDGDrugUsagePrescrip XDGDrugUsagePrescrip_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = new Com.Torvilio.Usage.DGDrugUsagePrescrip();

            vs.GetDB(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsagePrescrip_M2VM(vs);
        }


        /// <summary>
        /// Prescription chain loaded by IDX.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescrip> XDGDrugUsagePrescrip_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = new Com.Torvilio.Usage.DGDrugUsagePrescrip();

            vs.GetDBx(connectStr, IDX, cLevel, maxLevel);

            // The model argument selects the DGDrugUsagePrescrip_VM2MList overload that walks a
            // chain into a collection, which plays the role M2VMList plays in the other regions.
            return DGDrugUsagePrescrip_VM2MList(vs);
        }

        /// <summary>
        /// Prescriptions under parent iPar.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescrip> XDGDrugUsagePrescrip_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = new Com.Torvilio.Usage.DGDrugUsagePrescrip();

            vs.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

            // Same overload choice as in GetDBx: a model argument yields a collection.
            return DGDrugUsagePrescrip_VM2MList(vs);
        }

        /// <summary>
        /// Prescription query builder with the shared filter rules; negative ints and an empty
        /// XOwner switch clauses off.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescrip> XDGDrugUsagePrescrip_ListDB
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = new Com.Torvilio.Usage.DGDrugUsagePrescrip();

            // Table name is the only difference from the other builders.
            string myQuery = "SELECT * from DrugUsagePrescrip WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // Always appended, so the statement never ends in a dangling AND.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            // The chain produced by the SQL loader converts through the chain-to-collection
            // overload.
            return DGDrugUsagePrescrip_VM2MList(vs);
        }

        /// <summary>
        /// Caller-written prescription query, unchanged on its way to the model.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescrip> XDGDrugUsagePrescrip_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = new Com.Torvilio.Usage.DGDrugUsagePrescrip();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsagePrescrip_VM2MList(vs);
        }
        /// <summary>
        /// Prescription lookup takes only sValue; no source or parent narrowing is passed to the
        /// model.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescrip> XDGDrugUsagePrescrip_FindByName(string connectStr, string sValue, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = new Com.Torvilio.Usage.DGDrugUsagePrescrip();

            // The model's FindByName has a one-argument filter shape here.
            vs.FindByName(connectStr, sValue);

            return DGDrugUsagePrescrip_VM2MList(vs);
        }

        /// <summary>
        /// Header-only load of one prescription by iID, converted without an IDX test.
        /// </summary>
        public static XDGDrugUsagePrescrip XDGDrugUsagePrescrip_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = new Com.Torvilio.Usage.DGDrugUsagePrescrip();

            vs.GetDBHead(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsagePrescrip_M2VM(vs);
        }

        /// <summary>
        /// Header-only load of the prescriptions under iPar.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescrip> XDGDrugUsagePrescrip_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = new Com.Torvilio.Usage.DGDrugUsagePrescrip();

            vs.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsagePrescrip_VM2MList(vs);
        }

        /// <summary>
        /// Prescription header column list; it must match the literal in
        /// XDGDrugUsagePrescrip_ListDBHead.
        /// </summary>
        public static string XDGDrugUsagePrescrip_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;

            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
        }

        /// <summary>
        /// Header-only prescription listing under the ListDB filter rules.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescrip> XDGDrugUsagePrescrip_ListDBHead
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel,
            int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = new Com.Torvilio.Usage.DGDrugUsagePrescrip();

            // Same column list as XDGDrugUsagePrescrip_GetDBHeadFields.
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name from DrugUsagePrescrip WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // Example: XOwner empty, every int -1 except iCurrent 1 gives ... from
            // DrugUsagePrescrip WHERE  XCurrent = 1.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsagePrescrip_VM2MList(vs);
        }

        /// <summary>
        /// Forwards sFilter to the prescription header loader unchanged.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescrip> XDGDrugUsagePrescrip_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = new Com.Torvilio.Usage.DGDrugUsagePrescrip();

            vs.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

            return DGDrugUsagePrescrip_VM2MList(vs);

        }
        /// <summary>
        /// Filtered prescription header load with IsDistinct and nMax passed through.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescrip> XDGDrugUsagePrescrip_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = new Com.Torvilio.Usage.DGDrugUsagePrescrip();

            vs.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

            return DGDrugUsagePrescrip_VM2MList(vs);

        }

        /// <summary>
        /// Prescription header load through the model's GetDBHeadbySqlX loader.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescrip> XDGDrugUsagePrescrip_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = new Com.Torvilio.Usage.DGDrugUsagePrescrip();

            vs.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

            return DGDrugUsagePrescrip_VM2MList(vs);

        }


        /// <summary>
        /// Header load from a caller-written prescription query.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescrip> XDGDrugUsagePrescrip_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = new Com.Torvilio.Usage.DGDrugUsagePrescrip();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsagePrescrip_VM2MList(vs);

        }

        /// <summary>
        /// Builds a prescription model: header fields copied and four content strings
        /// null-to-empty. There is no child list, so this is where VM2M recursion stops on the
        /// prescription-group branch.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsagePrescrip DGDrugUsagePrescrip_VM2M(XDGDrugUsagePrescrip s)
        {
            Com.Torvilio.Usage.DGDrugUsagePrescrip vs = new Com.Torvilio.Usage.DGDrugUsagePrescrip();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            // A null XCreateTime stamps s with the current time and the fixed defaults before the
            // copy.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            // PrName, PrescripContent and both file names follow the null-to-empty rule.
            if (s.PrName != null)
                vs.PrName = s.PrName;
            else
                vs.PrName = "";
            if (s.PrescripContent != null)
                vs.PrescripContent = s.PrescripContent;
            else
                vs.PrescripContent = "";
            if (s.PrPictureFile != null)
                vs.PrPictureFile = s.PrPictureFile;
            else
                vs.PrPictureFile = "";
            if (s.PrVideoFile != null)
                vs.PrVideoFile = s.PrVideoFile;
            else
                vs.PrVideoFile = "";

            return vs;
        }

        /// <summary>
        /// Prescription model to view object; next is not followed.
        /// </summary>
        public static XDGDrugUsagePrescrip DGDrugUsagePrescrip_M2VM(Com.Torvilio.Usage.DGDrugUsagePrescrip s)
        {
            XDGDrugUsagePrescrip vs = new XDGDrugUsagePrescrip();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            if (s.PrName != null)
                vs.PrName = s.PrName;
            else
                vs.PrName = "";
            if (s.PrescripContent != null)
                vs.PrescripContent = s.PrescripContent;
            else
                vs.PrescripContent = "";
            if (s.PrPictureFile != null)
                vs.PrPictureFile = s.PrPictureFile;
            else
                vs.PrPictureFile = "";
            if (s.PrVideoFile != null)
                vs.PrVideoFile = s.PrVideoFile;
            else
                vs.PrVideoFile = "";

            return vs;
        }

        /// <summary>
        /// Despite the name, this overload takes a model chain and returns a view collection,
        /// walking next until null or a node with IDX 0 or below. Null input returns null. It is
        /// chosen over the same-named overload below by the type of its argument.
        /// </summary>
        public static ObservableCollection<XDGDrugUsagePrescrip> DGDrugUsagePrescrip_VM2MList(Com.Torvilio.Usage.DGDrugUsagePrescrip s)
        {
            // Null chain gives null, which DGDrugUsagePrescripGrp_M2VM stores for a group without
            // prescriptions.
            if (s == null)
                return null;
            ObservableCollection<XDGDrugUsagePrescrip> vs = new ObservableCollection<XDGDrugUsagePrescrip>();

            // The IDX test ends the walk at a blank node; example: IDX 3, 5, -1 gives two items.
            while (s != null && s.IDX > 0)
            {
                XDGDrugUsagePrescrip vss = new XDGDrugUsagePrescrip();
                vss.IDX = s.IDX;
                vss.XSource_IDX = s.XSource_IDX;
                vss.XParent_IDX = s.XParent_IDX;
                vss.XParent_TBL = s.XParent_TBL;
                vss.XParent_OBJ = s.XParent_OBJ;
                vss.XCreateTime = s.XCreateTime;
                vss.XTime = s.XTime;
                vss.XOwner = s.XOwner;
                vss.XReadPrvg = s.XReadPrvg;
                vss.XWritePrvg = s.XWritePrvg;
                vss.XCurrent = s.XCurrent;
                vss.XStatus = s.XStatus;
                if (s.PrName != null)
                    vss.PrName = s.PrName;
                else
                    vss.PrName = "";
                if (s.PrescripContent != null)
                    vss.PrescripContent = s.PrescripContent;
                else
                    vss.PrescripContent = "";
                if (s.PrPictureFile != null)
                    vss.PrPictureFile = s.PrPictureFile;
                else
                    vss.PrPictureFile = "";
                if (s.PrVideoFile != null)
                    vss.PrVideoFile = s.PrVideoFile;
                else
                    vss.PrVideoFile = "";

                // Each node adds one item, so item order matches chain order.
                vs.Add(vss);

                s = s.next;
            }

            return vs;
        }

        /// <summary>
        /// Same name, opposite direction: view collection to model chain in the same order, each
        /// node made by DGDrugUsagePrescrip_VM2M. Null or empty input returns null.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsagePrescrip DGDrugUsagePrescrip_VM2MList(ObservableCollection<XDGDrugUsagePrescrip> aList)
        {
            // Empty input returns null rather than a blank prescription node.
            if (aList == null || aList.Count <= 0)
                return null;

            Com.Torvilio.Usage.DGDrugUsagePrescrip HEAD = null;
            Com.Torvilio.Usage.DGDrugUsagePrescrip TAIL = null;

            // Each VM2M call stamps defaults on an unstamped prescription.
            foreach (XDGDrugUsagePrescrip aTable in aList)
            {
                Com.Torvilio.Usage.DGDrugUsagePrescrip p = DGDrugUsagePrescrip_VM2M(aTable);
                if (TAIL == null)
                    HEAD = p;
                else
                    TAIL.next = p;
                TAIL = p;
            }
            // HEAD is the first converted item; later items hang off it through next.
            return HEAD;

        }
        #endregion

        #region DGDrugUsageClass

        /// <summary>
        /// Class insert round trip; conversion also turns the class's drugs into a chain.
        /// </summary>
        public static XDGDrugUsageClass XDGDrugUsageClass_AddDB(string connectStr, XDGDrugUsageClass s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageClass vs = DGDrugUsageClass_VM2M(s);
            vs.AddDB(connectStr, fChild, fCheckName);
            return DGDrugUsageClass_M2VM(vs);
        }

        /// <summary>
        /// Class update through the model's EditDB, returning a new view object built afterwards.
        /// </summary>
        public static XDGDrugUsageClass XDGDrugUsageClass_EditDB(string connectStr, XDGDrugUsageClass s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageClass vs = DGDrugUsageClass_VM2M(s);
            vs.EditDB(connectStr, fChild, fCheckName);
            return DGDrugUsageClass_M2VM(vs);
        }

        /// <summary>
        /// Returns the model's DeleteDB result for the converted class.
        /// </summary>
        public static int XDGDrugUsageClass_DeleteDB(string connectStr, XDGDrugUsageClass s, bool fChild, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageClass vs = DGDrugUsageClass_VM2M(s);

            return vs.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// One class by iID, converted by M2VM without an IDX test.
        /// </summary>
        public static XDGDrugUsageClass XDGDrugUsageClass_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageClass vs = new Com.Torvilio.Usage.DGDrugUsageClass();

            vs.GetDB(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsageClass_M2VM(vs);
        }


        /// <summary>
        /// Class chain loaded by IDX and converted while IDX is positive.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageClass> XDGDrugUsageClass_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageClass vs = new Com.Torvilio.Usage.DGDrugUsageClass();

            vs.GetDBx(connectStr, IDX, cLevel, maxLevel);

            return DGDrugUsageClass_M2VMList(vs);
        }

        /// <summary>
        /// Classes under parent iPar.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageClass> XDGDrugUsageClass_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageClass vs = new Com.Torvilio.Usage.DGDrugUsageClass();

            vs.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsageClass_M2VMList(vs);
        }

        /// <summary>
        /// Class query builder with the shared filter rules; XCurrent is compared on every call.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageClass> XDGDrugUsageClass_ListDB
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageClass vs = new Com.Torvilio.Usage.DGDrugUsageClass();

            // Table name is the only part specific to classes.
            string myQuery = "SELECT * from DrugUsageClass WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // Example: XOwner empty, iSource -1, iParent 4, iStatus 0, iCurrent 1 gives ... WHERE
            // XParent_IDX = 4 AND  XStatus = 0 AND  XCurrent = 1.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageClass_M2VMList(vs);
        }

        /// <summary>
        /// Caller-written class query sent to the model unchanged.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageClass> XDGDrugUsageClass_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageClass vs = new Com.Torvilio.Usage.DGDrugUsageClass();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageClass_M2VMList(vs);
        }
        /// <summary>
        /// Class lookup by sValue with iSource and iParent forwarded, the same shape as the chapter
        /// and section lookups.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageClass> XDGDrugUsageClass_FindByName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageClass vs = new Com.Torvilio.Usage.DGDrugUsageClass();

            vs.FindByName(connectStr, sValue, iSource, iParent);

            return DGDrugUsageClass_M2VMList(vs);
        }

        /// <summary>
        /// Header-only load of one class by iID.
        /// </summary>
        public static XDGDrugUsageClass XDGDrugUsageClass_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageClass vs = new Com.Torvilio.Usage.DGDrugUsageClass();

            vs.GetDBHead(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsageClass_M2VM(vs);
        }

        /// <summary>
        /// Header-only load of the classes under iPar.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageClass> XDGDrugUsageClass_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageClass vs = new Com.Torvilio.Usage.DGDrugUsageClass();

            vs.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsageClass_M2VMList(vs);
        }

        /// <summary>
        /// Class header column list; it must match the literal in XDGDrugUsageClass_ListDBHead.
        /// </summary>
        public static string XDGDrugUsageClass_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;

            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
        }

        /// <summary>
        /// Header-only class listing under the ListDB filter rules.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageClass> XDGDrugUsageClass_ListDBHead
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel,
            int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageClass vs = new Com.Torvilio.Usage.DGDrugUsageClass();

            // Same column list as XDGDrugUsageClass_GetDBHeadFields.
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name from DrugUsageClass WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // The closing XCurrent clause is always present, so each earlier AND has a right-hand
            // side.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageClass_M2VMList(vs);
        }

        /// <summary>
        /// Forwards sFilter to the class header loader unchanged.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageClass> XDGDrugUsageClass_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageClass vs = new Com.Torvilio.Usage.DGDrugUsageClass();

            vs.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

            return DGDrugUsageClass_M2VMList(vs);

        }
        /// <summary>
        /// Filtered class header load with IsDistinct and nMax passed through.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageClass> XDGDrugUsageClass_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageClass vs = new Com.Torvilio.Usage.DGDrugUsageClass();

            vs.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

            return DGDrugUsageClass_M2VMList(vs);

        }

        /// <summary>
        /// Class header load through the model's GetDBHeadbySqlX loader.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageClass> XDGDrugUsageClass_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageClass vs = new Com.Torvilio.Usage.DGDrugUsageClass();

            vs.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

            return DGDrugUsageClass_M2VMList(vs);

        }


        /// <summary>
        /// Header load from a caller-written class query.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageClass> XDGDrugUsageClass_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageClass vs = new Com.Torvilio.Usage.DGDrugUsageClass();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageClass_M2VMList(vs);

        }

        /// <summary>
        /// Builds a class model: header fields copied, six content strings null-to-empty, and the
        /// drugs converted into a chain. A null XCreateTime stamps s with the current time and the
        /// fixed defaults first.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsageClass DGDrugUsageClass_VM2M(XDGDrugUsageClass s)
        {
            Com.Torvilio.Usage.DGDrugUsageClass vs = new Com.Torvilio.Usage.DGDrugUsageClass();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            // Stamping happens on s, so the caller's object and the model agree on the stamped
            // values.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            // ClTag and ClName follow the null-to-empty rule like every other content string.
            if (s.ClTag != null)
                vs.ClTag = s.ClTag;
            else
                vs.ClTag = "";
            if (s.ClName != null)
                vs.ClName = s.ClName;
            else
                vs.ClName = "";
            // DrugList is a plain string field copied with the same rule; it is separate from the
            // aDrugUsageDrug child list converted below.
            if (s.DrugList != null)
                vs.DrugList = s.DrugList;
            else
                vs.DrugList = "";
            if (s.ClassContent != null)
                vs.ClassContent = s.ClassContent;
            else
                vs.ClassContent = "";
            if (s.ClPictureFile != null)
                vs.ClPictureFile = s.ClPictureFile;
            else
                vs.ClPictureFile = "";
            if (s.ClVideoFile != null)
                vs.ClVideoFile = s.ClVideoFile;
            else
                vs.ClVideoFile = "";

            // Drugs convert through DGDrugUsageDrug_VM2MList, which stamps and copies every drug.
            vs.aDrugUsageDrug = DGDrugUsageDrug_VM2MList(s.aDrugUsageDrug);

            return vs;
        }

        /// <summary>
        /// Class model to view object, converting its drug chain; next is not followed.
        /// </summary>
        public static XDGDrugUsageClass DGDrugUsageClass_M2VM(Com.Torvilio.Usage.DGDrugUsageClass s)
        {
            XDGDrugUsageClass vs = new XDGDrugUsageClass();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            if (s.ClTag != null)
                vs.ClTag = s.ClTag;
            else
                vs.ClTag = "";
            if (s.ClName != null)
                vs.ClName = s.ClName;
            else
                vs.ClName = "";
            if (s.DrugList != null)
                vs.DrugList = s.DrugList;
            else
                vs.DrugList = "";
            if (s.ClassContent != null)
                vs.ClassContent = s.ClassContent;
            else
                vs.ClassContent = "";
            if (s.ClPictureFile != null)
                vs.ClPictureFile = s.ClPictureFile;
            else
                vs.ClPictureFile = "";
            if (s.ClVideoFile != null)
                vs.ClVideoFile = s.ClVideoFile;
            else
                vs.ClVideoFile = "";

            // Drug chain becomes a collection by the IDX-positive walk, or stays null.
            vs.aDrugUsageDrug = DGDrugUsageDrug_M2VMList(s.aDrugUsageDrug);

            return vs;
        }

        /// <summary>
        /// Class chain to collection, stopping at null or at a node with IDX 0 or below; null input
        /// returns null.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageClass> DGDrugUsageClass_M2VMList(Com.Torvilio.Usage.DGDrugUsageClass s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGDrugUsageClass> vs = new ObservableCollection<XDGDrugUsageClass>();

            // A blank head yields an empty collection rather than null.
            while (s != null && s.IDX > 0)
            {
                XDGDrugUsageClass vss = new XDGDrugUsageClass();
                vss.IDX = s.IDX;
                vss.XSource_IDX = s.XSource_IDX;
                vss.XParent_IDX = s.XParent_IDX;
                vss.XParent_TBL = s.XParent_TBL;
                vss.XParent_OBJ = s.XParent_OBJ;
                vss.XCreateTime = s.XCreateTime;
                vss.XTime = s.XTime;
                vss.XOwner = s.XOwner;
                vss.XReadPrvg = s.XReadPrvg;
                vss.XWritePrvg = s.XWritePrvg;
                vss.XCurrent = s.XCurrent;
                vss.XStatus = s.XStatus;
                if (s.ClTag != null)
                    vss.ClTag = s.ClTag;
                else
                    vss.ClTag = "";
                if (s.ClName != null)
                    vss.ClName = s.ClName;
                else
                    vss.ClName = "";
                if (s.DrugList != null)
                    vss.DrugList = s.DrugList;
                else
                    vss.DrugList = "";
                if (s.ClassContent != null)
                    vss.ClassContent = s.ClassContent;
                else
                    vss.ClassContent = "";
                if (s.ClPictureFile != null)
                    vss.ClPictureFile = s.ClPictureFile;
                else
                    vss.ClPictureFile = "";
                if (s.ClVideoFile != null)
                    vss.ClVideoFile = s.ClVideoFile;
                else
                    vss.ClVideoFile = "";

                // Each class's drugs are converted too, so the returned classes carry full drug
                // lists.
                vss.aDrugUsageDrug = DGDrugUsageDrug_M2VMList(s.aDrugUsageDrug);

                vs.Add(vss);

                s = s.next;
            }

            return vs;
        }

        /// <summary>
        /// Class collection to chain in the same order; null or empty input returns null.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsageClass DGDrugUsageClass_VM2MList(ObservableCollection<XDGDrugUsageClass> aList)
        {
            // An empty collection gives null, the value DGDrugUsageSection_VM2M stores when a
            // section has no classes.
            if (aList == null || aList.Count <= 0)
                return null;

            Com.Torvilio.Usage.DGDrugUsageClass HEAD = null;
            Com.Torvilio.Usage.DGDrugUsageClass TAIL = null;

            foreach (XDGDrugUsageClass aTable in aList)
            {
                Com.Torvilio.Usage.DGDrugUsageClass p = DGDrugUsageClass_VM2M(aTable);
                if (TAIL == null)
                    HEAD = p;
                else
                    TAIL.next = p;
                TAIL = p;
            }
            return HEAD;

        }
        #endregion

        #region DGDrugUsageDrug

        /// <summary>
        /// Drug insert round trip; drugs have no child lists, so only the record reaches the model.
        /// </summary>
        public static XDGDrugUsageDrug XDGDrugUsageDrug_AddDB(string connectStr, XDGDrugUsageDrug s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageDrug vs = DGDrugUsageDrug_VM2M(s);
            vs.AddDB(connectStr, fChild, fCheckName);
            return DGDrugUsageDrug_M2VM(vs);
        }

        /// <summary>
        /// Drug update through the model's EditDB, returning a new view object built afterwards.
        /// </summary>
        public static XDGDrugUsageDrug XDGDrugUsageDrug_EditDB(string connectStr, XDGDrugUsageDrug s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageDrug vs = DGDrugUsageDrug_VM2M(s);
            vs.EditDB(connectStr, fChild, fCheckName);
            return DGDrugUsageDrug_M2VM(vs);
        }

        /// <summary>
        /// Returns the model's DeleteDB result for the converted drug.
        /// </summary>
        public static int XDGDrugUsageDrug_DeleteDB(string connectStr, XDGDrugUsageDrug s, bool fChild, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageDrug vs = DGDrugUsageDrug_VM2M(s);

            return vs.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// One drug by iID, converted by M2VM without an IDX test.
        /// </summary>
        public static XDGDrugUsageDrug XDGDrugUsageDrug_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageDrug vs = new Com.Torvilio.Usage.DGDrugUsageDrug();

            vs.GetDB(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsageDrug_M2VM(vs);
        }


        /// <summary>
        /// Drug chain loaded by IDX.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageDrug> XDGDrugUsageDrug_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageDrug vs = new Com.Torvilio.Usage.DGDrugUsageDrug();

            vs.GetDBx(connectStr, IDX, cLevel, maxLevel);

            return DGDrugUsageDrug_M2VMList(vs);
        }

        /// <summary>
        /// Drugs under parent iPar.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageDrug> XDGDrugUsageDrug_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageDrug vs = new Com.Torvilio.Usage.DGDrugUsageDrug();

            vs.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsageDrug_M2VMList(vs);
        }

        /// <summary>
        /// Drug query builder with the shared filter rules.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageDrug> XDGDrugUsageDrug_ListDB
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageDrug vs = new Com.Torvilio.Usage.DGDrugUsageDrug();

            // Table name is the only part specific to drugs.
            string myQuery = "SELECT * from DrugUsageDrug WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // Always appended, so even with every filter off the statement is complete: ... WHERE
            // XCurrent = 1 for iCurrent 1.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageDrug_M2VMList(vs);
        }

        /// <summary>
        /// Caller-written drug query sent to the model unchanged.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageDrug> XDGDrugUsageDrug_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageDrug vs = new Com.Torvilio.Usage.DGDrugUsageDrug();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageDrug_M2VMList(vs);
        }
        /// <summary>
        /// Drug lookup by the DgName value sValue, through the model's FindByDgName rather than
        /// FindByName; no source or parent narrowing is passed.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageDrug> XDGDrugUsageDrug_FindByDgName(string connectStr, string sValue, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageDrug vs = new Com.Torvilio.Usage.DGDrugUsageDrug();

            // The model method here is named for DgName, the drug's name field.
            vs.FindByDgName(connectStr, sValue);

            return DGDrugUsageDrug_M2VMList(vs);
        }

        /// <summary>
        /// Header-only load of one drug by iID.
        /// </summary>
        public static XDGDrugUsageDrug XDGDrugUsageDrug_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageDrug vs = new Com.Torvilio.Usage.DGDrugUsageDrug();

            vs.GetDBHead(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsageDrug_M2VM(vs);
        }

        /// <summary>
        /// Header-only load of the drugs under iPar.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageDrug> XDGDrugUsageDrug_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageDrug vs = new Com.Torvilio.Usage.DGDrugUsageDrug();

            vs.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsageDrug_M2VMList(vs);
        }

        /// <summary>
        /// Drug header column list; it ends with DgName where the other regions end with Name, and
        /// it must match the literal in XDGDrugUsageDrug_ListDBHead.
        /// </summary>
        public static string XDGDrugUsageDrug_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;

            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,DgName";
        }

        /// <summary>
        /// Header-only drug listing under the ListDB filter rules.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageDrug> XDGDrugUsageDrug_ListDBHead
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel,
            int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageDrug vs = new Com.Torvilio.Usage.DGDrugUsageDrug();

            // Same column list as XDGDrugUsageDrug_GetDBHeadFields, ending with DgName.
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,DgName from DrugUsageDrug WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // The closing XCurrent clause makes every trailing AND above valid.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageDrug_M2VMList(vs);
        }

        /// <summary>
        /// Forwards sFilter to the drug header loader unchanged.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageDrug> XDGDrugUsageDrug_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageDrug vs = new Com.Torvilio.Usage.DGDrugUsageDrug();

            vs.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

            return DGDrugUsageDrug_M2VMList(vs);

        }
        /// <summary>
        /// Filtered drug header load with IsDistinct and nMax passed through.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageDrug> XDGDrugUsageDrug_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageDrug vs = new Com.Torvilio.Usage.DGDrugUsageDrug();

            vs.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

            return DGDrugUsageDrug_M2VMList(vs);

        }

        /// <summary>
        /// Drug header load through the model's GetDBHeadbySqlX loader.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageDrug> XDGDrugUsageDrug_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageDrug vs = new Com.Torvilio.Usage.DGDrugUsageDrug();

            vs.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

            return DGDrugUsageDrug_M2VMList(vs);

        }


        /// <summary>
        /// Header load from a caller-written drug query.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageDrug> XDGDrugUsageDrug_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageDrug vs = new Com.Torvilio.Usage.DGDrugUsageDrug();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageDrug_M2VMList(vs);

        }

        /// <summary>
        /// Builds a drug model: header fields copied and eleven content strings null-to-empty.
        /// There is no child list, so this is where VM2M recursion stops on the class branch.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsageDrug DGDrugUsageDrug_VM2M(XDGDrugUsageDrug s)
        {
            Com.Torvilio.Usage.DGDrugUsageDrug vs = new Com.Torvilio.Usage.DGDrugUsageDrug();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            // A null XCreateTime stamps s with the current time and the fixed defaults before the
            // copy.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            // Every Dg text field, from the name through the descriptive fields to the file names,
            // follows the null-to-empty rule.
            if (s.DgName != null)
                vs.DgName = s.DgName;
            else
                vs.DgName = "";
            if (s.DgChar != null)
                vs.DgChar = s.DgChar;
            else
                vs.DgChar = "";
            if (s.DgOrgan != null)
                vs.DgOrgan = s.DgOrgan;
            else
                vs.DgOrgan = "";
            if (s.DgWork != null)
                vs.DgWork = s.DgWork;
            else
                vs.DgWork = "";
            if (s.DgUseAmount != null)
                vs.DgUseAmount = s.DgUseAmount;
            else
                vs.DgUseAmount = "";
            if (s.DgUseWarning != null)
                vs.DgUseWarning = s.DgUseWarning;
            else
                vs.DgUseWarning = "";
            if (s.DgUseExperience != null)
                vs.DgUseExperience = s.DgUseExperience;
            else
                vs.DgUseExperience = "";
            // DgUseAlias and DgOldBook are copied under the same rule; none of these strings is
            // trimmed or checked.
            if (s.DgUseAlias != null)
                vs.DgUseAlias = s.DgUseAlias;
            else
                vs.DgUseAlias = "";
            if (s.DgOldBook != null)
                vs.DgOldBook = s.DgOldBook;
            else
                vs.DgOldBook = "";
            if (s.DgPictureFile != null)
                vs.DgPictureFile = s.DgPictureFile;
            else
                vs.DgPictureFile = "";
            if (s.DgVideoFile != null)
                vs.DgVideoFile = s.DgVideoFile;
            else
                vs.DgVideoFile = "";

            return vs;
        }

        /// <summary>
        /// Drug model to view object; next is not followed.
        /// </summary>
        public static XDGDrugUsageDrug DGDrugUsageDrug_M2VM(Com.Torvilio.Usage.DGDrugUsageDrug s)
        {
            XDGDrugUsageDrug vs = new XDGDrugUsageDrug();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            if (s.DgName != null)
                vs.DgName = s.DgName;
            else
                vs.DgName = "";
            if (s.DgChar != null)
                vs.DgChar = s.DgChar;
            else
                vs.DgChar = "";
            if (s.DgOrgan != null)
                vs.DgOrgan = s.DgOrgan;
            else
                vs.DgOrgan = "";
            if (s.DgWork != null)
                vs.DgWork = s.DgWork;
            else
                vs.DgWork = "";
            if (s.DgUseAmount != null)
                vs.DgUseAmount = s.DgUseAmount;
            else
                vs.DgUseAmount = "";
            if (s.DgUseWarning != null)
                vs.DgUseWarning = s.DgUseWarning;
            else
                vs.DgUseWarning = "";
            if (s.DgUseExperience != null)
                vs.DgUseExperience = s.DgUseExperience;
            else
                vs.DgUseExperience = "";
            if (s.DgUseAlias != null)
                vs.DgUseAlias = s.DgUseAlias;
            else
                vs.DgUseAlias = "";
            if (s.DgOldBook != null)
                vs.DgOldBook = s.DgOldBook;
            else
                vs.DgOldBook = "";
            if (s.DgPictureFile != null)
                vs.DgPictureFile = s.DgPictureFile;
            else
                vs.DgPictureFile = "";
            if (s.DgVideoFile != null)
                vs.DgVideoFile = s.DgVideoFile;
            else
                vs.DgVideoFile = "";

            return vs;
        }

        /// <summary>
        /// Drug chain to collection, stopping at null or at a node with IDX 0 or below; null input
        /// returns null.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageDrug> DGDrugUsageDrug_M2VMList(Com.Torvilio.Usage.DGDrugUsageDrug s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGDrugUsageDrug> vs = new ObservableCollection<XDGDrugUsageDrug>();

            // The IDX test turns a blank receiver into an empty collection.
            while (s != null && s.IDX > 0)
            {
                XDGDrugUsageDrug vss = new XDGDrugUsageDrug();
                vss.IDX = s.IDX;
                vss.XSource_IDX = s.XSource_IDX;
                vss.XParent_IDX = s.XParent_IDX;
                vss.XParent_TBL = s.XParent_TBL;
                vss.XParent_OBJ = s.XParent_OBJ;
                vss.XCreateTime = s.XCreateTime;
                vss.XTime = s.XTime;
                vss.XOwner = s.XOwner;
                vss.XReadPrvg = s.XReadPrvg;
                vss.XWritePrvg = s.XWritePrvg;
                vss.XCurrent = s.XCurrent;
                vss.XStatus = s.XStatus;
                if (s.DgName != null)
                    vss.DgName = s.DgName;
                else
                    vss.DgName = "";
                if (s.DgChar != null)
                    vss.DgChar = s.DgChar;
                else
                    vss.DgChar = "";
                if (s.DgOrgan != null)
                    vss.DgOrgan = s.DgOrgan;
                else
                    vss.DgOrgan = "";
                if (s.DgWork != null)
                    vss.DgWork = s.DgWork;
                else
                    vss.DgWork = "";
                if (s.DgUseAmount != null)
                    vss.DgUseAmount = s.DgUseAmount;
                else
                    vss.DgUseAmount = "";
                if (s.DgUseWarning != null)
                    vss.DgUseWarning = s.DgUseWarning;
                else
                    vss.DgUseWarning = "";
                if (s.DgUseExperience != null)
                    vss.DgUseExperience = s.DgUseExperience;
                else
                    vss.DgUseExperience = "";
                if (s.DgUseAlias != null)
                    vss.DgUseAlias = s.DgUseAlias;
                else
                    vss.DgUseAlias = "";
                if (s.DgOldBook != null)
                    vss.DgOldBook = s.DgOldBook;
                else
                    vss.DgOldBook = "";
                if (s.DgPictureFile != null)
                    vss.DgPictureFile = s.DgPictureFile;
                else
                    vss.DgPictureFile = "";
                if (s.DgVideoFile != null)
                    vss.DgVideoFile = s.DgVideoFile;
                else
                    vss.DgVideoFile = "";

                // One item per node, in chain order.
                vs.Add(vss);

                s = s.next;
            }

            return vs;
        }

        /// <summary>
        /// Drug collection to chain in the same order; null or empty input returns null.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsageDrug DGDrugUsageDrug_VM2MList(ObservableCollection<XDGDrugUsageDrug> aList)
        {
            // An empty collection gives null, which DGDrugUsageClass_VM2M stores for a class
            // without drugs.
            if (aList == null || aList.Count <= 0)
                return null;

            Com.Torvilio.Usage.DGDrugUsageDrug HEAD = null;
            Com.Torvilio.Usage.DGDrugUsageDrug TAIL = null;

            foreach (XDGDrugUsageDrug aTable in aList)
            {
                Com.Torvilio.Usage.DGDrugUsageDrug p = DGDrugUsageDrug_VM2M(aTable);
                if (TAIL == null)
                    HEAD = p;
                else
                    TAIL.next = p;
                TAIL = p;
            }
            return HEAD;

        }
        #endregion

        #region DGDrugUsageCaseType

        /// <summary>
        /// Case-type insert round trip; conversion also turns the case type's cases into a chain.
        /// </summary>
        public static XDGDrugUsageCaseType XDGDrugUsageCaseType_AddDB(string connectStr, XDGDrugUsageCaseType s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageCaseType vs = DGDrugUsageCaseType_VM2M(s);
            vs.AddDB(connectStr, fChild, fCheckName);
            return DGDrugUsageCaseType_M2VM(vs);
        }

        /// <summary>
        /// Case-type update through the model's EditDB, returning a new view object built
        /// afterwards.
        /// </summary>
        public static XDGDrugUsageCaseType XDGDrugUsageCaseType_EditDB(string connectStr, XDGDrugUsageCaseType s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageCaseType vs = DGDrugUsageCaseType_VM2M(s);
            vs.EditDB(connectStr, fChild, fCheckName);
            return DGDrugUsageCaseType_M2VM(vs);
        }

        /// <summary>
        /// Returns the model's DeleteDB result for the converted case type.
        /// </summary>
        public static int XDGDrugUsageCaseType_DeleteDB(string connectStr, XDGDrugUsageCaseType s, bool fChild, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCaseType vs = DGDrugUsageCaseType_VM2M(s);

            return vs.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// One case type by iID, converted by M2VM without an IDX test.
        /// </summary>
        public static XDGDrugUsageCaseType XDGDrugUsageCaseType_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCaseType vs = new Com.Torvilio.Usage.DGDrugUsageCaseType();

            vs.GetDB(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsageCaseType_M2VM(vs);
        }


        /// <summary>
        /// Case-type chain loaded by IDX.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCaseType> XDGDrugUsageCaseType_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCaseType vs = new Com.Torvilio.Usage.DGDrugUsageCaseType();

            vs.GetDBx(connectStr, IDX, cLevel, maxLevel);

            return DGDrugUsageCaseType_M2VMList(vs);
        }

        /// <summary>
        /// Case types under parent iPar.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCaseType> XDGDrugUsageCaseType_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCaseType vs = new Com.Torvilio.Usage.DGDrugUsageCaseType();

            vs.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsageCaseType_M2VMList(vs);
        }

        /// <summary>
        /// Case-type query builder with the shared filter rules.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCaseType> XDGDrugUsageCaseType_ListDB
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCaseType vs = new Com.Torvilio.Usage.DGDrugUsageCaseType();

            // Table name is the only part specific to case types.
            string myQuery = "SELECT * from DrugUsageCaseType WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // Example: XOwner a, iSource -1, iParent -1, iStatus 1, iCurrent 0 gives ... WHERE
            // XOwner like 'a' AND  XStatus = 1 AND  XCurrent = 0.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageCaseType_M2VMList(vs);
        }

        /// <summary>
        /// Caller-written case-type query sent to the model unchanged; case types have no name
        /// lookup in this class.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCaseType> XDGDrugUsageCaseType_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCaseType vs = new Com.Torvilio.Usage.DGDrugUsageCaseType();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageCaseType_M2VMList(vs);
        }

        /// <summary>
        /// Header-only load of one case type by iID.
        /// </summary>
        public static XDGDrugUsageCaseType XDGDrugUsageCaseType_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCaseType vs = new Com.Torvilio.Usage.DGDrugUsageCaseType();

            vs.GetDBHead(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsageCaseType_M2VM(vs);
        }

        /// <summary>
        /// Header-only load of the case types under iPar.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCaseType> XDGDrugUsageCaseType_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCaseType vs = new Com.Torvilio.Usage.DGDrugUsageCaseType();

            vs.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsageCaseType_M2VMList(vs);
        }

        /// <summary>
        /// Case-type header column list; it stops at XStatus with no name column, and it must match
        /// the literal in XDGDrugUsageCaseType_ListDBHead.
        /// </summary>
        public static string XDGDrugUsageCaseType_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;

            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
        }

        /// <summary>
        /// Header-only case-type listing under the ListDB filter rules.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCaseType> XDGDrugUsageCaseType_ListDBHead
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel,
            int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageCaseType vs = new Com.Torvilio.Usage.DGDrugUsageCaseType();

            // Same column list as XDGDrugUsageCaseType_GetDBHeadFields, with no name column.
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DrugUsageCaseType WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // The closing XCurrent clause is always present.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageCaseType_M2VMList(vs);
        }

        /// <summary>
        /// Forwards sFilter to the case-type header loader unchanged.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCaseType> XDGDrugUsageCaseType_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageCaseType vs = new Com.Torvilio.Usage.DGDrugUsageCaseType();

            vs.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

            return DGDrugUsageCaseType_M2VMList(vs);

        }
        /// <summary>
        /// Filtered case-type header load with IsDistinct and nMax passed through.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCaseType> XDGDrugUsageCaseType_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageCaseType vs = new Com.Torvilio.Usage.DGDrugUsageCaseType();

            vs.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

            return DGDrugUsageCaseType_M2VMList(vs);

        }

        /// <summary>
        /// Case-type header load through the model's GetDBHeadbySqlX loader.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCaseType> XDGDrugUsageCaseType_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageCaseType vs = new Com.Torvilio.Usage.DGDrugUsageCaseType();

            vs.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

            return DGDrugUsageCaseType_M2VMList(vs);

        }


        /// <summary>
        /// Header load from a caller-written case-type query.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCaseType> XDGDrugUsageCaseType_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageCaseType vs = new Com.Torvilio.Usage.DGDrugUsageCaseType();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageCaseType_M2VMList(vs);

        }

        /// <summary>
        /// Builds a case-type model: header fields copied, three content strings null-to-empty, and
        /// the cases converted into a chain. A null XCreateTime stamps s with the current time and
        /// the fixed defaults first.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsageCaseType DGDrugUsageCaseType_VM2M(XDGDrugUsageCaseType s)
        {
            Com.Torvilio.Usage.DGDrugUsageCaseType vs = new Com.Torvilio.Usage.DGDrugUsageCaseType();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            // The stamp goes onto s, so the caller's object carries the same defaults as the
            // model.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            // CtName and both file names follow the null-to-empty rule.
            if (s.CtName != null)
                vs.CtName = s.CtName;
            else
                vs.CtName = "";
            if (s.CtPictureFile != null)
                vs.CtPictureFile = s.CtPictureFile;
            else
                vs.CtPictureFile = "";
            if (s.CtVideoFile != null)
                vs.CtVideoFile = s.CtVideoFile;
            else
                vs.CtVideoFile = "";

            // Cases convert through DGDrugUsageCase_VM2MList, which stamps and copies each case.
            vs.aDrugUsageCase = DGDrugUsageCase_VM2MList(s.aDrugUsageCase);

            return vs;
        }

        /// <summary>
        /// Case-type model to view object, converting its case chain; next is not followed.
        /// </summary>
        public static XDGDrugUsageCaseType DGDrugUsageCaseType_M2VM(Com.Torvilio.Usage.DGDrugUsageCaseType s)
        {
            XDGDrugUsageCaseType vs = new XDGDrugUsageCaseType();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            if (s.CtName != null)
                vs.CtName = s.CtName;
            else
                vs.CtName = "";
            if (s.CtPictureFile != null)
                vs.CtPictureFile = s.CtPictureFile;
            else
                vs.CtPictureFile = "";
            if (s.CtVideoFile != null)
                vs.CtVideoFile = s.CtVideoFile;
            else
                vs.CtVideoFile = "";

            // Case chain becomes a collection by the IDX-positive walk, or stays null.
            vs.aDrugUsageCase = DGDrugUsageCase_M2VMList(s.aDrugUsageCase);

            return vs;
        }

        /// <summary>
        /// Case-type chain to collection, stopping at null or at a node with IDX 0 or below; null
        /// input returns null.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCaseType> DGDrugUsageCaseType_M2VMList(Com.Torvilio.Usage.DGDrugUsageCaseType s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGDrugUsageCaseType> vs = new ObservableCollection<XDGDrugUsageCaseType>();

            // A blank head yields an empty collection rather than null.
            while (s != null && s.IDX > 0)
            {
                XDGDrugUsageCaseType vss = new XDGDrugUsageCaseType();
                vss.IDX = s.IDX;
                vss.XSource_IDX = s.XSource_IDX;
                vss.XParent_IDX = s.XParent_IDX;
                vss.XParent_TBL = s.XParent_TBL;
                vss.XParent_OBJ = s.XParent_OBJ;
                vss.XCreateTime = s.XCreateTime;
                vss.XTime = s.XTime;
                vss.XOwner = s.XOwner;
                vss.XReadPrvg = s.XReadPrvg;
                vss.XWritePrvg = s.XWritePrvg;
                vss.XCurrent = s.XCurrent;
                vss.XStatus = s.XStatus;
                if (s.CtName != null)
                    vss.CtName = s.CtName;
                else
                    vss.CtName = "";
                if (s.CtPictureFile != null)
                    vss.CtPictureFile = s.CtPictureFile;
                else
                    vss.CtPictureFile = "";
                if (s.CtVideoFile != null)
                    vss.CtVideoFile = s.CtVideoFile;
                else
                    vss.CtVideoFile = "";

                // Each case type's cases are converted too.
                vss.aDrugUsageCase = DGDrugUsageCase_M2VMList(s.aDrugUsageCase);

                vs.Add(vss);

                s = s.next;
            }

            return vs;
        }

        /// <summary>
        /// Case-type collection to chain in the same order; null or empty input returns null.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsageCaseType DGDrugUsageCaseType_VM2MList(ObservableCollection<XDGDrugUsageCaseType> aList)
        {
            // An empty collection gives null, which DGDrugUsageSection_VM2M stores for a section
            // without case types.
            if (aList == null || aList.Count <= 0)
                return null;

            Com.Torvilio.Usage.DGDrugUsageCaseType HEAD = null;
            Com.Torvilio.Usage.DGDrugUsageCaseType TAIL = null;

            foreach (XDGDrugUsageCaseType aTable in aList)
            {
                Com.Torvilio.Usage.DGDrugUsageCaseType p = DGDrugUsageCaseType_VM2M(aTable);
                if (TAIL == null)
                    HEAD = p;
                else
                    TAIL.next = p;
                TAIL = p;
            }
            return HEAD;

        }
        #endregion

        #region DGDrugUsageCase

        /// <summary>
        /// Case insert round trip; cases have no child lists, so only the record reaches the model.
        /// </summary>
        public static XDGDrugUsageCase XDGDrugUsageCase_AddDB(string connectStr, XDGDrugUsageCase s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageCase vs = DGDrugUsageCase_VM2M(s);
            vs.AddDB(connectStr, fChild, fCheckName);
            return DGDrugUsageCase_M2VM(vs);
        }

        /// <summary>
        /// Case update through the model's EditDB, returning a new view object built afterwards.
        /// </summary>
        public static XDGDrugUsageCase XDGDrugUsageCase_EditDB(string connectStr, XDGDrugUsageCase s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageCase vs = DGDrugUsageCase_VM2M(s);
            vs.EditDB(connectStr, fChild, fCheckName);
            return DGDrugUsageCase_M2VM(vs);
        }

        /// <summary>
        /// Returns the model's DeleteDB result for the converted case.
        /// </summary>
        public static int XDGDrugUsageCase_DeleteDB(string connectStr, XDGDrugUsageCase s, bool fChild, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCase vs = DGDrugUsageCase_VM2M(s);

            return vs.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// One case by iID, converted by M2VM without an IDX test.
        /// </summary>
        public static XDGDrugUsageCase XDGDrugUsageCase_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCase vs = new Com.Torvilio.Usage.DGDrugUsageCase();

            vs.GetDB(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsageCase_M2VM(vs);
        }


        /// <summary>
        /// Case chain loaded by IDX.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCase> XDGDrugUsageCase_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCase vs = new Com.Torvilio.Usage.DGDrugUsageCase();

            vs.GetDBx(connectStr, IDX, cLevel, maxLevel);

            return DGDrugUsageCase_M2VMList(vs);
        }

        /// <summary>
        /// Cases under parent iPar.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCase> XDGDrugUsageCase_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCase vs = new Com.Torvilio.Usage.DGDrugUsageCase();

            vs.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsageCase_M2VMList(vs);
        }

        /// <summary>
        /// Case query builder with the shared filter rules.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCase> XDGDrugUsageCase_ListDB
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCase vs = new Com.Torvilio.Usage.DGDrugUsageCase();

            // Table name is the only part specific to cases.
            string myQuery = "SELECT * from DrugUsageCase WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // Always appended, closing the WHERE after any number of optional clauses.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageCase_M2VMList(vs);
        }

        /// <summary>
        /// Caller-written case query sent to the model unchanged.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCase> XDGDrugUsageCase_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCase vs = new Com.Torvilio.Usage.DGDrugUsageCase();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageCase_M2VMList(vs);
        }
        /// <summary>
        /// Case lookup takes only sValue; no source or parent narrowing is passed to the model.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCase> XDGDrugUsageCase_FindByName(string connectStr, string sValue, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCase vs = new Com.Torvilio.Usage.DGDrugUsageCase();

            vs.FindByName(connectStr, sValue);

            return DGDrugUsageCase_M2VMList(vs);
        }

        /// <summary>
        /// Header-only load of one case by iID.
        /// </summary>
        public static XDGDrugUsageCase XDGDrugUsageCase_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCase vs = new Com.Torvilio.Usage.DGDrugUsageCase();

            vs.GetDBHead(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsageCase_M2VM(vs);
        }

        /// <summary>
        /// Header-only load of the cases under iPar.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCase> XDGDrugUsageCase_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageCase vs = new Com.Torvilio.Usage.DGDrugUsageCase();

            vs.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsageCase_M2VMList(vs);
        }

        /// <summary>
        /// Case header column list; it must match the literal in XDGDrugUsageCase_ListDBHead.
        /// </summary>
        public static string XDGDrugUsageCase_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;

            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
        }

        /// <summary>
        /// Header-only case listing under the ListDB filter rules.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCase> XDGDrugUsageCase_ListDBHead
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel,
            int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageCase vs = new Com.Torvilio.Usage.DGDrugUsageCase();

            // Same column list as XDGDrugUsageCase_GetDBHeadFields.
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name from DrugUsageCase WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // The closing XCurrent clause makes every trailing AND above valid.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageCase_M2VMList(vs);
        }

        /// <summary>
        /// Forwards sFilter to the case header loader unchanged.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCase> XDGDrugUsageCase_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageCase vs = new Com.Torvilio.Usage.DGDrugUsageCase();

            vs.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

            return DGDrugUsageCase_M2VMList(vs);

        }
        /// <summary>
        /// Filtered case header load with IsDistinct and nMax passed through.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCase> XDGDrugUsageCase_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageCase vs = new Com.Torvilio.Usage.DGDrugUsageCase();

            vs.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

            return DGDrugUsageCase_M2VMList(vs);

        }

        /// <summary>
        /// Case header load through the model's GetDBHeadbySqlX loader.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCase> XDGDrugUsageCase_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageCase vs = new Com.Torvilio.Usage.DGDrugUsageCase();

            vs.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

            return DGDrugUsageCase_M2VMList(vs);

        }


        /// <summary>
        /// Header load from a caller-written case query.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCase> XDGDrugUsageCase_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageCase vs = new Com.Torvilio.Usage.DGDrugUsageCase();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageCase_M2VMList(vs);

        }

        /// <summary>
        /// Builds a case model: header fields copied and four content strings null-to-empty. There
        /// is no child list, so this is where VM2M recursion stops on the case-type branch.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsageCase DGDrugUsageCase_VM2M(XDGDrugUsageCase s)
        {
            Com.Torvilio.Usage.DGDrugUsageCase vs = new Com.Torvilio.Usage.DGDrugUsageCase();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            // A null XCreateTime stamps s with the current time and the fixed defaults before the
            // copy.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            // CaName, CaseContent and both file names follow the null-to-empty rule.
            if (s.CaName != null)
                vs.CaName = s.CaName;
            else
                vs.CaName = "";
            if (s.CaseContent != null)
                vs.CaseContent = s.CaseContent;
            else
                vs.CaseContent = "";
            if (s.CaPictureFile != null)
                vs.CaPictureFile = s.CaPictureFile;
            else
                vs.CaPictureFile = "";
            if (s.CaVideoFile != null)
                vs.CaVideoFile = s.CaVideoFile;
            else
                vs.CaVideoFile = "";

            return vs;
        }

        /// <summary>
        /// Case model to view object; next is not followed.
        /// </summary>
        public static XDGDrugUsageCase DGDrugUsageCase_M2VM(Com.Torvilio.Usage.DGDrugUsageCase s)
        {
            XDGDrugUsageCase vs = new XDGDrugUsageCase();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            if (s.CaName != null)
                vs.CaName = s.CaName;
            else
                vs.CaName = "";
            if (s.CaseContent != null)
                vs.CaseContent = s.CaseContent;
            else
                vs.CaseContent = "";
            if (s.CaPictureFile != null)
                vs.CaPictureFile = s.CaPictureFile;
            else
                vs.CaPictureFile = "";
            if (s.CaVideoFile != null)
                vs.CaVideoFile = s.CaVideoFile;
            else
                vs.CaVideoFile = "";

            return vs;
        }

        /// <summary>
        /// Case chain to collection, stopping at null or at a node with IDX 0 or below; null input
        /// returns null.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageCase> DGDrugUsageCase_M2VMList(Com.Torvilio.Usage.DGDrugUsageCase s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGDrugUsageCase> vs = new ObservableCollection<XDGDrugUsageCase>();

            // Example: a single node with IDX 0 gives an empty collection; a chain with IDX 2 then
            // 6 gives two items.
            while (s != null && s.IDX > 0)
            {
                XDGDrugUsageCase vss = new XDGDrugUsageCase();
                vss.IDX = s.IDX;
                vss.XSource_IDX = s.XSource_IDX;
                vss.XParent_IDX = s.XParent_IDX;
                vss.XParent_TBL = s.XParent_TBL;
                vss.XParent_OBJ = s.XParent_OBJ;
                vss.XCreateTime = s.XCreateTime;
                vss.XTime = s.XTime;
                vss.XOwner = s.XOwner;
                vss.XReadPrvg = s.XReadPrvg;
                vss.XWritePrvg = s.XWritePrvg;
                vss.XCurrent = s.XCurrent;
                vss.XStatus = s.XStatus;
                if (s.CaName != null)
                    vss.CaName = s.CaName;
                else
                    vss.CaName = "";
                if (s.CaseContent != null)
                    vss.CaseContent = s.CaseContent;
                else
                    vss.CaseContent = "";
                if (s.CaPictureFile != null)
                    vss.CaPictureFile = s.CaPictureFile;
                else
                    vss.CaPictureFile = "";
                if (s.CaVideoFile != null)
                    vss.CaVideoFile = s.CaVideoFile;
                else
                    vss.CaVideoFile = "";

                vs.Add(vss);

                s = s.next;
            }

            return vs;
        }

        /// <summary>
        /// Case collection to chain in the same order; null or empty input returns null.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsageCase DGDrugUsageCase_VM2MList(ObservableCollection<XDGDrugUsageCase> aList)
        {
            // An empty collection gives null, which DGDrugUsageCaseType_VM2M stores for a case
            // type without cases.
            if (aList == null || aList.Count <= 0)
                return null;

            Com.Torvilio.Usage.DGDrugUsageCase HEAD = null;
            Com.Torvilio.Usage.DGDrugUsageCase TAIL = null;

            foreach (XDGDrugUsageCase aTable in aList)
            {
                Com.Torvilio.Usage.DGDrugUsageCase p = DGDrugUsageCase_VM2M(aTable);
                if (TAIL == null)
                    HEAD = p;
                else
                    TAIL.next = p;
                TAIL = p;
            }
            return HEAD;

        }
        #endregion

        #region DGDrugUsageSummary

        /// <summary>
        /// Summary insert round trip; summaries have no child lists, so only the record reaches the
        /// model.
        /// </summary>
        public static XDGDrugUsageSummary XDGDrugUsageSummary_AddDB(string connectStr, XDGDrugUsageSummary s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageSummary vs = DGDrugUsageSummary_VM2M(s);
            vs.AddDB(connectStr, fChild, fCheckName);
            return DGDrugUsageSummary_M2VM(vs);
        }

        /// <summary>
        /// Summary update through the model's EditDB, returning a new view object built afterwards.
        /// </summary>
        public static XDGDrugUsageSummary XDGDrugUsageSummary_EditDB(string connectStr, XDGDrugUsageSummary s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageSummary vs = DGDrugUsageSummary_VM2M(s);
            vs.EditDB(connectStr, fChild, fCheckName);
            return DGDrugUsageSummary_M2VM(vs);
        }

        /// <summary>
        /// Returns the model's DeleteDB result for the converted summary.
        /// </summary>
        public static int XDGDrugUsageSummary_DeleteDB(string connectStr, XDGDrugUsageSummary s, bool fChild, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSummary vs = DGDrugUsageSummary_VM2M(s);

            return vs.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// One summary by iID, converted by M2VM without an IDX test.
        /// </summary>
        public static XDGDrugUsageSummary XDGDrugUsageSummary_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSummary vs = new Com.Torvilio.Usage.DGDrugUsageSummary();

            vs.GetDB(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsageSummary_M2VM(vs);
        }


        /// <summary>
        /// Summary chain loaded by IDX.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSummary> XDGDrugUsageSummary_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSummary vs = new Com.Torvilio.Usage.DGDrugUsageSummary();

            vs.GetDBx(connectStr, IDX, cLevel, maxLevel);

            return DGDrugUsageSummary_M2VMList(vs);
        }

        /// <summary>
        /// Summaries under parent iPar, typically a chapter since chapters own summary lists in
        /// VM2M.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSummary> XDGDrugUsageSummary_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSummary vs = new Com.Torvilio.Usage.DGDrugUsageSummary();

            vs.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsageSummary_M2VMList(vs);
        }

        /// <summary>
        /// Summary query builder with the shared filter rules.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSummary> XDGDrugUsageSummary_ListDB
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSummary vs = new Com.Torvilio.Usage.DGDrugUsageSummary();

            // Table name is the only part specific to summaries.
            string myQuery = "SELECT * from DrugUsageSummary WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // Example: every filter off and iCurrent 1 gives SELECT * from DrugUsageSummary WHERE
            // XCurrent = 1.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageSummary_M2VMList(vs);
        }

        /// <summary>
        /// Caller-written summary query sent to the model unchanged.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSummary> XDGDrugUsageSummary_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSummary vs = new Com.Torvilio.Usage.DGDrugUsageSummary();

            vs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageSummary_M2VMList(vs);
        }
        /// <summary>
        /// Summary lookup takes only sValue; no source or parent narrowing is passed to the model.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSummary> XDGDrugUsageSummary_FindByName(string connectStr, string sValue, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSummary vs = new Com.Torvilio.Usage.DGDrugUsageSummary();

            vs.FindByName(connectStr, sValue);

            return DGDrugUsageSummary_M2VMList(vs);
        }

        /// <summary>
        /// Header-only load of one summary by iID.
        /// </summary>
        public static XDGDrugUsageSummary XDGDrugUsageSummary_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSummary vs = new Com.Torvilio.Usage.DGDrugUsageSummary();

            vs.GetDBHead(connectStr, iID, cLevel, maxLevel);

            return DGDrugUsageSummary_M2VM(vs);
        }

        /// <summary>
        /// Header-only load of the summaries under iPar.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSummary> XDGDrugUsageSummary_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            Com.Torvilio.Usage.DGDrugUsageSummary vs = new Com.Torvilio.Usage.DGDrugUsageSummary();

            vs.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

            return DGDrugUsageSummary_M2VMList(vs);
        }

        /// <summary>
        /// Summary header column list; it must match the literal in XDGDrugUsageSummary_ListDBHead.
        /// </summary>
        public static string XDGDrugUsageSummary_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;

            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
        }

        /// <summary>
        /// Header-only summary listing under the ListDB filter rules.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSummary> XDGDrugUsageSummary_ListDBHead
           (string connectStr,
            string XOwner,
            int iSource,
            int iParent,
            int iCurrent,
            int iStatus,
            int cLevel,
            int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageSummary vs = new Com.Torvilio.Usage.DGDrugUsageSummary();

            // Same column list as XDGDrugUsageSummary_GetDBHeadFields.
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name from DrugUsageSummary WHERE ";

            if (XOwner != null && XOwner != "")
            {
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "'" + " AND ";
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

            // The closing XCurrent clause is always present.
            myQuery = myQuery + " XCurrent = " + iCurrent.ToString();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageSummary_M2VMList(vs);
        }

        /// <summary>
        /// Forwards sFilter to the summary header loader unchanged.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSummary> XDGDrugUsageSummary_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageSummary vs = new Com.Torvilio.Usage.DGDrugUsageSummary();

            vs.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

            return DGDrugUsageSummary_M2VMList(vs);

        }
        /// <summary>
        /// Filtered summary header load with IsDistinct and nMax passed through.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSummary> XDGDrugUsageSummary_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageSummary vs = new Com.Torvilio.Usage.DGDrugUsageSummary();

            vs.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

            return DGDrugUsageSummary_M2VMList(vs);

        }

        /// <summary>
        /// Summary header load through the model's GetDBHeadbySqlX loader.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSummary> XDGDrugUsageSummary_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageSummary vs = new Com.Torvilio.Usage.DGDrugUsageSummary();

            vs.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

            return DGDrugUsageSummary_M2VMList(vs);

        }


        /// <summary>
        /// Header load from a caller-written summary query.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSummary> XDGDrugUsageSummary_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Usage.DGDrugUsageSummary vs = new Com.Torvilio.Usage.DGDrugUsageSummary();

            vs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return DGDrugUsageSummary_M2VMList(vs);

        }

        /// <summary>
        /// Builds a summary model: header fields copied and five content strings null-to-empty.
        /// There is no child list, so recursion from a chapter ends here on the summary branch.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsageSummary DGDrugUsageSummary_VM2M(XDGDrugUsageSummary s)
        {
            Com.Torvilio.Usage.DGDrugUsageSummary vs = new Com.Torvilio.Usage.DGDrugUsageSummary();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            // A null XCreateTime stamps s with the current time and the fixed defaults before the
            // copy.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            // SuTag, SuName, SummaryContent and both file names follow the null-to-empty rule.
            if (s.SuTag != null)
                vs.SuTag = s.SuTag;
            else
                vs.SuTag = "";
            if (s.SuName != null)
                vs.SuName = s.SuName;
            else
                vs.SuName = "";
            if (s.SummaryContent != null)
                vs.SummaryContent = s.SummaryContent;
            else
                vs.SummaryContent = "";
            if (s.SuPictureFile != null)
                vs.SuPictureFile = s.SuPictureFile;
            else
                vs.SuPictureFile = "";
            if (s.SuVideoFile != null)
                vs.SuVideoFile = s.SuVideoFile;
            else
                vs.SuVideoFile = "";

            return vs;
        }

        /// <summary>
        /// Summary model to view object; next is not followed.
        /// </summary>
        public static XDGDrugUsageSummary DGDrugUsageSummary_M2VM(Com.Torvilio.Usage.DGDrugUsageSummary s)
        {
            XDGDrugUsageSummary vs = new XDGDrugUsageSummary();
            vs.IDX = s.IDX;
            vs.XSource_IDX = s.XSource_IDX;
            vs.XParent_IDX = s.XParent_IDX;
            vs.XParent_TBL = s.XParent_TBL;
            vs.XParent_OBJ = s.XParent_OBJ;
            vs.XCreateTime = s.XCreateTime;
            vs.XTime = s.XTime;
            vs.XOwner = s.XOwner;
            vs.XReadPrvg = s.XReadPrvg;
            vs.XWritePrvg = s.XWritePrvg;
            vs.XCurrent = s.XCurrent;
            vs.XStatus = s.XStatus;
            if (s.SuTag != null)
                vs.SuTag = s.SuTag;
            else
                vs.SuTag = "";
            if (s.SuName != null)
                vs.SuName = s.SuName;
            else
                vs.SuName = "";
            if (s.SummaryContent != null)
                vs.SummaryContent = s.SummaryContent;
            else
                vs.SummaryContent = "";
            if (s.SuPictureFile != null)
                vs.SuPictureFile = s.SuPictureFile;
            else
                vs.SuPictureFile = "";
            if (s.SuVideoFile != null)
                vs.SuVideoFile = s.SuVideoFile;
            else
                vs.SuVideoFile = "";

            return vs;
        }

        /// <summary>
        /// Summary chain to collection, stopping at null or at a node with IDX 0 or below; null
        /// input returns null.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageSummary> DGDrugUsageSummary_M2VMList(Com.Torvilio.Usage.DGDrugUsageSummary s)
        {
            if (s == null)
                return null;
            ObservableCollection<XDGDrugUsageSummary> vs = new ObservableCollection<XDGDrugUsageSummary>();

            // The IDX test turns a blank receiver into an empty collection.
            while (s != null && s.IDX > 0)
            {
                XDGDrugUsageSummary vss = new XDGDrugUsageSummary();
                vss.IDX = s.IDX;
                vss.XSource_IDX = s.XSource_IDX;
                vss.XParent_IDX = s.XParent_IDX;
                vss.XParent_TBL = s.XParent_TBL;
                vss.XParent_OBJ = s.XParent_OBJ;
                vss.XCreateTime = s.XCreateTime;
                vss.XTime = s.XTime;
                vss.XOwner = s.XOwner;
                vss.XReadPrvg = s.XReadPrvg;
                vss.XWritePrvg = s.XWritePrvg;
                vss.XCurrent = s.XCurrent;
                vss.XStatus = s.XStatus;
                if (s.SuTag != null)
                    vss.SuTag = s.SuTag;
                else
                    vss.SuTag = "";
                if (s.SuName != null)
                    vss.SuName = s.SuName;
                else
                    vss.SuName = "";
                if (s.SummaryContent != null)
                    vss.SummaryContent = s.SummaryContent;
                else
                    vss.SummaryContent = "";
                if (s.SuPictureFile != null)
                    vss.SuPictureFile = s.SuPictureFile;
                else
                    vss.SuPictureFile = "";
                if (s.SuVideoFile != null)
                    vss.SuVideoFile = s.SuVideoFile;
                else
                    vss.SuVideoFile = "";

                vs.Add(vss);

                s = s.next;
            }

            return vs;
        }

        /// <summary>
        /// Summary collection to chain in the same order; null or empty input returns null, which
        /// DGDrugUsageChapter_VM2M stores for a chapter without summaries.
        /// </summary>
        public static Com.Torvilio.Usage.DGDrugUsageSummary DGDrugUsageSummary_VM2MList(ObservableCollection<XDGDrugUsageSummary> aList)
        {
            if (aList == null || aList.Count <= 0)
                return null;

            Com.Torvilio.Usage.DGDrugUsageSummary HEAD = null;
            Com.Torvilio.Usage.DGDrugUsageSummary TAIL = null;

            // Each item goes through DGDrugUsageSummary_VM2M, so every unstamped summary gets
            // defaults.
            foreach (XDGDrugUsageSummary aTable in aList)
            {
                Com.Torvilio.Usage.DGDrugUsageSummary p = DGDrugUsageSummary_VM2M(aTable);
                if (TAIL == null)
                    HEAD = p;
                else
                    TAIL.next = p;
                TAIL = p;
            }
            return HEAD;

        }
        #endregion

        #region Clear
        /// <summary>
        /// Empties all nine tables, chapters first and summaries last, and returns a report with
        /// one line per table giving the row count found just before truncation. Example line:
        /// Clear DGDrugUsageChapter: 12 followed by sRN.
        /// </summary>
        public string ClearAllDB(string connStr)
        {
            // Starts empty; each table appends one line, so the result always has nine lines when
            // every step succeeds.
            string sRet = "";
            int nDel;

            // Each table is cleared over its own connection with no shared transaction, so if one
            // step throws, the tables already cleared stay empty and no report is returned.
            nDel = XDGDrugUsageChapter_ClearDB(connStr);
            // The count comes from ClearDB's return value, which is the row total read before the
            // truncate.
            sRet = sRet + "Clear DGDrugUsageChapter: " + nDel.ToString() + sRN;
            nDel = XDGDrugUsageSection_ClearDB(connStr);
            sRet = sRet + "Clear DGDrugUsageSection: " + nDel.ToString() + sRN;
            nDel = XDGDrugUsagePrescripGrp_ClearDB(connStr);
            sRet = sRet + "Clear DGDrugUsagePrescripGrp: " + nDel.ToString() + sRN;
            nDel = XDGDrugUsagePrescrip_ClearDB(connStr);
            sRet = sRet + "Clear DGDrugUsagePrescrip: " + nDel.ToString() + sRN;
            nDel = XDGDrugUsageClass_ClearDB(connStr);
            sRet = sRet + "Clear DGDrugUsageClass: " + nDel.ToString() + sRN;
            nDel = XDGDrugUsageDrug_ClearDB(connStr);
            sRet = sRet + "Clear DGDrugUsageDrug: " + nDel.ToString() + sRN;
            nDel = XDGDrugUsageCaseType_ClearDB(connStr);
            sRet = sRet + "Clear DGDrugUsageCaseType: " + nDel.ToString() + sRN;
            nDel = XDGDrugUsageCase_ClearDB(connStr);
            sRet = sRet + "Clear DGDrugUsageCase: " + nDel.ToString() + sRN;
            nDel = XDGDrugUsageSummary_ClearDB(connStr);
            sRet = sRet + "Clear DGDrugUsageSummary: " + nDel.ToString() + sRN;
            // Returned text ends with sRN after the summary line.
            return sRet;
        }

        /// <summary>
        /// Counts the chapter rows, then truncates the table and resets its identity seed,
        /// returning the count. Both commands share one connection opened once.
        /// </summary>
        public int XDGDrugUsageChapter_ClearDB(string connStr)
        {
            // Count query run first, so the returned number describes the table as it was just
            // before it was emptied.
            string cRS1 = "Select Count(*) from DrugUsageChapter " + sRN;
            // TRUNCATE TABLE removes every row at once and is refused for a table that a foreign
            // key references, which would raise an exception here.
            string cRS = "Truncate Table DrugUsageChapter " + sRN;
            // DBCC CHECKIDENT with RESEED 1 runs in the same batch right after the truncate,
            // resetting the identity seed so numbering of new rows starts over.
            cRS = cRS + "DBCC CHECKIDENT ('DrugUsageChapter', RESEED, 1) " + sRN;
            // Commands are created before Open and run afterwards on the same open connection.
            SqlConnection dbConnection = new SqlConnection(connStr);
            SqlCommand dCmd1 = new SqlCommand(cRS1, dbConnection);
            SqlCommand dCmd = new SqlCommand(cRS, dbConnection);

            dbConnection.Open();
            // Count(*) returns a boxed int from SQL Server, so the direct cast to int succeeds.
            int nC = (int)dCmd1.ExecuteScalar();
            // Both statements in cRS run as a single batch through ExecuteNonQuery.
            int nID = dCmd.ExecuteNonQuery();
            // Closing here returns the connection to the pool when pooling is on.
            dbConnection.Close();
            // Example: 12 rows before the call returns 12, and the table is left with 0 rows.
            return nC;
        }

        /// <summary>
        /// Same count, truncate and reseed sequence for the section table.
        /// </summary>
        public int XDGDrugUsageSection_ClearDB(string connStr)
        {
            string cRS1 = "Select Count(*) from DrugUsageSection " + sRN;
            string cRS = "Truncate Table DrugUsageSection " + sRN;
            cRS = cRS + "DBCC CHECKIDENT ('DrugUsageSection', RESEED, 1) " + sRN;
            SqlConnection dbConnection = new SqlConnection(connStr);
            SqlCommand dCmd1 = new SqlCommand(cRS1, dbConnection);
            SqlCommand dCmd = new SqlCommand(cRS, dbConnection);

            dbConnection.Open();
            int nC = (int)dCmd1.ExecuteScalar();
            int nID = dCmd.ExecuteNonQuery();
            dbConnection.Close();
            return nC;
        }

        /// <summary>
        /// Same count, truncate and reseed sequence for the prescription-group table.
        /// </summary>
        public int XDGDrugUsagePrescripGrp_ClearDB(string connStr)
        {
            string cRS1 = "Select Count(*) from DrugUsagePrescripGrp " + sRN;
            string cRS = "Truncate Table DrugUsagePrescripGrp " + sRN;
            cRS = cRS + "DBCC CHECKIDENT ('DrugUsagePrescripGrp', RESEED, 1) " + sRN;
            SqlConnection dbConnection = new SqlConnection(connStr);
            SqlCommand dCmd1 = new SqlCommand(cRS1, dbConnection);
            SqlCommand dCmd = new SqlCommand(cRS, dbConnection);

            dbConnection.Open();
            int nC = (int)dCmd1.ExecuteScalar();
            int nID = dCmd.ExecuteNonQuery();
            dbConnection.Close();
            return nC;
        }

        /// <summary>
        /// Same count, truncate and reseed sequence for the prescription table.
        /// </summary>
        public int XDGDrugUsagePrescrip_ClearDB(string connStr)
        {
            string cRS1 = "Select Count(*) from DrugUsagePrescrip " + sRN;
            string cRS = "Truncate Table DrugUsagePrescrip " + sRN;
            cRS = cRS + "DBCC CHECKIDENT ('DrugUsagePrescrip', RESEED, 1) " + sRN;
            SqlConnection dbConnection = new SqlConnection(connStr);
            SqlCommand dCmd1 = new SqlCommand(cRS1, dbConnection);
            SqlCommand dCmd = new SqlCommand(cRS, dbConnection);

            dbConnection.Open();
            int nC = (int)dCmd1.ExecuteScalar();
            int nID = dCmd.ExecuteNonQuery();
            dbConnection.Close();
            return nC;
        }

        /// <summary>
        /// Same count, truncate and reseed sequence for the class table.
        /// </summary>
        public int XDGDrugUsageClass_ClearDB(string connStr)
        {
            string cRS1 = "Select Count(*) from DrugUsageClass " + sRN;
            string cRS = "Truncate Table DrugUsageClass " + sRN;
            cRS = cRS + "DBCC CHECKIDENT ('DrugUsageClass', RESEED, 1) " + sRN;
            SqlConnection dbConnection = new SqlConnection(connStr);
            SqlCommand dCmd1 = new SqlCommand(cRS1, dbConnection);
            SqlCommand dCmd = new SqlCommand(cRS, dbConnection);

            dbConnection.Open();
            int nC = (int)dCmd1.ExecuteScalar();
            int nID = dCmd.ExecuteNonQuery();
            dbConnection.Close();
            return nC;
        }

        /// <summary>
        /// Same count, truncate and reseed sequence for the drug table.
        /// </summary>
        public int XDGDrugUsageDrug_ClearDB(string connStr)
        {
            string cRS1 = "Select Count(*) from DrugUsageDrug " + sRN;
            string cRS = "Truncate Table DrugUsageDrug " + sRN;
            cRS = cRS + "DBCC CHECKIDENT ('DrugUsageDrug', RESEED, 1) " + sRN;
            SqlConnection dbConnection = new SqlConnection(connStr);
            SqlCommand dCmd1 = new SqlCommand(cRS1, dbConnection);
            SqlCommand dCmd = new SqlCommand(cRS, dbConnection);

            dbConnection.Open();
            int nC = (int)dCmd1.ExecuteScalar();
            int nID = dCmd.ExecuteNonQuery();
            dbConnection.Close();
            return nC;
        }

        /// <summary>
        /// Same count, truncate and reseed sequence for the case-type table.
        /// </summary>
        public int XDGDrugUsageCaseType_ClearDB(string connStr)
        {
            string cRS1 = "Select Count(*) from DrugUsageCaseType " + sRN;
            string cRS = "Truncate Table DrugUsageCaseType " + sRN;
            cRS = cRS + "DBCC CHECKIDENT ('DrugUsageCaseType', RESEED, 1) " + sRN;
            SqlConnection dbConnection = new SqlConnection(connStr);
            SqlCommand dCmd1 = new SqlCommand(cRS1, dbConnection);
            SqlCommand dCmd = new SqlCommand(cRS, dbConnection);

            dbConnection.Open();
            int nC = (int)dCmd1.ExecuteScalar();
            int nID = dCmd.ExecuteNonQuery();
            dbConnection.Close();
            return nC;
        }

        /// <summary>
        /// Same count, truncate and reseed sequence for the case table.
        /// </summary>
        public int XDGDrugUsageCase_ClearDB(string connStr)
        {
            string cRS1 = "Select Count(*) from DrugUsageCase " + sRN;
            string cRS = "Truncate Table DrugUsageCase " + sRN;
            cRS = cRS + "DBCC CHECKIDENT ('DrugUsageCase', RESEED, 1) " + sRN;
            SqlConnection dbConnection = new SqlConnection(connStr);
            SqlCommand dCmd1 = new SqlCommand(cRS1, dbConnection);
            SqlCommand dCmd = new SqlCommand(cRS, dbConnection);

            dbConnection.Open();
            int nC = (int)dCmd1.ExecuteScalar();
            int nID = dCmd.ExecuteNonQuery();
            dbConnection.Close();
            return nC;
        }

        /// <summary>
        /// Same count, truncate and reseed sequence for the summary table, the last one ClearAllDB
        /// clears.
        /// </summary>
        public int XDGDrugUsageSummary_ClearDB(string connStr)
        {
            string cRS1 = "Select Count(*) from DrugUsageSummary " + sRN;
            string cRS = "Truncate Table DrugUsageSummary " + sRN;
            cRS = cRS + "DBCC CHECKIDENT ('DrugUsageSummary', RESEED, 1) " + sRN;
            SqlConnection dbConnection = new SqlConnection(connStr);
            SqlCommand dCmd1 = new SqlCommand(cRS1, dbConnection);
            SqlCommand dCmd = new SqlCommand(cRS, dbConnection);

            dbConnection.Open();
            // The truncate and reseed batch runs only after the count has been read.
            int nC = (int)dCmd1.ExecuteScalar();
            int nID = dCmd.ExecuteNonQuery();
            dbConnection.Close();
            // Returns the pre-truncate row count; an empty table returns 0.
            return nC;
        }
        #endregion
    }
}
