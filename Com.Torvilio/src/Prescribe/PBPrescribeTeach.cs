/*
 * Maps rows of the PrescribeTeach table onto a singly linked chain of these objects, joined
 * through next, with each row pointing by XParent_IDX at a PBPrescribePrescrip parent row. The
 * loader methods run a query and put the first row into this instance, then add a new node for
 * each further row. The head-only loaders read just the twelve bookkeeping columns and add
 * RecordStatusEnum.HeaderOnly to XStatus. The writer methods walk the chain from this node and
 * call the PrescribeTeachAdd, Edit and Delete stored procedures, writing returned ids back into
 * IDX. The text writers render this node, then recurse into next.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Prescribe
{
	/// <summary>
	/// One PrescribeTeach row, plus the link to the next row in a loaded or to-be-saved chain and
	/// an optional loaded parent object.
	/// </summary>
	[Serializable]
	public class PBPrescribeTeach
	{
		/// <summary>
		/// Database key of the row; 0 or below means the node has not been stored. EditDB picks
		/// Edit over Add when it is positive, and DeleteDB and the text writers stop at a node
		/// without one.
		/// </summary>
		public int IDX = 0;
		/// <summary>
		/// Sent as-is to Add and Edit, filled by every loader and copied by XCopy; no method here
		/// gives it further meaning.
		/// </summary>
		public int XSource_IDX;
		/// <summary>
		/// Key of the parent PBPrescribePrescrip row. AddDB and EditDB overwrite every node's copy
		/// with the head's value, so a saved chain always lands under one parent.
		/// </summary>
		public int XParent_IDX;
		/// <summary>
		/// When null or empty at save time, AddDB and EditDB fill it with "PrescribePrescrip" and
		/// keep that value in the object.
		/// </summary>
		public String XParent_TBL;
		/// <summary>
		/// Defaulted at save time to "PBPrescribePrescrip" in the same way as XParent_TBL.
		/// </summary>
		public String XParent_OBJ;
		/// <summary>
		/// Nullable so that a missing value is sent as DBNull and left out of ToXML and ToString
		/// output.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		/// <summary>
		/// Set from MDGVar.CurrentUserID on construction; sent as NVarChar(64).
		/// </summary>
		public String XOwner;
		/// <summary>
		/// Read and write privilege values copied from MDGVar on construction and stored unchanged.
		/// </summary>
		public int XReadPrvg;
		public int XWritePrvg;
		/// <summary>
		/// Most loaders keep only rows where this is 1; GetDB, GetDBx and GetDBHead do not filter
		/// on it.
		/// </summary>
		public int XCurrent;
		/// <summary>
		/// Starts as RecordStatusEnum.Actived; the head-only loaders add
		/// RecordStatusEnum.HeaderOnly to the stored value to mark that Tag and TeachSummary were
		/// not read.
		/// </summary>
		public int XStatus;
		/// <summary>
		/// Tag column, sent as NVarChar(32); FindByName matches on it together with the summary.
		/// </summary>
		public String TeTag;
		/// <summary>
		/// TeachSummary column, sent as NText; ResetLink rewrites its content through Helper.
		/// </summary>
		public String TeTeachSummary;
		/// <summary>
		/// Next node in the chain; null ends it. Every chain walk and recursive writer here follows
		/// this field.
		/// </summary>
		public PBPrescribeTeach next;
		/// <summary>
		/// Walks from this node to the end and, for each node, calls Helper.RemoveLink on the
		/// summary first and Helper.SetLink with aList second, so links are rebuilt from aList
		/// rather than added on top.
		/// </summary>
		public void ResetLink( List<SubjectXX> aList )
		{
			for( PBPrescribeTeach dL = this; dL != null; dL = dL.next )
			{
				Helper.RemoveLink( ref dL.TeTeachSummary );
				Helper.SetLink( ref dL.TeTeachSummary, aList );
			}
		}
    // alink out
		public PBPrescribePrescrip aParent = null;
	  // constructor
	  public PBPrescribeTeach()
	  {
	  	// Stamps a new node with the current time, the current user, the MDGVar privileges, the
	  	// current marker and Actived status. Key, parent, tag, summary and next are left at their
	  	// defaults.
	  	XCreateTime = DateTime.Now;
		  XTime = DateTime.Now;
		  XOwner = MDGVar.CurrentUserID;
		  XReadPrvg = MDGVar.ReadPrivilege;
		  XWritePrvg = MDGVar.WritePrivilege;
		  XCurrent = (int)MDGVar.XCurrent.Current;
		  XStatus = (int)RecordStatusEnum.Actived;
	  }
	  /// <summary>
	  /// Re-applies the same bookkeeping values as the constructor to an existing node; IDX, parent
	  /// fields, Tag, TeachSummary and next are not touched.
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
    // 获得父表
		public void GetParentData( string connStr, int cLevel, int maxLevel )
		{
			// Loads the parent only for a positive key; otherwise aParent keeps whatever it held
			// before (null on a new node). cLevel and maxLevel are passed on unchanged.
			if( XParent_IDX > 0 )
			{ 
				aParent = new PBPrescribePrescrip();
				aParent.GetDB( connStr, XParent_IDX, cLevel, maxLevel );
			}
		}
		// 获得父表字符串
		public string GetParentStr( string connStr )
		{
			// A node with no parent key yields an empty string without touching the database.
			if( XParent_IDX <= 0 ) return ( "" );
			PBPrescribePrescrip aPar = new PBPrescribePrescrip();
			// The text comes from PBPrescribePrescrip.GetDisplayStr for the parent key, using a
			// throwaway instance so aParent is left unchanged.
			return ( aPar.GetDisplayStr( connStr, XParent_IDX ) );
		}
	  
	  // ToXML 
		public string ToXML( int iOne, string sTag, int iHead )
		{ 
		  // Builds one element per node. Example: IDX 5, Tag "a&b", iHead 0, sTag "" gives
		  // "<PBPrescribeTeach> <PBPrescribeTeachtop IDX='5' Tag='a&amp;b' /></PBPrescribeTeach>
		  // ".
		  string str = ""; 
		  // Null and empty sTag are both treated as no wrapper. Recursive calls pass "", so the
		  // wrapper encloses the whole chain only once.
		  if( sTag != "" && sTag != null )
		  {
		    str = str + "<" + sTag + "> ";
		  }
		  str = str + "<PBPrescribeTeach> ";
		  str = str + @"<PBPrescribeTeachtop ";
		  str = str + "IDX=" + "'" + this.IDX.ToString() + "' ";
		  // A positive iHead adds the bookkeeping attributes; with 0 only IDX and the two content
		  // fields are written.
		  if( iHead > 0 )
		  { 
        str = str + "XSource_IDX=" + "'" + this.XSource_IDX.ToString() + "' ";
        str = str + "XParent_IDX=" + "'" + this.XParent_IDX.ToString() + "' ";
        str = str + "XParent_TBL=" + "'" + this.XParent_TBL + "' ";
        str = str + "XParent_OBJ=" + "'" + this.XParent_OBJ + "' ";
        // A nullable DateTime joined with + is formatted with DateTime.ToString under the current
        // culture, and a null value is skipped entirely.
        if( this.XCreateTime != null ) str = str + "XCreateTime=" + "'" + this.XCreateTime + "' ";
        if( this.XTime != null ) str = str + "XTime=" + "'" + this.XTime + "' ";
        if( this.XOwner != null ) str = str + "XOwner=" + "'" + this.XOwner + "' ";
        str = str + "XReadPrvg=" + "'" + this.XReadPrvg.ToString() + "' ";
        str = str + "XWritePrvg=" + "'" + this.XWritePrvg.ToString() + "' ";
        str = str + "XCurrent=" + "'" + this.XCurrent.ToString() + "' ";
        str = str + "XStatus=" + "'" + this.XStatus.ToString() + "' ";
      }
			// SecurityElement.Escape replaces <, >, &, " and ' with entities, so these values
			// cannot break out of the single-quoted attribute.
			if( this.TeTag != null ) str = str + "Tag=" + "'" + System.Security.SecurityElement.Escape(this.TeTag) + "' ";
			if( this.TeTeachSummary != null ) str = str + "TeachSummary=" + "'" + System.Security.SecurityElement.Escape(this.TeTeachSummary) + "' ";
			str = str + "/>";
			str = str + "</PBPrescribeTeach> ";
			// iOne == 0 appends the rest of the chain, separated by a space; any other value
			// renders this node alone.
			if( iOne == 0 && next != null ) str = str + " " + next.ToXML( iOne, "", iHead );
		  if( sTag != "" && sTag != null )
		  {
		    str = str + "</" + sTag + "> ";
		  }
		  return str;
		}

	  // 增加自己及儿女到数据库
		public int AddDB( string connStr, bool fChild, bool fCheckName )
		{
			// Inserts every node from this one onward and returns the id of the first node that
			// got a positive id. Example: the procedure returns 0, 12, 13 for three nodes, so 12
			// is returned.
			int iid = 0;
			int tmpid = 0;
			string str = "";
			// increase all
			for( PBPrescribeTeach dL = this; dL != null; dL = dL.next )
			{
				// Gives every node the head's parent key before insert.
				dL.XParent_IDX = XParent_IDX;
  			// Each node uses its own connection and command. If an insert throws, earlier nodes
  			// are already stored with IDX set and later nodes are left as they were.
  			SqlConnection aconn = new SqlConnection( connStr );
        SqlCommand acmd = new SqlCommand( "PrescribeTeachAdd", aconn ); 
        acmd.CommandType = CommandType.StoredProcedure;
        // PrescribeTeachAdd reports the new row's id through its return value, read back after
        // execution.
        SqlParameter parameterReturnValue = new SqlParameter( "RETURN_VALUE",
          SqlDbType.Int, 4 );
        parameterReturnValue.Direction = ParameterDirection.ReturnValue;
        acmd.Parameters.Add( parameterReturnValue );
      // Parent table and object names are defaulted here and kept in the node, so the DBNull
      // branches below only apply if the defaults are removed.
      if( string.IsNullOrEmpty( dL.XParent_TBL ) ) dL.XParent_TBL = "PrescribePrescrip";
    	if( string.IsNullOrEmpty( dL.XParent_OBJ ) ) dL.XParent_OBJ = "PBPrescribePrescrip";
        SqlParameter parameterXSource_IDX = new SqlParameter( "@XSource_IDX", SqlDbType.Int, 4 );
        parameterXSource_IDX.Value = dL.XSource_IDX;
        acmd.Parameters.Add( parameterXSource_IDX );
        SqlParameter parameterXParent_IDX = new SqlParameter( "@XParent_IDX", SqlDbType.Int, 4 );
        parameterXParent_IDX.Value = dL.XParent_IDX;
        acmd.Parameters.Add( parameterXParent_IDX );
        SqlParameter parameterXParent_TBL = new SqlParameter( "@XParent_TBL", SqlDbType.NVarChar, 64 );
        if (dL.XParent_TBL == null) parameterXParent_TBL.Value = System.DBNull.Value;
        else parameterXParent_TBL.Value = dL.XParent_TBL;
        acmd.Parameters.Add( parameterXParent_TBL );
        SqlParameter parameterXParent_OBJ = new SqlParameter( "@XParent_OBJ", SqlDbType.NVarChar, 64 );
        if (dL.XParent_OBJ == null) parameterXParent_OBJ.Value = System.DBNull.Value;
        else parameterXParent_OBJ.Value = dL.XParent_OBJ;
        acmd.Parameters.Add( parameterXParent_OBJ );
        SqlParameter parameterXCreateTime = new SqlParameter( "@XCreateTime", SqlDbType.DateTime, 8 );
        if (dL.XCreateTime == null) parameterXCreateTime.Value = System.DBNull.Value;
        else parameterXCreateTime.Value = dL.XCreateTime;
        acmd.Parameters.Add( parameterXCreateTime );
        SqlParameter parameterXTime = new SqlParameter( "@XTime", SqlDbType.DateTime, 8 );
        if (dL.XTime == null) parameterXTime.Value = System.DBNull.Value;
        else parameterXTime.Value = dL.XTime;
        acmd.Parameters.Add( parameterXTime );
        SqlParameter parameterXOwner = new SqlParameter( "@XOwner", SqlDbType.NVarChar, 64 );
        if (dL.XOwner == null) parameterXOwner.Value = System.DBNull.Value;
        else parameterXOwner.Value = dL.XOwner;
        acmd.Parameters.Add( parameterXOwner );
        SqlParameter parameterXReadPrvg = new SqlParameter( "@XReadPrvg", SqlDbType.Int, 4 );
        parameterXReadPrvg.Value = dL.XReadPrvg;
        acmd.Parameters.Add( parameterXReadPrvg );
        SqlParameter parameterXWritePrvg = new SqlParameter( "@XWritePrvg", SqlDbType.Int, 4 );
        parameterXWritePrvg.Value = dL.XWritePrvg;
        acmd.Parameters.Add( parameterXWritePrvg );
        SqlParameter parameterXCurrent = new SqlParameter( "@XCurrent", SqlDbType.Int, 4 );
        parameterXCurrent.Value = dL.XCurrent;
        acmd.Parameters.Add( parameterXCurrent );
        SqlParameter parameterXStatus = new SqlParameter( "@XStatus", SqlDbType.Int, 4 );
        parameterXStatus.Value = dL.XStatus;
        acmd.Parameters.Add( parameterXStatus );
        SqlParameter parameterTag = new SqlParameter( "@Tag", SqlDbType.NVarChar, 32 );
        if (dL.TeTag == null) parameterTag.Value = System.DBNull.Value;
        else parameterTag.Value = dL.TeTag;
        acmd.Parameters.Add( parameterTag );
        SqlParameter parameterTeachSummary = new SqlParameter( "@TeachSummary", SqlDbType.NText );
        if (dL.TeTeachSummary == null) parameterTeachSummary.Value = System.DBNull.Value;
        else parameterTeachSummary.Value = dL.TeTeachSummary;
        acmd.Parameters.Add( parameterTeachSummary );
        // Opened just for this one call and closed right after, before the return value is read.
        aconn.Open();
        acmd.ExecuteNonQuery();
        aconn.Close();
        iid = (int)parameterReturnValue.Value;  
        // Stores the new id in the node, so a later EditDB on the same chain switches to the Edit
        // procedure.
        dL.IDX = iid;
        // Keeps the first positive id; later ids only replace it while it is still 0 or negative.
        if (tmpid <= 0) tmpid = iid;
      }
      // done
	  	return( tmpid );
		}

	  // 复制某条记录 
		public int CopyDB( string connStr, int iIDX, int iCurrent, int iStatus )
		{ 
		  // Runs PrescribeTeachCopy on the row iIDX with the given current marker and status and
		  // returns the procedure's return value. A non-positive iIDX returns 0 with no database
		  // call, and this instance is never changed.
		  if( iIDX <= 0 ) return ( 0 );
			SqlConnection aconn = new SqlConnection( connStr );
      SqlCommand acmd = new SqlCommand( "PrescribeTeachCopy", aconn ); 
      acmd.CommandType = CommandType.StoredProcedure;
      SqlParameter parameterReturnValue = new SqlParameter( "RETURN_VALUE", SqlDbType.Int, 4 );
      parameterReturnValue.Direction = ParameterDirection.ReturnValue;
      acmd.Parameters.Add( parameterReturnValue );
      SqlParameter parameterIDX = new SqlParameter( "@IDX", SqlDbType.Int, 4 );
      parameterIDX.Value = iIDX;
      acmd.Parameters.Add( parameterIDX );  
      SqlParameter parameterXCurrent = new SqlParameter( "@XCurrent", SqlDbType.Int, 4 );
      parameterXCurrent.Value = iCurrent;
      acmd.Parameters.Add( parameterXCurrent );
      SqlParameter parameterXStatus = new SqlParameter( "@XStatus", SqlDbType.Int, 4 );
      parameterXStatus.Value = iStatus;
      acmd.Parameters.Add( parameterXStatus );
      aconn.Open();
      acmd.ExecuteNonQuery();
      int iid = (int)parameterReturnValue.Value;  
      aconn.Close();
      return( iid );
		}

	  // find by name 
		public int FindByName( string connStr, string sName, string sContent, int iParent )
		{
			// Looks for a current row under parent iParent with the same Tag and summary text. The
			// CAST is needed because SQL Server cannot compare an ntext column with the =
			// operator.
			string str = "SELECT * from [PrescribeTeach] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND Tag = @Tag" 
        + " AND CAST(TeachSummary AS NVARCHAR(MAX)) = @TeachSummary";
			int iid = 0;
			SqlConnection aconn = new SqlConnection( connStr );
			SqlCommand acmd = new SqlCommand( str, aconn );
			SqlParameter parameterTag = new SqlParameter( "@Tag", SqlDbType.NVarChar, 32 );
			// A null name or content is searched as an empty string, which does not match rows
			// whose column is NULL.
			parameterTag.Value = sName ?? "";
			acmd.Parameters.Add( parameterTag );
			SqlParameter parameterTeachSummary = new SqlParameter( "@TeachSummary", SqlDbType.NVarChar, -1 );
			parameterTeachSummary.Value = sContent ?? "";
			acmd.Parameters.Add( parameterTeachSummary );
			aconn.Open();
			SqlDataReader aReader = acmd.ExecuteReader();
			// Takes the first column of the first matching row as the id, relying on IDX being
			// column 0 as GetDBbySql also assumes. The result is 0 when nothing matches.
			if( aReader.Read() && !aReader.IsDBNull( 0 ) ) iid = aReader.GetInt32( 0 );
			aReader.Close();
			aconn.Close();
			return( iid );
		}

	  // 更新自己及儿女到数据库
		public int EditDB( string connStr, bool fChild, bool fCheckName )
		{
			// Saves every node from this one onward, editing nodes with a positive IDX and
			// inserting the rest. Returns the first positive id, as AddDB does.
			PBPrescribeTeach dL = this;
			int iid = 0;
			int tmpid = 0;
			string str = "";
			// increase all
			for( dL = this; dL != null; dL = dL.next )
			{
		    dL.XParent_IDX = XParent_IDX;
				// With fCheckName the key is replaced by the FindByName result. A node whose tag
				// and summary already exist under the parent becomes an edit of that row, and a
				// node with no match gets IDX 0 and is inserted.
				if( fCheckName ) dL.IDX = FindByName( connStr, dL.TeTag, dL.TeTeachSummary, dL.XParent_IDX );
	  		SqlConnection aconn = new SqlConnection( connStr );
	  		SqlConnection aconn1 = new SqlConnection( connStr );
	  		str = "PrescribeTeachAdd";
	  		// The procedure choice depends only on IDX at this point, after any name check.
	  		if( dL.IDX > 0 ) str = "PrescribeTeachEdit";
        SqlCommand acmd = new SqlCommand( str, aconn1 ); 
        acmd.CommandType = CommandType.StoredProcedure;
        SqlParameter parameterReturnValue = new SqlParameter( "RETURN_VALUE", SqlDbType.Int, 4 );
        parameterReturnValue.Direction = ParameterDirection.ReturnValue;
        acmd.Parameters.Add( parameterReturnValue );
      if( string.IsNullOrEmpty( dL.XParent_TBL ) ) dL.XParent_TBL = "PrescribePrescrip";
    	if( string.IsNullOrEmpty( dL.XParent_OBJ ) ) dL.XParent_OBJ = "PBPrescribePrescrip";
        SqlParameter parameterXSource_IDX = new SqlParameter( "@XSource_IDX", SqlDbType.Int, 4 );
        parameterXSource_IDX.Value = dL.XSource_IDX;
        acmd.Parameters.Add( parameterXSource_IDX );
        SqlParameter parameterXParent_IDX = new SqlParameter( "@XParent_IDX", SqlDbType.Int, 4 );
        parameterXParent_IDX.Value = dL.XParent_IDX;
        acmd.Parameters.Add( parameterXParent_IDX );
        SqlParameter parameterXParent_TBL = new SqlParameter( "@XParent_TBL", SqlDbType.NVarChar, 64 );
        if (dL.XParent_TBL == null) parameterXParent_TBL.Value = System.DBNull.Value;
        else parameterXParent_TBL.Value = dL.XParent_TBL;
        acmd.Parameters.Add( parameterXParent_TBL );
        SqlParameter parameterXParent_OBJ = new SqlParameter( "@XParent_OBJ", SqlDbType.NVarChar, 64 );
        if (dL.XParent_OBJ == null) parameterXParent_OBJ.Value = System.DBNull.Value;
        else parameterXParent_OBJ.Value = dL.XParent_OBJ;
        acmd.Parameters.Add( parameterXParent_OBJ );
        SqlParameter parameterXCreateTime = new SqlParameter( "@XCreateTime", SqlDbType.DateTime, 8 );
        if (dL.XCreateTime == null) parameterXCreateTime.Value = System.DBNull.Value;
        else parameterXCreateTime.Value = dL.XCreateTime;
        acmd.Parameters.Add( parameterXCreateTime );
        SqlParameter parameterXTime = new SqlParameter( "@XTime", SqlDbType.DateTime, 8 );
        if (dL.XTime == null) parameterXTime.Value = System.DBNull.Value;
        else parameterXTime.Value = dL.XTime;
        acmd.Parameters.Add( parameterXTime );
        SqlParameter parameterXOwner = new SqlParameter( "@XOwner", SqlDbType.NVarChar, 64 );
        if (dL.XOwner == null) parameterXOwner.Value = System.DBNull.Value;
        else parameterXOwner.Value = dL.XOwner;
        acmd.Parameters.Add( parameterXOwner );
        SqlParameter parameterXReadPrvg = new SqlParameter( "@XReadPrvg", SqlDbType.Int, 4 );
        parameterXReadPrvg.Value = dL.XReadPrvg;
        acmd.Parameters.Add( parameterXReadPrvg );
        SqlParameter parameterXWritePrvg = new SqlParameter( "@XWritePrvg", SqlDbType.Int, 4 );
        parameterXWritePrvg.Value = dL.XWritePrvg;
        acmd.Parameters.Add( parameterXWritePrvg );
        SqlParameter parameterXCurrent = new SqlParameter( "@XCurrent", SqlDbType.Int, 4 );
        parameterXCurrent.Value = dL.XCurrent;
        acmd.Parameters.Add( parameterXCurrent );
        SqlParameter parameterXStatus = new SqlParameter( "@XStatus", SqlDbType.Int, 4 );
        parameterXStatus.Value = dL.XStatus;
        acmd.Parameters.Add( parameterXStatus );
        SqlParameter parameterTag = new SqlParameter( "@Tag", SqlDbType.NVarChar, 32 );
        if (dL.TeTag == null) parameterTag.Value = System.DBNull.Value;
        else parameterTag.Value = dL.TeTag;
        acmd.Parameters.Add( parameterTag );
        SqlParameter parameterTeachSummary = new SqlParameter( "@TeachSummary", SqlDbType.NText );
        if (dL.TeTeachSummary == null) parameterTeachSummary.Value = System.DBNull.Value;
        else parameterTeachSummary.Value = dL.TeTeachSummary;
        acmd.Parameters.Add( parameterTeachSummary );
        // Only the Edit procedure receives @IDX; Add gets the same field set without it.
        if( dL.IDX > 0 )
        {
          SqlParameter parameterIDX = new SqlParameter( "@IDX", SqlDbType.Int, 4 );
          parameterIDX.Value = dL.IDX;  
          acmd.Parameters.Add( parameterIDX );
        }
        aconn1.Open();
        acmd.ExecuteNonQuery();
        aconn1.Close();
        // IDX is overwritten with the procedure's return value for both Add and Edit.
        iid = (int)parameterReturnValue.Value;  
        if( tmpid <= 0 ) tmpid = iid;
        dL.IDX = iid;
			}	  	
			// Writes the last procedure used, the head's tag and the returned id to the console.
			Console.WriteLine( "PBPrescribeTeach {0} {1}   => {2}", str, TeTag, tmpid );
	  	return( tmpid );
		}
	  

	  // 删除自己及儿女到数据库
		public int DeleteDB( string connStr, bool fChild )
		{
			// Deletes node by node and returns 0 at the first node without a key, leaving the
			// nodes before it deleted and the rest untouched. Example: keys 4, 0, 7 delete row 4,
			// return 0 and leave row 7.
			for( PBPrescribeTeach dL = this; dL != null; dL = dL.next )
			{
		    // An unsaved head makes the whole call a no-op that returns 0.
		    if( dL.IDX <= 0 ) return ( 0 );
	  		SqlConnection aconn = new SqlConnection( connStr );
        SqlCommand acmd = new SqlCommand( "PrescribeTeachDelete", aconn ); 
        acmd.CommandType = CommandType.StoredProcedure;
        SqlParameter parameterReturnValue = new SqlParameter( "RETURN_VALUE", SqlDbType.Int, 4 );
        parameterReturnValue.Direction = ParameterDirection.ReturnValue;
        acmd.Parameters.Add( parameterReturnValue );
        SqlParameter parameterIDX = new SqlParameter( "@IDX", SqlDbType.Int, 4 );
        parameterIDX.Value = dL.IDX;
        acmd.Parameters.Add( parameterIDX );
        aconn.Open();
        acmd.ExecuteNonQuery();
        aconn.Close();
      }
	  	// Returns 1 only when every node in the chain had a key and was sent to
	  	// PrescribeTeachDelete; the node objects keep their IDX values.
	  	return ( 1 );
		}
	        
	  // 取简单显示属性
		public string GetDisplayStr( string connStr, int iID )
		{
			// Starts with the id and appends " : tag" and " : summary" for non-null columns of the
			// current row. Example: id 9, Tag "x", NULL summary gives "9 : x"; no current row
			// gives just "9". This instance is not changed.
			string str = iID.ToString();
			string sQuery = "SELECT Tag,TeachSummary FROM PrescribeTeach WHERE XCurrent=1 AND IDX=" + iID.ToString() + "";
			SqlConnection myConn = new SqlConnection( connStr );
			SqlCommand myCommand = new SqlCommand( sQuery, myConn );
			myConn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			while( myReader.Read() )
			{
			  if(! myReader.IsDBNull( 0 ) ) str = str + " : " + myReader.GetString( 0 );
			  if(! myReader.IsDBNull( 1 ) ) str = str + " : " + myReader.GetString( 1 );
			}
			myReader.Close();
			myConn.Close();
	     return( str ); 
		}
	  // 取得自己表中的某条记录
		public int GetDB( string connStr, int iID, int cLevel, int maxLevel )
		{
			// Loads row iID into this instance with no XCurrent filter and returns 1 whether or
			// not the row exists.
			string myQuery = "SELECT * FROM PrescribeTeach WHERE IDX=" + iID.ToString() + "";
			GetDBbySql( connStr, myQuery, cLevel, maxLevel );	
	    return( 1 ); 
		}

	  // 取得自己表中的某条记录及其孩子 
		public int GetDBx( string connStr, int iID, int cLevel, int maxLevel )
		{
			// Selects the row itself plus every other row sharing its XParent_IDX, with no
			// XCurrent filter on either part. The first row returned fills this instance and the
			// others are chained after it.
			string myQuery = "SELECT * FROM PrescribeTeach WHERE IDX=" + iID.ToString() + " UNION ALL " 
        + "SELECT * FROM PrescribeTeach WHERE XPARENT_IDX IN " 
        + " (SELECT XPARENT_IDX FROM PrescribeTeach WHERE IDX=" + iID.ToString() + ")" 
        + " AND IDX != " + iID.ToString() + "";
			GetDBbySql( connStr, myQuery, cLevel, maxLevel );	
	    return( 1 ); 
		}

	  // 取得自己表中最某个父亲的孩子们
		public int GetDBbyPar( string connStr, int iPar, int cLevel, int maxLevel )
		{
			// Loads the current children of parent iPar into this node and new nodes after it.
			string myQuery = "SELECT * from PrescribeTeach where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql( connStr, myQuery, cLevel, maxLevel);
	    return ( 1 ); 
		}

    // 取得自己表中的SQL
		public int GetDBbySql( string connStr, string myQuery, int cLevel, int maxLevel )
		{
			// Fills this node from the first row and a new node for each later row, linked in
			// reader order. Columns are read by position 0 to 13, so the query must return the
			// table's columns in table order.
			PBPrescribeTeach dL;
			PBPrescribeTeach preL = null;
			SqlConnection myConn = new SqlConnection( connStr );
			SqlCommand myCommand = new SqlCommand( myQuery, myConn );
			myConn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();        
			int nCounter = 0;
			while( myReader.Read() )
			{
			  // With no rows, this instance and its next stay as they were. The last filled node's
			  // next is not reset, so an older chain already attached to it stays attached.
			  if( nCounter == 0 ) dL = this;
			  else dL = new PBPrescribeTeach();
        nCounter++;
    		if( preL != null ) preL.next = dL;        
			  // A NULL column leaves the field as it was: the old value on this instance, or the
			  // constructor default on a new node.
			  if(! myReader.IsDBNull( 0 ) ) dL.IDX = myReader.GetInt32( 0 );
			  if(! myReader.IsDBNull( 1 ) ) dL.XSource_IDX = myReader.GetInt32( 1 );
			  if(! myReader.IsDBNull( 2 ) ) dL.XParent_IDX = myReader.GetInt32( 2 );
			  if(! myReader.IsDBNull( 3 ) ) dL.XParent_TBL = myReader.GetString( 3 );
			  if(! myReader.IsDBNull( 4 ) ) dL.XParent_OBJ = myReader.GetString( 4 );
			  if(! myReader.IsDBNull( 5 ) ) dL.XCreateTime = myReader.GetDateTime( 5 );
			  if(! myReader.IsDBNull( 6 ) ) dL.XTime = myReader.GetDateTime( 6 );
			  if(! myReader.IsDBNull( 7 ) ) dL.XOwner = myReader.GetString( 7 );
			  if(! myReader.IsDBNull( 8 ) ) dL.XReadPrvg = myReader.GetInt32( 8 );
			  if(! myReader.IsDBNull( 9 ) ) dL.XWritePrvg = myReader.GetInt32( 9 );
			  if(! myReader.IsDBNull( 10 ) ) dL.XCurrent = myReader.GetInt32( 10 );
			  if(! myReader.IsDBNull( 11 ) ) dL.XStatus = myReader.GetInt32( 11 );
			  if(! myReader.IsDBNull( 12 ) ) dL.TeTag = myReader.GetString( 12 );
			  if(! myReader.IsDBNull( 13 ) ) dL.TeTeachSummary = myReader.GetString( 13 );
			  preL = dL;
			}
			myReader.Close();
			myConn.Close();
	    return ( 1 ); 
		}

	  /// <summary>
	  /// Returns the twelve bookkeeping columns in the order GetDBHeadbySql reads them, for callers
	  /// that build their own head queries.
	  /// </summary>
	  public string GetDBHeadFields()
	  {
	    return ( "PrescribeTeach.IDX,PrescribeTeach.XSource_IDX,PrescribeTeach.XParent_IDX,"
      +"PrescribeTeach.XParent_TBL,PrescribeTeach.XParent_OBJ,PrescribeTeach.XCreateTime,"
      +"PrescribeTeach.XTime,PrescribeTeach.XOwner,PrescribeTeach.XReadPrvg,"
      +"PrescribeTeach.XWritePrvg,PrescribeTeach.XCurrent,PrescribeTeach.XStatus" );
	  }
    // 取得自己表中的某条记录 as head
		public int GetDBHead( string connStr, int iID, int cLevel, int maxLevel )
		{
			// Loads only the head columns of row iID, without an XCurrent filter.
			string myQuery = "SELECT PrescribeTeach.IDX,PrescribeTeach.XSource_IDX,PrescribeTeach.XParent_IDX," 
			  + "PrescribeTeach.XParent_TBL,PrescribeTeach.XParent_OBJ,PrescribeTeach.XCreateTime," 
			  + "PrescribeTeach.XTime,PrescribeTeach.XOwner,PrescribeTeach.XReadPrvg," 
			  + "PrescribeTeach.XWritePrvg,PrescribeTeach.XCurrent,PrescribeTeach.XStatus " 
			  + "FROM PrescribeTeach WHERE IDX=" + iID.ToString() + "";
			GetDBHeadbySql( connStr, myQuery, cLevel, maxLevel );	
	    return( 1 ); 
		}

	  // 取得自己表中最某个父亲的孩子们 as head
		public int GetDBHeadbyPar( string connStr, int iPar, int cLevel, int maxLevel )
		{
			// Loads the head columns of the current children of parent iPar.
			string myQuery = ( "SELECT PrescribeTeach.IDX,PrescribeTeach.XSource_IDX,PrescribeTeach.XParent_IDX,"
			  + "PrescribeTeach.XParent_TBL,PrescribeTeach.XParent_OBJ,PrescribeTeach.XCreateTime,"
			  + "PrescribeTeach.XTime,PrescribeTeach.XOwner,PrescribeTeach.XReadPrvg,"
			  + "PrescribeTeach.XWritePrvg,PrescribeTeach.XCurrent,PrescribeTeach.XStatus "
			  + "from PrescribeTeach where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1" );
      GetDBHeadbySql( connStr, myQuery, cLevel, maxLevel );
	    return ( 1 ); 
		}

	  // 取得自己表中的某条记录 as head
		public int GetDBHeadbyFilter( string connStr, string sFilter, int cLevel, int maxLevel )
		{
			string myQuery = ( "SELECT PrescribeTeach.IDX,PrescribeTeach.XSource_IDX,PrescribeTeach.XParent_IDX,"
			  + "PrescribeTeach.XParent_TBL,PrescribeTeach.XParent_OBJ,PrescribeTeach.XCreateTime,"
			  + "PrescribeTeach.XTime,PrescribeTeach.XOwner,PrescribeTeach.XReadPrvg,"
			  + "PrescribeTeach.XWritePrvg,PrescribeTeach.XCurrent,PrescribeTeach.XStatus "
			  + "from PrescribeTeach " );
      // The filter goes straight after "from PrescribeTeach ", so it must supply its own WHERE.
      // Example: "WHERE XParent_IDX = 3" ends as "... from PrescribeTeach WHERE XParent_IDX = 3
      // AND PrescribeTeach.XCurrent = 1".
      if( sFilter != null && sFilter != "" ) myQuery = myQuery + sFilter + " AND PrescribeTeach.XCurrent = 1";
      else myQuery = myQuery + " WHERE PrescribeTeach.XCurrent = 1";
			GetDBHeadbySql( connStr, myQuery, cLevel, maxLevel );	
	    return( 1 ); 
		}

	  // 取得自己表中的某条记录 as head
		public int GetDBHeadbyFilterX( string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel )
		{
			// The query already ends in "WHERE XCurrent = 1", so the filter must start with a
			// connective. Example: nMax 10, IsDistinct true and "AND XParent_IDX = 3" give "SELECT
			// DISTINCT TOP 10 ... WHERE XCurrent = 1 AND XParent_IDX = 3 AND
			// PrescribeTeach.XCurrent = 1".
			string myQuery = ( "SELECT " );
      if( IsDistinct ) myQuery += " DISTINCT";
      // A zero or negative nMax means no TOP clause and no row limit.
      if( nMax > 0 ) myQuery = myQuery + " TOP " + nMax.ToString();
		  myQuery = myQuery + " PrescribeTeach.IDX,PrescribeTeach.XSource_IDX,PrescribeTeach.XParent_IDX,"
			  + "PrescribeTeach.XParent_TBL,PrescribeTeach.XParent_OBJ,PrescribeTeach.XCreateTime,"
			  + "PrescribeTeach.XTime,PrescribeTeach.XOwner,PrescribeTeach.XReadPrvg,"
			  + "PrescribeTeach.XWritePrvg,PrescribeTeach.XCurrent,PrescribeTeach.XStatus "
			  + "from PrescribeTeach WHERE XCurrent = 1 ";
      if( sFilter != null && sFilter != "" ) myQuery = myQuery + sFilter + " AND PrescribeTeach.XCurrent = 1";
			GetDBHeadbySql( connStr, myQuery, cLevel, maxLevel );	
	    return( 1 ); 
		}

    // 取得自己表中的SQL as head
		public int GetDBHeadbySqlX( string connStr, string sQuery, int cLevel, int maxLevel )
		{  
		  // Every "$HEADFIELDS" in the caller's query is replaced by the twelve head columns, so
		  // the query can be written without listing them.
		  string sRep = sQuery.Replace( "$HEADFIELDS", "PrescribeTeach.IDX,PrescribeTeach.XSource_IDX,PrescribeTeach.XParent_IDX,"
    			  + "PrescribeTeach.XParent_TBL,PrescribeTeach.XParent_OBJ,PrescribeTeach.XCreateTime,"
    			  + "PrescribeTeach.XTime,PrescribeTeach.XOwner,PrescribeTeach.XReadPrvg,"
    			  + "PrescribeTeach.XWritePrvg,PrescribeTeach.XCurrent,PrescribeTeach.XStatus" );
			GetDBHeadbySql( connStr, sRep, cLevel, maxLevel );
	    return ( 1 );
		}
    // 取得自己表中的SQL as head
		public int GetDBHeadbySql( string connStr, string myQuery, int cLevel, int maxLevel )
		{
			// Same chaining as GetDBbySql, but only positions 0 to 11 are read. Tag and
			// TeachSummary keep their old values on this instance and stay null on new nodes.
			PBPrescribeTeach dL;
			PBPrescribeTeach preL = null;
			SqlConnection myConn = new SqlConnection( connStr );
			SqlCommand myCommand = new SqlCommand( myQuery, myConn );
			myConn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();        
			int nCounter = 0;
			while( myReader.Read() )
			{
			  if( nCounter == 0 ) dL = this;
			  else dL = new PBPrescribeTeach();
        nCounter++;
    		if( preL != null ) preL.next = dL;        
			  if(! myReader.IsDBNull( 0 ) ) dL.IDX = myReader.GetInt32( 0 );
			  if(! myReader.IsDBNull( 1 ) ) dL.XSource_IDX = myReader.GetInt32( 1 );
			  if(! myReader.IsDBNull( 2 ) ) dL.XParent_IDX = myReader.GetInt32( 2 );
			  if(! myReader.IsDBNull( 3 ) ) dL.XParent_TBL = myReader.GetString( 3 );
			  if(! myReader.IsDBNull( 4 ) ) dL.XParent_OBJ = myReader.GetString( 4 );
			  if(! myReader.IsDBNull( 5 ) ) dL.XCreateTime = myReader.GetDateTime( 5 );
			  if(! myReader.IsDBNull( 6 ) ) dL.XTime = myReader.GetDateTime( 6 );
			  if(! myReader.IsDBNull( 7 ) ) dL.XOwner = myReader.GetString( 7 );
			  if(! myReader.IsDBNull( 8 ) ) dL.XReadPrvg = myReader.GetInt32( 8 );
			  if(! myReader.IsDBNull( 9 ) ) dL.XWritePrvg = myReader.GetInt32( 9 );
			  if(! myReader.IsDBNull( 10 ) ) dL.XCurrent = myReader.GetInt32( 10 );
			  // Adds HeaderOnly to the stored status so later code can tell a partial load. A NULL
			  // status column leaves the existing value without the flag.
			  if(! myReader.IsDBNull( 11 ) ) dL.XStatus = myReader.GetInt32( 11 ) + (int)RecordStatusEnum.HeaderOnly;
			  preL = dL;
			}
			myReader.Close();
			myConn.Close();
	    return ( 1 ); 
		}
    // 取得自己表中的SQL as head
		public int GetDBHeadbySql( string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel )
		{
			// Head-only load that also adds each filled node, this instance first, to aList. aList
			// must be non-null, and it is appended to rather than cleared.
			PBPrescribeTeach dL;
			PBPrescribeTeach preL = null;
			SqlConnection myConn = new SqlConnection( connStr );
			SqlCommand myCommand = new SqlCommand( myQuery, myConn );
			myConn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();        
			int nCounter = 0;
			while( myReader.Read() )
			{
			  if( nCounter == 0 ) dL = this;
			  else dL = new PBPrescribeTeach();
        nCounter++;
    		if( preL != null ) preL.next = dL;        
			  if(! myReader.IsDBNull( 0 ) ) dL.IDX = myReader.GetInt32( 0 );
			  if(! myReader.IsDBNull( 1 ) ) dL.XSource_IDX = myReader.GetInt32( 1 );
			  if(! myReader.IsDBNull( 2 ) ) dL.XParent_IDX = myReader.GetInt32( 2 );
			  if(! myReader.IsDBNull( 3 ) ) dL.XParent_TBL = myReader.GetString( 3 );
			  if(! myReader.IsDBNull( 4 ) ) dL.XParent_OBJ = myReader.GetString( 4 );
			  if(! myReader.IsDBNull( 5 ) ) dL.XCreateTime = myReader.GetDateTime( 5 );
			  if(! myReader.IsDBNull( 6 ) ) dL.XTime = myReader.GetDateTime( 6 );
			  if(! myReader.IsDBNull( 7 ) ) dL.XOwner = myReader.GetString( 7 );
			  if(! myReader.IsDBNull( 8 ) ) dL.XReadPrvg = myReader.GetInt32( 8 );
			  if(! myReader.IsDBNull( 9 ) ) dL.XWritePrvg = myReader.GetInt32( 9 );
			  if(! myReader.IsDBNull( 10 ) ) dL.XCurrent = myReader.GetInt32( 10 );
			  if(! myReader.IsDBNull( 11 ) ) dL.XStatus = myReader.GetInt32( 11 ) + (int)RecordStatusEnum.HeaderOnly;
			  // The list holds the same node objects as the chain, so changes made through either
			  // one are seen by both.
			  aList.Add( dL );
			  preL = dL;
			}
			myReader.Close();
			myConn.Close();
	    return ( 1 ); 
		}
    // 取得自己表中的SQL as array list
		public int GetDBbySql( string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel )
		{
			// Full-row load that fills the chain in the same way as GetDBbySql and also appends
			// each node, this instance first, to aList.
			PBPrescribeTeach dL;
			PBPrescribeTeach preL = null;
			SqlConnection myConn = new SqlConnection( connStr );
			SqlCommand myCommand = new SqlCommand( myQuery, myConn );
			myConn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();        
			int nCounter = 0;
			while( myReader.Read() )
			{
			  if( nCounter == 0 ) dL = this;
			  else dL = new PBPrescribeTeach();
        nCounter++;
    		if( preL != null ) preL.next = dL;        
			  if(! myReader.IsDBNull( 0 ) ) dL.IDX = myReader.GetInt32( 0 );
			  if(! myReader.IsDBNull( 1 ) ) dL.XSource_IDX = myReader.GetInt32( 1 );
			  if(! myReader.IsDBNull( 2 ) ) dL.XParent_IDX = myReader.GetInt32( 2 );
			  if(! myReader.IsDBNull( 3 ) ) dL.XParent_TBL = myReader.GetString( 3 );
			  if(! myReader.IsDBNull( 4 ) ) dL.XParent_OBJ = myReader.GetString( 4 );
			  if(! myReader.IsDBNull( 5 ) ) dL.XCreateTime = myReader.GetDateTime( 5 );
			  if(! myReader.IsDBNull( 6 ) ) dL.XTime = myReader.GetDateTime( 6 );
			  if(! myReader.IsDBNull( 7 ) ) dL.XOwner = myReader.GetString( 7 );
			  if(! myReader.IsDBNull( 8 ) ) dL.XReadPrvg = myReader.GetInt32( 8 );
			  if(! myReader.IsDBNull( 9 ) ) dL.XWritePrvg = myReader.GetInt32( 9 );
			  if(! myReader.IsDBNull( 10 ) ) dL.XCurrent = myReader.GetInt32( 10 );
			  if(! myReader.IsDBNull( 11 ) ) dL.XStatus = myReader.GetInt32( 11 );
			  if(! myReader.IsDBNull( 12 ) ) dL.TeTag = myReader.GetString( 12 );
			  if(! myReader.IsDBNull( 13 ) ) dL.TeTeachSummary = myReader.GetString( 13 );
			  aList.Add( dL );
			  preL = dL;
			}
			myReader.Close();
			myConn.Close();
	    return ( 1 ); 
		}
	          
	  
	  // 取最后一个变量
		public PBPrescribeTeach GetLast()
		{
		  	// Follows next until a node has no successor and returns that node, which is this
		  	// instance when next is null.
		  	for( PBPrescribeTeach dL = this; dL != null; dL = dL.next )
			{ 
			  if( dL.next == null ) return( dL ); 
			}
	    return( null );
		}

    // 拷贝 
		public int XCopy( PBPrescribeTeach bp )
		{ 
	    // Copies the values of chain bp into this node and new nodes after it; a null bp returns 0
	    // and changes nothing. IDX and aParent are not copied, so this keeps its own key and the
	    // new nodes start unsaved.
	    if( bp == null ) return( 0 );
			int nCounter = 0;
			PBPrescribeTeach cp;
			PBPrescribeTeach pp = null;
			cp = this;
		  PBPrescribeTeach fcp = cp;
			for( PBPrescribeTeach dL = bp; dL != null; dL = dL.next )
			{
			  // The first source node goes into this instance; each later one gets a fresh node
			  // linked after the previous copy. A one-node source leaves this.next as it was.
			  if( nCounter != 0 )
			  {
			    cp = new PBPrescribeTeach();
          pp.next = cp;
        }
				nCounter++;
			  cp.XSource_IDX = dL.XSource_IDX;
			  cp.XParent_IDX = dL.XParent_IDX;
			  cp.XParent_TBL = dL.XParent_TBL;
			  cp.XParent_OBJ = dL.XParent_OBJ;
			  cp.XCreateTime = dL.XCreateTime;
			  cp.XTime = dL.XTime;
			  cp.XOwner = dL.XOwner;
			  cp.XReadPrvg = dL.XReadPrvg;
			  cp.XWritePrvg = dL.XWritePrvg;
			  cp.XCurrent = dL.XCurrent;
			  cp.XStatus = dL.XStatus;
			  cp.TeTag = dL.TeTag;
			  cp.TeTeachSummary = dL.TeTeachSummary;
			  pp = cp;
			}
			return( 1 );
		}
    // 打印样本
		public string ToString( int nind, int iopt )
		{ 
		  // An unsaved node yields an empty string and ends the recursion, so nodes after it are
		  // not printed. Example: nind 2, IDX 5, iopt 0 start with "  *IDX: 5\r\n".
		  string str=""; 
		  if( IDX <= 0 ) return( str ); 
      string strp=""; 
      for( int ni = 0; ni < nind; ni++ ) strp += " "; 
		  str = str + strp + "*IDX: " + IDX.ToString() + "\r\n";
		  // A positive iopt adds the bookkeeping lines; nodes in the chain are separated by a
		  // blank line.
		  if( iopt > 0 )
		  {
        str = str + strp + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
        str = str + strp + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
        str = str + strp + "XParent_TBL: " + XParent_TBL + "\r\n";
        str = str + strp + "XParent_OBJ: " + XParent_OBJ + "\r\n";
        if( this.XCreateTime != null ) str = str + strp + "XCreateTime: " + XCreateTime + "\r\n";
        if( this.XTime != null ) str = str + strp + "XTime: " + XTime + "\r\n";
        if( this.XOwner != null ) str = str + strp + "XOwner: " + XOwner + "\r\n";
        str = str + strp + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
        str = str + strp + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
        str = str + strp + "XCurrent: " + XCurrent.ToString() + "\r\n";
        str = str + strp + "XStatus: " + XStatus.ToString() + "\r\n";
      }
			str = str + strp + "Tag: " + TeTag + "\r\n";
			str = str + strp + "TeachSummary: " + TeTeachSummary + "\r\n";
			if( next != null ) str = str + "\r\n" + next.ToString( nind, iopt );
		  return( str );
		}
    // 打印样本到HTML串
		public string ToHTML( int nind )
		{ 
		  // Renders each saved node as paragraphs indented with &nbsp;. The key links as
		  // "PBPrescribeTeach:<id>", and Tag and summary are HTML-encoded so their text cannot add
		  // markup.
		  string str="";
      if( IDX <= 0 ) return( str );
      string strp=""; 
      for( int ni = 0; ni < nind; ni++ ) strp += "&nbsp;";
		  str = str + "<P class=\"MsoNormal\"><span>" + strp + "<b>*PrescribeTeach: </b></span><a href=\"PBPrescribeTeach:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
 			str = str + "<P class=\"MsoNormal\"><span>"+strp+"&nbsp;&nbsp;<b>Tag: </b>"+System.Net.WebUtility.HtmlEncode(TeTag)+"</span></P>";
 			str = str + "<P class=\"MsoNormal\"><span>"+strp+"&nbsp;&nbsp;<b>TeachSummary: </b>"+System.Net.WebUtility.HtmlEncode(TeTeachSummary)+"</span></P>";
			if( next != null ) str = str + next.ToHTML( nind );
		  return( str );
		}
    // 打印样本到TAG
		public string ToTagString( int nind )
		{ 
		  // Writes a header line such as "*PrescribeTeach:<<5@PBPrescribeTeach:5>>" for IDX 5,
		  // then the tag and summary indented two more spaces. It stops at the first unsaved node,
		  // like ToString.
		  string str=""; 
		  if( IDX <= 0 ) return( str );
      string strp="";
      for( int ni = 0; ni < nind; ni++ ) strp += " "; 
		  str = str + strp + "*PrescribeTeach:<<" + IDX.ToString() + "@PBPrescribeTeach:" + IDX.ToString() + ">>\r\n";
			str = str + strp+ "  Tag: " + TeTag + "\r\n"; 
			str = str + strp + "  TeachSummary: " + TeTeachSummary + "\r\n"; 
			if( next != null ) str = str + next.ToTagString( nind );
		  return( str );
		}
	}
}
