/*
 * Maps rows of the AcuPointEachSection table to objects that form a singly linked chain of
 * siblings through next, where each node can own a chain of subsection objects and, on request,
 * its parent chapter. The read methods run a query, fill this object from the first row and append
 * a new node for each further row, then load each node's subsections by its IDX while the level
 * limit allows. The write methods walk the chain from this node, call a stored procedure on a new
 * connection for each node, store the procedure's return value in IDX and pass it down as the
 * subsections' parent key. The text methods render the same tree as XML, indented text, HTML or
 * tagged text.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Acupuncture
{
	/// <summary>
	/// ACAcuPointEachSection
	/// </summary>
	[Serializable]
	public class ACAcuPointEachSection
	{
		/// <summary>
		/// Row key. The code treats zero or less as not yet stored: EditDB then adds instead of
		/// editing, DeleteDB stops, and ToString, ToHTML and ToTagString return an empty string.
		/// </summary>
		public int IDX;
		/// <summary>
		/// Matched together with XParent_IDX and the name when CheckNameDB looks for an existing
		/// row.
		/// </summary>
		public int XSource_IDX;
		/// <summary>
		/// Key of the owning chapter row. AddDB and EditDB copy the head node's value onto every
		/// node in the chain, and GetParentData and GetParentStr look the chapter up by it.
		/// </summary>
		public int XParent_IDX;
		/// <summary>
		/// Filled in with the chapter table and class names by AddDB and EditDB when empty at save
		/// time.
		/// </summary>
		public string XParent_TBL;
		public string XParent_OBJ;
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		/// <summary>
		/// Read and header queries filter on XCurrent = 1. The header loaders add
		/// RecordStatusEnum.HeaderOnly to the stored XStatus, so the value in memory differs from
		/// the column after such a load.
		/// </summary>
		public int XCurrent;
		public int XStatus;

		/// <summary>
		/// Saved as NVarChar 32, NVarChar 128, NText, NVarChar 1024 and NVarChar 1024 in this
		/// order. Of these, only PointEachSectionName is read by the header queries.
		/// </summary>
		public string PointEachSection;
		public string PointEachSectionName;
		public string PointEachSectionContent;
		public string PointEachSectionPictureFile;
		public string PointEachSectionVideoFile;

        /// <summary>
        /// Head of this node's child chain. The read methods replace it with a freshly loaded chain
        /// when the level limit allows. AddDB and EditDB save it, and DeleteDB removes it, only
        /// when fChild is true.
        /// </summary>
        public ACAcuPointEachSubSection aAcuPointEachSubSection;
        /// <summary>
        /// Next sibling, with null ending the chain. Most methods loop or recurse over it, so a
        /// call on the head node affects every sibling after it.
        /// </summary>
        public ACAcuPointEachSection next;
        /// <summary>
        /// Walks the whole sibling chain and, for each node, rewrites its content through the
        /// Helper link calls using aList, then hands the same list to the node's subsection chain.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (ACAcuPointEachSection p = this; p != null; p = p.next)
            {
                // RemoveLink runs before SetLink and both take the string by ref, so the content
                // may be replaced twice. Running SetLink alone on already processed content would
                // not follow the same sequence.
                Helper.RemoveLink(ref p.PointEachSectionContent);
                Helper.SetLink(ref p.PointEachSectionContent, aList);
                if (p.aAcuPointEachSubSection != null)
                {
                    p.aAcuPointEachSubSection.ResetLink(aList);
                }
            }
        }

        /// <summary>
        /// Set only by GetParentData. It stays null until that is called and while XParent_IDX is
        /// zero or less.
        /// </summary>
        public ACAcuPointEachChapter aParent = null;
		/// <summary>
		/// Stamps both times with the current local time and copies the owner, privileges and
		/// current flag from MDGVar, with status set to Actived, so a new node can be saved at
		/// once. The loaders overwrite these fields with column values that are not NULL.
		/// </summary>
		public ACAcuPointEachSection()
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
		/// Repeats the constructor's stamping on an existing object. IDX, the content fields and
		/// the links are left as they are.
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
		/// Loads the chapter row named by XParent_IDX into a new aParent, passing the level
		/// arguments on unchanged. With no parent key, aParent keeps its current value.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			if (XParent_IDX > 0)
			{
				aParent = new ACAcuPointEachChapter();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}
		/// <summary>
		/// Returns an empty string without a query when there is no parent key. Otherwise it
		/// returns the chapter's display string built by that class.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if(XParent_IDX <= 0) return "";
			ACAcuPointEachChapter aPar = new ACAcuPointEachChapter();
			return aPar.GetDisplayStr(connStr, XParent_IDX);
		}
        /// <summary>
        /// Builds an XML fragment by string concatenation. A non-empty sTag wraps the output in
        /// that element. iHead above zero adds the key and metadata attributes, and iOne equal to
        /// zero appends every following sibling as well.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string s = "";
            if (sTag != "" && sTag != null)
            {
                s += "<" + sTag + "> ";
            }
            s += "<ACAcuPointEachSection> ";
            s += "<ACAcuPointEachSectiontop ";
            s += "IDX='" + IDX.ToString() + "' ";
            // Metadata attributes are written as they stand. The content attributes below go
            // through SecurityElement.Escape, and null content fields are omitted rather than
            // written empty.
            if (iHead > 0)
            {
                s += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                s += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                s += "XParent_TBL='" + XParent_TBL + "' ";
                s += "XParent_OBJ='" + XParent_OBJ + "' ";
                if (XCreateTime != null)
                    s += "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null)
                    s += "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null)
                    s += "XOwner='" + XOwner + "' ";
                s += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                s += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                s += "XCurrent='" + XCurrent.ToString() + "' ";
                s += "XStatus='" + XStatus.ToString() + "' ";
            }
            if (PointEachSection != null)
                s += "PointEachSection='" + System.Security.SecurityElement.Escape(PointEachSection) + "' ";
            if (PointEachSectionName != null)
                s += "PointEachSectionName='" + System.Security.SecurityElement.Escape(PointEachSectionName) + "' ";
            if (PointEachSectionContent != null)
                s += "PointEachSectionContent='" + System.Security.SecurityElement.Escape(PointEachSectionContent) + "' ";
            if (PointEachSectionPictureFile != null)
                s += "PointEachSectionPictureFile='" + System.Security.SecurityElement.Escape(PointEachSectionPictureFile) + "' ";
            if (PointEachSectionVideoFile != null)
                s += "PointEachSectionVideoFile='" + System.Security.SecurityElement.Escape(PointEachSectionVideoFile) + "' ";
            s += "/>";
            // The subsection chain is nested inside the closing section element, wrapped in an
            // AcuPointEachSubSectionList element, with the same iOne and iHead.
            if (aAcuPointEachSubSection != null)
            {
                s += aAcuPointEachSubSection.ToXML(iOne, "AcuPointEachSubSectionList", iHead);
            }
            s += "</ACAcuPointEachSection> ";
            // Siblings are rendered by recursion with an empty tag. With a non-empty sTag, the
            // whole chain therefore sits inside one wrapper element. With iOne not zero, only this
            // node and its subsections appear.
            if (iOne == 0)
            {
                if (next != null)
                {
                    s += " " + next.ToXML(iOne, "", iHead);
                }
            }
            if (sTag != "" && sTag != null)
            {
                s += "</" + sTag + "> ";
            }
            return s;
        }
        /// <summary>
        /// Inserts every node of the chain through AcuPointEachSectionAdd and returns the new key
        /// of the first node, or zero when no key above zero came back. fCheckName is only passed
        /// on to the subsections.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int iIDX = 0;
            int iRetIDX = 0;
            string funcName = "";

            // The head's parent key is captured before the loop and forced onto every sibling, so
            // a chain always saves under one parent whatever the later nodes held.
            int iParentID = this.XParent_IDX;
            for (ACAcuPointEachSection p = this; p != null; p = p.next)
            {
                p.XParent_IDX = iParentID;
                SqlConnection conn;
                conn = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("AcuPointEachSectionAdd", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter paraRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                paraRet.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(paraRet);
                // The defaults are written back into the node, not only into the parameter, so the
                // object keeps them after the save.
                if(String.IsNullOrEmpty(p.XParent_TBL)) p.XParent_TBL = "AcuPointEachChapter";
                if(String.IsNullOrEmpty(p.XParent_OBJ)) p.XParent_OBJ = "ACAcuPointEachChapter";
                SqlParameter parXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parXSource_IDX.Value = p.XSource_IDX;
                cmd.Parameters.Add(parXSource_IDX);
                SqlParameter parXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parXParent_IDX.Value = p.XParent_IDX;
                cmd.Parameters.Add(parXParent_IDX);
                SqlParameter parXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (p.XParent_TBL == null) parXParent_TBL.Value = DBNull.Value;
                else parXParent_TBL.Value = p.XParent_TBL;
                cmd.Parameters.Add(parXParent_TBL);
                SqlParameter parXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (p.XParent_OBJ == null) parXParent_OBJ.Value = DBNull.Value;
                else parXParent_OBJ.Value = p.XParent_OBJ;
                cmd.Parameters.Add(parXParent_OBJ);
                SqlParameter parXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (p.XCreateTime == null) parXCreateTime.Value = DBNull.Value;
                else parXCreateTime.Value = p.XCreateTime;
                cmd.Parameters.Add(parXCreateTime);
                SqlParameter parXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (p.XTime == null) parXTime.Value = DBNull.Value;
                else parXTime.Value = p.XTime;
                cmd.Parameters.Add(parXTime);
                SqlParameter parXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (p.XOwner == null) parXOwner.Value = DBNull.Value;
                else parXOwner.Value = p.XOwner;
                cmd.Parameters.Add(parXOwner);
                SqlParameter parXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parXReadPrvg.Value = p.XReadPrvg;
                cmd.Parameters.Add(parXReadPrvg);
                SqlParameter parXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parXWritePrvg.Value = p.XWritePrvg;
                cmd.Parameters.Add(parXWritePrvg);
                SqlParameter parXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parXCurrent.Value = p.XCurrent;
                cmd.Parameters.Add(parXCurrent);
                SqlParameter parXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parXStatus.Value = p.XStatus;
                cmd.Parameters.Add(parXStatus);
                SqlParameter parPointEachSection = new SqlParameter("@PointEachSection", SqlDbType.NVarChar, 32);
                if (p.PointEachSection == null) parPointEachSection.Value = DBNull.Value;
                else parPointEachSection.Value = p.PointEachSection;
                cmd.Parameters.Add(parPointEachSection);
                SqlParameter parPointEachSectionName = new SqlParameter("@PointEachSectionName", SqlDbType.NVarChar, 128);
                if (p.PointEachSectionName == null) parPointEachSectionName.Value = DBNull.Value;
                else parPointEachSectionName.Value = p.PointEachSectionName;
                cmd.Parameters.Add(parPointEachSectionName);
                SqlParameter parPointEachSectionContent = new SqlParameter("@PointEachSectionContent", SqlDbType.NText);
                if (p.PointEachSectionContent == null) parPointEachSectionContent.Value = DBNull.Value;
                else parPointEachSectionContent.Value = p.PointEachSectionContent;
                cmd.Parameters.Add(parPointEachSectionContent);
                SqlParameter parPointEachSectionPictureFile = new SqlParameter("@PointEachSectionPictureFile", SqlDbType.NVarChar, 1024);
                if (p.PointEachSectionPictureFile == null) parPointEachSectionPictureFile.Value = DBNull.Value;
                else parPointEachSectionPictureFile.Value = p.PointEachSectionPictureFile;
                cmd.Parameters.Add(parPointEachSectionPictureFile);
                SqlParameter parPointEachSectionVideoFile = new SqlParameter("@PointEachSectionVideoFile", SqlDbType.NVarChar, 1024);
                if (p.PointEachSectionVideoFile == null) parPointEachSectionVideoFile.Value = DBNull.Value;
                else parPointEachSectionVideoFile.Value = p.PointEachSectionVideoFile;
                cmd.Parameters.Add(parPointEachSectionVideoFile);
                // Each node uses its own connection that is opened and closed around a single
                // call. An exception leaves earlier nodes saved and the connection unclosed.
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
                // The procedure's RETURN_VALUE is taken as the new row key. The cast assumes the
                // procedure returns an integer.
                iIDX = (int)paraRet.Value;
                p.IDX = iIDX;
                // Children are written through EditDB rather than AddDB, with their parent key set
                // to the key just returned. Subsection rows with IDX above zero are therefore
                // edited, and the rest are added.
                if (fChild)
                {
                    if (p.aAcuPointEachSubSection != null)
                    {
                        p.aAcuPointEachSubSection.XParent_IDX = iIDX;
                        p.aAcuPointEachSubSection.EditDB(connStr, fChild, fCheckName);
                    }
                }
                // Only the first key above zero is kept. For example, keys 15, 16, 17 for a chain
                // of three give a result of 15.
                if (iRetIDX <= 0)
                    iRetIDX = iIDX;
            }
            return iRetIDX;
        }
        /// <summary>
        /// Calls AcuPointEachSectionCopy for the given row with the requested current flag and
        /// status, and returns the procedure's return value. A key of zero or less returns 0
        /// without opening a connection. Fields of this object are not touched.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if(iIDX <= 0) return 0;
			SqlConnection conn;
			conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand("AcuPointEachSectionCopy", conn);
			cmd.CommandType = CommandType.StoredProcedure;
			SqlParameter paraRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			paraRet.Direction = ParameterDirection.ReturnValue;
			cmd.Parameters.Add(paraRet);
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
			int iRetClone = (int)paraRet.Value;
			conn.Close();
			return iRetClone;
		}
		/// <summary>
		/// Looks for a current row with the same name, source and parent by loading it into a
		/// throwaway object. It returns that row's key, or -1 when none exists.
		/// </summary>
		public int CheckNameDB(string connStr, ACAcuPointEachSection ap)
		{
			// The lookup loads with no level limit, so the throwaway object also pulls in the
			// found row's whole subsection tree.
			ACAcuPointEachSection ap1 = new ACAcuPointEachSection();
			ap1.FindByPointEachSectionName(connStr, ap.PointEachSectionName, ap.XSource_IDX, ap.XParent_IDX);
			if (ap1.IDX > 0) return ap1.IDX;
			return -1;
		}
        /// <summary>
        /// Saves every node of the chain as an insert or an update and returns the first key above
        /// zero that comes back. With fChild, each node's subsection chain is saved the same way
        /// under the node's new key.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			ACAcuPointEachSection p = this;
			int iRetIDX = 0;
			int iIDX = 0;
			string funcName = "";
            int iParentID = this.XParent_IDX;
            for (; p != null; p = p.next)
			{
				p.XParent_IDX = iParentID;
				// With fCheckName, the node's own IDX is replaced by the lookup result. For
				// example, when no row named like the node exists under its source and parent, IDX
				// becomes -1 and the node is added as a new row, even if it was loaded with a key
				// before.
				if(fCheckName) p.IDX = CheckNameDB(connStr, p);
				SqlConnection conn1 = new SqlConnection(connStr);
				SqlConnection conn;
				conn = new SqlConnection(connStr);
				funcName = "AcuPointEachSectionAdd";
				// The choice is made per node, so one chain can mix inserts and updates.
				if(p.IDX > 0) funcName = "AcuPointEachSectionEdit";
				SqlCommand cmd = new SqlCommand(funcName, conn);
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter paraRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				paraRet.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(paraRet);
				if(String.IsNullOrEmpty(p.XParent_TBL)) p.XParent_TBL = "AcuPointEachChapter";
				if(String.IsNullOrEmpty(p.XParent_OBJ)) p.XParent_OBJ = "ACAcuPointEachChapter";
				SqlParameter parXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				parXSource_IDX.Value = p.XSource_IDX;
				cmd.Parameters.Add(parXSource_IDX);
				SqlParameter parXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parXParent_IDX.Value = p.XParent_IDX;
				cmd.Parameters.Add(parXParent_IDX);
				SqlParameter parXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (p.XParent_TBL == null) parXParent_TBL.Value = DBNull.Value;
				else parXParent_TBL.Value = p.XParent_TBL;
				cmd.Parameters.Add(parXParent_TBL);
				SqlParameter parXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (p.XParent_OBJ == null) parXParent_OBJ.Value = DBNull.Value;
				else parXParent_OBJ.Value = p.XParent_OBJ;
				cmd.Parameters.Add(parXParent_OBJ);
				SqlParameter parXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (p.XCreateTime == null) parXCreateTime.Value = DBNull.Value;
				else parXCreateTime.Value = p.XCreateTime;
				cmd.Parameters.Add(parXCreateTime);
				SqlParameter parXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (p.XTime == null) parXTime.Value = DBNull.Value;
				else parXTime.Value = p.XTime;
				cmd.Parameters.Add(parXTime);
				SqlParameter parXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (p.XOwner == null) parXOwner.Value = DBNull.Value;
				else parXOwner.Value = p.XOwner;
				cmd.Parameters.Add(parXOwner);
				SqlParameter parXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				parXReadPrvg.Value = p.XReadPrvg;
				cmd.Parameters.Add(parXReadPrvg);
				SqlParameter parXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				parXWritePrvg.Value = p.XWritePrvg;
				cmd.Parameters.Add(parXWritePrvg);
				SqlParameter parXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				parXCurrent.Value = p.XCurrent;
				cmd.Parameters.Add(parXCurrent);
				SqlParameter parXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				parXStatus.Value = p.XStatus;
				cmd.Parameters.Add(parXStatus);
				SqlParameter parPointEachSection = new SqlParameter("@PointEachSection", SqlDbType.NVarChar, 32);
				if (p.PointEachSection == null) parPointEachSection.Value = DBNull.Value;
				else parPointEachSection.Value = p.PointEachSection;
				cmd.Parameters.Add(parPointEachSection);
				SqlParameter parPointEachSectionName = new SqlParameter("@PointEachSectionName", SqlDbType.NVarChar, 128);
				if (p.PointEachSectionName == null) parPointEachSectionName.Value = DBNull.Value;
				else parPointEachSectionName.Value = p.PointEachSectionName;
				cmd.Parameters.Add(parPointEachSectionName);
				SqlParameter parPointEachSectionContent = new SqlParameter("@PointEachSectionContent", SqlDbType.NText);
				if (p.PointEachSectionContent == null) parPointEachSectionContent.Value = DBNull.Value;
				else parPointEachSectionContent.Value = p.PointEachSectionContent;
				cmd.Parameters.Add(parPointEachSectionContent);
				SqlParameter parPointEachSectionPictureFile = new SqlParameter("@PointEachSectionPictureFile", SqlDbType.NVarChar, 1024);
				if (p.PointEachSectionPictureFile == null) parPointEachSectionPictureFile.Value = DBNull.Value;
				else parPointEachSectionPictureFile.Value = p.PointEachSectionPictureFile;
				cmd.Parameters.Add(parPointEachSectionPictureFile);
				SqlParameter parPointEachSectionVideoFile = new SqlParameter("@PointEachSectionVideoFile", SqlDbType.NVarChar, 1024);
				if (p.PointEachSectionVideoFile == null) parPointEachSectionVideoFile.Value = DBNull.Value;
				else parPointEachSectionVideoFile.Value = p.PointEachSectionVideoFile;
				cmd.Parameters.Add(parPointEachSectionVideoFile);
				// Only the edit procedure receives @IDX. The add call sends the same field list
				// without a key.
				if(p.IDX > 0)
				{
					SqlParameter parIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
					parIDX.Value = p.IDX;
					cmd.Parameters.Add(parIDX);
				}
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
				// For either procedure, the return value becomes the node's IDX and the
				// subsections' parent key. It is stored into IDX only after the children are
				// saved.
				iIDX = (int)paraRet.Value;
				if(fChild)
				{
					if(p.aAcuPointEachSubSection != null)
					{
						p.aAcuPointEachSubSection.XParent_IDX = iIDX;
						p.aAcuPointEachSubSection.EditDB(connStr, fChild, fCheckName);
					}
				}
				if (iRetIDX <= 0) iRetIDX = iIDX;
				p.IDX = iIDX;
			}
			// The log line shows the procedure chosen for the last node and the head node's name,
			// next to the first returned key.
			Console.WriteLine("ACAcuPointEachSection " + funcName + " " + PointEachSectionName + "  => " + iRetIDX);
			return iRetIDX;
		}
        /// <summary>
        /// Deletes the chain node by node through AcuPointEachSectionDelete, returning 1 when the
        /// walk reaches the end.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
		{
			for (ACAcuPointEachSection p = this; p != null; p = p.next)
			{
				if(fChild)
				{
					// With fChild, the subsection chain is deleted before its parent row. This
					// also happens for a node whose own IDX turns out to be zero or less.
					if (p.aAcuPointEachSubSection != null) { p.aAcuPointEachSubSection.DeleteDB(connStr, fChild);
					}
				}
				// A node without a key ends the whole walk with 0. Its subsections have already
				// been processed at this point, and any later siblings are left in the database.
				if(p.IDX <= 0) return 0;
				SqlConnection conn;
				conn = new SqlConnection(connStr);
				SqlCommand cmd = new SqlCommand("AcuPointEachSectionDelete", conn);
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter paraRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				paraRet.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(paraRet);
				SqlParameter parIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				parIDX.Value = p.IDX;
				cmd.Parameters.Add(parIDX);
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
			return 1;
		}
		/// <summary>
		/// Returns the key followed by the section code and name, each prefixed by " : " when not
		/// NULL. For example, key 42 with code A1 and name Name gives "42 : A1 : Name". When no
		/// current row exists, the result is just "42".
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			String sRetDisplay = iID.ToString();
			String myQuery = "SELECT PointEachSection,PointEachSectionName FROM AcuPointEachSection WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader rdr = cmd.ExecuteReader();
			while (rdr.Read())
			{
				if (!rdr.IsDBNull(0))
					sRetDisplay = sRetDisplay + " : " + rdr.GetString(0);
				if (!rdr.IsDBNull(1))
					sRetDisplay = sRetDisplay + " : " + rdr.GetString(1);
			}
			rdr.Close();
			conn.Close();
			return sRetDisplay;
		}
		/// <summary>
		/// Loads the row with this key into this object, whatever its XCurrent value, together with
		/// subsections down to maxLevel. It always returns 1, even when no row exists.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM AcuPointEachSection WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Loads the row with this key plus every other row that shares its parent. The result is a
		/// chain of the row and its siblings, without an XCurrent filter on either part.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM AcuPointEachSection WHERE IDX=" + iID.ToString() +
							" UNION ALL SELECT * FROM AcuPointEachSection WHERE XPARENT_IDX IN " +
							" (SELECT XPARENT_IDX FROM AcuPointEachSection WHERE IDX=" + iID.ToString() + ") AND IDX != "
							+ iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Loads the current rows under one parent into this object and its next chain. The
		/// subsection classes reach this method through their own loaders with their IDX as iPar.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * from AcuPointEachSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Runs any full-row query and fills this object and a chain of new nodes from the result.
		/// With no rows this object is unchanged, and with one row this.next keeps whatever it held
		/// before.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			ACAcuPointEachSection p;
			ACAcuPointEachSection pPrev = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader rdr = cmd.ExecuteReader();
			int iCnt = 0;
			while (rdr.Read())
			{
				// The first row fills this object in place, so callers keep their reference as the
				// head of the chain.
				if(iCnt == 0) p = this;
				else p = new ACAcuPointEachSection();
				iCnt++;
				if(pPrev != null) pPrev.next = p;
					
                // Columns are read by ordinal 0 to 16, so the query must return the table's
                // columns in this order, which SELECT * is relied on to give. NULL columns leave
                // the field at its current or constructor value.
                if (!rdr.IsDBNull(0))
                    p.IDX = rdr.GetInt32(0);
                if (!rdr.IsDBNull(1))
                    p.XSource_IDX = rdr.GetInt32(1);
                if (!rdr.IsDBNull(2))
                    p.XParent_IDX = rdr.GetInt32(2);
                if (!rdr.IsDBNull(3))
                    p.XParent_TBL = rdr.GetString(3);
                if (!rdr.IsDBNull(4))
                    p.XParent_OBJ = rdr.GetString(4);
                if (!rdr.IsDBNull(5))
                    p.XCreateTime = rdr.GetDateTime(5);
                if (!rdr.IsDBNull(6))
                    p.XTime = rdr.GetDateTime(6);
                if (!rdr.IsDBNull(7))
                    p.XOwner = rdr.GetString(7);
                if (!rdr.IsDBNull(8))
                    p.XReadPrvg = rdr.GetInt32(8);
                if (!rdr.IsDBNull(9))
                    p.XWritePrvg = rdr.GetInt32(9);
                if (!rdr.IsDBNull(10))
                    p.XCurrent = rdr.GetInt32(10);
                if (!rdr.IsDBNull(11))
                    p.XStatus = rdr.GetInt32(11);
                if (!rdr.IsDBNull(12))
                    p.PointEachSection = rdr.GetString(12);
                if (!rdr.IsDBNull(13))
                    p.PointEachSectionName = rdr.GetString(13);
                if (!rdr.IsDBNull(14))
                    p.PointEachSectionContent = rdr.GetString(14);
                if (!rdr.IsDBNull(15))
                    p.PointEachSectionPictureFile = rdr.GetString(15);
                if (!rdr.IsDBNull(16))
                    p.PointEachSectionVideoFile = rdr.GetString(16);
                // A negative maxLevel means no limit. Otherwise subsections load only while the
                // next level stays below maxLevel. For example, cLevel 0 with maxLevel 2 loads
                // them at level 1, while maxLevel 1 skips them.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    p.aAcuPointEachSubSection = new ACAcuPointEachSubSection();
                    p.aAcuPointEachSubSection.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                }
                pPrev = p;
			}
			rdr.Close();
			conn.Close();
			return 1;
		}
		/// <summary>
		/// Returns the same thirteen column list that the header queries select and that
		/// $HEADFIELDS expands to in GetDBHeadbySqlX.
		/// </summary>
		public string GetDBHeadFields()
		{
			return 	"AcuPointEachSection.IDX,AcuPointEachSection.XSource_IDX,AcuPointEachSection.XParent_IDX,AcuPointEachSection.XParent_TBL,AcuPointEachSection.XParent_OBJ,AcuPointEachSection.XCreateTime,AcuPointEachSection.XTime,AcuPointEachSection.XOwner,AcuPointEachSection.XReadPrvg,AcuPointEachSection.XWritePrvg,AcuPointEachSection.XCurrent,AcuPointEachSection.XStatus,AcuPointEachSection.PointEachSectionName";
		}
		/// <summary>
		/// Loads only the header columns of one row and its header-only subsections, whatever its
		/// XCurrent value.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT AcuPointEachSection.IDX,AcuPointEachSection.XSource_IDX,AcuPointEachSection.XParent_IDX,AcuPointEachSection.XParent_TBL,AcuPointEachSection.XParent_OBJ,AcuPointEachSection.XCreateTime,AcuPointEachSection.XTime,AcuPointEachSection.XOwner,AcuPointEachSection.XReadPrvg,AcuPointEachSection.XWritePrvg,AcuPointEachSection.XCurrent,AcuPointEachSection.XStatus,AcuPointEachSection.PointEachSectionName FROM AcuPointEachSection WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT AcuPointEachSection.IDX,AcuPointEachSection.XSource_IDX,AcuPointEachSection.XParent_IDX,AcuPointEachSection.XParent_TBL,AcuPointEachSection.XParent_OBJ,AcuPointEachSection.XCreateTime,AcuPointEachSection.XTime,AcuPointEachSection.XOwner,AcuPointEachSection.XReadPrvg,AcuPointEachSection.XWritePrvg,AcuPointEachSection.XCurrent,AcuPointEachSection.XStatus,AcuPointEachSection.PointEachSectionName from AcuPointEachSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Runs the header query with an optional caller-supplied clause.
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT AcuPointEachSection.IDX,AcuPointEachSection.XSource_IDX,AcuPointEachSection.XParent_IDX,AcuPointEachSection.XParent_TBL,AcuPointEachSection.XParent_OBJ,AcuPointEachSection.XCreateTime,AcuPointEachSection.XTime,AcuPointEachSection.XOwner,AcuPointEachSection.XReadPrvg,AcuPointEachSection.XWritePrvg,AcuPointEachSection.XCurrent,AcuPointEachSection.XStatus,AcuPointEachSection.PointEachSectionName from AcuPointEachSection ";
			// The filter is pasted directly after the table name and followed by " AND ...", so it
			// must begin with its own WHERE condition, for example "WHERE PointEachSectionName
			// LIKE N'A%'". An empty filter gets a WHERE clause of its own.
			if(sFilter != null && sFilter != "")
                myQuery += sFilter + " AND AcuPointEachSection.XCurrent = 1";
            else
                myQuery += " WHERE AcuPointEachSection.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// The query already ends in "WHERE XCurrent = 1", so sFilter must start with a connector
		/// such as AND. DISTINCT and TOP are placed before the column list. For example, IsDistinct
		/// true with nMax 10 selects DISTINCT TOP 10, and nMax zero or less removes the limit.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT ";
			if(IsDistinct) myQuery += " DISTINCT";
			if(nMax > 0) myQuery += " TOP " + nMax.ToString();
			myQuery += " AcuPointEachSection.IDX,AcuPointEachSection.XSource_IDX,AcuPointEachSection.XParent_IDX,AcuPointEachSection.XParent_TBL,AcuPointEachSection.XParent_OBJ,AcuPointEachSection.XCreateTime,AcuPointEachSection.XTime,AcuPointEachSection.XOwner,AcuPointEachSection.XReadPrvg,AcuPointEachSection.XWritePrvg,AcuPointEachSection.XCurrent,AcuPointEachSection.XStatus,AcuPointEachSection.PointEachSectionName from AcuPointEachSection WHERE XCurrent = 1 ";
			if(sFilter != null && sFilter != "")
				myQuery += sFilter +" AND AcuPointEachSection.XCurrent = 1";
			else myQuery += " AND AcuPointEachSection.XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// The caller writes the whole query with $HEADFIELDS where the column list goes, and every
		/// occurrence is replaced. The query must still return those columns in that order for the
		/// reader below.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string myQuery = 
				sQuery.Replace("$HEADFIELDS", 
				"AcuPointEachSection.IDX,AcuPointEachSection.XSource_IDX,AcuPointEachSection.XParent_IDX,AcuPointEachSection.XParent_TBL,AcuPointEachSection.XParent_OBJ,AcuPointEachSection.XCreateTime,AcuPointEachSection.XTime,AcuPointEachSection.XOwner,AcuPointEachSection.XReadPrvg,AcuPointEachSection.XWritePrvg,AcuPointEachSection.XCurrent,AcuPointEachSection.XStatus,AcuPointEachSection.PointEachSectionName");
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Works like GetDBbySql over the thirteen header columns, reading the name at ordinal 12.
		/// The code, content and file fields keep their current values.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			ACAcuPointEachSection p;
			ACAcuPointEachSection pPrev = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader rdr = cmd.ExecuteReader();
			int iCnt = 0;
			while (rdr.Read())
			{
				if (iCnt == 0) p = this;
				else p = new ACAcuPointEachSection();
				iCnt++;
				if (pPrev != null) pPrev.next = p;
				if (!rdr.IsDBNull(0))
                    p.IDX = rdr.GetInt32(0);
                if (!rdr.IsDBNull(1))
                    p.XSource_IDX = rdr.GetInt32(1);
                if (!rdr.IsDBNull(2))
                    p.XParent_IDX = rdr.GetInt32(2);
                if (!rdr.IsDBNull(3))
                    p.XParent_TBL = rdr.GetString(3);
                if (!rdr.IsDBNull(4))
                    p.XParent_OBJ = rdr.GetString(4);
                if (!rdr.IsDBNull(5))
                    p.XCreateTime = rdr.GetDateTime(5);
                if (!rdr.IsDBNull(6))
                    p.XTime = rdr.GetDateTime(6);
                if (!rdr.IsDBNull(7))
                    p.XOwner = rdr.GetString(7);
                if (!rdr.IsDBNull(8))
                    p.XReadPrvg = rdr.GetInt32(8);
                if (!rdr.IsDBNull(9))
                    p.XWritePrvg = rdr.GetInt32(9);
                if (!rdr.IsDBNull(10))
                    p.XCurrent = rdr.GetInt32(10);
                // The HeaderOnly value is added to the stored status. For example, a stored 1
                // becomes 1 plus HeaderOnly, which tells the object apart from a fully loaded one.
                // Saving it back writes the summed value.
                if (!rdr.IsDBNull(11))
                    p.XStatus = rdr.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!rdr.IsDBNull(12))
                    p.PointEachSectionName = rdr.GetString(12);
                // Subsections are also loaded header-only, so the whole tree stays partial.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    p.aAcuPointEachSubSection = new ACAcuPointEachSubSection();
                    p.aAcuPointEachSubSection.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                }
                pPrev = p;
			}
			rdr.Close();
			conn.Close();
			return 1;
		}
		/// <summary>
		/// Same as the header loader above, but also adds every node, including this object, to
		/// aList. The list and the chain then share the same instances.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			ACAcuPointEachSection p;
			ACAcuPointEachSection pPrev = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader rdr = cmd.ExecuteReader();
			int iCnt = 0;
			while (rdr.Read())
			{
				if (iCnt == 0) p = this;
				else p = new ACAcuPointEachSection();
				iCnt++;
				if (pPrev != null) pPrev.next = p;
				if (!rdr.IsDBNull(0))
                    p.IDX = rdr.GetInt32(0);
                if (!rdr.IsDBNull(1))
                    p.XSource_IDX = rdr.GetInt32(1);
                if (!rdr.IsDBNull(2))
                    p.XParent_IDX = rdr.GetInt32(2);
                if (!rdr.IsDBNull(3))
                    p.XParent_TBL = rdr.GetString(3);
                if (!rdr.IsDBNull(4))
                    p.XParent_OBJ = rdr.GetString(4);
                if (!rdr.IsDBNull(5))
                    p.XCreateTime = rdr.GetDateTime(5);
                if (!rdr.IsDBNull(6))
                    p.XTime = rdr.GetDateTime(6);
                if (!rdr.IsDBNull(7))
                    p.XOwner = rdr.GetString(7);
                if (!rdr.IsDBNull(8))
                    p.XReadPrvg = rdr.GetInt32(8);
                if (!rdr.IsDBNull(9))
                    p.XWritePrvg = rdr.GetInt32(9);
                if (!rdr.IsDBNull(10))
                    p.XCurrent = rdr.GetInt32(10);
                if (!rdr.IsDBNull(11))
                    p.XStatus = rdr.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!rdr.IsDBNull(12))
                    p.PointEachSectionName = rdr.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    p.aAcuPointEachSubSection = new ACAcuPointEachSubSection();
                    p.aAcuPointEachSubSection.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(p);
                pPrev = p;
			}
			rdr.Close();
			conn.Close();
			return 1;
		}
		/// <summary>
		/// Full-row loader that also collects every node into aList. The same ordinal and level
		/// rules as GetDBbySql apply.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			ACAcuPointEachSection p;
			ACAcuPointEachSection pPrev = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader rdr = cmd.ExecuteReader();
			int iCnt = 0;
			while (rdr.Read())
			{
				if (iCnt == 0) p = this;
				else p = new ACAcuPointEachSection();
				iCnt++;
				if (pPrev != null) pPrev.next = p;
				if (!rdr.IsDBNull(0))
                    p.IDX = rdr.GetInt32(0);
                if (!rdr.IsDBNull(1))
                    p.XSource_IDX = rdr.GetInt32(1);
                if (!rdr.IsDBNull(2))
                    p.XParent_IDX = rdr.GetInt32(2);
                if (!rdr.IsDBNull(3))
                    p.XParent_TBL = rdr.GetString(3);
                if (!rdr.IsDBNull(4))
                    p.XParent_OBJ = rdr.GetString(4);
                if (!rdr.IsDBNull(5))
                    p.XCreateTime = rdr.GetDateTime(5);
                if (!rdr.IsDBNull(6))
                    p.XTime = rdr.GetDateTime(6);
                if (!rdr.IsDBNull(7))
                    p.XOwner = rdr.GetString(7);
                if (!rdr.IsDBNull(8))
                    p.XReadPrvg = rdr.GetInt32(8);
                if (!rdr.IsDBNull(9))
                    p.XWritePrvg = rdr.GetInt32(9);
                if (!rdr.IsDBNull(10))
                    p.XCurrent = rdr.GetInt32(10);
                if (!rdr.IsDBNull(11))
                    p.XStatus = rdr.GetInt32(11);
                if (!rdr.IsDBNull(12))
                    p.PointEachSection = rdr.GetString(12);
                if (!rdr.IsDBNull(13))
                    p.PointEachSectionName = rdr.GetString(13);
                if (!rdr.IsDBNull(14))
                    p.PointEachSectionContent = rdr.GetString(14);
                if (!rdr.IsDBNull(15))
                    p.PointEachSectionPictureFile = rdr.GetString(15);
                if (!rdr.IsDBNull(16))
                    p.PointEachSectionVideoFile = rdr.GetString(16);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    p.aAcuPointEachSubSection = new ACAcuPointEachSubSection();
                    p.aAcuPointEachSubSection.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(p);
                pPrev = p;
			}
			rdr.Close();
			conn.Close();
			return 1;
		}
		/// <summary>
		/// Collects the keys of current rows with this exact name and source into aList without
		/// loading any objects. Matches from any parent are included.
		/// </summary>
		public void FindByPointEachSectionName(string connStr, string sValue, int iSource, ArrayList aList)
		{
			String myQuery = "SELECT IDX from AcuPointEachSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()
				+ " AND PointEachSectionName = @PointEachSectionName";
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			// A null name is sent as an empty string, so it matches rows with an empty name, not
			// rows where the name is NULL.
			cmd.Parameters.AddWithValue("@PointEachSectionName", sValue ?? "");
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
		/// <summary>
		/// Loads the current rows with this name and source into this object and its chain, in full
		/// and with every subsection level.
		/// </summary>
		public void FindByPointEachSectionName(string connStr, string sValue, int iSource, int iParent)
		{
			String myQuery = "SELECT * from AcuPointEachSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()
				+ (iParent > 0 ? string.Format( " AND XParent_IDX=" + iParent.ToString()) : "")
				+ " AND PointEachSectionName = N'" + (sValue ?? "").Replace("'", "''") + "'";
			GetDBbySql(connStr, myQuery, 0, -1);
		}
		/// <summary>
		/// Returns the final node of the chain, or this object itself when next is null.
		/// </summary>
		public ACAcuPointEachSection GetLast()
		{
			for (ACAcuPointEachSection p = this; p != null; p = p.next)
			{
				if (p.next == null) return p;
			}
			return null;
		}
		/// <summary>
		/// Copies the values of the bp chain into this object and new nodes linked after it, one
		/// node for each source node. It returns 0 for a null source and 1 otherwise.
		/// </summary>
		public int XCopy(ACAcuPointEachSection bp)
		{
			if (bp == null) return 0;
			int iCnt = 0;
			
			ACAcuPointEachSection pPrev = null;
			ACAcuPointEachSection p = this;
			ACAcuPointEachSection p1 = p;
			for (ACAcuPointEachSection p0 = bp; p0 != null; p0 = p0.next)
			{
				// The first source node is copied into this object, which keeps its own IDX and,
				// for a one-node source, its own next.
				if (iCnt != 0)
				{
					p = new ACAcuPointEachSection();
					pPrev.next = p;
				}
				iCnt++;
				// IDX is not copied, so new nodes keep 0 and are added rather than edited when
				// saved later with EditDB. The string fields are shared references, which is
				// harmless because strings are immutable.
				p.XSource_IDX = p0.XSource_IDX;
				p.XParent_IDX = p0.XParent_IDX;
				p.XParent_TBL = p0.XParent_TBL;
				p.XParent_OBJ = p0.XParent_OBJ;
				p.XCreateTime = p0.XCreateTime;
				p.XTime = p0.XTime;
				p.XOwner = p0.XOwner;
				p.XReadPrvg = p0.XReadPrvg;
				p.XWritePrvg = p0.XWritePrvg;
				p.XCurrent = p0.XCurrent;
				p.XStatus = p0.XStatus;
				p.PointEachSection = p0.PointEachSection;
				p.PointEachSectionName = p0.PointEachSectionName;
				p.PointEachSectionContent = p0.PointEachSectionContent;
				p.PointEachSectionPictureFile = p0.PointEachSectionPictureFile;
				p.PointEachSectionVideoFile = p0.PointEachSectionVideoFile;
	            // Subsections are copied into a new chain rather than shared, so editing the
	            // copy's children leaves the source tree alone. A source node without subsections
	            // leaves the target's existing child chain in place.
	            if (p0.aAcuPointEachSubSection != null)
	            {
	                p.aAcuPointEachSubSection = new ACAcuPointEachSubSection();
	                p.aAcuPointEachSubSection.XCopy(p0.aAcuPointEachSubSection);
	            }
				pPrev = p;
			}
			return 1;
		}
		/// <summary>
		/// Renders the node, its subsections and its siblings as lines of "Field: value" text
		/// indented by nind spaces.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string s = "";
			// A node without a key yields an empty string and stops the recursion, so any siblings
			// after it are not rendered.
			if(IDX <= 0) return s;
			string sind = "";
			for (int iInd = 0; iInd < nind; iInd++) sind = sind + " ";
			s = s + sind + "*IDX: " + IDX.ToString() + "\r\n";
            // With iopt above zero, the key fields and metadata are added. Null times and owner
            // are skipped.
            if (iopt > 0)
            {
                s = s + sind + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                s = s + sind + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                s = s + sind + "XParent_TBL: " + XParent_TBL + "\r\n";
                s = s + sind + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null)
                    s = s + sind + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime != null)
                    s = s + sind + "XTime: " + XTime + "\r\n";
                if (XOwner != null)
                    s = s + sind + "XOwner: " + XOwner + "\r\n";
                s = s + sind + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                s = s + sind + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                s = s + sind + "XCurrent: " + XCurrent.ToString() + "\r\n";
                s = s + sind + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            s = s + sind + "PointEachSection: " + PointEachSection + "\r\n";
            s = s + sind + "PointEachSectionName: " + PointEachSectionName + "\r\n";
            s = s + sind + "PointEachSectionContent: " + PointEachSectionContent + "\r\n";
            s = s + sind + "PointEachSectionPictureFile: " + PointEachSectionPictureFile + "\r\n";
            s = s + sind + "PointEachSectionVideoFile: " + PointEachSectionVideoFile + "\r\n";
            if(aAcuPointEachSubSection != null)
            {
                s = s + sind + "AcuPointEachSubSection:\r\n";
                // Subsections are indented two more spaces. For example, nind 4 puts them at 6
                // spaces, and their own children at 8.
                s = s + aAcuPointEachSubSection.ToString(nind + 2, iopt);
            }
			// Siblings keep the same indent and are separated by an extra blank line.
			if(next != null) s = s + "\r\n" + next.ToString(nind, iopt);
			return s;
		}
		/// <summary>
		/// Builds HTML paragraphs with &amp;nbsp; indentation, encoding each content field through
		/// WebUtility.HtmlEncode. A node without a key yields an empty string, which also ends the
		/// chain.
		/// </summary>
		public string ToHTML(int nind)
		{
			string s = "";
			if(IDX <= 0) return s;
			string sind = "";
			for (int iInd = 0; iInd < nind; iInd++) sind = sind + "&nbsp;";
			// The heading links to a target of the form ACAcuPointEachSection:IDX. For example,
			// key 7 gives href="ACAcuPointEachSection:7".
			s = s + "<P class=\"MsoNormal\"><span>" + sind + "<b>*AcuPointEachSection: </b></span><a href=\"ACAcuPointEachSection:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>PointEachSection: </b>" + System.Net.WebUtility.HtmlEncode(PointEachSection) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>PointEachSectionName: </b>" + System.Net.WebUtility.HtmlEncode(PointEachSectionName) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>PointEachSectionContent: </b>" + System.Net.WebUtility.HtmlEncode(PointEachSectionContent) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>PointEachSectionPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(PointEachSectionPictureFile) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>PointEachSectionVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(PointEachSectionVideoFile) + "</span></P>";
            if(aAcuPointEachSubSection != null)
            {
                s = s + aAcuPointEachSubSection.ToHTML(nind + 2);
            }
            if(next != null) s = s + next.ToHTML(nind);
			return s;
		}

		/// <summary>
		/// Like ToString without metadata, but the heading carries a tag with the key and class
		/// name. A node without a key ends the output.
		/// </summary>
		public string ToTagString(int nind)
		{
			string s = "";
			if(IDX <= 0) return s;
			string sind = "";
			for (int iInd = 0; iInd < nind; iInd++) sind = sind + " ";
            // For example, key 7 at nind 0 gives
            // "*AcuPointEachSection:<<7@ACAcuPointEachSection:7>>", and the fields follow with two
            // extra spaces.
            s = s + sind + "*AcuPointEachSection:<<" + IDX.ToString() + "@ACAcuPointEachSection:" + IDX.ToString() + ">>\r\n";
            s = s + sind + "  PointEachSection: " + PointEachSection + "\r\n";
            s = s + sind + "  PointEachSectionName: " + PointEachSectionName + "\r\n";
            s = s + sind + "  PointEachSectionContent: " + PointEachSectionContent + "\r\n";
            s = s + sind + "  PointEachSectionPictureFile: " + PointEachSectionPictureFile + "\r\n";
            s = s + sind + "  PointEachSectionVideoFile: " + PointEachSectionVideoFile + "\r\n";
            if (aAcuPointEachSubSection != null)
            {
                s = s + aAcuPointEachSubSection.ToTagString(nind + 2);
            }
            if (next != null) s = s + next.ToTagString(nind);
			return s;
		}

	}
}
