/*
 * Maps rows of the DgOldArticle table onto a singly linked chain of DGDgOldArticle nodes: the
 * object a caller holds is the head, and each further record hangs off next. Loaders run a SELECT,
 * fill the head from the first row and append fresh nodes for later rows. AddDB, EditDB and
 * DeleteDB walk the same chain, calling one stored procedure per node and writing the returned key
 * back into IDX. Header loaders read only the twelve bookkeeping columns and flag the result
 * through XStatus, while ToXML, ToString, ToHTML and ToTagString render the chain by recursing
 * along next.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Drug
{
    //古代医书
    [Serializable] public class DGDgOldArticle  {
        /// <summary>
        /// Walks the whole chain from this node. Each node's DgOldArticle_Value goes by reference
        /// first through Helper.RemoveLink and then through Helper.SetLink with aList, so whatever
        /// string Helper leaves in place becomes the node's stored text.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (DGDgOldArticle p = this; p != null; p = p.next)
            {
				Helper.RemoveLink(ref p.DgOldArticle_Value);
				Helper.SetLink(ref p.DgOldArticle_Value,  aList);
			}
		}
		/// <summary>
		/// Stamps a new record with the current time for both timestamps, the owner and privileges
		/// from MDGlobal.MDGVar, the current flag and Actived status. The loaders only overwrite
		/// columns that are not NULL, so on appended nodes these defaults survive wherever the row
		/// holds NULL.
		/// </summary>
		public DGDgOldArticle() {
			XCreateTime =  DateTime.Now;
			XTime =  DateTime.Now;
			XOwner = MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}
		/// <summary>
		/// Repeats the constructor's stamping so an existing object can be reused as a new record.
		/// IDX, the parent fields, the text fields and next are left as they are.
		/// </summary>
		public void Init() {
			XCreateTime =  DateTime.Now;
			XTime =  DateTime.Now;
			XOwner = MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}
		/// <summary>
		/// Row key. A value of 0 or less means the node is not stored; EditDB then adds instead of
		/// editing, DeleteDB stops, and the text renderers output nothing.
		/// </summary>
		public int IDX;
		public int XSource_IDX;
		/// <summary>
		/// Key of the parent DGDrug record. AddDB and EditDB copy the head's value onto every node
		/// of the chain before saving.
		/// </summary>
		public int XParent_IDX;
		public string XParent_TBL;
		public string XParent_OBJ;
		/// <summary>
		/// Nullable so that ToXML and ToString can skip the value and the save methods can send
		/// DBNull when it is unset.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		public int XCurrent;
		/// <summary>
		/// Header loaders add RecordStatusEnum.HeaderOnly to the stored value, marking nodes whose
		/// From and Value text was never read.
		/// </summary>
		public int XStatus;
		public string DgOldArticle_From;
		/// <summary>
		/// Saved as NText; FindByName casts the column to NVARCHAR(MAX) because an NText column
		/// cannot be compared with =.
		/// </summary>
		public string DgOldArticle_Value;
		/// <summary>
		/// Next record in the chain, or null at the tail; every loader, saver and renderer follows
		/// this link.
		/// </summary>
		public DGDgOldArticle next;
		/// <summary>
		/// Set only by GetParentData. GetParentStr uses its own local DGDrug and leaves this field
		/// alone.
		/// </summary>
		public DGDrug aParent = null;

		public void GetParentData(string connStr,int	cLevel,int maxLevel)
		{
			// With no positive parent key, aParent is not touched and keeps whatever it held
			// before.
			if (XParent_IDX > 0)
			{
				aParent = new DGDrug();
				aParent.GetDB( connStr,XParent_IDX, cLevel, maxLevel);
			}
		}
		public string GetParentStr(string connStr)
		{
			// Returns an empty string without touching the database when there is no parent key.
			// Otherwise the display text comes from DGDrug.GetDisplayStr.
			if (XParent_IDX <= 0) return "";
			DGDrug aParent = new DGDrug();
			return aParent.GetDisplayStr(connStr, XParent_IDX);
		}
		/// <summary>
		/// With iOne 0 the rest of the chain follows the head; any other value renders one node.
		/// Example: a two-node chain with sTag "A", iOne 0 gives "&lt;A&gt; &lt;DGDgOldArticle&gt;
		/// &lt;DGDgOldArticletop .../&gt;&lt;/DGDgOldArticle&gt;  &lt;DGDgOldArticle&gt; ...
		/// &lt;/DGDgOldArticle&gt; &lt;/A&gt; ". IDX is always written; the head attributes appear
		/// only when iHead is above 0.
		/// </summary>
		public  string ToXML(int iOne,string sTag,int iHead)
		{
			string sBuff="";
			// The wrapper tag is opened only here and closed only at the end of this same call, so
			// it encloses every node rendered by the recursion.
			if( sTag != "" && sTag != null) {
				sBuff=sBuff+"<"+sTag+"> ";
			}
			sBuff +="<DGDgOldArticle> ";
			sBuff+="<DGDgOldArticletop ";
			sBuff +="IDX='"+IDX.ToString()+"' ";
			if(iHead>0) { // prepare HEAD info.
				sBuff +="XSource_IDX='"+XSource_IDX.ToString()+"' ";
				sBuff +="XParent_IDX='"+XParent_IDX.ToString()+"' ";
				sBuff +="XParent_TBL='"+XParent_TBL+"' ";
				sBuff +="XParent_OBJ='"+XParent_OBJ+"' ";
				if (XCreateTime!=null) { 
					// The timestamps use the DateTime default string form of the current culture
					// and, like the parent and owner strings, are written without escaping.
					sBuff +="XCreateTime='"+XCreateTime+"' "; 
				}
				if (XTime!=null) { 
					sBuff +="XTime='"+XTime+"' "; 
				}
				if (XOwner!=null) sBuff +="XOwner='"+XOwner+"' ";
				sBuff +="XReadPrvg='"+XReadPrvg.ToString()+"' ";
				sBuff +="XWritePrvg='"+XWritePrvg.ToString()+"' ";
				sBuff +="XCurrent='"+XCurrent.ToString()+"' ";
				sBuff +="XStatus='"+XStatus.ToString()+"' ";
			}
			// From and Value go through SecurityElement.Escape so that quotes, ampersands and
			// angle brackets in the text cannot break the attribute.
			if (DgOldArticle_From!=null) sBuff +="DgOldArticle_From='"+System.Security.SecurityElement.Escape(DgOldArticle_From)+"' ";
			if (DgOldArticle_Value!=null) sBuff +="DgOldArticle_Value='"+System.Security.SecurityElement.Escape(DgOldArticle_Value)+"' ";
			sBuff +="/>";
			sBuff +="</DGDgOldArticle> ";
			// The recursive call passes an empty tag, so the following nodes are not wrapped
			// again.
			if (iOne == 0 && next != null) sBuff = sBuff+" " + next.ToXML(iOne,"",iHead);
			if( sTag != "" && sTag != null) {
				sBuff=sBuff+"</"+sTag+"> ";
			}
			return sBuff;
		}
		/// <summary>
		/// Inserts every node of the chain through the DgOldArticleAdd procedure and returns the
		/// first positive key it gets back. The fChild and fCheckName arguments have no effect in
		/// this body.
		/// </summary>
		public int AddDB(string connStr,bool fChild,bool fCheckName)
		{
			int iRet=0;
			int iFirst=0;
			string sCmd="";
			DGDgOldArticle p = this;
			// Captured before the loop, so every node is saved under the head's parent key
			// whatever its own XParent_IDX was.
			int iParent = XParent_IDX;
			while (p != null) {
				p.XParent_IDX = iParent;
				// Each node opens and closes its own connection, so an exception part way through
				// leaves the earlier nodes already inserted.
				SqlConnection DbConn = new SqlConnection( connStr );
				SqlCommand DbCmd = new SqlCommand( "DgOldArticleAdd", DbConn );
				DbCmd.CommandType = CommandType.StoredProcedure;
				SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int,4);
				parameterRetVal.Direction = ParameterDirection.ReturnValue;
				DbCmd.Parameters.Add(parameterRetVal);
				// Null or empty parent table and object names fall back to "Drug" and "DGDrug",
				// and the defaults stay written on the node.
				if (String.IsNullOrEmpty(p.XParent_TBL)) p.XParent_TBL = "Drug";
				if (String.IsNullOrEmpty(p.XParent_OBJ)) p.XParent_OBJ = "DGDrug";
				SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				parameterXSource_IDX.Value = p.XSource_IDX;
				DbCmd.Parameters.Add(parameterXSource_IDX);
				SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parameterXParent_IDX.Value = p.XParent_IDX;
				DbCmd.Parameters.Add(parameterXParent_IDX);
				SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (p.XParent_TBL == null)parameterXParent_TBL.Value = DBNull.Value;
				else parameterXParent_TBL.Value = p.XParent_TBL;
				DbCmd.Parameters.Add(parameterXParent_TBL);
				SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (p.XParent_OBJ == null)parameterXParent_OBJ.Value = DBNull.Value;
				else parameterXParent_OBJ.Value = p.XParent_OBJ;
				DbCmd.Parameters.Add(parameterXParent_OBJ);
				SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (p.XCreateTime==null)parameterXCreateTime.Value = DBNull.Value;
				else parameterXCreateTime.Value = p.XCreateTime;
				DbCmd.Parameters.Add(parameterXCreateTime);
				SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (p.XTime==null)parameterXTime.Value = DBNull.Value;
				else parameterXTime.Value = p.XTime;
				DbCmd.Parameters.Add(parameterXTime);
				SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (p.XOwner == null)parameterXOwner.Value = DBNull.Value;
				else parameterXOwner.Value = p.XOwner;
				DbCmd.Parameters.Add(parameterXOwner);
				SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				parameterXReadPrvg.Value = p.XReadPrvg;
				DbCmd.Parameters.Add(parameterXReadPrvg);
				SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				parameterXWritePrvg.Value = p.XWritePrvg;
				DbCmd.Parameters.Add(parameterXWritePrvg);
				SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				parameterXCurrent.Value = p.XCurrent;
				DbCmd.Parameters.Add(parameterXCurrent);
				SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				parameterXStatus.Value = p.XStatus;
				DbCmd.Parameters.Add(parameterXStatus);
				SqlParameter parameterDgOldArticle_From = new SqlParameter("@DgOldArticle_From", SqlDbType.NVarChar, 256);
				if (p.DgOldArticle_From == null)parameterDgOldArticle_From.Value = DBNull.Value;
				else parameterDgOldArticle_From.Value = p.DgOldArticle_From;
				DbCmd.Parameters.Add(parameterDgOldArticle_From);
				// NText takes no size, so the article body is not truncated, unlike From, which is
				// limited to 256 characters.
				SqlParameter parameterDgOldArticle_Value = new SqlParameter("@DgOldArticle_Value", SqlDbType.NText);
				if (p.DgOldArticle_Value == null)parameterDgOldArticle_Value.Value = DBNull.Value;
				else parameterDgOldArticle_Value.Value = p.DgOldArticle_Value;
				DbCmd.Parameters.Add(parameterDgOldArticle_Value);
				DbConn.Open();
				DbCmd.ExecuteNonQuery();
				DbConn.Close();
				// The procedure's return value is taken as the new row key and stored on the node.
				iRet = (int) parameterRetVal.Value;
				p.IDX = iRet;
				if( fChild) { // first = master
				}
				// Keeps the first positive key. Example: returns of 0, then 31, then 32 give 31.
				if (iFirst <= 0) iFirst = iRet;
				p = p.next;
			}
			return iFirst;
		}
		/// <summary>
		/// Asks DgOldArticleCopy to copy record iIDX with the given current flag and status, and
		/// returns the procedure's return value as is.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent,int iStatus)
		{
			if (iIDX <= 0) return 0; // Not Successful
			SqlConnection DbConn = new SqlConnection( connStr );
			SqlCommand DbCmd = new SqlCommand( "DgOldArticleCopy", DbConn );
			DbCmd.CommandType = CommandType.StoredProcedure;
			SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int,4);
			parameterRetVal.Direction = ParameterDirection.ReturnValue;
			DbCmd.Parameters.Add(parameterRetVal);
			SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			parameterIDX.Value = iIDX;
			DbCmd.Parameters.Add(parameterIDX);
			SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			parameterXCurrent.Value = iCurrent;
			DbCmd.Parameters.Add(parameterXCurrent);
			SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			parameterXStatus.Value = iStatus;
			DbCmd.Parameters.Add(parameterXStatus);
			DbConn.Open();
			DbCmd.ExecuteNonQuery();
			// The return value is filled once ExecuteNonQuery has finished.
			int iRet = (int) parameterRetVal.Value;
			DbConn.Close();
			return iRet;
		}
		/// <summary>
		/// Looks for a current record under parent iParent whose From and Value both equal the
		/// given text. It returns that record's key, or 0 when none matches.
		/// </summary>
		public int FindByName(string connStr, string sName, string sContent, int iParent)
		{
			string sQueryC = "SELECT * from [DgOldArticle] where XCurrent = 1 AND XParent_IDX=@XParent_IDX AND [DgOldArticle_From] = @DgOldArticle_From AND CAST([DgOldArticle_Value] AS NVARCHAR(MAX)) = @DgOldArticle_Value";
			int iIDX = 0;
			SqlConnection DbConn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(sQueryC, DbConn);
			SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
			parameterXParent_IDX.Value = iParent;
			myCommand.Parameters.Add(parameterXParent_IDX);
			SqlParameter parameterDgOldArticle_From = new SqlParameter("@DgOldArticle_From", SqlDbType.NVarChar, 256);
			// A null name or content is sent as an empty string, so it matches rows holding empty
			// text but never rows holding NULL.
			parameterDgOldArticle_From.Value = sName ?? "";
			myCommand.Parameters.Add(parameterDgOldArticle_From);
			// Size -1 declares NVARCHAR(MAX), which matches the cast on the column.
			SqlParameter parameterDgOldArticle_Value = new SqlParameter("@DgOldArticle_Value", SqlDbType.NVarChar, -1);
			parameterDgOldArticle_Value.Value = sContent ?? "";
			myCommand.Parameters.Add(parameterDgOldArticle_Value);
			DbConn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			// Reads column 0 of the first matching row only, which is IDX in the column order the
			// loaders use; further matches are ignored.
			if (myReader.Read() && !myReader.IsDBNull(0)) iIDX = myReader.GetInt32(0);
			myReader.Close();
			DbConn.Close();
			return iIDX;
		}
		/// <summary>
		/// Saves every node in the chain, editing nodes that have a key and adding those that do
		/// not. Returns the first positive key returned by the procedures.
		/// </summary>
		public int EditDB(string connStr, bool fChild,bool fCheckName)
		{
			DGDgOldArticle p = this;
			int iRet=0;
			int iRetFirst=0;
			string sCmd="";
			int iParent = XParent_IDX;
			while (p != null) {
				p.XParent_IDX = iParent;
				// With fCheckName the node's own IDX is discarded and replaced by the lookup
				// result. A match therefore turns the save into an edit of that row, and no match
				// (0) turns it into an insert.
				if (fCheckName) p.IDX = FindByName(connStr, p.DgOldArticle_From, p.DgOldArticle_Value,p.XParent_IDX);
				SqlConnection DbConnA = new SqlConnection( connStr );
				SqlConnection DbConn = new SqlConnection( connStr );
				sCmd = "DgOldArticleAdd";
				// Example: a node whose lookup found key 12 calls DgOldArticleEdit with @IDX 12,
				// while a node left at 0 calls DgOldArticleAdd.
				if (p.IDX > 0) sCmd = "DgOldArticleEdit";
				SqlCommand DbCmd = new SqlCommand( sCmd, DbConn );
				DbCmd.CommandType = CommandType.StoredProcedure;
				SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int,4);
				parameterRetVal.Direction = ParameterDirection.ReturnValue;
				DbCmd.Parameters.Add(parameterRetVal);
				if (String.IsNullOrEmpty(p.XParent_TBL)) p.XParent_TBL = "Drug";
				if (String.IsNullOrEmpty(p.XParent_OBJ)) p.XParent_OBJ = "DGDrug";
				SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				parameterXSource_IDX.Value = p.XSource_IDX;
				DbCmd.Parameters.Add(parameterXSource_IDX);
				SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parameterXParent_IDX.Value = p.XParent_IDX;
				DbCmd.Parameters.Add(parameterXParent_IDX);
				SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (p.XParent_TBL == null)parameterXParent_TBL.Value = DBNull.Value;
				else parameterXParent_TBL.Value = p.XParent_TBL;
				DbCmd.Parameters.Add(parameterXParent_TBL);
				SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (p.XParent_OBJ == null)parameterXParent_OBJ.Value = DBNull.Value;
				else parameterXParent_OBJ.Value = p.XParent_OBJ;
				DbCmd.Parameters.Add(parameterXParent_OBJ);
				SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (p.XCreateTime==null)parameterXCreateTime.Value = DBNull.Value;
				else parameterXCreateTime.Value = p.XCreateTime;
				DbCmd.Parameters.Add(parameterXCreateTime);
				SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (p.XTime==null)parameterXTime.Value = DBNull.Value;
				else parameterXTime.Value = p.XTime;
				DbCmd.Parameters.Add(parameterXTime);
				SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (p.XOwner == null)parameterXOwner.Value = DBNull.Value;
				else parameterXOwner.Value = p.XOwner;
				DbCmd.Parameters.Add(parameterXOwner);
				SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				parameterXReadPrvg.Value = p.XReadPrvg;
				DbCmd.Parameters.Add(parameterXReadPrvg);
				SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				parameterXWritePrvg.Value = p.XWritePrvg;
				DbCmd.Parameters.Add(parameterXWritePrvg);
				SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				parameterXCurrent.Value = p.XCurrent;
				DbCmd.Parameters.Add(parameterXCurrent);
				SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				parameterXStatus.Value = p.XStatus;
				DbCmd.Parameters.Add(parameterXStatus);
				SqlParameter parameterDgOldArticle_From = new SqlParameter("@DgOldArticle_From", SqlDbType.NVarChar, 256);
				if (p.DgOldArticle_From == null)parameterDgOldArticle_From.Value = DBNull.Value;
				else parameterDgOldArticle_From.Value = p.DgOldArticle_From;
				DbCmd.Parameters.Add(parameterDgOldArticle_From);
				SqlParameter parameterDgOldArticle_Value = new SqlParameter("@DgOldArticle_Value", SqlDbType.NText);
				if (p.DgOldArticle_Value == null)parameterDgOldArticle_Value.Value = DBNull.Value;
				else parameterDgOldArticle_Value.Value = p.DgOldArticle_Value;
				DbCmd.Parameters.Add(parameterDgOldArticle_Value);

				// Only the edit procedure receives @IDX; the add procedure gets the same
				// parameters without it.
				if (p.IDX > 0) {
				SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				parameterIDX.Value = p.IDX;
				DbCmd.Parameters.Add(parameterIDX);
				}
				DbConn.Open();
				DbCmd.ExecuteNonQuery();
				DbConn.Close();
				iRet = (int) parameterRetVal.Value;
				if( fChild) {// first = master
				}
				// Only a positive return counts as the first key. The node's IDX is still
				// overwritten with whatever the procedure returned, including 0.
				if( iRetFirst <= 0) iRetFirst = iRet;
				p.IDX=iRet;
				p = p.next;
			}
			// Logs the procedure name used for the last node and the head's From text next to the
			// returned key.
			Console.WriteLine("DGDgOldArticle {0} {1}  => {2}",sCmd, DgOldArticle_From,iRetFirst);
			return iRetFirst;
		}

		/// <summary>
		/// Calls DgOldArticleDelete for each node in order and returns 1 when the whole chain was
		/// handled.
		/// </summary>
		public int DeleteDB( string connStr,  bool fChild)
		{
			DGDgOldArticle p = this;
			while (p != null) {
				if( fChild) {
				}
				// The first unsaved node ends the walk with 0. Nodes before it have already been
				// deleted, and nodes after it are not touched.
				if (p.IDX <= 0) return 0;
				SqlConnection DbConn = new SqlConnection( connStr );
				SqlCommand DbCmd = new SqlCommand( "DgOldArticleDelete", DbConn );
				DbCmd.CommandType = CommandType.StoredProcedure;
				SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int,4);
				parameterRetVal.Direction = ParameterDirection.ReturnValue;
				DbCmd.Parameters.Add(parameterRetVal);
				SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				parameterIDX.Value = p.IDX;
				DbCmd.Parameters.Add(parameterIDX);
				DbConn.Open();
				DbCmd.ExecuteNonQuery();
				DbConn.Close();
				p = p.next;
			}
			return 1;
		}
		/// <summary>
		/// Builds "id : From : Value" for a current record. Example: id 7 with From "A" and Value
		/// "B" gives "7 : A : B". NULL columns add nothing, and a missing or non-current row leaves
		/// just "7".
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string sBuff = "" + iID.ToString() ;
			// The key is an int, so its text form has only digits and an optional minus sign.
			string sCmd="SELECT DgOldArticle_From,DgOldArticle_Value FROM DgOldArticle WHERE XCurrent=1 AND IDX="+iID.ToString();
			SqlConnection DbConn = new SqlConnection(connStr);
			SqlCommand cmd=new SqlCommand(sCmd,DbConn);
			DbConn.Open();
			SqlDataReader myReader = cmd.ExecuteReader();
			while(myReader.Read()) {
				if (!myReader.IsDBNull(0))sBuff = sBuff + " : " + myReader.GetString(0);
				if (!myReader.IsDBNull(1))sBuff = sBuff + " : " + myReader.GetString(1);

			}
			myReader.Close();
			DbConn.Close();
			return sBuff;
		}
		public int GetDB(string connStr, int iID,int cLevel,int maxLevel)
		{
			// Matches on IDX alone, so non-current records load as well. With no matching row this
			// object keeps its previous values.
			string myQuery = "SELECT * FROM DgOldArticle WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr,myQuery, cLevel, maxLevel);
			return 1;
		}
		public int GetDBx(string connStr, int iID,int cLevel,int maxLevel)
		{
			// Loads the record itself and then every other record sharing its parent key, with no
			// XCurrent filter, in the order the reader returns them.
			string myQuery = "SELECT * FROM DgOldArticle WHERE IDX=" + iID.ToString() +" UNION ALL SELECT * FROM DgOldArticle WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM DgOldArticle WHERE IDX=" + iID.ToString() +") AND IDX != " + iID.ToString();
			GetDBbySql(connStr,myQuery, cLevel, maxLevel);
			return 1;
		}
		public int GetDBbyPar(string connStr, int iPar,int cLevel,int maxLevel)
		{
			// Loads only current records under the given parent.
			string myQuery = "SELECT *" + " from DgOldArticle where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr,myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// The head is filled from the first row and a new node is appended for each later row,
		/// linked through p2. No row means no change. The query must return the fourteen columns in
		/// the ordinal order read below, because fields are matched by position.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery,int cLevel,int maxLevel)
		{
			DGDgOldArticle p = this;
			DGDgOldArticle p2 = null;
			SqlConnection DbConn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, DbConn);
			DbConn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int iFirst = 0;
			while(myReader.Read()) {
				// Only the first row reuses this object, so a caller's reference keeps pointing at
				// the head of the loaded chain.
				if (iFirst == 0) p = this; else    p = new DGDgOldArticle();
				iFirst++;
				if (p2 != null) p2.next = p;
				if (!myReader.IsDBNull(0))p.IDX=myReader.GetInt32(0);
				if (!myReader.IsDBNull(1))p.XSource_IDX=myReader.GetInt32(1);
				if (!myReader.IsDBNull(2))p.XParent_IDX=myReader.GetInt32(2);
				if (!myReader.IsDBNull(3))p.XParent_TBL=myReader.GetString(3);
				if (!myReader.IsDBNull(4))p.XParent_OBJ=myReader.GetString(4);
				if (!myReader.IsDBNull(5))p.XCreateTime=myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6))p.XTime=myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7))p.XOwner=myReader.GetString(7);
				if (!myReader.IsDBNull(8))p.XReadPrvg=myReader.GetInt32(8);
				if (!myReader.IsDBNull(9))p.XWritePrvg=myReader.GetInt32(9);
				if (!myReader.IsDBNull(10))p.XCurrent=myReader.GetInt32(10);
				if (!myReader.IsDBNull(11))p.XStatus=myReader.GetInt32(11);
				if (!myReader.IsDBNull(12))p.DgOldArticle_From=myReader.GetString(12);
				if (!myReader.IsDBNull(13))p.DgOldArticle_Value=myReader.GetString(13);
				p2 = p;
			} // while(myReader.Read()) {
			myReader.Close();
			DbConn.Close();
			return 1;
		}
		// 20130227 add Select Head fields from Db Begin
		public string GetDBHeadFields()		{
			// The twelve head columns, qualified with the table name, in the same order that
			// GetDBHeadbySql reads them by position.
			return "DgOldArticle.IDX,DgOldArticle.XSource_IDX,DgOldArticle.XParent_IDX,DgOldArticle.XParent_TBL,DgOldArticle.XParent_OBJ,DgOldArticle.XCreateTime,DgOldArticle.XTime,DgOldArticle.XOwner,DgOldArticle.XReadPrvg,DgOldArticle.XWritePrvg,DgOldArticle.XCurrent,DgOldArticle.XStatus";
		}
		// get rid of all TEXT fields, make search faster.
		public int GetDBHead(string connStr, int iID,int cLevel,int maxLevel)
		{
			// Reads one record by key without the NText body, again without an XCurrent filter.
			string myQuery = "" + @"SELECT DgOldArticle.IDX,DgOldArticle.XSource_IDX,DgOldArticle.XParent_IDX,DgOldArticle.XParent_TBL,DgOldArticle.XParent_OBJ,DgOldArticle.XCreateTime,DgOldArticle.XTime,DgOldArticle.XOwner,DgOldArticle.XReadPrvg,DgOldArticle.XWritePrvg,DgOldArticle.XCurrent,DgOldArticle.XStatus FROM DgOldArticle WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr,myQuery, cLevel, maxLevel);
			return 1;
		}
		public int GetDBHeadbyPar(string connStr, int iPar,int cLevel,int maxLevel)
		{
			string myQuery = @"SELECT DgOldArticle.IDX,DgOldArticle.XSource_IDX,DgOldArticle.XParent_IDX,DgOldArticle.XParent_TBL,DgOldArticle.XParent_OBJ,DgOldArticle.XCreateTime,DgOldArticle.XTime,DgOldArticle.XOwner,DgOldArticle.XReadPrvg,DgOldArticle.XWritePrvg,DgOldArticle.XCurrent,DgOldArticle.XStatus" + " from DgOldArticle where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBHeadbySql(connStr,myQuery, cLevel, maxLevel);
			return 1;
		}
		public int GetDBHeadbyFilter(string connStr, string sFilter,int cLevel,int maxLevel)
		{
			string myQuery = @"" + @"SELECT DgOldArticle.IDX,DgOldArticle.XSource_IDX,DgOldArticle.XParent_IDX,DgOldArticle.XParent_TBL,DgOldArticle.XParent_OBJ,DgOldArticle.XCreateTime,DgOldArticle.XTime,DgOldArticle.XOwner,DgOldArticle.XReadPrvg,DgOldArticle.XWritePrvg,DgOldArticle.XCurrent,DgOldArticle.XStatus from DgOldArticle ";
			// The filter is placed directly after the table name, so it must start with WHERE.
			// Example: "WHERE XParent_IDX = 5" gives "... from DgOldArticle WHERE XParent_IDX = 5
			// AND DgOldArticle.XCurrent = 1".
			if( sFilter != null && sFilter != "") myQuery=myQuery+sFilter+" AND DgOldArticle.XCurrent = 1";
			else myQuery=myQuery+" WHERE DgOldArticle.XCurrent = 1";
			GetDBHeadbySql(connStr,myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Adds optional DISTINCT and TOP n, where an nMax of 0 or less means no limit. The query
		/// already ends in "WHERE XCurrent = 1", so a filter must begin with a connector. Example:
		/// "AND XParent_IDX = 5" with nMax 10 gives "SELECT  DISTINCT TOP 10 ... WHERE XCurrent = 1
		/// AND XParent_IDX = 5 AND DgOldArticle.XCurrent = 1".
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct,int nMax ,int cLevel,int maxLevel)
		{
			string myQuery = @"" + "SELECT ";
			if( IsDistinct) myQuery=myQuery+ " DISTINCT";
			if( nMax > 0 ) myQuery=myQuery + " TOP "+nMax.ToString();
			myQuery = myQuery+@" DgOldArticle.IDX,DgOldArticle.XSource_IDX,DgOldArticle.XParent_IDX,DgOldArticle.XParent_TBL,DgOldArticle.XParent_OBJ,DgOldArticle.XCreateTime,DgOldArticle.XTime,DgOldArticle.XOwner,DgOldArticle.XReadPrvg,DgOldArticle.XWritePrvg,DgOldArticle.XCurrent,DgOldArticle.XStatus from DgOldArticle WHERE XCurrent = 1 ";
			if( sFilter != null && sFilter != "") myQuery=myQuery+sFilter+" AND DgOldArticle.XCurrent = 1";
			else myQuery=myQuery+" AND DgOldArticle.XCurrent = 1";
			GetDBHeadbySql(connStr,myQuery, cLevel, maxLevel);
			return 1;
		}
		public int GetDBHeadbySqlX(string connStr, string sQuery,int cLevel,int maxLevel)
		{
			// Every "$HEADFIELDS" in the caller's query is replaced by the head column list, so
			// the caller controls FROM, joins and WHERE while the column order stays the one read
			// by position.
			string myQuery = sQuery.Replace("$HEADFIELDS","DgOldArticle.IDX,DgOldArticle.XSource_IDX,DgOldArticle.XParent_IDX,DgOldArticle.XParent_TBL,DgOldArticle.XParent_OBJ,DgOldArticle.XCreateTime,DgOldArticle.XTime,DgOldArticle.XOwner,DgOldArticle.XReadPrvg,DgOldArticle.XWritePrvg,DgOldArticle.XCurrent,DgOldArticle.XStatus");
			GetDBHeadbySql(connStr,myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Same chain building as GetDBbySql, but only the first twelve columns are read. From and
		/// Value keep their previous or null values.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery,int cLevel,int maxLevel)
		{
			DGDgOldArticle p = this;
			DGDgOldArticle p2 = null;
			SqlConnection DbConn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, DbConn);
			DbConn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int iFirst = 0;
			while(myReader.Read()) {
				if (iFirst == 0) p = this; else    p = new DGDgOldArticle();
				iFirst++;
				if (p2 != null) p2.next = p;
				if (!myReader.IsDBNull(0))p.IDX=myReader.GetInt32(0);
				if (!myReader.IsDBNull(1))p.XSource_IDX=myReader.GetInt32(1);
				if (!myReader.IsDBNull(2))p.XParent_IDX=myReader.GetInt32(2);
				if (!myReader.IsDBNull(3))p.XParent_TBL=myReader.GetString(3);
				if (!myReader.IsDBNull(4))p.XParent_OBJ=myReader.GetString(4);
				if (!myReader.IsDBNull(5))p.XCreateTime=myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6))p.XTime=myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7))p.XOwner=myReader.GetString(7);
				if (!myReader.IsDBNull(8))p.XReadPrvg=myReader.GetInt32(8);
				if (!myReader.IsDBNull(9))p.XWritePrvg=myReader.GetInt32(9);
				if (!myReader.IsDBNull(10))p.XCurrent=myReader.GetInt32(10);
				// HeaderOnly is added to the stored status only when the column is not NULL, so a
				// NULL status leaves the node unflagged.
				if (!myReader.IsDBNull(11))p.XStatus=myReader.GetInt32(11)+(int)MDGlobal.RecordStatusEnum.HeaderOnly;				p2 = p;
			} // while(myReader.Read()) {
			myReader.Close();
			DbConn.Close();
			return 1;
		}

		/// <summary>
		/// Builds the chain like the other overload and also adds each node to aList, so the list
		/// and the chain share the same objects, with this first.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel,int maxLevel)
		{
			DGDgOldArticle p;
			DGDgOldArticle p2 = null;
			SqlConnection DbConn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, DbConn);
			DbConn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int iFirst = 0;
			while(myReader.Read()) {
				if (iFirst == 0) p = this; else    p = new DGDgOldArticle();
				iFirst++;
				if (p2 != null) p2.next = p;
				if (!myReader.IsDBNull(0))p.IDX=myReader.GetInt32(0);
				if (!myReader.IsDBNull(1))p.XSource_IDX=myReader.GetInt32(1);
				if (!myReader.IsDBNull(2))p.XParent_IDX=myReader.GetInt32(2);
				if (!myReader.IsDBNull(3))p.XParent_TBL=myReader.GetString(3);
				if (!myReader.IsDBNull(4))p.XParent_OBJ=myReader.GetString(4);
				if (!myReader.IsDBNull(5))p.XCreateTime=myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6))p.XTime=myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7))p.XOwner=myReader.GetString(7);
				if (!myReader.IsDBNull(8))p.XReadPrvg=myReader.GetInt32(8);
				if (!myReader.IsDBNull(9))p.XWritePrvg=myReader.GetInt32(9);
				if (!myReader.IsDBNull(10))p.XCurrent=myReader.GetInt32(10);
				// Adding to the list is a separate statement from the status assignment, so it
				// runs for every row, including rows with a NULL status.
				if (!myReader.IsDBNull(11))p.XStatus=myReader.GetInt32(11)+(int)MDGlobal.RecordStatusEnum.HeaderOnly;	aList.Add(p);
			p2 = p;
			}
			myReader.Close();
			DbConn.Close();
			return 1;
		}
		// 20130227 add Select Head fields from Db End

		public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel,int maxLevel)
		{
			// Same loading as the fourteen-column GetDBbySql, with each node also added to aList
			// in reader order.
			DGDgOldArticle p;
			DGDgOldArticle p2 = null;
			SqlConnection DbConn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, DbConn);
			DbConn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int iFirst = 0;
			while(myReader.Read()) {
				if (iFirst == 0) p = this; else    p = new DGDgOldArticle();
				iFirst++;
				if (p2 != null) p2.next = p;
				if (!myReader.IsDBNull(0))p.IDX=myReader.GetInt32(0);
				if (!myReader.IsDBNull(1))p.XSource_IDX=myReader.GetInt32(1);
				if (!myReader.IsDBNull(2))p.XParent_IDX=myReader.GetInt32(2);
				if (!myReader.IsDBNull(3))p.XParent_TBL=myReader.GetString(3);
				if (!myReader.IsDBNull(4))p.XParent_OBJ=myReader.GetString(4);
				if (!myReader.IsDBNull(5))p.XCreateTime=myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6))p.XTime=myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7))p.XOwner=myReader.GetString(7);
				if (!myReader.IsDBNull(8))p.XReadPrvg=myReader.GetInt32(8);
				if (!myReader.IsDBNull(9))p.XWritePrvg=myReader.GetInt32(9);
				if (!myReader.IsDBNull(10))p.XCurrent=myReader.GetInt32(10);
				if (!myReader.IsDBNull(11))p.XStatus=myReader.GetInt32(11);
				if (!myReader.IsDBNull(12))p.DgOldArticle_From=myReader.GetString(12);
				if (!myReader.IsDBNull(13))p.DgOldArticle_Value=myReader.GetString(13);
				aList.Add(p);
			p2 = p;
			}
			myReader.Close();
			DbConn.Close();
			return 1;
		}

		/// <summary>
		/// Follows next until the node that has no successor. Since the walk starts at this, a
		/// one-node chain returns this.
		/// </summary>
		public DGDgOldArticle GetLast()
		{
			for (DGDgOldArticle p=this;p!=null; p=p.next)
			{
				if (p.next == null) return p;
			}
			return null;
		}
		/// <summary>
		/// Copies the field values of chain bp into this chain: this receives the first node, and a
		/// new node is appended for each further one. It returns 0 for a null source and 1
		/// otherwise.
		/// </summary>
		public int XCopy(DGDgOldArticle bp)
		{
			if( bp == null) return 0;
			int iFirst = 0;
			DGDgOldArticle pPrev = null;
			DGDgOldArticle p = this;
			DGDgOldArticle pFirst=p;
			for (DGDgOldArticle p0 =bp; p0 != null; p0=p0.next) {
				if (iFirst != 0) {
					p = new DGDgOldArticle();
					pPrev.next = p;
				}
				iFirst++;
				// IDX is not copied. The head keeps its own key and appended nodes start at 0, so
				// saving with EditDB inserts them as new rows.
				p.XSource_IDX = p0.XSource_IDX;
				p.XParent_IDX = p0.XParent_IDX;
				p.XParent_TBL = p0.XParent_TBL;
				p.XParent_OBJ = p0.XParent_OBJ;
				p.XCreateTime = p0.XCreateTime;
				p.XTime = p0.XTime;
				p.XOwner = p0.XOwner;
				p.XReadPrvg = p0.XReadPrvg;
				p.XWritePrvg = p0.XWritePrvg;
				p.XCurrent = p0.XCurrent;
				p.XStatus = p0.XStatus;
				p.DgOldArticle_From = p0.DgOldArticle_From;
				p.DgOldArticle_Value = p0.DgOldArticle_Value;
				pPrev = p;
			}
			return 1;
		}
		/// <summary>
		/// Plain-text dump, indented by nind spaces; iopt above 0 adds the head fields. Nodes are
		/// separated by a blank line.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string sBuff = "";
			// An unsaved node returns an empty string, and because recursion happens only below,
			// the nodes after it are not printed either.
			if( IDX <= 0 ) return sBuff;
			string sBlank = "";
			for(int i=0;i<nind;i++) sBlank += " ";
			sBuff = sBuff + sBlank + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0) {
			sBuff = sBuff + sBlank + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
			sBuff = sBuff + sBlank + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
			sBuff = sBuff + sBlank + "XParent_TBL: " + XParent_TBL + "\r\n";
			sBuff = sBuff + sBlank + "XParent_OBJ: " + XParent_OBJ + "\r\n";
			if (XCreateTime!=null) sBuff = sBuff + sBlank + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
			if (XTime!=null) sBuff = sBuff + sBlank + "XTime: " + XTime.ToString() + "\r\n";
			if (XOwner!=null) sBuff = sBuff + sBlank + "XOwner: " + XOwner + "\r\n";
			sBuff = sBuff + sBlank + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
			sBuff = sBuff + sBlank + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
			sBuff = sBuff + sBlank + "XCurrent: " + XCurrent.ToString() + "\r\n";
			sBuff = sBuff + sBlank + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			sBuff = sBuff + sBlank + "DgOldArticle_From: " + DgOldArticle_From + "\r\n";
			sBuff = sBuff + sBlank + "DgOldArticle_Value: " + DgOldArticle_Value + "\r\n";
			// The same indent and option are passed down, so every node prints at the same depth.
			if (next != null) sBuff = sBuff + "\r\n" + next.ToString(nind ,iopt);
			return sBuff;
		}
		/// <summary>
		/// HTML dump with nind non-breaking spaces of indent. From and Value are HTML-encoded, and
		/// the IDX is linked as "DGDgOldArticle:IDX".
		/// </summary>
		public string ToHTML(int nind)
		{
			string sBuff = "";
			if( IDX <= 0 ) return sBuff;
			string sBlank = "";
			for(int i=0;i<nind;i++) sBlank += "&nbsp;";
			// As in ToString, a node with IDX 0 or less ends the output for itself and all the
			// nodes after it.
			sBuff = sBuff + "<P class=\"MsoNormal\"><span>" + sBlank + "<b>*DgOldArticle: </b></span><a href=\"DGDgOldArticle:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			sBuff = sBuff + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>DgOldArticle_From: </b>" + System.Net.WebUtility.HtmlEncode(DgOldArticle_From) + "</span></P>";
			sBuff = sBuff + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>DgOldArticle_Value: </b>" + System.Net.WebUtility.HtmlEncode(DgOldArticle_Value) + "</span></P>";
			if (next != null) sBuff += next.ToHTML(nind);
			return sBuff;
		}
		/// <summary>
		/// Text dump whose header line carries a tag of the form
		/// "&lt;&lt;IDX@DGDgOldArticle:IDX&gt;&gt;". Example: key 9 gives
		/// "*DgOldArticle:&lt;&lt;9@DGDgOldArticle:9&gt;&gt;".
		/// </summary>
		public string ToTagString(int nind)
		{
			string sBuff = "";
			if( IDX <= 0 ) return sBuff;
			string sBlank = "";
			for(int i=0;i<nind;i++) sBlank += " ";
			sBuff = sBuff + sBlank + "*DgOldArticle:<<" + IDX.ToString() + "@DGDgOldArticle:" + IDX.ToString() + ">>\r\n";
			sBuff = sBuff + sBlank + "  DgOldArticle_From: " + DgOldArticle_From + "\r\n";
			sBuff = sBuff + sBlank + "  DgOldArticle_Value: " + DgOldArticle_Value + "\r\n";
			if (next != null) sBuff += next.ToTagString(nind);
			return sBuff;
		}
	}
}
