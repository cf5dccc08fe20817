/*
 * Maps rows of the DgChDefinition table to a singly linked chain of objects joined through next,
 * where the instance a method is called on is the head. The readers run a query, fill the head
 * from the first result row and append a new node for each later row, sometimes also collecting
 * the nodes into an ArrayList. The writers walk the chain from the head and run one stored
 * procedure call per node on its own connection, and they write returned identity values back into
 * IDX. The text, HTML, tag and XML renderers recurse along next, so they also cover the whole
 * chain from the node they start on. The chain is the shared state: callers load or build it
 * first, then write or render it.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient; 
using System.Collections;
using System.Collections.Generic;

using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Drug 
{	
	/// <summary>
	/// Serializable lets formatters that honour this attribute persist an instance together with
	/// everything reachable from it, which includes the rest of the chain through next and any
	/// loaded aParent.
	/// </summary>
	[Serializable()] 
	public class DGDgChDefinition
	{
		/// <summary>
		/// Row key, with zero or less meaning "not stored yet": AddDB sets it from the procedure's
		/// return value, EditDB picks Edit over Add only when it is positive, and DeleteDB and the
		/// ToString, ToHTML and ToTagString renderers stop at a node whose IDX is not positive.
		/// </summary>
		public int IDX; 
		public int XSource_IDX; 
		/// <summary>
		/// Parent key. GetParentData and GetParentStr skip the lookup when it is zero or less, and
		/// AddDB and EditDB copy the head's value onto every node before writing.
		/// </summary>
		public int XParent_IDX; 
		/// <summary>
		/// AddDB and EditDB replace a null or empty value with "DrugChapter" before sending, and
		/// they leave that default on the object.
		/// </summary>
		public string XParent_TBL; 
		/// <summary>
		/// Defaults to "DGDrugChapter" in AddDB and EditDB in the same way as XParent_TBL.
		/// </summary>
		public string XParent_OBJ; 
		/// <summary>
		/// Nullable so a NULL column or an unset time is sent to the database as DBNull rather than
		/// as DateTime.MinValue.
		/// </summary>
		public DateTime? XCreateTime; 
		public DateTime? XTime; 
		public string XOwner; 
		/// <summary>
		/// The two privilege values and XCurrent are seeded from MDGVar by the constructor and
		/// Init, and they are overwritten only by non-null columns when read.
		/// </summary>
		public int XReadPrvg; 
		public int XWritePrvg; 
		public int XCurrent; 
		public int XStatus; 

		/// <summary>
		/// Sent as NVarChar(256). Together with ChDefinition_Value and the parent key, it forms the
		/// match FindByName looks up.
		/// </summary>
		public string ChDefinition_From; 
		/// <summary>
		/// Sent as NText. This is the only field that ResetLink rewrites through the Helper link
		/// calls.
		/// </summary>
		public string ChDefinition_Value; 

		/// <summary>
		/// Chain link. Readers and XCopy build the chain, writers and renderers walk it, and null
		/// marks its end.
		/// </summary>
		public DGDgChDefinition next;

		/// <summary>
		/// Walks every node from this one and passes its ChDefinition_Value by ref, first to
		/// Helper.RemoveLink and then to Helper.SetLink with aList, so both helpers can replace the
		/// string in place on each node.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList)
		{
			for (DGDgChDefinition aDgChDefinition = this; aDgChDefinition != null; aDgChDefinition = aDgChDefinition.next)
			{
				Helper.RemoveLink(ref aDgChDefinition.ChDefinition_Value);
				Helper.SetLink(ref aDgChDefinition.ChDefinition_Value, aList);
			}
		}

		/// <summary>
		/// Filled only by GetParentData. GetParentStr uses a separate local instance and leaves
		/// this field alone.
		/// </summary>
		public DGDrugChapter aParent = null;
		/// <summary>
		/// Every new node starts stamped with the local current time, the current user, the MDGVar
		/// privileges and current flag, and Actived status. Readers create later nodes through this
		/// constructor, so a NULL column on such a node keeps these defaults instead of being
		/// cleared.
		/// </summary>
		public DGDgChDefinition() 
		{
			XCreateTime = System.DateTime.Now;
			XTime = System.DateTime.Now;
			XOwner = MDGVar.CurrentUserID;
			XReadPrvg = MDGVar.ReadPrivilege;
			XWritePrvg = MDGVar.WritePrivilege;
			XCurrent = (int)MDGVar.XCurrent.Current;
			XStatus = (int)RecordStatusEnum.Actived;
		}
		
		/// <summary>
		/// Re-applies the constructor's defaults to an existing instance. It does not touch IDX,
		/// the parent fields, the content fields or next.
		/// </summary>
		public void Init()
		{
			XCreateTime = System.DateTime.Now;
			XTime = System.DateTime.Now;
			XOwner = MDGVar.CurrentUserID;
			XReadPrvg = MDGVar.ReadPrivilege;
			XWritePrvg = MDGVar.WritePrivilege;
			XCurrent = (int)MDGVar.XCurrent.Current;
			XStatus = (int)RecordStatusEnum.Actived;
		}
		
		/// <summary>
		/// Loads the parent chapter through DGDrugChapter.GetDB, passing the level arguments
		/// through unchanged. When there is no parent key, aParent keeps its previous value.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			if(XParent_IDX > 0)
			{
				aParent = new DGDrugChapter();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}

		/// <summary>
		/// Returns "" when there is no parent. Otherwise it returns whatever
		/// DGDrugChapter.GetDisplayStr produces for the parent key.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if(XParent_IDX <= 0) return "";
			DGDrugChapter aParent = new DGDrugChapter();
			string sParent = aParent.GetDisplayStr(connStr, XParent_IDX);
			return sParent;
		}


		/// <summary>
		/// Builds an XML fragment: an optional sTag wrapper around one DGDgChDefinition element per
		/// node, each holding a self-closing DGDgChDefinitiontop element whose attributes carry the
		/// fields. For example, with sTag "List", two nodes and iOne 0, it returns "&lt;List&gt;
		/// &lt;DGDgChDefinition&gt; &lt;DGDgChDefinitiontop IDX='5'
		/// .../&gt;&lt;/DGDgChDefinition&gt;  &lt;DGDgChDefinition&gt; ...
		/// &lt;/DGDgChDefinition&gt; &lt;/List&gt; ".
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{	 
			string pp = "";
			if(sTag != "" && sTag != null) pp += "<" + sTag + "> ";
			pp += "<DGDgChDefinition> ";
			pp += "<DGDgChDefinitiontop ";
			pp += "IDX='" + IDX.ToString() + "' ";
			// Header attributes are written only when iHead is positive. IDX is written in every
			// case.
			if(iHead > 0)
			{
				pp += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				pp += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				pp += "XParent_TBL='" + XParent_TBL + "' ";
				pp += "XParent_OBJ='" + XParent_OBJ + "' ";
				// The nullable DateTime is formatted by its default ToString, so the attribute
				// text follows the current culture's date and time format.
				if(XCreateTime != null) pp += "XCreateTime='" + XCreateTime + "' ";
				if(XTime != null) pp += "XTime='" + XTime + "' ";
				if(XOwner != null) pp += "XOwner='" + XOwner + "' ";
				pp += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				pp += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				pp += "XCurrent='" + XCurrent.ToString() + "' ";
				pp += "XStatus='" + XStatus.ToString() + "' ";
			}

			// Only the two content fields pass through SecurityElement.Escape, which turns
			// characters such as ', &, < and > into XML entities so they cannot end the
			// single-quoted attribute early.
			if(ChDefinition_From != null) pp += "ChDefinition_From='" + System.Security.SecurityElement.Escape(ChDefinition_From) + "' ";
			if(ChDefinition_Value != null) pp += "ChDefinition_Value='" + System.Security.SecurityElement.Escape(ChDefinition_Value) + "' ";

			pp += "/>";

			pp += "</DGDgChDefinition> ";
			// With iOne 0, the method recurses down the chain with an empty tag, so the sTag
			// wrapper opens and closes only once, around the whole chain. Any other iOne value
			// renders this node alone.
			if(iOne == 0 && this.next != null) 
				pp += " " + this.next.ToXML(iOne, "", iHead);
			if(sTag != "" && sTag != null) pp += "</" + sTag + "> ";
			return pp;
		}
		
		/// <summary>
		/// Inserts every node from this one through the DgChDefinitionAdd procedure and returns the
		/// first positive new IDX. For example, if a three-node chain gets 41, 42 and 43 back, the
		/// nodes take those IDX values and 41 is returned.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int iRet= 0;
			int pRet = 0;
			string mess = "";

			DGDgChDefinition aDgChDefinition;

			// The head's parent key is captured once, so every node is inserted under the same
			// parent whatever its own XParent_IDX held.
			int parentIDX = XParent_IDX;

			for(aDgChDefinition=this;
				aDgChDefinition != null;
				aDgChDefinition=aDgChDefinition.next)
			{		
				aDgChDefinition.XParent_IDX = parentIDX;

				// 2. Connect to server and open connection.
				SqlConnection myConnection = new SqlConnection(connStr);
				// Each node gets its own connection and command, opened only around its
				// ExecuteNonQuery. If any node throws, the earlier nodes stay inserted with their
				// new IDX values and the later ones are not written.
				SqlCommand myCommand = new SqlCommand("DgChDefinitionAdd", myConnection);
				myCommand.CommandType = CommandType.StoredProcedure;

				// The procedure's integer return value is read back after execution and used as
				// the node's new IDX.
				SqlParameter returnValue= new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				returnValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(returnValue);


		
				// The defaults are applied before the parameters are built, so the stored row and
				// the object carry the same parent table and object names.
				if(string.IsNullOrEmpty(	aDgChDefinition.XParent_TBL)) aDgChDefinition.XParent_TBL = "DrugChapter";
				if(string.IsNullOrEmpty(	aDgChDefinition.XParent_OBJ)) aDgChDefinition.XParent_OBJ = "DGDrugChapter";
				// DGDgChDefinition Info
				SqlParameter aXSource_IDX= new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				aXSource_IDX.Value = aDgChDefinition.XSource_IDX;
				myCommand.Parameters.Add(aXSource_IDX);
				SqlParameter aXParent_IDX= new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				aXParent_IDX.Value = aDgChDefinition.XParent_IDX;
				myCommand.Parameters.Add(aXParent_IDX);
				SqlParameter aXParent_TBL= new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				// Each nullable or reference field below is sent as DBNull when null. Integer
				// fields are always sent as their value, which is 0 if never set.
				if(aDgChDefinition.XParent_TBL == null)
					aXParent_TBL.Value = System.DBNull.Value;
				else 
					aXParent_TBL.Value = aDgChDefinition.XParent_TBL;
				myCommand.Parameters.Add(aXParent_TBL);
				SqlParameter aXParent_OBJ= new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if(aDgChDefinition.XParent_OBJ == null)
					aXParent_OBJ.Value = System.DBNull.Value;
				else 
					aXParent_OBJ.Value = aDgChDefinition.XParent_OBJ;
				myCommand.Parameters.Add(aXParent_OBJ);
				SqlParameter aXCreateTime= new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if(aDgChDefinition.XCreateTime == null)
					aXCreateTime.Value = System.DBNull.Value;
				else 
					aXCreateTime.Value = aDgChDefinition.XCreateTime;
				myCommand.Parameters.Add(aXCreateTime);
				SqlParameter aXTime= new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if(aDgChDefinition.XTime == null)
					aXTime.Value = System.DBNull.Value;
				else 
					aXTime.Value = aDgChDefinition.XTime;
				myCommand.Parameters.Add(aXTime);
				SqlParameter aXOwner= new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if(aDgChDefinition.XOwner == null)
					aXOwner.Value = System.DBNull.Value;
				else 
					aXOwner.Value = aDgChDefinition.XOwner;
				myCommand.Parameters.Add(aXOwner);
				SqlParameter aXReadPrvg= new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				aXReadPrvg.Value = aDgChDefinition.XReadPrvg;
				myCommand.Parameters.Add(aXReadPrvg);
				SqlParameter aXWritePrvg= new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				aXWritePrvg.Value = aDgChDefinition.XWritePrvg;
				myCommand.Parameters.Add(aXWritePrvg);
				SqlParameter aXCurrent= new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				aXCurrent.Value = aDgChDefinition.XCurrent;
				myCommand.Parameters.Add(aXCurrent);
				SqlParameter aXStatus= new SqlParameter("@XStatus", SqlDbType.Int, 4);
				aXStatus.Value = aDgChDefinition.XStatus;
				myCommand.Parameters.Add(aXStatus);
				SqlParameter aChDefinition_From= new SqlParameter("@ChDefinition_From", SqlDbType.NVarChar, 256);
				if(aDgChDefinition.ChDefinition_From == null)
					aChDefinition_From.Value = System.DBNull.Value;
				else 
					aChDefinition_From.Value = aDgChDefinition.ChDefinition_From;
				myCommand.Parameters.Add(aChDefinition_From);
				// NText is given no size, so the full string is sent whatever its length.
				SqlParameter aChDefinition_Value= new SqlParameter("@ChDefinition_Value", SqlDbType.NText);
				if(aDgChDefinition.ChDefinition_Value == null)
					aChDefinition_Value.Value = System.DBNull.Value;
				else 
					aChDefinition_Value.Value = aDgChDefinition.ChDefinition_Value;
				myCommand.Parameters.Add(aChDefinition_Value);

		
				// 4. Insert the information into the DgChDefinition table.	
				myConnection.Open();
				myCommand.ExecuteNonQuery();
				myConnection.Close();

				// 5. Get new id.
				iRet = (int) returnValue.Value;
				aDgChDefinition.IDX = iRet;

				if(fChild)
				{
				}

				// pRet keeps the first positive return value. If the procedure returns 0 for the
				// first node and 42 for the second, the method returns 42, and it returns 0 when
				// no node got a positive value.
				if(pRet <= 0)
					pRet = iRet;
			}

			return pRet;
		}
		
		/// <summary>
		/// Calls DgChDefinitionCopy with the source IDX and the XCurrent and XStatus to apply, and
		/// returns the procedure's return value. It never reads or changes this instance's fields.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{	
			// A non-positive source key returns 0 without opening a connection.
			if(iIDX <= 0) return 0;

			// 2. Connect to server and open connection.
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand("DgChDefinitionCopy", myConnection);
			myCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter returnValue= new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			returnValue.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(returnValue);

			// DgChDefinition Info
			SqlParameter aIDX= new SqlParameter("@IDX", SqlDbType.Int, 4);
			aIDX.Value = iIDX;
			myCommand.Parameters.Add(aIDX);
			SqlParameter aXCurrent= new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			aXCurrent.Value = iCurrent;
			myCommand.Parameters.Add(aXCurrent);
			SqlParameter aXStatus= new SqlParameter("@XStatus", SqlDbType.Int, 4);
			aXStatus.Value = iStatus;
			myCommand.Parameters.Add(aXStatus);


			myConnection.Open();
			myCommand.ExecuteNonQuery();
			int iRet= (int) returnValue.Value;
			myConnection.Close();
			return iRet;

		}

		/// <summary>
		/// Looks up a current row (XCurrent = 1) under parent iParent whose From and Value both
		/// equal the arguments. Both strings pass through Helper.MakeGoodSqlValue and are written
		/// as N'' Unicode literals. The Value column is cast to NVARCHAR(MAX) because SQL Server
		/// cannot compare an ntext column with =.
		/// </summary>
		public int FindByName(string connStr, string sFrom, string sValue, int iParent)
		{
			string myQuery = "SELECT * from DgChDefinition where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND ChDefinition_From = N'" + Helper.MakeGoodSqlValue(sFrom) + "' AND CAST(ChDefinition_Value AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sValue) + "'";

			// The result is read into a fresh instance, so this chain is left untouched. The
			// method returns 0 when nothing matches, or the first returned row's IDX when several
			// rows match.
			DGDgChDefinition aDgChDefinition= new DGDgChDefinition();
			
			aDgChDefinition.GetDBbySql(connStr, myQuery, 0, -1);
			return aDgChDefinition.IDX;
		}

		/// <summary>
		/// Writes each node as an insert or an update and returns the first positive IDX the
		/// procedure returns, following the same pRet rule as AddDB.
		/// </summary>
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{	
			// 2. Connect to server and open connection.
			DGDgChDefinition aDgChDefinition;
			int pRet = 0;
			int iRet = 0;
			string mess = "";

			int parentIDX = XParent_IDX;

			
			for(aDgChDefinition=this;
				aDgChDefinition != null;
				aDgChDefinition=aDgChDefinition.next)
			{	
				aDgChDefinition.XParent_IDX = parentIDX;
				// With fCheckName set, IDX is replaced by the lookup result before the procedure
				// is chosen. For example, a node holding IDX 17 whose From and Value match no
				// current row gets IDX 0 and is therefore inserted as a new row.
				if(fCheckName) aDgChDefinition.IDX = FindByName(connStr, aDgChDefinition.ChDefinition_From, aDgChDefinition.ChDefinition_Value, aDgChDefinition.XParent_IDX);

				SqlConnection myConnection = new SqlConnection(connStr);
				SqlConnection myConnection1 = new SqlConnection(connStr);
				// mess holds the procedure name. It is overwritten on every node, so the final
				// console line reports the last node's choice.
				mess = "DgChDefinitionAdd";
				if(aDgChDefinition.IDX > 0) mess = "DgChDefinitionEdit";

				SqlCommand myCommand = new SqlCommand(mess, myConnection1);
				myCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter returnValue= new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				returnValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(returnValue);
		
				if(string.IsNullOrEmpty(	aDgChDefinition.XParent_TBL)) aDgChDefinition.XParent_TBL = "DrugChapter";
				if(string.IsNullOrEmpty(	aDgChDefinition.XParent_OBJ)) aDgChDefinition.XParent_OBJ = "DGDrugChapter";
				// DGDgChDefinition Info
				SqlParameter aXSource_IDX= new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				aXSource_IDX.Value = aDgChDefinition.XSource_IDX;
				myCommand.Parameters.Add(aXSource_IDX);
				SqlParameter aXParent_IDX= new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				aXParent_IDX.Value = aDgChDefinition.XParent_IDX;
				myCommand.Parameters.Add(aXParent_IDX);
				SqlParameter aXParent_TBL= new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if(aDgChDefinition.XParent_TBL == null)
					aXParent_TBL.Value = System.DBNull.Value;
				else 
					aXParent_TBL.Value = aDgChDefinition.XParent_TBL;
				myCommand.Parameters.Add(aXParent_TBL);
				SqlParameter aXParent_OBJ= new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if(aDgChDefinition.XParent_OBJ == null)
					aXParent_OBJ.Value = System.DBNull.Value;
				else 
					aXParent_OBJ.Value = aDgChDefinition.XParent_OBJ;
				myCommand.Parameters.Add(aXParent_OBJ);
				SqlParameter aXCreateTime= new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if(aDgChDefinition.XCreateTime == null)
					aXCreateTime.Value = System.DBNull.Value;
				else 
					aXCreateTime.Value = aDgChDefinition.XCreateTime;
				myCommand.Parameters.Add(aXCreateTime);
				SqlParameter aXTime= new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if(aDgChDefinition.XTime == null)
					aXTime.Value = System.DBNull.Value;
				else 
					aXTime.Value = aDgChDefinition.XTime;
				myCommand.Parameters.Add(aXTime);
				SqlParameter aXOwner= new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if(aDgChDefinition.XOwner == null)
					aXOwner.Value = System.DBNull.Value;
				else 
					aXOwner.Value = aDgChDefinition.XOwner;
				myCommand.Parameters.Add(aXOwner);
				SqlParameter aXReadPrvg= new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				aXReadPrvg.Value = aDgChDefinition.XReadPrvg;
				myCommand.Parameters.Add(aXReadPrvg);
				SqlParameter aXWritePrvg= new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				aXWritePrvg.Value = aDgChDefinition.XWritePrvg;
				myCommand.Parameters.Add(aXWritePrvg);
				SqlParameter aXCurrent= new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				aXCurrent.Value = aDgChDefinition.XCurrent;
				myCommand.Parameters.Add(aXCurrent);
				SqlParameter aXStatus= new SqlParameter("@XStatus", SqlDbType.Int, 4);
				aXStatus.Value = aDgChDefinition.XStatus;
				myCommand.Parameters.Add(aXStatus);
				SqlParameter aChDefinition_From= new SqlParameter("@ChDefinition_From", SqlDbType.NVarChar, 256);
				if(aDgChDefinition.ChDefinition_From == null)
					aChDefinition_From.Value = System.DBNull.Value;
				else 
					aChDefinition_From.Value = aDgChDefinition.ChDefinition_From;
				myCommand.Parameters.Add(aChDefinition_From);
				SqlParameter aChDefinition_Value= new SqlParameter("@ChDefinition_Value", SqlDbType.NText);
				if(aDgChDefinition.ChDefinition_Value == null)
					aChDefinition_Value.Value = System.DBNull.Value;
				else 
					aChDefinition_Value.Value = aDgChDefinition.ChDefinition_Value;
				myCommand.Parameters.Add(aChDefinition_Value);
				// Only the Edit procedure receives @IDX. The Add call carries the same field
				// parameters without it.
				if(aDgChDefinition.IDX > 0)
				{
				SqlParameter aIDX= new SqlParameter("@IDX", SqlDbType.Int, 4);
				aIDX.Value = aDgChDefinition.IDX;
				myCommand.Parameters.Add(aIDX);
				}
		
				// 4. Write the information into the DgChDefinition table.	
				myConnection1.Open();
				myCommand.ExecuteNonQuery();
				myConnection1.Close();

				// 5. Get the id.
				iRet = (int) returnValue.Value;

				if(fChild)
				{
				}

				if(pRet <= 0)
					pRet = iRet;
				// IDX is overwritten with whatever the procedure returned, for edits as well as
				// inserts.
				aDgChDefinition.IDX = iRet;							
			}

			// Logs the last procedure name, the head's From value and the returned key to the
			// console.
			System.Console.WriteLine("DGDgChDefinition {0} {1}  => {2}", mess, this.ChDefinition_From, pRet);
			return pRet;
		}

		/// <summary>
		/// Deletes each node's row through DgChDefinitionDelete by IDX and returns 1 after a full
		/// pass. At the first node whose IDX is not positive, it returns 0 at once: earlier nodes
		/// are already deleted and later ones are not visited.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{	
			// 2. Connect to server and open connection.
			for(DGDgChDefinition aDgChDefinition=this; aDgChDefinition != null; aDgChDefinition=aDgChDefinition.next)
			{
			if(fChild)
			{
			}


			if(aDgChDefinition.IDX <= 0) return 0;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand("DgChDefinitionDelete", myConnection);
			myCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter returnValue= new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			returnValue.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(returnValue);

			// DGDgChDefinition Info
			SqlParameter aIDX= new SqlParameter("@IDX", SqlDbType.Int, 4);
			aIDX.Value = aDgChDefinition.IDX;
			myCommand.Parameters.Add(aIDX);


			myConnection.Open();
			myCommand.ExecuteNonQuery();
			myConnection.Close();
			}
			return 1;
			
		}

		/// <summary>
		/// Returns the key followed by " : From" and " : Value" for each non-null column of the
		/// current row with that key. For example, key 7 with From "A" and Value "B" gives "7 : A :
		/// B", and a key with no current row gives just "7".
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string p = iID.ToString();
			if(p == null) p = "";
			
			string myQuery1 = "SELECT ChDefinition_From,ChDefinition_Value FROM DgChDefinition WHERE XCurrent=1 AND IDX=" + iID.ToString();
			
			// 2. Create a connection		
			SqlConnection myConnection1 = new SqlConnection(connStr);
			SqlCommand myCommand1 = new SqlCommand(myQuery1, myConnection1);

				myConnection1.Open();
				SqlDataReader myReader = myCommand1.ExecuteReader();
			while (myReader.Read()) 
			{
				if(!myReader.IsDBNull(0))
				p = p + " : " + myReader.GetString(0);
				if(!myReader.IsDBNull(1))
				p = p + " : " + myReader.GetString(1);
			}
				myReader.Close();
				myConnection1.Close();

			return p;
		}
		/// <summary>
		/// Loads the row with key iID into this node, with no XCurrent filter. It always returns 1,
		/// and when no row matches, every field is left as it was.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery1 = "SELECT * FROM DgChDefinition WHERE IDX=" + iID.ToString();
			this.GetDBbySql(connStr, myQuery1, cLevel, maxLevel);

			return 1;
			
		}

		/// <summary>
		/// Loads the row itself plus every other row sharing its XParent_IDX, so this node and its
		/// chain cover the whole sibling set. Neither SELECT filters on XCurrent.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery1 = "SELECT * FROM DgChDefinition WHERE IDX=" + iID.ToString() +
			" UNION ALL SELECT * FROM DgChDefinition WHERE XPARENT_IDX IN " + 
			" (SELECT XPARENT_IDX FROM DgChDefinition WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
			this.GetDBbySql(connStr, myQuery1, cLevel, maxLevel);
			return 1;
			
		}



		/// <summary>
		/// Loads every current row under parent iPar into the chain, and leaves this node unchanged
		/// when there are none.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery1 = "SELECT * from DgChDefinition where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			this.GetDBbySql(connStr, myQuery1, cLevel, maxLevel);
			return 1;
			
		}
		
		/// <summary>
		/// Shared full-row reader. Columns are taken by ordinal 0 to 13, so the query's column
		/// order must match the table's field order, as it does for the SELECT * queries above. The
		/// first row fills this node and each later row becomes a new linked node.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			DGDgChDefinition aDgChDefinition;
			DGDgChDefinition oDgChDefinition = null;
			SqlConnection myConnection1 = new SqlConnection(connStr);
			SqlCommand myCommand1 = new SqlCommand(myQuery, myConnection1);

			myConnection1.Open();
			SqlDataReader myReader = myCommand1.ExecuteReader();
			int n = 0;
			while (myReader.Read()) 
			{
				// This node is reused for the first row. With no rows it keeps its old fields, and
				// with a single row its existing next is left in place.
				if(n == 0)
					aDgChDefinition = this;			
				else
					aDgChDefinition = new DGDgChDefinition();
				n++;
				// The previous node is linked to the current one before the current one is filled.
				// The final node's next stays null from the constructor.
				if(oDgChDefinition != null) oDgChDefinition.next = aDgChDefinition;
				
				
			
				if(!myReader.IsDBNull(0)) aDgChDefinition.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) aDgChDefinition.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) aDgChDefinition.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) aDgChDefinition.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4)) aDgChDefinition.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5)) aDgChDefinition.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) aDgChDefinition.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) aDgChDefinition.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8)) aDgChDefinition.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) aDgChDefinition.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) aDgChDefinition.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11)) aDgChDefinition.XStatus = myReader.GetInt32(11);
				if(!myReader.IsDBNull(12)) aDgChDefinition.ChDefinition_From = myReader.GetString(12);
				if(!myReader.IsDBNull(13)) aDgChDefinition.ChDefinition_Value = myReader.GetString(13);
				oDgChDefinition= aDgChDefinition;
			}
			myReader.Close();
			myConnection1.Close();
			return 1;
		}

		/// <summary>
		/// Returns the twelve header columns, qualified with the table name and in the ordinal
		/// order GetDBHeadbySql expects.
		/// </summary>
		public string GetDBHeadFields()
		{
			return "DgChDefinition.IDX,DgChDefinition.XSource_IDX,DgChDefinition.XParent_IDX,DgChDefinition.XParent_TBL,DgChDefinition.XParent_OBJ,DgChDefinition.XCreateTime,DgChDefinition.XTime,DgChDefinition.XOwner,DgChDefinition.XReadPrvg,DgChDefinition.XWritePrvg,DgChDefinition.XCurrent,DgChDefinition.XStatus" ;
		}

		

		/// <summary>
		/// Loads only the header columns of the row with key iID. The content fields keep whatever
		/// they held before.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			String fields = "DgChDefinition.IDX,DgChDefinition.XSource_IDX,DgChDefinition.XParent_IDX,DgChDefinition.XParent_TBL,DgChDefinition.XParent_OBJ,DgChDefinition.XCreateTime,DgChDefinition.XTime,DgChDefinition.XOwner,DgChDefinition.XReadPrvg,DgChDefinition.XWritePrvg,DgChDefinition.XCurrent,DgChDefinition.XStatus";
			string myQuery1 = "SELECT " + fields + " FROM DgChDefinition WHERE IDX=" + iID.ToString();
			this.GetDBHeadbySql(connStr, myQuery1, cLevel, maxLevel);

			return 1;
			
		}


		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			String fields = "DgChDefinition.IDX,DgChDefinition.XSource_IDX,DgChDefinition.XParent_IDX,DgChDefinition.XParent_TBL,DgChDefinition.XParent_OBJ,DgChDefinition.XCreateTime,DgChDefinition.XTime,DgChDefinition.XOwner,DgChDefinition.XReadPrvg,DgChDefinition.XWritePrvg,DgChDefinition.XCurrent,DgChDefinition.XStatus";
			string myQuery1 = "SELECT " + fields + " from DgChDefinition where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			this.GetDBHeadbySql(connStr, myQuery1, cLevel, maxLevel);
			return 1;
			
		}
		
		/// <summary>
		/// The filter is appended straight after the table name, so it must supply its own WHERE.
		/// For example, " WHERE XParent_IDX = 3" yields "... from DgChDefinition  WHERE XParent_IDX
		/// = 3 AND DgChDefinition.XCurrent = 1", and an empty filter yields just the XCurrent
		/// condition.
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			String fields = "DgChDefinition.IDX,DgChDefinition.XSource_IDX,DgChDefinition.XParent_IDX,DgChDefinition.XParent_TBL,DgChDefinition.XParent_OBJ,DgChDefinition.XCreateTime,DgChDefinition.XTime,DgChDefinition.XOwner,DgChDefinition.XReadPrvg,DgChDefinition.XWritePrvg,DgChDefinition.XCurrent,DgChDefinition.XStatus";
			string myQuery1 = "SELECT " + fields + " from DgChDefinition ";
			if(sFilter != null && sFilter != "")
			myQuery1 +=	sFilter + " AND DgChDefinition.XCurrent = 1";
			else
				myQuery1 +=	" WHERE DgChDefinition.XCurrent = 1";

			
			this.GetDBHeadbySql(connStr, myQuery1, cLevel, maxLevel);
			return 1;
			
		}
		
		/// <summary>
		/// Here the WHERE clause is already present, so the filter must start with a connective.
		/// For example, IsDistinct true, nMax 10 and "AND XParent_IDX = 3" yield "SELECT DISTINCT
		/// TOP 10 &lt;fields&gt; from DgChDefinition WHERE XCurrent = 1 AND XParent_IDX = 3 AND
		/// DgChDefinition.XCurrent = 1". An nMax of zero or less omits TOP.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			String fields = "DgChDefinition.IDX,DgChDefinition.XSource_IDX,DgChDefinition.XParent_IDX,DgChDefinition.XParent_TBL,DgChDefinition.XParent_OBJ,DgChDefinition.XCreateTime,DgChDefinition.XTime,DgChDefinition.XOwner,DgChDefinition.XReadPrvg,DgChDefinition.XWritePrvg,DgChDefinition.XCurrent,DgChDefinition.XStatus";
			string myQuery1 = "SELECT ";
			if(IsDistinct)myQuery1 += " DISTINCT";
			if(nMax > 0) myQuery1 += " TOP " + nMax.ToString();
			myQuery1 += " " + fields + " from DgChDefinition WHERE XCurrent = 1 ";
			if(sFilter != null && sFilter != "")
			myQuery1 +=	sFilter + " AND DgChDefinition.XCurrent = 1";
			else
				myQuery1 +=	" AND DgChDefinition.XCurrent = 1";

			
			this.GetDBHeadbySql(connStr, myQuery1, cLevel, maxLevel);
			return 1;
			
		}


		/// <summary>
		/// Every "$HEADFIELDS" in sQuery is replaced with the header column list. For example,
		/// "SELECT $HEADFIELDS FROM DgChDefinition WHERE IDX=5" becomes a header-only query.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string fields = "DgChDefinition.IDX,DgChDefinition.XSource_IDX,DgChDefinition.XParent_IDX,DgChDefinition.XParent_TBL,DgChDefinition.XParent_OBJ,DgChDefinition.XCreateTime,DgChDefinition.XTime,DgChDefinition.XOwner,DgChDefinition.XReadPrvg,DgChDefinition.XWritePrvg,DgChDefinition.XCurrent,DgChDefinition.XStatus";

			string myQuery = sQuery.Replace("$HEADFIELDS",  fields);

			this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		

		/// <summary>
		/// Header-only reader. It maps ordinals 0 to 11 and never sets the two content fields, so a
		/// node created for a later row has null From and Value.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			DGDgChDefinition aDgChDefinition;
			DGDgChDefinition oDgChDefinition = null;
			
			SqlConnection myConnection1 = new SqlConnection(connStr);
			SqlCommand myCommand1 = new SqlCommand(myQuery, myConnection1);

			myConnection1.Open();
			SqlDataReader myReader = myCommand1.ExecuteReader();
			int n = 0;
			while (myReader.Read()) 
			{
				if(n == 0)
					aDgChDefinition = this;			
				else
					aDgChDefinition = new DGDgChDefinition();
				n++;
				if(oDgChDefinition != null) oDgChDefinition.next = aDgChDefinition;
				
				
			
				if(!myReader.IsDBNull(0)) aDgChDefinition.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) aDgChDefinition.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) aDgChDefinition.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) aDgChDefinition.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4)) aDgChDefinition.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5)) aDgChDefinition.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) aDgChDefinition.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) aDgChDefinition.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8)) aDgChDefinition.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) aDgChDefinition.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) aDgChDefinition.XCurrent = myReader.GetInt32(10);
				// The stored status is offset by RecordStatusEnum.HeaderOnly, so XStatus on a
				// header-loaded node differs from the column value by that amount. The renderers
				// and writers see the offset value.
				if(!myReader.IsDBNull(11)) aDgChDefinition.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				oDgChDefinition= aDgChDefinition;
			}
			myReader.Close();
			myConnection1.Close();
			return 1;
		}

		/// <summary>
		/// Same as the header-only reader, but each node, starting with this one, is also appended
		/// to aList in row order.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			DGDgChDefinition aDgChDefinition;
			DGDgChDefinition oDgChDefinition = null;
			
			SqlConnection myConnection1 = new SqlConnection(connStr);
			SqlCommand myCommand1 = new SqlCommand(myQuery, myConnection1);

			myConnection1.Open();
			SqlDataReader myReader = myCommand1.ExecuteReader();
			int n = 0;
			while (myReader.Read()) 
			{
				if(n == 0)
					aDgChDefinition = this;			
				else
					aDgChDefinition = new DGDgChDefinition();
				n++;
				if(oDgChDefinition != null) oDgChDefinition.next = aDgChDefinition;
				
				
			
				if(!myReader.IsDBNull(0)) aDgChDefinition.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) aDgChDefinition.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) aDgChDefinition.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) aDgChDefinition.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4)) aDgChDefinition.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5)) aDgChDefinition.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) aDgChDefinition.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) aDgChDefinition.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8)) aDgChDefinition.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) aDgChDefinition.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) aDgChDefinition.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11)) aDgChDefinition.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				// The node is added to aList after its fields are set, so the list and the chain
				// hold the same objects.
				aList.Add(aDgChDefinition);
				oDgChDefinition= aDgChDefinition;
			}
			myReader.Close();
			myConnection1.Close();
			return 1;
		}
		
		/// <summary>
		/// Full-row variant that also appends each node, this one first, to aList. The ordinal
		/// mapping matches the other full-row reader.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			DGDgChDefinition aDgChDefinition;
			DGDgChDefinition oDgChDefinition = null;
			SqlConnection myConnection1 = new SqlConnection(connStr);
			SqlCommand myCommand1 = new SqlCommand(myQuery, myConnection1);

			myConnection1.Open();
			SqlDataReader myReader = myCommand1.ExecuteReader();
			int n = 0;
			while (myReader.Read()) 
			{
				if(n == 0)
					aDgChDefinition = this;			
				else
					aDgChDefinition = new DGDgChDefinition();
				n++;
				if(oDgChDefinition != null) oDgChDefinition.next = aDgChDefinition;
				
				
			
				if(!myReader.IsDBNull(0))aDgChDefinition.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) aDgChDefinition.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) aDgChDefinition.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) aDgChDefinition.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4)) aDgChDefinition.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5)) aDgChDefinition.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) aDgChDefinition.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) aDgChDefinition.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8)) aDgChDefinition.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) aDgChDefinition.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) aDgChDefinition.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11)) aDgChDefinition.XStatus = myReader.GetInt32(11);
				if(!myReader.IsDBNull(12)) aDgChDefinition.ChDefinition_From = myReader.GetString(12);
				if(!myReader.IsDBNull(13)) aDgChDefinition.ChDefinition_Value = myReader.GetString(13);
				aList.Add(aDgChDefinition);
				oDgChDefinition= aDgChDefinition;
			}
			myReader.Close();
			myConnection1.Close();
			return 1;
		}
		
		/// <summary>
		/// Follows next from this node and returns the node whose next is null, which is this node
		/// itself when the chain has one node.
		/// </summary>
		public DGDgChDefinition GetLast()
		{
		    for(DGDgChDefinition curDgChDefinition = this; curDgChDefinition != null; curDgChDefinition=curDgChDefinition.next)
		    {
		        if(curDgChDefinition.next == null) return curDgChDefinition;
		    }
		    return null;
		}

		/// <summary>
		/// Copies every field except IDX from the bp chain into this chain, and returns 0 for a
		/// null bp and 1 otherwise. This node takes bp's first node's values and keeps its own IDX.
		/// Each further bp node becomes a new node with IDX 0, so EditDB would insert it.
		/// </summary>
		public int XCopy(DGDgChDefinition bp)
		{
		    if(bp == null) return 0;
		    int cn = 0;
		    DGDgChDefinition oDgChDefinition = null;
		    DGDgChDefinition nDgChDefinition = this;
		    DGDgChDefinition curDgChDefinition;
		    
		    for(curDgChDefinition = bp; curDgChDefinition != null; curDgChDefinition=curDgChDefinition.next)
		    {
	             if(cn != 0)
	            {
			        nDgChDefinition = new DGDgChDefinition();
			        // For the second source node, oDgChDefinition is this node, so its existing
			        // next is replaced by the new chain. A one-node bp leaves this node's next
			        // untouched.
			        oDgChDefinition.next = nDgChDefinition;
	            }
	            cn ++;
			    nDgChDefinition.XSource_IDX = curDgChDefinition.XSource_IDX;
			    nDgChDefinition.XParent_IDX = curDgChDefinition.XParent_IDX;
			    nDgChDefinition.XParent_TBL = curDgChDefinition.XParent_TBL;
			    nDgChDefinition.XParent_OBJ = curDgChDefinition.XParent_OBJ;
			    nDgChDefinition.XCreateTime = curDgChDefinition.XCreateTime;
			    nDgChDefinition.XTime = curDgChDefinition.XTime;
			    nDgChDefinition.XOwner = curDgChDefinition.XOwner;
			    nDgChDefinition.XReadPrvg = curDgChDefinition.XReadPrvg;
			    nDgChDefinition.XWritePrvg = curDgChDefinition.XWritePrvg;
			    nDgChDefinition.XCurrent = curDgChDefinition.XCurrent;
			    nDgChDefinition.XStatus = curDgChDefinition.XStatus;
			    nDgChDefinition.ChDefinition_From = curDgChDefinition.ChDefinition_From;
			    nDgChDefinition.ChDefinition_Value = curDgChDefinition.ChDefinition_Value;

			    oDgChDefinition = nDgChDefinition;
			
			}	
			return 1;
		}

		/// <summary>
		/// Renders each node as indented "name: value" lines ending in CRLF, with header fields
		/// only when iopt is positive and a blank line between nodes. For example, nind 2 starts
		/// with "  *IDX: 5\r\n". A node with a non-positive IDX returns "" and ends the output
		/// there.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string mess = "";
			if(IDX <= 0) return mess;
			string ss = "";
			for(int i = 0; i < nind; i ++ ) ss += " " ;
			
			mess += ss + "*IDX: " + IDX.ToString() + "\r\n";
			if(iopt > 0)
			{
			mess += ss + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
			mess += ss + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
			mess += ss + "XParent_TBL: " + XParent_TBL + "\r\n";
			mess += ss + "XParent_OBJ: " + XParent_OBJ + "\r\n";
			if(XCreateTime != null) mess += ss + "XCreateTime: " + XCreateTime + "\r\n";
			if(XTime != null) mess += ss + "XTime: " + XTime + "\r\n";
			if(XOwner != null) mess += ss + "XOwner: " + XOwner + "\r\n";
			mess += ss + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
			mess += ss + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
			mess += ss + "XCurrent: " + XCurrent.ToString() + "\r\n";
			mess += ss + "XStatus: " + XStatus.ToString() + "\r\n";
			}

			mess += ss +"ChDefinition_From: " + ChDefinition_From + "\r\n";
			mess += ss +"ChDefinition_Value: " + ChDefinition_Value + "\r\n";

			// Recursing on next with the same indent and option renders the rest of the chain.
			if(next != null) mess += "\r\n" + this.next.ToString(nind, iopt);
			return mess;
		}

		/// <summary>
		/// Renders each node as paragraphs indented with &amp;nbsp; entities, with both content
		/// values HTML-encoded. A node with a non-positive IDX ends the output.
		/// </summary>
		public string ToHTML(int nind)
		{
			string mess = "";
			if(IDX <= 0) return mess;
			string ss = "";
			for(int i = 0; i < nind; i ++ ) ss += "&nbsp;" ;
			
			mess += "<P class=\"MsoNormal\"><span>" +ss+"<b>*DgChDefinition: </b></span>";
			// The anchor target takes the form "DGDgChDefinition:<IDX>". For example, IDX 5 gives
			// href="DGDgChDefinition:5" with link text 5.
			mess += "<a href=\"DGDgChDefinition:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			mess += "<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>ChDefinition_From: </b>" + System.Net.WebUtility.HtmlEncode(ChDefinition_From) + "</span></P>";
			mess += "<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>ChDefinition_Value: </b>" + System.Net.WebUtility.HtmlEncode(ChDefinition_Value) + "</span></P>";

			if(next != null) mess += next.ToHTML(nind);
			return mess;
		}

		/// <summary>
		/// Renders each node as a tag marker line followed by its two content lines. For example,
		/// IDX 5 with nind 0 gives "*DgChDefinition:&lt;&lt;5@DGDgChDefinition:5&gt;&gt;\r\n".
		/// </summary>
		public string ToTagString(int nind)
		{
			string mess = "";
			if(IDX <= 0) return mess;
			string ss = "";
			for(int i = 0; i < nind; i ++ ) ss += " " ;
			mess += ss + "*DgChDefinition:<<" + IDX.ToString() + "@DGDgChDefinition:" + IDX.ToString() + ">>\r\n";
			mess += ss+"  ChDefinition_From: " + ChDefinition_From + "\r\n";
			mess += ss+"  ChDefinition_Value: " + ChDefinition_Value + "\r\n";

			// Unlike ToString, there is no blank line between nodes, and the same indent is used
			// down the chain.
			if(next != null) mess += next.ToTagString(nind);
			return mess;
		}
	}
}
