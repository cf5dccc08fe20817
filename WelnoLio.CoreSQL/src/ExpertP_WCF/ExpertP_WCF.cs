/*
 * Bridges two object families for four kinds of record that nest chapter over section over
 * subsection over author: the X-prefixed objects that callers pass in and get back, and the
 * DG-prefixed models that carry AddDB, EditDB, DeleteDB and the Get/Find methods. Each wrapper
 * converts its input with a VM2M method, calls one model method, and converts the model back with
 * M2VM or M2VMList. Exceptions are caught into the ServiceError out string, printed to the
 * console, and turned into a null or 0 result. On the model side, several records form a singly
 * linked chain through next; on the caller side they form an ObservableCollection, and the
 * converters recurse through the nested children in both directions. The clear methods are the one
 * exception to this pattern: they issue their own count, truncate and reseed SQL on a connection
 * they open themselves.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Com.Torvilio.XHelper;
using Com.Torvilio.ExpertP;

namespace Com.Torvilio.ExpertP_WCF
{
  /// <summary>
  /// Only the four clear methods, ClearAllDB and the sRN field need an instance. Every other member
  /// is static and reads no field, so the static wrappers keep no state between calls and can be
  /// called in any order.
  /// </summary>
  [Serializable]

  public class ExpertP_WCF
  {
    /// <summary>
    /// Carriage return plus line feed. It ends each line of the ClearAllDB report and each
    /// statement of the clear SQL, where SQL Server treats it as plain whitespace between the
    /// statements of one batch.
    /// </summary>
    private String sRN = "\r\n";

    // ========= Clear data
    public String ClearAllDB(String connStr)
    {
      // Collects one report line per table and returns the joined text. Example: tables holding 3,
      // 10, 0 and 42 rows give "Clear DGExpertPChapter: 3", then the section, subsection and
      // author lines with 10, 0 and 42, each ending in CR LF.
      String aRetCode = "";

      // The tables are cleared in the order chapter, section, subsection, author, each on its own
      // connection, so the four clears are separate operations rather than one transaction.
      // Nothing here catches exceptions: if one clear throws, the later tables keep their rows and
      // the caller gets the exception instead of a report.
      int retCode = XDGExpertPChapter_ClearDB(connStr);
      aRetCode = aRetCode + "Clear DGExpertPChapter: " + retCode + sRN;

      retCode = XDGExpertPSection_ClearDB(connStr);
      aRetCode = aRetCode + "Clear DGExpertPSection: " + retCode + sRN;

      retCode = XDGExpertPSubSection_ClearDB(connStr);
      aRetCode = aRetCode + "Clear DGExpertPSubSection: " + retCode + sRN;

      retCode = XDGExpertPAuthor_ClearDB(connStr);
      aRetCode = aRetCode + "Clear DGExpertPAuthor: " + retCode + sRN;

      return aRetCode;
    }

    /// <summary>
    /// Returns the row count ExpertPChapter had just before it was emptied, not the number of rows
    /// removed by the batch.
    /// </summary>
    public int XDGExpertPChapter_ClearDB(String connStr)
    {
      // The count query runs first. Run after the truncate, it would read 0 every time and the
      // report would lose its meaning.
      String mySql = "Select Count(*) from ExpertPChapter " + sRN;
      String mySql2 = "Truncate Table ExpertPChapter " + sRN;
      // After the truncate, RESEED to 1 makes the next inserted row take identity 1. Truncate and
      // reseed go to the server as one two-statement batch.
      mySql2 = mySql2 + "DBCC CHECKIDENT ('ExpertPChapter', RESEED, 1) " + sRN;
      SqlConnection myConnection = new SqlConnection(connStr);
      // Both commands are bound to the same connection object, which is opened once and serves the
      // count and then the batch.
      SqlCommand myCommand = new SqlCommand(mySql, myConnection);
      SqlCommand myCommand2 = new SqlCommand(mySql2, myConnection);
      myConnection.Open();
      // COUNT(*) comes back from SQL Server as an int, which is why the boxed scalar unboxes
      // directly to int here.
      int retCode = (int)myCommand.ExecuteScalar();
      int retCode2 = myCommand2.ExecuteNonQuery();
      // Close is reached only after both commands have returned.
      myConnection.Close();

      return retCode;
    }

    /// <summary>
    /// Runs the same count-then-truncate-and-reseed sequence as the chapter clear, against
    /// ExpertPSection. The four clear methods differ only in the table name, so a change to one
    /// should be made to all four.
    /// </summary>
    public int XDGExpertPSection_ClearDB(String connStr)
    {
      String mySql = "Select Count(*) from ExpertPSection " + sRN;
      String mySql2 = "Truncate Table ExpertPSection " + sRN;
      mySql2 = mySql2 + "DBCC CHECKIDENT ('ExpertPSection', RESEED, 1) " + sRN;
      SqlConnection myConnection = new SqlConnection(connStr);
      SqlCommand myCommand = new SqlCommand(mySql, myConnection);
      SqlCommand myCommand2 = new SqlCommand(mySql2, myConnection);
      myConnection.Open();
      // This pre-truncate count becomes the number ClearAllDB prints on its section line.
      int retCode = (int)myCommand.ExecuteScalar();
      int retCode2 = myCommand2.ExecuteNonQuery();
      myConnection.Close();

      return retCode;
    }

    /// <summary>
    /// Runs the same sequence for ExpertPSubSection. The result is the row count before the
    /// truncate, which is 0 for a table that was already empty.
    /// </summary>
    public int XDGExpertPSubSection_ClearDB(String connStr)
    {
      String mySql = "Select Count(*) from ExpertPSubSection " + sRN;
      String mySql2 = "Truncate Table ExpertPSubSection " + sRN;
      mySql2 = mySql2 + "DBCC CHECKIDENT ('ExpertPSubSection', RESEED, 1) " + sRN;
      SqlConnection myConnection = new SqlConnection(connStr);
      SqlCommand myCommand = new SqlCommand(mySql, myConnection);
      SqlCommand myCommand2 = new SqlCommand(mySql2, myConnection);
      myConnection.Open();
      int retCode = (int)myCommand.ExecuteScalar();
      int retCode2 = myCommand2.ExecuteNonQuery();
      myConnection.Close();

      return retCode;
    }

    /// <summary>
    /// Runs the same sequence for ExpertPAuthor, the last table ClearAllDB empties. Its count fills
    /// the final report line.
    /// </summary>
    public int XDGExpertPAuthor_ClearDB(String connStr)
    {
      String mySql = "Select Count(*) from ExpertPAuthor " + sRN;
      String mySql2 = "Truncate Table ExpertPAuthor " + sRN;
      mySql2 = mySql2 + "DBCC CHECKIDENT ('ExpertPAuthor', RESEED, 1) " + sRN;
      SqlConnection myConnection = new SqlConnection(connStr);
      SqlCommand myCommand = new SqlCommand(mySql, myConnection);
      SqlCommand myCommand2 = new SqlCommand(mySql2, myConnection);
      myConnection.Open();
      int retCode = (int)myCommand.ExecuteScalar();
      int retCode2 = myCommand2.ExecuteNonQuery();
      myConnection.Close();

      return retCode;
    }

    // ========= DGExpertPChapter
    public static XDGExpertPChapter XDGExpertPChapter_AddDB(String connectStr, XDGExpertPChapter s, bool fChild, bool fCheckName, out String ServiceError)
    {
      // Converts the incoming chapter, together with its nested sections, subsections and authors,
      // into a linked model tree. The model inserts it, with fChild and fCheckName passed through
      // unchanged, and a new view object is built from the model after the insert. On success
      // ServiceError is null; on any exception it holds the message, the console gets "ERROR: "
      // plus the message, and the result is null.
      try
      {
        // An out parameter must be assigned on every path. Setting it first makes it read null
        // whenever the call succeeds.
        ServiceError = null;
        // When s.XCreateTime is null, VM2M writes default header values into s itself. The
        // caller's object therefore changes even if AddDB then fails.
        DGExpertPChapter p = DGExpertPChapter_VM2M(s);
        p.AddDB(connectStr, fChild, fCheckName);
        // A fresh object is returned. Anything AddDB sets on the model shows up only in this
        // return value, never in s.
        return DGExpertPChapter_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Follows the add path (convert, call the model, convert back) but calls EditDB. A failed edit
    /// yields null with the reason in ServiceError.
    /// </summary>
    public static XDGExpertPChapter XDGExpertPChapter_EditDB(String connectStr, XDGExpertPChapter s, bool fChild, bool fCheckName, out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPChapter p = DGExpertPChapter_VM2M(s);
        p.EditDB(connectStr, fChild, fCheckName);
        return DGExpertPChapter_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Saves a whole list of chapters through the model's EditDB, one item after another, and
    /// reports only the first failure.
    /// </summary>
    public static void XDGExpertPChapter_EditListDB(String connectStr, ObservableCollection<XDGExpertPChapter> aList, bool fChild, bool fCheckName, out String ServiceError)
    {
      try
      {
        // Items are edited in list order, and each round-tripped object is written back into its
        // own slot. If item 3 of 5 throws, items 1 and 2 are already saved and replaced, items 3
        // to 5 stay as passed in, and the loop ends with the message in ServiceError.
        ServiceError = null;
        for (int i = 0; i < aList.Count; i++)
        {
          DGExpertPChapter p = DGExpertPChapter_VM2M(aList[i]);
          p.EditDB(connectStr, fChild, fCheckName);
          // Assigning by index replaces the element without changing Count, so the index loop
          // stays aligned. A bound ObservableCollection raises a replace notification for each
          // item.
          aList[i] = DGExpertPChapter_M2VM(p);
        }
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
      }
    }
    /// <summary>
    /// Passes each chapter's model copy to ResetLink together with aSubList and puts the converted
    /// result back into the same slot. There is no try/catch here, so an exception reaches the
    /// caller and leaves the earlier slots already replaced.
    /// </summary>
    public static void XDGExpertPChapter_ResetLink(ObservableCollection<XDGExpertPChapter> aList, List<SubjectXX> aSubList)
    {
      for (int i = 0; i < aList.Count; i++)
      {
        DGExpertPChapter p = DGExpertPChapter_VM2M(aList[i]);
        p.ResetLink(aSubList);
        aList[i] = DGExpertPChapter_M2VM(p);
      }
    }
    public static int XDGExpertPChapter_DeleteDB(String connectStr, XDGExpertPChapter s, bool fChild, out String ServiceError)
    {
      // Returns whatever the model's DeleteDB returns, or 0 when an exception is caught. A 0 with
      // a null ServiceError therefore came from DeleteDB itself, while a 0 with a message means
      // the call failed.
      try
      {
        ServiceError = null;
        DGExpertPChapter p = DGExpertPChapter_VM2M(s);
        return p.DeleteDB(connectStr, fChild);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return 0;
      }
    }
    /// <summary>
    /// Loads one chapter by iID into a new model and converts it with the single-item M2VM. M2VM
    /// copies the model whatever its IDX, unlike M2VMList, which drops a head with IDX of 0 or
    /// less. cLevel and maxLevel are handed to the model unchanged.
    /// </summary>
    public static XDGExpertPChapter XDGExpertPChapter_GetDB(String connectStr, int iID, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPChapter p = new DGExpertPChapter();
        p.GetDB(connectStr, iID, cLevel, maxLevel);
        return DGExpertPChapter_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Reads through GetDBx and converts the result as a chain through next, so the result is a
    /// collection. It is empty, not null, when the first node's IDX is 0 or less.
    /// </summary>
    public static ObservableCollection<XDGExpertPChapter> XDGExpertPChapter_GetDBx(String connectStr, int IDX, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPChapter p = new DGExpertPChapter();
        p.GetDBx(connectStr, IDX, cLevel, maxLevel);
        return DGExpertPChapter_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// The collection form keyed by iPar, which goes straight to the model's GetDBbyPar. Errors
    /// give null rather than an empty collection.
    /// </summary>
    public static ObservableCollection<XDGExpertPChapter> XDGExpertPChapter_GetDBbyPar(String connectStr, int iPar, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPChapter p = new DGExpertPChapter();
        p.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
        return DGExpertPChapter_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Builds a SELECT * over ExpertPChapter from optional filters, runs it through the model's
    /// GetDBbySql, and returns the rows through the list converter.
    /// </summary>
    public static ObservableCollection<XDGExpertPChapter> XDGExpertPChapter_ListDB(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPChapter p = new DGExpertPChapter();
        // Every optional filter ends in AND, and the XCurrent test is always appended last. The
        // WHERE clause is therefore never empty and never ends in a dangling AND.
        String sql = "SELECT * from ExpertPChapter WHERE ";
        // A null or empty XOwner skips the owner filter. Otherwise single quotes are doubled
        // (O'Neil becomes O''Neil) and the value is compared with LIKE, so % and _ in it act as
        // wildcards.
        if ((XOwner != null) && (XOwner != ""))
          sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
        // A negative iSource, iParent or iStatus switches that filter off. 0 and above are
        // compared for equality, so 0 is a real filter value.
        if (iSource >= 0)
          sql = sql + " XSource_IDX = " + iSource + " AND ";
        if (iParent >= 0)
          sql = sql + " XParent_IDX = " + iParent + " AND ";
        if (iStatus >= 0)
          sql = sql + " XStatus = " + iStatus + " AND ";
        // Worked example: XOwner "", iSource -1, iParent 5, iStatus -1 and iCurrent 1 give "SELECT
        // * from ExpertPChapter WHERE  XParent_IDX = 5 AND  XCurrent = 1". XCurrent has no skip
        // value, so it always narrows the result.
        sql = sql + " XCurrent = " + iCurrent;
        p.GetDBbySql(connectStr, sql, cLevel, maxLevel);
        return DGExpertPChapter_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// myQuery reaches the model's GetDBbySql unchanged, so the caller supplies the complete SQL
    /// text, and the rows come back through the list converter.
    /// </summary>
    public static ObservableCollection<XDGExpertPChapter> XDGExpertPChapter_GetDBbySql(String connectStr, String myQuery, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPChapter p = new DGExpertPChapter();
        p.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
        return DGExpertPChapter_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Passes sValue, iSource and iParent to the model's FindByChName. The matches come back
    /// through the list converter, which stops at the first node with IDX of 0 or less.
    /// </summary>
    public static ObservableCollection<XDGExpertPChapter> XDGExpertPChapter_FindByChName(String connectStr, String sValue, int iSource, int iParent,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPChapter p = new DGExpertPChapter();
        p.FindByChName(connectStr, sValue, iSource, iParent);
        return DGExpertPChapter_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    // Head
    public static XDGExpertPChapter XDGExpertPChapter_GetDBHead(String connectStr, int iID, int cLevel, int maxLevel,
      out String ServiceError)
    {
      // Loads through the model's GetDBHead instead of GetDB and converts with the single-item
      // M2VM. Apart from that it matches GetDB, including the null result on error.
      try
      {
        ServiceError = null;
        DGExpertPChapter p = new DGExpertPChapter();
        p.GetDBHead(connectStr, iID, cLevel, maxLevel);
        return DGExpertPChapter_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// The collection form of the head load, keyed by the parent value iPar and passed to
    /// GetDBHeadbyPar.
    /// </summary>
    public static ObservableCollection<XDGExpertPChapter> XDGExpertPChapter_GetDBHeadbyPar(String connectStr, int iPar, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPChapter p = new DGExpertPChapter();
        p.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
        return DGExpertPChapter_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    /// <summary>
    /// Returns the chapter column list: twelve header columns shared by all four kinds, plus
    /// ChName. It matches the SELECT list in ListDBHead, so the two must be changed together.
    /// </summary>
    public static String XDGExpertPChapter_GetDBHeadFields(out String ServiceError)
    {
      try
      {
        ServiceError = null;
        return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus," +
          "ChName";
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Applies the same filter rules as ListDB but selects only the header columns and ChName, then
    /// loads through GetDBHeadbySql. ChChapter, ChDefinition, ChPictureFile and ChVideoFile are not
    /// selected.
    /// </summary>
    public static ObservableCollection<XDGExpertPChapter> XDGExpertPChapter_ListDBHead(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPChapter p = new DGExpertPChapter();
        String sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,ChName" +
           " from ExpertPChapter WHERE ";
        if ((XOwner != null) && (XOwner != ""))
          sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
        if (iSource >= 0)
          sql = sql + " XSource_IDX = " + iSource + " AND ";
        if (iParent >= 0)
          sql = sql + " XParent_IDX = " + iParent + " AND ";
        if (iStatus >= 0)
          sql = sql + " XStatus = " + iStatus + " AND ";
        // With every optional filter off and iCurrent 0, the statement ends "WHERE  XCurrent = 0".
        sql = sql + " XCurrent = " + iCurrent;
        p.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
        return DGExpertPChapter_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    /// <summary>
    /// Hands sFilter to the model's GetDBHeadbyFilter as given; how it becomes SQL is decided
    /// there.
    /// </summary>
    public static ObservableCollection<XDGExpertPChapter> XDGExpertPChapter_GetDBHeadbyFilter(String connectStr, String sFilter, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPChapter p = new DGExpertPChapter();
        p.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
        return DGExpertPChapter_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Forwards IsDistinct and nMax with sFilter to GetDBHeadbyFilterX. Their effect lies inside
    /// the model; this wrapper only converts the resulting chain.
    /// </summary>
    public static ObservableCollection<XDGExpertPChapter> XDGExpertPChapter_GetDBHeadbyFilterX(String connectStr, String sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPChapter p = new DGExpertPChapter();
        p.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
        return DGExpertPChapter_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Forwards sQuery to the model's GetDBHeadbySqlX, whereas GetDBHeadbySql below calls the
    /// variant without the X.
    /// </summary>
    public static ObservableCollection<XDGExpertPChapter> XDGExpertPChapter_GetDBHeadbySqlX(String connectStr, String sQuery, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPChapter p = new DGExpertPChapter();
        p.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
        return DGExpertPChapter_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Passes a caller-built query to GetDBHeadbySql, the same model call ListDBHead uses after
    /// assembling its own SQL.
    /// </summary>
    public static ObservableCollection<XDGExpertPChapter> XDGExpertPChapter_GetDBHeadbySql(String connectStr, String myQuery, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPChapter p = new DGExpertPChapter();
        p.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
        return DGExpertPChapter_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    // M2VM
    public static XDGExpertPChapter DGExpertPChapter_M2VM(DGExpertPChapter s)
    {
      // Copies one model chapter into a new view object without following next, so only this node
      // is converted; s must be non-null. Its section chain becomes a nested collection.
      XDGExpertPChapter d = new XDGExpertPChapter();
      d.IDX = s.IDX;
      d.XSource_IDX = s.XSource_IDX;
      d.XParent_IDX = s.XParent_IDX;
      d.XParent_TBL = s.XParent_TBL;
      d.XParent_OBJ = s.XParent_OBJ;
      d.XCreateTime = s.XCreateTime;
      d.XTime = s.XTime;
      d.XOwner = s.XOwner;
      d.XReadPrvg = s.XReadPrvg;
      d.XWritePrvg = s.XWritePrvg;
      d.XCurrent = s.XCurrent;
      // The twelve header fields are copied as they are. Only the text fields below get null
      // handling.
      d.XStatus = s.XStatus;

      // Null text becomes an empty string, so the view object never carries null in these five
      // chapter fields.
      if (s.ChChapter != null) d.ChChapter = s.ChChapter; else d.ChChapter = "";
      if (s.ChName != null) d.ChName = s.ChName; else d.ChName = "";
      if (s.ChDefinition != null) d.ChDefinition = s.ChDefinition; else d.ChDefinition = "";
      if (s.ChPictureFile != null) d.ChPictureFile = s.ChPictureFile; else d.ChPictureFile = "";
      if (s.ChVideoFile != null) d.ChVideoFile = s.ChVideoFile; else d.ChVideoFile = "";

      // Recurses down the tree: each section converts its subsections, and each subsection its
      // authors. A null section chain gives a null collection, while a chain whose head has IDX 0
      // or less gives an empty one.
      d.aExpertPSection = DGExpertPSection_M2VMList(s.aExpertPSection);
      return d;
    }
    public static ObservableCollection<XDGExpertPChapter> DGExpertPChapter_M2VMList(DGExpertPChapter s)
    {
      // Null input gives null. Any non-null input gives a collection, possibly empty.
      if (s == null)
        return null;
      ObservableCollection<XDGExpertPChapter> d = new ObservableCollection<XDGExpertPChapter>();
      // Walks the chain through next and stops at the end or at the first node with IDX of 0 or
      // less. Example: IDX 4, then 7, then 0, then 9 yields two items, 4 and 7; 9 is never
      // reached.
      while ((s != null) && (s.IDX > 0))
      {
        // Repeats the M2VM copy field by field, so a new chapter field has to be added in both
        // places.
        XDGExpertPChapter d1 = new XDGExpertPChapter();
        d1.IDX = s.IDX;
        d1.XSource_IDX = s.XSource_IDX;
        d1.XParent_IDX = s.XParent_IDX;
        d1.XParent_TBL = s.XParent_TBL;
        d1.XParent_OBJ = s.XParent_OBJ;
        d1.XCreateTime = s.XCreateTime;
        d1.XTime = s.XTime;
        d1.XOwner = s.XOwner;
        d1.XReadPrvg = s.XReadPrvg;
        d1.XWritePrvg = s.XWritePrvg;
        d1.XCurrent = s.XCurrent;
        d1.XStatus = s.XStatus;

        if (s.ChChapter != null) d1.ChChapter = s.ChChapter; else d1.ChChapter = "";
        if (s.ChName != null) d1.ChName = s.ChName; else d1.ChName = "";
        if (s.ChDefinition != null) d1.ChDefinition = s.ChDefinition; else d1.ChDefinition = "";
        if (s.ChPictureFile != null) d1.ChPictureFile = s.ChPictureFile; else d1.ChPictureFile = "";
        if (s.ChVideoFile != null) d1.ChVideoFile = s.ChVideoFile; else d1.ChVideoFile = "";

        d1.aExpertPSection = DGExpertPSection_M2VMList(s.aExpertPSection);
        d.Add(d1);
        // Moving to next is what advances the loop; a cycle in the chain would keep it running.
        s = s.next;
      }
      return d;
    }
    // VM2M
    public static DGExpertPChapter DGExpertPChapter_VM2M(XDGExpertPChapter s)
    {
      // Builds a model chapter from a view object. next is not set here; VM2MList does the
      // linking.
      DGExpertPChapter d = new DGExpertPChapter();
      d.IDX = s.IDX;
      d.XSource_IDX = s.XSource_IDX;
      d.XParent_IDX = s.XParent_IDX;
      d.XParent_TBL = s.XParent_TBL;
      d.XParent_OBJ = s.XParent_OBJ;

      // A null XCreateTime marks a view object without header values. Defaults are written into s
      // itself and then copied like any other value. All four VM2M methods use the same defaults:
      // read 2, write 6, current 1, status 2.
      if (s.XCreateTime == null)
      {
        // DateTime.Now is read twice, so XCreateTime and XTime can differ by a few ticks.
        s.XCreateTime = DateTime.Now;
        s.XTime = DateTime.Now;
        s.XReadPrvg = 2;
        s.XWritePrvg = 6;
        s.XCurrent = 1;
        s.XStatus = 2;
      }
      d.XCreateTime = s.XCreateTime;
      d.XTime = s.XTime;
      // XOwner is copied even when null; no default is supplied for it.
      d.XOwner = s.XOwner;
      d.XReadPrvg = s.XReadPrvg;
      d.XWritePrvg = s.XWritePrvg;
      d.XCurrent = s.XCurrent;
      d.XStatus = s.XStatus;

      // Null text becomes an empty string on the model side too, so both directions hand on empty
      // strings.
      if (s.ChChapter != null) d.ChChapter = s.ChChapter; else d.ChChapter = "";
      if (s.ChName != null) d.ChName = s.ChName; else d.ChName = "";
      if (s.ChDefinition != null) d.ChDefinition = s.ChDefinition; else d.ChDefinition = "";
      if (s.ChPictureFile != null) d.ChPictureFile = s.ChPictureFile; else d.ChPictureFile = "";
      if (s.ChVideoFile != null) d.ChVideoFile = s.ChVideoFile; else d.ChVideoFile = "";

      // Child sections go through VM2MList, which yields a linked chain, or null for a null or
      // empty collection.
      d.aExpertPSection = DGExpertPSection_VM2MList(s.aExpertPSection);
      return d;
    }
    public static DGExpertPChapter DGExpertPChapter_VM2MList(ObservableCollection<XDGExpertPChapter> aList)
    {
      // A null or empty list yields null, so the model receives no chain at all rather than an
      // empty node.
      if ((aList == null) || (aList.Count <= 0))
        return null;

      DGExpertPChapter d = null;
      DGExpertPChapter dx1 = null;
      // Links the nodes in collection order. For [a, b, c] the result is A with A.next = B and
      // B.next = C, and C.next is left as VM2M produced it.
      foreach (XDGExpertPChapter rs1 in aList)
      {
        DGExpertPChapter dx2 = DGExpertPChapter_VM2M(rs1);
        // dx1 tracks the tail. It is null only for the first item, which becomes the head d that
        // is returned.
        if (dx1 == null)
          d = dx2;
        else
          dx1.next = dx2;
        dx1 = dx2;
      }

      return d;

    }
    // ========= ExpertPSection
    public static XDGExpertPSection XDGExpertPSection_AddDB(String connectStr, XDGExpertPSection s, bool fChild, bool fCheckName, out String ServiceError)
    {
      // The section counterpart of the chapter add: the section, with its subsections and their
      // authors, is converted, inserted through the model and returned as a new object. Failures
      // give null and a ServiceError message.
      try
      {
        ServiceError = null;
        // As with chapters, VM2M may fill default header values into the caller's section object
        // before the insert runs.
        DGExpertPSection p = DGExpertPSection_VM2M(s);
        p.AddDB(connectStr, fChild, fCheckName);
        return DGExpertPSection_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Edits one section through the model's EditDB and returns the converted model. The caller's
    /// object is not updated in place.
    /// </summary>
    public static XDGExpertPSection XDGExpertPSection_EditDB(String connectStr, XDGExpertPSection s, bool fChild, bool fCheckName, out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSection p = DGExpertPSection_VM2M(s);
        p.EditDB(connectStr, fChild, fCheckName);
        return DGExpertPSection_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Returns the model's DeleteDB result, or 0 when an exception is caught. A null ServiceError
    /// tells a genuine 0 from a failure.
    /// </summary>
    public static int XDGExpertPSection_DeleteDB(String connectStr, XDGExpertPSection s, bool fChild, out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSection p = DGExpertPSection_VM2M(s);
        return p.DeleteDB(connectStr, fChild);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return 0;
      }
    }
    /// <summary>
    /// Loads a single section by iID with GetDB and converts it with M2VM, whose subsection
    /// collection is built recursively.
    /// </summary>
    public static XDGExpertPSection XDGExpertPSection_GetDB(String connectStr, int iID, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSection p = new DGExpertPSection();
        p.GetDB(connectStr, iID, cLevel, maxLevel);
        return DGExpertPSection_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Runs GetDBx and returns the section chain as a collection, cut at the first node with IDX of
    /// 0 or less.
    /// </summary>
    public static ObservableCollection<XDGExpertPSection> XDGExpertPSection_GetDBx(String connectStr, int IDX, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSection p = new DGExpertPSection();
        p.GetDBx(connectStr, IDX, cLevel, maxLevel);
        return DGExpertPSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Loads sections through GetDBbyPar with iPar and returns them as a collection, or null on
    /// error.
    /// </summary>
    public static ObservableCollection<XDGExpertPSection> XDGExpertPSection_GetDBbyPar(String connectStr, int iPar, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSection p = new DGExpertPSection();
        p.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
        return DGExpertPSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Builds the same filters as the chapter ListDB, against ExpertPSection. Example: XOwner null,
    /// iSource 2, iParent -1, iStatus 0 and iCurrent 1 give "SELECT * from ExpertPSection WHERE
    /// XSource_IDX = 2 AND  XStatus = 0 AND  XCurrent = 1".
    /// </summary>
    public static ObservableCollection<XDGExpertPSection> XDGExpertPSection_ListDB(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSection p = new DGExpertPSection();
        String sql = "SELECT * from ExpertPSection WHERE ";
        if ((XOwner != null) && (XOwner != ""))
          sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
        if (iSource >= 0)
          sql = sql + " XSource_IDX = " + iSource + " AND ";
        if (iParent >= 0)
          sql = sql + " XParent_IDX = " + iParent + " AND ";
        if (iStatus >= 0)
          sql = sql + " XStatus = " + iStatus + " AND ";
        sql = sql + " XCurrent = " + iCurrent;
        p.GetDBbySql(connectStr, sql, cLevel, maxLevel);
        return DGExpertPSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// The caller's full query goes to the model's GetDBbySql as given.
    /// </summary>
    public static ObservableCollection<XDGExpertPSection> XDGExpertPSection_GetDBbySql(String connectStr, String myQuery, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSection p = new DGExpertPSection();
        p.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
        return DGExpertPSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Forwards sValue, iSource and iParent to the model's FindBySeName and converts the resulting
    /// chain.
    /// </summary>
    public static ObservableCollection<XDGExpertPSection> XDGExpertPSection_FindBySeName(String connectStr, String sValue, int iSource, int iParent,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSection p = new DGExpertPSection();
        p.FindBySeName(connectStr, sValue, iSource, iParent);
        return DGExpertPSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    // Head
    public static XDGExpertPSection XDGExpertPSection_GetDBHead(String connectStr, int iID, int cLevel, int maxLevel,
      out String ServiceError)
    {
      // Reads one section through GetDBHead and converts it with the single-item M2VM.
      try
      {
        ServiceError = null;
        DGExpertPSection p = new DGExpertPSection();
        p.GetDBHead(connectStr, iID, cLevel, maxLevel);
        return DGExpertPSection_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// The head read keyed by iPar through GetDBHeadbyPar, returned as a collection.
    /// </summary>
    public static ObservableCollection<XDGExpertPSection> XDGExpertPSection_GetDBHeadbyPar(String connectStr, int iPar, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSection p = new DGExpertPSection();
        p.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
        return DGExpertPSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    /// <summary>
    /// Returns the twelve shared header columns plus SeName, matching the SELECT list in the
    /// section ListDBHead.
    /// </summary>
    public static String XDGExpertPSection_GetDBHeadFields(out String ServiceError)
    {
      try
      {
        ServiceError = null;
        return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus," +
          "SeName";
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Applies ListDB's filter rules but selects only the header columns and SeName. SeSection,
    /// SeDefinition and the file fields are not selected, so after conversion they read as empty
    /// strings if the model leaves them null.
    /// </summary>
    public static ObservableCollection<XDGExpertPSection> XDGExpertPSection_ListDBHead(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSection p = new DGExpertPSection();
        String sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,SeName" +
           " from ExpertPSection WHERE ";
        if ((XOwner != null) && (XOwner != ""))
          sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
        if (iSource >= 0)
          sql = sql + " XSource_IDX = " + iSource + " AND ";
        if (iParent >= 0)
          sql = sql + " XParent_IDX = " + iParent + " AND ";
        if (iStatus >= 0)
          sql = sql + " XStatus = " + iStatus + " AND ";
        sql = sql + " XCurrent = " + iCurrent;
        p.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
        return DGExpertPSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    /// <summary>
    /// Passes sFilter unchanged to the model's GetDBHeadbyFilter.
    /// </summary>
    public static ObservableCollection<XDGExpertPSection> XDGExpertPSection_GetDBHeadbyFilter(String connectStr, String sFilter, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSection p = new DGExpertPSection();
        p.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
        return DGExpertPSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Forwards IsDistinct, nMax and sFilter to GetDBHeadbyFilterX and converts whatever chain it
    /// leaves.
    /// </summary>
    public static ObservableCollection<XDGExpertPSection> XDGExpertPSection_GetDBHeadbyFilterX(String connectStr, String sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSection p = new DGExpertPSection();
        p.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
        return DGExpertPSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Goes through GetDBHeadbySqlX, not the GetDBHeadbySql called just below.
    /// </summary>
    public static ObservableCollection<XDGExpertPSection> XDGExpertPSection_GetDBHeadbySqlX(String connectStr, String sQuery, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSection p = new DGExpertPSection();
        p.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
        return DGExpertPSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Passes a complete query to GetDBHeadbySql, the same call the section ListDBHead makes.
    /// </summary>
    public static ObservableCollection<XDGExpertPSection> XDGExpertPSection_GetDBHeadbySql(String connectStr, String myQuery, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSection p = new DGExpertPSection();
        p.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
        return DGExpertPSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    // M2VM
    public static XDGExpertPSection DGExpertPSection_M2VM(DGExpertPSection s)
    {
      // Copies one section node, and not its next, into a new view object. s must be non-null.
      XDGExpertPSection d = new XDGExpertPSection();
      d.IDX = s.IDX;
      d.XSource_IDX = s.XSource_IDX;
      d.XParent_IDX = s.XParent_IDX;
      d.XParent_TBL = s.XParent_TBL;
      d.XParent_OBJ = s.XParent_OBJ;
      d.XCreateTime = s.XCreateTime;
      d.XTime = s.XTime;
      d.XOwner = s.XOwner;
      d.XReadPrvg = s.XReadPrvg;
      d.XWritePrvg = s.XWritePrvg;
      d.XCurrent = s.XCurrent;
      d.XStatus = s.XStatus;

      // Null section text becomes an empty string for each of these five fields.
      if (s.SeSection != null) d.SeSection = s.SeSection; else d.SeSection = "";
      if (s.SeName != null) d.SeName = s.SeName; else d.SeName = "";
      if (s.SeDefinition != null) d.SeDefinition = s.SeDefinition; else d.SeDefinition = "";
      if (s.SePictureFile != null) d.SePictureFile = s.SePictureFile; else d.SePictureFile = "";
      if (s.SeVideoFile != null) d.SeVideoFile = s.SeVideoFile; else d.SeVideoFile = "";

      // Converts the subsection chain, and through it each subsection's authors.
      d.aExpertPSubSection = DGExpertPSubSection_M2VMList(s.aExpertPSubSection);
      return d;
    }
    public static ObservableCollection<XDGExpertPSection> DGExpertPSection_M2VMList(DGExpertPSection s)
    {
      // Null gives null here, while a head with IDX of 0 or less gives an empty collection.
      if (s == null)
        return null;
      ObservableCollection<XDGExpertPSection> d = new ObservableCollection<XDGExpertPSection>();
      // Stops at the end of the chain or at the first node with IDX of 0 or less; nodes after that
      // are not copied.
      while ((s != null) && (s.IDX > 0))
      {
        XDGExpertPSection d1 = new XDGExpertPSection();
        d1.IDX = s.IDX;
        d1.XSource_IDX = s.XSource_IDX;
        d1.XParent_IDX = s.XParent_IDX;
        d1.XParent_TBL = s.XParent_TBL;
        d1.XParent_OBJ = s.XParent_OBJ;
        d1.XCreateTime = s.XCreateTime;
        d1.XTime = s.XTime;
        d1.XOwner = s.XOwner;
        d1.XReadPrvg = s.XReadPrvg;
        d1.XWritePrvg = s.XWritePrvg;
        d1.XCurrent = s.XCurrent;
        d1.XStatus = s.XStatus;

        if (s.SeSection != null) d1.SeSection = s.SeSection; else d1.SeSection = "";
        if (s.SeName != null) d1.SeName = s.SeName; else d1.SeName = "";
        if (s.SeDefinition != null) d1.SeDefinition = s.SeDefinition; else d1.SeDefinition = "";
        if (s.SePictureFile != null) d1.SePictureFile = s.SePictureFile; else d1.SePictureFile = "";
        if (s.SeVideoFile != null) d1.SeVideoFile = s.SeVideoFile; else d1.SeVideoFile = "";

        d1.aExpertPSubSection = DGExpertPSubSection_M2VMList(s.aExpertPSubSection);
        d.Add(d1);
        s = s.next;
      }
      return d;
    }
    // VM2M
    public static DGExpertPSection DGExpertPSection_VM2M(XDGExpertPSection s)
    {
      // Creates a model section, leaving next for VM2MList to set.
      DGExpertPSection d = new DGExpertPSection();
      d.IDX = s.IDX;
      d.XSource_IDX = s.XSource_IDX;
      d.XParent_IDX = s.XParent_IDX;
      d.XParent_TBL = s.XParent_TBL;
      d.XParent_OBJ = s.XParent_OBJ;

      // The same null-XCreateTime rule as for chapters: the defaults are written into the caller's
      // section object, then copied.
      if (s.XCreateTime == null)
      {
        s.XCreateTime = DateTime.Now;
        s.XTime = DateTime.Now;
        s.XReadPrvg = 2;
        s.XWritePrvg = 6;
        s.XCurrent = 1;
        s.XStatus = 2;
      }
      d.XCreateTime = s.XCreateTime;
      d.XTime = s.XTime;
      d.XOwner = s.XOwner;
      d.XReadPrvg = s.XReadPrvg;
      d.XWritePrvg = s.XWritePrvg;
      d.XCurrent = s.XCurrent;
      d.XStatus = s.XStatus;

      if (s.SeSection != null) d.SeSection = s.SeSection; else d.SeSection = "";
      if (s.SeName != null) d.SeName = s.SeName; else d.SeName = "";
      if (s.SeDefinition != null) d.SeDefinition = s.SeDefinition; else d.SeDefinition = "";
      if (s.SePictureFile != null) d.SePictureFile = s.SePictureFile; else d.SePictureFile = "";
      if (s.SeVideoFile != null) d.SeVideoFile = s.SeVideoFile; else d.SeVideoFile = "";

      // Turns the subsection collection into a linked chain, or null when it is null or empty.
      d.aExpertPSubSection = DGExpertPSubSection_VM2MList(s.aExpertPSubSection);
      return d;
    }
    public static DGExpertPSection DGExpertPSection_VM2MList(ObservableCollection<XDGExpertPSection> aList)
    {
      // A null or empty collection gives null, never an empty node.
      if ((aList == null) || (aList.Count <= 0))
        return null;

      DGExpertPSection d = null;
      DGExpertPSection dx1 = null;
      // Appends each converted section at the tail, so the chain keeps the collection's order.
      foreach (XDGExpertPSection rs1 in aList)
      {
        DGExpertPSection dx2 = DGExpertPSection_VM2M(rs1);
        if (dx1 == null)
          d = dx2;
        else
          dx1.next = dx2;
        dx1 = dx2;
      }

      return d;

    }
    // ========= ExpertPSubSection
    public static XDGExpertPSubSection XDGExpertPSubSection_AddDB(String connectStr, XDGExpertPSubSection s, bool fChild, bool fCheckName, out String ServiceError)
    {
      // The subsection counterpart of add: it converts the subsection and its author collection,
      // inserts through the model, and returns a new object built from the model.
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = DGExpertPSubSection_VM2M(s);
        p.AddDB(connectStr, fChild, fCheckName);
        return DGExpertPSubSection_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Edits a subsection through EditDB and returns it converted, or null with ServiceError set.
    /// </summary>
    public static XDGExpertPSubSection XDGExpertPSubSection_EditDB(String connectStr, XDGExpertPSubSection s, bool fChild, bool fCheckName, out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = DGExpertPSubSection_VM2M(s);
        p.EditDB(connectStr, fChild, fCheckName);
        return DGExpertPSubSection_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Returns DeleteDB's result, or 0 on a caught exception.
    /// </summary>
    public static int XDGExpertPSubSection_DeleteDB(String connectStr, XDGExpertPSubSection s, bool fChild, out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = DGExpertPSubSection_VM2M(s);
        return p.DeleteDB(connectStr, fChild);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return 0;
      }
    }
    /// <summary>
    /// Loads one subsection by iID and converts it, with its authors, through M2VM.
    /// </summary>
    public static XDGExpertPSubSection XDGExpertPSubSection_GetDB(String connectStr, int iID, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = new DGExpertPSubSection();
        p.GetDB(connectStr, iID, cLevel, maxLevel);
        return DGExpertPSubSection_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Reads with GetDBx and converts the subsection chain into a collection.
    /// </summary>
    public static ObservableCollection<XDGExpertPSubSection> XDGExpertPSubSection_GetDBx(String connectStr, int IDX, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = new DGExpertPSubSection();
        p.GetDBx(connectStr, IDX, cLevel, maxLevel);
        return DGExpertPSubSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Loads the subsections for iPar through GetDBbyPar.
    /// </summary>
    public static ObservableCollection<XDGExpertPSubSection> XDGExpertPSubSection_GetDBbyPar(String connectStr, int iPar, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = new DGExpertPSubSection();
        p.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
        return DGExpertPSubSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Uses the same filter assembly as the other ListDB methods, against ExpertPSubSection.
    /// Example: XOwner "a%", all number filters -1, iCurrent 1 give "WHERE  XOwner like 'a%' AND
    /// XCurrent = 1", which matches owners starting with a.
    /// </summary>
    public static ObservableCollection<XDGExpertPSubSection> XDGExpertPSubSection_ListDB(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = new DGExpertPSubSection();
        String sql = "SELECT * from ExpertPSubSection WHERE ";
        if ((XOwner != null) && (XOwner != ""))
          sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
        if (iSource >= 0)
          sql = sql + " XSource_IDX = " + iSource + " AND ";
        if (iParent >= 0)
          sql = sql + " XParent_IDX = " + iParent + " AND ";
        if (iStatus >= 0)
          sql = sql + " XStatus = " + iStatus + " AND ";
        sql = sql + " XCurrent = " + iCurrent;
        p.GetDBbySql(connectStr, sql, cLevel, maxLevel);
        return DGExpertPSubSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Forwards the caller's query text unchanged.
    /// </summary>
    public static ObservableCollection<XDGExpertPSubSection> XDGExpertPSubSection_GetDBbySql(String connectStr, String myQuery, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = new DGExpertPSubSection();
        p.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
        return DGExpertPSubSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Forwards sValue, iSource and iParent to the model's FindBySSeName.
    /// </summary>
    public static ObservableCollection<XDGExpertPSubSection> XDGExpertPSubSection_FindBySSeName(String connectStr, String sValue, int iSource, int iParent,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = new DGExpertPSubSection();
        p.FindBySSeName(connectStr, sValue, iSource, iParent);
        return DGExpertPSubSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    // Head
    public static XDGExpertPSubSection XDGExpertPSubSection_GetDBHead(String connectStr, int iID, int cLevel, int maxLevel,
      out String ServiceError)
    {
      // Reads a single subsection through GetDBHead.
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = new DGExpertPSubSection();
        p.GetDBHead(connectStr, iID, cLevel, maxLevel);
        return DGExpertPSubSection_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// The head read by iPar, returned as a collection.
    /// </summary>
    public static ObservableCollection<XDGExpertPSubSection> XDGExpertPSubSection_GetDBHeadbyPar(String connectStr, int iPar, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = new DGExpertPSubSection();
        p.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
        return DGExpertPSubSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    /// <summary>
    /// Returns the twelve shared header columns plus SSeName, matching the subsection ListDBHead
    /// SELECT.
    /// </summary>
    public static String XDGExpertPSubSection_GetDBHeadFields(out String ServiceError)
    {
      try
      {
        ServiceError = null;
        return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus," +
          "SSeName";
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Uses ListDB's filter rules with only the header columns and SSeName selected. The other ten
    /// subsection text fields are not in the query.
    /// </summary>
    public static ObservableCollection<XDGExpertPSubSection> XDGExpertPSubSection_ListDBHead(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = new DGExpertPSubSection();
        String sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,SSeName" +
           " from ExpertPSubSection WHERE ";
        if ((XOwner != null) && (XOwner != ""))
          sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
        if (iSource >= 0)
          sql = sql + " XSource_IDX = " + iSource + " AND ";
        if (iParent >= 0)
          sql = sql + " XParent_IDX = " + iParent + " AND ";
        if (iStatus >= 0)
          sql = sql + " XStatus = " + iStatus + " AND ";
        sql = sql + " XCurrent = " + iCurrent;
        p.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
        return DGExpertPSubSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    /// <summary>
    /// Passes sFilter to the model's GetDBHeadbyFilter.
    /// </summary>
    public static ObservableCollection<XDGExpertPSubSection> XDGExpertPSubSection_GetDBHeadbyFilter(String connectStr, String sFilter, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = new DGExpertPSubSection();
        p.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
        return DGExpertPSubSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Forwards IsDistinct and nMax along with sFilter to GetDBHeadbyFilterX.
    /// </summary>
    public static ObservableCollection<XDGExpertPSubSection> XDGExpertPSubSection_GetDBHeadbyFilterX(String connectStr, String sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = new DGExpertPSubSection();
        p.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
        return DGExpertPSubSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Uses the model's GetDBHeadbySqlX variant.
    /// </summary>
    public static ObservableCollection<XDGExpertPSubSection> XDGExpertPSubSection_GetDBHeadbySqlX(String connectStr, String sQuery, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = new DGExpertPSubSection();
        p.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
        return DGExpertPSubSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Passes a full query to GetDBHeadbySql.
    /// </summary>
    public static ObservableCollection<XDGExpertPSubSection> XDGExpertPSubSection_GetDBHeadbySql(String connectStr, String myQuery, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPSubSection p = new DGExpertPSubSection();
        p.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
        return DGExpertPSubSection_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    // M2VM
    public static XDGExpertPSubSection DGExpertPSubSection_M2VM(DGExpertPSubSection s)
    {
      // Copies one subsection node and its eleven text fields into a new view object without
      // following next.
      XDGExpertPSubSection d = new XDGExpertPSubSection();
      d.IDX = s.IDX;
      d.XSource_IDX = s.XSource_IDX;
      d.XParent_IDX = s.XParent_IDX;
      d.XParent_TBL = s.XParent_TBL;
      d.XParent_OBJ = s.XParent_OBJ;
      d.XCreateTime = s.XCreateTime;
      d.XTime = s.XTime;
      d.XOwner = s.XOwner;
      d.XReadPrvg = s.XReadPrvg;
      d.XWritePrvg = s.XWritePrvg;
      d.XCurrent = s.XCurrent;
      d.XStatus = s.XStatus;

      // Each of the eleven text fields turns null into an empty string.
      if (s.SSeSeqID != null) d.SSeSeqID = s.SSeSeqID; else d.SSeSeqID = "";
      if (s.SSeName != null) d.SSeName = s.SSeName; else d.SSeName = "";
      if (s.SSeSymName != null) d.SSeSymName = s.SSeSymName; else d.SSeSymName = "";
      if (s.SSeMainCure != null) d.SSeMainCure = s.SSeMainCure; else d.SSeMainCure = "";
      if (s.SSeUsage != null) d.SSeUsage = s.SSeUsage; else d.SSeUsage = "";
      if (s.SSeCureMeasure != null) d.SSeCureMeasure = s.SSeCureMeasure; else d.SSeCureMeasure = "";
      if (s.SSeNote != null) d.SSeNote = s.SSeNote; else d.SSeNote = "";
      if (s.SSePrescription != null) d.SSePrescription = s.SSePrescription; else d.SSePrescription = "";
      if (s.SSeCategory != null) d.SSeCategory = s.SSeCategory; else d.SSeCategory = "";
      if (s.SSePictureFile != null) d.SSePictureFile = s.SSePictureFile; else d.SSePictureFile = "";
      if (s.SSeVideoFile != null) d.SSeVideoFile = s.SSeVideoFile; else d.SSeVideoFile = "";

      // Authors are the last level, so this is the deepest recursive conversion.
      d.aExpertPAuthor = DGExpertPAuthor_M2VMList(s.aExpertPAuthor);
      return d;
    }
    public static ObservableCollection<XDGExpertPSubSection> DGExpertPSubSection_M2VMList(DGExpertPSubSection s)
    {
      // Null gives null, and a non-null chain gives a collection.
      if (s == null)
        return null;
      ObservableCollection<XDGExpertPSubSection> d = new ObservableCollection<XDGExpertPSubSection>();
      // Copies nodes until the end or until IDX is 0 or less, then stops.
      while ((s != null) && (s.IDX > 0))
      {
        // Repeats M2VM field by field; both copies must list the same eleven text fields.
        XDGExpertPSubSection d1 = new XDGExpertPSubSection();
        d1.IDX = s.IDX;
        d1.XSource_IDX = s.XSource_IDX;
        d1.XParent_IDX = s.XParent_IDX;
        d1.XParent_TBL = s.XParent_TBL;
        d1.XParent_OBJ = s.XParent_OBJ;
        d1.XCreateTime = s.XCreateTime;
        d1.XTime = s.XTime;
        d1.XOwner = s.XOwner;
        d1.XReadPrvg = s.XReadPrvg;
        d1.XWritePrvg = s.XWritePrvg;
        d1.XCurrent = s.XCurrent;
        d1.XStatus = s.XStatus;

        if (s.SSeSeqID != null) d1.SSeSeqID = s.SSeSeqID; else d1.SSeSeqID = "";
        if (s.SSeName != null) d1.SSeName = s.SSeName; else d1.SSeName = "";
        if (s.SSeSymName != null) d1.SSeSymName = s.SSeSymName; else d1.SSeSymName = "";
        if (s.SSeMainCure != null) d1.SSeMainCure = s.SSeMainCure; else d1.SSeMainCure = "";
        if (s.SSeUsage != null) d1.SSeUsage = s.SSeUsage; else d1.SSeUsage = "";
        if (s.SSeCureMeasure != null) d1.SSeCureMeasure = s.SSeCureMeasure; else d1.SSeCureMeasure = "";
        if (s.SSeNote != null) d1.SSeNote = s.SSeNote; else d1.SSeNote = "";
        if (s.SSePrescription != null) d1.SSePrescription = s.SSePrescription; else d1.SSePrescription = "";
        if (s.SSeCategory != null) d1.SSeCategory = s.SSeCategory; else d1.SSeCategory = "";
        if (s.SSePictureFile != null) d1.SSePictureFile = s.SSePictureFile; else d1.SSePictureFile = "";
        if (s.SSeVideoFile != null) d1.SSeVideoFile = s.SSeVideoFile; else d1.SSeVideoFile = "";

        d1.aExpertPAuthor = DGExpertPAuthor_M2VMList(s.aExpertPAuthor);
        d.Add(d1);
        s = s.next;
      }
      return d;
    }
    // VM2M
    public static DGExpertPSubSection DGExpertPSubSection_VM2M(XDGExpertPSubSection s)
    {
      // Creates a model subsection without linking it to a next node.
      DGExpertPSubSection d = new DGExpertPSubSection();
      d.IDX = s.IDX;
      d.XSource_IDX = s.XSource_IDX;
      d.XParent_IDX = s.XParent_IDX;
      d.XParent_TBL = s.XParent_TBL;
      d.XParent_OBJ = s.XParent_OBJ;

      // The same defaults as the other VM2M methods, written into the caller's subsection when
      // XCreateTime is null.
      if (s.XCreateTime == null)
      {
        s.XCreateTime = DateTime.Now;
        s.XTime = DateTime.Now;
        s.XReadPrvg = 2;
        s.XWritePrvg = 6;
        s.XCurrent = 1;
        s.XStatus = 2;
      }
      d.XCreateTime = s.XCreateTime;
      d.XTime = s.XTime;
      d.XOwner = s.XOwner;
      d.XReadPrvg = s.XReadPrvg;
      d.XWritePrvg = s.XWritePrvg;
      d.XCurrent = s.XCurrent;
      d.XStatus = s.XStatus;

      if (s.SSeSeqID != null) d.SSeSeqID = s.SSeSeqID; else d.SSeSeqID = "";
      if (s.SSeName != null) d.SSeName = s.SSeName; else d.SSeName = "";
      if (s.SSeSymName != null) d.SSeSymName = s.SSeSymName; else d.SSeSymName = "";
      if (s.SSeMainCure != null) d.SSeMainCure = s.SSeMainCure; else d.SSeMainCure = "";
      if (s.SSeUsage != null) d.SSeUsage = s.SSeUsage; else d.SSeUsage = "";
      if (s.SSeCureMeasure != null) d.SSeCureMeasure = s.SSeCureMeasure; else d.SSeCureMeasure = "";
      if (s.SSeNote != null) d.SSeNote = s.SSeNote; else d.SSeNote = "";
      if (s.SSePrescription != null) d.SSePrescription = s.SSePrescription; else d.SSePrescription = "";
      if (s.SSeCategory != null) d.SSeCategory = s.SSeCategory; else d.SSeCategory = "";
      if (s.SSePictureFile != null) d.SSePictureFile = s.SSePictureFile; else d.SSePictureFile = "";
      if (s.SSeVideoFile != null) d.SSeVideoFile = s.SSeVideoFile; else d.SSeVideoFile = "";

      // Turns the author collection into a linked chain, or null.
      d.aExpertPAuthor = DGExpertPAuthor_VM2MList(s.aExpertPAuthor);
      return d;
    }
    public static DGExpertPSubSection DGExpertPSubSection_VM2MList(ObservableCollection<XDGExpertPSubSection> aList)
    {
      // A null or empty subsection collection becomes null.
      if ((aList == null) || (aList.Count <= 0))
        return null;

      DGExpertPSubSection d = null;
      DGExpertPSubSection dx1 = null;
      // Links the subsections in collection order, with the first one as the returned head.
      foreach (XDGExpertPSubSection rs1 in aList)
      {
        DGExpertPSubSection dx2 = DGExpertPSubSection_VM2M(rs1);
        if (dx1 == null)
          d = dx2;
        else
          dx1.next = dx2;
        dx1 = dx2;
      }

      return d;

    }

    // ========= ExpertPAuthor
    public static XDGExpertPAuthor XDGExpertPAuthor_AddDB(String connectStr, XDGExpertPAuthor s, bool fChild, bool fCheckName, out String ServiceError)
    {
      // The author counterpart of add. Authors have no children, so only the record itself is
      // converted, inserted and returned.
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = DGExpertPAuthor_VM2M(s);
        p.AddDB(connectStr, fChild, fCheckName);
        return DGExpertPAuthor_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Edits one author through EditDB and returns it converted.
    /// </summary>
    public static XDGExpertPAuthor XDGExpertPAuthor_EditDB(String connectStr, XDGExpertPAuthor s, bool fChild, bool fCheckName, out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = DGExpertPAuthor_VM2M(s);
        p.EditDB(connectStr, fChild, fCheckName);
        return DGExpertPAuthor_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Returns DeleteDB's result, or 0 when an exception is caught.
    /// </summary>
    public static int XDGExpertPAuthor_DeleteDB(String connectStr, XDGExpertPAuthor s, bool fChild, out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = DGExpertPAuthor_VM2M(s);
        return p.DeleteDB(connectStr, fChild);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return 0;
      }
    }
    /// <summary>
    /// Loads one author by iID and converts it with M2VM.
    /// </summary>
    public static XDGExpertPAuthor XDGExpertPAuthor_GetDB(String connectStr, int iID, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = new DGExpertPAuthor();
        p.GetDB(connectStr, iID, cLevel, maxLevel);
        return DGExpertPAuthor_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Reads with GetDBx and converts the author chain into a collection.
    /// </summary>
    public static ObservableCollection<XDGExpertPAuthor> XDGExpertPAuthor_GetDBx(String connectStr, int IDX, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = new DGExpertPAuthor();
        p.GetDBx(connectStr, IDX, cLevel, maxLevel);
        return DGExpertPAuthor_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Loads the authors for iPar through GetDBbyPar.
    /// </summary>
    public static ObservableCollection<XDGExpertPAuthor> XDGExpertPAuthor_GetDBbyPar(String connectStr, int iPar, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = new DGExpertPAuthor();
        p.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
        return DGExpertPAuthor_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Applies the same optional filters as the other ListDB methods, against ExpertPAuthor, always
    /// ending with the XCurrent test.
    /// </summary>
    public static ObservableCollection<XDGExpertPAuthor> XDGExpertPAuthor_ListDB(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = new DGExpertPAuthor();
        String sql = "SELECT * from ExpertPAuthor WHERE ";
        if ((XOwner != null) && (XOwner != ""))
          sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
        if (iSource >= 0)
          sql = sql + " XSource_IDX = " + iSource + " AND ";
        if (iParent >= 0)
          sql = sql + " XParent_IDX = " + iParent + " AND ";
        if (iStatus >= 0)
          sql = sql + " XStatus = " + iStatus + " AND ";
        sql = sql + " XCurrent = " + iCurrent;
        p.GetDBbySql(connectStr, sql, cLevel, maxLevel);
        return DGExpertPAuthor_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Forwards the caller's complete query to GetDBbySql.
    /// </summary>
    public static ObservableCollection<XDGExpertPAuthor> XDGExpertPAuthor_GetDBbySql(String connectStr, String myQuery, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = new DGExpertPAuthor();
        p.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
        return DGExpertPAuthor_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Forwards sValue, iSource and iParent to the model's FindByAuName.
    /// </summary>
    public static ObservableCollection<XDGExpertPAuthor> XDGExpertPAuthor_FindByAuName(String connectStr, String sValue, int iSource, int iParent,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = new DGExpertPAuthor();
        p.FindByAuName(connectStr, sValue, iSource, iParent);
        return DGExpertPAuthor_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    // Head
    public static XDGExpertPAuthor XDGExpertPAuthor_GetDBHead(String connectStr, int iID, int cLevel, int maxLevel,
      out String ServiceError)
    {
      // Reads one author through GetDBHead.
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = new DGExpertPAuthor();
        p.GetDBHead(connectStr, iID, cLevel, maxLevel);
        return DGExpertPAuthor_M2VM(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// The head read by iPar, returned as a collection.
    /// </summary>
    public static ObservableCollection<XDGExpertPAuthor> XDGExpertPAuthor_GetDBHeadbyPar(String connectStr, int iPar, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = new DGExpertPAuthor();
        p.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
        return DGExpertPAuthor_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    /// <summary>
    /// Returns the twelve shared header columns plus AuName, matching the author ListDBHead SELECT.
    /// </summary>
    public static String XDGExpertPAuthor_GetDBHeadFields(out String ServiceError)
    {
      try
      {
        ServiceError = null;
        return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus," +
          "AuName";
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Uses the same filter rules as ListDB with only the header columns and AuName selected, so
    /// AuTitle, AuCompany, AuID and AuPictureFile are left out of the query.
    /// </summary>
    public static ObservableCollection<XDGExpertPAuthor> XDGExpertPAuthor_ListDBHead(String connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = new DGExpertPAuthor();
        String sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,AuName" +
           " from ExpertPAuthor WHERE ";
        if ((XOwner != null) && (XOwner != ""))
          sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
        if (iSource >= 0)
          sql = sql + " XSource_IDX = " + iSource + " AND ";
        if (iParent >= 0)
          sql = sql + " XParent_IDX = " + iParent + " AND ";
        if (iStatus >= 0)
          sql = sql + " XStatus = " + iStatus + " AND ";
        sql = sql + " XCurrent = " + iCurrent;
        p.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
        return DGExpertPAuthor_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    /// <summary>
    /// Passes sFilter to GetDBHeadbyFilter.
    /// </summary>
    public static ObservableCollection<XDGExpertPAuthor> XDGExpertPAuthor_GetDBHeadbyFilter(String connectStr, String sFilter, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = new DGExpertPAuthor();
        p.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
        return DGExpertPAuthor_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Forwards IsDistinct, nMax and sFilter to GetDBHeadbyFilterX.
    /// </summary>
    public static ObservableCollection<XDGExpertPAuthor> XDGExpertPAuthor_GetDBHeadbyFilterX(String connectStr, String sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = new DGExpertPAuthor();
        p.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
        return DGExpertPAuthor_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Uses the GetDBHeadbySqlX variant of the model's head query.
    /// </summary>
    public static ObservableCollection<XDGExpertPAuthor> XDGExpertPAuthor_GetDBHeadbySqlX(String connectStr, String sQuery, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = new DGExpertPAuthor();
        p.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
        return DGExpertPAuthor_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }
    /// <summary>
    /// Passes a full query to GetDBHeadbySql.
    /// </summary>
    public static ObservableCollection<XDGExpertPAuthor> XDGExpertPAuthor_GetDBHeadbySql(String connectStr, String myQuery, int cLevel, int maxLevel,
      out String ServiceError)
    {
      try
      {
        ServiceError = null;
        DGExpertPAuthor p = new DGExpertPAuthor();
        p.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
        return DGExpertPAuthor_M2VMList(p);
      }
      catch (Exception e)
      {
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return null;
      }
    }

    // M2VM
    public static XDGExpertPAuthor DGExpertPAuthor_M2VM(DGExpertPAuthor s)
    {
      // Authors are the leaf of the tree: the node and its five text fields are copied, and there
      // is no child collection.
      XDGExpertPAuthor d = new XDGExpertPAuthor();
      d.IDX = s.IDX;
      d.XSource_IDX = s.XSource_IDX;
      d.XParent_IDX = s.XParent_IDX;
      d.XParent_TBL = s.XParent_TBL;
      d.XParent_OBJ = s.XParent_OBJ;
      d.XCreateTime = s.XCreateTime;
      d.XTime = s.XTime;
      d.XOwner = s.XOwner;
      d.XReadPrvg = s.XReadPrvg;
      d.XWritePrvg = s.XWritePrvg;
      d.XCurrent = s.XCurrent;
      d.XStatus = s.XStatus;

      // Null author text becomes an empty string.
      if (s.AuName != null) d.AuName = s.AuName; else d.AuName = "";
      if (s.AuTitle != null) d.AuTitle = s.AuTitle; else d.AuTitle = "";
      if (s.AuCompany != null) d.AuCompany = s.AuCompany; else d.AuCompany = "";
      if (s.AuID != null) d.AuID = s.AuID; else d.AuID = "";
      if (s.AuPictureFile != null) d.AuPictureFile = s.AuPictureFile; else d.AuPictureFile = "";

      return d;
    }
    public static ObservableCollection<XDGExpertPAuthor> DGExpertPAuthor_M2VMList(DGExpertPAuthor s)
    {
      if (s == null)
        return null;
      ObservableCollection<XDGExpertPAuthor> d = new ObservableCollection<XDGExpertPAuthor>();
      // Walks the author chain until the end or the first IDX of 0 or less.
      while ((s != null) && (s.IDX > 0))
      {
        XDGExpertPAuthor d1 = new XDGExpertPAuthor();
        d1.IDX = s.IDX;
        d1.XSource_IDX = s.XSource_IDX;
        d1.XParent_IDX = s.XParent_IDX;
        d1.XParent_TBL = s.XParent_TBL;
        d1.XParent_OBJ = s.XParent_OBJ;
        d1.XCreateTime = s.XCreateTime;
        d1.XTime = s.XTime;
        d1.XOwner = s.XOwner;
        d1.XReadPrvg = s.XReadPrvg;
        d1.XWritePrvg = s.XWritePrvg;
        d1.XCurrent = s.XCurrent;
        d1.XStatus = s.XStatus;

        if (s.AuName != null) d1.AuName = s.AuName; else d1.AuName = "";
        if (s.AuTitle != null) d1.AuTitle = s.AuTitle; else d1.AuTitle = "";
        if (s.AuCompany != null) d1.AuCompany = s.AuCompany; else d1.AuCompany = "";
        if (s.AuID != null) d1.AuID = s.AuID; else d1.AuID = "";
        if (s.AuPictureFile != null) d1.AuPictureFile = s.AuPictureFile; else d1.AuPictureFile = "";

        d.Add(d1);
        s = s.next;
      }
      return d;
    }
    // VM2M
    public static DGExpertPAuthor DGExpertPAuthor_VM2M(XDGExpertPAuthor s)
    {
      DGExpertPAuthor d = new DGExpertPAuthor();
      d.IDX = s.IDX;
      d.XSource_IDX = s.XSource_IDX;
      d.XParent_IDX = s.XParent_IDX;
      d.XParent_TBL = s.XParent_TBL;
      d.XParent_OBJ = s.XParent_OBJ;

      // The same default header values as for chapters, written into the caller's author object
      // when XCreateTime is null.
      if (s.XCreateTime == null)
      {
        s.XCreateTime = DateTime.Now;
        s.XTime = DateTime.Now;
        s.XReadPrvg = 2;
        s.XWritePrvg = 6;
        s.XCurrent = 1;
        s.XStatus = 2;
      }
      d.XCreateTime = s.XCreateTime;
      d.XTime = s.XTime;
      d.XOwner = s.XOwner;
      d.XReadPrvg = s.XReadPrvg;
      d.XWritePrvg = s.XWritePrvg;
      d.XCurrent = s.XCurrent;
      d.XStatus = s.XStatus;

      if (s.AuName != null) d.AuName = s.AuName; else d.AuName = "";
      if (s.AuTitle != null) d.AuTitle = s.AuTitle; else d.AuTitle = "";
      if (s.AuCompany != null) d.AuCompany = s.AuCompany; else d.AuCompany = "";
      if (s.AuID != null) d.AuID = s.AuID; else d.AuID = "";
      if (s.AuPictureFile != null) d.AuPictureFile = s.AuPictureFile; else d.AuPictureFile = "";

      // Nothing nests below an author, so the model is complete here.
      return d;
    }
    public static DGExpertPAuthor DGExpertPAuthor_VM2MList(ObservableCollection<XDGExpertPAuthor> aList)
    {
      // A null or empty author list gives a null chain.
      if ((aList == null) || (aList.Count <= 0))
        return null;

      DGExpertPAuthor d = null;
      DGExpertPAuthor dx1 = null;
      // Links the authors in list order behind the first one.
      foreach (XDGExpertPAuthor rs1 in aList)
      {
        DGExpertPAuthor dx2 = DGExpertPAuthor_VM2M(rs1);
        if (dx1 == null)
          d = dx2;
        else
          dx1.next = dx2;
        dx1 = dx2;
      }

      return d;

    }

    public static int XDGExpertPSubSection_GetNQueryDB(String connectStr, String sQuery, out String ServiceError)
    {
      try
      {
        ServiceError = null;
        // sQuery follows the table name after a single space, so it should start with a clause
        // such as "WHERE XParent_IDX = 3"; an empty string counts every row. Example: "WHERE
        // XStatus = 2" counts the subsections with status 2.
        String mySql = "SELECT Count(*) from ExpertPSubSection " + sQuery;
        SqlConnection myConnection = new SqlConnection(connectStr);
        SqlCommand myCommand = new SqlCommand(mySql, myConnection);
        myConnection.Open();
        SqlDataReader myReader = myCommand.ExecuteReader();
        int iCount = 0;
        // Without a GROUP BY in sQuery the count query gives one row, and only the first row is
        // read. iCount stays 0 if no row comes back.
        if (myReader.Read())
          iCount = myReader.GetInt32(0);
        // The reader is closed before its connection.
        myReader.Close();
        myConnection.Close();
        return iCount;

      }
      catch (Exception e)
      {
        // A failed query also returns 0, just as a true count of zero would. Only ServiceError
        // tells the two apart.
        ServiceError = e.Message;
        Console.WriteLine("ERROR: " + e.Message);
        return 0;
      }

    }

  }

}
