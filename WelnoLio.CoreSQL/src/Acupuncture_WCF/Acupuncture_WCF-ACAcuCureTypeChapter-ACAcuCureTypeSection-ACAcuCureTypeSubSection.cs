/*
 * Connects service callers to the acupuncture model classes for three nested record kinds:
 * chapters hold sections, and sections hold subsections. Each service method creates a model
 * object, lets it run a database call, and converts the result into view-model objects. Write
 * methods first convert the incoming view model, then convert that same model object back. The
 * model chains records through a next reference, while view models keep them in an
 * ObservableCollection, so the *_M2VMList and *_VM2MList helpers translate between linked list and
 * collection and recurse into the child level. ServiceError is set to null throughout, and
 * exceptions from model calls reach the caller.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {


        /// <summary>
        /// Loads one chapter by id through the model's head query and converts it with
        /// ACAcuCureTypeChapter_M2VM, which does not check IDX. A lookup that finds nothing
        /// therefore still returns an object, not null. cLevel and maxLevel are passed to the model
        /// unchanged.
        /// </summary>
        public static XACAcuCureTypeChapter XACAcuCureTypeChapter_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            // No path in these wrappers gives ServiceError any other value. There is no try/catch,
            // so an exception thrown by the model call propagates to the service caller rather
            // than being reported here.
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeChapter s = new Com.Torvilio.Acupuncture.ACAcuCureTypeChapter();
            s.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuCureTypeChapter_M2VM(s);
        }

        /// <summary>
        /// Returns the chapters whose parent matches iPar. The list converter stops at the first
        /// node with a non-positive IDX, so when nothing matches the caller gets an empty
        /// collection rather than null.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeChapter> XACAcuCureTypeChapter_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeChapter s = new Com.Torvilio.Acupuncture.ACAcuCureTypeChapter();
            s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCureTypeChapter_M2VMList(s);
        }

        /// <summary>
        /// Returns the head column names as one comma-separated string with no spaces. It repeats
        /// the SELECT list of XACAcuCureTypeChapter_ListDBHead by hand, so a column added to one
        /// must be added to the other to keep them in step.
        /// </summary>
        public static string XACAcuCureTypeChapter_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            string sList = "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            sList += ",CureTypeChapterName";
            return sList;
        }

        /// <summary>
        /// Builds a head-only query from optional filters. A negative iSource, iParent or iStatus,
        /// or an empty or null XOwner, drops that filter. XCurrent is always applied. Example:
        /// XOwner "o'b", iSource -1, iParent 5, iStatus -1, iCurrent 1 gives "... WHERE  XOwner
        /// like 'o''b' AND  XParent_IDX = 5 AND  XCurrent = 1".
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeChapter> XACAcuCureTypeChapter_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeChapter s = new Com.Torvilio.Acupuncture.ACAcuCureTypeChapter();
            string sList = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            sList += ",CureTypeChapterName from AcuCureTypeChapter WHERE ";
            // Single quotes are doubled so the owner text stays inside its quoted literal. Because
            // the comparison uses LIKE, any % or _ in XOwner acts as a wildcard rather than a
            // literal character.
            if (XOwner != null && XOwner != "")
                sList += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            // Each optional clause ends in " AND ", which relies on the unconditional XCurrent
            // clause below to close the WHERE. That clause must stay last.
            if (iSource >= 0)
                sList += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0)
                sList += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0)
                sList += " XStatus = " + iStatus.ToString() + " AND ";
            // iCurrent has no "skip" value. A negative number is compared literally, so callers
            // cannot use -1 here to mean "any".
            sList += " XCurrent = " + iCurrent.ToString();
            // The query names only head columns, so the content, picture, video and
            // CureTypeChapter fields are not in it. Whatever the model leaves there is converted,
            // with null turned into an empty string.
            s.GetDBHeadbySql(connectStr, sList, cLevel, maxLevel);
            return ACAcuCureTypeChapter_M2VMList(s);
        }

        /// <summary>
        /// Passes sFilter to the model's head query without change and returns the matches as a
        /// collection. How the filter text is combined into SQL is decided by the model.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeChapter> XACAcuCureTypeChapter_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeChapter s = new Com.Torvilio.Acupuncture.ACAcuCureTypeChapter();
            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuCureTypeChapter_M2VMList(s);
        }

        /// <summary>
        /// Same as the filter variant, but also passes IsDistinct and nMax to the model unchanged.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeChapter> XACAcuCureTypeChapter_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeChapter s = new Com.Torvilio.Acupuncture.ACAcuCureTypeChapter();
            s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuCureTypeChapter_M2VMList(s);
        }

        /// <summary>
        /// Hands a caller-written query to the model's GetDBHeadbySqlX and converts the resulting
        /// chain.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeChapter> XACAcuCureTypeChapter_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeChapter s = new Com.Torvilio.Acupuncture.ACAcuCureTypeChapter();
            s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuCureTypeChapter_M2VMList(s);
        }

        /// <summary>
        /// Runs a complete caller-supplied SQL string through the model's head loader. This is the
        /// same loader that XACAcuCureTypeChapter_ListDBHead feeds with its generated query.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeChapter> XACAcuCureTypeChapter_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeChapter s = new Com.Torvilio.Acupuncture.ACAcuCureTypeChapter();
            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureTypeChapter_M2VMList(s);
        }

        /// <summary>
        /// Copies a chapter view model into a new model object, including its sections. It changes
        /// the source object as well when XCreateTime is null, so the caller's view model comes
        /// back filled with the defaults below. Passing null throws on the first property read.
        /// </summary>
        public static Com.Torvilio.Acupuncture.ACAcuCureTypeChapter ACAcuCureTypeChapter_VM2M(XACAcuCureTypeChapter s)
        {
            Com.Torvilio.Acupuncture.ACAcuCureTypeChapter d = new Com.Torvilio.Acupuncture.ACAcuCureTypeChapter();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            // A null XCreateTime marks a record never saved. The view model gets creation and
            // change times, Group read and ALL write privileges, Current and CheckIn before
            // copying, so the model never receives nulls for these fields.
            if (s.XCreateTime == null)
            {
                // DateTime.Now is read twice, so XCreateTime and XTime can differ by a few ticks.
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            // Null text fields become empty strings, so the model always receives non-null strings
            // for these five fields.
            if (s.CureTypeChapter != null) d.CureTypeChapter = s.CureTypeChapter; else d.CureTypeChapter = "";
            if (s.CureTypeChapterName != null) d.CureTypeChapterName = s.CureTypeChapterName; else d.CureTypeChapterName = "";
            if (s.CureTypeChapterContent != null) d.CureTypeChapterContent = s.CureTypeChapterContent; else d.CureTypeChapterContent = "";
            if (s.CureTypeChapterPictureFile != null) d.CureTypeChapterPictureFile = s.CureTypeChapterPictureFile; else d.CureTypeChapterPictureFile = "";
            if (s.CureTypeChapterVideoFile != null) d.CureTypeChapterVideoFile = s.CureTypeChapterVideoFile; else d.CureTypeChapterVideoFile = "";
            // Converts the child sections into a linked chain. A null or empty collection gives a
            // null chain head.
            d.aAcuCureTypeSection = ACAcuCureTypeSection_VM2MList(s.aAcuCureTypeSection);
            return d;
        }

        /// <summary>
        /// Copies one model chapter and its section chain into a new view model, turning null text
        /// fields into empty strings. Unlike the list converter, it ignores IDX and next, so only
        /// this node is returned. s must not be null.
        /// </summary>
        public static XACAcuCureTypeChapter ACAcuCureTypeChapter_M2VM(Com.Torvilio.Acupuncture.ACAcuCureTypeChapter s)
        {
            XACAcuCureTypeChapter d = new XACAcuCureTypeChapter();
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
            if (s.CureTypeChapter != null) d.CureTypeChapter = s.CureTypeChapter; else d.CureTypeChapter = "";
            if (s.CureTypeChapterName != null) d.CureTypeChapterName = s.CureTypeChapterName; else d.CureTypeChapterName = "";
            if (s.CureTypeChapterContent != null) d.CureTypeChapterContent = s.CureTypeChapterContent; else d.CureTypeChapterContent = "";
            if (s.CureTypeChapterPictureFile != null) d.CureTypeChapterPictureFile = s.CureTypeChapterPictureFile; else d.CureTypeChapterPictureFile = "";
            if (s.CureTypeChapterVideoFile != null) d.CureTypeChapterVideoFile = s.CureTypeChapterVideoFile; else d.CureTypeChapterVideoFile = "";
            // The section chain is converted by the list helper, so null sections come back as
            // null and a chain whose head has IDX <= 0 comes back as an empty collection.
            d.aAcuCureTypeSection = ACAcuCureTypeSection_M2VMList(s.aAcuCureTypeSection);
            return d;
        }

        /// <summary>
        /// Walks a model chain through next and builds one view model per node. The per-node
        /// copying repeats ACAcuCureTypeChapter_M2VM line for line, so any field mapping change
        /// must be made in both places.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeChapter> ACAcuCureTypeChapter_M2VMList(Com.Torvilio.Acupuncture.ACAcuCureTypeChapter s)
        {
            if (s == null) return null;
            ObservableCollection<XACAcuCureTypeChapter> dList = new ObservableCollection<XACAcuCureTypeChapter>();
            // The walk ends at the end of the chain or at the first node whose IDX is not
            // positive. Example: IDX 4 → 9 → 0 → 7 gives two items, and the node with IDX 7 is
            // never reached.
            while (s != null && s.IDX > 0)
            {
                XACAcuCureTypeChapter d = new XACAcuCureTypeChapter();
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
                if (s.CureTypeChapter != null) d.CureTypeChapter = s.CureTypeChapter; else d.CureTypeChapter = "";
                if (s.CureTypeChapterName != null) d.CureTypeChapterName = s.CureTypeChapterName; else d.CureTypeChapterName = "";
                if (s.CureTypeChapterContent != null) d.CureTypeChapterContent = s.CureTypeChapterContent; else d.CureTypeChapterContent = "";
                if (s.CureTypeChapterPictureFile != null) d.CureTypeChapterPictureFile = s.CureTypeChapterPictureFile; else d.CureTypeChapterPictureFile = "";
                if (s.CureTypeChapterVideoFile != null) d.CureTypeChapterVideoFile = s.CureTypeChapterVideoFile; else d.CureTypeChapterVideoFile = "";
                d.aAcuCureTypeSection = ACAcuCureTypeSection_M2VMList(s.aAcuCureTypeSection);
                dList.Add(d);
                // Advancing through next is what makes the loop finish. The chain is only read and
                // is left unchanged.
                s = s.next;
            }
            return dList;
        }

        /// <summary>
        /// Turns a collection into a singly linked model chain in the same order and returns its
        /// head, or null when the collection is null or empty. Every item passes through
        /// ACAcuCureTypeChapter_VM2M, so items with a null XCreateTime are given defaults in place.
        /// </summary>
        public static Com.Torvilio.Acupuncture.ACAcuCureTypeChapter ACAcuCureTypeChapter_VM2MList(ObservableCollection<XACAcuCureTypeChapter> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeChapter d = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeChapter s_pre = null;
            foreach (XACAcuCureTypeChapter s2 in aList)
            {
                Com.Torvilio.Acupuncture.ACAcuCureTypeChapter s = ACAcuCureTypeChapter_VM2M(s2);
                // The first item becomes the head d, and each later one is attached to the
                // previous tail s_pre. Example: [A, B, C] gives A.next = B, B.next = C, and A is
                // returned.
                if (s_pre == null) d = s; else s_pre.next = s;
                s_pre = s;
            }
            return d;
        }





        // Object XACAcuCureTypeSection  *** wcf按AcuCureTypeSection***

        public static XACAcuCureTypeSection XACAcuCureTypeSection_AddDB(string connectStr, XACAcuCureTypeSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // Converts the incoming view model (VM2M may fill in defaults when XCreateTime is
            // null), runs the model's AddDB with fChild and fCheckName unchanged, then converts
            // that same model object back. Any field the model changes during the call therefore
            // reaches the caller.
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection dbs = ACAcuCureTypeSection_VM2M(s);
            dbs.AddDB(connectStr, fChild, fCheckName);
            return ACAcuCureTypeSection_M2VM(dbs);
        }

        /// <summary>
        /// Follows the same convert, call, convert-back sequence as the add method, but calls
        /// EditDB. The returned view model is a new object; the one passed in is only touched by
        /// VM2M's default filling.
        /// </summary>
        public static XACAcuCureTypeSection XACAcuCureTypeSection_EditDB(string connectStr, XACAcuCureTypeSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection dbs = ACAcuCureTypeSection_VM2M(s);
            dbs.EditDB(connectStr, fChild, fCheckName);
            return ACAcuCureTypeSection_M2VM(dbs);
        }

        /// <summary>
        /// The int from the model's DeleteDB is returned unchanged. Its meaning is decided by the
        /// model. The record is converted first, so a never-saved item still gets defaults before
        /// deletion.
        /// </summary>
        public static int XACAcuCureTypeSection_DeleteDB(string connectStr, XACAcuCureTypeSection s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection dbs = ACAcuCureTypeSection_VM2M(s);
            return dbs.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Loads one full section record by id and converts it without checking IDX, so a missing
        /// id still yields a non-null view model.
        /// </summary>
        public static XACAcuCureTypeSection XACAcuCureTypeSection_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSection();
            s.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuCureTypeSection_M2VM(s);
        }

        /// <summary>
        /// Returns the model's GetDBx result for the given IDX as a collection. Because the model
        /// result goes through the list converter, more than one linked node can come back.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSection> XACAcuCureTypeSection_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSection();
            s.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuCureTypeSection_M2VMList(s);
        }

        /// <summary>
        /// Full-record version of the by-parent lookup: all matching sections under iPar, converted
        /// through the chain walk that stops at a non-positive IDX.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSection> XACAcuCureTypeSection_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSection();
            s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCureTypeSection_M2VMList(s);
        }

        /// <summary>
        /// Builds its WHERE clause like the head listing, but selects every column and loads
        /// through GetDBbySql rather than the head loader. The same filter rules hold: negative
        /// numbers or an empty owner skip a filter, and XCurrent is always compared.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSection> XACAcuCureTypeSection_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSection();
            // SELECT * returns every column of AcuCureTypeSection, so the text fields left out of
            // the head query are read here as well.
            string sList = "SELECT * from AcuCureTypeSection WHERE ";
            if (XOwner != null && XOwner != "")
                sList += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                sList += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0)
                sList += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0)
                sList += " XStatus = " + iStatus.ToString() + " AND ";
            sList += " XCurrent = " + iCurrent.ToString();
            // The generated query goes to the full loader, GetDBbySql. The head listing below uses
            // GetDBHeadbySql instead.
            s.GetDBbySql(connectStr, sList, cLevel, maxLevel);
            return ACAcuCureTypeSection_M2VMList(s);
        }

        /// <summary>
        /// Runs a caller-written SQL string through the full-record loader and converts the chain.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSection> XACAcuCureTypeSection_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSection();
            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureTypeSection_M2VMList(s);
        }

        /// <summary>
        /// Delegates the name search to the model with sValue, iSource and iParent unchanged. No
        /// cLevel or maxLevel is passed, unlike the other loaders here.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSection> XACAcuCureTypeSection_FindByCureTypeSectionName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSection();
            s.FindByCureTypeSectionName(connectStr, sValue, iSource, iParent);
            return ACAcuCureTypeSection_M2VMList(s);
        }

        /// <summary>
        /// Head-only counterpart of XACAcuCureTypeSection_GetDB. It also converts without checking
        /// IDX, so the result is never null.
        /// </summary>
        public static XACAcuCureTypeSection XACAcuCureTypeSection_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSection();
            s.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuCureTypeSection_M2VM(s);
        }

        /// <summary>
        /// Head-only lookup of sections under iPar. An empty match gives an empty collection.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSection> XACAcuCureTypeSection_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSection();
            s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCureTypeSection_M2VMList(s);
        }

        /// <summary>
        /// The column list must match the SELECT in XACAcuCureTypeSection_ListDBHead; the two
        /// strings are maintained separately.
        /// </summary>
        public static string XACAcuCureTypeSection_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            string sList = "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            sList += ",CureTypeSectionName";
            return sList;
        }

        /// <summary>
        /// Section version of the head listing, with the same rules: owner matched with LIKE and
        /// doubled quotes, negative numeric filters skipped, and XCurrent always compared last to
        /// close the trailing AND.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSection> XACAcuCureTypeSection_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSection();
            string sList = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            sList += ",CureTypeSectionName from AcuCureTypeSection WHERE ";
            if (XOwner != null && XOwner != "")
                sList += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                sList += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0)
                sList += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0)
                sList += " XStatus = " + iStatus.ToString() + " AND ";
            sList += " XCurrent = " + iCurrent.ToString();
            // Only head columns are selected, so text fields outside that list depend on what the
            // model leaves in them, with nulls converted to empty strings.
            s.GetDBHeadbySql(connectStr, sList, cLevel, maxLevel);
            return ACAcuCureTypeSection_M2VMList(s);
        }

        /// <summary>
        /// Passes sFilter unchanged to the model's head filter query.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSection> XACAcuCureTypeSection_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSection();
            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuCureTypeSection_M2VMList(s);
        }

        /// <summary>
        /// Forwards IsDistinct and nMax along with the filter; their effect is defined by the
        /// model.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSection> XACAcuCureTypeSection_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSection();
            s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuCureTypeSection_M2VMList(s);
        }

        /// <summary>
        /// Passes a caller-built query to GetDBHeadbySqlX and converts every node up to the first
        /// one with a non-positive IDX.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSection> XACAcuCureTypeSection_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSection();
            s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuCureTypeSection_M2VMList(s);
        }

        /// <summary>
        /// Runs caller-supplied SQL through the head loader.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSection> XACAcuCureTypeSection_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSection();
            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureTypeSection_M2VMList(s);
        }

        /// <summary>
        /// Section version of the view-to-model copy. It likewise writes defaults into the caller's
        /// object when XCreateTime is null, and it recurses into subsections.
        /// </summary>
        public static Com.Torvilio.Acupuncture.ACAcuCureTypeSection ACAcuCureTypeSection_VM2M(XACAcuCureTypeSection s)
        {
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection d = new Com.Torvilio.Acupuncture.ACAcuCureTypeSection();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            // Defaults apply only when XCreateTime is null. A record that already has a creation
            // time keeps its XTime, privileges, current flag and status exactly as sent.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            if (s.CureTypeSection != null) d.CureTypeSection = s.CureTypeSection; else d.CureTypeSection = "";
            if (s.CureTypeSectionName != null) d.CureTypeSectionName = s.CureTypeSectionName; else d.CureTypeSectionName = "";
            if (s.CureTypeSectionContent != null) d.CureTypeSectionContent = s.CureTypeSectionContent; else d.CureTypeSectionContent = "";
            if (s.CureTypeSectionPictureFile != null) d.CureTypeSectionPictureFile = s.CureTypeSectionPictureFile; else d.CureTypeSectionPictureFile = "";
            if (s.CureTypeSectionVideoFile != null) d.CureTypeSectionVideoFile = s.CureTypeSectionVideoFile; else d.CureTypeSectionVideoFile = "";
            // Subsections become a linked chain through their own list helper. An empty collection
            // becomes null, not an empty chain.
            d.aAcuCureTypeSubSection = ACAcuCureTypeSubSection_VM2MList(s.aAcuCureTypeSubSection);
            return d;
        }

        /// <summary>
        /// Copies a single model section and its subsection chain, ignoring next. s must be
        /// non-null.
        /// </summary>
        public static XACAcuCureTypeSection ACAcuCureTypeSection_M2VM(Com.Torvilio.Acupuncture.ACAcuCureTypeSection s)
        {
            XACAcuCureTypeSection d = new XACAcuCureTypeSection();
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
            if (s.CureTypeSection != null) d.CureTypeSection = s.CureTypeSection; else d.CureTypeSection = "";
            if (s.CureTypeSectionName != null) d.CureTypeSectionName = s.CureTypeSectionName; else d.CureTypeSectionName = "";
            if (s.CureTypeSectionContent != null) d.CureTypeSectionContent = s.CureTypeSectionContent; else d.CureTypeSectionContent = "";
            if (s.CureTypeSectionPictureFile != null) d.CureTypeSectionPictureFile = s.CureTypeSectionPictureFile; else d.CureTypeSectionPictureFile = "";
            if (s.CureTypeSectionVideoFile != null) d.CureTypeSectionVideoFile = s.CureTypeSectionVideoFile; else d.CureTypeSectionVideoFile = "";
            // The subsection conversion uses the list helper, so its stop-at-non-positive-IDX rule
            // applies to the children too.
            d.aAcuCureTypeSubSection = ACAcuCureTypeSubSection_M2VMList(s.aAcuCureTypeSubSection);
            return d;
        }

        /// <summary>
        /// Converts a section chain to a collection. The copy block repeats
        /// ACAcuCureTypeSection_M2VM and must be kept in step with it.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSection> ACAcuCureTypeSection_M2VMList(Com.Torvilio.Acupuncture.ACAcuCureTypeSection s)
        {
            if (s == null) return null;
            ObservableCollection<XACAcuCureTypeSection> dList = new ObservableCollection<XACAcuCureTypeSection>();
            // Both checks are needed: s != null ends the walk at the tail, and s.IDX > 0 ends it
            // at an unloaded or placeholder node. The head test above only covers a null chain.
            while (s != null && s.IDX > 0)
            {
                XACAcuCureTypeSection d = new XACAcuCureTypeSection();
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
                if (s.CureTypeSection != null) d.CureTypeSection = s.CureTypeSection; else d.CureTypeSection = "";
                if (s.CureTypeSectionName != null) d.CureTypeSectionName = s.CureTypeSectionName; else d.CureTypeSectionName = "";
                if (s.CureTypeSectionContent != null) d.CureTypeSectionContent = s.CureTypeSectionContent; else d.CureTypeSectionContent = "";
                if (s.CureTypeSectionPictureFile != null) d.CureTypeSectionPictureFile = s.CureTypeSectionPictureFile; else d.CureTypeSectionPictureFile = "";
                if (s.CureTypeSectionVideoFile != null) d.CureTypeSectionVideoFile = s.CureTypeSectionVideoFile; else d.CureTypeSectionVideoFile = "";
                d.aAcuCureTypeSubSection = ACAcuCureTypeSubSection_M2VMList(s.aAcuCureTypeSubSection);
                dList.Add(d);
                s = s.next;
            }
            return dList;
        }

        /// <summary>
        /// Builds a section chain in collection order and returns its head, or null for a null or
        /// empty collection. Each item may get defaults written into it by VM2M.
        /// </summary>
        public static Com.Torvilio.Acupuncture.ACAcuCureTypeSection ACAcuCureTypeSection_VM2MList(ObservableCollection<XACAcuCureTypeSection> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection d = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSection s_pre = null;
            foreach (XACAcuCureTypeSection s2 in aList)
            {
                Com.Torvilio.Acupuncture.ACAcuCureTypeSection s = ACAcuCureTypeSection_VM2M(s2);
                // s_pre always holds the current tail, so appending costs one assignment per item
                // and the order is kept.
                if (s_pre == null) d = s; else s_pre.next = s;
                s_pre = s;
            }
            return d;
        }





        // Object XACAcuCureTypeSubSection  *** wcf按AcuCureTypeSubSection***

        public static XACAcuCureTypeSubSection XACAcuCureTypeSubSection_AddDB(string connectStr, XACAcuCureTypeSubSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // Subsection add follows the section pattern. VM2M may fill defaults into s, the
            // model's AddDB runs with the flags unchanged, and the same model object is converted
            // back for the reply.
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSubSection dbs = ACAcuCureTypeSubSection_VM2M(s);
            dbs.AddDB(connectStr, fChild, fCheckName);
            return ACAcuCureTypeSubSection_M2VM(dbs);
        }

        /// <summary>
        /// Converts, calls the model's EditDB, and returns a fresh view model built from the model
        /// object afterwards.
        /// </summary>
        public static XACAcuCureTypeSubSection XACAcuCureTypeSubSection_EditDB(string connectStr, XACAcuCureTypeSubSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSubSection dbs = ACAcuCureTypeSubSection_VM2M(s);
            dbs.EditDB(connectStr, fChild, fCheckName);
            return ACAcuCureTypeSubSection_M2VM(dbs);
        }

        /// <summary>
        /// Returns the model's DeleteDB count or code unchanged, after converting the view model
        /// (which may write defaults into it).
        /// </summary>
        public static int XACAcuCureTypeSubSection_DeleteDB(string connectStr, XACAcuCureTypeSubSection s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSubSection dbs = ACAcuCureTypeSubSection_VM2M(s);
            return dbs.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Loads one subsection by id. The single-item converter does not check IDX, so the caller
        /// always receives an object.
        /// </summary>
        public static XACAcuCureTypeSubSection XACAcuCureTypeSubSection_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSubSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSubSection();
            s.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuCureTypeSubSection_M2VM(s);
        }

        /// <summary>
        /// Loads through the model's GetDBx for the given IDX and returns all linked nodes up to
        /// the first one with a non-positive IDX.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubSection> XACAcuCureTypeSubSection_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSubSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSubSection();
            s.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuCureTypeSubSection_M2VMList(s);
        }

        /// <summary>
        /// Returns all subsections under iPar, with an empty collection when none match.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubSection> XACAcuCureTypeSubSection_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuCureTypeSubSection s = new Com.Torvilio.Acupuncture.ACAcuCureTypeSubSection();
            s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCureTypeSubSection_M2VMList(s);
        }





    }
}
