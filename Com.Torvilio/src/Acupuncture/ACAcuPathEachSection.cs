/*
 * Maps rows of the AcuPathEachSection table onto objects, and each object is also a node in a
 * singly linked list through next, so most methods work from this node to the end of the chain.
 * The read methods put the first result row into this instance and append a new node for each
 * later row. Depending on cLevel and maxLevel, each node can also load its own chain of
 * ACAcuPathEachSubSection rows. The write methods call one stored procedure per node: every node
 * gets the head's XParent_IDX, and the new IDX is passed down to the sub-section chain. ToXML,
 * ToString, ToHTML and ToTagString walk the same chains, going down into sub-sections and then on
 * to next.
 */
using System;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;
using System.Collections.Generic;
namespace Com.Torvilio.Acupuncture
{
/// <summary>
/// One row of AcuPathEachSection plus two links: next leads to sibling rows and
/// aAcuPathEachSubSection leads to child rows. The public fields are listed in the table's column
/// order, which the positional readers in GetDBbySql depend on.
/// </summary>
[Serializable]
 public class ACAcuPathEachSection
{
  /// <summary>
  /// Row key. A value of 0 or less means the row is not stored. The text renderers then output
  /// nothing, DeleteDB stops, and EditDB sends the row to the Add procedure instead of Edit.
  /// </summary>
  public int IDX;
  public int XSource_IDX;
  /// <summary>
  /// Key of the parent chapter row. GetParentData and GetParentStr do nothing when it is 0 or less.
  /// AddDB and EditDB overwrite it on every node with the value held by the head node.
  /// </summary>
  public int XParent_IDX;
  /// <summary>
  /// When this is null or empty, AddDB and EditDB fill in "AcuPathEachChapter" before writing;
  /// XParent_OBJ gets "ACAcuPathEachChapter" the same way.
  /// </summary>
  public String XParent_TBL;
  public String XParent_OBJ;
  /// <summary>
  /// Nullable so a missing time can be sent as DBNull and left out of ToXML and ToString. The
  /// constructor and Init always set it, though.
  /// </summary>
  public DateTime? XCreateTime;
  public DateTime? XTime;
  public String XOwner;
  public int XReadPrvg;
  public int XWritePrvg;
  /// <summary>
  /// Several queries below keep only rows where XCurrent = 1, so the value written here decides
  /// whether later lookups can find the row.
  /// </summary>
  public int XCurrent;
  /// <summary>
  /// The header-only readers store the database value plus RecordStatusEnum.HeaderOnly here, which
  /// marks a node whose text fields were not loaded.
  /// </summary>
  public int XStatus;
  /// <summary>
  /// PathEachSection through PathEachSectionVideoFile are read from columns 12 to 16. Their
  /// NVarChar sizes in AddDB and EditDB are 32, 128, NText, 1024 and 1024.
  /// </summary>
  public String PathEachSection;
  public String PathEachSectionName;
  public String PathEachSectionContent;
  public String PathEachSectionPictureFile;
  public String PathEachSectionVideoFile;
  /// <summary>
  /// Head of this row's child chain. It is null unless a read allowed another level or XCopy copied
  /// one.
  /// </summary>
  public ACAcuPathEachSubSection aAcuPathEachSubSection;
  /// <summary>
  /// Next sibling in the chain. A null value ends every walk in this class.
  /// </summary>
  public ACAcuPathEachSection next;
/// <summary>
/// For each node in turn, calls Helper.RemoveLink and then Helper.SetLink on the content field.
/// Both take the field by ref, so they can replace the string. The same list is then passed into
/// the node's sub-section chain, so the whole tree below this node is handled.
/// </summary>
public void ResetLink (List<SubjectXX> aList) {
for (ACAcuPathEachSection aSec = this; aSec != null; aSec = aSec.next) {
    Helper.RemoveLink (ref aSec.PathEachSectionContent);
    Helper.SetLink (ref aSec.PathEachSectionContent, aList);
    if (aSec.aAcuPathEachSubSection != null) aSec.aAcuPathEachSubSection.ResetLink (aList);
	}
}

  /// <summary>
  /// Filled only by GetParentData. Reads and copies leave it as it is.
  /// </summary>
  public ACAcuPathEachChapter aParent = null;

  /// <summary>
  /// Stamps both times with the current local time, takes the owner and both privileges from the
  /// MDGVar globals, and marks the record as current and Actived. A new object therefore already
  /// carries values that AddDB will write.
  /// </summary>
  public ACAcuPathEachSection()
  {
      XCreateTime = DateTime.Now;
      XTime = DateTime.Now;
      XOwner = MDGVar.CurrentUserID;
      XReadPrvg = MDGVar.ReadPrivilege;
      XWritePrvg = MDGVar.WritePrivilege;
      XCurrent = (int)MDGVar.XCurrent.Current; XStatus = (int)RecordStatusEnum.Actived;
  }
  
  /// <summary>
  /// Sets the same stamps again on an existing object. IDX, the parent fields, the content fields
  /// and the links keep their values, so a reused node keeps its identity.
  /// </summary>
  public void Init()
  {
    XCreateTime = DateTime.Now;
    XTime = DateTime.Now;
    XOwner = MDGVar.CurrentUserID;
    XReadPrvg = MDGVar.ReadPrivilege;
    XWritePrvg = MDGVar.WritePrivilege;
    XCurrent = (int)MDGVar.XCurrent.Current; XStatus = (int)RecordStatusEnum.Actived;
  }
  
  /// <summary>
  /// Loads the parent chapter only when a parent key is set. cLevel and maxLevel are passed on
  /// unchanged, so the chapter read follows the caller's depth limit.
  /// </summary>
  public void GetParentData(String connStr, int cLevel, int maxLevel)
  {
      if (XParent_IDX > 0)
      {
          aParent = new ACAcuPathEachChapter();
          aParent.GetDB(connStr, XParent_IDX, cLevel , maxLevel );
      }
  }
  
  /// <summary>
  /// Returns "" when there is no parent. Otherwise it returns the chapter's display text, built by
  /// a temporary ACAcuPathEachChapter, and aParent is not changed.
  /// </summary>
  public String GetParentStr(String connStr)
  {
    if (XParent_IDX <= 0) return "";
    ACAcuPathEachChapter an = new ACAcuPathEachChapter();
    return an.GetDisplayStr(connStr,XParent_IDX);
  }
  
