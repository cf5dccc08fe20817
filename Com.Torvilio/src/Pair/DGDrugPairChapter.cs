/*
 * Maps rows of the DrugPairChapter table to chapter objects chained through next into a singly
 * linked sibling list, each of which may own a DGDrugPairSection child list. The loaders run a
 * query, fill this instance from the first row, append new nodes for any further rows, and recurse
 * into sections down to maxLevel. AddDB and EditDB walk the chain through stored procedures, write
 * each returned key back into IDX and hand it to the sections as their XParent_IDX, so a chapter
 * is saved before its sections. ToXML, ToString, ToHTML and ToTagString render a node, its
 * sections and its later siblings recursively.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Pair
{
    //药品组件章节
    [Serializable()]
    public class DGDrugPairChapter
    {
	/// <summary>
	/// Row key. A value of zero or less means the node has no stored row: the text renderers output
	/// nothing for it, DeleteDB stops there, and EditDB chooses the add procedure.
	/// </summary>
	public int IDX;
	/// <summary>
	/// Source key. FindByName and CheckNameDB scope their name lookups by it.
	/// </summary>
	public int XSource_IDX;
	/// <summary>
	/// Key of the owning record. AddDB and EditDB copy the head node's value onto every sibling
	/// before saving, and section lists are loaded by matching their parent key to this node's IDX.
	/// </summary>
	public int XParent_IDX;
	public String XParent_TBL;
	public String XParent_OBJ;
	public DateTime? XCreateTime;
	public DateTime? XTime;
	public String XOwner;
	public int XReadPrvg;
	public int XWritePrvg;
	public int XCurrent;
	/// <summary>
	/// Header loaders set this to the stored value plus RecordStatusEnum.HeaderOnly, so after a
	/// header-only load it no longer equals the column value.
	/// </summary>
	public int XStatus;
	/// <summary>
	/// Sent to the stored procedures as NVarChar(32).
	/// </summary>
	public String Chapter;
	/// <summary>
	/// Stored in the Name column and written to XML as the Name attribute. FindByName matches on it
	/// exactly.
	/// </summary>
	public String ChName;
	public String ChPictureFile;
	public String ChVideoFile;
	/// <summary>
	/// The constructor and Init set this to 1. Header-only loads do not read it, so new header
	/// nodes keep that default.
	/// </summary>
	public int iSeq;

	/// <summary>
	/// Head of this chapter's section list. Loaders replace it with a freshly loaded list whenever
	/// the level limit allows.
	/// </summary>
	public DGDrugPairSection aDrugPairSection;
	/// <summary>
	/// Next sibling. Chain-walking methods start at the node they are called on, so nodes before it
	/// are never visited.
	/// </summary>
	public DGDrugPairChapter next;

        /// <summary>
        /// Walks from this node to the end of the chain and passes aList to every non-null section
        /// list's ResetLink. The chapter fields themselves are not changed.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            DGDrugPairChapter cur = this;
            while (cur != null)
            {
                if (cur.aDrugPairSection != null) cur.aDrugPairSection.ResetLink(aList);
                cur = cur.next;
            }
        }
        //构造函数
        public DGDrugPairChapter()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
            iSeq = 1;
        }

        /// <summary>
        /// Repeats the constructor's assignments on an existing object. IDX, the content fields,
        /// next and aDrugPairSection are left as they are.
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
            iSeq = 1;
        }
        /// <summary>
        /// iOne nonzero renders only this node. Zero appends every later sibling. iHead above zero
        /// adds the bookkeeping attributes. For example, with a two-node chain, iOne 0 and sTag
        /// "L", the output is one L element enclosing two DGDrugPairChapter elements, because
        /// siblings are rendered with an empty tag.
        /// </summary>
        public String ToXML(int iOne, String sTag, int iHead)
        {
            String sOut = "";
            // A null or empty sTag adds no wrapper, which is how nested calls for siblings avoid
            // repeating it.
            if (sTag != "" && sTag != null)
            {
                sOut += "<" + sTag + "> ";
            }

            sOut += "<DGDrugPairChapter> ";

            sOut += "<DGDrugPairChaptertop ";
            sOut += "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0)
            {
                sOut += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                sOut += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                sOut += "XParent_TBL='" + XParent_TBL + "' ";
                sOut += "XParent_OBJ='" + XParent_OBJ + "' ";
                // Nullable DateTime text uses the current culture's format, so the attribute value
                // depends on the machine's settings.
                if (XCreateTime != null) sOut += "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null) sOut += "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null) sOut += "XOwner='" + XOwner + "' ";
                sOut += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                sOut += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                sOut += "XCurrent='" + XCurrent.ToString() + "' ";
                sOut += "XStatus='" + XStatus.ToString() + "' ";
            }
            // Content strings pass through SecurityElement.Escape, so quotes, ampersands and angle
            // brackets in them become entities inside the single-quoted attributes.
            if (Chapter != null) sOut += "Chapter='" + System.Security.SecurityElement.Escape(Chapter) + "' ";
            if (ChName != null) sOut += "Name='" + System.Security.SecurityElement.Escape(ChName) + "' ";
            if (ChPictureFile != null) sOut += "PictureFile='" + System.Security.SecurityElement.Escape(ChPictureFile) + "' ";
            if (ChVideoFile != null) sOut += "VideoFile='" + System.Security.SecurityElement.Escape(ChVideoFile) + "' ";
            sOut += "iSeq='" + iSeq.ToString() + "' ";
			sOut += "/>";

	    // Sections go inside this chapter's element, under a DrugPairSectionList tag, with the
	    // same iOne and iHead values.
	    if (aDrugPairSection != null) sOut += aDrugPairSection.ToXML(iOne,"DrugPairSectionList",iHead);

	    sOut += "</DGDrugPairChapter> ";
	    // The sibling is appended before the outer tag closes, so sTag encloses the whole chain
	    // exactly once.
	    if (iOne == 0 && next != null) sOut += " " + next.ToXML(iOne,"",iHead);

	    if (sTag != "" && sTag != null)
	    {
		sOut += "</" + sTag + "> ";
	    }
	    return sOut;
	}

	/// <summary>
	/// Inserts every node from this one onward through DrugPairChapterAdd, whatever its current
	/// IDX, and stores each returned key in IDX. It returns the first positive key. For example,
	/// returned keys 12 and 13 give 12, and 0 then 14 give 14. fCheckName is passed only to the
	/// sections' EditDB.
	/// </summary>
	public int AddDB(String connStr, bool fChild, bool fCheckName)
	{
	    int iOut = 0;
	    int iOut0 = 0;
	    String sPrc = "";

		DGDrugPairChapter cur = this;
		// Captured once so every sibling is saved under the head node's parent, even if a later
		// node held another value.
		int XParent_IDXCur = XParent_IDX;
	    while (cur != null)
	    {
	    cur.XParent_IDX = XParent_IDXCur;
		// Each node uses its own connection, opened only around its single call.
		SqlConnection DBConnection = new SqlConnection(connStr);
		SqlCommand DBCommand = new SqlCommand("DrugPairChapterAdd", DBConnection);
		DBCommand.CommandType = System.Data.CommandType.StoredProcedure;
		// The procedure's return value carries the new row key.
		SqlParameter P1 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
		P1.Direction = System.Data.ParameterDirection.ReturnValue;
		DBCommand.Parameters.Add(P1);

		// Null or empty names become "", so the DBNull branches below never apply to these two
		// fields.
		if (String.IsNullOrEmpty(cur.XParent_TBL)) cur.XParent_TBL = "";
		if (String.IsNullOrEmpty(cur.XParent_OBJ)) cur.XParent_OBJ = "";

		SqlParameter P2 = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
		P2.Value = cur.XSource_IDX;
		DBCommand.Parameters.Add(P2);
		SqlParameter P3 = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
		P3.Value = cur.XParent_IDX;
		DBCommand.Parameters.Add(P3);
		SqlParameter P4 = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
		if (cur.XParent_TBL == null) P4.Value = System.DBNull.Value; else P4.Value = cur.XParent_TBL;
		DBCommand.Parameters.Add(P4);
		SqlParameter P5 = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
		if (cur.XParent_OBJ == null) P5.Value = System.DBNull.Value; else P5.Value = cur.XParent_OBJ;
		DBCommand.Parameters.Add(P5);
		SqlParameter P6 = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
		if (!cur.XCreateTime.HasValue) P6.Value = System.DBNull.Value; else P6.Value = cur.XCreateTime;
		DBCommand.Parameters.Add(P6);
		SqlParameter P7 = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
		if (!cur.XTime.HasValue) P7.Value = System.DBNull.Value; else P7.Value = cur.XTime;
		DBCommand.Parameters.Add(P7);
		SqlParameter P8 = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
		if (cur.XOwner == null) P8.Value = System.DBNull.Value; else P8.Value = cur.XOwner;
		DBCommand.Parameters.Add(P8);
		SqlParameter P9 = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
		P9.Value = cur.XReadPrvg;
		DBCommand.Parameters.Add(P9);
		SqlParameter P10 = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
		P10.Value = cur.XWritePrvg;
		DBCommand.Parameters.Add(P10);
		SqlParameter P11 = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
		P11.Value = cur.XCurrent;
		DBCommand.Parameters.Add(P11);
		SqlParameter P12 = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
		P12.Value = cur.XStatus;
		DBCommand.Parameters.Add(P12);
		SqlParameter P15 = new SqlParameter("@Chapter", System.Data.SqlDbType.NVarChar, 32);
		if (cur.Chapter == null) P15.Value = System.DBNull.Value; else P15.Value = cur.Chapter;
		DBCommand.Parameters.Add(P15);
		SqlParameter P16 = new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 128);
		if (cur.ChName == null) P16.Value = System.DBNull.Value; else P16.Value = cur.ChName;
		DBCommand.Parameters.Add(P16);
		SqlParameter P17 = new SqlParameter("@PictureFile", System.Data.SqlDbType.NVarChar, 1024);
		if (cur.ChPictureFile == null) P17.Value = System.DBNull.Value; else P17.Value = cur.ChPictureFile;
		DBCommand.Parameters.Add(P17);
		SqlParameter P18 = new SqlParameter("@VideoFile", System.Data.SqlDbType.NVarChar, 1024);
		if (cur.ChVideoFile == null) P18.Value = System.DBNull.Value; else P18.Value = cur.ChVideoFile;
		DBCommand.Parameters.Add(P18);
		SqlParameter P19 = new SqlParameter("@iSeq", System.Data.SqlDbType.Int, 4);
		P19.Value = cur.iSeq;
		DBCommand.Parameters.Add(P19);

		DBConnection.Open();
		DBCommand.ExecuteNonQuery();
		DBConnection.Close();
		// The return value is read after the command runs and becomes the node's key before the
		// sections are saved.
		iOut = (int)P1.Value;
		cur.IDX = iOut;

	    // Sections are saved only with fChild, after the chapter has its key. They go through
	    // EditDB, so each section adds or edits according to its own IDX and fCheckName.
	    if (fChild)
	    {

	    if (cur.aDrugPairSection != null)
	    {

		cur.aDrugPairSection.XParent_IDX = iOut;
		cur.aDrugPairSection.EditDB(connStr,fChild,fCheckName);

	    }

	    }

	    // Keeps the first positive key seen. A non-positive result lets a later node's key take
	    // its place.
	    if (iOut0 <= 0) iOut0 = iOut;

	    cur = cur.next;
	    }
	    return iOut0;
	}

	/// <summary>
	/// Leaves this object unchanged. A key of zero or less returns 0 without contacting the
	/// database. Otherwise it calls DrugPairChapterCopy with the key and the given current flag and
	/// status, and returns the procedure's return value.
	/// </summary>
	public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus)
	{
	    if (iIDX <= 0) return 0;

		SqlConnection DBConnection = new SqlConnection(connStr);
		SqlCommand DBCommand = new SqlCommand("DrugPairChapterCopy", DBConnection);
		DBCommand.CommandType = System.Data.CommandType.StoredProcedure;
		SqlParameter P1 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
		P1.Direction = System.Data.ParameterDirection.ReturnValue;
		DBCommand.Parameters.Add(P1);

		SqlParameter P2 = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
		P2.Value = iIDX;
		DBCommand.Parameters.Add(P2);
		SqlParameter P11 = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
		P11.Value = iCurrent;
		DBCommand.Parameters.Add(P11);
		SqlParameter P12 = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
		P12.Value = iStatus;
		DBCommand.Parameters.Add(P12);

		DBConnection.Open();
		DBCommand.ExecuteNonQuery();

		int iOut = (int)P1.Value;
		DBConnection.Close();
		return iOut;
	}
	/// <summary>
	/// Loads into a fresh object so this node's fields stay intact. The fresh IDX starts at 0,
	/// which makes a miss detectable. Because FindByName loads with maxLevel -1, a match also
	/// brings in its whole section tree.
	/// </summary>
	public int CheckNameDB(String connStr, DGDrugPairChapter ap)
	{
	    DGDrugPairChapter aNew = new DGDrugPairChapter();
		aNew.FindByName(connStr,ap.ChName, ap.XSource_IDX, ap.XParent_IDX);
		// When several rows match, the first row read supplies the key. -1 makes EditDB choose the
		// add procedure.
		if (aNew.IDX > 0) return aNew.IDX;
		return -1;
	}
	/// <summary>
	/// Adds or updates each node from this one onward and passes the resulting key down to its
	/// sections. Like AddDB, it returns the first positive key the procedures give back.
	/// </summary>
	public int EditDB(String connStr, bool fChild, bool fCheckName)
	{
        DGDrugPairChapter cur = this;
        int iOut = 0;
        int iOut0 = 0;
        String sPrc = "";

		// Taken from the head node before the loop, so all siblings share one parent key.
		int XParent_IDXCur = XParent_IDX;
        while (cur != null)
        {
            cur.XParent_IDX = XParent_IDXCur;
            // With fCheckName, the lookup result replaces IDX. A name match is therefore edited
            // under the matched key, and a miss (-1) is inserted even if the node held a key
            // before.
            if (fCheckName) cur.IDX = CheckNameDB(connStr, cur);

            SqlConnection DBConnection=new SqlConnection(connStr);
            SqlConnection DBConnectionU = new SqlConnection(connStr);
            sPrc = "DrugPairChapterAdd";
            // The choice is made per node, so one chain can mix inserts and edits.
            if (cur.IDX > 0) sPrc = "DrugPairChapterEdit";
            SqlCommand DBCommand = new SqlCommand(sPrc, DBConnectionU);
            DBCommand.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter P1 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            P1.Direction = System.Data.ParameterDirection.ReturnValue;
            DBCommand.Parameters.Add(P1);

            if (String.IsNullOrEmpty(cur.XParent_TBL)) cur.XParent_TBL = "";
            if (String.IsNullOrEmpty(cur.XParent_OBJ)) cur.XParent_OBJ = "";

            SqlParameter P2 = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
            P2.Value = cur.XSource_IDX;
            DBCommand.Parameters.Add(P2);
            SqlParameter P3 = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
            P3.Value = cur.XParent_IDX;
            DBCommand.Parameters.Add(P3);
            SqlParameter P4 = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
            if (cur.XParent_TBL == null) P4.Value = System.DBNull.Value; else P4.Value = cur.XParent_TBL;
            DBCommand.Parameters.Add(P4);
            SqlParameter P5 = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
            if (cur.XParent_OBJ == null) P5.Value = System.DBNull.Value; else P5.Value = cur.XParent_OBJ;
            DBCommand.Parameters.Add(P5);
            SqlParameter P6 = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
            if (!cur.XCreateTime.HasValue) P6.Value = System.DBNull.Value; else P6.Value = cur.XCreateTime;
            DBCommand.Parameters.Add(P6);
            SqlParameter P7 = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
            if (!cur.XTime.HasValue) P7.Value = System.DBNull.Value; else P7.Value = cur.XTime;
            DBCommand.Parameters.Add(P7);
            SqlParameter P8 = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
            if (cur.XOwner == null) P8.Value = System.DBNull.Value; else P8.Value = cur.XOwner;
            DBCommand.Parameters.Add(P8);
            SqlParameter P9 = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
            P9.Value = cur.XReadPrvg;
            DBCommand.Parameters.Add(P9);
            SqlParameter P10 = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
            P10.Value = cur.XWritePrvg;
            DBCommand.Parameters.Add(P10);
            SqlParameter P11 = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
            P11.Value = cur.XCurrent;
            DBCommand.Parameters.Add(P11);
            SqlParameter P12 = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
            P12.Value = cur.XStatus;
            DBCommand.Parameters.Add(P12);
            SqlParameter P15 = new SqlParameter("@Chapter", System.Data.SqlDbType.NVarChar, 32);
            if (cur.Chapter == null) P15.Value = System.DBNull.Value; else P15.Value = cur.Chapter;
            DBCommand.Parameters.Add(P15);
            SqlParameter P16 = new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 128);
            if (cur.ChName == null) P16.Value = System.DBNull.Value; else P16.Value = cur.ChName;
            DBCommand.Parameters.Add(P16);
            SqlParameter P17 = new SqlParameter("@PictureFile", System.Data.SqlDbType.NVarChar, 1024);
            if (cur.ChPictureFile == null) P17.Value = System.DBNull.Value; else P17.Value = cur.ChPictureFile;
            DBCommand.Parameters.Add(P17);
            SqlParameter P18 = new SqlParameter("@VideoFile", System.Data.SqlDbType.NVarChar, 1024);
            if (cur.ChVideoFile == null) P18.Value = System.DBNull.Value; else P18.Value = cur.ChVideoFile;
            DBCommand.Parameters.Add(P18);
            SqlParameter P19 = new SqlParameter("@iSeq", System.Data.SqlDbType.Int, 4);
            P19.Value = cur.iSeq;
            DBCommand.Parameters.Add(P19);
            // Only the edit procedure receives @IDX. The add call carries no key.
            if (cur.IDX > 0)
            {
                SqlParameter P100 = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                P100.Value = cur.IDX;
                DBCommand.Parameters.Add(P100);
            }
            DBConnectionU.Open();
            DBCommand.ExecuteNonQuery();
            DBConnectionU.Close();
            // Whatever the procedure returns, on edit as well as add, becomes the node's key and
            // the sections' parent key.
            iOut = (int)P1.Value;

            if (fChild)
            {

                if (cur.aDrugPairSection != null)
                {

                    // The sections get the returned key before it is written to cur.IDX, so they
                    // always see the saved value.
                    cur.aDrugPairSection.XParent_IDX = iOut;
                    cur.aDrugPairSection.EditDB(connStr, fChild, fCheckName);

                }

            }

            if (iOut0 <= 0) iOut0 = iOut;

            cur.IDX = iOut;
            cur = cur.next;
        }
        // Logs the last procedure name used, the head node's Chapter and ChName, and the returned
        // key.
        System.Console.WriteLine("DGDrugPairChapter " + sPrc + " " + Chapter + " " + ChName + " => " + iOut0);
        return iOut0;
	}

	/// <summary>
	/// Deletes each node's row through DrugPairChapterDelete, after its sections when fChild is
	/// set. It returns 1 after a full pass. At the first node with IDX of zero or less it returns 0
	/// and stops, though with fChild that node's sections have already been deleted. The in-memory
	/// objects keep their keys and links.
	/// </summary>
	public int DeleteDB(String connStr, bool fChild)
	{

	    DGDrugPairChapter cur = this;
	    while (cur != null)
	    {
	    // Sections are removed before their chapter row.
	    if (fChild)
	    {

	    if (cur.aDrugPairSection != null)
	    {

		cur.aDrugPairSection.DeleteDB(connStr,fChild);

	    }

	    }

	    if (cur.IDX <= 0) return 0;

		SqlConnection DBConnection = new SqlConnection(connStr);
		SqlCommand DBCommand = new SqlCommand("DrugPairChapterDelete", DBConnection);
		DBCommand.CommandType = System.Data.CommandType.StoredProcedure;
		SqlParameter P1 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
		P1.Direction = System.Data.ParameterDirection.ReturnValue;
		DBCommand.Parameters.Add(P1);

		SqlParameter P2 = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
		P2.Value = cur.IDX;
		DBCommand.Parameters.Add(P2);

		DBConnection.Open();
		DBCommand.ExecuteNonQuery();
		DBConnection.Close();

	    cur = cur.next;
	    }
	    return 1;
	}

	/// <summary>
	/// Builds "id : Chapter : Name" from the current row with that key and does not touch this
	/// object. For example, key 7 with Chapter "A" and a null Name gives "7 : A". With no matching
	/// row it returns just "7".
	/// </summary>
	public String GetDisplayStr(String connStr, int iID)
	{
		String sOut = iID.ToString();
		String sQuery;
		sQuery = "SELECT Chapter,Name";
		sQuery += " FROM DrugPairChapter WHERE XCurrent=1 AND IDX="+ iID.ToString();
		SqlConnection DBConnection = new SqlConnection(connStr);
		SqlCommand DBCommand = new SqlCommand(sQuery, DBConnection);
		DBConnection.Open();
		SqlDataReader DBReader;
		DBReader = DBCommand.ExecuteReader();

		while (DBReader.Read())
		{
			if (!DBReader.IsDBNull(0)) sOut = sOut + " : " + DBReader.GetString(0);
			if (!DBReader.IsDBNull(1)) sOut = sOut + " : " + DBReader.GetString(1);
		}

		DBReader.Close();
		DBConnection.Close();
		return sOut;
	}

	/// <summary>
	/// Loads the row with that key, whatever its XCurrent value, into this node along with sections
	/// down to maxLevel. It returns 1 whether or not a row was found. With no row, the object keeps
	/// its previous values.
	/// </summary>
	public int GetDB(String connStr, int iID, int cLevel, int maxLevel)
	{
	    String myQuery = "SELECT * FROM DrugPairChapter WHERE IDX="+ iID.ToString();

            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
	    return 1;
	}
	/// <summary>
	/// The query lists the requested row and every other row that shares its parent, with no
	/// XCurrent filter. The first row the reader returns fills this node, and the rest are chained
	/// after it.
	/// </summary>
	public int GetDBx(String connStr, int iID, int cLevel, int maxLevel)
	{
	    String myQuery = "SELECT * FROM DrugPairChapter WHERE IDX="+ iID.ToString() + " UNION ALL SELECT * FROM DrugPairChapter WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM DrugPairChapter WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();

            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
	    return 1;
	}
	/// <summary>
	/// Loads the current rows under the given parent key as a sibling chain starting at this node.
	/// </summary>
	public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
	{
	    String myQuery = "SELECT * from DrugPairChapter where XParent_IDX = "+ iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
	    return 1;
	}
    /// <summary>
    /// Fills the chain by column position, so the query must return IDX, XSource_IDX, XParent_IDX,
    /// XParent_TBL, XParent_OBJ, XCreateTime, XTime, XOwner, XReadPrvg, XWritePrvg, XCurrent,
    /// XStatus, Chapter, Name, PictureFile, VideoFile and iSeq in that order. A null column leaves
    /// the field's earlier value, which is the constructor default for appended nodes.
    /// </summary>
    public int GetDBbySql(String connStr, String myQuery, int cLevel, int maxLevel)
	{
	    DGDrugPairChapter cur;
	    DGDrugPairChapter last = null;

		SqlConnection DBConnection=new SqlConnection(connStr);
		SqlCommand DBCommand=new SqlCommand(myQuery, DBConnection);
		DBConnection.Open();
		SqlDataReader DBReader;
		DBReader=DBCommand.ExecuteReader();
		int iCount = 0;
		while (DBReader.Read())
		{
		// The first row reuses this object, so the caller's reference becomes the chain head. With
		// no rows, this node and its existing next are left untouched.
		if (iCount == 0) cur = this; else cur = new DGDrugPairChapter();

		iCount++;
		// The link is set when the next row arrives. With a single row, an existing next on this
		// node therefore survives.
		if (last != null) last.next = cur;
		    if(!DBReader.IsDBNull(0)) cur.IDX = DBReader.GetInt32(0);
		    if(!DBReader.IsDBNull(1)) cur.XSource_IDX = DBReader.GetInt32(1);
		    if(!DBReader.IsDBNull(2)) cur.XParent_IDX = DBReader.GetInt32(2);
		    if(!DBReader.IsDBNull(3)) cur.XParent_TBL = DBReader.GetString(3);
		    if(!DBReader.IsDBNull(4)) cur.XParent_OBJ = DBReader.GetString(4);
		    if(!DBReader.IsDBNull(5)) cur.XCreateTime = DBReader.GetDateTime(5);
		    if(!DBReader.IsDBNull(6)) cur.XTime = DBReader.GetDateTime(6);
		    if(!DBReader.IsDBNull(7)) cur.XOwner = DBReader.GetString(7);
		    if(!DBReader.IsDBNull(8)) cur.XReadPrvg = DBReader.GetInt32(8);
		    if(!DBReader.IsDBNull(9)) cur.XWritePrvg = DBReader.GetInt32(9);
		    if(!DBReader.IsDBNull(10)) cur.XCurrent = DBReader.GetInt32(10);
		    if(!DBReader.IsDBNull(11)) cur.XStatus = DBReader.GetInt32(11);
		    if(!DBReader.IsDBNull(12)) cur.Chapter = DBReader.GetString(12);
		    if(!DBReader.IsDBNull(13)) cur.ChName = DBReader.GetString(13);
		    if(!DBReader.IsDBNull(14)) cur.ChPictureFile = DBReader.GetString(14);
		    if(!DBReader.IsDBNull(15)) cur.ChVideoFile = DBReader.GetString(15);
		    if(!DBReader.IsDBNull(16)) cur.iSeq = DBReader.GetInt32(16);

		// A negative maxLevel loads sections without limit. Otherwise a level is loaded while
		// cLevel+1 < maxLevel. For example, cLevel 0 and maxLevel 2 loads sections at level 1 but
		// not their children, since 2 < 2 fails. maxLevel 1 loads no sections.
		if (maxLevel < 0 || cLevel+1 < maxLevel)
		{
		    // Replaces any section list the node held before.
		    cur.aDrugPairSection = new DGDrugPairSection();
		    cur.aDrugPairSection.GetDBbyPar(connStr, cur.IDX, cLevel+1, maxLevel);
		}
		last = cur;

		}
		DBReader.Close();
		DBConnection.Close();
		return 1;
	}

	/// <summary>
	/// Returns the 13 header columns in the order GetDBHeadbySql reads them, with Name at position
	/// 12. The header queries in this class and the $HEADFIELDS substitution use the same list.
	/// </summary>
	public String GetDBHeadFields()
	{
	    String myValues = "DrugPairChapter.IDX,DrugPairChapter.XSource_IDX,DrugPairChapter.XParent_IDX,DrugPairChapter.XParent_TBL,DrugPairChapter.XParent_OBJ,DrugPairChapter.XCreateTime,DrugPairChapter.XTime,DrugPairChapter.XOwner,DrugPairChapter.XReadPrvg,DrugPairChapter.XWritePrvg,DrugPairChapter.XCurrent,DrugPairChapter.XStatus,DrugPairChapter.Name";
	    return myValues;
	}
	/// <summary>
	/// Header-only load of one key, whatever its XCurrent value. The sections are loaded
	/// header-only as well.
	/// </summary>
	public int GetDBHead(String connStr, int iID, int cLevel, int maxLevel)
	{
	    String myQuery = "SELECT DrugPairChapter.IDX,DrugPairChapter.XSource_IDX,DrugPairChapter.XParent_IDX,DrugPairChapter.XParent_TBL,DrugPairChapter.XParent_OBJ,DrugPairChapter.XCreateTime,DrugPairChapter.XTime,DrugPairChapter.XOwner,DrugPairChapter.XReadPrvg,DrugPairChapter.XWritePrvg,DrugPairChapter.XCurrent,DrugPairChapter.XStatus,DrugPairChapter.Name FROM DrugPairChapter WHERE IDX="+ iID.ToString();

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
	    return 1;
	}
	/// <summary>
	/// Header-only load of the current rows under a parent key.
	/// </summary>
	public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel)
	{
	    String myQuery = "SELECT DrugPairChapter.IDX,DrugPairChapter.XSource_IDX,DrugPairChapter.XParent_IDX,DrugPairChapter.XParent_TBL,DrugPairChapter.XParent_OBJ,DrugPairChapter.XCreateTime,DrugPairChapter.XTime,DrugPairChapter.XOwner,DrugPairChapter.XReadPrvg,DrugPairChapter.XWritePrvg,DrugPairChapter.XCurrent,DrugPairChapter.XStatus,DrugPairChapter.Name from DrugPairChapter where XParent_IDX = "+ iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
	    return 1;
	}
	/// <summary>
	/// sFilter is appended directly after the FROM clause, and " AND DrugPairChapter.XCurrent = 1"
	/// follows it, so the filter must supply the WHERE. For example, "WHERE DrugPairChapter.iSeq=2"
	/// gives "... from DrugPairChapter WHERE DrugPairChapter.iSeq=2 AND DrugPairChapter.XCurrent =
	/// 1". An empty filter gives just "WHERE DrugPairChapter.XCurrent = 1".
	/// </summary>
	public int GetDBHeadbyFilter(String connStr, String sFilter, int cLevel, int maxLevel)
	{
	    String myQuery = "SELECT DrugPairChapter.IDX,DrugPairChapter.XSource_IDX,DrugPairChapter.XParent_IDX,DrugPairChapter.XParent_TBL,DrugPairChapter.XParent_OBJ,DrugPairChapter.XCreateTime,DrugPairChapter.XTime,DrugPairChapter.XOwner,DrugPairChapter.XReadPrvg,DrugPairChapter.XWritePrvg,DrugPairChapter.XCurrent,DrugPairChapter.XStatus,DrugPairChapter.Name from DrugPairChapter ";

	    if (sFilter != null && sFilter != "") myQuery += sFilter +" AND DrugPairChapter.XCurrent = 1";
	    else myQuery += " WHERE DrugPairChapter.XCurrent = 1";
	    GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
	    return 1;
	}
	/// <summary>
	/// The query already ends in "WHERE XCurrent = 1", so sFilter must begin with a connective such
	/// as AND. For example, IsDistinct true, nMax 5 and "AND Name LIKE 'x%'" yield "SELECT
	/// DISTINCT TOP 5 ... WHERE XCurrent = 1 AND Name LIKE 'x%' AND DrugPairChapter.XCurrent = 1".
	/// nMax of zero or less adds no TOP.
	/// </summary>
	public int GetDBHeadbyFilterX(String connStr, String sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
	{
	    String myQuery = "SELECT ";
	    if (IsDistinct) myQuery += " DISTINCT";
	    if (nMax > 0) myQuery += " TOP " +nMax.ToString();
	    myQuery += " DrugPairChapter.IDX,DrugPairChapter.XSource_IDX,DrugPairChapter.XParent_IDX,DrugPairChapter.XParent_TBL,DrugPairChapter.XParent_OBJ,DrugPairChapter.XCreateTime,DrugPairChapter.XTime,DrugPairChapter.XOwner,DrugPairChapter.XReadPrvg,DrugPairChapter.XWritePrvg,DrugPairChapter.XCurrent,DrugPairChapter.XStatus,DrugPairChapter.Name from DrugPairChapter WHERE XCurrent = 1 ";

	    if (sFilter != null && sFilter != "") myQuery += sFilter +" AND DrugPairChapter.XCurrent = 1";
	    GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
	    return 1;
	}
    /// <summary>
    /// Every $HEADFIELDS in the caller's query becomes the 13-column header list, so the columns
    /// line up with the positions GetDBHeadbySql reads.
    /// </summary>
    public int GetDBHeadbySqlX(String connStr, String sQuery, int cLevel, int maxLevel)
	{
	    String myQuery = sQuery.Replace("$HEADFIELDS","DrugPairChapter.IDX,DrugPairChapter.XSource_IDX,DrugPairChapter.XParent_IDX,DrugPairChapter.XParent_TBL,DrugPairChapter.XParent_OBJ,DrugPairChapter.XCreateTime,DrugPairChapter.XTime,DrugPairChapter.XOwner,DrugPairChapter.XReadPrvg,DrugPairChapter.XWritePrvg,DrugPairChapter.XCurrent,DrugPairChapter.XStatus,DrugPairChapter.Name");

	    GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
	    return 1;
	}
    /// <summary>
    /// Same chain building and level rule as GetDBbySql, but it reads only the 13 header columns.
    /// Chapter, PictureFile, VideoFile and iSeq are not read and keep their earlier values, and
    /// sections load header-only through GetDBHeadbyPar.
    /// </summary>
    public int GetDBHeadbySql(String connStr, String myQuery, int cLevel, int maxLevel)
	{
	    DGDrugPairChapter cur;
	    DGDrugPairChapter last = null;

		SqlConnection DBConnection=new SqlConnection(connStr);
		SqlCommand DBCommand=new SqlCommand(myQuery, DBConnection);
		DBConnection.Open();
		SqlDataReader DBReader;
		DBReader=DBCommand.ExecuteReader();
		int iCount = 0;
		while (DBReader.Read())
		{
		if (iCount == 0) cur = this; else cur = new DGDrugPairChapter();

		iCount++;
		if (last != null) last.next = cur;
		    if(!DBReader.IsDBNull(0)) cur.IDX = DBReader.GetInt32(0);
		    if(!DBReader.IsDBNull(1)) cur.XSource_IDX = DBReader.GetInt32(1);
		    if(!DBReader.IsDBNull(2)) cur.XParent_IDX = DBReader.GetInt32(2);
		    if(!DBReader.IsDBNull(3)) cur.XParent_TBL = DBReader.GetString(3);
		    if(!DBReader.IsDBNull(4)) cur.XParent_OBJ = DBReader.GetString(4);
		    if(!DBReader.IsDBNull(5)) cur.XCreateTime = DBReader.GetDateTime(5);
		    if(!DBReader.IsDBNull(6)) cur.XTime = DBReader.GetDateTime(6);
		    if(!DBReader.IsDBNull(7)) cur.XOwner = DBReader.GetString(7);
		    if(!DBReader.IsDBNull(8)) cur.XReadPrvg = DBReader.GetInt32(8);
		    if(!DBReader.IsDBNull(9)) cur.XWritePrvg = DBReader.GetInt32(9);
		    if(!DBReader.IsDBNull(10)) cur.XCurrent = DBReader.GetInt32(10);
		    // Marks the node as header-only by adding the enum value to the stored status.
		    if(!DBReader.IsDBNull(11)) cur.XStatus = DBReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
		    // Position 12 is Name in the header column list, whereas in the full row it holds
		    // Chapter.
		    if(!DBReader.IsDBNull(12)) cur.ChName = DBReader.GetString(12);

		if (maxLevel < 0 || cLevel+1 < maxLevel)
		{
		    cur.aDrugPairSection = new DGDrugPairSection();
		    cur.aDrugPairSection.GetDBHeadbyPar(connStr, cur.IDX, cLevel+1, maxLevel);
		}
		last = cur;

		}
		DBReader.Close();
		DBConnection.Close();
		return 1;
	}

    /// <summary>
    /// Header-only load that also appends each node to aList in row order, before its sections are
    /// fetched. aList must not be null if any row comes back.
    /// </summary>
    public int GetDBHeadbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
	{
	    DGDrugPairChapter cur;
	    DGDrugPairChapter last = null;

		SqlConnection DBConnection=new SqlConnection(connStr);
		SqlCommand DBCommand=new SqlCommand(myQuery, DBConnection);
		DBConnection.Open();
		SqlDataReader DBReader;
		DBReader=DBCommand.ExecuteReader();
		int iCount = 0;
		while (DBReader.Read())
		{
		if (iCount == 0) cur = this; else cur = new DGDrugPairChapter();

		iCount++;
		if (last != null) last.next = cur;
		    if(!DBReader.IsDBNull(0)) cur.IDX = DBReader.GetInt32(0);
		    if(!DBReader.IsDBNull(1)) cur.XSource_IDX = DBReader.GetInt32(1);
		    if(!DBReader.IsDBNull(2)) cur.XParent_IDX = DBReader.GetInt32(2);
		    if(!DBReader.IsDBNull(3)) cur.XParent_TBL = DBReader.GetString(3);
		    if(!DBReader.IsDBNull(4)) cur.XParent_OBJ = DBReader.GetString(4);
		    if(!DBReader.IsDBNull(5)) cur.XCreateTime = DBReader.GetDateTime(5);
		    if(!DBReader.IsDBNull(6)) cur.XTime = DBReader.GetDateTime(6);
		    if(!DBReader.IsDBNull(7)) cur.XOwner = DBReader.GetString(7);
		    if(!DBReader.IsDBNull(8)) cur.XReadPrvg = DBReader.GetInt32(8);
		    if(!DBReader.IsDBNull(9)) cur.XWritePrvg = DBReader.GetInt32(9);
		    if(!DBReader.IsDBNull(10)) cur.XCurrent = DBReader.GetInt32(10);
		    if(!DBReader.IsDBNull(11)) cur.XStatus = DBReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
		    if(!DBReader.IsDBNull(12)) cur.ChName = DBReader.GetString(12);
		    // The list holds the same objects that form the chain, so changes through either are
		    // visible in both.
		    aList.Add(cur);

		if (maxLevel < 0 || cLevel+1 < maxLevel)
		{
		    cur.aDrugPairSection = new DGDrugPairSection();
		    cur.aDrugPairSection.GetDBHeadbyPar(connStr, cur.IDX, cLevel+1, maxLevel);
		}
		last = cur;

		}
		DBReader.Close();
		DBConnection.Close();
		return 1;
	}

    /// <summary>
    /// Full-row load that also appends each chapter node to aList in row order. Sections are loaded
    /// as in GetDBbySql but are not added to the list.
    /// </summary>
    public int GetDBbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
	{
	    DGDrugPairChapter cur;
	    DGDrugPairChapter last = null;

		SqlConnection DBConnection=new SqlConnection(connStr);
		SqlCommand DBCommand=new SqlCommand(myQuery, DBConnection);
		DBConnection.Open();
		SqlDataReader DBReader;
		DBReader=DBCommand.ExecuteReader();
		int iCount = 0;
		while (DBReader.Read())
		{
		if (iCount == 0) cur = this; else cur = new DGDrugPairChapter();

		iCount++;
		if (last != null) last.next = cur;
		if(!DBReader.IsDBNull(0)) cur.IDX = DBReader.GetInt32(0);
		    if(!DBReader.IsDBNull(1)) cur.XSource_IDX = DBReader.GetInt32(1);
		    if(!DBReader.IsDBNull(2)) cur.XParent_IDX = DBReader.GetInt32(2);
		    if(!DBReader.IsDBNull(3)) cur.XParent_TBL = DBReader.GetString(3);
		    if(!DBReader.IsDBNull(4)) cur.XParent_OBJ = DBReader.GetString(4);
		    if(!DBReader.IsDBNull(5)) cur.XCreateTime = DBReader.GetDateTime(5);
		    if(!DBReader.IsDBNull(6)) cur.XTime = DBReader.GetDateTime(6);
		    if(!DBReader.IsDBNull(7)) cur.XOwner = DBReader.GetString(7);
		    if(!DBReader.IsDBNull(8)) cur.XReadPrvg = DBReader.GetInt32(8);
		    if(!DBReader.IsDBNull(9)) cur.XWritePrvg = DBReader.GetInt32(9);
		    if(!DBReader.IsDBNull(10)) cur.XCurrent = DBReader.GetInt32(10);
		    if(!DBReader.IsDBNull(11)) cur.XStatus = DBReader.GetInt32(11);
		    if(!DBReader.IsDBNull(12)) cur.Chapter = DBReader.GetString(12);
		    if(!DBReader.IsDBNull(13)) cur.ChName = DBReader.GetString(13);
		    if(!DBReader.IsDBNull(14)) cur.ChPictureFile = DBReader.GetString(14);
		    if(!DBReader.IsDBNull(15)) cur.ChVideoFile = DBReader.GetString(15);
		    if(!DBReader.IsDBNull(16)) cur.iSeq = DBReader.GetInt32(16);

		aList.Add(cur);
		if (maxLevel < 0 || cLevel+1 < maxLevel)
		{
		    cur.aDrugPairSection = new DGDrugPairSection();
		    cur.aDrugPairSection.GetDBbyPar(connStr, cur.IDX, cLevel+1, maxLevel);
		}
		last = cur;

		}
		DBReader.Close();
		DBConnection.Close();
		return 1;
	}

	/// <summary>
	/// Adds the keys, as boxed ints, of current rows with that source and exact name to aList,
	/// without changing this object or filtering by parent. A null name is sent as "".
	/// </summary>
	public void FindByName(String connStr, String sValue, int iSource, ArrayList aList)
	{

		String myQuery = "SELECT IDX from DrugPairChapter where XCurrent = 1 AND XSource_IDX="+ iSource.ToString() + " AND Name = @Name";

		SqlConnection DBConnection = new SqlConnection(connStr);
		SqlCommand DBCommand = new SqlCommand(myQuery, DBConnection);
		DBCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 128) { Value = sValue ?? "" });
		DBConnection.Open();
		SqlDataReader DBReader;
		DBReader = DBCommand.ExecuteReader();

		while (DBReader.Read())
		{
		    if (!DBReader.IsDBNull(0)) aList.Add(DBReader.GetInt32(0));
		}
		DBReader.Close();
		DBConnection.Close();
	}
	/// <summary>
	/// Loads the current rows matching source and name, plus the parent when iParent is positive,
	/// with unlimited section depth. With no match, the object stays as it was, which CheckNameDB
	/// relies on.
	/// </summary>
	public void FindByName(String connStr, String sValue, int iSource, int iParent)
	{
		String myFields = "*";
		String myQuery;

		// The name is inlined as a Unicode literal with single quotes doubled, so "a'b" becomes
		// N'a''b'. String.Format has no arguments here and returns its input unchanged.
		myQuery = "SELECT " + myFields + " from DrugPairChapter where XCurrent = 1 AND XSource_IDX="+ iSource.ToString() + (iParent > 0 ? String.Format(" AND XParent_IDX="+ iParent.ToString()) : "") + " AND Name = N'" + (sValue ?? "").Replace("'", "''") + "'";

		GetDBbySql(connStr, myQuery, 0,-1);
	}


	/// <summary>
	/// Follows next to the final node. A node with no successor returns itself.
	/// </summary>
	public DGDrugPairChapter GetLast()
	{
	    DGDrugPairChapter cur = this;
	    while (cur != null)
	    {
		if (cur.next == null) return cur;
		cur = cur.next;
	    }
		return null;
	}

	/// <summary>
	/// Copies bp's chain into this one. The first source node goes into this object, and later ones
	/// into new nodes linked after it. IDX is not copied, so this keeps its own key and new nodes
	/// have 0. A later EditDB without fCheckName would therefore insert them. A null bp returns 0;
	/// otherwise it returns 1.
	/// </summary>
	public int XCopy(DGDrugPairChapter bp)
	{
	    if (bp == null) return 0;
		int iCount = 0;
		DGDrugPairChapter last = null;
		DGDrugPairChapter aDrugPareDrugSec = this;
		DGDrugPairChapter cur = aDrugPareDrugSec;
		while (bp != null)
		{
		// Creates nodes only from the second source node on. If bp has one node, this node's
		// existing next is kept.
		if (iCount != 0)
		{
		    cur = new DGDrugPairChapter();
		    last.next = cur;
		}
		iCount++;
		    cur.XSource_IDX = bp.XSource_IDX;
		    cur.XParent_IDX = bp.XParent_IDX;
		    cur.XParent_TBL = bp.XParent_TBL;
		    cur.XParent_OBJ = bp.XParent_OBJ;
		    cur.XCreateTime = bp.XCreateTime;
		    cur.XTime = bp.XTime;
		    cur.XOwner = bp.XOwner;
		    cur.XReadPrvg = bp.XReadPrvg;
		    cur.XWritePrvg = bp.XWritePrvg;
		    cur.XCurrent = bp.XCurrent;
		    cur.XStatus = bp.XStatus;
		    cur.Chapter = bp.Chapter;
		    cur.ChName = bp.ChName;
		    cur.ChPictureFile = bp.ChPictureFile;
		    cur.ChVideoFile = bp.ChVideoFile;
		    cur.iSeq = bp.iSeq;

		// Sections are copied into a new list through their own XCopy. When the source has none,
		// the target's existing section list is kept.
		if (bp.aDrugPairSection != null)
		{

		    cur.aDrugPairSection = new DGDrugPairSection();
		    cur.aDrugPairSection.XCopy(bp.aDrugPairSection);

		}
		last = cur;

		bp = bp.next;
		}
	    return 1;
	}

    /// <summary>
    /// Plain-text dump, one "label: value" line per field, with nind leading spaces. iopt above
    /// zero adds the bookkeeping fields. A node with IDX of zero or less yields "", which also
    /// drops every sibling after it, since siblings are rendered from inside this call.
    /// </summary>
    public String ToString(int nind,int iopt)
    {
        String sOut = "";
        if (IDX <= 0) return sOut;

        String sInd = "";
        for (int j = 0; j < nind; j++) sInd += " ";

        sOut += sInd + "*IDX: " + IDX.ToString() + "\r\n";
        if (iopt > 0)
        {
        sOut += sInd + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
        sOut += sInd + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
        sOut += sInd + "XParent_TBL: " + XParent_TBL + "\r\n";
        sOut += sInd + "XParent_OBJ: " + XParent_OBJ + "\r\n";
        if (XCreateTime != null) sOut += sInd + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
        if (XTime != null) sOut += sInd + "XTime: " + XTime.ToString() + "\r\n";
        if (XOwner != null) sOut += sInd + "XOwner: " + XOwner + "\r\n";
        sOut += sInd + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
        sOut += sInd + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
        sOut += sInd + "XCurrent: " + XCurrent.ToString() + "\r\n";
        sOut += sInd + "XStatus: " + XStatus.ToString() + "\r\n";
        }
        sOut += sInd + "Chapter: " + Chapter + "\r\n";
        sOut += sInd + "Name: " + ChName + "\r\n";
        sOut += sInd + "PictureFile: " + ChPictureFile + "\r\n";
        sOut += sInd + "VideoFile: " + ChVideoFile + "\r\n";
        sOut += sInd + "iSeq: " + iSeq.ToString() + "\r\n";

		if (aDrugPairSection != null)
		{
		    sOut += sInd + "DrugPairSection:\r\n";
		    // Sections are indented two more spaces than their chapter.
		    sOut += aDrugPairSection.ToString(nind+2,iopt);
		}
		// Each field line already ends in CRLF, so the extra one leaves a blank line between
		// siblings.
		if (next != null) sOut += "\r\n" + next.ToString(nind,iopt);
        return sOut;
    }

    /// <summary>
    /// Renders each field as a MsoNormal paragraph, indented with nind non-breaking spaces. The key
    /// is a link of the form DGDrugPairChapter:IDX, and the content strings are HTML-encoded. As in
    /// ToString, a node without a positive IDX ends the output for itself and its later siblings.
    /// </summary>
    public String ToHTML(int nind)
    {
        String sOut = "";
        if (IDX <= 0) return sOut;

        String sInd = "";
        for (int j = 0; j < nind; j++) sInd += "&nbsp;";

        sOut += "<P class=\"MsoNormal\"><span>"+sInd+"<b>*DrugPairChapter: </b></span><a href=\"DGDrugPairChapter:" + IDX.ToString()+"\">" + IDX.ToString()+"</a></P>";
        sOut += "<P class=\"MsoNormal\"><span>"+sInd+"&nbsp;&nbsp;<b>Chapter: </b>" + System.Net.WebUtility.HtmlEncode(Chapter) + "</span></P>";
        sOut += "<P class=\"MsoNormal\"><span>"+sInd+"&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(ChName) + "</span></P>";
        sOut += "<P class=\"MsoNormal\"><span>"+sInd+"&nbsp;&nbsp;<b>PictureFile: </b>" + System.Net.WebUtility.HtmlEncode(ChPictureFile) + "</span></P>";
        sOut += "<P class=\"MsoNormal\"><span>"+sInd+"&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(ChVideoFile) + "</span></P>";
        sOut += "<P class=\"MsoNormal\"><span>"+sInd+"&nbsp;&nbsp;<b>iSeq: </b>" + iSeq.ToString() + "</span></P>";

		if (aDrugPairSection != null)
		{
		    sOut += aDrugPairSection.ToHTML(nind+2);
		}
		if (next != null) sOut += next.ToHTML(nind);
        return sOut;
    }

    /// <summary>
    /// Text dump whose header line embeds a marker. For example, IDX 42 gives
    /// "*DrugPairChapter:&lt;&lt;42@DGDrugPairChapter:42&gt;&gt;". Unlike ToString, siblings follow
    /// with no blank line between them.
    /// </summary>
    public String ToTagString(int nind)
    {
        String sOut = "";
        if (IDX <= 0) return sOut;

        String sInd = "";
        for (int j = 0; j < nind; j++) sInd += " ";

        sOut += sInd + "*DrugPairChapter:<<" + IDX.ToString() + "@DGDrugPairChapter:" + IDX.ToString()+">>\r\n";
        sOut += sInd + "  Chapter: " + Chapter + "\r\n";
        sOut += sInd + "  Name: " + ChName + "\r\n";
        sOut += sInd + "  PictureFile: " + ChPictureFile + "\r\n";
        sOut += sInd + "  VideoFile: " + ChVideoFile + "\r\n";
        sOut += sInd + "  iSeq: " + iSeq.ToString() + "\r\n";

		if (aDrugPairSection != null)
		{
		    sOut += aDrugPairSection.ToTagString(nind+2);
		}
		if (next != null) sOut += next.ToTagString(nind);
        return sOut;
    }
    }//类
}
