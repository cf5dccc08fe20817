/*
 * Holds one row of the AcuPathEachDif table and chains further rows through the next field, so one
 * object can stand for a whole result set. The loader methods run a SELECT and fill this object
 * from the first row, creating and linking a new node for each later row; the header loaders read
 * only thirteen header columns and raise XStatus by the HeaderOnly amount. AddDB, EditDB and
 * DeleteDB walk the same chain and call a stored procedure once per node, each call on its own
 * connection, and AddDB and EditDB write the returned key back into IDX. ToString, ToHTML and
 * ToTagString render a node and then recurse into next, as ToXML does when iOne is 0, while
 * ResetLink and XCopy also act on the chain from this node onward.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections; 
using System.Collections.Generic;

using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Acupuncture { 
 /// <summary>
 /// A record object that is also a singly linked list node: most methods act on this node and then
 /// follow next to the end of the chain. Because of the attribute, the public fields, next and
 /// aParent included, are part of what a serializer honouring it writes out.
 /// </summary>
 [Serializable]
 public class ACAcuPathEachDif {
        /// <summary>
        /// Primary key of the row. The loaders fill it from column 0, and AddDB and EditDB
        /// overwrite it with the stored procedure's return value. A value of 0 or less counts as
        /// not stored: it stops DeleteDB and makes ToString, ToHTML and ToTagString return an empty
        /// string.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Sent as it is to the add and edit procedures, and matched by both FindByDifName
        /// overloads.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Key of the parent row. AddDB and EditDB copy the head node's value onto each node before
        /// saving, and GetParentData and GetParentStr treat 0 or less as having no parent.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// AddDB and EditDB replace a null or empty parent table name and parent object name with
        /// AcuPathEachSubSection and ACAcuPathEachSubSection before sending them.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Nullable, so a missing time is sent to the database as DBNull and left out of the XML
        /// and text output.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Most queries built here keep only rows where this column is 1. GetDB, GetDBx and
        /// GetDBHead read a row whatever its value.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Set to the Actived value on construction. The header loaders add
        /// RecordStatusEnum.HeaderOnly to the stored value, so a node read that way carries a
        /// different XStatus from a fully loaded one.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// DifName is matched by FindByName and FindByDifName. It is also the only text field read
        /// by the header loaders and the one shown by GetDisplayStr.
        /// </summary>
        public String DifName;
        /// <summary>
        /// DifCirculate through DifNote are the nine fields that ResetLink rewrites. FindByName
        /// also compares DifCirculate.
        /// </summary>
        public String DifCirculate;
        public String DifBasePoint;
        public String DifJoinPoint;
        public String DifFootNote;
        public String DifExplain;
        public String DifSymptom;
        public String DifFootNote2;
        public String DifExplain2;
        public String DifNote;
        /// <summary>
        /// The picture and video file values are stored and printed like the other text fields, but
        /// ResetLink does not touch them.
        /// </summary>
        public String DifPictureFile;
        public String DifVideoFile;
        /// <summary>
        /// Next node of the chain, or null at the tail. The loaders set it only when a second row
        /// arrives, and XCopy only when the source has a second node; otherwise a value left from
        /// earlier use stays in place.
        /// </summary>
        public ACAcuPathEachDif next;

    /// <summary>
    /// Walks the chain from this node. For each node's nine linkable text fields it calls
    /// Helper.RemoveLink and then Helper.SetLink with aList. Both take the field by ref, so either
    /// may replace the stored string, and SetLink sees whatever RemoveLink left. DifName and the
    /// two file fields are not passed to either call.
    /// </summary>
    public void ResetLink(List<SubjectXX> aList) {
        ACAcuPathEachDif wp = this;
        while (wp != null) {
            Helper.RemoveLink(ref wp.DifCirculate);
            Helper.SetLink(ref wp.DifCirculate, aList);
            Helper.RemoveLink(ref wp.DifBasePoint);
            Helper.SetLink(ref wp.DifBasePoint, aList);
            Helper.RemoveLink(ref wp.DifJoinPoint);
            Helper.SetLink(ref wp.DifJoinPoint, aList);
            Helper.RemoveLink(ref wp.DifFootNote);
            Helper.SetLink(ref wp.DifFootNote, aList);
            Helper.RemoveLink(ref wp.DifExplain);
            Helper.SetLink(ref wp.DifExplain, aList);
            Helper.RemoveLink(ref wp.DifSymptom);
            Helper.SetLink(ref wp.DifSymptom, aList);
            Helper.RemoveLink(ref wp.DifFootNote2);
            Helper.SetLink(ref wp.DifFootNote2, aList);
            Helper.RemoveLink(ref wp.DifExplain2);
            Helper.SetLink(ref wp.DifExplain2, aList);
            Helper.RemoveLink(ref wp.DifNote);
            Helper.SetLink(ref wp.DifNote, aList);
            wp = wp.next;
        }
    }

        /// <summary>
        /// Parent record object. Only GetParentData fills it, and it stays null until that method
        /// runs with a positive XParent_IDX.
        /// </summary>
        public ACAcuPathEachSubSection aParent=null;

     /// <summary>
     /// Stamps a new object with the current time as both creation and change time, and takes
     /// owner, read and write privileges and the current flag from the shared MDGVar values, with
     /// status Actived. IDX stays 0, so a newly built object counts as unsaved.
     /// </summary>
     public ACAcuPathEachDif() {
         XCreateTime = DateTime.Now;
         XTime = DateTime.Now;
         XOwner = MDGVar.CurrentUserID;
         XReadPrvg = MDGVar.ReadPrivilege;
         XWritePrvg = MDGVar.WritePrivilege;
         XCurrent = (int)MDGVar.XCurrent.Current;
         XStatus = (int)RecordStatusEnum.Actived;
     }

     /// <summary>
     /// Gives an existing object the same seven defaults the constructor sets. Only these fields
     /// are reset, so IDX, the text fields, next and aParent keep their values.
     /// </summary>
     public void Init() {
         XCreateTime = DateTime.Now;
         XTime = DateTime.Now;
         XOwner = MDGVar.CurrentUserID;
         XReadPrvg = MDGVar.ReadPrivilege;
         XWritePrvg = MDGVar.WritePrivilege;
         XCurrent = (int)MDGVar.XCurrent.Current;
         XStatus = (int)RecordStatusEnum.Actived;
     }

    /// <summary>
    /// Loads the parent sub-section into aParent when XParent_IDX is positive, passing the level
    /// arguments on unchanged. Otherwise aParent keeps whatever it held.
    /// </summary>
    public void GetParentData(string connStr,int cLevel,int maxLevel) {
        if (XParent_IDX > 0) {
            aParent = new ACAcuPathEachSubSection();
            aParent.GetDB(connStr, XParent_IDX,cLevel,maxLevel);
        }
    }

    /// <summary>
    /// Returns the parent's label from ACAcuPathEachSubSection.GetDisplayStr, or an empty string
    /// with no database call when there is no positive parent key. A temporary object does the
    /// lookup, so aParent is not changed.
    /// </summary>
    public string GetParentStr(string connStr) {
        if (XParent_IDX <= 0) return "";
        ACAcuPathEachSubSection aPar = new ACAcuPathEachSubSection();
        return aPar.GetDisplayStr(connStr, XParent_IDX);
    }

    /// <summary>
    /// Builds the XML form: an optional sTag wrapper, then an ACAcuPathEachDif element holding one
    /// self-closing ACAcuPathEachDiftop element whose attributes carry the values. With iOne 0, the
    /// rest of the chain is appended by recursion inside the same wrapper, because the recursive
    /// call passes an empty tag. Any other iOne writes this node only. With two nodes and sTag List
    /// the result is &lt;List&gt; &lt;ACAcuPathEachDif&gt; &lt;ACAcuPathEachDiftop
    /// .../&gt;&lt;/ACAcuPathEachDif&gt;  &lt;ACAcuPathEachDif&gt; ... &lt;/ACAcuPathEachDif&gt;
    /// &lt;/List&gt;.
    /// </summary>
    public string ToXML(int iOne,string sTag, int iHead) {

        string sRet = "";
        // A null or empty sTag writes no wrapper element, either here or at the close.
        if (sTag != "" && sTag != null) {
            sRet += "<" + sTag + "> ";
        }
        sRet += "<ACAcuPathEachDif> ";

        sRet += "<ACAcuPathEachDiftop ";
        sRet += "IDX='" + IDX.ToString() + "' ";
        // Bookkeeping attributes are written only when iHead is positive; IDX is written in every
        // case.
        if (iHead > 0) {
            sRet += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
            sRet += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
            sRet += "XParent_TBL='" + XParent_TBL + "' ";
            sRet += "XParent_OBJ='" + XParent_OBJ + "' ";
            // The nullable times go through the default DateTime text form, which depends on the
            // current culture, and are left out when null.
            if (XCreateTime != null) sRet += "XCreateTime='" + XCreateTime + "' ";
            if (XTime != null) sRet += "XTime='" + XTime + "' ";
            if (XOwner != null) sRet += "XOwner='" + XOwner + "' ";
            sRet += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
            sRet += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
            sRet += "XCurrent='" + XCurrent.ToString() + "' ";
            sRet += "XStatus='" + XStatus.ToString() + "' ";
        }
        // Each text field passes through SecurityElement.Escape, so quotes, ampersands and angle
        // brackets in it cannot end the single-quoted attribute. A null field is left out
        // entirely, while an empty string gives an empty attribute.
        if (DifName != null) sRet += "DifName='" + System.Security.SecurityElement.Escape(DifName) + "' ";
        if (DifCirculate != null) sRet += "DifCirculate='" + System.Security.SecurityElement.Escape(DifCirculate) + "' ";
        if (DifBasePoint != null) sRet += "DifBasePoint='" + System.Security.SecurityElement.Escape(DifBasePoint) + "' ";
        if (DifJoinPoint != null) sRet += "DifJoinPoint='" + System.Security.SecurityElement.Escape(DifJoinPoint) + "' ";
        if (DifFootNote != null) sRet += "DifFootNote='" + System.Security.SecurityElement.Escape(DifFootNote) + "' ";
        if (DifExplain != null) sRet += "DifExplain='" + System.Security.SecurityElement.Escape(DifExplain) + "' ";
        if (DifSymptom != null) sRet += "DifSymptom='" + System.Security.SecurityElement.Escape(DifSymptom) + "' ";
        if (DifFootNote2 != null) sRet += "DifFootNote2='" + System.Security.SecurityElement.Escape(DifFootNote2) + "' ";
        if (DifExplain2 != null) sRet += "DifExplain2='" + System.Security.SecurityElement.Escape(DifExplain2) + "' ";
        if (DifNote != null) sRet += "DifNote='" + System.Security.SecurityElement.Escape(DifNote) + "' ";
        if (DifPictureFile != null) sRet += "DifPictureFile='" + System.Security.SecurityElement.Escape(DifPictureFile) + "' ";
        if (DifVideoFile != null) sRet += "DifVideoFile='" + System.Security.SecurityElement.Escape(DifVideoFile) + "' ";
        sRet += "/>";


        sRet += "</ACAcuPathEachDif> ";
        // Recursion continues only when iOne is 0 and there is a next node. Each node closes its
        // own element before the next node is appended, and the wrapper closes after the whole
        // chain.
        if (iOne == 0 && next != null) sRet += " " + next.ToXML(iOne, "", iHead);
        if (sTag != "" && sTag != null) {
            sRet += "</" + sTag + "> ";
        }

        return sRet;
    }

    /// <summary>
    /// Inserts each node of the chain through the AcuPathEachDifAdd procedure and stores the return
    /// value in that node's IDX. The head's XParent_IDX is captured before the loop and written to
    /// each node, so the whole chain goes under one parent. The result is the first positive key
    /// returned: for returns 0, 57 and 58, the nodes hold 0, 57 and 58 and the method gives 57. An
    /// exception from open or execute leaves the loop with the earlier nodes already inserted.
    /// </summary>
    public int AddDB(string connStr, bool fChild, bool fCheckName) {
        int ret = 0;
        int ret0 = 0;

        ACAcuPathEachDif wp = this;
        int iParentX = this.XParent_IDX;

        while (wp != null) {

            // Set before the parameters are built, so @XParent_IDX carries the head's value even
            // if this node held another.
            wp.XParent_IDX = iParentX;

            SqlConnection myConnection = new SqlConnection(connStr);

            SqlCommand myCommand = new SqlCommand("AcuPathEachDifAdd", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            // Only a parameter with the ReturnValue direction receives the procedure's RETURN
            // value after ExecuteNonQuery. That value becomes the node's new key.
            SqlParameter parameterRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameterRet.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(parameterRet);
         

            // Null or empty parent names get the sub-section defaults, which are stored back on
            // the node, so the object keeps the values that were saved.
            if ((wp.XParent_TBL == null) || (wp.XParent_TBL == "")) wp.XParent_TBL = "AcuPathEachSubSection";
            if ((wp.XParent_OBJ == null) || (wp.XParent_OBJ == "")) wp.XParent_OBJ = "ACAcuPathEachSubSection";
      
         
            SqlParameter parameterIDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
            parameterIDX.Value = wp.XSource_IDX;
            myCommand.Parameters.Add(parameterIDX);

            SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
            parameterXParent_IDX.Value = wp.XParent_IDX;
            myCommand.Parameters.Add(parameterXParent_IDX);

            // Parameter sizes: 64 for the parent names and owner, 256 for DifName, 2048 for the
            // two point fields and 1024 for the file names. The long texts go as NText.
            SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
            if (wp.XParent_TBL == null) parameterXParent_TBL.Value = System.DBNull.Value;
            else parameterXParent_TBL.Value = wp.XParent_TBL;
            myCommand.Parameters.Add(parameterXParent_TBL);

            SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
            if (wp.XParent_OBJ == null) parameterXParent_OBJ.Value = System.DBNull.Value;
            else parameterXParent_OBJ.Value = wp.XParent_OBJ;
            myCommand.Parameters.Add(parameterXParent_OBJ);

            SqlParameter parameterCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
            if (wp.XCreateTime == null) parameterCreateTime.Value = System.DBNull.Value;
            else parameterCreateTime.Value = wp.XCreateTime;
            myCommand.Parameters.Add(parameterCreateTime);

            SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
            if (wp.XTime == null) parameterXTime.Value = System.DBNull.Value;
            else parameterXTime.Value = wp.XTime;
            myCommand.Parameters.Add(parameterXTime);

            SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
            if (wp.XOwner == null) parameterXOwner.Value = System.DBNull.Value;
            else parameterXOwner.Value = wp.XOwner;
            myCommand.Parameters.Add(parameterXOwner);

            SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
            parameterXReadPrvg.Value = wp.XReadPrvg;
            myCommand.Parameters.Add(parameterXReadPrvg);

            SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
            parameterXWritePrvg.Value = wp.XWritePrvg;
            myCommand.Parameters.Add(parameterXWritePrvg);

            SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parameterXCurrent.Value = wp.XCurrent;
            myCommand.Parameters.Add(parameterXCurrent);

            SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parameterXStatus.Value = wp.XStatus;
            myCommand.Parameters.Add(parameterXStatus);

            SqlParameter parameterDifName = new SqlParameter("@DifName", SqlDbType.NVarChar, 256);
            if (wp.DifName == null) parameterDifName.Value = System.DBNull.Value;
            else parameterDifName.Value = wp.DifName;
            myCommand.Parameters.Add(parameterDifName);

            SqlParameter parameterDifCirculate = new SqlParameter("@DifCirculate", SqlDbType.NText);
            if (wp.DifCirculate == null) parameterDifCirculate.Value = System.DBNull.Value;
            else parameterDifCirculate.Value = wp.DifCirculate;
            myCommand.Parameters.Add(parameterDifCirculate);

            SqlParameter parameterDifBasePoint = new SqlParameter("@DifBasePoint", SqlDbType.NVarChar, 2048);
            if (wp.DifBasePoint == null) parameterDifBasePoint.Value = System.DBNull.Value;
            else parameterDifBasePoint.Value = wp.DifBasePoint;
            myCommand.Parameters.Add(parameterDifBasePoint);

            SqlParameter parameterDifJoinPoint = new SqlParameter("@DifJoinPoint", SqlDbType.NVarChar, 2048);
            if (wp.DifJoinPoint == null) parameterDifJoinPoint.Value = System.DBNull.Value;
            else parameterDifJoinPoint.Value = wp.DifJoinPoint;
            myCommand.Parameters.Add(parameterDifJoinPoint);

            SqlParameter parameterDifFootNote = new SqlParameter("@DifFootNote", SqlDbType.NText);
            if (wp.DifFootNote == null) parameterDifFootNote.Value = System.DBNull.Value;
            else parameterDifFootNote.Value = wp.DifFootNote;
            myCommand.Parameters.Add(parameterDifFootNote);

            SqlParameter parameterDifExplain = new SqlParameter("@DifExplain", SqlDbType.NText);
            if (wp.DifExplain == null) parameterDifExplain.Value = System.DBNull.Value;
            else parameterDifExplain.Value = wp.DifExplain;
            myCommand.Parameters.Add(parameterDifExplain);

            SqlParameter parameterDifSymptom = new SqlParameter("@DifSymptom", SqlDbType.NText);
            if (wp.DifSymptom == null) parameterDifSymptom.Value = System.DBNull.Value;
            else parameterDifSymptom.Value = wp.DifSymptom;
            myCommand.Parameters.Add(parameterDifSymptom);

            SqlParameter parameterDifFootNote2 = new SqlParameter("@DifFootNote2", SqlDbType.NText);
            if (wp.DifFootNote2 == null) parameterDifFootNote2.Value = System.DBNull.Value;
            else parameterDifFootNote2.Value = wp.DifFootNote2;
            myCommand.Parameters.Add(parameterDifFootNote2);

            SqlParameter parameterDifExplain2 = new SqlParameter("@DifExplain2", SqlDbType.NText);
            if (wp.DifExplain2 == null) parameterDifExplain2.Value = System.DBNull.Value;
            else parameterDifExplain2.Value = wp.DifExplain2;
            myCommand.Parameters.Add(parameterDifExplain2);

            SqlParameter parameterDifNote = new SqlParameter("@DifNote", SqlDbType.NText);
            if (wp.DifNote == null) parameterDifNote.Value = System.DBNull.Value;
            else parameterDifNote.Value = wp.DifNote;
            myCommand.Parameters.Add(parameterDifNote);

            SqlParameter parameterDifPictureFile = new SqlParameter("@DifPictureFile", SqlDbType.NVarChar, 1024);
            if (wp.DifPictureFile == null) parameterDifPictureFile.Value = System.DBNull.Value;
            else parameterDifPictureFile.Value = wp.DifPictureFile;
            myCommand.Parameters.Add(parameterDifPictureFile);

            SqlParameter parameterDifVideoFile = new SqlParameter("@DifVideoFile", SqlDbType.NVarChar, 1024);
            if (wp.DifVideoFile == null) parameterDifVideoFile.Value = System.DBNull.Value;
            else parameterDifVideoFile.Value = wp.DifVideoFile;
            myCommand.Parameters.Add(parameterDifVideoFile);


            // Each node uses its own connection, opened only for this one call and closed before
            // the loop moves on.
            myConnection.Open();
            myCommand.ExecuteNonQuery();
            myConnection.Close();
            // Read after Close, which is fine because return parameters are filled once
            // ExecuteNonQuery completes.
            ret = (int)parameterRet.Value;

            wp.IDX = ret;
            // ret0 takes the first positive key and then stays fixed. While it is still 0 or
            // negative, each new return value replaces it.
            if (ret0 <= 0) ret0 = ret;
            wp = wp.next;
        }

        return ret0;
    }         // end of AddDB

    /// <summary>
    /// Asks the AcuPathEachDifCopy procedure to copy the row with key iIDX, passing the current
    /// flag and status as procedure arguments, and returns the procedure's return value. A key of 0
    /// or less returns 0 without opening a connection. This object's fields are neither read nor
    /// changed.
    /// </summary>
    public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus) {
        if (iIDX <= 0) return 0;

        SqlConnection myConnection = new SqlConnection(connStr);
        SqlCommand myCommand = new SqlCommand("AcuPathEachDifCopy", myConnection);
        myCommand.CommandType = CommandType.StoredProcedure;

        SqlParameter parameterRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
        parameterRet.Direction = ParameterDirection.ReturnValue;
        myCommand.Parameters.Add(parameterRet);

        SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
        parameterIDX.Value = iIDX;
        myCommand.Parameters.Add(parameterIDX);

        SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
        parameterXCurrent.Value = iCurrent;
        myCommand.Parameters.Add(parameterXCurrent);

        SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
        parameterXStatus.Value = iStatus;
        myCommand.Parameters.Add(parameterXStatus);

        myConnection.Open();
        myCommand.ExecuteNonQuery();
        int ret = (int)parameterRet.Value;
        myConnection.Close();

        return ret;
    }

    /// <summary>
    /// Returns the IDX of a current row under parent iParent whose DifName and DifCirculate equal
    /// the given values. It returns 0 when none matches, since the fresh object's IDX starts at 0.
    /// Single quotes in the name are doubled to keep it inside the N'' literal, and the content
    /// goes through Helper.MakeGoodSqlValue. DifCirculate is cast to NVARCHAR(MAX) because SQL
    /// Server cannot compare an ntext column with =. With several matches the loader links them
    /// all, but only the first row's key is returned.
    /// </summary>
    public int FindByName(string connStr, string sName,string sContent, int iParent) {
        string myQuery = "SELECT * from [AcuPathEachDif] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND [DifName] = N'" + (sName ?? "").Replace("'", "''") + "' AND CAST([DifCirculate] AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sContent) + "'";
        ACAcuPathEachDif acpeRes = new ACAcuPathEachDif();
        acpeRes.GetDBbySql(connStr, myQuery, 0, -1);
        return acpeRes.IDX;
    }

    /// <summary>
    /// Saves each node of the chain, calling AcuPathEachDifEdit for a node with a positive IDX and
    /// AcuPathEachDifAdd otherwise, and writes the returned key into IDX. With fCheckName set, IDX
    /// is first replaced by FindByName's result for the node's name, content and parent. A matching
    /// current row is therefore updated, and no match leads to an insert even if the node held a
    /// key. The head's XParent_IDX is applied to all nodes, and the result is the first positive
    /// key, as in AddDB.
    /// </summary>
    public int EditDB(string connStr, bool fChild, bool fCheckName) {
    ACAcuPathEachDif wp = this;
    int ret = 0;
    int ret0 = 0;
    string myQuery = "";
    int iParentX = this.XParent_IDX;

        while(wp!=null){

            wp.XParent_IDX = iParentX;

            // FindByName loads into a separate object, so this chain is untouched apart from the
            // IDX set here. It searches under the parent assigned just above.
            if (fCheckName) wp.IDX = FindByName(connStr, wp.DifName,wp.DifCirculate,wp.XParent_IDX);

            SqlConnection myConnection2 = new SqlConnection(connStr);
            myQuery = "AcuPathEachDifAdd";
            // The procedure is chosen per node, so one chain can mix inserts and updates.
            if (wp.IDX > 0) myQuery = "AcuPathEachDifEdit";
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection2);
            myCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter parameterRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameterRet.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(parameterRet);
         

            if ((wp.XParent_TBL == null) || (wp.XParent_TBL == "")) wp.XParent_TBL = "AcuPathEachSubSection";
            if ((wp.XParent_OBJ == null) || (wp.XParent_OBJ == "")) wp.XParent_OBJ = "ACAcuPathEachSubSection";
       
         
            SqlParameter parameterIDXX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
            parameterIDXX.Value = wp.XSource_IDX;
            myCommand.Parameters.Add(parameterIDXX);

            SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
            parameterXParent_IDX.Value = wp.XParent_IDX;
            myCommand.Parameters.Add(parameterXParent_IDX);

            SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
            if (wp.XParent_TBL == null) parameterXParent_TBL.Value = System.DBNull.Value;
            else parameterXParent_TBL.Value = wp.XParent_TBL;
            myCommand.Parameters.Add(parameterXParent_TBL);

            SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
            if (wp.XParent_OBJ == null) parameterXParent_OBJ.Value = System.DBNull.Value;
            else parameterXParent_OBJ.Value = wp.XParent_OBJ;
            myCommand.Parameters.Add(parameterXParent_OBJ);

            SqlParameter parameterCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
            if (wp.XCreateTime == null) parameterCreateTime.Value = System.DBNull.Value;
            else parameterCreateTime.Value = wp.XCreateTime;
            myCommand.Parameters.Add(parameterCreateTime);

            SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
            if (wp.XTime == null) parameterXTime.Value = System.DBNull.Value;
            else parameterXTime.Value = wp.XTime;
            myCommand.Parameters.Add(parameterXTime);

            SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
            if (wp.XOwner == null) parameterXOwner.Value = System.DBNull.Value;
            else parameterXOwner.Value = wp.XOwner;
            myCommand.Parameters.Add(parameterXOwner);

            SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
            parameterXReadPrvg.Value = wp.XReadPrvg;
            myCommand.Parameters.Add(parameterXReadPrvg);

            SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
            parameterXWritePrvg.Value = wp.XWritePrvg;
            myCommand.Parameters.Add(parameterXWritePrvg);

            SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parameterXCurrent.Value = wp.XCurrent;
            myCommand.Parameters.Add(parameterXCurrent);

            SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parameterXStatus.Value = wp.XStatus;
            myCommand.Parameters.Add(parameterXStatus);

            SqlParameter parameterDifName = new SqlParameter("@DifName", SqlDbType.NVarChar, 256);
            if (wp.DifName == null) parameterDifName.Value = System.DBNull.Value;
            else parameterDifName.Value = wp.DifName;
            myCommand.Parameters.Add(parameterDifName);

            SqlParameter parameterDifCirculate = new SqlParameter("@DifCirculate", SqlDbType.NText);
            if (wp.DifCirculate == null) parameterDifCirculate.Value = System.DBNull.Value;
            else parameterDifCirculate.Value = wp.DifCirculate;
            myCommand.Parameters.Add(parameterDifCirculate);

            SqlParameter parameterDifBasePoint = new SqlParameter("@DifBasePoint", SqlDbType.NVarChar, 2048);
            if (wp.DifBasePoint == null) parameterDifBasePoint.Value = System.DBNull.Value;
            else parameterDifBasePoint.Value = wp.DifBasePoint;
            myCommand.Parameters.Add(parameterDifBasePoint);

            SqlParameter parameterDifJoinPoint = new SqlParameter("@DifJoinPoint", SqlDbType.NVarChar, 2048);
            if (wp.DifJoinPoint == null) parameterDifJoinPoint.Value = System.DBNull.Value;
            else parameterDifJoinPoint.Value = wp.DifJoinPoint;
            myCommand.Parameters.Add(parameterDifJoinPoint);

            SqlParameter parameterDifFootNote = new SqlParameter("@DifFootNote", SqlDbType.NText);
            if (wp.DifFootNote == null) parameterDifFootNote.Value = System.DBNull.Value;
            else parameterDifFootNote.Value = wp.DifFootNote;
            myCommand.Parameters.Add(parameterDifFootNote);

            SqlParameter parameterDifExplain = new SqlParameter("@DifExplain", SqlDbType.NText);
            if (wp.DifExplain == null) parameterDifExplain.Value = System.DBNull.Value;
            else parameterDifExplain.Value = wp.DifExplain;
            myCommand.Parameters.Add(parameterDifExplain);

            SqlParameter parameterDifSymptom = new SqlParameter("@DifSymptom", SqlDbType.NText);
            if (wp.DifSymptom == null) parameterDifSymptom.Value = System.DBNull.Value;
            else parameterDifSymptom.Value = wp.DifSymptom;
            myCommand.Parameters.Add(parameterDifSymptom);

            SqlParameter parameterDifFootNote2 = new SqlParameter("@DifFootNote2", SqlDbType.NText);
            if (wp.DifFootNote2 == null) parameterDifFootNote2.Value = System.DBNull.Value;
            else parameterDifFootNote2.Value = wp.DifFootNote2;
            myCommand.Parameters.Add(parameterDifFootNote2);

            SqlParameter parameterDifExplain2 = new SqlParameter("@DifExplain2", SqlDbType.NText);
            if (wp.DifExplain2 == null) parameterDifExplain2.Value = System.DBNull.Value;
            else parameterDifExplain2.Value = wp.DifExplain2;
            myCommand.Parameters.Add(parameterDifExplain2);

            SqlParameter parameterDifNote = new SqlParameter("@DifNote", SqlDbType.NText);
            if (wp.DifNote == null) parameterDifNote.Value = System.DBNull.Value;
            else parameterDifNote.Value = wp.DifNote;
            myCommand.Parameters.Add(parameterDifNote);

            SqlParameter parameterDifPictureFile = new SqlParameter("@DifPictureFile", SqlDbType.NVarChar, 1024);
            if (wp.DifPictureFile == null) parameterDifPictureFile.Value = System.DBNull.Value;
            else parameterDifPictureFile.Value = wp.DifPictureFile;
            myCommand.Parameters.Add(parameterDifPictureFile);

            SqlParameter parameterDifVideoFile = new SqlParameter("@DifVideoFile", SqlDbType.NVarChar, 1024);
            if (wp.DifVideoFile == null) parameterDifVideoFile.Value = System.DBNull.Value;
            else parameterDifVideoFile.Value = wp.DifVideoFile;
            myCommand.Parameters.Add(parameterDifVideoFile);


            // @IDX is added only for the edit procedure; the add procedure receives no key.
            if (wp.IDX > 0) {
                SqlParameter parameterID = new SqlParameter("@IDX", SqlDbType.Int, 4);
                parameterID.Value = wp.IDX;
                myCommand.Parameters.Add(parameterID);
            }

            myConnection2.Open();
            myCommand.ExecuteNonQuery();
            myConnection2.Close();
            ret = (int)parameterRet.Value;

            if (ret0 <= 0) ret0 = ret;

            wp.IDX = ret;
            wp = wp.next;
        }  // end of while

        // The trace line shows the procedure name used for the last node, the head node's DifName
        // and the returned key.
        Console.WriteLine("ACAcuPathEachDif "+myQuery+" "+DifName+"  => "+ret0);
        return ret0;
    }      // end of EditDB

    /// <summary>
    /// Deletes each node's row through AcuPathEachDifDelete, walking the chain from this node. A
    /// node with IDX 0 or less stops the walk and returns 0, but the rows of the nodes before it
    /// are already gone: for keys 5, 0 and 7, row 5 is deleted, row 7 stays and the result is 0.
    /// Otherwise the result is 1. The procedure's return value is not read, and the nodes keep
    /// their IDX values.
    /// </summary>
    public int DeleteDB(string connStr, bool fChild) {

        ACAcuPathEachDif wp = this;

        while (wp != null) {
            if (wp.IDX <= 0) return 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("AcuPathEachDifDelete", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter parameterRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameterRet.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(parameterRet);

            SqlParameter parameterID = new SqlParameter("@IDX", SqlDbType.Int, 4);
            parameterID.Value = wp.IDX;
            myCommand.Parameters.Add(parameterID);

            myConnection.Open();
            myCommand.ExecuteNonQuery();
            myConnection.Close();
            wp = wp.next;
        }

     return 1;
    }     // end deleteDB

    /// <summary>
    /// Builds a label from the key and the stored name. For key 42 with a current row named X the
    /// result is 42 : X; with no current row, or a null name, it is just 42. If more rows matched,
    /// each name would be appended with its own separator.
    /// </summary>
    public string GetDisplayStr(string connStr, int iID) {
        string ret = iID.ToString() ?? "";

        string myQuery = "SELECT DifName FROM AcuPathEachDif WHERE XCurrent=1 AND IDX=" + iID.ToString();
        SqlConnection myConnection = new SqlConnection(connStr);
        SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
        myConnection.Open();
        SqlDataReader myReader = myCommand.ExecuteReader();
        while (myReader.Read()) {

            if (!myReader.IsDBNull(0)) ret += " : " + myReader.GetString(0);
        }
        myReader.Close();
        myConnection.Close();
        return ret;
    }     // end of GetDisplayStr

    /// <summary>
    /// Loads the row with key iID into this node through GetDBbySql, with no XCurrent filter. It
    /// returns 1 whether or not a row was found, and IDX changes only when a row comes back.
    /// </summary>
    public int GetDB(string connStr, int iID, int cLevel, int maxLevel) {

        string myQuery = "SELECT * FROM AcuPathEachDif WHERE IDX=" + iID.ToString();
        GetDBbySql(connStr, myQuery, cLevel, maxLevel);
        return 1;
    }

    /// <summary>
    /// Loads the row with key iID together with the other rows that share its XParent_IDX, as one
    /// chain. The IDX != test keeps the row from appearing twice. Neither branch filters on
    /// XCurrent, and with no ORDER BY the server's row order decides which row lands in this node.
    /// </summary>
    public int GetDBx(string connStr, int iID, int cLevel, int maxLevel) {

        string myQuery = "SELECT * FROM AcuPathEachDif WHERE IDX=" + iID.ToString() 
            + " UNION ALL SELECT * FROM AcuPathEachDif WHERE XPARENT_IDX IN "
            + " (SELECT XPARENT_IDX FROM AcuPathEachDif WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
        GetDBbySql(connStr, myQuery, cLevel, maxLevel);
        return 1;
    }

    /// <summary>
    /// Loads the current children of parent iPar as a chain starting at this node. With no
    /// children, the node is left as it was.
    /// </summary>
    public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel) {

        string myQuery = "SELECT * from AcuPathEachDif where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
        GetDBbySql(connStr, myQuery, cLevel, maxLevel);
        return 1;
    }     // end of GetDBbyPar

    /// <summary>
    /// Runs a SELECT whose first 24 columns follow the AcuPathEachDif table order and turns the
    /// rows into a chain: the first row fills this object, and each later row fills a new node
    /// linked after the previous one. Columns are read by position, so another column order or type
    /// fills the wrong fields or throws. Nothing is cleared first: a null column keeps the field's
    /// old value, zero rows leave the object unchanged, and a single row keeps any old next link.
    /// </summary>
    public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel) {

        ACAcuPathEachDif wp;
        ACAcuPathEachDif prev = null;

        SqlConnection myConnection = new SqlConnection(connStr);
        SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
        myConnection.Open();
        SqlDataReader myReader = myCommand.ExecuteReader();
        int wi = 0;
        while (myReader.Read()) {
            // The first row reuses this object, so the caller's reference stays the head of the
            // chain. Later rows get new objects, whose constructor sets default bookkeeping values
            // before the row overwrites them.
            if (wi == 0) wp = this;
            else wp = new ACAcuPathEachDif();
            wi++;

            // prev is null only on the first row, so only the later nodes get attached.
            if (prev != null) prev.next = wp;
            if (!myReader.IsDBNull(0)) wp.IDX = myReader.GetInt32(0);
            if (!myReader.IsDBNull(1)) wp.XSource_IDX = myReader.GetInt32(1);
            if (!myReader.IsDBNull(2)) wp.XParent_IDX = myReader.GetInt32(2);
            if (!myReader.IsDBNull(3)) wp.XParent_TBL = myReader.GetString(3);
            if (!myReader.IsDBNull(4)) wp.XParent_OBJ = myReader.GetString(4);
            if (!myReader.IsDBNull(5)) wp.XCreateTime = myReader.GetDateTime(5);
            if (!myReader.IsDBNull(6)) wp.XTime = myReader.GetDateTime(6);
            if (!myReader.IsDBNull(7)) wp.XOwner = myReader.GetString(7);
            if (!myReader.IsDBNull(8)) wp.XReadPrvg = myReader.GetInt32(8);
            if (!myReader.IsDBNull(9)) wp.XWritePrvg = myReader.GetInt32(9);
            if (!myReader.IsDBNull(10)) wp.XCurrent = myReader.GetInt32(10);
            if (!myReader.IsDBNull(11)) wp.XStatus = myReader.GetInt32(11);
            if (!myReader.IsDBNull(12)) wp.DifName = myReader.GetString(12);
            // The NText columns come back as strings, so GetString reads them the same way as the
            // NVarChar ones.
            if (!myReader.IsDBNull(13)) wp.DifCirculate = myReader.GetString(13);
            if (!myReader.IsDBNull(14)) wp.DifBasePoint = myReader.GetString(14);
            if (!myReader.IsDBNull(15)) wp.DifJoinPoint = myReader.GetString(15);
            if (!myReader.IsDBNull(16)) wp.DifFootNote = myReader.GetString(16);
            if (!myReader.IsDBNull(17)) wp.DifExplain = myReader.GetString(17);
            if (!myReader.IsDBNull(18)) wp.DifSymptom = myReader.GetString(18);
            if (!myReader.IsDBNull(19)) wp.DifFootNote2 = myReader.GetString(19);
            if (!myReader.IsDBNull(20)) wp.DifExplain2 = myReader.GetString(20);
            if (!myReader.IsDBNull(21)) wp.DifNote = myReader.GetString(21);
            if (!myReader.IsDBNull(22)) wp.DifPictureFile = myReader.GetString(22);
            if (!myReader.IsDBNull(23)) wp.DifVideoFile = myReader.GetString(23);

            prev = wp;
        }
        myReader.Close();
        myConnection.Close();
        return 1;
    } // end of GetDBbySql
    /// <summary>
    /// Returns the thirteen header columns, the bookkeeping fields plus DifName, in the order
    /// GetDBHeadbySql reads them by position, so a query built elsewhere can select them.
    /// </summary>
    public string GetDBHeadFields() {
        string myQuery = "AcuPathEachDif.IDX,AcuPathEachDif.XSource_IDX,AcuPathEachDif.XParent_IDX,AcuPathEachDif.XParent_TBL,AcuPathEachDif.XParent_OBJ,AcuPathEachDif.XCreateTime,AcuPathEachDif.XTime,AcuPathEachDif.XOwner,AcuPathEachDif.XReadPrvg,AcuPathEachDif.XWritePrvg,AcuPathEachDif.XCurrent,AcuPathEachDif.XStatus,AcuPathEachDif.DifName";
        return myQuery;
    }
    /// <summary>
    /// Loads only the header columns of the row with key iID, with no XCurrent filter. The text
    /// fields after DifName keep whatever this object held.
    /// </summary>
    public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel) {

        string myQuery = "SELECT AcuPathEachDif.IDX,AcuPathEachDif.XSource_IDX,AcuPathEachDif.XParent_IDX,AcuPathEachDif.XParent_TBL,AcuPathEachDif.XParent_OBJ,AcuPathEachDif.XCreateTime,AcuPathEachDif.XTime,AcuPathEachDif.XOwner,AcuPathEachDif.XReadPrvg,AcuPathEachDif.XWritePrvg,AcuPathEachDif.XCurrent,AcuPathEachDif.XStatus,AcuPathEachDif.DifName FROM AcuPathEachDif WHERE IDX=" + iID.ToString();
        GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
        return 1;
    }

    /// <summary>
    /// Loads the header columns of the current children of parent iPar as a chain starting at this
    /// node.
    /// </summary>
    public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel) {

        string myQuery = "SELECT AcuPathEachDif.IDX,AcuPathEachDif.XSource_IDX,AcuPathEachDif.XParent_IDX,AcuPathEachDif.XParent_TBL,AcuPathEachDif.XParent_OBJ,AcuPathEachDif.XCreateTime,AcuPathEachDif.XTime,AcuPathEachDif.XOwner,AcuPathEachDif.XReadPrvg,AcuPathEachDif.XWritePrvg,AcuPathEachDif.XCurrent,AcuPathEachDif.XStatus,AcuPathEachDif.DifName from AcuPathEachDif where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
        GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
        return 1;
    }     // end of GetDBHeadbyPar

    /// <summary>
    /// sFilter goes straight after the table name, so it must bring its own WHERE, and the XCurrent
    /// test is joined to it with AND. For sFilter WHERE DifName LIKE N'A%' the query ends in from
    /// AcuPathEachDif WHERE DifName LIKE N'A%' AND AcuPathEachDif.XCurrent = 1. A null or empty
    /// filter leaves only the WHERE on XCurrent.
    /// </summary>
    public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel) {

    string myQuery = "SELECT AcuPathEachDif.IDX,AcuPathEachDif.XSource_IDX,AcuPathEachDif.XParent_IDX,AcuPathEachDif.XParent_TBL,AcuPathEachDif.XParent_OBJ,AcuPathEachDif.XCreateTime,AcuPathEachDif.XTime,AcuPathEachDif.XOwner,AcuPathEachDif.XReadPrvg,AcuPathEachDif.XWritePrvg,AcuPathEachDif.XCurrent,AcuPathEachDif.XStatus,AcuPathEachDif.DifName from AcuPathEachDif ";
    if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuPathEachDif.XCurrent = 1";
      else myQuery += " WHERE AcuPathEachDif.XCurrent = 1";
      GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
      return 1;
    }     // end of GetDBHeadbyFilter

   /// <summary>
   /// Unlike GetDBHeadbyFilter, the base query already ends in WHERE XCurrent = 1, so sFilter must
   /// start with a connector such as AND. For IsDistinct true, nMax 10 and sFilter AND DifName LIKE
   /// N'A%', the query starts SELECT  DISTINCT TOP 10 and ends WHERE XCurrent = 1 AND DifName LIKE
   /// N'A%' AND AcuPathEachDif.XCurrent = 1. An nMax of 0 or less sets no row limit.
   /// </summary>
   public int GetDBHeadbyFilterX(string connStr, string sFilter,bool IsDistinct,int nMax,int cLevel, int maxLevel) { 

    string myQuery = "SELECT ";
    if (IsDistinct) myQuery += " DISTINCT";
    if (nMax > 0) myQuery += " TOP " + nMax.ToString();
    myQuery +=  " AcuPathEachDif.IDX,AcuPathEachDif.XSource_IDX,AcuPathEachDif.XParent_IDX,AcuPathEachDif.XParent_TBL,AcuPathEachDif.XParent_OBJ,AcuPathEachDif.XCreateTime,AcuPathEachDif.XTime,AcuPathEachDif.XOwner,AcuPathEachDif.XReadPrvg,AcuPathEachDif.XWritePrvg,AcuPathEachDif.XCurrent,AcuPathEachDif.XStatus,AcuPathEachDif.DifName from AcuPathEachDif WHERE XCurrent = 1 ";
    if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuPathEachDif.XCurrent = 1";
      GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
      return 1;
    }     // end of GetDBHeadbyFilterX

    /// <summary>
    /// Lets a caller write its own query with the $HEADFIELDS placeholder, which is replaced by the
    /// thirteen header columns in reading order, as in SELECT $HEADFIELDS FROM AcuPathEachDif WHERE
    /// .... The placeholder has to open the select list, because the loader reads columns 0 to 12
    /// by position. Calling Replace on a null sQuery throws.
    /// </summary>
    public int GetDBHeadbySqlX(string connStr, string sQuery,  int cLevel, int maxLevel) {
        string myQuery = sQuery.Replace("$HEADFIELDS", "AcuPathEachDif.IDX,AcuPathEachDif.XSource_IDX,AcuPathEachDif.XParent_IDX,AcuPathEachDif.XParent_TBL,AcuPathEachDif.XParent_OBJ,AcuPathEachDif.XCreateTime,AcuPathEachDif.XTime,AcuPathEachDif.XOwner,AcuPathEachDif.XReadPrvg,AcuPathEachDif.XWritePrvg,AcuPathEachDif.XCurrent,AcuPathEachDif.XStatus,AcuPathEachDif.DifName");

        GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
        return 1;
    }
    /// <summary>
    /// Builds the chain the same way as GetDBbySql, but from the thirteen header columns only. The
    /// text fields after DifName are never read, so this node keeps its earlier values and new
    /// nodes keep null.
    /// </summary>
    public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel) {
        ACAcuPathEachDif wp;
        ACAcuPathEachDif prev = null;

        SqlConnection myConnection = new SqlConnection(connStr);
        SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
        myConnection.Open();
        SqlDataReader myReader = myCommand.ExecuteReader();
        int wi = 0;
        while (myReader.Read()) {
            if (wi == 0) wp = this;
            else wp = new ACAcuPathEachDif();
            wi++;

            if (prev != null) prev.next = wp;
            if (!myReader.IsDBNull(0)) wp.IDX = myReader.GetInt32(0);
            if (!myReader.IsDBNull(1)) wp.XSource_IDX = myReader.GetInt32(1);
            if (!myReader.IsDBNull(2)) wp.XParent_IDX = myReader.GetInt32(2);
            if (!myReader.IsDBNull(3)) wp.XParent_TBL = myReader.GetString(3);
            if (!myReader.IsDBNull(4)) wp.XParent_OBJ = myReader.GetString(4);
            if (!myReader.IsDBNull(5)) wp.XCreateTime = myReader.GetDateTime(5);
            if (!myReader.IsDBNull(6)) wp.XTime = myReader.GetDateTime(6);
            if (!myReader.IsDBNull(7)) wp.XOwner = myReader.GetString(7);
            if (!myReader.IsDBNull(8)) wp.XReadPrvg = myReader.GetInt32(8);
            if (!myReader.IsDBNull(9)) wp.XWritePrvg = myReader.GetInt32(9);
            if (!myReader.IsDBNull(10)) wp.XCurrent = myReader.GetInt32(10);
           // Adding RecordStatusEnum.HeaderOnly marks the node as partly loaded. If such a node is
           // saved with AddDB or EditDB, this summed XStatus is sent as it stands.
           if (!myReader.IsDBNull(11)) wp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
            if (!myReader.IsDBNull(12)) wp.DifName = myReader.GetString(12);

            prev = wp;
        }
        myReader.Close();
        myConnection.Close();
        return 1;
    }     // end of GetDBHeadbySql

    /// <summary>
    /// Works like the header loader above, but also appends each node to aList. The list and the
    /// chain therefore hold the same objects, with this object first among those added. aList must
    /// not be null and is not cleared, so earlier entries stay ahead of the new ones.
    /// </summary>
    public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel) {
        ACAcuPathEachDif wp;
        ACAcuPathEachDif prev = null;

        SqlConnection myConnection = new SqlConnection(connStr);
        SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
        myConnection.Open();
        SqlDataReader myReader = myCommand.ExecuteReader();
        int wi = 0;
        while (myReader.Read()) {
            if (wi == 0) wp = this;
            else wp = new ACAcuPathEachDif();
            wi++;

            if (prev != null) prev.next = wp;
            if (!myReader.IsDBNull(0)) wp.IDX = myReader.GetInt32(0);
            if (!myReader.IsDBNull(1)) wp.XSource_IDX = myReader.GetInt32(1);
            if (!myReader.IsDBNull(2)) wp.XParent_IDX = myReader.GetInt32(2);
            if (!myReader.IsDBNull(3)) wp.XParent_TBL = myReader.GetString(3);
            if (!myReader.IsDBNull(4)) wp.XParent_OBJ = myReader.GetString(4);
            if (!myReader.IsDBNull(5)) wp.XCreateTime = myReader.GetDateTime(5);
            if (!myReader.IsDBNull(6)) wp.XTime = myReader.GetDateTime(6);
            if (!myReader.IsDBNull(7)) wp.XOwner = myReader.GetString(7);
            if (!myReader.IsDBNull(8)) wp.XReadPrvg = myReader.GetInt32(8);
            if (!myReader.IsDBNull(9)) wp.XWritePrvg = myReader.GetInt32(9);
            if (!myReader.IsDBNull(10)) wp.XCurrent = myReader.GetInt32(10);
            if (!myReader.IsDBNull(11)) wp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
            if (!myReader.IsDBNull(12)) wp.DifName = myReader.GetString(12);

            aList.Add(wp);
            prev = wp;
        }
        myReader.Close();
        myConnection.Close();
        return 1;
    }     // end of GetDBHeadbySql

    /// <summary>
    /// Full-row version of the list-filling loader: it reads columns by position like the other
    /// GetDBbySql and also appends each node to aList.
    /// </summary>
    public int GetDBbySql(string connStr, string myQuery,ArrayList aList, int cLevel, int maxLevel) {

        ACAcuPathEachDif wp;
        ACAcuPathEachDif prev = null;

        SqlConnection myConnection = new SqlConnection(connStr);
        SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
        myConnection.Open();
        SqlDataReader myReader = myCommand.ExecuteReader();
        int wi = 0;
        while (myReader.Read()) {
            if (wi == 0) wp = this;
            else wp = new ACAcuPathEachDif();
            wi++;

            if (prev != null) prev.next = wp;
            if (!myReader.IsDBNull(0)) wp.IDX = myReader.GetInt32(0);
            if (!myReader.IsDBNull(1)) wp.XSource_IDX = myReader.GetInt32(1);
            if (!myReader.IsDBNull(2)) wp.XParent_IDX = myReader.GetInt32(2);
            if (!myReader.IsDBNull(3)) wp.XParent_TBL = myReader.GetString(3);
            if (!myReader.IsDBNull(4)) wp.XParent_OBJ = myReader.GetString(4);
            if (!myReader.IsDBNull(5)) wp.XCreateTime = myReader.GetDateTime(5);
            if (!myReader.IsDBNull(6)) wp.XTime = myReader.GetDateTime(6);
            if (!myReader.IsDBNull(7)) wp.XOwner = myReader.GetString(7);
            if (!myReader.IsDBNull(8)) wp.XReadPrvg = myReader.GetInt32(8);
            if (!myReader.IsDBNull(9)) wp.XWritePrvg = myReader.GetInt32(9);
            if (!myReader.IsDBNull(10)) wp.XCurrent = myReader.GetInt32(10);
            if (!myReader.IsDBNull(11)) wp.XStatus = myReader.GetInt32(11);
            if (!myReader.IsDBNull(12)) wp.DifName = myReader.GetString(12);
            if (!myReader.IsDBNull(13)) wp.DifCirculate = myReader.GetString(13);
            if (!myReader.IsDBNull(14)) wp.DifBasePoint = myReader.GetString(14);
            if (!myReader.IsDBNull(15)) wp.DifJoinPoint = myReader.GetString(15);
            if (!myReader.IsDBNull(16)) wp.DifFootNote = myReader.GetString(16);
            if (!myReader.IsDBNull(17)) wp.DifExplain = myReader.GetString(17);
            if (!myReader.IsDBNull(18)) wp.DifSymptom = myReader.GetString(18);
            if (!myReader.IsDBNull(19)) wp.DifFootNote2 = myReader.GetString(19);
            if (!myReader.IsDBNull(20)) wp.DifExplain2 = myReader.GetString(20);
            if (!myReader.IsDBNull(21)) wp.DifNote = myReader.GetString(21);
            if (!myReader.IsDBNull(22)) wp.DifPictureFile = myReader.GetString(22);
            if (!myReader.IsDBNull(23)) wp.DifVideoFile = myReader.GetString(23);

            aList.Add(wp);
            prev = wp;
        }
        myReader.Close();
        myConnection.Close();
        return 1;
    }     // end of GetDBbySql

    /// <summary>
    /// Appends to aList, as boxed ints, the key of each current row with the given source key and
    /// name; this object is not changed. aList is not cleared, and a null name is matched as the
    /// empty string.
    /// </summary>
    public void FindByDifName(string connStr, string sValue,int iSource, ArrayList aList) {
        string myQuery = "SELECT IDX from AcuPathEachDif where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND DifName = N'" + (sValue ?? "").Replace("'", "''") + "'";
        SqlConnection myConnection = new SqlConnection(connStr);
        SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
        myConnection.Open();
        SqlDataReader myReader = myCommand.ExecuteReader();
        while (myReader.Read()) {
            if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
        }
        myReader.Close();
        myConnection.Close();
    }

    /// <summary>
    /// Loads into this node the current rows with the given source key and name, adding the parent
    /// condition only when iParent is positive. For iSource 3, iParent 0 and name X, the condition
    /// reads XCurrent = 1 AND XSource_IDX=3 AND DifName = N'X'.
    /// </summary>
    public void FindByDifName(string connStr, string sValue, int iSource,int iParent) {
        string myQuery = "SELECT * from AcuPathEachDif where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() +
            (iParent > 0 ? String.Format(" AND XParent_IDX=" + iParent.ToString()) : "")
            + " AND DifName = N'" + (sValue ?? "").Replace("'", "''") + "'";
        GetDBbySql(connStr, myQuery, 0, -1);
    }

    /// <summary>
    /// Returns the tail node of the chain, which is this object when next is null.
    /// </summary>
    public ACAcuPathEachDif GetLast() {
        ACAcuPathEachDif wp = this;
        while(wp!=null) {
            if (wp.next == null) return wp;
            wp = wp.next;
        }
        return null;
    }

    /// <summary>
    /// Copies the values of bp and the nodes after it into this chain. This object takes bp's
    /// values, and each later source node gets a new node linked behind the previous one, replacing
    /// whatever next held. IDX and aParent are not copied, so this object keeps its own key and the
    /// new nodes start at 0, which AddDB inserts as new rows. Returns 0 for a null bp and 1
    /// otherwise; with a one-node source, this object's old next link stays.
    /// </summary>
    public int XCopy(ACAcuPathEachDif bp) {
        if (bp == null) return 0;
        int i = 0;
        ACAcuPathEachDif prev = null;
        ACAcuPathEachDif wp = this;
        ACAcuPathEachDif wb = bp;
        while(wb!=null) {
            if (i != 0) {
                wp = new ACAcuPathEachDif();
                prev.next = wp;
            }
            i++;
            wp.XSource_IDX  = wb.XSource_IDX;
            wp.XParent_IDX  = wb.XParent_IDX;
            wp.XParent_TBL  = wb.XParent_TBL;
            wp.XParent_OBJ  = wb.XParent_OBJ;
            wp.XCreateTime  = wb.XCreateTime;
            wp.XTime        = wb.XTime;
            wp.XOwner       = wb.XOwner;
            wp.XReadPrvg    = wb.XReadPrvg;
            wp.XWritePrvg   = wb.XWritePrvg;
            wp.XCurrent     = wb.XCurrent;
            wp.XStatus      = wb.XStatus;
            wp.DifName      = wb.DifName;
            wp.DifCirculate = wb.DifCirculate;
            wp.DifBasePoint = wb.DifBasePoint;
            wp.DifJoinPoint = wb.DifJoinPoint;
            wp.DifFootNote  = wb.DifFootNote;
            wp.DifExplain   = wb.DifExplain;
            wp.DifSymptom   = wb.DifSymptom;
            wp.DifFootNote2 = wb.DifFootNote2;
            wp.DifExplain2  = wb.DifExplain2;
            wp.DifNote      = wb.DifNote;
            wp.DifPictureFile = wb.DifPictureFile;
            wp.DifVideoFile = wb.DifVideoFile;
            prev = wp;
            wb = wb.next;
        }
        return 1;
    }
    /// <summary>
    /// Renders this node and the rest of the chain as label: value lines ending in CRLF, indented
    /// by nind spaces, with the bookkeeping lines only when iopt is positive. The key line is
    /// marked with an asterisk, and nodes are separated by a blank line. With nind 2, the first
    /// line for key 42 is   *IDX: 42.
    /// </summary>
    public string ToString(int nind, int iopt) {
        string ret = "";
        // A node without a positive key returns an empty string and ends the output there, because
        // the recursion into next comes after this check.
        if (IDX <= 0) return ret;
        string sInd = "";
        // The indent grows one space per level; an nind of 0 or less gives no indent.
        for (int i = 0; i < nind; i++) sInd += " ";
        ret += sInd+"*IDX: " + IDX.ToString() + "\r\n";
        if (iopt > 0) {
            ret += sInd+"XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
            ret += sInd+"XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
            ret += sInd+"XParent_TBL: " + XParent_TBL + "\r\n";
            ret += sInd+"XParent_OBJ: " + XParent_OBJ + "\r\n";
            if (XCreateTime != null) ret += sInd+"XCreateTime: " + XCreateTime.ToString() + "\r\n";
            if (XTime != null) ret += sInd+"XTime: " + XTime.ToString() + "\r\n";
            if (XOwner != null) ret += sInd+"XOwner: " + XOwner + "\r\n";
            ret += sInd+"XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
            ret += sInd+"XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
            ret += sInd+"XCurrent: " + XCurrent.ToString() + "\r\n";
            ret += sInd+"XStatus: " + XStatus.ToString() + "\r\n";
        }
        ret += sInd+"DifName: " + DifName + "\r\n";
        ret += sInd+"DifCirculate: " + DifCirculate + "\r\n";
        ret += sInd+"DifBasePoint: " + DifBasePoint + "\r\n";
        ret += sInd+"DifJoinPoint: " + DifJoinPoint + "\r\n";
        ret += sInd+"DifFootNote: " + DifFootNote + "\r\n";
        ret += sInd+"DifExplain: " + DifExplain + "\r\n";
        ret += sInd+"DifSymptom: " + DifSymptom + "\r\n";
        ret += sInd+"DifFootNote2: " + DifFootNote2 + "\r\n";
        ret += sInd+"DifExplain2: " + DifExplain2 + "\r\n";
        ret += sInd+"DifNote: " + DifNote + "\r\n";
        ret += sInd+"DifPictureFile: " + DifPictureFile + "\r\n";
        ret += sInd+"DifVideoFile: " + DifVideoFile + "\r\n";
        if(next!=null) ret += "\r\n" + next.ToString(nind,iopt);
        return ret;
    } // end of ToString

    /// <summary>
    /// Renders the chain as MsoNormal paragraphs indented by nind non-breaking spaces, headed by a
    /// link whose href is ACAcuPathEachDif: followed by the key. Bookkeeping fields are left out.
    /// Values pass through WebUtility.HtmlEncode, so markup in them shows as text, and a null value
    /// gives nothing after its label. As in ToString, a node without a positive key ends the
    /// output.
    /// </summary>
    public string ToHTML(int nind) {
        string ret = "";
        if (IDX <= 0) return ret;
        string sInd = "";
        for (int i = 0; i < nind; i++) sInd += "&nbsp;";
        ret += "<P class=\"MsoNormal\"><span>" + sInd + "<b>*AcuPathEachDif: </b></span><a href=\"ACAcuPathEachDif:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
        ret += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DifName: </b>" + System.Net.WebUtility.HtmlEncode(DifName) + "</span></P>";
        ret += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DifCirculate: </b>" + System.Net.WebUtility.HtmlEncode(DifCirculate) + "</span></P>";
        ret += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DifBasePoint: </b>" + System.Net.WebUtility.HtmlEncode(DifBasePoint) + "</span></P>";
        ret += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DifJoinPoint: </b>" + System.Net.WebUtility.HtmlEncode(DifJoinPoint) + "</span></P>";
        ret += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DifFootNote: </b>" + System.Net.WebUtility.HtmlEncode(DifFootNote) + "</span></P>";
        ret += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DifExplain: </b>" + System.Net.WebUtility.HtmlEncode(DifExplain) + "</span></P>";
        ret += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DifSymptom: </b>" + System.Net.WebUtility.HtmlEncode(DifSymptom) + "</span></P>";
        ret += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DifFootNote2: </b>" + System.Net.WebUtility.HtmlEncode(DifFootNote2) + "</span></P>";
        ret += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DifExplain2: </b>" + System.Net.WebUtility.HtmlEncode(DifExplain2) + "</span></P>";
        ret += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DifNote: </b>" + System.Net.WebUtility.HtmlEncode(DifNote) + "</span></P>";
        ret += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DifPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(DifPictureFile) + "</span></P>";
        ret += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DifVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(DifVideoFile) + "</span></P>";
        if(next!=null) ret += next.ToHTML(nind);
        return ret;
    } // end

    /// <summary>
    /// Plain-text form like ToString but without the bookkeeping lines. Its header line holds a tag
    /// for the record, so key 42 gives *AcuPathEachDif:&lt;&lt;42@ACAcuPathEachDif:42&gt;&gt;.
    /// Nodes follow one another with no blank line, and a node with IDX 0 or less ends the output.
    /// </summary>
    public string ToTagString(int nind) {
        string ret = "";
        if (IDX <= 0) return ret;
        string sInd = "";
        for (int i = 0; i < nind; i++) sInd += " ";
        ret += sInd+"*AcuPathEachDif:<<" + IDX.ToString() + "@ACAcuPathEachDif:" + IDX.ToString() + ">>\r\n";
        ret += sInd+"  DifName: " + DifName + "\r\n";
        ret += sInd+"  DifCirculate: " + DifCirculate + "\r\n";
        ret += sInd+"  DifBasePoint: " + DifBasePoint + "\r\n";
        ret += sInd+"  DifJoinPoint: " + DifJoinPoint + "\r\n";
        ret += sInd+"  DifFootNote: " + DifFootNote + "\r\n";
        ret += sInd+"  DifExplain: " + DifExplain + "\r\n";
        ret += sInd+"  DifSymptom: " + DifSymptom + "\r\n";
        ret += sInd+"  DifFootNote2: " + DifFootNote2 + "\r\n";
        ret += sInd+"  DifExplain2: " + DifExplain2 + "\r\n";
        ret += sInd+"  DifNote: " + DifNote + "\r\n";
        ret += sInd+"  DifPictureFile: " + DifPictureFile + "\r\n";
        ret += sInd+"  DifVideoFile: " + DifVideoFile + "\r\n";
        if(next!=null) ret += next.ToTagString(nind);
        return ret;
    }
  }
}
