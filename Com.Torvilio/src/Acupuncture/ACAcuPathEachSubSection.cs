/*
 * Maps rows of the AcuPathEachSubSection table onto a singly linked chain of objects joined by
 * next, where each node also owns four child chains. The loaders run a query, fill this object
 * from the first row and append one new node per further row. They then load each node's children
 * while cLevel + 1 stays below maxLevel, or at every depth when maxLevel is negative. AddDB and
 * EditDB walk the chain calling stored procedures, and each returned key becomes the parent key of
 * that node's children before they are saved; DeleteDB removes children before their owner. The
 * other methods deep-copy the chain or render it as XML, indented text, HTML or tagged text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Security;

using Com.Torvilio.XHelper;

namespace Com.Torvilio.Acupuncture
{
	/// <summary>
	/// Each instance is one row, and the head instance also stands for the whole chain reached
	/// through next, so most methods act on every node from this one onward.
	/// </summary>
	[Serializable]
	public class ACAcuPathEachSubSection
	{

/// <summary>
/// Row key. It stays 0 until a load or save sets it, and DeleteDB and the text, HTML and tag
/// renderers treat 0 or less as no row.
/// </summary>
public		Int32	IDX;
/// <summary>
/// Sent unchanged to the Add and Edit procedures; the name lookups use it to narrow matches to one
/// source.
/// </summary>
public		Int32	XSource_IDX;
/// <summary>
/// Key of the owning row. AddDB and EditDB overwrite it on every node with the head's value, and
/// GetParentData and GetParentStr look up a parent only when it is above 0.
/// </summary>
public		Int32	XParent_IDX;
/// <summary>
/// This and XParent_OBJ are filled with fixed section defaults by AddDB and EditDB when null or
/// empty.
/// </summary>
public		String	XParent_TBL;
public		String	XParent_OBJ;
/// <summary>
/// Nullable so a null can be written as DBNull; the constructor and Init both set it to the local
/// clock.
/// </summary>
public		DateTime?	XCreateTime;
public		DateTime?	XTime;
public		String	XOwner;
/// <summary>
/// The read and write privileges are copied from MDGlobal.MDGVar at construction and sent as plain
/// integers.
/// </summary>
public		Int32	XReadPrvg;
public		Int32	XWritePrvg;
/// <summary>
/// The by-parent, by-filter, display and name queries read only rows where this is 1.
/// </summary>
public		Int32	XCurrent;
/// <summary>
/// The header-only loaders add the HeaderOnly value to the stored status when they read it.
/// </summary>
public		Int32	XStatus;
public		String	PathEachSubSection;
public		String	PathEachSubSectionName;
/// <summary>
/// Sent as NText with no length limit, and ResetLink rewrites its links.
/// </summary>
public		String	PathEachSubSectionContent;
public		String	PathEachSubSectionPictureFile;
public		String	PathEachSubSectionVideoFile;

/// <summary>
/// Each child chain holds rows whose parent key is this node's IDX. The savers and deleters skip a
/// null chain, while the loaders replace all four with fresh objects.
/// </summary>
public		ACAcuPathEachJin	aAcuPathEachJin;
public		ACAcuPathEachLow	aAcuPathEachLow;
public		ACAcuPathEachDif	aAcuPathEachDif;
public		ACAcuPathEachJix	aAcuPathEachJix;

/// <summary>
/// Next row in the chain, with null ending it. The loaders link nodes in reader order, so the head
/// is the first row returned.
/// </summary>
public		ACAcuPathEachSubSection	next;

// Reference
		public void ResetLink(List<SubjectXX> aList)
		{
			// Walks the whole chain from this node. For each node it calls Helper.RemoveLink and
			// then Helper.SetLink on the content with aList, then passes the same list down to
			// each non-null child chain.
			ACAcuPathEachSubSection	a;

			for( a=this; a != null; a=a.next ) {
				Helper.RemoveLink( ref a.PathEachSubSectionContent );
				Helper.SetLink( ref a.PathEachSubSectionContent, aList ); 

				if( a.aAcuPathEachJin != null ) { a.aAcuPathEachJin.ResetLink( aList ); }
				if( a.aAcuPathEachLow != null ) { a.aAcuPathEachLow.ResetLink( aList ); }
				if( a.aAcuPathEachDif != null ) { a.aAcuPathEachDif.ResetLink( aList ); }
				if( a.aAcuPathEachJix != null ) { a.aAcuPathEachJix.ResetLink( aList ); }
			}
		}

// Parent
		public	ACAcuPathEachSection	aParent = null;


		/// <summary>
		/// Stamps a new record with the local time for both times, the current user and privileges
		/// from MDGlobal.MDGVar, and an active status, so a freshly built node already has the
		/// bookkeeping values AddDB sends.
		/// </summary>
		public ACAcuPathEachSubSection()
		{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg  = MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
			XCurrent   = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus    = (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Reapplies the constructor's defaults to a reused object; the key, parent fields, content
		/// and child chains keep their values.
		/// </summary>
		public void Init()
		{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg  = MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
			XCurrent   = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus    = (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Loads the owning section into aParent and passes the caller's depth counters through, so
		/// the section's own loading uses the same limit. With a parent key of 0 or less, aParent
		/// keeps whatever it held.
		/// </summary>
		public	void	GetParentData( string connStr, int cLevel, int maxLevel )
		{
			if( XParent_IDX > 0 ) {
				aParent = new ACAcuPathEachSection();
				aParent.GetDB( connStr, XParent_IDX, cLevel, maxLevel );
			}
		}
		/// <summary>
		/// Builds the parent's display text through a local object, leaving the aParent field
		/// untouched, and returns an empty string when there is no parent key.
		/// </summary>
		public	string	GetParentStr( string connStr )
		{
			if( XParent_IDX > 0 ) {
				ACAcuPathEachSection	aParent = new ACAcuPathEachSection();
				return aParent.GetDisplayStr( connStr, XParent_IDX );
			}
			return "";
		}

		/// <summary>
		/// Renders this node as an element holding one self-closing top element whose attributes
		/// carry the fields, followed by the child lists. iHead above 0 adds the bookkeeping
		/// fields, and iOne equal to 0 also appends every following node.
		/// </summary>
		public string ToXML( int iOne, string sTag, Int32 iHead)
		{			string sRet = "";

			// The wrapper tag opens only once here, because the recursive call for next passes an
			// empty tag. For a chain of three nodes with sTag List, the output is one List element
			// around three node elements.
			if( sTag != "" && sTag != null ) { sRet += "<" + sTag + "> "; }

			sRet += "<ACAcuPathEachSubSection> ";

			sRet += "<ACAcuPathEachSubSectiontop " ;
			sRet += "IDX='" + IDX.ToString() + "' ";
			if( iHead > 0 ) {
				sRet += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				sRet += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				sRet += "XParent_TBL='" + XParent_TBL + "' ";
				sRet += "XParent_OBJ='" + XParent_OBJ + "' ";
				// A null time or owner is left out as an attribute rather than written empty.
				if( XCreateTime != null ) sRet += "XCreateTime='" + XCreateTime.ToString() + "' ";
				if( XTime != null ) sRet += "XTime='" + XTime.ToString() + "' ";
				if( XOwner != null ) sRet += "XOwner='" + XOwner + "' ";
				sRet += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				sRet += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				sRet += "XCurrent='" + XCurrent.ToString() + "' ";
				sRet += "XStatus='" + XStatus.ToString() + "' ";
			}
			// Each content attribute appears only when non-null and goes through
			// SecurityElement.Escape, so quotes, ampersands and angle brackets in the text become
			// entities.
			if( PathEachSubSection != null ) sRet += "PathEachSubSection='" + SecurityElement.Escape( PathEachSubSection ) + "' ";
			if( PathEachSubSectionName != null ) sRet += "PathEachSubSectionName='" + SecurityElement.Escape( PathEachSubSectionName ) + "' ";
			if( PathEachSubSectionContent != null ) sRet += "PathEachSubSectionContent='" + SecurityElement.Escape( PathEachSubSectionContent ) + "' ";
			if( PathEachSubSectionPictureFile != null ) sRet += "PathEachSubSectionPictureFile='" + SecurityElement.Escape( PathEachSubSectionPictureFile ) + "' ";
			if( PathEachSubSectionVideoFile != null ) sRet += "PathEachSubSectionVideoFile='" + SecurityElement.Escape( PathEachSubSectionVideoFile ) + "' ";
			sRet += "/>";

			// Each child chain is wrapped in its own list tag and rendered with the same iOne and
			// iHead.
			if( aAcuPathEachJin != null ) sRet += aAcuPathEachJin.ToXML( iOne, "AcuPathEachJinList", iHead );
			if( aAcuPathEachLow != null ) sRet += aAcuPathEachLow.ToXML( iOne, "AcuPathEachLowList", iHead );
			if( aAcuPathEachDif != null ) sRet += aAcuPathEachDif.ToXML( iOne, "AcuPathEachDifList", iHead );
			if( aAcuPathEachJix != null ) sRet += aAcuPathEachJix.ToXML( iOne, "AcuPathEachJixList", iHead );

			sRet += "</ACAcuPathEachSubSection> ";

			// The rest of the chain follows only when iOne is 0, and it lands inside the same
			// wrapper tag because the closing tag is added after.
			if( iOne == 0 && next != null ) { sRet += " " + next.ToXML( iOne, "", iHead ); }

			if( sTag != "" && sTag != null ) { sRet += "</" + sTag + "> "; }

			return sRet;
		}

		/// <summary>
		/// Inserts every node from this one onward through AcuPathEachSubSectionAdd and returns the
		/// first key produced. Each node's IDX is set from the procedure's return value. With
		/// fChild set, each child chain receives that key as its parent before its own EditDB runs,
		/// so children are saved after their owner row exists. A two-node chain under parent 7 that
		/// gets keys 40 and 41 ends with IDX 40 and 41, both with parent 7, and returns 40.
		/// </summary>
		public Int32 AddDB(string connStr, bool fChild, bool fCheckName)
		{			Int32	firstIDX = 0;
					Int32	i = 0;
			string	sSql, sResult="";

			// The head's parent key is captured once and pushed onto every node, so all siblings
			// are saved under the same owner whatever they held before.
			Int32 parIDX = XParent_IDX;
			ACAcuPathEachSubSection	aSS = this;

			while( aSS != null ) {
				aSS.XParent_IDX = parIDX;
				// A new connection is opened and closed for each node, so a chain of n nodes makes
				// n procedure calls before any child saves are counted.
				SqlConnection	sqlMyConn  = new SqlConnection( connStr );
				SqlCommand	sqlMyComm = new SqlCommand( "AcuPathEachSubSectionAdd", sqlMyConn );
				sqlMyComm.CommandType = CommandType.StoredProcedure;
				// The new key comes back as the procedure's return value, not a result set, so it
				// is read from this parameter after execution.
				SqlParameter RVal = new SqlParameter( "RETURN_VALUE", SqlDbType.Int, 4 );
				RVal.Direction = ParameterDirection.ReturnValue;
				sqlMyComm.Parameters.Add( RVal );
				// Empty owner table and class names fall back to the section defaults, which means
				// these two parameters are never null when they are sent.
				if( string.IsNullOrEmpty( aSS.XParent_TBL ) ) aSS.XParent_TBL = "AcuPathEachSection";
				if( string.IsNullOrEmpty( aSS.XParent_OBJ ) ) aSS.XParent_OBJ = "ACAcuPathEachSection";
				sqlMyComm.Parameters.Add( new SqlParameter( "@XSource_IDX", SqlDbType.Int, 4 ) ).Value = aSS.XSource_IDX;
				sqlMyComm.Parameters.Add( new SqlParameter( "@XParent_IDX", SqlDbType.Int, 4 ) ).Value = aSS.XParent_IDX;
				{
				SqlParameter pp = new SqlParameter( "@XParent_TBL", SqlDbType.NVarChar, 64 );
				if( aSS.XParent_TBL == null ) pp.Value = DBNull.Value; else pp.Value = aSS.XParent_TBL;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@XParent_OBJ", SqlDbType.NVarChar, 64 );
				if( aSS.XParent_OBJ == null ) pp.Value = DBNull.Value; else pp.Value = aSS.XParent_OBJ;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@XCreateTime", SqlDbType.DateTime, 8 );
				if( aSS.XCreateTime == null ) pp.Value = DBNull.Value; else pp.Value = aSS.XCreateTime;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@XTime", SqlDbType.DateTime, 8 );
				if( aSS.XTime == null ) pp.Value = DBNull.Value; else pp.Value = aSS.XTime;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@XOwner", SqlDbType.NVarChar, 64 );
				if( aSS.XOwner == null ) pp.Value = DBNull.Value; else pp.Value = aSS.XOwner;
				sqlMyComm.Parameters.Add( pp );
				}
				sqlMyComm.Parameters.Add( new SqlParameter( "@XReadPrvg", SqlDbType.Int, 4 ) ).Value = aSS.XReadPrvg;
				sqlMyComm.Parameters.Add( new SqlParameter( "@XWritePrvg", SqlDbType.Int, 4 ) ).Value = aSS.XWritePrvg;
				sqlMyComm.Parameters.Add( new SqlParameter( "@XCurrent", SqlDbType.Int, 4 ) ).Value = aSS.XCurrent;
				sqlMyComm.Parameters.Add( new SqlParameter( "@XStatus", SqlDbType.Int, 4 ) ).Value = aSS.XStatus;
				{
				// The Size on each string parameter limits how much of the value SqlClient
				// transmits: 32 for the code, 128 for the name and 1024 for each file path, while
				// content uses NText.
				SqlParameter pp = new SqlParameter( "@PathEachSubSection", SqlDbType.NVarChar, 32 );
				if( aSS.PathEachSubSection == null ) pp.Value = DBNull.Value; else pp.Value = aSS.PathEachSubSection;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@PathEachSubSectionName", SqlDbType.NVarChar, 128 );
				if( aSS.PathEachSubSectionName == null ) pp.Value = DBNull.Value; else pp.Value = aSS.PathEachSubSectionName;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@PathEachSubSectionContent", SqlDbType.NText );
				if( aSS.PathEachSubSectionContent == null ) pp.Value = DBNull.Value; else pp.Value = aSS.PathEachSubSectionContent;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@PathEachSubSectionPictureFile", SqlDbType.NVarChar, 1024 );
				if( aSS.PathEachSubSectionPictureFile == null ) pp.Value = DBNull.Value; else pp.Value = aSS.PathEachSubSectionPictureFile;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@PathEachSubSectionVideoFile", SqlDbType.NVarChar, 1024 );
				if( aSS.PathEachSubSectionVideoFile == null ) pp.Value = DBNull.Value; else pp.Value = aSS.PathEachSubSectionVideoFile;
				sqlMyComm.Parameters.Add( pp );
				}
				sqlMyConn.Open();
				sqlMyComm.ExecuteNonQuery();
				sqlMyConn.Close();
				// The key becomes this node's IDX and also the parent key given to each child
				// chain below.
				i = (int)RVal.Value;
				aSS.IDX = i;

				// Children are saved through EditDB, not AddDB, so with fCheckName they can match
				// existing rows by name instead of always inserting.
				if( fChild ) {
					if( aSS.aAcuPathEachJin != null ) {
						aSS.aAcuPathEachJin.XParent_IDX = i;
						aSS.aAcuPathEachJin.EditDB( connStr, fChild, fCheckName );
					}
					if( aSS.aAcuPathEachLow != null ) {
						aSS.aAcuPathEachLow.XParent_IDX = i;
						aSS.aAcuPathEachLow.EditDB( connStr, fChild, fCheckName );
					}
					if( aSS.aAcuPathEachDif != null ) {
						aSS.aAcuPathEachDif.XParent_IDX = i;
						aSS.aAcuPathEachDif.EditDB( connStr, fChild, fCheckName );
					}
					if( aSS.aAcuPathEachJix != null ) {
						aSS.aAcuPathEachJix.XParent_IDX = i;
						aSS.aAcuPathEachJix.EditDB( connStr, fChild, fCheckName );
					}
				}
				// Keeps the first positive key. If the first node's procedure returned 0 or less,
				// the next positive key is reported instead.
				if( firstIDX <= 0 ) firstIDX = i;		// first IDX;
				aSS = aSS.next;
			}
			return firstIDX;
		}

		/// <summary>
		/// Asks AcuPathEachSubSectionCopy to copy row iIDX with the given current and status
		/// values, and returns the procedure's return value. A key of 0 or less returns 0 without a
		/// database call, and no field of this object is used.
		/// </summary>
		public Int32 CopyDB(string connStr, Int32 iIDX, int iCurrent, int iStatus)
		{
			if( iIDX <= 0 ) return 0;

			SqlConnection	sqlMyConn  = new SqlConnection( connStr );
			SqlCommand	sqlMyComm = new SqlCommand( "AcuPathEachSubSectionCopy", sqlMyConn );
			sqlMyComm.CommandType = CommandType.StoredProcedure;
			SqlParameter RVal = new SqlParameter( "RETURN_VALUE", SqlDbType.Int, 4 );
			RVal.Direction = ParameterDirection.ReturnValue;
			sqlMyComm.Parameters.Add( RVal );
				sqlMyComm.Parameters.Add( new SqlParameter( "@IDX", SqlDbType.Int, 4 ) ).Value = iIDX;
				sqlMyComm.Parameters.Add( new SqlParameter( "@XCurrent", SqlDbType.Int, 4 ) ).Value = iCurrent;
				sqlMyComm.Parameters.Add( new SqlParameter( "@XStatus", SqlDbType.Int, 4 ) ).Value = iStatus;
			sqlMyConn.Open();
			sqlMyComm.ExecuteNonQuery();
			int i = (int)RVal.Value;
			sqlMyConn.Close();
			return i;
		}

		/// <summary>
		/// Looks up a current row with ap's name and source, narrowed to ap's parent when that key
		/// is above 0. It returns that row's key, or -1 if none matches. The lookup uses a scratch
		/// object, so neither ap nor this is changed, and with several matches the scratch object
		/// holds the first row read.
		/// </summary>
		public Int32 CheckNameDB(string connStr, ACAcuPathEachSubSection ap)
		{
			ACAcuPathEachSubSection	dp = new ACAcuPathEachSubSection();

			dp.FindByPathEachSubSectionName( connStr, ap.PathEachSubSectionName, ap.XSource_IDX, ap.XParent_IDX );
			if( dp.IDX > 0 ) return dp.IDX;
			return -1;
		}

		/// <summary>
		/// Saves every node from this one onward and returns the first key produced. For each node
		/// it chooses the Edit procedure when IDX is positive and the Add procedure otherwise, then
		/// saves the node's children under the returned key when fChild is set. With fCheckName,
		/// each IDX is first replaced by a name lookup: a match becomes an edit of that row, and no
		/// match gives -1, which selects an insert.
		/// </summary>
		public Int32 EditDB(string connStr, bool fChild, bool fCheckName)
		{			ACAcuPathEachSubSection	aSS = this;

					int		firstIDX = 0;
					Int32	i = 0;
			string	sCmd="", sResult="";

			Int32 parIDX = XParent_IDX;

			while( aSS != null ) {
				aSS.XParent_IDX = parIDX;
				// This overwrites any IDX already held. With fCheckName, an object loaded by key
				// but then renamed finds no match and is inserted as a new row.
				if( fCheckName ) aSS.IDX = CheckNameDB( connStr, aSS );
				SqlConnection	sqlMyConn  = new SqlConnection( connStr );
				SqlConnection	mConn = new SqlConnection( connStr );

				sCmd = "AcuPathEachSubSectionAdd";
				// IDX 12 picks the Edit procedure and later adds an @IDX parameter, while IDX 0 or
				// -1 picks Add and sends no @IDX.
				if( aSS.IDX > 0 ) sCmd = "AcuPathEachSubSectionEdit";

				SqlCommand	sqlMyComm = new SqlCommand( sCmd, mConn );
				sqlMyComm.CommandType = CommandType.StoredProcedure;
				SqlParameter RVal = new SqlParameter( "RETURN_VALUE", SqlDbType.Int, 4 );
				RVal.Direction = ParameterDirection.ReturnValue;
				sqlMyComm.Parameters.Add( RVal );
				if( string.IsNullOrEmpty( aSS.XParent_TBL ) ) aSS.XParent_TBL = "AcuPathEachSection";
				if( string.IsNullOrEmpty( aSS.XParent_OBJ ) ) aSS.XParent_OBJ = "ACAcuPathEachSection";
				sqlMyComm.Parameters.Add( new SqlParameter( "@XSource_IDX", SqlDbType.Int, 4 ) ).Value = aSS.XSource_IDX;
				sqlMyComm.Parameters.Add( new SqlParameter( "@XParent_IDX", SqlDbType.Int, 4 ) ).Value = aSS.XParent_IDX;
				{
				SqlParameter pp = new SqlParameter( "@XParent_TBL", SqlDbType.NVarChar, 64 );
				if( aSS.XParent_TBL == null ) pp.Value = DBNull.Value; else pp.Value = aSS.XParent_TBL;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@XParent_OBJ", SqlDbType.NVarChar, 64 );
				if( aSS.XParent_OBJ == null ) pp.Value = DBNull.Value; else pp.Value = aSS.XParent_OBJ;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@XCreateTime", SqlDbType.DateTime, 8 );
				if( aSS.XCreateTime == null ) pp.Value = DBNull.Value; else pp.Value = aSS.XCreateTime;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@XTime", SqlDbType.DateTime, 8 );
				if( aSS.XTime == null ) pp.Value = DBNull.Value; else pp.Value = aSS.XTime;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@XOwner", SqlDbType.NVarChar, 64 );
				if( aSS.XOwner == null ) pp.Value = DBNull.Value; else pp.Value = aSS.XOwner;
				sqlMyComm.Parameters.Add( pp );
				}
				sqlMyComm.Parameters.Add( new SqlParameter( "@XReadPrvg", SqlDbType.Int, 4 ) ).Value = aSS.XReadPrvg;
				sqlMyComm.Parameters.Add( new SqlParameter( "@XWritePrvg", SqlDbType.Int, 4 ) ).Value = aSS.XWritePrvg;
				sqlMyComm.Parameters.Add( new SqlParameter( "@XCurrent", SqlDbType.Int, 4 ) ).Value = aSS.XCurrent;
				sqlMyComm.Parameters.Add( new SqlParameter( "@XStatus", SqlDbType.Int, 4 ) ).Value = aSS.XStatus;
				{
				SqlParameter pp = new SqlParameter( "@PathEachSubSection", SqlDbType.NVarChar, 32 );
				if( aSS.PathEachSubSection == null ) pp.Value = DBNull.Value; else pp.Value = aSS.PathEachSubSection;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@PathEachSubSectionName", SqlDbType.NVarChar, 128 );
				if( aSS.PathEachSubSectionName == null ) pp.Value = DBNull.Value; else pp.Value = aSS.PathEachSubSectionName;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@PathEachSubSectionContent", SqlDbType.NText );
				if( aSS.PathEachSubSectionContent == null ) pp.Value = DBNull.Value; else pp.Value = aSS.PathEachSubSectionContent;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@PathEachSubSectionPictureFile", SqlDbType.NVarChar, 1024 );
				if( aSS.PathEachSubSectionPictureFile == null ) pp.Value = DBNull.Value; else pp.Value = aSS.PathEachSubSectionPictureFile;
				sqlMyComm.Parameters.Add( pp );
				}
				{
				SqlParameter pp = new SqlParameter( "@PathEachSubSectionVideoFile", SqlDbType.NVarChar, 1024 );
				if( aSS.PathEachSubSectionVideoFile == null ) pp.Value = DBNull.Value; else pp.Value = aSS.PathEachSubSectionVideoFile;
				sqlMyComm.Parameters.Add( pp );
				}
				// Only the Edit call carries @IDX, following the same positive-IDX test that chose
				// the procedure.
				if( aSS.IDX > 0 ) {
				sqlMyComm.Parameters.Add( new SqlParameter( "@IDX", SqlDbType.Int, 4 ) ).Value = aSS.IDX;
				}
				mConn.Open();
				sqlMyComm.ExecuteNonQuery();
				mConn.Close();
				// Both procedures report the row key as their return value, which becomes the
				// children's parent key and then this node's IDX.
				i = (int)RVal.Value;

				if( fChild ) {
					if( aSS.aAcuPathEachJin != null ) {
						aSS.aAcuPathEachJin.XParent_IDX = i;
						aSS.aAcuPathEachJin.EditDB( connStr, fChild, fCheckName );
					}
					if( aSS.aAcuPathEachLow != null ) {
						aSS.aAcuPathEachLow.XParent_IDX = i;
						aSS.aAcuPathEachLow.EditDB( connStr, fChild, fCheckName );
					}
					if( aSS.aAcuPathEachDif != null ) {
						aSS.aAcuPathEachDif.XParent_IDX = i;
						aSS.aAcuPathEachDif.EditDB( connStr, fChild, fCheckName );
					}
					if( aSS.aAcuPathEachJix != null ) {
						aSS.aAcuPathEachJix.XParent_IDX = i;
						aSS.aAcuPathEachJix.EditDB( connStr, fChild, fCheckName );
					}
				}
				if( firstIDX <= 0 ) firstIDX = i;		// first IDX;
				// IDX is set only after the children are saved, replacing the -1 or 0 that chose
				// the procedure.
				aSS.IDX = i;
				aSS = aSS.next;
			}
			// Logs the last procedure name used together with the head node's name and the first
			// key.
			Console.WriteLine( "ACAcuPathEachSubSection {0} {1}  => {2}", sCmd, PathEachSubSectionName, firstIDX );
			return firstIDX;
		}

		/// <summary>
		/// Deletes every node from this one onward through AcuPathEachSubSectionDelete, removing
		/// each node's child chains first when fChild is set. It returns 1 after the whole chain.
		/// It stops and returns 0 at the first node with IDX 0 or less, after that node's children
		/// have already been deleted, and later nodes are left in place.
		/// </summary>
		public Int32 DeleteDB(string connStr, bool fChild)
		{
			ACAcuPathEachSubSection	aSS = this;

			while( aSS != null ) {
				if( fChild ) {
					if( aSS.aAcuPathEachJin != null ) {
						aSS.aAcuPathEachJin.DeleteDB( connStr, fChild );
					}
					if( aSS.aAcuPathEachLow != null ) {
						aSS.aAcuPathEachLow.DeleteDB( connStr, fChild );
					}
					if( aSS.aAcuPathEachDif != null ) {
						aSS.aAcuPathEachDif.DeleteDB( connStr, fChild );
					}
					if( aSS.aAcuPathEachJix != null ) {
						aSS.aAcuPathEachJix.DeleteDB( connStr, fChild );
					}
				}
				if( aSS.IDX <= 0 ) return 0;
				SqlConnection	sqlMyConn  = new SqlConnection( connStr );
				SqlCommand	sqlMyComm = new SqlCommand( "AcuPathEachSubSectionDelete", sqlMyConn );
				sqlMyComm.CommandType = CommandType.StoredProcedure;
				SqlParameter RVal = new SqlParameter( "RETURN_VALUE", SqlDbType.Int, 4 );
				RVal.Direction = ParameterDirection.ReturnValue;
				sqlMyComm.Parameters.Add( RVal );
				sqlMyComm.Parameters.Add( new SqlParameter( "@IDX", SqlDbType.Int, 4 ) ).Value = aSS.IDX;
				sqlMyConn.Open();
				sqlMyComm.ExecuteNonQuery();
				sqlMyConn.Close();
				aSS = aSS.next;
			}
			return 1;
		}

		/// <summary>
		/// Builds a label from the key plus the code and name of the current row with that key,
		/// each added after a colon separator and skipped when null. Key 5 with code P1 and name
		/// Alpha gives 5 : P1 : Alpha. With no current row it gives just 5, and no field is
		/// changed.
		/// </summary>
		public string	GetDisplayStr( string connStr, Int32 iID )
		{			string	sDisp = iID.ToString() ?? "";
			
			string		qry;
			qry = "SELECT PathEachSubSection,PathEachSubSectionName FROM AcuPathEachSubSection WHERE XCurrent=1 AND IDX="+iID.ToString();
			SqlConnection	MyConn = new SqlConnection( connStr );
			SqlCommand	MyCmd  = new SqlCommand( qry, MyConn );

			MyConn.Open();

			SqlDataReader myDs = MyCmd.ExecuteReader();

			while (myDs.Read()) {
				if( !myDs.IsDBNull(0) ) sDisp += " : " + myDs.GetString(0);
				if( !myDs.IsDBNull(1) ) sDisp += " : " + myDs.GetString(1);
			}
			myDs.Close();
			MyConn.Close();
			return sDisp;
		}

		/// <summary>
		/// Loads the row with this key into this object, with children down to maxLevel, without an
		/// XCurrent filter. It returns 1 whether or not a row was found, and with no row the fields
		/// keep their values.
		/// </summary>
		public Int32 GetDB(string connStr, Int32 iID, int cLevel, int maxLevel)
		{
			string		qry;

			qry = "SELECT * FROM AcuPathEachSubSection WHERE IDX="+iID.ToString();
			GetDBbySql( connStr, qry, cLevel, maxLevel );

			return 1;
		}

		/// <summary>
		/// Combines the row with key iID and its siblings, meaning the other rows with the same
		/// parent key, into one result. The reader order decides which row fills this object, and
		/// next leads through the rest. Neither part filters on XCurrent.
		/// </summary>
		public Int32 GetDBx(string connStr, Int32 iID, int cLevel, int maxLevel)
		{
			string		qry;

			qry = "SELECT * FROM AcuPathEachSubSection WHERE IDX="+iID.ToString()
				+ " UNION ALL SELECT * FROM AcuPathEachSubSection WHERE XPARENT_IDX IN " 
				+ " (SELECT XPARENT_IDX FROM AcuPathEachSubSection WHERE IDX="+iID.ToString()+") AND IDX != " + iID.ToString();	
			GetDBbySql( connStr, qry, cLevel, maxLevel );

			return 1;
		}

		/// <summary>
		/// Loads all current rows under parent iPar as a chain that starts at this object.
		/// </summary>
		public Int32 GetDBbyPar(string connStr, Int32 iPar, int cLevel, int maxLevel)
		{
			string		qry;
			qry = "SELECT * from AcuPathEachSubSection where XParent_IDX = "+iPar.ToString() +" AND XCurrent = 1";			

			GetDBbySql( connStr, qry, cLevel, maxLevel );

			return 1;
		}

		/// <summary>
		/// Runs the given query and maps its columns by position, so the query must return the 17
		/// table columns in the order read below; the callers here pass SELECT * from this table.
		/// The first row fills this object and each later row a new node linked after the previous
		/// one. With no rows, this object is left unchanged, including any earlier next chain.
		/// </summary>
		public Int32 GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{			ACAcuPathEachSubSection	aSS;
					ACAcuPathEachSubSection	pSS = null;

			SqlConnection	MyConn = new SqlConnection( connStr );
			SqlCommand	MyCmd  = new SqlCommand( myQuery, MyConn );

			MyConn.Open();

			SqlDataReader myDs = MyCmd.ExecuteReader();
			int	 ifirst = 0;

			while (myDs.Read()) {
				// Reusing this for the first row keeps the caller's reference as the head of the
				// chain.
				if( ifirst == 0 ) aSS = this;
				else aSS = new ACAcuPathEachSubSection();
				ifirst++;
				if( pSS != null ) pSS.next = aSS;

				// A null column leaves the field at its current value, which for the head node may
				// be left over from before the call.
				if( !myDs.IsDBNull(0) ) aSS.IDX = myDs.GetInt32(0);
				if( !myDs.IsDBNull(1) ) aSS.XSource_IDX = myDs.GetInt32(1);
				if( !myDs.IsDBNull(2) ) aSS.XParent_IDX = myDs.GetInt32(2);
				if( !myDs.IsDBNull(3) ) aSS.XParent_TBL = myDs.GetString(3);
				if( !myDs.IsDBNull(4) ) aSS.XParent_OBJ = myDs.GetString(4);
				if( !myDs.IsDBNull(5) ) aSS.XCreateTime = myDs.GetDateTime(5);
				if( !myDs.IsDBNull(6) ) aSS.XTime = myDs.GetDateTime(6);
				if( !myDs.IsDBNull(7) ) aSS.XOwner = myDs.GetString(7);
				if( !myDs.IsDBNull(8) ) aSS.XReadPrvg = myDs.GetInt32(8);
				if( !myDs.IsDBNull(9) ) aSS.XWritePrvg = myDs.GetInt32(9);
				if( !myDs.IsDBNull(10) ) aSS.XCurrent = myDs.GetInt32(10);
				if( !myDs.IsDBNull(11) ) aSS.XStatus = myDs.GetInt32(11);
				if( !myDs.IsDBNull(12) ) aSS.PathEachSubSection = myDs.GetString(12);
				if( !myDs.IsDBNull(13) ) aSS.PathEachSubSectionName = myDs.GetString(13);
				if( !myDs.IsDBNull(14) ) aSS.PathEachSubSectionContent = myDs.GetString(14);
				if( !myDs.IsDBNull(15) ) aSS.PathEachSubSectionPictureFile = myDs.GetString(15);
				if( !myDs.IsDBNull(16) ) aSS.PathEachSubSectionVideoFile = myDs.GetString(16);
				// With cLevel 0 and maxLevel 1 no children load. With maxLevel 2 they load and are
				// given cLevel 1. A negative maxLevel passes the test at every level.
				if( maxLevel < 0 || cLevel + 1 < maxLevel ) {
					// Each child object is created even when the row has no children, so within
					// the depth limit these fields end up non-null.
					aSS.aAcuPathEachJin = new ACAcuPathEachJin();
					aSS.aAcuPathEachJin.GetDBbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
					aSS.aAcuPathEachLow = new ACAcuPathEachLow();
					aSS.aAcuPathEachLow.GetDBbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
					aSS.aAcuPathEachDif = new ACAcuPathEachDif();
					aSS.aAcuPathEachDif.GetDBbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
					aSS.aAcuPathEachJix = new ACAcuPathEachJix();
					aSS.aAcuPathEachJix.GetDBbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
				}
				pSS = aSS;
			}
			myDs.Close();
			MyConn.Close();
			return 1;
		}

		/// <summary>
		/// Returns the 13 header columns in the order GetDBHeadbySql reads them: the bookkeeping
		/// columns and the name, without the code, content or file columns.
		/// </summary>
		public	string	GetDBHeadFields()
		{
			return "AcuPathEachSubSection.IDX,AcuPathEachSubSection.XSource_IDX,AcuPathEachSubSection.XParent_IDX,AcuPathEachSubSection.XParent_TBL,AcuPathEachSubSection.XParent_OBJ,AcuPathEachSubSection.XCreateTime,AcuPathEachSubSection.XTime,AcuPathEachSubSection.XOwner,AcuPathEachSubSection.XReadPrvg,AcuPathEachSubSection.XWritePrvg,AcuPathEachSubSection.XCurrent,AcuPathEachSubSection.XStatus,AcuPathEachSubSection.PathEachSubSectionName";
		}

		/// <summary>
		/// Loads only the header columns of the row with this key, so the code, content and file
		/// fields are not read, and no XCurrent filter applies.
		/// </summary>
		public	Int32 GetDBHead(string connStr, Int32 iID, int cLevel, int maxLevel)
		{
			string		qry;

			qry = "SELECT AcuPathEachSubSection.IDX,AcuPathEachSubSection.XSource_IDX,AcuPathEachSubSection.XParent_IDX,AcuPathEachSubSection.XParent_TBL,AcuPathEachSubSection.XParent_OBJ,AcuPathEachSubSection.XCreateTime,AcuPathEachSubSection.XTime,AcuPathEachSubSection.XOwner,AcuPathEachSubSection.XReadPrvg,AcuPathEachSubSection.XWritePrvg,AcuPathEachSubSection.XCurrent,AcuPathEachSubSection.XStatus,AcuPathEachSubSection.PathEachSubSectionName FROM AcuPathEachSubSection WHERE IDX="+iID.ToString();
			GetDBHeadbySql( connStr, qry, cLevel, maxLevel );

			return 1;
		}

		/// <summary>
		/// Header-only load of all current rows under parent iPar, with their children also loaded
		/// through the header loaders.
		/// </summary>
		public Int32 GetDBHeadbyPar(string connStr, Int32 iPar, int cLevel, int maxLevel)
		{
			string		qry;
			qry = "SELECT AcuPathEachSubSection.IDX,AcuPathEachSubSection.XSource_IDX,AcuPathEachSubSection.XParent_IDX,AcuPathEachSubSection.XParent_TBL,AcuPathEachSubSection.XParent_OBJ,AcuPathEachSubSection.XCreateTime,AcuPathEachSubSection.XTime,AcuPathEachSubSection.XOwner,AcuPathEachSubSection.XReadPrvg,AcuPathEachSubSection.XWritePrvg,AcuPathEachSubSection.XCurrent,AcuPathEachSubSection.XStatus,AcuPathEachSubSection.PathEachSubSectionName from AcuPathEachSubSection where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";			

			GetDBHeadbySql( connStr, qry, cLevel, maxLevel );

			return 1;
		}
		
		/// <summary>
		/// sFilter is appended right after the table name and then followed by an AND, so it must
		/// carry its own WHERE. A filter of WHERE XSource_IDX=3 makes the query end WHERE
		/// XSource_IDX=3 AND AcuPathEachSubSection.XCurrent = 1, and a null or empty filter gives
		/// only the current-row condition.
		/// </summary>
		public Int32 GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string		qry;
			qry = "SELECT AcuPathEachSubSection.IDX,AcuPathEachSubSection.XSource_IDX,AcuPathEachSubSection.XParent_IDX,AcuPathEachSubSection.XParent_TBL,AcuPathEachSubSection.XParent_OBJ,AcuPathEachSubSection.XCreateTime,AcuPathEachSubSection.XTime,AcuPathEachSubSection.XOwner,AcuPathEachSubSection.XReadPrvg,AcuPathEachSubSection.XWritePrvg,AcuPathEachSubSection.XCurrent,AcuPathEachSubSection.XStatus,AcuPathEachSubSection.PathEachSubSectionName from AcuPathEachSubSection ";
			if( sFilter != null && sFilter != "" ) qry += sFilter + " AND AcuPathEachSubSection.XCurrent = 1";
			else qry += " WHERE AcuPathEachSubSection.XCurrent = 1";
			GetDBHeadbySql( connStr, qry, cLevel, maxLevel );

			return 1;
		}
		/// <summary>
		/// The base query already ends in WHERE XCurrent = 1, so sFilter must begin with a
		/// connective. AND XSource_IDX=3 yields WHERE XCurrent = 1 AND XSource_IDX=3 AND
		/// AcuPathEachSubSection.XCurrent = 1. IsDistinct adds DISTINCT, and nMax 10 then adds TOP
		/// 10 after it.
		/// </summary>
		public Int32 GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string		qry;
			qry = "SELECT ";
			if( IsDistinct ) qry += " DISTINCT";
			if( nMax > 0 ) qry += " TOP " + nMax.ToString();
			qry += " AcuPathEachSubSection.IDX,AcuPathEachSubSection.XSource_IDX,AcuPathEachSubSection.XParent_IDX,AcuPathEachSubSection.XParent_TBL,AcuPathEachSubSection.XParent_OBJ,AcuPathEachSubSection.XCreateTime,AcuPathEachSubSection.XTime,AcuPathEachSubSection.XOwner,AcuPathEachSubSection.XReadPrvg,AcuPathEachSubSection.XWritePrvg,AcuPathEachSubSection.XCurrent,AcuPathEachSubSection.XStatus,AcuPathEachSubSection.PathEachSubSectionName from AcuPathEachSubSection WHERE XCurrent = 1 ";
			if( sFilter != null && sFilter != "" ) qry += sFilter + " AND AcuPathEachSubSection.XCurrent = 1";
			GetDBHeadbySql( connStr, qry, cLevel, maxLevel );

			return 1;
		}

		/// <summary>
		/// Replaces every $HEADFIELDS marker in sQuery with the header column list. Callers write
		/// their own FROM and WHERE clauses while keeping the column order GetDBHeadbySql expects.
		/// </summary>
		public Int32 GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{			string	qry = sQuery.Replace( "$HEADFIELDS", "AcuPathEachSubSection.IDX,AcuPathEachSubSection.XSource_IDX,AcuPathEachSubSection.XParent_IDX,AcuPathEachSubSection.XParent_TBL,AcuPathEachSubSection.XParent_OBJ,AcuPathEachSubSection.XCreateTime,AcuPathEachSubSection.XTime,AcuPathEachSubSection.XOwner,AcuPathEachSubSection.XReadPrvg,AcuPathEachSubSection.XWritePrvg,AcuPathEachSubSection.XCurrent,AcuPathEachSubSection.XStatus,AcuPathEachSubSection.PathEachSubSectionName" );
			GetDBHeadbySql( connStr, qry, cLevel, maxLevel );
			return 1;
		}

		/// <summary>
		/// Builds the chain the same way as GetDBbySql but reads the 13 header columns by position,
		/// leaving the code, content and file fields untouched. Children are loaded through their
		/// header loaders.
		/// </summary>
		public Int32 GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{			ACAcuPathEachSubSection	aSS;
					ACAcuPathEachSubSection	pSS = null;

			SqlConnection	MyConn = new SqlConnection( connStr );
			SqlCommand	MyCmd  = new SqlCommand( myQuery, MyConn );

			MyConn.Open();

			SqlDataReader myDs = MyCmd.ExecuteReader();
			int	 ifirst = 0;

			while (myDs.Read()) {
				if( ifirst == 0 ) aSS = this;
				else aSS = new ACAcuPathEachSubSection();
				ifirst++;
				if( pSS != null ) pSS.next = aSS;

				if( !myDs.IsDBNull(0) ) aSS.IDX = myDs.GetInt32(0);
				if( !myDs.IsDBNull(1) ) aSS.XSource_IDX = myDs.GetInt32(1);
				if( !myDs.IsDBNull(2) ) aSS.XParent_IDX = myDs.GetInt32(2);
				if( !myDs.IsDBNull(3) ) aSS.XParent_TBL = myDs.GetString(3);
				if( !myDs.IsDBNull(4) ) aSS.XParent_OBJ = myDs.GetString(4);
				if( !myDs.IsDBNull(5) ) aSS.XCreateTime = myDs.GetDateTime(5);
				if( !myDs.IsDBNull(6) ) aSS.XTime = myDs.GetDateTime(6);
				if( !myDs.IsDBNull(7) ) aSS.XOwner = myDs.GetString(7);
				if( !myDs.IsDBNull(8) ) aSS.XReadPrvg = myDs.GetInt32(8);
				if( !myDs.IsDBNull(9) ) aSS.XWritePrvg = myDs.GetInt32(9);
				if( !myDs.IsDBNull(10) ) aSS.XCurrent = myDs.GetInt32(10);
				// The status is raised by the HeaderOnly value to mark a partly loaded node: a
				// stored status S becomes S plus that value, and the raised value is what the save
				// methods later send.
				if( !myDs.IsDBNull(11) ) aSS.XStatus = myDs.GetInt32(11)+(int)MDGlobal.RecordStatusEnum.HeaderOnly;
				if( !myDs.IsDBNull(12) ) aSS.PathEachSubSectionName = myDs.GetString(12);
				if( maxLevel < 0 || cLevel + 1 < maxLevel ) {
					aSS.aAcuPathEachJin = new ACAcuPathEachJin();
					aSS.aAcuPathEachJin.GetDBHeadbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
					aSS.aAcuPathEachLow = new ACAcuPathEachLow();
					aSS.aAcuPathEachLow.GetDBHeadbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
					aSS.aAcuPathEachDif = new ACAcuPathEachDif();
					aSS.aAcuPathEachDif.GetDBHeadbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
					aSS.aAcuPathEachJix = new ACAcuPathEachJix();
					aSS.aAcuPathEachJix.GetDBHeadbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
				}
				pSS = aSS;
			}
			myDs.Close();
			MyConn.Close();
			return 1;
		}

		/// <summary>
		/// Works like the header loader above, but also adds each node, head included, to aList in
		/// reader order, so the caller gets both the linked chain and a flat list of the same
		/// objects.
		/// </summary>
		public Int32 GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{			ACAcuPathEachSubSection	aSS;
					ACAcuPathEachSubSection	pSS = null;

			SqlConnection	MyConn = new SqlConnection( connStr );
			SqlCommand	MyCmd  = new SqlCommand( myQuery, MyConn );

			MyConn.Open();

			SqlDataReader myDs = MyCmd.ExecuteReader();
			int	 ifirst = 0;

			while (myDs.Read()) {
				if( ifirst == 0 ) aSS = this;
				else aSS = new ACAcuPathEachSubSection();
				ifirst++;
				if( pSS != null ) pSS.next = aSS;

				if( !myDs.IsDBNull(0) ) aSS.IDX = myDs.GetInt32(0);
				if( !myDs.IsDBNull(1) ) aSS.XSource_IDX = myDs.GetInt32(1);
				if( !myDs.IsDBNull(2) ) aSS.XParent_IDX = myDs.GetInt32(2);
				if( !myDs.IsDBNull(3) ) aSS.XParent_TBL = myDs.GetString(3);
				if( !myDs.IsDBNull(4) ) aSS.XParent_OBJ = myDs.GetString(4);
				if( !myDs.IsDBNull(5) ) aSS.XCreateTime = myDs.GetDateTime(5);
				if( !myDs.IsDBNull(6) ) aSS.XTime = myDs.GetDateTime(6);
				if( !myDs.IsDBNull(7) ) aSS.XOwner = myDs.GetString(7);
				if( !myDs.IsDBNull(8) ) aSS.XReadPrvg = myDs.GetInt32(8);
				if( !myDs.IsDBNull(9) ) aSS.XWritePrvg = myDs.GetInt32(9);
				if( !myDs.IsDBNull(10) ) aSS.XCurrent = myDs.GetInt32(10);
				if( !myDs.IsDBNull(11) ) aSS.XStatus = myDs.GetInt32(11)+(int)MDGlobal.RecordStatusEnum.HeaderOnly;
				if( !myDs.IsDBNull(12) ) aSS.PathEachSubSectionName = myDs.GetString(12);
				if( maxLevel < 0 || cLevel + 1 < maxLevel ) {
					aSS.aAcuPathEachJin = new ACAcuPathEachJin();
					aSS.aAcuPathEachJin.GetDBHeadbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
					aSS.aAcuPathEachLow = new ACAcuPathEachLow();
					aSS.aAcuPathEachLow.GetDBHeadbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
					aSS.aAcuPathEachDif = new ACAcuPathEachDif();
					aSS.aAcuPathEachDif.GetDBHeadbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
					aSS.aAcuPathEachJix = new ACAcuPathEachJix();
					aSS.aAcuPathEachJix.GetDBHeadbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
				}
				// Each node is added after its children are loaded, so the listed object already
				// holds them.
				aList.Add( aSS );
				pSS = aSS;
			}
			myDs.Close();
			MyConn.Close();
			return 1;
		}

		/// <summary>
		/// Full-column version of the list-filling loader, using the same positional mapping as
		/// GetDBbySql and adding every node to aList.
		/// </summary>
		public Int32 GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{			ACAcuPathEachSubSection	aSS;
					ACAcuPathEachSubSection	pSS = null;

			SqlConnection	MyConn = new SqlConnection( connStr );
			SqlCommand	MyCmd  = new SqlCommand( myQuery, MyConn );

			MyConn.Open();

			SqlDataReader myDs = MyCmd.ExecuteReader();
			int	 ifirst = 0;

			while (myDs.Read()) {
				if( ifirst == 0 ) aSS = this;
				else aSS = new ACAcuPathEachSubSection();
				ifirst++;
				if( pSS != null ) pSS.next = aSS;

				if( !myDs.IsDBNull(0) ) aSS.IDX = myDs.GetInt32(0);
				if( !myDs.IsDBNull(1) ) aSS.XSource_IDX = myDs.GetInt32(1);
				if( !myDs.IsDBNull(2) ) aSS.XParent_IDX = myDs.GetInt32(2);
				if( !myDs.IsDBNull(3) ) aSS.XParent_TBL = myDs.GetString(3);
				if( !myDs.IsDBNull(4) ) aSS.XParent_OBJ = myDs.GetString(4);
				if( !myDs.IsDBNull(5) ) aSS.XCreateTime = myDs.GetDateTime(5);
				if( !myDs.IsDBNull(6) ) aSS.XTime = myDs.GetDateTime(6);
				if( !myDs.IsDBNull(7) ) aSS.XOwner = myDs.GetString(7);
				if( !myDs.IsDBNull(8) ) aSS.XReadPrvg = myDs.GetInt32(8);
				if( !myDs.IsDBNull(9) ) aSS.XWritePrvg = myDs.GetInt32(9);
				if( !myDs.IsDBNull(10) ) aSS.XCurrent = myDs.GetInt32(10);
				if( !myDs.IsDBNull(11) ) aSS.XStatus = myDs.GetInt32(11);
				if( !myDs.IsDBNull(12) ) aSS.PathEachSubSection = myDs.GetString(12);
				if( !myDs.IsDBNull(13) ) aSS.PathEachSubSectionName = myDs.GetString(13);
				if( !myDs.IsDBNull(14) ) aSS.PathEachSubSectionContent = myDs.GetString(14);
				if( !myDs.IsDBNull(15) ) aSS.PathEachSubSectionPictureFile = myDs.GetString(15);
				if( !myDs.IsDBNull(16) ) aSS.PathEachSubSectionVideoFile = myDs.GetString(16);
				if( maxLevel < 0 || cLevel + 1 < maxLevel ) {
					aSS.aAcuPathEachJin = new ACAcuPathEachJin();
					aSS.aAcuPathEachJin.GetDBbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
					aSS.aAcuPathEachLow = new ACAcuPathEachLow();
					aSS.aAcuPathEachLow.GetDBbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
					aSS.aAcuPathEachDif = new ACAcuPathEachDif();
					aSS.aAcuPathEachDif.GetDBbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
					aSS.aAcuPathEachJix = new ACAcuPathEachJix();
					aSS.aAcuPathEachJix.GetDBbyPar( connStr, aSS.IDX, cLevel + 1, maxLevel );
				}
				aList.Add( aSS );
				pSS = aSS;
			}
			myDs.Close();
			MyConn.Close();
			return 1;
		}
		/// <summary>
		/// Collects the keys of every current row with this source and exact name into aList as
		/// boxed integers, leaving this object unchanged. A null name is searched as an empty
		/// string, and the name is sent as a parameter.
		/// </summary>
		public void FindByPathEachSubSectionName(string connStr, string sValue, int iSource, ArrayList aList)
		{
			string	qry = "SELECT IDX from AcuPathEachSubSection where XCurrent = 1 AND XSource_IDX="+iSource.ToString()+" AND PathEachSubSectionName = @PathEachSubSectionName";

			SqlConnection	MyConn = new SqlConnection( connStr );
			SqlCommand	MyCmd  = new SqlCommand( qry, MyConn );
			MyCmd.Parameters.Add( new SqlParameter( "@PathEachSubSectionName", SqlDbType.NVarChar, 128 ) ).Value = sValue ?? "";

			MyConn.Open();

			SqlDataReader myDs = MyCmd.ExecuteReader();

			while (myDs.Read()) {
				if( !myDs.IsDBNull(0) ) aList.Add( myDs.GetInt32(0) );
			}
			myDs.Close();
			MyConn.Close();
		}
		/// <summary>
		/// Loads into this object the current rows that match source and name, narrowed to parent
		/// iParent when it is above 0, with unlimited child depth because maxLevel is -1. The name
		/// is placed in an N-prefixed literal with each single quote doubled, so a'b becomes
		/// N'a''b'.
		/// </summary>
		public void FindByPathEachSubSectionName(string connStr, string sValue, int iSource, int iParent)
		{			string		qry = "SELECT * from AcuPathEachSubSection where XCurrent = 1 AND XSource_IDX="+iSource.ToString() 
					+ (iParent > 0 ? string.Format( " AND XParent_IDX="+iParent.ToString() ) : "")
					 + " AND PathEachSubSectionName = N'"+(sValue ?? "").Replace( "'", "''" )+"'";
			GetDBbySql( connStr, qry, 0, -1 );
		}
		/// <summary>
		/// Follows next until it reaches a node without a successor and returns that node, so a
		/// single node returns itself.
		/// </summary>
		public ACAcuPathEachSubSection	GetLast()
		{
			ACAcuPathEachSubSection	bp = this;
			while( bp != null ) {
				if( bp.next == null ) return bp;
				bp = bp.next;
			}
			return null;
		}
		/// <summary>
		/// Deep-copies the chain starting at bp into this object plus new nodes linked after it,
		/// returning 0 for a null source and 1 otherwise. IDX is not copied: this node keeps its
		/// own key and added nodes start at 0. When bp is a single node, this node's own next is
		/// left as it was.
		/// </summary>
		public Int32 XCopy( ACAcuPathEachSubSection bp )
		{
			if( bp == null ) return 0;
			int i = 0;

			ACAcuPathEachSubSection	pSS = null;
			ACAcuPathEachSubSection	aSS = this;
			ACAcuPathEachSubSection	fSS = aSS;

			while( bp != null ) {
				// The first source node fills this object, and each later one gets a new node
				// linked after the previous copy, so a three-node source yields this node plus two
				// new ones.
				if( i != 0 ) {
					aSS = new ACAcuPathEachSubSection();
					pSS.next = aSS;
				}
				i++;

				aSS.XSource_IDX = bp.XSource_IDX;
				aSS.XParent_IDX = bp.XParent_IDX;
				aSS.XParent_TBL = bp.XParent_TBL;
				aSS.XParent_OBJ = bp.XParent_OBJ;
				aSS.XCreateTime = bp.XCreateTime;
				aSS.XTime = bp.XTime;
				aSS.XOwner = bp.XOwner;
				aSS.XReadPrvg = bp.XReadPrvg;
				aSS.XWritePrvg = bp.XWritePrvg;
				aSS.XCurrent = bp.XCurrent;
				aSS.XStatus = bp.XStatus;
				aSS.PathEachSubSection = bp.PathEachSubSection;
				aSS.PathEachSubSectionName = bp.PathEachSubSectionName;
				aSS.PathEachSubSectionContent = bp.PathEachSubSectionContent;
				aSS.PathEachSubSectionPictureFile = bp.PathEachSubSectionPictureFile;
				aSS.PathEachSubSectionVideoFile = bp.PathEachSubSectionVideoFile;

				// Child chains are rebuilt through the child classes' XCopy. A null child chain in
				// the source leaves the target's field as it was rather than clearing it.
				if( bp.aAcuPathEachJin != null ) {
					aSS.aAcuPathEachJin = new ACAcuPathEachJin();
					aSS.aAcuPathEachJin.XCopy( bp.aAcuPathEachJin );
				}
				if( bp.aAcuPathEachLow != null ) {
					aSS.aAcuPathEachLow = new ACAcuPathEachLow();
					aSS.aAcuPathEachLow.XCopy( bp.aAcuPathEachLow );
				}
				if( bp.aAcuPathEachDif != null ) {
					aSS.aAcuPathEachDif = new ACAcuPathEachDif();
					aSS.aAcuPathEachDif.XCopy( bp.aAcuPathEachDif );
				}
				if( bp.aAcuPathEachJix != null ) {
					aSS.aAcuPathEachJix = new ACAcuPathEachJix();
					aSS.aAcuPathEachJix.XCopy( bp.aAcuPathEachJix );
				}

				pSS = aSS;
				bp = bp.next;
			}
			return 1;
		}
		/// <summary>
		/// Produces indented plain text for this node, then its child chains two spaces deeper
		/// under a heading line each, then the rest of the chain at the same indent with a blank
		/// line between siblings. iopt above 0 adds the bookkeeping fields. A node with IDX 0 or
		/// less yields an empty string, and its children and following nodes are skipped with it.
		/// </summary>
		public string ToString( int nind, int iopt )
		{	string	sRet = "";
			if( IDX <= 0 ) return sRet;
			string	sSpace = "";
			// nind 4 gives a four-space prefix on every line of this node, and its children use 6.
			for( int i = 0; i < nind; i++ ) sSpace += " ";
			sRet += sSpace + "*IDX: " + IDX.ToString() + "\r\n";
			if( iopt > 0 ) {
				sRet += sSpace + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				sRet += sSpace + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				sRet += sSpace + "XParent_TBL: " + XParent_TBL + "\r\n";
				sRet += sSpace + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if( XCreateTime != null ) sRet += sSpace + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if( XTime != null ) sRet += sSpace + "XTime: " + XTime.ToString() + "\r\n";
				if( XOwner != null ) sRet += sSpace + "XOwner: " + XOwner + "\r\n";
				sRet += sSpace + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				sRet += sSpace + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				sRet += sSpace + "XCurrent: " + XCurrent.ToString() + "\r\n";
				sRet += sSpace + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			sRet += sSpace + "PathEachSubSection: " + PathEachSubSection + "\r\n";
			sRet += sSpace + "PathEachSubSectionName: " + PathEachSubSectionName + "\r\n";
			sRet += sSpace + "PathEachSubSectionContent: " + PathEachSubSectionContent + "\r\n";
			sRet += sSpace + "PathEachSubSectionPictureFile: " + PathEachSubSectionPictureFile + "\r\n";
			sRet += sSpace + "PathEachSubSectionVideoFile: " + PathEachSubSectionVideoFile + "\r\n";
			if( aAcuPathEachJin != null ) {
				sRet += sSpace + "AcuPathEachJin:\r\n";
				sRet += aAcuPathEachJin.ToString( nind + 2, iopt );
			}
			if( aAcuPathEachLow != null ) {
				sRet += sSpace + "AcuPathEachLow:\r\n";
				sRet += aAcuPathEachLow.ToString( nind + 2, iopt );
			}
			if( aAcuPathEachDif != null ) {
				sRet += sSpace + "AcuPathEachDif:\r\n";
				sRet += aAcuPathEachDif.ToString( nind + 2, iopt );
			}
			if( aAcuPathEachJix != null ) {
				sRet += sSpace + "AcuPathEachJix:\r\n";
				sRet += aAcuPathEachJix.ToString( nind + 2, iopt );
			}
			if( next != null ) sRet += "\r\n" + next.ToString( nind, iopt );
			return sRet;
		}
		/// <summary>
		/// Renders the node as HTML paragraphs indented by nind non-breaking spaces. The key
		/// appears as a link whose href is the class name, a colon and the key, and the five
		/// content fields are HTML-encoded. Children follow two steps deeper, then the rest of the
		/// chain. As in ToString, IDX 0 or less stops output for this node and everything after it.
		/// </summary>
		public string ToHTML( int nind ) {	
			string	sRet = "";
			if( IDX <= 0 ) return sRet;
			string	sSpace = "";
			for( int i = 0; i < nind; i++ ) sSpace += "&nbsp;";
			sRet += "<P class=\"MsoNormal\"><span>"+sSpace + "<b>*AcuPathEachSubSection: </b></span><a href=\"ACAcuPathEachSubSection:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			sRet += "<P class=\"MsoNormal\"><span>"+sSpace + "&nbsp;&nbsp;<b>PathEachSubSection: </b>" + System.Net.WebUtility.HtmlEncode(PathEachSubSection);
			sRet +=  "</span></P>";
			sRet += "<P class=\"MsoNormal\"><span>"+sSpace + "&nbsp;&nbsp;<b>PathEachSubSectionName: </b>" + System.Net.WebUtility.HtmlEncode(PathEachSubSectionName);
			sRet +=  "</span></P>";
			sRet += "<P class=\"MsoNormal\"><span>"+sSpace + "&nbsp;&nbsp;<b>PathEachSubSectionContent: </b>" + System.Net.WebUtility.HtmlEncode(PathEachSubSectionContent);
			sRet +=  "</span></P>";
			sRet += "<P class=\"MsoNormal\"><span>"+sSpace + "&nbsp;&nbsp;<b>PathEachSubSectionPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(PathEachSubSectionPictureFile);
			sRet +=  "</span></P>";
			sRet += "<P class=\"MsoNormal\"><span>"+sSpace + "&nbsp;&nbsp;<b>PathEachSubSectionVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(PathEachSubSectionVideoFile);
			sRet +=  "</span></P>";
			if( aAcuPathEachJin != null ) {
				sRet += aAcuPathEachJin.ToHTML( nind + 2 );
			}
			if( aAcuPathEachLow != null ) {
				sRet += aAcuPathEachLow.ToHTML( nind + 2 );
			}
			if( aAcuPathEachDif != null ) {
				sRet += aAcuPathEachDif.ToHTML( nind + 2 );
			}
			if( aAcuPathEachJix != null ) {
				sRet += aAcuPathEachJix.ToHTML( nind + 2 );
			}
			if( next != null ) sRet += next.ToHTML( nind );
			return sRet;
		}
		/// <summary>
		/// Plain-text form whose heading line carries the key in a marker such as
		/// &lt;&lt;12@ACAcuPathEachSubSection:12&gt;&gt; for key 12, followed by the five content
		/// fields two spaces in. Children indent by two more, and the rest of the chain follows at
		/// the same level, stopping at a node with IDX 0 or less.
		/// </summary>
		public string ToTagString( int nind ) {	
			string	sRet = "";
			if( IDX <= 0 ) return sRet;
			string	sSpace = "";
			for( int i = 0; i < nind; i++ ) sSpace += " ";
			sRet += sSpace + "*AcuPathEachSubSection:<<" + IDX.ToString() + "@ACAcuPathEachSubSection:" + IDX.ToString() + ">>\r\n";
			sRet += sSpace + "  PathEachSubSection: " + PathEachSubSection;
			sRet += "\r\n";
			sRet += sSpace + "  PathEachSubSectionName: " + PathEachSubSectionName;
			sRet += "\r\n";
			sRet += sSpace + "  PathEachSubSectionContent: " + PathEachSubSectionContent;
			sRet += "\r\n";
			sRet += sSpace + "  PathEachSubSectionPictureFile: " + PathEachSubSectionPictureFile;
			sRet += "\r\n";
			sRet += sSpace + "  PathEachSubSectionVideoFile: " + PathEachSubSectionVideoFile;
			sRet += "\r\n";
			if( aAcuPathEachJin != null ) {
				sRet += aAcuPathEachJin.ToTagString( nind + 2 );
			}
			if( aAcuPathEachLow != null ) {
				sRet += aAcuPathEachLow.ToTagString( nind + 2 );
			}
			if( aAcuPathEachDif != null ) {
				sRet += aAcuPathEachDif.ToTagString( nind + 2 );
			}
			if( aAcuPathEachJix != null ) {
				sRet += aAcuPathEachJix.ToTagString( nind + 2 );
			}
			if( next != null ) sRet += next.ToTagString( nind );
			return sRet;
		}
	}
}
