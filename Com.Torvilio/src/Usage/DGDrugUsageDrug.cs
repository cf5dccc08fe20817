/*
 * Maps one row of the DrugUsageDrug table to an object, and links further rows through the next
 * field into a singly linked chain that every load, save and render method walks from the node it
 * is called on. Loaders build a SQL string and pass it to GetDBbySql or GetDBHeadbySql. These fill
 * this instance from the first row and append a new node for each later row; the head variants
 * read only the first thirteen columns and mark XStatus with HeaderOnly. AddDB, EditDB and
 * DeleteDB call one stored procedure per node, each on a new connection, and AddDB and EditDB
 * write the returned ID back into that node. ToXML, ToString, ToHTML and ToTagString render the
 * chain recursively. GetParentData and GetParentStr reach the owning DGDrugUsageClass record
 * through XParent_IDX.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace Com.Torvilio.Usage
{

	/// <summary>
	/// Because next and aParent are ordinary fields, serializing a node also serializes every later
	/// node of its chain and any parent already loaded into aParent.
	/// </summary>
	[Serializable]
	public class DGDrugUsageDrug
	{
		/// <summary>
		/// Table key. Zero or less means the record is not stored: AddDB and EditDB set it from the
		/// procedure's return value, DeleteDB stops at such a node, and the text renderers return
		/// an empty string for it.
		/// </summary>
		public int IDX;
		public int XSource_IDX;                              // 資料來源 (Source)
		public int XParent_IDX;                              // 上層單元 (Parent)
		/// <summary>
		/// XParent_TBL and XParent_OBJ are overwritten with fixed names by AddDB and EditDB just
		/// before each save, so values a caller sets here are not what reaches the database.
		/// </summary>
		public string XParent_TBL;                           // 上層來源表 (Parent Source Table)
		public string XParent_OBJ;                           // 上層來源物件 (Parent Source Object)
		public DateTime? XCreateTime;                        // 建立時間
		public DateTime? XTime;                              // 最近修改時間
		public string XOwner;                                // 所有者名稱 (Owner)
		public int XReadPrvg;                                // 瀏覽權限 (Read Privilege)
		public int XWritePrvg;                               // 修改權限 (Write Privilege)
		/// <summary>
		/// The name and parent lookups and GetDBbyPar only see rows whose XCurrent is 1; GetDB and
		/// GetDBHead by IDX do not filter on it.
		/// </summary>
		public int XCurrent;                                 // 狀態
		/// <summary>
		/// Head loads store the column value plus HeaderOnly here, and EditDB sends whatever this
		/// field holds, including that added amount.
		/// </summary>
		public int XStatus;                                  // 校對狀態

		/// <summary>
		/// Exact-match key for FindByName and FindByDgName and the text shown by GetDisplayStr;
		/// sent as NVarChar of size 128.
		/// </summary>
		public string DgName;                                // 活躍物
		public string DgChar;                                // 活躍物特徵
		public string DgOrgan;                               // 標靶器官
		public string DgWork;                                // 表徵功能
		public string DgUseAmount;                           // 用量建議
		public string DgUseWarning;                          // 用藥警示
		public string DgUseExperience;                       // 用藥經驗
		public string DgUseAlias;                            // 同類成分
		/// <summary>
		/// Stored as NText, so its parameter has no declared size.
		/// </summary>
		public string DgOldBook;
		public string DgPictureFile;                         // 代表圖
		public string DgVideoFile;                           // 代表影片
		/// <summary>
		/// Following record in the chain, or null at the end; loaders link rows in reader order,
		/// and XCopy builds a chain shaped like its source.
		/// </summary>
		public DGDrugUsageDrug next;


		/// <summary>
		/// Walks the chain from this node and, for each node, passes DgUseWarning, DgUseExperience
		/// and DgUseAlias by ref to the helper, so the helper can replace each string in the node
		/// itself; the other text fields are not touched.
		/// </summary>
		public void ResetLink(List<Com.Torvilio.XHelper.SubjectXX> aList)
        {
			for (DGDrugUsageDrug current = this; current != null; current = current.next)
            {
				// On each field RemoveLink runs before SetLink on the same ref, so SetLink works
				// on the string RemoveLink left behind.
				Com.Torvilio.XHelper.Helper.RemoveLink(ref current.DgUseWarning);
				Com.Torvilio.XHelper.Helper.SetLink(ref current.DgUseWarning, aList);
				Com.Torvilio.XHelper.Helper.RemoveLink(ref current.DgUseExperience);
				Com.Torvilio.XHelper.Helper.SetLink(ref current.DgUseExperience, aList);
				Com.Torvilio.XHelper.Helper.RemoveLink(ref current.DgUseAlias);
				Com.Torvilio.XHelper.Helper.SetLink(ref current.DgUseAlias, aList);
			}
		}

		/// <summary>
		/// Stays null until GetParentData finds XParent_IDX &gt; 0; it then holds a new
		/// DGDrugUsageClass loaded through that class's GetDB.
		/// </summary>
		public Com.Torvilio.Usage.DGDrugUsageClass aParent = null;
		/// <summary>
		/// Stamps a fresh node with the local time, the owner and privileges from the MDGVar
		/// statics, the Current value and Actived status. Loaders only overwrite these when the
		/// column is not NULL, so a loaded node keeps these stamps for NULL columns.
		/// </summary>
		public DGDrugUsageDrug()
		{
			// DateTime.Now is read twice, so XCreateTime and XTime can differ by a few ticks.
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Repeats the constructor's stamps on this node only; IDX, parent fields, Dg fields and
		/// next are left as they are.
		/// </summary>
		public void Init()
		{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Only a positive XParent_IDX loads a parent, using the same cLevel and maxLevel;
		/// otherwise aParent keeps its previous value. Later nodes in the chain are not visited.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			if (XParent_IDX > 0)
			{
				aParent = new Com.Torvilio.Usage.DGDrugUsageClass();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}

		/// <summary>
		/// The local named XParent_OBJ hides the field of the same name, so the field is not
		/// changed. The method returns an empty string when there is no parent.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if (XParent_IDX > 0)
			{
				Com.Torvilio.Usage.DGDrugUsageClass XParent_OBJ = new Com.Torvilio.Usage.DGDrugUsageClass();
				return XParent_OBJ.GetDisplayStr(connStr, XParent_IDX);
			}
			return "";
		}

		/// <summary>
		/// With iOne 0 the rest of the chain is appended recursively, and iHead &gt; 0 adds the
		/// audit attributes. Example: IDX 5, DgName "A&amp;B", sTag "list", iOne 1, iHead 0 gives
		/// "&lt;list&gt; &lt;DGDrugUsageDrug&gt; &lt;DGDrugUsageDrugtop IDX='5'
		/// DgName='A&amp;amp;B' /&gt;&lt;/DGDrugUsageDrug&gt; &lt;/list&gt; ".
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			//iOne: single instance (true), with child (false)
			string retStr = "";
			// A null or empty sTag gives no wrapper element.
			if ((sTag != "") && (sTag != null))
			{
				retStr += "<" + sTag + "> ";
			}

			retStr += "<DGDrugUsageDrug> ";
			retStr += "<DGDrugUsageDrugtop ";
			retStr += "IDX='" + IDX.ToString() + "' ";
			// The times go through DateTime.ToString, so their text follows the current culture.
			// XParent_TBL and XParent_OBJ are written even when null, which gives empty
			// attributes.
			if (iHead > 0)
			{
				retStr += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				retStr += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				retStr += "XParent_TBL='" + XParent_TBL + "' ";
				retStr += "XParent_OBJ='" + XParent_OBJ + "' ";
				if (XCreateTime != null) retStr += "XCreateTime='" + XCreateTime.ToString() + "' ";
				if (XTime != null) retStr += "XTime='" + XTime.ToString() + "' ";
				if (XOwner != null) retStr += "XOwner='" + XOwner + "' ";
				retStr += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				retStr += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				retStr += "XCurrent='" + XCurrent.ToString() + "' ";
				retStr += "XStatus='" + XStatus.ToString() + "' ";
			}
			// A null Dg field is left out entirely, while an empty string still gives an empty
			// attribute such as DgName=''; SecurityElement.Escape turns &, <, >, quotes and
			// apostrophes into entities so the single-quoted attribute stays well formed.
			if (DgName != null) retStr += "DgName='" + System.Security.SecurityElement.Escape(DgName) + "' ";
			if (DgChar != null) retStr += "DgChar='" + System.Security.SecurityElement.Escape(DgChar) + "' ";
			if (DgOrgan != null) retStr += "DgOrgan='" + System.Security.SecurityElement.Escape(DgOrgan) + "' ";
			if (DgWork != null) retStr += "DgWork='" + System.Security.SecurityElement.Escape(DgWork) + "' ";
			if (DgUseAmount != null) retStr += "DgUseAmount='" + System.Security.SecurityElement.Escape(DgUseAmount) + "' ";
			if (DgUseWarning != null) retStr += "DgUseWarning='" + System.Security.SecurityElement.Escape(DgUseWarning) + "' ";
			if (DgUseExperience != null) retStr += "DgUseExperience='" + System.Security.SecurityElement.Escape(DgUseExperience) + "' ";
			if (DgUseAlias != null) retStr += "DgUseAlias='" + System.Security.SecurityElement.Escape(DgUseAlias) + "' ";
			if (DgOldBook != null) retStr += "DgOldBook='" + System.Security.SecurityElement.Escape(DgOldBook) + "' ";
			if (DgPictureFile != null) retStr += "DgPictureFile='" + System.Security.SecurityElement.Escape(DgPictureFile) + "' ";
			if (DgVideoFile != null) retStr += "DgVideoFile='" + System.Security.SecurityElement.Escape(DgVideoFile) + "' ";
			retStr += "/>";
			retStr += "</DGDrugUsageDrug> ";
			// Later nodes get an empty tag, so the wrapper surrounds the whole chain once. The
			// recursion depth equals the chain length.
			if ((iOne == 0) && (next != null)) retStr += " " + next.ToXML(iOne, "", iHead);

			if ((sTag != "") && (sTag != null))
			{
				retStr += "</" + sTag + "> ";
			}
			return retStr;
		}

		/// <summary>
		/// Inserts every node from this one onward through DrugUsageDrugAdd and returns the first
		/// positive new ID. Example: a head with XParent_IDX 7 followed by two nodes, with the
		/// procedure returning 101, 102 and 103, leaves IDX 101, 102 and 103, gives every node
		/// XParent_IDX 7, and returns 101.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int retVal = 0;
			int iFirstID = 0;
			SqlCommand myComm;
			SqlParameter pp1, pp2, pp3, pp4, pp5, pp6, pp7, pp8, pp9, pp10;
			SqlParameter pp11, pp12, pp13, pp14, pp15, pp16, pp17, pp18, pp19, pp20;
			SqlParameter pp21, pp22, pp23;
			DGDrugUsageDrug current = this;
			// The head's parent is captured once, so every node in the chain is saved under it and
			// its own XParent_IDX is replaced.
			int iParent = XParent_IDX;
			while (current != null)
			{
				current.XParent_IDX = iParent;
				// Each node gets its own connection and runs outside any shared transaction, so if
				// a later node throws, the earlier nodes are already inserted and carry their new
				// IDX.
				SqlConnection myConnection = new SqlConnection(connStr);
				myComm = new SqlCommand("DrugUsageDrugAdd", myConnection);
				myComm.CommandType = CommandType.StoredProcedure;
				// A ReturnValue-direction parameter receives the integer the procedure RETURNs,
				// whatever the parameter's name; it is read after execution as the new IDX.
				pp1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				pp1.Direction = ParameterDirection.ReturnValue;
				myComm.Parameters.Add(pp1);

				current.XParent_TBL = "DrugUsageClass";
				current.XParent_OBJ = "DGDrugUsageClass";

				pp2 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				pp2.Value = current.XSource_IDX;
				myComm.Parameters.Add(pp2);
				pp3 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				pp3.Value = current.XParent_IDX;
				myComm.Parameters.Add(pp3);
				// An SqlParameter whose Value is null counts as not supplied, so each null field
				// is mapped to DBNull.Value to send SQL NULL.
				pp4 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (current.XParent_TBL == null) pp4.Value = System.DBNull.Value;
				else pp4.Value = current.XParent_TBL;
				myComm.Parameters.Add(pp4);
				pp5 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (current.XParent_OBJ == null) pp5.Value = System.DBNull.Value;
				else pp5.Value = current.XParent_OBJ;
				myComm.Parameters.Add(pp5);
				pp6 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (current.XCreateTime == null) pp6.Value = System.DBNull.Value;
				else pp6.Value = current.XCreateTime;
				myComm.Parameters.Add(pp6);
				pp7 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (current.XTime == null) pp7.Value = System.DBNull.Value;
				else pp7.Value = current.XTime;
				myComm.Parameters.Add(pp7);
				pp8 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (current.XOwner == null) pp8.Value = System.DBNull.Value;
				else pp8.Value = current.XOwner;
				myComm.Parameters.Add(pp8);
				pp9 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				pp9.Value = current.XReadPrvg;
				myComm.Parameters.Add(pp9);
				pp10 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				pp10.Value = current.XWritePrvg;
				myComm.Parameters.Add(pp10);
				pp11 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				pp11.Value = current.XCurrent;
				myComm.Parameters.Add(pp11);
				pp12 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				pp12.Value = current.XStatus;
				myComm.Parameters.Add(pp12);
				// Declared sizes are 64 for the parent and owner text, 128 for DgName, 512 for
				// most Dg text and 1024 for the file paths. A longer string is cut to the declared
				// size when it is sent.
				pp13 = new SqlParameter("@DgName", SqlDbType.NVarChar, 128);
				if (current.DgName == null) pp13.Value = System.DBNull.Value;
				else pp13.Value = current.DgName;
				myComm.Parameters.Add(pp13);
				pp14 = new SqlParameter("@DgChar", SqlDbType.NVarChar, 512);
				if (current.DgChar == null) pp14.Value = System.DBNull.Value;
				else pp14.Value = current.DgChar;
				myComm.Parameters.Add(pp14);
				pp15 = new SqlParameter("@DgOrgan", SqlDbType.NVarChar, 512);
				if (current.DgOrgan == null) pp15.Value = System.DBNull.Value;
				else pp15.Value = current.DgOrgan;
				myComm.Parameters.Add(pp15);
				pp16 = new SqlParameter("@DgWork", SqlDbType.NVarChar, 512);
				if (current.DgWork == null) pp16.Value = System.DBNull.Value;
				else pp16.Value = current.DgWork;
				myComm.Parameters.Add(pp16);
				pp17 = new SqlParameter("@DgUseAmount", SqlDbType.NVarChar, 512);
				if (current.DgUseAmount == null) pp17.Value = System.DBNull.Value;
				else pp17.Value = current.DgUseAmount;
				myComm.Parameters.Add(pp17);
				// The NText parameters are given no size, so their length follows the value.
				pp18 = new SqlParameter("@DgUseWarning", SqlDbType.NText);
				if (current.DgUseWarning == null) pp18.Value = System.DBNull.Value;
				else pp18.Value = current.DgUseWarning;
				myComm.Parameters.Add(pp18);
				pp19 = new SqlParameter("@DgUseExperience", SqlDbType.NText);
				if (current.DgUseExperience == null) pp19.Value = System.DBNull.Value;
				else pp19.Value = current.DgUseExperience;
				myComm.Parameters.Add(pp19);
				pp20 = new SqlParameter("@DgUseAlias", SqlDbType.NVarChar, 512);
				if (current.DgUseAlias == null) pp20.Value = System.DBNull.Value;
				else pp20.Value = current.DgUseAlias;
				myComm.Parameters.Add(pp20);
				pp21 = new SqlParameter("@DgOldBook", SqlDbType.NText);
				if (current.DgOldBook == null) pp21.Value = System.DBNull.Value;
				else pp21.Value = current.DgOldBook;
				myComm.Parameters.Add(pp21);
				pp22 = new SqlParameter("@DgPictureFile", SqlDbType.NVarChar, 1024);
				if (current.DgPictureFile == null) pp22.Value = System.DBNull.Value;
				else pp22.Value = current.DgPictureFile;
				myComm.Parameters.Add(pp22);
				pp23 = new SqlParameter("@DgVideoFile", SqlDbType.NVarChar, 1024);
				if (current.DgVideoFile == null) pp23.Value = System.DBNull.Value;
				else pp23.Value = current.DgVideoFile;
				myComm.Parameters.Add(pp23);
				myConnection.Open();
				myComm.ExecuteNonQuery();
				myConnection.Close();
				// The cast expects the procedure to RETURN an int, which becomes this node's IDX.
				retVal = (int)pp1.Value;
				current.IDX = retVal;
				// Only the first positive ID is kept, so a head that gets 0 back makes a later
				// node's ID the result.
				if (iFirstID <= 0) iFirstID = retVal;
				current = current.next;
			}
			return iFirstID;
		}

		/// <summary>
		/// Returns 0 without touching the database when iIDX &lt;= 0. Otherwise it returns the
		/// RETURN value of DrugUsageDrugCopy called with the given IDX, XCurrent and XStatus. This
		/// node and its chain are not read or changed.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if (iIDX <= 0) return 0;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myComm = new SqlCommand("DrugUsageDrugCopy", myConnection);
			myComm.CommandType = CommandType.StoredProcedure;
			SqlParameter pp1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			pp1.Direction = ParameterDirection.ReturnValue;
			myComm.Parameters.Add(pp1);
			SqlParameter pp2 = new SqlParameter("@IDX", SqlDbType.Int, 4);
			pp2.Value = iIDX;
			myComm.Parameters.Add(pp2);
			SqlParameter pp3 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			pp3.Value = iCurrent;
			myComm.Parameters.Add(pp3);
			SqlParameter pp4 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			pp4.Value = iStatus;
			myComm.Parameters.Add(pp4);
			myConnection.Open();
			myComm.ExecuteNonQuery();
			int retVal = (int)pp1.Value;
			myConnection.Close();
			return retVal;
		}

		/// <summary>
		/// Returns the IDX of a current row under parent iParent whose DgName and DgChar both match
		/// exactly, or 0 when none does, because the temporary node starts with IDX 0. If several
		/// rows match, the first one the reader returns wins.
		/// </summary>
		public int FindByName(string connStr, string sName, string sContent, int iParent)
		{
			// A null sName becomes '' and so only matches empty names, never NULL ones.
			// Apostrophes are doubled, so "O'Neil" becomes N'O''Neil'; the N prefix keeps the
			// literal Unicode.
			string myQuery = "SELECT * from DrugUsageDrug where XCurrent = 1 AND XParent_IDX=" + iParent.ToString()
				+ " AND DgName = N'" + (sName ?? "").Replace("'", "''") + "'" + " AND DgChar = N'" + Com.Torvilio.XHelper.Helper.MakeGoodSqlValue(sContent) + "'";

			DGDrugUsageDrug LStemp = new DGDrugUsageDrug();
			LStemp.GetDBbySql(connStr, myQuery, 0, -1);
			int retVal = LStemp.IDX;
			return retVal;
		}

		/// <summary>
		/// Saves each node as an insert or an update and returns the first positive ID. With
		/// fCheckName, each node's IDX is replaced by the result of FindByName. Example: a node
		/// with IDX 50 and no matching name/char row gets IDX 0 and is inserted through
		/// DrugUsageDrugAdd.
		/// </summary>
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			DGDrugUsageDrug current = this;
			int iRetVal = 0;
			int iFirstID = 0;
			SqlCommand myComm;
			SqlParameter pp1, pp2, pp3, pp4, pp5, pp6, pp7, pp8, pp9, pp10;
			SqlParameter pp11, pp12, pp13, pp14, pp15, pp16, pp17, pp18, pp19, pp20;
			SqlParameter pp21, pp22, pp23;
			string SPName = "";
			int iParent = XParent_IDX;
			while (current != null)
			{
				current.XParent_IDX = iParent;
				if (fCheckName)
					current.IDX = FindByName(connStr, current.DgName, current.DgChar, current.XParent_IDX);

				SqlConnection myConnection = new SqlConnection(connStr);
				SqlConnection myConnection2 = new SqlConnection(connStr);
				SPName = "DrugUsageDrugAdd";
				// A positive IDX, whether the node already had it or FindByName found it, selects
				// the Edit procedure; otherwise Add.
				if (current.IDX > 0) SPName = "DrugUsageDrugEdit";

				myComm = new SqlCommand(SPName, myConnection2);
				myComm.CommandType = CommandType.StoredProcedure;
				pp1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				pp1.Direction = ParameterDirection.ReturnValue;
				myComm.Parameters.Add(pp1);

				current.XParent_TBL = "DrugUsageClass";
				current.XParent_OBJ = "DGDrugUsageClass";

				pp2 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				pp2.Value = current.XSource_IDX;
				myComm.Parameters.Add(pp2);
				pp3 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				pp3.Value = current.XParent_IDX;
				myComm.Parameters.Add(pp3);
				pp4 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (current.XParent_TBL == null) pp4.Value = System.DBNull.Value;
				else pp4.Value = current.XParent_TBL;
				myComm.Parameters.Add(pp4);
				pp5 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (current.XParent_OBJ == null) pp5.Value = System.DBNull.Value;
				else pp5.Value = current.XParent_OBJ;
				myComm.Parameters.Add(pp5);
				pp6 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (current.XCreateTime == null) pp6.Value = System.DBNull.Value;
				else pp6.Value = current.XCreateTime;
				myComm.Parameters.Add(pp6);
				pp7 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (current.XTime == null) pp7.Value = System.DBNull.Value;
				else pp7.Value = current.XTime;
				myComm.Parameters.Add(pp7);
				pp8 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (current.XOwner == null) pp8.Value = System.DBNull.Value;
				else pp8.Value = current.XOwner;
				myComm.Parameters.Add(pp8);
				pp9 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				pp9.Value = current.XReadPrvg;
				myComm.Parameters.Add(pp9);
				pp10 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				pp10.Value = current.XWritePrvg;
				myComm.Parameters.Add(pp10);
				pp11 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				pp11.Value = current.XCurrent;
				myComm.Parameters.Add(pp11);
				pp12 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				pp12.Value = current.XStatus;
				myComm.Parameters.Add(pp12);
				pp13 = new SqlParameter("@DgName", SqlDbType.NVarChar, 128);
				if (current.DgName == null) pp13.Value = System.DBNull.Value;
				else pp13.Value = current.DgName;
				myComm.Parameters.Add(pp13);
				pp14 = new SqlParameter("@DgChar", SqlDbType.NVarChar, 512);
				if (current.DgChar == null) pp14.Value = System.DBNull.Value;
				else pp14.Value = current.DgChar;
				myComm.Parameters.Add(pp14);
				pp15 = new SqlParameter("@DgOrgan", SqlDbType.NVarChar, 512);
				if (current.DgOrgan == null) pp15.Value = System.DBNull.Value;
				else pp15.Value = current.DgOrgan;
				myComm.Parameters.Add(pp15);
				pp16 = new SqlParameter("@DgWork", SqlDbType.NVarChar, 512);
				if (current.DgWork == null) pp16.Value = System.DBNull.Value;
				else pp16.Value = current.DgWork;
				myComm.Parameters.Add(pp16);
				pp17 = new SqlParameter("@DgUseAmount", SqlDbType.NVarChar, 512);
				if (current.DgUseAmount == null) pp17.Value = System.DBNull.Value;
				else pp17.Value = current.DgUseAmount;
				myComm.Parameters.Add(pp17);
				pp18 = new SqlParameter("@DgUseWarning", SqlDbType.NText);
				if (current.DgUseWarning == null) pp18.Value = System.DBNull.Value;
				else pp18.Value = current.DgUseWarning;
				myComm.Parameters.Add(pp18);
				pp19 = new SqlParameter("@DgUseExperience", SqlDbType.NText);
				if (current.DgUseExperience == null) pp19.Value = System.DBNull.Value;
				else pp19.Value = current.DgUseExperience;
				myComm.Parameters.Add(pp19);
				pp20 = new SqlParameter("@DgUseAlias", SqlDbType.NVarChar, 512);
				if (current.DgUseAlias == null) pp20.Value = System.DBNull.Value;
				else pp20.Value = current.DgUseAlias;
				myComm.Parameters.Add(pp20);
				pp21 = new SqlParameter("@DgOldBook", SqlDbType.NText);
				if (current.DgOldBook == null) pp21.Value = System.DBNull.Value;
				else pp21.Value = current.DgOldBook;
				myComm.Parameters.Add(pp21);
				pp22 = new SqlParameter("@DgPictureFile", SqlDbType.NVarChar, 1024);
				if (current.DgPictureFile == null) pp22.Value = System.DBNull.Value;
				else pp22.Value = current.DgPictureFile;
				myComm.Parameters.Add(pp22);
				pp23 = new SqlParameter("@DgVideoFile", SqlDbType.NVarChar, 1024);
				if (current.DgVideoFile == null) pp23.Value = System.DBNull.Value;
				else pp23.Value = current.DgVideoFile;
				myComm.Parameters.Add(pp23);
				// Only the Edit call gets @IDX. Parameters of a stored procedure bind by name, so
				// adding it last does not matter.
				if (current.IDX > 0)
				{
					SqlParameter pp24 = new SqlParameter("@IDX", SqlDbType.Int, 4);
					pp24.Value = current.IDX;
					myComm.Parameters.Add(pp24);
				}
				myConnection2.Open();
				myComm.ExecuteNonQuery();
				myConnection2.Close();
				// Whatever the Edit or Add procedure RETURNs becomes the node's IDX, so Edit must
				// return the row's ID for the node to keep it.
				iRetVal = (int)pp1.Value;
				if (iFirstID <= 0) iFirstID = iRetVal;
				current.IDX = iRetVal;
				current = current.next;
			}
			// SPName holds the procedure used for the last node, while DgName is the head's field.
			Console.WriteLine("DGDrugUsageDrug {0} {1}  => {2}", SPName, DgName, iFirstID);
			return iFirstID;
		}

		/// <summary>
		/// Deletes each node's row by IDX through DrugUsageDrugDelete and returns 1 after the whole
		/// chain. At the first node with IDX &lt;= 0 it returns 0 and leaves the rest. Example: IDX
		/// 4, 0, 9 deletes row 4 only and returns 0. The nodes keep their IDX values.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
			DGDrugUsageDrug current = this;
			SqlConnection myConnection;
			SqlCommand myComm;
			SqlParameter pp1;
			SqlParameter pp2;
			while (current != null)
			{
				if (current.IDX <= 0) return 0;
				myConnection = new SqlConnection(connStr);
				myComm = new SqlCommand("DrugUsageDrugDelete", myConnection);
				myComm.CommandType = CommandType.StoredProcedure;
				pp1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				pp1.Direction = ParameterDirection.ReturnValue;
				myComm.Parameters.Add(pp1);
				pp2 = new SqlParameter("@IDX", SqlDbType.Int, 4);
				pp2.Value = current.IDX;
				myComm.Parameters.Add(pp2);
				myConnection.Open();
				myComm.ExecuteNonQuery();
				myConnection.Close();
				current = current.next;
			}
			return 1;
		}

		/// <summary>
		/// Starts from the ID text and appends " : name" for each current row with that IDX.
		/// Example: ID 12 with DgName "X" gives "12 : X". A missing row, a row whose XCurrent is
		/// not 1, or a NULL name leaves just "12". This node is not read or changed.
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string retStr = "" + iID.ToString();

			string myQuery = "SELECT DgName FROM DrugUsageDrug WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			while (myReader.Read())
			{
				if (!myReader.IsDBNull(0)) retStr += " : " + myReader.GetString(0);
			}
			myReader.Close();
			myConnection.Close();
			return retStr;
		}

		/// <summary>
		/// Loads by key without an XCurrent filter. It returns 1 even when no row exists, in which
		/// case this node is left unchanged.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM DrugUsageDrug WHERE IDX=" + iID.ToString();

			GetDBbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}

		/// <summary>
		/// The first SELECT branch lists the requested row, and the UNION ALL branch adds every
		/// other row with the same XParent_IDX, so the loaded chain holds the record and its
		/// siblings. No XCurrent filter is applied, and an unknown ID matches nothing in either
		/// branch.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			//同層所有節點
			string myQuery = "SELECT * FROM DrugUsageDrug WHERE IDX=" + iID.ToString();
			myQuery += " UNION ALL SELECT * FROM DrugUsageDrug WHERE XPARENT_IDX IN ";
			myQuery += " (SELECT XPARENT_IDX FROM DrugUsageDrug WHERE IDX=" + iID.ToString() + ")";
			myQuery += " AND IDX != " + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);


			return 1;
		}

		/// <summary>
		/// Loads every current child of parent iPar as a chain starting at this node.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * from DrugUsageDrug where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

			GetDBbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}

		/// <summary>
		/// Reads columns by position 0 to 22, so the query must return the table's columns in this
		/// order with int, string and datetime types that match the Get calls; otherwise the reader
		/// throws. The first row fills this node and each later row a new linked node. When no rows
		/// come back, nothing changes. When exactly one comes back, this node's existing next stays
		/// attached.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			DGDrugUsageDrug currNode;
			DGDrugUsageDrug lastNode = null;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int first = 0;
			while (myReader.Read())
			{
				// Reusing `this` for the first row keeps the caller's reference as the head of the
				// loaded chain.
				if (first == 0) currNode = this;
				else currNode = new DGDrugUsageDrug();
				first++;
				// Linking before the fields are filled is harmless, because currNode is the same
				// object either way.
				if (lastNode != null) lastNode.next = currNode;

				if (!myReader.IsDBNull(0)) currNode.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) currNode.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) currNode.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) currNode.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) currNode.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) currNode.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) currNode.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) currNode.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) currNode.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) currNode.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) currNode.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) currNode.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) currNode.DgName = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) currNode.DgChar = myReader.GetString(13);
				if (!myReader.IsDBNull(14)) currNode.DgOrgan = myReader.GetString(14);
				if (!myReader.IsDBNull(15)) currNode.DgWork = myReader.GetString(15);
				if (!myReader.IsDBNull(16)) currNode.DgUseAmount = myReader.GetString(16);
				if (!myReader.IsDBNull(17)) currNode.DgUseWarning = myReader.GetString(17);
				if (!myReader.IsDBNull(18)) currNode.DgUseExperience = myReader.GetString(18);
				if (!myReader.IsDBNull(19)) currNode.DgUseAlias = myReader.GetString(19);
				if (!myReader.IsDBNull(20)) currNode.DgOldBook = myReader.GetString(20);
				if (!myReader.IsDBNull(21)) currNode.DgPictureFile = myReader.GetString(21);
				if (!myReader.IsDBNull(22)) currNode.DgVideoFile = myReader.GetString(22);

				lastNode = currNode;
			}
			myReader.Close();
			myConnection.Close();

			return 1;
		}


		/// <summary>
		/// Must list the same thirteen columns in the same order as ordinals 0 to 12 in
		/// GetDBHeadbySql.
		/// </summary>
		public string GetDBHeadFields()
		{
			return "DrugUsageDrug.IDX,DrugUsageDrug.XSource_IDX,DrugUsageDrug.XParent_IDX,DrugUsageDrug.XParent_TBL,DrugUsageDrug.XParent_OBJ,DrugUsageDrug.XCreateTime,DrugUsageDrug.XTime,DrugUsageDrug.XOwner,DrugUsageDrug.XReadPrvg,DrugUsageDrug.XWritePrvg,DrugUsageDrug.XCurrent,DrugUsageDrug.XStatus,DrugUsageDrug.DgName";
		}

		/// <summary>
		/// Loads only the head columns for one key, with no XCurrent filter.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT DrugUsageDrug.IDX,DrugUsageDrug.XSource_IDX,DrugUsageDrug.XParent_IDX,DrugUsageDrug.XParent_TBL,DrugUsageDrug.XParent_OBJ,DrugUsageDrug.XCreateTime,DrugUsageDrug.XTime,DrugUsageDrug.XOwner,DrugUsageDrug.XReadPrvg,DrugUsageDrug.XWritePrvg,DrugUsageDrug.XCurrent,DrugUsageDrug.XStatus,DrugUsageDrug.DgName FROM DrugUsageDrug WHERE IDX=" + iID.ToString();

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}


		/// <summary>
		/// Head-only form of GetDBbyPar: current children of iPar with thirteen columns each.
		/// </summary>
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT DrugUsageDrug.IDX,DrugUsageDrug.XSource_IDX,DrugUsageDrug.XParent_IDX,DrugUsageDrug.XParent_TBL,DrugUsageDrug.XParent_OBJ,DrugUsageDrug.XCreateTime,DrugUsageDrug.XTime,DrugUsageDrug.XOwner,DrugUsageDrug.XReadPrvg,DrugUsageDrug.XWritePrvg,DrugUsageDrug.XCurrent,DrugUsageDrug.XStatus,DrugUsageDrug.DgName from DrugUsageDrug where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}

		/// <summary>
		/// sFilter is appended right after the FROM clause and followed by " AND ...", so a
		/// non-empty filter must supply its own WHERE. Example: "WHERE DgName LIKE N'A%'" ends the
		/// query with "WHERE DgName LIKE N'A%' AND DrugUsageDrug.XCurrent = 1". A null or empty
		/// filter gets a WHERE of its own.
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT DrugUsageDrug.IDX,DrugUsageDrug.XSource_IDX,DrugUsageDrug.XParent_IDX,DrugUsageDrug.XParent_TBL,DrugUsageDrug.XParent_OBJ,DrugUsageDrug.XCreateTime,DrugUsageDrug.XTime,DrugUsageDrug.XOwner,DrugUsageDrug.XReadPrvg,DrugUsageDrug.XWritePrvg,DrugUsageDrug.XCurrent,DrugUsageDrug.XStatus,DrugUsageDrug.DgName from DrugUsageDrug ";
			if (sFilter != null && sFilter != "")
				myQuery += sFilter + " AND DrugUsageDrug.XCurrent = 1";
			else
				myQuery += " WHERE DrugUsageDrug.XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}

		/// <summary>
		/// DISTINCT and TOP n are placed before the column list, and nMax &lt;= 0 means no limit.
		/// Example: true and 10 give "SELECT  DISTINCT TOP 10 DrugUsageDrug.IDX,…". The filter
		/// follows the same WHERE rule as GetDBHeadbyFilter.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT ";
			if (IsDistinct) myQuery += " DISTINCT";
			if (nMax > 0) myQuery += " TOP " + nMax.ToString();
			myQuery += " DrugUsageDrug.IDX,DrugUsageDrug.XSource_IDX,DrugUsageDrug.XParent_IDX,DrugUsageDrug.XParent_TBL,DrugUsageDrug.XParent_OBJ,DrugUsageDrug.XCreateTime,DrugUsageDrug.XTime,DrugUsageDrug.XOwner,DrugUsageDrug.XReadPrvg,DrugUsageDrug.XWritePrvg,DrugUsageDrug.XCurrent,DrugUsageDrug.XStatus,DrugUsageDrug.DgName from DrugUsageDrug ";
			if (sFilter != null && sFilter != "")
				myQuery += sFilter + " AND DrugUsageDrug.XCurrent = 1";
			else
				myQuery += " WHERE DrugUsageDrug.XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}

		/// <summary>
		/// Every "$HEADFIELDS" in sQuery becomes the head column list, so a caller can write its
		/// own joins and conditions around it; a null sQuery throws at Replace.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string myQuery = sQuery.Replace("$HEADFIELDS", "DrugUsageDrug.IDX,DrugUsageDrug.XSource_IDX,DrugUsageDrug.XParent_IDX,DrugUsageDrug.XParent_TBL,DrugUsageDrug.XParent_OBJ,DrugUsageDrug.XCreateTime,DrugUsageDrug.XTime,DrugUsageDrug.XOwner,DrugUsageDrug.XReadPrvg,DrugUsageDrug.XWritePrvg,DrugUsageDrug.XCurrent,DrugUsageDrug.XStatus,DrugUsageDrug.DgName");
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}

		/// <summary>
		/// Fills only IDX through DgName from ordinals 0 to 12 and leaves the other Dg fields as
		/// they were. The query must therefore return at least those thirteen columns in that
		/// order.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			DGDrugUsageDrug currNode;
			DGDrugUsageDrug lastNode = null;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int first = 0;
			while (myReader.Read())
			{
				if (first == 0) currNode = this;
				else currNode = new DGDrugUsageDrug();
				first++;
				if (lastNode != null) lastNode.next = currNode;

				if (!myReader.IsDBNull(0)) currNode.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) currNode.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) currNode.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) currNode.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) currNode.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) currNode.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) currNode.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) currNode.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) currNode.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) currNode.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) currNode.XCurrent = myReader.GetInt32(10);
				// Adding HeaderOnly to the stored status marks the node as partly loaded; the
				// column's own value is kept inside the sum.
				if (!myReader.IsDBNull(11)) currNode.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
				if (!myReader.IsDBNull(12)) currNode.DgName = myReader.GetString(12);

				lastNode = currNode;
			}
			myReader.Close();
			myConnection.Close();

			return 1;
		}

		/// <summary>
		/// Same load as the overload without a list, but each node, starting with this one, is also
		/// appended to aList in row order. aList is not cleared first, so earlier entries remain.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
		{
			DGDrugUsageDrug currNode;
			DGDrugUsageDrug lastNode = null;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int first = 0;
			while (myReader.Read())
			{
				if (first == 0) currNode = this;
				else currNode = new DGDrugUsageDrug();
				first++;
				if (lastNode != null) lastNode.next = currNode;

				if (!myReader.IsDBNull(0)) currNode.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) currNode.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) currNode.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) currNode.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) currNode.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) currNode.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) currNode.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) currNode.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) currNode.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) currNode.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) currNode.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) currNode.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
				if (!myReader.IsDBNull(12)) currNode.DgName = myReader.GetString(12);

				aList.Add(currNode);
				lastNode = currNode;
			}
			myReader.Close();
			myConnection.Close();

			return 1;
		}



		/// <summary>
		/// Full-column counterpart of the list overload of GetDBHeadbySql: the nodes are linked
		/// through next and also appended, in row order, to aList, which is not cleared.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
		{
			DGDrugUsageDrug currNode;
			DGDrugUsageDrug lastNode = null;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int first = 0;
			while (myReader.Read())
			{
				if (first == 0) currNode = this;
				else currNode = new DGDrugUsageDrug();
				first++;
				if (lastNode != null) lastNode.next = currNode;

				if (!myReader.IsDBNull(0)) currNode.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) currNode.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) currNode.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) currNode.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) currNode.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) currNode.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) currNode.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) currNode.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) currNode.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) currNode.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) currNode.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) currNode.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) currNode.DgName = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) currNode.DgChar = myReader.GetString(13);
				if (!myReader.IsDBNull(14)) currNode.DgOrgan = myReader.GetString(14);
				if (!myReader.IsDBNull(15)) currNode.DgWork = myReader.GetString(15);
				if (!myReader.IsDBNull(16)) currNode.DgUseAmount = myReader.GetString(16);
				if (!myReader.IsDBNull(17)) currNode.DgUseWarning = myReader.GetString(17);
				if (!myReader.IsDBNull(18)) currNode.DgUseExperience = myReader.GetString(18);
				if (!myReader.IsDBNull(19)) currNode.DgUseAlias = myReader.GetString(19);
				if (!myReader.IsDBNull(20)) currNode.DgOldBook = myReader.GetString(20);
				if (!myReader.IsDBNull(21)) currNode.DgPictureFile = myReader.GetString(21);
				if (!myReader.IsDBNull(22)) currNode.DgVideoFile = myReader.GetString(22);

				aList.Add(currNode);
				lastNode = currNode;
			}
			myReader.Close();
			myConnection.Close();

			return 1;
		}

		/// <summary>
		/// Adds the IDX of each current row whose DgName matches exactly to aList as boxed ints;
		/// this node is not changed, and a null sValue matches empty names only.
		/// </summary>
		public void FindByDgName(string connStr, string sValue, System.Collections.ArrayList aList)
		{
			string myQuery = "SELECT IDX from DrugUsageDrug where XCurrent = 1 AND DgName = N'" + (sValue ?? "").Replace("'", "''") + "'";

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand _myC = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = _myC.ExecuteReader();
			while (myReader.Read())
			{
				if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
			}
			myReader.Close();
			myConnection.Close();
		}

		/// <summary>
		/// Loads all current rows with that exact name as a chain starting here; with no match this
		/// node is unchanged.
		/// </summary>
		public void FindByDgName(string connStr, string sValue)
		{
			string myQuery = "SELECT * from DrugUsageDrug where XCurrent = 1 AND DgName = N'" + (sValue ?? "").Replace("'", "''") + "'";

			GetDBbySql(connStr, myQuery, 0, -1);
		}

		/// <summary>
		/// Returns this node when its next is null; otherwise the cost grows with the chain length.
		/// </summary>
		public DGDrugUsageDrug GetLast()
		{
			DGDrugUsageDrug currNode = this;
			while (currNode != null)
			{
				if (currNode.next == null) return currNode;
				currNode = currNode.next;
			}
			return null;
		}

		/// <summary>
		/// Copies every field except IDX from the bp chain into a chain shaped like it, reusing
		/// this node as the first copy. The other copies are new nodes with IDX 0, so saving them
		/// inserts rows. Returns 0 for a null bp and 1 otherwise.
		/// </summary>
		public int XCopy(DGDrugUsageDrug bp)
		{
			if (bp == null) return 0;

			int first = 0;
			DGDrugUsageDrug lastNode = null;
			DGDrugUsageDrug currNode = this; //head node
			DGDrugUsageDrug hNode = bp;
			while (hNode != null)
			{
				// Example: a three-node bp yields this node plus two new ones. A one-node bp
				// leaves this node's existing next in place, because no link is assigned.
				if (first != 0)
				{
					currNode = new DGDrugUsageDrug();
					lastNode.next = currNode;
				}
				first++;
				// The constructor's stamps on new nodes are overwritten here by the source's audit
				// values. Strings are shared between the two chains, which is harmless because
				// strings cannot be changed.
				currNode.XSource_IDX = hNode.XSource_IDX;
				currNode.XParent_IDX = hNode.XParent_IDX;
				currNode.XParent_TBL = hNode.XParent_TBL;
				currNode.XParent_OBJ = hNode.XParent_OBJ;
				currNode.XCreateTime = hNode.XCreateTime;
				currNode.XTime = hNode.XTime;
				currNode.XOwner = hNode.XOwner;
				currNode.XReadPrvg = hNode.XReadPrvg;
				currNode.XWritePrvg = hNode.XWritePrvg;
				currNode.XCurrent = hNode.XCurrent;
				currNode.XStatus = hNode.XStatus;
				currNode.DgName = hNode.DgName;
				currNode.DgChar = hNode.DgChar;
				currNode.DgOrgan = hNode.DgOrgan;
				currNode.DgWork = hNode.DgWork;
				currNode.DgUseAmount = hNode.DgUseAmount;
				currNode.DgUseWarning = hNode.DgUseWarning;
				currNode.DgUseExperience = hNode.DgUseExperience;
				currNode.DgUseAlias = hNode.DgUseAlias;
				currNode.DgOldBook = hNode.DgOldBook;
				currNode.DgPictureFile = hNode.DgPictureFile;
				currNode.DgVideoFile = hNode.DgVideoFile;

				lastNode = currNode;
				hNode = hNode.next;
			}
			return 1;
		}


		

		/// <summary>
		/// Text dump with nind spaces of indent; iopt &gt; 0 adds the audit lines. It overloads
		/// ToString rather than overriding object.ToString.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string retStr = "";
			// The check runs before the recursion, so a node with IDX <= 0 also hides every node
			// after it.
			if (IDX <= 0) return retStr;
			string aStr = "";
			for (int i = 0; i < nind; i++) aStr += " ";
			retStr += aStr + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0)
			{
				retStr += aStr + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				retStr += aStr + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				retStr += aStr + "XParent_TBL: " + XParent_TBL + "\r\n";
				retStr += aStr + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null) retStr += aStr + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if (XTime != null) retStr += aStr + "XTime: " + XTime.ToString() + "\r\n";
				if (XOwner != null) retStr += aStr + "XOwner: " + XOwner + "\r\n";
				retStr += aStr + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				retStr += aStr + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				retStr += aStr + "XCurrent: " + XCurrent.ToString() + "\r\n";
				retStr += aStr + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			retStr += aStr + "DgName: " + DgName + "\r\n";
			retStr += aStr + "DgChar: " + DgChar + "\r\n";
			retStr += aStr + "DgOrgan: " + DgOrgan + "\r\n";
			retStr += aStr + "DgWork: " + DgWork + "\r\n";
			retStr += aStr + "DgUseAmount: " + DgUseAmount + "\r\n";
			retStr += aStr + "DgUseWarning: " + DgUseWarning + "\r\n";
			retStr += aStr + "DgUseExperience: " + DgUseExperience + "\r\n";
			retStr += aStr + "DgUseAlias: " + DgUseAlias + "\r\n";
			retStr += aStr + "DgOldBook: " + DgOldBook + "\r\n";
			retStr += aStr + "DgPictureFile: " + DgPictureFile + "\r\n";
			retStr += aStr + "DgVideoFile: " + DgVideoFile + "\r\n";
			// An extra "\r\n" puts a blank line between records.
			if (next != null) retStr += "\r\n" + next.ToString(nind, iopt);
			return retStr;
		}

		/// <summary>
		/// HTML form with nind "&amp;nbsp;" of indent and a link whose href is "DGDrugUsageDrug:"
		/// plus the IDX. Each Dg field goes through WebUtility.HtmlEncode, and a null field gives
		/// an empty value.
		/// </summary>
		public string ToHTML(int nind)
		{
			string retStr = "";
			if (IDX <= 0) return retStr;
			string aStr = "";
			for (int i = 0; i < nind; i++) aStr += "&nbsp;";
			retStr += "<P class=\"MsoNormal\"><span>" + aStr + "<b>*DrugUsageDrug: </b></span>" + "<a href=\"DGDrugUsageDrug:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			retStr += "<P class=\"MsoNormal\"><span>" + aStr + "&nbsp;&nbsp;<b>DgName: </b>" + System.Net.WebUtility.HtmlEncode(DgName) + "</span></P>";
			retStr += "<P class=\"MsoNormal\"><span>" + aStr + "&nbsp;&nbsp;<b>DgChar: </b>" + System.Net.WebUtility.HtmlEncode(DgChar) + "</span></P>";
			retStr += "<P class=\"MsoNormal\"><span>" + aStr + "&nbsp;&nbsp;<b>DgOrgan: </b>" + System.Net.WebUtility.HtmlEncode(DgOrgan) + "</span></P>";
			retStr += "<P class=\"MsoNormal\"><span>" + aStr + "&nbsp;&nbsp;<b>DgWork: </b>" + System.Net.WebUtility.HtmlEncode(DgWork) + "</span></P>";
			retStr += "<P class=\"MsoNormal\"><span>" + aStr + "&nbsp;&nbsp;<b>DgUseAmount: </b>" + System.Net.WebUtility.HtmlEncode(DgUseAmount) + "</span></P>";
			retStr += "<P class=\"MsoNormal\"><span>" + aStr + "&nbsp;&nbsp;<b>DgUseWarning: </b>" + System.Net.WebUtility.HtmlEncode(DgUseWarning) + "</span></P>";
			retStr += "<P class=\"MsoNormal\"><span>" + aStr + "&nbsp;&nbsp;<b>DgUseExperience: </b>" + System.Net.WebUtility.HtmlEncode(DgUseExperience) + "</span></P>";
			retStr += "<P class=\"MsoNormal\"><span>" + aStr + "&nbsp;&nbsp;<b>DgUseAlias: </b>" + System.Net.WebUtility.HtmlEncode(DgUseAlias) + "</span></P>";
			retStr += "<P class=\"MsoNormal\"><span>" + aStr + "&nbsp;&nbsp;<b>DgOldBook: </b>" + System.Net.WebUtility.HtmlEncode(DgOldBook) + "</span></P>";
			retStr += "<P class=\"MsoNormal\"><span>" + aStr + "&nbsp;&nbsp;<b>DgPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(DgPictureFile) + "</span></P>";
			retStr += "<P class=\"MsoNormal\"><span>" + aStr + "&nbsp;&nbsp;<b>DgVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(DgVideoFile) + "</span></P>";
			if (next != null) retStr += next.ToHTML(nind);
			return retStr;
		}

		/// <summary>
		/// Compact dump without audit fields or blank lines between records. Example: IDX 8 and
		/// nind 2 give the first line "  *DrugUsageDrug:&lt;&lt;8@DGDrugUsageDrug:8&gt;&gt;", and a
		/// node with IDX &lt;= 0 ends the output.
		/// </summary>
		public string ToTagString(int nind)
		{
			string retStr = "";
			if (IDX <= 0) return retStr;
			string aStr = "";
			for (int i = 0; i < nind; i++) aStr += " ";
			retStr += aStr + "*DrugUsageDrug:<<" + IDX.ToString() + "@DGDrugUsageDrug:" + IDX.ToString() + ">>\r\n";
			retStr += aStr + "  DgName: " + DgName + "\r\n";
			retStr += aStr + "  DgChar: " + DgChar + "\r\n";
			retStr += aStr + "  DgOrgan: " + DgOrgan + "\r\n";
			retStr += aStr + "  DgWork: " + DgWork + "\r\n";
			retStr += aStr + "  DgUseAmount: " + DgUseAmount + "\r\n";
			retStr += aStr + "  DgUseWarning: " + DgUseWarning + "\r\n";
			retStr += aStr + "  DgUseExperience: " + DgUseExperience + "\r\n";
			retStr += aStr + "  DgUseAlias: " + DgUseAlias + "\r\n";
			retStr += aStr + "  DgOldBook: " + DgOldBook + "\r\n";
			retStr += aStr + "  DgPictureFile: " + DgPictureFile + "\r\n";
			retStr += aStr + "  DgVideoFile: " + DgVideoFile + "\r\n";
			if (next != null) retStr += next.ToTagString(nind);
			return retStr;
		}
	}
}
