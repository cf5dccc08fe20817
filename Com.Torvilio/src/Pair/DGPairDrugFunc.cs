/*
 * Maps one table's rows onto a singly linked chain of objects and moves them between the database,
 * stored procedures and text forms. Each object is a node whose `next` field links to the
 * following row, and the object a method is called on always serves as the head. The read methods
 * fill the head from the first row returned and append a new node for each further row. The write
 * methods walk the chain from the head and give every node the head's parent key before sending
 * it. `ToXML`, `ToString`, `ToHTML` and `ToTagString` each render the head and then recurse along
 * `next`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
namespace Com.Torvilio.Pair
{
  /// <summary>
  /// One row of PairDrugFunc, a name/value entry owned by a parent DGDrugPair through XParent_IDX.
  /// It is marked serializable, so a whole chain, reached through `next` and `aParent`, can be
  /// serialized from its head.
  /// </summary>
  [Serializable()]
  public class DGPairDrugFunc
  {
	/// <summary>
	/// Database key of the row. The code treats a value of 0 or less as "not stored yet": EditDB
	/// then adds the row instead of editing it, DeleteDB stops at it, and the ToString, ToHTML and
	/// ToTagString renderers output nothing for it.
	/// </summary>
	public int     IDX = 0;
	public int      XSource_IDX;
	/// <summary>
	/// Key of the owning DGDrugPair. GetParentData and GetParentStr look up the parent only when
	/// this is above 0. AddDB and EditDB overwrite it on every node with the head's value before
	/// saving.
	/// </summary>
	public int      XParent_IDX;
	/// <summary>
	/// XParent_TBL and XParent_OBJ are filled with "DrugPair" and "DGDrugPair" by AddDB and EditDB
	/// when they are null or empty at save time.
	/// </summary>
	public string   XParent_TBL;
	public string   XParent_OBJ;
	/// <summary>
	/// These times are nullable, so a row read with NULL times keeps the constructor's values. The
	/// save and render methods test them for null before using them.
	/// </summary>
	public DateTime? XCreateTime;
	public DateTime? XTime;
	public string   XOwner;
	public int     XReadPrvg;
	public int     XWritePrvg;
	/// <summary>
	/// Holds the XCURRENT value. Most queries in this class return only rows whose XCurrent equals
	/// XCURRENT.VALID.
	/// </summary>
	public int      XCurrent;
	public int      XStatus;
	
    /// <summary>
    /// Stored in the Name column (NVarChar 128) and used as the lookup key in FindByName.
    /// </summary>
    public string DfName;
    /// <summary>
    /// Stored in the DrugFunc_Value column (NText). The header-only reads leave it untouched.
    /// </summary>
    public string DfValue;
    
    /// <summary>
    /// Link to the next node in the chain. It is null on the tail, and each chain-wide method stops
    /// when it reaches null.
    /// </summary>
    public DGPairDrugFunc next = null;
    /// <summary>
    /// For every node in the chain it calls RemoveLink and then SetLink on DfValue, passing the
    /// string by reference so each helper can replace it. SetLink also receives aList.
    /// </summary>
    public void ResetLink(List<Com.Torvilio.XHelper.SubjectXX> aList)
    {
      for(DGPairDrugFunc p = this; p != null; p = p.next)
      {
        Com.Torvilio.XHelper.Helper.RemoveLink(ref p.DfValue);
        Com.Torvilio.XHelper.Helper.SetLink(ref p.DfValue, aList);
      }
    }
    /// <summary>
    /// Filled only by GetParentData and never by the read or copy methods, so it stays null until
    /// that call is made.
    /// </summary>
    public DGDrugPair aParent = null;
    /// <summary>
    /// Marks a new node as a valid draft: creation and change time are now, and owner and
    /// read/write privileges come from the current MDGVar settings. IDX stays 0, so the node counts
    /// as unsaved.
    /// </summary>
    public DGPairDrugFunc() 
    {
      XCreateTime = DateTime.Now;
      XTime       = DateTime.Now;
      XOwner  = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
      XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
      XWritePrvg= Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
      XCurrent  = (int)Com.Torvilio.XHelper.XCURRENT.VALID;
      XStatus   = (int)Com.Torvilio.XHelper.XSTATUS.DRAFT;
    }
      
    /// <summary>
    /// Applies the same defaults as the constructor to an existing object. It leaves IDX, the
    /// parent fields, DfName, DfValue and `next` as they are, so a reused node keeps its key and
    /// its data.
    /// </summary>
    public void Init()
    {
      XCreateTime = DateTime.Now;
      XTime       = DateTime.Now;
      XOwner  = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
      XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
      XWritePrvg= Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
      XCurrent  = (int)Com.Torvilio.XHelper.XCURRENT.VALID;
      XStatus   = (int)Com.Torvilio.XHelper.XSTATUS.DRAFT;
    }
    
    /// <summary>
    /// Loads the parent DGDrugPair into aParent through its GetDB, passing cLevel and maxLevel on.
    /// When XParent_IDX is 0 or less, nothing is loaded and aParent keeps its previous value.
    /// </summary>
    public void GetParentData(string connStr, int cLevel, int maxLevel) 
    {
      if(XParent_IDX> 0) 
        { 
          aParent = new DGDrugPair();
          aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
        }
    }      
    /// <summary>
    /// Returns the parent's display string from DGDrugPair.GetDisplayStr, or an empty string when
    /// XParent_IDX is 0 or less, without contacting the database in that case.
    /// </summary>
    public string GetParentStr(string connStr) 
    {
      if(XParent_IDX> 0) 
      {
        DGDrugPair aP = new DGDrugPair();
        return aP.GetDisplayStr(connStr, XParent_IDX);
      }
      return "";
    }      
    /// <summary>
    /// Builds an XML fragment. iOne of 0 appends the rest of the chain; any other value renders
    /// this node only. iHead above 0 adds the bookkeeping attributes. For IDX 5, DfName "A", iHead
    /// 0 and no tag the output is `&lt;DGPairDrugFunc&gt; &lt;DGPairDrugFunctop IDX='5' Name='A'
    /// /&gt;&lt;/DGPairDrugFunc&gt; `.
    /// </summary>
    public string ToXML(int iOne, string sTag, int iHead)
    {
      string myXML = "";
      // The optional wrapper tag opens and closes only once around the whole chain, because the
      // recursive call below passes an empty tag.
      if(sTag != null && sTag != "")
      { myXML += "<" + sTag + "> ";}
      myXML += "<DGPairDrugFunc> ";
      myXML += "<DGPairDrugFunctop ";
      myXML += "IDX='"+IDX+"' ";
      // The header attribute values are written as they come. The two times use the default
      // DateTime text form, so their format follows the current culture.
      if(iHead > 0)
      {
        myXML += "XSource_IDX='"+XSource_IDX+"' ";
        myXML += "XParent_IDX='"+XParent_IDX+"' ";
        myXML += "XParent_TBL='"+XParent_TBL+"' ";
        myXML += "XParent_OBJ='"+XParent_OBJ+"' ";
	      if(XCreateTime != null)  myXML += "XCreateTime='"+XCreateTime+"' ";
	      if(XTime != null)        myXML += "XTime='"+XTime+"' ";
	      if(XOwner != null)   myXML += "XOwner='"+XOwner+"' ";
	      myXML += "XReadPrvg='"+XReadPrvg+"' ";
	      myXML += "XWritePrvg='"+XWritePrvg+"' ";
	      myXML += "XCurrent='"+XCurrent+"' ";
	      myXML += "XStatus='"+XStatus+"' ";
      }
      // Name and value go through SecurityElement.Escape, which replaces characters such as <, &,
      // and ' with entities so they can sit inside the single-quoted attributes.
      if(DfName != null)   myXML += "Name='"+System.Security.SecurityElement.Escape(DfName)+"' ";
      if(DfValue != null)   myXML += "DrugFunc_Value='"+System.Security.SecurityElement.Escape(DfValue)+"' ";
      myXML += "/>";
      myXML += "</DGPairDrugFunc> ";
      // The recursion runs only in whole-chain mode. It keeps the same iHead, so every node shows
      // the same set of attributes.
      if(iOne == 0 && next != null)
        myXML += " " + next.ToXML(iOne, "", iHead);
      if(sTag != null && sTag != "")
      { myXML += "</" + sTag + "> ";}
      return myXML;
    }
    /// <summary>
    /// Inserts every node of the chain through the PairDrugFuncAdd procedure. Each node gets its
    /// own connection, and the procedure's return value becomes that node's IDX. It returns the
    /// first return value above 0; for example, results 0, 15 and 16 give 15. A failure on one node
    /// throws after the earlier nodes have already been inserted.
    /// </summary>
    public int  AddDB(string connStr, bool fChild, bool fCheckName)
    {
      int nRet = 0;
      int nMain = 0;
      string myCmd = "";
      DGPairDrugFunc p;
      // The head's parent key is captured once and copied onto every node, so the whole chain is
      // saved under one parent.
      int iParent = this.XParent_IDX;
      for(p = this; p != null; p = p.next)
      {
        p.XParent_IDX = iParent;
        SqlConnection myConnection = new SqlConnection(connStr);
        SqlCommand myCommand = new SqlCommand("PairDrugFuncAdd", myConnection);
        myCommand.CommandType = System.Data.CommandType.StoredProcedure;
        SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
        parameterReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
        myCommand.Parameters.Add(parameterReturnValue);
        // The parent defaults are written back into the node itself and are not only sent to the
        // database, so they remain set after the call.
        if(String.IsNullOrEmpty(p.XParent_TBL))
           p.XParent_TBL = "DrugPair";
        if(String.IsNullOrEmpty(p.XParent_OBJ))
           p.XParent_OBJ = "DGDrugPair";
        SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
        parameterXSource_IDX.Value = p.XSource_IDX;
        myCommand.Parameters.Add(parameterXSource_IDX);
        SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
        parameterXParent_IDX.Value = p.XParent_IDX;
        myCommand.Parameters.Add(parameterXParent_IDX);
        SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
        if(p.XParent_TBL == null) parameterXParent_TBL.Value = System.DBNull.Value;
        else parameterXParent_TBL.Value = p.XParent_TBL;
        myCommand.Parameters.Add(parameterXParent_TBL);
        SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
        if(p.XParent_OBJ == null) parameterXParent_OBJ.Value = System.DBNull.Value;
        else parameterXParent_OBJ.Value = p.XParent_OBJ;
        myCommand.Parameters.Add(parameterXParent_OBJ);
        SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
        if(p.XCreateTime == null) parameterXCreateTime.Value = System.DBNull.Value;
        else parameterXCreateTime.Value = p.XCreateTime;
        myCommand.Parameters.Add(parameterXCreateTime);
        SqlParameter parameterXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
        if(p.XTime == null) parameterXTime.Value = System.DBNull.Value;
        else parameterXTime.Value = p.XTime;
        myCommand.Parameters.Add(parameterXTime);
        SqlParameter parameterXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
        if(p.XOwner == null) parameterXOwner.Value = System.DBNull.Value;
        else parameterXOwner.Value = p.XOwner;
        myCommand.Parameters.Add(parameterXOwner);
        SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
        parameterXReadPrvg.Value = p.XReadPrvg;
        myCommand.Parameters.Add(parameterXReadPrvg);
        SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
        parameterXWritePrvg.Value = p.XWritePrvg;
        myCommand.Parameters.Add(parameterXWritePrvg);
        SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
        parameterXCurrent.Value = p.XCurrent;
        myCommand.Parameters.Add(parameterXCurrent);
        SqlParameter parameterXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
        parameterXStatus.Value = p.XStatus;
        myCommand.Parameters.Add(parameterXStatus);
        SqlParameter parameterName = new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 128);
        if(p.DfName == null) parameterName.Value = System.DBNull.Value;
        else parameterName.Value = p.DfName;
        myCommand.Parameters.Add(parameterName);
        SqlParameter parameterDrugFunc_Value = new SqlParameter("@DrugFunc_Value", System.Data.SqlDbType.NText);
        if(p.DfValue == null) parameterDrugFunc_Value.Value = System.DBNull.Value;
        else parameterDrugFunc_Value.Value = p.DfValue;
        myCommand.Parameters.Add(parameterDrugFunc_Value);
		   // The connection is opened just for this single call and is closed only when
		   // ExecuteNonQuery returns normally.
		   myConnection.Open();
		   myCommand.ExecuteNonQuery();
		   myConnection.Close();
		  
		   // The return value is read only after execution, because the procedure's RETURN value
		   // is available once the command has run.
		   nRet = (int)parameterReturnValue.Value;
       p.IDX = nRet;
       if(fChild)
       {
       }
       // nMain keeps the first result above 0. Once it is set, later results do not replace it.
       if(nMain <= 0)
         nMain = nRet;
     }
     return nMain;
   }
    /// <summary>
    /// Duplicates row iIDX through the PairDrugFuncCopy procedure, giving the copy the XCurrent and
    /// XStatus values passed in, and returns the procedure's return value. When iIDX is 0 or less
    /// it returns 0 without touching the database.
    /// </summary>
    public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
    {
      if(iIDX <= 0)
        return 0;

      SqlConnection myConnection = new SqlConnection(connStr);
      SqlCommand myCommand = new SqlCommand("PairDrugFuncCopy", myConnection);
      myCommand.CommandType = System.Data.CommandType.StoredProcedure;
      SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
      parameterReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
      myCommand.Parameters.Add(parameterReturnValue);

      SqlParameter parameterIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
      parameterIDX.Value = iIDX;
      myCommand.Parameters.Add(parameterIDX);
      SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
      parameterXCurrent.Value = iCurrent;
      myCommand.Parameters.Add(parameterXCurrent);
      SqlParameter parameterXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
      parameterXStatus.Value = iStatus;
      myCommand.Parameters.Add(parameterXStatus);

      myConnection.Open();
		  myCommand.ExecuteNonQuery();
      // The return value is read before Close. The procedure's RETURN value is available as soon
      // as ExecuteNonQuery completes.
      int nRet = (int)parameterReturnValue.Value;
		  myConnection.Close();
     	  return nRet;
    }
    	
  	public int  EditDB(string connStr, bool fChild, bool fCheckName)
    {
      DGPairDrugFunc p = this;
	    int nRet = 0;
	    int nMain = 0;
      string myCmd = "";
      int iParent = this.XParent_IDX;
      for(; p != null; p = p.next)
      {
        p.XParent_IDX = iParent;
        // The lookup result overwrites IDX even when the node already had a key, so under
        // fCheckName the name match alone decides between add and edit.
        if(fCheckName)
          p.IDX = this.FindByName(connStr, p.DfName, p.XSource_IDX, p.XParent_IDX);
      	SqlConnection myConnection = new SqlConnection(connStr);
      	SqlConnection myConnection1 = new SqlConnection(connStr);
      	myCmd  = "PairDrugFuncAdd";
      	// The command is built on myConnection1, and only that connection is opened and closed
      	// below.
      	if(p.IDX > 0) myCmd = "PairDrugFuncEdit";
      	SqlCommand myCommand = new SqlCommand(myCmd, myConnection1);
      	myCommand.CommandType = System.Data.CommandType.StoredProcedure;
     	  
      	SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
      	parameterReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
        myCommand.Parameters.Add(parameterReturnValue);
        if(String.IsNullOrEmpty(p.XParent_TBL))
           p.XParent_TBL = "DrugPair";
        if(String.IsNullOrEmpty(p.XParent_OBJ))
           p.XParent_OBJ = "DGDrugPair";
      	SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
      	parameterXSource_IDX.Value = p.XSource_IDX;
        myCommand.Parameters.Add(parameterXSource_IDX);
      	SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
      	parameterXParent_IDX.Value = p.XParent_IDX;
        myCommand.Parameters.Add(parameterXParent_IDX);
      	SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
      	if(p.XParent_TBL == null) parameterXParent_TBL.Value = System.DBNull.Value;
      	else parameterXParent_TBL.Value = p.XParent_TBL;
        myCommand.Parameters.Add(parameterXParent_TBL);
      	SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
      	if(p.XParent_OBJ == null) parameterXParent_OBJ.Value = System.DBNull.Value;
      	else parameterXParent_OBJ.Value = p.XParent_OBJ;
        myCommand.Parameters.Add(parameterXParent_OBJ);
      	SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
      	if(p.XCreateTime == null) parameterXCreateTime.Value = System.DBNull.Value;
      	else parameterXCreateTime.Value = p.XCreateTime;
        myCommand.Parameters.Add(parameterXCreateTime);
      	SqlParameter parameterXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
      	if(p.XTime == null) parameterXTime.Value = System.DBNull.Value;
      	else parameterXTime.Value = p.XTime;
        myCommand.Parameters.Add(parameterXTime);
      	SqlParameter parameterXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
      	if(p.XOwner == null) parameterXOwner.Value = System.DBNull.Value;
      	else parameterXOwner.Value = p.XOwner;
        myCommand.Parameters.Add(parameterXOwner);
      	SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
      	parameterXReadPrvg.Value = p.XReadPrvg;
        myCommand.Parameters.Add(parameterXReadPrvg);
      	SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
      	parameterXWritePrvg.Value = p.XWritePrvg;
        myCommand.Parameters.Add(parameterXWritePrvg);
      	SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
      	parameterXCurrent.Value = p.XCurrent;
        myCommand.Parameters.Add(parameterXCurrent);
      	SqlParameter parameterXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
      	parameterXStatus.Value = p.XStatus;
        myCommand.Parameters.Add(parameterXStatus);
      	SqlParameter parameterName = new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 128);
      	if(p.DfName == null) parameterName.Value = System.DBNull.Value;
      	else parameterName.Value = p.DfName;
        myCommand.Parameters.Add(parameterName);
      	SqlParameter parameterDrugFunc_Value = new SqlParameter("@DrugFunc_Value", System.Data.SqlDbType.NText);
      	if(p.DfValue == null) parameterDrugFunc_Value.Value = System.DBNull.Value;
      	else parameterDrugFunc_Value.Value = p.DfValue;
        myCommand.Parameters.Add(parameterDrugFunc_Value);
	      // @IDX is added only for the edit procedure. Its position after the data parameters does
	      // not matter, because the parameters are matched by name.
	      if(p.IDX > 0)
        {
	 	      SqlParameter parameterIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
		      parameterIDX.Value = p.IDX;
		      myCommand.Parameters.Add(parameterIDX);
        }
		   myConnection1.Open();
		   myCommand.ExecuteNonQuery();
		   myConnection1.Close();
		  
		   nRet = (int)parameterReturnValue.Value;
       if(fChild)
       {
       }
       // As in AddDB, the first result above 0 is kept as the overall result, and each node takes
       // its own result as its new IDX.
       if(nMain <= 0) nMain = nRet;
       p.IDX = nRet;
      }
    // Writes to the console the procedure used for the last node, the head's name, and the overall
    // result.
    System.Console.WriteLine("DGPairDrugFunc {0} {1}  => {2}", myCmd, this.DfName, nMain);
    return nMain;
   }  
    /// <summary>
    /// Deletes the chain one node at a time through PairDrugFuncDelete. It stops at the first node
    /// with IDX 0 or less and returns 0, so the nodes before that one are already deleted and the
    /// nodes after it are kept. Returns 1 when every node was sent. The procedure's own return
    /// value is not checked.
    /// </summary>
    public int DeleteDB(string connStr, bool fChild)
    {
      for(DGPairDrugFunc p = this; p != null; p = p.next)
      {
        if(fChild) 
        {
        }
        if(p.IDX <= 0)
          return 0;
      	SqlConnection myConnection = new SqlConnection(connStr);
      	SqlCommand myCommand = new SqlCommand("PairDrugFuncDelete", myConnection);
      	myCommand.CommandType = System.Data.CommandType.StoredProcedure;
      	SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
      	parameterReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
        myCommand.Parameters.Add(parameterReturnValue);

      	SqlParameter parameterIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
      	parameterIDX.Value = p.IDX;
        myCommand.Parameters.Add(parameterIDX);

     	  myConnection.Open();
		    myCommand.ExecuteNonQuery();
		    myConnection.Close();
      }
      return 1;

    }
    /// <summary>
    /// Returns the id followed by " : name" and " : value" for the matching valid row. For iID 42,
    /// name "A" and value "B" the result is "42 : A : B". With no match it is just "42".
    /// </summary>
    public String GetDisplayStr(string connStr, int iID)
    {
      string strRet = iID.ToString();
      // This query tests the literal XCurrent=1, while the other queries use XCURRENT.VALID.
      string myQuery = "SELECT "+"Name,DrugFunc_Value FROM PairDrugFunc"+" WHERE XCurrent=1 AND IDX=" + iID.ToString();
	    SqlConnection myConnection = new SqlConnection(connStr);
	    SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
   	  myConnection.Open();
   	  SqlDataReader myReader = myCommand.ExecuteReader();
   	  // A NULL column adds nothing, so a row with no name gives "42 : B".
   	  while(myReader.Read())
   	  {
	      if(!myReader.IsDBNull(0)) strRet += " : " + myReader.GetString(0);
	      if(!myReader.IsDBNull(1)) strRet += " : " + myReader.GetString(1);
      }
      myReader.Close();
      myConnection.Close();
      return strRet;
    }
    
    /// <summary>
    /// Fills this chain with the row whose IDX is iID. cLevel and maxLevel are only passed on. The
    /// method always returns 1, whether or not a row was found.
    /// </summary>
    public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
    {
      string myQuery = "SELECT * FROM PairDrugFunc WHERE IDX=" + iID.ToString();
      this.GetDBbySql(connStr, myQuery, cLevel, maxLevel);
      return 1;
    }
    /// <summary>
    /// Fills the chain with row iID and every other row, valid or not, that has the same
    /// XParent_IDX. The IDX != test in the second SELECT keeps row iID from appearing twice.
    /// </summary>
    public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
    {
      string myQuery = "SELECT * FROM PairDrugFunc WHERE IDX=" + iID.ToString();
      myQuery += " UNION ALL SELECT * FROM PairDrugFunc WHERE XPARENT_IDX IN ";
      myQuery += " (SELECT XPARENT_IDX FROM PairDrugFunc WHERE IDX=" + iID.ToString() + ")";
      myQuery += " AND IDX != " + iID.ToString() + "";
      this.GetDBbySql(connStr, myQuery, cLevel, maxLevel);
      return 1;
    }
    /// <summary>
    /// Fills the chain with every valid row under parent iPar. If there are none, this object is
    /// left unchanged.
    /// </summary>
    public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
    {
      string myQuery = "SELECT * from PairDrugFunc where XParent_IDX = " + iPar.ToString()+" AND XCurrent = "+(int)Com.Torvilio.XHelper.XCURRENT.VALID;
      this.GetDBbySql(connStr, myQuery, cLevel, maxLevel);
      return 1;
    }

    /// <summary>
    /// Runs a query and spreads its rows over the chain: the first row fills this object and each
    /// further row fills a new node linked after it. The columns are read by position 0 to 13, so
    /// the query must return them in the order IDX, XSource_IDX, XParent_IDX, XParent_TBL,
    /// XParent_OBJ, XCreateTime, XTime, XOwner, XReadPrvg, XWritePrvg, XCurrent, XStatus, Name,
    /// DrugFunc_Value.
    /// </summary>
    public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
    {
      DGPairDrugFunc p;
      DGPairDrugFunc pLast = null;
      int iCount= 0; 
	    SqlConnection myConnection = new SqlConnection(connStr);
	    SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
   	  myConnection.Open();
   	  SqlDataReader myReader = myCommand.ExecuteReader();
   	  while(myReader.Read())
   	  {
   	    // Only the first row reuses this object. If the query returns no rows, or only one,
   	    // this.next keeps whatever it pointed to before.
   	    if(iCount == 0) p = this;
   	    else  p = new DGPairDrugFunc();
   	    iCount++;
  	    if(pLast != null) pLast.next = p;
	      // A NULL column leaves the field with its previous or constructor value, so it does not
	      // clear the field.
	      if(!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
	      if(!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
	      if(!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
	      if(!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
	      if(!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
	      if(!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
	      if(!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
	      if(!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
	      if(!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
	      if(!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
	      if(!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
	      if(!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11);
	      if(!myReader.IsDBNull(12)) p.DfName = myReader.GetString(12);
	      if(!myReader.IsDBNull(13)) p.DfValue = myReader.GetString(13);
        pLast = p;
      }
      myReader.Close();
      myConnection.Close();
      return 1;
    }
    /// <summary>
    /// The column list used by every header read. It has 13 columns and leaves out DrugFunc_Value,
    /// which matches the positions 0 to 12 read by GetDBHeadbySql.
    /// </summary>
    public String GetDBHeadFields()
    {
      return"PairDrugFunc.IDX,PairDrugFunc.XSource_IDX,PairDrugFunc.XParent_IDX,PairDrugFunc.XParent_TBL,PairDrugFunc.XParent_OBJ,PairDrugFunc.XCreateTime,PairDrugFunc.XTime,PairDrugFunc.XOwner,PairDrugFunc.XReadPrvg,PairDrugFunc.XWritePrvg,PairDrugFunc.XCurrent,PairDrugFunc.XStatus,PairDrugFunc.Name";
    }
    /// <summary>
    /// Header-only read of row iID. DfValue is not loaded, and XStatus is offset as described in
    /// GetDBHeadbySql.
    /// </summary>
    public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
    {
      string myQuery = "SELECT PairDrugFunc.IDX,PairDrugFunc.XSource_IDX,PairDrugFunc.XParent_IDX,PairDrugFunc.XParent_TBL,PairDrugFunc.XParent_OBJ,PairDrugFunc.XCreateTime,PairDrugFunc.XTime,PairDrugFunc.XOwner,PairDrugFunc.XReadPrvg,PairDrugFunc.XWritePrvg,PairDrugFunc.XCurrent,PairDrugFunc.XStatus,PairDrugFunc.Name FROM PairDrugFunc WHERE IDX=" + iID.ToString();
      this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
      return 1;
    }
    /// <summary>
    /// Header-only read of the valid rows under parent iPar.
    /// </summary>
    public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
    {
      string myQuery = "SELECT PairDrugFunc.IDX,PairDrugFunc.XSource_IDX,PairDrugFunc.XParent_IDX,PairDrugFunc.XParent_TBL,PairDrugFunc.XParent_OBJ,PairDrugFunc.XCreateTime,PairDrugFunc.XTime,PairDrugFunc.XOwner,PairDrugFunc.XReadPrvg,PairDrugFunc.XWritePrvg,PairDrugFunc.XCurrent,PairDrugFunc.XStatus,PairDrugFunc.Name from PairDrugFunc where XParent_IDX = " + iPar.ToString()+" AND XCurrent = "+(int)Com.Torvilio.XHelper.XCURRENT.VALID;
      this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
      return 1;
    }
    /// <summary>
    /// sFilter is appended straight after "from PairDrugFunc", so it must begin with its own WHERE
    /// clause. The code then adds " AND PairDrugFunc.XCurrent = ...", so the filter has to end
    /// where an AND condition can follow.
    /// </summary>
    public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
    {
      string myQuery = "SELECT PairDrugFunc.IDX,PairDrugFunc.XSource_IDX,PairDrugFunc.XParent_IDX,PairDrugFunc.XParent_TBL,PairDrugFunc.XParent_OBJ,PairDrugFunc.XCreateTime,PairDrugFunc.XTime,PairDrugFunc.XOwner,PairDrugFunc.XReadPrvg,PairDrugFunc.XWritePrvg,PairDrugFunc.XCurrent,PairDrugFunc.XStatus,PairDrugFunc.Name from PairDrugFunc ";
      // Without a filter, the query still returns only valid rows.
      if(sFilter != null && sFilter != "")
        myQuery += sFilter + " AND PairDrugFunc.XCurrent = "+(int)Com.Torvilio.XHelper.XCURRENT.VALID;
      else
        myQuery += " WHERE PairDrugFunc.XCurrent = "+(int)Com.Torvilio.XHelper.XCURRENT.VALID;

      this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
      return 1;
    }
    /// <summary>
    /// Optional DISTINCT and TOP nMax (used only when nMax is above 0) are placed before the column
    /// list. The WHERE clause already exists at this point, so sFilter has to start with a
    /// connective such as AND.
    /// </summary>
    public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
    {
      string myQuery = "SELECT ";
      if(IsDistinct)
        myQuery += " DISTINCT";
      if(nMax > 0)
        myQuery += " TOP "+nMax;
      myQuery += " PairDrugFunc.IDX,PairDrugFunc.XSource_IDX,PairDrugFunc.XParent_IDX,PairDrugFunc.XParent_TBL,PairDrugFunc.XParent_OBJ,PairDrugFunc.XCreateTime,PairDrugFunc.XTime,PairDrugFunc.XOwner,PairDrugFunc.XReadPrvg,PairDrugFunc.XWritePrvg,PairDrugFunc.XCurrent,PairDrugFunc.XStatus,PairDrugFunc.Name from PairDrugFunc WHERE XCurrent = "+(int)Com.Torvilio.XHelper.XCURRENT.VALID+" ";
      // For example, a filter of "AND XSource_IDX=3" gives "... WHERE XCurrent = v AND
      // XSource_IDX=3 AND PairDrugFunc.XCurrent = v", where v is the valid value.
      if(sFilter != null && sFilter != "")
        myQuery += sFilter + " AND PairDrugFunc.XCurrent = "+(int)Com.Torvilio.XHelper.XCURRENT.VALID;
      else
        myQuery += " AND PairDrugFunc.XCurrent = "+(int)Com.Torvilio.XHelper.XCURRENT.VALID;

      this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
      return 1;
    }
    /// <summary>
    /// Replaces every "$HEADFIELDS" in sQuery with the header column list, so callers can write
    /// their own FROM, JOIN or WHERE text. If the placeholder is missing, the query runs unchanged
    /// and must still return the header columns in order.
    /// </summary>
    public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
    {
      string myQuery = sQuery.Replace("$HEADFIELDS", "PairDrugFunc.IDX,PairDrugFunc.XSource_IDX,PairDrugFunc.XParent_IDX,PairDrugFunc.XParent_TBL,PairDrugFunc.XParent_OBJ,PairDrugFunc.XCreateTime,PairDrugFunc.XTime,PairDrugFunc.XOwner,PairDrugFunc.XReadPrvg,PairDrugFunc.XWritePrvg,PairDrugFunc.XCurrent,PairDrugFunc.XStatus,PairDrugFunc.Name");
      this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
      return 1;
    }
    

    /// <summary>
    /// Same chain filling as GetDBbySql, but it reads only the 13 header columns, so DfValue is
    /// never set by this method.
    /// </summary>
    public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
    {
      DGPairDrugFunc p;
      DGPairDrugFunc pLast = null;
      int iCount= 0; 
	    SqlConnection myConnection = new SqlConnection(connStr);
	    SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
   	  myConnection.Open();
   	  SqlDataReader myReader = myCommand.ExecuteReader();
   	  while(myReader.Read())
   	  {
   	    if(iCount == 0) p = this;
   	    else  p = new DGPairDrugFunc();
   	    iCount++;
  	    if(pLast != null) pLast.next = p;
	      if(!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
	      if(!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
	      if(!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
	      if(!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
	      if(!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
	      if(!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
	      if(!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
	      if(!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
	      if(!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
	      if(!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
	      if(!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
	      // The stored status is offset by RecordStatusEnum.HeaderOnly. A node filled here
	      // therefore carries a different XStatus than a full read of the same row, and that value
	      // is what a later save would write back.
	      if(!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
	      if(!myReader.IsDBNull(12)) p.DfName = myReader.GetString(12);
        pLast = p;
      }
      myReader.Close();
      myConnection.Close();
      return 1;
    }
    

    /// <summary>
    /// Header read that both links the nodes into the chain and adds each one to aList, so aList
    /// must not be null. The first entry added is this object itself.
    /// </summary>
    public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
    {
      DGPairDrugFunc p;
      DGPairDrugFunc pLast = null;
      int iCount= 0; 
	    SqlConnection myConnection = new SqlConnection(connStr);
	    SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
   	  myConnection.Open();
   	  SqlDataReader myReader = myCommand.ExecuteReader();
   	  while(myReader.Read())
   	  {
   	    if(iCount == 0) p = this;
   	    else  p = new DGPairDrugFunc();
   	    iCount++;
  	    if(pLast != null) pLast.next = p;
	      if(!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
	      if(!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
	      if(!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
	      if(!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
	      if(!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
	      if(!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
	      if(!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
	      if(!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
	      if(!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
	      if(!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
	      if(!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
	      if(!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
	      if(!myReader.IsDBNull(12)) p.DfName = myReader.GetString(12);
        // The same node objects are both chained and listed, so a change made through aList is
        // also seen through `next`.
        aList.Add(p);
        pLast = p;
      }
      myReader.Close();
      myConnection.Close();
      return 1;
    }
    

    /// <summary>
    /// Full-column version of the list read: it links the rows into the chain and adds every node,
    /// starting with this object, to aList. It expects the same column order as GetDBbySql.
    /// </summary>
    public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
    {
      DGPairDrugFunc p;
      DGPairDrugFunc pLast = null;
      int iCount= 0; 
	    SqlConnection myConnection = new SqlConnection(connStr);
	    SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
   	  myConnection.Open();
   	  SqlDataReader myReader = myCommand.ExecuteReader();
   	  while(myReader.Read())
   	  {
   	    if(iCount == 0) p = this;
   	    else  p = new DGPairDrugFunc();
   	    iCount++;
  	    if(pLast != null) pLast.next = p;
	      if(!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
	      if(!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
	      if(!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
	      if(!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
	      if(!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
	      if(!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
	      if(!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
	      if(!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
	      if(!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
	      if(!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
	      if(!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
	      if(!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11);
	      if(!myReader.IsDBNull(12)) p.DfName = myReader.GetString(12);
	      if(!myReader.IsDBNull(13)) p.DfValue = myReader.GetString(13);
        aList.Add(p);
        pLast = p;
      }
      myReader.Close();
      myConnection.Close();
      return 1;
    }

    /// <summary>
    /// Adds to aList the IDX of every valid row with source iSource and name sName, and nothing
    /// when there is no match. The name is sent as a parameter. iSource is an int, so it is written
    /// into the query text as a number.
    /// </summary>
    public void FindByName(string connStr, string sName, int iSource, ArrayList aList)
    {
      string myQuery = "SELECT IDX from PairDrugFunc where XCurrent = "+(int)Com.Torvilio.XHelper.XCURRENT.VALID+" AND XSource_IDX="+iSource+ " AND Name = @Name";
	    SqlConnection myConnection = new SqlConnection(connStr);
	    SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
      SqlParameter parameterName = new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 128);
      // A null name is searched as an empty string, so it matches rows whose Name is empty and not
      // rows whose Name is NULL.
      parameterName.Value = sName ?? "";
      myCommand.Parameters.Add(parameterName);
   	  myConnection.Open();
   	  SqlDataReader myReader = myCommand.ExecuteReader();
   	  while(myReader.Read())
   	  {
	      if(!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
   	  }
      myReader.Close();
      myConnection.Close();

    }
    /// <summary>
    /// Returns the IDX of a valid row with the given source and name, limited to parent iParent
    /// only when iParent is above 0. If several rows match, the first one returned wins. If none
    /// match, it returns 0 because the fresh object's IDX stays at its initial 0.
    /// </summary>
    public int FindByName(string connStr, string sValue, int iSource, int iParent)
    {
      string myQuery = "SELECT * from PairDrugFunc where XCurrent = "+(int)Com.Torvilio.XHelper.XCURRENT.VALID+" AND XSource_IDX="+iSource;
      if(iParent > 0) myQuery += string.Format(" AND XParent_IDX=" + iParent);
      // Single quotes are doubled and the value is written as an N'' literal; for example O'Neil
      // becomes N'O''Neil'.
      myQuery += " AND Name = N'" + (sValue ?? "").Replace("'", "''") + "'";
	    DGPairDrugFunc aDF = new DGPairDrugFunc();
      aDF.GetDBbySql(connStr, myQuery, 0, -1);
      // The lookup fills a separate temporary object, so this object and its chain are not
      // changed.
      return aDF.IDX;
    }
    /// <summary>
    /// Walks `next` and returns the tail. On a single node the tail is the node itself.
    /// </summary>
    public DGPairDrugFunc GetLast()
    {
      for(DGPairDrugFunc p = this;  p != null;p = p.next)
      {
         if(p.next == null) return p;
      }
      return null;
    }  
    /// <summary>
    /// Copies the data of every node in bp's chain into this chain, reusing this object for the
    /// first node and appending new nodes for the rest. IDX is not copied, so the head keeps its
    /// own key and the added nodes start at 0. `aParent` is not copied either. Returns 0 for a null
    /// source and 1 otherwise.
    /// </summary>
    public int XCopy(DGPairDrugFunc bp)
    {
      if(bp ==null) return 0;
      DGPairDrugFunc p, pLast = null;
      int iCount= 0; 
      p = this;
      DGPairDrugFunc pFirst = p;
      for(DGPairDrugFunc pSrc = bp; pSrc != null; pSrc = pSrc.next)
      {
        // New nodes are created only from the second source node onward. If bp has a single node,
        // this.next is left as it was.
        if(iCount != 0) { p = new DGPairDrugFunc(); pLast.next = p;}
        iCount++;
	      p.XSource_IDX = pSrc.XSource_IDX;
	      p.XParent_IDX = pSrc.XParent_IDX;
	      p.XParent_TBL = pSrc.XParent_TBL;
	      p.XParent_OBJ = pSrc.XParent_OBJ;
	      p.XCreateTime = pSrc.XCreateTime;
	      p.XTime = pSrc.XTime;
	      p.XOwner = pSrc.XOwner;
	      p.XReadPrvg = pSrc.XReadPrvg;
	      p.XWritePrvg = pSrc.XWritePrvg;
	      p.XCurrent = pSrc.XCurrent;
	      p.XStatus = pSrc.XStatus;
	      p.DfName = pSrc.DfName;
	      p.DfValue = pSrc.DfValue;
        pLast = p;
      }
      return 1;
    }
    /// <summary>
    /// Text dump of the chain, indented by nind spaces. iopt above 0 adds the header fields. A node
    /// with IDX 0 or less returns an empty string and does not recurse, so the nodes after it are
    /// not shown either.
    /// </summary>
    public string ToString(int nind, int iopt)
    {
      string myStr = "";
      // An unsaved head therefore yields "" for the whole chain.
      if(this.IDX <= 0)
        return myStr;
      string myTab = "";
      for(int i = 0; i < nind; i++)
        myTab += " ";
      myStr += myTab + "*IDX: " + IDX+"\r\n";
      if(iopt> 0)
      {
        myStr += myTab + "XSource_IDX: " + XSource_IDX+"\r\n";
        myStr += myTab + "XParent_IDX: " + XParent_IDX+"\r\n";
        myStr += myTab + "XParent_TBL: " + XParent_TBL+"\r\n";
        myStr += myTab + "XParent_OBJ: " + XParent_OBJ+"\r\n";
	      if(XCreateTime != null)  myStr += myTab + "XCreateTime: " + XCreateTime+"\r\n";
	      if(XTime != null)  myStr += myTab + "XTime: " + XTime+"\r\n";
	      if(XOwner != null)myStr += myTab + "XOwner: " +XOwner+"\r\n";
	      myStr += myTab + "XReadPrvg: " + XReadPrvg+"\r\n";
	      myStr += myTab + "XWritePrvg: " + XWritePrvg+"\r\n";
	      myStr += myTab + "XCurrent: " + XCurrent+"\r\n";
	      myStr += myTab + "XStatus: " + XStatus+"\r\n";
      }
	    myStr += myTab + "Name: " + DfName+"\r\n";
	    myStr += myTab + "DrugFunc_Value: " + DfValue+"\r\n";
      // The recursive call keeps the same indent and options, and a blank line separates the
      // nodes.
      if(next != null)
        myStr += "\r\n" +next.ToString(nind, iopt);
      return myStr;
    }
    /// <summary>
    /// HTML dump of the chain, indented with nind non-breaking spaces. As in ToString, output stops
    /// at the first node whose IDX is 0 or less.
    /// </summary>
    public string ToHTML(int nind)
    {
      string cStr = "";
      if(this.IDX <= 0)
        return cStr;
      string myTab = "";
      for(int i = 0; i < nind; i++)
        myTab += "&nbsp;";
      // The link target has the form "DGPairDrugFunc:<IDX>", and name and value are HTML-encoded
      // by WebUtility.HtmlEncode.
      cStr += "<P class=\"MsoNormal\"><span>" + myTab + "<b>*PairDrugFunc: </b></span><a href=\"DGPairDrugFunc:"+IDX+"\">" +IDX+"</a></P>";
      cStr += "<P class=\"MsoNormal\"><span>" + myTab + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(DfName) + "</span></P>";
      cStr += "<P class=\"MsoNormal\"><span>" + myTab + "&nbsp;&nbsp;<b>DrugFunc_Value: </b>" + System.Net.WebUtility.HtmlEncode(DfValue) + "</span></P>";
      if(next != null)
        cStr += next.ToHTML(nind);

      return cStr;
    }
    /// <summary>
    /// Plain-text dump with a tagged reference line per node, stopping like ToString at the first
    /// node whose IDX is 0 or less.
    /// </summary>
    public string ToTagString(int nind)
    {
      string cStr = "";
      if(this.IDX <= 0)
        return cStr;
      string myTab = "";
      for(int i = 0; i < nind; i++)
        myTab += " ";
      // For IDX 7 the line reads "*PairDrugFunc:<<7@DGPairDrugFunc:7>>", followed by the name and
      // value lines indented by two further spaces.
      cStr += myTab + "*PairDrugFunc:<<" + IDX +"@DGPairDrugFunc:"+ IDX+">>\r\n";
      cStr += myTab + "  Name: " + DfName+"\r\n";
      cStr += myTab + "  DrugFunc_Value: " + DfValue+"\r\n";
      if(next != null)
        cStr += next.ToTagString(nind);
      return cStr;
    }
  } //class
} //namespace
