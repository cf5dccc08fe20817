/*
 * Maps rows of the DrugReasonStudy table to objects chained through the next field into a singly
 * linked list, where the object a method is called on is the head of that list. Reading methods
 * build a SELECT and hand it to GetDBbySql or GetDBHeadbySql: the first row fills this object and
 * each later row becomes a new node appended to the chain. The header readers fetch only the first
 * twelve columns and add HeaderOnly to XStatus. AddDB, EditDB and DeleteDB walk the chain and run
 * one stored procedure per node on its own connection, taking any new key from the procedure's
 * return value. The text renderers follow next to print the rest of the chain, and a node's parent
 * is a DGDrugReasonDrug found through XParent_IDX.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Reason {
/**
 * Subreason
 */

[Serializable]
public class DGDrugReasonStudy {
    /// <summary>
    /// Row key. A value of zero or less marks a node that is not yet stored: EditDB then inserts
    /// instead of editing, DeleteDB stops, and the text renderers return empty text.
    /// </summary>
    public int IDX;
    public int XSource_IDX;
    public int XParent_IDX;
    /// <summary>
    /// AddDB and EditDB fill this and XParent_OBJ with "DrugReasonDrug" and "DGDrugReasonDrug" when
    /// they are null or empty, so a stored row always carries a parent table and object name.
    /// </summary>
    public string XParent_TBL;
    public string XParent_OBJ;
    /// <summary>
    /// Nullable. When null it is sent to the database as DBNull and left out of the XML and
    /// ToString output.
    /// </summary>
    public DateTime? XCreateTime;
    public DateTime? XTime;
    public string XOwner;
    public int XReadPrvg;
    public int XWritePrvg;

    public int XCurrent;
    /// <summary>
    /// Holds the stored status after a full load. After a header-only load it holds the stored
    /// value plus RecordStatusEnum.HeaderOnly, so it no longer equals the column value.
    /// </summary>
    public int XStatus;


    /// <summary>
    /// Sent as NVarChar(256). It is read from column 12 of a SELECT *, and the next five text
    /// fields follow in columns 13 to 17.
    /// </summary>
    public string StFrom;
   /// <summary>
   /// StFunction, StReport and StReaction are sent as NText. StPictureFile and StVideoFile are sent
   /// as NVarChar(1024).
   /// </summary>
   public string StFunction;
   public string StReport;
   public string StReaction;
   public string StPictureFile;
   public string StVideoFile;
    /// <summary>
    /// Next node in the chain. Readers append to it, and the write methods, ResetLink and the
    /// renderers walk it until it is null.
    /// </summary>
    public DGDrugReasonStudy next;
    /// <summary>
    /// For every node in the chain, passes each of the three long text fields by reference to
    /// Helper.RemoveLink and then to Helper.SetLink with aList. StFrom and the two file fields are
    /// left alone.
    /// </summary>
    public void ResetLink(List<SubjectXX> aList) {
        for (DGDrugReasonStudy pp = this; pp != null; pp = pp.next) {
            Helper.RemoveLink(ref pp.StFunction);
            Helper.SetLink(ref pp.StFunction, aList);
            Helper.RemoveLink(ref pp.StReport);
            Helper.SetLink(ref pp.StReport, aList);
            Helper.RemoveLink(ref pp.StReaction);
            Helper.SetLink(ref pp.StReaction, aList);
        }
    }
    /// <summary>
    /// Stays null until GetParentData loads it. GetParentStr does not set it.
    /// </summary>
    public DGDrugReasonDrug aParent = null;
    /*
     * constructor
     */
    public DGDrugReasonStudy() {
        // Stamps both times with the current local time and takes owner, read and write
        // privileges, XCurrent and status from MDGlobal. A new node is therefore ready for AddDB
        // without further setup. IDX stays 0 until it is saved or loaded.
        XCreateTime = DateTime.Now;
        XTime = DateTime.Now;
        XOwner = MDGlobal.MDGVar.CurrentUserID;
        XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
        XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
        XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
        XStatus = (int)MDGlobal.RecordStatusEnum.Actived;

    }

    /*
     * initial 
     */
    public void Init() {
        // Repeats the constructor's stamping on an existing object. IDX, the parent fields, the
        // text fields and next are not touched.
        XCreateTime = DateTime.Now;
        XTime = DateTime.Now;

        XOwner = MDGlobal.MDGVar.CurrentUserID;
        XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
        XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
        XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
        XStatus = (int)MDGlobal.RecordStatusEnum.Actived;

    }

