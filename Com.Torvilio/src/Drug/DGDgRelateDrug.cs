/*
 * Maps rows of the DgRelateDrug table to DGDgRelateDrug objects and back. Several rows are held as
 * a singly linked chain through next, with the called instance as the head. Loaders run a query,
 * fill this instance from the first row and append a new node for each further row. Writers walk
 * the chain and call one stored procedure per node, each on its own connection, after copying the
 * head's XParent_IDX onto every node. Header loaders read only the twelve shared columns and add
 * RecordStatusEnum.HeaderOnly to XStatus. The parent DGDrug is fetched on demand into aParent, and
 * the chain can be rendered as XML, plain text, HTML or tag strings.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;

using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Drug
{
    /// <summary>
    /// Each node stands for one row, and its public fields are filled by column position in the
    /// readers. AddDB, EditDB, DeleteDB and the text renderers all treat IDX &lt;= 0 as a node with
    /// no stored row behind it.
    /// </summary>
    [Serializable]
    public class DGDgRelateDrug
    {
        // Common
        public int IDX;
        /// <summary>
        /// XSource_IDX through XStatus are sent to the add and edit procedures by name. The readers
        /// take them back from column ordinals 1 to 11, so the table's column order has to stay in
        /// step with this field order.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// AddDB and EditDB overwrite XParent_IDX on every chained node with the head's value.
        /// GetParentData and GetParentStr only look up the parent when this value is positive.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// When XParent_TBL or XParent_OBJ is null or empty, AddDB and EditDB set it to "Drug" or
        /// "DGDrug" before building the parameters.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Both time fields are nullable, so a NULL column leaves them null. The writers then send
        /// DBNull, and ToXML and ToString omit the value entirely.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        public int XCurrent;
        public int XStatus;

        // Attributes
        public string DgRelateDrug_From;
        /// <summary>
        /// DgRelateDrug_Value is stored as NVarChar(512) and DgRelateDrug_From as NVarChar(256).
        /// FindByName matches on both of them together with the parent.
        /// </summary>
        public string DgRelateDrug_Value;

		// Extra
		public DGDgRelateDrug next= null;

		// Methods

        public void ResetLink(List<SubjectXX> aList)
        {
            // Walks the whole chain from this node. On each node it passes DgRelateDrug_Value by
            // ref first to Helper.RemoveLink and then to Helper.SetLink with aList, so every value
            // is rewritten in place.
            for (DGDgRelateDrug b = this; b != null; b = (DGDgRelateDrug)b.next)
            {
                Helper.RemoveLink(ref b.DgRelateDrug_Value);
                Helper.SetLink(ref b.DgRelateDrug_Value, aList);
            }
        }

        /// <summary>
        /// Stays null until GetParentData finds a positive XParent_IDX. A later call with no parent
        /// leaves any earlier value in place.
        /// </summary>
        public DGDrug aParent= null;
		// Constructor
		public DGDgRelateDrug()
		{
			// Stamps both times with the local clock. It copies the owner, both Prvg values and
			// XCurrent from MDGVar, and sets XStatus to Actived.
			XCreateTime= DateTime.Now;
			XTime= DateTime.Now;
			XOwner= MDGVar.CurrentUserID;
			XReadPrvg= MDGVar.ReadPrivilege;
			XWritePrvg= MDGVar.WritePrivilege;
			XCurrent= (int)MDGVar.XCurrent.Current;
			XStatus= (int)RecordStatusEnum.Actived;
		}

		// init
		public void Init()
		{
			// Repeats the constructor's defaults on an existing instance. It does not touch IDX,
			// next, aParent or either attribute.
			XCreateTime= DateTime.Now;
			XTime= DateTime.Now;
			XOwner= MDGVar.CurrentUserID;
			XReadPrvg= MDGVar.ReadPrivilege;
			XWritePrvg= MDGVar.WritePrivilege;
			XCurrent= (int)MDGVar.XCurrent.Current;
			XStatus= (int)RecordStatusEnum.Actived;
		}

        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            // The parent DGDrug is created and loaded only for a positive parent IDX. cLevel and
            // maxLevel are passed through unchanged to its GetDB.
            if (this.XParent_IDX > 0)
            {
                aParent = new DGDrug();
                aParent.GetDB(connStr, this.XParent_IDX, cLevel, maxLevel);
            }
        }

        public string GetParentStr(string connStr)
        {
            // Returns an empty string when there is no parent, without opening a connection.
            // Otherwise the text comes from DGDrug.GetDisplayStr.
            if (XParent_IDX <= 0) return "";

            DGDrug pd= new DGDrug();
            return pd.GetDisplayStr(connStr, XParent_IDX);
        }
        
        // XML
		public string ToXML(int iOne, string sTag, int iHead)
		{
			// Example with IDX 3, iHead 0, From "a<b" and Value null: the result is
			// "<DGDgRelateDrug> <DGDgRelateDrugtop IDX='3' DgRelateDrug_From='a&lt;b'
			// /></DGDgRelateDrug> ".
			string strXML = "";

			// An outer element is written only when sTag is non-empty. The recursive calls for
			// later nodes pass "", so only the outermost call wraps the chain.
			if (sTag != "" && sTag != null)
			{
				strXML += "<" + sTag + "> ";
			}


			// Head
			strXML += "<DGDgRelateDrug> ";

			// DGDgRelateDrugtop
			strXML += "<DGDgRelateDrugtop ";
			strXML += "IDX='" + this.IDX.ToString() + "' ";
			// The twelve shared header attributes appear only when iHead > 0. IDX and the two
			// attributes are written in either case.
			if (iHead > 0)
			{
				strXML += "XSource_IDX='" + this.XSource_IDX.ToString() + "' ";
				strXML += "XParent_IDX='" + this.XParent_IDX.ToString() + "' ";
				strXML += "XParent_TBL='" + this.XParent_TBL + "' ";
				strXML += "XParent_OBJ='" + this.XParent_OBJ + "' ";
				if (XCreateTime != null)
					strXML += "XCreateTime='" + this.XCreateTime + "' ";
				if (XTime != null)
					strXML += "XTime='" + this.XTime + "' ";
				if (XOwner != null) strXML += "XOwner='" + XOwner + "' ";
				strXML += "XReadPrvg='" + this.XReadPrvg.ToString() + "' ";
				strXML += "XWritePrvg='" + this.XWritePrvg.ToString() + "' ";
				strXML += "XCurrent='" + this.XCurrent.ToString() + "' ";
				strXML += "XStatus='" + this.XStatus.ToString() + "' ";
			}
			// The attribute values go through SecurityElement.Escape, so quotes, ampersands and
			// angle brackets become XML entities inside the single-quoted attributes.
			if (DgRelateDrug_From != null) strXML += "DgRelateDrug_From='" + System.Security.SecurityElement.Escape(DgRelateDrug_From) + "' ";
			if (DgRelateDrug_Value != null) strXML += "DgRelateDrug_Value='" + System.Security.SecurityElement.Escape(DgRelateDrug_Value) + "' ";
			strXML += "/>";
			strXML += "</DGDgRelateDrug> ";

			// Next
			if (iOne == 0 && next != null) strXML += " " + next.ToXML(iOne, "", iHead);
			
			// The closing tag follows the appended chain, so with iOne 0 the whole chain sits
			// inside one sTag element. With a non-zero iOne only this node is written.
			if (sTag != "" && sTag != null)
			{
				strXML += "</" + sTag + "> ";
			}
			return strXML;
		}

		// AddDB
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			// nRet holds the latest procedure return value, and rIDX holds the value that the
			// method finally returns.
			int nRet = 0;
			int rIDX = 0;		// 返回的最小的ID号。

			string cmdStr;

            // Inserts every node of the chain, one stored procedure call and one connection per
            // node, in chain order.
            for (DGDgRelateDrug b = this; b != null; b = (DGDgRelateDrug)b.next)
            {
				// Gives every node the head's parent, so a chain always lands under a single
				// DGDrug.
				b.XParent_IDX = this.XParent_IDX;


				SqlConnection conn= new SqlConnection(connStr);
				SqlCommand cmd;
				cmdStr= "DgRelateDrugAdd";
				cmd= new SqlCommand(cmdStr, conn);
				cmd.CommandType= CommandType.StoredProcedure;

				// DgRelateDrugAdd reports its result through the procedure return value rather
				// than through a result set.
				SqlParameter parameterrv= new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterrv.Direction = ParameterDirection.ReturnValue; 
				cmd.Parameters.Add(parameterrv);

				if (string.IsNullOrEmpty(b.XParent_TBL)) b.XParent_TBL = "Drug";
				if (string.IsNullOrEmpty(b.XParent_OBJ)) b.XParent_OBJ = "DGDrug";

				SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				parameterXSource_IDX.Value = b.XSource_IDX;
				cmd.Parameters.Add(parameterXSource_IDX);

				SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parameterXParent_IDX.Value = b.XParent_IDX;
				cmd.Parameters.Add(parameterXParent_IDX);

				SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (b.XParent_TBL == null) parameterXParent_TBL.Value= System.DBNull.Value;
				else parameterXParent_TBL.Value = b.XParent_TBL;
				cmd.Parameters.Add(parameterXParent_TBL);

				SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (b.XParent_OBJ == null) parameterXParent_OBJ.Value= System.DBNull.Value;
				else parameterXParent_OBJ.Value = b.XParent_OBJ;
				cmd.Parameters.Add(parameterXParent_OBJ);

				SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (b.XCreateTime== null) parameterXCreateTime.Value= System.DBNull.Value;
				else parameterXCreateTime.Value = b.XCreateTime;
				cmd.Parameters.Add(parameterXCreateTime);

				SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (b.XTime== null) parameterXTime.Value= System.DBNull.Value;
				else parameterXTime.Value = b.XTime;
				cmd.Parameters.Add(parameterXTime);

				SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (b.XOwner == null) parameterXOwner.Value= System.DBNull.Value;
				else parameterXOwner.Value = b.XOwner;
				cmd.Parameters.Add(parameterXOwner);

				SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				parameterXReadPrvg.Value = b.XReadPrvg;
				cmd.Parameters.Add(parameterXReadPrvg);

				SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				parameterXWritePrvg.Value = b.XWritePrvg;
				cmd.Parameters.Add(parameterXWritePrvg);

				SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				parameterXCurrent.Value = b.XCurrent;
				cmd.Parameters.Add(parameterXCurrent);

				SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				parameterXStatus.Value = b.XStatus;
				cmd.Parameters.Add(parameterXStatus);

				SqlParameter parameterDgRelateDrug_From = new SqlParameter("@DgRelateDrug_From", SqlDbType.NVarChar, 256);
				if (b.DgRelateDrug_From == null) parameterDgRelateDrug_From.Value= System.DBNull.Value;
				else parameterDgRelateDrug_From.Value = b.DgRelateDrug_From;
				cmd.Parameters.Add(parameterDgRelateDrug_From);

				SqlParameter parameterDgRelateDrug_Value = new SqlParameter("@DgRelateDrug_Value", SqlDbType.NVarChar, 512);
				if (b.DgRelateDrug_Value == null) parameterDgRelateDrug_Value.Value= System.DBNull.Value;
				else parameterDgRelateDrug_Value.Value = b.DgRelateDrug_Value;
				cmd.Parameters.Add(parameterDgRelateDrug_Value);

				// The connection is opened just for this node's call and closed right after it,
				// before the next node is processed.
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();

				// The return value becomes the node's IDX, so after AddDB each node carries
				// whatever the procedure returned for its own row.
				nRet = (int)parameterrv.Value;
				b.IDX= nRet;

				//  Child 
				if (fChild)
				{
					// DGDgRelateDrugtop void
				}

				// Keeps the first positive return value. For example, returns 0, 15 and 16 give
				// rIDX 0, then 15, then 15 again, so the method returns 15.
				if (rIDX <= 0) rIDX= nRet;
			}
			return rIDX;
		}

        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			// A non-positive IDX returns 0 without touching the database.
			if (iIDX <= 0) return 0;

			SqlConnection conn= new SqlConnection(connStr);
			SqlCommand cmd;
			string cmdStr= "DgRelateDrugCopy";
			cmd= new SqlCommand(cmdStr, conn);
			cmd.CommandType= CommandType.StoredProcedure;

			SqlParameter parameterrv= new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			parameterrv.Direction = ParameterDirection.ReturnValue; 
			cmd.Parameters.Add(parameterrv);

			SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			parameterIDX.Value = iIDX;
			cmd.Parameters.Add(parameterIDX);

			SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			parameterXCurrent.Value = iCurrent;
			cmd.Parameters.Add(parameterXCurrent);

			SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			parameterXStatus.Value = iStatus;
			cmd.Parameters.Add(parameterXStatus);

			conn.Open();
			cmd.ExecuteNonQuery();
			// The return value is read before the connection is closed and passed straight back to
			// the caller.
			int rc= (int)parameterrv.Value;
			conn.Close();

			return rc;
		}



        // Check if the record exists
		public int FindByName(string connStr, string sName, string sContent, int iParent)
		{
			// Only current rows under the given parent are searched. A single quote in sName is
			// doubled, so O'Neil becomes O''Neil, and sContent goes through
			// Helper.MakeGoodSqlValue.
			string myQuery = ("SELECT * from [DgRelateDrug] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND [DgRelateDrug_From] = N'" + (sName ?? "").Replace("'", "''") + "' AND [DgRelateDrug_Value] = N'" + Helper.MakeGoodSqlValue(sContent) + "'");
			// A separate instance is loaded, so the caller's chain is not disturbed.
			DGDgRelateDrug pd = new DGDgRelateDrug();
			pd.GetDBbySql(connStr, myQuery, 0, -1);
			// If nothing matches, pd keeps its constructed IDX of 0. If several rows match, the
			// first row read is the one that sets IDX.
			return pd.IDX;
		}

		// EditDB
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			// Check the Links
            DGDgRelateDrug b = this;
			SqlConnection conn;
			SqlCommand cmd;
			int rIDX= 0;
			int rIDX1= 0;
			string sCMD= "";

			// The head's parent is captured before the loop, so every node is saved under the same
			// XParent_IDX.
			int iXParent= XParent_IDX;
			for (; b != null; b = b.next)
			{
				// Init
				b.XParent_IDX= iXParent;

				// fCheckName
				if (fCheckName) b.IDX= FindByName(connStr, b.DgRelateDrug_From, b.DgRelateDrug_Value, b.XParent_IDX);

				// Edit or Add
				conn= new SqlConnection(connStr);
				// The procedure call runs on conn1, which is opened and closed inside this
				// iteration.
				SqlConnection conn1= new SqlConnection(connStr);
				sCMD= "DgRelateDrugAdd";
				// A positive IDX selects the edit procedure and anything else selects the add
				// procedure. With fCheckName, a name match found just above turns an insert into
				// an edit of that row.
				if (b.IDX > 0) sCMD= "DgRelateDrugEdit";
				cmd= new SqlCommand(sCMD, conn1);
				cmd.CommandType= CommandType.StoredProcedure;

				SqlParameter parameterrv= new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterrv.Direction = ParameterDirection.ReturnValue; 
				cmd.Parameters.Add(parameterrv);

				if (string.IsNullOrEmpty(b.XParent_TBL)) b.XParent_TBL = "Drug";
				if (string.IsNullOrEmpty(b.XParent_OBJ)) b.XParent_OBJ = "DGDrug";

				SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				parameterXSource_IDX.Value = b.XSource_IDX;
				cmd.Parameters.Add(parameterXSource_IDX);

				SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parameterXParent_IDX.Value = b.XParent_IDX;
				cmd.Parameters.Add(parameterXParent_IDX);

				SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (b.XParent_TBL == null) parameterXParent_TBL.Value= System.DBNull.Value;
				else parameterXParent_TBL.Value = b.XParent_TBL;
				cmd.Parameters.Add(parameterXParent_TBL);

				SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (b.XParent_OBJ == null) parameterXParent_OBJ.Value= System.DBNull.Value;
				else parameterXParent_OBJ.Value = b.XParent_OBJ;
				cmd.Parameters.Add(parameterXParent_OBJ);

				SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (b.XCreateTime== null) parameterXCreateTime.Value= System.DBNull.Value;
				else parameterXCreateTime.Value = b.XCreateTime;
				cmd.Parameters.Add(parameterXCreateTime);

				SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (b.XTime== null) parameterXTime.Value= System.DBNull.Value;
				else parameterXTime.Value = b.XTime;
				cmd.Parameters.Add(parameterXTime);

				SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (b.XOwner == null) parameterXOwner.Value= System.DBNull.Value;
				else parameterXOwner.Value = b.XOwner;
				cmd.Parameters.Add(parameterXOwner);

				SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				parameterXReadPrvg.Value = b.XReadPrvg;
				cmd.Parameters.Add(parameterXReadPrvg);

				SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				parameterXWritePrvg.Value = b.XWritePrvg;
				cmd.Parameters.Add(parameterXWritePrvg);

				SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				parameterXCurrent.Value = b.XCurrent;
				cmd.Parameters.Add(parameterXCurrent);

				SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				parameterXStatus.Value = b.XStatus;
				cmd.Parameters.Add(parameterXStatus);

				SqlParameter parameterDgRelateDrug_From = new SqlParameter("@DgRelateDrug_From", SqlDbType.NVarChar, 256);
				if (b.DgRelateDrug_From == null) parameterDgRelateDrug_From.Value= System.DBNull.Value;
				else parameterDgRelateDrug_From.Value = b.DgRelateDrug_From;
				cmd.Parameters.Add(parameterDgRelateDrug_From);

				SqlParameter parameterDgRelateDrug_Value = new SqlParameter("@DgRelateDrug_Value", SqlDbType.NVarChar, 512);
				if (b.DgRelateDrug_Value == null) parameterDgRelateDrug_Value.Value= System.DBNull.Value;
				else parameterDgRelateDrug_Value.Value = b.DgRelateDrug_Value;
				cmd.Parameters.Add(parameterDgRelateDrug_Value);


				// Only the edit call receives @IDX. The add call takes the same parameters without
				// it.
				if (b.IDX > 0)
				{
					SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
					parameterIDX.Value = b.IDX;
					cmd.Parameters.Add(parameterIDX);
				}
				conn1.Open();
				cmd.ExecuteNonQuery();
				conn1.Close();

				// The procedure's return value is later written into b.IDX for both edit and add,
				// so the edit procedure's return value replaces the node's existing IDX.
				rIDX1 = (int)parameterrv.Value;

				//  Child 
				if (fChild)
				{
					// DGDgRelateDrugtop void
				}

				// As in AddDB, the first positive return value in the chain is the one that gets
				// returned.
				if (rIDX <= 0) rIDX= rIDX1;
				b.IDX = rIDX1;
			}
			// Logs the command used for the last node, the head's From value and the returned IDX.
			System.Console.WriteLine("DGDgRelateDrug {0} {1}  => {2}", sCMD, DgRelateDrug_From, rIDX);

			return rIDX;
		}

        // DeleteDB
        public int DeleteDB(string connStr, bool fChild)
        {
            // Deletes nodes in chain order, each with its own connection. The procedure's return
            // value is not read.
            for (DGDgRelateDrug b = this; b != null; b = (DGDgRelateDrug)b.next)
            {
				//  Child 
				if (fChild)
				{
					// DGDgRelateDrugtop void
				}

				// Stops at the first node whose IDX is not positive and returns 0. Nodes before it
				// have already been deleted by then.
				if (b.IDX <= 0) return 0;
				SqlConnection conn= new SqlConnection(connStr);
				SqlCommand cmd;
				string cmdStr= "DgRelateDrugDelete";
				cmd= new SqlCommand(cmdStr, conn);
				cmd.CommandType= CommandType.StoredProcedure;

				SqlParameter parameterrv= new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterrv.Direction = ParameterDirection.ReturnValue; 
				cmd.Parameters.Add(parameterrv);

				SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				parameterIDX.Value = b.IDX;
				cmd.Parameters.Add(parameterIDX);

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();

			}
			// Reaching the end of the chain returns 1.
			return 1;
		}
        
        // Get DisplayStr
        public string GetDisplayStr(string connStr, int iID)
        {
			// The text starts as the IDX itself. For example, iID 7 with From "a" and a NULL Value
			// gives "7 : a". If no current row is found, the result is just "7".
			string disp= iID.ToString();

            string myQuery = "SELECT DgRelateDrug_From,DgRelateDrug_Value FROM DgRelateDrug WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader mr = cmd.ExecuteReader();
            // Each row read appends its non-null From and Value values, each preceded by " : ".
            while (mr.Read())
            {
                if (!mr.IsDBNull(0)) disp= disp + " : " + mr.GetString(0);
                if (!mr.IsDBNull(1)) disp= disp + " : " + mr.GetString(1);
       
            }
            mr.Close();
            conn.Close();
 
            return disp;
        }
        
        // GetDB
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Does not filter on XCurrent, unlike GetDBbyPar. It returns 1 whether or not a row
            // was found.
            string myQuery = "SELECT * FROM DgRelateDrug WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);



			return 1;
		}

		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            // The first SELECT yields the record itself. The second yields every other row that
            // shares its XParent_IDX, with no XCurrent filter on either part.
            string myQuery = "SELECT * FROM DgRelateDrug WHERE IDX=" + iID.ToString();
			myQuery = myQuery + " UNION ALL SELECT * FROM DgRelateDrug ";
			myQuery = myQuery + "WHERE XPARENT_IDX IN  ";
			myQuery = myQuery + "(SELECT XPARENT_IDX FROM DgRelateDrug WHERE IDX=" + iID.ToString() + ") ";
			myQuery = myQuery + "AND IDX != " + iID.ToString();

			GetDBbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}


		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            // Loads all current rows under one parent into this chain.
            string myQuery = "SELECT * from DgRelateDrug where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

			GetDBbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}

        // GetDBbySql
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {

            // b trails one node behind, so each new node can be linked onto the previous one's
            // next.
            DGDgRelateDrug b = null;


            SqlConnection conn= new SqlConnection(connStr);
            SqlCommand cmd= new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader mr = cmd.ExecuteReader();
            // j counts the rows read. The first row is written into this instance, and the rest go
            // into new instances.
            int j= 0;
            // With no rows returned, nothing is assigned, so this instance and its next keep their
            // prior values.
            while (mr.Read())
            {
                DGDgRelateDrug b1;
                // Fields whose column is NULL are not written. A new node keeps its constructor
                // defaults, and the reused head keeps whatever it held before.
                if (j == 0) b1 = this; else b1 = new DGDgRelateDrug();
                j++;
                // Links the previous node to this one, building the chain in the order the rows
                // are read. The last node's next is not reset.
                if (b != null) b.next = b1;

                // IDX
                if (!mr.IsDBNull(0)) b1.IDX = mr.GetInt32(0);

                // XSource_IDX
                if (!mr.IsDBNull(1)) b1.XSource_IDX = mr.GetInt32(1);

                // XParent_IDX
                if (!mr.IsDBNull(2)) b1.XParent_IDX = mr.GetInt32(2);

                // XParent_TBL
                if (!mr.IsDBNull(3)) b1.XParent_TBL = mr.GetString(3);

                // XParent_OBJ
                if (!mr.IsDBNull(4)) b1.XParent_OBJ = mr.GetString(4);

                // XCreateTime
                if (!mr.IsDBNull(5)) b1.XCreateTime = mr.GetDateTime(5);

                // XTime
                if (!mr.IsDBNull(6)) b1.XTime = mr.GetDateTime(6);

                // XOwner
                if (!mr.IsDBNull(7)) b1.XOwner = mr.GetString(7);

                // XReadPrvg
                if (!mr.IsDBNull(8)) b1.XReadPrvg = mr.GetInt32(8);

                // XWritePrvg
                if (!mr.IsDBNull(9)) b1.XWritePrvg = mr.GetInt32(9);

                // XCurrent
                if (!mr.IsDBNull(10)) b1.XCurrent = mr.GetInt32(10);

                // XStatus
                if (!mr.IsDBNull(11)) b1.XStatus = mr.GetInt32(11);

                // DgRelateDrug_From
                if (!mr.IsDBNull(12)) b1.DgRelateDrug_From = mr.GetString(12);

                // DgRelateDrug_Value
                if (!mr.IsDBNull(13)) b1.DgRelateDrug_Value = mr.GetString(13);


				// Next
                b = b1;

            }
            mr.Close();
            conn.Close();


			return 1;
		}




// DBHEAD

        // GetDBHeadFields
        public string GetDBHeadFields()
        {
            // Lists exactly the twelve columns that the header readers expect at ordinals 0 to 11,
            // in that order.
            return "DgRelateDrug.IDX,DgRelateDrug.XSource_IDX,DgRelateDrug.XParent_IDX,DgRelateDrug.XParent_TBL,DgRelateDrug.XParent_OBJ,DgRelateDrug.XCreateTime,DgRelateDrug.XTime,DgRelateDrug.XOwner,DgRelateDrug.XReadPrvg,DgRelateDrug.XWritePrvg,DgRelateDrug.XCurrent,DgRelateDrug.XStatus";
        }

        // GetDBHead
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Loads one record's header by IDX, with no XCurrent filter.
            string myQuery = "SELECT " + GetDBHeadFields();
			myQuery += " FROM DgRelateDrug WHERE IDX=" + iID.ToString();

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}
	
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
			// Loads the headers of all current rows under one parent.
			string myQuery = "SELECT " + GetDBHeadFields();
			myQuery += (" from DgRelateDrug where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1");

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}

		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
 			string myQuery = "SELECT " + GetDBHeadFields();
			myQuery += " from DgRelateDrug ";

			// The filter text goes directly after the table name, and " AND DgRelateDrug.XCurrent
			// = 1" is appended after it. The filter must therefore supply its own WHERE, as in
			// "WHERE XParent_IDX = 5".
			if (sFilter != null && sFilter != "")
				myQuery += sFilter + " AND DgRelateDrug.XCurrent = 1";
			else myQuery += " WHERE DgRelateDrug.XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}

        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{

			string myQuery= "SELECT ";

			// DISTINCT comes before TOP, giving for example "SELECT  DISTINCT TOP 10 ..." when
			// nMax is 10.
			if (IsDistinct) myQuery += " DISTINCT";

            if (nMax > 0) myQuery += " TOP " + nMax.ToString();

			myQuery += " " + GetDBHeadFields();
			// The WHERE clause is already open here, so a filter has to continue it. For example,
			// "AND XParent_IDX = 5" yields "WHERE XCurrent = 1 AND XParent_IDX = 5 AND
			// DgRelateDrug.XCurrent = 1".
			myQuery += " from DgRelateDrug WHERE XCurrent = 1 ";

			if (sFilter != null && sFilter != "")
				myQuery += sFilter + " AND DgRelateDrug.XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}



        // Get By Query
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			// Every "$HEADFIELDS" placeholder in the caller's query is replaced with the header
			// column list. Columns added after it would shift the ordinals the reader relies on.
			string myQuery= sQuery.Replace("$HEADFIELDS", GetDBHeadFields());

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}




        // GetDBHeadbySql
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {

            // Builds the chain the same way as GetDBbySql, but reads only ordinals 0 to 11. It
            // adds RecordStatusEnum.HeaderOnly to the stored XStatus, and it leaves both
            // attributes untouched.
            DGDgRelateDrug b = null;


            SqlConnection conn= new SqlConnection(connStr);
            SqlCommand cmd= new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader mr = cmd.ExecuteReader();
            int j= 0;
            while (mr.Read())
            {
                DGDgRelateDrug b1;
                // The first row reuses this instance and each later row gets a new node, exactly
                // as in the full reader.
                if (j == 0) b1 = this; else b1 = new DGDgRelateDrug();
                j++;
                if (b != null) b.next = b1;

                // IDX
                if (!mr.IsDBNull(0)) b1.IDX = mr.GetInt32(0);

                // XSource_IDX
                if (!mr.IsDBNull(1)) b1.XSource_IDX = mr.GetInt32(1);

                // XParent_IDX
                if (!mr.IsDBNull(2)) b1.XParent_IDX = mr.GetInt32(2);

                // XParent_TBL
                if (!mr.IsDBNull(3)) b1.XParent_TBL = mr.GetString(3);

                // XParent_OBJ
                if (!mr.IsDBNull(4)) b1.XParent_OBJ = mr.GetString(4);

                // XCreateTime
                if (!mr.IsDBNull(5)) b1.XCreateTime = mr.GetDateTime(5);

                // XTime
                if (!mr.IsDBNull(6)) b1.XTime = mr.GetDateTime(6);

                // XOwner
                if (!mr.IsDBNull(7)) b1.XOwner = mr.GetString(7);

                // XReadPrvg
                if (!mr.IsDBNull(8)) b1.XReadPrvg = mr.GetInt32(8);

                // XWritePrvg
                if (!mr.IsDBNull(9)) b1.XWritePrvg = mr.GetInt32(9);

                // XCurrent
                if (!mr.IsDBNull(10)) b1.XCurrent = mr.GetInt32(10);

                // XStatus
                if (!mr.IsDBNull(11)) b1.XStatus = mr.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;


				// Next
                b = b1;

            }
            mr.Close();
            conn.Close();


			return 1;
		}

        // GetDBHeadbySql
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {

            // Same chain building and HeaderOnly offset as the overload above. In addition, each
            // node, including this one, is added to aList in row order.
            DGDgRelateDrug b = null;


            SqlConnection conn= new SqlConnection(connStr);
            SqlCommand cmd= new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader mr = cmd.ExecuteReader();
            int j= 0;
            while (mr.Read())
            {
                DGDgRelateDrug b1;
                if (j == 0) b1 = this; else b1 = new DGDgRelateDrug();
                j++;
                if (b != null) b.next = b1;

                // IDX
                if (!mr.IsDBNull(0)) b1.IDX = mr.GetInt32(0);

                // XSource_IDX
                if (!mr.IsDBNull(1)) b1.XSource_IDX = mr.GetInt32(1);

                // XParent_IDX
                if (!mr.IsDBNull(2)) b1.XParent_IDX = mr.GetInt32(2);

                // XParent_TBL
                if (!mr.IsDBNull(3)) b1.XParent_TBL = mr.GetString(3);

                // XParent_OBJ
                if (!mr.IsDBNull(4)) b1.XParent_OBJ = mr.GetString(4);

                // XCreateTime
                if (!mr.IsDBNull(5)) b1.XCreateTime = mr.GetDateTime(5);

                // XTime
                if (!mr.IsDBNull(6)) b1.XTime = mr.GetDateTime(6);

                // XOwner
                if (!mr.IsDBNull(7)) b1.XOwner = mr.GetString(7);

                // XReadPrvg
                if (!mr.IsDBNull(8)) b1.XReadPrvg = mr.GetInt32(8);

                // XWritePrvg
                if (!mr.IsDBNull(9)) b1.XWritePrvg = mr.GetInt32(9);

                // XCurrent
                if (!mr.IsDBNull(10)) b1.XCurrent = mr.GetInt32(10);

                // XStatus
                if (!mr.IsDBNull(11)) b1.XStatus = mr.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;

				// aList is only used once a row has been read, so a null list fails only when the
				// query returns at least one row.
				aList.Add(b1);

				// Next
                b = b1;

            }
            mr.Close();
            conn.Close();


			return 1;
		}


        // GetDBbySql
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {

            // Full-column reader that both links the nodes through next and adds each node,
            // starting with this one, to aList.
            DGDgRelateDrug b = null;


            SqlConnection conn= new SqlConnection(connStr);
            SqlCommand cmd= new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader mr = cmd.ExecuteReader();
            int j= 0;
            while (mr.Read())
            {
                DGDgRelateDrug b1;
                if (j == 0) b1 = this; else b1 = new DGDgRelateDrug();
                j++;
                if (b != null) b.next = b1;

                // IDX
                if (!mr.IsDBNull(0)) b1.IDX = mr.GetInt32(0);

                // XSource_IDX
                if (!mr.IsDBNull(1)) b1.XSource_IDX = mr.GetInt32(1);

                // XParent_IDX
                if (!mr.IsDBNull(2)) b1.XParent_IDX = mr.GetInt32(2);

                // XParent_TBL
                if (!mr.IsDBNull(3)) b1.XParent_TBL = mr.GetString(3);

                // XParent_OBJ
                if (!mr.IsDBNull(4)) b1.XParent_OBJ = mr.GetString(4);

                // XCreateTime
                if (!mr.IsDBNull(5)) b1.XCreateTime = mr.GetDateTime(5);

                // XTime
                if (!mr.IsDBNull(6)) b1.XTime = mr.GetDateTime(6);

                // XOwner
                if (!mr.IsDBNull(7)) b1.XOwner = mr.GetString(7);

                // XReadPrvg
                if (!mr.IsDBNull(8)) b1.XReadPrvg = mr.GetInt32(8);

                // XWritePrvg
                if (!mr.IsDBNull(9)) b1.XWritePrvg = mr.GetInt32(9);

                // XCurrent
                if (!mr.IsDBNull(10)) b1.XCurrent = mr.GetInt32(10);

                // XStatus
                if (!mr.IsDBNull(11)) b1.XStatus = mr.GetInt32(11);

                // DgRelateDrug_From
                if (!mr.IsDBNull(12)) b1.DgRelateDrug_From = mr.GetString(12);

                // DgRelateDrug_Value
                if (!mr.IsDBNull(13)) b1.DgRelateDrug_Value = mr.GetString(13);

				// The list gets the same instances as the chain, so a change made through either
				// one is seen in both.
				aList.Add(b1);
				// Next
                b = b1;

            }
            mr.Close();
            conn.Close();


			return 1;
		}

		// getlatest
		public DGDgRelateDrug GetLast()
		{
	  		// Follows next to the tail and returns it. A single node returns itself.
	  		for (DGDgRelateDrug b = this; b != null; b = (DGDgRelateDrug)b.next)
			{
				if (b.next == null) return b;
			}
			return null;
		}

		// copy
		public int XCopy(DGDgRelateDrug bp)
		{
			// A null source returns 0 and leaves this chain as it was.
			if (bp == null) return 0;

			int j= 0;
			DGDgRelateDrug b = null;
			// The first source node is copied into this instance, and each later source node into
			// a new instance linked after it.
			DGDgRelateDrug b1 = this;
			DGDgRelateDrug q1= b1;
	  		for (DGDgRelateDrug b2 = bp; b2 != null; b2 = (DGDgRelateDrug)b2.next)
			{
				// From the second source node on, a new node is created and linked to the previous
				// one. The last node written keeps any next it already had.
				if (j != 0)
				{ b1 = new DGDgRelateDrug(); b.next = b1; }
				j++;
				// IDX and aParent are not copied. The head keeps its own IDX, and new nodes start
				// at 0, so AddDB or EditDB would insert them.
				b1.XSource_IDX = b2.XSource_IDX;
				b1.XParent_IDX = b2.XParent_IDX;
				b1.XParent_TBL = b2.XParent_TBL;
				b1.XParent_OBJ = b2.XParent_OBJ;
				b1.XCreateTime = b2.XCreateTime;
				b1.XTime = b2.XTime;
				b1.XOwner = b2.XOwner;
				b1.XReadPrvg = b2.XReadPrvg;
				b1.XWritePrvg = b2.XWritePrvg;
				b1.XCurrent = b2.XCurrent;
				b1.XStatus = b2.XStatus;
				
				b1.DgRelateDrug_From = b2.DgRelateDrug_From;
				b1.DgRelateDrug_Value = b2.DgRelateDrug_Value;

				b = b1;
			}
			return 1;
		}

        // Debug 
		public string ToString(int nind, int iopt)
		{
			string rs= "";
			// A node with a non-positive IDX yields "" and also stops the rendering of every node
			// after it.
			if(IDX <= 0) return rs;

            // Local
            string blank = "";
            // nind is the number of leading spaces placed on every line of this node and of the
            // following nodes.
            for (int i = 0; i < nind; i++)
                blank += " ";

            rs += blank + "*IDX: " + IDX.ToString() + "\r\n";
			// iopt > 0 adds the header fields. Null times and a null owner are skipped, while a
			// null parent table or object prints as empty.
			if (iopt > 0)
			{
                rs += blank + "XSource_IDX: " + this.XSource_IDX.ToString() + "\r\n";
                rs += blank + "XParent_IDX: " + this.XParent_IDX.ToString() + "\r\n";
                rs += blank + "XParent_TBL: " + this.XParent_TBL + "\r\n";
                rs += blank + "XParent_OBJ: " + this.XParent_OBJ + "\r\n";
                if (XCreateTime != null)
					rs += blank + "XCreateTime: " + XCreateTime + "\r\n";
				if (XTime != null)
					rs += blank + "XTime: " + XTime + "\r\n";
				if (XOwner != null) rs += blank + "XOwner: " + XOwner + "\r\n";
                rs += blank + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                rs += blank + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                rs += blank + "XCurrent: " + XCurrent.ToString() + "\r\n";
                rs += blank + "XStatus: " + XStatus.ToString() + "\r\n";

			}

            // Atte

            rs += blank + "DgRelateDrug_From: " + DgRelateDrug_From + "\r\n";
            rs += blank + "DgRelateDrug_Value: " + DgRelateDrug_Value + "\r\n";

			// Nextr
			if (next != null) rs += "\r\n" + next.ToString(nind, iopt);

			// Each later node is preceded by a blank line, because "\r\n" is added before its
			// text.
			return rs;
		}

        // Debug HTML
        public string ToHTML(int nind)
        {
            string rStr = "";
			// As in ToString, a non-positive IDX yields "" and ends the rendering of the chain at
			// this node.
			if (IDX <= 0) return rStr;

            // Local
            string blank = "";
            // The indent uses one &nbsp; per level, so it survives HTML whitespace collapsing.
            for (int i = 0; i < nind; i++)
                blank += "&nbsp;";

            // The IDX is shown as a link whose href is "DGDgRelateDrug:" followed by the IDX. Both
            // attribute values are passed through WebUtility.HtmlEncode.
            rStr += "<P class=\"MsoNormal\"><span>" + blank + "<b>*DgRelateDrug: </b></span><a href=\"DGDgRelateDrug:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            rStr += "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>DgRelateDrug_From: </b>" + System.Net.WebUtility.HtmlEncode(DgRelateDrug_From) + "</span></P>";
            rStr += "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>DgRelateDrug_Value: </b>" + System.Net.WebUtility.HtmlEncode(DgRelateDrug_Value) + "</span></P>";

			// Later nodes follow directly, with no separator, using the same indent.
			if (next != null) rStr += next.ToHTML(nind);

			return rStr;
		}

        // Debug TagString
		public string ToTagString(int nind)
		{
			string rs= "";
			// Same stopping rule as the other renderers: a non-positive IDX ends the output here.
			if(IDX <= 0) return rs;

            // Local
            string blank = "";
            for (int i = 0; i < nind; i++)
                blank += " ";

            // Writes the IDX twice in the form "<<IDX@DGDgRelateDrug:IDX>>". For example, IDX 12
            // gives "*DgRelateDrug:<<12@DGDgRelateDrug:12>>".
            rs += blank + "*DgRelateDrug:<<" + IDX.ToString() + "@DGDgRelateDrug:" + IDX.ToString() + ">>\r\n";
            rs += blank + "  DgRelateDrug_From: " + DgRelateDrug_From + "\r\n";
            rs += blank + "  DgRelateDrug_Value: " + DgRelateDrug_Value + "\r\n";

			// Later nodes are appended without a blank line, unlike ToString.
			if (next != null) rs += next.ToTagString(nind);

			return rs;
		}
	}
}
