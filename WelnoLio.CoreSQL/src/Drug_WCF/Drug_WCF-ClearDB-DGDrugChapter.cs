/*
 * Empties a fixed set of SQL Server tables and reports how many rows each held, and exposes static
 * service wrappers around the DGDrugChapter model. ClearAllDB calls one per-table clear method
 * after another and joins their counts into a text report. Each clear method counts the rows, then
 * truncates the table and reseeds its identity. The service wrappers share one pattern: convert
 * the XDGDrugChapter view object to a DGDrugChapter model with DGDrugChapter_VM2M, call the
 * model's database method, then convert back with DGDrugChapter_M2VM or DGDrugChapter_M2VMList.
 * Most wrappers catch exceptions, copy the message into the ServiceError out parameter and return
 * null or 0; ServiceError is null on success.
 */
using Com.Torvilio.Drug;
using Com.Torvilio.XHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;

namespace Com.Torvilio.Drug_WCF
{
  [Serializable()]
  public partial class Drug_WCF
  {

    public string ClearAllDB(string connStr)
    {
      // Gets one report line per table, in the form "Clear <label>: <count>" followed by sRN; for
      // example "Clear DGDrug: 42" when Drug held 42 rows before it was emptied.
      string ret = "";
      int nn;

      // The tables are cleared one by one in this fixed order, each on its own connection, with no
      // try/catch. If any call throws, the exception leaves the method: tables already truncated
      // stay empty, later tables are left as they were, and the partial report is lost.
      nn = XDGDrugChapter_ClearDB(connStr);
      ret += "Clear DGDrugChapter: " + nn.ToString() + sRN;
      nn = XDGDgChDefinition_ClearDB(connStr);
      ret += "Clear DGDgChDefinition: " + nn.ToString() + sRN;
      nn = XDGDgChCharacter_ClearDB(connStr);
      ret += "Clear DGDgChCharacter: " + nn.ToString() + sRN;
      nn = XDGDgChApply_ClearDB(connStr);
      ret += "Clear DGDgChApply: " + nn.ToString() + sRN;
      nn = XDGDgChAvoidApply_ClearDB(connStr);
      ret += "Clear DGDgChAvoidApply: " + nn.ToString() + sRN;
      nn = XDGDgChCurrentStudy_ClearDB(connStr);
      ret += "Clear DGDgChCurrentStudy: " + nn.ToString() + sRN;

      // This group covers the section tables, DrugSection and DgSeCharacter.
      nn = XDGDrugSection_ClearDB(connStr);
      ret += "Clear DGDrugSection: " + nn.ToString() + sRN;
      nn = XDGDgSeCharacter_ClearDB(connStr);
      ret += "Clear DGDgSeCharacter: " + nn.ToString() + sRN;

      // This group covers the per-drug tables, Drug and its Dg-prefixed detail tables.
      nn = XDGDrug_ClearDB(connStr);
      ret += "Clear DGDrug: " + nn.ToString() + sRN;
      nn = XDGDgApply_ClearDB(connStr);
      ret += "Clear DGDgApply: " + nn.ToString() + sRN;
      nn = XDGDgRelateDrug_ClearDB(connStr);
      ret += "Clear DGDgRelateDrug: " + nn.ToString() + sRN;
      nn = XDGDgUsage_ClearDB(connStr);
      ret += "Clear DGDgUsage: " + nn.ToString() + sRN;
      nn = XDGDgUseNote_ClearDB(connStr);
      ret += "Clear DGDgUseNote: " + nn.ToString() + sRN;
      nn = XDGDgSpecialChar_ClearDB(connStr);
      ret += "Clear DGDgSpecialChar: " + nn.ToString() + sRN;
      nn = XDGDgOldArticle_ClearDB(connStr);
      ret += "Clear DGDgOldArticle: " + nn.ToString() + sRN;
      nn = XDGDgNote_ClearDB(connStr);
      ret += "Clear DGDgNote: " + nn.ToString() + sRN;
      nn = XDGDgIdUsage_ClearDB(connStr);
      ret += "Clear DGDgIdUsage: " + nn.ToString() + sRN;
      nn = XDGDgAlias_ClearDB(connStr);
      ret += "Clear DGDgAlias: " + nn.ToString() + sRN;

      // This group covers DrugResearch, DrugAssDrug and the Da-prefixed tables.
      nn = XDGDrugResearch_ClearDB(connStr);
      ret += "Clear DGDrugResearch: " + nn.ToString() + sRN;
      nn = XDGDrugAssDrug_ClearDB(connStr);
      ret += "Clear DGDrugAssDrug: " + nn.ToString() + sRN;
      nn = XDGDaRelateDrug_ClearDB(connStr);
      ret += "Clear DGDaRelateDrug: " + nn.ToString() + sRN;
      nn = XDGDaNote_ClearDB(connStr);
      ret += "Clear DGDaNote: " + nn.ToString() + sRN;
      nn = XDGDaUseNote_ClearDB(connStr);
      ret += "Clear DGDaUseNote: " + nn.ToString() + sRN;
      nn = XDGDaAlias_ClearDB(connStr);
      ret += "Clear DGDaAlias: " + nn.ToString() + sRN;

      // The last two tables, DrugChapterSummary and DrugQuestion, close the report.
      nn = XDGDrugChapterSummary_ClearDB(connStr);
      ret += "Clear DGDrugChapterSummary: " + nn.ToString() + sRN;
      nn = XDGDrugQuestion_ClearDB(connStr);
      ret += "Clear DGDrugQuestion: " + nn.ToString() + sRN;
      // Every count in the report is the row total read just before that table was truncated, not
      // the number of rows the truncate affected.
      return ret;
    }

