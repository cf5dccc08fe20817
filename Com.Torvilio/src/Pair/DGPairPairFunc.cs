/*
 * Holds rows of the PairPairFunc table as a singly linked chain through `next`, where the object a
 * method is called on is also the first row. The readers (GetDB, GetDBbyPar, GetDBHead… and
 * GetDBbySql) run a query and fill the chain: the first row goes into `this`, and each later row
 * goes into a new object appended behind it. The writers (AddDB, EditDB, DeleteDB) walk the chain
 * from `this` and call a stored procedure once per node, opening and closing a separate connection
 * for each node. The formatters (ToXML, ToString, ToHTML, ToTagString) recurse along `next`, and
 * XParent_IDX ties every node to a DGDrugPair record that is loaded only on request.
 */
namespace Com.Torvilio.Pair
{
    using Com.Torvilio.XHelper;
    using System;
    using System.Collections; 	 
    using System.Collections.Generic; 

    /// <summary>
    /// One instance is one row, and the same instance also acts as the head of a result set. Any
    /// method that walks `next` therefore treats everything reachable from the object as one batch.
    /// </summary>
    [System.Serializable]
    public class DGPairPairFunc
    {
		/// <summary>
		/// Key of the row, read from column 0 and replaced by the stored procedure's return value
		/// after AddDB or EditDB. A value of zero or below marks an unsaved node: the formatters
		/// return an empty string for it, DeleteDB stops at it, and EditDB inserts it instead of
		/// updating.
		/// </summary>
		public int IDX;
		/// <summary>
		/// The header fields from here to XStatus map, in this order, to columns 1 to 11 of every
		/// reader below.
		/// </summary>
		public int XSource_IDX;
		public int XParent_IDX;
		public string XParent_TBL;
		public string XParent_OBJ;
		/// <summary>
		/// Nullable, so a missing time is sent as DBNull and is left out of ToXML and ToString.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		/// <summary>
		/// All of the filtered queries below, apart from GetDB, GetDBx and hand-written SQL, keep
		/// only rows where this column equals 1.
		/// </summary>
		public int XCurrent;
		/// <summary>
		/// The header-only readers add RecordStatusEnum.HeaderOnly to the stored value before
		/// keeping it here.
		/// </summary>
		public int XStatus;
			/// <summary>
			/// Stored as NVarChar(256), and matched with plain equality in FindByName.
			/// </summary>
			public string PairFunc_From;
			/// <summary>
			/// Stored as NText. For that reason FindByName casts the column to NVARCHAR(MAX) before
			/// comparing it.
			/// </summary>
			public string PairFunc_Value;
			/// <summary>
			/// Next row of the same batch. It is null on the last node of any chain built by the
			/// readers or by XCopy.
			/// </summary>
			public DGPairPairFunc next;
			/// <summary>
			/// For every node from `this` to the end of the chain, Helper.RemoveLink runs on
			/// PairFunc_Value first and Helper.SetLink second, with the same aList, and both
			/// rewrite the field through `ref`.
			/// </summary>
			public void ResetLink(List<SubjectXX> aList)
			{
				for (DGPairPairFunc rootPairFunc = this; rootPairFunc != null; rootPairFunc = rootPairFunc.next)
				{
					Helper.RemoveLink(ref rootPairFunc.PairFunc_Value);
					Helper.SetLink(ref rootPairFunc.PairFunc_Value, aList);
				}
			}
        /// <summary>
        /// Stays null until GetParentData finds a positive XParent_IDX.
        /// </summary>
        public DGDrugPair aParent = null;
    	/// <summary>
    	/// Stamps a new row with the current time for both timestamps and with the session's user,
    	/// privileges and current flag from MDGlobal.MDGVar. The status starts as Actived.
    	/// </summary>
    	public DGPairPairFunc()
    	{
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
    	}
    	/// <summary>
    	/// Makes the same assignments as the constructor, so an existing object can be stamped
    	/// again. IDX, the parent fields, the pair values and `next` are left as they are.
    	/// </summary>
    	public void Init()
    	{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}
    	/// <summary>
    	/// Loads the parent DGDrugPair into aParent and passes cLevel and maxLevel on to it. When
    	/// XParent_IDX is zero or below, nothing runs and aParent keeps its earlier value.
    	/// </summary>
    	public void GetParentData(string connStr, int cLevel, int maxLevel){
			if(XParent_IDX>0)
				{ aParent = new DGDrugPair();  aParent.GetDB(connStr, XParent_IDX,  cLevel, maxLevel);  }
    	}
    	/// <summary>
    	/// Returns the parent's display string from a throwaway DGDrugPair without touching
    	/// aParent. The result is "" when there is no positive parent key.
    	/// </summary>
    	public string GetParentStr(string connStr){
    		if(XParent_IDX <= 0) return "";
			DGDrugPair cParent  = new DGDrugPair();  return cParent.GetDisplayStr(connStr, XParent_IDX);
    	}
        /// <summary>
        /// Builds one XML element per node. With iOne equal to 0 it appends the rest of the chain,
        /// and the nested calls receive "" as the tag, so sTag wraps the whole chain only once. For
        /// example, sTag "L" with two nodes gives "&lt;L&gt; &lt;DGPairPairFunc&gt;
        /// &lt;DGPairPairFunctop IDX='1' .../&gt;&lt;/DGPairPairFunc&gt;  &lt;DGPairPairFunc&gt;
        /// ... &lt;/DGPairPairFunc&gt; &lt;/L&gt; ". A positive iHead adds the header attributes.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
		string sGo = "";
           if((sTag!="")&&(sTag!=null))
		{
		    sGo=sGo + "<" + sTag + "> ";
		}
           sGo+="<DGPairPairFunc> ";
           sGo+="<DGPairPairFunctop ";
          sGo=sGo +"IDX='"+IDX.ToString()+"' ";
         if(iHead>0)
         {
          // The header values are inserted as they are. Only the two pair values further down go
          // through SecurityElement.Escape.
          sGo=sGo +"XSource_IDX='"+XSource_IDX.ToString()+"' ";
          sGo=sGo +"XParent_IDX='"+XParent_IDX.ToString()+"' ";
          sGo=sGo +"XParent_TBL='"+XParent_TBL+"' ";
          sGo=sGo +"XParent_OBJ='"+XParent_OBJ+"' ";
			// A DateTime? placed in a string uses the default DateTime text of the current
			// culture. The XML times therefore follow the machine's culture settings.
			if (XCreateTime != null) sGo = sGo + "XCreateTime='" + XCreateTime + "' ";
			if (XTime != null) sGo = sGo + "XTime='" + XTime + "' ";
			if (XOwner != null) sGo = sGo + "XOwner='" + XOwner + "' ";
          sGo=sGo +"XReadPrvg='"+XReadPrvg.ToString()+"' ";
          sGo=sGo +"XWritePrvg='"+XWritePrvg.ToString()+"' ";
          sGo=sGo +"XCurrent='"+XCurrent.ToString()+"' ";
          sGo=sGo +"XStatus='"+XStatus.ToString()+"' ";
         }
			// Escape turns quotes, apostrophes, ampersands and angle brackets into entities, so
			// the value cannot close the single-quoted attribute early.
			if (PairFunc_From != null) sGo = sGo + "PairFunc_From='" + System.Security.SecurityElement.Escape(PairFunc_From) + "' ";
			if (PairFunc_Value != null) sGo = sGo + "PairFunc_Value='" + System.Security.SecurityElement.Escape(PairFunc_Value) + "' ";
           sGo+="/>";
           sGo+="</DGPairPairFunc> ";
           // With any nonzero iOne, only this node is written.
           if(iOne==0&&next!=null)sGo=sGo+" "+next.ToXML(iOne, "", iHead);
           if((sTag!="")&&(sTag!=null))
		{
		    sGo=sGo + "</" + sTag + "> ";
		}
        return sGo;
        }
        /// <summary>
        /// Inserts every node of the chain through PairPairFuncAdd and stores each returned key in
        /// that node's IDX. It returns the first positive key. For example, returns of 10, 11 and
        /// 12 give the three nodes the keys 10, 11 and 12 and the method returns 10; returns of 0
        /// and 11 give 11.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int mret = 0;
            int rID = 0;
            for (DGPairPairFunc f = this; f != null; f = f.next)
            {
                // Every node receives the head's parent key, so the whole batch is saved under one
                // parent, whatever parent the later nodes held before.
                f.XParent_IDX = XParent_IDX;
System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
System.Data.SqlClient.SqlCommand aCmd = new System.Data.SqlClient.SqlCommand("PairPairFuncAdd", myConnection);
aCmd.CommandType = System.Data.CommandType.StoredProcedure;
// A ReturnValue parameter picks up the procedure's RETURN result, which is read after execution as
// the new row key.
System.Data.SqlClient.SqlParameter outIDParameter = new System.Data.SqlClient.SqlParameter("RETURN_VALUE",System.Data.SqlDbType.Int,4);
outIDParameter.Direction = System.Data.ParameterDirection.ReturnValue;
aCmd.Parameters.Add(outIDParameter);
           // The defaults are written back to the node itself before the parameters are built.
           // Because of that, the DBNull branches for the table and object names below never
           // apply.
           if((f.XParent_TBL == null)||(f.XParent_TBL == ""))f.XParent_TBL="DrugPair";
           if((f.XParent_OBJ == null)||(f.XParent_OBJ == ""))f.XParent_OBJ="DGDrugPair";
System.Data.SqlClient.SqlParameter XSource_IDXParameter = new System.Data.SqlClient.SqlParameter("@XSource_IDX",System.Data.SqlDbType.Int,4);
XSource_IDXParameter.Value= f.XSource_IDX;
aCmd.Parameters.Add(XSource_IDXParameter);
System.Data.SqlClient.SqlParameter XParent_IDXParameter = new System.Data.SqlClient.SqlParameter("@XParent_IDX",System.Data.SqlDbType.Int,4);
XParent_IDXParameter.Value= f.XParent_IDX;
aCmd.Parameters.Add(XParent_IDXParameter);
System.Data.SqlClient.SqlParameter XParent_TBLParameter = new System.Data.SqlClient.SqlParameter("@XParent_TBL",System.Data.SqlDbType.NVarChar,64);
if(f.XParent_TBL==null)XParent_TBLParameter.Value= System.DBNull.Value; else XParent_TBLParameter.Value= f.XParent_TBL;
aCmd.Parameters.Add(XParent_TBLParameter);
System.Data.SqlClient.SqlParameter XParent_OBJParameter = new System.Data.SqlClient.SqlParameter("@XParent_OBJ",System.Data.SqlDbType.NVarChar,64);
if(f.XParent_OBJ==null)XParent_OBJParameter.Value= System.DBNull.Value; else XParent_OBJParameter.Value= f.XParent_OBJ;
aCmd.Parameters.Add(XParent_OBJParameter);
System.Data.SqlClient.SqlParameter XCreateTimeParameter = new System.Data.SqlClient.SqlParameter("@XCreateTime",System.Data.SqlDbType.DateTime,8);
if(f.XCreateTime == null) XCreateTimeParameter.Value= System.DBNull.Value; else XCreateTimeParameter.Value= f.XCreateTime;
aCmd.Parameters.Add(XCreateTimeParameter);
System.Data.SqlClient.SqlParameter XTimeParameter = new System.Data.SqlClient.SqlParameter("@XTime",System.Data.SqlDbType.DateTime,8);
if(f.XTime == null) XTimeParameter.Value= System.DBNull.Value; else XTimeParameter.Value= f.XTime;
aCmd.Parameters.Add(XTimeParameter);
System.Data.SqlClient.SqlParameter XOwnerParameter = new System.Data.SqlClient.SqlParameter("@XOwner",System.Data.SqlDbType.NVarChar,64);
if(f.XOwner==null)XOwnerParameter.Value= System.DBNull.Value; else XOwnerParameter.Value= f.XOwner;
aCmd.Parameters.Add(XOwnerParameter);
System.Data.SqlClient.SqlParameter XReadPrvgParameter = new System.Data.SqlClient.SqlParameter("@XReadPrvg",System.Data.SqlDbType.Int,4);
XReadPrvgParameter.Value= f.XReadPrvg;
aCmd.Parameters.Add(XReadPrvgParameter);
System.Data.SqlClient.SqlParameter XWritePrvgParameter = new System.Data.SqlClient.SqlParameter("@XWritePrvg",System.Data.SqlDbType.Int,4);
XWritePrvgParameter.Value= f.XWritePrvg;
aCmd.Parameters.Add(XWritePrvgParameter);
System.Data.SqlClient.SqlParameter XCurrentParameter = new System.Data.SqlClient.SqlParameter("@XCurrent",System.Data.SqlDbType.Int,4);
XCurrentParameter.Value= f.XCurrent;
aCmd.Parameters.Add(XCurrentParameter);
System.Data.SqlClient.SqlParameter XStatusParameter = new System.Data.SqlClient.SqlParameter("@XStatus",System.Data.SqlDbType.Int,4);
XStatusParameter.Value= f.XStatus;
aCmd.Parameters.Add(XStatusParameter);
System.Data.SqlClient.SqlParameter PairFunc_FromParameter = new System.Data.SqlClient.SqlParameter("@PairFunc_From",System.Data.SqlDbType.NVarChar,256);
if(f.PairFunc_From==null)PairFunc_FromParameter.Value= System.DBNull.Value; else PairFunc_FromParameter.Value= f.PairFunc_From;
aCmd.Parameters.Add(PairFunc_FromParameter);
// NText is declared without a size, so the value's length is not cut to a fixed width here.
System.Data.SqlClient.SqlParameter PairFunc_ValueParameter = new System.Data.SqlClient.SqlParameter("@PairFunc_Value",System.Data.SqlDbType.NText);
if(f.PairFunc_Value==null)PairFunc_ValueParameter.Value= System.DBNull.Value; else PairFunc_ValueParameter.Value= f.PairFunc_Value;
aCmd.Parameters.Add(PairFunc_ValueParameter);
                // Each node opens and closes its own connection, and nothing wraps the loop in a
                // transaction. If a later node throws, the earlier inserts stay in the database
                // and already carry their keys.
                myConnection.Open();
                aCmd.ExecuteNonQuery();
                myConnection.Close();
                mret = (int)outIDParameter.Value;
                f.IDX = mret;
                if (fChild)
                {
                }
                // Keeps the first positive key, so the result stays 0 only if every insert
                // returned 0 or less.
                if (rID <= 0) rID = mret;
            }
            return rID;
        }
        /// <summary>
        /// Asks PairPairFuncCopy to copy the row iIDX with the given current flag and status, and
        /// returns the procedure's return value. A key of zero or below returns 0 without
        /// contacting the database, and this object is never changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
    		System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
    		System.Data.SqlClient.SqlCommand aCmd = new System.Data.SqlClient.SqlCommand("PairPairFuncCopy", myConnection);
    		aCmd.CommandType = System.Data.CommandType.StoredProcedure;
    		System.Data.SqlClient.SqlParameter outIDParameter = new System.Data.SqlClient.SqlParameter("RETURN_VALUE",System.Data.SqlDbType.Int,4);
    		outIDParameter.Direction = System.Data.ParameterDirection.ReturnValue;
    		aCmd.Parameters.Add(outIDParameter);
    		System.Data.SqlClient.SqlParameter IDXParameter = new System.Data.SqlClient.SqlParameter("@IDX",System.Data.SqlDbType.Int,4);
    		IDXParameter.Value= iIDX;
    		aCmd.Parameters.Add(IDXParameter);
    		System.Data.SqlClient.SqlParameter XCurrentParameter = new System.Data.SqlClient.SqlParameter("@XCurrent",System.Data.SqlDbType.Int,4);
    		XCurrentParameter.Value= iCurrent;
    		aCmd.Parameters.Add(XCurrentParameter);
    		System.Data.SqlClient.SqlParameter XStatusParameter = new System.Data.SqlClient.SqlParameter("@XStatus",System.Data.SqlDbType.Int,4);
    		XStatusParameter.Value= iStatus;
    		aCmd.Parameters.Add(XStatusParameter);
    		myConnection.Open();
    		aCmd.ExecuteNonQuery();
    		int ret = (int) outIDParameter.Value;
    		myConnection.Close();
    		return ret;
        }
    	/// <summary>
    	/// Looks up a current row under parent iParent whose From and Value equal the given
    	/// strings, and returns its key. It returns 0 when nothing matches, because the temporary
    	/// object starts with IDX 0. If several rows match, the key of the first row returned wins.
    	/// This object is left untouched.
    	/// </summary>
    	public int FindByName(string connStr, string sName, string sContent, int iParent){
    		// Apostrophes in sName are doubled inside the N'...' literal, and sContent goes
    		// through Helper.MakeGoodSqlValue. The CAST is there because SQL Server does not allow
    		// = on an ntext column.
    		string sql = "SELECT * from [PairPairFunc] where XCurrent = 1 AND XParent_IDX=" + iParent + " AND [PairFunc_From] = N'" + (sName ?? "").Replace("'", "''") + "' AND CAST([PairFunc_Value] AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sContent)+"'";
    		DGPairPairFunc rx = new DGPairPairFunc();
    		rx.GetDBbySql(connStr, sql, 0, -1);
    		return rx.IDX;
    	}
        /// <summary>
        /// Saves every node, updating it when it has a positive IDX and inserting it otherwise, and
        /// returns the first positive key. With fCheckName, each node's IDX is first replaced by
        /// the key of an identical current row under the same parent, or by 0 if there is none. A
        /// node with IDX 7 but changed text therefore becomes an insert.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            DGPairPairFunc f = this;
            int mret = 0;
            int rID = 0;
            string sStoredProcedureName = "";
            // The head's parent is captured before the loop and given to every node, as AddDB
            // does.
            int reParent = XParent_IDX;
            for (; f != null; f = f.next)
            {
f.XParent_IDX = reParent;
                // The lookup runs before the procedure is chosen, so its result decides between
                // Add and Edit for this node.
                if(fCheckName)f.IDX = FindByName(connStr, f.PairFunc_From, f.PairFunc_Value, f.XParent_IDX);
System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
System.Data.SqlClient.SqlConnection myConnection2 = new System.Data.SqlClient.SqlConnection(connStr);
sStoredProcedureName="PairPairFuncAdd";
       // The choice is made per node, so one chain can mix inserts and updates.
       if(f.IDX>0) sStoredProcedureName = "PairPairFuncEdit";
System.Data.SqlClient.SqlCommand aCmd = new System.Data.SqlClient.SqlCommand(sStoredProcedureName , myConnection2);
aCmd.CommandType = System.Data.CommandType.StoredProcedure;
System.Data.SqlClient.SqlParameter outIDParameter = new System.Data.SqlClient.SqlParameter("RETURN_VALUE",System.Data.SqlDbType.Int,4);
outIDParameter.Direction = System.Data.ParameterDirection.ReturnValue;
aCmd.Parameters.Add(outIDParameter);
           // These defaults are written back into the node, as in AddDB.
           if((f.XParent_TBL == null)||(f.XParent_TBL == ""))f.XParent_TBL="DrugPair";
           if((f.XParent_OBJ == null)||(f.XParent_OBJ == ""))f.XParent_OBJ="DGDrugPair";
System.Data.SqlClient.SqlParameter XSource_IDXParameter = new System.Data.SqlClient.SqlParameter("@XSource_IDX",System.Data.SqlDbType.Int,4);
XSource_IDXParameter.Value= f.XSource_IDX;
aCmd.Parameters.Add(XSource_IDXParameter);
System.Data.SqlClient.SqlParameter XParent_IDXParameter = new System.Data.SqlClient.SqlParameter("@XParent_IDX",System.Data.SqlDbType.Int,4);
XParent_IDXParameter.Value= f.XParent_IDX;
aCmd.Parameters.Add(XParent_IDXParameter);
System.Data.SqlClient.SqlParameter XParent_TBLParameter = new System.Data.SqlClient.SqlParameter("@XParent_TBL",System.Data.SqlDbType.NVarChar,64);
if(f.XParent_TBL==null)XParent_TBLParameter.Value= System.DBNull.Value; else XParent_TBLParameter.Value= f.XParent_TBL;
aCmd.Parameters.Add(XParent_TBLParameter);
System.Data.SqlClient.SqlParameter XParent_OBJParameter = new System.Data.SqlClient.SqlParameter("@XParent_OBJ",System.Data.SqlDbType.NVarChar,64);
if(f.XParent_OBJ==null)XParent_OBJParameter.Value= System.DBNull.Value; else XParent_OBJParameter.Value= f.XParent_OBJ;
aCmd.Parameters.Add(XParent_OBJParameter);
System.Data.SqlClient.SqlParameter XCreateTimeParameter = new System.Data.SqlClient.SqlParameter("@XCreateTime",System.Data.SqlDbType.DateTime,8);
if(f.XCreateTime == null) XCreateTimeParameter.Value= System.DBNull.Value; else XCreateTimeParameter.Value= f.XCreateTime;
aCmd.Parameters.Add(XCreateTimeParameter);
System.Data.SqlClient.SqlParameter XTimeParameter = new System.Data.SqlClient.SqlParameter("@XTime",System.Data.SqlDbType.DateTime,8);
if(f.XTime == null) XTimeParameter.Value= System.DBNull.Value; else XTimeParameter.Value= f.XTime;
aCmd.Parameters.Add(XTimeParameter);
System.Data.SqlClient.SqlParameter XOwnerParameter = new System.Data.SqlClient.SqlParameter("@XOwner",System.Data.SqlDbType.NVarChar,64);
if(f.XOwner==null)XOwnerParameter.Value= System.DBNull.Value; else XOwnerParameter.Value= f.XOwner;
aCmd.Parameters.Add(XOwnerParameter);
System.Data.SqlClient.SqlParameter XReadPrvgParameter = new System.Data.SqlClient.SqlParameter("@XReadPrvg",System.Data.SqlDbType.Int,4);
XReadPrvgParameter.Value= f.XReadPrvg;
aCmd.Parameters.Add(XReadPrvgParameter);
System.Data.SqlClient.SqlParameter XWritePrvgParameter = new System.Data.SqlClient.SqlParameter("@XWritePrvg",System.Data.SqlDbType.Int,4);
XWritePrvgParameter.Value= f.XWritePrvg;
aCmd.Parameters.Add(XWritePrvgParameter);
System.Data.SqlClient.SqlParameter XCurrentParameter = new System.Data.SqlClient.SqlParameter("@XCurrent",System.Data.SqlDbType.Int,4);
XCurrentParameter.Value= f.XCurrent;
aCmd.Parameters.Add(XCurrentParameter);
System.Data.SqlClient.SqlParameter XStatusParameter = new System.Data.SqlClient.SqlParameter("@XStatus",System.Data.SqlDbType.Int,4);
XStatusParameter.Value= f.XStatus;
aCmd.Parameters.Add(XStatusParameter);
System.Data.SqlClient.SqlParameter PairFunc_FromParameter = new System.Data.SqlClient.SqlParameter("@PairFunc_From",System.Data.SqlDbType.NVarChar,256);
if(f.PairFunc_From==null)PairFunc_FromParameter.Value= System.DBNull.Value; else PairFunc_FromParameter.Value= f.PairFunc_From;
aCmd.Parameters.Add(PairFunc_FromParameter);
System.Data.SqlClient.SqlParameter PairFunc_ValueParameter = new System.Data.SqlClient.SqlParameter("@PairFunc_Value",System.Data.SqlDbType.NText);
if(f.PairFunc_Value==null)PairFunc_ValueParameter.Value= System.DBNull.Value; else PairFunc_ValueParameter.Value= f.PairFunc_Value;
aCmd.Parameters.Add(PairFunc_ValueParameter);
                // Only the Edit procedure receives @IDX. The Add call is built with the same
                // parameters except this one.
                if(f.IDX>0)
                {
                    System.Data.SqlClient.SqlParameter outIDParameter2 = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                    outIDParameter2.Value=f.IDX;
                    aCmd.Parameters.Add(outIDParameter2);
                }
                myConnection2.Open();
                aCmd.ExecuteNonQuery();
                myConnection2.Close();
                // For both procedures, the RETURN value becomes the node's key and feeds the
                // result.
                mret = (int)outIDParameter.Value;
                if (fChild)
                {
                }
            if (rID <= 0) rID = mret;
            // The node's IDX is overwritten with whatever Edit or Add returned, including 0 or a
            // negative code.
            f.IDX = mret;
            }
            // Logs the procedure chosen for the last node together with the head's From value and
            // the returned key.
            System.Console.WriteLine("DGPairPairFunc {0} {1}  => {2}", sStoredProcedureName, PairFunc_From, rID);
            return rID;
        }
        /// <summary>
        /// Deletes each node's row by key through PairPairFuncDelete, and returns 1 when every node
        /// had a positive key. At the first node with IDX 0 or below it returns 0 at once. For
        /// example, keys 5, 0 and 9 delete row 5, return 0 and leave row 9 in place.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
        	for(DGPairPairFunc f = this; f!=null; f=f.next)
        	{
		if (fChild)
{
}
	// The check runs before any database call for this node, and the nodes ahead of it have
	// already been deleted.
	if(f.IDX<=0) return 0;
System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
System.Data.SqlClient.SqlCommand aCmd = new System.Data.SqlClient.SqlCommand("PairPairFuncDelete", myConnection);
aCmd.CommandType = System.Data.CommandType.StoredProcedure;
        	System.Data.SqlClient.SqlParameter outIDParameter = new System.Data.SqlClient.SqlParameter("RETURN_VALUE",System.Data.SqlDbType.Int,4);
        	outIDParameter.Direction = System.Data.ParameterDirection.ReturnValue;
        	aCmd.Parameters.Add(outIDParameter);
        	System.Data.SqlClient.SqlParameter IDXParameter = new System.Data.SqlClient.SqlParameter("@IDX",System.Data.SqlDbType.Int,4);
        	IDXParameter.Value= f.IDX;
        			aCmd.Parameters.Add(IDXParameter);
        	                myConnection.Open();
        	                // The procedure's return value is never read, so a failure that the
        	                // procedure reports only through RETURN goes unnoticed here.
        	                aCmd.ExecuteNonQuery();
        	                myConnection.Close();
        	}
        	return 1;
        }
		/// <summary>
		/// Builds a label of the form "id : From : Value" for a current row, where null columns add
		/// nothing. For example, id 42 with From "a" and Value "b" gives "42 : a : b". When no
		/// current row has that key, only "42" is returned.
		/// </summary>
		public string GetDisplayStr(string connStr, int iID){
			string sRtn = iID.ToString() ?? "";
            string sql = "SELECT PairFunc_From,PairFunc_Value FROM PairPairFunc WHERE XCurrent=1 AND IDX=" + iID;
System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
System.Data.SqlClient.SqlCommand aCmd = new System.Data.SqlClient.SqlCommand(sql, myConnection);
myConnection.Open();
System.Data.SqlClient.SqlDataReader reader = aCmd.ExecuteReader();
while (reader.Read())
{
if (!reader.IsDBNull(0)) sRtn = sRtn + " : " + reader.GetString(0);
if (!reader.IsDBNull(1)) sRtn = sRtn + " : " + reader.GetString(1);
}
reader.Close();
myConnection.Close();
            return sRtn;
		}
        /// <summary>
        /// Loads the row with key iID, whether or not it is current, into `this`. It always returns
        /// 1. If no row matches, every field keeps its earlier value, so the caller has to check
        /// IDX to see whether a row was found.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel){
            string sql = "SELECT * FROM PairPairFunc WHERE IDX=" + iID;
            GetDBbySql(connStr, sql, cLevel, maxLevel);
            return 1;
    	}
        /// <summary>
        /// Loads row iID into `this` and every other row with the same parent into the nodes behind
        /// it. Neither part filters on XCurrent, and the order of the siblings is not fixed.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel){
            string sql = "SELECT * FROM PairPairFunc WHERE IDX=" + iID + " UNION ALL SELECT * FROM PairPairFunc WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM PairPairFunc WHERE IDX=" + iID+") AND IDX != "+iID; 
            GetDBbySql(connStr, sql, cLevel, maxLevel);
            return 1;
		}
    	/// <summary>
    	/// Fills the chain with all current rows of parent iPar. It returns 1 even when there are
    	/// none.
    	/// </summary>
    	public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel){
			string sql = "SELECT * from PairPairFunc where XParent_IDX = " + iPar + " AND XCurrent = 1";
			GetDBbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Reads ordinals 0 to 13 as IDX through PairFunc_Value, so the query has to return the
		/// table's columns in exactly that order, as SELECT * does here. A null column leaves the
		/// field as it was: for `this` that is the old value, and for new nodes it is the
		/// constructor stamp, for example the current time for XCreateTime. With zero or one row,
		/// this.next is not reset, so an older chain stays attached.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel){
		DGPairPairFunc rp = null;
		DGPairPairFunc rpl = null;
System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
System.Data.SqlClient.SqlCommand aCmd = new System.Data.SqlClient.SqlCommand(myQuery, myConnection);
myConnection.Open();
System.Data.SqlClient.SqlDataReader reader = aCmd.ExecuteReader();
int reCnt=0;
while (reader.Read())
{
    // The first row reuses the caller's object, so references held to `this` see the loaded data.
    if (reCnt == 0)  rp = this; 
    else rp = new DGPairPairFunc();
    reCnt++;
// Links the previous node to this one before its fields are filled. The last node keeps its own
// `next`, which is null for new nodes.
if (rpl != null) rpl.next = rp;
if (!reader.IsDBNull(0)) rp.IDX = reader.GetInt32(0);
if (!reader.IsDBNull(1)) rp.XSource_IDX = reader.GetInt32(1);
if (!reader.IsDBNull(2)) rp.XParent_IDX = reader.GetInt32(2);
if (!reader.IsDBNull(3)) rp.XParent_TBL = reader.GetString(3);
if (!reader.IsDBNull(4)) rp.XParent_OBJ = reader.GetString(4);
if (!reader.IsDBNull(5)) rp.XCreateTime = reader.GetDateTime(5);
if (!reader.IsDBNull(6)) rp.XTime = reader.GetDateTime(6);
if (!reader.IsDBNull(7)) rp.XOwner = reader.GetString(7);
if (!reader.IsDBNull(8)) rp.XReadPrvg = reader.GetInt32(8);
if (!reader.IsDBNull(9)) rp.XWritePrvg = reader.GetInt32(9);
if (!reader.IsDBNull(10)) rp.XCurrent = reader.GetInt32(10);
if (!reader.IsDBNull(11)) rp.XStatus = reader.GetInt32(11);
if (!reader.IsDBNull(12)) rp.PairFunc_From = reader.GetString(12);
if (!reader.IsDBNull(13)) rp.PairFunc_Value = reader.GetString(13);
rpl = rp;
}
reader.Close();
myConnection.Close();
return 1;
}
/// <summary>
/// Returns the comma-separated list of the 12 header columns, qualified with the table name and in
/// the same order that GetDBHeadbySql reads them.
/// </summary>
public string GetDBHeadFields()
{
string sql="PairPairFunc.IDX,PairPairFunc.XSource_IDX,PairPairFunc.XParent_IDX,PairPairFunc.XParent_TBL,PairPairFunc.XParent_OBJ,PairPairFunc.XCreateTime,PairPairFunc.XTime,PairPairFunc.XOwner,PairPairFunc.XReadPrvg,PairPairFunc.XWritePrvg,PairPairFunc.XCurrent,PairPairFunc.XStatus";
return sql;
}
/// <summary>
/// Loads only the header columns of row iID, whether or not it is current.
/// </summary>
public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel){
string sql = "SELECT PairPairFunc.IDX,PairPairFunc.XSource_IDX,PairPairFunc.XParent_IDX,PairPairFunc.XParent_TBL,PairPairFunc.XParent_OBJ,PairPairFunc.XCreateTime,PairPairFunc.XTime,PairPairFunc.XOwner,PairPairFunc.XReadPrvg,PairPairFunc.XWritePrvg,PairPairFunc.XCurrent,PairPairFunc.XStatus FROM PairPairFunc WHERE IDX=" + iID;
GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
return 1;
}
/// <summary>
/// Loads the headers of all current rows under parent iPar.
/// </summary>
public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel){
string sql = "SELECT PairPairFunc.IDX,PairPairFunc.XSource_IDX,PairPairFunc.XParent_IDX,PairPairFunc.XParent_TBL,PairPairFunc.XParent_OBJ,PairPairFunc.XCreateTime,PairPairFunc.XTime,PairPairFunc.XOwner,PairPairFunc.XReadPrvg,PairPairFunc.XWritePrvg,PairPairFunc.XCurrent,PairPairFunc.XStatus from PairPairFunc where XParent_IDX = " + iPar + " AND XCurrent = 1";
GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
return 1;
}
/// <summary>
/// sFilter is placed straight after "from PairPairFunc ", so it has to supply its own WHERE (and
/// any joins) because " AND ... XCurrent = 1" follows. For example, "WHERE XParent_IDX = 3" gives
/// "...from PairPairFunc WHERE XParent_IDX = 3 AND PairPairFunc.XCurrent = 1". An empty or null
/// filter gives only the XCurrent condition.
/// </summary>
public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel){
string sql = "SELECT PairPairFunc.IDX,PairPairFunc.XSource_IDX,PairPairFunc.XParent_IDX,PairPairFunc.XParent_TBL,PairPairFunc.XParent_OBJ,PairPairFunc.XCreateTime,PairPairFunc.XTime,PairPairFunc.XOwner,PairPairFunc.XReadPrvg,PairPairFunc.XWritePrvg,PairPairFunc.XCurrent,PairPairFunc.XStatus from PairPairFunc ";
    if((sFilter!=null)&&(sFilter!=""))
        sql = sql + sFilter + " AND PairPairFunc.XCurrent = 1";
    else sql = sql + " WHERE PairPairFunc.XCurrent = 1";
GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
return 1;
}
/// <summary>
/// The base query already ends in "WHERE XCurrent = 1", so sFilter has to begin with AND or OR. For
/// example, IsDistinct true, nMax 5 and "AND XParent_IDX = 3" give "SELECT  DISTINCT TOP 5 ...
/// WHERE XCurrent = 1 AND XParent_IDX = 3 AND PairPairFunc.XCurrent = 1". An nMax of zero or below
/// leaves out TOP.
/// </summary>
public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel){
string sql = "SELECT ";
if(IsDistinct)sql=sql + " DISTINCT";
if(nMax>0)sql=sql + " TOP " + nMax;
sql = sql + " PairPairFunc.IDX,PairPairFunc.XSource_IDX,PairPairFunc.XParent_IDX,PairPairFunc.XParent_TBL,PairPairFunc.XParent_OBJ,PairPairFunc.XCreateTime,PairPairFunc.XTime,PairPairFunc.XOwner,PairPairFunc.XReadPrvg,PairPairFunc.XWritePrvg,PairPairFunc.XCurrent,PairPairFunc.XStatus from PairPairFunc WHERE XCurrent = 1 ";
    if((sFilter!=null)&&(sFilter!=""))
        sql = sql + sFilter + " AND PairPairFunc.XCurrent = 1";
    else sql = sql + " AND PairPairFunc.XCurrent = 1";
GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
return 1;
}
/// <summary>
/// Every "$HEADFIELDS" in sQuery is replaced by the header column list, so a query such as "SELECT
/// $HEADFIELDS FROM PairPairFunc WHERE ..." matches the reader's ordinals. A null sQuery throws a
/// NullReferenceException before any connection opens.
/// </summary>
public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel){
string sql = sQuery.Replace("$HEADFIELDS", "PairPairFunc.IDX,PairPairFunc.XSource_IDX,PairPairFunc.XParent_IDX,PairPairFunc.XParent_TBL,PairPairFunc.XParent_OBJ,PairPairFunc.XCreateTime,PairPairFunc.XTime,PairPairFunc.XOwner,PairPairFunc.XReadPrvg,PairPairFunc.XWritePrvg,PairPairFunc.XCurrent,PairPairFunc.XStatus");
GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
return 1;
}
/// <summary>
/// Same chain building as GetDBbySql, limited to the 12 header columns. PairFunc_From and
/// PairFunc_Value are not read, so on `this` they keep their earlier values and on new nodes they
/// stay null.
/// </summary>
public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel){
DGPairPairFunc rp = null;
DGPairPairFunc rpl = null;
System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
System.Data.SqlClient.SqlCommand aCmd = new System.Data.SqlClient.SqlCommand(myQuery, myConnection);
myConnection.Open();
System.Data.SqlClient.SqlDataReader reader = aCmd.ExecuteReader();
int reCnt=0;
while (reader.Read())
{
    if (reCnt == 0) rp = this;  
    else rp = new DGPairPairFunc();
    reCnt++;
if (rpl != null) rpl.next = rp;
if (!reader.IsDBNull(0)) rp.IDX = reader.GetInt32(0);
if (!reader.IsDBNull(1)) rp.XSource_IDX = reader.GetInt32(1);
if (!reader.IsDBNull(2)) rp.XParent_IDX = reader.GetInt32(2);
if (!reader.IsDBNull(3)) rp.XParent_TBL = reader.GetString(3);
if (!reader.IsDBNull(4)) rp.XParent_OBJ = reader.GetString(4);
if (!reader.IsDBNull(5)) rp.XCreateTime = reader.GetDateTime(5);
if (!reader.IsDBNull(6)) rp.XTime = reader.GetDateTime(6);
if (!reader.IsDBNull(7)) rp.XOwner = reader.GetString(7);
if (!reader.IsDBNull(8)) rp.XReadPrvg = reader.GetInt32(8);
if (!reader.IsDBNull(9)) rp.XWritePrvg = reader.GetInt32(9);
if (!reader.IsDBNull(10)) rp.XCurrent = reader.GetInt32(10);
// The HeaderOnly offset is added to the stored status, marking the node as loaded without its
// values. A null status column leaves XStatus unchanged and without the offset.
if (!reader.IsDBNull(11)) rp.XStatus = reader.GetInt32(11) +(int)MDGlobal.RecordStatusEnum.HeaderOnly;
rpl = rp;
}
reader.Close();
myConnection.Close();
return 1;
}
/// <summary>
/// Works like the header reader above and also adds every node, `this` included, to aList in row
/// order, so the rows can be reached by index as well as through `next`.
/// </summary>
public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel){
DGPairPairFunc rp = null;
DGPairPairFunc rpl = null;
System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
System.Data.SqlClient.SqlCommand aCmd = new System.Data.SqlClient.SqlCommand(myQuery, myConnection);
myConnection.Open();
System.Data.SqlClient.SqlDataReader reader = aCmd.ExecuteReader();
int reCnt=0;
while (reader.Read())
{
    if (reCnt == 0) rp = this; 
    else rp = new DGPairPairFunc();
    reCnt++;
if (rpl != null) rpl.next = rp;
if (!reader.IsDBNull(0)) rp.IDX = reader.GetInt32(0);
if (!reader.IsDBNull(1)) rp.XSource_IDX = reader.GetInt32(1);
if (!reader.IsDBNull(2)) rp.XParent_IDX = reader.GetInt32(2);
if (!reader.IsDBNull(3)) rp.XParent_TBL = reader.GetString(3);
if (!reader.IsDBNull(4)) rp.XParent_OBJ = reader.GetString(4);
if (!reader.IsDBNull(5)) rp.XCreateTime = reader.GetDateTime(5);
if (!reader.IsDBNull(6)) rp.XTime = reader.GetDateTime(6);
if (!reader.IsDBNull(7)) rp.XOwner = reader.GetString(7);
if (!reader.IsDBNull(8)) rp.XReadPrvg = reader.GetInt32(8);
if (!reader.IsDBNull(9)) rp.XWritePrvg = reader.GetInt32(9);
if (!reader.IsDBNull(10)) rp.XCurrent = reader.GetInt32(10);
if (!reader.IsDBNull(11)) rp.XStatus = reader.GetInt32(11) +(int)MDGlobal.RecordStatusEnum.HeaderOnly;
aList.Add(rp); rpl = rp;
}
reader.Close();
myConnection.Close();
return 1;
}
/// <summary>
/// The full-row reader with the same list behaviour: every node is linked into the chain and also
/// added to aList, starting with `this`.
/// </summary>
public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel){
DGPairPairFunc rp = null;
DGPairPairFunc rpl = null;
System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
System.Data.SqlClient.SqlCommand aCmd = new System.Data.SqlClient.SqlCommand(myQuery, myConnection);
myConnection.Open();
System.Data.SqlClient.SqlDataReader reader = aCmd.ExecuteReader();
int reCnt=0;
while (reader.Read())
{
    if (reCnt == 0) rp = this; 
    else rp = new DGPairPairFunc();
    reCnt++;
if (rpl != null) rpl.next = rp;
if (!reader.IsDBNull(0)) rp.IDX = reader.GetInt32(0);
if (!reader.IsDBNull(1)) rp.XSource_IDX = reader.GetInt32(1);
if (!reader.IsDBNull(2)) rp.XParent_IDX = reader.GetInt32(2);
if (!reader.IsDBNull(3)) rp.XParent_TBL = reader.GetString(3);
if (!reader.IsDBNull(4)) rp.XParent_OBJ = reader.GetString(4);
if (!reader.IsDBNull(5)) rp.XCreateTime = reader.GetDateTime(5);
if (!reader.IsDBNull(6)) rp.XTime = reader.GetDateTime(6);
if (!reader.IsDBNull(7)) rp.XOwner = reader.GetString(7);
if (!reader.IsDBNull(8)) rp.XReadPrvg = reader.GetInt32(8);
if (!reader.IsDBNull(9)) rp.XWritePrvg = reader.GetInt32(9);
if (!reader.IsDBNull(10)) rp.XCurrent = reader.GetInt32(10);
if (!reader.IsDBNull(11)) rp.XStatus = reader.GetInt32(11);
if (!reader.IsDBNull(12)) rp.PairFunc_From = reader.GetString(12);
if (!reader.IsDBNull(13)) rp.PairFunc_Value = reader.GetString(13);
aList.Add(rp); rpl = rp;
}
reader.Close();
myConnection.Close();
return 1;
}
    /// <summary>
    /// Walks `next` to the node whose `next` is null and returns it. A single node returns itself.
    /// </summary>
    public DGPairPairFunc GetLast()
    {
    for (DGPairPairFunc r = this; r != null; r = r.next)
    {
    if (r.next == null) return r;
}
return null;
    }
        /// <summary>
        /// Copies every field except IDX and `next` from the chain bp into `this` and into new
        /// nodes appended for each further source node. A three-node source gives `this` plus two
        /// new nodes. The new nodes keep IDX 0, so a later EditDB inserts them, while `this` keeps
        /// its own IDX. It returns 0 for a null source and 1 otherwise.
        /// </summary>
        public int XCopy(DGPairPairFunc bp)
        {
            if (bp == null) return 0;
            int cnt = 0;
            DGPairPairFunc fc = null;
            DGPairPairFunc f = this;
            DGPairPairFunc rp = f;
            for (DGPairPairFunc tf = bp; tf != null; tf = tf.next)
            {
                // The first source node fills `this`. Each later one gets a fresh node linked
                // behind the previous copy. With a one-node source, this.next is left as it was.
                if (cnt != 0) { f = new DGPairPairFunc(); fc.next = f; }
                cnt++;
                f.XSource_IDX = tf.XSource_IDX;
                f.XParent_IDX = tf.XParent_IDX;
                f.XParent_TBL = tf.XParent_TBL;
                f.XParent_OBJ = tf.XParent_OBJ;
                f.XCreateTime = tf.XCreateTime;
                f.XTime = tf.XTime;
                f.XOwner = tf.XOwner;
                f.XReadPrvg = tf.XReadPrvg;
                f.XWritePrvg = tf.XWritePrvg;
                f.XCurrent = tf.XCurrent;
                f.XStatus = tf.XStatus;
                f.PairFunc_From = tf.PairFunc_From;
                f.PairFunc_Value = tf.PairFunc_Value;
                fc = f;
            }
            return 1;
        }
    /// <summary>
    /// Writes each node as "Name: value" lines with CRLF endings, indented by nind spaces, and adds
    /// the header fields when iopt is positive. A node with IDX 0 or below returns "", which also
    /// drops every node after it.
    /// </summary>
    public string ToString(int nind, int iopt)
    {
        string rs = "";
        if (this.IDX <= 0) return rs;
        String cind = "";
        for (int i = 0; i < nind; i++)cind = cind + " ";
            rs = rs + cind + "*IDX: " + this.IDX + "\r\n";
        if (iopt > 0)
        {
rs = rs + cind + "XSource_IDX: " + this.XSource_IDX + "\r\n";
rs = rs + cind + "XParent_IDX: " + this.XParent_IDX + "\r\n";
rs = rs + cind + "XParent_TBL: " + this.XParent_TBL + "\r\n";
rs = rs + cind + "XParent_OBJ: " + this.XParent_OBJ + "\r\n";
if(XCreateTime!=null)rs = rs + cind + "XCreateTime: " + this.XCreateTime + "\r\n";
if(XTime!=null)rs = rs + cind + "XTime: " + this.XTime + "\r\n";
if(XOwner!=null)rs = rs + cind + "XOwner: " + this.XOwner + "\r\n";
rs = rs + cind + "XReadPrvg: " + this.XReadPrvg + "\r\n";
rs = rs + cind + "XWritePrvg: " + this.XWritePrvg + "\r\n";
rs = rs + cind + "XCurrent: " + this.XCurrent + "\r\n";
rs = rs + cind + "XStatus: " + this.XStatus + "\r\n";
        }
        rs = rs + cind + "PairFunc_From: " + this.PairFunc_From + "\r\n";
        rs = rs + cind + "PairFunc_Value: " + this.PairFunc_Value + "\r\n";
        // A blank line separates consecutive nodes.
        if (next != null) rs = rs + "\r\n" + next.ToString(nind, iopt);
        return rs;
    }
    /// <summary>
    /// Writes each node as MsoNormal paragraphs, indented by nind non-breaking spaces, with a link
    /// whose href is "DGPairPairFunc:" plus the key. The pair values are HTML-encoded. As with
    /// ToString, the chain stops at the first node whose IDX is 0 or below.
    /// </summary>
    public string ToHTML(int nind)
    {
        string rs = "";
        if (this.IDX <= 0) return rs;
        String cind = "";
        for (int i = 0; i < nind; i++)cind = cind + "&nbsp;";
            rs = rs + "<P class=\"MsoNormal\"><span>" + cind + "<b>*PairPairFunc: </b></span><a href=\"DGPairPairFunc:" + IDX + "\">" + IDX + "</a></P>";
        rs = rs + "<P class=\"MsoNormal\"><span>" + cind + "&nbsp;&nbsp;<b>PairFunc_From: </b>" + System.Net.WebUtility.HtmlEncode(this.PairFunc_From) + "</span></P>";
        rs = rs + "<P class=\"MsoNormal\"><span>" + cind + "&nbsp;&nbsp;<b>PairFunc_Value: </b>" + System.Net.WebUtility.HtmlEncode(this.PairFunc_Value) + "</span></P>";
        if (next != null) rs += next.ToHTML(nind);
        return rs;
    }
    /// <summary>
    /// Writes each node as a tag line followed by indented From and Value lines. Key 12, for
    /// example, gives "*PairPairFunc:&lt;&lt;12@DGPairPairFunc:12&gt;&gt;". The values are written
    /// as they are, and the chain stops at the first node whose IDX is 0 or below.
    /// </summary>
    public string ToTagString(int nind)
    {
        string rs = "";
        if (this.IDX <= 0) return rs;
        String cind = "";
        for (int i = 0; i < nind; i++)cind = cind + " ";
            rs = rs + cind + "*PairPairFunc:<<" + IDX + "@" + "DGPairPairFunc:" + IDX + ">>\r\n";

        rs = rs + cind + "  PairFunc_From: " + this.PairFunc_From + "\r\n";
        rs = rs + cind + "  PairFunc_Value: " + this.PairFunc_Value + "\r\n";
        if (next != null) rs += next.ToTagString(nind);
        return rs;
    }
    }
}
