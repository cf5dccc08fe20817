/*
 * Maps doctor records between SQL Server and memory, and renders them as XML, plain text, HTML or
 * a tagged text form. Records form a singly linked chain through next. The loaders turn each
 * result row into a node, reusing the called object as the head, and the write and render methods
 * walk that chain from the head. Writes go through stored procedures whose return value becomes
 * each node's IDX, while reads run SQL text whose columns are mapped by ordinal position. The
 * header loaders fill only the first eight columns and mark the status with
 * RecordStatusEnum.HeaderOnly.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Patient
{
	/// <summary>
	/// Marked serializable, so serializers that honour this attribute carry the whole chain
	/// reachable through next along with the head.
	/// </summary>
	[Serializable]
	public class MDDoctor
	{
		// COLUMNS 
		public int IDX = 0;
		/// <summary>
		/// Parent key. GetDBbyPar selects rows by it, and GetDBx uses it to gather the siblings of
		/// one row.
		/// </summary>
		public int XParent_IDX = 0;
		public DateTime? XCreateTime = null;
		public DateTime? XTime = null;
		public int XReadPrvg;
		public int XWritePrvg;
		/// <summary>
		/// The field initialisers, the constructor and Init all set the same current and active
		/// defaults. Several queries in this class select only rows with XCurrent = 1.
		/// </summary>
		public int XCurrent = (int)MDGVar.XCurrent.Current;
		public int XStatus = (int)RecordStatusEnum.Actived;
		public int ID = 0;
		public string Name = null;
		public string Sex = null;
		public string BirthDay = null;
		public int Age = 0;
		public string Address = null;
		public string Phone = null;
		public string Note = null;
		public string Speciality = null;
		// NEXT LINK	
		public MDDoctor next = null;
		// FUNCTIONS

		public void ResetLink(System.Collections.Generic.List<SubjectXX> aList)
		{
			// Walks the chain from this node. For every node, Speciality and Note are passed by
			// reference to Helper.RemoveLink and then to Helper.SetLink with aList, so each field
			// is rewritten in place; the remove step always runs before the set step.
			MDDoctor p = this;
			for (; p != null; p = p.next)
			{
				Helper.RemoveLink(ref p.Speciality);
				Helper.SetLink(ref p.Speciality, aList);
				Helper.RemoveLink(ref p.Note);
				Helper.SetLink(ref p.Note, aList);
			}
		}

		/// <summary>
		/// Stamps both times with the local clock at construction and copies the read and write
		/// privileges from MDGVar as they stand at that moment, so later changes to MDGVar do not
		/// reach existing objects.
		/// </summary>
		public MDDoctor()
		{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XReadPrvg = MDGVar.ReadPrivilege;
			XWritePrvg = MDGVar.WritePrivilege;
			XCurrent = (int)MDGVar.XCurrent.Current; XStatus = (int)RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Applies the same defaults as the constructor to an existing object, refreshing both
		/// timestamps and the privileges without touching the data fields, IDX or next.
		/// </summary>
		public void Init()
		{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XReadPrvg = MDGVar.ReadPrivilege;
			XWritePrvg = MDGVar.WritePrivilege;
			XCurrent = (int)MDGVar.XCurrent.Current; XStatus = (int)RecordStatusEnum.Actived;
		}


		/// <summary>
		/// Builds one MDDoctor element holding a self-closing MDDoctortop element whose attributes
		/// are the fields. An iHead above zero adds the header attributes, strings pass through
		/// SecurityElement.Escape, and null strings are left out. With iOne at 0 the rest of the
		/// chain is appended recursively with an empty tag, so sTag wraps the whole chain once.
		/// Example: sTag List, iOne 0 and two nodes give &lt;List&gt; &lt;MDDoctor&gt; ...
		/// &lt;/MDDoctor&gt;  &lt;MDDoctor&gt; ... &lt;/MDDoctor&gt; &lt;/List&gt;.
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string e = "";
			if (sTag != "" && sTag != null) { e += "<" + sTag + "> "; }
			e += "<MDDoctor> ";
			e += "<MDDoctortop ";
			e += "IDX='" + IDX + "' ";
			if (iHead > 0)
			{
				e += "XParent_IDX='" + XParent_IDX + "' ";
				// The nullable DateTime values are turned into text by string concatenation, so
				// their format follows the current culture.
				if (XCreateTime != null) e += "XCreateTime='" + XCreateTime + "' ";
				if (XTime != null) e += "XTime='" + XTime + "' ";
				e += "XReadPrvg='" + XReadPrvg + "' ";
				e += "XWritePrvg='" + XWritePrvg + "' ";
				e += "XCurrent='" + XCurrent + "' ";
				e += "XStatus='" + XStatus + "' ";
			}
			e += "ID='" + ID + "' ";
			if (Name != null) e += "Name='" + System.Security.SecurityElement.Escape(Name) + "' ";
			if (Sex != null) e += "Sex='" + System.Security.SecurityElement.Escape(Sex) + "' ";
			if (BirthDay != null) e += "BirthDay='" + System.Security.SecurityElement.Escape(BirthDay) + "' ";
			e += "Age='" + Age + "' ";
			if (Address != null) e += "Address='" + System.Security.SecurityElement.Escape(Address) + "' ";
			if (Phone != null) e += "Phone='" + System.Security.SecurityElement.Escape(Phone) + "' ";
			if (Note != null) e += "Note='" + System.Security.SecurityElement.Escape(Note) + "' ";
			if (Speciality != null) e += "Speciality='" + System.Security.SecurityElement.Escape(Speciality) + "' ";
			e += "/>";
			e += "</MDDoctor> ";
			if (iOne == 0 && next != null) e += " " + next.ToXML(0, "", iHead);
			if (sTag != "" && sTag != null) { e += "</" + sTag + "> "; }
			return e;
		}

		/// <summary>
		/// Inserts every node of the chain through the DoctorAdd procedure, using one connection
		/// per node, and stores each procedure return value in that node's IDX. The result is the
		/// first positive id seen. Example: ids 0, 7, 9 give jj the values 0, 7, 7, so 7 is
		/// returned; if no id is positive, the last id is returned.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int id;
			int jj = 0;
			string procName = "";
			for (MDDoctor p = this; p != null; p = p.next)
			{
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand Cmd = new SqlCommand("DoctorAdd", conn);
				Cmd.CommandType = CommandType.StoredProcedure;
				// The procedure's RETURN_VALUE parameter carries the new key and must be declared
				// so that ExecuteNonQuery fills it.
				SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;
				Cmd.Parameters.Add(paramReturnValue);
				// INPUT PARAMETERS 
				SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				paramXParent_IDX.Value = p.XParent_IDX;
				Cmd.Parameters.Add(paramXParent_IDX);
				SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				// Null fields are sent as DBNull.Value so the column receives SQL NULL; a C# null
				// Value would leave the parameter without a value.
				if (p.XCreateTime == null)
					paramXCreateTime.Value = DBNull.Value;
				else paramXCreateTime.Value = p.XCreateTime;
				Cmd.Parameters.Add(paramXCreateTime);
				SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (p.XTime == null)
					paramXTime.Value = DBNull.Value;
				else paramXTime.Value = p.XTime;
				Cmd.Parameters.Add(paramXTime);
				SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				paramXReadPrvg.Value = p.XReadPrvg;
				Cmd.Parameters.Add(paramXReadPrvg);
				SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				paramXWritePrvg.Value = p.XWritePrvg;
				Cmd.Parameters.Add(paramXWritePrvg);
				SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				paramXCurrent.Value = p.XCurrent;
				Cmd.Parameters.Add(paramXCurrent);
				SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				paramXStatus.Value = p.XStatus;
				Cmd.Parameters.Add(paramXStatus);
				SqlParameter paramID = new SqlParameter("@ID", SqlDbType.Int, 4);
				paramID.Value = p.ID;
				Cmd.Parameters.Add(paramID);
				SqlParameter paramName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
				if (p.Name == null)
					paramName.Value = DBNull.Value;
				else paramName.Value = p.Name;
				Cmd.Parameters.Add(paramName);
				SqlParameter paramSex = new SqlParameter("@Sex", SqlDbType.NVarChar, 24);
				if (p.Sex == null)
					paramSex.Value = DBNull.Value;
				else paramSex.Value = p.Sex;
				Cmd.Parameters.Add(paramSex);
				SqlParameter paramBirthDay = new SqlParameter("@BirthDay", SqlDbType.NVarChar, 32);
				if (p.BirthDay == null)
					paramBirthDay.Value = DBNull.Value;
				else paramBirthDay.Value = p.BirthDay;
				Cmd.Parameters.Add(paramBirthDay);
				SqlParameter paramAge = new SqlParameter("@Age", SqlDbType.Int, 4);
				paramAge.Value = p.Age;
				Cmd.Parameters.Add(paramAge);
				SqlParameter paramAddress = new SqlParameter("@Address", SqlDbType.NVarChar, 256);
				if (p.Address == null)
					paramAddress.Value = DBNull.Value;
				else paramAddress.Value = p.Address;
				Cmd.Parameters.Add(paramAddress);
				SqlParameter paramPhone = new SqlParameter("@Phone", SqlDbType.NVarChar, 128);
				if (p.Phone == null)
					paramPhone.Value = DBNull.Value;
				else paramPhone.Value = p.Phone;
				Cmd.Parameters.Add(paramPhone);
				// Note is sent as NText with no size, so its length is not capped. The NVarChar
				// sizes of 128, 24, 32, 256 and 512 limit how much of each other string is
				// transmitted.
				SqlParameter paramNote = new SqlParameter("@Note", SqlDbType.NText);
				if (p.Note == null)
					paramNote.Value = DBNull.Value;
				else paramNote.Value = p.Note;
				Cmd.Parameters.Add(paramNote);
				SqlParameter paramSpeciality = new SqlParameter("@Speciality", SqlDbType.NVarChar, 512);
				if (p.Speciality == null)
					paramSpeciality.Value = DBNull.Value;
				else paramSpeciality.Value = p.Speciality;
				Cmd.Parameters.Add(paramSpeciality);
				conn.Open(); Cmd.ExecuteNonQuery();
				// The return value is read after Close; it was already filled when ExecuteNonQuery
				// finished.
				conn.Close(); id = (int) paramReturnValue.Value;
				p.IDX = id;
				if (fChild)
				{}
				if (!(jj > 0)) jj = id;
			}
			return jj;
		}
		/// <summary>
		/// Runs DoctorCopy for key iIDX with the given XCurrent and XStatus values and returns the
		/// procedure's return value. A key of 0 or less returns 0 without opening a connection. The
		/// method works on iIDX alone and never reads or changes this object's fields.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if (iIDX <= 0) return 0;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand Cmd = new SqlCommand("DoctorCopy", conn);
			Cmd.CommandType = CommandType.StoredProcedure;
			SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			paramReturnValue.Direction = ParameterDirection.ReturnValue;
			Cmd.Parameters.Add(paramReturnValue);
			// INPUT PARAMETERS 
			SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			paramIDX.Value = iIDX;
			Cmd.Parameters.Add(paramIDX);
			SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			paramXCurrent.Value = iCurrent;
			Cmd.Parameters.Add(paramXCurrent);
			SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			paramXStatus.Value = iStatus;
			Cmd.Parameters.Add(paramXStatus);
			conn.Open(); Cmd.ExecuteNonQuery(); int id = (int) paramReturnValue.Value; conn.Close();
			return id;
		}
		/// <summary>
		/// Looks up a current row whose Name equals sName and whose BirthDay equals sContent. Null
		/// is treated as empty, and single quotes are doubled, so a'b becomes 'a''b' inside the
		/// literal. The rows load into a fresh object, leaving this chain untouched. The result is
		/// the first row's IDX, or 0 when no row matches, because the new object's IDX starts at 0.
		/// </summary>
		public int FindByName(string connStr, string sName, string sContent)
		{
			string s = "SELECT * from [Doctor] where XCurrent = 1 AND Name = N'" + (sName ?? "").Replace("'", "''") + "' AND BirthDay = '" + (sContent ?? "").Replace("'", "''") + "'";
			MDDoctor p = new MDDoctor();
			p.GetDBbySql(connStr, s, 0, -1);
			return p.IDX;
		}

		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			MDDoctor p = this;
			int id;
			int jj = 0;
			string procName = "";
			for (; p != null; p = p.next)
			{
				if (fCheckName) { p.IDX = FindByName(connStr, p.Name, p.BirthDay); }
				SqlConnection conn = new SqlConnection(connStr);
				procName = "DoctorAdd"; if (p.IDX > 0) procName = "DoctorEdit";
				SqlCommand Cmd = new SqlCommand(procName, conn);
				Cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;
				Cmd.Parameters.Add(paramReturnValue);
				// INPUT PARAMETERS 
				SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				paramXParent_IDX.Value = p.XParent_IDX;
				Cmd.Parameters.Add(paramXParent_IDX);
				SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (p.XCreateTime == null)
					paramXCreateTime.Value = DBNull.Value;
				else paramXCreateTime.Value = p.XCreateTime;
				Cmd.Parameters.Add(paramXCreateTime);
				SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (p.XTime == null)
					paramXTime.Value = DBNull.Value;
				else paramXTime.Value = p.XTime;
				Cmd.Parameters.Add(paramXTime);
				SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				paramXReadPrvg.Value = p.XReadPrvg;
				Cmd.Parameters.Add(paramXReadPrvg);
				SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				paramXWritePrvg.Value = p.XWritePrvg;
				Cmd.Parameters.Add(paramXWritePrvg);
				SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				paramXCurrent.Value = p.XCurrent;
				Cmd.Parameters.Add(paramXCurrent);
				SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				paramXStatus.Value = p.XStatus;
				Cmd.Parameters.Add(paramXStatus);
				SqlParameter paramID = new SqlParameter("@ID", SqlDbType.Int, 4);
				paramID.Value = p.ID;
				Cmd.Parameters.Add(paramID);
				SqlParameter paramName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
				if (p.Name == null)
					paramName.Value = DBNull.Value;
				else paramName.Value = p.Name;
				Cmd.Parameters.Add(paramName);
				SqlParameter paramSex = new SqlParameter("@Sex", SqlDbType.NVarChar, 24);
				if (p.Sex == null)
					paramSex.Value = DBNull.Value;
				else paramSex.Value = p.Sex;
				Cmd.Parameters.Add(paramSex);
				SqlParameter paramBirthDay = new SqlParameter("@BirthDay", SqlDbType.NVarChar, 32);
				if (p.BirthDay == null)
					paramBirthDay.Value = DBNull.Value;
				else paramBirthDay.Value = p.BirthDay;
				Cmd.Parameters.Add(paramBirthDay);
				SqlParameter paramAge = new SqlParameter("@Age", SqlDbType.Int, 4);
				paramAge.Value = p.Age;
				Cmd.Parameters.Add(paramAge);
				SqlParameter paramAddress = new SqlParameter("@Address", SqlDbType.NVarChar, 256);
				if (p.Address == null)
					paramAddress.Value = DBNull.Value;
				else paramAddress.Value = p.Address;
				Cmd.Parameters.Add(paramAddress);
				SqlParameter paramPhone = new SqlParameter("@Phone", SqlDbType.NVarChar, 128);
				if (p.Phone == null)
					paramPhone.Value = DBNull.Value;
				else paramPhone.Value = p.Phone;
				Cmd.Parameters.Add(paramPhone);
				SqlParameter paramNote = new SqlParameter("@Note", SqlDbType.NText);
				if (p.Note == null)
					paramNote.Value = DBNull.Value;
				else paramNote.Value = p.Note;
				Cmd.Parameters.Add(paramNote);
				SqlParameter paramSpeciality = new SqlParameter("@Speciality", SqlDbType.NVarChar, 512);
				if (p.Speciality == null)
					paramSpeciality.Value = DBNull.Value;
				else paramSpeciality.Value = p.Speciality;
				Cmd.Parameters.Add(paramSpeciality);
				// The key is bound only for the edit procedure, after the shared parameters;
				// DoctorAdd gets no @IDX.
				if (p.IDX > 0)
				{
					SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
					paramIDX.Value = p.IDX;
					Cmd.Parameters.Add(paramIDX);
				}
				conn.Open(); Cmd.ExecuteNonQuery(); conn.Close();
				id = (int) paramReturnValue.Value;
				if (!(jj > 0)) jj = id;
				p.IDX = id;
			}
			// The log line shows the procedure chosen for the last node, together with the ID and
			// Name of the head node and the returned key.
			System.Console.WriteLine("MDDoctor {0} {1} {2} => {3}", procName, ID, Name, jj);
			return jj;
		}

		/// <summary>
		/// Runs DoctorDelete for each node in chain order and returns 1 once all are done. A node
		/// with an IDX of 0 or less ends the walk at once with 0. The nodes before it have already
		/// been deleted, and the nodes after it are not deleted.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
			for (MDDoctor p = this; p != null; p = p.next)
			{
				if (fChild)
				{}
				if (p.IDX <= 0) return 0;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand Cmd = new SqlCommand("DoctorDelete", conn);
				Cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;
				Cmd.Parameters.Add(paramReturnValue);
				SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				paramIDX.Value = p.IDX;
				Cmd.Parameters.Add(paramIDX);
				conn.Open(); Cmd.ExecuteNonQuery(); conn.Close();
			}
			return 1;
		}

		/// <summary>
		/// Starts from the key itself and appends the ID, Name and Sex of each matching current
		/// row, skipping nulls, each after ' : '. Example: iID 5 with one row of ID 12, Name A and
		/// Sex M gives '5 : 12 : A : M', and no row gives just '5'. Name and Sex must be string
		/// columns for GetString to succeed.
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string s = ""+iID;
			string sQuery = "SELECT ID,Name,Sex FROM Doctor WHERE XCurrent=1 AND IDX=" + iID;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand Cmd = new SqlCommand(sQuery, conn);
			conn.Open(); SqlDataReader myReader = Cmd.ExecuteReader();
			while (myReader.Read())
			{
				if (!myReader.IsDBNull(0)) { s += " : " + myReader.GetInt32(0); }
				if (!myReader.IsDBNull(1)) { s += " : " + myReader.GetString(1); }
				if (!myReader.IsDBNull(2)) { s += " : " + myReader.GetString(2); }
			}
			myReader.Close(); conn.Close();
			return s;
		}
		/*
		// READ FROM SQL SERVER TO MDDoctor
		*/
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			// Loads the row with this key into this object and links any further rows after it.
			// XCurrent is not filtered, so non-current rows load too. Always returns 1.
			string sQuery = "SELECT * FROM Doctor WHERE IDX=" + iID;
			GetDBbySql(connStr, sQuery, cLevel, maxLevel);
			return 1;
		}
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			#region
			// Loads the row with key iID plus every other row sharing its XParent_IDX. The IDX !=
			// iID condition keeps the key row from loading twice, and no XCurrent filter is
			// applied.
			string sQuery = "SELECT * FROM Doctor WHERE IDX=" + iID + " UNION " + "ALL SELECT * FROM Doctor WHERE XPARENT_IDX IN " + " (SELECT XPARENT_IDX FROM Doctor WHERE IDX=" + iID + ") AND IDX != " + iID; GetDBbySql(connStr, sQuery, cLevel, maxLevel);
			#endregion
			return 1;
		}
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			#region
			// Loads all current children of parent iPar as a chain headed by this object. With no
			// children, this object keeps its previous values.
			string sQuery = "SELECT * from Doctor where XParent_IDX = " + iPar + " AND XCurrent = 1";
			GetDBbySql(connStr, sQuery, cLevel, maxLevel);
			#endregion
			return 1;
		}
		/// <summary>
		/// Maps result columns by ordinal, so myQuery must return 17 columns in the order IDX,
		/// XParent_IDX, XCreateTime, XTime, XReadPrvg, XWritePrvg, XCurrent, XStatus, ID, Name,
		/// Sex, BirthDay, Age, Address, Phone, Note, Speciality. A column of another type makes its
		/// Get call throw.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			MDDoctor p, pOld = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, conn);
			conn.Open(); SqlDataReader myReader = myCommand.ExecuteReader(); int jxx = 0;
			while (myReader.Read())
			{
				// The first row fills this object and each later row fills a new node linked after
				// the previous one, so three rows give this -> new -> new. Null columns leave the
				// field as it was, which for this object may be a value from before the call. A
				// node's next is only set when a later row follows it.
				if (jxx==0) p=this; else p = new MDDoctor();
				jxx++;
				if (pOld != null) pOld.next = p;
				if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) p.XParent_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) p.XCreateTime = myReader.GetDateTime(2);
				if (!myReader.IsDBNull(3)) p.XTime = myReader.GetDateTime(3);
				if (!myReader.IsDBNull(4)) p.XReadPrvg = myReader.GetInt32(4);
				if (!myReader.IsDBNull(5)) p.XWritePrvg = myReader.GetInt32(5);
				if (!myReader.IsDBNull(6)) p.XCurrent = myReader.GetInt32(6);
				if (!myReader.IsDBNull(7)) p.XStatus = myReader.GetInt32(7);
				if (!myReader.IsDBNull(8)) p.ID = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) p.Name = myReader.GetString(9);
				if (!myReader.IsDBNull(10)) p.Sex = myReader.GetString(10);
				if (!myReader.IsDBNull(11)) p.BirthDay = myReader.GetString(11);
				if (!myReader.IsDBNull(12)) p.Age = myReader.GetInt32(12);
				if (!myReader.IsDBNull(13)) p.Address = myReader.GetString(13);
				if (!myReader.IsDBNull(14)) p.Phone = myReader.GetString(14);
				if (!myReader.IsDBNull(15)) p.Note = myReader.GetString(15);
				if (!myReader.IsDBNull(16)) p.Speciality = myReader.GetString(16);
				pOld = p;
			}
			myReader.Close(); conn.Close();
			return 1;
		}

		/*
		// READ FROM SQL SERVER TO MDDoctor
		*/
		public string GetDBHeadFields()
		{
			// Returns the eight header columns in the order the header loaders read them by
			// ordinal. The same list is written out in GetDBHead, GetDBHeadbyPar,
			// GetDBHeadbyFilter, GetDBHeadbyFilterX and GetDBHeadbySqlX, so a change must be made
			// in all of them.
			return "Doctor.IDX,Doctor.XParent_IDX,Doctor.XCreateTime,Doctor.XTime,Doctor.XReadPrvg,Doctor.XWritePrvg,Doctor.XCurrent,Doctor.XStatus";
		}
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			#region
			string sQuery = "SELECT Doctor.IDX,Doctor.XParent_IDX,Doctor.XCreateTime,Doctor.XTime,Doctor.XReadPrvg,Doctor.XWritePrvg,Doctor.XCurrent,Doctor.XStatus" + " FROM Doctor WHERE IDX=" + iID;
			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
			#endregion
			return 1;
		}
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			#region
			string sQuery = "SELECT Doctor.IDX,Doctor.XParent_IDX,Doctor.XCreateTime,Doctor.XTime,Doctor.XReadPrvg,Doctor.XWritePrvg,Doctor.XCurrent,Doctor.XStatus" + " from Doctor where XParent_IDX = " + iPar + " AND XCurrent = 1";
			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
			#endregion
			return 1;
		}
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			#region
			// sFilter is appended straight after 'from Doctor ', so it must start with its own
			// WHERE. Example: WHERE ID=3 yields ... from Doctor WHERE ID=3 AND Doctor.XCurrent =
			// 1. An empty or null filter selects all current rows.
			string sQuery = "SELECT Doctor.IDX,Doctor.XParent_IDX,Doctor.XCreateTime,Doctor.XTime,Doctor.XReadPrvg,Doctor.XWritePrvg,Doctor.XCurrent,Doctor.XStatus" + " from Doctor ";
			if (sFilter != null && sFilter != "")
				sQuery += sFilter + " AND Doctor.XCurrent = 1";
			else sQuery += " WHERE Doctor.XCurrent = 1";
			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
			#endregion
			return 1;
		}
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			#region
			// Example: IsDistinct true and nMax 10 give SELECT  DISTINCT TOP 10 followed by the
			// header columns; an nMax of 0 or less adds no TOP. The query already has WHERE
			// XCurrent = 1, so a non-empty sFilter must begin with a connective such as AND.
			string sQuery = "SELECT ";
			if (IsDistinct)
				sQuery += " DISTINCT";
			if (nMax>0)
				sQuery += " TOP "+nMax;
			sQuery += " Doctor.IDX,Doctor.XParent_IDX,Doctor.XCreateTime,Doctor.XTime,Doctor.XReadPrvg,Doctor.XWritePrvg,Doctor.XCurrent,Doctor.XStatus" + " from Doctor WHERE XCurrent = 1 ";
			if (sFilter != null && sFilter != "")
				sQuery += sFilter + " AND Doctor.XCurrent = 1";
			else sQuery += " AND Doctor.XCurrent = 1";
			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
			#endregion
			return 1;
		}
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			// Replaces every $HEADFIELDS token in sQuery with the header column list, so SELECT
			// $HEADFIELDS FROM Doctor WHERE ID=3 becomes a header query. sQuery must not be null,
			// since Replace is called on it.
			string myQuery = sQuery.Replace("$HEADFIELDS","Doctor.IDX,Doctor.XParent_IDX,Doctor.XCreateTime,Doctor.XTime,Doctor.XReadPrvg,Doctor.XWritePrvg,Doctor.XCurrent,Doctor.XStatus");
			#region
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			#endregion
			return 1;
		}
		/// <summary>
		/// Builds the chain the same way as GetDBbySql but reads only the first eight columns, so
		/// ID and the data fields of each new node stay at their defaults.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			MDDoctor p, pOld = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, conn);
			conn.Open(); SqlDataReader myReader = myCommand.ExecuteReader(); int jxx = 0;
			while (myReader.Read())
			{
				if (jxx==0) p=this; else p = new MDDoctor();
				jxx++;
				if (pOld != null) pOld.next = p;
				if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) p.XParent_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) p.XCreateTime = myReader.GetDateTime(2);
				if (!myReader.IsDBNull(3)) p.XTime = myReader.GetDateTime(3);
				if (!myReader.IsDBNull(4)) p.XReadPrvg = myReader.GetInt32(4);
				if (!myReader.IsDBNull(5)) p.XWritePrvg = myReader.GetInt32(5);
				if (!myReader.IsDBNull(6)) p.XCurrent = myReader.GetInt32(6);
				// RecordStatusEnum.HeaderOnly is added to the stored status, so the node carries a
				// mark that only the header columns were read. A null status column leaves XStatus
				// unmarked.
				if (!myReader.IsDBNull(7)) p.XStatus = myReader.GetInt32(7)+(int)RecordStatusEnum.HeaderOnly;
				pOld = p;
			}
			myReader.Close(); conn.Close();
			return 1;
		}
		/// <summary>
		/// Works like the GetDBHeadbySql overload without a list, but also adds every node,
		/// including this object, to aList in row order. The list and the chain therefore hold the
		/// same objects.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
		{
			MDDoctor p, pOld = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, conn);
			conn.Open(); SqlDataReader myReader = myCommand.ExecuteReader(); int jxx = 0;
			while (myReader.Read())
			{
				if (jxx==0) p=this; else p = new MDDoctor();
				jxx++;
				if (pOld != null) pOld.next = p;
				if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) p.XParent_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) p.XCreateTime = myReader.GetDateTime(2);
				if (!myReader.IsDBNull(3)) p.XTime = myReader.GetDateTime(3);
				if (!myReader.IsDBNull(4)) p.XReadPrvg = myReader.GetInt32(4);
				if (!myReader.IsDBNull(5)) p.XWritePrvg = myReader.GetInt32(5);
				if (!myReader.IsDBNull(6)) p.XCurrent = myReader.GetInt32(6);
				if (!myReader.IsDBNull(7)) p.XStatus = myReader.GetInt32(7)+(int)RecordStatusEnum.HeaderOnly;
				aList.Add(p);
				pOld = p;
			}
			myReader.Close(); conn.Close();
			return 1;
		}
		/// <summary>
		/// Full-row counterpart of the list overload above: rows are mapped as in GetDBbySql, and
		/// each node is also appended to aList.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
		{
			MDDoctor p, pOld = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, conn);
			conn.Open(); SqlDataReader myReader = myCommand.ExecuteReader(); int jxx = 0;
			while (myReader.Read())
			{
				if (jxx==0) p=this; else p = new MDDoctor();
				jxx++;
				if (pOld != null) pOld.next = p;
				if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) p.XParent_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) p.XCreateTime = myReader.GetDateTime(2);
				if (!myReader.IsDBNull(3)) p.XTime = myReader.GetDateTime(3);
				if (!myReader.IsDBNull(4)) p.XReadPrvg = myReader.GetInt32(4);
				if (!myReader.IsDBNull(5)) p.XWritePrvg = myReader.GetInt32(5);
				if (!myReader.IsDBNull(6)) p.XCurrent = myReader.GetInt32(6);
				if (!myReader.IsDBNull(7)) p.XStatus = myReader.GetInt32(7);
				if (!myReader.IsDBNull(8)) p.ID = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) p.Name = myReader.GetString(9);
				if (!myReader.IsDBNull(10)) p.Sex = myReader.GetString(10);
				if (!myReader.IsDBNull(11)) p.BirthDay = myReader.GetString(11);
				if (!myReader.IsDBNull(12)) p.Age = myReader.GetInt32(12);
				if (!myReader.IsDBNull(13)) p.Address = myReader.GetString(13);
				if (!myReader.IsDBNull(14)) p.Phone = myReader.GetString(14);
				if (!myReader.IsDBNull(15)) p.Note = myReader.GetString(15);
				if (!myReader.IsDBNull(16)) p.Speciality = myReader.GetString(16);
				aList.Add(p);
				pOld = p;
			}
			myReader.Close(); conn.Close();
			return 1;
		}

		/*
		// FUNTION 
		*/
		public MDDoctor GetLast()
		{
			// Follows next until a node has none and returns it; a single node returns itself.
			for (MDDoctor p = this; p != null; p = p.next)
			{
				if (p.next == null) return p;
			}
			return null;
		}

		/// <summary>
		/// Copies every field except IDX from the chain bp into this object and into new nodes
		/// linked after it, one node per source node. Returns 0 for a null bp and 1 otherwise. IDX
		/// keeps its current value on this object and is 0 on new nodes. This object's next is
		/// replaced only when bp has more than one node.
		/// </summary>
		public int XCopy(MDDoctor bp)
		{
			if (bp == null) return 0;
			int j = 0; MDDoctor pOld = null, p1 = this;
			for (MDDoctor p = bp; p != null; p = p.next)
			{
				if (j != 0) { p1 = new MDDoctor (); pOld.next = p1; } j++;
				p1.XParent_IDX = p.XParent_IDX;
				p1.XCreateTime = p.XCreateTime;
				p1.XTime = p.XTime;
				p1.XReadPrvg = p.XReadPrvg;
				p1.XWritePrvg = p.XWritePrvg;
				p1.XCurrent = p.XCurrent;
				p1.XStatus = p.XStatus;
				p1.ID = p.ID;
				p1.Name = p.Name;
				p1.Sex = p.Sex;
				p1.BirthDay = p.BirthDay;
				p1.Age = p.Age;
				p1.Address = p.Address;
				p1.Phone = p.Phone;
				p1.Note = p.Note;
				p1.Speciality = p.Speciality;
				pOld = p1;
			}
			return 1;
		}

		/// <summary>
		/// Returns an empty string for a node whose IDX is 0 or less, which also drops every node
		/// after it. Each line is prefixed with nind spaces, an iopt above zero adds the header
		/// fields, and the next node follows after a blank line. Example: nind 2 gives '  *IDX: 7'.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string s = "";
			if (IDX <= 0) return s;
			string sg = "";
			for (int i = 0; i < nind; i++) sg += " ";
			s += sg + "*IDX: " + IDX + "\r\n";
			if (iopt > 0)
			{
				s += sg + "XParent_IDX: " + XParent_IDX + "\r\n";
				if (XCreateTime != null) s += sg + "XCreateTime: " + XCreateTime + "\r\n";
				if (XTime != null) s += sg + "XTime: " + XTime + "\r\n";
				s += sg + "XReadPrvg: " + XReadPrvg + "\r\n";
				s += sg + "XWritePrvg: " + XWritePrvg + "\r\n";
				s += sg + "XCurrent: " + XCurrent + "\r\n";
				s += sg + "XStatus: " + XStatus + "\r\n";
			}
			s += sg + "ID: " + ID + "\r\n";
			s += sg + "Name: " + Name + "\r\n";
			s += sg + "Sex: " + Sex + "\r\n";
			s += sg + "BirthDay: " + BirthDay + "\r\n";
			s += sg + "Age: " + Age + "\r\n";
			s += sg + "Address: " + Address + "\r\n";
			s += sg + "Phone: " + Phone + "\r\n";
			s += sg + "Note: " + Note + "\r\n";
			s += sg + "Speciality: " + Speciality + "\r\n";
			if (next != null) s += "\r\n" + next.ToString(nind, iopt);
			return s;
		}

		/// <summary>
		/// Renders each field as a MsoNormal paragraph indented by nind non-breaking spaces. Text
		/// fields are HTML-encoded, and IDX appears as a link with the MDDoctor: prefix. The rest
		/// of the chain follows directly, and an IDX of 0 or less stops the output at that node.
		/// </summary>
		public string ToHTML(int nind)
		{
			string s = "";
			if (IDX <= 0) return s;
			string sg = "";
			for (int i = 0; i < nind; i++) sg += "&nbsp;";
			s += "<P class=\"MsoNormal\"><span>" + sg + "<b>*Doctor: </b></span><a href=\"MDDoctor:" + IDX + "\">" + IDX + "</a></P>";
			s += "<P class=\"MsoNormal\"><span>" + sg + "&nbsp;&nbsp;<b>ID: </b>" + ID + "</span></P>";
			s += "<P class=\"MsoNormal\"><span>" + sg + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(Name) + "</span></P>";
			s += "<P class=\"MsoNormal\"><span>" + sg + "&nbsp;&nbsp;<b>Sex: </b>" + System.Net.WebUtility.HtmlEncode(Sex) + "</span></P>";
			s += "<P class=\"MsoNormal\"><span>" + sg + "&nbsp;&nbsp;<b>BirthDay: </b>" + System.Net.WebUtility.HtmlEncode(BirthDay) + "</span></P>";
			s += "<P class=\"MsoNormal\"><span>" + sg + "&nbsp;&nbsp;<b>Age: </b>" + Age + "</span></P>";
			s += "<P class=\"MsoNormal\"><span>" + sg + "&nbsp;&nbsp;<b>Address: </b>" + System.Net.WebUtility.HtmlEncode(Address) + "</span></P>";
			s += "<P class=\"MsoNormal\"><span>" + sg + "&nbsp;&nbsp;<b>Phone: </b>" + System.Net.WebUtility.HtmlEncode(Phone) + "</span></P>";
			s += "<P class=\"MsoNormal\"><span>" + sg + "&nbsp;&nbsp;<b>Note: </b>" + System.Net.WebUtility.HtmlEncode(Note) + "</span></P>";
			s += "<P class=\"MsoNormal\"><span>" + sg + "&nbsp;&nbsp;<b>Speciality: </b>" + System.Net.WebUtility.HtmlEncode(Speciality) + "</span></P>";
			if (next != null) s += next.ToHTML(nind);
			return s;
		}
		public string ToTagString(int nind)
		{
			string s = "";
			if (IDX <= 0) return s;
			string sg = "";
			for (int i = 0; i < nind; i++) sg += " ";
			// Example: IDX 7 and nind 0 give *Doctor:<<7@MDDoctor:7>> on the first line, followed
			// by the fields indented two more spaces; an IDX of 0 or less stops the output as in
			// ToString.
			s += sg + "*Doctor:<<" + IDX + "@MDDoctor:" + IDX + ">>\r\n";
			s += sg + "  ID: " + ID + "\r\n";
			s += sg + "  Name: " + Name + "\r\n";
			s += sg + "  Sex: " + Sex + "\r\n";
			s += sg + "  BirthDay: " + BirthDay + "\r\n";
			s += sg + "  Age: " + Age + "\r\n";
			s += sg + "  Address: " + Address + "\r\n";
			s += sg + "  Phone: " + Phone + "\r\n";
			s += sg + "  Note: " + Note + "\r\n";
			s += sg + "  Speciality: " + Speciality + "\r\n";
			if (next != null) s += next.ToTagString(nind);
			return s;
		}
	} ;
}
