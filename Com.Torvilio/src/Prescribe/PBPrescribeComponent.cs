/*
 * Maps rows of the PrescribeComponent table to a singly linked chain of PBPrescribeComponent
 * nodes, joined through the next field. It can write that chain back through stored procedures and
 * render it as XML, plain text, HTML or tagged text. Load methods run a SQL query and fill this
 * instance from the first row, then append a new node for each later row. Save and delete methods
 * walk the chain from this instance and open one connection per node. Column positions in the
 * readers must follow the field declaration order, because every reader maps values by ordinal
 * rather than by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Prescribe
{
	/// <summary>
	/// Serializable, so the whole chain reachable through next, and any loaded aParent, is
	/// serialized together with the node.
	/// </summary>
	[Serializable]
	public class PBPrescribeComponent
	{
		/// <summary>
		/// Record key. It is set from the stored procedure return value on save, and read from
		/// column 0 on load. A value of 0 or less means the node has not been saved yet: EditDB
		/// then adds instead of editing, and the text renderers stop at that node.
		/// </summary>
		public int IDX; // PrescribeComponent,1,0,1

		public int XSource_IDX; //    int,1,0,2,PrescribeComponent,选择者*
		public int XParent_IDX; //    int,1,0,3,PrescribeComponent,0
		public string XParent_TBL; //    nvarchar,64,0,4,PrescribeComponent,PrescribePrescrip
		public string XParent_OBJ; //    nvarchar,64,0,5,PrescribeComponent,PBPrescribePrescrip
		public DateTime? XCreateTime; //    datetime,0,0,6,PrescribeComponent,创建时间*
		public DateTime? XTime; //    datetime,0,0,7,PrescribeComponent,修改时间*
		public string XOwner; //    nvarchar,64,0,8,PrescribeComponent,数据所有者
		public int XReadPrvg; //    int,1,0,9,PrescribeComponent,读权限
		public int XWritePrvg; //    int,1,0,10,PrescribeComponent,写权限
		public int XCurrent; //    int,1,0,11,PrescribeComponent,0
		public int XStatus; //    int,1,0,12,PrescribeComponent,0
		public string CoOld; //    nvarchar,128,0,13,PrescribeComponent,0
		public string CoName; //    nvarchar,128,0,14,PrescribeComponent,0
		public string CoMake; //    nvarchar,128,0,15,PrescribeComponent,0
		public string CoUsage; //    nvarchar,128,0,16,PrescribeComponent,0
		public string CoServe; //    nvarchar,128,0,17,PrescribeComponent,0
		public string CoOthers; //    nvarchar,128,0,18,PrescribeComponent,0
		public string CoOldAmount; //    nvarchar,128,0,19,PrescribeComponent,0
		public string CoNewAmount; //    nvarchar,128,0,20,PrescribeComponent,0
		/// <summary>
		/// Link to the following node in the chain. Null marks the end of the chain, and nearly
		/// every method walks from this instance along it.
		/// </summary>
		public PBPrescribeComponent next;

		/// <summary>
		/// Filled only by GetParentData. It stays null until that method is called with a positive
		/// XParent_IDX.
		/// </summary>
		public PBPrescribePrescrip aParent = null;

		/// <summary>
		/// Walks the whole chain. For each node, the six text fields Old, Name, Make, Usage, Serve
		/// and Others are passed by ref first to Helper.RemoveLink and then to Helper.SetLink with
		/// aList. The two amount fields are never passed, and the order of the two calls is kept
		/// for every field.
		/// </summary>
		public void ResetLink( List<SubjectXX> aList )
		{
			for ( var aObj = this; aObj != null; aObj = aObj.next )
			{
				Helper.RemoveLink( ref aObj.CoOld );
				Helper.SetLink( ref aObj.CoOld, aList );
				Helper.RemoveLink( ref aObj.CoName );
				Helper.SetLink( ref aObj.CoName, aList );
				Helper.RemoveLink( ref aObj.CoMake );
				Helper.SetLink( ref aObj.CoMake, aList );
				Helper.RemoveLink( ref aObj.CoUsage );
				Helper.SetLink( ref aObj.CoUsage, aList );
				Helper.RemoveLink( ref aObj.CoServe );
				Helper.SetLink( ref aObj.CoServe, aList );
				Helper.RemoveLink( ref aObj.CoOthers );
				Helper.SetLink( ref aObj.CoOthers, aList );
			}
		}

		/// <summary>
		/// Stamps a new node with the current time for both timestamps, and takes owner, read and
		/// write privileges and the current flag from MDGVar. Status is set to Actived, so a node
		/// built here and saved without changes carries those defaults.
		/// </summary>
		public PBPrescribeComponent()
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
		/// Applies the same stamping as the constructor, so an existing instance can be reset
		/// before it is reused or saved again. The Co fields, IDX and next are left untouched.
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
		/// Only when XParent_IDX is positive, creates a fresh PBPrescribePrescrip and loads it by
		/// that key, passing the level arguments through unchanged. With 0 or a negative value,
		/// aParent keeps whatever it held before.
		/// </summary>
		public void GetParentData( string connStr, int cLevel, int maxLevel )
		{
			if ( this.XParent_IDX > 0 )
			{
				this.aParent = new PBPrescribePrescrip();
				this.aParent.GetDB( connStr, this.XParent_IDX, cLevel, maxLevel );
			}
		}

		/// <summary>
		/// Returns an empty string for a missing parent key. Otherwise it defers to a throwaway
		/// PBPrescribePrescrip's GetDisplayStr, so nothing is stored in aParent.
		/// </summary>
		public string GetParentStr( string connStr )
		{
			if ( this.XParent_IDX <= 0 ) return "";
			var aNode = new PBPrescribePrescrip();
			return aNode.GetDisplayStr( connStr, this.XParent_IDX );
		}

		/// <summary>
		/// Builds one PBPrescribeComponent element per node, holding a self-closing top element
		/// whose attributes are the field values. With iOne 0 it recurses along next and passes an
		/// empty tag, so an sTag wrapper appears once around the whole chain and not around each
		/// node. Header attributes are emitted only when iHead is above 0.
		/// </summary>
		public string ToXML( int iOne, string sTag, int iHead )
		{
			string sText;
			sText = "";
			if ( (sTag != "") && (sTag != null) )
			{
				sText += "<" + sTag + "> ";
			}

			sText = sText + "<PBPrescribeComponent> ";
			sText += "<PBPrescribeComponenttop ";

			// IDX is always written, even when iHead is 0, so a reader of the XML can still match
			// nodes to records.
			sText += "IDX='" + this.IDX.ToString() + "' ";
			if( iHead > 0 )
			{
				sText += "XSource_IDX='" + this.XSource_IDX.ToString() + "' ";
				sText += "XParent_IDX='" + this.XParent_IDX.ToString() + "' ";
				sText += "XParent_TBL='" + this.XParent_TBL + "' ";
				sText += "XParent_OBJ='" + this.XParent_OBJ + "' ";
				// Null timestamps and a null owner are left out rather than written as empty
				// attributes. The integer header fields have no null case and are always present.
				if( this.XCreateTime != null )
					sText += "XCreateTime='" + this.XCreateTime + "' ";
				if( this.XTime != null )
					sText += "XTime='" + this.XTime + "' ";
				if (this.XOwner != null)
					sText += "XOwner='" + this.XOwner + "' ";
				sText += "XReadPrvg='" + this.XReadPrvg.ToString() + "' ";
				sText += "XWritePrvg='" + this.XWritePrvg.ToString() + "' ";
				sText += "XCurrent='" + this.XCurrent.ToString() + "' ";
				sText += "XStatus='" + this.XStatus.ToString() + "' ";
			}

			// Each Co field goes through SecurityElement.Escape, which turns quotes, apostrophes,
			// ampersands and angle brackets into entities, so a value cannot break out of its
			// single-quoted attribute. Null fields produce no attribute at all.
			if (this.CoOld != null)
				sText += "Old='" + System.Security.SecurityElement.Escape(this.CoOld) + "' ";
			if (this.CoName != null)
				sText += "Name='" + System.Security.SecurityElement.Escape(this.CoName) + "' ";
			if (this.CoMake != null)
				sText += "Make='" + System.Security.SecurityElement.Escape(this.CoMake) + "' ";
			if (this.CoUsage != null)
				sText += "Usage='" + System.Security.SecurityElement.Escape(this.CoUsage) + "' ";
			if (this.CoServe != null)
				sText += "Serve='" + System.Security.SecurityElement.Escape(this.CoServe) + "' ";
			if (this.CoOthers != null)
				sText += "Others='" + System.Security.SecurityElement.Escape(this.CoOthers) + "' ";
			if (this.CoOldAmount != null)
				sText += "OldAmount='" + System.Security.SecurityElement.Escape(this.CoOldAmount) + "' ";
			if (this.CoNewAmount != null)
				sText += "NewAmount='" + System.Security.SecurityElement.Escape(this.CoNewAmount) + "' ";
			sText = sText + "/>";
			sText = sText + "</PBPrescribeComponent> ";
			// A node is separated from the next node's XML by one space. For a chain of three
			// nodes with iOne 0, three PBPrescribeComponent elements are emitted in chain order.
			if ((iOne == 0) && (this.next != null))
				sText = sText + " " + this.next.ToXML(iOne, "", iHead);

			if ((sTag != "") && (sTag != null))
			{
				sText = sText + "</" + sTag + "> ";
			}

			return sText;
		}

		/// <summary>
		/// Inserts every node in the chain through PrescribeComponentAdd, one connection each, and
		/// stores each returned key in that node's IDX. The result is the first positive key
		/// returned. For example, if the procedure returns 0, then 15, then 16, the result is 15.
		/// </summary>
		public int  AddDB( string connStr, bool fChild, bool fCheckName )
		{
			int iRet;
			int nID = 0;
			var sPro = "";
			for (var aObj = this; aObj != null; aObj = aObj.next)
			{
				// Gives every node the head node's parent key, so the whole chain is saved under
				// one parent whatever the later nodes held.
				aObj.XParent_IDX = XParent_IDX;
				var aConn = new SqlConnection( connStr );
				var myCommand = new SqlCommand( "PrescribeComponentAdd",aConn );
				myCommand.CommandType = CommandType.StoredProcedure;
				var RetValue = new SqlParameter( "RETURN_VALUE",SqlDbType.Int,4 );
				RetValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add( RetValue );
				// An empty or null parent table or object name is replaced by the default parent
				// type before the parameters are built. Because of this, the DBNull branches below
				// for these two fields are never reached.
				if( aObj.XParent_TBL == "" || aObj.XParent_TBL == null )
					aObj.XParent_TBL = "PrescribePrescrip";
				if( aObj.XParent_OBJ == "" || aObj.XParent_OBJ == null )
					aObj.XParent_OBJ = "PBPrescribePrescrip";
				var paraXSource_IDX = new SqlParameter( "@XSource_IDX",SqlDbType.Int,4 );
				paraXSource_IDX.Value = aObj.XSource_IDX;
				myCommand.Parameters.Add( paraXSource_IDX );
				var paraXParent_IDX = new SqlParameter( "@XParent_IDX",SqlDbType.Int,4 );
				paraXParent_IDX.Value = aObj.XParent_IDX;
				myCommand.Parameters.Add( paraXParent_IDX );
				var paraXParent_TBL = new SqlParameter( "@XParent_TBL",SqlDbType.NVarChar,64 );
				if( aObj.XParent_TBL == null )
					paraXParent_TBL.Value = DBNull.Value;
				else
					paraXParent_TBL.Value = aObj.XParent_TBL;
				myCommand.Parameters.Add( paraXParent_TBL );
				var paraXParent_OBJ = new SqlParameter( "@XParent_OBJ",SqlDbType.NVarChar,64 );
				if( aObj.XParent_OBJ == null )
					paraXParent_OBJ.Value = DBNull.Value;
				else
					paraXParent_OBJ.Value = aObj.XParent_OBJ;
				myCommand.Parameters.Add( paraXParent_OBJ );
				// Nullable timestamps and strings are sent as DBNull when null. The stored
				// procedure therefore receives SQL NULL, not an empty string or a default date.
				var paraXCreateTime = new SqlParameter( "@XCreateTime",SqlDbType.DateTime,8 );
				if( aObj.XCreateTime == null )
					paraXCreateTime.Value = DBNull.Value;
				else
					paraXCreateTime.Value = aObj.XCreateTime;
				myCommand.Parameters.Add( paraXCreateTime );
				var paraXTime = new SqlParameter( "@XTime",SqlDbType.DateTime,8 );
				if( aObj.XTime == null )
					paraXTime.Value = DBNull.Value;
				else
					paraXTime.Value = aObj.XTime;
				myCommand.Parameters.Add( paraXTime );
				var paraXOwner = new SqlParameter( "@XOwner",SqlDbType.NVarChar,64 );
				if( aObj.XOwner == null )
					paraXOwner.Value = DBNull.Value;
				else
					paraXOwner.Value = aObj.XOwner;
				myCommand.Parameters.Add( paraXOwner );
				var paraXReadPrvg = new SqlParameter( "@XReadPrvg",SqlDbType.Int,4 );
				paraXReadPrvg.Value = aObj.XReadPrvg;
				myCommand.Parameters.Add( paraXReadPrvg );
				var paraXWritePrvg = new SqlParameter( "@XWritePrvg",SqlDbType.Int,4 );
				paraXWritePrvg.Value = aObj.XWritePrvg;
				myCommand.Parameters.Add( paraXWritePrvg );
				var paraXCurrent = new SqlParameter( "@XCurrent",SqlDbType.Int,4 );
				paraXCurrent.Value = aObj.XCurrent;
				myCommand.Parameters.Add( paraXCurrent );
				var paraXStatus = new SqlParameter( "@XStatus",SqlDbType.Int,4 );
				paraXStatus.Value = aObj.XStatus;
				myCommand.Parameters.Add( paraXStatus );
				var paraOld = new SqlParameter( "@Old",SqlDbType.NVarChar,128 );
				if( aObj.CoOld == null )
					paraOld.Value = DBNull.Value;
				else
					paraOld.Value = aObj.CoOld;
				myCommand.Parameters.Add( paraOld );
				var paraName = new SqlParameter( "@Name",SqlDbType.NVarChar,128 );
				if( aObj.CoName == null )
					paraName.Value = DBNull.Value;
				else
					paraName.Value = aObj.CoName;
				myCommand.Parameters.Add( paraName );
				var paraMake = new SqlParameter( "@Make",SqlDbType.NVarChar,128 );
				if( aObj.CoMake == null )
					paraMake.Value = DBNull.Value;
				else
					paraMake.Value = aObj.CoMake;
				myCommand.Parameters.Add( paraMake );
				var paraUsage = new SqlParameter( "@Usage",SqlDbType.NVarChar,128 );
				if( aObj.CoUsage == null )
					paraUsage.Value = DBNull.Value;
				else
					paraUsage.Value = aObj.CoUsage;
				myCommand.Parameters.Add( paraUsage );
				var paraServe = new SqlParameter( "@Serve",SqlDbType.NVarChar,128 );
				if( aObj.CoServe == null )
					paraServe.Value = DBNull.Value;
				else
					paraServe.Value = aObj.CoServe;
				myCommand.Parameters.Add( paraServe );
				var paraOthers = new SqlParameter( "@Others",SqlDbType.NVarChar,128 );
				if( aObj.CoOthers == null )
					paraOthers.Value = DBNull.Value;
				else
					paraOthers.Value = aObj.CoOthers;
				myCommand.Parameters.Add( paraOthers );
				var paraOldAmount = new SqlParameter( "@OldAmount",SqlDbType.NVarChar,128 );
				if( aObj.CoOldAmount == null )
					paraOldAmount.Value = DBNull.Value;
				else
					paraOldAmount.Value = aObj.CoOldAmount;
				myCommand.Parameters.Add( paraOldAmount );
				var paraNewAmount = new SqlParameter( "@NewAmount",SqlDbType.NVarChar,128 );
				if( aObj.CoNewAmount == null )
					paraNewAmount.Value = DBNull.Value;
				else
					paraNewAmount.Value = aObj.CoNewAmount;
				myCommand.Parameters.Add( paraNewAmount );
				aConn.Open();
				myCommand.ExecuteNonQuery();
				aConn.Close();
				// The return value is cast straight to int after the call. This relies on the
				// procedure returning the new key through RETURN.
				iRet = (int)RetValue.Value;
				aObj.IDX = iRet;
				if( nID <= 0 ) nID = iRet;
			}

			return nID;
		}

		/// <summary>
		/// Asks PrescribeComponentCopy to copy record iIDX with the given current and status
		/// values, and returns the procedure's return value. A key of 0 or less returns 0 without
		/// touching the database.
		/// </summary>
		public  int  CopyDB( string connStr, int iIDX, int iCurrent, int iStatus )
		{
			int iRet;
			if( iIDX <= 0 ) return 0;
			var aConn = new SqlConnection( connStr );
			var myCommand = new SqlCommand( "PrescribeComponentCopy",aConn );
			myCommand.CommandType = CommandType.StoredProcedure;
			var RetValue = new SqlParameter( "RETURN_VALUE",SqlDbType.Int,4 );
			RetValue.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add( RetValue );
			var paraID = new SqlParameter( "@IDX",SqlDbType.Int,4 );
			paraID.Value = iIDX;
			myCommand.Parameters.Add( paraID );
			var paraCurrent = new SqlParameter( "@XCurrent",SqlDbType.Int,4 );
			paraCurrent.Value = iCurrent;
			myCommand.Parameters.Add( paraCurrent );
			var paraStatus = new SqlParameter( "@XStatus",SqlDbType.Int,4 );
			paraStatus.Value = iStatus;
			myCommand.Parameters.Add( paraStatus );
			aConn.Open();
			myCommand.ExecuteNonQuery();
			iRet = (int) RetValue.Value;
			aConn.Close();
			return iRet;
		}

		/// <summary>
		/// Looks up the key of a current record under parent iParent whose Name and Old both match.
		/// Null arguments become empty strings, so they match only stored empty strings and never a
		/// NULL column. ExecuteScalar takes the first row when several match, and no match returns
		/// 0.
		/// </summary>
		public int FindByName( string connStr, string sName, string sOld, int iParent )
		{
			var sQuery = "SELECT IDX from [PrescribeComponent] where XCurrent = 1 AND XParent_IDX=@XParent_IDX AND Name = @Name AND Old = @Old";
			var aConn = new SqlConnection( connStr );
			var myCommand = new SqlCommand( sQuery,aConn );
			var paraParent = new SqlParameter( "@XParent_IDX",SqlDbType.Int,4 );
			paraParent.Value = iParent;
			myCommand.Parameters.Add( paraParent );
			var paraName = new SqlParameter( "@Name",SqlDbType.NVarChar,128 );
			paraName.Value = sName ?? "";
			myCommand.Parameters.Add( paraName );
			var paraOld = new SqlParameter( "@Old",SqlDbType.NVarChar,128 );
			paraOld.Value = sOld ?? "";
			myCommand.Parameters.Add( paraOld );
			aConn.Open();
			var oRet = myCommand.ExecuteScalar();
			aConn.Close();
			if( oRet == null || oRet is DBNull ) return 0;
			return (int) oRet;
		}

		/// <summary>
		/// Saves the chain node by node. Each node is edited through PrescribeComponentEdit when
		/// its IDX is positive, otherwise added through PrescribeComponentAdd. As in AddDB, every
		/// node gets the head's parent key, each returned key is written back to IDX, and the first
		/// positive key is returned.
		/// </summary>
		public int EditDB( string connStr, bool fChild, bool fCheckName )
		{
			var obj = this;
			int iRet;
			int nID = 0;
			var sPro = "";
			var nParID = XParent_IDX;
			for( ; obj!= null; obj = obj.next )
			{
				obj.XParent_IDX = nParID;
				// With fCheckName set, IDX is overwritten by the lookup on Name, Old and parent. A
				// node whose pair is already stored becomes an edit of that record, while a node
				// with no match gets IDX 0 and is added. A key that was loaded earlier is
				// discarded in favour of the lookup result.
				if( fCheckName )
					obj.IDX = FindByName( connStr, obj.CoName, obj.CoOld, obj.XParent_IDX );
				var aConn = new System.Data.SqlClient.SqlConnection( connStr );           //子代表的SQL Server链接对象
				var bConn = new System.Data.SqlClient.SqlConnection( connStr );           //父代表的SQL Server链接对象
				sPro = "PrescribeComponentAdd";
				if( obj.IDX > 0 ) sPro = "PrescribeComponentEdit";
				var myCommand = new System.Data.SqlClient.SqlCommand( sPro,bConn );
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;
				var RetValue = new System.Data.SqlClient.SqlParameter( "RETURN_VALUE",System.Data.SqlDbType.Int,4 );
				RetValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add( RetValue );
				if( obj.XParent_TBL == "" || obj.XParent_TBL == null )
					obj.XParent_TBL = "PrescribePrescrip";
				if( obj.XParent_OBJ == "" || obj.XParent_OBJ == null )
					obj.XParent_OBJ = "PBPrescribePrescrip";
				var paraXSource_IDX = new SqlParameter( "@XSource_IDX",SqlDbType.Int,4 );
				paraXSource_IDX.Value = obj.XSource_IDX;
				myCommand.Parameters.Add( paraXSource_IDX );
				var paraXParent_IDX = new SqlParameter( "@XParent_IDX",SqlDbType.Int,4 );
				paraXParent_IDX.Value = obj.XParent_IDX;
				myCommand.Parameters.Add( paraXParent_IDX );
				var paraXParent_TBL = new SqlParameter( "@XParent_TBL",SqlDbType.NVarChar,64 );
				if( obj.XParent_TBL == null )
					paraXParent_TBL.Value = DBNull.Value;
				else
					paraXParent_TBL.Value = obj.XParent_TBL;
				myCommand.Parameters.Add( paraXParent_TBL );
				var paraXParent_OBJ = new SqlParameter( "@XParent_OBJ",SqlDbType.NVarChar,64 );
				if( obj.XParent_OBJ == null )
					paraXParent_OBJ.Value = DBNull.Value;
				else
					paraXParent_OBJ.Value = obj.XParent_OBJ;
				myCommand.Parameters.Add( paraXParent_OBJ );
				var paraXCreateTime = new SqlParameter( "@XCreateTime",SqlDbType.DateTime,8 );
				if( obj.XCreateTime == null )
					paraXCreateTime.Value = DBNull.Value;
				else
					paraXCreateTime.Value = obj.XCreateTime;
				myCommand.Parameters.Add( paraXCreateTime );
				var paraXTime = new SqlParameter( "@XTime",SqlDbType.DateTime,8 );
				if( obj.XTime == null )
					paraXTime.Value = DBNull.Value;
				else
					paraXTime.Value = obj.XTime;
				myCommand.Parameters.Add( paraXTime );
				var paraXOwner = new SqlParameter( "@XOwner",SqlDbType.NVarChar,64 );
				if( obj.XOwner == null )
					paraXOwner.Value = DBNull.Value;
				else
					paraXOwner.Value = obj.XOwner;
				myCommand.Parameters.Add( paraXOwner );
				var paraXReadPrvg = new SqlParameter( "@XReadPrvg",SqlDbType.Int,4 );
				paraXReadPrvg.Value = obj.XReadPrvg;
				myCommand.Parameters.Add( paraXReadPrvg );
				var paraXWritePrvg = new SqlParameter( "@XWritePrvg",SqlDbType.Int,4 );
				paraXWritePrvg.Value = obj.XWritePrvg;
				myCommand.Parameters.Add( paraXWritePrvg );
				var paraXCurrent = new SqlParameter( "@XCurrent",SqlDbType.Int,4 );
				paraXCurrent.Value = obj.XCurrent;
				myCommand.Parameters.Add( paraXCurrent );
				var paraXStatus = new SqlParameter( "@XStatus",SqlDbType.Int,4 );
				paraXStatus.Value = obj.XStatus;
				myCommand.Parameters.Add( paraXStatus );
				var paraOld = new SqlParameter( "@Old",SqlDbType.NVarChar,128 );
				if( obj.CoOld == null )
					paraOld.Value = DBNull.Value;
				else
					paraOld.Value = obj.CoOld;
				myCommand.Parameters.Add( paraOld );
				var paraName = new SqlParameter( "@Name",SqlDbType.NVarChar,128 );
				if( obj.CoName == null )
					paraName.Value = DBNull.Value;
				else
					paraName.Value = obj.CoName;
				myCommand.Parameters.Add( paraName );
				var paraMake = new SqlParameter( "@Make",SqlDbType.NVarChar,128 );
				if( obj.CoMake == null )
					paraMake.Value = DBNull.Value;
				else
					paraMake.Value = obj.CoMake;
				myCommand.Parameters.Add( paraMake );
				var paraUsage = new SqlParameter( "@Usage",SqlDbType.NVarChar,128 );
				if( obj.CoUsage == null )
					paraUsage.Value = DBNull.Value;
				else
					paraUsage.Value = obj.CoUsage;
				myCommand.Parameters.Add( paraUsage );
				var paraServe = new SqlParameter( "@Serve",SqlDbType.NVarChar,128 );
				if( obj.CoServe == null )
					paraServe.Value = DBNull.Value;
				else
					paraServe.Value = obj.CoServe;
				myCommand.Parameters.Add( paraServe );
				var paraOthers = new SqlParameter( "@Others",SqlDbType.NVarChar,128 );
				if( obj.CoOthers == null )
					paraOthers.Value = DBNull.Value;
				else
					paraOthers.Value = obj.CoOthers;
				myCommand.Parameters.Add( paraOthers );
				var paraOldAmount = new SqlParameter( "@OldAmount",SqlDbType.NVarChar,128 );
				if( obj.CoOldAmount == null )
					paraOldAmount.Value = DBNull.Value;
				else
					paraOldAmount.Value = obj.CoOldAmount;
				myCommand.Parameters.Add( paraOldAmount );
				var paraNewAmount = new SqlParameter( "@NewAmount",SqlDbType.NVarChar,128 );
				if( obj.CoNewAmount == null )
					paraNewAmount.Value = DBNull.Value;
				else
					paraNewAmount.Value = obj.CoNewAmount;
				myCommand.Parameters.Add( paraNewAmount );
				// @IDX is only added for the edit procedure. The add procedure receives exactly
				// the same parameter list without it.
				if( obj.IDX > 0 )
				{
					var paraID = new SqlParameter( "@IDX",SqlDbType.Int,4 );
					paraID.Value = obj.IDX;
					myCommand.Parameters.Add( paraID );
				}

				bConn.Open();
				myCommand.ExecuteNonQuery();
				bConn.Close();
				iRet = (int)RetValue.Value;
				if( nID <= 0 ) nID = iRet;
				obj.IDX = iRet;
			}

			// Logs a single line after the loop, showing the procedure chosen for the last node,
			// the head's name and the returned key.
			Console.WriteLine( "PBPrescribeComponent {0} {1}  => {2}",sPro,this.CoName,nID );

			return nID;
		}

		/// <summary>
		/// Calls PrescribeComponentDelete for each node in turn and returns 1 after the whole
		/// chain. At the first node with IDX 0 or less it returns 0 at once: earlier nodes are
		/// already deleted and later ones are left alone.
		/// </summary>
		public  int  DeleteDB( string connStr, bool fChild )
		{
			for( var obj = this; obj != null; obj = obj.next )
			{
				if( obj.IDX <= 0 ) return 0;
				var aConn = new SqlConnection( connStr );
				var myCommand = new SqlCommand( "PrescribeComponentDelete",aConn );
				myCommand.CommandType = CommandType.StoredProcedure;
				var RetValue = new SqlParameter( "RETURN_VALUE",SqlDbType.Int,4 );
				RetValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add( RetValue );
				var paraID = new SqlParameter( "@IDX",SqlDbType.Int,4 );
				paraID.Value = obj.IDX;
				myCommand.Parameters.Add( paraID );
				aConn.Open();
				myCommand.ExecuteNonQuery();
				aConn.Close();
			}

			return 1;
		}

		/// <summary>
		/// Builds a short label from the key, then appends " : Name" and " : NewAmount" for each
		/// non-null column. For key 42 with Name "A" and a null amount, the result is "42 : A".
		/// Only current records match, so a key that is not current yields just "42".
		/// </summary>
		public string GetDisplayStr( string connStr, int iID )
		{
			var sString = iID.ToString() ?? "";
			var sQuery = "SELECT Name,NewAmount FROM PrescribeComponent WHERE XCurrent=1 AND IDX=" + iID.ToString();
			var aConn = new SqlConnection( connStr );
			var myCommand = new SqlCommand( sQuery,aConn );
			aConn.Open();
			var myReader = myCommand.ExecuteReader();
			while( myReader.Read() )
			{
				if( (myReader.IsDBNull( 0 ) == false) )
					sString += " : " + myReader.GetString( 0 );
				if( (myReader.IsDBNull( 1 ) == false) )
					sString += " : " + myReader.GetString( 1 );
			}

			myReader.Close();
			aConn.Close();
			return sString;
		}

		/// <summary>
		/// Loads the record with key iID into this instance through GetDBbySql. The result is
		/// always 1, even when no row matched, in which case this instance keeps its previous
		/// values.
		/// </summary>
		public int GetDB( string connStr, int iID, int cLevel, int maxLevel )
		{
			var sQuery = "SELECT * FROM PrescribeComponent WHERE IDX=" + iID.ToString();
			GetDBbySql( connStr, sQuery, cLevel, maxLevel );
			return 1;
		}

		/// <summary>
		/// Loads the record iID together with every other record sharing its parent into one chain
		/// starting at this instance. The second branch excludes iID, so it does not appear twice.
		/// </summary>
		public int GetDBx( string connStr, int iID, int cLevel, int maxLevel )
		{
			var sQuery = "SELECT * FROM PrescribeComponent WHERE IDX=" + iID.ToString()
				+ " UNION ALL SELECT * FROM PrescribeComponent WHERE XPARENT_IDX IN "
				+ " (SELECT XPARENT_IDX FROM PrescribeComponent WHERE IDX=" + iID.ToString()
				+ ") AND IDX != " + iID.ToString();
			GetDBbySql( connStr, sQuery, cLevel, maxLevel );
			return 1;
		}

		/// <summary>
		/// Loads every current record under parent iPar as a chain starting at this instance.
		/// </summary>
		public int GetDBbyPar( string connStr, int iPar, int cLevel, int maxLevel )
		{
			var sQuery = "SELECT * from PrescribeComponent where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql( connStr, sQuery, cLevel, maxLevel );
			return 1;
		}

		/// <summary>
		/// Runs any query whose columns follow the full table layout. The first row fills this
		/// instance, and each later row gets a new node linked after the previous one. A null
		/// column leaves the field as it was, so this instance keeps its earlier value and a new
		/// node keeps its constructor defaults. With no rows nothing changes, and with one row the
		/// existing next link is kept.
		/// </summary>
		public int GetDBbySql( string connStr, string myQuery, int cLevel, int maxLevel )
		{
			PBPrescribeComponent aObj;
			PBPrescribeComponent pObj = null;
			var aConn = new SqlConnection( connStr );
			var myCommand = new SqlCommand( myQuery,aConn );
			aConn.Open();
			var aReader = myCommand.ExecuteReader();
			int nIndex = 0;
			while( aReader.Read() )
			{
				if( nIndex == 0 )
					aObj = this;
				else
					aObj = new PBPrescribeComponent();
				nIndex ++;
				// Links each new node behind the node filled just before it, so the chain follows
				// reader row order. On the second row this replaces whatever this.next held
				// before.
				if( pObj != null ) pObj.next = aObj;
				if( (aReader.IsDBNull( 0 ) == false) )
					aObj.IDX = aReader.GetInt32( 0 );
				if( (aReader.IsDBNull( 1 ) == false) )
					aObj.XSource_IDX = aReader.GetInt32( 1 );
				if( (aReader.IsDBNull( 2 ) == false) )
					aObj.XParent_IDX = aReader.GetInt32( 2 );
				if( (aReader.IsDBNull( 3 ) == false) )
					aObj.XParent_TBL = aReader.GetString( 3 );
				if( (aReader.IsDBNull( 4 ) == false) )
					aObj.XParent_OBJ = aReader.GetString( 4 );
				if( (aReader.IsDBNull( 5 ) == false) )
					aObj.XCreateTime = aReader.GetDateTime( 5 );
				if( (aReader.IsDBNull( 6 ) == false) )
					aObj.XTime = aReader.GetDateTime( 6 );
				if( (aReader.IsDBNull( 7 ) == false) )
					aObj.XOwner = aReader.GetString( 7 );
				if( (aReader.IsDBNull( 8 ) == false) )
					aObj.XReadPrvg = aReader.GetInt32( 8 );
				if( (aReader.IsDBNull( 9 ) == false) )
					aObj.XWritePrvg = aReader.GetInt32( 9 );
				if( (aReader.IsDBNull( 10 ) == false) )
					aObj.XCurrent = aReader.GetInt32( 10 );
				if( (aReader.IsDBNull( 11 ) == false) )
					aObj.XStatus = aReader.GetInt32( 11 );
				if( (aReader.IsDBNull( 12 ) == false) )
					aObj.CoOld = aReader.GetString( 12 );
				if( (aReader.IsDBNull( 13 ) == false) )
					aObj.CoName = aReader.GetString( 13 );
				if( (aReader.IsDBNull( 14 ) == false) )
					aObj.CoMake = aReader.GetString( 14 );
				if( (aReader.IsDBNull( 15 ) == false) )
					aObj.CoUsage = aReader.GetString( 15 );
				if( (aReader.IsDBNull( 16 ) == false) )
					aObj.CoServe = aReader.GetString( 16 );
				if( (aReader.IsDBNull( 17 ) == false) )
					aObj.CoOthers = aReader.GetString( 17 );
				if( (aReader.IsDBNull( 18 ) == false) )
					aObj.CoOldAmount = aReader.GetString( 18 );
				if( (aReader.IsDBNull( 19 ) == false) )
					aObj.CoNewAmount = aReader.GetString( 19 );
				pObj = aObj;
			}

			aReader.Close();
			aConn.Close();
			return 1;
		}

		/// <summary>
		/// Returns the twelve qualified header columns that the head queries select. Their order
		/// matches the ordinals 0 to 11 read in GetDBHeadbySql.
		/// </summary>
		public string GetDBHeadFields()
		{
			var myKeys = "PrescribeComponent.IDX,PrescribeComponent.XSource_IDX,PrescribeComponent.XParent_IDX," +
				"PrescribeComponent.XParent_TBL,PrescribeComponent.XParent_OBJ,PrescribeComponent.XCreateTime," +
				"PrescribeComponent.XTime,PrescribeComponent.XOwner,PrescribeComponent.XReadPrvg,PrescribeComponent.XWritePrvg,PrescribeComponent.XCurrent,PrescribeComponent.XStatus";
			return myKeys;
		}

		/// <summary>
		/// Loads only the header columns of record iID into this instance, leaving the Co fields as
		/// they were.
		/// </summary>
		public int GetDBHead( string connStr, int iID, int cLevel, int maxLevel )
		{
			var myKeys = "PrescribeComponent.IDX,PrescribeComponent.XSource_IDX,PrescribeComponent.XParent_IDX," +
				"PrescribeComponent.XParent_TBL,PrescribeComponent.XParent_OBJ,PrescribeComponent.XCreateTime," +
				"PrescribeComponent.XTime,PrescribeComponent.XOwner,PrescribeComponent.XReadPrvg,PrescribeComponent.XWritePrvg,PrescribeComponent.XCurrent,PrescribeComponent.XStatus";
			var sQuery = "SELECT " + myKeys + "" + " FROM PrescribeComponent WHERE IDX=" + iID.ToString();
			GetDBHeadbySql( connStr, sQuery, cLevel, maxLevel );
			return 1;
		}

		/// <summary>
		/// Loads the header columns of every current record under parent iPar as a chain starting
		/// at this instance.
		/// </summary>
		public int GetDBHeadbyPar( string connStr, int iPar, int cLevel, int maxLevel )
		{
			var myKeys = "PrescribeComponent.IDX,PrescribeComponent.XSource_IDX,PrescribeComponent.XParent_IDX," +
				"PrescribeComponent.XParent_TBL,PrescribeComponent.XParent_OBJ,PrescribeComponent.XCreateTime," +
				"PrescribeComponent.XTime,PrescribeComponent.XOwner,PrescribeComponent.XReadPrvg,PrescribeComponent.XWritePrvg,PrescribeComponent.XCurrent,PrescribeComponent.XStatus";
			var sQuery = "SELECT " + myKeys + "" + " from PrescribeComponent where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBHeadbySql( connStr, sQuery, cLevel, maxLevel );
			return 1;
		}

		/// <summary>
		/// sFilter is placed right after the table name and is followed by " AND ... XCurrent = 1".
		/// It must therefore supply its own WHERE condition, for example "WHERE XParent_IDX = 5".
		/// An empty or null filter becomes a plain WHERE on the current flag.
		/// </summary>
		public int GetDBHeadbyFilter( string connStr, string sFilter, int cLevel, int maxLevel )
		{
			var myKeys = "PrescribeComponent.IDX,PrescribeComponent.XSource_IDX,PrescribeComponent.XParent_IDX," +
				"PrescribeComponent.XParent_TBL,PrescribeComponent.XParent_OBJ,PrescribeComponent.XCreateTime," +
				"PrescribeComponent.XTime,PrescribeComponent.XOwner,PrescribeComponent.XReadPrvg,PrescribeComponent.XWritePrvg,PrescribeComponent.XCurrent,PrescribeComponent.XStatus";
			var sQuery = "SELECT " + myKeys + "" + " from PrescribeComponent ";
			if( sFilter != null && sFilter != "" )
				sQuery = sQuery + sFilter + " AND PrescribeComponent.XCurrent = 1";
			else
				sQuery += " WHERE PrescribeComponent.XCurrent = 1";
			GetDBHeadbySql( connStr, sQuery, cLevel, maxLevel );
			return 1;
		}

		/// <summary>
		/// Builds SELECT with optional DISTINCT and TOP nMax. nMax 0 or less means no limit, so
		/// nMax 10 gives "SELECT TOP 10 ...". The filter comes after "WHERE XCurrent = 1", so it
		/// has to begin with a connector such as AND.
		/// </summary>
		public int GetDBHeadbyFilterX( string connStr, string sFilter,
			bool IsDistinct, int nMax, int cLevel, int maxLevel )
		{
			var myKeys = "PrescribeComponent.IDX,PrescribeComponent.XSource_IDX,PrescribeComponent.XParent_IDX,PrescribeComponent.XParent_TBL,PrescribeComponent.XParent_OBJ,PrescribeComponent.XCreateTime,PrescribeComponent.XTime,PrescribeComponent.XOwner,PrescribeComponent.XReadPrvg,PrescribeComponent.XWritePrvg,PrescribeComponent.XCurrent,PrescribeComponent.XStatus";
			var sQuery = "SELECT ";
			if( IsDistinct ) sQuery += " DISTINCT";
			if( nMax > 0 ) sQuery = sQuery + " TOP " + nMax.ToString();
			sQuery = sQuery + " " + myKeys + "" + " from PrescribeComponent WHERE XCurrent = 1 ";
			if( sFilter != null && sFilter != "" )
				sQuery = sQuery + sFilter + " AND PrescribeComponent.XCurrent = 1";
			else
				sQuery += " AND PrescribeComponent.XCurrent = 1";
			GetDBHeadbySql( connStr, sQuery, cLevel, maxLevel );
			return 1;
		}

		/// <summary>
		/// Replaces every "$HEADFIELDS" in the caller's query with the header column list, then
		/// loads the result as a header-only chain. A query without the placeholder runs unchanged,
		/// and its first twelve columns must still follow the header order.
		/// </summary>
		public int GetDBHeadbySqlX( string connStr, string sQuery, int cLevel, int maxLevel )
		{
			var myKeys = "PrescribeComponent.IDX,PrescribeComponent.XSource_IDX,PrescribeComponent.XParent_IDX,PrescribeComponent.XParent_TBL,PrescribeComponent.XParent_OBJ,PrescribeComponent.XCreateTime,PrescribeComponent.XTime,PrescribeComponent.XOwner,PrescribeComponent.XReadPrvg,PrescribeComponent.XWritePrvg,PrescribeComponent.XCurrent,PrescribeComponent.XStatus";
			var myQuery = sQuery.Replace( "$HEADFIELDS",myKeys );
			GetDBHeadbySql( connStr, myQuery,cLevel, maxLevel );
			return 1;
		}

		/// <summary>
		/// Same row-to-chain mapping as GetDBbySql, but reads only ordinals 0 to 11, so the Co
		/// fields keep their previous or default values.
		/// </summary>
		public int GetDBHeadbySql( string connStr, string myQuery, int cLevel, int maxLevel )
		{
			PBPrescribeComponent aObj;
			PBPrescribeComponent pObj = null;
			var aConn = new SqlConnection( connStr );
			var myCommand = new SqlCommand( myQuery,aConn );
			aConn.Open();
			var aReader = myCommand.ExecuteReader();
			int nIndex = 0;
			while( aReader.Read() )
			{
				if( nIndex == 0 )
					aObj = this;
				else
					aObj = new PBPrescribeComponent();
				nIndex ++;
				if( pObj != null ) pObj.next = aObj;
				if( (aReader.IsDBNull( 0 ) == false) )
					aObj.IDX = aReader.GetInt32( 0 );
				if( (aReader.IsDBNull( 1 ) == false) )
					aObj.XSource_IDX = aReader.GetInt32( 1 );
				if( (aReader.IsDBNull( 2 ) == false) )
					aObj.XParent_IDX = aReader.GetInt32( 2 );
				if( (aReader.IsDBNull( 3 ) == false) )
					aObj.XParent_TBL = aReader.GetString( 3 );
				if( (aReader.IsDBNull( 4 ) == false) )
					aObj.XParent_OBJ = aReader.GetString( 4 );
				if( (aReader.IsDBNull( 5 ) == false) )
					aObj.XCreateTime = aReader.GetDateTime( 5 );
				if( (aReader.IsDBNull( 6 ) == false) )
					aObj.XTime = aReader.GetDateTime( 6 );
				if( (aReader.IsDBNull( 7 ) == false) )
					aObj.XOwner = aReader.GetString( 7 );
				if( (aReader.IsDBNull( 8 ) == false) )
					aObj.XReadPrvg = aReader.GetInt32( 8 );
				if( (aReader.IsDBNull( 9 ) == false) )
					aObj.XWritePrvg = aReader.GetInt32( 9 );
				if( (aReader.IsDBNull( 10 ) == false) )
					aObj.XCurrent = aReader.GetInt32( 10 );
				// Adds RecordStatusEnum.HeaderOnly to the stored status, so a loaded node can be
				// recognised as lacking its Co fields. That sum is what would be written back if
				// the node were saved unchanged.
				if( (aReader.IsDBNull( 11 ) == false) )
					aObj.XStatus = aReader.GetInt32( 11 ) + (int)RecordStatusEnum.HeaderOnly;
				pObj = aObj;
			}

			aReader.Close();
			aConn.Close();
			return 1;
		}

		/// <summary>
		/// Header-only load that also adds each filled node to aList in row order, starting with
		/// this instance. The nodes are linked through next as well, so the caller gets both a list
		/// and a chain of the same objects.
		/// </summary>
		public int GetDBHeadbySql( string connStr, string myQuery,
			ArrayList aList, int cLevel, int maxLevel )
		{
			PBPrescribeComponent aObj;
			PBPrescribeComponent pObj = null;
			var aConn = new SqlConnection( connStr );
			var myCommand = new SqlCommand( myQuery,aConn );
			aConn.Open();
			var aReader = myCommand.ExecuteReader();
			int nIndex = 0;
			while( aReader.Read() )
			{
				if( nIndex == 0 )
					aObj = this;
				else
					aObj = new PBPrescribeComponent();
				nIndex ++;
				if( pObj != null ) pObj.next = aObj;
				if( (aReader.IsDBNull( 0 ) == false) )
					aObj.IDX = aReader.GetInt32( 0 );
				if( (aReader.IsDBNull( 1 ) == false) )
					aObj.XSource_IDX = aReader.GetInt32( 1 );
				if( (aReader.IsDBNull( 2 ) == false) )
					aObj.XParent_IDX = aReader.GetInt32( 2 );
				if( (aReader.IsDBNull( 3 ) == false) )
					aObj.XParent_TBL = aReader.GetString( 3 );
				if( (aReader.IsDBNull( 4 ) == false) )
					aObj.XParent_OBJ = aReader.GetString( 4 );
				if( (aReader.IsDBNull( 5 ) == false) )
					aObj.XCreateTime = aReader.GetDateTime( 5 );
				if( (aReader.IsDBNull( 6 ) == false) )
					aObj.XTime = aReader.GetDateTime( 6 );
				if( (aReader.IsDBNull( 7 ) == false) )
					aObj.XOwner = aReader.GetString( 7 );
				if( (aReader.IsDBNull( 8 ) == false) )
					aObj.XReadPrvg = aReader.GetInt32( 8 );
				if( (aReader.IsDBNull( 9 ) == false) )
					aObj.XWritePrvg = aReader.GetInt32( 9 );
				if( (aReader.IsDBNull( 10 ) == false) )
					aObj.XCurrent = aReader.GetInt32( 10 );
				if( (aReader.IsDBNull( 11 ) == false) )
					aObj.XStatus = aReader.GetInt32( 11 ) + (int)RecordStatusEnum.HeaderOnly;
				aList.Add( aObj );
				pObj = aObj;
			}

			aReader.Close();
			aConn.Close();
			return 1;
		}

		/// <summary>
		/// Full-column load that also adds each filled node to aList in row order, starting with
		/// this instance. The list and the next chain share the same objects.
		/// </summary>
		public int GetDBbySql( string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel )
		{
			PBPrescribeComponent aObj;
			PBPrescribeComponent pObj = null;
			var aConn = new SqlConnection( connStr );
			var myCommand = new SqlCommand( myQuery,aConn );
			aConn.Open();
			var aReader = myCommand.ExecuteReader();
			int nIndex = 0;
			while( aReader.Read() )
			{
				if( nIndex == 0 )
					aObj = this;
				else
					aObj = new PBPrescribeComponent();
				nIndex ++;
				if( pObj != null ) pObj.next = aObj;
				if( (aReader.IsDBNull( 0 ) == false) )
					aObj.IDX = aReader.GetInt32( 0 );
				if( (aReader.IsDBNull( 1 ) == false) )
					aObj.XSource_IDX = aReader.GetInt32( 1 );
				if( (aReader.IsDBNull( 2 ) == false) )
					aObj.XParent_IDX = aReader.GetInt32( 2 );
				if( (aReader.IsDBNull( 3 ) == false) )
					aObj.XParent_TBL = aReader.GetString( 3 );
				if( (aReader.IsDBNull( 4 ) == false) )
					aObj.XParent_OBJ = aReader.GetString( 4 );
				if( (aReader.IsDBNull( 5 ) == false) )
					aObj.XCreateTime = aReader.GetDateTime( 5 );
				if( (aReader.IsDBNull( 6 ) == false) )
					aObj.XTime = aReader.GetDateTime( 6 );
				if( (aReader.IsDBNull( 7 ) == false) )
					aObj.XOwner = aReader.GetString( 7 );
				if( (aReader.IsDBNull( 8 ) == false) )
					aObj.XReadPrvg = aReader.GetInt32( 8 );
				if( (aReader.IsDBNull( 9 ) == false) )
					aObj.XWritePrvg = aReader.GetInt32( 9 );
				if( (aReader.IsDBNull( 10 ) == false) )
					aObj.XCurrent = aReader.GetInt32( 10 );
				if( (aReader.IsDBNull( 11 ) == false) )
					aObj.XStatus = aReader.GetInt32( 11 );
				if( (aReader.IsDBNull( 12 ) == false) )
					aObj.CoOld = aReader.GetString( 12 );
				if( (aReader.IsDBNull( 13 ) == false) )
					aObj.CoName = aReader.GetString( 13 );
				if( (aReader.IsDBNull( 14 ) == false) )
					aObj.CoMake = aReader.GetString( 14 );
				if( (aReader.IsDBNull( 15 ) == false) )
					aObj.CoUsage = aReader.GetString( 15 );
				if( (aReader.IsDBNull( 16 ) == false) )
					aObj.CoServe = aReader.GetString( 16 );
				if( (aReader.IsDBNull( 17 ) == false) )
					aObj.CoOthers = aReader.GetString( 17 );
				if( (aReader.IsDBNull( 18 ) == false) )
					aObj.CoOldAmount = aReader.GetString( 18 );
				if( (aReader.IsDBNull( 19 ) == false) )
					aObj.CoNewAmount = aReader.GetString( 19 );
				aList.Add( aObj );
				pObj = aObj;
			}

			aReader.Close();
			aConn.Close();
			return 1;
		}

		/// <summary>
		/// Follows next until it finds the node with no successor. For a single node, that node is
		/// this instance.
		/// </summary>
		public PBPrescribeComponent GetLast()
		{
			for( var aObj = this; aObj != null; aObj = aObj.next )
			{
				if( aObj.next == null ) return aObj;
			}

			return null;
		}

		/// <summary>
		/// Copies every field except IDX, next and aParent from each node of bp into this chain.
		/// The first source node fills this instance, and each later one fills a new node appended
		/// behind it. The copies keep IDX at its current value, which is 0 for new nodes, so saving
		/// them adds new records. The result is 0 for a null source and 1 otherwise.
		/// </summary>
		public int XCopy( PBPrescribeComponent bp )
		{
			if( bp == null ) return 0;
			int iRet = 0;
			PBPrescribeComponent pObj = null;
			PBPrescribeComponent aObj = this;
			var sObj = aObj;
			for( var nObj = bp; nObj != null; nObj = nObj.next )
			{
				if( iRet != 0 )
				{
					aObj = new PBPrescribeComponent();
					// Appending replaces the copy's next link from the second source node on. A
					// one-node source leaves this instance's existing next untouched.
					pObj.next = aObj;
				}

				iRet ++;
				aObj.XSource_IDX = nObj.XSource_IDX;
				aObj.XParent_IDX = nObj.XParent_IDX;
				aObj.XParent_TBL = nObj.XParent_TBL;
				aObj.XParent_OBJ = nObj.XParent_OBJ;
				aObj.XCreateTime = nObj.XCreateTime;
				aObj.XTime = nObj.XTime;
				aObj.XOwner = nObj.XOwner;
				aObj.XReadPrvg = nObj.XReadPrvg;
				aObj.XWritePrvg = nObj.XWritePrvg;
				aObj.XCurrent = nObj.XCurrent;
				aObj.XStatus = nObj.XStatus;
				aObj.CoOld = nObj.CoOld;
				aObj.CoName = nObj.CoName;
				aObj.CoMake = nObj.CoMake;
				aObj.CoUsage = nObj.CoUsage;
				aObj.CoServe = nObj.CoServe;
				aObj.CoOthers = nObj.CoOthers;
				aObj.CoOldAmount = nObj.CoOldAmount;
				aObj.CoNewAmount = nObj.CoNewAmount;
				pObj = aObj;
			}

			return 1;
		}

		/// <summary>
		/// Renders the node as "label: value" lines indented by nind spaces, then recurses along
		/// next with the same settings. Header fields are included only when iopt is above 0. A
		/// node with IDX 0 or less returns an empty string, which also drops every node after it.
		/// </summary>
		public string ToString( int nind, int iopt )
		{
			string nBlank, sStr = "";
			if( (this.IDX <= 0) ) return sStr;
			nBlank = "";
			// Builds the indent one space at a time. For example, nind 2 gives lines starting "
			// *IDX: ".
			for( var ij = 0; ij < nind; ij ++ )
				nBlank += " ";
			sStr += nBlank + "*IDX: " + this.IDX.ToString() + "\r\n";
			if( (iopt > 0) )
			{
				sStr += nBlank + "XSource_IDX: " + this.XSource_IDX.ToString() + "\r\n";
				sStr += nBlank + "XParent_IDX: " + this.XParent_IDX.ToString() + "\r\n";
				sStr += nBlank + "XParent_TBL: " + this.XParent_TBL + "\r\n";
				sStr += nBlank + "XParent_OBJ: " + this.XParent_OBJ + "\r\n";
				if( this.XCreateTime != null ) sStr += nBlank + "XCreateTime: " + this.XCreateTime + "\r\n";
				if( this.XTime != null ) sStr += nBlank + "XTime: " + this.XTime + "\r\n";
				if( this.XOwner != null ) sStr += nBlank + "XOwner: " + this.XOwner + "\r\n";
				sStr += nBlank + "XReadPrvg: " + this.XReadPrvg.ToString() + "\r\n";
				sStr += nBlank + "XWritePrvg: " + this.XWritePrvg.ToString() + "\r\n";
				sStr += nBlank + "XCurrent: " + this.XCurrent.ToString() + "\r\n";
				sStr += nBlank + "XStatus: " + this.XStatus.ToString() + "\r\n";
			}

			sStr += nBlank + "Old: " + this.CoOld + "\r\n";
			sStr += nBlank + "Name: " + this.CoName + "\r\n";
			sStr += nBlank + "Make: " + this.CoMake + "\r\n";
			sStr += nBlank + "Usage: " + this.CoUsage + "\r\n";
			sStr += nBlank + "Serve: " + this.CoServe + "\r\n";
			sStr += nBlank + "Others: " + this.CoOthers + "\r\n";
			sStr += nBlank + "OldAmount: " + this.CoOldAmount + "\r\n";
			sStr += nBlank + "NewAmount: " + this.CoNewAmount + "\r\n";
			// Places one blank line between consecutive nodes in the output.
			if( next != null ) sStr += "\r\n" + next.ToString( nind, iopt );
			return sStr;
		}

		/// <summary>
		/// Renders each node as paragraphs carrying the MsoNormal class, indented by nind
		/// non-breaking spaces, and recurses along next. The key is shown as a link with an href of
		/// the form "PBPrescribeComponent:" plus the key. An unsaved node ends the output, as in
		/// ToString.
		/// </summary>
		public string ToHTML( int nind )
		{
			string nBlank, sStr = "";
			if( (this.IDX <= 0) ) return sStr;
			nBlank = "";
			for( var ij = 0; ij < nind; ij ++ )
				nBlank += "&nbsp;";
			sStr += "<P class=\"MsoNormal\"><span>" + nBlank + "<b>*PrescribeComponent: </b></span><a href=\"PBPrescribeComponent:"
				+ this.IDX.ToString() + "\">" + this.IDX.ToString() + "</a></P>";
			// Each Co value passes through WebUtility.HtmlEncode, so angle brackets and ampersands
			// in stored text show as text instead of markup.
			sStr += "<P class=\"MsoNormal\"><span>" + nBlank + "&nbsp;&nbsp;<b>Old: </b>" + System.Net.WebUtility.HtmlEncode(this.CoOld) + "</span></P>";
			sStr += "<P class=\"MsoNormal\"><span>" + nBlank + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(this.CoName) + "</span></P>";
			sStr += "<P class=\"MsoNormal\"><span>" + nBlank + "&nbsp;&nbsp;<b>Make: </b>" + System.Net.WebUtility.HtmlEncode(this.CoMake) + "</span></P>";
			sStr += "<P class=\"MsoNormal\"><span>" + nBlank + "&nbsp;&nbsp;<b>Usage: </b>" + System.Net.WebUtility.HtmlEncode(this.CoUsage) + "</span></P>";
			sStr += "<P class=\"MsoNormal\"><span>" + nBlank + "&nbsp;&nbsp;<b>Serve: </b>" + System.Net.WebUtility.HtmlEncode(this.CoServe) + "</span></P>";
			sStr += "<P class=\"MsoNormal\"><span>" + nBlank + "&nbsp;&nbsp;<b>Others: </b>" + System.Net.WebUtility.HtmlEncode(this.CoOthers) + "</span></P>";
			sStr += "<P class=\"MsoNormal\"><span>" + nBlank + "&nbsp;&nbsp;<b>OldAmount: </b>" + System.Net.WebUtility.HtmlEncode(this.CoOldAmount) + "</span></P>";
			sStr += "<P class=\"MsoNormal\"><span>" + nBlank + "&nbsp;&nbsp;<b>NewAmount: </b>" + System.Net.WebUtility.HtmlEncode(this.CoNewAmount) + "</span></P>";
			if( next != null ) sStr += next.ToHTML( nind );
			return sStr;
		}

		/// <summary>
		/// Writes a header line of the form "&lt;&lt;IDX@PBPrescribeComponent:IDX&gt;&gt;" followed
		/// by the eight Co fields, each indented by two extra spaces, and then the rest of the
		/// chain. For IDX 7 the header reads
		/// "*PrescribeComponent:&lt;&lt;7@PBPrescribeComponent:7&gt;&gt;". Unlike ToString, no
		/// blank line separates the nodes.
		/// </summary>
		public string ToTagString( int nind )
		{
			string nBlank, sStr = "";
			if( (this.IDX <= 0) ) return sStr;
			nBlank = "";
			for( var ij = 0; ij < nind; ij ++ )
				nBlank += " ";
			sStr += nBlank + "*PrescribeComponent:<<" + this.IDX.ToString()
				+ "@PBPrescribeComponent:" + this.IDX.ToString() + ">>\r\n";
			sStr += nBlank + "  Old: " + this.CoOld + "\r\n";
			sStr += nBlank + "  Name: " + this.CoName + "\r\n";
			sStr += nBlank + "  Make: " + this.CoMake + "\r\n";
			sStr += nBlank + "  Usage: " + this.CoUsage + "\r\n";
			sStr += nBlank + "  Serve: " + this.CoServe + "\r\n";
			sStr += nBlank + "  Others: " + this.CoOthers + "\r\n";
			sStr += nBlank + "  OldAmount: " + this.CoOldAmount + "\r\n";
			sStr += nBlank + "  NewAmount: " + this.CoNewAmount + "\r\n";
			if( next != null ) sStr += next.ToTagString( nind );
			return sStr;
		}
	}
}
