/*
 * Maps rows of the AcuPunchSubPart table onto a singly linked chain of objects joined by next,
 * where each node can own a chain of ACAcuPunchPoint children keyed by its IDX. The loaders run a
 * query, fill this object from the first row and append a new node for each later row, then
 * recurse into the children while cLevel + 1 stays below maxLevel. The save methods walk the
 * chain, call a stored procedure per node, store the returned key in IDX and then pass that key to
 * the child chain as its XParent_IDX, so a parent row is always written before its children.
 * ToXML, ToString, ToHTML and ToTagString render the same tree by recursing into the children and
 * then into next.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Acupuncture
{
    /// <summary>
    /// One node of a sub-part chain: the scalar fields mirror the table's columns in the order the
    /// full-row readers expect them (ordinals 0 to 16), next links to the following sibling row,
    /// and aAcuPunchPoint heads the children loaded under this node's IDX.
    /// </summary>
    [Serializable]
    public class ACAcuPunchSubPart 
    { 
        /// <summary>
        /// Row key; zero or less means the node has not been saved, which makes EditDB choose the
        /// Add procedure and makes the text renderers output nothing for it.
        /// </summary>
        public int                      IDX;
        public int                      XSource_IDX;
        /// <summary>
        /// IDX of the owning ACAcuPunchPart row; GetParentData, GetParentStr and the by-parent
        /// queries all rely on it, and AddDB and EditDB copy the head's value onto every node in
        /// the chain.
        /// </summary>
        public int                      XParent_IDX;
        /// <summary>
        /// When empty, AddDB and EditDB fill this with the literal "AcuPunchPart" before saving,
        /// and XParent_OBJ with "ACAcuPunchPart".
        /// </summary>
        public string                   XParent_TBL;
        public string                   XParent_OBJ;
        public DateTime?                XCreateTime;
        public DateTime?                XTime;
        public string                   XOwner;
        public int                      XReadPrvg;
        public int                      XWritePrvg;
        public int                      XCurrent;
        /// <summary>
        /// Loaded head-only nodes hold the stored status plus RecordStatusEnum.HeaderOnly, while
        /// full loads hold the stored value unchanged.
        /// </summary>
        public int                      XStatus;
        public string                   PunchSubPartSeq;
        public string                   PunchSubPartName;
        public string                   PunchSubPartContent;
        public string                   PunchSubPartPictureFile;
        public string                   PunchSubPartVideoFile;
        /// <summary>
        /// Head of this node's child chain; the loaders replace it with a fresh object on every row
        /// that passes the depth test, and the save, delete, copy and render methods all cascade
        /// into it.
        /// </summary>
        public ACAcuPunchPoint          aAcuPunchPoint;
        /// <summary>
        /// Following sibling in the chain; every loop in this class walks from this along next
        /// until it reaches null.
        /// </summary>
        public ACAcuPunchSubPart        next;
        
        /// <summary>
        /// For each node in the chain, passes PunchSubPartContent by reference first to
        /// Helper.RemoveLink and then to Helper.SetLink with aList, so either call may replace the
        /// string; it then forwards the same list to the node's point chain.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (ACAcuPunchSubPart up = this; up != null; up = up.next)
            {
                Helper.RemoveLink(ref up.PunchSubPartContent);
                Helper.SetLink(ref up.PunchSubPartContent, aList);
                if (up.aAcuPunchPoint != null) up.aAcuPunchPoint.ResetLink(aList);
            }
        } 
        
        /// <summary>
        /// Filled only by GetParentData; it stays null until then and also when XParent_IDX is zero
        /// or less.
        /// </summary>
        public ACAcuPunchPart       aParent = null;
                
        /// <summary>
        /// Stamps a new object with the current time for both timestamps, the current user from
        /// MDGVar, its read and write privilege values, the current-record marker and the Actived
        /// status.
        /// </summary>
        public ACAcuPunchSubPart() 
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
        /// Assigns the same defaults as the constructor, so an object that already exists can be
        /// stamped again before it is saved.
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
		/// Loads the parent part through its own GetDB and passes on the caller's depth arguments
		/// unchanged; with no positive XParent_IDX it does nothing.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			if (XParent_IDX > 0)
			{
				aParent = new ACAcuPunchPart();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}

		/// <summary>
		/// Returns the parent's display string, or an empty string when XParent_IDX is zero or
		/// less, so callers never receive null from this method.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if (XParent_IDX > 0)
			{
				ACAcuPunchPart aPunchPart = new ACAcuPunchPart();
				return aPunchPart.GetDisplayStr(connStr, XParent_IDX);
			}
			return "";
		}
		/// <summary>
		/// Builds an XML fragment: an optional &lt;sTag&gt; wrapper, then &lt;ACAcuPunchSubPart&gt;
		/// holding a self-closing ACAcuPunchSubParttop element whose attributes are the fields,
		/// then the child points under the tag AcuPunchPointList. With iOne 0 the siblings are
		/// appended inside the same wrapper; for example, IDX 5, iHead 0 and name "A&amp;B" yields
		/// &lt;ACAcuPunchSubPart&gt; &lt;ACAcuPunchSubParttop IDX='5'
		/// PunchSubPartName='A&amp;amp;B' /&gt;...&lt;/ACAcuPunchSubPart&gt;.
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
        {
		    string str = "";
		    if (sTag != "" && sTag != null)
		    {
			    str = str + "<" + sTag + "> ";
		    }
		    str = str + "<" + "ACAcuPunchSubPart" + "> ";
            str = str + "<" + "ACAcuPunchSubParttop" + " ";
				str = str + "IDX='" + IDX.ToString() + "' " ;
				// A positive iHead adds the key and bookkeeping attributes; with zero only IDX and
				// the non-null content fields are written.
				if (iHead > 0)
                {
					str = str + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
					str = str + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
					str = str + "XParent_TBL='" + XParent_TBL + "' ";
					str = str + "XParent_OBJ='" + XParent_OBJ + "' ";
					if (XCreateTime != null) str = str + "XCreateTime='" + XCreateTime.ToString() + "' ";
					if (XTime != null) str = str + "XTime='" + XTime.ToString() + "' ";
					if (XOwner != null) str = str + "XOwner='" + XOwner + "' ";
					str = str + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
					str = str + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
					str = str + "XCurrent='" + XCurrent.ToString() + "' ";
					str = str + "XStatus='" + XStatus.ToString() + "' ";
				}
				// Null text fields are left out rather than written as empty attributes, and
				// SecurityElement.Escape turns quotes, apostrophes, ampersands and angle brackets
				// into entities so the values fit inside the single-quoted attributes.
				if (PunchSubPartSeq != null) str = str + "PunchSubPartSeq='" + SecurityElement.Escape(PunchSubPartSeq) + "' ";
				if (PunchSubPartName != null) str = str + "PunchSubPartName='" + SecurityElement.Escape(PunchSubPartName) + "' ";
				if (PunchSubPartContent != null) str = str + "PunchSubPartContent='" + SecurityElement.Escape(PunchSubPartContent) + "' ";
				if (PunchSubPartPictureFile != null) str = str + "PunchSubPartPictureFile='" + SecurityElement.Escape(PunchSubPartPictureFile) + "' ";
				if (PunchSubPartVideoFile != null) str = str + "PunchSubPartVideoFile='" + SecurityElement.Escape(PunchSubPartVideoFile) + "' ";
			str = str + "/>";
			if (aAcuPunchPoint != null) str = str + aAcuPunchPoint.ToXML(iOne, "AcuPunchPointList", iHead);
			str = str + "</" + "ACAcuPunchSubPart" + "> ";
			// Siblings are rendered recursively with an empty tag, so only the head writes the
			// <sTag> wrapper, and that wrapper closes after the whole chain.
			if (iOne == 0)
			{
				if (next != null) str = str + " " + next.ToXML(iOne, "", iHead);
			}
		    if (sTag != "" && sTag != null)
		    {
			    str = str + "</" + sTag + "> ";
		    }
		    return str;
		} 
		/// <summary>
		/// Inserts every node in the chain through AcuPunchSubPartAdd whatever its current IDX,
		/// stores each returned key in that node's IDX and, when fChild is set, saves its point
		/// chain under the new key through EditDB. Every node opens and closes its own connection.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int outVal = 0;
            int retVal = 0;
			// The head's parent key is read once before the loop, because every node in the chain
			// is saved under that same parent.
			int xParent_IDX = this.XParent_IDX;

			for (ACAcuPunchSubPart up = this; up != null; up = up.next)
			{
                up.XParent_IDX = xParent_IDX;
				// Create a new instance of a SqlConnection
				SqlConnection conn = new SqlConnection(connStr);
				// Create a new instance of a SqlCommand
				SqlCommand cmd = new SqlCommand("AcuPunchSubPartAdd", conn);

				// Mark the Command as a SPROC
				cmd.CommandType = CommandType.StoredProcedure;

				// Add Parameters to SPROC
				SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(parameterReturnValue);
				// The parent table and object names are defaulted on the node itself, so the
				// object keeps those values after the save.
				if (string.IsNullOrEmpty(up.XParent_TBL)) up.XParent_TBL = "AcuPunchPart";
				if (string.IsNullOrEmpty(up.XParent_OBJ)) up.XParent_OBJ = "ACAcuPunchPart";
				SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				parameterXSource_IDX.Value = up.XSource_IDX;
				cmd.Parameters.Add(parameterXSource_IDX);
				SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parameterXParent_IDX.Value = up.XParent_IDX;
				cmd.Parameters.Add(parameterXParent_IDX);
				SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                // A null reference is sent as DBNull.Value, so the column receives SQL NULL.
                if (up.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value; else parameterXParent_TBL.Value = up.XParent_TBL;
				cmd.Parameters.Add(parameterXParent_TBL);
				SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (up.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value; else parameterXParent_OBJ.Value = up.XParent_OBJ;
				cmd.Parameters.Add(parameterXParent_OBJ);
				SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (up.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value; else parameterXCreateTime.Value = up.XCreateTime;
				cmd.Parameters.Add(parameterXCreateTime);
				SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (up.XTime == null) parameterXTime.Value = DBNull.Value; else parameterXTime.Value = up.XTime;
				cmd.Parameters.Add(parameterXTime);
				SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (up.XOwner == null) parameterXOwner.Value = DBNull.Value; else parameterXOwner.Value = up.XOwner;
				cmd.Parameters.Add(parameterXOwner);
				SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				parameterXReadPrvg.Value = up.XReadPrvg;
				cmd.Parameters.Add(parameterXReadPrvg);
				SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				parameterXWritePrvg.Value = up.XWritePrvg;
				cmd.Parameters.Add(parameterXWritePrvg);
				SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				parameterXCurrent.Value = up.XCurrent;
				cmd.Parameters.Add(parameterXCurrent);
				SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				parameterXStatus.Value = up.XStatus;
				cmd.Parameters.Add(parameterXStatus);
				SqlParameter parameterPunchSubPartSeq = new SqlParameter("@PunchSubPartSeq", SqlDbType.NVarChar, 32);
                if (up.PunchSubPartSeq == null) parameterPunchSubPartSeq.Value = DBNull.Value; else parameterPunchSubPartSeq.Value = up.PunchSubPartSeq;
				cmd.Parameters.Add(parameterPunchSubPartSeq);
				SqlParameter parameterPunchSubPartName = new SqlParameter("@PunchSubPartName", SqlDbType.NVarChar, 128);
                if (up.PunchSubPartName == null) parameterPunchSubPartName.Value = DBNull.Value; else parameterPunchSubPartName.Value = up.PunchSubPartName;
				cmd.Parameters.Add(parameterPunchSubPartName);
				// NText carries no size, so content of any length is passed through unchanged.
				SqlParameter parameterPunchSubPartContent = new SqlParameter("@PunchSubPartContent", SqlDbType.NText);
                if (up.PunchSubPartContent == null) parameterPunchSubPartContent.Value = DBNull.Value; else parameterPunchSubPartContent.Value = up.PunchSubPartContent;
				cmd.Parameters.Add(parameterPunchSubPartContent);
				SqlParameter parameterPunchSubPartPictureFile = new SqlParameter("@PunchSubPartPictureFile", SqlDbType.NVarChar, 1024);
                if (up.PunchSubPartPictureFile == null) parameterPunchSubPartPictureFile.Value = DBNull.Value; else parameterPunchSubPartPictureFile.Value = up.PunchSubPartPictureFile;
				cmd.Parameters.Add(parameterPunchSubPartPictureFile);
				SqlParameter parameterPunchSubPartVideoFile = new SqlParameter("@PunchSubPartVideoFile", SqlDbType.NVarChar, 1024);
                if (up.PunchSubPartVideoFile == null) parameterPunchSubPartVideoFile.Value = DBNull.Value; else parameterPunchSubPartVideoFile.Value = up.PunchSubPartVideoFile;
				cmd.Parameters.Add(parameterPunchSubPartVideoFile);
				// Execute the command
				conn.Open();
				// Each node uses a new connection that is opened just for this single procedure
				// call and closed right after it.
				cmd.ExecuteNonQuery();
				conn.Close();

				// Return the value from the Stored Procedure, if any
				outVal = (int)parameterReturnValue.Value;
                up.IDX = outVal;
				// The child chain can be saved only after this point, because it needs the new key
				// as its XParent_IDX.
				if (fChild)
				{
					if (up.aAcuPunchPoint != null)
					{
						up.aAcuPunchPoint.XParent_IDX = outVal;
						up.aAcuPunchPoint.EditDB(connStr, fChild, fCheckName);
					}
				}
				// retVal keeps the first positive key it sees: with keys 10 and 20 the method
				// returns 10, and with keys 0 and 20 it returns 20.
				if (retVal <= 0) retVal = outVal; // first
			}
			return retVal;
        } 

        /// <summary>
        /// Asks AcuPunchSubPartCopy to copy the row with key iIDX, using iCurrent and iStatus, and
        /// returns that procedure's RETURN value; a key of zero or less returns 0 without touching
        /// the database. This object is never read or changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
			if (iIDX <= 0) return 0;
            // Create a new instance of a SqlConnection
            SqlConnection conn = new SqlConnection(connStr);
            // Create a new instance of a SqlCommand
            SqlCommand cmd = new SqlCommand("AcuPunchSubPartCopy", conn);

            // Mark the Command as a SPROC
            cmd.CommandType = CommandType.StoredProcedure;

            // Add Parameters to SPROC
            SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameterReturnValue.Direction = ParameterDirection.ReturnValue;
            cmd.Parameters.Add(parameterReturnValue);
			SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			parameterIDX.Value = iIDX;
			cmd.Parameters.Add(parameterIDX);
			SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			parameterXCurrent.Value = iCurrent;
			cmd.Parameters.Add(parameterXCurrent);
			SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			parameterXStatus.Value = iStatus;
			cmd.Parameters.Add(parameterXStatus);
			// Execute the command
			conn.Open();
            cmd.ExecuteNonQuery();
            // The return parameter is read before the connection is closed; the value is already
            // set once ExecuteNonQuery has returned.
            int outVal = (int)parameterReturnValue.Value;
            conn.Close();
            // Return the value from the Stored Procedure, if any
            return outVal;
        } 
        
        /// <summary>
        /// Looks up a current row that has the same name and source as ap, and also the same parent
        /// when ap.XParent_IDX is positive. It returns the key of the first row found, or -1 when
        /// nothing matches, because the fresh lookup object keeps IDX 0 when no row is read.
        /// </summary>
        public int CheckNameDB(string connStr, ACAcuPunchSubPart ap)
        {
			ACAcuPunchSubPart aap = new ACAcuPunchSubPart();
			aap.FindByPunchSubPartName(connStr, ap.PunchSubPartName, ap.XSource_IDX, ap.XParent_IDX);
			if (aap.IDX > 0) return aap.IDX;
			return -1;
        }
        
        /// <summary>
        /// Saves each node in the chain by choosing between the Add and Edit procedures, then
        /// cascades into its child points when fChild is set. It returns the first positive key, in
        /// the same way as AddDB.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            ACAcuPunchSubPart up = this;

            int outVal = 0;
			int retVal = 0;
			string sCommand = "";
			int xParent_IDX = this.XParent_IDX;

			for (; up != null; up = up.next)
			{
                up.XParent_IDX = xParent_IDX;
				// With fCheckName, a node's own IDX is thrown away and replaced by the key of a
				// row with the same name, or by -1 when there is none. As a result a name that is
				// already stored gets edited, and a new name gets added even if the node held a
				// key before.
				if (fCheckName) up.IDX = CheckNameDB(connStr, up);
				// Create a new instance of a SqlConnection
				SqlConnection conn1 = new SqlConnection(connStr);
				// Create a new instance of a SqlCommand
				sCommand = "AcuPunchSubPartAdd";
				// A positive IDX selects the Edit procedure; zero or the -1 sentinel keeps the Add
				// procedure.
				if (up.IDX > 0) sCommand = "AcuPunchSubPartEdit";
				SqlCommand cmd = new SqlCommand(sCommand, conn1);

				// Mark the Command as a SPROC
				cmd.CommandType = CommandType.StoredProcedure;

				// Add Parameters to SPROC
				SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(parameterReturnValue);
				if (string.IsNullOrEmpty(up.XParent_TBL)) up.XParent_TBL = "AcuPunchPart";
				if (string.IsNullOrEmpty(up.XParent_OBJ)) up.XParent_OBJ = "ACAcuPunchPart";
				SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				parameterXSource_IDX.Value = up.XSource_IDX;
				cmd.Parameters.Add(parameterXSource_IDX);
				SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parameterXParent_IDX.Value = up.XParent_IDX;
				cmd.Parameters.Add(parameterXParent_IDX);
				SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (up.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value; else parameterXParent_TBL.Value = up.XParent_TBL;
				cmd.Parameters.Add(parameterXParent_TBL);
				SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (up.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value; else parameterXParent_OBJ.Value = up.XParent_OBJ;
				cmd.Parameters.Add(parameterXParent_OBJ);
				SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (up.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value; else parameterXCreateTime.Value = up.XCreateTime;
				cmd.Parameters.Add(parameterXCreateTime);
				SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (up.XTime == null) parameterXTime.Value = DBNull.Value; else parameterXTime.Value = up.XTime;
				cmd.Parameters.Add(parameterXTime);
				SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (up.XOwner == null) parameterXOwner.Value = DBNull.Value; else parameterXOwner.Value = up.XOwner;
				cmd.Parameters.Add(parameterXOwner);
				SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				parameterXReadPrvg.Value = up.XReadPrvg;
				cmd.Parameters.Add(parameterXReadPrvg);
				SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				parameterXWritePrvg.Value = up.XWritePrvg;
				cmd.Parameters.Add(parameterXWritePrvg);
				SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				parameterXCurrent.Value = up.XCurrent;
				cmd.Parameters.Add(parameterXCurrent);
				SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				parameterXStatus.Value = up.XStatus;
				cmd.Parameters.Add(parameterXStatus);
				SqlParameter parameterPunchSubPartSeq = new SqlParameter("@PunchSubPartSeq", SqlDbType.NVarChar, 32);
                if (up.PunchSubPartSeq == null) parameterPunchSubPartSeq.Value = DBNull.Value; else parameterPunchSubPartSeq.Value = up.PunchSubPartSeq;
				cmd.Parameters.Add(parameterPunchSubPartSeq);
				SqlParameter parameterPunchSubPartName = new SqlParameter("@PunchSubPartName", SqlDbType.NVarChar, 128);
                if (up.PunchSubPartName == null) parameterPunchSubPartName.Value = DBNull.Value; else parameterPunchSubPartName.Value = up.PunchSubPartName;
				cmd.Parameters.Add(parameterPunchSubPartName);
				SqlParameter parameterPunchSubPartContent = new SqlParameter("@PunchSubPartContent", SqlDbType.NText);
                if (up.PunchSubPartContent == null) parameterPunchSubPartContent.Value = DBNull.Value; else parameterPunchSubPartContent.Value = up.PunchSubPartContent;
				cmd.Parameters.Add(parameterPunchSubPartContent);
				SqlParameter parameterPunchSubPartPictureFile = new SqlParameter("@PunchSubPartPictureFile", SqlDbType.NVarChar, 1024);
                if (up.PunchSubPartPictureFile == null) parameterPunchSubPartPictureFile.Value = DBNull.Value; else parameterPunchSubPartPictureFile.Value = up.PunchSubPartPictureFile;
				cmd.Parameters.Add(parameterPunchSubPartPictureFile);
				SqlParameter parameterPunchSubPartVideoFile = new SqlParameter("@PunchSubPartVideoFile", SqlDbType.NVarChar, 1024);
                if (up.PunchSubPartVideoFile == null) parameterPunchSubPartVideoFile.Value = DBNull.Value; else parameterPunchSubPartVideoFile.Value = up.PunchSubPartVideoFile;
				cmd.Parameters.Add(parameterPunchSubPartVideoFile);
				// Only the Edit procedure receives @IDX; the Add call sends the same parameter
				// list but without the key.
				if (up.IDX > 0)
				{
					SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
					parameterIDX.Value = up.IDX;
					cmd.Parameters.Add(parameterIDX);
				}
				// Execute the command
				conn1.Open();
				cmd.ExecuteNonQuery();
				conn1.Close();

				// Return the value from the Stored Procedure, if any
				outVal = (int)parameterReturnValue.Value;
				// The children get the key that the procedure returned, which for an Edit call is
				// whatever that procedure returns for the existing row.
				if (fChild)
				{
					if (up.aAcuPunchPoint != null)
					{
						up.aAcuPunchPoint.XParent_IDX = outVal;
						up.aAcuPunchPoint.EditDB(connStr, fChild, fCheckName);
					}
				}
				if (retVal <= 0) retVal = outVal; // first
				// Unlike AddDB, the node's IDX is updated only after its children have been saved.
				up.IDX = outVal;     
			}
			// Writes to the console the procedure used for the last node, the head node's name and
			// the returned key.
			Console.WriteLine("ACAcuPunchSubPart {0} {1}  => {2}", sCommand, PunchSubPartName, retVal);
            return retVal;
        } 
        /// <summary>
        /// Walks the chain and, when fChild is set, deletes each node's point chain before its own
        /// row. It returns 1 after the whole chain has been walked, and 0 as soon as a node has no
        /// positive key; that node's children have already been deleted at that point.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
			for (ACAcuPunchSubPart up = this; up != null; up = up.next)
			{
				if (fChild)
				{
					if (up.aAcuPunchPoint != null)
					{
						up.aAcuPunchPoint.DeleteDB(connStr, fChild);
					}       
				}
				if (up.IDX <= 0) return 0;
				// Create a new instance of a SqlConnection
				SqlConnection conn = new SqlConnection(connStr);
				// Create a new instance of a SqlCommand
				SqlCommand cmd = new SqlCommand("AcuPunchSubPartDelete", conn);

				// Mark the Command as a SPROC
				cmd.CommandType = CommandType.StoredProcedure;

				// Add Parameters to SPROC
				SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(parameterReturnValue);

				SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				parameterIDX.Value = up.IDX;
				cmd.Parameters.Add(parameterIDX);

				// Execute the command
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
			return 1;
		}
        /// <summary>
        /// Builds a label from the key followed by the sequence and the name of the current row;
        /// for example, key 42 with sequence "3" and name "Neck" gives "42 : 3 : Neck". A null
        /// column is skipped, and with no matching row the label is just "42".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
			string sVal = iID.ToString();
            string sCmd = "SELECT PunchSubPartSeq,PunchSubPartName FROM AcuPunchSubPart WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection aConn = new SqlConnection(connStr);
            SqlCommand aCmd = new SqlCommand(sCmd, aConn);
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            while (aReader.Read())
            {
                if (!aReader.IsDBNull(0)) sVal += " : " + aReader.GetString(0);
                if (!aReader.IsDBNull(1)) sVal += " : " + aReader.GetString(1);
            }
            aReader.Close();
            aConn.Close();
			return sVal;
		}
        /// <summary>
        /// Loads the single row with key iID whatever its XCurrent value, and its children down to
        /// maxLevel.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM AcuPunchSubPart WHERE IDX=" + iID.ToString();
			this.GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        } 

        /// <summary>
        /// Selects the row with key iID together with every other row that shares its XParent_IDX,
        /// then loads them all into this chain.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM AcuPunchSubPart WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM AcuPunchSubPart WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM AcuPunchSubPart WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
			this.GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        } 
        
        /// <summary>
        /// Loads only the current rows (XCurrent = 1) under parent iPar into this chain.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
			string myQuery = "SELECT * from AcuPunchSubPart where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			this.GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Reads all 17 columns of each row by position, so the query must return them in table
        /// order, as SELECT * does. The first row fills this object and each later row becomes a
        /// new node linked after the previous one. With no rows this object is left unchanged, and
        /// an existing next is replaced only when a second row arrives.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuPunchSubPart up, up1 = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int seq = 0;
            while (myReader.Read())
            {
                if (seq == 0) up = this;
                else up = new ACAcuPunchSubPart();
                seq++;
                if (up1 != null) up1.next = up;
                if (!myReader.IsDBNull(0)) up.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) up.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) up.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) up.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) up.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) up.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) up.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) up.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) up.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) up.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) up.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) up.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) up.PunchSubPartSeq = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) up.PunchSubPartName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) up.PunchSubPartContent = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) up.PunchSubPartPictureFile = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) up.PunchSubPartVideoFile = myReader.GetString(16);

				// A negative maxLevel loads children at any depth. Otherwise, with cLevel 0, a
				// maxLevel of 2 gives 1 < 2 and loads the points at level 1, while a maxLevel of 1
				// gives 1 < 1 and loads none.
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					up.aAcuPunchPoint = new ACAcuPunchPoint();
					up.aAcuPunchPoint.GetDBbyPar(connStr, up.IDX, cLevel + 1, maxLevel);
				} 
                up1 = up;
            }
            // always call Close when done reading.
            myReader.Close();
            // Close the connection when done with it.
            myConnection.Close();
            return 1;
        }

		/// <summary>
		/// Returns the 13-column head list that the head queries below select, with column names
		/// qualified by the table name.
		/// </summary>
		public string GetDBHeadFields()
		{
			return "AcuPunchSubPart.IDX,AcuPunchSubPart.XSource_IDX,AcuPunchSubPart.XParent_IDX,AcuPunchSubPart.XParent_TBL,AcuPunchSubPart.XParent_OBJ,AcuPunchSubPart.XCreateTime,AcuPunchSubPart.XTime,AcuPunchSubPart.XOwner,AcuPunchSubPart.XReadPrvg,AcuPunchSubPart.XWritePrvg,AcuPunchSubPart.XCurrent,AcuPunchSubPart.XStatus,AcuPunchSubPart.PunchSubPartName";
		}
		/// <summary>
		/// Loads the head columns of the row with key iID, plus its children down to maxLevel.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT AcuPunchSubPart.IDX,AcuPunchSubPart.XSource_IDX,AcuPunchSubPart.XParent_IDX,AcuPunchSubPart.XParent_TBL,AcuPunchSubPart.XParent_OBJ,AcuPunchSubPart.XCreateTime,AcuPunchSubPart.XTime,AcuPunchSubPart.XOwner,AcuPunchSubPart.XReadPrvg,AcuPunchSubPart.XWritePrvg,AcuPunchSubPart.XCurrent,AcuPunchSubPart.XStatus,AcuPunchSubPart.PunchSubPartName FROM AcuPunchSubPart WHERE IDX=" + iID.ToString();
            this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        } 

        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
			string myQuery = "SELECT AcuPunchSubPart.IDX,AcuPunchSubPart.XSource_IDX,AcuPunchSubPart.XParent_IDX,AcuPunchSubPart.XParent_TBL,AcuPunchSubPart.XParent_OBJ,AcuPunchSubPart.XCreateTime,AcuPunchSubPart.XTime,AcuPunchSubPart.XOwner,AcuPunchSubPart.XReadPrvg,AcuPunchSubPart.XWritePrvg,AcuPunchSubPart.XCurrent,AcuPunchSubPart.XStatus,AcuPunchSubPart.PunchSubPartName from AcuPunchSubPart where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is placed straight after the FROM clause and followed by " AND ...XCurrent = 1",
        /// so it has to begin with its own WHERE. For example, "WHERE XParent_IDX=3" becomes "...
        /// from AcuPunchSubPart WHERE XParent_IDX=3 AND AcuPunchSubPart.XCurrent = 1"; an empty
        /// filter gives just the XCurrent condition.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT AcuPunchSubPart.IDX,AcuPunchSubPart.XSource_IDX,AcuPunchSubPart.XParent_IDX,AcuPunchSubPart.XParent_TBL,AcuPunchSubPart.XParent_OBJ,AcuPunchSubPart.XCreateTime,AcuPunchSubPart.XTime,AcuPunchSubPart.XOwner,AcuPunchSubPart.XReadPrvg,AcuPunchSubPart.XWritePrvg,AcuPunchSubPart.XCurrent,AcuPunchSubPart.XStatus,AcuPunchSubPart.PunchSubPartName from AcuPunchSubPart ";
            if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuPunchSubPart.XCurrent = 1"; else myQuery += " WHERE AcuPunchSubPart.XCurrent = 1";
            this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

		/// <summary>
		/// This query already contains WHERE XCurrent = 1, so sFilter is appended after it and has
		/// to begin with a connector such as AND. A positive nMax adds TOP nMax and IsDistinct adds
		/// DISTINCT, in the order T-SQL requires.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT ";
			if (IsDistinct) myQuery += " DISTINCT";
			if (nMax > 0) myQuery += " TOP " + nMax.ToString();
			myQuery += " AcuPunchSubPart.IDX,AcuPunchSubPart.XSource_IDX,AcuPunchSubPart.XParent_IDX,AcuPunchSubPart.XParent_TBL,AcuPunchSubPart.XParent_OBJ,AcuPunchSubPart.XCreateTime,AcuPunchSubPart.XTime,AcuPunchSubPart.XOwner,AcuPunchSubPart.XReadPrvg,AcuPunchSubPart.XWritePrvg,AcuPunchSubPart.XCurrent,AcuPunchSubPart.XStatus,AcuPunchSubPart.PunchSubPartName from AcuPunchSubPart WHERE XCurrent = 1 ";
			if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuPunchSubPart.XCurrent = 1"; else  myQuery += " AND AcuPunchSubPart.XCurrent = 1";
			this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Replaces every $HEADFIELDS token in the caller's query with the head column list, so
		/// "SELECT $HEADFIELDS FROM AcuPunchSubPart WHERE ..." can be loaded through the head
		/// reader.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string myQuery = sQuery.Replace("$HEADFIELDS", "AcuPunchSubPart.IDX,AcuPunchSubPart.XSource_IDX,AcuPunchSubPart.XParent_IDX,AcuPunchSubPart.XParent_TBL,AcuPunchSubPart.XParent_OBJ,AcuPunchSubPart.XCreateTime,AcuPunchSubPart.XTime,AcuPunchSubPart.XOwner,AcuPunchSubPart.XReadPrvg,AcuPunchSubPart.XWritePrvg,AcuPunchSubPart.XCurrent,AcuPunchSubPart.XStatus,AcuPunchSubPart.PunchSubPartName");
			this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Same chain-building as GetDBbySql, but it reads only the 13 head columns at ordinals 0
		/// to 12, so sequence, content and file fields stay as they were. Children are loaded with
		/// their own head reader.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuPunchSubPart up, up1 = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int seq = 0;
            while (myReader.Read())
            {
                if (seq == 0) up = this;
                else up = new ACAcuPunchSubPart();
                seq++;
                if (up1 != null) up1.next = up;
                if (!myReader.IsDBNull(0)) up.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) up.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) up.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) up.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) up.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) up.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) up.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) up.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) up.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) up.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) up.XCurrent = myReader.GetInt32(10);
                // Adding HeaderOnly to the stored status marks the node as loaded without its
                // content columns.
                if (!myReader.IsDBNull(11)) up.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) up.PunchSubPartName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					up.aAcuPunchPoint = new ACAcuPunchPoint();
					up.aAcuPunchPoint.GetDBHeadbyPar(connStr, up.IDX, cLevel + 1, maxLevel);
				} 
                up1 = up;
            }
            // always call Close when done reading.
            myReader.Close();
            // Close the connection when done with it.
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Same as the head reader above, and it also adds each node to aList in row order, so the
        /// list and the chain hold the same objects, with this object first.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel) 
        {
            ACAcuPunchSubPart up, up1 = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int seq = 0;
            while (myReader.Read())
            {
                if (seq == 0) up = this;
                else up = new ACAcuPunchSubPart();
                seq++;

                if (up1 != null) up1.next = up;

                if (!myReader.IsDBNull(0)) up.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) up.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) up.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) up.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) up.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) up.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) up.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) up.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) up.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) up.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) up.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) up.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) up.PunchSubPartName = myReader.GetString(12);

                if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					up.aAcuPunchPoint = new ACAcuPunchPoint();
					up.aAcuPunchPoint.GetDBHeadbyPar(connStr, up.IDX, cLevel + 1, maxLevel);
				} 
                aList.Add(up);
                up1 = up;
            }
            // always call Close when done reading.
            myReader.Close();
            // Close the connection when done with it.
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Full-row variant that also fills aList; it reads columns by position exactly as the
        /// chain-only GetDBbySql does, and it loads children with their full reader.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
        {
			ACAcuPunchSubPart up, up1 = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int seq = 0;
            while (myReader.Read())
            {
                if (seq == 0) up = this;
                else up = new ACAcuPunchSubPart();
                seq++;

                if (up1 != null) up1.next = up;
                
                if (!myReader.IsDBNull(0)) up.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) up.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) up.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) up.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) up.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) up.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) up.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) up.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) up.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) up.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) up.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) up.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) up.PunchSubPartSeq = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) up.PunchSubPartName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) up.PunchSubPartContent = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) up.PunchSubPartPictureFile = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) up.PunchSubPartVideoFile = myReader.GetString(16);

				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					up.aAcuPunchPoint = new ACAcuPunchPoint();
					up.aAcuPunchPoint.GetDBbyPar(connStr, up.IDX, cLevel + 1, maxLevel);
				} 
                aList.Add(up);
                up1 = up;
            }
            // always call Close when done reading.
            myReader.Close();
            // Close the connection when done with it.
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Adds the key of every current row with this name and source to aList as a boxed int,
        /// without changing this object. A null name is sent as an empty string through a typed
        /// parameter.
        /// </summary>
        public void FindByPunchSubPartName(string connStr, string sValue, int iSource, System.Collections.ArrayList aList)
		{
			string myQuery = "SELECT IDX from AcuPunchSubPart where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND PunchSubPartName = @PunchSubPartName";
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			SqlParameter parameterPunchSubPartName = new SqlParameter("@PunchSubPartName", SqlDbType.NVarChar);
			parameterPunchSubPartName.Value = sValue ?? "";
			myCommand.Parameters.Add(parameterPunchSubPartName);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			while (myReader.Read())
			{
				if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
			}
			// always call Close when done reading.
			myReader.Close();
			// Close the connection when done with it.
			myConnection.Close();
			return;
		}
        /// <summary>
        /// Loads every current row with this name and source, and also this parent when iParent is
        /// positive, into this chain with unlimited child depth. Apostrophes in the name are
        /// doubled and the literal gets the N prefix, so Unicode names still match.
        /// </summary>
        public void FindByPunchSubPartName(string connStr, string sValue, int iSource, int iParent)
        {
            string myQuery = "SELECT * from AcuPunchSubPart where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()
							+ (iParent>0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()):"") 
							+ " AND PunchSubPartName = N'" + (sValue ?? "").Replace("'", "''") + "'";
			GetDBbySql(connStr, myQuery, 0, -1);
        }

		/// <summary>
		/// Returns the tail of the chain, which is this object itself when next is null.
		/// </summary>
		public ACAcuPunchSubPart GetLast()
        {
            for (ACAcuPunchSubPart up = this; up != null; up = up.next)
            {
                if (up.next == null) return up;
            }
            return null;
        }

        /// <summary>
        /// Copies every field except IDX from the bp chain into this chain. This object takes the
        /// first node's values and a new node is appended for each later one, so those copies have
        /// IDX 0 and count as unsaved. Each child point chain is copied into a new ACAcuPunchPoint.
        /// A null bp returns 0, and when bp has a single node this object keeps its own next.
        /// </summary>
        public int XCopy(ACAcuPunchSubPart bp)
        {
            if (bp == null) return 0;
			int kk = 0;
			ACAcuPunchSubPart aa2 = null;

			ACAcuPunchSubPart aa = this;
			for (ACAcuPunchSubPart bb = bp; bb != null; bb = bb.next)
			{
				// From the second source node on, a new target node is created and linked after
				// the previous target, which aa2 tracks.
				if (kk != 0)
				{
					aa = new ACAcuPunchSubPart();
					aa2.next = aa;
				}
				kk++;
				aa.XSource_IDX = bb.XSource_IDX;
				aa.XParent_IDX = bb.XParent_IDX;
				aa.XParent_TBL = bb.XParent_TBL;
				aa.XParent_OBJ = bb.XParent_OBJ;
				aa.XCreateTime = bb.XCreateTime;
				aa.XTime = bb.XTime;
				aa.XOwner = bb.XOwner;
				aa.XReadPrvg = bb.XReadPrvg;
				aa.XWritePrvg = bb.XWritePrvg;
				aa.XCurrent = bb.XCurrent;
				aa.XStatus = bb.XStatus;
				aa.PunchSubPartSeq = bb.PunchSubPartSeq;
				aa.PunchSubPartName = bb.PunchSubPartName;
				aa.PunchSubPartContent = bb.PunchSubPartContent;
				aa.PunchSubPartPictureFile = bb.PunchSubPartPictureFile;
				aa.PunchSubPartVideoFile = bb.PunchSubPartVideoFile;
				if (bb.aAcuPunchPoint != null)
				{
					aa.aAcuPunchPoint = new ACAcuPunchPoint();
					aa.aAcuPunchPoint.XCopy(bb.aAcuPunchPoint);
				} 
				aa2 = aa;
			}
			return 1;
		}
        /// <summary>
        /// Produces indented plain text with nind leading spaces; a positive iopt adds the key and
        /// bookkeeping lines. Children are indented two more spaces and siblings follow after a
        /// blank line. A node with IDX zero or less gives an empty string and its siblings are not
        /// visited.
        /// </summary>
        public string ToString(int nind, int iopt)
            {
            string sString = "";
            if (IDX <= 0) return sString;
            string ss = "";
            for (int i = 0; i < nind; i++) ss += " ";
            sString += ss + "*IDX: " + IDX + "\r\n";
			if (iopt > 0)
			{
				sString += ss + "XSource_IDX: " + XSource_IDX + "\r\n";
				sString += ss + "XParent_IDX: " + XParent_IDX + "\r\n";
				sString += ss + "XParent_TBL: " + XParent_TBL + "\r\n";
				sString += ss + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null) sString += ss + "XCreateTime: " + XCreateTime + "\r\n";
				if (XTime != null) sString += ss + "XTime: " + XTime + "\r\n";
				if (XOwner != null) sString += ss + "XOwner: " + XOwner + "\r\n";
				sString += ss + "XReadPrvg: " + XReadPrvg + "\r\n";
				sString += ss + "XWritePrvg: " + XWritePrvg + "\r\n";
				sString += ss + "XCurrent: " + XCurrent + "\r\n";
				sString += ss + "XStatus: " + XStatus + "\r\n";
			}
			sString += ss + "PunchSubPartSeq: " + PunchSubPartSeq + "\r\n";
			sString += ss + "PunchSubPartName: " + PunchSubPartName + "\r\n";
			sString += ss + "PunchSubPartContent: " + PunchSubPartContent + "\r\n";
			sString += ss + "PunchSubPartPictureFile: " + PunchSubPartPictureFile + "\r\n";
			sString += ss + "PunchSubPartVideoFile: " + PunchSubPartVideoFile + "\r\n";
			if (aAcuPunchPoint != null)
            {
                sString += ss + "AcuPunchPoint:\r\n";
                sString += aAcuPunchPoint.ToString(nind + 2, iopt);
                }
            if (next != null) sString += "\r\n" + next.ToString(nind, iopt);
            return sString;
        }
    public string ToHTML(int nind)
    {
            string sString = "";
            if (IDX <= 0) return sString;
            string ss = "";
            for (int i = 0; i < nind; i++) ss += "&nbsp;";
// Each field becomes its own MsoNormal paragraph, indented with nind non-breaking spaces. The key
// is a link whose href is "ACAcuPunchSubPart:" followed by IDX, and the field values pass through
// WebUtility.HtmlEncode.
sString += "<" + "P class=\"MsoNormal\"><span>" + ss + "<b>*AcuPunchSubPart: </b></span><a href=\"ACAcuPunchSubPart:" + IDX + "\">" + IDX + "</a></" + "P>";
sString += "<" + "P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>PunchSubPartSeq: </b>" + System.Net.WebUtility.HtmlEncode(PunchSubPartSeq) + "</span></" + "P>";
sString += "<" + "P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>PunchSubPartName: </b>" + System.Net.WebUtility.HtmlEncode(PunchSubPartName) + "</span></" + "P>";
sString += "<" + "P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>PunchSubPartContent: </b>" + System.Net.WebUtility.HtmlEncode(PunchSubPartContent) + "</span></" + "P>";
sString += "<" + "P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>PunchSubPartPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(PunchSubPartPictureFile) + "</span></" + "P>";
sString += "<" + "P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>PunchSubPartVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(PunchSubPartVideoFile) + "</span></" + "P>";
            if (aAcuPunchPoint != null)
            {
                // Children are indented two more steps, and siblings follow at the same indent
                // with no separator between them.
                sString += aAcuPunchPoint.ToHTML(nind + 2);
                }
            if (next != null) sString += next.ToHTML(nind);
            return sString;
        }
        /// <summary>
        /// Renders the chain as tagged text: for example, IDX 7 at nind 2 starts with "
        /// *AcuPunchSubPart:&lt;&lt;7@ACAcuPunchSubPart:7&gt;&gt;", followed by one line for each
        /// content field. Nothing is output for a node with IDX zero or less.
        /// </summary>
        public string ToTagString(int nind)
    {
            string sString = "";
            if (IDX <= 0) return sString;
            string ss = "";
            for (int i = 0; i < nind; i++) ss += " ";
            sString += ss + "*AcuPunchSubPart:<<" + IDX + "@ACAcuPunchSubPart:" + IDX + ">>\r\n";
            sString += ss + "  PunchSubPartSeq: " + PunchSubPartSeq + "\r\n";
            sString += ss + "  PunchSubPartName: " + PunchSubPartName + "\r\n";
            sString += ss + "  PunchSubPartContent: " + PunchSubPartContent + "\r\n";
            sString += ss + "  PunchSubPartPictureFile: " + PunchSubPartPictureFile + "\r\n";
            sString += ss + "  PunchSubPartVideoFile: " + PunchSubPartVideoFile + "\r\n";
            if (aAcuPunchPoint != null)
            {
                sString += aAcuPunchPoint.ToTagString(nind + 2);
                }
            if (next != null) sString += next.ToTagString(nind);
            return sString;
        }
    }
}
