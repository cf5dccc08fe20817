/*
 * Keeps one row of the ExpertPChapter table in public fields and chains sibling chapters through
 * next, so an instance is also the head of a singly linked list. Each chapter can own a list of
 * child sections, and most methods walk both directions. The read methods fill this node from the
 * first result row, append new nodes for later rows, and then load each chapter's sections by its
 * IDX, down to a depth limit. The write methods send each node to a stored procedure and pass the
 * IDX it returns down to the sections as their parent. The text and markup writers recurse the
 * same way through sections and next. Every database method opens its own SqlConnection from the
 * connection string it is given.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.ExpertP
{
    /// <summary>
    /// The attribute lets the runtime serializer write every field, so the next chain and the
    /// section reference are part of the serialized object graph.
    /// </summary>
    [Serializable()]

    public class DGExpertPChapter
    {
		/// <summary>
		/// Row key. A value of zero or less means the row is not stored yet: EditDB adds instead of
		/// edits, DeleteDB stops, and the ToString, ToHTML and ToTagString writers return an empty
		/// string for such a node.
		/// </summary>
		public int      IDX;
		public int      XSource_IDX;
		/// <summary>
		/// Links the chapter to its owner row. GetDBbyPar and GetDBHeadbyPar select chapters by
		/// this column, and AddDB and EditDB copy the head's value onto every node before writing.
		/// </summary>
		public int      XParent_IDX;
		public string   XParent_TBL;
		public string   XParent_OBJ;
		/// <summary>
		/// Nullable so a missing time can be sent as DBNull and left out of the XML and text
		/// output.
		/// </summary>
		public System.Nullable<System.DateTime>      XCreateTime;
		public System.Nullable<System.DateTime>      XTime;
		public string   XOwner;
		public int      XReadPrvg;
		public int      XWritePrvg;
		/// <summary>
		/// Reads by parent, by filter and by name keep only rows whose XCurrent is 1. GetDB and
		/// GetDBx do not apply that filter.
		/// </summary>
		public int      XCurrent;
		/// <summary>
		/// The header-only reads store the database status plus RecordStatusEnum.HeaderOnly here,
		/// so a node can be told apart from a fully loaded one.
		/// </summary>
		public int      XStatus;
		public string   ChChapter;
		public string   ChName;
		public string   ChDefinition;
		public string   ChPictureFile;
		public string   ChVideoFile;

		/// <summary>
		/// Head of this chapter's child section list. The read methods fill it with the sections
		/// whose parent is this chapter's IDX.
		/// </summary>
		public DGExpertPSection         aExpertPSection;

		/// <summary>
		/// Next sibling chapter. A null value ends the list.
		/// </summary>
		public DGExpertPChapter        next = null;

		/// <summary>
		/// Walks every node from this one. In each ChDefinition the helper first removes the
		/// existing links and then sets links again from aList, and then each node's section list
		/// is processed the same way.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList)
		{
			for(DGExpertPChapter mm=this ; mm!=null; mm=mm.next) {
				Helper.RemoveLink(ref mm.ChDefinition);
				Helper.SetLink(ref mm.ChDefinition, aList);

				if(mm.aExpertPSection!=null)
					mm.aExpertPSection.ResetLink(aList);
			}
		}

		/// <summary>
		/// Stamps a new chapter with the local time as both creation and edit time, the global user
		/// and privilege values, the current flag and the active status, so a chapter built in code
		/// can be written without further setup.
		/// </summary>
		public DGExpertPChapter()
		{
			XCreateTime	= System.DateTime.Now;
			XTime		= System.DateTime.Now;
			XOwner		= Torvilio.MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg	= Torvilio.MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg	= Torvilio.MDGlobal.MDGVar.WritePrivilege;
			XCurrent	= (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus		= (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Sets the same defaults as the constructor on an existing instance. IDX, the content
		/// fields, next and the section list are left as they are.
		/// </summary>
		public void Init()
		{
			XCreateTime	= System.DateTime.Now;
			XTime		= System.DateTime.Now;
			XOwner		= Torvilio.MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg	= Torvilio.MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg	= Torvilio.MDGlobal.MDGVar.WritePrivilege;
			XCurrent	= (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus		= (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Writes the chapter as XML text. A nonzero iOne writes only this node, while zero
		/// continues along next. A positive iHead adds the header attributes. A non-empty sTag
		/// wraps the whole output once, because the recursive call passes an empty tag. For
		/// example, ToXML(0, "L", 0) on two chapters with IDX 5 and 6 gives "&lt;L&gt;
		/// &lt;DGExpertPChapter&gt; &lt;DGExpertPChaptertop IDX='5'
		/// .../&gt;&lt;/DGExpertPChapter&gt;  &lt;DGExpertPChapter&gt; ... IDX='6'
		/// ...&lt;/DGExpertPChapter&gt; &lt;/L&gt; ".
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			String sValue="";

			if(sTag!="" && sTag!=null)
			{
				sValue = sValue + "<" + sTag + "> ";
			}

			sValue = sValue + "<DGExpertPChapter> ";

			// The field values go into attributes of one self-closing element. Child sections
			// follow it as siblings inside the DGExpertPChapter element.
			sValue = sValue + "<DGExpertPChaptertop ";

			sValue = sValue + "IDX='" + IDX	+ "' ";

			if(iHead>0)
			{
				sValue = sValue + "XSource_IDX='" + XSource_IDX	+ "' ";
				sValue = sValue + "XParent_IDX='" + XParent_IDX + "' ";
				sValue = sValue + "XParent_TBL='" + XParent_TBL + "' ";
				sValue = sValue + "XParent_OBJ='" + XParent_OBJ + "' ";
				// Null times and a null owner are left out of the output rather than written as
				// empty attributes.
				if(XCreateTime	!=null)				sValue = sValue + "XCreateTime='" + XCreateTime + "' ";
				if(XTime	!=null)				sValue = sValue + "XTime='" + XTime	+ "' ";
				if(XOwner!=null)				sValue = sValue + "XOwner='" + XOwner + "' ";
				sValue = sValue + "XReadPrvg='" + XReadPrvg	+ "' ";
				sValue = sValue + "XWritePrvg='" + XWritePrvg	+ "' ";
				sValue = sValue + "XCurrent='" + XCurrent	+ "' ";
				sValue = sValue + "XStatus='" + XStatus	+ "' ";
			}

			// SecurityElement.Escape replaces <, >, &, the double quote and the apostrophe with
			// entities, so the text cannot end the single-quoted attribute. A null content field
			// is left out entirely.
			if(ChChapter!=null)				sValue = sValue + "ChChapter='" + System.Security.SecurityElement.Escape(ChChapter)	+ "' ";
			if(ChName!=null)				sValue = sValue + "ChName='" + System.Security.SecurityElement.Escape(ChName)	+ "' ";
			if(ChDefinition!=null)				sValue = sValue + "ChDefinition='" + System.Security.SecurityElement.Escape(ChDefinition)	+ "' ";
			if(ChPictureFile!=null)				sValue = sValue + "ChPictureFile='" + System.Security.SecurityElement.Escape(ChPictureFile)	+ "' ";
			if(ChVideoFile!=null)				sValue = sValue + "ChVideoFile='" + System.Security.SecurityElement.Escape(ChVideoFile)	+ "' ";
			sValue = sValue + "/>";

			// The sections get the same iOne and iHead values, so a single-node request also
			// limits how the section list is written.
			if(aExpertPSection!=null)				sValue = sValue + aExpertPSection.ToXML(iOne, "ExpertPSectionList", iHead);

			sValue = sValue + "</DGExpertPChapter> ";

			// Siblings are added after this chapter's closing tag, separated by a space, and they
			// stay inside the wrapper tag.
			if(iOne==0 && next!=null)
			{
				sValue = sValue + " " + next.ToXML(iOne,"", iHead);
			}

			if(sTag!="" && sTag!=null)
			{
				sValue = sValue + "</" + sTag + "> ";
			}

			return sValue;
		}

//
// AddDB   ---
//
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int iFirst=0;
			int iValue=0;
			String sValue = "";

			for(DGExpertPChapter mm=this ; mm!=null; mm=mm.next)
			{
				// Every sibling gets the head's parent before it is written, so the whole chain
				// ends up under one owner whatever parent the siblings held before.
				mm.XParent_IDX = XParent_IDX;

			// A new connection and command are built for each node, so each insert is a separate
			// round trip with no shared transaction.
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand     cmd = new SqlCommand("ExpertPChapterAdd", conn);
			cmd.CommandType = CommandType.StoredProcedure;

            // add stored procedure's return value 
            SqlParameter parReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4); 
            // The procedure's RETURN value comes back through this parameter and is read after the
            // call as the new row's key.
            parReturn.Direction = ParameterDirection.ReturnValue; 
            cmd.Parameters.Add(parReturn);

				// Null parent table and object names are turned into empty strings on the node
				// itself. The DBNull branches below therefore get a string for these two
				// parameters.
				if(mm.XParent_TBL==null || mm.XParent_TBL=="")
					mm.XParent_TBL = "";
				if(mm.XParent_OBJ==null || mm.XParent_OBJ=="")
					mm.XParent_OBJ = "";

            SqlParameter parXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
            parXSource_IDX.Value = mm.XSource_IDX;
            cmd.Parameters.Add(parXSource_IDX);

            SqlParameter parXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
            parXParent_IDX.Value = mm.XParent_IDX;
            cmd.Parameters.Add(parXParent_IDX);

            SqlParameter parXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
            if(mm.XParent_TBL == null) parXParent_TBL.Value = DBNull.Value;
            else                         parXParent_TBL.Value = mm.XParent_TBL;
            cmd.Parameters.Add(parXParent_TBL);

            SqlParameter parXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
            if(mm.XParent_OBJ == null) parXParent_OBJ.Value = DBNull.Value;
            else                         parXParent_OBJ.Value = mm.XParent_OBJ;
            cmd.Parameters.Add(parXParent_OBJ);

            SqlParameter parXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
            if(mm.XCreateTime==null) parXCreateTime.Value = DBNull.Value;
            else                         parXCreateTime.Value = mm.XCreateTime;
            cmd.Parameters.Add(parXCreateTime);

            SqlParameter parXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
            if(mm.XTime==null) parXTime.Value = DBNull.Value;
            else                         parXTime.Value = mm.XTime;
            cmd.Parameters.Add(parXTime);

            SqlParameter parXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
            if(mm.XOwner == null) parXOwner.Value = DBNull.Value;
            else                         parXOwner.Value = mm.XOwner;
            cmd.Parameters.Add(parXOwner);

            SqlParameter parXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
            parXReadPrvg.Value = mm.XReadPrvg;
            cmd.Parameters.Add(parXReadPrvg);

            SqlParameter parXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
            parXWritePrvg.Value = mm.XWritePrvg;
            cmd.Parameters.Add(parXWritePrvg);

            SqlParameter parXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parXCurrent.Value = mm.XCurrent;
            cmd.Parameters.Add(parXCurrent);

            SqlParameter parXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parXStatus.Value = mm.XStatus;
            cmd.Parameters.Add(parXStatus);

            SqlParameter parChChapter = new SqlParameter("@ChChapter", SqlDbType.NVarChar, 32);
            if(mm.ChChapter == null) parChChapter.Value = DBNull.Value;
            else                         parChChapter.Value = mm.ChChapter;
            cmd.Parameters.Add(parChChapter);

            SqlParameter parChName = new SqlParameter("@ChName", SqlDbType.NVarChar, 128);
            if(mm.ChName == null) parChName.Value = DBNull.Value;
            else                         parChName.Value = mm.ChName;
            cmd.Parameters.Add(parChName);

            // NText is declared without a size, so definitions of any length are sent whole, while
            // the other text fields are sized to their columns.
            SqlParameter parChDefinition = new SqlParameter("@ChDefinition", SqlDbType.NText);
            if(mm.ChDefinition == null) parChDefinition.Value = DBNull.Value;
            else                         parChDefinition.Value = mm.ChDefinition;
            cmd.Parameters.Add(parChDefinition);

            SqlParameter parChPictureFile = new SqlParameter("@ChPictureFile", SqlDbType.NVarChar, 1024);
            if(mm.ChPictureFile == null) parChPictureFile.Value = DBNull.Value;
            else                         parChPictureFile.Value = mm.ChPictureFile;
            cmd.Parameters.Add(parChPictureFile);

            SqlParameter parChVideoFile = new SqlParameter("@ChVideoFile", SqlDbType.NVarChar, 1024);
            if(mm.ChVideoFile == null) parChVideoFile.Value = DBNull.Value;
            else                         parChVideoFile.Value = mm.ChVideoFile;
            cmd.Parameters.Add(parChVideoFile);
 
            // The connection stays open only for this one command.
            conn.Open();
            cmd.ExecuteNonQuery();
			conn.Close();

			// The cast assumes the procedure always sets an integer return value. The node keeps
			// that value as its IDX, so later edits can target the new row.
			iValue = (int)parReturn.Value;
			mm.IDX = iValue;

			// The section list is written after its chapter, because it needs the chapter's new
			// IDX as its parent key.
			if(fChild)
			{
				if(mm.aExpertPSection!=null) {
					mm.aExpertPSection.XParent_IDX = iValue;
					mm.aExpertPSection.EditDB(connStr, fChild, fCheckName);
				}
			}

			// iFirst holds the first positive key, which gives the caller the key of the head of
			// the inserted chain.
			if(iFirst<=0) iFirst = iValue;
			}

			return iFirst;
		}

//
// CopyDB   ---
//
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if(iIDX<=0) return 0;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand     cmd = new SqlCommand("ExpertPChapterCopy", conn);
			cmd.CommandType = CommandType.StoredProcedure;

            // add stored procedure's return value 
            SqlParameter parReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4); 
            parReturn.Direction = ParameterDirection.ReturnValue; 
            cmd.Parameters.Add(parReturn);

            SqlParameter parIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            parIDX.Value = iIDX;
            cmd.Parameters.Add(parIDX);

            SqlParameter parXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parXCurrent.Value = iCurrent;
            cmd.Parameters.Add(parXCurrent);

            SqlParameter parXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parXStatus.Value = iStatus;
            cmd.Parameters.Add(parXStatus);
 
            conn.Open();
            cmd.ExecuteNonQuery();

			int iValue = (int)parReturn.Value;

			conn.Close();

			return iValue;
		}

		/// <summary>
		/// Looks for a current stored chapter with the same name and source as ap, and the same
		/// parent when ap's parent is positive. It returns that row's IDX, or -1 when there is
		/// none. A scratch instance receives the rows, so neither this list nor ap is changed. When
		/// several rows match, the first row read wins.
		/// </summary>
		public int CheckNameDB(string connStr, DGExpertPChapter ap)
		{
			DGExpertPChapter bp = new DGExpertPChapter();
			bp.FindByChName(connStr, ap.ChName, ap.XSource_IDX, ap.XParent_IDX);
			if(bp.IDX>0)
				return bp.IDX;

			return -1;
		}

//
// EditDB   ---
//
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			DGExpertPChapter mp = this;

			int iFirst=0;
			int iValue=0;
			String sValue = "";

			// The head's parent is taken before the loop and copied onto each node, so all
			// siblings are written under the same owner.
			int iPar = XParent_IDX;

			while (mp!=null) {
				mp.XParent_IDX = iPar;
				// This replaces any IDX the node already had, including a valid one, with the
				// lookup result. An unmatched name gives -1 and so leads to an add.
				if(fCheckName) mp.IDX = CheckNameDB(connStr, mp);

			SqlConnection conn  = new SqlConnection(connStr);

			SqlConnection cmdConn = new SqlConnection(connStr);

			sValue = "ExpertPChapterAdd";
			// For example, a node with IDX 0 calls ExpertPChapterAdd, and a node with IDX 42 calls
			// ExpertPChapterEdit with @IDX set to 42.
			if(mp.IDX>0) sValue = "ExpertPChapterEdit";
			SqlCommand     cmd = new SqlCommand(sValue, cmdConn);
			cmd.CommandType = CommandType.StoredProcedure;

            // add stored procedure's return value 
            SqlParameter parReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4); 
            parReturn.Direction = ParameterDirection.ReturnValue; 
            cmd.Parameters.Add(parReturn);

				if(mp.XParent_TBL==null || mp.XParent_TBL=="")
					mp.XParent_TBL = "";
				if(mp.XParent_OBJ==null || mp.XParent_OBJ=="")
					mp.XParent_OBJ = "";

            SqlParameter parXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
            parXSource_IDX.Value = mp.XSource_IDX;
            cmd.Parameters.Add(parXSource_IDX);

            SqlParameter parXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
            parXParent_IDX.Value = mp.XParent_IDX;
            cmd.Parameters.Add(parXParent_IDX);

            SqlParameter parXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
            if(mp.XParent_TBL == null) parXParent_TBL.Value = DBNull.Value;
            else                         parXParent_TBL.Value = mp.XParent_TBL;
            cmd.Parameters.Add(parXParent_TBL);

            SqlParameter parXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
            if(mp.XParent_OBJ == null) parXParent_OBJ.Value = DBNull.Value;
            else                         parXParent_OBJ.Value = mp.XParent_OBJ;
            cmd.Parameters.Add(parXParent_OBJ);

            SqlParameter parXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
            if(mp.XCreateTime==null) parXCreateTime.Value = DBNull.Value;
            else                         parXCreateTime.Value = mp.XCreateTime;
            cmd.Parameters.Add(parXCreateTime);

            SqlParameter parXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
            if(mp.XTime==null) parXTime.Value = DBNull.Value;
            else                         parXTime.Value = mp.XTime;
            cmd.Parameters.Add(parXTime);

            SqlParameter parXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
            if(mp.XOwner == null) parXOwner.Value = DBNull.Value;
            else                         parXOwner.Value = mp.XOwner;
            cmd.Parameters.Add(parXOwner);

            SqlParameter parXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
            parXReadPrvg.Value = mp.XReadPrvg;
            cmd.Parameters.Add(parXReadPrvg);

            SqlParameter parXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
            parXWritePrvg.Value = mp.XWritePrvg;
            cmd.Parameters.Add(parXWritePrvg);

            SqlParameter parXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parXCurrent.Value = mp.XCurrent;
            cmd.Parameters.Add(parXCurrent);

            SqlParameter parXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parXStatus.Value = mp.XStatus;
            cmd.Parameters.Add(parXStatus);

            SqlParameter parChChapter = new SqlParameter("@ChChapter", SqlDbType.NVarChar, 32);
            if(mp.ChChapter == null) parChChapter.Value = DBNull.Value;
            else                         parChChapter.Value = mp.ChChapter;
            cmd.Parameters.Add(parChChapter);

            SqlParameter parChName = new SqlParameter("@ChName", SqlDbType.NVarChar, 128);
            if(mp.ChName == null) parChName.Value = DBNull.Value;
            else                         parChName.Value = mp.ChName;
            cmd.Parameters.Add(parChName);

            SqlParameter parChDefinition = new SqlParameter("@ChDefinition", SqlDbType.NText);
            if(mp.ChDefinition == null) parChDefinition.Value = DBNull.Value;
            else                         parChDefinition.Value = mp.ChDefinition;
            cmd.Parameters.Add(parChDefinition);

            SqlParameter parChPictureFile = new SqlParameter("@ChPictureFile", SqlDbType.NVarChar, 1024);
            if(mp.ChPictureFile == null) parChPictureFile.Value = DBNull.Value;
            else                         parChPictureFile.Value = mp.ChPictureFile;
            cmd.Parameters.Add(parChPictureFile);

            SqlParameter parChVideoFile = new SqlParameter("@ChVideoFile", SqlDbType.NVarChar, 1024);
            if(mp.ChVideoFile == null) parChVideoFile.Value = DBNull.Value;
            else                         parChVideoFile.Value = mp.ChVideoFile;
            cmd.Parameters.Add(parChVideoFile);

			// @IDX is added only for an edit, so the add procedure receives the same parameters as
			// in AddDB.
			if(mp.IDX>0)
			{
				SqlParameter parIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				parIDX.Value = mp.IDX;
				cmd.Parameters.Add(parIDX);
			}

            cmdConn.Open();
            cmd.ExecuteNonQuery();
			cmdConn.Close();

			// For both procedures the return value is taken as the row's key, so both are expected
			// to return the affected IDX.
			iValue = (int)parReturn.Value;

			if(fChild)
			{
				if(mp.aExpertPSection!=null) {
					// The section list gets the key returned for this chapter, and it inherits
					// fChild and fCheckName, so name matching also applies at the section level.
					mp.aExpertPSection.XParent_IDX = iValue;
					mp.aExpertPSection.EditDB(connStr, fChild, fCheckName);
				}
			}
			if(iFirst<=0) iFirst = iValue;

			// IDX is updated after the sections are written. A later EditDB call on the same list
			// will then edit this row rather than add it again.
			mp.IDX = iValue;

			mp = mp.next;
			}

			// The log line shows the last procedure name used and the head's name with the first
			// key.
			System.Console.WriteLine("DGExpertPChapter {0} {1}  => {2}", sValue, ChName, iFirst);
			return iFirst;
		}

//
// DeleteDB all   ---
//
		public int DeleteDB(string connStr, bool fChild)
		{
			DGExpertPChapter mp = this;

			while (mp!=null) {
				if(fChild)
				{
					if(mp.aExpertPSection!=null) {
						mp.aExpertPSection.DeleteDB(connStr, fChild);
					}
				}

				// The walk stops at the first node with no positive key and returns 0. That node's
				// sections have already been handled when fChild is set, and later nodes are left
				// untouched.
				if(mp.IDX<=0) return 0;

				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand     cmd = new SqlCommand("ExpertPChapterDelete", conn);
				cmd.CommandType = CommandType.StoredProcedure;

            // add stored procedure's return value 
            SqlParameter parReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4); 
            parReturn.Direction = ParameterDirection.ReturnValue; 
            cmd.Parameters.Add(parReturn);

            SqlParameter parIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            parIDX.Value = mp.IDX;
            cmd.Parameters.Add(parIDX);
 
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();

				mp = mp.next;
			}

			return 1;
		}

//
// GetDisplayStr   ---
//
		public string GetDisplayStr(string connStr, int iID)
		{
			string sValue = iID.ToString();
			String sQuery = "SELECT ChChapter,ChName FROM ExpertPChapter WHERE XCurrent=1 AND IDX=" + iID;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand     cmd = new SqlCommand(sQuery, conn);

			conn.Open();
			SqlDataReader dr=cmd.ExecuteReader();  

			while(dr.Read()) 
			{
					if(!dr.IsDBNull(0)) 
						sValue += " : " + dr.GetString (0);
					if(!dr.IsDBNull(1)) 
						sValue += " : " + dr.GetString (1);

			}  
			dr.Close();  
			conn.Close();

			return sValue;
		}

//
// GetDB itself and its Child ones  ---
//
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string sQuery = "SELECT * FROM ExpertPChapter WHERE IDX=" + iID;

			GetDBbySql(connStr, sQuery, cLevel, maxLevel);

			return 1;
		}

		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string sQuery = "SELECT * FROM ExpertPChapter WHERE IDX=" + iID +
				" UNION ALL SELECT * FROM ExpertPChapter WHERE XPARENT_IDX IN " +
				" (SELECT XPARENT_IDX FROM ExpertPChapter WHERE IDX=" + iID + ") AND IDX != " + iID;

			GetDBbySql(connStr, sQuery, cLevel, maxLevel);

			return 1;
		}

		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string sQuery = "SELECT * from ExpertPChapter where XParent_IDX = " + iPar + " AND XCurrent = 1";

			GetDBbySql(connStr, sQuery, cLevel, maxLevel);

			return 1;
		}

//
// GetDBbySql   ---
//
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{ 
			DGExpertPChapter tp;
			DGExpertPChapter bp=null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand     cmd = new SqlCommand(myQuery, conn);

			conn.Open();
			SqlDataReader dr=cmd.ExecuteReader();  

			int iCount=0;
			while(dr.Read()) 
			{
				if(iCount==0) tp = this;
				else          tp = new DGExpertPChapter();
				iCount++;
				if(bp!=null) bp.next = tp;

					if(!dr.IsDBNull(0)) 
						tp.IDX = dr.GetInt32(0);
					if(!dr.IsDBNull(1)) 
						tp.XSource_IDX = dr.GetInt32(1);
					if(!dr.IsDBNull(2)) 
						tp.XParent_IDX = dr.GetInt32(2);
					if(!dr.IsDBNull(3)) 
						tp.XParent_TBL = dr.GetString(3);
					if(!dr.IsDBNull(4)) 
						tp.XParent_OBJ = dr.GetString(4);
					if(!dr.IsDBNull(5)) 
						tp.XCreateTime = (System.DateTime)dr.GetDateTime(5);
					if(!dr.IsDBNull(6)) 
						tp.XTime = (System.DateTime)dr.GetDateTime(6);
					if(!dr.IsDBNull(7)) 
						tp.XOwner = dr.GetString (7);
					if(!dr.IsDBNull(8)) 
						tp.XReadPrvg = dr.GetInt32(8);
					if(!dr.IsDBNull(9)) 
						tp.XWritePrvg = dr.GetInt32(9);
					if(!dr.IsDBNull(10)) 
						tp.XCurrent = dr.GetInt32(10);
					if(!dr.IsDBNull(11)) 
						tp.XStatus = dr.GetInt32(11);
					if(!dr.IsDBNull(12)) 
						tp.ChChapter = dr.GetString (12);
					if(!dr.IsDBNull(13)) 
						tp.ChName = dr.GetString (13);
					if(!dr.IsDBNull(14)) 
						tp.ChDefinition = dr.GetString (14);
					if(!dr.IsDBNull(15)) 
						tp.ChPictureFile = dr.GetString (15);
					if(!dr.IsDBNull(16)) 
						tp.ChVideoFile = dr.GetString (16);

					// Depth rule: a negative maxLevel means no limit. Otherwise sections are
					// loaded only while cLevel+1 is below maxLevel. For example, cLevel 0 with
					// maxLevel 1 loads no sections, and maxLevel 2 loads them with cLevel 1.
					if(maxLevel<0 || cLevel+1<maxLevel)
					{
						tp.aExpertPSection = new DGExpertPSection();
						tp.aExpertPSection.GetDBbyPar(connStr, tp.IDX, cLevel+1, maxLevel);
					}

					// bp remembers the last node filled, so the next row can be linked after it.
					bp = tp;
			}  
			dr.Close();  
			conn.Close();

			return 1;
		}

		//
		// Get head fields   ---
		//
		public string GetDBHeadFields()
		{
			string sValue = "ExpertPChapter.IDX,ExpertPChapter.XSource_IDX,ExpertPChapter.XParent_IDX,ExpertPChapter.XParent_TBL,ExpertPChapter.XParent_OBJ,ExpertPChapter.XCreateTime,ExpertPChapter.XTime,ExpertPChapter.XOwner,ExpertPChapter.XReadPrvg,ExpertPChapter.XWritePrvg,ExpertPChapter.XCurrent,ExpertPChapter.XStatus,ExpertPChapter.ChName";
			return sValue;
		}

		/// <summary>
		/// Loads only the header columns of row iID into this node, with no XCurrent filter.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			string sQuery = "SELECT ExpertPChapter.IDX,ExpertPChapter.XSource_IDX,ExpertPChapter.XParent_IDX,ExpertPChapter.XParent_TBL,ExpertPChapter.XParent_OBJ,ExpertPChapter.XCreateTime,ExpertPChapter.XTime,ExpertPChapter.XOwner,ExpertPChapter.XReadPrvg,ExpertPChapter.XWritePrvg,ExpertPChapter.XCurrent,ExpertPChapter.XStatus,ExpertPChapter.ChName FROM ExpertPChapter WHERE IDX=" + iID;

			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);

			return 1;
		}

		 /// <summary>
		 /// Loads the header columns of all current chapters under parent iPar.
		 /// </summary>
		 public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		 {
			string sQuery = "SELECT ExpertPChapter.IDX,ExpertPChapter.XSource_IDX,ExpertPChapter.XParent_IDX,ExpertPChapter.XParent_TBL,ExpertPChapter.XParent_OBJ,ExpertPChapter.XCreateTime,ExpertPChapter.XTime,ExpertPChapter.XOwner,ExpertPChapter.XReadPrvg,ExpertPChapter.XWritePrvg,ExpertPChapter.XCurrent,ExpertPChapter.XStatus,ExpertPChapter.ChName from ExpertPChapter where XParent_IDX = " + iPar + " AND XCurrent = 1";

			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);

			return 1;
		 }


		/// <summary>
		/// sFilter is appended straight after the FROM clause, so it must bring its own WHERE. For
		/// example, " WHERE ChName LIKE N'A%'" gives "... from ExpertPChapter  WHERE ChName LIKE
		/// N'A%' AND ExpertPChapter.XCurrent = 1". An empty filter keeps only the current rows.
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string sQuery = "SELECT ExpertPChapter.IDX,ExpertPChapter.XSource_IDX,ExpertPChapter.XParent_IDX,ExpertPChapter.XParent_TBL,ExpertPChapter.XParent_OBJ,ExpertPChapter.XCreateTime,ExpertPChapter.XTime,ExpertPChapter.XOwner,ExpertPChapter.XReadPrvg,ExpertPChapter.XWritePrvg,ExpertPChapter.XCurrent,ExpertPChapter.XStatus,ExpertPChapter.ChName from ExpertPChapter ";

			if(sFilter!=null && sFilter!="")
				sQuery += sFilter + " AND ExpertPChapter.XCurrent = 1";
			else
				sQuery += " WHERE ExpertPChapter.XCurrent = 1";

			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);

			return 1;
		}

		/// <summary>
		/// The query already ends in WHERE XCurrent = 1, so a filter must start with AND. For
		/// example, IsDistinct with nMax 10 and filter "AND XSource_IDX=3" gives "SELECT  DISTINCT
		/// TOP 10 ... WHERE XCurrent = 1 AND XSource_IDX=3 AND ExpertPChapter.XCurrent = 1". A zero
		/// nMax adds no TOP.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string sQuery = "SELECT ";

			if(IsDistinct)
				sQuery += " DISTINCT";

			if(nMax>0)
				sQuery += " TOP " + nMax;

			sQuery += " ExpertPChapter.IDX,ExpertPChapter.XSource_IDX,ExpertPChapter.XParent_IDX,ExpertPChapter.XParent_TBL,ExpertPChapter.XParent_OBJ,ExpertPChapter.XCreateTime,ExpertPChapter.XTime,ExpertPChapter.XOwner,ExpertPChapter.XReadPrvg,ExpertPChapter.XWritePrvg,ExpertPChapter.XCurrent,ExpertPChapter.XStatus,ExpertPChapter.ChName from ExpertPChapter WHERE XCurrent = 1 ";

			if(sFilter!=null && sFilter!="")
				sQuery += sFilter + " AND ExpertPChapter.XCurrent = 1";
			else
				sQuery += " AND ExpertPChapter.XCurrent = 1";

			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);

			return 1;
		}

		/// <summary>
		/// Replaces the $HEADFIELDS placeholder in a caller-written query with the header column
		/// list, so the result matches the column positions of the header reader.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			sQuery = sQuery.Replace("$HEADFIELDS", "ExpertPChapter.IDX,ExpertPChapter.XSource_IDX,ExpertPChapter.XParent_IDX,ExpertPChapter.XParent_TBL,ExpertPChapter.XParent_OBJ,ExpertPChapter.XCreateTime,ExpertPChapter.XTime,ExpertPChapter.XOwner,ExpertPChapter.XReadPrvg,ExpertPChapter.XWritePrvg,ExpertPChapter.XCurrent,ExpertPChapter.XStatus,ExpertPChapter.ChName");

			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);

			return 1;
		}

//
// GetHeadbySql   ---
//
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{ 
			DGExpertPChapter tp;
			DGExpertPChapter bp=null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand     cmd = new SqlCommand(myQuery, conn);

			conn.Open();
			SqlDataReader dr=cmd.ExecuteReader();  

			int iCount=0;
			while(dr.Read()) 
			{
				if(iCount==0) tp = this;
				else          tp = new DGExpertPChapter();
				iCount++;
				if(bp!=null) bp.next = tp;

					if(!dr.IsDBNull(0)) 
						tp.IDX = dr.GetInt32(0);
					if(!dr.IsDBNull(1)) 
						tp.XSource_IDX = dr.GetInt32(1);
					if(!dr.IsDBNull(2)) 
						tp.XParent_IDX = dr.GetInt32(2);
					if(!dr.IsDBNull(3)) 
						tp.XParent_TBL = dr.GetString(3);
					if(!dr.IsDBNull(4)) 
						tp.XParent_OBJ = dr.GetString(4);
					if(!dr.IsDBNull(5)) 
						tp.XCreateTime = (System.DateTime)dr.GetDateTime(5);
					if(!dr.IsDBNull(6)) 
						tp.XTime = (System.DateTime)dr.GetDateTime(6);
					if(!dr.IsDBNull(7)) 
						tp.XOwner = dr.GetString (7);
					if(!dr.IsDBNull(8)) 
						tp.XReadPrvg = dr.GetInt32(8);
					if(!dr.IsDBNull(9)) 
						tp.XWritePrvg = dr.GetInt32(9);
					if(!dr.IsDBNull(10)) 
						tp.XCurrent = dr.GetInt32(10);
					// The status read from the database is raised by RecordStatusEnum.HeaderOnly,
					// which marks this node as partly loaded.
					if(!dr.IsDBNull(11)) 
						tp.XStatus = dr.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
					if(!dr.IsDBNull(12)) 
						tp.ChName = dr.GetString (12);

					if(maxLevel<0 || cLevel+1<maxLevel)
					{
						tp.aExpertPSection = new DGExpertPSection();
						tp.aExpertPSection.GetDBHeadbyPar(connStr, tp.IDX, cLevel+1, maxLevel);
					}

					bp = tp;
			}  
			dr.Close();  
			conn.Close();

			return 1;
		}

		/// <summary>
		/// Same as the header reader above, but each node is also appended to aList. The caller
		/// gets both the linked chain and a flat list whose first entry is this instance.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{ 
			DGExpertPChapter tp;
			DGExpertPChapter bp=null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand     cmd = new SqlCommand(myQuery, conn);

			conn.Open();
			SqlDataReader dr=cmd.ExecuteReader();  

			int iCount=0;
			while(dr.Read()) 
			{
				if(iCount==0) tp = this;
				else          tp = new DGExpertPChapter();
				iCount++;
				if(bp!=null) bp.next = tp;

					if(!dr.IsDBNull(0)) 
						tp.IDX = dr.GetInt32(0);
					if(!dr.IsDBNull(1)) 
						tp.XSource_IDX = dr.GetInt32(1);
					if(!dr.IsDBNull(2)) 
						tp.XParent_IDX = dr.GetInt32(2);
					if(!dr.IsDBNull(3)) 
						tp.XParent_TBL = dr.GetString(3);
					if(!dr.IsDBNull(4)) 
						tp.XParent_OBJ = dr.GetString(4);
					if(!dr.IsDBNull(5)) 
						tp.XCreateTime = (System.DateTime)dr.GetDateTime(5);
					if(!dr.IsDBNull(6)) 
						tp.XTime = (System.DateTime)dr.GetDateTime(6);
					if(!dr.IsDBNull(7)) 
						tp.XOwner = dr.GetString (7);
					if(!dr.IsDBNull(8)) 
						tp.XReadPrvg = dr.GetInt32(8);
					if(!dr.IsDBNull(9)) 
						tp.XWritePrvg = dr.GetInt32(9);
					if(!dr.IsDBNull(10)) 
						tp.XCurrent = dr.GetInt32(10);
					if(!dr.IsDBNull(11)) 
						tp.XStatus = dr.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
					if(!dr.IsDBNull(12)) 
						tp.ChName = dr.GetString (12);

					if(maxLevel<0 || cLevel+1<maxLevel)
					{
						tp.aExpertPSection = new DGExpertPSection();
						tp.aExpertPSection.GetDBHeadbyPar(connStr, tp.IDX, cLevel+1, maxLevel);
					}

					aList.Add(tp);

					bp = tp;
			}  
			dr.Close();  
			conn.Close();

			return 1;
		}

		/// <summary>
		/// Same as the full reader GetDBbySql, but each filled node is also appended to aList in
		/// row order.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{ 
			DGExpertPChapter tp;
			DGExpertPChapter bp=null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand     cmd = new SqlCommand(myQuery, conn);

			conn.Open();
			SqlDataReader dr=cmd.ExecuteReader();  

			int iCount=0;
			while(dr.Read()) 
			{
				if(iCount==0) tp = this;
				else          tp = new DGExpertPChapter();
				iCount++;
				if(bp!=null) bp.next = tp;

					if(!dr.IsDBNull(0)) 
						tp.IDX = dr.GetInt32(0);
					if(!dr.IsDBNull(1)) 
						tp.XSource_IDX = dr.GetInt32(1);
					if(!dr.IsDBNull(2)) 
						tp.XParent_IDX = dr.GetInt32(2);
					if(!dr.IsDBNull(3)) 
						tp.XParent_TBL = dr.GetString(3);
					if(!dr.IsDBNull(4)) 
						tp.XParent_OBJ = dr.GetString(4);
					if(!dr.IsDBNull(5)) 
						tp.XCreateTime = (System.DateTime)dr.GetDateTime(5);
					if(!dr.IsDBNull(6)) 
						tp.XTime = (System.DateTime)dr.GetDateTime(6);
					if(!dr.IsDBNull(7)) 
						tp.XOwner = dr.GetString (7);
					if(!dr.IsDBNull(8)) 
						tp.XReadPrvg = dr.GetInt32(8);
					if(!dr.IsDBNull(9)) 
						tp.XWritePrvg = dr.GetInt32(9);
					if(!dr.IsDBNull(10)) 
						tp.XCurrent = dr.GetInt32(10);
					if(!dr.IsDBNull(11)) 
						tp.XStatus = dr.GetInt32(11);
					if(!dr.IsDBNull(12)) 
						tp.ChChapter = dr.GetString (12);
					if(!dr.IsDBNull(13)) 
						tp.ChName = dr.GetString (13);
					if(!dr.IsDBNull(14)) 
						tp.ChDefinition = dr.GetString (14);
					if(!dr.IsDBNull(15)) 
						tp.ChPictureFile = dr.GetString (15);
					if(!dr.IsDBNull(16)) 
						tp.ChVideoFile = dr.GetString (16);

					if(maxLevel<0 || cLevel+1<maxLevel)
					{
						tp.aExpertPSection = new DGExpertPSection();
						tp.aExpertPSection.GetDBbyPar(connStr, tp.IDX, cLevel+1, maxLevel);
					}

					aList.Add(tp);

					bp = tp;
			}  
			dr.Close();  
			conn.Close();

			return 1;
		}

		/// <summary>
		/// Adds the IDX of every current chapter with this name and source to aList. The name is
		/// sent as a parameter, and a null name is searched as an empty string. The instance is not
		/// changed.
		/// </summary>
		public void FindByChName(string connStr, string sValue, int iSource, ArrayList aList)
		{
			string sQuery = "SELECT IDX from ExpertPChapter where XCurrent = 1 AND XSource_IDX="
				+ iSource + " AND ChName = @ChName";

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand     cmd = new SqlCommand(sQuery, conn);
			cmd.Parameters.AddWithValue("@ChName", sValue ?? "");

			conn.Open();
			SqlDataReader dr=cmd.ExecuteReader();  

			while(dr.Read()) 
			{
					if(!dr.IsDBNull(0)) 
						aList.Add (dr.GetInt32 (0));
			}  
			dr.Close();  
			conn.Close();
		}

		/// <summary>
		/// Loads the matching current chapters into this list through the full reader with maxLevel
		/// -1, so chapter sections are read without a depth limit. The name is inlined as an N'...'
		/// literal with apostrophes doubled, so O'Neil becomes N'O''Neil'. A parent of zero or less
		/// drops the parent condition. string.Format gets a string with no placeholders and returns
		/// it unchanged.
		/// </summary>
		public void FindByChName(string connStr, string sValue, int iSource, int iParent)
		{
			string sQuery = "SELECT * from ExpertPChapter where XCurrent = 1 AND XSource_IDX="
				+ iSource + ((iParent>0) ? string.Format( " AND XParent_IDX=" + iParent):"") +
				" AND ChName = N'" + (sValue ?? "").Replace("'", "''") + "'";

			GetDBbySql(connStr, sQuery, 0, -1);
		}

		/// <summary>
		/// Walks next to the final node. Because the walk starts at this node, a single-node list
		/// returns this.
		/// </summary>
		public DGExpertPChapter GetLast()
		{
			for(DGExpertPChapter tm=this ; tm!=null; tm=tm.next)
			{
				if(tm.next==null)
					return tm;
			}
			return null;
		}
//
//
//
		public int XCopy(DGExpertPChapter bp)
		{
			if(bp==null) return 0;

			int iCount=0;
			DGExpertPChapter tp=null;
			DGExpertPChapter mp=this;
			DGExpertPChapter xp=mp;

			for(DGExpertPChapter cp=bp ; cp!=null; cp=cp.next)
			{
				if(iCount!=0)
				{
					mp = new DGExpertPChapter();
					tp.next = mp;
				}
				iCount++;

				mp.XSource_IDX                  = cp.XSource_IDX;
				mp.XParent_IDX                  = cp.XParent_IDX;
				mp.XParent_TBL                  = cp.XParent_TBL;
				mp.XParent_OBJ                  = cp.XParent_OBJ;
				mp.XCreateTime                  = cp.XCreateTime;
				mp.XTime                        = cp.XTime;
				mp.XOwner                       = cp.XOwner;
				mp.XReadPrvg                    = cp.XReadPrvg;
				mp.XWritePrvg                   = cp.XWritePrvg;
				mp.XCurrent                     = cp.XCurrent;
				mp.XStatus                      = cp.XStatus;
				mp.ChChapter                    = cp.ChChapter;
				mp.ChName                       = cp.ChName;
				mp.ChDefinition                 = cp.ChDefinition;
				mp.ChPictureFile                = cp.ChPictureFile;
				mp.ChVideoFile                  = cp.ChVideoFile;

				if(cp.aExpertPSection!=null)
				{
					mp.aExpertPSection = new DGExpertPSection();
					mp.aExpertPSection.XCopy(cp.aExpertPSection);
				}

				tp = mp;
			}

			return 1;
		}

		/// <summary>
		/// Writes the list as indented "name: value" lines, with header fields only when iopt is
		/// positive. Sections are indented two more spaces. Siblings keep the same indent and are
		/// separated by an extra line break. A node with no positive IDX returns an empty string,
		/// and no nodes after it are written.
		/// </summary>
		public String ToString(int nind, int iopt)
		{
			String sValue="";

			if(IDX<=0)
			{
				return sValue;
			}

			String sBlank="";
			for(int ii=0; ii<nind; ii++)
				sBlank += " ";

			sValue = sValue + sBlank + "*IDX: " + IDX +"\r\n";

			if(iopt>0)
			{
				sValue = sValue + sBlank + "XSource_IDX: " + XSource_IDX +"\r\n";
				sValue = sValue + sBlank + "XParent_IDX: " + XParent_IDX +"\r\n";
				sValue = sValue + sBlank + "XParent_TBL: " + XParent_TBL +"\r\n";
				sValue = sValue + sBlank + "XParent_OBJ: " + XParent_OBJ +"\r\n";
				if(XCreateTime!=null)				sValue = sValue + sBlank + "XCreateTime: " + XCreateTime +"\r\n";
				if(XTime!=null)				sValue = sValue + sBlank + "XTime: " + XTime +"\r\n";
				if(XOwner!=null)				sValue = sValue + sBlank + "XOwner: " + XOwner +"\r\n";
				sValue = sValue + sBlank + "XReadPrvg: " + XReadPrvg +"\r\n";
				sValue = sValue + sBlank + "XWritePrvg: " + XWritePrvg +"\r\n";
				sValue = sValue + sBlank + "XCurrent: " + XCurrent +"\r\n";
				sValue = sValue + sBlank + "XStatus: " + XStatus +"\r\n";
			}

			sValue = sValue + sBlank + "ChChapter: " + ChChapter +"\r\n";
			sValue = sValue + sBlank + "ChName: " + ChName +"\r\n";
			sValue = sValue + sBlank + "ChDefinition: " + ChDefinition +"\r\n";
			sValue = sValue + sBlank + "ChPictureFile: " + ChPictureFile +"\r\n";
			sValue = sValue + sBlank + "ChVideoFile: " + ChVideoFile +"\r\n";

			if(aExpertPSection!=null)
			{
				sValue = sValue + sBlank + "ExpertPSection:\r\n";
				sValue = sValue + aExpertPSection.ToString(nind+2, iopt);
			}

			if(next!=null)
				sValue = sValue + "\r\n" + next.ToString(nind, iopt);

			return sValue;
		}

		/// <summary>
		/// Writes the list as HTML paragraphs indented with &amp;nbsp;. The content fields are
		/// HTML-encoded, and the key is written as a link whose href is "DGExpertPChapter:" plus
		/// the IDX. Sections are indented two steps more, and siblings follow directly.
		/// </summary>
		public String ToHTML(int nind)
		{
			String sValue="";

			if(IDX<=0)
			{
				return sValue;
			}

			String sBlank="";
			for(int ii=0; ii<nind; ii++)
				sBlank += "&nbsp;";

			// For IDX 9 the first paragraph holds a link with href "DGExpertPChapter:9" and the
			// text 9.
			sValue = sValue + "<P class=\"MsoNormal\"><span>" + sBlank + "<b>*ExpertPChapter: </b></span><a href=\"DGExpertPChapter:" + IDX + "\">" + IDX + "</a></P>";
			sValue = sValue + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>ChChapter: </b>" + System.Net.WebUtility.HtmlEncode(ChChapter) +"</span></P>";
			sValue = sValue + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>ChName: </b>" + System.Net.WebUtility.HtmlEncode(ChName) +"</span></P>";
			sValue = sValue + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>ChDefinition: </b>" + System.Net.WebUtility.HtmlEncode(ChDefinition) +"</span></P>";
			sValue = sValue + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>ChPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(ChPictureFile) +"</span></P>";
			sValue = sValue + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>ChVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(ChVideoFile) +"</span></P>";

			if(aExpertPSection!=null)
			{
				sValue = sValue + aExpertPSection.ToHTML(nind+2);
			}

			if(next!=null)
				sValue = sValue + next.ToHTML(nind);

			return sValue;
		}

		/// <summary>
		/// Writes the list as indented plain text in which each chapter starts with a marker
		/// holding its key twice. For IDX 9 the marker is
		/// "*ExpertPChapter:&lt;&lt;9@DGExpertPChapter:9&gt;&gt;". Sections are indented two more
		/// spaces, and writing stops at a node with no positive IDX.
		/// </summary>
		public string ToTagString(int nind)
		{
			String sValue="";

			if(IDX<=0)
			{
				return sValue;
			}

			String sBlank="";
			for(int ii=0; ii<nind; ii++)
				sBlank += " ";

			sValue = sValue + sBlank + "*ExpertPChapter:<<" + IDX + "@DGExpertPChapter:" + IDX + ">>\r\n";
			sValue = sValue + sBlank + "  ChChapter: " + ChChapter +"\r\n";
			sValue = sValue + sBlank + "  ChName: " + ChName +"\r\n";
			sValue = sValue + sBlank + "  ChDefinition: " + ChDefinition +"\r\n";
			sValue = sValue + sBlank + "  ChPictureFile: " + ChPictureFile +"\r\n";
			sValue = sValue + sBlank + "  ChVideoFile: " + ChVideoFile +"\r\n";

			if(aExpertPSection!=null)
			{
				sValue = sValue + aExpertPSection.ToTagString(nind+2);
			}

			if(next!=null)
				sValue = sValue + next.ToTagString(nind);

			return sValue;
		}


	}
}
