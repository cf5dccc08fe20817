/*
 * Holds one row of the DgApply table and, through the next field, a singly linked chain of such
 * rows that all belong to one parent DGDrug record. Loading methods run a query, fill this
 * instance from the first row and append a new instance for each further row, so the caller's
 * object always becomes the head of the chain. Saving and deleting methods walk from this instance
 * to the end of the chain, opening a separate connection per node, and the save methods give every
 * node the head's XParent_IDX. The constructor and Init stamp the audit fields from
 * MDGlobal.MDGVar, and the To* methods render the chain as XML, plain text, HTML or tagged text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Drug
{
	[Serializable()]
	public class DGDgApply
    {
        /// <summary>
        /// Database key of the row, filled from the stored procedure return value on save or from
        /// column 0 on load. A value of 0 or less means the node has no row yet: EditDB then adds
        /// instead of edits, and the text and HTML renderers output nothing from that node on.
        /// </summary>
        public int IDX;
        public int XSource_IDX;
        /// <summary>
        /// Key of the owning DGDrug row. In AddDB and EditDB the head's value is copied onto every
        /// node before it is saved.
        /// </summary>
        public int XParent_IDX;
        public string XParent_TBL;
        public string XParent_OBJ;
        public Nullable<DateTime> XCreateTime;
        public Nullable<DateTime> XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        public int XCurrent;
        /// <summary>
        /// After any GetDBHead* load, this holds the stored status plus the HeaderOnly value, which
        /// marks a node whose DgApply_From and DgApply_Value were not read.
        /// </summary>
        public int XStatus;
        public string DgApply_From;
        public string DgApply_Value;
        /// <summary>
        /// Next node in the chain, or null at the end. Every chain-walking method here stops on
        /// null.
        /// </summary>
        public DGDgApply next;

        /// <summary>
        /// Passes each node's DgApply_Value by reference first to Helper.RemoveLink and then to
        /// Helper.SetLink with aList. Only that field is touched, and the walk covers the whole
        /// chain starting at this node.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (DGDgApply p = this; p != null; p = p.next)
            {
                Helper.RemoveLink(ref p.DgApply_Value);
                Helper.SetLink(ref p.DgApply_Value, aList);
            }
        }
        #region Custom code

        /// <summary>
        /// DGDrug record loaded by GetParentData. It stays null until that method runs with a
        /// positive XParent_IDX.
        /// </summary>
        public DGDrug aParent = null;
        #endregion

        /// <summary>
        /// Stamps both time fields with the local time, takes the owner and both privilege levels
        /// from MDGlobal.MDGVar, and sets the record to current and active, so a new node can be
        /// saved without filling the audit columns by hand.
        /// </summary>
        public DGDgApply()
        {
            XCreateTime = System.DateTime.Now;
            XTime = System.DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Sets the same audit values as the constructor, for an instance that already exists. Key,
        /// parent and content fields are left as they are.
        /// </summary>
        public void Init()
        {
            XCreateTime = System.DateTime.Now;
            XTime = System.DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Fills aParent from the DGDrug row keyed by XParent_IDX and passes cLevel and maxLevel
        /// through unchanged. When XParent_IDX is 0 or less, aParent keeps its previous value.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if(XParent_IDX > 0)
            {
                aParent = new DGDrug();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }

        /// <summary>
        /// Returns "" when there is no parent key, and otherwise the display string that
        /// DGDrug.GetDisplayStr builds for XParent_IDX.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0)
                return "";
            DGDrug aPar = new DGDrug();
            return aPar.GetDisplayStr(connStr, XParent_IDX);
        }

        /// <summary>
        /// Builds an XML fragment for this node and, when iOne is 0, for every following node,
        /// since the recursive call passes the same iOne and iHead. The recursive call passes an
        /// empty tag, so sTag wraps the whole chain only once. For example, sTag "R" and two nodes
        /// give "&lt;R&gt; &lt;DGDgApply&gt; ...&lt;/DGDgApply&gt;  &lt;DGDgApply&gt;
        /// ...&lt;/DGDgApply&gt; &lt;/R&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string s = "";
			if(sTag != "" && sTag != null)
			{
				s += "<" + sTag + "> ";
            }
            s += "<DGDgApply> ";
            s += "<DGDgApplytop ";
            s += "IDX='" + IDX.ToString() + "' ";
            // Audit and parent attributes are written only when iHead is positive. IDX and the two
            // content attributes are written in every case.
            if (iHead > 0)
            {
                s += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                s += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                s += "XParent_TBL='" + XParent_TBL + "' ";
                s += "XParent_OBJ='" + XParent_OBJ + "' ";
                if (XCreateTime != null)
                    s += "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null)
                    s += "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null) s += "XOwner='" + XOwner + "' ";
                s += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                s += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                s += "XCurrent='" + XCurrent.ToString() + "' ";
                s += "XStatus='" + XStatus.ToString() + "' ";
            }
			// The content fields go through SecurityElement.Escape, so quotes, ampersands and
			// angle brackets cannot break the single-quoted attribute. A null field leaves its
			// attribute out altogether.
			if(DgApply_From != null) s += "DgApply_From='"+System.Security.SecurityElement.Escape(DgApply_From)+"' ";
			if(DgApply_Value != null) s += "DgApply_Value='"+System.Security.SecurityElement.Escape(DgApply_Value)+"' ";
			s += "/>";

            s += "</DGDgApply> ";

            if(iOne == 0 && next != null)
                s += " " + next.ToXML(iOne, "", iHead);

			if(sTag != "" && sTag != null)
			{
				s += "</" + sTag + "> ";
            }
            return s;
        }

        /// <summary>
        /// Inserts every node of the chain through the DgApplyAdd stored procedure and writes the
        /// procedure's return value back into each node's IDX. The result is the first positive key
        /// returned. For example, if the return values are 0, 15 and 16, AddDB returns 15. An empty
        /// XParent_TBL or XParent_OBJ is set to "Drug" or "DGDrug" on the node itself before the
        /// node is sent.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int rid;
            int r = 0;
            string cmdText;
            DGDgApply mDgApply = this;
            // The head's parent key is captured once and forced onto every node, so all inserted
            // rows share one parent.
            int aParent_IDX = XParent_IDX;
            while (mDgApply != null)
            {
                mDgApply.XParent_IDX = aParent_IDX;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("DgApplyAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                // The procedure's RETURN_VALUE carries the new key, which is read after
                // ExecuteNonQuery.
                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);
                if (string.IsNullOrEmpty(mDgApply.XParent_TBL))
                {
                    mDgApply.XParent_TBL = "Drug";
                }
                if (string.IsNullOrEmpty(mDgApply.XParent_OBJ))
                {
                    mDgApply.XParent_OBJ = "DGDrug";
                }

                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = mDgApply.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);

                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = mDgApply.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);

                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (mDgApply.XParent_TBL == null)
                    parameterXParent_TBL.Value = System.DBNull.Value;
                else
                    parameterXParent_TBL.Value = mDgApply.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);

                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (mDgApply.XParent_OBJ == null)
                    parameterXParent_OBJ.Value = System.DBNull.Value;
                else
                    parameterXParent_OBJ.Value = mDgApply.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);

                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (mDgApply.XCreateTime == null)
                    parameterXCreateTime.Value = System.DBNull.Value;
                else
                    parameterXCreateTime.Value = mDgApply.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);

                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (mDgApply.XTime == null)
                    parameterXTime.Value = System.DBNull.Value;
                else
                    parameterXTime.Value = mDgApply.XTime;
                myCommand.Parameters.Add(parameterXTime);

                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (mDgApply.XOwner == null)
                    parameterXOwner.Value = System.DBNull.Value;
                else
                    parameterXOwner.Value = mDgApply.XOwner;
                myCommand.Parameters.Add(parameterXOwner);

                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = mDgApply.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);

                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = mDgApply.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);

                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = mDgApply.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);

                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = mDgApply.XStatus;
                myCommand.Parameters.Add(parameterXStatus);

                SqlParameter parameterDgApply_From = new SqlParameter("@DgApply_From", SqlDbType.NVarChar, 256);
                if (mDgApply.DgApply_From == null)
                    parameterDgApply_From.Value = System.DBNull.Value;
                else
                    parameterDgApply_From.Value = mDgApply.DgApply_From;
                myCommand.Parameters.Add(parameterDgApply_From);

                // NText is sent without a length, so DgApply_Value is not cut to a fixed size,
                // unlike DgApply_From, which is declared as 256 characters.
                SqlParameter parameterDgApply_Value = new SqlParameter("@DgApply_Value", SqlDbType.NText);
                if (mDgApply.DgApply_Value == null)
                    parameterDgApply_Value.Value = System.DBNull.Value;
                else
                    parameterDgApply_Value.Value = mDgApply.DgApply_Value;
                myCommand.Parameters.Add(parameterDgApply_Value);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                // The return value is read after the connection is closed. Output and return
                // parameters are already filled once ExecuteNonQuery has returned.
                rid = (int) parameterReturnValue.Value;
                mDgApply.IDX = rid;
                if (fChild)
                {
                }
                // Keeps the first positive key, so later nodes do not replace the head's key in
                // the result.
                if (r <= 0) r = rid;
                mDgApply = mDgApply.next;
            }
            return r;
        }

        /// <summary>
        /// Runs DgApplyCopy for the row iIDX with the given current and status values and returns
        /// the procedure's return value. It returns 0 without touching the database when iIDX is 0
        /// or less. This instance's fields are neither read nor changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0)
                return 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("DgApplyCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameterReturnValue.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(parameterReturnValue);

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
            int rid = (int) parameterReturnValue.Value;
            myConnection.Close();
            return rid;
        }

        /// <summary>
        /// Looks for a current row under parent iParent whose DgApply_From and DgApply_Value both
        /// equal the given strings exactly. It returns that row's IDX, or 0 when there is none. A
        /// null argument is sent as "", so it matches only rows holding an empty string, not rows
        /// holding NULL.
        /// </summary>
        public int FindByName(string connStr, string sName, string sContent, int iParent)
        {
            // DgApply_Value is cast to NVARCHAR(MAX) because SQL Server does not allow ntext in an
            // equality comparison.
            string myQuery = "SELECT IDX from [DgApply] where XCurrent = 1 AND XParent_IDX=@XParent_IDX AND [DgApply_From] = @DgApply_From AND CAST([DgApply_Value] AS NVARCHAR(MAX)) = @DgApply_Value";
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
            parameterXParent_IDX.Value = iParent;
            myCommand.Parameters.Add(parameterXParent_IDX);

            SqlParameter parameterDgApply_From = new SqlParameter("@DgApply_From", SqlDbType.NVarChar, 256);
            parameterDgApply_From.Value = sName ?? "";
            myCommand.Parameters.Add(parameterDgApply_From);

            // Size -1 declares the parameter as NVARCHAR(MAX), matching the cast on the column.
            SqlParameter parameterDgApply_Value = new SqlParameter("@DgApply_Value", SqlDbType.NVarChar, -1);
            parameterDgApply_Value.Value = sContent ?? "";
            myCommand.Parameters.Add(parameterDgApply_Value);

            myConnection.Open();
            // ExecuteScalar returns the first column of the first row, so when several rows match,
            // only one key comes back.
            object oIDX = myCommand.ExecuteScalar();
            myConnection.Close();
            if (oIDX == null || oIDX is DBNull)
                return 0;
            return (int)oIDX;

        }

        /// <summary>
        /// Saves each node of the chain: nodes with a positive IDX go to DgApplyEdit and all others
        /// to DgApplyAdd. Each node's IDX is then set to the procedure's return value. The result
        /// is the first positive key returned, as in AddDB.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            DGDgApply mDgApply = this;
            int rid = 0;
            int mR = 0;
            string cmdText = "";
            int aParent_IDX = XParent_IDX;
            while (mDgApply != null)
            {
                mDgApply.XParent_IDX = aParent_IDX;
                // With fCheckName set, the node's IDX is replaced by the key of a matching current
                // row under the same parent, or by 0 when nothing matches. A node holding a key
                // but no match is therefore sent to DgApplyAdd as a new row.
                if (fCheckName)
                    mDgApply.IDX = FindByName(connStr, mDgApply.DgApply_From, mDgApply.DgApply_Value, mDgApply.XParent_IDX);
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection1 = new SqlConnection(connStr);

                // The command name is chosen per node from the IDX held at this point, after any
                // FindByName lookup.
                cmdText = "DgApplyAdd";
                if (mDgApply.IDX > 0)
                    cmdText = "DgApplyEdit";
                SqlCommand myCommand = new SqlCommand(cmdText, myConnection1);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);

                if (string.IsNullOrEmpty(mDgApply.XParent_TBL))
                {
                    mDgApply.XParent_TBL = "Drug";
                }
                if (string.IsNullOrEmpty(mDgApply.XParent_OBJ))
                {
                    mDgApply.XParent_OBJ = "DGDrug";
                }

                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = mDgApply.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);

                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = mDgApply.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);

                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (mDgApply.XParent_TBL == null)
                    parameterXParent_TBL.Value = System.DBNull.Value;
                else
                    parameterXParent_TBL.Value = mDgApply.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);

                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (mDgApply.XParent_OBJ == null)
                    parameterXParent_OBJ.Value = System.DBNull.Value;
                else
                    parameterXParent_OBJ.Value = mDgApply.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);

                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (mDgApply.XCreateTime == null)
                    parameterXCreateTime.Value = System.DBNull.Value;
                else
                    parameterXCreateTime.Value = mDgApply.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);

                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (mDgApply.XTime == null)
                    parameterXTime.Value = System.DBNull.Value;
                else
                    parameterXTime.Value = mDgApply.XTime;
                myCommand.Parameters.Add(parameterXTime);

                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (mDgApply.XOwner == null)
                    parameterXOwner.Value = System.DBNull.Value;
                else
                    parameterXOwner.Value = mDgApply.XOwner;
                myCommand.Parameters.Add(parameterXOwner);

                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = mDgApply.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);

                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = mDgApply.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);

                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = mDgApply.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);

                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = mDgApply.XStatus;
                myCommand.Parameters.Add(parameterXStatus);

                SqlParameter parameterDgApply_From = new SqlParameter("@DgApply_From", SqlDbType.NVarChar, 256);
                if (mDgApply.DgApply_From == null)
                    parameterDgApply_From.Value = System.DBNull.Value;
                else
                    parameterDgApply_From.Value = mDgApply.DgApply_From;
                myCommand.Parameters.Add(parameterDgApply_From);

                SqlParameter parameterDgApply_Value = new SqlParameter("@DgApply_Value", SqlDbType.NText);
                if (mDgApply.DgApply_Value == null)
                    parameterDgApply_Value.Value = System.DBNull.Value;
                else
                    parameterDgApply_Value.Value = mDgApply.DgApply_Value;
                myCommand.Parameters.Add(parameterDgApply_Value);

                // @IDX is added only for the edit procedure. The add procedure receives the same
                // parameter list without a key.
                if (mDgApply.IDX > 0)
                {
                    SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    parameterIDX.Value = mDgApply.IDX;
                    myCommand.Parameters.Add(parameterIDX);
                }
                myConnection1.Open();
                myCommand.ExecuteNonQuery();
                myConnection1.Close();
                rid = (int)parameterReturnValue.Value;
                if(fChild)
                {
                }
                if(mR <= 0) mR = rid;
                mDgApply.IDX = rid;
                mDgApply = mDgApply.next;
            }
            // Logs the command name used for the last node, the head's DgApply_From and the
            // returned key.
            Console.WriteLine("DGDgApply {0} {1}  => {2}", cmdText, DgApply_From, mR);
            return mR;
        }

        /// <summary>
        /// Deletes the row of each node through DgApplyDelete and returns 1 after the whole chain.
        /// It stops and returns 0 at the first node whose IDX is 0 or less, and the rows of nodes
        /// before that node have already been deleted by then. Node objects and their IDX values
        /// are left unchanged.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            DGDgApply mDgApply = this;
            while (mDgApply != null)
            {
                if (fChild)
                {
                }
                if (mDgApply.IDX <= 0)
                    return 0 ;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("DgApplyDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);
                SqlParameter parameterDgApply_ID = new SqlParameter("@IDX", SqlDbType.Int, 4);
                parameterDgApply_ID.Value = mDgApply.IDX;
                myCommand.Parameters.Add(parameterDgApply_ID);
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                mDgApply = mDgApply.next;
            }
            return 1;
        }

        /// <summary>
        /// Returns the key as text, followed by " : " and DgApply_From for each current row with
        /// that key whose DgApply_From is not NULL. For example, key 12 gives "12" when no such row
        /// exists and "12 : abc" when one row holds "abc".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string s = iID.ToString() ?? "";
            string myQuery = "SELECT DgApply_From FROM DgApply WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) s += " : " + myReader.GetString(0);
            }
            myReader.Close();
            myConnection.Close();
            return s;
        }

        /// <summary>
        /// Loads the row with key iID into this instance whether or not that row is current, and
        /// always returns 1.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM DgApply WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads the row iID together with every other row that shares its XParent_IDX, with no
        /// filter on XCurrent, into a chain starting at this instance.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM DgApply WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM DgApply WHERE XPARENT_IDX IN " +
            " (SELECT XPARENT_IDX FROM DgApply WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads all current rows of parent iPar into a chain headed by this instance.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from DgApply where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Runs any query whose first fourteen columns are in DgApply's table order, because fields
        /// are read by ordinal position. The first row fills this instance, and each later row
        /// fills a new instance linked after the previous one. A NULL column leaves the field's
        /// existing value, and an empty result leaves this instance as it was.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDgApply p = null;
            DGDgApply l = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int first = 0;
            while (myReader.Read())
            {
                if (first == 0)
                    p = this;
                else p = new DGDgApply();
                first++;
                if (l != null) l.next = p;
                if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) p.DgApply_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) p.DgApply_Value = myReader.GetString(13);
                l = p;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Get a string that contain the field list for header only query
        /// </summary>
        public string GetDBHeadFields()
        {
            // Same twelve columns, in the same order, that the GetDBHeadbySql overloads read by
            // ordinal. Both content columns are left out.
            return "DgApply.IDX,DgApply.XSource_IDX,DgApply.XParent_IDX,DgApply.XParent_TBL,DgApply.XParent_OBJ,DgApply.XCreateTime,DgApply.XTime,DgApply.XOwner,DgApply.XReadPrvg,DgApply.XWritePrvg,DgApply.XCurrent,DgApply.XStatus";
        }

        /// <summary>
        /// Loads only the audit and parent columns of row iID, so DgApply_From and DgApply_Value
        /// keep whatever this instance held before.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DgApply.IDX,DgApply.XSource_IDX,DgApply.XParent_IDX,DgApply.XParent_TBL,DgApply.XParent_OBJ,DgApply.XCreateTime,DgApply.XTime,DgApply.XOwner,DgApply.XReadPrvg,DgApply.XWritePrvg,DgApply.XCurrent,DgApply.XStatus FROM DgApply WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DgApply.IDX,DgApply.XSource_IDX,DgApply.XParent_IDX,DgApply.XParent_TBL,DgApply.XParent_OBJ,DgApply.XCreateTime,DgApply.XTime,DgApply.XOwner,DgApply.XReadPrvg,DgApply.XWritePrvg,DgApply.XCurrent,DgApply.XStatus from DgApply where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// sFilter is appended directly after "from DgApply ", so a non-empty filter must supply
        /// its own WHERE clause. The current-row condition is then joined to it with AND.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DgApply.IDX,DgApply.XSource_IDX,DgApply.XParent_IDX,DgApply.XParent_TBL,DgApply.XParent_OBJ,DgApply.XCreateTime,DgApply.XTime,DgApply.XOwner,DgApply.XReadPrvg,DgApply.XWritePrvg,DgApply.XCurrent,DgApply.XStatus from DgApply ";
            if(sFilter != null && sFilter != "")
              myQuery += sFilter +" AND DgApply.XCurrent = 1";
            else  myQuery += " WHERE DgApply.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Builds SELECT [DISTINCT] [TOP nMax] with the head columns and a built-in "WHERE XCurrent
        /// = 1". sFilter is appended right after that clause, so it must begin with a connective
        /// such as AND. An nMax of 0 or less leaves out TOP.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if(IsDistinct)
              myQuery += " DISTINCT";
            if(nMax > 0)
              myQuery += " TOP " + nMax.ToString();
            myQuery += " DgApply.IDX,DgApply.XSource_IDX,DgApply.XParent_IDX,DgApply.XParent_TBL,DgApply.XParent_OBJ,DgApply.XCreateTime,DgApply.XTime,DgApply.XOwner,DgApply.XReadPrvg,DgApply.XWritePrvg,DgApply.XCurrent,DgApply.XStatus from DgApply WHERE XCurrent = 1 ";
            if(sFilter != null && sFilter != "")
              myQuery += sFilter +" AND DgApply.XCurrent = 1";
            else  myQuery += " AND DgApply.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            // Every occurrence of $HEADFIELDS in sQuery is replaced with the head column list
            // before the query is run.
            string myQuery = sQuery.Replace("$HEADFIELDS", "DgApply.IDX,DgApply.XSource_IDX,DgApply.XParent_IDX,DgApply.XParent_TBL,DgApply.XParent_OBJ,DgApply.XCreateTime,DgApply.XTime,DgApply.XOwner,DgApply.XReadPrvg,DgApply.XWritePrvg,DgApply.XCurrent,DgApply.XStatus");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Works like GetDBbySql but reads only the twelve head columns, and adds the HeaderOnly
        /// value to XStatus. That value lets later code tell that the content fields were not
        /// loaded.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDgApply p = null;
            DGDgApply l = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int first = 0;
            while (myReader.Read())
            {
                if (first == 0)
                    p = this;
                else p = new DGDgApply();
                first++;
                if (l != null) l.next = p;
                if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                l = p;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Same as the other GetDBHeadbySql overload, but also appends each filled node to aList.
        /// The list and the chain therefore hold the same objects, with this instance as the first
        /// entry.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
        {
            DGDgApply p = null;
            DGDgApply l = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int first = 0;
            while (myReader.Read())
            {
                if (first == 0)
                    p = this;
                else p = new DGDgApply();
                first++;
                if (l != null) l.next = p;
                if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                aList.Add(p);
                l = p;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Same as GetDBbySql, but each filled node, this instance first, is also appended to
        /// aList.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
        {
            DGDgApply p = null;
            DGDgApply l = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int first = 0;
            while (myReader.Read())
            {
                if (first == 0)
                    p = this;
                else p = new DGDgApply();
                first++;
                if (l != null) l.next = p;
                if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) p.DgApply_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) p.DgApply_Value = myReader.GetString(13);
                aList.Add(p);
                l = p;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Follows next links from this node and returns the last node of the chain.
        /// </summary>
        public DGDgApply GetLast()
        {
            for (DGDgApply pd = this; pd != null; pd = pd.next)
            {
                if (pd.next == null)
                    return pd;
            }
            return null;
        }
        /// <summary>
        /// Copies every field except IDX from the bp chain into this chain, reusing this instance
        /// for the first node and creating a new node for each further one. This instance keeps its
        /// own IDX and the new nodes get 0, so EditDB without fCheckName adds the new nodes as new
        /// rows. The function returns 0 when bp is null and 1 otherwise.
        /// </summary>
        public int XCopy(DGDgApply bp)
        {
            if (bp == null) return 0;
            int first = 0;
            DGDgApply pd = null;
            DGDgApply p = this;
            DGDgApply l = p;
            for (DGDgApply mp = bp; mp != null; mp = mp.next)
            {
                // The first pass writes into this instance. Each later pass creates a node and
                // links it after the one written before, so with a multi-node bp, this instance's
                // old successors are dropped from the chain.
                if (first != 0)
                {
                    p = new DGDgApply();
                    pd.next = p;
                }
                first++;
                p.XSource_IDX = mp.XSource_IDX;
                p.XParent_IDX = mp.XParent_IDX;
                p.XParent_TBL = mp.XParent_TBL;
                p.XParent_OBJ = mp.XParent_OBJ;
                p.XCreateTime = mp.XCreateTime;
                p.XTime = mp.XTime;
                p.XOwner = mp.XOwner;
                p.XReadPrvg = mp.XReadPrvg;
                p.XWritePrvg = mp.XWritePrvg;
                p.XCurrent = mp.XCurrent;
                p.XStatus = mp.XStatus;
                p.DgApply_From = mp.DgApply_From;
                p.DgApply_Value = mp.DgApply_Value;
                pd = p;
            }
            return 1;
        }

        /// <summary>
        /// Renders the node as indented "name: value" lines, with nind spaces before each line, and
        /// adds the audit fields when iopt is positive. The following nodes are appended after a
        /// blank line, so the output stops at the first node with an IDX of 0 or less.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string s = "";
            if (IDX <= 0) return s;
            string mInd = "";
            for (int i = 0; i < nind; i++) mInd += " ";
            s += mInd + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                s += mInd + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                s += mInd + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                s += mInd + "XParent_TBL: " + XParent_TBL + "\r\n";
                s += mInd + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null)
                    s += mInd + "XCreateTime: " + XCreateTime.ToString()+ "\r\n";
                if (XTime != null)
                    s += mInd + "XTime: " + XTime.ToString()+ "\r\n";
                if (XOwner != null) s += mInd + "XOwner: " + XOwner + "\r\n";
                s += mInd + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                s += mInd + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                s += mInd + "XCurrent: " + XCurrent.ToString() + "\r\n";
                s += mInd + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            s += mInd + "DgApply_From: " + DgApply_From + "\r\n";
            s += mInd + "DgApply_Value: " + DgApply_Value + "\r\n";
            if(next != null) s += "\r\n" + next.ToString(nind, iopt);
            return s;
        }

        /// <summary>
        /// Renders each node as paragraphs, indented by nind non-breaking spaces, with a
        /// "DGDgApply:IDX" link and HTML-encoded content fields. Output stops at the first node
        /// with an IDX of 0 or less.
        /// </summary>
        public string ToHTML(int nind)
        {
            string s = "";
            if (IDX <= 0) return s;
			string mInd = "";
			 for(int i = 0; i < nind; i++) mInd += "&nbsp;";
            s += "<P class=\"MsoNormal\"><span>" + mInd + "<b>*DgApply: </b></span><a href=\"DGDgApply:"+IDX.ToString()+"\">"+IDX.ToString()+"</a></P>";
            s += "<P class=\"MsoNormal\"><span>" + mInd + "&nbsp;&nbsp;<b>DgApply_From: </b>" + System.Net.WebUtility.HtmlEncode(DgApply_From) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + mInd + "&nbsp;&nbsp;<b>DgApply_Value: </b>" + System.Net.WebUtility.HtmlEncode(DgApply_Value) + "</span></P>";
            if (next != null) s += next.ToHTML(nind);
            return s;
        }

        /// <summary>
        /// Produces text lines headed by a tag token built from the key. For example, IDX 7 gives
        /// "*DgApply:&lt;&lt;7@DGDgApply:7&gt;&gt;". The following nodes use the same indentation
        /// and stop at the first node with an IDX of 0 or less.
        /// </summary>
        public string ToTagString(int nind)
        {
            string s = "";
            if (IDX <= 0) return s;
			string mInd = "";
			 for(int i = 0; i < nind; i++) mInd += " ";
            s += mInd + "*DgApply:<<" + IDX.ToString() + "@DGDgApply:" + IDX.ToString() + ">>\r\n";
            s += mInd + "  DgApply_From: " + DgApply_From + "\r\n";
            s += mInd + "  DgApply_Value: " + DgApply_Value + "\r\n";
            if (next != null) s += next.ToTagString(nind);
            return s;
        }
    }
}
