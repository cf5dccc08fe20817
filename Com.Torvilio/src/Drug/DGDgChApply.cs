/*
 * Reads and writes rows of the DgChApply table as in-memory records linked through the next field,
 * so one instance can stand for a whole run of rows. The loaders build SQL and pass it to
 * GetDBbySql or GetDBHeadbySql. These fill this instance from the first row and append new
 * instances for each later row. AddDB, EditDB and DeleteDB walk the chain from this node, call one
 * stored procedure per node on its own connection, and write returned keys back to the nodes. The
 * constructor and Init stamp the audit fields from MDGVar. ToXML, ToString, ToHTML and ToTagString
 * render the chain by recursing through next.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;
namespace Com.Torvilio.Drug
{
    [Serializable()]  
	public class DGDgChApply  
	{
		/// <summary>
		/// Row key. A value of zero or less means the node has no stored row: EditDB then chooses
		/// the add procedure, DeleteDB stops, and the three text renderers return an empty string.
		/// </summary>
		public int IDX;
		public int XSource_IDX;
		public int XParent_IDX;
		public string XParent_TBL;
		public string XParent_OBJ;
		public System.Nullable<DateTime> XCreateTime;
		public System.Nullable<DateTime> XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		/// <summary>
		/// The loaders that filter on currency match only rows where this column equals 1.
		/// </summary>
		public int XCurrent;
		/// <summary>
		/// The header-only loaders add RecordStatusEnum.HeaderOnly to the stored value, so this
		/// field can exceed the plain status values.
		/// </summary>
		public int XStatus;
		public string ChApply_From;
		public string ChApply_Value;
		/// <summary>
		/// Following node in the chain, or null at the end. Loaders set it when they append rows,
		/// and every chain-walking method stops at null.
		/// </summary>
		public DGDgChApply next;

	/// <summary>
	/// For this node and each node after it, removes the links from ChApply_Value and then sets
	/// them again from aList. Both Helper calls take the string by ref, so the second call works on
	/// the result of the first.
	/// </summary>
	public void ResetLink(List<SubjectXX> aList)
		{
		for (DGDgChApply b = this; b != null; b = b.next)
		{
			Helper.RemoveLink(ref b.ChApply_Value);
			Helper.SetLink(ref b.ChApply_Value,aList);
		}
		}

		/// <summary>
		/// Filled only by GetParentData, and only when XParent_IDX is positive; otherwise it stays
		/// null.
		/// </summary>
		public DGDrugChapter aParent = null;

		/// <summary>
		/// New nodes start stamped with the local time, the current user and privileges from
		/// MDGVar, the current flag and Actived status. The row loaders create nodes through this
		/// constructor, so any column they read as NULL keeps these defaults.
		/// </summary>
		public DGDgChApply()
		{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = MDGVar.CurrentUserID;
			XReadPrvg = MDGVar.ReadPrivilege;
			XWritePrvg = MDGVar.WritePrivilege;
			XCurrent = (int)MDGVar.XCurrent.Current;
			XStatus = (int)RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Repeats the constructor's stamping on an existing instance. It leaves IDX, the parent
		/// fields, the content fields and next unchanged.
		/// </summary>
		public void Init()
		{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = MDGVar.CurrentUserID;
			XReadPrvg = MDGVar.ReadPrivilege;
			XWritePrvg = MDGVar.WritePrivilege;
			XCurrent = (int)MDGVar.XCurrent.Current;
			XStatus = (int)RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Does nothing when there is no parent key. Otherwise it replaces aParent with a fresh
		/// chapter loaded by that key, passing the level arguments through.
		/// </summary>
		public void GetParentData(string connStr,int cLevel,int maxLevel)
		{
			if (XParent_IDX > 0)
			{
				aParent =  new DGDrugChapter();
				aParent.GetDB(connStr,XParent_IDX,cLevel,maxLevel);
			}
		}

		/// <summary>
		/// Returns an empty string for a node without a parent key, and skips the database call in
		/// that case.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if (XParent_IDX <= 0) return "";

			DGDrugChapter mPd = new DGDrugChapter();
			return mPd.GetDisplayStr(connStr,XParent_IDX);
		}

        /// <summary>
        /// Builds an XML fragment by string concatenation: an optional sTag wrapper, then a
        /// DGDgChApply element holding one self-closing DGDgChApplytop element whose attributes are
        /// the fields. An iHead above zero adds the audit attributes. Only the two content values
        /// are escaped with SecurityElement.Escape. With iOne 0 the rest of the chain follows
        /// inside the same wrapper. Example: a two-node chain with sTag "L" yields "&lt;L&gt;
        /// &lt;DGDgChApply&gt; … &lt;/DGDgChApply&gt;  &lt;DGDgChApply&gt; … &lt;/DGDgChApply&gt;
        /// &lt;/L&gt; ".
        /// </summary>
        public string ToXML(int iOne,string sTag,int iHead)
		{
			string x = "";

			if (sTag != "" && sTag != null)  
			{
				x = x + "<" + sTag + "> ";
			}

			x = x + "<DGDgChApply> ";
			x = x + "<DGDgChApplytop ";
			x = x + "IDX='" + IDX.ToString() + "' ";

			if (iHead > 0)  
			{
				x = x + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				x = x + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				x = x + "XParent_TBL='" + XParent_TBL + "' ";
				x = x + "XParent_OBJ='" + XParent_OBJ + "' ";
				// The nullable times are written with ToString, which uses the current culture's
				// date format.
				if (XCreateTime != null) x = x + "XCreateTime='" + XCreateTime.ToString() + "' ";
				if (XTime != null) x = x + "XTime='" + XTime.ToString() + "' ";
				if (XOwner != null) x = x + "XOwner='" + XOwner + "' ";
				x = x + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				x = x + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				x = x + "XCurrent='" + XCurrent.ToString() + "' ";
				x = x + "XStatus='" + XStatus.ToString() + "' ";
			}

			if (ChApply_From != null) x = x + "ChApply_From='" + System.Security.SecurityElement.Escape(ChApply_From) + "' ";
			if (ChApply_Value != null) x = x + "ChApply_Value='" + System.Security.SecurityElement.Escape(ChApply_Value) + "' ";
			x = x + "/>";
			x = x + "</DGDgChApply> ";

			// Recursing with an empty tag means the wrapper opens once before the first node and
			// closes once after the last.
			if (iOne == 0 && next != null) x = x + " " + next.ToXML(iOne,"",iHead);
			if (sTag != "" && sTag != null)  
			{
				x = x + "</" + sTag + "> ";
			}

			return x;
		}

	/// <summary>
	/// Inserts each node from this one onward through DgChApplyAdd and stores the procedure's
	/// return value as that node's IDX. It returns the first positive key returned. If none is
	/// positive, it returns the last value returned. Example: returns of 0, 8, 9 give 8.
	/// </summary>
	public int AddDB(string connStr,bool fChild,bool fCheckName)
		{
		int iRet = 0;
		int iFirst = 0;
		String sError = "";
		DGDgChApply b = this;
		// The parent key is captured from the head before the loop, so every node in the chain is
		// written under the same parent.
		int parentIDX = XParent_IDX;
		
		for (; b != null; b = b.next)
		{
			b.XParent_IDX = parentIDX;
		
			SqlConnection myConnA = new SqlConnection(connStr);
			SqlCommand myCommandA = new SqlCommand("DgChApplyAdd", myConnA);
			myCommandA.CommandType = System.Data.CommandType.StoredProcedure;

			SqlParameter parameterA = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
			parameterA.Direction = System.Data.ParameterDirection.ReturnValue;
			myCommandA.Parameters.Add(parameterA);

			// Empty or null table and object names are defaulted on the node itself before the
			// parameters are built, so the node keeps the defaults after the call.
			if (string.IsNullOrEmpty(b.XParent_TBL)) b.XParent_TBL = "DrugChapter";
			if (string.IsNullOrEmpty(b.XParent_OBJ)) b.XParent_OBJ = "DGDrugChapter";
			SqlParameter parameterB = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
			parameterB.Value = b.XSource_IDX;
			myCommandA.Parameters.Add(parameterB);

			SqlParameter parameterC = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
			parameterC.Value = b.XParent_IDX;
			myCommandA.Parameters.Add(parameterC);

			SqlParameter parameterD = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
			if (b.XParent_TBL == null) parameterD.Value = System.DBNull.Value; else parameterD.Value = b.XParent_TBL;
			myCommandA.Parameters.Add(parameterD);

			SqlParameter parameterE = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
			if (b.XParent_OBJ == null) parameterE.Value = System.DBNull.Value; else parameterE.Value = b.XParent_OBJ;
			myCommandA.Parameters.Add(parameterE);

			SqlParameter parameterF = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
			if (b.XCreateTime == null) parameterF.Value = System.DBNull.Value; else parameterF.Value = b.XCreateTime;
			myCommandA.Parameters.Add(parameterF);

			SqlParameter parameterG = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
			if (b.XTime == null) parameterG.Value = System.DBNull.Value; else parameterG.Value = b.XTime;
			myCommandA.Parameters.Add(parameterG);

			SqlParameter parameterH = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
			if (b.XOwner == null) parameterH.Value = System.DBNull.Value; else parameterH.Value = b.XOwner;
			myCommandA.Parameters.Add(parameterH);

			SqlParameter parameterI = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
			parameterI.Value = b.XReadPrvg;
			myCommandA.Parameters.Add(parameterI);

			SqlParameter parameterJ = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
			parameterJ.Value = b.XWritePrvg;
			myCommandA.Parameters.Add(parameterJ);

			SqlParameter parameterK = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
			parameterK.Value = b.XCurrent;
			myCommandA.Parameters.Add(parameterK);

			SqlParameter parameterL = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
			parameterL.Value = b.XStatus;
			myCommandA.Parameters.Add(parameterL);

			SqlParameter parameterM = new SqlParameter("@ChApply_From", System.Data.SqlDbType.NVarChar, 256);
			if (b.ChApply_From == null) parameterM.Value = System.DBNull.Value; else parameterM.Value = b.ChApply_From;
			myCommandA.Parameters.Add(parameterM);

			// NText is given without a size, so the whole value is sent however long it is.
			SqlParameter parameterN = new SqlParameter("@ChApply_Value", System.Data.SqlDbType.NText);
			if (b.ChApply_Value == null) parameterN.Value = System.DBNull.Value; else parameterN.Value = b.ChApply_Value;
			myCommandA.Parameters.Add(parameterN);

			myConnA.Open();
			myCommandA.ExecuteNonQuery();
			myConnA.Close();
			// The return-value parameter is filled once ExecuteNonQuery finishes. The cast assumes
			// the procedure returns an int.
			iRet = (int)parameterA.Value;
    	    b.IDX = iRet;

			if (fChild)  
			{
			}

			if (iFirst <= 0) iFirst = iRet;
		}
		return iFirst;
		}

		/// <summary>
		/// Works on the single row iIDX, not on the chain. A key of zero or less returns 0 without
		/// contacting the database. Otherwise it returns whatever DgChApplyCopy returns for the
		/// given current flag and status.
		/// </summary>
		public  int CopyDB(string connStr,int iIDX,int iCurrent,int iStatus)
		{
			if (iIDX <= 0) return 0;

			SqlConnection myConnA = new SqlConnection(connStr);
			SqlCommand myCommandA = new SqlCommand("DgChApplyCopy", myConnA);
			myCommandA.CommandType = System.Data.CommandType.StoredProcedure;

			SqlParameter parameterA = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
			parameterA.Direction = System.Data.ParameterDirection.ReturnValue;
			myCommandA.Parameters.Add(parameterA);

			SqlParameter parameterB = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
			parameterB.Value = iIDX;
			myCommandA.Parameters.Add(parameterB);

			SqlParameter parameterC = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
			parameterC.Value = iCurrent;
			myCommandA.Parameters.Add(parameterC);

			SqlParameter parameterD = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
			parameterD.Value = iStatus;
			myCommandA.Parameters.Add(parameterD);

			myConnA.Open();
			myCommandA.ExecuteNonQuery();
			int iRet = (int)parameterA.Value;
			myConnA.Close();

			return iRet;
		}

/// <summary>
/// Finds a current row under parent iParent whose From and Value both equal the arguments exactly,
/// and returns its IDX, or 0 when there is none. ExecuteScalar returns the first row's key if
/// several match, with no ORDER BY. A null argument is sent as NULL; under standard SQL, "= NULL"
/// matches no row, so the result is then 0.
/// </summary>
public int FindByName(string connStr,string sName,string sContent,int iParent)
		{
		// The cast lets ChApply_Value, which is written as NText, be compared with the equality
		// operator.
		string myQuery = "SELECT IDX from [DgChApply] where XCurrent = 1 AND XParent_IDX=@XParent_IDX AND [ChApply_From] = @ChApply_From AND CAST([ChApply_Value] AS NVARCHAR(MAX)) = @ChApply_Value";
		SqlConnection myConnA = new SqlConnection(connStr);
		SqlCommand myCommandA = new SqlCommand(myQuery, myConnA);

		SqlParameter parameterA = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
		parameterA.Value = iParent;
		myCommandA.Parameters.Add(parameterA);

		SqlParameter parameterB = new SqlParameter("@ChApply_From", System.Data.SqlDbType.NVarChar, 256);
		if (sName == null) parameterB.Value = System.DBNull.Value; else parameterB.Value = sName;
		myCommandA.Parameters.Add(parameterB);

		// A size of -1 declares the parameter as NVARCHAR(MAX), matching the cast in the query.
		SqlParameter parameterC = new SqlParameter("@ChApply_Value", System.Data.SqlDbType.NVarChar, -1);
		if (sContent == null) parameterC.Value = System.DBNull.Value; else parameterC.Value = sContent;
		myCommandA.Parameters.Add(parameterC);

		myConnA.Open();
		object oRet = myCommandA.ExecuteScalar();
		myConnA.Close();

		if (oRet == null || oRet == System.DBNull.Value) return 0;
		return (int)oRet;
		}

		/// <summary>
		/// Saves each node from this one onward, choosing DgChApplyEdit when the node has a
		/// positive IDX and DgChApplyAdd otherwise. The procedure's return value becomes the node's
		/// new IDX. The return value follows the same first-positive rule as AddDB.
		/// </summary>
		public int EditDB(string connStr,bool fChild,bool fCheckName)
		{
			DGDgChApply b = this;
			int iRet = 0;
			int iFirst = 0;
			string myType = "";
			int parentIDX = XParent_IDX;

		
		for (; b != null; b = b.next) 
		{
			b.XParent_IDX = parentIDX;

			// With fCheckName set, the lookup replaces any IDX already on the node. Example: a
			// node whose content matches row 42 is edited as 42; a node whose content has changed
			// gets 0 and is added as a new row.
			if (fCheckName) b.IDX = FindByName(connStr,b.ChApply_From,b.ChApply_Value,b.XParent_IDX);



			SqlConnection myConnA = new SqlConnection(connStr);
			SqlConnection myConnB = new SqlConnection(connStr);
			myType = "DgChApplyAdd";
			if (b.IDX > 0) myType = "DgChApplyEdit";
			SqlCommand myCommandB = new SqlCommand(myType, myConnB);
			myCommandB.CommandType = System.Data.CommandType.StoredProcedure;

			SqlParameter parameterA = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
			parameterA.Direction = System.Data.ParameterDirection.ReturnValue;
			myCommandB.Parameters.Add(parameterA);

			if (string.IsNullOrEmpty(b.XParent_TBL)) b.XParent_TBL = "DrugChapter";
			if (string.IsNullOrEmpty(b.XParent_OBJ)) b.XParent_OBJ = "DGDrugChapter";
			SqlParameter parameterB = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
			parameterB.Value = b.XSource_IDX;
			myCommandB.Parameters.Add(parameterB);

			SqlParameter parameterC = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
			parameterC.Value = b.XParent_IDX;
			myCommandB.Parameters.Add(parameterC);

			SqlParameter parameterD = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
			if (b.XParent_TBL == null) parameterD.Value = System.DBNull.Value; else parameterD.Value = b.XParent_TBL;
			myCommandB.Parameters.Add(parameterD);

			SqlParameter parameterE = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
			if (b.XParent_OBJ == null) parameterE.Value = System.DBNull.Value; else parameterE.Value = b.XParent_OBJ;
			myCommandB.Parameters.Add(parameterE);

			SqlParameter parameterF = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
			if (b.XCreateTime == null) parameterF.Value = System.DBNull.Value; else parameterF.Value = b.XCreateTime;
			myCommandB.Parameters.Add(parameterF);

			SqlParameter parameterG = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
			if (b.XTime == null) parameterG.Value = System.DBNull.Value; else parameterG.Value = b.XTime;
			myCommandB.Parameters.Add(parameterG);

			SqlParameter parameterH = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
			if (b.XOwner == null) parameterH.Value = System.DBNull.Value; else parameterH.Value = b.XOwner;
			myCommandB.Parameters.Add(parameterH);

			SqlParameter parameterI = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
			parameterI.Value = b.XReadPrvg;
			myCommandB.Parameters.Add(parameterI);

			SqlParameter parameterJ = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
			parameterJ.Value = b.XWritePrvg;
			myCommandB.Parameters.Add(parameterJ);

			SqlParameter parameterK = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
			parameterK.Value = b.XCurrent;
			myCommandB.Parameters.Add(parameterK);

			SqlParameter parameterL = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
			parameterL.Value = b.XStatus;
			myCommandB.Parameters.Add(parameterL);

			SqlParameter parameterM = new SqlParameter("@ChApply_From", System.Data.SqlDbType.NVarChar, 256);
			if (b.ChApply_From == null) parameterM.Value = System.DBNull.Value; else parameterM.Value = b.ChApply_From;
			myCommandB.Parameters.Add(parameterM);

			SqlParameter parameterN = new SqlParameter("@ChApply_Value", System.Data.SqlDbType.NText);
			if (b.ChApply_Value == null) parameterN.Value = System.DBNull.Value; else parameterN.Value = b.ChApply_Value;
			myCommandB.Parameters.Add(parameterN);

			// @IDX is added only for the edit procedure, and last, after the fields shared with
			// the add procedure.
			if (b.IDX > 0)
			{
				SqlParameter parameterZ = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
				parameterZ.Value = b.IDX;
				myCommandB.Parameters.Add(parameterZ);
			}

			myConnB.Open();
			myCommandB.ExecuteNonQuery();
			myConnB.Close();
			iRet = (int)parameterA.Value;

			if (fChild)  
			{
			}

			if (iFirst <= 0) iFirst = iRet;
			b.IDX = iRet;
		}

		// Logs the procedure chosen for the last node, the head node's From value and the first
		// key.
		Console.WriteLine("DGDgChApply {0} {1}  => {2}",myType,ChApply_From,iFirst);

		return iFirst;
		}

		/// <summary>
		/// Calls DgChApplyDelete for each node by IDX, on a new connection each time. At the first
		/// node with IDX of zero or less it returns 0 immediately; deletions already made for
		/// earlier nodes stay done. If it reaches the end of the chain, it returns 1.
		/// </summary>
		public int DeleteDB(string connStr,bool fChild)
		{
		for (DGDgChApply b = this; b != null; b = b.next)
		{
			if (fChild)  
			{
			}

			if (b.IDX <= 0) return 0;
		
			SqlConnection myConnA = new SqlConnection(connStr);
			SqlCommand myCommandA = new SqlCommand("DgChApplyDelete", myConnA);
			myCommandA.CommandType = System.Data.CommandType.StoredProcedure;

			SqlParameter parameterA = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
			parameterA.Direction = System.Data.ParameterDirection.ReturnValue;
			myCommandA.Parameters.Add(parameterA);

			SqlParameter parameterB = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
			parameterB.Value = b.IDX;
			myCommandA.Parameters.Add(parameterB);

			myConnA.Open();
			myCommandA.ExecuteNonQuery();
			myConnA.Close();
		}
		return 1;
		}

		/// <summary>
		/// Starts from the id as text and appends " : From" and " : Value" for each non-null column
		/// of a current row with that key. Example: id 7 with From "A" and Value "B" gives "7 : A :
		/// B". When no row matches, the result is just "7".
		/// </summary>
		public string GetDisplayStr(string connStr,int iID)
		{
			string bp = iID.ToString() ?? "";

			string myQuery = "SELECT ChApply_From,ChApply_Value" + " FROM DgChApply" +" WHERE XCurrent=1 AND IDX=" + iID.ToString();

			SqlConnection myConnA = new SqlConnection(connStr);
			SqlCommand myCommandA = new SqlCommand(myQuery, myConnA);
    	    myConnA.Open();
			SqlDataReader myReaderA = myCommandA.ExecuteReader();

			while (myReaderA.Read())
			{
			if (!myReaderA.IsDBNull(0)) bp = bp + " : " + myReaderA.GetString(0);
			if (!myReaderA.IsDBNull(1)) bp = bp + " : " + myReaderA.GetString(1);
			}
			myReaderA.Close();
			myConnA.Close();

			return bp;
		}

		/// <summary>
		/// Loads all columns of row iID into this node, whether or not the row is current.
		/// </summary>
		public int GetDB(string connStr,int iID,int cLevel,int maxLevel)
		{
			string myQuery = "SELECT * FROM DgChApply" + " WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr,myQuery,cLevel,maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads row iID together with the other rows that share its parent, excluding iID itself
		/// from the second part. Neither part filters on XCurrent.
		/// </summary>
		public int GetDBx(string connStr,int iID,int cLevel,int maxLevel)
		{
			string myQuery = "SELECT * FROM DgChApply WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM DgChApply WHERE XPARENT_IDX IN " +" (SELECT XPARENT_IDX FROM DgChApply WHERE IDX=" + iID.ToString() +") AND IDX != " + iID.ToString();
			GetDBbySql(connStr,myQuery,cLevel,maxLevel);
			return 1;
		}


		/// <summary>
		/// Loads every current row under parent iPar into a chain headed by this node.
		/// </summary>
		public int GetDBbyPar(string connStr,int iPar,int cLevel,int maxLevel)
		{
		string myQuery = "SELECT * from DgChApply where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
		GetDBbySql(connStr,myQuery,cLevel,maxLevel);
		return 1;
		}

		/// <summary>
		/// Runs the query and copies each row into a node: the first into this, each later one into
		/// a new node linked after the previous. Columns are read by position 0 to 13, so the query
		/// must return the full row in table order. NULL columns leave the node's earlier value.
		/// With no rows, this node is left unchanged. It always returns 1.
		/// </summary>
		public int GetDBbySql(string connStr,string myQuery,int cLevel,int maxLevel)
		{
			DGDgChApply b;
			DGDgChApply bLast = null;

			SqlConnection myConnA = new SqlConnection(connStr);
			SqlCommand myCommandA = new SqlCommand(myQuery, myConnA);
    	    myConnA.Open();
			SqlDataReader myReaderA = myCommandA.ExecuteReader();

			int iFirst = 0;
			while (myReaderA.Read())
			{
			if (iFirst == 0)
    	    	b = this; 
			else  
    	    	b = new DGDgChApply(); 

			iFirst++;
			if (bLast != null) bLast.next = b;
			if (!myReaderA.IsDBNull(0)) b.IDX = myReaderA.GetInt32(0);
			if (!myReaderA.IsDBNull(1)) b.XSource_IDX = myReaderA.GetInt32(1);
			if (!myReaderA.IsDBNull(2)) b.XParent_IDX = myReaderA.GetInt32(2);
			if (!myReaderA.IsDBNull(3)) b.XParent_TBL = myReaderA.GetString(3);
			if (!myReaderA.IsDBNull(4)) b.XParent_OBJ = myReaderA.GetString(4);
			if (!myReaderA.IsDBNull(5)) b.XCreateTime = myReaderA.GetDateTime(5);
			if (!myReaderA.IsDBNull(6)) b.XTime = myReaderA.GetDateTime(6);
			if (!myReaderA.IsDBNull(7)) b.XOwner = myReaderA.GetString(7);
			if (!myReaderA.IsDBNull(8)) b.XReadPrvg = myReaderA.GetInt32(8);
			if (!myReaderA.IsDBNull(9)) b.XWritePrvg = myReaderA.GetInt32(9);
			if (!myReaderA.IsDBNull(10)) b.XCurrent = myReaderA.GetInt32(10);
			if (!myReaderA.IsDBNull(11)) b.XStatus = myReaderA.GetInt32(11);
			if (!myReaderA.IsDBNull(12)) b.ChApply_From = myReaderA.GetString(12);
			if (!myReaderA.IsDBNull(13)) b.ChApply_Value = myReaderA.GetString(13);
			bLast = b;
			}
			myReaderA.Close();
			myConnA.Close();

			return 1;
		}

		/// <summary>
		/// Lists the twelve audit columns, prefixed with the table name, in the order
		/// GetDBHeadbySql reads them. The prefixes keep the list usable in queries that join other
		/// tables.
		/// </summary>
		public String GetDBHeadFields()
		{
			return @"DgChApply.IDX,DgChApply.XSource_IDX,DgChApply.XParent_IDX,DgChApply.XParent_TBL,DgChApply.XParent_OBJ,DgChApply.XCreateTime,DgChApply.XTime,DgChApply.XOwner,DgChApply.XReadPrvg,DgChApply.XWritePrvg,DgChApply.XCurrent,DgChApply.XStatus";
		}


		/// <summary>
		/// Loads only the audit columns of row iID, whether or not the row is current.
		/// </summary>
		public int GetDBHead(string connStr,int iID,int cLevel,int maxLevel)
		{
			String myFields = GetDBHeadFields();
			string myQuery = "SELECT " + myFields + " FROM DgChApply" + " WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
			return 1;
		}


		/// <summary>
		/// Loads the audit columns of every current row under parent iPar.
		/// </summary>
		public int GetDBHeadbyPar(string connStr,int iPar,int cLevel,int maxLevel)
		{
		String myFields = GetDBHeadFields();
		string myQuery = "SELECT " + myFields + " from DgChApply where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
		GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
		return 1;
		}

		/// <summary>
		/// sFilter is appended straight after the table name, so the caller supplies its own WHERE
		/// clause; for example, " WHERE DgChApply.XParent_IDX = 5" gains " AND DgChApply.XCurrent =
		/// 1". An empty or null filter becomes " WHERE DgChApply.XCurrent = 1".
		/// </summary>
		public int GetDBHeadbyFilter(string connStr,string sFilter,int cLevel,int maxLevel)
		{
		String myFields = GetDBHeadFields();
		string myQuery = "SELECT " + myFields + " from DgChApply ";
		if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND DgChApply.XCurrent = 1"; else myQuery = myQuery + " WHERE DgChApply.XCurrent = 1";
		GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
		return 1;
		}


		/// <summary>
		/// Adds DISTINCT when asked, then TOP n when nMax is positive. The query already ends in
		/// "WHERE XCurrent = 1 ", so sFilter must continue that condition. Example: with nMax 10
		/// and filter "AND XParent_IDX = 5", the query reads "SELECT  TOP 10 … from DgChApply WHERE
		/// XCurrent = 1 AND XParent_IDX = 5 AND DgChApply.XCurrent = 1".
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr,string sFilter,bool IsDistinct,int nMax,int cLevel,int maxLevel)
		{
		String myFields = GetDBHeadFields();
		string myQuery = "SELECT " ;

		if (IsDistinct) myQuery = myQuery + " DISTINCT";
		if (nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString();

		myQuery = myQuery + " " + myFields + " from DgChApply" + " WHERE XCurrent = 1 ";


		if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND DgChApply.XCurrent = 1";
		GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
		return 1;
		}


		/// <summary>
		/// Replaces every "$HEADFIELDS" token in sQuery with the audit column list. Example:
		/// "SELECT $HEADFIELDS FROM DgChApply WHERE IDX=3" becomes a header load of row 3.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr,string sQuery,int cLevel,int maxLevel)
		{
		String myFields = GetDBHeadFields();
		String myQuery = sQuery.Replace("$HEADFIELDS",myFields);
		GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
		return 1;
		}

		/// <summary>
		/// Builds the chain the same way as GetDBbySql, but reads only the twelve audit columns.
		/// From and Value keep their earlier values, which are null on newly created nodes.
		/// </summary>
		public int GetDBHeadbySql(string connStr,string myQuery,int cLevel,int maxLevel)
		{
			DGDgChApply b;
			DGDgChApply bLast = null;

			SqlConnection myConnA = new SqlConnection(connStr);
			SqlCommand myCommandA = new SqlCommand(myQuery, myConnA);
    	    myConnA.Open();
			SqlDataReader myReaderA = myCommandA.ExecuteReader();

			int iFirst = 0;
			while (myReaderA.Read())
			{
			if (iFirst == 0)
    	    	b = this; 
			else  
    	    	b = new DGDgChApply(); 

			iFirst++;
			if (bLast != null) bLast.next = b;
			if (!myReaderA.IsDBNull(0)) b.IDX = myReaderA.GetInt32(0);
			if (!myReaderA.IsDBNull(1)) b.XSource_IDX = myReaderA.GetInt32(1);
			if (!myReaderA.IsDBNull(2)) b.XParent_IDX = myReaderA.GetInt32(2);
			if (!myReaderA.IsDBNull(3)) b.XParent_TBL = myReaderA.GetString(3);
			if (!myReaderA.IsDBNull(4)) b.XParent_OBJ = myReaderA.GetString(4);
			if (!myReaderA.IsDBNull(5)) b.XCreateTime = myReaderA.GetDateTime(5);
			if (!myReaderA.IsDBNull(6)) b.XTime = myReaderA.GetDateTime(6);
			if (!myReaderA.IsDBNull(7)) b.XOwner = myReaderA.GetString(7);
			if (!myReaderA.IsDBNull(8)) b.XReadPrvg = myReaderA.GetInt32(8);
			if (!myReaderA.IsDBNull(9)) b.XWritePrvg = myReaderA.GetInt32(9);
			if (!myReaderA.IsDBNull(10)) b.XCurrent = myReaderA.GetInt32(10);
			// HeaderOnly is added only when the status column is non-null. A NULL status leaves
			// the constructor's plain Actived value.
			if (!myReaderA.IsDBNull(11)) b.XStatus = myReaderA.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
			bLast = b;
			}
			myReaderA.Close();
			myConnA.Close();

			return 1;
		}

		/// <summary>
		/// Same as the header loader above, and also adds each filled node, including this one, to
		/// aList in read order. The list and the chain hold the same objects.
		/// </summary>
		public int GetDBHeadbySql(string connStr,string myQuery,ArrayList aList,int cLevel,int maxLevel)
		{
			DGDgChApply b;
			DGDgChApply bLast = null;

			SqlConnection myConnA = new SqlConnection(connStr);
			SqlCommand myCommandA = new SqlCommand(myQuery, myConnA);
    	    myConnA.Open();
			SqlDataReader myReaderA = myCommandA.ExecuteReader();

			int iFirst = 0;
			while (myReaderA.Read())
			{
			if (iFirst == 0)
    	    	b = this; 
			else  
    	    	b = new DGDgChApply(); 

			iFirst++;
			if (bLast != null) bLast.next = b;
			if (!myReaderA.IsDBNull(0)) b.IDX = myReaderA.GetInt32(0);
			if (!myReaderA.IsDBNull(1)) b.XSource_IDX = myReaderA.GetInt32(1);
			if (!myReaderA.IsDBNull(2)) b.XParent_IDX = myReaderA.GetInt32(2);
			if (!myReaderA.IsDBNull(3)) b.XParent_TBL = myReaderA.GetString(3);
			if (!myReaderA.IsDBNull(4)) b.XParent_OBJ = myReaderA.GetString(4);
			if (!myReaderA.IsDBNull(5)) b.XCreateTime = myReaderA.GetDateTime(5);
			if (!myReaderA.IsDBNull(6)) b.XTime = myReaderA.GetDateTime(6);
			if (!myReaderA.IsDBNull(7)) b.XOwner = myReaderA.GetString(7);
			if (!myReaderA.IsDBNull(8)) b.XReadPrvg = myReaderA.GetInt32(8);
			if (!myReaderA.IsDBNull(9)) b.XWritePrvg = myReaderA.GetInt32(9);
			if (!myReaderA.IsDBNull(10)) b.XCurrent = myReaderA.GetInt32(10);
			if (!myReaderA.IsDBNull(11)) b.XStatus = myReaderA.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
			aList.Add(b);
			bLast = b;
			}
			myReaderA.Close();
			myConnA.Close();

			return 1;
		}

		/// <summary>
		/// Same as the full-row loader, and also adds each filled node, including this one, to
		/// aList in read order.
		/// </summary>
		public int GetDBbySql(string connStr,string myQuery,ArrayList aList,int cLevel,int maxLevel)
		{
			DGDgChApply b;
			DGDgChApply bLast = null;

			SqlConnection myConnA = new SqlConnection(connStr);
			SqlCommand myCommandA = new SqlCommand(myQuery, myConnA);
    	    myConnA.Open();
			SqlDataReader myReaderA = myCommandA.ExecuteReader();

			int iFirst = 0;
			while (myReaderA.Read())
			{
			if (iFirst == 0)
    	    	b = this; 
			else  
    	    	b = new DGDgChApply(); 

			iFirst++;
			if (bLast != null) bLast.next = b;
			if (!myReaderA.IsDBNull(0)) b.IDX = myReaderA.GetInt32(0);
			if (!myReaderA.IsDBNull(1)) b.XSource_IDX = myReaderA.GetInt32(1);
			if (!myReaderA.IsDBNull(2)) b.XParent_IDX = myReaderA.GetInt32(2);
			if (!myReaderA.IsDBNull(3)) b.XParent_TBL = myReaderA.GetString(3);
			if (!myReaderA.IsDBNull(4)) b.XParent_OBJ = myReaderA.GetString(4);
			if (!myReaderA.IsDBNull(5)) b.XCreateTime = myReaderA.GetDateTime(5);
			if (!myReaderA.IsDBNull(6)) b.XTime = myReaderA.GetDateTime(6);
			if (!myReaderA.IsDBNull(7)) b.XOwner = myReaderA.GetString(7);
			if (!myReaderA.IsDBNull(8)) b.XReadPrvg = myReaderA.GetInt32(8);
			if (!myReaderA.IsDBNull(9)) b.XWritePrvg = myReaderA.GetInt32(9);
			if (!myReaderA.IsDBNull(10)) b.XCurrent = myReaderA.GetInt32(10);
			if (!myReaderA.IsDBNull(11)) b.XStatus = myReaderA.GetInt32(11);
			if (!myReaderA.IsDBNull(12)) b.ChApply_From = myReaderA.GetString(12);
			if (!myReaderA.IsDBNull(13)) b.ChApply_Value = myReaderA.GetString(13);
			aList.Add(b);
			bLast = b;
			}
			myReaderA.Close();
			myConnA.Close();

			return 1;
		}
		/// <summary>
		/// Follows next until it reaches the node with no successor. Because the walk starts at
		/// this, calling it on an instance returns this for a single-node chain.
		/// </summary>
		public DGDgChApply GetLast()
		{
			for (DGDgChApply b = this; b != null; b = b.next)
			{
				if (b.next == null)  return b;
			}
			return null;
		}

	/// <summary>
	/// Copies every field except IDX from each node of bp into this node and into new nodes linked
	/// after it. This node keeps its own IDX, and new nodes start at 0. If bp has one node, this
	/// node's existing next is kept. It returns 0 for a null bp and 1 otherwise.
	/// </summary>
	public int XCopy(DGDgChApply bp)
		{
			if (bp == null) return 0;

			int iFirst = 0;
			DGDgChApply pLast = null;
			DGDgChApply a = this;
			DGDgChApply b = this;
			for (DGDgChApply p = bp; p != null; p = p.next)
			{
				if (iFirst != 0)  
				{
					a = new DGDgChApply();
					pLast.next = a;
				}
				iFirst++;
				a.XSource_IDX = p.XSource_IDX;
				a.XParent_IDX = p.XParent_IDX;
				a.XParent_TBL = p.XParent_TBL;
				a.XParent_OBJ = p.XParent_OBJ;
				a.XCreateTime = p.XCreateTime;
				a.XTime = p.XTime;
				a.XOwner = p.XOwner;
				a.XReadPrvg = p.XReadPrvg;
				a.XWritePrvg = p.XWritePrvg;
				a.XCurrent = p.XCurrent;
				a.XStatus = p.XStatus;
				a.ChApply_From = p.ChApply_From;
				a.ChApply_Value = p.ChApply_Value;
				pLast = a;
			}
			return 1;
		}

		/// <summary>
		/// Writes one "name: value" line per field, indented by nind spaces, with the audit fields
		/// only when iopt is positive, and separates nodes with a blank line. A node with IDX of
		/// zero or less yields an empty string and ends the recursion there.
		/// </summary>
		public string ToString(int nind,int iopt)
		{
			string RetStr = "";
			if (IDX <= 0) return RetStr;

			string ap = "";
			for (int i=0; i < nind; i++) ap = ap + " ";

			RetStr = RetStr + ap + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0)  
			{
			RetStr = RetStr + ap + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
			RetStr = RetStr + ap + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
			RetStr = RetStr + ap + "XParent_TBL: " + XParent_TBL + "\r\n";
			RetStr = RetStr + ap + "XParent_OBJ: " + XParent_OBJ + "\r\n";
			if (XCreateTime != null) RetStr = RetStr + ap + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
			if (XTime != null) RetStr = RetStr + ap + "XTime: " + XTime.ToString() + "\r\n";
			if (XOwner != null) RetStr = RetStr + ap + "XOwner: " + XOwner + "\r\n";
			RetStr = RetStr + ap + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
			RetStr = RetStr + ap + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
			RetStr = RetStr + ap + "XCurrent: " + XCurrent.ToString() + "\r\n";
			RetStr = RetStr + ap + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			RetStr = RetStr + ap + "ChApply_From: " + ChApply_From + "\r\n";
			RetStr = RetStr + ap + "ChApply_Value: " + ChApply_Value + "\r\n";
			if (next != null) RetStr = RetStr + "\r\n" + next.ToString(nind,iopt);
			return RetStr;
		}

		/// <summary>
		/// Emits one paragraph for the key and one for each content field, indented with nbsp
		/// entities. The key links to "DGDgChApply:" plus IDX. Only the content values are
		/// HTML-encoded. The same IDX rule as ToString stops the recursion.
		/// </summary>
		public string ToHTML(int nind)
		{
			string RetStr = "";
			if (IDX <= 0) return RetStr;

			string ap = "";
			for (int i=0; i < nind; i++) ap = ap + "&nbsp;";

			RetStr = RetStr + "<P class=\"MsoNormal\"><span>" + ap + "<b>*DgChApply: </b></span><a href=\"DGDgChApply:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			RetStr = RetStr + "<P class=\"MsoNormal\"><span>" + ap + "&nbsp;&nbsp;<b>ChApply_From: </b>" + System.Net.WebUtility.HtmlEncode(ChApply_From) + "</span></P>";
			RetStr = RetStr + "<P class=\"MsoNormal\"><span>" + ap + "&nbsp;&nbsp;<b>ChApply_Value: </b>" + System.Net.WebUtility.HtmlEncode(ChApply_Value) + "</span></P>";
			if (next != null) RetStr = RetStr +  next.ToHTML(nind);
			return RetStr;
		}

		/// <summary>
		/// Marks each node with its key twice in a tag; for example, IDX 12 gives
		/// "*DgChApply:&lt;&lt;12@DGDgChApply:12&gt;&gt;", followed by the two content lines
		/// indented two spaces past nind.
		/// </summary>
		public string ToTagString(int nind)
		{
			string RetStr = "";
			if (IDX <= 0) return RetStr;

			string ap = "";
			for (int i=0; i < nind; i++) ap = ap + " ";

			RetStr = RetStr + ap + "*DgChApply:<<" + IDX.ToString() + "@DGDgChApply:" + IDX.ToString() + ">>\r\n";
			RetStr = RetStr + ap + "  ChApply_From: " + ChApply_From + "\r\n";
			RetStr = RetStr + ap + "  ChApply_Value: " + ChApply_Value + "\r\n";
			if (next != null) RetStr = RetStr +  next.ToTagString(nind);
			return RetStr;
		}
	}
}
