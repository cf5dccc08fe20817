/*
 * Holds one chapter record of the AcuCureTypeChapter table and the list of sibling chapters that
 * follow it through `next`. The record can be saved, copied, deleted and loaded through stored
 * procedures and SQL on a caller-supplied connection string. Each chapter owns a chain of
 * ACAcuCureTypeSection children, whose parent id is the chapter's IDX. Saving, deleting and
 * loading cascade into those children, and loading is bounded by a level counter. The query
 * loaders overwrite `this` with the first row and append new objects for later rows. The same tree
 * can be rendered as XML, indented text, HTML or tagged text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Acupuncture
{
	/// <summary>
	/// A node in a singly linked list of chapters. IDX above zero means the record exists in the
	/// database, and the Add/Edit choice, deletion and the text renderers all test this.
	/// </summary>
	[Serializable]
	public class ACAcuCureTypeChapter
	{
		/// <summary>
		/// Database key. Zero (the default) marks an object that has not been saved or loaded.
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
		public string CureTypeChapter;
		public string CureTypeChapterName;
		public string CureTypeChapterContent;
		public string CureTypeChapterPictureFile;
		public string CureTypeChapterVideoFile;

		/// <summary>
		/// Head of this chapter's child section chain. Saving passes this chapter's new IDX to it
		/// as XParent_IDX, and loading fills it by querying sections whose parent is this IDX.
		/// </summary>
		public ACAcuCureTypeSection aAcuCureTypeSection;

		/// <summary>
		/// Next sibling chapter. Every list-wide method walks from `this` along this link, so the
		/// object a caller holds is the head of the whole result.
		/// </summary>
		public ACAcuCureTypeChapter next;
		/// <summary>
		/// For each chapter in the chain, the content text goes through Helper.RemoveLink and then
		/// Helper.SetLink with aList, in that order. The node's section chain then gets the same
		/// treatment through its own ResetLink.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList)
		{
			for (ACAcuCureTypeChapter ac = this; ac != null; ac = ac.next)
			{
				// Passed by ref, so the helper's result replaces the field on each node in place.
				Helper.RemoveLink(ref ac.CureTypeChapterContent);
				Helper.SetLink(ref ac.CureTypeChapterContent, aList);

				// Runs inside the loop, so sections under every sibling chapter are processed, not
				// only those under the head.
				if (ac.aAcuCureTypeSection != null) ac.aAcuCureTypeSection.ResetLink(aList);
			}
		}
		/// <summary>
		/// Fills the housekeeping fields from MDGVar: the current user as owner, default
		/// privileges, the current flag and Actived status. Content fields, IDX and next stay at
		/// their defaults.
		/// </summary>
		public ACAcuCureTypeChapter()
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
		/// Reapplies the same defaults as the constructor to an existing object. It leaves IDX,
		/// content fields, `next` and the section chain untouched, so a reused object keeps its
		/// identity and data.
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
		/// Builds XML for this chapter and its sections. With iOne == 0 it also appends every
		/// following sibling. sTag, when non-empty, wraps the output once. iHead &gt; 0 adds the
		/// housekeeping attributes. The recursive call for siblings passes an empty tag, so a list
		/// gives "&lt;sTag&gt; &lt;ACAcuCureTypeChapter&gt;...&lt;/ACAcuCureTypeChapter&gt;
		/// &lt;ACAcuCureTypeChapter&gt;...&lt;/ACAcuCureTypeChapter&gt;&lt;/sTag&gt;" with a single
		/// wrapper.
		/// </summary>
		public string ToXML(int iOne, String sTag, int iHead)
		{
			string sXML = "";
			// Both null and empty tags count as absent.
			if (sTag != "" && sTag != null) { sXML += "<" + sTag + "> "; }
			sXML += "<ACAcuCureTypeChapter> ";
			sXML += "<ACAcuCureTypeChaptertop ";
			sXML += "IDX='" + IDX.ToString() + "' ";
			// Only IDX is always written. The other header fields appear only when iHead is
			// positive.
			if(iHead > 0)
			{
				sXML += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				sXML += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				sXML += "XParent_TBL='" + XParent_TBL + "' ";
				sXML += "XParent_OBJ='" + XParent_OBJ + "' ";
				if (XCreateTime.HasValue) sXML += "XCreateTime='" + XCreateTime + "' ";
				if (XTime.HasValue) sXML += "XTime='" + XTime + "' ";
				if (XOwner != null) sXML += "XOwner='" + XOwner + "' ";
				sXML += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				sXML += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				sXML += "XCurrent='" + XCurrent.ToString() + "' ";
				sXML += "XStatus='" + XStatus.ToString() + "' ";
			}
			// The content attributes are passed through SecurityElement.Escape so quotes and angle
			// brackets in them don't break the single-quoted attribute. A null field omits its
			// attribute entirely.
			if (CureTypeChapter != null) sXML += "CureTypeChapter='" + System.Security.SecurityElement.Escape(CureTypeChapter) + "' ";
			if (CureTypeChapterName != null) sXML += "CureTypeChapterName='" + System.Security.SecurityElement.Escape(CureTypeChapterName) + "' ";
			if (CureTypeChapterContent != null) sXML += "CureTypeChapterContent='" + System.Security.SecurityElement.Escape(CureTypeChapterContent) + "' ";
			if (CureTypeChapterPictureFile != null) sXML += "CureTypeChapterPictureFile='" + System.Security.SecurityElement.Escape(CureTypeChapterPictureFile) + "' ";
			if (CureTypeChapterVideoFile != null) sXML += "CureTypeChapterVideoFile='" + System.Security.SecurityElement.Escape(CureTypeChapterVideoFile) + "' ";
			sXML += "/>";

			// The section chain is nested inside this chapter's element under the tag
			// AcuCureTypeSectionList, with the same iOne and iHead settings.
			if (aAcuCureTypeSection != null) sXML += aAcuCureTypeSection.ToXML(iOne, "AcuCureTypeSectionList", iHead);

			sXML += "</ACAcuCureTypeChapter> ";
			// Siblings are appended after this chapter's closing tag and before the outer wrapper
			// closes.
			if (iOne == 0 && next != null) sXML += " " + next.ToXML(iOne, "", iHead);
			if (sTag != "" && sTag != null) { sXML += "</" + sTag + "> "; }
			return sXML;
		}
		/// <summary>
		/// Inserts every chapter in the chain through AcuCureTypeChapterAdd, even those that
		/// already have an IDX. Each procedure return value becomes that node's IDX. With fChild
		/// set, each node's sections are then saved under the new id. The method returns the first
		/// positive id produced. For example, if three nodes get 41, 42 and 43, the result is 41.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int nID = 0;
			int nStart = 0;
			string cAdd = "";
			ACAcuCureTypeChapter ac = this;
			// The head's parent id is captured once and forced onto every sibling below, so the
			// whole chain is saved under one parent.
			int parIDX = XParent_IDX;
			for (; ac != null; ac = ac.next)
			{
				// Overwrites whatever parent id a sibling carried before saving.
				ac.XParent_IDX = parIDX;
				SqlConnection aConnect = new SqlConnection(connStr);
				SqlCommand aCommand = new SqlCommand("AcuCureTypeChapterAdd", aConnect);
				aCommand.CommandType = CommandType.StoredProcedure;
				SqlParameter param1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				param1.Direction = ParameterDirection.ReturnValue;
				aCommand.Parameters.Add(param1);
				// Null and empty parent table and object names are both normalised to "", so those
				// two parameters always send an empty string rather than DBNull.
				if (string.IsNullOrEmpty(ac.XParent_TBL)) ac.XParent_TBL = "";
				if (string.IsNullOrEmpty(ac.XParent_OBJ)) ac.XParent_OBJ = "";

				SqlParameter param3 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				param3.Value = ac.XSource_IDX;
				aCommand.Parameters.Add(param3);
				SqlParameter param4 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				param4.Value = ac.XParent_IDX;
				aCommand.Parameters.Add(param4);
				SqlParameter param5 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (ac.XParent_TBL == null) param5.Value = DBNull.Value;
				else param5.Value = ac.XParent_TBL;
				aCommand.Parameters.Add(param5);
				SqlParameter param6 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (ac.XParent_OBJ == null) param6.Value = DBNull.Value;
				else param6.Value = ac.XParent_OBJ;
				aCommand.Parameters.Add(param6);
				SqlParameter param7 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (ac.XCreateTime == null) param7.Value = DBNull.Value;
				else param7.Value = ac.XCreateTime;
				aCommand.Parameters.Add(param7);
				SqlParameter param8 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (ac.XTime == null) param8.Value = DBNull.Value;
				else param8.Value = ac.XTime;
				aCommand.Parameters.Add(param8);
				SqlParameter param9 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (ac.XOwner == null) param9.Value = DBNull.Value;
				else param9.Value = ac.XOwner;
				aCommand.Parameters.Add(param9);
				SqlParameter param10 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				param10.Value = ac.XReadPrvg;
				aCommand.Parameters.Add(param10);
				SqlParameter param11 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				param11.Value = ac.XWritePrvg;
				aCommand.Parameters.Add(param11);
				SqlParameter param12 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				param12.Value = ac.XCurrent;
				aCommand.Parameters.Add(param12);
				SqlParameter param13 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				param13.Value = ac.XStatus;
				aCommand.Parameters.Add(param13);
				SqlParameter param14 = new SqlParameter("@CureTypeChapter", SqlDbType.NVarChar, 32);
				if (ac.CureTypeChapter == null) param14.Value = DBNull.Value;
				else param14.Value = ac.CureTypeChapter;
				aCommand.Parameters.Add(param14);
				SqlParameter param15 = new SqlParameter("@CureTypeChapterName", SqlDbType.NVarChar, 128);
				if (ac.CureTypeChapterName == null) param15.Value = DBNull.Value;
				else param15.Value = ac.CureTypeChapterName;
				aCommand.Parameters.Add(param15);
				SqlParameter param16 = new SqlParameter("@CureTypeChapterContent", SqlDbType.NText);
				if (ac.CureTypeChapterContent == null) param16.Value = DBNull.Value;
				else param16.Value = ac.CureTypeChapterContent;
				aCommand.Parameters.Add(param16);
				SqlParameter param17 = new SqlParameter("@CureTypeChapterPictureFile", SqlDbType.NVarChar, 1024);
				if (ac.CureTypeChapterPictureFile == null) param17.Value = DBNull.Value;
				else param17.Value = ac.CureTypeChapterPictureFile;
				aCommand.Parameters.Add(param17);
				SqlParameter param18 = new SqlParameter("@CureTypeChapterVideoFile", SqlDbType.NVarChar, 1024);
				if (ac.CureTypeChapterVideoFile == null) param18.Value = DBNull.Value;
				else param18.Value = ac.CureTypeChapterVideoFile;
				aCommand.Parameters.Add(param18);
				aConnect.Open();
				aCommand.ExecuteNonQuery();
				aConnect.Close();
				// The procedure's RETURN_VALUE is read after execution and taken as the new record
				// id.
				nID = (int)param1.Value;
				ac.IDX = nID;

				// Children are saved after the parent insert because they need nID as their
				// XParent_IDX.
				if (fChild)
				{
					if (ac.aAcuCureTypeSection != null)
					{
						ac.aAcuCureTypeSection.XParent_IDX = nID;
						ac.aAcuCureTypeSection.EditDB(connStr, fChild, fCheckName);
					}
				}

				// nStart keeps the first positive id. If the first node's procedure returned 0, a
				// later node's id takes its place.
				if (!(nStart > 0)) nStart = nID;
			}
			return nStart;
		}
		/// <summary>
		/// Runs AcuCureTypeChapterCopy on the record iIDX with the given XCurrent and XStatus
		/// values and returns the procedure's return value. It reads nothing from and changes
		/// nothing on `this`.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			// A non-positive id returns 0 without opening a connection.
			if (!(iIDX > 0)) return 0;
			SqlConnection aConnect = new SqlConnection(connStr);
			SqlCommand aCommand = new SqlCommand("AcuCureTypeChapterCopy", aConnect);
			aCommand.CommandType = CommandType.StoredProcedure;
			SqlParameter param1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			param1.Direction = ParameterDirection.ReturnValue;
			aCommand.Parameters.Add(param1);
			SqlParameter param3 = new SqlParameter("@IDX", SqlDbType.Int, 4);
			param3.Value = iIDX;
			aCommand.Parameters.Add(param3);
			SqlParameter param4 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			param4.Value = iCurrent;
			aCommand.Parameters.Add(param4);
			SqlParameter param5 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			param5.Value = iStatus;
			aCommand.Parameters.Add(param5);

			aConnect.Open();
			aCommand.ExecuteNonQuery();
			// Here the return value is read before Close. This is equivalent to reading it
			// afterwards, since the output parameter is filled once execution completes.
			int nID = (int)param1.Value;
			aConnect.Close();
			return nID;
		}
		/// <summary>
		/// Looks up a current record whose name, source and parent match those of ap. Returns the
		/// IDX of the first matching row, or -1 when none matches.
		/// </summary>
		public int CheckNameDB(string connStr, ACAcuCureTypeChapter ap)
		{
			// A separate object receives the query result, so neither `this` nor ap is overwritten
			// by the lookup.
			ACAcuCureTypeChapter aa = new ACAcuCureTypeChapter();
			aa.FindByCureTypeChapterName(connStr, ap.CureTypeChapterName, ap.XSource_IDX, ap.XParent_IDX);
			if (aa.IDX > 0)
				return aa.IDX;
			return -1;
		}
		/// <summary>
		/// Saves each chapter in the chain as an update when its IDX is positive and as an insert
		/// otherwise. The procedure's return value is stored as the node's IDX, and sections
		/// cascade when fChild is set. It returns the first positive id, like AddDB. With
		/// fCheckName the existing IDX is replaced by a name lookup first, so records are matched
		/// by name rather than by the key the object carried.
		/// </summary>
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			ACAcuCureTypeChapter ac = this;
			int nID = 0;
			int nStart = 0;
			string cAdd = "";
			int parIDX = XParent_IDX;
			for (; ac != null; ac = ac.next)
			{
				// As in AddDB, all siblings are saved under the head's parent id.
				ac.XParent_IDX = parIDX;
				// When no record matches, CheckNameDB returns -1. That makes IDX non-positive, so
				// the node is inserted rather than edited.
				if (fCheckName)
					ac.IDX = CheckNameDB(connStr, ac);
				SqlConnection aConnect = new SqlConnection(connStr);
				SqlConnection aConnect2 = new SqlConnection(connStr);
				cAdd = "AcuCureTypeChapterAdd";
				// For example, IDX 17 selects the Edit procedure with @IDX = 17, while IDX 0 or -1
				// selects Add with no @IDX parameter.
				if (ac.IDX > 0) cAdd = "AcuCureTypeChapterEdit";
				SqlCommand aCommand = new SqlCommand(cAdd, aConnect2);
				aCommand.CommandType = CommandType.StoredProcedure;
				SqlParameter param1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				param1.Direction = ParameterDirection.ReturnValue;
				aCommand.Parameters.Add(param1);
				if (string.IsNullOrEmpty(ac.XParent_TBL)) ac.XParent_TBL = "";
				if (string.IsNullOrEmpty(ac.XParent_OBJ)) ac.XParent_OBJ = "";

				SqlParameter param3 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				param3.Value = ac.XSource_IDX;
				aCommand.Parameters.Add(param3);
				SqlParameter param4 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				param4.Value = ac.XParent_IDX;
				aCommand.Parameters.Add(param4);
				SqlParameter param5 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (ac.XParent_TBL == null) param5.Value = DBNull.Value;
				else param5.Value = ac.XParent_TBL;
				aCommand.Parameters.Add(param5);
				SqlParameter param6 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (ac.XParent_OBJ == null) param6.Value = DBNull.Value;
				else param6.Value = ac.XParent_OBJ;
				aCommand.Parameters.Add(param6);
				SqlParameter param7 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (ac.XCreateTime == null) param7.Value = DBNull.Value;
				else param7.Value = ac.XCreateTime;
				aCommand.Parameters.Add(param7);
				SqlParameter param8 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (ac.XTime == null) param8.Value = DBNull.Value;
				else param8.Value = ac.XTime;
				aCommand.Parameters.Add(param8);
				SqlParameter param9 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (ac.XOwner == null) param9.Value = DBNull.Value;
				else param9.Value = ac.XOwner;
				aCommand.Parameters.Add(param9);
				SqlParameter param10 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				param10.Value = ac.XReadPrvg;
				aCommand.Parameters.Add(param10);
				SqlParameter param11 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				param11.Value = ac.XWritePrvg;
				aCommand.Parameters.Add(param11);
				SqlParameter param12 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				param12.Value = ac.XCurrent;
				aCommand.Parameters.Add(param12);
				SqlParameter param13 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				param13.Value = ac.XStatus;
				aCommand.Parameters.Add(param13);
				SqlParameter param14 = new SqlParameter("@CureTypeChapter", SqlDbType.NVarChar, 32);
				if (ac.CureTypeChapter == null) param14.Value = DBNull.Value;
				else param14.Value = ac.CureTypeChapter;
				aCommand.Parameters.Add(param14);
				SqlParameter param15 = new SqlParameter("@CureTypeChapterName", SqlDbType.NVarChar, 128);
				if (ac.CureTypeChapterName == null) param15.Value = DBNull.Value;
				else param15.Value = ac.CureTypeChapterName;
				aCommand.Parameters.Add(param15);
				SqlParameter param16 = new SqlParameter("@CureTypeChapterContent", SqlDbType.NText);
				if (ac.CureTypeChapterContent == null) param16.Value = DBNull.Value;
				else param16.Value = ac.CureTypeChapterContent;
				aCommand.Parameters.Add(param16);
				SqlParameter param17 = new SqlParameter("@CureTypeChapterPictureFile", SqlDbType.NVarChar, 1024);
				if (ac.CureTypeChapterPictureFile == null) param17.Value = DBNull.Value;
				else param17.Value = ac.CureTypeChapterPictureFile;
				aCommand.Parameters.Add(param17);
				SqlParameter param18 = new SqlParameter("@CureTypeChapterVideoFile", SqlDbType.NVarChar, 1024);
				if (ac.CureTypeChapterVideoFile == null) param18.Value = DBNull.Value;
				else param18.Value = ac.CureTypeChapterVideoFile;
				aCommand.Parameters.Add(param18);
				// The key parameter exists only for the Edit procedure. Add receives the same
				// field list without it.
				if (ac.IDX > 0)
				{
					SqlParameter param19 = new SqlParameter("@IDX", SqlDbType.Int, 4);
					param19.Value = ac.IDX;
					aCommand.Parameters.Add(param19);
				}
				aConnect2.Open();
				aCommand.ExecuteNonQuery();
				aConnect2.Close();
				// Both the Edit and Add paths take the new IDX from the procedure's return value,
				// so an edit procedure is expected to return the id it updated.
				nID = (int)param1.Value;

				if (fChild)
				{
					if (ac.aAcuCureTypeSection != null)
					{
						ac.aAcuCureTypeSection.XParent_IDX = nID;
						ac.aAcuCureTypeSection.EditDB(connStr, fChild, fCheckName);
					}
				}

				// The first positive id in the chain is what the caller receives.
				if (!(nStart > 0)) nStart = nID;
				ac.IDX = nID;

			}
			// The log line shows the procedure name chosen for the last node and the head's name,
			// together with the returned first id.
			System.Console.WriteLine("ACAcuCureTypeChapter {0} {1}  => {2}", cAdd, CureTypeChapterName, nStart);
			return nStart;
		}
		/// <summary>
		/// Deletes each chapter in the chain through AcuCureTypeChapterDelete. When fChild is set,
		/// the node's sections are deleted first. Returns 1 after the whole chain, or 0 as soon as
		/// it reaches a node whose IDX is not positive.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
			for (ACAcuCureTypeChapter ac = this; ac != null; ac = ac.next)
			{
				// Sections are removed before their parent chapter, and this happens even for a
				// node that the IDX check below then skips.
				if (fChild)
				{
					if (ac.aAcuCureTypeSection != null)
					{
						ac.aAcuCureTypeSection.DeleteDB(connStr, fChild);
					}
				}

				// A node with no database key ends the walk here, and any later siblings are not
				// visited.
				if (!(ac.IDX > 0)) return 0;
				SqlConnection aConnect = new SqlConnection(connStr);
				SqlCommand aCommand = new SqlCommand("AcuCureTypeChapterDelete", aConnect);
				aCommand.CommandType = CommandType.StoredProcedure;
				SqlParameter param1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				param1.Direction = ParameterDirection.ReturnValue;
				aCommand.Parameters.Add(param1);
				SqlParameter param3 = new SqlParameter("@IDX", SqlDbType.Int, 4);
				param3.Value = ac.IDX;
				aCommand.Parameters.Add(param3);
				aConnect.Open();
				aCommand.ExecuteNonQuery();
				aConnect.Close();
			}
			return 1;
		}
		/// <summary>
		/// Returns "id : code : name" for the current record with that id. For example, id 5 with
		/// code "C1" and name "N" gives "5 : C1 : N". A null column is skipped, and no matching row
		/// leaves just "5".
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string cStr = iID.ToString() ?? "";
			// Only rows with XCurrent = 1 are considered. The id is an int, so only digits go into
			// the SQL text.
			string myQuery = "SELECT CureTypeChapter,CureTypeChapterName FROM AcuCureTypeChapter WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection aConnect = new SqlConnection(connStr);
			SqlCommand aCommand = new SqlCommand(myQuery, aConnect);
			aConnect.Open();
			SqlDataReader aReader = aCommand.ExecuteReader();
			// If several rows came back, each row's values would be appended in turn.
			while (aReader.Read())
			{
				if (!aReader.IsDBNull(0))
					cStr = cStr + " : " + aReader.GetString(0);
				if (!aReader.IsDBNull(1))
					cStr = cStr + " : " + aReader.GetString(1);
			}
			aReader.Close();
			aConnect.Close();
			return cStr;
		}
		/// <summary>
		/// Loads the record with this IDX (whatever its XCurrent value) into `this`, plus its
		/// section subtree within the level limit. The return value is always 1. If no row matches,
		/// the object keeps its previous field values.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT * FROM AcuCureTypeChapter WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Loads the record iID followed by every other record sharing its XParent_IDX, which gives
		/// the chapter and its siblings as one chain. Neither part of the query filters on
		/// XCurrent.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			// The inner SELECT finds the parent of iID, and `IDX != iID` keeps the requested
			// record from appearing twice.
			String myQuery = "SELECT * FROM AcuCureTypeChapter WHERE IDX=" + iID.ToString() +
				" UNION ALL SELECT * FROM AcuCureTypeChapter WHERE XPARENT_IDX IN " +
				" (SELECT XPARENT_IDX FROM AcuCureTypeChapter WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Loads all current chapters whose parent is iPar into this chain. This is how a parent
		/// record fills its chapter list.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT * from AcuCureTypeChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Runs a full-row query and maps each row onto a chapter, reading columns by position. The
		/// query must therefore return the seventeen table columns in the order read below, as
		/// SELECT * on this table does. The first row fills `this`, and later rows become new nodes
		/// linked through `next`.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			ACAcuCureTypeChapter ac;
			ACAcuCureTypeChapter acLast = null;
			SqlConnection aConnect = new SqlConnection(connStr);
			SqlCommand aCommand = new SqlCommand(myQuery, aConnect);
			aConnect.Open();
			SqlDataReader aReader = aCommand.ExecuteReader();
			int n = 0;
			while (aReader.Read())
			{
				// Reusing `this` for row zero lets the caller's object become the head of the
				// list. If there are no rows, `this` is left untouched.
				if (n == 0) ac = this;
				else ac = new ACAcuCureTypeChapter();
				n++;
				// New nodes are linked on as they are created. The last node's `next` keeps
				// whatever value it had before; for a fresh object that is null.
				if (acLast != null) acLast.next = ac;
				// Each column is assigned only when it is not NULL, so a NULL keeps the field's
				// current value, such as the constructor defaults on a new node.
				if (!aReader.IsDBNull(0))
					ac.IDX = aReader.GetInt32(0);
				if (!aReader.IsDBNull(1))
					ac.XSource_IDX = aReader.GetInt32(1);
				if (!aReader.IsDBNull(2))
					ac.XParent_IDX = aReader.GetInt32(2);
				if (!aReader.IsDBNull(3))
					ac.XParent_TBL = aReader.GetString(3);
				if (!aReader.IsDBNull(4))
					ac.XParent_OBJ = aReader.GetString(4);
				if (!aReader.IsDBNull(5))
					ac.XCreateTime = aReader.GetDateTime(5);
				if (!aReader.IsDBNull(6))
					ac.XTime = aReader.GetDateTime(6);
				if (!aReader.IsDBNull(7))
					ac.XOwner = aReader.GetString(7);
				if (!aReader.IsDBNull(8))
					ac.XReadPrvg = aReader.GetInt32(8);
				if (!aReader.IsDBNull(9))
					ac.XWritePrvg = aReader.GetInt32(9);
				if (!aReader.IsDBNull(10))
					ac.XCurrent = aReader.GetInt32(10);
				if (!aReader.IsDBNull(11))
					ac.XStatus = aReader.GetInt32(11);
				if (!aReader.IsDBNull(12))
					ac.CureTypeChapter = aReader.GetString(12);
				if (!aReader.IsDBNull(13))
					ac.CureTypeChapterName = aReader.GetString(13);
				if (!aReader.IsDBNull(14))
					ac.CureTypeChapterContent = aReader.GetString(14);
				if (!aReader.IsDBNull(15))
					ac.CureTypeChapterPictureFile = aReader.GetString(15);
				if (!aReader.IsDBNull(16))
					ac.CureTypeChapterVideoFile = aReader.GetString(16);
				// A negative maxLevel means no depth limit. Otherwise sections are loaded only
				// while cLevel + 1 < maxLevel. For example, cLevel 0 with maxLevel 1 loads no
				// sections, and cLevel 0 with maxLevel 2 loads them at level 1.
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					ac.aAcuCureTypeSection = new ACAcuCureTypeSection();
					ac.aAcuCureTypeSection.GetDBbyPar(connStr, ac.IDX, cLevel + 1, maxLevel);
				}
				acLast = ac;
			}
			aReader.Close();
			aConnect.Close();
			return 1;
		}
		/// <summary>
		/// Returns the header column list that the GetDBHead loaders select. Its order is the
		/// positional order GetDBHeadbySql reads, with CureTypeChapterName last at ordinal 12.
		/// </summary>
		public string GetDBHeadFields()
		{
			return "AcuCureTypeChapter.IDX,AcuCureTypeChapter.XSource_IDX,AcuCureTypeChapter.XParent_IDX,AcuCureTypeChapter.XParent_TBL,AcuCureTypeChapter.XParent_OBJ,AcuCureTypeChapter.XCreateTime,AcuCureTypeChapter.XTime,AcuCureTypeChapter.XOwner,AcuCureTypeChapter.XReadPrvg,AcuCureTypeChapter.XWritePrvg,AcuCureTypeChapter.XCurrent,AcuCureTypeChapter.XStatus,AcuCureTypeChapter.CureTypeChapterName";
		}
		/// <summary>
		/// Loads only the header columns and the name of one record by IDX, with no XCurrent
		/// filter. Sections are loaded the same header-only way, within the level limit.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT AcuCureTypeChapter.IDX,AcuCureTypeChapter.XSource_IDX,AcuCureTypeChapter.XParent_IDX,AcuCureTypeChapter.XParent_TBL,AcuCureTypeChapter.XParent_OBJ,AcuCureTypeChapter.XCreateTime,AcuCureTypeChapter.XTime,AcuCureTypeChapter.XOwner,AcuCureTypeChapter.XReadPrvg,AcuCureTypeChapter.XWritePrvg,AcuCureTypeChapter.XCurrent,AcuCureTypeChapter.XStatus,AcuCureTypeChapter.CureTypeChapterName FROM AcuCureTypeChapter WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT AcuCureTypeChapter.IDX,AcuCureTypeChapter.XSource_IDX,AcuCureTypeChapter.XParent_IDX,AcuCureTypeChapter.XParent_TBL,AcuCureTypeChapter.XParent_OBJ,AcuCureTypeChapter.XCreateTime,AcuCureTypeChapter.XTime,AcuCureTypeChapter.XOwner,AcuCureTypeChapter.XReadPrvg,AcuCureTypeChapter.XWritePrvg,AcuCureTypeChapter.XCurrent,AcuCureTypeChapter.XStatus,AcuCureTypeChapter.CureTypeChapterName from AcuCureTypeChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// sFilter is appended directly after the FROM clause, so it must supply its own WHERE. "
		/// AND ... XCurrent = 1" is then added after it. An empty filter becomes a plain WHERE on
		/// XCurrent.
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT AcuCureTypeChapter.IDX,AcuCureTypeChapter.XSource_IDX,AcuCureTypeChapter.XParent_IDX,AcuCureTypeChapter.XParent_TBL,AcuCureTypeChapter.XParent_OBJ,AcuCureTypeChapter.XCreateTime,AcuCureTypeChapter.XTime,AcuCureTypeChapter.XOwner,AcuCureTypeChapter.XReadPrvg,AcuCureTypeChapter.XWritePrvg,AcuCureTypeChapter.XCurrent,AcuCureTypeChapter.XStatus,AcuCureTypeChapter.CureTypeChapterName from AcuCureTypeChapter ";
			// For example, "WHERE XOwner = 'u'" becomes "... from AcuCureTypeChapter WHERE XOwner
			// = 'u' AND AcuCureTypeChapter.XCurrent = 1".
			if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuCureTypeChapter.XCurrent = 1";
			else myQuery += " WHERE AcuCureTypeChapter.XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Like GetDBHeadbyFilter, but the SQL starts with optional DISTINCT and TOP n (added only
		/// when nMax &gt; 0), and the WHERE on XCurrent is already present. sFilter must therefore
		/// begin with a connector such as AND.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT ";
			if (IsDistinct) myQuery += " DISTINCT";
			if (nMax > 0) myQuery += " TOP " + nMax.ToString();
			myQuery += " AcuCureTypeChapter.IDX,AcuCureTypeChapter.XSource_IDX,AcuCureTypeChapter.XParent_IDX,AcuCureTypeChapter.XParent_TBL,AcuCureTypeChapter.XParent_OBJ,AcuCureTypeChapter.XCreateTime,AcuCureTypeChapter.XTime,AcuCureTypeChapter.XOwner,AcuCureTypeChapter.XReadPrvg,AcuCureTypeChapter.XWritePrvg,AcuCureTypeChapter.XCurrent,AcuCureTypeChapter.XStatus,AcuCureTypeChapter.CureTypeChapterName from AcuCureTypeChapter WHERE XCurrent = 1 ";
			// Whether or not a filter is given, one more XCurrent = 1 condition is added at the
			// end.
			if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuCureTypeChapter.XCurrent = 1";
			else myQuery += " AND AcuCureTypeChapter.XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Lets a caller write its own query with the placeholder $HEADFIELDS, which is replaced by
		/// the header column list before the header loader runs it.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			// Every occurrence of the placeholder is replaced, and a query without it is run
			// unchanged.
			string myQuery = sQuery.Replace("$HEADFIELDS", "AcuCureTypeChapter.IDX,AcuCureTypeChapter.XSource_IDX,AcuCureTypeChapter.XParent_IDX,AcuCureTypeChapter.XParent_TBL,AcuCureTypeChapter.XParent_OBJ,AcuCureTypeChapter.XCreateTime,AcuCureTypeChapter.XTime,AcuCureTypeChapter.XOwner,AcuCureTypeChapter.XReadPrvg,AcuCureTypeChapter.XWritePrvg,AcuCureTypeChapter.XCurrent,AcuCureTypeChapter.XStatus,AcuCureTypeChapter.CureTypeChapterName");
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Header-only counterpart of GetDBbySql. It reads the thirteen columns of GetDBHeadFields
		/// by position, so content, picture and video fields stay unset. Child sections are also
		/// loaded through their own header loader.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			ACAcuCureTypeChapter ac;
			ACAcuCureTypeChapter acLast = null;
			SqlConnection aConnect = new SqlConnection(connStr);
			SqlCommand aCommand = new SqlCommand(myQuery, aConnect);
			aConnect.Open();
			SqlDataReader aReader = aCommand.ExecuteReader();
			int n = 0;
			while (aReader.Read())
			{
				if (n == 0) ac = this;
				else ac = new ACAcuCureTypeChapter();
				n++;
				if (acLast != null) acLast.next = ac;
				if (!aReader.IsDBNull(0))
					ac.IDX = aReader.GetInt32(0);
				if (!aReader.IsDBNull(1))
					ac.XSource_IDX = aReader.GetInt32(1);
				if (!aReader.IsDBNull(2))
					ac.XParent_IDX = aReader.GetInt32(2);
				if (!aReader.IsDBNull(3))
					ac.XParent_TBL = aReader.GetString(3);
				if (!aReader.IsDBNull(4))
					ac.XParent_OBJ = aReader.GetString(4);
				if (!aReader.IsDBNull(5))
					ac.XCreateTime = aReader.GetDateTime(5);
				if (!aReader.IsDBNull(6))
					ac.XTime = aReader.GetDateTime(6);
				if (!aReader.IsDBNull(7))
					ac.XOwner = aReader.GetString(7);
				if (!aReader.IsDBNull(8))
					ac.XReadPrvg = aReader.GetInt32(8);
				if (!aReader.IsDBNull(9))
					ac.XWritePrvg = aReader.GetInt32(9);
				if (!aReader.IsDBNull(10))
					ac.XCurrent = aReader.GetInt32(10);
				// RecordStatusEnum.HeaderOnly is added to the stored status, so an object filled
				// by this method carries a status that differs from one loaded with all columns.
				if (!aReader.IsDBNull(11))
					ac.XStatus = aReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				if (!aReader.IsDBNull(12))
					ac.CureTypeChapterName = aReader.GetString(12);
				// Same depth rule as the full loader: a negative maxLevel is unlimited, otherwise
				// sections load only while cLevel + 1 < maxLevel.
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					ac.aAcuCureTypeSection = new ACAcuCureTypeSection();
					ac.aAcuCureTypeSection.GetDBHeadbyPar(connStr, ac.IDX, cLevel + 1, maxLevel);
				}
				acLast = ac;
			}
			aReader.Close();
			aConnect.Close();
			return 1;
		}
		/// <summary>
		/// Same as the header loader above, but also adds each chapter object, including `this` for
		/// the first row, to aList in row order while still linking them through `next`.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			ACAcuCureTypeChapter ac;
			ACAcuCureTypeChapter acLast = null;
			SqlConnection aConnect = new SqlConnection(connStr);
			SqlCommand aCommand = new SqlCommand(myQuery, aConnect);
			aConnect.Open();
			SqlDataReader aReader = aCommand.ExecuteReader();
			int n = 0;
			while (aReader.Read())
			{
				if (n == 0) ac = this;
				else ac = new ACAcuCureTypeChapter();
				n++;
				if (acLast != null) acLast.next = ac;
				if (!aReader.IsDBNull(0))
					ac.IDX = aReader.GetInt32(0);
				if (!aReader.IsDBNull(1))
					ac.XSource_IDX = aReader.GetInt32(1);
				if (!aReader.IsDBNull(2))
					ac.XParent_IDX = aReader.GetInt32(2);
				if (!aReader.IsDBNull(3))
					ac.XParent_TBL = aReader.GetString(3);
				if (!aReader.IsDBNull(4))
					ac.XParent_OBJ = aReader.GetString(4);
				if (!aReader.IsDBNull(5))
					ac.XCreateTime = aReader.GetDateTime(5);
				if (!aReader.IsDBNull(6))
					ac.XTime = aReader.GetDateTime(6);
				if (!aReader.IsDBNull(7))
					ac.XOwner = aReader.GetString(7);
				if (!aReader.IsDBNull(8))
					ac.XReadPrvg = aReader.GetInt32(8);
				if (!aReader.IsDBNull(9))
					ac.XWritePrvg = aReader.GetInt32(9);
				if (!aReader.IsDBNull(10))
					ac.XCurrent = aReader.GetInt32(10);
				if (!aReader.IsDBNull(11))
					ac.XStatus = aReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				if (!aReader.IsDBNull(12))
					ac.CureTypeChapterName = aReader.GetString(12);
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					ac.aAcuCureTypeSection = new ACAcuCureTypeSection();
					ac.aAcuCureTypeSection.GetDBHeadbyPar(connStr, ac.IDX, cLevel + 1, maxLevel);
				}
				// The list holds references to the same objects as the chain, so a change made
				// through either one is seen in the other.
				aList.Add(ac);
				acLast = ac;
			}
			aReader.Close();
			aConnect.Close();
			return 1;
		}
		/// <summary>
		/// Full-row loader that, like its header twin, also collects every chapter object into
		/// aList in row order alongside the linked chain.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			ACAcuCureTypeChapter ac;
			ACAcuCureTypeChapter acLast = null;
			SqlConnection aConnect = new SqlConnection(connStr);
			SqlCommand aCommand = new SqlCommand(myQuery, aConnect);
			aConnect.Open();
			SqlDataReader aReader = aCommand.ExecuteReader();
			int n = 0;
			while (aReader.Read())
			{
				if (n == 0) ac = this;
				else ac = new ACAcuCureTypeChapter();
				n++;
				if (acLast != null) acLast.next = ac;
				if (!aReader.IsDBNull(0))
					ac.IDX = aReader.GetInt32(0);
				if (!aReader.IsDBNull(1))
					ac.XSource_IDX = aReader.GetInt32(1);
				if (!aReader.IsDBNull(2))
					ac.XParent_IDX = aReader.GetInt32(2);
				if (!aReader.IsDBNull(3))
					ac.XParent_TBL = aReader.GetString(3);
				if (!aReader.IsDBNull(4))
					ac.XParent_OBJ = aReader.GetString(4);
				if (!aReader.IsDBNull(5))
					ac.XCreateTime = aReader.GetDateTime(5);
				if (!aReader.IsDBNull(6))
					ac.XTime = aReader.GetDateTime(6);
				if (!aReader.IsDBNull(7))
					ac.XOwner = aReader.GetString(7);
				if (!aReader.IsDBNull(8))
					ac.XReadPrvg = aReader.GetInt32(8);
				if (!aReader.IsDBNull(9))
					ac.XWritePrvg = aReader.GetInt32(9);
				if (!aReader.IsDBNull(10))
					ac.XCurrent = aReader.GetInt32(10);
				if (!aReader.IsDBNull(11))
					ac.XStatus = aReader.GetInt32(11);
				if (!aReader.IsDBNull(12))
					ac.CureTypeChapter = aReader.GetString(12);
				if (!aReader.IsDBNull(13))
					ac.CureTypeChapterName = aReader.GetString(13);
				if (!aReader.IsDBNull(14))
					ac.CureTypeChapterContent = aReader.GetString(14);
				if (!aReader.IsDBNull(15))
					ac.CureTypeChapterPictureFile = aReader.GetString(15);
				if (!aReader.IsDBNull(16))
					ac.CureTypeChapterVideoFile = aReader.GetString(16);
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					ac.aAcuCureTypeSection = new ACAcuCureTypeSection();
					ac.aAcuCureTypeSection.GetDBbyPar(connStr, ac.IDX, cLevel + 1, maxLevel);
				}
				// `this` is added as the first element when there is at least one row.
				aList.Add(ac);
				acLast = ac;
			}
			aReader.Close();
			aConnect.Close();
			return 1;
		}
		/// <summary>
		/// Adds the IDX of every current record with this source and exact name to aList as a boxed
		/// int. It leaves the fields of `this` unchanged.
		/// </summary>
		public void FindByCureTypeChapterName(string connStr, string sValue, int iSource, ArrayList aList)
		{
			String myQuery = "SELECT IDX from AcuCureTypeChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND CureTypeChapterName = @CureTypeChapterName";
			SqlConnection aConnect = new SqlConnection(connStr);
			SqlCommand aCommand = new SqlCommand(myQuery, aConnect);
			// The name is sent as a parameter, and a null name searches for the empty string.
			aCommand.Parameters.Add(new SqlParameter("@CureTypeChapterName", SqlDbType.NVarChar, 128) { Value = sValue ?? "" });
			aConnect.Open();
			SqlDataReader aReader = aCommand.ExecuteReader();
			while (aReader.Read())
			{
				if (!aReader.IsDBNull(0))
					aList.Add(aReader.GetInt32(0));
			}
			aReader.Close();
			aConnect.Close();
		}
		/// <summary>
		/// Loads the full current records with this source and name into `this` as a chain. The
		/// parent filter is used only when iParent is positive, so 0 searches across all parents.
		/// </summary>
		public void FindByCureTypeChapterName(string connStr, string sValue, int iSource, int iParent)
		{
			// Single quotes in the name are doubled before it is embedded as an N'...' literal.
			// For example, a name with one quote such as O'K becomes N'O''K'.
			String myQuery = "SELECT * from AcuCureTypeChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + (iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "") + " AND CureTypeChapterName = N'" + (sValue ?? "").Replace("'", "''") + "'";
			// A maxLevel of -1 also loads the complete section subtree under each match, not just
			// the chapter rows.
			GetDBbySql(connStr, myQuery, 0, -1);
		}
		/// <summary>
		/// Walks `next` links and returns the final chapter in the chain, or `this` when it has no
		/// siblings.
		/// </summary>
		public ACAcuCureTypeChapter GetLast()
		{
			for (ACAcuCureTypeChapter ac = this; ac != null; ac = ac.next)
			{
				if (ac.next == null) return ac;
			}
			return null;
		}
		/// <summary>
		/// Copies the data of every chapter in bp's chain into this chain. The first source node
		/// goes into `this`, and each later one into a new node linked on. Sections are deep-copied
		/// with new objects. IDX is not copied: the head keeps its own IDX and added nodes start at
		/// 0. Returns 0 for a null source and 1 otherwise.
		/// </summary>
		public int XCopy(ACAcuCureTypeChapter bp)
		{
			if (bp == null) return 0;
			int n = 0;
			// az is assigned but not read again. acLast tracks the node that the next new object
			// is linked after.
			ACAcuCureTypeChapter acLast = null, ac = this, az = ac;
			for (ACAcuCureTypeChapter ad = bp; ad != null; ad = ad.next)
			{
				// A node is created only from the second source node on, so a single-node source
				// leaves this.next as it was.
				if (n > 0)
				{
					ac = new ACAcuCureTypeChapter(); acLast.next = ac;
				}
				n++;
				ac.XSource_IDX = ad.XSource_IDX;
				ac.XParent_IDX = ad.XParent_IDX;
				ac.XParent_TBL = ad.XParent_TBL;
				ac.XParent_OBJ = ad.XParent_OBJ;
				ac.XCreateTime = ad.XCreateTime;
				ac.XTime = ad.XTime;
				ac.XOwner = ad.XOwner;
				ac.XReadPrvg = ad.XReadPrvg;
				ac.XWritePrvg = ad.XWritePrvg;
				ac.XCurrent = ad.XCurrent;
				ac.XStatus = ad.XStatus;
				ac.CureTypeChapter = ad.CureTypeChapter;
				ac.CureTypeChapterName = ad.CureTypeChapterName;
				ac.CureTypeChapterContent = ad.CureTypeChapterContent;
				ac.CureTypeChapterPictureFile = ad.CureTypeChapterPictureFile;
				ac.CureTypeChapterVideoFile = ad.CureTypeChapterVideoFile;
				// The section chain gets fresh objects filled by ACAcuCureTypeSection.XCopy, so
				// the two chapter trees share no section nodes.
				if (ad.aAcuCureTypeSection != null)
				{
					ac.aAcuCureTypeSection = new ACAcuCureTypeSection();
					ac.aAcuCureTypeSection.XCopy(ad.aAcuCureTypeSection);
				}
				acLast = ac;
			}
			return 1;
		}

		/// <summary>
		/// Renders the chain as indented "Field: value" lines. Each level is indented nind spaces
		/// and sections get nind + 2. iopt &gt; 0 adds the housekeeping fields. A chapter whose IDX
		/// is not positive renders as "" and ends the rendering of the rest of the chain.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string cStr = "";
			// Siblings are reached only through the recursive call at the end, so this early
			// return also drops every node after an unsaved one.
			if (!(IDX > 0)) return cStr;
			string cBlank = "";
			for (int n = 0; n < nind; n++) cBlank += " ";
			cStr += cBlank + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0)
			{
				cStr += cBlank + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				cStr += cBlank + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				cStr += cBlank + "XParent_TBL: " + XParent_TBL + "\r\n";
				cStr += cBlank + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime.HasValue) cStr += cBlank + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if (XTime.HasValue) cStr += cBlank + "XTime: " + XTime.ToString() + "\r\n";
				if (XOwner != null) cStr += cBlank + "XOwner: " + XOwner + "\r\n";
				cStr += cBlank + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				cStr += cBlank + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				cStr += cBlank + "XCurrent: " + XCurrent.ToString() + "\r\n";
				cStr += cBlank + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			cStr += cBlank + "CureTypeChapter: " + CureTypeChapter + "\r\n";
			cStr += cBlank + "CureTypeChapterName: " + CureTypeChapterName + "\r\n";
			cStr += cBlank + "CureTypeChapterContent: " + CureTypeChapterContent + "\r\n";
			cStr += cBlank + "CureTypeChapterPictureFile: " + CureTypeChapterPictureFile + "\r\n";
			cStr += cBlank + "CureTypeChapterVideoFile: " + CureTypeChapterVideoFile + "\r\n";

			if (aAcuCureTypeSection != null)
			{
				cStr += cBlank + "AcuCureTypeSection:\r\n";
				cStr += aAcuCureTypeSection.ToString(nind + 2, iopt);
			}

			// Siblings use the same indentation and are separated by a blank line.
			if (next != null) cStr += "\r\n" + next.ToString(nind, iopt);
			return cStr;
		}
		/// <summary>
		/// HTML version of the rendering. Indentation uses nind &amp;nbsp; entities, sections get
		/// nind + 2, and an unsaved chapter (IDX not positive) stops the output the same way as in
		/// ToString.
		/// </summary>
		public string ToHTML(int nind)
		{
			string cStr = "";
			if (!(IDX > 0)) return cStr;
			string cBlank = "";
			for (int n = 0; n < nind; n++) cBlank += "&nbsp;";
			// The link target has the form "ACAcuCureTypeChapter:<IDX>", for example
			// "ACAcuCureTypeChapter:12". The field values below are HTML-encoded before they are
			// inserted.
			cStr += "<P class=\"MsoNormal\"><span>" + cBlank + "<b>*AcuCureTypeChapter: </b></span><a href=\"ACAcuCureTypeChapter:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			cStr += "<P class=\"MsoNormal\"><span>" + cBlank + "&nbsp;&nbsp;<b>CureTypeChapter: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeChapter) + "</span></P>";
			cStr += "<P class=\"MsoNormal\"><span>" + cBlank + "&nbsp;&nbsp;<b>CureTypeChapterName: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeChapterName) + "</span></P>";
			cStr += "<P class=\"MsoNormal\"><span>" + cBlank + "&nbsp;&nbsp;<b>CureTypeChapterContent: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeChapterContent) + "</span></P>";
			cStr += "<P class=\"MsoNormal\"><span>" + cBlank + "&nbsp;&nbsp;<b>CureTypeChapterPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeChapterPictureFile) + "</span></P>";
			cStr += "<P class=\"MsoNormal\"><span>" + cBlank + "&nbsp;&nbsp;<b>CureTypeChapterVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeChapterVideoFile) + "</span></P>";

			if (aAcuCureTypeSection != null)
			{
				cStr += aAcuCureTypeSection.ToHTML(nind + 2);
			}

			if (next != null) cStr += next.ToHTML(nind);
			return cStr;
		}
		/// <summary>
		/// Plain-text rendering whose header line carries a
		/// "&lt;&lt;id@ACAcuCureTypeChapter:id&gt;&gt;" marker, followed by the content fields.
		/// Sections are indented by two more spaces, and siblings follow at the same level.
		/// </summary>
		public string ToTagString(int nind)
		{
			string cStr = "";
			if (!(IDX > 0)) return cStr;
			string cBlank = "";
			for (int n = 0; n < nind; n++) cBlank += " ";
			// For IDX 12 with nind 0, the line is
			// "*AcuCureTypeChapter:<<12@ACAcuCureTypeChapter:12>>".
			cStr += cBlank + "*AcuCureTypeChapter:<<" + IDX.ToString() + "@ACAcuCureTypeChapter:" + IDX.ToString() + ">>\r\n";
			cStr += cBlank + "  CureTypeChapter: " + CureTypeChapter + "\r\n";
			cStr += cBlank + "  CureTypeChapterName: " + CureTypeChapterName + "\r\n";
			cStr += cBlank + "  CureTypeChapterContent: " + CureTypeChapterContent + "\r\n";
			cStr += cBlank + "  CureTypeChapterPictureFile: " + CureTypeChapterPictureFile + "\r\n";
			cStr += cBlank + "  CureTypeChapterVideoFile: " + CureTypeChapterVideoFile + "\r\n";

			if (aAcuCureTypeSection != null)
			{
				cStr += aAcuCureTypeSection.ToTagString(nind + 2);
			}

			if (next != null) cStr += next.ToTagString(nind);
			return cStr;
		}
	}
}
