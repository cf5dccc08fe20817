/*
 * Represents one question row of the DrugQuestion table as a singly linked chain of instances
 * joined through next, with the instance called on as the head. The loaders run a SQL query and
 * fill the head from the first row, appending a new node for each further row. AddDB, EditDB and
 * DeleteDB walk the same chain and call one stored procedure per node, writing the returned keys
 * back into IDX. The head loaders read only the twelve bookkeeping columns and offset XStatus. The
 * ToXML, ToString, ToHTML and ToTagString renderers each follow next to the end of the chain.
 */
namespace Com.Torvilio.Drug
{
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper; 
	/// <summary>
	/// Marked serializable, so serializing a head also carries every node reachable through next
	/// and the aParent chapter it references.
	/// </summary>
	[Serializable()]
	public class DGDrugQuestion
	{
	/// <summary>
	/// Database key of the row; 0 means not yet stored, and the renderers and DeleteDB treat any
	/// value of 0 or less as no record.
	/// </summary>
	public int IDX;
	public int XSource_IDX;
	public int XParent_IDX;
	public string XParent_TBL;
	public string XParent_OBJ;
	public System.DateTime? XCreateTime;
	public System.DateTime? XTime;
	public string XOwner;
	public int XReadPrvg;
	public int XWritePrvg;
	public int XCurrent;
	public int XStatus;
	public string DrugQuestion_From;
	public string  DqQuestion;

	/// <summary>
	/// Link to the following node; null ends the chain that the loaders build and the save, delete
	/// and render methods walk.
	/// </summary>
	public DGDrugQuestion next; 
            /// <summary>
            /// Visits every node from this one to the end of the chain and, on each node's
            /// DqQuestion text, calls Helper.RemoveLink and then Helper.SetLink with aList; both
            /// take the text by ref, so each may replace the stored string.
            /// </summary>
            public void ResetLink(List<SubjectXX> aList)
            {
            	for (DGDrugQuestion p=this; p!=null; p=p.next)
            	{
            		Helper.RemoveLink(ref p.DqQuestion);
	            	Helper.SetLink(ref p.DqQuestion,aList);
	            }
            }


	/// <summary>
	/// Filled only by GetParentData; stays null until then and also when the question has no parent
	/// key.
	/// </summary>
	public DGDrugChapter aParent=null;
	/// <summary>
	/// New instances get the current local time as both creation and modification time, plus owner,
	/// read and write privileges and the XCurrent value from MDGVar, and status Actived.
	/// </summary>
	public DGDrugQuestion() 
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
	/// Applies the same defaults as the constructor, so an instance that was loaded or copied can
	/// be stamped again before it is saved as a new record.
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
            /// Loads the parent chapter into aParent only when XParent_IDX is positive, passing
            /// cLevel and maxLevel on unchanged; with no parent key, aParent keeps its previous
            /// value.
            /// </summary>
            public void GetParentData(string connStr,int cLevel,int maxLevel)
            {
            	if (XParent_IDX > 0)
            	{
            		aParent = new DGDrugChapter();
            		aParent.GetDB(connStr,XParent_IDX,cLevel,maxLevel);
            	}
            }
            /// <summary>
            /// Returns an empty string for a missing parent key; otherwise it returns the chapter's
            /// display text as built by DGDrugChapter.GetDisplayStr.
            /// </summary>
            public string GetParentStr(string connStr)
            {
            	if (XParent_IDX <= 0) return "";
            	DGDrugChapter aPar = new DGDrugChapter();
            	return aPar.GetDisplayStr(connStr,XParent_IDX);            	
            }

