/*
 * Gives callers one set of static methods for reading, writing and searching Patient, Doctor and
 * Cure records in SQL Server. Most per-record methods map the incoming XMD* object to its MD*
 * counterpart with a *_VM2M mapper, call the matching MD* method with the connection string, and
 * map the result back with *_M2VM. Queries that can return several rows instead walk the MD* chain
 * linked through next with *_M2VMList. The search methods build SQL text from their arguments,
 * using SqlText and CureFilterSql for text taken from callers. The instance methods open their own
 * SqlConnection to count and empty each table, and every method with a ServiceError out parameter
 * sets it to null.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Data.SqlClient;
using Com.Torvilio.Patient;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Patient_WCF
{
/// <summary>
/// The only instance state is the sRN line break, so an instance is needed just for ClearAllDB and
/// the three *_ClearDB methods; every record operation is static.
/// </summary>
[Serializable]
public class Patient_WCF
{
    /// <summary>
    /// CRLF is added after each SQL statement and after each report line in ClearAllDB; inside the
    /// SQL batches it is only whitespace between the TRUNCATE and DBCC statements.
    /// </summary>
    private string sRN = "\r\n";

// 2021/03/10 XMDPatient
public string ClearAllDB(string connStr)
{
    // Clears Patient, then Doctor, then Cure, and writes one report line per table from the count
    // each call returns. With 5, 2 and 0 rows the text is "Clear MDPatient: 5", "Clear MDDoctor:
    // 2" and "Clear MDCure: 0", each ended by CRLF. An exception in one step leaves the later
    // tables untouched.
    string s = "";
    int n;
    n = this.XMDPatient_ClearDB(connStr);
    s += "Clear MDPatient: " + n.ToString() + this.sRN;
    n = this.XMDDoctor_ClearDB(connStr);
    s += "Clear MDDoctor: " + n.ToString() + this.sRN;
    n = this.XMDCure_ClearDB(connStr);
    s += "Clear MDCure: " + n.ToString() + this.sRN;
    return s;
}

/// <summary>
/// Returns how many rows Patient held just before it was emptied, because the count runs before the
/// truncate on the same open connection.
/// </summary>
public int XMDPatient_ClearDB(string connStr)
{
    string strCommand = "Select Count(*) from Patient " + this.sRN;
    // TRUNCATE TABLE removes every row in one statement, and DBCC CHECKIDENT with RESEED sets the
    // table's identity value back to 1; both statements go to the server as a single batch through
    // myCmd1.
    string strCommand1 = "Truncate Table Patient " + this.sRN;
    strCommand1 += "DBCC CHECKIDENT ('Patient', RESEED, 1) " + this.sRN;

    SqlConnection myConn = new SqlConnection(connStr);
    SqlCommand myCmd = new SqlCommand(strCommand, myConn);
    SqlCommand myCmd1 = new SqlCommand(strCommand1, myConn);
    myConn.Open();
    // SQL Server returns COUNT(*) as an int, so the direct cast succeeds; an empty table gives 0.
    int n = (int)myCmd.ExecuteScalar();
    int n1 = myCmd1.ExecuteNonQuery();
    myConn.Close();
    return n;
}

// 2021/03/10 XMDDoctor
public int XMDDoctor_ClearDB(string connStr)
{
    // Same count-then-truncate-and-reseed sequence as XMDPatient_ClearDB, applied to the Doctor
    // table.
    string strCommand = "Select Count(*) from Doctor " + this.sRN;
    string strCommand1 = "Truncate Table Doctor " + this.sRN;
    strCommand1 += "DBCC CHECKIDENT ('Doctor', RESEED, 1) " + this.sRN;

    SqlConnection myConn = new SqlConnection(connStr);
    SqlCommand myCmd = new SqlCommand(strCommand, myConn);
    SqlCommand myCmd1 = new SqlCommand(strCommand1, myConn);
    myConn.Open();
    int n = (int)myCmd.ExecuteScalar();
    int n1 = myCmd1.ExecuteNonQuery();
    myConn.Close();
    return n;
}

// 2021/03/10 XMDCure
public int XMDCure_ClearDB(string connStr)
{
    // Same count-then-truncate-and-reseed sequence as XMDPatient_ClearDB, applied to the Cure
    // table.
    string strCommand = "Select Count(*) from Cure " + this.sRN;
    string strCommand1 = "Truncate Table Cure " + this.sRN;
    strCommand1 += "DBCC CHECKIDENT ('Cure', RESEED, 1) " + this.sRN;

    SqlConnection myConn = new SqlConnection(connStr);
    SqlCommand myCmd = new SqlCommand(strCommand, myConn);
    SqlCommand myCmd1 = new SqlCommand(strCommand1, myConn);
    myConn.Open();
    int n = (int)myCmd.ExecuteScalar();
    int n1 = myCmd1.ExecuteNonQuery();
    myConn.Close();
    return n;
}


// 2021/03/10 XMDPatient
public static XMDPatient XMDPatient_AddDB(string connectStr, XMDPatient s, bool fChild, bool fCheckName, out string ServiceError)
{
    // The caller's object can change here: Patient_VM2M writes default header values into s when
    // its XCreateTime is null. The returned object is a new copy built from m after AddDB runs, so
    // any values AddDB sets on m appear only in the return value and not in s.
    ServiceError = null;
    MDPatient m = Patient_VM2M(s);
    m.AddDB(connectStr, fChild, fCheckName);
    return Patient_M2VM(m);
}

// 2021/03/10 XMDPatient
public static XMDPatient XMDPatient_EditDB(string connectStr, XMDPatient s, bool fChild, bool fCheckName, out string ServiceError)
{
    // Same map, call and map-back flow as XMDPatient_AddDB, except that EditDB is called; s may
    // still gain default header values.
    ServiceError = null;
    MDPatient m = Patient_VM2M(s);
    m.EditDB(connectStr, fChild, fCheckName);
    return Patient_M2VM(m);
}

// 2021/03/10 XMDPatient
public static void XMDPatient_EditListDB(string connectStr, ObservableCollection<XMDPatient> aList,
        bool fChild, bool fCheckName, out string ServiceError)
{
    // Each slot is overwritten with a new object mapped back from its edited MD copy, so the
    // ObservableCollection raises a replace notification per item, and references to the old items
    // keep their previous values. An empty list does nothing.
    ServiceError = null;
    for(int i = 0; i < aList.Count; i++) {
        MDPatient m = Patient_VM2M(aList[i]);
        m.EditDB(connectStr, fChild, fCheckName);
        aList[i] = Patient_M2VM(m);
    }
}

// 2021/03/10 XMDPatient
public static void XMDPatient_ResetLink(ObservableCollection<XMDPatient> aList, List<SubjectXX> aSubList)
{
    // Runs ResetLink against aSubList on an MD copy of each element and stores the mapped-back
    // copy in the same slot. No connection string is passed.
    for(int i = 0; i < aList.Count; i++) {
        MDPatient m = Patient_VM2M(aList[i]);
        m.ResetLink(aSubList);
        aList[i] = Patient_M2VM(m);
    }
}

// 2021/03/10 XMDPatient
public static int XMDPatient_DeleteDB(string connectStr, XMDPatient s, bool fChild, out string ServiceError)
{
    // Returns whatever int DeleteDB reports; fChild is passed through unchanged and no object is
    // mapped back.
    ServiceError = null;
    MDPatient m = Patient_VM2M(s);
    return m.DeleteDB(connectStr, fChild);
}

// 2021/03/10 XMDPatient
public static XMDPatient XMDPatient_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
{
    // Patient_M2VM copies m without looking at IDX, so even when no row matches iID the caller
    // gets an object holding whatever values GetDB left on m.
    ServiceError = null;
    MDPatient m = new MDPatient();
    m.GetDB(connectStr, iID, cLevel, maxLevel);
    return Patient_M2VM(m);
}

// 2021/03/10 XMDPatient
public static ObservableCollection<XMDPatient> XMDPatient_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
{
    // The result is converted as a chain: m is the head, and any further rows hang off its next
    // links.
    ServiceError = null;
    MDPatient m = new MDPatient();
    m.GetDBx(connectStr, IDX, cLevel, maxLevel);
    return Patient_M2VMList(m);
}

// 2021/03/10 XMDPatient
public static ObservableCollection<XMDPatient> XMDPatient_GetDBbyPar(string connectStr, int iPar,
                                           int cLevel, int maxLevel, out string ServiceError)
{
    // Rows are fetched by the parent index iPar, and the chain is converted under the same rules
    // as XMDPatient_GetDBx.
    ServiceError = null;
    MDPatient m = new MDPatient();
    m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
    return Patient_M2VMList(m);
}

// 2021/03/10 XMDPatient
public static ObservableCollection<XMDPatient> XMDPatient_ListDB(string connectStr, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
{
    // Any negative iParent or iStatus drops that condition, but XCurrent is always tested. For
    // iParent 3, iStatus -1 and iCurrent 1 the text becomes "SELECT * from Patient WHERE
    // XParent_IDX = 3 AND  XCurrent = 1". Each optional clause ends in AND, so it is always
    // followed by the XCurrent test.
    ServiceError = null;
    MDPatient m = new MDPatient();
    string strSql = "SELECT * from Patient WHERE ";
    if (iParent >= 0) strSql += " XParent_IDX = " + iParent.ToString() + " AND ";
    if (iStatus >= 0) strSql += " XStatus = " + iStatus.ToString() + " AND ";
    strSql += " XCurrent = " + iCurrent.ToString();
    m.GetDBbySql(connectStr, strSql, cLevel, maxLevel);
    return Patient_M2VMList(m);
}

// 2021/03/10 XMDPatient
public static ObservableCollection<XMDPatient> XMDPatient_GetDBbySql(string connectStr, string myQuery,
                                                    int cLevel, int maxLevel, out string ServiceError)
{
    // myQuery goes to GetDBbySql exactly as given.
    ServiceError = null;
    MDPatient m = new MDPatient();
    m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
    return Patient_M2VMList(m);
}

// 2021/03/10 XMDPatient
public static XMDPatient XMDPatient_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
{
    // This is the single-row header counterpart of XMDPatient_GetDB, and it too returns an object
    // even when nothing matched.
    ServiceError = null;
    MDPatient m = new MDPatient();
    m.GetDBHead(connectStr, iID, cLevel, maxLevel);
    return Patient_M2VM(m);
}

// 2021/03/10 XMDPatient
public static ObservableCollection<XMDPatient> XMDPatient_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    MDPatient m = new MDPatient();
    m.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
    return Patient_M2VMList(m);
}

// 2021/03/10 XMDPatient
public static string XMDPatient_GetDBHeadFields(out string ServiceError)
{
    // Returns the same column list that XMDPatient_ListDBHead writes into its SELECT, so changing
    // one without the other makes them disagree.
    ServiceError = null;
    return "IDX,XParent_IDX,XCreateTime,XTime,XReadPrvg,XWritePrvg,XCurrent,XStatus";
}

// 2021/03/10 XMDPatient
public static ObservableCollection<XMDPatient> XMDPatient_ListDBHead(string connectStr, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    MDPatient m = new MDPatient();
    // Asks only for the header columns and then applies the same optional parent and status
    // filters as XMDPatient_ListDB, with XCurrent always tested.
    string strSql = "SELECT " + "IDX,XParent_IDX,XCreateTime,XTime,XReadPrvg,XWritePrvg,XCurrent,XStatus" + " from Patient WHERE ";
    if (iParent >= 0) strSql += " XParent_IDX = " + iParent.ToString() + " AND ";
    if (iStatus >= 0) strSql += " XStatus = " + iStatus.ToString() + " AND ";
    strSql += " XCurrent = " + iCurrent.ToString();
    m.GetDBHeadbySql(connectStr, strSql, cLevel, maxLevel);
    return Patient_M2VMList(m);
}

// 2021/03/10 XMDPatient
public static ObservableCollection<XMDPatient> XMDPatient_GetDBHeadbyFilter(string connectStr, string sFilter,
                                                   int cLevel,
                                                   int maxLevel, out string ServiceError)
{
    // sFilter goes to GetDBHeadbyFilter unchanged; how it is applied is decided there.
    ServiceError = null;
    MDPatient m = new MDPatient();
    m.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
    return Patient_M2VMList(m);
}

// 2021/03/10 XMDPatient
public static ObservableCollection<XMDPatient> XMDPatient_GetDBHeadbyFilterX(string connectStr, string sFilter,
                                                   bool IsDistinct, int nMax, int cLevel,
                                                   int maxLevel, out string ServiceError)
{
    // IsDistinct and nMax go straight to GetDBHeadbyFilterX; nMax is not clamped here, unlike in
    // the search methods.
    ServiceError = null;
    MDPatient m = new MDPatient();
    m.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax,
                cLevel, maxLevel);
    return Patient_M2VMList(m);
}

// 2021/03/10 XMDPatient
public static ObservableCollection<XMDPatient> XMDPatient_GetDBHeadbySqlX(string connectStr, string sQuery,
                                                int cLevel,
                                                int maxLevel, out string ServiceError)
{
    // sQuery goes to GetDBHeadbySqlX unchanged, and the resulting chain is converted.
    ServiceError = null;
    MDPatient m = new MDPatient();
    m.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
    return Patient_M2VMList(m);
}


// 2021/03/10 XMDPatient
public static ObservableCollection<XMDPatient> XMDPatient_GetDBHeadbySql(string connectStr,
                                                    string myQuery,
                                                    int cLevel, int maxLevel, out string ServiceError)
{
    // Header query variant that sends myQuery unchanged to GetDBHeadbySql.
    ServiceError = null;
    MDPatient m = new MDPatient();
    m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
    return Patient_M2VMList(m);
}

// 2021/03/10 XMDPatient
static public MDPatient Patient_VM2M(XMDPatient s)
{
    // Builds a new MDPatient from the view object. Every write path (add, edit, delete, link
    // reset) goes through here, so the default-filling below applies to all of them.
    MDPatient d = new MDPatient();
    d.IDX = s.IDX;
    d.XParent_IDX = s.XParent_IDX;
    // When XCreateTime is null, both timestamps get the current time and the four header numbers
    // get fixed defaults. These are written onto s itself before the copy, so the caller's object
    // keeps them.
    if ((s.XCreateTime == null)) {
        s.XCreateTime = DateTime.Now;
        s.XTime = DateTime.Now;
        s.XReadPrvg = 2;
        s.XWritePrvg = 6;
        s.XCurrent = 1;
        s.XStatus = 2;
    }
    d.XCreateTime = s.XCreateTime;
    d.XTime = s.XTime;
    d.XReadPrvg = s.XReadPrvg;
    d.XWritePrvg = s.XWritePrvg;
    d.XCurrent = s.XCurrent;
    d.XStatus = s.XStatus;
    // Text fields are turned from null into empty strings here and in both mapping methods back,
    // so neither side ever carries null text; ID and Age are copied as they are.
    d.ID = s.ID;
    d.PCase = ((s.PCase != null) ? s.PCase : "");
    d.Name = ((s.Name != null) ? s.Name : "");
    d.Sex = ((s.Sex != null) ? s.Sex : "");
    d.BirthDay = ((s.BirthDay != null) ? s.BirthDay : "");
    d.Age = s.Age;
    d.Address = ((s.Address != null) ? s.Address : "");
    d.Phone = ((s.Phone != null) ? s.Phone : "");
    d.Note = ((s.Note != null) ? s.Note : "");
    return d;
}

// 2021/03/10 XMDPatient
static public XMDPatient Patient_M2VM(MDPatient s)
{
    // Copies every field with no defaults filled in; a null s throws on the first field access.
    XMDPatient d = new XMDPatient();
    d.IDX = s.IDX;
    d.XParent_IDX = s.XParent_IDX;
    d.XCreateTime = s.XCreateTime;
    d.XTime = s.XTime;
    d.XReadPrvg = s.XReadPrvg;
    d.XWritePrvg = s.XWritePrvg;
    d.XCurrent = s.XCurrent;
    d.XStatus = s.XStatus;
    d.ID = s.ID;
    d.PCase = ((s.PCase != null) ? s.PCase : "");
    d.Name = ((s.Name != null) ? s.Name : "");
    d.Sex = ((s.Sex != null) ? s.Sex : "");
    d.BirthDay = ((s.BirthDay != null) ? s.BirthDay : "");
    d.Age = s.Age;
    d.Address = ((s.Address != null) ? s.Address : "");
    d.Phone = ((s.Phone != null) ? s.Phone : "");
    d.Note = ((s.Note != null) ? s.Note : "");
    return d;
}

// 2021/03/10 XMDPatient
static public ObservableCollection<XMDPatient> Patient_M2VMList(MDPatient s)
{
    // Null comes back only for a null head. The wrappers always pass a new object, so from them
    // the caller gets a collection, possibly empty.
    if ((s == null)) return null;
    else {
        ObservableCollection<XMDPatient> alist = new ObservableCollection<XMDPatient>();
        // The walk stops at the first node whose IDX is not positive, so a chain with IDX values
        // 7, 9, 0, 12 yields two items. A head with IDX 0 gives an empty collection.
        for(; (s != null) && (s.IDX > 0); s = s.next) {
            XMDPatient d = new XMDPatient();
            d.IDX = s.IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            d.ID = s.ID;
            d.PCase = ((s.PCase != null) ? s.PCase : "");
            d.Name = ((s.Name != null) ? s.Name : "");
            d.Sex = ((s.Sex != null) ? s.Sex : "");
            d.BirthDay = ((s.BirthDay != null) ? s.BirthDay : "");
            d.Age = s.Age;
            d.Address = ((s.Address != null) ? s.Address : "");
            d.Phone = ((s.Phone != null) ? s.Phone : "");
            d.Note = ((s.Note != null) ? s.Note : "");
            alist.Add(d);
        }
        return alist;
    }
}

// 2021/03/10 XMDPatient
static public MDPatient Patient_VM2MList(ObservableCollection<XMDPatient> aList)
{
    // A null or empty collection gives null rather than a chain.
    if ((aList == null) || (aList.Count <= 0)) return null;
    else {
        // d1 keeps the head of the chain being built and d2 its current tail.
        MDPatient d1 = null;
        MDPatient d2 = null;
        foreach(XMDPatient s in aList) {
            MDPatient d = Patient_VM2M(s);
            // d2 is null only on the first pass, which makes that node the head; each later node
            // is linked to the tail's next, so the chain keeps the list order.
            if ((d2 == null)) d1 = d;
            else d2.next = d;
            d2 = d;
        }
        return d1;
    }
}

// 2021/03/10 XMDDoctor
public static XMDDoctor XMDDoctor_AddDB(string connectStr, XMDDoctor s, bool fChild, bool fCheckName, out string ServiceError)
{
    // Same flow as XMDPatient_AddDB for Doctor records; s may gain default header values through
    // Doctor_VM2M.
    ServiceError = null;
    MDDoctor m = Doctor_VM2M(s);
    m.AddDB(connectStr, fChild, fCheckName);
    return Doctor_M2VM(m);
}

// 2021/03/10 XMDDoctor
public static XMDDoctor XMDDoctor_EditDB(string connectStr, XMDDoctor s, bool fChild, bool fCheckName, out string ServiceError)
{
    // Same flow as XMDPatient_EditDB for Doctor records.
    ServiceError = null;
    MDDoctor m = Doctor_VM2M(s);
    m.EditDB(connectStr, fChild, fCheckName);
    return Doctor_M2VM(m);
}

// 2021/03/10 XMDDoctor
public static void XMDDoctor_EditListDB(string connectStr, ObservableCollection<XMDDoctor> aList,
        bool fChild, bool fCheckName, out string ServiceError)
{
    // Each slot is replaced with a new mapped-back object after EditDB, as in
    // XMDPatient_EditListDB.
    ServiceError = null;
    for(int i = 0; i < aList.Count; i++) {
        MDDoctor m = Doctor_VM2M(aList[i]);
        m.EditDB(connectStr, fChild, fCheckName);
        aList[i] = Doctor_M2VM(m);
    }
}

// 2021/03/10 XMDDoctor
public static void XMDDoctor_ResetLink(ObservableCollection<XMDDoctor> aList, List<SubjectXX> aSubList)
{
    // Runs ResetLink on an MD copy of each doctor and stores the copy mapped back in the same
    // slot.
    for(int i = 0; i < aList.Count; i++) {
        MDDoctor m = Doctor_VM2M(aList[i]);
        m.ResetLink(aSubList);
        aList[i] = Doctor_M2VM(m);
    }
}

// 2021/03/10 XMDDoctor
public static int XMDDoctor_DeleteDB(string connectStr, XMDDoctor s, bool fChild, out string ServiceError)
{
    // Returns whatever int DeleteDB reports.
    ServiceError = null;
    MDDoctor m = Doctor_VM2M(s);
    return m.DeleteDB(connectStr, fChild);
}

// 2021/03/10 XMDDoctor
public static XMDDoctor XMDDoctor_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
{
    // Returns an object even when no row matches iID, because Doctor_M2VM does not check IDX.
    ServiceError = null;
    MDDoctor m = new MDDoctor();
    m.GetDB(connectStr, iID, cLevel, maxLevel);
    return Doctor_M2VM(m);
}

// 2021/03/10 XMDDoctor
public static ObservableCollection<XMDDoctor> XMDDoctor_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
{
    // The result is converted as a chain headed by m.
    ServiceError = null;
    MDDoctor m = new MDDoctor();
    m.GetDBx(connectStr, IDX, cLevel, maxLevel);
    return Doctor_M2VMList(m);
}

// 2021/03/10 XMDDoctor
public static ObservableCollection<XMDDoctor> XMDDoctor_GetDBbyPar(string connectStr, int iPar,
                                           int cLevel, int maxLevel, out string ServiceError)
{
    // Rows are fetched by the parent index iPar and converted as a chain.
    ServiceError = null;
    MDDoctor m = new MDDoctor();
    m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
    return Doctor_M2VMList(m);
}

// 2021/03/10 XMDDoctor
public static ObservableCollection<XMDDoctor> XMDDoctor_ListDB(string connectStr, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
{
    // Negative iParent or iStatus drops that filter; XCurrent is always tested, which keeps the
    // trailing AND valid.
    ServiceError = null;
    MDDoctor m = new MDDoctor();
    string strSql = "SELECT * from Doctor WHERE ";
    if (iParent >= 0) strSql += " XParent_IDX = " + iParent.ToString() + " AND ";
    if (iStatus >= 0) strSql += " XStatus = " + iStatus.ToString() + " AND ";
    strSql += " XCurrent = " + iCurrent.ToString();
    m.GetDBbySql(connectStr, strSql, cLevel, maxLevel);
    return Doctor_M2VMList(m);
}

// 2021/03/10 XMDDoctor
public static ObservableCollection<XMDDoctor> XMDDoctor_GetDBbySql(string connectStr, string myQuery,
                                                    int cLevel, int maxLevel, out string ServiceError)
{
    // myQuery is passed through unchanged.
    ServiceError = null;
    MDDoctor m = new MDDoctor();
    m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
    return Doctor_M2VMList(m);
}

// 2021/03/10 XMDDoctor
public static XMDDoctor XMDDoctor_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
{
    // Single-row header fetch; the result is mapped without an IDX check.
    ServiceError = null;
    MDDoctor m = new MDDoctor();
    m.GetDBHead(connectStr, iID, cLevel, maxLevel);
    return Doctor_M2VM(m);
}

// 2021/03/10 XMDDoctor
public static ObservableCollection<XMDDoctor> XMDDoctor_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    MDDoctor m = new MDDoctor();
    m.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
    return Doctor_M2VMList(m);
}

// 2021/03/10 XMDDoctor
public static string XMDDoctor_GetDBHeadFields(out string ServiceError)
{
    // Must match the column list in XMDDoctor_ListDBHead.
    ServiceError = null;
    return "IDX,XParent_IDX,XCreateTime,XTime,XReadPrvg,XWritePrvg,XCurrent,XStatus";
}

// 2021/03/10 XMDDoctor
public static ObservableCollection<XMDDoctor> XMDDoctor_ListDBHead(string connectStr, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    MDDoctor m = new MDDoctor();
    // Only the header columns are requested; the filters follow the same rules as
    // XMDDoctor_ListDB.
    string strSql = "SELECT " + "IDX,XParent_IDX,XCreateTime,XTime,XReadPrvg,XWritePrvg,XCurrent,XStatus" + " from Doctor WHERE ";
    if (iParent >= 0) strSql += " XParent_IDX = " + iParent.ToString() + " AND ";
    if (iStatus >= 0) strSql += " XStatus = " + iStatus.ToString() + " AND ";
    strSql += " XCurrent = " + iCurrent.ToString();
    m.GetDBHeadbySql(connectStr, strSql, cLevel, maxLevel);
    return Doctor_M2VMList(m);
}

// 2021/03/10 XMDDoctor
public static ObservableCollection<XMDDoctor> XMDDoctor_GetDBHeadbyFilter(string connectStr, string sFilter,
                                                   int cLevel,
                                                   int maxLevel, out string ServiceError)
{
    // sFilter is passed through unchanged.
    ServiceError = null;
    MDDoctor m = new MDDoctor();
    m.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
    return Doctor_M2VMList(m);
}

// 2021/03/10 XMDDoctor
public static ObservableCollection<XMDDoctor> XMDDoctor_GetDBHeadbyFilterX(string connectStr, string sFilter,
                                                   bool IsDistinct, int nMax, int cLevel,
                                                   int maxLevel, out string ServiceError)
{
    // nMax and IsDistinct go through without clamping.
    ServiceError = null;
    MDDoctor m = new MDDoctor();
    m.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax,
                cLevel, maxLevel);
    return Doctor_M2VMList(m);
}

// 2021/03/10 XMDDoctor
public static ObservableCollection<XMDDoctor> XMDDoctor_GetDBHeadbySqlX(string connectStr, string sQuery,
                                                int cLevel,
                                                int maxLevel, out string ServiceError)
{
    // sQuery is passed through unchanged.
    ServiceError = null;
    MDDoctor m = new MDDoctor();
    m.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
    return Doctor_M2VMList(m);
}


// 2021/03/10 XMDDoctor
public static ObservableCollection<XMDDoctor> XMDDoctor_GetDBHeadbySql(string connectStr,
                                                    string myQuery,
                                                    int cLevel, int maxLevel, out string ServiceError)
{
    // myQuery is passed through unchanged.
    ServiceError = null;
    MDDoctor m = new MDDoctor();
    m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
    return Doctor_M2VMList(m);
}

// 2021/03/10 XMDDoctor
static public MDDoctor Doctor_VM2M(XMDDoctor s)
{
    // Mirrors Patient_VM2M, including the write-back of default header values into s; Doctor
    // records carry Speciality and have no PCase.
    MDDoctor d = new MDDoctor();
    d.IDX = s.IDX;
    d.XParent_IDX = s.XParent_IDX;
    // A null XCreateTime brings in the current time and the same fixed header defaults used for
    // patients, written onto s as well.
    if ((s.XCreateTime == null)) {
        s.XCreateTime = DateTime.Now;
        s.XTime = DateTime.Now;
        s.XReadPrvg = 2;
        s.XWritePrvg = 6;
        s.XCurrent = 1;
        s.XStatus = 2;
    }
    d.XCreateTime = s.XCreateTime;
    d.XTime = s.XTime;
    d.XReadPrvg = s.XReadPrvg;
    d.XWritePrvg = s.XWritePrvg;
    d.XCurrent = s.XCurrent;
    d.XStatus = s.XStatus;
    d.ID = s.ID;
    d.Name = ((s.Name != null) ? s.Name : "");
    d.Sex = ((s.Sex != null) ? s.Sex : "");
    d.BirthDay = ((s.BirthDay != null) ? s.BirthDay : "");
    d.Age = s.Age;
    d.Address = ((s.Address != null) ? s.Address : "");
    d.Phone = ((s.Phone != null) ? s.Phone : "");
    d.Note = ((s.Note != null) ? s.Note : "");
    d.Speciality = ((s.Speciality != null) ? s.Speciality : "");
    return d;
}

// 2021/03/10 XMDDoctor
static public XMDDoctor Doctor_M2VM(MDDoctor s)
{
    // Plain copy back with null text changed to empty; a null s throws.
    XMDDoctor d = new XMDDoctor();
    d.IDX = s.IDX;
    d.XParent_IDX = s.XParent_IDX;
    d.XCreateTime = s.XCreateTime;
    d.XTime = s.XTime;
    d.XReadPrvg = s.XReadPrvg;
    d.XWritePrvg = s.XWritePrvg;
    d.XCurrent = s.XCurrent;
    d.XStatus = s.XStatus;
    d.ID = s.ID;
    d.Name = ((s.Name != null) ? s.Name : "");
    d.Sex = ((s.Sex != null) ? s.Sex : "");
    d.BirthDay = ((s.BirthDay != null) ? s.BirthDay : "");
    d.Age = s.Age;
    d.Address = ((s.Address != null) ? s.Address : "");
    d.Phone = ((s.Phone != null) ? s.Phone : "");
    d.Note = ((s.Note != null) ? s.Note : "");
    d.Speciality = ((s.Speciality != null) ? s.Speciality : "");
    return d;
}

// 2021/03/10 XMDDoctor
static public ObservableCollection<XMDDoctor> Doctor_M2VMList(MDDoctor s)
{
    // Null comes back only for a null head.
    if ((s == null)) return null;
    else {
        ObservableCollection<XMDDoctor> alist = new ObservableCollection<XMDDoctor>();
        // Stops at the first node that is null or has a non-positive IDX, as in Patient_M2VMList.
        for(; (s != null) && (s.IDX > 0); s = s.next) {
            XMDDoctor d = new XMDDoctor();
            d.IDX = s.IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            d.ID = s.ID;
            d.Name = ((s.Name != null) ? s.Name : "");
            d.Sex = ((s.Sex != null) ? s.Sex : "");
            d.BirthDay = ((s.BirthDay != null) ? s.BirthDay : "");
            d.Age = s.Age;
            d.Address = ((s.Address != null) ? s.Address : "");
            d.Phone = ((s.Phone != null) ? s.Phone : "");
            d.Note = ((s.Note != null) ? s.Note : "");
            d.Speciality = ((s.Speciality != null) ? s.Speciality : "");
            alist.Add(d);
        }
        return alist;
    }
}

// 2021/03/10 XMDDoctor
static public MDDoctor Doctor_VM2MList(ObservableCollection<XMDDoctor> aList)
{
    // Builds a chain in list order; a null or empty list gives null.
    if ((aList == null) || (aList.Count <= 0)) return null;
    else {
        MDDoctor d1 = null;
        MDDoctor d2 = null;
        foreach(XMDDoctor s in aList) {
            MDDoctor d = Doctor_VM2M(s);
            if ((d2 == null)) d1 = d;
            else d2.next = d;
            d2 = d;
        }
        return d1;
    }
}

// 2021/03/10 XMDCure
public static XMDCure XMDCure_AddDB(string connectStr, XMDCure s, bool fChild, bool fCheckName, out string ServiceError)
{
    // Same flow as XMDPatient_AddDB for Cure records; s may gain default header values.
    ServiceError = null;
    MDCure m = Cure_VM2M(s);
    m.AddDB(connectStr, fChild, fCheckName);
    return Cure_M2VM(m);
}

// 2021/03/10 XMDCure
public static XMDCure XMDCure_EditDB(string connectStr, XMDCure s, bool fChild, bool fCheckName, out string ServiceError)
{
    // Same flow as XMDPatient_EditDB for Cure records.
    ServiceError = null;
    MDCure m = Cure_VM2M(s);
    m.EditDB(connectStr, fChild, fCheckName);
    return Cure_M2VM(m);
}

// 2021/03/10 XMDCure
public static void XMDCure_EditListDB(string connectStr, ObservableCollection<XMDCure> aList,
        bool fChild, bool fCheckName, out string ServiceError)
{
    // Each slot is replaced with a new mapped-back object after EditDB.
    ServiceError = null;
    for(int i = 0; i < aList.Count; i++) {
        MDCure m = Cure_VM2M(aList[i]);
        m.EditDB(connectStr, fChild, fCheckName);
        aList[i] = Cure_M2VM(m);
    }
}

// 2021/03/10 XMDCure
public static void XMDCure_ResetLink(ObservableCollection<XMDCure> aList, List<SubjectXX> aSubList)
{
    // Runs ResetLink on an MD copy of each Cure item and stores the copy mapped back in the same
    // slot.
    for(int i = 0; i < aList.Count; i++) {
        MDCure m = Cure_VM2M(aList[i]);
        m.ResetLink(aSubList);
        aList[i] = Cure_M2VM(m);
    }
}

// 2021/03/10 XMDCure
public static int XMDCure_DeleteDB(string connectStr, XMDCure s, bool fChild, out string ServiceError)
{
    // Returns whatever int DeleteDB reports.
    ServiceError = null;
    MDCure m = Cure_VM2M(s);
    return m.DeleteDB(connectStr, fChild);
}

// 2021/03/10 XMDCure
public static XMDCure XMDCure_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
{
    // Returns an object even when nothing matched iID.
    ServiceError = null;
    MDCure m = new MDCure();
    m.GetDB(connectStr, iID, cLevel, maxLevel);
    return Cure_M2VM(m);
}

// 2021/03/10 XMDCure
public static ObservableCollection<XMDCure> XMDCure_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
{
    // The result is converted as a chain headed by m.
    ServiceError = null;
    MDCure m = new MDCure();
    m.GetDBx(connectStr, IDX, cLevel, maxLevel);
    return Cure_M2VMList(m);
}

// 2021/03/10 XMDCure
public static ObservableCollection<XMDCure> XMDCure_GetDBbyPar(string connectStr, int iPar,
                                           int cLevel, int maxLevel, out string ServiceError)
{
    // Rows are fetched by the parent index iPar.
    ServiceError = null;
    MDCure m = new MDCure();
    m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
    return Cure_M2VMList(m);
}

// 2021/03/10 XMDCure
public static ObservableCollection<XMDCure> XMDCure_ListDB(string connectStr, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
{
    // Negative iParent or iStatus drops that filter; XCurrent is always tested.
    ServiceError = null;
    MDCure m = new MDCure();
    string strSql = "SELECT * from Cure WHERE ";
    if (iParent >= 0) strSql += " XParent_IDX = " + iParent.ToString() + " AND ";
    if (iStatus >= 0) strSql += " XStatus = " + iStatus.ToString() + " AND ";
    strSql += " XCurrent = " + iCurrent.ToString();
    m.GetDBbySql(connectStr, strSql, cLevel, maxLevel);
    return Cure_M2VMList(m);
}

// 2021/03/10 XMDCure
public static ObservableCollection<XMDCure> XMDCure_GetDBbySql(string connectStr, string myQuery,
                                                    int cLevel, int maxLevel, out string ServiceError)
{
    // myQuery is passed through unchanged.
    ServiceError = null;
    MDCure m = new MDCure();
    m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
    return Cure_M2VMList(m);
}

// 2021/03/10 XMDCure
public static XMDCure XMDCure_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
{
    // Single-row header fetch with no IDX check on the result.
    ServiceError = null;
    MDCure m = new MDCure();
    m.GetDBHead(connectStr, iID, cLevel, maxLevel);
    return Cure_M2VM(m);
}

// 2021/03/10 XMDCure
public static ObservableCollection<XMDCure> XMDCure_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    MDCure m = new MDCure();
    m.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
    return Cure_M2VMList(m);
}

// 2021/03/10 XMDCure
public static string XMDCure_GetDBHeadFields(out string ServiceError)
{
    // Must match the column list in XMDCure_ListDBHead.
    ServiceError = null;
    return "IDX,XParent_IDX,XCreateTime,XTime,XReadPrvg,XWritePrvg,XCurrent,XStatus";
}

// 2021/03/10 XMDCure
public static ObservableCollection<XMDCure> XMDCure_ListDBHead(string connectStr, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
{
    // Only the header columns are requested, with the same filter rules as XMDCure_ListDB.
    ServiceError = null;
    MDCure m = new MDCure();
    string strSql = "SELECT " + "IDX,XParent_IDX,XCreateTime,XTime,XReadPrvg,XWritePrvg,XCurrent,XStatus" + " from Cure WHERE ";
    if (iParent >= 0) strSql += " XParent_IDX = " + iParent.ToString() + " AND ";
    if (iStatus >= 0) strSql += " XStatus = " + iStatus.ToString() + " AND ";
    strSql += " XCurrent = " + iCurrent.ToString();
    m.GetDBHeadbySql(connectStr, strSql, cLevel, maxLevel);
    return Cure_M2VMList(m);
}

// 2021/03/10 XMDCure
public static ObservableCollection<XMDCure> XMDCure_GetDBHeadbyFilter(string connectStr, string sFilter,
                                                   int cLevel,
                                                   int maxLevel, out string ServiceError)
{
    // sFilter is passed through unchanged.
    ServiceError = null;
    MDCure m = new MDCure();
    m.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
    return Cure_M2VMList(m);
}

// 2021/03/10 XMDCure
public static ObservableCollection<XMDCure> XMDCure_GetDBHeadbyFilterX(string connectStr, string sFilter,
                                                   bool IsDistinct, int nMax, int cLevel,
                                                   int maxLevel, out string ServiceError)
{
    // nMax and IsDistinct go through without clamping.
    ServiceError = null;
    MDCure m = new MDCure();
    m.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax,
                cLevel, maxLevel);
    return Cure_M2VMList(m);
}

// 2021/03/10 XMDCure
public static ObservableCollection<XMDCure> XMDCure_GetDBHeadbySqlX(string connectStr, string sQuery,
                                                int cLevel,
                                                int maxLevel, out string ServiceError)
{
    // sQuery is passed through unchanged.
    ServiceError = null;
    MDCure m = new MDCure();
    m.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
    return Cure_M2VMList(m);
}


// 2021/03/10 XMDCure
public static ObservableCollection<XMDCure> XMDCure_GetDBHeadbySql(string connectStr,
                                                    string myQuery,
                                                    int cLevel, int maxLevel, out string ServiceError)
{
    // myQuery is passed through unchanged.
    ServiceError = null;
    MDCure m = new MDCure();
    m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
    return Cure_M2VMList(m);
}

// 2021/03/10 XMDCure
static public MDCure Cure_VM2M(XMDCure s)
{
    // Mirrors Patient_VM2M for Cure records, including the write-back of default header values
    // into s.
    MDCure d = new MDCure();
    d.IDX = s.IDX;
    d.XParent_IDX = s.XParent_IDX;
    if ((s.XCreateTime == null)) {
        s.XCreateTime = DateTime.Now;
        s.XTime = DateTime.Now;
        s.XReadPrvg = 2;
        s.XWritePrvg = 6;
        s.XCurrent = 1;
        s.XStatus = 2;
    }
    d.XCreateTime = s.XCreateTime;
    d.XTime = s.XTime;
    d.XReadPrvg = s.XReadPrvg;
    d.XWritePrvg = s.XWritePrvg;
    d.XCurrent = s.XCurrent;
    d.XStatus = s.XStatus;
    d.ID = s.ID;
    // VisitDate is copied as is, null included; unlike the text fields it never receives a
    // default.
    if (s.VisitDate != null) d.VisitDate = s.VisitDate; else d.VisitDate = null;
    d.Seq = s.Seq;
    d.MainApply = ((s.MainApply != null) ? s.MainApply : "");
    d.History = ((s.History != null) ? s.History : "");
    d.PhysicalExam = ((s.PhysicalExam != null) ? s.PhysicalExam : "");
    d.Tongue = ((s.Tongue != null) ? s.Tongue : "");
    d.Pulse = ((s.Pulse != null) ? s.Pulse : "");
    d.Allergy = ((s.Allergy != null) ? s.Allergy : "");
    d.ChemCheck = ((s.ChemCheck != null) ? s.ChemCheck : "");
    d.Symptom = ((s.Symptom != null) ? s.Symptom : "");
    d.CurePlan = ((s.CurePlan != null) ? s.CurePlan : "");
    d.CurrentHandle = ((s.CurrentHandle != null) ? s.CurrentHandle : "");
    d.ChineseMDDiag = ((s.ChineseMDDiag != null) ? s.ChineseMDDiag : "");
    d.WesternMDDiag = ((s.WesternMDDiag != null) ? s.WesternMDDiag : "");
    d.CureMethod = ((s.CureMethod != null) ? s.CureMethod : "");
    d.Drug = ((s.Drug != null) ? s.Drug : "");
    d.Future = ((s.Future != null) ? s.Future : "");
    d.Note = ((s.Note != null) ? s.Note : "");
    // Doctor_IDX is copied as a plain number; nothing here checks that a matching Doctor row
    // exists.
    d.Doctor_IDX = s.Doctor_IDX;
    return d;
}

// 2021/03/10 XMDCure
static public XMDCure Cure_M2VM(MDCure s)
{
    // Plain copy back; VisitDate may stay null while the text fields become empty strings.
    XMDCure d = new XMDCure();
    d.IDX = s.IDX;
    d.XParent_IDX = s.XParent_IDX;
    d.XCreateTime = s.XCreateTime;
    d.XTime = s.XTime;
    d.XReadPrvg = s.XReadPrvg;
    d.XWritePrvg = s.XWritePrvg;
    d.XCurrent = s.XCurrent;
    d.XStatus = s.XStatus;
    d.ID = s.ID;
    if (s.VisitDate != null) d.VisitDate = s.VisitDate; else d.VisitDate = null;
    d.Seq = s.Seq;
    d.MainApply = ((s.MainApply != null) ? s.MainApply : "");
    d.History = ((s.History != null) ? s.History : "");
    d.PhysicalExam = ((s.PhysicalExam != null) ? s.PhysicalExam : "");
    d.Tongue = ((s.Tongue != null) ? s.Tongue : "");
    d.Pulse = ((s.Pulse != null) ? s.Pulse : "");
    d.Allergy = ((s.Allergy != null) ? s.Allergy : "");
    d.ChemCheck = ((s.ChemCheck != null) ? s.ChemCheck : "");
    d.Symptom = ((s.Symptom != null) ? s.Symptom : "");
    d.CurePlan = ((s.CurePlan != null) ? s.CurePlan : "");
    d.CurrentHandle = ((s.CurrentHandle != null) ? s.CurrentHandle : "");
    d.ChineseMDDiag = ((s.ChineseMDDiag != null) ? s.ChineseMDDiag : "");
    d.WesternMDDiag = ((s.WesternMDDiag != null) ? s.WesternMDDiag : "");
    d.CureMethod = ((s.CureMethod != null) ? s.CureMethod : "");
    d.Drug = ((s.Drug != null) ? s.Drug : "");
    d.Future = ((s.Future != null) ? s.Future : "");
    d.Note = ((s.Note != null) ? s.Note : "");
    d.Doctor_IDX = s.Doctor_IDX;
    return d;
}

// 2021/03/10 XMDCure
static public ObservableCollection<XMDCure> Cure_M2VMList(MDCure s)
{
    if ((s == null)) return null;
    else {
        ObservableCollection<XMDCure> alist = new ObservableCollection<XMDCure>();
        // Same stop rule as Patient_M2VMList: the walk ends at a null node or at the first IDX
        // that is not positive.
        for(; (s != null) && (s.IDX > 0); s = s.next) {
            XMDCure d = new XMDCure();
            d.IDX = s.IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            d.ID = s.ID;
            if (s.VisitDate != null) d.VisitDate = s.VisitDate; else d.VisitDate = null;
            d.Seq = s.Seq;
            d.MainApply = ((s.MainApply != null) ? s.MainApply : "");
            d.History = ((s.History != null) ? s.History : "");
            d.PhysicalExam = ((s.PhysicalExam != null) ? s.PhysicalExam : "");
            d.Tongue = ((s.Tongue != null) ? s.Tongue : "");
            d.Pulse = ((s.Pulse != null) ? s.Pulse : "");
            d.Allergy = ((s.Allergy != null) ? s.Allergy : "");
            d.ChemCheck = ((s.ChemCheck != null) ? s.ChemCheck : "");
            d.Symptom = ((s.Symptom != null) ? s.Symptom : "");
            d.CurePlan = ((s.CurePlan != null) ? s.CurePlan : "");
            d.CurrentHandle = ((s.CurrentHandle != null) ? s.CurrentHandle : "");
            d.ChineseMDDiag = ((s.ChineseMDDiag != null) ? s.ChineseMDDiag : "");
            d.WesternMDDiag = ((s.WesternMDDiag != null) ? s.WesternMDDiag : "");
            d.CureMethod = ((s.CureMethod != null) ? s.CureMethod : "");
            d.Drug = ((s.Drug != null) ? s.Drug : "");
            d.Future = ((s.Future != null) ? s.Future : "");
            d.Note = ((s.Note != null) ? s.Note : "");
            d.Doctor_IDX = s.Doctor_IDX;
            alist.Add(d);
        }
        return alist;
    }
}

// 2021/03/10 XMDCure
static public MDCure Cure_VM2MList(ObservableCollection<XMDCure> aList)
{
    // Builds a chain in list order; a null or empty list gives null.
    if ((aList == null) || (aList.Count <= 0)) return null;
    else {
        MDCure d1 = null;
        MDCure d2 = null;
        foreach(XMDCure s in aList) {
            MDCure d = Cure_VM2M(s);
            if ((d2 == null)) d1 = d;
            else d2.next = d;
            d2 = d;
        }
        return d1;
    }
}

    // 2021/03/17 XMDPatient
    public static ObservableCollection<XMDPatient> XMDPatient_SearchDB(string connectStr, 
                                       int ID,
                                       string sName, string sSex,
                                       int iBegAge, int iEndAge, int iBegIdx,
                                       int nMax, int iCurrent,
                                       out string ServiceError)
    {
        // Searches current Patient rows. At most nMax rows come back, in ID, Name, Sex order.
        ServiceError = null;
        MDPatient m = new MDPatient();
        // Keeps the row cap between 1 and 500: 0 or less becomes 100, so nMax -5 gives TOP 100,
        // and nMax 800 gives TOP 500.
        if (nMax <= 0) nMax = 100;
        else if (nMax > 500) nMax = 500;
        string strSql = "SELECT TOP " + nMax.ToString() + " * from Patient WHERE ";
        // XCurrent is always tested, so the optional clauses below can each begin with AND.
        strSql += " XCurrent = " + iCurrent.ToString();
        if(iBegIdx > 0)       strSql += " AND IDX >= " + iBegIdx.ToString();
        // ID sets a lower bound, not an exact match: ID 120 returns rows with ID 120 or greater. A
        // negative ID drops the test.
        if(ID >= 0)           strSql += " AND ID >= " + ID.ToString();
        // iBegAge 0 still adds "Age >= 0", while iEndAge 0 adds no upper bound; iBegAge -1 with
        // iEndAge 40 leaves only "Age <= 40".
        if(iBegAge >= 0)      strSql += " AND Age >= " + iBegAge.ToString();
        if(iEndAge > 0)       strSql += " AND Age <= " + iEndAge.ToString();
        // A null sName passes this check, and SqlText turns it into an empty string, giving "Name
        // like N'%%'", which matches any row whose Name is not null.
        if(sName != "")       strSql += " AND Name like N'%" + SqlText(sName) + "%'";
        // Sex is compared with LIKE and no added wildcards, so it matches exactly unless the
        // caller supplies % or _.
        if(sSex != "")        strSql += " AND Sex like N'" + SqlText(sSex) + "'";
        strSql += " ORDER BY ID,Name,Sex";
        // The level arguments 0 and -1 are passed as fixed values.
        m.GetDBbySql(connectStr, strSql, 0, -1);
        return Patient_M2VMList(m);
    }

    // 2021/03/17 XMDPatient
    public static int XMDPatient_GetNSearchDB(string connectStr, int ID,
                        string sName, string sSex,
                        int iBegAge, int iEndAge, int iBegIdx, 
                        int iCurrent, out string ServiceError)
    {
        // Counts rows with the same conditions as XMDPatient_SearchDB but has no TOP cap, so the
        // total can exceed the rows that search returns.
        ServiceError = null;
        string strSql = "SELECT Count(*) from Patient WHERE ";
        strSql += " XCurrent = " + iCurrent.ToString();
        if(iBegIdx > 0)          strSql += " AND IDX >= " + iBegIdx.ToString();
        if(ID >= 0)              strSql += " AND ID >= " + ID.ToString();
        if(iBegAge >= 0)         strSql += " AND Age >= " + iBegAge.ToString();
        if(iEndAge > 0)          strSql += " AND Age <= " + iEndAge.ToString();
        // Name and Sex are bound as parameters here, while the search builds them as escaped
        // literals; both forms must stay in step for the counts to agree.
        if(sName != "")          strSql += " AND Name like @Name";
        if(sSex != "")           strSql += " AND Sex like @Sex";

        SqlConnection sqlConnection1 = new SqlConnection(connectStr);
        SqlCommand cmd = new SqlCommand(strSql, sqlConnection1);
        // The value is wrapped in wildcards, so "Li" becomes "%Li%"; a null sName gives "%%".
        if(sName != "")          cmd.Parameters.AddWithValue("@Name", "%" + sName + "%");
        if(sSex != "")           cmd.Parameters.AddWithValue("@Sex", sSex ?? "");
        sqlConnection1.Open();
        // COUNT(*) always yields exactly one row, so n stays 0 only if that read fails.
        SqlDataReader reader = cmd.ExecuteReader();
        int n = 0;
        if(reader.Read()) {
            n = reader.GetInt32(0);
        }
        reader.Close();
        sqlConnection1.Close();
        return n;
    }

    // 2021/03/10 XMDPatient
    public static ObservableCollection<XMDCure> XMDPatient_GetCureDB(string connectStr, 
                                       int ID, string sBegDate, string sEndDate,
                                       out string ServiceError)
    {
        // Lists visits for one patient ID, optionally limited to a date range, in VisitDate then
        // Seq order.
        ServiceError = null;
        MDCure m = new MDCure();
        // Unlike the search methods, ID is an exact match here, and only rows with XCURRENT=1 are
        // read.
        string strSql = "SELECT * FROM Cure WHERE XCURRENT=1 AND ID=" + ID.ToString();
        // Null or empty bounds are skipped. Both bounds are inclusive and sent as quoted text,
        // which SQL Server converts to VisitDate's type, so the strings must be in a format it can
        // parse.
        if((sBegDate != null) && (sBegDate != ""))
           strSql += " AND VisitDate >= '" + SqlText(sBegDate) + "'";
        if((sEndDate != null) && (sEndDate != ""))
           strSql += " AND VisitDate <= '" + SqlText(sEndDate) + "'";
        strSql += " ORDER BY ID,VisitDate,Seq";
        m.GetDBbySql(connectStr, strSql, 0, -1);
        return Cure_M2VMList(m);
    }
    
    // 2021/03/17 XMDCure
    public static ObservableCollection<XMDCure> XMDCure_SearchDB(string connectStr, int ID,
                     string sFilter,
                     int nMax, int iCurrent, out string ServiceError)
    {
        // Searches current Cure rows by a lower bound on ID and a free-text filter, capped like
        // XMDPatient_SearchDB.
        ServiceError = null;
        string sSql = "";
        
        // Computed even for an empty filter, in which case CureFilterSql returns the input
        // unchanged and the result is not used.
        string sFilterSql = CureFilterSql(sFilter);
        
        // 2021/03/12 XMDCure begin
        MDCure m = new MDCure();
        // The same clamp as the Patient search: 0 or less becomes 100, and anything over 500
        // becomes 500.
        if (nMax <= 0) nMax = 100;
        else if (nMax > 500) nMax = 500;
        sSql = "SELECT TOP " + nMax.ToString() + " * from Cure WHERE ";
        sSql += " XCurrent = " + iCurrent.ToString();
        // A negative ID drops the lower bound on ID.
        if(ID >= 0)              sSql += " AND ID >= " + ID.ToString();
        // The filter fragment is added only when sFilter has text, so a null or empty filter adds
        // no text condition.
        if((sFilter != null) && (sFilter != "")) 
             sSql += " AND " + sFilterSql;
        // Only ID is used for ordering, so rows with equal IDs come back in an order the server
        // chooses.
        sSql += " ORDER BY ID";
        m.GetDBbySql(connectStr, sSql, 0, -1);
        return Cure_M2VMList(m);
        // 2021/03/12 XMDCure end
    }

    // 2021/03/17 XMDCure
    public static int XMDCure_GetNSearchDB(string connectStr, int ID, string sFilter, 
                    int iCurrent, out string ServiceError){
        // Counts the rows XMDCure_SearchDB would find without its TOP cap, building the filter
        // through the same CureFilterSql call.
        ServiceError = null;
        string sSql = "SELECT Count(*) from Cure WHERE ";
        sSql += " XCurrent = " + iCurrent.ToString();
        if(ID >= 0)              sSql += " AND ID >= " + ID.ToString();
        // The filter fragment is added only when sFilter has text.
        if((sFilter != null) && (sFilter != "")) sSql += " AND " + CureFilterSql(sFilter);

        SqlConnection sqlConnection1 = new SqlConnection(connectStr);
        SqlCommand cmd = new SqlCommand(sSql, sqlConnection1);
        sqlConnection1.Open();
        // COUNT(*) yields one int row, read with GetInt32.
        SqlDataReader reader = cmd.ExecuteReader();
        int n = 0;
        if(reader.Read()) {
            n = reader.GetInt32(0);
        }
        reader.Close();
        sqlConnection1.Close();
        return n;
    }
    
    // 2021/03/10 XMDCure
    public static XMDPatient XMDCure_GetPatientDB(string connectStr, int ID, out string ServiceError)
    {
        // Fetches the current Patient row with an exact ID match.
        ServiceError = null;
        MDPatient m = new MDPatient();
        string strSql = "SELECT * FROM Patient WHERE XCURRENT=1 AND ID=" + ID.ToString();
        m.GetDBbySql(connectStr, strSql, 0, -1);
        // Only the head node m is converted, so if several current rows share the ID, only the
        // first one read comes back.
        return Patient_M2VM(m);
    }

    // 单引号转义, 用于拼入SQL字符串常量
    private static string SqlText(string s)
    {
        // Null gives an empty string, and each single quote is doubled, so "O'Neil" becomes
        // "O''Neil" and stays inside the quoted literal.
        return (s == null) ? "" : s.Replace("'", "''");
    }

    // 过滤: 不含'='及' like '时, 各词在所有文本字段中模糊匹配, 词间用'|'或'%'分隔, 以'AND'连接.
    private static string CureFilterSql(string sFilter)
    {
        // A null or empty filter comes back unchanged.
        string sFilterSql = sFilter;
        if(!String.IsNullOrEmpty(sFilter)) {
            // The upper-cased copy is used only to detect operators; the words themselves keep
            // their original case.
            string sx = sFilter.ToUpper();
            bool will = true;
            // Text with "=" or " like " (a space on each side, any case) is treated as a ready SQL
            // condition and returned as typed; "alike" does not trigger this.
            if(sx.IndexOf("=") >= 0)              will = false;
            else if(sx.IndexOf(" LIKE ") >= 0)    will = false;
            if(will) {
                // {0} takes one escaped word and {1} the connector, which is always OR, so a word
                // matches when any one of the sixteen text columns contains it.
                string sf = "([MainApply] like N'%{0}%' {1} " + 
                            "[History] like N'%{0}%' {1} " +
                            "[PhysicalExam] like N'%{0}%' {1} " +
                            "[Tongue] like N'%{0}%' {1} " +
                            "[Pulse] like N'%{0}%' {1} " +
                            "[Allergy] like N'%{0}%' {1} " +
                            "[ChemCheck] like N'%{0}%' {1} " +
                            "[Symptom] like N'%{0}%' {1} " +
                            "[CurePlan] like N'%{0}%' {1} " +
                            "[CurrentHandle] like N'%{0}%' {1} " +
                            "[ChineseMDDiag] like N'%{0}%' {1} " +
                            "[WesternMDDiag] like N'%{0}%' {1} " +
                            "[CureMethod] like N'%{0}%' {1} " +
                            "[Drug] like N'%{0}%' {1} " +
                            "[Future] like N'%{0}%' {1} " +
                            "[Note] like N'%{0}%')";
                // For "cough|fever" the result is two bracketed OR groups joined by AND, one
                // testing each column for "%cough%" and the other for "%fever%". "cough%fever"
                // gives the same result, because both separators end up joined by AND.
                string[] sqs = sFilter.Split('|');
                sFilterSql = "";
                for(int i = 0; i < sqs.Length; i++) {
                    // Each piece is trimmed and then split again on '%', and each part is trimmed
                    // as well, so spaces around the separators are dropped.
                    string[] ss = sqs[i].Trim().Split('%');
                    for(int j = 0; j < ss.Length; j++) {
                        string sy = string.Format(sf, SqlText(ss[j].Trim()), "OR");
                        // An empty part, as in "a||b", yields a group testing "%%", which matches
                        // any row with a non-null value in at least one of the sixteen columns.
                        if(String.IsNullOrEmpty(sFilterSql)) sFilterSql = sy;
                        else sFilterSql += " AND " + sy;
                    }
                }
            }
        }
        // Returns either the caller's own condition or the AND-joined groups; callers place it
        // after " AND " without extra brackets.
        return sFilterSql;
    }
}
}
