/*
 * Maps rows of the DrugReasonPrescription table to a singly linked chain of objects joined by
 * `next`, and the instance a method is called on is the head of that chain. The read methods run a
 * SQL query and fill this instance from the first row, then append a new node for each later row.
 * The write methods walk the chain from this node and call one stored procedure per node, writing
 * the returned key back into IDX. Header reads fill only the first thirteen columns and mark
 * XStatus with HeaderOnly. The XML, text, HTML and tag formatters walk the same chain recursively,
 * and XParent_IDX links each row to a DGDrugReasonChapter record.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Reason
{
    /// <summary>
    /// One instance holds the seventeen stored columns of one row plus the `next` link. A result
    /// set becomes a chain that starts at the instance the read method was called on, and the
    /// following nodes are created during the read.
    /// </summary>
    [Serializable]
    public class DGDrugReasonPrescription
    {
        /// <summary>
        /// Primary key, where 0 means the row has not been stored yet. AddDB and EditDB set it from
        /// the stored procedure's return value. The formatters print nothing for a node whose IDX
        /// is 0 or less, and DeleteDB stops at the first such node.
        /// </summary>
        public int IDX;
        /// <summary>
        /// FindByPrName compares this column with its iSource argument.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Key of the owning DGDrugReasonChapter row. AddDB and EditDB copy the head's value into
        /// every node before saving, so one call stores the whole chain under a single parent.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// When empty at save time, AddDB and EditDB set this to "DrugReasonChapter" and
        /// XParent_OBJ to "DGDrugReasonChapter" on the node itself, so the default stays in memory
        /// after the call.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Nullable: null is sent to the database as DBNull and is left out of ToXML and ToString
        /// output.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// The lookup queries in this class keep only rows where this column is 1.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Header reads store the database value plus HeaderOnly, so a node loaded that way does
        /// not carry the raw stored status.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// The parameter sizes in AddDB and EditDB are 128 characters for PrName and PrOrigin, 512
        /// for PrComponent, and 1024 for the two file fields.
        /// </summary>
        public string PrName;
        public string PrOrigin;
        public string PrComponent;
        public string PrPictureFile;
        public string PrVideoFile;
        /// <summary>
        /// Next node in the chain; null ends it. The read methods set it on every node except the
        /// last.
        /// </summary>
        public DGDrugReasonPrescription next;

        /// <summary>
        /// For each node from this one onward, calls RemoveLink and then SetLink with aList on
        /// PrOrigin, and then does the same on PrComponent. The strings are passed by ref so the
        /// helper can replace them in place.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
                    for (DGDrugReasonPrescription tp = this; tp != null; tp = tp.next)
                    {
                        Helper.RemoveLink(ref tp.PrOrigin);
                        Helper.SetLink(ref tp.PrOrigin, aList);
                        Helper.RemoveLink(ref tp.PrComponent);
                        Helper.SetLink(ref tp.PrComponent, aList);
                    }
        }
        /// <summary>
        /// Stays null until GetParentData loads it. ToXML and ToString do not include it.
        /// </summary>
        public DGDrugReasonChapter aParent = null;

        /// <summary>
        /// A new node takes its owner and privileges from MDGlobal.MDGVar, gets both timestamps
        /// from the current local time and starts as Actived. IDX 0 marks it as not yet stored.
        /// </summary>
        public DGDrugReasonPrescription()
        {
            this.IDX = 0;
            this.XSource_IDX = 0;
            this.XParent_IDX = 0;
            this.XParent_TBL = null;
            this.XParent_OBJ = null;
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = MDGlobal.MDGVar.CurrentUserID;
            this.XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            this.XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            this.XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            this.XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
            this.PrName = null;
            this.PrOrigin = null;
            this.PrComponent = null;
            this.PrPictureFile = null;
            this.PrVideoFile = null;
            this.next = null;
        }
        /// <summary>
        /// Re-stamps only the audit fields of this node, with the same values the constructor uses.
        /// IDX, the parent fields, the Pr fields and next are left unchanged, and later nodes are
        /// not touched.
        /// </summary>
        public void Init()
        {
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = MDGlobal.MDGVar.CurrentUserID;
            this.XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            this.XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            this.XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            this.XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Runs only when a parent key is set. Each call builds a new chapter object, loads it by
        /// XParent_IDX and passes cLevel and maxLevel on, replacing any earlier aParent.
        /// </summary>
        public void GetParentData(String connStr, int cLevel, int maxLevel)
        {
            if (this.XParent_IDX > 0)
            {
                this.aParent = new DGDrugReasonChapter();
                this.aParent.GetDB(connStr, this.XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Returns an empty string when there is no parent. Otherwise it asks a temporary chapter
        /// object for its display string; nothing is cached in aParent.
        /// </summary>
        public String GetParentStr(String connStr)
        {
            if (this.XParent_IDX > 0)
            {
                DGDrugReasonChapter bp = new DGDrugReasonChapter();
                return bp.GetDisplayStr(connStr, this.XParent_IDX);
            }
            return "";
        }
        /// <summary>
        /// With iOne 0 the output covers this node and every node after it, through the recursive
        /// call; any other iOne gives only this node. sTag wraps the result once, because the
        /// recursive call passes "". For a two-node chain with sTag "L" the output is "&lt;L&gt;
        /// &lt;DGDrugReasonPrescription&gt; ...&lt;/DGDrugReasonPrescription&gt;
        /// &lt;DGDrugReasonPrescription&gt; ...&lt;/DGDrugReasonPrescription&gt; &lt;/L&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string str = "";
            if (sTag != "" && sTag != null)
            {
                str = str + "<" + sTag + "> ";
            }
            str = str + "<DGDrugReasonPrescription> ";
            str = str + "<DGDrugReasonPrescriptiontop ";
            // IDX is always written. The audit attributes after it are added only when iHead is
            // greater than 0.
            str = str + "IDX='" + this.IDX.ToString() + "' ";
            if (iHead > 0)
            {
                str = str + "XSource_IDX='" + this.XSource_IDX.ToString() + "' ";
                str = str + "XParent_IDX='" + this.XParent_IDX.ToString() + "' ";
                str = str + "XParent_TBL='" + this.XParent_TBL + "' ";
                str = str + "XParent_OBJ='" + this.XParent_OBJ + "' ";
                // A set nullable DateTime is written through ToString, so the text follows the
                // current culture's date format.
                if (this.XCreateTime != null) str = str + "XCreateTime='" + this.XCreateTime.ToString() + "' ";
                if (this.XTime != null) str = str + "XTime='" + this.XTime.ToString() + "' ";
                if (this.XOwner != null) str = str + "XOwner='" + this.XOwner + "' ";
                str = str + "XReadPrvg='" + this.XReadPrvg.ToString() + "' ";
                str = str + "XWritePrvg='" + this.XWritePrvg.ToString() + "' ";
                str = str + "XCurrent='" + this.XCurrent.ToString() + "' ";
                str = str + "XStatus='" + this.XStatus.ToString() + "' ";
            }
            // SecurityElement.Escape turns <, >, &, " and ' into entities so the value can sit
            // inside a single-quoted attribute. Null fields are omitted, not written as empty
            // attributes.
            if (this.PrName != null) str = str + "PrName='" + System.Security.SecurityElement.Escape(this.PrName) + "' ";
            if (this.PrOrigin != null) str = str + "PrOrigin='" + System.Security.SecurityElement.Escape(this.PrOrigin) + "' ";
            if (this.PrComponent != null) str = str + "PrComponent='" + System.Security.SecurityElement.Escape(this.PrComponent) + "' ";
            if (this.PrPictureFile != null) str = str + "PrPictureFile='" + System.Security.SecurityElement.Escape(this.PrPictureFile) + "' ";
            if (this.PrVideoFile != null) str = str + "PrVideoFile='" + System.Security.SecurityElement.Escape(this.PrVideoFile) + "' ";
            str = str + "/>";
            str = str + "</DGDrugReasonPrescription> ";
            // The recursion passes the same iOne and iHead on, so every node in the chain gets the
            // same level of detail.
            if (iOne == 0 && this.next != null) str = str + " " + this.next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null)
            {
                str = str + "</" + sTag + "> ";
            }
            return str;
        }

        /// <summary>
        /// Inserts this node and every node after it through the DrugReasonPrescriptionAdd
        /// procedure, opening a separate connection for each node. Each procedure return value
        /// becomes that node's IDX. The method returns the first positive key it sees.
        /// </summary>
        public int AddDB(String connStr, Boolean fChild, Boolean fCheckName)
        {
            int rn = 0;
            int copyRn = 0;
            String cmdStr = "";
            // The head's parent key is captured before the loop because the loop writes it into
            // every node, including later nodes that had a different value.
            int parentIdx = this.XParent_IDX;
            for (DGDrugReasonPrescription tp = this; tp != null; tp = tp.next)
            {
                tp.XParent_IDX = parentIdx;
                SqlConnection tConn;
                tConn = new SqlConnection(connStr);
                SqlCommand tCmd;
                tCmd = new SqlCommand("DrugReasonPrescriptionAdd", tConn);
                tCmd.CommandType = CommandType.StoredProcedure;
                // A ReturnValue parameter receives the integer from the procedure's RETURN
                // statement. Its Value is read only after ExecuteNonQuery has run.
                SqlParameter retVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                retVal.Direction = ParameterDirection.ReturnValue;
                tCmd.Parameters.Add(retVal);
                // The defaults are filled in before the parameters are built, so a node with no
                // parent table or object type is stored with the chapter defaults.
                if (String.IsNullOrEmpty(tp.XParent_TBL)) tp.XParent_TBL = "DrugReasonChapter";
                if (String.IsNullOrEmpty(tp.XParent_OBJ)) tp.XParent_OBJ = "DGDrugReasonChapter";

                SqlParameter pXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                pXSource_IDX.Value = tp.XSource_IDX;
                tCmd.Parameters.Add(pXSource_IDX);
                SqlParameter pXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                pXParent_IDX.Value = tp.XParent_IDX;
                tCmd.Parameters.Add(pXParent_IDX);
                SqlParameter pXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (tp.XParent_TBL == null) pXParent_TBL.Value = System.DBNull.Value; else pXParent_TBL.Value = tp.XParent_TBL;
                tCmd.Parameters.Add(pXParent_TBL);
                SqlParameter pXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (tp.XParent_OBJ == null) pXParent_OBJ.Value = System.DBNull.Value; else pXParent_OBJ.Value = tp.XParent_OBJ;
                tCmd.Parameters.Add(pXParent_OBJ);
                SqlParameter pXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (tp.XCreateTime == null) pXCreateTime.Value = System.DBNull.Value; else pXCreateTime.Value = tp.XCreateTime;
                tCmd.Parameters.Add(pXCreateTime);
                SqlParameter pXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (tp.XTime == null) pXTime.Value = System.DBNull.Value; else pXTime.Value = tp.XTime;
                tCmd.Parameters.Add(pXTime);
                SqlParameter pXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (tp.XOwner == null) pXOwner.Value = System.DBNull.Value; else pXOwner.Value = tp.XOwner;
                tCmd.Parameters.Add(pXOwner);
                SqlParameter pXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                pXReadPrvg.Value = tp.XReadPrvg;
                tCmd.Parameters.Add(pXReadPrvg);
                SqlParameter pXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                pXWritePrvg.Value = tp.XWritePrvg;
                tCmd.Parameters.Add(pXWritePrvg);
                SqlParameter pXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                pXCurrent.Value = tp.XCurrent;
                tCmd.Parameters.Add(pXCurrent);
                SqlParameter pXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                pXStatus.Value = tp.XStatus;
                tCmd.Parameters.Add(pXStatus);
                SqlParameter pPrName = new SqlParameter("@PrName", SqlDbType.NVarChar, 128);
                if (tp.PrName == null) pPrName.Value = System.DBNull.Value; else pPrName.Value = tp.PrName;
                tCmd.Parameters.Add(pPrName);
                SqlParameter pPrOrigin = new SqlParameter("@PrOrigin", SqlDbType.NVarChar, 128);
                if (tp.PrOrigin == null) pPrOrigin.Value = System.DBNull.Value; else pPrOrigin.Value = tp.PrOrigin;
                tCmd.Parameters.Add(pPrOrigin);
                SqlParameter pPrComponent = new SqlParameter("@PrComponent", SqlDbType.NVarChar, 512);
                if (tp.PrComponent == null) pPrComponent.Value = System.DBNull.Value; else pPrComponent.Value = tp.PrComponent;
                tCmd.Parameters.Add(pPrComponent);
                SqlParameter pPrPictureFile = new SqlParameter("@PrPictureFile", SqlDbType.NVarChar, 1024);
                if (tp.PrPictureFile == null) pPrPictureFile.Value = System.DBNull.Value; else pPrPictureFile.Value = tp.PrPictureFile;
                tCmd.Parameters.Add(pPrPictureFile);
                SqlParameter pPrVideoFile = new SqlParameter("@PrVideoFile", SqlDbType.NVarChar, 1024);
                if (tp.PrVideoFile == null) pPrVideoFile.Value = System.DBNull.Value; else pPrVideoFile.Value = tp.PrVideoFile;
                tCmd.Parameters.Add(pPrVideoFile);

                // The connection is open only around the single procedure call for this node.
                tConn.Open();
                tCmd.ExecuteNonQuery();
                tConn.Close();
                // The cast expects the procedure to return an integer. That value becomes the
                // node's key at once, so the caller can read the stored keys from the chain
                // afterwards.
                rn = (int)retVal.Value;
                tp.IDX = rn;
                if (fChild) { }
                // Keeps the first positive key. If the procedure returns 0, 57 and 58 for three
                // nodes, copyRn is 0 after the first node, becomes 57 at the second and stays 57,
                // so the method returns 57.
                if (copyRn <= 0) copyRn = rn;
            }

            return copyRn;
        }

        /// <summary>
        /// Calls DrugReasonPrescriptionCopy on the stored row iIDX with the given XCurrent and
        /// XStatus, and returns the procedure's return value. No fields of this instance are read
        /// or changed. Any iIDX of 0 or less returns 0 without opening a connection.
        /// </summary>
        public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;

            SqlConnection tConn;
            tConn = new SqlConnection(connStr);
            SqlCommand tCmd;
            tCmd = new SqlCommand("DrugReasonPrescriptionCopy", tConn);
            tCmd.CommandType = CommandType.StoredProcedure;
            SqlParameter retVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            retVal.Direction = ParameterDirection.ReturnValue;
            tCmd.Parameters.Add(retVal);
            SqlParameter pIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            pIDX.Value = iIDX;
            tCmd.Parameters.Add(pIDX);
            SqlParameter pXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            pXCurrent.Value = iCurrent;
            tCmd.Parameters.Add(pXCurrent);

            SqlParameter pXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            pXStatus.Value = iStatus;
            tCmd.Parameters.Add(pXStatus);
            tConn.Open();
            tCmd.ExecuteNonQuery();
            // The return value is read after execution and before Close; the parameter object
            // keeps it either way.
            int rn = (int)retVal.Value;
            tConn.Close();

            return rn;
        }
        /// <summary>
        /// Looks for a current row under iParent with this name and origin. Quotes in the name are
        /// doubled, and the origin goes through Helper.MakeGoodSqlValue. A null name becomes '', so
        /// rows whose PrName is NULL never match. The rows load into a fresh object, so this chain
        /// is not overwritten. The result is the first row's IDX, or 0 when nothing matches because
        /// the fresh object starts at 0.
        /// </summary>
        public int FindByName(String connStr, String sName, String sOrigin, int iParent)
        {
            String myQuery = "SELECT * from [DrugReasonPrescription] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND PrName = N'" + (sName ?? "").Replace("'", "''") + "' AND PrOrigin = N'" + Helper.MakeGoodSqlValue(sOrigin) + "'";
            DGDrugReasonPrescription DB = new DGDrugReasonPrescription();
            DB.GetDBbySql(connStr, myQuery, 0, -1);
            return DB.IDX;
        }

        /// <summary>
        /// Saves this node and every node after it, choosing per node between the Add and Edit
        /// procedures. A node with IDX 0 or less is inserted, and any other node is updated by key.
        /// Each return value becomes the node's IDX, and the first positive one is returned, as in
        /// AddDB.
        /// </summary>
        public int EditDB(String connStr, Boolean fChild, Boolean fCheckName)
        {
            DGDrugReasonPrescription tBP = this;
            int rn = 0;
            int copyRn = 0;
            String cmdStr = "";
            int parentIdx = this.XParent_IDX;
            for (DGDrugReasonPrescription tp = this; tp != null; tp = tp.next)
            {
                tp.XParent_IDX = parentIdx;
                // With fCheckName, the node's own IDX is replaced by the key of a matching stored
                // row. A node with IDX 12 whose name, origin and parent match no current row gets
                // 0 and is inserted; a matching node is updated in place.
                if (fCheckName) tp.IDX = FindByName(connStr, tp.PrName, tp.PrOrigin, tp.XParent_IDX);
                SqlConnection tConn;
                tConn = new SqlConnection(connStr);
                SqlConnection sConn;
                sConn = new SqlConnection(connStr);
                cmdStr = "DrugReasonPrescriptionAdd";
                // This choice must come before the parameters are built, because @IDX is added
                // only for the Edit procedure.
                if (tp.IDX > 0) cmdStr = "DrugReasonPrescriptionEdit";
                SqlCommand tCmd;
                tCmd = new SqlCommand(cmdStr, sConn);
                tCmd.CommandType = CommandType.StoredProcedure;
                SqlParameter retVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                retVal.Direction = ParameterDirection.ReturnValue;
                tCmd.Parameters.Add(retVal);
                if (String.IsNullOrEmpty(tp.XParent_TBL)) tp.XParent_TBL = "DrugReasonChapter";
                if (String.IsNullOrEmpty(tp.XParent_OBJ)) tp.XParent_OBJ = "DGDrugReasonChapter";

                SqlParameter pXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                pXSource_IDX.Value = tp.XSource_IDX;
                tCmd.Parameters.Add(pXSource_IDX);
                SqlParameter pXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                pXParent_IDX.Value = tp.XParent_IDX;
                tCmd.Parameters.Add(pXParent_IDX);
                SqlParameter pXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (tp.XParent_TBL == null) pXParent_TBL.Value = System.DBNull.Value; else pXParent_TBL.Value = tp.XParent_TBL;
                tCmd.Parameters.Add(pXParent_TBL);
                SqlParameter pXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (tp.XParent_OBJ == null) pXParent_OBJ.Value = System.DBNull.Value; else pXParent_OBJ.Value = tp.XParent_OBJ;
                tCmd.Parameters.Add(pXParent_OBJ);
                SqlParameter pXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (tp.XCreateTime == null) pXCreateTime.Value = System.DBNull.Value; else pXCreateTime.Value = tp.XCreateTime;
                tCmd.Parameters.Add(pXCreateTime);
                SqlParameter pXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (tp.XTime == null) pXTime.Value = System.DBNull.Value; else pXTime.Value = tp.XTime;
                tCmd.Parameters.Add(pXTime);
                SqlParameter pXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (tp.XOwner == null) pXOwner.Value = System.DBNull.Value; else pXOwner.Value = tp.XOwner;
                tCmd.Parameters.Add(pXOwner);
                SqlParameter pXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                pXReadPrvg.Value = tp.XReadPrvg;
                tCmd.Parameters.Add(pXReadPrvg);
                SqlParameter pXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                pXWritePrvg.Value = tp.XWritePrvg;
                tCmd.Parameters.Add(pXWritePrvg);
                SqlParameter pXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                pXCurrent.Value = tp.XCurrent;
                tCmd.Parameters.Add(pXCurrent);
                SqlParameter pXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                pXStatus.Value = tp.XStatus;
                tCmd.Parameters.Add(pXStatus);
                SqlParameter pPrName = new SqlParameter("@PrName", SqlDbType.NVarChar, 128);
                if (tp.PrName == null) pPrName.Value = System.DBNull.Value; else pPrName.Value = tp.PrName;
                tCmd.Parameters.Add(pPrName);
                SqlParameter pPrOrigin = new SqlParameter("@PrOrigin", SqlDbType.NVarChar, 128);
                if (tp.PrOrigin == null) pPrOrigin.Value = System.DBNull.Value; else pPrOrigin.Value = tp.PrOrigin;
                tCmd.Parameters.Add(pPrOrigin);
                SqlParameter pPrComponent = new SqlParameter("@PrComponent", SqlDbType.NVarChar, 512);
                if (tp.PrComponent == null) pPrComponent.Value = System.DBNull.Value; else pPrComponent.Value = tp.PrComponent;
                tCmd.Parameters.Add(pPrComponent);
                SqlParameter pPrPictureFile = new SqlParameter("@PrPictureFile", SqlDbType.NVarChar, 1024);
                if (tp.PrPictureFile == null) pPrPictureFile.Value = System.DBNull.Value; else pPrPictureFile.Value = tp.PrPictureFile;
                tCmd.Parameters.Add(pPrPictureFile);
                SqlParameter pPrVideoFile = new SqlParameter("@PrVideoFile", SqlDbType.NVarChar, 1024);
                if (tp.PrVideoFile == null) pPrVideoFile.Value = System.DBNull.Value; else pPrVideoFile.Value = tp.PrVideoFile;
                tCmd.Parameters.Add(pPrVideoFile);
                // @IDX is added last, after the shared parameters, and only when the Edit
                // procedure was chosen.
                if (tp.IDX > 0)
                {
                    SqlParameter pIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    pIDX.Value = tp.IDX;
                    tCmd.Parameters.Add(pIDX);
                }
                sConn.Open();
                tCmd.ExecuteNonQuery();
                sConn.Close();
                rn = (int)retVal.Value;
                if (fChild) { }
                // copyRn is taken before IDX is overwritten, so the returned key comes from the
                // first node whose procedure returned a positive value.
                if (copyRn <= 0) copyRn = rn;
                tp.IDX = rn;
            }
            // Logs one line per call: the procedure chosen for the last node, the head's PrName
            // and the returned key.
            Console.WriteLine("DGDrugReasonPrescription {0} {1}  => {2}", cmdStr, this.PrName, copyRn);
            return copyRn;
        }
        /// <summary>
        /// Calls DrugReasonPrescriptionDelete for each node in chain order. It returns 0 as soon as
        /// a node has IDX 0 or less; nodes before it have already been deleted by then. Otherwise
        /// it returns 1. The procedure's return value is not read.
        /// </summary>
        public int DeleteDB(String connStr, Boolean fChild)
        {
            for (DGDrugReasonPrescription tp = this; tp != null; tp = tp.next)
            {
                if (fChild) { }
                if (tp.IDX <= 0) return 0;

                SqlConnection tConn;
                tConn = new SqlConnection(connStr);
                SqlCommand tCmd;
                tCmd = new SqlCommand("DrugReasonPrescriptionDelete", tConn);
                tCmd.CommandType = CommandType.StoredProcedure;
                SqlParameter retVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                retVal.Direction = ParameterDirection.ReturnValue;
                tCmd.Parameters.Add(retVal);
                SqlParameter pIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                pIDX.Value = tp.IDX;
                tCmd.Parameters.Add(pIDX);
                tConn.Open();
                tCmd.ExecuteNonQuery();
                tConn.Close();
            }
            return 1;
        }
        /// <summary>
        /// Builds a display label for row iID without touching this instance. For key 42 with
        /// PrName "Aspirin" it returns "42 : Aspirin". When there is no current row, or PrName is
        /// NULL, only "42" is returned.
        /// </summary>
        public string GetDisplayStr(String connStr, int iID)
        {
            string rstr = iID.ToString() ?? "";
            string myQuery = "SELECT PrName FROM DrugReasonPrescription WHERE XCurrent=1 AND IDX="+ iID.ToString();

            SqlConnection sConn;
            sConn = new SqlConnection(connStr);
            SqlCommand cmd;
            cmd = new SqlCommand(myQuery, sConn);

            sConn.Open();
            SqlDataReader retSql;
            retSql = cmd.ExecuteReader();

            while (retSql.Read())
            {
                // Each returned row appends its own " : name" part to the label.
                if(!retSql.IsDBNull(0)) rstr= rstr+" : "+ retSql.GetString(0);
            }

            retSql.Close();
            sConn.Close();

            return rstr;
        }
        /// <summary>
        /// Loads the row with this key into this instance, whatever its XCurrent value. It returns
        /// 1 even when no row exists, and in that case this keeps its previous values.
        /// </summary>
        public int GetDB(String connStr, int iID, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT * FROM DrugReasonPrescription WHERE IDX=" + iID.ToString();
            this.GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Selects the row iID together with its siblings, meaning the other rows with the same
        /// XParent_IDX. Neither part of the query filters on XCurrent, and all returned rows are
        /// chained from this instance.
        /// </summary>
        public int GetDBx(String connStr, int iID, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT * FROM DrugReasonPrescription WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM DrugReasonPrescription WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM DrugReasonPrescription WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            this.GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the current children of parent iPar as a chain starting at this instance.
        /// </summary>
        public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT * from DrugReasonPrescription where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            this.GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Runs myQuery and maps columns 0 to 16 by position, so the query must return the columns
        /// in the field order used below; SELECT * depends on the table's column order. The first
        /// row fills this instance and each later row becomes a new node linked from the one
        /// before. Nothing is cleared first: a NULL column leaves the existing value, and an empty
        /// result leaves this instance unchanged.
        /// </summary>
        public int GetDBbySql(String connStr, String myQuery, int cLevel, int maxLevel)
        {
            DGDrugReasonPrescription tBP;
            DGDrugReasonPrescription oBP = null;

            SqlConnection sConn;
            sConn = new SqlConnection(connStr);
            SqlCommand cmd;
            cmd = new SqlCommand(myQuery, sConn);
            sConn.Open();
            SqlDataReader retSql;
            retSql = cmd.ExecuteReader();
            int nn = 0;

            while (retSql.Read())
            {
                // This instance is reused for the first row, which is why callers see the result
                // directly in the object they called.
                if (nn == 0) tBP = this; else tBP = new DGDrugReasonPrescription();
                nn++;
                // Links the previous node to the current one. Only new nodes start with next set
                // to null.
                if (oBP != null) oBP.next = tBP;
                if (!retSql.IsDBNull(0)) tBP.IDX = retSql.GetInt32(0);
                if (!retSql.IsDBNull(1)) tBP.XSource_IDX = retSql.GetInt32(1);
                if (!retSql.IsDBNull(2)) tBP.XParent_IDX = retSql.GetInt32(2);
                if (!retSql.IsDBNull(3)) tBP.XParent_TBL = retSql.GetString(3);
                if (!retSql.IsDBNull(4)) tBP.XParent_OBJ = retSql.GetString(4);
                if (!retSql.IsDBNull(5)) tBP.XCreateTime = retSql.GetDateTime(5);
                if (!retSql.IsDBNull(6)) tBP.XTime = retSql.GetDateTime(6);
                if (!retSql.IsDBNull(7)) tBP.XOwner = retSql.GetString(7);
                if (!retSql.IsDBNull(8)) tBP.XReadPrvg = retSql.GetInt32(8);
                if (!retSql.IsDBNull(9)) tBP.XWritePrvg = retSql.GetInt32(9);
                if (!retSql.IsDBNull(10)) tBP.XCurrent = retSql.GetInt32(10);
                if (!retSql.IsDBNull(11)) tBP.XStatus = retSql.GetInt32(11);
                if (!retSql.IsDBNull(12)) tBP.PrName = retSql.GetString(12);
                if (!retSql.IsDBNull(13)) tBP.PrOrigin = retSql.GetString(13);
                if (!retSql.IsDBNull(14)) tBP.PrComponent = retSql.GetString(14);
                if (!retSql.IsDBNull(15)) tBP.PrPictureFile = retSql.GetString(15);
                if (!retSql.IsDBNull(16)) tBP.PrVideoFile = retSql.GetString(16);
                oBP = tBP;
            }
            retSql.Close();
            sConn.Close();
            return 1;
        }

        /// <summary>
        /// Returns the same thirteen header columns that the header queries below use and that
        /// replace $HEADFIELDS. They stop at PrName, so the other Pr fields are not loaded.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "DrugReasonPrescription.IDX,DrugReasonPrescription.XSource_IDX,DrugReasonPrescription.XParent_IDX,DrugReasonPrescription.XParent_TBL,DrugReasonPrescription.XParent_OBJ,DrugReasonPrescription.XCreateTime,DrugReasonPrescription.XTime,DrugReasonPrescription.XOwner,DrugReasonPrescription.XReadPrvg,DrugReasonPrescription.XWritePrvg,DrugReasonPrescription.XCurrent,DrugReasonPrescription.XStatus,DrugReasonPrescription.PrName";
        }
        /// <summary>
        /// Loads only the header columns of row iID into this instance, whatever its XCurrent
        /// value.
        /// </summary>
        public int GetDBHead(String connStr, int iID, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT DrugReasonPrescription.IDX,DrugReasonPrescription.XSource_IDX,DrugReasonPrescription.XParent_IDX,DrugReasonPrescription.XParent_TBL,DrugReasonPrescription.XParent_OBJ,DrugReasonPrescription.XCreateTime,DrugReasonPrescription.XTime,DrugReasonPrescription.XOwner,DrugReasonPrescription.XReadPrvg,DrugReasonPrescription.XWritePrvg,DrugReasonPrescription.XCurrent,DrugReasonPrescription.XStatus,DrugReasonPrescription.PrName FROM DrugReasonPrescription WHERE IDX=" + iID.ToString();
            this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the header columns of the current children of parent iPar.
        /// </summary>
        public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT DrugReasonPrescription.IDX,DrugReasonPrescription.XSource_IDX,DrugReasonPrescription.XParent_IDX,DrugReasonPrescription.XParent_TBL,DrugReasonPrescription.XParent_OBJ,DrugReasonPrescription.XCreateTime,DrugReasonPrescription.XTime,DrugReasonPrescription.XOwner,DrugReasonPrescription.XReadPrvg,DrugReasonPrescription.XWritePrvg,DrugReasonPrescription.XCurrent,DrugReasonPrescription.XStatus,DrugReasonPrescription.PrName from DrugReasonPrescription where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The filter is placed right after the table name, and " AND ... XCurrent = 1" is appended
        /// to it, so sFilter must start its own WHERE clause. For sFilter "WHERE PrName LIKE N'A%'"
        /// the query ends with "from DrugReasonPrescription WHERE PrName LIKE N'A%' AND
        /// DrugReasonPrescription.XCurrent = 1". An empty filter adds the WHERE itself.
        /// </summary>
        public int GetDBHeadbyFilter(String connStr, String sFilter, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT DrugReasonPrescription.IDX,DrugReasonPrescription.XSource_IDX,DrugReasonPrescription.XParent_IDX,DrugReasonPrescription.XParent_TBL,DrugReasonPrescription.XParent_OBJ,DrugReasonPrescription.XCreateTime,DrugReasonPrescription.XTime,DrugReasonPrescription.XOwner,DrugReasonPrescription.XReadPrvg,DrugReasonPrescription.XWritePrvg,DrugReasonPrescription.XCurrent,DrugReasonPrescription.XStatus,DrugReasonPrescription.PrName from DrugReasonPrescription ";
            if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND DrugReasonPrescription.XCurrent = 1"; else myQuery = myQuery + " WHERE DrugReasonPrescription.XCurrent = 1";
            this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The base query already ends in "WHERE XCurrent = 1", so sFilter must continue that
        /// condition, for example starting with AND. IsDistinct adds DISTINCT and a positive nMax
        /// adds TOP; with both set and nMax 10 the query starts "SELECT  DISTINCT TOP 10". A value
        /// of 0 or less means no TOP.
        /// </summary>
        public int GetDBHeadbyFilterX(String connStr, String sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT ";
            if (IsDistinct) myQuery = myQuery + " DISTINCT";
            if (nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString();
            myQuery = myQuery + " DrugReasonPrescription.IDX,DrugReasonPrescription.XSource_IDX,DrugReasonPrescription.XParent_IDX,DrugReasonPrescription.XParent_TBL,DrugReasonPrescription.XParent_OBJ,DrugReasonPrescription.XCreateTime,DrugReasonPrescription.XTime,DrugReasonPrescription.XOwner,DrugReasonPrescription.XReadPrvg,DrugReasonPrescription.XWritePrvg,DrugReasonPrescription.XCurrent,DrugReasonPrescription.XStatus,DrugReasonPrescription.PrName from DrugReasonPrescription WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND DrugReasonPrescription.XCurrent = 1"; else myQuery = myQuery + " AND DrugReasonPrescription.XCurrent = 1";
            this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Every $HEADFIELDS in sQuery becomes the header column list, so a caller can write its
        /// own joins and filters and still get the column order the header reader needs.
        /// </summary>
        public int GetDBHeadbySqlX(String connStr, String sQuery, int cLevel, int maxLevel)
        {
            String myQuery = sQuery.Replace("$HEADFIELDS", "DrugReasonPrescription.IDX,DrugReasonPrescription.XSource_IDX,DrugReasonPrescription.XParent_IDX,DrugReasonPrescription.XParent_TBL,DrugReasonPrescription.XParent_OBJ,DrugReasonPrescription.XCreateTime,DrugReasonPrescription.XTime,DrugReasonPrescription.XOwner,DrugReasonPrescription.XReadPrvg,DrugReasonPrescription.XWritePrvg,DrugReasonPrescription.XCurrent,DrugReasonPrescription.XStatus,DrugReasonPrescription.PrName");
            this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Same chaining as GetDBbySql, but it reads only columns 0 to 12. PrOrigin, PrComponent
        /// and the file fields keep whatever the node held before: a new node holds null, and this
        /// instance holds its earlier values.
        /// </summary>
        public int GetDBHeadbySql(String connStr, String myQuery, int cLevel, int maxLevel)
        {
            DGDrugReasonPrescription tBP;
            DGDrugReasonPrescription oBP = null;

            SqlConnection sConn;
            sConn = new SqlConnection(connStr);
            SqlCommand cmd;
            cmd = new SqlCommand(myQuery, sConn);
            sConn.Open();
            SqlDataReader retSql;
            retSql = cmd.ExecuteReader();
            int nn = 0;

            while (retSql.Read())
            {
                if (nn == 0) tBP = this; else tBP = new DGDrugReasonPrescription();
                nn++;
                if (oBP != null) oBP.next = tBP;
                if (!retSql.IsDBNull(0)) tBP.IDX = retSql.GetInt32(0);
                if (!retSql.IsDBNull(1)) tBP.XSource_IDX = retSql.GetInt32(1);
                if (!retSql.IsDBNull(2)) tBP.XParent_IDX = retSql.GetInt32(2);
                if (!retSql.IsDBNull(3)) tBP.XParent_TBL = retSql.GetString(3);
                if (!retSql.IsDBNull(4)) tBP.XParent_OBJ = retSql.GetString(4);
                if (!retSql.IsDBNull(5)) tBP.XCreateTime = retSql.GetDateTime(5);
                if (!retSql.IsDBNull(6)) tBP.XTime = retSql.GetDateTime(6);
                if (!retSql.IsDBNull(7)) tBP.XOwner = retSql.GetString(7);
                if (!retSql.IsDBNull(8)) tBP.XReadPrvg = retSql.GetInt32(8);
                if (!retSql.IsDBNull(9)) tBP.XWritePrvg = retSql.GetInt32(9);
                if (!retSql.IsDBNull(10)) tBP.XCurrent = retSql.GetInt32(10);
                // The stored status has HeaderOnly added to it. A row stored with status s is read
                // back as s plus (int)HeaderOnly, which marks the node as partly loaded.
                if (!retSql.IsDBNull(11)) tBP.XStatus = retSql.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                if (!retSql.IsDBNull(12)) tBP.PrName = retSql.GetString(12);
                oBP = tBP;
            }
            retSql.Close();
            sConn.Close();
            return 1;
        }

        /// <summary>
        /// Header read as above, but each node, including this instance, is also added to aList in
        /// read order. The chain is still linked through next, and aList is appended to without
        /// being cleared.
        /// </summary>
        public int GetDBHeadbySql(String connStr, String myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugReasonPrescription tBP;
            DGDrugReasonPrescription oBP = null;

            SqlConnection sConn;
            sConn = new SqlConnection(connStr);
            SqlCommand cmd;
            cmd = new SqlCommand(myQuery, sConn);
            sConn.Open();
            SqlDataReader retSql;
            retSql = cmd.ExecuteReader();
            int nn = 0;

            while (retSql.Read())
            {
                if (nn == 0) tBP = this; else tBP = new DGDrugReasonPrescription();
                nn++;
                if (oBP != null) oBP.next = tBP;
                if (!retSql.IsDBNull(0)) tBP.IDX = retSql.GetInt32(0);
                if (!retSql.IsDBNull(1)) tBP.XSource_IDX = retSql.GetInt32(1);
                if (!retSql.IsDBNull(2)) tBP.XParent_IDX = retSql.GetInt32(2);
                if (!retSql.IsDBNull(3)) tBP.XParent_TBL = retSql.GetString(3);
                if (!retSql.IsDBNull(4)) tBP.XParent_OBJ = retSql.GetString(4);
                if (!retSql.IsDBNull(5)) tBP.XCreateTime = retSql.GetDateTime(5);
                if (!retSql.IsDBNull(6)) tBP.XTime = retSql.GetDateTime(6);
                if (!retSql.IsDBNull(7)) tBP.XOwner = retSql.GetString(7);
                if (!retSql.IsDBNull(8)) tBP.XReadPrvg = retSql.GetInt32(8);
                if (!retSql.IsDBNull(9)) tBP.XWritePrvg = retSql.GetInt32(9);
                if (!retSql.IsDBNull(10)) tBP.XCurrent = retSql.GetInt32(10);
                if (!retSql.IsDBNull(11)) tBP.XStatus = retSql.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                if (!retSql.IsDBNull(12)) tBP.PrName = retSql.GetString(12);
                aList.Add(tBP);
                oBP = tBP;
            }
            retSql.Close();
            sConn.Close();
            return 1;
        }
        /// <summary>
        /// Full-row read that also adds each node, this instance first, to aList in read order
        /// while linking the chain. aList is not cleared.
        /// </summary>
        public int GetDBbySql(String connStr, String myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugReasonPrescription tBP;
            DGDrugReasonPrescription oBP = null;

            SqlConnection sConn;
            sConn = new SqlConnection(connStr);
            SqlCommand cmd;
            cmd = new SqlCommand(myQuery, sConn);
            sConn.Open();
            SqlDataReader retSql;
            retSql = cmd.ExecuteReader();
            int nn = 0;

            while (retSql.Read())
            {
                if (nn == 0) tBP = this; else tBP = new DGDrugReasonPrescription();
                nn++;
                if (oBP != null) oBP.next = tBP;
                if (!retSql.IsDBNull(0)) tBP.IDX = retSql.GetInt32(0);
                if (!retSql.IsDBNull(1)) tBP.XSource_IDX = retSql.GetInt32(1);
                if (!retSql.IsDBNull(2)) tBP.XParent_IDX = retSql.GetInt32(2);
                if (!retSql.IsDBNull(3)) tBP.XParent_TBL = retSql.GetString(3);
                if (!retSql.IsDBNull(4)) tBP.XParent_OBJ = retSql.GetString(4);
                if (!retSql.IsDBNull(5)) tBP.XCreateTime = retSql.GetDateTime(5);
                if (!retSql.IsDBNull(6)) tBP.XTime = retSql.GetDateTime(6);
                if (!retSql.IsDBNull(7)) tBP.XOwner = retSql.GetString(7);
                if (!retSql.IsDBNull(8)) tBP.XReadPrvg = retSql.GetInt32(8);
                if (!retSql.IsDBNull(9)) tBP.XWritePrvg = retSql.GetInt32(9);
                if (!retSql.IsDBNull(10)) tBP.XCurrent = retSql.GetInt32(10);
                if (!retSql.IsDBNull(11)) tBP.XStatus = retSql.GetInt32(11);
                if (!retSql.IsDBNull(12)) tBP.PrName = retSql.GetString(12);
                if (!retSql.IsDBNull(13)) tBP.PrOrigin = retSql.GetString(13);
                if (!retSql.IsDBNull(14)) tBP.PrComponent = retSql.GetString(14);
                if (!retSql.IsDBNull(15)) tBP.PrPictureFile = retSql.GetString(15);
                if (!retSql.IsDBNull(16)) tBP.PrVideoFile = retSql.GetString(16);
                aList.Add(tBP);
                oBP = tBP;
            }
            retSql.Close();
            sConn.Close();
            return 1;
        }

        /// <summary>
        /// Adds to aList, as integers, the key of every current row with this source key and name;
        /// the list is not cleared and this instance is not changed. Quotes in the name are
        /// doubled, and a null name is searched as ''.
        /// </summary>
        public void FindByPrName(String connStr, String sValue, int iSource, System.Collections.ArrayList aList)
        {
            String myQuery = "SELECT IDX from DrugReasonPrescription where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND PrName = N'" + (sValue ?? "").Replace("'", "''") + "'";
            SqlConnection sConn;
            sConn = new SqlConnection(connStr);
            SqlCommand cmd;
            cmd = new SqlCommand(myQuery, sConn);

            sConn.Open();
            SqlDataReader retSql;
            retSql = cmd.ExecuteReader();

            while (retSql.Read())
            {
                if (!retSql.IsDBNull(0)) aList.Add(retSql.GetInt32(0));
            }

            retSql.Close();

            sConn.Close();
        }

        /// <summary>
        /// Loads every current row with this source key and name into the chain starting at this
        /// instance.
        /// </summary>
        public void FindByPrName(String connStr, String sValue, int iSource)
        {
            String myQuery = "SELECT * from DrugReasonPrescription where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND PrName = N'" + (sValue ?? "").Replace("'", "''") + "'";
            this.GetDBbySql(connStr, myQuery, 0, -1);
        }
        /// <summary>
        /// Walks next links and returns the first node that has no successor, which is this
        /// instance when the chain has one node.
        /// </summary>
        public DGDrugReasonPrescription GetLast()
        {
            for (DGDrugReasonPrescription tp = this; tp != null; tp = tp.next)
            {
                if (tp.next == null) return tp;
            }
            return null;
        }

        /// <summary>
        /// Copies every field except IDX from bp's chain into a chain starting at this instance,
        /// and returns 0 for a null bp and 1 otherwise. From the second source node on, new nodes
        /// are created, so this.next is replaced; with a one-node source this.next is left as it
        /// was. New nodes keep IDX 0 and this instance keeps its own IDX.
        /// </summary>
        public int XCopy(DGDrugReasonPrescription bp)
        {
            if (bp == null) return 0;
            int nn = 0;
            DGDrugReasonPrescription oBP = null;
            DGDrugReasonPrescription tBP = this;
            DGDrugReasonPrescription toBP = tBP;
            for (DGDrugReasonPrescription tp = bp; tp != null; tp = tp.next)
            {
                if (nn != 0)
                {
                    tBP = new DGDrugReasonPrescription();
                    oBP.next = tBP;
                }
                nn++;
                tBP.XSource_IDX = tp.XSource_IDX;
                tBP.XParent_IDX = tp.XParent_IDX;
                tBP.XParent_TBL = tp.XParent_TBL;
                tBP.XParent_OBJ = tp.XParent_OBJ;
                tBP.XCreateTime = tp.XCreateTime;
                tBP.XTime = tp.XTime;
                tBP.XOwner = tp.XOwner;
                tBP.XReadPrvg = tp.XReadPrvg;
                tBP.XWritePrvg = tp.XWritePrvg;
                tBP.XCurrent = tp.XCurrent;
                tBP.XStatus = tp.XStatus;
                tBP.PrName = tp.PrName;
                tBP.PrOrigin = tp.PrOrigin;
                tBP.PrComponent = tp.PrComponent;
                tBP.PrPictureFile = tp.PrPictureFile;
                tBP.PrVideoFile = tp.PrVideoFile;
                oBP = tBP;
            }
            return 1;
        }
        /// <summary>
        /// Indents each line with nind spaces, and iopt above 0 adds the audit fields. With nind 2
        /// the output starts "  *IDX: 5\r\n". A node with IDX 0 or less returns "" and ends the
        /// output there, because the recursion to later nodes happens inside that node.
        /// </summary>
        public String ToString(int nind, int iopt)
        {
            String rstr = "";
            if (this.IDX <= 0) return rstr;
            String istr = "";
            for (int ind = 0; ind < nind; ind++) istr = istr + " ";
            rstr = rstr + istr + "*IDX: " + this.IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                rstr = rstr + istr + "XSource_IDX: " + this.XSource_IDX.ToString() + "\r\n";
                rstr = rstr + istr + "XParent_IDX: " + this.XParent_IDX.ToString() + "\r\n";
                rstr = rstr + istr + "XParent_TBL: " + this.XParent_TBL + "\r\n";
                rstr = rstr + istr + "XParent_OBJ: " + this.XParent_OBJ + "\r\n";
                if (this.XCreateTime != null) rstr = rstr + istr + "XCreateTime: " + this.XCreateTime + "\r\n";
                if (this.XTime != null) rstr = rstr + istr + "XTime: " + this.XTime + "\r\n";
                if (this.XOwner != null) rstr = rstr + istr + "XOwner: " + this.XOwner + "\r\n";
                rstr = rstr + istr + "XReadPrvg: " + this.XReadPrvg.ToString() + "\r\n";
                rstr = rstr + istr + "XWritePrvg: " + this.XWritePrvg.ToString() + "\r\n";
                rstr = rstr + istr + "XCurrent: " + this.XCurrent.ToString() + "\r\n";
                rstr = rstr + istr + "XStatus: " + this.XStatus.ToString() + "\r\n";
            }
            rstr = rstr + istr + "PrName: " + this.PrName + "\r\n";
            rstr = rstr + istr + "PrOrigin: " + this.PrOrigin + "\r\n";
            rstr = rstr + istr + "PrComponent: " + this.PrComponent + "\r\n";
            rstr = rstr + istr + "PrPictureFile: " + this.PrPictureFile + "\r\n";
            rstr = rstr + istr + "PrVideoFile: " + this.PrVideoFile + "\r\n";
            if (this.next != null) rstr = rstr + "\r\n" + this.next.ToString(nind, iopt);
            return rstr;
        }
        /// <summary>
        /// Emits one paragraph per field using nind copies of &amp;nbsp; as indentation, with a
        /// link whose href is "DGDrugReasonPrescription:" followed by IDX. Field values are
        /// HTML-encoded. Later nodes are added recursively, and a node with IDX 0 or less yields
        /// nothing for itself or the rest of the chain.
        /// </summary>
        public String ToHTML(int nind)
        {
            String rstr = "";
            if (this.IDX <= 0) return rstr;
            String istr = "";
            for (int ind = 0; ind < nind; ind++) istr = istr + "&nbsp;";
            rstr = rstr + "<P class=\"MsoNormal\"><span>" + istr + "<b>*DrugReasonPrescription: </b></span><a href=\"DGDrugReasonPrescription:" + this.IDX.ToString() + "\">" + this.IDX.ToString() + "</a></P>";
            rstr = rstr + "<P class=\"MsoNormal\"><span>" + istr + "&nbsp;&nbsp;<b>PrName: </b>" + System.Net.WebUtility.HtmlEncode(this.PrName) + "</span></P>";
            rstr = rstr + "<P class=\"MsoNormal\"><span>" + istr + "&nbsp;&nbsp;<b>PrOrigin: </b>" + System.Net.WebUtility.HtmlEncode(this.PrOrigin) + "</span></P>";
            rstr = rstr + "<P class=\"MsoNormal\"><span>" + istr + "&nbsp;&nbsp;<b>PrComponent: </b>" + System.Net.WebUtility.HtmlEncode(this.PrComponent) + "</span></P>";
            rstr = rstr + "<P class=\"MsoNormal\"><span>" + istr + "&nbsp;&nbsp;<b>PrPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(this.PrPictureFile) + "</span></P>";
            rstr = rstr + "<P class=\"MsoNormal\"><span>" + istr + "&nbsp;&nbsp;<b>PrVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(this.PrVideoFile) + "</span></P>";
            if (this.next != null) rstr = rstr + this.next.ToHTML(nind);
            return rstr;
        }
        /// <summary>
        /// Writes each node's key as a tag marker; IDX 7 gives
        /// "*DrugReasonPrescription:&lt;&lt;7@DGDrugReasonPrescription:7&gt;&gt;". The Pr fields
        /// follow, indented two more spaces, and no audit fields are included.
        /// </summary>
        public String ToTagString(int nind)
        {
            String rstr = "";
            if (this.IDX <= 0) return rstr;
            String istr = "";
            for (int ind = 0; ind < nind; ind++) istr = istr + " ";
            rstr = rstr + istr + "*DrugReasonPrescription:<<" + this.IDX.ToString() + "@DGDrugReasonPrescription:" + this.IDX.ToString() + ">>\r\n";
            rstr = rstr + istr + "  PrName: " + this.PrName + "\r\n";
            rstr = rstr + istr + "  PrOrigin: " + this.PrOrigin + "\r\n";
            rstr = rstr + istr + "  PrComponent: " + this.PrComponent + "\r\n";
            rstr = rstr + istr + "  PrPictureFile: " + this.PrPictureFile + "\r\n";
            rstr = rstr + istr + "  PrVideoFile: " + this.PrVideoFile + "\r\n";
            if (this.next != null) rstr = rstr + this.next.ToTagString(nind);
            return rstr;
        }

    }
}
