/*
 * Maps rows of the DgUsage table to objects chained into a singly linked list through next.
 * Readers put the first result row into the object they are called on and append a new node for
 * each further row. Writers walk the chain from that object and give every node the head's parent
 * index. Header-only readers skip the two content columns and add RecordStatusEnum.HeaderOnly to
 * the stored status. The XML, debug, HTML and tag-string renderers recurse along next, so one call
 * on the head renders the whole chain.
 */
using System;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Drug
{
    [Serializable]
    public class DGDgUsage
    {
        /// <summary>
        /// These fields are declared in the same order as the column ordinals 0 to 13 that the
        /// readers use, so any SELECT * behind them must return the table's columns in this order.
        /// </summary>
        public int	IDX;
        public int	XSource_IDX;
        public int	XParent_IDX;
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Null times are left out of ToXML and ToString and are sent as DBNull by AddDB and
        /// EditDB. The constructor sets both to the current local time.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int	XReadPrvg;
        public int	XWritePrvg;
        /// <summary>
        /// The queries treat XCurrent = 1 as the current row. The constructor and Init take the
        /// value from MDGVar.XCurrent.Current.
        /// </summary>
        public int	XCurrent;
        /// <summary>
        /// Header-only reads store the database value plus RecordStatusEnum.HeaderOnly here, so
        /// such a node's status differs from its row by that amount.
        /// </summary>
        public int	XStatus;
        public string DgUsage_From;
        public string DgUsage_Value;


////////////////// GetLink ///////////////////
public void ResetLink(System.Collections.Generic.List<SubjectXX> aList) {
	// Visits this node and every later node. RemoveLink runs before SetLink, so each pass applies
	// aList to the value after the links are removed.
	for (DGDgUsage cp = this; cp != null; cp = cp.next) {
		Helper.RemoveLink (ref cp.DgUsage_Value);
		Helper.   SetLink (ref cp.DgUsage_Value, aList);
	}
}
////////////////////////////////////////////////
////    Others

public DGDgUsage	next = null;	/* for link list */
/// <summary>
/// Only GetParentData fills this field. GetParentStr uses a local of the same name and leaves the
/// field unchanged.
/// </summary>
public DGDrug		aParent = null;

/// <summary>
/// Each node a reader creates starts with these defaults. Any column that comes back NULL leaves
/// the default in place, because the readers assign only non-null columns.
/// </summary>
public DGDgUsage () {
	XCreateTime		= System.DateTime.Now;
	XTime			= System.DateTime.Now;
	XOwner			= MDGVar.CurrentUserID;
	XReadPrvg		= MDGVar.ReadPrivilege;
	XWritePrvg		= MDGVar.WritePrivilege;
	XCurrent		= (int)MDGVar.XCurrent.Current;
	XStatus			= (int)RecordStatusEnum.Actived;
}

/// <summary>
/// Re-stamps the same audit fields as the constructor. IDX, the parent fields, the content fields
/// and next keep their values.
/// </summary>
public void Init () {
	XCreateTime		= System.DateTime.Now;
	XTime			= System.DateTime.Now;
	XOwner			= MDGVar.CurrentUserID;
	XReadPrvg		= MDGVar.ReadPrivilege;
	XWritePrvg		= MDGVar.WritePrivilege;
	XCurrent		= (int)MDGVar.XCurrent.Current;
	XStatus			= (int)RecordStatusEnum.Actived;
}

public void GetParentData (String connStr, int cLevel, int maxLevel) {
	// With no positive parent index, nothing is loaded and aParent keeps whatever it held. cLevel
	// and maxLevel are passed through to the parent's reader.
	if (XParent_IDX > 0) {
		aParent = new DGDrug ();
		aParent.GetDB (connStr, XParent_IDX, cLevel, maxLevel);
	}
}

public string GetParentStr (string connStr) {
	// Returns an empty string when there is no parent. Otherwise it returns the parent's display
	// string without storing the parent object.
	if (XParent_IDX <= 0) return ("");
	DGDrug aParent = new DGDrug ();
	return (aParent.GetDisplayStr (connStr, XParent_IDX));
}


////    XML
public string ToXML (int iOne, string sTag, int iHead) {
	// With iOne = 0 the rest of the chain is appended with an empty tag, so sTag wraps the whole
	// chain once. For example, ToXML(0, "U", 0) on nodes with IDX 5 and 6 gives "<U> <DGDgUsage>
	// <DGDgUsagetop IDX='5' /></DGDgUsage>  <DGDgUsage> <DGDgUsagetop IDX='6' /></DGDgUsage> </U>
	// ".
	String	sTemp = "";
	if (sTag != "" && sTag != null) {
		sTemp = sTemp + "<" + sTag + "> ";
	}
	sTemp += "<DGDgUsage> ";
	sTemp += "<DGDgUsagetop ";
	sTemp = sTemp + "IDX='" + IDX.ToString() + "' ";
	// Header attributes appear only when iHead is positive. IDX is always written.
	if (iHead > 0) {
		sTemp = sTemp + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
		sTemp = sTemp + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
		sTemp = sTemp + "XParent_TBL='" + XParent_TBL + "' ";
		sTemp = sTemp + "XParent_OBJ='" + XParent_OBJ + "' ";
		// The nullable times are turned into text by string concatenation, so their format follows
		// the current culture.
		if (XCreateTime != null) sTemp = sTemp + "XCreateTime='" + XCreateTime + "' ";
		if (XTime != null) sTemp = sTemp + "XTime='" + XTime + "' ";
		if (XOwner != null) sTemp = sTemp + "XOwner='" + XOwner + "' ";
		sTemp = sTemp + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
		sTemp = sTemp + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
		sTemp = sTemp + "XCurrent='" + XCurrent.ToString() + "' ";
		sTemp = sTemp + "XStatus='" + XStatus.ToString() + "' ";
	}
	// Escaping turns the XML special characters in the content into entities, so quotes in the
	// text cannot end the single-quoted attribute.
	if (DgUsage_From != null) sTemp = sTemp + "DgUsage_From='" + System.Security.SecurityElement.Escape (DgUsage_From) + "' ";
	if (DgUsage_Value != null) sTemp = sTemp + "DgUsage_Value='" + System.Security.SecurityElement.Escape (DgUsage_Value) + "' ";
	sTemp += "/>";
	sTemp += "</DGDgUsage> ";
	if (iOne == 0 && next != null) sTemp = sTemp + " " + next.ToXML (iOne, "", iHead);
	if (sTag != "" && sTag != null) {
		sTemp = sTemp + "</" + sTag + "> ";
	}
	return (sTemp);
}
////    Insert
public int AddDB (String connStr, bool fChild, bool fCheckName) {
	// Inserts every node from this one onward through DgUsageAdd and stores each returned value in
	// that node's IDX. The result is the first positive return value: returns 0 then 42 give 42,
	// and 17 then 18 give 17.
	int 			nResult = 0;
	int 			rc = 0;
	String  		sQuery = "";

	DGDgUsage 		cp = this;
	// The head's parent is read once before the loop, so every node is saved under the head's
	// parent, whatever parent it held before.
	int				parent = XParent_IDX;
	while (cp != null) {
		cp.XParent_IDX = parent;
		// Each node gets its own connection, which is opened and closed around a single execution.
		SqlConnection conn = new SqlConnection (connStr);
		SqlCommand comm = new SqlCommand ("DgUsageAdd", conn);
		comm.CommandType = System.Data.CommandType.StoredProcedure;
		SqlParameter retVal = new SqlParameter ("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
		retVal.Direction = System.Data.ParameterDirection.ReturnValue;
		comm.Parameters.Add (retVal);
		// Empty table and object names default to "Drug" and "DGDrug". The defaults are written
		// back into the node, so the object keeps them after the call.
		if (String.IsNullOrEmpty (cp.XParent_TBL)) cp.XParent_TBL = "Drug"; 
		if (String.IsNullOrEmpty (cp.XParent_OBJ)) cp.XParent_OBJ = "DGDrug"; 
		SqlParameter param;
		param = new SqlParameter ("@XSource_IDX", System.Data.SqlDbType.Int, 4);
		param.Value = cp.XSource_IDX;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XParent_IDX", System.Data.SqlDbType.Int, 4);
		param.Value = cp.XParent_IDX;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
		if (cp.XParent_TBL == null) param.Value = System.DBNull.Value;
		else param.Value = cp.XParent_TBL;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
		if (cp.XParent_OBJ == null) param.Value = System.DBNull.Value;
		else param.Value = cp.XParent_OBJ;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
		if (cp.XCreateTime == null) param.Value = System.DBNull.Value;
		else param.Value = cp.XCreateTime;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XTime", System.Data.SqlDbType.DateTime, 8);
		if (cp.XTime == null) param.Value = System.DBNull.Value;
		else param.Value = cp.XTime;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XOwner", System.Data.SqlDbType.NVarChar, 64);
		if (cp.XOwner == null) param.Value = System.DBNull.Value;
		else param.Value = cp.XOwner;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XReadPrvg", System.Data.SqlDbType.Int, 4);
		param.Value = cp.XReadPrvg;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XWritePrvg", System.Data.SqlDbType.Int, 4);
		param.Value = cp.XWritePrvg;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XCurrent", System.Data.SqlDbType.Int, 4);
		param.Value = cp.XCurrent;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XStatus", System.Data.SqlDbType.Int, 4);
		param.Value = cp.XStatus;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@DgUsage_From", System.Data.SqlDbType.NVarChar, 256);
		if (cp.DgUsage_From == null) param.Value = System.DBNull.Value;
		else param.Value = cp.DgUsage_From;
		comm.Parameters.Add (param);
		// The content is sent as NText with no size limit, while DgUsage_From is declared with a
		// size of 256.
		param = new SqlParameter ("@DgUsage_Value", System.Data.SqlDbType.NText);
		if (cp.DgUsage_Value == null) param.Value = System.DBNull.Value;
		else param.Value = cp.DgUsage_Value;
		comm.Parameters.Add (param);
		conn.Open ();
		comm.ExecuteNonQuery ();
		conn.Close ();
		// The return value is filled in once execution finishes, so reading it after Close still
		// works. The procedure must return an int for this cast.
		rc = (int) (retVal.Value);
		cp.IDX = rc;
		if (fChild) {
			/* extend to other tables */
		}

		if (nResult <= 0) nResult = rc;
		cp = cp.next;
	}
	return (nResult);
}

////    copy with new creation time if preserved fields:
//  iIDX, iCurrent, iStatus
public int CopyDB (String connStr, int iIDX, int iCurrent, int iStatus) {
	// Returns 0 for a non-positive iIDX without touching the database. Otherwise DgUsageCopy
	// copies row iIDX with the given XCurrent and XStatus, and its return value is passed back. No
	// field of this object is read or changed.
	if (iIDX <= 0) return (0);
	SqlConnection conn = new SqlConnection (connStr);
	SqlCommand comm = new SqlCommand ("DgUsageCopy", conn);
	comm.CommandType = System.Data.CommandType.StoredProcedure;
	SqlParameter retVal = new SqlParameter ("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
	retVal.Direction = System.Data.ParameterDirection.ReturnValue;
	comm.Parameters.Add (retVal);
	SqlParameter param;
	param = new SqlParameter ("@IDX", System.Data.SqlDbType.Int, 4);
	param.Value = iIDX;
	comm.Parameters.Add (param);
	param = new SqlParameter ("@XCurrent", System.Data.SqlDbType.Int, 4);
	param.Value = iCurrent;
	comm.Parameters.Add (param);
	param = new SqlParameter ("@XStatus", System.Data.SqlDbType.Int, 4);
	param.Value = iStatus;
	comm.Parameters.Add (param);
	conn.Open ();
	comm.ExecuteNonQuery ();
	int rc = (int) (retVal.Value);
	conn.Close ();
	return (rc);
}
/* find by Name */
public int FindByName (String connStr, String sName, String sContent, int iParent) {
	// Looks for an exact match on parent, From and Value among current rows. The NText column is
	// cast because NText cannot be compared with =. Null arguments become "", so a row whose From
	// or Value is NULL never matches.
	String	myQuery = "SELECT * from [DgUsage] where XCurrent = 1 AND XParent_IDX = @XParent_IDX AND [DgUsage_From] = @DgUsage_From AND CAST([DgUsage_Value] AS NVARCHAR(MAX)) = @DgUsage_Value";
	int		nIDX = 0;
	SqlConnection conn2 = new SqlConnection (connStr);
	SqlCommand comm2 = new SqlCommand (myQuery, conn2);
	SqlParameter param;
	param = new SqlParameter ("@XParent_IDX", System.Data.SqlDbType.Int, 4);
	param.Value = iParent;
	comm2.Parameters.Add (param);
	param = new SqlParameter ("@DgUsage_From", System.Data.SqlDbType.NVarChar, 256);
	param.Value = sName ?? "";
	comm2.Parameters.Add (param);
	// Size -1 declares NVARCHAR(MAX), matching the cast in the query.
	param = new SqlParameter ("@DgUsage_Value", System.Data.SqlDbType.NVarChar, -1);
	param.Value = sContent ?? "";
	comm2.Parameters.Add (param);
	conn2.Open ();
	SqlDataReader reader2 = comm2.ExecuteReader ();
	if (reader2.Read ()) {
		// Column 0 is IDX in the table's column order. Only the first row read is used, and 0
		// means no match.
		if (!reader2.IsDBNull(0)) nIDX = reader2.GetInt32 (0);
	}
	reader2.Close ();
	conn2.Close ();
	return (nIDX);
}


////    update for destination current status
public int EditDB (String connStr, bool fChild, bool fCheckName) {
	// Saves every node from this one onward as an insert or an update. When fCheckName is set, the
	// lookup replaces any IDX the caller set. For example, From "oral", Value "x" and parent 9
	// matching row 31 give IDX 31 and a DgUsageEdit call, while no match gives IDX 0 and
	// DgUsageAdd.
	DGDgUsage 			cp = this;
	int 			nResult = 0;
	int 			rc;
	String 			cmd = "";
	int				parent = XParent_IDX;
	while (cp != null) {
		cp.XParent_IDX = parent;
		if (fCheckName) cp.IDX = FindByName (connStr, cp.DgUsage_From, cp.DgUsage_Value, cp.XParent_IDX);
		SqlConnection conn = new SqlConnection (connStr);
		SqlConnection conn1 = new SqlConnection (connStr);
		cmd = "DgUsageAdd";
		// A positive IDX selects the update procedure. Otherwise the same parameters go to the
		// insert procedure.
		if (cp.IDX > 0) cmd = "DgUsageEdit";
		SqlCommand comm = new SqlCommand (cmd, conn1);
		comm.CommandType = System.Data.CommandType.StoredProcedure;
		SqlParameter retVal = new SqlParameter ("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
		retVal.Direction = System.Data.ParameterDirection.ReturnValue;
		comm.Parameters.Add (retVal);
		if (String.IsNullOrEmpty (cp.XParent_TBL)) cp.XParent_TBL = "Drug"; 
		if (String.IsNullOrEmpty (cp.XParent_OBJ)) cp.XParent_OBJ = "DGDrug"; 
		SqlParameter param;
		param = new SqlParameter ("@XSource_IDX", System.Data.SqlDbType.Int, 4);
		param.Value = cp.XSource_IDX;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XParent_IDX", System.Data.SqlDbType.Int, 4);
		param.Value = cp.XParent_IDX;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
		if (cp.XParent_TBL == null) param.Value = System.DBNull.Value;
		else param.Value = cp.XParent_TBL;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
		if (cp.XParent_OBJ == null) param.Value = System.DBNull.Value;
		else param.Value = cp.XParent_OBJ;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
		if (cp.XCreateTime == null) param.Value = System.DBNull.Value;
		else param.Value = cp.XCreateTime;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XTime", System.Data.SqlDbType.DateTime, 8);
		if (cp.XTime == null) param.Value = System.DBNull.Value;
		else param.Value = cp.XTime;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XOwner", System.Data.SqlDbType.NVarChar, 64);
		if (cp.XOwner == null) param.Value = System.DBNull.Value;
		else param.Value = cp.XOwner;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XReadPrvg", System.Data.SqlDbType.Int, 4);
		param.Value = cp.XReadPrvg;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XWritePrvg", System.Data.SqlDbType.Int, 4);
		param.Value = cp.XWritePrvg;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XCurrent", System.Data.SqlDbType.Int, 4);
		param.Value = cp.XCurrent;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@XStatus", System.Data.SqlDbType.Int, 4);
		param.Value = cp.XStatus;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@DgUsage_From", System.Data.SqlDbType.NVarChar, 256);
		if (cp.DgUsage_From == null) param.Value = System.DBNull.Value;
		else param.Value = cp.DgUsage_From;
		comm.Parameters.Add (param);
		param = new SqlParameter ("@DgUsage_Value", System.Data.SqlDbType.NText);
		if (cp.DgUsage_Value == null) param.Value = System.DBNull.Value;
		else param.Value = cp.DgUsage_Value;
		comm.Parameters.Add (param);
		// @IDX is added only for the update, so the insert procedure gets the same parameter set
		// as in AddDB.
		if (cp.IDX > 0) {
			param = new SqlParameter ("@IDX", System.Data.SqlDbType.Int, 4);
			param.Value = cp.IDX;
			comm.Parameters.Add (param);
		}
		conn1.Open ();
		comm.ExecuteNonQuery ();
		conn1.Close ();
		rc = (int) (retVal.Value);
		if (fChild) {
			/* extend to other tables */
		}

		// As in AddDB, the first positive return value is kept as the result. Each node's IDX
		// becomes its own return value, for an update as well as an insert.
		if (nResult <= 0) nResult = rc;
		cp.IDX = rc;

		cp = cp.next;
	}
	// Logs the procedure name used for the last node processed, together with the head's From
	// value and the result.
	Console.WriteLine ("DGDgUsage {0} {1}  => {2}", cmd, DgUsage_From, nResult);
	return (nResult);
}

////    mark as deleted
public int DeleteDB (String connStr, bool fChild) {
	// Runs DgUsageDelete for each node in turn. At the first node with IDX <= 0 it returns 0;
	// earlier nodes have already been sent and later ones are not reached. It returns 1 when the
	// whole chain is processed.
	DGDgUsage cp = this;
	while (cp != null) {
		if (fChild) {
			/* deleting to other tables */
		}
		if (cp.IDX <= 0) return (0);
		SqlConnection conn = new SqlConnection (connStr);
		SqlCommand comm = new SqlCommand ("DgUsageDelete", conn);
		comm.CommandType = System.Data.CommandType.StoredProcedure;
		SqlParameter retVal = new SqlParameter ("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
		retVal.Direction = System.Data.ParameterDirection.ReturnValue;
		comm.Parameters.Add (retVal);
		SqlParameter param = new SqlParameter ("@IDX", System.Data.SqlDbType.Int, 4);
		param.Value = cp.IDX;
		comm.Parameters.Add (param);
		conn.Open ();
		comm.ExecuteNonQuery ();
		conn.Close ();
		cp = cp.next;
	}
	return (1);
}

////    attribute str
public string GetDisplayStr (String connStr, int iID) {
	// Starts from the id and appends " : From" and " : Value" for each non-null column of the
	// current row. For example, id 12 with "oral" and "daily" gives "12 : oral : daily", and a
	// missing or non-current row gives "12".
	string	sRet = (iID.ToString() +"");
	string	sQuery = "SELECT DgUsage_From,DgUsage_Value FROM DgUsage WHERE XCurrent=1 AND IDX=" + iID.ToString();
	SqlConnection	conn2 = new SqlConnection (connStr);
	SqlCommand	comm2 = new SqlCommand (sQuery, conn2);
	conn2.Open ();
	SqlDataReader reader2 = comm2.ExecuteReader();
	while (reader2.Read()) {
		if (!reader2.IsDBNull (0)) sRet = sRet + " : " + reader2.GetString (0);
		if (!reader2.IsDBNull (1)) sRet = sRet + " : " + reader2.GetString (1);
	}		
	reader2.Close ();
	conn2.Close ();
	return (sRet);
}
////    read by instance ID
public int GetDB (String connStr, int iID, int cLevel, int maxLevel) {
	// Has no XCurrent filter, so a non-current row is read too. If no row matches, this object is
	// left unchanged, and the method returns 1 either way.
	String	myQuery = "SELECT * FROM DgUsage WHERE IDX=" + iID.ToString();
	GetDBbySql (connStr, myQuery, cLevel, maxLevel);
	return (1);
}
public int GetDBx (String connStr, int iID, int cLevel, int maxLevel) {
	// Selects the requested row and every other row with the same parent, whatever their XCurrent,
	// into one chain.
	String	myQuery = "SELECT * FROM DgUsage WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM DgUsage WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM DgUsage WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
	GetDBbySql (connStr, myQuery, cLevel, maxLevel);
	return (1);
}
/* read by parent */
public int GetDBbyPar (String connStr, int iPar, int cLevel, int maxLevel) {
	// Only current rows under the given parent are read.
	String	myQuery = "SELECT * from DgUsage where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
	GetDBbySql (connStr, myQuery, cLevel, maxLevel);
	return (1);
}


////    read by sql
public int GetDBbySql (String connStr, String myQuery, int cLevel, int maxLevel) {
	// Fills the chain from every row of myQuery, which must return the 14 columns in the table's
	// order. An existing next is only replaced when a second row arrives, so with zero or one row
	// any old tail stays attached.
	DGDgUsage cp;
	DGDgUsage cpNext = null;
	SqlConnection conn2 = new SqlConnection (connStr);
	SqlCommand comm2 = new SqlCommand (myQuery, conn2);
	conn2.Open ();
	SqlDataReader reader2 = comm2.ExecuteReader ();
	int nCount = 0;
	while (reader2.Read ()) {
		// The first row reuses this object, so callers keep their reference to the head. Any
		// fields a NULL column skips keep this object's earlier values.
		if (nCount == 0) cp = this;
		else cp = new DGDgUsage ();
		nCount ++;
		// Links the new node after the one filled on the previous row.
		if (cpNext != null) cpNext.next = cp;
		if (!reader2.IsDBNull(0)) cp.IDX = reader2.GetInt32 (0);
		if (!reader2.IsDBNull(1)) cp.XSource_IDX = reader2.GetInt32 (1);
		if (!reader2.IsDBNull(2)) cp.XParent_IDX = reader2.GetInt32 (2);
		if (!reader2.IsDBNull(3)) cp.XParent_TBL = reader2.GetString (3);
		if (!reader2.IsDBNull(4)) cp.XParent_OBJ = reader2.GetString (4);
		if (!reader2.IsDBNull(5)) cp.XCreateTime = reader2.GetDateTime (5);
		if (!reader2.IsDBNull(6)) cp.XTime = reader2.GetDateTime (6);
		if (!reader2.IsDBNull(7)) cp.XOwner = reader2.GetString (7);
		if (!reader2.IsDBNull(8)) cp.XReadPrvg = reader2.GetInt32 (8);
		if (!reader2.IsDBNull(9)) cp.XWritePrvg = reader2.GetInt32 (9);
		if (!reader2.IsDBNull(10)) cp.XCurrent = reader2.GetInt32 (10);
		if (!reader2.IsDBNull(11)) cp.XStatus = reader2.GetInt32 (11);
		if (!reader2.IsDBNull(12)) cp.DgUsage_From = reader2.GetString (12);
		if (!reader2.IsDBNull(13)) cp.DgUsage_Value = reader2.GetString (13);

		cpNext = cp;
	}		
	reader2.Close ();
	conn2.Close ();
	return (1);
}
//////////////////////////////////////////////////////////////////
//	head only, exclude all longtext
public string GetDBHeadFields () {
	// The 12 header columns, without the two content columns. The same list is written out in each
	// header query below.
	return 
		("DgUsage.IDX,DgUsage.XSource_IDX,DgUsage.XParent_IDX,DgUsage.XParent_TBL,DgUsage.XParent_OBJ,DgUsage.XCreateTime,DgUsage.XTime,DgUsage.XOwner,DgUsage.XReadPrvg,DgUsage.XWritePrvg,DgUsage.XCurrent,DgUsage.XStatus");
}
public int GetDBHead (String connStr, int iID, int cLevel, int maxLevel) {
	// Reads the header of one row by IDX with no XCurrent filter.
	String	myQuery = "SELECT DgUsage.IDX,DgUsage.XSource_IDX,DgUsage.XParent_IDX,DgUsage.XParent_TBL,DgUsage.XParent_OBJ,DgUsage.XCreateTime,DgUsage.XTime,DgUsage.XOwner,DgUsage.XReadPrvg,DgUsage.XWritePrvg,DgUsage.XCurrent,DgUsage.XStatus FROM DgUsage WHERE IDX=" + iID.ToString();
	GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
	return (1);
}
/* read by parent */
public int GetDBHeadbyPar (String connStr, int iPar, int cLevel, int maxLevel) {
	String	myQuery = "SELECT DgUsage.IDX,DgUsage.XSource_IDX,DgUsage.XParent_IDX,DgUsage.XParent_TBL,DgUsage.XParent_OBJ,DgUsage.XCreateTime,DgUsage.XTime,DgUsage.XOwner,DgUsage.XReadPrvg,DgUsage.XWritePrvg,DgUsage.XCurrent,DgUsage.XStatus from DgUsage where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
	GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
	return (1);
}
/* read by conditions */
public int GetDBHeadbyFilter (String connStr, string sFilter, int cLevel, int maxLevel) {
	String	myQuery = "SELECT DgUsage.IDX,DgUsage.XSource_IDX,DgUsage.XParent_IDX,DgUsage.XParent_TBL,DgUsage.XParent_OBJ,DgUsage.XCreateTime,DgUsage.XTime,DgUsage.XOwner,DgUsage.XReadPrvg,DgUsage.XWritePrvg,DgUsage.XCurrent,DgUsage.XStatus from DgUsage ";
	// The filter follows "from DgUsage " directly, so it must carry its own WHERE. For example,
	// "WHERE DgUsage.XParent_IDX = 9" gives "... from DgUsage WHERE DgUsage.XParent_IDX = 9 AND
	// DgUsage.XCurrent = 1".
	if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND DgUsage.XCurrent = 1";
	else myQuery += " WHERE DgUsage.XCurrent = 1";
	GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
	return (1);
}
/* read by conditions */
public int GetDBHeadbyFilterX (String connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel) {
	// The base query already ends in "WHERE XCurrent = 1 ", so sFilter must start with a
	// connector. For example, distinct, nMax 10 and "AND XParent_IDX = 9" give "SELECT  DISTINCT
	// TOP 10 DgUsage.IDX,... WHERE XCurrent = 1 AND XParent_IDX = 9 AND DgUsage.XCurrent = 1".
	String	myQuery = "SELECT ";
	if (IsDistinct) myQuery += " DISTINCT";
	if (nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString();
	myQuery += " DgUsage.IDX,DgUsage.XSource_IDX,DgUsage.XParent_IDX,DgUsage.XParent_TBL,DgUsage.XParent_OBJ,DgUsage.XCreateTime,DgUsage.XTime,DgUsage.XOwner,DgUsage.XReadPrvg,DgUsage.XWritePrvg,DgUsage.XCurrent,DgUsage.XStatus from DgUsage WHERE XCurrent = 1 ";
	if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND DgUsage.XCurrent = 1";
	else myQuery += " AND DgUsage.XCurrent = 1";
	GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
	return (1);
}
/* read by sql query */
public int GetDBHeadbySqlX (String connStr, string sQuery, int cLevel, int maxLevel) {
	// Replaces each "$HEADFIELDS" with the header column list. For example, "SELECT $HEADFIELDS
	// FROM DgUsage WHERE XParent_IDX = 9" becomes a query for the 12 header columns.
	String	myQuery = sQuery.Replace ("$HEADFIELDS", "DgUsage.IDX,DgUsage.XSource_IDX,DgUsage.XParent_IDX,DgUsage.XParent_TBL,DgUsage.XParent_OBJ,DgUsage.XCreateTime,DgUsage.XTime,DgUsage.XOwner,DgUsage.XReadPrvg,DgUsage.XWritePrvg,DgUsage.XCurrent,DgUsage.XStatus");
	GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
	return (1);
}
//	no child Link, only head
public int GetDBHeadbySql (String connStr, String myQuery, int cLevel, int maxLevel) {
	DGDgUsage cp;
	DGDgUsage cpNext = null;
	SqlConnection conn2 = new SqlConnection (connStr);
	SqlCommand comm2 = new SqlCommand (myQuery, conn2);
	conn2.Open ();
	SqlDataReader reader2 = comm2.ExecuteReader ();
	int nCount = 0;
	while (reader2.Read ()) {
		if (nCount == 0) cp = this;
		else cp = new DGDgUsage ();
		nCount ++;
		if (cpNext != null) cpNext.next = cp;
		if (!reader2.IsDBNull(0)) cp.IDX = reader2.GetInt32 (0);
		if (!reader2.IsDBNull(1)) cp.XSource_IDX = reader2.GetInt32 (1);
		if (!reader2.IsDBNull(2)) cp.XParent_IDX = reader2.GetInt32 (2);
		if (!reader2.IsDBNull(3)) cp.XParent_TBL = reader2.GetString (3);
		if (!reader2.IsDBNull(4)) cp.XParent_OBJ = reader2.GetString (4);
		if (!reader2.IsDBNull(5)) cp.XCreateTime = reader2.GetDateTime (5);
		if (!reader2.IsDBNull(6)) cp.XTime = reader2.GetDateTime (6);
		if (!reader2.IsDBNull(7)) cp.XOwner = reader2.GetString (7);
		if (!reader2.IsDBNull(8)) cp.XReadPrvg = reader2.GetInt32 (8);
		if (!reader2.IsDBNull(9)) cp.XWritePrvg = reader2.GetInt32 (9);
		if (!reader2.IsDBNull(10)) cp.XCurrent = reader2.GetInt32 (10);
		// A stored status s becomes s + HeaderOnly, which marks the node as loaded without its
		// content.
		if (!reader2.IsDBNull(11)) cp.XStatus = (reader2.GetInt32 (11) + (int)RecordStatusEnum.HeaderOnly);

		cpNext = cp;
	}		
	reader2.Close ();
	conn2.Close ();
	return (1);
}

/* read by sql */
public int GetDBHeadbySql (String connStr, String myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel) {
	DGDgUsage cp;
	DGDgUsage cpNext = null;
	SqlConnection conn2 = new SqlConnection (connStr);
	SqlCommand comm2 = new SqlCommand (myQuery, conn2);
	conn2.Open ();
	SqlDataReader reader2 = comm2.ExecuteReader ();
	int nCount = 0;
	while (reader2.Read ()) {
		if (nCount == 0) cp = this;
		else cp = new DGDgUsage ();
		nCount ++;
		if (cpNext != null) cpNext.next = cp;
		if (!reader2.IsDBNull(0)) cp.IDX = reader2.GetInt32 (0);
		if (!reader2.IsDBNull(1)) cp.XSource_IDX = reader2.GetInt32 (1);
		if (!reader2.IsDBNull(2)) cp.XParent_IDX = reader2.GetInt32 (2);
		if (!reader2.IsDBNull(3)) cp.XParent_TBL = reader2.GetString (3);
		if (!reader2.IsDBNull(4)) cp.XParent_OBJ = reader2.GetString (4);
		if (!reader2.IsDBNull(5)) cp.XCreateTime = reader2.GetDateTime (5);
		if (!reader2.IsDBNull(6)) cp.XTime = reader2.GetDateTime (6);
		if (!reader2.IsDBNull(7)) cp.XOwner = reader2.GetString (7);
		if (!reader2.IsDBNull(8)) cp.XReadPrvg = reader2.GetInt32 (8);
		if (!reader2.IsDBNull(9)) cp.XWritePrvg = reader2.GetInt32 (9);
		if (!reader2.IsDBNull(10)) cp.XCurrent = reader2.GetInt32 (10);
		if (!reader2.IsDBNull(11)) cp.XStatus = (reader2.GetInt32 (11) + (int)RecordStatusEnum.HeaderOnly);

		aList.Add (cp);
		cpNext = cp;
	}		
	reader2.Close ();
	conn2.Close ();
	return (1);
}

/*----------------------------------------------------------
	read detail data via sql
----------------------------------------------------------*/
public int GetDBbySql (String connStr, String myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel) {
	// The detail read adds each node to aList as well as linking it, and it takes the stored
	// status as is.
	DGDgUsage cp;
	DGDgUsage cpNext = null;
	SqlConnection conn2 = new SqlConnection (connStr);
	SqlCommand comm2 = new SqlCommand (myQuery, conn2);
	conn2.Open ();
	SqlDataReader reader2 = comm2.ExecuteReader ();
	int nCount = 0;
	while (reader2.Read ()) {
		if (nCount == 0) cp = this;
		else cp = new DGDgUsage ();
		nCount ++;
		if (cpNext != null) cpNext.next = cp;
		if (!reader2.IsDBNull(0)) cp.IDX = reader2.GetInt32 (0);
		if (!reader2.IsDBNull(1)) cp.XSource_IDX = reader2.GetInt32 (1);
		if (!reader2.IsDBNull(2)) cp.XParent_IDX = reader2.GetInt32 (2);
		if (!reader2.IsDBNull(3)) cp.XParent_TBL = reader2.GetString (3);
		if (!reader2.IsDBNull(4)) cp.XParent_OBJ = reader2.GetString (4);
		if (!reader2.IsDBNull(5)) cp.XCreateTime = reader2.GetDateTime (5);
		if (!reader2.IsDBNull(6)) cp.XTime = reader2.GetDateTime (6);
		if (!reader2.IsDBNull(7)) cp.XOwner = reader2.GetString (7);
		if (!reader2.IsDBNull(8)) cp.XReadPrvg = reader2.GetInt32 (8);
		if (!reader2.IsDBNull(9)) cp.XWritePrvg = reader2.GetInt32 (9);
		if (!reader2.IsDBNull(10)) cp.XCurrent = reader2.GetInt32 (10);
		if (!reader2.IsDBNull(11)) cp.XStatus = reader2.GetInt32 (11);
		if (!reader2.IsDBNull(12)) cp.DgUsage_From = reader2.GetString (12);
		if (!reader2.IsDBNull(13)) cp.DgUsage_Value = reader2.GetString (13);

		aList.Add (cp);
		cpNext = cp;
	}		
	reader2.Close ();
	conn2.Close ();
	return (1);
}
////    last child
public DGDgUsage GetLast () {
	// Follows next until a node has no successor and returns that node. A one-node chain returns
	// this.
	DGDgUsage cp = this;
	while (cp != null) {
		if (cp.next == null) return (cp);
		cp = cp.next;
	}
	return (null);
}

public int XCopy (DGDgUsage bp) {
	// Returns 0 when bp is null; otherwise it returns 1 after the copy.
	if (bp == null) return (0);
	int			nCount = 0;
	DGDgUsage 	cpLast = null;
	DGDgUsage 	cp = this;
	DGDgUsage 	aCp = cp;
	DGDgUsage 	aBp = bp;

	// Copies every field except IDX. The head keeps its own IDX and new nodes start at 0, so
	// EditDB without fCheckName inserts the new nodes. A one-node source leaves this.next
	// unchanged.
	while (aBp != null) {
		if (nCount != 0) {
			cp = new DGDgUsage ();
			cpLast.next = cp;
		}
		nCount ++;
		cp.XSource_IDX = aBp.XSource_IDX;
		cp.XParent_IDX = aBp.XParent_IDX;
		cp.XParent_TBL = aBp.XParent_TBL;
		cp.XParent_OBJ = aBp.XParent_OBJ;
		cp.XCreateTime = aBp.XCreateTime;
		cp.XTime = aBp.XTime;
		cp.XOwner = aBp.XOwner;
		cp.XReadPrvg = aBp.XReadPrvg;
		cp.XWritePrvg = aBp.XWritePrvg;
		cp.XCurrent = aBp.XCurrent;
		cp.XStatus = aBp.XStatus;
		cp.DgUsage_From = aBp.DgUsage_From;
		cp.DgUsage_Value = aBp.DgUsage_Value;

		cpLast = cp;
		aBp = aBp.next;
	}
	return 1;
}

////    debug
public string ToString (int nind, int iopt) {
	string	sTemp = ("");
	// A node with IDX <= 0 returns an empty string before recursing, so it hides itself and every
	// node after it.
	if (IDX <= 0) return (sTemp);
	string	snd = "";
	// Indents each line by nind spaces. For example, nind 2, IDX 5, From "oral" and iopt 0 give "
	// *IDX: 5\r\n  DgUsage_From: oral\r\n  DgUsage_Value: ...".
	for (int i = 0; i < nind; i++) snd += " ";
	sTemp = sTemp + snd + "*IDX: " + IDX.ToString() + "\r\n";
	// Header fields are included only when iopt is positive, and the same iopt goes to every later
	// node.
	if (iopt > 0) {
		sTemp = sTemp + snd + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
		sTemp = sTemp + snd + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
		sTemp = sTemp + snd + "XParent_TBL: " + XParent_TBL + "\r\n";
		sTemp = sTemp + snd + "XParent_OBJ: " + XParent_OBJ + "\r\n";
		if (XCreateTime != null) sTemp = sTemp + snd + "XCreateTime: " + XCreateTime + "\r\n";
		if (XTime != null) sTemp = sTemp + snd + "XTime: " + XTime + "\r\n";
		if (XOwner != null) sTemp = sTemp + snd + "XOwner: " + XOwner + "\r\n";
		sTemp = sTemp + snd + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
		sTemp = sTemp + snd + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
		sTemp = sTemp + snd + "XCurrent: " + XCurrent.ToString() + "\r\n";
		sTemp = sTemp + snd + "XStatus: " + XStatus.ToString() + "\r\n";
}
	sTemp = sTemp + snd + "DgUsage_From: " + DgUsage_From + "\r\n";
	sTemp = sTemp + snd + "DgUsage_Value: " + DgUsage_Value + "\r\n";

	if (next != null) sTemp = sTemp + "\r\n" + next.ToString(nind, iopt);
	return (sTemp);
}
public string ToHTML (int nind) {
	string	sTemp = ("");
	// Uses the same rule as ToString: output stops at the first node whose IDX is not positive.
	if (IDX <= 0) return (sTemp);
	string	snd = "";
	for (int i = 0; i < nind; i++) snd += "&nbsp;";
	// The id becomes a link whose href is "DGDgUsage:" followed by IDX. The two content fields are
	// HTML-encoded before they are inserted.
	sTemp = sTemp + "<P class=\"MsoNormal\"><span>" + snd + "<b>*DgUsage: </b></span><a href=\"DGDgUsage:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
	sTemp = sTemp + "<P class=\"MsoNormal\"><span>" + snd + "&nbsp;&nbsp;<b>DgUsage_From: </b>" + System.Net.WebUtility.HtmlEncode (DgUsage_From) + "</span></P>";
	sTemp = sTemp + "<P class=\"MsoNormal\"><span>" + snd + "&nbsp;&nbsp;<b>DgUsage_Value: </b>" + System.Net.WebUtility.HtmlEncode (DgUsage_Value) + "</span></P>";
	if (next != null) sTemp = sTemp + next.ToHTML(nind);
	return (sTemp);
}
public string ToTagString (int nind) {
	string	sTemp = ("");
	// Also stops at a node with IDX <= 0.
	if (IDX <= 0) return (sTemp);
	string	snd = "";
	for (int i = 0; i < nind; i++) snd += " ";
	// For example, IDX 5, nind 0, "oral" and "daily" give "*DgUsage:<<5@DGDgUsage:5>>\r\n
	// DgUsage_From: oral\r\n  DgUsage_Value: daily\r\n".
	sTemp = sTemp + snd + "*DgUsage:<<" + IDX.ToString() + "@DGDgUsage:" + IDX.ToString() + ">>\r\n";
	sTemp = sTemp + snd + "  DgUsage_From: " + DgUsage_From + "\r\n";
	sTemp = sTemp + snd + "  DgUsage_Value: " + DgUsage_Value + "\r\n";
	if (next != null) sTemp = sTemp + next.ToTagString(nind);
	return (sTemp);
}
    }
}