	/// <summary>
	/// Builds one DGDrugQuestion element per node, with an empty DGDrugQuestiontop element whose
	/// attributes carry the fields. A nonempty sTag wraps the result in that tag, iHead above 0
	/// adds the bookkeeping attributes, and iOne equal to 0 appends the rest of the chain.
	/// </summary>
	public string ToXML(int iOne,string sTag,int iHead)
	{
	string sText = "";
	if ((sTag != "") && (sTag != null)) 
	    { sText += "<"+sTag+"> "; }
	sText += "<DGDrugQuestion> ";
	sText += "<DGDrugQuestiontop ";
    sText += "IDX='"+IDX.ToString()+"' ";
	// IDX is always written, while the eleven bookkeeping attributes appear only when iHead is
	// positive; the two timestamps and the owner are skipped when they are unset.
	if (iHead > 0) 
	    {
	    sText += "XSource_IDX='"+XSource_IDX.ToString()+"' ";
	    sText += "XParent_IDX='"+XParent_IDX.ToString()+"' ";
	    sText += "XParent_TBL='"+XParent_TBL+"' ";
	    sText += "XParent_OBJ='"+XParent_OBJ+"' ";
	    if (XCreateTime.HasValue) sText += "XCreateTime='"+XCreateTime.ToString()+"' ";
	    if (XTime.HasValue) sText += "XTime='"+XTime.ToString()+"' ";
	    if (XOwner != null) sText += "XOwner='"+XOwner+"' ";
	    sText += "XReadPrvg='"+XReadPrvg.ToString()+"' ";
	    sText += "XWritePrvg='"+XWritePrvg.ToString()+"' ";
	    sText += "XCurrent='"+XCurrent.ToString()+"' ";
	    sText += "XStatus='"+XStatus.ToString()+"' ";
	    }
	// Only these two text fields go through SecurityElement.Escape, which turns characters such as
	// < & and apostrophes into entities, so question text containing them keeps the quoted
	// attribute well formed.
	if (DrugQuestion_From != null) sText += "DrugQuestion_From='"+System.Security.SecurityElement.Escape(DrugQuestion_From)+"' ";
	if (DqQuestion != null) sText += "DqQuestion='"+System.Security.SecurityElement.Escape(DqQuestion)+"' ";
	sText += "/>";
	sText += "</DGDrugQuestion> ";
	// The recursive call passes an empty tag, so a chain of three nodes gives three DGDrugQuestion
	// elements that all sit inside the single outer sTag element added by the head.
	if (iOne == 0) if (next != null) sText = sText +" "+ next.ToXML(iOne,"",iHead);
	if ((sTag != "") && (sTag != null)) 
	    { sText += "</"+sTag+"> "; }
	return sText;
	}
	/// <summary>
	/// Inserts every node of the chain through the DrugQuestionAdd procedure, opening a fresh
	/// connection per node and storing the procedure's return value in that node's IDX.
	/// </summary>
	public int AddDB(string connStr, bool fChild,bool fCheckName)
	{
	int nid=0;
	int iret=0;
	string cmdtxt = "";
	DGDrugQuestion p = this;
	// The head's parent key is captured once and written into each node, so a whole chain is
	// always stored under the head's parent whatever parents the later nodes held.
	int iPar = XParent_IDX;
    while (p != null) 
       {
       p.XParent_IDX = iPar;
	   SqlConnection myConnection = new SqlConnection(connStr);
	   SqlCommand myCommand = new SqlCommand("DrugQuestionAdd", myConnection);
	   myCommand.CommandType = CommandType.StoredProcedure;
	   SqlParameter paramHap = new SqlParameter("RETURN_VALUE",SqlDbType.Int,4);
	   paramHap.Direction = ParameterDirection.ReturnValue;
	   myCommand.Parameters.Add(paramHap);
	    // Null or empty parent table and object names are replaced with the chapter defaults
	    // before the parameters are built, so the DBNull branches below them do not apply to these
	    // two fields.
	    if (String.IsNullOrEmpty(p.XParent_TBL)) p.XParent_TBL = "DrugChapter";
	    if (String.IsNullOrEmpty(p.XParent_OBJ)) p.XParent_OBJ = "DGDrugChapter";
	    SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX",SqlDbType.Int,4);
        paramXSource_IDX.Value = p.XSource_IDX;
        myCommand.Parameters.Add(paramXSource_IDX);
	    SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX",SqlDbType.Int,4);
        paramXParent_IDX.Value = p.XParent_IDX;
        myCommand.Parameters.Add(paramXParent_IDX);
	    SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL",SqlDbType.NVarChar,64);
        if (p.XParent_TBL == null) paramXParent_TBL.Value = DBNull.Value;
        else paramXParent_TBL.Value = p.XParent_TBL;
        myCommand.Parameters.Add(paramXParent_TBL);
	    SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ",SqlDbType.NVarChar,64);
        if (p.XParent_OBJ == null) paramXParent_OBJ.Value = DBNull.Value;
        else paramXParent_OBJ.Value = p.XParent_OBJ;
        myCommand.Parameters.Add(paramXParent_OBJ);
	    SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime",SqlDbType.DateTime,8);
        if ((!p.XCreateTime.HasValue)) paramXCreateTime.Value = DBNull.Value;
        else paramXCreateTime.Value = p.XCreateTime;
        myCommand.Parameters.Add(paramXCreateTime);
	    SqlParameter paramXTime = new SqlParameter("@XTime",SqlDbType.DateTime,8);
        if ((!p.XTime.HasValue)) paramXTime.Value = DBNull.Value;
        else paramXTime.Value = p.XTime;
        myCommand.Parameters.Add(paramXTime);
	    SqlParameter paramXOwner = new SqlParameter("@XOwner",SqlDbType.NVarChar,64);
        if (p.XOwner == null) paramXOwner.Value = DBNull.Value;
        else paramXOwner.Value = p.XOwner;
        myCommand.Parameters.Add(paramXOwner);
	    SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg",SqlDbType.Int,4);
        paramXReadPrvg.Value = p.XReadPrvg;
        myCommand.Parameters.Add(paramXReadPrvg);
	    SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg",SqlDbType.Int,4);
        paramXWritePrvg.Value = p.XWritePrvg;
        myCommand.Parameters.Add(paramXWritePrvg);
	    SqlParameter paramXCurrent = new SqlParameter("@XCurrent",SqlDbType.Int,4);
        paramXCurrent.Value = p.XCurrent;
        myCommand.Parameters.Add(paramXCurrent);
	    SqlParameter paramXStatus = new SqlParameter("@XStatus",SqlDbType.Int,4);
        paramXStatus.Value = p.XStatus;
        myCommand.Parameters.Add(paramXStatus);
	    // The declared sizes limit what SqlParameter transmits for variable-length strings, so a
	    // From text longer than 256 characters reaches the procedure cut to 256.
	    SqlParameter paramDrugQuestion_From = new SqlParameter("@DrugQuestion_From",SqlDbType.NVarChar,256);
        if (p.DrugQuestion_From == null) paramDrugQuestion_From.Value = DBNull.Value;
        else paramDrugQuestion_From.Value = p.DrugQuestion_From;
        myCommand.Parameters.Add(paramDrugQuestion_From);
	    // NText is given no size, so the whole question text is passed.
	    SqlParameter paramDqQuestion = new SqlParameter("@DqQuestion",SqlDbType.NText);
        if (p.DqQuestion == null) paramDqQuestion.Value = DBNull.Value;
        else paramDqQuestion.Value = p.DqQuestion;
        myCommand.Parameters.Add(paramDqQuestion);

	    myConnection.Open();
	    myCommand.ExecuteNonQuery();
	    myConnection.Close();
	    // The procedure's RETURN_VALUE is only readable after ExecuteNonQuery has run; it becomes
	    // the key of the new row.
	    nid = (int)paramHap.Value;
	    p.IDX = nid;
	   if (fChild)
	   	{
	   	}
	// The method returns the first positive key produced; for returned keys 0, 17 and 18 it
	// returns 17, and it returns 0 if no key was positive.
	if (iret <= 0) iret = nid;
	   p = p.next;
	  }
	 return iret;
	}
	/// <summary>
	/// Returns 0 without touching the database when iIDX is not positive; otherwise it calls
	/// DrugQuestionCopy with the source key and the wanted XCurrent and XStatus, and returns the
	/// procedure's result.
	/// </summary>
	public int CopyDB(string connStr, int iIDX, int iCurrent,int iStatus)
	{
	if (iIDX <= 0) return 0;
	SqlConnection myConnection = new SqlConnection(connStr);
	SqlCommand myCommand = new SqlCommand("DrugQuestionCopy", myConnection);
	myCommand.CommandType = CommandType.StoredProcedure;
	SqlParameter paramHap = new SqlParameter("RETURN_VALUE",SqlDbType.Int,4);
	paramHap.Direction = ParameterDirection.ReturnValue;
	myCommand.Parameters.Add(paramHap);
	SqlParameter paramIDX = new SqlParameter("@IDX",SqlDbType.Int,4);
    paramIDX.Value = iIDX;
    myCommand.Parameters.Add(paramIDX);
	SqlParameter paramXCurrent = new SqlParameter("@XCurrent",SqlDbType.Int,4);
    paramXCurrent.Value = iCurrent;
    myCommand.Parameters.Add(paramXCurrent);
	SqlParameter paramXStatus = new SqlParameter("@XStatus",SqlDbType.Int,4);
    paramXStatus.Value = iStatus;
    myCommand.Parameters.Add(paramXStatus);
	myConnection.Open();
	myCommand.ExecuteNonQuery();
	int iret = (int)paramHap.Value;
	myConnection.Close();
	return iret;
	}

