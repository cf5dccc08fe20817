/*
 * Maps rows of the DrugUsagePrescripGrp table to a singly linked chain of objects joined through
 * next, where each node may hold a child DGDrugUsagePrescrip list and a parent DGDrugUsageSection.
 * The load methods build the chain from query results: this object becomes the first node, each
 * later row gets a new node, and the children are loaded while the level limit allows. The save
 * and delete methods walk the chain from this node and call one stored procedure per node. When
 * saving, they pass each node's new row key down to its children before saving them. The remaining
 * methods copy the chain or render it as XML, plain text, HTML or tagged text, each descending
 * into the children and then following next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.Usage;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Usage
{
    /// <summary>
    /// A record of the DrugUsagePrescripGrp table that is also a node of a chain. Most methods act
    /// on this node and on every node reached through next, so callers normally hold the head of
    /// the chain.
    /// </summary>
    [Serializable]
    public class DGDrugUsagePrescripGrp
    {
        /// <summary>
        /// Row key. A value above zero marks a stored row: EditDB then runs the edit procedure and
        /// DeleteDB deletes the row. The ToString, ToHTML and ToTagString renderers print nothing
        /// for a node whose key is zero or below.
        /// </summary>
        public int IDX;

        /// <summary>
        /// Matched together with Name by FindByName and CheckNameDB, so two groups with the same
        /// name but different source values count as different records.
        /// </summary>
        public int XSource_IDX;

        /// <summary>
        /// Key of the owning DrugUsageSection row. AddDB and EditDB copy the head node's value into
        /// every node before saving, and GetParentData and GetParentStr look up the parent only
        /// when the key is above zero.
        /// </summary>
        public int XParent_IDX;

        /// <summary>
        /// Overwritten with DrugUsageSection by AddDB and EditDB before each save, so a value set
        /// by the caller is not what gets stored.
        /// </summary>
        public string XParent_TBL;

        /// <summary>
        /// Overwritten with DGDrugUsageSection by AddDB and EditDB, in step with XParent_TBL.
        /// </summary>
        public string XParent_OBJ;

        /// <summary>
        /// Set to the local time by the constructor and by Init; a save sends NULL when it has no
        /// value.
        /// </summary>
        public DateTime? XCreateTime;

        /// <summary>
        /// Stamped like XCreateTime. Saves send whatever value it holds, and no method here
        /// refreshes it before a save.
        /// </summary>
        public DateTime? XTime;

        /// <summary>
        /// Taken from MDGVar.CurrentUserID. ToXML writes it only when it is not null.
        /// </summary>
        public string XOwner;

        /// <summary>
        /// Taken from MDGVar.ReadPrivilege at construction and passed unchanged to the add and edit
        /// procedures.
        /// </summary>
        public int XReadPrvg;

        public int XWritePrvg;

        /// <summary>
        /// Set from MDGVar.XCurrent.Current by the constructor and Init. The display, by-parent and
        /// by-name queries only return rows where this column is 1.
        /// </summary>
        public int XCurrent;

        /// <summary>
        /// Header loads store the database value plus RecordStatusEnum.HeaderOnly, so a node loaded
        /// by a GetDBHead method carries a status different from the stored one. Full loads store
        /// the value as read.
        /// </summary>
        public int XStatus;

        /// <summary>
        /// Stored in and read from the Name column, and emitted as the Name attribute in XML. It is
        /// the value FindByName and CheckNameDB match on.
        /// </summary>
        public string GpName;

        /// <summary>
        /// Sent as ntext. ResetLink rewrites it in place, and header loads never fill it.
        /// </summary>
        public string PrescripPoint;

        /// <summary>
        /// Written to the PictureFile column. Like PrescripPoint and GpVideoFile, header loads skip
        /// it.
        /// </summary>
        public string GpPictureFile;

        public string GpVideoFile;

        /// <summary>
        /// Head of the child list whose rows carry this node's IDX as their parent key. Loads
        /// create it only while the level limit allows, and saves push this node's returned key
        /// into it before saving it.
        /// </summary>
        public DGDrugUsagePrescrip aDrugUsagePrescrip = null;

        /// <summary>
        /// Next node in the chain, or null at the end. Loads link nodes here in reader order, and
        /// XCopy builds new nodes behind this one.
        /// </summary>
        public DGDrugUsagePrescripGrp next;

        /// <summary>
        /// Walks the whole chain. For each node it calls Helper.RemoveLink and then Helper.SetLink
        /// on PrescripPoint, passing the field by reference so the helpers can replace the string.
        /// It then repeats the same for the node's child list with the same aList.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (DGDrugUsagePrescripGrp bp = this; bp != null; bp = bp.next)
            {
                Helper.RemoveLink(ref bp.PrescripPoint);
                Helper.SetLink(ref bp.PrescripPoint, aList);
                if (bp.aDrugUsagePrescrip != null) bp.aDrugUsagePrescrip.ResetLink(aList);
            }
        }

        /// <summary>
        /// Parent section object, filled only by GetParentData.
        /// </summary>
        public DGDrugUsageSection aParent = null;

        /// <summary>
        /// Stamps a fresh record with the current time, the current user, the privileges and
        /// current flag from MDGVar, and the Actived status. IDX stays 0, so saving this object
        /// adds a new row.
        /// </summary>
        public DGDrugUsagePrescripGrp()
        {
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = MDGVar.CurrentUserID;
            this.XReadPrvg = MDGVar.ReadPrivilege;
            this.XWritePrvg = MDGVar.WritePrivilege;
            this.XCurrent = (int)MDGVar.XCurrent.Current;
            this.XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Repeats the constructor's stamping on an existing object. It does not reset IDX, so
        /// EditDB still treats a node that already has a key as an edit.
        /// </summary>
        public void Init()
        {
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = MDGVar.CurrentUserID;
            this.XReadPrvg = MDGVar.ReadPrivilege;
            this.XWritePrvg = MDGVar.WritePrivilege;
            this.XCurrent = (int)MDGVar.XCurrent.Current;
            this.XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Loads the owning section into aParent by key, passing the caller's level values through
        /// unchanged. When XParent_IDX is zero or below, aParent is left as it was.
        /// </summary>
        public void GetParentData(String connStr, int cLevel, int maxLevel)
        {
            if (this.XParent_IDX > 0)
            {
                this.aParent = new DGDrugUsageSection();
                this.aParent.GetDB(connStr, this.XParent_IDX, cLevel, maxLevel);
            }
        }

        /// <summary>
        /// Returns an empty string for a node with no parent key. Otherwise it asks a new
        /// DGDrugUsageSection for its display string for XParent_IDX.
        /// </summary>
        public string GetParentStr(String connStr)
        {
            if (this.XParent_IDX <= 0) return "";
            DGDrugUsageSection p1 = new DGDrugUsageSection();
            return p1.GetDisplayStr(connStr, this.XParent_IDX);
        }
        /// <summary>
        /// Builds XML text by concatenation: an optional sTag wrapper, then per node a
        /// DGDrugUsagePrescripGrp element holding a DGDrugUsagePrescripGrptop element with the
        /// values as attributes, then the child list under the tag DrugUsagePrescripList. Name,
        /// PrescripPoint, PictureFile and VideoFile are escaped with SecurityElement.Escape and
        /// left out when null. With iOne of 0, the following nodes are appended inside the same
        /// wrapper; any other value renders only this node. iHead above zero adds the bookkeeping
        /// attributes.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string bu = "";
            //--------------------
            if (sTag != "" && sTag != null)
            {
                // A null or an empty tag both mean no wrapper element.
                bu += "<" + sTag + "> ";
            }
            //--------------------
            bu += "<DGDrugUsagePrescripGrp> ";
            //--------------------
            bu += "<DGDrugUsagePrescripGrptop ";
            //--------------------
            bu += "IDX='" + this.IDX.ToString() + "' ";
            //--------------------
            if (iHead > 0)
            {
                // These attributes are written only when iHead is above zero. The dates use
                // DateTime's default string form for the current culture.
                bu += "XSource_IDX='" + this.XSource_IDX.ToString() + "' ";
                bu += "XParent_IDX='" + this.XParent_IDX.ToString() + "' ";
                bu += "XParent_TBL='" + this.XParent_TBL + "' ";
                bu += "XParent_OBJ='" + this.XParent_OBJ + "' ";
                //--------------------
                if (this.XCreateTime.HasValue) bu += "XCreateTime='" + this.XCreateTime.ToString() + "' ";
                if (this.XTime.HasValue) bu += "XTime='" + this.XTime.ToString() + "' ";
                //--------------------
                if (this.XOwner != null) bu += "XOwner='" + this.XOwner + "' ";
                //--------------------
                bu += "XReadPrvg='" + this.XReadPrvg.ToString() + "' ";
                bu += "XWritePrvg='" + this.XWritePrvg.ToString() + "' ";
                bu += "XCurrent='" + this.XCurrent.ToString() + "' ";
                bu += "XStatus='" + this.XStatus.ToString() + "' ";
                //--------------------
            }
            //--------------------
            if (this.GpName != null) bu += "Name='" + System.Security.SecurityElement.Escape(this.GpName) + "' ";
            //--------------------
            if (this.PrescripPoint != null) bu += "PrescripPoint='" + System.Security.SecurityElement.Escape(this.PrescripPoint) + "' ";
            //--------------------
            if (this.GpPictureFile != null) bu += "PictureFile='" + System.Security.SecurityElement.Escape(this.GpPictureFile) + "' ";
            //--------------------
            if (this.GpVideoFile != null) bu += "VideoFile='" + System.Security.SecurityElement.Escape(this.GpVideoFile) + "' ";
            //--------------------
            //--------------------
            bu += "/>";
            //--------------------
            //--------------------
            if (this.aDrugUsagePrescrip != null) bu += this.aDrugUsagePrescrip.ToXML(iOne, "DrugUsagePrescripList", iHead);
            //--------------------
            bu += "</DGDrugUsagePrescripGrp> ";
            //--------------------
            if (iOne == 0 && this.next != null) bu += " " + next.ToXML(iOne, "", iHead);
            //--------------------
            if (sTag != "" && sTag != null)
            {
                // Closing the wrapper after the recursive call keeps the rest of the chain inside
                // it, because each later node is rendered with an empty tag. Example: sTag L with
                // two nodes gives <L> <DGDrugUsagePrescripGrp> ... </DGDrugUsagePrescripGrp>
                // <DGDrugUsagePrescripGrp> ... </DGDrugUsagePrescripGrp> </L> .
                bu += "</" + sTag + "> ";
            }
            //--------------------
            return bu;
        }

        /// <summary>
        /// Inserts every node of the chain through the DrugUsagePrescripGrpAdd procedure and stores
        /// the procedure's return value in the node's IDX. Returns the first key above zero: keys
        /// 41, 42, 43 return 41, and a chain whose first call returns 0 and second returns 42
        /// returns 42. Returns 0 if no key is positive. With fChild, each child list is saved after
        /// receiving the new key, through its EditDB rather than an insert method.
        /// </summary>
        public int AddDB(String connStr, bool fChild, bool fCheckName)
        {
            int IDX = 0;

            int newIDX = 0;

            String SName;

            for (DGDrugUsagePrescripGrp bp = this; bp != null; bp = bp.next)
            {
                // Every node is saved under the head node's parent key, whatever parent key it
                // held before.
                bp.XParent_IDX = this.XParent_IDX;

                //-----------------------
                SqlConnection myConnection1 = new SqlConnection(connStr);

                // Each node uses its own connection, opened and closed around its single call.
                SqlCommand myCommand = new SqlCommand("DrugUsagePrescripGrpAdd", myConnection1);

                myCommand.CommandType = CommandType.StoredProcedure;

                // The procedure's return value carries the new row key and is read after
                // ExecuteNonQuery.
                SqlParameter parameterRET = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRET.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRET);

                // Fixes the parent table and object names on every saved node before they are
                // bound.
                bp.XParent_TBL = "DrugUsageSection";
                bp.XParent_OBJ = "DGDrugUsageSection";

                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = bp.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);

                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = bp.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);

                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                // A null string or date is sent as DBNull, so the column is stored as NULL.
                if (bp.XParent_TBL == null) parameterXParent_TBL.Value = System.DBNull.Value;
                else parameterXParent_TBL.Value = bp.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);

                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (bp.XParent_OBJ == null) parameterXParent_OBJ.Value = System.DBNull.Value;
                else parameterXParent_OBJ.Value = bp.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);

                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (bp.XCreateTime == null) parameterXCreateTime.Value = System.DBNull.Value;
                else parameterXCreateTime.Value = bp.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);

                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (bp.XTime == null) parameterXTime.Value = System.DBNull.Value;
                else parameterXTime.Value = bp.XTime;
                myCommand.Parameters.Add(parameterXTime);

                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (bp.XOwner == null) parameterXOwner.Value = System.DBNull.Value;
                else parameterXOwner.Value = bp.XOwner;
                myCommand.Parameters.Add(parameterXOwner);

                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = bp.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);

                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = bp.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);

                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = bp.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);

                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = bp.XStatus;
                myCommand.Parameters.Add(parameterXStatus);

                SqlParameter parameterName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (bp.GpName == null) parameterName.Value = System.DBNull.Value;
                else parameterName.Value = bp.GpName;
                myCommand.Parameters.Add(parameterName);

                // Declared as ntext without a size, unlike the other text parameters.
                SqlParameter parameterPrescripPoint = new SqlParameter("@PrescripPoint", SqlDbType.NText);
                if (bp.PrescripPoint == null) parameterPrescripPoint.Value = System.DBNull.Value;
                else parameterPrescripPoint.Value = bp.PrescripPoint;
                myCommand.Parameters.Add(parameterPrescripPoint);

                SqlParameter parameterPictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (bp.GpPictureFile == null) parameterPictureFile.Value = System.DBNull.Value;
                else parameterPictureFile.Value = bp.GpPictureFile;
                myCommand.Parameters.Add(parameterPictureFile);

                SqlParameter parameterVideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (bp.GpVideoFile == null) parameterVideoFile.Value = System.DBNull.Value;
                else parameterVideoFile.Value = bp.GpVideoFile;
                myCommand.Parameters.Add(parameterVideoFile);

                //------------------------
                myConnection1.Open();
                myCommand.ExecuteNonQuery();
                myConnection1.Close();
                //------------------------

                IDX = (int)parameterRET.Value;
                bp.IDX = IDX;

                //-add child tables
                if (fChild)
                {
                    if (bp.aDrugUsagePrescrip != null)
                    {
                        // Children take the new key as their parent key before being saved, so
                        // they attach to the row just inserted.
                        bp.aDrugUsagePrescrip.XParent_IDX = IDX;
                        bp.aDrugUsagePrescrip.EditDB(connStr, fChild, fCheckName);
                    }
                }
                // Only the first positive key is kept as the result.
                if (!(newIDX > 0)) newIDX = IDX;
            }

            return newIDX;
        }

        /// <summary>
        /// Asks DrugUsagePrescripGrpCopy to copy the row with key iIDX, giving the copy the
        /// supplied current flag and status, and returns the key the procedure returns. A key of
        /// zero or below returns 0 without touching the database. The object's own fields are
        /// neither read nor changed.
        /// </summary>
        public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (!(iIDX > 0)) return 0;
            //-----------------------
            SqlConnection myConnection1 = new SqlConnection(connStr);

            SqlCommand myCommand = new SqlCommand("DrugUsagePrescripGrpCopy", myConnection1);

            myCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter parameterRET = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameterRET.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(parameterRET);

            SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            parameterIDX.Value = iIDX;
            myCommand.Parameters.Add(parameterIDX);

            SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parameterXCurrent.Value = iCurrent;
            myCommand.Parameters.Add(parameterXCurrent);

            SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parameterXStatus.Value = iStatus;
            myCommand.Parameters.Add(parameterXStatus);

            //------------------------
            myConnection1.Open();
            myCommand.ExecuteNonQuery();
            int iNewIDX = (int)parameterRET.Value;
            myConnection1.Close();
            return iNewIDX;
        }

        /// <summary>
        /// Looks for a current row with the same Name and XSource_IDX as ap by loading it into a
        /// scratch object through FindByName, and returns its key, or -1 when none matches. The
        /// fresh object starts with IDX 0 and keeps it when no row is found, which is what makes
        /// the test below work. With several matches, the first row read wins.
        /// </summary>
        public int CheckNameDB(String connStr, DGDrugUsagePrescripGrp ap)
        {
            DGDrugUsagePrescripGrp ab = new DGDrugUsagePrescripGrp();
            ab.FindByName(connStr, ap.GpName, ap.XSource_IDX);
            if (ab.IDX > 0) return ab.IDX;

            return -1;
        }

        /// <summary>
        /// Saves every node of the chain, choosing per node between the add and edit procedures: a
        /// node with IDX above zero is edited by key, and any other node is inserted. With
        /// fCheckName, the node's IDX is first replaced by the key of a current row with the same
        /// name and source, or by -1. So a match turns the save into an edit, and a miss turns it
        /// into an insert. Returns the first positive key, as AddDB does.
        /// </summary>
        public int EditDB(String connStr, bool fChild, bool fCheckName)
        {
            int IDX = 0;

            int newIDX = 0;

            String SName = "";

            for (DGDrugUsagePrescripGrp bp = this; bp != null; bp = bp.next)
            {
                //-check name
                bp.XParent_IDX = this.XParent_IDX;
                if (fCheckName) bp.IDX = this.CheckNameDB(connStr, bp);

                //-----------------------
                SqlConnection myConnection1 = new SqlConnection(connStr);
                SqlConnection myConnection2 = new SqlConnection(connStr);

                //-----------------------
                SName = "DrugUsagePrescripGrpAdd";
                // The procedure is chosen after the name check, so that check decides between
                // insert and edit.
                if (bp.IDX > 0) SName = "DrugUsagePrescripGrpEdit";
                SqlCommand myCommand = new SqlCommand(SName, myConnection2);

                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterRET = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRET.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRET);

                bp.XParent_TBL = "DrugUsageSection";
                bp.XParent_OBJ = "DGDrugUsageSection";

                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = bp.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);

                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = bp.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);

                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (bp.XParent_TBL == null) parameterXParent_TBL.Value = System.DBNull.Value;
                else parameterXParent_TBL.Value = bp.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);

                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (bp.XParent_OBJ == null) parameterXParent_OBJ.Value = System.DBNull.Value;
                else parameterXParent_OBJ.Value = bp.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);

                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (bp.XCreateTime == null) parameterXCreateTime.Value = System.DBNull.Value;
                else parameterXCreateTime.Value = bp.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);

                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (bp.XTime == null) parameterXTime.Value = System.DBNull.Value;
                else parameterXTime.Value = bp.XTime;
                myCommand.Parameters.Add(parameterXTime);

                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (bp.XOwner == null) parameterXOwner.Value = System.DBNull.Value;
                else parameterXOwner.Value = bp.XOwner;
                myCommand.Parameters.Add(parameterXOwner);

                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = bp.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);

                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = bp.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);

                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = bp.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);

                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = bp.XStatus;
                myCommand.Parameters.Add(parameterXStatus);

                SqlParameter parameterName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (bp.GpName == null) parameterName.Value = System.DBNull.Value;
                else parameterName.Value = bp.GpName;
                myCommand.Parameters.Add(parameterName);

                SqlParameter parameterPrescripPoint = new SqlParameter("@PrescripPoint", SqlDbType.NText);
                if (bp.PrescripPoint == null) parameterPrescripPoint.Value = System.DBNull.Value;
                else parameterPrescripPoint.Value = bp.PrescripPoint;
                myCommand.Parameters.Add(parameterPrescripPoint);

                SqlParameter parameterPictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (bp.GpPictureFile == null) parameterPictureFile.Value = System.DBNull.Value;
                else parameterPictureFile.Value = bp.GpPictureFile;
                myCommand.Parameters.Add(parameterPictureFile);

                SqlParameter parameterVideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (bp.GpVideoFile == null) parameterVideoFile.Value = System.DBNull.Value;
                else parameterVideoFile.Value = bp.GpVideoFile;
                myCommand.Parameters.Add(parameterVideoFile);

                //---If Edit
                if (bp.IDX > 0)
                {
                    // @IDX is bound only for an edit; the add procedure receives no key.
                    SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    parameterIDX.Value = bp.IDX;
                    myCommand.Parameters.Add(parameterIDX);
                }

                //------------------------
                myConnection2.Open();
                myCommand.ExecuteNonQuery();
                myConnection2.Close();
                //------------------------

                IDX = (int)parameterRET.Value;

                //-add child tables
                if (fChild)
                {
                    if (bp.aDrugUsagePrescrip != null)
                    {
                        // Children are saved after their parent with the parent's returned key,
                        // before that key is stored back into bp.IDX.
                        bp.aDrugUsagePrescrip.XParent_IDX = IDX;
                        bp.aDrugUsagePrescrip.EditDB(connStr, fChild, fCheckName);
                    }
                }

                if (!(newIDX > 0)) newIDX = IDX;
                // Storing the returned key lets a later EditDB of the same chain edit these rows
                // instead of inserting them again.
                bp.IDX = IDX;
            }
            // Logs the procedure name used for the last node, the head node's name and the result
            // key.
            Console.WriteLine("DGDrugUsagePrescripGrp {0} {1}  => {2}", SName, GpName, newIDX);
            return newIDX;
        }

        /// <summary>
        /// Deletes the chain node by node through DrugUsagePrescripGrpDelete; with fChild, each
        /// node's child list is deleted first. Returns 1 when the whole chain was walked. Node
        /// objects keep their IDX values after deletion.
        /// </summary>
        public int DeleteDB(String connStr, bool fChild)
        {
            for (DGDrugUsagePrescripGrp bp = this; bp != null; bp = bp.next)
            {
                if (fChild)
                {
                    if (bp.aDrugUsagePrescrip != null)
                    {
                        bp.aDrugUsagePrescrip.DeleteDB(connStr, fChild);
                    }
                }

                // The walk stops at the first node whose key is zero or below, after its children
                // have already been handled. Example: keys 5, 0, 7 delete row 5, process the
                // second node's children and return 0, leaving 7 untouched.
                if (!(bp.IDX > 0)) return 0;
                //-----------------------
                SqlConnection myConnection1 = new SqlConnection(connStr);

                SqlCommand myCommand = new SqlCommand("DrugUsagePrescripGrpDelete", myConnection1);

                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterRET = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRET.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRET);

                SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                parameterIDX.Value = bp.IDX;
                myCommand.Parameters.Add(parameterIDX);

                //------------------------
                myConnection1.Open();
                myCommand.ExecuteNonQuery();
                myConnection1.Close();
                //------------------------

            }
            return 1;
        }

        /// <summary>
        /// Builds a label from the key and the stored name of the current row with that key. Key 7
        /// with name A gives "7 : A". If no current row exists or its name is NULL, the label is
        /// just "7".
        /// </summary>
        public string GetDisplayStr(String connStr, int iID)
        {
            string sStr = iID.ToString() ?? "";
            string sQuery = "SELECT Name FROM DrugUsagePrescripGrp WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(sQuery, myConnection);
            myConnection.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
            {
                // Each row read appends its own " : name" part.
                if (!myReader.IsDBNull(0)) sStr += " : " + myReader.GetString(0);
            }
            myReader.Close();
            myConnection.Close();
            return sStr;
        }
        /// <summary>
        /// Loads the row with key iID into this object, with no XCurrent filter, along with its
        /// children as the level limit allows. Always returns 1, even when no row is found and the
        /// object is left unchanged.
        /// </summary>
        public int GetDB(String connStr, int iID, int cLevel, int maxLevel)
        {
            string sQuery = "SELECT * FROM DrugUsagePrescripGrp WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, sQuery, cLevel, maxLevel);

            return 1;
        }

        /// <summary>
        /// Loads row iID followed by the other rows that share its parent key. The first UNION ALL
        /// branch selects the row itself; the second selects its siblings and excludes it by key.
        /// Example: key 10 under parent 3, with siblings 11 and 12, yields three rows linked from
        /// this object. Neither branch filters on XCurrent.
        /// </summary>
        public int GetDBx(String connStr, int iID, int cLevel, int maxLevel)
        {
            string sQuery = "SELECT * FROM DrugUsagePrescripGrp WHERE IDX=" + iID.ToString() +
                " UNION ALL SELECT * FROM DrugUsagePrescripGrp WHERE XPARENT_IDX IN " +
                " (SELECT XPARENT_IDX FROM DrugUsagePrescripGrp WHERE IDX=" + iID.ToString() + ")" +
                " AND IDX != " + iID.ToString();
            GetDBbySql(connStr, sQuery, cLevel, maxLevel);

            return 1;
        }

        /// <summary>
        /// Loads the current rows whose parent key is iPar as a chain starting at this object.
        /// </summary>
        public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            string sQuery = "SELECT * from DrugUsagePrescripGrp where XParent_IDX = " + iPar.ToString()
                            + " AND XCurrent = 1";
            GetDBbySql(connStr, sQuery, cLevel, maxLevel);

            return 1;
        }

        /// <summary>
        /// Runs myQuery and fills one node per row: the first row goes into this object, and later
        /// rows go into new nodes linked through next in reader order. Columns are read by position
        /// 0 to 15, so the query must return all table columns in that order. A NULL column leaves
        /// the field's current value, so values from the constructor or an earlier load survive.
        /// With no rows, nothing changes.
        /// </summary>
        public int GetDBbySql(String connStr, String myQuery, int cLevel, int maxLevel)
        {
            DGDrugUsagePrescripGrp p1;

            DGDrugUsagePrescripGrp p0 = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();

            int j = 0;
            while (myReader.Read())
            {
                // Reusing this for the first row makes the caller's object the head of the loaded
                // chain.
                if (j == 0) p1 = this;
                else p1 = new DGDrugUsagePrescripGrp();
                j++;

                if (p0 != null) p0.next = p1;

                if (!myReader.IsDBNull(0)) p1.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p1.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p1.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p1.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p1.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p1.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p1.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p1.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p1.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p1.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p1.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) p1.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) p1.GpName = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) p1.PrescripPoint = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) p1.GpPictureFile = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) p1.GpVideoFile = myReader.GetString(15);
                // Children are loaded when maxLevel is negative, which means no limit, or when the
                // next level is still below maxLevel. Example: cLevel 0 with maxLevel 2 gives 1 <
                // 2, so children load at level 1; maxLevel 1 or 0 loads no children.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    p1.aDrugUsagePrescrip = new DGDrugUsagePrescrip();
                    p1.aDrugUsagePrescrip.GetDBbyPar(connStr, p1.IDX, cLevel + 1, maxLevel);
                }

                p0 = p1;
            }
            // Close objects
            myReader.Close();
            myConnection.Close();

            return 1;
        }

        /// <summary>
        /// Returns the 13 header columns, IDX through Name, each qualified with the table name. The
        /// content columns PrescripPoint, PictureFile and VideoFile are not included. The same list
        /// is written out in the header queries below and matches the positions GetDBHeadbySql
        /// reads.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "DrugUsagePrescripGrp.IDX,DrugUsagePrescripGrp.XSource_IDX,DrugUsagePrescripGrp.XParent_IDX,DrugUsagePrescripGrp.XParent_TBL,DrugUsagePrescripGrp.XParent_OBJ,DrugUsagePrescripGrp.XCreateTime,DrugUsagePrescripGrp.XTime,DrugUsagePrescripGrp.XOwner,DrugUsagePrescripGrp.XReadPrvg,DrugUsagePrescripGrp.XWritePrvg,DrugUsagePrescripGrp.XCurrent,DrugUsagePrescripGrp.XStatus,DrugUsagePrescripGrp.Name";
        }

        /// <summary>
        /// Header-only load by key: same as GetDB but limited to the 13 header columns, with
        /// children loaded through their own header method.
        /// </summary>
        public int GetDBHead(String connStr, int iID, int cLevel, int maxLevel)
        {
            string sQuery = "SELECT DrugUsagePrescripGrp.IDX,DrugUsagePrescripGrp.XSource_IDX,DrugUsagePrescripGrp.XParent_IDX,DrugUsagePrescripGrp.XParent_TBL,DrugUsagePrescripGrp.XParent_OBJ,DrugUsagePrescripGrp.XCreateTime,DrugUsagePrescripGrp.XTime,DrugUsagePrescripGrp.XOwner,DrugUsagePrescripGrp.XReadPrvg,DrugUsagePrescripGrp.XWritePrvg,DrugUsagePrescripGrp.XCurrent,DrugUsagePrescripGrp.XStatus,DrugUsagePrescripGrp.Name FROM DrugUsagePrescripGrp WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);

            return 1;
        }

        /// <summary>
        /// Header-only load of the current rows under parent iPar.
        /// </summary>
        public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            string sQuery = "SELECT DrugUsagePrescripGrp.IDX,DrugUsagePrescripGrp.XSource_IDX,DrugUsagePrescripGrp.XParent_IDX,DrugUsagePrescripGrp.XParent_TBL,DrugUsagePrescripGrp.XParent_OBJ,DrugUsagePrescripGrp.XCreateTime,DrugUsagePrescripGrp.XTime,DrugUsagePrescripGrp.XOwner,DrugUsagePrescripGrp.XReadPrvg,DrugUsagePrescripGrp.XWritePrvg,DrugUsagePrescripGrp.XCurrent,DrugUsagePrescripGrp.XStatus,DrugUsagePrescripGrp.Name from DrugUsagePrescripGrp where XParent_IDX = " + iPar.ToString() +
                            " AND XCurrent = 1";
            GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);

            return 1;
        }
        /// <summary>
        /// sFilter is appended right after the table name and an AND clause follows it, so it must
        /// bring its own WHERE, optionally after joins. Example: " WHERE Name LIKE 'A%'" yields
        /// ...FROM DrugUsagePrescripGrp  WHERE Name LIKE 'A%' AND DrugUsagePrescripGrp.XCurrent =
        /// 1. A null or empty filter loads all current rows.
        /// </summary>
        public int GetDBHeadbyFilter(String connStr, string sFilter, int cLevel, int maxLevel)
        {
            string sQuery = "SELECT DrugUsagePrescripGrp.IDX,DrugUsagePrescripGrp.XSource_IDX,DrugUsagePrescripGrp.XParent_IDX,DrugUsagePrescripGrp.XParent_TBL,DrugUsagePrescripGrp.XParent_OBJ,DrugUsagePrescripGrp.XCreateTime,DrugUsagePrescripGrp.XTime,DrugUsagePrescripGrp.XOwner,DrugUsagePrescripGrp.XReadPrvg,DrugUsagePrescripGrp.XWritePrvg,DrugUsagePrescripGrp.XCurrent,DrugUsagePrescripGrp.XStatus,DrugUsagePrescripGrp.Name from DrugUsagePrescripGrp ";
            //----
            if (sFilter != null && sFilter != "") sQuery += sFilter + " AND DrugUsagePrescripGrp.XCurrent = 1";
            else sQuery += " WHERE DrugUsagePrescripGrp.XCurrent = 1";
            //----
            GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);

            return 1;
        }
        /// <summary>
        /// The base query already ends with WHERE XCurrent = 1, so sFilter must start with a
        /// connective such as AND. DISTINCT and TOP are inserted before the column list, and an
        /// nMax of 0 or below means no row limit. Example: IsDistinct true, nMax 20 and "AND
        /// XSource_IDX=5" give SELECT  DISTINCT TOP 20 ... WHERE XCurrent = 1 AND XSource_IDX=5 AND
        /// DrugUsagePrescripGrp.XCurrent = 1.
        /// </summary>
        public int GetDBHeadbyFilterX(String connStr, string sFilter, bool IsDistinct, int nMax,
                                    int cLevel, int maxLevel)
        {
            string sQuery = "SELECT ";
            if (IsDistinct) sQuery += " DISTINCT";
            if (nMax > 0) sQuery += " TOP " + nMax.ToString();
            sQuery += " DrugUsagePrescripGrp.IDX,DrugUsagePrescripGrp.XSource_IDX,DrugUsagePrescripGrp.XParent_IDX,DrugUsagePrescripGrp.XParent_TBL,DrugUsagePrescripGrp.XParent_OBJ,DrugUsagePrescripGrp.XCreateTime,DrugUsagePrescripGrp.XTime,DrugUsagePrescripGrp.XOwner,DrugUsagePrescripGrp.XReadPrvg,DrugUsagePrescripGrp.XWritePrvg,DrugUsagePrescripGrp.XCurrent,DrugUsagePrescripGrp.XStatus,DrugUsagePrescripGrp.Name from DrugUsagePrescripGrp WHERE XCurrent = 1 ";
            //----
            if (sFilter != null && sFilter != "") sQuery += sFilter + " AND DrugUsagePrescripGrp.XCurrent = 1";
            //----
            GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);

            return 1;
        }
        /// <summary>
        /// Replaces every $HEADFIELDS token in sQuery with the header column list and runs the
        /// result as a header load. Example: "SELECT $HEADFIELDS FROM DrugUsagePrescripGrp WHERE
        /// XSource_IDX=2" becomes a query returning the 13 columns in the order GetDBHeadbySql
        /// reads them.
        /// </summary>
        public int GetDBHeadbySqlX(String connStr, string sQuery, int cLevel, int maxLevel)
        {
            string sQuery0 = sQuery.Replace("$HEADFIELDS", "DrugUsagePrescripGrp.IDX,DrugUsagePrescripGrp.XSource_IDX,DrugUsagePrescripGrp.XParent_IDX,DrugUsagePrescripGrp.XParent_TBL,DrugUsagePrescripGrp.XParent_OBJ,DrugUsagePrescripGrp.XCreateTime,DrugUsagePrescripGrp.XTime,DrugUsagePrescripGrp.XOwner,DrugUsagePrescripGrp.XReadPrvg,DrugUsagePrescripGrp.XWritePrvg,DrugUsagePrescripGrp.XCurrent,DrugUsagePrescripGrp.XStatus,DrugUsagePrescripGrp.Name");
            //----
            GetDBHeadbySql(connStr, sQuery0, cLevel, maxLevel);

            return 1;
        }
        /// <summary>
        /// Builds the chain the same way as GetDBbySql but reads positions 0 to 12 only. The
        /// content fields therefore keep their previous values, and children are loaded through
        /// their header method.
        /// </summary>
        public int GetDBHeadbySql(String connStr, String myQuery, int cLevel, int maxLevel)
        {
            DGDrugUsagePrescripGrp p1;

            DGDrugUsagePrescripGrp p0 = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();

            int j = 0;
            while (myReader.Read())
            {
                if (j == 0) p1 = this;
                else p1 = new DGDrugUsagePrescripGrp();
                j++;

                if (p0 != null) p0.next = p1;

                if (!myReader.IsDBNull(0)) p1.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p1.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p1.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p1.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p1.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p1.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p1.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p1.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p1.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p1.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p1.XCurrent = myReader.GetInt32(10);
                // Adding HeaderOnly to the stored status marks the node as loaded without its
                // content fields. If such a node is saved afterwards, EditDB sends this combined
                // value as XStatus.
                if (!myReader.IsDBNull(11)) p1.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) p1.GpName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    p1.aDrugUsagePrescrip = new DGDrugUsagePrescrip();
                    p1.aDrugUsagePrescrip.GetDBHeadbyPar(connStr, p1.IDX, cLevel + 1, maxLevel);
                }

                p0 = p1;
            }
            // Close objects
            myReader.Close();
            myConnection.Close();

            return 1;
        }
        /// <summary>
        /// Same as the four-argument GetDBHeadbySql, but also adds each filled node to aList,
        /// starting with this object. The nodes are then reachable both through next and by index.
        /// </summary>
        public int GetDBHeadbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugUsagePrescripGrp p1;

            DGDrugUsagePrescripGrp p0 = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();

            int j = 0;
            while (myReader.Read())
            {
                if (j == 0) p1 = this;
                else p1 = new DGDrugUsagePrescripGrp();
                j++;

                if (p0 != null) p0.next = p1;

                if (!myReader.IsDBNull(0)) p1.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p1.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p1.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p1.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p1.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p1.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p1.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p1.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p1.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p1.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p1.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) p1.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) p1.GpName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    p1.aDrugUsagePrescrip = new DGDrugUsagePrescrip();
                    p1.aDrugUsagePrescrip.GetDBHeadbyPar(connStr, p1.IDX, cLevel + 1, maxLevel);
                }
                // The list receives the same objects that are linked in the chain, not copies.
                aList.Add(p1);

                p0 = p1;
            }
            // Close objects
            myReader.Close();
            myConnection.Close();

            return 1;
        }
        /// <summary>
        /// Full load like the four-argument GetDBbySql that also adds each filled node, starting
        /// with this object, to aList.
        /// </summary>
        public int GetDBbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugUsagePrescripGrp p1;

            DGDrugUsagePrescripGrp p0 = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();

            int j = 0;
            while (myReader.Read())
            {
                if (j == 0) p1 = this;
                else p1 = new DGDrugUsagePrescripGrp();
                j++;

                if (p0 != null) p0.next = p1;

                if (!myReader.IsDBNull(0)) p1.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p1.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p1.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p1.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p1.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p1.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p1.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p1.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p1.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p1.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p1.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) p1.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) p1.GpName = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) p1.PrescripPoint = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) p1.GpPictureFile = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) p1.GpVideoFile = myReader.GetString(15);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    p1.aDrugUsagePrescrip = new DGDrugUsagePrescrip();
                    p1.aDrugUsagePrescrip.GetDBbyPar(connStr, p1.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(p1);

                p0 = p1;
            }
            // Close objects
            myReader.Close();
            myConnection.Close();

            return 1;
        }
        /// <summary>
        /// Collects the keys of current rows with the given name and source into aList as boxed
        /// ints, without changing this object. The name is bound as a parameter, and a null name is
        /// searched as the empty string. A miss adds nothing.
        /// </summary>
        public void FindByName(String connStr, String sValue, int iSource, ArrayList aList)
        {
            string sQuery = "SELECT IDX from DrugUsagePrescripGrp where XCurrent = 1" +
                            " AND XSource_IDX=" + iSource.ToString() +
                            " AND Name = @Name";
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(sQuery, myConnection);
            myCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 128)).Value = sValue ?? "";
            myConnection.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
            }

            myReader.Close();
            myConnection.Close();
        }
        /// <summary>
        /// Loads the current rows with the given name and source into this object with no level
        /// limit, so their children load as well. Single quotes in the name are doubled before it
        /// goes into the N'...' literal, so it's becomes N'it''s'.
        /// </summary>
        public void FindByName(String connStr, String sValue, int iSource)
        {
            string sQuery = "SELECT * from DrugUsagePrescripGrp where XCurrent = 1" +
                            " AND XSource_IDX=" + iSource.ToString() +
                            " AND Name = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, sQuery, 0, -1);
        }
        /// <summary>
        /// Returns the last node of the chain, which is this object itself when next is null.
        /// </summary>
        public DGDrugUsagePrescripGrp GetLast()
        {
            for (DGDrugUsagePrescripGrp bp = this; bp != null; bp = bp.next)
            {
                if (bp.next == null) return bp;
            }
            return null;

        }
        /// <summary>
        /// Copies the field values of the chain starting at bp into this chain and returns 0 for a
        /// null bp, 1 otherwise. IDX is not copied, so this object keeps its key and the new nodes
        /// have 0, which EditDB saves as new rows. Child lists are deep-copied through their own
        /// XCopy; when a source node has none, the target keeps any child list it already had.
        /// </summary>
        public int XCopy(DGDrugUsagePrescripGrp bp)
        {
            if (bp == null) return 0;

            int i = 0;

            DGDrugUsagePrescripGrp p0 = null;

            DGDrugUsagePrescripGrp p1 = this;

            DGDrugUsagePrescripGrp p2 = p1;

            for (DGDrugUsagePrescripGrp p = bp; p != null; p = p.next)
            {
                // From the second source node on, a new node is linked behind the previous one.
                // Example: source A→B→C copied into T gives T holding A's values, followed by new
                // nodes holding B's and C's.
                if (i != 0)
                {
                    p1 = new DGDrugUsagePrescripGrp();
                    p0.next = p1;
                }
                i++;
                p1.XSource_IDX = p.XSource_IDX;
                p1.XParent_IDX = p.XParent_IDX;
                p1.XParent_TBL = p.XParent_TBL;
                p1.XParent_OBJ = p.XParent_OBJ;
                p1.XCreateTime = p.XCreateTime;
                p1.XTime = p.XTime;
                p1.XOwner = p.XOwner;
                p1.XReadPrvg = p.XReadPrvg;
                p1.XWritePrvg = p.XWritePrvg;
                p1.XCurrent = p.XCurrent;
                p1.XStatus = p.XStatus;
                p1.GpName = p.GpName;
                p1.PrescripPoint = p.PrescripPoint;
                p1.GpPictureFile = p.GpPictureFile;
                p1.GpVideoFile = p.GpVideoFile;
                if (p.aDrugUsagePrescrip != null)
                {
                    p1.aDrugUsagePrescrip = new DGDrugUsagePrescrip();
                    p1.aDrugUsagePrescrip.XCopy(p.aDrugUsagePrescrip);
                }

                p0 = p1;
            }
            return 1;
        }

        /// <summary>
        /// Renders the chain as indented text: nind spaces per line, nind + 2 for the child list,
        /// and the bookkeeping fields only when iopt is above zero. A node whose IDX is zero or
        /// below yields an empty string, and because next is reached only after that check, the
        /// rest of the chain is not rendered either. Nodes are separated by an extra line break.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string sStr = "";
            if (this.IDX <= 0) return sStr;

            string tStr = "";
            for (int i = 0; i < nind; i++) tStr += " ";
            // Example: nind 2 and IDX 5 give the line "  *IDX: 5".
            sStr += tStr + "*IDX: " + this.IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                sStr += tStr + "XSource_IDX: " + this.XSource_IDX.ToString() + "\r\n";
                sStr += tStr + "XParent_IDX: " + this.XParent_IDX.ToString() + "\r\n";
                sStr += tStr + "XParent_TBL: " + this.XParent_TBL + "\r\n";
                sStr += tStr + "XParent_OBJ: " + this.XParent_OBJ + "\r\n";
                if (this.XCreateTime.HasValue) sStr += tStr + "XCreateTime: " + this.XCreateTime.ToString() + "\r\n";
                if (this.XTime.HasValue) sStr += tStr + "XTime: " + this.XTime.ToString() + "\r\n";
                if (this.XOwner != null) sStr += tStr + "XOwner: " + this.XOwner + "\r\n";
                sStr += tStr + "XReadPrvg: " + this.XReadPrvg.ToString() + "\r\n";
                sStr += tStr + "XWritePrvg: " + this.XWritePrvg.ToString() + "\r\n";
                sStr += tStr + "XCurrent: " + this.XCurrent.ToString() + "\r\n";
                sStr += tStr + "XStatus: " + this.XStatus.ToString() + "\r\n";
            }
            sStr += tStr + "Name: " + this.GpName + "\r\n";
            sStr += tStr + "PrescripPoint: " + this.PrescripPoint + "\r\n";
            sStr += tStr + "PictureFile: " + this.GpPictureFile + "\r\n";
            sStr += tStr + "VideoFile: " + this.GpVideoFile + "\r\n";
            if (this.aDrugUsagePrescrip != null)
            {
                sStr += tStr + "DrugUsagePrescrip:\r\n";
                sStr += this.aDrugUsagePrescrip.ToString(nind + 2, iopt);
            }

            if (this.next != null) sStr += "\r\n" + next.ToString(nind, iopt);

            return sStr;
        }
        /// <summary>
        /// Renders the chain as HTML paragraphs indented with nind non-breaking spaces, with the
        /// key as a link whose href is DGDrugUsagePrescripGrp: followed by the key. The four
        /// content fields are HTML-encoded. Like ToString, output stops at a node whose IDX is zero
        /// or below, and children are indented by two more.
        /// </summary>
        public string ToHTML(int nind)
        {
            string sStr = "";
            if (this.IDX <= 0) return sStr;

            string tStr = "";
            for (int i = 0; i < nind; i++) tStr += "&nbsp;";
            sStr += "<P class=\"MsoNormal\"><span>" + tStr + "<b>*DrugUsagePrescripGrp: </b></span><a href=\"DGDrugUsagePrescripGrp:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            sStr += "<P class=\"MsoNormal\"><span>" + tStr + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(this.GpName) + "</span></P>";
            sStr += "<P class=\"MsoNormal\"><span>" + tStr + "&nbsp;&nbsp;<b>PrescripPoint: </b>" + System.Net.WebUtility.HtmlEncode(this.PrescripPoint) + "</span></P>";
            sStr += "<P class=\"MsoNormal\"><span>" + tStr + "&nbsp;&nbsp;<b>PictureFile: </b>" + System.Net.WebUtility.HtmlEncode(this.GpPictureFile) + "</span></P>";
            sStr += "<P class=\"MsoNormal\"><span>" + tStr + "&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(this.GpVideoFile) + "</span></P>";

            if (this.aDrugUsagePrescrip != null)
            {
                sStr += this.aDrugUsagePrescrip.ToHTML(nind + 2);
            }

            if (this.next != null) sStr += next.ToHTML(nind);

            return sStr;
        }
        /// <summary>
        /// Renders the chain as indented text whose first line per node embeds the key in a tag:
        /// key 5 gives *DrugUsagePrescripGrp:&lt;&lt;5@DGDrugUsagePrescripGrp:5&gt;&gt;. Field
        /// lines are indented two more spaces, the child list two more, and a node whose IDX is
        /// zero or below ends the output there.
        /// </summary>
        public string ToTagString(int nind)
        {
            string sStr = "";
            if (this.IDX <= 0) return sStr;

            string tStr = "";
            for (int i = 0; i < nind; i++) tStr += " ";
            sStr += tStr + "*DrugUsagePrescripGrp:<<" + IDX.ToString() + "@DGDrugUsagePrescripGrp:" + IDX.ToString() + ">>\r\n";
            sStr += tStr + "  Name: " + this.GpName + "\r\n";
            sStr += tStr + "  PrescripPoint: " + this.PrescripPoint + "\r\n";
            sStr += tStr + "  PictureFile: " + this.GpPictureFile + "\r\n";
            sStr += tStr + "  VideoFile: " + this.GpVideoFile + "\r\n";

            if (this.aDrugUsagePrescrip != null)
            {
                sStr += this.aDrugUsagePrescrip.ToTagString(nind + 2);
            }

            if (this.next != null) sStr += next.ToTagString(nind);

            return sStr;
        }
    }
}
