/*
 * Maps rows of the DaAlias table onto a singly linked list of DGDaAlias objects chained through
 * next, and moves them to and from SQL Server with ADO.NET. Reader methods run a query, fill this
 * instance from the first row and append a new element for each further row. Writer methods walk
 * the chain from this instance and call the DaAliasAdd, DaAliasEdit or DaAliasDelete stored
 * procedures once per element, each on its own connection. The stored procedure's return value is
 * stored back into IDX. Before saving, every element is given the head's XParent_IDX. The XML,
 * text, HTML and tagged-text formatters also recurse down the chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;


namespace Com.Torvilio.Drug
{ 
#region DGDaAlias
/// <summary>
/// One DaAlias row, and through next the head of a chain of rows. The public fields follow the
/// table's column order, and the ordinal reads in GetDBbySql depend on that order.
/// </summary>
[System.SerializableAttribute()]
public class DGDaAlias
{
/// <summary>
/// Row key. It is zero on a new object, and AddDB and EditDB set it from the stored procedure's
/// return value. The formatters print nothing for an element whose IDX is zero or less.
/// </summary>
public int IDX;
/// <summary>
/// Passed to the stored procedures and copied by XCopy; nothing else in this class reads it.
/// </summary>
public int XSource_IDX;
/// <summary>
/// Key of the owning DGDrugAssDrug row. GetParentData and GetParentStr load that parent only when
/// the key is above zero. AddDB and EditDB overwrite it on every chained element with the head's
/// value.
/// </summary>
public int XParent_IDX;
/// <summary>
/// Parent table name. AddDB and EditDB store "DrugAssDrug" here when it is null or empty.
/// </summary>
public string XParent_TBL;
/// <summary>
/// Parent object type name. AddDB and EditDB store "DGDrugAssDrug" here when it is null or empty.
/// </summary>
public string XParent_OBJ;
/// <summary>
/// Nullable so that a NULL database value can be sent back as DBNull. The constructor and Init
/// stamp it with the local current time.
/// </summary>
public Nullable<DateTime> XCreateTime;
public Nullable<DateTime> XTime;
public string XOwner;
public int XReadPrvg;
public int XWritePrvg;
public int XCurrent;
public int XStatus;
/// <summary>
/// Sent as NVarChar(256) on save. FindByName matches it by equality.
/// </summary>
public string DaAlias_From;
/// <summary>
/// Sent as NText on save. FindByName casts the column to NVARCHAR(MAX) so that an equality test
/// against it is possible.
/// </summary>
public string DaAlias_Value;
  /// <summary>
  /// Walks the chain from this element. On each element's DaAlias_Value it calls Helper.RemoveLink
  /// and then Helper.SetLink with aList, in that order, changing the string in place through ref.
  /// </summary>
  public void ResetLink(List<SubjectXX> aList)
   {   for(DGDaAlias el = this; el != null ;el=el.next) 
       {
           Helper.RemoveLink(ref el.DaAlias_Value);
           Helper.SetLink(ref el.DaAlias_Value,aList);
       }
   }
  /// <summary>
  /// Filled only by GetParentData. GetParentStr uses its own local instance and leaves this field
  /// alone.
  /// </summary>
  public DGDrugAssDrug aParent = null;
/// <summary>
/// Link to the following element. It is null on the tail, and every chain-walking method stops
/// there.
/// </summary>
public DGDaAlias next;
   /// <summary>
   /// Stamps a new record with both times set to now, the current user as owner, the global read
   /// and write privileges, the global current flag and the Actived status, all taken from MDGVar.
   /// </summary>
   public DGDaAlias()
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
   /// Repeats the constructor's stamping, so a reused instance can be given fresh times, owner,
   /// privileges and status without being recreated. IDX, the parent fields and the alias fields
   /// are left as they are.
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
       /// Loads the parent DGDrugAssDrug into aParent, passing cLevel and maxLevel through
       /// unchanged. When XParent_IDX is zero or less it does nothing, so aParent keeps whatever it
       /// held before.
       /// </summary>
       public void GetParentData(string connStr,int cLevel,int maxLevel)
    {
          if(XParent_IDX  > 0 )
          {
              aParent = new DGDrugAssDrug();
              aParent.GetDB(connStr,XParent_IDX,cLevel,maxLevel);
           }
    }
    /// <summary>
    /// Returns the parent's display string via DGDrugAssDrug.GetDisplayStr, or an empty string when
    /// there is no positive parent key. No database call is made in that case.
    /// </summary>
    public  string GetParentStr(string connStr)
    {   if(XParent_IDX > 0) 
        {
               DGDrugAssDrug aParent = new DGDrugAssDrug();
               return aParent.GetDisplayStr(connStr,XParent_IDX);
        }
	   return "" ;
    }
    /// <summary>
    /// Builds an XML fragment for this element and, when iOne is 0, for every following element.
    /// sTag, when non-empty, wraps the whole output once, because the recursive calls pass an empty
    /// tag. iHead above zero adds the header attributes. Only the two alias values go through
    /// SecurityElement.Escape. Example with IDX 5, iHead 0, iOne 1 and DaAlias_From "a&amp;b": the
    /// result is "&lt;DGDaAlias&gt; &lt;DGDaAliastop IDX='5' DaAlias_From='a&amp;amp;b'
    /// /&gt;&lt;/DGDaAlias&gt; ".
    /// </summary>
    public string ToXML(int  iOne , string sTag,int iHead)
    {
      string sXML =  "";
      
      if ((sTag != "") && (sTag != null))
      {
          sXML = sXML +  "<" +  sTag +  "> ";
      }
      sXML = sXML + "" + "<DGDaAlias> ";

      sXML = sXML + "<DGDaAliastop ";
      sXML = sXML + "IDX='" + IDX.ToString() + "' ";
if(iHead > 0)
{
            sXML = sXML + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
            sXML = sXML + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
            sXML = sXML + "XParent_TBL='" + XParent_TBL + "' ";
            sXML = sXML + "XParent_OBJ='" + XParent_OBJ + "' ";
    // Nullable DateTime values print with ToString(), so their text follows the current culture.
    if(XCreateTime != null)
            sXML = sXML + "XCreateTime='" + XCreateTime.ToString() + "' ";
    if(XTime != null)
            sXML = sXML + "XTime='" + XTime.ToString() + "' ";
    if(XOwner != null)
            sXML = sXML + "XOwner='" + XOwner + "' ";
            sXML = sXML + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
            sXML = sXML + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
            sXML = sXML + "XCurrent='" + XCurrent.ToString() + "' ";
            sXML = sXML + "XStatus='" + XStatus.ToString() + "' ";
}
    if(DaAlias_From != null)
            sXML = sXML + "DaAlias_From='" + System.Security.SecurityElement.Escape(DaAlias_From) + "' ";
    if(DaAlias_Value != null)
            sXML = sXML + "DaAlias_Value='" + System.Security.SecurityElement.Escape(DaAlias_Value) + "' ";
        sXML = sXML + "/>";
      sXML = sXML + "</DGDaAlias> ";
      // Recursion is the only way the chain is serialized. A non-zero iOne limits the output to
      // this element.
      if(iOne == 0 && next != null)
          {
          sXML = sXML + " " +  next.ToXML(iOne,"",iHead);
		 }
      if ((sTag != "") && (sTag != null))
      {
          sXML = sXML +  "</" +  sTag +  "> ";
      }

      return sXML;
    }

/// <summary>
/// Inserts this element and every following one through DaAliasAdd, one connection per element.
/// Each element's IDX is set to the key the procedure returns. The result is the first returned key
/// above zero; for example, returns of 17 and 18 give 17, and returns of 0 and 18 give 18. fChild
/// and fCheckName do not change what is sent.
/// </summary>
public int AddDB(string connStr,bool fChild, bool fCheckName)
{
int iReturn = 0;
int retIDX = 0;
string Cmd = "";

  DGDaAlias aE = this;
    // Captured once from the head, so every element is saved under the same parent whatever its
    // own XParent_IDX held.
    int saveParID = XParent_IDX;
   while(aE != null)
    {
    aE.XParent_IDX = saveParID;
    SqlConnection Conn = new SqlConnection(connStr);
    SqlCommand myCmd = new SqlCommand("DaAliasAdd", Conn);
    myCmd.CommandType = CommandType.StoredProcedure;
    // The procedure's RETURN value is read as the new key. The cast on the later read assumes the
    // procedure always returns an integer.
    SqlParameter prmRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
    prmRet.Direction = ParameterDirection.ReturnValue;
    myCmd.Parameters.Add(prmRet);

    // The default is written into the element itself, not just into the parameter, so the object
    // keeps the value after saving.
    if(string.IsNullOrEmpty(aE.XParent_TBL))
        aE.XParent_TBL = "DrugAssDrug";
    if(string.IsNullOrEmpty(aE.XParent_OBJ))
        aE.XParent_OBJ = "DGDrugAssDrug";
    SqlParameter prmXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
    prmXSource_IDX.Value = aE.XSource_IDX;
    myCmd.Parameters.Add(prmXSource_IDX);
    SqlParameter prmXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
    prmXParent_IDX.Value = aE.XParent_IDX;
    myCmd.Parameters.Add(prmXParent_IDX);
    SqlParameter prmXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
    if(aE.XParent_TBL == null)
        prmXParent_TBL.Value = System.DBNull.Value;
    else
        prmXParent_TBL.Value = aE.XParent_TBL;
    myCmd.Parameters.Add(prmXParent_TBL);
    SqlParameter prmXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
    if(aE.XParent_OBJ == null)
        prmXParent_OBJ.Value = System.DBNull.Value;
    else
        prmXParent_OBJ.Value = aE.XParent_OBJ;
    myCmd.Parameters.Add(prmXParent_OBJ);
    SqlParameter prmXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
    if(aE.XCreateTime == null)
        prmXCreateTime.Value = System.DBNull.Value;
    else
        prmXCreateTime.Value = aE.XCreateTime;
    myCmd.Parameters.Add(prmXCreateTime);
    SqlParameter prmXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
    if(aE.XTime == null)
        prmXTime.Value = System.DBNull.Value;
    else
        prmXTime.Value = aE.XTime;
    myCmd.Parameters.Add(prmXTime);
    SqlParameter prmXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
    if(aE.XOwner == null)
        prmXOwner.Value = System.DBNull.Value;
    else
        prmXOwner.Value = aE.XOwner;
    myCmd.Parameters.Add(prmXOwner);
    SqlParameter prmXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
    prmXReadPrvg.Value = aE.XReadPrvg;
    myCmd.Parameters.Add(prmXReadPrvg);
    SqlParameter prmXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
    prmXWritePrvg.Value = aE.XWritePrvg;
    myCmd.Parameters.Add(prmXWritePrvg);
    SqlParameter prmXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
    prmXCurrent.Value = aE.XCurrent;
    myCmd.Parameters.Add(prmXCurrent);
    SqlParameter prmXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
    prmXStatus.Value = aE.XStatus;
    myCmd.Parameters.Add(prmXStatus);
    SqlParameter prmDaAlias_From = new SqlParameter("@DaAlias_From", SqlDbType.NVarChar, 256);
    if(aE.DaAlias_From == null)
        prmDaAlias_From.Value = System.DBNull.Value;
    else
        prmDaAlias_From.Value = aE.DaAlias_From;
    myCmd.Parameters.Add(prmDaAlias_From);
    SqlParameter prmDaAlias_Value = new SqlParameter("@DaAlias_Value", SqlDbType.NText);
    if(aE.DaAlias_Value == null)
        prmDaAlias_Value.Value = System.DBNull.Value;
    else
        prmDaAlias_Value.Value = aE.DaAlias_Value;
    myCmd.Parameters.Add(prmDaAlias_Value);
    Conn.Open();
    myCmd.ExecuteNonQuery();
    Conn.Close();
    // Read after the connection is closed; the return-value parameter is already filled once
    // ExecuteNonQuery finishes.
    retIDX = (int)prmRet.Value;
    aE.IDX = retIDX;
   if(fChild)
     {
     }
    if(iReturn <= 0)
       iReturn = retIDX;
    aE = aE.next;
     }
    return iReturn;
}
        /// <summary>
        /// Calls DaAliasCopy for the row iIDX with the given XCurrent and XStatus values, and
        /// returns the procedure's return value. A key of zero or less returns 0 without touching
        /// the database. The instance's own fields are neither read nor changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int  iCurrent,int iStatus )
        {
	       if(iIDX <= 0) return 0 ;
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand myCmd = new SqlCommand("DaAliasCopy", Conn);
            myCmd.CommandType = CommandType.StoredProcedure;
            SqlParameter prmRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            prmRet.Direction = ParameterDirection.ReturnValue;
            myCmd.Parameters.Add(prmRet);
            SqlParameter prmIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            prmIDX.Value = iIDX;
            myCmd.Parameters.Add(prmIDX);
            SqlParameter prmXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            prmXCurrent.Value = iCurrent;
            myCmd.Parameters.Add(prmXCurrent);
            SqlParameter prmXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            prmXStatus.Value = iStatus;

            myCmd.Parameters.Add(prmXStatus);
            Conn.Open();
            myCmd.ExecuteNonQuery();
            int retVal = (int)prmRet.Value;
            Conn.Close();
            return retVal;
        }
   /// <summary>
   /// Looks for a current row under parent iParent whose From and Value both equal the given
   /// strings. It returns the first column of the first match, which is IDX given the table's
   /// column order, or 0 when nothing matches. Null arguments are sent as empty strings, so they
   /// match empty values but never NULL columns. EditDB uses the result to choose between insert
   /// and update.
   /// </summary>
   public int FindByName(string connStr, string sName, string sContent, int iParent)
     {
      string strSql;
      strSql = "SELECT * from [DaAlias] where XCurrent = 1 AND XParent_IDX = @XParent_IDX AND [DaAlias_From] = @DaAlias_From AND CAST([DaAlias_Value] AS NVARCHAR(MAX)) = @DaAlias_Value"; 
      SqlConnection Conn = new SqlConnection(connStr);
      SqlCommand myCmd = new SqlCommand(strSql, Conn);
      SqlParameter prmXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
      prmXParent_IDX.Value = iParent;
      myCmd.Parameters.Add(prmXParent_IDX);
      SqlParameter prmDaAlias_From = new SqlParameter("@DaAlias_From", SqlDbType.NVarChar, 256);
      prmDaAlias_From.Value = sName ?? "";
      myCmd.Parameters.Add(prmDaAlias_From);
      // Size -1 declares NVARCHAR(MAX), matching the CAST in the query so that long values compare
      // in full.
      SqlParameter prmDaAlias_Value = new SqlParameter("@DaAlias_Value", SqlDbType.NVarChar, -1);
      prmDaAlias_Value.Value = sContent ?? "";
      myCmd.Parameters.Add(prmDaAlias_Value);
      int iIDX = 0;
      Conn.Open();
      SqlDataReader myReader = myCmd.ExecuteReader();
      if (myReader.Read() && !myReader.IsDBNull(0))
          iIDX = myReader.GetInt32(0);
      myReader.Close();
      Conn.Close();
      return iIDX;
   }
public int EditDB(string connStr,bool fChild, bool fCheckName)
{
DGDaAlias aE = this;
int iReturn = 0;
int retIDX = 0;
string Cmd = "";

    int saveParID = XParent_IDX;
 while(aE != null)
    {
    aE.XParent_IDX = saveParID;
     // FindByName returns 0 when no row matches, which turns this element into an insert even if
     // it had a key before.
     if(fCheckName)
        aE.IDX = FindByName(connStr,aE.DaAlias_From,aE.DaAlias_Value,aE.XParent_IDX);
    SqlConnection Conn = new SqlConnection(connStr);
    SqlConnection Conn2 = new SqlConnection(connStr);
     Cmd = "DaAliasAdd";
    if(aE.IDX > 0)
       Cmd = "DaAliasEdit";
    SqlCommand myCmd = new SqlCommand(Cmd, Conn2);
    myCmd.CommandType = CommandType.StoredProcedure;
    SqlParameter prmRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
    prmRet.Direction = ParameterDirection.ReturnValue;
    myCmd.Parameters.Add(prmRet);

    if(string.IsNullOrEmpty(aE.XParent_TBL))
        aE.XParent_TBL = "DrugAssDrug";
    if(string.IsNullOrEmpty(aE.XParent_OBJ))
        aE.XParent_OBJ = "DGDrugAssDrug";
    SqlParameter prmXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
    prmXSource_IDX.Value = aE.XSource_IDX;
    myCmd.Parameters.Add(prmXSource_IDX);
    SqlParameter prmXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
    prmXParent_IDX.Value = aE.XParent_IDX;
    myCmd.Parameters.Add(prmXParent_IDX);
    SqlParameter prmXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
    if(aE.XParent_TBL == null)
        prmXParent_TBL.Value = System.DBNull.Value;
    else
        prmXParent_TBL.Value = aE.XParent_TBL;
    myCmd.Parameters.Add(prmXParent_TBL);
    SqlParameter prmXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
    if(aE.XParent_OBJ == null)
        prmXParent_OBJ.Value = System.DBNull.Value;
    else
        prmXParent_OBJ.Value = aE.XParent_OBJ;
    myCmd.Parameters.Add(prmXParent_OBJ);
    SqlParameter prmXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
    if(aE.XCreateTime == null)
        prmXCreateTime.Value = System.DBNull.Value;
    else
        prmXCreateTime.Value = aE.XCreateTime;
    myCmd.Parameters.Add(prmXCreateTime);
    SqlParameter prmXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
    if(aE.XTime == null)
        prmXTime.Value = System.DBNull.Value;
    else
        prmXTime.Value = aE.XTime;
    myCmd.Parameters.Add(prmXTime);
    SqlParameter prmXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
    if(aE.XOwner == null)
        prmXOwner.Value = System.DBNull.Value;
    else
        prmXOwner.Value = aE.XOwner;
    myCmd.Parameters.Add(prmXOwner);
    SqlParameter prmXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
    prmXReadPrvg.Value = aE.XReadPrvg;
    myCmd.Parameters.Add(prmXReadPrvg);
    SqlParameter prmXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
    prmXWritePrvg.Value = aE.XWritePrvg;
    myCmd.Parameters.Add(prmXWritePrvg);
    SqlParameter prmXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
    prmXCurrent.Value = aE.XCurrent;
    myCmd.Parameters.Add(prmXCurrent);
    SqlParameter prmXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
    prmXStatus.Value = aE.XStatus;
    myCmd.Parameters.Add(prmXStatus);
    SqlParameter prmDaAlias_From = new SqlParameter("@DaAlias_From", SqlDbType.NVarChar, 256);
    if(aE.DaAlias_From == null)
        prmDaAlias_From.Value = System.DBNull.Value;
    else
        prmDaAlias_From.Value = aE.DaAlias_From;
    myCmd.Parameters.Add(prmDaAlias_From);
    SqlParameter prmDaAlias_Value = new SqlParameter("@DaAlias_Value", SqlDbType.NText);
    if(aE.DaAlias_Value == null)
        prmDaAlias_Value.Value = System.DBNull.Value;
    else
        prmDaAlias_Value.Value = aE.DaAlias_Value;
    myCmd.Parameters.Add(prmDaAlias_Value);
    // Only the edit procedure gets @IDX, so the parameter lists for add and edit differ by this
    // one entry.
    if(aE.IDX > 0)
    {
    SqlParameter prmIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
    prmIDX.Value = aE.IDX;
    myCmd.Parameters.Add(prmIDX);
    }
    Conn2.Open();
    myCmd.ExecuteNonQuery();
    Conn2.Close();
    retIDX = (int)prmRet.Value;
   if(fChild)
     {
     }
    if(iReturn <= 0)
       iReturn = retIDX;
    aE.IDX = retIDX;
    aE = aE.next;
     }

    // Logs the command used for the last element, the head's DaAlias_From and the returned key.
    System.Console.WriteLine("DGDaAlias {0} {1}  => {2}",Cmd, DaAlias_From, iReturn);
    return iReturn;
}
 /// <summary>
 /// Calls DaAliasDelete for each element in turn. It returns 1 after the whole chain is processed.
 /// It returns 0 as soon as it reaches an element whose IDX is zero or less, and that element and
 /// those after it are not deleted. Elements already deleted keep their IDX in memory.
 /// </summary>
 public int DeleteDB(string connStr, bool fChild)
    {
    DGDaAlias aE = this;
    while(aE != null)
    {
   if(fChild)
     {
     }
    if(aE.IDX <= 0) return 0 ;
    SqlConnection Conn = new SqlConnection(connStr);
    SqlCommand myCmd = new SqlCommand("DaAliasDelete", Conn);
    myCmd.CommandType = CommandType.StoredProcedure;
    SqlParameter prmRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
    prmRet.Direction = ParameterDirection.ReturnValue;
    myCmd.Parameters.Add(prmRet);
    SqlParameter prmIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
    prmIDX.Value = aE.IDX;
    myCmd.Parameters.Add(prmIDX);
    Conn.Open();
    myCmd.ExecuteNonQuery();
    Conn.Close();
    aE = aE.next;
     }
     return 1;
    }
    /// <summary>
    /// Returns the key followed by " : From" and " : Value" for each non-NULL value of the current
    /// row with that key. For example, 5 with "A" and "B" gives "5 : A : B". A missing or
    /// non-current row gives just "5".
    /// </summary>
    public string GetDisplayStr(string connStr, int  iID)
    {
       string sReturn = iID.ToString() ;
       string strQ =  "SELECT DaAlias_From,DaAlias_Value FROM DaAlias" +
                     " WHERE XCurrent=1 AND IDX=" + iID.ToString();
       SqlConnection Conn = new SqlConnection(connStr);
       SqlCommand myCmd = new SqlCommand(strQ, Conn);
       Conn.Open();
        SqlDataReader myReader = myCmd.ExecuteReader();
       while (myReader.Read())
       {
           if(!myReader.IsDBNull(0)) sReturn += " : " +  myReader.GetString(0);
           if(!myReader.IsDBNull(1)) sReturn += " : " +  myReader.GetString(1);
	   }
      myReader.Close();
      Conn.Close();

	   return  sReturn;
    }
    /// <summary>
    /// Loads the row with key iID into this instance with SELECT *, whatever its XCurrent value.
    /// The level arguments are only passed through.
    /// </summary>
    public int GetDB(string connStr, int  iID, int cLevel, int maxLevel)
    {
        string strSql;
		strSql = "SELECT * FROM DaAlias"  + " WHERE IDX=" + iID.ToString();
      GetDBbySql(connStr,strSql,cLevel,maxLevel);
      return 1;
	}
    /// <summary>
    /// Loads the row iID followed by every other row sharing its parent; the first query branch
    /// supplies the row with that IDX. The result is a chain of siblings headed by this instance.
    /// If iID does not exist, no rows come back and the instance is unchanged.
    /// </summary>
    public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
    {
        string strSql;
        strSql = "SELECT * FROM DaAlias" +
                   " WHERE IDX=" + iID.ToString()+
                   " UNION ALL SELECT * FROM DaAlias"  + 
                   " WHERE XPARENT_IDX IN " + 
                   " (SELECT XPARENT_IDX FROM DaAlias WHERE IDX=" + iID.ToString() + ")"+ 
                   " AND IDX != " + iID.ToString();
      GetDBbySql(connStr,strSql,cLevel,maxLevel);
      return 1;
	}
    /// <summary>
    /// Loads every current row under parent iPar as a chain headed by this instance.
    /// </summary>
    public int GetDBbyPar(string connStr, int  iPar, int cLevel, int maxLevel)
    {
        string strSql;
        strSql = "SELECT * from DaAlias where XParent_IDX = " +
                                iPar.ToString() + " AND XCurrent = 1";
      GetDBbySql(connStr,strSql,cLevel,maxLevel);
      return 1;
	}
    /// <summary>
    /// Runs myQuery and fills this instance from the first row, then creates and links a new
    /// element for each further row. Columns are read by position 0 to 13, so the query must return
    /// the fourteen columns in table order. A NULL column leaves the field at its prior value,
    /// which for new elements is the constructor's stamp. With no rows, this instance is left
    /// unchanged. The level arguments are not used.
    /// </summary>
    public int GetDBbySql(string connStr, string myQuery, int  cLevel, int maxLevel)
    {
        DGDaAlias aE;
        DGDaAlias aPE = null;
        SqlConnection Conn = new SqlConnection(connStr);
        SqlCommand myCmd = new SqlCommand(myQuery, Conn);
        Conn.Open();
        SqlDataReader myReader = myCmd.ExecuteReader();
        int i = 0;
        while (myReader.Read())
        {
            if(i ==  0)
                aE =   this;
            else
                aE = new DGDaAlias();
           i ++;
            // Links the previous element to the current one. Because this instance is reused as
            // the head, any next it held earlier is replaced once a second row arrives.
            if (aPE != null) aPE.next = aE;
        if(!myReader.IsDBNull( 0)) aE.IDX = myReader.GetInt32(0);
        if(!myReader.IsDBNull( 1)) aE.XSource_IDX = myReader.GetInt32(1);
        if(!myReader.IsDBNull( 2)) aE.XParent_IDX = myReader.GetInt32(2);
        if(!myReader.IsDBNull( 3)) aE.XParent_TBL = myReader.GetString(3);
        if(!myReader.IsDBNull( 4)) aE.XParent_OBJ = myReader.GetString(4);
        if(!myReader.IsDBNull( 5)) aE.XCreateTime = myReader.GetDateTime(5);
        if(!myReader.IsDBNull( 6)) aE.XTime = myReader.GetDateTime(6);
        if(!myReader.IsDBNull( 7)) aE.XOwner = myReader.GetString(7);
        if(!myReader.IsDBNull( 8)) aE.XReadPrvg = myReader.GetInt32(8);
        if(!myReader.IsDBNull( 9)) aE.XWritePrvg = myReader.GetInt32(9);
        if(!myReader.IsDBNull( 10)) aE.XCurrent = myReader.GetInt32(10);
        if(!myReader.IsDBNull( 11)) aE.XStatus = myReader.GetInt32(11);
        if(!myReader.IsDBNull( 12)) aE.DaAlias_From = myReader.GetString(12);
        if(!myReader.IsDBNull( 13)) aE.DaAlias_Value = myReader.GetString(13);
              aPE = aE;
        }
        myReader.Close();
        Conn.Close();
        return 1;
    }
   /// <summary>
   /// Returns the twelve header column names, the same list the header queries below embed and that
   /// GetDBHeadbySqlX substitutes for $HEADFIELDS.
   /// </summary>
   public string GetDBHeadFields( )
   {
   return "DaAlias.IDX,DaAlias.XSource_IDX,DaAlias.XParent_IDX,DaAlias.XParent_TBL,DaAlias.XParent_OBJ,DaAlias.XCreateTime,DaAlias.XTime,DaAlias.XOwner,DaAlias.XReadPrvg,DaAlias.XWritePrvg,DaAlias.XCurrent,DaAlias.XStatus";
   }
	/// <summary>
	/// Loads only the header columns of row iID, without the alias text, via GetDBHeadbySql.
	/// </summary>
	public int GetDBHead(string connStr, int  iID, int cLevel, int maxLevel)
    {
        string strSql;
        strSql = "SELECT DaAlias.IDX,DaAlias.XSource_IDX,DaAlias.XParent_IDX,DaAlias.XParent_TBL,DaAlias.XParent_OBJ,DaAlias.XCreateTime,DaAlias.XTime,DaAlias.XOwner,DaAlias.XReadPrvg,DaAlias.XWritePrvg,DaAlias.XCurrent,DaAlias.XStatus FROM DaAlias" +
                   " WHERE IDX=" + iID.ToString();
      GetDBHeadbySql(connStr,strSql,cLevel,maxLevel);
      return 1;
	}
    public int GetDBHeadbyPar(string connStr, int  iPar, int cLevel, int maxLevel)
    {
        string strSql;
        strSql = "SELECT DaAlias.IDX,DaAlias.XSource_IDX,DaAlias.XParent_IDX,DaAlias.XParent_TBL,DaAlias.XParent_OBJ,DaAlias.XCreateTime,DaAlias.XTime,DaAlias.XOwner,DaAlias.XReadPrvg,DaAlias.XWritePrvg,DaAlias.XCurrent,DaAlias.XStatus from DaAlias where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
      GetDBHeadbySql(connStr,strSql,  cLevel,maxLevel);
      return 1;
	}
    /// <summary>
    /// sFilter is appended directly after the FROM clause, so it must itself start with WHERE. When
    /// it is empty, only current rows are selected.
    /// </summary>
    public int GetDBHeadbyFilter(string connStr, string  sFilter, int cLevel, int maxLevel)
    {
        string strSql;
        strSql = "SELECT DaAlias.IDX,DaAlias.XSource_IDX,DaAlias.XParent_IDX,DaAlias.XParent_TBL,DaAlias.XParent_OBJ,DaAlias.XCreateTime,DaAlias.XTime,DaAlias.XOwner,DaAlias.XReadPrvg,DaAlias.XWritePrvg,DaAlias.XCurrent,DaAlias.XStatus from DaAlias ";
	  if(sFilter != null && sFilter !="")
          strSql = strSql + sFilter + " AND DaAlias.XCurrent = 1";
	  else
          strSql = strSql + " WHERE DaAlias.XCurrent = 1";
      GetDBHeadbySql(connStr,strSql, cLevel,maxLevel);
      return 1;
    }
    /// <summary>
    /// Adds DISTINCT and TOP n when asked; nMax of zero or less means no limit. The query already
    /// ends with WHERE XCurrent = 1, so a non-empty sFilter is appended right after it and has to
    /// begin with a connective such as AND.
    /// </summary>
    public int GetDBHeadbyFilterX(string connStr, string  sFilter,bool IsDistinct , int  nMax, int cLevel, int maxLevel)
    {
        string strSql;
        strSql = "SELECT ";
        if(IsDistinct)
           strSql = strSql + " DISTINCT";
        if(nMax > 0 )
           strSql =strSql + " TOP " + nMax.ToString() ;
         strSql = strSql + " DaAlias.IDX,DaAlias.XSource_IDX,DaAlias.XParent_IDX,DaAlias.XParent_TBL,DaAlias.XParent_OBJ,DaAlias.XCreateTime,DaAlias.XTime,DaAlias.XOwner,DaAlias.XReadPrvg,DaAlias.XWritePrvg,DaAlias.XCurrent,DaAlias.XStatus from DaAlias WHERE XCurrent = 1 ";
	  if(sFilter != null && sFilter !="")
          strSql = strSql + sFilter + " AND DaAlias.XCurrent = 1";
      GetDBHeadbySql(connStr,strSql, cLevel,maxLevel);
      return 1;
    }
    /// <summary>
    /// Replaces every $HEADFIELDS placeholder in sQuery with the header column list and loads the
    /// result. sQuery must not be null, because Replace is called on it.
    /// </summary>
    public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
    {
        string strSql;
        strSql = sQuery;
         strSql = sQuery.Replace("$HEADFIELDS", "DaAlias.IDX,DaAlias.XSource_IDX,DaAlias.XParent_IDX,DaAlias.XParent_TBL,DaAlias.XParent_OBJ,DaAlias.XCreateTime,DaAlias.XTime,DaAlias.XOwner,DaAlias.XReadPrvg,DaAlias.XWritePrvg,DaAlias.XCurrent,DaAlias.XStatus");
     GetDBHeadbySql(connStr,strSql,cLevel,maxLevel);
      return 1;
    }
    /// <summary>
    /// Same chain-building as GetDBbySql, but reads only the twelve header columns. DaAlias_From
    /// and DaAlias_Value are not read.
    /// </summary>
    public int GetDBHeadbySql(string connStr, string myQuery, int  cLevel, int maxLevel)
    {
DGDaAlias aE;
DGDaAlias aPE = null;
        SqlConnection Conn = new SqlConnection(connStr);
        SqlCommand myCmd = new SqlCommand(myQuery, Conn);
        Conn.Open();
        SqlDataReader myReader = myCmd.ExecuteReader();
        int i = 0;
        while (myReader.Read())
        {
        if(i == 0)
            aE =  this;
        else
            aE = new DGDaAlias();
        i ++;
            if (aPE != null) aPE.next = aE;
        if(!myReader.IsDBNull(0)) aE.IDX = myReader.GetInt32(0);
        if(!myReader.IsDBNull(1)) aE.XSource_IDX = myReader.GetInt32(1);
        if(!myReader.IsDBNull(2)) aE.XParent_IDX = myReader.GetInt32(2);
        if(!myReader.IsDBNull(3)) aE.XParent_TBL = myReader.GetString(3);
        if(!myReader.IsDBNull(4)) aE.XParent_OBJ = myReader.GetString(4);
        if(!myReader.IsDBNull(5)) aE.XCreateTime = myReader.GetDateTime(5);
        if(!myReader.IsDBNull(6)) aE.XTime = myReader.GetDateTime(6);
        if(!myReader.IsDBNull(7)) aE.XOwner = myReader.GetString(7);
        if(!myReader.IsDBNull(8)) aE.XReadPrvg = myReader.GetInt32(8);
        if(!myReader.IsDBNull(9)) aE.XWritePrvg = myReader.GetInt32(9);
        if(!myReader.IsDBNull(10)) aE.XCurrent = myReader.GetInt32(10);
        // Adds RecordStatusEnum.HeaderOnly to the stored status, so an element loaded this way
        // carries a status distinct from a fully loaded one.
        if(!myReader.IsDBNull(11)) aE.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
              aPE = aE;
        }
        myReader.Close();
        Conn.Close();
        return 1;
    }
    /// <summary>
    /// Header-only load like the overload above, and also adds every element, including this
    /// instance as the first, to aList in row order.
    /// </summary>
    public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
    {
DGDaAlias aE;
DGDaAlias aPE = null;
        SqlConnection Conn = new SqlConnection(connStr);
        SqlCommand myCmd = new SqlCommand(myQuery, Conn);
        Conn.Open();
        SqlDataReader myReader = myCmd.ExecuteReader();
        int i = 0;
        while (myReader.Read())
        {
        if(i == 0)
            aE =  this;
        else
            aE = new DGDaAlias();
        i ++;
            if (aPE != null) aPE.next = aE;
        if(!myReader.IsDBNull(0)) aE.IDX = myReader.GetInt32(0);
        if(!myReader.IsDBNull(1)) aE.XSource_IDX = myReader.GetInt32(1);
        if(!myReader.IsDBNull(2)) aE.XParent_IDX = myReader.GetInt32(2);
        if(!myReader.IsDBNull(3)) aE.XParent_TBL = myReader.GetString(3);
        if(!myReader.IsDBNull(4)) aE.XParent_OBJ = myReader.GetString(4);
        if(!myReader.IsDBNull(5)) aE.XCreateTime = myReader.GetDateTime(5);
        if(!myReader.IsDBNull(6)) aE.XTime = myReader.GetDateTime(6);
        if(!myReader.IsDBNull(7)) aE.XOwner = myReader.GetString(7);
        if(!myReader.IsDBNull(8)) aE.XReadPrvg = myReader.GetInt32(8);
        if(!myReader.IsDBNull(9)) aE.XWritePrvg = myReader.GetInt32(9);
        if(!myReader.IsDBNull(10)) aE.XCurrent = myReader.GetInt32(10);
        if(!myReader.IsDBNull(11)) aE.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
        aList.Add(aE);
              aPE = aE;
        }
        myReader.Close();
        Conn.Close();
        return 1;
    }
/// <summary>
/// Full-row load like GetDBbySql, and also adds each element, starting with this instance, to
/// aList, so callers get both the chain and a flat list.
/// </summary>
public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int  cLevel, int maxLevel)
    {
      DGDaAlias  aE;
      DGDaAlias aPE = null;
        SqlConnection Conn = new SqlConnection(connStr);
        SqlCommand myCmd = new SqlCommand(myQuery, Conn);
        Conn.Open();
        SqlDataReader myReader = myCmd.ExecuteReader();
        int i = 0;
        while (myReader.Read())
        {
            if(i ==  0)
                aE =   this;
            else
                aE = new DGDaAlias();
           i ++;
            if (aPE != null) aPE.next = aE;
            if(!myReader.IsDBNull(0)) aE.IDX = myReader.GetInt32(0);
            if(!myReader.IsDBNull(1)) aE.XSource_IDX = myReader.GetInt32(1);
            if(!myReader.IsDBNull(2)) aE.XParent_IDX = myReader.GetInt32(2);
            if(!myReader.IsDBNull(3)) aE.XParent_TBL = myReader.GetString(3);
            if(!myReader.IsDBNull(4)) aE.XParent_OBJ = myReader.GetString(4);
            if(!myReader.IsDBNull(5)) aE.XCreateTime = myReader.GetDateTime(5);
            if(!myReader.IsDBNull(6)) aE.XTime = myReader.GetDateTime(6);
            if(!myReader.IsDBNull(7)) aE.XOwner = myReader.GetString(7);
            if(!myReader.IsDBNull(8)) aE.XReadPrvg = myReader.GetInt32(8);
            if(!myReader.IsDBNull(9)) aE.XWritePrvg = myReader.GetInt32(9);
            if(!myReader.IsDBNull(10)) aE.XCurrent = myReader.GetInt32(10);
            if(!myReader.IsDBNull(11)) aE.XStatus = myReader.GetInt32(11);
            if(!myReader.IsDBNull(12)) aE.DaAlias_From = myReader.GetString(12);
            if(!myReader.IsDBNull(13)) aE.DaAlias_Value = myReader.GetString(13);
            aList.Add(aE);
              aPE = aE;
        }
        myReader.Close();
        Conn.Close();

        return 1;
    }
     /// <summary>
     /// Follows next from this instance and returns the first element with no successor, which is
     /// the tail of the chain.
     /// </summary>
     public DGDaAlias GetLast()
      {
      for(DGDaAlias aE = this; aE != null; aE = aE.next)
      {
         if(aE.next == null) return aE;
      }
      return null;
      }
     /// <summary>
     /// Copies every field except IDX from the chain bp into this chain. The first source element
     /// goes into this instance, and each further one into a newly created element linked behind
     /// the previous one. IDX is not copied, so this instance keeps its key and the new elements
     /// start at 0. If bp holds a single element, this instance's existing next is left as it was.
     /// The method returns 0 for a null bp and 1 otherwise.
     /// </summary>
     public int XCopy(DGDaAlias bp)
      {
        if(bp == null) return 0;
    	int nCount = 0;
    	DGDaAlias aPE = null;
    	DGDaAlias aE = this;
    	DGDaAlias thhd = this;
      for(DGDaAlias aBE = bp; aBE != null; aBE = aBE.next)
      {
         if(nCount != 0)
            {
             aE= new DGDaAlias();
           // Linking here replaces this instance's old next with the fresh copy once a second
           // source element exists.
           if(aPE != null) aPE.next = aE;
 	    }
	   nCount ++; 
            aE.XSource_IDX = aBE.XSource_IDX;
            aE.XParent_IDX = aBE.XParent_IDX;
            aE.XParent_TBL = aBE.XParent_TBL;
            aE.XParent_OBJ = aBE.XParent_OBJ;
            aE.XCreateTime = aBE.XCreateTime;
            aE.XTime = aBE.XTime;
            aE.XOwner = aBE.XOwner;
            aE.XReadPrvg = aBE.XReadPrvg;
            aE.XWritePrvg = aBE.XWritePrvg;
            aE.XCurrent = aBE.XCurrent;
            aE.XStatus = aBE.XStatus;
            aE.DaAlias_From = aBE.DaAlias_From;
            aE.DaAlias_Value = aBE.DaAlias_Value;
              aPE = aE;
      }
            	return 1;
      }
      /// <summary>
      /// Plain-text dump indented by nind spaces; iopt above zero adds the header fields. An
      /// element with IDX zero or less returns an empty string and also cuts off the rest of the
      /// chain, since recursion happens only past that check. Elements are separated by a blank
      /// line.
      /// </summary>
      public string ToString(int nind, int iopt)
           {
           string sReturn = "";
           if(IDX <= 0 )  return sReturn ;
	      string pad = "";
           for(int i = 0; i < nind; i++)
                pad = pad + " ";
           sReturn = sReturn + pad + "*IDX: " + IDX.ToString() + "\r\n";
           if(iopt > 0)
		 {
              sReturn = sReturn + pad + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
              sReturn = sReturn + pad + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
              sReturn = sReturn + pad + "XParent_TBL: " + XParent_TBL + "\r\n";
              sReturn = sReturn + pad + "XParent_OBJ: " + XParent_OBJ + "\r\n";
           if(XCreateTime != null)
              sReturn = sReturn + pad + "XCreateTime: " + XCreateTime + "\r\n";
           if(XTime != null)
              sReturn = sReturn + pad + "XTime: " + XTime + "\r\n";
           if(XOwner != null)
              sReturn = sReturn + pad + "XOwner: " + XOwner + "\r\n";
              sReturn = sReturn + pad + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
              sReturn = sReturn + pad + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
              sReturn = sReturn + pad + "XCurrent: " + XCurrent.ToString() + "\r\n";
              sReturn = sReturn + pad + "XStatus: " + XStatus.ToString() + "\r\n";
		 }
            sReturn = sReturn + pad + "DaAlias_From: " + DaAlias_From + "\r\n";
            sReturn = sReturn + pad + "DaAlias_Value: " + DaAlias_Value + "\r\n";
           if(next != null)
           sReturn = sReturn + "\r\n" + next.ToString(nind,iopt);

           return  sReturn ;
           }
         /// <summary>
         /// HTML dump in which each element becomes MsoNormal paragraphs, indented with nind
         /// non-breaking spaces. The key is shown as a link whose href is "DGDaAlias:" plus IDX.
         /// The alias values are HTML-encoded. An element with IDX zero or less ends the output
         /// there, as in ToString.
         /// </summary>
         public  string  ToHTML(int nind)
          {
           string  sReturn = "";
           if(IDX <= 0 )  return sReturn ;
         string pad = "";
           for(int i = 0; i < nind; i++)
                pad = pad + "&nbsp;";
          sReturn = sReturn + "<P class=\"MsoNormal\"><span>"+pad+"<b>*DaAlias: </b></span><a href=\"DGDaAlias:" + IDX.ToString() +"\">"  +  IDX.ToString() + "</a></P>";
              sReturn = sReturn + "<P class=\"MsoNormal\"><span>" +pad+"&nbsp;&nbsp;<b>DaAlias_From: </b>" + System.Net.WebUtility.HtmlEncode(DaAlias_From) + "</span></P>";
              sReturn = sReturn + "<P class=\"MsoNormal\"><span>" +pad+"&nbsp;&nbsp;<b>DaAlias_Value: </b>" + System.Net.WebUtility.HtmlEncode(DaAlias_Value) + "</span></P>";
           if(next != null)
               sReturn += next.ToHTML(nind);

           return  sReturn ;
           }
         /// <summary>
         /// Tagged-text dump in which each element's header reads
         /// "*DaAlias:&lt;&lt;5@DGDaAlias:5&gt;&gt;" for IDX 5, followed by the two alias fields
         /// indented two spaces past nind. It recurses through next and stops at an element whose
         /// IDX is zero or less.
         /// </summary>
         public  string  ToTagString(int nind)
          {
           string  sReturn = "";
           if(IDX <= 0 )  return sReturn ;
         string pad = "";
           for(int i = 0; i < nind; i++)
                pad = pad + " ";
          sReturn = sReturn + pad + "*DaAlias:<<" + IDX.ToString() +"@DGDaAlias:" + IDX.ToString() +">>\r\n";
              sReturn = sReturn + pad + "  DaAlias_From: " + DaAlias_From + "\r\n";
              sReturn = sReturn + pad + "  DaAlias_Value: " + DaAlias_Value + "\r\n";
           if(next != null)
               sReturn += next.ToTagString(nind);

           return  sReturn ;
           }
}
#endregion
}