   /// <summary>
   /// Looks up a current row under parent iParent whose From text and question text both equal the
   /// given values, and returns its key, or 0 when no row matches; with several matches, the first
   /// row read gives the key.
   /// </summary>
   public int FindByName(string connStr,string sName,string sContent,int iParent)
   {
   	// The ntext question column is cast to NVARCHAR(MAX) because SQL Server refuses to compare
   	// ntext with the equals operator; a null sName is matched as an empty string.
   	string   myQuery = "SELECT * from [DrugQuestion] where XCurrent = 1"+" AND XParent_IDX="+iParent.ToString()+" AND [DrugQuestion_From] = N'"+(sName ?? "").Replace("'","''")+"'"+" AND CAST([DqQuestion] AS NVARCHAR(MAX)) = N'"+Helper.MakeGoodSqlValue(sContent)+"'";
	DGDrugQuestion aDeal = new DGDrugQuestion();
	aDeal.GetDBbySql(connStr,myQuery,0,-1);
	return aDeal.IDX;
   }

	/// <summary>
	/// Saves the chain node by node, choosing an update when the node has a positive key and an
	/// insert otherwise; as in AddDB, every node is placed under the head's parent and receives the
	/// procedure's return value as its key.
	/// </summary>
	public int EditDB(string connStr, bool fChild,bool fCheckName)
	{
	DGDrugQuestion p = this;
	int nid=0;
	int iret=0;
	string cmdtxt = "";
	int iPar = XParent_IDX;
    while (p != null) 
       {
       p.XParent_IDX = iPar;
       // With fCheckName set, the key is replaced by a lookup on From text and question text, so a
       // node with matching content updates the existing row and one without a match becomes an
       // insert because the lookup yields 0.
       if (fCheckName) p.IDX = FindByName(connStr,p.DrugQuestion_From,p.DqQuestion,p.XParent_IDX);
	   SqlConnection myConnection = new SqlConnection(connStr);
	   SqlConnection myConnection1 = new SqlConnection(connStr);
	   cmdtxt = "DrugQuestionAdd";
	   if (p.IDX > 0) cmdtxt = "DrugQuestionEdit";
	   SqlCommand myCommand = new SqlCommand(cmdtxt, myConnection1);
	   myCommand.CommandType = CommandType.StoredProcedure;
	   SqlParameter paramHap = new SqlParameter("RETURN_VALUE",SqlDbType.Int,4);
	   paramHap.Direction = ParameterDirection.ReturnValue;
	   myCommand.Parameters.Add(paramHap);
	    if (String.IsNullOrEmpty(p.XParent_TBL)) p.XParent_TBL = "DrugChapter";
	    if (String.IsNullOrEmpty(p.XParent_OBJ)) p.XParent_OBJ = "DGDrugChapter";
	    SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX",SqlDbType.Int,4);
        paramXSource_IDX.Value = p.XSource_IDX;
        myCommand.Parameters.Add(paramXSource_IDX);
	    SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX",SqlDbType.Int,4);
        paramXParent_IDX.Value = p.XParent_IDX;
        myCommand.Parameters.Add(paramXParent_IDX);
	    SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL",SqlDbType.NVarChar,64);
        if (p.XParent_TBL == null) paramXParent_TBL.Value = DBNull.Value;
        else paramXParent_TBL.Value = p.XParent_TBL;
        myCommand.Parameters.Add(paramXParent_TBL);
	    SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ",SqlDbType.NVarChar,64);
        if (p.XParent_OBJ == null) paramXParent_OBJ.Value = DBNull.Value;
        else paramXParent_OBJ.Value = p.XParent_OBJ;
        myCommand.Parameters.Add(paramXParent_OBJ);
	    SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime",SqlDbType.DateTime,8);
        if ((!p.XCreateTime.HasValue)) paramXCreateTime.Value = DBNull.Value;
        else paramXCreateTime.Value = p.XCreateTime;
        myCommand.Parameters.Add(paramXCreateTime);
	    SqlParameter paramXTime = new SqlParameter("@XTime",SqlDbType.DateTime,8);
        if ((!p.XTime.HasValue)) paramXTime.Value = DBNull.Value;
        else paramXTime.Value = p.XTime;
        myCommand.Parameters.Add(paramXTime);
	    SqlParameter paramXOwner = new SqlParameter("@XOwner",SqlDbType.NVarChar,64);
        if (p.XOwner == null) paramXOwner.Value = DBNull.Value;
        else paramXOwner.Value = p.XOwner;
        myCommand.Parameters.Add(paramXOwner);
	    SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg",SqlDbType.Int,4);
        paramXReadPrvg.Value = p.XReadPrvg;
        myCommand.Parameters.Add(paramXReadPrvg);
	    SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg",SqlDbType.Int,4);
        paramXWritePrvg.Value = p.XWritePrvg;
        myCommand.Parameters.Add(paramXWritePrvg);
	    SqlParameter paramXCurrent = new SqlParameter("@XCurrent",SqlDbType.Int,4);
        paramXCurrent.Value = p.XCurrent;
        myCommand.Parameters.Add(paramXCurrent);
	    SqlParameter paramXStatus = new SqlParameter("@XStatus",SqlDbType.Int,4);
        paramXStatus.Value = p.XStatus;
        myCommand.Parameters.Add(paramXStatus);
	    SqlParameter paramDrugQuestion_From = new SqlParameter("@DrugQuestion_From",SqlDbType.NVarChar,256);
        if (p.DrugQuestion_From == null) paramDrugQuestion_From.Value = DBNull.Value;
        else paramDrugQuestion_From.Value = p.DrugQuestion_From;
        myCommand.Parameters.Add(paramDrugQuestion_From);
	    SqlParameter paramDqQuestion = new SqlParameter("@DqQuestion",SqlDbType.NText);
        if (p.DqQuestion == null) paramDqQuestion.Value = DBNull.Value;
        else paramDqQuestion.Value = p.DqQuestion;
        myCommand.Parameters.Add(paramDqQuestion);

	   // Only the edit procedure receives @IDX, since an insert has no key yet.
	   if (p.IDX > 0)
	       {
	       SqlParameter paramIDX = new SqlParameter("@IDX",SqlDbType.Int,4);
	       paramIDX.Value = p.IDX;
	       myCommand.Parameters.Add(paramIDX);
	       }
	   myConnection1.Open();
	   myCommand.ExecuteNonQuery();
	   myConnection1.Close();
	   nid = (int)paramHap.Value;
	   if (fChild)
	   	{
	   	}
	   // The result is the first positive key returned, counted the same way as in AddDB.
	   if (iret <= 0) iret = nid;
	   p.IDX = nid;
	   p = p.next;
	   }
        // Logs the procedure name used for the last node together with the head's question text
        // and the returned key.
        Console.WriteLine("DGDrugQuestion {0} {1}  => {2}",cmdtxt,DqQuestion,iret);
	 return iret;
	}
	/// <summary>
	/// Deletes the row of each node in turn through DrugQuestionDelete and returns 1 once the chain
	/// is done.
	/// </summary>
	public int DeleteDB(string connStr, bool fChild)
	{
	DGDrugQuestion p = this;
    while (p != null) 
       {
	   if (fChild)
		   	{
		   	}
	   // The walk returns 0 at the first node without a positive key; rows of nodes before it have
	   // already been deleted, and nodes after it are left untouched.
	   if (p.IDX <= 0) return 0;
	   SqlConnection myConnection = new SqlConnection(connStr);
	   SqlCommand myCommand = new SqlCommand("DrugQuestionDelete", myConnection);
	   myCommand.CommandType = CommandType.StoredProcedure;
	   SqlParameter paramHap = new SqlParameter("RETURN_VALUE",SqlDbType.Int,4);
	   paramHap.Direction = ParameterDirection.ReturnValue;
	   myCommand.Parameters.Add(paramHap);
	   SqlParameter paramIDX = new SqlParameter("@IDX",SqlDbType.Int,4);
	   paramIDX.Value = p.IDX;
	   myCommand.Parameters.Add(paramIDX);
	   myConnection.Open();
	   myCommand.ExecuteNonQuery();
	   myConnection.Close();
	   p = p.next;
 	}
	 return 1;
	}
	/// <summary>
	/// Produces a label that starts with the key and appends " : " plus the From text for each
	/// current row found, so key 42 with From text "Section A" gives "42 : Section A" and a missing
	/// row gives just "42".
	/// </summary>
	public string GetDisplayStr(string connStr,int iID)
	{
	string sRet = iID.ToString() ?? "";
	String sCmd;
	sCmd = "SELECT DrugQuestion_From";
	sCmd += " FROM DrugQuestion";
	sCmd += " WHERE XCurrent=1 AND IDX="+iID.ToString();
	SqlConnection myConnection = new SqlConnection(connStr);
	SqlCommand myCommand = new SqlCommand(sCmd, myConnection);
	myConnection.Open();
	SqlDataReader myReader = myCommand.ExecuteReader();
	while (myReader.Read())
	{
	if (!myReader.IsDBNull(0))
	   {
	   sRet +=  " : "+myReader.GetString(0);
	   }
	}
	myReader.Close();
	myConnection.Close();
return sRet;
	}
	/// <summary>
	/// Loads the row with the given key into this instance regardless of XCurrent, and always
	/// returns 1 even when no row exists.
	/// </summary>
	public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
	{
	string   myQuery = "SELECT * FROM DrugQuestion WHERE IDX="+iID.ToString();
	GetDBbySql(connStr,myQuery,cLevel,maxLevel);
	 return 1;
	}

