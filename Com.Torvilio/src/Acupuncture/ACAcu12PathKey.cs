/*
 * Maps rows of the Acu12PathKey table onto in-memory objects, persists them and renders them as
 * text. Each object is one record, and its next field chains records into a singly linked list
 * whose head is the object the methods are called on. Write methods walk that chain and call the
 * Acu12PathKey Add, Edit, Delete and Copy stored procedures, reading new keys from the procedure
 * return value. Read methods run a query, fill this object from the first row and append new nodes
 * for later rows. Header reads fill only the list columns plus the name, and mark the status with
 * HeaderOnly. The XML, text, HTML and tag renderers each follow next through the whole chain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Acupuncture {
	/// <summary>
	/// One stored record; the object on which a method is called acts as the head of the chain
	/// reached through next.
	/// </summary>
	[Serializable]
	public class ACAcu12PathKey
	{
		/// <summary>
		/// Database key; zero or below means the object has not been stored yet, and the renderers
		/// and DeleteDB treat it that way.
		/// </summary>
		public int IDX;
		public int XSource_IDX;
		public int XParent_IDX;
		public string XParent_TBL;
		public string XParent_OBJ;
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		public int XCurrent;
		public int XStatus;
		public string A12PathKeySeq;
		public string A12PathKeyName;
		public string A12PathKeyContent;
		public string A12PathKeyPictureFile;
		public string A12PathKeyVideoFile;

		/// <summary>
		/// Link to the following record in the chain, filled by the multi-row readers and by XCopy;
		/// null ends the chain.
		/// </summary>
		public ACAcu12PathKey next;

		/// <summary>
		/// Walks the whole chain from this object and passes each node's A12PathKeyContent by
		/// reference, first to Helper.RemoveLink and then to Helper.SetLink with aList, so either
		/// call can replace the string held in the field.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList)
		{
			for(ACAcu12PathKey cobj = this; cobj != null; cobj = cobj.next) {
				Helper.RemoveLink(ref cobj.A12PathKeyContent);
				Helper.SetLink(ref cobj.A12PathKeyContent, aList);
			}
		}

		/// <summary>
		/// Parent record, set only by GetParentData; it stays null until that method finds a
		/// positive XParent_IDX.
		/// </summary>
		public ACAcu12PathSubPart aParent = null;

		/// <summary>
		/// Stamps both times with the local clock and copies owner, privileges and the current flag
		/// from MDGVar, so a new record already holds the values AddDB sends.
		/// </summary>
		public ACAcu12PathKey()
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
		/// Sets the same defaults as the constructor, so an object that is already in use can be
		/// stamped again before it is saved as a new record.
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
		/// Loads the parent sub-part into aParent, passing the level arguments through; when
		/// XParent_IDX is zero or below, nothing is loaded and aParent keeps its earlier value.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			if(XParent_IDX > 0) {
				aParent = new ACAcu12PathSubPart();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}

		/// <summary>
		/// Uses a local object rather than the aParent field, so asking for the display text loads
		/// nothing into this record.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if(XParent_IDX <= 0) return "";
			ACAcu12PathSubPart aParent = new ACAcu12PathSubPart();
			return aParent.GetDisplayStr(connStr, XParent_IDX);
		}

		/// <summary>
		/// Builds one ACAcu12PathKey element for each node, with the values held as attributes of
		/// an inner ACAcu12PathKeytop element; sTag, when not null or empty, wraps the whole output
		/// once. For example, IDX 5 with name "A" and iHead 0 gives: &lt;ACAcu12PathKey&gt;
		/// &lt;ACAcu12PathKeytop IDX='5' A12PathKeyName='A' /&gt;&lt;/ACAcu12PathKey&gt;.
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string strXML = "";

			if(sTag != "" && sTag != null) {
				strXML = strXML + "<" + sTag + "> ";
			}

			strXML = strXML + "<ACAcu12PathKey> ";
			strXML = strXML + "<ACAcu12PathKeytop ";
			strXML = strXML + "IDX='" + IDX.ToString() + "' ";
			// The record-keeping fields are written only when iHead is positive; the content
			// fields below are written in every case.
			if(iHead > 0) {
				strXML = strXML + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				strXML = strXML + "XParent_IDX='" + XParent_IDX.ToString() + "' "; 
				strXML = strXML + "XParent_TBL='" + XParent_TBL + "' ";
				strXML = strXML + "XParent_OBJ='" + XParent_OBJ + "' ";
				if(null != XCreateTime) strXML = strXML + "XCreateTime='" + XCreateTime.ToString() + "' ";
				if(null != XTime) strXML = strXML + "XTime='" + XTime.ToString() + "' ";
				if(null != XOwner) strXML = strXML + "XOwner='" + XOwner + "' ";
				strXML = strXML + "XReadPrvg='" + XReadPrvg.ToString() + "' "; 
				strXML = strXML + "XWritePrvg='" + XWritePrvg.ToString() + "' "; 
				strXML = strXML + "XCurrent='" + XCurrent.ToString() + "' "; 
				strXML = strXML + "XStatus='" + XStatus.ToString() + "' "; 
			}

			// Null content fields are left out entirely rather than written empty, and
			// SecurityElement.Escape turns quotes, ampersands and angle brackets into entities so
			// the single-quoted attribute stays well formed.
			if(A12PathKeySeq != null) strXML = strXML + "A12PathKeySeq='" + System.Security.SecurityElement.Escape(A12PathKeySeq) + "' ";
			if(A12PathKeyName != null) strXML = strXML + "A12PathKeyName='" + System.Security.SecurityElement.Escape(A12PathKeyName) + "' ";
			if(A12PathKeyContent != null) strXML = strXML + "A12PathKeyContent='" + System.Security.SecurityElement.Escape(A12PathKeyContent) + "' ";
			if(A12PathKeyPictureFile != null) strXML = strXML + "A12PathKeyPictureFile='" + System.Security.SecurityElement.Escape(A12PathKeyPictureFile) + "' ";
			if(A12PathKeyVideoFile != null) strXML = strXML + "A12PathKeyVideoFile='" + System.Security.SecurityElement.Escape(A12PathKeyVideoFile) + "' ";

			strXML = strXML + "/>";

			strXML = strXML + "</ACAcu12PathKey> ";

			// When iOne is zero, the rest of the chain is appended by recursion with an empty tag,
			// so only the outermost call writes the wrapper; any other iOne value renders this
			// node alone.
			if(iOne == 0 && next != null) strXML = strXML + " " + next.ToXML(iOne, "", iHead);

			if(sTag != "" && sTag != null) {
				strXML = strXML + "</" + sTag + "> ";
			}

			return strXML;
		}

		/// <summary>
		/// Inserts every node of the chain with its own connection and returns the new key of the
		/// head node. If the call that adds the first node fails, the exception leaves later nodes
		/// unsaved, while nodes already inserted stay in the table.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int iR = 0;
			int iFirst = 0;
			string sActivity = "";
			
			for(ACAcu12PathKey cobj = this; cobj != null; cobj = cobj.next) {
				// Every node takes the head's XParent_IDX before it is sent, so the whole chain is
				// stored under one parent, whatever each node held before.
				int iXParent_IDX = XParent_IDX;
				cobj.XParent_IDX = iXParent_IDX;
				SqlConnection myConnection = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("Acu12PathKeyAdd", myConnection);
				myCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterRV = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterRV.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterRV);

				// Empty parent table and object names get these defaults, and they are written
				// back into the object, so the null branches below never fire for these two
				// values.
				if(cobj.XParent_TBL == null || cobj.XParent_TBL == "") cobj.XParent_TBL = "Acu12PathSubPart";
				if(cobj.XParent_OBJ == null || cobj.XParent_OBJ == "") cobj.XParent_OBJ = "ACAcu12PathSubPart";

				SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				paramXSource_IDX.Value = cobj.XSource_IDX;
				myCommand.Parameters.Add(paramXSource_IDX);

				SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				paramXParent_IDX.Value = cobj.XParent_IDX;
				myCommand.Parameters.Add(paramXParent_IDX);

				SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if(cobj.XParent_TBL == null)
					paramXParent_TBL.Value = System.DBNull.Value;
				else
					paramXParent_TBL.Value = cobj.XParent_TBL;
				myCommand.Parameters.Add(paramXParent_TBL);

				SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if(cobj.XParent_OBJ == null)
					paramXParent_OBJ.Value = System.DBNull.Value;
				else
					paramXParent_OBJ.Value = cobj.XParent_OBJ;
				myCommand.Parameters.Add(paramXParent_OBJ);

				SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if(cobj.XCreateTime == null)
					paramXCreateTime.Value = System.DBNull.Value;
				else
					paramXCreateTime.Value = cobj.XCreateTime;
				myCommand.Parameters.Add(paramXCreateTime);

				SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if(cobj.XTime == null)
					paramXTime.Value = System.DBNull.Value;
				else
					paramXTime.Value = cobj.XTime;
				myCommand.Parameters.Add(paramXTime);

				SqlParameter paramXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if(cobj.XOwner == null)
					paramXOwner.Value = System.DBNull.Value;
				else
					paramXOwner.Value = cobj.XOwner;
				myCommand.Parameters.Add(paramXOwner);

				SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				paramXReadPrvg.Value = cobj.XReadPrvg;
				myCommand.Parameters.Add(paramXReadPrvg);

				SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				paramXWritePrvg.Value = cobj.XWritePrvg;
				myCommand.Parameters.Add(paramXWritePrvg);

				SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				paramXCurrent.Value = cobj.XCurrent;
				myCommand.Parameters.Add(paramXCurrent);

				SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				paramXStatus.Value = cobj.XStatus;
				myCommand.Parameters.Add(paramXStatus);

				SqlParameter paramA12PathKeySeq = new SqlParameter("@A12PathKeySeq", SqlDbType.NVarChar, 32);
				if(cobj.A12PathKeySeq == null)
					paramA12PathKeySeq.Value = System.DBNull.Value;
				else
					paramA12PathKeySeq.Value = cobj.A12PathKeySeq;
				myCommand.Parameters.Add(paramA12PathKeySeq);

				SqlParameter paramA12PathKeyName = new SqlParameter("@A12PathKeyName", SqlDbType.NVarChar, 128);
				if(cobj.A12PathKeyName == null)
					paramA12PathKeyName.Value = System.DBNull.Value;
				else
					paramA12PathKeyName.Value = cobj.A12PathKeyName;
				myCommand.Parameters.Add(paramA12PathKeyName);

				// NText carries no length, so content of any size is passed; the other text
				// parameters are sized to their columns.
				SqlParameter paramA12PathKeyContent = new SqlParameter("@A12PathKeyContent", SqlDbType.NText);
				if(cobj.A12PathKeyContent == null)
					paramA12PathKeyContent.Value = System.DBNull.Value;
				else
					paramA12PathKeyContent.Value = cobj.A12PathKeyContent;
				myCommand.Parameters.Add(paramA12PathKeyContent);

				SqlParameter paramA12PathKeyPictureFile = new SqlParameter("@A12PathKeyPictureFile", SqlDbType.NVarChar, 1024);
				if(cobj.A12PathKeyPictureFile == null)
					paramA12PathKeyPictureFile.Value = System.DBNull.Value;
				else
					paramA12PathKeyPictureFile.Value = cobj.A12PathKeyPictureFile;
				myCommand.Parameters.Add(paramA12PathKeyPictureFile);

				SqlParameter paramA12PathKeyVideoFile = new SqlParameter("@A12PathKeyVideoFile", SqlDbType.NVarChar, 1024);
				if(cobj.A12PathKeyVideoFile == null)
					paramA12PathKeyVideoFile.Value = System.DBNull.Value;
				else
					paramA12PathKeyVideoFile.Value = cobj.A12PathKeyVideoFile;
				myCommand.Parameters.Add(paramA12PathKeyVideoFile);

				myConnection.Open();
				myCommand.ExecuteNonQuery();
				myConnection.Close();

				// The stored procedure's return value is taken as the new key and written into the
				// node, so the object can be edited or deleted afterwards.
				iR = (int) parameterRV.Value;
				cobj.IDX = iR;

				if(fChild) {
				}

				// Keeps the first positive key seen; a zero or negative return lets a later node's
				// key take its place.
				if(iFirst <= 0) iFirst = iR;
			}

			return iFirst;
		}

		/// <summary>
		/// Runs Acu12PathKeyCopy on the record with key iIDX, passing the current flag and status
		/// the copy should get, and returns the procedure's return value; a key of zero or below
		/// returns 0 with no database call.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if(iIDX <= 0) return 0;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand("Acu12PathKeyCopy", myConnection);
			myCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter parameterRV = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			parameterRV.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(parameterRV);

			SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			paramIDX.Value = iIDX;
			myCommand.Parameters.Add(paramIDX);

			SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			paramXCurrent.Value = iCurrent;
			myCommand.Parameters.Add(paramXCurrent);

			SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			paramXStatus.Value = iStatus;
			myCommand.Parameters.Add(paramXStatus);

			myConnection.Open();
			myCommand.ExecuteNonQuery();
			int retVal = (int) parameterRV.Value;
			myConnection.Close();

			return retVal;
		}

		/// <summary>
		/// Looks up a current record with the same name and source as ap, and the same parent when
		/// that parent is positive; it returns the key of the first match or -1. A scratch object
		/// is used so this record is not overwritten by the lookup.
		/// </summary>
		public int CheckNameDB(string connStr, ACAcu12PathKey ap)
		{
			ACAcu12PathKey apT = new ACAcu12PathKey();
			apT.FindByA12PathKeyName(connStr, ap.A12PathKeyName, ap.XSource_IDX, ap.XParent_IDX);
			if(apT.IDX > 0) return apT.IDX;
			else return -1;
		}

		/// <summary>
		/// Saves each node of the chain, choosing per node between Acu12PathKeyEdit for a positive
		/// IDX and Acu12PathKeyAdd otherwise, and returns the first positive key the procedures
		/// return.
		/// </summary>
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			ACAcu12PathKey cobj = this;
			int iR = 0;
			int iFirst = 0;
			string sActivity = "";
			
			for(cobj = this; cobj != null; cobj = cobj.next) {
				// As in AddDB, each node is saved under the head's parent key.
				int iXParent_IDX = XParent_IDX;
				cobj.XParent_IDX = iXParent_IDX;
 				// With fCheckName set, the node's own key is replaced by the key of a matching
 				// name, so a name match turns the save into an edit of that record and no match
 				// (-1) turns it into an add.
 				if(fCheckName) cobj.IDX = CheckNameDB(connStr, cobj);
				SqlConnection myConnection = new SqlConnection(connStr);
				SqlConnection myConnect2 = new SqlConnection(connStr);
				sActivity = "Acu12PathKeyAdd";
				if(cobj.IDX > 0) sActivity = "Acu12PathKeyEdit";

				SqlCommand myCommand = new SqlCommand(sActivity, myConnect2);
				myCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterRV = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterRV.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterRV);

				if(cobj.XParent_TBL == null || cobj.XParent_TBL == "") cobj.XParent_TBL = "Acu12PathSubPart";
				if(cobj.XParent_OBJ == null || cobj.XParent_OBJ == "") cobj.XParent_OBJ = "ACAcu12PathSubPart";

				SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				paramXSource_IDX.Value = cobj.XSource_IDX;
				myCommand.Parameters.Add(paramXSource_IDX);

				SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				paramXParent_IDX.Value = cobj.XParent_IDX;
				myCommand.Parameters.Add(paramXParent_IDX);

				SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if(cobj.XParent_TBL == null)
					paramXParent_TBL.Value = System.DBNull.Value;
				else
					paramXParent_TBL.Value = cobj.XParent_TBL;
				myCommand.Parameters.Add(paramXParent_TBL);

				SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if(cobj.XParent_OBJ == null)
					paramXParent_OBJ.Value = System.DBNull.Value;
				else
					paramXParent_OBJ.Value = cobj.XParent_OBJ;
				myCommand.Parameters.Add(paramXParent_OBJ);

				SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if(cobj.XCreateTime == null)
					paramXCreateTime.Value = System.DBNull.Value;
				else
					paramXCreateTime.Value = cobj.XCreateTime;
				myCommand.Parameters.Add(paramXCreateTime);

				SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if(cobj.XTime == null)
					paramXTime.Value = System.DBNull.Value;
				else
					paramXTime.Value = cobj.XTime;
				myCommand.Parameters.Add(paramXTime);

				SqlParameter paramXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if(cobj.XOwner == null)
					paramXOwner.Value = System.DBNull.Value;
				else
					paramXOwner.Value = cobj.XOwner;
				myCommand.Parameters.Add(paramXOwner);

				SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				paramXReadPrvg.Value = cobj.XReadPrvg;
				myCommand.Parameters.Add(paramXReadPrvg);

				SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				paramXWritePrvg.Value = cobj.XWritePrvg;
				myCommand.Parameters.Add(paramXWritePrvg);

				SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				paramXCurrent.Value = cobj.XCurrent;
				myCommand.Parameters.Add(paramXCurrent);

				SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				paramXStatus.Value = cobj.XStatus;
				myCommand.Parameters.Add(paramXStatus);

				SqlParameter paramA12PathKeySeq = new SqlParameter("@A12PathKeySeq", SqlDbType.NVarChar, 32);
				if(cobj.A12PathKeySeq == null)
					paramA12PathKeySeq.Value = System.DBNull.Value;
				else
					paramA12PathKeySeq.Value = cobj.A12PathKeySeq;
				myCommand.Parameters.Add(paramA12PathKeySeq);

				SqlParameter paramA12PathKeyName = new SqlParameter("@A12PathKeyName", SqlDbType.NVarChar, 128);
				if(cobj.A12PathKeyName == null)
					paramA12PathKeyName.Value = System.DBNull.Value;
				else
					paramA12PathKeyName.Value = cobj.A12PathKeyName;
				myCommand.Parameters.Add(paramA12PathKeyName);

				SqlParameter paramA12PathKeyContent = new SqlParameter("@A12PathKeyContent", SqlDbType.NText);
				if(cobj.A12PathKeyContent == null)
					paramA12PathKeyContent.Value = System.DBNull.Value;
				else
					paramA12PathKeyContent.Value = cobj.A12PathKeyContent;
				myCommand.Parameters.Add(paramA12PathKeyContent);

				SqlParameter paramA12PathKeyPictureFile = new SqlParameter("@A12PathKeyPictureFile", SqlDbType.NVarChar, 1024);
				if(cobj.A12PathKeyPictureFile == null)
					paramA12PathKeyPictureFile.Value = System.DBNull.Value;
				else
					paramA12PathKeyPictureFile.Value = cobj.A12PathKeyPictureFile;
				myCommand.Parameters.Add(paramA12PathKeyPictureFile);

				SqlParameter paramA12PathKeyVideoFile = new SqlParameter("@A12PathKeyVideoFile", SqlDbType.NVarChar, 1024);
				if(cobj.A12PathKeyVideoFile == null)
					paramA12PathKeyVideoFile.Value = System.DBNull.Value;
				else
					paramA12PathKeyVideoFile.Value = cobj.A12PathKeyVideoFile;
				myCommand.Parameters.Add(paramA12PathKeyVideoFile);
				// Only the edit procedure receives @IDX; the add call sends the same parameters
				// without it.
				if(cobj.IDX > 0) {
					SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
					paramIDX.Value = cobj.IDX;
					myCommand.Parameters.Add(paramIDX);
				}

				myConnect2.Open();
				myCommand.ExecuteNonQuery();
				myConnect2.Close();

				iR = (int)parameterRV.Value;

				if(fChild) {
				}

				// Example: if the chain's procedures return 0 and then 17, iFirst ends as 17; each
				// node's IDX is still set to its own return value, including 0.
				if(iFirst <= 0) iFirst = iR;
				cobj.IDX = iR;
			}
			{ Console.WriteLine("ACu12PathKey {0} {1} => {2}", sActivity, this.A12PathKeyName, iFirst); }
			return iFirst;
		}

		/// <summary>
		/// Deletes each node by key, one connection per node, and returns 1 when the whole chain is
		/// processed. On reaching a node with IDX zero or below, it returns 0 at once: nodes before
		/// that one are already deleted and nodes after it are left.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
			for(ACAcu12PathKey cobj = this; cobj != null; cobj = cobj.next) {
				if(fChild) {
				}
				if(cobj.IDX <= 0) return 0;

				SqlConnection myConnection = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("Acu12PathKeyDelete", myConnection);
				myCommand.CommandType = CommandType.StoredProcedure;
			
				SqlParameter parameterRV = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterRV.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterRV);
			
				SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				paramIDX.Value = cobj.IDX;
				myCommand.Parameters.Add(paramIDX);

				myConnection.Open();
				myCommand.ExecuteNonQuery();
				myConnection.Close();
			}

			return 1;
		}
 
		/// <summary>
		/// Builds display text from the key followed by the sequence and name of the current
		/// record, each put after " : " when not null. For example, key 42 with sequence "3" and
		/// name "Lung" gives "42 : 3 : Lung"; when no current row has that key, the result is just
		/// "42".
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string sStr = iID.ToString()??"";
				
			string myQuery = "SELECT A12PathKeySeq,A12PathKeyName FROM Acu12PathKey WHERE XCurrent=1 AND IDX=" + iID.ToString();

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();

			while (myReader.Read()) {
				if(!myReader.IsDBNull(0)) sStr += " : " + myReader.GetString(0);
				if(!myReader.IsDBNull(1)) sStr += " : " + myReader.GetString(1);
			}
			myReader.Close();
			myConnection.Close();

			return sStr;
		}

 		/// <summary>
 		/// Loads the record with key iID into this object whatever its XCurrent value; it returns 1
 		/// even when no row is found, in which case the object is left unchanged.
 		/// </summary>
 		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM Acu12PathKey WHERE IDX=" + iID.ToString();
	
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

 		/// <summary>
 		/// Loads the record with key iID together with every other record that has the same parent,
 		/// so the result chain holds the record and its siblings; the IDX != condition keeps the
 		/// record from being read twice.
 		/// </summary>
 		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM Acu12PathKey WHERE IDX=" + iID.ToString() +
				" UNION ALL SELECT * FROM Acu12PathKey WHERE XPARENT_IDX IN " + 
				" (SELECT XPARENT_IDX FROM Acu12PathKey WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
	
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads the current children of parent iPar into a chain headed by this object.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * from Acu12PathKey where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Shared reader for full rows. The first row fills this object and each later row fills a
		/// new node linked after the previous one. Columns are read by position 0 to 16, so the
		/// query must return the table columns in this exact order. Null columns leave the field as
		/// it was, so defaults from the constructor survive.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			ACAcu12PathKey cobj;
			ACAcu12PathKey pobj = null;
            {
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

                myConnection.Open();
                SqlDataReader myReader = myCommand.ExecuteReader();

                int iC = 0;
                while (myReader.Read())
                {
                    if (iC == 0) cobj = this;
                    else cobj = new ACAcu12PathKey();
                    iC = iC + 1;
                    if (pobj != null) pobj.next = cobj;
                    if (!myReader.IsDBNull(0)) cobj.IDX = myReader.GetInt32(0);
                    if (!myReader.IsDBNull(1)) cobj.XSource_IDX = myReader.GetInt32(1);
                    if (!myReader.IsDBNull(2)) cobj.XParent_IDX = myReader.GetInt32(2);
                    if (!myReader.IsDBNull(3)) cobj.XParent_TBL = myReader.GetString(3);
                    if (!myReader.IsDBNull(4)) cobj.XParent_OBJ = myReader.GetString(4);
                    if (!myReader.IsDBNull(5)) cobj.XCreateTime = myReader.GetDateTime(5);
                    if (!myReader.IsDBNull(6)) cobj.XTime = myReader.GetDateTime(6);
                    if (!myReader.IsDBNull(7)) cobj.XOwner = myReader.GetString(7);
                    if (!myReader.IsDBNull(8)) cobj.XReadPrvg = myReader.GetInt32(8);
                    if (!myReader.IsDBNull(9)) cobj.XWritePrvg = myReader.GetInt32(9);
                    if (!myReader.IsDBNull(10)) cobj.XCurrent = myReader.GetInt32(10);
                    if (!myReader.IsDBNull(11)) cobj.XStatus = myReader.GetInt32(11);

                    if (!myReader.IsDBNull(12)) cobj.A12PathKeySeq = myReader.GetString(12);
                    if (!myReader.IsDBNull(13)) cobj.A12PathKeyName = myReader.GetString(13);
                    if (!myReader.IsDBNull(14)) cobj.A12PathKeyContent = myReader.GetString(14);
                    if (!myReader.IsDBNull(15)) cobj.A12PathKeyPictureFile = myReader.GetString(15);
                    if (!myReader.IsDBNull(16)) cobj.A12PathKeyVideoFile = myReader.GetString(16);

                    pobj = cobj;
                }
                myReader.Close();
                myConnection.Close();
            }
			return 1;
		}

		/// <summary>
		/// Returns the column list used by every header query below: 13 columns, with the name at
		/// position 12 and none of the sequence, content or file fields.
		/// </summary>
		public string GetDBHeadFields()
		{
			return "Acu12PathKey.IDX,Acu12PathKey.XSource_IDX,Acu12PathKey.XParent_IDX,Acu12PathKey.XParent_TBL,Acu12PathKey.XParent_OBJ,Acu12PathKey.XCreateTime,Acu12PathKey.XTime,Acu12PathKey.XOwner,Acu12PathKey.XReadPrvg,Acu12PathKey.XWritePrvg,Acu12PathKey.XCurrent,Acu12PathKey.XStatus,Acu12PathKey.A12PathKeyName";
		}

 		/// <summary>
 		/// Header read of a single record by key; like GetDB it does not filter on XCurrent.
 		/// </summary>
 		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT Acu12PathKey.IDX,Acu12PathKey.XSource_IDX,Acu12PathKey.XParent_IDX,Acu12PathKey.XParent_TBL,Acu12PathKey.XParent_OBJ,Acu12PathKey.XCreateTime,Acu12PathKey.XTime,Acu12PathKey.XOwner,Acu12PathKey.XReadPrvg,Acu12PathKey.XWritePrvg,Acu12PathKey.XCurrent,Acu12PathKey.XStatus,Acu12PathKey.A12PathKeyName FROM Acu12PathKey WHERE IDX=" + iID.ToString();
	
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT Acu12PathKey.IDX,Acu12PathKey.XSource_IDX,Acu12PathKey.XParent_IDX,Acu12PathKey.XParent_TBL,Acu12PathKey.XParent_OBJ,Acu12PathKey.XCreateTime,Acu12PathKey.XTime,Acu12PathKey.XOwner,Acu12PathKey.XReadPrvg,Acu12PathKey.XWritePrvg,Acu12PathKey.XCurrent,Acu12PathKey.XStatus,Acu12PathKey.A12PathKeyName from Acu12PathKey where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// The filter text is placed directly after the table name, so it must supply its own WHERE
		/// keyword; the current-record condition is then joined with AND. An empty or null filter
		/// reads every current record.
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT Acu12PathKey.IDX,Acu12PathKey.XSource_IDX,Acu12PathKey.XParent_IDX,Acu12PathKey.XParent_TBL,Acu12PathKey.XParent_OBJ,Acu12PathKey.XCreateTime,Acu12PathKey.XTime,Acu12PathKey.XOwner,Acu12PathKey.XReadPrvg,Acu12PathKey.XWritePrvg,Acu12PathKey.XCurrent,Acu12PathKey.XStatus,Acu12PathKey.A12PathKeyName from Acu12PathKey ";
			if(sFilter != null && sFilter != "") myQuery += sFilter + " AND Acu12PathKey.XCurrent = 1";
			else myQuery += " WHERE Acu12PathKey.XCurrent = 1";
			
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Here the base query already ends in a WHERE clause, so sFilter must start with a
		/// connector such as AND. DISTINCT and TOP are placed before the column list, and an nMax
		/// of zero or below means no row limit.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT ";
			if(IsDistinct) myQuery += " DISTINCT";
			if(nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString();
			myQuery += " Acu12PathKey.IDX,Acu12PathKey.XSource_IDX,Acu12PathKey.XParent_IDX,Acu12PathKey.XParent_TBL,Acu12PathKey.XParent_OBJ,Acu12PathKey.XCreateTime,Acu12PathKey.XTime,Acu12PathKey.XOwner,Acu12PathKey.XReadPrvg,Acu12PathKey.XWritePrvg,Acu12PathKey.XCurrent,Acu12PathKey.XStatus,Acu12PathKey.A12PathKeyName from Acu12PathKey WHERE XCurrent = 1 ";
			if(sFilter != null && sFilter != "") myQuery += sFilter + " AND Acu12PathKey.XCurrent = 1";
			
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Lets a caller write a full query with the token $HEADFIELDS, which is replaced by the
		/// header column list, so the row layout still matches what GetDBHeadbySql reads.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string myQuery = sQuery.Replace("$HEADFIELDS", "Acu12PathKey.IDX,Acu12PathKey.XSource_IDX,Acu12PathKey.XParent_IDX,Acu12PathKey.XParent_TBL,Acu12PathKey.XParent_OBJ,Acu12PathKey.XCreateTime,Acu12PathKey.XTime,Acu12PathKey.XOwner,Acu12PathKey.XReadPrvg,Acu12PathKey.XWritePrvg,Acu12PathKey.XCurrent,Acu12PathKey.XStatus,Acu12PathKey.A12PathKeyName");

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Fills the chain from header rows in the same way as GetDBbySql, but reads only the 13
		/// header columns, so the sequence, content and file fields of these objects keep their
		/// previous values.
		/// </summary>
		public int GetDBHeadbySql(string connStr,string myQuery,int cLevel, int maxLevel)
		{
			ACAcu12PathKey cobj;
			ACAcu12PathKey pobj = null;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();

			int iC = 0;
			while (myReader.Read()) {
				if(iC == 0) cobj = this;
				else cobj = new ACAcu12PathKey();
				iC = iC+1;
				if(pobj != null) pobj.next = cobj;
				if(!myReader.IsDBNull(0)) cobj.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) cobj.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) cobj.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) cobj.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4)) cobj.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5)) cobj.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) cobj.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) cobj.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8)) cobj.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) cobj.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) cobj.XCurrent = myReader.GetInt32(10);
				// HeaderOnly is added to the stored status, so XStatus on these objects differs
				// from the database value by that amount and tells later code that the content
				// fields were not loaded.
				if(!myReader.IsDBNull(11)) cobj.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;

				if(!myReader.IsDBNull(12)) cobj.A12PathKeyName = myReader.GetString(12);

				pobj = cobj;
			}
			myReader.Close();
			myConnection.Close();
			return 1;
		} 
 
		/// <summary>
		/// Same header load, but each node, including this object, is also added to aList, so
		/// callers get both the linked chain and a list in row order.
		/// </summary>
		public int GetDBHeadbySql(string connStr,string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			ACAcu12PathKey cobj;
			ACAcu12PathKey pobj = null;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();

			int iC = 0;
			while (myReader.Read()) {
				if(iC == 0) cobj = this;
				else cobj = new ACAcu12PathKey();
				iC = iC+1;
				if(pobj != null) pobj.next = cobj;
				if(!myReader.IsDBNull(0)) cobj.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) cobj.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) cobj.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) cobj.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4)) cobj.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5)) cobj.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) cobj.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) cobj.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8)) cobj.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) cobj.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) cobj.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11)) cobj.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;

				if(!myReader.IsDBNull(12)) cobj.A12PathKeyName = myReader.GetString(12);

				aList.Add(cobj);
				pobj = cobj;
			}
			myReader.Close();
			myConnection.Close();
			return 1;
		} 
 
		/// <summary>
		/// Full-row variant that, like the header list reader above, both links the nodes and adds
		/// each one to aList, reading columns 0 to 16 by position.
		/// </summary>
		public int GetDBbySql(string connStr,string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			ACAcu12PathKey cobj;
			ACAcu12PathKey pobj = null;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();

			int iC = 0;
			while (myReader.Read()) {
				if(iC == 0) cobj = this;
				else cobj = new ACAcu12PathKey();
				iC = iC+1;
				if(pobj != null) pobj.next = cobj;

				if(!myReader.IsDBNull(0)) cobj.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) cobj.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) cobj.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) cobj.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4)) cobj.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5)) cobj.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) cobj.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) cobj.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8)) cobj.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) cobj.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) cobj.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11)) cobj.XStatus = myReader.GetInt32(11);

				if(!myReader.IsDBNull(12)) cobj.A12PathKeySeq = myReader.GetString(12);
				if(!myReader.IsDBNull(13)) cobj.A12PathKeyName = myReader.GetString(13);
				if(!myReader.IsDBNull(14)) cobj.A12PathKeyContent = myReader.GetString(14);
				if(!myReader.IsDBNull(15)) cobj.A12PathKeyPictureFile = myReader.GetString(15);
				if(!myReader.IsDBNull(16)) cobj.A12PathKeyVideoFile = myReader.GetString(16);

				aList.Add(cobj);
				pobj = cobj;
			}
			myReader.Close();
			myConnection.Close();
			return 1;
		} 
 
		/// <summary>
		/// Collects into aList the keys of every current record with this source and exact name;
		/// quotes in the name are doubled before the value goes inside the N'...' literal, and a
		/// null name matches an empty one.
		/// </summary>
		public void FindByA12PathKeyName(string connStr, string sValue, int iSource, int iParent,ArrayList aList)
		{
			string myQuery = "SELECT IDX from Acu12PathKey where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + 
				" AND A12PathKeyName = N'" + (sValue ?? "").Replace("'", "''") + "'";
			
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();

			while (myReader.Read()) {
				if(!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
			}
			myReader.Close();
			myConnection.Close();
		}
 
		/// <summary>
		/// Loads every current record matching source, name and, when iParent is positive, parent
		/// into this object's chain; CheckNameDB reads the resulting IDX, which stays unchanged
		/// when nothing matches.
		/// </summary>
		public void FindByA12PathKeyName(string connStr, string sValue, int iSource, int iParent)
		{
			string myQuery = "SELECT * from Acu12PathKey where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + 
				((iParent > 0) ? String.Format(" AND XParent_IDX=" + iParent.ToString()) : "") + "  AND A12PathKeyName = N'" + (sValue ?? "").Replace("'", "''") + "'";

			GetDBbySql(connStr, myQuery, 0, -1);
		}
 
		/// <summary>
		/// Returns the final node of the chain that starts at this object; because the loop starts
		/// at this, the result is never null.
		/// </summary>
		public ACAcu12PathKey GetLast()
		{
			for(ACAcu12PathKey cobj = this; cobj != null; cobj = cobj.next) {
				if(cobj.next == null) return cobj;
			}
			return null;
		}
 
		/// <summary>
		/// Copies field values from the chain starting at bp into this object and into new nodes
		/// linked after it, one for each source node. IDX is not copied: this object keeps its own
		/// key and the added nodes start at 0, so saving them goes through the add path. It returns
		/// 0 when bp is null and 1 otherwise.
		/// </summary>
		public int XCopy(ACAcu12PathKey bp)
		{
			if(bp == null) return 0;
			int iC = 0;
			ACAcu12PathKey pobj = null;
			ACAcu12PathKey cobj = this;
			ACAcu12PathKey sobj = cobj;
				
			for(ACAcu12PathKey aobj = bp; aobj != null; aobj = aobj.next) {
				// The first source node is written into this object itself; every later one gets a
				// fresh node appended to the previous target.
				if(iC != 0) {
					cobj = new ACAcu12PathKey();
					pobj.next = cobj;
				}
				iC++;
				cobj.XSource_IDX = aobj.XSource_IDX;
				cobj.XParent_IDX = aobj.XParent_IDX;
				cobj.XParent_TBL = aobj.XParent_TBL;
				cobj.XParent_OBJ = aobj.XParent_OBJ;
				cobj.XCreateTime = aobj.XCreateTime;
				cobj.XTime = aobj.XTime;
				cobj.XOwner = aobj.XOwner;
				cobj.XReadPrvg = aobj.XReadPrvg;
				cobj.XWritePrvg = aobj.XWritePrvg;
				cobj.XCurrent = aobj.XCurrent;
				cobj.XStatus = aobj.XStatus;
				cobj.A12PathKeySeq = aobj.A12PathKeySeq;
				cobj.A12PathKeyName = aobj.A12PathKeyName;
				cobj.A12PathKeyContent = aobj.A12PathKeyContent;
				cobj.A12PathKeyPictureFile = aobj.A12PathKeyPictureFile;
				cobj.A12PathKeyVideoFile = aobj.A12PathKeyVideoFile;

				pobj = cobj;
			}
			return 1;
		}

		/// <summary>
		/// Plain-text dump of the chain, one "name: value" line per field, each line indented by
		/// nind spaces; iopt above zero adds the record-keeping fields.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string sStr = "";

			// A record with no key renders as empty, and because the recursion below is skipped,
			// the nodes after it are not printed either.
			if(IDX <= 0) return sStr;

			string sBlank = "";
			for(int ic=0; ic<nind; ic++) sBlank += " ";

			sStr = sStr + sBlank + "*IDX: " + IDX.ToString() + "\r\n";
			if(iopt > 0) {
				sStr = sStr + sBlank + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				sStr = sStr + sBlank + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				sStr = sStr + sBlank + "XParent_TBL: " + XParent_TBL + "\r\n";
				sStr = sStr + sBlank + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if(null != XCreateTime) sStr = sStr + sBlank + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if(null != XTime) sStr = sStr + sBlank + "XTime: " + XTime.ToString() + "\r\n";
				if(null != XOwner) sStr = sStr + sBlank + "XOwner: " + XOwner + "\r\n";
				sStr = sStr + sBlank + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				sStr = sStr + sBlank + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				sStr = sStr + sBlank + "XCurrent: " + XCurrent.ToString() + "\r\n";
				sStr = sStr + sBlank + "XStatus: " + XStatus.ToString() + "\r\n";
			}

			sStr = sStr + sBlank + "A12PathKeySeq: " + A12PathKeySeq + "\r\n";
			sStr = sStr + sBlank + "A12PathKeyName: " + A12PathKeyName + "\r\n";
			sStr = sStr + sBlank + "A12PathKeyContent: " + A12PathKeyContent + "\r\n";
			sStr = sStr + sBlank + "A12PathKeyPictureFile: " + A12PathKeyPictureFile + "\r\n";
			sStr = sStr + sBlank + "A12PathKeyVideoFile: " + A12PathKeyVideoFile + "\r\n";

			// Following nodes are separated by a blank line and use the same indent and options.
			if(next != null) sStr = sStr + "\r\n" + next.ToString(nind, iopt);

			return sStr;
		}

		/// <summary>
		/// Renders the key as a link with an ACAcu12PathKey: target and each content field as an
		/// HTML paragraph; nind becomes that many &amp;nbsp; entities and values pass through
		/// HtmlEncode. As in ToString, output stops at the first node without a key.
		/// </summary>
		public string ToHTML(int nind)
		{
			string sStr = "";

			if(IDX <= 0) return sStr;

			string sBlank = "";
			for(int ic=0; ic<nind; ic++) sBlank += "&nbsp;";

			sStr = sStr + "<P class=\"MsoNormal\"><span>" + sBlank + "<b>*Acu12PathKey: </b></span><a href=\"ACAcu12PathKey:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			sStr = sStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>A12PathKeySeq: </b>" + System.Net.WebUtility.HtmlEncode(A12PathKeySeq) + "</span></P>";
			sStr = sStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>A12PathKeyName: </b>" + System.Net.WebUtility.HtmlEncode(A12PathKeyName) + "</span></P>";
			sStr = sStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>A12PathKeyContent: </b>" + System.Net.WebUtility.HtmlEncode(A12PathKeyContent) + "</span></P>";
			sStr = sStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>A12PathKeyPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(A12PathKeyPictureFile) + "</span></P>";
			sStr = sStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>A12PathKeyVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(A12PathKeyVideoFile) + "</span></P>";

			if(next != null) sStr = sStr + next.ToHTML(nind);

			return sStr;
		}

		/// <summary>
		/// Renders each node as indented text that starts with a
		/// &lt;&lt;key@ACAcu12PathKey:key&gt;&gt; marker, for example
		/// &lt;&lt;7@ACAcu12PathKey:7&gt;&gt; for key 7, followed by the content fields indented
		/// two more spaces.
		/// </summary>
		public string ToTagString(int nind)
		{
			string sStr = "";

			if(IDX <= 0) return sStr;

			string sBlank = "";
			for(int ic=0; ic<nind; ic++) sBlank += " ";

			sStr = sStr + sBlank + "*Acu12PathKey:<<" + IDX.ToString() + "@ACAcu12PathKey:" + IDX.ToString() + ">>\r\n";
			sStr = sStr + sBlank + "  A12PathKeySeq: " + A12PathKeySeq + "\r\n";
			sStr = sStr + sBlank + "  A12PathKeyName: " + A12PathKeyName + "\r\n";
			sStr = sStr + sBlank + "  A12PathKeyContent: " + A12PathKeyContent + "\r\n";
			sStr = sStr + sBlank + "  A12PathKeyPictureFile: " + A12PathKeyPictureFile + "\r\n";
			sStr = sStr + sBlank + "  A12PathKeyVideoFile: " + A12PathKeyVideoFile + "\r\n";

			if(next != null) sStr = sStr + next.ToTagString(nind);

			return sStr;
		}
	}
}
