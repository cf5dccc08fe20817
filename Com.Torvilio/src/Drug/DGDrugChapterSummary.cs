/*
 * Maps rows of the DrugChapterSummary table onto instances chained through the next field, so one
 * object can stand for a whole result set or a batch to save. The read methods run a query, fill
 * this instance from the first row and append a new instance for each further row. The header
 * variants read only the first twelve columns and add RecordStatusEnum.HeaderOnly to XStatus.
 * AddDB and EditDB walk the chain from this node, call a stored procedure for each node on a fresh
 * connection, and write the returned key back into IDX. ToXML, ToString, ToHTML and ToTagString
 * render the chain recursively, starting from the node they are called on.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Drug
{
	/// <summary>
	/// 摘要 -- For DGDrugChapter
	/// </summary>
	[Serializable]
	public class DGDrugChapterSummary
	{
		/// <summary>
		/// Zero or less marks a record that is not stored yet. EditDB then inserts instead of
		/// editing, DeleteDB stops, and ToString, ToHTML and ToTagString return an empty string.
		/// </summary>
		public int IDX;		// Unique ID For this table.
		public int XSource_IDX;		// 原始IDX -- The source of the record.
		/// <summary>
		/// GetParentData and GetParentStr only look up a parent when this is positive. AddDB and
		/// EditDB overwrite it on every node with the value the head had when the call began.
		/// </summary>
		public int XParent_IDX;		// 体系父IDX -- The parent IDX of [体系父IDX].
		/// <summary>
		/// When null or empty, AddDB and EditDB set this to "DrugChapter" before saving, and the
		/// node keeps that value afterwards.
		/// </summary>
		public string XParent_TBL;		// 体系父Table -- The parent table.
		/// <summary>
		/// When null or empty, AddDB and EditDB set this to "DGDrugChapter" before saving, in the
		/// same way as XParent_TBL.
		/// </summary>
		public string XParent_OBJ;		// 体系父Obj -- The parent object type.
		public DateTime? XCreateTime;		// 创建时间 -- Create Time
		public DateTime? XTime;		// 操作时间 -- The time of last operation.
		public string XOwner;		// 归属者ID -- Owner ID
		public int XReadPrvg;		// 读权限 -- Read privilege
		public int XWritePrvg;		// 写权限 -- Write privilege
		public int XCurrent;		// 是否生效 1-正常 0-不正常 -- If this record valid.
		/// <summary>
		/// Header-only reads store the database value plus RecordStatusEnum.HeaderOnly. After such
		/// a read this field no longer equals the column, and saving the instance would send the
		/// sum.
		/// </summary>
		public int XStatus;		// 0-初始化；1-待审核；2-审核通过 ... -- The status.
		public string DrugChapterSummary_From;		// 来源 -- DrugChapterSummary_From
		public string SuSummary;		// 摘要 -- SuSummary
		/// <summary>
		/// Next node of the chain; null ends it. Every chain-walking method here loops or recurses
		/// until it meets null, so the chain must not contain a cycle.
		/// </summary>
		public DGDrugChapterSummary next = null;

		// only for link:
		public void ResetLink(System.Collections.Generic.List<SubjectXX> aList)
		{
			// Runs over this node and every following node. For each, Helper.RemoveLink runs on
			// SuSummary before Helper.SetLink with aList, and both take the field by ref so they
			// can replace its string.
			DGDrugChapterSummary cd = this;
			while (cd != null)
			{
				Helper.RemoveLink(ref cd.SuSummary);
				Helper.SetLink(ref cd.SuSummary, aList);
				cd = cd.next;
			}
		}

		/// <summary>
		/// Filled only by GetParentData; it stays null when XParent_IDX is zero or less or when
		/// that method is never called.
		/// </summary>
		public DGDrugChapter aParent = null;
		/// <summary>
		/// Stamps a new instance with the current time and with the owner, privileges and current
		/// flag held in MDGVar. The status starts as Actived, and IDX stays 0 until a save writes
		/// the returned key.
		/// </summary>
		public DGDrugChapterSummary()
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
		/// Resets the same stamps as the constructor. IDX, the parent fields, the text fields and
		/// next are left as they are.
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
		// Get Parent Data
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			// The parent chapter is loaded only for a positive parent id; cLevel and maxLevel are
			// handed on unchanged to DGDrugChapter.GetDB.
			if (XParent_IDX > 0)
			{
				aParent = new DGDrugChapter();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}

		}
		// Get Parent Data
		public string GetParentStr(string connStr)
		{
			// Without a parent id it returns an empty string and never opens a connection.
			// Otherwise it returns whatever DGDrugChapter.GetDisplayStr gives for that id.
			if (XParent_IDX <= 0) return ("");
			DGDrugChapter p = new DGDrugChapter();
			return (p.GetDisplayStr(connStr, XParent_IDX));
		}
		// To XML format
		public string ToXML(int iOne, string sTag, int iHead)
		{
			// Each node becomes a DGDrugChapterSummary element holding one empty
			// DGDrugChapterSummarytop element, with all values as attributes. With sTag "List" and
			// two nodes the result is "<List> <DGDrugChapterSummary> <DGDrugChapterSummarytop
			// IDX='..' .../></DGDrugChapterSummary>  <DGDrugChapterSummary> ...
			// </DGDrugChapterSummary> </List> ". The outer tag appears only once because the
			// recursive call passes an empty tag.
			string sXML = "";
			if (sTag != "" && sTag != null)
			{
				sXML += "<" + sTag + "> ";
			}
			sXML += "<DGDrugChapterSummary> ";
			sXML += "<DGDrugChapterSummarytop ";
			sXML += "IDX='" + IDX.ToString() + "' ";
			// A positive iHead adds the bookkeeping attributes. Otherwise only IDX and the two
			// text fields are written.
			if (iHead > 0)
			{
				sXML += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				sXML += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				sXML += "XParent_TBL='" + XParent_TBL + "' ";
				sXML += "XParent_OBJ='" + XParent_OBJ + "' ";
				// Calling ToString on a DateTime? formats the value with the current culture, so
				// the text of this attribute varies from machine to machine.
				if (XCreateTime != null) sXML += "XCreateTime='" + XCreateTime.ToString() + "' ";
				if (XTime != null) sXML += "XTime='" + XTime.ToString() + "' ";
				if (XOwner != null) sXML += "XOwner='" + XOwner + "' ";
				sXML += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				sXML += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				sXML += "XCurrent='" + XCurrent.ToString() + "' ";
				sXML += "XStatus='" + XStatus.ToString() + "' ";
			}

			// SecurityElement.Escape turns quotes, apostrophes, ampersands and angle brackets into
			// entities, so these text values fit inside the single-quoted attribute.
			if (DrugChapterSummary_From != null) sXML += "DrugChapterSummary_From='" + System.Security.SecurityElement.Escape(DrugChapterSummary_From) + "' ";
			if (SuSummary != null) sXML += "SuSummary='" + System.Security.SecurityElement.Escape(SuSummary) + "' ";

			sXML += "/>";
			sXML += "</DGDrugChapterSummary> ";
			// Only when iOne is 0 are the following nodes appended; any other value renders this
			// node alone.
			if (iOne == 0 && next != null) sXML += " " + next.ToXML(iOne, "", iHead);
			if (sTag != "" && sTag != null)
			{
				sXML += "</" + sTag + "> ";
			}
			return (sXML);
		}
		// Add this instance into the database
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			// The ID of the first record added to 摘要. 
			int i = 0;
			// The ID of new recored		
			int iID = 0;

			// Inserts this node and every following one through DrugChapterSummaryAdd and returns
			// the first new key. The procedure's return value is taken as the key and cast to int,
			// so the procedure must return one.
			DGDrugChapterSummary cd = this;
			// The parent id is captured once before the loop, so all nodes are saved under the
			// head's parent whatever their own XParent_IDX held.
			int iPar = XParent_IDX;
			while (cd != null)
			{
				cd.XParent_IDX = iPar;
				SqlConnection myConnection = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("DrugChapterSummaryAdd", myConnection);
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;

				// The ReturnValue parameter receives the stored procedure's RETURN result. Its
				// Value can only be read after ExecuteNonQuery has run.
				SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				parameterReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterReturnValue);
				// These defaults are written into the node itself, not only into the parameters,
				// so they remain after the call.
				if (String.IsNullOrEmpty(cd.XParent_TBL)) cd.XParent_TBL = "DrugChapter";
				if (String.IsNullOrEmpty(cd.XParent_OBJ)) cd.XParent_OBJ = "DGDrugChapter";
			
				SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
				parameterXSource_IDX.Value = cd.XSource_IDX;
				myCommand.Parameters.Add(parameterXSource_IDX);
				SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
				parameterXParent_IDX.Value = cd.XParent_IDX;
				myCommand.Parameters.Add(parameterXParent_IDX);
				SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
				// A null C# value is sent as DBNull.Value because ADO.NET treats a parameter whose
				// Value is null as not supplied, rather than as SQL NULL.
				if (cd.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value;
				else parameterXParent_TBL.Value = cd.XParent_TBL;
				myCommand.Parameters.Add(parameterXParent_TBL);
				SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
				if (cd.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value;
				else parameterXParent_OBJ.Value = cd.XParent_OBJ;
				myCommand.Parameters.Add(parameterXParent_OBJ);
				SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
				if (cd.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value;
				else parameterXCreateTime.Value = cd.XCreateTime;
				myCommand.Parameters.Add(parameterXCreateTime);
				SqlParameter parameterXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
				if (cd.XTime == null) parameterXTime.Value = DBNull.Value;
				else parameterXTime.Value = cd.XTime;
				myCommand.Parameters.Add(parameterXTime);
				SqlParameter parameterXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
				if (cd.XOwner == null) parameterXOwner.Value = DBNull.Value;
				else parameterXOwner.Value = cd.XOwner;
				myCommand.Parameters.Add(parameterXOwner);
				SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
				parameterXReadPrvg.Value = cd.XReadPrvg;
				myCommand.Parameters.Add(parameterXReadPrvg);
				SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
				parameterXWritePrvg.Value = cd.XWritePrvg;
				myCommand.Parameters.Add(parameterXWritePrvg);
				SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
				parameterXCurrent.Value = cd.XCurrent;
				myCommand.Parameters.Add(parameterXCurrent);
				SqlParameter parameterXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
				parameterXStatus.Value = cd.XStatus;
				myCommand.Parameters.Add(parameterXStatus);
				SqlParameter parameterDrugChapterSummary_From = new SqlParameter("@DrugChapterSummary_From", System.Data.SqlDbType.NVarChar, 256);
				if (cd.DrugChapterSummary_From == null) parameterDrugChapterSummary_From.Value = DBNull.Value;
				else parameterDrugChapterSummary_From.Value = cd.DrugChapterSummary_From;
				myCommand.Parameters.Add(parameterDrugChapterSummary_From);
				// NText is declared without a size, so SuSummary is sent at its full length, while
				// the NVarChar parameters declare their sizes.
				SqlParameter parameterSuSummary = new SqlParameter("@SuSummary", System.Data.SqlDbType.NText);
				if (cd.SuSummary == null) parameterSuSummary.Value = DBNull.Value;
				else parameterSuSummary.Value = cd.SuSummary;
				myCommand.Parameters.Add(parameterSuSummary);

				// Each node opens and closes its own connection, so the inserts of a chain are
				// separate statements and not one unit.
				myConnection.Open();
				myCommand.ExecuteNonQuery();
				myConnection.Close();

				iID = (int)parameterReturnValue.Value;
				// Writing the key back lets later EditDB or DeleteDB calls on the same node target
				// the new row.
				cd.IDX = iID;
				if (fChild)
				{
				}

				// i holds the first positive key returned. If a chain of three nodes gets keys 41,
				// 42 and 43, AddDB returns 41, and each node holds its own key.
				if (i <= 0) i = iID;
				cd = cd.next;
			}
			return (i);
		}
		// Copy the instance in the database
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			// A non-positive id returns 0 without touching the database. Otherwise the procedure
			// gets the id with the new XCurrent and XStatus values, and its return value is passed
			// back; this instance is not changed.
			if (iIDX <= 0) return (0);
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand("DrugChapterSummaryCopy", myConnection);
			myCommand.CommandType = System.Data.CommandType.StoredProcedure;
			SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
			parameterReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(parameterReturnValue);
			SqlParameter parameterIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
			parameterIDX.Value = iIDX;
			myCommand.Parameters.Add(parameterIDX);
			SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
			parameterXCurrent.Value = iCurrent;
			myCommand.Parameters.Add(parameterXCurrent);
			SqlParameter parameterXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
			parameterXStatus.Value = iStatus;
			myCommand.Parameters.Add(parameterXStatus);

			myConnection.Open();
			myCommand.ExecuteNonQuery();
			int iID = (int)parameterReturnValue.Value;
			myConnection.Close();
			return (iID);
		}

		// This method will verify the instance by checking the name field
		public int FindByName(string connStr, string sName, string sContent, int iParent)
		{
			// To identify a different object with the same name
			string sQuery = "SELECT * from [DrugChapterSummary] where XCurrent = 1 "
				+ "AND XParent_IDX="+iParent.ToString()
				+ " AND [DrugChapterSummary_From] = N'" + (sName ?? "").Replace("'", "''") + "' "
				+ "AND CAST([SuSummary] AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sContent) + "'";
			// Looks for a current row under iParent whose DrugChapterSummary_From and SuSummary
			// both equal the given values. SuSummary is cast to NVARCHAR(MAX) because SQL Server
			// does not allow = on an ntext column. A null sName is compared as N'', so it never
			// matches a NULL column.
			DGDrugChapterSummary p = new DGDrugChapterSummary();
			// p is a fresh instance, so its IDX stays 0 when no row matches. When several rows
			// match, the first one the server returns fills p, and its key is returned.
			p.GetDBbySql(connStr, sQuery, 0, -1);
			return (p.IDX);
		}
		// Edit this instance
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			// Saves this node and every following one. A node with a positive IDX goes through
			// DrugChapterSummaryEdit with an extra @IDX parameter; any other node goes through
			// DrugChapterSummaryAdd. The method returns the first key the procedures give back.
			DGDrugChapterSummary cd = this;
			int iID = 0;
			// The ID of the first record saved to 摘要. 
			int i = 0;
			string sParaCmd = "";
			int iPar = XParent_IDX;
			while (cd != null)
			{
				cd.XParent_IDX = iPar;
				// With fCheckName the node's IDX is replaced by the key of an identical current
				// row under the same parent, or by 0. Example: a node with IDX 17 whose text is
				// unchanged finds 17 and is edited. If its text changed, FindByName returns 0, and
				// the node is inserted as a new row.
				if (fCheckName)
					cd.IDX = this.FindByName(connStr,
						cd.DrugChapterSummary_From,
						cd.SuSummary,
						cd.XParent_IDX);
				SqlConnection mainConnection = new SqlConnection(connStr);
				SqlConnection myConnection = new SqlConnection(connStr);
				sParaCmd = "DrugChapterSummaryAdd";
				// The choice is made per node after the optional name check, so one chain can mix
				// edits and inserts.
				if (cd.IDX > 0) sParaCmd = "DrugChapterSummaryEdit";
				SqlCommand myCommand = new SqlCommand(sParaCmd, myConnection);
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;

				SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				parameterReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterReturnValue);
				if (String.IsNullOrEmpty(cd.XParent_TBL)) cd.XParent_TBL = "DrugChapter";
				if (String.IsNullOrEmpty(cd.XParent_OBJ)) cd.XParent_OBJ = "DGDrugChapter";
			
				SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
				parameterXSource_IDX.Value = cd.XSource_IDX;
				myCommand.Parameters.Add(parameterXSource_IDX);
				SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
				parameterXParent_IDX.Value = cd.XParent_IDX;
				myCommand.Parameters.Add(parameterXParent_IDX);
				SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
				if (cd.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value;
				else parameterXParent_TBL.Value = cd.XParent_TBL;
				myCommand.Parameters.Add(parameterXParent_TBL);
				SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
				if (cd.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value;
				else parameterXParent_OBJ.Value = cd.XParent_OBJ;
				myCommand.Parameters.Add(parameterXParent_OBJ);
				SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
				if (cd.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value;
				else parameterXCreateTime.Value = cd.XCreateTime;
				myCommand.Parameters.Add(parameterXCreateTime);
				SqlParameter parameterXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
				if (cd.XTime == null) parameterXTime.Value = DBNull.Value;
				else parameterXTime.Value = cd.XTime;
				myCommand.Parameters.Add(parameterXTime);
				SqlParameter parameterXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
				if (cd.XOwner == null) parameterXOwner.Value = DBNull.Value;
				else parameterXOwner.Value = cd.XOwner;
				myCommand.Parameters.Add(parameterXOwner);
				SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
				parameterXReadPrvg.Value = cd.XReadPrvg;
				myCommand.Parameters.Add(parameterXReadPrvg);
				SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
				parameterXWritePrvg.Value = cd.XWritePrvg;
				myCommand.Parameters.Add(parameterXWritePrvg);
				SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
				parameterXCurrent.Value = cd.XCurrent;
				myCommand.Parameters.Add(parameterXCurrent);
				SqlParameter parameterXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
				parameterXStatus.Value = cd.XStatus;
				myCommand.Parameters.Add(parameterXStatus);
				SqlParameter parameterDrugChapterSummary_From = new SqlParameter("@DrugChapterSummary_From", System.Data.SqlDbType.NVarChar, 256);
				if (cd.DrugChapterSummary_From == null) parameterDrugChapterSummary_From.Value = DBNull.Value;
				else parameterDrugChapterSummary_From.Value = cd.DrugChapterSummary_From;
				myCommand.Parameters.Add(parameterDrugChapterSummary_From);
				SqlParameter parameterSuSummary = new SqlParameter("@SuSummary", System.Data.SqlDbType.NText);
				if (cd.SuSummary == null) parameterSuSummary.Value = DBNull.Value;
				else parameterSuSummary.Value = cd.SuSummary;
				myCommand.Parameters.Add(parameterSuSummary);

				// Only the edit procedure receives @IDX. The add procedure gets the same parameter
				// list without it.
				if (cd.IDX > 0)
				{
					SqlParameter parameterIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
					parameterIDX.Value = cd.IDX;
					myCommand.Parameters.Add(parameterIDX);
				}

				myConnection.Open();
				myCommand.ExecuteNonQuery();
				myConnection.Close();
				// Whatever the procedure returns becomes the node's IDX, for edits as well as
				// inserts, so the edit procedure's return value must be the row key.
				iID = (int)parameterReturnValue.Value;
				if (fChild)
				{
				}

				if (i <= 0) i = iID;
				cd.IDX = iID;
				cd = cd.next;
			}
			// Writes one console line: the command chosen for the last node, the head's SuSummary
			// and the first returned key.
			Console.WriteLine("{0} {1} {2}  => {3}",
				"DGDrugChapterSummary", sParaCmd, SuSummary, i.ToString());
			return (i);
		}
		// Delete this instance from databse
		public int DeleteDB(string connStr, bool fChild)
		{
			// Deletes this node and then the following ones, each with its own connection. A node
			// whose IDX is zero or less makes the method return 0 at once: the nodes before it are
			// already deleted and the nodes after it are left alone. The method returns 1 only
			// when the whole chain was processed, and IDX is not reset on deleted nodes.
			DGDrugChapterSummary cd = this;
			while (cd != null)
			{
				if (fChild)
				{
				}

				if (cd.IDX <= 0) return (0);
				SqlConnection myConnection = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("DrugChapterSummaryDelete", myConnection);
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				parameterReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterReturnValue);
				SqlParameter parameterIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
				parameterIDX.Value = cd.IDX;
				myCommand.Parameters.Add(parameterIDX);

				myConnection.Open();
				myCommand.ExecuteNonQuery();
				myConnection.Close();
				cd = cd.next;
			}
			return (1);
		}
		// Get the string for display
		public string GetDisplayStr(string connStr, int iID)
		{
			// The result starts with the id itself. For id 7 with a current row whose
			// DrugChapterSummary_From is "Cap 1" it becomes "7 : Cap 1". With no current row, or
			// with a NULL value, it stays "7".
			string sStr = iID.ToString() ?? "";

			string myQuery = "SELECT DrugChapterSummary_From "
				+ "FROM DrugChapterSummary "
				+ "WHERE XCurrent=1 AND IDX="+iID.ToString();

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			// Each row the query returns appends its own " : value" part to the text.
			while (myReader.Read())
			{
				if (!myReader.IsDBNull(0))
					sStr += " : " + myReader.GetString(0);

			}
			myReader.Close();
			myConnection.Close();

			return (sStr);
		}
		// Get instance by ID
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			// Unlike GetDBbyPar, this reads the row whatever its XCurrent flag. It returns 1 even
			// when no row matched, and in that case this instance keeps its earlier values.
			string myQuery = "SELECT * "
				+ "FROM DrugChapterSummary "
				+ "WHERE IDX=" + iID.ToString();

			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return (1);
		}
		// Get instance by ID
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			// Returns the row with iID and every other row that shares its XParent_IDX, whatever
			// their XCurrent flag. The IDX != filter stops the requested row from coming back
			// twice. There is no ORDER BY, so the server's output order decides which row fills
			// this instance.
			string myQuery = "SELECT * "
				+ "FROM DrugChapterSummary "
				+ "WHERE IDX=" + iID.ToString()
				+ " UNION ALL "
				+ "SELECT * FROM DrugChapterSummary "
				+ "WHERE XPARENT_IDX IN "
				+ " (SELECT XPARENT_IDX FROM DrugChapterSummary WHERE IDX=" + iID.ToString() + ") "
				+ "AND IDX != " + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return (1);
		}
		// Get instance by ID
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			// Only current rows under the parent are chained. With none, this instance is left
			// unchanged.
			string myQuery = "SELECT * from DrugChapterSummary "
				+ "where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return (1);
		}
		// Get the instance by specified field
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			// The first row fills this instance, and each later row fills a new instance linked
			// behind the one before. Columns are read by position, so the query must return them
			// in the order of the fields above, IDX through SuSummary, as SELECT * on this table
			// is expected to. A NULL column leaves the field's earlier value, which for new nodes
			// is the constructor default.
			DGDrugChapterSummary cd = null;
			DGDrugChapterSummary pd = null;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int iCount = 0;
			while (myReader.Read())
			{
				// Reusing this for the first row lets callers keep their reference to the head of
				// the chain.
				if (iCount == 0)
					cd = this;
				else
					cd = new DGDrugChapterSummary();
				iCount++;
				if (pd != null)
					pd.next = cd;
				if (!myReader.IsDBNull(0))
					cd.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1))
					cd.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2))
					cd.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3))
					cd.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4))
					cd.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5))
					cd.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6))
					cd.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7))
					cd.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8))
					cd.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9))
					cd.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10))
					cd.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11))
					cd.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12))
					cd.DrugChapterSummary_From = myReader.GetString(12);
				// GetString also reads the ntext column SuSummary as a .NET string.
				if (!myReader.IsDBNull(13))
					cd.SuSummary = myReader.GetString(13);
				pd = cd;
			}
			myReader.Close();
			myConnection.Close();
			return (1);
		}
		// DGDrugChapterSummary Head fields 
		public string GetDBHeadFields()
		{
			// The twelve header columns, qualified with the table name. The same list is written
			// inline in the header queries and substituted for $HEADFIELDS in GetDBHeadbySqlX.
			return
				"DrugChapterSummary.IDX"
				+ ",DrugChapterSummary.XSource_IDX"
				+ ",DrugChapterSummary.XParent_IDX"
				+ ",DrugChapterSummary.XParent_TBL"
				+ ",DrugChapterSummary.XParent_OBJ"
				+ ",DrugChapterSummary.XCreateTime"
				+ ",DrugChapterSummary.XTime"
				+ ",DrugChapterSummary.XOwner"
				+ ",DrugChapterSummary.XReadPrvg"
				+ ",DrugChapterSummary.XWritePrvg"
				+ ",DrugChapterSummary.XCurrent"
				+ ",DrugChapterSummary.XStatus"
				;
		}
		// Get head instance by ID
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			// Only the twelve header columns are selected. GetDBHeadbySql never reads positions 12
			// and 13, so the two text fields keep their earlier values.
			string myQuery = "SELECT DrugChapterSummary.IDX"
				+ ",DrugChapterSummary.XSource_IDX"
				+ ",DrugChapterSummary.XParent_IDX"
				+ ",DrugChapterSummary.XParent_TBL"
				+ ",DrugChapterSummary.XParent_OBJ"
				+ ",DrugChapterSummary.XCreateTime"
				+ ",DrugChapterSummary.XTime"
				+ ",DrugChapterSummary.XOwner"
				+ ",DrugChapterSummary.XReadPrvg"
				+ ",DrugChapterSummary.XWritePrvg"
				+ ",DrugChapterSummary.XCurrent"
				+ ",DrugChapterSummary.XStatus"
				+ " FROM DrugChapterSummary "
				+ "WHERE IDX=" + iID.ToString();

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return (1);
		}
		// Get head instance by ID
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT DrugChapterSummary.IDX"
				+ ",DrugChapterSummary.XSource_IDX"
				+ ",DrugChapterSummary.XParent_IDX"
				+ ",DrugChapterSummary.XParent_TBL"
				+ ",DrugChapterSummary.XParent_OBJ"
				+ ",DrugChapterSummary.XCreateTime"
				+ ",DrugChapterSummary.XTime"
				+ ",DrugChapterSummary.XOwner"
				+ ",DrugChapterSummary.XReadPrvg"
				+ ",DrugChapterSummary.XWritePrvg"
				+ ",DrugChapterSummary.XCurrent"
				+ ",DrugChapterSummary.XStatus"
				+ " from DrugChapterSummary "
				+ "where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return (1);
		}

		// Get head instance by Filter
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT DrugChapterSummary.IDX"
				+ ",DrugChapterSummary.XSource_IDX"
				+ ",DrugChapterSummary.XParent_IDX"
				+ ",DrugChapterSummary.XParent_TBL"
				+ ",DrugChapterSummary.XParent_OBJ"
				+ ",DrugChapterSummary.XCreateTime"
				+ ",DrugChapterSummary.XTime"
				+ ",DrugChapterSummary.XOwner"
				+ ",DrugChapterSummary.XReadPrvg"
				+ ",DrugChapterSummary.XWritePrvg"
				+ ",DrugChapterSummary.XCurrent"
				+ ",DrugChapterSummary.XStatus"
				+ " from DrugChapterSummary ";
			// sFilter is appended directly after the table name, so it must begin with its own
			// WHERE clause. Example: " WHERE XParent_IDX=5" gives "... from DrugChapterSummary
			// WHERE XParent_IDX=5 AND DrugChapterSummary.XCurrent = 1".
			if (sFilter != null && sFilter != "")
				myQuery += sFilter + " AND DrugChapterSummary.XCurrent = 1";
			else
				myQuery += " WHERE DrugChapterSummary.XCurrent = 1";

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return (1);
		}

		// Get head instance by Filter
		public int GetDBHeadbyFilterX(string connStr,
			string sFilter, bool IsDistinct, int nMax,
			int cLevel, int maxLevel)
		{
			// The query already ends with "WHERE XCurrent = 1 ", so sFilter must begin with a
			// connective such as AND. For example, IsDistinct false, nMax 10 and sFilter "AND
			// XParent_IDX=5" give "SELECT  TOP 10 DrugChapterSummary.IDX,... WHERE XCurrent = 1
			// AND XParent_IDX=5 AND DrugChapterSummary.XCurrent = 1".
			string myQuery = "SELECT ";
			if (IsDistinct) myQuery += " DISTINCT";
			// TOP is added only for a positive nMax. Zero or a negative value returns every
			// matching row.
			if (nMax > 0)
				myQuery += " TOP " + nMax.ToString();
			myQuery += " DrugChapterSummary.IDX"
				+ ",DrugChapterSummary.XSource_IDX"
				+ ",DrugChapterSummary.XParent_IDX"
				+ ",DrugChapterSummary.XParent_TBL"
				+ ",DrugChapterSummary.XParent_OBJ"
				+ ",DrugChapterSummary.XCreateTime"
				+ ",DrugChapterSummary.XTime"
				+ ",DrugChapterSummary.XOwner"
				+ ",DrugChapterSummary.XReadPrvg"
				+ ",DrugChapterSummary.XWritePrvg"
				+ ",DrugChapterSummary.XCurrent"
				+ ",DrugChapterSummary.XStatus"
				+ " from DrugChapterSummary "
				+ "WHERE XCurrent = 1 ";
			if (sFilter != null && sFilter != "")
				myQuery += sFilter + " AND DrugChapterSummary.XCurrent = 1";
			else
				myQuery += " AND DrugChapterSummary.XCurrent = 1";

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return (1);
		}

		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			// Every "$HEADFIELDS" in the caller's query is replaced by the twelve header columns.
			// For example, "SELECT $HEADFIELDS FROM DrugChapterSummary WHERE XParent_IDX=5"
			// becomes a full header select. A null sQuery throws a NullReferenceException.
			string mQuery = sQuery.Replace("$HEADFIELDS",
				"DrugChapterSummary.IDX"
				+ ",DrugChapterSummary.XSource_IDX"
				+ ",DrugChapterSummary.XParent_IDX"
				+ ",DrugChapterSummary.XParent_TBL"
				+ ",DrugChapterSummary.XParent_OBJ"
				+ ",DrugChapterSummary.XCreateTime"
				+ ",DrugChapterSummary.XTime"
				+ ",DrugChapterSummary.XOwner"
				+ ",DrugChapterSummary.XReadPrvg"
				+ ",DrugChapterSummary.XWritePrvg"
				+ ",DrugChapterSummary.XCurrent"
				+ ",DrugChapterSummary.XStatus"
				);
			GetDBHeadbySql(connStr, mQuery, cLevel, maxLevel);
			return (1);
		}
		// Get head instance by specified field
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			// Works like GetDBbySql but reads only the first twelve positions. The query must
			// place the header columns first, in the same order as GetDBHeadFields.
			DGDrugChapterSummary cd = null;
			DGDrugChapterSummary pd = null;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int iCount = 0;
			while (myReader.Read())
			{
				if (iCount == 0)
					cd = this;
				else
					cd = new DGDrugChapterSummary();
				iCount++;
				if (pd != null)
					pd.next = cd;
				if (!myReader.IsDBNull(0))
					cd.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1))
					cd.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2))
					cd.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3))
					cd.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4))
					cd.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5))
					cd.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6))
					cd.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7))
					cd.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8))
					cd.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9))
					cd.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10))
					cd.XCurrent = myReader.GetInt32(10);
				// The stored status is offset by RecordStatusEnum.HeaderOnly. A stored status of 2
				// becomes 2 plus that value, which marks the node as loaded without its text
				// fields.
				if (!myReader.IsDBNull(11))
					cd.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				pd = cd;
			}
			myReader.Close();
			myConnection.Close();
			return (1);
		}
		// Get head instance by specified field
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			// Builds the same chain as the other GetDBHeadbySql and also adds every node, this
			// instance first, to aList in row order.
			DGDrugChapterSummary cd = null;
			DGDrugChapterSummary pd = null;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int iCount = 0;
			while (myReader.Read())
			{
				if (iCount == 0)
					cd = this;
				else
					cd = new DGDrugChapterSummary();
				iCount++;
				if (pd != null)
					pd.next = cd;
				if (!myReader.IsDBNull(0))
					cd.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1))
					cd.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2))
					cd.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3))
					cd.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4))
					cd.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5))
					cd.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6))
					cd.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7))
					cd.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8))
					cd.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9))
					cd.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10))
					cd.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11))
					cd.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				// The nodes are added to aList as references, so changes through the list also
				// show in the chain.
				aList.Add(cd);
				pd = cd;
			}
			myReader.Close();
			myConnection.Close();
			return (1);
		}
		// Get the instance by specified field
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			// Builds the full chain like GetDBbySql and also adds every node, this instance first,
			// to aList in row order.
			DGDrugChapterSummary cd = null;
			DGDrugChapterSummary pd = null;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int iCount = 0;
			while (myReader.Read())
			{
				if (iCount == 0)
					cd = this;
				else
					cd = new DGDrugChapterSummary();
				iCount++;
				if (pd != null)
					pd.next = cd;
				if (!myReader.IsDBNull(0))
					cd.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1))
					cd.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2))
					cd.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3))
					cd.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4))
					cd.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5))
					cd.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6))
					cd.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7))
					cd.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8))
					cd.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9))
					cd.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10))
					cd.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11))
					cd.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12))
					cd.DrugChapterSummary_From = myReader.GetString(12);
				if (!myReader.IsDBNull(13))
					cd.SuSummary = myReader.GetString(13);
				aList.Add(cd);
				pd = cd;
			}
			myReader.Close();
			myConnection.Close();
			return (1);
		}
		// Get the last instance of this
		public DGDrugChapterSummary GetLast()
		{
			// Follows next until a node has none and returns that node. Called on an instance, it
			// returns at least this instance.
			DGDrugChapterSummary cd = this;
			while (cd != null)
			{
				if (cd.next == null) return (cd);
				cd = cd.next;
			}
			return (null);
		}
		// Copy from another
		public int XCopy(DGDrugChapterSummary bp)
		{
			// Copies the data fields of bp and its followers into this chain, making a new node
			// for each source node after the first. IDX is never copied: new nodes start at 0, so
			// a later EditDB inserts them, while this head keeps its own IDX. When bp has one
			// node, the head's existing next is kept.
			if (bp == null) return (0);
			int iCount = 0;
			DGDrugChapterSummary pd = null;
			DGDrugChapterSummary cd = this;
			DGDrugChapterSummary headd = cd;
			DGDrugChapterSummary bpd = bp;
			while (bpd != null)
			{
				// Only nodes after the first are created here; the first copy goes into this
				// instance.
				if (iCount != 0)
				{
					cd = new DGDrugChapterSummary();
					pd.next = cd;
				}
				iCount++;
				cd.XSource_IDX = bpd.XSource_IDX;
				cd.XParent_IDX = bpd.XParent_IDX;
				cd.XParent_TBL = bpd.XParent_TBL;
				cd.XParent_OBJ = bpd.XParent_OBJ;
				cd.XCreateTime = bpd.XCreateTime;
				cd.XTime = bpd.XTime;
				cd.XOwner = bpd.XOwner;
				cd.XReadPrvg = bpd.XReadPrvg;
				cd.XWritePrvg = bpd.XWritePrvg;
				cd.XCurrent = bpd.XCurrent;
				cd.XStatus = bpd.XStatus;
				cd.DrugChapterSummary_From = bpd.DrugChapterSummary_From;
				cd.SuSummary = bpd.SuSummary;

				pd = cd;
				bpd = bpd.next;
			}
			return (1);
		}
		// To string
		public string ToString(int nind, int iopt)
		{
			// An IDX of zero or less returns an empty string before the recursion, so nodes after
			// an unsaved node are not printed either. Each line is indented by nind spaces: with
			// nind 2 and IDX 5 the first line is "  *IDX: 5" followed by CRLF. A positive iopt
			// adds the bookkeeping fields.
			string s = "";
			if (IDX <= 0) return (s);
			string t = "";
			for (int k = 0; k < nind; k++)
				t += " ";
			s = s + t + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0)
			{
				s = s + t + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				s = s + t + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				s = s + t + "XParent_TBL: " + XParent_TBL + "\r\n";
				s = s + t + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null) s = s + t + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if (XTime != null) s = s + t + "XTime: " + XTime.ToString() + "\r\n";
				if (XOwner != null) s = s + t + "XOwner: " + XOwner + "\r\n";
				s = s + t + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				s = s + t + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				s = s + t + "XCurrent: " + XCurrent.ToString() + "\r\n";
				s = s + t + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			s = s + t + "DrugChapterSummary_From: " + DrugChapterSummary_From + "\r\n";
			s = s + t + "SuSummary: " + SuSummary + "\r\n";
			// Following nodes use the same indent and are separated by an extra blank line.
			if (next != null) s = s + "\r\n" + next.ToString(nind, iopt);
			return (s);
		}
		// To string
		public string ToHTML(int nind)
		{
			// Renders each stored node as three paragraphs: a link to
			// "DGDrugChapterSummary:<IDX>", then the two text fields run through
			// WebUtility.HtmlEncode. Indentation uses &nbsp; because a browser collapses plain
			// spaces. As in ToString, an unsaved node ends the output.
			string s = "";
			if (IDX <= 0) return (s);
			string t = "";
			for (int k = 0; k < nind; k++)
				t += "&nbsp;";
			s += "<P class=\"MsoNormal\"><span>" + t + "<b>*DrugChapterSummary: </b></span><a href=\"DGDrugChapterSummary:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			s += "<P class=\"MsoNormal\"><span>" + t + "&nbsp;&nbsp;<b>DrugChapterSummary_From: </b>" + System.Net.WebUtility.HtmlEncode(DrugChapterSummary_From) + "</span></P>";
			s += "<P class=\"MsoNormal\"><span>" + t + "&nbsp;&nbsp;<b>SuSummary: </b>" + System.Net.WebUtility.HtmlEncode(SuSummary) + "</span></P>";
			if (next != null) s = s + next.ToHTML(nind);
			return (s);
		}
		// Get Tag String
		public string ToTagString(int nind)
		{
			// Each node gives a marker line, followed by its two text fields indented two more
			// spaces. IDX 5 gives "*DrugChapterSummary:<<5@DGDrugChapterSummary:5>>". An unsaved
			// node ends the output, as in ToString.
			string s = "";
			if (IDX <= 0) return (s);
			string t = "";
			for (int k = 0; k < nind; k++)
				t += " ";
			s = s + t + "*DrugChapterSummary:<<" + IDX.ToString() + "@DGDrugChapterSummary:" + IDX.ToString() + ">>\r\n";
			s = s + t + "  DrugChapterSummary_From: " + DrugChapterSummary_From + "\r\n";
			s = s + t + "  SuSummary: " + SuSummary + "\r\n";
			if (next != null) s = s + next.ToTagString(nind);
			return (s);
		}
	}
}
