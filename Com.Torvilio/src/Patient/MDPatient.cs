/*
 * Represents one row of the Patient table, plus a singly linked chain of further rows reached
 * through `next`; nearly every method walks from this instance to the end of that chain. Reads
 * fill the chain in place: the first result row overwrites this object and each later row becomes
 * a new node linked after the previous one. Header reads load only the eight bookkeeping columns
 * and add HeaderOnly to XStatus. Writes call stored procedures node by node and store the returned
 * number in IDX, which later edits, deletes and the text outputs depend on. The output methods
 * render the chain recursively.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;
namespace Com.Torvilio.Patient
{
	/// <summary>
	/// MDPatient 的摘要说明
	/// 患者共有病历资料.
	/// </summary>
	[Serializable]
	public class MDPatient
	{
        #region 成员变量
        /// <summary>
        /// Record number assigned by the database; zero or below means the node is not stored,
        /// which makes DeleteDB stop, EditDB insert instead of update, and the text outputs return
        /// nothing.
        /// </summary>
        public int IDX;                     // 记录号.
        /// <summary>
        /// Parent record number; GetDBbyPar and GetDBHeadbyPar select children by it, and GetDBx
        /// uses it to find rows sharing this row's parent.
        /// </summary>
        public int XParent_IDX;             // 父结点编号.
        /// <summary>
        /// Nullable so a missing database value can be kept as null; null is sent to the database
        /// as DBNull and left out of ToXML and ToString.
        /// </summary>
        public DateTime? XCreateTime;       // 创世时间.
        public DateTime? XTime;             // 修改时间.
        public int XReadPrvg;               // 读权限.
        public int XWritePrvg;              // 写权限.
        /// <summary>
        /// Every filtered query in this class keeps only rows where this column is 1, except GetDB,
        /// GetDBx and GetDBHead.
        /// </summary>
        public int XCurrent;                // 是否是当前文件.
        /// <summary>
        /// Header reads add RecordStatusEnum.HeaderOnly to the stored value, so a header-only node
        /// carries a different status than one read in full.
        /// </summary>
        public int XStatus;                 // 是否已删除.

        /// <summary>
        /// Matched together with Name by FindByName when EditDB is asked to check names.
        /// </summary>
        public int ID;                      // 门诊/住院号(e.g. 2014-123456).
        public string PCase;                // 门诊/住院标识.
        public string Name;                 // 患者姓名.
        public string Sex;                  // 性别.
        public string BirthDay;             // 出生日期.
        public int Age;                     // 年龄.
        public string Address;              // 居住地址.
        public string Phone;                // 电话.
        /// <summary>
        /// Free text that ResetLink rewrites in place and that is sent to the database as NText.
        /// </summary>
        public string Note;                 // ADL.

        /// <summary>
        /// Link to the next record in the chain; null ends it. Calling any chain method on a middle
        /// node processes only that node and its tail.
        /// </summary>
        public MDPatient next;              // 指向下一个MDPatient.
        #endregion

        #region 方法ResetLink
        /// <summary>
        /// 将知识名称对应成知识链接.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            // Visits this node and every later one; Note is passed by ref, so whatever Helper does
            // to it is written back into each node's own field. Links are removed before they are
            // set again from aList.
            for( MDPatient tp=this; tp!=null; tp=tp.next ) {
                Helper.RemoveLink(ref tp.Note);
                Helper.SetLink(ref tp.Note, aList );
            }
        }
        #endregion

        #region 基本方法Init、ToXML（数据与XML串的转换交互）、AddDB、GetDB、EditDB、DeleteDB
        /// <summary>
        /// 初始化XMLObject参数.
        /// </summary>
        public MDPatient(){
            // New instances start stamped with the current time, the global default privileges
            // from MDGVar, marked current and active; all patient fields stay null or zero and IDX
            // stays 0, so the object counts as not yet stored.
            XCreateTime = DateTime.Now;       // 创世时间.
            XTime = DateTime.Now;             // 修改时间.
            XReadPrvg = MDGVar.ReadPrivilege;       // 读权限.
            XWritePrvg = MDGVar.WritePrivilege;     // 写权限.
            XCurrent = (int)MDGVar.XCurrent.Current;            // 是否是当前文件.
            XStatus = (int)RecordStatusEnum.Actived;             // 是否已删除.
        }

        /// <summary>
        /// Repeats the constructor's defaults so an existing instance can be reset; it touches only
        /// the bookkeeping fields and leaves IDX, the patient data and next as they are.
        /// </summary>
        public void Init(){
            XCreateTime = DateTime.Now;       // 创世时间.
            XTime = DateTime.Now;             // 修改时间.
            XReadPrvg = MDGVar.ReadPrivilege;       // 读权限.
            XWritePrvg = MDGVar.WritePrivilege;     // 写权限.
            XCurrent = (int)MDGVar.XCurrent.Current;            // 是否是当前文件.
            XStatus = (int)RecordStatusEnum.Actived;             // 是否已删除.
        }

        /// <summary>
        /// 将XMLObject对象转换成XML内码字串.
        /// </summary>
        /// <returns>XML内码字串.</returns>
        public string ToXML(int iOne, string sTag, int iHead) { 
            // Builds the XML by string concatenation. For a two-node chain with iOne 0, sTag "L"
            // and iHead 0 the result is "<L> <MDPatient> <MDPatienttop IDX='5' ID='..' Age='..'
            // .../></MDPatient>  <MDPatient> ... </MDPatient> </L> ".
            string xmlStr = "";
            // A null or empty tag writes no wrapper element; recursive calls pass an empty tag, so
            // only the outermost call can wrap the chain.
            if( sTag != "" && sTag != null ) {
                xmlStr += "<"+sTag+"> ";
            }
            xmlStr += "<MDPatient> ";
            xmlStr += "<MDPatienttop ";
            xmlStr += "IDX='"+IDX.ToString()+"' ";
            // Bookkeeping attributes are written only when iHead is positive; IDX is written in
            // every case.
            if(iHead > 0) {
                xmlStr += "XParent_IDX='"+XParent_IDX.ToString()+"' ";
                // DateTime values are formatted with the current culture's default format, so the
                // text can differ between machines.
                if( XCreateTime!= null)
                    xmlStr += "XCreateTime='"+XCreateTime.ToString()+"' ";
                if( XTime != null)
                    xmlStr += "XTime='"+XTime.ToString()+"' ";
                xmlStr += "XReadPrvg='"+XReadPrvg.ToString()+"' ";
                xmlStr += "XWritePrvg='"+XWritePrvg.ToString()+"' ";
                xmlStr += "XCurrent='"+XCurrent.ToString()+"' ";
                xmlStr += "XStatus='"+XStatus.ToString()+"' ";
            }
            // Integer fields are written even when zero; string fields are written only when they
            // are not null, so an absent attribute means null, not empty.
            xmlStr += "ID='"+ID.ToString()+"' ";
            if( PCase != null)
                xmlStr += "PCase='"+System.Security.SecurityElement.Escape(PCase)+"' ";
            if( Name != null)
                xmlStr += "Name='"+System.Security.SecurityElement.Escape(Name)+"' ";
            if( Sex != null)
                xmlStr += "Sex='"+System.Security.SecurityElement.Escape(Sex)+"' ";
            if( BirthDay != null)
                xmlStr += "BirthDay='"+System.Security.SecurityElement.Escape(BirthDay)+"' ";
            xmlStr += "Age='"+Age.ToString()+"' ";
            if( Address != null)
                xmlStr += "Address='"+System.Security.SecurityElement.Escape(Address)+"' ";
            if( Phone != null)
                xmlStr += "Phone='"+System.Security.SecurityElement.Escape(Phone)+"' ";
            if( Note != null)
                xmlStr += "Note='"+System.Security.SecurityElement.Escape(Note)+"' ";
            // All data sits in attributes of one self-closed MDPatienttop element inside each
            // MDPatient element.
            xmlStr += "/>";
            xmlStr += "</MDPatient> ";
            // 继续转换...
            if(iOne == 0 && next != null)
                xmlStr += " "+next.ToXML(iOne, "", iHead);
            // The closing tag is written after the chain, so the wrapper encloses every rendered
            // node.
            if( sTag != "" && sTag != null ) {
                xmlStr += "</"+sTag+"> ";
            }
            return xmlStr;
        }

        /// <summary>
        /// 将对象添加到数据库.
        /// </summary>
        /// <returns>>0：添加成功；
        /// -1：添加失败.</returns>
        public int AddDB( string connStr, bool fChild, bool fCheckName){
            // ret keeps the first positive return value. Returns 7 then 8 give 7; -1 then 9 give
            // 9; if no value is positive the last one is returned.
            int ret = 0;
            int retX = 0;
            string sOp = "";
            // Each node is inserted with its own connection and command and no shared transaction,
            // so if a later node throws, the rows already inserted stay in the database.
            for( MDPatient tp=this; tp!=null; tp=tp.next ) {
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("PatientAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                // The procedure's return code is captured through this parameter and becomes the
                // node's new IDX.
                SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                myParm.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm);
				// IDX itself is not sent; the inserted row's number comes back only through
				// RETURN_VALUE.
				SqlParameter paraXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                paraXParent_IDX.Value = tp.XParent_IDX;
                myCommand.Parameters.Add(paraXParent_IDX);
				SqlParameter paraXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                // A null nullable DateTime has to be sent as DBNull.Value for the parameter to
                // carry SQL NULL.
                if( tp.XCreateTime == null)
                    paraXCreateTime.Value = System.DBNull.Value;
                else
                    paraXCreateTime.Value = tp.XCreateTime ;
                myCommand.Parameters.Add(paraXCreateTime);
				SqlParameter paraXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if( tp.XTime == null)
                    paraXTime.Value = System.DBNull.Value;
                else
                    paraXTime.Value = tp.XTime ;
                myCommand.Parameters.Add(paraXTime);
				SqlParameter paraXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                paraXReadPrvg.Value = tp.XReadPrvg;
                myCommand.Parameters.Add(paraXReadPrvg);
				SqlParameter paraXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                paraXWritePrvg.Value = tp.XWritePrvg;
                myCommand.Parameters.Add(paraXWritePrvg);
				SqlParameter paraXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                paraXCurrent.Value = tp.XCurrent;
                myCommand.Parameters.Add(paraXCurrent);
				SqlParameter paraXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                paraXStatus.Value = tp.XStatus;
                myCommand.Parameters.Add(paraXStatus);
				SqlParameter paraID = new SqlParameter("@ID", SqlDbType.Int, 4);
                paraID.Value = tp.ID;
                myCommand.Parameters.Add(paraID);
				// The sizes given here set the parameter lengths; the same sizes are used in
				// EditDB.
				SqlParameter paraPCase = new SqlParameter("@PCase", SqlDbType.NVarChar, 64);
                if( tp.PCase == null)
                    paraPCase.Value = System.DBNull.Value;
                else
                    paraPCase.Value = tp.PCase ;
                myCommand.Parameters.Add(paraPCase);
				SqlParameter paraName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if( tp.Name == null)
                    paraName.Value = System.DBNull.Value;
                else
                    paraName.Value = tp.Name ;
                myCommand.Parameters.Add(paraName);
				SqlParameter paraSex = new SqlParameter("@Sex", SqlDbType.NVarChar, 24);
                if( tp.Sex == null)
                    paraSex.Value = System.DBNull.Value;
                else
                    paraSex.Value = tp.Sex ;
                myCommand.Parameters.Add(paraSex);
				SqlParameter paraBirthDay = new SqlParameter("@BirthDay", SqlDbType.NVarChar, 32);
                if( tp.BirthDay == null)
                    paraBirthDay.Value = System.DBNull.Value;
                else
                    paraBirthDay.Value = tp.BirthDay ;
                myCommand.Parameters.Add(paraBirthDay);
				SqlParameter paraAge = new SqlParameter("@Age", SqlDbType.Int, 4);
                paraAge.Value = tp.Age;
                myCommand.Parameters.Add(paraAge);
				SqlParameter paraAddress = new SqlParameter("@Address", SqlDbType.NVarChar, 256);
                if( tp.Address == null)
                    paraAddress.Value = System.DBNull.Value;
                else
                    paraAddress.Value = tp.Address ;
                myCommand.Parameters.Add(paraAddress);
				SqlParameter paraPhone = new SqlParameter("@Phone", SqlDbType.NVarChar, 128);
                if( tp.Phone == null)
                    paraPhone.Value = System.DBNull.Value;
                else
                    paraPhone.Value = tp.Phone ;
                myCommand.Parameters.Add(paraPhone);
                // NText is declared without a size, so Note is sent whole regardless of length.
                SqlParameter paraNote = new SqlParameter("@Note", SqlDbType.NText);
                if( tp.Note == null)
                    paraNote.Value = System.DBNull.Value;
                else
                    paraNote.Value = tp.Note ;
                myCommand.Parameters.Add(paraNote);
                // The connection is opened just before the call and closed right after it, once
                // per node.
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                // The return value is available only after ExecuteNonQuery; it is written to the
                // node so a later EditDB or DeleteDB targets the new row.
                retX = (int) myParm.Value;
                tp.IDX = retX;
                if( fChild ) {
                }
                // Only the first positive result is kept; later nodes do not change ret once it is
                // positive.
                if( ret <= 0 )
                    ret = retX;
            }
            return ret;
        }
        /// <summary>
        /// 拷贝.
        /// </summary>
        /// <returns>返回拷贝的记录号.</returns>
        public int CopyDB( string connStr, int iIDX, int iCurrent, int iStatus){ 
            // Non-positive source numbers return 0 without touching the database.
            if( iIDX <= 0 ) return 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            // PatientCopy receives the source IDX together with the XCurrent and XStatus values
            // for the copy; its return value, read after execution, is returned unchanged.
            SqlCommand myCommand = new SqlCommand("PatientCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            myParm.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(myParm);
			SqlParameter paraIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            paraIDX.Value = iIDX;
            myCommand.Parameters.Add(paraIDX);
			SqlParameter paraXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            paraXCurrent.Value = iCurrent;
            myCommand.Parameters.Add(paraXCurrent);
			SqlParameter paraXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            paraXStatus.Value = iStatus;
            myCommand.Parameters.Add(paraXStatus);
            myConnection.Open();
            myCommand.ExecuteNonQuery();
            int iOut = (int) myParm.Value;
            myConnection.Close();
            return iOut; 
        }
        /// <summary>
        /// 返回已经存在的患者编号.
        /// </summary>
        public int FindByName(string connStr, int ID, string sName)
        {
            // Only current rows match. Single quotes in the name are doubled and the N prefix
            // keeps Unicode text; a null name is searched as an empty string.
            string sz = "SELECT * from "+"[Patient]"+" where XCurrent = 1 AND [Name] = N'" + (sName ?? "").Replace("'", "''") + "' AND ID = " + ID.ToString();
            // temp starts with IDX 0, so 0 comes back when no row matches; with several matches
            // the first row fills temp and its IDX is returned.
            MDPatient temp = new MDPatient();
            temp.GetDBbySql(connStr, sz, 0, -1);
            return temp.IDX;
        }
        /// <summary>
        /// 将对象修改数据库.
        /// </summary>
        /// <returns>>0：修改成功；
        /// -1：修改失败.</returns>
        public int EditDB(string connStr, bool fChild, bool fCheckName){
            // For each node, EditDB updates the row when IDX is positive and inserts a new one
            // otherwise, then stores the returned number in IDX.
            MDPatient tp = this;
            int ret = 0;
            int retX = 0;
            string sOp = "";
            for( ;tp!=null; tp=tp.next ) {
                // With name checking on, any IDX the node already had is replaced by the lookup
                // result, so a node whose ID and Name match no current row is inserted anew.
                if(fCheckName) {
					tp.IDX = FindByName(connStr, tp.ID, tp.Name);
                }
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnectionX = new SqlConnection(connStr);
                // The procedure is chosen per node; both receive the same data parameters, and
                // PatientEdit also receives @IDX.
                sOp = "PatientAdd";
                if(tp.IDX > 0) sOp = "PatientEdit";
                SqlCommand myCommand = new SqlCommand(sOp, myConnectionX);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                myParm.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm);
				SqlParameter paraXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                paraXParent_IDX.Value = tp.XParent_IDX;
                myCommand.Parameters.Add(paraXParent_IDX);
				SqlParameter paraXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if( tp.XCreateTime == null)
                    paraXCreateTime.Value = System.DBNull.Value;
                else
                    paraXCreateTime.Value = tp.XCreateTime ;
                myCommand.Parameters.Add(paraXCreateTime);
				SqlParameter paraXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if( tp.XTime == null)
                    paraXTime.Value = System.DBNull.Value;
                else
                    paraXTime.Value = tp.XTime ;
                myCommand.Parameters.Add(paraXTime);
				SqlParameter paraXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                paraXReadPrvg.Value = tp.XReadPrvg;
                myCommand.Parameters.Add(paraXReadPrvg);
				SqlParameter paraXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                paraXWritePrvg.Value = tp.XWritePrvg;
                myCommand.Parameters.Add(paraXWritePrvg);
				SqlParameter paraXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                paraXCurrent.Value = tp.XCurrent;
                myCommand.Parameters.Add(paraXCurrent);
				SqlParameter paraXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                paraXStatus.Value = tp.XStatus;
                myCommand.Parameters.Add(paraXStatus);
				SqlParameter paraID = new SqlParameter("@ID", SqlDbType.Int, 4);
                paraID.Value = tp.ID;
                myCommand.Parameters.Add(paraID);
				SqlParameter paraPCase = new SqlParameter("@PCase", SqlDbType.NVarChar, 64);
                if( tp.PCase == null)
                    paraPCase.Value = System.DBNull.Value;
                else
                    paraPCase.Value = tp.PCase ;
                myCommand.Parameters.Add(paraPCase);
				SqlParameter paraName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if( tp.Name == null)
                    paraName.Value = System.DBNull.Value;
                else
                    paraName.Value = tp.Name ;
                myCommand.Parameters.Add(paraName);
				SqlParameter paraSex = new SqlParameter("@Sex", SqlDbType.NVarChar, 24);
                if( tp.Sex == null)
                    paraSex.Value = System.DBNull.Value;
                else
                    paraSex.Value = tp.Sex ;
                myCommand.Parameters.Add(paraSex);
				SqlParameter paraBirthDay = new SqlParameter("@BirthDay", SqlDbType.NVarChar, 32);
                if( tp.BirthDay == null)
                    paraBirthDay.Value = System.DBNull.Value;
                else
                    paraBirthDay.Value = tp.BirthDay ;
                myCommand.Parameters.Add(paraBirthDay);
				SqlParameter paraAge = new SqlParameter("@Age", SqlDbType.Int, 4);
                paraAge.Value = tp.Age;
                myCommand.Parameters.Add(paraAge);
				SqlParameter paraAddress = new SqlParameter("@Address", SqlDbType.NVarChar, 256);
                if( tp.Address == null)
                    paraAddress.Value = System.DBNull.Value;
                else
                    paraAddress.Value = tp.Address ;
                myCommand.Parameters.Add(paraAddress);
				SqlParameter paraPhone = new SqlParameter("@Phone", SqlDbType.NVarChar, 128);
                if( tp.Phone == null)
                    paraPhone.Value = System.DBNull.Value;
                else
                    paraPhone.Value = tp.Phone ;
                myCommand.Parameters.Add(paraPhone);
                SqlParameter paraNote = new SqlParameter("@Note", SqlDbType.NText);
                if( tp.Note == null)
                    paraNote.Value = System.DBNull.Value;
                else
                    paraNote.Value = tp.Note ;
                myCommand.Parameters.Add(paraNote);
                // @IDX is added only for updates, so the insert call matches the one AddDB makes.
                if(tp.IDX > 0) {
                    SqlParameter paraIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    paraIDX.Value = tp.IDX;
                    myCommand.Parameters.Add(paraIDX);
                }
                myConnectionX.Open();
                myCommand.ExecuteNonQuery();
                myConnectionX.Close();
                // The return value overwrites IDX after an update as well as after an insert.
                retX = (int) myParm.Value;
                if( fChild ) {
                }
                // Same rule as in AddDB: the first positive result is what the method returns.
                if( ret <= 0 )
                    ret = retX;
                tp.IDX = retX;
            }
            // The log line shows the operation chosen for the last node but the ID and Name of
            // this head node.
            Console.WriteLine("MDPatient {0} {1} {2} => {3}", sOp, ID, Name, ret);
            return ret;
        }
        /// <summary>
        /// 从数据库删除对象.
        /// </summary>
        /// <returns>>0：删除成功；
        /// -1：删除失败.</returns>
        public int DeleteDB(string connStr, bool fChild){
            // Nodes are deleted in chain order, each with its own connection.
            for( MDPatient tp=this; tp!=null; tp=tp.next ) {
                if( fChild ) {
                }
                // The first node without a positive IDX ends the walk with 0; nodes before it have
                // already been deleted, nodes after it are not touched.
                if( tp.IDX <= 0 ) 
                    return 0;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("PatientDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                myParm.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm);
                SqlParameter paraIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                paraIDX.Value = tp.IDX;
                myCommand.Parameters.Add(paraIDX);
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            // Returning 1 only says every node had a positive IDX; the procedure's own result is
            // not read.
            return 1;
        }
        #endregion

        #region XMLObject获取方法
        /// <summary>
        /// 取对象显示字串.
        /// </summary>
        /// <returns>对象显示字串.</returns>
        public string GetDisplayStr(string connStr, int iID) {
            // Output starts with the number passed in, then " : " and each non-null column. For
            // iID 12 with ID 345, PCase null, Name "A" and Sex "M" the result is "12 : 345 : A :
            // M".
            string sOut = iID.ToString()+"";
            // iID is matched against IDX, not ID, and only current rows count; with no match the
            // output is just the number.
            string sz = "SELECT ID,PCase,Name,Sex FROM Patient WHERE XCurrent=1 AND IDX="+iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(sz, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            // Every matching row appends its columns to the same string.
            while( myReader.Read() ) {
                if( !myReader.IsDBNull(0)) sOut+=" : "+myReader.GetInt32(0);
                if( !myReader.IsDBNull(1)) sOut+=" : "+myReader.GetString(1);
                if( !myReader.IsDBNull(2)) sOut+=" : "+myReader.GetString(2);
                if( !myReader.IsDBNull(3)) sOut+=" : "+myReader.GetString(3);
            }
            myReader.Close();
            myConnection.Close();
            return sOut;
        }
        #region 基本方法
        /// <summary>
        /// 从数据库获取对象.
        /// </summary>
        /// <param name="iID">记录编号.</param>
        /// <param name="cLevel">级数.</param>
        /// <param name="maxLevel">最大级数.</param>
        /// <returns>>0：获取成功；
        /// 0：获取失败.</returns>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel) {
            // Selects by IDX without the XCurrent filter. The method returns 1 whether or not a
            // row was found; with no row this object is left unchanged, so callers check IDX.
            string sz = "SELECT * FROM Patient WHERE IDX="+iID.ToString();
            GetDBbySql(connStr, sz, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// 从数据库获取对象.
        /// </summary>
        /// <param name="iID">记录编号.</param>
        /// <param name="cLevel">级数.</param>
        /// <param name="maxLevel">最大级数.</param>
        /// <returns>>0：获取成功；
        /// 0：获取失败.</returns>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel) {
            // The first query returns the record itself; the UNION ALL adds every other row with
            // the same parent. The query has no ORDER BY, so which row fills this object is up to
            // the server.
            string sz = "SELECT * FROM Patient WHERE IDX="+iID.ToString()+" UNION ALL SELECT * FROM Patient WHERE XPARENT_IDX IN " + 
                " (SELECT XPARENT_IDX FROM Patient WHERE IDX="+iID.ToString()+") AND IDX != "+iID.ToString();
            GetDBbySql(connStr, sz, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// 获取父对象下的所有对象.
        /// </summary>
        /// <param name="iPar">父对象.</param>
        /// <param name="cLevel">级数.</param>
        /// <param name="maxLevel">最大级数.</param>
        /// <returns>>0：获取成功；
        /// 0：获取失败.</returns>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel) {
            // Only current children of the given parent are loaded.
            string sz = "SELECT * from Patient where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";        //Current-Object.
            GetDBbySql(connStr, sz, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// 通过SQL字串获取对象.
        /// </summary>
        /// <param name="myQuery">SQL字串.</param>
        /// <param name="cLevel">级数.</param>
        /// <param name="maxLevel">最大级数.</param>
        /// <returns>>0：获取成功；
        /// 0：获取失败.</returns>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel){
            // Shared reader behind the full loads. Columns are read by position 0 to 16, so the
            // query must return all of the table's columns in this order, as SELECT * on Patient
            // does here.
            MDPatient tp;
            MDPatient tpBefore = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int ii;
            ii = 0;
            // The first row fills this object and each later row gets a new node, so a chain of n
            // rows has n-1 new nodes.
            while( myReader.Read() ) {
                if( ii==0 )
                    tp = this;
                else
                    tp = new MDPatient();
                ii ++;
                // Each new node is linked after the previous one. The last node's next is never
                // cleared, so with a single row this object keeps whatever chain it already had.
                if( tpBefore != null )
                    tpBefore.next = tp;
                // A NULL column leaves the field as it was: constructor defaults for new nodes,
                // previous values for this object.
                if( !myReader.IsDBNull(0)) tp.IDX=myReader.GetInt32(0);
                if( !myReader.IsDBNull(1)) tp.XParent_IDX=myReader.GetInt32(1);
                if( !myReader.IsDBNull(2)) tp.XCreateTime=myReader.GetDateTime(2);
                if( !myReader.IsDBNull(3)) tp.XTime=myReader.GetDateTime(3);
                if( !myReader.IsDBNull(4)) tp.XReadPrvg=myReader.GetInt32(4);
                if( !myReader.IsDBNull(5)) tp.XWritePrvg=myReader.GetInt32(5);
                if( !myReader.IsDBNull(6)) tp.XCurrent=myReader.GetInt32(6);
                if( !myReader.IsDBNull(7)) tp.XStatus=myReader.GetInt32(7);
                if( !myReader.IsDBNull(8)) tp.ID=myReader.GetInt32(8);
                if( !myReader.IsDBNull(9)) tp.PCase=myReader.GetString(9);
                if( !myReader.IsDBNull(10)) tp.Name=myReader.GetString(10);
                if( !myReader.IsDBNull(11)) tp.Sex=myReader.GetString(11);
                if( !myReader.IsDBNull(12)) tp.BirthDay=myReader.GetString(12);
                if( !myReader.IsDBNull(13)) tp.Age=myReader.GetInt32(13);
                if( !myReader.IsDBNull(14)) tp.Address=myReader.GetString(14);
                if( !myReader.IsDBNull(15)) tp.Phone=myReader.GetString(15);
                if( !myReader.IsDBNull(16)) tp.Note=myReader.GetString(16);
                tpBefore = tp;
            }
            // With zero rows nothing is changed and 1 is still returned.
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        #endregion

        #region 概要方法
        /// <summary>
        /// 返回数据库HEAD字段.
        /// </summary>
        public string GetDBHeadFields()
        {
                // The same eight bookkeeping columns the header queries below write out literally,
                // qualified with the table name so they also work in joins.
                return "Patient.IDX,Patient.XParent_IDX,Patient.XCreateTime,Patient.XTime,Patient.XReadPrvg,Patient.XWritePrvg,Patient.XCurrent,Patient.XStatus";
        }
        /// <summary>
        /// 从数据库获取对象(概要方法).
        /// </summary>
        /// <param name="iID">记录编号.</param>
        /// <param name="cLevel">级数.</param>
        /// <param name="maxLevel">最大级数.</param>
        /// <returns>>0：获取成功；
        /// 0：获取失败.</returns>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel) {
            // Loads only the bookkeeping columns of one record by IDX, without the XCurrent
            // filter.
            string sz = "SELECT Patient.IDX,Patient.XParent_IDX,Patient.XCreateTime,Patient.XTime,Patient.XReadPrvg,Patient.XWritePrvg,Patient.XCurrent,Patient.XStatus FROM Patient WHERE IDX="+iID.ToString();
            GetDBHeadbySql(connStr, sz, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// 获取父对象下的所有概要对象.
        /// </summary>
        /// <param name="iPar">父对象.</param>
        /// <param name="cLevel">级数.</param>
        /// <param name="maxLevel">最大级数.</param>
        /// <returns>>0：获取成功；
        /// 0：获取失败.</returns>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel) {
            // Loads the header columns of the current children of the given parent.
            string sz = "SELECT Patient.IDX,Patient.XParent_IDX,Patient.XCreateTime,Patient.XTime,Patient.XReadPrvg,Patient.XWritePrvg,Patient.XCurrent,Patient.XStatus from Patient where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";
            GetDBHeadbySql(connStr, sz, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// 通过过滤条件获取概要对象.
        /// </summary>
        /// <param name="sFilter">过滤条件.</param>
        /// <param name="cLevel">级数.</param>
        /// <param name="maxLevel">最大级数.</param>
        /// <returns>>0：获取成功；
        /// 0：获取失败.</returns>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel) {
            // sFilter is appended straight after "from Patient ", so it must bring its own WHERE:
            // "WHERE Patient.Age > 60" gives "... from Patient WHERE Patient.Age > 60 AND
            // Patient.XCurrent = 1". An empty or null filter adds only the XCurrent condition.
            string sz = "SELECT Patient.IDX,Patient.XParent_IDX,Patient.XCreateTime,Patient.XTime,Patient.XReadPrvg,Patient.XWritePrvg,Patient.XCurrent,Patient.XStatus from Patient ";
            if( sFilter != null && sFilter != "" )
                sz += sFilter+" AND Patient.XCurrent = 1";
            else
                sz += " WHERE Patient.XCurrent = 1";
            GetDBHeadbySql(connStr, sz, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// 通过过滤条件获取概要对象.
        /// </summary>
        /// <param name="sFilter">过滤条件.</param>
        /// <param name="cLevel">级数.</param>
        /// <param name="maxLevel">最大级数.</param>
        /// <returns>>0：获取成功；
        /// 0：获取失败.</returns>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel) {
            // DISTINCT and TOP come before the column list; a zero or negative nMax adds no TOP.
            // For IsDistinct true and nMax 5 the text starts "SELECT  DISTINCT TOP 5
            // Patient.IDX,...".
            string sz = "SELECT ";
            if( IsDistinct ) sz += " DISTINCT";
            if( nMax > 0 ) sz +=" TOP "+nMax.ToString();
            // The WHERE clause is already open here, so sFilter must start with a connector, for
            // example "AND Patient.Age > 60".
            sz+= " Patient.IDX,Patient.XParent_IDX,Patient.XCreateTime,Patient.XTime,Patient.XReadPrvg,Patient.XWritePrvg,Patient.XCurrent,Patient.XStatus from Patient WHERE XCurrent = 1 ";
            if( sFilter != null && sFilter != "" )
                sz += sFilter+" AND Patient.XCurrent = 1";
            else
                sz += " AND Patient.XCurrent = 1";
            GetDBHeadbySql(connStr, sz, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// 通过查询语句获取概要对象.
        /// </summary>
        /// <param name="sQuery">查询语句.</param>
        /// <param name="cLevel">级数.</param>
        /// <param name="maxLevel">最大级数.</param>
        /// <returns>>0：获取成功；
        /// 0：获取失败.</returns>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel) {
            string sPat = "Patient.IDX,Patient.XParent_IDX,Patient.XCreateTime,Patient.XTime,Patient.XReadPrvg,Patient.XWritePrvg,Patient.XCurrent,Patient.XStatus";
            // Every occurrence of $HEADFIELDS is replaced with the column list, so "SELECT
            // $HEADFIELDS FROM Patient WHERE Age > 60" becomes a header query; sQuery must not be
            // null.
            string sz = sQuery.Replace("$HEADFIELDS", sPat);
            GetDBHeadbySql(connStr, sz, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// 通过SQL字串获取概要对象.
        /// </summary>
        /// <param name="myQuery">SQL字串.</param>
        /// <param name="cLevel">级数.</param>
        /// <param name="maxLevel">最大级数.</param>
        /// <returns>>0：获取成功；
        /// 0：获取失败.</returns>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel) {
            // Same chain-building rule as GetDBbySql, but only the first eight columns are read,
            // so the patient data fields keep their earlier or default values.
            MDPatient tp;
            MDPatient tpBefore = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int ii;
            ii = 0;
            while( myReader.Read() ) {
                if( ii==0 )
                    tp = this;
                else
                    tp = new MDPatient();
                ii ++;
                if( tpBefore != null )
                    tpBefore.next = tp;
                if( !myReader.IsDBNull(0)) tp.IDX=myReader.GetInt32(0);
                if( !myReader.IsDBNull(1)) tp.XParent_IDX=myReader.GetInt32(1);
                if( !myReader.IsDBNull(2)) tp.XCreateTime=myReader.GetDateTime(2);
                if( !myReader.IsDBNull(3)) tp.XTime=myReader.GetDateTime(3);
                if( !myReader.IsDBNull(4)) tp.XReadPrvg=myReader.GetInt32(4);
                if( !myReader.IsDBNull(5)) tp.XWritePrvg=myReader.GetInt32(5);
                if( !myReader.IsDBNull(6)) tp.XCurrent=myReader.GetInt32(6);
                // HeaderOnly is added only when the status column is not NULL; with a NULL status
                // the node keeps its previous status without the marker.
                if( !myReader.IsDBNull(7)) tp.XStatus=myReader.GetInt32(7)+(int)RecordStatusEnum.HeaderOnly;
                tpBefore = tp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// 通过SQL字串获取概要对象.
        /// </summary>
        /// <param name="myQuery">SQL字串.</param>
        /// <param name="aList">ArrayList.</param>
        /// <param name="cLevel">级数.</param>
        /// <param name="maxLevel">最大级数.</param>
        /// <returns>>0：获取成功；
        /// 0：获取失败.</returns>
        public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel) {
            // Builds the chain like the overload above and also appends each node, this object
            // included, to aList, so the list and the chain share the same objects; aList is used
            // only when rows come back.
            MDPatient tp;
            MDPatient tpBefore = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int ii;
            ii = 0;
            while( myReader.Read() ) {
                if( ii==0 )
                    tp = this;
                else
                    tp = new MDPatient();
                ii ++;
                if( tpBefore != null )
                    tpBefore.next = tp;
                if( !myReader.IsDBNull(0)) tp.IDX=myReader.GetInt32(0);
                if( !myReader.IsDBNull(1)) tp.XParent_IDX=myReader.GetInt32(1);
                if( !myReader.IsDBNull(2)) tp.XCreateTime=myReader.GetDateTime(2);
                if( !myReader.IsDBNull(3)) tp.XTime=myReader.GetDateTime(3);
                if( !myReader.IsDBNull(4)) tp.XReadPrvg=myReader.GetInt32(4);
                if( !myReader.IsDBNull(5)) tp.XWritePrvg=myReader.GetInt32(5);
                if( !myReader.IsDBNull(6)) tp.XCurrent=myReader.GetInt32(6);
                if( !myReader.IsDBNull(7)) tp.XStatus=myReader.GetInt32(7)+(int)RecordStatusEnum.HeaderOnly;
                aList.Add(tp);
                tpBefore = tp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// 通过SQL字串获取对象.
        /// </summary>
        /// <param name="myQuery">SQL字串.</param>
        /// <param name="aList">ArrayList.</param>
        /// <param name="cLevel">级数.</param>
        /// <param name="maxLevel">最大级数.</param>
        /// <returns>>0：获取成功；
        /// 0：获取失败.</returns>
        public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel) {
            // Full-column counterpart of the list overload: same column positions as GetDBbySql,
            // with every node also added to aList.
            MDPatient tp;
            MDPatient tpBefore = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int ii;
            ii = 0;
            while( myReader.Read() ) {
                if( ii==0 )
                    tp = this;
                else
                    tp = new MDPatient();
                ii ++;
                if( tpBefore != null )
                    tpBefore.next = tp;
                if( !myReader.IsDBNull(0)) tp.IDX=myReader.GetInt32(0);
                if( !myReader.IsDBNull(1)) tp.XParent_IDX=myReader.GetInt32(1);
                if( !myReader.IsDBNull(2)) tp.XCreateTime=myReader.GetDateTime(2);
                if( !myReader.IsDBNull(3)) tp.XTime=myReader.GetDateTime(3);
                if( !myReader.IsDBNull(4)) tp.XReadPrvg=myReader.GetInt32(4);
                if( !myReader.IsDBNull(5)) tp.XWritePrvg=myReader.GetInt32(5);
                if( !myReader.IsDBNull(6)) tp.XCurrent=myReader.GetInt32(6);
                if( !myReader.IsDBNull(7)) tp.XStatus=myReader.GetInt32(7);
                if( !myReader.IsDBNull(8)) tp.ID=myReader.GetInt32(8);
                if( !myReader.IsDBNull(9)) tp.PCase=myReader.GetString(9);
                if( !myReader.IsDBNull(10)) tp.Name=myReader.GetString(10);
                if( !myReader.IsDBNull(11)) tp.Sex=myReader.GetString(11);
                if( !myReader.IsDBNull(12)) tp.BirthDay=myReader.GetString(12);
                if( !myReader.IsDBNull(13)) tp.Age=myReader.GetInt32(13);
                if( !myReader.IsDBNull(14)) tp.Address=myReader.GetString(14);
                if( !myReader.IsDBNull(15)) tp.Phone=myReader.GetString(15);
                if( !myReader.IsDBNull(16)) tp.Note=myReader.GetString(16);
                aList.Add(tp);
                tpBefore = tp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }        
        /// <summary>
        /// 获取最后一个节点.
        /// </summary>
        public MDPatient GetLast() {
            // Follows next until a node with no successor; for a single node it returns this.
            for( MDPatient tp = this; tp != null; tp=tp.next ) {
                if( tp.next == null )
                    return tp;
            }
            return null;
        }
        /// <summary>
        /// 拷贝链表内容.
        /// </summary>
        public int XCopy(MDPatient bp) {
            // A null source returns 0 and leaves this chain untouched; otherwise 1 is returned.
            if( bp == null )
                return 0;
            int ii = 0;
            MDPatient tpBefore = null;
            MDPatient tp;
            MDPatient tpX;
            tp = this;
            tpX = tp;
            // The source's first node is copied into this object and each later one into a new
            // node. IDX is not copied, so this keeps its own number and new nodes have 0, which
            // makes EditDB insert them. With a one-node source this object's existing next is
            // kept.
            for( MDPatient tpXX=bp; tpXX != null; tpXX=tpXX.next ) {
                // Only nodes after the first are created and linked; strings are shared with the
                // source, since they are copied by reference.
                if( ii != 0 ) {
                    tp = new MDPatient();
                    tpBefore.next = tp;
                }
                ii ++;
                tp.XParent_IDX      = tpXX.XParent_IDX;
                tp.XCreateTime      = tpXX.XCreateTime;
                tp.XTime            = tpXX.XTime;
                tp.XReadPrvg        = tpXX.XReadPrvg;
                tp.XWritePrvg       = tpXX.XWritePrvg;
                tp.XCurrent         = tpXX.XCurrent;
                tp.XStatus          = tpXX.XStatus;
                tp.ID               = tpXX.ID;
                tp.PCase            = tpXX.PCase;
                tp.Name             = tpXX.Name;
                tp.Sex              = tpXX.Sex;
                tp.BirthDay         = tpXX.BirthDay;
                tp.Age              = tpXX.Age;
                tp.Address          = tpXX.Address;
                tp.Phone            = tpXX.Phone;
                tp.Note             = tpXX.Note;
                tpBefore = tp;
            }
            return 1;
        }
        #endregion

        #region XMLObject输出方法
        /// <summary>
        /// 将对象转换成字符串.
        /// </summary>
        /// <returns>转换后的字符串.</returns>
        public string ToString(int nind, int iopt){
            // Nodes without a positive IDX return an empty string before the recursion, so such a
            // node hides itself and every node after it.
            string sNote = "";
            if( IDX <= 0 ) 
                return sNote;
            string sBlank = "";
            // nind spaces are put before every line; iopt above 0 adds the bookkeeping fields.
            for(int ii=0; ii<nind; ii++) sBlank += " ";
            sNote += sBlank+"*IDX: "+IDX.ToString()+"\r\n";
            if( iopt > 0) {
                sNote += sBlank+"XParent_IDX: "+XParent_IDX.ToString()+"\r\n";
                // The nullable DateTime is written with the current culture's format; null times
                // are skipped.
                if( XCreateTime != null)
                    sNote += sBlank+"XCreateTime: "+XCreateTime+"\r\n";
                if( XTime != null)
                    sNote += sBlank+"XTime: "+XTime+"\r\n";
                sNote += sBlank+"XReadPrvg: "+XReadPrvg.ToString()+"\r\n";
                sNote += sBlank+"XWritePrvg: "+XWritePrvg.ToString()+"\r\n";
                sNote += sBlank+"XCurrent: "+XCurrent.ToString()+"\r\n";
                sNote += sBlank+"XStatus: "+XStatus.ToString()+"\r\n";
            }
            // Null strings print as an empty value after the label, so null and empty look the
            // same here.
            sNote += sBlank+"ID: "+ID.ToString()+"\r\n";
            sNote += sBlank+"PCase: "+PCase+"\r\n";
            sNote += sBlank+"Name: "+Name+"\r\n";
            sNote += sBlank+"Sex: "+Sex+"\r\n";
            sNote += sBlank+"BirthDay: "+BirthDay+"\r\n";
            sNote += sBlank+"Age: "+Age.ToString()+"\r\n";
            sNote += sBlank+"Address: "+Address+"\r\n";
            sNote += sBlank+"Phone: "+Phone+"\r\n";
            sNote += sBlank+"Note: "+Note+"\r\n";
            // Nodes are separated by an extra line break, and the recursion depth grows with the
            // chain length.
            if(next != null)
                sNote += "\r\n"+next.ToString(nind, iopt);
            return sNote;
        }
        /// <summary>
        /// 将对象转换成HTML.
        /// </summary>
        /// <returns>转换后的字符串.</returns>
        public string ToHTML(int nind){
            // Same stop rule as ToString: a node without a positive IDX ends the output there.
            string sNote = "";
            if( IDX <= 0 ) 
                return sNote;
            string sBlank = "";
            // Indentation uses &nbsp; entities, since plain spaces would collapse in HTML.
            for(int ii=0; ii<nind; ii++) sBlank += "&nbsp;";
            // The number is written as a link with the "MDPatient:" scheme followed by IDX, which
            // the receiving page has to resolve.
            sNote += "<P class=\"MsoNormal\"><span>"+sBlank+"<b>*Patient: </b></span><a href=\"MDPatient:" + IDX.ToString()+"\">"+IDX.ToString()+"</a></P>";
            sNote += "<P class=\"MsoNormal\"><span>"+sBlank+"&nbsp;&nbsp;<b>ID: </b>"+ID.ToString()+"</span></P>";
            // String fields are HTML-encoded; ID and Age are integers and are written directly.
            sNote += "<P class=\"MsoNormal\"><span>"+sBlank+"&nbsp;&nbsp;<b>PCase: </b>"+System.Net.WebUtility.HtmlEncode(PCase)+"</span></P>";
            sNote += "<P class=\"MsoNormal\"><span>"+sBlank+"&nbsp;&nbsp;<b>Name: </b>"+System.Net.WebUtility.HtmlEncode(Name)+"</span></P>";
            sNote += "<P class=\"MsoNormal\"><span>"+sBlank+"&nbsp;&nbsp;<b>Sex: </b>"+System.Net.WebUtility.HtmlEncode(Sex)+"</span></P>";
            sNote += "<P class=\"MsoNormal\"><span>"+sBlank+"&nbsp;&nbsp;<b>BirthDay: </b>"+System.Net.WebUtility.HtmlEncode(BirthDay)+"</span></P>";
            sNote += "<P class=\"MsoNormal\"><span>"+sBlank+"&nbsp;&nbsp;<b>Age: </b>"+Age.ToString()+"</span></P>";
            sNote += "<P class=\"MsoNormal\"><span>"+sBlank+"&nbsp;&nbsp;<b>Address: </b>"+System.Net.WebUtility.HtmlEncode(Address)+"</span></P>";
            sNote += "<P class=\"MsoNormal\"><span>"+sBlank+"&nbsp;&nbsp;<b>Phone: </b>"+System.Net.WebUtility.HtmlEncode(Phone)+"</span></P>";
            sNote += "<P class=\"MsoNormal\"><span>"+sBlank+"&nbsp;&nbsp;<b>Note: </b>"+System.Net.WebUtility.HtmlEncode(Note)+"</span></P>";
            // Following nodes are appended with no separator between them.
            if(next != null)
                sNote += next.ToHTML(nind);
            return sNote;
        }
        /// <summary>
        /// 将对象转换成前插TAG字符串.
        /// </summary>
        /// <returns>转换后的字符串.</returns>
        public string ToTagString(int nind){
            // Same stop rule as ToString: output ends at the first node without a positive IDX.
            string sNote = "";
            if( IDX <= 0 ) 
                return sNote;
            string sBlank = "";
            for(int ii=0; ii<nind; ii++) sBlank += " ";
            // The header line carries IDX twice; for IDX 42 it reads
            // "*Patient:<<42@MDPatient:42>>". Field lines are indented two more spaces than the
            // header.
            sNote += sBlank+"*Patient:"+"<<"+IDX.ToString()+"@MDPatient:"+IDX.ToString()+">>"+"\r\n";
            sNote += sBlank+"  ID: "+ID.ToString()+"\r\n";
            sNote += sBlank+"  PCase: "+PCase+"\r\n";
            sNote += sBlank+"  Name: "+Name+"\r\n";
            sNote += sBlank+"  Sex: "+Sex+"\r\n";
            sNote += sBlank+"  BirthDay: "+BirthDay+"\r\n";
            sNote += sBlank+"  Age: "+Age.ToString()+"\r\n";
            sNote += sBlank+"  Address: "+Address+"\r\n";
            sNote += sBlank+"  Phone: "+Phone+"\r\n";
            sNote += sBlank+"  Note: "+Note+"\r\n";
            // Nodes follow each other with no blank line, and the text is not escaped.
            if(next != null)
                sNote += next.ToTagString(nind);
            return sNote;
        }
        #endregion
        #endregion
	}
}
