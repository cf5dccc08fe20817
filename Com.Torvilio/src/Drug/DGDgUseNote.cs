/*
 * Stores rows of the DgUseNote table, each a source label and a note text with common header
 * columns for parent link, times, owner, privileges, current flag and status, and chains several
 * rows through the next field. Reading methods run a query, copy the first row into this object
 * and append a new node for each later row. Writing methods walk the chain from this object and
 * run one stored procedure per node, each on its own connection, then store the returned key in
 * that node's IDX. Header-only reads fill just the first twelve columns and add HeaderOnly to
 * XStatus, and the formatting methods render the chain as XML, text, HTML or tagged text.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;


using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Drug
{
	/// <summary>
	/// One DgUseNote row and the head of a singly linked chain of rows. Whichever node a method is
	/// called on acts as the head of the chain.
	/// </summary>
	[Serializable()]
	public  class DGDgUseNote
	{

/// <summary>
/// Database key of the row. It stays 0 until a read fills it or AddDB or EditDB stores the value
/// returned by the stored procedure, and several methods treat a value of 0 or less as no saved
/// row.
/// </summary>
public int  IDX;
/// <summary>
/// Read and written like the other header columns, and kept by XCopy.
/// </summary>
public int  XSource_IDX;
/// <summary>
/// Key of the owning DGDrug row. AddDB and EditDB copy the head's value into every node, and
/// GetParentData and GetParentStr look up a parent only when it is above 0.
/// </summary>
public int  XParent_IDX;
/// <summary>
/// Parent table name. AddDB and EditDB set it to "Drug" when it is null or empty.
/// </summary>
public string  XParent_TBL;
/// <summary>
/// Parent object type name. AddDB and EditDB set it to "DGDrug" when it is null or empty.
/// </summary>
public string  XParent_OBJ;
/// <summary>
/// Nullable, so a missing value is sent to the database as DBNull and is left out of ToXML and
/// ToString.
/// </summary>
public DateTime ? XCreateTime;
public DateTime ? XTime;
public string  XOwner;
public int  XReadPrvg;
public int  XWritePrvg;
/// <summary>
/// Compared with 1 by the queries that read current rows only.
/// </summary>
public int  XCurrent;
/// <summary>
/// Set to Actived on creation. Header-only reads store the database value plus HeaderOnly.
/// </summary>
public int  XStatus;
/// <summary>
/// Label written to an NVarChar(256) parameter and matched exactly by FindByName.
/// </summary>
public string  DgUseNote_From;
/// <summary>
/// Note text, sent as NText. Used for the content match in FindByName and rewritten in place by
/// ResetLink.
/// </summary>
public string  DgUseNote_Value;

/// <summary>
/// Next row in the chain, or null at the tail. The read methods link new nodes here in the order
/// the reader returns them.
/// </summary>
public  DGDgUseNote next = null;

/// <summary>
/// For each node in the chain, clears the links in DgUseNote_Value with Helper.RemoveLink and then
/// applies new ones from aList with Helper.SetLink. Removing first keeps the same note from being
/// marked twice when this runs again.
/// </summary>
public void ResetLink(List<SubjectXX> aList)
{
	for (DGDgUseNote ss = this; ss!=null; ss = ss.next)
	{
		Helper.RemoveLink(ref ss.DgUseNote_Value);
		Helper.SetLink(ref ss.DgUseNote_Value,aList);
	}
}

		/// <summary>
		/// Parent drug record, filled only by GetParentData.
		/// </summary>
		public DGDrug aParent = null;
		/// <summary>
		/// Stamps a new row with the current time for both creation and change time, the current
		/// user and privileges from MDGVar, the current flag and Actived status. XCopy and the read
		/// methods then overwrite these values on the nodes they create.
		/// </summary>
		public DGDgUseNote ()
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
		/// Sets the same defaults as the constructor, so an object that is already in use can be
		/// stamped again as a new record.
		/// </summary>
		public void Init ()
		{
			XCreateTime = DateTime.Now; 
			XTime = DateTime.Now; 
			XOwner = MDGVar.CurrentUserID; 
			XReadPrvg = MDGVar.ReadPrivilege; 
			XWritePrvg = MDGVar.WritePrivilege; 
			XCurrent = (int)MDGVar.XCurrent.Current; 
			XStatus = (int)RecordStatusEnum.Actived; 


		}
		/*
		================================================================
		get parent 
		================================================================
		*/
		public void GetParentData (string connStr, int cLevel, int maxLevel)
		{
			if (XParent_IDX > 0)
			{
				aParent = new DGDrug ();
				aParent.GetDB (connStr, XParent_IDX, cLevel, maxLevel);
			}
		}

		/// <summary>
		/// Returns the parent drug's display string, or an empty string when there is no parent
		/// key.
		/// </summary>
		public string GetParentStr (string connStr)
		{
			if (XParent_IDX > 0)
			{
				DGDrug p = new DGDrug ();
				return p.GetDisplayStr (connStr, XParent_IDX);
			}
			return "";
		}

		/// <summary>
		/// Builds XML for this node. When iOne is 0 it recurses down the chain. Only the outermost
		/// call gets the sTag wrapper, because the recursive call passes an empty tag. With iHead
		/// above 0 it adds the header attributes. Example: sTag "List", one node with IDX 5 and
		/// From "a", iHead 0 gives "&lt;List&gt; &lt;DGDgUseNote&gt; &lt;DGDgUseNotetop IDX='5'
		/// DgUseNote_From='a' /&gt;&lt;/DGDgUseNote&gt; &lt;/List&gt; ".
		/// </summary>
		public string ToXML (int iOne, string sTag, int iHead)
		{
			string s = "";

			if (sTag!="" && sTag!=null)
			{
				s += "<" + sTag + "> ";
			}
			s += "<DGDgUseNote> ";

			s += "<DGDgUseNotetop ";
			s += "IDX='" + IDX.ToString() + "' ";
			if (iHead > 0)
			{
				s += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				s += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				s += "XParent_TBL='" + XParent_TBL + "' ";
				s += "XParent_OBJ='" + XParent_OBJ + "' ";
				if (XCreateTime.HasValue) s += "XCreateTime='" + XCreateTime.ToString() + "' ";
				if (XTime.HasValue) s += "XTime='" + XTime.ToString() + "' ";
				if (XOwner!=null) s += "XOwner='" + XOwner + "' ";
				s += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				s += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				s += "XCurrent='" + XCurrent.ToString() + "' ";
				s += "XStatus='" + XStatus.ToString() + "' ";
			}
			// The two note values are escaped with SecurityElement.Escape so quotes and angle
			// brackets in them cannot break the attribute. Null values are left out entirely.
			if (DgUseNote_From!=null) s += "DgUseNote_From='" + System.Security.SecurityElement.Escape(DgUseNote_From) + "' "; 
			if (DgUseNote_Value!=null) s += "DgUseNote_Value='" + System.Security.SecurityElement.Escape(DgUseNote_Value) + "' "; 

			s += "/>";

			s += "</DGDgUseNote> ";

			// Each following node is appended inside the outer tag, separated by a space.
			if (iOne==0 && next != null) s += " " + next.ToXML (iOne, "", iHead);
			if (sTag!="" && sTag!=null)
			{
				s += "</" + sTag + "> ";
			}

			return s;
		}

		/*
		============================================
		database code
		============================================
		*/


		/*
		================================================================
		AddDB
		================================================================
		*/
		public int AddDB (string connStr, bool fChild, bool fCheckName)
		{
			int nRet = 0;
			int idx = 0;
			for (DGDgUseNote ss = this; ss!=null; ss = ss.next)
			{
				// Every node gets the head's parent key, so the whole chain is saved under one
				// parent.
				ss.XParent_IDX = XParent_IDX;
				SqlConnection myConnection = new SqlConnection (connStr);
				SqlCommand myCmd = new SqlCommand("DgUseNoteAdd", myConnection);
				myCmd.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter prmRetVal = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				prmRetVal.Direction = System.Data.ParameterDirection.ReturnValue;
				myCmd.Parameters.Add(prmRetVal );

				// These defaults are set before the parameters are built, so the empty-name case
				// is stored as the drug parent.
				if (String.IsNullOrEmpty(ss.XParent_TBL)) ss.XParent_TBL = "Drug";
				if (String.IsNullOrEmpty(ss.XParent_OBJ)) ss.XParent_OBJ = "DGDrug";

				SqlParameter pXSource_IDX = new SqlParameter ("@XSource_IDX", System.Data.SqlDbType.Int, 4);
				pXSource_IDX.Value = ss.XSource_IDX;
				myCmd.Parameters.Add (pXSource_IDX);
				SqlParameter pXParent_IDX = new SqlParameter ("@XParent_IDX", System.Data.SqlDbType.Int, 4);
				pXParent_IDX.Value = ss.XParent_IDX;
				myCmd.Parameters.Add (pXParent_IDX);
				SqlParameter pXParent_TBL = new SqlParameter ("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
				if (ss.XParent_TBL == null) pXParent_TBL.Value = System.DBNull.Value; else pXParent_TBL.Value = ss.XParent_TBL;
				myCmd.Parameters.Add (pXParent_TBL);
				SqlParameter pXParent_OBJ = new SqlParameter ("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
				if (ss.XParent_OBJ == null) pXParent_OBJ.Value = System.DBNull.Value; else pXParent_OBJ.Value = ss.XParent_OBJ;
				myCmd.Parameters.Add (pXParent_OBJ);
				SqlParameter pXCreateTime = new SqlParameter ("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
				if (ss.XCreateTime.HasValue == false) pXCreateTime.Value = System.DBNull.Value; else pXCreateTime.Value = ss.XCreateTime;
				myCmd.Parameters.Add (pXCreateTime);
				SqlParameter pXTime = new SqlParameter ("@XTime", System.Data.SqlDbType.DateTime, 8);
				if (ss.XTime.HasValue == false) pXTime.Value = System.DBNull.Value; else pXTime.Value = ss.XTime;
				myCmd.Parameters.Add (pXTime);
				SqlParameter pXOwner = new SqlParameter ("@XOwner", System.Data.SqlDbType.NVarChar, 64);
				if (ss.XOwner == null) pXOwner.Value = System.DBNull.Value; else pXOwner.Value = ss.XOwner;
				myCmd.Parameters.Add (pXOwner);
				SqlParameter pXReadPrvg = new SqlParameter ("@XReadPrvg", System.Data.SqlDbType.Int, 4);
				pXReadPrvg.Value = ss.XReadPrvg;
				myCmd.Parameters.Add (pXReadPrvg);
				SqlParameter pXWritePrvg = new SqlParameter ("@XWritePrvg", System.Data.SqlDbType.Int, 4);
				pXWritePrvg.Value = ss.XWritePrvg;
				myCmd.Parameters.Add (pXWritePrvg);
				SqlParameter pXCurrent = new SqlParameter ("@XCurrent", System.Data.SqlDbType.Int, 4);
				pXCurrent.Value = ss.XCurrent;
				myCmd.Parameters.Add (pXCurrent);
				SqlParameter pXStatus = new SqlParameter ("@XStatus", System.Data.SqlDbType.Int, 4);
				pXStatus.Value = ss.XStatus;
				myCmd.Parameters.Add (pXStatus);
				SqlParameter pDgUseNote_From = new SqlParameter ("@DgUseNote_From", System.Data.SqlDbType.NVarChar, 256);
				if (ss.DgUseNote_From == null) pDgUseNote_From.Value = System.DBNull.Value; else pDgUseNote_From.Value = ss.DgUseNote_From;
				myCmd.Parameters.Add (pDgUseNote_From);
				// NText takes no size, unlike the other string parameters, so long note texts are
				// not cut to a length.
				SqlParameter pDgUseNote_Value = new SqlParameter ("@DgUseNote_Value", System.Data.SqlDbType.NText);
				if (ss.DgUseNote_Value == null) pDgUseNote_Value.Value = System.DBNull.Value; else pDgUseNote_Value.Value = ss.DgUseNote_Value;
				myCmd.Parameters.Add (pDgUseNote_Value);

				myConnection.Open();
				myCmd.ExecuteNonQuery();
				myConnection.Close();
				// The procedure's RETURN_VALUE is read after the connection closes. It is the new
				// row key and becomes the node's IDX.
				idx = (int) prmRetVal.Value;
				ss.IDX = idx;

				// Keeps the first key above 0, so later nodes do not replace it.
				if (nRet <= 0) nRet = idx;
			}
			return nRet;
		}

		/*
		================================================================
		copy
		================================================================
		*/
		public int CopyDB (string connStr, int iIDX, 
					int iCurrent, int iStatus)
		{
			if (iIDX <= 0) return 0;
			SqlConnection myConnection = new SqlConnection (connStr);
			SqlCommand myCmd = new SqlCommand("DgUseNoteCopy", myConnection);
			myCmd.CommandType = System.Data.CommandType.StoredProcedure;
			SqlParameter prmRetVal = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
			prmRetVal.Direction = System.Data.ParameterDirection.ReturnValue;
			myCmd.Parameters.Add(prmRetVal);

			SqlParameter pIDX = new SqlParameter ("@IDX", System.Data.SqlDbType.Int, 4);
			pIDX.Value = iIDX;
			myCmd.Parameters.Add (pIDX);
			SqlParameter pXCurrent = new SqlParameter ("@XCurrent", System.Data.SqlDbType.Int, 4);
			pXCurrent.Value = iCurrent;
			myCmd.Parameters.Add (pXCurrent);
			SqlParameter pXStatus = new SqlParameter ("@XStatus", System.Data.SqlDbType.Int, 4);
			pXStatus.Value = iStatus;
			myCmd.Parameters.Add (pXStatus);

			myConnection.Open();
			myCmd.ExecuteNonQuery();
			int iRet = (int) prmRetVal.Value;
			myConnection.Close();
			return iRet;
		}

		/*
		================================================================
		FindByName
		================================================================
		*/
		public int FindByName(string connStr, string sName, string sContent, int iParent)
		{
			// Single quotes in the label are doubled so the value stays inside its N'...' literal,
			// and a null label becomes an empty string. The text goes through
			// Helper.MakeGoodSqlValue. The ntext column is cast to NVARCHAR(MAX) because SQL
			// Server cannot compare ntext with =.
			string sSql = "SELECT * from [DgUseNote] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString()
				+ " AND [DgUseNote_From] = N'" + (sName ?? "").Replace("'", "''") + "' AND CAST([DgUseNote_Value] AS NVARCHAR(MAX)) = N'"
				+ Helper.MakeGoodSqlValue(sContent) + "'";
			DGDgUseNote DGDgUseNote = new DGDgUseNote ();
			DGDgUseNote.GetDBbySql (connStr, sSql, 0, -1);
			return DGDgUseNote.IDX;
		}

		/*
		================================================================
		EditDB
		================================================================
		*/
		public int EditDB (string connStr, bool fChild, bool fCheckName)
		{
			int idx = 0;
			int nRet = 0;
			string sSP = "";
			for (DGDgUseNote ss = this; ss!=null; ss = ss.next)
			{
				ss.XParent_IDX = XParent_IDX;
				// With fCheckName, the node's own IDX is replaced by the key of a row with the
				// same label and text under the same parent. A matching row is then edited instead
				// of added again, and a note with no match gets IDX 0 and is inserted.
				if (fCheckName) ss.IDX = FindByName (connStr, ss.DgUseNote_From, ss.DgUseNote_Value, ss.XParent_IDX);
				SqlConnection myConnection = new SqlConnection (connStr);
				sSP = "DgUseNoteAdd";
				if (ss.IDX > 0) sSP = "DgUseNoteEdit";
				SqlCommand myCmd = new SqlCommand(sSP, myConnection);
				myCmd.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter prmRetVal = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				prmRetVal.Direction = System.Data.ParameterDirection.ReturnValue;
				myCmd.Parameters.Add(prmRetVal);

				if (String.IsNullOrEmpty(ss.XParent_TBL)) ss.XParent_TBL = "Drug";
				if (String.IsNullOrEmpty(ss.XParent_OBJ)) ss.XParent_OBJ = "DGDrug";

				SqlParameter pXSource_IDX = new SqlParameter ("@XSource_IDX", System.Data.SqlDbType.Int, 4);
				pXSource_IDX.Value = ss.XSource_IDX;
				myCmd.Parameters.Add (pXSource_IDX);
				SqlParameter pXParent_IDX = new SqlParameter ("@XParent_IDX", System.Data.SqlDbType.Int, 4);
				pXParent_IDX.Value = ss.XParent_IDX;
				myCmd.Parameters.Add (pXParent_IDX);
				SqlParameter pXParent_TBL = new SqlParameter ("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
				if (ss.XParent_TBL == null) pXParent_TBL.Value = System.DBNull.Value; else pXParent_TBL.Value = ss.XParent_TBL;
				myCmd.Parameters.Add (pXParent_TBL);
				SqlParameter pXParent_OBJ = new SqlParameter ("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
				if (ss.XParent_OBJ == null) pXParent_OBJ.Value = System.DBNull.Value; else pXParent_OBJ.Value = ss.XParent_OBJ;
				myCmd.Parameters.Add (pXParent_OBJ);
				SqlParameter pXCreateTime = new SqlParameter ("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
				if (ss.XCreateTime.HasValue == false) pXCreateTime.Value = System.DBNull.Value; else pXCreateTime.Value = ss.XCreateTime;
				myCmd.Parameters.Add (pXCreateTime);
				SqlParameter pXTime = new SqlParameter ("@XTime", System.Data.SqlDbType.DateTime, 8);
				if (ss.XTime.HasValue == false) pXTime.Value = System.DBNull.Value; else pXTime.Value = ss.XTime;
				myCmd.Parameters.Add (pXTime);
				SqlParameter pXOwner = new SqlParameter ("@XOwner", System.Data.SqlDbType.NVarChar, 64);
				if (ss.XOwner == null) pXOwner.Value = System.DBNull.Value; else pXOwner.Value = ss.XOwner;
				myCmd.Parameters.Add (pXOwner);
				SqlParameter pXReadPrvg = new SqlParameter ("@XReadPrvg", System.Data.SqlDbType.Int, 4);
				pXReadPrvg.Value = ss.XReadPrvg;
				myCmd.Parameters.Add (pXReadPrvg);
				SqlParameter pXWritePrvg = new SqlParameter ("@XWritePrvg", System.Data.SqlDbType.Int, 4);
				pXWritePrvg.Value = ss.XWritePrvg;
				myCmd.Parameters.Add (pXWritePrvg);
				SqlParameter pXCurrent = new SqlParameter ("@XCurrent", System.Data.SqlDbType.Int, 4);
				pXCurrent.Value = ss.XCurrent;
				myCmd.Parameters.Add (pXCurrent);
				SqlParameter pXStatus = new SqlParameter ("@XStatus", System.Data.SqlDbType.Int, 4);
				pXStatus.Value = ss.XStatus;
				myCmd.Parameters.Add (pXStatus);
				SqlParameter pDgUseNote_From = new SqlParameter ("@DgUseNote_From", System.Data.SqlDbType.NVarChar, 256);
				if (ss.DgUseNote_From == null) pDgUseNote_From.Value = System.DBNull.Value; else pDgUseNote_From.Value = ss.DgUseNote_From;
				myCmd.Parameters.Add (pDgUseNote_From);
				SqlParameter pDgUseNote_Value = new SqlParameter ("@DgUseNote_Value", System.Data.SqlDbType.NText);
				if (ss.DgUseNote_Value == null) pDgUseNote_Value.Value = System.DBNull.Value; else pDgUseNote_Value.Value = ss.DgUseNote_Value;
				myCmd.Parameters.Add (pDgUseNote_Value);

				// Only the edit procedure receives the row key. The add procedure gets the same
				// parameter set as in AddDB.
				if (ss.IDX > 0)
				{
					SqlParameter pIDX = new SqlParameter ("@IDX", System.Data.SqlDbType.Int, 4);
					pIDX.Value = ss.IDX;
					myCmd.Parameters.Add (pIDX);
				}

				myConnection.Open();
				myCmd.ExecuteNonQuery();
				myConnection.Close();
				idx = (int) prmRetVal.Value;
				if (nRet <= 0) nRet = idx;
				ss.IDX = idx;
			}
			// Logs the procedure used for the last node, the head's label and the returned key.
			Console.WriteLine("DGDgUseNote {0} {1}  => {2}", sSP, DgUseNote_From, nRet);
			return nRet;
		}

		/*
		================================================================
		DeleteDB
		================================================================
		*/
		public int DeleteDB (string connStr, bool fChild)
		{
			for (DGDgUseNote ss = this; ss!=null; ss = ss.next)
			{
				if (ss.IDX <= 0) return 0;

				SqlConnection myConnection = new SqlConnection (connStr);
				SqlCommand myCmd = new SqlCommand("DgUseNoteDelete", myConnection);
				myCmd.CommandType = System.Data.CommandType.StoredProcedure;

				SqlParameter prmRetVal = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				prmRetVal.Direction = System.Data.ParameterDirection.ReturnValue;
				myCmd.Parameters.Add(prmRetVal);

				SqlParameter pIDX = new SqlParameter ("@IDX", System.Data.SqlDbType.Int, 4);
				pIDX.Value = ss.IDX;
				myCmd.Parameters.Add (pIDX);

				myConnection.Open();
				myCmd.ExecuteNonQuery();
				myConnection.Close();
			}
			return 1;
		}

		/*
		================================================================
		GetDisplayStr
		================================================================
		*/
		public string GetDisplayStr (string connStr, int iID)
		{
			string sRet = iID.ToString() ?? "";
			string sSql = "SELECT DgUseNote_From,DgUseNote_Value FROM DgUseNote WHERE XCurrent=1 AND IDX=" + iID.ToString();

			SqlConnection myConnection = new SqlConnection (connStr);
			SqlCommand myCommand = new SqlCommand (sSql, myConnection);
			myConnection.Open ();
			SqlDataReader myReader = myCommand.ExecuteReader ();
			while (myReader.Read())
			{
				if (!myReader.IsDBNull(0)) sRet += " : " + myReader.GetString(0);
				if (!myReader.IsDBNull(1)) sRet += " : " + myReader.GetString(1);
			}
			myReader.Close ();
			myConnection.Close ();
			return sRet;
		}

		/*
		================================================================
		GetDB
		================================================================
		*/
		public int GetDB (string connStr, int iID, int cLevel, int maxLevel)
		{
			string sSql = "SELECT * FROM DgUseNote WHERE IDX=" + iID.ToString();
			GetDBbySql (connStr, sSql, cLevel, maxLevel);
			return 1;
		}

		/*
		================================================================
		GetDBx
		================================================================
		*/
		public int GetDBx (string connStr, int iID, int cLevel, int maxLevel)
		{
			string sSql = "SELECT * FROM DgUseNote WHERE IDX=" + iID.ToString();
			sSql += " UNION ALL ";
			sSql += "SELECT * FROM DgUseNote WHERE XPARENT_IDX IN ";
			sSql += " (SELECT XPARENT_IDX FROM DgUseNote WHERE IDX=" + iID.ToString() + ")";
			sSql += " AND IDX != " + iID.ToString();
			GetDBbySql (connStr, sSql, cLevel, maxLevel);
			return 1;
		}

		/*
		================================================================
		GetDBbyPar
		================================================================
		*/
		public int GetDBbyPar (string connStr, int iPar, int cLevel, int maxLevel)
		{
			string sSql = "SELECT * from DgUseNote where XParent_IDX = " + iPar.ToString() + " AND " + "XCurrent = 1";
			GetDBbySql (connStr, sSql, cLevel, maxLevel);
			return 1;
		}

		/*
		================================================================
		GetDBbySql
		================================================================
		*/
		public int GetDBbySql (string connStr, string myQuery, int cLevel, int maxLevel)
		{
			DGDgUseNote mp;
			DGDgUseNote prev = null;

			SqlConnection myConnection = new SqlConnection (connStr);
			SqlCommand myCommand = new SqlCommand (myQuery, myConnection);
			myConnection.Open ();
			SqlDataReader myReader = myCommand.ExecuteReader ();
			int iNumOfRecords = 0;
			while (myReader.Read())
			{
				// Reusing this for the first row keeps the caller's reference as the head of the
				// chain.
				if (iNumOfRecords == 0) mp = this;
				else mp = new DGDgUseNote ();
				iNumOfRecords++;
				if (prev != null) prev.next = mp;
				if (!myReader.IsDBNull(0)) mp.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) mp.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) mp.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) mp.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) mp.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) mp.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) mp.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) mp.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) mp.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) mp.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) mp.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) mp.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) mp.DgUseNote_From = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) mp.DgUseNote_Value = myReader.GetString(13);
				prev = mp;
			}
			myReader.Close ();
			myConnection.Close ();
			return 1;
		}

		/*
		================================================================
		HeadFields
		================================================================
		*/
		public string GetDBHeadFields ()
		{
			return
			"DgUseNote.IDX,DgUseNote.XSource_IDX,DgUseNote.XParent_IDX,DgUseNote.XParent_TBL,DgUseNote.XParent_OBJ,DgUseNote.XCreateTime,DgUseNote.XTime,DgUseNote.XOwner,DgUseNote.XReadPrvg,DgUseNote.XWritePrvg,DgUseNote.XCurrent,DgUseNote.XStatus";
		}

		/*
		================================================================
		GetDBHead
		================================================================
		*/
		public int GetDBHead (string connStr, int iID, int cLevel, int maxLevel)
		{
			string sSql = "SELECT "
			+ "DgUseNote.IDX,DgUseNote.XSource_IDX,DgUseNote.XParent_IDX,DgUseNote.XParent_TBL,DgUseNote.XParent_OBJ,DgUseNote.XCreateTime,DgUseNote.XTime,DgUseNote.XOwner,DgUseNote.XReadPrvg,DgUseNote.XWritePrvg,DgUseNote.XCurrent,DgUseNote.XStatus"
			+ " FROM DgUseNote WHERE IDX=" + iID.ToString();
			GetDBHeadbySql (connStr, sSql, cLevel, maxLevel);
			return 1;
		}

		/*
		================================================================
		GetDBHeadbyPar
		================================================================
		*/
		public int GetDBHeadbyPar (string connStr, int iPar, int cLevel, int maxLevel)
		{
			string sSql = "SELECT DgUseNote.IDX,DgUseNote.XSource_IDX,DgUseNote.XParent_IDX,DgUseNote.XParent_TBL,DgUseNote.XParent_OBJ,DgUseNote.XCreateTime,DgUseNote.XTime,DgUseNote.XOwner,DgUseNote.XReadPrvg,DgUseNote.XWritePrvg,DgUseNote.XCurrent,DgUseNote.XStatus"
			+ " from DgUseNote where XParent_IDX = " + iPar.ToString() + " AND " + "XCurrent = 1";
			GetDBHeadbySql (connStr, sSql, cLevel, maxLevel);
			return 1;
		}

		/*
		================================================================
		GetDBHeadbyFilter
		================================================================
		*/
		public int GetDBHeadbyFilter (string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string sSql = "SELECT "
			+ "DgUseNote.IDX,DgUseNote.XSource_IDX,DgUseNote.XParent_IDX,DgUseNote.XParent_TBL,DgUseNote.XParent_OBJ,DgUseNote.XCreateTime,DgUseNote.XTime,DgUseNote.XOwner,DgUseNote.XReadPrvg,DgUseNote.XWritePrvg,DgUseNote.XCurrent,DgUseNote.XStatus"
			+ " from DgUseNote ";
			if (sFilter != null && sFilter != "") sSql += sFilter + " AND DgUseNote.XCurrent = 1";
			else sSql += " WHERE DgUseNote.XCurrent = 1";
			GetDBHeadbySql (connStr, sSql, cLevel, maxLevel);
			return 1;
		}

		/*
		================================================================
		GetDBHeadbyFilterX
		================================================================
		*/
		public int GetDBHeadbyFilterX (string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string sSql = "SELECT ";
			if (IsDistinct) sSql += " DISTINCT";
			if (nMax > 0) sSql += " TOP " + nMax.ToString();
			sSql += " "
			+ "DgUseNote.IDX,DgUseNote.XSource_IDX,DgUseNote.XParent_IDX,DgUseNote.XParent_TBL,DgUseNote.XParent_OBJ,DgUseNote.XCreateTime,DgUseNote.XTime,DgUseNote.XOwner,DgUseNote.XReadPrvg,DgUseNote.XWritePrvg,DgUseNote.XCurrent,DgUseNote.XStatus"
			+ " from DgUseNote ";
			if (sFilter != null && sFilter != "") sSql += sFilter + " AND DgUseNote.XCurrent = 1";
			else sSql += " WHERE DgUseNote.XCurrent = 1";
			GetDBHeadbySql (connStr, sSql, cLevel, maxLevel);
			return 1;
		}

		/*
		================================================================
		GetDBHeadbySqlX
		================================================================
		*/
		public int GetDBHeadbySqlX (string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string sSql = sQuery.Replace("$HEADFIELDS",
			"DgUseNote.IDX,DgUseNote.XSource_IDX,DgUseNote.XParent_IDX,DgUseNote.XParent_TBL,DgUseNote.XParent_OBJ,DgUseNote.XCreateTime,DgUseNote.XTime,DgUseNote.XOwner,DgUseNote.XReadPrvg,DgUseNote.XWritePrvg,DgUseNote.XCurrent,DgUseNote.XStatus");
			GetDBHeadbySql (connStr, sSql, cLevel, maxLevel);
			return 1;
		}

		/*
		================================================================
		GetDBHeadbySql
		================================================================
		*/
		public int GetDBHeadbySql (string connStr, string myQuery, int cLevel, int maxLevel)
		{
			DGDgUseNote mp;
			DGDgUseNote prev = null;

			SqlConnection myConnection = new SqlConnection (connStr);
			SqlCommand myCommand = new SqlCommand (myQuery, myConnection);
			myConnection.Open ();
			SqlDataReader myReader = myCommand.ExecuteReader ();
			int iNumOfRecords = 0;
			while (myReader.Read())
			{
				if (iNumOfRecords == 0) mp = this;
				else mp = new DGDgUseNote ();
				iNumOfRecords++;
				if (prev != null) prev.next = mp;
				if (!myReader.IsDBNull(0)) mp.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) mp.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) mp.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) mp.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) mp.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) mp.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) mp.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) mp.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) mp.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) mp.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) mp.XCurrent = myReader.GetInt32(10);
				// Adding HeaderOnly to the stored status marks the node as loaded without its note
				// columns.
				if (!myReader.IsDBNull(11)) mp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				prev = mp;
			}
			myReader.Close ();
			myConnection.Close ();
			return 1;
		}

		/*
		================================================================
		GetDBHeadbySql
		================================================================
		*/
		public int GetDBHeadbySql (string connStr, string myQuery,
				ArrayList aList, int cLevel, int maxLevel)
		{
			DGDgUseNote mp;
			DGDgUseNote prev = null;

			SqlConnection myConnection = new SqlConnection (connStr);
			SqlCommand myCommand = new SqlCommand (myQuery, myConnection);
			myConnection.Open ();
			SqlDataReader myReader = myCommand.ExecuteReader ();
			int iNumOfRecords = 0;
			while (myReader.Read())
			{
				if (iNumOfRecords == 0) mp = this;
				else mp = new DGDgUseNote ();
				iNumOfRecords++;
				if (prev != null) prev.next = mp;
				if (!myReader.IsDBNull(0)) mp.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) mp.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) mp.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) mp.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) mp.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) mp.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) mp.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) mp.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) mp.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) mp.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) mp.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) mp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				aList.Add (mp);
				prev = mp;
			}
			myReader.Close ();
			myConnection.Close ();
			return 1;
		}

		/*
		================================================================
		GetDBbySql
		================================================================
		*/
		public int GetDBbySql (string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			DGDgUseNote mp;
			DGDgUseNote prev = null;

			SqlConnection myConnection = new SqlConnection (connStr);
			SqlCommand myCommand = new SqlCommand (myQuery, myConnection);
			myConnection.Open ();
			SqlDataReader myReader = myCommand.ExecuteReader ();
			int iNumOfRecords = 0;
			while (myReader.Read())
			{
				if (iNumOfRecords == 0) mp = this;
				else mp = new DGDgUseNote ();
				iNumOfRecords++;
				if (prev != null) prev.next = mp;
				if (!myReader.IsDBNull(0)) mp.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) mp.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) mp.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) mp.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) mp.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) mp.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) mp.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) mp.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) mp.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) mp.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) mp.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) mp.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) mp.DgUseNote_From = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) mp.DgUseNote_Value = myReader.GetString(13);
				aList.Add (mp);
				prev = mp;
			}
			myReader.Close ();
			myConnection.Close ();
			return 1;
		}
		/// <summary>
		/// Walks next pointers to the tail and returns it. A single node returns itself.
		/// </summary>
		public DGDgUseNote GetLast()
		{
			for (DGDgUseNote dp = this; dp != null; dp=dp.next)
			{
				if (dp.next == null) return dp;
			}
			return null;
		}

		/*
		==============================================================
		XCopy
		==============================================================
		*/
		public int XCopy (DGDgUseNote bp)
		{
			if (bp == null) return 0;

			int iNumOfRecords = 0;
			DGDgUseNote prev = null;
			DGDgUseNote mp = this;
			for (DGDgUseNote ss = bp;ss != null; ss = ss.next)
			{
				if (iNumOfRecords != 0)
				{
					mp = new DGDgUseNote ();
					// Links the new node after the last copy so the order of bp is kept.
					prev.next = mp;
				}
				iNumOfRecords++;
				mp.XSource_IDX = ss.XSource_IDX; 
				mp.XParent_IDX = ss.XParent_IDX; 
				mp.XParent_TBL = ss.XParent_TBL; 
				mp.XParent_OBJ = ss.XParent_OBJ; 
				mp.XCreateTime = ss.XCreateTime; 
				mp.XTime = ss.XTime; 
				mp.XOwner = ss.XOwner; 
				mp.XReadPrvg = ss.XReadPrvg; 
				mp.XWritePrvg = ss.XWritePrvg; 
				mp.XCurrent = ss.XCurrent; 
				mp.XStatus = ss.XStatus; 
				mp.DgUseNote_From = ss.DgUseNote_From; 
				mp.DgUseNote_Value = ss.DgUseNote_Value; 

				prev = mp;
			}

			return 1;
		}

		/*
		==============================================================
		ToString
		==============================================================
		*/
		public string ToString (int nind, int iopt)
		{
			string sRet = "";
			if (IDX <= 0) return sRet;

			string sb = "";
			for (int i = 0; i < nind; i++) sb += " ";
			sRet += sb + "*IDX: " + IDX.ToString() + "\r\n";

			if (iopt > 0)
			{
				sRet += sb + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				sRet += sb + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				sRet += sb + "XParent_TBL: " + XParent_TBL + "\r\n";
				sRet += sb + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime.HasValue) sRet += sb + "XCreateTime: " + XCreateTime + "\r\n";
				if (XTime.HasValue) sRet += sb + "XTime: " + XTime + "\r\n";
				if (XOwner != null) sRet += sb + "XOwner: " + XOwner + "\r\n";
				sRet += sb + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				sRet += sb + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				sRet += sb + "XCurrent: " + XCurrent.ToString() + "\r\n";
				sRet += sb + "XStatus: " + XStatus.ToString() + "\r\n";
			}

			sRet += sb + "DgUseNote_From: " + DgUseNote_From + "\r\n";
			sRet += sb + "DgUseNote_Value: " + DgUseNote_Value + "\r\n";

			if (next != null) sRet += "\r\n" + next.ToString (nind, iopt);

			return sRet;
		}

		/*
		==============================================================
		ToHTML
		==============================================================
		*/
		public string ToHTML (int nind)
		{
			string sRet = "";
			if (IDX <= 0) return sRet;

			string sb = "";
			for (int i = 0; i < nind; i++) sb += "&nbsp;";
			sRet += "<P class=\"MsoNormal\"><span>" + sb + "<b>*DgUseNote: </b></span><a href=\"DGDgUseNote:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			sRet += "<P class=\"MsoNormal\"><span>" + sb + "&nbsp;&nbsp;<b>DgUseNote_From: </b>" + System.Net.WebUtility.HtmlEncode(DgUseNote_From) + "</span></P>";
			sRet += "<P class=\"MsoNormal\"><span>" + sb + "&nbsp;&nbsp;<b>DgUseNote_Value: </b>" + System.Net.WebUtility.HtmlEncode(DgUseNote_Value) + "</span></P>";

			if (next != null) sRet += next.ToHTML (nind);

			return sRet;
		}

		/*
		==============================================================
		ToTagString
		==============================================================
		*/
		public string ToTagString (int nind)
		{
			string sRet = "";
			if (IDX <= 0) return sRet;
						string sb = "";
						for (int i = 0; i < nind; i++) sb += " ";
						sRet += sb + "*DgUseNote:" + "<<" + IDX.ToString() + "@DGDgUseNote:" + IDX.ToString() + ">>\r\n";
			sRet += sb + "  DgUseNote_From: " + DgUseNote_From + "\r\n";
			sRet += sb + "  DgUseNote_Value: " + DgUseNote_Value + "\r\n";

			if (next != null) sRet += next.ToTagString (nind);

			return sRet;
		}
		}
}
