/*
 * Provides service wrappers and converters for AcuPunchPart records, plus a converter that turns a
 * collection of sub-section view models into a linked model chain. Model objects are chained
 * through their next field: the VM2MList methods build that chain from a collection, and
 * ACAcuPunchPart_M2VMList walks it back into an ObservableCollection. Each wrapper either converts
 * its input with ACAcuPunchPart_VM2M or starts from an empty model, then calls one database method
 * and converts the outcome with ACAcuPunchPart_M2VM or ACAcuPunchPart_M2VMList. The part
 * converters recurse into aAcuPunchSubPart through the sub-part list converters, so a part carries
 * its sub-parts in both directions. Every wrapper sets ServiceError to null first.
 */
using System;
using System.Collections.ObjectModel;
using Com.Torvilio.Acupuncture;

namespace Com.Torvilio.Acupuncture_WCF {
    public partial class Acupuncture_WCF {

        /// <summary>
        /// A null or empty collection yields null rather than an empty chain. Otherwise each item
        /// is converted and linked to the previous one through next, keeping collection order. For
        /// three items A, B, C the result is A, with A.next = B and B.next = C. The head ss is set
        /// only on the first pass, while sd is still null.
        /// </summary>
        public static ACAcuPunchSubSection ACAcuPunchSubSection_VM2MList(ObservableCollection<XACAcuPunchSubSection> aList) {
            if (aList == null || aList.Count <= 0) return null;
            ACAcuPunchSubSection ss = null, sd = null;
            foreach (XACAcuPunchSubSection s in aList) {
                ACAcuPunchSubSection d = ACAcuPunchSubSection_VM2M(s);
                if (sd == null) ss = d; else sd.next = d;
                sd = d;
            }
            return ss;
        }

