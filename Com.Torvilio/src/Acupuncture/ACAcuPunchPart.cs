/*
 * Stores one row of the AcuPunchPart table, and through next it can also hold a whole list of
 * sibling rows. The read methods run a query and fill this instance from the first row. Each later
 * row gets a new node linked behind the previous one. Each node then loads its ACAcuPunchSubPart
 * children, keyed by the node's IDX, until the level limit stops it. The write methods walk the
 * same list and call one stored procedure per node, opening one connection per call. Each new IDX
 * is passed down to the children before they are saved. XCopy and the ToXML, ToString, ToHTML and
 * ToTagString renderers walk the list and the child tree in the same way.
 */
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Com.Torvilio.Acupuncture {
    /// <summary>
    /// Fields are read and written directly by every method here. A read overwrites the head
    /// instance with the first returned row. Because next, aAcuPunchSubPart and aParent are
    /// ordinary fields, serializing the head also carries its chain, its child tree and any loaded
    /// parent.
    /// </summary>
    [Serializable]
    public class ACAcuPunchPart {
        //*基本数据
        public int IDX;                     //Index
        //*系列数据  
        public int XSource_IDX;            //系列内数据来源Index
        /// <summary>
        /// Holds the IDX of the owning ACAcuPunchSubSection row. A value of zero or less means
        /// there is no parent, and GetParentData and GetParentStr then return without a query.
        /// AddDB and EditDB copy the head's value onto every node before saving.
        /// </summary>
        public int XParent_IDX;            //用于树形结构表达
        /// <summary>
        /// AddDB and EditDB set this to "AcuPunchSubSection" when it is null or empty, before it is
        /// sent as an NVarChar(64) parameter.
        /// </summary>
        public String XParent_TBL;        //用于树形结构表达 
        /// <summary>
        /// AddDB and EditDB set this to "ACAcuPunchSubSection" when it is null or empty, before it
        /// is sent as an NVarChar(64) parameter.
        /// </summary>
        public String XParent_OBJ;        //用于树形结构表达 
        /// <summary>
        /// Nullable, so a missing time is sent to the database as DBNull. ToXML and ToString skip
        /// it when it is null.
        /// </summary>
        public DateTime? XCreateTime;   //创立时间 
        public DateTime? XTime;         //数据最近修改时间
        /// <summary>
        /// Set from MDGVar.CurrentUserID when the object is built. It is sent as NVarChar(64) and
        /// sent as DBNull when null.
        /// </summary>
        public String XOwner;          //数据拥有Owner标引  
        /// <summary>
        /// Copied from MDGVar when the object is built. It is stored and rendered as a plain int.
        /// </summary>
        public int XReadPrvg;              //数据读权限
        public int XWritePrvg;             //数据写权限
        /// <summary>
        /// The queries in GetDisplayStr, GetDBbyPar, the header filters and the name lookups only
        /// match rows whose column value is 1.
        /// </summary>
        public int XCurrent;               //当前有效版本
        /// <summary>
        /// Full reads store the column as it is. Header reads add RecordStatusEnum.HeaderOnly to
        /// it, so a node loaded without its content fields can be told apart by this value.
        /// </summary>
        public int XStatus;                //数据状态
        //*投照模块数据
        public String PunchPartSeq;              //投照部位编号
        /// <summary>
        /// Sent as NVarChar(128). It is the one content column that header reads also load, and it
        /// is the key that FindByPunchPartName and CheckNameDB match exactly.
        /// </summary>
        public String PunchPartName;             //投照部位名称
        /// <summary>
        /// Sent as NText. This is the field that ResetLink rewrites through Helper.
        /// </summary>
        public String PunchPartContent;          //投照部位信息
        /// <summary>
        /// The picture and video file fields are each sent as NVarChar(1024) and are escaped or
        /// encoded when rendered.
        /// </summary>
        public String PunchPartPictureFile;      //投照部位图片文件
        public String PunchPartVideoFile;        //投照部位视频文件
        //*投照子部位模块数据
        public ACAcuPunchSubPart aAcuPunchSubPart;          //投照子部位
        //*线性链表连接
        public ACAcuPunchPart next;   //链表下一个节点指针
        //*链接扩展
        public void ResetLink(List<SubjectXX> aList) {
            // Walks from this node to the end of the list; nodes before this one and any sub parts
            // are not touched. Each node's content is passed by ref first to RemoveLink and then
            // to SetLink with the same aList, so the helpers can replace the string in place.
            for (ACAcuPunchPart a = this; a != null; a = a.next) {
                Helper.RemoveLink(ref a.PunchPartContent);
                Helper.SetLink(ref a.PunchPartContent, aList);
            }
        }
        //*父函数指针

        public ACAcuPunchSubSection aParent = null;

        //*构造函数
        public ACAcuPunchPart() {
            //*赋缺省值
            XCreateTime = DateTime.Now;  //创立时间 
            // The constructor stamps both times, the owner, the privileges, the version flag and
            // an Actived status. A node later filled by a read keeps these defaults for every
            // column that comes back NULL.
            XTime = DateTime.Now;        //数据最近修改时间
            // Taken when the object is created, not when it is saved. An object built earlier and
            // saved later carries the owner that was current at creation.
            XOwner = MDGVar.CurrentUserID; //数据拥有Owner标引  
            XReadPrvg = MDGVar.ReadPrivilege;   //数据读权限
            XWritePrvg = MDGVar.WritePrivilege;  //数据写权限
            XCurrent = (int)MDGVar.XCurrent.Current;            //当前有效版本
            XStatus = (int)RecordStatusEnum.Actived;             //数据状态
        }
        /// <summary>
        /// Re-applies the constructor defaults to an object that already exists. IDX, the parent
        /// fields, the content fields, next and the sub part keep their values, so Init alone does
        /// not make the object a fresh record.
        /// </summary>
        public void Init() {
            XCreateTime = DateTime.Now;  //创立时间 
            XTime = DateTime.Now;        //数据最近修改时间
            XOwner = MDGVar.CurrentUserID; //数据拥有Owner标引  
            XReadPrvg = MDGVar.ReadPrivilege;   //数据读权限
            XWritePrvg = MDGVar.WritePrivilege;  //数据写权限
            XCurrent = (int)MDGVar.XCurrent.Current;            //当前有效版本
            XStatus = (int)RecordStatusEnum.Actived;             //数据状态           
        }
        /// <summary>
        /// Loads the owning sub section into aParent through its GetDB, passing the same level
        /// counters on. When XParent_IDX is zero or less, aParent keeps whatever it held before.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel) {
            if (XParent_IDX <= 0) return;
            aParent = new ACAcuPunchSubSection();
            aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
        }
        /// <summary>
        /// Uses a temporary section object only to get its display string, so aParent is left
        /// unchanged. Returns an empty string when there is no parent.
        /// </summary>
        public String GetParentStr(string connStr) {
            if (XParent_IDX <= 0) return "";
            ACAcuPunchSubSection aParent1 = new ACAcuPunchSubSection();
            return aParent1.GetDisplayStr(connStr, XParent_IDX);
        }
        /// <summary>
        /// Writes this node as an ACAcuPunchPart element with three parts: a self-closing
        /// ACAcuPunchParttop element carrying the fields as attributes, the sub part list, and the
        /// closing tag. When iOne is 0, the following nodes are appended too. When iHead is above
        /// 0, the bookkeeping attributes are added. A non-empty sTag wraps the whole output once,
        /// because later nodes are rendered with an empty tag.
        /// </summary>
        public String ToXML(int iOne, String sTag, int iHead) {
            // The separator placed between consecutive node elements when iOne is 0.
            String sHR = " ";
            String sXML = "";
            // Both a null and an empty tag skip the wrapper element. The same test guards the
            // closing tag below, so opening and closing stay paired.
            if (sTag != "" && sTag != null) {
                sXML += "<" + sTag + "> ";
            }
            sXML += "<ACAcuPunchPart> ";
            sXML += "<ACAcuPunchParttop ";
            // IDX is written in every case, so an unsaved node appears with IDX='0'.
            sXML += "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0) {
                sXML += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                sXML += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                // The parent table and object names are written without escaping, and a null name
                // produces an empty attribute value.
                sXML += "XParent_TBL='" + XParent_TBL + "' ";
                sXML += "XParent_OBJ='" + XParent_OBJ + "' ";
                // The two timestamps use the current culture's default date format and are left
                // out when null.
                if (XCreateTime != null) sXML += "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null) sXML += "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null) sXML += "XOwner='" + XOwner + "' ";
                sXML += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                sXML += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                sXML += "XCurrent='" + XCurrent.ToString() + "' ";
                sXML += "XStatus='" + XStatus.ToString() + "' ";
            }
            // SecurityElement.Escape turns <, >, &, " and ' into entities, so values stay valid
            // inside the single-quoted attributes. A null field is left out of the element
            // entirely.
            if (PunchPartSeq != null) sXML += "PunchPartSeq='" + System.Security.SecurityElement.Escape(PunchPartSeq) + "' ";
            if (PunchPartName != null) sXML += "PunchPartName='" + System.Security.SecurityElement.Escape(PunchPartName) + "' ";
            if (PunchPartContent != null) sXML += "PunchPartContent='" + System.Security.SecurityElement.Escape(PunchPartContent) + "' ";
            if (PunchPartPictureFile != null) sXML += "PunchPartPictureFile='" + System.Security.SecurityElement.Escape(PunchPartPictureFile) + "' ";
            if (PunchPartVideoFile != null) sXML += "PunchPartVideoFile='" + System.Security.SecurityElement.Escape(PunchPartVideoFile) + "' ";
            sXML += "/>";

            // The child list is rendered inside this node's element, wrapped in an
            // AcuPunchSubPartList tag, with the same iOne and iHead.
            if (aAcuPunchSubPart != null) sXML += aAcuPunchSubPart.ToXML(iOne, "AcuPunchSubPartList", iHead);
            sXML += "</ACAcuPunchPart> ";
            // Example: nodes A and B with iOne 0 and sTag "L" give "<L> <ACAcuPunchPart> …A…
            // </ACAcuPunchPart>  <ACAcuPunchPart> …B… </ACAcuPunchPart> </L> ". With iOne 1, only
            // A is rendered.
            if (iOne == 0 && next != null) sXML += sHR + next.ToXML(iOne, "", iHead);

            if (sTag != "" && sTag != null) {
                sXML += "</" + sTag + "> ";
            }
            return sXML;
        }
        /// <summary>
        /// Inserts every node from this one to the end through the AcuPunchPartAdd procedure and
        /// returns the first IDX the procedure hands back. fCheckName is not used for these rows;
        /// it is only passed on to the child saves.
        /// </summary>
        public int AddDB(String connStr, Boolean fChild, Boolean fCheckName) {
            int iRet = 0;
            int iRF = 0;
            ACAcuPunchPart aPar = this;
            // Keeps the first positive IDX returned, which becomes the method's result.
            int IDX_OK = 0;
            // The head's parent IDX is read once and written onto every node. A list whose nodes
            // came from different parents is therefore saved under the head's parent.
            int r_parent = XParent_IDX;
            for (ACAcuPunchPart a = this; a != null; a = a.next) {
                a.XParent_IDX = r_parent;
                SqlConnection Conn = new SqlConnection(connStr);
                SqlCommand myAddCommand = new SqlCommand("AcuPunchPartAdd", Conn);
                myAddCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter RETURN_VALUE = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                RETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                myAddCommand.Parameters.Add(RETURN_VALUE);

                // Empty parent names are filled with the sub section defaults. The node itself
                // keeps these filled-in values after the call.
                if (String.IsNullOrEmpty(a.XParent_TBL)) a.XParent_TBL = "AcuPunchSubSection";
                if (String.IsNullOrEmpty(a.XParent_OBJ)) a.XParent_OBJ = "ACAcuPunchSubSection";
                SqlParameter myA2 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                myA2.Value = a.XSource_IDX;
                myAddCommand.Parameters.Add(myA2);
                SqlParameter myA3 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                myA3.Value = a.XParent_IDX;
                myAddCommand.Parameters.Add(myA3);
                SqlParameter myA4 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (a.XParent_TBL == null) myA4.Value = System.DBNull.Value;
                else myA4.Value = a.XParent_TBL;
                myAddCommand.Parameters.Add(myA4);
                SqlParameter myA5 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (a.XParent_OBJ == null) myA5.Value = System.DBNull.Value;
                else myA5.Value = a.XParent_OBJ;
                myAddCommand.Parameters.Add(myA5);
                SqlParameter myA6 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (a.XCreateTime == null) myA6.Value = System.DBNull.Value;
                else myA6.Value = a.XCreateTime;
                myAddCommand.Parameters.Add(myA6);
                SqlParameter myA7 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (a.XTime == null) myA7.Value = System.DBNull.Value;
                else myA7.Value = a.XTime;
                myAddCommand.Parameters.Add(myA7);
                SqlParameter myA8 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (a.XOwner == null) myA8.Value = System.DBNull.Value;
                else myA8.Value = a.XOwner;
                myAddCommand.Parameters.Add(myA8);
                SqlParameter myA9 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                myA9.Value = a.XReadPrvg;
                myAddCommand.Parameters.Add(myA9);
                SqlParameter myA10 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                myA10.Value = a.XWritePrvg;
                myAddCommand.Parameters.Add(myA10);
                SqlParameter myA11 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                myA11.Value = a.XCurrent;
                myAddCommand.Parameters.Add(myA11);
                SqlParameter myA12 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                myA12.Value = a.XStatus;
                myAddCommand.Parameters.Add(myA12);
                SqlParameter myA13 = new SqlParameter("@PunchPartSeq", SqlDbType.NVarChar, 32);
                if (a.PunchPartSeq == null) myA13.Value = System.DBNull.Value;
                else myA13.Value = a.PunchPartSeq;
                myAddCommand.Parameters.Add(myA13);
                SqlParameter myA14 = new SqlParameter("@PunchPartName", SqlDbType.NVarChar, 128);
                if (a.PunchPartName == null) myA14.Value = System.DBNull.Value;
                else myA14.Value = a.PunchPartName;
                myAddCommand.Parameters.Add(myA14);
                // NText is declared without a size, so content of any length is passed as given.
                SqlParameter myA15 = new SqlParameter("@PunchPartContent", SqlDbType.NText);
                if (a.PunchPartContent == null) myA15.Value = System.DBNull.Value;
                else myA15.Value = a.PunchPartContent;
                myAddCommand.Parameters.Add(myA15);
                SqlParameter myA16 = new SqlParameter("@PunchPartPictureFile", SqlDbType.NVarChar, 1024);
                if (a.PunchPartPictureFile == null) myA16.Value = System.DBNull.Value;
                else myA16.Value = a.PunchPartPictureFile;
                myAddCommand.Parameters.Add(myA16);
                SqlParameter myA17 = new SqlParameter("@PunchPartVideoFile", SqlDbType.NVarChar, 1024);
                if (a.PunchPartVideoFile == null) myA17.Value = System.DBNull.Value;
                else myA17.Value = a.PunchPartVideoFile;
                myAddCommand.Parameters.Add(myA17);
                // The connection is opened just for this one call and closed right after it. Each
                // node in the chain costs its own open and close.
                Conn.Open();
                myAddCommand.ExecuteNonQuery();
                Conn.Close();
                // The procedure's return value is taken as the new row's IDX and written back to
                // the node. Later calls to EditDB or DeleteDB on the same objects then address
                // that row.
                iRet = (int)RETURN_VALUE.Value;
                a.IDX = iRet;
                // Children are saved through EditDB, not AddDB, after their parent IDX is set to
                // the row just inserted. That is why this insert has to finish first.
                if (fChild) {
                    if (a.aAcuPunchSubPart != null) {
                        a.aAcuPunchSubPart.XParent_IDX = iRet;
                        a.aAcuPunchSubPart.EditDB(connStr, fChild, fCheckName);
                    }
                }
                // Example: three nodes that get 41, 42 and 43 return 41. If the first node gets 0,
                // the second node's 42 is returned instead.
                if (IDX_OK <= 0) IDX_OK = iRet;
            }
            return IDX_OK;
        }
        /// <summary>
        /// Asks the AcuPunchPartCopy procedure to copy row iIDX with the given XCurrent and
        /// XStatus, and returns the procedure's return value. This instance's fields are neither
        /// read nor changed.
        /// </summary>
        public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus) {
            // A missing id returns 0 without opening a connection.
            if (iIDX <= 0) return 0;
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand myCopyCommand = new SqlCommand("AcuPunchPartCopy", Conn);
            myCopyCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter RETURN_VALUE = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            RETURN_VALUE.Direction = ParameterDirection.ReturnValue;
            myCopyCommand.Parameters.Add(RETURN_VALUE);

            SqlParameter myA1 = new SqlParameter("@IDX", SqlDbType.Int, 4);
            myA1.Value = iIDX;
            myCopyCommand.Parameters.Add(myA1);
            SqlParameter myA2 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            myA2.Value = iCurrent;
            myCopyCommand.Parameters.Add(myA2);
            SqlParameter myA3 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            myA3.Value = iStatus;
            myCopyCommand.Parameters.Add(myA3);

            Conn.Open();
            myCopyCommand.ExecuteNonQuery();
            int iRet = (int)RETURN_VALUE.Value;
            Conn.Close();
            return iRet;
        }
        /// <summary>
        /// Looks up current rows that have ap's name and source, narrowed to ap's parent when that
        /// is positive. Returns the first matching IDX, or -1 when nothing matches. The lookup uses
        /// maxLevel -1, so each match also loads its whole sub part tree, which is then thrown
        /// away.
        /// </summary>
        public int CheckNameDB(string connStr, ACAcuPunchPart ap) {
            ACAcuPunchPart a = new ACAcuPunchPart();
            a.FindByPunchPartName(connStr, ap.PunchPartName, ap.XSource_IDX, ap.XParent_IDX);
            if (a.IDX > 0) return a.IDX;
            return -1;
        }
        public int EditDB(String connStr, Boolean fChild, Boolean fCheckName) {
            ACAcuPunchPart aPar = this;
            int iRet = 0; //*return*IDX
            int IDX_OK = 0;
            String myQuery = "";
            int r_parent = XParent_IDX;
            for (ACAcuPunchPart a = this; a != null; a = a.next) {
                // As in AddDB, every node is saved under the head's parent IDX.
                a.XParent_IDX = r_parent;
                // With fCheckName, IDX is replaced by the name lookup before the procedure is
                // chosen. A match such as 57 turns the save into an edit of row 57. No match gives
                // -1, which forces an add even if the node already had an IDX.
                if (fCheckName) a.IDX = CheckNameDB(connStr, a);
                SqlConnection Conn1 = new SqlConnection(connStr);
                SqlConnection Conn = new SqlConnection(connStr);
                myQuery = "AcuPunchPartAdd";
                // The choice is made per node, so one list can mix edits and inserts.
                if (a.IDX > 0) myQuery = "AcuPunchPartEdit";
                SqlCommand myEditCommand = new SqlCommand(myQuery, Conn);
                myEditCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter RETURN_VALUE = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                RETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                myEditCommand.Parameters.Add(RETURN_VALUE);

                if (String.IsNullOrEmpty(a.XParent_TBL)) a.XParent_TBL = "AcuPunchSubSection";
                if (String.IsNullOrEmpty(a.XParent_OBJ)) a.XParent_OBJ = "ACAcuPunchSubSection";
                SqlParameter myA2 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                myA2.Value = a.XSource_IDX;
                myEditCommand.Parameters.Add(myA2);
                SqlParameter myA3 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                myA3.Value = a.XParent_IDX;
                myEditCommand.Parameters.Add(myA3);
                SqlParameter myA4 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (a.XParent_TBL == null) myA4.Value = System.DBNull.Value;
                else myA4.Value = a.XParent_TBL;
                myEditCommand.Parameters.Add(myA4);
                SqlParameter myA5 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (a.XParent_OBJ == null) myA5.Value = System.DBNull.Value;
                else myA5.Value = a.XParent_OBJ;
                myEditCommand.Parameters.Add(myA5);
                SqlParameter myA6 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (a.XCreateTime == null) myA6.Value = System.DBNull.Value;
                else myA6.Value = a.XCreateTime;
                myEditCommand.Parameters.Add(myA6);
                SqlParameter myA7 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (a.XTime == null) myA7.Value = System.DBNull.Value;
                else myA7.Value = a.XTime;
                myEditCommand.Parameters.Add(myA7);
                SqlParameter myA8 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (a.XOwner == null) myA8.Value = System.DBNull.Value;
                else myA8.Value = a.XOwner;
                myEditCommand.Parameters.Add(myA8);
                SqlParameter myA9 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                myA9.Value = a.XReadPrvg;
                myEditCommand.Parameters.Add(myA9);
                SqlParameter myA10 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                myA10.Value = a.XWritePrvg;
                myEditCommand.Parameters.Add(myA10);
                SqlParameter myA11 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                myA11.Value = a.XCurrent;
                myEditCommand.Parameters.Add(myA11);
                SqlParameter myA12 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                myA12.Value = a.XStatus;
                myEditCommand.Parameters.Add(myA12);
                SqlParameter myA13 = new SqlParameter("@PunchPartSeq", SqlDbType.NVarChar, 32);
                if (a.PunchPartSeq == null) myA13.Value = System.DBNull.Value;
                else myA13.Value = a.PunchPartSeq;
                myEditCommand.Parameters.Add(myA13);
                SqlParameter myA14 = new SqlParameter("@PunchPartName", SqlDbType.NVarChar, 128);
                if (a.PunchPartName == null) myA14.Value = System.DBNull.Value;
                else myA14.Value = a.PunchPartName;
                myEditCommand.Parameters.Add(myA14);
                SqlParameter myA15 = new SqlParameter("@PunchPartContent", SqlDbType.NText);
                if (a.PunchPartContent == null) myA15.Value = System.DBNull.Value;
                else myA15.Value = a.PunchPartContent;
                myEditCommand.Parameters.Add(myA15);
                SqlParameter myA16 = new SqlParameter("@PunchPartPictureFile", SqlDbType.NVarChar, 1024);
                if (a.PunchPartPictureFile == null) myA16.Value = System.DBNull.Value;
                else myA16.Value = a.PunchPartPictureFile;
                myEditCommand.Parameters.Add(myA16);
                SqlParameter myA17 = new SqlParameter("@PunchPartVideoFile", SqlDbType.NVarChar, 1024);
                if (a.PunchPartVideoFile == null) myA17.Value = System.DBNull.Value;
                else myA17.Value = a.PunchPartVideoFile;
                myEditCommand.Parameters.Add(myA17);
                // Only the edit procedure receives @IDX. The add procedure receives the same
                // parameters without it.
                if (a.IDX > 0) {
                    SqlParameter myZ0 = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    myZ0.Value = a.IDX;
                    myEditCommand.Parameters.Add(myZ0);
                } 
                Conn.Open();
                myEditCommand.ExecuteNonQuery();
                Conn.Close();
                // The children already receive iRet through XParent_IDX before the node's own IDX
                // is updated below.
                iRet = (int)RETURN_VALUE.Value;
                if (fChild) {
                    if (a.aAcuPunchSubPart != null) {
                        a.aAcuPunchSubPart.XParent_IDX = iRet;
                        a.aAcuPunchSubPart.EditDB(connStr, fChild, fCheckName);
                    }
                }
                if (IDX_OK <= 0) IDX_OK = iRet;
                a.IDX = iRet;
            }
            // myQuery shows the procedure used for the last node, and the name shown is the
            // head's, not the last node's.
            Console.WriteLine("ACAcuPunchPart {0} {1} => {2}", myQuery, this.PunchPartName, IDX_OK);
            return IDX_OK;
        }
        /// <summary>
        /// Deletes each node from this one onward through AcuPunchPartDelete. When fChild is set,
        /// the node's sub parts are deleted first, so children go before their parent. A node
        /// without a positive IDX ends the walk with a result of 0, after its children have been
        /// handled; otherwise the result is 1. IDX values in memory are not cleared.
        /// </summary>
        public int DeleteDB(String connStr, Boolean fChild) {
            for (ACAcuPunchPart a = this; a != null; a = a.next) {
                if (fChild) {
                    if (a.aAcuPunchSubPart != null) {
                        a.aAcuPunchSubPart.DeleteDB(connStr, fChild);
                    }
                }
                if (a.IDX <= 0) return 0;
                SqlConnection Conn = new SqlConnection(connStr);
                SqlCommand myDeleteCommand = new SqlCommand("AcuPunchPartDelete", Conn);
                myDeleteCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter RETURN_VALUE = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                RETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                myDeleteCommand.Parameters.Add(RETURN_VALUE);

                SqlParameter myA1 = new SqlParameter("@IDX", SqlDbType.Int, 4);
                myA1.Value = a.IDX;
                myDeleteCommand.Parameters.Add(myA1);
                Conn.Open();
                myDeleteCommand.ExecuteNonQuery();
                Conn.Close();
            }
            return 1;
        }
        /// <summary>
        /// Builds a label from the id plus the seq and name of the current row with that IDX.
        /// Example: id 12 with seq "07" and name "Arm" gives "12 : 07 : Arm". Null columns are
        /// skipped, and with no match the result is just "12".
        /// </summary>
        public String GetDisplayStr(String connStr, int iID) {
            String sX = iID.ToString();
            String myQuery = "SELECT PunchPartSeq,PunchPartName FROM AcuPunchPart WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, Conn);
            Conn.Open();
            SqlDataReader dr = myCommand.ExecuteReader();
            while (dr.Read()) {
                if (!dr.IsDBNull(0)) sX += " : " + dr.GetString(0);
                if (!dr.IsDBNull(1)) sX += " : " + dr.GetString(1);
            }
            dr.Close();
            Conn.Close();
            return sX;
        }
        /// <summary>
        /// Loads the row iID into this instance whatever its XCurrent value, along with sub parts
        /// down to maxLevel. Always returns 1; when no row matches, the instance keeps its previous
        /// values.
        /// </summary>
        public int GetDB(String connStr, int iID, int cLevel, int maxLevel) {
            String myQuery = "SELECT * FROM AcuPunchPart WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the row iID and then the other rows that share its XParent_IDX, so this instance
        /// becomes iID and next links its siblings. The sibling rows are not filtered on XCurrent.
        /// </summary>
        public int GetDBx(String connStr, int iID, int cLevel, int maxLevel) {
            String myQuery = "SELECT * FROM AcuPunchPart WHERE IDX=" + iID.ToString()
                +                  " UNION ALL "
                + "SELECT * FROM AcuPunchPart WHERE XPARENT_IDX IN " 
                + " (SELECT XPARENT_IDX FROM AcuPunchPart WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads every current row under parent iPar as a list that starts at this instance.
        /// </summary>
        public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel) {
            String myQuery = "SELECT * from AcuPunchPart where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Reads columns by ordinal 0 to 16, in the order of the fields assigned below. A caller's
        /// query must return the full column set in that order, which is what the SELECT * callers
        /// here rely on.
        /// </summary>
        public int GetDBbySql(String connStr, String myQuery, int cLevel, int maxLevel) {
            ACAcuPunchPart myK1, aPar;
            aPar = null;
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, Conn);
            Conn.Open();
            SqlDataReader dr = myCommand.ExecuteReader();
            int i = 0;
            while (dr.Read()) {
                // The first row overwrites this instance, and each later row gets a new node
                // linked behind the previous one. When no rows come back, this instance is left
                // untouched.
                if (i == 0) myK1 = this; else myK1 = new ACAcuPunchPart();
                i++;
                if (aPar != null) aPar.next = myK1;
                // A NULL column leaves the field as it was: constructor defaults on new nodes,
                // earlier values on this instance.
                if (!dr.IsDBNull(0)) myK1.IDX = dr.GetInt32(0);
                if (!dr.IsDBNull(1)) myK1.XSource_IDX = dr.GetInt32(1);
                if (!dr.IsDBNull(2)) myK1.XParent_IDX = dr.GetInt32(2);
                if (!dr.IsDBNull(3)) myK1.XParent_TBL = dr.GetString(3);
                if (!dr.IsDBNull(4)) myK1.XParent_OBJ = dr.GetString(4);
                if (!dr.IsDBNull(5)) myK1.XCreateTime = dr.GetDateTime(5);
                if (!dr.IsDBNull(6)) myK1.XTime = dr.GetDateTime(6);
                if (!dr.IsDBNull(7)) myK1.XOwner = dr.GetString(7);
                if (!dr.IsDBNull(8)) myK1.XReadPrvg = dr.GetInt32(8);
                if (!dr.IsDBNull(9)) myK1.XWritePrvg = dr.GetInt32(9);
                if (!dr.IsDBNull(10)) myK1.XCurrent = dr.GetInt32(10);
                if (!dr.IsDBNull(11)) myK1.XStatus = dr.GetInt32(11);
                if (!dr.IsDBNull(12)) myK1.PunchPartSeq = dr.GetString(12);
                if (!dr.IsDBNull(13)) myK1.PunchPartName = dr.GetString(13);
                if (!dr.IsDBNull(14)) myK1.PunchPartContent = dr.GetString(14);
                if (!dr.IsDBNull(15)) myK1.PunchPartPictureFile = dr.GetString(15);
                if (!dr.IsDBNull(16)) myK1.PunchPartVideoFile = dr.GetString(16);
                //*取从属表记录 
                if ((maxLevel < 0) || (cLevel + 1 < maxLevel)) {
                    // A sub part object is assigned even when the parent has no child rows. Within
                    // the level limit, aAcuPunchSubPart is therefore never null after a read.
                    myK1.aAcuPunchSubPart = new ACAcuPunchSubPart();
                    myK1.aAcuPunchSubPart.GetDBbyPar(connStr, myK1.IDX, cLevel + 1, maxLevel);
                }
                aPar = myK1;
            }
            // The reader stays open while the nested child reads run, and each nested read opens
            // its own connection.
            dr.Close();
            Conn.Close();
            return 1;
        }
        /// <summary>
        /// Returns the thirteen header columns, qualified with the table name, in the ordinal order
        /// that GetDBHeadbySql reads. The seq, content and file columns are left out.
        /// </summary>
        public String GetDBHeadFields() {
            return "AcuPunchPart.IDX,AcuPunchPart.XSource_IDX,AcuPunchPart.XParent_IDX,AcuPunchPart.XParent_TBL,AcuPunchPart.XParent_OBJ" + ",AcuPunchPart.XCreateTime,AcuPunchPart.XTime,AcuPunchPart.XOwner,AcuPunchPart.XReadPrvg,AcuPunchPart.XWritePrvg" + ",AcuPunchPart.XCurrent,AcuPunchPart.XStatus" + ",AcuPunchPart.PunchPartName";
        }
        /// <summary>
        /// Loads the header columns of row iID into this instance, plus sub part headers down to
        /// maxLevel. The row is matched whatever its XCurrent value.
        /// </summary>
        public int GetDBHead(String connStr, int iID, int cLevel, int maxLevel) {
            String myQuery = "SELECT AcuPunchPart.IDX,AcuPunchPart.XSource_IDX,AcuPunchPart.XParent_IDX,AcuPunchPart.XParent_TBL,AcuPunchPart.XParent_OBJ" + ",AcuPunchPart.XCreateTime,AcuPunchPart.XTime,AcuPunchPart.XOwner,AcuPunchPart.XReadPrvg,AcuPunchPart.XWritePrvg" + ",AcuPunchPart.XCurrent,AcuPunchPart.XStatus" + ",AcuPunchPart.PunchPartName"
                          + " FROM AcuPunchPart WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the headers of every current row under parent iPar as a list that starts at this
        /// instance.
        /// </summary>
        public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel) {
            String myQuery = "SELECT AcuPunchPart.IDX,AcuPunchPart.XSource_IDX,AcuPunchPart.XParent_IDX,AcuPunchPart.XParent_TBL,AcuPunchPart.XParent_OBJ" + ",AcuPunchPart.XCreateTime,AcuPunchPart.XTime,AcuPunchPart.XOwner,AcuPunchPart.XReadPrvg,AcuPunchPart.XWritePrvg" + ",AcuPunchPart.XCurrent,AcuPunchPart.XStatus" + ",AcuPunchPart.PunchPartName"
                          + " from AcuPunchPart where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The filter is appended straight after the FROM clause, so a non-empty filter must bring
        /// its own WHERE for the appended AND to fit. Example: "WHERE XSource_IDX=3" gives "from
        /// AcuPunchPart WHERE XSource_IDX=3 AND AcuPunchPart.XCurrent = 1". An empty filter gets a
        /// WHERE on XCurrent alone.
        /// </summary>
        public int GetDBHeadbyFilter(String connStr, String sFilter, int cLevel, int maxLevel) {
            String myQuery = "SELECT AcuPunchPart.IDX,AcuPunchPart.XSource_IDX,AcuPunchPart.XParent_IDX,AcuPunchPart.XParent_TBL,AcuPunchPart.XParent_OBJ" + ",AcuPunchPart.XCreateTime,AcuPunchPart.XTime,AcuPunchPart.XOwner,AcuPunchPart.XReadPrvg,AcuPunchPart.XWritePrvg" + ",AcuPunchPart.XCurrent,AcuPunchPart.XStatus" + ",AcuPunchPart.PunchPartName"
                          + " from AcuPunchPart ";
            if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuPunchPart.XCurrent = 1";
            else myQuery += " WHERE AcuPunchPart.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Adds DISTINCT when asked, and TOP nMax only when nMax is above 0. The query already ends
        /// in WHERE XCurrent = 1, so a filter has to continue that condition. Example: "AND
        /// XSource_IDX=3" gives "WHERE XCurrent = 1 AND XSource_IDX=3 AND AcuPunchPart.XCurrent =
        /// 1".
        /// </summary>
        public int GetDBHeadbyFilterX(String connStr, String sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel) {
            String myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery += " TOP " + nMax.ToString();
            myQuery
            += " AcuPunchPart.IDX,AcuPunchPart.XSource_IDX,AcuPunchPart.XParent_IDX,AcuPunchPart.XParent_TBL,AcuPunchPart.XParent_OBJ" + ",AcuPunchPart.XCreateTime,AcuPunchPart.XTime,AcuPunchPart.XOwner,AcuPunchPart.XReadPrvg,AcuPunchPart.XWritePrvg" + ",AcuPunchPart.XCurrent,AcuPunchPart.XStatus" + ",AcuPunchPart.PunchPartName"
            + " from AcuPunchPart WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuPunchPart.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Replaces every $HEADFIELDS token in sQuery with the header column list. Callers can then
        /// write their own FROM, joins and WHERE while keeping the column order GetDBHeadbySql
        /// needs.
        /// </summary>
        public int GetDBHeadbySqlX(String connStr, String sQuery, int cLevel, int maxLevel) {
            String myQuery = sQuery;
            myQuery = myQuery.Replace("$HEADFIELDS", "AcuPunchPart.IDX,AcuPunchPart.XSource_IDX,AcuPunchPart.XParent_IDX,AcuPunchPart.XParent_TBL,AcuPunchPart.XParent_OBJ" + ",AcuPunchPart.XCreateTime,AcuPunchPart.XTime,AcuPunchPart.XOwner,AcuPunchPart.XReadPrvg,AcuPunchPart.XWritePrvg" + ",AcuPunchPart.XCurrent,AcuPunchPart.XStatus" + ",AcuPunchPart.PunchPartName");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Builds the list the same way as GetDBbySql but over the thirteen header columns, so the
        /// name is at ordinal 12 here. Sub parts load through their GetDBHeadbyPar.
        /// </summary>
        public int GetDBHeadbySql(String connStr, String myQuery, int cLevel, int maxLevel) {
            ACAcuPunchPart myK1, aPar;
            aPar = null;
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, Conn);
            Conn.Open();
            SqlDataReader dr = myCommand.ExecuteReader();
            int i = 0;
            while (dr.Read()) {
                if (i == 0) myK1 = this; else myK1 = new ACAcuPunchPart();
                i++;
                if (aPar != null) aPar.next = myK1;
                if (!dr.IsDBNull(0)) myK1.IDX = dr.GetInt32(0);
                if (!dr.IsDBNull(1)) myK1.XSource_IDX = dr.GetInt32(1);
                if (!dr.IsDBNull(2)) myK1.XParent_IDX = dr.GetInt32(2);
                if (!dr.IsDBNull(3)) myK1.XParent_TBL = dr.GetString(3);
                if (!dr.IsDBNull(4)) myK1.XParent_OBJ = dr.GetString(4);
                if (!dr.IsDBNull(5)) myK1.XCreateTime = dr.GetDateTime(5);
                if (!dr.IsDBNull(6)) myK1.XTime = dr.GetDateTime(6);
                if (!dr.IsDBNull(7)) myK1.XOwner = dr.GetString(7);
                if (!dr.IsDBNull(8)) myK1.XReadPrvg = dr.GetInt32(8);
                if (!dr.IsDBNull(9)) myK1.XWritePrvg = dr.GetInt32(9);
                if (!dr.IsDBNull(10)) myK1.XCurrent = dr.GetInt32(10);
                // Marks the node as header-only by adding HeaderOnly to the stored status. A NULL
                // status column leaves XStatus without that mark.
                if (!dr.IsDBNull(11)) myK1.XStatus = dr.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!dr.IsDBNull(12)) myK1.PunchPartName = dr.GetString(12);
                //*取从属表记录 
                if ((maxLevel < 0) || (cLevel + 1 < maxLevel)) {
                    myK1.aAcuPunchSubPart = new ACAcuPunchSubPart();
                    myK1.aAcuPunchSubPart.GetDBHeadbyPar(connStr, myK1.IDX, cLevel + 1, maxLevel);
                }
                aPar = myK1;
            }
            dr.Close();
            Conn.Close();
            return 1;
        }
        /// <summary>
        /// Same as the header read above, and also adds each node, starting with this instance, to
        /// aList. The caller gets both the linked list and an indexable list of the same objects.
        /// </summary>
        public int GetDBHeadbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel) {
            ACAcuPunchPart myK1, aPar;
            aPar = null;
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, Conn);
            Conn.Open();
            SqlDataReader dr = myCommand.ExecuteReader();
            int i = 0;
            while (dr.Read()) {
                if (i == 0) myK1 = this; else myK1 = new ACAcuPunchPart();
                i++;
                if (aPar != null) aPar.next = myK1;
                if (!dr.IsDBNull(0)) myK1.IDX = dr.GetInt32(0);
                if (!dr.IsDBNull(1)) myK1.XSource_IDX = dr.GetInt32(1);
                if (!dr.IsDBNull(2)) myK1.XParent_IDX = dr.GetInt32(2);
                if (!dr.IsDBNull(3)) myK1.XParent_TBL = dr.GetString(3);
                if (!dr.IsDBNull(4)) myK1.XParent_OBJ = dr.GetString(4);
                if (!dr.IsDBNull(5)) myK1.XCreateTime = dr.GetDateTime(5);
                if (!dr.IsDBNull(6)) myK1.XTime = dr.GetDateTime(6);
                if (!dr.IsDBNull(7)) myK1.XOwner = dr.GetString(7);
                if (!dr.IsDBNull(8)) myK1.XReadPrvg = dr.GetInt32(8);
                if (!dr.IsDBNull(9)) myK1.XWritePrvg = dr.GetInt32(9);
                if (!dr.IsDBNull(10)) myK1.XCurrent = dr.GetInt32(10);
                if (!dr.IsDBNull(11)) myK1.XStatus = dr.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!dr.IsDBNull(12)) myK1.PunchPartName = dr.GetString(12);
                if ((maxLevel < 0) || (cLevel + 1 < maxLevel)) {
                    myK1.aAcuPunchSubPart = new ACAcuPunchSubPart();
                    myK1.aAcuPunchSubPart.GetDBHeadbyPar(connStr, myK1.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(myK1);
                aPar = myK1;
            }
            dr.Close();
            Conn.Close();
            return 1;
        }
        /// <summary>
        /// Same as the full read above, and also adds each node, starting with this instance, to
        /// aList.
        /// </summary>
        public int GetDBbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel) {
            ACAcuPunchPart myK1, aPar;
            aPar = null;
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, Conn);
            Conn.Open();
            SqlDataReader dr = myCommand.ExecuteReader();
            int i = 0;
            while (dr.Read()) {
                if (i == 0) myK1 = this; else myK1 = new ACAcuPunchPart();
                i++;
                if (aPar != null) aPar.next = myK1;
                if (!dr.IsDBNull(0)) myK1.IDX = dr.GetInt32(0);
                if (!dr.IsDBNull(1)) myK1.XSource_IDX = dr.GetInt32(1);
                if (!dr.IsDBNull(2)) myK1.XParent_IDX = dr.GetInt32(2);
                if (!dr.IsDBNull(3)) myK1.XParent_TBL = dr.GetString(3);
                if (!dr.IsDBNull(4)) myK1.XParent_OBJ = dr.GetString(4);
                if (!dr.IsDBNull(5)) myK1.XCreateTime = dr.GetDateTime(5);
                if (!dr.IsDBNull(6)) myK1.XTime = dr.GetDateTime(6);
                if (!dr.IsDBNull(7)) myK1.XOwner = dr.GetString(7);
                if (!dr.IsDBNull(8)) myK1.XReadPrvg = dr.GetInt32(8);
                if (!dr.IsDBNull(9)) myK1.XWritePrvg = dr.GetInt32(9);
                if (!dr.IsDBNull(10)) myK1.XCurrent = dr.GetInt32(10);
                if (!dr.IsDBNull(11)) myK1.XStatus = dr.GetInt32(11);
                if (!dr.IsDBNull(12)) myK1.PunchPartSeq = dr.GetString(12);
                if (!dr.IsDBNull(13)) myK1.PunchPartName = dr.GetString(13);
                if (!dr.IsDBNull(14)) myK1.PunchPartContent = dr.GetString(14);
                if (!dr.IsDBNull(15)) myK1.PunchPartPictureFile = dr.GetString(15);
                if (!dr.IsDBNull(16)) myK1.PunchPartVideoFile = dr.GetString(16);
                //*取从属表记录 
                if ((maxLevel < 0) || (cLevel + 1 < maxLevel)) {
                    myK1.aAcuPunchSubPart = new ACAcuPunchSubPart();
                    myK1.aAcuPunchSubPart.GetDBbyPar(connStr, myK1.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(myK1);
                aPar = myK1;
            }
            dr.Close();
            Conn.Close();
            return 1;
        }
        /// <summary>
        /// Collects the IDX of every current row with this source and exact name into aList,
        /// without loading any rows into this instance. The name is passed as a parameter, a null
        /// name is searched as an empty string, and parents are not filtered.
        /// </summary>
        public void FindByPunchPartName(String connStr, String sValue, int iSource, ArrayList aList) {
            String myQuery = "SELECT IDX from AcuPunchPart where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND PunchPartName = @PunchPartName";
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, Conn);
            myCommand.Parameters.AddWithValue("@PunchPartName", sValue ?? "");
            Conn.Open();
            SqlDataReader dr = myCommand.ExecuteReader();
            while (dr.Read()) {
                if (!dr.IsDBNull(0)) aList.Add(dr.GetInt32(0));
            }
            dr.Close();
            Conn.Close();
        }
        /// <summary>
        /// Loads every current row with this source and name into this instance and its chain, with
        /// all sub parts below them (maxLevel -1). A parent filter is added only when iParent is
        /// positive. Single quotes in the name are doubled to fit the N'…' literal, so "a'b"
        /// becomes N'a''b'.
        /// </summary>
        public void FindByPunchPartName(String connStr, String sValue, int iSource, int iParent) {
            String myQuery = "SELECT * from AcuPunchPart where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()
                 + ((iParent > 0) ? (string.Format(" AND XParent_IDX=" + iParent.ToString())) : (""))
                 + " AND PunchPartName = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, myQuery, 0, -1);
        }
        /// <summary>
        /// Returns the last node reached through next, which is this instance itself when there is
        /// only one node.
        /// </summary>
        public ACAcuPunchPart GetLast() {
            for (ACAcuPunchPart a = this; a != null; a = a.next) {
                if (a.next == null) return a;
            }
            return null;
        }
        //*Copy
        public int XCopy(ACAcuPunchPart bp) {
            // Copies bp and every node after it into this instance and into new nodes linked
            // behind it. Each sub part gets a deep copy through its own XCopy. IDX is not copied:
            // the head keeps its own IDX and the new nodes start at 0. Returns 0 for a null bp and
            // 1 otherwise.
            if (bp == null) return 0;
            int i = 0;
            ACAcuPunchPart a = null;
            ACAcuPunchPart myK;
            ACAcuPunchPart myKK = this;
           
            // Node i of bp is written into node i of the copy. a trails one node behind so the
            // next new node can be linked to it.
            for (ACAcuPunchPart gP = bp;  gP != null; gP = gP.next){
                if (i == 0) myK = this;
                else {
                    myK = new ACAcuPunchPart();
                    a.next = myK;
                }
                i++; 

                myK.XSource_IDX = gP.XSource_IDX;
                myK.XParent_IDX = gP.XParent_IDX;
                myK.XParent_TBL = gP.XParent_TBL;
                myK.XParent_OBJ = gP.XParent_OBJ;
                myK.XCreateTime = gP.XCreateTime;
                myK.XTime = gP.XTime;
                myK.XOwner = gP.XOwner;
                myK.XReadPrvg = gP.XReadPrvg;
                myK.XWritePrvg = gP.XWritePrvg;
                myK.XCurrent = gP.XCurrent;
                myK.XStatus = gP.XStatus;
                myK.PunchPartSeq = gP.PunchPartSeq;
                myK.PunchPartName = gP.PunchPartName;
                myK.PunchPartContent = gP.PunchPartContent;
                myK.PunchPartPictureFile = gP.PunchPartPictureFile;
                myK.PunchPartVideoFile = gP.PunchPartVideoFile;
                
                // Each child chain is rebuilt in a new object rather than shared with bp, so later
                // edits to the copy do not reach the source.
                if (gP.aAcuPunchSubPart != null) {
                    myK.aAcuPunchSubPart = new ACAcuPunchSubPart();
                    myK.aAcuPunchSubPart.XCopy(gP.aAcuPunchSubPart);
                }
                a = myK;
            }
            return 1;
        }
        /// <summary>
        /// Renders this node as indented "name: value" lines. The bookkeeping fields appear only
        /// when iopt is above 0. Then comes the sub part, indented two more spaces, and then the
        /// following nodes at the same indent, separated by a blank line. A node with IDX 0 or less
        /// produces nothing, and neither does the rest of the list behind it.
        /// </summary>
        public String ToString(int nind, int iopt) {
            String sRet = "";
            if (IDX <= 0) return sRet;
            String sInd = "";
            // nind is the number of leading spaces; a value of 0 or less gives no indent.
            for (int i = 0; i < nind; i++) sInd += " ";
            sRet += sInd + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0) {
                sRet += sInd + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                sRet += sInd + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                sRet += sInd + "XParent_TBL: " + XParent_TBL + "\r\n";
                sRet += sInd + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) sRet += sInd + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime != null) sRet += sInd + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null) sRet += sInd + "XOwner: " + XOwner + "\r\n";
                sRet += sInd + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                sRet += sInd + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                sRet += sInd + "XCurrent: " + XCurrent.ToString() + "\r\n";
                sRet += sInd + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            sRet += sInd + "PunchPartSeq: " + PunchPartSeq + "\r\n";
            sRet += sInd + "PunchPartName: " + PunchPartName + "\r\n";
            sRet += sInd + "PunchPartContent: " + PunchPartContent + "\r\n";
            sRet += sInd + "PunchPartPictureFile: " + PunchPartPictureFile + "\r\n";
            sRet += sInd + "PunchPartVideoFile: " + PunchPartVideoFile + "\r\n"; 
            if (aAcuPunchSubPart != null) {
                sRet += sInd + "AcuPunchSubPart:\r\n";
                sRet += aAcuPunchSubPart.ToString(nind + 2, iopt);
            }
            if (next != null) sRet += "\r\n" + next.ToString(nind, iopt);
            return sRet;
        }
        /// <summary>
        /// Renders the node as MsoNormal paragraphs, indented with nind non-breaking spaces. The
        /// IDX becomes a link with href "ACAcuPunchPart:" plus the id, for example
        /// ACAcuPunchPart:12. Field values are HTML-encoded, and null fields render empty. Sub
        /// parts follow two steps deeper, then the following nodes.
        /// </summary>
        public String ToHTML(int nind) {
            String sRet = "";
            if (IDX <= 0) return sRet;
            String sInd = "";
            for (int i = 0; i < nind; i++) sInd += "&nbsp;";
            sRet += "<P class=\"MsoNormal\"><span>" + sInd + "<b>*AcuPunchPart: </b></span><a href=\"ACAcuPunchPart:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>PunchPartSeq: </b>" + System.Net.WebUtility.HtmlEncode(PunchPartSeq) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>PunchPartName: </b>" + System.Net.WebUtility.HtmlEncode(PunchPartName) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>PunchPartContent: </b>" + System.Net.WebUtility.HtmlEncode(PunchPartContent) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>PunchPartPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(PunchPartPictureFile) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>PunchPartVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(PunchPartVideoFile) + "</span></P>";
            if (aAcuPunchSubPart != null) {
                sRet += aAcuPunchSubPart.ToHTML(nind + 2);
            }
            if (next != null) sRet += next.ToHTML(nind);
            return sRet;
        }

        /// <summary>
        /// Plain-text form without the bookkeeping fields. Its header line is
        /// "*AcuPunchPart:&lt;&lt;12@ACAcuPunchPart:12&gt;&gt;" for IDX 12, with fields indented
        /// two extra spaces. Unlike ToString, nodes are not separated by blank lines.
        /// </summary>
        public String ToTagString(int nind) {
            String sRet = "";
            if (IDX <= 0) return sRet;
            String sInd = "";
            for (int i = 0; i < nind; i++) sInd += " ";
            sRet += sInd + "*AcuPunchPart:<<" + IDX.ToString() + "@ACAcuPunchPart:" + IDX.ToString() + ">>\r\n";
            sRet += sInd + "  PunchPartSeq: " + PunchPartSeq + "\r\n";
            sRet += sInd + "  PunchPartName: " + PunchPartName + "\r\n";
            sRet += sInd + "  PunchPartContent: " + PunchPartContent + "\r\n";
            sRet += sInd + "  PunchPartPictureFile: " + PunchPartPictureFile + "\r\n";
            sRet += sInd + "  PunchPartVideoFile: " + PunchPartVideoFile + "\r\n";
            if (aAcuPunchSubPart != null) {
                sRet += aAcuPunchSubPart.ToTagString(nind + 2);
            }
            if (next != null) sRet += next.ToTagString(nind);
            return sRet;
        }
    } 
}
