/*
 * Holds one PrescribeOldArticle record (the Originated and OldArticle text fields plus shared
 * record-keeping columns) as a node in a singly linked chain joined through next, and moves that
 * chain between memory, SQL Server and text. AddDB, EditDB and DeleteDB walk from this node along
 * next through stored procedures, opening one connection per node, while CopyDB works on a single
 * IDX. Readers run a SELECT whose first row fills this object and whose later rows are appended as
 * new nodes. Header readers fill only the record-keeping columns and flag the status, whereas full
 * readers also fill the text fields. The ToXML, ToString, ToHTML and ToTagString renderers, XCopy,
 * GetLast and ResetLink all start from this node and follow next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;



namespace Com.Torvilio.Prescribe
{
	/// <summary>
	/// PBPrescribeOldArticle 
	/// 生成论文实体模型
	/// </summary>


	[Serializable()]
	public class PBPrescribeOldArticle
	{




		#region 属性
		/// <summary>
		/// PrescribeOldArticle
		/// </summary>
		public PBPrescribePrescrip aParent = null;

		/// <summary>
		/// IDX
		/// </summary>
		public int IDX;
		/// <summary>
		/// XSource_IDX
		/// </summary>
		public int XSource_IDX;
		/// <summary>
		/// XParent_IDX
		/// </summary>
		public int XParent_IDX;
		/// <summary>
		/// XParent_TBL
		/// </summary>
		public string XParent_TBL;
		/// <summary>
		/// XParent_OBJ
		/// </summary>
		public string XParent_OBJ;
		/// <summary>
		/// XCreateTime
		/// </summary>
		public DateTime? XCreateTime;
		/// <summary>
		/// XTime
		/// </summary>
		public DateTime? XTime;
		/// <summary>
		/// XOwner
		/// </summary>
		public string XOwner;
		/// <summary>
		/// XReadPrvg
		/// </summary>
		public int XReadPrvg;
		/// <summary>
		/// XWritePrvg
		/// </summary>
		public int XWritePrvg;
		/// <summary>
		/// XCurrent
		/// </summary>
		public int XCurrent;
		/// <summary>
		/// XStatus
		/// </summary>
		public int XStatus;
		/// <summary>
		/// Originated
		/// </summary>
		public string OaOriginated;
		/// <summary>
		/// OldArticle
		/// </summary>
		public string OaOldArticle;
		#endregion

		#region 链表

		/// <summary>
		/// 链表下一个对象
		/// </summary>
		public PBPrescribeOldArticle next;

		#endregion

		/// <summary>
		/// 对象内所有link数据根据cwtLink, ReLink'new'重置指向
		/// </summary>
		/// <param name="aList">重置用链表</param>
		public void ResetLink(List<SubjectXX> aList)
		{
		
			//loop
			for (PBPrescribeOldArticle cp1 = this; cp1 != null; cp1 = cp1.next)
			{
				
				//link,use old
				Helper.RemoveLink(ref cp1.OaOriginated);
				// Each string field is passed by ref so the Helper calls can replace it in place;
				// RemoveLink runs before SetLink on the same field, and the pair repeats for
				// OaOldArticle on every node from this one to the end of the chain.
				Helper.SetLink(ref cp1.OaOriginated, aList);
				
				//link,use old
				Helper.RemoveLink(ref cp1.OaOldArticle);
				Helper.SetLink(ref cp1.OaOldArticle, aList);
				
			}
		}

		#region Constructor



		/// <summary>
		/// 初始化信息
		/// </summary>
		public PBPrescribeOldArticle()
		{
			
			// DateTime.Now is read twice, so XCreateTime and XTime can differ by a few ticks on a
			// fresh object; these defaults also survive on any field a reader finds NULL, because
			// the readers assign only non-NULL columns.
			this.XCreateTime = DateTime.Now;
			this.XTime = DateTime.Now;
			// Owner, privileges and the current flag are copied from the MDGVar globals at
			// construction time, so an object keeps the values in force when it was built even if
			// those globals change later.
			this.XOwner=MDGVar.CurrentUserID;
			this.XReadPrvg = MDGVar.ReadPrivilege;
			this.XWritePrvg = MDGVar.WritePrivilege;
			this.XCurrent = (int)MDGVar.XCurrent.Current;
			// New objects start as active records; the header readers later add
			// RecordStatusEnum.HeaderOnly on top of the stored status.
			this.XStatus = (int)RecordStatusEnum.Actived;

		}
		/// <summary>
		/// Re-applies exactly the constructor defaults, so a reused object can be reset to the
		/// current time, user, privileges and active status; IDX, the parent fields, the text
		/// fields and next are left as they are.
		/// </summary>
		public void Init()
		{
			
			this.XCreateTime = DateTime.Now;
			this.XTime = DateTime.Now;
			this.XOwner=MDGVar.CurrentUserID;
			this.XReadPrvg = MDGVar.ReadPrivilege;
			this.XWritePrvg = MDGVar.WritePrivilege;
			this.XCurrent = (int)MDGVar.XCurrent.Current;
			this.XStatus = (int)RecordStatusEnum.Actived;

		}

		#endregion Constructor
		#region 数据读取

		/// <summary>
		/// Loads the parent record into aParent by creating a new PBPrescribePrescrip and calling
		/// its GetDB with the same level arguments; when XParent_IDX is zero or less nothing is
		/// read and aParent keeps its previous value, which may be null.
		/// </summary>
		public void GetParentData(string connStr,int cLevel,int maxLevel)
		{
			if (this.XParent_IDX <= 0)
				return;

			aParent = new PBPrescribePrescrip();
			aParent.GetDB(connStr, this.XParent_IDX,cLevel, maxLevel);
		}


		/// <summary>
		/// Returns the parent's display text through PBPrescribePrescrip.GetDisplayStr without
		/// keeping the parent object, or an empty string when XParent_IDX is zero or less; unlike
		/// GetParentData it never touches aParent.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if (this.XParent_IDX <= 0)
				return "";

			PBPrescribePrescrip p = new PBPrescribePrescrip();
			return p.GetDisplayStr(connStr, this.XParent_IDX);
		}

		#endregion
		#region 数据导出
	

		/// <summary>
		/// 输出PBPrescribeOldArticle为XML文本
		/// </summary>
		/// <param name="iOne">==1单体或链表,==0本对象和链表</param>
		/// <param name="sTag">外部标记，=""无外部标记</param>
		/// <param name="iHead">==1完整数据,==0链接数据</param>
		/// <returns>XML文本</returns>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			// The text is built in this order: optional outer tag, the object element, one
			// self-closing top element holding every value as an attribute, then the rest of the
			// chain when iOne is 0, then the closing outer tag. Example: sTag "List", IDX 5, iHead
			// 0 and both text fields null give "<List> <PBPrescribeOldArticle>
			// <PBPrescribeOldArticletop IDX='5' /></PBPrescribeOldArticle> </List> ".
			string xmlStr = "";

			//外部标记
			if (sTag != "" && sTag != null)
			{
				xmlStr += "<" + sTag + "> ";
			}

			//输出对象和非延迟属性
			xmlStr += "<PBPrescribeOldArticle> ";

			//top属性和链接属性
			xmlStr += "<PBPrescribeOldArticletop ";
			xmlStr += "IDX='" + IDX.ToString() + "' ";

			// With iHead 0 only IDX and the two text fields are written; iHead above 0 adds the
			// record-keeping columns. Those values go in without escaping, and the nullable times
			// are formatted by DateTime.ToString using the current culture.
			if (iHead > 0)
			{
				xmlStr += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				xmlStr += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				xmlStr += "XParent_TBL='" + XParent_TBL + "' ";
				xmlStr += "XParent_OBJ='" + XParent_OBJ + "' ";
				if(XCreateTime != null)
					xmlStr += "XCreateTime='" + XCreateTime.ToString() + "' ";
				if(XTime != null)
					xmlStr += "XTime='" + XTime.ToString() + "' ";
				if(XOwner != null)
					xmlStr += "XOwner='" + XOwner + "' ";
				xmlStr += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				xmlStr += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				xmlStr += "XCurrent='" + XCurrent.ToString() + "' ";
				xmlStr += "XStatus='" + XStatus.ToString() + "' ";

			}

			// Only the two text fields pass through SecurityElement.Escape, which turns characters
			// such as ' and < into entities so the single-quoted attribute stays well formed; a
			// null field omits its attribute entirely, while an empty string writes Originated=''.
			if(OaOriginated != null)
				xmlStr += "Originated='" + System.Security.SecurityElement.Escape(OaOriginated) + "' ";
			if(OaOldArticle != null)
				xmlStr += "OldArticle='" + System.Security.SecurityElement.Escape(OaOldArticle) + "' ";



			// The chain recursion after this element passes an empty tag, so sTag wraps the whole
			// chain once rather than each node; any iOne other than 0 writes this node only.
			xmlStr += "/>";

			//子对象
			xmlStr += "</PBPrescribeOldArticle> ";

			//链表
			if (iOne == 0 && next != null)
				xmlStr += " " + next.ToXML(iOne, "", iHead);

		

			//外部标记
			if (sTag != "" && sTag != null)
			{
				xmlStr += "</" + sTag + "> ";
			}

			return xmlStr;

		}
		#endregion

		#region 数据库交互

		/// <summary>
		/// 增加PBPrescribeOldArticle对象到数据库表PrescribeOldArticle
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="fChild">是否增加子对象</param>
		/// <param name="fCheckName">是否检查重复的空间名字 true=false</param>
		/// <returns>新增记录的IDX，负值表示操作异常</returns>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			// Inserts each node from this one along next and returns the first positive IDX the
			// procedure reports, or 0 if none does. Example: a three-node chain whose procedure
			// calls return 41, 42 and 43 ends with those IDX values on the nodes and returns 41.
			int idx = 0;			//指向新增记录的IDX
			int a = 0;				//指向第一个IDX，作为本次函数值返回
			string every = "";		//标记当前动作

			//loop
			for (PBPrescribeOldArticle cp1 = this; cp1 != null; cp1 = cp1.next)
			{


				//fetch parent
				cp1.XParent_IDX=XParent_IDX;

				//根据vcDBt初始化cnn和cmd,保证cmd连接已经打开的cnn
				SqlConnection cnn = new SqlConnection(connStr);
				// Just before this, every node is given the head's XParent_IDX, so the whole chain
				// is stored under one parent whatever the later nodes held.
				SqlCommand cmd = new SqlCommand("PrescribeOldArticleAdd", cnn);
				cmd.CommandType = CommandType.StoredProcedure;


				SqlParameter retX;				//本函数的返回值，返回新纪录的ID
				// The procedure's RETURN value is read back as the new row's IDX; it has to be
				// registered as a ReturnValue parameter and is available only after
				// ExecuteNonQuery has run.
				retX = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				retX.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(retX);




				// Empty or null parent table and object names default to the prescription parent
				// names, and the defaults are written back onto the node itself, so these two are
				// never sent as DBNull.
				if (string.IsNullOrEmpty(cp1.XParent_TBL)) cp1.XParent_TBL = "PrescribePrescrip";
				if (string.IsNullOrEmpty(cp1.XParent_OBJ)) cp1.XParent_OBJ = "PBPrescribePrescrip";




				// Parameters mirror the object's columns one to one; int fields are always sent as
				// they are, while each reference or nullable field sends DBNull.Value when null,
				// because ADO.NET treats a null parameter Value as no value rather than SQL NULL.
				SqlParameter parXSource_IDX;
				parXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				parXSource_IDX.Value = cp1.XSource_IDX;
				cmd.Parameters.Add(parXSource_IDX);

				SqlParameter parXParent_IDX;
				parXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parXParent_IDX.Value = cp1.XParent_IDX;
				cmd.Parameters.Add(parXParent_IDX);

				SqlParameter parXParent_TBL;
				parXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (cp1.XParent_TBL == null) parXParent_TBL.Value = System.DBNull.Value;
				else parXParent_TBL.Value = cp1.XParent_TBL;
				cmd.Parameters.Add(parXParent_TBL);

				SqlParameter parXParent_OBJ;
				parXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (cp1.XParent_OBJ == null) parXParent_OBJ.Value = System.DBNull.Value;
				else parXParent_OBJ.Value = cp1.XParent_OBJ;
				cmd.Parameters.Add(parXParent_OBJ);

				SqlParameter parXCreateTime;
				parXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (cp1.XCreateTime == null) parXCreateTime.Value = System.DBNull.Value;
				else parXCreateTime.Value = cp1.XCreateTime;
				cmd.Parameters.Add(parXCreateTime);

				SqlParameter parXTime;
				parXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (cp1.XTime == null) parXTime.Value = System.DBNull.Value;
				else parXTime.Value = cp1.XTime;
				cmd.Parameters.Add(parXTime);

				SqlParameter parXOwner;
				parXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (cp1.XOwner == null) parXOwner.Value = System.DBNull.Value;
				else parXOwner.Value = cp1.XOwner;
				cmd.Parameters.Add(parXOwner);

				SqlParameter parXReadPrvg;
				parXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				parXReadPrvg.Value = cp1.XReadPrvg;
				cmd.Parameters.Add(parXReadPrvg);

				SqlParameter parXWritePrvg;
				parXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				parXWritePrvg.Value = cp1.XWritePrvg;
				cmd.Parameters.Add(parXWritePrvg);

				SqlParameter parXCurrent;
				parXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				parXCurrent.Value = cp1.XCurrent;
				cmd.Parameters.Add(parXCurrent);

				SqlParameter parXStatus;
				parXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				parXStatus.Value = cp1.XStatus;
				cmd.Parameters.Add(parXStatus);


				SqlParameter parOriginated;
				// Originated is declared NVarChar(512) while OldArticle uses NText with no size
				// for long text; SqlParameter truncates an input value longer than the Size set on
				// it.
				parOriginated = new SqlParameter("@Originated", SqlDbType.NVarChar, 512);
				if (cp1.OaOriginated == null) parOriginated.Value = System.DBNull.Value;
				else parOriginated.Value = cp1.OaOriginated;
				cmd.Parameters.Add(parOriginated);

				SqlParameter parOldArticle;
				parOldArticle = new SqlParameter("@OldArticle", SqlDbType.NText);
				if (cp1.OaOldArticle == null) parOldArticle.Value = System.DBNull.Value;
				else parOldArticle.Value = cp1.OaOldArticle;
				cmd.Parameters.Add(parOldArticle);



				// The connection is opened only once all parameters are set and closed right after
				// execution; if ExecuteNonQuery throws, the exception leaves the method and the
				// remaining nodes are not saved.
				cnn.Open();
				cmd.ExecuteNonQuery();
				cnn.Close();

				// The returned value overwrites the node's IDX; EditDB and DeleteDB later treat an
				// IDX above 0 as an existing row.
				a = (int)retX.Value;
				cp1.IDX = a;	//use a
				//增加属性对象


				//增加子对象
				if (fChild)
				{
				}
				//只获取第一个数值
				if (idx <= 0)
					idx = a;
			}

			//返回
			return idx;
		}


		/// <summary>
		/// 复制PBPrescribeOldArticle对象到数据库表PrescribeOldArticle
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="iIDX">源对象IDX</param>
		/// <param name="iCurrent">iCurrent==1作为当前对象，==0不作为当前对象</param>
		/// <param name="iStatus">iStatus==1正式，==2草稿，==3过去</param>
		/// <returns>新增记录的IDX，负值表示操作异常</returns>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{

			// Asks PrescribeOldArticleCopy to duplicate row iIDX with the given XCurrent and
			// XStatus and returns the procedure's RETURN value; a non-positive iIDX returns 0
			// without touching the database. This object's own fields, IDX included, are neither
			// read nor changed.
			if (iIDX <= 0) return 0;

			//根据vcDBt初始化cnn和cmd,保证cmd连接已经打开的cnn
			SqlConnection cnn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand("PrescribeOldArticleCopy", cnn);
			cmd.CommandType = CommandType.StoredProcedure;


			SqlParameter retX;				//本函数的返回值，返回新纪录的ID
			retX = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			retX.Direction = ParameterDirection.ReturnValue;
			cmd.Parameters.Add(retX);

			SqlParameter parX1;				//S IDX
			parX1 = new SqlParameter("@IDX", SqlDbType.Int, 4);
			parX1.Value = iIDX;
			cmd.Parameters.Add(parX1);

			SqlParameter parX2;				//S XCurrent
			parX2 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			parX2.Value = iCurrent;
			cmd.Parameters.Add(parX2);

			SqlParameter parX3;				//S XStatus
			parX3 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			parX3.Value = iStatus;
			cmd.Parameters.Add(parX3);

			cnn.Open();
			cmd.ExecuteNonQuery();
			int idx = (int)retX.Value;

			cnn.Close();
			return idx;
		}


		/// <summary>
		/// 根据特征字符串查找对象，仅连接，未取得子对象
		/// </summary>
		/// <param name="sOrigin"></param>
		/// <param name="sArticle"></param>
		/// <param name="connStr">数据库连接字符串</param>
		/// <returns >0如果找到ok</returns>
		public int FindByName(string connStr, string sOrigin,string sArticle,int iParent)
		{
			// Looks up a current (XCurrent = 1) row under parent iParent whose Originated and
			// OldArticle both equal the arguments and returns its IDX, or 0 when none matches.
			// OldArticle is cast to NVARCHAR(MAX) because SQL Server does not allow = on ntext
			// columns.
			string myQuery = "SELECT IDX from [PrescribeOldArticle] where XCurrent = 1 AND XParent_IDX=@XParent_IDX AND [Originated] = @Originated AND CAST([OldArticle] AS NVARCHAR(MAX)) = @OldArticle";

			int idx = 0;
			SqlConnection userCon = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, userCon);

			SqlParameter parXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
			parXParent_IDX.Value = iParent;
			myCommand.Parameters.Add(parXParent_IDX);

			SqlParameter parOriginated = new SqlParameter("@Originated", SqlDbType.NVarChar, 512);
			// Null arguments become empty strings, so a null field matches only rows storing an
			// empty string; rows storing NULL never match, since NULL = '' is not true in SQL.
			parOriginated.Value = sOrigin ?? "";
			myCommand.Parameters.Add(parOriginated);

			// Size -1 declares NVarChar(max), so the full article text is compared without
			// truncation.
			SqlParameter parOldArticle = new SqlParameter("@OldArticle", SqlDbType.NVarChar, -1);
			parOldArticle.Value = sArticle ?? "";
			myCommand.Parameters.Add(parOldArticle);

			userCon.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			// Only the first row is read; with several matching rows the one returned is whichever
			// the server yields first, as the query has no ORDER BY.
			if (myReader.Read() && !myReader.IsDBNull(0))
				idx = myReader.GetInt32(0);
			myReader.Close();
			userCon.Close();

			return idx;

		}

		
		/// <summary>
		/// 编辑PBPrescribeOldArticle对象到数据库表PrescribeOldArticle
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="fChild">是否增加子对象</param>
		/// <param name="fCheckName">是否检查重复的空间名字 true=false</param>
 		/// <returns>0成功</returns>
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			// Saves each node from this one along next, calling PrescribeOldArticleEdit when the
			// node's IDX is above 0 and PrescribeOldArticleAdd otherwise, and returns the first
			// positive RETURN value. With fCheckName true the node's IDX is first replaced by
			// FindByName's result, so a node matching an existing current row under the same
			// parent edits that row, and a node with no match is inserted even if it had an IDX
			// before.
			PBPrescribeOldArticle bp = this;
			int a = 0;				//指向第一个IDX，作为本次函数值返回
			int idx = 0;
			string every = "";		//标记当前动作

			//loop
			for (PBPrescribeOldArticle cp1 = this; cp1 != null; cp1 = cp1.next)
			{

				//fetch parent
				cp1.XParent_IDX=XParent_IDX;

				//检查重名,从属上级&！!!后级，有重复的，同时保留上级定位问题，top应有父子slave的名称属性
				if (fCheckName)
					cp1.IDX=FindByName(connStr, cp1.OaOriginated,cp1.OaOldArticle,cp1.XParent_IDX);

				//根据vcDBt初始化cnn和cmd,保证cmd连接已经打开的cnn
				SqlConnection userCon = new SqlConnection(connStr);
				SqlConnection cnn = new SqlConnection(connStr);

				// The procedure name is chosen per node and kept in every, so after the loop it
				// names the last node's action. Example: with fCheckName true and a node whose
				// texts match current row 57, IDX becomes 57 and Edit is called with @IDX 57; with
				// no match IDX becomes 0 and Add runs.
				every = "PrescribeOldArticleAdd";
				if (cp1.IDX > 0) every = "PrescribeOldArticleEdit";

				SqlCommand cmd = new SqlCommand(every, cnn);
				cmd.CommandType = CommandType.StoredProcedure;


				SqlParameter retX;				//本函数的返回值，返回新纪录的ID
				retX = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				retX.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(retX);


				if (string.IsNullOrEmpty(cp1.XParent_TBL)) cp1.XParent_TBL = "PrescribePrescrip";
				if (string.IsNullOrEmpty(cp1.XParent_OBJ)) cp1.XParent_OBJ = "PBPrescribePrescrip";


				SqlParameter parXSource_IDX;
				parXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				parXSource_IDX.Value = cp1.XSource_IDX;
				cmd.Parameters.Add(parXSource_IDX);

				SqlParameter parXParent_IDX;
				parXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parXParent_IDX.Value = cp1.XParent_IDX;
				cmd.Parameters.Add(parXParent_IDX);

				SqlParameter parXParent_TBL;
				parXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (cp1.XParent_TBL == null) parXParent_TBL.Value = System.DBNull.Value;
				else parXParent_TBL.Value = cp1.XParent_TBL;
				cmd.Parameters.Add(parXParent_TBL);

				SqlParameter parXParent_OBJ;
				parXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (cp1.XParent_OBJ == null) parXParent_OBJ.Value = System.DBNull.Value;
				else parXParent_OBJ.Value = cp1.XParent_OBJ;
				cmd.Parameters.Add(parXParent_OBJ);

				SqlParameter parXCreateTime;
				parXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (cp1.XCreateTime == null) parXCreateTime.Value = System.DBNull.Value;
				else parXCreateTime.Value = cp1.XCreateTime;
				cmd.Parameters.Add(parXCreateTime);

				SqlParameter parXTime;
				parXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (cp1.XTime == null) parXTime.Value = System.DBNull.Value;
				else parXTime.Value = cp1.XTime;
				cmd.Parameters.Add(parXTime);

				SqlParameter parXOwner;
				parXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (cp1.XOwner == null) parXOwner.Value = System.DBNull.Value;
				else parXOwner.Value = cp1.XOwner;
				cmd.Parameters.Add(parXOwner);

				SqlParameter parXReadPrvg;
				parXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				parXReadPrvg.Value = cp1.XReadPrvg;
				cmd.Parameters.Add(parXReadPrvg);

				SqlParameter parXWritePrvg;
				parXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				parXWritePrvg.Value = cp1.XWritePrvg;
				cmd.Parameters.Add(parXWritePrvg);

				SqlParameter parXCurrent;
				parXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				parXCurrent.Value = cp1.XCurrent;
				cmd.Parameters.Add(parXCurrent);

				SqlParameter parXStatus;
				parXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				parXStatus.Value = cp1.XStatus;
				cmd.Parameters.Add(parXStatus);


				SqlParameter parOriginated;
				parOriginated = new SqlParameter("@Originated", SqlDbType.NVarChar, 512);
				if (cp1.OaOriginated == null) parOriginated.Value = System.DBNull.Value;
				else parOriginated.Value = cp1.OaOriginated;
				cmd.Parameters.Add(parOriginated);

				SqlParameter parOldArticle;
				parOldArticle = new SqlParameter("@OldArticle", SqlDbType.NText);
				if (cp1.OaOldArticle == null) parOldArticle.Value = System.DBNull.Value;
				else parOldArticle.Value = cp1.OaOldArticle;
				cmd.Parameters.Add(parOldArticle);




				//处理现有对象变更
				if (cp1.IDX > 0)
				{
			
					// @IDX is added only for the Edit procedure; the Add call receives the same
					// column parameters without it.
					SqlParameter parIDX;
					parIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
					parIDX.Value = cp1.IDX;
					cmd.Parameters.Add(parIDX);
	
				}

			

				cnn.Open();
				cmd.ExecuteNonQuery();
				cnn.Close();

				// In both cases the node's IDX is then replaced by the RETURN value, so after an
				// Edit it holds whatever that procedure returns rather than the IDX it was called
				// with.
				a = (int)retX.Value;

				//增加子对象
				if (fChild)
				{
				}
				//获取第一个数值
				if (idx <= 0)
					idx = a;
				cp1.IDX = a;
			}
			// Writes one console line per call, not per node, showing the last procedure name,
			// this head node's Originated and the returned first IDX.
			Console.WriteLine("PBPrescribeOldArticle {0} {1}   => {2}",every, OaOriginated,idx);
			//返回
			return idx;
		}

		/// <summary>
		/// 删除PBPrescribeOldArticle对象到数据库表PrescribeOldArticle
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="fChild">是否增加子对象</param>
 		/// <returns>0成功</returns>
		public int DeleteDB(string connStr,bool fChild)
		{

			//loop
			for (PBPrescribeOldArticle cp1 = this; cp1 != null; cp1 = cp1.next)
			{


			//增加子对象
			if (fChild)
			{
				//删除子对象
			}

			//是否存在!
			if (cp1.IDX <= 0)
				return 0;

			//根据vcDBt初始化cnn和cmd,保证cmd连接已经打开的cnn
			SqlConnection cnn = new SqlConnection(connStr);
			// Nodes are deleted in chain order through PrescribeOldArticleDelete by IDX. The walk
			// stops at the first node whose IDX is 0 or less and returns 0, so nodes after it are
			// not deleted; 1 is returned only when every node had an IDX and its call completed.
			SqlCommand cmd = new SqlCommand("PrescribeOldArticleDelete", cnn);
			cmd.CommandType = CommandType.StoredProcedure;


			SqlParameter retX;				//本函数的返回值，返回新纪录的ID
			retX = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			retX.Direction = ParameterDirection.ReturnValue;
			cmd.Parameters.Add(retX);


			SqlParameter parIDX;
			parIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			parIDX.Value = cp1.IDX;
			cmd.Parameters.Add(parIDX);
				

			cnn.Open();
			cmd.ExecuteNonQuery();
			cnn.Close();
			}

			//返回
			return 1;
		}
		#endregion



		/// <summary>
		/// 取得对象显示字符串
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="iID">iID==IDX值</param>
		/// <returns>显示字符串</returns>
		public string GetDisplayStr(string connStr, int iID)
		{
			// Builds the display text from the IDX followed by " : " and each non-NULL text field
			// of the current row. Example: iID 7 with Originated "A" and a NULL OldArticle gives
			// "7 : A"; if no current row has that IDX the result is just "7".
			string sLink = iID.ToString()??"";
			// iID is an int, so concatenating it into the SQL text yields only digits.
			string mySql = "SELECT Originated,OldArticle FROM PrescribeOldArticle WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection userCon = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(mySql, userCon);

			userCon.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			while (myReader.Read())
			{
				if (!myReader.IsDBNull(0)) sLink=sLink+" : "+myReader.GetString(0);
				if (!myReader.IsDBNull(1)) sLink = sLink + " : " + myReader.GetString(1);

			}
			myReader.Close();
			userCon.Close();

			return sLink;
		}


		/// <summary>
		/// 从数据库读取一个对象
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="iID">iID==IDX</param>
		/// <param name="cLevel">当前层序号，=0顶层</param>
		/// <param name="maxLevel">最大继续层数，=-1全部</param>
		/// <returns>1成功</returns>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
		
			// Reads the row by IDX with no XCurrent filter, so non-current rows are returned too;
			// the filling is done by GetDBbySql, which leaves this object unchanged when no row
			// exists.
			string myQuery = "SELECT * FROM PrescribeOldArticle WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}

		/// <summary>
		/// 重新从数据库取得链表
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="iID">iID==IDX</param>
		/// <param name="cLevel">当前层序号，=0顶层</param>
		/// <param name="maxLevel">最大继续层数，=-1全部</param>
		/// <returns>1成功</returns>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery;

			// Returns row iID plus its siblings, meaning every row sharing its XParent_IDX, with
			// iID excluded from the second part so it is not listed twice; siblings are not
			// filtered by XCurrent. Example: IDX 10 under parent 3, with rows 11 and 12 also under
			// parent 3, yields rows 10, 11 and 12, which GetDBbySql turns into a three-node chain
			// starting at this object.
			myQuery = "SELECT * FROM PrescribeOldArticle WHERE IDX=" + iID.ToString()
				+ " UNION ALL SELECT * FROM PrescribeOldArticle WHERE XPARENT_IDX IN "
				+ " (SELECT XPARENT_IDX FROM PrescribeOldArticle WHERE IDX=" + iID.ToString() + ") AND IDX != "
				+ iID.ToString();

			GetDBbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}


		/// <summary>
		/// 从属索引，取得子对象链表
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="iIDX">iIDX父对象</param>
		/// <param name="cLevel">当前层序号，=0顶层</param>
		/// <param name="maxLevel">最大继续层数，=-1全部</param>
		/// <returns>1成功</returns>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{

			string myQuery;
			// Only current rows under parent iPar are loaded, in whatever order the server returns
			// them.
			myQuery = "SELECT * from PrescribeOldArticle where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

			GetDBbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}


		/// <summary>
		/// 从数据库读取一个对象链表
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="myQuery">myQuery==SELECT * FROM</param>
		/// <param name="cLevel">当前层序号，=0顶层</param>
		/// <param name="maxLevel">最大继续层数，=-1全部</param>
		/// <returns>1成功</returns>
		public int GetDBbySql(string connStr, string myQuery,int cLevel, int maxLevel)
		{



			// cp2 trails one step behind cp1 so each newly filled node can be appended to the
			// previous one's next.
			PBPrescribeOldArticle cp1;
			PBPrescribeOldArticle cp2 = null;

			SqlConnection userCon = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, userCon);

			userCon.Open();
			// The first row fills this object itself and each further row gets a new node, so
			// callers keep their reference to the chain head. Columns are read by position 0 to
			// 13, which requires SELECT * to return the table's columns in exactly the order of
			// the assignments below; a column of another type at a position makes its typed Get
			// call throw.
			SqlDataReader myReader = myCommand.ExecuteReader();
			int k = 0;
			while (myReader.Read())
			{
				if (k == 0) cp1 = this;
				else cp1 = new PBPrescribeOldArticle();
				k++;
				if (cp2 != null) { cp2.next = cp1; }

				// Only non-NULL columns are assigned, so a NULL keeps the earlier value: whatever
				// this object held before, or the constructor defaults such as current time and
				// user on new nodes.
				if (!myReader.IsDBNull(0)) { cp1.IDX = myReader.GetInt32(0); }
				if (!myReader.IsDBNull(1)) { cp1.XSource_IDX = myReader.GetInt32(1); }
				if (!myReader.IsDBNull(2)) { cp1.XParent_IDX = myReader.GetInt32(2); }
				if (!myReader.IsDBNull(3)) { cp1.XParent_TBL = myReader.GetString(3); }
				if (!myReader.IsDBNull(4)) { cp1.XParent_OBJ = myReader.GetString(4); }
				if (!myReader.IsDBNull(5)) { cp1.XCreateTime = myReader.GetDateTime(5); }
				if (!myReader.IsDBNull(6)) { cp1.XTime = myReader.GetDateTime(6); }
				if (!myReader.IsDBNull(7)) { cp1.XOwner = myReader.GetString(7); }
				if (!myReader.IsDBNull(8)) { cp1.XReadPrvg = myReader.GetInt32(8); }
				if (!myReader.IsDBNull(9)) { cp1.XWritePrvg = myReader.GetInt32(9); }
				if (!myReader.IsDBNull(10)) { cp1.XCurrent = myReader.GetInt32(10); }
				if (!myReader.IsDBNull(11)) { cp1.XStatus = myReader.GetInt32(11); }
				if (!myReader.IsDBNull(12)) { cp1.OaOriginated = myReader.GetString(12); }
				if (!myReader.IsDBNull(13)) { cp1.OaOldArticle = myReader.GetString(13); }
				cp2 = cp1;
			}
			myReader.Close();
			userCon.Close();


			return 1;
		}

		#region 数据头读写

		/// <summary>
		/// Returns the twelve record-keeping columns, table-qualified, in the order GetDBHeadbySql
		/// reads them, for callers composing their own header queries.
		/// </summary>
		public string GetDBHeadFields()
		{
			return "PrescribeOldArticle.IDX,PrescribeOldArticle.XSource_IDX,PrescribeOldArticle.XParent_IDX,PrescribeOldArticle.XParent_TBL,PrescribeOldArticle.XParent_OBJ,PrescribeOldArticle.XCreateTime,PrescribeOldArticle.XTime,PrescribeOldArticle.XOwner,PrescribeOldArticle.XReadPrvg,PrescribeOldArticle.XWritePrvg,PrescribeOldArticle.XCurrent,PrescribeOldArticle.XStatus";
		}



		/// <summary>
		/// 从数据库读取一个对象头信息
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="iID">iID==IDX值或IDX值.Release值</param>
		/// <param name="cLevel">当前层序号，=0顶层</param>
		/// <param name="maxLevel">最大继续层数，=-1全部</param>
		/// <returns>1成功</returns>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{

			// Reads only the header columns of row iID, so OaOriginated and OaOldArticle keep
			// their current values.
			string myQuery = "SELECT PrescribeOldArticle.IDX,PrescribeOldArticle.XSource_IDX,PrescribeOldArticle.XParent_IDX,PrescribeOldArticle.XParent_TBL,PrescribeOldArticle.XParent_OBJ,PrescribeOldArticle.XCreateTime,PrescribeOldArticle.XTime,PrescribeOldArticle.XOwner,PrescribeOldArticle.XReadPrvg,PrescribeOldArticle.XWritePrvg,PrescribeOldArticle.XCurrent,PrescribeOldArticle.XStatus FROM PrescribeOldArticle WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);



			return 1;
		}


		/// <summary>
		/// 从属索引，取得子对象链表
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="iIDX">iIDX父对象</param>
		/// <param name="cLevel">当前层序号，=0顶层</param>
		/// <param name="maxLevel">最大继续层数，=-1全部</param>
		/// <returns>1成功</returns>
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{

			string myQuery;
			// Same selection as GetDBbyPar, but with header columns only.
			myQuery = "SELECT PrescribeOldArticle.IDX,PrescribeOldArticle.XSource_IDX,PrescribeOldArticle.XParent_IDX,PrescribeOldArticle.XParent_TBL,PrescribeOldArticle.XParent_OBJ,PrescribeOldArticle.XCreateTime,PrescribeOldArticle.XTime,PrescribeOldArticle.XOwner,PrescribeOldArticle.XReadPrvg,PrescribeOldArticle.XWritePrvg,PrescribeOldArticle.XCurrent,PrescribeOldArticle.XStatus from PrescribeOldArticle where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}
		/// <summary>
		/// 从属索引，取得子对象链表
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="sFilter">iIDX父对象</param>
		/// <param name="cLevel">当前层序号，=0顶层</param>
		/// <param name="maxLevel">最大继续层数，=-1全部</param>
		/// <returns>1成功</returns>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{

			string myQuery;
			myQuery = "SELECT PrescribeOldArticle.IDX,PrescribeOldArticle.XSource_IDX,PrescribeOldArticle.XParent_IDX,PrescribeOldArticle.XParent_TBL,PrescribeOldArticle.XParent_OBJ,PrescribeOldArticle.XCreateTime,PrescribeOldArticle.XTime,PrescribeOldArticle.XOwner,PrescribeOldArticle.XReadPrvg,PrescribeOldArticle.XWritePrvg,PrescribeOldArticle.XCurrent,PrescribeOldArticle.XStatus from PrescribeOldArticle ";
		
				// sFilter is appended as written right after the table name, so it must bring its
				// own WHERE, and the XCurrent condition is joined with AND. Example: " WHERE
				// XParent_IDX = 5" gives "... from PrescribeOldArticle  WHERE XParent_IDX = 5 AND
				// PrescribeOldArticle.XCurrent = 1"; an empty or null filter gives a plain WHERE
				// on XCurrent.
				if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND PrescribeOldArticle.XCurrent = 1";
				else myQuery = myQuery + " WHERE PrescribeOldArticle.XCurrent = 1";

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}
		/// <summary>
		/// 从属索引，取得子对象链表
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="sFilter">iIDX父对象</param>
		/// <param name="cLevel">当前层序号，=0顶层</param>
		/// <param name="maxLevel">最大继续层数，=-1全部</param>
		/// <returns>1成功</returns>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax,int cLevel, int maxLevel)
		{


			string myQuery = "SELECT ";
			// DISTINCT and TOP n are inserted in that order after SELECT, the order T-SQL
			// requires; nMax of 0 or less means no row limit.
			if (IsDistinct)
				myQuery = myQuery + " DISTINCT";
			if (nMax > 0)
				myQuery = myQuery + " TOP " + nMax.ToString();

			// The base text already ends in WHERE XCurrent = 1, so here sFilter must start with
			// AND. Example: " AND XParent_IDX = 5" gives "... WHERE XCurrent = 1  AND XParent_IDX
			// = 5 AND PrescribeOldArticle.XCurrent = 1".
			myQuery = myQuery + " PrescribeOldArticle.IDX,PrescribeOldArticle.XSource_IDX,PrescribeOldArticle.XParent_IDX,PrescribeOldArticle.XParent_TBL,PrescribeOldArticle.XParent_OBJ,PrescribeOldArticle.XCreateTime,PrescribeOldArticle.XTime,PrescribeOldArticle.XOwner,PrescribeOldArticle.XReadPrvg,PrescribeOldArticle.XWritePrvg,PrescribeOldArticle.XCurrent,PrescribeOldArticle.XStatus from PrescribeOldArticle WHERE XCurrent = 1 ";

				if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND PrescribeOldArticle.XCurrent = 1";
				else myQuery = myQuery + " AND PrescribeOldArticle.XCurrent = 1";

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}

		/// <summary>
		/// 从属SQL的字段列表，取得子对象链表
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="iIDX">iIDX父对象</param>
		/// <param name="cLevel">当前层序号，=0顶层</param>
		/// <param name="maxLevel">最大继续层数，=-1全部</param>
		/// <returns>1成功</returns>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{


			// Each $HEADFIELDS placeholder in sQuery is replaced with the header column list, so a
			// caller can write joins and conditions while the selected columns stay in the order
			// GetDBHeadbySql reads; a null sQuery throws at Replace.
			string myQuery = sQuery.Replace("$HEADFIELDS", "PrescribeOldArticle.IDX,PrescribeOldArticle.XSource_IDX,PrescribeOldArticle.XParent_IDX,PrescribeOldArticle.XParent_TBL,PrescribeOldArticle.XParent_OBJ,PrescribeOldArticle.XCreateTime,PrescribeOldArticle.XTime,PrescribeOldArticle.XOwner,PrescribeOldArticle.XReadPrvg,PrescribeOldArticle.XWritePrvg,PrescribeOldArticle.XCurrent,PrescribeOldArticle.XStatus");

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}

		/// <summary>
		/// 从数据库读取一个对象链表头信息
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="myQuery">myQuery==SELECT * FROM</param>
		/// <param name="cLevel">当前层序号，=0顶层</param>
		/// <param name="maxLevel">最大继续层数，=-1全部</param>
		/// <returns>1成功</returns>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			// Same chain building as GetDBbySql but reading positions 0 to 11 only, so the query
			// must select the header columns in GetDBHeadFields order.
			PBPrescribeOldArticle cp1;
			PBPrescribeOldArticle cp2 = null;

			SqlConnection userCon = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, userCon);

			userCon.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int k = 0;
			while (myReader.Read())
			{
				if (k == 0) cp1 = this; else cp1 = new PBPrescribeOldArticle();

				k++;
				if (cp2 != null) { cp2.next = cp1; }

				if (!myReader.IsDBNull(0)) { cp1.IDX = myReader.GetInt32(0); }
				if (!myReader.IsDBNull(1)) { cp1.XSource_IDX = myReader.GetInt32(1); }
				if (!myReader.IsDBNull(2)) { cp1.XParent_IDX = myReader.GetInt32(2); }
				if (!myReader.IsDBNull(3)) { cp1.XParent_TBL = myReader.GetString(3); }
				if (!myReader.IsDBNull(4)) { cp1.XParent_OBJ = myReader.GetString(4); }
				if (!myReader.IsDBNull(5)) { cp1.XCreateTime = myReader.GetDateTime(5); }
				if (!myReader.IsDBNull(6)) { cp1.XTime = myReader.GetDateTime(6); }
				if (!myReader.IsDBNull(7)) { cp1.XOwner = myReader.GetString(7); }
				if (!myReader.IsDBNull(8)) { cp1.XReadPrvg = myReader.GetInt32(8); }
				if (!myReader.IsDBNull(9)) { cp1.XWritePrvg = myReader.GetInt32(9); }
				if (!myReader.IsDBNull(10)) { cp1.XCurrent = myReader.GetInt32(10); }
				// RecordStatusEnum.HeaderOnly is added to the stored status to show the object was
				// loaded without its text fields; EditDB sends XStatus as it stands, so saving
				// such an object writes that summed value.
				if (!myReader.IsDBNull(11)) { cp1.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly; }
				cp2 = cp1;
			}
			myReader.Close();
			userCon.Close();




			return 1;
		}

		/// <summary>
		/// Works like the other GetDBHeadbySql and also adds every filled node, this object first,
		/// to aList in read order, so the list and the chain hold the same objects.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
		{
			PBPrescribeOldArticle cp1;
			PBPrescribeOldArticle cp2 = null;

			SqlConnection userCon = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, userCon);

			userCon.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int k = 0;
			while (myReader.Read())
			{
				if (k == 0) cp1 = this; else cp1 = new PBPrescribeOldArticle();

				k++;
				if (cp2 != null) { cp2.next = cp1; }

				if (!myReader.IsDBNull(0)) { cp1.IDX = myReader.GetInt32(0); }
				if (!myReader.IsDBNull(1)) { cp1.XSource_IDX = myReader.GetInt32(1); }
				if (!myReader.IsDBNull(2)) { cp1.XParent_IDX = myReader.GetInt32(2); }
				if (!myReader.IsDBNull(3)) { cp1.XParent_TBL = myReader.GetString(3); }
				if (!myReader.IsDBNull(4)) { cp1.XParent_OBJ = myReader.GetString(4); }
				if (!myReader.IsDBNull(5)) { cp1.XCreateTime = myReader.GetDateTime(5); }
				if (!myReader.IsDBNull(6)) { cp1.XTime = myReader.GetDateTime(6); }
				if (!myReader.IsDBNull(7)) { cp1.XOwner = myReader.GetString(7); }
				if (!myReader.IsDBNull(8)) { cp1.XReadPrvg = myReader.GetInt32(8); }
				if (!myReader.IsDBNull(9)) { cp1.XWritePrvg = myReader.GetInt32(9); }
				if (!myReader.IsDBNull(10)) { cp1.XCurrent = myReader.GetInt32(10); }
				if (!myReader.IsDBNull(11)) { cp1.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly; }
				aList.Add(cp1);
				cp2 = cp1;
			}
			myReader.Close();
			userCon.Close();



			return 1;
		}
		#endregion

		/// <summary>
		/// 从数据库读取一个对象链表
		/// </summary>
		/// <param name="connStr">数据库连接字符串</param>
		/// <param name="myQuery">myQuery==SELECT * FROM</param>
		/// <param name="cLevel">当前层序号，=0顶层</param>
		/// <param name="maxLevel">最大继续层数，=-1全部</param>
		/// <returns>1成功</returns>
		public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
		{
			// Full-column counterpart of the list-filling header reader: positions 0 to 13 are
			// read, the stored status is kept as is, and each node, this object included, is
			// appended to aList.
			PBPrescribeOldArticle cp1;
			PBPrescribeOldArticle cp2 = null;

			SqlConnection userCon = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, userCon);

			userCon.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int k = 0;
			while (myReader.Read())
			{
				if (k == 0) cp1 = this; else cp1 = new PBPrescribeOldArticle();

				k++;
				if (cp2 != null) { cp2.next = cp1; }

				if (!myReader.IsDBNull(0)) { cp1.IDX = myReader.GetInt32(0); }
				if (!myReader.IsDBNull(1)) { cp1.XSource_IDX = myReader.GetInt32(1); }
				if (!myReader.IsDBNull(2)) { cp1.XParent_IDX = myReader.GetInt32(2); }
				if (!myReader.IsDBNull(3)) { cp1.XParent_TBL = myReader.GetString(3); }
				if (!myReader.IsDBNull(4)) { cp1.XParent_OBJ = myReader.GetString(4); }
				if (!myReader.IsDBNull(5)) { cp1.XCreateTime = myReader.GetDateTime(5); }
				if (!myReader.IsDBNull(6)) { cp1.XTime = myReader.GetDateTime(6); }
				if (!myReader.IsDBNull(7)) { cp1.XOwner = myReader.GetString(7); }
				if (!myReader.IsDBNull(8)) { cp1.XReadPrvg = myReader.GetInt32(8); }
				if (!myReader.IsDBNull(9)) { cp1.XWritePrvg = myReader.GetInt32(9); }
				if (!myReader.IsDBNull(10)) { cp1.XCurrent = myReader.GetInt32(10); }
				if (!myReader.IsDBNull(11)) { cp1.XStatus = myReader.GetInt32(11); }
				if (!myReader.IsDBNull(12)) { cp1.OaOriginated = myReader.GetString(12); }
				if (!myReader.IsDBNull(13)) { cp1.OaOldArticle = myReader.GetString(13); }
				aList.Add(cp1);
				cp2 = cp1;
			}
			myReader.Close();
			userCon.Close();




			return 1;
		}




		/// <summary>
		/// 取得链表单向的最后一个对象
		/// </summary>
		public PBPrescribeOldArticle GetLast()
		{
			// Walks next from this node and returns the first node whose next is null, that is the
			// tail; a lone object returns itself.
			for (PBPrescribeOldArticle cp1 = this; cp1 != null; cp1 = cp1.next)
			{
				if (cp1.next == null)
					return cp1;
			}
			return null;
		}

		/// <summary>
		/// Copies the values of chain bp into this object's chain: the first source node into this
		/// object, each later one into a new node appended after the previous copy. IDX is not
		/// copied, so this object keeps its own IDX and new nodes start at 0, which AddDB and
		/// EditDB treat as not yet stored; aParent is not copied either. Returns 0 for a null bp,
		/// otherwise 1.
		/// </summary>
		public int XCopy(PBPrescribeOldArticle bp)
		{
			if (bp == null) return 0;

			int k = 0;
			PBPrescribeOldArticle cp1 = null;
			PBPrescribeOldArticle cp2 = null;


			cp1 = this;
			cp2 = cp1;
			for (PBPrescribeOldArticle cp3 = bp; cp3 != null; cp3 = cp3.next)
			{
				// From the second source node on, cp2.next is overwritten, so nodes this object
				// was previously linked to are dropped; with a one-node source this object's
				// existing next is kept.
				if (k != 0) { cp1 = new PBPrescribeOldArticle(); cp2.next = cp1; }
				k++;

				cp1.XSource_IDX = cp3.XSource_IDX;
				cp1.XParent_IDX = cp3.XParent_IDX;
				cp1.XParent_TBL = cp3.XParent_TBL;
				cp1.XParent_OBJ = cp3.XParent_OBJ;
				cp1.XCreateTime = cp3.XCreateTime;
				cp1.XTime = cp3.XTime;
				cp1.XOwner = cp3.XOwner;
				cp1.XReadPrvg = cp3.XReadPrvg;
				cp1.XWritePrvg = cp3.XWritePrvg;
				cp1.XCurrent = cp3.XCurrent;
				cp1.XStatus = cp3.XStatus;

				cp1.OaOriginated = cp3.OaOriginated;
				cp1.OaOldArticle = cp3.OaOldArticle;
				cp2 = cp1;

			}
			return 1;
		}

		#region 对象输出


		/// <summary>
		/// 输出描述string
		/// </summary>
		/// <returns>输出描述string</returns>
		public string ToString(int nind, int iopt)
		{

			// Returns an empty string for a node with IDX 0 or less, and since the chain is
			// followed only from a printed node, nothing after such a node is printed either.
			String S = "";
			if (IDX <= 0) return S;

			String a="";
			// Indent is nind spaces. Example: nind 2, iopt 0, IDX 5, Originated "A" and OldArticle
			// "B" give the lines "  *IDX: 5", "  Originated: A" and "  OldArticle: B", each ending
			// in CRLF.
			for (int j = 0; j < nind; j++)
				a = a + " ";

			S = S + a + "*IDX: " + IDX.ToString() + "\r\n";
			// iopt above 0 adds the record-keeping columns between the IDX line and the text
			// fields.
			if (iopt > 0)
			{
				S = S + a + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				S = S + a + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				S = S + a + "XParent_TBL: " + XParent_TBL + "\r\n";
				S = S + a + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null) S = S + a + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if (XTime != null) S = S + a + "XTime: " + XTime.ToString() + "\r\n";
				if (XOwner != null) S = S + a + "XOwner: " + XOwner + "\r\n";
				S = S + a + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				S = S + a + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				S = S + a + "XCurrent: " + XCurrent.ToString() + "\r\n";
				S = S + a + "XStatus: " + XStatus.ToString() + "\r\n";

			}

			S = S + a + "Originated: " + OaOriginated + "\r\n";
			S = S + a + "OldArticle: " + OaOldArticle + "\r\n";


			// Each following node is printed with the same indent after an extra CRLF, so nodes
			// are separated by a blank line.
			if (next != null)
				S = S + "\r\n" + next.ToString(nind, iopt);

			return S;
		}


		/// <summary>
		/// 输出带连接的描述HTML字符
		/// </summary>
		/// <returns>输出带连接的描述HTML字符</returns>
		public string ToHTML(int nind)
		{

			String S = "";
			// A node with IDX 0 or less yields no HTML and ends the output of the rest of the
			// chain.
			if (IDX <= 0) return S;

			String a="";
			// Indent uses one &nbsp; per level, since plain spaces would collapse in HTML.
			for (int j = 0; j < nind; j++)
				a = a + "&nbsp;";

			// The IDX is rendered as a link whose href is, for IDX 5, PBPrescribeOldArticle:5; the
			// text fields are HTML-encoded so characters such as < show as text instead of markup.
			S = S + "<P class=\"MsoNormal\"><span>" + a + "<b>*PrescribeOldArticle: </b></span><a href=\"PBPrescribeOldArticle:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			S = S + "<P class=\"MsoNormal\"><span>" + a + "&nbsp;&nbsp;<b>Originated: </b>" + System.Net.WebUtility.HtmlEncode(OaOriginated) + "</span></P>";
			S = S + "<P class=\"MsoNormal\"><span>" + a + "&nbsp;&nbsp;<b>OldArticle: </b>" + System.Net.WebUtility.HtmlEncode(OaOldArticle) + "</span></P>";

			if (next != null)
				S += next.ToHTML(nind);


			return S;
		}

		/// <summary>
		/// 输出文本字符
		/// </summary>
		/// <returns>输出文本字符</returns>
		public string ToTagString(int nind)
		{

			String S = "";
			// As in ToString, an IDX of 0 or less ends the output here.
			if (IDX <= 0) return S;

			String a="";
			for (int j = 0; j < nind; j++)
				a = a + " ";

			// Example: IDX 5 with nind 0 gives the line
			// *PrescribeOldArticle:<<5@PBPrescribeOldArticle:5>> followed by the two field lines
			// indented two more spaces; the rest of the chain follows with no blank line between
			// nodes.
			S = S + a + "*PrescribeOldArticle:<<" + IDX.ToString() + "@PBPrescribeOldArticle:" + IDX.ToString() + ">>\r\n";
			S = S + a + "  Originated: " + OaOriginated + "\r\n";
			S = S + a + "  OldArticle: " + OaOldArticle + "\r\n";


			if (next != null)
				S += next.ToTagString(nind);

			return S;
		}
		#endregion
	}

}
