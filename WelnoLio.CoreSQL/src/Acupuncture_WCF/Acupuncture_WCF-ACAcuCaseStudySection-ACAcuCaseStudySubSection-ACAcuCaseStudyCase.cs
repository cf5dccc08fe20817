/*
 * Exposes case study sections, subsections and cases as static service calls that translate
 * between the X-prefixed view-model classes and the Acupuncture model classes. Each read creates
 * an empty model object, lets it load from the database named by the connection string, and
 * converts the resulting chain of models (linked through next) into an ObservableCollection. Each
 * write goes the other way: it converts a view model to a model, calls the model's database
 * method, and converts that same model back. The conversions recurse into child lists, so a
 * section carries its subsections and a subsection carries its cases. Every method sets the
 * ServiceError out parameter to null, and no shown path assigns it anything else.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime;

namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {

        /// <summary>
        /// Builds a WHERE clause from optional filters and loads only the head columns of matching
        /// sections. A null or empty owner leaves its condition out, and so does a negative source,
        /// parent or status. The XCurrent test is always appended last, so the clause never ends in
        /// a dangling AND. For example, an empty owner, iSource 5, iParent -1, iStatus 0 and
        /// iCurrent 1 give a clause testing XSource_IDX = 5 AND XStatus = 0 AND XCurrent = 1.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySection> XACAcuCaseStudySection_ListDBHead(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySection wACAcuCaseStudySection = new Acupuncture.ACAcuCaseStudySection();
            // Only the bookkeeping columns and the section name are selected; the content, picture
            // and video columns are not part of this query.
            String sqlstr = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CaseStudySectionName from AcuCaseStudySection WHERE ";
            // The owner is compared with LIKE, so any % or _ in it acts as a wildcard. Each single
            // quote is doubled, so ab'c is written into the literal as ab''c.
            if (XOwner is not null && XOwner != "") sqlstr = sqlstr + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            // Zero passes this test and becomes a real filter; only negative values such as -1
            // turn the condition off.
            if (iSource >= 0) sqlstr = sqlstr + " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) sqlstr = sqlstr + " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) sqlstr = sqlstr + " XStatus = " + iStatus.ToString() + " AND ";
            // XCurrent has no skip value: even a negative iCurrent is compared literally.
            sqlstr = sqlstr + " XCurrent = " + iCurrent.ToString();


            // cLevel and maxLevel are passed on unchanged, and the model object becomes the head
            // of the chain that the conversion below walks.
            wACAcuCaseStudySection.GetDBHeadbySql(connectStr, sqlstr, cLevel, maxLevel);
            // The model was just created, so the null branch of the conversion is not taken here;
            // a head whose IDX is zero or less yields an empty collection.
            return Acupuncture_WCF.ACAcuCaseStudySection_M2VMList(wACAcuCaseStudySection);
        }

        /// <summary>
        /// The caller's filter text goes to the model's head query without being inspected, and the
        /// result is converted the same way as in the other head queries.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySection> XACAcuCaseStudySection_GetDBHeadbyFilter(String connectStr, String sFilter, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySection wACAcuCaseStudySection = new Acupuncture.ACAcuCaseStudySection();
            wACAcuCaseStudySection.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return Acupuncture_WCF.ACAcuCaseStudySection_M2VMList(wACAcuCaseStudySection);
        }
        /// <summary>
        /// Same as the filter variant, with IsDistinct and nMax also forwarded to the model
        /// unchanged.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySection> XACAcuCaseStudySection_GetDBHeadbyFilterX(String connectStr, String sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySection wACAcuCaseStudySection = new Acupuncture.ACAcuCaseStudySection();
            wACAcuCaseStudySection.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return Acupuncture_WCF.ACAcuCaseStudySection_M2VMList(wACAcuCaseStudySection);
        }

        /// <summary>
        /// Sends a caller-written query through the model's GetDBHeadbySqlX path, whereas the next
        /// method uses GetDBHeadbySql; both convert the resulting chain the same way.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySection> XACAcuCaseStudySection_GetDBHeadbySqlX(String connectStr, string sQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySection wACAcuCaseStudySection = new Acupuncture.ACAcuCaseStudySection();
            wACAcuCaseStudySection.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return Acupuncture_WCF.ACAcuCaseStudySection_M2VMList(wACAcuCaseStudySection);
        }

        /// <summary>
        /// Hands a caller-written query to the same model method that
        /// XACAcuCaseStudySection_ListDBHead uses with its generated clause.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySection> XACAcuCaseStudySection_GetDBHeadbySql(String connectStr, string myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySection wACAcuCaseStudySection = new Acupuncture.ACAcuCaseStudySection();
            wACAcuCaseStudySection.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return Acupuncture_WCF.ACAcuCaseStudySection_M2VMList(wACAcuCaseStudySection);
        }


        /// <summary>
        /// Converts one section view model to a model, including its subsection list and, through
        /// that, each subsection's cases. A view model whose XCreateTime is null is treated as new:
        /// both times are set to now, and the privileges, current flag and status get fixed
        /// defaults. These defaults are written into the view model passed in, so the caller's
        /// object changes too before it is copied.
        /// </summary>
        public static Acupuncture.ACAcuCaseStudySection ACAcuCaseStudySection_VM2M(XACAcuCaseStudySection s)
        {
            Acupuncture.ACAcuCaseStudySection m = new Acupuncture.ACAcuCaseStudySection();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
            // Only a null creation time triggers the defaults; a view model that already has a
            // creation time keeps its own XTime, privilege, current and status values.
            if (s.XCreateTime == null)
            {
                // DateTime.Now is read twice, so the two times can differ slightly.
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XOwner = s.XOwner;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            // Null strings become empty strings, so the model receives no null in these text
            // fields.
            m.CaseStudySection = s.CaseStudySection is not null ? s.CaseStudySection : "";
            m.CaseStudySectionName = s.CaseStudySectionName is not null ? s.CaseStudySectionName : "";
            m.CaseStudySectionContent = s.CaseStudySectionContent is not null ? s.CaseStudySectionContent : "";
            m.CaseStudySectionPictureFile = s.CaseStudySectionPictureFile is not null ? s.CaseStudySectionPictureFile : "";
            m.CaseStudySectionVideoFile = s.CaseStudySectionVideoFile is not null ? s.CaseStudySectionVideoFile : "";
            // A null or empty subsection collection becomes a null child chain, following
            // ACAcuCaseStudySubSection_VM2MList.
            m.aAcuCaseStudySubSection = ACAcuCaseStudySubSection_VM2MList(s.aAcuCaseStudySubSection);
            return m;
        }
      
        /// <summary>
        /// Copies one model into a new view model without testing IDX, unlike the list conversion,
        /// so a model that loaded nothing still yields an object. s must be non-null because it is
        /// dereferenced at once.
        /// </summary>
        public static XACAcuCaseStudySection ACAcuCaseStudySection_M2VM(Acupuncture.ACAcuCaseStudySection s)
        {
            XACAcuCaseStudySection vm = new XACAcuCaseStudySection();
            vm.IDX = s.IDX;
            vm.XSource_IDX = s.XSource_IDX;
            vm.XParent_IDX = s.XParent_IDX;
            vm.XParent_TBL = s.XParent_TBL;
            vm.XParent_OBJ = s.XParent_OBJ;
            vm.XCreateTime = s.XCreateTime;
            vm.XTime = s.XTime;
            vm.XOwner = s.XOwner;
            vm.XReadPrvg = s.XReadPrvg;
            vm.XWritePrvg = s.XWritePrvg;
            vm.XCurrent = s.XCurrent;
            vm.XStatus = s.XStatus;
            vm.CaseStudySection = s.CaseStudySection is not null ? s.CaseStudySection : "";
            vm.CaseStudySectionName = s.CaseStudySectionName is not null ? s.CaseStudySectionName : "";
            vm.CaseStudySectionContent = s.CaseStudySectionContent is not null ? s.CaseStudySectionContent : "";
            vm.CaseStudySectionPictureFile = s.CaseStudySectionPictureFile is not null ? s.CaseStudySectionPictureFile : "";
            vm.CaseStudySectionVideoFile = s.CaseStudySectionVideoFile is not null ? s.CaseStudySectionVideoFile : "";
            // The subsection chain goes through the list conversion, which in turn converts each
            // subsection's case chain.
            vm.aAcuCaseStudySubSection = ACAcuCaseStudySubSection_M2VMList(s.aAcuCaseStudySubSection);
            return vm;
        }

        /// <summary>
        /// Walks a model chain from its head along next and converts each node. It stops at the end
        /// of the chain or at the first node whose IDX is zero or less, so a chain with IDX values
        /// 4, 0, 7 yields one item. A null head gives null, while a head with IDX 0 gives an empty
        /// collection. Each next must be an ACAcuCaseStudySection, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySection> ACAcuCaseStudySection_M2VMList(Acupuncture.ACAcuCaseStudySection s)
        {
            // Null is the only input that returns null instead of a collection.
            if (s is null)  return null;                   
            ObservableCollection<XACAcuCaseStudySection> oaxList = new ObservableCollection<XACAcuCaseStudySection>();
            for (; s is not null && s.IDX > 0; s = (Acupuncture.ACAcuCaseStudySection)s.next)
            {
                XACAcuCaseStudySection m = new XACAcuCaseStudySection();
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
                m.CaseStudySection = s.CaseStudySection is not null ? s.CaseStudySection : "";
                m.CaseStudySectionName = s.CaseStudySectionName is not null ? s.CaseStudySectionName : "";
                m.CaseStudySectionContent = s.CaseStudySectionContent is not null ? s.CaseStudySectionContent : "";
                m.CaseStudySectionPictureFile = s.CaseStudySectionPictureFile is not null ? s.CaseStudySectionPictureFile : "";
                m.CaseStudySectionVideoFile = s.CaseStudySectionVideoFile is not null ? s.CaseStudySectionVideoFile : "";
                // Children follow the same stopping rule, so a subsection chain whose head has IDX
                // zero or less arrives as an empty collection, not null.
                m.aAcuCaseStudySubSection = ACAcuCaseStudySubSection_M2VMList(s.aAcuCaseStudySubSection);

                oaxList.Add(m);
            }
            return oaxList;
        }

        /// <summary>
        /// Builds a linked model chain from a view-model list, keeping list order: the first
        /// converted node becomes the head, and each later node is attached to the previous node's
        /// next. Every element passes through ACAcuCaseStudySection_VM2M, so elements with a null
        /// creation time receive the default times and flags in place.
        /// </summary>
        public static Acupuncture.ACAcuCaseStudySection ACAcuCaseStudySection_VM2MList(ObservableCollection<XACAcuCaseStudySection> aList)
        {
            // A null or empty list returns null rather than an empty model.
            if (aList == null || aList.Count <= 0)     return null;
            Acupuncture.ACAcuCaseStudySection sHead = null;
            Acupuncture.ACAcuCaseStudySection s0 = null;
            foreach (XACAcuCaseStudySection s in aList)
            {
                Acupuncture.ACAcuCaseStudySection m = ACAcuCaseStudySection_VM2M(s);
                // s0 is null only on the first pass, which is how the head is chosen.
                if (s0 is null) sHead = m; else s0.next = m;
                s0 = m;
            }
            return sHead;
        }


        /// <summary>
        /// Converts the view model, lets the model insert itself with the given flags, then
        /// converts that same model back, so whatever AddDB leaves in it is what the caller
        /// receives. The first conversion also writes the new-record defaults into vms when its
        /// creation time is null.
        /// </summary>
        public static XACAcuCaseStudySubSection XACAcuCaseStudySubSection_AddDB(String connectStr, XACAcuCaseStudySubSection vms, Boolean fChild, Boolean fCheckName, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection sc = ACAcuCaseStudySubSection_VM2M(vms);
            sc.AddDB(connectStr, fChild, fCheckName);
            return (XACAcuCaseStudySubSection)(ACAcuCaseStudySubSection_M2VM(sc));
        }
        /// <summary>
        /// Same round trip as the add call, with EditDB in place of AddDB.
        /// </summary>
        public static XACAcuCaseStudySubSection XACAcuCaseStudySubSection_EditDB(String connectStr, XACAcuCaseStudySubSection vms, Boolean fChild, Boolean fCheckName, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection sc = ACAcuCaseStudySubSection_VM2M(vms);
            sc.EditDB(connectStr, fChild, fCheckName);
            return (XACAcuCaseStudySubSection)(ACAcuCaseStudySubSection_M2VM(sc));
        }
        /// <summary>
        /// Returns the model's DeleteDB result cast to int; the view model is fully converted
        /// first, children included.
        /// </summary>
        public static int XACAcuCaseStudySubSection_DeleteDB(String connectStr, XACAcuCaseStudySubSection vms, Boolean fChild, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection sc = ACAcuCaseStudySubSection_VM2M(vms);
            return (int)(sc.DeleteDB(connectStr, fChild));
        }

        /// <summary>
        /// Loads one subsection by id into a fresh model and converts it with the single-item
        /// conversion, which does not test IDX, so a missing row still produces an object.
        /// </summary>
        public static XACAcuCaseStudySubSection XACAcuCaseStudySubSection_GetDB(String connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection sc = new Acupuncture.ACAcuCaseStudySubSection();
            sc.GetDB(connectStr, iID, cLevel, maxLevel);
            return (XACAcuCaseStudySubSection)(ACAcuCaseStudySubSection_M2VM(sc));
        }

        /// <summary>
        /// Unlike GetDB, this result goes through the list conversion, so it follows next and may
        /// hold several items or none.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySubSection> XACAcuCaseStudySubSection_GetDBx(String connectStr, int IDX, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection aACAcuCaseStudySubSection = new Acupuncture.ACAcuCaseStudySubSection();
            aACAcuCaseStudySubSection.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return (ObservableCollection<XACAcuCaseStudySubSection>)(ACAcuCaseStudySubSection_M2VMList(aACAcuCaseStudySubSection));
        }

        /// <summary>
        /// Loads by parent id; the converted chain is empty when the head's IDX is zero or less.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySubSection> XACAcuCaseStudySubSection_GetDBbyPar(String connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection aACAcuCaseStudySubSection = new Acupuncture.ACAcuCaseStudySubSection();
            aACAcuCaseStudySubSection.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return (ObservableCollection<XACAcuCaseStudySubSection>)(ACAcuCaseStudySubSection_M2VMList(aACAcuCaseStudySubSection));
        }


        /// <summary>
        /// Builds the same optional filter clause as the section head listing, but selects every
        /// column of AcuCaseStudySubSection and loads through GetDBbySql instead of the head
        /// method.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySubSection> XACAcuCaseStudySubSection_ListDB(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection aACAcuCaseStudySubSection = new Acupuncture.ACAcuCaseStudySubSection();
            String sqlstr = "SELECT * from AcuCaseStudySubSection WHERE ";
            if (XOwner is not null && XOwner != "") sqlstr = sqlstr + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sqlstr = sqlstr + " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) sqlstr = sqlstr + " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) sqlstr = sqlstr + " XStatus = " + iStatus.ToString() + " AND ";
            // XCurrent always closes the clause, which lets each earlier condition end with AND.
            sqlstr = sqlstr + " XCurrent = " + iCurrent.ToString();


            aACAcuCaseStudySubSection.GetDBbySql(connectStr, sqlstr, cLevel, maxLevel);
            ObservableCollection<XACAcuCaseStudySubSection> aList = Acupuncture_WCF.ACAcuCaseStudySubSection_M2VMList(aACAcuCaseStudySubSection);
            return (ObservableCollection<XACAcuCaseStudySubSection>)(aList);
        }

        /// <summary>
        /// Runs a caller-written query through the full-row loader and converts the chain it
        /// produces.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySubSection> XACAcuCaseStudySubSection_GetDBbySql(String connectStr, string myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection aACAcuCaseStudySubSection = new Acupuncture.ACAcuCaseStudySubSection();
            aACAcuCaseStudySubSection.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return (ObservableCollection<XACAcuCaseStudySubSection>)(ACAcuCaseStudySubSection_M2VMList(aACAcuCaseStudySubSection));
        }

        /// <summary>
        /// Passes the name value and the source and parent ids to the model's search unchanged,
        /// then converts whatever chain it produces.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySubSection> XACAcuCaseStudySubSection_FindByCaseStudySubSectionName(String connectStr, String sValue, int iSource, int iParent, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection aACAcuCaseStudySubSection = new Acupuncture.ACAcuCaseStudySubSection();
            aACAcuCaseStudySubSection.FindByCaseStudySubSectionName(connectStr, sValue, iSource, iParent);
            return (ObservableCollection<XACAcuCaseStudySubSection>)(ACAcuCaseStudySubSection_M2VMList(aACAcuCaseStudySubSection));
        }


        /// <summary>
        /// Single-item head load; like GetDB, it uses the conversion that does not check IDX.
        /// </summary>
        public static XACAcuCaseStudySubSection XACAcuCaseStudySubSection_GetDBHead(String connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection aACAcuCaseStudySubSection = new Acupuncture.ACAcuCaseStudySubSection();
            aACAcuCaseStudySubSection.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return (XACAcuCaseStudySubSection)(ACAcuCaseStudySubSection_M2VM(aACAcuCaseStudySubSection));
        }
        /// <summary>
        /// Head rows by parent id, converted as a list with the usual IDX stopping rule.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySubSection> XACAcuCaseStudySubSection_GetDBHeadbyPar(String connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection aACAcuCaseStudySubSection = new Acupuncture.ACAcuCaseStudySubSection();
            aACAcuCaseStudySubSection.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return (ObservableCollection<XACAcuCaseStudySubSection>)(ACAcuCaseStudySubSection_M2VMList(aACAcuCaseStudySubSection));
        }
        /// <summary>
        /// Returns the fixed head column list, the same columns that
        /// XACAcuCaseStudySubSection_ListDBHead names in its SELECT. The two lists are written out
        /// separately, so changing one does not change the other.
        /// </summary>
        public static String XACAcuCaseStudySubSection_GetDBHeadFields(out String ServiceError)
        {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CaseStudySubSectionName";
        }
        /// <summary>
        /// Uses the same filter rules as the section head listing: an empty owner and a negative
        /// source, parent or status each drop their condition, XCurrent is always tested, and only
        /// the head columns are selected.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySubSection> XACAcuCaseStudySubSection_ListDBHead(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection aACAcuCaseStudySubSection = new Acupuncture.ACAcuCaseStudySubSection();
            String sqlstr = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CaseStudySubSectionName from AcuCaseStudySubSection WHERE ";
            if (XOwner is not null && XOwner != "") sqlstr = sqlstr + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sqlstr = sqlstr + " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) sqlstr = sqlstr + " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) sqlstr = sqlstr + " XStatus = " + iStatus.ToString() + " AND ";
            sqlstr = sqlstr + " XCurrent = " + iCurrent.ToString();


            aACAcuCaseStudySubSection.GetDBHeadbySql(connectStr, sqlstr, cLevel, maxLevel);
            ObservableCollection<XACAcuCaseStudySubSection> aList = Acupuncture_WCF.ACAcuCaseStudySubSection_M2VMList(aACAcuCaseStudySubSection);
            return (ObservableCollection<XACAcuCaseStudySubSection>)(aList);
        }

        /// <summary>
        /// Forwards the filter text unchanged to the model's head query and converts the resulting
        /// chain.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySubSection> XACAcuCaseStudySubSection_GetDBHeadbyFilter(String connectStr, String sFilter, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection aACAcuCaseStudySubSection = new Acupuncture.ACAcuCaseStudySubSection();
            aACAcuCaseStudySubSection.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            ObservableCollection<XACAcuCaseStudySubSection> aList = Acupuncture_WCF.ACAcuCaseStudySubSection_M2VMList(aACAcuCaseStudySubSection);
            return (ObservableCollection<XACAcuCaseStudySubSection>)(aList);
        }
        /// <summary>
        /// Same as the filter variant, also forwarding IsDistinct and nMax unchanged.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySubSection> XACAcuCaseStudySubSection_GetDBHeadbyFilterX(String connectStr, String sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection aACAcuCaseStudySubSection = new Acupuncture.ACAcuCaseStudySubSection();
            aACAcuCaseStudySubSection.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            ObservableCollection<XACAcuCaseStudySubSection> aList = Acupuncture_WCF.ACAcuCaseStudySubSection_M2VMList(aACAcuCaseStudySubSection);
            return (ObservableCollection<XACAcuCaseStudySubSection>)(aList);
        }

        /// <summary>
        /// Caller-written query through the model's GetDBHeadbySqlX path.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySubSection> XACAcuCaseStudySubSection_GetDBHeadbySqlX(String connectStr, string sQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection aACAcuCaseStudySubSection = new Acupuncture.ACAcuCaseStudySubSection();
            aACAcuCaseStudySubSection.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            ObservableCollection<XACAcuCaseStudySubSection> aList = Acupuncture_WCF.ACAcuCaseStudySubSection_M2VMList(aACAcuCaseStudySubSection);
            return (ObservableCollection<XACAcuCaseStudySubSection>)(aList);
        }

        /// <summary>
        /// Caller-written query through the same model method that ListDBHead feeds with its
        /// generated clause.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySubSection> XACAcuCaseStudySubSection_GetDBHeadbySql(String connectStr, string myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudySubSection aACAcuCaseStudySubSection = new Acupuncture.ACAcuCaseStudySubSection();
            aACAcuCaseStudySubSection.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            ObservableCollection<XACAcuCaseStudySubSection> aList = Acupuncture_WCF.ACAcuCaseStudySubSection_M2VMList(aACAcuCaseStudySubSection);
            return (ObservableCollection<XACAcuCaseStudySubSection>)(aList);
        }


        /// <summary>
        /// Converts one subsection view model, including its cases, with the same new-record rule
        /// as the section conversion. A null XCreateTime sets both times to now and fixed
        /// privilege, current and status values on vms itself before copying.
        /// </summary>
        public static Acupuncture.ACAcuCaseStudySubSection ACAcuCaseStudySubSection_VM2M(XACAcuCaseStudySubSection s)
        {
            Acupuncture.ACAcuCaseStudySubSection m = new Acupuncture.ACAcuCaseStudySubSection();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XOwner = s.XOwner;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            // Each text field, including the note that sections lack, is mapped from null to an
            // empty string.
            m.CaseStudySubSection = s.CaseStudySubSection is not null ? s.CaseStudySubSection : "";
            m.CaseStudySubSectionName = s.CaseStudySubSectionName is not null ? s.CaseStudySubSectionName : "";
            m.CaseStudySubSectionContent = s.CaseStudySubSectionContent is not null ? s.CaseStudySubSectionContent : "";
            m.CaseStudySubSectionNote = s.CaseStudySubSectionNote is not null ? s.CaseStudySubSectionNote : "";
            m.CaseStudySubSectionPictureFile = s.CaseStudySubSectionPictureFile is not null ? s.CaseStudySubSectionPictureFile : "";
            m.CaseStudySubSectionVideoFile = s.CaseStudySubSectionVideoFile is not null ? s.CaseStudySubSectionVideoFile : "";
            // Cases are converted by ACAcuCaseStudyCase_VM2MList, and the chain it returns becomes
            // this subsection's case list.
            m.aAcuCaseStudyCase = ACAcuCaseStudyCase_VM2MList(s.aAcuCaseStudyCase);
            return m;
        }

        /// <summary>
        /// Converts a single subsection to a view model; s must be non-null, IDX is not tested, and
        /// its case chain is converted as a list.
        /// </summary>
        public static XACAcuCaseStudySubSection ACAcuCaseStudySubSection_M2VM(Acupuncture.ACAcuCaseStudySubSection s)
        {
            XACAcuCaseStudySubSection vm = new XACAcuCaseStudySubSection();
            vm.IDX = s.IDX;
            vm.XSource_IDX = s.XSource_IDX;
            vm.XParent_IDX = s.XParent_IDX;
            vm.XParent_TBL = s.XParent_TBL;
            vm.XParent_OBJ = s.XParent_OBJ;
            vm.XCreateTime = s.XCreateTime;
            vm.XTime = s.XTime;
            vm.XOwner = s.XOwner;
            vm.XReadPrvg = s.XReadPrvg;
            vm.XWritePrvg = s.XWritePrvg;
            vm.XCurrent = s.XCurrent;
            vm.XStatus = s.XStatus;
            vm.CaseStudySubSection = s.CaseStudySubSection is not null ? s.CaseStudySubSection : "";
            vm.CaseStudySubSectionName = s.CaseStudySubSectionName is not null ? s.CaseStudySubSectionName : "";
            vm.CaseStudySubSectionContent = s.CaseStudySubSectionContent is not null ? s.CaseStudySubSectionContent : "";
            vm.CaseStudySubSectionNote = s.CaseStudySubSectionNote is not null ? s.CaseStudySubSectionNote : "";
            vm.CaseStudySubSectionPictureFile = s.CaseStudySubSectionPictureFile is not null ? s.CaseStudySubSectionPictureFile : "";
            vm.CaseStudySubSectionVideoFile = s.CaseStudySubSectionVideoFile is not null ? s.CaseStudySubSectionVideoFile : "";
            vm.aAcuCaseStudyCase = ACAcuCaseStudyCase_M2VMList(s.aAcuCaseStudyCase);
            return vm;
        }

        /// <summary>
        /// Same walk as the section list conversion: it follows next from the head, stops at the
        /// end or at the first IDX of zero or less, and converts each node's case chain too. Each
        /// next must be an ACAcuCaseStudySubSection for the cast to succeed.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySubSection> ACAcuCaseStudySubSection_M2VMList(Acupuncture.ACAcuCaseStudySubSection s)
        {
            if (s is null)  return null; 
            ObservableCollection<XACAcuCaseStudySubSection> oaxList = new ObservableCollection<XACAcuCaseStudySubSection>();
            for (; s is not null && s.IDX > 0; s = (Acupuncture.ACAcuCaseStudySubSection)s.next)
            {
                XACAcuCaseStudySubSection m = new XACAcuCaseStudySubSection();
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
                m.CaseStudySubSection = s.CaseStudySubSection is not null ? s.CaseStudySubSection : "";
                m.CaseStudySubSectionName = s.CaseStudySubSectionName is not null ? s.CaseStudySubSectionName : "";
                m.CaseStudySubSectionContent = s.CaseStudySubSectionContent is not null ? s.CaseStudySubSectionContent : "";
                m.CaseStudySubSectionNote = s.CaseStudySubSectionNote is not null ? s.CaseStudySubSectionNote : "";
                m.CaseStudySubSectionPictureFile = s.CaseStudySubSectionPictureFile is not null ? s.CaseStudySubSectionPictureFile : "";
                m.CaseStudySubSectionVideoFile = s.CaseStudySubSectionVideoFile is not null ? s.CaseStudySubSectionVideoFile : "";
                m.aAcuCaseStudyCase = ACAcuCaseStudyCase_M2VMList(s.aAcuCaseStudyCase);
                oaxList.Add(m);
            }
            return oaxList;
        }

        /// <summary>
        /// Links converted subsections in list order and returns the head, or null for a null or
        /// empty list.
        /// </summary>
        public static Acupuncture.ACAcuCaseStudySubSection ACAcuCaseStudySubSection_VM2MList(ObservableCollection<XACAcuCaseStudySubSection> aList)
        {
            if (aList == null || aList.Count <= 0)  return null;        
            Acupuncture.ACAcuCaseStudySubSection sHead = null;
            Acupuncture.ACAcuCaseStudySubSection s0 = null;
            foreach (XACAcuCaseStudySubSection s in aList)
            {
                Acupuncture.ACAcuCaseStudySubSection m = ACAcuCaseStudySubSection_VM2M(s);
                // The first pass sets the head; each later pass hangs the new node on the previous
                // one.
                if (s0 is null) sHead = m; else s0.next = m;
                s0 = m;
            }
            return sHead;
        }

        /// <summary>
        /// Round trip for one case: convert the view model, let the model add itself, then convert
        /// the same model back.
        /// </summary>
        public static XACAcuCaseStudyCase XACAcuCaseStudyCase_AddDB(String connectStr, XACAcuCaseStudyCase vms, Boolean fChild, Boolean fCheckName, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudyCase sc = ACAcuCaseStudyCase_VM2M(vms);
            sc.AddDB(connectStr, fChild, fCheckName);
            return (XACAcuCaseStudyCase)(ACAcuCaseStudyCase_M2VM(sc));
        }
        /// <summary>
        /// Same round trip as the add call, with EditDB in place of AddDB.
        /// </summary>
        public static XACAcuCaseStudyCase XACAcuCaseStudyCase_EditDB(String connectStr, XACAcuCaseStudyCase vms, Boolean fChild, Boolean fCheckName, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudyCase sc = ACAcuCaseStudyCase_VM2M(vms);
            sc.EditDB(connectStr, fChild, fCheckName);
            return (XACAcuCaseStudyCase)(ACAcuCaseStudyCase_M2VM(sc));
        }
        /// <summary>
        /// Returns the model's DeleteDB result cast to int, after a full conversion of the view
        /// model.
        /// </summary>
        public static int XACAcuCaseStudyCase_DeleteDB(String connectStr, XACAcuCaseStudyCase vms, Boolean fChild, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudyCase sc = ACAcuCaseStudyCase_VM2M(vms);
            return (int)(sc.DeleteDB(connectStr, fChild));
        }

        /// <summary>
        /// Single case by id, converted without an IDX check, so an object comes back even when
        /// nothing was loaded.
        /// </summary>
        public static XACAcuCaseStudyCase XACAcuCaseStudyCase_GetDB(String connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudyCase sc = new Acupuncture.ACAcuCaseStudyCase();
            sc.GetDB(connectStr, iID, cLevel, maxLevel);
            return (XACAcuCaseStudyCase)(ACAcuCaseStudyCase_M2VM(sc));
        }

        /// <summary>
        /// List form of the id lookup: follows next and stops at the first IDX of zero or less.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudyCase> XACAcuCaseStudyCase_GetDBx(String connectStr, int IDX, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudyCase aACAcuCaseStudyCase = new Acupuncture.ACAcuCaseStudyCase();
            aACAcuCaseStudyCase.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return (ObservableCollection<XACAcuCaseStudyCase>)(ACAcuCaseStudyCase_M2VMList(aACAcuCaseStudyCase));
        }

        /// <summary>
        /// Cases by parent id, converted as a list; empty when the head's IDX is zero or less.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudyCase> XACAcuCaseStudyCase_GetDBbyPar(String connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Acupuncture.ACAcuCaseStudyCase aACAcuCaseStudyCase = new Acupuncture.ACAcuCaseStudyCase();
            aACAcuCaseStudyCase.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return (ObservableCollection<XACAcuCaseStudyCase>)(ACAcuCaseStudyCase_M2VMList(aACAcuCaseStudyCase));
        }
    }
}
