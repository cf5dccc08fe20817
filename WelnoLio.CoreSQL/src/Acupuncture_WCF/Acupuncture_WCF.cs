/*
 * Exposes static service entry points for chapter and section records. Each one turns a view-model
 * object into its database model, runs one model operation against the given connection string,
 * and turns the result back into a view-model. Reads create a blank model, let it load itself, and
 * return either that single object or the chain reached through next as an ObservableCollection.
 * Writes go through the VM2M converters, which stamp default times, privileges, current flag and
 * status onto a view-model whose XCreateTime is null before copying it. Chapter conversion also
 * converts its section list, and section conversion its sub-section list, so one call carries a
 * whole tree. Every entry point sets ServiceError to null, and nothing here writes anything else
 * to it or catches exceptions from the model calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Com.Torvilio.Acupuncture;

namespace Com.Torvilio.Acupuncture_WCF
{
    /// <summary>
    /// Call Acupuncture Service
    /// </summary>
    [Serializable]
    public partial class Acupuncture_WCF
    {



        #region XACAcu12PathChapter
        //Add
        public static XACAcu12PathChapter XACAcu12PathChapter_AddDB(String connectStr, XACAcu12PathChapter s, bool fChild, bool fCheckName, out String ServiceError)
        {
            // ServiceError is cleared first and never written again, which meets the rule that an
            // out parameter is assigned before a normal return.
            ServiceError = null;
            // VM2M writes defaults into s itself when s.XCreateTime is null, so the caller's
            // object changes even if AddDB then throws.
            ACAcu12PathChapter tmp = ACAcu12PathChapter_VM2M(s);
            // fChild and fCheckName reach the model unchanged, and anything AddDB changes on tmp
            // reaches the caller only through the returned object.
            tmp.AddDB(connectStr, fChild, fCheckName);
            // M2VM builds a new view-model from tmp, so the returned object is a different
            // instance from s.
            return ACAcu12PathChapter_M2VM(tmp);
        }


        //Edit
        public static XACAcu12PathChapter XACAcu12PathChapter_EditDB(String connectStr, XACAcu12PathChapter s, bool fChild, bool fCheckName, out String ServiceError)
        {
            // Same flow as the add path, but the model's EditDB runs instead of AddDB.
            ServiceError = null;
            // A view-model that was never stamped (null XCreateTime) gets new-record defaults here
            // too, including a fresh XCreateTime, before the edit is sent.
            ACAcu12PathChapter tmp = ACAcu12PathChapter_VM2M(s);
            tmp.EditDB(connectStr, fChild, fCheckName);
            return ACAcu12PathChapter_M2VM(tmp);
        }
        public static void XACAcu12PathChapter_EditListDB(String connectStr, ObservableCollection<XACAcu12PathChapter> aList, bool fChild, bool fCheckName, out String ServiceError)
        {
            // aList is updated in place and nothing is returned.
            ServiceError = null;
            // Items are edited one at a time in list order; if one EditDB throws, earlier items
            // have already been passed to EditDB and replaced in aList while later ones stay
            // untouched.
            for (int i = 0; i < aList.Count; i++)
            {
                ACAcu12PathChapter tmp = ACAcu12PathChapter_VM2M(aList[i]);
                tmp.EditDB(connectStr, fChild, fCheckName);
                // Writing back by index replaces the element, which ObservableCollection reports
                // to observers as a replace; a foreach could not do this, because changing the
                // collection during enumeration throws.
                aList[i] = ACAcu12PathChapter_M2VM(tmp);
            }
        }
        public static void XACAcu12PathChapter_ResetLink(ObservableCollection<XACAcu12PathChapter> aList, List<Com.Torvilio.XHelper.SubjectXX> aSubList)
        {
            // Each item is passed to the model's ResetLink with aSubList and the converted result
            // is put back in place; no connection string is passed.
            for (int i = 0; i < aList.Count; i++)
            {
                // As in the edit loop, conversion stamps defaults on any item whose XCreateTime is
                // null.
                ACAcu12PathChapter tmp = ACAcu12PathChapter_VM2M(aList[i]);
                tmp.ResetLink(aSubList);
                aList[i] = ACAcu12PathChapter_M2VM(tmp);
            }
        }


        //Delete
        public static int XACAcu12PathChapter_DeleteDB(string connectStr, XACAcu12PathChapter s, bool fChild, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathChapter tmp = ACAcu12PathChapter_VM2M(s);
            // Returns the model's DeleteDB result unchanged, with fChild passed through; tmp is
            // not converted back, so any change the model makes to it during delete is not
            // returned.
            return tmp.DeleteDB(connectStr, fChild);
        }


        //Get
        public static XACAcu12PathChapter XACAcu12PathChapter_GetDB(String connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            // GetDB fills a blank model in place; cLevel and maxLevel are passed through without
            // being checked.
            ACAcu12PathChapter tmp = new ACAcu12PathChapter();
            tmp.GetDB(connectStr, iID, cLevel, maxLevel);
            // M2VM reads only tmp and not its next link, and it always returns a new object, never
            // null, whatever GetDB loaded.
            return ACAcu12PathChapter_M2VM(tmp);
        }

        //Get More
        public static ObservableCollection<XACAcu12PathChapter> XACAcu12PathChapter_GetDBx(String connectStr, int IDX, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathChapter tmp = new ACAcu12PathChapter();
            // GetDBx fills tmp, and any further records reach the caller only through tmp's next
            // chain.
            tmp.GetDBx(connectStr, IDX, cLevel, maxLevel);
            // The list converter walks that next chain, so every linked record up to the first
            // node with IDX zero or below is returned.
            return ACAcu12PathChapter_M2VMList(tmp);
        }
        public static ObservableCollection<XACAcu12PathChapter> XACAcu12PathChapter_GetDBbyPar(String connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathChapter tmp = new ACAcu12PathChapter();
            // Same as GetDBx, but the model is asked to load by iPar.
            tmp.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcu12PathChapter_M2VMList(tmp);
        }
        public static ObservableCollection<XACAcu12PathChapter> XACAcu12PathChapter_ListDB(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathChapter tmp = new ACAcu12PathChapter();
            // Each optional filter appends its clause followed by AND, and the XCurrent clause
            // always comes last, so the WHERE never ends with a dangling AND.
            String sql = "SELECT * from Acu12PathChapter WHERE ";
            // XOwner is matched with LIKE, so % and _ inside it act as patterns; apostrophes are
            // doubled to keep the value inside the literal, so ab'c becomes 'ab''c'.
            if (XOwner != null && XOwner != "") sql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            // A negative iSource, iParent or iStatus drops that filter, while zero still filters
            // on zero.
            if (iSource >= 0) sql += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) sql += " XParent_IDX = " + iParent + " AND ";
            // For example, a null XOwner, iSource -1, iParent 7, iStatus 2 and iCurrent 1 give
            // SELECT * from Acu12PathChapter WHERE XParent_IDX = 7 AND XStatus = 2 AND XCurrent =
            // 1 (extra spaces aside).
            if (iStatus >= 0) sql += " XStatus = " + iStatus + " AND ";
            // XCurrent has no skip value, so passing -1 filters on XCurrent = -1 instead of
            // dropping the clause.
            sql += " XCurrent = " + iCurrent;
            // The finished text goes to the model's GetDBbySql, and the result is read back as a
            // chain.
            tmp.GetDBbySql(connectStr, sql, cLevel, maxLevel);
            return ACAcu12PathChapter_M2VMList(tmp);
        }
        public static ObservableCollection<XACAcu12PathChapter> XACAcu12PathChapter_GetDBbySql(String connectStr, String myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathChapter tmp = new ACAcu12PathChapter();
            // myQuery reaches the model unchanged, so the caller supplies the whole statement.
            tmp.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcu12PathChapter_M2VMList(tmp);
        }
        public static ObservableCollection<XACAcu12PathChapter> XACAcu12PathChapter_FindByName(String connectStr, string sValue, int iSource, int iParent, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathChapter tmp = new ACAcu12PathChapter();
            // Calls the model's FindByA12PathChapterName with sValue, iSource and iParent; no
            // cLevel or maxLevel is taken by this entry point.
            tmp.FindByA12PathChapterName(connectStr, sValue, iSource, iParent);
            return ACAcu12PathChapter_M2VMList(tmp);
        }


        //Get Head
        public static XACAcu12PathChapter XACAcu12PathChapter_GetDBHead(String connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathChapter tmp = new ACAcu12PathChapter();
            // GetDBHead loads into tmp the same way GetDB does, and the result is converted as one
            // object, never null.
            tmp.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcu12PathChapter_M2VM(tmp);
        }
        public static ObservableCollection<XACAcu12PathChapter> XACAcu12PathChapter_GetDBHeadbyPar(String connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathChapter tmp = new ACAcu12PathChapter();
            // The head lookup by parent returns the whole linked chain.
            tmp.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcu12PathChapter_M2VMList(tmp);
        }
        public static String XACAcu12PathChapter_GetDBHeadFields(out String ServiceError)
        {
            ServiceError = null;
            // This list must match the column list in the ListDBHead SELECT below; the two are
            // separate literals, so a column added to one has to be added to the other.
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,A12PathChapterName";
        }
        public static ObservableCollection<XACAcu12PathChapter> XACAcu12PathChapter_ListDBHead(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathChapter tmp = new ACAcu12PathChapter();
            // Only header columns are selected, so A12PathChapter, A12PathChapterContent,
            // A12PathChapterPictureFile and A12PathChapterVideoFile are not in this query.
            String sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,A12PathChapterName from Acu12PathChapter WHERE ";
            // Filters are built exactly as in ListDB: negative integers skip a clause, apostrophes
            // in XOwner are doubled, and XCurrent is always applied.
            if (XOwner != null && XOwner != "") sql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sql += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) sql += " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0) sql += " XStatus = " + iStatus + " AND ";
            sql += " XCurrent = " + iCurrent;
            // The head variant GetDBHeadbySql is used, to go with the narrower column list.
            tmp.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
            return ACAcu12PathChapter_M2VMList(tmp);
        }

        //Get More
        public static ObservableCollection<XACAcu12PathChapter> XACAcu12PathChapter_GetDBHeadbyFilter(String connectStr, string sFilter, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathChapter tmp = new ACAcu12PathChapter();
            // sFilter reaches the model unchanged.
            tmp.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcu12PathChapter_M2VMList(tmp);
        }
        public static ObservableCollection<XACAcu12PathChapter> XACAcu12PathChapter_GetDBHeadbyFilterX(String connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathChapter tmp = new ACAcu12PathChapter();
            // IsDistinct and nMax are forwarded exactly as given, together with the filter text.
            tmp.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcu12PathChapter_M2VMList(tmp);
        }
        public static ObservableCollection<XACAcu12PathChapter> XACAcu12PathChapter_GetDBHeadbySqlX(String connectStr, string sQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathChapter tmp = new ACAcu12PathChapter();
            // GetDBHeadbySqlX is a separate model method from GetDBHeadbySql below; both receive
            // the caller's query unchanged.
            tmp.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcu12PathChapter_M2VMList(tmp);
        }
        public static ObservableCollection<XACAcu12PathChapter> XACAcu12PathChapter_GetDBHeadbySql(String connectStr, String myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathChapter tmp = new ACAcu12PathChapter();
            // Same as the SqlX variant, but it calls the model's GetDBHeadbySql.
            tmp.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcu12PathChapter_M2VMList(tmp);
        }

        
        
        //Coonvert
        public static ACAcu12PathChapter ACAcu12PathChapter_VM2M(XACAcu12PathChapter s)
        {
            // Builds a new model from the view-model; the identity and parent-link fields are
            // copied as they are.
            ACAcu12PathChapter tmp = new ACAcu12PathChapter();
            tmp.IDX = s.IDX;
            tmp.XSource_IDX = s.XSource_IDX;
            tmp.XParent_IDX = s.XParent_IDX;
            tmp.XParent_TBL = s.XParent_TBL;
            tmp.XParent_OBJ = s.XParent_OBJ;

            // A null XCreateTime marks an object never stamped; the defaults go onto s rather than
            // only tmp, so the caller's view-model keeps them and converting the same object again
            // does not reset XCreateTime.
            if (s.XCreateTime == null)  //new
            {
                // XCreateTime and XTime come from two separate DateTime.Now reads, so they can
                // differ slightly.
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                // Defaults are read privilege Group, write privilege ALL, current and checked in,
                // each cast to int to fit the integer fields.
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            // These copies run after the defaulting, so a new object carries the stamped values
            // into the model.
            tmp.XCreateTime = s.XCreateTime;
            tmp.XTime = s.XTime;
            tmp.XOwner = s.XOwner;
            tmp.XReadPrvg = s.XReadPrvg;
            tmp.XWritePrvg = s.XWritePrvg;
            tmp.XCurrent = s.XCurrent;
            tmp.XStatus = s.XStatus;
            tmp.iSeq = s.iSeq;

            // A null string becomes an empty string, so the model never gets null in these five
            // text fields; M2VM applies the same rule in the other direction.
            if (s.A12PathChapter != null) tmp.A12PathChapter = s.A12PathChapter;
            else tmp.A12PathChapter = "";
            if (s.A12PathChapterName != null) tmp.A12PathChapterName = s.A12PathChapterName;
            else tmp.A12PathChapterName = "";
            if (s.A12PathChapterContent != null) tmp.A12PathChapterContent = s.A12PathChapterContent;
            else tmp.A12PathChapterContent = "";
            if (s.A12PathChapterPictureFile != null) tmp.A12PathChapterPictureFile = s.A12PathChapterPictureFile;
            else tmp.A12PathChapterPictureFile = "";
            if (s.A12PathChapterVideoFile != null) tmp.A12PathChapterVideoFile = s.A12PathChapterVideoFile;
            else tmp.A12PathChapterVideoFile = "";
            // Sections are converted through ACAcu12PathSection_VM2MList, so one call converts the
            // whole chapter tree.
            tmp.aAcu12PathSection = ACAcu12PathSection_VM2MList(s.aAcu12PathSection);
            return tmp;
        }
        public static XACAcu12PathChapter ACAcu12PathChapter_M2VM(ACAcu12PathChapter s)
        {
            // Copies a model into a new view-model without applying any defaults; times,
            // privileges and status are copied as the model holds them.
            XACAcu12PathChapter tmp = new XACAcu12PathChapter();
            tmp.IDX = s.IDX;
            tmp.XSource_IDX = s.XSource_IDX;
            tmp.XParent_IDX = s.XParent_IDX;
            tmp.XParent_TBL = s.XParent_TBL;
            tmp.XParent_OBJ = s.XParent_OBJ;
            tmp.XCreateTime = s.XCreateTime;
            tmp.XTime = s.XTime;
            tmp.XOwner = s.XOwner;
            tmp.XReadPrvg = s.XReadPrvg;
            tmp.XWritePrvg = s.XWritePrvg;
            tmp.XCurrent = s.XCurrent;
            tmp.XStatus = s.XStatus;
            tmp.iSeq = s.iSeq;

            if (s.A12PathChapter != null) tmp.A12PathChapter = s.A12PathChapter;
            else tmp.A12PathChapter = "";
            if (s.A12PathChapterName != null) tmp.A12PathChapterName = s.A12PathChapterName;
            else tmp.A12PathChapterName = "";
            if (s.A12PathChapterContent != null) tmp.A12PathChapterContent = s.A12PathChapterContent;
            else tmp.A12PathChapterContent = "";
            if (s.A12PathChapterPictureFile != null) tmp.A12PathChapterPictureFile = s.A12PathChapterPictureFile;
            else tmp.A12PathChapterPictureFile = "";
            if (s.A12PathChapterVideoFile != null) tmp.A12PathChapterVideoFile = s.A12PathChapterVideoFile;
            else tmp.A12PathChapterVideoFile = "";
            // The section chain is converted too, so the returned view-model carries its child
            // sections.
            tmp.aAcu12PathSection = ACAcu12PathSection_M2VMList(s.aAcu12PathSection);
            return tmp;
        }
        public static ObservableCollection<XACAcu12PathChapter> ACAcu12PathChapter_M2VMList(ACAcu12PathChapter s)
        {
            // A null model gives null, while a model whose IDX is zero or below gives an empty
            // collection, so callers must allow for both.
            if (s == null) return null;

            ObservableCollection<XACAcu12PathChapter> o = new ObservableCollection<XACAcu12PathChapter>();
            // The walk stops at the first node with IDX zero or below even if valid nodes follow
            // it; a chain with IDX 5, 9, 0, 12 yields two items.
            while (s != null && s.IDX > 0)
            {
                // Each node is copied field by field here rather than through M2VM, so a field
                // added to the model has to be mapped in VM2M, M2VM and this loop.
                XACAcu12PathChapter tmp = new XACAcu12PathChapter();
                tmp.IDX = s.IDX;
                tmp.XSource_IDX = s.XSource_IDX;
                tmp.XParent_IDX = s.XParent_IDX;
                tmp.XParent_TBL = s.XParent_TBL;
                tmp.XParent_OBJ = s.XParent_OBJ;
                tmp.XCreateTime = s.XCreateTime;
                tmp.XTime = s.XTime;
                tmp.XOwner = s.XOwner;
                tmp.XReadPrvg = s.XReadPrvg;
                tmp.XWritePrvg = s.XWritePrvg;
                tmp.XCurrent = s.XCurrent;
                tmp.XStatus = s.XStatus;

                if (s.A12PathChapter != null) tmp.A12PathChapter = s.A12PathChapter;
                else tmp.A12PathChapter = "";
                if (s.A12PathChapterName != null) tmp.A12PathChapterName = s.A12PathChapterName;
                else tmp.A12PathChapterName = "";
                if (s.A12PathChapterContent != null) tmp.A12PathChapterContent = s.A12PathChapterContent;
                else tmp.A12PathChapterContent = "";
                if (s.A12PathChapterPictureFile != null) tmp.A12PathChapterPictureFile = s.A12PathChapterPictureFile;
                else tmp.A12PathChapterPictureFile = "";
                if (s.A12PathChapterVideoFile != null) tmp.A12PathChapterVideoFile = s.A12PathChapterVideoFile;
                else tmp.A12PathChapterVideoFile = "";

                tmp.iSeq = s.iSeq;

                // Each chapter in the list gets its own converted section list.
                tmp.aAcu12PathSection = ACAcu12PathSection_M2VMList(s.aAcu12PathSection);
                o.Add(tmp);

                // s is this method's own copy of the reference, so moving it along does not change
                // the caller's chain.
                s = s.next;
            }
            return o;
        }
        public static ACAcu12PathChapter ACAcu12PathChapter_VM2MList(ObservableCollection<XACAcu12PathChapter> aList)
        {
            // A null or empty list yields null, not a blank model.
            if (aList == null || aList.Count <= 0) return null;

            // m holds the head of the chain being built and mTmp its current tail.
            ACAcu12PathChapter m = null;
            ACAcu12PathChapter mTmp = null;
            foreach (XACAcu12PathChapter s in aList)
            {
                ACAcu12PathChapter tmp = ACAcu12PathChapter_VM2M(s);
                // The first converted item becomes the head and each later one is hung on the
                // previous item's next, keeping list order; items A, B, C give A.next = B and
                // B.next = C.
                if (mTmp == null) m = tmp; else mTmp.next = tmp;
                mTmp = tmp;
            }
            // C's next is not set here, so the tail keeps whatever next its converted model
            // already had.
            return m;
        }
        #endregion





        #region XACAcu12PathSection
        //Add
        public static XACAcu12PathSection XACAcu12PathSection_AddDB(String connectStr, XACAcu12PathSection s, bool fChild, bool fCheckName, out String ServiceError)
        {
            // Same flow as the chapter add: s is stamped with defaults when its XCreateTime is
            // null, the model adds itself, and a new view-model is returned.
            ServiceError = null;
            ACAcu12PathSection tmp = ACAcu12PathSection_VM2M(s);
            tmp.AddDB(connectStr, fChild, fCheckName);
            return ACAcu12PathSection_M2VM(tmp);
        }


        //Edit
        public static XACAcu12PathSection XACAcu12PathSection_EditDB(String connectStr, XACAcu12PathSection s, bool fChild, bool fCheckName, out String ServiceError)
        {
            ServiceError = null;
            // Converting a never-stamped section here also gives it new-record defaults before the
            // edit.
            ACAcu12PathSection tmp = ACAcu12PathSection_VM2M(s);
            tmp.EditDB(connectStr, fChild, fCheckName);
            return ACAcu12PathSection_M2VM(tmp);
        }
        

        //Delete
        public static int XACAcu12PathSection_DeleteDB(string connectStr, XACAcu12PathSection s, bool fChild, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathSection tmp = ACAcu12PathSection_VM2M(s);
            // The model's DeleteDB result is returned unchanged, and the model is not converted
            // back.
            return tmp.DeleteDB(connectStr, fChild);
        }


        //Get
        public static XACAcu12PathSection XACAcu12PathSection_GetDB(String connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathSection tmp = new ACAcu12PathSection();
            // cLevel and maxLevel are forwarded without being checked, and the single result is
            // never null.
            tmp.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcu12PathSection_M2VM(tmp);
        }

        //Get More
        public static ObservableCollection<XACAcu12PathSection> XACAcu12PathSection_GetDBx(String connectStr, int IDX, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathSection tmp = new ACAcu12PathSection();
            tmp.GetDBx(connectStr, IDX, cLevel, maxLevel);
            // The whole next chain from the model is returned, up to the first node with IDX zero
            // or below.
            return ACAcu12PathSection_M2VMList(tmp);
        }
        public static ObservableCollection<XACAcu12PathSection> XACAcu12PathSection_GetDBbyPar(String connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathSection tmp = new ACAcu12PathSection();
            // Loads by iPar and returns the chain.
            tmp.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcu12PathSection_M2VMList(tmp);
        }
        public static ObservableCollection<XACAcu12PathSection> XACAcu12PathSection_ListDB(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathSection tmp = new ACAcu12PathSection();
            // Filters are built as in the chapter ListDB, but against Acu12PathSection: negative
            // integers skip a clause, XOwner goes through LIKE with doubled apostrophes, and
            // XCurrent is always applied last.
            String sql = "SELECT * from Acu12PathSection WHERE ";
            if (XOwner != null && XOwner != "") sql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sql += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) sql += " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0) sql += " XStatus = " + iStatus + " AND ";
            sql += " XCurrent = " + iCurrent;
            tmp.GetDBbySql(connectStr, sql, cLevel, maxLevel);
            return ACAcu12PathSection_M2VMList(tmp);
        }
        public static ObservableCollection<XACAcu12PathSection> XACAcu12PathSection_GetDBbySql(String connectStr, String myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathSection tmp = new ACAcu12PathSection();
            // myQuery reaches the model unchanged.
            tmp.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcu12PathSection_M2VMList(tmp);
        }
        public static ObservableCollection<XACAcu12PathSection> XACAcu12PathSection_FindByA12PathSectionName(String connectStr, string sValue, int iSource, int iParent, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathSection tmp = new ACAcu12PathSection();
            // No cLevel or maxLevel is passed to the name search.
            tmp.FindByA12PathSectionName(connectStr, sValue, iSource, iParent);
            return ACAcu12PathSection_M2VMList(tmp);
        }


        //Get Head
        public static XACAcu12PathSection XACAcu12PathSection_GetDBHead(String connectStr, int iID, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathSection tmp = new ACAcu12PathSection();
            // The head load is converted as one object, never null.
            tmp.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcu12PathSection_M2VM(tmp);
        }
        public static ObservableCollection<XACAcu12PathSection> XACAcu12PathSection_GetDBHeadbyPar(String connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathSection tmp = new ACAcu12PathSection();
            tmp.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcu12PathSection_M2VMList(tmp);
        }
        public static String XACAcu12PathSection_GetDBHeadFields(out String ServiceError)
        {
            ServiceError = null;
            // Keep this list in step with the SELECT in the section ListDBHead.
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,A12PathSectionName";
        }
        public static ObservableCollection<XACAcu12PathSection> XACAcu12PathSection_ListDBHead(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathSection tmp = new ACAcu12PathSection();
            // Only header columns are selected, leaving out A12PathSection, content, picture and
            // video.
            String sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,A12PathSectionName from Acu12PathSection WHERE ";
            if (XOwner != null && XOwner != "") sql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sql += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) sql += " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0) sql += " XStatus = " + iStatus + " AND ";
            sql += " XCurrent = " + iCurrent;
            // The head variant is used to go with the narrower column list.
            tmp.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
            return ACAcu12PathSection_M2VMList(tmp);
        }

        //Get More
        public static ObservableCollection<XACAcu12PathSection> XACAcu12PathSection_GetDBHeadbyFilter(String connectStr, string sFilter, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathSection tmp = new ACAcu12PathSection();
            tmp.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcu12PathSection_M2VMList(tmp);
        }
        public static ObservableCollection<XACAcu12PathSection> XACAcu12PathSection_GetDBHeadbyFilterX(String connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathSection tmp = new ACAcu12PathSection();
            // IsDistinct and nMax go to the model as given.
            tmp.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcu12PathSection_M2VMList(tmp);
        }
        public static ObservableCollection<XACAcu12PathSection> XACAcu12PathSection_GetDBHeadbySqlX(String connectStr, string sQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathSection tmp = new ACAcu12PathSection();
            // The SqlX and plain Sql head variants call different model methods with the same
            // unchanged query.
            tmp.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcu12PathSection_M2VMList(tmp);
        }
        public static ObservableCollection<XACAcu12PathSection> XACAcu12PathSection_GetDBHeadbySql(String connectStr, String myQuery, int cLevel, int maxLevel, out String ServiceError)
        {
            ServiceError = null;
            ACAcu12PathSection tmp = new ACAcu12PathSection();
            tmp.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcu12PathSection_M2VMList(tmp);
        }


        //Coonvert
        public static ACAcu12PathSection ACAcu12PathSection_VM2M(XACAcu12PathSection s)
        {
            // Mirrors the chapter VM2M, including writing defaults back into s.
            ACAcu12PathSection tmp = new ACAcu12PathSection();
            tmp.IDX = s.IDX;
            tmp.XSource_IDX = s.XSource_IDX;
            tmp.XParent_IDX = s.XParent_IDX;
            tmp.XParent_TBL = s.XParent_TBL;
            tmp.XParent_OBJ = s.XParent_OBJ;

            // As with chapters, a null XCreateTime triggers the new-record defaults on the
            // caller's object.
            if (s.XCreateTime == null)  //new
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            tmp.XCreateTime = s.XCreateTime;
            tmp.XTime = s.XTime;
            tmp.XOwner = s.XOwner;
            tmp.XReadPrvg = s.XReadPrvg;
            tmp.XWritePrvg = s.XWritePrvg;
            tmp.XCurrent = s.XCurrent;
            tmp.XStatus = s.XStatus;
            tmp.iSeq = s.iSeq;

            // Null strings become empty strings for all five section text fields.
            if (s.A12PathSection != null) tmp.A12PathSection = s.A12PathSection;
            else tmp.A12PathSection = "";
            if (s.A12PathSectionName != null) tmp.A12PathSectionName = s.A12PathSectionName;
            else tmp.A12PathSectionName = "";
            if (s.A12PathSectionContent != null) tmp.A12PathSectionContent = s.A12PathSectionContent;
            else tmp.A12PathSectionContent = "";
            if (s.A12PathSectionPictureFile != null) tmp.A12PathSectionPictureFile = s.A12PathSectionPictureFile;
            else tmp.A12PathSectionPictureFile = "";
            if (s.A12PathSectionVideoFile != null) tmp.A12PathSectionVideoFile = s.A12PathSectionVideoFile;
            else tmp.A12PathSectionVideoFile = "";
            // Sub-sections are converted through Acu12PathSubSection_VM2MList, so a section
            // carries its children into the model.
            tmp.aAcu12PathSubSection = Acu12PathSubSection_VM2MList(s.aAcu12PathSubSection);
            return tmp;
        }
        public static XACAcu12PathSection ACAcu12PathSection_M2VM(ACAcu12PathSection s)
        {
            // No defaults are applied in this direction; fields are copied as the model holds
            // them.
            XACAcu12PathSection tmp = new XACAcu12PathSection();
            tmp.IDX = s.IDX;
            tmp.XSource_IDX = s.XSource_IDX;
            tmp.XParent_IDX = s.XParent_IDX;
            tmp.XParent_TBL = s.XParent_TBL;
            tmp.XParent_OBJ = s.XParent_OBJ;
            tmp.XCreateTime = s.XCreateTime;
            tmp.XTime = s.XTime;
            tmp.XOwner = s.XOwner;
            tmp.XReadPrvg = s.XReadPrvg;
            tmp.XWritePrvg = s.XWritePrvg;
            tmp.XCurrent = s.XCurrent;
            tmp.XStatus = s.XStatus;
            tmp.iSeq = s.iSeq;

            if (s.A12PathSection != null) tmp.A12PathSection = s.A12PathSection;
            else tmp.A12PathSection = "";
            if (s.A12PathSectionName != null) tmp.A12PathSectionName = s.A12PathSectionName;
            else tmp.A12PathSectionName = "";
            if (s.A12PathSectionContent != null) tmp.A12PathSectionContent = s.A12PathSectionContent;
            else tmp.A12PathSectionContent = "";
            if (s.A12PathSectionPictureFile != null) tmp.A12PathSectionPictureFile = s.A12PathSectionPictureFile;
            else tmp.A12PathSectionPictureFile = "";
            if (s.A12PathSectionVideoFile != null) tmp.A12PathSectionVideoFile = s.A12PathSectionVideoFile;
            else tmp.A12PathSectionVideoFile = "";
            // Sub-sections come back through ACAcu12PathSubSection_M2VMList, completing the
            // section's subtree.
            tmp.aAcu12PathSubSection = ACAcu12PathSubSection_M2VMList(s.aAcu12PathSubSection);
            return tmp;
        }
        #endregion



    }   //End of Class--------------------------------------
}   //End of Namespace============================================
