/*
 * Stores song chapters as a singly linked list of nodes, chained through next. Each node can own a
 * DGSongDrug list and a DGSongSummary list, and the code moves these lists between memory and the
 * SongChapter table in SQL Server. Saving goes through the SongChapterAdd, Edit, Copy and Delete
 * stored procedures and opens one connection per node. A chapter must be written before its child
 * lists, because the children take the chapter's new IDX as their XParent_IDX. Loading runs a
 * SELECT whose first row fills this object and whose later rows become new nodes chained after it,
 * then recurses into the children down to maxLevel. Lists can also be deep-copied, rendered as
 * XML, text, HTML or tag text, and have the links in their text fields rebuilt.
 */
namespace Com.Torvilio.Song
{
    using System;
    using Com.Torvilio.MDGlobal;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using Com.Torvilio.XHelper;
    using System.Collections.Generic;
    /// <summary>
    /// One node per SongChapter row. The instance the caller holds is the head, and loaders fill it
    /// with the first row they read.
    /// </summary>
    [Serializable()]
    public class DGSongChapter
    {
        /// <summary>
        /// Database key. A value of zero or less means the row is not stored yet. EditDB uses this
        /// to choose between Edit and Add, and ToString, ToHTML and ToTagString print nothing for
        /// such a node.
        /// </summary>
        public int		IDX;					/* sl.idx			        */
        /// <summary>
        /// Part of the lookup key, together with Name and the parent, that FindByName and
        /// CheckNameDB use to find an existing row.
        /// </summary>
        public int      XSource_IDX;            /* Source				    */
        /// <summary>
        /// AddDB and EditDB overwrite this on every node with the head's value. The children of a
        /// saved chapter receive the chapter's IDX here.
        /// </summary>
        public int      XParent_IDX;            /* Parent				    */
        /// <summary>
        /// A null or empty value is sent to the database as an empty string.
        /// </summary>
        public string   XParent_TBL;            /* Parent Table 			*/
        public string   XParent_OBJ;            /* Parent Object 			*/
        /// <summary>
        /// Nullable, so a missing time is sent as DBNull. The constructor and Init both set it to
        /// DateTime.Now.
        /// </summary>
        public DateTime? XCreateTime;			/* Create Time			    */
        /// <summary>
        /// Like XCreateTime, this is only ever set from DateTime.Now or a loaded row. None of the
        /// save methods refresh it.
        /// </summary>
        public DateTime? XTime;					/* Last Update Time		    */
        public string   XOwner;					/* Owner ID                 */
        /// <summary>
        /// Read and write privilege values are taken from MDGVar when the node is created and are
        /// saved as plain integers.
        /// </summary>
        public int		XReadPrvg;              /* sl.XReadPrvg 			*/
        public int		XWritePrvg;             /* sl.XWritePrvg			*/
        /// <summary>
        /// The by-parent, filter and name queries keep only rows where this column equals 1.
        /// </summary>
        public int		XCurrent;				/* sl.XCurrent			    */
        /// <summary>
        /// Head-only loads add RecordStatusEnum.HeaderOnly to the stored value, so that a partly
        /// filled node can be told apart from a full one.
        /// </summary>
        public int      XStatus;                /* sl.XStatus			    */
        /// <summary>
        /// Sent as NVarChar(32) to the stored procedures.
        /// </summary>
        public string	Chapter;				/* song Source.chapter		*/
        /// <summary>
        /// Stored in the Name column, and the XML attribute is also called Name. This is the value
        /// CheckNameDB matches on.
        /// </summary>
        public string	ChName;					/* sl.name			        */
        /// <summary>
        /// Sent as NVarChar(512). ResetLink rewrites this field.
        /// </summary>
        public string	ChSong;					/* song Source.song		    */
        /// <summary>
        /// Sent as NText, so it has no length limit on the parameter. ResetLink also rewrites this
        /// field.
        /// </summary>
        public string	ChExplain_Value;		/* song Source.explain value*/
        /// <summary>
        /// Maps to the PictureFile column and XML attribute, sent as NVarChar(1024).
        /// </summary>
        public string	ChPictureFile;			/* song Source.picturefile	*/
        public string	ChVideoFile;			/* song Source.videofile    */
        /// <summary>
        /// Child lists of this chapter. The loaders replace both with new objects whenever the
        /// level limit allows, even if the database has no matching child rows.
        /// </summary>
        public DGSongDrug aSongDrug;
        public DGSongSummary aSongSummary;
        /// <summary>
        /// Next chapter in the list. It is null at the tail, and every list walk in this class
        /// stops there.
        /// </summary>
        public DGSongChapter next;

        /// <summary>
        /// Walks every node from this one to the tail. On each node it runs Helper.RemoveLink and
        /// then Helper.SetLink on ChSong and ChExplain_Value. The fields are passed by ref, so
        /// Helper can replace the strings in place. The same aList is then handed to both child
        /// lists.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (DGSongChapter bp = this; bp != null; bp = bp.next)
            {
                // Removal must come before SetLink on the same field, so that the links are
                // rebuilt from aList and not from what the field held before.
                Helper.RemoveLink(ref bp.ChSong);
                Helper.SetLink(ref bp.ChSong, aList);
                Helper.RemoveLink(ref bp.ChExplain_Value);
                Helper.SetLink(ref bp.ChExplain_Value, aList);
                if (bp.aSongDrug != null)
                    bp.aSongDrug.ResetLink(aList);
                if (bp.aSongSummary != null)
                    bp.aSongSummary.ResetLink(aList);
            }
        }