	/// <summary>
	/// Loads the requested row together with every other row that has the same parent key, with no
	/// XCurrent filter, filling this instance and appending the siblings as further nodes.
	/// </summary>
	public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
	{
	string   myQuery = "SELECT * FROM DrugQuestion WHERE IDX="+iID.ToString()
	                      +" UNION ALL SELECT * FROM DrugQuestion WHERE " 
	                      +"XPARENT_IDX IN " 
		              +" (SELECT XPARENT_IDX FROM DrugQuestion WHERE IDX="+iID.ToString()+") "
	                      +"AND IDX != "+iID.ToString()
	;
	GetDBbySql(connStr,myQuery,cLevel,maxLevel);
	 return 1;
	}
	
	/// <summary>
	/// Loads all current rows under one parent into this instance and the nodes appended after it.
	/// </summary>
	public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
	{
	string   myQuery = "SELECT * from DrugQuestion where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";
	GetDBbySql(connStr,myQuery,cLevel,maxLevel);
	 return 1;
	}

	/// <summary>
	/// Runs any query whose first fourteen columns follow the table's column order (as SELECT *
	/// does here) and maps each row by position into a chain node. The head is reused for the first
	/// row, and a query with no rows leaves this instance exactly as it was.
	/// </summary>
	public int GetDBbySql(string connStr, string myQuery, int cLevel,int maxLevel)
	{
	DGDrugQuestion pDeal;
	DGDrugQuestion pPrev = null;
	SqlConnection myConnection = new SqlConnection(connStr);
	SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
	myConnection.Open();
	SqlDataReader myReader = myCommand.ExecuteReader();
        int cnt=0;
	while (myReader.Read())
	{
	// The first row is written into this instance itself, so callers keep their reference to the
	// head; every later row gets a new node linked from the previous one.
	if (cnt == 0) pDeal = this; else pDeal = new DGDrugQuestion();
        cnt = cnt + 1;
	if (pPrev != null)
	   {
	   pPrev.next = pDeal;
	   }
	// Each column is copied only when it is not NULL, so a NULL column leaves the node's existing
	// value, which on new nodes is the constructor default.
	if (!myReader.IsDBNull(0))
	   {
	   pDeal.IDX = myReader.GetInt32(0);
	   }
	if (!myReader.IsDBNull(1))
	   {
	   pDeal.XSource_IDX = myReader.GetInt32(1);
	   }
	if (!myReader.IsDBNull(2))
	   {
	   pDeal.XParent_IDX = myReader.GetInt32(2);
	   }
	if (!myReader.IsDBNull(3))
	   {
	   pDeal.XParent_TBL = myReader.GetString(3);
	   }
	if (!myReader.IsDBNull(4))
	   {
	   pDeal.XParent_OBJ = myReader.GetString(4);
	   }
	if (!myReader.IsDBNull(5))
	   {
	   pDeal.XCreateTime = myReader.GetDateTime(5);
	   }
	if (!myReader.IsDBNull(6))
	   {
	   pDeal.XTime = myReader.GetDateTime(6);
	   }
	if (!myReader.IsDBNull(7))
	   {
	   pDeal.XOwner = myReader.GetString(7);
	   }
	if (!myReader.IsDBNull(8))
	   {
	   pDeal.XReadPrvg = myReader.GetInt32(8);
	   }
	if (!myReader.IsDBNull(9))
	   {
	   pDeal.XWritePrvg = myReader.GetInt32(9);
	   }
	if (!myReader.IsDBNull(10))
	   {
	   pDeal.XCurrent = myReader.GetInt32(10);
	   }
	if (!myReader.IsDBNull(11))
	   {
	   pDeal.XStatus = myReader.GetInt32(11);
	   }
	if (!myReader.IsDBNull(12))
	   {
	   pDeal.DrugQuestion_From = myReader.GetString(12);
	   }
	if (!myReader.IsDBNull(13))
	   {
	   pDeal.DqQuestion = myReader.GetString(13);
	   }
	   pPrev = pDeal;
	}
	myReader.Close();
	   
	myConnection.Close();
	 return 1;
	}
	
