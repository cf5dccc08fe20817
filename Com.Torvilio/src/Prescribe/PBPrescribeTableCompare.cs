/*
 * Maps rows of the PrescribeTableCompare table to objects that double as nodes of a singly linked
 * list through next: list reads put the first row into the calling instance and chain a new
 * instance for each further row. The save and delete methods walk that chain from the calling
 * node. Each call opens its own SqlConnection and runs a stored procedure, and the key that comes
 * back is written onto the node. On save, the head's XParent_IDX is stamped onto every node. The
 * text renderers (ToXML, ToString, ToHTML, ToTagString) recurse along next, and parent lookups go
 * through XParent_IDX to a PBPrescribePrescrip record.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;

namespace Com.Torvilio.Prescribe
{
    /// <summary>
    /// Because next and aParent are ordinary fields, serializing one node with the runtime
    /// serializer also carries the rest of its chain and any loaded parent object.
    /// </summary>
    [Serializable]
    public class PBPrescribeTableCompare
    {
        /// <summary>
        /// Database key of the row. Zero or a negative value means the node has no stored row: the
        /// renderers print nothing from such a node on, DeleteDB stops there, and EditDB inserts
        /// instead of updating.
        /// </summary>
        public int IDX;
         public int XSource_IDX;
        /// <summary>
        /// Key of the owning PBPrescribePrescrip row. GetParentData and GetParentStr act only when
        /// it is above zero, and AddDB and EditDB overwrite every node's value with the head's
        /// before writing.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// When empty, AddDB and EditDB replace this and XParent_OBJ with fixed defaults and write
        /// those defaults back onto the node.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Null times are sent as DBNull on save and are left out of the XML and ToString output.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        public int XCurrent;
        /// <summary>
        /// Header-only reads store the database status plus RecordStatusEnum.HeaderOnly here, so a
        /// status read that way differs from the raw column value.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// The six Co fields map to the DrugName, Component, Functionality, MainCure, Cause and
        /// Note columns, at reader ordinals 12 to 17. On save DrugName is declared with size 64 and
        /// the others with 512.
        /// </summary>
        public string CoDrugName;
        public string CoComponent;
        public string CoFunctionality;
        public string CoMainCure;
        public string CoCause;
        public string CoNote;
        /// <summary>
        /// Link to the following node. A null value ends the chain, and every walker in the class
        /// stops there.
        /// </summary>
        public PBPrescribeTableCompare next;
        /// <summary>
        /// For each node in the chain, calls RemoveLink and then SetLink on five text fields,
        /// always in that order per field, passing aList to SetLink. CoDrugName is not passed to
        /// either helper.
        /// </summary>
        public void ResetLink(List<Com.Torvilio.XHelper.SubjectXX> aList)
        {
            for (PBPrescribeTableCompare cf = this; cf != null; cf = cf.next)
            {
                Com.Torvilio.XHelper.Helper.RemoveLink(ref cf.CoComponent);
                Com.Torvilio.XHelper.Helper.SetLink(ref cf.CoComponent, aList);
                Com.Torvilio.XHelper.Helper.RemoveLink(ref cf.CoFunctionality);
                Com.Torvilio.XHelper.Helper.SetLink(ref cf.CoFunctionality, aList);
                Com.Torvilio.XHelper.Helper.RemoveLink(ref cf.CoMainCure);
                Com.Torvilio.XHelper.Helper.SetLink(ref cf.CoMainCure, aList);
                Com.Torvilio.XHelper.Helper.RemoveLink(ref cf.CoCause);
                Com.Torvilio.XHelper.Helper.SetLink(ref cf.CoCause, aList);
                Com.Torvilio.XHelper.Helper.RemoveLink(ref cf.CoNote);
                Com.Torvilio.XHelper.Helper.SetLink(ref cf.CoNote, aList);
            }
        }
        /// <summary>
        /// Stays null until GetParentData runs with a positive XParent_IDX. GetParentStr declares a
        /// local of the same name and does not touch this field.
        /// </summary>
        public PBPrescribePrescrip aParent = null;

        /// <summary>
        /// Stamps both times with the current local time and takes owner, privileges, current flag
        /// and Actived status from MDGlobal. Reader methods build later nodes with this
        /// constructor, so a NULL column leaves these defaults in place rather than zero or null.
        /// </summary>
        public PBPrescribeTableCompare()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Applies the same stamps as the constructor to an existing instance. IDX, the parent
        /// fields, the content fields and next are left as they are.
        /// </summary>
        public void Init()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }


        /// <summary>
        /// Creates a new parent object and loads it by XParent_IDX, passing cLevel and maxLevel
        /// through. When the key is zero or below, aParent keeps whatever it held before.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new PBPrescribePrescrip();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }

        /// <summary>
        /// Returns an empty string for a non-positive parent key. Otherwise it asks a temporary
        /// PBPrescribePrescrip for the display text, without loading the parent into aParent.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0) return "";
            PBPrescribePrescrip aParent = new PBPrescribePrescrip();
            return aParent.GetDisplayStr(connStr, XParent_IDX);
        }
        /// <summary>
        /// iOne of 0 appends the following nodes, and any other value renders only this node. sTag
        /// wraps the output once, because the recursive call passes an empty tag. iHead above zero
        /// adds the bookkeeping attributes. For example, sTag "L" with two nodes gives "&lt;L&gt;
        /// &lt;PBPrescribeTableCompare&gt; &lt;PBPrescribeTableComparetop IDX='5'
        /// .../&gt;&lt;/PBPrescribeTableCompare&gt;  &lt;PBPrescribeTableCompare&gt; ...
        /// &lt;/PBPrescribeTableCompare&gt; &lt;/L&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string aX = "";
            if (sTag != "" && sTag != null) { aX = aX + "<" + sTag + "> "; }

            aX = aX + "<PBPrescribeTableCompare> ";
            aX = aX + "<PBPrescribeTableComparetop ";
            aX = aX + "IDX='" + this.IDX.ToString() + "' ";
            if (iHead > 0)
            {
                aX = aX + "XSource_IDX='" + this.XSource_IDX.ToString() + "' ";
                aX = aX + "XParent_IDX='" + this.XParent_IDX.ToString() + "' ";
                aX = aX + "XParent_TBL='" + this.XParent_TBL + "' ";
                aX = aX + "XParent_OBJ='" + this.XParent_OBJ + "' ";
                // Concatenating a nullable DateTime uses the current culture's default date
                // format, so the attribute text depends on the machine's culture settings.
                if (XCreateTime != null) aX = aX + "XCreateTime='" + XCreateTime + "' ";
                if (XTime != null) aX = aX + "XTime='" + XTime + "' ";
                if (XOwner != null) aX = aX + "XOwner='" + this.XOwner + "' ";
                aX = aX + "XReadPrvg='" + this.XReadPrvg.ToString() + "' ";
                aX = aX + "XWritePrvg='" + this.XWritePrvg.ToString() + "' ";
                aX = aX + "XCurrent='" + this.XCurrent.ToString() + "' ";
                aX = aX + "XStatus='" + this.XStatus.ToString() + "' ";
            }
            // A null content field drops its attribute entirely, while an empty string still
            // yields Name=''. Escape turns quotes, ampersands and angle brackets into entities, so
            // the single-quoted attribute value stays well formed.
            if (this.CoDrugName != null) aX = aX + "DrugName='" + System.Security.SecurityElement.Escape(this.CoDrugName) + "' ";
            if (this.CoComponent != null) aX = aX + "Component='" + System.Security.SecurityElement.Escape(this.CoComponent) + "' ";
            if (this.CoFunctionality != null) aX = aX + "Functionality='" + System.Security.SecurityElement.Escape(this.CoFunctionality) + "' ";
            if (this.CoMainCure != null) aX = aX + "MainCure='" + System.Security.SecurityElement.Escape(this.CoMainCure) + "' ";
            if (this.CoCause != null) aX = aX + "Cause='" + System.Security.SecurityElement.Escape(this.CoCause) + "' ";
            if (this.CoNote != null) aX = aX + "Note='" + System.Security.SecurityElement.Escape(this.CoNote) + "' ";
            aX = aX + "/>";
            aX = aX + "</PBPrescribeTableCompare> ";

            // Recursion runs once per following node, so chain length sets the call depth.
            if (iOne == 0 && next != null) aX = aX + " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null) { aX = aX + "</" + sTag + "> "; }

            return aX;
        }



        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int childValue = 0;
            int returnV = 0;
            string cmdName = "";
            PBPrescribeTableCompare Cv = this;
            // The head's parent key is read once before the loop, so a chain gathered from several
            // parents is saved under the head's parent.
            int XParent_IDXs = this.XParent_IDX;
            for (; Cv != null; Cv = Cv.next)
            {
                Cv.XParent_IDX = XParent_IDXs;
                // Each node gets a fresh connection that is opened and closed around its own
                // command. If a node throws, the loop ends, and the earlier nodes are already
                // inserted with their IDX set.
                System.Data.SqlClient.SqlConnection cn = new SqlConnection(connStr);
                System.Data.SqlClient.SqlCommand cmd;
                cmd = new System.Data.SqlClient.SqlCommand("PrescribeTableCompareAdd", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // The procedure's integer return status comes back through this parameter and
                // becomes the node's new key after ExecuteNonQuery.
                SqlParameter rValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                rValue.Direction = System.Data.ParameterDirection.ReturnValue;
                cmd.Parameters.Add(rValue);
                // These two defaults are assigned before the parameters are built, so the DBNull
                // branches below never run for the parent table and object.
                if (string.IsNullOrEmpty(Cv.XParent_TBL)) Cv.XParent_TBL = "PrescribePrescrip";
                if (string.IsNullOrEmpty(Cv.XParent_OBJ)) Cv.XParent_OBJ = "PBPrescribePrescrip";
                SqlParameter myC_XSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                myC_XSource_IDX.Value = Cv.XSource_IDX;
                cmd.Parameters.Add(myC_XSource_IDX);
                SqlParameter myC_XParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                myC_XParent_IDX.Value = Cv.XParent_IDX;
                cmd.Parameters.Add(myC_XParent_IDX);
                SqlParameter myC_XParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (Cv.XParent_TBL == null) myC_XParent_TBL.Value = DBNull.Value; else myC_XParent_TBL.Value = Cv.XParent_TBL;
                cmd.Parameters.Add(myC_XParent_TBL);
                SqlParameter myC_XParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (Cv.XParent_OBJ == null) myC_XParent_OBJ.Value = DBNull.Value; else myC_XParent_OBJ.Value = Cv.XParent_OBJ;
                cmd.Parameters.Add(myC_XParent_OBJ);
                SqlParameter myC_XCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (Cv.XCreateTime == null) myC_XCreateTime.Value = DBNull.Value; else myC_XCreateTime.Value = Cv.XCreateTime;
                cmd.Parameters.Add(myC_XCreateTime);
                SqlParameter myC_XTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (Cv.XTime == null) myC_XTime.Value = DBNull.Value; else myC_XTime.Value = Cv.XTime;
                cmd.Parameters.Add(myC_XTime);
                SqlParameter myC_XOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (Cv.XOwner == null) myC_XOwner.Value = DBNull.Value; else myC_XOwner.Value = Cv.XOwner;
                cmd.Parameters.Add(myC_XOwner);
                SqlParameter myC_XReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                myC_XReadPrvg.Value = Cv.XReadPrvg;
                cmd.Parameters.Add(myC_XReadPrvg);
                SqlParameter myC_XWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                myC_XWritePrvg.Value = Cv.XWritePrvg;
                cmd.Parameters.Add(myC_XWritePrvg);
                SqlParameter myC_XCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                myC_XCurrent.Value = Cv.XCurrent;
                cmd.Parameters.Add(myC_XCurrent);
                SqlParameter myC_XStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                myC_XStatus.Value = Cv.XStatus;
                cmd.Parameters.Add(myC_XStatus);
                SqlParameter myC_CoDrugName = new SqlParameter("@DrugName", System.Data.SqlDbType.NVarChar, 64);
                if (Cv.CoDrugName == null) myC_CoDrugName.Value = DBNull.Value; else myC_CoDrugName.Value = Cv.CoDrugName;
                cmd.Parameters.Add(myC_CoDrugName);
                SqlParameter myC_CoComponent = new SqlParameter("@Component", System.Data.SqlDbType.NVarChar, 512);
                if (Cv.CoComponent == null) myC_CoComponent.Value = DBNull.Value; else myC_CoComponent.Value = Cv.CoComponent;
                cmd.Parameters.Add(myC_CoComponent);
                SqlParameter myC_CoFunctionality = new SqlParameter("@Functionality", System.Data.SqlDbType.NVarChar, 512);
                if (Cv.CoFunctionality == null) myC_CoFunctionality.Value = DBNull.Value; else myC_CoFunctionality.Value = Cv.CoFunctionality;
                cmd.Parameters.Add(myC_CoFunctionality);
                SqlParameter myC_CoMainCure = new SqlParameter("@MainCure", System.Data.SqlDbType.NVarChar, 512);
                if (Cv.CoMainCure == null) myC_CoMainCure.Value = DBNull.Value; else myC_CoMainCure.Value = Cv.CoMainCure;
                cmd.Parameters.Add(myC_CoMainCure);
                SqlParameter myC_CoCause = new SqlParameter("@Cause", System.Data.SqlDbType.NVarChar, 512);
                if (Cv.CoCause == null) myC_CoCause.Value = DBNull.Value; else myC_CoCause.Value = Cv.CoCause;
                cmd.Parameters.Add(myC_CoCause);
                SqlParameter myC_CoNote = new SqlParameter("@Note", System.Data.SqlDbType.NVarChar, 512);
                if (Cv.CoNote == null) myC_CoNote.Value = DBNull.Value; else myC_CoNote.Value = Cv.CoNote;
                cmd.Parameters.Add(myC_CoNote);
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();
                returnV = (int)(rValue.Value);
                Cv.IDX = returnV;

                if (fChild)
                {
                }
                // childValue keeps the first positive key seen. A zero or negative return from an
                // early node lets a later node's key replace it.
                if (childValue <= 0) childValue = returnV;
            }
            return childValue;
        }


        /// <summary>
        /// Works on the row given by iIDX, not on this chain, and changes no field of this
        /// instance. A non-positive id returns 0 without touching the database. Otherwise it
        /// returns the copy procedure's return value.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
            System.Data.SqlClient.SqlConnection cn = new SqlConnection(connStr);
            System.Data.SqlClient.SqlCommand cmd = new SqlCommand(
                    "PrescribeTableCompareCopy", cn);
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter rValue = new SqlParameter("RETURN_VALUE",
                System.Data.SqlDbType.Int, 4);
            rValue.Direction = System.Data.ParameterDirection.ReturnValue;
            cmd.Parameters.Add(rValue);
            SqlParameter myC_IDX = new SqlParameter("@IDX",
                System.Data.SqlDbType.Int, 4);
            myC_IDX.Value = iIDX;
            cmd.Parameters.Add(myC_IDX);
            SqlParameter myC_XCurrent = new SqlParameter("@XCurrent",
                System.Data.SqlDbType.Int, 4);
            myC_XCurrent.Value = iCurrent;
            cmd.Parameters.Add(myC_XCurrent);
            SqlParameter myC_XStatus = new SqlParameter("@XStatus",
                System.Data.SqlDbType.Int, 4);
            myC_XStatus.Value = iStatus;
            cmd.Parameters.Add(myC_XStatus);

            cn.Open();
            cmd.ExecuteNonQuery();
            int iV = (int)(rValue.Value);
            cn.Close();
            return iV;
        }

        /// <summary>
        /// Looks for a current row under parent iParent whose DrugName and MainCure equal the given
        /// text. The name has its single quotes doubled and a null name is searched as '', which
        /// never matches a NULL column. The result goes into a temporary instance whose IDX stays 0
        /// when nothing matches. When several rows match, the first row read wins.
        /// </summary>
        public int FindByName(string connStr, string sName, string sContent, int iParent)
        {
            string myQuery = "SELECT * from [PrescribeTableCompare] where XCurrent = 1 AND XParent_IDX=" +
                    iParent.ToString() + " AND DrugName = N'" + (sName ?? "").Replace("'", "''") +
                    "' AND MainCure = N'" + XHelper.Helper.MakeGoodSqlValue(sContent) + "'";
            PBPrescribeTableCompare aNew = new PBPrescribeTableCompare();
            aNew.GetDBbySql(connStr, myQuery, 0, -1);
            return aNew.IDX;
        }


        /// <summary>
        /// Saves each node as an update or an insert. With fCheckName set, the node's IDX is first
        /// replaced by the FindByName result, so a matching row is edited and no match turns the
        /// node into an insert, even if it had a key. The return value of whichever procedure ran
        /// becomes the node's IDX, and the first positive one is returned.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            PBPrescribeTableCompare Cv = this;
            int childValue = 0;
            int returnValue = 0;
            string cmdName = "";
            int XParent_IDXs = this.XParent_IDX;
            for (; Cv != null; Cv = Cv.next)
            {
                Cv.XParent_IDX = XParent_IDXs;
                // The lookup runs on its own connection before this node's command is built, and
                // it uses the head's parent key stamped on the line above.
                if (fCheckName) Cv.IDX = FindByName(connStr, Cv.CoDrugName, Cv.CoMainCure,
                    Cv.XParent_IDX);
                System.Data.SqlClient.SqlConnection cn = new SqlConnection(connStr);
                System.Data.SqlClient.SqlCommand cmd;
                cmdName = "PrescribeTableCompareAdd";
                // The choice is made per node, so one call can mix inserts and edits along the
                // chain.
                if (Cv.IDX > 0) cmdName = "PrescribeTableCompareEdit";
                cmd = new System.Data.SqlClient.SqlCommand(cmdName, cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter rValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                rValue.Direction = System.Data.ParameterDirection.ReturnValue;
                cmd.Parameters.Add(rValue);
                if (string.IsNullOrEmpty(Cv.XParent_TBL)) Cv.XParent_TBL = "PrescribePrescrip";
                if (string.IsNullOrEmpty(Cv.XParent_OBJ)) Cv.XParent_OBJ = "PBPrescribePrescrip";
                SqlParameter myC_XSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                myC_XSource_IDX.Value = Cv.XSource_IDX;
                cmd.Parameters.Add(myC_XSource_IDX);
                SqlParameter myC_XParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                myC_XParent_IDX.Value = Cv.XParent_IDX;
                cmd.Parameters.Add(myC_XParent_IDX);
                SqlParameter myC_XParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (Cv.XParent_TBL == null) myC_XParent_TBL.Value = DBNull.Value; else myC_XParent_TBL.Value = Cv.XParent_TBL;
                cmd.Parameters.Add(myC_XParent_TBL);
                SqlParameter myC_XParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (Cv.XParent_OBJ == null) myC_XParent_OBJ.Value = DBNull.Value; else myC_XParent_OBJ.Value = Cv.XParent_OBJ;
                cmd.Parameters.Add(myC_XParent_OBJ);
                SqlParameter myC_XCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (Cv.XCreateTime == null) myC_XCreateTime.Value = DBNull.Value; else myC_XCreateTime.Value = Cv.XCreateTime;
                cmd.Parameters.Add(myC_XCreateTime);
                SqlParameter myC_XTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (Cv.XTime == null) myC_XTime.Value = DBNull.Value; else myC_XTime.Value = Cv.XTime;
                cmd.Parameters.Add(myC_XTime);

                SqlParameter myC_XOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (Cv.XOwner == null) myC_XOwner.Value = DBNull.Value; else myC_XOwner.Value = Cv.XOwner;
                cmd.Parameters.Add(myC_XOwner);
                SqlParameter myC_XReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                myC_XReadPrvg.Value = Cv.XReadPrvg;
                cmd.Parameters.Add(myC_XReadPrvg);
                SqlParameter myC_XWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                myC_XWritePrvg.Value = Cv.XWritePrvg;
                cmd.Parameters.Add(myC_XWritePrvg);
                SqlParameter myC_XCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                myC_XCurrent.Value = Cv.XCurrent;
                cmd.Parameters.Add(myC_XCurrent);
                SqlParameter myC_XStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                myC_XStatus.Value = Cv.XStatus;
                cmd.Parameters.Add(myC_XStatus);
                SqlParameter myC_CoDrugName = new SqlParameter("@DrugName", System.Data.SqlDbType.NVarChar, 64);
                if (Cv.CoDrugName == null) myC_CoDrugName.Value = DBNull.Value; else myC_CoDrugName.Value = Cv.CoDrugName;
                cmd.Parameters.Add(myC_CoDrugName);
                SqlParameter myC_CoComponent = new SqlParameter("@Component", System.Data.SqlDbType.NVarChar, 512);
                if (Cv.CoComponent == null) myC_CoComponent.Value = DBNull.Value; else myC_CoComponent.Value = Cv.CoComponent;
                cmd.Parameters.Add(myC_CoComponent);
                SqlParameter myC_CoFunctionality = new SqlParameter("@Functionality", System.Data.SqlDbType.NVarChar, 512);
                if (Cv.CoFunctionality == null) myC_CoFunctionality.Value = DBNull.Value; else myC_CoFunctionality.Value = Cv.CoFunctionality;
                cmd.Parameters.Add(myC_CoFunctionality);
                SqlParameter myC_CoMainCure = new SqlParameter("@MainCure", System.Data.SqlDbType.NVarChar, 512);
                if (Cv.CoMainCure == null) myC_CoMainCure.Value = DBNull.Value; else myC_CoMainCure.Value = Cv.CoMainCure;
                cmd.Parameters.Add(myC_CoMainCure);
                SqlParameter myC_CoCause = new SqlParameter("@Cause", System.Data.SqlDbType.NVarChar, 512);
                if (Cv.CoCause == null) myC_CoCause.Value = DBNull.Value; else myC_CoCause.Value = Cv.CoCause;
                cmd.Parameters.Add(myC_CoCause);
                SqlParameter myC_CoNote = new SqlParameter("@Note", System.Data.SqlDbType.NVarChar, 512);
                if (Cv.CoNote == null) myC_CoNote.Value = DBNull.Value; else myC_CoNote.Value = Cv.CoNote;
                cmd.Parameters.Add(myC_CoNote);
                // Only the edit procedure receives @IDX. The add procedure gets the same parameter
                // list without it.
                if (Cv.IDX > 0)
                {
                    SqlParameter myC_IDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                    myC_IDX.Value = Cv.IDX;
                    cmd.Parameters.Add(myC_IDX);
                }
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();
                returnValue = (int)(rValue.Value);
                if (fChild)
                {
                }
                if (childValue <= 0) childValue = returnValue;
                // The key is overwritten even on an edit, so the edit procedure's return status
                // becomes the node's IDX.
                Cv.IDX = returnValue;
            }
            // cmdName holds the procedure used for the last node, while CoDrugName is the head's,
            // so a mixed chain logs a single procedure name.
            Console.WriteLine("PBPrescribeTableCompare {0} {1}   => {2}", cmdName, CoDrugName, childValue);
            return childValue;
        }

        /// <summary>
        /// Deletes nodes in chain order by IDX. The first node without a positive key returns 0 at
        /// once: for keys 4, 0 and 7, row 4 is deleted and row 7 is not. Nodes keep their IDX and
        /// links afterwards, and 1 is returned when the whole chain was walked.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (PBPrescribeTableCompare Cv = this; Cv != null; Cv = Cv.next)
            {
                if (fChild)
                {
                }
                if (Cv.IDX <= 0) return 0;
                System.Data.SqlClient.SqlConnection cn = new SqlConnection(connStr);
                System.Data.SqlClient.SqlCommand cmd = new SqlCommand(
                        "PrescribeTableCompareDelete", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter rValue = new SqlParameter("RETURN_VALUE",
                    System.Data.SqlDbType.Int, 4);
                rValue.Direction = System.Data.ParameterDirection.ReturnValue;
                cmd.Parameters.Add(rValue);
                SqlParameter myC_IDX = new SqlParameter("@IDX",
                    System.Data.SqlDbType.Int, 4);
                myC_IDX.Value = Cv.IDX;
                cmd.Parameters.Add(myC_IDX);


                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();
            }
            return 1;
        }

        /// <summary>
        /// Starts with the id text and appends " : " plus each non-null column among the five, in
        /// column order. An id of 12 with only DrugName "X" and Cause "Y" set gives "12 : X : Y". A
        /// missing or non-current row yields "12". The columns are read with GetString, so they
        /// must be string typed.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string sR = iID.ToString() ?? "";
            string myQuery = "SELECT DrugName,Component,Functionality,MainCure,Cause FROM PrescribeTableCompare WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, cn);
            cn.Open();
            SqlDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                if (!dr.IsDBNull(0)) sR = sR + " : " + dr.GetString(0);
                if (!dr.IsDBNull(1)) sR = sR + " : " + dr.GetString(1);
                if (!dr.IsDBNull(2)) sR = sR + " : " + dr.GetString(2);
                if (!dr.IsDBNull(3)) sR = sR + " : " + dr.GetString(3);
                if (!dr.IsDBNull(4)) sR = sR + " : " + dr.GetString(4);
            }
            dr.Close();
            cn.Close();
            return sR;
        }

        /// <summary>
        /// No XCurrent filter is applied, so superseded rows load too. The return value is always
        /// 1. When the row is absent the instance is left unchanged, so callers check IDX instead.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            // SELECT * relies on the table's physical column order matching ordinals 0 to 17 in
            // GetDBbySql.
            string myQuery = "SELECT * FROM PrescribeTableCompare WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads the requested row plus every other row sharing its XParent_IDX, with no XCurrent
        /// filter. The query has no ORDER BY, so which row ends up in this instance is not fixed by
        /// the SQL itself.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM PrescribeTableCompare WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM PrescribeTableCompare WHERE XPARENT_IDX IN " +
                    " (SELECT XPARENT_IDX FROM PrescribeTableCompare WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads all current rows under one parent, chained in the order the server returns them.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from PrescribeTableCompare where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Fills this instance from the first row and appends a new node for each later row. It
        /// never clears this.next: with zero rows nothing changes, and with one row any earlier
        /// chain stays attached after this node. A NULL column leaves this instance's old value, or
        /// the constructor default on new nodes.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery,
            int cLevel, int maxLevel)
        {
            PBPrescribeTableCompare aCur;
            PBPrescribeTableCompare aLast = null;
            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, cn);
            cn.Open();
            SqlDataReader dr = cmd.ExecuteReader();
            int ntabs = 0;
            while (dr.Read())
            {
                // ntabs counts rows read, so only the first row is written into the existing
                // instance.
                if (ntabs == 0) { aCur = this; }
                else { aCur = new PBPrescribeTableCompare(); }
                ntabs++;
                // Linking happens before the fields are filled, and every row after the first
                // hangs off the node built just before it.
                if (aLast != null) aLast.next = aCur;
                if (!dr.IsDBNull(0)) aCur.IDX = dr.GetInt32(0);
                if (!dr.IsDBNull(1)) aCur.XSource_IDX = dr.GetInt32(1);
                if (!dr.IsDBNull(2)) aCur.XParent_IDX = dr.GetInt32(2);
                if (!dr.IsDBNull(3)) aCur.XParent_TBL = dr.GetString(3);
                if (!dr.IsDBNull(4)) aCur.XParent_OBJ = dr.GetString(4);
                if (!dr.IsDBNull(5)) aCur.XCreateTime = dr.GetDateTime(5);
                if (!dr.IsDBNull(6)) aCur.XTime = dr.GetDateTime(6);
                if (!dr.IsDBNull(7)) aCur.XOwner = dr.GetString(7);
                if (!dr.IsDBNull(8)) aCur.XReadPrvg = dr.GetInt32(8);
                if (!dr.IsDBNull(9)) aCur.XWritePrvg = dr.GetInt32(9);
                if (!dr.IsDBNull(10)) aCur.XCurrent = dr.GetInt32(10);
                if (!dr.IsDBNull(11)) aCur.XStatus = dr.GetInt32(11);
                if (!dr.IsDBNull(12)) aCur.CoDrugName = dr.GetString(12);
                if (!dr.IsDBNull(13)) aCur.CoComponent = dr.GetString(13);
                if (!dr.IsDBNull(14)) aCur.CoFunctionality = dr.GetString(14);
                if (!dr.IsDBNull(15)) aCur.CoMainCure = dr.GetString(15);
                if (!dr.IsDBNull(16)) aCur.CoCause = dr.GetString(16);
                if (!dr.IsDBNull(17)) aCur.CoNote = dr.GetString(17);
                aLast = aCur;
            }
            dr.Close();
            cn.Close();
            return 1;
        }

        /// <summary>
        /// Lists the twelve header columns in the same order as ordinals 0 to 11 in GetDBHeadbySql,
        /// for callers that compose their own queries.
        /// </summary>
        public string GetDBHeadFields()
        {
            return ("PrescribeTableCompare.IDX,PrescribeTableCompare.XSource_IDX,PrescribeTableCompare.XParent_IDX,PrescribeTableCompare.XParent_TBL,PrescribeTableCompare.XParent_OBJ,PrescribeTableCompare.XCreateTime,PrescribeTableCompare.XTime,PrescribeTableCompare.XOwner,PrescribeTableCompare.XReadPrvg,PrescribeTableCompare.XWritePrvg,PrescribeTableCompare.XCurrent,PrescribeTableCompare.XStatus");
        }

        /// <summary>
        /// Reads only the header columns for one id, with no XCurrent filter. Content fields are
        /// not read.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT PrescribeTableCompare.IDX,PrescribeTableCompare.XSource_IDX,PrescribeTableCompare.XParent_IDX,PrescribeTableCompare.XParent_TBL,PrescribeTableCompare.XParent_OBJ,PrescribeTableCompare.XCreateTime,PrescribeTableCompare.XTime,PrescribeTableCompare.XOwner,PrescribeTableCompare.XReadPrvg,PrescribeTableCompare.XWritePrvg,PrescribeTableCompare.XCurrent,PrescribeTableCompare.XStatus FROM PrescribeTableCompare WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT PrescribeTableCompare.IDX,PrescribeTableCompare.XSource_IDX,PrescribeTableCompare.XParent_IDX,PrescribeTableCompare.XParent_TBL,PrescribeTableCompare.XParent_OBJ,PrescribeTableCompare.XCreateTime,PrescribeTableCompare.XTime,PrescribeTableCompare.XOwner,PrescribeTableCompare.XReadPrvg,PrescribeTableCompare.XWritePrvg,PrescribeTableCompare.XCurrent,PrescribeTableCompare.XStatus from PrescribeTableCompare where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// sFilter is pasted right after the table name, so it must carry its own WHERE clause,
        /// because the XCurrent test is joined with AND. "WHERE XParent_IDX = 3" becomes "... from
        /// PrescribeTableCompare WHERE XParent_IDX = 3 AND PrescribeTableCompare.XCurrent = 1". A
        /// null or empty filter gets a WHERE with only the XCurrent test.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter,
            int cLevel, int maxLevel)
        {
            string myQuery = "SELECT PrescribeTableCompare.IDX,PrescribeTableCompare.XSource_IDX,PrescribeTableCompare.XParent_IDX,PrescribeTableCompare.XParent_TBL,PrescribeTableCompare.XParent_OBJ,PrescribeTableCompare.XCreateTime,PrescribeTableCompare.XTime,PrescribeTableCompare.XOwner,PrescribeTableCompare.XReadPrvg,PrescribeTableCompare.XWritePrvg,PrescribeTableCompare.XCurrent,PrescribeTableCompare.XStatus from PrescribeTableCompare ";
            if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND PrescribeTableCompare.XCurrent = 1";
            else myQuery += " WHERE PrescribeTableCompare.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Adds DISTINCT and a TOP limit ahead of the column list. IsDistinct true with nMax 20
        /// gives "SELECT  DISTINCT TOP 20  PrescribeTableCompare.IDX,...", and nMax of zero or less
        /// means no limit. The filter rules match GetDBHeadbyFilter.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter,
            bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString();
            myQuery += " PrescribeTableCompare.IDX,PrescribeTableCompare.XSource_IDX,PrescribeTableCompare.XParent_IDX,PrescribeTableCompare.XParent_TBL,PrescribeTableCompare.XParent_OBJ,PrescribeTableCompare.XCreateTime,PrescribeTableCompare.XTime,PrescribeTableCompare.XOwner,PrescribeTableCompare.XReadPrvg,PrescribeTableCompare.XWritePrvg,PrescribeTableCompare.XCurrent,PrescribeTableCompare.XStatus from PrescribeTableCompare ";
            if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND PrescribeTableCompare.XCurrent = 1";
            else myQuery += " WHERE PrescribeTableCompare.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Replaces every $HEADFIELDS marker in the caller's query with the header column list, so
        /// "SELECT $HEADFIELDS FROM PrescribeTableCompare WHERE IDX = 9" reads one header. A null
        /// sQuery throws on Replace.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery,
            int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", "PrescribeTableCompare.IDX,PrescribeTableCompare.XSource_IDX,PrescribeTableCompare.XParent_IDX,PrescribeTableCompare.XParent_TBL,PrescribeTableCompare.XParent_OBJ,PrescribeTableCompare.XCreateTime,PrescribeTableCompare.XTime,PrescribeTableCompare.XOwner,PrescribeTableCompare.XReadPrvg,PrescribeTableCompare.XWritePrvg,PrescribeTableCompare.XCurrent,PrescribeTableCompare.XStatus");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Works like GetDBbySql, but reads only ordinals 0 to 11. Content fields keep their
        /// previous values on this instance and stay null on new nodes. The query must return at
        /// least twelve columns in header order.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery,
            int cLevel, int maxLevel)
        {
            PBPrescribeTableCompare aCur;
            PBPrescribeTableCompare aLast = null;
            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, cn);
            cn.Open();
            SqlDataReader dr = cmd.ExecuteReader();
            int ntabs = 0;
            while (dr.Read())
            {
                if (ntabs == 0) { aCur = this; }
                else { aCur = new PBPrescribeTableCompare(); }
                ntabs++;
                if (aLast != null) aLast.next = aCur;
                if (!dr.IsDBNull(0)) aCur.IDX = dr.GetInt32(0);
                if (!dr.IsDBNull(1)) aCur.XSource_IDX = dr.GetInt32(1);
                if (!dr.IsDBNull(2)) aCur.XParent_IDX = dr.GetInt32(2);
                if (!dr.IsDBNull(3)) aCur.XParent_TBL = dr.GetString(3);
                if (!dr.IsDBNull(4)) aCur.XParent_OBJ = dr.GetString(4);
                if (!dr.IsDBNull(5)) aCur.XCreateTime = dr.GetDateTime(5);
                if (!dr.IsDBNull(6)) aCur.XTime = dr.GetDateTime(6);
                if (!dr.IsDBNull(7)) aCur.XOwner = dr.GetString(7);
                if (!dr.IsDBNull(8)) aCur.XReadPrvg = dr.GetInt32(8);
                if (!dr.IsDBNull(9)) aCur.XWritePrvg = dr.GetInt32(9);
                if (!dr.IsDBNull(10)) aCur.XCurrent = dr.GetInt32(10);
                // The HeaderOnly offset is added only when the status column is not NULL. A NULL
                // status leaves the earlier or constructor value without the offset.
                if (!dr.IsDBNull(11)) aCur.XStatus = dr.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                aLast = aCur;
            }
            dr.Close();
            cn.Close();
            return 1;
        }

        /// <summary>
        /// Same as the header reader above, but also appends each node to aList in row order,
        /// starting with this instance. The list and the chain therefore share the same objects,
        /// and aList is touched only when at least one row comes back.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList,
            int cLevel, int maxLevel)
        {
            PBPrescribeTableCompare aCur;
            PBPrescribeTableCompare aLast = null;
            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, cn);
            cn.Open();
            SqlDataReader dr = cmd.ExecuteReader();
            int ntabs = 0;
            while (dr.Read())
            {
                if (ntabs == 0) { aCur = this; }
                else { aCur = new PBPrescribeTableCompare(); }
                ntabs++;
                if (aLast != null) aLast.next = aCur;
                if (!dr.IsDBNull(0)) aCur.IDX = dr.GetInt32(0);
                if (!dr.IsDBNull(1)) aCur.XSource_IDX = dr.GetInt32(1);
                if (!dr.IsDBNull(2)) aCur.XParent_IDX = dr.GetInt32(2);
                if (!dr.IsDBNull(3)) aCur.XParent_TBL = dr.GetString(3);
                if (!dr.IsDBNull(4)) aCur.XParent_OBJ = dr.GetString(4);
                if (!dr.IsDBNull(5)) aCur.XCreateTime = dr.GetDateTime(5);
                if (!dr.IsDBNull(6)) aCur.XTime = dr.GetDateTime(6);
                if (!dr.IsDBNull(7)) aCur.XOwner = dr.GetString(7);
                if (!dr.IsDBNull(8)) aCur.XReadPrvg = dr.GetInt32(8);
                if (!dr.IsDBNull(9)) aCur.XWritePrvg = dr.GetInt32(9);
                if (!dr.IsDBNull(10)) aCur.XCurrent = dr.GetInt32(10);
                if (!dr.IsDBNull(11)) aCur.XStatus = dr.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                aList.Add(aCur);
                aLast = aCur;
            }
            dr.Close();
            cn.Close();
            return 1;
        }

        /// <summary>
        /// Full-row reader that also appends every node, this instance first, to aList. Rules on
        /// NULL columns and on an existing next are the same as in the list-free overload.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList,
            int cLevel, int maxLevel)
        {
            PBPrescribeTableCompare aCur;
            PBPrescribeTableCompare aLast = null;
            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, cn);
            cn.Open();
            SqlDataReader dr = cmd.ExecuteReader();
            int ntabs = 0;
            while (dr.Read())
            {
                if (ntabs == 0) { aCur = this; }
                else { aCur = new PBPrescribeTableCompare(); }
                ntabs++;
                if (aLast != null) aLast.next = aCur;
                if (!dr.IsDBNull(0)) aCur.IDX = dr.GetInt32(0);
                if (!dr.IsDBNull(1)) aCur.XSource_IDX = dr.GetInt32(1);
                if (!dr.IsDBNull(2)) aCur.XParent_IDX = dr.GetInt32(2);
                if (!dr.IsDBNull(3)) aCur.XParent_TBL = dr.GetString(3);
                if (!dr.IsDBNull(4)) aCur.XParent_OBJ = dr.GetString(4);
                if (!dr.IsDBNull(5)) aCur.XCreateTime = dr.GetDateTime(5);
                if (!dr.IsDBNull(6)) aCur.XTime = dr.GetDateTime(6);
                if (!dr.IsDBNull(7)) aCur.XOwner = dr.GetString(7);
                if (!dr.IsDBNull(8)) aCur.XReadPrvg = dr.GetInt32(8);
                if (!dr.IsDBNull(9)) aCur.XWritePrvg = dr.GetInt32(9);
                if (!dr.IsDBNull(10)) aCur.XCurrent = dr.GetInt32(10);
                if (!dr.IsDBNull(11)) aCur.XStatus = dr.GetInt32(11);
                if (!dr.IsDBNull(12)) aCur.CoDrugName = dr.GetString(12);
                if (!dr.IsDBNull(13)) aCur.CoComponent = dr.GetString(13);
                if (!dr.IsDBNull(14)) aCur.CoFunctionality = dr.GetString(14);
                if (!dr.IsDBNull(15)) aCur.CoMainCure = dr.GetString(15);
                if (!dr.IsDBNull(16)) aCur.CoCause = dr.GetString(16);
                if (!dr.IsDBNull(17)) aCur.CoNote = dr.GetString(17);
                aList.Add(aCur);
                aLast = aCur;
            }
            dr.Close();
            cn.Close();
            return 1;
        }

        /// <summary>
        /// Walks to the tail and returns it. Because the walk starts at this, a one-node chain
        /// returns this.
        /// </summary>
        public PBPrescribeTableCompare GetLast()
        {
            for (PBPrescribeTableCompare aCur = this; aCur != null; aCur = aCur.next)
            {
                if (aCur.next == null) return aCur;
            }
            return null;
        }

        /// <summary>
        /// Copies all fields except IDX from the chain bp into this chain, building new nodes after
        /// the first. This instance keeps its IDX and the new nodes have 0, so a later EditDB
        /// inserts them. With a one-node source, this.next is left as it was. Returns 0 for a null
        /// source and 1 otherwise.
        /// </summary>
        public int XCopy(PBPrescribeTableCompare bp)
        {
            if (bp == null) return 0;
            int i = 0; 
            PBPrescribeTableCompare Pre = null;
            PBPrescribeTableCompare curr = this;
            for (PBPrescribeTableCompare aCurbpx = bp; aCurbpx != null; aCurbpx=aCurbpx.next)
            {
                // The first source node fills this instance. Each later one gets a new node hooked
                // onto the previous, and the copied values then overwrite the constructor's
                // stamps.
                if (i != 0) { curr = new PBPrescribeTableCompare(); Pre.next = curr; }
                i++;
                curr.XSource_IDX = aCurbpx.XSource_IDX;
                curr.XParent_IDX = aCurbpx.XParent_IDX;
                curr.XParent_TBL = aCurbpx.XParent_TBL;
                curr.XParent_OBJ = aCurbpx.XParent_OBJ;
                curr.XCreateTime = aCurbpx.XCreateTime;
                curr.XTime = aCurbpx.XTime;
                curr.XOwner = aCurbpx.XOwner;
                curr.XReadPrvg = aCurbpx.XReadPrvg;
                curr.XWritePrvg = aCurbpx.XWritePrvg;
                curr.XCurrent = aCurbpx.XCurrent;
                curr.XStatus = aCurbpx.XStatus;
                curr.CoDrugName = aCurbpx.CoDrugName;
                curr.CoComponent = aCurbpx.CoComponent;
                curr.CoFunctionality = aCurbpx.CoFunctionality;
                curr.CoMainCure = aCurbpx.CoMainCure;
                curr.CoCause = aCurbpx.CoCause;
                curr.CoNote = aCurbpx.CoNote;
                Pre = curr;
            }
            return 1;
        }

        /// <summary>
        /// Indents every line by nind spaces, and iopt above zero adds the bookkeeping fields. The
        /// IDX check comes before the recursion, so the first node without a positive key hides
        /// itself and every node after it. Nodes are separated by a blank line. With nind 2 the
        /// output begins "  *IDX: 5\r\n  DrugName: ...".
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string aR = "";
            if (IDX <= 0) return aR;
            string spc = "";
            for (int i = 0; i < nind; i++) spc += " ";
            aR = aR + spc + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                aR = aR + spc + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                aR = aR + spc + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                aR = aR + spc + "XParent_TBL: " + XParent_TBL + "\r\n";
                aR = aR + spc + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) aR = aR + spc + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime != null) aR = aR + spc + "XTime: " + XTime + "\r\n";
                if (XOwner != null) aR = aR + spc + "XOwner: " + XOwner + "\r\n";
                aR = aR + spc + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                aR = aR + spc + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                aR = aR + spc + "XCurrent: " + XCurrent.ToString() + "\r\n";
                aR = aR + spc + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            aR = aR + spc + "DrugName: " + CoDrugName + "\r\n";
            aR = aR + spc + "Component: " + CoComponent + "\r\n";
            aR = aR + spc + "Functionality: " + CoFunctionality + "\r\n";
            aR = aR + spc + "MainCure: " + CoMainCure + "\r\n";
            aR = aR + spc + "Cause: " + CoCause + "\r\n";
            aR = aR + spc + "Note: " + CoNote + "\r\n";
            if (next != null) aR = aR + "\r\n" + next.ToString(nind, iopt);
            return aR;
        }

        /// <summary>
        /// Builds HTML paragraphs with &amp;nbsp; indentation and a link whose href is
        /// "PBPrescribeTableCompare:" followed by the key. Content fields are HTML-encoded, and the
        /// same stop at a non-positive IDX applies.
        /// </summary>
        public string ToHTML(int nind)
        {
            string aR = "";
            if (IDX <= 0) return aR;
            string spc = "";
            for (int i = 0; i < nind; i++) spc += "&nbsp;";
            aR = aR + "<P class=\"MsoNormal\"><span>" + spc + "<b>*PrescribeTableCompare: </b></span>" +
                "<a href=\"PBPrescribeTableCompare:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";


            aR = aR + "<P class=\"MsoNormal\"><span>" + spc + "&nbsp;&nbsp;<b>DrugName: </b>" + System.Net.WebUtility.HtmlEncode(CoDrugName) + "</span></P>";
            aR = aR + "<P class=\"MsoNormal\"><span>" + spc + "&nbsp;&nbsp;<b>Component: </b>" + System.Net.WebUtility.HtmlEncode(CoComponent) + "</span></P>";
            aR = aR + "<P class=\"MsoNormal\"><span>" + spc + "&nbsp;&nbsp;<b>Functionality: </b>" + System.Net.WebUtility.HtmlEncode(CoFunctionality) + "</span></P>";
            aR = aR + "<P class=\"MsoNormal\"><span>" + spc + "&nbsp;&nbsp;<b>MainCure: </b>" + System.Net.WebUtility.HtmlEncode(CoMainCure) + "</span></P>";
            aR = aR + "<P class=\"MsoNormal\"><span>" + spc + "&nbsp;&nbsp;<b>Cause: </b>" + System.Net.WebUtility.HtmlEncode(CoCause) + "</span></P>";
            aR = aR + "<P class=\"MsoNormal\"><span>" + spc + "&nbsp;&nbsp;<b>Note: </b>" + System.Net.WebUtility.HtmlEncode(CoNote) + "</span></P>";
            if (next != null) aR += next.ToHTML(nind);
            return aR;
        }

        /// <summary>
        /// Emits a marker of the form
        /// "*PrescribeTableCompare:&lt;&lt;8@PBPrescribeTableCompare:8&gt;&gt;" for IDX 8, then the
        /// content lines indented two more spaces. Unlike ToString there is no blank line between
        /// nodes, and the output stops at the first node without a positive IDX.
        /// </summary>
        public string ToTagString(int nind)
        {
            string aR = "";
            if (IDX <= 0) return aR;
            string spc = "";
            for (int i = 0; i < nind; i++) spc += " ";
            aR = aR + spc + "*PrescribeTableCompare:<<" + IDX.ToString() + "@PBPrescribeTableCompare:" + IDX.ToString() + ">>" + "\r\n";
            aR = aR + spc + "  DrugName: " + CoDrugName + "\r\n";
            aR = aR + spc + "  Component: " + CoComponent + "\r\n";
            aR = aR + spc + "  Functionality: " + CoFunctionality + "\r\n";
            aR = aR + spc + "  MainCure: " + CoMainCure + "\r\n";
            aR = aR + spc + "  Cause: " + CoCause + "\r\n";
            aR = aR + spc + "  Note: " + CoNote + "\r\n";
            if (next != null) aR += next.ToTagString(nind);
            return aR;
        }

    }
}
