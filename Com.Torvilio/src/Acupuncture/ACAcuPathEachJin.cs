/*
 * Maps rows of the AcuPathEachJin table onto ACAcuPathEachJin instances and strings several rows
 * together as a singly linked list through next. Readers run a query, fill this instance from the
 * first row and append a new instance for each further row. The full readers take 25 columns by
 * position; the head readers take the first 13 and add the HeaderOnly offset to XStatus. AddDB,
 * EditDB and DeleteDB walk that list and call one stored procedure per node, each on its own
 * connection, while CopyDB acts on a single IDX. The print methods render a node and then recurse
 * down next.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;
using System.Collections.Generic;

namespace Com.Torvilio.Acupuncture
{
	/// <summary>
	/// Object Definition for Class ACAcuPathEachJin
	/// </summary>
 	[Serializable]
 	public class ACAcuPathEachJin
	{
		#region Public Property


		/// <summary>
		/// AcuPathEachJin.IDX
		/// </summary>
		public int IDX;

		/// <summary>
		/// AcuPathEachJin.XSource_IDX
		/// </summary>
		public int XSource_IDX;

		/// <summary>
		/// AcuPathEachJin.XParent_IDX
		/// </summary>
		public int XParent_IDX;

		/// <summary>
		/// AcuPathEachJin.XParent_TBL
		/// </summary>
		public string XParent_TBL;

		/// <summary>
		/// AcuPathEachJin.XParent_OBJ
		/// </summary>
		public string XParent_OBJ;

		/// <summary>
		/// AcuPathEachJin.XCreateTime
		/// </summary>
		public DateTime? XCreateTime;

		/// <summary>
		/// AcuPathEachJin.XTime
		/// </summary>
		public DateTime? XTime;

		/// <summary>
		/// AcuPathEachJin.XOwner
		/// </summary>
		public string XOwner;

		/// <summary>
		/// AcuPathEachJin.XReadPrvg
		/// </summary>
		public int XReadPrvg;

		/// <summary>
		/// AcuPathEachJin.XWritePrvg
		/// </summary>
		public int XWritePrvg;

		/// <summary>
		/// AcuPathEachJin.XCurrent
		/// </summary>
		public int XCurrent;

		/// <summary>
		/// AcuPathEachJin.XStatus
		/// </summary>
		public int XStatus;

		/// <summary>
		/// AcuPathEachJin.JinName
		/// </summary>
		public string JinName;

		/// <summary>
		/// AcuPathEachJin.JinCirculate
		/// </summary>
		public string JinCirculate;

		/// <summary>
		/// AcuPathEachJin.JinBasePoint
		/// </summary>
		public string JinBasePoint;

		/// <summary>
		/// AcuPathEachJin.JinJoinPoint
		/// </summary>
		public string JinJoinPoint;

		/// <summary>
		/// AcuPathEachJin.JinFootNote
		/// </summary>
		public string JinFootNote;

		/// <summary>
		/// AcuPathEachJin.JinExplain
		/// </summary>
		public string JinExplain;

		/// <summary>
		/// AcuPathEachJin.JinSymptom
		/// </summary>
		public string JinSymptom;

		/// <summary>
		/// AcuPathEachJin.JinFootNote2
		/// </summary>
		public string JinFootNote2;

		/// <summary>
		/// AcuPathEachJin.JinExplain2
		/// </summary>
		public string JinExplain2;

		/// <summary>
		/// AcuPathEachJin.JinNote
		/// </summary>
		public string JinNote;

		/// <summary>
		/// AcuPathEachJin.JinFunction
		/// </summary>
		public string JinFunction;

		/// <summary>
		/// AcuPathEachJin.JinPictureFile
		/// </summary>
		public string JinPictureFile;

		/// <summary>
		/// AcuPathEachJin.JinVideoFile
		/// </summary>
		public string JinVideoFile;

		/// <summary>
		/// Link to the following row of the same result or batch; null marks the tail. The readers
		/// set it as rows arrive, and ResetLink, AddDB, EditDB, DeleteDB, ToXML and the print
		/// methods follow it, so one call on the head acts on the whole chain.
		/// </summary>
		public ACAcuPathEachJin next;

		/// <summary>
		/// Walks the chain from this node. For nine of the text fields it passes the field by
		/// reference to Helper.RemoveLink and then to Helper.SetLink with aList, so either helper
		/// may replace the string held on the node. JinName, JinFunction, JinPictureFile and
		/// JinVideoFile are not passed to either helper.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList)
		{
			for (ACAcuPathEachJin p = this; p != null; p = p.next)
			{
				// Each field goes through RemoveLink before SetLink, so SetLink receives the
				// string as RemoveLink left it; swapping the pair would hand RemoveLink the output
				// of SetLink instead.
				Helper.RemoveLink(ref p.JinCirculate);
				Helper.SetLink(ref p.JinCirculate, aList);
				Helper.RemoveLink(ref p.JinBasePoint);
				Helper.SetLink(ref p.JinBasePoint, aList);
				Helper.RemoveLink(ref p.JinJoinPoint);
				Helper.SetLink(ref p.JinJoinPoint, aList);
				Helper.RemoveLink(ref p.JinFootNote);
				Helper.SetLink(ref p.JinFootNote, aList);
				Helper.RemoveLink(ref p.JinExplain);
				Helper.SetLink(ref p.JinExplain, aList);
				Helper.RemoveLink(ref p.JinSymptom);
				Helper.SetLink(ref p.JinSymptom, aList);
				Helper.RemoveLink(ref p.JinFootNote2);
				Helper.SetLink(ref p.JinFootNote2, aList);
				Helper.RemoveLink(ref p.JinExplain2);
				Helper.SetLink(ref p.JinExplain2, aList);
				Helper.RemoveLink(ref p.JinNote);
				Helper.SetLink(ref p.JinNote, aList);
			}
		}

		#endregion

		/// <summary>
		/// Parent record, left null until GetParentData loads it; no other method in this class
		/// assigns it.
		/// </summary>
		public ACAcuPathEachSubSection aParent = null;

		#region Constructors and Init methods
		/// <summary>
		/// Stamps the audit fields for a new record: both timestamps come from the clock, and
		/// owner, privileges, current flag and status come from the MDGVar globals as they stand at
		/// construction, so later changes to those globals do not reach this instance. Readers
		/// create further chain nodes through this constructor, so any column read as NULL leaves
		/// these stamped values in place.
		/// </summary>
		public ACAcuPathEachJin()
		{
			// Two separate DateTime.Now calls, so XCreateTime and XTime can differ by the time
			// that passes between them.
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Re-stamps the same seven audit fields as the constructor on an existing instance and
		/// leaves IDX, the parent fields, the text fields and next untouched.
		/// </summary>
		public void Init()
		{
			XCreateTime = System.DateTime.Now;
			XTime = System.DateTime.Now;
			XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}
		#endregion Constructors and Init methods

		#region GetXXXX methods

		/// <summary>
		/// Loads the parent record into aParent only when XParent_IDX is positive, passing the
		/// level arguments through to the parent's GetDB. With zero or a negative value, aParent
		/// keeps whatever it held before, which is null on a fresh instance.
		/// </summary>
		public void GetParentData(String connStr, int cLevel, int maxLevel)
		{
			if ( XParent_IDX > 0 )
			{
				aParent = new ACAcuPathEachSubSection();
				aParent.GetDB(connStr,XParent_IDX,cLevel,maxLevel);
			}
		}

		/// <summary>
		/// Returns an empty string without touching the database when there is no positive parent
		/// key; otherwise a throwaway parent instance builds the display string for XParent_IDX.
		/// </summary>
		public string GetParentStr(String connStr)
		{
			if ( XParent_IDX <= 0 ) return "";
			ACAcuPathEachSubSection aP = new ACAcuPathEachSubSection();
			return aP.GetDisplayStr(connStr,XParent_IDX);
		}

		/// <summary>
		/// Builds an XML fragment by string concatenation. A non-empty sTag wraps the output, iHead
		/// above zero adds the audit attributes, and iOne equal to zero appends the rest of the
		/// chain. For a two-node chain with sTag R and iOne 0, the result is an R element holding
		/// two ACAcuPathEachJin elements, each with one self-closing ACAcuPathEachJintop element
		/// whose attributes carry the field values.
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{		
			string slXML = "";
			if (sTag != "" && sTag != null ) 
					slXML += "<" + sTag + "> "; 
			slXML += "<ACAcuPathEachJin> ";
			slXML += "<ACAcuPathEachJintop ";
			// IDX is always written, whatever iHead is, so every element can be matched back to
			// its row.
			slXML += "IDX='" + this.IDX.ToString() + "' ";
			// With iHead of zero or below, only IDX and the non-null text fields appear.
			if (iHead > 0)
			{
				slXML += "XSource_IDX='" + this.XSource_IDX.ToString() + "' ";
				slXML += "XParent_IDX='" + this.XParent_IDX.ToString() + "' ";
				slXML += "XParent_TBL='" + this.XParent_TBL + "' ";
				slXML += "XParent_OBJ='" + this.XParent_OBJ + "' ";
				// The nullable timestamps are written only when set, formatted by
				// DateTime.ToString in the current culture; XOwner likewise appears only when not
				// null.
				if ( this.XCreateTime != null)
					slXML += "XCreateTime='" + this.XCreateTime.ToString() + "' ";
				if ( this.XTime != null)
					slXML += "XTime='" + this.XTime.ToString() + "' ";
				if ( this.XOwner != null)
					slXML += "XOwner='" + this.XOwner + "' ";
				slXML += "XReadPrvg='" + this.XReadPrvg.ToString() + "' ";
				slXML += "XWritePrvg='" + this.XWritePrvg.ToString() + "' ";
				slXML += "XCurrent='" + this.XCurrent.ToString() + "' ";
				slXML += "XStatus='" + this.XStatus.ToString() + "' ";
			}
			// Text fields go through SecurityElement.Escape, which turns the XML special
			// characters, including the single quote that delimits the attribute, into entities. A
			// null field is left out entirely rather than written as an empty attribute.
			if (this.JinName != null)
				slXML += "JinName='" + System.Security.SecurityElement.Escape(this.JinName) + "' ";
				
				if (this.JinCirculate != null)
				slXML += "JinCirculate='" + System.Security.SecurityElement.Escape(this.JinCirculate) + "' ";

				if (this.JinBasePoint != null)
				slXML += "JinBasePoint='" + System.Security.SecurityElement.Escape(this.JinBasePoint) + "' ";

				if (this.JinJoinPoint != null)
				slXML += "JinJoinPoint='" + System.Security.SecurityElement.Escape(this.JinJoinPoint) + "' ";

				if (this.JinFootNote != null)
				slXML += "JinFootNote='" + System.Security.SecurityElement.Escape(this.JinFootNote) + "' ";

				if (this.JinExplain != null)
				slXML += "JinExplain='" + System.Security.SecurityElement.Escape(this.JinExplain) + "' ";

				if (this.JinSymptom != null)
				slXML += "JinSymptom='" + System.Security.SecurityElement.Escape(this.JinSymptom) + "' ";

				if (this.JinFootNote2 != null)
				slXML += "JinFootNote2='" + System.Security.SecurityElement.Escape(this.JinFootNote2) + "' ";

				if (this.JinExplain2 != null)
				slXML += "JinExplain2='" + System.Security.SecurityElement.Escape(this.JinExplain2) + "' ";

				if (this.JinNote != null)
				slXML += "JinNote='" + System.Security.SecurityElement.Escape(this.JinNote) + "' ";

				if (this.JinFunction != null)
				slXML += "JinFunction='" + System.Security.SecurityElement.Escape(this.JinFunction) + "' ";

				if (this.JinPictureFile != null)
				slXML += "JinPictureFile='" + System.Security.SecurityElement.Escape(this.JinPictureFile) + "' ";

				if (this.JinVideoFile != null)
				slXML += "JinVideoFile='" + System.Security.SecurityElement.Escape(this.JinVideoFile) + "' ";

			// The top element closes itself, so all data sits in attributes and the element has no
			// content.
			slXML += "/>";
			slXML += "</ACAcuPathEachJin> ";
			// The recursive call passes an empty tag, so the sTag wrapper appears only once,
			// around the whole chain, and its closing tag is added after all following nodes.
			if (iOne == 0 && next != null) slXML += " " + next.ToXML(iOne,"",iHead);
			if (sTag != "" && sTag != null ) 
				slXML += "</" + sTag + "> "; 
			return slXML;
		}
		#endregion GetXXXX methods
	
		#region AddDB
		/// <summary>
		/// Create one row into AcuPathEachJin with the values given.
		///		<br>function: int AddDB(String connStr, bool fChild, bool fCheckName)</br>
		///		<br>input: connStr= connection String; fChild= get children(no use); fCheckName= check duplicate name</br> 
		///		<br>output: return 0= fail, >0 success and this is new IDX </br>
		/// </summary>
		public int AddDB(String connStr, bool fChild, bool fCheckName)
		{
            // Inserts every node of the chain through the AcuPathEachJinAdd procedure and stores
            // each returned value in that node's IDX.
            ACAcuPathEachJin ap = this;
            int retval = 0;
            int firstNode = 0;
            string act = "";
            // Every node is inserted under the head's parent. kParent is read once before the loop
            // and written into each node, so a chain whose head has XParent_IDX 7 and whose later
            // nodes have 0 and 9 ends up with all three rows and all three nodes at parent 7.
            int kParent = XParent_IDX;

            for (; ap != null; ap = ap.next)
            {
                ap.XParent_IDX = kParent;            
                // Each node gets its own connection and command, opened just before execution and
                // closed just after, so a long chain makes one round trip per node.
                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("AcuPathEachJinAdd", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // The procedure's return code comes back through this parameter and is taken as
                // the new row's IDX.
                SqlParameter parameterRETURN_VALUE = new
                SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(parameterRETURN_VALUE);

                // A null or empty parent table name defaults to AcuPathEachSubSection, and a null
                // or empty object name defaults to ACAcuPathEachSubSection. The defaults are
                // written back onto the node, so they persist after the call.
                if (String.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL = "AcuPathEachSubSection";
                if (String.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ = "ACAcuPathEachSubSection";
                SqlParameter
                parameterXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                parameterXSource_IDX.Value = ap.XSource_IDX;
                cmd.Parameters.Add(parameterXSource_IDX);
                SqlParameter
                parameterXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                parameterXParent_IDX.Value = ap.XParent_IDX;
                cmd.Parameters.Add(parameterXParent_IDX);
                SqlParameter
                parameterXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (ap.XParent_TBL == null)
                    parameterXParent_TBL.Value = System.DBNull.Value;
                else parameterXParent_TBL.Value = ap.XParent_TBL;
                cmd.Parameters.Add(parameterXParent_TBL);
                SqlParameter
                parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (ap.XParent_OBJ == null)
                    parameterXParent_OBJ.Value = System.DBNull.Value;
                else parameterXParent_OBJ.Value = ap.XParent_OBJ;
                cmd.Parameters.Add(parameterXParent_OBJ);
                SqlParameter
                parameterXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                // A null nullable timestamp is sent as DBNull; a set value is passed as the boxed
                // DateTime.
                if (ap.XCreateTime == null)
                    parameterXCreateTime.Value = System.DBNull.Value;
                else parameterXCreateTime.Value = ap.XCreateTime;
                cmd.Parameters.Add(parameterXCreateTime);
                SqlParameter
                parameterXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (ap.XTime == null)
                    parameterXTime.Value = System.DBNull.Value;
                else parameterXTime.Value = ap.XTime;
                cmd.Parameters.Add(parameterXTime);
                SqlParameter
                parameterXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (ap.XOwner == null)
                    parameterXOwner.Value = System.DBNull.Value;
                else parameterXOwner.Value = ap.XOwner;
                cmd.Parameters.Add(parameterXOwner);
                SqlParameter
                parameterXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                parameterXReadPrvg.Value = ap.XReadPrvg;
                cmd.Parameters.Add(parameterXReadPrvg);
                SqlParameter
                parameterXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                parameterXWritePrvg.Value = ap.XWritePrvg;
                cmd.Parameters.Add(parameterXWritePrvg);
                SqlParameter
                parameterXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                parameterXCurrent.Value = ap.XCurrent;
                cmd.Parameters.Add(parameterXCurrent);
                SqlParameter
                parameterXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                parameterXStatus.Value = ap.XStatus;
                cmd.Parameters.Add(parameterXStatus);
                // Parameter types follow the column kinds: JinName is NVarChar 256, the long text
                // fields are NText, the two point fields are NVarChar 2048 and the two file fields
                // are NVarChar 1024. Every null string is sent as DBNull.
                SqlParameter parameterJinName = new SqlParameter("@JinName", System.Data.SqlDbType.NVarChar, 256);
                if (ap.JinName == null)
                    parameterJinName.Value = System.DBNull.Value;
                else parameterJinName.Value = ap.JinName;
                cmd.Parameters.Add(parameterJinName);
                SqlParameter parameterJinCirculate = new SqlParameter("@JinCirculate", System.Data.SqlDbType.NText);
                if (ap.JinCirculate == null)
                    parameterJinCirculate.Value = System.DBNull.Value;
                else parameterJinCirculate.Value = ap.JinCirculate;
                cmd.Parameters.Add(parameterJinCirculate);
                SqlParameter parameterJinBasePoint = new SqlParameter("@JinBasePoint", System.Data.SqlDbType.NVarChar, 2048);
                if (ap.JinBasePoint == null)
                    parameterJinBasePoint.Value = System.DBNull.Value;
                else parameterJinBasePoint.Value = ap.JinBasePoint;
                cmd.Parameters.Add(parameterJinBasePoint);
                SqlParameter parameterJinJoinPoint = new SqlParameter("@JinJoinPoint", System.Data.SqlDbType.NVarChar, 2048);
                if (ap.JinJoinPoint == null)
                    parameterJinJoinPoint.Value = System.DBNull.Value;
                else parameterJinJoinPoint.Value = ap.JinJoinPoint;
                cmd.Parameters.Add(parameterJinJoinPoint);
                SqlParameter parameterJinFootNote = new SqlParameter("@JinFootNote", System.Data.SqlDbType.NText);
                if (ap.JinFootNote == null)
                    parameterJinFootNote.Value = System.DBNull.Value;
                else parameterJinFootNote.Value = ap.JinFootNote;
                cmd.Parameters.Add(parameterJinFootNote);
                SqlParameter parameterJinExplain = new SqlParameter("@JinExplain", System.Data.SqlDbType.NText);
                if (ap.JinExplain == null)
                    parameterJinExplain.Value = System.DBNull.Value;
                else parameterJinExplain.Value = ap.JinExplain;
                cmd.Parameters.Add(parameterJinExplain);
                SqlParameter parameterJinSymptom = new SqlParameter("@JinSymptom", System.Data.SqlDbType.NText);
                if (ap.JinSymptom == null)
                    parameterJinSymptom.Value = System.DBNull.Value;
                else parameterJinSymptom.Value = ap.JinSymptom;
                cmd.Parameters.Add(parameterJinSymptom);
                SqlParameter parameterJinFootNote2 = new SqlParameter("@JinFootNote2", System.Data.SqlDbType.NText);
                if (ap.JinFootNote2 == null)
                    parameterJinFootNote2.Value = System.DBNull.Value;
                else parameterJinFootNote2.Value = ap.JinFootNote2;
                cmd.Parameters.Add(parameterJinFootNote2);
                SqlParameter parameterJinExplain2 = new SqlParameter("@JinExplain2", System.Data.SqlDbType.NText);
                if (ap.JinExplain2 == null)
                    parameterJinExplain2.Value = System.DBNull.Value;
                else parameterJinExplain2.Value = ap.JinExplain2;
                cmd.Parameters.Add(parameterJinExplain2);
                SqlParameter parameterJinNote = new SqlParameter("@JinNote", System.Data.SqlDbType.NText);
                if (ap.JinNote == null)
                    parameterJinNote.Value = System.DBNull.Value;
                else parameterJinNote.Value = ap.JinNote;
                cmd.Parameters.Add(parameterJinNote);
                SqlParameter parameterJinFunction = new SqlParameter("@JinFunction", System.Data.SqlDbType.NText);
                if (ap.JinFunction == null)
                    parameterJinFunction.Value = System.DBNull.Value;
                else parameterJinFunction.Value = ap.JinFunction;
                cmd.Parameters.Add(parameterJinFunction);
                SqlParameter
                parameterJinPictureFile = new SqlParameter("@JinPictureFile", System.Data.SqlDbType.NVarChar, 1024);
                if (ap.JinPictureFile == null)
                    parameterJinPictureFile.Value = System.DBNull.Value;
                else parameterJinPictureFile.Value = ap.JinPictureFile;
                cmd.Parameters.Add(parameterJinPictureFile);
                SqlParameter parameterJinVideoFile = new SqlParameter("@JinVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                if (ap.JinVideoFile == null)
                    parameterJinVideoFile.Value = System.DBNull.Value;
                else parameterJinVideoFile.Value = ap.JinVideoFile;
                cmd.Parameters.Add(parameterJinVideoFile);
                // The connection is held only for the one ExecuteNonQuery call. The return
                // parameter is read after the close, since its value is already filled once the
                // command has run.
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
                // The cast expects the procedure to return an integer; that value, whatever it is,
                // replaces the node's IDX.
                retval = (int)parameterRETURN_VALUE.Value;
                ap.IDX = retval;

                if (fChild)
                {
                }

                // firstNode keeps the first positive value returned, so a procedure returning 0
                // for the first node lets a later one stand in. Returns of 0, 15 and 16 give 15,
                // and all zeros give 0.
                if (firstNode <= 0) firstNode = retval;
            }
            // The caller sees only one key; the keys of all nodes are on their IDX fields.
            return firstNode;
		}
		#endregion AddDB

		#region CopyDB
		/// <summary>
		/// Copy one row of AcuPathEachJin.
		///		<br>function: AcuPathEachJinCopy(String, iIDX, iCurrent, iStatus)</br>
		///		<br>input: connStr= connection String; iIDX = AcuPathEachJin.IDX; iCurrent = 0 / Archive, iStatus = status</br> 
		///		<br>output: return 0= fail, >0 success </br>
		/// </summary>
		public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus)
		{
			// Keys of zero or below return 0 without opening a connection.
			if (iIDX <= 0) return 0;
			SqlConnection conn = new SqlConnection(connStr);
			// Works on the row named by iIDX, not on this instance's fields. The procedure
			// receives only the key, the XCurrent value and the status, and its return value is
			// passed back unchanged.
			SqlCommand cmd = new SqlCommand("AcuPathEachJinCopy", conn);
			cmd.CommandType = System.Data.CommandType.StoredProcedure;

			SqlParameter
				parameterRETURN_VALUE = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
			parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;
			cmd.Parameters.Add(parameterRETURN_VALUE);

			SqlParameter
				parameterIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
			parameterIDX.Value = iIDX;
			cmd.Parameters.Add(parameterIDX);

			SqlParameter
				parameterXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
			parameterXCurrent.Value = iCurrent;
			cmd.Parameters.Add(parameterXCurrent);

			SqlParameter
				parameterXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
			parameterXStatus.Value = iStatus;
			cmd.Parameters.Add(parameterXStatus);
			conn.Open();
			cmd.ExecuteNonQuery();
			int retval = (int)parameterRETURN_VALUE.Value;
			conn.Close();
			return retval;
		}

		#endregion CopyDB

		#region FindByName

		/// <summary>
		/// Looks for a current row under parent iParent whose JinName equals sName and whose
		/// JinCirculate equals sContent, and returns its IDX. It returns 0 when nothing matches,
		/// because the fresh instance's IDX starts at 0 and an empty result leaves it alone. When
		/// several rows match, the first one read supplies the IDX.
		/// </summary>
		public int FindByName(String connStr, String sName, String sContent, int iParent )
		{
			String mysql;
			// Quotes in the name are doubled so the literal stays closed, and a null name is
			// treated as an empty one. JinCirculate is cast to NVARCHAR(MAX) because SQL Server
			// does not allow the equal operator on an ntext column.
			mysql = "SELECT * from [AcuPathEachJin] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString()
				+ " AND [JinName] = N'" + (sName ?? "").Replace("'", "''")
				+ "' AND CAST([JinCirculate] AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sContent)
				+ "'";
			// A separate instance receives the result, so the lookup does not change this object
			// or its chain.
			ACAcuPathEachJin L = new ACAcuPathEachJin();
			L.GetDBbySql(connStr, mysql, 0, -1);
			return L.IDX;
		}

		#endregion FindByName

		#region EditDB
		/// <summary>
		/// Update one row into AcuPathEachJin with the values given.
		///		<br>function: int EditDB(String connStr, bool fChild, bool fCheckName)</br>
		///		<br>input: connStr= connection String; fChild= get children(no use); fCheckName= check duplicate name</br> 
		///		<br>output: return 0= fail, >0 success and this is new IDX </br>
		/// </summary>
		public int EditDB(String connStr, bool fChild, bool fCheckName)
		{
            // Saves every node of the chain, choosing per node between AcuPathEachJinEdit when IDX
            // is positive and AcuPathEachJinAdd otherwise, and writes the procedure's return value
            // back to IDX. Like AddDB, it returns the first positive return value.
            ACAcuPathEachJin ap = this;
            {
                int retval = 0;
                int firstNode = 0;
                string act = "";
                // The head's parent key is read once and applied to every node, as in AddDB.
                int kParent = XParent_IDX;

                for (; ap != null; ap = ap.next)
                {
                    // The parent is applied before the name lookup, so FindByName searches under
                    // the head's parent, not the node's own earlier one.
                    ap.XParent_IDX = kParent;
                    // With fCheckName set, the node's own IDX is discarded and replaced by the
                    // lookup result. A node with IDX 40 whose name and JinCirculate match no
                    // current row gets IDX 0 and is inserted as a new row, while a match at IDX 12
                    // makes the node edit row 12.
                    if (fCheckName)
                        ap.IDX = FindByName(connStr, ap.JinName, ap.JinCirculate, ap.XParent_IDX);

                    SqlConnection conn = new SqlConnection(connStr);
                    SqlConnection conn2 = new SqlConnection(connStr);

                    // act is declared outside the loop, so after the loop it names the action
                    // taken for the last node.
                    act = "AcuPathEachJinAdd";
                    if (ap.IDX > 0 ) act = "AcuPathEachJinEdit";
                    SqlCommand cmd = new SqlCommand(act, conn2);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    SqlParameter
                    parameterRETURN_VALUE = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                    parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;
                    cmd.Parameters.Add(parameterRETURN_VALUE);

                    if (String.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL = "AcuPathEachSubSection";
                    if (String.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ = "ACAcuPathEachSubSection";
                    SqlParameter
                    parameterXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                    parameterXSource_IDX.Value = ap.XSource_IDX;
                    cmd.Parameters.Add(parameterXSource_IDX);
                    SqlParameter
                    parameterXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                    parameterXParent_IDX.Value = ap.XParent_IDX;
                    cmd.Parameters.Add(parameterXParent_IDX);
                    SqlParameter
                    parameterXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                    if (ap.XParent_TBL == null)
                        parameterXParent_TBL.Value = System.DBNull.Value;
                    else parameterXParent_TBL.Value = ap.XParent_TBL;
                    cmd.Parameters.Add(parameterXParent_TBL);
                    SqlParameter
                    parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                    if (ap.XParent_OBJ == null)
                        parameterXParent_OBJ.Value = System.DBNull.Value;
                    else parameterXParent_OBJ.Value = ap.XParent_OBJ;
                    cmd.Parameters.Add(parameterXParent_OBJ);
                    SqlParameter
                    parameterXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                    if (ap.XCreateTime == null)
                        parameterXCreateTime.Value = System.DBNull.Value;
                    else parameterXCreateTime.Value = ap.XCreateTime;
                    cmd.Parameters.Add(parameterXCreateTime);
                    SqlParameter
                    parameterXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                    if (ap.XTime == null)
                        parameterXTime.Value = System.DBNull.Value;
                    else parameterXTime.Value = ap.XTime;
                    cmd.Parameters.Add(parameterXTime);
                    SqlParameter
                    parameterXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                    if (ap.XOwner == null)
                        parameterXOwner.Value = System.DBNull.Value;
                    else parameterXOwner.Value = ap.XOwner;
                    cmd.Parameters.Add(parameterXOwner);
                    SqlParameter
                    parameterXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                    parameterXReadPrvg.Value = ap.XReadPrvg;
                    cmd.Parameters.Add(parameterXReadPrvg);
                    SqlParameter
                    parameterXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                    parameterXWritePrvg.Value = ap.XWritePrvg;
                    cmd.Parameters.Add(parameterXWritePrvg);
                    SqlParameter
                    parameterXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                    parameterXCurrent.Value = ap.XCurrent;
                    cmd.Parameters.Add(parameterXCurrent);
                    SqlParameter
                    parameterXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                    parameterXStatus.Value = ap.XStatus;
                    cmd.Parameters.Add(parameterXStatus);
                    SqlParameter parameterJinName = new SqlParameter("@JinName", System.Data.SqlDbType.NVarChar, 256);
                    if (ap.JinName == null)
                        parameterJinName.Value = System.DBNull.Value;
                    else parameterJinName.Value = ap.JinName;
                    cmd.Parameters.Add(parameterJinName);
                    SqlParameter parameterJinCirculate = new SqlParameter("@JinCirculate", System.Data.SqlDbType.NText);
                    if (ap.JinCirculate == null)
                        parameterJinCirculate.Value = System.DBNull.Value;
                    else parameterJinCirculate.Value = ap.JinCirculate;
                    cmd.Parameters.Add(parameterJinCirculate);
                    SqlParameter parameterJinBasePoint = new SqlParameter("@JinBasePoint", System.Data.SqlDbType.NVarChar, 2048);
                    if (ap.JinBasePoint == null)
                        parameterJinBasePoint.Value = System.DBNull.Value;
                    else parameterJinBasePoint.Value = ap.JinBasePoint;
                    cmd.Parameters.Add(parameterJinBasePoint);
                    SqlParameter parameterJinJoinPoint = new SqlParameter("@JinJoinPoint", System.Data.SqlDbType.NVarChar, 2048);
                    if (ap.JinJoinPoint == null)
                        parameterJinJoinPoint.Value = System.DBNull.Value;
                    else parameterJinJoinPoint.Value = ap.JinJoinPoint;
                    cmd.Parameters.Add(parameterJinJoinPoint);
                    SqlParameter parameterJinFootNote = new SqlParameter("@JinFootNote", System.Data.SqlDbType.NText);
                    if (ap.JinFootNote == null)
                        parameterJinFootNote.Value = System.DBNull.Value;
                    else parameterJinFootNote.Value = ap.JinFootNote;
                    cmd.Parameters.Add(parameterJinFootNote);
                    SqlParameter parameterJinExplain = new SqlParameter("@JinExplain", System.Data.SqlDbType.NText);
                    if (ap.JinExplain == null)
                        parameterJinExplain.Value = System.DBNull.Value;
                    else parameterJinExplain.Value = ap.JinExplain;
                    cmd.Parameters.Add(parameterJinExplain);
                    SqlParameter parameterJinSymptom = new SqlParameter("@JinSymptom", System.Data.SqlDbType.NText);
                    if (ap.JinSymptom == null)
                        parameterJinSymptom.Value = System.DBNull.Value;
                    else parameterJinSymptom.Value = ap.JinSymptom;
                    cmd.Parameters.Add(parameterJinSymptom);
                    SqlParameter parameterJinFootNote2 = new SqlParameter("@JinFootNote2", System.Data.SqlDbType.NText);
                    if (ap.JinFootNote2 == null)
                        parameterJinFootNote2.Value = System.DBNull.Value;
                    else parameterJinFootNote2.Value = ap.JinFootNote2;
                    cmd.Parameters.Add(parameterJinFootNote2);
                    SqlParameter parameterJinExplain2 = new SqlParameter("@JinExplain2", System.Data.SqlDbType.NText);
                    if (ap.JinExplain2 == null)
                        parameterJinExplain2.Value = System.DBNull.Value;
                    else parameterJinExplain2.Value = ap.JinExplain2;
                    cmd.Parameters.Add(parameterJinExplain2);
                    SqlParameter parameterJinNote = new SqlParameter("@JinNote", System.Data.SqlDbType.NText);
                    if (ap.JinNote == null)
                        parameterJinNote.Value = System.DBNull.Value;
                    else parameterJinNote.Value = ap.JinNote;
                    cmd.Parameters.Add(parameterJinNote);
                    SqlParameter parameterJinFunction = new SqlParameter("@JinFunction", System.Data.SqlDbType.NText);
                    if (ap.JinFunction == null)
                        parameterJinFunction.Value = System.DBNull.Value;
                    else parameterJinFunction.Value = ap.JinFunction;
                    cmd.Parameters.Add(parameterJinFunction);
                    SqlParameter
                    parameterJinPictureFile = new SqlParameter("@JinPictureFile", System.Data.SqlDbType.NVarChar, 1024);
                    if (ap.JinPictureFile == null)
                        parameterJinPictureFile.Value = System.DBNull.Value;
                    else parameterJinPictureFile.Value = ap.JinPictureFile;
                    cmd.Parameters.Add(parameterJinPictureFile);
                    SqlParameter parameterJinVideoFile = new SqlParameter("@JinVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                    if (ap.JinVideoFile == null)
                        parameterJinVideoFile.Value = System.DBNull.Value;
                    else parameterJinVideoFile.Value = ap.JinVideoFile;
                    cmd.Parameters.Add(parameterJinVideoFile);

                    // Only the edit call gets @IDX; the add procedure receives the same field
                    // parameters without a key.
                    if (ap.IDX > 0)
                    {
                        SqlParameter
                        parameter0IDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                        parameter0IDX.Value = ap.IDX;
                        cmd.Parameters.Add(parameter0IDX);
                    }

                    conn2.Open();
                    cmd.ExecuteNonQuery();
                    conn2.Close();

                    retval = (int)parameterRETURN_VALUE.Value;

                    if (fChild)
                    {
                    }

                    // As in AddDB, the first positive return value becomes the result, and later
                    // nodes do not change it.
                    if (firstNode <= 0)
                        firstNode = retval;
                    // IDX takes the return value for edits as well as inserts, so the node holds
                    // whatever key the edit procedure reports.
                    ap.IDX = retval;
                }
                // Logs the last node's action, the head's JinName and the returned key to the
                // console.
                Console.WriteLine("ACAcuPathEachJin {0} {1}  => {2}", act, JinName, firstNode);
                return firstNode;
            }
		}
		#endregion EditDB

		#region DeleteDB
		/// <summary>
		/// Delete one row of table into AcuPathEachJin as specified by Key Values.
		/// 	<br>function int DeleteDB(String connStr, bool fChild)</br>
		///		<br>input: connStr= connection string, fChild= it has no meaning</br> 
		///		<br>output: return 0= fail, 1 success</br>
		/// </summary>
		public int DeleteDB(String connStr, bool fChild)
		{
			// Deletes the rows of all nodes, with one procedure call and one connection per node.
			// The first node with an IDX of zero or below ends the walk with 0, but the rows of
			// earlier nodes are already gone: a chain with IDX 5, 0 and 7 deletes row 5, returns 0
			// and never reaches row 7.
			for (ACAcuPathEachJin ap = this; ap != null; ap = ap.next)
			{
				if (fChild)
				{
				}

				if (ap.IDX <= 0) return 0;

				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand cmd = new SqlCommand("AcuPathEachJinDelete", conn);
				cmd.CommandType = System.Data.CommandType.StoredProcedure;

				SqlParameter
					parameterRETURN_VALUE = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;
				cmd.Parameters.Add(parameterRETURN_VALUE);

				SqlParameter
					parameterIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
				parameterIDX.Value = ap.IDX;
				cmd.Parameters.Add(parameterIDX);

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
			// 1 is returned once every node has been sent to the procedure; the procedure's return
			// value does not affect the result.
			return 1;
		}
		#endregion DeleteDB

		#region GetDisplayStr
		/// <summary>
		/// get one name, or ID from table AcuPathEachJin.
		///		<br/>GetDisplayStr(string connStr, int iID)
		///  <br>input: connStr = connection string; iID= primary key</br>
		///  <br>out: String</br>
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			// Starts with the key as text, so a missing or non-current row yields just the number,
			// for example 12, while a current row named X yields 12 : X. A NULL name also leaves
			// only the number.
			string retstr = iID.ToString() ?? "";
			String mysql = "SELECT JinName FROM AcuPathEachJin WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(mysql, conn);
			conn.Open();
			SqlDataReader dr = cmd.ExecuteReader();
			while (dr.Read())
			{
				if (dr.IsDBNull(0) == false)
					retstr = retstr + " : " + dr.GetString(0);
			}
			dr.Close();
			conn.Close();
			return retstr;
		}
		#endregion GetDisplayStr

		#region DB
		/// <summary>
		/// get one jin of table AcuPathEachJin.
		///		<br/>GetDB(string connStr, int iID, int cLevel, int maxLevel)
		///  <br>input: connStr = connection string; iID= primary key, cLevel= currentlevel, max = max level</br>
		///		<br>out: int return value</br>
		/// </summary>
		public int GetDB(String connStr, int iID, int cLevel, int maxLevel)
		{
			string mysql;
			// No XCurrent filter, so archived rows load too. The method returns 1 whether or not a
			// row was found; on no match, this instance keeps all its previous values.
			mysql = "SELECT * FROM AcuPathEachJin WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// get one jin of table AcuPathEachJin followed by its siblings.
		///		<br/>GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		///  <br>input: connStr = connection string; iID= primary key, cLevel= currentlevel, max = max level</br>
		///		<br>out: int return value</br>
		/// </summary>
		public int GetDBx(String connStr, int iID, int cLevel, int maxLevel)
		{
			string mysql;
			// Loads the row with IDX iID and all other rows that share its XParent_IDX, current or
			// not, as one chain; the first row the reader returns fills this instance. If row 8
			// has parent 3 and rows 9 and 10 also have parent 3, the chain holds 8, 9 and 10. A
			// missing iID gives an empty result, since the subquery then finds no parent.
			mysql = "SELECT * FROM AcuPathEachJin WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM AcuPathEachJin WHERE XPARENT_IDX IN " + " (SELECT XPARENT_IDX FROM AcuPathEachJin WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// get the current jins of table AcuPathEachJin under one parent.
		///		<br/>GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		///  <br>input: connStr = connection string; iPar= parent, cLevel= currentlevel, max = max level</br>
		///		<br>out: int return value</br>
		/// </summary>
		public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
		{
			string mysql;
			// Unlike GetDB, this loads only current rows; every current child of iPar becomes one
			// node of the chain.
			mysql = "SELECT * from AcuPathEachJin where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// get one jin of table AcuPathEachJin.
		///		<br/>GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		///  <br>input: connStr = connection string; myQuery= full query string; cLevel= currentlevel, max= max level; </br>
		///		<br>out: int return value</br>
		/// </summary>
		public int GetDBbySql(String connStr, string myQuery, int cLevel, int maxLevel)
		{
			// Core full-row reader that the other GetDB methods feed. Columns are read by ordinal
			// 0 to 24, so the query must return them in the field order the SELECT * queries here
			// rely on. A different column order would put values into the wrong fields or make the
			// typed getters throw.
			ACAcuPathEachJin ap;
			ACAcuPathEachJin prev = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader dr = cmd.ExecuteReader();
			int ncount = 0;
			while (dr.Read())
			{
				// The first row fills this very instance, so the caller's reference becomes the
				// head of the chain. Each further row gets a new instance whose
				// constructor-stamped audit values survive wherever the column is NULL.
				if (ncount == 0)
					ap = this;
				else
					ap = new ACAcuPathEachJin();
				ncount++;
				// Linking happens before the fields are filled, so each node joins the chain as
				// soon as it exists.
				if (prev != null) prev.next = ap;
				// A NULL column leaves the field as it was: on this instance that is its earlier
				// value, and on a new node it is the constructor's value or null.
				if (dr.IsDBNull(0) == false)
					ap.IDX = dr.GetInt32(0);
				if (dr.IsDBNull(1) == false)
					ap.XSource_IDX = dr.GetInt32(1);
				if (dr.IsDBNull(2) == false)
					ap.XParent_IDX = dr.GetInt32(2);
				if (dr.IsDBNull(3) == false)
					ap.XParent_TBL = dr.GetString(3);
				if (dr.IsDBNull(4) == false)
					ap.XParent_OBJ = dr.GetString(4);
				if (dr.IsDBNull(5) == false)
					ap.XCreateTime = dr.GetDateTime(5);
				if (dr.IsDBNull(6) == false)
					ap.XTime = dr.GetDateTime(6);
				if (dr.IsDBNull(7) == false)
					ap.XOwner = dr.GetString(7);
				if (dr.IsDBNull(8) == false)
					ap.XReadPrvg = dr.GetInt32(8);
				if (dr.IsDBNull(9) == false)
					ap.XWritePrvg = dr.GetInt32(9);
				if (dr.IsDBNull(10) == false)
					ap.XCurrent = dr.GetInt32(10);
				if (dr.IsDBNull(11) == false)
					ap.XStatus = dr.GetInt32(11);
				if (dr.IsDBNull(12) == false)
					ap.JinName = dr.GetString(12);
				if (dr.IsDBNull(13) == false)
					ap.JinCirculate = dr.GetString(13);
				if (dr.IsDBNull(14) == false)
					ap.JinBasePoint = dr.GetString(14);
				if (dr.IsDBNull(15) == false)
					ap.JinJoinPoint = dr.GetString(15);
				if (dr.IsDBNull(16) == false)
					ap.JinFootNote = dr.GetString(16);
				if (dr.IsDBNull(17) == false)
					ap.JinExplain = dr.GetString(17);
				if (dr.IsDBNull(18) == false)
					ap.JinSymptom = dr.GetString(18);
				if (dr.IsDBNull(19) == false)
					ap.JinFootNote2 = dr.GetString(19);
				if (dr.IsDBNull(20) == false)
					ap.JinExplain2 = dr.GetString(20);
				if (dr.IsDBNull(21) == false)
					ap.JinNote = dr.GetString(21);
				if (dr.IsDBNull(22) == false)
					ap.JinFunction = dr.GetString(22);
				if (dr.IsDBNull(23) == false)
					ap.JinPictureFile = dr.GetString(23);
				if (dr.IsDBNull(24) == false)
					ap.JinVideoFile = dr.GetString(24);
				// When only one row comes back, this instance is also the last node, and its next
				// keeps any chain it had before. With no rows at all, nothing on this instance
				// changes.
				prev = ap;
			}
			dr.Close();
			conn.Close();
			return 1;
		}

		#endregion DB 

		#region GetMinimum

		/// <summary>
		/// get minimum of AcuPathEachJin.
		///  <br>function: GetDBHeadHeadFields()  </br>
		///		<br>input: </br> 
		///		<br>output: return FieldNames</br>
		/// </summary>
		public string GetDBHeadFields()
		{
			// The thirteen head columns, in the same order as the head queries below and as the
			// ordinals 0 to 12 that GetDBHeadbySql reads.
			return "AcuPathEachJin.IDX,AcuPathEachJin.XSource_IDX,AcuPathEachJin.XParent_IDX,AcuPathEachJin.XParent_TBL,AcuPathEachJin.XParent_OBJ,AcuPathEachJin.XCreateTime,AcuPathEachJin.XTime,AcuPathEachJin.XOwner,AcuPathEachJin.XReadPrvg,AcuPathEachJin.XWritePrvg,AcuPathEachJin.XCurrent,AcuPathEachJin.XStatus,AcuPathEachJin.JinName";
		}

		/// <summary>
		/// get minimum of AcuPathEachJin as specified by Filter.
		///  <br>function: GetDBHeadHeadFlds(strConn, iID) </br>
		///		<br>input: connStr = connection string, iID = primary key</br> 
		///		<br>output: return last DataBase</br>
		/// </summary>
		public int GetDBHead(String connStr, int iID, int cLevel, int maxLevel)
		{
			string mysql;
			// Like GetDB, this fetches by key without an XCurrent filter, but reads only the head
			// columns.
			mysql = "SELECT AcuPathEachJin.IDX,AcuPathEachJin.XSource_IDX,AcuPathEachJin.XParent_IDX,AcuPathEachJin.XParent_TBL,AcuPathEachJin.XParent_OBJ,AcuPathEachJin.XCreateTime,AcuPathEachJin.XTime,AcuPathEachJin.XOwner,AcuPathEachJin.XReadPrvg,AcuPathEachJin.XWritePrvg,AcuPathEachJin.XCurrent,AcuPathEachJin.XStatus,AcuPathEachJin.JinName FROM AcuPathEachJin WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// get minimum of AcuPathEachJin as specified by Filter.
		///  <br>function: GetDBHeadbyPar(strConn, iPar, iCurrent)</br>
		///		<br>input: connStr = connection string, iPar = parent, iCurrent current</br> 
		///		<br>output: return int value 1= success, 0= fail</br>
		/// </summary>
		public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel)
		{
			string mysql;
			// Head columns of the current children of iPar, one chain node per row.
			mysql = "SELECT AcuPathEachJin.IDX,AcuPathEachJin.XSource_IDX,AcuPathEachJin.XParent_IDX,AcuPathEachJin.XParent_TBL,AcuPathEachJin.XParent_OBJ,AcuPathEachJin.XCreateTime,AcuPathEachJin.XTime,AcuPathEachJin.XOwner,AcuPathEachJin.XReadPrvg,AcuPathEachJin.XWritePrvg,AcuPathEachJin.XCurrent,AcuPathEachJin.XStatus,AcuPathEachJin.JinName from AcuPathEachJin where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBHeadbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}


		/// <summary>
		/// get minimum of AcuPathEachJin as specified by Filter.
		///  <br>function: GetDBHeadbyFilter(strConn, sFilter)</br>
		///		<br>input: connStr = connection string, sFilter = where clause</br>
		///		<br>output: return int value 1= success, 0= failed</br>   
		/// </summary>
		public int GetDBHeadbyFilter(String connStr, string sFilter, int cLevel, int maxLevel)
		{
			string mysql;
			// sFilter is pasted straight after the table name, so it must bring its own WHERE:
			// WHERE XSource_IDX=3 becomes from AcuPathEachJin WHERE XSource_IDX=3 AND
			// AcuPathEachJin.XCurrent = 1. An empty or null filter gives WHERE
			// AcuPathEachJin.XCurrent = 1 alone.
			mysql = "SELECT AcuPathEachJin.IDX,AcuPathEachJin.XSource_IDX,AcuPathEachJin.XParent_IDX,AcuPathEachJin.XParent_TBL,AcuPathEachJin.XParent_OBJ,AcuPathEachJin.XCreateTime,AcuPathEachJin.XTime,AcuPathEachJin.XOwner,AcuPathEachJin.XReadPrvg,AcuPathEachJin.XWritePrvg,AcuPathEachJin.XCurrent,AcuPathEachJin.XStatus,AcuPathEachJin.JinName from AcuPathEachJin ";
			if (sFilter != null && sFilter != "")
				mysql += sFilter + " AND AcuPathEachJin.XCurrent = 1";
			else
				mysql += " WHERE AcuPathEachJin.XCurrent = 1";
			GetDBHeadbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}


		/// <summary>
		/// get minimum of AcuPathEachJin as specified by Filter.
		///  <br>function: GetDBHeadbyFilterX(strConn, iID)</br>
		///		<br>input: connStr = connection string, sFilter = ID filter, |IsDistinct|, Max </br>
		///		<br>output: return int 1= success, 0= fail</br>
		/// </summary>
		public int GetDBHeadbyFilterX(String connStr, string sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			// The statement already carries WHERE XCurrent = 1, so sFilter goes after it and
			// begins with a connector such as AND; AND AcuPathEachJin.XCurrent = 1 then follows.
			// With IsDistinct true and nMax 5, the statement starts SELECT DISTINCT TOP 5, the
			// order T-SQL requires; an nMax of zero or below leaves out TOP.
			string mysql;
			mysql = "SELECT ";
			if(IsDistinct)
				mysql += " DISTINCT";
			if (nMax > 0)
				mysql += " TOP " + nMax.ToString();
			mysql += " AcuPathEachJin.IDX,AcuPathEachJin.XSource_IDX,AcuPathEachJin.XParent_IDX,AcuPathEachJin.XParent_TBL,AcuPathEachJin.XParent_OBJ,AcuPathEachJin.XCreateTime,AcuPathEachJin.XTime,AcuPathEachJin.XOwner,AcuPathEachJin.XReadPrvg,AcuPathEachJin.XWritePrvg,AcuPathEachJin.XCurrent,AcuPathEachJin.XStatus,AcuPathEachJin.JinName from AcuPathEachJin WHERE XCurrent = 1 ";

			if (sFilter != null && sFilter != "")
				mysql += sFilter + " AND AcuPathEachJin.XCurrent = 1";
			else
				mysql += " AND AcuPathEachJin.XCurrent = 1";
			GetDBHeadbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// get minimum of AcuPathEachJin as specified by Filter.
		///  <br>function: GetDBHeadbySqlX(strConn, sQuery)</br>
		///		<br>input: connStr = connection string, sQuery = full query string and DS knew about $HEADFIELDS </br> 
		///		<br>output: return int value 1= success, 0= fail</br>
		/// </summary>
		public int GetDBHeadbySqlX(String connStr, String sQuery, int cLevel, int maxLevel)
		{
			string mysql;
			// Every $HEADFIELDS token in sQuery is replaced by the thirteen head column names, so
			// SELECT $HEADFIELDS FROM AcuPathEachJin WHERE IDX=4 yields a head query for row 4.
			// The caller must keep those columns first and in that order. A null sQuery throws
			// NullReferenceException at Replace.
			mysql = sQuery.Replace("$HEADFIELDS", "AcuPathEachJin.IDX,AcuPathEachJin.XSource_IDX,AcuPathEachJin.XParent_IDX,AcuPathEachJin.XParent_TBL,AcuPathEachJin.XParent_OBJ,AcuPathEachJin.XCreateTime,AcuPathEachJin.XTime,AcuPathEachJin.XOwner,AcuPathEachJin.XReadPrvg,AcuPathEachJin.XWritePrvg,AcuPathEachJin.XCurrent,AcuPathEachJin.XStatus,AcuPathEachJin.JinName");
			GetDBHeadbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}


		/// <summary>
		/// get minimum of AcuPathEachJin as specified by Filter.
		///  <br>function: GetDBHeadbySql(strConn, myQuery)</br>
		///		<br>input: connStr = connection string, myQuery = full query string</br>
		///		<br>output: return int value 1= success, 0= fail</br>
		/// </summary>
		public int GetDBHeadbySql(String connStr, string myQuery, int cLevel, int maxLevel)
		{
			// Builds the chain the same way as GetDBbySql but reads only ordinals 0 to 12, so the
			// text fields after JinName are never filled here. On this instance they keep their
			// old values; on new nodes they stay null.
			ACAcuPathEachJin ap;
			ACAcuPathEachJin prev = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader dr = cmd.ExecuteReader();
			int ncount = 0;
			while (dr.Read())
			{
				if (ncount == 0)
					ap = this;
				else
					ap = new ACAcuPathEachJin();
				ncount++;
				if (prev != null) prev.next = ap;
				if (dr.IsDBNull(0) == false)
					ap.IDX = dr.GetInt32(0);
				if (dr.IsDBNull(1) == false)
					ap.XSource_IDX = dr.GetInt32(1);
				if (dr.IsDBNull(2) == false)
					ap.XParent_IDX = dr.GetInt32(2);
				if (dr.IsDBNull(3) == false)
					ap.XParent_TBL = dr.GetString(3);
				if (dr.IsDBNull(4) == false)
					ap.XParent_OBJ = dr.GetString(4);
				if (dr.IsDBNull(5) == false)
					ap.XCreateTime = dr.GetDateTime(5);
				if (dr.IsDBNull(6) == false)
					ap.XTime = dr.GetDateTime(6);
				if (dr.IsDBNull(7) == false)
					ap.XOwner = dr.GetString(7);
				if (dr.IsDBNull(8) == false)
					ap.XReadPrvg = dr.GetInt32(8);
				if (dr.IsDBNull(9) == false)
					ap.XWritePrvg = dr.GetInt32(9);
				if (dr.IsDBNull(10) == false)
					ap.XCurrent = dr.GetInt32(10);
				// The HeaderOnly value is added to the stored status, marking the node as partly
				// loaded. A NULL status column gets no offset, so the node keeps its previous or
				// constructor status.
				if (dr.IsDBNull(11) == false)
					ap.XStatus = dr.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
				if (dr.IsDBNull(12) == false)
					ap.JinName = dr.GetString(12);
				
				prev = ap;
			}
			dr.Close();
			conn.Close();
			return 1;
		}


		/// <summary>
		/// get minimum of AcuPathEachJin as specified by Filter.
		///  <br>function: GetDBHeadbySql(strConn, myQuery)</br>
		///		<br>input: connStr = connection string, myQuery = full query string, Arraylist = array to add items read </br>
		///		<br>output: return int value 1= success, 0= fail</br>
		/// </summary>
		public int GetDBHeadbySql(String connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			// Builds the same head-only chain as the overload above and also appends every node,
			// this instance included, to aList, so the list and the chain hold the same objects.
			// aList is not cleared first, and a null aList throws only once a row arrives.
			ACAcuPathEachJin ap;
			ACAcuPathEachJin prev = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader dr = cmd.ExecuteReader();
			int ncount = 0;
			while (dr.Read())
			{
				if (ncount == 0)
					ap = this;
				else
					ap = new ACAcuPathEachJin();
				ncount++;
				if (prev != null) prev.next = ap;
				if (dr.IsDBNull(0) == false)
					ap.IDX = dr.GetInt32(0);
				if (dr.IsDBNull(1) == false)
					ap.XSource_IDX = dr.GetInt32(1);
				if (dr.IsDBNull(2) == false)
					ap.XParent_IDX = dr.GetInt32(2);
				if (dr.IsDBNull(3) == false)
					ap.XParent_TBL = dr.GetString(3);
				if (dr.IsDBNull(4) == false)
					ap.XParent_OBJ = dr.GetString(4);
				if (dr.IsDBNull(5) == false)
					ap.XCreateTime = dr.GetDateTime(5);
				if (dr.IsDBNull(6) == false)
					ap.XTime = dr.GetDateTime(6);
				if (dr.IsDBNull(7) == false)
					ap.XOwner = dr.GetString(7);
				if (dr.IsDBNull(8) == false)
					ap.XReadPrvg = dr.GetInt32(8);
				if (dr.IsDBNull(9) == false)
					ap.XWritePrvg = dr.GetInt32(9);
				if (dr.IsDBNull(10) == false)
					ap.XCurrent = dr.GetInt32(10);
				// Same HeaderOnly offset as in the chain-only head reader, so list entries are
				// marked as partly loaded too.
				if (dr.IsDBNull(11) == false)
					ap.XStatus = dr.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
				if (dr.IsDBNull(12) == false)
					ap.JinName = dr.GetString(12);
				
				// Nodes are added in reader order, after any entries aList already held, so their
				// order in the list matches their order in the chain.
				aList.Add(ap);
				prev = ap;
			}
			dr.Close();
			conn.Close();
			return 1;
		}


		/// <summary>
		/// get rows of AcuPathEachJin with all fields into a list.
		///  <br>function: GetDBbySql(strConn, myQuery)</br>
		///		<br>input: connStr = connection string, myQuery = full query string, Arraylist = array to add items read </br>
		///		<br>output: return int value 1= success, 0= fail</br>
		/// </summary>
		public int GetDBbySql(String connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			// Full-row version of the list overload: the chain and aList receive the same nodes,
			// filled from ordinals 0 to 24 with no HeaderOnly offset on XStatus.
			ACAcuPathEachJin ap;
			ACAcuPathEachJin prev = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader dr = cmd.ExecuteReader();
			int ncount = 0;
			while (dr.Read())
			{
				if (ncount == 0)
					ap = this;
				else
					ap = new ACAcuPathEachJin();
				ncount++;
				if (prev != null) prev.next = ap;
				if (dr.IsDBNull(0) == false)
					ap.IDX = dr.GetInt32(0);
				if (dr.IsDBNull(1) == false)
					ap.XSource_IDX = dr.GetInt32(1);
				if (dr.IsDBNull(2) == false)
					ap.XParent_IDX = dr.GetInt32(2);
				if (dr.IsDBNull(3) == false)
					ap.XParent_TBL = dr.GetString(3);
				if (dr.IsDBNull(4) == false)
					ap.XParent_OBJ = dr.GetString(4);
				if (dr.IsDBNull(5) == false)
					ap.XCreateTime = dr.GetDateTime(5);
				if (dr.IsDBNull(6) == false)
					ap.XTime = dr.GetDateTime(6);
				if (dr.IsDBNull(7) == false)
					ap.XOwner = dr.GetString(7);
				if (dr.IsDBNull(8) == false)
					ap.XReadPrvg = dr.GetInt32(8);
				if (dr.IsDBNull(9) == false)
					ap.XWritePrvg = dr.GetInt32(9);
				if (dr.IsDBNull(10) == false)
					ap.XCurrent = dr.GetInt32(10);
				if (dr.IsDBNull(11) == false)
					ap.XStatus = dr.GetInt32(11);
				if (dr.IsDBNull(12) == false)
					ap.JinName = dr.GetString(12);
				if (dr.IsDBNull(13) == false)
					ap.JinCirculate = dr.GetString(13);
				if (dr.IsDBNull(14) == false)
					ap.JinBasePoint = dr.GetString(14);
				if (dr.IsDBNull(15) == false)
					ap.JinJoinPoint = dr.GetString(15);
				if (dr.IsDBNull(16) == false)
					ap.JinFootNote = dr.GetString(16);
				if (dr.IsDBNull(17) == false)
					ap.JinExplain = dr.GetString(17);
				if (dr.IsDBNull(18) == false)
					ap.JinSymptom = dr.GetString(18);
				if (dr.IsDBNull(19) == false)
					ap.JinFootNote2 = dr.GetString(19);
				if (dr.IsDBNull(20) == false)
					ap.JinExplain2 = dr.GetString(20);
				if (dr.IsDBNull(21) == false)
					ap.JinNote = dr.GetString(21);
				if (dr.IsDBNull(22) == false)
					ap.JinFunction = dr.GetString(22);
				if (dr.IsDBNull(23) == false)
					ap.JinPictureFile = dr.GetString(23);
				if (dr.IsDBNull(24) == false)
					ap.JinVideoFile = dr.GetString(24);
				
				aList.Add(ap);
				prev = ap;
			}
			dr.Close();
			conn.Close();
			return 1;
		}
		#endregion GetMinimum

		#region Find Methods
		/// <summary>
		/// Collects into aList the IDX of every current row with the given source and exact name,
		/// appending to what the list already holds; nothing on this instance changes. A null name
		/// is searched as an empty one, and quotes are doubled.
		/// </summary>
		public void FindByJinName(string connStr, string sValue, int iSource, ArrayList aList)
		{
			String mysql;
			mysql = "SELECT IDX from AcuPathEachJin where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND JinName = N'" + (sValue ?? "").Replace("'", "''") + "'";
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(mysql, conn);
			conn.Open();
			SqlDataReader dr = cmd.ExecuteReader();
			while (dr.Read())
			{
				// Keys are added as boxed ints, so aList holds Int32 values rather than records.
				if (dr.IsDBNull(0) == false)
					aList.Add(dr.GetInt32(0));
			}
			dr.Close();
			conn.Close();
		}

		/// <summary>
		/// Loads the matching current rows into this instance's chain. The parent condition is
		/// added only for iParent above zero, so iParent 0 searches across every parent within the
		/// source: source 2, parent 0 and name A match any current row of source 2 named A.
		/// </summary>
		public void FindByJinName(string connStr, string sValue, int iSource, int iParent)
		{
			String mysql;
			mysql = "SELECT * from AcuPathEachJin where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() +
				(iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()): "") +
				" AND JinName = N'" + (sValue ?? "").Replace("'", "''") + "'";
			this.GetDBbySql(connStr, mysql, 0, -1);
		}

		#endregion
	
		#region Basic Functions
		/// <summary>
		/// Follows next from this node and returns the first node whose next is null; a lone node
		/// returns itself.
		/// </summary>
		public ACAcuPathEachJin GetLast()
		{
			for (ACAcuPathEachJin ap = this; ap != null; ap = ap.next )
			{
				if ( ap.next == null ) return ap;
			}
			return null;
		}

		/// <summary>
		/// Copies every field except IDX from the chain starting at bp into this chain. The first
		/// source node lands on this instance, and each further one on a new node linked after the
		/// previous copy. This instance keeps its own IDX and the new nodes start at 0, so copying
		/// a three-node chain into a node with IDX 9 gives nodes with IDX 9, 0 and 0.
		/// </summary>
		public  int XCopy( ACAcuPathEachJin bp)
		{
			// A null source returns 0 before any field changes; every other call returns 1.
			if ( bp == null) return 0;
			int icount = 0;
			ACAcuPathEachJin bx = null;
			ACAcuPathEachJin ap = this;
			ACAcuPathEachJin first = ap;
			for (ACAcuPathEachJin bpp = bp; bpp != null; bpp = bpp.next)
			{
				if ( icount > 0)
				{
					ap = new ACAcuPathEachJin();
					// The first extra node replaces this instance's next, detaching any tail it
					// had. With a single-node source, next is never touched and the old tail
					// stays.
					bx.next = ap;
				}
				icount++;
				// The audit fields are copied too, so the copies carry the source's owner,
				// privileges, timestamps and status rather than fresh values.
				ap.XSource_IDX = bpp.XSource_IDX;
		 		ap.XParent_IDX = bpp.XParent_IDX;
				ap.XParent_TBL = bpp.XParent_TBL;
				ap.XParent_OBJ = bpp.XParent_OBJ;
				ap.XCreateTime = bpp.XCreateTime;
				ap.XTime = bpp.XTime;
		 		ap.XOwner = bpp.XOwner;
		 		ap.XReadPrvg = bpp.XReadPrvg;
		 		ap.XWritePrvg = bpp.XWritePrvg;
		 		ap.XCurrent = bpp.XCurrent;
		 		ap.XStatus = bpp.XStatus;
				 ap.JinName = bpp.JinName;
				 ap.JinCirculate = bpp.JinCirculate;
				 ap.JinBasePoint = bpp.JinBasePoint;
				 ap.JinJoinPoint = bpp.JinJoinPoint;
				 ap.JinFootNote = bpp.JinFootNote;
				 ap.JinExplain = bpp.JinExplain;
				 ap.JinSymptom = bpp.JinSymptom;
				 ap.JinFootNote2 = bpp.JinFootNote2;
				 ap.JinExplain2 = bpp.JinExplain2;
				 ap.JinNote = bpp.JinNote;
				 ap.JinFunction = bpp.JinFunction;
				 ap.JinPictureFile = bpp.JinPictureFile;
				 ap.JinVideoFile = bpp.JinVideoFile;
				bx = ap;
			}
			return 1;
		}
		#endregion Basic Functions

		#region Print Methods

		/// <summary>
		/// Plain-text dump with one label and value per line; iopt above zero adds the audit
		/// fields. A node with an IDX of zero or below returns an empty string before recursing, so
		/// it also hides every node after it.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string retstr = "";
			if ( IDX <= 0) return retstr;
			string aln = "";
			// The indent is built as nind spaces; an nind of zero or below gives no indent.
			for ( int i = 0; i < nind; i++) aln += " ";
			retstr += aln + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0)
			{
				retstr += aln + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				retstr += aln + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				retstr += aln + "XParent_TBL: " + XParent_TBL + "\r\n";
				retstr += aln + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null) 
					retstr += aln + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if (XTime != null) 
					retstr += aln + "XTime: " + XTime.ToString() + "\r\n";
				if (XOwner != null) retstr += aln + "XOwner: " + XOwner + "\r\n";
				retstr += aln + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				retstr += aln + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				retstr += aln + "XCurrent: " + XCurrent.ToString() + "\r\n";
				retstr += aln + "XStatus: " + XStatus.ToString() + "\r\n";
			}
// A null text field prints as an empty value after its label, since string concatenation treats
// null as empty.
retstr += aln + "JinName: " + JinName + "\r\n";
retstr += aln + "JinCirculate: " + JinCirculate + "\r\n";
retstr += aln + "JinBasePoint: " + JinBasePoint + "\r\n";
retstr += aln + "JinJoinPoint: " + JinJoinPoint + "\r\n";
retstr += aln + "JinFootNote: " + JinFootNote + "\r\n";
retstr += aln + "JinExplain: " + JinExplain + "\r\n";
retstr += aln + "JinSymptom: " + JinSymptom + "\r\n";
retstr += aln + "JinFootNote2: " + JinFootNote2 + "\r\n";
retstr += aln + "JinExplain2: " + JinExplain2 + "\r\n";
retstr += aln + "JinNote: " + JinNote + "\r\n";
retstr += aln + "JinFunction: " + JinFunction + "\r\n";
retstr += aln + "JinPictureFile: " + JinPictureFile + "\r\n";
retstr += aln + "JinVideoFile: " + JinVideoFile + "\r\n";
			// Following nodes are separated by a blank line and use the same indent and option.
			if (next != null)
				retstr += "\r\n" + next.ToString(nind, iopt);
			return retstr;
		}

		/// <summary>
		/// HTML dump with paragraphs in the MsoNormal class, indented by nind non-breaking spaces.
		/// The key is rendered as a link whose href is ACAcuPathEachJin: followed by the IDX, for
		/// example ACAcuPathEachJin:5, and the text values go through WebUtility.HtmlEncode. As in
		/// ToString, a node with no positive IDX returns empty and ends the output there.
		/// </summary>
		public string ToHTML(int nind)
		{
			string retstr = "";
			if ( IDX <= 0) return retstr;
			string aln = "";
			for ( int i = 0; i < nind; i++) aln += "&nbsp;";
			retstr += @"<P class=""MsoNormal""><span>" + aln + "<b>*AcuPathEachJin: </b></span><a href=\"ACAcuPathEachJin:" + this.IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
retstr += @"<P class=""MsoNormal""><span>" + aln + "&nbsp;&nbsp;<b>JinName: </b>" + System.Net.WebUtility.HtmlEncode(JinName) + "</span></P>";
retstr += @"<P class=""MsoNormal""><span>" + aln + "&nbsp;&nbsp;<b>JinCirculate: </b>" + System.Net.WebUtility.HtmlEncode(JinCirculate) + "</span></P>";
retstr += @"<P class=""MsoNormal""><span>" + aln + "&nbsp;&nbsp;<b>JinBasePoint: </b>" + System.Net.WebUtility.HtmlEncode(JinBasePoint) + "</span></P>";
retstr += @"<P class=""MsoNormal""><span>" + aln + "&nbsp;&nbsp;<b>JinJoinPoint: </b>" + System.Net.WebUtility.HtmlEncode(JinJoinPoint) + "</span></P>";
retstr += @"<P class=""MsoNormal""><span>" + aln + "&nbsp;&nbsp;<b>JinFootNote: </b>" + System.Net.WebUtility.HtmlEncode(JinFootNote) + "</span></P>";
retstr += @"<P class=""MsoNormal""><span>" + aln + "&nbsp;&nbsp;<b>JinExplain: </b>" + System.Net.WebUtility.HtmlEncode(JinExplain) + "</span></P>";
retstr += @"<P class=""MsoNormal""><span>" + aln + "&nbsp;&nbsp;<b>JinSymptom: </b>" + System.Net.WebUtility.HtmlEncode(JinSymptom) + "</span></P>";
retstr += @"<P class=""MsoNormal""><span>" + aln + "&nbsp;&nbsp;<b>JinFootNote2: </b>" + System.Net.WebUtility.HtmlEncode(JinFootNote2) + "</span></P>";
retstr += @"<P class=""MsoNormal""><span>" + aln + "&nbsp;&nbsp;<b>JinExplain2: </b>" + System.Net.WebUtility.HtmlEncode(JinExplain2) + "</span></P>";
retstr += @"<P class=""MsoNormal""><span>" + aln + "&nbsp;&nbsp;<b>JinNote: </b>" + System.Net.WebUtility.HtmlEncode(JinNote) + "</span></P>";
retstr += @"<P class=""MsoNormal""><span>" + aln + "&nbsp;&nbsp;<b>JinFunction: </b>" + System.Net.WebUtility.HtmlEncode(JinFunction) + "</span></P>";
retstr += @"<P class=""MsoNormal""><span>" + aln + "&nbsp;&nbsp;<b>JinPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(JinPictureFile) + "</span></P>";
retstr += @"<P class=""MsoNormal""><span>" + aln + "&nbsp;&nbsp;<b>JinVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(JinVideoFile) + "</span></P>";
			// Each following node's paragraphs are appended directly, with no separator and the
			// same indent.
			if (next != null)
				retstr += next.ToHTML(nind);
			return retstr;
		}

		/// <summary>
		/// Text dump whose head line carries a marker of the form
		/// &lt;&lt;IDX@ACAcuPathEachJin:IDX&gt;&gt;, so IDX 5 with nind 2 gives two spaces and then
		/// *AcuPathEachJin:&lt;&lt;5@ACAcuPathEachJin:5&gt;&gt;. Field lines get two more spaces of
		/// indent, and the same stop at a non-positive IDX applies.
		/// </summary>
		public string ToTagString(int nind)
		{
			string retstr = "";
			if ( IDX <= 0) return retstr;
			string aln = "";
			for ( int i = 0; i < nind; i++) aln += " ";
			retstr += aln + "*AcuPathEachJin:<<" + this.IDX.ToString() + @"@ACAcuPathEachJin:" + this.IDX.ToString() + ">>\r\n";
retstr += aln + "  JinName: " + JinName + "\r\n";
retstr += aln + "  JinCirculate: " + JinCirculate + "\r\n";
retstr += aln + "  JinBasePoint: " + JinBasePoint + "\r\n";
retstr += aln + "  JinJoinPoint: " + JinJoinPoint + "\r\n";
retstr += aln + "  JinFootNote: " + JinFootNote + "\r\n";
retstr += aln + "  JinExplain: " + JinExplain + "\r\n";
retstr += aln + "  JinSymptom: " + JinSymptom + "\r\n";
retstr += aln + "  JinFootNote2: " + JinFootNote2 + "\r\n";
retstr += aln + "  JinExplain2: " + JinExplain2 + "\r\n";
retstr += aln + "  JinNote: " + JinNote + "\r\n";
retstr += aln + "  JinFunction: " + JinFunction + "\r\n";
retstr += aln + "  JinPictureFile: " + JinPictureFile + "\r\n";
retstr += aln + "  JinVideoFile: " + JinVideoFile + "\r\n";
			// Following nodes continue straight on the next line, with no blank line between
			// records.
			if (next != null) retstr += next.ToTagString(nind);
			return retstr;
		}
		#endregion Print Methods
	}
}