        /// <summary>
        /// Fills the audit fields from the session values in MDGVar and marks the node Actived and
        /// current, so a new node can be saved without further setup. IDX stays 0, which makes
        /// EditDB add it as a new row.
        /// </summary>
        public DGSongChapter()
        {
            // DateTime.Now is read twice, so XCreateTime and XTime can differ by a tick.
            XCreateTime	= DateTime.Now;		    
            XTime		= DateTime.Now;			
            XOwner = MDGVar.CurrentUserID;		    
            XReadPrvg       = MDGVar.ReadPrivilege; 
            XWritePrvg      = MDGVar.WritePrivilege;
            XCurrent		= (int)MDGVar.XCurrent.Current;                    
            XStatus         = (int)RecordStatusEnum.Actived;           
        }
        /// <summary>
        /// Sets the same audit values as the constructor so an existing object can be reused. It
        /// does not touch IDX, the content fields, the child lists or next.
        /// </summary>
        public void Init()
        {
            XCreateTime     = DateTime.Now;
            XTime           = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg       = MDGVar.ReadPrivilege;
            XWritePrvg      = MDGVar.WritePrivilege;
            XCurrent        = (int)MDGVar.XCurrent.Current;
            XStatus         = (int)RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Builds an XML fragment for the list. When iOne is 0 it renders this node and every
        /// following node; any other value renders only this node. A non-empty sTag wraps the whole
        /// output, and iHead above 0 adds the audit attributes. Example: ToXML(1, "", 0) on IDX 5
        /// with ChName "A&amp;B" and nothing else set gives "&lt;DGSongChapter&gt;
        /// &lt;DGSongChaptertop IDX='5' Name='A&amp;amp;B' /&gt;&lt;/DGSongChapter&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string sPart = "";

            // The wrapper is opened once here and closed at the end. Following nodes are rendered
            // with an empty tag, so the whole list sits inside one wrapper.
            if (sTag != "" && sTag != null)
            {
                sPart += "<" + sTag + "> ";
            }

            sPart += "<DGSongChapter> ";
            sPart += "<DGSongChaptertop ";
            sPart += "IDX='" + this.IDX.ToString() + "' ";
            // Audit attributes are written only for a header request. Their values, apart from the
            // integers, are concatenated as they are.
            if (iHead > 0)
            {
                sPart += "XSource_IDX='" + this.XSource_IDX.ToString() + "' ";
                sPart += "XParent_IDX='" + this.XParent_IDX.ToString() + "' ";
                sPart += "XParent_TBL='" + this.XParent_TBL + "' ";
                sPart += "XParent_OBJ='" + this.XParent_OBJ + "' ";
                // Concatenating a nullable DateTime uses the current culture's default date
                // format, so the text depends on the machine's locale.
                if (this.XCreateTime != null) sPart += "XCreateTime='" + this.XCreateTime + "' ";
                if (this.XTime != null) sPart += "XTime='" + this.XTime + "' ";
                if (this.XOwner != null) sPart += "XOwner='" + this.XOwner + "' ";
                sPart += "XReadPrvg='" + this.XReadPrvg.ToString() + "' ";
                sPart += "XWritePrvg='" + this.XWritePrvg.ToString() + "' ";
                sPart += "XCurrent='" + this.XCurrent.ToString() + "' ";
                sPart += "XStatus='" + this.XStatus.ToString() + "' ";
            }

            // Content values are escaped with SecurityElement.Escape so that quotes, ampersands
            // and angle brackets cannot break the single-quoted attribute. A null field leaves out
            // its attribute entirely rather than writing an empty one.
            if (this.Chapter != null) sPart += "Chapter='" + System.Security.SecurityElement.Escape(this.Chapter) + "' ";
            if (this.ChName != null) sPart += "Name='" + System.Security.SecurityElement.Escape(this.ChName) + "' ";
            if (this.ChSong != null) sPart += "ChSong='" + System.Security.SecurityElement.Escape(this.ChSong) + "' ";
            if (this.ChExplain_Value != null) sPart += "ChExplain_Value='" + System.Security.SecurityElement.Escape(this.ChExplain_Value) + "' ";
            if (this.ChPictureFile != null) sPart += "PictureFile='" + System.Security.SecurityElement.Escape(this.ChPictureFile) + "' ";
            if (this.ChVideoFile != null) sPart += "VideoFile='" + System.Security.SecurityElement.Escape(this.ChVideoFile) + "' ";

            // The chapter element closes itself, so its child lists follow as sibling elements
            // inside DGSongChapter.
            sPart += "/>";

            // The same iOne and iHead are passed on to the children, whose output is wrapped in
            // the SongDrugList and SongSummaryList tags.
            if (this.aSongDrug != null)
                sPart += this.aSongDrug.ToXML(iOne, "SongDrugList", iHead);
            if (this.aSongSummary != null)
                sPart += this.aSongSummary.ToXML(iOne, "SongSummaryList", iHead);

            sPart += "</DGSongChapter> ";

            // Following nodes are added by recursion, so the call depth grows with the length of
            // the list.
            if (iOne == 0)
            {
                // The next node gets an empty tag so it is not wrapped a second time.
                if (this.next != null)
                    sPart += " " + this.next.ToXML(iOne, "", iHead);
            }

            if (sTag != "" && sTag != null)
            {
                sPart += "</" + sTag + "> ";
            }
            return sPart;
        }
        
