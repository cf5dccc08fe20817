/*
 * Exposes static service-style wrappers for AcuPunchSubPart records. Each wrapper converts between
 * the view model XACAcuPunchSubPart and the model ACAcuPunchSubPart, calls one database method on
 * a model instance, and converts the result back. Writes (add, edit, delete) first go through
 * ACAcuPunchSubPart_VM2M, which also fills audit and status defaults on a record that has no
 * creation time. Single-object reads return through ACAcuPunchSubPart_M2VM and multi-row reads
 * through ACAcuPunchSubPart_M2VMList. The two list builders assemble a WHERE clause from optional
 * filters before handing the text to the model. Every wrapper sets ServiceError to null before any
 * other work, and none of them assigns it again.
 */
using System;
using System.Collections.ObjectModel;
using Com.Torvilio.Acupuncture;

namespace Com.Torvilio.Acupuncture_WCF {
    public partial class Acupuncture_WCF {

        /// <summary>
        /// The incoming view model is converted first, so a record whose XCreateTime is null gets
        /// its defaults on both the model and s itself before AddDB runs. The returned object is
        /// rebuilt from the model after AddDB, not taken from s.
        /// </summary>
        public static XACAcuPunchSubPart XACAcuPunchSubPart_AddDB(string connectStr,
                   XACAcuPunchSubPart s, bool fChild, bool fCheckName, out string ServiceError) {
            ServiceError = null;
            ACAcuPunchSubPart xObj = ACAcuPunchSubPart_VM2M(s);
            xObj.AddDB(connectStr, fChild, fCheckName);
            return ACAcuPunchSubPart_M2VM(xObj);
        }
        /// <summary>
        /// Editing follows the same path as adding. An edited object whose XCreateTime is null
        /// therefore receives a fresh creation time, privileges, current flag and status during
        /// conversion, as if it were new.
        /// </summary>
        public static XACAcuPunchSubPart XACAcuPunchSubPart_EditDB(string connectStr,
                   XACAcuPunchSubPart s, bool fChild, bool fCheckName, out string ServiceError) {
            ServiceError = null;
            ACAcuPunchSubPart xObj = ACAcuPunchSubPart_VM2M(s);
            xObj.EditDB(connectStr, fChild, fCheckName);
            return ACAcuPunchSubPart_M2VM(xObj);
        }
        /// <summary>
        /// The int from DeleteDB is returned unchanged. The whole view model, including its
        /// aAcuPunchPoint list, is converted only to give DeleteDB a model instance.
        /// </summary>
        public static int XACAcuPunchSubPart_DeleteDB(string connectStr,
                   XACAcuPunchSubPart s, bool fChild, out string ServiceError) {
            ServiceError = null;
            ACAcuPunchSubPart xObj = ACAcuPunchSubPart_VM2M(s);
            return xObj.DeleteDB(connectStr, fChild);
        }
        /// <summary>
        /// Reads into a fresh, empty model. cLevel and maxLevel are forwarded untouched, and the
        /// result goes through the single-object converter, so the caller gets one view model
        /// rather than a collection.
        /// </summary>
        public static XACAcuPunchSubPart XACAcuPunchSubPart_GetDB(string connectStr,
                   int iID, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuPunchSubPart xObj = new ACAcuPunchSubPart();
            xObj.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuPunchSubPart_M2VM(xObj);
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
        public static ObservableCollection<XACAcuPunchSubPart> XACAcuPunchSubPart_GetDBx(string connectStr,
                   int IDX, int cLevel, int maxLevel, out string ServiceError) {
            // Same kind of lookup by ID, but the model is passed to the list converter, so the
            // caller receives a collection.
            ServiceError = null;
            ACAcuPunchSubPart xObj = new ACAcuPunchSubPart();
            xObj.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuPunchSubPart_M2VMList(xObj);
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
        public static ObservableCollection<XACAcuPunchSubPart> XACAcuPunchSubPart_GetDBbyPar(string connectStr,
                   int iPar, int cLevel, int maxLevel, out string ServiceError) {
            // The children of iPar come back as a collection through the list converter; cLevel
            // and maxLevel are passed through unchanged.
            ServiceError = null;
            ACAcuPunchSubPart xObj = new ACAcuPunchSubPart();
            xObj.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPunchSubPart_M2VMList(xObj);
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
        public static ObservableCollection<XACAcuPunchSubPart> XACAcuPunchSubPart_ListDB(string connectStr,
                   string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError) {
            // Each optional filter appends " column = value AND ". The XCurrent test is always
            // appended last, so the clause never ends in a dangling AND, even when every other
            // filter is skipped. A negative iSource, iParent or iStatus, or a null or empty
            // XOwner, turns that filter off; iCurrent has no off value. XOwner is matched with
            // LIKE, so % and _ act as wildcards, and single quotes are doubled. Example: XOwner
            // "a'b", iSource 3, others -1, iCurrent 1 gives "SELECT * from AcuPunchSubPart WHERE
            // XOwner like 'a''b' AND  XSource_IDX = 3 AND  XCurrent = 1".
            ServiceError = null;
            ACAcuPunchSubPart xObj = new ACAcuPunchSubPart();
            string myQuery = @"SELECT * from AcuPunchSubPart WHERE ";
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus + " AND ";
            myQuery += " XCurrent = " + iCurrent;
            xObj.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchSubPart_M2VMList(xObj);
        }
        public static ObservableCollection<XACAcuPunchSubPart> XACAcuPunchSubPart_GetDBbySql(string connectStr,
                   string myQuery, int cLevel, int maxLevel, out string ServiceError) {
            // myQuery reaches the model exactly as given; nothing here checks or rewrites it.
            ServiceError = null;
            ACAcuPunchSubPart xObj = new ACAcuPunchSubPart();
            xObj.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchSubPart_M2VMList(xObj);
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
        public static ObservableCollection<XACAcuPunchSubPart> XACAcuPunchSubPart_FindByPunchSubPartName(string connectStr,
                   string sValue, int iSource, int iParent, out string ServiceError) {
            // sValue, iSource and iParent go to the model's name lookup unchanged. Several rows
            // can match, so the list converter is used.
            ServiceError = null;
            ACAcuPunchSubPart xObj = new ACAcuPunchSubPart();
            xObj.FindByPunchSubPartName(connectStr, sValue, iSource, iParent);
            return ACAcuPunchSubPart_M2VMList(xObj);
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
        public static XACAcuPunchSubPart XACAcuPunchSubPart_GetDBHead(string connectStr,
                   int iID, int cLevel, int maxLevel, out string ServiceError) {
            // Fetches the header form of one record but returns it through the full single-object
            // converter. Any text field the model leaves null comes back as an empty string.
            ServiceError = null;
            ACAcuPunchSubPart xObj = new ACAcuPunchSubPart();
            xObj.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuPunchSubPart_M2VM(xObj);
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
        public static ObservableCollection<XACAcuPunchSubPart> XACAcuPunchSubPart_GetDBHeadbyPar(string connectStr,
                   int iPar, int cLevel, int maxLevel, out string ServiceError) {
            // Header rows for the children of iPar, returned as a collection through the list
            // converter.
            ServiceError = null;
            ACAcuPunchSubPart xObj = new ACAcuPunchSubPart();
            xObj.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPunchSubPart_M2VMList(xObj);
        }
        /// <summary>
        /// This column list matches the SELECT list in XACAcuPunchSubPart_ListDBHead, so a header
        /// column added or removed must change in both strings. PunchSubPartSeq,
        /// PunchSubPartContent and both file columns are not part of it.
        /// </summary>
        public static string XACAcuPunchSubPart_GetDBHeadFields(out string ServiceError) {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PunchSubPartName";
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
        public static ObservableCollection<XACAcuPunchSubPart> XACAcuPunchSubPart_ListDBHead(string connectStr,
                   string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError) {
            // Builds its WHERE clause exactly as XACAcuPunchSubPart_ListDB does, with the same off
            // values and quote doubling. The difference is that it selects only the header columns
            // and runs through GetDBHeadbySql instead of GetDBbySql.
            ServiceError = null;
            ACAcuPunchSubPart xObj = new ACAcuPunchSubPart();
            string myQuery = @"SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PunchSubPartName from AcuPunchSubPart WHERE ";
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus + " AND ";
            myQuery += " XCurrent = " + iCurrent;
            xObj.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchSubPart_M2VMList(xObj);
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
        public static ObservableCollection<XACAcuPunchSubPart> XACAcuPunchSubPart_GetDBHeadbyFilter(string connectStr,
                   string sFilter, int cLevel, int maxLevel, out string ServiceError) {
            // sFilter goes to the model's GetDBHeadbyFilter unchanged; this wrapper only converts
            // the resulting chain into a collection.
            ServiceError = null;
            ACAcuPunchSubPart xObj = new ACAcuPunchSubPart();
            xObj.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuPunchSubPart_M2VMList(xObj);
        }
        public static ObservableCollection<XACAcuPunchSubPart> XACAcuPunchSubPart_GetDBHeadbyFilterX(string connectStr,
                   string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError) {
            // IsDistinct and nMax are forwarded unchanged to GetDBHeadbyFilterX; no limit or
            // distinct handling is added here.
            ServiceError = null;
            ACAcuPunchSubPart xObj = new ACAcuPunchSubPart();
            xObj.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuPunchSubPart_M2VMList(xObj);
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
        public static ObservableCollection<XACAcuPunchSubPart> XACAcuPunchSubPart_GetDBHeadbySqlX(string connectStr,
                   string sQuery, int cLevel, int maxLevel, out string ServiceError) {
            // Uses the model's GetDBHeadbySqlX, a different method from the GetDBHeadbySql used by
            // XACAcuPunchSubPart_GetDBHeadbySql below. Which model method runs is the only
            // difference between the two wrappers.
            ServiceError = null;
            ACAcuPunchSubPart xObj = new ACAcuPunchSubPart();
            xObj.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuPunchSubPart_M2VMList(xObj);
        }
        public static ObservableCollection<XACAcuPunchSubPart> XACAcuPunchSubPart_GetDBHeadbySql(string connectStr,
                   string myQuery, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuPunchSubPart xObj = new ACAcuPunchSubPart();
            xObj.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchSubPart_M2VMList(xObj);
        }

        //-------------------------------------------------------------
        //转换器
        public static ACAcuPunchSubPart ACAcuPunchSubPart_VM2M(XACAcuPunchSubPart s) {
            // Identity and parent links are copied as they stand, with no defaulting.
            ACAcuPunchSubPart d = new ACAcuPunchSubPart();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;

            // A null XCreateTime marks a record that has no creation time yet. Both times are then
            // set to the current local time, read privilege to Group, write privilege to ALL, the
            // current flag to Current and the status to CheckIn. These writes go to s, the
            // caller's object, before being copied to d, so the caller sees them after the call.
            // XOwner is never defaulted, and a record with a creation time keeps every value,
            // including an old XTime.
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

            // Null text fields become empty strings, so the model never receives null in these
            // five fields. The punch point children are converted by ACAcuPunchPoint_VM2MList.
            d.PunchSubPartSeq = s.PunchSubPartSeq != null ? s.PunchSubPartSeq : "";
            d.PunchSubPartName = s.PunchSubPartName != null ? s.PunchSubPartName : "";
            d.PunchSubPartContent = s.PunchSubPartContent != null ? s.PunchSubPartContent : "";
            d.PunchSubPartPictureFile = s.PunchSubPartPictureFile != null ? s.PunchSubPartPictureFile : "";
            d.PunchSubPartVideoFile = s.PunchSubPartVideoFile != null ? s.PunchSubPartVideoFile : "";
            d.aAcuPunchPoint = ACAcuPunchPoint_VM2MList(s.aAcuPunchPoint);
            return d;
        }

        /// <summary>
        /// A field-for-field copy into a new view model. Unlike ACAcuPunchSubPart_VM2M, it sets no
        /// defaults and leaves its source untouched.
        /// </summary>
        public static XACAcuPunchSubPart ACAcuPunchSubPart_M2VM(ACAcuPunchSubPart s) {
            XACAcuPunchSubPart d = new XACAcuPunchSubPart();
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

            // Null text fields again become empty strings, so callers can read these five fields
            // without a null check.
            d.PunchSubPartSeq = s.PunchSubPartSeq != null ? s.PunchSubPartSeq : "";
            d.PunchSubPartName = s.PunchSubPartName != null ? s.PunchSubPartName : "";
            d.PunchSubPartContent = s.PunchSubPartContent != null ? s.PunchSubPartContent : "";
            d.PunchSubPartPictureFile = s.PunchSubPartPictureFile != null ? s.PunchSubPartPictureFile : "";
            d.PunchSubPartVideoFile = s.PunchSubPartVideoFile != null ? s.PunchSubPartVideoFile : "";
            // The model's punch point children are converted by ACAcuPunchPoint_M2VMList and
            // attached to the returned view model.
            d.aAcuPunchPoint = ACAcuPunchPoint_M2VMList(s.aAcuPunchPoint);
            return d;
        }
    }
}
