/*
 * Holds one row of the AcuOverViewPart table and chains further rows through next, so one object
 * can stand for the head of a list that is loaded or saved together. The GetDB readers run a query
 * and fill this object from the first row and new nodes from the rest, reading either all 17
 * columns or, in the Head variants, 13 bookkeeping and name columns with XStatus offset by
 * RecordStatusEnum.HeaderOnly. AddDB, EditDB and DeleteDB walk the chain from this node and call
 * one stored procedure per node, writing the return value back into IDX for add and edit. ToXML,
 * ToString, ToHTML and ToTagString render the chain by recursing through next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Acupuncture
{
	/// <summary>
	/// Record and list node in one. The constructor stamps owner, privileges, current flag and
	/// active status from MDGVar, so every node a reader creates starts with those values and keeps
	/// them for any column that comes back NULL.
	/// </summary>
	[Serializable]
	public class ACAcuOverViewPart
	{
		/// <summary>
		/// Record key. A value of 0 or less means the record is not stored yet: EditDB then adds
		/// instead of edits, DeleteDB stops, and ToString, ToHTML and ToTagString print nothing for
		/// this node or any node after it.
		/// </summary>
		public Int32 IDX;
		/// <summary>
		/// Matched by both FindByOverViewPartName overloads and passed unchanged to the add and
		/// edit procedures.
		/// </summary>
		public Int32 XSource_IDX;
		/// <summary>
		/// Before saving, AddDB and EditDB overwrite this on every chained node with the head
		/// node's value. GetParentData and GetParentStr treat only values above 0 as a parent.
		/// </summary>
		public Int32 XParent_IDX; // Parent IDX
		public string XParent_TBL; // Table which own these attributes.
		/// <summary>
		/// Like XParent_TBL, this gets a default class name from AddDB and EditDB when it is null
		/// or empty, and the default stays on the object.
		/// </summary>
		public string XParent_OBJ;
		/// <summary>
		/// Nullable, so a null value is sent as DBNull on save, and ToXML and ToString leave it
		/// out.
		/// </summary>
		public System.Nullable<DateTime> XCreateTime;
		public System.Nullable<DateTime> XTime;
		public string XOwner;
		public Int32 XReadPrvg; 
		public Int32 XWritePrvg;
		/// <summary>
		/// Lookups by name, parent or filter keep only rows with XCurrent = 1. GetDB, GetDBx and
		/// GetDBHead, which look up by IDX, do not filter on it.
		/// </summary>
		public Int32 XCurrent;
		/// <summary>
		/// The Head readers add RecordStatusEnum.HeaderOnly to the stored value, so a header-loaded
		/// object does not hold the stored status itself.
		/// </summary>
		public Int32 XStatus;
		
		public string OverViewPartTag;
		public string OverViewPartName;
		/// <summary>
		/// Rewritten through ref by ResetLink. It is sent as NText and must match exactly in
		/// FindByName.
		/// </summary>
		public string OverViewPartContent;
		public string OverViewPartPictureFile;
		public string OverViewPartVideoFile;
		

		/// <summary>
		/// Link to the next record of the same result or chain. It is built by the readers and
		/// XCopy, and followed by the save, delete and render methods.
		/// </summary>
		public ACAcuOverViewPart next;
		/// <summary>
		/// Runs Helper.RemoveLink and then Helper.SetLink with aList on OverViewPartContent of this
		/// node and every node after it. Both take the field by ref, so each node's stored content
		/// string can be replaced.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList)
		{
            for (ACAcuOverViewPart acAcuOverViewPart = this; acAcuOverViewPart != null; acAcuOverViewPart = acAcuOverViewPart.next)
            {
                Helper.RemoveLink(ref acAcuOverViewPart.OverViewPartContent);
                Helper.SetLink(ref acAcuOverViewPart.OverViewPartContent, aList);
            }
		}
	
		/// <summary>
		/// Filled only by GetParentData. Nothing else here reads it.
		/// </summary>
		public ACAcuOverViewSubSection aParent = null;
		public ACAcuOverViewPart()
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
		/// Restamps the same defaults as the constructor on an existing object. IDX, the parent
		/// fields, the content fields and next are left as they are.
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
		/// Loads the owning subsection into aParent, passing cLevel and maxLevel on unchanged. With
		/// XParent_IDX of 0 or less, aParent keeps whatever it held before.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			if (XParent_IDX > 0)
			{
				aParent = new ACAcuOverViewSubSection();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}

		/// <summary>
		/// Returns the parent subsection's display text, or an empty string when there is no
		/// positive parent key. This object's own fields other than XParent_IDX are not read.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if (XParent_IDX > 0)
			{
                ACAcuOverViewSubSection acAcuOverViewSubSection = new ACAcuOverViewSubSection();
				return acAcuOverViewSubSection.GetDisplayStr(connStr, XParent_IDX);
			}
			return "";
		}
		
        /// <summary>
        /// Serializes this node, and with iOne 0 every following node, to text. Each node becomes
        /// an ACAcuOverViewPart element holding one self-closing ACAcuOverViewParttop element whose
        /// attributes carry the values. Null content strings are left out, and an iHead above 0
        /// adds the bookkeeping attributes. A non-empty sTag wraps the whole output only once,
        /// because the recursive call passes an empty tag.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string mydata = "";
			string stmp;
			if(sTag != "" && sTag != null)
			{
				mydata = mydata + "<" + sTag + "> ";
			}
			
            mydata += "<ACAcuOverViewPart> ";
			
			mydata += "<ACAcuOverViewParttop ";
			mydata = mydata + "IDX=\'" + IDX.ToString() + "\' ";
			
			if(iHead > 0)
			{
				mydata = mydata + "XSource_IDX=\'" + XSource_IDX.ToString() + "\' ";
				mydata = mydata + "XParent_IDX=\'" + XParent_IDX.ToString() + "\' ";
				mydata = mydata + "XParent_TBL=\'" + XParent_TBL + "\' ";
				mydata = mydata + "XParent_OBJ=\'" + XParent_OBJ + "\' ";
				if (XCreateTime != null)
				{
					// Concatenating the nullable DateTime uses its current-culture ToString, so
					// this text depends on machine settings.
					mydata = mydata + "XCreateTime=\'" + XCreateTime + "\' ";
				}
				if (XTime != null)
				{
					mydata = mydata + "XTime=\'" + XTime + "\' ";
				}
				if (XOwner != null) mydata = mydata + "XOwner=\'" + XOwner + "\' ";
				mydata = mydata + "XReadPrvg=\'" + XReadPrvg.ToString() + "\' ";
				mydata = mydata + "XWritePrvg=\'" + XWritePrvg.ToString() + "\' ";
				mydata = mydata + "XCurrent=\'" + XCurrent.ToString() + "\' ";
				mydata = mydata + "XStatus=\'" + XStatus.ToString() + "\' ";
			}
			
			stmp = OverViewPartTag;
			// SecurityElement.Escape turns &, <, >, double quote and apostrophe into entities, so
			// a value cannot close the single-quoted attribute.
			if (stmp != null) mydata = mydata + "OverViewPartTag=\'" + System.Security.SecurityElement.Escape(stmp) + "\' ";
			stmp = OverViewPartName;
			if (stmp != null) mydata = mydata + "OverViewPartName=\'" + System.Security.SecurityElement.Escape(stmp) + "\' ";
			stmp = OverViewPartContent;
			if (stmp != null) mydata = mydata + "OverViewPartContent=\'" + System.Security.SecurityElement.Escape(stmp) + "\' ";
			stmp = OverViewPartPictureFile;
			if (stmp != null) mydata = mydata + "OverViewPartPictureFile=\'" + System.Security.SecurityElement.Escape(stmp) + "\' ";
			stmp = OverViewPartVideoFile;
			if (stmp != null) mydata = mydata + "OverViewPartVideoFile=\'" + System.Security.SecurityElement.Escape(stmp) + "\' ";
			
			mydata += "/>";
			mydata += "</ACAcuOverViewPart> ";
			
			// Example: sTag "L", iOne 0 and two nodes with IDX 5 and 6 give "<L>
			// <ACAcuOverViewPart> <ACAcuOverViewParttop IDX='5' .../></ACAcuOverViewPart>
			// <ACAcuOverViewPart> <ACAcuOverViewParttop IDX='6' .../></ACAcuOverViewPart> </L> ".
			// Any iOne other than 0 renders this node alone.
			if(iOne == 0 && next != null)
				mydata = mydata + " " + next.ToXML(iOne, "", iHead);
			if(sTag != "" && sTag != null)
			{
				mydata = mydata + "</" + sTag + "> ";
			}
			
			return mydata;
		}

		//===============================================
		public Int32 AddDB(string connStr, bool fChild, bool fCheckName)
		{
			// Inserts every node of the chain from this one, opening a new connection and making
			// one AcuOverViewPartAdd call per node. Each node's IDX becomes the procedure's return
			// value, and the method returns the first positive one.
			Int32 iRet = 0;
			Int32 newIDX = 0;
			string cmdName = "";
			ACAcuOverViewPart acP = this;
			// Captured once from the head, so every chained node is saved under the same parent
			// whatever its own XParent_IDX held.
			Int32 gPar = XParent_IDX;
			while(acP != null) {
				acP.XParent_IDX = gPar;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand("AcuOverViewPartAdd", conn);
			
			// Mark the Command as a SPROC
			myCommand.CommandType = CommandType.StoredProcedure;
			
			// Add Parameters to SPROC
			SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			// Receives the procedure's integer return code, which is read after execution as the
			// node's new IDX.
			parameterRetVal.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(parameterRetVal);
			
			
			//-----------------------------------------------
			if (acP.XParent_TBL == null || acP.XParent_TBL == "") acP.XParent_TBL = "AcuOverViewSubSection";
			// The defaults are written onto the node itself, so the object still carries them
			// after the call.
			if (acP.XParent_OBJ == null || acP.XParent_OBJ == "") acP.XParent_OBJ = "ACAcuOverViewSubSection";
			// XSource_IDX  [int]
			SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
			parameterXSource_IDX.Value = acP.XSource_IDX;
			myCommand.Parameters.Add(parameterXSource_IDX);
    		
			// XParent_IDX  [int]
			SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
			parameterXParent_IDX.Value = acP.XParent_IDX;
			myCommand.Parameters.Add(parameterXParent_IDX);
    		
			// XParent_TBL  [nchar](64)
			SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
			if (acP.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value;
			else parameterXParent_TBL.Value = acP.XParent_TBL;
			myCommand.Parameters.Add(parameterXParent_TBL);
    		
			// XParent_OBJ  [nchar](64)
			SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
			if (acP.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value;
			else parameterXParent_OBJ.Value = acP.XParent_OBJ;
			myCommand.Parameters.Add(parameterXParent_OBJ);
			
			// XCreateTime  [datetime]
			SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
			if (acP.XCreateTime== null) parameterXCreateTime.Value = DBNull.Value;
			else parameterXCreateTime.Value = acP.XCreateTime;
			myCommand.Parameters.Add(parameterXCreateTime);
    		
			// XTime  [datetime]
			SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
			if (acP.XTime== null) parameterXTime.Value = DBNull.Value;
			else parameterXTime.Value = acP.XTime;
			myCommand.Parameters.Add(parameterXTime);
    		
			// XOwner  [nchar](64)
			SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
			if (acP.XOwner == null) parameterXOwner.Value = DBNull.Value;
			else parameterXOwner.Value = acP.XOwner;
			myCommand.Parameters.Add(parameterXOwner);
    		
			// XReadPrvg  [int]
			SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
			parameterXReadPrvg.Value = acP.XReadPrvg;
			myCommand.Parameters.Add(parameterXReadPrvg);
    		
			// XWritePrvg  [int]
			SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
			parameterXWritePrvg.Value = acP.XWritePrvg;
			myCommand.Parameters.Add(parameterXWritePrvg);
    		
			// XCurrent  [int]
			SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			parameterXCurrent.Value = acP.XCurrent;
			myCommand.Parameters.Add(parameterXCurrent);
    		
			// XStatus  [int]
			SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			parameterXStatus.Value = acP.XStatus;
			myCommand.Parameters.Add(parameterXStatus);
    		
			// OverViewPartTag  [nchar](32)
			SqlParameter parameterOverViewPartTag = new SqlParameter("@OverViewPartTag", SqlDbType.NVarChar, 32);
			if (acP.OverViewPartTag == null) parameterOverViewPartTag.Value = DBNull.Value;
			else parameterOverViewPartTag.Value = acP.OverViewPartTag;
			myCommand.Parameters.Add(parameterOverViewPartTag);
    		
			// OverViewPartName  [nchar](128)
			SqlParameter parameterOverViewPartName = new SqlParameter("@OverViewPartName", SqlDbType.NVarChar, 128);
			if (acP.OverViewPartName == null) parameterOverViewPartName.Value = DBNull.Value;
			else parameterOverViewPartName.Value = acP.OverViewPartName;
			myCommand.Parameters.Add(parameterOverViewPartName);
    		
			// OverViewPartContent  [nvarchar](MAX)
			SqlParameter parameterOverViewPartContent = new SqlParameter("@OverViewPartContent", SqlDbType.NText);
			if (acP.OverViewPartContent == null) parameterOverViewPartContent.Value = DBNull.Value;
			else parameterOverViewPartContent.Value = acP.OverViewPartContent;
			myCommand.Parameters.Add(parameterOverViewPartContent);
    		
			// OverViewPartPictureFile  [nvarchar](1024)
			SqlParameter parameterOverViewPartPictureFile = new SqlParameter("@OverViewPartPictureFile", SqlDbType.NVarChar, 1024);
			if (acP.OverViewPartPictureFile == null) parameterOverViewPartPictureFile.Value = DBNull.Value;
			else parameterOverViewPartPictureFile.Value = acP.OverViewPartPictureFile;
			myCommand.Parameters.Add(parameterOverViewPartPictureFile);
    		
			// OverViewPartVideoFile  [nvarchar](1024)
			SqlParameter parameterOverViewPartVideoFile = new SqlParameter("@OverViewPartVideoFile", SqlDbType.NVarChar, 1024);
			if (acP.OverViewPartVideoFile == null) parameterOverViewPartVideoFile.Value = DBNull.Value;
			else parameterOverViewPartVideoFile.Value = acP.OverViewPartVideoFile;
			myCommand.Parameters.Add(parameterOverViewPartVideoFile);
    		
			// Execute the command
			conn.Open();
			// Each node is committed by its own call. If a later node fails, the earlier nodes are
			// already inserted and keep their new IDX values.
			myCommand.ExecuteNonQuery();
			conn.Close();
			
			// Get return value
			iRet = (int) parameterRetVal.Value;
			// Written back so that a later EditDB on the same chain without fCheckName edits these
			// records instead of adding them again.
			acP.IDX = iRet;
			if (fChild)
			{
			}
			// Keeps the first positive return value. Example: returns 0 then 15 give 15; returns
			// 11 then 12 give 11.
			if (newIDX <= 0) newIDX = iRet;
			//-----------------------------------------------
			acP = acP.next;
			} // while
			return (newIDX);
		}

		/// <summary>
		/// Calls AcuOverViewPartCopy for stored record iIDX with the given XCurrent and XStatus
		/// values and returns the procedure's return value. This object is neither read nor
		/// changed. An iIDX of 0 or less returns 0 without touching the database.
		/// </summary>
		public Int32 CopyDB(string connStr, Int32 iIDX, Int32 iCurrent, Int32 iStatus)
		{
			Int32 iRet = 0;
			Int32 newIDX = 0;
			if (iIDX <= 0) return (0);
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand("AcuOverViewPartCopy", conn);
			
			// Mark the Command as a SPROC
			myCommand.CommandType = CommandType.StoredProcedure;
			
			// Add Parameters to SPROC
			SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			parameterRetVal.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(parameterRetVal);
			//-----------------------------------------------
			// IDX SearchOnly
			SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			parameterIDX.Value = iIDX;
			myCommand.Parameters.Add(parameterIDX);
			// XCurrent  [int]
			SqlParameter parameterXCurrent0 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			parameterXCurrent0.Value = iCurrent;
			myCommand.Parameters.Add(parameterXCurrent0);
    		
			// XStatus  [int]
			SqlParameter parameterXStatus0 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			parameterXStatus0.Value = iStatus;
			myCommand.Parameters.Add(parameterXStatus0);
			//-----------------------------------------------
			
			// Execute the command
			conn.Open();
			myCommand.ExecuteNonQuery();
			iRet = (int) parameterRetVal.Value;
			conn.Close();
			return (iRet);
		}

		/// <summary>
		/// Returns the IDX of a current record under iParent whose name and content both match
		/// exactly, or 0 when none matches. The 0 comes from the fresh object keeping its default
		/// IDX when GetDBbySql reads no rows. With several matches, the row the server returns
		/// first wins. Quotes in the name are doubled, a null name searches for an empty one, and
		/// the content goes through Helper.MakeGoodSqlValue.
		/// </summary>
		public Int32 FindByName(string connStr, string sName, string sContent, Int32 iParent)
		{
			string sql = "SELECT * from [AcuOverViewPart] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND [OverViewPartName] = N\'" + (sName ?? "").Replace("'", "''") + "\' AND [OverViewPartContent] = N\'" + Helper.MakeGoodSqlValue(sContent) + "\'";
			ACAcuOverViewPart mt = new ACAcuOverViewPart();
			mt.GetDBbySql(connStr, sql, 0, -1);
			return (mt.IDX);
		}

	    public Int32 EditDB(string connStr, bool fChild, bool fCheckName)
		{
		
		ACAcuOverViewPart acP = this;
		Int32 iRet = 0;
		Int32 newIDX = 0;
		string cmdName = "";
		// Same head-parent capture as AddDB: every node is saved under the head's XParent_IDX.
		Int32 gPar = XParent_IDX;
		while(acP != null) {
			acP.XParent_IDX = gPar;
			// With fCheckName, the node's own IDX is replaced by the result of a name-and-content
			// lookup under the same parent. Example: a node with IDX 40 whose match is 25 edits
			// record 25; with no match it gets 0 and is inserted as new.
			if (fCheckName) acP.IDX = FindByName(connStr, acP.OverViewPartName, acP.OverViewPartContent, acP.XParent_IDX);

		SqlConnection conn = new SqlConnection(connStr);
		SqlConnection conn0 = new SqlConnection(connStr);
		cmdName = "AcuOverViewPartAdd";
		// The command is picked per node, so one chain can mix adds and edits.
		if (acP.IDX > 0) cmdName = "AcuOverViewPartEdit";
		SqlCommand myCommand = new SqlCommand(cmdName, conn0);
		
		// Mark the Command as a SPROC
		myCommand.CommandType = CommandType.StoredProcedure;
		
		// Add Parameters to SPROC
		SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
		parameterRetVal.Direction = ParameterDirection.ReturnValue;
		myCommand.Parameters.Add(parameterRetVal);
		
		if (acP.XParent_TBL == null || acP.XParent_TBL == "") acP.XParent_TBL = "AcuOverViewSubSection";
		if (acP.XParent_OBJ == null || acP.XParent_OBJ == "") acP.XParent_OBJ = "ACAcuOverViewSubSection";
		// XSource_IDX  [int]
		SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
		parameterXSource_IDX.Value = acP.XSource_IDX;
		myCommand.Parameters.Add(parameterXSource_IDX);
		
		// XParent_IDX  [int]
		SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
		parameterXParent_IDX.Value = acP.XParent_IDX;
		myCommand.Parameters.Add(parameterXParent_IDX);
		
		// XParent_TBL  [nchar](64)
		SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
		if (acP.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value;
		else parameterXParent_TBL.Value = acP.XParent_TBL;
		myCommand.Parameters.Add(parameterXParent_TBL);
		
		// XParent_OBJ  [nchar](64)
		SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
		if (acP.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value;
		else parameterXParent_OBJ.Value = acP.XParent_OBJ;
		myCommand.Parameters.Add(parameterXParent_OBJ);
		
		// XCreateTime  [datetime]
		SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
		if (acP.XCreateTime== null) parameterXCreateTime.Value = DBNull.Value;
		else parameterXCreateTime.Value = acP.XCreateTime;
		myCommand.Parameters.Add(parameterXCreateTime);
		
		// XTime  [datetime]
		SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
		if (acP.XTime== null) parameterXTime.Value = DBNull.Value;
		else parameterXTime.Value = acP.XTime;
		myCommand.Parameters.Add(parameterXTime);
		
		// XOwner  [nchar](64)
		SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
		if (acP.XOwner == null) parameterXOwner.Value = DBNull.Value;
		else parameterXOwner.Value = acP.XOwner;
		myCommand.Parameters.Add(parameterXOwner);
		
		// XReadPrvg  [int]
		SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
		parameterXReadPrvg.Value = acP.XReadPrvg;
		myCommand.Parameters.Add(parameterXReadPrvg);
		
		// XWritePrvg  [int]
		SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
		parameterXWritePrvg.Value = acP.XWritePrvg;
		myCommand.Parameters.Add(parameterXWritePrvg);
		
		// XCurrent  [int]
		SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
		parameterXCurrent.Value = acP.XCurrent;
		myCommand.Parameters.Add(parameterXCurrent);
		
		// XStatus  [int]
		SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
		parameterXStatus.Value = acP.XStatus;
		myCommand.Parameters.Add(parameterXStatus);
		
		// OverViewPartTag  [nchar](32)
		SqlParameter parameterOverViewPartTag = new SqlParameter("@OverViewPartTag", SqlDbType.NVarChar, 32);
		if (acP.OverViewPartTag == null) parameterOverViewPartTag.Value = DBNull.Value;
		else parameterOverViewPartTag.Value = acP.OverViewPartTag;
		myCommand.Parameters.Add(parameterOverViewPartTag);
		
		// OverViewPartName  [nchar](128)
		SqlParameter parameterOverViewPartName = new SqlParameter("@OverViewPartName", SqlDbType.NVarChar, 128);
		if (acP.OverViewPartName == null) parameterOverViewPartName.Value = DBNull.Value;
		else parameterOverViewPartName.Value = acP.OverViewPartName;
		myCommand.Parameters.Add(parameterOverViewPartName);
		
		// OverViewPartContent  [nvarchar](MAX)
		SqlParameter parameterOverViewPartContent = new SqlParameter("@OverViewPartContent", SqlDbType.NText);
		if (acP.OverViewPartContent == null) parameterOverViewPartContent.Value = DBNull.Value;
		else parameterOverViewPartContent.Value = acP.OverViewPartContent;
		myCommand.Parameters.Add(parameterOverViewPartContent);
		
		// OverViewPartPictureFile  [nvarchar](1024)
		SqlParameter parameterOverViewPartPictureFile = new SqlParameter("@OverViewPartPictureFile", SqlDbType.NVarChar, 1024);
		if (acP.OverViewPartPictureFile == null) parameterOverViewPartPictureFile.Value = DBNull.Value;
		else parameterOverViewPartPictureFile.Value = acP.OverViewPartPictureFile;
		myCommand.Parameters.Add(parameterOverViewPartPictureFile);
		
		// OverViewPartVideoFile  [nvarchar](1024)
		SqlParameter parameterOverViewPartVideoFile = new SqlParameter("@OverViewPartVideoFile", SqlDbType.NVarChar, 1024);
		if (acP.OverViewPartVideoFile == null) parameterOverViewPartVideoFile.Value = DBNull.Value;
		else parameterOverViewPartVideoFile.Value = acP.OverViewPartVideoFile;
		myCommand.Parameters.Add(parameterOverViewPartVideoFile);
		
		//-----------------------------------------------
		if (acP.IDX > 0)
		{
			// IDX Input
			SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			// @IDX is sent only on the edit path; the add procedure receives no IDX parameter.
			parameterIDX.Value = acP.IDX;
			myCommand.Parameters.Add(parameterIDX);
		//-----------------------------------------------
		}
		
		// Execute the command
		conn0.Open();
		myCommand. ExecuteNonQuery();
		conn0.Close();
		
		// Get return value
		iRet = (int) parameterRetVal.Value;
		
		if (fChild)
		{
		}
		if (newIDX <= 0) newIDX = iRet;
		
		// The return value replaces IDX on both the add and the edit path, so the node afterwards
		// holds whatever the procedure returned.
		acP.IDX = iRet;
		acP = acP.next;
		} // while
		// Logs the command name of the last node only, together with the head's name and the
		// returned newIDX.
		System.Console.WriteLine("ACAcuOverViewPart " + cmdName + " " + this.OverViewPartName + "  => " + newIDX);
		return (newIDX);
		}

		/// <summary>
		/// Deletes the stored record of each node from this one with AcuOverViewPartDelete and
		/// returns 1. A node with IDX 0 or less ends the walk at once with 0. Nodes before it are
		/// already deleted and nodes after it are not: IDX 7, 0, 9 deletes only 7. The procedure's
		/// return value is not read.
		/// </summary>
		public Int32 DeleteDB(string connStr, bool fChild)
		{
			ACAcuOverViewPart acP = this;
			while(acP != null) {
			if (fChild)
			{
			}
			if (acP.IDX <= 0) return (0);
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand("AcuOverViewPartDelete", conn);
			
			// Mark the Command as a SPROC
			myCommand.CommandType = CommandType.StoredProcedure;
			
			// Add Parameters to SPROC
			SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			parameterRetVal.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(parameterRetVal);
			//-----------------------------------------------
			// IDX SearchOnly
			SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			parameterIDX.Value = acP.IDX;
			myCommand.Parameters.Add(parameterIDX);
			//-----------------------------------------------
			
			// Execute the command
			conn.Open();
			myCommand.ExecuteNonQuery();
			conn.Close();
			acP = acP.next;
			}
			return (1);
		}

		//==================================
		public string GetDisplayStr(string connStr, Int32 iID)
		{
			// Builds a label "id : tag : name" for a current record, skipping parts that are NULL.
			// Example: id 12 with tag "A" and a NULL name gives "12 : A". With no current row only
			// the number comes back. This object's own fields are not used.
			string sRet = "";
			sRet = iID.ToString();
			string myQuery = "";
			myQuery = "SELECT OverViewPartTag,OverViewPartName FROM AcuOverViewPart " + "WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection myConnection3 = new SqlConnection(connStr);
			SqlCommand myCommand3 = new SqlCommand(myQuery,myConnection3);
			myConnection3.Open();
			SqlDataReader myReader3 = myCommand3.ExecuteReader();
			while(myReader3.Read())
			{
			if (!myReader3.IsDBNull(0)) sRet = sRet + " : " + myReader3.GetString(0);
			if (!myReader3.IsDBNull(1)) sRet = sRet + " : " + myReader3.GetString(1);
			}
			myReader3.Close();
			myConnection3.Close();

			return (sRet);
		}
		//==================================

		public Int32 GetDB(string connStr, Int32 iID, int cLevel, int maxLevel)
		{
			
			// Loads record iID into this whatever its XCurrent. The method always returns 1, and a
			// missing row leaves this unchanged, so callers must look at the fields to tell
			// whether a row was found.
			string myQuery = "SELECT * FROM AcuOverViewPart WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);

			return (1);
		}
		
		public Int32 GetDBx(string connStr, Int32 iID, int cLevel, int maxLevel)
		{
			
			// Fetches the record followed by its siblings (same XParent_IDX, other IDX) in one
			// result, linked through next. With no ORDER BY, row order is up to the server.
			// Neither part filters on XCurrent.
			string myQuery = "SELECT * FROM AcuOverViewPart WHERE IDX=" + iID.ToString() + 
			" UNION ALL SELECT * FROM AcuOverViewPart WHERE XPARENT_IDX IN " + 
			" (SELECT XPARENT_IDX FROM AcuOverViewPart WHERE IDX=" + iID.ToString() + ") AND IDX != " + 
			iID.ToString();
			
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);

			return (1);
		}

		public Int32 GetDBbyPar(string connStr, Int32 iPar, int cLevel, int maxLevel)
		{
			
			// Loads all current records whose parent is iPar as a chain starting at this.
			string myQuery = "SELECT * from AcuOverViewPart where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1" ;
			
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);

			return (1);
		}
		
  		/// <summary>
  		/// Shared full reader. The first row fills this object and each later row fills a new node
  		/// appended through next. Rows are taken in the order the query returns them.
  		/// </summary>
  		public Int32 GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			ACAcuOverViewPart ap = null;

			ACAcuOverViewPart acP;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery,myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int i1 = 0;
 			while(myReader.Read())
			{
				// Reusing this for the first row keeps the caller's reference pointing at the head
				// of the loaded chain.
				if (i1 == 0) acP = this;
				else acP = new ACAcuOverViewPart();
				i1++;
				if (ap != null) ap.next = acP;
				
				// Columns are read by position 0 to 16, so the query must return the table's
				// columns in this order. A NULL column leaves the field as it was: the constructor
				// default for new nodes, the earlier value for this.
				if (!myReader.IsDBNull(0)) acP.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) acP.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) acP.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) acP.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) acP.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) acP.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) acP.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) acP.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) acP.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) acP.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) acP.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) acP.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) acP.OverViewPartTag = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) acP.OverViewPartName = myReader.GetString(13);
				if (!myReader.IsDBNull(14)) acP.OverViewPartContent = myReader.GetString(14);
				if (!myReader.IsDBNull(15)) acP.OverViewPartPictureFile = myReader.GetString(15);
				if (!myReader.IsDBNull(16)) acP.OverViewPartVideoFile = myReader.GetString(16);
				
				ap = acP;
			}
			myReader.Close();
			myConnection.Close();

			// Returns 1 even when no row was read; in that case this keeps all its earlier values.
			return (1);
		}
		
	/// <summary>
	/// The 13 head columns in the order GetDBHeadbySql reads them; OverViewPartName sits at
	/// position 12.
	/// </summary>
	public string GetDBHeadFields()
	{
		return "AcuOverViewPart.IDX,AcuOverViewPart.XSource_IDX,AcuOverViewPart.XParent_IDX,AcuOverViewPart.XParent_TBL,AcuOverViewPart.XParent_OBJ,AcuOverViewPart.XCreateTime,AcuOverViewPart.XTime,AcuOverViewPart.XOwner,AcuOverViewPart.XReadPrvg,AcuOverViewPart.XWritePrvg,AcuOverViewPart.XCurrent,AcuOverViewPart.XStatus,AcuOverViewPart.OverViewPartName";
	}
		/// <summary>
		/// Header-only version of GetDB: loads record iID by key without an XCurrent filter.
		/// </summary>
		public Int32 GetDBHead(string connStr, Int32 iID, int cLevel, int maxLevel)
		{
			
			string myQuery = "SELECT AcuOverViewPart.IDX,AcuOverViewPart.XSource_IDX,AcuOverViewPart.XParent_IDX,AcuOverViewPart.XParent_TBL,AcuOverViewPart.XParent_OBJ,AcuOverViewPart.XCreateTime,AcuOverViewPart.XTime,AcuOverViewPart.XOwner,AcuOverViewPart.XReadPrvg,AcuOverViewPart.XWritePrvg,AcuOverViewPart.XCurrent,AcuOverViewPart.XStatus,AcuOverViewPart.OverViewPartName " + 
			"FROM AcuOverViewPart WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return (1);
		}

		/// <summary>
		/// Header-only version of GetDBbyPar, limited to current records.
		/// </summary>
		public Int32 GetDBHeadbyPar(string connStr, Int32 iPar, int cLevel, int maxLevel)
		{
			
			string myQuery = "SELECT AcuOverViewPart.IDX,AcuOverViewPart.XSource_IDX,AcuOverViewPart.XParent_IDX,AcuOverViewPart.XParent_TBL,AcuOverViewPart.XParent_OBJ,AcuOverViewPart.XCreateTime,AcuOverViewPart.XTime,AcuOverViewPart.XOwner,AcuOverViewPart.XReadPrvg,AcuOverViewPart.XWritePrvg,AcuOverViewPart.XCurrent,AcuOverViewPart.XStatus,AcuOverViewPart.OverViewPartName from AcuOverViewPart where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1" ;
			
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return (1);
		}

		public Int32 GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			
			string myQuery = "SELECT AcuOverViewPart.IDX,AcuOverViewPart.XSource_IDX,AcuOverViewPart.XParent_IDX,AcuOverViewPart.XParent_TBL,AcuOverViewPart.XParent_OBJ,AcuOverViewPart.XCreateTime,AcuOverViewPart.XTime,AcuOverViewPart.XOwner,AcuOverViewPart.XReadPrvg,AcuOverViewPart.XWritePrvg,AcuOverViewPart.XCurrent,AcuOverViewPart.XStatus,AcuOverViewPart.OverViewPartName from AcuOverViewPart ";
			// sFilter is appended right after the table name, so it must bring its own WHERE.
			// Example: "WHERE IDX > 10" gives "... from AcuOverViewPart WHERE IDX > 10 AND
			// AcuOverViewPart.XCurrent = 1". An empty filter adds only the XCurrent condition.
			if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND AcuOverViewPart.XCurrent = 1" ;
			else myQuery += " WHERE AcuOverViewPart.XCurrent = 1";
			
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return (1);
		}

		/// <summary>
		/// Builds a header query with optional DISTINCT and, for an nMax above 0, TOP nMax.
		/// </summary>
		public Int32 GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			
			string myQuery = "SELECT ";
			if (IsDistinct) myQuery += " DISTINCT";
			if (nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString();
			myQuery += " AcuOverViewPart.IDX,AcuOverViewPart.XSource_IDX,AcuOverViewPart.XParent_IDX,AcuOverViewPart.XParent_TBL,AcuOverViewPart.XParent_OBJ,AcuOverViewPart.XCreateTime,AcuOverViewPart.XTime,AcuOverViewPart.XOwner,AcuOverViewPart.XReadPrvg,AcuOverViewPart.XWritePrvg,AcuOverViewPart.XCurrent,AcuOverViewPart.XStatus,AcuOverViewPart.OverViewPartName from AcuOverViewPart WHERE XCurrent = 1 ";
			// The base query already ends in "WHERE XCurrent = 1 ", so sFilter must start with a
			// connective. Example: DISTINCT, nMax 5, "AND IDX > 3" gives "SELECT  DISTINCT TOP 5
			// ... WHERE XCurrent = 1 AND IDX > 3 AND AcuOverViewPart.XCurrent = 1".
			if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND AcuOverViewPart.XCurrent = 1" ;
			
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return (1);
		}

		public Int32 GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			
			// Expands the $HEADFIELDS placeholder. Example: "SELECT $HEADFIELDS FROM
			// AcuOverViewPart WHERE IDX=3" becomes a query selecting the 13 head columns, in the
			// order the head reader expects.
			string myQuery = sQuery.Replace("$HEADFIELDS", "AcuOverViewPart.IDX,AcuOverViewPart.XSource_IDX,AcuOverViewPart.XParent_IDX,AcuOverViewPart.XParent_TBL,AcuOverViewPart.XParent_OBJ,AcuOverViewPart.XCreateTime,AcuOverViewPart.XTime,AcuOverViewPart.XOwner,AcuOverViewPart.XReadPrvg,AcuOverViewPart.XWritePrvg,AcuOverViewPart.XCurrent,AcuOverViewPart.XStatus,AcuOverViewPart.OverViewPartName");
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return (1);
		}

  		/// <summary>
  		/// Header reader: it links rows through next the same way as GetDBbySql but reads only 13
  		/// columns. Tag, content, picture and video file keep their prior or default values.
  		/// </summary>
  		public Int32 GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			ACAcuOverViewPart ap = null;

			ACAcuOverViewPart acP;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery,myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int i1 = 0;
 			while(myReader.Read())
			{
				if (i1 == 0) acP = this;
				else acP = new ACAcuOverViewPart();
				i1++;
				if (ap != null) ap.next = acP;
				
				if (!myReader.IsDBNull(0)) acP.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) acP.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) acP.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) acP.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) acP.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) acP.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) acP.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) acP.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) acP.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) acP.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) acP.XCurrent = myReader.GetInt32(10);
				// The HeaderOnly offset marks the object as partly loaded. Saving it with EditDB
				// would send this offset status and the unloaded content fields as they stand.
				if (!myReader.IsDBNull(11)) acP.XStatus = (myReader.GetInt32(11))+(int)RecordStatusEnum.HeaderOnly;
				// Position 12 holds the name here, not the tag, because the head column list has
				// no tag column.
				if (!myReader.IsDBNull(12)) acP.OverViewPartName = myReader.GetString(12);
				
				ap = acP;
			}
			myReader.Close();
			myConnection.Close();

			return (1);
		}
		
  		/// <summary>
  		/// Same as the header reader above, and each node is also appended to aList. The list and
  		/// the next chain then hold the same objects, with this first.
  		/// </summary>
  		public Int32 GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			ACAcuOverViewPart ap = null;

			ACAcuOverViewPart acP;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery,myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int i1 = 0;
 			while(myReader.Read())
			{
				if (i1 == 0) acP = this;
				else acP = new ACAcuOverViewPart();
				i1++;
				if (ap != null) ap.next = acP;
				
				if (!myReader.IsDBNull(0)) acP.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) acP.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) acP.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) acP.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) acP.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) acP.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) acP.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) acP.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) acP.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) acP.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) acP.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) acP.XStatus = (myReader.GetInt32(11))+(int)RecordStatusEnum.HeaderOnly;
				if (!myReader.IsDBNull(12)) acP.OverViewPartName = myReader.GetString(12);
				
				aList.Add(acP);
				ap = acP;
			}
			myReader.Close();
			myConnection.Close();

			return (1);
		}
		
 		/// <summary>
 		/// Full-column reader that also appends each node to aList; aList is not cleared first.
 		/// </summary>
 		public Int32 GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			ACAcuOverViewPart ap = null;

			ACAcuOverViewPart acP;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery,myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int i1 = 0;
 			while(myReader.Read())
			{
				if (i1 == 0) acP = this;
				else acP = new ACAcuOverViewPart();
				i1++;
				if (ap != null) ap.next = acP;
				
				if (!myReader.IsDBNull(0)) acP.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) acP.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) acP.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) acP.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) acP.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) acP.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) acP.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) acP.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) acP.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) acP.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) acP.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) acP.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) acP.OverViewPartTag = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) acP.OverViewPartName = myReader.GetString(13);
				if (!myReader.IsDBNull(14)) acP.OverViewPartContent = myReader.GetString(14);
				if (!myReader.IsDBNull(15)) acP.OverViewPartPictureFile = myReader.GetString(15);
				if (!myReader.IsDBNull(16)) acP.OverViewPartVideoFile = myReader.GetString(16);
				
				aList.Add(acP);
				ap = acP;
			}
			myReader.Close();
			myConnection.Close();

			return (1);
		}

//----------------------------------------
		public void FindByOverViewPartName(string connStr, string sValue, Int32 iSource, ArrayList aList)
		{
			// Collects the IDX of every current record with this source and exact name into aList
			// as boxed ints. The name is passed as a parameter, and null searches for the empty
			// string. aList is not cleared first, and this object is not changed.
			SqlDataReader myReader;
			string sql = "SELECT IDX from AcuOverViewPart where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND OverViewPartName = @OverViewPartName";
			using (SqlConnection conn = new SqlConnection(connStr))
			using (SqlCommand cmd = new SqlCommand(sql, conn))
			{
				cmd.Parameters.AddWithValue("@OverViewPartName", sValue ?? "");
				conn.Open();
				myReader = cmd.ExecuteReader();
				while(myReader.Read())
				{
					if(!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
				}
				myReader.Close();
			}
		}

		public void FindByOverViewPartName(string connStr, string sValue, Int32 iSource, Int32 iParent)
		{
			// Loads the matching current records into this as a chain. The parent condition is
			// added only for an iParent above 0. Example: source 2 and parent 0 match that name
			// under any parent.
			string sql = "SELECT * from AcuOverViewPart where XCurrent = 1 " +
			"AND XSource_IDX=" + iSource.ToString() + ((iParent>0) ? string.Format(" AND XParent_IDX="+iParent.ToString()):"") + 
			" AND OverViewPartName = N\'" + (sValue ?? "").Replace("'", "''") + "\'";
			
			GetDBbySql(connStr, sql, 0, -1);
		}

// return the last element of list
		public ACAcuOverViewPart GetLast()
		{
            // Returns the node whose next is null; for a single node that is this itself.
            for (ACAcuOverViewPart acAcuOverViewPart = this; acAcuOverViewPart != null; acAcuOverViewPart = acAcuOverViewPart.next)
            {
				if (acAcuOverViewPart.next == null) return (acAcuOverViewPart);
            }
            return null;
		}
		
		/// <summary>
		/// Copies every field except IDX from the chain bp into this chain, reusing this for the
		/// first node and appending new nodes for the rest. Returns 0 for a null bp, with nothing
		/// changed, and 1 otherwise.
		/// </summary>
		public Int32 XCopy(ACAcuOverViewPart bp)
		{
			if (bp == null) return 0;
			Int32 i = 0;
			ACAcuOverViewPart ap = null;
			ACAcuOverViewPart acP = this;
			ACAcuOverViewPart cP = acP;
			ACAcuOverViewPart acQ;
			for(acQ=bp;acQ!=null;acQ=acQ.next)
			{
				if (i != 0) {
					// New nodes have IDX 0, and this keeps its own IDX, so a later EditDB without
					// fCheckName inserts the appended copies as new records.
					acP = new ACAcuOverViewPart();
					ap.next = acP;
				}
				i++;
				acP.XSource_IDX = acQ.XSource_IDX;
				acP.XParent_IDX = acQ.XParent_IDX;
				acP.XParent_TBL = acQ.XParent_TBL;
				acP.XParent_OBJ = acQ.XParent_OBJ;
				acP.XCreateTime = acQ.XCreateTime;
				acP.XTime = acQ.XTime;
				acP.XOwner = acQ.XOwner;
				acP.XReadPrvg = acQ.XReadPrvg;
				acP.XWritePrvg = acQ.XWritePrvg;
				acP.XCurrent = acQ.XCurrent;
				acP.XStatus = acQ.XStatus;
				acP.OverViewPartTag = acQ.OverViewPartTag;
				acP.OverViewPartName = acQ.OverViewPartName;
				acP.OverViewPartContent = acQ.OverViewPartContent;
				acP.OverViewPartPictureFile = acQ.OverViewPartPictureFile;
				acP.OverViewPartVideoFile = acQ.OverViewPartVideoFile;
				
				ap = acP;
			}
			return 1;
		}

		//===============================================================================
		public string ToString(int nind, Int32 iopt)
		{
			// Plain-text dump of this node and the nodes after it, indented by nind spaces. An
			// iopt above 0 adds the bookkeeping fields.
			string sOut = "";
			// A node with IDX 0 or less returns an empty string before recursing, so it also hides
			// every node after it.
			if (IDX <= 0) return (sOut);
			
			string sIndent = "";
			for (int i = 0; i < nind; i++) sIndent = sIndent + " ";
			
			sOut = sOut + sIndent + "*IDX: " + this.IDX.ToString()  + "\r\n";
			if (iopt > 0)
			{
				sOut = sOut + sIndent + "XSource_IDX: " + this.XSource_IDX.ToString()  + "\r\n";
				sOut = sOut + sIndent + "XParent_IDX: " + this.XParent_IDX.ToString()  + "\r\n";
				sOut = sOut + sIndent + "XParent_TBL: " + this.XParent_TBL  + "\r\n";
				sOut = sOut + sIndent + "XParent_OBJ: " + this.XParent_OBJ  + "\r\n";
				if (XCreateTime != null)
				{
					sOut = sOut + sIndent + "XCreateTime: " + XCreateTime + "\r\n";
				}
				if (XTime != null)
				{
					sOut = sOut + sIndent + "XTime: " + XTime + "\r\n";
				}
				if (XOwner != null) sOut = sOut + sIndent + "XOwner: " + XOwner + "\r\n";
				sOut = sOut + sIndent + "XReadPrvg: " + this.XReadPrvg.ToString()  + "\r\n";
				sOut = sOut + sIndent + "XWritePrvg: " + this.XWritePrvg.ToString()  + "\r\n";
				sOut = sOut + sIndent + "XCurrent: " + this.XCurrent.ToString()  + "\r\n";
				sOut = sOut + sIndent + "XStatus: " + this.XStatus.ToString()  + "\r\n";
			}
			sOut = sOut + sIndent + "OverViewPartTag: " + this.OverViewPartTag  + "\r\n";
			sOut = sOut + sIndent + "OverViewPartName: " + this.OverViewPartName  + "\r\n";
			sOut = sOut + sIndent + "OverViewPartContent: " + this.OverViewPartContent  + "\r\n";
			sOut = sOut + sIndent + "OverViewPartPictureFile: " + this.OverViewPartPictureFile  + "\r\n";
			sOut = sOut + sIndent + "OverViewPartVideoFile: " + this.OverViewPartVideoFile  + "\r\n";
			// Nodes are separated by a blank line; the indent stays the same for each node.
			if (next != null) sOut = sOut + "\r\n" + next.ToString(nind, iopt);
			return (sOut);
		}
		public string ToHTML(int nind)
		{
			// HTML dump with HtmlEncode on the content fields and nind non-breaking spaces of
			// indent. Like ToString, it stops at a node with IDX 0 or less.
			string sOut = "";
			if (IDX <= 0) return (sOut);
			
			string sIndent = "";
			for (int i = 0; i < nind; i++) sIndent = sIndent + "&nbsp;";
			// The anchor carries the key after a class-name prefix. Example: IDX 42 gives
			// href="ACAcuOverViewPart:42" with the text 42.
			sOut = sOut + "<P class=\"MsoNormal\"><span>" + sIndent + "<b>*AcuOverViewPart: </b></span>" + "<a href=\"ACAcuOverViewPart:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			sOut = sOut + "<P class=\"MsoNormal\"><span>" + sIndent + "&nbsp;&nbsp;<b>OverViewPartTag: </b>" + System.Net.WebUtility.HtmlEncode(this.OverViewPartTag) + "</span></P>";
			sOut = sOut + "<P class=\"MsoNormal\"><span>" + sIndent + "&nbsp;&nbsp;<b>OverViewPartName: </b>" + System.Net.WebUtility.HtmlEncode(this.OverViewPartName) + "</span></P>";
			sOut = sOut + "<P class=\"MsoNormal\"><span>" + sIndent + "&nbsp;&nbsp;<b>OverViewPartContent: </b>" + System.Net.WebUtility.HtmlEncode(this.OverViewPartContent) + "</span></P>";
			sOut = sOut + "<P class=\"MsoNormal\"><span>" + sIndent + "&nbsp;&nbsp;<b>OverViewPartPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(this.OverViewPartPictureFile) + "</span></P>";
			sOut = sOut + "<P class=\"MsoNormal\"><span>" + sIndent + "&nbsp;&nbsp;<b>OverViewPartVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(this.OverViewPartVideoFile) + "</span></P>";
			
			if (next != null) sOut += next.ToHTML(nind);
			return (sOut);
		}
		public string ToTagString(int nind)
		{
			// Tagged text dump. Example: IDX 42 opens with
			// "*AcuOverViewPart:<<42@ACAcuOverViewPart:42>>". Field values are written as they
			// are, and nodes follow each other without a blank line.
			string sOut = "";
			if (IDX <= 0) return (sOut);
			
			string sIndent = "";
			for (int i = 0; i < nind; i++) sIndent = sIndent + " ";
			sOut = sOut + sIndent + "*AcuOverViewPart:<<" + IDX.ToString() + "@ACAcuOverViewPart:" + IDX.ToString() + ">>" + "\r\n";
			sOut = sOut + sIndent + "  OverViewPartTag: " + this.OverViewPartTag + "\r\n";
			sOut = sOut + sIndent + "  OverViewPartName: " + this.OverViewPartName + "\r\n";
			sOut = sOut + sIndent + "  OverViewPartContent: " + this.OverViewPartContent + "\r\n";
			sOut = sOut + sIndent + "  OverViewPartPictureFile: " + this.OverViewPartPictureFile + "\r\n";
			sOut = sOut + sIndent + "  OverViewPartVideoFile: " + this.OverViewPartVideoFile + "\r\n";
			
			if (next != null) sOut += next.ToTagString(nind);
			return (sOut);
		}
	} // ACAcuOverViewPart
} // Com.Torvilio.Acupuncture