	/// <summary>
	/// Returns the twelve bookkeeping columns, qualified with the table name, in the order the head
	/// loaders read them.
	/// </summary>
	public string GetDBHeadFields()
	{
	   return "DrugQuestion.IDX,DrugQuestion.XSource_IDX,DrugQuestion.XParent_IDX,DrugQuestion.XParent_TBL,DrugQuestion.XParent_OBJ,DrugQuestion.XCreateTime,DrugQuestion.XTime,DrugQuestion.XOwner,DrugQuestion.XReadPrvg,DrugQuestion.XWritePrvg,DrugQuestion.XCurrent,DrugQuestion.XStatus";
	}

	/// <summary>
	/// Loads only the bookkeeping columns of one row into this instance; the From text and question
	/// text are not read and keep their previous values.
	/// </summary>
	public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
	{
	string   myQuery = "SELECT DrugQuestion.IDX,DrugQuestion.XSource_IDX,DrugQuestion.XParent_IDX,DrugQuestion.XParent_TBL,DrugQuestion.XParent_OBJ,DrugQuestion.XCreateTime,DrugQuestion.XTime,DrugQuestion.XOwner,DrugQuestion.XReadPrvg,DrugQuestion.XWritePrvg,DrugQuestion.XCurrent,DrugQuestion.XStatus FROM DrugQuestion WHERE IDX="+iID.ToString();
	GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
	 return 1;
	}
	
	public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
	{
	string   myQuery = "SELECT DrugQuestion.IDX,DrugQuestion.XSource_IDX,DrugQuestion.XParent_IDX,DrugQuestion.XParent_TBL,DrugQuestion.XParent_OBJ,DrugQuestion.XCreateTime,DrugQuestion.XTime,DrugQuestion.XOwner,DrugQuestion.XReadPrvg,DrugQuestion.XWritePrvg,DrugQuestion.XCurrent,DrugQuestion.XStatus from DrugQuestion where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";
	GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
	 return 1;
	}
	
