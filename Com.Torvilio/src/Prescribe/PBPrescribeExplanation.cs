/*
 * Maps rows of the PrescribeExplanation table onto objects linked through next, so one object can
 * hold a whole result set as a chain whose head is the instance the call ran on. The GetDB reads
 * build that chain, filling this from the first row and appending new objects for the rest. AddDB,
 * EditDB and DeleteDB walk the chain from this and make one stored-procedure call per node. AddDB
 * and EditDB first copy the head's XParent_IDX onto every node, so a chain belongs to one
 * PBPrescribeSummary parent. ToXML, ToString, ToHTML and ToTagString render the chain by recursing
 * through next.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Prescribe
{
    // Table [PrescribeExplanation] Object

    [Serializable]
    public class PBPrescribeExplanation
    {
        // Fields
        public int IDX;
        public int XSource_IDX;
        /// <summary>
        /// Index of the owning PrescribeSummary row. AddDB and EditDB overwrite it on every node
        /// with the head's value, and GetParentData and GetParentStr only look the parent up when
        /// it is above zero.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Set to "PrescribeSummary" by AddDB and EditDB when null or empty, before being sent to
        /// the database.
        /// </summary>
        public String XParent_TBL;
        /// <summary>
        /// Set to "PBPrescribeSummary" by AddDB and EditDB when null or empty, matching the type
        /// that GetParentData loads.
        /// </summary>
        public String XParent_OBJ;
        /// <summary>
        /// Nullable so a database NULL can be kept as null; ToXML and ToString then leave the value
        /// out, and the writes send DBNull.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public String XOwner;
        /// <summary>
        /// Read and write privilege values start from the MDGlobal defaults in the constructor and
        /// Init, and are stored and reloaded unchanged.
        /// </summary>
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Version marker: the by-parent, filter and FindByName queries only match rows where this
        /// column is 1.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Starts as RecordStatusEnum.Actived; GetDBHeadbySql adds RecordStatusEnum.HeaderOnly to
        /// the stored value.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// Stored in the Functionality column (NVarChar 256 parameter); also used as the display
        /// text by GetDisplayStr.
        /// </summary>
        public String ExFunctionality;
        /// <summary>
        /// Stored in the Explanation column through an NText parameter on add and edit.
        /// </summary>
        public String ExExplanation;

        /// <summary>
        /// Next node of the chain, or null at the tail; every list method starts at this and
        /// follows next until null.
        /// </summary>
        public PBPrescribeExplanation next;

        /// <summary>
        /// Rewrites the link markup of both text fields on every node of the chain, using aList as
        /// the link targets.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (PBPrescribeExplanation a = this; a != null; a = a.next)
            {
                // Existing links are removed before SetLink runs, so repeated calls apply aList to
                // the plain text instead of stacking on old links.
                Helper.RemoveLink(ref a.ExFunctionality);
                Helper.SetLink(ref a.ExFunctionality, aList);
                Helper.RemoveLink(ref a.ExExplanation);
                Helper.SetLink(ref a.ExExplanation, aList);
            }
        }
        /// <summary>
        /// Filled by GetParentData only; null until then, and left unchanged when XParent_IDX is
        /// not above zero.
        /// </summary>
        public PBPrescribeSummary aParent = null;
        ////////////////////////////////////////////////////////
        //  Methods
        ////////////////////////////////////////////////////////
        // Contructors
        public PBPrescribeExplanation()
        {
            // A new object is stamped with the current time, the current user and the global
            // privilege, version and status defaults; IDX stays 0, so EditDB treats it as new
            // unless fCheckName finds a match.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }
        // Init Object
        public void Init()
        {
            // Resets the same header fields as the constructor on an existing object, leaving IDX,
            // parent fields, both text fields and next as they are.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Loads the parent summary record into aParent, passing cLevel and maxLevel on to
        /// PBPrescribeSummary.GetDB.
        /// </summary>
        public void GetParentData(String connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new PBPrescribeSummary();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Returns the parent's display string from PBPrescribeSummary.GetDisplayStr, or an empty
        /// string when there is no parent index; aParent is not touched.
        /// </summary>
        public String GetParentStr(String connStr)
        {
            if (XParent_IDX <= 0) return "";
            PBPrescribeSummary aPrescribeSummary = new PBPrescribeSummary();
            return aPrescribeSummary.GetDisplayStr(connStr, XParent_IDX);
        }
        /// <summary>
        /// Builds an XML fragment for this node and, when iOne is 0, for every following node,
        /// wrapped once in an sTag element when sTag is neither null nor empty.
        /// </summary>
        public String ToXML(int iOne, String sTag, int iHead)
        {
            String sReturn = "";
            // The recursive call passes an empty tag, so for a two-node chain with sTag "L" the
            // output is "<L> " then both node elements then "</L> ".
            if (sTag != "" && sTag != null) { sReturn += "<" + sTag + "> "; }
            sReturn += "<PBPrescribeExplanation> ";
            sReturn += "<PBPrescribeExplanationtop ";
            sReturn += "IDX='" + IDX + "' ";
            // With iHead 0 only IDX and the two text attributes are written; any positive iHead
            // adds the header attributes.
            if (iHead > 0)
            {
                sReturn += "XSource_IDX='" + XSource_IDX + "' ";
                sReturn += "XParent_IDX='" + XParent_IDX + "' ";
                sReturn += "XParent_TBL='" + XParent_TBL + "' ";
                sReturn += "XParent_OBJ='" + XParent_OBJ + "' ";
                // DateTime? values are written with their default ToString form, so the text
                // depends on the current culture.
                if (XCreateTime != null) sReturn += "XCreateTime='" + XCreateTime + "' ";
                if (XTime != null) sReturn += "XTime='" + XTime + "' ";
                if (XOwner != null) sReturn += "XOwner='" + XOwner + "' ";
                sReturn += "XReadPrvg='" + XReadPrvg + "' ";
                sReturn += "XWritePrvg='" + XWritePrvg + "' ";
                sReturn += "XCurrent='" + XCurrent + "' ";
                sReturn += "XStatus='" + XStatus + "' ";
            }
            // The text attributes are named after the table columns without the Ex prefix, and are
            // escaped so quotes and angle brackets cannot break the attribute; a null field writes
            // no attribute at all.
            if (ExFunctionality != null) sReturn += "Functionality='" + System.Security.SecurityElement.Escape(ExFunctionality) + "' ";
            if (ExExplanation != null) sReturn += "Explanation='" + System.Security.SecurityElement.Escape(ExExplanation) + "' ";
            sReturn += "/>";
            sReturn += "</PBPrescribeExplanation> ";
            // iOne other than 0 renders this node alone.
            if (iOne == 0 && next != null) sReturn += " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null) { sReturn += "</" + sTag + "> "; }
            return sReturn;
        }
        // Add Records Of The List
        public int AddDB(string connStr, Boolean fChild, Boolean fCheckName)
        {
            int iErr = 0;
            int iFirst = 0;
            String sOperation = "";
            for (PBPrescribeExplanation a = this; a != null; a = a.next)
            {
                // Every node is tied to the head's parent index, even if it held a different one.
                a.XParent_IDX = XParent_IDX;
                // A new connection is opened and closed for each node, so nodes are inserted one
                // after another, not in one transaction; a failure midway leaves earlier nodes
                // stored.
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("PrescribeExplanationAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                // The procedure's return value is read as the new record index.
                SqlParameter aRETURN_VALUE = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                aRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(aRETURN_VALUE);

                // Empty or null parent names fall back to the summary table and type, so stored
                // rows always carry them.
                if (String.IsNullOrEmpty(a.XParent_TBL)) a.XParent_TBL = "PrescribeSummary";
                if (String.IsNullOrEmpty(a.XParent_OBJ)) a.XParent_OBJ = "PBPrescribeSummary";

                SqlParameter aparam0 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                aparam0.Value = a.XSource_IDX;
                myCommand.Parameters.Add(aparam0);
                SqlParameter aparam1 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                aparam1.Value = a.XParent_IDX;
                myCommand.Parameters.Add(aparam1);
                SqlParameter aparam2 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (a.XParent_TBL == null) aparam2.Value = System.DBNull.Value;
                else aparam2.Value = a.XParent_TBL;
                myCommand.Parameters.Add(aparam2);
                SqlParameter aparam3 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (a.XParent_OBJ == null) aparam3.Value = System.DBNull.Value;
                else aparam3.Value = a.XParent_OBJ;
                myCommand.Parameters.Add(aparam3);
                SqlParameter aparam4 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (a.XCreateTime == null) aparam4.Value = System.DBNull.Value;
                else aparam4.Value = a.XCreateTime;
                myCommand.Parameters.Add(aparam4);
                SqlParameter aparam5 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (a.XTime == null) aparam5.Value = System.DBNull.Value;
                else aparam5.Value = a.XTime;
                myCommand.Parameters.Add(aparam5);
                SqlParameter aparam6 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (a.XOwner == null) aparam6.Value = System.DBNull.Value;
                else aparam6.Value = a.XOwner;
                myCommand.Parameters.Add(aparam6);
                SqlParameter aparam7 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                aparam7.Value = a.XReadPrvg;
                myCommand.Parameters.Add(aparam7);
                SqlParameter aparam8 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                aparam8.Value = a.XWritePrvg;
                myCommand.Parameters.Add(aparam8);
                SqlParameter aparam9 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                aparam9.Value = a.XCurrent;
                myCommand.Parameters.Add(aparam9);
                SqlParameter aparam10 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                aparam10.Value = a.XStatus;
                myCommand.Parameters.Add(aparam10);
                SqlParameter aparam11 = new SqlParameter("@Functionality", SqlDbType.NVarChar, 256);
                if (a.ExFunctionality == null) aparam11.Value = System.DBNull.Value;
                else aparam11.Value = a.ExFunctionality;
                myCommand.Parameters.Add(aparam11);
                // Explanation goes as NText with no size, unlike the 256-character Functionality
                // parameter.
                SqlParameter aparam12 = new SqlParameter("@Explanation", SqlDbType.NText);
                if (a.ExExplanation == null) aparam12.Value = System.DBNull.Value;
                else aparam12.Value = a.ExExplanation;
                myCommand.Parameters.Add(aparam12);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                // The cast requires the procedure to return an integer; the value becomes the
                // node's IDX.
                iErr = (int)aRETURN_VALUE.Value;
                a.IDX = iErr;
                if (fChild)
                {
                }
                // Example: returns 0, 21, 22 give IDX 0, 21, 22 on the three nodes and a result of
                // 21, since iFirst only stays fixed once it is positive.
                if (iFirst <= 0) iFirst = iErr;
            }
            return iFirst;
        }
        /// <summary>
        /// Asks PrescribeExplanationCopy to copy record iIDX with the given XCurrent and XStatus
        /// and returns the procedure's return value; this object is not changed.
        /// </summary>
        public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus)
        {
            // A non-positive index returns 0 with no database call.
            if (iIDX <= 0) return 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("PrescribeExplanationCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter aRETURN_VALUE = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            aRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(aRETURN_VALUE);

            SqlParameter aparam0 = new SqlParameter("@IDX", SqlDbType.Int, 4);
            aparam0.Value = iIDX;
            myCommand.Parameters.Add(aparam0);
            SqlParameter aparam1 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            aparam1.Value = iCurrent;
            myCommand.Parameters.Add(aparam1);
            SqlParameter aparam2 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            aparam2.Value = iStatus;
            myCommand.Parameters.Add(aparam2);

            myConnection.Open();
            myCommand.ExecuteNonQuery();
            // The return value is read while the connection is still open, then the connection is
            // closed.
            int iErr = (int)aRETURN_VALUE.Value;
            myConnection.Close();
            return iErr;
        }
        /// <summary>
        /// Returns the IDX of a current row under parent iParent whose Functionality and
        /// Explanation equal the given strings, or 0 when none matches.
        /// </summary>
        public int FindByName(String connStr, String sFunc, String sExplanation, int iParent)
        {
            String mySql = "SELECT IDX from [PrescribeExplanation] where XCurrent = 1 AND XParent_IDX = @XParent_IDX";
            // Explanation is cast to NVARCHAR(MAX) because SQL Server cannot compare ntext with =
            // directly; the parameter is sized -1, which means nvarchar(max).
            mySql += " AND [Functionality] = @Functionality AND CAST([Explanation] AS NVARCHAR(MAX)) = @Explanation";
            int iIDX = 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnection);

            SqlParameter aparam0 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
            aparam0.Value = iParent;
            myCommand.Parameters.Add(aparam0);
            SqlParameter aparam1 = new SqlParameter("@Functionality", SqlDbType.NVarChar, 256);
            // A null argument becomes DBNull, and under SQL Server's default null handling = NULL
            // matches no row, so the result is then 0.
            if (sFunc == null) aparam1.Value = System.DBNull.Value;
            else aparam1.Value = sFunc;
            myCommand.Parameters.Add(aparam1);
            SqlParameter aparam2 = new SqlParameter("@Explanation", SqlDbType.NVarChar, -1);
            if (sExplanation == null) aparam2.Value = System.DBNull.Value;
            else aparam2.Value = sExplanation;
            myCommand.Parameters.Add(aparam2);

            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            // Only the first matching row is used; if several rows match, which one comes first is
            // left to the server.
            if (myReader.Read() && !myReader.IsDBNull(0)) iIDX = myReader.GetInt32(0);
            myReader.Close();
            myConnection.Close();
            return iIDX;
        }
        // Edit Records Of The List
        public int EditDB(String connStr, Boolean fChild, Boolean fCheckName)
        {
            int iErr = 0;
            int iFirst = 0;
            String sOperation = "";
            for (PBPrescribeExplanation a = this; a != null; a = a.next)
            {
                a.XParent_IDX = XParent_IDX;
                // With fCheckName the node's IDX is replaced by the lookup result, so an identical
                // current row under the same parent is edited and a node with no match is added,
                // even if it held an IDX before.
                if (fCheckName) a.IDX = FindByName(connStr, a.ExFunctionality, a.ExExplanation, a.XParent_IDX);
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection1 = new SqlConnection(connStr);
                sOperation = "PrescribeExplanationAdd";
                // Example: a node with IDX 0 is added; a node with IDX 12 is edited with @IDX 12.
                if (a.IDX > 0) sOperation = "PrescribeExplanationEdit";
                SqlCommand myCommand = new SqlCommand(sOperation, myConnection1);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter aRETURN_VALUE = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                aRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(aRETURN_VALUE);

                // Defaults are set before the parameters are built, and are written back onto the
                // node.
                if (String.IsNullOrEmpty(a.XParent_TBL)) a.XParent_TBL = "PrescribeSummary";
                if (String.IsNullOrEmpty(a.XParent_OBJ)) a.XParent_OBJ = "PBPrescribeSummary";

                SqlParameter aparam0 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                aparam0.Value = a.XSource_IDX;
                myCommand.Parameters.Add(aparam0);
                SqlParameter aparam1 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                aparam1.Value = a.XParent_IDX;
                myCommand.Parameters.Add(aparam1);
                SqlParameter aparam2 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (a.XParent_TBL == null) aparam2.Value = System.DBNull.Value;
                else aparam2.Value = a.XParent_TBL;
                myCommand.Parameters.Add(aparam2);
                SqlParameter aparam3 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (a.XParent_OBJ == null) aparam3.Value = System.DBNull.Value;
                else aparam3.Value = a.XParent_OBJ;
                myCommand.Parameters.Add(aparam3);
                SqlParameter aparam4 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (a.XCreateTime == null) aparam4.Value = System.DBNull.Value;
                else aparam4.Value = a.XCreateTime;
                myCommand.Parameters.Add(aparam4);
                SqlParameter aparam5 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (a.XTime == null) aparam5.Value = System.DBNull.Value;
                else aparam5.Value = a.XTime;
                myCommand.Parameters.Add(aparam5);
                SqlParameter aparam6 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (a.XOwner == null) aparam6.Value = System.DBNull.Value;
                else aparam6.Value = a.XOwner;
                myCommand.Parameters.Add(aparam6);
                SqlParameter aparam7 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                aparam7.Value = a.XReadPrvg;
                myCommand.Parameters.Add(aparam7);
                SqlParameter aparam8 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                aparam8.Value = a.XWritePrvg;
                myCommand.Parameters.Add(aparam8);
                SqlParameter aparam9 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                aparam9.Value = a.XCurrent;
                myCommand.Parameters.Add(aparam9);
                SqlParameter aparam10 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                aparam10.Value = a.XStatus;
                myCommand.Parameters.Add(aparam10);
                SqlParameter aparam11 = new SqlParameter("@Functionality", SqlDbType.NVarChar, 256);
                if (a.ExFunctionality == null) aparam11.Value = System.DBNull.Value;
                else aparam11.Value = a.ExFunctionality;
                myCommand.Parameters.Add(aparam11);
                SqlParameter aparam12 = new SqlParameter("@Explanation", SqlDbType.NText);
                if (a.ExExplanation == null) aparam12.Value = System.DBNull.Value;
                else aparam12.Value = a.ExExplanation;
                myCommand.Parameters.Add(aparam12);
                // @IDX is only added for the edit procedure; the add procedure gets the same
                // parameter list without it.
                if (a.IDX > 0)
                {
                    SqlParameter aparam13 = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    aparam13.Value = a.IDX;
                    myCommand.Parameters.Add(aparam13);
                }
                myConnection1.Open();
                myCommand.ExecuteNonQuery();
                myConnection1.Close();
                // The procedure's return value replaces the node's IDX for both add and edit.
                iErr = (int)aRETURN_VALUE.Value;
                if (fChild)
                {
                }
                // iFirst keeps the first positive return value; a.IDX is set after it on every
                // pass.
                if (iFirst <= 0) iFirst = iErr; a.IDX = iErr;
            }
            // Logs the operation of the last node, the head's Explanation text and the returned
            // index to the console.
            Console.WriteLine("PBPrescribeExplanation {0} {1}   => {2}", sOperation, ExExplanation, iFirst);
            return iFirst;
        }
        ////////////////////////////////////////////////////////
        //  Get Record 
        ////////////////////////////////////////////////////////
        //  Delete Record From IDX
        public int DeleteDB(String connStr, Boolean fChild)
        {
            for (PBPrescribeExplanation a = this; a != null; a = a.next)
            {
                if (fChild)
                {
                }
                // Nodes before that node have already been deleted, and nodes after it are not
                // visited.
                if (a.IDX <= 0) return 0;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("PrescribeExplanationDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter aRETURN_VALUE = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                aRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(aRETURN_VALUE);

                SqlParameter aparam0 = new SqlParameter("@IDX", SqlDbType.Int, 4);
                aparam0.Value = a.IDX;
                myCommand.Parameters.Add(aparam0);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            return 1;
        }
        //  Get Display String From IDX
        public String GetDisplayStr(String connStr, int iID)
        {
            String sReturn = iID.ToString() ?? "";
            String mySql = "SELECT Functionality FROM PrescribeExplanation WHERE XCurrent=1 AND IDX=" + iID;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand2 = new SqlCommand(mySql, myConnection);
            myConnection.Open();
            SqlDataReader myReader2 = myCommand2.ExecuteReader();
            while (myReader2.Read())
            {
                if (!myReader2.IsDBNull(0)) sReturn += " : " + myReader2.GetString(0);
            }
            myReader2.Close();
            myConnection.Close();
            return sReturn;
        }
        //  Get Record From IDX
        public int GetDB(String connStr, int iID, int cLevel, int maxLevel)
        {
            String mySql = "SELECT * FROM PrescribeExplanation WHERE IDX=" + iID;
            GetDBbySql(connStr, mySql, cLevel, maxLevel);
            return 1;
        }
        //  Get Record Include Versions From IDX
        public int GetDBx(String connStr, int iID, int cLevel, int maxLevel)
        {
            String mySql = "SELECT * FROM PrescribeExplanation WHERE IDX=" + iID + " UNION ALL SELECT * FROM PrescribeExplanation WHERE XPARENT_IDX IN ";
            mySql += " (SELECT XPARENT_IDX FROM PrescribeExplanation WHERE IDX=" + iID + ") AND IDX != " + iID;
            GetDBbySql(connStr, mySql, cLevel, maxLevel);
            return 1;
        }
        //  Get Record From Parent IDX (Last Version)
        public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            String mySql = "SELECT * from PrescribeExplanation where XParent_IDX = " + iPar + " AND XCurrent = 1";
            GetDBbySql(connStr, mySql, cLevel, maxLevel);
            return 1;
        }
        //  Get Record From SQL
        public int GetDBbySql(String connStr, String myQuery, int cLevel, int maxLevel)
        {
            PBPrescribeExplanation a; PBPrescribeExplanation aPrev = null;
            SqlConnection myConnection = new SqlConnection(connStr);

            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                // No rows leave this as it was; only rows read in this call are linked to each
                // other.
                if (i == 0) a = this;
                else a = new PBPrescribeExplanation();
                i++;
                if (aPrev != null) aPrev.next = a;
                // NULL columns are skipped, so the field keeps whatever value it held before, such
                // as the constructor defaults on new nodes.
                if (!myReader.IsDBNull(0)) a.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) a.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) a.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) a.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) a.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) a.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) a.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) a.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) a.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) a.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) a.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) a.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) a.ExFunctionality = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) a.ExExplanation = myReader.GetString(13);
                aPrev = a;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        //  Get Head Fields of Record
        public String GetDBHeadFields()
        {
            return "PrescribeExplanation.IDX,PrescribeExplanation.XSource_IDX,PrescribeExplanation.XParent_IDX,PrescribeExplanation.XParent_TBL,PrescribeExplanation.XParent_OBJ,PrescribeExplanation.XCreateTime,PrescribeExplanation.XTime,PrescribeExplanation.XOwner,PrescribeExplanation.XReadPrvg,PrescribeExplanation.XWritePrvg,PrescribeExplanation.XCurrent,PrescribeExplanation.XStatus";
        }
        //  Get Heads of Record From IDX
        public int GetDBHead(String connStr, int iID, int cLevel, int maxLevel)
        {
            String mySql = "SELECT PrescribeExplanation.IDX,PrescribeExplanation.XSource_IDX,PrescribeExplanation.XParent_IDX,PrescribeExplanation.XParent_TBL,PrescribeExplanation.XParent_OBJ,PrescribeExplanation.XCreateTime,PrescribeExplanation.XTime,PrescribeExplanation.XOwner,PrescribeExplanation.XReadPrvg,PrescribeExplanation.XWritePrvg,PrescribeExplanation.XCurrent,PrescribeExplanation.XStatus FROM PrescribeExplanation WHERE IDX=" + iID;
            GetDBHeadbySql(connStr, mySql, cLevel, maxLevel);
            return 1;
        }
        //  Get Heads of Record From Parent IDX (Last Versions)
        public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            String mySql = "SELECT PrescribeExplanation.IDX,PrescribeExplanation.XSource_IDX,PrescribeExplanation.XParent_IDX,PrescribeExplanation.XParent_TBL,PrescribeExplanation.XParent_OBJ,PrescribeExplanation.XCreateTime,PrescribeExplanation.XTime,PrescribeExplanation.XOwner,PrescribeExplanation.XReadPrvg,PrescribeExplanation.XWritePrvg,PrescribeExplanation.XCurrent,PrescribeExplanation.XStatus from PrescribeExplanation where XParent_IDX = " + iPar + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, mySql, cLevel, maxLevel);
            return 1;
        }
        //  Get Heads of Record From Filter
        public int GetDBHeadbyFilter(String connStr, String sFilter, int cLevel, int maxLevel)
        {
            String mySql = "SELECT PrescribeExplanation.IDX,PrescribeExplanation.XSource_IDX,PrescribeExplanation.XParent_IDX,PrescribeExplanation.XParent_TBL,PrescribeExplanation.XParent_OBJ,PrescribeExplanation.XCreateTime,PrescribeExplanation.XTime,PrescribeExplanation.XOwner,PrescribeExplanation.XReadPrvg,PrescribeExplanation.XWritePrvg,PrescribeExplanation.XCurrent,PrescribeExplanation.XStatus from PrescribeExplanation ";
            if (sFilter != null && sFilter != "") mySql += sFilter + " AND PrescribeExplanation.XCurrent = 1";
            else mySql += " WHERE PrescribeExplanation.XCurrent = 1";
            GetDBHeadbySql(connStr, mySql, cLevel, maxLevel);
            return 1;
        }
        //  Get Heads of Record From Filter
        public int GetDBHeadbyFilterX(String connStr, String sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            String mySql = "SELECT ";
            if (IsDistinct) mySql += " DISTINCT";
            if (nMax > 0) mySql += " TOP " + nMax.ToString();
            mySql += " PrescribeExplanation.IDX,PrescribeExplanation.XSource_IDX,PrescribeExplanation.XParent_IDX,PrescribeExplanation.XParent_TBL,PrescribeExplanation.XParent_OBJ,PrescribeExplanation.XCreateTime,PrescribeExplanation.XTime,PrescribeExplanation.XOwner,PrescribeExplanation.XReadPrvg,PrescribeExplanation.XWritePrvg,PrescribeExplanation.XCurrent,PrescribeExplanation.XStatus from PrescribeExplanation WHERE XCurrent = 1 ";
            // sFilter is appended after "WHERE XCurrent = 1 ", so it has to continue that
            // condition, for example by starting with AND.
            if (sFilter != null && sFilter != "") mySql += sFilter + " AND PrescribeExplanation.XCurrent = 1";
            else mySql += " AND PrescribeExplanation.XCurrent = 1";
            GetDBHeadbySql(connStr, mySql, cLevel, maxLevel);
            return 1;
        }
        //  Get Heads of Record From SQL
        public int GetDBHeadbySqlX(String connStr, String sQuery, int cLevel, int maxLevel)
        {
            String mySql = sQuery.Replace("$HEADFIELDS", "PrescribeExplanation.IDX,PrescribeExplanation.XSource_IDX,PrescribeExplanation.XParent_IDX,PrescribeExplanation.XParent_TBL,PrescribeExplanation.XParent_OBJ,PrescribeExplanation.XCreateTime,PrescribeExplanation.XTime,PrescribeExplanation.XOwner,PrescribeExplanation.XReadPrvg,PrescribeExplanation.XWritePrvg,PrescribeExplanation.XCurrent,PrescribeExplanation.XStatus");
            GetDBHeadbySql(connStr, mySql, cLevel, maxLevel);
            return 1;
        }

        //  Get Heads of Record From SQL
        public int GetDBHeadbySql(String connStr, String myQuery, int cLevel, int maxLevel)
        {
            PBPrescribeExplanation a; PBPrescribeExplanation aPrev = null;
            SqlConnection myConnection = new SqlConnection(connStr);

            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) a = this;
                else a = new PBPrescribeExplanation();
                i++;
                if (aPrev != null) aPrev.next = a;
                if (!myReader.IsDBNull(0)) a.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) a.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) a.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) a.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) a.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) a.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) a.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) a.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) a.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) a.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) a.XCurrent = myReader.GetInt32(10);
                // XStatus holds the stored value plus RecordStatusEnum.HeaderOnly, unlike
                // GetDBbySql, which keeps the stored value as is.
                if (!myReader.IsDBNull(11)) a.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                aPrev = a;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        //  Get Heads of Record From SQL into List
        public int GetDBHeadbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            PBPrescribeExplanation a; PBPrescribeExplanation aPrev = null;
            SqlConnection myConnection = new SqlConnection(connStr);

            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) a = this;
                else a = new PBPrescribeExplanation();
                i++;
                if (aPrev != null) aPrev.next = a;
                if (!myReader.IsDBNull(0)) a.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) a.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) a.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) a.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) a.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) a.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) a.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) a.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) a.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) a.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) a.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) a.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                aList.Add(a);
                aPrev = a;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        //  Get Record From SQL
        public int GetDBbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            PBPrescribeExplanation a; PBPrescribeExplanation aPrev = null;
            SqlConnection myConnection = new SqlConnection(connStr);

            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) a = this;
                else a = new PBPrescribeExplanation();
                i++;
                if (aPrev != null) aPrev.next = a;
                if (!myReader.IsDBNull(0)) a.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) a.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) a.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) a.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) a.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) a.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) a.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) a.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) a.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) a.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) a.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) a.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) a.ExFunctionality = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) a.ExExplanation = myReader.GetString(13);
                aList.Add(a);
                aPrev = a;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Follows next to the tail and returns it; for a single node this is the result.
        /// </summary>
        public PBPrescribeExplanation GetLast()
        {
            for (PBPrescribeExplanation a = this; a != null; a = a.next)
            {
                if (a.next == null) return a;
            }
            return null;
        }
        // Copy Fields
        public int XCopy(PBPrescribeExplanation bp)
        {
            if (bp == null) return 0;
            int i = 0;
            PBPrescribeExplanation bp0 = null;
            PBPrescribeExplanation bp1 = this;
            PBPrescribeExplanation bp2 = bp1;
            for (PBPrescribeExplanation a = bp; a != null; a = a.next)
            {
                // The first source node is copied into this; each later one gets a new object
                // linked after the previous copy.
                if (i != 0)
                {
                    bp1 = new PBPrescribeExplanation();
                    bp0.next = bp1;
                }
                i++;
                // IDX and aParent are not copied, so this keeps its own IDX and new nodes start at
                // 0, which makes EditDB add them unless fCheckName finds a match.
                bp1.XSource_IDX = a.XSource_IDX;
                bp1.XParent_IDX = a.XParent_IDX;
                bp1.XParent_TBL = a.XParent_TBL;
                bp1.XParent_OBJ = a.XParent_OBJ;
                bp1.XCreateTime = a.XCreateTime;
                bp1.XTime = a.XTime;
                bp1.XOwner = a.XOwner;
                bp1.XReadPrvg = a.XReadPrvg;
                bp1.XWritePrvg = a.XWritePrvg;
                bp1.XCurrent = a.XCurrent;
                bp1.XStatus = a.XStatus;
                bp1.ExFunctionality = a.ExFunctionality;
                bp1.ExExplanation = a.ExExplanation;
                bp0 = bp1;
            }
            return 1;
        }
        /// <summary>
        /// Renders the chain as indented "Name: value" lines separated by blank lines, with nind
        /// spaces before each line and header fields only when iopt is positive.
        /// </summary>
        public String ToString(int nind, int iopt)
        {
            String sReturn = "";
            // A node with IDX of 0 or less yields an empty string and stops the chain there,
            // because the recursion on next is after this check.
            if (IDX <= 0) return sReturn;
            String spad = "";
            for (int i = 0; i < nind; i++) spad += " ";
            sReturn += spad + "*IDX: " + IDX + "\r\n";
            if (iopt > 0)
            {
                sReturn += spad + "XSource_IDX: " + XSource_IDX + "\r\n";
                sReturn += spad + "XParent_IDX: " + XParent_IDX + "\r\n";
                sReturn += spad + "XParent_TBL: " + XParent_TBL + "\r\n";
                sReturn += spad + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) sReturn += spad + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime != null) sReturn += spad + "XTime: " + XTime + "\r\n";
                if (XOwner != null) sReturn += spad + "XOwner: " + XOwner + "\r\n";
                sReturn += spad + "XReadPrvg: " + XReadPrvg + "\r\n";
                sReturn += spad + "XWritePrvg: " + XWritePrvg + "\r\n";
                sReturn += spad + "XCurrent: " + XCurrent + "\r\n";
                sReturn += spad + "XStatus: " + XStatus + "\r\n";
            }
            sReturn += spad + "Functionality: " + ExFunctionality + "\r\n";
            sReturn += spad + "Explanation: " + ExExplanation + "\r\n";
            if (next != null) sReturn += "\r\n" + next.ToString(nind, iopt);
            return sReturn;
        }
        /// <summary>
        /// Renders the chain as HTML paragraphs, indenting each with nind non-breaking spaces and
        /// linking the index as "PBPrescribeExplanation:" followed by IDX.
        /// </summary>
        public String ToHTML(int nind)
        {
            String sReturn = "";
            // As in ToString, a non-positive IDX ends the output at that node.
            if (IDX <= 0) return sReturn;
            String spad = "";
            for (int i = 0; i < nind; i++) spad += "&nbsp;";
            sReturn += "<P class=\"MsoNormal\"><span>" + spad + "<b>*PrescribeExplanation: </b></span><a href=\"PBPrescribeExplanation:" + IDX + "\">" + IDX + "</a></P>";
            // Both text fields are HTML-encoded, so markup in them is shown as text.
            sReturn += "<P class=\"MsoNormal\"><span>" + spad + "&nbsp;&nbsp;<b>Functionality: </b>" + System.Net.WebUtility.HtmlEncode(ExFunctionality) + "</span></P>";
            sReturn += "<P class=\"MsoNormal\"><span>" + spad + "&nbsp;&nbsp;<b>Explanation: </b>" + System.Net.WebUtility.HtmlEncode(ExExplanation) + "</span></P>";
            if (next != null) sReturn += next.ToHTML(nind);
            return sReturn;
        }
        /// <summary>
        /// Renders each node as a tag line
        /// "*PrescribeExplanation:&lt;&lt;IDX@PBPrescribeExplanation:IDX&gt;&gt;" followed by its
        /// two text fields, indented by nind spaces.
        /// </summary>
        public String ToTagString(int nind)
        {
            String sReturn = "";
            if (IDX <= 0) return sReturn;
            String spad = "";
            for (int i = 0; i < nind; i++) spad += " ";
            // For IDX 7 the tag reads "<<7@PBPrescribeExplanation:7>>"; a node with IDX 0 or less
            // ends the output as in ToString.
            sReturn += spad + "*PrescribeExplanation:<<" + IDX + "@PBPrescribeExplanation:" + IDX + ">>\r\n";
            sReturn += spad + "  Functionality: " + ExFunctionality + "\r\n";
            sReturn += spad + "  Explanation: " + ExExplanation + "\r\n";
            if (next != null) sReturn += next.ToTagString(nind);
            return sReturn;
        }
    }
}