        /// <summary>
        /// ACAcuPunchPart_VM2M converts the whole part, sub-parts included, before AddDB runs.
        /// Defaults for a part without a creation time land on s as well as on the model.
        /// </summary>
        public static XACAcuPunchPart XACAcuPunchPart_AddDB(string connectStr,
                   XACAcuPunchPart s, bool fChild, bool fCheckName, out string ServiceError) {
            ServiceError = null;
            ACAcuPunchPart xObj = ACAcuPunchPart_VM2M(s);
            xObj.AddDB(connectStr, fChild, fCheckName);
            return ACAcuPunchPart_M2VM(xObj);
        }
        /// <summary>
        /// An edited part whose XCreateTime is null receives new-record defaults during conversion,
        /// just as in add.
        /// </summary>
        public static XACAcuPunchPart XACAcuPunchPart_EditDB(string connectStr,
                   XACAcuPunchPart s, bool fChild, bool fCheckName, out string ServiceError) {
            ServiceError = null;
            ACAcuPunchPart xObj = ACAcuPunchPart_VM2M(s);
            xObj.EditDB(connectStr, fChild, fCheckName);
            return ACAcuPunchPart_M2VM(xObj);
        }
        /// <summary>
        /// The int from DeleteDB is returned unchanged. The full part, sub-parts included, is
        /// converted only to build the model instance.
        /// </summary>
        public static int XACAcuPunchPart_DeleteDB(string connectStr,
                   XACAcuPunchPart s, bool fChild, out string ServiceError) {
            ServiceError = null;
            ACAcuPunchPart xObj = ACAcuPunchPart_VM2M(s);
            return xObj.DeleteDB(connectStr, fChild);
        }
        public static XACAcuPunchPart XACAcuPunchPart_GetDB(string connectStr,
                   int iID, int cLevel, int maxLevel, out string ServiceError) {
            // Starts from an empty model and returns a single view model via ACAcuPunchPart_M2VM,
            // not a collection.
            ServiceError = null;
            ACAcuPunchPart xObj = new ACAcuPunchPart();
            xObj.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuPunchPart_M2VM(xObj);
        }
        /// <summary>
        /// 从数据库中根据ID取出该对象
        /// </summary>
        /// <param name="connectStr"></param>
        /// <param name="IDX"></param>
        /// <param name="cLevel"></param>
        /// <param name="maxLevel"></param>
        /// <param name="ServiceError"></param>
        /// <returns></returns>
        public static ObservableCollection<XACAcuPunchPart> XACAcuPunchPart_GetDBx(string connectStr,
                   int IDX, int cLevel, int maxLevel, out string ServiceError) {
            // Goes through ACAcuPunchPart_M2VMList. If the first node of the result has IDX 0 or
            // less, the caller gets an empty collection rather than null.
            ServiceError = null;
            ACAcuPunchPart xObj = new ACAcuPunchPart();
            xObj.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuPunchPart_M2VMList(xObj);
        }
        /// <summary>
        /// 从数据库中根据ID取出该对象的所有孩子(不显示孙子)
        /// </summary>
        /// <param name="connectStr"></param>
        /// <param name="iPar"></param>
        /// <param name="cLevel"></param>
        /// <param name="maxLevel"></param>
        /// <param name="ServiceError"></param>
        /// <returns></returns>
        public static ObservableCollection<XACAcuPunchPart> XACAcuPunchPart_GetDBbyPar(string connectStr,
                   int iPar, int cLevel, int maxLevel, out string ServiceError) {
            // The children of iPar are returned as a collection, built by walking the model's next
            // chain.
            ServiceError = null;
            ACAcuPunchPart xObj = new ACAcuPunchPart();
            xObj.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPunchPart_M2VMList(xObj);
        }
        /// <summary>
        /// 按条件从数据库中查询并返回数据对象（条件语句使用框架数据库引擎形式）
        /// </summary>
        /// <param name="connectStr"></param>
        /// <param name="XOwner"></param>
        /// <param name="iSource"></param>
        /// <param name="iParent"></param>
        /// <param name="cLevel"></param>
        /// <param name="maxLevel"></param>
        /// <param name="ServiceError"></param>
        /// <returns></returns>
        public static ObservableCollection<XACAcuPunchPart> XACAcuPunchPart_ListDB(string connectStr,
                   string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError) {
            // Same construction as the sub-part list builder: negative numbers and an empty XOwner
            // switch a filter off, and XCurrent is always the final condition, so no trailing AND
            // remains. Example: XOwner empty, iSource -1, iParent 7, iStatus 2, iCurrent 1 gives
            // "SELECT * from AcuPunchPart WHERE  XParent_IDX = 7 AND  XStatus = 2 AND  XCurrent =
            // 1".
            ServiceError = null;
            ACAcuPunchPart xObj = new ACAcuPunchPart();
            string myQuery = @"SELECT * from AcuPunchPart WHERE ";
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus + " AND ";
            myQuery += " XCurrent = " + iCurrent;
            xObj.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchPart_M2VMList(xObj);
        }
        public static ObservableCollection<XACAcuPunchPart> XACAcuPunchPart_GetDBbySql(string connectStr,
                   string myQuery, int cLevel, int maxLevel, out string ServiceError) {
            // The query text reaches the model as given; nothing here adds the table name or
            // checks the text.
            ServiceError = null;
            ACAcuPunchPart xObj = new ACAcuPunchPart();
            xObj.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchPart_M2VMList(xObj);
        }
        /// <summary>
        /// 按名称从数据库中查询并返回数据对象
        /// </summary>
        /// <param name="connectStr"></param>
        /// <param name="sValue"></param>
        /// <param name="iSource"></param>
        /// <param name="iParent"></param>
        /// <param name="ServiceError"></param>
        /// <returns></returns>
        public static ObservableCollection<XACAcuPunchPart> XACAcuPunchPart_FindByPunchPartName(string connectStr,
                   string sValue, int iSource, int iParent, out string ServiceError) {
            // The name lookup is done entirely by the model's FindByPunchPartName; its chain comes
            // back as a collection.
            ServiceError = null;
            ACAcuPunchPart xObj = new ACAcuPunchPart();
            xObj.FindByPunchPartName(connectStr, sValue, iSource, iParent);
            return ACAcuPunchPart_M2VMList(xObj);
        }

        //*******************************************************
        //表头操作

