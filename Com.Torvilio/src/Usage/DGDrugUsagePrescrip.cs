/*
 * Loads, saves and prints prescription records from the DrugUsagePrescrip table. Each object is
 * one row and also the head of a singly linked chain through `next`. Read methods run a query and
 * write the first row into `this`, then append a new object for each later row. Write methods walk
 * the chain from `this` and call one stored procedure per node, each on its own connection, so the
 * chain's nodes act as a batch. Header reads fetch only the first 13 columns and add
 * `RecordStatusEnum.HeaderOnly` to `XStatus` to mark the object as partly loaded. The ToXML,
 * ToString, ToHTML and ToTagString methods all recurse along `next`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;
namespace Com.Torvilio.Usage {
[Serializable]
public class DGDrugUsagePrescrip
{
/// <summary>
/// Row key; 0 means the node has not been stored yet, and EditDB uses this to choose between the
/// add and edit procedures.
/// </summary>
public int IDX;
public int XSource_IDX;
/// <summary>
/// Key of the owning prescription group; AddDB and EditDB copy the head node's value onto every
/// node in the chain before saving.
/// </summary>
public int XParent_IDX;
public string XParent_TBL;
public string XParent_OBJ;
public DateTime? XCreateTime;
public DateTime? XTime;
public string XOwner;
public int XReadPrvg;
public int XWritePrvg;
public int XCurrent;
/// <summary>
/// Status code; the header-only readers store the database value plus `HeaderOnly`, so a node read
/// that way has a different status from the row.
/// </summary>
public int XStatus;
/**
 * 方剂名
 */
public string PrName;
/**
 * 内容
 */
public string PrescripContent;
public string PrPictureFile;
public string PrVideoFile;
/// <summary>
/// Link to the next record in the chain; null ends it, and every walk, save and print follows it
/// from the node it starts on.
/// </summary>
public DGDrugUsagePrescrip next;
    /// <summary>
    /// 重建Subject链表
    /// </summary>
public void ResetLink(List<SubjectXX> aList)
{
    // Works on this node and every node after it, not only on `this`.
    for (DGDrugUsagePrescrip u = this; (u != null); u = u.next)
	{
        // The content is passed by ref so each helper can replace the string; links are removed
        // first and then set again from `aList`.
        Helper.RemoveLink(ref u.PrescripContent);
        Helper.SetLink(ref u.PrescripContent, aList);	
	}
}
/// <summary>
/// Filled only by GetParentData; it stays null until then.
/// </summary>
public DGDrugUsagePrescripGrp aParent = null;
/// <summary>
/// New objects are stamped with the current time, user, privileges and current flag from MDGVar,
/// and marked Actived.
/// </summary>
public DGDrugUsagePrescrip () {
    XCreateTime = DateTime.Now;
    XTime = DateTime.Now;
    XOwner = MDGVar.CurrentUserID;
    XReadPrvg = MDGVar.ReadPrivilege;
    XWritePrvg = MDGVar.WritePrivilege;
    XCurrent = (int)MDGVar.XCurrent.Current;
    XStatus = (int)RecordStatusEnum.Actived;
}
/// <summary>
/// Same stamping as the constructor, so a reused object can be stamped again before it is saved as
/// a new record.
/// </summary>
public void Init () {
    XCreateTime = DateTime.Now;
    XTime = DateTime.Now;
    XOwner = MDGVar.CurrentUserID;
    XReadPrvg = MDGVar.ReadPrivilege;
    XWritePrvg = MDGVar.WritePrivilege;
    XCurrent = (int)MDGVar.XCurrent.Current;
    XStatus = (int)RecordStatusEnum.Actived;
}
public void GetParentData (string connStr, int cLevel, int maxLevel) { 
	// With no parent key (0 or negative) nothing is loaded and `aParent` keeps its old value.
	if (XParent_IDX > 0) {
		aParent = new DGDrugUsagePrescripGrp ();
		// The level arguments are passed on to the group loader unchanged.
		aParent.GetDB (connStr, XParent_IDX, cLevel, maxLevel);
	}

} // GetParentData 
public String GetParentStr (string connStr) { 
		// Returns an empty string when there is no parent; otherwise it returns the group's own
		// display string for the parent key.
		if (XParent_IDX <= 0) return "";
		DGDrugUsagePrescripGrp aObj = new DGDrugUsagePrescripGrp ();
		return aObj.GetDisplayStr (connStr, XParent_IDX);
} // GetParentStr 
/// <summary>
/// `iOne` = 0 serializes this node and every later node; any other value serializes only this node.
/// `iHead` &gt; 0 adds the system attributes. Example: ToXML(1, "Root", 0) on IDX 5, PrName
/// "A&amp;B" gives "&lt;Root&gt; &lt;DGDrugUsagePrescrip&gt; &lt;DGDrugUsagePrescriptop IDX='5'
/// Name='A&amp;amp;B' /&gt;&lt;/DGDrugUsagePrescrip&gt; &lt;/Root&gt; ".
/// </summary>
public String ToXML (int iOne, string sTag, int iHead) {
string sEle = "";
// The wrapper tag opens only at the outer call, because the recursive call below passes an empty
// tag.
if (sTag != "" && sTag != null) {
   sEle = sEle + "<" + sTag + "> ";
}
sEle = sEle + "<DGDrugUsagePrescrip> ";
sEle = sEle + "<DGDrugUsagePrescriptop ";
sEle = sEle + "IDX='" + IDX.ToString () + "' ";
if (iHead > 0) {
sEle = sEle + "XSource_IDX='" + XSource_IDX.ToString () + "' ";
sEle = sEle + "XParent_IDX='" + XParent_IDX.ToString () + "' ";
sEle = sEle + "XParent_TBL='" + XParent_TBL + "' ";
sEle = sEle + "XParent_OBJ='" + XParent_OBJ + "' ";
if (XCreateTime != null) sEle = sEle + "XCreateTime='" + XCreateTime.ToString () + "' ";
if (XTime != null) sEle = sEle + "XTime='" + XTime.ToString () + "' ";
if (XOwner != null) sEle = sEle + "XOwner='" + XOwner + "' ";
sEle = sEle + "XReadPrvg='" + XReadPrvg.ToString () + "' ";
sEle = sEle + "XWritePrvg='" + XWritePrvg.ToString () + "' ";
sEle = sEle + "XCurrent='" + XCurrent.ToString () + "' ";
sEle = sEle + "XStatus='" + XStatus.ToString () + "' ";
}
// The data fields are written under their column names (Name, PictureFile, VideoFile), not their
// field names. Their values go through SecurityElement.Escape so quotes, ampersands and angle
// brackets cannot break the attribute.
if (PrName != null) sEle = sEle + "Name='" + System.Security.SecurityElement.Escape(PrName) + "' ";
if (PrescripContent != null) sEle = sEle + "PrescripContent='" + System.Security.SecurityElement.Escape(PrescripContent) + "' ";
if (PrPictureFile != null) sEle = sEle + "PictureFile='" + System.Security.SecurityElement.Escape(PrPictureFile) + "' ";
if (PrVideoFile != null) sEle = sEle + "VideoFile='" + System.Security.SecurityElement.Escape(PrVideoFile) + "' ";
sEle = sEle + "/>";
sEle = sEle + "</DGDrugUsagePrescrip> ";

// The recursion keeps `iOne` and `iHead`, so the whole chain shares one format.
if (iOne == 0 && next != null) {
		sEle = sEle + " " + next.ToXML (iOne, "", iHead);
}
if (sTag != "" && sTag != null) {
   sEle = sEle + "</" + sTag + "> ";
}
return sEle;

} // ToXML 
/**
 * Add one DGDrugUsagePrescrip record
 */
