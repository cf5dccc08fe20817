/*
 * Maps rows of the AcuOverViewChapter table onto a singly linked list of chapter nodes joined by
 * next, where each node may own a child ACAcuOverViewSection list. The loaders run a query and
 * fill the instance they are called on from the first row. They then append new nodes for later
 * rows, and recurse into sections while a level counter stays under maxLevel. The writers walk the
 * same next chain and make one stored-procedure call per node. When fChild is set, they hand each
 * saved key down as the section list's XParent_IDX. The remaining methods render the chain and its
 * sections as XML, indented text, HTML or tag text, or deep-copy it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Acupuncture
{
    /// <summary>
    /// Marked Serializable so that formatters honoring the attribute can carry the whole graph,
    /// including the next chain and the owned section list.
    /// </summary>
    [Serializable]
    public class ACAcuOverViewChapter {
        /// <summary>
        /// Database key of the row. A value of zero or below is treated as not stored: EditDB then
        /// picks the Add procedure, DeleteDB stops, and the text, HTML and tag renderers return an
        /// empty string.
        /// </summary>
        public int IDX;
        public int XSource_IDX;
        public int XParent_IDX;
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Nullable so that a missing time is sent to the database as DBNull and left out of the
        /// XML and text output.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        public int XCurrent;
        /// <summary>
        /// The header loaders add RecordStatusEnum.HeaderOnly to the stored value, so a node filled
        /// from the short field list carries a different status than one filled from the full row.
        /// </summary>
        public int XStatus;		
		/// <summary>
		/// The insert and edit commands send this as NVarChar(32), the name as NVarChar(128), the
		/// content as NText, and both file fields as NVarChar(1024).
		/// </summary>
		public string OverViewChapter ;
		public string OverViewChapterName ;
		public string OverViewChapterContent ;
		public string OverViewChapterPictureFile ;
		public string OverViewChapterVideoFile ;
		
		/// <summary>
		/// Head of this chapter's section list. It stays null when sections were not loaded, either
		/// because the level limit stopped the recursion or because the node was built in memory.
		/// </summary>
		public ACAcuOverViewSection aAcuOverViewSection = null;
		
        /// <summary>
        /// Next sibling in the chain. Every list-wide method treats the instance it is called on as
        /// the head and follows next until null.
        /// </summary>
        public ACAcuOverViewChapter next = null;

        /// <summary>
        /// Walks every node from this one to the tail. For each node, RemoveLink and then SetLink
        /// are applied by ref to the content string, so the field is replaced in place, and the
        /// node's section list is given the same aList through its own ResetLink.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (ACAcuOverViewChapter ap = this; ap != null; ap = ap.next)
            {
                Helper.RemoveLink(ref ap.OverViewChapterContent);
                Helper.SetLink(ref ap.OverViewChapterContent, aList);
                if (ap.aAcuOverViewSection != null) ap.aAcuOverViewSection.ResetLink(aList);
            }
        }

        /// <summary>
        /// Stamps both times with the local clock and takes owner, read and write privileges and
        /// the current flag from the MDGVar globals, with status Actived. A freshly built node can
        /// therefore be passed straight to AddDB or EditDB.
        /// </summary>
        public ACAcuOverViewChapter()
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
        /// Sets the same seven bookkeeping fields as the constructor, so a reused node can be
        /// restamped. It leaves IDX, the content fields, next and the section list untouched.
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
        /// Builds the XML by string concatenation: an optional wrapper, one ACAcuOverViewChapter
        /// element per node holding a self-closing ACAcuOverViewChaptertop element of attributes,
        /// then the nested section list. For example, with sTag "List", iOne 0 and two nodes, the
        /// result is "&lt;List&gt; &lt;ACAcuOverViewChapter&gt; …&lt;/ACAcuOverViewChapter&gt;
        /// &lt;ACAcuOverViewChapter&gt; …&lt;/ACAcuOverViewChapter&gt; &lt;/List&gt; ". The wrapper
        /// appears once because the recursive call passes an empty tag.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string sRes = "";
            // Both null and empty sTag mean no wrapper element, and the closing tag below uses the
            // same test, so the two tags always pair.
            if (sTag != ""  && sTag != null)
            {
                sRes += "<" + sTag + "> ";
            }

            sRes += "<ACAcuOverViewChapter> ";
			sRes += "<ACAcuOverViewChaptertop ";
			
			sRes += "IDX='" + IDX.ToString() + "' ";
			// A positive iHead adds the bookkeeping attributes. With zero or less, only IDX and
			// the non-null content fields are written.
			if (iHead > 0)
			{
				sRes += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				sRes += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				sRes += "XParent_TBL='" + XParent_TBL + "' ";
				sRes += "XParent_OBJ='" + XParent_OBJ + "' ";
				if (XCreateTime.HasValue) sRes += "XCreateTime='" + XCreateTime.ToString() + "' ";
				if (XTime.HasValue) sRes += "XTime='" + XTime.ToString() + "' ";
				if (XOwner != null) sRes += "XOwner='" + XOwner + "' ";
				sRes += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				sRes += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				sRes += "XCurrent='" + XCurrent.ToString() + "' ";
				sRes += "XStatus='" + XStatus.ToString() + "' ";
			}
			// SecurityElement.Escape turns <, >, &, ' and " into entities, so a value cannot break
			// out of the single-quoted attribute. A null field is left out entirely rather than
			// written as an empty attribute.
			if(OverViewChapter != null) sRes += "OverViewChapter='" + System.Security.SecurityElement.Escape(OverViewChapter) + "' ";
			if(OverViewChapterName != null) sRes += "OverViewChapterName='" + System.Security.SecurityElement.Escape(OverViewChapterName) + "' ";
			if(OverViewChapterContent != null) sRes += "OverViewChapterContent='" + System.Security.SecurityElement.Escape(OverViewChapterContent) + "' ";
			if(OverViewChapterPictureFile != null) sRes += "OverViewChapterPictureFile='" + System.Security.SecurityElement.Escape(OverViewChapterPictureFile) + "' ";
			if(OverViewChapterVideoFile != null) sRes += "OverViewChapterVideoFile='" + System.Security.SecurityElement.Escape(OverViewChapterVideoFile) + "' ";

            sRes += "/>";

            // The section list is written inside this chapter's element under an
            // AcuOverViewSectionList wrapper, and it receives the same iOne and iHead values.
            if (aAcuOverViewSection != null) sRes += aAcuOverViewSection.ToXML(iOne, "AcuOverViewSectionList", iHead);
            sRes += "</ACAcuOverViewChapter> ";

            // With iOne equal to 0, the rest of the chain is serialized after this element,
            // separated by a space. Any other value stops after this node, although its sections
            // were still written above.
            if (iOne == 0 && next != null) sRes += " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null) sRes += "</" + sTag + "> ";

            return sRes;
        }

        /// <summary>
        /// Inserts every node of the chain through AcuOverViewChapterAdd, one connection per node,
        /// and stores each procedure's return value as that node's IDX. All nodes are attached to
        /// the head's XParent_IDX. The result is the first positive return value; if none is
        /// positive, it is the last value returned.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int ret = 0, iRet = 0;
            string storedProName = "";

            for (ACAcuOverViewChapter ap = this; ap != null; ap = ap.next)
            {
                // Copies the head's parent key onto each node, so the whole chain is inserted
                // under one parent regardless of the values the later nodes held.
                ap.XParent_IDX = XParent_IDX;
                SqlConnection myConn = new SqlConnection(connStr);

                SqlCommand myCommand = new SqlCommand("AcuOverViewChapterAdd", myConn);
                myCommand.CommandType = CommandType.StoredProcedure;

                // A ReturnValue-direction parameter receives the procedure's RETURN status. It is
                // read only after ExecuteNonQuery has completed.
                SqlParameter returnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                returnValue.Direction = ParameterDirection.ReturnValue;

                myCommand.Parameters.Add(returnValue);
				
                // Null or empty parent table and object names are normalized to an empty string.
                // As a result, the null branches below never send DBNull for these two columns.
                if (string.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL = "";
                if (string.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ = "";
                SqlParameter prm_XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                prm_XSource_IDX.Value = ap.XSource_IDX;
                myCommand.Parameters.Add(prm_XSource_IDX);
                SqlParameter prm_XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                prm_XParent_IDX.Value = ap.XParent_IDX;
                myCommand.Parameters.Add(prm_XParent_IDX);
                SqlParameter prm_XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (ap.XParent_TBL == null) prm_XParent_TBL.Value = DBNull.Value; else prm_XParent_TBL.Value = ap.XParent_TBL;
                myCommand.Parameters.Add(prm_XParent_TBL);
                SqlParameter prm_XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (ap.XParent_OBJ == null) prm_XParent_OBJ.Value = DBNull.Value; else prm_XParent_OBJ.Value = ap.XParent_OBJ;
                myCommand.Parameters.Add(prm_XParent_OBJ);
                SqlParameter prm_XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                // A nullable time with a value is passed as is. Without a value it becomes DBNull,
                // matching how ToXML omits it.
                if (ap.XCreateTime.HasValue) prm_XCreateTime.Value = ap.XCreateTime; else prm_XCreateTime.Value = DBNull.Value;
                myCommand.Parameters.Add(prm_XCreateTime);
                SqlParameter prm_XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (ap.XTime.HasValue) prm_XTime.Value = ap.XTime; else prm_XTime.Value = DBNull.Value;
                myCommand.Parameters.Add(prm_XTime);
                SqlParameter prm_XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (ap.XOwner == null) prm_XOwner.Value = DBNull.Value; else prm_XOwner.Value = ap.XOwner;
                myCommand.Parameters.Add(prm_XOwner);
                SqlParameter prm_XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                prm_XReadPrvg.Value = ap.XReadPrvg;
                myCommand.Parameters.Add(prm_XReadPrvg);
                SqlParameter prm_XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                prm_XWritePrvg.Value = ap.XWritePrvg;
                myCommand.Parameters.Add(prm_XWritePrvg);
                SqlParameter prm_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                prm_XCurrent.Value = ap.XCurrent;
                myCommand.Parameters.Add(prm_XCurrent);
                SqlParameter prm_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                prm_XStatus.Value = ap.XStatus;
                myCommand.Parameters.Add(prm_XStatus);				
				SqlParameter prm_OverViewChapter = new SqlParameter("@OverViewChapter", SqlDbType.NVarChar, 32);
				if(ap.OverViewChapter == null) prm_OverViewChapter.Value = DBNull.Value; else prm_OverViewChapter.Value = ap.OverViewChapter;
				myCommand.Parameters.Add(prm_OverViewChapter);
				SqlParameter prm_OverViewChapterName = new SqlParameter("@OverViewChapterName", SqlDbType.NVarChar, 128);
				if(ap.OverViewChapterName == null) prm_OverViewChapterName.Value = DBNull.Value; else prm_OverViewChapterName.Value = ap.OverViewChapterName;
				myCommand.Parameters.Add(prm_OverViewChapterName);
				// NText is created without a size, so the content is not cut to a fixed length the
				// way the NVarChar fields are.
				SqlParameter prm_OverViewChapterContent = new SqlParameter("@OverViewChapterContent", SqlDbType.NText);
				if(ap.OverViewChapterContent == null) prm_OverViewChapterContent.Value = DBNull.Value; else prm_OverViewChapterContent.Value = ap.OverViewChapterContent;
				myCommand.Parameters.Add(prm_OverViewChapterContent);
				SqlParameter prm_OverViewChapterPictureFile = new SqlParameter("@OverViewChapterPictureFile", SqlDbType.NVarChar, 1024);
				if(ap.OverViewChapterPictureFile == null) prm_OverViewChapterPictureFile.Value = DBNull.Value; else prm_OverViewChapterPictureFile.Value = ap.OverViewChapterPictureFile;
				myCommand.Parameters.Add(prm_OverViewChapterPictureFile);
				SqlParameter prm_OverViewChapterVideoFile = new SqlParameter("@OverViewChapterVideoFile", SqlDbType.NVarChar, 1024);
				if(ap.OverViewChapterVideoFile == null) prm_OverViewChapterVideoFile.Value = DBNull.Value; else prm_OverViewChapterVideoFile.Value = ap.OverViewChapterVideoFile;
				myCommand.Parameters.Add(prm_OverViewChapterVideoFile);
				
                myConn.Open();
                myCommand.ExecuteNonQuery();
                myConn.Close();
                // The cast expects an integer return status. That status becomes the node's IDX
                // and the parent key for its sections.
                ret = (int)returnValue.Value;
                ap.IDX = ret;
				
				// With fChild set, the node's section list is written through its EditDB rather
				// than an add. The section list first receives the key just returned, and
				// fCheckName is passed through unchanged.
				if(fChild)
				{
					if(ap.aAcuOverViewSection != null)
					{
						ap.aAcuOverViewSection.XParent_IDX = ret;
						ap.aAcuOverViewSection.EditDB(connStr, fChild, fCheckName);
					}
				}

                // Example: returns of 0 and 7 give 7; returns of 12 and 13 give 12. Once a
                // positive value is captured, later returns no longer replace it.
                if (iRet <= 0) iRet = ret;
            }
            return iRet;
        }

        /// <summary>
        /// Runs AcuOverViewChapterCopy on the row iIDX with the given current flag and status, and
        /// returns the procedure's RETURN status. No field of this instance is read or changed. A
        /// key of zero or below returns 0 without opening a connection.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;

            SqlConnection myConn = new SqlConnection(connStr);

            SqlCommand myCommand = new SqlCommand("AcuOverViewChapterCopy", myConn);
            myCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter returnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            returnValue.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(returnValue);
            SqlParameter prm_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            prm_IDX.Value = iIDX;
            myCommand.Parameters.Add(prm_IDX);
			SqlParameter prm_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			prm_XCurrent.Value = iCurrent;
			myCommand.Parameters.Add(prm_XCurrent);
			SqlParameter prm_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			prm_XStatus.Value = iStatus;
			myCommand.Parameters.Add(prm_XStatus);
				
            myConn.Open();
            myCommand.ExecuteNonQuery();
            int ret = (int)returnValue.Value;
            myConn.Close();

            return ret;
        }

        /// <summary>
        /// Looks up a row matching ap's name, source and parent by loading it into a scratch node.
        /// Because that load uses unlimited depth, the scratch node also pulls in its sections. The
        /// lookup returns the first matching row's IDX, or -1 when none matches.
        /// </summary>
        public int CheckNameDB(string connStr, ACAcuOverViewChapter ap)
        {
            ACAcuOverViewChapter aCurr = new ACAcuOverViewChapter();
            aCurr.FindByOverViewChapterName(connStr, ap.OverViewChapterName, ap.XSource_IDX, ap.XParent_IDX);
            // The key of the first row read is returned. EditDB treats both -1 and any other value
            // of zero or below as a signal to insert.
            if (aCurr.IDX > 0) return aCurr.IDX; else return -1;
        }

        /// <summary>
        /// Saves each node of the chain, choosing Edit for a node with a positive IDX and Add
        /// otherwise. Every node is attached to the head's parent key. When fCheckName is set, IDX
        /// is first replaced by a name lookup, so a name with no current match is inserted even if
        /// the node held a key. The result follows the same first-positive rule as AddDB.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            ACAcuOverViewChapter ap = this;
            int iRet = 0, ret = 0;
            // The head's parent key is read once before the loop, so every node receives it even
            // though ap.XParent_IDX is overwritten as the walk proceeds.
            int iParent = XParent_IDX;
            string storedProName = "";
            for (; ap != null; ap = ap.next)
            {
                ap.XParent_IDX = iParent;
                if (fCheckName)
                    ap.IDX = CheckNameDB(connStr, ap);

                SqlConnection myConn = new SqlConnection(connStr);
                SqlConnection myConn1 = new SqlConnection(connStr);

                // The procedure is chosen per node. A chain can therefore mix inserts and edits in
                // one call.
                storedProName = "AcuOverViewChapterAdd";
                if (ap.IDX > 0) storedProName = "AcuOverViewChapterEdit";

                SqlCommand myCommand = new SqlCommand(storedProName, myConn1);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter returnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                returnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(returnValue);

                if (string.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL = "";
                if (string.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ = "";
                SqlParameter prm_XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                prm_XSource_IDX.Value = ap.XSource_IDX;
                myCommand.Parameters.Add(prm_XSource_IDX);
                SqlParameter prm_XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                prm_XParent_IDX.Value = ap.XParent_IDX;
                myCommand.Parameters.Add(prm_XParent_IDX);
                SqlParameter prm_XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (ap.XParent_TBL == null) prm_XParent_TBL.Value = DBNull.Value; else prm_XParent_TBL.Value = ap.XParent_TBL;
                myCommand.Parameters.Add(prm_XParent_TBL);
                SqlParameter prm_XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (ap.XParent_OBJ == null) prm_XParent_OBJ.Value = DBNull.Value; else prm_XParent_OBJ.Value = ap.XParent_OBJ;
                myCommand.Parameters.Add(prm_XParent_OBJ);
                SqlParameter prm_XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (ap.XCreateTime.HasValue) prm_XCreateTime.Value = ap.XCreateTime; else prm_XCreateTime.Value = DBNull.Value;
                myCommand.Parameters.Add(prm_XCreateTime);
                SqlParameter prm_XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (ap.XTime.HasValue) prm_XTime.Value = ap.XTime; else prm_XTime.Value = DBNull.Value;
                myCommand.Parameters.Add(prm_XTime);
                SqlParameter prm_XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (ap.XOwner == null) prm_XOwner.Value = DBNull.Value; else prm_XOwner.Value = ap.XOwner;
                myCommand.Parameters.Add(prm_XOwner);
                SqlParameter prm_XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                prm_XReadPrvg.Value = ap.XReadPrvg;
                myCommand.Parameters.Add(prm_XReadPrvg);
                SqlParameter prm_XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                prm_XWritePrvg.Value = ap.XWritePrvg;
                myCommand.Parameters.Add(prm_XWritePrvg);
                SqlParameter prm_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                prm_XCurrent.Value = ap.XCurrent;
                myCommand.Parameters.Add(prm_XCurrent);
                SqlParameter prm_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                prm_XStatus.Value = ap.XStatus;
                myCommand.Parameters.Add(prm_XStatus);
				SqlParameter prm_OverViewChapter = new SqlParameter("@OverViewChapter", SqlDbType.NVarChar, 32);
				if(ap.OverViewChapter == null) prm_OverViewChapter.Value = DBNull.Value; else prm_OverViewChapter.Value = ap.OverViewChapter;
				myCommand.Parameters.Add(prm_OverViewChapter);
				SqlParameter prm_OverViewChapterName = new SqlParameter("@OverViewChapterName", SqlDbType.NVarChar, 128);
				if(ap.OverViewChapterName == null) prm_OverViewChapterName.Value = DBNull.Value; else prm_OverViewChapterName.Value = ap.OverViewChapterName;
				myCommand.Parameters.Add(prm_OverViewChapterName);
				SqlParameter prm_OverViewChapterContent = new SqlParameter("@OverViewChapterContent", SqlDbType.NText);
				if(ap.OverViewChapterContent == null) prm_OverViewChapterContent.Value = DBNull.Value; else prm_OverViewChapterContent.Value = ap.OverViewChapterContent;
				myCommand.Parameters.Add(prm_OverViewChapterContent);
				SqlParameter prm_OverViewChapterPictureFile = new SqlParameter("@OverViewChapterPictureFile", SqlDbType.NVarChar, 1024);
				if(ap.OverViewChapterPictureFile == null) prm_OverViewChapterPictureFile.Value = DBNull.Value; else prm_OverViewChapterPictureFile.Value = ap.OverViewChapterPictureFile;
				myCommand.Parameters.Add(prm_OverViewChapterPictureFile);
				SqlParameter prm_OverViewChapterVideoFile = new SqlParameter("@OverViewChapterVideoFile", SqlDbType.NVarChar, 1024);
				if(ap.OverViewChapterVideoFile == null) prm_OverViewChapterVideoFile.Value = DBNull.Value; else prm_OverViewChapterVideoFile.Value = ap.OverViewChapterVideoFile;
				myCommand.Parameters.Add(prm_OverViewChapterVideoFile);
				
                // Only the Edit call receives @IDX; the Add call gets the same parameters without
                // the key.
                if (ap.IDX > 0)
                {
                    SqlParameter prm_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    prm_IDX.Value = ap.IDX;
                    myCommand.Parameters.Add(prm_IDX);
                }

                myConn1.Open();
                myCommand.ExecuteNonQuery();
                myConn1.Close();
                // After either procedure, the node's IDX is replaced below by this return value. A
                // new row's key is therefore known before its sections are written under it.
                ret = (int)returnValue.Value;

                if (fChild)
                {
					if(ap.aAcuOverViewSection != null)
					{
						ap.aAcuOverViewSection.XParent_IDX = ret;
						ap.aAcuOverViewSection.EditDB(connStr, fChild, fCheckName);
					}
                }

                // Example: a chain whose calls return 0 and then 9 yields 9; returns of 4 and 9
                // yield 4.
                if (iRet <= 0) iRet = ret;

                ap.IDX = ret;
            }
            // Writes one console line with the last procedure name used, the head node's name and
            // the combined result.
            Console.WriteLine("ACAcuOverViewChapter {0} {1}  => {2}", storedProName, OverViewChapterName, iRet);
            return iRet;
        }

        /// <summary>
        /// For each node, the section list is deleted first when fChild is set, and then the
        /// chapter row is deleted by key. Children therefore go before their parent. A node whose
        /// IDX is zero or below returns 0 at once, after its sections were handled, and later nodes
        /// are not visited. A completed walk returns 1 without reading the procedure's status.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (ACAcuOverViewChapter ap = this; ap != null; ap = ap.next)
            {
                if (fChild)
                {
					if(ap.aAcuOverViewSection != null)
					{
						ap.aAcuOverViewSection.DeleteDB(connStr, fChild);
					}
                }
                
                if (ap.IDX <= 0) return 0;
                SqlConnection myConn = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("AcuOverViewChapterDelete", myConn);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter returnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                returnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(returnValue);

                SqlParameter prm_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                prm_IDX.Value = ap.IDX;
                myCommand.Parameters.Add(prm_IDX);

                myConn.Open();
                myCommand.ExecuteNonQuery();
                myConn.Close();
            }
            return 1;
        }
        #region DBFuncs

        /// <summary>
        /// Builds a label from the key plus the code and name columns of the current row. For
        /// example, key 7 with values "A1" and "Intro" gives "7 : A1 : Intro". When no current row
        /// matches, only "7" is returned, and a null column adds nothing.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string ret = iID.ToString() ?? "";
            // Only rows with XCurrent equal to 1 contribute text to the label.
            string sqlQuery = "SELECT OverViewChapter,OverViewChapterName FROM AcuOverViewChapter WHERE XCurrent=1 AND IDX=" + iID.ToString();

            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(sqlQuery, myConn);
            myConn.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) ret += " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1)) ret += " : " + myReader.GetString(1);
            }
            myReader.Close();
            myConn.Close();

            return ret;
        }
		
        /// <summary>
        /// Fills this node, and its sections down to maxLevel, from the row with key iID, with no
        /// filter on the current flag. It returns 1 whether or not a row was found.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sqlQuery = "SELECT * FROM AcuOverViewChapter WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, sqlQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads the row iID followed by every other row sharing its XPARENT_IDX, with no
        /// current-flag filter. The extra rows are linked after this node as its siblings.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sqlQuery = "SELECT * FROM AcuOverViewChapter WHERE IDX=" + iID.ToString()
                + " UNION ALL SELECT * FROM AcuOverViewChapter WHERE XPARENT_IDX IN "
                + " (SELECT XPARENT_IDX FROM AcuOverViewChapter WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, sqlQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads all current rows under parent iPar into this chain. If there are none, this node
        /// keeps its previous field values.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sqlQuery = "SELECT * from AcuOverViewChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBbySql(connStr, sqlQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// The main full-row loader. Columns are read by ordinal 0 to 16, so the query must return
        /// the table's columns in that order, as SELECT * on this table does. The first row fills
        /// this instance; each later row becomes a new node linked after the previous one. With
        /// zero rows, nothing changes.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuOverViewChapter ap;
            ACAcuOverViewChapter myLast = null;

            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConn);
            myConn.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();
            int nRow = 0;
            while (myReader.Read())
            {
                // Reusing this instance for the first row means a caller's reference to the head
                // stays valid after loading.
                if (nRow == 0) ap = this;
                else ap = new ACAcuOverViewChapter();

                nRow++;
                // The previous node is linked to the current one before its fields are filled, so
                // the chain follows the reader's row order.
                if (myLast != null) myLast.next = ap;
                if (!myReader.IsDBNull(0)) ap.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) ap.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) ap.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) ap.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) ap.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) ap.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) ap.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) ap.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) ap.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) ap.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) ap.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) ap.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) ap.OverViewChapter = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) ap.OverViewChapterName = myReader.GetString(13);
				if (!myReader.IsDBNull(14)) ap.OverViewChapterContent = myReader.GetString(14);
				if (!myReader.IsDBNull(15)) ap.OverViewChapterPictureFile = myReader.GetString(15);
				if (!myReader.IsDBNull(16)) ap.OverViewChapterVideoFile = myReader.GetString(16);

				// A negative maxLevel loads sections at every depth. Otherwise sections load only
				// while cLevel + 1 is below maxLevel. For example, with cLevel 0, maxLevel 1 loads
				// no sections, while maxLevel 2 loads them one level down and passes them cLevel
				// 1.
				if(maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					ap.aAcuOverViewSection = new ACAcuOverViewSection();
					ap.aAcuOverViewSection.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
				}

                myLast = ap;
            }

            myReader.Close();
            myConn.Close();

            return 1;
        }
		
        #endregion

		#region DBFuncsHead

        /// <summary>
        /// The short column list used by the header loaders: 13 columns qualified with the table
        /// name, so they stay unambiguous in joined queries. Their order must match the ordinals
        /// read in GetDBHeadbySql, where index 12 is OverViewChapterName.
        /// </summary>
        public string GetDBHeadFields()
        {
            string sField = "AcuOverViewChapter.IDX"
                + ",AcuOverViewChapter.XSource_IDX"
                + ",AcuOverViewChapter.XParent_IDX"
                + ",AcuOverViewChapter.XParent_TBL"
                + ",AcuOverViewChapter.XParent_OBJ"
                + ",AcuOverViewChapter.XCreateTime"
                + ",AcuOverViewChapter.XTime"
                + ",AcuOverViewChapter.XOwner"
                + ",AcuOverViewChapter.XReadPrvg"
                + ",AcuOverViewChapter.XWritePrvg"
                + ",AcuOverViewChapter.XCurrent"
                + ",AcuOverViewChapter.XStatus"
				+ ",AcuOverViewChapter.OverViewChapterName"
				;
            return sField;
        }

        /// <summary>
        /// Header-only load of the row with key iID and its header sections, with no current-flag
        /// filter.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sqlQuery = "SELECT " + GetDBHeadFields() + " FROM AcuOverViewChapter WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, sqlQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Header-only load of the current rows under parent iPar.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sqlQuery = "SELECT " + GetDBHeadFields() + " from AcuOverViewChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBHeadbySql(connStr, sqlQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// sFilter is appended right after the table name and then followed by " AND …XCurrent =
        /// 1", so it must supply its own WHERE clause. For example, " WHERE
        /// AcuOverViewChapter.XParent_IDX=3" gives "… WHERE AcuOverViewChapter.XParent_IDX=3 AND
        /// AcuOverViewChapter.XCurrent = 1". An empty filter adds a WHERE clause of its own.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string sqlQuery = "SELECT " + GetDBHeadFields() + " from AcuOverViewChapter ";
            if (sFilter != null && sFilter != "") sqlQuery += sFilter + " AND AcuOverViewChapter.XCurrent = 1";
            else sqlQuery += " WHERE AcuOverViewChapter.XCurrent = 1";

            GetDBHeadbySql(connStr, sqlQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Here the query already ends in "WHERE XCurrent = 1 ", so a non-empty sFilter must start
        /// with a connector such as "AND". For example, IsDistinct true and nMax 10 give "SELECT
        /// DISTINCT TOP 10 &lt;fields&gt; from AcuOverViewChapter WHERE XCurrent = 1 ". A value of
        /// nMax of zero or below adds no TOP.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string sqlQuery = "SELECT ";
            if (IsDistinct) sqlQuery += " DISTINCT";
            if (nMax > 0) sqlQuery += " TOP " + nMax.ToString();
            sqlQuery += " " + GetDBHeadFields() + " from AcuOverViewChapter WHERE XCurrent = 1 ";

            if (sFilter != null && sFilter != "") sqlQuery += sFilter + " AND AcuOverViewChapter.XCurrent = 1";

            GetDBHeadbySql(connStr, sqlQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Every "$HEADFIELDS" in sQuery is replaced by the header column list before the query
        /// runs. sQuery must not be null, because Replace is called on it.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", GetDBHeadFields());
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Header counterpart of GetDBbySql. It reads the 13 header columns by ordinal. For nodes
        /// created here, the code, content and file fields keep their constructor defaults; the
        /// reused head keeps whatever values it already held.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuOverViewChapter ap;
            ACAcuOverViewChapter myLast = null;

            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConn);
            myConn.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();
            int nRow = 0;
            while (myReader.Read())
            {
                if (nRow == 0) ap = this;
                else ap = new ACAcuOverViewChapter();

                nRow++;
                if (myLast != null) myLast.next = ap;
                if (!myReader.IsDBNull(0)) ap.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) ap.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) ap.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) ap.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) ap.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) ap.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) ap.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) ap.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) ap.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) ap.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) ap.XCurrent = myReader.GetInt32(10);
                // HeaderOnly is added to the stored status, so this node shows it holds only the
                // short field list.
                if (!myReader.IsDBNull(11)) ap.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				if (!myReader.IsDBNull(12)) ap.OverViewChapterName = myReader.GetString(12);
				
				// Sections are loaded through their header path under the same level rule as the
				// full loader.
				if(maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					ap.aAcuOverViewSection = new ACAcuOverViewSection();
					ap.aAcuOverViewSection.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
				}
                myLast = ap;
            }

            myReader.Close();
            myConn.Close();

            return 1;
        }

        /// <summary>
        /// Same header load, but each node is also appended to aList, which must be non-null and is
        /// not cleared first. The list holds the same objects as the chain, and the head is this
        /// instance.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuOverViewChapter ap;
            ACAcuOverViewChapter myLast = null;

            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConn);
            myConn.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();
            int nRow = 0;
            while (myReader.Read())
            {
                if (nRow == 0) ap = this;
                else ap = new ACAcuOverViewChapter();

                nRow++;
                if (myLast != null) myLast.next = ap;
                if (!myReader.IsDBNull(0)) ap.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) ap.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) ap.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) ap.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) ap.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) ap.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) ap.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) ap.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) ap.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) ap.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) ap.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) ap.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				if (!myReader.IsDBNull(12)) ap.OverViewChapterName = myReader.GetString(12);
				
				if(maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					ap.aAcuOverViewSection = new ACAcuOverViewSection();
					ap.aAcuOverViewSection.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
				}

                aList.Add(ap);
                myLast = ap;
            }

            myReader.Close();
            myConn.Close();

            return 1;
        }
		
		#endregion
		#region DBFuncsBig

        /// <summary>
        /// Full-row load that also appends each node to aList. As in the header overload, aList
        /// must be non-null, and its entries are the same objects linked through next.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuOverViewChapter ap;
            ACAcuOverViewChapter myLast = null;

            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConn);
            myConn.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();
            int nRow = 0;
            while (myReader.Read())
            {
                if (nRow == 0) ap = this;
                else ap = new ACAcuOverViewChapter();

                nRow++;
                if (myLast != null) myLast.next = ap;
                
                if (!myReader.IsDBNull(0)) ap.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) ap.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) ap.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) ap.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) ap.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) ap.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) ap.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) ap.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) ap.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) ap.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) ap.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) ap.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) ap.OverViewChapter = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) ap.OverViewChapterName = myReader.GetString(13);
				if (!myReader.IsDBNull(14)) ap.OverViewChapterContent = myReader.GetString(14);
				if (!myReader.IsDBNull(15)) ap.OverViewChapterPictureFile = myReader.GetString(15);
				if (!myReader.IsDBNull(16)) ap.OverViewChapterVideoFile = myReader.GetString(16);
				
				if(maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					ap.aAcuOverViewSection = new ACAcuOverViewSection();
					ap.aAcuOverViewSection.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
				}

                aList.Add(ap);
                myLast = ap;
            }

            myReader.Close();
            myConn.Close();

            return 1;
        }
		
        #endregion
        #region Dependent Functions

        /// <summary>
        /// Collects the integer IDX of each current row with source iSource and exactly this name
        /// into aList, without reading whole rows or considering the parent. The name is bound as
        /// an NVarChar(128) parameter, and a null value is sent as an empty string.
        /// </summary>
        public void FindByOverViewChapterName(string connStr, string sValue, int iSource, ArrayList aList)
        {
            string sqlQuery = "SELECT IDX from AcuOverViewChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()
                + " AND OverViewChapterName = @OverViewChapterName";

            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(sqlQuery, myConn);
            SqlParameter prm_OverViewChapterName = new SqlParameter("@OverViewChapterName", SqlDbType.NVarChar, 128);
            prm_OverViewChapterName.Value = (object)sValue ?? "";
            myCommand.Parameters.Add(prm_OverViewChapterName);
            myConn.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
            }
            myReader.Close();
            myConn.Close();
        }

        /// <summary>
        /// Loads the current rows matching source, name and, when iParent is positive, parent, into
        /// this chain, with sections at unlimited depth. Single quotes in the name are doubled
        /// inside an N'…' literal; for example, Yin'Yang becomes N'Yin''Yang'. A null name is
        /// searched as an empty string.
        /// </summary>
        public void FindByOverViewChapterName(string connStr, string sValue, int iSource, int iParent)
        {
            string sqlQuery = "SELECT * from AcuOverViewChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()
                + (iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "")
                + " AND OverViewChapterName = N'" + (sValue ?? "").Replace("'", "''") + "'";

            GetDBbySql(connStr, sqlQuery, 0, -1);
        }
		#endregion
		
        #region PubFuncs

        /// <summary>
        /// Follows next to the tail and returns it. Since the walk starts at this instance, a
        /// single-node chain returns itself.
        /// </summary>
        public ACAcuOverViewChapter GetLast()
        {
            for (ACAcuOverViewChapter ap = this; ap != null; ap = ap.next)
            {
                if (ap.next == null) return ap;
            }
            return null;
        }
        #endregion
        #region DeepCopy

        /// <summary>
        /// Copies the chain starting at bp into this instance, reusing this node for the first
        /// entry and creating new nodes for the rest. IDX is not copied, so the new nodes keep 0
        /// and EditDB would insert them. Section lists are rebuilt through their own XCopy. It
        /// returns 0 for a null source and 1 otherwise.
        /// </summary>
        public int XCopy(ACAcuOverViewChapter bp)
        {
            if (bp == null) return 0;

            int nCount = 0;
            ACAcuOverViewChapter ap = this;
            ACAcuOverViewChapter myLast = null;

            for (ACAcuOverViewChapter xp = bp; xp != null; xp = xp.next)
            {
                // After the first source node, a fresh target node is created and linked behind
                // the previous one, so the target chain grows in step with the source.
                if (nCount != 0) 
                {
                    ap = new ACAcuOverViewChapter();
                    myLast.next = ap; 
                }
                nCount++;
				
                ap.XSource_IDX = xp.XSource_IDX;
                ap.XParent_IDX = xp.XParent_IDX;
                ap.XParent_TBL = xp.XParent_TBL;
                ap.XParent_OBJ = xp.XParent_OBJ;
                ap.XCreateTime = xp.XCreateTime;
                ap.XTime = xp.XTime;
                ap.XOwner = xp.XOwner;
                ap.XReadPrvg = xp.XReadPrvg;
                ap.XWritePrvg = xp.XWritePrvg;
                ap.XCurrent = xp.XCurrent;
                ap.XStatus = xp.XStatus;
				ap.OverViewChapter = xp.OverViewChapter;
				ap.OverViewChapterName = xp.OverViewChapterName;
				ap.OverViewChapterContent = xp.OverViewChapterContent;
				ap.OverViewChapterPictureFile = xp.OverViewChapterPictureFile;
				ap.OverViewChapterVideoFile = xp.OverViewChapterVideoFile;
				if(xp.aAcuOverViewSection != null)
				{
					ap.aAcuOverViewSection = new ACAcuOverViewSection();
					ap.aAcuOverViewSection.XCopy(xp.aAcuOverViewSection);
				}

                myLast = ap; 
            }
            return 1;
        }
        #endregion
		
		#region Chk
			
        /// <summary>
        /// Produces an indented text dump in which nind spaces prefix every line, iopt above 0 adds
        /// the bookkeeping fields, and sections are indented two more spaces. A node with IDX of
        /// zero or below returns an empty string before reaching next, so its following siblings
        /// are not printed either. For example, nind 2 starts with "  *IDX: 5".
        /// </summary>
        public string ToString(int nind, int iopt) //nind num of space iopt var option 
        {
            string sret = "";
            if (IDX <= 0) return sret;

            string sspc = "";
            for (int iii = 0; iii < nind; iii++) sspc += " ";
            sret += sspc + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                sret += sspc + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                sret += sspc + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                sret += sspc + "XParent_TBL: " + XParent_TBL + "\r\n";
                sret += sspc + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime.HasValue) sret += sspc + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime.HasValue) sret += sspc + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null) sret += sspc + "XOwner: " + XOwner + "\r\n";
                sret += sspc + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                sret += sspc + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                sret += sspc + "XCurrent: " + XCurrent.ToString() + "\r\n";
                sret += sspc + "XStatus: " + XStatus.ToString() + "\r\n";
            }
		    sret += sspc + "OverViewChapter: " + OverViewChapter + "\r\n";		
		    sret += sspc + "OverViewChapterName: " + OverViewChapterName + "\r\n";		
		    sret += sspc + "OverViewChapterContent: " + OverViewChapterContent + "\r\n";		
		    sret += sspc + "OverViewChapterPictureFile: " + OverViewChapterPictureFile + "\r\n";		
		    sret += sspc + "OverViewChapterVideoFile: " + OverViewChapterVideoFile + "\r\n";				
			if(aAcuOverViewSection != null)
			{
				sret += sspc + "AcuOverViewSection:\r\n";
				sret += aAcuOverViewSection.ToString(nind + 2, iopt);
			}

            // Siblings are separated by an extra blank line and printed at the same indent as this
            // node.
            if (next != null)
            {
                sret += "\r\n";
                sret += next.ToString(nind, iopt);
            }
            return sret;
        }
        #endregion
		#region HTML

        /// <summary>
        /// Renders each field as a MsoNormal paragraph indented by nind non-breaking spaces. The
        /// key becomes a link whose href has the form "ACAcuOverViewChapter:&lt;IDX&gt;". Values
        /// pass through WebUtility.HtmlEncode, and a null field renders as an empty value after its
        /// label. Nodes with IDX of zero or below yield nothing, together with their following
        /// siblings.
        /// </summary>
        public string ToHTML(int nind)
        {
            string sret = "";
            if (IDX <= 0) return sret;

            string sspc = "";
            for (int iii = 0; iii < nind; iii++) sspc += "&nbsp;";
            sret += "<P class=\"MsoNormal\"><span>" + sspc + "<b>*AcuOverViewChapter: </b></span>"
                + "<a href=\"ACAcuOverViewChapter:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
		    sret += "<P class=\"MsoNormal\"><span>" + sspc + "&nbsp;&nbsp;<b>OverViewChapter: </b>" + System.Net.WebUtility.HtmlEncode(OverViewChapter) + "</span></P>";		
		    sret += "<P class=\"MsoNormal\"><span>" + sspc + "&nbsp;&nbsp;<b>OverViewChapterName: </b>" + System.Net.WebUtility.HtmlEncode(OverViewChapterName) + "</span></P>";		
		    sret += "<P class=\"MsoNormal\"><span>" + sspc + "&nbsp;&nbsp;<b>OverViewChapterContent: </b>" + System.Net.WebUtility.HtmlEncode(OverViewChapterContent) + "</span></P>";		
		    sret += "<P class=\"MsoNormal\"><span>" + sspc + "&nbsp;&nbsp;<b>OverViewChapterPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(OverViewChapterPictureFile) + "</span></P>";		
		    sret += "<P class=\"MsoNormal\"><span>" + sspc + "&nbsp;&nbsp;<b>OverViewChapterVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(OverViewChapterVideoFile) + "</span></P>";					
            
			if(aAcuOverViewSection != null)
			{
				sret += aAcuOverViewSection.ToHTML(nind+2);
			}

            if (next != null)
            {
                sret += next.ToHTML(nind);
            }
            return sret;
        }
        #endregion
        #region TAGText
        /// <summary>
        /// Writes a plain-text block headed by a marker of the form
        /// "&lt;&lt;IDX@ACAcuOverViewChapter:IDX&gt;&gt;"; for example, IDX 5 gives
        /// "*AcuOverViewChapter:&lt;&lt;5@ACAcuOverViewChapter:5&gt;&gt;". The fields are listed
        /// two spaces further in, followed by the sections at nind + 2 and then the siblings at the
        /// same indent.
        /// </summary>
        public string ToTagString(int nind)
        {
            string ret = "";
            if (IDX <= 0) return ret;

            string sspc = "";
            for (int iii = 0; iii < nind; iii++) sspc += " ";
            ret += sspc + "*AcuOverViewChapter:<<"
                + IDX.ToString() + "@ACAcuOverViewChapter:" + IDX.ToString() + ">>\r\n";
		    ret += sspc + "  OverViewChapter: " + OverViewChapter + "\r\n";		
		    ret += sspc + "  OverViewChapterName: " + OverViewChapterName + "\r\n";		
		    ret += sspc + "  OverViewChapterContent: " + OverViewChapterContent + "\r\n";		
		    ret += sspc + "  OverViewChapterPictureFile: " + OverViewChapterPictureFile + "\r\n";		
		    ret += sspc + "  OverViewChapterVideoFile: " + OverViewChapterVideoFile + "\r\n";		
			if(aAcuOverViewSection != null)
			{
				ret += aAcuOverViewSection.ToTagString(nind + 2);
			}
            if (next != null)
            {
                ret += next.ToTagString(nind);
            }
            return ret;
        }
        #endregion
    }
}
