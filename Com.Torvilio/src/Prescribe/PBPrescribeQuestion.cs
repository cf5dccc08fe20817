/*
 * Maps rows of the PrescribeQuestion table to a singly linked chain of question objects, joined
 * through the next field, and moves that chain to and from SQL Server. Loader methods run a query
 * and fill the current object from the first row, then append a new node for each further row,
 * either with all sixteen columns or only the twelve head columns. AddDB, EditDB and DeleteDB walk
 * the same chain and run one stored procedure call per node on its own connection, writing
 * returned ids back into IDX. The chain can also be rendered as XML, indented text, HTML or tagged
 * text, each walking next recursively.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Prescribe
{
	/// <summary>
	/// One question record plus its link to the next record; the head object doubles as the handle
	/// for the whole chain, so most methods act on this node and everything after it.
	/// </summary>
	[Serializable]
	public  class PBPrescribeQuestion
	{
                  /// <summary>
                  /// Database id; zero or less means the record has not been stored, which makes
                  /// EditDB choose the add procedure and makes the text renderers output nothing.
                  /// </summary>
                  public int IDX;
                  public int XSource_IDX;
                  /// <summary>
                  /// Id of the owning record; AddDB and EditDB copy the head's value onto every
                  /// node, so one chain always shares a single parent.
                  /// </summary>
                  public int XParent_IDX;
                  /// <summary>
                  /// Name of the parent table; left blank, it is filled with PrescribeSummary just
                  /// before each insert or update.
                  /// </summary>
                  public string XParent_TBL;
                  public string XParent_OBJ;
                  public DateTime? XCreateTime;
                  public DateTime? XTime;
                  public string XOwner;
                  public int XReadPrvg;
                  public int XWritePrvg;
                  public int XCurrent;
                  public int XStatus;
                  public int QNumber;
                  public string Question;
                  public string Answer;
                  public string Notes;
                  /// <summary>
                  /// Next question in the chain, or null at the end; loaders build it in row order
                  /// and writers walk it until null.
                  /// </summary>
                  public  PBPrescribeQuestion next;

                  /// <summary>
                  /// For every node in the chain, each of the three text fields is first passed to
                  /// Helper.RemoveLink and then to Helper.SetLink with aList, both by ref, so the
                  /// fields are replaced in place and the remove step always runs before the set
                  /// step.
                  /// </summary>
                  public void ResetLink(List<SubjectXX> aList)
                  {
                        PBPrescribeQuestion bp = this;
                        while (bp != null)
                        {
                              Helper.RemoveLink(ref bp.Question);
                              Helper.SetLink(ref bp.Question, aList);
                              Helper.RemoveLink(ref bp.Answer);
                              Helper.SetLink(ref bp.Answer, aList);
                              Helper.RemoveLink(ref bp.Notes);
                              Helper.SetLink(ref bp.Notes, aList);
                              bp = bp.next;
                        }
                  }
                  /// <summary>
                  /// Parent summary object, filled only by GetParentData; GetParentStr declares its
                  /// own local of the same name and leaves this field unchanged.
                  /// </summary>
                  public PBPrescribeSummary aParent = null;


                  /// <summary>
                  /// New objects are stamped with the current time for both timestamps, the current
                  /// user as owner, the global read and write privileges, the global current flag
                  /// and the Actived status.
                  /// </summary>
                  public PBPrescribeQuestion()
		{
                         XCreateTime = DateTime.Now;
                         XTime = DateTime.Now;
                         XOwner = MDGVar.CurrentUserID;;
                         XReadPrvg = MDGVar.ReadPrivilege;
                         XWritePrvg = MDGVar.WritePrivilege;
                         XCurrent = (int)MDGVar.XCurrent.Current;
                         XStatus = (int)RecordStatusEnum.Actived;
		}
                  /// <summary>
                  /// Applies the same stamps as the constructor, so an object that is reused or was
                  /// filled elsewhere can be reset to fresh creation values; the times become now
                  /// again.
                  /// </summary>
                  public void Init()
                  {
                         XCreateTime = DateTime.Now;
                         XTime = DateTime.Now;
                         XOwner = MDGVar.CurrentUserID;;
                         XReadPrvg = MDGVar.ReadPrivilege;
                         XWritePrvg = MDGVar.WritePrivilege;
                         XCurrent = (int)MDGVar.XCurrent.Current;
                         XStatus = (int)RecordStatusEnum.Actived;
                   }

                /// <summary>
                /// Loads the parent summary only when XParent_IDX is positive; otherwise aParent
                /// keeps its previous value, which is null on a new object. cLevel and maxLevel are
                /// passed through unchanged.
                /// </summary>
                public void GetParentData(string connStr, int cLevel, int maxLevel)
                  {
                        if (XParent_IDX > 0)
                        {
                              aParent = new PBPrescribeSummary();
                              aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
                        }
                  }

                /// <summary>
                /// Returns an empty string for a missing parent, else the parent summary's display
                /// string for XParent_IDX.
                /// </summary>
                public string GetParentStr(string connStr)
                  {
                        if (XParent_IDX <= 0) return "";
                        PBPrescribeSummary aParent = new PBPrescribeSummary();
                        return aParent.GetDisplayStr(connStr, XParent_IDX);
                  }

                 /// <summary>
                 /// Builds a &lt;PBPrescribeQuestion&gt; element holding one self-closing
                 /// PBPrescribeQuestiontop element whose attributes are the fields. With iOne set
                 /// to 0 the rest of the chain follows, each node in its own element; the optional
                 /// sTag wraps the whole result once. For example, with sTag "Root" and two nodes
                 /// the text is "&lt;Root&gt; &lt;PBPrescribeQuestion&gt; ...
                 /// &lt;/PBPrescribeQuestion&gt;  &lt;PBPrescribeQuestion&gt; ...
                 /// &lt;/PBPrescribeQuestion&gt; &lt;/Root&gt; ".
                 /// </summary>
                 public string ToXML(int iOne, string sTag, int iHead)
		{
			string xx = "";
                        if (sTag != "" && sTag != null)
                        {
                              xx = xx + "<" + sTag + "> ";
                        }

			xx = xx + "<PBPrescribeQuestion> ";

			xx = xx + "<PBPrescribeQuestiontop ";
			xx = xx + "IDX='" + IDX.ToString() + "' ";

                        // Header attributes are written only when iHead is positive; IDX and the
                        // question fields are written in every case.
                        if (iHead > 0)
                        {
				xx = xx + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				xx = xx + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				xx = xx + "XParent_TBL='" + XParent_TBL + "' ";
				xx = xx + "XParent_OBJ='" + XParent_OBJ + "' ";
                        if (XCreateTime != null) xx = xx + "XCreateTime='" + XCreateTime.ToString() + "' ";
                        if (XTime != null) xx = xx + "XTime='" + XTime.ToString() + "' ";
                        if (XOwner != null) xx = xx + "XOwner='" + XOwner + "' ";
				xx = xx + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				xx = xx + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				xx = xx + "XCurrent='" + XCurrent.ToString() + "' ";
				xx = xx + "XStatus='" + XStatus.ToString() + "' ";
                        }

                        xx = xx + "QNumber='" + QNumber.ToString() + "' ";
                        // SecurityElement.Escape replaces <, >, &, " and ' with entities, so free
                        // text cannot end the single-quoted attribute early.
                        if (Question != null) xx = xx + "Question='" + System.Security.SecurityElement.Escape(Question) + "' ";
                        if (Answer != null) xx = xx + "Answer='" + System.Security.SecurityElement.Escape(Answer) + "' ";
                        if (Notes != null) xx = xx + "Notes='" + System.Security.SecurityElement.Escape(Notes) + "' ";

			xx = xx + "/>";
			xx = xx + "</PBPrescribeQuestion> ";
			// The recursive call passes an empty tag, so the wrapping tag appears once around the
			// whole chain rather than around each node.
			if (iOne == 0 && next != null) xx = xx + " " + next.ToXML(iOne, "", iHead);
                        if (sTag != "" && sTag != null)
                        {
                              xx = xx + "</" + sTag + "> ";
                        }
			return xx;
		}

                  /// <summary>
                  /// Inserts every node of the chain with PrescribeQuestionAdd and writes each
                  /// returned id into that node's IDX. The result is the first positive id
                  /// returned; for example, if the procedure returns 41 and then 42, the method
                  /// returns 41. If no call returns a positive id, the last value returned is
                  /// passed back. fCheckName plays no part here.
                  /// </summary>
                  public int AddDB(string connStr, bool fChild, bool fCheckName)
                  {
                  int eProc = 0;
                  int MaxIDX = 0;
                  string sProc = "";

                  PBPrescribeQuestion bp = this;
                  // The head's parent id is captured once and copied onto every node, so all
                  // inserted rows get the same parent whatever the later nodes held before.
                  int XParent_ID = XParent_IDX;

                  while (bp != null)
                        {
                              bp.XParent_IDX = XParent_ID;

                        System.Data.SqlClient.SqlConnection myConnection=new System.Data.SqlClient.SqlConnection(connStr);
                        System.Data.SqlClient.SqlCommand myCommand=new System.Data.SqlClient.SqlCommand("PrescribeQuestionAdd",myConnection);

                        myCommand.CommandType=System.Data.CommandType.StoredProcedure;
                        System.Data.SqlClient.SqlParameter parameter0 = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                        parameter0.Direction = System.Data.ParameterDirection.ReturnValue;
                        myCommand.Parameters.Add(parameter0);
                        // Blank parent table and object names are set to the summary defaults on
                        // the node itself, so the object keeps the defaults after the call.
                        if (bp.XParent_TBL == null || bp.XParent_TBL == "") bp.XParent_TBL ="PrescribeSummary";
                        if (bp.XParent_OBJ == null || bp.XParent_OBJ == "") bp.XParent_OBJ ="PBPrescribeSummary";
                        System.Data.SqlClient.SqlParameter parameter3=new System.Data.SqlClient.SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                        parameter3.Value=bp.XSource_IDX;
                        myCommand.Parameters.Add(parameter3);
                        System.Data.SqlClient.SqlParameter parameter4=new System.Data.SqlClient.SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                        parameter4.Value=bp.XParent_IDX;
                        myCommand.Parameters.Add(parameter4);
                        System.Data.SqlClient.SqlParameter parameter5=new System.Data.SqlClient.SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                        if (bp.XParent_TBL==null) parameter5.Value=System.DBNull.Value; else parameter5.Value=bp.XParent_TBL;
                        myCommand.Parameters.Add(parameter5);
                        System.Data.SqlClient.SqlParameter parameter6=new System.Data.SqlClient.SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                        if (bp.XParent_OBJ==null) parameter6.Value=System.DBNull.Value; else parameter6.Value=bp.XParent_OBJ;
                        myCommand.Parameters.Add(parameter6);
                        System.Data.SqlClient.SqlParameter parameter7=new System.Data.SqlClient.SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                        if (bp.XCreateTime==null) parameter7.Value=System.DBNull.Value; else parameter7.Value=bp.XCreateTime;
                        myCommand.Parameters.Add(parameter7);
                        System.Data.SqlClient.SqlParameter parameter8=new System.Data.SqlClient.SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                        if (bp.XTime==null) parameter8.Value=System.DBNull.Value; else parameter8.Value=bp.XTime;
                        myCommand.Parameters.Add(parameter8);
                        System.Data.SqlClient.SqlParameter parameter14=new System.Data.SqlClient.SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                        if (bp.XOwner==null) parameter14.Value=System.DBNull.Value; else parameter14.Value=bp.XOwner;
                        myCommand.Parameters.Add(parameter14);
                        System.Data.SqlClient.SqlParameter parameter15=new System.Data.SqlClient.SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                        parameter15.Value=bp.XReadPrvg;
                        myCommand.Parameters.Add(parameter15);
                        System.Data.SqlClient.SqlParameter parameter16=new System.Data.SqlClient.SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                        parameter16.Value=bp.XWritePrvg;
                        myCommand.Parameters.Add(parameter16);
                        System.Data.SqlClient.SqlParameter parameter17=new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                        parameter17.Value=bp.XCurrent;
                        myCommand.Parameters.Add(parameter17);
                        System.Data.SqlClient.SqlParameter parameter18=new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                        parameter18.Value=bp.XStatus;
                        myCommand.Parameters.Add(parameter18);
                        System.Data.SqlClient.SqlParameter parameter19=new System.Data.SqlClient.SqlParameter("@QNumber", System.Data.SqlDbType.Int, 4);
                        parameter19.Value=bp.QNumber;
                        myCommand.Parameters.Add(parameter19);
                        System.Data.SqlClient.SqlParameter parameter21=new System.Data.SqlClient.SqlParameter("@Question", System.Data.SqlDbType.NText);
                        if (bp.Question==null) parameter21.Value=System.DBNull.Value; else parameter21.Value=bp.Question;
                        myCommand.Parameters.Add(parameter21);
                        System.Data.SqlClient.SqlParameter parameter22=new System.Data.SqlClient.SqlParameter("@Answer", System.Data.SqlDbType.NText);
                        if (bp.Answer==null) parameter22.Value=System.DBNull.Value; else parameter22.Value=bp.Answer;
                        myCommand.Parameters.Add(parameter22);
                        System.Data.SqlClient.SqlParameter parameter23=new System.Data.SqlClient.SqlParameter("@Notes", System.Data.SqlDbType.NText);
                        if (bp.Notes==null) parameter23.Value=System.DBNull.Value; else parameter23.Value=bp.Notes;
                        myCommand.Parameters.Add(parameter23);

                        // Each node opens and closes its own connection; rows are inserted one at
                        // a time with no shared transaction, so nodes written before a failing
                        // call stay stored.
                        myConnection.Open();
                        myCommand.ExecuteNonQuery();
                        myConnection.Close();

                              // The stored procedure's return value is read as the new row id.
                              eProc = (int)parameter0.Value;
                              bp.IDX = eProc;
                              if (fChild)
                              {
                              }
                              if (MaxIDX <= 0) MaxIDX = eProc;
                        
                              bp = bp.next;
                        }
                        return MaxIDX;

        }

                  /// <summary>
                  /// Runs PrescribeQuestionCopy for the row iIDX with the given current flag and
                  /// status and returns the procedure's return value. A non-positive iIDX returns 0
                  /// without touching the database.
                  /// </summary>
                  public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
                  {
                        if (iIDX <= 0) return 0;
                        System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
                        System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand("PrescribeQuestionCopy", myConnection);

                        myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        System.Data.SqlClient.SqlParameter parameter0 = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                        parameter0.Direction = System.Data.ParameterDirection.ReturnValue;
                        myCommand.Parameters.Add(parameter0);
                        System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                        parameter1.Value = iIDX;
                        myCommand.Parameters.Add(parameter1);
                        System.Data.SqlClient.SqlParameter parameter13 = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                        parameter13.Value = iCurrent;
                        myCommand.Parameters.Add(parameter13);
                        System.Data.SqlClient.SqlParameter parameter14 = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                        parameter14.Value = iStatus;
                        myCommand.Parameters.Add(parameter14);
                        myConnection.Open();
                        myCommand.ExecuteNonQuery();

                        // The return parameter is read before Close; it is filled once
                        // ExecuteNonQuery has completed.
                        int eProc = (int)parameter0.Value;
                        myConnection.Close();
                        return eProc;
                  }

                /// <summary>
                /// Looks for a current row under parent iParent whose Question and Answer text
                /// match exactly, and returns its IDX, or 0 if none matches. Only the first row
                /// read is used when there are several.
                /// </summary>
                public int FindByName(string connStr, string sQuestion, string sAnswer, int iParent)
                  {
                        // The CAST to NVARCHAR(MAX) is needed because SQL Server does not allow
                        // the equal operator on ntext columns, and AddDB stores these fields as
                        // ntext.
                        string sql = "SELECT IDX from [PrescribeQuestion] where XCurrent = 1" + " AND XParent_IDX = @XParent_IDX"
                        + " AND CAST(Question AS NVARCHAR(MAX)) = @Question" + " AND CAST(Answer AS NVARCHAR(MAX)) = @Answer";

                        int iFound = 0;
                        System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
                        System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(sql, myConnection);
                        System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                        parameter1.Value = iParent;
                        myCommand.Parameters.Add(parameter1);
                        // A size of -1 declares the parameter as NVARCHAR(MAX), matching the CAST
                        // in the query.
                        System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter("@Question", System.Data.SqlDbType.NVarChar, -1);
                        // A null argument is sent as an empty string, so it matches rows holding
                        // empty text; rows whose column is NULL do not compare equal and are not
                        // found.
                        parameter2.Value = sQuestion ?? string.Empty;
                        myCommand.Parameters.Add(parameter2);
                        System.Data.SqlClient.SqlParameter parameter3 = new System.Data.SqlClient.SqlParameter("@Answer", System.Data.SqlDbType.NVarChar, -1);
                        parameter3.Value = sAnswer ?? string.Empty;
                        myCommand.Parameters.Add(parameter3);

                        myConnection.Open();
                        System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
                        if (myReader.Read())
                        {
                              if (!myReader.IsDBNull(0)) iFound = myReader.GetInt32(0);
                        }
                        myReader.Close();
                        myConnection.Close();
                        return iFound;
                  }


                  /// <summary>
                  /// Saves every node of the chain: a node with a positive IDX is updated by
                  /// PrescribeQuestionEdit, any other node is inserted by PrescribeQuestionAdd. The
                  /// return value of each call becomes that node's IDX. The result follows the same
                  /// first-positive rule as AddDB.
                  /// </summary>
                  public int EditDB(string connStr, bool fChild, bool fCheckName)
                  {
                        PBPrescribeQuestion bp = this;
                        int eProc = 0;
                        int MaxIDX = 0;
                        string sProc = "";
                        int XParent_ID = XParent_IDX;

                        while (bp != null)
                        {
                              bp.XParent_IDX = XParent_ID;
                              // With fCheckName set, IDX is replaced by the id of a current row
                              // under the same parent with equal Question and Answer, or by 0. A
                              // match is then updated instead of duplicated, and a node with no
                              // match is inserted even if it had an id.
                              if (fCheckName) bp.IDX = FindByName(connStr, bp.Question, bp.Answer, bp.XParent_IDX);

                        System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);

                              System.Data.SqlClient.SqlConnection myConnection3 = new System.Data.SqlClient.SqlConnection(connStr);
                              sProc = "PrescribeQuestionAdd";
                              // The procedure is chosen per node, so one chain can mix inserts and
                              // updates.
                              if (bp.IDX > 0) sProc = "PrescribeQuestionEdit";
                        System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(sProc, myConnection3);

                        myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        System.Data.SqlClient.SqlParameter parameter0 = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                        parameter0.Direction = System.Data.ParameterDirection.ReturnValue;
                        myCommand.Parameters.Add(parameter0);
                        if (bp.XParent_TBL == null || bp.XParent_TBL == "") bp.XParent_TBL = "PrescribeSummary";
                        if (bp.XParent_OBJ == null || bp.XParent_OBJ == "") bp.XParent_OBJ = "PBPrescribeSummary";
                        System.Data.SqlClient.SqlParameter parameter3 = new System.Data.SqlClient.SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                        parameter3.Value = bp.XSource_IDX;
                        myCommand.Parameters.Add(parameter3);
                        System.Data.SqlClient.SqlParameter parameter4 = new System.Data.SqlClient.SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                        parameter4.Value = bp.XParent_IDX;
                        myCommand.Parameters.Add(parameter4);
                        System.Data.SqlClient.SqlParameter parameter5 = new System.Data.SqlClient.SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                        if (bp.XParent_TBL == null) parameter5.Value = System.DBNull.Value; else parameter5.Value = bp.XParent_TBL;
                        myCommand.Parameters.Add(parameter5);
                        System.Data.SqlClient.SqlParameter parameter6 = new System.Data.SqlClient.SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                        if (bp.XParent_OBJ == null) parameter6.Value = System.DBNull.Value; else parameter6.Value = bp.XParent_OBJ;
                        myCommand.Parameters.Add(parameter6);
                        System.Data.SqlClient.SqlParameter parameter7 = new System.Data.SqlClient.SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                        if (bp.XCreateTime == null) parameter7.Value = System.DBNull.Value; else parameter7.Value = bp.XCreateTime;
                        myCommand.Parameters.Add(parameter7);
                        System.Data.SqlClient.SqlParameter parameter8 = new System.Data.SqlClient.SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                        if (bp.XTime == null) parameter8.Value = System.DBNull.Value; else parameter8.Value = bp.XTime;
                        myCommand.Parameters.Add(parameter8);
                        System.Data.SqlClient.SqlParameter parameter14 = new System.Data.SqlClient.SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                        if (bp.XOwner == null) parameter14.Value = System.DBNull.Value; else parameter14.Value = bp.XOwner;
                        myCommand.Parameters.Add(parameter14);
                        System.Data.SqlClient.SqlParameter parameter15 = new System.Data.SqlClient.SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                        parameter15.Value = bp.XReadPrvg;
                        myCommand.Parameters.Add(parameter15);
                        System.Data.SqlClient.SqlParameter parameter16 = new System.Data.SqlClient.SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                        parameter16.Value = bp.XWritePrvg;
                        myCommand.Parameters.Add(parameter16);
                        System.Data.SqlClient.SqlParameter parameter17 = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                        parameter17.Value = bp.XCurrent;
                        myCommand.Parameters.Add(parameter17);
                        System.Data.SqlClient.SqlParameter parameter18 = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                        parameter18.Value = bp.XStatus;
                        myCommand.Parameters.Add(parameter18);
                        System.Data.SqlClient.SqlParameter parameter19 = new System.Data.SqlClient.SqlParameter("@QNumber", System.Data.SqlDbType.Int, 4);
                        parameter19.Value = bp.QNumber;
                        myCommand.Parameters.Add(parameter19);
                        System.Data.SqlClient.SqlParameter parameter21 = new System.Data.SqlClient.SqlParameter("@Question", System.Data.SqlDbType.NText);
                        if (bp.Question == null) parameter21.Value = System.DBNull.Value; else parameter21.Value = bp.Question;
                        myCommand.Parameters.Add(parameter21);
                        System.Data.SqlClient.SqlParameter parameter22 = new System.Data.SqlClient.SqlParameter("@Answer", System.Data.SqlDbType.NText);
                        if (bp.Answer == null) parameter22.Value = System.DBNull.Value; else parameter22.Value = bp.Answer;
                        myCommand.Parameters.Add(parameter22);
                        System.Data.SqlClient.SqlParameter parameter23 = new System.Data.SqlClient.SqlParameter("@Notes", System.Data.SqlDbType.NText);
                        if (bp.Notes == null) parameter23.Value = System.DBNull.Value; else parameter23.Value = bp.Notes;
                        myCommand.Parameters.Add(parameter23);
                              // Only the edit procedure receives @IDX; it is added last, and the
                              // add procedure is called without it.
                              if (bp.IDX > 0)
                                    {
                                    System.Data.SqlClient.SqlParameter parameter20 = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                                    parameter20.Value = bp.IDX;
                                    myCommand.Parameters.Add(parameter20);
                                    }
                              myConnection3.Open();
                              myCommand.ExecuteNonQuery();
                              myConnection3.Close();

                              eProc = (int)parameter0.Value;
                              if (fChild)
                              {
                              }
                              if (MaxIDX <= 0) MaxIDX = eProc;
                              // IDX is overwritten with the returned value for both procedures, so
                              // later saves treat this node as existing when that value is
                              // positive.
                              bp.IDX = eProc;

                              bp = bp.next;
                        }
                        // The log line shows the procedure used for the last node, the head's
                        // Question, and the returned id.
                        Console.WriteLine("PBPrescribeQuestion {0} {1}   => {2}", sProc, Question, MaxIDX);
                        return MaxIDX;
                  }

                 /// <summary>
                 /// Deletes each node's row with PrescribeQuestionDelete, walking the chain in
                 /// order, and returns 1 when every node was processed.
                 /// </summary>
                 public int DeleteDB(string connStr, bool fChild)
                  {
                        PBPrescribeQuestion bp = this;
                        while (bp != null)
                        {

                        if (fChild)
                        {
                        }
                              // A node without a stored id ends the walk at once with 0; rows for
                              // nodes earlier in the chain have already been deleted.
                              if (bp.IDX <= 0) return 0;
                        System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
                        System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand("PrescribeQuestionDelete", myConnection);

                        myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        System.Data.SqlClient.SqlParameter parameter0 = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                        parameter0.Direction = System.Data.ParameterDirection.ReturnValue;
                        myCommand.Parameters.Add(parameter0);
                        System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                        parameter1.Value = bp.IDX;
                        myCommand.Parameters.Add(parameter1);
                        myConnection.Open();
                        myCommand.ExecuteNonQuery();
                        myConnection.Close();

                        bp = bp.next;
                        
                        }
                        return 1;
                  }

	
                /// <summary>
                /// Builds a short label from the id, plus the QNumber and Question of the current
                /// row with that id. For example, iID 7 with QNumber 3 and Question "Dose?" gives
                /// "7 : 3 : Dose?". If no row is found, the label is just "7".
                /// </summary>
                public string GetDisplayStr(string connStr, int iID)
                  {
                        string see = "" + iID.ToString();

                      string sqlQuery = "SELECT QNumber,Question FROM PrescribeQuestion WHERE XCurrent=1" + " AND IDX=" + iID.ToString();

                      System.Data.SqlClient.SqlConnection myConnection=new System.Data.SqlClient.SqlConnection(connStr);
                      System.Data.SqlClient.SqlCommand myCommand=new System.Data.SqlClient.SqlCommand(sqlQuery,myConnection);
                      myConnection.Open();
                      System.Data.SqlClient.SqlDataReader myReader;
        
                      myReader=myCommand.ExecuteReader();
                      while(myReader.Read())
                      {
                        if (!myReader.IsDBNull(0)) see = see + " : " + myReader.GetInt32(0).ToString();
                        if (!myReader.IsDBNull(1)) see = see + " : " + myReader.GetString(1);
                      }
        
                      myReader.Close();
                      myConnection.Close();

                      return see;
                  }

                  

                  

                /// <summary>
                /// Loads the row with id iID into this object through the column-order reader. It
                /// returns 1 whether or not a row was found; if none is found the object stays as
                /// it was.
                /// </summary>
                public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
			{
			String myQuery="SELECT * FROM PrescribeQuestion WHERE IDX=" + iID.ToString();
                        GetDBbySql(connStr, myQuery, cLevel, maxLevel);
                        return 1;
                  }
                /// <summary>
                /// Loads the row iID first and then every other row with the same XParent_IDX. The
                /// IDX != filter keeps the row from appearing twice, and the result is a chain of
                /// the row and its siblings.
                /// </summary>
                public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
			{
			String myQuery = "SELECT * FROM PrescribeQuestion WHERE IDX=" + iID.ToString()
			+ " UNION ALL SELECT * FROM PrescribeQuestion WHERE XPARENT_IDX IN " 
			+ " (SELECT XPARENT_IDX FROM PrescribeQuestion WHERE IDX=" + iID.ToString() + ")"
			+ " AND IDX != " + iID.ToString();
                        GetDBbySql(connStr, myQuery, cLevel, maxLevel);
                        return 1;
                  }
                /// <summary>
                /// Loads the current children of parent iPar as a chain headed by this object.
                /// </summary>
                public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
                  {
                        string myQuery = "SELECT * from PrescribeQuestion where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
                        GetDBbySql(connStr, myQuery, cLevel, maxLevel);
                        return 1;
                  }
                /// <summary>
                /// Reads query rows into the chain. The first row fills this object, and each later
                /// row fills a new object linked after the previous one. Columns are read by
                /// position 0 to 15, so the query must return the table's columns in that order, as
                /// SELECT * does here.
                /// </summary>
                public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)	
		{
                PBPrescribeQuestion bp;
                PBPrescribeQuestion lastP = null;


		System.Data.SqlClient.SqlConnection myConnection=new System.Data.SqlClient.SqlConnection(connStr);

		System.Data.SqlClient.SqlCommand myCommand=new System.Data.SqlClient.SqlCommand(myQuery,myConnection);
        		
		myConnection.Open();
		System.Data.SqlClient.SqlDataReader myReader;
        
		myReader=myCommand.ExecuteReader();
		int num;
                        num = 0;
		while(myReader.Read())
		{
			// num counts rows read, so only the first row reuses this; with no rows, neither this
			// nor its next link changes.
			if (num == 0) bp = this; else bp = new PBPrescribeQuestion();
			num++;
                              if (lastP != null) lastP.next = bp;
                              // Each field is set only for a non-NULL column, so a NULL leaves the
                              // earlier value in place: constructor defaults on new nodes, and
                              // previous contents on this.
                              if (!myReader.IsDBNull(0)) bp.IDX = myReader.GetInt32(0);
                              if (!myReader.IsDBNull(1)) bp.XSource_IDX = myReader.GetInt32(1);
                              if (!myReader.IsDBNull(2)) bp.XParent_IDX = myReader.GetInt32(2);
                              if (!myReader.IsDBNull(3)) bp.XParent_TBL = myReader.GetString(3);
                              if (!myReader.IsDBNull(4)) bp.XParent_OBJ = myReader.GetString(4);
                              if (!myReader.IsDBNull(5)) bp.XCreateTime = myReader.GetDateTime(5);
                              if (!myReader.IsDBNull(6)) bp.XTime = myReader.GetDateTime(6);
                              if (!myReader.IsDBNull(7)) bp.XOwner = myReader.GetString(7);
                              if (!myReader.IsDBNull(8)) bp.XReadPrvg = myReader.GetInt32(8);
                              if (!myReader.IsDBNull(9)) bp.XWritePrvg = myReader.GetInt32(9);
                              if (!myReader.IsDBNull(10)) bp.XCurrent = myReader.GetInt32(10);
                              if (!myReader.IsDBNull(11)) bp.XStatus = myReader.GetInt32(11);
                              if (!myReader.IsDBNull(12)) bp.QNumber = myReader.GetInt32(12);
                              if (!myReader.IsDBNull(13)) bp.Question = myReader.GetString(13);
                              if (!myReader.IsDBNull(14)) bp.Answer = myReader.GetString(14);
                              if (!myReader.IsDBNull(15)) bp.Notes = myReader.GetString(15);

                        lastP = bp;

		}
        
		myReader.Close();
		myConnection.Close();
		return 1;
		}
                  

  /// <summary>
  /// Lists the twelve head columns with their table prefix, in the order GetDBHeadbySql reads them
  /// by position; changing this list means changing those readers to match.
  /// </summary>
  public string GetDBHeadFields()
		{
		return "PrescribeQuestion.IDX,PrescribeQuestion.XSource_IDX,"
		+ "PrescribeQuestion.XParent_IDX,PrescribeQuestion.XParent_TBL,"
		+ "PrescribeQuestion.XParent_OBJ,PrescribeQuestion.XCreateTime,"
		+ "PrescribeQuestion.XTime,PrescribeQuestion.XOwner,"
		+ "PrescribeQuestion.XReadPrvg,PrescribeQuestion.XWritePrvg,"
		+ "PrescribeQuestion.XCurrent,PrescribeQuestion.XStatus";
		}

                  /// <summary>
                  /// Loads only the head columns of row iID into this object.
                  /// </summary>
                  public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
			{
			String myQuery="SELECT " + GetDBHeadFields() + " FROM PrescribeQuestion WHERE IDX=" + iID.ToString();
                        GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
                        return 1;
                  }
                  

                  /// <summary>
                  /// Loads the head columns of the current children of parent iPar.
                  /// </summary>
                  public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
                  {
                        string myQuery = "SELECT " + GetDBHeadFields() + " from PrescribeQuestion where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
                        GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
                        return 1;
                  }
                /// <summary>
                /// The filter is placed straight after the table name and followed by " AND
                /// PrescribeQuestion.XCurrent = 1", so it must supply its own WHERE. For example, "
                /// WHERE QNumber &gt; 2" gives "... from PrescribeQuestion  WHERE QNumber &gt; 2
                /// AND PrescribeQuestion.XCurrent = 1". With no filter, only the current-row
                /// condition is used.
                /// </summary>
                public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
                  {

                        string sqlQuery = "SELECT " + GetDBHeadFields() + " from PrescribeQuestion ";
                        if (sFilter != null && sFilter != "")
                              sqlQuery = sqlQuery + sFilter + " AND PrescribeQuestion.XCurrent = 1";
                        else
                              sqlQuery += " WHERE PrescribeQuestion.XCurrent = 1";

                        GetDBHeadbySql(connStr, sqlQuery, cLevel, maxLevel);
                        return 1;
                  }
                  

                /// <summary>
                /// Here the query already contains "WHERE XCurrent = 1", so the filter must begin
                /// with AND. For example, IsDistinct true, nMax 10 and filter " AND QNumber = 1"
                /// give "SELECT  DISTINCT TOP 10 &lt;head fields&gt; from PrescribeQuestion WHERE
                /// XCurrent = 1  AND QNumber = 1 AND PrescribeQuestion.XCurrent = 1". An nMax of
                /// zero or less leaves out TOP.
                /// </summary>
                public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
                  {
                  string sqlQuery = "SELECT ";

                        if (IsDistinct)
                              sqlQuery += " DISTINCT";

                        if (nMax > 0)
                              sqlQuery = sqlQuery + " TOP " + nMax.ToString();

                        sqlQuery += " " + GetDBHeadFields() + " from PrescribeQuestion WHERE XCurrent = 1 ";
                        if (sFilter != null && sFilter != "")
                              sqlQuery = sqlQuery + sFilter + " AND PrescribeQuestion.XCurrent = 1";
                        else
                              sqlQuery += " AND PrescribeQuestion.XCurrent = 1";

                        GetDBHeadbySql(connStr, sqlQuery, cLevel, maxLevel);
                        return 1;
                  }
                  

                /// <summary>
                /// Lets a caller write a full query with the token $HEADFIELDS, which is replaced
                /// by the head column list before the query runs; every occurrence is replaced.
                /// </summary>
                public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
                  {
                  string myQuery = sQuery.Replace("$HEADFIELDS", GetDBHeadFields());

                        GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
                        return 1;
                  }
                  

                   /// <summary>
                   /// Same chain building as GetDBbySql, but only for columns 0 to 11. QNumber,
                   /// Question, Answer and Notes are not read, so they keep their earlier values.
                   /// </summary>
                   public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
                PBPrescribeQuestion bp;
                PBPrescribeQuestion lastP = null;

		System.Data.SqlClient.SqlConnection myConnection=new System.Data.SqlClient.SqlConnection(connStr);
		System.Data.SqlClient.SqlCommand myCommand=new System.Data.SqlClient.SqlCommand(myQuery,myConnection);
        		
		myConnection.Open();

		System.Data.SqlClient.SqlDataReader myReader;
        
		myReader=myCommand.ExecuteReader();
                        int num = 0;
		while(myReader.Read())
		{
			if (num == 0) bp = this; else bp = new PBPrescribeQuestion();
			num++;
			if (lastP != null) lastP.next = bp;
			if (!myReader.IsDBNull(0)) bp.IDX = myReader.GetInt32(0);
			if (!myReader.IsDBNull(1)) bp.XSource_IDX = myReader.GetInt32(1);
			if (!myReader.IsDBNull(2)) bp.XParent_IDX = myReader.GetInt32(2);
			if (!myReader.IsDBNull(3)) bp.XParent_TBL = myReader.GetString(3);
			if (!myReader.IsDBNull(4)) bp.XParent_OBJ = myReader.GetString(4);
			if (!myReader.IsDBNull(5)) bp.XCreateTime = myReader.GetDateTime(5);
			if (!myReader.IsDBNull(6)) bp.XTime = myReader.GetDateTime(6);
			if (!myReader.IsDBNull(7)) bp.XOwner = myReader.GetString(7);
			if (!myReader.IsDBNull(8)) bp.XReadPrvg = myReader.GetInt32(8);
			if (!myReader.IsDBNull(9)) bp.XWritePrvg = myReader.GetInt32(9);
			if (!myReader.IsDBNull(10)) bp.XCurrent = myReader.GetInt32(10);
			// RecordStatusEnum.HeaderOnly is added to the stored status, so each node loaded here
			// carries that offset in XStatus; code reading XStatus must allow for it.
			if (!myReader.IsDBNull(11)) bp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;

			lastP = bp;
		}
        
		myReader.Close();
		myConnection.Close();
		return 1;
		}


                  /// <summary>
                  /// Same as the head-only loader, and also appends each node to aList. The list
                  /// and the chain then hold the same objects, so a change made through one shows
                  /// in the other.
                  /// </summary>
                  public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
                PBPrescribeQuestion bp;
                PBPrescribeQuestion lastP = null;

		System.Data.SqlClient.SqlConnection myConnection=new System.Data.SqlClient.SqlConnection(connStr);

		System.Data.SqlClient.SqlCommand myCommand=new System.Data.SqlClient.SqlCommand(myQuery,myConnection);
        		
		myConnection.Open();

		System.Data.SqlClient.SqlDataReader myReader;
        
		myReader=myCommand.ExecuteReader();
                        int num = 0;
		while(myReader.Read())
		{
			if (num == 0) bp = this; else bp = new PBPrescribeQuestion();
			num++;
			if (lastP != null) lastP.next = bp;
			if (!myReader.IsDBNull(0)) bp.IDX = myReader.GetInt32(0);
			if (!myReader.IsDBNull(1)) bp.XSource_IDX = myReader.GetInt32(1);
			if (!myReader.IsDBNull(2)) bp.XParent_IDX = myReader.GetInt32(2);
			if (!myReader.IsDBNull(3)) bp.XParent_TBL = myReader.GetString(3);
			if (!myReader.IsDBNull(4)) bp.XParent_OBJ = myReader.GetString(4);
			if (!myReader.IsDBNull(5)) bp.XCreateTime = myReader.GetDateTime(5);
			if (!myReader.IsDBNull(6)) bp.XTime = myReader.GetDateTime(6);
			if (!myReader.IsDBNull(7)) bp.XOwner = myReader.GetString(7);
			if (!myReader.IsDBNull(8)) bp.XReadPrvg = myReader.GetInt32(8);
			if (!myReader.IsDBNull(9)) bp.XWritePrvg = myReader.GetInt32(9);
			if (!myReader.IsDBNull(10)) bp.XCurrent = myReader.GetInt32(10);
			if (!myReader.IsDBNull(11)) bp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;

			// The head object is also added, so aList gets one entry per row, starting with this.
			aList.Add(bp); lastP = bp;
		}
        
		myReader.Close();
		myConnection.Close();
		return 1;
		}
                  /// <summary>
                  /// Full-column loader that also appends each node to aList, in row order,
                  /// including this object for the first row.
                  /// </summary>
                  public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
                PBPrescribeQuestion bp;
                PBPrescribeQuestion lastP = null;

		System.Data.SqlClient.SqlConnection myConnection=new System.Data.SqlClient.SqlConnection(connStr);

		System.Data.SqlClient.SqlCommand myCommand=new System.Data.SqlClient.SqlCommand(myQuery,myConnection);
        		
		myConnection.Open();
		System.Data.SqlClient.SqlDataReader myReader;
        
		myReader=myCommand.ExecuteReader();
                        int num = 0;
		while(myReader.Read())
		{
			if (num == 0) bp = this; else bp = new PBPrescribeQuestion();
			num++;
			if (lastP != null) lastP.next = bp;
			if (!myReader.IsDBNull(0)) bp.IDX = myReader.GetInt32(0);
			if (!myReader.IsDBNull(1)) bp.XSource_IDX = myReader.GetInt32(1);
			if (!myReader.IsDBNull(2)) bp.XParent_IDX = myReader.GetInt32(2);
                              if (!myReader.IsDBNull(3)) bp.XParent_TBL = myReader.GetString(3);
                              if (!myReader.IsDBNull(4)) bp.XParent_OBJ = myReader.GetString(4);
			if (!myReader.IsDBNull(5)) bp.XCreateTime = myReader.GetDateTime(5);
			if (!myReader.IsDBNull(6)) bp.XTime = myReader.GetDateTime(6);
			if (!myReader.IsDBNull(7)) bp.XOwner = myReader.GetString(7);
			if (!myReader.IsDBNull(8)) bp.XReadPrvg = myReader.GetInt32(8);
			if (!myReader.IsDBNull(9)) bp.XWritePrvg = myReader.GetInt32(9);
			if (!myReader.IsDBNull(10)) bp.XCurrent = myReader.GetInt32(10);
			if (!myReader.IsDBNull(11)) bp.XStatus = myReader.GetInt32(11);
			if (!myReader.IsDBNull(12)) bp.QNumber = myReader.GetInt32(12);
			if (!myReader.IsDBNull(13)) bp.Question = myReader.GetString(13);
			if (!myReader.IsDBNull(14)) bp.Answer = myReader.GetString(14);
			if (!myReader.IsDBNull(15)) bp.Notes = myReader.GetString(15);

			aList.Add(bp); lastP = bp;
		}
        
		myReader.Close();
		myConnection.Close();
		return 1;
		}
	
      /// <summary>
      /// Walks next links to the final node; a chain of one node returns this. Since the walk
      /// starts at this, which is never null, the final null return is reached only by a chain that
      /// never ends in null.
      /// </summary>
      public PBPrescribeQuestion GetLast()
		{
                        PBPrescribeQuestion bp = this;
                        while (bp != null)
                        {
                              if (bp.next == null) return bp;
                              bp = bp.next;
                        }
                        return null;
		}

                  
                
	/// <summary>
	/// Copies the field values of the source chain onto this chain. The first source node goes into
	/// this object, and each further node goes into a new object linked after the previous one. IDX
	/// is not copied, so this keeps its id, new nodes start at 0, and a later EditDB inserts them.
	/// Returns 0 for a null source, else 1.
	/// </summary>
	public int XCopy(PBPrescribeQuestion bp)
		{
                        if (bp == null) return 0;
                        int num = 0;
                        PBPrescribeQuestion bpN = null;
                        PBPrescribeQuestion bpO;
			
                        bpO = this;
			while (bp != null)
			{
				// bpN holds the last node written; new nodes exist only from the second source
				// node on, so bpN is already set when it is used here.
				if (num != 0)
				{
				bpO = new PBPrescribeQuestion();
				bpN.next = bpO;
                              }
				num++;

                              bpO.XSource_IDX = bp.XSource_IDX;
                              bpO.XParent_IDX = bp.XParent_IDX;
                              bpO.XParent_TBL = bp.XParent_TBL;
                              bpO.XParent_OBJ = bp.XParent_OBJ;
                              bpO.XCreateTime = bp.XCreateTime;
                              bpO.XTime = bp.XTime;
                              bpO.XOwner = bp.XOwner;
                              bpO.XReadPrvg = bp.XReadPrvg;
                              bpO.XWritePrvg = bp.XWritePrvg;
                              bpO.XCurrent = bp.XCurrent;
                              bpO.XStatus = bp.XStatus;
                              bpO.QNumber = bp.QNumber;
                              // Strings are assigned by reference; since .NET strings cannot be
                              // changed, the copies still cannot affect each other.
                              bpO.Question = bp.Question;
                              bpO.Answer = bp.Answer;
                              bpO.Notes = bp.Notes;

                              bpN = bpO;
				bp = bp.next;
			}
			

			return 1;
		}
                   

                  /// <summary>
                  /// Produces "name: value" lines, each with nind leading spaces, for this node and
                  /// then the rest of the chain, with a blank line between nodes. iopt above zero
                  /// adds the header fields. A node with IDX of zero or less returns an empty
                  /// string, which also ends the output for the nodes after it.
                  /// </summary>
                  public string ToString(int nind, int iopt)
                  {
                        string aa = "";
                        if (IDX <= 0) return aa;
                        string ss = "";
                        for (int j = 0; j < nind; j++) ss = ss + " ";

                        aa = aa + ss + "*IDX: " + IDX.ToString() + "\r\n";
                              if (iopt > 0)
                              {
                              aa = aa + ss + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                              aa = aa + ss + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                              aa = aa + ss + "XParent_TBL: " + XParent_TBL + "\r\n";
                              aa = aa + ss + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                              if (XCreateTime != null) aa = aa + ss + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                              if (XTime != null) aa = aa + ss + "XTime: " + XTime.ToString() + "\r\n";
                              if (XOwner != null) aa = aa + ss + "XOwner: " + XOwner + "\r\n";
                              aa = aa + ss + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                              aa = aa + ss + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                              aa = aa + ss + "XCurrent: " + XCurrent.ToString() + "\r\n";
                              aa = aa + ss + "XStatus: " + XStatus.ToString() + "\r\n";
                              }
                                    aa = aa + ss + "QNumber: " + QNumber.ToString() + "\r\n";
                                    aa = aa + ss + "Question: " + Question + "\r\n";
                                    aa = aa + ss + "Answer: " + Answer + "\r\n";
                                    aa = aa + ss + "Notes: " + Notes + "\r\n";
                              // The recursive call keeps the same indent and option, so every node
                              // prints at the same level.
                              if (next != null) aa = aa + "\r\n" + next.ToString(nind, iopt);
                        return aa;
                        }

                  /// <summary>
                  /// Renders the node and its successors as HTML paragraphs, indented by nind
                  /// non-breaking spaces. The id is a link with the href
                  /// "PBPrescribeQuestion:&lt;IDX&gt;". Question, Answer and Notes are
                  /// HTML-encoded, so markup in the text shows as literal characters.
                  /// </summary>
                  public string ToHTML(int nind)
                  {
		string aa = "";
		// As in ToString, an unsaved node yields nothing and stops the recursion there.
		if (IDX <= 0) return aa;
		string ss = "";
		for (int j = 0; j < nind; j++)
		{
			ss = ss + "&nbsp;";
		}
                              aa = aa + "<P class=\"MsoNormal\"><span>" + ss + "<b>*PrescribeQuestion: </b></span><a href=\"PBPrescribeQuestion:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
                              aa = aa + "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>QNumber: </b>" + QNumber.ToString() + "</span></P>";
                              aa = aa + "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>Question: </b>" + System.Net.WebUtility.HtmlEncode(Question) + "</span></P>";
                              aa = aa + "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>Answer: </b>" + System.Net.WebUtility.HtmlEncode(Answer) + "</span></P>";
                              aa = aa + "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>Notes: </b>" + System.Net.WebUtility.HtmlEncode(Notes) + "</span></P>";
		if (next != null) aa = aa + next.ToHTML(nind);
		return aa;
                  }

                  /// <summary>
                  /// Produces plain text in which each node starts with a tag that holds the id
                  /// twice; for example, IDX 12 gives
                  /// "*PrescribeQuestion:&lt;&lt;12@PBPrescribeQuestion:12&gt;&gt;". The fields
                  /// follow, indented two more spaces than nind.
                  /// </summary>
                  public string ToTagString(int nind)
                  {
		string aa = "";
		if (IDX <= 0) return aa;
		string ss = "";
		for (int j = 0; j < nind; j++) ss = ss + " ";

                        aa = aa + ss + "*PrescribeQuestion:<<" + IDX.ToString() + "@PBPrescribeQuestion:" + IDX.ToString() + ">>\r\n";
                        aa = aa + ss + "  QNumber: " + QNumber.ToString() + "\r\n";
                        aa = aa + ss + "  Question: " + Question + "\r\n";
                        aa = aa + ss + "  Answer: " + Answer + "\r\n";
                        aa = aa + ss + "  Notes: " + Notes + "\r\n";

		// Nodes follow one another directly, with no blank line between them, unlike ToString.
		if (next != null) aa = aa + next.ToTagString(nind);
		return aa;
                  }

        }
}