public int AddDB (string connStr, bool fChild, bool fCheckName) { 
	int iIDX = 0;
	int iIDX1 = 0;
	string sSP = "";
	// Inserts every node of the chain. Each node gets its new key from the procedure's return
	// value.
	for (DGDrugUsagePrescrip aObj = this; aObj != null; aObj = aObj.next) {
		// Every node takes the head node's parent key, so the whole chain is saved under one
		// group.
		aObj.XParent_IDX = XParent_IDX;
		SqlConnection conn = new SqlConnection (connStr);
		SqlCommand cmd = new SqlCommand ("DrugUsagePrescripAdd", conn);
		cmd.CommandType = System.Data.CommandType.StoredProcedure;
		// The stored procedure's RETURN value carries the new row key back to the caller.
		SqlParameter prm = new SqlParameter ("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
		prm.Direction = System.Data.ParameterDirection.ReturnValue;
		cmd.Parameters.Add (prm);
				// The parent table and object names are fixed, and they overwrite whatever the
				// node held before it is saved.
				aObj.XParent_TBL = "DrugUsagePrescripGrp";
				aObj.XParent_OBJ = "DGDrugUsagePrescripGrp";
		cmd.Parameters.Add (new SqlParameter ("@XSource_IDX", System.Data.SqlDbType.Int, 4));
		cmd.Parameters ["@XSource_IDX"].Value = aObj.XSource_IDX;
		cmd.Parameters.Add (new SqlParameter ("@XParent_IDX", System.Data.SqlDbType.Int, 4));
		cmd.Parameters ["@XParent_IDX"].Value = aObj.XParent_IDX;
		SqlParameter pm0 = new SqlParameter ("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
		// A null field is sent as DBNull, so the column gets SQL NULL rather than an empty string.
		if (aObj.XParent_TBL == null) pm0.Value = System.DBNull.Value;
		else pm0.Value = aObj.XParent_TBL;
		cmd.Parameters.Add (pm0);
		SqlParameter pm1 = new SqlParameter ("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
		if (aObj.XParent_OBJ == null) pm1.Value = System.DBNull.Value;
		else pm1.Value = aObj.XParent_OBJ;
		cmd.Parameters.Add (pm1);
		SqlParameter pm2 = new SqlParameter ("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
		if (aObj.XCreateTime == null) pm2.Value = System.DBNull.Value;
		else pm2.Value = aObj.XCreateTime;
		cmd.Parameters.Add (pm2);
		SqlParameter pm3 = new SqlParameter ("@XTime", System.Data.SqlDbType.DateTime, 8);
		if (aObj.XTime == null) pm3.Value = System.DBNull.Value;
		else pm3.Value = aObj.XTime;
		cmd.Parameters.Add (pm3);
		SqlParameter pm4 = new SqlParameter ("@XOwner", System.Data.SqlDbType.NVarChar, 64);
		if (aObj.XOwner == null) pm4.Value = System.DBNull.Value;
		else pm4.Value = aObj.XOwner;
		cmd.Parameters.Add (pm4);
		cmd.Parameters.Add (new SqlParameter ("@XReadPrvg", System.Data.SqlDbType.Int, 4));
		cmd.Parameters ["@XReadPrvg"].Value = aObj.XReadPrvg;
		cmd.Parameters.Add (new SqlParameter ("@XWritePrvg", System.Data.SqlDbType.Int, 4));
		cmd.Parameters ["@XWritePrvg"].Value = aObj.XWritePrvg;
		cmd.Parameters.Add (new SqlParameter ("@XCurrent", System.Data.SqlDbType.Int, 4));
		cmd.Parameters ["@XCurrent"].Value = aObj.XCurrent;
		cmd.Parameters.Add (new SqlParameter ("@XStatus", System.Data.SqlDbType.Int, 4));
		cmd.Parameters ["@XStatus"].Value = aObj.XStatus;
		SqlParameter pm5 = new SqlParameter ("@Name", System.Data.SqlDbType.NVarChar, 128);
		if (aObj.PrName == null) pm5.Value = System.DBNull.Value;
		else pm5.Value = aObj.PrName;
		cmd.Parameters.Add (pm5);
		// The content goes as NText with no length, while the name is sized to 128 and the file
		// paths to 1024.
		SqlParameter pm6 = new SqlParameter ("@PrescripContent", System.Data.SqlDbType.NText);
		if (aObj.PrescripContent == null) pm6.Value = System.DBNull.Value;
		else pm6.Value = aObj.PrescripContent;
		cmd.Parameters.Add (pm6);
		SqlParameter pm7 = new SqlParameter ("@PictureFile", System.Data.SqlDbType.NVarChar, 1024);
		if (aObj.PrPictureFile == null) pm7.Value = System.DBNull.Value;
		else pm7.Value = aObj.PrPictureFile;
		cmd.Parameters.Add (pm7);
		SqlParameter pm8 = new SqlParameter ("@VideoFile", System.Data.SqlDbType.NVarChar, 1024);
		if (aObj.PrVideoFile == null) pm8.Value = System.DBNull.Value;
		else pm8.Value = aObj.PrVideoFile;
		cmd.Parameters.Add (pm8);

		conn.Open ();
		cmd.ExecuteNonQuery ();
		conn.Close ();
		// The return value is read after ExecuteNonQuery, which is when the procedure's return
		// value is available.
		iIDX = (int)prm.Value;
		aObj.IDX = iIDX;
		if (fChild) {
		}
		// Keeps the first positive key. Example: if the nodes return 0, 25 and 26, the method
		// returns 25.
		if (iIDX1 <= 0) iIDX1 = iIDX;
	}
	return iIDX1;

} // AddDB 
/**
 * Copy one DGDrugUsagePrescrip record
 */
public int CopyDB (string connStr, int iIDX, int iCurrent, int iStatus) { 
		// Keys of 0 or below return 0 without touching the database.
		if (iIDX <= 0) return 0;
		SqlConnection conn = new SqlConnection (connStr);
		SqlCommand cmd = new SqlCommand ("DrugUsagePrescripCopy", conn);
		cmd.CommandType = System.Data.CommandType.StoredProcedure;
		SqlParameter prm = new SqlParameter ("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
		prm.Direction = System.Data.ParameterDirection.ReturnValue;
		cmd.Parameters.Add (prm);
		cmd.Parameters.Add (new SqlParameter ("@IDX", System.Data.SqlDbType.Int, 4));
		cmd.Parameters ["@IDX"].Value = iIDX;
		cmd.Parameters.Add (new SqlParameter ("@XCurrent", System.Data.SqlDbType.Int, 4));
		cmd.Parameters ["@XCurrent"].Value = iCurrent;
		cmd.Parameters.Add (new SqlParameter ("@XStatus", System.Data.SqlDbType.Int, 4));
		cmd.Parameters ["@XStatus"].Value = iStatus;

		conn.Open ();
		cmd.ExecuteNonQuery ();
		// Whatever integer the copy procedure returns is handed back as the method's result.
		int iIDX1 = (int)prm.Value;
		conn.Close ();
		return iIDX1;

} // CopyDB 
/**
 * Find one DGDrugUsagePrescrip record by name and content
 */
public int FindByName (string connStr, string sName, string sContent, int iParent) { 
		// Finds a current record under one parent with exactly this name and content. The content
		// column is cast to NVARCHAR(MAX) so it can be compared with `=`.
		string sQuery = "SELECT * from [DrugUsagePrescrip] where XCurrent = 1 AND XParent_IDX=" 
			+ iParent.ToString () + " AND Name = @Name AND CAST([PrescripContent] AS NVARCHAR(MAX)) = @PrescripContent";
		DGDrugUsagePrescrip aObj = new DGDrugUsagePrescrip ();
		SqlConnection conn = new SqlConnection (connStr);
		SqlCommand cmd = new SqlCommand (sQuery, conn);
		SqlParameter pmName = new SqlParameter ("@Name", System.Data.SqlDbType.NVarChar);
		// A null name or content is sent as an empty string, so it matches rows holding "" but not
		// rows holding NULL.
		pmName.Value = sName ?? "";
		cmd.Parameters.Add (pmName);
		SqlParameter pmContent = new SqlParameter ("@PrescripContent", System.Data.SqlDbType.NVarChar, -1);
		pmContent.Value = sContent ?? "";
		cmd.Parameters.Add (pmContent);
		// Loads every match into the temporary object. The result is the first row's key, or 0
		// when nothing matches, because a new object's IDX starts at 0.
		aObj.GetDBbyCmd (conn, cmd, 0, -1);
		return aObj.IDX;

} //FindByName 
/**
 * Add or edit one DGDrugUsagePrescrip record
 */
public int EditDB (string connStr, bool fChild, bool fCheckName) { 
	// Saves every node of the chain. For each node it calls the edit procedure when the node has a
	// key and the add procedure when it does not.
	DGDrugUsagePrescrip aObj = this; 
	int iIDX = 0;
	int iIDX1 = 0;
	string sSP = "";
	for (; aObj != null; aObj = aObj.next) {
		aObj.XParent_IDX = XParent_IDX;
		// With `fCheckName`, an existing current row with the same name, content and parent is
		// found first. Its key (or 0) replaces the node's IDX, so a duplicate is updated instead
		// of inserted again.
		if (fCheckName) aObj.IDX = FindByName (connStr, aObj.PrName, aObj.PrescripContent, aObj.XParent_IDX);
		SqlConnection conn = new SqlConnection (connStr);
		SqlConnection conn0 = new SqlConnection (connStr);
		sSP = "DrugUsagePrescripAdd";
		// The procedure is chosen from the key just settled above.
		if (aObj.IDX > 0) sSP = "DrugUsagePrescripEdit";
		// The command runs on `conn0`; each node opens and closes its own connection.
		SqlCommand cmd = new SqlCommand (sSP, conn0);
		cmd.CommandType = System.Data.CommandType.StoredProcedure;
		SqlParameter prm = new SqlParameter ("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
		prm.Direction = System.Data.ParameterDirection.ReturnValue;
		cmd.Parameters.Add (prm);
				aObj.XParent_TBL = "DrugUsagePrescripGrp";
				aObj.XParent_OBJ = "DGDrugUsagePrescripGrp";
		cmd.Parameters.Add (new SqlParameter ("@XSource_IDX", System.Data.SqlDbType.Int, 4));
		cmd.Parameters ["@XSource_IDX"].Value = aObj.XSource_IDX;
		cmd.Parameters.Add (new SqlParameter ("@XParent_IDX", System.Data.SqlDbType.Int, 4));
		cmd.Parameters ["@XParent_IDX"].Value = aObj.XParent_IDX;
		SqlParameter pm0 = new SqlParameter ("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
		if (aObj.XParent_TBL == null) pm0.Value = System.DBNull.Value;
		else pm0.Value = aObj.XParent_TBL;
		cmd.Parameters.Add (pm0);
		SqlParameter pm1 = new SqlParameter ("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
		if (aObj.XParent_OBJ == null) pm1.Value = System.DBNull.Value;
		else pm1.Value = aObj.XParent_OBJ;
		cmd.Parameters.Add (pm1);
		SqlParameter pm2 = new SqlParameter ("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
		if (aObj.XCreateTime == null) pm2.Value = System.DBNull.Value;
		else pm2.Value = aObj.XCreateTime;
		cmd.Parameters.Add (pm2);
		SqlParameter pm3 = new SqlParameter ("@XTime", System.Data.SqlDbType.DateTime, 8);
		if (aObj.XTime == null) pm3.Value = System.DBNull.Value;
		else pm3.Value = aObj.XTime;
		cmd.Parameters.Add (pm3);
		SqlParameter pm4 = new SqlParameter ("@XOwner", System.Data.SqlDbType.NVarChar, 64);
		if (aObj.XOwner == null) pm4.Value = System.DBNull.Value;
		else pm4.Value = aObj.XOwner;
		cmd.Parameters.Add (pm4);
		cmd.Parameters.Add (new SqlParameter ("@XReadPrvg", System.Data.SqlDbType.Int, 4));
		cmd.Parameters ["@XReadPrvg"].Value = aObj.XReadPrvg;
		cmd.Parameters.Add (new SqlParameter ("@XWritePrvg", System.Data.SqlDbType.Int, 4));
		cmd.Parameters ["@XWritePrvg"].Value = aObj.XWritePrvg;
		cmd.Parameters.Add (new SqlParameter ("@XCurrent", System.Data.SqlDbType.Int, 4));
		cmd.Parameters ["@XCurrent"].Value = aObj.XCurrent;
		cmd.Parameters.Add (new SqlParameter ("@XStatus", System.Data.SqlDbType.Int, 4));
		cmd.Parameters ["@XStatus"].Value = aObj.XStatus;
		SqlParameter pm5 = new SqlParameter ("@Name", System.Data.SqlDbType.NVarChar, 128);
		if (aObj.PrName == null) pm5.Value = System.DBNull.Value;
		else pm5.Value = aObj.PrName;
		cmd.Parameters.Add (pm5);
		SqlParameter pm6 = new SqlParameter ("@PrescripContent", System.Data.SqlDbType.NText);
		if (aObj.PrescripContent == null) pm6.Value = System.DBNull.Value;
		else pm6.Value = aObj.PrescripContent;
		cmd.Parameters.Add (pm6);
		SqlParameter pm7 = new SqlParameter ("@PictureFile", System.Data.SqlDbType.NVarChar, 1024);
		if (aObj.PrPictureFile == null) pm7.Value = System.DBNull.Value;
		else pm7.Value = aObj.PrPictureFile;
		cmd.Parameters.Add (pm7);
		SqlParameter pm8 = new SqlParameter ("@VideoFile", System.Data.SqlDbType.NVarChar, 1024);
		if (aObj.PrVideoFile == null) pm8.Value = System.DBNull.Value;
		else pm8.Value = aObj.PrVideoFile;
		cmd.Parameters.Add (pm8);
		int iIDX2 = aObj.IDX;
		// Only the edit call gets `@IDX`; the add call runs without it.
		if (iIDX2 > 0) {
			SqlParameter prmx = new SqlParameter ("@IDX", System.Data.SqlDbType.Int, 4);
			prmx.Value = aObj.IDX;
			cmd.Parameters.Add (prmx);
		}

		conn0.Open ();
		cmd.ExecuteNonQuery ();
		conn0.Close ();
		// Both procedures report the row key through the return value, and it is written back into
		// the node below.
		iIDX = (int)prm.Value;
		if (fChild) {
		}
		// Returns the key of the first node that got a positive one. Example: keys 17, 18 and 19
		// return 17.
		if (iIDX1 <= 0) iIDX1 = iIDX;
				aObj.IDX = iIDX;
	} // for
	// Logs the procedure used for the last node and the head node's name.
	Console.WriteLine ("DGDrugUsagePrescrip {0} {1}  => {2}", sSP, PrName, iIDX1);
	return iIDX1;

} // EditDB 
/**
 * Delete one DGDrugUsagePrescrip record
 */
public int DeleteDB (string connStr, bool fChild) { 
// Deletes node by node. The first node with IDX 0 or below stops the walk with a result of 0, and
// the nodes after it are left alone.
for (DGDrugUsagePrescrip aObj = this; aObj != null; aObj = aObj.next) {
	if (fChild) {
	}
	// Nodes before the stopping node have already been deleted by this point.
	if (aObj.IDX <= 0) return 0;
	SqlConnection conn = new SqlConnection (connStr);
	SqlCommand cmd = new SqlCommand ("DrugUsagePrescripDelete", conn);
	cmd.CommandType = System.Data.CommandType.StoredProcedure;
	SqlParameter prm = new SqlParameter ("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
	prm.Direction = System.Data.ParameterDirection.ReturnValue;
	cmd.Parameters.Add (prm);
	cmd.Parameters.Add (new SqlParameter ("@IDX", System.Data.SqlDbType.Int, 4));
	cmd.Parameters ["@IDX"].Value = aObj.IDX;
	conn.Open ();
	cmd.ExecuteNonQuery ();
	conn.Close ();
}
// Returns 1 only when every node in the chain had a positive key.
return 1;

} // DeleteDB 
public String GetDisplayStr (string connStr, int iID) { 
	// Starts with the bare key. Example: for key 42 with Name "Tea" the result is "42 : Tea", and
	// with no current row or a NULL name it is just "42".
	string sEle = iID.ToString()??"";
	string sql = "SELECT Name FROM DrugUsagePrescrip WHERE XCurrent=1 AND IDX=" + iID.ToString ();
	SqlConnection conn = new SqlConnection (connStr);
	SqlCommand cmd = new SqlCommand (sql, conn);
	conn.Open ();
	SqlDataReader dr = cmd.ExecuteReader ();
	while (dr.Read ()) {
		// Each returned row adds its own " : name" part.
		if (!dr.IsDBNull (0)) sEle = sEle + " : " + dr.GetString (0);
	}
		dr.Close ();
	conn.Close ();
	return sEle;

} // GetDisplayStr 
public int GetDB (string connStr, int iID, int cLevel, int maxLevel) { 
	// Loads one row by key whatever its current flag. It returns 1 whether or not a row was found,
	// so check IDX to see if anything loaded.
	string myQuery = "SELECT * FROM DrugUsagePrescrip WHERE IDX=" + iID.ToString();
	GetDBbySql (connStr, myQuery, cLevel, maxLevel);
	return 1;

} // GetDB 
public int GetDBx (string connStr, int iID, int cLevel, int maxLevel) { 
	// Loads the record with this key plus every other record under the same parent, so the chain
	// holds the record and its siblings. Neither part filters on XCurrent.
	string myQuery = "SELECT * FROM DrugUsagePrescrip WHERE IDX=" + iID.ToString()
+ " UNION ALL SELECT * FROM DrugUsagePrescrip WHERE XPARENT_IDX IN "
 + " (SELECT XPARENT_IDX FROM DrugUsagePrescrip WHERE IDX=" + iID.ToString() + ")"
 + " AND IDX != " + iID.ToString();
	GetDBbySql (connStr, myQuery, cLevel, maxLevel);
	return 1;

} // GetDBx 
public int GetDBbyPar (string connStr, int iPar, int cLevel, int maxLevel) { 
	// Loads the current records under one parent into the chain, with `this` as the first.
	string myQuery = "SELECT * from DrugUsagePrescrip where XParent_IDX = " + iPar.ToString () + " AND XCurrent = 1";
	GetDBbySql (connStr, myQuery, cLevel, maxLevel);
	return 1;
} // GetDBbyPar 
/// <summary>
/// Wraps the caller's SQL in a command and uses the shared reader for full rows.
/// </summary>
public int GetDBbySql (string connStr, string myQuery, int cLevel, int maxLevel) { 
	SqlConnection conn = new SqlConnection (connStr);
	SqlCommand cmd = new SqlCommand (myQuery, conn);
	return GetDBbyCmd (conn, cmd, cLevel, maxLevel);
} // GetDBbySql 
/// <summary>
/// Reads columns by position, so the query must return the table's 16 columns in this order (as
/// SELECT * does here). A NULL column leaves the node's previous value in place. With no rows,
/// `this` is not changed at all. With one row, whatever `next` already held is kept.
/// </summary>
private int GetDBbyCmd (SqlConnection conn, SqlCommand cmd, int cLevel, int maxLevel) { 
	DGDrugUsagePrescrip aObj;
	DGDrugUsagePrescrip aObj0=null;
	conn.Open ();
	SqlDataReader dr = cmd.ExecuteReader ();
	int iCount = 0;
	while (dr.Read ()) {
		// The first row reuses `this`, so the caller's object becomes the head of the chain.
		if (iCount == 0) aObj = this;
		else  aObj = new DGDrugUsagePrescrip ();
		iCount ++;
		// Links the previous node to this one, which builds the chain in row order.
		if (aObj0 != null) aObj0.next = aObj;
		if (!dr.IsDBNull (0)) aObj.IDX = dr.GetInt32 (0);
		if (!dr.IsDBNull (1)) aObj.XSource_IDX = dr.GetInt32 (1);
		if (!dr.IsDBNull (2)) aObj.XParent_IDX = dr.GetInt32 (2);
		if (!dr.IsDBNull (3)) aObj.XParent_TBL = dr.GetString (3);
		if (!dr.IsDBNull (4)) aObj.XParent_OBJ = dr.GetString (4);
		if (!dr.IsDBNull (5)) aObj.XCreateTime = dr.GetDateTime (5);
		if (!dr.IsDBNull (6)) aObj.XTime = dr.GetDateTime (6);
		if (!dr.IsDBNull (7)) aObj.XOwner = dr.GetString (7);
		if (!dr.IsDBNull (8)) aObj.XReadPrvg = dr.GetInt32 (8);
		if (!dr.IsDBNull (9)) aObj.XWritePrvg = dr.GetInt32 (9);
		if (!dr.IsDBNull (10)) aObj.XCurrent = dr.GetInt32 (10);
		if (!dr.IsDBNull (11)) aObj.XStatus = dr.GetInt32 (11);
		if (!dr.IsDBNull (12)) aObj.PrName = dr.GetString (12);
		if (!dr.IsDBNull (13)) aObj.PrescripContent = dr.GetString (13);
		if (!dr.IsDBNull (14)) aObj.PrPictureFile = dr.GetString (14);
		if (!dr.IsDBNull (15)) aObj.PrVideoFile = dr.GetString (15);
		aObj0 = aObj;
	}
		dr.Close ();
	conn.Close ();
	return 1;
} // GetDBbyCmd 
/// <summary>
/// Returns the same 13 columns, in the same order, that the header readers expect by position. It
/// stops at Name and leaves out the content and file columns.
/// </summary>
public string GetDBHeadFields () { 
    return "DrugUsagePrescrip.IDX"
+ ",DrugUsagePrescrip.XSource_IDX"
+ ",DrugUsagePrescrip.XParent_IDX"
+ ",DrugUsagePrescrip.XParent_TBL"
+ ",DrugUsagePrescrip.XParent_OBJ"
+ ",DrugUsagePrescrip.XCreateTime"
+ ",DrugUsagePrescrip.XTime"
+ ",DrugUsagePrescrip.XOwner"
+ ",DrugUsagePrescrip.XReadPrvg"
+ ",DrugUsagePrescrip.XWritePrvg"
+ ",DrugUsagePrescrip.XCurrent"
+ ",DrugUsagePrescrip.XStatus"
+ ",DrugUsagePrescrip.Name";
} // GetDBHeadFields 
/// <summary>
/// Header read of one row by key. Like GetDB, it applies no XCurrent filter and returns 1.
/// </summary>
public int GetDBHead (string connStr, int iID, int cLevel, int maxLevel) { 
	string myQuery = "SELECT DrugUsagePrescrip.IDX" 
+ ",DrugUsagePrescrip.XSource_IDX"
+ ",DrugUsagePrescrip.XParent_IDX"
+ ",DrugUsagePrescrip.XParent_TBL"
+ ",DrugUsagePrescrip.XParent_OBJ"
+ ",DrugUsagePrescrip.XCreateTime"
+ ",DrugUsagePrescrip.XTime"
+ ",DrugUsagePrescrip.XOwner"
+ ",DrugUsagePrescrip.XReadPrvg"
+ ",DrugUsagePrescrip.XWritePrvg"
+ ",DrugUsagePrescrip.XCurrent"
+ ",DrugUsagePrescrip.XStatus"
+ ",DrugUsagePrescrip.Name" + " FROM DrugUsagePrescrip WHERE IDX=" + iID.ToString();
	GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
	return 1;

} // GetDBHead 
/// <summary>
/// Header read of the current records under one parent.
/// </summary>
public int GetDBHeadbyPar (string connStr, int iPar, int cLevel, int maxLevel) { 
	string myQuery = "SELECT DrugUsagePrescrip.IDX"
+ ",DrugUsagePrescrip.XSource_IDX"
+ ",DrugUsagePrescrip.XParent_IDX"
+ ",DrugUsagePrescrip.XParent_TBL"
+ ",DrugUsagePrescrip.XParent_OBJ"
+ ",DrugUsagePrescrip.XCreateTime"
+ ",DrugUsagePrescrip.XTime"
+ ",DrugUsagePrescrip.XOwner"
+ ",DrugUsagePrescrip.XReadPrvg"
+ ",DrugUsagePrescrip.XWritePrvg"
+ ",DrugUsagePrescrip.XCurrent"
+ ",DrugUsagePrescrip.XStatus"
+ ",DrugUsagePrescrip.Name"
+ " from DrugUsagePrescrip where XParent_IDX = " + iPar.ToString () + " AND XCurrent = 1";
	GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
	return 1;

} // GetDBHeadbyPar 
/// <summary>
/// The filter goes straight after the table name, so it must carry its own WHERE. Example: " WHERE
/// Name LIKE 'A%'" becomes "... from DrugUsagePrescrip  WHERE Name LIKE 'A%' AND
/// DrugUsagePrescrip.XCurrent = 1".
/// </summary>
public int GetDBHeadbyFilter (string connStr, string sFilter, int cLevel, int maxLevel) { 
	string myQuery = "SELECT DrugUsagePrescrip.IDX"
+ ",DrugUsagePrescrip.XSource_IDX"
+ ",DrugUsagePrescrip.XParent_IDX"
+ ",DrugUsagePrescrip.XParent_TBL"
+ ",DrugUsagePrescrip.XParent_OBJ"
+ ",DrugUsagePrescrip.XCreateTime"
+ ",DrugUsagePrescrip.XTime"
+ ",DrugUsagePrescrip.XOwner"
+ ",DrugUsagePrescrip.XReadPrvg"
+ ",DrugUsagePrescrip.XWritePrvg"
+ ",DrugUsagePrescrip.XCurrent"
+ ",DrugUsagePrescrip.XStatus"
+ ",DrugUsagePrescrip.Name"
+ " from DrugUsagePrescrip ";
	// An empty or null filter falls back to a plain WHERE on the current flag.
	if (sFilter != null && sFilter != "")
		myQuery = myQuery + sFilter + " AND DrugUsagePrescrip.XCurrent = 1";
	else
	        myQuery += " WHERE DrugUsagePrescrip.XCurrent = 1";

	GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
	return 1;

} // GetDBHeadbyFilter 
/// <summary>
/// Example: IsDistinct true and nMax 10 give "SELECT  DISTINCT TOP 10 DrugUsagePrescrip.IDX,...".
/// When nMax is 0 or less, no TOP is added.
/// </summary>
public int GetDBHeadbyFilterX (string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel) { 
	string myQuery = "SELECT ";
	if (IsDistinct) myQuery += " DISTINCT";
	if (nMax > 0) myQuery += " TOP " + nMax.ToString ();
	myQuery += " DrugUsagePrescrip.IDX"
+ ",DrugUsagePrescrip.XSource_IDX"
+ ",DrugUsagePrescrip.XParent_IDX"
+ ",DrugUsagePrescrip.XParent_TBL"
+ ",DrugUsagePrescrip.XParent_OBJ"
+ ",DrugUsagePrescrip.XCreateTime"
+ ",DrugUsagePrescrip.XTime"
+ ",DrugUsagePrescrip.XOwner"
+ ",DrugUsagePrescrip.XReadPrvg"
+ ",DrugUsagePrescrip.XWritePrvg"
+ ",DrugUsagePrescrip.XCurrent"
+ ",DrugUsagePrescrip.XStatus"
+ ",DrugUsagePrescrip.Name"
+ " from DrugUsagePrescrip WHERE XCurrent = 1 ";
	// The query already ends in "WHERE XCurrent = 1", so a filter must start with a connector such
	// as "AND Name = ...". A second XCurrent test is then appended after it.
	if (sFilter != null && sFilter != "")
		myQuery = myQuery + sFilter + " AND DrugUsagePrescrip.XCurrent = 1";

	GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
	return 1;

} // GetDBHeadbyFilterX 
/// <summary>
/// Swaps the token $HEADFIELDS in the caller's query for the 13 header columns. A query without the
/// token runs unchanged and must list those columns itself, in this order.
/// </summary>
public int GetDBHeadbySqlX (string connStr, string sQuery, int cLevel, int maxLevel) { 
	string myQuery = sQuery.Replace ("$HEADFIELDS", "DrugUsagePrescrip.IDX"
+ ",DrugUsagePrescrip.XSource_IDX"
+ ",DrugUsagePrescrip.XParent_IDX"
+ ",DrugUsagePrescrip.XParent_TBL"
+ ",DrugUsagePrescrip.XParent_OBJ"
+ ",DrugUsagePrescrip.XCreateTime"
+ ",DrugUsagePrescrip.XTime"
+ ",DrugUsagePrescrip.XOwner"
+ ",DrugUsagePrescrip.XReadPrvg"
+ ",DrugUsagePrescrip.XWritePrvg"
+ ",DrugUsagePrescrip.XCurrent"
+ ",DrugUsagePrescrip.XStatus"
+ ",DrugUsagePrescrip.Name");
	GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
	return 1;

} // GetDBHeadbySqlX 
/// <summary>
/// Like the full reader but only 13 columns are read. Content and file fields keep whatever the
/// node already held. Each node is marked by adding `HeaderOnly` to its status.
/// </summary>
public int GetDBHeadbySql (string connStr, string myQuery, int cLevel, int maxLevel) { 
	DGDrugUsagePrescrip aObj;
	DGDrugUsagePrescrip aObj0=null;
	SqlConnection conn = new SqlConnection (connStr);
	SqlCommand cmd = new SqlCommand (myQuery, conn);
	conn.Open ();
	SqlDataReader dr = cmd.ExecuteReader ();
	int iCount = 0;
	while (dr.Read ()) {
		if (iCount == 0) aObj = this;
		else  aObj = new DGDrugUsagePrescrip ();
		iCount ++;
		if (aObj0 != null) aObj0.next = aObj;
		if (!dr.IsDBNull (0)) aObj.IDX = dr.GetInt32 (0);
		if (!dr.IsDBNull (1)) aObj.XSource_IDX = dr.GetInt32 (1);
		if (!dr.IsDBNull (2)) aObj.XParent_IDX = dr.GetInt32 (2);
		if (!dr.IsDBNull (3)) aObj.XParent_TBL = dr.GetString (3);
		if (!dr.IsDBNull (4)) aObj.XParent_OBJ = dr.GetString (4);
		if (!dr.IsDBNull (5)) aObj.XCreateTime = dr.GetDateTime (5);
		if (!dr.IsDBNull (6)) aObj.XTime = dr.GetDateTime (6);
		if (!dr.IsDBNull (7)) aObj.XOwner = dr.GetString (7);
		if (!dr.IsDBNull (8)) aObj.XReadPrvg = dr.GetInt32 (8);
		if (!dr.IsDBNull (9)) aObj.XWritePrvg = dr.GetInt32 (9);
		if (!dr.IsDBNull (10)) aObj.XCurrent = dr.GetInt32 (10);
		// Example: a stored status of 1 is held as 1 + HeaderOnly, which tells header-only nodes
		// apart from fully loaded ones.
		if (!dr.IsDBNull (11)) aObj.XStatus = dr.GetInt32 (11) + (int)RecordStatusEnum.HeaderOnly;
		if (!dr.IsDBNull (12)) aObj.PrName = dr.GetString (12);
		aObj0 = aObj;
	}
		dr.Close ();
	conn.Close ();
	return 1;

} // GetDBHeadbySql 
/// <summary>
/// Same header read, but each node is also appended to `aList`. The list and the chain hold the
/// same objects, with `this` first, and earlier list entries are kept.
/// </summary>
public int GetDBHeadbySql (string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel) { 
	DGDrugUsagePrescrip aObj;
	DGDrugUsagePrescrip aObj0=null;
	SqlConnection conn = new SqlConnection (connStr);
	SqlCommand cmd = new SqlCommand (myQuery, conn);
	conn.Open ();
	SqlDataReader dr = cmd.ExecuteReader ();
	int iCount = 0;
	while (dr.Read ()) {
		if (iCount == 0) aObj = this;
		else  aObj = new DGDrugUsagePrescrip ();
		iCount ++;
		if (aObj0 != null) aObj0.next = aObj;
		if (!dr.IsDBNull (0)) aObj.IDX = dr.GetInt32 (0);
		if (!dr.IsDBNull (1)) aObj.XSource_IDX = dr.GetInt32 (1);
		if (!dr.IsDBNull (2)) aObj.XParent_IDX = dr.GetInt32 (2);
		if (!dr.IsDBNull (3)) aObj.XParent_TBL = dr.GetString (3);
		if (!dr.IsDBNull (4)) aObj.XParent_OBJ = dr.GetString (4);
		if (!dr.IsDBNull (5)) aObj.XCreateTime = dr.GetDateTime (5);
		if (!dr.IsDBNull (6)) aObj.XTime = dr.GetDateTime (6);
		if (!dr.IsDBNull (7)) aObj.XOwner = dr.GetString (7);
		if (!dr.IsDBNull (8)) aObj.XReadPrvg = dr.GetInt32 (8);
		if (!dr.IsDBNull (9)) aObj.XWritePrvg = dr.GetInt32 (9);
		if (!dr.IsDBNull (10)) aObj.XCurrent = dr.GetInt32 (10);
		if (!dr.IsDBNull (11)) aObj.XStatus = dr.GetInt32 (11) + (int)RecordStatusEnum.HeaderOnly;
		if (!dr.IsDBNull (12)) aObj.PrName = dr.GetString (12);
		// Added after the fields are set, so the list entry already holds this row's data.
		aList.Add (aObj);
		aObj0 = aObj;
	}
		dr.Close ();
	conn.Close ();
	return 1;

} // GetDBHeadbySql 
/// <summary>
/// Full-row read that fills both the chain and `aList` with the same objects. The columns must be
/// in the table's 16-column order.
/// </summary>
public int GetDBbySql (string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel) { 
	DGDrugUsagePrescrip aObj;
	DGDrugUsagePrescrip aObj0=null;
	SqlConnection conn = new SqlConnection (connStr);
	SqlCommand cmd = new SqlCommand (myQuery, conn);
	conn.Open ();
	SqlDataReader dr = cmd.ExecuteReader ();
	int iCount = 0;
	while (dr.Read ()) {
		if (iCount == 0) aObj = this;
		else  aObj = new DGDrugUsagePrescrip ();
		iCount ++;
		if (aObj0 != null) aObj0.next = aObj;
		if (!dr.IsDBNull (0)) aObj.IDX = dr.GetInt32 (0);
		if (!dr.IsDBNull (1)) aObj.XSource_IDX = dr.GetInt32 (1);
		if (!dr.IsDBNull (2)) aObj.XParent_IDX = dr.GetInt32 (2);
		if (!dr.IsDBNull (3)) aObj.XParent_TBL = dr.GetString (3);
		if (!dr.IsDBNull (4)) aObj.XParent_OBJ = dr.GetString (4);
		if (!dr.IsDBNull (5)) aObj.XCreateTime = dr.GetDateTime (5);
		if (!dr.IsDBNull (6)) aObj.XTime = dr.GetDateTime (6);
		if (!dr.IsDBNull (7)) aObj.XOwner = dr.GetString (7);
		if (!dr.IsDBNull (8)) aObj.XReadPrvg = dr.GetInt32 (8);
		if (!dr.IsDBNull (9)) aObj.XWritePrvg = dr.GetInt32 (9);
		if (!dr.IsDBNull (10)) aObj.XCurrent = dr.GetInt32 (10);
		if (!dr.IsDBNull (11)) aObj.XStatus = dr.GetInt32 (11);
		if (!dr.IsDBNull (12)) aObj.PrName = dr.GetString (12);
		if (!dr.IsDBNull (13)) aObj.PrescripContent = dr.GetString (13);
		if (!dr.IsDBNull (14)) aObj.PrPictureFile = dr.GetString (14);
		if (!dr.IsDBNull (15)) aObj.PrVideoFile = dr.GetString (15);
		aList.Add (aObj);
		aObj0 = aObj;
	}
		dr.Close ();
	conn.Close ();
	return 1;

} // GetDBbySql 
/// <summary>
/// Appends to `aList` the key of each current record with exactly this name, as boxed ints. Nothing
/// is cleared first, and a null name matches "".
/// </summary>
public void FindByName (string connStr, string sValue, ArrayList aList) { 
	string myQuery = "SELECT IDX from DrugUsagePrescrip where XCurrent = 1 AND Name = @Name";
	SqlConnection conn = new SqlConnection (connStr);
	SqlCommand cmd = new SqlCommand (myQuery, conn);
	SqlParameter pmName = new SqlParameter ("@Name", System.Data.SqlDbType.NVarChar);
	pmName.Value = sValue ?? "";
	cmd.Parameters.Add (pmName);
	conn.Open ();
	SqlDataReader dr = cmd.ExecuteReader ();
	while (dr.Read ()) {
		if (!dr.IsDBNull (0)) aList.Add (dr.GetInt32 (0));
	}
		dr.Close ();
	conn.Close ();
} // FindByName 
/// <summary>
/// Loads every current record with this name into the chain, starting at `this`.
/// </summary>
public void FindByName (string connStr, string sValue) { 
	string myQuery = "SELECT * from DrugUsagePrescrip where XCurrent = 1 AND Name = @Name";
	SqlConnection conn = new SqlConnection (connStr);
	SqlCommand cmd = new SqlCommand (myQuery, conn);
	SqlParameter pmName = new SqlParameter ("@Name", System.Data.SqlDbType.NVarChar);
	pmName.Value = sValue ?? "";
	cmd.Parameters.Add (pmName);
	GetDBbyCmd (conn, cmd, 0, -1);
} // FindByName 
/// <summary>
/// Walks to the tail of the chain; a single node returns itself.
/// </summary>
public DGDrugUsagePrescrip GetLast () {
	for (DGDrugUsagePrescrip aObj = this; aObj != null; aObj = aObj.next) {
		if (aObj.next == null) return aObj;
	}
	return null;

} // GetLast 
/// <summary>
/// Copies field values from the chain `bp` into this chain. `this` takes the first node and new
/// nodes follow for the rest. IDX and `aParent` are not copied, so the copies count as unsaved
/// records. Returns 0 for a null source and 1 otherwise.
/// </summary>
public int XCopy (DGDrugUsagePrescrip bp) { 
	if (bp == null) return 0;
	int iCount=0;
	DGDrugUsagePrescrip aObjp = null;
	DGDrugUsagePrescrip aObj = this;
	DGDrugUsagePrescrip baseObj = aObj;
	for (DGDrugUsagePrescrip aObj0 = bp; aObj0 != null; aObj0 = aObj0.next) {
		// From the second source node on, a new node is linked after the last copied one. With a
		// one-node source, this object's own `next` is left as it was.
		if (iCount != 0) {
			aObj = new DGDrugUsagePrescrip ();
			aObjp.next = aObj;
		}
		iCount ++;
		aObj.XSource_IDX = aObj0.XSource_IDX;
		aObj.XParent_IDX = aObj0.XParent_IDX;
		aObj.XParent_TBL = aObj0.XParent_TBL;
		aObj.XParent_OBJ = aObj0.XParent_OBJ;
		aObj.XCreateTime = aObj0.XCreateTime;
		aObj.XTime = aObj0.XTime;
		aObj.XOwner = aObj0.XOwner;
		aObj.XReadPrvg = aObj0.XReadPrvg;
		aObj.XWritePrvg = aObj0.XWritePrvg;
		aObj.XCurrent = aObj0.XCurrent;
		aObj.XStatus = aObj0.XStatus;
		aObj.PrName = aObj0.PrName;
		aObj.PrescripContent = aObj0.PrescripContent;
		aObj.PrPictureFile = aObj0.PrPictureFile;
		aObj.PrVideoFile = aObj0.PrVideoFile;
		aObjp = aObj;
	}
	return 1;
} // XCopy 
/// <summary>
/// `nind` is the number of indent spaces and `iopt` &gt; 0 adds the system fields. Example: nind 2
/// on IDX 7 starts with "  *IDX: 7". A node with IDX 0 or below returns "" and also ends the walk
/// for every node after it.
/// </summary>
public String ToString (int nind, int iopt) { 
string ss = "";
if (IDX <= 0) return ss;
string sind = "";
for (int i = 0; i < nind; i ++)
sind += " ";
ss += sind + "*IDX: " + IDX.ToString () + "\r\n";
if (iopt > 0) {
ss += sind + "XSource_IDX: " + XSource_IDX.ToString () + "\r\n";
ss += sind + "XParent_IDX: " + XParent_IDX.ToString () + "\r\n";
ss += sind + "XParent_TBL: " + XParent_TBL + "\r\n";
ss += sind + "XParent_OBJ: " + XParent_OBJ + "\r\n";
if (XCreateTime != null) ss += sind + "XCreateTime: " + XCreateTime.ToString () + "\r\n";
if (XTime != null) ss += sind + "XTime: " + XTime.ToString () + "\r\n";
if (XOwner != null) ss += sind + "XOwner: " + XOwner + "\r\n";
ss += sind + "XReadPrvg: " + XReadPrvg.ToString () + "\r\n";
ss += sind + "XWritePrvg: " + XWritePrvg.ToString () + "\r\n";
ss += sind + "XCurrent: " + XCurrent.ToString () + "\r\n";
ss += sind + "XStatus: " + XStatus.ToString () + "\r\n";
}
ss += sind + "Name: " + PrName + "\r\n";
ss += sind + "PrescripContent: " + PrescripContent + "\r\n";
ss += sind + "PictureFile: " + PrPictureFile + "\r\n";
ss += sind + "VideoFile: " + PrVideoFile + "\r\n";
// Later nodes print with the same indent and options, with a blank line between records.
if (next != null) ss += "\r\n" +  next.ToString (nind, iopt);
return ss;

} // ToString 
/// <summary>
/// Builds one paragraph per field. The indent is made of "&amp;nbsp;" entities, and the key becomes
/// a link of the form "DGDrugUsagePrescrip:&lt;IDX&gt;".
/// </summary>
public String ToHTML (int nind) { 
string ss = "";
if (IDX <= 0) return ss;
string sind = "";
for (int i = 0; i < nind; i ++)
sind += "&nbsp;";
ss += "<P class=\"MsoNormal\"><span>" + sind + "<b>*DrugUsagePrescrip: </b></span><a href=\"DGDrugUsagePrescrip:" + IDX.ToString () + "\">" + IDX.ToString () + "</a></P>";
// Field values are HTML-encoded, so markup inside the prescription text shows as text.
ss += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(PrName) + "</span></P>";
ss += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>PrescripContent: </b>" + System.Net.WebUtility.HtmlEncode(PrescripContent) + "</span></P>";
ss += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>PictureFile: </b>" + System.Net.WebUtility.HtmlEncode(PrPictureFile) + "</span></P>";
ss += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(PrVideoFile) + "</span></P>";
if (next != null) ss += next.ToHTML (nind);
return ss;

} // ToHTML 
/// <summary>
/// The key is written as a tag pair. Example: IDX 17 gives
/// "*DrugUsagePrescrip:&lt;&lt;17@DGDrugUsagePrescrip:17&gt;&gt;". As in ToString, a node with IDX
/// 0 or below ends the output.
/// </summary>
public String ToTagString (int nind) { 
string ss = "";
if (IDX <= 0) return ss;
string sind = "";
for (int i = 0; i < nind; i ++)
sind += " ";
ss += sind + "*DrugUsagePrescrip:<<" + IDX.ToString () + "@DGDrugUsagePrescrip:" + IDX.ToString () + ">>\r\n";
ss += sind + "  Name: " + PrName + "\r\n";
ss += sind + "  PrescripContent: " + PrescripContent + "\r\n";
ss += sind + "  PictureFile: " + PrPictureFile + "\r\n";
ss += sind + "  VideoFile: " + PrVideoFile + "\r\n";
if (next != null) ss += next.ToTagString (nind);
return ss;

} // ToTagString


}
}
