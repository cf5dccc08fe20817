/*
 * Maps rows of the AcuCaseStudyChapter table to ACAcuCaseStudyChapter objects and back, using
 * stored procedures for add, edit, copy and delete and SELECT queries for loading. Each object is
 * one chapter row; sibling chapters form a singly linked chain through next, and each chapter can
 * own a chain of ACAcuCaseStudySection children through aAcuCaseStudySection. Save, delete,
 * serialize and link methods walk the whole chain from the node they are called on, and with
 * fChild set they also hand the newly returned IDX to the child sections as their XParent_IDX
 * before saving them. Loaders fill the called object from the first result row and append new
 * nodes for later rows, then recurse into sections until maxLevel is reached. Header loaders read
 * only the first 13 columns and mark the result through XStatus.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Acupuncture {
	/// <summary>
	/// One chapter row plus its links. The object on which a method is called is also the head of
	/// its sibling chain, so most instance methods act on this node and every node after it.
	/// </summary>
	[Serializable]
	public class ACAcuCaseStudyChapter { 
		/// <summary>
		/// Key of the row. Add and edit calls set it from the stored procedure's return value.
		/// Values of zero or below count as "not saved": EditDB then adds instead of editing, and
		/// DeleteDB and the text and HTML renderers stop at such a node.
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
		public string CaseStudyChapter;
		public string CaseStudyChapterName;
		public string CaseStudyChapterContent;
		public string CaseStudyChapterPictureFile;
		public string CaseStudyChapterVideoFile;

		/// <summary>
		/// Head of this chapter's section chain. Loaders fill it only when the level limit allows,
		/// and savers pass this chapter's IDX down to it as XParent_IDX.
		/// </summary>
		public ACAcuCaseStudySection aAcuCaseStudySection;
		/// <summary>
		/// Next sibling chapter. Null ends the chain.
		/// </summary>
		public ACAcuCaseStudyChapter next;

		// Editor functions
		public void ResetLink (List<SubjectXX> aList) {
			// Visits every chapter in the chain. Each one's content first has its links stripped
			// and then rebuilt from aList, so links from an earlier pass are not doubled. The same
			// list is then passed into the section chain.
			for (ACAcuCaseStudyChapter acOne = this; acOne != null; acOne = acOne.next) {
			    Helper.RemoveLink (ref acOne.CaseStudyChapterContent);
			    Helper.SetLink (ref acOne.CaseStudyChapterContent, aList);
				if (acOne.aAcuCaseStudySection != null) acOne.aAcuCaseStudySection.ResetLink (aList);
			}
		}

		/// <summary>
		/// New objects are stamped with the current time, the current user and the privilege and
		/// current values held in MDGVar, and get the Actived status. Loaders then overwrite each
		/// field that has a non-null column value.
		/// </summary>
		public ACAcuCaseStudyChapter () {
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = MDGVar.CurrentUserID;
			XReadPrvg = MDGVar.ReadPrivilege;
			XWritePrvg = MDGVar.WritePrivilege;
			XCurrent = (int)MDGVar.XCurrent.Current;
			XStatus = (int)RecordStatusEnum.Actived;
		}


		/// <summary>
		/// Sets the same defaults as the constructor. Use it to restamp an object that is being
		/// reused, for example before saving it again as a new row.
		/// </summary>
		public void Init () {
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = MDGVar.CurrentUserID;
			XReadPrvg = MDGVar.ReadPrivilege;
			XWritePrvg = MDGVar.WritePrivilege;
			XCurrent = (int)MDGVar.XCurrent.Current;
			XStatus = (int)RecordStatusEnum.Actived;
		}

		// public functions
		public string ToXML (int iOne, string sTag, int iHead) {
			// iOne == 0 serializes this node and every node after it. Any other value serializes
			// this node alone. iHead > 0 adds the header attributes, and sTag, when it is not
			// empty, wraps the output in an outer element.
			string ss = "";
			if (sTag != "" && sTag != null) {
				ss = ss + "<" + sTag + "> ";
			}
			ss = ss + "<ACAcuCaseStudyChapter> ";
			ss = ss + "<ACAcuCaseStudyChaptertop ";
			ss = ss + "IDX='" + IDX.ToString () + "' ";
			if (iHead > 0) {
			         ss = ss + "XSource_IDX='" + XSource_IDX.ToString () + "' ";
			         ss = ss + "XParent_IDX='" + XParent_IDX.ToString () + "' ";
			         ss = ss + "XParent_TBL='" + XParent_TBL + "' ";
			         ss = ss + "XParent_OBJ='" + XParent_OBJ + "' ";
			   if (XCreateTime.HasValue) ss = ss + "XCreateTime='" + XCreateTime.ToString () + "' ";
			   if (XTime.HasValue) ss = ss + "XTime='" + XTime.ToString () + "' ";
			   if (XOwner != null) ss = ss + "XOwner='" + XOwner + "' ";
			         ss = ss + "XReadPrvg='" + XReadPrvg.ToString () + "' ";
			         ss = ss + "XWritePrvg='" + XWritePrvg.ToString () + "' ";
			         ss = ss + "XCurrent='" + XCurrent.ToString () + "' ";
			         ss = ss + "XStatus='" + XStatus.ToString () + "' ";
			}
			// Content attributes are passed through SecurityElement.Escape, so quotes and angle
			// brackets in the text cannot end the single-quoted attribute early. Null fields are
			// left out entirely, not written as empty.
			if (CaseStudyChapter != null) ss = ss + "CaseStudyChapter='" + System.Security.SecurityElement.Escape (CaseStudyChapter) + "' ";
			if (CaseStudyChapterName != null) ss = ss + "CaseStudyChapterName='" + System.Security.SecurityElement.Escape (CaseStudyChapterName) + "' ";
			if (CaseStudyChapterContent != null) ss = ss + "CaseStudyChapterContent='" + System.Security.SecurityElement.Escape (CaseStudyChapterContent) + "' ";
			if (CaseStudyChapterPictureFile != null) ss = ss + "CaseStudyChapterPictureFile='" + System.Security.SecurityElement.Escape (CaseStudyChapterPictureFile) + "' ";
			if (CaseStudyChapterVideoFile != null) ss = ss + "CaseStudyChapterVideoFile='" + System.Security.SecurityElement.Escape (CaseStudyChapterVideoFile) + "' ";
			ss = ss + "/>";
			// The section chain is nested inside this chapter's element under the
			// AcuCaseStudySectionList wrapper, using the same iOne and iHead settings.
			if (aAcuCaseStudySection != null) ss = ss + aAcuCaseStudySection.ToXML (iOne, "AcuCaseStudySectionList", iHead);
			ss = ss + "</ACAcuCaseStudyChapter> ";
			// Later siblings are passed an empty tag, so they appear inside this call's wrapper
			// element rather than each getting a wrapper of its own.
			if (iOne == 0 && next != null) ss = ss + " " + next.ToXML (iOne, "", iHead);
			if (sTag != "" && sTag != null) {
				ss = ss + "</" + sTag + "> ";
			}
			return ss;
		}

		public int AddDB (string connStr, bool fChild, bool fCheckName) {
			int myNewIDX = 0;
			int myIDX = 0;
			ACAcuCaseStudyChapter acOne = this;
			// The head's XParent_IDX is read once and written into every node of the chain, so all
			// siblings are saved under the same parent. Example: the head has 12 and the second
			// node has 0, so both are saved with 12.
			int myXParent_IDX = XParent_IDX;
			// Every node is always inserted through the Add procedure, whatever IDX it already
			// has. Use EditDB to update existing rows.
			for (; acOne != null; acOne = acOne.next) { 
				acOne.XParent_IDX = myXParent_IDX;
				SqlConnection myConnection = new SqlConnection (connStr);
				SqlCommand myCommand = new SqlCommand ("AcuCaseStudyChapterAdd", myConnection);
				myCommand.CommandType = CommandType.StoredProcedure;
				SqlParameter parameterReturnValue = new SqlParameter ("RETURN_VALUE", SqlDbType.Int, 4);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add (parameterReturnValue);

			   // Null or empty values become empty strings here, so @XParent_TBL and @XParent_OBJ
			   // are sent as strings and not as DB null.
			   if (String.IsNullOrEmpty (acOne.XParent_TBL)) acOne.XParent_TBL = "";
			   if (String.IsNullOrEmpty (acOne.XParent_OBJ)) acOne.XParent_OBJ = "";
				SqlParameter parameterXSource_IDX = new SqlParameter ("@XSource_IDX", SqlDbType.Int, 4);
				parameterXSource_IDX.Value = acOne.XSource_IDX;
				myCommand.Parameters.Add (parameterXSource_IDX);
				SqlParameter parameterXParent_IDX = new SqlParameter ("@XParent_IDX", SqlDbType.Int, 4);
				parameterXParent_IDX.Value = acOne.XParent_IDX;
				myCommand.Parameters.Add (parameterXParent_IDX);
				SqlParameter parameterXParent_TBL = new SqlParameter ("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (acOne.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value;
				else parameterXParent_TBL.Value = acOne.XParent_TBL;
				myCommand.Parameters.Add (parameterXParent_TBL);
				SqlParameter parameterXParent_OBJ = new SqlParameter ("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (acOne.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value;
				else parameterXParent_OBJ.Value = acOne.XParent_OBJ;
				myCommand.Parameters.Add (parameterXParent_OBJ);
				SqlParameter parameterXCreateTime = new SqlParameter ("@XCreateTime", SqlDbType.DateTime, 8);
				if (acOne.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value;
				else parameterXCreateTime.Value = acOne.XCreateTime;
				myCommand.Parameters.Add (parameterXCreateTime);
				SqlParameter parameterXTime = new SqlParameter ("@XTime", SqlDbType.DateTime, 8);
				if (acOne.XTime == null) parameterXTime.Value = DBNull.Value;
				else parameterXTime.Value = acOne.XTime;
				myCommand.Parameters.Add (parameterXTime);
				SqlParameter parameterXOwner = new SqlParameter ("@XOwner", SqlDbType.NVarChar, 64);
				if (acOne.XOwner == null) parameterXOwner.Value = DBNull.Value;
				else parameterXOwner.Value = acOne.XOwner;
				myCommand.Parameters.Add (parameterXOwner);
				SqlParameter parameterXReadPrvg = new SqlParameter ("@XReadPrvg", SqlDbType.Int, 4);
				parameterXReadPrvg.Value = acOne.XReadPrvg;
				myCommand.Parameters.Add (parameterXReadPrvg);
				SqlParameter parameterXWritePrvg = new SqlParameter ("@XWritePrvg", SqlDbType.Int, 4);
				parameterXWritePrvg.Value = acOne.XWritePrvg;
				myCommand.Parameters.Add (parameterXWritePrvg);
				SqlParameter parameterXCurrent = new SqlParameter ("@XCurrent", SqlDbType.Int, 4);
				parameterXCurrent.Value = acOne.XCurrent;
				myCommand.Parameters.Add (parameterXCurrent);
				SqlParameter parameterXStatus = new SqlParameter ("@XStatus", SqlDbType.Int, 4);
				parameterXStatus.Value = acOne.XStatus;
				myCommand.Parameters.Add (parameterXStatus);
				SqlParameter parameterCaseStudyChapter = new SqlParameter ("@CaseStudyChapter", SqlDbType.NVarChar, 32);
				if (acOne.CaseStudyChapter == null) parameterCaseStudyChapter.Value = DBNull.Value;
				else parameterCaseStudyChapter.Value = acOne.CaseStudyChapter;
				myCommand.Parameters.Add (parameterCaseStudyChapter);
				SqlParameter parameterCaseStudyChapterName = new SqlParameter ("@CaseStudyChapterName", SqlDbType.NVarChar, 128);
				if (acOne.CaseStudyChapterName == null) parameterCaseStudyChapterName.Value = DBNull.Value;
				else parameterCaseStudyChapterName.Value = acOne.CaseStudyChapterName;
				myCommand.Parameters.Add (parameterCaseStudyChapterName);
				// Content is sent as NText with no length limit. The picture and video paths allow
				// 1024 characters, the name 128 and the chapter code 32.
				SqlParameter parameterCaseStudyChapterContent = new SqlParameter ("@CaseStudyChapterContent", SqlDbType.NText);
				if (acOne.CaseStudyChapterContent == null) parameterCaseStudyChapterContent.Value = DBNull.Value;
				else parameterCaseStudyChapterContent.Value = acOne.CaseStudyChapterContent;
				myCommand.Parameters.Add (parameterCaseStudyChapterContent);
				SqlParameter parameterCaseStudyChapterPictureFile = new SqlParameter ("@CaseStudyChapterPictureFile", SqlDbType.NVarChar, 1024);
				if (acOne.CaseStudyChapterPictureFile == null) parameterCaseStudyChapterPictureFile.Value = DBNull.Value;
				else parameterCaseStudyChapterPictureFile.Value = acOne.CaseStudyChapterPictureFile;
				myCommand.Parameters.Add (parameterCaseStudyChapterPictureFile);
				SqlParameter parameterCaseStudyChapterVideoFile = new SqlParameter ("@CaseStudyChapterVideoFile", SqlDbType.NVarChar, 1024);
				if (acOne.CaseStudyChapterVideoFile == null) parameterCaseStudyChapterVideoFile.Value = DBNull.Value;
				else parameterCaseStudyChapterVideoFile.Value = acOne.CaseStudyChapterVideoFile;
				myCommand.Parameters.Add (parameterCaseStudyChapterVideoFile);

				myConnection.Open ();
				myCommand.ExecuteNonQuery ();
				myConnection.Close ();
				// The procedure's RETURN_VALUE is taken as the new row key. It is stored into the
				// node before the children are saved, because the sections need it as their parent
				// key.
				myNewIDX = (int) parameterReturnValue.Value;
				acOne.IDX = myNewIDX;
				if (fChild) {
					if (acOne.aAcuCaseStudySection != null) { 
						acOne.aAcuCaseStudySection.XParent_IDX = myNewIDX;
						// Sections are saved through EditDB rather than AddDB, so sections that
						// already have a key are updated instead of inserted again.
						acOne.aAcuCaseStudySection.EditDB (connStr, fChild, fCheckName);
					}
				}
				// Only the first positive key is kept for the return value. Example: a chain saved
				// as 41, 42 and 43 returns 41, which is the head's key.
				if (myIDX <= 0) myIDX = myNewIDX;
			}
			return myIDX;
		}

		public int CopyDB (string connStr, int iIDX, int iCurrent, int iStatus) {
			// A key of zero or below returns 0 without opening a connection.
			if (iIDX <= 0) return 0;
			SqlConnection myConnection = new SqlConnection (connStr);
			SqlCommand myCommand = new SqlCommand ("AcuCaseStudyChapterCopy", myConnection);
			myCommand.CommandType = CommandType.StoredProcedure;
			SqlParameter parameterReturnValue = new SqlParameter ("RETURN_VALUE", SqlDbType.Int, 4);
			parameterReturnValue.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add (parameterReturnValue);
			SqlParameter parameterIDX = new SqlParameter ("@IDX", SqlDbType.Int, 4);
			parameterIDX.Value = iIDX;
			myCommand.Parameters.Add (parameterIDX);
			SqlParameter parameterXCurrent = new SqlParameter ("@XCurrent", SqlDbType.Int, 4);
			parameterXCurrent.Value = iCurrent;
			myCommand.Parameters.Add (parameterXCurrent);
			SqlParameter parameterXStatus = new SqlParameter ("@XStatus", SqlDbType.Int, 4);
			parameterXStatus.Value = iStatus;
			myCommand.Parameters.Add (parameterXStatus);

			myConnection.Open ();
			myCommand.ExecuteNonQuery ();
			// The result of the Copy procedure is its return value, read after the command has run
			// and before the connection is closed.
			int myRetVal = (int) parameterReturnValue.Value;
			myConnection.Close ();
			return myRetVal;
		}

		public int CheckNameDB (string connStr, ACAcuCaseStudyChapter ap) {
			// The lookup is done in a scratch object, so the chapter being checked is not
			// overwritten. Only the key of the first matching row is used.
			ACAcuCaseStudyChapter apX = new ACAcuCaseStudyChapter ();
			apX.FindByCaseStudyChapterName (connStr, ap.CaseStudyChapterName, ap.XSource_IDX, ap.XParent_IDX);
			// -1, not 0, marks "no match". EditDB writes this value straight into IDX.
			if (apX.IDX > 0) return apX.IDX;
			else return -1;
		}

		public int EditDB (string connStr, bool fChild, bool fCheckName) {
			ACAcuCaseStudyChapter acOne = this;
			int iNewIDX = 0;
			int myIDX = 0;
			string sProc = "";
			// As in AddDB, every node in the chain is saved under the head's XParent_IDX, captured
			// before the loop begins.
			int myXParent_IDX = XParent_IDX;
			for (; acOne != null; acOne = acOne.next) { 
				acOne.XParent_IDX = myXParent_IDX;
				// With fCheckName set, the key found by name, source and parent replaces whatever
				// IDX the node held. A node with no match gets -1 and is inserted, even if it had
				// a positive key before.
				if (fCheckName) acOne.IDX = CheckNameDB (connStr, acOne);
				SqlConnection myConnection = new SqlConnection (connStr);

				sProc = "AcuCaseStudyChapterAdd"; 
				// The procedure is picked per node. Example: IDX 57 runs the Edit procedure with
				// @IDX = 57, while IDX 0 or -1 runs Add with no @IDX parameter.
				if (acOne.IDX > 0) sProc = "AcuCaseStudyChapterEdit"; 
				SqlCommand myCommand = new SqlCommand (sProc, myConnection);
				myCommand.CommandType = CommandType.StoredProcedure;
				SqlParameter parameterReturnValue = new SqlParameter ("RETURN_VALUE", SqlDbType.Int, 4);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add (parameterReturnValue);

			   if (String.IsNullOrEmpty (acOne.XParent_TBL)) acOne.XParent_TBL = "";
			   if (String.IsNullOrEmpty (acOne.XParent_OBJ)) acOne.XParent_OBJ = "";
				SqlParameter parameterXSource_IDX = new SqlParameter ("@XSource_IDX", SqlDbType.Int, 4);
				parameterXSource_IDX.Value = acOne.XSource_IDX;
				myCommand.Parameters.Add (parameterXSource_IDX);
				SqlParameter parameterXParent_IDX = new SqlParameter ("@XParent_IDX", SqlDbType.Int, 4);
				parameterXParent_IDX.Value = acOne.XParent_IDX;
				myCommand.Parameters.Add (parameterXParent_IDX);
				SqlParameter parameterXParent_TBL = new SqlParameter ("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (acOne.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value;
				else parameterXParent_TBL.Value = acOne.XParent_TBL;
				myCommand.Parameters.Add (parameterXParent_TBL);
				SqlParameter parameterXParent_OBJ = new SqlParameter ("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (acOne.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value;
				else parameterXParent_OBJ.Value = acOne.XParent_OBJ;
				myCommand.Parameters.Add (parameterXParent_OBJ);
				SqlParameter parameterXCreateTime = new SqlParameter ("@XCreateTime", SqlDbType.DateTime, 8);
				if (acOne.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value;
				else parameterXCreateTime.Value = acOne.XCreateTime;
				myCommand.Parameters.Add (parameterXCreateTime);
				SqlParameter parameterXTime = new SqlParameter ("@XTime", SqlDbType.DateTime, 8);
				if (acOne.XTime == null) parameterXTime.Value = DBNull.Value;
				else parameterXTime.Value = acOne.XTime;
				myCommand.Parameters.Add (parameterXTime);
				SqlParameter parameterXOwner = new SqlParameter ("@XOwner", SqlDbType.NVarChar, 64);
				if (acOne.XOwner == null) parameterXOwner.Value = DBNull.Value;
				else parameterXOwner.Value = acOne.XOwner;
				myCommand.Parameters.Add (parameterXOwner);
				SqlParameter parameterXReadPrvg = new SqlParameter ("@XReadPrvg", SqlDbType.Int, 4);
				parameterXReadPrvg.Value = acOne.XReadPrvg;
				myCommand.Parameters.Add (parameterXReadPrvg);
				SqlParameter parameterXWritePrvg = new SqlParameter ("@XWritePrvg", SqlDbType.Int, 4);
				parameterXWritePrvg.Value = acOne.XWritePrvg;
				myCommand.Parameters.Add (parameterXWritePrvg);
				SqlParameter parameterXCurrent = new SqlParameter ("@XCurrent", SqlDbType.Int, 4);
				parameterXCurrent.Value = acOne.XCurrent;
				myCommand.Parameters.Add (parameterXCurrent);
				SqlParameter parameterXStatus = new SqlParameter ("@XStatus", SqlDbType.Int, 4);
				parameterXStatus.Value = acOne.XStatus;
				myCommand.Parameters.Add (parameterXStatus);
				SqlParameter parameterCaseStudyChapter = new SqlParameter ("@CaseStudyChapter", SqlDbType.NVarChar, 32);
				if (acOne.CaseStudyChapter == null) parameterCaseStudyChapter.Value = DBNull.Value;
				else parameterCaseStudyChapter.Value = acOne.CaseStudyChapter;
				myCommand.Parameters.Add (parameterCaseStudyChapter);
				SqlParameter parameterCaseStudyChapterName = new SqlParameter ("@CaseStudyChapterName", SqlDbType.NVarChar, 128);
				if (acOne.CaseStudyChapterName == null) parameterCaseStudyChapterName.Value = DBNull.Value;
				else parameterCaseStudyChapterName.Value = acOne.CaseStudyChapterName;
				myCommand.Parameters.Add (parameterCaseStudyChapterName);
				SqlParameter parameterCaseStudyChapterContent = new SqlParameter ("@CaseStudyChapterContent", SqlDbType.NText);
				if (acOne.CaseStudyChapterContent == null) parameterCaseStudyChapterContent.Value = DBNull.Value;
				else parameterCaseStudyChapterContent.Value = acOne.CaseStudyChapterContent;
				myCommand.Parameters.Add (parameterCaseStudyChapterContent);
				SqlParameter parameterCaseStudyChapterPictureFile = new SqlParameter ("@CaseStudyChapterPictureFile", SqlDbType.NVarChar, 1024);
				if (acOne.CaseStudyChapterPictureFile == null) parameterCaseStudyChapterPictureFile.Value = DBNull.Value;
				else parameterCaseStudyChapterPictureFile.Value = acOne.CaseStudyChapterPictureFile;
				myCommand.Parameters.Add (parameterCaseStudyChapterPictureFile);
				SqlParameter parameterCaseStudyChapterVideoFile = new SqlParameter ("@CaseStudyChapterVideoFile", SqlDbType.NVarChar, 1024);
				if (acOne.CaseStudyChapterVideoFile == null) parameterCaseStudyChapterVideoFile.Value = DBNull.Value;
				else parameterCaseStudyChapterVideoFile.Value = acOne.CaseStudyChapterVideoFile;
				myCommand.Parameters.Add (parameterCaseStudyChapterVideoFile);
				// @IDX is sent only to the Edit procedure. The parameter list is otherwise the
				// same for both procedures.
				if (acOne.IDX > 0) {
					SqlParameter parameterIDX = new SqlParameter ("@IDX", SqlDbType.Int, 4);
					parameterIDX.Value = acOne.IDX;
					myCommand.Parameters.Add (parameterIDX);
				}

				myConnection.Open ();
				myCommand.ExecuteNonQuery ();
				myConnection.Close ();
				// Both procedures report the row key through RETURN_VALUE. Sections get this value
				// as their parent key before they are saved.
				iNewIDX = (int) parameterReturnValue.Value;
				if (fChild) {
					if (acOne.aAcuCaseStudySection != null) { 
						acOne.aAcuCaseStudySection.XParent_IDX = iNewIDX;
						acOne.aAcuCaseStudySection.EditDB (connStr, fChild, fCheckName);
					}
				}
				if (myIDX <= 0) myIDX = iNewIDX;
				// The node keeps the returned key, so a later EditDB on the same object edits the
				// row instead of adding it again.
				acOne.IDX = iNewIDX;
			}
			// The logged procedure name is the one used for the last node, while the name and key
			// come from the head of the chain.
			Console.WriteLine ("ACAcuCaseStudyChapter {0} {1}  => {2}", sProc, CaseStudyChapterName, myIDX);
			return myIDX;
		}

		public int DeleteDB (string connStr, bool fChild) {
			// When fChild is set, the child sections are deleted before the chapter row itself.
			for (ACAcuCaseStudyChapter acOne = this; acOne != null; acOne = acOne.next) {
				if (fChild) {
					if (acOne.aAcuCaseStudySection != null) { 
						acOne.aAcuCaseStudySection.DeleteDB (connStr, fChild);
					}
				}
				// The walk stops at the first node with no positive key and returns 0. Nodes after
				// it are not visited, but that node's sections have already gone through their own
				// DeleteDB when fChild is set.
				if (acOne.IDX <= 0) return 0;
				SqlConnection myConnection = new SqlConnection (connStr);
				SqlCommand myCommand = new SqlCommand ("AcuCaseStudyChapterDelete", myConnection);
				myCommand.CommandType = CommandType.StoredProcedure;
				SqlParameter parameterReturnValue = new SqlParameter ("RETURN_VALUE", SqlDbType.Int, 4);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add (parameterReturnValue);
				SqlParameter parameterIDX = new SqlParameter ("@IDX", SqlDbType.Int, 4);
				parameterIDX.Value = acOne.IDX;
				myCommand.Parameters.Add (parameterIDX);
				myConnection.Open ();
				myCommand.ExecuteNonQuery ();
				myConnection.Close ();
			}
			return 1;
		}

		public string GetDisplayStr (string connStr, int iID) {
			// The result starts with the key and adds " : code" and " : name" for each non-null
			// column. Example: key 7 with code C1 and name Intro gives "7 : C1 : Intro". If no row
			// has XCurrent = 1, the result is just "7".
			String sRes = "" + iID.ToString ();
			string sQuery = "SELECT CaseStudyChapter,CaseStudyChapterName FROM AcuCaseStudyChapter WHERE XCurrent=1 AND IDX=" + iID.ToString ();
			SqlConnection myConnection = new SqlConnection (connStr);
			SqlCommand myCommand = new SqlCommand (sQuery, myConnection);
			myConnection.Open ();
			SqlDataReader myReader = myCommand.ExecuteReader ();
			while (myReader.Read ()) {
				if (!myReader.IsDBNull (0)) sRes += " : " + myReader.GetString (0);
				if (!myReader.IsDBNull (1)) sRes += " : " + myReader.GetString (1);
			}
			myReader.Close ();
			myConnection.Close ();
			return sRes;
		}

		public int GetDB (string connStr, int iID, int cLevel, int maxLevel) {
			// Loads every column of one row by key, with no XCurrent filter, then loads the
			// sections down to maxLevel.
			string sQuery = "SELECT * FROM AcuCaseStudyChapter WHERE IDX=" + iID.ToString ();
			GetDBbySql (connStr, sQuery, cLevel, maxLevel);
			return 1;
		}

		public int GetDBx (string connStr, int iID, int cLevel, int maxLevel) {
			string sQuery = "SELECT * FROM AcuCaseStudyChapter WHERE IDX=" + iID.ToString ();
			// The second query returns the other rows that share the requested row's XParent_IDX,
			// and the IDX != condition stops the requested row from appearing twice. Neither part
			// filters on XCurrent.
			sQuery = sQuery + " UNION ALL SELECT * FROM AcuCaseStudyChapter WHERE XPARENT_IDX IN " + 
				" (SELECT XPARENT_IDX FROM AcuCaseStudyChapter WHERE IDX=" + iID.ToString () + ") AND IDX != " + iID.ToString ();
			GetDBbySql (connStr, sQuery, cLevel, maxLevel);
			return 1;
		}

		public int GetDBbyPar (string connStr, int iPar, int cLevel, int maxLevel) {
			// Loads the current chapters of one parent as a chain headed by this object.
			string sQuery = "SELECT * from AcuCaseStudyChapter where XParent_IDX = " + iPar.ToString () + " AND XCurrent = 1";
			GetDBbySql (connStr, sQuery, cLevel, maxLevel);
			return 1;
		}
		
		/// <summary>
		/// Reads columns by position, so the query must return all 17 chapter columns in table
		/// order, as SELECT * does. A null column leaves the field unchanged: on this object that
		/// is whatever it already held, and on new nodes it is the constructor default.
		/// </summary>
		public int GetDBbySql (string connStr, string myQuery, int cLevel, int maxLevel) {
			ACAcuCaseStudyChapter apCur = null;
			ACAcuCaseStudyChapter ap;
			SqlConnection myConnection = new SqlConnection (connStr);
			SqlCommand myCommand = new SqlCommand (myQuery, myConnection);
			myConnection.Open ();
			SqlDataReader myReader = myCommand.ExecuteReader ();
			int iCount = 0;
			while (myReader.Read ()) {
				// The first row fills this object. Each later row becomes a new node linked after
				// the previous one. If there are no rows, this object stays unchanged.
				if (iCount == 0) { ap = this; }
				else ap = new ACAcuCaseStudyChapter ();
				iCount ++;
				if (apCur != null) apCur.next = ap;
				if (!myReader.IsDBNull (0)) ap.IDX = myReader.GetInt32 (0);
				if (!myReader.IsDBNull (1)) ap.XSource_IDX = myReader.GetInt32 (1);
				if (!myReader.IsDBNull (2)) ap.XParent_IDX = myReader.GetInt32 (2);
				if (!myReader.IsDBNull (3)) ap.XParent_TBL = myReader.GetString (3);
				if (!myReader.IsDBNull (4)) ap.XParent_OBJ = myReader.GetString (4);
				if (!myReader.IsDBNull (5)) ap.XCreateTime = myReader.GetDateTime (5);
				if (!myReader.IsDBNull (6)) ap.XTime = myReader.GetDateTime (6);
				if (!myReader.IsDBNull (7)) ap.XOwner = myReader.GetString (7);
				if (!myReader.IsDBNull (8)) ap.XReadPrvg = myReader.GetInt32 (8);
				if (!myReader.IsDBNull (9)) ap.XWritePrvg = myReader.GetInt32 (9);
				if (!myReader.IsDBNull (10)) ap.XCurrent = myReader.GetInt32 (10);
				if (!myReader.IsDBNull (11)) ap.XStatus = myReader.GetInt32 (11);
				if (!myReader.IsDBNull (12)) ap.CaseStudyChapter = myReader.GetString (12);
				if (!myReader.IsDBNull (13)) ap.CaseStudyChapterName = myReader.GetString (13);
				if (!myReader.IsDBNull (14)) ap.CaseStudyChapterContent = myReader.GetString (14);
				if (!myReader.IsDBNull (15)) ap.CaseStudyChapterPictureFile = myReader.GetString (15);
				if (!myReader.IsDBNull (16)) ap.CaseStudyChapterVideoFile = myReader.GetString (16);
				// A negative maxLevel loads sections without limit. Otherwise sections are read
				// only while cLevel + 1 < maxLevel. Example: cLevel 0 with maxLevel 1 loads no
				// sections, and with maxLevel 2 it loads the sections at level 1.
				if ( maxLevel < 0 || cLevel+1 < maxLevel ) {
					ap.aAcuCaseStudySection = new ACAcuCaseStudySection ();
					ap.aAcuCaseStudySection.GetDBbyPar (connStr, ap.IDX, cLevel+1, maxLevel);
				}
				apCur = ap;
			}
			myReader.Close ();
			myConnection.Close ();
			return 1;
		}

		/// <summary>
		/// Returns the same 13 qualified columns, in the same order, that the header queries select
		/// and that GetDBHeadbySql reads by position.
		/// </summary>
		public string GetDBHeadFields () {
			return "AcuCaseStudyChapter.IDX," +
				"AcuCaseStudyChapter.XSource_IDX," +
				"AcuCaseStudyChapter.XParent_IDX," +
				"AcuCaseStudyChapter.XParent_TBL," +
				"AcuCaseStudyChapter.XParent_OBJ," +
				"AcuCaseStudyChapter.XCreateTime," +
				"AcuCaseStudyChapter.XTime," +
				"AcuCaseStudyChapter.XOwner," +
				"AcuCaseStudyChapter.XReadPrvg," +
				"AcuCaseStudyChapter.XWritePrvg," +
				"AcuCaseStudyChapter.XCurrent," +
				"AcuCaseStudyChapter.XStatus," +
				"AcuCaseStudyChapter.CaseStudyChapterName";
		}

		public int GetDBHead (string connStr, int iID, int cLevel, int maxLevel) {
			// Loads the header columns of one row by key, with no XCurrent filter.
			string sQuery = "SELECT AcuCaseStudyChapter.IDX,AcuCaseStudyChapter.XSource_IDX,AcuCaseStudyChapter.XParent_IDX,AcuCaseStudyChapter.XParent_TBL,AcuCaseStudyChapter.XParent_OBJ,AcuCaseStudyChapter.XCreateTime,AcuCaseStudyChapter.XTime,AcuCaseStudyChapter.XOwner,AcuCaseStudyChapter.XReadPrvg,AcuCaseStudyChapter.XWritePrvg,AcuCaseStudyChapter.XCurrent,AcuCaseStudyChapter.XStatus,AcuCaseStudyChapter.CaseStudyChapterName FROM AcuCaseStudyChapter WHERE IDX=" + iID.ToString ();
			GetDBHeadbySql (connStr, sQuery, cLevel, maxLevel);
			return 1;
		}
		
		public int GetDBHeadbyPar (string connStr, int iPar, int cLevel, int maxLevel) {
			string sQuery = "SELECT AcuCaseStudyChapter.IDX,AcuCaseStudyChapter.XSource_IDX,AcuCaseStudyChapter.XParent_IDX,AcuCaseStudyChapter.XParent_TBL,AcuCaseStudyChapter.XParent_OBJ,AcuCaseStudyChapter.XCreateTime,AcuCaseStudyChapter.XTime,AcuCaseStudyChapter.XOwner,AcuCaseStudyChapter.XReadPrvg,AcuCaseStudyChapter.XWritePrvg,AcuCaseStudyChapter.XCurrent,AcuCaseStudyChapter.XStatus,AcuCaseStudyChapter.CaseStudyChapterName from AcuCaseStudyChapter where XParent_IDX = " + iPar.ToString () + " AND XCurrent = 1";
			GetDBHeadbySql (connStr, sQuery, cLevel, maxLevel);
			return 1;
		}

		public int GetDBHeadbyFilter (string connStr, string sFilter, int cLevel, int maxLevel) {
		   string sQuery = "SELECT AcuCaseStudyChapter.IDX,AcuCaseStudyChapter.XSource_IDX,AcuCaseStudyChapter.XParent_IDX,AcuCaseStudyChapter.XParent_TBL,AcuCaseStudyChapter.XParent_OBJ,AcuCaseStudyChapter.XCreateTime,AcuCaseStudyChapter.XTime,AcuCaseStudyChapter.XOwner,AcuCaseStudyChapter.XReadPrvg,AcuCaseStudyChapter.XWritePrvg,AcuCaseStudyChapter.XCurrent,AcuCaseStudyChapter.XStatus,AcuCaseStudyChapter.CaseStudyChapterName from AcuCaseStudyChapter ";
			// The filter is added right after FROM and then followed by AND, so it has to carry
			// its own WHERE clause. Example: " WHERE CaseStudyChapterName LIKE N'A%'" becomes "...
			// LIKE N'A%' AND AcuCaseStudyChapter.XCurrent = 1". An empty filter falls back to
			// WHERE XCurrent = 1.
			if (sFilter != null && sFilter != "") sQuery = sQuery + sFilter + " AND AcuCaseStudyChapter.XCurrent = 1";
			else sQuery = sQuery + " WHERE AcuCaseStudyChapter.XCurrent = 1";
			GetDBHeadbySql (connStr, sQuery, cLevel, maxLevel);
			return 1;
		}
		
		public int GetDBHeadbyFilterX (string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel) {
			String sTop = "SELECT ";
			// Example: IsDistinct with nMax 10 gives "SELECT  DISTINCT TOP 10". An nMax of 0 or
			// below leaves out TOP.
			if (IsDistinct) sTop += " DISTINCT";
			if (nMax > 0) sTop = sTop + " TOP " + nMax.ToString ();
		   // This query already contains WHERE XCurrent = 1, so sFilter has to continue that
		   // clause, for example " AND XParent_IDX = 5", and must not start a second WHERE.
		   string sQuery = sTop + " AcuCaseStudyChapter.IDX,AcuCaseStudyChapter.XSource_IDX,AcuCaseStudyChapter.XParent_IDX,AcuCaseStudyChapter.XParent_TBL,AcuCaseStudyChapter.XParent_OBJ,AcuCaseStudyChapter.XCreateTime,AcuCaseStudyChapter.XTime,AcuCaseStudyChapter.XOwner,AcuCaseStudyChapter.XReadPrvg,AcuCaseStudyChapter.XWritePrvg,AcuCaseStudyChapter.XCurrent,AcuCaseStudyChapter.XStatus,AcuCaseStudyChapter.CaseStudyChapterName from AcuCaseStudyChapter WHERE XCurrent = 1 ";
			if (sFilter != null && sFilter != "") sQuery = sQuery + sFilter + " AND AcuCaseStudyChapter.XCurrent = 1";
			else sQuery = sQuery + " AND AcuCaseStudyChapter.XCurrent = 1";
			GetDBHeadbySql (connStr, sQuery, cLevel, maxLevel);
			return 1;
		}
		
		public int GetDBHeadbySqlX (string connStr, string sQuery, int cLevel, int maxLevel) {
		   // Every $HEADFIELDS token in the caller's query is replaced with the 13 header columns.
		   // The rest of the query has to keep them first and in this order, because they are read
		   // by position.
		   string mySql =sQuery.Replace ("$HEADFIELDS", "AcuCaseStudyChapter.IDX," +
"AcuCaseStudyChapter.XSource_IDX," +
"AcuCaseStudyChapter.XParent_IDX," +
"AcuCaseStudyChapter.XParent_TBL," +
"AcuCaseStudyChapter.XParent_OBJ," +
"AcuCaseStudyChapter.XCreateTime," +
"AcuCaseStudyChapter.XTime," +
"AcuCaseStudyChapter.XOwner," +
"AcuCaseStudyChapter.XReadPrvg," +
"AcuCaseStudyChapter.XWritePrvg," +
"AcuCaseStudyChapter.XCurrent," +
"AcuCaseStudyChapter.XStatus," +
"AcuCaseStudyChapter.CaseStudyChapterName");
			GetDBHeadbySql (connStr, mySql, cLevel, maxLevel);
			return 1;
		}
		
		/// <summary>
		/// Same chaining as GetDBbySql, but it reads only the 13 header columns. Code, content and
		/// file fields are not loaded and keep their earlier or default values.
		/// </summary>
		public int GetDBHeadbySql (string connStr, string myQuery, int cLevel, int maxLevel) {
			ACAcuCaseStudyChapter apCur = null;
			ACAcuCaseStudyChapter ap;
			SqlConnection myConnection = new SqlConnection (connStr);
			SqlCommand myCommand = new SqlCommand (myQuery, myConnection);
			myConnection.Open ();
			SqlDataReader myReader = myCommand.ExecuteReader ();
			int iCount = 0;
			while (myReader.Read ()) {
				if (iCount == 0) { ap = this; }
				else ap = new ACAcuCaseStudyChapter ();
				iCount ++;
				if (apCur != null) apCur.next = ap;

				if (!myReader.IsDBNull ( 0)) ap.IDX = myReader.GetInt32 ( 0);
				if (!myReader.IsDBNull ( 1)) ap.XSource_IDX = myReader.GetInt32 ( 1);
				if (!myReader.IsDBNull ( 2)) ap.XParent_IDX = myReader.GetInt32 ( 2);
				if (!myReader.IsDBNull ( 3)) ap.XParent_TBL = myReader.GetString ( 3);
				if (!myReader.IsDBNull ( 4)) ap.XParent_OBJ = myReader.GetString ( 4);
				if (!myReader.IsDBNull ( 5)) ap.XCreateTime = myReader.GetDateTime ( 5);
				if (!myReader.IsDBNull ( 6)) ap.XTime = myReader.GetDateTime ( 6);
				if (!myReader.IsDBNull ( 7)) ap.XOwner = myReader.GetString ( 7);
				if (!myReader.IsDBNull ( 8)) ap.XReadPrvg = myReader.GetInt32 ( 8);
				if (!myReader.IsDBNull ( 9)) ap.XWritePrvg = myReader.GetInt32 ( 9);
				if (!myReader.IsDBNull (10)) ap.XCurrent = myReader.GetInt32 (10);
				// RecordStatusEnum.HeaderOnly is added to the stored status, so code that reads
				// XStatus can tell that this object holds only part of its row. Sections are also
				// loaded as headers only.
				if (!myReader.IsDBNull (11)) ap.XStatus = myReader.GetInt32 (11) + (int)RecordStatusEnum.HeaderOnly;
				if (!myReader.IsDBNull (12)) ap.CaseStudyChapterName = myReader.GetString (12);
				if ( maxLevel < 0 || cLevel+1 < maxLevel ) {
					ap.aAcuCaseStudySection = new ACAcuCaseStudySection ();
					ap.aAcuCaseStudySection.GetDBHeadbyPar (connStr, ap.IDX, cLevel+1, maxLevel);
				}
				apCur = ap;
			}
			myReader.Close ();
			myConnection.Close ();
			return 1;
		}

		/// <summary>
		/// Same as the header loader above, and it also appends each node to aList. The list holds
		/// the same objects as the chain, starting with this object, so a change made through
		/// either one shows in both.
		/// </summary>
		public int GetDBHeadbySql (string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel) {
			ACAcuCaseStudyChapter apCur = null;
			ACAcuCaseStudyChapter ap;
			SqlConnection myConnection = new SqlConnection (connStr);
			SqlCommand myCommand = new SqlCommand (myQuery, myConnection);
			myConnection.Open ();
			SqlDataReader myReader = myCommand.ExecuteReader ();
			int iCount = 0;
			while (myReader.Read ()) {
				if (iCount == 0) { ap = this; }
				else ap = new ACAcuCaseStudyChapter ();
				iCount ++;
				if (apCur != null) apCur.next = ap;
				if (!myReader.IsDBNull ( 0)) ap.IDX = myReader.GetInt32 ( 0);
				if (!myReader.IsDBNull ( 1)) ap.XSource_IDX = myReader.GetInt32 ( 1);
				if (!myReader.IsDBNull ( 2)) ap.XParent_IDX = myReader.GetInt32 ( 2);
				if (!myReader.IsDBNull ( 3)) ap.XParent_TBL = myReader.GetString ( 3);
				if (!myReader.IsDBNull ( 4)) ap.XParent_OBJ = myReader.GetString ( 4);
				if (!myReader.IsDBNull ( 5)) ap.XCreateTime = myReader.GetDateTime ( 5);
				if (!myReader.IsDBNull ( 6)) ap.XTime = myReader.GetDateTime ( 6);
				if (!myReader.IsDBNull ( 7)) ap.XOwner = myReader.GetString ( 7);
				if (!myReader.IsDBNull ( 8)) ap.XReadPrvg = myReader.GetInt32 ( 8);
				if (!myReader.IsDBNull ( 9)) ap.XWritePrvg = myReader.GetInt32 ( 9);
				if (!myReader.IsDBNull (10)) ap.XCurrent = myReader.GetInt32 (10);
				if (!myReader.IsDBNull (11)) ap.XStatus = myReader.GetInt32 (11) + (int)RecordStatusEnum.HeaderOnly;
				if (!myReader.IsDBNull (12)) ap.CaseStudyChapterName = myReader.GetString (12);
				if ( maxLevel < 0 || cLevel+1 < maxLevel ) {
					ap.aAcuCaseStudySection = new ACAcuCaseStudySection ();
					ap.aAcuCaseStudySection.GetDBHeadbyPar (connStr, ap.IDX, cLevel+1, maxLevel);
				}
				aList.Add (ap);
				apCur = ap;
			}
			myReader.Close ();
			myConnection.Close ();
			return 1;
		}
		
		/// <summary>
		/// Full-column version of the list loader: the chain is built as in GetDBbySql, and each
		/// node is also added to aList.
		/// </summary>
		public int GetDBbySql (string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel) {
			ACAcuCaseStudyChapter apCur = null;
			ACAcuCaseStudyChapter ap;
			SqlConnection myConnection = new SqlConnection (connStr);
			SqlCommand myCommand = new SqlCommand (myQuery, myConnection);
			myConnection.Open ();
			SqlDataReader myReader = myCommand.ExecuteReader ();
			int iCount = 0;
			while (myReader.Read ()) {
				if (iCount == 0) { ap = this; }
				else ap = new ACAcuCaseStudyChapter ();
				iCount ++;
				if (apCur != null) apCur.next = ap;
				if (!myReader.IsDBNull ( 0)) ap.IDX = myReader.GetInt32 ( 0);
				if (!myReader.IsDBNull ( 1)) ap.XSource_IDX = myReader.GetInt32 ( 1);
				if (!myReader.IsDBNull ( 2)) ap.XParent_IDX = myReader.GetInt32 ( 2);
				if (!myReader.IsDBNull ( 3)) ap.XParent_TBL = myReader.GetString ( 3);
				if (!myReader.IsDBNull ( 4)) ap.XParent_OBJ = myReader.GetString ( 4);
				if (!myReader.IsDBNull ( 5)) ap.XCreateTime = myReader.GetDateTime ( 5);
				if (!myReader.IsDBNull ( 6)) ap.XTime = myReader.GetDateTime ( 6);
				if (!myReader.IsDBNull ( 7)) ap.XOwner = myReader.GetString ( 7);
				if (!myReader.IsDBNull ( 8)) ap.XReadPrvg = myReader.GetInt32 ( 8);
				if (!myReader.IsDBNull ( 9)) ap.XWritePrvg = myReader.GetInt32 ( 9);
				if (!myReader.IsDBNull (10)) ap.XCurrent = myReader.GetInt32 (10);
				if (!myReader.IsDBNull (11)) ap.XStatus = myReader.GetInt32 (11);
				if (!myReader.IsDBNull (12)) ap.CaseStudyChapter = myReader.GetString (12);
				if (!myReader.IsDBNull (13)) ap.CaseStudyChapterName = myReader.GetString (13);
				if (!myReader.IsDBNull (14)) ap.CaseStudyChapterContent = myReader.GetString (14);
				if (!myReader.IsDBNull (15)) ap.CaseStudyChapterPictureFile = myReader.GetString (15);
				if (!myReader.IsDBNull (16)) ap.CaseStudyChapterVideoFile = myReader.GetString (16);
				if ( maxLevel < 0 || cLevel+1 < maxLevel ) {
					ap.aAcuCaseStudySection = new ACAcuCaseStudySection ();
					ap.aAcuCaseStudySection.GetDBbyPar (connStr, ap.IDX, cLevel+1, maxLevel);
				}
				aList.Add (ap);
				apCur = ap;
			}
			myReader.Close ();
			myConnection.Close ();
			return 1;
		}

		public void FindByCaseStudyChapterName (string connStr, string sValue, int iSource, ArrayList aList) {
			// The name is sent as a parameter. A null name is searched as the empty string. The
			// query selects only the keys, as int values.
			string sQuery = "SELECT IDX from AcuCaseStudyChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString () + "  AND CaseStudyChapterName = @CaseStudyChapterName";
			SqlConnection myConnection = new SqlConnection (connStr);
			SqlCommand myCommand = new SqlCommand (sQuery, myConnection);
			SqlParameter parameterCaseStudyChapterName = new SqlParameter ("@CaseStudyChapterName", SqlDbType.NVarChar, 128);
			parameterCaseStudyChapterName.Value = sValue ?? "";
			myCommand.Parameters.Add (parameterCaseStudyChapterName);
			myConnection.Open ();
			SqlDataReader myReader = myCommand.ExecuteReader ();
			while (myReader.Read ()) {
				if (!myReader.IsDBNull (0)) aList.Add (myReader.GetInt32 (0));
			}
			myReader.Close ();
			myConnection.Close ();
		}

		public void FindByCaseStudyChapterName (string connStr, string sValue, int iSource, int iParent) {
			// With iParent at zero or below, the parent condition is left out and the search
			// covers the whole source. Quotes in the name are doubled for the N'...' literal, so
			// "Chapter's" becomes N'Chapter''s'.
			string sQuery = "SELECT * from AcuCaseStudyChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString () + 
				(iParent>0 ? $" AND XParent_IDX=" + iParent.ToString () : "") +
				" AND CaseStudyChapterName = N'" + (sValue ?? "").Replace ("'", "''") + "'";
			// Matching rows, with all their sections (maxLevel -1), are loaded into this object.
			// IDX stays unchanged when nothing matches, which is why CheckNameDB runs this on a
			// new object that still has IDX 0.
			GetDBbySql (connStr, sQuery, 0, -1);
		}

		public ACAcuCaseStudyChapter GetLast () {
			// Follows next until the node that has no successor. A single-node chain returns this
			// object.
			for (ACAcuCaseStudyChapter acOne = this; acOne != null; acOne = acOne.next) {
				if (acOne.next == null) return acOne;
			}
			return null;
		}

		/// <summary>
		/// Copies every field except IDX from the chain bp into this chain. The copies therefore
		/// keep this object's key, and newly created nodes start with 0, which makes EditDB add
		/// them as new rows.
		/// </summary>
		public int XCopy (ACAcuCaseStudyChapter bp) {
			if (bp == null) return 0;
			int i = 0;
			ACAcuCaseStudyChapter apCur = null;
			ACAcuCaseStudyChapter apOne = this;
			for (ACAcuCaseStudyChapter apX = bp; apX != null; apX = apX.next) {
				// The first source node is copied into this object. Each later one gets a new node
				// linked after the previous copy. If bp has one node, this object's own next is
				// left as it was.
				if (i != 0) {
					apOne = new ACAcuCaseStudyChapter ();
					apCur.next = apOne;
				}
				i ++;
				apOne.XSource_IDX = apX.XSource_IDX;
				apOne.XParent_IDX = apX.XParent_IDX;
				apOne.XParent_TBL = apX.XParent_TBL;
				apOne.XParent_OBJ = apX.XParent_OBJ;
				apOne.XCreateTime = apX.XCreateTime;
				apOne.XTime = apX.XTime;
				apOne.XOwner = apX.XOwner;
				apOne.XReadPrvg = apX.XReadPrvg;
				apOne.XWritePrvg = apX.XWritePrvg;
				apOne.XCurrent = apX.XCurrent;
				apOne.XStatus = apX.XStatus;
				apOne.CaseStudyChapter = apX.CaseStudyChapter;
				apOne.CaseStudyChapterName = apX.CaseStudyChapterName;
				apOne.CaseStudyChapterContent = apX.CaseStudyChapterContent;
				apOne.CaseStudyChapterPictureFile = apX.CaseStudyChapterPictureFile;
				apOne.CaseStudyChapterVideoFile = apX.CaseStudyChapterVideoFile;
				// Sections are copied into new section objects, so editing the copy's sections
				// does not touch the source's sections.
				if (apX.aAcuCaseStudySection != null) {
					apOne.aAcuCaseStudySection = new ACAcuCaseStudySection ();
					apOne.aAcuCaseStudySection.XCopy (apX.aAcuCaseStudySection);
				}
				apCur = apOne;
			}
			return 1;
		}
		
		public string ToString (int nind, int iopt) {
			string ss = "";
			// A node without a positive key renders as empty, and that also stops the rendering of
			// every sibling after it.
			if (IDX <= 0) return ss;
			String sInd = "";
			for (int i = 0; i < nind; i ++) sInd = sInd + " ";
			ss = ss + sInd + "*IDX: " + IDX.ToString () + "\r\n";
			// iopt > 0 adds the header fields. The same iopt is passed down to sections and
			// siblings.
			if (iopt > 0) {
			   ss = ss + sInd + "XSource_IDX: " + XSource_IDX.ToString () + "\r\n";
			   ss = ss + sInd + "XParent_IDX: " + XParent_IDX.ToString () + "\r\n";
			   ss = ss + sInd + "XParent_TBL: " + XParent_TBL + "\r\n";
			   ss = ss + sInd + "XParent_OBJ: " + XParent_OBJ + "\r\n";
			if (XCreateTime != null) ss = ss + sInd + "XCreateTime: " + XCreateTime + "\r\n";
			if (XTime != null) ss = ss + sInd + "XTime: " + XTime + "\r\n";
			   if (XOwner != null) ss = ss + sInd + "XOwner: " + XOwner + "\r\n";
			   ss = ss + sInd + "XReadPrvg: " + XReadPrvg.ToString () + "\r\n";
			   ss = ss + sInd + "XWritePrvg: " + XWritePrvg.ToString () + "\r\n";
			   ss = ss + sInd + "XCurrent: " + XCurrent.ToString () + "\r\n";
			   ss = ss + sInd + "XStatus: " + XStatus.ToString () + "\r\n";
			}
			ss = ss + sInd + "CaseStudyChapter: " + CaseStudyChapter + "\r\n";
			ss = ss + sInd + "CaseStudyChapterName: " + CaseStudyChapterName + "\r\n";
			ss = ss + sInd + "CaseStudyChapterContent: " + CaseStudyChapterContent + "\r\n";
			ss = ss + sInd + "CaseStudyChapterPictureFile: " + CaseStudyChapterPictureFile + "\r\n";
			ss = ss + sInd + "CaseStudyChapterVideoFile: " + CaseStudyChapterVideoFile + "\r\n";
			if (aAcuCaseStudySection != null) {
				ss = ss + sInd + "AcuCaseStudySection:\r\n";
				// Sections are indented two more spaces than their chapter.
				ss = ss + aAcuCaseStudySection.ToString (nind+2, iopt);
			}
			// Siblings keep the same indent and are separated by a blank line.
			if (next != null) ss = ss + "\r\n" + next.ToString (nind, iopt);
			return ss;
		}

		public string ToHTML (int nind) {
			string ss = "";
			if (IDX <= 0) return ss;
			String sInd = "";
			// The indent is built from &nbsp; entities, one per level, so the browser does not
			// collapse it.
			for (int i = 0; i < nind; i ++) sInd = sInd + "&nbsp;";
			// The key becomes a link whose href has the form "ACAcuCaseStudyChapter:" followed by
			// the key. Field values are HTML-encoded before they are inserted.
			ss = ss + "<P class=\"MsoNormal\"><span>" + sInd + "<b>*AcuCaseStudyChapter: </b></span><a href=\"ACAcuCaseStudyChapter:" +
				IDX.ToString () + "\">" + IDX.ToString () + "</a></P>";
			ss = ss + "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>CaseStudyChapter: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyChapter) + "</span></P>";
			ss = ss + "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>CaseStudyChapterName: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyChapterName) + "</span></P>";
			ss = ss + "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>CaseStudyChapterContent: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyChapterContent) + "</span></P>";
			ss = ss + "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>CaseStudyChapterPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyChapterPictureFile) + "</span></P>";
			ss = ss + "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>CaseStudyChapterVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyChapterVideoFile) + "</span></P>";
			if (aAcuCaseStudySection != null) {
				ss = ss + aAcuCaseStudySection.ToHTML (nind+2);
			}
			if (next != null) ss = ss + next.ToHTML (nind);
			return ss;
		}

		public string ToTagString (int nind) {
			string ss = "";
			if (IDX <= 0) return ss;
			String sInd = "";
			for (int i = 0; i < nind; i ++) sInd = sInd + " ";
			// Writes the key as a "<<key@ACAcuCaseStudyChapter:key>>" marker, followed by the
			// content fields as plain text without encoding. Sections are indented two more
			// spaces, and siblings are appended at the same indent.
			ss = ss + sInd + "*AcuCaseStudyChapter:<<" + IDX.ToString () + "@ACAcuCaseStudyChapter:" + IDX.ToString () + ">>\r\n";
			ss = ss + sInd + "  CaseStudyChapter: " + CaseStudyChapter + "\r\n";
			ss = ss + sInd + "  CaseStudyChapterName: " + CaseStudyChapterName + "\r\n";
			ss = ss + sInd + "  CaseStudyChapterContent: " + CaseStudyChapterContent + "\r\n";
			ss = ss + sInd + "  CaseStudyChapterPictureFile: " + CaseStudyChapterPictureFile + "\r\n";
			ss = ss + sInd + "  CaseStudyChapterVideoFile: " + CaseStudyChapterVideoFile + "\r\n";
			if (aAcuCaseStudySection != null) {
				ss = ss + aAcuCaseStudySection.ToTagString (nind+2);
			}
			if (next != null) ss = ss + next.ToTagString (nind);
			return ss;
		}
	}
}
