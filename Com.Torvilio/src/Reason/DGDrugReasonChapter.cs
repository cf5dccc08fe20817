/*
 * Maps rows of the DrugReasonChapter table onto a singly linked list of chapter objects joined
 * through next. Each node can carry child lists of drug and prescription records. The loaders
 * build SQL text and pass it to GetDBbySql or GetDBHeadbySql. These fill this instance from the
 * first row, append new nodes for later rows and then load each node's children until maxLevel is
 * reached. The save and delete methods walk the list from this node onward and call one stored
 * procedure per node. When saving, each node's returned IDX is passed to its child lists as their
 * parent before they are saved, so a chapter is always written before its children. XCopy and the
 * text, HTML, tag and XML renderers follow the same list and child lists.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.OleDb;
using System.Xml;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Reason
{
	//////////////////////////////////////////////////
	[Serializable()]
	public class DGDrugReasonChapter
	{
		//////////////Fields
		public int          IDX;
		/// <summary>
		/// Sent unchanged to the stored procedures; the name lookups use it together with ChName to
		/// narrow the match.
		/// </summary>
		public int          XSource_IDX;
		/// <summary>
		/// IDX of the owning record. AddDB and EditDB overwrite it on every node with the head
		/// node's value, and child lists receive the saved chapter's IDX here.
		/// </summary>
		public int          XParent_IDX;
		public string       XParent_TBL;
		public string       XParent_OBJ;
		public DateTime?    XCreateTime;
		public DateTime?    XTime;
		public string       XOwner;
		/// <summary>
		/// Privilege values are taken from MDGVar on construction and are stored and loaded as
		/// plain integers.
		/// </summary>
		public int          XReadPrvg;
		public int          XWritePrvg;
		/// <summary>
		/// The parent, name and display loaders only read rows whose XCurrent is 1.
		/// </summary>
		public int          XCurrent;
		/// <summary>
		/// The header-only loaders add RecordStatusEnum.HeaderOnly to the stored value, so a
		/// header-loaded node carries a different status from a fully loaded one.
		/// </summary>
		public int          XStatus;
		public string       Chapter;
		public string       ChName;
		/// <summary>
		/// ChDefinition, ChDiagnose and ChCurrentStudy are the fields whose links ResetLink
		/// rebuilds, and they are sent to the database as NText.
		/// </summary>
		public string       ChDefinition;
		public string       ChDiagnose;
		public string       ChCurrentStudy;
		public string       ChPictureFile;
		public string       ChVideoFile;
		/// <summary>
		/// Child lists are filled through their GetDBbyPar or GetDBHeadbyPar with this chapter's
		/// IDX, and are saved after the chapter with that IDX as their XParent_IDX.
		/// </summary>
		public DGDrugReasonDrug			    aDrugReasonDrug;
		public DGDrugReasonPrescription			    aDrugReasonPrescription;
		/// <summary>
		/// Next chapter in the list. Every list-wide method starts at the node it is called on and
		/// follows next until null, so calling one on a middle node skips the earlier nodes.
		/// </summary>
		public DGDrugReasonChapter	next;

		//////////////Constructors and Membership Methods
		public void ResetLink(List<SubjectXX> aList)
		{
			// For each node, every linked text field first has its links removed and then set
			// again from aList. After that, the same is done through both child lists.
			for(DGDrugReasonChapter cp = this; cp != null; cp = cp.next)
			{
				Helper.RemoveLink(ref cp.ChDefinition);
				Helper.SetLink(ref cp.ChDefinition, aList);
				Helper.RemoveLink(ref cp.ChDiagnose);
				Helper.SetLink(ref cp.ChDiagnose, aList);
				Helper.RemoveLink(ref cp.ChCurrentStudy);
				Helper.SetLink(ref cp.ChCurrentStudy, aList);
				if (cp.aDrugReasonDrug != null) cp.aDrugReasonDrug.ResetLink(aList);
				if (cp.aDrugReasonPrescription != null) cp.aDrugReasonPrescription.ResetLink(aList);
			}
		}

		/// <summary>
		/// A new record takes its creation and edit times, owner, privileges, current flag and
		/// active status from the MDGVar session values, so AddDB on a fresh object sends these
		/// defaults.
		/// </summary>
		public DGDrugReasonChapter()
		{
			XCreateTime		= DateTime.Now;
			XTime			= DateTime.Now;
			XOwner			= MDGVar.CurrentUserID;
			XReadPrvg		= MDGVar.ReadPrivilege;
			XWritePrvg		= MDGVar.WritePrivilege;
			XCurrent		= (int)MDGVar.XCurrent.Current;
			XStatus			= (int)RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Restores the same defaults as the constructor on an existing instance. IDX, the content
		/// fields, the child lists and next are left unchanged.
		/// </summary>
		public void Init()
		{
			XCreateTime		= DateTime.Now;
			XTime			= DateTime.Now;
			XOwner			= MDGVar.CurrentUserID;
			XReadPrvg		= MDGVar.ReadPrivilege;
			XWritePrvg		= MDGVar.WritePrivilege;
			XCurrent		= (int)MDGVar.XCurrent.Current;
			XStatus			= (int)RecordStatusEnum.Actived;
		}

		//////////////Xml Methods

		public string ToXML(int iOne, string sTag, int iHead)
		{
			// Each chapter becomes a DGDrugReasonChapter element holding a self-closing
			// DGDrugReasonChaptertop element with the values as attributes, followed by the child
			// lists. For example, ToXML(0, "List", 1) on a two-node list gives <List> with both
			// chapter elements inside and then </List>.
			String ostr = "";
			if (sTag != "" && sTag != null)
			{
				ostr = ostr + "<" + sTag + "> ";
			}
			ostr = ostr + "<DGDrugReasonChapter> ";
			ostr = ostr + "<DGDrugReasonChaptertop ";
			ostr = ostr + "IDX='" + IDX + "' ";
			// IDX is always written. The bookkeeping columns are added only when iHead is above
			// zero.
			if (iHead > 0)
			{
				ostr = ostr + "XSource_IDX='" + XSource_IDX + "' ";
				ostr = ostr + "XParent_IDX='" + XParent_IDX + "' ";
				ostr = ostr + "XParent_TBL='" + XParent_TBL + "' ";
				ostr = ostr + "XParent_OBJ='" + XParent_OBJ + "' ";
				// The nullable times and the owner are left out when null instead of being written
				// as empty attributes.
				if (XCreateTime != null)
					ostr = ostr + "XCreateTime='" + XCreateTime + "' ";
				if (XTime != null)
					ostr = ostr + "XTime='" + XTime + "' ";
				if (XOwner != null)
					ostr = ostr + "XOwner='" + XOwner + "' ";
				ostr = ostr + "XReadPrvg='" + XReadPrvg + "' ";
				ostr = ostr + "XWritePrvg='" + XWritePrvg + "' ";
				ostr = ostr + "XCurrent='" + XCurrent + "' ";
				ostr = ostr + "XStatus='" + XStatus + "' ";
			}
			// Text fields are skipped when null and XML-escaped otherwise, so quotes or angle
			// brackets in a value do not end the single-quoted attribute.
			if (Chapter != null)
				ostr = ostr + "Chapter='" + System.Security.SecurityElement.Escape(Chapter) + "' ";
			if (ChName != null)
				ostr = ostr + "ChName='" + System.Security.SecurityElement.Escape(ChName) + "' ";
			if (ChDefinition != null)
				ostr = ostr + "ChDefinition='" + System.Security.SecurityElement.Escape(ChDefinition) + "' ";
			if (ChDiagnose != null)
				ostr = ostr + "ChDiagnose='" + System.Security.SecurityElement.Escape(ChDiagnose) + "' ";
			if (ChCurrentStudy != null)
				ostr = ostr + "ChCurrentStudy='" + System.Security.SecurityElement.Escape(ChCurrentStudy) + "' ";
			if (ChPictureFile != null)
				ostr = ostr + "ChPictureFile='" + System.Security.SecurityElement.Escape(ChPictureFile) + "' ";
			if (ChVideoFile != null)
				ostr = ostr + "ChVideoFile='" + System.Security.SecurityElement.Escape(ChVideoFile) + "' ";
			ostr = ostr + "/>";
			// Both child lists are rendered with the same iOne and iHead, each wrapped in its own
			// list tag.
			if(aDrugReasonDrug != null) ostr = ostr + aDrugReasonDrug.ToXML(iOne, "DrugReasonDrugList", iHead);
			if(aDrugReasonPrescription != null) ostr = ostr + aDrugReasonPrescription.ToXML(iOne, "DrugReasonPrescriptionList", iHead);

			ostr = ostr + "</DGDrugReasonChapter> ";
			// With iOne 0 the rest of the list follows inside the same outer tag. The recursive
			// call passes an empty tag, so only the outermost call writes the sTag wrapper.
			if (iOne == 0 && next != null) ostr = ostr + " " + next.ToXML(iOne, "", iHead);
			if (sTag != "" && sTag != null)
			{
				ostr = ostr + "</" + sTag + "> ";
			}
			return ostr;
		}

		//////////////logical methods

		public int AddDB(String connStr, Boolean fChild, Boolean fCheckName)
		{
			// Inserts every node from this one onward through DrugReasonChapterAdd and returns the
			// first positive IDX that comes back. With fChild, each node's child lists are saved
			// under the new IDX.
			int		ires = 0;
			int		iret = 0;
			String	ostr = "";
			for(DGDrugReasonChapter cp = this; cp != null; cp = cp.next)
			   {
				// Every node is filed under the head node's parent, whatever XParent_IDX it held
				// before.
				cp.XParent_IDX = XParent_IDX;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand cmd = new SqlCommand("DrugReasonChapterAdd", conn);
				cmd.CommandType = CommandType.StoredProcedure;
				// The procedure's return value is read back as the new record's IDX.
				SqlParameter par0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				par0.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(par0);
				// A null or empty parent table or object becomes an empty string, so these two
				// parameters are never sent as DBNull.
				if (cp.XParent_TBL == null || cp.XParent_TBL.Length == 0) cp.XParent_TBL = "";
				if (cp.XParent_OBJ == null || cp.XParent_OBJ.Length == 0) cp.XParent_OBJ = "";
				SqlParameter par1 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				par1.Value = cp.XSource_IDX;
				cmd.Parameters.Add(par1);
				SqlParameter par2 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				par2.Value = cp.XParent_IDX;
				cmd.Parameters.Add(par2);
				SqlParameter par3 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (cp.XParent_TBL == null)
					par3.Value = System.DBNull.Value;
				else
					par3.Value = cp.XParent_TBL;;
				cmd.Parameters.Add(par3);
				SqlParameter par4 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (cp.XParent_OBJ == null)
					par4.Value = System.DBNull.Value;
				else
					par4.Value = cp.XParent_OBJ;;
				cmd.Parameters.Add(par4);
				SqlParameter par5 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (cp.XCreateTime == null)
					par5.Value = System.DBNull.Value;
				else
					par5.Value = cp.XCreateTime;;
				cmd.Parameters.Add(par5);
				SqlParameter par6 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (cp.XTime == null)
					par6.Value = System.DBNull.Value;
				else
					par6.Value = cp.XTime;;
				cmd.Parameters.Add(par6);
				SqlParameter par7 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (cp.XOwner == null)
					par7.Value = System.DBNull.Value;
				else
					par7.Value = cp.XOwner;;
				cmd.Parameters.Add(par7);
				SqlParameter par8 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				par8.Value = cp.XReadPrvg;
				cmd.Parameters.Add(par8);
				SqlParameter par9 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				par9.Value = cp.XWritePrvg;
				cmd.Parameters.Add(par9);
				SqlParameter par10 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				par10.Value = cp.XCurrent;
				cmd.Parameters.Add(par10);
				SqlParameter par11 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				par11.Value = cp.XStatus;
				cmd.Parameters.Add(par11);
				SqlParameter par12 = new SqlParameter("@Chapter", SqlDbType.NVarChar, 32);
				if (cp.Chapter == null)
					par12.Value = System.DBNull.Value;
				else
					par12.Value = cp.Chapter;
				cmd.Parameters.Add(par12);
				SqlParameter par13 = new SqlParameter("@ChName", SqlDbType.NVarChar, 128);
				if (cp.ChName == null)
					par13.Value = System.DBNull.Value;
				else
					par13.Value = cp.ChName;;
				cmd.Parameters.Add(par13);
				SqlParameter par14 = new SqlParameter("@ChDefinition", SqlDbType.NText);
				if (cp.ChDefinition == null)
					par14.Value = System.DBNull.Value;
				else
					par14.Value = cp.ChDefinition;
				cmd.Parameters.Add(par14);
				SqlParameter par15 = new SqlParameter("@ChDiagnose", SqlDbType.NText);
				if (cp.ChDiagnose == null)
					par15.Value = System.DBNull.Value;
				else
					par15.Value = cp.ChDiagnose;
				cmd.Parameters.Add(par15);
				SqlParameter par16 = new SqlParameter("@ChCurrentStudy", SqlDbType.NText);
				if (cp.ChCurrentStudy == null)
					par16.Value = System.DBNull.Value;
				else
					par16.Value = cp.ChCurrentStudy;
				cmd.Parameters.Add(par16);
				SqlParameter par17 = new SqlParameter("@ChPictureFile", SqlDbType.NVarChar, 1024);
				if (cp.ChPictureFile == null)
					par17.Value = System.DBNull.Value;
				else
					par17.Value = cp.ChPictureFile;;
				cmd.Parameters.Add(par17);
				SqlParameter par18 = new SqlParameter("@ChVideoFile", SqlDbType.NVarChar, 1024);
				if (cp.ChVideoFile == null)
					par18.Value = System.DBNull.Value;
				else
					par18.Value = cp.ChVideoFile;;
				cmd.Parameters.Add(par18);
				// Each node opens and closes its own connection. The return value is only read
				// after ExecuteNonQuery has finished.
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
				ires = (int)par0.Value;
				
				// The new IDX is stored on the node and handed to both child lists as their parent
				// before they are saved, because their rows need it.
				cp.IDX = ires;
				if(fChild)
				{
					if(cp.aDrugReasonDrug != null)
					{
						cp.aDrugReasonDrug.XParent_IDX = ires;
						cp.aDrugReasonDrug.EditDB(connStr, fChild, fCheckName);
					}
					if(cp.aDrugReasonPrescription != null)
					{
						cp.aDrugReasonPrescription.XParent_IDX = ires;
						cp.aDrugReasonPrescription.EditDB(connStr, fChild, fCheckName);
					}
				}
				// iret keeps the first positive IDX. For example, returns 12 then 13 give 12; if
				// the first call returns 0 and the second 13, the result is 13.
				if (iret <= 0) iret = ires;
			}

			return iret;
		}

		public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus)
		{
			// Asks DrugReasonChapterCopy to copy stored record iIDX with the given XCurrent and
			// XStatus, and returns the procedure's return value. No instance field is read or
			// changed. An iIDX of 0 or less returns 0 without a database call.
			if (iIDX <= 0) return 0;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand("DrugReasonChapterCopy", conn);
			cmd.CommandType = CommandType.StoredProcedure;
			SqlParameter par0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			par0.Direction = ParameterDirection.ReturnValue;
			cmd.Parameters.Add(par0);
			SqlParameter par1 = new SqlParameter("@IDX", SqlDbType.Int, 4);
			par1.Value = iIDX;
			cmd.Parameters.Add(par1);
			SqlParameter par2 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			par2.Value = iCurrent;
			cmd.Parameters.Add(par2);
			SqlParameter par3 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			par3.Value = iStatus;
			cmd.Parameters.Add(par3);
			conn.Open();
			cmd.ExecuteNonQuery();
			int ires = (int)par0.Value;
			conn.Close();
			return ires;
		}
		public int CheckNameDB(String connStr, DGDrugReasonChapter ap)
		{
			// A separate scratch object does the lookup, so this list is not overwritten. The
			// result is the IDX of the first current record with the same ChName and XSource_IDX,
			// also matching XParent_IDX when that is positive, or -1 when nothing matches.
			DGDrugReasonChapter bp = new DGDrugReasonChapter();
			bp.FindByChName(connStr, ap.ChName, ap.XSource_IDX, ap.XParent_IDX);
			if (bp.IDX > 0)
				return bp.IDX;
			return -1;
		}
		public int EditDB(String connStr, Boolean fChild, Boolean fCheckName)
		{
			// Saves every node from this one onward. A node with IDX above zero goes to
			// DrugReasonChapterEdit with an extra @IDX parameter; any other node goes to
			// DrugReasonChapterAdd. With fCheckName, IDX is first replaced by the CheckNameDB
			// result, so a name that already exists is updated in place and a name with no match
			// (-1) is inserted.
			DGDrugReasonChapter cp = this;
			int		retIDX = 0;
			int		iret = 0;
			String	ostr = "";	
			for(cp = this; cp != null; cp = cp.next)
			{
				// As in AddDB, every node takes the head node's parent.
				cp.XParent_IDX = XParent_IDX;
				if (fCheckName) cp.IDX = CheckNameDB(connStr, cp);
				SqlConnection conn1 = new SqlConnection(connStr);
				SqlConnection conn = new SqlConnection(connStr);
				ostr = "DrugReasonChapterAdd";
				// ostr ends up holding the procedure name used for the last node, which only
				// appears in the console trace.
				if (cp.IDX > 0) ostr = "DrugReasonChapterEdit";
				SqlCommand cmd = new SqlCommand(ostr, conn);
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter par0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				par0.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(par0);
				if (cp.XParent_TBL == null || cp.XParent_TBL.Length == 0) cp.XParent_TBL = "";
				if (cp.XParent_OBJ == null || cp.XParent_OBJ.Length == 0) cp.XParent_OBJ = "";
				SqlParameter par1 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				par1.Value = cp.XSource_IDX;
				cmd.Parameters.Add(par1);
				SqlParameter par2 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				par2.Value = cp.XParent_IDX;
				cmd.Parameters.Add(par2);
				SqlParameter par3 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (cp.XParent_TBL == null)
					par3.Value = System.DBNull.Value;
				else
					par3.Value = cp.XParent_TBL;
				cmd.Parameters.Add(par3);
				SqlParameter par4 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (cp.XParent_OBJ == null)
					par4.Value = System.DBNull.Value;
				else
					par4.Value = cp.XParent_OBJ;
				cmd.Parameters.Add(par4);
				SqlParameter par5 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (cp.XCreateTime == null)
					par5.Value = System.DBNull.Value;
				else
					par5.Value = cp.XCreateTime;
				cmd.Parameters.Add(par5);
				SqlParameter par6 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (cp.XTime == null)
					par6.Value = System.DBNull.Value;
				else
					par6.Value = cp.XTime;
				cmd.Parameters.Add(par6);
				SqlParameter par7 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (cp.XOwner == null)
					par7.Value = System.DBNull.Value;
				else
					par7.Value = cp.XOwner;
				cmd.Parameters.Add(par7);
				SqlParameter par8 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				par8.Value = cp.XReadPrvg;
				cmd.Parameters.Add(par8);
				SqlParameter par9 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				par9.Value = cp.XWritePrvg;
				cmd.Parameters.Add(par9);
				SqlParameter par10 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				par10.Value = cp.XCurrent;
				cmd.Parameters.Add(par10);
				SqlParameter par11 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				par11.Value = cp.XStatus;
				cmd.Parameters.Add(par11);
				SqlParameter par12 = new SqlParameter("@Chapter", SqlDbType.NVarChar, 32);
				if (cp.Chapter == null)
					par12.Value = System.DBNull.Value;
				else
					par12.Value = cp.Chapter;
				cmd.Parameters.Add(par12);
				SqlParameter par13 = new SqlParameter("@ChName", SqlDbType.NVarChar, 128);
				if (cp.ChName == null)
					par13.Value = System.DBNull.Value;
				else
					par13.Value = cp.ChName;
				cmd.Parameters.Add(par13);
				SqlParameter par14 = new SqlParameter("@ChDefinition", SqlDbType.NText);
				if (cp.ChDefinition == null)
					par14.Value = System.DBNull.Value;
				else
					par14.Value = cp.ChDefinition;
				cmd.Parameters.Add(par14);
				SqlParameter par15 = new SqlParameter("@ChDiagnose", SqlDbType.NText);
				if (cp.ChDiagnose == null)
					par15.Value = System.DBNull.Value;
				else
					par15.Value = cp.ChDiagnose;
				cmd.Parameters.Add(par15);
				SqlParameter par16 = new SqlParameter("@ChCurrentStudy", SqlDbType.NText);
				if (cp.ChCurrentStudy == null)
					par16.Value = System.DBNull.Value;
				else
					par16.Value = cp.ChCurrentStudy;
				cmd.Parameters.Add(par16);
				SqlParameter par17 = new SqlParameter("@ChPictureFile", SqlDbType.NVarChar, 1024);
				if (cp.ChPictureFile == null)
					par17.Value = System.DBNull.Value;
				else
					par17.Value = cp.ChPictureFile;
				cmd.Parameters.Add(par17);
				SqlParameter par18 = new SqlParameter("@ChVideoFile", SqlDbType.NVarChar, 1024);
				if (cp.ChVideoFile == null)
					par18.Value = System.DBNull.Value;
				else
					par18.Value = cp.ChVideoFile;
				cmd.Parameters.Add(par18);
				// The record key is sent only to the edit procedure; the add procedure gets the
				// same parameters without @IDX.
				if (cp.IDX > 0)
				{
					SqlParameter par = new SqlParameter("@IDX", SqlDbType.Int, 4);
					par.Value = cp.IDX;
					cmd.Parameters.Add(par);
				}
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
				// For both procedures the return value is taken as the record's IDX. It becomes
				// the children's parent and is written back to the node after they are saved.
				retIDX = (int)par0.Value;
				if (fChild)
				{
					if (cp.aDrugReasonDrug != null)
					{
						cp.aDrugReasonDrug.XParent_IDX = retIDX;
						cp.aDrugReasonDrug.EditDB(connStr, fChild, fCheckName);
					}
					if (cp.aDrugReasonPrescription != null)
					{
						cp.aDrugReasonPrescription.XParent_IDX = retIDX;
						cp.aDrugReasonPrescription.EditDB(connStr, fChild, fCheckName);
					}
				}
				if (iret <= 0) iret = retIDX;
				cp.IDX = retIDX;
			}
			// The trace shows the last procedure name, the head node's ChName and the first
			// positive IDX.
			Console.WriteLine("DGDrugReasonChapter {0} {1}   => {2}", ostr, ChName, iret);
			return iret;
		}

		public int DeleteDB(String connStr, Boolean fChild)
		{
			// When fChild is set, each chapter's child lists are deleted before the chapter
			// itself.
			for (DGDrugReasonChapter cp = this; cp != null; cp = cp.next) 
			{
				if (fChild)
				{
					if (cp.aDrugReasonDrug != null)
					{
						cp.aDrugReasonDrug.DeleteDB(connStr, fChild);
					}
					if (cp.aDrugReasonPrescription != null)
					{
						cp.aDrugReasonPrescription.DeleteDB(connStr, fChild);
					}
				}
				// A node whose IDX is 0 or less ends the walk with result 0, after its children
				// were processed and before any later node. A result of 1 means every node reached
				// the delete call.
				if (cp.IDX <= 0)
					return 0;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand cmd = new SqlCommand("DrugReasonChapterDelete", conn);
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter par0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				par0.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(par0);
				SqlParameter par1 = new SqlParameter("@IDX", SqlDbType.Int, 4);
				par1.Value = cp.IDX;
				cmd.Parameters.Add(par1);
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
			return 1;
		}
		public String GetDisplayStr(String connStr, int iID)
		{
			// Builds "IDX : Chapter : ChName" from the current record with that IDX and skips null
			// columns. For example, iID 7 with Chapter "A" and a null ChName gives "7 : A". With
			// no current match, only the number is returned.
			string ostr = iID.ToString() ?? "";
            string sQuery = "SELECT Chapter,ChName FROM DrugReasonChapter WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(sQuery, conn);
			conn.Open();
            SqlDataReader rdr = cmd.ExecuteReader();
            while (rdr.Read()) 
			{
				if (!rdr.IsDBNull(0)) ostr = ostr + " : " + rdr.GetString(0);
				if (!rdr.IsDBNull(1)) ostr = ostr + " : " + rdr.GetString(1);
          }
			rdr.Close();
			conn.Close();
			return ostr;
		}

		public int GetDB(String connStr, int iID, int cLevel, int maxLevel) 
		{
			// Loads record iID into this instance, with no XCurrent filter, and loads its children
			// according to cLevel and maxLevel. Returns 1 whether or not a row was found.
			String sQuery = "SELECT * FROM DrugReasonChapter WHERE " + "IDX=" + iID.ToString();
			GetDBbySql(connStr, sQuery, cLevel, maxLevel);
			return 1;
		}

		public int GetDBx(String connStr, int iID, int cLevel, int maxLevel)
		{
			// The rows are record iID plus every other record with the same XParent_IDX, none
			// filtered on XCurrent. After the call, this instance and its next chain hold that
			// family of siblings.
			string ostr = "SELECT * FROM DrugReasonChapter WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM DrugReasonChapter WHERE XPARENT_IDX IN "
				+ " (SELECT XPARENT_IDX FROM DrugReasonChapter WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr, ostr, cLevel, maxLevel);
			return 1;
		}

		public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
		{
			// Loads the current chapters whose parent is iPar into this list, each with its
			// children up to maxLevel.
			String sQuery = "SELECT * from DrugReasonChapter where XParent_IDX = " + iPar.ToString()
				+ " AND XCurrent = 1";
			GetDBbySql(connStr, sQuery, cLevel, maxLevel);
			return 1;
		}	

		public int GetDBbySql(String connStr, String myQuery, int cLevel, int maxLevel)
		{
			// This instance is filled from the first row, and a new node is appended through next
			// for each later row. Columns are read by position 0 to 18, so the query must return
			// all table columns in this order. If there are no rows, this instance, including its
			// old next, is left as it was.
			DGDrugReasonChapter curr;
			DGDrugReasonChapter prev = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader rdr = cmd.ExecuteReader();
			int	iop = 0;
			while (rdr.Read())
			{
				// The first row reuses this object, so callers keep their reference to the head of
				// the list.
				if (iop == 0) curr = this;
				else curr = new DGDrugReasonChapter();
				iop++;
				if (prev != null) prev.next = curr;
				if (!rdr.IsDBNull(0))
				   curr.IDX = rdr.GetInt32(0);
				if (!rdr.IsDBNull(1))
				   curr.XSource_IDX = rdr.GetInt32(1);
				if (!rdr.IsDBNull(2))
				   curr.XParent_IDX = rdr.GetInt32(2);
				if (!rdr.IsDBNull(3))
				   curr.XParent_TBL = rdr.GetString(3);
				if (!rdr.IsDBNull(4))
				   curr.XParent_OBJ = rdr.GetString(4);
				if (!rdr.IsDBNull(5))
				   curr.XCreateTime = rdr.GetDateTime(5);
				if (!rdr.IsDBNull(6))
				   curr.XTime = rdr.GetDateTime(6);
				if (!rdr.IsDBNull(7))
				   curr.XOwner = rdr.GetString(7);
				if (!rdr.IsDBNull(8))
				   curr.XReadPrvg = rdr.GetInt32(8);
				if (!rdr.IsDBNull(9))
				   curr.XWritePrvg = rdr.GetInt32(9);
				if (!rdr.IsDBNull(10))
				   curr.XCurrent = rdr.GetInt32(10);
				if (!rdr.IsDBNull(11))
				   curr.XStatus = rdr.GetInt32(11);
				if (!rdr.IsDBNull(12))
				   curr.Chapter = rdr.GetString(12);
				if (!rdr.IsDBNull(13))
				   curr.ChName = rdr.GetString(13);
				if (!rdr.IsDBNull(14))
				   curr.ChDefinition = rdr.GetString(14);
				if (!rdr.IsDBNull(15))
				   curr.ChDiagnose = rdr.GetString(15);
				if (!rdr.IsDBNull(16))
				   curr.ChCurrentStudy = rdr.GetString(16);
				if (!rdr.IsDBNull(17))
				   curr.ChPictureFile = rdr.GetString(17);
				if (!rdr.IsDBNull(18))
				   curr.ChVideoFile = rdr.GetString(18);

				// Children are loaded when maxLevel is negative, meaning no limit, or when the
				// next level is still below maxLevel. For example, with cLevel 0 and maxLevel 2,
				// the children are loaded at level 1 and do not load their own children, because 1
				// + 1 < 2 is false.
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					curr.aDrugReasonDrug = new DGDrugReasonDrug();
					curr.aDrugReasonDrug.GetDBbyPar(connStr, curr.IDX, cLevel + 1, maxLevel);
					curr.aDrugReasonPrescription = new DGDrugReasonPrescription();
					curr.aDrugReasonPrescription.GetDBbyPar(connStr, curr.IDX, cLevel + 1, maxLevel);
				}
				prev = curr;
			}
			rdr.Close();
			conn.Close();
			return 1;
		}	

		public String GetDBHeadFields()
		{
			// Thirteen columns in the order GetDBHeadbySql reads them: the twelve bookkeeping
			// columns, then ChName at position 12. Each is qualified with the table name, so it
			// can be used in joins.
			String sFields = "DrugReasonChapter.IDX,DrugReasonChapter.XSource_IDX,DrugReasonChapter.XParent_IDX,DrugReasonChapter.XParent_TBL,DrugReasonChapter.XParent_OBJ,DrugReasonChapter.XCreateTime,DrugReasonChapter.XTime,DrugReasonChapter.XOwner,DrugReasonChapter.XReadPrvg,DrugReasonChapter.XWritePrvg,DrugReasonChapter.XCurrent,DrugReasonChapter.XStatus,DrugReasonChapter.ChName";
			return sFields;
		}	

		public int GetDBHead(String connStr, int iID, int cLevel, int maxLevel) 
		{
			String sQuery = "SELECT " + GetDBHeadFields() + " FROM DrugReasonChapter WHERE " + "IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
			return 1;
		}

		public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel)
		{
			String sQuery = "SELECT " + GetDBHeadFields() + " from DrugReasonChapter where XParent_IDX = " + iPar.ToString()
				+ " AND XCurrent = 1";
			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
			return 1;
		}	

		public int GetDBHeadbyFilter(String connStr, String sFilter, int cLevel, int maxLevel)
		{
			// sFilter must supply its own WHERE clause, because the current-record condition is
			// appended after it with AND. For example, " WHERE ChName LIKE N'A%'" becomes "...
			// WHERE ChName LIKE N'A%' AND DrugReasonChapter.XCurrent = 1". An empty filter gets
			// the WHERE on its own.
			String sQuery = "SELECT " + GetDBHeadFields() + " from DrugReasonChapter ";
			if (sFilter != null && sFilter!= "")
				sQuery += sFilter + " AND DrugReasonChapter.XCurrent = 1";
			else
				sQuery += " WHERE DrugReasonChapter.XCurrent = 1";
			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
			return 1;
		}	

		public int GetDBHeadbyFilterX(String connStr, String sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel)
		{			
			// Here the WHERE clause is already written, so sFilter has to start with a connector
			// such as AND. DISTINCT and TOP are placed before the field list; for example,
			// IsDistinct true and nMax 10 give "SELECT  DISTINCT TOP 10 ...".
			string sQuery = "SELECT ";
			if (IsDistinct) sQuery += " DISTINCT";
			if (nMax > 0) sQuery += " TOP " + nMax.ToString();
			sQuery += " " + GetDBHeadFields() + " from DrugReasonChapter WHERE XCurrent = 1 ";
			if (sFilter != null && sFilter != "")
				sQuery = sQuery + sFilter + " AND DrugReasonChapter.XCurrent = 1";
			else
				sQuery += " AND DrugReasonChapter.XCurrent = 1";
			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
			return 1;
		}	

		public int GetDBHeadbySqlX(String connStr, String sQuery, int cLevel, int maxLevel)
		{			
			// Callers write their own query with a $HEADFIELDS placeholder, which is replaced by
			// the header field list so the column positions match what GetDBHeadbySql reads.
			string sSQL = sQuery.Replace("$HEADFIELDS",GetDBHeadFields());
			GetDBHeadbySql(connStr, sSQL, cLevel, maxLevel);
			return 1;
		}	

		public int GetDBHeadbySql(String connStr, String myQuery, int cLevel, int maxLevel)
		{
			// Builds the list the same way as GetDBbySql but reads only the header columns and
			// ChName. Chapter, the long text fields and the file names stay unset, and children
			// are loaded header-only as well.
			DGDrugReasonChapter curr;
			DGDrugReasonChapter prev = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader rdr = cmd.ExecuteReader();
			int	iop = 0;
			while (rdr.Read())
			{
				if (iop == 0) curr = this;
				else curr = new DGDrugReasonChapter();
				iop++;
				if (prev != null) prev.next = curr;
				if (!rdr.IsDBNull(0))
				   curr.IDX = rdr.GetInt32(0);
				if (!rdr.IsDBNull(1))
				   curr.XSource_IDX = rdr.GetInt32(1);
				if (!rdr.IsDBNull(2))
				   curr.XParent_IDX = rdr.GetInt32(2);
				if (!rdr.IsDBNull(3))
				   curr.XParent_TBL = rdr.GetString(3);
				if (!rdr.IsDBNull(4))
				   curr.XParent_OBJ = rdr.GetString(4);
				if (!rdr.IsDBNull(5))
				   curr.XCreateTime = rdr.GetDateTime(5);
				if (!rdr.IsDBNull(6))
				   curr.XTime = rdr.GetDateTime(6);
				if (!rdr.IsDBNull(7))
				   curr.XOwner = rdr.GetString(7);
				if (!rdr.IsDBNull(8))
				   curr.XReadPrvg = rdr.GetInt32(8);
				if (!rdr.IsDBNull(9))
				   curr.XWritePrvg = rdr.GetInt32(9);
				if (!rdr.IsDBNull(10))
				   curr.XCurrent = rdr.GetInt32(10);
				// HeaderOnly is added to the stored status to mark the node as partly loaded.
				if (!rdr.IsDBNull(11))
				   curr.XStatus = rdr.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				if (!rdr.IsDBNull(12))
				   curr.ChName = rdr.GetString(12);

				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					curr.aDrugReasonDrug = new DGDrugReasonDrug();
					curr.aDrugReasonDrug.GetDBHeadbyPar(connStr, curr.IDX, cLevel + 1, maxLevel);
					curr.aDrugReasonPrescription = new DGDrugReasonPrescription();
					curr.aDrugReasonPrescription.GetDBHeadbyPar(connStr, curr.IDX, cLevel + 1, maxLevel);
				}
				prev = curr;
			}
			rdr.Close();
			conn.Close();
			return 1;
		}

		/// <summary>
		/// Same as the header loader above, except that each loaded node, the head included, is
		/// also added to aList in row order.
		/// </summary>
		public int GetDBHeadbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			DGDrugReasonChapter curr;
			DGDrugReasonChapter prev = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader rdr = cmd.ExecuteReader();
			int	iop = 0;
			while (rdr.Read())
			{
				if (iop == 0) curr = this;
				else curr = new DGDrugReasonChapter();
				iop++;
				if (prev != null) prev.next = curr;
				if (!rdr.IsDBNull(0))
				   curr.IDX = rdr.GetInt32(0);
				if (!rdr.IsDBNull(1))
				   curr.XSource_IDX = rdr.GetInt32(1);
				if (!rdr.IsDBNull(2))
				   curr.XParent_IDX = rdr.GetInt32(2);
				if (!rdr.IsDBNull(3))
				   curr.XParent_TBL = rdr.GetString(3);
				if (!rdr.IsDBNull(4))
				   curr.XParent_OBJ = rdr.GetString(4);
				if (!rdr.IsDBNull(5))
				   curr.XCreateTime = rdr.GetDateTime(5);
				if (!rdr.IsDBNull(6))
				   curr.XTime = rdr.GetDateTime(6);
				if (!rdr.IsDBNull(7))
				   curr.XOwner = rdr.GetString(7);
				if (!rdr.IsDBNull(8))
				   curr.XReadPrvg = rdr.GetInt32(8);
				if (!rdr.IsDBNull(9))
				   curr.XWritePrvg = rdr.GetInt32(9);
				if (!rdr.IsDBNull(10))
				   curr.XCurrent = rdr.GetInt32(10);
				if (!rdr.IsDBNull(11))
				   curr.XStatus = rdr.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				if (!rdr.IsDBNull(12))
				   curr.ChName = rdr.GetString(12);

				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					curr.aDrugReasonDrug = new DGDrugReasonDrug();
					curr.aDrugReasonDrug.GetDBHeadbyPar(connStr, curr.IDX, cLevel + 1, maxLevel);
					curr.aDrugReasonPrescription = new DGDrugReasonPrescription();
					curr.aDrugReasonPrescription.GetDBHeadbyPar(connStr, curr.IDX, cLevel + 1, maxLevel);
				}
				aList.Add(curr);
				prev = curr;
			}
			rdr.Close();
			conn.Close();
			return 1;
		}	

		/// <summary>
		/// Full-row counterpart of the list-collecting header loader. Each node, including this
		/// instance for the first row, is linked through next and also added to aList.
		/// </summary>
		public int GetDBbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			DGDrugReasonChapter curr;
			DGDrugReasonChapter prev = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader rdr = cmd.ExecuteReader();
			int	iop = 0;
			while (rdr.Read())
			{
				if (iop == 0) curr = this;
				else curr = new DGDrugReasonChapter();
				iop++;
				if (prev != null) prev.next = curr;
				if (!rdr.IsDBNull(0))
				   curr.IDX = rdr.GetInt32(0);
				if (!rdr.IsDBNull(1))
				   curr.XSource_IDX = rdr.GetInt32(1);
				if (!rdr.IsDBNull(2))
				   curr.XParent_IDX = rdr.GetInt32(2);
				if (!rdr.IsDBNull(3))
				   curr.XParent_TBL = rdr.GetString(3);
				if (!rdr.IsDBNull(4))
				   curr.XParent_OBJ = rdr.GetString(4);
				if (!rdr.IsDBNull(5))
				   curr.XCreateTime = rdr.GetDateTime(5);
				if (!rdr.IsDBNull(6))
				   curr.XTime = rdr.GetDateTime(6);
				if (!rdr.IsDBNull(7))
				   curr.XOwner = rdr.GetString(7);
				if (!rdr.IsDBNull(8))
				   curr.XReadPrvg = rdr.GetInt32(8);
				if (!rdr.IsDBNull(9))
				   curr.XWritePrvg = rdr.GetInt32(9);
				if (!rdr.IsDBNull(10))
				   curr.XCurrent = rdr.GetInt32(10);
				if (!rdr.IsDBNull(11))
				   curr.XStatus = rdr.GetInt32(11);
				if (!rdr.IsDBNull(12))
				   curr.Chapter = rdr.GetString(12);
				if (!rdr.IsDBNull(13))
				   curr.ChName = rdr.GetString(13);
				if (!rdr.IsDBNull(14))
				   curr.ChDefinition = rdr.GetString(14);
				if (!rdr.IsDBNull(15))
				   curr.ChDiagnose = rdr.GetString(15);
				if (!rdr.IsDBNull(16))
				   curr.ChCurrentStudy = rdr.GetString(16);
				if (!rdr.IsDBNull(17))
				   curr.ChPictureFile = rdr.GetString(17);
				if (!rdr.IsDBNull(18))
				   curr.ChVideoFile = rdr.GetString(18);

				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					curr.aDrugReasonDrug = new DGDrugReasonDrug();
					curr.aDrugReasonDrug.GetDBbyPar(connStr, curr.IDX, cLevel + 1, maxLevel);
					curr.aDrugReasonPrescription = new DGDrugReasonPrescription();
					curr.aDrugReasonPrescription.GetDBbyPar(connStr, curr.IDX, cLevel + 1, maxLevel);
				}
				aList.Add(curr);
				prev = curr;
			}
			rdr.Close();
			conn.Close();
			return 1;
		}	

		public void FindByChName(String connStr, String sValue, int iSource, ArrayList aList)
		{
			// Adds to aList the IDX of each current record with this XSource_IDX and exactly this
			// ChName, and changes nothing on this instance. The name is sent as a parameter, and a
			// null name is searched as an empty string.
			string ostr = "SELECT IDX from DrugReasonChapter where XCurrent = 1 AND XSource_IDX="
				+ iSource.ToString() + " AND ChName = @ChName";

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(ostr, conn);
			SqlParameter par1 = new SqlParameter("@ChName", SqlDbType.NVarChar);
			par1.Value = sValue ?? "";
			cmd.Parameters.Add(par1);
			conn.Open();
			SqlDataReader rdr = cmd.ExecuteReader();
			while (rdr.Read())
			   {
				if (!rdr.IsDBNull(0))
				   aList.Add(rdr.GetInt32(0));
			   }
			rdr.Close();
			conn.Close();
		}
		public void FindByChName(String connStr, String sValue, int iSource, int iParent)
		{
			// Loads the matching current records into this list with no depth limit, so full child
			// trees are read. An iParent of 0 or less drops the parent condition. Single quotes in
			// the name are doubled for the N'...' literal, for example Crohn's becomes
			// N'Crohn''s'. With no match, this instance is left unchanged.
			String sQuery = "SELECT * from DrugReasonChapter where XCurrent = 1 AND XSource_IDX="
                            + iSource.ToString()
                            + ((iParent > 0) ? String.Format(" AND XParent_IDX=" + iParent.ToString()) : "")
                            + " AND ChName = N'" + (sValue ?? "").Replace("'", "''") + "'";

			GetDBbySql(connStr, sQuery, 0, -1);
		}

		//////////////Other Methods
		public DGDrugReasonChapter GetLast()
		{
			// Walks next to the final node. A single node returns itself.
			DGDrugReasonChapter cp;
			for(cp = this; cp != null; cp = cp.next) 
			{
				if (cp.next == null)
					break;
			}
			return cp;
		}

		public int XCopy(DGDrugReasonChapter bp)
		{
			// Copies bp's list into this one: this instance takes the first source node's values,
			// and a new node is created and linked for each further source node. IDX is not
			// copied, so this instance keeps its own IDX and the new nodes have 0. Child lists are
			// copied into fresh objects through their own XCopy. Returns 0 for a null bp,
			// otherwise 1.
			if (bp == null) return 0;
			int		iCnt = 0;
			DGDrugReasonChapter cp = null;
			DGDrugReasonChapter rp = null;
			cp = this;
			rp = cp;
			for(DGDrugReasonChapter tp = bp; tp != null; tp = tp.next) 
			{
				if (iCnt != 0)
				{
					cp = new DGDrugReasonChapter();
					rp.next = cp;
				}
				else cp = this;
				iCnt++;
				cp.XSource_IDX = tp.XSource_IDX;
				cp.XParent_IDX = tp.XParent_IDX;
				cp.XParent_TBL = tp.XParent_TBL;
				cp.XParent_OBJ = tp.XParent_OBJ;
				cp.XCreateTime = tp.XCreateTime;
				cp.XTime = tp.XTime;
				cp.XOwner = tp.XOwner;
				cp.XReadPrvg = tp.XReadPrvg;
				cp.XWritePrvg = tp.XWritePrvg;
				cp.XCurrent = tp.XCurrent;
				cp.XStatus = tp.XStatus;
				cp.Chapter = tp.Chapter;
				cp.ChName = tp.ChName;
				cp.ChDefinition = tp.ChDefinition;
				cp.ChDiagnose = tp.ChDiagnose;
				cp.ChCurrentStudy = tp.ChCurrentStudy;
				cp.ChPictureFile = tp.ChPictureFile;
				cp.ChVideoFile = tp.ChVideoFile;
				if (tp.aDrugReasonDrug != null)
				{
					cp.aDrugReasonDrug = new DGDrugReasonDrug();
					cp.aDrugReasonDrug.XCopy(tp.aDrugReasonDrug);
				}
				if (tp.aDrugReasonPrescription != null)
				{
					cp.aDrugReasonPrescription = new DGDrugReasonPrescription();
					cp.aDrugReasonPrescription.XCopy(tp.aDrugReasonPrescription);
				}
				rp = cp;
			}
			return 1;
		}

		//iopt	0:top  1:head
		public string ToString(int nind, int iopt)
		{ 
			// With iopt above zero the bookkeeping fields are included. Children are indented two
			// more spaces, and the rest of the list follows after a blank line at the same indent.
			// A node with IDX of 0 or less yields an empty string, and the nodes after it are not
			// printed either.
			String ostr = "";
			if (IDX <= 0) return ostr;
			String oind = "";
			for (int i = 0; i < nind; i++)
				oind = oind + " ";
			ostr = ostr + oind + "*IDX: " + IDX + "\r\n";
			if (iopt > 0)
			{
				ostr = ostr + oind + "XSource_IDX: " + XSource_IDX + "\r\n";
				ostr = ostr + oind + "XParent_IDX: " + XParent_IDX + "\r\n";
				ostr = ostr + oind + "XParent_TBL: " + XParent_TBL + "\r\n";
				ostr = ostr + oind + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null)
					ostr = ostr + oind + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if (XTime != null)
					ostr = ostr + oind + "XTime: " + XTime.ToString() + "\r\n";
				if (XOwner != null)
					ostr = ostr + oind + "XOwner: " + XOwner + "\r\n";
				ostr = ostr + oind + "XReadPrvg: " + XReadPrvg + "\r\n";
				ostr = ostr + oind + "XWritePrvg: " + XWritePrvg + "\r\n";
				ostr = ostr + oind + "XCurrent: " + XCurrent + "\r\n";
				ostr = ostr + oind + "XStatus: " + XStatus + "\r\n";
			}
			ostr = ostr + oind + "Chapter: " + Chapter + "\r\n";
			ostr = ostr + oind + "ChName: " + ChName + "\r\n";
			ostr = ostr + oind + "ChDefinition: " + ChDefinition + "\r\n";
			ostr = ostr + oind + "ChDiagnose: " + ChDiagnose + "\r\n";
			ostr = ostr + oind + "ChCurrentStudy: " + ChCurrentStudy + "\r\n";
			ostr = ostr + oind + "ChPictureFile: " + ChPictureFile + "\r\n";
			ostr = ostr + oind + "ChVideoFile: " + ChVideoFile + "\r\n";
			if (aDrugReasonDrug != null)
			{
				ostr = ostr + oind + "DrugReasonDrug:\r\n";
				ostr = ostr + aDrugReasonDrug.ToString(nind + 2, iopt);
			}
			if (aDrugReasonPrescription != null)
			{
				ostr = ostr + oind + "DrugReasonPrescription:\r\n";
				ostr = ostr + aDrugReasonPrescription.ToString(nind + 2, iopt);
			}
			if (next != null) ostr = ostr + "\r\n" + next.ToString(nind, iopt);
			return ostr;
		}

		public String ToHTML(int nind)
		{
			// Values are HTML-encoded, and the indent uses &nbsp; so it survives HTML whitespace
			// collapsing. The IDX link target has the same DGDrugReasonChapter:IDX form as the
			// ToTagString marker. An unsaved node prints nothing, and neither do the nodes after
			// it.
			String ostr = "";
			if (IDX <= 0) return ostr;
			String oind = "";
			for (int i = 0; i < nind; i++)
				oind = oind + "&nbsp;";
			ostr = ostr + "<P class=\"MsoNormal\"><span>" + oind + "<b>*DrugReasonChapter: </b></span>"
					+ "<a href=\"DGDrugReasonChapter:" + IDX + "\">" + IDX  + "</a></P>";
			ostr = ostr + "<P class=\"MsoNormal\"><span>" + oind + "&nbsp;&nbsp;<b>Chapter: </b>" + System.Net.WebUtility.HtmlEncode(Chapter) + "</span></P>";
			ostr = ostr + "<P class=\"MsoNormal\"><span>" + oind + "&nbsp;&nbsp;<b>ChName: </b>" + System.Net.WebUtility.HtmlEncode(ChName) + "</span></P>";
			ostr = ostr + "<P class=\"MsoNormal\"><span>" + oind + "&nbsp;&nbsp;<b>ChDefinition: </b>" + System.Net.WebUtility.HtmlEncode(ChDefinition) + "</span></P>";
			ostr = ostr + "<P class=\"MsoNormal\"><span>" + oind + "&nbsp;&nbsp;<b>ChDiagnose: </b>" + System.Net.WebUtility.HtmlEncode(ChDiagnose) + "</span></P>";
			ostr = ostr + "<P class=\"MsoNormal\"><span>" + oind + "&nbsp;&nbsp;<b>ChCurrentStudy: </b>" + System.Net.WebUtility.HtmlEncode(ChCurrentStudy) + "</span></P>";
			ostr = ostr + "<P class=\"MsoNormal\"><span>" + oind + "&nbsp;&nbsp;<b>ChPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(ChPictureFile) + "</span></P>";
			ostr = ostr + "<P class=\"MsoNormal\"><span>" + oind + "&nbsp;&nbsp;<b>ChVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(ChVideoFile) + "</span></P>";
			if (aDrugReasonDrug != null)
			{
				ostr = ostr + aDrugReasonDrug.ToHTML(nind + 2);
			}
			if (aDrugReasonPrescription != null)
			{
				ostr = ostr + aDrugReasonPrescription.ToHTML(nind + 2);
			}
			if (next != null) ostr = ostr + next.ToHTML(nind);
			return ostr;
		}

		public String ToTagString(int nind)
		{
			// Writes one marker per record plus the content fields only, never the bookkeeping
			// fields. For example, IDX 42 gives
			// "*DrugReasonChapter:<<42@DGDrugReasonChapter:42>>", with children indented two more
			// spaces.
			String ostr = "";
			if (IDX <= 0) return ostr;
			String oind = "";
			for (int i = 0; i < nind; i++)
				oind = oind + " ";
			ostr = ostr + oind + "*DrugReasonChapter:<<" + IDX + "@DGDrugReasonChapter:" + IDX  + ">>\r\n";
			ostr = ostr + oind + "  Chapter: " + Chapter + "\r\n";
			ostr = ostr + oind + "  ChName: " + ChName + "\r\n";
			ostr = ostr + oind + "  ChDefinition: " + ChDefinition + "\r\n";
			ostr = ostr + oind + "  ChDiagnose: " + ChDiagnose + "\r\n";
			ostr = ostr + oind + "  ChCurrentStudy: " + ChCurrentStudy + "\r\n";
			ostr = ostr + oind + "  ChPictureFile: " + ChPictureFile + "\r\n";
			ostr = ostr + oind + "  ChVideoFile: " + ChVideoFile + "\r\n";
			if (aDrugReasonDrug != null)
			{
				ostr = ostr + aDrugReasonDrug.ToTagString(nind + 2);
			}
			if (aDrugReasonPrescription != null)
			{
				ostr = ostr + aDrugReasonPrescription.ToTagString(nind + 2);
			}
			if (next != null) ostr = ostr + next.ToTagString(nind);
			return ostr;
		}

	}
}
