/*
 * Maps rows of the PairExperience table onto a singly linked chain of in-memory records joined
 * through next, and moves that chain to and from SQL Server. Readers run a SELECT, put the first
 * row into this instance and append a new instance for each further row. Writers walk the chain
 * from this instance, call a stored procedure per node and store the returned key in IDX, giving
 * every node the head's XParent_IDX first so the chain is saved under one parent. The text, XML
 * and HTML writers render a node and then recurse down next. New records take owner, privileges
 * and the current flag from MDGVar when constructed or when Init is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Pair
{
	/// <summary>
	/// One PairExperience row per instance; the fields IDX through Experience_Value are declared in
	/// the table's column order, and the readers below map them by ordinal 0 to 13, so a query fed
	/// to them must return columns in that same order.
	/// </summary>
	[System.SerializableAttribute()]
	public class DGPairExperience
	{
		/// <summary>
		/// Database key; a value of 0 or less means the node is not stored yet, and EditDB then
		/// chooses the Add procedure while the text and HTML writers render nothing from such a
		/// node onward.
		/// </summary>
		public int IDX = 0;
		public int XSource_IDX = 0;
		/// <summary>
		/// Key of the owning DGDrugPair row; GetParentData and GetParentStr do no lookup when it is
		/// 0 or less.
		/// </summary>
		public int XParent_IDX = 0;
		/// <summary>
		/// Left empty, the save methods fill it with "DrugPair" before sending it.
		/// </summary>
		public string XParent_TBL;
		public string XParent_OBJ;
		/// <summary>
		/// Nullable so an unset time goes to the database as DBNull, and ToXML and ToString leave
		/// it out.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg = 0;
		public int XWritePrvg = 0;
		/// <summary>
		/// The lookup and filter queries in this class select only rows whose XCurrent is 1.
		/// </summary>
		public int XCurrent = 0;
		/// <summary>
		/// The header-only readers add RecordStatusEnum.HeaderOnly to the stored value, so after
		/// such a load this field no longer equals the database value.
		/// </summary>
		public int XStatus = 0;
		public string Experience_From;
		/// <summary>
		/// Long text sent as NText; ResetLink rewrites link markup inside it in place.
		/// </summary>
		public string Experience_Value;
		/// <summary>
		/// Following node of the chain, null at the tail; save, delete and render methods all walk
		/// it.
		/// </summary>
		public DGPairExperience next = null;
		/// <summary>
		/// Walks from this node to the tail and, for each node, passes Experience_Value by ref to
		/// Helper.RemoveLink and then to Helper.SetLink with aList, so the field is rewritten in
		/// place rather than returned.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList)
		{
			DGPairExperience aB = this;
			while (aB != null) {
				Helper.RemoveLink(ref aB.Experience_Value);
				Helper.SetLink(ref aB.Experience_Value, aList);
				aB = aB.next;
			}
		}
		
		/// <summary>
		/// Set only by GetParentData; stays null when XParent_IDX is 0 or less or GetParentData was
		/// never called.
		/// </summary>
		public DGDrugPair aParent = null;

		/// <summary>
		/// Stamps create and change time with the local clock, the current user and privileges from
		/// MDGVar, and an active status; IDX and XParent_IDX stay 0 until loaded or saved.
		/// </summary>
		public DGPairExperience()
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
		/// Applies the same stamping as the constructor to an existing instance, leaving IDX, the
		/// parent fields, the content and next as they are.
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
		/// cLevel and maxLevel are handed unchanged to DGDrugPair.GetDB, which fills the new parent
		/// object kept in aParent.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			if (XParent_IDX > 0) {
				aParent = new DGDrugPair();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}
		/// <summary>
		/// Uses a local DGDrugPair that shadows the aParent field, so the field is not changed; a
		/// non-positive parent key yields an empty string without a database call.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if (XParent_IDX <= 0) return "";
			DGDrugPair aParent = new DGDrugPair();
			return aParent.GetDisplayStr(connStr, XParent_IDX);
		}

		/// <summary>
		/// Writes one DGPairExperience element whose attributes sit on an inner DGPairExperiencetop
		/// tag; iHead above 0 adds the bookkeeping fields, and iOne of 0 appends the rest of the
		/// chain. With sTag "L", two nodes and iOne 0 the result is "&lt;L&gt;
		/// &lt;DGPairExperience&gt; ...&lt;/DGPairExperience&gt;  &lt;DGPairExperience&gt;
		/// ...&lt;/DGPairExperience&gt; &lt;/L&gt; ".
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string result = "";
			if (sTag != "" && sTag != null) {
				result += "<" + sTag + "> ";
			}
			result += "<DGPairExperience> ";
			result += "<DGPairExperiencetop ";
 
			result = result + "IDX='" + IDX.ToString() + "' ";
			if (iHead > 0) {
				result = result + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				result = result + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				result = result + "XParent_TBL='" + XParent_TBL + "' ";
				result = result + "XParent_OBJ='" + XParent_OBJ + "' ";
				if (XCreateTime != null) result = result + "XCreateTime='" + XCreateTime.ToString() + "' ";
				if (XTime != null) result = result + "XTime='" + XTime.ToString() + "' ";
				if (XOwner != null) result = result + "XOwner='" + XOwner + "' ";
				result = result + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				result = result + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				result = result + "XCurrent='" + XCurrent.ToString() + "' ";
				result = result + "XStatus='" + XStatus.ToString() + "' ";
			}
			// Escaping turns quotes, apostrophes, ampersands and angle brackets into entities, so
			// the content cannot end the single-quoted attribute early.
			if (Experience_From != null) result = result + "Experience_From='" + System.Security.SecurityElement.Escape(Experience_From) + "' ";
			if (Experience_Value != null) result = result + "Experience_Value='" + System.Security.SecurityElement.Escape(Experience_Value) + "' ";

			result += "/>";
			result += "</DGPairExperience> ";
			// The recursive call gets an empty tag, so the sTag wrapper surrounds the whole chain
			// once and not each node.
			if (iOne == 0 && next != null) result = result + " " + next.ToXML(iOne, "", iHead);
			if (sTag != "" && sTag != null) {
				result = result + "</" + sTag + "> ";
			}
			return result;
		}

		/// <summary>
		/// Inserts every node of the chain through the PairExperienceAdd procedure, one connection
		/// per node, writes each new key into that node's IDX and returns the first positive key.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int iReturn = 0;
			int result = 0;
			string mySQL = "";
			DGPairExperience aB = this;
			// Captured before the loop so every following node is saved under the head's parent,
			// whatever parent it held before.
			int oldXParent_IDX = XParent_IDX;
			while (aB != null) {
				aB.XParent_IDX = oldXParent_IDX;
				SqlConnection sqlconn = new SqlConnection(connStr);
				SqlCommand sqlSave = new SqlCommand("PairExperienceAdd", sqlconn);

            	sqlSave.CommandType = CommandType.StoredProcedure;
            	
				// The procedure's return value is read back as the key of the inserted row.
				SqlParameter paramReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				paramReturn.Direction = ParameterDirection.ReturnValue;
				sqlSave.Parameters.Add(paramReturn);
				// Empty parent table and object names are filled in on the node itself, so the
				// defaults stay after saving.
				if (String.IsNullOrEmpty(aB.XParent_TBL)) aB.XParent_TBL = "DrugPair";
				if (String.IsNullOrEmpty(aB.XParent_OBJ)) aB.XParent_OBJ = "DGDrugPair";
				
				SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				paramXSource_IDX.Value = aB.XSource_IDX;
				sqlSave.Parameters.Add(paramXSource_IDX);
				 
				SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				paramXParent_IDX.Value = aB.XParent_IDX;
				sqlSave.Parameters.Add(paramXParent_IDX);
				 
				SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (aB.XParent_TBL == null) paramXParent_TBL.Value = System.DBNull.Value;
				else paramXParent_TBL.Value = aB.XParent_TBL;
				sqlSave.Parameters.Add(paramXParent_TBL);
				 
				SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (aB.XParent_OBJ == null) paramXParent_OBJ.Value = System.DBNull.Value;
				else paramXParent_OBJ.Value = aB.XParent_OBJ;
				sqlSave.Parameters.Add(paramXParent_OBJ);
				 
				SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (aB.XCreateTime == null) paramXCreateTime.Value = System.DBNull.Value;
				else paramXCreateTime.Value = aB.XCreateTime;
				sqlSave.Parameters.Add(paramXCreateTime);
				 
				SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (aB.XTime == null) paramXTime.Value = System.DBNull.Value;
				else paramXTime.Value = aB.XTime;
				sqlSave.Parameters.Add(paramXTime);
				 
				SqlParameter paramXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (aB.XOwner == null) paramXOwner.Value = System.DBNull.Value;
				else paramXOwner.Value = aB.XOwner;
				sqlSave.Parameters.Add(paramXOwner);
				 
				SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				paramXReadPrvg.Value = aB.XReadPrvg;
				sqlSave.Parameters.Add(paramXReadPrvg);
				 
				SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				paramXWritePrvg.Value = aB.XWritePrvg;
				sqlSave.Parameters.Add(paramXWritePrvg);
				 
				SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				paramXCurrent.Value = aB.XCurrent;
				sqlSave.Parameters.Add(paramXCurrent);
				 
				SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				paramXStatus.Value = aB.XStatus;
				sqlSave.Parameters.Add(paramXStatus);
				 
				SqlParameter paramExperience_From = new SqlParameter("@Experience_From", SqlDbType.NVarChar, 256);
				if (aB.Experience_From == null) paramExperience_From.Value = System.DBNull.Value;
				else paramExperience_From.Value = aB.Experience_From;
				sqlSave.Parameters.Add(paramExperience_From);
				 
				// NText is given no size, so the whole content is sent whatever its length.
				SqlParameter paramExperience_Value = new SqlParameter("@Experience_Value", SqlDbType.NText);
				if (aB.Experience_Value == null) paramExperience_Value.Value = System.DBNull.Value;
				else paramExperience_Value.Value = aB.Experience_Value;
				sqlSave.Parameters.Add(paramExperience_Value);
				sqlconn.Open();
				sqlSave.ExecuteNonQuery();
				sqlconn.Close();
				// Read after the connection closes; return values are available once
				// ExecuteNonQuery completes.
				result = (int)paramReturn.Value;
				aB.IDX = result;
				
				if (fChild) {
				}
				
				// Keeps the first positive key: keys 15 and 16 return 15, while 0 followed by 16
				// returns 16.
				if (iReturn <= 0) iReturn = result;
				aB = aB.next;
			}
			return iReturn;
		}

		/// <summary>
		/// Asks the PairExperienceCopy procedure to copy the row with key iIDX using the given
		/// XCurrent and XStatus and returns the procedure's return value; a key of 0 or less
		/// returns 0 without opening a connection, and no instance field is read or changed.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if (iIDX <= 0) return 0;
			SqlConnection sqlconn = new SqlConnection(connStr);
			SqlCommand sqlSave = new SqlCommand("PairExperienceCopy", sqlconn);

        	sqlSave.CommandType = CommandType.StoredProcedure;

			SqlParameter paramReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			paramReturn.Direction = ParameterDirection.ReturnValue;
			sqlSave.Parameters.Add(paramReturn);
			
			SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			paramIDX.Value = iIDX;
			sqlSave.Parameters.Add(paramIDX);
			 
			SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			paramXCurrent.Value = iCurrent;
			sqlSave.Parameters.Add(paramXCurrent);
			 
			SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			paramXStatus.Value = iStatus;
			sqlSave.Parameters.Add(paramXStatus);
			
			sqlconn.Open();
			sqlSave.ExecuteNonQuery();
			int iReturn = (int)paramReturn.Value;
			sqlconn.Close();
			return iReturn;
		}

		/// <summary>
		/// Returns the first column, IDX by the table's column order, of the first current row
		/// under iParent whose source and content both match, or 0 when none does; null arguments
		/// are compared as empty strings.
		/// </summary>
		public int FindByName(string connStr, string sName, string sContent, int iParent)
		{
			// The CAST is needed because SQL Server cannot compare an ntext column with the
			// equality operator.
			String mySql = "SELECT * from [PairExperience] where XCurrent = 1 AND XParent_IDX=@XParent_IDX"
				+ " AND [Experience_From] = @Experience_From AND CAST([Experience_Value] AS NVARCHAR(MAX)) = @Experience_Value";
			int iFound = 0;
			SqlConnection sqlconn = new SqlConnection(connStr);
			SqlCommand sqlFind = new SqlCommand(mySql, sqlconn);

			SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
			paramXParent_IDX.Value = iParent;
			sqlFind.Parameters.Add(paramXParent_IDX);

			SqlParameter paramExperience_From = new SqlParameter("@Experience_From", SqlDbType.NVarChar, 256);
			paramExperience_From.Value = sName ?? "";
			sqlFind.Parameters.Add(paramExperience_From);

			// Size -1 makes the parameter NVARCHAR(MAX), matching the CAST in the query.
			SqlParameter paramExperience_Value = new SqlParameter("@Experience_Value", SqlDbType.NVarChar, -1);
			paramExperience_Value.Value = sContent ?? "";
			sqlFind.Parameters.Add(paramExperience_Value);

			sqlconn.Open();
			SqlDataReader reader = sqlFind.ExecuteReader();
			if (reader.Read()) {
				if (!reader.IsDBNull(0)) iFound = reader.GetInt32(0);
			}
			reader.Close();
			sqlconn.Close();
			return iFound;
		}

		/// <summary>
		/// Saves every node of the chain under the head's parent, editing nodes with a positive IDX
		/// and inserting the others, and returns the first positive key as AddDB does.
		/// </summary>
		public  int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			DGPairExperience aB = this;
			int iReturn = 0;
			int result = 0;
			string myCMD = "";
			int oldXParent_IDX = XParent_IDX;
			while (aB != null) {
				aB.XParent_IDX = oldXParent_IDX;
				// With fCheckName the node's own IDX is replaced by the lookup result, so a node
				// with IDX 7 whose content matches no row gets 0 and is inserted, while a match
				// with key 9 edits row 9.
				if (fCheckName) aB.IDX =FindByName(connStr, aB.Experience_From, aB.Experience_Value, aB.XParent_IDX);
				SqlConnection cntn = new SqlConnection(connStr);
				SqlConnection cntnN = new SqlConnection(connStr);
				myCMD = "PairExperienceAdd";
				// The procedure is chosen per node, so one chain can mix edits and inserts.
				if (aB.IDX > 0) myCMD = "PairExperienceEdit";
				SqlCommand sqlSave = new SqlCommand(myCMD, cntnN);

            	sqlSave.CommandType = CommandType.StoredProcedure;

				SqlParameter paramReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				paramReturn.Direction = ParameterDirection.ReturnValue;
				sqlSave.Parameters.Add(paramReturn);
				if (String.IsNullOrEmpty(aB.XParent_TBL)) aB.XParent_TBL = "DrugPair";
				if (String.IsNullOrEmpty(aB.XParent_OBJ)) aB.XParent_OBJ = "DGDrugPair";
				
				SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				paramXSource_IDX.Value = aB.XSource_IDX;
				sqlSave.Parameters.Add(paramXSource_IDX);
				 
				SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				paramXParent_IDX.Value = aB.XParent_IDX;
				sqlSave.Parameters.Add(paramXParent_IDX);
				 
				SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (aB.XParent_TBL == null) paramXParent_TBL.Value = System.DBNull.Value;
				else paramXParent_TBL.Value = aB.XParent_TBL;
				sqlSave.Parameters.Add(paramXParent_TBL);
				 
				SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (aB.XParent_OBJ == null) paramXParent_OBJ.Value = System.DBNull.Value;
				else paramXParent_OBJ.Value = aB.XParent_OBJ;
				sqlSave.Parameters.Add(paramXParent_OBJ);
				 
				SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (aB.XCreateTime == null) paramXCreateTime.Value = System.DBNull.Value;
				else paramXCreateTime.Value = aB.XCreateTime;
				sqlSave.Parameters.Add(paramXCreateTime);
				 
				SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (aB.XTime == null) paramXTime.Value = System.DBNull.Value;
				else paramXTime.Value = aB.XTime;
				sqlSave.Parameters.Add(paramXTime);
				 
				SqlParameter paramXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (aB.XOwner == null) paramXOwner.Value = System.DBNull.Value;
				else paramXOwner.Value = aB.XOwner;
				sqlSave.Parameters.Add(paramXOwner);
				 
				SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				paramXReadPrvg.Value = aB.XReadPrvg;
				sqlSave.Parameters.Add(paramXReadPrvg);
				 
				SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				paramXWritePrvg.Value = aB.XWritePrvg;
				sqlSave.Parameters.Add(paramXWritePrvg);
				 
				SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				paramXCurrent.Value = aB.XCurrent;
				sqlSave.Parameters.Add(paramXCurrent);
				 
				SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				paramXStatus.Value = aB.XStatus;
				sqlSave.Parameters.Add(paramXStatus);
				 
				SqlParameter paramExperience_From = new SqlParameter("@Experience_From", SqlDbType.NVarChar, 256);
				if (aB.Experience_From == null) paramExperience_From.Value = System.DBNull.Value;
				else paramExperience_From.Value = aB.Experience_From;
				sqlSave.Parameters.Add(paramExperience_From);
				 
				SqlParameter paramExperience_Value = new SqlParameter("@Experience_Value", SqlDbType.NText);
				if (aB.Experience_Value == null) paramExperience_Value.Value = System.DBNull.Value;
				else paramExperience_Value.Value = aB.Experience_Value;
				sqlSave.Parameters.Add(paramExperience_Value);
				// The key parameter goes only to the Edit call; the Add call is sent without it.
				if (aB.IDX > 0) {
					SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
					paramIDX.Value = aB.IDX;
					sqlSave.Parameters.Add(paramIDX);
				}
				
				cntnN.Open();
				sqlSave.ExecuteNonQuery();
				cntnN.Close();
				result = (int)paramReturn.Value;
				
				if (fChild) {
				}
				
				if (iReturn <= 0) iReturn = result;
				// IDX takes the procedure's return value for edits as well as inserts.
				aB.IDX = result;
				aB = aB.next;
			}
			// Logs the command used for the last node, the head's Experience_From and the returned
			// key.
			System.Console.WriteLine("DGPairExperience {0} {1}  => {2}", myCMD, Experience_From, iReturn);
			return iReturn;
		}

		/// <summary>
		/// Deletes nodes through PairExperienceDelete in chain order; it returns 0 as soon as it
		/// reaches a node whose IDX is 0 or less, leaving that node and the ones after it
		/// untouched, and returns 1 after the whole chain.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
			DGPairExperience aB = this;
			while (aB != null) {
				if (fChild) {
				}
				if (aB.IDX <= 0)  return 0;
				SqlConnection sqlconn = new SqlConnection(connStr);
				SqlCommand sqlSave = new SqlCommand("PairExperienceDelete", sqlconn);

            	sqlSave.CommandType = CommandType.StoredProcedure;

				SqlParameter paramReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				paramReturn.Direction = ParameterDirection.ReturnValue;
				sqlSave.Parameters.Add(paramReturn);
				
				SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				paramIDX.Value = aB.IDX;
				sqlSave.Parameters.Add(paramIDX);
				
				sqlconn.Open();
				sqlSave.ExecuteNonQuery();
				sqlconn.Close();
				aB = aB.next;
			}
			return 1;
		}

		/// <summary>
		/// Builds a label from the key followed by " : source" and " : content" when each is not
		/// null; key 12 with source "A" and null content gives "12 : A", and a missing or
		/// non-current row gives just "12". No instance field is read or changed.
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string sReturn = iID.ToString() ?? "";
			string mySql = "SELECT Experience_From,Experience_Value FROM PairExperience WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection sqlconn = new SqlConnection(connStr);
			SqlCommand sqlDisplay = new SqlCommand(mySql, sqlconn);
			sqlconn.Open();
			SqlDataReader reader = sqlDisplay.ExecuteReader();
			while (reader.Read()) {
				if (!reader.IsDBNull(0)) sReturn = sReturn + " : " + reader.GetString(0);
				if (!reader.IsDBNull(1)) sReturn = sReturn + " : " + reader.GetString(1);
			}
			reader.Close();
			sqlconn.Close();
			return sReturn;
		}

		/// <summary>
		/// Loads the row with key iID into this node; it returns 1 whether or not a row was found,
		/// and with no row this node keeps its values.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string mySql = "SELECT * FROM PairExperience WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, mySql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Selects the row with key iID together with every other row sharing its XParent_IDX; the
		/// IDX != filter keeps the row itself from being returned twice, and all rows go into the
		/// chain.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string mySql = "SELECT * FROM PairExperience WHERE IDX=" + iID.ToString()  + " UNION ALL SELECT * FROM PairExperience WHERE XPARENT_IDX IN "
				+ " (SELECT XPARENT_IDX FROM PairExperience WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr, mySql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads all current rows of one parent into the chain starting at this node.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string mySql = "SELECT * from PairExperience where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, mySql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Turns each row of myQuery into a chain node: the first row fills this instance and each
		/// further row a new node linked after the previous one. A null column leaves the field as
		/// it was, which for new nodes means the constructor's defaults such as the current user
		/// and time. The query must return the full column set in table order, as SELECT * does.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			DGPairExperience aB;
			DGPairExperience aPrev = null;
			SqlConnection sqlconn = new SqlConnection(connStr);
			SqlCommand sqlGetIDX = new SqlCommand(myQuery, sqlconn);
			sqlconn.Open();
			SqlDataReader reader = sqlGetIDX.ExecuteReader(); 
			int iND = 0;
			while (reader.Read()) {
				if (iND == 0) aB = this;
				else aB = new DGPairExperience();
				iND++;
				if (aPrev != null) aPrev.next = aB;
				if (!reader.IsDBNull(0)) aB.IDX = reader.GetInt32(0);
				if (!reader.IsDBNull(1)) aB.XSource_IDX = reader.GetInt32(1);
				if (!reader.IsDBNull(2)) aB.XParent_IDX = reader.GetInt32(2);
				if (!reader.IsDBNull(3)) aB.XParent_TBL = reader.GetString(3);
				if (!reader.IsDBNull(4)) aB.XParent_OBJ = reader.GetString(4);
				if (!reader.IsDBNull(5)) aB.XCreateTime = reader.GetDateTime(5);
				if (!reader.IsDBNull(6)) aB.XTime = reader.GetDateTime(6);
				if (!reader.IsDBNull(7)) aB.XOwner = reader.GetString(7);
				if (!reader.IsDBNull(8)) aB.XReadPrvg = reader.GetInt32(8);
				if (!reader.IsDBNull(9)) aB.XWritePrvg = reader.GetInt32(9);
				if (!reader.IsDBNull(10)) aB.XCurrent = reader.GetInt32(10);
				if (!reader.IsDBNull(11)) aB.XStatus = reader.GetInt32(11);
				if (!reader.IsDBNull(12)) aB.Experience_From = reader.GetString(12);
				if (!reader.IsDBNull(13)) aB.Experience_Value = reader.GetString(13);
				aPrev = aB;
			}
			reader.Close();
			sqlconn.Close();
			return 1;
		}
		/// <summary>
		/// Lists the twelve bookkeeping columns in table order so that GetDBHeadbySql can read them
		/// by ordinals 0 to 11; the two content columns are left out.
		/// </summary>
		public string GetDBHeadFields()
		{
			return "PairExperience.IDX,PairExperience.XSource_IDX,PairExperience.XParent_IDX,PairExperience.XParent_TBL,PairExperience.XParent_OBJ,PairExperience.XCreateTime,PairExperience.XTime,PairExperience.XOwner,PairExperience.XReadPrvg,PairExperience.XWritePrvg,PairExperience.XCurrent,PairExperience.XStatus";
		}

		/// <summary>
		/// Loads only the bookkeeping columns of the row with key iID into this node.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			string mySql = "SELECT " + GetDBHeadFields() + " FROM PairExperience WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, mySql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads the bookkeeping columns of every current row of one parent.
		/// </summary>
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string mySql = "SELECT " + GetDBHeadFields() + " from PairExperience where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBHeadbySql(connStr, mySql, cLevel, maxLevel);
			return 1;
		}

        /// <summary>
        /// sFilter is appended right after the table name, so it must bring its own WHERE; "WHERE
        /// PairExperience.XParent_IDX = 5" becomes "... from PairExperience WHERE
        /// PairExperience.XParent_IDX = 5 AND PairExperience.XCurrent = 1". An empty filter yields
        /// just the XCurrent condition.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string mySql = "SELECT " + GetDBHeadFields() + " from PairExperience ";
			if (sFilter != null && sFilter != "") mySql = mySql + sFilter + " AND PairExperience.XCurrent = 1";
			else mySql += " WHERE PairExperience.XCurrent = 1";

			GetDBHeadbySql(connStr, mySql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// The query already ends in a WHERE clause, so sFilter must start with a connector such as
		/// AND; IsDistinct true and nMax 10 give "SELECT  DISTINCT TOP 10 ..." followed by the
		/// column list. nMax of 0 or less adds no TOP.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string mySql = "SELECT ";
			if (IsDistinct) mySql += " DISTINCT";
			if (nMax > 0) mySql = mySql + " TOP " + nMax.ToString();
			mySql += " " + GetDBHeadFields() + " from PairExperience WHERE XCurrent = 1 ";
			if (sFilter != null && sFilter != "") mySql = mySql + sFilter + " AND PairExperience.XCurrent = 1";
			else mySql += " AND PairExperience.XCurrent = 1";

			GetDBHeadbySql(connStr, mySql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Replaces every "$HEADFIELDS" placeholder in sQuery with the column list, so a caller can
		/// write its own query around the standard header columns.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string mySql = sQuery.Replace("$HEADFIELDS",
				GetDBHeadFields());
			GetDBHeadbySql(connStr, mySql, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Reads only the twelve bookkeeping columns into the chain, the same way GetDBbySql reads
		/// all columns; the content fields keep whatever they held before, which for new nodes is
		/// null.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			DGPairExperience aB;
			DGPairExperience aPrev = null;
			SqlConnection sqlconn = new SqlConnection(connStr);
			SqlCommand sqlGetIDX = new SqlCommand(myQuery, sqlconn);
			sqlconn.Open();
			SqlDataReader reader = sqlGetIDX.ExecuteReader(); 
			int iND = 0;
			while (reader.Read()) {
				if (iND == 0) aB = this;
				else aB = new DGPairExperience();
				iND++;
				if (aPrev != null) aPrev.next = aB;
				if (!reader.IsDBNull(0)) aB.IDX = reader.GetInt32(0);
				if (!reader.IsDBNull(1)) aB.XSource_IDX = reader.GetInt32(1);
				if (!reader.IsDBNull(2)) aB.XParent_IDX = reader.GetInt32(2);
				if (!reader.IsDBNull(3)) aB.XParent_TBL = reader.GetString(3);
				if (!reader.IsDBNull(4)) aB.XParent_OBJ = reader.GetString(4);
				if (!reader.IsDBNull(5)) aB.XCreateTime = reader.GetDateTime(5);
				if (!reader.IsDBNull(6)) aB.XTime = reader.GetDateTime(6);
				if (!reader.IsDBNull(7)) aB.XOwner = reader.GetString(7);
				if (!reader.IsDBNull(8)) aB.XReadPrvg = reader.GetInt32(8);
				if (!reader.IsDBNull(9)) aB.XWritePrvg = reader.GetInt32(9);
				if (!reader.IsDBNull(10)) aB.XCurrent = reader.GetInt32(10);
				if (!reader.IsDBNull(11)) aB.XStatus = reader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;

				aPrev = aB;
			}
			reader.Close();
			sqlconn.Close();
			return 1;
		}

		/// <summary>
		/// Same as the header reader above, but each node is also added to aList in row order while
		/// staying linked through next.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			DGPairExperience aB;
			DGPairExperience aPrev = null;
			SqlConnection sqlconn = new SqlConnection(connStr);
			SqlCommand sqlGetIDXList = new SqlCommand(myQuery, sqlconn);
			sqlconn.Open();
			SqlDataReader reader = sqlGetIDXList.ExecuteReader(); 
			int iND = 0;
			while (reader.Read()) {
				if (iND == 0) aB = this;
				else aB = new DGPairExperience();
				iND++;
				if (aPrev != null) aPrev.next = aB;
				if (!reader.IsDBNull(0)) aB.IDX = reader.GetInt32(0);
				if (!reader.IsDBNull(1)) aB.XSource_IDX = reader.GetInt32(1);
				if (!reader.IsDBNull(2)) aB.XParent_IDX = reader.GetInt32(2);
				if (!reader.IsDBNull(3)) aB.XParent_TBL = reader.GetString(3);
				if (!reader.IsDBNull(4)) aB.XParent_OBJ = reader.GetString(4);
				if (!reader.IsDBNull(5)) aB.XCreateTime = reader.GetDateTime(5);
				if (!reader.IsDBNull(6)) aB.XTime = reader.GetDateTime(6);
				if (!reader.IsDBNull(7)) aB.XOwner = reader.GetString(7);
				if (!reader.IsDBNull(8)) aB.XReadPrvg = reader.GetInt32(8);
				if (!reader.IsDBNull(9)) aB.XWritePrvg = reader.GetInt32(9);
				if (!reader.IsDBNull(10)) aB.XCurrent = reader.GetInt32(10);
				if (!reader.IsDBNull(11)) aB.XStatus = reader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;

				aList.Add(aB);
				aPrev = aB;
			}
			reader.Close();
			sqlconn.Close();
			return 1;
		}

		/// <summary>
		/// Same as the full reader above, but each node is also added to aList in row order while
		/// staying linked through next.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			DGPairExperience aB;
			DGPairExperience aPrev = null;
			SqlConnection sqlconn = new SqlConnection(connStr);
			SqlCommand sqlGetIDXList = new SqlCommand(myQuery, sqlconn);
			sqlconn.Open();
			SqlDataReader reader = sqlGetIDXList.ExecuteReader(); 
			int iND = 0;
			while (reader.Read()) {
				if (iND == 0) aB = this;
				else aB = new DGPairExperience();
				iND++;
				if (aPrev != null) aPrev.next = aB;
				if (!reader.IsDBNull(0)) aB.IDX = reader.GetInt32(0);
				if (!reader.IsDBNull(1)) aB.XSource_IDX = reader.GetInt32(1);
				if (!reader.IsDBNull(2)) aB.XParent_IDX = reader.GetInt32(2);
				if (!reader.IsDBNull(3)) aB.XParent_TBL = reader.GetString(3);
				if (!reader.IsDBNull(4)) aB.XParent_OBJ = reader.GetString(4);
				if (!reader.IsDBNull(5)) aB.XCreateTime = reader.GetDateTime(5);
				if (!reader.IsDBNull(6)) aB.XTime = reader.GetDateTime(6);
				if (!reader.IsDBNull(7)) aB.XOwner = reader.GetString(7);
				if (!reader.IsDBNull(8)) aB.XReadPrvg = reader.GetInt32(8);
				if (!reader.IsDBNull(9)) aB.XWritePrvg = reader.GetInt32(9);
				if (!reader.IsDBNull(10)) aB.XCurrent = reader.GetInt32(10);
				if (!reader.IsDBNull(11)) aB.XStatus = reader.GetInt32(11);
				if (!reader.IsDBNull(12)) aB.Experience_From = reader.GetString(12);
				if (!reader.IsDBNull(13)) aB.Experience_Value = reader.GetString(13);
				aList.Add(aB);
				aPrev = aB;
			}
			reader.Close();
			sqlconn.Close();
			return 1;
		}

		/// <summary>
		/// Follows next to the tail and returns it; a single node returns itself.
		/// </summary>
		public DGPairExperience GetLast()
		{
			DGPairExperience aB = this;
			while (aB != null) {
				if (aB.next == null) return aB;
				aB = aB.next;
			}
			return null;
		}
		/// <summary>
		/// Copies every field except IDX and aParent from the chain starting at bp into this node
		/// and new nodes linked after it. The copies keep this node's IDX and start new nodes at 0,
		/// so AddDB stores them as new rows. A null bp returns 0 and changes nothing.
		/// </summary>
		public int XCopy(DGPairExperience bp)
		{
			if (bp == null) return 0;
			int iND = 0;
			DGPairExperience aPrev = null;
			DGPairExperience aTmp = this;
			DGPairExperience aHead = aTmp;
			DGPairExperience aB = bp;
			while (aB != null) {
				if (iND != 0) {
					aTmp = new DGPairExperience();
					aPrev.next = aTmp;
				}
				iND++;
				aTmp.XSource_IDX = aB.XSource_IDX;
				aTmp.XParent_IDX = aB.XParent_IDX;
				aTmp.XParent_TBL = aB.XParent_TBL;
				aTmp.XParent_OBJ = aB.XParent_OBJ;
				aTmp.XCreateTime = aB.XCreateTime;
				aTmp.XTime = aB.XTime;
				aTmp.XOwner = aB.XOwner;
				aTmp.XReadPrvg = aB.XReadPrvg;
				aTmp.XWritePrvg = aB.XWritePrvg;
				aTmp.XCurrent = aB.XCurrent;
				aTmp.XStatus = aB.XStatus;
				aTmp.Experience_From = aB.Experience_From;
				aTmp.Experience_Value = aB.Experience_Value;
				aPrev = aTmp;
				aB = aB.next;
			}
			return 1;
		}

		/// <summary>
		/// Renders this node and the rest of the chain as "Name: value" lines indented by nind
		/// spaces, with the bookkeeping fields only when iopt is above 0; nind 2 starts with "
		/// *IDX: 5". A node with IDX 0 or less returns an empty string, so nothing after it is
		/// rendered.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string result = "";
			if (IDX <= 0) return result;
			string strind = "";
			for (int i = 0; i < nind; i++) strind += " ";
			result += strind + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0) {
				result += strind + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				result += strind + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				result += strind + "XParent_TBL: " + XParent_TBL + "\r\n";
				result += strind + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null) result += strind + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if (XTime != null) result += strind + "XTime: " + XTime.ToString() + "\r\n";
				if (XOwner != null) result += strind + "XOwner: " + XOwner + "\r\n";
				result += strind + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				result += strind + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				result += strind + "XCurrent: " + XCurrent.ToString() + "\r\n";
				result += strind + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			result += strind + "Experience_From: " + Experience_From + "\r\n";
			result += strind + "Experience_Value: " + Experience_Value + "\r\n";
			if (next != null) result = result + "\r\n" + next.ToString(nind, iopt);
			return result;
		}
		/// <summary>
		/// Renders one paragraph per field, indenting with nind non-breaking spaces; the key
		/// becomes a link of the form DGPairExperience:5, content is HTML-encoded, and a null field
		/// shows as empty.
		/// </summary>
		public string ToHTML(int nind)
		{
			string result = "";
			if (IDX <= 0) return result;
			string strind = "";
			for (int i = 0; i < nind; i++) strind += "&nbsp;";
			result = result + "<P class=\"MsoNormal\"><span>" + strind + "<b>*PairExperience: </b></span><a href=\"DGPairExperience:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			result = result + "<P class=\"MsoNormal\"><span>" + strind + "&nbsp;&nbsp;<b>Experience_From: </b>" + System.Net.WebUtility.HtmlEncode(Experience_From) + "</span></P>";
			result = result + "<P class=\"MsoNormal\"><span>" + strind + "&nbsp;&nbsp;<b>Experience_Value: </b>" + System.Net.WebUtility.HtmlEncode(Experience_Value) + "</span></P>";
			if (next != null) result += next.ToHTML(nind);
			return result;
		}
		/// <summary>
		/// Writes a tagged heading such as "*PairExperience:&lt;&lt;5@DGPairExperience:5&gt;&gt;"
		/// followed by the source and content lines indented two more spaces, and then the rest of
		/// the chain.
		/// </summary>
		public string ToTagString(int nind)
		{
			string result = "";
			if (IDX <= 0) return result;
			string strind = "";
			for (int i = 0; i < nind; i++) strind += " ";
			result = result + strind + "*PairExperience:<<" + IDX.ToString() + "@DGPairExperience:" + IDX.ToString() + ">>\r\n";
			result = result + strind + "  Experience_From: " + Experience_From + "\r\n";
			result = result + strind + "  Experience_Value: " + Experience_Value + "\r\n";
			if (next != null) result += next.ToTagString(nind);
			return result;
		}
	}
}
