/*
 * Maps rows of the PairUsage table to objects chained through the next field, so one instance can
 * carry a whole list of usage rows. Loaders run a query, fill this instance from the first row and
 * append a new node for each further row. Writers walk the chain from the node they are called on,
 * give every node that node's XParent_IDX, and call a stored procedure once per node on a
 * connection of its own. Header loaders read only the first twelve columns and add HeaderOnly to
 * the status. The text, HTML and XML formatters recurse along next. The constructor and Init stamp
 * times, owner, privileges and the current and active flags from MDGVar.
 */
using System;
using System.Data.SqlClient;

namespace Com.Torvilio.Pair
{
    /// <summary>
    /// Each instance is one PairUsage row and also the head of a singly linked list through next.
    /// Most methods act on the chain that starts at the instance they are called on, not on a
    /// single row.
    /// </summary>
    [Serializable]
    public class DGPairUsage
    {
        /// <summary>
        /// Database key of the row. A value of 0 or less means the node has not been stored:
        /// DeleteDB stops there, and ToString, ToHTML and ToTagString return an empty string. AddDB
        /// and EditDB overwrite it with the stored procedure's return value.
        /// </summary>
        public int IDX;
        public int XSource_IDX;
        /// <summary>
        /// Key of the owning pair row. GetParentData does nothing and GetParentStr returns "" when
        /// this is 0 or less. AddDB and EditDB copy the value held by the node they are called on
        /// to every later node in the chain.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// When this or XParent_OBJ is null or empty, AddDB and EditDB set it on the object itself
        /// to "DrugPair" or "DGDrugPair" before sending it, so the default is still there after the
        /// call.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Nullable so that a missing time can be sent as DBNull. ToXML and ToString leave out both
        /// time fields when they are null.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// The queries here filter on XCurrent = 1. The constructor sets this field from
        /// MDGVar.XCurrent.Current cast to int.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Header loaders store the database status plus RecordStatusEnum.HeaderOnly, so after a
        /// header load this holds the combined value, not the raw column.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// Sent as NVarChar(256). Together with Usage_Value and the parent key it forms the match
        /// that FindByName uses.
        /// </summary>
        public string Usage_From;
        /// <summary>
        /// Sent as NText and read back with GetString. ResetLink rewrites it in place on every
        /// node.
        /// </summary>
        public string Usage_Value;
        /// <summary>
        /// Following node in the chain; null ends the list. The loaders and XCopy link new nodes
        /// here.
        /// </summary>
        public DGPairUsage next;
        /// <summary>
        /// For each node from this one to the end, RemoveLink runs first and SetLink second on the
        /// same Usage_Value. Both take the field by ref, so each call may replace the node's string
        /// and SetLink sees the result of RemoveLink.
        /// </summary>
        public void ResetLink(System.Collections.Generic.List<Com.Torvilio.XHelper.SubjectXX> aList)
        {
            DGPairUsage x = this;
            while (x != null)
            {
                Com.Torvilio.XHelper.Helper.RemoveLink(ref x.Usage_Value);
                Com.Torvilio.XHelper.Helper.SetLink(ref x.Usage_Value, aList);
                x = x.next;
            }
        }
        /// <summary>
        /// Stays null until GetParentData loads it, and stays null there as well when XParent_IDX
        /// is 0 or less.
        /// </summary>
        public DGDrugPair aParent = null;
        /// <summary>
        /// Stamps both times with the local DateTime.Now, takes owner and privileges from MDGVar at
        /// the moment of construction, and marks the node current and active. The loaders skip NULL
        /// columns, so these defaults survive on any new node whose column is NULL.
        /// </summary>
        public DGPairUsage()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;

            XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;

            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Repeats the constructor's stamping on an existing object. It resets only these seven
        /// fields and leaves IDX, the parent fields, the usage text and next untouched.
        /// </summary>
        public void Init()
        {

            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;

            XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;

            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Replaces aParent with a fresh DGDrugPair on every call and passes cLevel and maxLevel
        /// through unchanged to its GetDB.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new DGDrugPair();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Returns "" when there is no parent key. Otherwise it returns what
        /// DGDrugPair.GetDisplayStr gives for XParent_IDX. It does not set aParent.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <=0)
                return "";

            DGDrugPair parent = new DGDrugPair();
            string ss=parent.GetDisplayStr(connStr, XParent_IDX);
            return ss;
        }
        /// <summary>
        /// Wraps the output in sTag when that tag is non-empty, then writes a DGPairUsage element
        /// holding a self-closing DGPairUsagetop element whose attributes are the fields. iHead
        /// &gt; 0 adds the header fields. iOne == 0 appends the following nodes recursively with an
        /// empty tag, so the wrapper encloses the whole chain once. Example: tag "List" with two
        /// nodes gives "&lt;List&gt; &lt;DGPairUsage&gt; &lt;DGPairUsagetop IDX='5'
        /// .../&gt;&lt;/DGPairUsage&gt;  &lt;DGPairUsage&gt; ... &lt;/DGPairUsage&gt; &lt;/List&gt;
        /// ".
        /// </summary>
        public string ToXML(int iOne, String sTag, int iHead)
        {
            string s = "";

            if (sTag != "" && sTag != null)
            {
                s += "<" + sTag + "> ";
            }
            s = s + "<DGPairUsage> ";

            s = s + "<DGPairUsagetop ";
            s = s + "IDX='" + this.IDX + "' ";
            if (iHead > 0)
            {
                s = s + "XSource_IDX='" + this.XSource_IDX + "' ";
                s = s + "XParent_IDX='" + this.XParent_IDX + "' ";
                s = s + "XParent_TBL='" + this.XParent_TBL + "' ";
                s = s + "XParent_OBJ='" + this.XParent_OBJ + "' ";
                // Dates are written with DateTime's default ToString, so the text follows the
                // current culture.
                if (this.XCreateTime != null) s = s + "XCreateTime='" + this.XCreateTime + "' ";
                if (this.XTime != null) s = s + "XTime='" + this.XTime + "' ";
                if (this.XOwner != null) s = s + "XOwner='" + this.XOwner + "' ";
                s = s + "XReadPrvg='" + this.XReadPrvg + "' ";
                s = s + "XWritePrvg='" + this.XWritePrvg + "' ";
                s = s + "XCurrent='" + this.XCurrent + "' ";
                s = s + "XStatus='" + this.XStatus + "' ";
            }
            // SecurityElement.Escape turns quotes, ampersands and angle brackets in the usage text
            // into entities. A null value leaves its attribute out entirely.
            if (this.Usage_From != null) s = s + "Usage_From='" + System.Security.SecurityElement.Escape(this.Usage_From) + "' ";
            if (this.Usage_Value != null) s = s + "Usage_Value='" + System.Security.SecurityElement.Escape(this.Usage_Value) + "' ";
            s += "/>";
            s = s + "</" + "DGPairUsage> ";

            // Recursion depth grows with the length of the chain, one call per node.
            if (iOne == 0 && this.next != null) s = s + " " + next.ToXML(iOne, "", iHead);

            if (sTag != "" && sTag != null)
            {
                s = s + "</" + sTag + "> ";
            }
            return s;
        }
        /// <summary>
        /// Inserts every node from this one onward through PairUsageAdd, including nodes that
        /// already have an IDX. The procedure's return value becomes each node's IDX. The method
        /// returns the first positive value seen, or 0 if none is positive.
        /// </summary>
        public int AddDB(String connStr, bool fChild, bool fCheckName)
        {
            int j1 = 0;
            int iid = 0;
            String sqlS = "";

            DGPairUsage mm = this;
            // The parent key is read once from the starting node, before the loop, so every node
            // in the chain is stored under that parent whatever its own XParent_IDX was.
            int pIdx = this.XParent_IDX;
            while (mm != null)
            {
                mm.XParent_IDX = pIdx;
                // A new connection is opened for each node and closed right after its single
                // ExecuteNonQuery.
                SqlConnection myConn = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("PairUsageAdd", myConn);
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter myParm1 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                myParm1.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm1);
                if (String.IsNullOrEmpty(mm.XParent_TBL))
                    mm.XParent_TBL = "DrugPair";
                if (String.IsNullOrEmpty(mm.XParent_OBJ))
                    mm.XParent_OBJ = "DGDrugPair";
                SqlParameter myParm2 = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                myParm2.Value = mm.XSource_IDX;
                myCommand.Parameters.Add(myParm2);
                SqlParameter myParm3 = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                myParm3.Value = mm.XParent_IDX;
                myCommand.Parameters.Add(myParm3);
                SqlParameter myParm4 = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (mm.XParent_TBL == null) myParm4.Value = System.DBNull.Value;
                else myParm4.Value = mm.XParent_TBL;
                myCommand.Parameters.Add(myParm4);
                SqlParameter myParm5 = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (mm.XParent_OBJ == null) myParm5.Value = System.DBNull.Value;
                else myParm5.Value = mm.XParent_OBJ;
                myCommand.Parameters.Add(myParm5);
                SqlParameter myParm6 = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (mm.XCreateTime == null) myParm6.Value = System.DBNull.Value;
                else myParm6.Value = mm.XCreateTime;
                myCommand.Parameters.Add(myParm6);
                SqlParameter myParm7 = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (mm.XTime == null) myParm7.Value = System.DBNull.Value;
                else myParm7.Value = mm.XTime;
                myCommand.Parameters.Add(myParm7);
                SqlParameter myParm8 = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (mm.XOwner == null) myParm8.Value = System.DBNull.Value;
                else myParm8.Value = mm.XOwner;
                myCommand.Parameters.Add(myParm8);
                SqlParameter myParm9 = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                myParm9.Value = mm.XReadPrvg;
                myCommand.Parameters.Add(myParm9);
                SqlParameter myParm10 = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                myParm10.Value = mm.XWritePrvg;
                myCommand.Parameters.Add(myParm10);
                SqlParameter myParm11 = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                myParm11.Value = mm.XCurrent;
                myCommand.Parameters.Add(myParm11);
                SqlParameter myParm12 = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                myParm12.Value = mm.XStatus;
                myCommand.Parameters.Add(myParm12);
                SqlParameter myParm13 = new SqlParameter("@Usage_From", System.Data.SqlDbType.NVarChar, 256);
                if (mm.Usage_From == null) myParm13.Value = System.DBNull.Value;
                else myParm13.Value = mm.Usage_From;
                myCommand.Parameters.Add(myParm13);
                SqlParameter myParm14 = new SqlParameter("@Usage_Value", System.Data.SqlDbType.NText);
                if (mm.Usage_Value == null) myParm14.Value = System.DBNull.Value;
                else myParm14.Value = mm.Usage_Value;
                myCommand.Parameters.Add(myParm14);
                myConn.Open();
                myCommand.ExecuteNonQuery();
                myConn.Close();
                // The return-value parameter is filled by ExecuteNonQuery and is cast straight to
                // int and taken as the new row's key.
                j1 = (int)myParm1.Value;
                mm.IDX = j1;
                if (fChild)
                {
                }

                // iid keeps the first positive key. Example: if the procedure returns 0, 12, 13
                // for three nodes, iid becomes 12.
                if (iid <= 0)
                    iid = j1;
                
                mm = mm.next;

            }
            return iid;
        }
        /// <summary>
        /// Asks PairUsageCopy to copy row iIDX with the given XCurrent and XStatus, and returns the
        /// procedure's return value. This object is not read or changed. When iIDX is 0 or less it
        /// returns 0 without contacting the database.
        /// </summary>
        public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0)
                return 0;

            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("PairUsageCopy", myConn);
            myCommand.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter myParm1 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            myParm1.Direction = System.Data.ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(myParm1);
            SqlParameter myParm2 = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
            myParm2.Value = iIDX;
            myCommand.Parameters.Add(myParm2);
            SqlParameter myParm3 = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
            myParm3.Value = iCurrent;
            myCommand.Parameters.Add(myParm3);
            SqlParameter myParm4 = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
            myParm4.Value = iStatus;
            myCommand.Parameters.Add(myParm4);
            myConn.Open();
            myCommand.ExecuteNonQuery();
            int j1 = (int)myParm1.Value;
            myConn.Close();
            return j1;
        }

        /// <summary>
        /// Finds a current row under iParent whose Usage_From and Usage_Value both equal the given
        /// text. Single quotes in sName are doubled, and the NText column is cast to NVARCHAR(MAX)
        /// because SQL Server cannot compare ntext with =. The result is loaded into a temporary
        /// object and its IDX is returned: the first row read when several match, or 0 when none
        /// matches.
        /// </summary>
        public int FindByName(string connStr, String sName, String sContent, int iParent)
        {
            String safeName = sName == null ? null : sName.Replace("'", "''");
            String myQuery = "SELECT * from [PairUsage] where XCurrent = 1 AND XParent_IDX=" + iParent + " AND [Usage_From] = N'" + safeName + "' AND CAST([Usage_Value] AS NVARCHAR(MAX)) = N'" + Com.Torvilio.XHelper.Helper.MakeGoodSqlValue(sContent) + "'";

            DGPairUsage x=new DGPairUsage();
            x.GetDBbySql(connStr, myQuery, 0, -1);

            return x.IDX;
        }
        public int EditDB(String connStr, bool fChild, bool fCheckName)
        {
            DGPairUsage mm = this;
            int j1 = 0;
            int iid = 0;
            String sqlS = "";

            int pIdx = this.XParent_IDX;
            while (mm != null)
            {
                mm.XParent_IDX = pIdx;
                // With fCheckName, IDX is replaced by the lookup result, including 0 when nothing
                // matches. A node whose text was changed is then added as a new row instead of
                // edited.
                if (fCheckName)
                    mm.IDX = FindByName(connStr, mm.Usage_From, mm.Usage_Value, mm.XParent_IDX);

                SqlConnection myConn = new SqlConnection(connStr);
                SqlConnection myCommCon = new SqlConnection(connStr);
                sqlS = "PairUsageAdd";
                // The procedure is chosen again for each node, so one chain can mix edits and
                // inserts.
                if (mm.IDX > 0) sqlS = "PairUsageEdit";
                SqlCommand myCommand = new SqlCommand(sqlS, myCommCon);
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter myParm1 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                myParm1.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm1);
                if (String.IsNullOrEmpty(mm.XParent_TBL))
                    mm.XParent_TBL = "DrugPair";
                if (String.IsNullOrEmpty(mm.XParent_OBJ))
                    mm.XParent_OBJ = "DGDrugPair";
                SqlParameter myParm2 = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                myParm2.Value = mm.XSource_IDX;
                myCommand.Parameters.Add(myParm2);
                SqlParameter myParm3 = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                myParm3.Value = mm.XParent_IDX;
                myCommand.Parameters.Add(myParm3);
                SqlParameter myParm4 = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (mm.XParent_TBL == null) myParm4.Value = System.DBNull.Value;
                else myParm4.Value = mm.XParent_TBL;
                myCommand.Parameters.Add(myParm4);
                SqlParameter myParm5 = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (mm.XParent_OBJ == null) myParm5.Value = System.DBNull.Value;
                else myParm5.Value = mm.XParent_OBJ;
                myCommand.Parameters.Add(myParm5);
                SqlParameter myParm6 = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (mm.XCreateTime == null) myParm6.Value = System.DBNull.Value;
                else myParm6.Value = mm.XCreateTime;
                myCommand.Parameters.Add(myParm6);
                SqlParameter myParm7 = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (mm.XTime == null) myParm7.Value = System.DBNull.Value;
                else myParm7.Value = mm.XTime;
                myCommand.Parameters.Add(myParm7);
                SqlParameter myParm8 = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (mm.XOwner == null) myParm8.Value = System.DBNull.Value;
                else myParm8.Value = mm.XOwner;
                myCommand.Parameters.Add(myParm8);
                SqlParameter myParm9 = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                myParm9.Value = mm.XReadPrvg;
                myCommand.Parameters.Add(myParm9);
                SqlParameter myParm10 = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                myParm10.Value = mm.XWritePrvg;
                myCommand.Parameters.Add(myParm10);
                SqlParameter myParm11 = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                myParm11.Value = mm.XCurrent;
                myCommand.Parameters.Add(myParm11);
                SqlParameter myParm12 = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                myParm12.Value = mm.XStatus;
                myCommand.Parameters.Add(myParm12);
                SqlParameter myParm13 = new SqlParameter("@Usage_From", System.Data.SqlDbType.NVarChar, 256);
                if (mm.Usage_From == null) myParm13.Value = System.DBNull.Value;
                else myParm13.Value = mm.Usage_From;
                myCommand.Parameters.Add(myParm13);
                SqlParameter myParm14 = new SqlParameter("@Usage_Value", System.Data.SqlDbType.NText);
                if (mm.Usage_Value == null) myParm14.Value = System.DBNull.Value;
                else myParm14.Value = mm.Usage_Value;
                myCommand.Parameters.Add(myParm14);
                // Only PairUsageEdit receives @IDX, and it is added after the shared parameters.
                if (mm.IDX > 0)
                {
                    SqlParameter myParm15 = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                    myParm15.Value = mm.IDX;
                    myCommand.Parameters.Add(myParm15);
                }
                myCommCon.Open();
                myCommand.ExecuteNonQuery();
                myCommCon.Close();
                j1 = (int)myParm1.Value;
                if (fChild)
                {
                }

                if (iid <= 0)
                    iid = j1;

                // Whatever PairUsageEdit returns becomes the node's IDX. Later edits, deletes and
                // the formatters rely on that value being the row key.
                mm.IDX = j1;

                mm = mm.next;
            }
            // Prints the procedure chosen for the last node, this node's Usage_From and the first
            // key returned.
            System.Console.WriteLine("DGPairUsage {0} {1}  => {2}", sqlS, Usage_From, iid);
            return iid;
        }
        /// <summary>
        /// Calls PairUsageDelete for each node. At the first node with IDX 0 or less it returns 0
        /// at once, so nodes before it are already deleted and nodes after it are not. It returns 1
        /// when the whole chain was walked. Node IDX values are not reset.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            DGPairUsage mm = this;
            while (mm != null)
            {
                if (fChild)
                {
                }

                if (mm.IDX <= 0)
                    return 0;

                SqlConnection myConn = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("PairUsageDelete", myConn);
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter myParm1 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                myParm1.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm1);
                SqlParameter myParm2 = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                myParm2.Value = mm.IDX;
                myCommand.Parameters.Add(myParm2);
                myConn.Open();
                myCommand.ExecuteNonQuery();
                myConn.Close();

                mm = mm.next;
            }
            return 1;
        }
        /// <summary>
        /// Reads the current row iID, not this object, and joins the id with the non-NULL usage
        /// columns. Example: id 7 with "oral" and "twice" gives "7 : oral : twice". When no current
        /// row exists, the result is just "7".
        /// </summary>
        public String GetDisplayStr(string connStr,int iID)
        {
            String sRet = iID.ToString();
            String sqlS = "SELECT Usage_From,Usage_Value FROM PairUsage WHERE XCurrent=1 AND IDX=" + iID;

            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(sqlS, myConn);
            myConn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) sRet = sRet + " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1)) sRet = sRet + " : " + myReader.GetString(1);
            }
            myReader.Close();

            myConn.Close();

            return sRet;
        }
        /// <summary>
        /// Loads the row by key whatever its XCurrent is. With no matching row this object is left
        /// as it was. The return is always 1, so it says nothing about whether a row was found.
        /// </summary>
        public int GetDB(string connStr,int iID, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT * FROM PairUsage WHERE IDX=" + iID;
            GetDBbySql(connStr,myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the row itself first, then every other row sharing its parent, with no XCurrent
        /// filter. Example: row 5 under parent 2 with siblings 6 and 8 yields the chain 5 → 6 → 8,
        /// the siblings in the order the server returns them.
        /// </summary>
        public int GetDBx(string connStr,int iID, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT * FROM PairUsage WHERE IDX=" + iID + " UNION ALL SELECT * FROM PairUsage WHERE XPARENT_IDX IN "
                + " (SELECT XPARENT_IDX FROM PairUsage WHERE IDX=" + iID + ") AND IDX != " + iID;
            GetDBbySql(connStr,myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the current rows under one parent. There is no ORDER BY, so the order of the chain
        /// is whatever the server returns.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT * from PairUsage where XParent_IDX = " + iPar + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Core full loader. The first row fills this object and each later row becomes a new node
        /// linked after the previous one. Columns are read by position 0–13, so the query must
        /// return PairUsage columns in table order. NULL columns leave fields as they were. With no
        /// rows this object is untouched. With exactly one row, this.next is not cleared, so a
        /// chain loaded earlier stays attached.
        /// </summary>
        public int GetDBbySql(string connStr,String myQuery, int cLevel, int maxLevel)
        {
            DGPairUsage x;
            DGPairUsage base_ = null;
            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConn);
            myConn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nr = 0;
            while (myReader.Read())
            {
                if (nr == 0) x = this;
                else x = new DGPairUsage();
                nr++;
                // The link is made before the fields are filled, which is harmless because x is
                // already a fixed reference.
                if (base_ != null) base_.next = x;
                if (!myReader.IsDBNull(0)) x.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) x.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) x.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) x.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) x.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) x.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) x.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) x.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) x.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) x.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) x.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) x.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) x.Usage_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) x.Usage_Value = myReader.GetString(13);
                base_ = x;
            }
            myReader.Close();
            myConn.Close();
            return 1;
        }
        /// <summary>
        /// The twelve header columns qualified by table name. The head queries below and the
        /// $HEADFIELDS replacement use the same list.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "PairUsage.IDX,PairUsage.XSource_IDX,PairUsage.XParent_IDX,PairUsage.XParent_TBL,PairUsage.XParent_OBJ,PairUsage.XCreateTime,PairUsage.XTime,PairUsage.XOwner,PairUsage.XReadPrvg,PairUsage.XWritePrvg,PairUsage.XCurrent,PairUsage.XStatus";
        }
        /// <summary>
        /// Loads only the header columns of one row by key, without an XCurrent filter.
        /// </summary>
        public int GetDBHead(string connStr,int iID, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT PairUsage.IDX,PairUsage.XSource_IDX,PairUsage.XParent_IDX,PairUsage.XParent_TBL,PairUsage.XParent_OBJ,PairUsage.XCreateTime,PairUsage.XTime,PairUsage.XOwner,PairUsage.XReadPrvg,PairUsage.XWritePrvg,PairUsage.XCurrent,PairUsage.XStatus FROM PairUsage WHERE IDX=" + iID;
            GetDBHeadbySql(connStr,myQuery, cLevel, maxLevel);
            return 1;
        }
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel,int maxLevel)
        {
            String myQuery = "SELECT PairUsage.IDX,PairUsage.XSource_IDX,PairUsage.XParent_IDX,PairUsage.XParent_TBL,PairUsage.XParent_OBJ,PairUsage.XCreateTime,PairUsage.XTime,PairUsage.XOwner,PairUsage.XReadPrvg,PairUsage.XWritePrvg,PairUsage.XCurrent,PairUsage.XStatus from PairUsage where XParent_IDX = " + iPar + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel,maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is appended straight after "from PairUsage " and followed by " AND ...", so it
        /// must contain its own WHERE clause. Example: "WHERE XParent_IDX = 3" becomes "... from
        /// PairUsage WHERE XParent_IDX = 3 AND PairUsage.XCurrent = 1". An empty filter gives just
        /// the XCurrent condition.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, String sFilter, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT PairUsage.IDX,PairUsage.XSource_IDX,PairUsage.XParent_IDX,PairUsage.XParent_TBL,PairUsage.XParent_OBJ,PairUsage.XCreateTime,PairUsage.XTime,PairUsage.XOwner,PairUsage.XReadPrvg,PairUsage.XWritePrvg,PairUsage.XCurrent,PairUsage.XStatus from PairUsage ";
            if (sFilter != null && sFilter != "")
                myQuery = myQuery + sFilter + " AND PairUsage.XCurrent = 1";
            else
                myQuery = myQuery + " WHERE PairUsage.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The query already ends in "WHERE XCurrent = 1", so sFilter must start with a connective.
        /// Example: IsDistinct, nMax 10 and "AND XParent_IDX = 3" give "SELECT  DISTINCT TOP 10 ...
        /// WHERE XCurrent = 1 AND XParent_IDX = 3 AND PairUsage.XCurrent = 1". With nMax 0 or less
        /// no TOP is added.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, String sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0)
                myQuery = myQuery + " TOP " + nMax;
            myQuery += " PairUsage.IDX,PairUsage.XSource_IDX,PairUsage.XParent_IDX,PairUsage.XParent_TBL,PairUsage.XParent_OBJ,PairUsage.XCreateTime,PairUsage.XTime,PairUsage.XOwner,PairUsage.XReadPrvg,PairUsage.XWritePrvg,PairUsage.XCurrent,PairUsage.XStatus from PairUsage WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "")
                myQuery = myQuery + sFilter + " AND PairUsage.XCurrent = 1";
            else
                myQuery = myQuery + " AND PairUsage.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Replaces every $HEADFIELDS in the caller's query with the header column list before
        /// running it. sQuery must not be null.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, String sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", "PairUsage.IDX,PairUsage.XSource_IDX,PairUsage.XParent_IDX,PairUsage.XParent_TBL,PairUsage.XParent_OBJ,PairUsage.XCreateTime,PairUsage.XTime,PairUsage.XOwner,PairUsage.XReadPrvg,PairUsage.XWritePrvg,PairUsage.XCurrent,PairUsage.XStatus");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Same linking as the full loader, but it reads only the first twelve columns. Usage_From
        /// and Usage_Value keep their previous values on this object and stay null on new nodes.
        /// </summary>
        public int GetDBHeadbySql(string connStr, String myQuery, int cLevel, int maxLevel)
        {
            DGPairUsage x; 
            DGPairUsage base_ = null;

            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConn);
            myConn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nr = 0;
            while (myReader.Read())
            {
                if (nr == 0) x = this;
                else x = new DGPairUsage();
                nr++;
                if (base_ != null) base_.next = x;
                if (!myReader.IsDBNull(0)) x.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) x.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) x.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) x.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) x.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) x.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) x.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) x.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) x.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) x.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) x.XCurrent = myReader.GetInt32(10);
                // Example: a stored status s becomes s + (int)HeaderOnly. If the column is NULL,
                // XStatus keeps its constructor value without the flag.
                if (!myReader.IsDBNull(11)) x.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                base_ = x;
            }
            myReader.Close();
            myConn.Close();
            return 1;
        }
        /// <summary>
        /// Same as the header loader above, but it also adds every node, this one included, to
        /// aList, so the list and the chain hold the same objects.
        /// </summary>
        public int GetDBHeadbySql(string connStr, String myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
        {
            DGPairUsage x; ;
            DGPairUsage base_ = null;

            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConn);
            myConn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nr = 0;
            while (myReader.Read())
            {
                if (nr == 0) x = this;
                else x = new DGPairUsage();
                nr++;
                if (base_ != null) base_.next = x;
                if (!myReader.IsDBNull(0)) x.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) x.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) x.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) x.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) x.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) x.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) x.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) x.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) x.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) x.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) x.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) x.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                aList.Add(x);
                base_ = x;
            }
            myReader.Close();
            myConn.Close();
            return 1;
        }
        /// <summary>
        /// Full-column loader that also adds each node, starting with this one, to aList, so the
        /// list and the chain share the same objects.
        /// </summary>
        public int GetDBbySql(string connStr, String myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
        {
            DGPairUsage x;
            DGPairUsage base_ = null;

            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConn);
            myConn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nr = 0;
            while (myReader.Read())
            {
                if (nr == 0) x = this;
                else x = new DGPairUsage();
                nr++;
                if (base_ != null) base_.next = x;
                if (!myReader.IsDBNull(0)) x.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) x.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) x.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) x.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) x.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) x.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) x.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) x.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) x.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) x.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) x.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) x.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) x.Usage_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) x.Usage_Value = myReader.GetString(13);
                aList.Add(x);
                base_ = x;
            }
            myReader.Close();
            myConn.Close();
            return 1;
        }
        /// <summary>
        /// Walks next until it reaches a node without a successor. Called on an instance with a
        /// null next, it returns that instance itself.
        /// </summary>
        public DGPairUsage GetLast()
        {
            DGPairUsage x = this;
            while (x != null)
            {
                if (x.next == null) 
                    return x;
                x = x.next;
            }
            return null;
        }
        /// <summary>
        /// Copies every field except IDX from bp's chain. The first source node goes into this
        /// object and each further node into a new node appended behind it. IDX is never copied:
        /// this keeps its own key and new nodes start at 0. With a one-node source, this.next keeps
        /// its old value. Returns 0 for a null source, otherwise 1.
        /// </summary>
        public int XCopy(DGPairUsage bp)
        {
            if (bp == null)
                return 0;

            int nr = 0;
            DGPairUsage basep=null;

            DGPairUsage x=this;
            DGPairUsage firstx = x;
            for (DGPairUsage cp = bp; cp != null; cp = cp.next)
            {
                if (nr != 0)
                {
                    x = new DGPairUsage();
                    // basep is set at the end of the first pass, so it is never null when nr is
                    // not 0.
                    basep.next = x;
                }
                nr++;
                x.XSource_IDX = cp.XSource_IDX;
                x.XParent_IDX = cp.XParent_IDX;
                x.XParent_TBL = cp.XParent_TBL;
                x.XParent_OBJ = cp.XParent_OBJ;
                x.XCreateTime = cp.XCreateTime;
                x.XTime = cp.XTime;
                x.XOwner = cp.XOwner;
                x.XReadPrvg = cp.XReadPrvg;
                x.XWritePrvg = cp.XWritePrvg;
                x.XCurrent = cp.XCurrent;
                x.XStatus = cp.XStatus;
                x.Usage_From = cp.Usage_From;
                x.Usage_Value = cp.Usage_Value;
                basep = x;

            }

            return 1;
        }
        /// <summary>
        /// Plain-text dump indented by nind spaces; iopt &gt; 0 adds the header fields. A node with
        /// IDX 0 or less returns "" before recursing, which also drops every node after it.
        /// Example: nind 2, iopt 0, IDX 4 gives "  *IDX: 4\r\n  Usage_From: ...\r\n  Usage_Value:
        /// ...\r\n". Nodes are separated by an extra line break.
        /// </summary>
        public String ToString(int nind,int iopt)
        {
            String ts = "";
            if (this.IDX <= 0)
                return ts;
            String sb = "";
            for (int j1 = 0; j1 < nind; j1++) sb += " ";
            ts = ts + sb + "*IDX: " + this.IDX + "\r\n";
            if (iopt > 0)
            {
            ts = ts + sb+ "XSource_IDX: " + this.XSource_IDX + "\r\n";
            ts = ts + sb+ "XParent_IDX: " + this.XParent_IDX + "\r\n";
            ts = ts + sb+ "XParent_TBL: " + this.XParent_TBL + "\r\n";
            ts = ts + sb+ "XParent_OBJ: " + this.XParent_OBJ + "\r\n";
            if (this.XCreateTime != null) ts = ts + sb+ "XCreateTime: " + this.XCreateTime + "\r\n";
            if (this.XTime != null) ts = ts + sb+ "XTime: " + this.XTime + "\r\n";
            if (this.XOwner != null) ts = ts + sb+ "XOwner: " + this.XOwner + "\r\n";
            ts = ts + sb+ "XReadPrvg: " + this.XReadPrvg + "\r\n";
            ts = ts + sb+ "XWritePrvg: " + this.XWritePrvg + "\r\n";
            ts = ts + sb+ "XCurrent: " + this.XCurrent + "\r\n";
            ts = ts + sb+ "XStatus: " + this.XStatus + "\r\n";

            }
            ts = ts + sb+ "Usage_From: " + this.Usage_From + "\r\n";
            ts = ts + sb+ "Usage_Value: " + this.Usage_Value + "\r\n";
            if (next != null) ts = ts + "\r\n" + next.ToString(nind,iopt);
            return ts;
        }
        /// <summary>
        /// Builds MsoNormal paragraphs indented with nind repetitions of &amp;nbsp;. The IDX is
        /// shown as a link to "DGPairUsage:{IDX}", and the usage text is HTML-encoded. As in
        /// ToString, a node with IDX 0 or less ends the output there.
        /// </summary>
        public String ToHTML(int nind)
        {
            String ts = "";
            if (this.IDX <= 0)
                return ts;
            String sb = "";
            for (int j1 = 0; j1 < nind; j1++) sb += "&nbsp;";
            ts = ts + "<P class=\"MsoNormal\">" + "<span>" + sb+ "<b>"+"*PairUsage: "+"</b>" + "</span>" + "<a href=\"DGPairUsage:" + this.IDX + "\">" + this.IDX + "</a>" + "</P>";
            ts = ts + "<P class=\"MsoNormal\">" + "<span>" + sb+ "&nbsp;&nbsp;"+"<b>"+"Usage_From: "+"</b>"+ System.Net.WebUtility.HtmlEncode(this.Usage_From) + "</span>" +

                "</P>";
            ts = ts + "<P class=\"MsoNormal\">" + "<span>" + sb+ "&nbsp;&nbsp;"+"<b>"+"Usage_Value: "+"</b>"+ System.Net.WebUtility.HtmlEncode(this.Usage_Value) + "</span>" +

                "</P>";
            if (next != null) ts = ts + next.ToHTML(nind);
            return ts;
        }
        /// <summary>
        /// Writes a marker line "*PairUsage:&lt;&lt;IDX@DGPairUsage:IDX&gt;&gt;" followed by the
        /// two usage fields indented two more spaces. Example: IDX 9 with nind 0 starts
        /// "*PairUsage:&lt;&lt;9@DGPairUsage:9&gt;&gt;\r\n". Unlike ToString, no blank line
        /// separates nodes.
        /// </summary>
        public String ToTagString(int nind)
        {
            String ts = "";
            if (this.IDX <= 0)
                return ts;
            String sb = "";
            for (int j1 = 0; j1 < nind; j1++) sb += " ";
            ts = ts + sb+ "*PairUsage:"+"<<" + this.IDX + "@"+"DGPairUsage:" + this.IDX + ">>" + "\r\n";
            ts = ts + sb+ "  Usage_From: " + this.Usage_From + "\r\n";
            ts = ts + sb+ "  Usage_Value: " + this.Usage_Value + "\r\n";
            if (next != null) ts = ts + next.ToTagString(nind);
            return ts;
        }
        
    }
}