	/// <summary>
	/// The filter is appended right after the table name, so it must supply its own WHERE clause;
	/// "WHERE XParent_IDX=5" becomes "... from DrugQuestion WHERE XParent_IDX=5 AND
	/// DrugQuestion.XCurrent = 1", and an empty filter selects all current rows.
	/// </summary>
	public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
	{
	string   myQuery = "SELECT DrugQuestion.IDX,DrugQuestion.XSource_IDX,DrugQuestion.XParent_IDX,DrugQuestion.XParent_TBL,DrugQuestion.XParent_OBJ,DrugQuestion.XCreateTime,DrugQuestion.XTime,DrugQuestion.XOwner,DrugQuestion.XReadPrvg,DrugQuestion.XWritePrvg,DrugQuestion.XCurrent,DrugQuestion.XStatus from DrugQuestion ";
	if ((sFilter != null) && (sFilter != ""))
	   myQuery += sFilter +  " AND DrugQuestion.XCurrent = 1";
	else
	   myQuery += " WHERE DrugQuestion.XCurrent = 1";
	GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
	 return 1;
	}
	/// <summary>
	/// Here the query already ends with WHERE XCurrent = 1, so a filter must continue the
	/// condition, as in "AND XParent_IDX=5". IsDistinct adds DISTINCT, and a positive nMax adds TOP
	/// nMax, so nMax 10 limits the result to ten rows.
	/// </summary>
	public int GetDBHeadbyFilterX(string connStr, string sFilter,bool  IsDistinct, int nMax, int cLevel, int maxLevel)
	{
	string myQuery = "SELECT ";
	if (IsDistinct) myQuery += " DISTINCT";
	if (nMax > 0) myQuery += " TOP "+nMax.ToString();
		myQuery +=" DrugQuestion.IDX,DrugQuestion.XSource_IDX,DrugQuestion.XParent_IDX,DrugQuestion.XParent_TBL,DrugQuestion.XParent_OBJ,DrugQuestion.XCreateTime,DrugQuestion.XTime,DrugQuestion.XOwner,DrugQuestion.XReadPrvg,DrugQuestion.XWritePrvg,DrugQuestion.XCurrent,DrugQuestion.XStatus from DrugQuestion WHERE XCurrent = 1 ";
	if ((sFilter != null) && (sFilter != ""))
	   myQuery += sFilter +  " AND DrugQuestion.XCurrent = 1";
	else
	   myQuery += " AND DrugQuestion.XCurrent = 1";
	GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
	 return 1;
	}
	/// <summary>
	/// Lets callers write their own query with the placeholder $HEADFIELDS, which is replaced by
	/// the twelve bookkeeping columns before the query runs through GetDBHeadbySql.
	/// </summary>
	public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
	{
	string   myQuery = sQuery.Replace("$HEADFIELDS","DrugQuestion.IDX,DrugQuestion.XSource_IDX,DrugQuestion.XParent_IDX,DrugQuestion.XParent_TBL,DrugQuestion.XParent_OBJ,DrugQuestion.XCreateTime,DrugQuestion.XTime,DrugQuestion.XOwner,DrugQuestion.XReadPrvg,DrugQuestion.XWritePrvg,DrugQuestion.XCurrent,DrugQuestion.XStatus");
	GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
	 return 1;
	}
	/// <summary>
	/// Reads rows by position like GetDBbySql but only columns 0 to 11, building the same
	/// head-first chain and leaving the two text fields of each node unread.
	/// </summary>
	public int GetDBHeadbySql(string connStr, string myQuery, int cLevel,int maxLevel)
	{
	DGDrugQuestion pDeal;
	DGDrugQuestion pPrev = null;
	SqlConnection myConnection = new SqlConnection(connStr);
	SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
	myConnection.Open();
	SqlDataReader myReader = myCommand.ExecuteReader();
        int cnt=0;
	while (myReader.Read())
	{
	if (cnt == 0) pDeal = this; else pDeal = new DGDrugQuestion();
        cnt = cnt + 1;
	if (pPrev != null)
	   {
	   pPrev.next = pDeal;
	   }
	if (!myReader.IsDBNull(0))
	   {
	   pDeal.IDX = myReader.GetInt32(0);
	   }
	if (!myReader.IsDBNull(1))
	   {
	   pDeal.XSource_IDX = myReader.GetInt32(1);
	   }
	if (!myReader.IsDBNull(2))
	   {
	   pDeal.XParent_IDX = myReader.GetInt32(2);
	   }
	if (!myReader.IsDBNull(3))
	   {
	   pDeal.XParent_TBL = myReader.GetString(3);
	   }
	if (!myReader.IsDBNull(4))
	   {
	   pDeal.XParent_OBJ = myReader.GetString(4);
	   }
	if (!myReader.IsDBNull(5))
	   {
	   pDeal.XCreateTime = myReader.GetDateTime(5);
	   }
	if (!myReader.IsDBNull(6))
	   {
	   pDeal.XTime = myReader.GetDateTime(6);
	   }
	if (!myReader.IsDBNull(7))
	   {
	   pDeal.XOwner = myReader.GetString(7);
	   }
	if (!myReader.IsDBNull(8))
	   {
	   pDeal.XReadPrvg = myReader.GetInt32(8);
	   }
	if (!myReader.IsDBNull(9))
	   {
	   pDeal.XWritePrvg = myReader.GetInt32(9);
	   }
	if (!myReader.IsDBNull(10))
	   {
	   pDeal.XCurrent = myReader.GetInt32(10);
	   }
	if (!myReader.IsDBNull(11))
	   {
	   // The stored status is raised by RecordStatusEnum.HeaderOnly, so XStatus after a head load
	   // differs from the value in the table, unlike after a full load.
	   pDeal.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
	   }
	   pPrev = pDeal;
	}
	myReader.Close();
	myConnection.Close();
	 return 1;
	}
	
