/*
 * Holds one front-page category record and also serves as a node in a singly linked list through
 * next, with each node optionally owning a child MDXFrontPage chain in aXFrontPage. The Get
 * methods run a query and fill this instance from the first row, append a new node for each
 * further row and, within the level limits, load child pages keyed by each row's IDX. AddDB,
 * EditDB and DeleteDB walk the chain from this node, calling one stored procedure per node over a
 * new connection, and when fChild is set they pass each node's IDX on to its child pages. ToXML,
 * ToString, ToHTML and ToTagString render the node, its children and the nodes after it
 * recursively.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Net;
using System.Security;
using System.Text;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.XFrontPage
{
    /// <summary>
    /// The object a caller holds is the head of the chain, and every method that walks next starts
    /// from this instance, so a call on a middle node covers only that node and the ones after it.
    /// </summary>
    [Serializable]
    public class MDXFrontPageCategory
    {
        /// <summary>
        /// Database key. A value of zero or less means the node is not stored: EditDB then inserts
        /// instead of updating, DeleteDB stops and returns 0, and the three text renderers return
        /// an empty string for it and for all nodes after it.
        /// </summary>
        public int IDX;
        /// <summary>
        /// AddDB and EditDB overwrite this on every node with the head's value, so all nodes of one
        /// chain are saved under the same parent.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Nullable so that a missing time is sent as DBNull and left out of the ToXML and ToString
        /// output.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public int XReadPrvg;
        public int XWritePrvg;
        public int XCurrent;
        public int XStatus;
        public int User_IDX;
        public string Name;
        public string Description;
        public string PictureFileName;

        /// <summary>
        /// Head of this category's child page chain. The Get methods fill it by this node's IDX,
        /// XCopy gives the copy a new object, and the renderers nest its output inside this node's
        /// output.
        /// </summary>
        public MDXFrontPage aXFrontPage;

        /// <summary>
        /// Next sibling in the chain, with null ending it. GetDBbySql reuses this instance for the
        /// first row and links each later row here.
        /// </summary>
        public MDXFrontPageCategory next;


        /// <summary>
        /// Sets both timestamps to the local current time, takes the privileges and XCurrent from
        /// MDGVar, and marks the status as active.
        /// </summary>
        public MDXFrontPageCategory()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Resets the same fields the constructor sets. IDX, parent, user, the text fields and both
        /// links are left untouched.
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
        /// Wraps one self-closing MDXFrontPageCategorytop element, whose attributes hold the
        /// fields, followed by the child pages' XML. When iHead is above zero, the parent, time,
        /// privilege, current and status attributes are added. When iOne is zero, each following
        /// node is appended after the closing tag, so with sTag set the whole chain sits inside one
        /// wrapper. Example: sTag "List", iHead 0, iOne 1, IDX 5, Name "a&amp;b" gives &lt;List&gt;
        /// &lt;MDXFrontPageCategory&gt; &lt;MDXFrontPageCategorytop IDX='5' User_IDX='0'
        /// Name='a&amp;amp;b' /&gt;&lt;/MDXFrontPageCategory&gt; &lt;/List&gt; followed by a space.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string XML = "";
            // A null sTag and an empty sTag both mean no wrapper. The closing tag uses the same
            // test, which keeps the two tags in step.
            if (sTag != "" && sTag != null) { XML += "<" + sTag + "> "; }

            XML += "<MDXFrontPageCategory> ";

            XML += "<MDXFrontPageCategorytop ";
            XML += "IDX='" + IDX.ToString() + "' ";

            if (iHead > 0)
            {
                XML += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                // The nullable times are formatted with the current culture's default DateTime
                // format, so the text changes with the machine's culture.
                if (XCreateTime != null) { XML += "XCreateTime='" + XCreateTime.ToString() + "' "; }
                if (XTime != null) { XML += "XTime='" + XTime.ToString() + "' "; }
                XML += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                XML += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                XML += "XCurrent='" + XCurrent.ToString() + "' ";
                XML += "XStatus='" + XStatus.ToString() + "' ";
            }
            // This attribute is written in quotes, like the others.
            XML += "User_IDX='" + User_IDX.ToString() + "' ";
            // SecurityElement.Escape also converts the apostrophe, so a value containing ' cannot
            // end the single-quoted attribute early. Null text fields are left out rather than
            // written as empty.
            if (Name != null) XML += "Name='" + SecurityElement.Escape(Name) + "' ";
            if (Description != null) XML += "Description='" + SecurityElement.Escape(Description) + "' ";
            if (PictureFileName != null) XML += "PictureFileName='" + SecurityElement.Escape(PictureFileName) + "' ";
            XML += "/>";

            // Child pages receive the same iOne and iHead, with XFrontPageList passed as their tag
            // argument.
            if (aXFrontPage != null) XML += aXFrontPage.ToXML(iOne, "XFrontPageList", iHead);

            XML += "</MDXFrontPageCategory> ";

            // The recursive call passes an empty tag so following nodes are not wrapped a second
            // time. Recursion depth grows with the chain length.
            if (iOne == 0 && next != null) XML += " " + next.ToXML(iOne, "", iHead);

            if (sTag != "" && sTag != null) { XML += "</" + sTag + "> "; }
            return XML;
        }

        //=======================================
        public int AddDB(String connStr, bool fChild, bool fCheckName)  //AddDB
        {
            // Inserts every node from this one onward through XFrontPageCategoryAdd and stores the
            // procedure's return value as each node's IDX. When fChild is set, each node's child
            // pages are then saved through their EditDB with that IDX as parent. fCheckName is
            // only passed down to the children. Returns the first positive IDX.
            int iIDX;
            int iRetIDX = 0;
            string s = "";
            MDXFrontPageCategory ap = this;
            // Read once from the head, so every later node inherits the head's parent even if its
            // own value differed.
            int iParent_IDX = XParent_IDX;
            for (; ap != null; ap = ap.next)
            {
                ap.XParent_IDX = iParent_IDX;

                // Each node gets a new connection, opened just before the call and closed right
                // after it.
                SqlConnection Conn = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("XFrontPageCategoryAdd", Conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // Receives the procedure's return value, which is read back below as the new row's
                // IDX.
                SqlParameter cmdRetIDX = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                cmdRetIDX.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(cmdRetIDX);

                SqlParameter cmdXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                cmdXParent_IDX.Value = ap.XParent_IDX;
                cmd.Parameters.Add(cmdXParent_IDX);

                SqlParameter cmdXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                // Null values become DBNull.Value because a parameter whose Value is a plain null
                // is treated as not supplied.
                if (ap.XCreateTime == null) cmdXCreateTime.Value = DBNull.Value; else cmdXCreateTime.Value = ap.XCreateTime;
                cmd.Parameters.Add(cmdXCreateTime);

                SqlParameter cmdXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (ap.XTime == null) cmdXTime.Value = DBNull.Value; else cmdXTime.Value = ap.XTime;
                cmd.Parameters.Add(cmdXTime);

                SqlParameter cmdXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                cmdXReadPrvg.Value = ap.XReadPrvg;
                cmd.Parameters.Add(cmdXReadPrvg);

                SqlParameter cmdXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                cmdXWritePrvg.Value = ap.XWritePrvg;
                cmd.Parameters.Add(cmdXWritePrvg);

                SqlParameter cmdXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                cmdXCurrent.Value = ap.XCurrent;
                cmd.Parameters.Add(cmdXCurrent);

                SqlParameter cmdXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                cmdXStatus.Value = ap.XStatus;
                cmd.Parameters.Add(cmdXStatus);

                SqlParameter cmdUser_IDX = new SqlParameter("@User_IDX", SqlDbType.Int, 4);
                cmdUser_IDX.Value = ap.User_IDX;
                cmd.Parameters.Add(cmdUser_IDX);

                // The sizes 256, 512 and 1024 fix the parameter lengths, and longer input strings
                // are cut to these lengths when sent.
                SqlParameter cmdName = new SqlParameter("@Name", SqlDbType.NVarChar, 256);
                if (ap.Name == null) cmdName.Value = DBNull.Value; else cmdName.Value = ap.Name;
                cmd.Parameters.Add(cmdName);

                SqlParameter cmdDescription = new SqlParameter("@Description", SqlDbType.NVarChar, 512);
                if (ap.Description == null) cmdDescription.Value = DBNull.Value; else cmdDescription.Value = ap.Description;
                cmd.Parameters.Add(cmdDescription);

                SqlParameter cmdPictureFileName = new SqlParameter("@PictureFileName", SqlDbType.NVarChar, 1024);
                if (ap.PictureFileName == null) cmdPictureFileName.Value = DBNull.Value; else cmdPictureFileName.Value = ap.PictureFileName;
                cmd.Parameters.Add(cmdPictureFileName);

                Conn.Open();
                cmd.ExecuteNonQuery();
                Conn.Close();

                iIDX = (int)cmdRetIDX.Value;
                // Stored on the node so that a later EditDB or DeleteDB on it targets the new row.
                ap.IDX = iIDX;

                if (fChild)
                {
                    // Children are saved after their parent so they can carry the parent's new IDX
                    // as XParent_IDX.
                    if (ap.aXFrontPage != null) { ap.aXFrontPage.XParent_IDX = iIDX; ap.aXFrontPage.EditDB(connStr, fChild, fCheckName); }
                }

                // Keeps the first positive IDX in chain order. Returns of 7, 8, 9 give 7, and
                // returns of 0 then 8 give 8.
                if (iRetIDX <= 0) iRetIDX = iIDX;
            }

            return iRetIDX;
        }//AddDB
        //=======================================

        //=======================================
        public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus)
        {
            // The copy uses the iIDX, iCurrent and iStatus arguments.
            if (iIDX <= 0) return 0;
            // Works on one stored row rather than the chain and returns the procedure's return
            // value. An iIDX of zero or less returns 0 before any connection is made. No field of
            // this object is read or changed.
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand("XFrontPageCategoryCopy", Conn);
            cmd.CommandType = CommandType.StoredProcedure;

            SqlParameter cmdRetIDX = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            cmdRetIDX.Direction = ParameterDirection.ReturnValue;
            cmd.Parameters.Add(cmdRetIDX);

            SqlParameter cmdID = new SqlParameter("@IDX", SqlDbType.Int, 4);
            cmdID.Value = iIDX;
            cmd.Parameters.Add(cmdID);

            SqlParameter cmdXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            cmdXCurrent.Value = iCurrent;
            cmd.Parameters.Add(cmdXCurrent);

            SqlParameter cmdXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            cmdXStatus.Value = iStatus;
            cmd.Parameters.Add(cmdXStatus);

            Conn.Open();
            cmd.ExecuteNonQuery();
            // Read after ExecuteNonQuery, which is when the return value has been filled in.
            int iRet = (int)cmdRetIDX.Value;
            Conn.Close();

            return iRet;
        }//CopyDB
        //=======================================

        //==============================================
        public int CheckNameDB(String connStr, MDXFrontPageCategory ap)
        {
            // Returns the node's current IDX unchanged, so EditDB with fCheckName keeps each
            // node's key. connStr is not used.
            return ap.IDX;
        }//CheckNameDB
         //==============================================

        //=======================================
        public int EditDB(String connStr, bool fChild, bool fCheckName)  //EditDB
        {
            // Saves every node from this one onward. A node with a positive IDX is updated through
            // XFrontPageCategoryEdit with @IDX added, and any other node is inserted through
            // XFrontPageCategoryAdd without it. The return value becomes the node's IDX and, when
            // fChild is set, the parent of its child pages. Returns the first positive IDX in
            // chain order.
            MDXFrontPageCategory ap = this;
            int iIDX;
            int iRetIDX = 0;
            string s = "";
            // As in AddDB, every node takes the head's parent.
            int iParent_IDX = XParent_IDX;
            for (; ap != null; ap = ap.next)
            {
                ap.XParent_IDX = iParent_IDX;

                // Runs before the procedure is chosen, so the IDX it returns decides between edit
                // and add.
                if (fCheckName) ap.IDX = CheckNameDB(connStr, ap);
                SqlConnection Conn = new SqlConnection(connStr);

                s = "XFrontPageCategoryAdd";
                if (ap.IDX > 0) s = "XFrontPageCategoryEdit";

                SqlCommand cmd = new SqlCommand(s, Conn);
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter cmdRetIDX = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                cmdRetIDX.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(cmdRetIDX);

                SqlParameter cmdXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                cmdXParent_IDX.Value = ap.XParent_IDX;
                cmd.Parameters.Add(cmdXParent_IDX);

                SqlParameter cmdXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (ap.XCreateTime == null) cmdXCreateTime.Value = DBNull.Value; else cmdXCreateTime.Value = ap.XCreateTime;
                cmd.Parameters.Add(cmdXCreateTime);

                SqlParameter cmdXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (ap.XTime == null) cmdXTime.Value = DBNull.Value; else cmdXTime.Value = ap.XTime;
                cmd.Parameters.Add(cmdXTime);

                SqlParameter cmdXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                cmdXReadPrvg.Value = ap.XReadPrvg;
                cmd.Parameters.Add(cmdXReadPrvg);

                SqlParameter cmdXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                cmdXWritePrvg.Value = ap.XWritePrvg;
                cmd.Parameters.Add(cmdXWritePrvg);

                SqlParameter cmdXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                cmdXCurrent.Value = ap.XCurrent;
                cmd.Parameters.Add(cmdXCurrent);

                SqlParameter cmdXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                cmdXStatus.Value = ap.XStatus;
                cmd.Parameters.Add(cmdXStatus);

                SqlParameter cmdUser_IDX = new SqlParameter("@User_IDX", SqlDbType.Int, 4);
                cmdUser_IDX.Value = ap.User_IDX;
                cmd.Parameters.Add(cmdUser_IDX);

                SqlParameter cmdName = new SqlParameter("@Name", SqlDbType.NVarChar, 256);
                if (ap.Name == null) cmdName.Value = DBNull.Value; else cmdName.Value = ap.Name;
                cmd.Parameters.Add(cmdName);

                SqlParameter cmdDescription = new SqlParameter("@Description", SqlDbType.NVarChar, 512);
                if (ap.Description == null) cmdDescription.Value = DBNull.Value; else cmdDescription.Value = ap.Description;
                cmd.Parameters.Add(cmdDescription);

                SqlParameter cmdPictureFileName = new SqlParameter("@PictureFileName", SqlDbType.NVarChar, 1024);
                if (ap.PictureFileName == null) cmdPictureFileName.Value = DBNull.Value; else cmdPictureFileName.Value = ap.PictureFileName;
                cmd.Parameters.Add(cmdPictureFileName);


                // @IDX is added only for the edit procedure, so the add call sends the same
                // parameters as AddDB.
                if (ap.IDX > 0)
                {
                    SqlParameter cmdID = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    cmdID.Value = ap.IDX;
                    cmd.Parameters.Add(cmdID);
                }

                Conn.Open();
                cmd.ExecuteNonQuery();
                Conn.Close();

                // For an edit this is whatever the edit procedure returns. Because it is written
                // to ap.IDX below, the node keeps its key only if the procedure returns that key.
                iIDX = (int)cmdRetIDX.Value;

                if (fChild)
                {
                    // Saves the children the same way AddDB does, through MDXFrontPage.EditDB,
                    // with the new or kept IDX as their parent.
                    if (ap.aXFrontPage != null) { ap.aXFrontPage.XParent_IDX = iIDX; ap.aXFrontPage.EditDB(connStr,fChild, fCheckName); }
                }

                if (iRetIDX <= 0) iRetIDX = iIDX;

                // Set after the children are saved, because the children were already given iIDX
                // directly.
                ap.IDX = iIDX;
            }//for (; ap != null; ap = ap.next)
            // Logs the last procedure name used, the head's Name and the returned IDX. For a chain
            // of one edit followed by one add, s reads XFrontPageCategoryAdd.
            Console.WriteLine("MDXFrontPageCategory {0} {1}  => {2}", s, Name, iRetIDX);
            return iRetIDX;
        }//EditDB
         //=======================================

        //=======================================
        public int DeleteDB(String connStr, bool fChild)  //DeleteDB
        {
            // When fChild is set, each node's child pages are deleted first, then the node itself
            // through XFrontPageCategoryDelete. A node with an IDX of zero or less ends the walk
            // with 0 after its children were handled. A return of 1 means every node was reached.
            // The objects keep their IDX values afterward.
            for (MDXFrontPageCategory ap = this; ap != null; ap = ap.next)
            {
                if (fChild)
                {
                    // Children are handled before the parent row and also before the IDX check
                    // below.
                    if (ap.aXFrontPage != null) { ap.aXFrontPage.DeleteDB(connStr, fChild); }
                }

                if (ap.IDX <= 0) return 0;
                SqlConnection Conn = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("XFrontPageCategoryDelete", Conn);
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter cmdRetIDX = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                cmdRetIDX.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(cmdRetIDX);

                SqlParameter cmdID = new SqlParameter("@IDX", SqlDbType.Int, 4);
                cmdID.Value = ap.IDX;
                cmd.Parameters.Add(cmdID);

                Conn.Open();
                cmd.ExecuteNonQuery();
                Conn.Close();
            }
            return 1;
        }//DeleteDB
         //=======================================

        public string GetDisplayStr(String connStr, int iID)
        {
            // Returns an empty string for every input. connStr and iID are not used.
            return "";
        }
        //=======================================
        public int GetDB(String connStr, int iID, int cLevel, int maxLevel)
        {
            // Loads the row with this key into this object. With no match, the object keeps its
            // current values. iID is an int, so the query text gets only digits and an optional
            // minus sign.
            string sQuery = "SELECT * FROM XFrontPageCategory WHERE IDX=" + iID.ToString();

            GetDBbySql(connStr, sQuery, cLevel, maxLevel);

            return 1;
        }
        //=======================================
        public int GetDBx(String connStr, int iID, int cLevel, int maxLevel)
        {
            // Selects the row with this key plus every other row under the same XParent_IDX, in
            // whatever order the server returns them, and the first row read fills this object.
            // Example: row 5 under parent 2, with siblings 6 and 7, yields the rows 5, 6 and 7.
            string sQuery = "SELECT * FROM XFrontPageCategory WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM XFrontPageCategory WHERE XPARENT_IDX IN " +
                            " (SELECT XPARENT_IDX FROM XFrontPageCategory WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();

            GetDBbySql(connStr, sQuery, cLevel, maxLevel);

            return 1;
        }
        //=======================================
        public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            // Loads only the rows under the given parent whose XCurrent equals 1.
            string sQuery = "SELECT * from XFrontPageCategory where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";


            GetDBbySql(connStr, sQuery, cLevel, maxLevel);

            return 1;
        }
        //=======================================
        //=======================================
        public int GetDBbySql(String connStr, string myQuery, int cLevel, int maxLevel)
        {
            // Reads each row by column position 0 to 11, so the query must return the table's
            // columns in this order, as the SELECT * queries above do. The first row fills this
            // instance, and each later row fills a new node linked after the previous one. With no
            // rows, nothing changes and next keeps its old value.
            MDXFrontPageCategory ap; MDXFrontPageCategory ap1 = null;
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, Conn);
            Conn.Open();
            SqlDataReader Datareader = cmd.ExecuteReader();
            int iNum = 0;
            while (Datareader.Read())
            {
                // Reusing this for the first row keeps the caller's reference as the head of the
                // list.
                if (iNum == 0) ap = this; else ap = new MDXFrontPageCategory();
                iNum++;
                if (ap1 != null) ap1.next = ap;
                // A null column leaves the field at its prior value, which for a new node is the
                // constructor default.
                if (!Datareader.IsDBNull(0)) ap.IDX = Datareader.GetInt32(0);
                if (!Datareader.IsDBNull(1)) ap.XParent_IDX = Datareader.GetInt32(1);
                if (!Datareader.IsDBNull(2)) ap.XCreateTime = Datareader.GetDateTime(2);
                if (!Datareader.IsDBNull(3)) ap.XTime = Datareader.GetDateTime(3);
                if (!Datareader.IsDBNull(4)) ap.XReadPrvg = Datareader.GetInt32(4);
                if (!Datareader.IsDBNull(5)) ap.XWritePrvg = Datareader.GetInt32(5);
                if (!Datareader.IsDBNull(6)) ap.XCurrent = Datareader.GetInt32(6);
                if (!Datareader.IsDBNull(7)) ap.XStatus = Datareader.GetInt32(7);
                if (!Datareader.IsDBNull(8)) ap.User_IDX = Datareader.GetInt32(8);
                if (!Datareader.IsDBNull(9)) ap.Name = Datareader.GetString(9);
                if (!Datareader.IsDBNull(10)) ap.Description = Datareader.GetString(10);
                if (!Datareader.IsDBNull(11)) ap.PictureFileName = Datareader.GetString(11);

                // A maxLevel below zero means no depth limit. Otherwise child pages load only
                // while cLevel + 1 < maxLevel. With cLevel 0 and maxLevel 1 none load; with
                // maxLevel 2 the first level loads and receives cLevel 1.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    // A new child object replaces any existing chain, and it is queried with this
                    // row's IDX as the parent.
                    ap.aXFrontPage = new MDXFrontPage();
                    ap.aXFrontPage.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
                }
                ap1 = ap;
            }
            Datareader.Close();
            Conn.Close();
            return 1;
        }

        /// <summary>
        /// Reads rows the same way as the overload above. It also appends each node to aList,
        /// starting with this instance, so the caller gets both the linked chain and indexed
        /// access.
        /// </summary>
        public int GetDBbySql(String connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            MDXFrontPageCategory ap; MDXFrontPageCategory ap1 = null;
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, Conn);
            Conn.Open();
            SqlDataReader Datareader = cmd.ExecuteReader();
            int iNum = 0;
            while (Datareader.Read())
            {
                if (iNum == 0) ap = this; else ap = new MDXFrontPageCategory();
                iNum++;
                if (ap1 != null) ap1.next = ap;
                if (!Datareader.IsDBNull(0)) ap.IDX = Datareader.GetInt32(0);
                if (!Datareader.IsDBNull(1)) ap.XParent_IDX = Datareader.GetInt32(1);
                if (!Datareader.IsDBNull(2)) ap.XCreateTime = Datareader.GetDateTime(2);
                if (!Datareader.IsDBNull(3)) ap.XTime = Datareader.GetDateTime(3);
                if (!Datareader.IsDBNull(4)) ap.XReadPrvg = Datareader.GetInt32(4);
                if (!Datareader.IsDBNull(5)) ap.XWritePrvg = Datareader.GetInt32(5);
                if (!Datareader.IsDBNull(6)) ap.XCurrent = Datareader.GetInt32(6);
                if (!Datareader.IsDBNull(7)) ap.XStatus = Datareader.GetInt32(7);
                if (!Datareader.IsDBNull(8)) ap.User_IDX = Datareader.GetInt32(8);
                if (!Datareader.IsDBNull(9)) ap.Name = Datareader.GetString(9);
                if (!Datareader.IsDBNull(10)) ap.Description = Datareader.GetString(10);
                if (!Datareader.IsDBNull(11)) ap.PictureFileName = Datareader.GetString(11);

                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    ap.aXFrontPage = new MDXFrontPage();
                    ap.aXFrontPage.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
                }
                // Added after its children load. The list is only appended to and is never
                // cleared.
                aList.Add(ap);
                ap1 = ap;
            }
            Datareader.Close();
            Conn.Close();
            return 1;
        }

        /// <summary>
        /// Returns the tail of the chain, which is this node when next is null. The time taken
        /// grows linearly with the chain length.
        /// </summary>
        public  MDXFrontPageCategory GetLast()
        {
            for (MDXFrontPageCategory ap = this; ap != null; ap = ap.next)
            {
                if (ap.next == null) return ap;
            }
            return null;
        }

        //=======================================
        //=======================================
        public int XCopy(MDXFrontPageCategory bp)
        {
            // Copies bp's chain into this chain: the first source node goes into this object, and
            // each further source node goes into a new node linked after it. IDX is not copied, so
            // this object keeps its own key and the new nodes start at 0, which makes EditDB
            // insert them. A null bp returns 0 and changes nothing.
            if (bp == null) return 0;
            int iNum = 0;
            MDXFrontPageCategory ap = null;
            MDXFrontPageCategory cp = this;
            MDXFrontPageCategory ap1 = cp;
            for (MDXFrontPageCategory bp1 = bp; bp1 != null; bp1 = bp1.next)
            {
                // ap is still null on the first pass, so linking starts only from the second
                // source node.
                if (iNum != 0) { cp = new MDXFrontPageCategory(); ap.next = cp; }
                iNum++;

                cp.XParent_IDX = bp1.XParent_IDX;
                cp.XCreateTime = bp1.XCreateTime;
                cp.XTime = bp1.XTime;
                cp.XReadPrvg = bp1.XReadPrvg;
                cp.XWritePrvg = bp1.XWritePrvg;
                cp.XCurrent = bp1.XCurrent;
                cp.XStatus = bp1.XStatus;
                cp.User_IDX = bp1.User_IDX;
                cp.Name = bp1.Name;
                cp.Description = bp1.Description;
                cp.PictureFileName = bp1.PictureFileName;

                // A new MDXFrontPage object is made for the copy instead of sharing the source's
                // reference.
                if (bp1.aXFrontPage != null) { cp.aXFrontPage = new MDXFrontPage(); cp.aXFrontPage.XCopy(bp1.aXFrontPage); }

                ap = cp;
            }//for (bp1 = bp; bp1 != null; bp1 = bp1.next)
            return 1;
        }//XCopy

         //=======================================

        public string ToString(int nind, int iopt)
        {
            // Renders the node as indented label: value lines. Child pages are nested two spaces
            // deeper, and following nodes keep the same indent with a blank line between nodes.
            // When iopt is above zero, the parent, time, privilege, current and status lines are
            // added. Example: nind 2 on IDX 5 starts with "  *IDX: 5".
            string s = "";
            if (IDX <= 0) return s;

            string str = "";
            for (int i = 0; i < nind; i++) str += " ";
            s += str + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                s += str + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                if (XCreateTime != null) { s += str + "XCreateTime: " + XCreateTime.ToString() + "\r\n"; }
                if (XTime != null) { s += str + "XTime: " + XTime.ToString() + "\r\n"; }
                s += str + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                s += str + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                s += str + "XCurrent: " + XCurrent.ToString() + "\r\n";
                s += str + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            s += str + "User_IDX: " + User_IDX.ToString() + "\r\n";
            // A null text field prints as an empty value after its label, because string
            // concatenation treats null as empty.
            s += str + "Name: " + Name + "\r\n";
            s += str + "Description: " + Description + "\r\n";
            s += str + "PictureFileName: " + PictureFileName + "\r\n";

            if (aXFrontPage != null)
            {
                s += str + "XFrontPage:\r\n";
                s += aXFrontPage.ToString(nind + 2, iopt);
            }
            if (next != null) s += "\r\n" + next.ToString(nind, iopt);

            return s;
        }

        public string ToHTML(int nind)
        {
            // Emits one MsoNormal paragraph per field, indented with nind non-breaking spaces, and
            // the IDX is written as a link of the form MDXFrontPageCategory:IDX.
            // WebUtility.HtmlEncode returns null for null input, so a missing text field shows an
            // empty value.
            string s = "";
            if (IDX <= 0) return s;

            string str = "";
            for (int i = 0; i < nind; i++) str += "&nbsp;";
            s += "<P class=\"MsoNormal\"><span>" + str + "<b>*XFrontPageCategory: </b></span><a href=\"MDXFrontPageCategory:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            s += "<P class=\"MsoNormal\"><span>" + str + "&nbsp;&nbsp;<b>User_IDX: </b>" + User_IDX.ToString() + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + str + "&nbsp;&nbsp;<b>Name: </b>" + WebUtility.HtmlEncode(Name) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + str + "&nbsp;&nbsp;<b>Description: </b>" + WebUtility.HtmlEncode(Description) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + str + "&nbsp;&nbsp;<b>PictureFileName: </b>" + WebUtility.HtmlEncode(PictureFileName) + "</span></P>";

            if (aXFrontPage != null)
            {
                // Children are indented two steps more, while following nodes keep nind.
                s += aXFrontPage.ToHTML(nind + 2);
            }
            if (next != null) s += next.ToHTML(nind);

            return s;
        }
        public string ToTagString(int nind)
        {
            // Writes the same fields as ToHTML as plain, unescaped lines, with the IDX appearing
            // twice in the header. Example: IDX 5 at nind 0 gives
            // *XFrontPageCategory:<<5@MDXFrontPageCategory:5>>.
            string s = "";
            if (IDX <= 0) return s;

            string str = "";
            for (int i = 0; i < nind; i++) str += " ";
            s += str + "*XFrontPageCategory:<<" + IDX.ToString() + "@MDXFrontPageCategory:" + IDX.ToString() + ">>\r\n";
            s += str + "  User_IDX: " + User_IDX.ToString() + "\r\n";
            s += str + "  Name: " + Name + "\r\n";
            s += str + "  Description: " + Description + "\r\n";
            s += str + "  PictureFileName: " + PictureFileName + "\r\n";

            if (aXFrontPage != null)
            {
                s += aXFrontPage.ToTagString(nind + 2);
            }
            if (next != null) s += next.ToTagString(nind);

            return s;
        }
    }//public class MDXFrontPageCategory
}//namespace