        /// <summary>
        /// 从数据库中根据ID取出该对象表头
        /// </summary>
        /// <param name="connectStr"></param>
        /// <param name="iID"></param>
        /// <param name="cLevel"></param>
        /// <param name="maxLevel"></param>
        /// <param name="ServiceError"></param>
        /// <returns></returns>
        public static XACAcuPunchPart XACAcuPunchPart_GetDBHead(string connectStr,
                   int iID, int cLevel, int maxLevel, out string ServiceError) {
            // Header read for one part, returned through the full converter. Text fields the model
            // leaves null therefore appear as empty strings.
            ServiceError = null;
            ACAcuPunchPart xObj = new ACAcuPunchPart();
            xObj.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuPunchPart_M2VM(xObj);
        }
        /// <summary>
        /// 从数据库中根据父项ID取出该对象表头
        /// </summary>
        /// <param name="connectStr"></param>
        /// <param name="iPar"></param>
        /// <param name="cLevel"></param>
        /// <param name="maxLevel"></param>
        /// <param name="ServiceError"></param>
        /// <returns></returns>
        public static ObservableCollection<XACAcuPunchPart> XACAcuPunchPart_GetDBHeadbyPar(string connectStr,
                   int iPar, int cLevel, int maxLevel, out string ServiceError) {
            // Header rows for the children of iPar, converted by walking the next chain.
            ServiceError = null;
            ACAcuPunchPart xObj = new ACAcuPunchPart();
            xObj.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPunchPart_M2VMList(xObj);
        }
        /// <summary>
        /// Must stay in step with the SELECT list in XACAcuPunchPart_ListDBHead. PunchPartSeq,
        /// PunchPartContent and both file columns are not included.
        /// </summary>
        public static string XACAcuPunchPart_GetDBHeadFields(out string ServiceError) {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PunchPartName";
        }
        /// <summary>
        /// 按条件从数据库中查询并返回数据对象表头（条件语句使用框架数据库引擎形式）
        /// </summary>
        /// <param name="connectStr"></param>
        /// <param name="XOwner"></param>
        /// <param name="iSource"></param>
        /// <param name="iParent"></param>
        /// <param name="iCurrent"></param>
        /// <param name="iStatus"></param>
        /// <param name="cLevel"></param>
        /// <param name="maxLevel"></param>
        /// <param name="ServiceError"></param>
        /// <returns></returns>
        public static ObservableCollection<XACAcuPunchPart> XACAcuPunchPart_ListDBHead(string connectStr,
                   string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError) {
            // Same filter assembly as XACAcuPunchPart_ListDB, but it selects only the header
            // columns and is run through GetDBHeadbySql.
            ServiceError = null;
            ACAcuPunchPart xObj = new ACAcuPunchPart();
            string myQuery = @"SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PunchPartName from AcuPunchPart WHERE ";
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus + " AND ";
            myQuery += " XCurrent = " + iCurrent;
            xObj.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchPart_M2VMList(xObj);
        }
        /// <summary>
        /// 按照特定列取得所有表头作为清单
        /// </summary>
        /// <param name="connectStr"></param>
        /// <param name="sFilter">查询条则</param>
        /// <param name="cLevel"></param>
        /// <param name="maxLevel"></param>
        /// <param name="ServiceError"></param>
        /// <returns></returns>
        public static ObservableCollection<XACAcuPunchPart> XACAcuPunchPart_GetDBHeadbyFilter(string connectStr,
                   string sFilter, int cLevel, int maxLevel, out string ServiceError) {
            // sFilter is passed to GetDBHeadbyFilter as is; the resulting chain is turned into a
            // collection.
            ServiceError = null;
            ACAcuPunchPart xObj = new ACAcuPunchPart();
            xObj.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuPunchPart_M2VMList(xObj);
        }
        public static ObservableCollection<XACAcuPunchPart> XACAcuPunchPart_GetDBHeadbyFilterX(string connectStr,
                   string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError) {
            // IsDistinct and nMax are forwarded unchanged; no distinct or row-limit logic lives in
            // this wrapper.
            ServiceError = null;
            ACAcuPunchPart xObj = new ACAcuPunchPart();
            xObj.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuPunchPart_M2VMList(xObj);
        }
        /// <summary>
        /// 按条件从数据库中查询并返回数据对象表头（条件语句使用SQL形式）
        /// </summary>
        /// <param name="connectStr"></param>
        /// <param name="sQuery"></param>
        /// <param name="cLevel"></param>
        /// <param name="maxLevel"></param>
        /// <param name="ServiceError"></param>
        /// <returns></returns>
        public static ObservableCollection<XACAcuPunchPart> XACAcuPunchPart_GetDBHeadbySqlX(string connectStr,
                   string sQuery, int cLevel, int maxLevel, out string ServiceError) {
            // Calls GetDBHeadbySqlX, while XACAcuPunchPart_GetDBHeadbySql below calls
            // GetDBHeadbySql. Which model method runs is the only difference between the two
            // wrappers.
            ServiceError = null;
            ACAcuPunchPart xObj = new ACAcuPunchPart();
            xObj.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuPunchPart_M2VMList(xObj);
        }
        public static ObservableCollection<XACAcuPunchPart> XACAcuPunchPart_GetDBHeadbySql(string connectStr,
                   string myQuery, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuPunchPart xObj = new ACAcuPunchPart();
            xObj.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchPart_M2VMList(xObj);
        }

