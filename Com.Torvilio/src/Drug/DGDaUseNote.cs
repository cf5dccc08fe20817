/*
 * Maps rows of the DaUseNote table to objects that also form a singly linked chain through the
 * next field. Loaders run a query, fill the calling instance from the first row and append a new
 * node for each later row. Writers walk the chain from the calling node, run one stored procedure
 * per node on its own connection and write the returned key back into IDX. Formatters recurse
 * along the same chain. XParent_IDX links a note to a DrugAssDrug record that can be loaded into
 * aParent. Header-only loaders skip the two note columns and add the HeaderOnly offset to XStatus.
 */
using Com.Torvilio.XHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace Com.Torvilio.Drug
{
	/// <summary>
	/// Each instance is one DaUseNote row and also the head or a link of a chain; nearly every
	/// method starts at the instance it is called on and follows next until null.
	/// </summary>
	[Serializable]
	public class DGDaUseNote
	{
		/// <summary>
		/// Database key; a value of zero or less means the row is not stored yet, which makes
		/// EditDB add instead of edit, DeleteDB stop, and the text formatters print nothing from
		/// this node on.
		/// </summary>
		public int IDX;
		public int XSource_IDX;
		/// <summary>
		/// Key of the parent DrugAssDrug record; zero or less is treated as no parent by
		/// GetParentData and GetParentStr.
		/// </summary>
		public int XParent_IDX;
		/// <summary>
		/// When empty at save time, AddDB and EditDB set this to "DrugAssDrug" and XParent_OBJ to
		/// "DGDrugAssDrug" and leave those values in the object.
		/// </summary>
		public string XParent_TBL;
		public string XParent_OBJ;
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		public int XCurrent;
		/// <summary>
		/// After a header-only load this holds the stored status plus the HeaderOnly offset, not
		/// the raw stored value.
		/// </summary>
		public int XStatus;
		public string DaUseNote_From;
		public string DaUseNote_Value;
		/// <summary>
		/// Following node of the chain; null marks the tail.
		/// </summary>
		public DGDaUseNote next;

		/// <summary>
		/// Filled only by GetParentData; stays null until then.
		/// </summary>
		public DGDrugAssDrug aParent = null;
		/// <summary>
		/// Stamps both times with the local current time and copies owner, privileges and the
		/// current flag from MDGlobal.MDGVar, so a fresh node can be passed straight to AddDB.
		/// </summary>
		public DGDaUseNote()
		{
			this.XCreateTime = (DateTime?)DateTime.Now;
			this.XTime = (DateTime?)DateTime.Now;
			this.XOwner = MDGlobal.MDGVar.CurrentUserID;
			this.XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
			this.XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
			this.XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			this.XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Repeats the constructor defaults on an existing instance; only this node is touched, and
		/// IDX, parent fields, note fields and next keep their values.
		/// </summary>
		public void Init()
		{
			this.XCreateTime = (DateTime?)DateTime.Now;
			this.XTime = (DateTime?)DateTime.Now;
			this.XOwner = MDGlobal.MDGVar.CurrentUserID;
			this.XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
			this.XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
			this.XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			this.XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// The do-while handles this node before checking next, so the head is always processed;
		/// each node's DaUseNote_Value is passed by ref so Helper can replace the string, first
		/// removing links and then setting them from aList.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList)
		{
			DGDaUseNote next = this;
			do
			{
				Helper.RemoveLink(ref next.DaUseNote_Value);
				Helper.SetLink(ref next.DaUseNote_Value, aList);
				next = next.next;
			}
			while (next != null);
		}

		/// <summary>
		/// Loads the parent record into a new aParent, passing the depth arguments on; with no
		/// parent the method returns early and aParent keeps whatever it held before.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			if (XParent_IDX <= 0)
				return;
			aParent = new DGDrugAssDrug();
			aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
		}

		/// <summary>
		/// Builds the parent's display text through a throwaway DGDrugAssDrug; aParent is neither
		/// read nor set.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if (XParent_IDX <= 0)
				return "";
			DGDrugAssDrug aChild = new DGDrugAssDrug();
			return aChild.GetDisplayStr(connStr, XParent_IDX);
		}

		/// <summary>
		/// iOne of zero serializes the whole chain by recursion, any other value only this node;
		/// sTag wraps the output once because recursive calls pass an empty tag. Example: two nodes
		/// with IDX 1 and 2, ToXML(0, "N", 0) gives "&lt;N&gt; &lt;DGDaUseNote&gt;
		/// &lt;DGDaUseNotetop IDX='1' /&gt;&lt;/DGDaUseNote&gt;  &lt;DGDaUseNote&gt;
		/// &lt;DGDaUseNotetop IDX='2' /&gt;&lt;/DGDaUseNote&gt; &lt;/N&gt; " when both note fields
		/// are null.
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string xml = "";
			if (sTag != "" && sTag != null)
				xml = xml + "<" + sTag + "> ";
			xml += "<DGDaUseNote> ";
			xml += "<DGDaUseNotetop ";
			xml = xml + "IDX='" + IDX.ToString() + "' ";
			// Header attributes appear only when iHead is positive; their values are written as
			// they are, while the two note fields below go through SecurityElement.Escape.
			if (iHead > 0)
			{
				xml = xml + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				xml = xml + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				xml = xml + "XParent_TBL='" + XParent_TBL + "' ";
				xml = xml + "XParent_OBJ='" + XParent_OBJ + "' ";
				// Times are formatted by the nullable's ToString, so the text follows the current
				// culture; a missing time leaves the attribute out.
				if (XCreateTime.HasValue)
				{
					xml = xml + "XCreateTime='" + XCreateTime.ToString() + "' ";
				}
				if (XTime.HasValue)
				{
					xml = xml + "XTime='" + XTime.ToString() + "' ";
				}
				if (XOwner != null)
					xml = xml + "XOwner='" + XOwner + "' ";
				xml = xml + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				xml = xml + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				xml = xml + "XCurrent='" + XCurrent.ToString() + "' ";
				xml = xml + "XStatus='" + XStatus.ToString() + "' ";
			}
			if (DaUseNote_From != null)
				xml = xml + "DaUseNote_From='" + System.Security.SecurityElement.Escape(DaUseNote_From) + "' ";
			if (DaUseNote_Value != null)
				xml = xml + "DaUseNote_Value='" + System.Security.SecurityElement.Escape(DaUseNote_Value) + "' ";
			xml += "/>";
			xml += "</DGDaUseNote> ";
			// Recursion continues only in whole-chain mode and passes iOne and iHead unchanged to
			// each node.
			if (iOne == 0 && next != null)
			{
				xml = xml + " " + next.ToXML(iOne, "", iHead);
			}
			if (sTag != "" && sTag != null)
			{
				xml = xml + "</" + sTag + "> ";
			}
			return xml;
		}

		/// <summary>
		/// Inserts every node of the chain through DaUseNoteAdd and returns the key of the first
		/// successful insert; each node's IDX is overwritten with the procedure's return value.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int result = 0;
			int firstIdx = 0;
			DGDaUseNote next = this;
			// Taken from the head once, so every node is saved under the head's parent and its own
			// XParent_IDX is overwritten before the insert.
			int parentIdx = XParent_IDX;
			do
			{
				next.XParent_IDX = parentIdx;
				SqlConnection sqlConnection = new SqlConnection(connStr);
				SqlCommand sqlCommand = new SqlCommand("DaUseNoteAdd", sqlConnection);
				sqlCommand.CommandType = CommandType.StoredProcedure;
				SqlParameter returnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				returnValue.Direction = ParameterDirection.ReturnValue;
				sqlCommand.Parameters.Add(returnValue);
				// After these two defaults the null branches for the table and object parameters
				// below can no longer be taken, so those parameters always carry a string.
				if (string.IsNullOrEmpty(next.XParent_TBL))
				{
					next.XParent_TBL = "DrugAssDrug";
				}
				if (string.IsNullOrEmpty(next.XParent_OBJ))
				{
					next.XParent_OBJ = "DGDrugAssDrug";
				}
				SqlParameter sourceIdx = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				sourceIdx.Value = next.XSource_IDX;
				sqlCommand.Parameters.Add(sourceIdx);
				SqlParameter parentIdxParam = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parentIdxParam.Value = next.XParent_IDX;
				sqlCommand.Parameters.Add(parentIdxParam);
				SqlParameter parentTbl = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (next.XParent_TBL == null)
				{
					parentTbl.Value = DBNull.Value;
				}
				else
				{
					parentTbl.Value = next.XParent_TBL;
				}
				sqlCommand.Parameters.Add(parentTbl);
				SqlParameter parentObj = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (next.XParent_OBJ == null)
				{
					parentObj.Value = DBNull.Value;
				}
				else
				{
					parentObj.Value = next.XParent_OBJ;
				}
				sqlCommand.Parameters.Add(parentObj);
				SqlParameter createTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (next.XCreateTime.HasValue)
				{
					createTime.Value = (DateTime?)next.XCreateTime;
				}
				else
				{
					createTime.Value = DBNull.Value;
				}
				sqlCommand.Parameters.Add(createTime);
				SqlParameter time = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (next.XTime.HasValue)
				{
					time.Value = (DateTime?)next.XTime;
				}
				else
				{
					time.Value = DBNull.Value;
				}
				sqlCommand.Parameters.Add(time);
				SqlParameter owner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (next.XOwner == null)
				{
					owner.Value = DBNull.Value;
				}
				else
				{
					owner.Value = next.XOwner;
				}
				sqlCommand.Parameters.Add(owner);
				SqlParameter readPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				readPrvg.Value = next.XReadPrvg;
				sqlCommand.Parameters.Add(readPrvg);
				SqlParameter writePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				writePrvg.Value = next.XWritePrvg;
				sqlCommand.Parameters.Add(writePrvg);
				SqlParameter current = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				current.Value = next.XCurrent;
				sqlCommand.Parameters.Add(current);
				SqlParameter status = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				status.Value = next.XStatus;
				sqlCommand.Parameters.Add(status);
				SqlParameter from = new SqlParameter("@DaUseNote_From", SqlDbType.NVarChar, 256);
				if (next.DaUseNote_From == null)
				{
					from.Value = DBNull.Value;
				}
				else
				{
					from.Value = next.DaUseNote_From;
				}
				sqlCommand.Parameters.Add(from);
				// NText is given no size, so the whole note text is sent.
				SqlParameter noteValue = new SqlParameter("@DaUseNote_Value", SqlDbType.NText);
				if (next.DaUseNote_Value == null)
				{
					noteValue.Value = DBNull.Value;
				}
				else
				{
					noteValue.Value = next.DaUseNote_Value;
				}
				sqlCommand.Parameters.Add(noteValue);
				sqlConnection.Open();
				sqlCommand.ExecuteNonQuery();
				sqlConnection.Close();
				// The stored procedure's return value is taken as the new key; the cast assumes it
				// was set, as a return-value parameter is after execution.
				result = (int)returnValue.Value;
				next.IDX = result;
				// Only a non-positive firstIdx is replaced, so the first positive key wins.
				// Example: returns 0, 17, 18 give 17; returns 17, 0, 18 also give 17.
				if (firstIdx <= 0)
				{
					firstIdx = result;
				}
				next = next.next;
			}
			while (next != null);
			return firstIdx;
		}

		/// <summary>
		/// Asks DaUseNoteCopy to copy row iIDX with the given current and status values and returns
		/// its return value; this instance and its chain are not read or changed, and a
		/// non-positive iIDX returns 0 without opening a connection.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if (iIDX <= 0)
			{
				return 0;
			}
			SqlConnection sqlConnection = new SqlConnection(connStr);
			SqlCommand sqlCommand = new SqlCommand("DaUseNoteCopy", sqlConnection);
			sqlCommand.CommandType = CommandType.StoredProcedure;
			SqlParameter returnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			returnValue.Direction = ParameterDirection.ReturnValue;
			sqlCommand.Parameters.Add(returnValue);
			SqlParameter idx = new SqlParameter("@IDX", SqlDbType.Int, 4);
			idx.Value = iIDX;
			sqlCommand.Parameters.Add(idx);
			SqlParameter current = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			current.Value = iCurrent;
			sqlCommand.Parameters.Add(current);
			SqlParameter status = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			status.Value = iStatus;
			sqlCommand.Parameters.Add(status);
			sqlConnection.Open();
			sqlCommand.ExecuteNonQuery();
			// The return value is read after ExecuteNonQuery, once SQL Server has filled it.
			int result = (int)returnValue.Value;
			sqlConnection.Close();
			return result;
		}

		/// <summary>
		/// Returns the key of a current row under iParent whose source and value match exactly, or
		/// 0. The ntext column is cast because SQL Server cannot compare ntext with the equality
		/// operator. Null arguments become empty strings, so they match only rows storing an empty
		/// string, never NULL columns.
		/// </summary>
		public int FindByName(string connStr, string sName, string sContent, int iParent)
		{
			string myQuery = "SELECT IDX from [DaUseNote] where XCurrent = 1 AND XParent_IDX = @XParent_IDX AND [DaUseNote_From] = @DaUseNote_From AND CAST([DaUseNote_Value] AS NVARCHAR(MAX)) = @DaUseNote_Value";
			SqlConnection sqlConnection = new SqlConnection(connStr);
			SqlCommand sqlCommand = new SqlCommand(myQuery, sqlConnection);
			SqlParameter parentIdx = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
			parentIdx.Value = iParent;
			sqlCommand.Parameters.Add(parentIdx);
			SqlParameter from = new SqlParameter("@DaUseNote_From", SqlDbType.NVarChar, 256);
			from.Value = sName ?? string.Empty;
			sqlCommand.Parameters.Add(from);
			// A size of -1 sends the parameter as NVARCHAR(MAX), matching the cast in the query.
			SqlParameter noteValue = new SqlParameter("@DaUseNote_Value", SqlDbType.NVarChar, -1);
			noteValue.Value = sContent ?? string.Empty;
			sqlCommand.Parameters.Add(noteValue);
			sqlConnection.Open();
			// With several matching rows ExecuteScalar returns the first column of whichever row
			// comes first, since the query has no ORDER BY.
			object found = sqlCommand.ExecuteScalar();
			sqlConnection.Close();
			// ExecuteScalar yields null when no row matches.
			if (found == null || found == DBNull.Value)
			{
				return 0;
			}
			return Convert.ToInt32(found);
		}

		/// <summary>
		/// Saves every node, choosing per node between DaUseNoteEdit (IDX positive) and
		/// DaUseNoteAdd, and returns the first positive key as AddDB does; like AddDB, all nodes
		/// are saved under the head's parent.
		/// </summary>
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			DGDaUseNote next = this;
			int result = 0;
			int firstIdx = 0;
			string procName = "";
			int parentIdx = XParent_IDX;
			do
			{
				next.XParent_IDX = parentIdx;
				if (fCheckName)
				{
					// The lookup result always replaces IDX, including 0, so with fCheckName a
					// node already holding a key but whose text no longer matches any row is added
					// as a new row instead of edited.
					next.IDX = FindByName(connStr, next.DaUseNote_From, next.DaUseNote_Value, next.XParent_IDX);
				}
				SqlConnection sqlConnection = new SqlConnection(connStr);
				procName = "DaUseNoteAdd";
				if (next.IDX > 0)
				{
					procName = "DaUseNoteEdit";
				}
				SqlCommand sqlCommand = new SqlCommand(procName, sqlConnection);
				sqlCommand.CommandType = CommandType.StoredProcedure;
				SqlParameter returnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				returnValue.Direction = ParameterDirection.ReturnValue;
				sqlCommand.Parameters.Add(returnValue);
				if (string.IsNullOrEmpty(next.XParent_TBL))
				{
					next.XParent_TBL = "DrugAssDrug";
				}
				if (string.IsNullOrEmpty(next.XParent_OBJ))
				{
					next.XParent_OBJ = "DGDrugAssDrug";
				}
				SqlParameter sourceIdx = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				sourceIdx.Value = next.XSource_IDX;
				sqlCommand.Parameters.Add(sourceIdx);
				SqlParameter parentIdxParam = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parentIdxParam.Value = next.XParent_IDX;
				sqlCommand.Parameters.Add(parentIdxParam);
				SqlParameter parentTbl = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (next.XParent_TBL == null)
				{
					parentTbl.Value = DBNull.Value;
				}
				else
				{
					parentTbl.Value = next.XParent_TBL;
				}
				sqlCommand.Parameters.Add(parentTbl);
				SqlParameter parentObj = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (next.XParent_OBJ == null)
				{
					parentObj.Value = DBNull.Value;
				}
				else
				{
					parentObj.Value = next.XParent_OBJ;
				}
				sqlCommand.Parameters.Add(parentObj);
				SqlParameter createTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (next.XCreateTime.HasValue)
				{
					createTime.Value = (DateTime?)next.XCreateTime;
				}
				else
				{
					createTime.Value = DBNull.Value;
				}
				sqlCommand.Parameters.Add(createTime);
				SqlParameter time = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (next.XTime.HasValue)
				{
					time.Value = (DateTime?)next.XTime;
				}
				else
				{
					time.Value = DBNull.Value;
				}
				sqlCommand.Parameters.Add(time);
				SqlParameter owner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (next.XOwner == null)
				{
					owner.Value = DBNull.Value;
				}
				else
				{
					owner.Value = next.XOwner;
				}
				sqlCommand.Parameters.Add(owner);
				SqlParameter readPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				readPrvg.Value = next.XReadPrvg;
				sqlCommand.Parameters.Add(readPrvg);
				SqlParameter writePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				writePrvg.Value = next.XWritePrvg;
				sqlCommand.Parameters.Add(writePrvg);
				SqlParameter current = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				current.Value = next.XCurrent;
				sqlCommand.Parameters.Add(current);
				SqlParameter status = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				status.Value = next.XStatus;
				sqlCommand.Parameters.Add(status);
				SqlParameter from = new SqlParameter("@DaUseNote_From", SqlDbType.NVarChar, 256);
				if (next.DaUseNote_From == null)
				{
					from.Value = DBNull.Value;
				}
				else
				{
					from.Value = next.DaUseNote_From;
				}
				sqlCommand.Parameters.Add(from);
				SqlParameter noteValue = new SqlParameter("@DaUseNote_Value", SqlDbType.NText);
				if (next.DaUseNote_Value == null)
				{
					noteValue.Value = DBNull.Value;
				}
				else
				{
					noteValue.Value = next.DaUseNote_Value;
				}
				sqlCommand.Parameters.Add(noteValue);
				// @IDX is sent only to the edit procedure; the add procedure receives the same
				// parameters without it.
				if (next.IDX > 0)
				{
					SqlParameter idx = new SqlParameter("@IDX", SqlDbType.Int, 4);
					idx.Value = next.IDX;
					sqlCommand.Parameters.Add(idx);
				}
				sqlConnection.Open();
				sqlCommand.ExecuteNonQuery();
				sqlConnection.Close();
				result = (int)returnValue.Value;
				if (firstIdx <= 0)
				{
					firstIdx = result;
				}
				// The returned key is written back, so an added node keeps its new key and an
				// edited node takes whatever the edit procedure returns.
				next.IDX = result;
				next = next.next;
			}
			while (next != null);
			// The log line shows the procedure used for the last node and the source text of the
			// head node only.
			Console.WriteLine("DGDaUseNote {0} {1}  => {2}", procName, DaUseNote_From, firstIdx);
			return firstIdx;
		}

		/// <summary>
		/// Deletes node by node through DaUseNoteDelete and returns 1 when the whole chain went.
		/// Hitting a node with IDX of zero or less returns 0 at once, after earlier nodes were
		/// already deleted. Example: keys 5, 0, 7 delete 5, return 0 and leave 7. The procedure's
		/// return value is not read.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
			DGDaUseNote next = this;
			while (next != null)
			{
				if (next.IDX <= 0)
				{
					return 0;
				}
				SqlConnection sqlConnection = new SqlConnection(connStr);
				SqlCommand sqlCommand = new SqlCommand("DaUseNoteDelete", sqlConnection);
				sqlCommand.CommandType = CommandType.StoredProcedure;
				SqlParameter returnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				returnValue.Direction = ParameterDirection.ReturnValue;
				sqlCommand.Parameters.Add(returnValue);
				SqlParameter idx = new SqlParameter("@IDX", SqlDbType.Int, 4);
				idx.Value = next.IDX;
				sqlCommand.Parameters.Add(idx);
				sqlConnection.Open();
				sqlCommand.ExecuteNonQuery();
				sqlConnection.Close();
				next = next.next;
			}
			return 1;
		}

		/// <summary>
		/// Returns the key followed by " : source" and " : value" for each non-null column of the
		/// current row. Example: key 12 with source "A" and a null value gives "12 : A"; a missing
		/// or non-current row gives just "12".
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string text = iID.ToString() ?? "";
			string cmdText = "SELECT DaUseNote_From,DaUseNote_Value FROM DaUseNote WHERE XCurrent=1 AND IDX=" + iID;
			SqlConnection sqlConnection = new SqlConnection(connStr);
			SqlCommand sqlCommand = new SqlCommand(cmdText, sqlConnection);
			sqlConnection.Open();
			SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
			while (sqlDataReader.Read())
			{
				if (!sqlDataReader.IsDBNull(0))
				{
					text = text + " : " + sqlDataReader.GetString(0);
				}
				if (!sqlDataReader.IsDBNull(1))
				{
					text = text + " : " + sqlDataReader.GetString(1);
				}
			}
			sqlDataReader.Close();
			sqlConnection.Close();
			return text;
		}

		/// <summary>
		/// Loads one row by key through GetDBbySql without filtering on XCurrent; the return is
		/// always 1, whether or not a row was found.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM DaUseNote WHERE IDX=" + iID;
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads the row and, in a second UNION ALL branch, every other row sharing its parent,
		/// none of them filtered on XCurrent.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM DaUseNote WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM DaUseNote WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM DaUseNote WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads all current rows under parent iPar into this chain.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * from DaUseNote where XParent_IDX = " + iPar + " AND XCurrent = 1";
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Core full loader: the first row fills this instance and each later row a new node linked
		/// after the previous one. Columns are read by position 0 to 13, so the query must return
		/// the table's columns in that order. NULL columns leave the field as it was, which for
		/// this means its old value and for new nodes the constructor defaults. With no rows
		/// nothing changes; with one row this.next is not reset, so an older chain stays attached.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			DGDaUseNote next = this;
			DGDaUseNote prev = null;
			SqlConnection sqlConnection = new SqlConnection(connStr);
			SqlCommand sqlCommand = new SqlCommand(myQuery, sqlConnection);
			sqlConnection.Open();
			SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
			int rowCount = 0;
			while (sqlDataReader.Read())
			{
				// Reusing this for the first row lets the caller's own object become the chain
				// head.
				if (rowCount == 0)
				{
					next = this;
				}
				else
				{
					next = new DGDaUseNote();
				}
				rowCount++;
				if (prev != null)
				{
					prev.next = next;
				}
				if (!sqlDataReader.IsDBNull(0))
				{
					next.IDX = sqlDataReader.GetInt32(0);
				}
				if (!sqlDataReader.IsDBNull(1))
				{
					next.XSource_IDX = sqlDataReader.GetInt32(1);
				}
				if (!sqlDataReader.IsDBNull(2))
				{
					next.XParent_IDX = sqlDataReader.GetInt32(2);
				}
				if (!sqlDataReader.IsDBNull(3))
				{
					next.XParent_TBL = sqlDataReader.GetString(3);
				}
				if (!sqlDataReader.IsDBNull(4))
				{
					next.XParent_OBJ = sqlDataReader.GetString(4);
				}
				if (!sqlDataReader.IsDBNull(5))
				{
					next.XCreateTime = sqlDataReader.GetDateTime(5);
				}
				if (!sqlDataReader.IsDBNull(6))
				{
					next.XTime = sqlDataReader.GetDateTime(6);
				}
				if (!sqlDataReader.IsDBNull(7))
				{
					next.XOwner = sqlDataReader.GetString(7);
				}
				if (!sqlDataReader.IsDBNull(8))
				{
					next.XReadPrvg = sqlDataReader.GetInt32(8);
				}
				if (!sqlDataReader.IsDBNull(9))
				{
					next.XWritePrvg = sqlDataReader.GetInt32(9);
				}
				if (!sqlDataReader.IsDBNull(10))
				{
					next.XCurrent = sqlDataReader.GetInt32(10);
				}
				if (!sqlDataReader.IsDBNull(11))
				{
					next.XStatus = sqlDataReader.GetInt32(11);
				}
				if (!sqlDataReader.IsDBNull(12))
				{
					next.DaUseNote_From = sqlDataReader.GetString(12);
				}
				if (!sqlDataReader.IsDBNull(13))
				{
					next.DaUseNote_Value = sqlDataReader.GetString(13);
				}
				prev = next;
			}
			sqlDataReader.Close();
			sqlConnection.Close();
			return 1;
		}

		/// <summary>
		/// The twelve header columns, in the same order the header loaders read them by position.
		/// </summary>
		public string GetDBHeadFields()
		{
			string result = "DaUseNote.IDX,DaUseNote.XSource_IDX,DaUseNote.XParent_IDX,DaUseNote.XParent_TBL,DaUseNote.XParent_OBJ,DaUseNote.XCreateTime,DaUseNote.XTime,DaUseNote.XOwner,DaUseNote.XReadPrvg,DaUseNote.XWritePrvg,DaUseNote.XCurrent,DaUseNote.XStatus";
			return result;
		}

		/// <summary>
		/// Loads only the header columns of one row, so DaUseNote_From and DaUseNote_Value keep
		/// their previous values.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT DaUseNote.IDX,DaUseNote.XSource_IDX,DaUseNote.XParent_IDX,DaUseNote.XParent_TBL,DaUseNote.XParent_OBJ,DaUseNote.XCreateTime,DaUseNote.XTime,DaUseNote.XOwner,DaUseNote.XReadPrvg,DaUseNote.XWritePrvg,DaUseNote.XCurrent,DaUseNote.XStatus FROM DaUseNote WHERE IDX=" + iID;
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT DaUseNote.IDX,DaUseNote.XSource_IDX,DaUseNote.XParent_IDX,DaUseNote.XParent_TBL,DaUseNote.XParent_OBJ,DaUseNote.XCreateTime,DaUseNote.XTime,DaUseNote.XOwner,DaUseNote.XReadPrvg,DaUseNote.XWritePrvg,DaUseNote.XCurrent,DaUseNote.XStatus from DaUseNote where XParent_IDX = " + iPar + " AND XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// sFilter is appended directly after the table name, so it must supply its own WHERE.
		/// Example: "WHERE XParent_IDX = 3" yields "... from DaUseNote WHERE XParent_IDX = 3 AND
		/// DaUseNote.XCurrent = 1"; an empty filter just adds the XCurrent condition.
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string query = "SELECT DaUseNote.IDX,DaUseNote.XSource_IDX,DaUseNote.XParent_IDX,DaUseNote.XParent_TBL,DaUseNote.XParent_OBJ,DaUseNote.XCreateTime,DaUseNote.XTime,DaUseNote.XOwner,DaUseNote.XReadPrvg,DaUseNote.XWritePrvg,DaUseNote.XCurrent,DaUseNote.XStatus from DaUseNote ";
			if (sFilter != null && sFilter != "")
			{
				query = query + sFilter + " AND DaUseNote.XCurrent = 1";
			}
			else
			{
				query += " WHERE DaUseNote.XCurrent = 1";
			}
			GetDBHeadbySql(connStr, query, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// The base query already ends in a WHERE clause, so sFilter must begin with a connector
		/// such as AND. Example: distinct with nMax 10 and filter "AND XOwner = 'u'" gives "SELECT
		/// DISTINCT TOP 10 ... WHERE XCurrent = 1 AND XOwner = 'u' AND DaUseNote.XCurrent = 1".
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string query = "SELECT ";
			if (IsDistinct)
			{
				query += " DISTINCT";
			}
			if (nMax > 0)
			{
				query = query + " TOP " + nMax;
			}
			query += " DaUseNote.IDX,DaUseNote.XSource_IDX,DaUseNote.XParent_IDX,DaUseNote.XParent_TBL,DaUseNote.XParent_OBJ,DaUseNote.XCreateTime,DaUseNote.XTime,DaUseNote.XOwner,DaUseNote.XReadPrvg,DaUseNote.XWritePrvg,DaUseNote.XCurrent,DaUseNote.XStatus from DaUseNote WHERE XCurrent = 1 ";
			if (sFilter != null && sFilter != "")
			{
				query = query + sFilter + " AND DaUseNote.XCurrent = 1";
			}
			GetDBHeadbySql(connStr, query, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Every $HEADFIELDS token in sQuery is replaced by the header column list, so the query
		/// yields columns in the order GetDBHeadbySql reads them.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string myQuery = sQuery.Replace("$HEADFIELDS", "DaUseNote.IDX,DaUseNote.XSource_IDX,DaUseNote.XParent_IDX,DaUseNote.XParent_TBL,DaUseNote.XParent_OBJ,DaUseNote.XCreateTime,DaUseNote.XTime,DaUseNote.XOwner,DaUseNote.XReadPrvg,DaUseNote.XWritePrvg,DaUseNote.XCurrent,DaUseNote.XStatus");
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Builds the chain as GetDBbySql does but reads positions 0 to 11 only; note fields of new
		/// nodes stay null and those of this keep their old values.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			DGDaUseNote next = this;
			DGDaUseNote prev = null;
			SqlConnection sqlConnection = new SqlConnection(connStr);
			SqlCommand sqlCommand = new SqlCommand(myQuery, sqlConnection);
			sqlConnection.Open();
			SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
			int rowCount = 0;
			while (sqlDataReader.Read())
			{
				if (rowCount == 0)
				{
					next = this;
				}
				else
				{
					next = new DGDaUseNote();
				}
				rowCount++;
				if (prev != null)
				{
					prev.next = next;
				}
				if (!sqlDataReader.IsDBNull(0))
				{
					next.IDX = sqlDataReader.GetInt32(0);
				}
				if (!sqlDataReader.IsDBNull(1))
				{
					next.XSource_IDX = sqlDataReader.GetInt32(1);
				}
				if (!sqlDataReader.IsDBNull(2))
				{
					next.XParent_IDX = sqlDataReader.GetInt32(2);
				}
				if (!sqlDataReader.IsDBNull(3))
				{
					next.XParent_TBL = sqlDataReader.GetString(3);
				}
				if (!sqlDataReader.IsDBNull(4))
				{
					next.XParent_OBJ = sqlDataReader.GetString(4);
				}
				if (!sqlDataReader.IsDBNull(5))
				{
					next.XCreateTime = sqlDataReader.GetDateTime(5);
				}
				if (!sqlDataReader.IsDBNull(6))
				{
					next.XTime = sqlDataReader.GetDateTime(6);
				}
				if (!sqlDataReader.IsDBNull(7))
				{
					next.XOwner = sqlDataReader.GetString(7);
				}
				if (!sqlDataReader.IsDBNull(8))
				{
					next.XReadPrvg = sqlDataReader.GetInt32(8);
				}
				if (!sqlDataReader.IsDBNull(9))
				{
					next.XWritePrvg = sqlDataReader.GetInt32(9);
				}
				if (!sqlDataReader.IsDBNull(10))
				{
					next.XCurrent = sqlDataReader.GetInt32(10);
				}
				if (!sqlDataReader.IsDBNull(11))
				{
					// The offset is added only when the column is non-null; a NULL status leaves
					// the constructor's Actived value without the offset.
					next.XStatus = sqlDataReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
				}
				prev = next;
			}
			sqlDataReader.Close();
			sqlConnection.Close();
			return 1;
		}

		/// <summary>
		/// Same as the header loader above, and also appends each node to aList in row order; aList
		/// is not cleared first, so earlier entries remain ahead of the new ones.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			DGDaUseNote next = this;
			DGDaUseNote prev = null;
			SqlConnection sqlConnection = new SqlConnection(connStr);
			SqlCommand sqlCommand = new SqlCommand(myQuery, sqlConnection);
			sqlConnection.Open();
			SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
			int rowCount = 0;
			while (sqlDataReader.Read())
			{
				if (rowCount == 0)
				{
					next = this;
				}
				else
				{
					next = new DGDaUseNote();
				}
				rowCount++;
				if (prev != null)
				{
					prev.next = next;
				}
				if (!sqlDataReader.IsDBNull(0))
				{
					next.IDX = sqlDataReader.GetInt32(0);
				}
				if (!sqlDataReader.IsDBNull(1))
				{
					next.XSource_IDX = sqlDataReader.GetInt32(1);
				}
				if (!sqlDataReader.IsDBNull(2))
				{
					next.XParent_IDX = sqlDataReader.GetInt32(2);
				}
				if (!sqlDataReader.IsDBNull(3))
				{
					next.XParent_TBL = sqlDataReader.GetString(3);
				}
				if (!sqlDataReader.IsDBNull(4))
				{
					next.XParent_OBJ = sqlDataReader.GetString(4);
				}
				if (!sqlDataReader.IsDBNull(5))
				{
					next.XCreateTime = sqlDataReader.GetDateTime(5);
				}
				if (!sqlDataReader.IsDBNull(6))
				{
					next.XTime = sqlDataReader.GetDateTime(6);
				}
				if (!sqlDataReader.IsDBNull(7))
				{
					next.XOwner = sqlDataReader.GetString(7);
				}
				if (!sqlDataReader.IsDBNull(8))
				{
					next.XReadPrvg = sqlDataReader.GetInt32(8);
				}
				if (!sqlDataReader.IsDBNull(9))
				{
					next.XWritePrvg = sqlDataReader.GetInt32(9);
				}
				if (!sqlDataReader.IsDBNull(10))
				{
					next.XCurrent = sqlDataReader.GetInt32(10);
				}
				if (!sqlDataReader.IsDBNull(11))
				{
					next.XStatus = sqlDataReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
				}
				aList.Add(next);
				prev = next;
			}
			sqlDataReader.Close();
			sqlConnection.Close();
			return 1;
		}

		/// <summary>
		/// Same as the full loader, and also appends each node to aList in row order without
		/// clearing it first.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			DGDaUseNote next = this;
			DGDaUseNote prev = null;
			SqlConnection sqlConnection = new SqlConnection(connStr);
			SqlCommand sqlCommand = new SqlCommand(myQuery, sqlConnection);
			sqlConnection.Open();
			SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
			int rowCount = 0;
			while (sqlDataReader.Read())
			{
				if (rowCount == 0)
				{
					next = this;
				}
				else
				{
					next = new DGDaUseNote();
				}
				rowCount++;
				if (prev != null)
				{
					prev.next = next;
				}
				if (!sqlDataReader.IsDBNull(0))
				{
					next.IDX = sqlDataReader.GetInt32(0);
				}
				if (!sqlDataReader.IsDBNull(1))
				{
					next.XSource_IDX = sqlDataReader.GetInt32(1);
				}
				if (!sqlDataReader.IsDBNull(2))
				{
					next.XParent_IDX = sqlDataReader.GetInt32(2);
				}
				if (!sqlDataReader.IsDBNull(3))
				{
					next.XParent_TBL = sqlDataReader.GetString(3);
				}
				if (!sqlDataReader.IsDBNull(4))
				{
					next.XParent_OBJ = sqlDataReader.GetString(4);
				}
				if (!sqlDataReader.IsDBNull(5))
				{
					next.XCreateTime = sqlDataReader.GetDateTime(5);
				}
				if (!sqlDataReader.IsDBNull(6))
				{
					next.XTime = sqlDataReader.GetDateTime(6);
				}
				if (!sqlDataReader.IsDBNull(7))
				{
					next.XOwner = sqlDataReader.GetString(7);
				}
				if (!sqlDataReader.IsDBNull(8))
				{
					next.XReadPrvg = sqlDataReader.GetInt32(8);
				}
				if (!sqlDataReader.IsDBNull(9))
				{
					next.XWritePrvg = sqlDataReader.GetInt32(9);
				}
				if (!sqlDataReader.IsDBNull(10))
				{
					next.XCurrent = sqlDataReader.GetInt32(10);
				}
				if (!sqlDataReader.IsDBNull(11))
				{
					next.XStatus = sqlDataReader.GetInt32(11);
				}
				if (!sqlDataReader.IsDBNull(12))
				{
					next.DaUseNote_From = sqlDataReader.GetString(12);
				}
				if (!sqlDataReader.IsDBNull(13))
				{
					next.DaUseNote_Value = sqlDataReader.GetString(13);
				}
				aList.Add(next);
				prev = next;
			}
			sqlDataReader.Close();
			sqlConnection.Close();
			return 1;
		}

		/// <summary>
		/// Walks next until the tail; a single node returns itself.
		/// </summary>
		public DGDaUseNote GetLast()
		{
			DGDaUseNote next = this;
			while (true)
			{
				if (next.next == null)
				{
					return next;
				}
				next = next.next;
			}
		}

		/// <summary>
		/// Copies every field except IDX from the bp chain into this node and new nodes linked
		/// after it, returning 0 for a null source and 1 otherwise. The head keeps its own IDX and
		/// new nodes get 0. If bp has one node, this.next is left as it was.
		/// </summary>
		public int XCopy(DGDaUseNote bp)
		{
			if (bp == null)
				return 0;
			int count = 0;
			DGDaUseNote prev = null;
			DGDaUseNote target = this;
			for (DGDaUseNote next = bp; next != null; next = next.next)
			{
				// The first source node is written into this instance; later ones each get a new
				// node.
				if (count != 0)
				{
					target = new DGDaUseNote();
					prev.next = target;
				}
				count++;
				target.XSource_IDX = next.XSource_IDX;
				target.XParent_IDX = next.XParent_IDX;
				target.XParent_TBL = next.XParent_TBL;
				target.XParent_OBJ = next.XParent_OBJ;
				target.XCreateTime = next.XCreateTime;
				target.XTime = next.XTime;
				target.XOwner = next.XOwner;
				target.XReadPrvg = next.XReadPrvg;
				target.XWritePrvg = next.XWritePrvg;
				target.XCurrent = next.XCurrent;
				target.XStatus = next.XStatus;
				target.DaUseNote_From = next.DaUseNote_From;
				target.DaUseNote_Value = next.DaUseNote_Value;
				prev = target;
			}
			return 1;
		}

		/// <summary>
		/// Produces an indented text dump of this node and the nodes after it, separated by a blank
		/// line; iopt above zero adds the header fields. A node with IDX of zero or less returns
		/// empty text for itself and every node after it, so keys 5, 0, 7 print only 5.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string text = "";
			if (IDX <= 0)
				return text;
			string indent = "";
			for (int i = 0; i < nind; i++)
			{
				indent += " ";
			}
			text = text + indent + "*IDX: " + IDX + "\r\n";
			if (iopt > 0)
			{
				text = text + indent + "XSource_IDX: " + XSource_IDX + "\r\n";
				text = text + indent + "XParent_IDX: " + XParent_IDX + "\r\n";
				text = text + indent + "XParent_TBL: " + XParent_TBL + "\r\n";
				text = text + indent + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime.HasValue)
				{
					// Concat formats the nullable time with its ToString in the current culture.
					text = string.Concat(text, indent, "XCreateTime: ", XCreateTime, "\r\n");
				}
				if (XTime.HasValue)
				{
					text = string.Concat(text, indent, "XTime: ", XTime, "\r\n");
				}
				if (XOwner != null)
					text = text + indent + "XOwner: " + XOwner + "\r\n";
				text = text + indent + "XReadPrvg: " + XReadPrvg + "\r\n";
				text = text + indent + "XWritePrvg: " + XWritePrvg + "\r\n";
				text = text + indent + "XCurrent: " + XCurrent + "\r\n";
				text = text + indent + "XStatus: " + XStatus + "\r\n";
			}
			text = text + indent + "DaUseNote_From: " + DaUseNote_From + "\r\n";
			text = text + indent + "DaUseNote_Value: " + DaUseNote_Value + "\r\n";
			if (next != null)
			{
				text = text + "\r\n" + next.ToString(nind, iopt);
			}
			return text;
		}

		/// <summary>
		/// Renders each node as three HTML paragraphs with a link whose target is "DGDaUseNote:"
		/// plus the key; note fields are HTML-encoded and nind is turned into that many
		/// non-breaking spaces. The same key rule as ToString ends the output.
		/// </summary>
		public string ToHTML(int nind)
		{
			string text = "";
			if (IDX <= 0)
				return text;
			string indent = "";
			for (int i = 0; i < nind; i++)
			{
				indent += "&nbsp;";
			}
			text = text + "<P class=\"MsoNormal\"><span>" + indent + "<b>*DaUseNote: </b></span><a href=\"DGDaUseNote:" + IDX + "\">" + IDX + "</a></P>";
			text = text + "<P class=\"MsoNormal\"><span>" + indent + "&nbsp;&nbsp;<b>DaUseNote_From: </b>" + System.Net.WebUtility.HtmlEncode(DaUseNote_From) + "</span></P>";
			text = text + "<P class=\"MsoNormal\"><span>" + indent + "&nbsp;&nbsp;<b>DaUseNote_Value: </b>" + System.Net.WebUtility.HtmlEncode(DaUseNote_Value) + "</span></P>";
			if (next != null)
			{
				text += next.ToHTML(nind);
			}
			return text;
		}

		/// <summary>
		/// Writes a tag line of the form "*DaUseNote:&lt;&lt;12@DGDaUseNote:12&gt;&gt;" for key 12,
		/// then the two note fields; nodes follow one another with no blank line between them, and
		/// a node with IDX of zero or less ends the output.
		/// </summary>
		public string ToTagString(int nind)
		{
			string text = "";
			if (IDX <= 0)
				return text;
			string indent = "";
			for (int i = 0; i < nind; i++)
			{
				indent += " ";
			}
			text = text + indent + "*DaUseNote:<<" + IDX + "@DGDaUseNote:" + IDX + ">>\r\n";
			text = text + indent + "  DaUseNote_From: " + DaUseNote_From + "\r\n";
			text = text + indent + "  DaUseNote_Value: " + DaUseNote_Value + "\r\n";
			if (next != null)
			{
				text += next.ToTagString(nind);
			}
			return text;
		}
	}
}
