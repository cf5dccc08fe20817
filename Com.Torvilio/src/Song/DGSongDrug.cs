/*
 * Maps rows of the SongDrug table to DGSongDrug objects linked through next, so one object can
 * stand for a whole result set. Readers fill the object they are called on with the first row and
 * append a new node for each further row. Writers walk the chain from the calling node, run one
 * stored procedure per node and store its return value in IDX. Header readers fill thirteen
 * columns and add HeaderOnly to XStatus; full readers fill twenty-three, all by column position.
 * ToString, ToHTML, ToTagString, ResetLink and, when iOne is 0, ToXML also follow next from the
 * calling node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;




namespace Com.Torvilio.Song
{
    /// <summary>
    /// One SongDrug row, which is also the head of a singly linked list built through next. Any
    /// method that walks the list starts at the node it is called on, so calling it on a middle
    /// node ignores the nodes before it. aParent is filled only by GetParentData and is never
    /// written by any save method.
    /// </summary>
    [Serializable]
    public class DGSongDrug
    {
        // Basic Info
        public int IDX;   // IDX   
        /// <summary>
        /// Used as the filter column by both FindByName overloads that take iSource, which look up
        /// rows sharing this value together with a name.
        /// </summary>
        public int XSource_IDX; // XMETA
        /// <summary>
        /// AddDB and EditDB copy the head node's value onto every node before saving, so a whole
        /// chain is always stored under one parent. GetParentData and GetParentStr do nothing when
        /// this is 0 or negative.
        /// </summary>
        public int XParent_IDX; // XMETA
        /// <summary>
        /// When null or empty at save time, the save methods write "SongChapter" into this field on
        /// the object itself, so the default stays on the node after AddDB or EditDB.
        /// </summary>
        public string XParent_TBL; // XMETA
        /// <summary>
        /// When null or empty at save time, it is defaulted to "DGSongChapter" on the object, in
        /// the same way as XParent_TBL.
        /// </summary>
        public string XParent_OBJ; // XMETA
        /// <summary>
        /// Nullable so that a missing value can be sent as DBNull on save and left out of the XML
        /// and text output.
        /// </summary>
        public DateTime? XCreateTime; // XMETA
        public DateTime? XTime; // XMETA
        public string XOwner; // XMETA
        public int XReadPrvg; // XMETA
        public int XWritePrvg; // XMETA
        public int XCurrent; // XMETA
        /// <summary>
        /// Header-only loads store the database value plus RecordStatusEnum.HeaderOnly here, so the
        /// number in memory can differ from the stored one.
        /// </summary>
        public int XStatus; // XMETA

        public string DgName; // XMETA
        /// <summary>
        /// Sent as NText. EditDB with fCheckName matches on this text together with DgName,
        /// comparing it after a cast to NVARCHAR(MAX) in FindByName.
        /// </summary>
        public string Song; // XMETA
        public string Explain; // XMETA
        /// <summary>
        /// UseAmount and UseMethod are sent as NVarChar(512), while Song, Explain and the four
        /// _Value fields are sent as NText.
        /// </summary>
        public string UseAmount; // XMETA
        public string UseMethod; // XMETA
        public string Warning_Value; // XMETA
        public string Pairing_Value; // XMETA
        public string AssDrug_Value; // XMETA
        public string DgNote_Value; // XMETA
		public string SoPictureFile; // XMETA
		public string SoVideoFile; // XMETA

		// Linked Info
		public DGSongDrug next;


        /// <summary>
        /// Walks this node and every later node. For each node, eight text fields (Song, Explain,
        /// UseAmount, UseMethod and the four _Value fields) are passed by ref first to
        /// Helper.RemoveLink and then to Helper.SetLink with aList. The field may therefore be
        /// replaced in place. DgName and the two file fields are left as they are.
        /// </summary>
        public void ResetLink (List<Com.Torvilio.XHelper.SubjectXX> aList)
        {
            for (DGSongDrug bp = this; bp != null; bp = bp.next)
            {
                // RemoveLink runs before SetLink on each field, so SetLink always receives the
                // value that RemoveLink leaves behind.
                Helper.RemoveLink(ref bp.Song);
                Helper.SetLink(ref bp.Song, aList);
                Helper.RemoveLink(ref bp.Explain);
                Helper.SetLink(ref bp.Explain, aList);
                Helper.RemoveLink(ref bp.UseAmount);
                Helper.SetLink(ref bp.UseAmount, aList);
                Helper.RemoveLink(ref bp.UseMethod);
                Helper.SetLink(ref bp.UseMethod, aList);
                Helper.RemoveLink(ref bp.Warning_Value);
                Helper.SetLink(ref bp.Warning_Value, aList);
                Helper.RemoveLink(ref bp.Pairing_Value);
                Helper.SetLink(ref bp.Pairing_Value, aList);
                Helper.RemoveLink(ref bp.AssDrug_Value);
                Helper.SetLink(ref bp.AssDrug_Value, aList);
                Helper.RemoveLink(ref bp.DgNote_Value);
                Helper.SetLink(ref bp.DgNote_Value, aList);
            }
        }

        // Not Saved - Subordinates
        public DGSongChapter aParent = null;

        /// <summary>
        /// Stamps new nodes with the current local time, the current user and privileges from
        /// MDGVar, the Current flag and Actived status. The readers build every extra node through
        /// this constructor, so a NULL column leaves these defaults in place rather than a zero or
        /// null.
        /// </summary>
        public DGSongDrug()
        {
            // DateTime.Now is read twice, so XCreateTime and XTime may differ by a few ticks.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;

            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Re-applies the constructor's stamping to an existing node only. Content fields, IDX,
        /// next and the rest of the chain are not touched, so a reused object keeps its old text
        /// but looks newly created.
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
        /// Loads the parent chapter into aParent, passing the level arguments through to
        /// DGSongChapter.GetDB. With no positive XParent_IDX, aParent keeps whatever it held, which
        /// is null for a fresh object.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new DGSongChapter();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }

        /// <summary>
        /// Returns "" when there is no positive parent id; otherwise it uses a throwaway
        /// DGSongChapter to build the parent's display text.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0)
                return "";
            DGSongChapter P = new DGSongChapter();
            return P.GetDisplayStr(connStr, XParent_IDX);
        }

        /// <summary>
        /// Builds an XML fragment by string concatenation. An optional sTag wraps the output, and
        /// each node becomes a DGSongDrug element holding one self-closing DGSongDrugtop element
        /// whose attributes are the fields. For example, IDX 5, DgName "A&amp;B", iHead 0, empty
        /// sTag and a null next give "&lt;DGSongDrug&gt; &lt;DGSongDrugtop IDX='5'
        /// SoName='A&amp;amp;B' /&gt;&lt;/DGSongDrug&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string sX = "";

            if (sTag != "" && sTag != null)
            {
                sX = sX + "<" + sTag + "> ";
            }

            sX = sX + "<DGSongDrug> ";
            sX = sX + "<DGSongDrugtop ";
            sX = sX + "IDX='" + IDX.ToString() + "' ";
            // A positive iHead adds the twelve metadata attributes. The two times are written with
            // DateTime.ToString, which follows the current culture's format.
            if (iHead > 0)
            {
                sX = sX + "XSource_IDX='" + XSource_IDX.ToString() + "' "; // XMETA
                sX = sX + "XParent_IDX='" + XParent_IDX.ToString() + "' "; // XMETA
                sX = sX + "XParent_TBL='" + XParent_TBL + "' "; // XMETA
                sX = sX + "XParent_OBJ='" + XParent_OBJ + "' "; // XMETA
                if (XCreateTime != null) sX = sX + "XCreateTime='" + XCreateTime.ToString() + "' "; // XMETA
                if (XTime != null) sX = sX + "XTime='" + XTime.ToString() + "' "; // XMETA
                if (XOwner != null) sX = sX + "XOwner='" + XOwner + "' "; // XMETA
                sX = sX + "XReadPrvg='" + XReadPrvg.ToString() + "' "; // XMETA
                sX = sX + "XWritePrvg='" + XWritePrvg.ToString() + "' "; // XMETA
                sX = sX + "XCurrent='" + XCurrent.ToString() + "' "; // XMETA
                sX = sX + "XStatus='" + XStatus.ToString() + "' "; // XMETA
            }

            // Content attributes are escaped with SecurityElement.Escape, which replaces &, <, >,
            // quotes and apostrophes. A null field produces no attribute at all, so a missing
            // attribute means null and an empty one means "".
            if (DgName != null) sX = sX + "SoName='" + System.Security.SecurityElement.Escape(DgName) + "' ";
            if (Song != null)sX = sX + "Song='" + System.Security.SecurityElement.Escape(Song) + "' ";
            if (Explain != null) sX = sX + "Explain='" + System.Security.SecurityElement.Escape(Explain) + "' ";
            if (UseAmount != null) sX = sX + "UseAmount='" + System.Security.SecurityElement.Escape(UseAmount) + "' ";
            if (UseMethod != null) sX = sX + "UseMethod='" + System.Security.SecurityElement.Escape(UseMethod) + "' ";
            if (Warning_Value != null) sX = sX + "Warning_Value='" + System.Security.SecurityElement.Escape(Warning_Value) + "' ";
            if (Pairing_Value != null) sX = sX + "Pairing_Value='" + System.Security.SecurityElement.Escape(Pairing_Value) + "' ";
            if (AssDrug_Value != null) sX = sX + "AssDrug_Value='" + System.Security.SecurityElement.Escape(AssDrug_Value) + "' ";
            if (DgNote_Value != null) sX = sX + "DgNote_Value='" + System.Security.SecurityElement.Escape(DgNote_Value) + "' ";
            if (SoPictureFile != null) sX = sX + "SoPictureFile='" + System.Security.SecurityElement.Escape(SoPictureFile) + "' ";
            if (SoVideoFile != null) sX = sX + "SoVideoFile='" + System.Security.SecurityElement.Escape(SoVideoFile) + "' ";
			 sX = sX + "/>";

           

            sX = sX + "</DGSongDrug> ";
            // Only iOne == 0 continues down the chain. The recursive call passes an empty tag, so
            // sTag wraps the whole chain once, with each later node appended after a space. Any
            // other iOne renders this node alone.
            if (iOne == 0)
                if (next != null) sX = sX + " " + next.ToXML(iOne, "", iHead);

            // The closing tag comes after the recursion, so it encloses every node rendered above.
            if (sTag != "" && sTag != null)
            {
                sX = sX + "</" + sTag + "> ";
            }

            return sX;
        }

        /// <summary>
        /// Inserts this node and every later node through the SongDrugAdd stored procedure and
        /// stores each return value in that node's IDX. The result is the first positive return
        /// value. If none is positive, it is the last node's value: returns 0, 12, 13 give 12, and
        /// returns -1, 0 give 0.
        /// </summary>
        public int AddDB(string connStr, bool fChild, Boolean fCheckName)
        {
            int mRetCode = 0;
            int firstCode = 0;

            for (DGSongDrug bp = this; bp != null; bp = bp.next)
            {
                // Set Parent
                bp.XParent_IDX = XParent_IDX;

                // Connection        
                SqlConnection myConnection = new SqlConnection(connStr);
                // Each node gets its own connection and command, so the nodes are inserted one by
                // one with no shared transaction. An exception part way leaves the earlier nodes
                // inserted, with their IDX already set.
                SqlCommand myCommand = new SqlCommand("SongDrugAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                // The procedure's RETURN_VALUE is read after execution and cast to int. It is
                // treated as the new row's id.
                SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                paramReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(paramReturnValue);

                // The defaults are written into the node before the parameters are built, so the
                // parameter lines below always see a non-empty value and the node keeps it
                // afterwards.
                if (bp.XParent_TBL == null || bp.XParent_TBL == "")
                    bp.XParent_TBL = "SongChapter";
                if (bp.XParent_OBJ == null || bp.XParent_OBJ == "")
                    bp.XParent_OBJ = "DGSongChapter";

                SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                paramXSource_IDX.Value = bp.XSource_IDX;
                myCommand.Parameters.Add(paramXSource_IDX);

                SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                paramXParent_IDX.Value = bp.XParent_IDX;
                myCommand.Parameters.Add(paramXParent_IDX);

                SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (bp.XParent_TBL == null)
                    paramXParent_TBL.Value = System.DBNull.Value;
                else
                    paramXParent_TBL.Value = bp.XParent_TBL;
                myCommand.Parameters.Add(paramXParent_TBL);

                SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (bp.XParent_OBJ == null)
                    paramXParent_OBJ.Value = System.DBNull.Value;
                else
                    paramXParent_OBJ.Value = bp.XParent_OBJ;
                myCommand.Parameters.Add(paramXParent_OBJ);

                // Nullable times become DBNull when unset. Otherwise the boxed DateTime value is
                // passed as it is.
                SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (bp.XCreateTime == null)
                    paramXCreateTime.Value = System.DBNull.Value;
                else
                    paramXCreateTime.Value = bp.XCreateTime;
                myCommand.Parameters.Add(paramXCreateTime);

                SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (bp.XTime == null)
                    paramXTime.Value = System.DBNull.Value;
                else
                    paramXTime.Value = bp.XTime;
                myCommand.Parameters.Add(paramXTime);

                SqlParameter paramXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (bp.XOwner == null)
                    paramXOwner.Value = System.DBNull.Value;
                else
                    paramXOwner.Value = bp.XOwner;
                myCommand.Parameters.Add(paramXOwner);

                SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                paramXReadPrvg.Value = bp.XReadPrvg;
                myCommand.Parameters.Add(paramXReadPrvg);

                SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                paramXWritePrvg.Value = bp.XWritePrvg;
                myCommand.Parameters.Add(paramXWritePrvg);

                SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                paramXCurrent.Value = bp.XCurrent;
                myCommand.Parameters.Add(paramXCurrent);

                SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                paramXStatus.Value = bp.XStatus;
                myCommand.Parameters.Add(paramXStatus);

                // The field DgName maps to the procedure parameter @Name and the table column
                // Name. Every other string is sent as DBNull when null, so empty and null stay
                // distinct in the database.
                SqlParameter paramName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (bp.DgName == null)
                    paramName.Value = System.DBNull.Value;
                else
                    paramName.Value = bp.DgName;
                myCommand.Parameters.Add(paramName);

                // NText parameters are declared without a size, unlike the NVarChar ones.
                SqlParameter paramSong = new SqlParameter("@Song", SqlDbType.NText);
                if (bp.Song == null)
                    paramSong.Value = System.DBNull.Value;
                else
                    paramSong.Value = bp.Song;
                myCommand.Parameters.Add(paramSong);

                SqlParameter paramExplain = new SqlParameter("@Explain", SqlDbType.NText);
                if (bp.Explain == null)
                    paramExplain.Value = System.DBNull.Value;
                else
                    paramExplain.Value = bp.Explain;
                myCommand.Parameters.Add(paramExplain);

                SqlParameter paramUseAmount = new SqlParameter("@UseAmount", SqlDbType.NVarChar, 512);
                if (bp.UseAmount == null)
                    paramUseAmount.Value = System.DBNull.Value;
                else
                    paramUseAmount.Value = bp.UseAmount;
                myCommand.Parameters.Add(paramUseAmount);

                SqlParameter paramUseMethod = new SqlParameter("@UseMethod", SqlDbType.NVarChar, 512);
                if (bp.UseMethod == null)
                    paramUseMethod.Value = System.DBNull.Value;
                else
                    paramUseMethod.Value = bp.UseMethod;
                myCommand.Parameters.Add(paramUseMethod);

                SqlParameter paramWarning_Value = new SqlParameter("@Warning_Value", SqlDbType.NText);
                if (bp.Warning_Value == null)
                    paramWarning_Value.Value = System.DBNull.Value;
                else
                    paramWarning_Value.Value = bp.Warning_Value;
                myCommand.Parameters.Add(paramWarning_Value);

                SqlParameter paramPairing_Value = new SqlParameter("@Pairing_Value", SqlDbType.NText);
                if (bp.Pairing_Value == null)
                    paramPairing_Value.Value = System.DBNull.Value;
                else
                    paramPairing_Value.Value = bp.Pairing_Value;
                myCommand.Parameters.Add(paramPairing_Value);

                SqlParameter paramAssDrug_Value = new SqlParameter("@AssDrug_Value", SqlDbType.NText);
                if (bp.AssDrug_Value == null)
                    paramAssDrug_Value.Value = System.DBNull.Value;
                else
                    paramAssDrug_Value.Value = bp.AssDrug_Value;
                myCommand.Parameters.Add(paramAssDrug_Value);

                SqlParameter paramDgNote_Value = new SqlParameter("@DgNote_Value", SqlDbType.NText);
                if (bp.DgNote_Value == null)
                    paramDgNote_Value.Value = System.DBNull.Value;
                else
                    paramDgNote_Value.Value = bp.DgNote_Value;
                myCommand.Parameters.Add(paramDgNote_Value);

                SqlParameter paramPictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (bp.SoPictureFile == null)
                    paramPictureFile.Value = System.DBNull.Value;
                else
                    paramPictureFile.Value = bp.SoPictureFile;
                myCommand.Parameters.Add(paramPictureFile);

                SqlParameter paramVideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (bp.SoVideoFile == null)
                    paramVideoFile.Value = System.DBNull.Value;
                else
                    paramVideoFile.Value = bp.SoVideoFile;
                myCommand.Parameters.Add(paramVideoFile);


                // The connection is opened just before and closed just after the single
                // ExecuteNonQuery, so no connection is held between nodes.
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();

                // The new id replaces IDX on this node before moving to next, so the object
                // reflects the inserted row even when only part of the chain succeeds.
                mRetCode = (int)paramReturnValue.Value;
                bp.IDX = mRetCode;
                if (fChild)
                {
                }
                // The test is <= 0 rather than a first-pass flag, so a non-positive result from an
                // early node is overwritten by the next node's result.
                if (firstCode <= 0)
                    firstCode = mRetCode;
            }

            return firstCode;
        }

        /// <summary>
        /// Returns 0 without touching the database when iIDX is 0 or negative. Otherwise it runs
        /// SongDrugCopy for that id with the given current flag and status, and returns the
        /// procedure's return value. Fields of this object are neither read nor changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
			if(iIDX <= 0)
				return 0;

            // Connection        
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("SongDrugCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            paramReturnValue.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(paramReturnValue);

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

            int retCode = (int)paramReturnValue.Value;
               
            myConnection.Close();

            return retCode;
        }

        /// <summary>
        /// Looks for a current row under parent iParent whose Name and Song text both match. The
        /// two values are run through Helper.MakeGoodSqlValue and placed in N'' literals. The
        /// result is the IDX of the first row read, or 0 when none matches, because the fresh
        /// temporary object keeps its default IDX of 0.
        /// </summary>
        public int FindByName(string connStr, string sName, string sContent, int iParent)
        {
            string Query4 = "SELECT * from [SongDrug] where XCurrent = 1 AND XParent_IDX="
                            + iParent.ToString() + " AND Name = N'" + Helper.MakeGoodSqlValue(sName) + "' AND CAST(Song AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sContent) + "'";

            // A separate object receives the rows so that this node's own fields are not
            // overwritten by the lookup.
            DGSongDrug L = new DGSongDrug();
            L.GetDBbySql(connStr, Query4, 0, -1);

            return L.IDX;

        }

        /// <summary>
        /// Saves this node and every later node. A node with a positive IDX goes through
        /// SongDrugEdit, and any other node goes through SongDrugAdd. The return value becomes the
        /// node's IDX, and the result is chosen as in AddDB. With fCheckName true, each node's IDX
        /// is first replaced by a name-and-Song lookup under the shared parent, which decides
        /// between edit and insert.
        /// </summary>
        public int EditDB(string connStr, bool fChild, Boolean fCheckName )
        {
            DGSongDrug bp = null;

            int mRetCode = 0;
            int firstCode = 0;
            string sCmdName = "";

            for (bp = this; bp != null; bp = bp.next)
            {
                // Set Parent
                bp.XParent_IDX = XParent_IDX;


                // The lookup overwrites any IDX the node already had. A node with IDX 7 whose name
                // and Song match no current row under the parent becomes IDX 0 and is inserted as
                // a new row. A node with IDX 0 that does match is edited instead.
                if (fCheckName)
                    bp.IDX = FindByName(connStr, bp.DgName, bp.Song, bp.XParent_IDX);

                // Connection        
                SqlConnection myConnection = new SqlConnection(connStr);
                // myConnection2 is the connection the command actually uses and opens.
                SqlConnection myConnection2 = new SqlConnection(connStr);

                // Command
                sCmdName = "SongDrugAdd";
                // Example: IDX 0 selects SongDrugAdd with no @IDX parameter, and IDX 42 selects
                // SongDrugEdit with @IDX 42 added after the other parameters.
                if (bp.IDX > 0)
                    sCmdName = "SongDrugEdit";

                SqlCommand myCommand = new SqlCommand(sCmdName, myConnection2);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                paramReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(paramReturnValue);

                if (bp.XParent_TBL == null || bp.XParent_TBL == "")
                    bp.XParent_TBL = "SongChapter";
                if (bp.XParent_OBJ == null || bp.XParent_OBJ == "")
                    bp.XParent_OBJ = "DGSongChapter";

                SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                paramXSource_IDX.Value = bp.XSource_IDX;
                myCommand.Parameters.Add(paramXSource_IDX);

                SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                paramXParent_IDX.Value = bp.XParent_IDX;
                myCommand.Parameters.Add(paramXParent_IDX);

                SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (bp.XParent_TBL == null)
                    paramXParent_TBL.Value = System.DBNull.Value;
                else
                    paramXParent_TBL.Value = bp.XParent_TBL;
                myCommand.Parameters.Add(paramXParent_TBL);

                SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (bp.XParent_OBJ == null)
                    paramXParent_OBJ.Value = System.DBNull.Value;
                else
                    paramXParent_OBJ.Value = bp.XParent_OBJ;
                myCommand.Parameters.Add(paramXParent_OBJ);

                SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (bp.XCreateTime == null)
                    paramXCreateTime.Value = System.DBNull.Value;
                else
                    paramXCreateTime.Value = bp.XCreateTime;
                myCommand.Parameters.Add(paramXCreateTime);

                SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (bp.XTime == null)
                    paramXTime.Value = System.DBNull.Value;
                else
                    paramXTime.Value = bp.XTime;
                myCommand.Parameters.Add(paramXTime);

                SqlParameter paramXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (bp.XOwner == null)
                    paramXOwner.Value = System.DBNull.Value;
                else
                    paramXOwner.Value = bp.XOwner;
                myCommand.Parameters.Add(paramXOwner);

                SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                paramXReadPrvg.Value = bp.XReadPrvg;
                myCommand.Parameters.Add(paramXReadPrvg);

                SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                paramXWritePrvg.Value = bp.XWritePrvg;
                myCommand.Parameters.Add(paramXWritePrvg);

                SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                paramXCurrent.Value = bp.XCurrent;
                myCommand.Parameters.Add(paramXCurrent);

                SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                paramXStatus.Value = bp.XStatus;
                myCommand.Parameters.Add(paramXStatus);

                SqlParameter paramName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (bp.DgName == null)
                    paramName.Value = System.DBNull.Value;
                else
                    paramName.Value = bp.DgName;
                myCommand.Parameters.Add(paramName);

                SqlParameter paramSong = new SqlParameter("@Song", SqlDbType.NText);
                if (bp.Song == null)
                    paramSong.Value = System.DBNull.Value;
                else
                    paramSong.Value = bp.Song;
                myCommand.Parameters.Add(paramSong);

                SqlParameter paramExplain = new SqlParameter("@Explain", SqlDbType.NText);
                if (bp.Explain == null)
                    paramExplain.Value = System.DBNull.Value;
                else
                    paramExplain.Value = bp.Explain;
                myCommand.Parameters.Add(paramExplain);

                SqlParameter paramUseAmount = new SqlParameter("@UseAmount", SqlDbType.NVarChar, 512);
                if (bp.UseAmount == null)
                    paramUseAmount.Value = System.DBNull.Value;
                else
                    paramUseAmount.Value = bp.UseAmount;
                myCommand.Parameters.Add(paramUseAmount);

                SqlParameter paramUseMethod = new SqlParameter("@UseMethod", SqlDbType.NVarChar, 512);
                if (bp.UseMethod == null)
                    paramUseMethod.Value = System.DBNull.Value;
                else
                    paramUseMethod.Value = bp.UseMethod;
                myCommand.Parameters.Add(paramUseMethod);

                SqlParameter paramWarning_Value = new SqlParameter("@Warning_Value", SqlDbType.NText);
                if (bp.Warning_Value == null)
                    paramWarning_Value.Value = System.DBNull.Value;
                else
                    paramWarning_Value.Value = bp.Warning_Value;
                myCommand.Parameters.Add(paramWarning_Value);

                SqlParameter paramPairing_Value = new SqlParameter("@Pairing_Value", SqlDbType.NText);
                if (bp.Pairing_Value == null)
                    paramPairing_Value.Value = System.DBNull.Value;
                else
                    paramPairing_Value.Value = bp.Pairing_Value;
                myCommand.Parameters.Add(paramPairing_Value);

                SqlParameter paramAssDrug_Value = new SqlParameter("@AssDrug_Value", SqlDbType.NText);
                if (bp.AssDrug_Value == null)
                    paramAssDrug_Value.Value = System.DBNull.Value;
                else
                    paramAssDrug_Value.Value = bp.AssDrug_Value;
                myCommand.Parameters.Add(paramAssDrug_Value);

                SqlParameter paramDgNote_Value = new SqlParameter("@DgNote_Value", SqlDbType.NText);
                if (bp.DgNote_Value == null)
                    paramDgNote_Value.Value = System.DBNull.Value;
                else
                    paramDgNote_Value.Value = bp.DgNote_Value;
                myCommand.Parameters.Add(paramDgNote_Value);

                SqlParameter paramPictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (bp.SoPictureFile == null)
                    paramPictureFile.Value = System.DBNull.Value;
                else
                    paramPictureFile.Value = bp.SoPictureFile;
                myCommand.Parameters.Add(paramPictureFile);

                SqlParameter paramVideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (bp.SoVideoFile == null)
                    paramVideoFile.Value = System.DBNull.Value;
                else
                    paramVideoFile.Value = bp.SoVideoFile;
                myCommand.Parameters.Add(paramVideoFile);

                

                // @IDX is added last and only for edits. The command is a stored procedure call,
                // so SqlClient binds parameters by name and the position does not matter.
                if (bp.IDX > 0)
                {
                    SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    paramIDX.Value = bp.IDX;
                    myCommand.Parameters.Add(paramIDX);
                }

                myConnection2.Open();
                myCommand.ExecuteNonQuery();
                myConnection2.Close();

                mRetCode = (int)paramReturnValue.Value;
                if (fChild)
                {
                }
                if (firstCode <= 0)
                    firstCode = mRetCode;

                bp.IDX = mRetCode;
            }

            // sCmdName holds the command used for the last node, while DgName is the head's name,
            // so the line describes a multi-node chain only partly.
            Console.WriteLine("DGSongDrug {0} {1}  => {2}", sCmdName, DgName, firstCode);

            return firstCode;
        }

        /// <summary>
        /// Deletes rows through SongDrugDelete, node by node from this one. It stops and returns 0
        /// at the first node whose IDX is not positive, after earlier nodes are already deleted. A
        /// chain with IDX 4, 0, 9 deletes 4, returns 0 and leaves 9 in place. It returns 1 when
        /// every node is processed, whatever the procedure returns.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (DGSongDrug bp = this; bp != null; bp = bp.next)
            {
                if (fChild)
                {
                }
                if (bp.IDX <= 0)
                    return 0;

                // Connection        
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("SongDrugDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                paramReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(paramReturnValue);

                SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                paramIDX.Value = bp.IDX;
                myCommand.Parameters.Add(paramIDX);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }

            return 1;
        }

        /// <summary>
        /// Builds a one-line label for the current row with id iID. The label starts with the id
        /// and appends " : " plus each non-null column among Name and the four _Value columns. For
        /// id 12 with Name "X", Warning_Value null and Pairing_Value "P", the result is "12 : X :
        /// P". With no current row it is just "12". This object is not changed.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID )
        {
            string retStr = iID.ToString() ?? "";

	
            string Query1 = "SELECT Name,Warning_Value,Pairing_Value,AssDrug_Value,DgNote_Value" +
                " FROM SongDrug" +
                " WHERE XCurrent=1 AND IDX=" + iID.ToString();

    
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(Query1, myConnection);

            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0))
                    retStr = retStr + " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1))
                    retStr = retStr + " : " + myReader.GetString(1);
                if (!myReader.IsDBNull(2))
                    retStr = retStr + " : " + myReader.GetString(2);
                if (!myReader.IsDBNull(3))
                    retStr = retStr + " : " + myReader.GetString(3);
                if (!myReader.IsDBNull(4))
                    retStr = retStr + " : " + myReader.GetString(4);
 

            }

            myReader.Close();

            myConnection.Close();

            return retStr;
        }

        /// <summary>
        /// Loads the row with id iID into this node, whatever its XCurrent value. It always returns
        /// 1. When no row matches, this node keeps its previous field values.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {

            string Query1 = "SELECT * FROM SongDrug WHERE IDX=" + iID.ToString();

            GetDBbySql(connStr, Query1, cLevel, maxLevel);
          
            return 1;
        }

		/// <summary>
		/// Loads the requested row followed by every other row sharing its XParent_IDX, with no
		/// XCurrent filter. The rows are chained from this node in the order the reader returns
		/// them. It always returns 1.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string Query1 = "SELECT * FROM SongDrug WHERE IDX=" + iID.ToString()
                 + " UNION ALL SELECT * FROM SongDrug WHERE XPARENT_IDX IN " 
                 + " (SELECT XPARENT_IDX FROM SongDrug WHERE IDX=" + iID.ToString()
                 + ") AND IDX != " + iID.ToString();

            GetDBbySql(connStr, Query1, cLevel, maxLevel);
          
            return 1;
        }

        /// <summary>
        /// Loads every current row under parent iPar as a chain starting at this node. It always
        /// returns 1, even when there are no children.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string Query1 = "SELECT * from SongDrug where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBbySql(connStr, Query1, cLevel, maxLevel);
          
            return 1;
        }

        /// <summary>
        /// The full reader behind most loaders. The first row fills this node and each later row
        /// fills a new node linked after the previous one. Columns 0 to 22 are read by position, so
        /// the query must return SongDrug's columns in table order. With zero rows nothing changes.
        /// With exactly one row this.next is not touched, so any chain already hanging from this
        /// node stays attached.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGSongDrug q, p = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read())
            {
                // Reusing this for the first row keeps the caller's reference valid as the head of
                // the loaded chain.
                if (iFirst == 0)
                    q = this;
                else
                    q = new DGSongDrug();
                iFirst++;

                if (p != null)
                    p.next = q;

                // Each assignment happens only for a non-NULL column, so a NULL leaves the node's
                // earlier value. For a new node that is the constructor default, such as the
                // current user as XOwner.
                if (!myReader.IsDBNull(0))
                    q.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1))
                    q.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2))
                    q.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3))
                    q.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4))
                    q.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5))
                    q.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6))
                    q.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7))
                    q.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8))
                    q.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9))
                    q.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10))
                    q.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11))
                    q.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12))
                    q.DgName = myReader.GetString(12);
                if (!myReader.IsDBNull(13))
                    q.Song = myReader.GetString(13);
                if (!myReader.IsDBNull(14))
                    q.Explain = myReader.GetString(14);
                if (!myReader.IsDBNull(15))
                    q.UseAmount = myReader.GetString(15);
                if (!myReader.IsDBNull(16))
                    q.UseMethod = myReader.GetString(16);
                if (!myReader.IsDBNull(17))
                    q.Warning_Value = myReader.GetString(17);
                if (!myReader.IsDBNull(18))
                    q.Pairing_Value = myReader.GetString(18);
                if (!myReader.IsDBNull(19))
                    q.AssDrug_Value = myReader.GetString(19);
                if (!myReader.IsDBNull(20))
                    q.DgNote_Value = myReader.GetString(20);
                if (!myReader.IsDBNull(21))
                    q.SoPictureFile = myReader.GetString(21);
                if (!myReader.IsDBNull(22))
                    q.SoVideoFile = myReader.GetString(22);



                p = q;
            }

            myReader.Close();

            myConnection.Close();

            return 1;
        }

        /// <summary>
        /// Returns the thirteen header columns in the order GetDBHeadbySql reads them by position.
        /// It matches the list used in the header queries and for $HEADFIELDS.
        /// </summary>
        public string GetDBHeadFields()
        {
			return "SongDrug.IDX,SongDrug.XSource_IDX,SongDrug.XParent_IDX,SongDrug.XParent_TBL,SongDrug.XParent_OBJ,SongDrug.XCreateTime,SongDrug.XTime,SongDrug.XOwner,SongDrug.XReadPrvg,SongDrug.XWritePrvg,SongDrug.XCurrent,SongDrug.XStatus,SongDrug.Name";
        }

        /// <summary>
        /// Loads only the header columns of row iID into this node. XStatus therefore ends up as
        /// the stored status plus HeaderOnly, and the content fields keep their previous values.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {

            string Query1 = "SELECT SongDrug.IDX,SongDrug.XSource_IDX,SongDrug.XParent_IDX,SongDrug.XParent_TBL,SongDrug.XParent_OBJ,SongDrug.XCreateTime,SongDrug.XTime,SongDrug.XOwner,SongDrug.XReadPrvg,SongDrug.XWritePrvg,SongDrug.XCurrent,SongDrug.XStatus,SongDrug.Name FROM SongDrug WHERE IDX=" + iID.ToString();

            GetDBHeadbySql(connStr, Query1, cLevel, maxLevel);
          
            return 1;
        }

        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string Query1 = "SELECT SongDrug.IDX,SongDrug.XSource_IDX,SongDrug.XParent_IDX,SongDrug.XParent_TBL,SongDrug.XParent_OBJ,SongDrug.XCreateTime,SongDrug.XTime,SongDrug.XOwner,SongDrug.XReadPrvg,SongDrug.XWritePrvg,SongDrug.XCurrent,SongDrug.XStatus,SongDrug.Name from SongDrug where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBHeadbySql(connStr, Query1, cLevel, maxLevel);
          
            return 1;
        }

        /// <summary>
        /// sFilter is appended right after "from SongDrug ", followed by " AND SongDrug.XCurrent =
        /// 1", so it must supply its own WHERE. For example, "WHERE Name = N'A'" produces "... from
        /// SongDrug WHERE Name = N'A' AND SongDrug.XCurrent = 1". An empty filter gives "WHERE
        /// SongDrug.XCurrent = 1".
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string Query1 = "SELECT SongDrug.IDX,SongDrug.XSource_IDX,SongDrug.XParent_IDX,SongDrug.XParent_TBL,SongDrug.XParent_OBJ,SongDrug.XCreateTime,SongDrug.XTime,SongDrug.XOwner,SongDrug.XReadPrvg,SongDrug.XWritePrvg,SongDrug.XCurrent,SongDrug.XStatus,SongDrug.Name from SongDrug ";
            if (sFilter != null && sFilter != "")
                Query1 = Query1 + sFilter + " AND SongDrug.XCurrent = 1";
            else
                Query1 = Query1 + " WHERE SongDrug.XCurrent = 1";

            GetDBHeadbySql(connStr, Query1, cLevel, maxLevel);
          
            return 1;
        }

        /// <summary>
        /// The base query already ends in "WHERE XCurrent = 1 ", so sFilter must continue that
        /// clause, for example "AND XParent_IDX = 3". With IsDistinct true and nMax 10, this yields
        /// "SELECT  DISTINCT TOP 10 SongDrug.IDX,... from SongDrug WHERE XCurrent = 1 AND
        /// XParent_IDX = 3 AND SongDrug.XCurrent = 1". An nMax of 0 or less adds no TOP.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string Query1 = "SELECT ";
            if (IsDistinct)
                Query1 = Query1 + " DISTINCT";
            if (nMax > 0)
                Query1 = Query1 + " TOP " + nMax.ToString();
            Query1 = Query1 + " SongDrug.IDX,SongDrug.XSource_IDX,SongDrug.XParent_IDX,SongDrug.XParent_TBL,SongDrug.XParent_OBJ,SongDrug.XCreateTime,SongDrug.XTime,SongDrug.XOwner,SongDrug.XReadPrvg,SongDrug.XWritePrvg,SongDrug.XCurrent,SongDrug.XStatus,SongDrug.Name from SongDrug WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "")
                Query1 = Query1 + sFilter + " AND SongDrug.XCurrent = 1";
            else
                Query1 = Query1 + " AND SongDrug.XCurrent = 1";

            GetDBHeadbySql(connStr, Query1, cLevel, maxLevel);
          
            return 1;
        }

        /// <summary>
        /// Replaces every $HEADFIELDS token in sQuery with the header column list and runs the
        /// header reader. A query without the token runs unchanged. A null sQuery throws
        /// NullReferenceException at Replace.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {

            string Query1 = sQuery.Replace("$HEADFIELDS", "SongDrug.IDX,SongDrug.XSource_IDX,SongDrug.XParent_IDX,SongDrug.XParent_TBL,SongDrug.XParent_OBJ,SongDrug.XCreateTime,SongDrug.XTime,SongDrug.XOwner,SongDrug.XReadPrvg,SongDrug.XWritePrvg,SongDrug.XCurrent,SongDrug.XStatus,SongDrug.Name");

            GetDBHeadbySql(connStr, Query1, cLevel, maxLevel);
          
            return 1;
        }

        /// <summary>
        /// The header counterpart of GetDBbySql. It builds the chain the same way but reads only
        /// columns 0 to 12. Content fields of new nodes stay null, and on this node they keep their
        /// earlier values.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGSongDrug q, p = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read())
            {
                if (iFirst == 0)
                    q = this;
                else
                    q = new DGSongDrug();
                iFirst++;

                if (p != null)
                    p.next = q;

                if (!myReader.IsDBNull(0))
                    q.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1))
                    q.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2))
                    q.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3))
                    q.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4))
                    q.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5))
                    q.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6))
                    q.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7))
                    q.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8))
                    q.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9))
                    q.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10))
                    q.XCurrent = myReader.GetInt32(10);
                // Adding HeaderOnly to the stored status marks nodes loaded without content. Code
                // that saves such a node sends this combined value back as @XStatus.
                if (!myReader.IsDBNull(11))
                    q.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12))
                    q.DgName = myReader.GetString(12);
                p = q;
            }

            myReader.Close();

            myConnection.Close();

            return 1;
        }

        /// <summary>
        /// Same as the header reader above, but each node, including this one, is also added to
        /// aList. The list and the chain hold the same objects. aList is not cleared first, so the
        /// rows are added after whatever it already contains.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGSongDrug p = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read())
            {
                DGSongDrug q;
                if (iFirst == 0)
                    q = this;
                else
                    q = new DGSongDrug();
                iFirst++;

                if (p != null)
                    p.next = q;

                if (!myReader.IsDBNull(0))
                    q.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1))
                    q.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2))
                    q.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3))
                    q.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4))
                    q.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5))
                    q.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6))
                    q.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7))
                    q.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8))
                    q.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9))
                    q.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10))
                    q.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11))
                    q.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12))
                    q.DgName = myReader.GetString(12);
                aList.Add(q);
                p = q;
            }

            myReader.Close();

            myConnection.Close();

            return 1;
        }

        /// <summary>
        /// Full-column reader that links the chain and also adds each node, starting with this one,
        /// to aList. Columns are read by position as in the chain-only overload, and existing list
        /// entries are kept.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGSongDrug p = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read())
            {
                DGSongDrug q;
                if (iFirst == 0)
                    q = this;
                else
                    q = new DGSongDrug();
                iFirst++;

                if (p != null)
                    p.next = q;

                if (!myReader.IsDBNull(0))
                    q.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1))
                    q.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2))
                    q.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3))
                    q.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4))
                    q.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5))
                    q.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6))
                    q.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7))
                    q.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8))
                    q.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9))
                    q.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10))
                    q.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11))
                    q.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12))
                    q.DgName = myReader.GetString(12);
                if (!myReader.IsDBNull(13))
                    q.Song = myReader.GetString(13);
                if (!myReader.IsDBNull(14))
                    q.Explain = myReader.GetString(14);
                if (!myReader.IsDBNull(15))
                    q.UseAmount = myReader.GetString(15);
                if (!myReader.IsDBNull(16))
                    q.UseMethod = myReader.GetString(16);
                if (!myReader.IsDBNull(17))
                    q.Warning_Value = myReader.GetString(17);
                if (!myReader.IsDBNull(18))
                    q.Pairing_Value = myReader.GetString(18);
                if (!myReader.IsDBNull(19))
                    q.AssDrug_Value = myReader.GetString(19);
                if (!myReader.IsDBNull(20))
                    q.DgNote_Value = myReader.GetString(20);
                if (!myReader.IsDBNull(21))
                    q.SoPictureFile = myReader.GetString(21);
                if (!myReader.IsDBNull(22))
                    q.SoVideoFile = myReader.GetString(22);

                aList.Add(q);
                p = q;
            }

            myReader.Close();

            myConnection.Close();

            return 1;
        }

        /// <summary>
        /// Adds the IDX of every current row with the given XSource_IDX and Name to aList as boxed
        /// ints. Duplicates in the data give duplicates in the list. This object is not changed.
        /// </summary>
        public void FindByName(string connStr, string sValue, int iSource, ArrayList aList)
        {
            string Query1 = "SELECT IDX from SongDrug where XCurrent = 1 AND XSource_IDX="
                + iSource.ToString() + " AND Name = N'" + Helper.MakeGoodSqlValue(sValue) + "'";

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(Query1, myConnection);

            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0))
                    aList.Add(myReader.GetInt32(0));
            }

            myReader.Close();

            myConnection.Close();
        }

        /// <summary>
        /// Loads every current row with the given XSource_IDX and Name into this node and a chain
        /// after it. This node stays unchanged when nothing matches.
        /// </summary>
        public void FindByName(string connStr, string sValue, int iSource )
        {
            string Query1 = "SELECT * from SongDrug where XCurrent = 1 AND XSource_IDX="
                + iSource.ToString() + " AND Name = N'" + Helper.MakeGoodSqlValue(sValue) + "'";

            GetDBbySql(connStr, Query1, 0, -1);
            
        }

        /// <summary>
        /// Follows next from this node and returns the first node without a successor. That is this
        /// node itself when the chain has one node.
        /// </summary>
        public DGSongDrug GetLast()
        {
            for (DGSongDrug p = this; p != null; p = p.next)
            {
                if (p.next == null)
                    return p;
            }

            return null;
       }

        /// <summary>
        /// Copies every field except IDX, next and aParent from the chain at bp into this chain.
        /// The first source node fills this node and each further source node fills a new node
        /// linked after it. This node keeps its own IDX and the new nodes get 0. A single-node
        /// source leaves this.next as it was. A null bp returns 0 and copies nothing.
        /// </summary>
        public int XCopy(DGSongDrug bp)
        {
            if (bp == null)
                return 0;

            int iFirst = 0;
            DGSongDrug p, q;
            p = this;
            q = p;
            for (DGSongDrug bq = bp; bq != null; bq = bq.next)
            {
                // New nodes come from the constructor and then have every copied field
                // overwritten, so the constructor's stamps do not survive.
                if (iFirst != 0)
                {
                    p = new DGSongDrug();
                    q.next = p;
                }

                iFirst++;

                p.XSource_IDX = bq.XSource_IDX;
                p.XParent_IDX = bq.XParent_IDX;
                p.XParent_TBL = bq.XParent_TBL;
                p.XParent_OBJ = bq.XParent_OBJ;
                p.XCreateTime = bq.XCreateTime;
                p.XTime = bq.XTime;
                p.XOwner = bq.XOwner;
                p.XReadPrvg = bq.XReadPrvg;
                p.XWritePrvg = bq.XWritePrvg;
                p.XCurrent = bq.XCurrent;
                p.XStatus = bq.XStatus;
                p.DgName = bq.DgName;
                p.Song = bq.Song;
                p.Explain = bq.Explain;
                p.UseAmount = bq.UseAmount;
                p.UseMethod = bq.UseMethod;
                p.Warning_Value = bq.Warning_Value;
                p.Pairing_Value = bq.Pairing_Value;
                p.AssDrug_Value = bq.AssDrug_Value;
                p.DgNote_Value = bq.DgNote_Value;
                p.SoPictureFile = bq.SoPictureFile;
                p.SoVideoFile = bq.SoVideoFile;

                q = p;
            }

            return 1;
        }
        /// <summary>
        /// Renders this node and those after it as "Label: value" lines, each indented by nind
        /// spaces, with a blank line between nodes. A node with IDX 0 or less yields "" and ends
        /// the output there, since the recursion into next happens after that check.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string retStr = "";

            if (IDX <= 0)
                return retStr;

            string sBlank = "";
            for (int i = 0; i < nind; i++)
                sBlank = sBlank + " ";

            retStr = retStr + sBlank + "*IDX: " + IDX.ToString() + "\r\n"; // XMETA
            // A positive iopt adds the metadata lines. Owner and times are skipped when null,
            // while the other fields always print, even when empty.
            if(iopt > 0 ) {
                retStr = retStr + sBlank + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n"; // XMETA
                retStr = retStr + sBlank + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n"; // XMETA
                retStr = retStr + sBlank + "XParent_TBL: " + XParent_TBL + "\r\n"; // XMETA
                retStr = retStr + sBlank + "XParent_OBJ: " + XParent_OBJ + "\r\n"; // XMETA
                if (XCreateTime != null) retStr = retStr + sBlank + "XCreateTime: " + XCreateTime.ToString() + "\r\n"; // XMETA
                if (XTime != null) retStr = retStr + sBlank + "XTime: " + XTime.ToString() + "\r\n"; // XMETA
                if (XOwner != null) retStr = retStr + sBlank + "XOwner: " + XOwner + "\r\n"; // XMETA
                retStr = retStr + sBlank + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n"; // XMETA
                retStr = retStr + sBlank + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n"; // XMETA
                retStr = retStr + sBlank + "XCurrent: " + XCurrent.ToString() + "\r\n"; // XMETA
                retStr = retStr + sBlank + "XStatus: " + XStatus.ToString() + "\r\n"; // XMETA
            }

            // Content lines print even for null fields, because concatenating a null string adds
            // nothing, leaving "Name: " with no value.
            retStr = retStr + sBlank + "Name: " + DgName + "\r\n"; // XMETA
            retStr = retStr + sBlank + "Song: " + Song + "\r\n"; // XMETA
            retStr = retStr + sBlank + "Explain: " + Explain + "\r\n"; // XMETA
            retStr = retStr + sBlank + "UseAmount: " + UseAmount + "\r\n"; // XMETA
            retStr = retStr + sBlank + "UseMethod: " + UseMethod + "\r\n"; // XMETA
            retStr = retStr + sBlank + "Warning_Value: " + Warning_Value + "\r\n"; // XMETA
            retStr = retStr + sBlank + "Pairing_Value: " + Pairing_Value + "\r\n"; // XMETA
            retStr = retStr + sBlank + "AssDrug_Value: " + AssDrug_Value + "\r\n"; // XMETA
            retStr = retStr + sBlank + "DgNote_Value: " + DgNote_Value + "\r\n"; // XMETA
			retStr = retStr + sBlank + "PictureFile: " + SoPictureFile + "\r\n";
			retStr = retStr + sBlank + "VideoFile: " + SoVideoFile + "\r\n";

            if (next != null)
                retStr = retStr + "\r\n" + next.ToString(nind, iopt);

            return retStr;
        }

        /// <summary>
        /// Renders HTML paragraphs with nind &amp;nbsp; entities as indentation, a link whose href
        /// is "DGSongDrug:" plus IDX, and each content field passed through WebUtility.HtmlEncode.
        /// A null field shows as empty text. Like ToString, a node with IDX 0 or less stops the
        /// output for itself and every later node.
        /// </summary>
        public string ToHTML(int nind)
        {
            string retStr = "";

            if (IDX <= 0)
                return retStr;

            string sBlank = "";
            for (int i = 0; i < nind; i++)
                sBlank = sBlank + "&nbsp;";

            retStr = retStr + "<P class=\"MsoNormal\"><span>" + sBlank + "<b>*SongDrug: </b></span><a href=\"DGSongDrug:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            retStr = retStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(DgName) + "</span></P>";
            retStr = retStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>Song: </b>" + System.Net.WebUtility.HtmlEncode(Song) + "</span></P>";
            retStr = retStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>Explain: </b>" + System.Net.WebUtility.HtmlEncode(Explain) + "</span></P>";
            retStr = retStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>UseAmount: </b>" + System.Net.WebUtility.HtmlEncode(UseAmount) + "</span></P>";
            retStr = retStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>UseMethod: </b>" + System.Net.WebUtility.HtmlEncode(UseMethod) + "</span></P>";
            retStr = retStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>Warning_Value: </b>" + System.Net.WebUtility.HtmlEncode(Warning_Value) + "</span></P>";
            retStr = retStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>Pairing_Value: </b>" + System.Net.WebUtility.HtmlEncode(Pairing_Value) + "</span></P>";
            retStr = retStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>AssDrug_Value: </b>" + System.Net.WebUtility.HtmlEncode(AssDrug_Value) + "</span></P>";
            retStr = retStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>DgNote_Value: </b>" + System.Net.WebUtility.HtmlEncode(DgNote_Value) + "</span></P>";
            retStr = retStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>PictureFile: </b>" + System.Net.WebUtility.HtmlEncode(SoPictureFile) + "</span></P>";
            retStr = retStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(SoVideoFile) + "</span></P>";

            if (next != null)
                retStr = retStr + next.ToHTML(nind);

            return retStr;
        }
        /// <summary>
        /// Renders a plain-text block whose heading embeds a tag of the form
        /// "*SongDrug:&lt;&lt;12@DGSongDrug:12&gt;&gt;" for IDX 12, followed by the content lines
        /// indented two extra spaces. Unlike ToString, nodes are joined with no blank line between
        /// them. A node with IDX 0 or less ends the output.
        /// </summary>
        public string ToTagString(int nind)
        {
            string retStr = "";

            if (IDX <= 0)
                return retStr;

            string sBlank = "";
            for (int i = 0; i < nind; i++)
                sBlank = sBlank + " ";

            retStr = retStr + sBlank + "*SongDrug:<<" + IDX.ToString() + "@DGSongDrug:" + IDX.ToString() + ">>\r\n";

            retStr = retStr + sBlank + "  Name: " + DgName + "\r\n";
            retStr = retStr + sBlank + "  Song: " + Song + "\r\n";
            retStr = retStr + sBlank + "  Explain: " + Explain + "\r\n";
            retStr = retStr + sBlank + "  UseAmount: " + UseAmount + "\r\n";
            retStr = retStr + sBlank + "  UseMethod: " + UseMethod + "\r\n";
            retStr = retStr + sBlank + "  Warning_Value: " + Warning_Value + "\r\n";
            retStr = retStr + sBlank + "  Pairing_Value: " + Pairing_Value + "\r\n";
            retStr = retStr + sBlank + "  AssDrug_Value: " + AssDrug_Value + "\r\n";
            retStr = retStr + sBlank + "  DgNote_Value: " + DgNote_Value + "\r\n";
			retStr = retStr + sBlank + "  PictureFile: " + SoPictureFile + "\r\n";
			retStr = retStr + sBlank + "  VideoFile: " + SoVideoFile + "\r\n";

            if (next != null)
                retStr = retStr + next.ToTagString(nind);

            return retStr;
        }
    }
}
