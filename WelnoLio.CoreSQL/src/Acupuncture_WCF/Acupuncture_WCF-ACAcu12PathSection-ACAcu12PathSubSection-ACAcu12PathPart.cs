/*
 * Converts acupuncture path sections, subsections and parts between the model objects in
 * Torvilio.Acupuncture, which are chained through next, and ObservableCollection view-model X
 * types, and wraps the subsection and part database calls. Each wrapper sets ServiceError to null,
 * turns any incoming view model into a model, calls the model's database method, then turns the
 * model state back into a view model or collection. The converters nest: each section carries a
 * subsection collection, each subsection carries a part collection, and each part carries a
 * subpart chain. Model-to-view converters replace null text fields with "", and view-to-model
 * converters fill default audit fields when XCreateTime is null.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;


using System.Data.SqlClient;

namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {
        /// <summary>
        /// Walks the model chain through next and copies each node into a new view model,
        /// converting its subsection chain recursively. It returns null only for a null head. A
        /// head whose IDX is 0 or less gives an empty collection. Walking stops at the first node
        /// with IDX &lt;= 0, so the chain IDX 4 → 7 → 0 → 9 yields only the items 4 and 7.
        /// </summary>
        public static ObservableCollection<XACAcu12PathSection>
               ACAcu12PathSection_M2VMList(Torvilio.Acupuncture.ACAcu12PathSection s)
        {
            // A null head gives null, not an empty collection, so callers must tell the two apart.
            if (s == null) return null;
            ObservableCollection<XACAcu12PathSection> aList = new ObservableCollection<XACAcu12PathSection>();

            // The IDX > 0 test lets an unfilled model, one never loaded from a row, count as "no
            // rows" and end the list.
            while (s != null && s.IDX > 0) {
                XACAcu12PathSection o = new XACAcu12PathSection();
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
                o.iSeq = s.iSeq;
                // Null text becomes "", so every string in the returned view model is non-null for
                // binding.
                if(s.A12PathSection != null)
                    o.A12PathSection = s.A12PathSection;
                else
                    o.A12PathSection = "";
                if (s.A12PathSectionName != null)
                    o.A12PathSectionName = s.A12PathSectionName;
                else
                    o.A12PathSectionName = "";
                if (s.A12PathSectionContent != null)
                    o.A12PathSectionContent = s.A12PathSectionContent;
                else
                    o.A12PathSectionContent = "";
                if (s.A12PathSectionPictureFile != null)
                    o.A12PathSectionPictureFile = s.A12PathSectionPictureFile;
                else
                    o.A12PathSectionPictureFile = "";
                if (s.A12PathSectionVideoFile != null)
                    o.A12PathSectionVideoFile = s.A12PathSectionVideoFile;
                else
                    o.A12PathSectionVideoFile = "";

                // The nested subsection chain goes through the same walk, so it also yields null
                // for a null chain and an empty collection when its head has IDX <= 0.
                o.aAcu12PathSubSection = ACAcu12PathSubSection_M2VMList(s.aAcu12PathSubSection);

                aList.Add(o);

                // Advancing through next is what ends the loop when the last node's next is null.
                s = s.next;
            }

            return aList;
        }

        /// <summary>
        /// Rebuilds a model chain from the collection in order, converting each item with
        /// ACAcu12PathSection_VM2M. i1 keeps the head and id keeps the tail. For items A, B, C the
        /// result is A, with A.next = B and B.next = C.
        /// </summary>
        public static Torvilio.Acupuncture.ACAcu12PathSection
               ACAcu12PathSection_VM2MList(ObservableCollection<XACAcu12PathSection> aList)
        {
            // A null or empty collection returns null rather than an empty model node.
            if (aList == null || aList.Count <= 0) return null;

            Torvilio.Acupuncture.ACAcu12PathSection i1 = null;
            Torvilio.Acupuncture.ACAcu12PathSection id = null;
            foreach (XACAcu12PathSection o in aList)
            {
                Torvilio.Acupuncture.ACAcu12PathSection nl = ACAcu12PathSection_VM2M(o);

                // On the first item the tail is still null, so that node becomes the head. On
                // later items it is linked after the current tail.
                if (id == null)
                    i1 = nl;
                else
                    id.next = nl;

                id = nl;
            }

            return i1;
        } /* END FUNC */

        /// <summary>
        /// Adds one subsection with a round trip through the model. The view model goes through
        /// VM2M, model AddDB runs with the child and name-check flags, and the model is converted
        /// back with M2VM. The caller should use the returned object rather than s, because s is
        /// only the input. No line here sets ServiceError to anything but null, and an exception
        /// from AddDB leaves this method uncaught.
        /// </summary>
        public static XACAcu12PathSubSection XACAcu12PathSubSection_AddDB(
            string connectStr, XACAcu12PathSubSection s, bool fChild, bool fCheckName, out String ServiceError)
        {
            ServiceError = null;

            // VM2M can write default audit values into s itself when its XCreateTime is null.
            Torvilio.Acupuncture.ACAcu12PathSubSection ms = ACAcu12PathSubSection_VM2M(s);
            ms.AddDB(connectStr, fChild, fCheckName);

            return ACAcu12PathSubSection_M2VM(ms);
        }
        /// <summary>
        /// Same path as the add wrapper, but it runs model EditDB. The result is rebuilt from the
        /// model after the edit.
        /// </summary>
        public static XACAcu12PathSubSection XACAcu12PathSubSection_EditDB(
            string connectStr, XACAcu12PathSubSection s, bool fChild, bool fCheckName, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathSubSection ms = ACAcu12PathSubSection_VM2M(s);
            ms.EditDB(connectStr, fChild, fCheckName);

            return ACAcu12PathSubSection_M2VM(ms);
        }

        /// <summary>
        /// Returns the integer from model DeleteDB unchanged. The view model is converted only so
        /// that the model has the fields the delete needs.
        /// </summary>
        public static Int32 XACAcu12PathSubSection_DeleteDB(
            string connectStr, XACAcu12PathSubSection s, bool fChild, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathSubSection ms = ACAcu12PathSubSection_VM2M(s);
            return ms.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Loads by id into a fresh model and converts it with the single-item M2VM. That converter
        /// does not check IDX, so a lookup that loads nothing still returns a view model rather
        /// than null.
        /// </summary>
        public static XACAcu12PathSubSection XACAcu12PathSubSection_GetDB(
            string connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathSubSection s = new Torvilio.Acupuncture.ACAcu12PathSubSection();
            s.GetDB(connectStr, iID, cLevel, maxLevel);

            return ACAcu12PathSubSection_M2VM(s);
        }

        /// <summary>
        /// Loads through model GetDBx. The list converter then drops everything from the first node
        /// with IDX &lt;= 0.
        /// </summary>
        public static ObservableCollection<XACAcu12PathSubSection> XACAcu12PathSubSection_GetDBx(
        string connectStr, int IDX, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathSubSection s = new Torvilio.Acupuncture.ACAcu12PathSubSection();

            s.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcu12PathSubSection_M2VMList(s);
        }

        /// <summary>
        /// Loads the rows for the parent id iPar and returns them as a collection, with the same
        /// null-or-empty rules as ACAcu12PathSubSection_M2VMList.
        /// </summary>
        public static ObservableCollection<XACAcu12PathSubSection> XACAcu12PathSubSection_GetDBbyPar(
            string connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathSubSection s = new Torvilio.Acupuncture.ACAcu12PathSubSection();
            s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

            return ACAcu12PathSubSection_M2VMList(s);
        }

        /// <summary>
        /// Builds a full-column SELECT from optional filters and always filters on XCurrent. For
        /// XOwner "ab", iSource -1, iParent 5, iStatus -1 and iCurrent 1, the WHERE part reads
        /// "XOwner like 'ab' AND XParent_IDX = 5 AND XCurrent = 1".
        /// </summary>
        public static ObservableCollection<XACAcu12PathSubSection> XACAcu12PathSubSection_ListDB(
            string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, 
            int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathSubSection s = new Torvilio.Acupuncture.ACAcu12PathSubSection();

            // Each optional clause ends in " AND ", and the XCurrent clause closes the chain, so
            // the WHERE never ends on a dangling AND.
            string strQuery = "SELECT * from Acu12PathSubSection WHERE ";
            // An empty or null owner adds no clause. Single quotes are doubled so the value stays
            // inside the quoted literal: a'b becomes 'a''b'. LIKE gets no added wildcards, so it
            // matches the value exactly unless the caller includes % or _.
            if (XOwner != null && XOwner != "")
                strQuery = strQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            // A negative value turns a filter off. Zero is a real filter value, so iSource 0 adds
            // "XSource_IDX = 0".
            if (iSource >= 0)
                strQuery = strQuery + " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0)
                strQuery = strQuery + " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0)
                strQuery = strQuery + " XStatus = " + iStatus + " AND ";
            // XCurrent has no value that turns it off, so every listed row matches iCurrent
            // exactly.
            strQuery = strQuery + " XCurrent = " + iCurrent;

            s.GetDBbySql(connectStr, strQuery, cLevel, maxLevel);

            return ACAcu12PathSubSection_M2VMList(s);
        }

        /// <summary>
        /// Passes myQuery to the model unchanged, so the caller supplies the whole statement.
        /// </summary>
        public static ObservableCollection<XACAcu12PathSubSection> XACAcu12PathSubSection_GetDBbySql(
            string connectStr, string myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathSubSection s = new Torvilio.Acupuncture.ACAcu12PathSubSection();

            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcu12PathSubSection_M2VMList(s);
        }

        /// <summary>
        /// Searches by subsection name within the source and parent ids through the model's own
        /// search. Results pass through the list converter.
        /// </summary>
        public static ObservableCollection<XACAcu12PathSubSection> XACAcu12PathSubSection_FindByA12PathSubSectionName(
            string connectStr, string sValue, int iSource, int iParent, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathSubSection s = new Torvilio.Acupuncture.ACAcu12PathSubSection();

            s.FindByA12PathSubSectionName(connectStr, sValue, iSource, iParent);

            return ACAcu12PathSubSection_M2VMList(s);
        }

        // Head ===

        public static XACAcu12PathSubSection XACAcu12PathSubSection_GetDBHead(
            string connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            // Loads one head record by id through model GetDBHead, converts it without an IDX
            // check, and so always returns a view model.
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathSubSection s = new Torvilio.Acupuncture.ACAcu12PathSubSection();
            s.GetDBHead(connectStr, iID, cLevel, maxLevel);

            return ACAcu12PathSubSection_M2VM(s);
        }

        /// <summary>
        /// Head variant of the by-parent lookup, returning a collection under the usual
        /// list-converter rules.
        /// </summary>
        public static ObservableCollection<XACAcu12PathSubSection> XACAcu12PathSubSection_GetDBHeadbyPar(
            string connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathSubSection s = new Torvilio.Acupuncture.ACAcu12PathSubSection();

            s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcu12PathSubSection_M2VMList(s);
        }

        /// <summary>
        /// Gives the column list for head queries: 13 columns, namely the identity and audit fields
        /// plus A12PathSubSectionName. It leaves out the content, picture and video file columns,
        /// A12PathSubSection and iSeq. ListDBHead depends on this text, so a change here changes
        /// its SELECT.
        /// </summary>
        public static string XACAcu12PathSubSection_GetDBHeadFields(out String ServiceError)
        {
            ServiceError = null;

            return
                "IDX," +
                "XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,A12PathSubSectionName";
        }

        public static ObservableCollection<XACAcu12PathSubSection> XACAcu12PathSubSection_ListDBHead(
            string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, 
            int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathSubSection s = new Torvilio.Acupuncture.ACAcu12PathSubSection();

            // ServiceError is passed to GetDBHeadFields, which sets it to null again. The result
            // starts as "SELECT IDX,XSource_IDX,...,A12PathSubSectionName".
            string strQuery = "SELECT " +
                XACAcu12PathSubSection_GetDBHeadFields(out ServiceError);
            strQuery = strQuery + " from Acu12PathSubSection WHERE ";
            // The filter rules match ListDB exactly: owner quotes are doubled, negative ids and
            // status are skipped, and XCurrent is always applied.
            if (XOwner != null && XOwner != "")
                strQuery = strQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                strQuery = strQuery + " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0)
                strQuery = strQuery + " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0)
                strQuery = strQuery + " XStatus = " + iStatus + " AND ";
            strQuery = strQuery + " XCurrent = " + iCurrent;

            // The query selects only the head columns, so it goes to GetDBHeadbySql rather than
            // GetDBbySql.
            s.GetDBHeadbySql(connectStr, strQuery, cLevel, maxLevel);

            return ACAcu12PathSubSection_M2VMList(s);
        }

        /// <summary>
        /// Hands sFilter to the model's head filter query unchanged and converts the chain it
        /// loads.
        /// </summary>
        public static ObservableCollection<XACAcu12PathSubSection> XACAcu12PathSubSection_GetDBHeadbyFilter(
            string connectStr, string sFilter, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathSubSection s = new Torvilio.Acupuncture.ACAcu12PathSubSection();

            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

            return ACAcu12PathSubSection_M2VMList(s);
        }

        /// <summary>
        /// IsDistinct and nMax pass straight to model GetDBHeadbyFilterX. Nothing here checks or
        /// limits them.
        /// </summary>
        public static ObservableCollection<XACAcu12PathSubSection> XACAcu12PathSubSection_GetDBHeadbyFilterX(
            string connectStr, string sFilter, bool IsDistinct, int nMax,
            int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathSubSection s = new Torvilio.Acupuncture.ACAcu12PathSubSection();

            s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

            return ACAcu12PathSubSection_M2VMList(s);
        }

        /// <summary>
        /// Runs a caller-supplied head query through model GetDBHeadbySqlX and returns the list
        /// form.
        /// </summary>
        public static ObservableCollection<XACAcu12PathSubSection> XACAcu12PathSubSection_GetDBHeadbySqlX(
            string connectStr, string sQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathSubSection s = new Torvilio.Acupuncture.ACAcu12PathSubSection();

            s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

            return ACAcu12PathSubSection_M2VMList(s);
        }

        /// <summary>
        /// Runs a caller-supplied head query through model GetDBHeadbySql, the same call ListDBHead
        /// uses for its built query.
        /// </summary>
        public static ObservableCollection<XACAcu12PathSubSection> XACAcu12PathSubSection_GetDBHeadbySql(
            string connectStr, string myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathSubSection s = new Torvilio.Acupuncture.ACAcu12PathSubSection();

            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcu12PathSubSection_M2VMList(s);
        }

        // ==============================

        public static Torvilio.Acupuncture.ACAcu12PathSubSection
               ACAcu12PathSubSection_VM2M(XACAcu12PathSubSection s)
        {
            // Builds a new model from one subsection view model and converts its parts into a
            // model chain. s must not be null, because its fields are read at once. Null text
            // fields become "".
            Torvilio.Acupuncture.ACAcu12PathSubSection ms = new Torvilio.Acupuncture.ACAcu12PathSubSection();

            ms.IDX = s.IDX;
            ms.XSource_IDX = s.XSource_IDX;
            ms.XParent_IDX = s.XParent_IDX;
            ms.XParent_TBL = s.XParent_TBL;
            ms.XParent_OBJ = s.XParent_OBJ;
            // A null XCreateTime marks a record without audit data. In that case defaults are
            // written into s itself, so the caller's view model changes too, and the model then
            // copies them. A record that already has XCreateTime keeps all its own audit values.
            if (s.XCreateTime == null)
            {
                // XCreateTime and XTime each read DateTime.Now separately, so the two values can
                // differ slightly.
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                // New records get read privilege Group, write privilege ALL, current flag Current
                // and status CheckIn, stored as int casts of those enums.
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            ms.XCreateTime = s.XCreateTime;
            ms.XTime = s.XTime;
            // XOwner is copied as given even when the defaults were applied above. Nothing here
            // fills it.
            ms.XOwner = s.XOwner;
            ms.XReadPrvg = s.XReadPrvg;
            ms.XWritePrvg = s.XWritePrvg;
            ms.XCurrent = s.XCurrent;
            ms.XStatus = s.XStatus;
            ms.iSeq = s.iSeq;
            // Null text fields become "" in the model, as in the model-to-view converters.
            if (s.A12PathSubSection != null)
                ms.A12PathSubSection = s.A12PathSubSection;
            else
                ms.A12PathSubSection = "";
            if (s.A12PathSubSectionName != null)
                ms.A12PathSubSectionName = s.A12PathSubSectionName;
            else
                ms.A12PathSubSectionName = "";
            if (s.A12PathSubSectionContent != null)
                ms.A12PathSubSectionContent = s.A12PathSubSectionContent;
            else
                ms.A12PathSubSectionContent = "";
            if (s.A12PathSubSectionPictureFile != null)
                ms.A12PathSubSectionPictureFile = s.A12PathSubSectionPictureFile;
            else
                ms.A12PathSubSectionPictureFile = "";
            if (s.A12PathSubSectionVideoFile != null)
                ms.A12PathSubSectionVideoFile = s.A12PathSubSectionVideoFile;
            else
                ms.A12PathSubSectionVideoFile = "";

            // The part collection becomes a model chain through ACAcu12PathPart_VM2MList. Its
            // null-or-empty behaviour decides what aAcu12PathPart holds.
            ms.aAcu12PathPart = ACAcu12PathPart_VM2MList(s.aAcu12PathPart);

            return ms;
        }

        /// <summary>
        /// Copies one model into a new view model without following next and without testing IDX.
        /// It also dereferences s at once, so s must not be null. It is the single-item counterpart
        /// of ACAcu12PathSubSection_M2VMList.
        /// </summary>
        public static XACAcu12PathSubSection
               ACAcu12PathSubSection_M2VM(Torvilio.Acupuncture.ACAcu12PathSubSection s)
        {
            XACAcu12PathSubSection vm = new XACAcu12PathSubSection();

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
            vm.iSeq = s.iSeq;
            if (s.A12PathSubSection != null)
                vm.A12PathSubSection = s.A12PathSubSection;
            else
                vm.A12PathSubSection = "";
            if (s.A12PathSubSectionName != null)
                vm.A12PathSubSectionName = s.A12PathSubSectionName;
            else
                vm.A12PathSubSectionName = "";
            if (s.A12PathSubSectionContent != null)
                vm.A12PathSubSectionContent = s.A12PathSubSectionContent;
            else
                vm.A12PathSubSectionContent = "";
            if (s.A12PathSubSectionPictureFile != null)
                vm.A12PathSubSectionPictureFile = s.A12PathSubSectionPictureFile;
            else
                vm.A12PathSubSectionPictureFile = "";
            if (s.A12PathSubSectionVideoFile != null)
                vm.A12PathSubSectionVideoFile = s.A12PathSubSectionVideoFile;
            else
                vm.A12PathSubSectionVideoFile = "";

            // The nested part chain goes through the list converter, so it can come back null or
            // empty.
            vm.aAcu12PathPart = ACAcu12PathPart_M2VMList(s.aAcu12PathPart);

            return vm;
        }

        /// <summary>
        /// Same walk as the section list converter: a null head gives null, and walking stops at
        /// the first node with IDX &lt;= 0. Each node's part chain is converted into its own
        /// collection.
        /// </summary>
        public static ObservableCollection<XACAcu12PathSubSection>
               ACAcu12PathSubSection_M2VMList(Torvilio.Acupuncture.ACAcu12PathSubSection s)
        {
            if (s == null) return null;
            ObservableCollection<XACAcu12PathSubSection> aList = new ObservableCollection<XACAcu12PathSubSection>();

            // A fresh model that never loaded a row has an IDX that fails this test, which yields
            // an empty collection rather than one blank item.
            while (s != null && s.IDX > 0)
            {
                XACAcu12PathSubSection o = new XACAcu12PathSubSection();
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
                o.iSeq = s.iSeq;
                if (s.A12PathSubSection != null)
                    o.A12PathSubSection = s.A12PathSubSection;
                else
                    o.A12PathSubSection = "";
                if (s.A12PathSubSectionName != null)
                    o.A12PathSubSectionName = s.A12PathSubSectionName;
                else
                    o.A12PathSubSectionName = "";
                if (s.A12PathSubSectionContent != null)
                    o.A12PathSubSectionContent = s.A12PathSubSectionContent;
                else
                    o.A12PathSubSectionContent = "";
                if (s.A12PathSubSectionPictureFile != null)
                    o.A12PathSubSectionPictureFile = s.A12PathSubSectionPictureFile;
                else
                    o.A12PathSubSectionPictureFile = "";
                if (s.A12PathSubSectionVideoFile != null)
                    o.A12PathSubSectionVideoFile = s.A12PathSubSectionVideoFile;
                else
                    o.A12PathSubSectionVideoFile = "";

                // Parts are converted per subsection, so each item carries its own part
                // collection.
                o.aAcu12PathPart = ACAcu12PathPart_M2VMList(s.aAcu12PathPart);

                aList.Add(o);

                s = s.next;
            }

            return aList;
        }

        /// <summary>
        /// Links converted subsections through next in collection order and returns the head, or
        /// null for a null or empty collection. VM2M runs on each item, so any item with a null
        /// XCreateTime receives default audit values.
        /// </summary>
        public static Torvilio.Acupuncture.ACAcu12PathSubSection
               Acu12PathSubSection_VM2MList(ObservableCollection<XACAcu12PathSubSection> aList)
        {
            if (aList == null || aList.Count <= 0) return null;

            Torvilio.Acupuncture.ACAcu12PathSubSection i1 = null;
            Torvilio.Acupuncture.ACAcu12PathSubSection id = null;
            foreach (XACAcu12PathSubSection o in aList)
            {
                // The first converted node becomes the head, and each later one is attached to the
                // previous tail.
                Torvilio.Acupuncture.ACAcu12PathSubSection nl = ACAcu12PathSubSection_VM2M(o);

                if (id == null)
                    i1 = nl;
                else
                    id.next = nl;

                id = nl;
            }

            return i1;
        } /* END FUNC */

        /// <summary>
        /// Same round trip as the subsection add: VM2M, model AddDB, then M2VM. The caller should
        /// read the returned part, not s.
        /// </summary>
        public static XACAcu12PathPart XACAcu12PathPart_AddDB(
            string connectStr, XACAcu12PathPart s, bool fChild, bool fCheckName, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart ms = ACAcu12PathPart_VM2M(s);
            ms.AddDB(connectStr, fChild, fCheckName);

            return ACAcu12PathPart_M2VM(ms);
        }
        /// <summary>
        /// Converts the part, runs model EditDB and returns a view model rebuilt from the model
        /// afterwards.
        /// </summary>
        public static XACAcu12PathPart XACAcu12PathPart_EditDB(
            string connectStr, XACAcu12PathPart s, bool fChild, bool fCheckName, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart ms = ACAcu12PathPart_VM2M(s);
            ms.EditDB(connectStr, fChild, fCheckName);

            return ACAcu12PathPart_M2VM(ms);
        }

        /// <summary>
        /// Returns the model's DeleteDB result as it is.
        /// </summary>
        public static Int32 XACAcu12PathPart_DeleteDB(
            string connectStr, XACAcu12PathPart s, bool fChild, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart ms = ACAcu12PathPart_VM2M(s);
            return ms.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Single-part load by id. M2VM does not check IDX, so the result is a view model even when
        /// nothing was loaded.
        /// </summary>
        public static XACAcu12PathPart XACAcu12PathPart_GetDB(
            string connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart s = new Torvilio.Acupuncture.ACAcu12PathPart();
            s.GetDB(connectStr, iID, cLevel, maxLevel);

            return ACAcu12PathPart_M2VM(s);
        }

        /// <summary>
        /// List load through model GetDBx, cut off at the first node with IDX &lt;= 0.
        /// </summary>
        public static ObservableCollection<XACAcu12PathPart> XACAcu12PathPart_GetDBx(
        string connectStr, int IDX, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart s = new Torvilio.Acupuncture.ACAcu12PathPart();

            s.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcu12PathPart_M2VMList(s);
        }

        /// <summary>
        /// Loads the parts for parent iPar and returns them as a collection, or null when the model
        /// chain is null.
        /// </summary>
        public static ObservableCollection<XACAcu12PathPart> XACAcu12PathPart_GetDBbyPar(
            string connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart s = new Torvilio.Acupuncture.ACAcu12PathPart();
            s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

            return ACAcu12PathPart_M2VMList(s);
        }

        /// <summary>
        /// Same query building as the subsection ListDB against Acu12PathPart. For XOwner "",
        /// iSource 3, iParent -1, iStatus 2 and iCurrent 0, the WHERE part reads "XSource_IDX = 3
        /// AND XStatus = 2 AND XCurrent = 0".
        /// </summary>
        public static ObservableCollection<XACAcu12PathPart> XACAcu12PathPart_ListDB(
            string connectStr, string XOwner,
            int iSource, int iParent, int iCurrent, int iStatus,
            int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart s = new Torvilio.Acupuncture.ACAcu12PathPart();

            string strQuery = "SELECT * from Acu12PathPart WHERE ";
            // Only a non-empty owner adds a LIKE clause, with single quotes doubled.
            if (XOwner != null && XOwner != "")
                strQuery = strQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                strQuery = strQuery + " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0)
                strQuery = strQuery + " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0)
                strQuery = strQuery + " XStatus = " + iStatus + " AND ";
            // XCurrent is always part of the WHERE and closes the AND chain.
            strQuery = strQuery + " XCurrent = " + iCurrent;

            s.GetDBbySql(connectStr, strQuery, cLevel, maxLevel);

            return ACAcu12PathPart_M2VMList(s);
        }

        /// <summary>
        /// Runs myQuery unchanged through model GetDBbySql.
        /// </summary>
        public static ObservableCollection<XACAcu12PathPart> XACAcu12PathPart_GetDBbySql(
            string connectStr, string myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart s = new Torvilio.Acupuncture.ACAcu12PathPart();

            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcu12PathPart_M2VMList(s);
        }

        /// <summary>
        /// Searches by part name within the source and parent ids through the model's own search.
        /// </summary>
        public static ObservableCollection<XACAcu12PathPart> XACAcu12PathPart_FindByA12PathPartName(
            string connectStr, string sValue, int iSource, int iParent, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart s = new Torvilio.Acupuncture.ACAcu12PathPart();

            s.FindByA12PathPartName(connectStr, sValue, iSource, iParent);

            return ACAcu12PathPart_M2VMList(s);
        }

        // Head ===

        public static XACAcu12PathPart XACAcu12PathPart_GetDBHead(
            string connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            // Head load of one part. The result is never null, because M2VM always builds an
            // object.
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart s = new Torvilio.Acupuncture.ACAcu12PathPart();
            s.GetDBHead(connectStr, iID, cLevel, maxLevel);

            return ACAcu12PathPart_M2VM(s);
        }

        /// <summary>
        /// Head rows for parent iPar, converted with the usual list rules.
        /// </summary>
        public static ObservableCollection<XACAcu12PathPart> XACAcu12PathPart_GetDBHeadbyPar(
            string connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart s = new Torvilio.Acupuncture.ACAcu12PathPart();

            s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcu12PathPart_M2VMList(s);
        }

        /// <summary>
        /// Head column list for parts: 13 columns ending in A12PathPartName, without the content,
        /// picture, video and sequence columns. ListDBHead builds its SELECT from this text.
        /// </summary>
        public static string XACAcu12PathPart_GetDBHeadFields(out String ServiceError)
        {
            ServiceError = null;

            return
                "IDX," +
                "XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,A12PathPartName";
        }

        public static ObservableCollection<XACAcu12PathPart> XACAcu12PathPart_ListDBHead(
            string connectStr, string XOwner,
            int iSource, int iParent, int iCurrent, int iStatus,
            int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart s = new Torvilio.Acupuncture.ACAcu12PathPart();

            // The out parameter is reused here and set to null again by GetDBHeadFields.
            string strQuery = "SELECT " +
                XACAcu12PathPart_GetDBHeadFields(out ServiceError);
            strQuery = strQuery + " from Acu12PathPart WHERE ";
            // Filters follow the same skip rules as ListDB: empty owner and negative ids or status
            // add no clause.
            if (XOwner != null && XOwner != "")
                strQuery = strQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                strQuery = strQuery + " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0)
                strQuery = strQuery + " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0)
                strQuery = strQuery + " XStatus = " + iStatus + " AND ";
            strQuery = strQuery + " XCurrent = " + iCurrent;

            // Only the head columns are selected, so the head query loader is the one used.
            s.GetDBHeadbySql(connectStr, strQuery, cLevel, maxLevel);

            return ACAcu12PathPart_M2VMList(s);
        }

        /// <summary>
        /// Passes sFilter to the model's head filter unchanged.
        /// </summary>
        public static ObservableCollection<XACAcu12PathPart> XACAcu12PathPart_GetDBHeadbyFilter(
            string connectStr, string sFilter, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart s = new Torvilio.Acupuncture.ACAcu12PathPart();

            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

            return ACAcu12PathPart_M2VMList(s);
        }

        /// <summary>
        /// IsDistinct and nMax are handed to the model without checks.
        /// </summary>
        public static ObservableCollection<XACAcu12PathPart> XACAcu12PathPart_GetDBHeadbyFilterX(
            string connectStr, string sFilter, bool IsDistinct, int nMax,
            int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart s = new Torvilio.Acupuncture.ACAcu12PathPart();

            s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

            return ACAcu12PathPart_M2VMList(s);
        }

        /// <summary>
        /// Caller-written head query through GetDBHeadbySqlX.
        /// </summary>
        public static ObservableCollection<XACAcu12PathPart> XACAcu12PathPart_GetDBHeadbySqlX(
            string connectStr, string sQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart s = new Torvilio.Acupuncture.ACAcu12PathPart();

            s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

            return ACAcu12PathPart_M2VMList(s);
        }

        /// <summary>
        /// Caller-written head query through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XACAcu12PathPart> XACAcu12PathPart_GetDBHeadbySql(
            string connectStr, string myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;

            Torvilio.Acupuncture.ACAcu12PathPart s = new Torvilio.Acupuncture.ACAcu12PathPart();

            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcu12PathPart_M2VMList(s);
        }

        // ==============================

        public static Torvilio.Acupuncture.ACAcu12PathPart
               ACAcu12PathPart_VM2M(XACAcu12PathPart s)
        {
            // Builds a model part from one view-model part. Its ordering value is carried in the
            // string A12PathPartSeq, which becomes "" when null. Like the subsection converter, it
            // writes default audit values into s when XCreateTime is null, and s must not be null.
            Torvilio.Acupuncture.ACAcu12PathPart ms = new Torvilio.Acupuncture.ACAcu12PathPart();

            ms.IDX = s.IDX;
            ms.XSource_IDX = s.XSource_IDX;
            ms.XParent_IDX = s.XParent_IDX;
            ms.XParent_TBL = s.XParent_TBL;
            ms.XParent_OBJ = s.XParent_OBJ;
            // Only a part without XCreateTime gets the new-record defaults. An existing part keeps
            // its stored audit values.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            ms.XCreateTime = s.XCreateTime;
            ms.XTime = s.XTime;
            ms.XOwner = s.XOwner;
            ms.XReadPrvg = s.XReadPrvg;
            ms.XWritePrvg = s.XWritePrvg;
            ms.XCurrent = s.XCurrent;
            ms.XStatus = s.XStatus;
            // Text fields, including A12PathPartSeq, are never left null in the model.
            if (s.A12PathPartSeq != null)
                ms.A12PathPartSeq = s.A12PathPartSeq;
            else
                ms.A12PathPartSeq = "";
            if (s.A12PathPartName != null)
                ms.A12PathPartName = s.A12PathPartName;
            else
                ms.A12PathPartName = "";
            if (s.A12PathPartContent != null)
                ms.A12PathPartContent = s.A12PathPartContent;
            else
                ms.A12PathPartContent = "";
            if (s.A12PathPartPictureFile != null)
                ms.A12PathPartPictureFile = s.A12PathPartPictureFile;
            else
                ms.A12PathPartPictureFile = "";
            if (s.A12PathPartVideoFile != null)
                ms.A12PathPartVideoFile = s.A12PathPartVideoFile;
            else
                ms.A12PathPartVideoFile = "";

            // The part's subpart collection becomes a model chain through
            // ACAcu12PathSubPart_VM2MList, which adds the last level of nesting.
            ms.aAcu12PathSubPart = ACAcu12PathSubPart_VM2MList(s.aAcu12PathSubPart);

            return ms;
        }
    } /* END CLASS */
} /* END NAMESPACE */
