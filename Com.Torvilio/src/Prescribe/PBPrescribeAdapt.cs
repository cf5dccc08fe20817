/*
 * Loads rows of the PrescribeAdapt table into a chain of PBPrescribeAdapt objects joined through
 * next, saves or deletes that chain through stored procedures, and renders it as XML, plain text,
 * HTML or tagged text. Each query method builds SQL and hands it to GetDBbySql or GetDBHeadbySql.
 * Those readers write the first row into this object and append a new node for every further row.
 * AddDB, EditDB and DeleteDB walk the chain from this node, making one procedure call per node on
 * its own connection, and AddDB and EditDB write each returned id back into IDX. Before saving,
 * AddDB and EditDB copy the head's XParent_IDX onto every node, so one chain lands under one
 * parent.
 */
using System;	// DateTime
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Prescribe
{
   /// <summary>
   /// Lets serializers that honour this attribute store an instance along with its fields,
   /// including the rest of the chain reachable through next.
   /// </summary>
   [Serializable()]
   public class PBPrescribeAdapt
	{
		/// <summary>
		/// Row id, overwritten by the save methods with each procedure's return value. At 0 or
		/// below, EditDB inserts rather than updates and DeleteDB stops. ToString, ToHTML and
		/// ToTagString then return an empty string for this node and everything after it.
		/// </summary>
		public int				IDX;
		/// <summary>
		/// Carried through unchanged: sent to the add and edit procedures, read back from column 1
		/// and copied by XCopy.
		/// </summary>
		public int				XSource_IDX;
		/// <summary>
		/// Id of the parent chapter row. GetParentData and GetParentStr skip the lookup when it is
		/// 0 or below, and AddDB and EditDB replace every node's value with the head's before
		/// saving.
		/// </summary>
		public int				XParent_IDX;
		/// <summary>
		/// When this is null or empty at save time, AddDB and EditDB set it to "PrescribeChapter"
		/// and set XParent_OBJ to "PBPrescribeChapter". They write these values on the node itself,
		/// so the defaults stay on the object after the call.
		/// </summary>
		public string			XParent_TBL;
		public string			XParent_OBJ;
		/// <summary>
		/// Nullable, so a missing column value stays apart from a real time; null is sent as DBNull
		/// and left out of the XML and ToString output.
		/// </summary>
		public DateTime?		XCreateTime;
		public DateTime?		XTime;
		public string			XOwner;
		public int				XReadPrvg;
		public int				XWritePrvg;
		/// <summary>
		/// FindByName, GetDisplayStr and the by-parent and filter queries select only rows with
		/// XCurrent = 1, while GetDB, GetDBx and GetDBHead do not filter on it.
		/// </summary>
		public int				XCurrent;
		/// <summary>
		/// Holds the stored status after a full load, but HeaderOnly plus the stored status after a
		/// header-only load through GetDBHeadbySql.
		/// </summary>
		public int				XStatus;
		/// <summary>
		/// The three business text fields map to the Adapt, ApplyType and AvoidApply columns and
		/// are sent as NText. They are the only fields escaped in the XML and HTML output.
		/// </summary>
		public string			AdAdapt;
		public string			AdApplyType;
		public string			AdAvoidApply;

		/// <summary>
		/// Next record in the chain, null at the end. The readers set it while appending rows and
		/// XCopy sets it while copying; each chain-walking method follows it from the current node,
		/// so a node sees only its successors.
		/// </summary>
		public PBPrescribeAdapt	next;

		/// <summary>
		/// For this node and each one after it, runs Helper.RemoveLink and then Helper.SetLink with
		/// aList on each business field. The fields go by ref, so the helpers can replace the
		/// node's strings in place.
		/// </summary>
		public void ResetLink(System.Collections.Generic.List<Com.Torvilio.XHelper.SubjectXX> aList)
		{
			for (PBPrescribeAdapt aPtr = this ; aPtr != null; aPtr = aPtr.next)
			{
				Com.Torvilio.XHelper.Helper.RemoveLink(ref aPtr.AdAdapt);
				Com.Torvilio.XHelper.Helper.SetLink(ref aPtr.AdAdapt, aList);
				Com.Torvilio.XHelper.Helper.RemoveLink(ref aPtr.AdApplyType);
				Com.Torvilio.XHelper.Helper.SetLink(ref aPtr.AdApplyType, aList);
				Com.Torvilio.XHelper.Helper.RemoveLink(ref aPtr.AdAvoidApply);
				Com.Torvilio.XHelper.Helper.SetLink(ref aPtr.AdAvoidApply, aList);
			}
		}

		/// <summary>
		/// Parent chapter, filled only by GetParentData; when XParent_IDX is 0 or below it keeps
		/// its earlier value, which is null for a new object.
		/// </summary>
		public PBPrescribeChapter aParent = null;

		/// <summary>
		/// Stamps a new record with the current time, the global user, privileges and XCurrent, and
		/// the Actived status. The two DateTime.Now calls are separate, so XCreateTime and XTime
		/// can differ by a few ticks.
		/// </summary>
		public PBPrescribeAdapt()
		{
			this.XCreateTime					= DateTime.Now;
			this.XTime							= DateTime.Now;
			this.XOwner							= Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
			this.XReadPrvg						= Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
			this.XWritePrvg						= Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
			this.XCurrent						= (int)MDGlobal.MDGVar.XCurrent.Current;
			this.XStatus						= (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Reapplies the constructor's defaults to an existing object, overwriting any times,
		/// owner, privileges, XCurrent and XStatus loaded from the database. IDX, the parent
		/// fields, the business text and next are kept, and only this node is changed.
		/// </summary>
		public void Init()
		{
			this.XCreateTime					= DateTime.Now;
			this.XTime							= DateTime.Now;
			this.XOwner							= Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
			this.XReadPrvg						= Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
			this.XWritePrvg						= Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
			this.XCurrent						= (int)MDGlobal.MDGVar.XCurrent.Current;
			this.XStatus						= (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Loads the parent row into a new PBPrescribeChapter through its GetDB, passing the
		/// connection and level arguments straight on.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			if (XParent_IDX > 0)
			{
				aParent = new PBPrescribeChapter();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}

		/// <summary>
		/// Returns the parent chapter's display string from PBPrescribeChapter.GetDisplayStr, or an
		/// empty string without touching the database when there is no parent id.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if (XParent_IDX <= 0) {
				return "";
			}
			PBPrescribeChapter bp = new PBPrescribeChapter();
			return bp.GetDisplayStr(connStr, XParent_IDX);
		}

		/// <summary>
		/// Builds the XML by string concatenation. Example: IDX 7, AdAdapt "a&lt;b", the other
		/// business fields null, sTag "List", iHead 0 and no next give "&lt;List&gt;
		/// &lt;PBPrescribeAdapt&gt; &lt;PBPrescribeAdapttop IDX='7' Adapt='a&amp;lt;b'
		/// /&gt;&lt;/PBPrescribeAdapt&gt; &lt;/List&gt; ".
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string		xmlStr = "";

			// A null or empty sTag writes no wrapper. The recursive call for next passes an empty
			// tag, so a given wrapper encloses the whole chain once.
			if (sTag != "" && sTag != null) {
				xmlStr += "<"+sTag+"> ";
			}
			xmlStr += "<PBPrescribeAdapt> ";

			xmlStr += "<PBPrescribeAdapttop ";
			//Identity
			xmlStr += "IDX='" + IDX.ToString() + "' ";
			//Audit
			if (iHead > 0) {
				// Audit attributes appear only when iHead is above 0. A null XParent_TBL or
				// XParent_OBJ concatenates as nothing, giving an empty attribute, while null times
				// and a null owner are left out. Times use DateTime.ToString in the current
				// culture.
				xmlStr += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
			xmlStr += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
			xmlStr += "XParent_TBL='" + XParent_TBL + "' ";
			xmlStr += "XParent_OBJ='" + XParent_OBJ + "' ";
			if (XCreateTime != null) xmlStr += "XCreateTime='" + XCreateTime.ToString() + "' ";
			if (XTime != null) xmlStr += "XTime='" + XTime.ToString() + "' ";
			if (XOwner != null) xmlStr += "XOwner='" + XOwner + "' ";
			xmlStr += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
			xmlStr += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
			xmlStr += "XCurrent='" + XCurrent.ToString() + "' ";
			xmlStr += "XStatus='" + XStatus.ToString() + "' ";
			}
			//Business  
			if (AdAdapt != null) xmlStr += "Adapt='" + System.Security.SecurityElement.Escape(AdAdapt) + "' ";
			// SecurityElement.Escape turns quotes, apostrophes, ampersands and angle brackets into
			// entities, so the single-quoted attribute values stay well formed; null business
			// fields are left out.
			if (AdApplyType != null) xmlStr += "ApplyType='" + System.Security.SecurityElement.Escape(AdApplyType) + "' ";
			if (AdAvoidApply != null) xmlStr += "AvoidApply='" + System.Security.SecurityElement.Escape(AdAvoidApply) + "' ";
			xmlStr += "/>";
			xmlStr += "</PBPrescribeAdapt> ";

			// With iOne 0, each following node is appended as its own PBPrescribeAdapt element,
			// one recursion per node; any other value renders this node alone.
			if (iOne == 0 && next != null) xmlStr += " " + next.ToXML(iOne, "", iHead);
			if (sTag != "" && sTag != null) {
				xmlStr += "</"+sTag+"> ";
			}
			return xmlStr;
		}

        /// <summary>
        /// Inserts this node and each later one through PrescribeAdaptAdd and writes each returned
        /// id into that node's IDX. The result is the first positive id, or the last returned value
        /// when none is positive. Example: a three-node chain whose calls return 41, 42 and 43 ends
        /// with IDX values 41, 42 and 43 and returns 41.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int newID = 0;
            int sID = 0;	//SourceID
            string sProc = "";

            for (PBPrescribeAdapt aPtr = this; aPtr != null; aPtr = aPtr.next) {
                // Copies the head's parent id onto each node; for the head itself this changes
                // nothing.
                aPtr.XParent_IDX = XParent_IDX;

                SqlConnection conn = new SqlConnection(connStr);

                SqlCommand comm = new SqlCommand("PrescribeAdaptAdd", conn);
                comm.CommandType = CommandType.StoredProcedure;
                SqlParameter param = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                param.Direction = ParameterDirection.ReturnValue;
                comm.Parameters.Add(param);

                if (string.IsNullOrEmpty(aPtr.XParent_TBL)) aPtr.XParent_TBL = "PrescribeChapter";
                if (string.IsNullOrEmpty(aPtr.XParent_OBJ)) aPtr.XParent_OBJ = "PBPrescribeChapter";

                SqlParameter par1 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                par1.Value = aPtr.XSource_IDX;
                comm.Parameters.Add(par1);
                SqlParameter par2 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                par2.Value = aPtr.XParent_IDX;
                comm.Parameters.Add(par2);
                SqlParameter par3 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                // DBNull.Value sends SQL NULL, whereas a parameter whose Value is plain null is
                // not sent at all.
                if (aPtr.XParent_TBL == null) par3.Value = System.DBNull.Value; else par3.Value = aPtr.XParent_TBL;
                comm.Parameters.Add(par3);
                SqlParameter par4 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (aPtr.XParent_OBJ == null) par4.Value = System.DBNull.Value; else par4.Value = aPtr.XParent_OBJ;
                comm.Parameters.Add(par4);
                SqlParameter par5 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (aPtr.XCreateTime == null) par5.Value = System.DBNull.Value; else par5.Value = aPtr.XCreateTime;
                comm.Parameters.Add(par5);
                SqlParameter par6 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (aPtr.XTime == null) par6.Value = System.DBNull.Value; else par6.Value = aPtr.XTime;
                comm.Parameters.Add(par6);
                SqlParameter par7 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (aPtr.XOwner == null) par7.Value = System.DBNull.Value; else par7.Value = aPtr.XOwner;
                comm.Parameters.Add(par7);
                SqlParameter par8 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                par8.Value = aPtr.XReadPrvg;
                comm.Parameters.Add(par8);
                SqlParameter par9 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                par9.Value = aPtr.XWritePrvg;
                comm.Parameters.Add(par9);
                SqlParameter par10 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                par10.Value = aPtr.XCurrent;
                comm.Parameters.Add(par10);
                SqlParameter par11 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                par11.Value = aPtr.XStatus;
                comm.Parameters.Add(par11);
                SqlParameter par12 = new SqlParameter("@Adapt", SqlDbType.NText);
                if (aPtr.AdAdapt == null) par12.Value = System.DBNull.Value; else par12.Value = aPtr.AdAdapt;
                comm.Parameters.Add(par12);
                SqlParameter par13 = new SqlParameter("@ApplyType", SqlDbType.NText);
                if (aPtr.AdApplyType == null) par13.Value = System.DBNull.Value; else par13.Value = aPtr.AdApplyType;
                comm.Parameters.Add(par13);
                SqlParameter par14 = new SqlParameter("@AvoidApply", SqlDbType.NText);
                if (aPtr.AdAvoidApply == null) par14.Value = System.DBNull.Value; else par14.Value = aPtr.AdAvoidApply;
                comm.Parameters.Add(par14);

                conn.Open();
                // param.Value holds the procedure's RETURN status only after ExecuteNonQuery has
                // run, which is why it is read after the call.
                comm.ExecuteNonQuery();
                conn.Close();
				newID = (int)param.Value;
				aPtr.IDX = newID;
				// sID keeps taking the returned values until one is positive, and that value
				// becomes the method's result.
				if (sID <= 0) sID = newID;
            }

            return sID;
        }

        /// <summary>
        /// Calls PrescribeAdaptCopy for row iIDX with the given XCurrent and XStatus and returns
        /// the procedure's return value. This object's fields and chain are neither read nor
        /// changed. An iIDX of 0 or below returns 0 without opening a connection.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand("PrescribeAdaptCopy", conn);
            comm.CommandType = CommandType.StoredProcedure;
            SqlParameter param = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            param.Direction = ParameterDirection.ReturnValue;
            comm.Parameters.Add(param);
            SqlParameter par1 = new SqlParameter("@IDX", SqlDbType.Int, 4);
            par1.Value = iIDX;
            comm.Parameters.Add(par1);
            SqlParameter par2 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            par2.Value = iCurrent;
            comm.Parameters.Add(par2);
            SqlParameter par3 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            par3.Value = iStatus;
            comm.Parameters.Add(par3);
            conn.Open();
            comm.ExecuteNonQuery();
            int retVal = (int)param.Value;
            conn.Close();
            return retVal;
        }

        /// <summary>
        /// Returns the IDX of a current row under parent iParent whose Adapt and ApplyType equal
        /// the given text. It returns 0 when nothing matches, because the fresh object's IDX stays
        /// 0 when no row is read. When several rows match, the first row returned supplies the id.
        /// </summary>
        public int FindByName(string connStr, string sAdapt, string sApplyType, int iParent)
        {
            // The ntext columns are cast to NVARCHAR(MAX) because SQL Server does not compare
            // ntext with =. Apostrophes in sApplyType are doubled, so a'b becomes N'a''b', while
            // sAdapt goes through Helper.MakeGoodSqlValue instead.
            string	cmdText = "SELECT * from [PrescribeAdapt] where XCurrent = 1" + 
                " AND XParent_IDX=" + iParent.ToString() + 
                " AND CAST(Adapt AS NVARCHAR(MAX)) = N'" + Com.Torvilio.XHelper.Helper.MakeGoodSqlValue(sAdapt) + "'" + 
                " AND CAST(ApplyType AS NVARCHAR(MAX)) = N'" + (sApplyType ?? "").Replace("'", "''") + "'";

			PBPrescribeAdapt bp = new PBPrescribeAdapt();
			bp.GetDBbySql(connStr, cmdText, 0, -1);
			return (bp.IDX);
		}

		public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
			PBPrescribeAdapt	aPtr = this;
			int					iret = 0;
			int					sID = 0;
			string				sProc = "";

			// The head's parent id is taken once before the loop and pushed onto every node, head
			// included.
			int iParent = XParent_IDX;
			for ( ; aPtr != null; aPtr = aPtr.next) {
				aPtr.XParent_IDX = iParent;
				// With fCheckName, the node's own IDX is replaced by the id of a current row under
				// the same parent with equal Adapt and ApplyType, or by 0. The choice between edit
				// and insert then rests on content, not on the id the node carried.
				if (fCheckName) aPtr.IDX = FindByName(connStr, aPtr.AdAdapt, aPtr.AdApplyType, aPtr.XParent_IDX);
				SqlConnection	conn = new SqlConnection(connStr);
				SqlConnection	conn2 = new SqlConnection(connStr);

				sProc = "PrescribeAdaptAdd";
				// The procedure is chosen per node, so one chain can mix updates and inserts.
				if (aPtr.IDX > 0) sProc = "PrescribeAdaptEdit";
				SqlCommand		comm = new SqlCommand(sProc, conn2);
				comm.CommandType = CommandType.StoredProcedure;
				SqlParameter param = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				param.Direction = ParameterDirection.ReturnValue;
				comm.Parameters.Add(param);

				if (string.IsNullOrEmpty(aPtr.XParent_TBL)) aPtr.XParent_TBL = "PrescribeChapter";
				if (string.IsNullOrEmpty(aPtr.XParent_OBJ)) aPtr.XParent_OBJ = "PBPrescribeChapter";

				SqlParameter par1	= new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				par1.Value = aPtr.XSource_IDX;
				comm.Parameters.Add(par1);
				SqlParameter par2	= new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				par2.Value = aPtr.XParent_IDX;
				comm.Parameters.Add(par2);
				SqlParameter par3	= new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (aPtr.XParent_TBL == null) par3.Value = System.DBNull.Value; else par3.Value = aPtr.XParent_TBL;
				comm.Parameters.Add(par3);
				SqlParameter par4	= new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (aPtr.XParent_OBJ == null) par4.Value = System.DBNull.Value; else par4.Value = aPtr.XParent_OBJ;
				comm.Parameters.Add(par4);
				SqlParameter par5	= new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (aPtr.XCreateTime == null) par5.Value = System.DBNull.Value; else par5.Value = aPtr.XCreateTime;
				comm.Parameters.Add(par5);
				SqlParameter par6	= new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (aPtr.XTime == null) par6.Value = System.DBNull.Value; else par6.Value = aPtr.XTime;
				comm.Parameters.Add(par6);
				SqlParameter par7	= new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (aPtr.XOwner == null) par7.Value = System.DBNull.Value; else par7.Value = aPtr.XOwner;
				comm.Parameters.Add(par7);
				SqlParameter par8	= new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				par8.Value = aPtr.XReadPrvg;
				comm.Parameters.Add(par8);
				SqlParameter par9	= new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				par9.Value = aPtr.XWritePrvg;
				comm.Parameters.Add(par9);
				SqlParameter par10	= new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				par10.Value = aPtr.XCurrent;
				comm.Parameters.Add(par10);
				SqlParameter par11	= new SqlParameter("@XStatus", SqlDbType.Int, 4);
				par11.Value = aPtr.XStatus;
				comm.Parameters.Add(par11);
				SqlParameter par12	= new SqlParameter("@Adapt", SqlDbType.NText);
				if (aPtr.AdAdapt == null) par12.Value = System.DBNull.Value; else par12.Value = aPtr.AdAdapt;
				comm.Parameters.Add(par12);
				SqlParameter par13	= new SqlParameter("@ApplyType", SqlDbType.NText);
				if (aPtr.AdApplyType == null) par13.Value = System.DBNull.Value; else par13.Value = aPtr.AdApplyType;
				comm.Parameters.Add(par13);
				SqlParameter par14	= new SqlParameter("@AvoidApply", SqlDbType.NText);
				if (aPtr.AdAvoidApply == null) par14.Value = System.DBNull.Value; else par14.Value = aPtr.AdAvoidApply;
				comm.Parameters.Add(par14);
				// Only the edit call gets @IDX; the add call receives the same fourteen parameters
				// as in AddDB.
				if (aPtr.IDX > 0) {
					SqlParameter par15	= new SqlParameter("@IDX", SqlDbType.Int, 4);
					par15.Value = aPtr.IDX;
					comm.Parameters.Add(par15);
				}

				conn2.Open();
				comm.ExecuteNonQuery();
				conn2.Close();
				iret = (int)param.Value;
				if (sID <= 0) sID = iret;
				aPtr.IDX = iret;
			}
			// Writes a diagnostic line to the console. The procedure named is the one used for the
			// last node, the Adapt text is the head's, and the id is the method's result.
			System.Console.WriteLine("PBPrescribeAdapt {0} {1}  => {2}", sProc, AdAdapt, sID);
			return sID;
        }

        /// <summary>
        /// Deletes the row of this node and of each later one through PrescribeAdaptDelete and
        /// returns 1. At the first node whose IDX is 0 or below it returns 0 at once. Deletes
        /// already run stay done, and every node keeps its IDX value.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
			for (PBPrescribeAdapt aPtr = this; aPtr != null; aPtr = aPtr.next) {
				if (aPtr.IDX <= 0) return 0;
				SqlConnection	conn = new SqlConnection(connStr);
				SqlCommand		comm = new SqlCommand("PrescribeAdaptDelete", conn);
				comm.CommandType = CommandType.StoredProcedure;
				SqlParameter param = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				param.Direction = ParameterDirection.ReturnValue;
				comm.Parameters.Add(param);
				SqlParameter par1	= new SqlParameter("@IDX", SqlDbType.Int, 4);
				par1.Value = aPtr.IDX;
				comm.Parameters.Add(par1);
				conn.Open();
				comm.ExecuteNonQuery();
				conn.Close();
			}
			return 1;
        }

        public string GetDisplayStr(string connStr, int iID)
        {
            // The result starts as the id text, and each row read appends " : " plus its non-null
            // Adapt. Id 5 with Adapt "x" gives "5 : x", and an id with no current row gives just
            // "5".
            string retstr = iID.ToString() ?? "";
            string sSql = "SELECT Adapt FROM PrescribeAdapt WHERE XCurrent=1 AND IDX=" + iID.ToString();

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(sSql, conn);
            conn.Open();
            SqlDataReader myReader3 = comm.ExecuteReader();
            while (myReader3.Read()) {
				if (!myReader3.IsDBNull(0)) retstr += " : " + myReader3.GetString(0);
            }
            myReader3.Close();
            conn.Close();
            return retstr;
        }

        /// <summary>
        /// Loads the row with IDX iID into this object whatever its XCurrent, and returns 1 whether
        /// or not a row was found. With no row, every field keeps its previous value.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM PrescribeAdapt WHERE IDX=" + iID.ToString();

            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads row iID and every other row sharing its XPARENT_IDX, with no XCurrent filter. The
        /// IDX != clause keeps the requested row from appearing twice, and rows land in the order
        /// the server returns them.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM PrescribeAdapt" + 
                " WHERE IDX=" + iID.ToString() +
                " UNION ALL" + 
                " SELECT * FROM PrescribeAdapt" + 
                " WHERE XPARENT_IDX IN " + 
                " (SELECT XPARENT_IDX FROM PrescribeAdapt WHERE IDX=" + iID.ToString() + ")" + 
                " AND IDX != " + iID.ToString();

            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads every current row under parent iPar as a chain headed by this object; when there
        /// are none, this object is left as it was.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from PrescribeAdapt where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Runs any query whose columns follow the table layout in positions 0 to 14 and turns the
        /// rows into a chain. The first row goes into this object and later rows into new nodes
        /// linked behind it, so three rows give this, A and B with this.next = A and A.next = B.
        /// With no rows nothing changes, and with one row this.next keeps its previous value.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            PBPrescribeAdapt	aPtr;
            PBPrescribeAdapt	pPtr = null;

            SqlConnection conn = new SqlConnection(connStr);
			SqlCommand	comm = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader myReader3 = comm.ExecuteReader();

			int		first = 0;
			while (myReader3.Read()) {
				// New nodes come from the constructor, so a NULL column leaves that node with the
				// constructor's default, such as the current time in XCreateTime. On this object,
				// a NULL column leaves the previous value.
				if (first == 0) aPtr = this; else aPtr = new PBPrescribeAdapt();
				first++;
				if (pPtr != null) pPtr.next = aPtr;
				// Columns are read by position, so a query with another column order puts values
				// in the wrong fields or fails in the typed getters.
				if (!myReader3.IsDBNull(0)) aPtr.IDX = myReader3.GetInt32(0);
				if (!myReader3.IsDBNull(1)) aPtr.XSource_IDX = myReader3.GetInt32(1);
				if (!myReader3.IsDBNull(2)) aPtr.XParent_IDX = myReader3.GetInt32(2);
				if (!myReader3.IsDBNull(3)) aPtr.XParent_TBL = myReader3.GetString(3);
				if (!myReader3.IsDBNull(4)) aPtr.XParent_OBJ = myReader3.GetString(4);
				if (!myReader3.IsDBNull(5)) aPtr.XCreateTime = myReader3.GetDateTime(5);
				if (!myReader3.IsDBNull(6)) aPtr.XTime = myReader3.GetDateTime(6);
				if (!myReader3.IsDBNull(7)) aPtr.XOwner = myReader3.GetString(7);
				if (!myReader3.IsDBNull(8)) aPtr.XReadPrvg = myReader3.GetInt32(8);
				if (!myReader3.IsDBNull(9)) aPtr.XWritePrvg = myReader3.GetInt32(9);
				if (!myReader3.IsDBNull(10)) aPtr.XCurrent = myReader3.GetInt32(10);
				if (!myReader3.IsDBNull(11)) aPtr.XStatus = myReader3.GetInt32(11);
				if (!myReader3.IsDBNull(12)) aPtr.AdAdapt = myReader3.GetString(12);
				if (!myReader3.IsDBNull(13)) aPtr.AdApplyType = myReader3.GetString(13);
				if (!myReader3.IsDBNull(14)) aPtr.AdAvoidApply = myReader3.GetString(14);
				pPtr = aPtr;
			}
			myReader3.Close();
            conn.Close();

            return 1;
        }

        /// <summary>
        /// Returns the twelve audit column names, table-qualified and comma-separated, in the order
        /// GetDBHeadbySql reads them; no business columns are included.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "PrescribeAdapt.IDX,"
                + "PrescribeAdapt.XSource_IDX,"
                + "PrescribeAdapt.XParent_IDX,"
                + "PrescribeAdapt.XParent_TBL,"
                + "PrescribeAdapt.XParent_OBJ,"
                + "PrescribeAdapt.XCreateTime,"
                + "PrescribeAdapt.XTime,"
                + "PrescribeAdapt.XOwner,"
                + "PrescribeAdapt.XReadPrvg,"
                + "PrescribeAdapt.XWritePrvg,"
                + "PrescribeAdapt.XCurrent,"
                + "PrescribeAdapt.XStatus";
        }

        /// <summary>
        /// Loads only the twelve audit columns of row iID, with no XCurrent filter, leaving the
        /// business fields as they are.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT "
                + "PrescribeAdapt.IDX,"
                + "PrescribeAdapt.XSource_IDX,"
                + "PrescribeAdapt.XParent_IDX,"
                + "PrescribeAdapt.XParent_TBL,"
                + "PrescribeAdapt.XParent_OBJ,"
                + "PrescribeAdapt.XCreateTime,"
                + "PrescribeAdapt.XTime,"
                + "PrescribeAdapt.XOwner,"
                + "PrescribeAdapt.XReadPrvg,"
                + "PrescribeAdapt.XWritePrvg,"
                + "PrescribeAdapt.XCurrent,"
                + "PrescribeAdapt.XStatus"
                + " FROM PrescribeAdapt WHERE IDX=" + iID.ToString();

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT "
                + "PrescribeAdapt.IDX,"
                + "PrescribeAdapt.XSource_IDX,"
                + "PrescribeAdapt.XParent_IDX,"
                + "PrescribeAdapt.XParent_TBL,"
                + "PrescribeAdapt.XParent_OBJ,"
                + "PrescribeAdapt.XCreateTime,"
                + "PrescribeAdapt.XTime,"
                + "PrescribeAdapt.XOwner,"
                + "PrescribeAdapt.XReadPrvg,"
                + "PrescribeAdapt.XWritePrvg,"
                + "PrescribeAdapt.XCurrent,"
                + "PrescribeAdapt.XStatus"
                + " from PrescribeAdapt where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// sFilter is placed right after the table name, so it must bring its own WHERE. Example:
        /// "WHERE XParent_IDX = 3" gives "... from PrescribeAdapt WHERE XParent_IDX = 3 AND
        /// PrescribeAdapt.XCurrent = 1", and a null or empty filter gives "WHERE
        /// PrescribeAdapt.XCurrent = 1".
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT "
                + "PrescribeAdapt.IDX,"
                + "PrescribeAdapt.XSource_IDX,"
                + "PrescribeAdapt.XParent_IDX,"
                + "PrescribeAdapt.XParent_TBL,"
                + "PrescribeAdapt.XParent_OBJ,"
                + "PrescribeAdapt.XCreateTime,"
                + "PrescribeAdapt.XTime,"
                + "PrescribeAdapt.XOwner,"
                + "PrescribeAdapt.XReadPrvg,"
                + "PrescribeAdapt.XWritePrvg,"
                + "PrescribeAdapt.XCurrent,"
                + "PrescribeAdapt.XStatus"
                + " from PrescribeAdapt ";
            if (sFilter != null && sFilter != "")
                myQuery += sFilter + " AND PrescribeAdapt.XCurrent = 1";
            else
                myQuery += " WHERE PrescribeAdapt.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// The query already ends in WHERE XCurrent = 1, so sFilter must start with a connector
        /// such as AND. Example: IsDistinct true, nMax 10 and "AND XParent_IDX = 3" give "SELECT
        /// DISTINCT TOP 10 PrescribeAdapt.IDX,... WHERE XCurrent = 1 AND XParent_IDX = 3 AND
        /// PrescribeAdapt.XCurrent = 1". An nMax of 0 or below adds no TOP.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if (IsDistinct)
                myQuery += " DISTINCT";
            if (nMax > 0)
                myQuery += " TOP " + nMax.ToString();
            myQuery += " PrescribeAdapt.IDX,"
                + "PrescribeAdapt.XSource_IDX,"
                + "PrescribeAdapt.XParent_IDX,"
                + "PrescribeAdapt.XParent_TBL,"
                + "PrescribeAdapt.XParent_OBJ,"
                + "PrescribeAdapt.XCreateTime,"
                + "PrescribeAdapt.XTime,"
                + "PrescribeAdapt.XOwner,"
                + "PrescribeAdapt.XReadPrvg,"
                + "PrescribeAdapt.XWritePrvg,"
                + "PrescribeAdapt.XCurrent,"
                + "PrescribeAdapt.XStatus"
                + " from PrescribeAdapt"
                + " WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "")
                myQuery += sFilter + " AND PrescribeAdapt.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Replaces every "$HEADFIELDS" in sQuery with the twelve-column list GetDBHeadFields
        /// returns, so "SELECT $HEADFIELDS FROM PrescribeAdapt WHERE IDX=4" becomes a header query.
        /// The rest of the SQL comes from the caller, and a null sQuery throws before any query
        /// runs.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", "PrescribeAdapt.IDX,"
                + "PrescribeAdapt.XSource_IDX,"
                + "PrescribeAdapt.XParent_IDX,"
                + "PrescribeAdapt.XParent_TBL,"
                + "PrescribeAdapt.XParent_OBJ,"
                + "PrescribeAdapt.XCreateTime,"
                + "PrescribeAdapt.XTime,"
                + "PrescribeAdapt.XOwner,"
                + "PrescribeAdapt.XReadPrvg,"
                + "PrescribeAdapt.XWritePrvg,"
                + "PrescribeAdapt.XCurrent,"
                + "PrescribeAdapt.XStatus");

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Header counterpart of GetDBbySql: it reads positions 0 to 11 only and builds the chain
        /// the same way. Business fields are not read, so this object keeps its earlier text and
        /// new nodes hold null.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            PBPrescribeAdapt	aPtr;
            PBPrescribeAdapt	pPtr = null;

            SqlConnection conn = new SqlConnection(connStr);
			SqlCommand	comm = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader myReader3 = comm.ExecuteReader();

			int		first = 0;
			while (myReader3.Read()) {
				if (first == 0) aPtr = this; else aPtr = new PBPrescribeAdapt();
				first++;
				if (pPtr != null) pPtr.next = aPtr;
				//Identity
				if (!myReader3.IsDBNull(0)) aPtr.IDX	= myReader3.GetInt32(0);
				//Auudit
				if (!myReader3.IsDBNull(1)) aPtr.XSource_IDX	= myReader3.GetInt32(1);
				if (!myReader3.IsDBNull(2)) aPtr.XParent_IDX	= myReader3.GetInt32(2);
				if (!myReader3.IsDBNull(3)) aPtr.XParent_TBL	= myReader3.GetString(3);
				if (!myReader3.IsDBNull(4)) aPtr.XParent_OBJ	= myReader3.GetString(4);
				if (!myReader3.IsDBNull(5)) aPtr.XCreateTime	= myReader3.GetDateTime(5);
				if (!myReader3.IsDBNull(6)) aPtr.XTime	= myReader3.GetDateTime(6);
				if (!myReader3.IsDBNull(7)) aPtr.XOwner	= myReader3.GetString(7);
				if (!myReader3.IsDBNull(8)) aPtr.XReadPrvg	= myReader3.GetInt32(8);
				if (!myReader3.IsDBNull(9)) aPtr.XWritePrvg	= myReader3.GetInt32(9);
				if (!myReader3.IsDBNull(10)) aPtr.XCurrent	= myReader3.GetInt32(10);
				// XStatus is stored as HeaderOnly plus the column value, marking the node as
				// loaded without business fields. XCopy, AddDB and EditDB pass XStatus on
				// unchanged, so the offset value travels with the node.
				if (!myReader3.IsDBNull(11)) aPtr.XStatus	= (int)MDGlobal.RecordStatusEnum.HeaderOnly + myReader3.GetInt32(11);
				pPtr = aPtr;
			}
			myReader3.Close();
            conn.Close();

            return 1;
        }

		/// <summary>
		/// Same header load as the overload above, and it also adds each node to aList in row
		/// order, this one first. The list holds the same objects as the chain, so a change made
		/// through either is seen in both.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
		{
			PBPrescribeAdapt	aPtr;
			PBPrescribeAdapt	pPtr = null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand	comm = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader myReader3 = comm.ExecuteReader();

			int		first = 0;
			while (myReader3.Read()) {
				if (first == 0) aPtr = this; else aPtr = new PBPrescribeAdapt();
				first++;
				if (pPtr != null) pPtr.next = aPtr;
				//Identity
				if (!myReader3.IsDBNull(0)) aPtr.IDX	= myReader3.GetInt32(0);
				//Auudit
				if (!myReader3.IsDBNull(1)) aPtr.XSource_IDX	= myReader3.GetInt32(1);
				if (!myReader3.IsDBNull(2)) aPtr.XParent_IDX	= myReader3.GetInt32(2);
				if (!myReader3.IsDBNull(3)) aPtr.XParent_TBL	= myReader3.GetString(3);
				if (!myReader3.IsDBNull(4)) aPtr.XParent_OBJ	= myReader3.GetString(4);
				if (!myReader3.IsDBNull(5)) aPtr.XCreateTime	= myReader3.GetDateTime(5);
				if (!myReader3.IsDBNull(6)) aPtr.XTime	= myReader3.GetDateTime(6);
				if (!myReader3.IsDBNull(7)) aPtr.XOwner	= myReader3.GetString(7);
				if (!myReader3.IsDBNull(8)) aPtr.XReadPrvg	= myReader3.GetInt32(8);
				if (!myReader3.IsDBNull(9)) aPtr.XWritePrvg	= myReader3.GetInt32(9);
				if (!myReader3.IsDBNull(10)) aPtr.XCurrent	= myReader3.GetInt32(10);
				if (!myReader3.IsDBNull(11)) aPtr.XStatus	= (int)MDGlobal.RecordStatusEnum.HeaderOnly + myReader3.GetInt32(11);
				aList.Add(aPtr);
				pPtr = aPtr;
			}
			myReader3.Close();
			conn.Close();

			return 1;
		}

        /// <summary>
        /// Full-row counterpart of the list overload: it fills the chain exactly as GetDBbySql does
        /// and also adds every node, this one first, to aList.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
        {
            PBPrescribeAdapt	aPtr;
            PBPrescribeAdapt	pPtr = null;

            SqlConnection conn = new SqlConnection(connStr);
			SqlCommand	comm = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader myReader3 = comm.ExecuteReader();

			int		first = 0;
			while (myReader3.Read()) {
				if (first == 0) aPtr = this; else aPtr = new PBPrescribeAdapt();
				first++;
				if (pPtr != null) pPtr.next = aPtr;
				//Identity
				if (!myReader3.IsDBNull(0)) aPtr.IDX	= myReader3.GetInt32(0);
				//Auudit
				if (!myReader3.IsDBNull(1)) aPtr.XSource_IDX	= myReader3.GetInt32(1);
				if (!myReader3.IsDBNull(2)) aPtr.XParent_IDX	= myReader3.GetInt32(2);
				if (!myReader3.IsDBNull(3)) aPtr.XParent_TBL	= myReader3.GetString(3);
				if (!myReader3.IsDBNull(4)) aPtr.XParent_OBJ	= myReader3.GetString(4);
				if (!myReader3.IsDBNull(5)) aPtr.XCreateTime	= myReader3.GetDateTime(5);
				if (!myReader3.IsDBNull(6)) aPtr.XTime	= myReader3.GetDateTime(6);
				if (!myReader3.IsDBNull(7)) aPtr.XOwner	= myReader3.GetString(7);
				if (!myReader3.IsDBNull(8)) aPtr.XReadPrvg	= myReader3.GetInt32(8);
				if (!myReader3.IsDBNull(9)) aPtr.XWritePrvg	= myReader3.GetInt32(9);
				if (!myReader3.IsDBNull(10)) aPtr.XCurrent	= myReader3.GetInt32(10);
				if (!myReader3.IsDBNull(11)) aPtr.XStatus	= myReader3.GetInt32(11);
				if (!myReader3.IsDBNull(12)) aPtr.AdAdapt	= myReader3.GetString(12);
				if (!myReader3.IsDBNull(13)) aPtr.AdApplyType	= myReader3.GetString(13);
				if (!myReader3.IsDBNull(14)) aPtr.AdAvoidApply	= myReader3.GetString(14);
				aList.Add(aPtr);
				pPtr = aPtr;
			}
			myReader3.Close();
            conn.Close();

            return 1;
        }

		/// <summary>
		/// Follows next from this node and returns the node with no successor, which is this object
		/// when the chain has one node.
		/// </summary>
		public PBPrescribeAdapt GetLast() 
		{
			for (PBPrescribeAdapt aPtr = this; aPtr != null; aPtr = aPtr.next) {
				if (aPtr.next == null)
					return aPtr;
			}
			return null;
		}

        /// <summary>
        /// Copies the fields of chain bp into this object and into new nodes behind it, one target
        /// node per source node. It returns 1, or 0 when bp is null. Example: a two-node bp fills
        /// this from its head and links a new node holding its second node as this.next. With a
        /// one-node bp, this.next is left as it was.
        /// </summary>
        public int XCopy(PBPrescribeAdapt bp)
		{
            if (bp == null) return 0;

			int					nCnt = 0;
			PBPrescribeAdapt	dPtr = null;
			PBPrescribeAdapt	aPtr = this;
			PBPrescribeAdapt	sPtr = aPtr;

			for (PBPrescribeAdapt dp = bp; dp != null; dp = dp.next) {
				if (nCnt != 0) {
					aPtr = new PBPrescribeAdapt();
					dPtr.next = aPtr;
				}
				nCnt++;

				// IDX is not copied: this keeps its own id and each new node starts at 0. So AddDB
				// on the copy inserts new rows, and EditDB without fCheckName inserts for every
				// node except a head that already has an id. aParent is not copied either.
				aPtr.XSource_IDX     = dp.XSource_IDX;
				aPtr.XParent_IDX     = dp.XParent_IDX;
				aPtr.XParent_TBL     = dp.XParent_TBL;
				aPtr.XParent_OBJ     = dp.XParent_OBJ;
				aPtr.XCreateTime     = dp.XCreateTime;
				aPtr.XTime           = dp.XTime;
				aPtr.XOwner          = dp.XOwner;
				aPtr.XReadPrvg       = dp.XReadPrvg;
				aPtr.XWritePrvg      = dp.XWritePrvg;
				aPtr.XCurrent        = dp.XCurrent;
				aPtr.XStatus         = dp.XStatus;
				aPtr.AdAdapt         = dp.AdAdapt;
				aPtr.AdApplyType     = dp.AdApplyType;
				aPtr.AdAvoidApply    = dp.AdAvoidApply;

				dPtr = aPtr;
			}
			return 1;
		}


		/// <summary>
		/// Produces a text dump with one "Name: value" line per field, indented by nind spaces; an
		/// iopt above 0 adds the audit fields. Example: nind 2, iopt 0, IDX 7, AdAdapt "a" and the
		/// other text null give "  *IDX: 7\r\n  Adapt: a\r\n  ApplyType: \r\n  AvoidApply: \r\n".
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string result = "";
			if (IDX <= 0) return result;

			string sind = "";
			for (int i = 0; i < nind; i++) sind += " ";

			result += sind+"*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0) {
				result += sind+"XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				result += sind+"XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				result += sind+"XParent_TBL: " + XParent_TBL + "\r\n";
				result += sind+"XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null) result += sind+"XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if (XTime != null) result += sind+"XTime: " + XTime.ToString() + "\r\n";
				if (XOwner != null) result += sind+"XOwner: " + XOwner + "\r\n";
				result += sind+"XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				result += sind+"XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				result += sind+"XCurrent: " + XCurrent.ToString() + "\r\n";
				result += sind+"XStatus: " + XStatus.ToString() + "\r\n";
			}
			result += sind+"Adapt: " + AdAdapt + "\r\n";
			result += sind+"ApplyType: " + AdApplyType + "\r\n";
			result += sind+"AvoidApply: " + AdAvoidApply + "\r\n";
			// Later nodes follow after a blank line. A node with IDX 0 or below returns an empty
			// string before recursing, so the dump ends at the first such node.
			if (next != null) result += "\r\n" + next.ToString(nind, iopt);
			return result;
		}

		public string ToHTML(int nind)
		{
			string result = "";
			if (IDX <= 0) return result;

			string sind = "";
			for (int i = 0; i < nind; i++) sind += "&nbsp;";

			// Each node becomes MsoNormal paragraphs indented by nind &nbsp; entities, headed by a
			// link whose target is "PBPrescribeAdapt:" followed by the IDX.
			result +="<P class=\"MsoNormal\"><span>" + sind + "<b>*PrescribeAdapt: </b></span><a href=\"PBPrescribeAdapt:" + IDX.ToString() + "\">" +  IDX.ToString() + "</a></P>";
			// Business text goes through WebUtility.HtmlEncode, so markup in the data is shown as
			// text instead of being interpreted.
			result +="<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>Adapt: </b>" + System.Net.WebUtility.HtmlEncode(AdAdapt) + "</span></P>";
			result +="<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>ApplyType: </b>" + System.Net.WebUtility.HtmlEncode(AdApplyType) + "</span></P>";
			result +="<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>AvoidApply: </b>" + System.Net.WebUtility.HtmlEncode(AdAvoidApply) + "</span></P>";
			// Nodes follow one another without a separator, and as in ToString the output stops at
			// the first node whose IDX is 0 or below.
			if (next != null) result += next.ToHTML(nind);
			return result;
		}

		public string ToTagString(int nind)
		{
			string result = "";
			if (IDX <= 0) return result;

			string sind = "";
			for (int i = 0; i < nind; i++) sind += " ";

			// Example: nind 0 and IDX 7 give the marker line
			// "*PrescribeAdapt:<<7@PBPrescribeAdapt:7>>". The business lines follow, indented two
			// more spaces and written as they are, and later nodes follow with no blank line.
			result += sind+"*PrescribeAdapt:<<" + IDX.ToString() + "@PBPrescribeAdapt:" + IDX.ToString() + ">>\r\n";
			result += sind+"  Adapt: " + AdAdapt + "\r\n";
			result += sind+"  ApplyType: " + AdApplyType + "\r\n";
			result += sind+"  AvoidApply: " + AdAvoidApply + "\r\n";
			if (next != null) result += next.ToTagString(nind);
			return result;
		}


	}
}