    //============ XDGDrugChapter
    public int XDGDrugChapter_ClearDB(string connStr)
    {
      // The count must run before the truncate. If it ran afterwards it would always see 0.
      string MySql1 = "Select Count(*) from DrugChapter " + sRN;
      // The truncate and the identity reseed go in one command text, so both statements run in a
      // single round trip after the count.
      string MySql = "Truncate Table DrugChapter " + sRN;
      // After TRUNCATE, RESEED with 1 makes the next inserted row take identity value 1.
      MySql += "DBCC CHECKIDENT ('DrugChapter', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      // Both commands use this one open connection one after the other, with no transaction around
      // them. The returned count is therefore a snapshot taken just before the truncate.
      conn.Open();  //開始連線
      // COUNT(*) comes back as a boxed int, so the direct cast to int matches the scalar's type.
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      // Returns the pre-truncate row count, which is 0 for a table that was already empty.
      return res1;
    }

    //============ XDGDgChDefinition
    public int XDGDgChDefinition_ClearDB(string connStr)
    {
      // Uses the same count, truncate and reseed steps as XDGDrugChapter_ClearDB, on table
      // DgChDefinition.
      string MySql1 = "Select Count(*) from DgChDefinition " + sRN;
      string MySql = "Truncate Table DgChDefinition " + sRN;
      MySql += "DBCC CHECKIDENT ('DgChDefinition', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDgChCharacter
    public int XDGDgChCharacter_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DgChCharacter and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DgChCharacter " + sRN;
      string MySql = "Truncate Table DgChCharacter " + sRN;
      MySql += "DBCC CHECKIDENT ('DgChCharacter', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDgChApply
    public int XDGDgChApply_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DgChApply and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DgChApply " + sRN;
      string MySql = "Truncate Table DgChApply " + sRN;
      MySql += "DBCC CHECKIDENT ('DgChApply', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDgChAvoidApply
    public int XDGDgChAvoidApply_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DgChAvoidApply and returns the earlier
      // row count.
      string MySql1 = "Select Count(*) from DgChAvoidApply " + sRN;
      string MySql = "Truncate Table DgChAvoidApply " + sRN;
      MySql += "DBCC CHECKIDENT ('DgChAvoidApply', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDgChCurrentStudy
    public int XDGDgChCurrentStudy_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DgChCurrentStudy and returns the earlier
      // row count.
      string MySql1 = "Select Count(*) from DgChCurrentStudy " + sRN;
      string MySql = "Truncate Table DgChCurrentStudy " + sRN;
      MySql += "DBCC CHECKIDENT ('DgChCurrentStudy', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDrugSection
    public int XDGDrugSection_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DrugSection and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DrugSection " + sRN;
      string MySql = "Truncate Table DrugSection " + sRN;
      MySql += "DBCC CHECKIDENT ('DrugSection', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDgSeCharacter
    public int XDGDgSeCharacter_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DgSeCharacter and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DgSeCharacter " + sRN;
      string MySql = "Truncate Table DgSeCharacter " + sRN;
      MySql += "DBCC CHECKIDENT ('DgSeCharacter', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDrug
    public int XDGDrug_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table Drug; its report label in ClearAllDB is
      // DGDrug.
      string MySql1 = "Select Count(*) from Drug " + sRN;
      string MySql = "Truncate Table Drug " + sRN;
      MySql += "DBCC CHECKIDENT ('Drug', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDgApply
    public int XDGDgApply_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DgApply and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DgApply " + sRN;
      string MySql = "Truncate Table DgApply " + sRN;
      MySql += "DBCC CHECKIDENT ('DgApply', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDgRelateDrug
    public int XDGDgRelateDrug_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DgRelateDrug and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DgRelateDrug " + sRN;
      string MySql = "Truncate Table DgRelateDrug " + sRN;
      MySql += "DBCC CHECKIDENT ('DgRelateDrug', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDgUsage
    public int XDGDgUsage_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DgUsage and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DgUsage " + sRN;
      string MySql = "Truncate Table DgUsage " + sRN;
      MySql += "DBCC CHECKIDENT ('DgUsage', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDgUseNote
    public int XDGDgUseNote_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DgUseNote and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DgUseNote " + sRN;
      string MySql = "Truncate Table DgUseNote " + sRN;
      MySql += "DBCC CHECKIDENT ('DgUseNote', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDgSpecialChar
    public int XDGDgSpecialChar_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DgSpecialChar and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DgSpecialChar " + sRN;
      string MySql = "Truncate Table DgSpecialChar " + sRN;
      MySql += "DBCC CHECKIDENT ('DgSpecialChar', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDgOldArticle
    public int XDGDgOldArticle_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DgOldArticle and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DgOldArticle " + sRN;
      string MySql = "Truncate Table DgOldArticle " + sRN;
      MySql += "DBCC CHECKIDENT ('DgOldArticle', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDgNote
    public int XDGDgNote_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DgNote and returns the earlier row count.
      string MySql1 = "Select Count(*) from DgNote " + sRN;
      string MySql = "Truncate Table DgNote " + sRN;
      MySql += "DBCC CHECKIDENT ('DgNote', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDgIdUsage
    public int XDGDgIdUsage_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DgIdUsage and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DgIdUsage " + sRN;
      string MySql = "Truncate Table DgIdUsage " + sRN;
      MySql += "DBCC CHECKIDENT ('DgIdUsage', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDgAlias
    public int XDGDgAlias_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DgAlias and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DgAlias " + sRN;
      string MySql = "Truncate Table DgAlias " + sRN;
      MySql += "DBCC CHECKIDENT ('DgAlias', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDrugResearch
    public int XDGDrugResearch_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DrugResearch and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DrugResearch " + sRN;
      string MySql = "Truncate Table DrugResearch " + sRN;
      MySql += "DBCC CHECKIDENT ('DrugResearch', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDrugAssDrug
    public int XDGDrugAssDrug_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DrugAssDrug and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DrugAssDrug " + sRN;
      string MySql = "Truncate Table DrugAssDrug " + sRN;
      MySql += "DBCC CHECKIDENT ('DrugAssDrug', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDaRelateDrug
    public int XDGDaRelateDrug_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DaRelateDrug and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DaRelateDrug " + sRN;
      string MySql = "Truncate Table DaRelateDrug " + sRN;
      MySql += "DBCC CHECKIDENT ('DaRelateDrug', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDaNote
    public int XDGDaNote_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DaNote and returns the earlier row count.
      string MySql1 = "Select Count(*) from DaNote " + sRN;
      string MySql = "Truncate Table DaNote " + sRN;
      MySql += "DBCC CHECKIDENT ('DaNote', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDaUseNote
    public int XDGDaUseNote_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DaUseNote and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DaUseNote " + sRN;
      string MySql = "Truncate Table DaUseNote " + sRN;
      MySql += "DBCC CHECKIDENT ('DaUseNote', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDaAlias
    public int XDGDaAlias_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DaAlias and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DaAlias " + sRN;
      string MySql = "Truncate Table DaAlias " + sRN;
      MySql += "DBCC CHECKIDENT ('DaAlias', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDrugChapterSummary
    public int XDGDrugChapterSummary_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DrugChapterSummary and returns the
      // earlier row count.
      string MySql1 = "Select Count(*) from DrugChapterSummary " + sRN;
      string MySql = "Truncate Table DrugChapterSummary " + sRN;
      MySql += "DBCC CHECKIDENT ('DrugChapterSummary', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }

    //============ XDGDrugQuestion
    public int XDGDrugQuestion_ClearDB(string connStr)
    {
      // Uses the same count-then-truncate steps on table DrugQuestion and returns the earlier row
      // count.
      string MySql1 = "Select Count(*) from DrugQuestion " + sRN;
      string MySql = "Truncate Table DrugQuestion " + sRN;
      MySql += "DBCC CHECKIDENT ('DrugQuestion', RESEED, 1) " + sRN;
      SqlConnection conn = new SqlConnection(connStr);
      SqlCommand command1 = new SqlCommand(MySql1, conn);
      SqlCommand command = new SqlCommand(MySql, conn);

      conn.Open();  //開始連線
      var res1 = (int)command1.ExecuteScalar();
      var res = command.ExecuteNonQuery(); //處理SQL語法
      conn.Close();  //關閉連線

      return res1;
    }








    // ------------------------------ WCF Service methods -------------------
    //-----------------------------------------------------------------------

    public static XDGDrugChapter XDGDrugChapter_AddDB(string connectStr, XDGDrugChapter s, bool fChild, bool fCheckName, out string ServiceError)
    {
      // Adds one chapter. The view object is converted to a model, the model's AddDB runs with the
      // fChild and fCheckName flags unchanged, and the model is converted back, so the caller
      // receives whatever the model holds after the add.
      try
      {
        ServiceError = null;
#pragma warning disable CS0618 // 類型或成員已過時
        DGDrugChapter a = DGDrugChapter_VM2M(s);
#pragma warning restore CS0618 // 類型或成員已過時
        a.AddDB(connectStr, fChild, fCheckName);
#pragma warning disable CS0618 // 類型或成員已過時
        return DGDrugChapter_M2VM(a);
#pragma warning restore CS0618 // 類型或成員已過時
      }
      catch (Exception ex)
      {
        // On any exception the message goes to both ServiceError and the console, and null is
        // returned. Callers must check for null or a non-null ServiceError before using the
        // result.
        ServiceError = ex.Message;
        System.Console.WriteLine("ERROR: " + ex.Message);
        return null;
      }
    }

    /// <summary>
    /// Follows the same steps as the add wrapper, but calls the model's EditDB. It returns the
    /// re-converted chapter, or null with ServiceError set on failure.
    /// </summary>
    public static XDGDrugChapter XDGDrugChapter_EditDB(string connectStr, XDGDrugChapter s, bool fChild, bool fCheckName, out string ServiceError)
    {
      try
      {
        ServiceError = null;
#pragma warning disable CS0618 // 類型或成員已過時
        DGDrugChapter a = DGDrugChapter_VM2M(s);
#pragma warning restore CS0618 // 類型或成員已過時
        a.EditDB(connectStr, fChild, fCheckName);
#pragma warning disable CS0618 // 類型或成員已過時
        return DGDrugChapter_M2VM(a);
#pragma warning restore CS0618 // 類型或成員已過時
      }
      catch (Exception ex)
      {
        ServiceError = ex.Message;
        System.Console.WriteLine("ERROR: " + ex.Message);
        return null;
      }
    }

    /// <summary>
    /// Edits every chapter in aList in index order and writes each result back into the same
    /// collection. There is no return value, so success is known only from ServiceError being null.
    /// </summary>
    public static void XDGDrugChapter_EditListDB(string connectStr, ObservableCollection<XDGDrugChapter> aList, bool fChild, bool fCheckName, out string ServiceError)
    {
      try
      {
        ServiceError = null;
        for (int i = 0; i < aList.Count; i++)
        {
#pragma warning disable CS0618 // 類型或成員已過時
          DGDrugChapter a = DGDrugChapter_VM2M(aList[i]);
#pragma warning restore CS0618 // 類型或成員已過時
          a.EditDB(connectStr, fChild, fCheckName);
#pragma warning disable CS0618 // 類型或成員已過時
          // Replaces the element in place with the re-converted model. A collection change
          // notification fires for each index, and the caller's collection object stays the same
          // instance.
          aList[i] = DGDrugChapter_M2VM(a);
#pragma warning restore CS0618 // 類型或成員已過時
        }
      }
      catch (Exception ex)
      {
        // A failure stops the loop at the failing index. Earlier items have already been saved and
        // replaced, and later items are left untouched.
        ServiceError = ex.Message;
        System.Console.WriteLine("ERROR: " + ex.Message);
      }
    }

    /// <summary>
    /// Runs the model's ResetLink against aSubList for each chapter and replaces each element with
    /// the converted result. It takes no connection string and has no try/catch or ServiceError, so
    /// any exception reaches the caller.
    /// </summary>
    public static void XDGDrugChapter_ResetLink(ObservableCollection<XDGDrugChapter> aList, List<SubjectXX> aSubList)
    {
      for (int i = 0; i < aList.Count; i++)
      {
#pragma warning disable CS0618 // 類型或成員已過時
        DGDrugChapter a = DGDrugChapter_VM2M(aList[i]);
#pragma warning restore CS0618 // 類型或成員已過時
        a.ResetLink(aSubList);
#pragma warning disable CS0618 // 類型或成員已過時
        aList[i] = DGDrugChapter_M2VM(a);
#pragma warning restore CS0618 // 類型或成員已過時
      }
    }

    /// <summary>
    /// Deletes the converted chapter with the model's DeleteDB, passing fChild on, and returns that
    /// method's integer result.
    /// </summary>
    public static int XDGDrugChapter_DeleteDB(string connectStr, XDGDrugChapter s, bool fChild, out string ServiceError)
    {
      try
      {
        ServiceError = null;
#pragma warning disable CS0618 // 類型或成員已過時
        DGDrugChapter a = DGDrugChapter_VM2M(s);
#pragma warning restore CS0618 // 類型或成員已過時
        return a.DeleteDB(connectStr, fChild);
      }
      catch (Exception ex)
      {
        ServiceError = ex.Message;
        System.Console.WriteLine("ERROR: " + ex.Message);
        // On failure this returns 0. A caller must read ServiceError to tell an error apart from a
        // DeleteDB result that is itself 0.
        return 0;
      }
    }

    /// <summary>
    /// Loads one chapter into a new model by iID. cLevel and maxLevel are passed straight through
    /// to the model's GetDB, and the model is then converted to a single view object.
    /// </summary>
    public static XDGDrugChapter XDGDrugChapter_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
    {
      try
      {
        ServiceError = null;
        DGDrugChapter a = new DGDrugChapter();
        a.GetDB(connectStr, iID, cLevel, maxLevel);
#pragma warning disable CS0618 // 類型或成員已過時
        return DGDrugChapter_M2VM(a);
#pragma warning restore CS0618 // 類型或成員已過時
      }
      catch (Exception ex)
      {
        ServiceError = ex.Message;
        System.Console.WriteLine("ERROR: " + ex.Message);
        return null;
      }
    }

    /// <summary>
    /// Fills a new model through GetDBx using IDX and the level limits, then converts the model to
    /// a collection with DGDrugChapter_M2VMList instead of a single object.
    /// </summary>
    public static ObservableCollection<XDGDrugChapter> XDGDrugChapter_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
    {
      try
      {
        ServiceError = null;
        DGDrugChapter a = new DGDrugChapter();
        a.GetDBx(connectStr, IDX, cLevel, maxLevel);
#pragma warning disable CS0618 // 類型或成員已過時
        return DGDrugChapter_M2VMList(a);
#pragma warning restore CS0618 // 類型或成員已過時
      }
      catch (Exception ex)
      {
        ServiceError = ex.Message;
        System.Console.WriteLine("ERROR: " + ex.Message);
        return null;
      }
    }

    /// <summary>
    /// Fills a new model through GetDBbyPar for parent key iPar and returns the converted
    /// collection, or null with ServiceError set.
    /// </summary>
    public static ObservableCollection<XDGDrugChapter> XDGDrugChapter_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
    {
      try
      {
        ServiceError = null;
        DGDrugChapter a = new DGDrugChapter();
        a.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
#pragma warning disable CS0618 // 類型或成員已過時
        return DGDrugChapter_M2VMList(a);
#pragma warning restore CS0618 // 類型或成員已過時
      }
      catch (Exception ex)
      {
        ServiceError = ex.Message;
        System.Console.WriteLine("ERROR: " + ex.Message);
        return null;
      }
    }

    /// <summary>
    /// Builds a filtered SELECT on DrugChapter and hands it to the model's GetDBbySql. A negative
    /// iSource, iParent or iStatus, or a null or empty XOwner, leaves that filter out.
    /// </summary>
    public static ObservableCollection<XDGDrugChapter> XDGDrugChapter_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
    {
      try
      {
        ServiceError = null;
        DGDrugChapter a = new DGDrugChapter();
        string aSql = "SELECT * from DrugChapter WHERE ";
        // Single quotes in XOwner are doubled to keep the literal closed. Because the match uses
        // LIKE, any % or _ in XOwner acts as a wildcard.
        if (XOwner != null && XOwner != "") aSql += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
        // Each optional filter ends with AND, and XCurrent is always appended last, so the WHERE
        // clause never ends in a dangling AND. For XOwner "ab", iSource -1, iParent 5, iStatus -1
        // and iCurrent 1, the result is: WHERE XOwner like 'ab' AND XParent_IDX = 5 AND XCurrent =
        // 1 Order by XSource_IDX,iSeq.
        if (iSource >= 0) aSql += " XSource_IDX = " + iSource.ToString() + " AND ";
        if (iParent >= 0) aSql += " XParent_IDX = " + iParent.ToString() + " AND ";
        if (iStatus >= 0) aSql += " XStatus = " + iStatus.ToString() + " AND ";
        // XCurrent has no skip value. Even a negative iCurrent is compared literally, for example
        // XCurrent = -1.
        aSql += " XCurrent = " + iCurrent.ToString();
        // Rows come back grouped by XSource_IDX and ordered by iSeq within each group.
        aSql += " Order by XSource_IDX,iSeq";
        a.GetDBbySql(connectStr, aSql, cLevel, maxLevel);
#pragma warning disable CS0618 // 類型或成員已過時
        return DGDrugChapter_M2VMList(a);
#pragma warning restore CS0618 // 類型或成員已過時
      }
      catch (Exception ex)
      {
        ServiceError = ex.Message;
        System.Console.WriteLine("ERROR: " + ex.Message);
        return null;
      }
    }

    /// <summary>
    /// Runs myQuery exactly as the caller gives it through the model's GetDBbySql. The caller
    /// writes the whole statement, and cLevel and maxLevel are passed through.
    /// </summary>
    public static ObservableCollection<XDGDrugChapter> XDGDrugChapter_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
    {
      try
      {
        ServiceError = null;
        DGDrugChapter a = new DGDrugChapter();
        a.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
#pragma warning disable CS0618 // 類型或成員已過時
        return DGDrugChapter_M2VMList(a);
#pragma warning restore CS0618 // 類型或成員已過時
      }
      catch (Exception ex)
      {
        ServiceError = ex.Message;
        System.Console.WriteLine("ERROR: " + ex.Message);
        return null;
      }
    }

    /// <summary>
    /// Searches through the model's FindByChName with sValue and the iSource and iParent keys, and
    /// returns the matches as a converted collection.
    /// </summary>
    public static ObservableCollection<XDGDrugChapter> XDGDrugChapter_FindByChName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
    {
      try
      {
        ServiceError = null;
        DGDrugChapter a = new DGDrugChapter();
        a.FindByChName(connectStr, sValue, iSource, iParent);
#pragma warning disable CS0618 // 類型或成員已過時
        return DGDrugChapter_M2VMList(a);
#pragma warning restore CS0618 // 類型或成員已過時
      }
      catch (Exception ex)
      {
        ServiceError = ex.Message;
        System.Console.WriteLine("ERROR: " + ex.Message);
        return null;
      }
    }

    /// <summary>
    /// Loads one chapter by iID through the model's GetDBHead instead of GetDB, then converts it to
    /// a single view object.
    /// </summary>
    public static XDGDrugChapter XDGDrugChapter_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
    {
      try
      {
        ServiceError = null;
        DGDrugChapter a = new DGDrugChapter();
        a.GetDBHead(connectStr, iID, cLevel, maxLevel);
#pragma warning disable CS0618 // 類型或成員已過時
        return DGDrugChapter_M2VM(a);
#pragma warning restore CS0618 // 類型或成員已過時
      }
      catch (Exception ex)
      {
        ServiceError = ex.Message;
        System.Console.WriteLine("ERROR: " + ex.Message);
        return null;
      }
    }

    /// <summary>
    /// Loads the chapters under parent iPar through GetDBHeadbyPar and returns them as a converted
    /// collection, or null with ServiceError set.
    /// </summary>
    public static ObservableCollection<XDGDrugChapter> XDGDrugChapter_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
    {
      try
      {
        ServiceError = null;
        DGDrugChapter a = new DGDrugChapter();
        a.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
#pragma warning disable CS0618 // 類型或成員已過時
        return DGDrugChapter_M2VMList(a);
#pragma warning restore CS0618 // 類型或成員已過時
      }
      catch (Exception ex)
      {
        ServiceError = ex.Message;
        System.Console.WriteLine("ERROR: " + ex.Message);
        return null;
      }
    }

    /// <summary>
    /// Returns a fixed comma-separated list of 14 column names, from IDX through ChName.
    /// ServiceError is set to null before the string is returned.
    /// </summary>
    public static string XDGDrugChapter_GetDBHeadFields(out string ServiceError)
    {
      try
      {
        ServiceError = null;
        return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,ChChapter,ChName";
      }
      catch (Exception ex)
      {
        ServiceError = ex.Message;
        System.Console.WriteLine("ERROR: " + ex.Message);
        return null;
      }
    }

    //---------------- ServiceEnd ---------------------------------

  }
}