        /// <summary>
        /// Inserts every node through SongChapterAdd whatever its current IDX is, using one
        /// connection per node. The procedure's return value becomes the node's IDX. The method
        /// returns the first positive IDX it gets. Example: three nodes that come back as 10, 11
        /// and 12 get those IDX values, and the method returns 10. When fChild is set, the children
        /// are saved through EditDB, and fCheckName only affects them.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int value = 0;
            int rValue = 0;
            string sp = "";
            for (DGSongChapter bp = this; bp != null; bp = bp.next)
            {
				// Every node takes the head's parent, so the whole list is stored under the same
				// parent row.
				bp.XParent_IDX = this.XParent_IDX;
                SqlConnection myConnection	= new SqlConnection(connStr);
                SqlCommand myCommand		= new SqlCommand("SongChapterAdd", myConnection);
                myCommand.CommandType       = CommandType.StoredProcedure;
                // The RETURN_VALUE parameter has direction ReturnValue. It receives the
                // procedure's RETURN integer, which can only be read after ExecuteNonQuery.
                SqlParameter retP			= new SqlParameter("RETURN_VALUE", SqlDbType.Int,4);
                retP.Direction				= ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(retP);
                // Null or empty parent table and object names are replaced with an empty string
                // before the parameters are built.
                if (String.IsNullOrEmpty(bp.XParent_TBL)) bp.XParent_TBL = "";
                if (String.IsNullOrEmpty(bp.XParent_OBJ)) bp.XParent_OBJ = "";
                SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int,4);
                paramXSource_IDX.Value = bp.XSource_IDX;
                myCommand.Parameters.Add(paramXSource_IDX);
                SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int,4);
                paramXParent_IDX.Value = bp.XParent_IDX;
                myCommand.Parameters.Add(paramXParent_IDX);
                SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar,64);
                if (bp.XParent_TBL == null)  paramXParent_TBL.Value = System.DBNull.Value;
                else 
                    paramXParent_TBL.Value = bp.XParent_TBL;
                myCommand.Parameters.Add(paramXParent_TBL);
                SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar,64);
                if (bp.XParent_OBJ == null)  paramXParent_OBJ.Value = System.DBNull.Value;
                else 
                    paramXParent_OBJ.Value = bp.XParent_OBJ;
                myCommand.Parameters.Add(paramXParent_OBJ);
                SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime,8);
                if (bp.XCreateTime == null)  paramXCreateTime.Value = System.DBNull.Value;
                else paramXCreateTime.Value = bp.XCreateTime;
                myCommand.Parameters.Add(paramXCreateTime);
                SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime,8);
                if (bp.XTime == null)  paramXTime.Value = System.DBNull.Value;
                else paramXTime.Value = bp.XTime;
                myCommand.Parameters.Add(paramXTime);
                SqlParameter paramXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar,64);
                if (bp.XOwner == null)  paramXOwner.Value = System.DBNull.Value;
                else paramXOwner.Value = bp.XOwner;
                myCommand.Parameters.Add(paramXOwner);
                SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int,4);
                paramXReadPrvg.Value = bp.XReadPrvg;
                myCommand.Parameters.Add(paramXReadPrvg);
                SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int,4);
                paramXWritePrvg.Value = bp.XWritePrvg;
                myCommand.Parameters.Add(paramXWritePrvg);
                SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int,4);
                paramXCurrent.Value = bp.XCurrent;
                myCommand.Parameters.Add(paramXCurrent);
                SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int,4);
                paramXStatus.Value = bp.XStatus;
                myCommand.Parameters.Add(paramXStatus);
                // The parameter sizes here (32, 128, 512, 1024, NText) are the same as those used
                // in EditDB.
                SqlParameter paramChapter = new SqlParameter("@Chapter", SqlDbType.NVarChar,32);
                if (bp.Chapter == null)  paramChapter.Value = System.DBNull.Value;
                else paramChapter.Value = bp.Chapter;
                myCommand.Parameters.Add(paramChapter);
                SqlParameter paramChName = new SqlParameter("@Name", SqlDbType.NVarChar,128);
                if (bp.ChName == null)  paramChName.Value = System.DBNull.Value;
                else paramChName.Value = bp.ChName;
                myCommand.Parameters.Add(paramChName);
                SqlParameter paramChSong = new SqlParameter("@ChSong", SqlDbType.NVarChar,512);
                if (bp.ChSong == null)  paramChSong.Value = System.DBNull.Value;
                else paramChSong.Value = bp.ChSong;
                myCommand.Parameters.Add(paramChSong);
                SqlParameter paramChExplain_Value = new SqlParameter("@ChExplain_Value", SqlDbType.NText);
                if (bp.ChExplain_Value == null)  paramChExplain_Value.Value = System.DBNull.Value;
                else paramChExplain_Value.Value = bp.ChExplain_Value;
                myCommand.Parameters.Add(paramChExplain_Value);
                SqlParameter paramChPictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar,1024);
                if (bp.ChPictureFile == null)  paramChPictureFile.Value = System.DBNull.Value;
                else paramChPictureFile.Value = bp.ChPictureFile;
                myCommand.Parameters.Add(paramChPictureFile);
                SqlParameter paramChVideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar,1024);
                if (bp.ChVideoFile == null)  paramChVideoFile.Value = System.DBNull.Value;
                else paramChVideoFile.Value = bp.ChVideoFile;
                myCommand.Parameters.Add(paramChVideoFile);

                // The connection is open only for the single execute call, and each node gets its
                // own connection.
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();

                // The new key is stored on the node at once, so the children below can point at
                // it.
                value		= (int)retP.Value;
				bp.IDX = value;
                if (fChild)
                {
                    if (bp.aSongDrug != null)
                    {
                        // Each child list is pointed at this chapter's new IDX before it is saved.
                        // That is why the chapter must be inserted before its children.
                        bp.aSongDrug.XParent_IDX = value;
                        bp.aSongDrug.EditDB(connStr, fChild, fCheckName);
                    }
                    if (bp.aSongSummary != null)
                    {
                        bp.aSongSummary.XParent_IDX = value;
                        bp.aSongSummary.EditDB(connStr, fChild, fCheckName);
                    }
                }

                // Keeps the first positive IDX. If the first node returns 0 and the second returns
                // 11, the method returns 11.
                if (rValue <= 0) rValue = value;
            }
            return rValue;
        }
        /// <summary>
        /// Asks SongChapterCopy to copy the row iIDX with the given XCurrent and XStatus, and
        /// returns the procedure's return value. None of this instance's fields are read or
        /// changed. When iIDX is 0 or less it returns 0 without contacting the database.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("SongChapterCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter retP = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            retP.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(retP);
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
            int value = (int)retP.Value;

            myConnection.Close();
            return value;
        }
        /// <summary>
        /// Looks for a current row with the same ChName and XSource_IDX as ap. The parent is also
        /// matched, but only when ap.XParent_IDX is above 0. The search uses a throwaway node, so
        /// this instance is not changed. It returns the IDX of the first matching row, or -1 if
        /// there is none.
        /// </summary>
        public int CheckNameDB(string connStr, DGSongChapter ap)
        {
            DGSongChapter bp = new DGSongChapter();
			// FindByName loads with maxLevel -1, so the full child tree of any matching row is
			// read from the database as well.
			bp.FindByName(connStr, ap.ChName, ap.XSource_IDX, ap.XParent_IDX);
			if (bp.IDX > 0) return bp.IDX;
            return -1;
        }
        /// <summary>
        /// Saves each node from this one to the tail. A node is updated through SongChapterEdit
        /// when its IDX is positive, and inserted through SongChapterAdd otherwise. The procedure's
        /// return value becomes the node's IDX, and the method returns the first positive one.
        /// Example: with fCheckName set and a current row named "Intro" with IDX 42 under the same
        /// source and parent, the node's IDX becomes 42 and Edit runs. With no match, IDX becomes
        /// -1 and Add runs.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            DGSongChapter bp = this;
            int value = 0;
            int rValue = 0;
            string sp = "";

            int sourceParentIdx = this.XParent_IDX;   // parent_idx always refers to parent source idx, never to parent entity idx. 
            for (; bp != null; bp = bp.next)
            {
                // Every node is tied to the head's parent, the same way as in AddDB.
                bp.XParent_IDX = sourceParentIdx;

                // With fCheckName set, any IDX already on the node is replaced by the name match,
                // and a result of -1 turns the call into an Add.
                if (fCheckName)
                    bp.IDX = CheckNameDB(connStr, bp);

                SqlConnection myConnection1 = new SqlConnection(connStr);
                SqlConnection myConnection2 = new SqlConnection(connStr);

                // sp ends up holding the last node's procedure name, which is what the closing log
                // line prints.
                sp			= "SongChapterAdd";
                if (bp.IDX > 0) sp = "SongChapterEdit";
                SqlCommand myCommand = new SqlCommand(sp, myConnection2);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter retP = new SqlParameter("RETURN_VALUE", SqlDbType.Int,4);
                retP.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(retP);
                if (String.IsNullOrEmpty(bp.XParent_TBL)) bp.XParent_TBL = "";
                if (String.IsNullOrEmpty(bp.XParent_OBJ)) bp.XParent_OBJ = "";
                SqlParameter paramXSource_IDX	= new SqlParameter("@XSource_IDX", SqlDbType.Int,4);
                paramXSource_IDX.Value			= bp.XSource_IDX;
                myCommand.Parameters.Add(paramXSource_IDX);
                SqlParameter paramXParent_IDX	= new SqlParameter("@XParent_IDX", SqlDbType.Int,4);
                paramXParent_IDX.Value			= bp.XParent_IDX;
                myCommand.Parameters.Add(paramXParent_IDX);
                SqlParameter paramXParent_TBL	= new SqlParameter("@XParent_TBL", SqlDbType.NVarChar,64);
                if (bp.XParent_TBL == null) paramXParent_TBL.Value = System.DBNull.Value;
                else 
                    paramXParent_TBL.Value = bp.XParent_TBL;
                myCommand.Parameters.Add(paramXParent_TBL);
                SqlParameter paramXParent_OBJ	= new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar,64);
                if (bp.XParent_OBJ == null) paramXParent_OBJ.Value = System.DBNull.Value;
                else 
                    paramXParent_OBJ.Value = bp.XParent_OBJ;
                myCommand.Parameters.Add(paramXParent_OBJ);
                SqlParameter paramXCreateTime	= new SqlParameter("@XCreateTime", SqlDbType.DateTime,8);
                if (bp.XCreateTime == null)  paramXCreateTime.Value = System.DBNull.Value;
                else paramXCreateTime.Value = bp.XCreateTime;
                myCommand.Parameters.Add(paramXCreateTime);
                SqlParameter paramXTime			= new SqlParameter("@XTime", SqlDbType.DateTime,8);
                if (bp.XTime == null)  paramXTime.Value = System.DBNull.Value;
                else paramXTime.Value = bp.XTime;
                myCommand.Parameters.Add(paramXTime);
                SqlParameter paramXOwner		= new SqlParameter("@XOwner", SqlDbType.NVarChar,64);
                if (bp.XOwner == null)  paramXOwner.Value = System.DBNull.Value;
                else paramXOwner.Value = bp.XOwner;
                myCommand.Parameters.Add(paramXOwner);
                SqlParameter paramXReadPrvg		= new SqlParameter("@XReadPrvg", SqlDbType.Int,4);
                paramXReadPrvg.Value			= bp.XReadPrvg;
                myCommand.Parameters.Add(paramXReadPrvg);
                SqlParameter paramXWritePrvg	= new SqlParameter("@XWritePrvg", SqlDbType.Int,4);
                paramXWritePrvg.Value			= bp.XWritePrvg;
                myCommand.Parameters.Add(paramXWritePrvg);
                SqlParameter paramXCurrent		= new SqlParameter("@XCurrent", SqlDbType.Int,4);
                paramXCurrent.Value				= bp.XCurrent;
                myCommand.Parameters.Add(paramXCurrent);
                SqlParameter paramXStatus		= new SqlParameter("@XStatus", SqlDbType.Int,4);
                paramXStatus.Value				= bp.XStatus;
                myCommand.Parameters.Add(paramXStatus);
                SqlParameter paramChapter		= new SqlParameter("@Chapter", SqlDbType.NVarChar,32);
                if (bp.Chapter == null)  paramChapter.Value = System.DBNull.Value;
                else paramChapter.Value = bp.Chapter;
                myCommand.Parameters.Add(paramChapter);
                SqlParameter paramChName		= new SqlParameter("@Name", SqlDbType.NVarChar,128);
                if (bp.ChName == null)  paramChName.Value = System.DBNull.Value;
                else paramChName.Value = bp.ChName;
                myCommand.Parameters.Add(paramChName);
                SqlParameter paramChSong		= new SqlParameter("@ChSong", SqlDbType.NVarChar,512);
                if (bp.ChSong == null)  paramChSong.Value = System.DBNull.Value;
                else paramChSong.Value = bp.ChSong;
                myCommand.Parameters.Add(paramChSong);
                SqlParameter paramChExplain_Value = new SqlParameter("@ChExplain_Value", SqlDbType.NText);
                if (bp.ChExplain_Value == null)  paramChExplain_Value.Value = System.DBNull.Value;
                else paramChExplain_Value.Value = bp.ChExplain_Value;
                myCommand.Parameters.Add(paramChExplain_Value);
                SqlParameter paramChPictureFile	= new SqlParameter("@PictureFile", SqlDbType.NVarChar,1024);
                if (bp.ChPictureFile == null)  paramChPictureFile.Value = System.DBNull.Value;
                else paramChPictureFile.Value = bp.ChPictureFile;
                myCommand.Parameters.Add(paramChPictureFile);
                SqlParameter paramChVideoFile	= new SqlParameter("@VideoFile", SqlDbType.NVarChar,1024);
                if (bp.ChVideoFile == null)  paramChVideoFile.Value = System.DBNull.Value;
                else paramChVideoFile.Value = bp.ChVideoFile;
                myCommand.Parameters.Add(paramChVideoFile);

                // Only Edit receives @IDX. Add identifies nothing and returns the new key instead.
                if (bp.IDX > 0)
                {
                    SqlParameter paramIDX			= new SqlParameter("@IDX", SqlDbType.Int,4);
                    paramIDX.Value					= bp.IDX;
                    myCommand.Parameters.Add(paramIDX);
                }

                myConnection2.Open();
                myCommand.ExecuteNonQuery();
                myConnection2.Close();

                // value is used for the children straight away. bp.IDX is updated only after they
                // are saved.
                value = (int)retP.Value;
                if (fChild)
                {
                    if (bp.aSongDrug != null)
                    {
                        bp.aSongDrug.XParent_IDX = value;
                        // Children go through EditDB with the same flags, so with fCheckName set
                        // they can be matched by name under this chapter's IDX.
                        bp.aSongDrug.EditDB(connStr, fChild, fCheckName);
                    }
                    if (bp.aSongSummary != null)
                    {
                        bp.aSongSummary.XParent_IDX = value;
                        bp.aSongSummary.EditDB(connStr, fChild, fCheckName);
                    }
                }

                // Returns the first positive key, just as AddDB does.
                if (rValue <= 0) rValue = value;
                bp.IDX = value;

            }
            // Writes the last procedure used, the head's name and the returned IDX to the console.
            Console.WriteLine("DGSongChapter {0} {1}  => {2}", sp, this.ChName, rValue);
            return rValue;
        }
        /// <summary>
        /// Walks the list. When fChild is set it deletes a node's child lists before deleting the
        /// node itself through SongChapterDelete. It returns 1 once the whole list has been
        /// processed.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (DGSongChapter xp = this; xp != null; xp = xp.next)
            {
                if (fChild)
                {
                    if (xp.aSongDrug != null)
                    {
                        xp.aSongDrug.DeleteDB(connStr, fChild);
                    }
                    if (xp.aSongSummary != null)
                    {
                        xp.aSongSummary.DeleteDB(connStr, fChild);
                    }
                }
                // A node with IDX 0 or less ends the whole walk with 0. Its children have already
                // been handled, and later nodes are left alone. Example: for IDX values 7, 0 and
                // 9, row 7 is deleted, the second node's children are deleted, the method returns
                // 0, and row 9 remains.
                if (xp.IDX <= 0) return 0;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("SongChapterDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter retP = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                retP.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(retP);
                SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                paramIDX.Value = xp.IDX;
                myCommand.Parameters.Add(paramIDX);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            return 1;
        }
        /// <summary>
        /// Builds a short label from the current row with id iID. The label starts with the id,
        /// followed by " : " and each non-null Chapter, Name and ChExplain_Value. Example: id 12
        /// with Chapter "3", Name "Dawn" and no explanation gives "12 : 3 : Dawn". If no current
        /// row matches, the label is just "12". This instance is not changed.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string sp = iID.ToString() + "";
            string command = "SELECT Chapter,Name,ChExplain_Value FROM SongChapter WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(command, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) sp += " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1)) sp += " : " + myReader.GetString(1);
                if (!myReader.IsDBNull(2)) sp += " : " + myReader.GetString(2);
            }
            myReader.Close();
            myConnection.Close();
            return sp;
        }
        /// <summary>
        /// Loads the row with this IDX, whether current or not, into this node, along with its
        /// children. It returns 1 whether or not a row was found, and a missing row leaves the node
        /// unchanged.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM SongChapter WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads row iID followed by every other row that shares its XParent_IDX, with no XCurrent
        /// filter. The result is a list of the chapter and its siblings. The query has no ORDER BY,
        /// so the order of the sibling rows is not fixed.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM SongChapter"
                            + " WHERE IDX=" + iID.ToString()
                            + " UNION ALL SELECT * FROM SongChapter"
                            + " WHERE XPARENT_IDX IN " + " (SELECT XPARENT_IDX FROM SongChapter WHERE IDX=" + iID.ToString() + ")"
                            + " AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the current chapters under parent iPar as a list starting at this node. Parent
        /// objects reach their chapter lists the same way this class reaches its children.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from SongChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The loader used by the full reads. The first row overwrites this node and each later row
        /// creates a new node that is linked after the previous one. Columns are read by position,
        /// 0 to 17, so the query must return the SongChapter columns in table order, as SELECT *
        /// does. With no rows, the node keeps its values.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGSongChapter xp;
            DGSongChapter fp = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                // Loaded rows are linked to each other only. When one row or none is read,
                // this.next keeps whatever it held before.
                if (i == 0)
                    xp = this;
                else
                    xp = new DGSongChapter();
                i++;

                if (fp != null) fp.next = xp;

                // A field is assigned only when its column is not NULL, so a NULL column leaves
                // the earlier value, or the constructor default on a new node.
                if (!myReader.IsDBNull(0)) xp.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) xp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) xp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) xp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) xp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) xp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) xp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) xp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) xp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) xp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) xp.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) xp.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) xp.Chapter = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) xp.ChName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) xp.ChSong = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) xp.ChExplain_Value = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) xp.ChPictureFile = myReader.GetString(16);
                if (!myReader.IsDBNull(17)) xp.ChVideoFile = myReader.GetString(17);
                // A negative maxLevel loads children at every depth. Otherwise children are loaded
                // while cLevel + 1 < maxLevel. Example: with maxLevel 2, level 0 loads its
                // children at level 1, and level 1 stops because 2 < 2 is false. With maxLevel 1,
                // no children are loaded.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {	// extend tree structure to all descendent levels until end of the structure or until level defined by maxLevel
                    xp.aSongDrug = new DGSongDrug();
                    xp.aSongDrug.GetDBbyPar(connStr, xp.IDX, cLevel + 1, maxLevel);
                    xp.aSongSummary = new DGSongSummary();
                    xp.aSongSummary.GetDBbyPar(connStr, xp.IDX, cLevel + 1, maxLevel);
                }
                fp = xp;

            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// The 13 columns read by the head loaders, in the order they read them. Name is at
        /// position 12.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "SongChapter.IDX,SongChapter.XSource_IDX,SongChapter.XParent_IDX,SongChapter.XParent_TBL,SongChapter.XParent_OBJ,SongChapter.XCreateTime,SongChapter.XTime,SongChapter.XOwner,SongChapter.XReadPrvg,SongChapter.XWritePrvg,SongChapter.XCurrent,SongChapter.XStatus,SongChapter.Name";

        }
        /// <summary>
        /// Head-only load of row iID. Only the audit columns and Name are filled, and the children
        /// are loaded the same way down to maxLevel.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT SongChapter.IDX,SongChapter.XSource_IDX,SongChapter.XParent_IDX,"
            + "SongChapter.XParent_TBL,SongChapter.XParent_OBJ,SongChapter.XCreateTime,SongChapter.XTime,"
            + "SongChapter.XOwner,SongChapter.XReadPrvg,SongChapter.XWritePrvg,SongChapter.XCurrent,SongChapter.XStatus,"
            + "SongChapter.Name"
            + " FROM SongChapter WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Head-only load of the current chapters under parent iPar.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT SongChapter.IDX,SongChapter.XSource_IDX,SongChapter.XParent_IDX,"
            + "SongChapter.XParent_TBL,SongChapter.XParent_OBJ,SongChapter.XCreateTime,SongChapter.XTime,"
            + "SongChapter.XOwner,SongChapter.XReadPrvg,SongChapter.XWritePrvg,SongChapter.XCurrent,SongChapter.XStatus,"
            + "SongChapter.Name"
            + " from SongChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is placed straight after "from SongChapter " and followed by " AND ...", so it
        /// must begin with its own WHERE clause. Example: "WHERE XSource_IDX=3" gives "... from
        /// SongChapter WHERE XSource_IDX=3 AND SongChapter.XCurrent = 1". An empty filter selects
        /// all current rows.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT SongChapter.IDX,SongChapter.XSource_IDX,SongChapter.XParent_IDX,"
            + "SongChapter.XParent_TBL,SongChapter.XParent_OBJ,SongChapter.XCreateTime,SongChapter.XTime,"
            + "SongChapter.XOwner,SongChapter.XReadPrvg,SongChapter.XWritePrvg,SongChapter.XCurrent,SongChapter.XStatus,"
            + "SongChapter.Name"
            + " from SongChapter ";
            if (sFilter != null && sFilter != "")
                myQuery += sFilter + " AND SongChapter.XCurrent = 1";
            else
                myQuery += " WHERE SongChapter.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The base query already contains "WHERE XCurrent = 1", so sFilter must continue it, for
        /// example with "AND XSource_IDX=3". IsDistinct adds DISTINCT, and an nMax above 0 adds TOP
        /// nMax. Example: IsDistinct true, nMax 50 gives "SELECT  DISTINCT TOP 50
        /// SongChapter.IDX,...".
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter
                                    , bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if (IsDistinct)
                myQuery += " DISTINCT";
            if (nMax > 0)
                myQuery += " TOP " + nMax.ToString();
            myQuery += " SongChapter.IDX,SongChapter.XSource_IDX,SongChapter.XParent_IDX,"
            + "SongChapter.XParent_TBL,SongChapter.XParent_OBJ,SongChapter.XCreateTime,SongChapter.XTime,"
                 + "SongChapter.XOwner,SongChapter.XReadPrvg,SongChapter.XWritePrvg,SongChapter.XCurrent,SongChapter.XStatus,"
            + "SongChapter.Name"
            + " from SongChapter WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "")
                myQuery += sFilter + " AND SongChapter.XCurrent = 1";
            else
                myQuery += " AND SongChapter.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Replaces every $HEADFIELDS token in sQuery with the 13 head columns, then runs the head
        /// loader. Example: "SELECT $HEADFIELDS FROM SongChapter WHERE XSource_IDX=3". A null
        /// sQuery throws on Replace.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery;
            myQuery = sQuery.Replace("$HEADFIELDS", "SongChapter.IDX,SongChapter.XSource_IDX,SongChapter.XParent_IDX,"
            + "SongChapter.XParent_TBL,SongChapter.XParent_OBJ,SongChapter.XCreateTime,SongChapter.XTime,"
                 + "SongChapter.XOwner,SongChapter.XReadPrvg,SongChapter.XWritePrvg,SongChapter.XCurrent,SongChapter.XStatus,"
            + "SongChapter.Name");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Works like GetDBbySql but reads the 13 head columns and fills ChName from position 12.
        /// Chapter, ChSong, ChExplain_Value and the file fields stay as they were on this node and
        /// stay null on new nodes. Children are loaded through their head-only variants.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGSongChapter xp;
            DGSongChapter fp = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0)
                    xp = this;
                else
                    xp = new DGSongChapter();
                i++;

                if (fp != null) fp.next = xp;

                if (!myReader.IsDBNull(0)) xp.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) xp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) xp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) xp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) xp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) xp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) xp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) xp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) xp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) xp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) xp.XCurrent = myReader.GetInt32(10);
                // The stored status plus HeaderOnly marks the node as partly loaded. If the column
                // is NULL, XStatus keeps its earlier value and the mark is not added.
                if (!myReader.IsDBNull(11)) xp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) xp.ChName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {	// extend tree structure to all descendent levels until end of the structure or until level defined by maxLevel
                    xp.aSongDrug = new DGSongDrug();
                    xp.aSongDrug.GetDBHeadbyPar(connStr, xp.IDX, cLevel + 1, maxLevel);
                    xp.aSongSummary = new DGSongSummary();
                    xp.aSongSummary.GetDBHeadbyPar(connStr, xp.IDX, cLevel + 1, maxLevel);
                }
                fp = xp;

            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Same as the head loader above, except that every node, starting with this one, is also
        /// appended to aList. The result is both linked through next and held in the list.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGSongChapter xp;
            DGSongChapter fp = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0)
                    xp = this;
                else
                    xp = new DGSongChapter();
                i++;

                if (fp != null) fp.next = xp;

                if (!myReader.IsDBNull(0)) xp.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) xp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) xp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) xp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) xp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) xp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) xp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) xp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) xp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) xp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) xp.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) xp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) xp.ChName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {	// extend tree structure to all descendent levels until end of the structure or until level defined by maxLevel
                    xp.aSongDrug = new DGSongDrug();
                    xp.aSongDrug.GetDBHeadbyPar(connStr, xp.IDX, cLevel + 1, maxLevel);
                    xp.aSongSummary = new DGSongSummary();
                    xp.aSongSummary.GetDBHeadbyPar(connStr, xp.IDX, cLevel + 1, maxLevel);
                }
                // A node is added to the list only after its children are loaded, so the list
                // order matches the row order.
                aList.Add(xp);
                fp = xp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Full-column version of the list-filling loader. It reads positions 0 to 17 and also
        /// appends each node, starting with this one, to aList.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGSongChapter xp;
            DGSongChapter fp = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0)
                    xp = this;
                else
                    xp = new DGSongChapter();
                i++;

                if (fp != null) fp.next = xp;

                if (!myReader.IsDBNull(0)) xp.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) xp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) xp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) xp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) xp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) xp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) xp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) xp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) xp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) xp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) xp.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) xp.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) xp.Chapter = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) xp.ChName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) xp.ChSong = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) xp.ChExplain_Value = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) xp.ChPictureFile = myReader.GetString(16);
                if (!myReader.IsDBNull(17)) xp.ChVideoFile = myReader.GetString(17);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {	// extend tree structure to all descendent levels until end of the structure or until level defined by maxLevel
                    xp.aSongDrug = new DGSongDrug();
                    xp.aSongDrug.GetDBbyPar(connStr, xp.IDX, cLevel + 1, maxLevel);
                    xp.aSongSummary = new DGSongSummary();
                    xp.aSongSummary.GetDBbyPar(connStr, xp.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(xp);
                fp = xp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Appends the IDX of every current row with the given source and an exactly equal Name to
        /// aList, as boxed integers. The parent is not checked. The name is passed as a parameter,
        /// and a null sValue is searched as an empty string. This instance is not changed.
        /// </summary>
        public void FindByName(string connStr, string sValue, int iSource, ArrayList aList)
        {
            string command = "SELECT IDX from SongChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND Name = @Name";
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(command, myConnection);
            myCommand.Parameters.AddWithValue("@Name", sValue ?? "");
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
            }
            myReader.Close();
            myConnection.Close();
        }
        /// <summary>
        /// Loads the matching current rows into this node, with their full child trees. An iParent
        /// of 0 or less leaves out the parent condition. Apostrophes are doubled and the N prefix
        /// keeps the literal Unicode. Example: "Rock'n" becomes Name = N'Rock''n'. With no match
        /// the node keeps its values, so a fresh node's IDX stays 0, which CheckNameDB relies on.
        /// </summary>
        public void FindByName(string connStr, string sValue, int iSource, int iParent)
        {
            string command = "SELECT * from SongChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()
                             + (iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "")
                             + " AND Name = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, command, 0, -1);
        }
        /// <summary>
        /// Returns the tail of the list by following next until it is null. Called on a single
        /// node, it returns that node.
        /// </summary>
        public DGSongChapter GetLast()
        {
            DGSongChapter bp;
            for (bp = this; bp != null; bp = bp.next)
            {
                if (bp.next == null)
                    return bp;
            }
            return null;
        }
        /// <summary>
        /// Deep-copies the list starting at bp into this node and new nodes linked after it, and
        /// copies each child list into new objects. IDX is not copied. The first node keeps this
        /// node's IDX and new nodes get 0, so EditDB would add them unless a name match is found.
        /// It returns 0 for a null bp and 1 otherwise.
        /// </summary>
        public int XCopy(DGSongChapter bp)
        {
            if (bp == null) return 0;
            int i = 0;
            DGSongChapter fp = null;
            DGSongChapter xp = this;
            DGSongChapter xp0 = xp;
            for (; bp != null; bp = bp.next)
            {
                // The first source node is written into this object. Each later one gets a new
                // node linked from the previous copy. If bp has a single node, this.next is left
                // as it was.
                if (i != 0)
                {
                    xp = new DGSongChapter();
                    fp.next = xp;
                }
                i++;

                xp.XSource_IDX = bp.XSource_IDX;
                xp.XParent_IDX = bp.XParent_IDX;
                xp.XParent_TBL = bp.XParent_TBL;
                xp.XParent_OBJ = bp.XParent_OBJ;
                xp.XCreateTime = bp.XCreateTime;
                xp.XTime = bp.XTime;
                xp.XOwner = bp.XOwner;
                xp.XReadPrvg = bp.XReadPrvg;
                xp.XWritePrvg = bp.XWritePrvg;
                xp.XCurrent = bp.XCurrent;
                xp.XStatus = bp.XStatus;
                xp.Chapter = bp.Chapter;
                xp.ChName = bp.ChName;
                xp.ChSong = bp.ChSong;
                xp.ChExplain_Value = bp.ChExplain_Value;
                xp.ChPictureFile = bp.ChPictureFile;
                xp.ChVideoFile = bp.ChVideoFile;
                // Children are only set when the source has them, so a child list already on the
                // target stays when the source's is null.
                if (bp.aSongDrug != null)
                {
                    xp.aSongDrug = new DGSongDrug();
                    xp.aSongDrug.XCopy(bp.aSongDrug);
                }
                if (bp.aSongSummary != null)
                {
                    xp.aSongSummary = new DGSongSummary();
                    xp.aSongSummary.XCopy(bp.aSongSummary);
                }
                fp = xp;

            }
            return 1;
        }
        /// <summary>
        /// Plain-text dump with nind spaces of indent. A node with IDX 0 or less returns an empty
        /// string, and because following nodes are added inside the call, the output also stops
        /// there. Example: nind 2 and IDX 5 starts with "  *IDX: 5". An iopt above 0 adds the audit
        /// lines, and children are indented by two more spaces.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string sPart = "";

            if (this.IDX <= 0) return sPart;
            string xIn = "";
            for (int i = 0; i < nind; i++)
                xIn += " ";
            sPart += xIn + "*IDX: " + this.IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                sPart += xIn + "XSource_IDX: " + this.XSource_IDX.ToString() + "\r\n";
                sPart += xIn + "XParent_IDX: " + this.XParent_IDX.ToString() + "\r\n";
                sPart += xIn + "XParent_TBL: " + this.XParent_TBL + "\r\n";
                sPart += xIn + "XParent_OBJ: " + this.XParent_OBJ + "\r\n";
                if (this.XCreateTime != null) sPart += xIn + "XCreateTime: " + this.XCreateTime + "\r\n";
                if (this.XTime != null) sPart += xIn + "XTime: " + this.XTime + "\r\n";
                if (this.XOwner != null) sPart += xIn + "XOwner: " + this.XOwner + "\r\n";
                sPart += xIn + "XReadPrvg: " + this.XReadPrvg.ToString() + "\r\n";
                sPart += xIn + "XWritePrvg: " + this.XWritePrvg.ToString() + "\r\n";
                sPart += xIn + "XCurrent: " + this.XCurrent.ToString() + "\r\n";
                sPart += xIn + "XStatus: " + this.XStatus.ToString() + "\r\n";
            }
            sPart += xIn + "Chapter: " + this.Chapter + "\r\n";
            sPart += xIn + "Name: " + this.ChName + "\r\n";
            sPart += xIn + "ChSong: " + this.ChSong + "\r\n";
            sPart += xIn + "ChExplain_Value: " + this.ChExplain_Value + "\r\n";
            sPart += xIn + "PictureFile: " + this.ChPictureFile + "\r\n";
            sPart += xIn + "VideoFile: " + this.ChVideoFile + "\r\n";

            if (this.aSongDrug != null)
            {
                sPart += xIn + "SongDrug:\r\n";
                sPart += this.aSongDrug.ToString(nind + 2, iopt);
            }
            if (this.aSongSummary != null)
            {
                sPart += xIn + "SongSummary:\r\n";
                sPart += this.aSongSummary.ToString(nind + 2, iopt);
            }
            // Each line already ends in CRLF, so this extra CRLF puts a blank line between nodes.
            // Following nodes keep the same indent.
            if (this.next != null) sPart += "\r\n" + this.next.ToString(nind, iopt);
            return sPart;
        }
        /// <summary>
        /// Renders the list as paragraphs with class MsoNormal, with one &amp;nbsp; per level of
        /// indent. The node's IDX becomes a link to "DGSongChapter:" followed by the IDX. Field
        /// values go through WebUtility.HtmlEncode, and a null field shows as empty. Nodes with IDX
        /// 0 or less print nothing and end the chain.
        /// </summary>
        public string ToHTML(int nind)
        {
            string sPart = "";

            if (this.IDX <= 0) return sPart;
            string xIn = "";
            for (int i = 0; i < nind; i++)
                xIn += "&nbsp;";
            sPart += "<P class=\"MsoNormal\"><span>" + xIn + "<b>*SongChapter: </b></span>";
            sPart += "<a href=\"DGSongChapter:" + this.IDX.ToString() + "\">" + this.IDX.ToString() + "</a></P>";
            sPart += "<P class=\"MsoNormal\"><span>" + xIn + "&nbsp;&nbsp;<b>Chapter: </b>" + System.Net.WebUtility.HtmlEncode(this.Chapter) + "</span></P>";
            sPart += "<P class=\"MsoNormal\"><span>" + xIn + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(this.ChName) + "</span></P>";
            sPart += "<P class=\"MsoNormal\"><span>" + xIn + "&nbsp;&nbsp;<b>ChSong: </b>" + System.Net.WebUtility.HtmlEncode(this.ChSong) + "</span></P>";
            sPart += "<P class=\"MsoNormal\"><span>" + xIn + "&nbsp;&nbsp;<b>ChExplain_Value: </b>" + System.Net.WebUtility.HtmlEncode(this.ChExplain_Value) + "</span></P>";
            sPart += "<P class=\"MsoNormal\"><span>" + xIn + "&nbsp;&nbsp;<b>PictureFile: </b>" + System.Net.WebUtility.HtmlEncode(this.ChPictureFile) + "</span></P>";
            sPart += "<P class=\"MsoNormal\"><span>" + xIn + "&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(this.ChVideoFile) + "</span></P>";

            // Children are indented two &nbsp; deeper. Following chapters are appended at the same
            // depth without a separator.
            if (this.aSongDrug != null)
            {
                sPart += this.aSongDrug.ToHTML(nind + 2);
            }
            if (this.aSongSummary != null)
            {
                sPart += this.aSongSummary.ToHTML(nind + 2);
            }
            if (this.next != null) sPart += this.next.ToHTML(nind);
            return sPart;
        }
        /// <summary>
        /// Text form with a tag marker that carries the IDX twice. Example: nind 0 and IDX 5 gives
        /// "*SongChapter:&lt;&lt;5@DGSongChapter:5&gt;&gt;", then field lines indented by two
        /// spaces. Values are written unescaped. A node with IDX 0 or less ends the output.
        /// </summary>
        public string ToTagString(int nind)
        {
            string sPart = "";

            if (this.IDX <= 0) return sPart;
            string xIn = "";
            for (int i = 0; i < nind; i++)
                xIn += " ";
            sPart += xIn + "*SongChapter:";
            sPart += "<<" + IDX.ToString() + "@DGSongChapter:" + IDX.ToString();
            sPart += ">>\r\n";
            sPart += xIn + "  Chapter: " + this.Chapter + "\r\n";
            sPart += xIn + "  Name: " + this.ChName + "\r\n";
            sPart += xIn + "  ChSong: " + this.ChSong + "\r\n";
            sPart += xIn + "  ChExplain_Value: " + this.ChExplain_Value + "\r\n";
            sPart += xIn + "  PictureFile: " + this.ChPictureFile + "\r\n";
            sPart += xIn + "  VideoFile: " + this.ChVideoFile + "\r\n";

            // Child lists are rendered two spaces deeper, before the next chapter, so each
            // chapter's subtree appears directly under it.
            if (this.aSongDrug != null)
            {
                sPart += this.aSongDrug.ToTagString(nind + 2);
            }
            if (this.aSongSummary != null)
            {
                sPart += this.aSongSummary.ToTagString(nind + 2);
            }
            if (this.next != null) sPart += this.next.ToTagString(nind);
            return sPart;
        }
    }
}
