/*
 * Maps rows of the PairMainApply table to and from a singly linked chain of in-memory records,
 * where each record holds a from/value pair tied to a parent record by XParent_IDX. Loading
 * methods build SQL text, and each is handed to one of the GetDBbySql or GetDBHeadbySql readers.
 * Those readers fill this instance from the first row and append one new node per further row
 * through the next field. Saving, deleting, copying and formatting walk the same chain from this
 * node onward. AddDB and EditDB stamp the head's XParent_IDX onto every node and write each node's
 * key back from the stored procedure's return value.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System;
using System.Collections;
using System.Text;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Pair
{
    /// <summary>
    /// One record per node. Most instance methods act on the whole chain that starts at the node
    /// they are called on, so a caller holding the head node operates on every linked record.
    /// </summary>
    [Serializable]
    public class DGPairMainApply
    {
	/// <summary>
	/// Database key. A value of zero or less is treated as "not stored": EditDB then runs the add
	/// procedure, DeleteDB stops, and the text formatters print nothing for this node.
	/// </summary>
	public int IDX;          
	public int XSource_IDX;  
	/// <summary>
	/// Key of the parent record. GetParentData and GetParentStr do nothing when it is zero or less,
	/// and AddDB and EditDB overwrite it on every node with the head node's value before saving.
	/// </summary>
	public int XParent_IDX;  
	/// <summary>
	/// When empty or null on save, AddDB and EditDB set this to "DrugPair" and XParent_OBJ to
	/// "DGDrugPair" before sending them.
	/// </summary>
	public string XParent_TBL;	
	public string XParent_OBJ;	
	/// <summary>
	/// Nullable so that a missing time can be sent to the database as NULL rather than as a default
	/// DateTime.
	/// </summary>
	public DateTime? XCreateTime; 
	public DateTime? XTime;	
	public string XOwner;    
	public int XReadPrvg;    
	public int XWritePrvg;    
	/// <summary>
	/// The query methods here select only rows whose XCurrent column equals 1, except GetDB, GetDBx
	/// and the GetDBHead lookup by key, which apply no such filter.
	/// </summary>
	public int XCurrent; 
	/// <summary>
	/// Starts as Actived. The header-only readers store the column value plus
	/// RecordStatusEnum.HeaderOnly, so a status read that way differs from the stored one.
	/// </summary>
	public int XStatus;	  
	public string MainApply_From;	
	public string MainApply_Value;	
	/// <summary>
	/// Link to the following record in the chain; null marks the tail.
	/// </summary>
	public DGPairMainApply next;

	/// <summary>
	/// For each node in the chain, MainApply_Value is passed by reference first to
	/// Helper.RemoveLink and then to Helper.SetLink with aList, so whatever those helpers produce
	/// replaces the stored value node by node.
	/// </summary>
	public void ResetLink(List<SubjectXX> aList)
	{
	   for(DGPairMainApply a = this; a!= null; a=a.next)
	   {
		   Com.Torvilio.XHelper.Helper.RemoveLink(ref a.MainApply_Value);
	   	   Com.Torvilio.XHelper.Helper.SetLink(ref a.MainApply_Value, aList);
	   }
	}

        /// <summary>
        /// Filled only by GetParentData; stays null until that method is called with a positive
        /// XParent_IDX.
        /// </summary>
        public DGDrugPair aParent = null;

	/// <summary>
	/// Stamps a new record with the current time and the owner, privilege and current-flag values
	/// read from MDGVar at construction. Nodes created while reading rows keep these values for
	/// every column that comes back NULL.
	/// </summary>
	public DGPairMainApply()
	{
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
	}

        /// <summary>
        /// Applies the same stamps as the constructor, so an existing instance can be re-marked as
        /// a fresh record by the current user before saving.
        /// </summary>
        public void Init()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Loads the parent as a DGDrugPair into aParent, passing cLevel and maxLevel through
        /// unchanged; with no positive parent key, aParent is left as it was.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel )
        {
            if (XParent_IDX <= 0)
                return;
            aParent = new DGDrugPair();
	    aParent.GetDB( connStr, XParent_IDX, cLevel, maxLevel ); 
	}

        /// <summary>
        /// Returns the parent's display text from DGDrugPair.GetDisplayStr, or an empty string when
        /// there is no positive parent key, without touching the database.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if( XParent_IDX <= 0 )
                return "";

            DGDrugPair aPar = new DGDrugPair();
            return aPar.GetDisplayStr(connStr, XParent_IDX);            
        }

	/// <summary>
	/// Builds XML by string concatenation. iOne of 0 also serializes the following nodes, and iHead
	/// above 0 adds the bookkeeping attributes. Example: IDX 5, iHead 0, sTag "", From "a&lt;b" and
	/// no value gives "&lt;DGPairMainApply&gt; &lt;DGPairMainApplytop IDX='5'
	/// MainApply_From='a&amp;lt;b' /&gt;&lt;/DGPairMainApply&gt; ".
	/// </summary>
	public string ToXML(int iOne, string sTag, int iHead)
	{
            string result = "";
            // The optional wrapper tag opens only here, on the outer call, because the recursive
            // call below passes an empty tag. The whole chain therefore sits inside a single
            // wrapper.
            if (sTag != "" && sTag != null)
            {
                result += "<" + sTag + "> ";
            }
            result += "<DGPairMainApply> ";
            result += "<DGPairMainApplytop ";
            result = result + "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0)
            {
                result = result + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                result = result + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                result = result + "XParent_TBL='" + XParent_TBL + "' ";
                result = result + "XParent_OBJ='" + XParent_OBJ + "' ";
                if (XCreateTime != null)
                    result = result + "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null)
                    result = result + "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null)
                    result = result + "XOwner='" + XOwner + "' ";
                result = result + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                result = result + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                result = result + "XCurrent='" + XCurrent.ToString() + "' ";
                result = result + "XStatus='" + XStatus.ToString() + "' ";
            }
            // SecurityElement.Escape turns characters such as < > & ' " into entities, so text
            // containing a quote cannot end the single-quoted attribute early.
            if (MainApply_From != null)
                result = result + "MainApply_From='" + System.Security.SecurityElement.Escape(MainApply_From) + "' ";
            if (MainApply_Value != null)
                result = result + "MainApply_Value='" + System.Security.SecurityElement.Escape(MainApply_Value) + "' ";
            result += "/>";
            result += "</DGPairMainApply> ";
            // The recursion serializes each later node as a sibling element with the same iOne and
            // iHead settings.
            if (iOne == 0 && next != null)
                result = result + " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null)
            {
                result = result + "</" + sTag + "> ";
            }
            return result;
	}

	/// <summary>
	/// Inserts every node of the chain through the PairMainApplyAdd stored procedure and stores
	/// each returned key in that node's IDX. Returns the first positive key returned, or the last
	/// value if none was positive.
	/// </summary>
	public int AddDB( string connStr, bool fChild, bool fCheckName)
	{
            int retv = 0;
            int addv = 0;
            String instr;
            DGPairMainApply next;
            // The head's parent key is captured once and copied into every node, so all inserted
            // rows share one parent regardless of what later nodes held.
            int iPar = this.XParent_IDX;
	    for(next=this; next!=null; next=next.next)
            {

             next.XParent_IDX = iPar;
	     // Each node gets its own connection, opened just for its single call and closed right
	     // after.
	     SqlConnection sqlConnection1 = new SqlConnection(connStr);
	     SqlCommand sqlCmd = new SqlCommand("PairMainApplyAdd", sqlConnection1);
	     sqlCmd.CommandType = CommandType.StoredProcedure;

	     // The procedure's RETURN_VALUE is read back after execution and becomes the node's new
	     // key.
	     SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4 );
	     parameterReturnValue.Direction = ParameterDirection.ReturnValue;
	     sqlCmd.Parameters.Add( parameterReturnValue );

             // The defaults are written back into the node itself, so after saving the in-memory
             // record shows the same parent table and object names as the database.
             if (string.IsNullOrEmpty(next.XParent_TBL)) next.XParent_TBL = "DrugPair";
             if (string.IsNullOrEmpty(next.XParent_OBJ)) next.XParent_OBJ = "DGDrugPair";
            	SqlParameter param1 = new SqlParameter( "@XSource_IDX", SqlDbType.Int, 4 );
	     param1.Value = next.XSource_IDX ;
	     sqlCmd.Parameters.Add( param1 );
            	SqlParameter param2 = new SqlParameter( "@XParent_IDX", SqlDbType.Int, 4 );
	     param2.Value = next.XParent_IDX ;
	     sqlCmd.Parameters.Add( param2 );
	    SqlParameter param3 = new SqlParameter( "@XParent_TBL", SqlDbType.NVarChar, 64 );
	     // A parameter whose Value is null is not sent to the server at all, so DBNull.Value is
	     // used to pass SQL NULL instead.
	     if ( next.XParent_TBL == null )
		param3.Value = DBNull.Value;
	     else
		param3.Value = next.XParent_TBL ;
	     sqlCmd.Parameters.Add( param3 );
	    SqlParameter param4 = new SqlParameter( "@XParent_OBJ", SqlDbType.NVarChar, 64 );
	     if ( next.XParent_OBJ == null )
		param4.Value = DBNull.Value;
	     else
		param4.Value = next.XParent_OBJ ;
	     sqlCmd.Parameters.Add( param4 );
	    SqlParameter param5 = new SqlParameter( "@XCreateTime", SqlDbType.DateTime, 8 );
	     if ( !next.XCreateTime.HasValue)
		param5.Value = DBNull.Value;
	     else
		param5.Value = next.XCreateTime ;
	     sqlCmd.Parameters.Add( param5 );
	    SqlParameter param6 = new SqlParameter( "@XTime", SqlDbType.DateTime, 8 );
	     if ( !next.XTime.HasValue)
		param6.Value = DBNull.Value;
	     else
		param6.Value = next.XTime ;
	     sqlCmd.Parameters.Add( param6 );
	    SqlParameter param7 = new SqlParameter( "@XOwner", SqlDbType.NVarChar, 64 );
	     if ( next.XOwner == null )
		param7.Value = DBNull.Value;
	     else
		param7.Value = next.XOwner ;
	     sqlCmd.Parameters.Add( param7 );
            	SqlParameter param8 = new SqlParameter( "@XReadPrvg", SqlDbType.Int, 4 );
	     param8.Value = next.XReadPrvg ;
	     sqlCmd.Parameters.Add( param8 );
            	SqlParameter param9 = new SqlParameter( "@XWritePrvg", SqlDbType.Int, 4 );
	     param9.Value = next.XWritePrvg ;
	     sqlCmd.Parameters.Add( param9 );
            	SqlParameter param10 = new SqlParameter( "@XCurrent", SqlDbType.Int, 4 );
	     param10.Value = next.XCurrent ;
	     sqlCmd.Parameters.Add( param10 );
            	SqlParameter param11 = new SqlParameter( "@XStatus", SqlDbType.Int, 4 );
	     param11.Value = next.XStatus ;
	     sqlCmd.Parameters.Add( param11 );
	    SqlParameter param12 = new SqlParameter( "@MainApply_From", SqlDbType.NVarChar, 256 );
	     if ( next.MainApply_From == null )
		param12.Value = DBNull.Value;
	     else
		param12.Value = next.MainApply_From ;
	     sqlCmd.Parameters.Add( param12 );
	    // NText has no size argument, so MainApply_Value is not cut to a fixed length the way the
	    // 64- and 256-character text parameters are.
	    SqlParameter param13 = new SqlParameter( "@MainApply_Value", SqlDbType.NText );
	     if ( next.MainApply_Value == null )
		param13.Value = DBNull.Value;
	     else
		param13.Value = next.MainApply_Value ;
	     sqlCmd.Parameters.Add( param13 );

	     sqlConnection1.Open();
	     sqlCmd.ExecuteNonQuery();
	     sqlConnection1.Close();

	     // Casting the return value to int assumes the procedure returned one. IDX is overwritten
	     // even when the result is zero or negative.
	     addv = (int)parameterReturnValue.Value;
	     next.IDX = addv;

	      if( fChild)
	      {
	      }
	      // Keeps the first positive key. Example: returns 0, 15, 16 for three nodes leave retv at
	      // 15.
	      if( retv <= 0) retv = addv;
          }
	     return retv;
	}


	/// <summary>
	/// Calls PairMainApplyCopy on the single row iIDX with the given current flag and status, and
	/// returns the procedure's return value. The node's own fields and chain are not used.
	/// </summary>
	public int CopyDB( string connStr, int iIDX, int iCurrent, int iStatus)
	{
            // A non-positive key returns 0 without opening a connection.
            if (iIDX <= 0)
                return 0;

	     SqlConnection sqlConnection1 = new SqlConnection(connStr);
	     SqlCommand sqlCmd = new SqlCommand("PairMainApplyCopy", sqlConnection1);
	     sqlCmd.CommandType = CommandType.StoredProcedure;

	     SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4 );
	     parameterReturnValue.Direction = ParameterDirection.ReturnValue;
	     sqlCmd.Parameters.Add( parameterReturnValue );

	     SqlParameter param1 = new SqlParameter( "@IDX", SqlDbType.Int, 4 );
	     param1.Value = iIDX;
	     sqlCmd.Parameters.Add( param1 );
	     SqlParameter param2 = new SqlParameter( "@XCurrent", SqlDbType.Int, 4 );
	     param2.Value = iCurrent;
	     sqlCmd.Parameters.Add( param2 );
	     SqlParameter param3 = new SqlParameter( "@XStatus", SqlDbType.Int, 4 );
	     param3.Value = iStatus;
	     sqlCmd.Parameters.Add( param3 );

	sqlConnection1.Open();
	sqlCmd.ExecuteNonQuery();

	// The return value is read before the connection is closed, once ExecuteNonQuery has finished.
	int iret = (int)parameterReturnValue.Value;

	sqlConnection1.Close();
	
	return iret;
	}

	/// <summary>
	/// Looks up the key of a current row under parent iParent whose from and value texts match
	/// exactly. Returns 0 when nothing matches, because the scratch record's IDX keeps its default
	/// of 0. Returns the first row's key when several match.
	/// </summary>
	public int FindByName( string connStr, string sName, string sContent, int iParent)
        {
            string myQuery;

            // Single quotes in sName are doubled so the text stays inside its N'...' literal, and
            // sContent goes through Helper.MakeGoodSqlValue. The value column is cast to
            // NVARCHAR(MAX) because SQL Server cannot compare an ntext column with =.
            myQuery = "SELECT * from [PairMainApply] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND [MainApply_From] = N'" + (sName ?? "").Replace("'", "''") + "' AND CAST([MainApply_Value] AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sContent) + "'";

            DGPairMainApply x1 = new DGPairMainApply();
            x1.GetDBbySql(connStr, myQuery, 0, -1);

            // The scratch record reads every matching row into its own chain; only the head's key
            // is kept.
            return x1.IDX;
        }

	/// <summary>
	/// Saves every node, using PairMainApplyEdit for nodes with a positive key and PairMainApplyAdd
	/// for the rest, then stores each returned value as the node's key. Returns the first positive
	/// value, like AddDB.
	/// </summary>
	public int EditDB( string connStr, bool fChild, bool fCheckName)
	{
            DGPairMainApply next = this;
	    int ret = 0;
	    int retv=0;
            String instr = "";
            // As in AddDB, the head's parent key is forced onto every node before any lookup or
            // save.
            int iPar = this.XParent_IDX;
	    for(; next!=null; next=next.next)
            {
             next.XParent_IDX = iPar;
             	// With fCheckName, the node's key is replaced by the key of an existing row with
             	// the same parent, from text and value text. A node with no such match gets 0 and
             	// is therefore added rather than edited.
             	if (fCheckName) next.IDX = FindByName(connStr, next.MainApply_From, next.MainApply_Value, next.XParent_IDX);

	     SqlConnection sqlConnection1 = new SqlConnection(connStr);
	     SqlConnection sqlConnection2 = new SqlConnection(connStr);

                // The procedure name is chosen per node. Example: a chain with keys 12 and 0 runs
                // Edit for the first node and Add for the second.
                instr = "PairMainApplyAdd";
	        if (next.IDX > 0)
                    instr = "PairMainApplyEdit";

	        SqlCommand sqlCmd = new SqlCommand(instr, sqlConnection2);
	        sqlCmd.CommandType = CommandType.StoredProcedure;

	        SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4 );
	        parameterReturnValue.Direction = ParameterDirection.ReturnValue;
	        sqlCmd.Parameters.Add( parameterReturnValue );

	        if (string.IsNullOrEmpty(next.XParent_TBL)) next.XParent_TBL = "DrugPair";
                if (string.IsNullOrEmpty(next.XParent_OBJ)) next.XParent_OBJ = "DGDrugPair";
            	SqlParameter param1 = new SqlParameter( "@XSource_IDX", SqlDbType.Int, 4 );
	     param1.Value = next.XSource_IDX ;
	     sqlCmd.Parameters.Add( param1 );
            	SqlParameter param2 = new SqlParameter( "@XParent_IDX", SqlDbType.Int, 4 );
	     param2.Value = next.XParent_IDX ;
	     sqlCmd.Parameters.Add( param2 );
	    SqlParameter param3 = new SqlParameter( "@XParent_TBL", SqlDbType.NVarChar, 64 );
	     if ( next.XParent_TBL == null )
		param3.Value = DBNull.Value;
	     else
		param3.Value = next.XParent_TBL ;
	     sqlCmd.Parameters.Add( param3 );
	    SqlParameter param4 = new SqlParameter( "@XParent_OBJ", SqlDbType.NVarChar, 64 );
	     if ( next.XParent_OBJ == null )
		param4.Value = DBNull.Value;
	     else
		param4.Value = next.XParent_OBJ ;
	     sqlCmd.Parameters.Add( param4 );
	    SqlParameter param5 = new SqlParameter( "@XCreateTime", SqlDbType.DateTime, 8 );
	     if ( !next.XCreateTime.HasValue)
		param5.Value = DBNull.Value;
	     else
		param5.Value = next.XCreateTime ;
	     sqlCmd.Parameters.Add( param5 );
	    SqlParameter param6 = new SqlParameter( "@XTime", SqlDbType.DateTime, 8 );
	     if ( !next.XTime.HasValue)
		param6.Value = DBNull.Value;
	     else
		param6.Value = next.XTime ;
	     sqlCmd.Parameters.Add( param6 );
	    SqlParameter param7 = new SqlParameter( "@XOwner", SqlDbType.NVarChar, 64 );
	     if ( next.XOwner == null )
		param7.Value = DBNull.Value;
	     else
		param7.Value = next.XOwner ;
	     sqlCmd.Parameters.Add( param7 );
            	SqlParameter param8 = new SqlParameter( "@XReadPrvg", SqlDbType.Int, 4 );
	     param8.Value = next.XReadPrvg ;
	     sqlCmd.Parameters.Add( param8 );
            	SqlParameter param9 = new SqlParameter( "@XWritePrvg", SqlDbType.Int, 4 );
	     param9.Value = next.XWritePrvg ;
	     sqlCmd.Parameters.Add( param9 );
            	SqlParameter param10 = new SqlParameter( "@XCurrent", SqlDbType.Int, 4 );
	     param10.Value = next.XCurrent ;
	     sqlCmd.Parameters.Add( param10 );
            	SqlParameter param11 = new SqlParameter( "@XStatus", SqlDbType.Int, 4 );
	     param11.Value = next.XStatus ;
	     sqlCmd.Parameters.Add( param11 );
	    SqlParameter param12 = new SqlParameter( "@MainApply_From", SqlDbType.NVarChar, 256 );
	     if ( next.MainApply_From == null )
		param12.Value = DBNull.Value;
	     else
		param12.Value = next.MainApply_From ;
	     sqlCmd.Parameters.Add( param12 );
	    SqlParameter param13 = new SqlParameter( "@MainApply_Value", SqlDbType.NText );
	     if ( next.MainApply_Value == null )
		param13.Value = DBNull.Value;
	     else
		param13.Value = next.MainApply_Value ;
	     sqlCmd.Parameters.Add( param13 );

	     // Only the edit procedure receives @IDX; the add procedure is called without it.
	     if (next.IDX > 0)
	     {
	         SqlParameter param14 = new SqlParameter( "@IDX", SqlDbType.Int, 4 );
	         param14.Value = next.IDX;
	         sqlCmd.Parameters.Add( param14 );
	     }

	     sqlConnection2.Open();
	     sqlCmd.ExecuteNonQuery();
	     sqlConnection2.Close();

	     // The node's IDX is overwritten with this value below, so whatever the edit procedure
	     // returns becomes the node's key.
	     retv = (int)parameterReturnValue.Value;

	      if( fChild)
	      {
	      }

	      if(ret <= 0) ret = retv;
	      next.IDX = retv;
          }
            // Writes the procedure name used for the last node, the head's from text and the
            // result to the console.
            Console.WriteLine("DGPairMainApply {0} {1}  => {2}", instr, this.MainApply_From, ret);
	    return ret;
	}

	/// <summary>
	/// Deletes each node's row through PairMainApplyDelete, walking the chain in order. Returns 1
	/// when every node had a positive key. Example: keys 4, 0, 9 delete row 4, then return 0 at the
	/// second node, leaving row 9 in place.
	/// </summary>
	public int DeleteDB( string connStr, bool fChild)
	{
            for (DGPairMainApply ttt = this; ttt != null; ttt = ttt.next)
            {
                if (fChild)
                {
                }
                // A node with no positive key ends the whole walk; rows deleted for earlier nodes
                // stay deleted.
                if (ttt.IDX <= 0)
                    return 0;

                SqlConnection sqlConnection1 = new SqlConnection(connStr);
                SqlCommand sqlCmd = new SqlCommand("PairMainApplyDelete", sqlConnection1);
                sqlCmd.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                sqlCmd.Parameters.Add(parameterReturnValue);

                SqlParameter param1 = new SqlParameter("@IDX", SqlDbType.Int, 4);
                param1.Value = ttt.IDX;
                sqlCmd.Parameters.Add(param1);

                sqlConnection1.Open();
                sqlCmd.ExecuteNonQuery();
                sqlConnection1.Close();
            }

	    // Reached only when no node stopped the loop early.
	    return 1;
	}

        /// <summary>
        /// Returns the key followed by " : from" and " : value" for each matching current row,
        /// skipping NULL columns. Example: key 42 with from "A" and a NULL value gives "42 : A";
        /// with no current row it gives just "42".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string result = iID.ToString() ?? "";

            string myQuery;
            myQuery = "SELECT MainApply_From,MainApply_Value FROM PairMainApply WHERE XCurrent=1 AND IDX=" + iID.ToString();

            SqlConnection sqlConnection1 = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, sqlConnection1);
                
            sqlConnection1.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            // The key is unique, so at most one row is expected; if more came back, each would
            // append its texts.
            while (myReader.Read())
            {
                if (myReader.IsDBNull (0) == false) result = result + " : " + myReader.GetString( 0 );
                if (myReader.IsDBNull (1) == false) result = result + " : " + myReader.GetString( 1 );
            }
            myReader.Close();

            sqlConnection1.Close();
            return result;

        }

        /// <summary>
        /// Reads the row with key iID whatever its XCurrent value. With no such row, this instance
        /// keeps its previous contents. Always returns 1.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery;
            myQuery = "SELECT * FROM PairMainApply WHERE IDX=" + iID.ToString();
	    GetDBbySql( connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Reads the row with key iID together with every other row sharing its parent, linked in
        /// the order the reader returns them. Rows of all XCurrent values are included.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery;
            myQuery = "SELECT * FROM PairMainApply WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM PairMainApply WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM PairMainApply WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql( connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Reads the current rows under parent iPar into this chain; with none, this instance is
        /// left unchanged.
        /// </summary>
        public int GetDBbyPar( string connStr, int iPar, int cLevel,  int maxLevel )
        {
            string myQuery;
            myQuery = "SELECT * from PairMainApply where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
	    GetDBbySql( connStr, myQuery, cLevel, maxLevel );
	    return 1;
        }

	/// <summary>
	/// Runs myQuery and maps columns by position 0 to 13, so the query must return the table's full
	/// column list in that order. The first row fills this instance and each later row becomes a
	/// new node appended to the tail. cLevel and maxLevel are unused here, and the method always
	/// returns 1.
	/// </summary>
	public int GetDBbySql(string connStr, string myQuery, int cLevel,  int maxLevel )
        {
	     DGPairMainApply cur;
	     DGPairMainApply prev = null;

            SqlConnection sqlConnection1 = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, sqlConnection1);
                
            sqlConnection1.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
	    int ic = 0;
            while (myReader.Read())
            {
	     // Reusing this for the first row lets the caller's object become the head of the loaded
	     // chain.
	     if (ic == 0)
	 	    cur = this;
	     else
	            cur = new DGPairMainApply();

   	     ic++;
	     // Links the previous node to this one. With a single row, this instance's existing next
	     // link is not touched.
	     if (prev != null)
		    prev.next = cur;

		    // NULL columns leave the field as it was: the old value on this instance, or the
		    // constructor's stamps on a new node, such as the current time and user.
		    if (myReader.IsDBNull (0) == false) cur.IDX = myReader.GetInt32( 0 );
		    if (myReader.IsDBNull (1) == false) cur.XSource_IDX = myReader.GetInt32( 1 );
		    if (myReader.IsDBNull (2) == false) cur.XParent_IDX = myReader.GetInt32( 2 );
		    if (myReader.IsDBNull (3) == false) cur.XParent_TBL = myReader.GetString( 3 );
		    if (myReader.IsDBNull (4) == false) cur.XParent_OBJ = myReader.GetString( 4 );
		    if (myReader.IsDBNull (5) == false) cur.XCreateTime = myReader.GetDateTime( 5 );
		    if (myReader.IsDBNull (6) == false) cur.XTime = myReader.GetDateTime( 6 );
		    if (myReader.IsDBNull (7) == false) cur.XOwner = myReader.GetString( 7 );
		    if (myReader.IsDBNull (8) == false) cur.XReadPrvg = myReader.GetInt32( 8 );
		    if (myReader.IsDBNull (9) == false) cur.XWritePrvg = myReader.GetInt32( 9 );
		    if (myReader.IsDBNull (10) == false) cur.XCurrent = myReader.GetInt32( 10 );
		    if (myReader.IsDBNull (11) == false) cur.XStatus = myReader.GetInt32( 11 );
		    if (myReader.IsDBNull (12) == false) cur.MainApply_From = myReader.GetString( 12 );
		    if (myReader.IsDBNull (13) == false) cur.MainApply_Value = myReader.GetString( 13 );

		prev = cur;
            }
            myReader.Close();

            sqlConnection1.Close();


	
            return 1;
        }

        /// <summary>
        /// Returns the twelve bookkeeping columns, qualified with the table name, in the order
        /// GetDBHeadbySql reads them by position.
        /// </summary>
        public string GetDBHeadFields()
        {
            string sQuery;
            sQuery = "PairMainApply.IDX,PairMainApply.XSource_IDX,PairMainApply.XParent_IDX,PairMainApply.XParent_TBL,PairMainApply.XParent_OBJ,PairMainApply.XCreateTime,PairMainApply.XTime,PairMainApply.XOwner,PairMainApply.XReadPrvg,PairMainApply.XWritePrvg,PairMainApply.XCurrent,PairMainApply.XStatus";
            return sQuery;
        }

        /// <summary>
        /// Reads only the bookkeeping columns of row iID, leaving MainApply_From and
        /// MainApply_Value as they were.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery;
            myQuery = "SELECT PairMainApply.IDX,PairMainApply.XSource_IDX,PairMainApply.XParent_IDX,PairMainApply.XParent_TBL,PairMainApply.XParent_OBJ,PairMainApply.XCreateTime,PairMainApply.XTime,PairMainApply.XOwner,PairMainApply.XReadPrvg,PairMainApply.XWritePrvg,PairMainApply.XCurrent,PairMainApply.XStatus FROM PairMainApply WHERE IDX=" + iID.ToString();
	    GetDBHeadbySql( connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Header-only counterpart of GetDBbyPar, restricted to current rows under parent iPar.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery;
            myQuery = "SELECT PairMainApply.IDX,PairMainApply.XSource_IDX,PairMainApply.XParent_IDX,PairMainApply.XParent_TBL,PairMainApply.XParent_OBJ,PairMainApply.XCreateTime,PairMainApply.XTime,PairMainApply.XOwner,PairMainApply.XReadPrvg,PairMainApply.XWritePrvg,PairMainApply.XCurrent,PairMainApply.XStatus from PairMainApply where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
	    GetDBHeadbySql( connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// sFilter is appended right after the table name and followed by " AND ...", so it must
        /// bring its own WHERE clause, for example " WHERE PairMainApply.XParent_IDX = 3". Without
        /// a filter, only current rows are selected.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery;
            myQuery = "SELECT PairMainApply.IDX,PairMainApply.XSource_IDX,PairMainApply.XParent_IDX,PairMainApply.XParent_TBL,PairMainApply.XParent_OBJ,PairMainApply.XCreateTime,PairMainApply.XTime,PairMainApply.XOwner,PairMainApply.XReadPrvg,PairMainApply.XWritePrvg,PairMainApply.XCurrent,PairMainApply.XStatus from PairMainApply ";
            if (sFilter != null && sFilter != "")
                myQuery = myQuery + sFilter + " AND PairMainApply.XCurrent = 1";
            else
                myQuery += " WHERE PairMainApply.XCurrent = 1";
	    GetDBHeadbySql( connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Header-only select that already contains WHERE XCurrent = 1, so a non-empty sFilter must
        /// continue it, for example " AND XParent_IDX = 3". Example: IsDistinct true and nMax 10
        /// give "SELECT  DISTINCT TOP 10 ...".
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery;
            myQuery = "SELECT ";
            // DISTINCT is added before TOP, which is the order SQL Server requires.
            if (IsDistinct)
                myQuery += " DISTINCT";
            if (nMax > 0)
                myQuery = myQuery + " TOP " + nMax.ToString();
            myQuery += " PairMainApply.IDX,PairMainApply.XSource_IDX,PairMainApply.XParent_IDX,PairMainApply.XParent_TBL,PairMainApply.XParent_OBJ,PairMainApply.XCreateTime,PairMainApply.XTime,PairMainApply.XOwner,PairMainApply.XReadPrvg,PairMainApply.XWritePrvg,PairMainApply.XCurrent,PairMainApply.XStatus from PairMainApply WHERE XCurrent = 1 ";
            // Both branches end with the XCurrent condition, so the filter is always wrapped by
            // the current-row test.
            if (sFilter != null && sFilter != "")
                myQuery = myQuery + sFilter + " AND PairMainApply.XCurrent = 1";
            else
                myQuery += " AND PairMainApply.XCurrent = 1";
	    GetDBHeadbySql( connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Replaces every occurrence of the $HEADFIELDS placeholder in the caller's query with the
        /// header column list, then reads the result header-only.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", "PairMainApply.IDX,PairMainApply.XSource_IDX,PairMainApply.XParent_IDX,PairMainApply.XParent_TBL,PairMainApply.XParent_OBJ,PairMainApply.XCreateTime,PairMainApply.XTime,PairMainApply.XOwner,PairMainApply.XReadPrvg,PairMainApply.XWritePrvg,PairMainApply.XCurrent,PairMainApply.XStatus");
	    GetDBHeadbySql( connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Same positional mapping and chain building as GetDBbySql, but for columns 0 to 11 only.
        /// The from and value texts are never read, so the query must return just the header
        /// columns in GetDBHeadFields order.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
	     DGPairMainApply cur;
	     DGPairMainApply prev = null;

            SqlConnection sqlConnection1 = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, sqlConnection1);
                
            sqlConnection1.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
	    int ic = 0;
            while (myReader.Read())
            {
	     if (ic == 0)
	 	    cur = this;
	     else
	            cur = new DGPairMainApply();

   	     ic++;
	     if (prev != null)
		    prev.next = cur;


		    if (myReader.IsDBNull (0) == false) cur.IDX = myReader.GetInt32( 0 );
		    if (myReader.IsDBNull (1) == false) cur.XSource_IDX = myReader.GetInt32( 1 );
		    if (myReader.IsDBNull (2) == false) cur.XParent_IDX = myReader.GetInt32( 2 );
		    if (myReader.IsDBNull (3) == false) cur.XParent_TBL = myReader.GetString( 3 );
		    if (myReader.IsDBNull (4) == false) cur.XParent_OBJ = myReader.GetString( 4 );
		    if (myReader.IsDBNull (5) == false) cur.XCreateTime = myReader.GetDateTime( 5 );
		    if (myReader.IsDBNull (6) == false) cur.XTime = myReader.GetDateTime( 6 );
		    if (myReader.IsDBNull (7) == false) cur.XOwner = myReader.GetString( 7 );
		    if (myReader.IsDBNull (8) == false) cur.XReadPrvg = myReader.GetInt32( 8 );
		    if (myReader.IsDBNull (9) == false) cur.XWritePrvg = myReader.GetInt32( 9 );
		    if (myReader.IsDBNull (10) == false) cur.XCurrent = myReader.GetInt32( 10 );
		    // Adding HeaderOnly to the stored status marks nodes whose texts were not loaded.
		    if (myReader.IsDBNull (11) == false) cur.XStatus = myReader.GetInt32( 11 )+(int)RecordStatusEnum.HeaderOnly;

		prev = cur;
            }
            myReader.Close();

            sqlConnection1.Close();


	
            return 1;
        }

        /// <summary>
        /// Like the header reader above, but also adds each node, the head included, to aList. The
        /// list is appended to, not cleared.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
	     DGPairMainApply cur;
	     DGPairMainApply prev = null;

            SqlConnection sqlConnection1 = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, sqlConnection1);
                
            sqlConnection1.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
	    int ic = 0;
            while (myReader.Read())
            {
	     if (ic == 0)
	 	    cur = this;
	     else
	            cur = new DGPairMainApply();

   	     ic++;
	     if (prev != null)
		    prev.next = cur;


		    if (myReader.IsDBNull (0) == false) cur.IDX = myReader.GetInt32( 0 );
		    if (myReader.IsDBNull (1) == false) cur.XSource_IDX = myReader.GetInt32( 1 );
		    if (myReader.IsDBNull (2) == false) cur.XParent_IDX = myReader.GetInt32( 2 );
		    if (myReader.IsDBNull (3) == false) cur.XParent_TBL = myReader.GetString( 3 );
		    if (myReader.IsDBNull (4) == false) cur.XParent_OBJ = myReader.GetString( 4 );
		    if (myReader.IsDBNull (5) == false) cur.XCreateTime = myReader.GetDateTime( 5 );
		    if (myReader.IsDBNull (6) == false) cur.XTime = myReader.GetDateTime( 6 );
		    if (myReader.IsDBNull (7) == false) cur.XOwner = myReader.GetString( 7 );
		    if (myReader.IsDBNull (8) == false) cur.XReadPrvg = myReader.GetInt32( 8 );
		    if (myReader.IsDBNull (9) == false) cur.XWritePrvg = myReader.GetInt32( 9 );
		    if (myReader.IsDBNull (10) == false) cur.XCurrent = myReader.GetInt32( 10 );
		    if (myReader.IsDBNull (11) == false) cur.XStatus = myReader.GetInt32( 11 )+(int)RecordStatusEnum.HeaderOnly;

		aList.Add(cur);
		prev = cur;
            }
            myReader.Close();

            sqlConnection1.Close();


	
            return 1;
        }

        /// <summary>
        /// Full-row reader that also appends every node, this instance first, to aList while
        /// building the chain.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
	     DGPairMainApply cur;
	     DGPairMainApply prev = null;

            SqlConnection sqlConnection1 = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, sqlConnection1);
                
            sqlConnection1.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
	    int ic = 0;
            while (myReader.Read())
            {
	     if (ic == 0)
	 	    cur = this;
	     else
	            cur = new DGPairMainApply();

   	     ic++;
	     if (prev != null)
		    prev.next = cur;

		    if (myReader.IsDBNull (0) == false) cur.IDX = myReader.GetInt32( 0 );
		    if (myReader.IsDBNull (1) == false) cur.XSource_IDX = myReader.GetInt32( 1 );
		    if (myReader.IsDBNull (2) == false) cur.XParent_IDX = myReader.GetInt32( 2 );
		    if (myReader.IsDBNull (3) == false) cur.XParent_TBL = myReader.GetString( 3 );
		    if (myReader.IsDBNull (4) == false) cur.XParent_OBJ = myReader.GetString( 4 );
		    if (myReader.IsDBNull (5) == false) cur.XCreateTime = myReader.GetDateTime( 5 );
		    if (myReader.IsDBNull (6) == false) cur.XTime = myReader.GetDateTime( 6 );
		    if (myReader.IsDBNull (7) == false) cur.XOwner = myReader.GetString( 7 );
		    if (myReader.IsDBNull (8) == false) cur.XReadPrvg = myReader.GetInt32( 8 );
		    if (myReader.IsDBNull (9) == false) cur.XWritePrvg = myReader.GetInt32( 9 );
		    if (myReader.IsDBNull (10) == false) cur.XCurrent = myReader.GetInt32( 10 );
		    if (myReader.IsDBNull (11) == false) cur.XStatus = myReader.GetInt32( 11 );
		    if (myReader.IsDBNull (12) == false) cur.MainApply_From = myReader.GetString( 12 );
		    if (myReader.IsDBNull (13) == false) cur.MainApply_Value = myReader.GetString( 13 );

		aList.Add(cur);
		prev = cur;
            }
            myReader.Close();

            sqlConnection1.Close();

            return 1;
        }

	/// <summary>
	/// Walks next links to the tail; a node with no successor returns itself.
	/// </summary>
	public DGPairMainApply GetLast()
	{
	    for(DGPairMainApply cur = this; cur != null; cur = cur.next )
	    {
		if (cur.next == null)
			return cur;
	    }
	    return null;
	}

	/// <summary>
	/// Copies every field but IDX and aParent from the chain starting at bp onto this chain,
	/// creating new nodes after the first. With IDX left as it was, copies made into fresh nodes
	/// are added rather than edited by EditDB. Returns 0 when bp is null and 1 otherwise.
	/// </summary>
	public int XCopy(DGPairMainApply bp)
	{
	if (bp == null)
		return 0;

	DGPairMainApply prev = null;

	int ist = 0;
	DGPairMainApply cur = this;
        for(DGPairMainApply xp = bp; xp != null; xp = xp.next )
	{
		// From the second source node on, a new node is created and linked in, so this instance's
		// former successors are dropped from the chain once bp has two or more nodes.
		if (ist != 0)
		{
			cur = new DGPairMainApply();
			prev.next = cur;
		}

		ist ++;

        	cur.XSource_IDX = xp.XSource_IDX;
        	cur.XParent_IDX = xp.XParent_IDX;
        	cur.XParent_TBL = xp.XParent_TBL;
        	cur.XParent_OBJ = xp.XParent_OBJ;
        	cur.XCreateTime = xp.XCreateTime;
        	cur.XTime = xp.XTime;
        	cur.XOwner = xp.XOwner;
        	cur.XReadPrvg = xp.XReadPrvg;
        	cur.XWritePrvg = xp.XWritePrvg;
        	cur.XCurrent = xp.XCurrent;
        	cur.XStatus = xp.XStatus;
        	cur.MainApply_From = xp.MainApply_From;
        	cur.MainApply_Value = xp.MainApply_Value;

		prev = cur;

	}
	
	return 1;
	}


	/// <summary>
	/// Plain-text dump with nind leading spaces per line; iopt above 0 adds the bookkeeping fields.
	/// Nodes are separated by a blank line. Example: nind 2 and IDX 7 start with "  *IDX: 7".
	/// </summary>
	public string ToString(int nind, int iopt)
	{
        	string result = "";
	   // A node without a positive key returns an empty string before recursing, so its successors
	   // are not printed either.
	   if (this.IDX <= 0)
		return result;

	   string va="";
	   for(int ic=0; ic<nind; ic++)
	   	va += " ";

        result = result + va + "*IDX: " + IDX.ToString( ) + "\r\n";
	if (iopt > 0)
	{
        result = result + va + "XSource_IDX: " + XSource_IDX.ToString( ) + "\r\n";
        result = result + va + "XParent_IDX: " + XParent_IDX.ToString( ) + "\r\n";
        result = result + va + "XParent_TBL: " + XParent_TBL + "\r\n";
        result = result + va + "XParent_OBJ: " + XParent_OBJ + "\r\n";
	if (XCreateTime.HasValue)
        result = result + va + "XCreateTime: " +  XCreateTime.ToString( )  + "\r\n";
	if (XTime.HasValue)
        result = result + va + "XTime: " +  XTime.ToString( )  + "\r\n";
	if (XOwner != null)
        result = result + va + "XOwner: " + XOwner + "\r\n";
        result = result + va + "XReadPrvg: " + XReadPrvg.ToString( ) + "\r\n";
        result = result + va + "XWritePrvg: " + XWritePrvg.ToString( ) + "\r\n";
        result = result + va + "XCurrent: " + XCurrent.ToString( ) + "\r\n";
        result = result + va + "XStatus: " + XStatus.ToString( ) + "\r\n";
	}
        result = result + va + "MainApply_From: " + MainApply_From  + "\r\n";

	   result = result + va + "MainApply_Value: ";
           result = result + ( MainApply_Value );
	   result = result + "\r\n";

	   	if (next != null)
		   	result = result + "\r\n" + next.ToString(nind, iopt);
		return result;
	}

	/// <summary>
	/// HTML dump using nind non-breaking spaces as indent. Each node gives a linked heading and two
	/// paragraphs, with from and value texts passed through WebUtility.HtmlEncode. Like the text
	/// dump, a node without a positive key ends the output.
	/// </summary>
	public string ToHTML(int nind)
	{
        	string result = "";
	   if (this.IDX <= 0)
		return result;

	   string va="";
	   for(int ic=0; ic<nind; ic++)
	   	va += "&nbsp;";

		// The link target uses the form "DGPairMainApply:" followed by the key, for example
		// "DGPairMainApply:7".
		result = result + "<P class=\"MsoNormal\"><span>" + va
		+ "<b>*PairMainApply: </b></span><a href=\"DGPairMainApply:" + IDX.ToString( ) + "\">"  
		+ IDX.ToString( ) + "</a></P>";

        result = result + "<P class=\"MsoNormal\"><span>" + va + "&nbsp;&nbsp;<b>MainApply_From: </b>" + System.Net.WebUtility.HtmlEncode(MainApply_From)  + "</span></P>";

		result = result + "<P class=\"MsoNormal\"><span>" + va + "&nbsp;&nbsp;<b>MainApply_Value: </b>";
        result = result + ( System.Net.WebUtility.HtmlEncode(MainApply_Value) );
	   result = result + "</span></P>";

	   	if (next != null)
		   	result = result + next.ToHTML(nind);
		return result;
        }

	/// <summary>
	/// Tagged text dump. Each node starts with a marker such as
	/// "*PairMainApply:&lt;&lt;7@DGPairMainApply:7&gt;&gt;" for key 7, followed by indented from
	/// and value lines.
	/// </summary>
	public string ToTagString( int nind)
	{
         string result = "";
	   if (this.IDX <= 0)
		return result;

	   string va="";
	   for(int ic=0; ic<nind; ic++)
	   	va += " ";



	result = result + va + "*PairMainApply:<<" + IDX+"@DGPairMainApply:" + IDX.ToString( ) + ">>" + "\r\n";
        result = result + va + "  MainApply_From: " + MainApply_From  + "\r\n";

	   // The two extra spaces come before the indent here but after it on the from line; both give
	   // the same width, since both are spaces.
	   result = result + "  "+va + "MainApply_Value: ";
           result = result + ( MainApply_Value );
	   result = result + "\r\n";

	   	if (next != null)
		   	result = result + next.ToTagString(nind);
		return result;
	}
    }
}
