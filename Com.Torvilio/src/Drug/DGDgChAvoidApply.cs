/*
 * Maps rows of the DgChAvoidApply table onto a singly linked chain of DGDgChAvoidApply objects
 * joined through next, with the instance a method is called on acting as the head. The read
 * methods run a query, fill this instance from the first row and append a new node for each
 * further row. The header variants read only the first twelve columns and add
 * RecordStatusEnum.HeaderOnly to the status. The write methods walk the chain from this node, call
 * a stored procedure per node on a connection of its own, and store the returned key back into
 * IDX. The text outputs recurse along next, and the parent DGDrugChapter is loaded on demand from
 * XParent_IDX.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Drug
{
	/// <summary>
	/// One instance holds one row, and next links further rows of the same result or batch. All
	/// fields are public and are read and written directly by the database, copy and output methods
	/// below.
	/// </summary>
	[Serializable()]
	public class DGDgChAvoidApply
	{
		/// <summary>
		/// Key returned by the stored procedures. A value of zero or less marks a node as not
		/// stored: EditDB then inserts instead of updating, DeleteDB stops there, and ToString,
		/// ToHTML and ToTagString return an empty string from that node on.
		/// </summary>
		public int IDX;
		public int XSource_IDX;
		/// <summary>
		/// AddDB and EditDB overwrite this on every node with the head's value, so one call always
		/// writes the whole chain under a single parent.
		/// </summary>
		public int XParent_IDX;
		/// <summary>
		/// When this is null or empty at save time, AddDB and EditDB set it to "DrugChapter" before
		/// building parameters.
		/// </summary>
		public string XParent_TBL;
		/// <summary>
		/// When this is null or empty at save time, AddDB and EditDB set it to "DGDrugChapter".
		/// </summary>
		public string XParent_OBJ;
		/// <summary>
		/// Nullable so that a missing time is sent as DBNull and is left out of the XML and
		/// ToString output.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		/// <summary>
		/// The queries in this class treat rows with XCurrent = 1 as the live ones, and FindByName,
		/// GetDisplayStr and the ByPar and filter reads match only those.
		/// </summary>
		public int XCurrent;
		/// <summary>
		/// After a header-only read this holds the stored status plus RecordStatusEnum.HeaderOnly,
		/// not the raw column value.
		/// </summary>
		public int XStatus;
		/// <summary>
		/// Sent as NVarChar(256), and matched exactly together with ChAvoidApply_Value by
		/// FindByName.
		/// </summary>
		public string ChAvoidApply_From;
		/// <summary>
		/// Sent as NText. FindByName compares it through CAST to NVARCHAR(MAX), because SQL Server
		/// cannot compare ntext with =.
		/// </summary>
		public string ChAvoidApply_Value;
		/// <summary>
		/// Next node of the chain, or null at the tail. Every chain walk, recursion and batch write
		/// stops at the first null.
		/// </summary>
		public DGDgChAvoidApply next;
		/// <summary>
		/// Rewrites ChAvoidApply_Value on every node from this one to the tail, using aList for the
		/// new links.
		/// </summary>
		public void ResetLink(List<Com.Torvilio.XHelper.SubjectXX> aList)
		{
			for (DGDgChAvoidApply pGs = this; pGs != null; pGs = pGs.next)
			{
				// RemoveLink runs first, so SetLink receives the value with its links already
				// removed rather than the original text.
				pGs.ChAvoidApply_Value = Helper.RemoveLink(ref pGs.ChAvoidApply_Value);
				pGs.ChAvoidApply_Value = Helper.SetLink(ref pGs.ChAvoidApply_Value, aList);
			}
		}
		/// <summary>
		/// Stays null until GetParentData loads a parent. GetParentStr does not fill it.
		/// </summary>
		public DGDrugChapter aParent = null;              //父项  

		/// <summary>
		/// Stamps both times with the local clock, and takes the owner, privileges and current flag
		/// from MDGVar. The status is set to Actived, so a new node is ready for AddDB without
		/// further setup.
		/// </summary>
		public DGDgChAvoidApply()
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
		/// Sets the same audit fields as the constructor on an existing instance. It leaves IDX,
		/// the parent fields, the data fields and next untouched.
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
		/// Loads the parent only when XParent_IDX &gt; 0, and passes cLevel and maxLevel on
		/// unchanged. With no parent, aParent keeps whatever it held before.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			if (this.XParent_IDX > 0)
			{
				this.aParent = new DGDrugChapter();
				this.aParent.GetDB(connStr, this.XParent_IDX, cLevel, maxLevel);
			}
		}
		/// <summary>
		/// Returns an empty string when there is no parent. The parent is built in a local
		/// variable, so the aParent field is not set by this call.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if (XParent_IDX <= 0) return "";
			DGDrugChapter aParent = new DGDrugChapter();
			return aParent.GetDisplayStr(connStr, this.XParent_IDX);
		}
		/// <summary>
		/// Builds an XML fragment by string concatenation. Example with IDX 5, From "a&lt;b", Value
		/// null, iOne 0, sTag "R", iHead 0 and no next: "&lt;R&gt; &lt;DGDgChAvoidApply&gt;
		/// &lt;DGDgChAvoidApplytop IDX='5' ChAvoidApply_From='a&amp;lt;b'
		/// /&gt;&lt;/DGDgChAvoidApply&gt; &lt;/R&gt; ".
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string sRet = "";
			if (sTag != "" && sTag != null)
			{
				sRet = sRet + "<" + sTag + "> ";
			}
			sRet += "<DGDgChAvoidApply> ";
			sRet += "<DGDgChAvoidApplytop ";
			sRet += "IDX='" + this.IDX.ToString() + "' ";
			// The parent, audit and privilege attributes appear only when iHead > 0. IDX is always
			// written.
			if (iHead > 0)
			{
				sRet = sRet + "XSource_IDX='" + this.XSource_IDX.ToString() + "' ";
				sRet = sRet + "XParent_IDX='" + this.XParent_IDX.ToString() + "' ";
				sRet = sRet + "XParent_TBL='" + this.XParent_TBL + "' ";
				sRet = sRet + "XParent_OBJ='" + this.XParent_OBJ + "' ";
				if (XCreateTime != null) sRet = sRet + "XCreateTime='" + XCreateTime.ToString() + "' ";
				if (XTime != null) sRet = sRet + "XTime='" + XTime.ToString() + "' ";
				if (XOwner != null) sRet = sRet + "XOwner='" + XOwner + "' ";
				sRet = sRet + "XReadPrvg='" + this.XReadPrvg.ToString() + "' ";
				sRet = sRet + "XWritePrvg='" + this.XWritePrvg.ToString() + "' ";
				sRet = sRet + "XCurrent='" + this.XCurrent.ToString() + "' ";
				sRet = sRet + "XStatus='" + this.XStatus.ToString() + "' ";
			 }
			// Null data fields produce no attribute at all, which is different from an empty
			// attribute value.
			if (ChAvoidApply_From != null)
				sRet = sRet + "ChAvoidApply_From='" + System.Security.SecurityElement.Escape(ChAvoidApply_From) + "' ";
			if (ChAvoidApply_Value != null)
				sRet = sRet + "ChAvoidApply_Value='" + System.Security.SecurityElement.Escape(ChAvoidApply_Value) + "' ";
 			sRet += "/>";
			sRet += "</DGDgChAvoidApply> ";
			// With iOne == 0 the rest of the chain is appended recursively. The empty tag passed
			// down keeps the outer sTag wrapper around the whole list only once. Any other iOne
			// emits just this node.
			if (iOne == 0 && next != null) sRet = sRet + " " + next.ToXML(iOne, "", iHead);
			if (sTag != "" && sTag != null)
			{
				sRet = sRet + "</" + sTag + "> ";
			}
			return sRet;
		}
		/// <summary>
		/// Inserts every node from this one to the tail through DgChAvoidApplyAdd and writes each
		/// new key back into that node's IDX. Returns the first positive key received, or 0 if none
		/// was positive.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int getIDX = 0, firstIDX = 0;
			for (DGDgChAvoidApply pGs = this; pGs != null; pGs = pGs.next)
			{
				// Forces every node under the head's parent before its parameters are built.
				pGs.XParent_IDX = this.XParent_IDX;
			    // Each node uses its own connection, opened just before the single execute and
			    // closed right after it.
			    SqlConnection myConnection = new SqlConnection(connStr);
			    SqlCommand myCommand = new SqlCommand("DgChAvoidApplyAdd", myConnection);
			    myCommand.CommandType = CommandType.StoredProcedure;
			    // The stored procedure's return value carries the new row's key and is read once
			    // the execute has finished.
			    SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			    parameterReturnValue.Direction = ParameterDirection.ReturnValue;
			    myCommand.Parameters.Add(parameterReturnValue);

				// The defaults are written into the node itself, so the object keeps them after
				// the call.
				if (String.IsNullOrEmpty(pGs.XParent_TBL)) pGs.XParent_TBL = "DrugChapter";
				if (String.IsNullOrEmpty(pGs.XParent_OBJ)) pGs.XParent_OBJ = "DGDrugChapter";
 			  SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				  parameterXSource_IDX.Value = pGs.XSource_IDX;
				  myCommand.Parameters.Add(parameterXSource_IDX);
			  SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				  parameterXParent_IDX.Value = pGs.XParent_IDX;
				  myCommand.Parameters.Add(parameterXParent_IDX);
			  SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (pGs.XParent_TBL == null) 
					parameterXParent_TBL.Value = System.DBNull.Value;
				else
					parameterXParent_TBL.Value = pGs.XParent_TBL;
					myCommand.Parameters.Add(parameterXParent_TBL);
			  SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (pGs.XParent_OBJ == null) 
					parameterXParent_OBJ.Value = System.DBNull.Value;
				else
					parameterXParent_OBJ.Value = pGs.XParent_OBJ;
					myCommand.Parameters.Add(parameterXParent_OBJ);
			  SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (pGs.XCreateTime == null) 
					parameterXCreateTime.Value = System.DBNull.Value;
				else
					parameterXCreateTime.Value = pGs.XCreateTime;
					myCommand.Parameters.Add(parameterXCreateTime);
			  SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (pGs.XTime == null) 
					parameterXTime.Value = System.DBNull.Value;
				else
					parameterXTime.Value = pGs.XTime;
					myCommand.Parameters.Add(parameterXTime);
			  SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (pGs.XOwner == null) 
					parameterXOwner.Value = System.DBNull.Value;
				else
					parameterXOwner.Value = pGs.XOwner;
					myCommand.Parameters.Add(parameterXOwner);
			  SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				  parameterXReadPrvg.Value = pGs.XReadPrvg;
				  myCommand.Parameters.Add(parameterXReadPrvg);
			  SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				  parameterXWritePrvg.Value = pGs.XWritePrvg;
				  myCommand.Parameters.Add(parameterXWritePrvg);
			  SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				  parameterXCurrent.Value = pGs.XCurrent;
				  myCommand.Parameters.Add(parameterXCurrent);
			  SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				  parameterXStatus.Value = pGs.XStatus;
				  myCommand.Parameters.Add(parameterXStatus);
			  SqlParameter parameterChAvoidApply_From = new SqlParameter("@ChAvoidApply_From", SqlDbType.NVarChar, 256);
				if (pGs.ChAvoidApply_From == null) 
					parameterChAvoidApply_From.Value = System.DBNull.Value;
				else
					parameterChAvoidApply_From.Value = pGs.ChAvoidApply_From;
					myCommand.Parameters.Add(parameterChAvoidApply_From);
			  // NText takes no size here. The null check below sends DBNull instead of an empty
			  // string.
			  SqlParameter parameterChAvoidApply_Value = new SqlParameter("@ChAvoidApply_Value", SqlDbType.NText);
				if (pGs.ChAvoidApply_Value == null) 
					parameterChAvoidApply_Value.Value = System.DBNull.Value;
				else
					parameterChAvoidApply_Value.Value = pGs.ChAvoidApply_Value;
					myCommand.Parameters.Add(parameterChAvoidApply_Value);

			    myConnection.Open();
			    myCommand.ExecuteNonQuery();
				myConnection.Close();

			    // The cast requires the procedure to return an int. The key is valid only after
			    // ExecuteNonQuery has run.
			    getIDX = (int) parameterReturnValue.Value;
				pGs.IDX = getIDX;
				if(firstIDX<=0) firstIDX = getIDX;
			}
			return firstIDX;
		}
		/// <summary>
		/// Asks DgChAvoidApplyCopy to copy row iIDX using the given XCurrent and XStatus, and
		/// returns the procedure's return value. It returns 0 without touching the database when
		/// iIDX &lt;= 0, and it never changes this instance.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if (iIDX <= 0) return 0;
		    SqlConnection myConnection = new SqlConnection(connStr);
		    SqlCommand myCommand = new SqlCommand("DgChAvoidApplyCopy", myConnection);
		    myCommand.CommandType = CommandType.StoredProcedure;
		    SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
		    parameterReturnValue.Direction = ParameterDirection.ReturnValue;
		    myCommand.Parameters.Add(parameterReturnValue);
 		  SqlParameter parameterOldIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
  			  parameterOldIDX.Value = iIDX;
			  myCommand.Parameters.Add(parameterOldIDX);
  		  SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
  			  parameterXCurrent.Value = iCurrent;
			  myCommand.Parameters.Add(parameterXCurrent);
  		  SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
  			  parameterXStatus.Value = iStatus;
			  myCommand.Parameters.Add(parameterXStatus);
		    myConnection.Open();
		    myCommand.ExecuteNonQuery();
		    int retIDX = (int) parameterReturnValue.Value;
			myConnection.Close();
		    return retIDX;
		}
		/// <summary>
		/// Returns the IDX of a live row under iParent whose From and Value both equal the
		/// arguments, or 0 if none is found. Null arguments are compared as empty strings, so they
		/// never match a row whose column is NULL, since SQL equality with NULL is not true.
		/// </summary>
		public int FindByName(string connStr, string sName, string sContent, int iParent)
		{
			string strQuery = "SELECT IDX from [DgChAvoidApply] where XCurrent = 1 AND XParent_IDX=@XParent_IDX AND [ChAvoidApply_From] = @ChAvoidApply_From AND CAST([ChAvoidApply_Value] AS NVARCHAR(MAX)) = @ChAvoidApply_Value";
			int retIDX = 0;
		    SqlConnection myConnection = new SqlConnection(connStr);
		    SqlCommand myCommand = new SqlCommand(strQuery, myConnection);
		  SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
			  parameterXParent_IDX.Value = iParent;
			  myCommand.Parameters.Add(parameterXParent_IDX);
		  SqlParameter parameterChAvoidApply_From = new SqlParameter("@ChAvoidApply_From", SqlDbType.NVarChar, 256);
			  parameterChAvoidApply_From.Value = sName ?? "";
			  myCommand.Parameters.Add(parameterChAvoidApply_From);
		  // Size -1 makes the parameter NVARCHAR(MAX), matching the CAST in the query.
		  SqlParameter parameterChAvoidApply_Value = new SqlParameter("@ChAvoidApply_Value", SqlDbType.NVarChar, -1);
			  parameterChAvoidApply_Value.Value = sContent ?? "";
			  myCommand.Parameters.Add(parameterChAvoidApply_Value);
		    myConnection.Open();
 		    SqlDataReader myReader = myCommand.ExecuteReader();
		    // Only the first row is read. When several rows match, the key returned depends on the
		    // order the server delivers them in.
		    if (myReader.Read())
		    {
 				if (!myReader.IsDBNull(0)) retIDX = myReader.GetInt32(0);
			}
		    myReader.Close();
		    myConnection.Close();
			return retIDX;
		}
		/// <summary>
		/// Saves every node from this one to the tail, updating nodes that have an IDX and
		/// inserting the others. Returns the first positive key received. fCheckName makes the
		/// lookup by content decide which procedure is used.
		/// </summary>
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			int firstIDX = 0;
			string strCmd = "";
			for(DGDgChAvoidApply pGs = this; pGs != null; pGs = pGs.next)
			{
				pGs.XParent_IDX = this.XParent_IDX;
				// The lookup replaces the node's IDX. Example: a node with IDX 7 whose From and
				// Value match no live row gets IDX 0 and is inserted as a new row.
				if(fCheckName) pGs.IDX =  FindByName(connStr, pGs.ChAvoidApply_From, pGs.ChAvoidApply_Value, pGs.XParent_IDX);
			    SqlConnection myConn = new SqlConnection(connStr);

				strCmd = "DgChAvoidApplyAdd";
				// The choice is made per node, so one chain can mix inserts and updates.
				if (pGs.IDX > 0) strCmd =  "DgChAvoidApplyEdit";
			    SqlCommand myCommand = new SqlCommand(strCmd, myConn);
			    myCommand.CommandType = CommandType.StoredProcedure;
			    SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			    parameterReturnValue.Direction = ParameterDirection.ReturnValue;
			    myCommand.Parameters.Add(parameterReturnValue);

				if (String.IsNullOrEmpty(pGs.XParent_TBL)) pGs.XParent_TBL = "DrugChapter";
				if (String.IsNullOrEmpty(pGs.XParent_OBJ)) pGs.XParent_OBJ = "DGDrugChapter";
 			  SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				  parameterXSource_IDX.Value = pGs.XSource_IDX;
				  myCommand.Parameters.Add(parameterXSource_IDX);
			  SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				  parameterXParent_IDX.Value = pGs.XParent_IDX;
				  myCommand.Parameters.Add(parameterXParent_IDX);
			  SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (pGs.XParent_TBL == null) 
					parameterXParent_TBL.Value = System.DBNull.Value;
				else
					parameterXParent_TBL.Value = pGs.XParent_TBL;
					myCommand.Parameters.Add(parameterXParent_TBL);
			  SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (pGs.XParent_OBJ == null) 
					parameterXParent_OBJ.Value = System.DBNull.Value;
				else
					parameterXParent_OBJ.Value = pGs.XParent_OBJ;
					myCommand.Parameters.Add(parameterXParent_OBJ);
			  SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (pGs.XCreateTime == null) 
					parameterXCreateTime.Value = System.DBNull.Value;
				else
					parameterXCreateTime.Value = pGs.XCreateTime;
					myCommand.Parameters.Add(parameterXCreateTime);
			  SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (pGs.XTime == null) 
					parameterXTime.Value = System.DBNull.Value;
				else
					parameterXTime.Value = pGs.XTime;
					myCommand.Parameters.Add(parameterXTime);
			  SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (pGs.XOwner == null) 
					parameterXOwner.Value = System.DBNull.Value;
				else
					parameterXOwner.Value = pGs.XOwner;
					myCommand.Parameters.Add(parameterXOwner);
			  SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				  parameterXReadPrvg.Value = pGs.XReadPrvg;
				  myCommand.Parameters.Add(parameterXReadPrvg);
			  SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				  parameterXWritePrvg.Value = pGs.XWritePrvg;
				  myCommand.Parameters.Add(parameterXWritePrvg);
			  SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				  parameterXCurrent.Value = pGs.XCurrent;
				  myCommand.Parameters.Add(parameterXCurrent);
			  SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				  parameterXStatus.Value = pGs.XStatus;
				  myCommand.Parameters.Add(parameterXStatus);
			  SqlParameter parameterChAvoidApply_From = new SqlParameter("@ChAvoidApply_From", SqlDbType.NVarChar, 256);
				if (pGs.ChAvoidApply_From == null) 
					parameterChAvoidApply_From.Value = System.DBNull.Value;
				else
					parameterChAvoidApply_From.Value = pGs.ChAvoidApply_From;
					myCommand.Parameters.Add(parameterChAvoidApply_From);
			  SqlParameter parameterChAvoidApply_Value = new SqlParameter("@ChAvoidApply_Value", SqlDbType.NText);
				if (pGs.ChAvoidApply_Value == null) 
					parameterChAvoidApply_Value.Value = System.DBNull.Value;
				else
					parameterChAvoidApply_Value.Value = pGs.ChAvoidApply_Value;
					myCommand.Parameters.Add(parameterChAvoidApply_Value);
				// @IDX is sent only to the edit procedure. The add call gets exactly the same
				// parameter list as in AddDB.
				if (pGs.IDX > 0)
				{
			        SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				    parameterIDX.Value = pGs.IDX;
				    myCommand.Parameters.Add(parameterIDX);
				}
			    myConn.Open();
			    myCommand.ExecuteNonQuery();
				myConn.Close();

			    // The returned key replaces IDX, so after an insert the node points at its new
			    // row.
			    int retIDX = (int) parameterReturnValue.Value;
				if (firstIDX<=0) firstIDX = retIDX;
				pGs.IDX = retIDX;
			}
			// The log line shows the procedure chosen for the last node, the head's From value and
			// the first key.
			Console.WriteLine("DGDgChAvoidApply {0} {1}  => {2}", strCmd, ChAvoidApply_From, firstIDX);
			return firstIDX;
		}
		/// <summary>
		/// Deletes the row of each node in chain order through DgChAvoidApplyDelete and returns 1.
		/// At the first node with IDX &lt;= 0 it returns 0 at once, so earlier rows are already
		/// deleted and later ones are left alone.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild) 
		{
			for(DGDgChAvoidApply pGs = this;pGs != null;pGs = pGs.next)
			{
				if (pGs.IDX <= 0) return 0;
			    SqlConnection myConnection = new SqlConnection(connStr);
			    SqlCommand myCommand = new SqlCommand("DgChAvoidApplyDelete", myConnection);
			    myCommand.CommandType = CommandType.StoredProcedure;
			    SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			    parameterReturnValue.Direction = ParameterDirection.ReturnValue;
			    myCommand.Parameters.Add(parameterReturnValue);
  		     SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
  			     parameterIDX.Value = pGs.IDX;
			     myCommand.Parameters.Add(parameterIDX);
                 myConnection.Open();
                 myCommand.ExecuteNonQuery();
				 myConnection.Close();
			}
			return 1;
		}
		/// <summary>
		/// Builds "id : From : Value" from live rows, adding one segment per non-null column.
		/// Example: iID 12 with From "x" and Value "y" gives "12 : x : y", and with no live row
		/// just "12". This instance is not changed.
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string retStr = iID.ToString() ?? "";
			string myQuery = "SELECT ChAvoidApply_From,ChAvoidApply_Value FROM DgChAvoidApply WHERE XCurrent=1 AND IDX=" + iID.ToString();
		    SqlConnection myConnection = new SqlConnection(connStr);
		    SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
		    myConnection.Open();
 		    SqlDataReader myReader = myCommand.ExecuteReader();
		    while (myReader.Read())
		    {
 				if (!myReader.IsDBNull(0)) retStr = retStr + " : " + myReader.GetString(0);
 				if (!myReader.IsDBNull(1)) retStr = retStr + " : " + myReader.GetString(1);
			}
		    myReader.Close();
		    myConnection.Close();
		    return retStr;
		}
		/// <summary>
		/// Loads the row with this key into this node, without any XCurrent filter. Returns 1
		/// whether or not a row was found.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM DgChAvoidApply WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// The first SELECT returns the requested row, so it lands in this node. The UNION ALL then
		/// adds every other row with the same XParent_IDX as linked nodes, whatever their XCurrent.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM DgChAvoidApply WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM DgChAvoidApply WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM DgChAvoidApply WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Loads all live rows of one parent as a chain headed by this node.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * from DgChAvoidApply where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Reads columns by position 0 to 13, so the query must return the table's columns in that
		/// order, as SELECT * does. The first row fills this node and each later row gets a new
		/// node linked through aPrior. NULL columns leave a field unchanged, and with no rows this
		/// node stays as it was.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
 		{
			DGDgChAvoidApply pTp;
			DGDgChAvoidApply aPrior = null;
		    SqlConnection myConnection = new SqlConnection(connStr);
		    SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
		    myConnection.Open();
 		    SqlDataReader myReader = myCommand.ExecuteReader();
		    int cTabl = 0;
		    while (myReader.Read())
		    {
				// Reusing this node means a caller's reference to the head sees the loaded data
				// without a return value.
				if(cTabl == 0) pTp = this;
				else  pTp = new DGDgChAvoidApply();
				cTabl++;
				if (aPrior != null) aPrior.next = pTp;
 				if (!myReader.IsDBNull(0)) pTp.IDX = myReader.GetInt32(0);
 				if (!myReader.IsDBNull(1)) pTp.XSource_IDX = myReader.GetInt32(1);
 				if (!myReader.IsDBNull(2)) pTp.XParent_IDX = myReader.GetInt32(2);
 				if (!myReader.IsDBNull(3)) pTp.XParent_TBL = myReader.GetString(3);
 				if (!myReader.IsDBNull(4)) pTp.XParent_OBJ = myReader.GetString(4);
 				if (!myReader.IsDBNull(5)) pTp.XCreateTime = myReader.GetDateTime(5);
 				if (!myReader.IsDBNull(6)) pTp.XTime = myReader.GetDateTime(6);
 				if (!myReader.IsDBNull(7)) pTp.XOwner = myReader.GetString(7);
 				if (!myReader.IsDBNull(8)) pTp.XReadPrvg = myReader.GetInt32(8);
 				if (!myReader.IsDBNull(9)) pTp.XWritePrvg = myReader.GetInt32(9);
 				if (!myReader.IsDBNull(10)) pTp.XCurrent = myReader.GetInt32(10);
 				if (!myReader.IsDBNull(11)) pTp.XStatus = myReader.GetInt32(11);
			 	if (!myReader.IsDBNull(12)) pTp.ChAvoidApply_From = myReader.GetString(12);
			 	if (!myReader.IsDBNull(13)) pTp.ChAvoidApply_Value = myReader.GetString(13);
				aPrior = pTp;
			}
		    myReader.Close();
		    myConnection.Close ();
		    return 1;
		}
		/// <summary>
		/// The twelve header columns, qualified by table name, in the same order as reader indices
		/// 0 to 11 in the header readers.
		/// </summary>
		public string GetDBHeadFields()
		{
 			return "DgChAvoidApply.IDX,DgChAvoidApply.XSource_IDX,DgChAvoidApply.XParent_IDX,DgChAvoidApply.XParent_TBL,DgChAvoidApply.XParent_OBJ,DgChAvoidApply.XCreateTime,DgChAvoidApply.XTime,DgChAvoidApply.XOwner,DgChAvoidApply.XReadPrvg,DgChAvoidApply.XWritePrvg,DgChAvoidApply.XCurrent,DgChAvoidApply.XStatus";
		}
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT " + GetDBHeadFields() +  " FROM DgChAvoidApply WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT " + GetDBHeadFields() + " from DgChAvoidApply where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// The filter is inserted right after the table name, and " AND ... XCurrent = 1" follows
		/// it, so a non-empty filter has to open with its own WHERE. Example: " WHERE XParent_IDX =
		/// 3" gives "... from DgChAvoidApply  WHERE XParent_IDX = 3 AND DgChAvoidApply.XCurrent =
		/// 1".
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT " + GetDBHeadFields() + " from DgChAvoidApply ";
			if (sFilter != null && sFilter != "") myQuery += sFilter + " AND DgChAvoidApply.XCurrent = 1";
			else myQuery += " WHERE DgChAvoidApply.XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// The query already contains WHERE XCurrent = 1, so a filter must begin with a connector
		/// such as AND. Example: distinct, nMax 10, filter "AND XParent_IDX = 3" gives "SELECT
		/// DISTINCT TOP 10 &lt;fields&gt; from DgChAvoidApply WHERE XCurrent = 1 AND XParent_IDX =
		/// 3 AND DgChAvoidApply.XCurrent = 1". With nMax &lt;= 0 no TOP clause is added.
		/// </summary>
		public int GetDBHeadbyFilterX (string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT ";
			if (IsDistinct) myQuery += " DISTINCT";
			if (nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString();
			myQuery += " " + GetDBHeadFields() +  " from DgChAvoidApply WHERE XCurrent = 1 ";
			if (sFilter != null && sFilter != "") myQuery += sFilter + " AND DgChAvoidApply.XCurrent = 1";
			else myQuery += " AND DgChAvoidApply.XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
 		/// <summary>
 		/// Every occurrence of $HEADFIELDS in the caller's query is replaced with the header column
 		/// list. This keeps the column order the header reader relies on.
 		/// </summary>
 		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string myQuery = sQuery.Replace("$HEADFIELDS", "DgChAvoidApply.IDX,DgChAvoidApply.XSource_IDX,DgChAvoidApply.XParent_IDX,DgChAvoidApply.XParent_TBL,DgChAvoidApply.XParent_OBJ,DgChAvoidApply.XCreateTime,DgChAvoidApply.XTime,DgChAvoidApply.XOwner,DgChAvoidApply.XReadPrvg,DgChAvoidApply.XWritePrvg,DgChAvoidApply.XCurrent,DgChAvoidApply.XStatus");
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Same pattern as GetDBbySql, but only columns 0 to 11 are read. From and Value keep
		/// whatever the node held before, and the status gets HeaderOnly added.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			DGDgChAvoidApply pTp;
			DGDgChAvoidApply aPrior = null;
		    SqlConnection myConnection = new SqlConnection(connStr);
		    SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
		    myConnection.Open();
 		    SqlDataReader myReader = myCommand.ExecuteReader();
		    int cTabl = 0;
		    while (myReader.Read())
		    {
				if(cTabl == 0) pTp = this;
				else  pTp = new DGDgChAvoidApply();
				cTabl++;
				if (aPrior != null) aPrior.next = pTp;
 				if (!myReader.IsDBNull(0)) pTp.IDX = myReader.GetInt32(0);
 				if (!myReader.IsDBNull(1)) pTp.XSource_IDX = myReader.GetInt32(1);
 				if (!myReader.IsDBNull(2)) pTp.XParent_IDX = myReader.GetInt32(2);
 				if (!myReader.IsDBNull(3)) pTp.XParent_TBL = myReader.GetString(3);
 				if (!myReader.IsDBNull(4)) pTp.XParent_OBJ = myReader.GetString(4);
 				if (!myReader.IsDBNull(5)) pTp.XCreateTime = myReader.GetDateTime(5);
 				if (!myReader.IsDBNull(6)) pTp.XTime = myReader.GetDateTime(6);
 				if (!myReader.IsDBNull(7)) pTp.XOwner = myReader.GetString(7);
 				if (!myReader.IsDBNull(8)) pTp.XReadPrvg = myReader.GetInt32(8);
 				if (!myReader.IsDBNull(9)) pTp.XWritePrvg = myReader.GetInt32(9);
 				if (!myReader.IsDBNull(10)) pTp.XCurrent = myReader.GetInt32(10);
 				if (!myReader.IsDBNull(11)) pTp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				aPrior = pTp;
			}
		    myReader.Close();
		    myConnection.Close ();
		    return 1;
		}
		/// <summary>
		/// Also adds each filled node to aList, so the list and the chain hold the same objects.
		/// aList must not be null if the query returns any row.
		/// </summary>
		public int GetDBHeadbySql (string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			DGDgChAvoidApply pTp;
			DGDgChAvoidApply aPrior = null;
		    SqlConnection myConnection = new SqlConnection(connStr);
		    SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
		    myConnection.Open();
 		    SqlDataReader myReader = myCommand.ExecuteReader();
		    int cTabl = 0;
		    while (myReader.Read())
		    {
				if(cTabl == 0) pTp = this;
				else  pTp = new DGDgChAvoidApply();
				cTabl++;
				if (aPrior != null) aPrior.next = pTp;
 				if (!myReader.IsDBNull(0)) pTp.IDX = myReader.GetInt32(0);
 				if (!myReader.IsDBNull(1)) pTp.XSource_IDX = myReader.GetInt32(1);
 				if (!myReader.IsDBNull(2)) pTp.XParent_IDX = myReader.GetInt32(2);
 				if (!myReader.IsDBNull(3)) pTp.XParent_TBL = myReader.GetString(3);
 				if (!myReader.IsDBNull(4)) pTp.XParent_OBJ = myReader.GetString(4);
 				if (!myReader.IsDBNull(5)) pTp.XCreateTime = myReader.GetDateTime(5);
 				if (!myReader.IsDBNull(6)) pTp.XTime = myReader.GetDateTime(6);
 				if (!myReader.IsDBNull(7)) pTp.XOwner = myReader.GetString(7);
 				if (!myReader.IsDBNull(8)) pTp.XReadPrvg = myReader.GetInt32(8);
 				if (!myReader.IsDBNull(9)) pTp.XWritePrvg = myReader.GetInt32(9);
 				if (!myReader.IsDBNull(10)) pTp.XCurrent = myReader.GetInt32(10);
 				if (!myReader.IsDBNull(11)) pTp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				aList.Add(pTp);
				aPrior = pTp;
			}
		    myReader.Close();
		    myConnection.Close ();
		    return 1;
		}
		/// <summary>
		/// Full-row read that also adds each node, this instance first, to aList in row order.
		/// </summary>
		public int GetDBbySql (string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			DGDgChAvoidApply pTp;
			DGDgChAvoidApply aPrior = null;
		    SqlConnection myConnection = new SqlConnection(connStr);
		    SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
		    myConnection.Open();
 		    SqlDataReader myReader = myCommand.ExecuteReader();
		    int cTabl = 0;
		    while (myReader.Read())
		    {
				if(cTabl == 0) pTp = this;
				else  pTp = new DGDgChAvoidApply();
				cTabl++;
				if (aPrior != null) aPrior.next = pTp;
 				if (!myReader.IsDBNull(0)) pTp.IDX = myReader.GetInt32(0);
 				if (!myReader.IsDBNull(1)) pTp.XSource_IDX = myReader.GetInt32(1);
 				if (!myReader.IsDBNull(2)) pTp.XParent_IDX = myReader.GetInt32(2);
 				if (!myReader.IsDBNull(3)) pTp.XParent_TBL = myReader.GetString(3);
 				if (!myReader.IsDBNull(4)) pTp.XParent_OBJ = myReader.GetString(4);
 				if (!myReader.IsDBNull(5)) pTp.XCreateTime = myReader.GetDateTime(5);
 				if (!myReader.IsDBNull(6)) pTp.XTime = myReader.GetDateTime(6);
 				if (!myReader.IsDBNull(7)) pTp.XOwner = myReader.GetString(7);
 				if (!myReader.IsDBNull(8)) pTp.XReadPrvg = myReader.GetInt32(8);
 				if (!myReader.IsDBNull(9)) pTp.XWritePrvg = myReader.GetInt32(9);
 				if (!myReader.IsDBNull(10)) pTp.XCurrent = myReader.GetInt32(10);
 				if (!myReader.IsDBNull(11)) pTp.XStatus = myReader.GetInt32(11);
			 	if (!myReader.IsDBNull(12)) pTp.ChAvoidApply_From = myReader.GetString(12);
			 	if (!myReader.IsDBNull(13)) pTp.ChAvoidApply_Value = myReader.GetString(13);
				aList.Add(pTp);
				aPrior = pTp;
			}
		    myReader.Close();
		    myConnection.Close ();
		    return 1;
		}
		/// <summary>
		/// Walks next until a node has no successor. Because the walk starts at this, a node is
		/// always returned, which is this node itself when it is alone.
		/// </summary>
		public DGDgChAvoidApply GetLast() // 末项  
		{
			for(DGDgChAvoidApply pp = this; pp != null; pp = pp.next)
			{
				if (pp.next == null) return pp;
			}
			return null;
		}
		/// <summary>
		/// Copies every field except IDX from bp's chain into this chain, reusing this node for the
		/// first element and creating new nodes for the rest. New nodes keep IDX 0, so a later
		/// EditDB inserts them. A null bp returns 0 and changes nothing.
		/// </summary>
		public int XCopy(DGDgChAvoidApply bp)
		{
			if (bp == null) return 0;
			int cTabl = 0;
			DGDgChAvoidApply aPrior = null;
			DGDgChAvoidApply pTp = this;
			for(DGDgChAvoidApply pv = bp; pv != null; pv = pv.next)
			{
				if(cTabl != 0)
				{
					pTp = new DGDgChAvoidApply();
					aPrior.next = pTp;
				}
				cTabl++;
				pTp.XSource_IDX = pv.XSource_IDX;
				pTp.XParent_IDX = pv.XParent_IDX;
				pTp.XParent_TBL = pv.XParent_TBL;
				pTp.XParent_OBJ = pv.XParent_OBJ;
				pTp.XCreateTime = pv.XCreateTime;
				pTp.XTime = pv.XTime;
				pTp.XOwner = pv.XOwner;
				pTp.XReadPrvg = pv.XReadPrvg;
				pTp.XWritePrvg = pv.XWritePrvg;
				pTp.XCurrent = pv.XCurrent;
				pTp.XStatus = pv.XStatus;
				pTp.ChAvoidApply_From = pv.ChAvoidApply_From;
				pTp.ChAvoidApply_Value = pv.ChAvoidApply_Value;
				aPrior = pTp;
			}
			return 1;
		}
		/// <summary>
		/// Plain-text dump with each line indented by nind spaces. iopt &gt; 0 adds the parent,
		/// audit and privilege lines. A node with IDX &lt;= 0 returns an empty string, so the nodes
		/// after it are not printed.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string sRet = "";
			if (this.IDX <= 0) return sRet;
			string s1 = "";
			for(int i = 0;i < nind;i++) s1 += " ";
			sRet = sRet + s1 +  "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0)
			{
				sRet = sRet + s1 +  "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				sRet = sRet + s1 +  "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				sRet = sRet + s1 +  "XParent_TBL: " + XParent_TBL + "\r\n";
				sRet = sRet + s1 +  "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null)
					sRet = sRet + s1 + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if (XTime != null)
					sRet = sRet + s1 + "XTime: " + XTime.ToString() + "\r\n";
				if (XOwner != null) sRet = sRet + s1 +  "XOwner: " + XOwner + "\r\n";
				sRet = sRet + s1 +  "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				sRet = sRet + s1 +  "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				sRet = sRet + s1 +  "XCurrent: " + XCurrent.ToString() + "\r\n";
				sRet = sRet + s1 +  "XStatus: " + XStatus.ToString() + "\r\n";
			}
			sRet = sRet + s1 +  "ChAvoidApply_From: " + ChAvoidApply_From + "\r\n";
			sRet = sRet + s1 +  "ChAvoidApply_Value: " + ChAvoidApply_Value + "\r\n";
			if (next != null) sRet = sRet + "\r\n" + next.ToString(nind, iopt);
			return sRet;
		}
		/// <summary>
		/// One MsoNormal paragraph per item, indented with nind non-breaking spaces. The IDX is
		/// linked as "DGDgChAvoidApply:&lt;IDX&gt;", and the data fields pass through HtmlEncode.
		/// Output stops at the first node with IDX &lt;= 0.
		/// </summary>
		public string ToHTML(int nind)
		{
			string sRet = "";
			if (this.IDX <= 0) return sRet;
			string s1 = "";
			for(int i = 0;i < nind;i++) s1 += "&nbsp;";
			sRet = sRet + "<P class=\"MsoNormal\">" +  "<span>" + s1 + "<b>*DgChAvoidApply: </b></span><a href=\"DGDgChAvoidApply:" + IDX.ToString() + "\">" + IDX.ToString() +  "</a></P>";
			sRet = sRet + "<P class=\"MsoNormal\">" +  "<span>" + s1 + "&nbsp;&nbsp;<b>ChAvoidApply_From: </b>" + System.Net.WebUtility.HtmlEncode(ChAvoidApply_From) +  "</span></P>";
			sRet = sRet + "<P class=\"MsoNormal\">" +  "<span>" + s1 + "&nbsp;&nbsp;<b>ChAvoidApply_Value: </b>" + System.Net.WebUtility.HtmlEncode(ChAvoidApply_Value) +  "</span></P>";
			if (next != null) sRet = sRet + next.ToHTML(nind);
			return sRet;
		}
		/// <summary>
		/// Tag form for each node. Example: IDX 5 with nind 2 starts with "
		/// *DgChAvoidApply:&lt;&lt;5@DGDgChAvoidApply:5&gt;&gt;" followed by CRLF, then the two
		/// data lines indented two more spaces.
		/// </summary>
		public string ToTagString(int nind)
		{
			string sRet = "";
			if (this.IDX <= 0) return sRet;
			string s1 = "";
			for(int i = 0;i < nind;i++) s1 += " ";
			sRet = sRet + s1 + "*DgChAvoidApply:<<" + IDX.ToString() +"@DGDgChAvoidApply:" + IDX.ToString() + ">>\r\n";
			sRet = sRet + s1 + "  ChAvoidApply_From: " + ChAvoidApply_From +  "\r\n";
			sRet = sRet + s1 + "  ChAvoidApply_Value: " + ChAvoidApply_Value +  "\r\n";
			if (next != null) sRet += next.ToTagString(nind);
			return sRet;
		}
	}
}
