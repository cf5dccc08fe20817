using System;
using System.Data.SqlClient;
using System.Collections;
using System.Net;
using System.Security;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.User
{
  [Serializable()]
  public class MDUser
  {
    public int IDX;
    public int XParent_IDX;
    public DateTime? XCreateTime;
    public DateTime? XTime;
    public int  XReadPrvg;
    public int  XWritePrvg;
    public int  XCurrent;
    public int  XStatus;
    public string  UserID;
    public string  Password;
    public string  PasswordQuestion;
    public string  PasswordAnswer;
    public string  FirstName;
    public string  MiddleName;
    public string  LastName;
    public string  Sex;
    public string  BirthDate;
    public int  Age;
    public string  Address;
    public string  City;
    public string  State;
    public string  Zip;
    public string  Phone;
    public string  WorkPhone;
    public string  EMail;
    public string  Note;
    public DateTime? EffectiveBegin;
    public DateTime? EffectiveEnd;
    public int  CreditPoints;
    public MDUser next;			//linked list
    public MDRole aParent = null; 
    public MDUser()
    {
      XCreateTime = DateTime.Now;
      XTime = DateTime.Now;
      XReadPrvg = MDGVar.ReadPrivilege;
      XWritePrvg = MDGVar.WritePrivilege;
      XCurrent = (int)MDGVar.XCurrent.Current;
      XStatus = (int)RecordStatusEnum.Actived;
    }
    public void Init()
    {
      XCreateTime = DateTime.Now;
      XTime = DateTime.Now;
      XReadPrvg = MDGVar.ReadPrivilege;
      XWritePrvg = MDGVar.WritePrivilege;
      XCurrent = (int)MDGVar.XCurrent.Current;
      XStatus = (int)RecordStatusEnum.Actived;
    }
    public void GetParentData(string connStr,int cLevel, int maxLevel)
    {
      if (XParent_IDX > 0) {
        aParent = new MDRole();
        aParent.GetDB(connStr,XParent_IDX,cLevel,maxLevel);
      }
    }
    public string GetParentStr(string connStr)
    {
      if (XParent_IDX <= 0) return "";
      MDRole b = new MDRole();
      return b.GetDisplayStr(connStr,XParent_IDX);
    }

    public string ToXML(int iOne,string sTag, int iHead)
    {
      string str = "";
      if (sTag != "" && sTag != null) {
        str += "<"+sTag+"> ";
      }
      str += "<"+"MDUser"+"> ";
      str += "<"+"MDUsertop ";
      str += "IDX='"+IDX.ToString ()+"' ";
      if (iHead > 0) {
        str += "XParent_IDX='"+XParent_IDX.ToString ()+"' ";
          if (XCreateTime != null)
            str += "XCreateTime='"+XCreateTime.ToString ()+"' ";
          if (XTime != null)
            str += "XTime='"+XTime.ToString ()+"' ";
        str += "XReadPrvg='"+XReadPrvg.ToString ()+"' ";
        str += "XWritePrvg='"+XWritePrvg.ToString ()+"' ";
        str += "XCurrent='"+XCurrent.ToString ()+"' ";
        str += "XStatus='"+XStatus.ToString ()+"' ";
      }
      if (UserID != null) str += "UserID='"+SecurityElement.Escape(UserID)+"' ";
      if (PasswordQuestion != null) str += "PasswordQuestion='"+SecurityElement.Escape(PasswordQuestion)+"' ";
      if (FirstName != null) str += "FirstName='"+SecurityElement.Escape(FirstName)+"' ";
      if (MiddleName != null) str += "MiddleName='"+SecurityElement.Escape(MiddleName)+"' ";
      if (LastName != null) str += "LastName='"+SecurityElement.Escape(LastName)+"' ";
      if (Sex != null) str += "Sex='"+SecurityElement.Escape(Sex)+"' ";
      if (BirthDate != null) str += "BirthDate='"+SecurityElement.Escape(BirthDate)+"' ";
      str += "Age='"+Age.ToString ()+"' ";
      if (Address != null) str += "Address='"+SecurityElement.Escape(Address)+"' ";
      if (City != null) str += "City='"+SecurityElement.Escape(City)+"' ";
      if (State != null) str += "State='"+SecurityElement.Escape(State)+"' ";
      if (Zip != null) str += "Zip='"+SecurityElement.Escape(Zip)+"' ";
      if (Phone != null) str += "Phone='"+SecurityElement.Escape(Phone)+"' ";
      if (WorkPhone != null) str += "WorkPhone='"+SecurityElement.Escape(WorkPhone)+"' ";
      if (EMail != null) str += "EMail='"+SecurityElement.Escape(EMail)+"' ";
      if (Note != null) str += "Note='"+SecurityElement.Escape(Note)+"' ";
      str += "EffectiveBegin='"+EffectiveBegin.ToString ()+"' ";
      str += "EffectiveEnd='"+EffectiveEnd.ToString ()+"' ";
      str += "CreditPoints='"+CreditPoints.ToString ()+"' ";
      str += "/>";
      str += "</"+"MDUser"+"> ";
      if (iOne == 0 && next != null)str += " "+next.ToXML (iOne,"",iHead);
      if (sTag != "" && sTag != null) {
        str += "</"+sTag+"> ";
      }
      return str;
    }
    public int AddDB(string connStr, bool fChild, bool fCheckName)
    {
      int iR=0;
      int iX=0;
      string sql = "";
      MDUser b = this;
      int oParentIDX = this.XParent_IDX;
      for (; b != null; b = b.next) {
        b.XParent_IDX = oParentIDX;
        SqlConnection myConn = new SqlConnection (connStr);
        SqlCommand myComm = new SqlCommand ("MDUserAdd",myConn);
        myComm.CommandType = System.Data.CommandType.StoredProcedure;
        SqlParameter resultParam = new SqlParameter ("RETURN_VALUE",System.Data.SqlDbType.Int , 4);
        resultParam.Direction = System.Data.ParameterDirection.ReturnValue;
        myComm.Parameters.Add (resultParam);
        SqlParameter param;
        param = new SqlParameter ("@XParent_IDX", System.Data.SqlDbType.Int, 4);
        param.Value = b.XParent_IDX;
        myComm.Parameters.Add (param);
      param = new SqlParameter ("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
      if (b.XCreateTime == null) param.Value = DBNull.Value; else param.Value = b.XCreateTime;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@XTime", System.Data.SqlDbType.DateTime, 8);
      if (b.XTime == null) param.Value = DBNull.Value; else param.Value = b.XTime;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@XReadPrvg", System.Data.SqlDbType.Int, 4);
      param.Value = b.XReadPrvg;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@XWritePrvg", System.Data.SqlDbType.Int, 4);
      param.Value = b.XWritePrvg;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@XCurrent", System.Data.SqlDbType.Int, 4);
      param.Value = b.XCurrent;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@XStatus", System.Data.SqlDbType.Int, 4);
      param.Value = b.XStatus;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@UserID", System.Data.SqlDbType.NVarChar, 128);
      if (b.UserID == null) param.Value = DBNull.Value; else param.Value = b.UserID;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@Password", System.Data.SqlDbType.NVarChar, 128);
      if (b.Password == null) param.Value = DBNull.Value; else param.Value = b.Password;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@PasswordQuestion", System.Data.SqlDbType.NVarChar, 256);
      if (b.PasswordQuestion == null) param.Value = DBNull.Value; else param.Value = b.PasswordQuestion;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@PasswordAnswer", System.Data.SqlDbType.NVarChar, 128);
      if (b.PasswordAnswer == null) param.Value = DBNull.Value; else param.Value = b.PasswordAnswer;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@FirstName", System.Data.SqlDbType.NVarChar, 64);
      if (b.FirstName == null) param.Value = DBNull.Value; else param.Value = b.FirstName;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@MiddleName", System.Data.SqlDbType.NVarChar, 64);
      if (b.MiddleName == null) param.Value = DBNull.Value; else param.Value = b.MiddleName;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@LastName", System.Data.SqlDbType.NVarChar, 64);
      if (b.LastName == null) param.Value = DBNull.Value; else param.Value = b.LastName;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@Sex", System.Data.SqlDbType.NVarChar, 24);
      if (b.Sex == null) param.Value = DBNull.Value; else param.Value = b.Sex;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@BirthDate", System.Data.SqlDbType.NVarChar, 64);
      if (b.BirthDate == null) param.Value = DBNull.Value; else param.Value = b.BirthDate;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@Age", System.Data.SqlDbType.Int, 4);
      param.Value = b.Age;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@Address", System.Data.SqlDbType.NVarChar, 256);
      if (b.Address == null) param.Value = DBNull.Value; else param.Value = b.Address;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@City", System.Data.SqlDbType.NVarChar, 128);
      if (b.City == null) param.Value = DBNull.Value; else param.Value = b.City;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@State", System.Data.SqlDbType.NVarChar, 64);
      if (b.State == null) param.Value = DBNull.Value; else param.Value = b.State;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@Zip", System.Data.SqlDbType.NVarChar, 32);
      if (b.Zip == null) param.Value = DBNull.Value; else param.Value = b.Zip;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@Phone", System.Data.SqlDbType.NVarChar, 128);
      if (b.Phone == null) param.Value = DBNull.Value; else param.Value = b.Phone;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@WorkPhone", System.Data.SqlDbType.NVarChar, 128);
      if (b.WorkPhone == null) param.Value = DBNull.Value; else param.Value = b.WorkPhone;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@EMail", System.Data.SqlDbType.NVarChar, 128);
      if (b.EMail == null) param.Value = DBNull.Value; else param.Value = b.EMail;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@Note", System.Data.SqlDbType.NVarChar, 512);
      if (b.Note == null) param.Value = DBNull.Value; else param.Value = b.Note;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@EffectiveBegin", System.Data.SqlDbType.DateTime, 8);
      if (b.EffectiveBegin == null) param.Value = DBNull.Value; else param.Value = b.EffectiveBegin;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@EffectiveEnd", System.Data.SqlDbType.DateTime, 8);
      if (b.EffectiveEnd == null) param.Value = DBNull.Value; else param.Value = b.EffectiveEnd;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@CreditPoints", System.Data.SqlDbType.Int, 4);
      param.Value = b.CreditPoints;
      myComm.Parameters.Add (param);
        // Execute the command
        myConn.Open();
        myComm.ExecuteNonQuery ();
        myConn.Close();
        iR = (int)resultParam.Value;
        b.IDX = iR;
        if (fChild) {
        }
        if (iX <= 0) iX = iR;
      }
      return (iX);
    }
      public int CopyDB(string connStr,int iIDX, int iCurrent, int iStatus)
    {
      if (iIDX <= 0) return 0;
      SqlConnection myConn = new SqlConnection (connStr);
      SqlCommand myComm = new SqlCommand ("MDUserCopy", myConn);
      myComm.CommandType = System.Data.CommandType.StoredProcedure;
      SqlParameter resultParam = new SqlParameter ("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
      resultParam.Direction = System.Data.ParameterDirection.ReturnValue;
      myComm.Parameters.Add (resultParam);
      SqlParameter param;
      param = new SqlParameter ("@IDX", System.Data.SqlDbType.Int, 4);
      param.Value = iIDX;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@XCurrent", System.Data.SqlDbType.Int, 4);
      param.Value = iCurrent;
      myComm.Parameters.Add (param);
      param = new SqlParameter ("@XStatus", System.Data.SqlDbType.Int, 4);
      param.Value = iStatus;
      myComm.Parameters.Add (param);
      // Execute the command
      myConn.Open();
      myComm.ExecuteNonQuery ();
      int iR = (int)resultParam.Value;
      myConn.Close();
      return (iR);
    }
    public int FindByName(string connStr, string sUserID, string sBirthDate, int iParent)
    {
      int iR = 0;
      string sql = "SELECT * from MDUser where XCurrent = 1 AND XParent_IDX="+iParent.ToString()+" AND UserID = N'"+(sUserID ?? "").Replace("'", "''")+"' AND BirthDate = '"+(sBirthDate ?? "").Replace("'", "''")+"'";
      MDUser cAc = new MDUser ();
      cAc.GetDBbySql (connStr,sql, 0,-1);
      iR = cAc.IDX;
      return (iR);
    }   public int EditDB(string connStr, bool fChild, bool fCheckName)
    {int iR=0;
      MDUser b = this;
      int iX=0;
      string sC="";
      int oParentIDX = this.XParent_IDX;
      for (; b != null; b = b.next) {
        b.XParent_IDX = oParentIDX;
        if (fCheckName) b.IDX = FindByName(connStr,b.UserID,b.BirthDate,b.XParent_IDX);
        SqlConnection myConn = new SqlConnection (connStr);
        SqlConnection myConn1 = new SqlConnection (connStr);
        sC = "MDUserAdd";
        if (b.IDX > 0) sC = "MDUserEdit";
      SqlCommand myComm1 = new SqlCommand (sC,myConn1);
      myComm1.CommandType = System.Data.CommandType.StoredProcedure;
      SqlParameter resultParam1 = new SqlParameter ("RETURN_VALUE",System.Data.SqlDbType.Int , 4);
      resultParam1.Direction = System.Data.ParameterDirection.ReturnValue;
      myComm1.Parameters.Add (resultParam1);
      SqlParameter param;
      param = new SqlParameter ("@XParent_IDX", System.Data.SqlDbType.Int, 4);
      param.Value = b.XParent_IDX;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
      if (b.XCreateTime == null) param.Value = DBNull.Value; else param.Value = b.XCreateTime;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@XTime", System.Data.SqlDbType.DateTime, 8);
      if (b.XTime == null) param.Value = DBNull.Value; else param.Value = b.XTime;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@XReadPrvg", System.Data.SqlDbType.Int, 4);
      param.Value = b.XReadPrvg;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@XWritePrvg", System.Data.SqlDbType.Int, 4);
      param.Value = b.XWritePrvg;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@XCurrent", System.Data.SqlDbType.Int, 4);
      param.Value = b.XCurrent;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@XStatus", System.Data.SqlDbType.Int, 4);
      param.Value = b.XStatus;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@UserID", System.Data.SqlDbType.NVarChar, 128);
      if (b.UserID == null) param.Value = DBNull.Value; else param.Value = b.UserID;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@Password", System.Data.SqlDbType.NVarChar, 128);
      if (b.Password == null) param.Value = DBNull.Value; else param.Value = b.Password;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@PasswordQuestion", System.Data.SqlDbType.NVarChar, 256);
      if (b.PasswordQuestion == null) param.Value = DBNull.Value; else param.Value = b.PasswordQuestion;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@PasswordAnswer", System.Data.SqlDbType.NVarChar, 128);
      if (b.PasswordAnswer == null) param.Value = DBNull.Value; else param.Value = b.PasswordAnswer;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@FirstName", System.Data.SqlDbType.NVarChar, 64);
      if (b.FirstName == null) param.Value = DBNull.Value; else param.Value = b.FirstName;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@MiddleName", System.Data.SqlDbType.NVarChar, 64);
      if (b.MiddleName == null) param.Value = DBNull.Value; else param.Value = b.MiddleName;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@LastName", System.Data.SqlDbType.NVarChar, 64);
      if (b.LastName == null) param.Value = DBNull.Value; else param.Value = b.LastName;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@Sex", System.Data.SqlDbType.NVarChar, 24);
      if (b.Sex == null) param.Value = DBNull.Value; else param.Value = b.Sex;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@BirthDate", System.Data.SqlDbType.NVarChar, 64);
      if (b.BirthDate == null) param.Value = DBNull.Value; else param.Value = b.BirthDate;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@Age", System.Data.SqlDbType.Int, 4);
      param.Value = b.Age;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@Address", System.Data.SqlDbType.NVarChar, 256);
      if (b.Address == null) param.Value = DBNull.Value; else param.Value = b.Address;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@City", System.Data.SqlDbType.NVarChar, 128);
      if (b.City == null) param.Value = DBNull.Value; else param.Value = b.City;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@State", System.Data.SqlDbType.NVarChar, 64);
      if (b.State == null) param.Value = DBNull.Value; else param.Value = b.State;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@Zip", System.Data.SqlDbType.NVarChar, 32);
      if (b.Zip == null) param.Value = DBNull.Value; else param.Value = b.Zip;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@Phone", System.Data.SqlDbType.NVarChar, 128);
      if (b.Phone == null) param.Value = DBNull.Value; else param.Value = b.Phone;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@WorkPhone", System.Data.SqlDbType.NVarChar, 128);
      if (b.WorkPhone == null) param.Value = DBNull.Value; else param.Value = b.WorkPhone;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@EMail", System.Data.SqlDbType.NVarChar, 128);
      if (b.EMail == null) param.Value = DBNull.Value; else param.Value = b.EMail;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@Note", System.Data.SqlDbType.NVarChar, 512);
      if (b.Note == null) param.Value = DBNull.Value; else param.Value = b.Note;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@EffectiveBegin", System.Data.SqlDbType.DateTime, 8);
      if (b.EffectiveBegin == null) param.Value = DBNull.Value; else param.Value = b.EffectiveBegin;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@EffectiveEnd", System.Data.SqlDbType.DateTime, 8);
      if (b.EffectiveEnd == null) param.Value = DBNull.Value; else param.Value = b.EffectiveEnd;
      myComm1.Parameters.Add (param);
      param = new SqlParameter ("@CreditPoints", System.Data.SqlDbType.Int, 4);
      param.Value = b.CreditPoints;
      myComm1.Parameters.Add (param);
      if (b.IDX > 0) {
      param = new SqlParameter ("@IDX", System.Data.SqlDbType.Int, 4);
      param.Value = b.IDX;
      myComm1.Parameters.Add (param);
      }
        // Execute the command
        myConn1.Open();
        myComm1.ExecuteNonQuery ();
        myConn1.Close();
        iR = (int)resultParam1.Value;
        if (fChild) {
        }
        if (iX <= 0) iX = iR;
        b.IDX = iR;
      }
      Console.WriteLine("MDUser {0} {1}  => {2}",sC,this.UserID,iX);
      return (iX);
    }
    public int DeleteDB(string connStr, bool fChild)
    {
      for (MDUser b = this; b != null; b = b.next) {	
        if (fChild) {
        }
        if (b.IDX <= 0) return 0;
        SqlConnection myConn = new SqlConnection (connStr);
        SqlCommand myComm = new SqlCommand ("MDUserDelete",myConn);
        myComm.CommandType = System.Data.CommandType.StoredProcedure;
        SqlParameter resultParam = new SqlParameter ("RETURN_VALUE",System.Data.SqlDbType.Int , 4);
        resultParam.Direction = System.Data.ParameterDirection.ReturnValue;
        myComm.Parameters.Add (resultParam);
        SqlParameter param;
        param = new SqlParameter ("@IDX", System.Data.SqlDbType.Int, 4);
        param.Value = b.IDX;
        myComm.Parameters.Add (param);
        // Execute the command
        myConn.Open();
        myComm.ExecuteNonQuery ();
        myConn.Close();
      }
        return (1);
    }
    public string GetDisplayStr(string connStr,int iID)
    {
      string str = "";
      return (str);
    }

    public int GetDB(string connStr,int iID,int cLevel, int maxLevel)
    {
      string sql = "SELECT * FROM MDUser WHERE IDX="+iID.ToString();
      this.GetDBbySql(connStr,sql,cLevel,maxLevel);
      return (1);			
    }
    public int GetDBx(string connStr,int iID,int cLevel, int maxLevel)
    {
      string sql = "SELECT * FROM MDUser WHERE IDX="+iID.ToString()+" UNION ALL SELECT * FROM MDUser WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM MDUser WHERE IDX="+iID.ToString()+") AND IDX != "+iID.ToString();
      this.GetDBbySql(connStr,sql,cLevel,maxLevel);
      return (1);			
    }
    public int GetDBbyPar(string connStr,int iPar,int cLevel, int maxLevel)
    {
      string sql = "SELECT * from MDUser where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";
      this.GetDBbySql(connStr,sql,cLevel,maxLevel);
      return (1);			
    }
    public int GetDBbySql(string connStr,string myQuery,int cLevel, int maxLevel)
    {
      MDUser b, bPrev=null;
      SqlConnection myConn = new SqlConnection (connStr);
      SqlCommand myComm = new SqlCommand (myQuery,myConn);
      myConn.Open();
      SqlDataReader myReader = myComm.ExecuteReader ();
      int ir = 0;
      while (myReader.Read () == true) {
        if (ir == 0) b = this;
        else b = new MDUser ();
        ir++;
        if (bPrev != null)
          bPrev.next = b;
        if (!myReader.IsDBNull (0 ) ) b.IDX = myReader.GetInt32 (0 );
        if (!myReader.IsDBNull (1 ) )b.XParent_IDX = myReader.GetInt32 (1 );
        if (!myReader.IsDBNull (2 ) )b.XCreateTime = myReader.GetDateTime (2 );
        if (!myReader.IsDBNull (3 ) )b.XTime = myReader.GetDateTime (3 );
        if (!myReader.IsDBNull (4 ) )b.XReadPrvg = myReader.GetInt32 (4 );
        if (!myReader.IsDBNull (5 ) )b.XWritePrvg = myReader.GetInt32 (5 );
        if (!myReader.IsDBNull (6 ) )b.XCurrent = myReader.GetInt32 (6 );
        if (!myReader.IsDBNull (7 ) )b.XStatus = myReader.GetInt32 (7 );
        if (!myReader.IsDBNull (8 ) )b.UserID = myReader.GetString (8 );
        if (!myReader.IsDBNull (9 ) )b.Password = myReader.GetString (9 );
        if (!myReader.IsDBNull (10 ) )b.PasswordQuestion = myReader.GetString (10 );
        if (!myReader.IsDBNull (11 ) )b.PasswordAnswer = myReader.GetString (11 );
        if (!myReader.IsDBNull (12 ) )b.FirstName = myReader.GetString (12 );
        if (!myReader.IsDBNull (13 ) )b.MiddleName = myReader.GetString (13 );
        if (!myReader.IsDBNull (14 ) )b.LastName = myReader.GetString (14 );
        if (!myReader.IsDBNull (15 ) )b.Sex = myReader.GetString (15 );
        if (!myReader.IsDBNull (16 ) )b.BirthDate = myReader.GetString (16 );
        if (!myReader.IsDBNull (17 ) )b.Age = myReader.GetInt32 (17 );
        if (!myReader.IsDBNull (18 ) )b.Address = myReader.GetString (18 );
        if (!myReader.IsDBNull (19 ) )b.City = myReader.GetString (19 );
        if (!myReader.IsDBNull (20 ) )b.State = myReader.GetString (20 );
        if (!myReader.IsDBNull (21 ) )b.Zip = myReader.GetString (21 );
        if (!myReader.IsDBNull (22 ) )b.Phone = myReader.GetString (22 );
        if (!myReader.IsDBNull (23 ) )b.WorkPhone = myReader.GetString (23 );
        if (!myReader.IsDBNull (24 ) )b.EMail = myReader.GetString (24 );
        if (!myReader.IsDBNull (25 ) )b.Note = myReader.GetString (25 );
        if (!myReader.IsDBNull (26 ) )b.EffectiveBegin = myReader.GetDateTime (26 );
        if (!myReader.IsDBNull (27 ) )b.EffectiveEnd = myReader.GetDateTime (27 );
        if (!myReader.IsDBNull (28 ) )b.CreditPoints = myReader.GetInt32 (28 );
        bPrev = b;
      }
      myReader.Close ();
      myConn.Close ();
      return 1;
    }
    public int GetDBbySql(string connStr,string myQuery,ArrayList aList,int cLevel, int maxLevel)
    {
      MDUser b, bPrev = null;
      SqlConnection myConn = new SqlConnection (connStr);
      SqlCommand myComm = new SqlCommand (myQuery,myConn);
      myConn.Open();
      SqlDataReader myReader = myComm.ExecuteReader ();
      int ir = 0;
      while (myReader.Read () == true) {
        if (ir == 0) b = this;
        else b = new MDUser ();
        ir++;
        if (bPrev != null)
          bPrev.next = b;
        if (!myReader.IsDBNull (0 ) ) b.IDX = myReader.GetInt32 (0 );
        if (!myReader.IsDBNull (1 ) )b.XParent_IDX = myReader.GetInt32 (1 );
        if (!myReader.IsDBNull (2 ) )b.XCreateTime = myReader.GetDateTime (2 );
        if (!myReader.IsDBNull (3 ) )b.XTime = myReader.GetDateTime (3 );
        if (!myReader.IsDBNull (4 ) )b.XReadPrvg = myReader.GetInt32 (4 );
        if (!myReader.IsDBNull (5 ) )b.XWritePrvg = myReader.GetInt32 (5 );
        if (!myReader.IsDBNull (6 ) )b.XCurrent = myReader.GetInt32 (6 );
        if (!myReader.IsDBNull (7 ) )b.XStatus = myReader.GetInt32 (7 );
        if (!myReader.IsDBNull (8 ) )b.UserID = myReader.GetString (8 );
        if (!myReader.IsDBNull (9 ) )b.Password = myReader.GetString (9 );
        if (!myReader.IsDBNull (10 ) )b.PasswordQuestion = myReader.GetString (10 );
        if (!myReader.IsDBNull (11 ) )b.PasswordAnswer = myReader.GetString (11 );
        if (!myReader.IsDBNull (12 ) )b.FirstName = myReader.GetString (12 );
        if (!myReader.IsDBNull (13 ) )b.MiddleName = myReader.GetString (13 );
        if (!myReader.IsDBNull (14 ) )b.LastName = myReader.GetString (14 );
        if (!myReader.IsDBNull (15 ) )b.Sex = myReader.GetString (15 );
        if (!myReader.IsDBNull (16 ) )b.BirthDate = myReader.GetString (16 );
        if (!myReader.IsDBNull (17 ) )b.Age = myReader.GetInt32 (17 );
        if (!myReader.IsDBNull (18 ) )b.Address = myReader.GetString (18 );
        if (!myReader.IsDBNull (19 ) )b.City = myReader.GetString (19 );
        if (!myReader.IsDBNull (20 ) )b.State = myReader.GetString (20 );
        if (!myReader.IsDBNull (21 ) )b.Zip = myReader.GetString (21 );
        if (!myReader.IsDBNull (22 ) )b.Phone = myReader.GetString (22 );
        if (!myReader.IsDBNull (23 ) )b.WorkPhone = myReader.GetString (23 );
        if (!myReader.IsDBNull (24 ) )b.EMail = myReader.GetString (24 );
        if (!myReader.IsDBNull (25 ) )b.Note = myReader.GetString (25 );
        if (!myReader.IsDBNull (26 ) )b.EffectiveBegin = myReader.GetDateTime (26 );
        if (!myReader.IsDBNull (27 ) )b.EffectiveEnd = myReader.GetDateTime (27 );
        if (!myReader.IsDBNull (28 ) )b.CreditPoints = myReader.GetInt32 (28 );
        aList.Add(b);
        bPrev = b;
      }
      myReader.Close ();
      myConn.Close ();
      return 1;
    }

    public MDUser GetLast()
    {
      for (MDUser b = this; b != null; b = b.next) {
        if (b.next == null) return (b);
      }
      return null;
    }
    public int XCopy(MDUser bp)
    {
      if (bp == null) return 0;
      int iR = 0;
      MDUser b1 = null;
      MDUser b = this;
      for (MDUser bs = bp; bs != null; bs = bs.next) {
        if (iR != 0) {
          b = new MDUser ();
          b1.next = b;
        }
        iR++;
        b.XParent_IDX = bs.XParent_IDX;
        b.XCreateTime = bs.XCreateTime;
        b.XTime = bs.XTime;
        b.XReadPrvg = bs.XReadPrvg;
        b.XWritePrvg = bs.XWritePrvg;
        b.XCurrent = bs.XCurrent;
        b.XStatus = bs.XStatus;
        b.UserID = bs.UserID;
        b.Password = bs.Password;
        b.PasswordQuestion = bs.PasswordQuestion;
        b.PasswordAnswer = bs.PasswordAnswer;
        b.FirstName = bs.FirstName;
        b.MiddleName = bs.MiddleName;
        b.LastName = bs.LastName;
        b.Sex = bs.Sex;
        b.BirthDate = bs.BirthDate;
        b.Age = bs.Age;
        b.Address = bs.Address;
        b.City = bs.City;
        b.State = bs.State;
        b.Zip = bs.Zip;
        b.Phone = bs.Phone;
        b.WorkPhone = bs.WorkPhone;
        b.EMail = bs.EMail;
        b.Note = bs.Note;
        b.EffectiveBegin = bs.EffectiveBegin;
        b.EffectiveEnd = bs.EffectiveEnd;
        b.CreditPoints = bs.CreditPoints;
        b1 = b;
      }
      return 1;
    }


    public string ToString(int nind, int iopt)
    {
      string str = "";
      if (IDX <= 0) return str;
      string s1 = "";
      for (int i=0; i<nind; i++) s1 += " ";
      str += s1+"*IDX: "+IDX.ToString ()+"\r\n";
      if (iopt > 0) {
        str += s1+"XParent_IDX: "+XParent_IDX.ToString ()+"\r\n";
        if (XCreateTime != null)
          str += s1+"XCreateTime: "+XCreateTime.ToString ()+"\r\n";
        if (XTime != null)
          str += s1+"XTime: "+XTime.ToString ()+"\r\n";
        str += s1+"XReadPrvg: "+XReadPrvg.ToString ()+"\r\n";
        str += s1+"XWritePrvg: "+XWritePrvg.ToString ()+"\r\n";
        str += s1+"XCurrent: "+XCurrent.ToString ()+"\r\n";
        str += s1+"XStatus: "+XStatus.ToString ()+"\r\n";
      }
      str += s1+"UserID: "+UserID+"\r\n";
      str += s1+"Password: "+Password+"\r\n";
      str += s1+"PasswordQuestion: "+PasswordQuestion+"\r\n";
      str += s1+"PasswordAnswer: "+PasswordAnswer+"\r\n";
      str += s1+"FirstName: "+FirstName+"\r\n";
      str += s1+"MiddleName: "+MiddleName+"\r\n";
      str += s1+"LastName: "+LastName+"\r\n";
      str += s1+"Sex: "+Sex+"\r\n";
      str += s1+"BirthDate: "+BirthDate+"\r\n";
      str += s1+"Age: "+Age.ToString ()+"\r\n";
      str += s1+"Address: "+Address+"\r\n";
      str += s1+"City: "+City+"\r\n";
      str += s1+"State: "+State+"\r\n";
      str += s1+"Zip: "+Zip+"\r\n";
      str += s1+"Phone: "+Phone+"\r\n";
      str += s1+"WorkPhone: "+WorkPhone+"\r\n";
      str += s1+"EMail: "+EMail+"\r\n";
      str += s1+"Note: "+Note+"\r\n";
      str += s1+"EffectiveBegin: "+EffectiveBegin.ToString ()+"\r\n";
      str += s1+"EffectiveEnd: "+EffectiveEnd.ToString ()+"\r\n";
      str += s1+"CreditPoints: "+CreditPoints.ToString ()+"\r\n";
      if (next != null) str += "\r\n"+next.ToString(nind, iopt);
      return str;
    }
      public string ToHTML(int nind)
    {
      string str = "";
      if (IDX <= 0) return str;
      string s1 = "";
      for (int i=0; i<nind; i++) s1 += "&nbsp;";
      str += "<P class=\"MsoNormal\"><span>"+s1+"<b>*MDUser: </b></span><a href=\"MDUser:"+IDX.ToString ()+"\">"+IDX.ToString ()+"</a></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>UserID: </b>"+WebUtility.HtmlEncode(UserID)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>Password: </b>"+WebUtility.HtmlEncode(Password)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>PasswordQuestion: </b>"+WebUtility.HtmlEncode(PasswordQuestion)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>PasswordAnswer: </b>"+WebUtility.HtmlEncode(PasswordAnswer)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>FirstName: </b>"+WebUtility.HtmlEncode(FirstName)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>MiddleName: </b>"+WebUtility.HtmlEncode(MiddleName)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>LastName: </b>"+WebUtility.HtmlEncode(LastName)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>Sex: </b>"+WebUtility.HtmlEncode(Sex)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>BirthDate: </b>"+WebUtility.HtmlEncode(BirthDate)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>Age: </b>"+Age.ToString ()+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>Address: </b>"+WebUtility.HtmlEncode(Address)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>City: </b>"+WebUtility.HtmlEncode(City)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>State: </b>"+WebUtility.HtmlEncode(State)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>Zip: </b>"+WebUtility.HtmlEncode(Zip)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>Phone: </b>"+WebUtility.HtmlEncode(Phone)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>WorkPhone: </b>"+WebUtility.HtmlEncode(WorkPhone)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>EMail: </b>"+WebUtility.HtmlEncode(EMail)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>Note: </b>"+WebUtility.HtmlEncode(Note)+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>EffectiveBegin: </b>"+WebUtility.HtmlEncode(EffectiveBegin.ToString ())+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>EffectiveEnd: </b>"+WebUtility.HtmlEncode(EffectiveEnd.ToString ())+"</span></P>";
      str += "<P class=\"MsoNormal\"><span>"+s1+"&nbsp;&nbsp;<b>CreditPoints: </b>"+CreditPoints.ToString ()+"</span></P>";
      if (next != null)  str += next.ToHTML(nind);
      return str;
    }
    public string ToTagString(int nind)
    {
    string str = "";
    if (IDX <= 0) return str;
    string s1 = "";
    for (int i=0; i<nind; i++) s1 += " ";
    str += s1+"*MDUser:<<"+IDX.ToString ()+"@MDUser:"+IDX.ToString ()+">>\r\n";
    str += s1+"  UserID: "+UserID+"\r\n";
    str += s1+"  Password: "+Password+"\r\n";
    str += s1+"  PasswordQuestion: "+PasswordQuestion+"\r\n";
    str += s1+"  PasswordAnswer: "+PasswordAnswer+"\r\n";
    str += s1+"  FirstName: "+FirstName+"\r\n";
    str += s1+"  MiddleName: "+MiddleName+"\r\n";
    str += s1+"  LastName: "+LastName+"\r\n";
    str += s1+"  Sex: "+Sex+"\r\n";
    str += s1+"  BirthDate: "+BirthDate+"\r\n";
    str += s1+"  Age: "+Age.ToString ()+"\r\n";
    str += s1+"  Address: "+Address+"\r\n";
    str += s1+"  City: "+City+"\r\n";
    str += s1+"  State: "+State+"\r\n";
    str += s1+"  Zip: "+Zip+"\r\n";
    str += s1+"  Phone: "+Phone+"\r\n";
    str += s1+"  WorkPhone: "+WorkPhone+"\r\n";
    str += s1+"  EMail: "+EMail+"\r\n";
    str += s1+"  Note: "+Note+"\r\n";
    str += s1+"  EffectiveBegin: "+EffectiveBegin.ToString ()+"\r\n";
    str += s1+"  EffectiveEnd: "+EffectiveEnd.ToString ()+"\r\n";
    str += s1+"  CreditPoints: "+CreditPoints.ToString ()+"\r\n";
    if (next != null) str += next.ToTagString(nind);
    return str;
    }
  }
}