  /// <summary>
  /// Builds an XML fragment by string concatenation. A non-empty sTag wraps the result, iHead &gt;
  /// 0 adds the bookkeeping attributes, and iOne == 0 also writes the following nodes. For example,
  /// with sTag "L", iOne 0 and two nodes, the output is "&lt;L&gt; &lt;ACAcuPathEachSection&gt; ...
  /// &lt;/ACAcuPathEachSection&gt;  &lt;ACAcuPathEachSection&gt; ... &lt;/ACAcuPathEachSection&gt;
  /// &lt;/L&gt; ".
  /// </summary>
  public String ToXML (int iOne, String sTag, int iHead) {
    String sStr = "";
    if (sTag != "" && sTag != null) {
        sStr = sStr + "<" + sTag + "> ";
    }
        sStr = sStr + "<" + "ACAcuPathEachSection" + "> ";
     sStr = sStr + "<" + "ACAcuPathEachSectiontop " ;
     sStr = sStr + "IDX='" + IDX.ToString () + "' ";
    // IDX is always written, while the other bookkeeping fields appear only when iHead is
    // positive. The text fields below go through SecurityElement.Escape, which turns quotes,
    // ampersands and angle brackets into entities so they fit inside the single-quoted attributes.
    if (iHead > 0) {
     sStr = sStr + "XSource_IDX='" + XSource_IDX.ToString () + "' ";
     sStr = sStr + "XParent_IDX='" + XParent_IDX.ToString () + "' ";
     sStr = sStr + "XParent_TBL='" + XParent_TBL + "' ";
     sStr = sStr + "XParent_OBJ='" + XParent_OBJ + "' ";
    if (XCreateTime != null) sStr = sStr + "XCreateTime='" + XCreateTime.ToString () + "' ";
    if (XTime != null) sStr = sStr + "XTime='" + XTime.ToString () + "' ";
    if (XOwner != null) sStr = sStr + "XOwner='" + XOwner + "' ";
     sStr = sStr + "XReadPrvg='" + XReadPrvg.ToString () + "' ";
     sStr = sStr + "XWritePrvg='" + XWritePrvg.ToString () + "' ";
     sStr = sStr + "XCurrent='" + XCurrent.ToString () + "' ";
     sStr = sStr + "XStatus='" + XStatus.ToString () + "' ";
    }
    if (PathEachSection != null) sStr = sStr + "PathEachSection='" + System.Security.SecurityElement.Escape (PathEachSection) + "' ";
    if (PathEachSectionName != null) sStr = sStr + "PathEachSectionName='" + System.Security.SecurityElement.Escape (PathEachSectionName) + "' ";
    if (PathEachSectionContent != null) sStr = sStr + "PathEachSectionContent='" + System.Security.SecurityElement.Escape (PathEachSectionContent) + "' ";
    if (PathEachSectionPictureFile != null) sStr = sStr + "PathEachSectionPictureFile='" + System.Security.SecurityElement.Escape (PathEachSectionPictureFile) + "' ";
    if (PathEachSectionVideoFile != null) sStr = sStr + "PathEachSectionVideoFile='" + System.Security.SecurityElement.Escape (PathEachSectionVideoFile) + "' ";
    // Closes the self-closing "ACAcuPathEachSectiontop" element that holds the attributes.
    // Children and the closing tag follow it.
    sStr = sStr + "/>";
    // The child chain is written inside this section's element under its own
    // "AcuPathEachSubSectionList" tag, with the same iOne and iHead.
    if (aAcuPathEachSubSection != null) sStr = sStr + aAcuPathEachSubSection.ToXML (iOne, "AcuPathEachSubSectionList", iHead);
    sStr = sStr + "</" + "ACAcuPathEachSection" +  "> ";
    // The next node is rendered with an empty tag, so the wrapper from sTag appears only once,
    // around the whole chain.
    if (iOne == 0 && next != null) sStr = sStr + " " + next.ToXML (iOne, "", iHead);
    if (sTag != "" && sTag != null) {
        sStr = sStr + "</" + sTag + "> ";
    }

	return sStr;
  }

