/*
 * Maps rows of the PrescribeCustomerize table to objects and chains several rows through the next
 * field into a singly linked list, so that one instance can stand as the head of a whole result
 * set. Readers such as GetDB, GetDBbyPar and the GetDBHead variants build a SQL string and pass it
 * to GetDBbySql or GetDBHeadbySql, which fill this object from the first row and append new nodes
 * for each later row. Writers AddDB, EditDB and DeleteDB walk the chain from this node and call
 * one stored procedure per node, storing the returned key back in IDX. Header values come from
 * MDGVar globals when an object is constructed or Init is called, and ToXML, ToString, ToHTML and
 * ToTagString also recurse along next. Parent data is fetched by building a PBPrescribeCureApply
 * from XParent_IDX.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Collections.Generic;


namespace Com.Torvilio.Prescribe
{
/// <summary>
/// Serialization covers every public field, so next, and with it the rest of the chain, and aParent
/// are written out together with the head node.
/// </summary>
[Serializable]
public class PBPrescribeCustomerize
{
    /// <summary>
    /// Database key of the row; 0 means the object has not been stored yet, and EditDB, DeleteDB
    /// and the text formatters all test IDX &gt; 0 to decide what to do.
    /// </summary>
    public  int  IDX ;
    public  int XSource_IDX ;
    /// <summary>
    /// Key of the owning PBPrescribeCureApply row; AddDB and EditDB copy the head node's value onto
    /// every node, so a whole chain always lands under one parent.
    /// </summary>
    public  int XParent_IDX ;
    /// <summary>
    /// Parent table and object type names; AddDB and EditDB fill in defaults when these are null or
    /// empty, before the parameters are built.
    /// </summary>
    public  String XParent_TBL ;
    public  String XParent_OBJ ;
    /// <summary>
    /// Nullable so that a null in the database can be kept; the writers send DBNull for null and
    /// the formatters skip the value.
    /// </summary>
    public  DateTime? XCreateTime ;
    public  DateTime? XTime ;
    public  String XOwner ;
    /// <summary>
    /// Read and write privileges, taken from MDGVar when the object is constructed or Init runs,
    /// and stored unchanged by the writers.
    /// </summary>
    public  int XReadPrvg ;
    public  int XWritePrvg ;
    /// <summary>
    /// Only rows with XCurrent = 1 are matched by FindByName, GetDisplayStr, GetDBbyPar and the
    /// filtered head queries.
    /// </summary>
    public  int XCurrent ;
    public  int XStatus ;
    /// <summary>
    /// The Cm fields map to the columns Symptom1, Symptom2, Symptom3, Drug and Functionality; the
    /// writers declare the first three as NVarChar(256) and the last two as NVarChar(512).
    /// </summary>
    public  String CmSymptom1 ;
    public  String CmSymptom2 ;
    public  String CmSymptom3 ;
    public  String CmDrug ;
    public  String CmFunctionality ;
    /// <summary>
    /// Link to the next row of the same result set; null ends the chain. Loaders, writers and
    /// formatters all walk from this node along next.
    /// </summary>
    public  PBPrescribeCustomerize next ;


    /// <summary>
    /// For every node in the chain and for each of the five text fields in turn, RemoveLink runs on
    /// the field by reference before SetLink runs on it with aList, so both helpers can replace the
    /// field's value.
    /// </summary>
    public void ResetLink(List<Com.Torvilio.XHelper.SubjectXX> aList) {
        for(PBPrescribeCustomerize a = this; a!=null; a=a.next) {
            Com.Torvilio.XHelper.Helper.RemoveLink(ref a.CmSymptom1);
            Com.Torvilio.XHelper.Helper.SetLink(ref a.CmSymptom1, aList);
            Com.Torvilio.XHelper.Helper.RemoveLink(ref a.CmSymptom2);
            Com.Torvilio.XHelper.Helper.SetLink(ref a.CmSymptom2, aList);
            Com.Torvilio.XHelper.Helper.RemoveLink(ref a.CmSymptom3);
            Com.Torvilio.XHelper.Helper.SetLink(ref a.CmSymptom3, aList);
            Com.Torvilio.XHelper.Helper.RemoveLink(ref a.CmDrug);
            Com.Torvilio.XHelper.Helper.SetLink(ref a.CmDrug, aList);
            Com.Torvilio.XHelper.Helper.RemoveLink(ref a.CmFunctionality);
            Com.Torvilio.XHelper.Helper.SetLink(ref a.CmFunctionality, aList);
        }
    }

	
	/// <summary>
	/// Filled only by GetParentData; remains null until then, and also when XParent_IDX is not
	/// positive.
	/// </summary>
	public PBPrescribeCureApply aParent = null;
	
    /// <summary>
    /// New objects start as current, active records owned by the current user, stamped with the
    /// local time of creation; the MDGVar globals have to be set before construction, or their
    /// values at that moment are what gets stored.
    /// </summary>
    public PBPrescribeCustomerize( ) {
        XCreateTime = DateTime.Now ;
        XTime = DateTime.Now ;
        XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
        XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege ;
        XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege ;
        XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current ;
        XStatus = (int)MDGlobal.RecordStatusEnum.Actived ;

    }

	/// <summary>
	/// Repeats the constructor's defaults so that an existing object can be reused as a fresh
	/// record; it leaves IDX, the parent link, the text fields and next untouched.
	/// </summary>
	public void Init( ) {
        XCreateTime = DateTime.Now ;
        XTime = DateTime.Now ;
        XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
        XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege ;
        XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege ;
        XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current ;
        XStatus = (int)MDGlobal.RecordStatusEnum.Actived ;
	}

	/// <summary>
	/// Loads the parent PBPrescribeCureApply into aParent only when XParent_IDX is positive,
	/// passing cLevel and maxLevel through unchanged; with no parent, aParent keeps its earlier
	/// value.
	/// </summary>
	public void GetParentData(String connStr, int cLevel, int maxLevel) {
		if(XParent_IDX > 0) {
			aParent = new PBPrescribeCureApply() ;
			aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel) ;
		}
	}

	/// <summary>
	/// Returns an empty string when there is no parent; otherwise it asks a new
	/// PBPrescribeCureApply for that parent's display string without storing it in aParent.
	/// </summary>
	public String GetParentStr(String connStr) {
		if(! (XParent_IDX > 0)) return "" ;
		PBPrescribeCureApply aPar = new PBPrescribeCureApply() ;
		return aPar.GetDisplayStr(connStr, XParent_IDX) ;
	}


    /// <summary>
    /// Builds one element per node; when iOne is 0 the rest of the chain follows by recursion,
    /// which passes an empty tag so that sTag wraps the whole chain only once. For IDX 5, sTag "R",
    /// iHead 0 and no text fields, the result is "&lt;R&gt; &lt;PBPrescribeCustomerize&gt;
    /// &lt;PBPrescribeCustomerizetop IDX='5' /&gt;&lt;/PBPrescribeCustomerize&gt; &lt;/R&gt; ".
    /// </summary>
    public String ToXML(int iOne, String sTag, int iHead) {
        String sXML = "";
        if(sTag != "" && sTag != null) {
            sXML += "<" + sTag + "> ";
        }
        sXML += "<PBPrescribeCustomerize> ";
        // Header
        sXML += "<PBPrescribeCustomerizetop ";
        sXML += "IDX='" + IDX.ToString() + "' ";
        // Header attributes are written only when iHead is positive; IDX is always present.
        if(iHead > 0) {
            sXML += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
            sXML += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
            sXML += "XParent_TBL='" + XParent_TBL + "' ";
            sXML += "XParent_OBJ='" + XParent_OBJ + "' ";
            if(XCreateTime != null) sXML += "XCreateTime='" + XCreateTime.ToString() + "' ";
            if(XTime != null) sXML += "XTime='" + XTime.ToString() + "' ";
            if(XOwner != null) sXML += "XOwner='" + XOwner + "' ";
            sXML += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
            sXML += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
            sXML += "XCurrent='" + XCurrent.ToString() + "' ";
            sXML += "XStatus='" + XStatus.ToString() + "' ";
        }
        // Each text field is escaped with SecurityElement.Escape so that quotes and angle brackets
        // cannot break the single-quoted attribute, and null fields are left out entirely.
        if(CmSymptom1 != null) sXML += "Symptom1='" + System.Security.SecurityElement.Escape(CmSymptom1) + "' ";
        if(CmSymptom2 != null) sXML += "Symptom2='" + System.Security.SecurityElement.Escape(CmSymptom2) + "' ";
        if(CmSymptom3 != null) sXML += "Symptom3='" + System.Security.SecurityElement.Escape(CmSymptom3) + "' ";
        if(CmDrug != null) sXML += "Drug='" + System.Security.SecurityElement.Escape(CmDrug) + "' ";
        if(CmFunctionality != null) sXML += "Functionality='" + System.Security.SecurityElement.Escape(CmFunctionality) + "' ";


        sXML += "/>";
        sXML += "</PBPrescribeCustomerize> ";
        // Any nonzero iOne limits the output to this node alone.
        if(iOne == 0 && next != null) sXML += " " + next.ToXML(iOne, "", iHead);
        if(sTag != "" && sTag != null) {
            sXML += "</" + sTag + "> ";
        }
        return sXML;
    }

    /// <summary>
    /// Inserts every node of the chain through the PrescribeCustomerizeAdd procedure, one
    /// connection per node. The procedure's return value becomes the node's IDX, and the method
    /// returns the first positive key: with return values 12 then 13 it returns 12, with 0 then 13
    /// it returns 13.
    /// </summary>
    public int AddDB(String connStr, bool fChild, bool fCheckName) {
        int mRet = 0;
        int iNumAdd = 0;
        String sMsg = "";

        PBPrescribeCustomerize aPB = this;
		// The head's parent key is captured once and forced onto each node, so child nodes keep no
		// parent of their own.
		int saveParID = aPB.XParent_IDX;
        while(aPB != null) {
			aPB.XParent_IDX = saveParID;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand dbcmd = new SqlCommand("PrescribeCustomerizeAdd" , conn);
            dbcmd.CommandType = System.Data.CommandType.StoredProcedure;

            // The new key comes back as the procedure's RETURN_VALUE rather than as a result set.
            SqlParameter aRetParam = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4) ;
            aRetParam.Direction = System.Data.ParameterDirection.ReturnValue;
            dbcmd.Parameters.Add(aRetParam) ;

			// Defaults are written into the object itself and not only into the parameter, so the
			// node keeps them after the call.
			if(String.IsNullOrEmpty(aPB.XParent_TBL)) aPB.XParent_TBL = "PrescribeCureApply" ;
			if(String.IsNullOrEmpty(aPB.XParent_OBJ)) aPB.XParent_OBJ = "PBPrescribeCureApply" ;
           dbcmd.Parameters.Add(new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4)) ;
            dbcmd.Parameters["@XSource_IDX"].Value = aPB.XSource_IDX ;
           dbcmd.Parameters.Add(new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4)) ;
            dbcmd.Parameters["@XParent_IDX"].Value = aPB.XParent_IDX ;
           dbcmd.Parameters.Add(new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64)) ;
            if(aPB.XParent_TBL == null) 
                 dbcmd.Parameters["@XParent_TBL"].Value = DBNull.Value ;
            else dbcmd.Parameters["@XParent_TBL"].Value = aPB.XParent_TBL ;
           dbcmd.Parameters.Add(new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64)) ;
            if(aPB.XParent_OBJ == null) 
                 dbcmd.Parameters["@XParent_OBJ"].Value = DBNull.Value ;
            else dbcmd.Parameters["@XParent_OBJ"].Value = aPB.XParent_OBJ ;
           dbcmd.Parameters.Add(new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8)) ;
            if(aPB.XCreateTime == null) 
                 dbcmd.Parameters["@XCreateTime"].Value = DBNull.Value ;
            else dbcmd.Parameters["@XCreateTime"].Value = aPB.XCreateTime ;
           dbcmd.Parameters.Add(new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8)) ;
            if(aPB.XTime == null) 
                 dbcmd.Parameters["@XTime"].Value = DBNull.Value ;
            else dbcmd.Parameters["@XTime"].Value = aPB.XTime ;
           dbcmd.Parameters.Add(new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64)) ;
            if(aPB.XOwner == null) 
                 dbcmd.Parameters["@XOwner"].Value = DBNull.Value ;
            else dbcmd.Parameters["@XOwner"].Value = aPB.XOwner ;
           dbcmd.Parameters.Add(new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4)) ;
            dbcmd.Parameters["@XReadPrvg"].Value = aPB.XReadPrvg ;
           dbcmd.Parameters.Add(new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4)) ;
            dbcmd.Parameters["@XWritePrvg"].Value = aPB.XWritePrvg ;
           dbcmd.Parameters.Add(new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4)) ;
            dbcmd.Parameters["@XCurrent"].Value = aPB.XCurrent ;
           dbcmd.Parameters.Add(new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4)) ;
            dbcmd.Parameters["@XStatus"].Value = aPB.XStatus ;
           dbcmd.Parameters.Add(new SqlParameter("@Symptom1", System.Data.SqlDbType.NVarChar, 256)) ;
            if(aPB.CmSymptom1 == null) 
                 dbcmd.Parameters["@Symptom1"].Value = DBNull.Value ;
            else dbcmd.Parameters["@Symptom1"].Value = aPB.CmSymptom1 ;
           dbcmd.Parameters.Add(new SqlParameter("@Symptom2", System.Data.SqlDbType.NVarChar, 256)) ;
            if(aPB.CmSymptom2 == null) 
                 dbcmd.Parameters["@Symptom2"].Value = DBNull.Value ;
            else dbcmd.Parameters["@Symptom2"].Value = aPB.CmSymptom2 ;
           dbcmd.Parameters.Add(new SqlParameter("@Symptom3", System.Data.SqlDbType.NVarChar, 256)) ;
            if(aPB.CmSymptom3 == null) 
                 dbcmd.Parameters["@Symptom3"].Value = DBNull.Value ;
            else dbcmd.Parameters["@Symptom3"].Value = aPB.CmSymptom3 ;
           dbcmd.Parameters.Add(new SqlParameter("@Drug", System.Data.SqlDbType.NVarChar, 512)) ;
            if(aPB.CmDrug == null) 
                 dbcmd.Parameters["@Drug"].Value = DBNull.Value ;
            else dbcmd.Parameters["@Drug"].Value = aPB.CmDrug ;
           dbcmd.Parameters.Add(new SqlParameter("@Functionality", System.Data.SqlDbType.NVarChar, 512)) ;
            if(aPB.CmFunctionality == null) 
                 dbcmd.Parameters["@Functionality"].Value = DBNull.Value ;
            else dbcmd.Parameters["@Functionality"].Value = aPB.CmFunctionality ;

            conn.Open() ;
            dbcmd.ExecuteNonQuery() ;
            conn.Close() ;
            // RETURN_VALUE is read after the connection is closed; the output value is already set
            // once ExecuteNonQuery returns.
            mRet = (int) aRetParam.Value ;
            aPB.IDX = mRet ;
            // Add Child ---
            if(fChild) {
            }
            // iNumAdd is overwritten while it is 0 or negative, so it ends as the first positive
            // key or, if none came back, as the last value returned.
            if(iNumAdd <= 0) iNumAdd = mRet;
            // End of child
            aPB = aPB.next;
        }
        return (iNumAdd) ;
    }

    /// <summary>
    /// Runs the PrescribeCustomerizeCopy procedure on row iIDX with new XCurrent and XStatus values
    /// and returns the procedure's return value; a key of 0 or less returns 0 without opening a
    /// connection.
    /// </summary>
    public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus) {
        if(iIDX <= 0) return 0;

        SqlConnection conn = new SqlConnection(connStr);
        SqlCommand dbcmd = new SqlCommand("PrescribeCustomerizeCopy", conn);
        dbcmd.CommandType = System.Data.CommandType.StoredProcedure;

        SqlParameter aRetParam = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4) ;
        aRetParam.Direction = System.Data.ParameterDirection.ReturnValue;
        dbcmd.Parameters.Add(aRetParam) ;

       dbcmd.Parameters.Add(new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4)) ;
        dbcmd.Parameters["@IDX"].Value = iIDX;
       dbcmd.Parameters.Add(new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4)) ;
        dbcmd.Parameters["@XCurrent"].Value = iCurrent;
       dbcmd.Parameters.Add(new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4)) ;
        dbcmd.Parameters["@XStatus"].Value = iStatus;

        conn.Open() ;
        dbcmd.ExecuteNonQuery() ;
        int iRet = (int) aRetParam.Value ;
        conn.Close();
        return iRet;
    }

    /// <summary>
    /// Looks up a current row by parent key and the first two symptoms and returns its IDX, or 0
    /// when there is no match. EditDB uses it to turn an insert into an edit of a matching row.
    /// </summary>
    public int FindByName(String connStr, String sSymptom1, String sSymptom2, int iParent) {
        String sQuery = "SELECT IDX from [PrescribeCustomerize] where XCurrent = 1 "  ;
        sQuery += "AND XParent_IDX=@XParent_IDX " ;
        sQuery += "AND [Symptom1] = @Symptom1 " ;
        sQuery += "AND [Symptom2] = @Symptom2" ;
        int iRet = 0;
        SqlConnection dbconn = new SqlConnection(connStr);
        SqlCommand dbcmd = new SqlCommand(sQuery, dbconn);
       dbcmd.Parameters.Add(new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4)) ;
        dbcmd.Parameters["@XParent_IDX"].Value = iParent ;
       dbcmd.Parameters.Add(new SqlParameter("@Symptom1", System.Data.SqlDbType.NVarChar, 256)) ;
        // Null arguments are sent as empty strings, so they match stored empty strings but never
        // SQL NULL, since NULL = '' is not true.
        dbcmd.Parameters["@Symptom1"].Value = sSymptom1 ?? "" ;
       dbcmd.Parameters.Add(new SqlParameter("@Symptom2", System.Data.SqlDbType.NVarChar, 256)) ;
        dbcmd.Parameters["@Symptom2"].Value = sSymptom2 ?? "" ;
        dbconn.Open() ;
        object oRet = dbcmd.ExecuteScalar() ;
        dbconn.Close() ;
        // ExecuteScalar yields null when no row matches; only the first column of the first row is
        // used if several rows match.
        if(oRet != null && oRet != DBNull.Value) iRet = (int) oRet ;
        return iRet ;
    }

    public int EditDB(String connStr, bool fChild, bool fCheckName) {
        PBPrescribeCustomerize aPB = this;
        int mRet = 0;
        int iNumAdd = 0;
        String sSql = "";
        String sMsg = "";

		// As in AddDB, the head's parent key is applied to every node, and this happens before
		// FindByName so that the lookup runs under that parent.
		int saveParID = aPB.XParent_IDX;
        while(aPB != null) {
			aPB.XParent_IDX = saveParID;
            // With fCheckName, any IDX the caller had set is discarded, and a node with no match
            // becomes an insert.
            if(fCheckName) aPB.IDX = FindByName(connStr, aPB.CmSymptom1, aPB.CmSymptom2, aPB.XParent_IDX) ;
            SqlConnection conn = new SqlConnection(connStr);
            SqlConnection connAdd = new SqlConnection(connStr);
            sSql = "PrescribeCustomerizeAdd";
            // The procedure name is chosen per node, so one chain can mix inserts and edits.
            if(aPB.IDX > 0) sSql = "PrescribeCustomerizeEdit";
            SqlCommand dbcmd = new SqlCommand(sSql , connAdd);
            dbcmd.CommandType = System.Data.CommandType.StoredProcedure;

            SqlParameter aRetParam = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4) ;
            aRetParam.Direction = System.Data.ParameterDirection.ReturnValue;
            dbcmd.Parameters.Add(aRetParam) ;

			if(String.IsNullOrEmpty(aPB.XParent_TBL)) aPB.XParent_TBL = "PrescribeCureApply" ;
			if(String.IsNullOrEmpty(aPB.XParent_OBJ)) aPB.XParent_OBJ = "PBPrescribeCureApply" ;
           dbcmd.Parameters.Add(new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4)) ;
            dbcmd.Parameters["@XSource_IDX"].Value = aPB.XSource_IDX ;
           dbcmd.Parameters.Add(new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4)) ;
            dbcmd.Parameters["@XParent_IDX"].Value = aPB.XParent_IDX ;
           dbcmd.Parameters.Add(new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64)) ;
            if(aPB.XParent_TBL == null) 
                 dbcmd.Parameters["@XParent_TBL"].Value = DBNull.Value ;
            else dbcmd.Parameters["@XParent_TBL"].Value = aPB.XParent_TBL ;
           dbcmd.Parameters.Add(new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64)) ;
            if(aPB.XParent_OBJ == null) 
                 dbcmd.Parameters["@XParent_OBJ"].Value = DBNull.Value ;
            else dbcmd.Parameters["@XParent_OBJ"].Value = aPB.XParent_OBJ ;
           dbcmd.Parameters.Add(new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8)) ;
            if(aPB.XCreateTime == null) 
                 dbcmd.Parameters["@XCreateTime"].Value = DBNull.Value ;
            else dbcmd.Parameters["@XCreateTime"].Value = aPB.XCreateTime ;
           dbcmd.Parameters.Add(new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8)) ;
            if(aPB.XTime == null) 
                 dbcmd.Parameters["@XTime"].Value = DBNull.Value ;
            else dbcmd.Parameters["@XTime"].Value = aPB.XTime ;
           dbcmd.Parameters.Add(new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64)) ;
            if(aPB.XOwner == null) 
                 dbcmd.Parameters["@XOwner"].Value = DBNull.Value ;
            else dbcmd.Parameters["@XOwner"].Value = aPB.XOwner ;
           dbcmd.Parameters.Add(new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4)) ;
            dbcmd.Parameters["@XReadPrvg"].Value = aPB.XReadPrvg ;
           dbcmd.Parameters.Add(new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4)) ;
            dbcmd.Parameters["@XWritePrvg"].Value = aPB.XWritePrvg ;
           dbcmd.Parameters.Add(new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4)) ;
            dbcmd.Parameters["@XCurrent"].Value = aPB.XCurrent ;
           dbcmd.Parameters.Add(new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4)) ;
            dbcmd.Parameters["@XStatus"].Value = aPB.XStatus ;
           dbcmd.Parameters.Add(new SqlParameter("@Symptom1", System.Data.SqlDbType.NVarChar, 256)) ;
            if(aPB.CmSymptom1 == null) 
                 dbcmd.Parameters["@Symptom1"].Value = DBNull.Value ;
            else dbcmd.Parameters["@Symptom1"].Value = aPB.CmSymptom1 ;
           dbcmd.Parameters.Add(new SqlParameter("@Symptom2", System.Data.SqlDbType.NVarChar, 256)) ;
            if(aPB.CmSymptom2 == null) 
                 dbcmd.Parameters["@Symptom2"].Value = DBNull.Value ;
            else dbcmd.Parameters["@Symptom2"].Value = aPB.CmSymptom2 ;
           dbcmd.Parameters.Add(new SqlParameter("@Symptom3", System.Data.SqlDbType.NVarChar, 256)) ;
            if(aPB.CmSymptom3 == null) 
                 dbcmd.Parameters["@Symptom3"].Value = DBNull.Value ;
            else dbcmd.Parameters["@Symptom3"].Value = aPB.CmSymptom3 ;
           dbcmd.Parameters.Add(new SqlParameter("@Drug", System.Data.SqlDbType.NVarChar, 512)) ;
            if(aPB.CmDrug == null) 
                 dbcmd.Parameters["@Drug"].Value = DBNull.Value ;
            else dbcmd.Parameters["@Drug"].Value = aPB.CmDrug ;
           dbcmd.Parameters.Add(new SqlParameter("@Functionality", System.Data.SqlDbType.NVarChar, 512)) ;
            if(aPB.CmFunctionality == null) 
                 dbcmd.Parameters["@Functionality"].Value = DBNull.Value ;
            else dbcmd.Parameters["@Functionality"].Value = aPB.CmFunctionality ;

            // @IDX is added only for the Edit procedure; the Add procedure receives exactly the
            // same parameter list as in AddDB.
            if(aPB.IDX > 0) {
               dbcmd.Parameters.Add(new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4)) ;
                dbcmd.Parameters["@IDX"].Value = aPB.IDX ;
            }
            connAdd.Open() ;
            dbcmd.ExecuteNonQuery() ;
            connAdd.Close() ;
            mRet = (int) aRetParam.Value ;
            // Add Child ---
            if(fChild) {
            }
            // Same rule as AddDB: the first positive return value is what the method returns.
            if(iNumAdd <= 0) iNumAdd = mRet;
            // The returned value replaces IDX, so after an edit the node holds whatever key the
            // Edit procedure returns.
            aPB.IDX = mRet ;
            // End of child
            aPB = aPB.next;
        }
        Console.WriteLine("PBPrescribeCustomerize {0} {1}  => {2}", sSql, CmSymptom1, iNumAdd) ;
        return (iNumAdd) ;
    }

    /// <summary>
    /// Deletes each node's row through PrescribeCustomerizeDelete by its IDX, opening one
    /// connection per node, and returns 1 once the whole chain has been walked.
    /// </summary>
    public int DeleteDB(String connStr, bool fChild) {
        for(PBPrescribeCustomerize aPB = this;  aPB != null;  aPB = aPB.next) {
            if(fChild) {
            }
            if(! (aPB.IDX > 0 )) return 0;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand dbcmd = new SqlCommand("PrescribeCustomerizeDelete", conn);
            dbcmd.CommandType = System.Data.CommandType.StoredProcedure;

            SqlParameter aRetParam = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4) ;
            aRetParam.Direction = System.Data.ParameterDirection.ReturnValue;
            dbcmd.Parameters.Add(aRetParam) ;

           dbcmd.Parameters.Add(new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4)) ;
            dbcmd.Parameters["@IDX"].Value = aPB.IDX ;

            conn.Open() ;
            dbcmd.ExecuteNonQuery() ;
            conn.Close() ;
        }
        return (1) ;

    }

    /// <summary>
    /// Builds a label from the id followed by " : " and each non-null text column. Id 7 with
    /// Symptom1 "a", Drug "b" and the other columns null gives "7 : a : b"; when no current row has
    /// that id, only "7" is returned.
    /// </summary>
    public String GetDisplayStr(String connStr, int iID) {
        String theStr = iID.ToString();
        if (theStr == null) theStr = "";

        // The id is an int formatted into the query text, and only a current row is read.
        String myQuery = "SELECT Symptom1,Symptom2,Symptom3,Drug,Functionality FROM PrescribeCustomerize WHERE XCurrent=1 AND IDX=" + iID.ToString();

        SqlConnection dbconn = new SqlConnection(connStr);
        SqlCommand dbcmd = new SqlCommand(myQuery, dbconn);

        dbconn.Open();
        SqlDataReader dbread = dbcmd.ExecuteReader();
        while (dbread.Read()) {
            if (! dbread.IsDBNull(0)) theStr = theStr  + " : " + dbread.GetString(0);
            if (! dbread.IsDBNull(1)) theStr = theStr  + " : " + dbread.GetString(1);
            if (! dbread.IsDBNull(2)) theStr = theStr  + " : " + dbread.GetString(2);
            if (! dbread.IsDBNull(3)) theStr = theStr  + " : " + dbread.GetString(3);
            if (! dbread.IsDBNull(4)) theStr = theStr  + " : " + dbread.GetString(4);
        }
        dbread.Close() ;
        dbconn.Close() ;
        return(theStr) ;
    }

    /// <summary>
    /// Loads the row with key iID, whatever its XCurrent value, into this object; it returns 1
    /// whether or not a row was found.
    /// </summary>
    public int GetDB(String connStr, int iID, int cLevel, int maxLevel) {
        String myQuery;

        myQuery = "SELECT * FROM PrescribeCustomerize WHERE IDX=" + iID.ToString() ;
        GetDBbySql(connStr, myQuery, cLevel, maxLevel) ;
        return(1) ;
    }

    /// <summary>
    /// Loads the row with key iID together with every other row that shares its XParent_IDX. The
    /// IDX != condition keeps the requested row from appearing twice; no ORDER BY is given, so the
    /// database decides the order of the chain.
    /// </summary>
    public int GetDBx(String connStr, int iID, int cLevel, int maxLevel) {
        String myQuery;

        myQuery = "SELECT * FROM PrescribeCustomerize WHERE IDX=" + iID.ToString() ;
        myQuery += " UNION ALL SELECT * FROM PrescribeCustomerize WHERE XPARENT_IDX IN " ;
        myQuery += " (SELECT XPARENT_IDX FROM PrescribeCustomerize WHERE IDX=" + iID.ToString() + ")" ;
        myQuery += " AND IDX != " + iID.ToString();

        GetDBbySql(connStr, myQuery, cLevel, maxLevel) ;
        return(1) ;
    }

    /// <summary>
    /// Loads all current rows whose parent is iPar into a chain headed by this object.
    /// </summary>
    public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel) {
        String myQuery;

        myQuery = "SELECT * from PrescribeCustomerize where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1" ;
        GetDBbySql(connStr, myQuery, cLevel, maxLevel) ;
        return(1) ;
    }

    /// <summary>
    /// Fills this object from the first row and a new node for each later row, linking them through
    /// next; on zero rows this object is left unchanged. Columns are read by position 0 to 16, so
    /// myQuery has to return the full table layout in that order, as SELECT * does here.
    /// </summary>
    public int GetDBbySql(String connStr, String myQuery, int cLevel, int maxLevel) {
        PBPrescribeCustomerize aPB;
        PBPrescribeCustomerize curPB = null;

        SqlConnection dbconn = new SqlConnection(connStr);
        SqlCommand dbcmd = new SqlCommand(myQuery, dbconn);

        dbconn.Open() ;
        SqlDataReader dbread = dbcmd.ExecuteReader();
        int iNum = 0;
        while (dbread.Read()) {
            // Reusing this as the first node lets callers keep their reference to the head of the
            // result.
            if(iNum == 0) aPB = this;
            else aPB = new PBPrescribeCustomerize() ;
            iNum++ ;
            // Each new node is linked to the previous one before its fields are read.
            if(curPB != null) curPB.next = aPB ;
            // Fields are assigned only for non-null columns, so a null column leaves the value
            // from the constructor or from an earlier load.
            if (! dbread.IsDBNull(0)) aPB.IDX = dbread.GetInt32(0) ;
            if (! dbread.IsDBNull(1)) aPB.XSource_IDX = dbread.GetInt32(1) ;
            if (! dbread.IsDBNull(2)) aPB.XParent_IDX = dbread.GetInt32(2) ;
            if (! dbread.IsDBNull(3)) aPB.XParent_TBL = dbread.GetString(3) ;
            if (! dbread.IsDBNull(4)) aPB.XParent_OBJ = dbread.GetString(4) ;
            if (! dbread.IsDBNull(5)) aPB.XCreateTime = dbread.GetDateTime(5) ;
            if (! dbread.IsDBNull(6)) aPB.XTime = dbread.GetDateTime(6) ;
            if (! dbread.IsDBNull(7)) aPB.XOwner = dbread.GetString(7) ;
            if (! dbread.IsDBNull(8)) aPB.XReadPrvg = dbread.GetInt32(8) ;
            if (! dbread.IsDBNull(9)) aPB.XWritePrvg = dbread.GetInt32(9) ;
            if (! dbread.IsDBNull(10)) aPB.XCurrent = dbread.GetInt32(10) ;
            if (! dbread.IsDBNull(11)) aPB.XStatus = dbread.GetInt32(11);
            if (! dbread.IsDBNull(12)) aPB.CmSymptom1 = dbread.GetString(12) ;
            if (! dbread.IsDBNull(13)) aPB.CmSymptom2 = dbread.GetString(13) ;
            if (! dbread.IsDBNull(14)) aPB.CmSymptom3 = dbread.GetString(14) ;
            if (! dbread.IsDBNull(15)) aPB.CmDrug = dbread.GetString(15) ;
            if (! dbread.IsDBNull(16)) aPB.CmFunctionality = dbread.GetString(16) ;
            curPB = aPB;
        }
        dbread.Close() ;
        dbconn.Close() ;
        return(1) ;
    }

    /// <summary>
    /// Lists the twelve header columns, qualified by table name; the same list is written out in
    /// the GetDBHead queries and matches positions 0 to 11 read by GetDBHeadbySql.
    /// </summary>
    public String GetDBHeadFields() {
        String sField = "PrescribeCustomerize.IDX,PrescribeCustomerize.XSource_IDX,PrescribeCustomerize.XParent_IDX,PrescribeCustomerize.XParent_TBL,PrescribeCustomerize.XParent_OBJ,PrescribeCustomerize.XCreateTime,PrescribeCustomerize.XTime,PrescribeCustomerize.XOwner,PrescribeCustomerize.XReadPrvg,PrescribeCustomerize.XWritePrvg,PrescribeCustomerize.XCurrent,PrescribeCustomerize.XStatus" ;
        return(sField) ;
    }

    /// <summary>
    /// Loads only the header columns of row iID; the text fields are not read.
    /// </summary>
    public int GetDBHead(String connStr, int iID, int cLevel, int maxLevel) {
        String myQuery;

        myQuery = "SELECT PrescribeCustomerize.IDX,PrescribeCustomerize.XSource_IDX,PrescribeCustomerize.XParent_IDX,PrescribeCustomerize.XParent_TBL,PrescribeCustomerize.XParent_OBJ,PrescribeCustomerize.XCreateTime,PrescribeCustomerize.XTime,PrescribeCustomerize.XOwner,PrescribeCustomerize.XReadPrvg,PrescribeCustomerize.XWritePrvg,PrescribeCustomerize.XCurrent,PrescribeCustomerize.XStatus FROM PrescribeCustomerize WHERE IDX=" + iID.ToString() ;
        GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel) ;
        return(1) ;
    }

    /// <summary>
    /// Loads the header columns of every current row under parent iPar.
    /// </summary>
    public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel) {
        String myQuery;

        myQuery = "SELECT PrescribeCustomerize.IDX,PrescribeCustomerize.XSource_IDX,PrescribeCustomerize.XParent_IDX,PrescribeCustomerize.XParent_TBL,PrescribeCustomerize.XParent_OBJ,PrescribeCustomerize.XCreateTime,PrescribeCustomerize.XTime,PrescribeCustomerize.XOwner,PrescribeCustomerize.XReadPrvg,PrescribeCustomerize.XWritePrvg,PrescribeCustomerize.XCurrent,PrescribeCustomerize.XStatus from PrescribeCustomerize where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1" ;
        GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel) ;
        return(1) ;
    }

    /// <summary>
    /// sFilter is appended directly after the FROM clause and followed by " AND ...XCurrent = 1",
    /// so a non-empty filter has to supply its own WHERE clause; an empty filter gives just the
    /// XCurrent condition.
    /// </summary>
    public int GetDBHeadbyFilter(String connStr, String sFilter, int cLevel, int maxLevel) {
        String myQuery;

        myQuery = "SELECT PrescribeCustomerize.IDX,PrescribeCustomerize.XSource_IDX,PrescribeCustomerize.XParent_IDX,PrescribeCustomerize.XParent_TBL,PrescribeCustomerize.XParent_OBJ,PrescribeCustomerize.XCreateTime,PrescribeCustomerize.XTime,PrescribeCustomerize.XOwner,PrescribeCustomerize.XReadPrvg,PrescribeCustomerize.XWritePrvg,PrescribeCustomerize.XCurrent,PrescribeCustomerize.XStatus from PrescribeCustomerize ";
        if(sFilter != null && sFilter != "") myQuery += sFilter + " AND PrescribeCustomerize.XCurrent = 1";
        else myQuery += " WHERE PrescribeCustomerize.XCurrent = 1";

        GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel) ;
        return(1) ;
    }

    /// <summary>
    /// Adds DISTINCT and TOP as requested: IsDistinct true with nMax 10 gives "SELECT  DISTINCT TOP
    /// 10 PrescribeCustomerize.IDX,...". nMax of 0 or less means no limit.
    /// </summary>
    public int GetDBHeadbyFilterX(String connStr, String sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel) {
        String myQuery;

        myQuery = "SELECT ";
        if(IsDistinct) myQuery += " DISTINCT";
        if(nMax > 0) myQuery += " TOP " + nMax.ToString();
        myQuery += " PrescribeCustomerize.IDX,PrescribeCustomerize.XSource_IDX,PrescribeCustomerize.XParent_IDX,PrescribeCustomerize.XParent_TBL,PrescribeCustomerize.XParent_OBJ,PrescribeCustomerize.XCreateTime,PrescribeCustomerize.XTime,PrescribeCustomerize.XOwner,PrescribeCustomerize.XReadPrvg,PrescribeCustomerize.XWritePrvg,PrescribeCustomerize.XCurrent,PrescribeCustomerize.XStatus from PrescribeCustomerize WHERE XCurrent = 1 ";
        // The filter follows the "WHERE XCurrent = 1 " already in the query, so a non-empty
        // sFilter has to continue that WHERE clause, for example by starting with AND.
        if(sFilter != null && sFilter != "") myQuery += sFilter + " AND PrescribeCustomerize.XCurrent = 1";
        else myQuery += " AND PrescribeCustomerize.XCurrent = 1";
        GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel) ;
        return(1) ;
    }

    /// <summary>
    /// Replaces every "$HEADFIELDS" in sQuery with the header column list, so "SELECT $HEADFIELDS
    /// FROM PrescribeCustomerize WHERE XStatus = 1" becomes a header query that GetDBHeadbySql can
    /// read; a null sQuery throws before any connection is opened.
    /// </summary>
    public int GetDBHeadbySqlX(String connStr, String sQuery, int cLevel, int maxLevel) {
        String myQuery;
        myQuery = sQuery.Replace("$HEADFIELDS","PrescribeCustomerize.IDX,PrescribeCustomerize.XSource_IDX,PrescribeCustomerize.XParent_IDX,PrescribeCustomerize.XParent_TBL,PrescribeCustomerize.XParent_OBJ,PrescribeCustomerize.XCreateTime,PrescribeCustomerize.XTime,PrescribeCustomerize.XOwner,PrescribeCustomerize.XReadPrvg,PrescribeCustomerize.XWritePrvg,PrescribeCustomerize.XCurrent,PrescribeCustomerize.XStatus");
        GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel) ;
        return(1) ;
    }

    /// <summary>
    /// Same chaining as GetDBbySql but reads only positions 0 to 11, so the text fields of each
    /// node keep their previous values; myQuery has to return the header columns in that order.
    /// </summary>
    public int GetDBHeadbySql(String connStr, String myQuery, int cLevel, int maxLevel) {
        PBPrescribeCustomerize aPB;
        PBPrescribeCustomerize curPB = null;

        SqlConnection dbconn = new SqlConnection(connStr);
        SqlCommand dbcmd = new SqlCommand(myQuery, dbconn);

        dbconn.Open() ;
        SqlDataReader dbread = dbcmd.ExecuteReader();
        int iNum = 0;
        while (dbread.Read()) {
            if(iNum == 0) aPB = this;
            else aPB = new PBPrescribeCustomerize() ;
            iNum++ ;
            if(curPB != null) curPB.next = aPB ;
            if (! dbread.IsDBNull(0)) aPB.IDX = dbread.GetInt32(0) ;
            if (! dbread.IsDBNull(1)) aPB.XSource_IDX = dbread.GetInt32(1) ;
            if (! dbread.IsDBNull(2)) aPB.XParent_IDX = dbread.GetInt32(2) ;
            if (! dbread.IsDBNull(3)) aPB.XParent_TBL = dbread.GetString(3) ;
            if (! dbread.IsDBNull(4)) aPB.XParent_OBJ = dbread.GetString(4) ;
            if (! dbread.IsDBNull(5)) aPB.XCreateTime = dbread.GetDateTime(5) ;
            if (! dbread.IsDBNull(6)) aPB.XTime = dbread.GetDateTime(6) ;
            if (! dbread.IsDBNull(7)) aPB.XOwner = dbread.GetString(7) ;
            if (! dbread.IsDBNull(8)) aPB.XReadPrvg = dbread.GetInt32(8) ;
            if (! dbread.IsDBNull(9)) aPB.XWritePrvg = dbread.GetInt32(9) ;
            if (! dbread.IsDBNull(10)) aPB.XCurrent = dbread.GetInt32(10) ;
            // The stored status is offset by RecordStatusEnum.HeaderOnly, so a status loaded here
            // differs from the one GetDBbySql gives for the same row.
            if (! dbread.IsDBNull(11)) aPB.XStatus = dbread.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
            curPB = aPB;
        }
        dbread.Close() ;
        dbconn.Close() ;
        return(1) ;
    }

    /// <summary>
    /// Header-only load as above that also adds each node to aList, so callers get both the linked
    /// chain and an indexable list of the same objects.
    /// </summary>
    public int GetDBHeadbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel) {
        PBPrescribeCustomerize aPB;
        PBPrescribeCustomerize curPB = null;

        SqlConnection dbconn = new SqlConnection(connStr);
        SqlCommand dbcmd = new SqlCommand(myQuery, dbconn);

        dbconn.Open() ;
        SqlDataReader dbread = dbcmd.ExecuteReader();
        int iNum = 0;
        while (dbread.Read()) {
            if(iNum == 0) aPB = this;
            else aPB = new PBPrescribeCustomerize() ;
            iNum++ ;
            if(curPB != null) curPB.next = aPB ;
            if (! dbread.IsDBNull(0)) aPB.IDX = dbread.GetInt32(0) ;
            if (! dbread.IsDBNull(1)) aPB.XSource_IDX = dbread.GetInt32(1) ;
            if (! dbread.IsDBNull(2)) aPB.XParent_IDX = dbread.GetInt32(2) ;
            if (! dbread.IsDBNull(3)) aPB.XParent_TBL = dbread.GetString(3) ;
            if (! dbread.IsDBNull(4)) aPB.XParent_OBJ = dbread.GetString(4) ;
            if (! dbread.IsDBNull(5)) aPB.XCreateTime = dbread.GetDateTime(5) ;
            if (! dbread.IsDBNull(6)) aPB.XTime = dbread.GetDateTime(6) ;
            if (! dbread.IsDBNull(7)) aPB.XOwner = dbread.GetString(7) ;
            if (! dbread.IsDBNull(8)) aPB.XReadPrvg = dbread.GetInt32(8) ;
            if (! dbread.IsDBNull(9)) aPB.XWritePrvg = dbread.GetInt32(9) ;
            if (! dbread.IsDBNull(10)) aPB.XCurrent = dbread.GetInt32(10) ;
            if (! dbread.IsDBNull(11)) aPB.XStatus = dbread.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
            // The list receives the very objects that make up the chain, this object first when at
            // least one row is returned.
            aList.Add(aPB) ;
            curPB = aPB;
        }
        dbread.Close() ;
        dbconn.Close() ;
        return(1) ;
    }

    /// <summary>
    /// Full-row load as in GetDBbySql that also adds each node, this one first, to aList.
    /// </summary>
    public int GetDBbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel) {
        PBPrescribeCustomerize aPB;
        PBPrescribeCustomerize curPB = null;

        SqlConnection dbconn = new SqlConnection(connStr);
        SqlCommand dbcmd = new SqlCommand(myQuery, dbconn);

        dbconn.Open() ;
        SqlDataReader dbread = dbcmd.ExecuteReader();
        int iNum = 0;
        while (dbread.Read()) {
            if(iNum == 0) aPB = this;
            else aPB = new PBPrescribeCustomerize() ;
            iNum++ ;
            if(curPB != null) curPB.next = aPB ;
            if (! dbread.IsDBNull(0)) aPB.IDX = dbread.GetInt32(0) ;
            if (! dbread.IsDBNull(1)) aPB.XSource_IDX = dbread.GetInt32(1) ;
            if (! dbread.IsDBNull(2)) aPB.XParent_IDX = dbread.GetInt32(2) ;
            if (! dbread.IsDBNull(3)) aPB.XParent_TBL = dbread.GetString(3) ;
            if (! dbread.IsDBNull(4)) aPB.XParent_OBJ = dbread.GetString(4) ;
            if (! dbread.IsDBNull(5)) aPB.XCreateTime = dbread.GetDateTime(5) ;
            if (! dbread.IsDBNull(6)) aPB.XTime = dbread.GetDateTime(6) ;
            if (! dbread.IsDBNull(7)) aPB.XOwner = dbread.GetString(7) ;
            if (! dbread.IsDBNull(8)) aPB.XReadPrvg = dbread.GetInt32(8) ;
            if (! dbread.IsDBNull(9)) aPB.XWritePrvg = dbread.GetInt32(9) ;
            if (! dbread.IsDBNull(10)) aPB.XCurrent = dbread.GetInt32(10) ;
            if (! dbread.IsDBNull(11)) aPB.XStatus = dbread.GetInt32(11);
            if (! dbread.IsDBNull(12)) aPB.CmSymptom1 = dbread.GetString(12) ;
            if (! dbread.IsDBNull(13)) aPB.CmSymptom2 = dbread.GetString(13) ;
            if (! dbread.IsDBNull(14)) aPB.CmSymptom3 = dbread.GetString(14) ;
            if (! dbread.IsDBNull(15)) aPB.CmDrug = dbread.GetString(15) ;
            if (! dbread.IsDBNull(16)) aPB.CmFunctionality = dbread.GetString(16) ;
            aList.Add(aPB) ;
            curPB = aPB;
        }
        dbread.Close() ;
        dbconn.Close() ;
        return(1) ;
    }

    /// <summary>
    /// Walks next until the node whose next is null; for a chain of one node this object itself is
    /// returned.
    /// </summary>
    public PBPrescribeCustomerize GetLast() {
        for(PBPrescribeCustomerize a = this; a!=null; a=a.next) if(a.next == null) return a;
        return(null);
    }

    /// <summary>
    /// Copies every field except IDX from the chain bp onto this object and onto new nodes appended
    /// for each further source node. Keys are not copied, so this object keeps its own IDX and the
    /// appended nodes have 0, which suits a later AddDB; a null bp returns 0 and changes nothing.
    /// </summary>
    public int XCopy(PBPrescribeCustomerize bp) {
        if(bp == null) return 0;
        int iNum = 0;
        PBPrescribeCustomerize aCur = null ;
        PBPrescribeCustomerize aPB = this;
        PBPrescribeCustomerize originalPB = aPB;
        for(PBPrescribeCustomerize p = bp; p!=null; p=p.next) {
            // The first source node is copied into this object; each later one gets a fresh node,
            // built with constructor defaults that are then overwritten, and linked after the
            // previous node.
            if(iNum != 0) { aPB = new PBPrescribeCustomerize(); aCur.next = aPB; }
            iNum ++;
            aPB.XSource_IDX = p.XSource_IDX;
            aPB.XParent_IDX = p.XParent_IDX;
            aPB.XParent_TBL = p.XParent_TBL;
            aPB.XParent_OBJ = p.XParent_OBJ;
            aPB.XCreateTime = p.XCreateTime;
            aPB.XTime = p.XTime;
            aPB.XOwner = p.XOwner;
            aPB.XReadPrvg = p.XReadPrvg;
            aPB.XWritePrvg = p.XWritePrvg;
            aPB.XCurrent = p.XCurrent;
            aPB.XStatus = p.XStatus;
            aPB.CmSymptom1 = p.CmSymptom1;
            aPB.CmSymptom2 = p.CmSymptom2;
            aPB.CmSymptom3 = p.CmSymptom3;
            aPB.CmDrug = p.CmDrug;
            aPB.CmFunctionality = p.CmFunctionality;
            aCur = aPB;
        }
        return (1);
    }

    /// <summary>
    /// Writes one "Name: value" line per field, indented by nind spaces, with header fields only
    /// when iopt is positive, then recurses along next with a blank line between nodes. A node
    /// whose IDX is not positive returns an empty string, and the recursion stops there as well.
    /// </summary>
    public String ToString(int nind, int iopt) {
        String theStr = "";
        if(! (IDX > 0 )) return(theStr) ;
        String sBlank = "";
        for(int i=0;i<nind;i++) sBlank += " ";
        theStr = theStr + sBlank + "*IDX: " + IDX.ToString() + "\r\n";
        if(iopt > 0) {
            theStr = theStr + sBlank + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
            theStr = theStr + sBlank + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
            theStr = theStr + sBlank + "XParent_TBL: " + XParent_TBL + "\r\n";
            theStr = theStr + sBlank + "XParent_OBJ: " + XParent_OBJ + "\r\n";
            if(XCreateTime != null) theStr = theStr + sBlank + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
            if(XTime != null) theStr = theStr + sBlank + "XTime: " + XTime.ToString() + "\r\n";
            if(XOwner != null) theStr = theStr + sBlank + "XOwner: " + XOwner + "\r\n";
            theStr = theStr + sBlank + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
            theStr = theStr + sBlank + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
            theStr = theStr + sBlank + "XCurrent: " + XCurrent.ToString() + "\r\n";
            theStr = theStr + sBlank + "XStatus: " + XStatus.ToString() + "\r\n";
        }
        // Text fields are always written, and a null field prints as an empty value.
        theStr = theStr + sBlank + "Symptom1: " + CmSymptom1 + "\r\n";
        theStr = theStr + sBlank + "Symptom2: " + CmSymptom2 + "\r\n";
        theStr = theStr + sBlank + "Symptom3: " + CmSymptom3 + "\r\n";
        theStr = theStr + sBlank + "Drug: " + CmDrug + "\r\n";
        theStr = theStr + sBlank + "Functionality: " + CmFunctionality + "\r\n";
        if(next != null) theStr = theStr  + "\r\n" + next.ToString(nind, iopt) ;

        return(theStr) ;
    }

    /// <summary>
    /// Renders the chain as HTML paragraphs; the indent is nind non-breaking spaces, the key
    /// becomes a link of the form "PBPrescribeCustomerize:&lt;IDX&gt;", and text fields are
    /// HTML-encoded.
    /// </summary>
    public String ToHTML(int nind) {
        String theStr = "";
        if(! (IDX > 0 )) return(theStr) ;
        String sBlank = "";
        for(int i=0;i<nind;i++) sBlank += "&nbsp;";
        theStr = theStr + "<P class=\"MsoNormal\"><span>"+ sBlank + "<b>*PrescribeCustomerize: </b></span><a href=\"PBPrescribeCustomerize:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
        theStr = theStr + "<P class=\"MsoNormal\"><span>"+ sBlank + "&nbsp;&nbsp;<b>Symptom1: </b>" + System.Net.WebUtility.HtmlEncode(CmSymptom1) + "</span></P>";
        theStr = theStr + "<P class=\"MsoNormal\"><span>"+ sBlank + "&nbsp;&nbsp;<b>Symptom2: </b>" + System.Net.WebUtility.HtmlEncode(CmSymptom2) + "</span></P>";
        theStr = theStr + "<P class=\"MsoNormal\"><span>"+ sBlank + "&nbsp;&nbsp;<b>Symptom3: </b>" + System.Net.WebUtility.HtmlEncode(CmSymptom3) + "</span></P>";
        theStr = theStr + "<P class=\"MsoNormal\"><span>"+ sBlank + "&nbsp;&nbsp;<b>Drug: </b>" + System.Net.WebUtility.HtmlEncode(CmDrug) + "</span></P>";
        theStr = theStr + "<P class=\"MsoNormal\"><span>"+ sBlank + "&nbsp;&nbsp;<b>Functionality: </b>" + System.Net.WebUtility.HtmlEncode(CmFunctionality) + "</span></P>";
        if(next != null) theStr += next.ToHTML(nind) ;
        return(theStr) ;
    }

    /// <summary>
    /// Writes a plain-text block per node whose first line carries a tag holding the key twice; for
    /// IDX 42 it reads "*PrescribeCustomerize:&lt;&lt;42@PBPrescribeCustomerize:42&gt;&gt;",
    /// followed by the five text fields indented two more spaces.
    /// </summary>
    public String ToTagString(int nind) {
        String theStr = "";
        if(! (IDX > 0 )) return(theStr) ;
        String sBlank = "";
        for(int i=0;i<nind;i++) sBlank += " ";
        theStr = theStr + sBlank + "*PrescribeCustomerize:<<" + IDX.ToString() + "@PBPrescribeCustomerize:" + IDX.ToString() + ">>\r\n";
        theStr = theStr + sBlank + "  Symptom1: " + CmSymptom1 + "\r\n";
        theStr = theStr + sBlank + "  Symptom2: " + CmSymptom2 + "\r\n";
        theStr = theStr + sBlank + "  Symptom3: " + CmSymptom3 + "\r\n";
        theStr = theStr + sBlank + "  Drug: " + CmDrug + "\r\n";
        theStr = theStr + sBlank + "  Functionality: " + CmFunctionality + "\r\n";
        // As in ToString and ToHTML, recursion continues only while each node has a positive IDX,
        // because a node without a key returns empty before reaching this line.
        if(next != null) theStr += next.ToTagString(nind) ;
        return(theStr) ;
    }
}
}
