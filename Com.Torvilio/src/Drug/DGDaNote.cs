/*
 * Holds one note record per node in a singly linked chain and moves that chain between memory and
 * a SQL Server DaNote table. The read methods fill this instance with the first row and append
 * later rows through next. The write methods walk the same chain and run one stored procedure per
 * node, each on a new connection. Head-only reads load only the twelve metadata columns and add
 * HeaderOnly to XStatus. The text builders recurse along next, and the parent record is reached
 * through XParent_IDX as a DGDrugAssDrug.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Drug
{
/// <summary>
/// One node of a note chain; the instance a caller holds is the head, and most methods act on it
/// and on every node after it.
/// </summary>
[Serializable] public class DGDaNote {
	/// <summary>
	/// Database key; zero or less means the node is not stored, so EditDB adds it instead of
	/// editing it, DeleteDB stops at it, and the text builders print nothing from it onwards.
	/// </summary>
	public int	IDX;
	public int	XSource_IDX;
	public int	XParent_IDX;
	/// <summary>
	/// Written as "DrugAssDrug" by AddDB and EditDB when empty or null, so a stored node never has
	/// an empty value here.
	/// </summary>
	public string	XParent_TBL;
	/// <summary>
	/// Written as "DGDrugAssDrug" on save when empty, in the same way as XParent_TBL.
	/// </summary>
	public string	XParent_OBJ;
	public DateTime?	XCreateTime;
	public DateTime?	XTime;
	public string	XOwner;
	public int	XReadPrvg;
	public int	XWritePrvg;
	public int	XCurrent;
	public int	XStatus;
	/// <summary>
	/// Together with DaNote_Value, this is the pair FindByName matches when EditDB is asked to look
	/// for an existing note.
	/// </summary>
	public string	DaNote_From;
	public string	DaNote_Value;
	/// <summary>
	/// Next node in the chain; null ends it, and the readers only ever set this link, never clear
	/// it.
	/// </summary>
	public DGDaNote next;
	
	/// <summary>
	/// Each node's DaNote_Value first goes through Helper.RemoveLink and then through
	/// Helper.SetLink with aList, so SetLink always sees the value after removal.
	/// </summary>
	public void ResetLink( List<SubjectXX> aList )
	{
		for ( DGDaNote bp = this; bp != null; bp = bp.next )
		{
			Helper.RemoveLink( ref bp.DaNote_Value );
			Helper.SetLink( ref bp.DaNote_Value, aList );
		}
	}
	
	/// <summary>
	/// Filled only by GetParentData; it stays null until that method finds a positive XParent_IDX.
	/// </summary>
	public DGDrugAssDrug	aParent = null;
	
	
	/// <summary>
	/// Stamps a new node with the local time, the current user and privileges from MDGlobal.MDGVar,
	/// and the Actived status, so nodes the readers create keep these defaults for any column that
	/// comes back NULL.
	/// </summary>
	public DGDaNote()
	{
		XCreateTime = DateTime.Now; 
		XTime = DateTime.Now; 
		XOwner = MDGlobal.MDGVar.CurrentUserID ; 
		XReadPrvg = MDGlobal.MDGVar.ReadPrivilege ; 
		XWritePrvg = MDGlobal.MDGVar.WritePrivilege ; 
		XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current ; 
		XStatus = (int)MDGlobal.RecordStatusEnum.Actived ; 
	}
	/// <summary>
	/// Repeats the constructor's stamping on an existing node; IDX, the parent fields, the note
	/// text and next keep their values.
	/// </summary>
	public void Init()
	{
		XCreateTime = DateTime.Now; 
		XTime = DateTime.Now; 
		XOwner = MDGlobal.MDGVar.CurrentUserID ; 
		XReadPrvg = MDGlobal.MDGVar.ReadPrivilege ; 
		XWritePrvg = MDGlobal.MDGVar.WritePrivilege ; 
		XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current ; 
		XStatus = (int)MDGlobal.RecordStatusEnum.Actived ; 
	}
	/// <summary>
	/// Loads the parent only when XParent_IDX is positive; otherwise aParent keeps whatever it
	/// held. cLevel and maxLevel pass through unchanged.
	/// </summary>
	public void GetParentData(string connStr, int cLevel, int maxLevel )
	{
		if ( XParent_IDX > 0 )
		{
			aParent = new DGDrugAssDrug();
			aParent.GetDB( connStr, XParent_IDX, cLevel, maxLevel );
		}
	}
	/// <summary>
	/// Uses a throwaway DGDrugAssDrug, so aParent is neither read nor changed; returns "" when
	/// there is no parent.
	/// </summary>
	public string GetParentStr(string connStr )
	{
		if ( XParent_IDX <= 0 )
			return "";
		DGDrugAssDrug aParentTmp = new DGDrugAssDrug();
		return aParentTmp.GetDisplayStr(  connStr, XParent_IDX ) ;
	}
	/// <summary>
	/// sTag wraps the output once, because the recursive call passes "" as the tag; with two nodes
	/// and sTag "L", the output is "&lt;L&gt; &lt;DGDaNote&gt;…&lt;/DGDaNote&gt;
	/// &lt;DGDaNote&gt;…&lt;/DGDaNote&gt; &lt;/L&gt; ". A non-zero iOne writes only this node, and
	/// iHead above zero adds the metadata attributes.
	/// </summary>
	public string ToXML( int iOne, string sTag, int iHead )
	{
		string strXML = "";
		if ( ( sTag != "" ) && ( sTag != null ) )
		{
			strXML = strXML + "<" + sTag + "> ";
		}

		strXML = strXML + "<DGDaNote> ";
		strXML = strXML + "<DGDaNotetop ";
		strXML = strXML + "IDX='" + IDX.ToString() + "' " ;
		if ( iHead > 0 )
		{
			strXML = strXML + "XSource_IDX='" + XSource_IDX.ToString() + "' " ;
			strXML = strXML + "XParent_IDX='" + XParent_IDX.ToString() + "' " ;
			strXML = strXML + "XParent_TBL='" + XParent_TBL + "' " ;
			strXML = strXML + "XParent_OBJ='" + XParent_OBJ + "' " ;
			// The nullable DateTime is turned into text with the current culture's format, so the
			// attribute text depends on the machine's settings.
			if ( XCreateTime != null ) strXML = strXML + "XCreateTime='" + XCreateTime + "' " ;
			if ( XTime != null ) strXML = strXML + "XTime='" + XTime + "' " ;
			if ( XOwner != null ) strXML = strXML + "XOwner='" + XOwner + "' " ;
			strXML = strXML + "XReadPrvg='" + XReadPrvg.ToString() + "' " ;
			strXML = strXML + "XWritePrvg='" + XWritePrvg.ToString() + "' " ;
			strXML = strXML + "XCurrent='" + XCurrent.ToString() + "' " ;
			strXML = strXML + "XStatus='" + XStatus.ToString() + "' " ;
		}
		// Only the two note fields pass through SecurityElement.Escape; the metadata values are
		// written as they are.
		if ( DaNote_From != null ) strXML = strXML + "DaNote_From='" + System.Security.SecurityElement.Escape(DaNote_From) + "' " ;
		if ( DaNote_Value != null ) strXML = strXML + "DaNote_Value='" + System.Security.SecurityElement.Escape(DaNote_Value) + "' " ;
		strXML = strXML + "/>";
		strXML = strXML + "</DGDaNote> " ;
		// Recursion follows next to the end of the chain, one nested call per node.
		if ( ( iOne == 0 ) && ( next != null ) )
		 	strXML = strXML + " " + next.ToXML( iOne, "", iHead );
		if ( ( sTag != "" ) && ( sTag != null ) )
		{
			strXML = strXML + "</" + sTag + "> ";
		}
		return strXML;
	}
	/// <summary>
	/// Inserts every node in the chain through DaNoteAdd and writes each new key back into that
	/// node's IDX. The return value is the first positive key, or the last key returned if none is
	/// positive.
	/// </summary>
	public int AddDB( string connStr, bool fChild, bool fCheckName )
	{
		int newidx = 0;
		int newfirstidx = 0;
		string sSql = "";
		// The loop starts at this node, so the head is saved as well as the nodes after it.
		for ( DGDaNote aDGDaNote = this; aDGDaNote != null; aDGDaNote = aDGDaNote.next )
		{
			// Every node is saved under the head's parent, whatever XParent_IDX it held before.
			aDGDaNote.XParent_IDX = XParent_IDX;
			
			SqlConnection myConnection = new SqlConnection( connStr );
			SqlCommand myCommand = new SqlCommand( "DaNoteAdd", myConnection );
			myCommand.CommandType = CommandType.StoredProcedure;
			// The procedure's return value is taken as the new key; it is read after the
			// connection is closed, once ExecuteNonQuery has filled it.
			SqlParameter myParm0 = new SqlParameter( "RETURN_VALUE", SqlDbType.Int, 4 );
			myParm0.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add( myParm0 ); 
			if ( string.IsNullOrEmpty( aDGDaNote.XParent_TBL ) ) aDGDaNote.XParent_TBL = "DrugAssDrug";
			if ( string.IsNullOrEmpty( aDGDaNote.XParent_OBJ ) ) aDGDaNote.XParent_OBJ = "DGDrugAssDrug";
	
			SqlParameter myParm3 = new SqlParameter( "@XSource_IDX", SqlDbType.Int, 4 );
			myParm3.Value = aDGDaNote.XSource_IDX;
			myCommand.Parameters.Add( myParm3 );
	
			SqlParameter myParm4 = new SqlParameter( "@XParent_IDX", SqlDbType.Int, 4 );
			myParm4.Value = aDGDaNote.XParent_IDX;
			myCommand.Parameters.Add( myParm4 );
	
			SqlParameter myParm5 = new SqlParameter( "@XParent_TBL", SqlDbType.NVarChar, 64 );
			if ( aDGDaNote.XParent_TBL == null ) myParm5.Value = System.DBNull.Value;
			else myParm5.Value = aDGDaNote.XParent_TBL; 
			myCommand.Parameters.Add( myParm5 );
	
			SqlParameter myParm6 = new SqlParameter( "@XParent_OBJ", SqlDbType.NVarChar, 64 );
			if ( aDGDaNote.XParent_OBJ == null ) myParm6.Value = System.DBNull.Value;
			else myParm6.Value = aDGDaNote.XParent_OBJ; 
			myCommand.Parameters.Add( myParm6 );
	
			SqlParameter myParm7 = new SqlParameter( "@XCreateTime", SqlDbType.DateTime, 8 );
			if ( aDGDaNote.XCreateTime == null ) myParm7.Value = System.DBNull.Value;
			else myParm7.Value = aDGDaNote.XCreateTime; 
			myCommand.Parameters.Add( myParm7 );
	
			SqlParameter myParm8 = new SqlParameter( "@XTime", SqlDbType.DateTime, 8 );
			if ( aDGDaNote.XTime == null ) myParm8.Value = System.DBNull.Value;
			else myParm8.Value = aDGDaNote.XTime; 
			myCommand.Parameters.Add( myParm8 );
	
			SqlParameter myParm9 = new SqlParameter( "@XOwner", SqlDbType.NVarChar, 64 );
			if ( aDGDaNote.XOwner == null ) myParm9.Value = System.DBNull.Value;
			else myParm9.Value = aDGDaNote.XOwner; 
			myCommand.Parameters.Add( myParm9 );
	
			SqlParameter myParm10 = new SqlParameter( "@XReadPrvg", SqlDbType.Int, 4 ); 
			myParm10.Value = aDGDaNote.XReadPrvg; 
			myCommand.Parameters.Add( myParm10 );
	
			SqlParameter myParm11 = new SqlParameter( "@XWritePrvg", SqlDbType.Int, 4 ); 
			myParm11.Value = aDGDaNote.XWritePrvg; 
			myCommand.Parameters.Add( myParm11 );
	
			SqlParameter myParm12 = new SqlParameter( "@XCurrent", SqlDbType.Int, 4 ); 
			myParm12.Value = aDGDaNote.XCurrent; 
			myCommand.Parameters.Add( myParm12 );
	
			SqlParameter myParm13 = new SqlParameter( "@XStatus", SqlDbType.Int, 4 ); 
			myParm13.Value = aDGDaNote.XStatus; 
			myCommand.Parameters.Add( myParm13 );
	
			SqlParameter myParm14 = new SqlParameter( "@DaNote_From", SqlDbType.NVarChar, 256 );
			if ( aDGDaNote.DaNote_From == null ) myParm14.Value = System.DBNull.Value;
			else myParm14.Value = aDGDaNote.DaNote_From; 
			myCommand.Parameters.Add( myParm14 );
	
			// NText is given no size, so the whole note text is sent.
			SqlParameter myParm15 = new SqlParameter( "@DaNote_Value", SqlDbType.NText );
			if ( aDGDaNote.DaNote_Value == null ) myParm15.Value = System.DBNull.Value;
			else myParm15.Value = aDGDaNote.DaNote_Value; 
			myCommand.Parameters.Add( myParm15 );
			myConnection.Open();
			myCommand.ExecuteNonQuery(); 
			myConnection.Close();
			newidx = ( int ) myParm0.Value; 
			aDGDaNote.IDX = newidx;
			if ( fChild )
			{
			}
			// Keeps the first positive key; if the procedure returns 0, 15 and 16 for three nodes,
			// the method returns 15.
			if ( newfirstidx <= 0 )
				newfirstidx = newidx;
		}
		return newfirstidx;
	}
	/// <summary>
	/// Runs DaNoteCopy for the row iIDX with the given XCurrent and XStatus and returns the
	/// procedure's value. This instance is not changed, and no database call is made when iIDX is
	/// zero or less.
	/// </summary>
	public int CopyDB( string connStr, int iIDX, int iCurrent, int iStatus )
	{
		if ( iIDX <= 0 )
			return 0;
			
		SqlConnection myConnection = new SqlConnection( connStr );
		SqlCommand myCommand = new SqlCommand( "DaNoteCopy", myConnection );
		myCommand.CommandType = CommandType.StoredProcedure;
		SqlParameter myParm0 = new SqlParameter( "RETURN_VALUE", SqlDbType.Int, 4 );
		myParm0.Direction = ParameterDirection.ReturnValue;
		myCommand.Parameters.Add( myParm0 ); 

		SqlParameter	myParm1	= new SqlParameter( "@IDX", SqlDbType.Int, 4 );
		myParm1.Value = iIDX;
		myCommand.Parameters.Add( myParm1 );

		SqlParameter	myParm2	= new SqlParameter( "@XCurrent", SqlDbType.Int, 4 );
		myParm2.Value = iCurrent;
		myCommand.Parameters.Add( myParm2 );

		SqlParameter	myParm3	= new SqlParameter( "@XStatus", SqlDbType.Int, 4 );
		myParm3.Value = iStatus;
		myCommand.Parameters.Add( myParm3 );
		myConnection.Open();
		myCommand.ExecuteNonQuery(); 
		int iRet = ( int ) myParm0.Value; 
		myConnection.Close();
		return iRet ;
	}
	/// <summary>
	/// Looks for a current row under iParent whose DaNote_From and DaNote_Value both match exactly.
	/// The NText column is cast to NVARCHAR(MAX) so that '=' can compare it. It returns the first
	/// matching row's IDX, or 0 when nothing matches, because a new DGDaNote starts with IDX 0.
	/// </summary>
	public int FindByName(string connStr, string sName, string sContent, int iParent )
	{
		// Single quotes in sName are doubled, while sContent goes through Helper.MakeGoodSqlValue;
		// a null sName matches an empty DaNote_From.
		string sSql = "SELECT * from [DaNote] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND [DaNote_From] = N'" + ( sName ?? "" ).Replace( "'", "''" ) + "' AND CAST([DaNote_Value] AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sContent) + "'";
		DGDaNote	aTmp = new DGDaNote();
		aTmp.GetDBbySql( connStr, sSql, 0, -1 );
		return aTmp.IDX;
	}
	public int EditDB(string connStr, bool fChild, bool fCheckName )
	{
		DGDaNote	bp = this;
		int	iRet0 = 0;
		int	newfirstidx = 0;
		string	myCommText = "";
		for ( bp = this; bp != null; bp = bp.next )
		{
			bp.XParent_IDX = XParent_IDX;
			// With fCheckName set, the lookup result overwrites IDX before the command is chosen;
			// a node whose IDX is 12 but which has no matching From and Value gets 0 and is added
			// as a new row.
			if ( fCheckName )
                bp.IDX = FindByName( connStr, bp.DaNote_From, bp.DaNote_Value, bp.XParent_IDX );
            
			SqlConnection	mySqlConnection = new SqlConnection( connStr );
			SqlConnection	myConnection = new SqlConnection( connStr );
			myCommText = "DaNoteAdd"; 
			// The choice of procedure is made per node, so one chain can mix adds and edits.
			if ( bp.IDX > 0 ) myCommText = "DaNoteEdit"; 
			
				SqlCommand myCommand = new SqlCommand(myCommText, myConnection);
				myCommand.CommandType = CommandType.StoredProcedure;
				
				SqlParameter myParm0 = new SqlParameter ("RETURN_VALUE", SqlDbType.Int, 4);
				myParm0.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add ( myParm0 );
				if ( string.IsNullOrEmpty( bp.XParent_TBL ) ) bp.XParent_TBL = "DrugAssDrug";
				if ( string.IsNullOrEmpty( bp.XParent_OBJ ) ) bp.XParent_OBJ = "DGDrugAssDrug";
				{
					SqlParameter myParm3 = new SqlParameter ("@XSource_IDX", SqlDbType.Int, 4);
					myParm3.Value = bp.XSource_IDX;
					myCommand.Parameters.Add ( myParm3 );
	
					SqlParameter myParm4 = new SqlParameter ("@XParent_IDX", SqlDbType.Int, 4);
					myParm4.Value = bp.XParent_IDX;
					myCommand.Parameters.Add ( myParm4 );
	
					SqlParameter myParm5 = new SqlParameter ("@XParent_TBL", SqlDbType.NVarChar, 64);
				if ( bp.XParent_TBL == null ) myParm5.Value = System.DBNull.Value;
				else myParm5.Value = bp.XParent_TBL; 
					myCommand.Parameters.Add ( myParm5 );
	
					SqlParameter myParm6 = new SqlParameter ("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if ( bp.XParent_OBJ == null ) myParm6.Value = System.DBNull.Value;
				else myParm6.Value = bp.XParent_OBJ; 
					myCommand.Parameters.Add ( myParm6 );
	
					SqlParameter myParm7 = new SqlParameter ("@XCreateTime", SqlDbType.DateTime, 8);
				if ( bp.XCreateTime == null ) myParm7.Value = System.DBNull.Value;
				else myParm7.Value = bp.XCreateTime; 
					myCommand.Parameters.Add ( myParm7 );
	
					SqlParameter myParm8 = new SqlParameter ("@XTime", SqlDbType.DateTime, 8);
				if ( bp.XTime == null ) myParm8.Value = System.DBNull.Value;
				else myParm8.Value = bp.XTime; 
					myCommand.Parameters.Add ( myParm8 );
	
					SqlParameter myParm9 = new SqlParameter ("@XOwner", SqlDbType.NVarChar, 64);
				if ( bp.XOwner == null ) myParm9.Value = System.DBNull.Value;
				else myParm9.Value = bp.XOwner; 
					myCommand.Parameters.Add ( myParm9 );
	
					SqlParameter myParm10 = new SqlParameter ("@XReadPrvg", SqlDbType.Int, 4);
					myParm10.Value = bp.XReadPrvg; 
					myCommand.Parameters.Add ( myParm10 );
	
					SqlParameter myParm11 = new SqlParameter ("@XWritePrvg", SqlDbType.Int, 4);
					myParm11.Value = bp.XWritePrvg; 
					myCommand.Parameters.Add ( myParm11 );
	
					SqlParameter myParm12 = new SqlParameter ("@XCurrent", SqlDbType.Int, 4);
					myParm12.Value = bp.XCurrent; 
					myCommand.Parameters.Add ( myParm12 );
	
					SqlParameter myParm13 = new SqlParameter ("@XStatus", SqlDbType.Int, 4);
					myParm13.Value = bp.XStatus; 
					myCommand.Parameters.Add ( myParm13 );
	
					SqlParameter myParm14 = new SqlParameter ("@DaNote_From", SqlDbType.NVarChar, 256);
				if ( bp.DaNote_From == null ) myParm14.Value = System.DBNull.Value;
				else myParm14.Value = bp.DaNote_From; 
					myCommand.Parameters.Add ( myParm14 );
	
					SqlParameter myParm15 = new SqlParameter ("@DaNote_Value", SqlDbType.NText);
				if ( bp.DaNote_Value == null ) myParm15.Value = System.DBNull.Value;
				else myParm15.Value = bp.DaNote_Value; 
					myCommand.Parameters.Add ( myParm15 );
				}
				// @IDX is added only for an edit, because DaNoteAdd is not given a key.
				if ( bp.IDX > 0 )
				{
					SqlParameter myParm16 = new SqlParameter("@IDX", SqlDbType.Int, 4 );
					myParm16.Value = bp.IDX;
					myCommand.Parameters.Add( myParm16 );
				}

				myConnection.Open();
				myCommand.ExecuteNonQuery(); 
				myConnection.Close();
				
				iRet0 = ( int ) myParm0.Value; 
			
			
			if ( fChild )
			{
			}
			if ( newfirstidx <= 0 )
				newfirstidx = iRet0;
			// After an edit, IDX takes whatever DaNoteEdit returned, not the key that was sent.
			bp.IDX = iRet0;
		}
		// Logs the command used for the last node and the head's DaNote_From to the console.
		Console.WriteLine("DGDaNote {0} {1}  => {2}", myCommText, DaNote_From, newfirstidx ) ;
		return newfirstidx;
	}
	/// <summary>
	/// Runs DaNoteDelete for each node in turn and returns 1 after the whole chain is done. At the
	/// first node whose IDX is not positive it returns 0 at once, and any nodes before it have
	/// already been deleted.
	/// </summary>
	public int DeleteDB( string connStr, bool fChild )
	{
        for (DGDaNote aTmp = this; aTmp != null; aTmp = aTmp.next)
        {
            if (fChild)
            {
            }

            if (aTmp.IDX <= 0)
                return 0;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("DaNoteDelete", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter myParm0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            myParm0.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(myParm0);

            SqlParameter myParm1 = new SqlParameter("@IDX", SqlDbType.Int, 4);
            myParm1.Value = aTmp.IDX;
            myCommand.Parameters.Add(myParm1);
            myConnection.Open();
            myCommand.ExecuteNonQuery();
            myConnection.Close();
        }

        return 1;
	}
	
	/// <summary>
	/// Builds "id : From : Value" from the current row; for example, iID 7 with "A" and "B" gives
	/// "7 : A : B", and no matching row gives just "7". NULL columns are skipped, and this instance
	/// is not changed.
	/// </summary>
	public string GetDisplayStr( string connStr, int iID )
	{
		string	r	=	iID.ToString()	;
		string myQuery = "SELECT DaNote_From,DaNote_Value FROM DaNote WHERE XCurrent=1 AND IDX=" + iID.ToString() ;
		SqlConnection myConnection = new SqlConnection( connStr );
		SqlCommand myCommand = new SqlCommand( myQuery,  myConnection );
		myConnection.Open();
		SqlDataReader myReader = myCommand.ExecuteReader();
		while( myReader.Read() ) 
		{
			if ( ! myReader.IsDBNull( 0 ) )
				r = r + " : " + myReader.GetString( 0 ) ;
			if ( ! myReader.IsDBNull( 1 ) )
				r = r + " : " + myReader.GetString( 1 ) ;
		}
		myReader.Close();
		myConnection.Close();
		return r;
	}

	/// <summary>
	/// No XCurrent filter is applied, so non-current versions can load. The method returns 1 even
	/// when no row is found, and in that case the instance is left unchanged.
	/// </summary>
	public int GetDB(string connStr, int iID, int cLevel, int maxLevel )
	{
		string myQuery = "SELECT * FROM DaNote WHERE IDX=" + iID.ToString();
		GetDBbySql( connStr, myQuery, cLevel, maxLevel );
		return 1;
	}
	/// <summary>
	/// Loads row iID and every other row that shares its XParent_IDX, with no XCurrent filter.
	/// </summary>
	public int GetDBx(string connStr, int iID, int cLevel, int maxLevel )
	{
		string myQuery = "SELECT * FROM DaNote WHERE IDX=" + iID.ToString() +
					" UNION ALL SELECT * FROM DaNote WHERE XPARENT_IDX IN " + 
					" (SELECT XPARENT_IDX FROM DaNote WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
		GetDBbySql( connStr, myQuery, cLevel, maxLevel );
		return 1;
	}
	/// <summary>
	/// Loads every current note under the parent iPar into this chain.
	/// </summary>
	public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel )
	{
		string myQuery = "SELECT * from DaNote where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
		GetDBbySql( connStr, myQuery, cLevel, maxLevel );
		return 1;
	}

	/// <summary>
	/// The first row fills this instance, and each later row becomes a new node linked after the
	/// previous one. Columns are read by position 0 to 13, so the query must return DaNote's
	/// columns in that order. NULL columns leave the existing or default values in place.
	/// </summary>
	public int GetDBbySql( string connStr, string myQuery, int cLevel, int maxLevel )
	{
		DGDaNote aTmp;
		DGDaNote lastone = null;
		SqlConnection myConnection = new SqlConnection( connStr );
		SqlCommand myCommand = new SqlCommand( myQuery, myConnection );
		myConnection.Open();

		SqlDataReader myReader = myCommand.ExecuteReader();
		int	i = 0;
		while( myReader.Read() ) 
		{
			// Reusing this for the first row keeps the caller's reference as the head of the
			// loaded chain.
			if ( i == 0 )
				aTmp = this;
			else
				aTmp = new DGDaNote();
			i++;
			if ( lastone != null )
				lastone.next = aTmp;
			if ( ! myReader.IsDBNull( 0 ) )
				aTmp.IDX = myReader.GetInt32( 0 );
			if ( ! myReader.IsDBNull( 1 ) )
				aTmp.XSource_IDX = myReader.GetInt32( 1 );
			if ( ! myReader.IsDBNull( 2 ) )
				aTmp.XParent_IDX = myReader.GetInt32( 2 );
			if ( ! myReader.IsDBNull( 3 ) )
				aTmp.XParent_TBL = myReader.GetString( 3 );
			if ( ! myReader.IsDBNull( 4 ) )
				aTmp.XParent_OBJ = myReader.GetString( 4 );
			if ( ! myReader.IsDBNull( 5 ) )
				aTmp.XCreateTime = myReader.GetDateTime( 5 );
			if ( ! myReader.IsDBNull( 6 ) )
				aTmp.XTime = myReader.GetDateTime( 6 );
			if ( ! myReader.IsDBNull( 7 ) )
				aTmp.XOwner = myReader.GetString( 7 );
			if ( ! myReader.IsDBNull( 8 ) )
				aTmp.XReadPrvg = myReader.GetInt32( 8 );
			if ( ! myReader.IsDBNull( 9 ) )
				aTmp.XWritePrvg = myReader.GetInt32( 9 );
			if ( ! myReader.IsDBNull( 10 ) )
				aTmp.XCurrent = myReader.GetInt32( 10 );
			if ( ! myReader.IsDBNull( 11 ) )
				aTmp.XStatus = myReader.GetInt32( 11 );
			if ( ! myReader.IsDBNull( 12 ) )
				aTmp.DaNote_From = myReader.GetString( 12 );
			if ( ! myReader.IsDBNull( 13 ) )
				aTmp.DaNote_Value = myReader.GetString( 13 );
			lastone = aTmp;
		}
		myReader.Close();

		myConnection.Close();

		return 1;
	}

	/// <summary>
	/// Returns the same twelve metadata columns that the head queries below spell out, in the order
	/// GetDBHeadbySql reads them.
	/// </summary>
	public string GetDBHeadFields()
	{
			return "DaNote.IDX,DaNote.XSource_IDX,DaNote.XParent_IDX,DaNote.XParent_TBL,DaNote.XParent_OBJ,DaNote.XCreateTime,DaNote.XTime,DaNote.XOwner,DaNote.XReadPrvg,DaNote.XWritePrvg,DaNote.XCurrent,DaNote.XStatus";
	}

	public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel )
	{
		string myQuery = "SELECT DaNote.IDX,DaNote.XSource_IDX,DaNote.XParent_IDX,DaNote.XParent_TBL,DaNote.XParent_OBJ,DaNote.XCreateTime,DaNote.XTime,DaNote.XOwner,DaNote.XReadPrvg,DaNote.XWritePrvg,DaNote.XCurrent,DaNote.XStatus FROM DaNote WHERE IDX=" + iID.ToString();
		GetDBHeadbySql( connStr, myQuery, cLevel, maxLevel );
		return 1;
	}

	public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel )
	{
		string myQuery = "SELECT DaNote.IDX,DaNote.XSource_IDX,DaNote.XParent_IDX,DaNote.XParent_TBL,DaNote.XParent_OBJ,DaNote.XCreateTime,DaNote.XTime,DaNote.XOwner,DaNote.XReadPrvg,DaNote.XWritePrvg,DaNote.XCurrent,DaNote.XStatus from DaNote where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
		GetDBHeadbySql( connStr, myQuery, cLevel, maxLevel );
		return 1;
	}
	/// <summary>
	/// sFilter is appended straight after "from DaNote ", so it must contain its own WHERE; for
	/// example, "WHERE XParent_IDX=5" gives "...from DaNote WHERE XParent_IDX=5 AND DaNote.XCurrent
	/// = 1".
	/// </summary>
	public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel )
	{
		string myQuery = "SELECT DaNote.IDX,DaNote.XSource_IDX,DaNote.XParent_IDX,DaNote.XParent_TBL,DaNote.XParent_OBJ,DaNote.XCreateTime,DaNote.XTime,DaNote.XOwner,DaNote.XReadPrvg,DaNote.XWritePrvg,DaNote.XCurrent,DaNote.XStatus from DaNote "; 
		if ( (sFilter != null) && (sFilter != "") )
			myQuery += sFilter + " AND DaNote.XCurrent = 1"; 
		else
			myQuery += " WHERE DaNote.XCurrent = 1"; 
		GetDBHeadbySql( connStr, myQuery, cLevel, maxLevel );
		return 1;
	}
	/// <summary>
	/// DISTINCT comes before TOP, and an nMax of zero or less means no limit; true with 10 gives
	/// "SELECT  DISTINCT TOP 10 DaNote.IDX,...".
	/// </summary>
	public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel )
	{
		string myQuery = "SELECT "; 
		if ( IsDistinct )
			myQuery += " DISTINCT";
		if ( nMax > 0 )
			myQuery += " TOP " + nMax.ToString( );
		myQuery += " DaNote.IDX,DaNote.XSource_IDX,DaNote.XParent_IDX,DaNote.XParent_TBL,DaNote.XParent_OBJ,DaNote.XCreateTime,DaNote.XTime,DaNote.XOwner,DaNote.XReadPrvg,DaNote.XWritePrvg,DaNote.XCurrent,DaNote.XStatus from DaNote "; 

		if ( (sFilter != null) && (sFilter != "") )
			myQuery += sFilter + " AND DaNote.XCurrent = 1"; 
		else
			myQuery += " WHERE DaNote.XCurrent = 1"; 
		GetDBHeadbySql( connStr, myQuery, cLevel, maxLevel );
		return 1;
	}
	/// <summary>
	/// The $HEADFIELDS placeholder in sQuery is replaced by the metadata column list before the
	/// query runs.
	/// </summary>
	public int GetDBHeadbySqlX( string connStr, string sQuery, int cLevel, int maxLevel )
	{
		string myQuery = sQuery.Replace( "$HEADFIELDS", "DaNote.IDX,DaNote.XSource_IDX,DaNote.XParent_IDX,DaNote.XParent_TBL,DaNote.XParent_OBJ,DaNote.XCreateTime,DaNote.XTime,DaNote.XOwner,DaNote.XReadPrvg,DaNote.XWritePrvg,DaNote.XCurrent,DaNote.XStatus" );
		GetDBHeadbySql( connStr, myQuery, cLevel, maxLevel );
		return 1;
	}
	/// <summary>
	/// Reads only the twelve metadata columns by position, so DaNote_From and DaNote_Value stay as
	/// they were: null on new nodes and unchanged on this instance.
	/// </summary>
	public int GetDBHeadbySql( string connStr, string myQuery, int cLevel, int maxLevel )
	{
		DGDaNote aTmp;
		DGDaNote lastone = null;
		SqlConnection myConnection = new SqlConnection( connStr );
		SqlCommand myCommand = new SqlCommand( myQuery, myConnection );
		myConnection.Open();

		SqlDataReader myReader = myCommand.ExecuteReader();
		int	i = 0;
		while( myReader.Read() ) 
		{
			if ( i == 0 )
				aTmp = this;
			else
				aTmp = new DGDaNote();
			i++;
			if ( lastone != null )
				lastone.next = aTmp;
			if ( ! myReader.IsDBNull( 0 ) )
				aTmp.IDX = myReader.GetInt32( 0 );
			if ( ! myReader.IsDBNull( 1 ) )
				aTmp.XSource_IDX = myReader.GetInt32( 1 );
			if ( ! myReader.IsDBNull( 2 ) )
				aTmp.XParent_IDX = myReader.GetInt32( 2 );
			if ( ! myReader.IsDBNull( 3 ) )
				aTmp.XParent_TBL = myReader.GetString( 3 );
			if ( ! myReader.IsDBNull( 4 ) )
				aTmp.XParent_OBJ = myReader.GetString( 4 );
			if ( ! myReader.IsDBNull( 5 ) )
				aTmp.XCreateTime = myReader.GetDateTime( 5 );
			if ( ! myReader.IsDBNull( 6 ) )
				aTmp.XTime = myReader.GetDateTime( 6 );
			if ( ! myReader.IsDBNull( 7 ) )
				aTmp.XOwner = myReader.GetString( 7 );
			if ( ! myReader.IsDBNull( 8 ) )
				aTmp.XReadPrvg = myReader.GetInt32( 8 );
			if ( ! myReader.IsDBNull( 9 ) )
				aTmp.XWritePrvg = myReader.GetInt32( 9 );
			if ( ! myReader.IsDBNull( 10 ) )
				aTmp.XCurrent = myReader.GetInt32( 10 );
			// Adding HeaderOnly to the stored status marks the node as partly loaded; a stored
			// status of 1 becomes 1 plus HeaderOnly.
			if ( ! myReader.IsDBNull( 11 ) )
				aTmp.XStatus = myReader.GetInt32( 11 ) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
			lastone = aTmp;
		}
		myReader.Close();

		myConnection.Close();

		return 1;
	}
	/// <summary>
	/// Does the same as the head reader above, and also adds every node, this instance first, to
	/// aList in row order.
	/// </summary>
	public int GetDBHeadbySql( string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel )
	{
		DGDaNote aTmp;
		DGDaNote lastone = null;
		SqlConnection myConnection = new SqlConnection( connStr );
		SqlCommand myCommand = new SqlCommand( myQuery, myConnection );
		myConnection.Open();

		SqlDataReader myReader = myCommand.ExecuteReader();
		int	i = 0;
		while( myReader.Read() ) 
		{
			if ( i == 0 )
				aTmp = this;
			else
				aTmp = new DGDaNote();
			i++;
			if ( lastone != null )
				lastone.next = aTmp;
			if ( ! myReader.IsDBNull( 0 ) )
				aTmp.IDX = myReader.GetInt32( 0 );
			if ( ! myReader.IsDBNull( 1 ) )
				aTmp.XSource_IDX = myReader.GetInt32( 1 );
			if ( ! myReader.IsDBNull( 2 ) )
				aTmp.XParent_IDX = myReader.GetInt32( 2 );
			if ( ! myReader.IsDBNull( 3 ) )
				aTmp.XParent_TBL = myReader.GetString( 3 );
			if ( ! myReader.IsDBNull( 4 ) )
				aTmp.XParent_OBJ = myReader.GetString( 4 );
			if ( ! myReader.IsDBNull( 5 ) )
				aTmp.XCreateTime = myReader.GetDateTime( 5 );
			if ( ! myReader.IsDBNull( 6 ) )
				aTmp.XTime = myReader.GetDateTime( 6 );
			if ( ! myReader.IsDBNull( 7 ) )
				aTmp.XOwner = myReader.GetString( 7 );
			if ( ! myReader.IsDBNull( 8 ) )
				aTmp.XReadPrvg = myReader.GetInt32( 8 );
			if ( ! myReader.IsDBNull( 9 ) )
				aTmp.XWritePrvg = myReader.GetInt32( 9 );
			if ( ! myReader.IsDBNull( 10 ) )
				aTmp.XCurrent = myReader.GetInt32( 10 );
			if ( ! myReader.IsDBNull( 11 ) )
				aTmp.XStatus = myReader.GetInt32( 11 ) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
			// The list holds the same objects that are linked through next, so a change made
			// through one is seen through the other.
			aList.Add( aTmp );
			lastone = aTmp;
		}
		myReader.Close();

		myConnection.Close();

		return 1;
	}

	/// <summary>
	/// A full-row reader, like the four-argument GetDBbySql, that also adds each node, this
	/// instance first, to aList.
	/// </summary>
	public int GetDBbySql( string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel )
	{
		DGDaNote aTmp;
		DGDaNote lastone = null;
		SqlConnection myConnection = new SqlConnection( connStr );
		SqlCommand myCommand = new SqlCommand( myQuery, myConnection );
		myConnection.Open();

		SqlDataReader myReader = myCommand.ExecuteReader();
		int	i = 0;
		while( myReader.Read() ) 
		{
			if ( i == 0 )
				aTmp = this;
			else
				aTmp = new DGDaNote();
			i++;
			if ( lastone != null )
				lastone.next = aTmp;
			if ( ! myReader.IsDBNull( 0 ) )
				aTmp.IDX = myReader.GetInt32( 0 );
			if ( ! myReader.IsDBNull( 1 ) )
				aTmp.XSource_IDX = myReader.GetInt32( 1 );
			if ( ! myReader.IsDBNull( 2 ) )
				aTmp.XParent_IDX = myReader.GetInt32( 2 );
			if ( ! myReader.IsDBNull( 3 ) )
				aTmp.XParent_TBL = myReader.GetString( 3 );
			if ( ! myReader.IsDBNull( 4 ) )
				aTmp.XParent_OBJ = myReader.GetString( 4 );
			if ( ! myReader.IsDBNull( 5 ) )
				aTmp.XCreateTime = myReader.GetDateTime( 5 );
			if ( ! myReader.IsDBNull( 6 ) )
				aTmp.XTime = myReader.GetDateTime( 6 );
			if ( ! myReader.IsDBNull( 7 ) )
				aTmp.XOwner = myReader.GetString( 7 );
			if ( ! myReader.IsDBNull( 8 ) )
				aTmp.XReadPrvg = myReader.GetInt32( 8 );
			if ( ! myReader.IsDBNull( 9 ) )
				aTmp.XWritePrvg = myReader.GetInt32( 9 );
			if ( ! myReader.IsDBNull( 10 ) )
				aTmp.XCurrent = myReader.GetInt32( 10 );
			if ( ! myReader.IsDBNull( 11 ) )
				aTmp.XStatus = myReader.GetInt32( 11 );
			if ( ! myReader.IsDBNull( 12 ) )
				aTmp.DaNote_From = myReader.GetString( 12 );
			if ( ! myReader.IsDBNull( 13 ) )
				aTmp.DaNote_Value = myReader.GetString( 13 );
			aList.Add( aTmp );
			lastone = aTmp;
		}
		myReader.Close();

		myConnection.Close();

		return 1;
	}
	/// <summary>
	/// Walks next to the tail and returns it; a single node returns itself.
	/// </summary>
	public DGDaNote GetLast()
	{
		for( DGDaNote bp = this; bp != null; bp = bp.next )
		{
			if ( bp.next == null )
				return bp;
		}
		return null;
	}
	
	/// <summary>
	/// Copies every field except IDX from the chain bp into this node and into new nodes after it.
	/// The head keeps its own IDX and the new nodes have IDX 0, so AddDB can insert them. It
	/// returns 0 without change when bp is null.
	/// </summary>
	public int	XCopy( DGDaNote bp )
	{
	    if ( bp == null )
			return 0; 
		int		i	=	0;
		DGDaNote lastone = null;
		DGDaNote tmp = this;
		DGDaNote header = tmp;
		
		for( DGDaNote theone = bp; theone != null; theone = theone.next )
		{
			// this.next is replaced only when bp has a second node; a one-node copy leaves the
			// existing tail attached.
			if ( i != 0 )
			{
				tmp = new DGDaNote();
				lastone.next = tmp;
			}
			i++;
			tmp.XSource_IDX = theone.XSource_IDX;
			tmp.XParent_IDX = theone.XParent_IDX;
			tmp.XParent_TBL = theone.XParent_TBL;
			tmp.XParent_OBJ = theone.XParent_OBJ;
			tmp.XCreateTime = theone.XCreateTime;
			tmp.XTime = theone.XTime;
			tmp.XOwner = theone.XOwner;
			tmp.XReadPrvg = theone.XReadPrvg;
			tmp.XWritePrvg = theone.XWritePrvg;
			tmp.XCurrent = theone.XCurrent;
			tmp.XStatus = theone.XStatus;
			tmp.DaNote_From = theone.DaNote_From;
			tmp.DaNote_Value = theone.DaNote_Value;
			lastone = tmp;
		}
		return 1;
	}
	
	/// <summary>
	/// Returns "" when IDX is not positive, which also ends the recursion, so that node and every
	/// node after it are left out. nind sets the number of leading spaces, and an iopt above zero
	/// adds the metadata lines.
	/// </summary>
	public string ToString(int nind, int iopt  )
	{
		string sContent = "";
		if ( IDX <= 0 ) return sContent;
		{
			string sMore = "";
			for ( int k = 0; k < nind; k++ ) sMore += " ";
			sContent += sMore + "*IDX: " + IDX.ToString() + "\r\n";
			if ( iopt > 0 )
			{
				sContent += sMore + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				sContent += sMore + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				sContent += sMore + "XParent_TBL: " + XParent_TBL + "\r\n";
				sContent += sMore + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if ( XCreateTime != null ) sContent += sMore + "XCreateTime: " + XCreateTime + "\r\n";
				if ( XTime != null ) sContent += sMore + "XTime: " + XTime + "\r\n";
				if ( XOwner != null ) sContent += sMore + "XOwner: " + XOwner + "\r\n";
				sContent += sMore + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				sContent += sMore + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				sContent += sMore + "XCurrent: " + XCurrent.ToString() + "\r\n";
				sContent += sMore + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			sContent += sMore + "DaNote_From: " + DaNote_From + "\r\n";
			sContent += sMore + "DaNote_Value: " + DaNote_Value + "\r\n";
			// Nodes are separated by a blank line, one recursive call per node.
			if ( next != null ) sContent += "\r\n" + next.ToString( nind, iopt );
			return sContent;
		}
	}

	/// <summary>
	/// Indents with nind non-breaking spaces, links the key as "DGDaNote:IDX", and HTML-encodes
	/// both note fields.
	/// </summary>
	public string ToHTML( int nind )
	{
		string sContent = "";
		if ( IDX <= 0 ) return sContent;
		{
			string sMore = "";
			for ( int k = 0; k < nind; k++ ) sMore += "&nbsp;";
			sContent += "<P class=\"MsoNormal\"><span>" + sMore + "<b>*DaNote: </b></span><a href=\"DGDaNote:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			sContent += "<P class=\"MsoNormal\"><span>" + sMore + "&nbsp;&nbsp;<b>DaNote_From: </b>" + System.Net.WebUtility.HtmlEncode(DaNote_From) + "</span></P>";
			sContent += "<P class=\"MsoNormal\"><span>" + sMore + "&nbsp;&nbsp;<b>DaNote_Value: </b>" + System.Net.WebUtility.HtmlEncode(DaNote_Value) + "</span></P>";
			if ( next != null ) sContent += next.ToHTML( nind );
			return sContent;
		}
	}
	/// <summary>
	/// Writes each node as a tag line such as "*DaNote:&lt;&lt;7@DGDaNote:7&gt;&gt;", followed by
	/// the two note fields indented by two more spaces.
	/// </summary>
	public string ToTagString( int nind )
	{
		string sContent = "";
		if ( IDX <= 0 ) return sContent;
		{
			string sMore = "";
			for ( int k = 0; k < nind; k++ ) sMore += " ";
			sContent += sMore + "*DaNote:<<" + IDX.ToString() + "@DGDaNote:" + IDX.ToString() + ">>\r\n";
			sContent += sMore + "  DaNote_From: " + DaNote_From + "\r\n";
			sContent += sMore + "  DaNote_Value: " + DaNote_Value + "\r\n";
			if ( next != null ) sContent += next.ToTagString( nind );
			return sContent;
		}
	}
}
}