  /// <summary>
  /// Inserts every node through AcuPathEachSectionAdd and stores each new key in that node's IDX.
  /// It returns the key of the first node. For example, a three-node chain that gets keys 40, 41
  /// and 42 returns 40. fCheckName has no effect here except that it is passed on to the children's
  /// EditDB.
  /// </summary>
  public int AddDB(String connStr, Boolean fChild, Boolean fCheckName)
  {
      int newID = 0;
      int mID = 0;
      // The parent key is taken from the head before the loop, so every sibling is stored under
      // the same parent, whatever its own XParent_IDX held.
      int pIDX = XParent_IDX;
      for (ACAcuPathEachSection aSec = this; aSec != null; aSec = aSec.next)
      {
          aSec.XParent_IDX = pIDX;

          // Each node gets its own connection and command. The procedure's return value is read
          // through the ReturnValue parameter rp.
          SqlConnection myConnection = new SqlConnection(connStr);
          SqlCommand myCommand = new SqlCommand("AcuPathEachSectionAdd",myConnection);
          myCommand.CommandType = System.Data.CommandType.StoredProcedure;
          SqlParameter rp = new SqlParameter ("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
          rp.Direction = System.Data.ParameterDirection.ReturnValue;
          myCommand.Parameters.Add (rp);

// These defaults are stored back into the node itself, so after AddDB the object shows the same
// parent table and class names that were written.
if (String.IsNullOrEmpty (aSec.XParent_TBL)) aSec.XParent_TBL = "AcuPathEachChapter";
if (String.IsNullOrEmpty (aSec.XParent_OBJ)) aSec.XParent_OBJ = "ACAcuPathEachChapter";
SqlParameter XSource_IDXParameter = new SqlParameter ("@XSource_IDX", System.Data.SqlDbType.Int, 4);
XSource_IDXParameter.Value = aSec.XSource_IDX; 
myCommand.Parameters.Add (XSource_IDXParameter);
SqlParameter XParent_IDXParameter = new SqlParameter ("@XParent_IDX", System.Data.SqlDbType.Int, 4);
XParent_IDXParameter.Value = aSec.XParent_IDX; 
myCommand.Parameters.Add (XParent_IDXParameter);
SqlParameter XParent_TBLParameter = new SqlParameter ("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
// Null reference fields are sent as DBNull.Value, because a parameter whose Value is null is not
// sent at all.
if (aSec.XParent_TBL == null) XParent_TBLParameter.Value = System.DBNull.Value;
else XParent_TBLParameter.Value = aSec.XParent_TBL;
myCommand.Parameters.Add (XParent_TBLParameter);
SqlParameter XParent_OBJParameter = new SqlParameter ("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
if (aSec.XParent_OBJ == null) XParent_OBJParameter.Value = System.DBNull.Value;
else XParent_OBJParameter.Value = aSec.XParent_OBJ;
myCommand.Parameters.Add (XParent_OBJParameter);
SqlParameter XCreateTimeParameter = new SqlParameter ("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
if (aSec.XCreateTime == null) XCreateTimeParameter.Value = System.DBNull.Value;
else XCreateTimeParameter.Value = aSec.XCreateTime;
myCommand.Parameters.Add (XCreateTimeParameter);
SqlParameter XTimeParameter = new SqlParameter ("@XTime", System.Data.SqlDbType.DateTime, 8);
if (aSec.XTime == null) XTimeParameter.Value = System.DBNull.Value;
else XTimeParameter.Value = aSec.XTime;
myCommand.Parameters.Add (XTimeParameter);
SqlParameter XOwnerParameter = new SqlParameter ("@XOwner", System.Data.SqlDbType.NVarChar, 64);
if (aSec.XOwner == null) XOwnerParameter.Value = System.DBNull.Value;
else XOwnerParameter.Value = aSec.XOwner;
myCommand.Parameters.Add (XOwnerParameter);
SqlParameter XReadPrvgParameter = new SqlParameter ("@XReadPrvg", System.Data.SqlDbType.Int, 4);
XReadPrvgParameter.Value = aSec.XReadPrvg; 
myCommand.Parameters.Add (XReadPrvgParameter);
SqlParameter XWritePrvgParameter = new SqlParameter ("@XWritePrvg", System.Data.SqlDbType.Int, 4);
XWritePrvgParameter.Value = aSec.XWritePrvg; 
myCommand.Parameters.Add (XWritePrvgParameter);
SqlParameter XCurrentParameter = new SqlParameter ("@XCurrent", System.Data.SqlDbType.Int, 4);
XCurrentParameter.Value = aSec.XCurrent; 
myCommand.Parameters.Add (XCurrentParameter);
SqlParameter XStatusParameter = new SqlParameter ("@XStatus", System.Data.SqlDbType.Int, 4);
XStatusParameter.Value = aSec.XStatus; 
myCommand.Parameters.Add (XStatusParameter);
SqlParameter PathEachSectionParameter = new SqlParameter ("@PathEachSection", System.Data.SqlDbType.NVarChar, 32);
if (aSec.PathEachSection == null) PathEachSectionParameter.Value = System.DBNull.Value;
else PathEachSectionParameter.Value = aSec.PathEachSection;
myCommand.Parameters.Add (PathEachSectionParameter);
SqlParameter PathEachSectionNameParameter = new SqlParameter ("@PathEachSectionName", System.Data.SqlDbType.NVarChar, 128);
if (aSec.PathEachSectionName == null) PathEachSectionNameParameter.Value = System.DBNull.Value;
else PathEachSectionNameParameter.Value = aSec.PathEachSectionName;
myCommand.Parameters.Add (PathEachSectionNameParameter);
// The content is sent as NText with no size limit. The other text fields are cut off at their
// declared sizes.
SqlParameter PathEachSectionContentParameter = new SqlParameter ("@PathEachSectionContent", System.Data.SqlDbType.NText);
if (aSec.PathEachSectionContent == null) PathEachSectionContentParameter.Value = System.DBNull.Value;
else PathEachSectionContentParameter.Value = aSec.PathEachSectionContent;
myCommand.Parameters.Add (PathEachSectionContentParameter);
SqlParameter PathEachSectionPictureFileParameter = new SqlParameter ("@PathEachSectionPictureFile", System.Data.SqlDbType.NVarChar, 1024);
if (aSec.PathEachSectionPictureFile == null) PathEachSectionPictureFileParameter.Value = System.DBNull.Value;
else PathEachSectionPictureFileParameter.Value = aSec.PathEachSectionPictureFile;
myCommand.Parameters.Add (PathEachSectionPictureFileParameter);
SqlParameter PathEachSectionVideoFileParameter = new SqlParameter ("@PathEachSectionVideoFile", System.Data.SqlDbType.NVarChar, 1024);
if (aSec.PathEachSectionVideoFile == null) PathEachSectionVideoFileParameter.Value = System.DBNull.Value;
else PathEachSectionVideoFileParameter.Value = aSec.PathEachSectionVideoFile;
myCommand.Parameters.Add (PathEachSectionVideoFileParameter);
          myConnection.Open();
          myCommand.ExecuteNonQuery();
          myConnection.Close();
          // The key comes from the procedure's RETURN value, which is read after the connection is
          // closed. That works because output and return parameters are filled once
          // ExecuteNonQuery completes.
          newID = (int)rp.Value;
        aSec.IDX = newID;
        // Children are written only after the parent row exists, because they need newID as their
        // parent key. They go through EditDB, so fCheckName can turn a child write into an update.
        if (fChild) {
            if (aSec.aAcuPathEachSubSection != null) {
aSec.aAcuPathEachSubSection.XParent_IDX = newID;
aSec.aAcuPathEachSubSection.EditDB(connStr, fChild, fCheckName);
        }}
          // Keeps only the first positive key, so the return value names the head of the chain.
          if (mID <=0) mID = newID;
      }
      return mID;
  }

	/// <summary>
	/// Asks AcuPathEachSectionCopy to duplicate the stored row iIDX with new XCurrent and XStatus
	/// values, and returns the procedure's return value. A key of 0 or less returns 0 without
	/// touching the database. This instance is neither read nor changed.
	/// </summary>
	public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
	{
		if (iIDX <= 0)
			return 0;

        int newID = 0;
        SqlConnection myConnection = new SqlConnection(connStr);
        SqlCommand myCommand = new SqlCommand("AcuPathEachSectionCopy",myConnection);
        myCommand.CommandType = System.Data.CommandType.StoredProcedure;
        SqlParameter rp = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
        rp.Direction = System.Data.ParameterDirection.ReturnValue;
        myCommand.Parameters.Add (rp);

		// Set the parameters for the stored procedure.
		SqlParameter idxParameter = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
		idxParameter.Value = iIDX;
		myCommand.Parameters.Add (idxParameter);

		SqlParameter xCurrentParameter = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
		xCurrentParameter.Value = iCurrent;
		myCommand.Parameters.Add(xCurrentParameter);

		SqlParameter xStatusParameter = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
		xStatusParameter.Value = iStatus;
		myCommand.Parameters.Add(xStatusParameter);

		myConnection.Open();
		myCommand.ExecuteNonQuery();
        newID = (int)rp.Value;

		myConnection.Close();
		
		return newID;
	}
  /// <summary>
  /// Looks for a current row with the same name, source and parent as ap. It returns that row's
  /// IDX, or -1 when there is none. A fresh instance starting at IDX 0 is used, so "not found" can
  /// be seen and neither this object nor ap is overwritten. When several rows match, the first one
  /// read wins.
  /// </summary>
  public int CheckNameDB (String connStr, ACAcuPathEachSection ap) {
    ACAcuPathEachSection aSec = new ACAcuPathEachSection ();
    aSec.FindByPathEachSectionName (connStr, ap.PathEachSectionName , ap.XSource_IDX, ap.XParent_IDX);
    if (aSec.IDX > 0) return aSec.IDX; else return -1;
  }

  public int EditDB(String connStr, Boolean fChild, Boolean fCheckName)
  {
      int newID = 0;
      int mID = 0;
      String cString = "";
      int pIDX = XParent_IDX;
      for (ACAcuPathEachSection aSec = this; aSec != null; aSec = aSec.next)
      {
aSec.XParent_IDX = pIDX;
// With fCheckName the node's own IDX is replaced by the lookup result. A name match, say IDX 17,
// becomes an Edit of row 17. No match gives -1, which forces an Add even if the node held a key
// before.
if (fCheckName) aSec.IDX = CheckNameDB (connStr, aSec);

          SqlConnection myConnection = new SqlConnection(connStr);
          SqlConnection pConnection = new SqlConnection(connStr);
          // The procedure is chosen per node from IDX, so one chain can mix inserts and updates.
          // cString keeps the last choice for the log line.
          cString = "AcuPathEachSectionAdd";
          if (aSec.IDX > 0) cString = "AcuPathEachSectionEdit";
          SqlCommand myCommand = new SqlCommand(cString,pConnection);
          myCommand.CommandType = System.Data.CommandType.StoredProcedure;
          SqlParameter rp = new SqlParameter ("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
          rp.Direction = System.Data.ParameterDirection.ReturnValue;
          myCommand.Parameters.Add (rp);
if (String.IsNullOrEmpty (aSec.XParent_TBL)) aSec.XParent_TBL = "AcuPathEachChapter";
if (String.IsNullOrEmpty (aSec.XParent_OBJ)) aSec.XParent_OBJ = "ACAcuPathEachChapter";
SqlParameter XSource_IDXParameter = new SqlParameter ("@XSource_IDX", System.Data.SqlDbType.Int, 4);
XSource_IDXParameter.Value = aSec.XSource_IDX; 
myCommand.Parameters.Add (XSource_IDXParameter);
SqlParameter XParent_IDXParameter = new SqlParameter ("@XParent_IDX", System.Data.SqlDbType.Int, 4);
XParent_IDXParameter.Value = aSec.XParent_IDX; 
myCommand.Parameters.Add (XParent_IDXParameter);
SqlParameter XParent_TBLParameter = new SqlParameter ("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
if (aSec.XParent_TBL == null) XParent_TBLParameter.Value = System.DBNull.Value;
else XParent_TBLParameter.Value = aSec.XParent_TBL;
myCommand.Parameters.Add (XParent_TBLParameter);
SqlParameter XParent_OBJParameter = new SqlParameter ("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
if (aSec.XParent_OBJ == null) XParent_OBJParameter.Value = System.DBNull.Value;
else XParent_OBJParameter.Value = aSec.XParent_OBJ;
myCommand.Parameters.Add (XParent_OBJParameter);
SqlParameter XCreateTimeParameter = new SqlParameter ("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
if (aSec.XCreateTime == null) XCreateTimeParameter.Value = System.DBNull.Value;
else XCreateTimeParameter.Value = aSec.XCreateTime;
myCommand.Parameters.Add (XCreateTimeParameter);
SqlParameter XTimeParameter = new SqlParameter ("@XTime", System.Data.SqlDbType.DateTime, 8);
if (aSec.XTime == null) XTimeParameter.Value = System.DBNull.Value;
else XTimeParameter.Value = aSec.XTime;
myCommand.Parameters.Add (XTimeParameter);
SqlParameter XOwnerParameter = new SqlParameter ("@XOwner", System.Data.SqlDbType.NVarChar, 64);
if (aSec.XOwner == null) XOwnerParameter.Value = System.DBNull.Value;
else XOwnerParameter.Value = aSec.XOwner;
myCommand.Parameters.Add (XOwnerParameter);
SqlParameter XReadPrvgParameter = new SqlParameter ("@XReadPrvg", System.Data.SqlDbType.Int, 4);
XReadPrvgParameter.Value = aSec.XReadPrvg; 
myCommand.Parameters.Add (XReadPrvgParameter);
SqlParameter XWritePrvgParameter = new SqlParameter ("@XWritePrvg", System.Data.SqlDbType.Int, 4);
XWritePrvgParameter.Value = aSec.XWritePrvg; 
myCommand.Parameters.Add (XWritePrvgParameter);
SqlParameter XCurrentParameter = new SqlParameter ("@XCurrent", System.Data.SqlDbType.Int, 4);
XCurrentParameter.Value = aSec.XCurrent; 
myCommand.Parameters.Add (XCurrentParameter);
SqlParameter XStatusParameter = new SqlParameter ("@XStatus", System.Data.SqlDbType.Int, 4);
XStatusParameter.Value = aSec.XStatus; 
myCommand.Parameters.Add (XStatusParameter);
SqlParameter PathEachSectionParameter = new SqlParameter ("@PathEachSection", System.Data.SqlDbType.NVarChar, 32);
if (aSec.PathEachSection == null) PathEachSectionParameter.Value = System.DBNull.Value;
else PathEachSectionParameter.Value = aSec.PathEachSection;
myCommand.Parameters.Add (PathEachSectionParameter);
SqlParameter PathEachSectionNameParameter = new SqlParameter ("@PathEachSectionName", System.Data.SqlDbType.NVarChar, 128);
if (aSec.PathEachSectionName == null) PathEachSectionNameParameter.Value = System.DBNull.Value;
else PathEachSectionNameParameter.Value = aSec.PathEachSectionName;
myCommand.Parameters.Add (PathEachSectionNameParameter);
SqlParameter PathEachSectionContentParameter = new SqlParameter ("@PathEachSectionContent", System.Data.SqlDbType.NText);
if (aSec.PathEachSectionContent == null) PathEachSectionContentParameter.Value = System.DBNull.Value;
else PathEachSectionContentParameter.Value = aSec.PathEachSectionContent;
myCommand.Parameters.Add (PathEachSectionContentParameter);
SqlParameter PathEachSectionPictureFileParameter = new SqlParameter ("@PathEachSectionPictureFile", System.Data.SqlDbType.NVarChar, 1024);
if (aSec.PathEachSectionPictureFile == null) PathEachSectionPictureFileParameter.Value = System.DBNull.Value;
else PathEachSectionPictureFileParameter.Value = aSec.PathEachSectionPictureFile;
myCommand.Parameters.Add (PathEachSectionPictureFileParameter);
SqlParameter PathEachSectionVideoFileParameter = new SqlParameter ("@PathEachSectionVideoFile", System.Data.SqlDbType.NVarChar, 1024);
if (aSec.PathEachSectionVideoFile == null) PathEachSectionVideoFileParameter.Value = System.DBNull.Value;
else PathEachSectionVideoFileParameter.Value = aSec.PathEachSectionVideoFile;
myCommand.Parameters.Add (PathEachSectionVideoFileParameter);
// @IDX is added only for the Edit procedure, so the Add call receives exactly the same parameter
// set as in AddDB.
if (aSec.IDX > 0) {
SqlParameter IDXParameter = new SqlParameter ("@IDX", System.Data.SqlDbType.Int, 4);
IDXParameter.Value = aSec.IDX;
myCommand.Parameters.Add (IDXParameter);
}
        pConnection.Open ();
          myCommand.ExecuteNonQuery();
        pConnection.Close ();
        // For both procedures the new value of IDX is whatever the procedure returns, so the Edit
        // procedure's RETURN value decides the key stored back into the node.
        newID = (int)rp.Value;
        if (fChild) {
            if (aSec.aAcuPathEachSubSection != null) {
aSec.aAcuPathEachSubSection.XParent_IDX = newID;
aSec.aAcuPathEachSubSection.EditDB(connStr, fChild, fCheckName);
        }}
          if (mID <=0) mID = newID;
        // IDX is set after the children are written. The children already received newID directly,
        // so the order does not affect them.
        aSec.IDX = newID;
     }
     // Writes one console line per call. It shows the procedure used for the last node, the head's
     // name and the returned key.
     System.Console.WriteLine ("ACAcuPathEachSection {0} {1}  => {2}", cString, PathEachSectionName, mID);
     return mID;
  }

  /// <summary>
  /// For each node, when fChild is set, the node's sub-section chain is deleted first and then the
  /// row itself through AcuPathEachSectionDelete. A node with IDX 0 or less ends the walk with
  /// return value 0, after its children have already been handled. The method returns 1 after the
  /// last node.
  /// </summary>
  public int DeleteDB(String connStr, bool fChild)
  {
      for (ACAcuPathEachSection aSec = this; aSec != null; aSec = aSec.next)
      {
        if (fChild) {
            if (aSec.aAcuPathEachSubSection != null) {
aSec.aAcuPathEachSubSection.DeleteDB(connStr, fChild);
        }}
        if (aSec.IDX <= 0) return 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("AcuPathEachSectionDelete",myConnection);
            myCommand.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter rp = new SqlParameter ("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            rp.Direction = System.Data.ParameterDirection.ReturnValue;
            myCommand.Parameters.Add (rp);
            SqlParameter IDXParameter = new SqlParameter ("@IDX", System.Data.SqlDbType.Int, 4);
            IDXParameter.Value = aSec.IDX;
            myCommand.Parameters.Add (IDXParameter);
            myConnection.Open ();
            myCommand.ExecuteNonQuery();
            myConnection.Close ();
        }
        return 1;
  }
  
  /// <summary>
  /// Starts from the key as text and adds " : " plus each non-null column from the current row. For
  /// example, key 12 with values "S1" and "Intro" gives "12 : S1 : Intro". When no row has XCurrent
  /// = 1, the result is just "12". This instance is not changed.
  /// </summary>
  public String GetDisplayStr (String connStr, int iID) {
      String sStr = iID.ToString () ?? "";
      String sQuery = "SELECT PathEachSection,PathEachSectionName FROM AcuPathEachSection WHERE XCurrent=1 AND IDX=" + iID.ToString () ;
      SqlConnection myConnection = new SqlConnection(connStr);
      SqlCommand myCommand = new SqlCommand(sQuery, myConnection);
      myConnection.Open();
      SqlDataReader myReader = myCommand.ExecuteReader();
      while (myReader.Read()) {
          if (!myReader.IsDBNull (0)) sStr = sStr + " : " + myReader.GetString(0);
          if (!myReader.IsDBNull (1)) sStr = sStr + " : " + myReader.GetString(1);
      }
      myReader.Close();
      myConnection.Close();
      return sStr;
  }

    /// <summary>
    /// Loads one row by key, with no XCurrent filter, into this node. The row's children are loaded
    /// as far as maxLevel allows. It always returns 1, even when no row matched.
    /// </summary>
    public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
    {
        String myQuery = "SELECT * FROM AcuPathEachSection WHERE IDX=" + iID.ToString();
        GetDBbySql(connStr, myQuery, cLevel, maxLevel);
        return 1;
    }

  /// <summary>
  /// Loads the row with the given key together with every other row under the same parent, again
  /// with no XCurrent filter. The result is a chain of the row and its siblings, starting at this
  /// node.
  /// </summary>
  public int GetDBx(String connStr, int iID, int cLevel, int maxLevel)
  {
     String myQuery = "SELECT * FROM AcuPathEachSection WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM AcuPathEachSection WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM AcuPathEachSection WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
     GetDBbySql (connStr, myQuery, cLevel, maxLevel);
     return 1;
  }
  
    /// <summary>
    /// Loads the current rows whose parent key is iPar as a chain that starts at this node.
    /// ACAcuPathEachSubSection uses a method of the same name on its own class for the next level
    /// down.
    /// </summary>
    public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
    {
       String myQuery = "SELECT * from AcuPathEachSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
       GetDBbySql (connStr, myQuery, cLevel, maxLevel);
       return 1;
    }
    
  /// <summary>
  /// Runs the query and reads columns by position, so the query must return the 17 table columns in
  /// declaration order. The first row fills this node, and each later row becomes a new node linked
  /// behind the previous one. With no rows, this node and its next link are left exactly as they
  /// were.
  /// </summary>
  public int GetDBbySql(String connStr, String myQuery, int cLevel, int maxLevel)
  {
    ACAcuPathEachSection wSubject1;
    ACAcuPathEachSection wSubject0 = (ACAcuPathEachSection)null;

    SqlConnection myConnection = new SqlConnection(connStr);
    SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
    myConnection.Open();
    SqlDataReader myReader = myCommand.ExecuteReader();
    int iCount = 0;

        while (myReader.Read())
        {
            // The first row overwrites only the columns that are not null. Any field whose column
            // is DBNull keeps the value this object already had.
            if (iCount == 0) wSubject1 = this;
            else wSubject1 = new ACAcuPathEachSection();
            iCount++;
            if (wSubject0 != null)  wSubject0.next = wSubject1;

            if (!myReader.IsDBNull(0)) wSubject1.IDX = myReader.GetInt32(0);
            if (!myReader.IsDBNull(1)) wSubject1.XSource_IDX = myReader.GetInt32(1);
            if (!myReader.IsDBNull(2)) wSubject1.XParent_IDX = myReader.GetInt32(2);
            if (!myReader.IsDBNull(3)) wSubject1.XParent_TBL = myReader.GetString(3);
            if (!myReader.IsDBNull(4)) wSubject1.XParent_OBJ = myReader.GetString(4);
            if (!myReader.IsDBNull(5)) wSubject1.XCreateTime = myReader.GetDateTime(5);
            if (!myReader.IsDBNull(6)) wSubject1.XTime = myReader.GetDateTime(6);
            if (!myReader.IsDBNull(7)) wSubject1.XOwner = myReader.GetString(7);
            if (!myReader.IsDBNull(8)) wSubject1.XReadPrvg = myReader.GetInt32(8);
            if (!myReader.IsDBNull(9)) wSubject1.XWritePrvg = myReader.GetInt32(9);
            if (!myReader.IsDBNull(10)) wSubject1.XCurrent = myReader.GetInt32(10);
            if (!myReader.IsDBNull(11)) wSubject1.XStatus = myReader.GetInt32(11);
            if (!myReader.IsDBNull(12)) wSubject1.PathEachSection = myReader.GetString(12);
            if (!myReader.IsDBNull(13)) wSubject1.PathEachSectionName = myReader.GetString(13);
            if (!myReader.IsDBNull(14)) wSubject1.PathEachSectionContent = myReader.GetString(14);
            if (!myReader.IsDBNull(15)) wSubject1.PathEachSectionPictureFile = myReader.GetString(15);
            if (!myReader.IsDBNull(16)) wSubject1.PathEachSectionVideoFile = myReader.GetString(16);

            // Depth rule: a negative maxLevel means no limit; otherwise children are loaded only
            // while cLevel + 1 < maxLevel. For example, starting at cLevel 0, maxLevel 2 loads
            // sub-sections at level 1, and maxLevel 1 loads none.
            if ((maxLevel < 0 || cLevel + 1 < maxLevel))
            {
                wSubject1.aAcuPathEachSubSection = new ACAcuPathEachSubSection();
                // The child read opens its own connection while this reader is still open, so the
                // connection string must allow several connections at once.
                wSubject1.aAcuPathEachSubSection.GetDBbyPar(connStr, wSubject1.IDX, cLevel + 1, maxLevel);
            }

            wSubject0 = wSubject1;
        }

    myReader.Close();
    myConnection.Close();
    return 1;
  }
  
  /// <summary>
  /// The 13 columns read by the header-only methods. They end at PathEachSectionName, so
  /// PathEachSection, the content and the file fields are left out.
  /// </summary>
  public String GetDBHeadFields() {
     String myFields = "AcuPathEachSection.IDX,AcuPathEachSection.XSource_IDX,AcuPathEachSection.XParent_IDX,AcuPathEachSection.XParent_TBL,AcuPathEachSection.XParent_OBJ,AcuPathEachSection.XCreateTime,AcuPathEachSection.XTime,AcuPathEachSection.XOwner,AcuPathEachSection.XReadPrvg,AcuPathEachSection.XWritePrvg,AcuPathEachSection.XCurrent,AcuPathEachSection.XStatus,AcuPathEachSection.PathEachSectionName";
     return myFields;
  }
  
  /// <summary>
  /// Header-only read by key. The node gets the name and bookkeeping fields, and XStatus is raised
  /// by HeaderOnly.
  /// </summary>
  public int GetDBHead(String connStr, int iID, int cLevel, int maxLevel)
  {
     String myQuery = "SELECT AcuPathEachSection.IDX,AcuPathEachSection.XSource_IDX,AcuPathEachSection.XParent_IDX,AcuPathEachSection.XParent_TBL,AcuPathEachSection.XParent_OBJ,AcuPathEachSection.XCreateTime,AcuPathEachSection.XTime,AcuPathEachSection.XOwner,AcuPathEachSection.XReadPrvg,AcuPathEachSection.XWritePrvg,AcuPathEachSection.XCurrent,AcuPathEachSection.XStatus,AcuPathEachSection.PathEachSectionName FROM AcuPathEachSection WHERE IDX=" + iID.ToString();
     GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
     return 1;

  }
  
  /// <summary>
  /// Header-only read of a parent's current children, in the same shape as GetDBbyPar.
  /// </summary>
  public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel)
  {
     String myQuery = "SELECT AcuPathEachSection.IDX,AcuPathEachSection.XSource_IDX,AcuPathEachSection.XParent_IDX,AcuPathEachSection.XParent_TBL,AcuPathEachSection.XParent_OBJ,AcuPathEachSection.XCreateTime,AcuPathEachSection.XTime,AcuPathEachSection.XOwner,AcuPathEachSection.XReadPrvg,AcuPathEachSection.XWritePrvg,AcuPathEachSection.XCurrent,AcuPathEachSection.XStatus,AcuPathEachSection.PathEachSectionName from AcuPathEachSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
     GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
     return 1;

  }
  
  /// <summary>
  /// sFilter is placed right after the table name, and " AND ... XCurrent = 1" is added after it,
  /// so a non-empty filter must supply the WHERE itself. For example, " WHERE XSource_IDX=3"
  /// becomes "... from AcuPathEachSection  WHERE XSource_IDX=3 AND AcuPathEachSection.XCurrent =
  /// 1".
  /// </summary>
  public int GetDBHeadbyFilter (String connStr, String sFilter, int cLevel, int maxLevel) {
     String myQuery = "SELECT AcuPathEachSection.IDX,AcuPathEachSection.XSource_IDX,AcuPathEachSection.XParent_IDX,AcuPathEachSection.XParent_TBL,AcuPathEachSection.XParent_OBJ,AcuPathEachSection.XCreateTime,AcuPathEachSection.XTime,AcuPathEachSection.XOwner,AcuPathEachSection.XReadPrvg,AcuPathEachSection.XWritePrvg,AcuPathEachSection.XCurrent,AcuPathEachSection.XStatus,AcuPathEachSection.PathEachSectionName from AcuPathEachSection ";
     if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND AcuPathEachSection.XCurrent = 1";
     else myQuery = myQuery + " WHERE AcuPathEachSection.XCurrent = 1";
     GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
     return 1;

  }
  
  /// <summary>
  /// The base query already ends in "WHERE XCurrent = 1", so sFilter is added after that condition
  /// and must begin with a connector such as AND. IsDistinct and nMax &gt; 0 put DISTINCT and TOP n
  /// in front of the column list. For example, true and 10 give "SELECT  DISTINCT TOP 10 ...".
  /// </summary>
  public int GetDBHeadbyFilterX (String connStr, String sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel) {
     String myQuery = "SELECT ";
     if (IsDistinct) myQuery = myQuery + " DISTINCT";
     if (nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString ();
     myQuery = myQuery + " AcuPathEachSection.IDX,AcuPathEachSection.XSource_IDX,AcuPathEachSection.XParent_IDX,AcuPathEachSection.XParent_TBL,AcuPathEachSection.XParent_OBJ,AcuPathEachSection.XCreateTime,AcuPathEachSection.XTime,AcuPathEachSection.XOwner,AcuPathEachSection.XReadPrvg,AcuPathEachSection.XWritePrvg,AcuPathEachSection.XCurrent,AcuPathEachSection.XStatus,AcuPathEachSection.PathEachSectionName from AcuPathEachSection WHERE XCurrent = 1 ";
     if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND AcuPathEachSection.XCurrent = 1";
     else myQuery = myQuery + " AND AcuPathEachSection.XCurrent = 1";
     GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
     return 1;

  }
  
  /// <summary>
  /// Replaces every "$HEADFIELDS" in the caller's query with the 13 header columns. The caller
  /// writes the rest of the statement, and the columns must come first in that order for the
  /// positional reader.
  /// </summary>
  public int GetDBHeadbySqlX (String connStr, String sQuery, int cLevel, int maxLevel) {
     String myQuery = sQuery.Replace ("$HEADFIELDS", "AcuPathEachSection.IDX,AcuPathEachSection.XSource_IDX,AcuPathEachSection.XParent_IDX,AcuPathEachSection.XParent_TBL,AcuPathEachSection.XParent_OBJ,AcuPathEachSection.XCreateTime,AcuPathEachSection.XTime,AcuPathEachSection.XOwner,AcuPathEachSection.XReadPrvg,AcuPathEachSection.XWritePrvg,AcuPathEachSection.XCurrent,AcuPathEachSection.XStatus,AcuPathEachSection.PathEachSectionName");
     GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
     return 1;
  }
  
  /// <summary>
  /// Same chain-building as GetDBbySql but for the 13 header columns, so PathEachSectionName comes
  /// from column 12. Text fields not in the query keep their old values on this node and stay null
  /// on new nodes. Children are loaded header-only too.
  /// </summary>
  public int GetDBHeadbySql(String connStr, String myQuery, int cLevel, int maxLevel)
  {
    ACAcuPathEachSection wSubject1;
    ACAcuPathEachSection wSubject0 = (ACAcuPathEachSection)null;
    SqlConnection myConnection = new SqlConnection(connStr);
    SqlCommand myCommand = new SqlCommand(myQuery,myConnection);
    myConnection.Open ();
    SqlDataReader myReader = myCommand.ExecuteReader();
    int iCount = 0;

    while (myReader.Read()) {
        if (iCount == 0) wSubject1 = this;
        else wSubject1 = new ACAcuPathEachSection ();
        iCount++;
        if (wSubject0 != null)  wSubject0.next = wSubject1;
        
      if (!myReader.IsDBNull (0)) wSubject1.IDX = myReader.GetInt32(0);
      if (!myReader.IsDBNull (1)) wSubject1.XSource_IDX  = myReader.GetInt32(1);
      if (!myReader.IsDBNull (2)) wSubject1.XParent_IDX  = myReader.GetInt32(2);
      if (!myReader.IsDBNull (3)) wSubject1.XParent_TBL  = myReader.GetString(3);
      if (!myReader.IsDBNull (4)) wSubject1.XParent_OBJ  = myReader.GetString(4);
      if (!myReader.IsDBNull (5)) wSubject1.XCreateTime  = myReader.GetDateTime(5);
      if (!myReader.IsDBNull (6)) wSubject1.XTime  = myReader.GetDateTime(6);
      if (!myReader.IsDBNull (7)) wSubject1.XOwner  = myReader.GetString(7);
      if (!myReader.IsDBNull (8)) wSubject1.XReadPrvg  = myReader.GetInt32(8);
      if (!myReader.IsDBNull (9)) wSubject1.XWritePrvg  = myReader.GetInt32(9);
      if (!myReader.IsDBNull (10)) wSubject1.XCurrent  = myReader.GetInt32(10);
      // The stored status is raised by HeaderOnly. Any code that compares XStatus with plain enum
      // values must allow for this offset on header-loaded nodes.
      if (!myReader.IsDBNull (11)) wSubject1.XStatus  = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
      if (!myReader.IsDBNull (12)) wSubject1.PathEachSectionName  = myReader.GetString(12);

      if ((maxLevel < 0 || cLevel + 1 < maxLevel))
      {
                wSubject1.aAcuPathEachSubSection = new ACAcuPathEachSubSection();
				wSubject1.aAcuPathEachSubSection.GetDBHeadbyPar(connStr, wSubject1.IDX, cLevel + 1, maxLevel);
      }

      wSubject0 = wSubject1;
    }

    myReader.Close();
    myConnection.Close();
    return 1;
  }
  /// <summary>
  /// Header-only read that also adds each node to aList as it is linked. The list and the chain
  /// therefore hold the same objects, and the first one is this instance.
  /// </summary>
  public int GetDBHeadbySql(String connStr, String myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
  {
    ACAcuPathEachSection wSubject1;
    ACAcuPathEachSection wSubject0 = (ACAcuPathEachSection)null;
    SqlConnection myConnection = new SqlConnection(connStr);
    SqlCommand myCommand = new SqlCommand(myQuery,myConnection);
    myConnection.Open ();
    SqlDataReader myReader = myCommand.ExecuteReader();
    int iCount = 0;

    while (myReader.Read()) {
        if (iCount == 0) wSubject1 = this;
        else wSubject1 = new ACAcuPathEachSection ();
        iCount++;
        if (wSubject0 != null)  wSubject0.next = wSubject1;
        
      if (!myReader.IsDBNull (0)) wSubject1.IDX = myReader.GetInt32(0);
      if (!myReader.IsDBNull (1)) wSubject1.XSource_IDX  = myReader.GetInt32(1);
      if (!myReader.IsDBNull (2)) wSubject1.XParent_IDX  = myReader.GetInt32(2);
      if (!myReader.IsDBNull (3)) wSubject1.XParent_TBL  = myReader.GetString(3);
      if (!myReader.IsDBNull (4)) wSubject1.XParent_OBJ  = myReader.GetString(4);
      if (!myReader.IsDBNull (5)) wSubject1.XCreateTime  = myReader.GetDateTime(5);
      if (!myReader.IsDBNull (6)) wSubject1.XTime  = myReader.GetDateTime(6);
      if (!myReader.IsDBNull (7)) wSubject1.XOwner  = myReader.GetString(7);
      if (!myReader.IsDBNull (8)) wSubject1.XReadPrvg  = myReader.GetInt32(8);
      if (!myReader.IsDBNull (9)) wSubject1.XWritePrvg  = myReader.GetInt32(9);
      if (!myReader.IsDBNull (10)) wSubject1.XCurrent  = myReader.GetInt32(10);
      if (!myReader.IsDBNull (11)) wSubject1.XStatus  = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
      if (!myReader.IsDBNull (12)) wSubject1.PathEachSectionName  = myReader.GetString(12);

      if ((maxLevel < 0 || cLevel + 1 < maxLevel))
      {
                wSubject1.aAcuPathEachSubSection = new ACAcuPathEachSubSection();
				wSubject1.aAcuPathEachSubSection.GetDBHeadbyPar(connStr, wSubject1.IDX, cLevel + 1, maxLevel);
      }

        // The node is added after its children are loaded, so an entry in the list already carries
        // its sub-sections.
        aList.Add (wSubject1);
      wSubject0 = wSubject1;
    }

    myReader.Close();
    myConnection.Close();
    return 1;
  }
  /// <summary>
  /// Full-row version of the list overload: 17 columns, status unchanged, and children loaded
  /// through GetDBbyPar. Every node read is both linked into the chain and added to aList.
  /// </summary>
  public int GetDBbySql(String connStr, String myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
  {
    ACAcuPathEachSection wSubject1;
    ACAcuPathEachSection wSubject0 = (ACAcuPathEachSection)null;
    SqlConnection myConnection = new SqlConnection(connStr);
    SqlCommand myCommand = new SqlCommand(myQuery,myConnection);
    myConnection.Open ();
    SqlDataReader myReader = myCommand.ExecuteReader();
    int iCount = 0;

    while (myReader.Read()) {
        if (iCount == 0) wSubject1 = this;
        else wSubject1 = new ACAcuPathEachSection ();
        iCount++;
        if (wSubject0 != null)  wSubject0.next = wSubject1;

      if (!myReader.IsDBNull (0)) wSubject1.IDX  = myReader.GetInt32(0);
      if (!myReader.IsDBNull (1)) wSubject1.XSource_IDX  = myReader.GetInt32(1);
      if (!myReader.IsDBNull (2)) wSubject1.XParent_IDX  = myReader.GetInt32(2);
      if (!myReader.IsDBNull (3)) wSubject1.XParent_TBL  = myReader.GetString(3);
      if (!myReader.IsDBNull (4)) wSubject1.XParent_OBJ  = myReader.GetString(4);
      if (!myReader.IsDBNull (5)) wSubject1.XCreateTime  = myReader.GetDateTime(5);
      if (!myReader.IsDBNull (6)) wSubject1.XTime  = myReader.GetDateTime(6);
      if (!myReader.IsDBNull (7)) wSubject1.XOwner  = myReader.GetString(7);
      if (!myReader.IsDBNull (8)) wSubject1.XReadPrvg  = myReader.GetInt32(8);
      if (!myReader.IsDBNull (9)) wSubject1.XWritePrvg  = myReader.GetInt32(9);
      if (!myReader.IsDBNull (10)) wSubject1.XCurrent  = myReader.GetInt32(10);
      if (!myReader.IsDBNull (11)) wSubject1.XStatus  = myReader.GetInt32(11);
      if (!myReader.IsDBNull (12)) wSubject1.PathEachSection  = myReader.GetString(12);
      if (!myReader.IsDBNull (13)) wSubject1.PathEachSectionName  = myReader.GetString(13);
      if (!myReader.IsDBNull (14)) wSubject1.PathEachSectionContent  = myReader.GetString(14);
      if (!myReader.IsDBNull (15)) wSubject1.PathEachSectionPictureFile  = myReader.GetString(15);
      if (!myReader.IsDBNull (16)) wSubject1.PathEachSectionVideoFile  = myReader.GetString(16);

      if ((maxLevel < 0 || cLevel + 1 < maxLevel))
      {
                wSubject1.aAcuPathEachSubSection = new ACAcuPathEachSubSection();
				wSubject1.aAcuPathEachSubSection.GetDBbyPar(connStr, wSubject1.IDX, cLevel + 1, maxLevel);
      }

        aList.Add (wSubject1);
      wSubject0 = wSubject1;
    }

    myReader.Close();
    myConnection.Close();
    return 1;
  }
  
  /// <summary>
  /// Adds to aList the key of every current row with this source and name. The name goes in as a
  /// SQL parameter, and a null name is looked up as "". This instance and its chain are not
  /// changed.
  /// </summary>
  public void FindByPathEachSectionName (String connStr, String sValue,int iSource, System.Collections.ArrayList aList)
  {
      String myQuery = "SELECT IDX from AcuPathEachSection where XCurrent = 1 "+ 
         "AND XSource_IDX=" + iSource.ToString() +
      " AND PathEachSectionName = @PathEachSectionName";
      SqlConnection myConnection = new SqlConnection(connStr);
      SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
      myCommand.Parameters.AddWithValue ("@PathEachSectionName", sValue ?? "");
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
  /// Loads the matching current rows into this node's chain, with full depth because maxLevel is
  /// -1. The parent condition is added only when iParent is positive. The name goes into an N''
  /// Unicode literal with each quote doubled, so O'Neil is sent as N'O''Neil'. With no match the
  /// node is left untouched, which CheckNameDB relies on.
  /// </summary>
  public void FindByPathEachSectionName (String connStr, String sValue,int iSource, int iParent)
  {
      String myQuery = "SELECT * from AcuPathEachSection where XCurrent = 1 "+ 
         "AND XSource_IDX=" + iSource.ToString() + ((iParent > 0) ? (" AND XParent_IDX=" + iParent.ToString ()): "") +
      " AND PathEachSectionName = N'" + (sValue ?? "").Replace ("'", "''") + "'";
      GetDBbySql (connStr, myQuery, 0, -1);
  }  
  /// <summary>
  /// Walks to the end of the chain and returns that node. A single node returns itself.
  /// </summary>
  public ACAcuPathEachSection GetLast () {
      for (ACAcuPathEachSection aSec = this; aSec != null; aSec = aSec.next) {
        if (aSec.next == null) return aSec;
      }
      return null;
  }
  /// <summary>
  /// Copies bp's chain field by field into this chain. This node is reused for bp's first node and
  /// new nodes are created for the rest, so a three-node source leaves this node plus two new ones.
  /// IDX and aParent are not copied: this node keeps its key and the new nodes start at 0. When bp
  /// is a single node, this node's existing next link is kept.
  /// </summary>
  public int XCopy (ACAcuPathEachSection bp) {
    if (bp == null) return 0;
    int mCount = 0;
    ACAcuPathEachSection aSec = null;
    ACAcuPathEachSection aCopy = this;
    for (ACAcuPathEachSection aSubject = bp; aSubject != null; aSubject = aSubject.next) {
        // From the second source node on, a fresh node is hung behind the previous copy through
        // aSec, which was set at the end of the previous pass.
        if (mCount != 0) {
            aCopy = new ACAcuPathEachSection ();
            aSec.next = aCopy;
        }
        mCount++;
    aCopy.XSource_IDX = aSubject.XSource_IDX;
    aCopy.XParent_IDX = aSubject.XParent_IDX;
    aCopy.XParent_TBL = aSubject.XParent_TBL;
    aCopy.XParent_OBJ = aSubject.XParent_OBJ;
    aCopy.XCreateTime = aSubject.XCreateTime;
    aCopy.XTime = aSubject.XTime;
    aCopy.XOwner = aSubject.XOwner;
    aCopy.XReadPrvg = aSubject.XReadPrvg;
    aCopy.XWritePrvg = aSubject.XWritePrvg;
    aCopy.XCurrent = aSubject.XCurrent;
    aCopy.XStatus = aSubject.XStatus;
    aCopy.PathEachSection = aSubject.PathEachSection;
    aCopy.PathEachSectionName = aSubject.PathEachSectionName;
    aCopy.PathEachSectionContent = aSubject.PathEachSectionContent;
    aCopy.PathEachSectionPictureFile = aSubject.PathEachSectionPictureFile;
    aCopy.PathEachSectionVideoFile = aSubject.PathEachSectionVideoFile;
    // Sub-section chains are copied into new objects by their own XCopy, so changes to the copy's
    // children do not reach bp's children.
    if (aSubject.aAcuPathEachSubSection != null) {
        aCopy.aAcuPathEachSubSection = new ACAcuPathEachSubSection ();
        aCopy.aAcuPathEachSubSection.XCopy (aSubject.aAcuPathEachSubSection);
        }
    aSec = aCopy;
        }
    return 1;
  }
  
  /// <summary>
  /// Plain-text dump indented by nind spaces. iopt &gt; 0 adds the bookkeeping lines, children are
  /// indented two more spaces, and siblings follow at the same indent after a blank line. A node
  /// with IDX 0 or less returns "", which also ends the output for every node after it.
  /// </summary>
  public String ToString(int nind, int iopt) {
    String myStr = "";
    if (IDX <= 0) return myStr;
    String pStr;
    pStr = "";
    for (int i=0; i<nind; i++) pStr = pStr + " ";
    myStr = myStr + pStr + "*" + "IDX: " + IDX.ToString() + "\r\n";
    if (iopt > 0) {
    myStr = myStr + pStr + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
    myStr = myStr + pStr + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
    myStr = myStr + pStr + "XParent_TBL: " + XParent_TBL + "\r\n";
    myStr = myStr + pStr + "XParent_OBJ: " + XParent_OBJ + "\r\n";
    if (XCreateTime  != null) myStr = myStr + pStr + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
    if (XTime  != null) myStr = myStr + pStr + "XTime: " + XTime.ToString() + "\r\n";
    if (XOwner  != null) myStr = myStr + pStr + "XOwner: " + XOwner + "\r\n";
    myStr = myStr + pStr + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
    myStr = myStr + pStr + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
    myStr = myStr + pStr + "XCurrent: " + XCurrent.ToString() + "\r\n";
    myStr = myStr + pStr + "XStatus: " + XStatus.ToString() + "\r\n";
    }
    myStr = myStr + pStr + "PathEachSection: " + PathEachSection + "\r\n";
    myStr = myStr + pStr + "PathEachSectionName: " + PathEachSectionName + "\r\n";
    myStr = myStr + pStr + "PathEachSectionContent: " + PathEachSectionContent + "\r\n";
    myStr = myStr + pStr + "PathEachSectionPictureFile: " + PathEachSectionPictureFile + "\r\n";
    myStr = myStr + pStr + "PathEachSectionVideoFile: " + PathEachSectionVideoFile + "\r\n";
    if (aAcuPathEachSubSection != null) {
        myStr = myStr + pStr + "AcuPathEachSubSection:\r\n";
        myStr = myStr + aAcuPathEachSubSection.ToString(nind + 2, iopt);
        }
    if (next != null) myStr = myStr + "\r\n" + next.ToString(nind, iopt);
    return myStr;
  }

  /// <summary>
  /// HTML dump in which each field is a "MsoNormal" paragraph, indented by nind non-breaking
  /// spaces. The key becomes a link of the form ACAcuPathEachSection:&lt;IDX&gt;. The text fields
  /// are HTML-encoded, while the field labels are fixed text. Children get two more spaces and
  /// siblings follow at the same indent.
  /// </summary>
  public String ToHTML(int nind) {
    String myStr = "";
    if (IDX <= 0) return myStr;
    String pStr;
    pStr = "";
    for (int i=0; i<nind; i++) pStr = pStr + "&nbsp;";
    myStr = myStr + "<P class=\"MsoNormal\"><span>"+pStr+"<b>*" + "AcuPathEachSection: </b></span><a href=\"ACAcuPathEachSection:"+IDX.ToString()+"\">" + IDX.ToString() + "</a></P>";
    myStr = myStr + "<P class=\"MsoNormal\"><span>"+pStr+"&nbsp;&nbsp;<b>PathEachSection: </b>" + System.Net.WebUtility.HtmlEncode(PathEachSection) + "</span></P>";
    myStr = myStr + "<P class=\"MsoNormal\"><span>"+pStr+"&nbsp;&nbsp;<b>PathEachSectionName: </b>" + System.Net.WebUtility.HtmlEncode(PathEachSectionName) + "</span></P>";
    myStr = myStr + "<P class=\"MsoNormal\"><span>"+pStr+"&nbsp;&nbsp;<b>PathEachSectionContent: </b>" + System.Net.WebUtility.HtmlEncode(PathEachSectionContent) + "</span></P>";
    myStr = myStr + "<P class=\"MsoNormal\"><span>"+pStr+"&nbsp;&nbsp;<b>PathEachSectionPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(PathEachSectionPictureFile) + "</span></P>";
    myStr = myStr + "<P class=\"MsoNormal\"><span>"+pStr+"&nbsp;&nbsp;<b>PathEachSectionVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(PathEachSectionVideoFile) + "</span></P>";
    if (aAcuPathEachSubSection != null) {
        myStr = myStr + aAcuPathEachSubSection.ToHTML(nind + 2);
        }
    if (next != null) myStr = myStr + next.ToHTML(nind);
    return myStr;
  }

  /// <summary>
  /// Text dump with a tag marker per node. For example, IDX 7 gives
  /// "*AcuPathEachSection:&lt;&lt;7@ACAcuPathEachSection:7&gt;&gt;" followed by the five text
  /// fields indented two spaces. Children are indented by two more, and a node whose IDX is 0 or
  /// less ends the output as in ToString.
  /// </summary>
  public String ToTagString(int nind) {
    String myStr = "";
    if (IDX <= 0) return myStr;
    String pStr;
    pStr = "";
    for (int i=0; i<nind; i++) pStr = pStr + " ";
    myStr = myStr + pStr + "*" + "AcuPathEachSection:<<" + IDX.ToString() + "@ACAcuPathEachSection:"+IDX.ToString()+">>\r\n";
    myStr = myStr + pStr + "  PathEachSection: " + PathEachSection + "\r\n";
    myStr = myStr + pStr + "  PathEachSectionName: " + PathEachSectionName + "\r\n";
    myStr = myStr + pStr + "  PathEachSectionContent: " + PathEachSectionContent + "\r\n";
    myStr = myStr + pStr + "  PathEachSectionPictureFile: " + PathEachSectionPictureFile + "\r\n";
    myStr = myStr + pStr + "  PathEachSectionVideoFile: " + PathEachSectionVideoFile + "\r\n";
    if (aAcuPathEachSubSection != null) {
        myStr = myStr + aAcuPathEachSubSection.ToTagString(nind + 2);
        }
    if (next != null) myStr = myStr + next.ToTagString(nind);
    return myStr;
  }

}
}
