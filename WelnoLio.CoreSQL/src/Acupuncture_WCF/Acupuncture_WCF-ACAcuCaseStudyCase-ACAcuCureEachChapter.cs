/*
 * Static conversion and query functions that move AcuCaseStudyCase and AcuCureEachChapter records
 * between the database-backed model classes (AC prefix) and their view-model counterparts (XAC
 * prefix). Most query and save wrappers follow one path: they create or convert a model, call one
 * of its load, save or delete methods with the connection string, and convert the result back.
 * Multi-row results arrive as a chain of models linked through next, and an M2VMList converter
 * flattens that chain into an ObservableCollection. The ListDB and ListDBHead methods build their
 * own WHERE clause from optional filters, while the other query methods pass the caller's filter
 * or SQL to the model unchanged. Every method with a ServiceError out parameter sets it to null
 * and puts nothing else in it.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Com.Torvilio.Acupuncture;

namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {
        #region XM VM
        /// <summary>
        /// Builds a SELECT * query on AcuCaseStudyCase from optional filters, loads the matching
        /// rows and returns them as view models. Example: XOwner "o'k", iSource -1, iParent 5,
        /// iStatus -1, iCurrent 1 gives "SELECT * from AcuCaseStudyCase WHERE  XOwner like 'o''k'
        /// AND  XParent_IDX = 5 AND  XCurrent = 1".
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudyCase> XACAcuCaseStudyCase_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyCase m = new ACAcuCaseStudyCase();
            string whereSql = "SELECT * from AcuCaseStudyCase WHERE ";
            // The owner is compared with LIKE, so any % or _ in it acts as a wildcard. Doubling
            // each single quote keeps the value inside its string literal.
            if (XOwner != null && XOwner != "")
                whereSql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            // A negative value means no filter, so 0 is a real filter value for iSource, iParent
            // and iStatus.
            if (iSource >= 0)
                whereSql += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0)
                whereSql += " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0)
                whereSql += " XStatus = " + iStatus + " AND ";
            // XCurrent is always applied and has no trailing AND, which closes the clause left
            // open by each optional piece. New filters must go before this line.
            whereSql += " XCurrent = " + iCurrent;
            // The loaded rows end up in m and in the nodes reached through its next field, which
            // is the chain that M2VMList walks.
            m.GetDBbySql(connectStr, whereSql, cLevel, maxLevel);
            return ACAcuCaseStudyCase_M2VMList(m); 
        }     
        /// <summary>
        /// The caller supplies the whole statement, and it reaches the model unchanged: no filter,
        /// escaping or column list is added here.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudyCase> XACAcuCaseStudyCase_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyCase m = new ACAcuCaseStudyCase();
            m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCaseStudyCase_M2VMList(m); 
        }
        /// <summary>
        /// Loads one record by ID through the head loader and converts it with M2VM. M2VM never
        /// returns null and does not look at IDX, so a null check on the result cannot detect a
        /// missing row.
        /// </summary>
        public static XACAcuCaseStudyCase XACAcuCaseStudyCase_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyCase m = new ACAcuCaseStudyCase();
            m.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuCaseStudyCase_M2VM(m);
        }
        /// <summary>
        /// iPar is handed to the model's parent lookup, and the linked result is flattened into a
        /// collection.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudyCase> XACAcuCaseStudyCase_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyCase m = new ACAcuCaseStudyCase();
            m.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCaseStudyCase_M2VMList(m); 
        }
        /// <summary>
        /// This column list repeats the one hard-coded in the ListDBHead query below. Changing
        /// either one requires changing the other, or callers relying on this string will disagree
        /// with what ListDBHead selects.
        /// </summary>
        public static string XACAcuCaseStudyCase_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
        }
        /// <summary>
        /// Uses the same filter rules as ListDB, but selects only the head columns and loads them
        /// through GetDBHeadbySql. The CaseStudyCase text fields are not selected, so they reach
        /// the view model as whatever the model holds, with null turned into "".
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudyCase> XACAcuCaseStudyCase_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyCase m = new ACAcuCaseStudyCase();
            // The owner, source, parent and status filters behave exactly as in ListDB. A negative
            // number or an empty owner drops that filter, and XCurrent always closes the clause.
            string whereSql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from AcuCaseStudyCase WHERE ";
            if (XOwner != null && XOwner != "")
                whereSql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                whereSql += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0)
                whereSql += " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0)
                whereSql += " XStatus = " + iStatus + " AND ";
            whereSql += " XCurrent = " + iCurrent;
            m.GetDBHeadbySql(connectStr, whereSql, cLevel, maxLevel);
            return ACAcuCaseStudyCase_M2VMList(m); 
        }     
        /// <summary>
        /// sFilter is passed to the model's GetDBHeadbyFilter unchanged; its expected form is
        /// defined by that method.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudyCase> XACAcuCaseStudyCase_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyCase m = new ACAcuCaseStudyCase();
            m.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuCaseStudyCase_M2VMList(m); 
        }
        /// <summary>
        /// IsDistinct and nMax are handed through with the filter and level values, and nothing
        /// here limits or de-duplicates the result.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudyCase> XACAcuCaseStudyCase_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyCase m = new ACAcuCaseStudyCase();
            m.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuCaseStudyCase_M2VMList(m); 
        } 
        /// <summary>
        /// This is the same pass-through as the other head queries, but through the model's
        /// GetDBHeadbySqlX loader.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudyCase> XACAcuCaseStudyCase_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyCase m = new ACAcuCaseStudyCase();
            m.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuCaseStudyCase_M2VMList(m); 
        }
        /// <summary>
        /// Unlike the X variant, this passes the caller's SQL to GetDBHeadbySql, the same loader
        /// ListDBHead uses.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudyCase> XACAcuCaseStudyCase_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ACAcuCaseStudyCase m = new ACAcuCaseStudyCase();
            ServiceError = null;
            m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCaseStudyCase_M2VMList(m); 
        }
        #endregion XM VM

        #region ModelConvert VM
        #region CaseStudyCase
        /// <summary>
        /// 将ViewModel对象同步到Model对象
        /// </summary>
        /// <param name="s">前台ViewModel对象</param>
        /// <returns>返回相对应的对象实例（当前节点对象）</returns>
        public static ACAcuCaseStudyCase ACAcuCaseStudyCase_VM2M(XACAcuCaseStudyCase s)
        {
            // Builds a single, unlinked model node from one view model; next is never set here,
            // and VM2MList does the linking.
            ACAcuCaseStudyCase m = new ACAcuCaseStudyCase();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;

            // When XCreateTime is null, the defaults below are written onto s itself, not only
            // onto the model, so this conversion changes the caller's view model. A later
            // conversion of the same object then keeps these times instead of taking new ones.
            if (s.XCreateTime == null)
            {
                // DateTime.Now is read twice, so XTime can be a tick later than XCreateTime.
                s.XCreateTime = System.DateTime.Now;
                s.XTime = System.DateTime.Now;
                // XOwner is not defaulted; it is copied below as given, null included.
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            // These copies run after the defaulting block, so a new record's model receives the
            // defaults just written onto s.
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XOwner = s.XOwner;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;

            // Each text field is copied with null turned into "", so the model never holds null
            // for these fields. The same pattern is repeated in M2VM and M2VMList, and a new field
            // has to be added in all three.
            if (s.CaseStudyCaseTag != null)
                m.CaseStudyCaseTag = s.CaseStudyCaseTag;
            else
                m.CaseStudyCaseTag = "";
            if (s.CaseStudyCasePatient != null)
                m.CaseStudyCasePatient = s.CaseStudyCasePatient;
            else
                m.CaseStudyCasePatient = "";
            if (s.CaseStudyCaseInDate != null)
                m.CaseStudyCaseInDate = s.CaseStudyCaseInDate;
            else
                m.CaseStudyCaseInDate = "";
            if (s.CaseStudyCaseInPatDate != null)
                m.CaseStudyCaseInPatDate = s.CaseStudyCaseInPatDate;
            else
                m.CaseStudyCaseInPatDate = "";
            if (s.CaseStudyCaseMRN != null)
                m.CaseStudyCaseMRN = s.CaseStudyCaseMRN;
            else
                m.CaseStudyCaseMRN = "";
            if (s.CaseStudyCaseDescription != null)
                m.CaseStudyCaseDescription = s.CaseStudyCaseDescription;
            else
                m.CaseStudyCaseDescription = "";
            if (s.CaseStudyCaseSickHistory != null)
                m.CaseStudyCaseSickHistory = s.CaseStudyCaseSickHistory;
            else
                m.CaseStudyCaseSickHistory = "";
            if (s.CaseStudyCaseCheck != null)
                m.CaseStudyCaseCheck = s.CaseStudyCaseCheck;
            else
                m.CaseStudyCaseCheck = "";
            if (s.CaseStudyCaseSymptom != null)
                m.CaseStudyCaseSymptom = s.CaseStudyCaseSymptom;
            else
                m.CaseStudyCaseSymptom = "";
            if (s.CaseStudyCaseIdentify != null)
                m.CaseStudyCaseIdentify = s.CaseStudyCaseIdentify;
            else
                m.CaseStudyCaseIdentify = "";
            if (s.CaseStudyCaseCureRule != null)
                m.CaseStudyCaseCureRule = s.CaseStudyCaseCureRule;
            else
                m.CaseStudyCaseCureRule = "";
            if (s.CaseStudyCaseSelectPoint != null)
                m.CaseStudyCaseSelectPoint = s.CaseStudyCaseSelectPoint;
            else
                m.CaseStudyCaseSelectPoint = "";
            if (s.CaseStudyCaseOperate != null)
                m.CaseStudyCaseOperate = s.CaseStudyCaseOperate;
            else
                m.CaseStudyCaseOperate = "";
            if (s.CaseStudyCaseHistory != null)
                m.CaseStudyCaseHistory = s.CaseStudyCaseHistory;
            else
                m.CaseStudyCaseHistory = "";
            if (s.CaseStudyCasePictureFile != null)
                m.CaseStudyCasePictureFile = s.CaseStudyCasePictureFile;
            else
                m.CaseStudyCasePictureFile = "";
            if (s.CaseStudyCaseVideoFile != null)
                m.CaseStudyCaseVideoFile = s.CaseStudyCaseVideoFile;
            else
                m.CaseStudyCaseVideoFile = "";
            // The model holds the same string references as s, and its next link is left unset.
            return m;
        }
        /// <summary>
        /// 将Model对象同步到ViewModel对象
        /// </summary>
        /// <param name="m">M数据对象</param>
        /// <returns>返回相对应的VM对象（当前节点对象）</returns>
        public static XACAcuCaseStudyCase ACAcuCaseStudyCase_M2VM(ACAcuCaseStudyCase m)
        {
            // Copies every field of one model into a new view model, with null text turned into
            // "". There is no null check on m, so a null model throws on the first field read. IDX
            // is not examined, unlike in M2VMList.
            XACAcuCaseStudyCase s = new XACAcuCaseStudyCase();
            s.IDX = m.IDX;
            s.XSource_IDX = m.XSource_IDX;
            s.XParent_IDX = m.XParent_IDX;
            s.XParent_TBL = m.XParent_TBL;
            s.XParent_OBJ = m.XParent_OBJ;

            // Timestamps and access values are copied as they are; this direction fills in no
            // defaults.
            s.XCreateTime = m.XCreateTime;
            s.XTime = m.XTime;
            s.XOwner = m.XOwner;
            s.XReadPrvg = m.XReadPrvg;
            s.XWritePrvg = m.XWritePrvg;
            s.XCurrent = m.XCurrent;
            s.XStatus = m.XStatus;

            // Null text becomes "" so bindings on the view model never see null for these fields.
            if (m.CaseStudyCaseTag != null)
                s.CaseStudyCaseTag = m.CaseStudyCaseTag;
            else
                s.CaseStudyCaseTag = "";
            if (m.CaseStudyCasePatient != null)
                s.CaseStudyCasePatient = m.CaseStudyCasePatient;
            else
                s.CaseStudyCasePatient = "";
            if (m.CaseStudyCaseInDate != null)
                s.CaseStudyCaseInDate = m.CaseStudyCaseInDate;
            else
                s.CaseStudyCaseInDate = "";
            if (m.CaseStudyCaseInPatDate != null)
                s.CaseStudyCaseInPatDate = m.CaseStudyCaseInPatDate;
            else
                s.CaseStudyCaseInPatDate = "";
            if (m.CaseStudyCaseMRN != null)
                s.CaseStudyCaseMRN = m.CaseStudyCaseMRN;
            else
                s.CaseStudyCaseMRN = "";
            if (m.CaseStudyCaseDescription != null)
                s.CaseStudyCaseDescription = m.CaseStudyCaseDescription;
            else
                s.CaseStudyCaseDescription = "";
            if (m.CaseStudyCaseSickHistory != null)
                s.CaseStudyCaseSickHistory = m.CaseStudyCaseSickHistory;
            else
                s.CaseStudyCaseSickHistory = "";
            if (m.CaseStudyCaseCheck != null)
                s.CaseStudyCaseCheck = m.CaseStudyCaseCheck;
            else
                s.CaseStudyCaseCheck = "";
            if (m.CaseStudyCaseSymptom != null)
                s.CaseStudyCaseSymptom = m.CaseStudyCaseSymptom;
            else
                s.CaseStudyCaseSymptom = "";
            if (m.CaseStudyCaseIdentify != null)
                s.CaseStudyCaseIdentify = m.CaseStudyCaseIdentify;
            else
                s.CaseStudyCaseIdentify = "";
            if (m.CaseStudyCaseCureRule != null)
                s.CaseStudyCaseCureRule = m.CaseStudyCaseCureRule;
            else
                s.CaseStudyCaseCureRule = "";
            if (m.CaseStudyCaseSelectPoint != null)
                s.CaseStudyCaseSelectPoint = m.CaseStudyCaseSelectPoint;
            else
                s.CaseStudyCaseSelectPoint = "";
            if (m.CaseStudyCaseOperate != null)
                s.CaseStudyCaseOperate = m.CaseStudyCaseOperate;
            else
                s.CaseStudyCaseOperate = "";
            if (m.CaseStudyCaseHistory != null)
                s.CaseStudyCaseHistory = m.CaseStudyCaseHistory;
            else
                s.CaseStudyCaseHistory = "";
            if (m.CaseStudyCasePictureFile != null)
                s.CaseStudyCasePictureFile = m.CaseStudyCasePictureFile;
            else
                s.CaseStudyCasePictureFile = "";
            if (m.CaseStudyCaseVideoFile != null)
                s.CaseStudyCaseVideoFile = m.CaseStudyCaseVideoFile;
            else
                s.CaseStudyCaseVideoFile = "";
            return s;
        }
        /// <summary>
        /// 将Model链表同步到ViewModel链表
        /// </summary>
        /// <param name="m">M数据对象（一个个链表）</param>
        /// <returns>返回相对应的VM对象</returns>
        public static ObservableCollection<XACAcuCaseStudyCase> ACAcuCaseStudyCase_M2VMList(ACAcuCaseStudyCase m)
        {
            // A null model yields null, not an empty collection, so callers must handle both null
            // and an empty result.
            if (m == null)
                return null;
            ObservableCollection<XACAcuCaseStudyCase> sList = new ObservableCollection<XACAcuCaseStudyCase>();
            // The walk stops at the first node whose IDX is 0 or less, so a model that loaded
            // nothing gives an empty collection and any nodes after such a node are never reached.
            // Example: a chain with IDX 7, 9, 0, 12 gives two view models.
            while (m != null && m.IDX > 0)
            {
                // This field copy duplicates M2VM line for line and must be kept in step with it.
                XACAcuCaseStudyCase s = new XACAcuCaseStudyCase();
                s.IDX = m.IDX;
                s.XSource_IDX = m.XSource_IDX;
                s.XParent_IDX = m.XParent_IDX;
                s.XParent_TBL = m.XParent_TBL;
                s.XParent_OBJ = m.XParent_OBJ;

                s.XCreateTime = m.XCreateTime;
                s.XTime = m.XTime;
                s.XOwner = m.XOwner;
                s.XReadPrvg = m.XReadPrvg;
                s.XWritePrvg = m.XWritePrvg;
                s.XCurrent = m.XCurrent;
                s.XStatus = m.XStatus;

                if (m.CaseStudyCaseTag != null)
                    s.CaseStudyCaseTag = m.CaseStudyCaseTag;
                else
                    s.CaseStudyCaseTag = "";
                if (m.CaseStudyCasePatient != null)
                    s.CaseStudyCasePatient = m.CaseStudyCasePatient;
                else
                    s.CaseStudyCasePatient = "";
                if (m.CaseStudyCaseInDate != null)
                    s.CaseStudyCaseInDate = m.CaseStudyCaseInDate;
                else
                    s.CaseStudyCaseInDate = "";
                if (m.CaseStudyCaseInPatDate != null)
                    s.CaseStudyCaseInPatDate = m.CaseStudyCaseInPatDate;
                else
                    s.CaseStudyCaseInPatDate = "";
                if (m.CaseStudyCaseMRN != null)
                    s.CaseStudyCaseMRN = m.CaseStudyCaseMRN;
                else
                    s.CaseStudyCaseMRN = "";
                if (m.CaseStudyCaseDescription != null)
                    s.CaseStudyCaseDescription = m.CaseStudyCaseDescription;
                else
                    s.CaseStudyCaseDescription = "";
                if (m.CaseStudyCaseSickHistory != null)
                    s.CaseStudyCaseSickHistory = m.CaseStudyCaseSickHistory;
                else
                    s.CaseStudyCaseSickHistory = "";
                if (m.CaseStudyCaseCheck != null)
                    s.CaseStudyCaseCheck = m.CaseStudyCaseCheck;
                else
                    s.CaseStudyCaseCheck = "";
                if (m.CaseStudyCaseSymptom != null)
                    s.CaseStudyCaseSymptom = m.CaseStudyCaseSymptom;
                else
                    s.CaseStudyCaseSymptom = "";
                if (m.CaseStudyCaseIdentify != null)
                    s.CaseStudyCaseIdentify = m.CaseStudyCaseIdentify;
                else
                    s.CaseStudyCaseIdentify = "";
                if (m.CaseStudyCaseCureRule != null)
                    s.CaseStudyCaseCureRule = m.CaseStudyCaseCureRule;
                else
                    s.CaseStudyCaseCureRule = "";
                if (m.CaseStudyCaseSelectPoint != null)
                    s.CaseStudyCaseSelectPoint = m.CaseStudyCaseSelectPoint;
                else
                    s.CaseStudyCaseSelectPoint = "";
                if (m.CaseStudyCaseOperate != null)
                    s.CaseStudyCaseOperate = m.CaseStudyCaseOperate;
                else
                    s.CaseStudyCaseOperate = "";
                if (m.CaseStudyCaseHistory != null)
                    s.CaseStudyCaseHistory = m.CaseStudyCaseHistory;
                else
                    s.CaseStudyCaseHistory = "";
                if (m.CaseStudyCasePictureFile != null)
                    s.CaseStudyCasePictureFile = m.CaseStudyCasePictureFile;
                else
                    s.CaseStudyCasePictureFile = "";
                if (m.CaseStudyCaseVideoFile != null)
                    s.CaseStudyCaseVideoFile = m.CaseStudyCaseVideoFile;
                else
                    s.CaseStudyCaseVideoFile = "";
                // Items are added in chain order, so the collection keeps the order in which the
                // model linked the rows.
                sList.Add(s);
                // Moving to next ends the loop either at the chain's end or at a node with a
                // non-positive IDX.
                m = m.next;
            }
            return sList;
        }
        /// <summary>
        /// 将ViewModel链表同步到Model链表
        /// </summary>
        /// <param name="sList">前台ViewModel对象（链表）</param>
        /// <returns>返回相对应的对象实例（一个个链表）</returns>
        public static ACAcuCaseStudyCase ACAcuCaseStudyCase_VM2MList(ObservableCollection<XACAcuCaseStudyCase> sList)
        {
            // A null or empty list gives a null model rather than an empty node.
            if (sList == null || sList.Count <= 0)
                return null;
            ACAcuCaseStudyCase m = null;
            ACAcuCaseStudyCase mPre = null;
            foreach (XACAcuCaseStudyCase s in sList)
            {
                // Each item goes through VM2M, so an item with a null XCreateTime gets its
                // defaults written back into the caller's collection entry.
                ACAcuCaseStudyCase mThis = ACAcuCaseStudyCase_VM2M(s);
                // The first converted node becomes the head, and each later node is hung on the
                // previous node's next, so the chain keeps sList's order. Example: items A, B and
                // C give m = A, A.next = B and B.next = C.
                if (mPre == null)
                    m = mThis;
                else
                    mPre.next = mThis;
                mPre = mThis;
            }
            // Only the head is returned; the rest of the chain is reachable only through next.
            return m;
        }
        #endregion CaseStudyCase
        #region CureEachChapter
        #region 关系互动
        /// <summary>
        /// 根据ViewModel对象添加一个新表数据
        /// </summary>
        /// <param name="s">前台ViewModel对象</param>
        /// <param name="fChild">是否把孩子一起添加</param>
        /// <param name="fCheckName">添加或修改是否检查名字重复</param>
        /// <returns>返回添加后的VM对象（当前对象）</returns>
        public static XACAcuCureEachChapter XACAcuCureEachChapter_AddDB(string connectStr, XACAcuCureEachChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            // The view model is converted, saved through AddDB with the child and name-check
            // flags, and converted back from the model afterwards. The result therefore carries
            // whatever AddDB left on the model, and callers should use it rather than s.
            ACAcuCureEachChapter m = ACAcuCureEachChapter_VM2M(s);
            m.AddDB(connectStr, fChild, fCheckName);
            return ACAcuCureEachChapter_M2VM(m);
        }
        /// <summary>
        /// 修改一个表数据
        /// </summary>
        /// <param name="s">前台ViewModel对象（当前对象）</param>
        /// <param name="fChild">是否保存孩子</param>
        /// <param name="fCheckName">添加或修改是否检查名字重复</param>
        /// <returns>返回修改后的VM对象（当前对象）</returns>
        public static XACAcuCureEachChapter XACAcuCureEachChapter_EditDB(string connectStr, XACAcuCureEachChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            // Same round trip as AddDB, but through EditDB. The returned view model reflects the
            // model after the edit.
            ACAcuCureEachChapter m = ACAcuCureEachChapter_VM2M(s);
            m.EditDB(connectStr, fChild, fCheckName);
            return ACAcuCureEachChapter_M2VM(m);
        }
        /// <summary>
        /// 一个个修改表数据
        /// </summary>
        /// <param name="aList">前台ViewModel链表集合对象</param>
        /// <param name="fChild">是否保存孩子</param>
        /// <param name="fCheckName">添加或修改是否检查名字重复</param>
        public static void XACAcuCureEachChapter_EditListDB(string connectStr, ObservableCollection<XACAcuCureEachChapter> aList, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            // aList must not be null. Each element is replaced in place by index, which on an
            // ObservableCollection raises one Replace notification per item. If an EditDB call
            // throws, the earlier items have already been replaced and the later ones are
            // unchanged.
            for (int i = 0; i < aList.Count; i++)
            {
                ACAcuCureEachChapter m = ACAcuCureEachChapter_VM2M(aList[i]);
                m.EditDB(connectStr, fChild, fCheckName);
                aList[i] = ACAcuCureEachChapter_M2VM(m);
            }
        }
        public static void XACAcuCureEachChapter_ResetLink(ObservableCollection<XACAcuCureEachChapter> aList, List<Com.Torvilio.XHelper.SubjectXX> aSubList)
        {
            // Unlike the other wrappers, this takes no connection string and no ServiceError. Each
            // item is converted, given aSubList through the model's ResetLink, and replaced in the
            // collection by the converted-back model.
            for (int i = 0; i < aList.Count; i++)
            {
                ACAcuCureEachChapter m = ACAcuCureEachChapter_VM2M(aList[i]);
                m.ResetLink(aSubList);
                aList[i] = ACAcuCureEachChapter_M2VM(m);
            }
        }
        /// <summary>
        /// 删除VM对象
        /// </summary>
        /// <param name="s">前台ViewModel对象（当前对象）</param>
        /// <param name="fChild">是否删除孩子</param>
        public static int XACAcuCureEachChapter_DeleteDB(string connectStr, XACAcuCureEachChapter s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            // Only the converted model is used, and the integer from DeleteDB is returned as is.
            // Nothing is converted back.
            ACAcuCureEachChapter m = ACAcuCureEachChapter_VM2M(s);
            return m.DeleteDB(connectStr, fChild);
        }
        #endregion 关系互动
        #region CRUD ACAcuCureEachChapter
        #region XM VM
        public static XACAcuCureEachChapter XACAcuCureEachChapter_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachChapter m = new ACAcuCureEachChapter();
            // This is a single-record load returned through M2VM, so it is never null even when no
            // row was loaded.
            m.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuCureEachChapter_M2VM(m);
        }
        public static ObservableCollection<XACAcuCureEachChapter> XACAcuCureEachChapter_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachChapter m = new ACAcuCureEachChapter();
            // The IDX argument goes to the model's GetDBx, and the result is flattened like any
            // other chain, stopping at the first non-positive IDX.
            m.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuCureEachChapter_M2VMList(m); 
        }     
        public static ObservableCollection<XACAcuCureEachChapter> XACAcuCureEachChapter_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachChapter m = new ACAcuCureEachChapter();
            // iPar is handed to the model's parent lookup for full records, unlike GetDBHeadbyPar
            // below.
            m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCureEachChapter_M2VMList(m); 
        }
        /// <summary>
        /// Follows the same filter-building rules as XACAcuCaseStudyCase_ListDB, applied to
        /// AcuCureEachChapter. A negative number or an empty owner drops that filter, and XCurrent
        /// is always required.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachChapter> XACAcuCureEachChapter_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachChapter m = new ACAcuCureEachChapter();
            string whereSql = "SELECT * from AcuCureEachChapter WHERE ";
            // Because LIKE is used and only single quotes are doubled, % and _ in the owner still
            // act as wildcards.
            if (XOwner != null && XOwner != "")
                whereSql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                whereSql += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0)
                whereSql += " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0)
                whereSql += " XStatus = " + iStatus + " AND ";
            // This is the closing condition that ends the clause left open by the optional
            // filters, so it must stay last.
            whereSql += " XCurrent = " + iCurrent;
            m.GetDBbySql(connectStr, whereSql, cLevel, maxLevel);
            return ACAcuCureEachChapter_M2VMList(m); 
        }     
        public static ObservableCollection<XACAcuCureEachChapter> XACAcuCureEachChapter_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachChapter m = new ACAcuCureEachChapter();
            // The caller's full statement goes to GetDBbySql unchanged.
            m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureEachChapter_M2VMList(m); 
        }
        public static ObservableCollection<XACAcuCureEachChapter> XACAcuCureEachChapter_FindByCureEachChapterName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachChapter m = new ACAcuCureEachChapter();
            // This lookup takes no level arguments. The name value, source and parent are passed
            // to the model's own search unchanged.
            m.FindByCureEachChapterName(connectStr, sValue, iSource, iParent);
            return ACAcuCureEachChapter_M2VMList(m);  
        }
        #endregion XM VM
        #region XM VM Head
        public static XACAcuCureEachChapter XACAcuCureEachChapter_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachChapter m = new ACAcuCureEachChapter();
            // The head load of one record is returned through M2VM, so a missing row still yields
            // a non-null view model.
            m.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuCureEachChapter_M2VM(m);
        }
        public static ObservableCollection<XACAcuCureEachChapter> XACAcuCureEachChapter_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachChapter m = new ACAcuCureEachChapter();
            m.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCureEachChapter_M2VMList(m); 
        }
        public static string XACAcuCureEachChapter_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            // Unlike the case-study list, these head columns include CureEachChapterName. The
            // string must match the SELECT list in ListDBHead below.
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureEachChapterName";
        }
        public static ObservableCollection<XACAcuCureEachChapter> XACAcuCureEachChapter_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachChapter m = new ACAcuCureEachChapter();
            // The filters behave as in ListDB. Only the head columns named in GetDBHeadFields are
            // read, so other chapter fields come back as the model leaves them after a head load.
            string whereSql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureEachChapterName from AcuCureEachChapter WHERE ";
            if (XOwner != null && XOwner != "")
                whereSql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                whereSql += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0)
                whereSql += " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0)
                whereSql += " XStatus = " + iStatus + " AND ";
            whereSql += " XCurrent = " + iCurrent;
            m.GetDBHeadbySql(connectStr, whereSql, cLevel, maxLevel);
            return ACAcuCureEachChapter_M2VMList(m); 
        }     
        public static ObservableCollection<XACAcuCureEachChapter> XACAcuCureEachChapter_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachChapter m = new ACAcuCureEachChapter();
            // sFilter goes to the model's GetDBHeadbyFilter unchanged, with the level values.
            m.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuCureEachChapter_M2VMList(m); 
        }
        public static ObservableCollection<XACAcuCureEachChapter> XACAcuCureEachChapter_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachChapter m = new ACAcuCureEachChapter();
            // IsDistinct and nMax are passed through, and nothing in this wrapper limits the row
            // count itself.
            m.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuCureEachChapter_M2VMList(m); 
        } 
        public static ObservableCollection<XACAcuCureEachChapter> XACAcuCureEachChapter_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachChapter m = new ACAcuCureEachChapter();
            // The caller's query goes to GetDBHeadbySqlX unchanged.
            m.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuCureEachChapter_M2VMList(m); 
        }
        public static ObservableCollection<XACAcuCureEachChapter> XACAcuCureEachChapter_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachChapter m = new ACAcuCureEachChapter();
            // The caller's query goes to GetDBHeadbySql, the loader ListDBHead also uses, and the
            // chain is flattened by M2VMList.
            m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureEachChapter_M2VMList(m); 
        }
        #endregion XM VM Head
        #endregion CRUD ACAcuCureEachChapter
        #endregion CureEachChapter
    }
        #endregion ModelConvert VM
}