        //-------------------------------------------------------------
        //转换器
        public static ACAcuPunchPart ACAcuPunchPart_VM2M(XACAcuPunchPart s) {
            // Identity and parent link fields are copied first, unchanged.
            ACAcuPunchPart d = new ACAcuPunchPart();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;

            // A null XCreateTime causes creation and modification time to be set to the current
            // local time, read privilege to Group, write privilege to ALL, current flag to Current
            // and status to CheckIn. The writes go to s, so the caller's view model is changed
            // too. XOwner is not defaulted, and a part that already has a creation time keeps all
            // its values.
            if (s.XCreateTime == null) {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current; //Y
                s.XStatus = (int)StatusType.CheckIn; //Adopted 初始录入时采纳状态为A，若先保存需要审核的话，可以修改为N
            }
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent; //Y
            d.XStatus = s.XStatus; //Adopted 初始录入时采纳状态为A，若先保存需要审核的话，可以修改为N

            // Null text becomes an empty string on the model. The sub-part collection is turned
            // into a linked chain by ACAcuPunchSubPart_VM2MList, which yields null when the
            // collection is null or empty.
            d.PunchPartSeq = s.PunchPartSeq != null ? s.PunchPartSeq : "";
            d.PunchPartName = s.PunchPartName != null ? s.PunchPartName : "";
            d.PunchPartContent = s.PunchPartContent != null ? s.PunchPartContent : "";
            d.PunchPartPictureFile = s.PunchPartPictureFile != null ? s.PunchPartPictureFile : "";
            d.PunchPartVideoFile = s.PunchPartVideoFile != null ? s.PunchPartVideoFile : "";
            d.aAcuPunchSubPart = ACAcuPunchSubPart_VM2MList(s.aAcuPunchSubPart);
            return d;
        }

        /// <summary>
        /// Plain copy into a new view model: no defaults are set and the model is not modified.
        /// </summary>
        public static XACAcuPunchPart ACAcuPunchPart_M2VM(ACAcuPunchPart s) {
            XACAcuPunchPart d = new XACAcuPunchPart();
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
            d.XCurrent = s.XCurrent; //Y
            d.XStatus = s.XStatus; //Adopted 

            // Null model text becomes an empty string, and the sub-part chain is turned back into
            // a collection by ACAcuPunchSubPart_M2VMList.
            d.PunchPartSeq = s.PunchPartSeq != null ? s.PunchPartSeq : "";
            d.PunchPartName = s.PunchPartName != null ? s.PunchPartName : "";
            d.PunchPartContent = s.PunchPartContent != null ? s.PunchPartContent : "";
            d.PunchPartPictureFile = s.PunchPartPictureFile != null ? s.PunchPartPictureFile : "";
            d.PunchPartVideoFile = s.PunchPartVideoFile != null ? s.PunchPartVideoFile : "";
            d.aAcuPunchSubPart = ACAcuPunchSubPart_M2VMList(s.aAcuPunchSubPart);
            return d;
        }

        /// <summary>
        /// Returns null only for a null head. Otherwise it walks the chain through next and stops
        /// at the first node whose IDX is 0 or less, dropping that node and everything after it.
        /// Example: a chain with IDX 5, 8, 0, 9 yields two items, 5 and 8; a head with IDX 0 yields
        /// an empty collection.
        /// </summary>
        public static ObservableCollection<XACAcuPunchPart> ACAcuPunchPart_M2VMList(ACAcuPunchPart s) {
            if (s == null) return null;
            ObservableCollection<XACAcuPunchPart> xList = new ObservableCollection<XACAcuPunchPart>();
            while (s != null && s.IDX > 0) {
                // Each node is copied inline with the same rules as ACAcuPunchPart_M2VM instead of
                // calling it, so a change to one copy has to be repeated in the other.
                XACAcuPunchPart d = new XACAcuPunchPart();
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
                d.XCurrent = s.XCurrent; //Y
                d.XStatus = s.XStatus; //Adopted 

                d.PunchPartSeq = s.PunchPartSeq != null ? s.PunchPartSeq : "";
                d.PunchPartName = s.PunchPartName != null ? s.PunchPartName : "";
                d.PunchPartContent = s.PunchPartContent != null ? s.PunchPartContent : "";
                d.PunchPartPictureFile = s.PunchPartPictureFile != null ? s.PunchPartPictureFile : "";
                d.PunchPartVideoFile = s.PunchPartVideoFile != null ? s.PunchPartVideoFile : "";
                // Each node's own sub-part chain is converted separately, so nesting is kept per
                // part.
                d.aAcuPunchSubPart = ACAcuPunchSubPart_M2VMList(s.aAcuPunchSubPart);
                xList.Add(d);
                // Advancing through next is what ends the loop when the chain runs out; the IDX
                // test ends it earlier.
                s = s.next;
            }
            return xList;
        }
        /// <summary>
        /// Uses the same chaining as ACAcuPunchSubSection_VM2MList, but tests ss instead of sd to
        /// find the first pass. Both are null only before the first item, so the resulting chain is
        /// the same, and null or empty input again returns null.
        /// </summary>
        public static ACAcuPunchPart ACAcuPunchPart_VM2MList(ObservableCollection<XACAcuPunchPart> aList) {
            if (aList == null || aList.Count <= 0) return null;
            ACAcuPunchPart ss = null, sd = null;
            foreach (XACAcuPunchPart s in aList) {
                ACAcuPunchPart d = ACAcuPunchPart_VM2M(s);
                if (ss == null) ss = d; else sd.next = d;
                sd = d;
            }
            return ss;
        }
    }
}
