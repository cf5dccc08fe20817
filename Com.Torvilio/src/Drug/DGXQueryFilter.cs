/*
 * Holds one row of the XQueryFilter table in public fields and links further rows through next, so
 * one instance can stand for a whole result set. The loaders run SQL through a SqlDataReader, fill
 * this instance from the first row, then create and append a new node for each further row. The
 * header loaders read only the first thirteen columns and add HeaderOnly to XStatus. AddDB, EditDB
 * and DeleteDB walk the chain from this node and call one stored procedure per node over a new
 * connection; AddDB and EditDB write each return value back into IDX. ToXML, ToString, ToHTML and
 * ToTagString render the chain recursively, and ParseQueryString condenses the AND/OR joins of a
 * WHERE clause into AndOr.
 */
namespace Com.Torvilio.Drug {
    /// <summary>
    /// //Com.Torvilio.Drug.DGXQueryFilter
    /// </summary>
    [System.Serializable]
    public class DGXQueryFilter {
        #region Fields
        /// <summary>IDX:XQueryFilter/0
        /// </summary>
        public int IDX = 0;
        public int XSource_IDX = 0;
        /// <summary>
        /// Column 2. AddDB and EditDB overwrite it on every node of the chain with the head node's
        /// value before saving, so the whole chain is stored under one parent. GetDBbyPar,
        /// GetDBHeadbyPar and GetDBx select by it.
        /// </summary>
        public int XParent_IDX = 0;
        /// <summary>
        /// Column 3. AddDB and EditDB turn null into "" before saving, so the database receives an
        /// empty string rather than NULL. Sent as NVarChar(64).
        /// </summary>
        public string XParent_TBL = null;
        /// <summary>
        /// Column 4. Null is turned into "" before saving, as with XParent_TBL. Sent as
        /// NVarChar(64).
        /// </summary>
        public string XParent_OBJ = null;
        /// <summary>
        /// Nullable so that a NULL column can stay null after loading. ToXML and ToString leave out
        /// the attribute or line when it is null, and the save paths send DBNull.
        /// </summary>
        public System.DateTime? XCreateTime = null;
        /// <summary>
        /// Same handling as XCreateTime. The default constructor and Init stamp both with
        /// DateTime.Now, so the two values can differ by the few ticks between the calls.
        /// </summary>
        public System.DateTime? XTime = null;
        /// <summary>
        /// Taken from MDGVar.CurrentUserID when the object is constructed or Init runs; a null
        /// value is saved as DBNull.
        /// </summary>
        public string XOwner = null;
        /// <summary>
        /// Default comes from MDGVar.ReadPrivilege. The value is stored and rendered as a plain int
        /// and is not checked anywhere in this class.
        /// </summary>
        public int XReadPrvg = 0;
        public int XWritePrvg = 0;
        /// <summary>
        /// Holds the int value of an MDGVar.XCurrent member. Most queries here filter on XCurrent =
        /// 1; GetDB, GetDBx and GetDBHead do not, so they also return rows that are not current.
        /// </summary>
        public int XCurrent = 0;
        /// <summary>
        /// Holds a RecordStatusEnum value as an int. GetDBHeadbySql adds
        /// RecordStatusEnum.HeaderOnly to the stored value, so a row loaded with only its header
        /// fields shows a different status from one loaded in full.
        /// </summary>
        public int XStatus = 0;
        /// <summary>
        /// Name used as the lookup key by both FindByQName overloads and by CheckNameDB; those
        /// lookups match only rows with XCurrent = 1. Saved as NVarChar(128).
        /// </summary>
        public string QName = null;
        /// <summary>
        /// Holds one character per WHERE-clause term as built by ParseQueryString. Saved as
        /// NVarChar(128), which matches the 128-character buffer in ParseQueryString.
        /// </summary>
        public string AndOr = null;
        /// <summary>
        /// Column 14, saved as NVarChar(1024). Only the full loaders (GetDBbySql and the callers
        /// that use it) read it back; the header loaders leave it untouched.
        /// </summary>
        public string QString = null;
        /// <summary>
        /// Next node of a singly linked chain. Loaders build it from query rows, the save and
        /// delete methods walk it, and the renderers recurse along it.
        /// </summary>
        public DGXQueryFilter next = null;
        #endregion
        #region Default Constructor
        /// <summary>
        /// Stamps both times with the current local time and copies owner, privileges, current flag
        /// and Actived status from the MDGlobal settings. Every other field keeps its initializer
        /// value.
        /// </summary>
        public DGXQueryFilter() {
            XCreateTime = System.DateTime.Now;
            XTime = System.DateTime.Now;
            XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Re-applies the same defaults as the constructor to an existing instance. IDX, the parent
        /// fields, QName, AndOr, QString and next are left as they are, so a reused object keeps
        /// its key and chain.
        /// </summary>
        public void Init() {
            XCreateTime = System.DateTime.Now;
            XTime = System.DateTime.Now;
            XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }
        #endregion
        #region Other Methods
        #region QueryString
        public string MakeQueryString() {
            char[] bits = new char[128];
            if (AndOr != null) {
                char[] andOrs = AndOr.ToCharArray();
                for (int i = 0; i < andOrs.Length; i++) bits[i] = andOrs[i];
                for (int k = andOrs.Length; k < 128; k++) bits[k] = '0';
            }
            else {
                for (int k = 0; k < 128; k++) bits[k] = '0';
            }
            string qStr = "";
            return qStr;
        }
        /// <summary>
        /// Reads an SQL-like string and stores in AndOr one character per term between the last
        /// WHERE before ORDER and the first ORDER. Each term is marked '0' if it comes before any
        /// conjunction, '1' if the latest conjunction was AND, and a space if it was OR. Tokens are
        /// split on single spaces, and keywords must be upper case.
        /// </summary>
        public void ParseQueryString(string queryStr) {
            // Null or empty input leaves AndOr unchanged.
            if (queryStr == null || queryStr == "") return;
            // Splitting on a single space means that "A = 1" gives three tokens and a double space
            // gives an empty token, and every such token takes one slot below.
            string[] tokens = queryStr.Trim().Split(' ');
            int i = 0;
            int s = 0;
            int e = tokens.Length;
            // A later WHERE moves s forward again, so the last WHERE seen before ORDER wins. The
            // loop stops at the first ORDER, so a WHERE after it is not seen. With no WHERE, s
            // stays 0 and every token from the start is treated as a term.
            for (i = 0; i < tokens.Length; i++) {
                if (tokens[i] == "WHERE") s = i + 1;
                else if (tokens[i] == "ORDER") {
                    e = i;
                    break;
                }
            }
            // The buffer is filled with spaces so that the final Trim drops unused slots.
            char[] bits = new char[128];
            for (i = 0; i < bits.Length; i++) bits[i] = ' ';
            i = s;
            // n holds a character code in an int and starts at '0', so terms before the first AND
            // or OR are marked '0'.
            int n = '0';
            int j = 0;
            // Example: "SELECT * FROM T WHERE A=1 AND B=2 OR C=3" gives s=5. Then A=1 writes '0',
            // AND sets '1', B=2 writes '1', OR sets ' ', and C=3 writes ' '. The buffer reads "01
            // " followed by spaces, which trims to "01".
            for (; i < e; i++) {
                if (tokens[i] == "AND") {
                    n = '1';
                }
                else if (tokens[i] == "OR") {
                    n = ' ';
                }
                else if (j < bits.Length)
                    bits[j++] = (char)n;
            }
            string str = new string(bits);
            // Trim also removes the space marks of OR-joined terms at either end, so AndOr can be
            // shorter than the number of terms, as in the "01" example above.
            AndOr = str.Trim();
        }
        #endregion
        #region XML
        /// <summary>
        /// Builds an XML fragment: an optional sTag wrapper around a DGXQueryFilter element holding
        /// one self-closed DGXQueryFiltertop element whose attributes carry the fields. iHead &gt;
        /// 0 adds the header fields. With iOne == 0 the rest of the chain follows, each node in its
        /// own DGXQueryFilter element.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead) {
            string s = "";
            // The wrapper is written only when sTag is non-empty. Recursive calls pass "", so the
            // wrapper surrounds the whole chain once and does not repeat per node.
            if (sTag != "" && sTag != null) {
                s = s + "<" + sTag + "> ";
            }
            s = s + "<DGXQueryFilter> ";
            s = s + "<DGXQueryFiltertop ";
            s = s + "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0) {
                s = s + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                s = s + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                s = s + "XParent_TBL='" + XParent_TBL + "' ";
                s = s + "XParent_OBJ='" + XParent_OBJ + "' ";
                // The nullable DateTime is turned into text by its own ToString, so the attribute
                // text follows the current culture's date format.
                if (XCreateTime != null)
                    s = s + "XCreateTime='" + XCreateTime + "' ";
                if (XTime != null)
                    s = s + "XTime='" + XTime + "' ";
                if (XOwner != null) s = s + "XOwner='" + XOwner + "' ";
                s = s + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                s = s + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                s = s + "XCurrent='" + XCurrent.ToString() + "' ";
                s = s + "XStatus='" + XStatus.ToString() + "' ";
            }
            // QName, AndOr and QString go through SecurityElement.Escape, which replaces the XML
            // special characters with entities so that they fit in single-quoted attributes.
            if (QName != null) s = s + "QName='" + System.Security.SecurityElement.Escape(QName) + "' ";
            if (AndOr != null) s = s + "AndOr='" + System.Security.SecurityElement.Escape(AndOr) + "' ";
            if (QString != null) s = s + "QString='" + System.Security.SecurityElement.Escape(QString) + "' ";
            s = s + "/>";
            s = s + "</DGXQueryFilter> ";
            // The rest of the chain is appended inside this node's sTag wrapper, before the
            // closing tag is written.
            if (iOne == 0 && next != null) s = s + " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null) {
                s = s + "</" + sTag + "> ";
            }
            return s;
        }
        #endregion
        #region Add
        /// <summary>
        /// Inserts every node of the chain from this one by calling the XQueryFilterAdd stored
        /// procedure once per node, each over its own connection. Each node's IDX is set to the
        /// procedure's return value. Returns the first positive return value; if none is positive,
        /// it returns the last one.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName) {
            int lastIDX = 0;
            int sIDX = 0;
            DGXQueryFilter fp;
            fp = this;
            // The head's parent key is captured once and forced onto every node, so all inserted
            // rows share one XParent_IDX.
            int par = XParent_IDX;
            for (; fp != null; fp = fp.next) {
                fp.XParent_IDX = par;
                System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(connStr);
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("XQueryFilterAdd", Conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // The stored procedure's RETURN_VALUE is read after execution as the new row's
                // key. The (int) cast at the end assumes the procedure returns a value.
                System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                parameter.Direction = System.Data.ParameterDirection.ReturnValue;
                cmd.Parameters.Add(parameter);
                // Null or empty parent strings become "", so the DBNull branches below never fire
                // for these two parameters.
                if (string.IsNullOrEmpty(fp.XParent_TBL)) fp.XParent_TBL = "";
                if (string.IsNullOrEmpty(fp.XParent_OBJ)) fp.XParent_OBJ = "";
                System.Data.SqlClient.SqlParameter XSource_IDXParam = new System.Data.SqlClient.SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                XSource_IDXParam.Value = fp.XSource_IDX;
                cmd.Parameters.Add(XSource_IDXParam);
                System.Data.SqlClient.SqlParameter XParent_IDXParam = new System.Data.SqlClient.SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                XParent_IDXParam.Value = fp.XParent_IDX;
                cmd.Parameters.Add(XParent_IDXParam);
                System.Data.SqlClient.SqlParameter XParent_TBLParam = new System.Data.SqlClient.SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (fp.XParent_TBL == null) XParent_TBLParam.Value = System.DBNull.Value; else XParent_TBLParam.Value = fp.XParent_TBL;
                cmd.Parameters.Add(XParent_TBLParam);
                System.Data.SqlClient.SqlParameter XParent_OBJParam = new System.Data.SqlClient.SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (fp.XParent_OBJ == null) XParent_OBJParam.Value = System.DBNull.Value; else XParent_OBJParam.Value = fp.XParent_OBJ;
                cmd.Parameters.Add(XParent_OBJParam);
                System.Data.SqlClient.SqlParameter XCreateTimeParam = new System.Data.SqlClient.SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (fp.XCreateTime == null) XCreateTimeParam.Value = System.DBNull.Value; else XCreateTimeParam.Value = fp.XCreateTime;
                cmd.Parameters.Add(XCreateTimeParam);
                System.Data.SqlClient.SqlParameter XTimeParam = new System.Data.SqlClient.SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (fp.XTime == null) XTimeParam.Value = System.DBNull.Value; else XTimeParam.Value = fp.XTime;
                cmd.Parameters.Add(XTimeParam);
                System.Data.SqlClient.SqlParameter XOwnerParam = new System.Data.SqlClient.SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (fp.XOwner == null) XOwnerParam.Value = System.DBNull.Value; else XOwnerParam.Value = fp.XOwner;
                cmd.Parameters.Add(XOwnerParam);
                System.Data.SqlClient.SqlParameter XReadPrvgParam = new System.Data.SqlClient.SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                XReadPrvgParam.Value = fp.XReadPrvg;
                cmd.Parameters.Add(XReadPrvgParam);
                System.Data.SqlClient.SqlParameter XWritePrvgParam = new System.Data.SqlClient.SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                XWritePrvgParam.Value = fp.XWritePrvg;
                cmd.Parameters.Add(XWritePrvgParam);
                System.Data.SqlClient.SqlParameter XCurrentParam = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                XCurrentParam.Value = fp.XCurrent;
                cmd.Parameters.Add(XCurrentParam);
                System.Data.SqlClient.SqlParameter XStatusParam = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                XStatusParam.Value = fp.XStatus;
                cmd.Parameters.Add(XStatusParam);
                System.Data.SqlClient.SqlParameter QNameParam = new System.Data.SqlClient.SqlParameter("@QName", System.Data.SqlDbType.NVarChar, 128);
                if (fp.QName == null) QNameParam.Value = System.DBNull.Value; else QNameParam.Value = fp.QName;
                cmd.Parameters.Add(QNameParam);
                System.Data.SqlClient.SqlParameter AndOrParam = new System.Data.SqlClient.SqlParameter("@AndOr", System.Data.SqlDbType.NVarChar, 128);
                if (fp.AndOr == null) AndOrParam.Value = System.DBNull.Value; else AndOrParam.Value = fp.AndOr;
                cmd.Parameters.Add(AndOrParam);
                System.Data.SqlClient.SqlParameter QStringParam = new System.Data.SqlClient.SqlParameter("@QString", System.Data.SqlDbType.NVarChar, 1024);
                if (fp.QString == null) QStringParam.Value = System.DBNull.Value; else QStringParam.Value = fp.QString;
                cmd.Parameters.Add(QStringParam);
                // Each node opens and closes its own connection. If a node fails, the nodes before
                // it are already inserted and no transaction undoes them.
                Conn.Open();
                cmd.ExecuteNonQuery();
                Conn.Close();
                sIDX = (int)parameter.Value;
                fp.IDX = sIDX;
                // lastIDX is set only while it is still not positive, so once the first node has a
                // positive key, later nodes do not change the result.
                if (lastIDX <= 0) lastIDX = sIDX;
            }
            return lastIDX;
        }
        #endregion
        #region Copy
        /// <summary>
        /// Asks the XQueryFilterCopy stored procedure to copy row iIDX with the given current flag
        /// and status, and returns the procedure's return value. A non-positive iIDX returns 0
        /// without opening a connection. This instance's fields are neither read nor changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus) {
            if (iIDX <= 0) return 0;
            System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(connStr);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("XQueryFilterCopy", Conn);
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            parameter.Direction = System.Data.ParameterDirection.ReturnValue;
            cmd.Parameters.Add(parameter);
            System.Data.SqlClient.SqlParameter IDXParam = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
            IDXParam.Value = iIDX;
            cmd.Parameters.Add(IDXParam);
            System.Data.SqlClient.SqlParameter XCurrentParam = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
            XCurrentParam.Value = iCurrent;
            cmd.Parameters.Add(XCurrentParam);
            System.Data.SqlClient.SqlParameter XStatusParam = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
            XStatusParam.Value = iStatus;
            cmd.Parameters.Add(XStatusParam);
            Conn.Open();
            cmd.ExecuteNonQuery();
            int oIDX = (int)parameter.Value;
            Conn.Close();
            return oIDX;
        }
        #endregion
        #region Edit
        /// <summary>
        /// Looks up a current row by ap.QName through a temporary object and returns its IDX, or -1
        /// if none is found. If several rows match, the temporary object takes the IDX of the first
        /// row read.
        /// </summary>
        public int CheckNameDB(string connStr, DGXQueryFilter ap) {
            DGXQueryFilter fp = new DGXQueryFilter();
            fp.FindByQName(connStr, ap.QName);
            if (fp.IDX > 0) return fp.IDX;
            else return -1;
        }
        /// <summary>
        /// Saves every node of the chain from this one. A node with a positive IDX is updated
        /// through XQueryFilterEdit, and any other node is inserted through XQueryFilterAdd. In
        /// both cases the return value becomes the node's IDX. The return value follows the same
        /// rule as in AddDB.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName) {
            DGXQueryFilter fp = this;
            int lastIDX = 0;
            int sIDX = 0;
            string fName = "";
            int par = XParent_IDX;
            for (; fp != null; fp = fp.next) {
                fp.XParent_IDX = par;
                // With fCheckName, the node's own IDX is replaced by the QName lookup. A name
                // match therefore turns the save into an edit of the matching row, and no match
                // gives -1, which forces an insert.
                if (fCheckName) fp.IDX = CheckNameDB(connStr, fp);
                System.Data.SqlClient.SqlConnection Conn2 = new System.Data.SqlClient.SqlConnection(connStr);
                fName = "XQueryFilterAdd";
                if (fp.IDX > 0) fName = "XQueryFilterEdit";
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(fName, Conn2);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                parameter.Direction = System.Data.ParameterDirection.ReturnValue;
                cmd.Parameters.Add(parameter);
                if (string.IsNullOrEmpty(fp.XParent_TBL)) fp.XParent_TBL = "";
                if (string.IsNullOrEmpty(fp.XParent_OBJ)) fp.XParent_OBJ = "";
                System.Data.SqlClient.SqlParameter XSource_IDXParam = new System.Data.SqlClient.SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                XSource_IDXParam.Value = fp.XSource_IDX;
                cmd.Parameters.Add(XSource_IDXParam);
                System.Data.SqlClient.SqlParameter XParent_IDXParam = new System.Data.SqlClient.SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                XParent_IDXParam.Value = fp.XParent_IDX;
                cmd.Parameters.Add(XParent_IDXParam);
                System.Data.SqlClient.SqlParameter XParent_TBLParam = new System.Data.SqlClient.SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (fp.XParent_TBL == null) XParent_TBLParam.Value = System.DBNull.Value; else XParent_TBLParam.Value = fp.XParent_TBL;
                cmd.Parameters.Add(XParent_TBLParam);
                System.Data.SqlClient.SqlParameter XParent_OBJParam = new System.Data.SqlClient.SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (fp.XParent_OBJ == null) XParent_OBJParam.Value = System.DBNull.Value; else XParent_OBJParam.Value = fp.XParent_OBJ;
                cmd.Parameters.Add(XParent_OBJParam);
                System.Data.SqlClient.SqlParameter XCreateTimeParam = new System.Data.SqlClient.SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (fp.XCreateTime == null) XCreateTimeParam.Value = System.DBNull.Value; else XCreateTimeParam.Value = fp.XCreateTime;
                cmd.Parameters.Add(XCreateTimeParam);
                System.Data.SqlClient.SqlParameter XTimeParam = new System.Data.SqlClient.SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (fp.XTime == null) XTimeParam.Value = System.DBNull.Value; else XTimeParam.Value = fp.XTime;
                cmd.Parameters.Add(XTimeParam);
                System.Data.SqlClient.SqlParameter XOwnerParam = new System.Data.SqlClient.SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (fp.XOwner == null) XOwnerParam.Value = System.DBNull.Value; else XOwnerParam.Value = fp.XOwner;
                cmd.Parameters.Add(XOwnerParam);
                System.Data.SqlClient.SqlParameter XReadPrvgParam = new System.Data.SqlClient.SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                XReadPrvgParam.Value = fp.XReadPrvg;
                cmd.Parameters.Add(XReadPrvgParam);
                System.Data.SqlClient.SqlParameter XWritePrvgParam = new System.Data.SqlClient.SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                XWritePrvgParam.Value = fp.XWritePrvg;
                cmd.Parameters.Add(XWritePrvgParam);
                System.Data.SqlClient.SqlParameter XCurrentParam = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                XCurrentParam.Value = fp.XCurrent;
                cmd.Parameters.Add(XCurrentParam);
                System.Data.SqlClient.SqlParameter XStatusParam = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                XStatusParam.Value = fp.XStatus;
                cmd.Parameters.Add(XStatusParam);
                System.Data.SqlClient.SqlParameter QNameParam = new System.Data.SqlClient.SqlParameter("@QName", System.Data.SqlDbType.NVarChar, 128);
                if (fp.QName == null) QNameParam.Value = System.DBNull.Value; else QNameParam.Value = fp.QName;
                cmd.Parameters.Add(QNameParam);
                System.Data.SqlClient.SqlParameter AndOrParam = new System.Data.SqlClient.SqlParameter("@AndOr", System.Data.SqlDbType.NVarChar, 128);
                if (fp.AndOr == null) AndOrParam.Value = System.DBNull.Value; else AndOrParam.Value = fp.AndOr;
                cmd.Parameters.Add(AndOrParam);
                System.Data.SqlClient.SqlParameter QStringParam = new System.Data.SqlClient.SqlParameter("@QString", System.Data.SqlDbType.NVarChar, 1024);
                if (fp.QString == null) QStringParam.Value = System.DBNull.Value; else QStringParam.Value = fp.QString;
                cmd.Parameters.Add(QStringParam);
                // @IDX is added only for the edit procedure; the add procedure gets the same
                // parameter list without it.
                if (fp.IDX > 0) {
                    System.Data.SqlClient.SqlParameter IDXParam = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                    IDXParam.Value = fp.IDX;
                    cmd.Parameters.Add(IDXParam);
                }
                Conn2.Open();
                cmd.ExecuteNonQuery();
                Conn2.Close();
                sIDX = (int)parameter.Value;
                if (lastIDX <= 0) lastIDX = sIDX;
                fp.IDX = sIDX;
            }
            // The log line shows the procedure name used for the last node but the QName of the
            // head node.
            System.Console.WriteLine("DGXQueryFilter {0} {1}  => {2}", fName, QName, lastIDX);
            return lastIDX;
        }
        #endregion
        #region Delete
        /// <summary>
        /// Deletes the row of each node through XQueryFilterDelete, one connection per node, and
        /// returns 1. At the first node with a non-positive IDX it returns 0 at once; rows of nodes
        /// before it are already deleted.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild) {
            for (DGXQueryFilter fp = this; fp != null; fp = fp.next) {
                if (fp.IDX <= 0) return 0;
                System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(connStr);
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("XQueryFilterDelete", Conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                parameter.Direction = System.Data.ParameterDirection.ReturnValue;
                cmd.Parameters.Add(parameter);
                System.Data.SqlClient.SqlParameter IDXParam = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                IDXParam.Value = fp.IDX;
                cmd.Parameters.Add(IDXParam);
                Conn.Open();
                cmd.ExecuteNonQuery();
                Conn.Close();
            }
            return 1;
        }
        #endregion
        #region Get
        /// <summary>
        /// Returns the id as text, followed by " : QName" for each current row with that IDX and a
        /// non-null QName. For example, iID 7 with QName "Foo" gives "7 : Foo"; with no row it
        /// gives "7".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID) {
            string rStr = iID.ToString() ?? "";
            string QueryStr = "SELECT QName FROM XQueryFilter WHERE XCurrent=1 AND IDX=" + iID.ToString();
            System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(connStr);
            System.Data.SqlClient.SqlCommand Comm = new System.Data.SqlClient.SqlCommand(QueryStr, Conn);
            Conn.Open();
            System.Data.SqlClient.SqlDataReader Reader;
            Reader = Comm.ExecuteReader();
            while (Reader.Read()) {
                if (!Reader.IsDBNull(0)) rStr += " : " + Reader.GetString(0);
            }
            Reader.Close();
            Conn.Close();
            return rStr;
        }
        /// <summary>
        /// Loads the row with this IDX into this instance whatever its XCurrent value. The return
        /// value is always 1, so it does not show whether a row was found.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel) {
            string myQuery = "SELECT * FROM XQueryFilter WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads row iID together with every row that shares its XParent_IDX (its siblings) into
        /// one chain. The row's own SELECT comes first in the UNION ALL, and the second SELECT
        /// excludes iID so that it does not appear twice.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel) {
            string myQuery = "SELECT * FROM XQueryFilter WHERE IDX=" + iID.ToString() + " UNION ALL " + "SELECT * FROM XQueryFilter WHERE XPARENT_IDX IN " + " (SELECT XPARENT_IDX FROM XQueryFilter WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads all current rows whose XParent_IDX equals iPar as a chain starting at this
        /// instance.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel) {
            string myQuery = "SELECT * from XQueryFilter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Reads columns by position 0 to 14, so the query must return the table's columns in this
        /// order, as SELECT * does here. The first row fills this instance, and each later row gets
        /// a new node linked after the previous one. With no rows, this instance is left unchanged.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel) {
            DGXQueryFilter cp;
            DGXQueryFilter lastCp = null;
            System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(connStr);
            System.Data.SqlClient.SqlCommand Comm = new System.Data.SqlClient.SqlCommand(myQuery, Conn);
            Conn.Open();
            System.Data.SqlClient.SqlDataReader Reader;
            Reader = Comm.ExecuteReader();
            int i = 0;
            while (Reader.Read()) {
                if (i == 0) cp = this;
                else cp = new DGXQueryFilter();
                i++;
                // Linking happens before the fields are filled, so the chain keeps the row order
                // of the reader.
                if (lastCp != null) lastCp.next = cp;
                // A NULL column leaves the field as it was: on this instance that is its earlier
                // value, and on a new node it is the constructor default.
                if (!Reader.IsDBNull(0)) cp.IDX = Reader.GetInt32(0);
                if (!Reader.IsDBNull(1)) cp.XSource_IDX = Reader.GetInt32(1);
                if (!Reader.IsDBNull(2)) cp.XParent_IDX = Reader.GetInt32(2);
                if (!Reader.IsDBNull(3)) cp.XParent_TBL = Reader.GetString(3);
                if (!Reader.IsDBNull(4)) cp.XParent_OBJ = Reader.GetString(4);
                if (!Reader.IsDBNull(5)) cp.XCreateTime = Reader.GetDateTime(5);
                if (!Reader.IsDBNull(6)) cp.XTime = Reader.GetDateTime(6);
                if (!Reader.IsDBNull(7)) cp.XOwner = Reader.GetString(7);
                if (!Reader.IsDBNull(8)) cp.XReadPrvg = Reader.GetInt32(8);
                if (!Reader.IsDBNull(9)) cp.XWritePrvg = Reader.GetInt32(9);
                if (!Reader.IsDBNull(10)) cp.XCurrent = Reader.GetInt32(10);
                if (!Reader.IsDBNull(11)) cp.XStatus = Reader.GetInt32(11);
                if (!Reader.IsDBNull(12)) cp.QName = Reader.GetString(12);
                if (!Reader.IsDBNull(13)) cp.AndOr = Reader.GetString(13);
                if (!Reader.IsDBNull(14)) cp.QString = Reader.GetString(14);
                lastCp = cp;
            }
            Reader.Close();
            Conn.Close();
            return 1;
        }
        /// <summary>
        /// Same thirteen-column list, IDX through QName, that the header queries below put in their
        /// SELECT. Callers can use it to build their own header query for GetDBHeadbySql.
        /// </summary>
        public string GetDBHeadFields() {
            return "XQueryFilter.IDX,XQueryFilter.XSource_IDX,XQueryFilter.XParent_IDX,XQueryFilter.XParent_TBL,XQueryFilter.XParent_OBJ,XQueryFilter.XCreateTime,XQueryFilter.XTime,XQueryFilter.XOwner,XQueryFilter.XReadPrvg,XQueryFilter.XWritePrvg,XQueryFilter.XCurrent,XQueryFilter.XStatus,XQueryFilter.QName";
        }
        /// <summary>
        /// Header-only load of the row with this IDX, without an XCurrent filter; AndOr and QString
        /// are not read.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel) {
            string myQuery = "SELECT XQueryFilter.IDX,XQueryFilter.XSource_IDX,XQueryFilter.XParent_IDX,XQueryFilter.XParent_TBL,XQueryFilter.XParent_OBJ,XQueryFilter.XCreateTime,XQueryFilter.XTime,XQueryFilter.XOwner,XQueryFilter.XReadPrvg,XQueryFilter.XWritePrvg,XQueryFilter.XCurrent,XQueryFilter.XStatus,XQueryFilter.QName FROM XQueryFilter WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel) {
            string myQuery = "SELECT XQueryFilter.IDX,XQueryFilter.XSource_IDX,XQueryFilter.XParent_IDX,XQueryFilter.XParent_TBL,XQueryFilter.XParent_OBJ,XQueryFilter.XCreateTime,XQueryFilter.XTime,XQueryFilter.XOwner,XQueryFilter.XReadPrvg,XQueryFilter.XWritePrvg,XQueryFilter.XCurrent,XQueryFilter.XStatus,XQueryFilter.QName from XQueryFilter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is appended directly after the FROM clause and then " AND XQueryFilter.XCurrent
        /// = 1" follows it, so a non-empty filter must start with its own WHERE clause. An empty or
        /// null filter gets just the XCurrent condition.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel) {
            string myQuery = "SELECT XQueryFilter.IDX,XQueryFilter.XSource_IDX,XQueryFilter.XParent_IDX,XQueryFilter.XParent_TBL,XQueryFilter.XParent_OBJ,XQueryFilter.XCreateTime,XQueryFilter.XTime,XQueryFilter.XOwner,XQueryFilter.XReadPrvg,XQueryFilter.XWritePrvg,XQueryFilter.XCurrent,XQueryFilter.XStatus,XQueryFilter.QName from XQueryFilter ";
            if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND XQueryFilter.XCurrent = 1"; else myQuery = myQuery + " WHERE XQueryFilter.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Example: IsDistinct true and nMax 10 give "SELECT  DISTINCT TOP 10
        /// XQueryFilter.IDX,...". nMax of zero or less adds no TOP. The filter rules are the same
        /// as in GetDBHeadbyFilter.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel) {
            string myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString();
            myQuery = myQuery + " XQueryFilter.IDX,XQueryFilter.XSource_IDX,XQueryFilter.XParent_IDX,XQueryFilter.XParent_TBL,XQueryFilter.XParent_OBJ,XQueryFilter.XCreateTime,XQueryFilter.XTime,XQueryFilter.XOwner,XQueryFilter.XReadPrvg,XQueryFilter.XWritePrvg,XQueryFilter.XCurrent,XQueryFilter.XStatus,XQueryFilter.QName from XQueryFilter ";
            if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND XQueryFilter.XCurrent = 1"; else myQuery = myQuery + " WHERE XQueryFilter.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Replaces each $HEADFIELDS token in sQuery with the header column list, so callers can
        /// write their own query around the same thirteen columns.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel) {
            string myQuery = sQuery.Replace("$HEADFIELDS", "XQueryFilter.IDX,XQueryFilter.XSource_IDX,XQueryFilter.XParent_IDX,XQueryFilter.XParent_TBL,XQueryFilter.XParent_OBJ,XQueryFilter.XCreateTime,XQueryFilter.XTime,XQueryFilter.XOwner,XQueryFilter.XReadPrvg,XQueryFilter.XWritePrvg,XQueryFilter.XCurrent,XQueryFilter.XStatus,XQueryFilter.QName");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Same chain building as GetDBbySql, but it reads only columns 0 to 12. AndOr and QString
        /// are not touched, and XStatus is raised by RecordStatusEnum.HeaderOnly so that a
        /// header-only node has a different status from a fully loaded one.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel) {
            DGXQueryFilter cp;
            DGXQueryFilter lastCp = null;
            System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(connStr);
            System.Data.SqlClient.SqlCommand Comm = new System.Data.SqlClient.SqlCommand(myQuery, Conn);
            Conn.Open();
            System.Data.SqlClient.SqlDataReader Reader;
            Reader = Comm.ExecuteReader();
            int i = 0;
            while (Reader.Read()) {
                if (i == 0) cp = this;
                else cp = new DGXQueryFilter();
                i++;
                if (lastCp != null) lastCp.next = cp;
                if (!Reader.IsDBNull(0)) cp.IDX = Reader.GetInt32(0);
                if (!Reader.IsDBNull(1)) cp.XSource_IDX = Reader.GetInt32(1);
                if (!Reader.IsDBNull(2)) cp.XParent_IDX = Reader.GetInt32(2);
                if (!Reader.IsDBNull(3)) cp.XParent_TBL = Reader.GetString(3);
                if (!Reader.IsDBNull(4)) cp.XParent_OBJ = Reader.GetString(4);
                if (!Reader.IsDBNull(5)) cp.XCreateTime = Reader.GetDateTime(5);
                if (!Reader.IsDBNull(6)) cp.XTime = Reader.GetDateTime(6);
                if (!Reader.IsDBNull(7)) cp.XOwner = Reader.GetString(7);
                if (!Reader.IsDBNull(8)) cp.XReadPrvg = Reader.GetInt32(8);
                if (!Reader.IsDBNull(9)) cp.XWritePrvg = Reader.GetInt32(9);
                if (!Reader.IsDBNull(10)) cp.XCurrent = Reader.GetInt32(10);
                if (!Reader.IsDBNull(11)) cp.XStatus = Reader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                if (!Reader.IsDBNull(12)) cp.QName = Reader.GetString(12);
                lastCp = cp;
            }
            Reader.Close();
            Conn.Close();
            return 1;
        }
        /// <summary>
        /// Same as the other GetDBHeadbySql overload, and it also adds each node, this instance
        /// first, to aList. The nodes therefore sit both in the chain and in the list.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel) {
            DGXQueryFilter cp;
            DGXQueryFilter lastCp = null;
            System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(connStr);
            System.Data.SqlClient.SqlCommand Comm = new System.Data.SqlClient.SqlCommand(myQuery, Conn);
            Conn.Open();
            System.Data.SqlClient.SqlDataReader Reader;
            Reader = Comm.ExecuteReader();
            int i = 0;
            while (Reader.Read()) {
                if (i == 0) cp = this;
                else cp = new DGXQueryFilter();
                i++;
                if (lastCp != null) lastCp.next = cp;
                if (!Reader.IsDBNull(0)) cp.IDX = Reader.GetInt32(0);
                if (!Reader.IsDBNull(1)) cp.XSource_IDX = Reader.GetInt32(1);
                if (!Reader.IsDBNull(2)) cp.XParent_IDX = Reader.GetInt32(2);
                if (!Reader.IsDBNull(3)) cp.XParent_TBL = Reader.GetString(3);
                if (!Reader.IsDBNull(4)) cp.XParent_OBJ = Reader.GetString(4);
                if (!Reader.IsDBNull(5)) cp.XCreateTime = Reader.GetDateTime(5);
                if (!Reader.IsDBNull(6)) cp.XTime = Reader.GetDateTime(6);
                if (!Reader.IsDBNull(7)) cp.XOwner = Reader.GetString(7);
                if (!Reader.IsDBNull(8)) cp.XReadPrvg = Reader.GetInt32(8);
                if (!Reader.IsDBNull(9)) cp.XWritePrvg = Reader.GetInt32(9);
                if (!Reader.IsDBNull(10)) cp.XCurrent = Reader.GetInt32(10);
                if (!Reader.IsDBNull(11)) cp.XStatus = Reader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                if (!Reader.IsDBNull(12)) cp.QName = Reader.GetString(12);
                aList.Add(cp);
                lastCp = cp;
            }
            Reader.Close();
            Conn.Close();
            return 1;
        }
        /// <summary>
        /// Full-row counterpart of the list overload: it reads columns 0 to 14 with no HeaderOnly
        /// adjustment, links the nodes and appends each one to aList.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel) {
            DGXQueryFilter cp;
            DGXQueryFilter lastCp = null;
            System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(connStr);
            System.Data.SqlClient.SqlCommand Comm = new System.Data.SqlClient.SqlCommand(myQuery, Conn);
            Conn.Open();
            System.Data.SqlClient.SqlDataReader Reader;
            Reader = Comm.ExecuteReader();
            int i = 0;
            while (Reader.Read()) {
                if (i == 0) cp = this;
                else cp = new DGXQueryFilter();
                i++;
                if (lastCp != null) lastCp.next = cp;
                if (!Reader.IsDBNull(0)) cp.IDX = Reader.GetInt32(0);
                if (!Reader.IsDBNull(1)) cp.XSource_IDX = Reader.GetInt32(1);
                if (!Reader.IsDBNull(2)) cp.XParent_IDX = Reader.GetInt32(2);
                if (!Reader.IsDBNull(3)) cp.XParent_TBL = Reader.GetString(3);
                if (!Reader.IsDBNull(4)) cp.XParent_OBJ = Reader.GetString(4);
                if (!Reader.IsDBNull(5)) cp.XCreateTime = Reader.GetDateTime(5);
                if (!Reader.IsDBNull(6)) cp.XTime = Reader.GetDateTime(6);
                if (!Reader.IsDBNull(7)) cp.XOwner = Reader.GetString(7);
                if (!Reader.IsDBNull(8)) cp.XReadPrvg = Reader.GetInt32(8);
                if (!Reader.IsDBNull(9)) cp.XWritePrvg = Reader.GetInt32(9);
                if (!Reader.IsDBNull(10)) cp.XCurrent = Reader.GetInt32(10);
                if (!Reader.IsDBNull(11)) cp.XStatus = Reader.GetInt32(11);
                if (!Reader.IsDBNull(12)) cp.QName = Reader.GetString(12);
                if (!Reader.IsDBNull(13)) cp.AndOr = Reader.GetString(13);
                if (!Reader.IsDBNull(14)) cp.QString = Reader.GetString(14);
                aList.Add(cp);
                lastCp = cp;
            }
            Reader.Close();
            Conn.Close();
            return 1;
        }
        /// <summary>
        /// Adds to aList, as boxed ints, the IDX of every current row whose QName equals sValue.
        /// The name is passed as a parameter, and null is looked up as "". This instance is not
        /// changed.
        /// </summary>
        public void FindByQName(string connStr, string sValue, System.Collections.ArrayList aList) {
            string myQuery = "SELECT IDX from XQueryFilter where XCurrent = 1 AND QName = @QName";
            System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(connStr);
            System.Data.SqlClient.SqlCommand Comm = new System.Data.SqlClient.SqlCommand(myQuery, Conn);
            Comm.Parameters.AddWithValue("@QName", sValue ?? "");
            Conn.Open();
            System.Data.SqlClient.SqlDataReader Reader;
            Reader = Comm.ExecuteReader();
            while (Reader.Read()) {
                if (!Reader.IsDBNull(0)) aList.Add(Reader.GetInt32(0));
            }
            Reader.Close();
            Conn.Close();
        }
        public void FindByQName(string connStr, string sValue) {
            // Builds the name into an N'...' Unicode literal with each single quote doubled, then
            // loads all matching current rows into this chain. If nothing matches, this instance
            // keeps its earlier values; CheckNameDB relies on this when it tests IDX > 0 on a new
            // object.
            string myQuery = "SELECT * from XQueryFilter where XCurrent = 1 AND QName = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, myQuery, 0, -1);
        }
        #endregion
        #region Xcopy
        /// <summary>
        /// Walks next links from this node and returns the node with no next. Because the walk
        /// starts at this non-null node, it always ends at some node.
        /// </summary>
        public DGXQueryFilter GetLast() {
            DGXQueryFilter xp = this;
            for (; xp != null; xp = xp.next) {
                if (xp.next == null) return xp;
            }
            return null;
        }
        /// <summary>
        /// Copies the chain bp into this chain: this instance takes the values of the first node of
        /// bp, and a new node is created and linked for each later node. IDX and next are not
        /// copied, so new nodes keep IDX 0 and can be inserted, while this instance keeps its own
        /// IDX. Returns 0 for a null bp and 1 otherwise.
        /// </summary>
        public int XCopy(DGXQueryFilter bp) {
            if (bp == null) return 0;
            int i = 0;
            DGXQueryFilter lastbp = null;
            DGXQueryFilter ap = this;
            for (DGXQueryFilter xp = bp; xp != null; xp = xp.next) {
                if (i != 0) {
                    // The new node's constructor defaults are all overwritten below, so the copied
                    // owner and times come from bp and not from the current user.
                    ap = new DGXQueryFilter();
                    lastbp.next = ap;
                }
                i++;
                ap.XSource_IDX = xp.XSource_IDX;
                ap.XParent_IDX = xp.XParent_IDX;
                ap.XParent_TBL = xp.XParent_TBL;
                ap.XParent_OBJ = xp.XParent_OBJ;
                ap.XCreateTime = xp.XCreateTime;
                ap.XTime = xp.XTime;
                ap.XOwner = xp.XOwner;
                ap.XReadPrvg = xp.XReadPrvg;
                ap.XWritePrvg = xp.XWritePrvg;
                ap.XCurrent = xp.XCurrent;
                ap.XStatus = xp.XStatus;
                ap.QName = xp.QName;
                ap.AndOr = xp.AndOr;
                ap.QString = xp.QString;
                lastbp = ap;
            }
            return 1;
        }
        #endregion
        #region ToString
        /// <summary>
        /// Renders the chain as text, one "Name: value" line per field, each indented by nind
        /// spaces. iopt &gt; 0 adds the header fields. A node with a non-positive IDX gives "" and
        /// also stops the nodes after it from being rendered.
        /// </summary>
        public string ToString(int nind, int iopt) {
            string s = "";
            if (IDX <= 0) return s;
            string ss = "";
            for (int i = 0; i < nind; i++) ss += " ";
            s = s + ss + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0) {
                s = s + ss + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                s = s + ss + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                s = s + ss + "XParent_TBL: " + XParent_TBL + "\r\n";
                s = s + ss + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null)
                    s = s + ss + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime != null)
                    s = s + ss + "XTime: " + XTime + "\r\n";
                if (XOwner != null) s = s + ss + "XOwner: " + XOwner + "\r\n";
                s = s + ss + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                s = s + ss + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                s = s + ss + "XCurrent: " + XCurrent.ToString() + "\r\n";
                s = s + ss + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            s = s + ss + "QName: " + QName + "\r\n";
            s = s + ss + "AndOr: " + AndOr + "\r\n";
            s = s + ss + "QString: " + QString + "\r\n";
            // Each next node is separated by a blank line and uses the same indent.
            if (next != null) s = s + "\r\n" + next.ToString(nind, iopt);
            return s;
        }
        #endregion
        #region HTML
        /// <summary>
        /// Renders QName, AndOr and QString as HTML paragraphs after a link whose target is
        /// "DGXQueryFilter:" followed by the IDX. The indent is nind non-breaking spaces, and field
        /// values are HTML-encoded. As in ToString, a non-positive IDX ends the output at that
        /// node.
        /// </summary>
        public string ToHTML(int nind) {
            string s = "";
            if (IDX <= 0) return s;
            string ss = "";
            for (int i = 0; i < nind; i++) ss += "&nbsp;";
            s = s + "<P class=\"MsoNormal\"><span>" + ss + "<b>*XQueryFilter: </b></span><a href=\"DGXQueryFilter:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>QName: </b>" + System.Net.WebUtility.HtmlEncode(QName) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>AndOr: </b>" + System.Net.WebUtility.HtmlEncode(AndOr) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>QString: </b>" + System.Net.WebUtility.HtmlEncode(QString) + "</span></P>";
            if (next != null) s = s + "" + next.ToHTML(nind);
            return s;
        }
        /// <summary>
        /// Plain-text form with a "&lt;&lt;IDX@DGXQueryFilter:IDX&gt;&gt;" tag. For example, IDX 5
        /// gives "*XQueryFilter:&lt;&lt;5@DGXQueryFilter:5&gt;&gt;", followed by the three field
        /// lines indented by two more spaces. Nodes follow one another with no blank line between
        /// them.
        /// </summary>
        public string ToTagString(int nind) {
            string s = "";
            if (IDX <= 0) return s;
            string ss = "";
            for (int i = 0; i < nind; i++) ss += " ";
            s = s + ss + "*XQueryFilter:<<" + IDX.ToString() + "@DGXQueryFilter:" + IDX.ToString() + ">>\r\n";
            s = s + ss + "  QName: " + QName + "\r\n";
            s = s + ss + "  AndOr: " + AndOr + "\r\n";
            s = s + ss + "  QString: " + QString + "\r\n";
            if (next != null) s = s + next.ToTagString(nind);
            return s;
        }
        #endregion
        #endregion
    }
}
