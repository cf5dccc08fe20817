/*
 * Holds one row of the Acu12PathPart table as a node in a singly linked chain (next), and each
 * node can own a chain of ACAcu12PathSubPart children in aAcu12PathSubPart. The loaders run a SQL
 * query, fill this instance from the first row and append a new node for each further row, then
 * recurse into the sub parts until maxLevel is reached. AddDB and EditDB walk the chain and call a
 * stored procedure for each node. They write the returned key into IDX and then save each child
 * chain under that key. ToXML, ToString, ToHTML and ToTagString walk the same chain and the child
 * chains recursively to render them as text.
 */
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Acupuncture
{
/// <summary>
/// Data object for one Acu12PathPart record. Because of next, an instance is also the head of a
/// list of sibling records that share one parent.
/// </summary>
[System.Serializable]
public class ACAcu12PathPart
{
	/// <summary>
	/// Database key. A value of zero or less means the node is not stored, and the save, delete and
	/// render methods test for this.
	/// </summary>
	public int IDX;
	/// <summary>
	/// Goes with A12PathPartName in the name lookups done by FindByA12PathPartName and CheckNameDB.
	/// </summary>
	public int XSource_IDX;
	/// <summary>
	/// Key of the parent record. AddDB and EditDB copy the head node's value onto every node in the
	/// chain before saving it.
	/// </summary>
	public int XParent_IDX;
	/// <summary>
	/// When this is null or empty at save time, it is set to "Acu12PathSubSection".
	/// </summary>
	public string XParent_TBL;
	/// <summary>
	/// When this is null or empty at save time, it is set to "ACAcu12PathSubSection".
	/// </summary>
	public string XParent_OBJ;
	/// <summary>
	/// Nullable, so a missing database value stays null and is saved as DBNull. The constructor and
	/// Init both set it to the local time.
	/// </summary>
	public System.DateTime? XCreateTime;
	public System.DateTime? XTime;
	public string XOwner;
	public int XReadPrvg;
	public int XWritePrvg;
	/// <summary>
	/// Stored as an int cast from MDGVar.XCurrent. The queries that filter with XCurrent = 1 skip
	/// rows whose value is not 1.
	/// </summary>
	public int XCurrent;
	public int XStatus;
	/// <summary>
	/// The five content columns are read by position 12 to 16 in GetDBbySql, so their order must
	/// match the table's column order.
	/// </summary>
	public string A12PathPartSeq;
	public string A12PathPartName;
	public string A12PathPartContent;
	public string A12PathPartPictureFile;
	public string A12PathPartVideoFile;
	/// <summary>
	/// Head of the child chain. It is loaded only while the level limit allows, and it is saved
	/// with this node's IDX as its parent.
	/// </summary>
	public ACAcu12PathSubPart aAcu12PathSubPart;
	/// <summary>
	/// Next sibling in the chain, or null at the end of the chain.
	/// </summary>
	public ACAcu12PathPart next;

	//   <list name="aAcu12PathSubPart" pg="1" ly="2" hd="Acu12PathSubPart" tn="Acu12PathSubPartList" flist="IDX:BIGINT,XSource_IDX:BIGINT,XParent_IDX:BIGINT,XParent_TBL:STRING,XParent_OBJ:STRING,XCreateTime:DATETIME,XTime:DATETIME,XOwner:STRING,XReadPrvg:INT,XWritePrvg:INT,XCurrent:INT,XStatus:INT,A12PathMappingID:TEXT,A12PathMapping:TEXT,A12PathMappingType:TEXT,A12PathMappingPictureFile:TEXT,A12PathMappingVideoFile:TEXT,A12PathMappingPathID:TEXT,A12PathMappingPath:TEXT"/>

	// $PGLYDECLARATION:2$
    public void ResetLink(System.Collections.Generic.List<SubjectXX> aList)
    {
        // Visits every node from this one onward. For each node it rewrites A12PathPartContent
        // through Helper.RemoveLink and then Helper.SetLink, both of which take the field by ref,
        // and then passes aList on to the node's sub parts.
        for (ACAcu12PathPart p = this; p != null; p = p.next)
        {
            Helper.RemoveLink(ref p.A12PathPartContent);
            Helper.SetLink(ref p.A12PathPartContent, aList);
            if (p.aAcu12PathSubPart != null)
                p.aAcu12PathSubPart.ResetLink(aList);
        }
    }
    /// <summary>
    /// Set only by GetParentData. ToXML, the save methods and XCopy never read it.
    /// </summary>
    public ACAcu12PathSubSection aParent = null;	// for display only

	//   <method name="Init" level="3">
	// $PGLYINIT3:2$
    public ACAcu12PathPart()
    {
		// Stamps a new record with the current time, the user and privileges held in MDGVar, the
		// current flag and the Actived status. The save methods send these values exactly as they
		// are.
		XCreateTime = System.DateTime.Now;
		XTime = System.DateTime.Now;
		XOwner = MDGVar.CurrentUserID;
		XReadPrvg = MDGVar.ReadPrivilege;
		XWritePrvg = MDGVar.WritePrivilege;
		XCurrent = (int)MDGVar.XCurrent.Current;
		XStatus = (int)RecordStatusEnum.Actived;
	}
	/// <summary>
	/// Applies the same stamps as the constructor, so an instance that is reused can be stamped
	/// again before it is saved.
	/// </summary>
	public void Init()
    {
		XCreateTime = System.DateTime.Now;
		XTime = System.DateTime.Now;
		XOwner = MDGVar.CurrentUserID;
		XReadPrvg = MDGVar.ReadPrivilege;
		XWritePrvg = MDGVar.WritePrivilege;
		XCurrent = (int)MDGVar.XCurrent.Current;
		XStatus = (int)RecordStatusEnum.Actived;
	}
    /// <summary>
    /// Loads the parent sub section into aParent, but only when a parent key is set. cLevel and
    /// maxLevel are passed on so that the depth rule of the parent's loader applies.
    /// </summary>
    public void GetParentData(string connStr, int cLevel, int maxLevel)
    {
    	if (XParent_IDX > 0)
    	{
    		aParent = new ACAcu12PathSubSection();
    		aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
    	}
	}
    /// <summary>
    /// Uses a local object, so the aParent field is left as it is. Returns an empty string when
    /// there is no parent key.
    /// </summary>
    public string GetParentStr(string connStr)
    {
    	if (XParent_IDX > 0)
    	{
    		ACAcu12PathSubSection aParent = new ACAcu12PathSubSection();
    		return aParent.GetDisplayStr(connStr, XParent_IDX);
    	}
    	return "";
	}

	//   <method name="ToXML" level="3">
    public string ToXML(int iOne, string sTag, int iHead)
    {
		// Renders the chain as XML text. sTag wraps the output only when it is neither null nor
		// empty. When iHead > 0 the bookkeeping attributes are included. Content attributes are
		// written only when they are not null, and their values go through SecurityElement.Escape.
		string strXML = "";
		if (sTag != "" && sTag != null)
		{
			strXML += "<" + sTag + "> ";
		}
		// Each record becomes an ACAcu12PathPart element. Its fields are attributes of the
		// self-closing ACAcu12PathParttop child, and the sub-part list follows as a sibling
		// element.
		strXML += "<ACAcu12PathPart> ";
		strXML += "<ACAcu12PathParttop ";
		strXML += "IDX='" + IDX.ToString() + "' ";
		if (iHead > 0)
		{
			strXML += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
			strXML += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
			strXML += "XParent_TBL='" + XParent_TBL + "' ";
			strXML += "XParent_OBJ='" + XParent_OBJ + "' ";
			// The nullable DateTime is turned into text by string concatenation, so its format
			// follows the current culture.
			if (XCreateTime != null) strXML += "XCreateTime='" + XCreateTime + "' ";
			if (XTime != null) strXML += "XTime='" + XTime + "' ";
			if (XOwner != null) strXML += "XOwner='" + XOwner + "' ";
			strXML += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
			strXML += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
			strXML += "XCurrent='" + XCurrent.ToString() + "' ";
			strXML += "XStatus='" + XStatus.ToString() + "' ";
		}
		if (A12PathPartSeq != null)      strXML += "A12PathPartSeq='" + System.Security.SecurityElement.Escape(A12PathPartSeq) + "' ";
		if (A12PathPartName != null)      strXML += "A12PathPartName='" + System.Security.SecurityElement.Escape(A12PathPartName) + "' ";
		if (A12PathPartContent != null)      strXML += "A12PathPartContent='" + System.Security.SecurityElement.Escape(A12PathPartContent) + "' ";
		if (A12PathPartPictureFile != null)      strXML += "A12PathPartPictureFile='" + System.Security.SecurityElement.Escape(A12PathPartPictureFile) + "' ";
		if (A12PathPartVideoFile != null)      strXML += "A12PathPartVideoFile='" + System.Security.SecurityElement.Escape(A12PathPartVideoFile) + "' ";
		strXML += "/>";

		// The children are wrapped in an Acu12PathSubPartList tag and use the same iOne and iHead
		// settings.
		if (aAcu12PathSubPart != null) strXML += aAcu12PathSubPart.ToXML(iOne, "Acu12PathSubPartList", iHead);

		strXML += "</ACAcu12PathPart> ";
		// When iOne is 0, the following nodes are appended recursively with an empty tag, so a
		// single sTag wrapper surrounds the whole chain. For example, two nodes with sTag "L" give
		// "<L> <ACAcu12PathPart>…</ACAcu12PathPart>  <ACAcu12PathPart>…</ACAcu12PathPart> </L> ".
		// Any other iOne renders this node only.
		if (iOne == 0 && next != null) strXML += " " + next.ToXML(iOne, "", iHead);
		if (sTag != "" && sTag != null)
		{
			strXML += "</" + sTag + "> ";
		}
		return strXML;
	}

	// $PGLYDB:8$
    // 以下是資料庫存取程式
    // $PGLYDB:8$ level 0 Acu12PathPart
    public int AddDB(string connStr, bool fChild, bool fCheckName)
    {
		// iResult is the key returned for the current node. nResult is the key that the method
		// returns.
		int iResult = 0;
		int nResult = 0;
		string myProc = "";
		ACAcu12PathPart cur = this;
		// The head's parent key is read once before the loop, so every node in the chain is saved
		// under the same parent even if its own XParent_IDX was different.
		int iPar = XParent_IDX;
		while (cur != null)
		{
			cur.XParent_IDX = iPar;
		    // Each node gets its own connection and command, which are opened and closed around a
		    // single ExecuteNonQuery call.
		    System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(connStr);
	        System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand("Acu12PathPartAdd", myConn);
		    myCmd.CommandType = System.Data.CommandType.StoredProcedure;
		    // The stored procedure's return value carries the key of the inserted row and is read
		    // after the call.
		    System.Data.SqlClient.SqlParameter retPara = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
			retPara.Direction = System.Data.ParameterDirection.ReturnValue;
			myCmd.Parameters.Add(retPara);
            // Defaults are applied to the object itself before the parameters are built, so the
            // node keeps these names after the save.
            if (string.IsNullOrEmpty(cur.XParent_TBL))
                cur.XParent_TBL = "Acu12PathSubSection";
            if (string.IsNullOrEmpty(cur.XParent_OBJ))
                cur.XParent_OBJ = "ACAcu12PathSubSection";
		    // Parameter sizes follow the column sizes, for example 64 for owner and parent names,
		    // 32 for Seq, 128 for Name and 1024 for the file paths. Content is sent as NText.
		    System.Data.SqlClient.SqlParameter pXSource_IDX = new System.Data.SqlClient.SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
		    pXSource_IDX.Value = cur.XSource_IDX;
		    myCmd.Parameters.Add(pXSource_IDX);
		    System.Data.SqlClient.SqlParameter pXParent_IDX = new System.Data.SqlClient.SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
		    pXParent_IDX.Value = cur.XParent_IDX;
		    myCmd.Parameters.Add(pXParent_IDX);
		    System.Data.SqlClient.SqlParameter pXParent_TBL = new System.Data.SqlClient.SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
		    if (cur.XParent_TBL == null) pXParent_TBL.Value = System.DBNull.Value;
		    else pXParent_TBL.Value = cur.XParent_TBL;
		    myCmd.Parameters.Add(pXParent_TBL);
		    System.Data.SqlClient.SqlParameter pXParent_OBJ = new System.Data.SqlClient.SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
		    if (cur.XParent_OBJ == null) pXParent_OBJ.Value = System.DBNull.Value;
		    else pXParent_OBJ.Value = cur.XParent_OBJ;
		    myCmd.Parameters.Add(pXParent_OBJ);
		    System.Data.SqlClient.SqlParameter pXCreateTime = new System.Data.SqlClient.SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
		    if (cur.XCreateTime == null) pXCreateTime.Value = System.DBNull.Value;
		    else pXCreateTime.Value = cur.XCreateTime;
		    myCmd.Parameters.Add(pXCreateTime);
		    System.Data.SqlClient.SqlParameter pXTime = new System.Data.SqlClient.SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
		    if (cur.XTime == null) pXTime.Value = System.DBNull.Value;
		    else pXTime.Value = cur.XTime;
		    myCmd.Parameters.Add(pXTime);
		    System.Data.SqlClient.SqlParameter pXOwner = new System.Data.SqlClient.SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
		    if (cur.XOwner == null) pXOwner.Value = System.DBNull.Value;
		    else pXOwner.Value = cur.XOwner;
		    myCmd.Parameters.Add(pXOwner);
		    System.Data.SqlClient.SqlParameter pXReadPrvg = new System.Data.SqlClient.SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
		    pXReadPrvg.Value = cur.XReadPrvg;
		    myCmd.Parameters.Add(pXReadPrvg);
		    System.Data.SqlClient.SqlParameter pXWritePrvg = new System.Data.SqlClient.SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
		    pXWritePrvg.Value = cur.XWritePrvg;
		    myCmd.Parameters.Add(pXWritePrvg);
		    System.Data.SqlClient.SqlParameter pXCurrent = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
		    pXCurrent.Value = cur.XCurrent;
		    myCmd.Parameters.Add(pXCurrent);
		    System.Data.SqlClient.SqlParameter pXStatus = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
		    pXStatus.Value = cur.XStatus;
		    myCmd.Parameters.Add(pXStatus);
		    System.Data.SqlClient.SqlParameter pA12PathPartSeq = new System.Data.SqlClient.SqlParameter("@A12PathPartSeq", System.Data.SqlDbType.NVarChar, 32);
		    if (cur.A12PathPartSeq == null) pA12PathPartSeq.Value = System.DBNull.Value;
		    else pA12PathPartSeq.Value = cur.A12PathPartSeq;
		    myCmd.Parameters.Add(pA12PathPartSeq);
		    System.Data.SqlClient.SqlParameter pA12PathPartName = new System.Data.SqlClient.SqlParameter("@A12PathPartName", System.Data.SqlDbType.NVarChar, 128);
		    if (cur.A12PathPartName == null) pA12PathPartName.Value = System.DBNull.Value;
		    else pA12PathPartName.Value = cur.A12PathPartName;
		    myCmd.Parameters.Add(pA12PathPartName);
		    System.Data.SqlClient.SqlParameter pA12PathPartContent = new System.Data.SqlClient.SqlParameter("@A12PathPartContent", System.Data.SqlDbType.NText);
		    if (cur.A12PathPartContent == null) pA12PathPartContent.Value = System.DBNull.Value;
		    else pA12PathPartContent.Value = cur.A12PathPartContent;
		    myCmd.Parameters.Add(pA12PathPartContent);
		    System.Data.SqlClient.SqlParameter pA12PathPartPictureFile = new System.Data.SqlClient.SqlParameter("@A12PathPartPictureFile", System.Data.SqlDbType.NVarChar, 1024);
		    if (cur.A12PathPartPictureFile == null) pA12PathPartPictureFile.Value = System.DBNull.Value;
		    else pA12PathPartPictureFile.Value = cur.A12PathPartPictureFile;
		    myCmd.Parameters.Add(pA12PathPartPictureFile);
		    System.Data.SqlClient.SqlParameter pA12PathPartVideoFile = new System.Data.SqlClient.SqlParameter("@A12PathPartVideoFile", System.Data.SqlDbType.NVarChar, 1024);
		    if (cur.A12PathPartVideoFile == null) pA12PathPartVideoFile.Value = System.DBNull.Value;
		    else pA12PathPartVideoFile.Value = cur.A12PathPartVideoFile;
		    myCmd.Parameters.Add(pA12PathPartVideoFile);
		    myConn.Open();
		    myCmd.ExecuteNonQuery();
		    myConn.Close();
		    // The return value becomes the node's IDX, so later calls such as DeleteDB or EditDB
		    // target the new row.
		    iResult = (int)retPara.Value;
		    cur.IDX = iResult;
			// When fChild is set, the child chain is given the new key as its parent and is saved
			// through its EditDB rather than an add. fCheckName reaches the children only this
			// way, because it is not used for this node.
			if (fChild)
			{
				if (cur.aAcu12PathSubPart != null)
				{
				cur.aAcu12PathSubPart.XParent_IDX = iResult;
				cur.aAcu12PathSubPart.EditDB(connStr, fChild, fCheckName);
				}
			}
			// Keeps the first key that is greater than zero. For example, returns of 0, 15 and 16
			// give 0, then 15, and 15 stays. If every call returns zero or less, the last value is
			// kept.
			if (nResult <= 0)
				nResult = iResult;
			cur = cur.next;
		}
	    return nResult;
	}

	// $PGLYELSE$
    public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
    {
        // A key of zero or less returns 0 without any database call.
        if (iIDX <= 0)
        	return 0;
	    // Calls Acu12PathPartCopy with the source key and the new current and status values, then
	    // returns the procedure's return value. The fields of this instance are not changed.
	    System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(connStr);
        System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand("Acu12PathPartCopy", myConn);
	    myCmd.CommandType = System.Data.CommandType.StoredProcedure;
	    System.Data.SqlClient.SqlParameter retPara = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
		retPara.Direction = System.Data.ParameterDirection.ReturnValue;
		myCmd.Parameters.Add(retPara);

	    System.Data.SqlClient.SqlParameter pIDX = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
	    pIDX.Value = iIDX;
	    myCmd.Parameters.Add(pIDX);
	    System.Data.SqlClient.SqlParameter pXCurrent = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
	    pXCurrent.Value = iCurrent;
	    myCmd.Parameters.Add(pXCurrent);
	    System.Data.SqlClient.SqlParameter pXStatus = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
	    pXStatus.Value = iStatus;
	    myCmd.Parameters.Add(pXStatus);

	    myConn.Open();
	    myCmd.ExecuteNonQuery();
		int iResult = (int)retPara.Value;
		myConn.Close();
		return iResult;
	}

    /// <summary>
    /// Searches with a fresh object so that ap is not overwritten. The lookup matches on name and
    /// source, and on parent only when the parent key is above 0. Returns the key of the first
    /// match, or -1 when there is none. The lookup loads the match's full sub tree, because
    /// FindByA12PathPartName uses maxLevel -1.
    /// </summary>
    public int CheckNameDB(string connStr, ACAcu12PathPart ap)
    {
        ACAcu12PathPart ap2 = new ACAcu12PathPart();
        ap2.FindByA12PathPartName(connStr, ap.A12PathPartName, ap.XSource_IDX, ap.XParent_IDX);
        if (ap2.IDX > 0)
            return ap2.IDX;
        return -1;
    }

	// $PGLYDB:7$
    public int EditDB(string connStr, bool fChild, bool fCheckName)
    {
		// Saves every node in the chain. Each node is either added or edited depending on its IDX,
		// and the child chains are saved after their parent so they can use its key.
		ACAcu12PathPart cur = this;
		int iResult = 0;
		int nResult = 0;
		string myProc = "";
		int iPar = XParent_IDX;
		while (cur != null)
		{
			cur.XParent_IDX = iPar;
			// With fCheckName set, the stored IDX is replaced by the result of the name lookup. A
			// node that has no matching name therefore gets -1 and is added even if it had a key
			// before.
			if (fCheckName)
				cur.IDX = CheckNameDB(connStr, cur);
		    System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(connStr);
		    System.Data.SqlClient.SqlConnection myConn2 = new System.Data.SqlClient.SqlConnection(connStr);
			// Acu12PathPartAdd is used when IDX is zero or less, and Acu12PathPartEdit otherwise.
			// Only the edit call also gets the @IDX parameter further below.
			myProc = "Acu12PathPartAdd";
		    if (cur.IDX > 0) myProc = "Acu12PathPartEdit";
	        System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand(myProc, myConn2);
		    myCmd.CommandType = System.Data.CommandType.StoredProcedure;
		    System.Data.SqlClient.SqlParameter retPara = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
			retPara.Direction = System.Data.ParameterDirection.ReturnValue;
			myCmd.Parameters.Add(retPara);
            // Defaults are written into the node before the parameters read them, just as in
            // AddDB.
            if (string.IsNullOrEmpty(cur.XParent_TBL))
                cur.XParent_TBL = "Acu12PathSubSection";
            if (string.IsNullOrEmpty(cur.XParent_OBJ))
                cur.XParent_OBJ = "ACAcu12PathSubSection";
		    System.Data.SqlClient.SqlParameter pXSource_IDX = new System.Data.SqlClient.SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
		    pXSource_IDX.Value = cur.XSource_IDX;
		    myCmd.Parameters.Add(pXSource_IDX);
		    System.Data.SqlClient.SqlParameter pXParent_IDX = new System.Data.SqlClient.SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
		    pXParent_IDX.Value = cur.XParent_IDX;
		    myCmd.Parameters.Add(pXParent_IDX);
		    System.Data.SqlClient.SqlParameter pXParent_TBL = new System.Data.SqlClient.SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
		    if (cur.XParent_TBL == null) pXParent_TBL.Value = System.DBNull.Value;
		    else pXParent_TBL.Value = cur.XParent_TBL;
		    myCmd.Parameters.Add(pXParent_TBL);
		    System.Data.SqlClient.SqlParameter pXParent_OBJ = new System.Data.SqlClient.SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
		    if (cur.XParent_OBJ == null) pXParent_OBJ.Value = System.DBNull.Value;
		    else pXParent_OBJ.Value = cur.XParent_OBJ;
		    myCmd.Parameters.Add(pXParent_OBJ);
		    System.Data.SqlClient.SqlParameter pXCreateTime = new System.Data.SqlClient.SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
		    if (cur.XCreateTime == null) pXCreateTime.Value = System.DBNull.Value;
		    else pXCreateTime.Value = cur.XCreateTime;
		    myCmd.Parameters.Add(pXCreateTime);
		    System.Data.SqlClient.SqlParameter pXTime = new System.Data.SqlClient.SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
		    if (cur.XTime == null) pXTime.Value = System.DBNull.Value;
		    else pXTime.Value = cur.XTime;
		    myCmd.Parameters.Add(pXTime);
		    System.Data.SqlClient.SqlParameter pXOwner = new System.Data.SqlClient.SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
		    if (cur.XOwner == null) pXOwner.Value = System.DBNull.Value;
		    else pXOwner.Value = cur.XOwner;
		    myCmd.Parameters.Add(pXOwner);
		    System.Data.SqlClient.SqlParameter pXReadPrvg = new System.Data.SqlClient.SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
		    pXReadPrvg.Value = cur.XReadPrvg;
		    myCmd.Parameters.Add(pXReadPrvg);
		    System.Data.SqlClient.SqlParameter pXWritePrvg = new System.Data.SqlClient.SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
		    pXWritePrvg.Value = cur.XWritePrvg;
		    myCmd.Parameters.Add(pXWritePrvg);
		    System.Data.SqlClient.SqlParameter pXCurrent = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
		    pXCurrent.Value = cur.XCurrent;
		    myCmd.Parameters.Add(pXCurrent);
		    System.Data.SqlClient.SqlParameter pXStatus = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
		    pXStatus.Value = cur.XStatus;
		    myCmd.Parameters.Add(pXStatus);
		    System.Data.SqlClient.SqlParameter pA12PathPartSeq = new System.Data.SqlClient.SqlParameter("@A12PathPartSeq", System.Data.SqlDbType.NVarChar, 32);
		    if (cur.A12PathPartSeq == null) pA12PathPartSeq.Value = System.DBNull.Value;
		    else pA12PathPartSeq.Value = cur.A12PathPartSeq;
		    myCmd.Parameters.Add(pA12PathPartSeq);
		    System.Data.SqlClient.SqlParameter pA12PathPartName = new System.Data.SqlClient.SqlParameter("@A12PathPartName", System.Data.SqlDbType.NVarChar, 128);
		    if (cur.A12PathPartName == null) pA12PathPartName.Value = System.DBNull.Value;
		    else pA12PathPartName.Value = cur.A12PathPartName;
		    myCmd.Parameters.Add(pA12PathPartName);
		    System.Data.SqlClient.SqlParameter pA12PathPartContent = new System.Data.SqlClient.SqlParameter("@A12PathPartContent", System.Data.SqlDbType.NText);
		    if (cur.A12PathPartContent == null) pA12PathPartContent.Value = System.DBNull.Value;
		    else pA12PathPartContent.Value = cur.A12PathPartContent;
		    myCmd.Parameters.Add(pA12PathPartContent);
		    System.Data.SqlClient.SqlParameter pA12PathPartPictureFile = new System.Data.SqlClient.SqlParameter("@A12PathPartPictureFile", System.Data.SqlDbType.NVarChar, 1024);
		    if (cur.A12PathPartPictureFile == null) pA12PathPartPictureFile.Value = System.DBNull.Value;
		    else pA12PathPartPictureFile.Value = cur.A12PathPartPictureFile;
		    myCmd.Parameters.Add(pA12PathPartPictureFile);
		    System.Data.SqlClient.SqlParameter pA12PathPartVideoFile = new System.Data.SqlClient.SqlParameter("@A12PathPartVideoFile", System.Data.SqlDbType.NVarChar, 1024);
		    if (cur.A12PathPartVideoFile == null) pA12PathPartVideoFile.Value = System.DBNull.Value;
		    else pA12PathPartVideoFile.Value = cur.A12PathPartVideoFile;
		    myCmd.Parameters.Add(pA12PathPartVideoFile);
		    // @IDX is added last and only for edits, which matches the procedure chosen above.
		    if (cur.IDX > 0)
		    {
		    	System.Data.SqlClient.SqlParameter pIDX = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
		    	pIDX.Value = cur.IDX;
		    	myCmd.Parameters.Add(pIDX);
		    }
		    myConn2.Open();
		    myCmd.ExecuteNonQuery();
		    myConn2.Close();
		    // The procedure's return value is used as the node's key both for the children and,
		    // after they are saved, for cur.IDX.
		    iResult = (int)retPara.Value;
			if (fChild)
			{
				if (cur.aAcu12PathSubPart != null)
				{
				cur.aAcu12PathSubPart.XParent_IDX = iResult;
				cur.aAcu12PathSubPart.EditDB(connStr, fChild, fCheckName);
				}
			}
			// Keeps the first key that is greater than zero across the chain, with the same rule
			// as in AddDB.
			if (nResult <= 0)
				nResult = iResult;
			cur.IDX = iResult;
			cur = cur.next;
		}
		// Logs the procedure used for the last node, the head's name and the returned key.
		System.Console.WriteLine("ACAcu12PathPart {0} {1} => {2}",
			myProc, A12PathPartName, nResult);
		return nResult;
	}

	// $PGLYDB:6$
    public int DeleteDB(string connStr, bool fChild)
    {
		// Walks the chain and deletes each node's sub parts before the node's own row when fChild
		// is set.
		ACAcu12PathPart cur = this;
		while (cur != null)
		{
			if (fChild)
			{
				if (cur.aAcu12PathSubPart != null)
				{
					cur.aAcu12PathSubPart.DeleteDB(connStr, fChild);
				}
			}
			// A node with no key stops the walk and returns 0. Its children may already have been
			// deleted at this point, and the nodes after it are not visited.
			if (cur.IDX <= 0)
				return 0;
		    // Each row is removed through Acu12PathPartDelete with a connection of its own.
		    System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(connStr);
	        System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand("Acu12PathPartDelete", myConn);
		    myCmd.CommandType = System.Data.CommandType.StoredProcedure;
		    System.Data.SqlClient.SqlParameter retPara = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
			retPara.Direction = System.Data.ParameterDirection.ReturnValue;
			myCmd.Parameters.Add(retPara);
		    System.Data.SqlClient.SqlParameter pIDX = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
		    pIDX.Value = cur.IDX;
		    myCmd.Parameters.Add(pIDX);
		    myConn.Open();
		    myCmd.ExecuteNonQuery();
		    myConn.Close();
			cur = cur.next;
		}
	    // Returns 1 only when every node in the chain had a key and was passed to the delete
	    // procedure.
	    return 1;
	}

	// $PGLYDB:2$
    public string GetDisplayStr(string connStr, int iID)
    {
        // Starts with the key and appends " : Seq" and " : Name" for each current row that has
        // those columns set. For example, key 7 with Seq "3" and Name "Foo" gives "7 : 3 : Foo".
        // When no row is found the result is just "7".
        string res = iID.ToString() ?? "";
        string sql = "SELECT A12PathPartSeq,A12PathPartName FROM Acu12PathPart WHERE XCurrent=1 AND IDX=" + iID.ToString();

	    System.Data.SqlClient.SqlConnection  myConn = new System.Data.SqlClient.SqlConnection(connStr);
      	System.Data.SqlClient.SqlCommand  myCmd = new System.Data.SqlClient.SqlCommand(sql, myConn);   
		myConn.Open();
		System.Data.SqlClient.SqlDataReader myReader = myCmd.ExecuteReader();
		while(myReader.Read())
		{
			if (!myReader.IsDBNull(0)) res = res + " : " + myReader.GetString(0);
			if (!myReader.IsDBNull(1)) res = res + " : " + myReader.GetString(1);
		}
		myReader.Close();
		myConn.Close();
		return res;
	}

    // $PGLYDB:1$
    public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
    {
        // Loads the single row with this key whatever its XCurrent value, together with sub parts
        // as far as maxLevel allows.
        string x = "SELECT * FROM Acu12PathPart WHERE IDX=" + iID.ToString();
        GetDBbySql(connStr, x, cLevel, maxLevel);
	    return 1;
	}

    // $PGLYELSE$
    public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
    {
        // Puts the target row first, then every other row that has the same parent, excluding the
        // target. For example, key 5 under parent 2 with siblings 6 and 7 gives the chain 5 → 6 →
        // 7, with the siblings in whatever order the database returns them.
        string x = "SELECT * FROM Acu12PathPart WHERE IDX=" + iID.ToString() +
            " UNION ALL SELECT * FROM Acu12PathPart WHERE XPARENT_IDX IN " +
            " (SELECT XPARENT_IDX FROM Acu12PathPart WHERE IDX=" + iID.ToString() + ") AND IDX != " +
            iID.ToString();        
        GetDBbySql(connStr, x, cLevel, maxLevel);
	    return 1;
	}
    public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
    {
        // Loads only the current rows under the given parent.
        string x = "SELECT * from Acu12PathPart where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
        GetDBbySql(connStr, x, cLevel, maxLevel);
	    return 1;
	}
    public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
    {
		// Shared full-row loader. The first row fills this instance and each later row gets a new
		// node linked after the previous one. When the query returns no rows, this instance is
		// left as it was.
		ACAcu12PathPart cur;
		ACAcu12PathPart pre = null;

	    System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(connStr);
	    System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand(myQuery, myConn);
	    myConn.Open();
	    System.Data.SqlClient.SqlDataReader myReader = myCmd.ExecuteReader();
		int iSeq = 0;
	    while(myReader.Read())
	    {
	    	// Reusing this for the first row lets callers keep their reference to the head of the
	    	// chain.
	    	if (iSeq == 0) cur = this;
	    	else cur = new ACAcu12PathPart();
	    	iSeq ++;
			if (pre != null) pre.next = cur;
			// Columns are read by position, so the query must return the table's columns in the
			// order of these fields, as SELECT * on Acu12PathPart does. Null columns leave the
			// field as it was.
			if (!myReader.IsDBNull(0)) cur.IDX = myReader.GetInt32(0);
			if (!myReader.IsDBNull(1)) cur.XSource_IDX = myReader.GetInt32(1);
			if (!myReader.IsDBNull(2)) cur.XParent_IDX = myReader.GetInt32(2);
			if (!myReader.IsDBNull(3)) cur.XParent_TBL = myReader.GetString(3);
			if (!myReader.IsDBNull(4)) cur.XParent_OBJ = myReader.GetString(4);
			if (!myReader.IsDBNull(5)) cur.XCreateTime = myReader.GetDateTime(5);
			if (!myReader.IsDBNull(6)) cur.XTime = myReader.GetDateTime(6);
			if (!myReader.IsDBNull(7)) cur.XOwner = myReader.GetString(7);
			if (!myReader.IsDBNull(8)) cur.XReadPrvg = myReader.GetInt32(8);
			if (!myReader.IsDBNull(9)) cur.XWritePrvg = myReader.GetInt32(9);
			if (!myReader.IsDBNull(10)) cur.XCurrent = myReader.GetInt32(10);
			if (!myReader.IsDBNull(11)) cur.XStatus = myReader.GetInt32(11);
			if (!myReader.IsDBNull(12)) cur.A12PathPartSeq = myReader.GetString(12);
			if (!myReader.IsDBNull(13)) cur.A12PathPartName = myReader.GetString(13);
			if (!myReader.IsDBNull(14)) cur.A12PathPartContent = myReader.GetString(14);
			if (!myReader.IsDBNull(15)) cur.A12PathPartPictureFile = myReader.GetString(15);
			if (!myReader.IsDBNull(16)) cur.A12PathPartVideoFile = myReader.GetString(16);
			// A negative maxLevel means no depth limit. Otherwise sub parts are loaded only while
			// cLevel+1 < maxLevel. For example, cLevel 0 with maxLevel 1 loads none, and with
			// maxLevel 2 it loads them at level 1.
			if (maxLevel < 0 || cLevel+1 < maxLevel)
			{
				cur.aAcu12PathSubPart = new ACAcu12PathSubPart();
				cur.aAcu12PathSubPart.GetDBbyPar(connStr, cur.IDX, cLevel + 1, maxLevel);
			}
			pre = cur;
	    }
	    myReader.Close();
	    myConn.Close();    
	    
	    // Always returns 1, whether or not any row was found.
	    return 1;
	}

    // $PGLYDBHEAD:3$
    public string GetDBHeadFields()
    {
        // Lists the thirteen header columns. Their order fixes the positions 0 to 12 that
        // GetDBHeadbySql reads, with A12PathPartName last.
        string x = "Acu12PathPart.IDX,Acu12PathPart.XSource_IDX,Acu12PathPart.XParent_IDX," +
        	"Acu12PathPart.XParent_TBL,Acu12PathPart.XParent_OBJ,Acu12PathPart.XCreateTime,Acu12PathPart.XTime,Acu12PathPart.XOwner,Acu12PathPart.XReadPrvg,Acu12PathPart.XWritePrvg,Acu12PathPart.XCurrent,Acu12PathPart.XStatus,Acu12PathPart.A12PathPartName";
        return x;
    }
    public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
    {
        string x = "SELECT " + GetDBHeadFields() + " FROM Acu12PathPart WHERE IDX=" + iID.ToString();
        GetDBHeadbySql(connStr, x, cLevel, maxLevel);
	    return 1;
	}
    public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
    {
        // Loads headers of the current rows under one parent. Query placeholders in this class are
        // replaced by the text of an int.
        string x = "SELECT " + GetDBHeadFields() + " from Acu12PathPart where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
        GetDBHeadbySql(connStr, x, cLevel, maxLevel);
	    return 1;
	}
    public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
    {
        // sFilter is appended directly after the table name and is followed by " AND …", so it
        // must contain its own WHERE clause. For example, " WHERE XSource_IDX=3" gives "… from
        // Acu12PathPart  WHERE XSource_IDX=3 AND Acu12PathPart.XCurrent = 1".
        string x = "SELECT " + GetDBHeadFields() + " from Acu12PathPart ";
        if (sFilter != null && sFilter != "")
            x = x + sFilter + " AND Acu12PathPart.XCurrent = 1";
        else
            x = x + " WHERE Acu12PathPart.XCurrent = 1";

        GetDBHeadbySql(connStr, x, cLevel, maxLevel);
	    return 1;
	}
    public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
    {
        // The query already contains WHERE XCurrent = 1, so sFilter is expected to start with AND.
        // The current condition is then added again after it.
        string x = "SELECT ";
        if (IsDistinct)
            x = x + " DISTINCT";
        // nMax of zero or less adds no TOP, so every matching row is returned. For example, nMax
        // 10 with IsDistinct gives "SELECT  DISTINCT TOP 10 …".
        if(nMax > 0)
        	x = x + " TOP " + nMax.ToString();
        x = x + " " + GetDBHeadFields() + " from Acu12PathPart WHERE XCurrent = 1 ";
        if (sFilter != null && sFilter != "")
            x = x + sFilter + " AND Acu12PathPart.XCurrent = 1";

        GetDBHeadbySql(connStr, x, cLevel, maxLevel);
	    return 1;
	}
    public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
    {
        // Every "$HEADFIELDS" in the caller's query is replaced with the header column list, so
        // the result matches the positions read by GetDBHeadbySql.
        string x = sQuery.Replace("$HEADFIELDS", GetDBHeadFields());
        GetDBHeadbySql(connStr, x, cLevel, maxLevel);
	    return 1;
	}
    public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
    {
		// Header-only loader that builds the chain the same way as GetDBbySql but reads only the
		// thirteen columns from GetDBHeadFields. Seq, Content and the file fields are not set, so
		// new nodes leave them null.
		ACAcu12PathPart cur;
		ACAcu12PathPart pre = null;

	    System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(connStr);
	    System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand(myQuery, myConn);
	    myConn.Open();
	    System.Data.SqlClient.SqlDataReader myReader = myCmd.ExecuteReader();
		int iSeq = 0;
	    while(myReader.Read())
	    {
	    	if (iSeq == 0) cur = this;
	    	else cur = new ACAcu12PathPart();
	    	iSeq ++;
			if (pre != null) pre.next = cur;
			if (!myReader.IsDBNull(0)) cur.IDX = myReader.GetInt32(0);
			if (!myReader.IsDBNull(1)) cur.XSource_IDX = myReader.GetInt32(1);
			if (!myReader.IsDBNull(2)) cur.XParent_IDX = myReader.GetInt32(2);
			if (!myReader.IsDBNull(3)) cur.XParent_TBL = myReader.GetString(3);
			if (!myReader.IsDBNull(4)) cur.XParent_OBJ = myReader.GetString(4);
			if (!myReader.IsDBNull(5)) cur.XCreateTime = myReader.GetDateTime(5);
			if (!myReader.IsDBNull(6)) cur.XTime = myReader.GetDateTime(6);
			if (!myReader.IsDBNull(7)) cur.XOwner = myReader.GetString(7);
			if (!myReader.IsDBNull(8)) cur.XReadPrvg = myReader.GetInt32(8);
			if (!myReader.IsDBNull(9)) cur.XWritePrvg = myReader.GetInt32(9);
			if (!myReader.IsDBNull(10)) cur.XCurrent = myReader.GetInt32(10);
			// HeaderOnly is added to the stored status to mark a partial record. When the status
			// column is null, the node keeps the Actived value from its constructor without the
			// mark.
			if (!myReader.IsDBNull(11)) cur.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
			if (!myReader.IsDBNull(12)) cur.A12PathPartName = myReader.GetString(12);
			// Follows the same depth rule as the full loader, but loads the children through their
			// header-only loader.
			if (maxLevel < 0 || cLevel+1 < maxLevel)
			{
				cur.aAcu12PathSubPart = new ACAcu12PathSubPart();
				cur.aAcu12PathSubPart.GetDBHeadbyPar(connStr, cur.IDX, cLevel + 1, maxLevel);
			}
			pre = cur;
	    }
	    myReader.Close();
	    myConn.Close();    
	    
	    return 1;
	}
    /// <summary>
    /// Same as the header loader above, but it also adds every node to aList in read order, with
    /// this instance as the first entry, while still linking the chain.
    /// </summary>
    public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
    {
		ACAcu12PathPart cur;
		ACAcu12PathPart pre = null;

	    System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(connStr);
	    System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand(myQuery, myConn);
	    myConn.Open();
	    System.Data.SqlClient.SqlDataReader myReader = myCmd.ExecuteReader();
		int iSeq = 0;
	    while(myReader.Read())
	    {
	    	if (iSeq == 0) cur = this;
	    	else cur = new ACAcu12PathPart();
	    	iSeq ++;
			if (pre != null) pre.next = cur;
			if (!myReader.IsDBNull(0)) cur.IDX = myReader.GetInt32(0);
			if (!myReader.IsDBNull(1)) cur.XSource_IDX = myReader.GetInt32(1);
			if (!myReader.IsDBNull(2)) cur.XParent_IDX = myReader.GetInt32(2);
			if (!myReader.IsDBNull(3)) cur.XParent_TBL = myReader.GetString(3);
			if (!myReader.IsDBNull(4)) cur.XParent_OBJ = myReader.GetString(4);
			if (!myReader.IsDBNull(5)) cur.XCreateTime = myReader.GetDateTime(5);
			if (!myReader.IsDBNull(6)) cur.XTime = myReader.GetDateTime(6);
			if (!myReader.IsDBNull(7)) cur.XOwner = myReader.GetString(7);
			if (!myReader.IsDBNull(8)) cur.XReadPrvg = myReader.GetInt32(8);
			if (!myReader.IsDBNull(9)) cur.XWritePrvg = myReader.GetInt32(9);
			if (!myReader.IsDBNull(10)) cur.XCurrent = myReader.GetInt32(10);
			if (!myReader.IsDBNull(11)) cur.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
			if (!myReader.IsDBNull(12)) cur.A12PathPartName = myReader.GetString(12);
			if (maxLevel < 0 || cLevel+1 < maxLevel)
			{
				cur.aAcu12PathSubPart = new ACAcu12PathSubPart();
				cur.aAcu12PathSubPart.GetDBHeadbyPar(connStr, cur.IDX, cLevel + 1, maxLevel);
			}
			aList.Add(cur);
			pre = cur;
	    }
	    myReader.Close();
	    myConn.Close();    
	    
	    return 1;
	}
    /// <summary>
    /// Full-row loader that also adds every node, starting with this one, to aList in read order.
    /// </summary>
    public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
    {
		ACAcu12PathPart cur;
		ACAcu12PathPart pre = null;

	    System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(connStr);
	    System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand(myQuery, myConn);
	    myConn.Open();
	    System.Data.SqlClient.SqlDataReader myReader = myCmd.ExecuteReader();
		int iSeq = 0;
	    while(myReader.Read())
	    {
	    	if (iSeq == 0) cur = this;
	    	else cur = new ACAcu12PathPart();
	    	iSeq ++;
			if (pre != null) pre.next = cur;
			if (!myReader.IsDBNull(0)) cur.IDX = myReader.GetInt32(0);
			if (!myReader.IsDBNull(1)) cur.XSource_IDX = myReader.GetInt32(1);
			if (!myReader.IsDBNull(2)) cur.XParent_IDX = myReader.GetInt32(2);
			if (!myReader.IsDBNull(3)) cur.XParent_TBL = myReader.GetString(3);
			if (!myReader.IsDBNull(4)) cur.XParent_OBJ = myReader.GetString(4);
			if (!myReader.IsDBNull(5)) cur.XCreateTime = myReader.GetDateTime(5);
			if (!myReader.IsDBNull(6)) cur.XTime = myReader.GetDateTime(6);
			if (!myReader.IsDBNull(7)) cur.XOwner = myReader.GetString(7);
			if (!myReader.IsDBNull(8)) cur.XReadPrvg = myReader.GetInt32(8);
			if (!myReader.IsDBNull(9)) cur.XWritePrvg = myReader.GetInt32(9);
			if (!myReader.IsDBNull(10)) cur.XCurrent = myReader.GetInt32(10);
			if (!myReader.IsDBNull(11)) cur.XStatus = myReader.GetInt32(11);
			if (!myReader.IsDBNull(12)) cur.A12PathPartSeq = myReader.GetString(12);
			if (!myReader.IsDBNull(13)) cur.A12PathPartName = myReader.GetString(13);
			if (!myReader.IsDBNull(14)) cur.A12PathPartContent = myReader.GetString(14);
			if (!myReader.IsDBNull(15)) cur.A12PathPartPictureFile = myReader.GetString(15);
			if (!myReader.IsDBNull(16)) cur.A12PathPartVideoFile = myReader.GetString(16);
			if (maxLevel < 0 || cLevel+1 < maxLevel)
			{
				cur.aAcu12PathSubPart = new ACAcu12PathSubPart();
				cur.aAcu12PathSubPart.GetDBbyPar(connStr, cur.IDX, cLevel + 1, maxLevel);
			}
			aList.Add(cur);
			pre = cur;
	    }
	    myReader.Close();
	    myConn.Close();    
	    return 1;
	}

    // $PGLYELSE$
    public void FindByA12PathPartName(string connStr, string sValue, int iSource, System.Collections.ArrayList aList)
    {
        // Collects into aList the keys of all current rows that have the given source and name, as
        // boxed ints. This instance is not changed. The name is passed as a parameter, and a null
        // name is searched as an empty string.
        string x = "SELECT IDX from Acu12PathPart where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND A12PathPartName = @A12PathPartName";
	    System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(connStr);
	    System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand(x, myConn);
	    System.Data.SqlClient.SqlParameter pA12PathPartName = new System.Data.SqlClient.SqlParameter("@A12PathPartName", System.Data.SqlDbType.NVarChar, 128);
	    pA12PathPartName.Value = sValue ?? "";
	    myCmd.Parameters.Add(pA12PathPartName);
	    myConn.Open();
	    System.Data.SqlClient.SqlDataReader myReader = myCmd.ExecuteReader();
	    while(myReader.Read())
	    {
			if (!myReader.IsDBNull(0))
				aList.Add(myReader.GetInt32(0));
	    }
	    myReader.Close();
	    myConn.Close();    
	}

    // $PGLYELSE$
    public void FindByA12PathPartName(string connStr, string sValue, int iSource, int iParent)
    {
		// Embeds the name with its single quotes doubled and filters on parent only when iParent >
		// 0. All matching rows are then loaded into this chain with unlimited sub-part depth. When
		// nothing matches, this instance is left unchanged.
		string x = "SELECT * from Acu12PathPart where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() +
			(iParent > 0  ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "") +
			"  AND A12PathPartName = N'" + (sValue ?? "").Replace("'", "''") + "'";
		GetDBbySql(connStr, x, 0, -1);

	}

    public ACAcu12PathPart GetLast()
    {
		// The walk starts at this, so it returns the last node at the latest. The final return
		// null is not reached when called on an instance.
		for (ACAcu12PathPart cur = this; cur != null; cur = cur.next)
		{
			if (cur.next == null)
				return cur;
		}
		return null;
	}
    public int XCopy(ACAcu12PathPart bp)
    {
        // Copies the field values of the bp chain into this chain, reusing this as the first node
        // and creating new nodes for the rest. IDX is not copied, so the new nodes have IDX 0 and
        // this keeps its own key. Returns 0 for a null bp, otherwise 1.
        if (bp == null) return 0;
        int iSeq = 0;
        ACAcu12PathPart cur = this;
        ACAcu12PathPart pre = null;
        ACAcu12PathPart tCur = cur;
        for(ACAcu12PathPart aCur = bp; aCur != null; aCur = aCur.next)
        {
			// From the second source node on, a new node is appended. With a one-node source,
			// this.next is left unchanged.
			if (iSeq != 0)
			{
           		cur = new ACAcu12PathPart();
           		pre.next = cur;
           	}
           	iSeq ++;
			cur.XSource_IDX = aCur.XSource_IDX;
			cur.XParent_IDX = aCur.XParent_IDX;
			cur.XParent_TBL = aCur.XParent_TBL;
			cur.XParent_OBJ = aCur.XParent_OBJ;
			cur.XCreateTime = aCur.XCreateTime;
			cur.XTime = aCur.XTime;
			cur.XOwner = aCur.XOwner;
			cur.XReadPrvg = aCur.XReadPrvg;
			cur.XWritePrvg = aCur.XWritePrvg;
			cur.XCurrent = aCur.XCurrent;
			cur.XStatus = aCur.XStatus;
			cur.A12PathPartSeq = aCur.A12PathPartSeq;
			cur.A12PathPartName = aCur.A12PathPartName;
			cur.A12PathPartContent = aCur.A12PathPartContent;
			cur.A12PathPartPictureFile = aCur.A12PathPartPictureFile;
			cur.A12PathPartVideoFile = aCur.A12PathPartVideoFile;
            // A source that has sub parts gets a new child object, which is filled through
            // ACAcu12PathSubPart.XCopy.
            if(aCur.aAcu12PathSubPart != null)
            {
                cur.aAcu12PathSubPart = new ACAcu12PathSubPart();
                cur.aAcu12PathSubPart.XCopy(aCur.aAcu12PathSubPart);
            }
           	pre = cur;
        }
		return 1;
	}

	//   <method name="ToString" level="3">
    public string ToString(int nind, int iopt)
    {
        // Renders the node as indented "Field: value" lines. Returns an empty string when IDX is
        // zero or less, and this also drops every node after it. For example, nind 2 with key 5
        // starts with "  *IDX: 5".
        string res = "";
		if (IDX <= 0) return res;
        string x = "";
        for(int i = 0; i < nind; i++) x += " ";
        res = res + x + "*IDX: " + IDX.ToString() + "\r\n";
		// The bookkeeping fields are listed only when iopt > 0.
		if (iopt > 0)
		{
			res = res + x + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
			res = res + x + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
			res = res + x + "XParent_TBL: " + XParent_TBL + "\r\n";
			res = res + x + "XParent_OBJ: " + XParent_OBJ + "\r\n";
			if (XCreateTime != null) res = res + x + "XCreateTime: " + XCreateTime + "\r\n";
			if (XTime != null) res = res + x + "XTime: " + XTime + "\r\n";
			if (XOwner != null) res = res + x + "XOwner: " + XOwner + "\r\n";
			res = res + x + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
			res = res + x + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
			res = res + x + "XCurrent: " + XCurrent.ToString() + "\r\n";
			res = res + x + "XStatus: " + XStatus.ToString() + "\r\n";
		}
        res = res + x + "A12PathPartSeq: " + A12PathPartSeq + "\r\n";
        res = res + x + "A12PathPartName: " + A12PathPartName + "\r\n";
        res = res + x + "A12PathPartContent: " + A12PathPartContent + "\r\n";
        res = res + x + "A12PathPartPictureFile: " + A12PathPartPictureFile + "\r\n";
        res = res + x + "A12PathPartVideoFile: " + A12PathPartVideoFile + "\r\n";
        // Sub parts are indented two more spaces. The following siblings keep the same indent and
        // are separated by a blank line.
        if (aAcu12PathSubPart != null)
        {
			res = res + x + "Acu12PathSubPart:\r\n";
        	res += aAcu12PathSubPart.ToString(nind + 2, iopt);
        }
        if (next != null) res = res + "\r\n" + next.ToString(nind, iopt);
        return res;
    }

	//   <method name="ToHTML" level="3">
    public string ToHTML(int nind)
    {
        // HTML version of ToString. It indents with &nbsp;, links the key as
        // "ACAcu12PathPart:<IDX>", and HTML-encodes the content fields. Nodes with no key render
        // as an empty string.
        string htm = "";
		if (IDX <= 0) return htm;
        string x = "";
        for(int i = 0; i < nind; i++) x += "&nbsp;";
        htm = htm + "<P class=\"MsoNormal\"><span>" + x + "<b>*Acu12PathPart: </b></span><a href=\"ACAcu12PathPart:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
        htm = htm + "<P class=\"MsoNormal\"><span>" + x + "&nbsp;&nbsp;<b>A12PathPartSeq: </b>" + System.Net.WebUtility.HtmlEncode(A12PathPartSeq) + "</span></P>";
        htm = htm + "<P class=\"MsoNormal\"><span>" + x + "&nbsp;&nbsp;<b>A12PathPartName: </b>" + System.Net.WebUtility.HtmlEncode(A12PathPartName) + "</span></P>";
        htm = htm + "<P class=\"MsoNormal\"><span>" + x + "&nbsp;&nbsp;<b>A12PathPartContent: </b>" + System.Net.WebUtility.HtmlEncode(A12PathPartContent) + "</span></P>";
        htm = htm + "<P class=\"MsoNormal\"><span>" + x + "&nbsp;&nbsp;<b>A12PathPartPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(A12PathPartPictureFile) + "</span></P>";
        htm = htm + "<P class=\"MsoNormal\"><span>" + x + "&nbsp;&nbsp;<b>A12PathPartVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(A12PathPartVideoFile) + "</span></P>";
        if (aAcu12PathSubPart != null)
        {
        	htm += aAcu12PathSubPart.ToHTML(nind + 2);
        }
        if (next != null) htm += next.ToHTML(nind);
        return htm;
    }

	//   <method name="ToTagString" level="3" cfid="Acu12PathPart">
    public string ToTagString(int nind)
    {
        // Writes a tag line such as "*Acu12PathPart:<<5@ACAcu12PathPart:5>>" for key 5, followed
        // by the content fields indented two spaces. Sub parts get two more spaces, and the
        // siblings follow at the same indent.
        string res = "";
		if (IDX <= 0) return res;
        string x = "";
        for(int i = 0; i < nind; i++) x += " ";
        res = res + x + "*Acu12PathPart:<<" + IDX.ToString() + "@ACAcu12PathPart:" + IDX.ToString() + ">>\r\n";
        res = res + x + "  A12PathPartSeq: " + A12PathPartSeq + "\r\n";
        res = res + x + "  A12PathPartName: " + A12PathPartName + "\r\n";
        res = res + x + "  A12PathPartContent: " + A12PathPartContent + "\r\n";
        res = res + x + "  A12PathPartPictureFile: " + A12PathPartPictureFile + "\r\n";
        res = res + x + "  A12PathPartVideoFile: " + A12PathPartVideoFile + "\r\n";
        if (aAcu12PathSubPart != null)
        {
        	res += aAcu12PathSubPart.ToTagString(nind + 2);
        }
        if (next != null) res += next.ToTagString(nind);
        return res;
    }
}
}
