/*
 * Maps rows of the MDUserQuickKey table to objects, and each object is also a node in a singly
 * linked list through next. A query that returns several rows fills this instance and chains new
 * nodes after it. AddDB, EditDB and DeleteDB walk the chain from this node, opening a separate
 * connection for each stored procedure call and writing each procedure's return value back into
 * IDX. The readers build SQL text and pass it to GetDBbySql, which builds the chain. The XML,
 * text, HTML and tag renderers recurse along next, so calling one on the head renders the whole
 * chain.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Net;
using System.Security;

using Com.Torvilio;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.User
{
	/// <summary>
	/// Fields are declared in the same order as the columns GetDBbySql reads by ordinal 0 to 10, so
	/// SELECT * works only while the table keeps that column order.
	/// </summary>
	[Serializable]
	public class MDUserQuickKey
	{	
        /// <summary>
        /// Row key; 0 means the node has not been stored yet. EditDB uses it to choose between the
        /// Edit and Add procedures, and the renderers output nothing for a node whose IDX is not
        /// positive.
        /// </summary>
        public int IDX = 0;
        public int XParent_IDX = 0;
        /// <summary>
        /// Nullable so that an unset time becomes DBNull in the procedure parameters and is left
        /// out of the XML and text output.
        /// </summary>
        public DateTime? XCreateTime = null;
        public DateTime? XTime = null;
        /// <summary>
        /// These four bookkeeping values get their defaults from MDGVar in the constructor and in
        /// Init. They are emitted only when ToXML's iHead or ToString's iopt is positive.
        /// </summary>
        public int XReadPrvg = 0;
        public int XWritePrvg = 0;
        public int XCurrent = 0;
        public int XStatus = 0;
        public int User_IDX = 0;
        /// <summary>
        /// Sent as NVarChar of size 128; Value below uses size 2560. A null in either is sent as
        /// DBNull.
        /// </summary>
        public string Key = null;
        public string Value = null;


        /// <summary>
        /// Next node of the chain, or null at the tail. GetDBbySql and XCopy build chains through
        /// it, and every write and render method follows it.
        /// </summary>
        public MDUserQuickKey next = null;

        /// <summary>
        /// Stamps both times with the local clock and takes privilege, current and status defaults
        /// from MDGVar, leaving IDX at 0 so a fresh node counts as unsaved.
        /// </summary>
        public MDUserQuickKey()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Reapplies the constructor's defaults to an existing instance. IDX, parent, User_IDX,
        /// Key, Value and next are left unchanged.
        /// </summary>
        public void Init()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }
        /// <summary>
        /// iOne equal to 0 appends the rest of the chain, iHead above 0 adds the bookkeeping
        /// attributes, and a non-empty sTag wraps the result once. For example, two nodes with sTag
        /// "R" give "&lt;R&gt; &lt;MDUserQuickKey&gt; … &lt;/MDUserQuickKey&gt;
        /// &lt;MDUserQuickKey&gt; … &lt;/MDUserQuickKey&gt; &lt;/R&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string tS = "";
            if (sTag != "" && sTag != null)
            {
                tS = tS + "<" + sTag + "> ";
            }
            tS = tS + "<MDUserQuickKey> ";
            tS = tS + "<MDUserQuickKeytop ";
            tS = tS + "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0)
            {
                tS = tS + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                if (XCreateTime != null)
                    tS += "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null)
                    tS += "XTime='" + XTime.ToString() + "' ";
                tS += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                tS += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                tS += "XCurrent='" + XCurrent.ToString() + "' ";
                tS += "XStatus='" + XStatus.ToString() + "' ";
            }
            tS = tS + "User_IDX='" + User_IDX.ToString() + "' ";
            // Only the free-text fields are escaped, so quotes or angle brackets in them cannot
            // end the single-quoted attribute. The numeric fields need no escaping.
            if (Key != null) tS = tS + "Key='" + SecurityElement.Escape(Key) + "' ";
            if (Value != null) tS = tS + "Value='" + SecurityElement.Escape(Value) + "' ";
            tS = tS + "/>";
            tS = tS + "</MDUserQuickKey> ";
            // The recursive call passes an empty tag, so the wrapper element surrounds the whole
            // chain rather than each node.
            if (iOne == 0 && next != null) tS = tS + " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null)
            {
                tS = tS + "</" + sTag + "> ";
            }
            return tS;
        }

        /// <summary>
        /// Inserts every node from this one onward. The head's XParent_IDX is captured once and
        /// copied into each node, so the whole chain is stored under the same parent. It returns
        /// the first positive procedure result: for results 0, 12, 13, resOne goes from 0 to 12 and
        /// stays there, so the method returns 12.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int res = 0;
			int resOne = 0;
            string sp = "";
			MDUserQuickKey uInfo = this;
            int iParent = this.XParent_IDX;
			while(uInfo != null)
			{
                uInfo.XParent_IDX = iParent; 
                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand comd = new SqlCommand("MDUserQuickKeyAdd", conn);
                comd.CommandType = CommandType.StoredProcedure;
                // Receives the stored procedure's integer return value, which is read after the
                // call as the new row's key.
                SqlParameter pm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                pm.Direction = ParameterDirection.ReturnValue; comd.Parameters.Add(pm);

                SqlParameter p0 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4); p0.Value = uInfo.XParent_IDX; comd.Parameters.Add(p0);

                SqlParameter p2 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8); if (uInfo.XCreateTime == null) p2.Value = DBNull.Value; else p2.Value = uInfo.XCreateTime; comd.Parameters.Add(p2);
                SqlParameter p3 = new SqlParameter("@XTime", SqlDbType.DateTime, 8); if (uInfo.XTime == null) p3.Value = DBNull.Value; else p3.Value = uInfo.XTime; comd.Parameters.Add(p3);
                SqlParameter p4 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4); p4.Value = uInfo.XReadPrvg; comd.Parameters.Add(p4);
                SqlParameter p5 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4); p5.Value = uInfo.XWritePrvg; comd.Parameters.Add(p5);
                SqlParameter p6 = new SqlParameter("@XCurrent", SqlDbType.Int, 4); p6.Value = uInfo.XCurrent; comd.Parameters.Add(p6);
                SqlParameter p7 = new SqlParameter("@XStatus", SqlDbType.Int, 4); p7.Value = uInfo.XStatus; comd.Parameters.Add(p7);

                SqlParameter pU = new SqlParameter("@User_IDX", SqlDbType.Int, 4); pU.Value = uInfo.User_IDX; comd.Parameters.Add(pU);
                SqlParameter pK = new SqlParameter("@Key", SqlDbType.NVarChar, 128); if (uInfo.Key == null) pK.Value = DBNull.Value; else pK.Value = uInfo.Key; comd.Parameters.Add(pK);
                SqlParameter pV = new SqlParameter("@Value", SqlDbType.NVarChar, 2560); if (uInfo.Value == null) pV.Value = DBNull.Value; else pV.Value = uInfo.Value; comd.Parameters.Add(pV);

                conn.Open();
                comd.ExecuteNonQuery();
                conn.Close();
                // The return value is cast to int and stored in the node's IDX, so a later EditDB
                // call on the same chain takes the Edit path.
                res = (int)pm.Value; uInfo.IDX = res;
                if (fChild)
                {
                    
                }
                if (resOne <= 0) resOne = res;
                uInfo = uInfo.next;
            }
            return resOne;
		}
        /// <summary>
        /// Runs the copy procedure for iIDX, iCurrent and iStatus. Returns the procedure's return
        /// value, or 0 when iIDX is zero or negative.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            // Returns 0 without touching the database for a zero or negative key.
            if (iIDX <= 0) return 0;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comd = new SqlCommand("MDUserQuickKeyCopy", conn);
            comd.CommandType = CommandType.StoredProcedure;
            SqlParameter pm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            pm.Direction = ParameterDirection.ReturnValue; comd.Parameters.Add(pm);
            SqlParameter pIDX = new SqlParameter("@IDX", SqlDbType.Int, 4); pIDX.Value = iIDX; comd.Parameters.Add(pIDX);
            SqlParameter pXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4); pXCurrent.Value = iCurrent; comd.Parameters.Add(pXCurrent);
            SqlParameter pXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4); pXStatus.Value = iStatus; comd.Parameters.Add(pXStatus);
            conn.Open();
            comd.ExecuteNonQuery();
            int kk = (int)pm.Value;
            conn.Close();
            return kk;
        }
        /// <summary>
        /// Looks up a current row (XCurrent = 1) under iParent whose Key and Value match exactly.
        /// It returns that row's IDX, or 0 when no row matches, because the fresh instance keeps
        /// its default IDX. A null argument is compared as an empty string, so it does not match
        /// rows holding NULL.
        /// </summary>
        public int FindByName(string connStr, string sKey, string sValue, int iParent)
        {
            // Single quotes are doubled so that the text stays inside the N'...' literal built
            // below.
            string sKeyEsc = sKey == null ? "" : sKey.Replace("'", "''");
            string sValueEsc = sValue == null ? "" : sValue.Replace("'", "''");
            string myQuery = "SELECT * from MDUserQuickKey where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND [Key] = N'" + sKeyEsc + "' AND Value = N'" + sValueEsc + "'";
            MDUserQuickKey uInfo = new MDUserQuickKey();
            // The match is loaded into a throwaway instance, so this object's fields are not
            // changed by the lookup.
            uInfo.GetDBbySql(connStr, myQuery, 0, -1);
            return uInfo.IDX;
        }
        /// <summary>
        /// Saves every node from this one onward under the head's parent and returns the first
        /// positive procedure result, the same way AddDB does.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
            MDUserQuickKey uInfo = this;
            int resOne = 0;
			int res=0;
            string sp = "";
            int iParent = this.XParent_IDX;
			while(uInfo != null)
			{
                uInfo.XParent_IDX = iParent;
                // With fCheckName set, IDX is replaced by the Key/Value lookup. A pair that
                // already exists under the parent is then edited in place, and a new pair gets IDX
                // 0 and is added.
                if (fCheckName) uInfo.IDX = FindByName(connStr, uInfo.Key, uInfo.Value, uInfo.XParent_IDX);
                SqlConnection conn = new SqlConnection(connStr);
                SqlConnection conn1 = new SqlConnection(connStr);
                // A positive IDX selects the Edit procedure; otherwise the node is inserted with
                // the Add procedure.
                sp = "MDUserQuickKeyAdd"; if (uInfo.IDX > 0) sp = "MDUserQuickKeyEdit";
				SqlCommand comd = new SqlCommand(sp, conn1);
				comd.CommandType = CommandType.StoredProcedure;
				SqlParameter pm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				pm.Direction = ParameterDirection.ReturnValue; comd.Parameters.Add(pm);
                SqlParameter p0 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4); p0.Value = uInfo.XParent_IDX; comd.Parameters.Add(p0);

                SqlParameter p2 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8); if (uInfo.XCreateTime == null) p2.Value = DBNull.Value; else p2.Value = uInfo.XCreateTime; comd.Parameters.Add(p2);
                SqlParameter p3 = new SqlParameter("@XTime", SqlDbType.DateTime, 8); if (uInfo.XTime == null) p3.Value = DBNull.Value; else p3.Value = uInfo.XTime; comd.Parameters.Add(p3);
                SqlParameter p4 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4); p4.Value = uInfo.XReadPrvg; comd.Parameters.Add(p4);
                SqlParameter p5 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4); p5.Value = uInfo.XWritePrvg; comd.Parameters.Add(p5);
                SqlParameter p6 = new SqlParameter("@XCurrent", SqlDbType.Int, 4); p6.Value = uInfo.XCurrent; comd.Parameters.Add(p6);
                SqlParameter p7 = new SqlParameter("@XStatus", SqlDbType.Int, 4); p7.Value = uInfo.XStatus; comd.Parameters.Add(p7);

                SqlParameter pU = new SqlParameter("@User_IDX", SqlDbType.Int, 4); pU.Value = uInfo.User_IDX; comd.Parameters.Add(pU);
                SqlParameter pK = new SqlParameter("@Key", SqlDbType.NVarChar, 128); if (uInfo.Key == null) pK.Value = DBNull.Value; else pK.Value = uInfo.Key; comd.Parameters.Add(pK);
                SqlParameter pV = new SqlParameter("@Value", SqlDbType.NVarChar, 2560); if (uInfo.Value == null) pV.Value = DBNull.Value; else pV.Value = uInfo.Value; comd.Parameters.Add(pV);
                // @IDX is sent only to the Edit procedure, since the Add call identifies no
                // existing row.
                if (uInfo.IDX > 0)
				{
					SqlParameter p99 = new SqlParameter("@IDX", SqlDbType.Int, 4); p99.Value = uInfo.IDX; comd.Parameters.Add(p99);
				}

				conn1.Open();
				comd.ExecuteNonQuery();
				conn1.Close();
				res = (int)pm.Value;
                if (fChild)
                {
                    
                }
                // The result is written back into IDX on both paths, so repeating the save edits
                // the same rows instead of adding new ones.
                if (resOne <= 0) resOne = res; uInfo.IDX = res;
                uInfo = uInfo.next;
            }
            // The log line shows the procedure chosen for the last node together with the head
            // node's Key.
            Console.WriteLine("MDUserQuickKey {0} {1}  => {2}", sp, Key, resOne);
            return resOne;
		}


		/// <summary>
		/// Deletes each node's row in chain order and returns 1 when every node has a positive IDX.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
			for(MDUserQuickKey tinfo = this; tinfo != null ; tinfo = tinfo.next)
			{
                if (fChild)
                {
                    
                }
                // Stops at the first unsaved node and returns 0. Rows for the nodes before it have
                // already been deleted.
                if (tinfo.IDX <= 0) return 0;
                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand comd = new SqlCommand("MDUserQuickKeyDelete", conn);
                comd.CommandType = CommandType.StoredProcedure;
                SqlParameter pm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                pm.Direction = ParameterDirection.ReturnValue; comd.Parameters.Add(pm);
                SqlParameter pIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                pIDX.Value = tinfo.IDX; comd.Parameters.Add(pIDX);
                conn.Open();
                comd.ExecuteNonQuery();
                conn.Close();                
            }
            return 1;
		}
        public string GetDisplayStr(string connStr, int iID)
        {
            return "";
        }
        /// <summary>
        /// iID is an int, so the concatenated filter is always a plain numeric literal. A missing
        /// row leaves this object unchanged, and the method still returns 1.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM MDUserQuickKey WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Selects the row iID plus every other row that shares its XParent_IDX, chained after this
        /// node. Unlike GetDBbyPar, it applies no XCurrent filter.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM MDUserQuickKey WHERE IDX=" + iID.ToString() + " UNION ALL ";
            myQuery += "SELECT * FROM MDUserQuickKey WHERE XPARENT_IDX IN ";
            myQuery += " (SELECT XPARENT_IDX FROM MDUserQuickKey WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            // Loads only the current children (XCurrent = 1) of parent iPar.
            string myQuery = "SELECT * from MDUserQuickKey where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Runs the given SQL text as is and chains the rows: the first row fills this node, and
        /// each later row gets a new node linked after the previous one. A NULL column keeps the
        /// field's prior value, which is the constructor default for new nodes. With zero rows this
        /// node is untouched; with one row its existing next is kept.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            MDUserQuickKey tempInfo;
            MDUserQuickKey tInfo = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader reader = comd.ExecuteReader();
            int ii = 0;
            while (reader.Read())
            {
                if (ii == 0)
                {
                    tempInfo = this;
                }
                else
                {
                    tempInfo = new MDUserQuickKey();
                }
                ii++;
                // The link is made before the fields are filled, so each row is attached to the
                // chain as soon as its node exists.
                if (tInfo != null) tInfo.next = tempInfo;
                if (!reader.IsDBNull(0)) tempInfo.IDX = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) tempInfo.XParent_IDX = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) tempInfo.XCreateTime = reader.GetDateTime(2);
                if (!reader.IsDBNull(3)) tempInfo.XTime = reader.GetDateTime(3);
                if (!reader.IsDBNull(4)) tempInfo.XReadPrvg = reader.GetInt32(4);
                if (!reader.IsDBNull(5)) tempInfo.XWritePrvg = reader.GetInt32(5);
                if (!reader.IsDBNull(6)) tempInfo.XCurrent = reader.GetInt32(6);
                if (!reader.IsDBNull(7)) tempInfo.XStatus = reader.GetInt32(7);
                if (!reader.IsDBNull(8)) tempInfo.User_IDX = reader.GetInt32(8);
                if (!reader.IsDBNull(9)) tempInfo.Key = reader.GetString(9);
                if (!reader.IsDBNull(10)) tempInfo.Value = reader.GetString(10);
                tInfo = tempInfo;

            }
            reader.Close();
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Builds the same chain as the other overload and also adds every node, this one included,
        /// to aList in row order.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            MDUserQuickKey tempInfo;
            MDUserQuickKey tInfo = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader reader = comd.ExecuteReader();
            int ii = 0;
            while (reader.Read())
            {
                if (ii == 0)
                {
                    tempInfo = this;
                }
                else
                {
                    tempInfo = new MDUserQuickKey();
                }
                ii++;
                if (tInfo != null) tInfo.next = tempInfo;
                if (!reader.IsDBNull(0)) tempInfo.IDX = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) tempInfo.XParent_IDX = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) tempInfo.XCreateTime = reader.GetDateTime(2);
                if (!reader.IsDBNull(3)) tempInfo.XTime = reader.GetDateTime(3);
                if (!reader.IsDBNull(4)) tempInfo.XReadPrvg = reader.GetInt32(4);
                if (!reader.IsDBNull(5)) tempInfo.XWritePrvg = reader.GetInt32(5);
                if (!reader.IsDBNull(6)) tempInfo.XCurrent = reader.GetInt32(6);
                if (!reader.IsDBNull(7)) tempInfo.XStatus = reader.GetInt32(7);
                if (!reader.IsDBNull(8)) tempInfo.User_IDX = reader.GetInt32(8);
                if (!reader.IsDBNull(9)) tempInfo.Key = reader.GetString(9);
                if (!reader.IsDBNull(10)) tempInfo.Value = reader.GetString(10);
                aList.Add(tempInfo);
                tInfo = tempInfo;

            }
            reader.Close();
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Walks next to the tail and returns it; a node with no next returns itself.
        /// </summary>
        public MDUserQuickKey GetLast()
        {
            for (MDUserQuickKey cinfo = this; cinfo != null; cinfo = cinfo.next)
            {
                if (cinfo.next == null) return cinfo;
            }
            return null;
        }
        /// <summary>
        /// Copies every field except IDX from bp's chain. The copy therefore counts as unsaved, and
        /// AddDB or EditDB without fCheckName will insert it. The first source node goes into this
        /// node and later ones into new nodes. Returns 0 when bp is null.
        /// </summary>
        public int XCopy(MDUserQuickKey bp)
        {
            if (bp == null) return 0;
            int ii = 0;
            MDUserQuickKey tInfo = null;
            MDUserQuickKey tempInfo = this;
            MDUserQuickKey tempInfoTop = tempInfo;
            for (MDUserQuickKey cinfo = bp; cinfo != null; cinfo = cinfo.next)
            {
                if (ii != 0)
                {
                    tempInfo = new MDUserQuickKey();
                    // This node's own next is replaced only when bp has at least two nodes;
                    // otherwise its existing chain stays attached.
                    tInfo.next = tempInfo;
                }
                ii++;
                tempInfo.XParent_IDX = cinfo.XParent_IDX;
                tempInfo.XCreateTime = cinfo.XCreateTime;
                tempInfo.XTime = cinfo.XTime;
                tempInfo.XReadPrvg = cinfo.XReadPrvg;
                tempInfo.XWritePrvg = cinfo.XWritePrvg;
                tempInfo.XCurrent = cinfo.XCurrent;
                tempInfo.XStatus = cinfo.XStatus;
                tempInfo.User_IDX = cinfo.User_IDX;
                tempInfo.Key = cinfo.Key;
                tempInfo.Value = cinfo.Value;
                tInfo = tempInfo;

            }
            return 1;
        }
        /// <summary>
        /// Indents each line with nind spaces; iopt above 0 adds the bookkeeping fields.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string tS = "";
            string tJ;
            // A node with no positive IDX returns before the recursion below, so it hides itself
            // and every node after it.
            if (IDX <= 0) return tS;
            tJ = "";
            for (int jj = 0; jj < nind; jj++) tJ += " ";
            tS += tJ + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                tS += tJ + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                if (XCreateTime != null)
                    tS += tJ + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime != null)
                    tS += tJ + "XTime: " + XTime.ToString() + "\r\n";
                tS += tJ + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                tS += tJ + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                tS += tJ + "XCurrent: " + XCurrent.ToString() + "\r\n";
                tS += tJ + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            tS += tJ + "User_IDX: " + User_IDX.ToString() + "\r\n";
            tS += tJ + "Key: " + Key + "\r\n";
            tS += tJ + "Value: " + Value + "\r\n";
            // A blank line separates consecutive nodes, and each one uses the same indent.
            if (next != null) tS += "\r\n" + next.ToString(nind, iopt);
            return tS;
        }
        /// <summary>
        /// Renders each node as paragraphs indented by nind non-breaking spaces. It stops, like
        /// ToString, at the first node without a positive IDX.
        /// </summary>
        public string ToHTML(int nind)
        {
            string tS = "";
            string tJ;
            if (IDX <= 0) return tS;
            tJ = "";
            for (int jj = 0; jj < nind; jj++) tJ += "&nbsp;";
            // The key is rendered as a link of the form MDUserQuickKey:IDX, so a reader of the
            // HTML can map it back to the row.
            tS += "<P class=\"MsoNormal\"><span>" + tJ + "<b>*MDUserQuickKey: </b></span><a href=\"MDUserQuickKey:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            tS += "<P class=\"MsoNormal\"><span>" + tJ + "&nbsp;&nbsp;<b>User_IDX: </b>" + User_IDX.ToString() + "</span></P>";
            // Key and Value are HTML-encoded because they are free text; the numeric fields are
            // inserted directly.
            tS += "<P class=\"MsoNormal\"><span>" + tJ + "&nbsp;&nbsp;<b>Key: </b>" + WebUtility.HtmlEncode(Key) + "</span></P>";
            tS += "<P class=\"MsoNormal\"><span>" + tJ + "&nbsp;&nbsp;<b>Value: </b>" + WebUtility.HtmlEncode(Value) + "</span></P>";
            if (next != null) tS += next.ToHTML(nind);
            return tS;
        }
        /// <summary>
        /// Produces plain lines marked with a tag token, stopping at the first node without a
        /// positive IDX.
        /// </summary>
        public string ToTagString(int nind)
        {
            string tS = "";
            string tJ;
            if (IDX <= 0) return tS;
            tJ = "";
            for (int jj = 0; jj < nind; jj++) tJ += " ";
            // For nind 2 and IDX 7, this line reads "  *MDUserQuickKey:<<7@MDUserQuickKey:7>>".
            tS += tJ + "*MDUserQuickKey:<<" + IDX.ToString() + "@MDUserQuickKey:" + IDX.ToString() + ">>\r\n";
            tS += tJ + "  User_IDX: " + User_IDX.ToString() + "\r\n";
            // Key and Value are inserted unescaped, and a null field prints as an empty string.
            tS += tJ + "  Key: " + Key + "\r\n";
            tS += tJ + "  Value: " + Value + "\r\n";
            if (next != null) tS += next.ToTagString(nind);
            return tS;
        }
    }
}