    /*
     * GetParentData
     */
    public void GetParentData(string connStr, int cLevel, int maxLevel) {
        // Loads the parent only when XParent_IDX is positive, passing the level arguments on to
        // the parent's GetDB. Otherwise aParent keeps its current value.
        if (XParent_IDX > 0) {
            aParent = new DGDrugReasonDrug();
            aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);

        }
    }
    /// <summary>
    /// Returns "" without a database call when there is no parent. Otherwise it uses a throwaway
    /// parent object, so aParent is left unchanged.
    /// </summary>
    public string GetParentStr(string connStr) {
        if (XParent_IDX <= 0) return "";
        DGDrugReasonDrug aParent2 = new DGDrugReasonDrug();
        return aParent2.GetDisplayStr(connStr, XParent_IDX);
    }
    /// <summary>
    /// iOne equal to 0 appends the rest of the chain, and a non-empty sTag wraps the whole output
    /// once. iHead above 0 adds the header attributes. Example: IDX 5, StFrom "a&lt;b", sTag "",
    /// iHead 0 gives "&lt;DGDrugReasonStudy&gt; &lt;DGDrugReasonStudytop IDX='5'
    /// StFrom='a&amp;lt;b' /&gt;&lt;/DGDrugReasonStudy&gt; ".
    /// </summary>
    public string ToXML(int iOne, string sTag, int iHead) {
        string aText = "";
        if (sTag != "" && sTag != null) {
            aText = aText + "<" + sTag + "> ";
        }

        aText = aText + "<DGDrugReasonStudy> ";

        aText = aText + "<DGDrugReasonStudytop ";
        aText = aText + "IDX='" + IDX.ToString() + "' ";
        // Header values are written as they are. Only the St text values pass through
        // SecurityElement.Escape, which replaces the five XML special characters.
        if (iHead > 0) {
            aText = aText + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
            aText = aText + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
            aText = aText + "XParent_TBL='" + XParent_TBL + "' ";
            aText = aText + "XParent_OBJ='" + XParent_OBJ + "' ";
            // A nullable DateTime concatenated into a string uses its default ToString, so the
            // text follows the current culture's date format.
            if (XCreateTime != null) aText = aText + "XCreateTime='" + XCreateTime + "' ";
            if (XTime != null) aText = aText + "XTime='" + XTime + "' ";
            if (XOwner != null) aText = aText + "XOwner='" + XOwner + "' ";
            aText = aText + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
            aText = aText + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
            aText = aText + "XCurrent='" + XCurrent.ToString() + "' ";
            aText = aText + "XStatus='" + XStatus.ToString() + "' ";
        }

        // A null text field produces no attribute at all. An empty one produces an empty
        // attribute.
        if (StFrom != null) aText = aText + "StFrom='" + System.Security.SecurityElement.Escape(StFrom) + "' ";
        if (StFunction != null) aText = aText + "StFunction='" + System.Security.SecurityElement.Escape(StFunction) + "' ";
        if (StReport != null) aText = aText + "StReport='" + System.Security.SecurityElement.Escape(StReport) + "' ";
        if (StReaction != null) aText = aText + "StReaction='" + System.Security.SecurityElement.Escape(StReaction) + "' ";
        if (StPictureFile != null) aText = aText + "StPictureFile='" + System.Security.SecurityElement.Escape(StPictureFile) + "' ";
        if (StVideoFile != null) aText = aText + "StVideoFile='" + System.Security.SecurityElement.Escape(StVideoFile) + "' ";
        aText = aText + "/>";

        aText = aText + "</DGDrugReasonStudy> ";

        // The recursive call passes an empty tag, so the caller's tag wraps the whole chain only
        // once while each node becomes its own DGDrugReasonStudy element.
        if (iOne == 0 && next != null) aText = aText + " " + next.ToXML(iOne, "", iHead);
        if (sTag != "" && sTag != null) {
            aText = aText + "</" + sTag + "> ";
        }
        return aText;
    }

    /*
     * Insert mode
     */
    public int AddDB(string connStr, bool fChild, bool fCheckName) {
        // Inserts every node in the chain and returns the first positive key produced. The fChild
        // and fCheckName arguments do not change what is sent.
        int anID = 0;
        int rID = 0;
        
        string op = "";
        for (DGDrugReasonStudy pp = this; pp != null; pp = pp.next) {
            // Every node receives the head's XParent_IDX, so the whole chain is stored under one
            // parent whatever its nodes held before.
            pp.XParent_IDX = XParent_IDX;
            SqlConnection Conn = new SqlConnection(connStr);

            SqlCommand cmd = new SqlCommand("DrugReasonStudyAdd", Conn);
            cmd.CommandType = CommandType.StoredProcedure;

            // The stored procedure's return value carries the new row key, which is read back
            // after execution.
            SqlParameter oRetID = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            oRetID.Direction = ParameterDirection.ReturnValue;
            cmd.Parameters.Add(oRetID);

            // Defaults are written into the node itself, so the object keeps them after the call.
            if (string.IsNullOrEmpty (pp.XParent_TBL)) pp.XParent_TBL = "DrugReasonDrug";
            if (string.IsNullOrEmpty (pp.XParent_OBJ)) pp.XParent_OBJ = "DGDrugReasonDrug";
            SqlParameter oPXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
            oPXSource_IDX.Value = pp.XSource_IDX;
            cmd.Parameters.Add(oPXSource_IDX);

            SqlParameter oPXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
            oPXParent_IDX.Value = pp.XParent_IDX;
            cmd.Parameters.Add(oPXParent_IDX);

            SqlParameter oPXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
            if (pp.XParent_TBL == null)
                oPXParent_TBL.Value = System.DBNull.Value;
            else oPXParent_TBL.Value = pp.XParent_TBL;
            cmd.Parameters.Add(oPXParent_TBL);

            SqlParameter oPXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
            if (pp.XParent_OBJ == null)
                oPXParent_OBJ.Value = System.DBNull.Value;
            else oPXParent_OBJ.Value = pp.XParent_OBJ;
            cmd.Parameters.Add(oPXParent_OBJ);

            SqlParameter oPXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
            if (pp.XCreateTime == null)
                oPXCreateTime.Value = System.DBNull.Value;
            else oPXCreateTime.Value = pp.XCreateTime;
            cmd.Parameters.Add(oPXCreateTime);

            SqlParameter oPXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
            if (pp.XTime == null)
                oPXTime.Value = System.DBNull.Value;
            else oPXTime.Value = pp.XTime;
            cmd.Parameters.Add(oPXTime);

            SqlParameter oPXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
            if (pp.XOwner == null)
                oPXOwner.Value = System.DBNull.Value;
            else oPXOwner.Value = pp.XOwner;
            cmd.Parameters.Add(oPXOwner);

            SqlParameter oPXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
            oPXReadPrvg.Value = pp.XReadPrvg;
            cmd.Parameters.Add(oPXReadPrvg);

            SqlParameter oPXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
            oPXWritePrvg.Value = pp.XWritePrvg;
            cmd.Parameters.Add(oPXWritePrvg);

            SqlParameter oPXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            oPXCurrent.Value = pp.XCurrent;
            cmd.Parameters.Add(oPXCurrent);

            SqlParameter oPXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            oPXStatus.Value = pp.XStatus;
            cmd.Parameters.Add(oPXStatus);

            SqlParameter oPStFrom = new SqlParameter("@StFrom", SqlDbType.NVarChar, 256);
            if (pp.StFrom == null)
                oPStFrom.Value = System.DBNull.Value;
            else oPStFrom.Value = pp.StFrom;
            cmd.Parameters.Add(oPStFrom);
                    SqlParameter aPStFunction = new SqlParameter("@StFunction", SqlDbType.NText);
        if (pp.StFunction == null)
            aPStFunction.Value = System.DBNull.Value;
        else aPStFunction.Value = pp.StFunction;
        cmd.Parameters.Add(aPStFunction);

        SqlParameter aPStReport= new SqlParameter("@StReport", SqlDbType.NText);
        if (pp.StReport== null)
            aPStReport.Value = System.DBNull.Value;
        else aPStReport.Value = pp.StReport;
        cmd.Parameters.Add(aPStReport);

        SqlParameter aPStReaction = new SqlParameter("@StReaction", SqlDbType.NText);
        if (pp.StReaction == null)
            aPStReaction.Value = System.DBNull.Value;
        else aPStReaction.Value = pp.StReaction;
        cmd.Parameters.Add(aPStReaction);

        SqlParameter aPStPictureFile = new SqlParameter("@StPictureFile", SqlDbType.NVarChar,1024);
        if (pp.StPictureFile == null)
            aPStPictureFile.Value = System.DBNull.Value;
        else aPStPictureFile.Value = pp.StPictureFile;
        cmd.Parameters.Add(aPStPictureFile);

        SqlParameter aPStVideoFile = new SqlParameter("@StVideoFile", SqlDbType.NVarChar,1024);
        if (pp.StVideoFile == null)
            aPStVideoFile.Value = System.DBNull.Value;
        else aPStVideoFile.Value = pp.StVideoFile;
        cmd.Parameters.Add(aPStVideoFile);

            // One connection per node is opened and closed around a single procedure call. A
            // failure part way leaves earlier nodes inserted and their IDX already set.
            Conn.Open();
            cmd.ExecuteNonQuery();
            Conn.Close();

            // The return value becomes the node's IDX. Later EditDB calls on this chain therefore
            // take the edit path.
            anID = (int)oRetID.Value;
            pp.IDX = anID;

            if (fChild) {
            }

            // Keeps the first positive key. Example: keys 40, 41, 42 return 40. Keys 0, 41, 42
            // return 41, because rID is still 0 when the second node is stored.
            if (rID <= 0) rID = anID;
        }

        return rID;
    }


    /*
     * Copy Node
     */
    public int CopyDB(string connStr, int iIDX,  int iCurrent, int iStatus) {
        // A key of zero or less returns 0 without contacting the database. Otherwise
        // DrugReasonStudyCopy receives the source key with the new XCurrent and XStatus, and its
        // return value is passed back. This object is never read or changed.
        if (iIDX <= 0) return 0;

        SqlConnection Conn = new SqlConnection(connStr);
        SqlCommand cmd = new SqlCommand("DrugReasonStudyCopy", Conn);
        cmd.CommandType = CommandType.StoredProcedure;

        SqlParameter oRetID = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
        oRetID.Direction = ParameterDirection.ReturnValue;
        cmd.Parameters.Add(oRetID);

        SqlParameter oIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
        oIDX.Value = iIDX;
        cmd.Parameters.Add(oIDX);
        SqlParameter oPXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
        oPXCurrent.Value = iCurrent;
        cmd.Parameters.Add(oPXCurrent);

        SqlParameter oPXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
        oPXStatus.Value = iStatus;
        cmd.Parameters.Add(oPXStatus);

        Conn.Open();
        cmd.ExecuteNonQuery();

        // The return value parameter is only filled after ExecuteNonQuery has completed, so it is
        // read after the call.
        int anID = (int)oRetID.Value;

        Conn.Close();
        return anID;

    }
    /*
     * Functions: search
     */
    public int FindByName(string connStr, string stFunction,string stReport,int iParent){
        // The NText columns are cast to NVARCHAR(MAX) because SQL Server cannot compare ntext with
        // the = operator. Single quotes in stFunction are doubled, and stReport goes through
        // Helper.MakeGoodSqlValue. The search covers only current rows under iParent. The result
        // is the IDX of the first matching row, or 0 when none match, since the fresh object
        // starts at 0.
        string aQuery = "SELECT * from [DrugReasonStudy] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString () + " AND CAST(StFunction AS NVARCHAR(MAX)) = N'" +  (stFunction ?? "").Replace ("'", "''") + "' AND CAST(StReport AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue (stReport) +"'";
        DGDrugReasonStudy bp = new DGDrugReasonStudy ();
        bp.GetDBbySql (connStr, aQuery, 0, -1);
        return bp.IDX;
    }
    /// <summary>
    /// Saves every node in the chain, inserting or editing each one, and returns the first positive
    /// key produced. Each node's IDX is replaced by the key the procedure returns.
    /// </summary>
    public int EditDB(string connStr, bool fChild, bool fCheckName) {
        DGDrugReasonStudy pp = this;
        int anID = 0;
        int rID = 0;
        string op = "";
        for (; pp != null; pp = pp.next) {
            // As in AddDB, every node is put under the head's XParent_IDX before it is saved.
            pp.XParent_IDX = XParent_IDX;

            // With fCheckName set, IDX is replaced by the key of a current row under the same
            // parent with the same function and report text. A node that had an IDX but no
            // matching text is therefore inserted as a new row, and a new node matching an
            // existing row edits that row.
            if (fCheckName) pp.IDX = FindByName (connStr, pp.StFunction, pp.StReport, pp.XParent_IDX);  // it will check
            SqlConnection Conn = new SqlConnection(connStr);
            SqlConnection Conn1 = new SqlConnection(connStr);

            // Chooses the procedure from IDX. Example: IDX 12 runs DrugReasonStudyEdit with @IDX
            // 12, while IDX 0 runs DrugReasonStudyAdd without @IDX.
            op = "DrugReasonStudyAdd";
            if (pp.IDX > 0) op = "DrugReasonStudyEdit";

            // The command uses Conn1. The Conn object created above is never opened.
            SqlCommand cmd = new SqlCommand(op, Conn1);
            cmd.CommandType = CommandType.StoredProcedure;

            SqlParameter oRetID = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            oRetID.Direction = ParameterDirection.ReturnValue;
            cmd.Parameters.Add(oRetID);

            if (string.IsNullOrEmpty (pp.XParent_TBL)) pp.XParent_TBL = "DrugReasonDrug";
            if (string.IsNullOrEmpty (pp.XParent_OBJ)) pp.XParent_OBJ = "DGDrugReasonDrug";
            SqlParameter oPXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
            oPXSource_IDX.Value = pp.XSource_IDX;
            cmd.Parameters.Add(oPXSource_IDX);
            SqlParameter oPXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
            oPXParent_IDX.Value = pp.XParent_IDX;
            cmd.Parameters.Add(oPXParent_IDX);
            SqlParameter oPXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
            if (pp.XParent_TBL == null)
                oPXParent_TBL.Value = System.DBNull.Value;
            else oPXParent_TBL.Value = pp.XParent_TBL;
            cmd.Parameters.Add(oPXParent_TBL);

            SqlParameter oPXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
            if (pp.XParent_OBJ == null)
                oPXParent_OBJ.Value = System.DBNull.Value;
            else oPXParent_OBJ.Value = pp.XParent_OBJ;
            cmd.Parameters.Add(oPXParent_OBJ);

            SqlParameter oPXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
            if (pp.XCreateTime == null)
                oPXCreateTime.Value = System.DBNull.Value;
            else oPXCreateTime.Value = pp.XCreateTime;
            cmd.Parameters.Add(oPXCreateTime);

            SqlParameter oPXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
            if (pp.XTime == null)
                oPXTime.Value = System.DBNull.Value;
            else oPXTime.Value = pp.XTime;
            cmd.Parameters.Add(oPXTime);

            SqlParameter oPXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
            if (pp.XOwner == null)
                oPXOwner.Value = System.DBNull.Value;
            else oPXOwner.Value = pp.XOwner;
            cmd.Parameters.Add(oPXOwner);

            SqlParameter oPXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
            oPXReadPrvg.Value = pp.XReadPrvg;
            cmd.Parameters.Add(oPXReadPrvg);

            SqlParameter oPXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
            oPXWritePrvg.Value = pp.XWritePrvg;
            cmd.Parameters.Add(oPXWritePrvg);

            SqlParameter oPXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            oPXCurrent.Value = pp.XCurrent;
            cmd.Parameters.Add(oPXCurrent);

            SqlParameter oPXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            oPXStatus.Value = pp.XStatus;
            cmd.Parameters.Add(oPXStatus);

            SqlParameter oPStFrom5 = new SqlParameter("@StFrom", SqlDbType.NVarChar, 256);
            if (pp.StFrom == null)
                oPStFrom5.Value = System.DBNull.Value;
            else oPStFrom5.Value = pp.StFrom;
            cmd.Parameters.Add(oPStFrom5);

            SqlParameter aPStFunction = new SqlParameter("@StFunction", SqlDbType.NText);
            if (pp.StFunction == null)
                aPStFunction.Value = System.DBNull.Value;
            else aPStFunction.Value = pp.StFunction;
            cmd.Parameters.Add(aPStFunction);

            SqlParameter aPStReport = new SqlParameter("@StReport", SqlDbType.NText);
            if (pp.StReport == null)
                aPStReport.Value = System.DBNull.Value;
            else aPStReport.Value = pp.StReport;
            cmd.Parameters.Add(aPStReport);

            SqlParameter aPStReaction = new SqlParameter("@StReaction", SqlDbType.NText);
            if (pp.StReaction == null)
                aPStReaction.Value = System.DBNull.Value;
            else aPStReaction.Value = pp.StReaction;
            cmd.Parameters.Add(aPStReaction);

            SqlParameter aPStPictureFile = new SqlParameter("@StPictureFile", SqlDbType.NVarChar,1024);
            if (pp.StPictureFile == null)
                aPStPictureFile.Value = System.DBNull.Value;
            else aPStPictureFile.Value = pp.StPictureFile;
            cmd.Parameters.Add(aPStPictureFile);

            SqlParameter aPStVideoFile = new SqlParameter("@StVideoFile", SqlDbType.NVarChar,1024);
            if (pp.StVideoFile == null)
                aPStVideoFile.Value = System.DBNull.Value;
            else aPStVideoFile.Value = pp.StVideoFile;
            cmd.Parameters.Add(aPStVideoFile);

            // @IDX is added only on the edit path, after all the field parameters.
            if (pp.IDX > 0) {
                SqlParameter oPIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                oPIDX.Value = pp.IDX;
                cmd.Parameters.Add(oPIDX);
            }

            Conn1.Open();
            cmd.ExecuteNonQuery();
            Conn1.Close();
            // The procedure's return value is taken as the node's key on both paths. After the
            // loop, every node carries whatever key its procedure returned.
            anID = (int)oRetID.Value;

            if (fChild) {
            }
            if (rID <= 0) rID = anID;
            pp.IDX = anID;
        }
        // Writes the last procedure name, the head's StFunction and the returned key to the
        // console after the whole chain has been saved.
        Console.WriteLine ("DGDrugReasonStudy {0} {1}  => {2}", op, StFunction, rID);

        return rID;
    }

    /// <summary>
    /// Deletes node by node through DrugReasonStudyDelete. It returns 0 at the first node with no
    /// key, leaving earlier nodes already deleted and later ones untouched. It returns 1 once the
    /// whole chain is processed.
    /// </summary>
    public int DeleteDB(string connStr, bool fChild) {
        for (DGDrugReasonStudy pp = this; pp != null; pp = pp.next) {
            if (fChild) {
            }
            if (pp.IDX <= 0) return 0;

            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand("DrugReasonStudyDelete", Conn);
            cmd.CommandType = CommandType.StoredProcedure;

            SqlParameter oRetID = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            oRetID.Direction = ParameterDirection.ReturnValue;
            cmd.Parameters.Add(oRetID);

            SqlParameter oIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            oIDX.Value = pp.IDX;
            cmd.Parameters.Add(oIDX);

            Conn.Open();
            cmd.ExecuteNonQuery();

            Conn.Close();
        }
        return 1;
    }
    /*
     * Get 
     */
    public String GetDisplayStr(string connStr, int iID) {
        // Starts from the key's text and appends " : " before each non-null column. Example: key 7
        // with StFrom "lab" and a null StFunction gives "7 : lab". A missing or non-current row
        // gives just "7".
        string s1 = iID.ToString () ?? "";


        string aQuery = "SELECT StFrom,StFunction FROM DrugReasonStudy WHERE XCurrent=1 AND IDX=" + iID.ToString();
        SqlConnection aConn = new SqlConnection(connStr);
        SqlCommand aCmd = new SqlCommand(aQuery, aConn);
        aConn.Open();
        SqlDataReader aReader = aCmd.ExecuteReader();
        while (aReader.Read()) {
            if (!aReader.IsDBNull(0)) s1 = s1 + " : " + aReader.GetString(0);
            if (!aReader.IsDBNull(1)) s1 = s1 + " : " + aReader.GetString(1);
        }
        aReader.Close();
        aConn.Close();

        return s1;
    }
    /// <summary>
    /// Loads by key whether or not the row is current, and always returns 1. When no row matches,
    /// this object keeps its previous values.
    /// </summary>
    public int GetDB(string connStr, int iID, int cLevel, int maxLevel) {
        string aQuery = "SELECT * FROM DrugReasonStudy WHERE IDX=" + iID.ToString ();
        GetDBbySql( connStr, aQuery, cLevel, maxLevel);
        return 1;
    }

    /// <summary>
    /// The first SELECT returns the requested row and the second returns its siblings with the same
    /// parent, excluding itself. When the row exists, the head of the chain is the requested row.
    /// The sibling part does not filter on XCurrent.
    /// </summary>
    public int GetDBx(string connStr, int iID, int cLevel, int maxLevel) {
        string aQuery = "SELECT * FROM DrugReasonStudy WHERE IDX=" + iID.ToString () +
            " UNION ALL SELECT * FROM DrugReasonStudy WHERE XPARENT_IDX IN " + 
            " (SELECT XPARENT_IDX FROM DrugReasonStudy WHERE IDX=" + iID.ToString () + ") AND IDX != " + iID.ToString ();
        GetDBbySql( connStr, aQuery, cLevel, maxLevel);
        return 1;
    }

    /// <summary>
    /// Loads all current rows of one parent into the chain. There is no ORDER BY, so node order is
    /// whatever order the server returns.
    /// </summary>
    public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel) {
        string aQuery = "SELECT * from DrugReasonStudy where XParent_IDX = " + iPar.ToString () + " AND XCurrent = 1";
        GetDBbySql( connStr, aQuery, cLevel, maxLevel);
        return 1;
    }

    /// <summary>
    /// Relies on the column order of SELECT * from DrugReasonStudy: IDX through XStatus in
    /// positions 0 to 11 and the six text fields in positions 12 to 17. The first row fills this
    /// object and later rows become new nodes linked through qp. A null column leaves the node's
    /// existing value. With no rows this object is unchanged, and with exactly one row this.next
    /// keeps whatever it already pointed to.
    /// </summary>
    public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel) {
        DGDrugReasonStudy pp;
        DGDrugReasonStudy qp = null;
        SqlConnection Conn = new SqlConnection(connStr);
        SqlCommand oCmd = new SqlCommand(myQuery, Conn);
        Conn.Open();
        SqlDataReader oReader = oCmd.ExecuteReader();

        int i = 0;
        while (oReader.Read()) {
            if (i == 0) pp = this;
            else pp = new DGDrugReasonStudy ();
            i++;

            if (qp != null) qp.next = pp;

            if (!oReader.IsDBNull(0)) pp.IDX = oReader.GetInt32(0);
            if (!oReader.IsDBNull(1)) pp.XSource_IDX = oReader.GetInt32(1);
            if (!oReader.IsDBNull(2)) pp.XParent_IDX = oReader.GetInt32(2);
            if (!oReader.IsDBNull(3)) pp.XParent_TBL = oReader.GetString(3);
            if (!oReader.IsDBNull(4)) pp.XParent_OBJ = oReader.GetString(4);
            if (!oReader.IsDBNull(5)) pp.XCreateTime = oReader.GetDateTime(5);
            if (!oReader.IsDBNull(6)) pp.XTime = oReader.GetDateTime(6);
            if (!oReader.IsDBNull(7)) pp.XOwner = oReader.GetString(7);
            if (!oReader.IsDBNull(8)) pp.XReadPrvg = oReader.GetInt32(8);
            if (!oReader.IsDBNull(9)) pp.XWritePrvg = oReader.GetInt32(9);
            if (!oReader.IsDBNull(10)) pp.XCurrent = oReader.GetInt32(10);
            if (!oReader.IsDBNull(11)) pp.XStatus = oReader.GetInt32(11);

            if (!oReader.IsDBNull(12)) pp.StFrom = oReader.GetString(12);
                        if (!oReader.IsDBNull(13)) pp.StFunction = oReader.GetString(13);
                if (!oReader.IsDBNull(14)) pp.StReport = oReader.GetString(14);
                if (!oReader.IsDBNull(15)) pp.StReaction = oReader.GetString(15);
                if (!oReader.IsDBNull(16)) pp.StPictureFile = oReader.GetString(16);
if (!oReader.IsDBNull(17)) pp.StVideoFile = oReader.GetString(17);

            qp = pp;
        } // while

        oReader.Close();
        Conn.Close();

        return 1;
    }

    /// <summary>
    /// Lists the twelve header columns in the same order that GetDBHeadbySql reads by position 0 to
    /// 11.
    /// </summary>
    public string GetDBHeadFields() {
        return "DrugReasonStudy.IDX," +
        "DrugReasonStudy.XSource_IDX," +
        "DrugReasonStudy.XParent_IDX," +
        "DrugReasonStudy.XParent_TBL," +
        "DrugReasonStudy.XParent_OBJ," +
        "DrugReasonStudy.XCreateTime," +
        "DrugReasonStudy.XTime," +
        "DrugReasonStudy.XOwner," +
        "DrugReasonStudy.XReadPrvg," +
        "DrugReasonStudy.XWritePrvg," +
        "DrugReasonStudy.XCurrent," +
        "DrugReasonStudy.XStatus";
    }
    /// <summary>
    /// Loads only the header columns of one row by key, without checking XCurrent.
    /// </summary>
    public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel) {
        string aQuery = "SELECT " + GetDBHeadFields () +
                        " FROM DrugReasonStudy WHERE IDX=" + iID.ToString ();

        GetDBHeadbySql( connStr, aQuery, cLevel, maxLevel);
        return 1;
    }

    public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel) {
        string aQuery = "SELECT " + GetDBHeadFields () +
                        " from DrugReasonStudy where XParent_IDX = " + iPar.ToString () + " AND XCurrent = 1";
        GetDBHeadbySql( connStr, aQuery, cLevel, maxLevel);
        return 1;
    }

    /// <summary>
    /// The filter is placed directly after the table name and is followed by " AND ... XCurrent =
    /// 1", so it must contain its own WHERE. Example: " WHERE XParent_IDX = 3" gives "... from
    /// DrugReasonStudy  WHERE XParent_IDX = 3 AND DrugReasonStudy.XCurrent = 1".
    /// </summary>
    public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel) {
        string aQuery = "SELECT " + GetDBHeadFields () +
                        " from DrugReasonStudy ";
        if (sFilter != null && sFilter != "")
            aQuery = aQuery + sFilter + " AND DrugReasonStudy.XCurrent = 1";
        else aQuery = aQuery + " WHERE DrugReasonStudy.XCurrent = 1";

        GetDBHeadbySql( connStr, aQuery, cLevel, maxLevel);
        return 1;
    }

    /// <summary>
    /// The query already ends in "WHERE XCurrent = 1", so a filter must continue that clause, for
    /// example "AND XParent_IDX = 3". IsDistinct true with nMax 10 gives "SELECT  DISTINCT TOP 10
    /// ..." followed by the header fields. An nMax of 0 or less adds no TOP.
    /// </summary>
    public int GetDBHeadbyFilterX(string connStr, string sFilter,bool IsDistinct, int nMax, int cLevel, int maxLevel) {
        string aQuery = "SELECT ";
        if (IsDistinct) aQuery += " DISTINCT";
        if (nMax > 0) aQuery = aQuery + " TOP " + nMax.ToString ();

        aQuery = aQuery + " " + GetDBHeadFields () +
                        " from DrugReasonStudy WHERE XCurrent = 1 ";
        if (sFilter != null && sFilter != "")
            aQuery = aQuery + sFilter + " AND DrugReasonStudy.XCurrent = 1";

        GetDBHeadbySql( connStr, aQuery, cLevel, maxLevel);
        return 1;
    }


    /// <summary>
    /// Replaces every $HEADFIELDS token in the caller's query with the same twelve columns that
    /// GetDBHeadFields lists. The query must therefore return them in that order.
    /// </summary>
    public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel) {
        string aQuery = sQuery.Replace ("$HEADFIELDS",
                                        "DrugReasonStudy.IDX,DrugReasonStudy.XSource_IDX,DrugReasonStudy.XParent_IDX,DrugReasonStudy.XParent_TBL,DrugReasonStudy.XParent_OBJ,DrugReasonStudy.XCreateTime,DrugReasonStudy.XTime,DrugReasonStudy.XOwner,DrugReasonStudy.XReadPrvg,DrugReasonStudy.XWritePrvg,DrugReasonStudy.XCurrent,DrugReasonStudy.XStatus");
        GetDBHeadbySql( connStr, aQuery, cLevel, maxLevel);
        return 1;
    }

    /// <summary>
    /// Reads only positions 0 to 11, so the text fields keep whatever values the nodes already
    /// held. HeaderOnly is added to the stored status to mark each node as partly loaded. First-row
    /// and chaining rules match GetDBbySql.
    /// </summary>
    public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel) {
        DGDrugReasonStudy pp;
        DGDrugReasonStudy qp = null;
        SqlConnection Conn = new SqlConnection(connStr);
        SqlCommand oCmd = new SqlCommand(myQuery, Conn);
        Conn.Open();
        SqlDataReader oReader = oCmd.ExecuteReader();

        int i = 0;
        while (oReader.Read()) {
            if (i == 0) pp = this;
            else pp = new DGDrugReasonStudy ();
            i++;

            if (qp != null) qp.next = pp;

            if (!oReader.IsDBNull(0)) pp.IDX = oReader.GetInt32(0);
            if (!oReader.IsDBNull(1)) pp.XSource_IDX = oReader.GetInt32(1);
            if (!oReader.IsDBNull(2)) pp.XParent_IDX = oReader.GetInt32(2);
            if (!oReader.IsDBNull(3)) pp.XParent_TBL = oReader.GetString(3);
            if (!oReader.IsDBNull(4)) pp.XParent_OBJ = oReader.GetString(4);
            if (!oReader.IsDBNull(5)) pp.XCreateTime = oReader.GetDateTime(5);
            if (!oReader.IsDBNull(6)) pp.XTime = oReader.GetDateTime(6);
            if (!oReader.IsDBNull(7)) pp.XOwner = oReader.GetString(7);
            if (!oReader.IsDBNull(8)) pp.XReadPrvg = oReader.GetInt32(8);
            if (!oReader.IsDBNull(9)) pp.XWritePrvg = oReader.GetInt32(9);
            if (!oReader.IsDBNull(10)) pp.XCurrent = oReader.GetInt32(10);
            if (!oReader.IsDBNull(11)) pp.XStatus = oReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;

            qp = pp;
        } // while

        oReader.Close();
        Conn.Close();

        return 1;
    }


     /// <summary>
     /// Works like the header reader above, but also adds every node it fills to aList, including
     /// this object. The list and the chain therefore hold the same objects in read order.
     /// </summary>
     public int GetDBHeadbySql(string connStr, string myQuery,  System.Collections.ArrayList aList, int cLevel, int maxLevel) {
        DGDrugReasonStudy pp;
        DGDrugReasonStudy qp = null;
        SqlConnection Conn = new SqlConnection(connStr);
        SqlCommand oCmd = new SqlCommand(myQuery, Conn);
        Conn.Open();
        SqlDataReader oReader = oCmd.ExecuteReader();

        int i = 0;
        while (oReader.Read()) {
            if (i == 0) pp = this;
            else pp = new DGDrugReasonStudy ();
            i++;

            if (qp != null) qp.next = pp;

            if (!oReader.IsDBNull(0)) pp.IDX = oReader.GetInt32(0);
            if (!oReader.IsDBNull(1)) pp.XSource_IDX = oReader.GetInt32(1);
            if (!oReader.IsDBNull(2)) pp.XParent_IDX = oReader.GetInt32(2);
            if (!oReader.IsDBNull(3)) pp.XParent_TBL = oReader.GetString(3);
            if (!oReader.IsDBNull(4)) pp.XParent_OBJ = oReader.GetString(4);
            if (!oReader.IsDBNull(5)) pp.XCreateTime = oReader.GetDateTime(5);
            if (!oReader.IsDBNull(6)) pp.XTime = oReader.GetDateTime(6);
            if (!oReader.IsDBNull(7)) pp.XOwner = oReader.GetString(7);
            if (!oReader.IsDBNull(8)) pp.XReadPrvg = oReader.GetInt32(8);
            if (!oReader.IsDBNull(9)) pp.XWritePrvg = oReader.GetInt32(9);
            if (!oReader.IsDBNull(10)) pp.XCurrent = oReader.GetInt32(10);
            if (!oReader.IsDBNull(11)) pp.XStatus = oReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;

            aList.Add (pp);
            qp = pp;
        } // while

        oReader.Close();
        Conn.Close();

        return 1;
    }
    /// <summary>
    /// Works like the full reader GetDBbySql, but also adds every node it fills to aList, including
    /// this object, in read order.
    /// </summary>
    public int GetDBbySql(string connStr, string myQuery,  System.Collections.ArrayList aList, int cLevel, int maxLevel) {
        DGDrugReasonStudy pp;
        DGDrugReasonStudy qp = null;
        SqlConnection Conn = new SqlConnection(connStr);
        SqlCommand oCmd = new SqlCommand(myQuery, Conn);
        Conn.Open();
        SqlDataReader oReader = oCmd.ExecuteReader();

        int i = 0;
        while (oReader.Read()) {
            if (i == 0) pp = this;
            else pp = new DGDrugReasonStudy ();
            i++;

            if (qp != null) qp.next = pp;

            if (!oReader.IsDBNull(0)) pp.IDX = oReader.GetInt32(0);
            if (!oReader.IsDBNull(1)) pp.XSource_IDX = oReader.GetInt32(1);
            if (!oReader.IsDBNull(2)) pp.XParent_IDX = oReader.GetInt32(2);
            if (!oReader.IsDBNull(3)) pp.XParent_TBL = oReader.GetString(3);
            if (!oReader.IsDBNull(4)) pp.XParent_OBJ = oReader.GetString(4);
            if (!oReader.IsDBNull(5)) pp.XCreateTime = oReader.GetDateTime(5);
            if (!oReader.IsDBNull(6)) pp.XTime = oReader.GetDateTime(6);
            if (!oReader.IsDBNull(7)) pp.XOwner = oReader.GetString(7);
            if (!oReader.IsDBNull(8)) pp.XReadPrvg = oReader.GetInt32(8);
            if (!oReader.IsDBNull(9)) pp.XWritePrvg = oReader.GetInt32(9);
            if (!oReader.IsDBNull(10)) pp.XCurrent = oReader.GetInt32(10);
             if (!oReader.IsDBNull(11)) pp.XStatus = oReader.GetInt32(11);

            if (!oReader.IsDBNull(12)) pp.StFrom = oReader.GetString(12);
                        if (!oReader.IsDBNull(13)) pp.StFunction = oReader.GetString(13);
                if (!oReader.IsDBNull(14)) pp.StReport = oReader.GetString(14);
                if (!oReader.IsDBNull(15)) pp.StReaction = oReader.GetString(15);
                if (!oReader.IsDBNull(16)) pp.StPictureFile = oReader.GetString(16);
if (!oReader.IsDBNull(17)) pp.StVideoFile = oReader.GetString(17);

            aList.Add (pp);
            qp = pp;
        } // while

        oReader.Close();
        Conn.Close();

        return 1;
    }
    /*
    * BASIC FUNCTIONS
    */
    public DGDrugReasonStudy GetLast() {
        // Returns the node whose next is null, which is this object when the chain has one node.
        // The loop starts at this object, so the null return after it is not reached.
        for (DGDrugReasonStudy pp = this; pp != null; pp = pp.next) {
            if (pp.next == null) return pp;
        }
        return null;
    }
    /// <summary>
    /// Copies field values from bp's chain into this chain, creating a new node for each of bp's
    /// second and later nodes. IDX is not copied, so the head keeps its own key and new nodes start
    /// at 0, which makes them inserts for EditDB. With a single-node bp, this.next is left as it
    /// was. A null bp returns 0.
    /// </summary>
    public int XCopy(DGDrugReasonStudy bp) {
        if (bp == null) return 0;
        int i = 0;
        DGDrugReasonStudy last = null;
        DGDrugReasonStudy tp = this;
        DGDrugReasonStudy firstp = tp;
        for (DGDrugReasonStudy pp = bp; pp != null; pp = pp.next) {
            if (i != 0) {
                tp = new DGDrugReasonStudy ();
                last.next = tp;
            }
            i++;

            tp.XSource_IDX = pp.XSource_IDX;
            tp.XParent_IDX = pp.XParent_IDX;
            tp.XParent_TBL = pp.XParent_TBL;
            tp.XParent_OBJ = pp.XParent_OBJ;
            tp.XCreateTime = pp.XCreateTime;
            tp.XTime = pp.XTime;
            tp.XOwner = pp.XOwner;
            tp.XReadPrvg = pp.XReadPrvg;
            tp.XWritePrvg = pp.XWritePrvg;
            tp.XCurrent = pp.XCurrent;
            tp.XStatus = pp.XStatus;
            tp.StFrom = pp.StFrom;
            			tp.StFunction = pp.StFunction;
			tp.StReport = pp.StReport;
			tp.StReaction = pp.StReaction;
			tp.StPictureFile = pp.StPictureFile;
			tp.StVideoFile = pp.StVideoFile;

            last = tp;
        }
        return 1;
    }

    /// <summary>
    /// Indents each line with nind spaces and adds header fields when iopt is above 0. Lines end in
    /// CRLF and nodes are separated by a blank line. A node with no key returns empty text and
    /// stops the walk there, so nodes after it are not printed.
    /// </summary>
    public String ToString(int nind, int iopt) {
        string rstr = "";
        if (IDX <= 0) return rstr;
        string indStr = "";
        for (int i = 0; i < nind; i++) indStr += " ";
        rstr = rstr + indStr + "*IDX: " + IDX.ToString () + "\r\n";

        if (iopt > 0) {
            rstr = rstr + indStr + "XSource_IDX: " + XSource_IDX.ToString () + "\r\n";
            rstr = rstr + indStr + "XParent_IDX: " + XParent_IDX.ToString () + "\r\n";
            rstr = rstr + indStr + "XParent_TBL: " + XParent_TBL + "\r\n";
            rstr = rstr + indStr + "XParent_OBJ: " + XParent_OBJ + "\r\n";
            if (XCreateTime != null) rstr = rstr + indStr + "XCreateTime: " + XCreateTime + "\r\n";
            if (XTime != null) rstr = rstr + indStr + "XTime: " + XTime + "\r\n";
            if (XOwner != null) rstr = rstr + indStr + "XOwner: " + XOwner + "\r\n";
            rstr = rstr + indStr + "XReadPrvg: " + XReadPrvg.ToString () + "\r\n";
            rstr = rstr + indStr + "XWritePrvg: " + XWritePrvg.ToString () + "\r\n";
            rstr = rstr + indStr + "XCurrent: " + XCurrent.ToString () + "\r\n";
            rstr = rstr + indStr + "XStatus: " + XStatus.ToString () + "\r\n";
        } //iopt > 0

        rstr = rstr + indStr + "StFrom: " + StFrom + "\r\n";
        rstr = rstr + indStr + "StFunction: " + StFunction + "\r\n";
        rstr = rstr + indStr + "StReport: " + StReport + "\r\n";
        rstr = rstr + indStr + "StReaction: " + StReaction + "\r\n";
        rstr = rstr + indStr + "StPictureFile: " + StPictureFile + "\r\n";
        rstr = rstr + indStr + "StVideoFile: " + StVideoFile + "\r\n";
        if (next != null) rstr = rstr + "\r\n" + next.ToString(nind, iopt);

        return rstr;

    }



    /// <summary>
    /// Indents with nind non-breaking space entities and HTML-encodes each text value. A null value
    /// concatenates as empty text. The key is written as a link whose href is "DGDrugReasonStudy:"
    /// followed by IDX. As with ToString, a node with no key ends the output.
    /// </summary>
    public String ToHTML(int nind) {
        string rstr = "";
        if (IDX <= 0) return rstr;
        string indStr = "";
        for (int i = 0; i < nind; i++) indStr += "&nbsp;";

        rstr = rstr + "<P class=\"MsoNormal\">" +
        "<span>" + indStr + "<b>*DrugReasonStudy: </b></span>" +
        "<a href=\"DGDrugReasonStudy:" + IDX.ToString () + "\">" + IDX.ToString () + "</a></P>";

        rstr = rstr + "<P class=\"MsoNormal\"><span>" + indStr + "&nbsp;&nbsp;<b>StFrom: </b>" + System.Net.WebUtility.HtmlEncode(StFrom) + "</span></P>";
        rstr = rstr + "<P class=\"MsoNormal\"><span>" + indStr + "&nbsp;&nbsp;<b>StFunction: </b>" + System.Net.WebUtility.HtmlEncode(StFunction) + "</span></P>";
        rstr = rstr + "<P class=\"MsoNormal\"><span>" + indStr + "&nbsp;&nbsp;<b>StReport: </b>" + System.Net.WebUtility.HtmlEncode(StReport) + "</span></P>";
        rstr = rstr + "<P class=\"MsoNormal\"><span>" + indStr + "&nbsp;&nbsp;<b>StReaction: </b>" + System.Net.WebUtility.HtmlEncode(StReaction) + "</span></P>";
        rstr = rstr + "<P class=\"MsoNormal\"><span>" + indStr + "&nbsp;&nbsp;<b>StPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(StPictureFile) + "</span></P>";
        rstr = rstr + "<P class=\"MsoNormal\"><span>" + indStr + "&nbsp;&nbsp;<b>StVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(StVideoFile) + "</span></P>";
        if (next != null) rstr += next.ToHTML(nind);

        return rstr;

    }

    /// <summary>
    /// Writes a tag line that gives the key twice. Example: IDX 7 gives
    /// "*DrugReasonStudy:&lt;&lt;7@DGDrugReasonStudy:7&gt;&gt;" followed by the six text fields,
    /// indented two spaces past nind. Values are not escaped, and a node with no key ends the
    /// output.
    /// </summary>
    public String ToTagString(int nind) {
        string rstr = "";
        if (IDX <= 0) return rstr;
        string indStr = "";
        for (int i = 0; i < nind; i++) indStr += " ";

        rstr = rstr + indStr + "*DrugReasonStudy:<<" + IDX.ToString () + "@DGDrugReasonStudy:" + IDX.ToString () + ">>\r\n";

        rstr = rstr + indStr + "  StFrom: " + StFrom + "\r\n";
        rstr = rstr + indStr + "  StFunction: " + StFunction + "\r\n";
        rstr = rstr + indStr + "  StReport: " + StReport + "\r\n";
        rstr = rstr + indStr + "  StReaction: " + StReaction + "\r\n";
        rstr = rstr + indStr + "  StPictureFile: " + StPictureFile + "\r\n";
        rstr = rstr + indStr + "  StVideoFile: " + StVideoFile + "\r\n";
        if (next != null) rstr += next.ToTagString(nind);
        return rstr;

    }
}// class DGDrugReasonStudy
}//Com.Torvilio.Reason