	/// <summary>
	/// Same head-only load, but each node, including this instance as the first, is also appended
	/// to aList, so the nodes can be reached both through the list and through next.
	/// </summary>
	public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel,int maxLevel)
	{
	DGDrugQuestion pDeal;
	DGDrugQuestion pPrev = null;
	SqlConnection myConnection = new SqlConnection(connStr);
	SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
	myConnection.Open();
	SqlDataReader myReader = myCommand.ExecuteReader();
        int cnt=0;
	while (myReader.Read())
	{
	if (cnt == 0) pDeal = this; else pDeal = new DGDrugQuestion();
        cnt = cnt + 1;
	if (pPrev != null)
	   {
	   pPrev.next = pDeal;
	   }
	if (!myReader.IsDBNull(0))
	   {
	   pDeal.IDX = myReader.GetInt32(0);
	   }
	if (!myReader.IsDBNull(1))
	   {
	   pDeal.XSource_IDX = myReader.GetInt32(1);
	   }
	if (!myReader.IsDBNull(2))
	   {
	   pDeal.XParent_IDX = myReader.GetInt32(2);
	   }
	if (!myReader.IsDBNull(3))
	   {
	   pDeal.XParent_TBL = myReader.GetString(3);
	   }
	if (!myReader.IsDBNull(4))
	   {
	   pDeal.XParent_OBJ = myReader.GetString(4);
	   }
	if (!myReader.IsDBNull(5))
	   {
	   pDeal.XCreateTime = myReader.GetDateTime(5);
	   }
	if (!myReader.IsDBNull(6))
	   {
	   pDeal.XTime = myReader.GetDateTime(6);
	   }
	if (!myReader.IsDBNull(7))
	   {
	   pDeal.XOwner = myReader.GetString(7);
	   }
	if (!myReader.IsDBNull(8))
	   {
	   pDeal.XReadPrvg = myReader.GetInt32(8);
	   }
	if (!myReader.IsDBNull(9))
	   {
	   pDeal.XWritePrvg = myReader.GetInt32(9);
	   }
	if (!myReader.IsDBNull(10))
	   {
	   pDeal.XCurrent = myReader.GetInt32(10);
	   }
	if (!myReader.IsDBNull(11))
	   {
	   pDeal.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
	   }
	aList.Add(pDeal);
	   pPrev = pDeal;
	}
	myReader.Close();
	myConnection.Close();
	 return 1;
	}

	
	/// <summary>
	/// Full fourteen-column load that also appends each node, starting with this instance, to aList
	/// in row order.
	/// </summary>
	public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel,int maxLevel)
	{
	DGDrugQuestion pDeal;
	DGDrugQuestion pPrev = null;
	SqlConnection myConnection = new SqlConnection(connStr);
	SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
	myConnection.Open();
	SqlDataReader myReader = myCommand.ExecuteReader();
        int cnt=0;
	while (myReader.Read())
	{
	if (cnt == 0) pDeal = this; else pDeal = new DGDrugQuestion();
        cnt = cnt + 1;
	if (pPrev != null)
	   {
	   pPrev.next = pDeal;
	   }
	if (!myReader.IsDBNull(0))
	   {
	   pDeal.IDX = myReader.GetInt32(0);
	   }
	if (!myReader.IsDBNull(1))
	   {
	   pDeal.XSource_IDX = myReader.GetInt32(1);
	   }
	if (!myReader.IsDBNull(2))
	   {
	   pDeal.XParent_IDX = myReader.GetInt32(2);
	   }
	if (!myReader.IsDBNull(3))
	   {
	   pDeal.XParent_TBL = myReader.GetString(3);
	   }
	if (!myReader.IsDBNull(4))
	   {
	   pDeal.XParent_OBJ = myReader.GetString(4);
	   }
	if (!myReader.IsDBNull(5))
	   {
	   pDeal.XCreateTime = myReader.GetDateTime(5);
	   }
	if (!myReader.IsDBNull(6))
	   {
	   pDeal.XTime = myReader.GetDateTime(6);
	   }
	if (!myReader.IsDBNull(7))
	   {
	   pDeal.XOwner = myReader.GetString(7);
	   }
	if (!myReader.IsDBNull(8))
	   {
	   pDeal.XReadPrvg = myReader.GetInt32(8);
	   }
	if (!myReader.IsDBNull(9))
	   {
	   pDeal.XWritePrvg = myReader.GetInt32(9);
	   }
	if (!myReader.IsDBNull(10))
	   {
	   pDeal.XCurrent = myReader.GetInt32(10);
	   }
	if (!myReader.IsDBNull(11))
	   {
	   pDeal.XStatus = myReader.GetInt32(11);
	   }
	if (!myReader.IsDBNull(12))
	   {
	   pDeal.DrugQuestion_From = myReader.GetString(12);
	   }
	if (!myReader.IsDBNull(13))
	   {
	   pDeal.DqQuestion = myReader.GetString(13);
	   }
	aList.Add(pDeal);
	   pPrev = pDeal;
	}
	myReader.Close();
	myConnection.Close();
	 return 1;
	}
	
	/// <summary>
	/// Follows next from this instance and returns the final node, which is this instance itself
	/// when the chain has one node.
	/// </summary>
	public DGDrugQuestion GetLast()
	{
        DGDrugQuestion p = this;
        while (p != null)
             {
             if (p.next == null) return p;
	     p = p.next;
	     }
	 return null;
	}
	/// <summary>
	/// Copies the data fields of the chain starting at bp into this chain, reusing this instance
	/// for the first source node and creating new nodes for the rest; it returns 0 for a null
	/// source and 1 otherwise.
	/// </summary>
	public int XCopy(DGDrugQuestion bp)
	{
	if (bp == null) return 0;
        int i = 0;
	DGDrugQuestion cp = null;
	DGDrugQuestion p = this;
	DGDrugQuestion xp = p;
        while (bp != null)
             {
             // Before the second and each later source node, a fresh node is created and linked
             // after the previously filled one, so a three-node source produces this instance plus
             // two new nodes.
             if (i != 0)
             	{
             	p = new DGDrugQuestion();
		cp.next = p;
             	}
             i = i + 1;
			// IDX, next and aParent are not copied, so the copies keep their own keys; the new
			// nodes keep key 0 and are therefore inserted rather than updated by EditDB.
			p.XSource_IDX = bp.XSource_IDX;
			p.XParent_IDX = bp.XParent_IDX;
			p.XParent_TBL = bp.XParent_TBL;
			p.XParent_OBJ = bp.XParent_OBJ;
			p.XCreateTime = bp.XCreateTime;
			p.XTime = bp.XTime;
			p.XOwner = bp.XOwner;
			p.XReadPrvg = bp.XReadPrvg;
			p.XWritePrvg = bp.XWritePrvg;
			p.XCurrent = bp.XCurrent;
			p.XStatus = bp.XStatus;
			p.DrugQuestion_From = bp.DrugQuestion_From;
			p.DqQuestion = bp.DqQuestion;

	     cp = p;
	     bp = bp.next;
	     }
	return 1;
	}
	/// <summary>
	/// Writes one field per line, indented by nind spaces, with the bookkeeping fields only when
	/// iopt is positive, then appends the following nodes with a blank line between them.
	/// </summary>
	public string ToString(int nind, int iopt)
	{
	    string sret = "";
	    // A node without a positive key yields an empty string and stops the recursion, so nodes
	    // after it are not printed.
	    if (IDX <= 0) return sret;
	    string sp = "";
	    for (int i=0;i<nind;i++) sp+=" ";
	    sret += sp+"*IDX: "+IDX.ToString()+"\r\n";
	    if (iopt > 0)
	    	{
		sret += sp+"XSource_IDX: "+XSource_IDX.ToString()+"\r\n";
		sret += sp+"XParent_IDX: "+XParent_IDX.ToString()+"\r\n";
		sret += sp+"XParent_TBL: "+XParent_TBL+"\r\n";
		sret += sp+"XParent_OBJ: "+XParent_OBJ+"\r\n";
		if (XCreateTime.HasValue) sret += sp+"XCreateTime: "+XCreateTime.ToString()+"\r\n";
		if (XTime.HasValue) sret += sp+"XTime: "+XTime.ToString()+"\r\n";
		if (XOwner != null) sret += sp+"XOwner: "+XOwner+"\r\n";
		sret += sp+"XReadPrvg: "+XReadPrvg.ToString()+"\r\n";
		sret += sp+"XWritePrvg: "+XWritePrvg.ToString()+"\r\n";
		sret += sp+"XCurrent: "+XCurrent.ToString()+"\r\n";
		sret += sp+"XStatus: "+XStatus.ToString()+"\r\n";
		}
	sret += sp+"DrugQuestion_From: "+DrugQuestion_From+"\r\n";
	sret += sp+"DqQuestion: "+DqQuestion+"\r\n";
	if (next != null) sret = sret +"\r\n"+ next.ToString(nind,iopt);
	 return sret;
	}
	/// <summary>
	/// Renders each node as HTML paragraphs indented with nind non-breaking spaces; like ToString,
	/// it stops at the first node without a positive key.
	/// </summary>
	public string ToHTML(int nind)
	{
	    string sret = "";
	    if (IDX <= 0) return sret;
	    string sp = "";
	    for (int i=0;i<nind;i++) sp+="&nbsp;";
	    // The key is shown as a link whose href is "DGDrugQuestion:" followed by the key, while
	    // the two text fields below are HTML-encoded.
	    sret += "<P class=\"MsoNormal\"><span>"+sp+"<b>*DrugQuestion: </b></span><a href=\"DGDrugQuestion:"+IDX.ToString()+"\">"+IDX.ToString()+"</a></P>";
	    sret += "<P class=\"MsoNormal\"><span>"+sp+"&nbsp;&nbsp;<b>DrugQuestion_From: </b>"+System.Net.WebUtility.HtmlEncode(DrugQuestion_From)+"</span></P>";
	    sret += "<P class=\"MsoNormal\"><span>"+sp+"&nbsp;&nbsp;<b>DqQuestion: </b>"+System.Net.WebUtility.HtmlEncode(DqQuestion)+"</span></P>";
	if (next != null) sret +=  next.ToHTML(nind);
	 return sret;
	}
	/// <summary>
	/// Writes a compact text form per node whose header holds a tag of the shape
	/// &lt;&lt;key@DGDrugQuestion:key&gt;&gt;, so key 7 gives
	/// "*DrugQuestion:&lt;&lt;7@DGDrugQuestion:7&gt;&gt;", followed by the two text fields indented
	/// two more spaces.
	/// </summary>
	public string ToTagString(int nind)
	{
	    string sret = "";
	    if (IDX <= 0) return sret;
	    string sp = "";
	    for (int i=0;i<nind;i++) sp+=" ";
	    sret += sp+"*DrugQuestion:<<"+IDX.ToString()+"@DGDrugQuestion:"+IDX.ToString()+">>\r\n";
	    sret += sp+"  DrugQuestion_From: "+DrugQuestion_From+"\r\n";
	    sret += sp+"  DqQuestion: "+DqQuestion+"\r\n";
	if (next != null) sret += next.ToTagString(nind);
	 return sret;
	}
  }

}
