/*
 * Each instance holds one row of the AcuPathEachLow table and acts as a node in a singly linked
 * list through next, so a single object can stand for a whole result set. The loaders run a query
 * through SqlDataReader, fill this instance from the first row and append a new node for each
 * further row. The savers start at this node and walk the chain, sending each node to an add or
 * edit stored procedure and writing the returned key back into IDX. The header loaders read only
 * the first thirteen columns and offset XStatus by HeaderOnly, and every reader relies on the
 * table's column order matching the ordinal reads. The XML, text, HTML and tag renderers walk the
 * same chain recursively.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Collections;

namespace Com.Torvilio.Acupuncture
{
    /// <summary>
    /// The attribute allows formatters that honor it to serialize instances, and the serialized
    /// graph includes whatever is reachable through next and aParent, so serializing a head node
    /// also serializes its whole chain and any loaded parent.
    /// </summary>
    [Serializable()]
    public class ACAcuPathEachLow
    {
        /// <summary>
        /// Primary key of the row. A value of zero or less means the node has not been saved. AddDB
        /// and EditDB overwrite it with the procedure's return value, DeleteDB stops at the first
        /// node whose key is not positive, and the text and HTML renderers return an empty string
        /// for such a node.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Compared with the iSource argument in both FindByLowName overloads. It is copied by
        /// XCopy and sent on every add or edit.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Key of the parent subsection row. GetParentData and GetParentStr query only when it is
        /// positive, and AddDB and EditDB overwrite every node's value with the head's value before
        /// saving.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Filled with "AcuPathEachSubSection" at save time when null or empty, so every saved row
        /// names a parent table.
        /// </summary>
        public string XParent_TBL;
        /// <summary>
        /// Filled with "ACAcuPathEachSubSection" at save time when null or empty, in the same way
        /// as XParent_TBL.
        /// </summary>
        public string XParent_OBJ;
        /// <summary>
        /// Nullable so that a database NULL can be told apart from a real time. A null value is
        /// sent as DBNull, and the loaders assign the field only when the column is not NULL.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        /// <summary>
        /// Stamped from MDGVar.CurrentUserID by the constructor and Init. It is sent as DBNull when
        /// null and is left out of ToXML and ToString when null.
        /// </summary>
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Every lookup query here, apart from GetDB, GetDBx and the header-by-id loads, filters on
        /// XCurrent = 1. Rows saved with another value therefore drop out of those searches.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// The header loaders add HeaderOnly to the stored value. Code reading this field has to
        /// allow for that offset on nodes that came from a header query.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// Sent as NVarChar(256). Together with LowCirculate it is the match key in FindByName, and
        /// it is the text that GetDisplayStr appends after the id.
        /// </summary>
        public string LowName;
        /// <summary>
        /// Sent as NText. FindByName compares it after a cast to NVARCHAR(MAX), because SQL Server
        /// does not allow an NText column to be compared with =.
        /// </summary>
        public string LowCirculate;
        /// <summary>
        /// LowBasePoint and LowJoinPoint are sent as NVarChar(2048). The remaining free-text fields
        /// below, up to LowNote, are sent as NText.
        /// </summary>
        public string LowBasePoint;
        public string LowJoinPoint;
        public string LowFootNote;
        public string LowExplain;
        public string LowSymptom;
        public string LowFootNote2;
        public string LowExplain2;
        public string LowNote;
        /// <summary>
        /// LowPictureFile and LowVideoFile are sent as NVarChar(1024). Unlike the text fields,
        /// ResetLink does not pass them to the link helpers.
        /// </summary>
        public string LowPictureFile;
        public string LowVideoFile;
        /// <summary>
        /// Link to the next node. Null ends the chain, the loaders append to it, and AddDB, EditDB,
        /// DeleteDB, ResetLink and the renderers all follow it from this node onward.
        /// </summary>
        public ACAcuPathEachLow next;
        /// <summary>
        /// Rewrites the link markup in nine text fields of every node from this one to the end of
        /// the chain, using aList as the subject list passed to SetLink. LowName and the two file
        /// fields are not touched.
        /// </summary>
        public void ResetLink(List<Com.Torvilio.XHelper.SubjectXX> aList)
        {
            for (ACAcuPathEachLow a = this; a != null; a = a.next)
            {
                // Each field is passed by ref so the helpers can replace the string itself.
                // RemoveLink always runs before SetLink on the same field, so each field is
                // stripped and then re-linked against aList.
                Com.Torvilio.XHelper.Helper.RemoveLink(ref a.LowCirculate);
                Com.Torvilio.XHelper.Helper.SetLink(ref a.LowCirculate, aList);
                Com.Torvilio.XHelper.Helper.RemoveLink(ref a.LowBasePoint);
                Com.Torvilio.XHelper.Helper.SetLink(ref a.LowBasePoint, aList);
                Com.Torvilio.XHelper.Helper.RemoveLink(ref a.LowJoinPoint);
                Com.Torvilio.XHelper.Helper.SetLink(ref a.LowJoinPoint, aList);
                Com.Torvilio.XHelper.Helper.RemoveLink(ref a.LowFootNote);
                Com.Torvilio.XHelper.Helper.SetLink(ref a.LowFootNote, aList);
                Com.Torvilio.XHelper.Helper.RemoveLink(ref a.LowExplain);
                Com.Torvilio.XHelper.Helper.SetLink(ref a.LowExplain, aList);
                Com.Torvilio.XHelper.Helper.RemoveLink(ref a.LowSymptom);
                Com.Torvilio.XHelper.Helper.SetLink(ref a.LowSymptom, aList);
                Com.Torvilio.XHelper.Helper.RemoveLink(ref a.LowFootNote2);
                Com.Torvilio.XHelper.Helper.SetLink(ref a.LowFootNote2, aList);
                Com.Torvilio.XHelper.Helper.RemoveLink(ref a.LowExplain2);
                Com.Torvilio.XHelper.Helper.SetLink(ref a.LowExplain2, aList);
                Com.Torvilio.XHelper.Helper.RemoveLink(ref a.LowNote);
                Com.Torvilio.XHelper.Helper.SetLink(ref a.LowNote, aList);
            }
        }
        /// <summary>
        /// Parent subsection object. It stays null until GetParentData loads it, and it is not
        /// copied by XCopy.
        /// </summary>
        public ACAcuPathEachSubSection aParent = null;
        /// <summary>
        /// Stamps both times with the local DateTime.Now and takes owner and privileges from the
        /// MDGVar globals, marking the record current and active. A new node can therefore be
        /// passed to AddDB without further setup, and every node a loader appends starts from these
        /// values.
        /// </summary>
        public ACAcuPathEachLow()
        {
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
            this.XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
            this.XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
            this.XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            this.XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Repeats the constructor's stamping on an existing instance: times, owner, privileges,
        /// current flag and active status. Key, parent and content fields are left as they are, so
        /// a loaded record can be re-stamped before it is saved again.
        /// </summary>
        public void Init()
        {
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
            this.XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
            this.XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
            this.XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            this.XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Loads the parent subsection into aParent through its GetDB, passing cLevel and maxLevel
        /// through unchanged. When XParent_IDX is not positive nothing is queried and aParent keeps
        /// its previous value.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new ACAcuPathEachSubSection();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Returns the parent subsection's display string, built by a fresh
        /// ACAcuPathEachSubSection, or an empty string when XParent_IDX is zero or less.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX > 0)
            {
                ACAcuPathEachSubSection a = new ACAcuPathEachSubSection();
                return a.GetDisplayStr(connStr, XParent_IDX);
            }
            return "";
        }

        /// <summary>
        /// Builds an XML fragment for this node and, when iOne is 0, for every following node by
        /// recursion. A nonzero iOne renders this node alone, and iHead above zero adds the
        /// bookkeeping attributes. For example, IDX 5 with LowName "A&amp;B", iHead 0 and no tag
        /// gives "&lt;ACAcuPathEachLow&gt; &lt;ACAcuPathEachLowtop IDX='5' LowName='A&amp;amp;B'
        /// /&gt;&lt;/ACAcuPathEachLow&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string s = "";
            // The optional wrapper tag is opened only at the outer call. Recursive calls pass an
            // empty tag, so the wrapper encloses the whole chain exactly once.
            if (sTag != "" && sTag != null)
            {
                s = s + "<" + sTag + "> ";
            }

            s = s + "<ACAcuPathEachLow> ";

            s = s + "<ACAcuPathEachLowtop ";
            s = s + "IDX='" + IDX.ToString() + "' ";
            // Bookkeeping attributes are joined as plain text. The two times use DateTime's
            // default string form under the current culture and are left out when they have no
            // value.
            if ((iHead) > 0)
            {
                s = s + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                s = s + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                s = s + "XParent_TBL='" + XParent_TBL + "' ";
                s = s + "XParent_OBJ='" + XParent_OBJ + "' ";
                if (XCreateTime.HasValue) s = s + "XCreateTime='" + XCreateTime + "' ";
                if (XTime.HasValue) s = s + "XTime='" + XTime + "' ";
                if (XOwner != null) s = s + "XOwner='" + XOwner + "' ";
                s = s + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                s = s + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                s = s + "XCurrent='" + XCurrent.ToString() + "' ";
                s = s + "XStatus='" + XStatus.ToString() + "' ";
            }
            // Each content field is escaped with SecurityElement.Escape, which turns <, >, &, "
            // and ' into entities so a value cannot end the single-quoted attribute. Null fields
            // are left out, while an empty string still produces an empty attribute.
            if (LowName != null) s = s + "LowName='" + System.Security.SecurityElement.Escape(LowName) + "' ";
            if (LowCirculate != null) s = s + "LowCirculate='" + System.Security.SecurityElement.Escape(LowCirculate) + "' ";
            if (LowBasePoint != null) s = s + "LowBasePoint='" + System.Security.SecurityElement.Escape(LowBasePoint) + "' ";
            if (LowJoinPoint != null) s = s + "LowJoinPoint='" + System.Security.SecurityElement.Escape(LowJoinPoint) + "' ";
            if (LowFootNote != null) s = s + "LowFootNote='" + System.Security.SecurityElement.Escape(LowFootNote) + "' ";
            if (LowExplain != null) s = s + "LowExplain='" + System.Security.SecurityElement.Escape(LowExplain) + "' ";
            if (LowSymptom != null) s = s + "LowSymptom='" + System.Security.SecurityElement.Escape(LowSymptom) + "' ";
            if (LowFootNote2 != null) s = s + "LowFootNote2='" + System.Security.SecurityElement.Escape(LowFootNote2) + "' ";
            if (LowExplain2 != null) s = s + "LowExplain2='" + System.Security.SecurityElement.Escape(LowExplain2) + "' ";
            if (LowNote != null) s = s + "LowNote='" + System.Security.SecurityElement.Escape(LowNote) + "' ";
            if (LowPictureFile != null) s = s + "LowPictureFile='" + System.Security.SecurityElement.Escape(LowPictureFile) + "' ";
            if (LowVideoFile != null) s = s + "LowVideoFile='" + System.Security.SecurityElement.Escape(LowVideoFile) + "' ";
            s = s + "/>";

            s = s + "</ACAcuPathEachLow> ";

            // Each following node is rendered inside this call without the wrapper tag. Its output
            // lands before this call's closing wrapper, so the wrapper encloses the whole chain.
            if (iOne == 0 && next != null)
                s = s + " " + next.ToXML(iOne, "", iHead);

            if (sTag != "" && sTag != null)
            {
                s = s + "</" + sTag + "> ";
            }
            return s;
        }
        /// <summary>
        /// Inserts every node from this one onward through the AcuPathEachLowAdd procedure and
        /// returns the key of the first successful insert. For a chain whose inserts return 41, 42
        /// and 43, the nodes get those keys and the method returns 41. Each node uses its own
        /// connection, so a failure partway leaves the earlier nodes inserted.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int iRET = 0;
            int iNew = 0;
            ACAcuPathEachLow aP = this;
            // The head's parent key is captured before the loop and written into every node, so
            // all inserted rows hang under the same parent whatever the later nodes held.
            int iPar = XParent_IDX;
            while (aP != null)
            {
                aP.XParent_IDX = iPar;

                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand comm = new SqlCommand("AcuPathEachLowAdd", conn);
                comm.CommandType = System.Data.CommandType.StoredProcedure;
                // The procedure's RETURN_VALUE is read after execution as the new row's key. It is
                // an output only, so it does not take part in matching the named inputs.
                SqlParameter retval = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                retval.Direction = System.Data.ParameterDirection.ReturnValue;
                comm.Parameters.Add(retval);

                // Parent table and object names get their defaults on the node itself, so the
                // object keeps those values after the call.
                if (string.IsNullOrEmpty(aP.XParent_TBL))
                    aP.XParent_TBL = "AcuPathEachSubSection";
                if (string.IsNullOrEmpty(aP.XParent_OBJ))
                    aP.XParent_OBJ = "ACAcuPathEachSubSection";

                SqlParameter myXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                myXSource_IDX.Value = aP.XSource_IDX;
                comm.Parameters.Add(myXSource_IDX);


                SqlParameter myXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                myXParent_IDX.Value = aP.XParent_IDX;
                comm.Parameters.Add(myXParent_IDX);


                SqlParameter myXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (aP.XParent_TBL == null)
                    myXParent_TBL.Value = DBNull.Value;
                else
                    myXParent_TBL.Value = aP.XParent_TBL;
                comm.Parameters.Add(myXParent_TBL);

                SqlParameter myXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (aP.XParent_OBJ == null)
                    myXParent_OBJ.Value = DBNull.Value;
                else
                    myXParent_OBJ.Value = aP.XParent_OBJ;
                comm.Parameters.Add(myXParent_OBJ);

                // A time with no value is sent as DBNull instead of a default DateTime, so the
                // column stays NULL.
                SqlParameter myXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (aP.XCreateTime.HasValue)
                    myXCreateTime.Value = aP.XCreateTime;
                else
                    myXCreateTime.Value = DBNull.Value;
                comm.Parameters.Add(myXCreateTime);

                SqlParameter myXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (aP.XTime.HasValue)
                    myXTime.Value = aP.XTime;
                else
                    myXTime.Value = DBNull.Value;
                comm.Parameters.Add(myXTime);

                SqlParameter myXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (aP.XOwner == null)
                    myXOwner.Value = DBNull.Value;
                else
                    myXOwner.Value = aP.XOwner;
                comm.Parameters.Add(myXOwner);

                SqlParameter myXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                myXReadPrvg.Value = aP.XReadPrvg;
                comm.Parameters.Add(myXReadPrvg);


                SqlParameter myXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                myXWritePrvg.Value = aP.XWritePrvg;
                comm.Parameters.Add(myXWritePrvg);


                SqlParameter myXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                myXCurrent.Value = aP.XCurrent;
                comm.Parameters.Add(myXCurrent);


                SqlParameter myXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                myXStatus.Value = aP.XStatus;
                comm.Parameters.Add(myXStatus);


                SqlParameter myLowName = new SqlParameter("@LowName", System.Data.SqlDbType.NVarChar, 256);
                if (aP.LowName == null)
                    myLowName.Value = DBNull.Value;
                else
                    myLowName.Value = aP.LowName;
                comm.Parameters.Add(myLowName);

                SqlParameter myLowCirculate = new SqlParameter("@LowCirculate", System.Data.SqlDbType.NText);
                if (aP.LowCirculate == null)
                    myLowCirculate.Value = DBNull.Value;
                else
                    myLowCirculate.Value = aP.LowCirculate;
                comm.Parameters.Add(myLowCirculate);

                SqlParameter myLowBasePoint = new SqlParameter("@LowBasePoint", System.Data.SqlDbType.NVarChar, 2048);
                if (aP.LowBasePoint == null)
                    myLowBasePoint.Value = DBNull.Value;
                else
                    myLowBasePoint.Value = aP.LowBasePoint;
                comm.Parameters.Add(myLowBasePoint);

                SqlParameter myLowJoinPoint = new SqlParameter("@LowJoinPoint", System.Data.SqlDbType.NVarChar, 2048);
                if (aP.LowJoinPoint == null)
                    myLowJoinPoint.Value = DBNull.Value;
                else
                    myLowJoinPoint.Value = aP.LowJoinPoint;
                comm.Parameters.Add(myLowJoinPoint);

                SqlParameter myLowFootNote = new SqlParameter("@LowFootNote", System.Data.SqlDbType.NText);
                if (aP.LowFootNote == null)
                    myLowFootNote.Value = DBNull.Value;
                else
                    myLowFootNote.Value = aP.LowFootNote;
                comm.Parameters.Add(myLowFootNote);

                SqlParameter myLowExplain = new SqlParameter("@LowExplain", System.Data.SqlDbType.NText);
                if (aP.LowExplain == null)
                    myLowExplain.Value = DBNull.Value;
                else
                    myLowExplain.Value = aP.LowExplain;
                comm.Parameters.Add(myLowExplain);

                SqlParameter myLowSymptom = new SqlParameter("@LowSymptom", System.Data.SqlDbType.NText);
                if (aP.LowSymptom == null)
                    myLowSymptom.Value = DBNull.Value;
                else
                    myLowSymptom.Value = aP.LowSymptom;
                comm.Parameters.Add(myLowSymptom);

                SqlParameter myLowFootNote2 = new SqlParameter("@LowFootNote2", System.Data.SqlDbType.NText);
                if (aP.LowFootNote2 == null)
                    myLowFootNote2.Value = DBNull.Value;
                else
                    myLowFootNote2.Value = aP.LowFootNote2;
                comm.Parameters.Add(myLowFootNote2);

                SqlParameter myLowExplain2 = new SqlParameter("@LowExplain2", System.Data.SqlDbType.NText);
                if (aP.LowExplain2 == null)
                    myLowExplain2.Value = DBNull.Value;
                else
                    myLowExplain2.Value = aP.LowExplain2;
                comm.Parameters.Add(myLowExplain2);

                SqlParameter myLowNote = new SqlParameter("@LowNote", System.Data.SqlDbType.NText);
                if (aP.LowNote == null)
                    myLowNote.Value = DBNull.Value;
                else
                    myLowNote.Value = aP.LowNote;
                comm.Parameters.Add(myLowNote);

                SqlParameter myLowPictureFile = new SqlParameter("@LowPictureFile", System.Data.SqlDbType.NVarChar, 1024);
                if (aP.LowPictureFile == null)
                    myLowPictureFile.Value = DBNull.Value;
                else
                    myLowPictureFile.Value = aP.LowPictureFile;
                comm.Parameters.Add(myLowPictureFile);

                SqlParameter myLowVideoFile = new SqlParameter("@LowVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                if (aP.LowVideoFile == null)
                    myLowVideoFile.Value = DBNull.Value;
                else
                    myLowVideoFile.Value = aP.LowVideoFile;
                comm.Parameters.Add(myLowVideoFile);

                // The return value is filled in only after ExecuteNonQuery completes, so it is
                // read only once the connection has been closed again.
                conn.Open();
                comm.ExecuteNonQuery();
                conn.Close();

                // The cast assumes the procedure returns an integer. iNew records the first
                // positive key, so a zero from an early node lets a later node's key become the
                // result.
                iRET = (int)retval.Value;
                aP.IDX = iRET;
                if (iNew <= 0)
                    iNew = iRET;
                aP = aP.next;
            }
            return iNew;
        }

        /// <summary>
        /// Asks AcuPathEachLowCopy to copy the row with key iIDX, passing the XCurrent and XStatus
        /// values the copy should take. None of this instance's fields are sent or changed. It
        /// returns the procedure's return value, or 0 without opening a connection when iIDX is not
        /// positive.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0)
            {
                return 0;
            }
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand("AcuPathEachLowCopy", conn);
            comm.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter retval = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            retval.Direction = System.Data.ParameterDirection.ReturnValue;
            comm.Parameters.Add(retval);

            SqlParameter myIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
            myIDX.Value = iIDX;
            comm.Parameters.Add(myIDX);

            SqlParameter myXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
            myXCurrent.Value = iCurrent;
            comm.Parameters.Add(myXCurrent);

            SqlParameter myXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
            myXStatus.Value = iStatus;
            comm.Parameters.Add(myXStatus);

            conn.Open();
            comm.ExecuteNonQuery();
            // The return value is taken before the connection is closed. It is the only result the
            // method reports.
            int iRET = (int)retval.Value;
            conn.Close();
            return iRET;
        }
        /// <summary>
        /// Finds a current row under parent iParent whose LowName and LowCirculate both match
        /// exactly, and returns its key, or 0 when none matches. The result is read into a
        /// temporary node, so this instance is not changed.
        /// </summary>
        public int FindByName(string connStr, string sName, string sContent, int iParent)
        {
            string s = "";
            s = s + "SELECT * from [AcuPathEachLow] where XCurrent = 1";
            s = s + " AND XParent_IDX=" + iParent.ToString();
            // Single quotes in the name are doubled so the value stays inside the N'...' literal:
            // O'Neil becomes N'O''Neil'. A null name is matched as an empty string.
            s = s + " AND [LowName] = N'" + (sName ?? "").Replace("'", "''") + "'";
            // The NText column is cast to NVARCHAR(MAX) because = cannot compare NText. The
            // content value goes through the helper MakeGoodSqlValue before it is placed inside
            // the literal.
            s = s + " AND CAST([LowCirculate] AS NVARCHAR(MAX)) = N'" + Com.Torvilio.XHelper.Helper.MakeGoodSqlValue(sContent) + "'";

            ACAcuPathEachLow aP = new ACAcuPathEachLow();
            // A new node starts with IDX 0 and GetDBbySql leaves it unchanged when no row comes
            // back, which gives the 0 result. If several rows match, only the first row's key is
            // returned.
            aP.GetDBbySql(connStr, s, 0, -1);
            return aP.IDX;
        }

        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            ACAcuPathEachLow aP = this;
            int iRET = 0;
            int iNew = 0;
            string sP = "";
            // As in AddDB, the head's parent key is captured and forced onto every node before it
            // is saved.
            int iPar = XParent_IDX;
            while (aP != null)
            {
                aP.XParent_IDX = iPar;

                // With fCheckName set, the stored key is always replaced by a name-and-content
                // lookup. A loaded node with IDX 7 whose name or circulate text no longer matches
                // a current row gets 0 and is inserted as a new row. A node matching an existing
                // row is edited even if it had no key.
                if (fCheckName)
                    aP.IDX = FindByName(connStr, aP.LowName, aP.LowCirculate, aP.XParent_IDX);

                SqlConnection conn1 = new SqlConnection(connStr);
                SqlConnection conn2 = new SqlConnection(connStr);
                // Add is the default and Edit is chosen only for a positive key. The same
                // parameter set serves both procedures, apart from @IDX.
                sP = "AcuPathEachLowAdd";
                if (aP.IDX > 0)
                    sP = "AcuPathEachLowEdit";
                SqlCommand comm2 = new SqlCommand(sP, conn2);
                comm2.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter retval = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                retval.Direction = System.Data.ParameterDirection.ReturnValue;
                comm2.Parameters.Add(retval);
                if (string.IsNullOrEmpty(aP.XParent_TBL))
                    aP.XParent_TBL = "AcuPathEachSubSection";
                if (string.IsNullOrEmpty(aP.XParent_OBJ))
                    aP.XParent_OBJ = "ACAcuPathEachSubSection";

                SqlParameter myXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                myXSource_IDX.Value = aP.XSource_IDX;
                comm2.Parameters.Add(myXSource_IDX);

                SqlParameter myXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                myXParent_IDX.Value = aP.XParent_IDX;
                comm2.Parameters.Add(myXParent_IDX);

                SqlParameter myXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (aP.XParent_TBL == null)
                    myXParent_TBL.Value = DBNull.Value;
                else
                    myXParent_TBL.Value = aP.XParent_TBL;
                comm2.Parameters.Add(myXParent_TBL);

                SqlParameter myXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (aP.XParent_OBJ == null)
                    myXParent_OBJ.Value = DBNull.Value;
                else
                    myXParent_OBJ.Value = aP.XParent_OBJ;
                comm2.Parameters.Add(myXParent_OBJ);

                SqlParameter myXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (aP.XCreateTime.HasValue)
                    myXCreateTime.Value = aP.XCreateTime;
                else
                    myXCreateTime.Value = DBNull.Value;
                comm2.Parameters.Add(myXCreateTime);

                SqlParameter myXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (aP.XTime.HasValue)
                    myXTime.Value = aP.XTime;
                else
                    myXTime.Value = DBNull.Value;
                comm2.Parameters.Add(myXTime);

                SqlParameter myXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (aP.XOwner == null)
                    myXOwner.Value = DBNull.Value;
                else
                    myXOwner.Value = aP.XOwner;
                comm2.Parameters.Add(myXOwner);

                SqlParameter myXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                myXReadPrvg.Value = aP.XReadPrvg;
                comm2.Parameters.Add(myXReadPrvg);

                SqlParameter myXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                myXWritePrvg.Value = aP.XWritePrvg;
                comm2.Parameters.Add(myXWritePrvg);

                SqlParameter myXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                myXCurrent.Value = aP.XCurrent;
                comm2.Parameters.Add(myXCurrent);

                SqlParameter myXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                myXStatus.Value = aP.XStatus;
                comm2.Parameters.Add(myXStatus);

                SqlParameter myLowName = new SqlParameter("@LowName", System.Data.SqlDbType.NVarChar, 256);
                if (aP.LowName == null)
                    myLowName.Value = DBNull.Value;
                else
                    myLowName.Value = aP.LowName;
                comm2.Parameters.Add(myLowName);

                SqlParameter myLowCirculate = new SqlParameter("@LowCirculate", System.Data.SqlDbType.NText);
                if (aP.LowCirculate == null)
                    myLowCirculate.Value = DBNull.Value;
                else
                    myLowCirculate.Value = aP.LowCirculate;
                comm2.Parameters.Add(myLowCirculate);

                SqlParameter myLowBasePoint = new SqlParameter("@LowBasePoint", System.Data.SqlDbType.NVarChar, 2048);
                if (aP.LowBasePoint == null)
                    myLowBasePoint.Value = DBNull.Value;
                else
                    myLowBasePoint.Value = aP.LowBasePoint;
                comm2.Parameters.Add(myLowBasePoint);

                SqlParameter myLowJoinPoint = new SqlParameter("@LowJoinPoint", System.Data.SqlDbType.NVarChar, 2048);
                if (aP.LowJoinPoint == null)
                    myLowJoinPoint.Value = DBNull.Value;
                else
                    myLowJoinPoint.Value = aP.LowJoinPoint;
                comm2.Parameters.Add(myLowJoinPoint);

                SqlParameter myLowFootNote = new SqlParameter("@LowFootNote", System.Data.SqlDbType.NText);
                if (aP.LowFootNote == null)
                    myLowFootNote.Value = DBNull.Value;
                else
                    myLowFootNote.Value = aP.LowFootNote;
                comm2.Parameters.Add(myLowFootNote);

                SqlParameter myLowExplain = new SqlParameter("@LowExplain", System.Data.SqlDbType.NText);
                if (aP.LowExplain == null)
                    myLowExplain.Value = DBNull.Value;
                else
                    myLowExplain.Value = aP.LowExplain;
                comm2.Parameters.Add(myLowExplain);

                SqlParameter myLowSymptom = new SqlParameter("@LowSymptom", System.Data.SqlDbType.NText);
                if (aP.LowSymptom == null)
                    myLowSymptom.Value = DBNull.Value;
                else
                    myLowSymptom.Value = aP.LowSymptom;
                comm2.Parameters.Add(myLowSymptom);
                SqlParameter myLowFootNote2 = new SqlParameter("@LowFootNote2", System.Data.SqlDbType.NText);
                if (aP.LowFootNote2 == null)
                    myLowFootNote2.Value = DBNull.Value;
                else
                    myLowFootNote2.Value = aP.LowFootNote2;
                comm2.Parameters.Add(myLowFootNote2);

                SqlParameter myLowExplain2 = new SqlParameter("@LowExplain2", System.Data.SqlDbType.NText);
                if (aP.LowExplain2 == null)
                    myLowExplain2.Value = DBNull.Value;
                else
                    myLowExplain2.Value = aP.LowExplain2;
                comm2.Parameters.Add(myLowExplain2);

                SqlParameter myLowNote = new SqlParameter("@LowNote", System.Data.SqlDbType.NText);
                if (aP.LowNote == null)
                    myLowNote.Value = DBNull.Value;
                else
                    myLowNote.Value = aP.LowNote;
                comm2.Parameters.Add(myLowNote);

                SqlParameter myLowPictureFile = new SqlParameter("@LowPictureFile", System.Data.SqlDbType.NVarChar, 1024);
                if (aP.LowPictureFile == null)
                    myLowPictureFile.Value = DBNull.Value;
                else
                    myLowPictureFile.Value = aP.LowPictureFile;
                comm2.Parameters.Add(myLowPictureFile);

                SqlParameter myLowVideoFile = new SqlParameter("@LowVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                if (aP.LowVideoFile == null)
                    myLowVideoFile.Value = DBNull.Value;
                else
                    myLowVideoFile.Value = aP.LowVideoFile;
                comm2.Parameters.Add(myLowVideoFile);




                // @IDX is added only for the edit procedure. Stored-procedure parameters are bound
                // by name, so adding it after the others has no effect on matching.
                if (aP.IDX > 0)
                {
                    SqlParameter myIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                    myIDX.Value = aP.IDX;
                    comm2.Parameters.Add(myIDX);
                }
                conn2.Open();
                comm2.ExecuteNonQuery();
                conn2.Close();

                // Whatever the edit procedure returns becomes the node's key, so that return value
                // decides the IDX the node keeps.
                iRET = (int)retval.Value;

                if (iNew <= 0)
                    iNew = iRET;

                aP.IDX = iRET;
                aP = aP.next;
            }
            // Logs the procedure used for the last node, the head node's LowName and the first key
            // to the console.
            Console.WriteLine(
                "ACAcuPathEachLow {0} {1}" +
                "  => {2}", sP, LowName,
                iNew);
            return iNew;
        }

        /// <summary>
        /// Deletes the row of every node from this one onward through AcuPathEachLowDelete and
        /// returns 1. At the first node whose IDX is not positive it returns 0 at once, and rows of
        /// the nodes before it have already been deleted.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            ACAcuPathEachLow aP = this;
            while (aP != null)
            {
                if (aP.IDX <= 0)
                    return 0;
                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand comm = new SqlCommand("AcuPathEachLowDelete", conn);
                comm.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter retval = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                retval.Direction = System.Data.ParameterDirection.ReturnValue;
                comm.Parameters.Add(retval);
                SqlParameter myIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                myIDX.Value = aP.IDX;
                comm.Parameters.Add(myIDX);
                conn.Open();
                comm.ExecuteNonQuery();
                conn.Close();
                aP = aP.next;
            }
            return 1;
        }
        /// <summary>
        /// Builds a label of the form "id : name". For iID 12 and a current row named "Neck" the
        /// result is "12 : Neck". When no current row exists, or its name is NULL, only "12" is
        /// returned.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string sR = iID.ToString() ?? "";
            string sQ = "SELECT LowName FROM AcuPathEachLow WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection connO = new SqlConnection(connStr);
            SqlCommand commO = new SqlCommand(sQ, connO);

            connO.Open();
            SqlDataReader readO = commO.ExecuteReader();
            // The name of every returned row is appended. A lookup by key normally yields at most
            // one row.
            while (readO.Read())
            {
                if (!readO.IsDBNull(0))
                    sR += " : " + readO.GetString(0);
            }
            readO.Close();
            connO.Close();
            return sR;

        }
        /// <summary>
        /// Loads the row with key iID into this instance, whether current or not, by reading all
        /// columns through GetDBbySql. It always returns 1, and when no row exists this instance is
        /// unchanged.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "";
            myQuery = myQuery + "SELECT * FROM AcuPathEachLow WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the row with key iID together with every other row under the same parent into one
        /// chain. Neither branch of the UNION ALL filters on XCurrent, so non-current siblings are
        /// included. It always returns 1.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "";

            myQuery = myQuery + "SELECT * FROM AcuPathEachLow WHERE IDX=" + iID.ToString();
            myQuery = myQuery + " UNION ALL SELECT * FROM AcuPathEachLow WHERE XPARENT_IDX IN " +
                " (SELECT XPARENT_IDX FROM AcuPathEachLow WHERE IDX=" + iID.ToString() + ")" +
                " AND IDX != " + iID.ToString();

            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads every current row under parent iPar as a chain headed by this instance. With no
        /// children, this instance keeps its previous values.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sQuery = "";
            sQuery = sQuery + "SELECT * from AcuPathEachLow where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Core full-row loader. The first row fills this instance, each further row fills a new
        /// node linked from the previous one, and columns are read by ordinal 0 to 23. The query
        /// must therefore return the table's columns in declaration order, as SELECT * does. A NULL
        /// column leaves the field as it was: this instance's earlier value, or the constructor's
        /// stamps on a new node.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuPathEachLow a;
            ACAcuPathEachLow aL = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader read = comm.ExecuteReader();
            int i = 0;
            while (read.Read())
            {
                // Reusing this instance for the first row lets callers keep their reference to the
                // head. For a result of three rows, this instance holds row one and two new nodes
                // follow.
                if (i == 0)
                    a = this;
                else
                    a = new ACAcuPathEachLow();
                i++;
                // The previous node is linked to the current one before the current one is filled.
                // A result of n rows therefore builds a chain of exactly n nodes.
                if (aL != null)
                    aL.next = a;

                if (!read.IsDBNull(0))
                    a.IDX = read.GetInt32(0);
                if (!read.IsDBNull(1))
                    a.XSource_IDX = read.GetInt32(1);
                if (!read.IsDBNull(2))
                    a.XParent_IDX = read.GetInt32(2);
                if (!read.IsDBNull(3))
                    a.XParent_TBL = read.GetString(3);
                if (!read.IsDBNull(4))
                    a.XParent_OBJ = read.GetString(4);
                if (!read.IsDBNull(5))
                    a.XCreateTime = read.GetDateTime(5);
                if (!read.IsDBNull(6))
                    a.XTime = read.GetDateTime(6);
                if (!read.IsDBNull(7))
                    a.XOwner = read.GetString(7);
                if (!read.IsDBNull(8))
                    a.XReadPrvg = read.GetInt32(8);
                if (!read.IsDBNull(9))
                    a.XWritePrvg = read.GetInt32(9);
                if (!read.IsDBNull(10))
                    a.XCurrent = read.GetInt32(10);
                if (!read.IsDBNull(11))
                    a.XStatus = read.GetInt32(11);
                if (!read.IsDBNull(12))
                    a.LowName = read.GetString(12);
                // GetString is also used for the NText columns, since SqlDataReader returns them
                // as strings.
                if (!read.IsDBNull(13))
                    a.LowCirculate = read.GetString(13);
                if (!read.IsDBNull(14))
                    a.LowBasePoint = read.GetString(14);
                if (!read.IsDBNull(15))
                    a.LowJoinPoint = read.GetString(15);
                if (!read.IsDBNull(16))
                    a.LowFootNote = read.GetString(16);
                if (!read.IsDBNull(17))
                    a.LowExplain = read.GetString(17);
                if (!read.IsDBNull(18))
                    a.LowSymptom = read.GetString(18);
                if (!read.IsDBNull(19))
                    a.LowFootNote2 = read.GetString(19);
                if (!read.IsDBNull(20))
                    a.LowExplain2 = read.GetString(20);
                if (!read.IsDBNull(21))
                    a.LowNote = read.GetString(21);
                if (!read.IsDBNull(22))
                    a.LowPictureFile = read.GetString(22);
                if (!read.IsDBNull(23))
                    a.LowVideoFile = read.GetString(23);
                aL = a;
            }
            read.Close();
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Returns the thirteen header columns, qualified with the table name, in the order that
        /// GetDBHeadbySql reads them. A caller can build its own SELECT from this list.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "AcuPathEachLow.IDX,AcuPathEachLow.XSource_IDX,AcuPathEachLow.XParent_IDX,AcuPathEachLow.XParent_TBL,AcuPathEachLow.XParent_OBJ,AcuPathEachLow.XCreateTime,AcuPathEachLow.XTime,AcuPathEachLow.XOwner,AcuPathEachLow.XReadPrvg,AcuPathEachLow.XWritePrvg,AcuPathEachLow.XCurrent,AcuPathEachLow.XStatus,AcuPathEachLow.LowName";
        }

        /// <summary>
        /// Loads only the header columns of the row with key iID, whether current or not. The
        /// content fields of this instance are left untouched.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "";
            myQuery = myQuery + "SELECT AcuPathEachLow.IDX,AcuPathEachLow.XSource_IDX,AcuPathEachLow.XParent_IDX,AcuPathEachLow.XParent_TBL,AcuPathEachLow.XParent_OBJ,AcuPathEachLow.XCreateTime,AcuPathEachLow.XTime,AcuPathEachLow.XOwner,AcuPathEachLow.XReadPrvg,AcuPathEachLow.XWritePrvg,AcuPathEachLow.XCurrent,AcuPathEachLow.XStatus,AcuPathEachLow.LowName FROM AcuPathEachLow WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads header columns for every current row under parent iPar as a chain headed by this
        /// instance.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sQuery = "";
            sQuery = sQuery + "SELECT AcuPathEachLow.IDX,AcuPathEachLow.XSource_IDX,AcuPathEachLow.XParent_IDX,AcuPathEachLow.XParent_TBL,AcuPathEachLow.XParent_OBJ,AcuPathEachLow.XCreateTime,AcuPathEachLow.XTime,AcuPathEachLow.XOwner,AcuPathEachLow.XReadPrvg,AcuPathEachLow.XWritePrvg,AcuPathEachLow.XCurrent,AcuPathEachLow.XStatus,AcuPathEachLow.LowName from AcuPathEachLow where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The filter is appended right after the table name, so it must bring its own WHERE clause
        /// or join. The filter " WHERE LowName LIKE N'A%'" gives "... from AcuPathEachLow  WHERE
        /// LowName LIKE N'A%' AND AcuPathEachLow.XCurrent = 1". An empty or null filter gives just
        /// "WHERE AcuPathEachLow.XCurrent = 1".
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string s = "SELECT AcuPathEachLow.IDX,AcuPathEachLow.XSource_IDX,AcuPathEachLow.XParent_IDX,AcuPathEachLow.XParent_TBL,AcuPathEachLow.XParent_OBJ,AcuPathEachLow.XCreateTime,AcuPathEachLow.XTime,AcuPathEachLow.XOwner,AcuPathEachLow.XReadPrvg,AcuPathEachLow.XWritePrvg,AcuPathEachLow.XCurrent,AcuPathEachLow.XStatus,AcuPathEachLow.LowName from AcuPathEachLow ";


            if (sFilter != null && sFilter != "")
                s = s + "" + sFilter + " AND AcuPathEachLow.XCurrent = 1";
            else
                s = s + " WHERE AcuPathEachLow.XCurrent = 1";
            GetDBHeadbySql(connStr, s, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The base query already ends in "WHERE XCurrent = 1", so a filter must start with a
        /// connector such as AND. With IsDistinct true, nMax 10 and filter "AND LowName = N'A'",
        /// the query starts "SELECT  DISTINCT TOP 10 AcuPathEachLow.IDX," and ends "WHERE XCurrent
        /// = 1 AND LowName = N'A' AND AcuPathEachLow.XCurrent = 1". An nMax of 0 or less leaves out
        /// TOP.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter,
            bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string s = "SELECT ";
            if (IsDistinct)
                s = s + " DISTINCT";
            if (nMax > 0)
                s = s + " TOP " + nMax.ToString();
            s = s + " AcuPathEachLow.IDX,AcuPathEachLow.XSource_IDX,AcuPathEachLow.XParent_IDX,AcuPathEachLow.XParent_TBL,AcuPathEachLow.XParent_OBJ,AcuPathEachLow.XCreateTime,AcuPathEachLow.XTime,AcuPathEachLow.XOwner,AcuPathEachLow.XReadPrvg,AcuPathEachLow.XWritePrvg,AcuPathEachLow.XCurrent,AcuPathEachLow.XStatus,AcuPathEachLow.LowName from AcuPathEachLow WHERE XCurrent = 1 ";


            if (sFilter != null && sFilter != "")
                s = s + "" + sFilter + " AND AcuPathEachLow.XCurrent = 1";
            else
                s = s + " AND AcuPathEachLow.XCurrent = 1";

            GetDBHeadbySql(connStr, s, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Substitutes the header column list for every "$HEADFIELDS" in a caller's query, so
        /// "SELECT $HEADFIELDS FROM AcuPathEachLow WHERE IDX=3" becomes a normal header query. The
        /// columns must stay first and in this order for the ordinal reads, and a null query throws
        /// on Replace.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string sQ = sQuery.Replace("$HEADFIELDS",
                "AcuPathEachLow.IDX,AcuPathEachLow.XSource_IDX,AcuPathEachLow.XParent_IDX,AcuPathEachLow.XParent_TBL,AcuPathEachLow.XParent_OBJ,AcuPathEachLow.XCreateTime,AcuPathEachLow.XTime,AcuPathEachLow.XOwner,AcuPathEachLow.XReadPrvg,AcuPathEachLow.XWritePrvg,AcuPathEachLow.XCurrent,AcuPathEachLow.XStatus,AcuPathEachLow.LowName");
            GetDBHeadbySql(connStr, sQ, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header-only version of GetDBbySql. It reads ordinals 0 to 12 into this instance and into
        /// new nodes in the same way, and leaves the content fields after LowName as they were:
        /// earlier values on this instance and null on new nodes. The query must return the header
        /// columns in GetDBHeadFields order.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuPathEachLow aP;
            ACAcuPathEachLow aL = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader read = comm.ExecuteReader();
            int i = 0;
            while (read.Read())
            {
                if (i == 0)
                    aP = this;
                else
                    aP = new ACAcuPathEachLow();
                i++;
                if (aL != null)
                    aL.next = aP;
                if (!read.IsDBNull(0))
                    aP.IDX = read.GetInt32(0);
                if (!read.IsDBNull(1))
                    aP.XSource_IDX = read.GetInt32(1);
                if (!read.IsDBNull(2))
                    aP.XParent_IDX = read.GetInt32(2);
                if (!read.IsDBNull(3))
                    aP.XParent_TBL = read.GetString(3);
                if (!read.IsDBNull(4))
                    aP.XParent_OBJ = read.GetString(4);
                if (!read.IsDBNull(5))
                    aP.XCreateTime = read.GetDateTime(5);
                if (!read.IsDBNull(6))
                    aP.XTime = read.GetDateTime(6);
                if (!read.IsDBNull(7))
                    aP.XOwner = read.GetString(7);
                if (!read.IsDBNull(8))
                    aP.XReadPrvg = read.GetInt32(8);
                if (!read.IsDBNull(9))
                    aP.XWritePrvg = read.GetInt32(9);
                if (!read.IsDBNull(10))
                    aP.XCurrent = read.GetInt32(10);
                // A stored status s becomes s plus HeaderOnly, marking the node as missing its
                // content columns. A NULL status leaves the constructor's Actived value without
                // the offset.
                if (!read.IsDBNull(11))
                    aP.XStatus = read.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                if (!read.IsDBNull(12))
                    aP.LowName = read.GetString(12);
                aL = aP;
            }
            read.Close();
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Same header load as the overload above, but each node is also added to aList in row
        /// order, including this instance as the first element. List and chain therefore hold the
        /// same objects. aList is not cleared first, and a null list throws once a row is read.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuPathEachLow aP;
            ACAcuPathEachLow aL = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader read = comm.ExecuteReader();
            int i = 0;
            while (read.Read())
            {
                if (i == 0)
                    aP = this;
                else
                    aP = new ACAcuPathEachLow();
                i++;
                if (aL != null)
                    aL.next = aP;
                if (!read.IsDBNull(0))
                    aP.IDX = read.GetInt32(0);
                if (!read.IsDBNull(1))
                    aP.XSource_IDX = read.GetInt32(1);
                if (!read.IsDBNull(2))
                    aP.XParent_IDX = read.GetInt32(2);
                if (!read.IsDBNull(3))
                    aP.XParent_TBL = read.GetString(3);
                if (!read.IsDBNull(4))
                    aP.XParent_OBJ = read.GetString(4);
                if (!read.IsDBNull(5))
                    aP.XCreateTime = read.GetDateTime(5);
                if (!read.IsDBNull(6))
                    aP.XTime = read.GetDateTime(6);
                if (!read.IsDBNull(7))
                    aP.XOwner = read.GetString(7);
                if (!read.IsDBNull(8))
                    aP.XReadPrvg = read.GetInt32(8);
                if (!read.IsDBNull(9))
                    aP.XWritePrvg = read.GetInt32(9);
                if (!read.IsDBNull(10))
                    aP.XCurrent = read.GetInt32(10);
                if (!read.IsDBNull(11))
                    aP.XStatus = read.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                if (!read.IsDBNull(12))
                    aP.LowName = read.GetString(12);
                aList.Add(aP);
                aL = aP;
            }
            read.Close();
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Full-row loader that, like GetDBbySql, fills this instance and links new nodes, and also
        /// adds every node to aList in row order. XStatus is stored without the HeaderOnly offset,
        /// and aList is added to without being cleared.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuPathEachLow aP;
            ACAcuPathEachLow aL = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader read = comm.ExecuteReader();
            int i = 0;
            while (read.Read())
            {
                if (i == 0)
                    aP = this;
                else
                    aP = new ACAcuPathEachLow();
                i++;
                if (aL != null)
                    aL.next = aP;
                if (!read.IsDBNull(0))
                    aP.IDX = read.GetInt32(0);
                if (!read.IsDBNull(1))
                    aP.XSource_IDX = read.GetInt32(1);
                if (!read.IsDBNull(2))
                    aP.XParent_IDX = read.GetInt32(2);
                if (!read.IsDBNull(3))
                    aP.XParent_TBL = read.GetString(3);
                if (!read.IsDBNull(4))
                    aP.XParent_OBJ = read.GetString(4);
                if (!read.IsDBNull(5))
                    aP.XCreateTime = read.GetDateTime(5);
                if (!read.IsDBNull(6))
                    aP.XTime = read.GetDateTime(6);
                if (!read.IsDBNull(7))
                    aP.XOwner = read.GetString(7);
                if (!read.IsDBNull(8))
                    aP.XReadPrvg = read.GetInt32(8);
                if (!read.IsDBNull(9))
                    aP.XWritePrvg = read.GetInt32(9);
                if (!read.IsDBNull(10))
                    aP.XCurrent = read.GetInt32(10);
                if (!read.IsDBNull(11))
                    aP.XStatus = read.GetInt32(11);
                if (!read.IsDBNull(12))
                    aP.LowName = read.GetString(12);
                if (!read.IsDBNull(13))
                    aP.LowCirculate = read.GetString(13);
                if (!read.IsDBNull(14))
                    aP.LowBasePoint = read.GetString(14);
                if (!read.IsDBNull(15))
                    aP.LowJoinPoint = read.GetString(15);
                if (!read.IsDBNull(16))
                    aP.LowFootNote = read.GetString(16);
                if (!read.IsDBNull(17))
                    aP.LowExplain = read.GetString(17);
                if (!read.IsDBNull(18))
                    aP.LowSymptom = read.GetString(18);
                if (!read.IsDBNull(19))
                    aP.LowFootNote2 = read.GetString(19);
                if (!read.IsDBNull(20))
                    aP.LowExplain2 = read.GetString(20);
                if (!read.IsDBNull(21))
                    aP.LowNote = read.GetString(21);
                if (!read.IsDBNull(22))
                    aP.LowPictureFile = read.GetString(22);
                if (!read.IsDBNull(23))
                    aP.LowVideoFile = read.GetString(23);
                aList.Add(aP);
                aL = aP;
            }
            read.Close();
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Adds to aList, as boxed ints, the keys of all current rows with source iSource whose
        /// LowName matches sValue exactly. Quotes are doubled and null is treated as an empty name.
        /// Existing entries of aList are kept.
        /// </summary>
        public void FindByLowName(string connStr, string sValue, int iSource, ArrayList aList)
        {
            string sQuery = "SELECT IDX from AcuPathEachLow where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND LowName = N'" + (sValue ?? "").Replace("'", "''") + "'";
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(sQuery, conn);
            conn.Open();

            SqlDataReader read = comm.ExecuteReader();
            while (read.Read())
            {
                if (!read.IsDBNull(0))
                    aList.Add(read.GetInt32(0));
            }
            read.Close();
            conn.Close();
        }
        /// <summary>
        /// Loads into this chain the current rows with source iSource and the exact name sValue,
        /// with a parent filter only when iParent is positive. With iSource 3, iParent 0 and the
        /// name A, the condition is "XCurrent = 1 AND XSource_IDX=3 AND LowName = N'A'".
        /// </summary>
        public void FindByLowName(string connStr, string sValue, int iSource, int iParent)
        {

            string sQuery = "SELECT * from AcuPathEachLow where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + (iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "") + " AND LowName = N'" + (sValue ?? "").Replace("'", "''") + "'";

            GetDBbySql(connStr, sQuery, 0, -1);

        }
        /// <summary>
        /// Returns the tail of the chain by following next until it is null. Because the walk
        /// starts at this non-null instance it always returns a node, and a single node returns
        /// itself.
        /// </summary>
        public ACAcuPathEachLow GetLast()
        {
            ACAcuPathEachLow aP = this;
            while (aP != null)
            {
                if (aP.next == null)
                    return aP;
                aP = aP.next;
            }
            return null;
        }
        /// <summary>
        /// Copies the field values of the chain starting at bp into a chain starting at this
        /// instance. The first source node fills this instance and each further one fills a new
        /// node appended after it. IDX and aParent are not copied, so appended nodes keep key 0 and
        /// the head keeps its own key. It returns 1, or 0 without changes when bp is null.
        /// </summary>
        public int XCopy(ACAcuPathEachLow bp)
        {
            if (bp == null)
                return 0;
            int count = 0;
            ACAcuPathEachLow aP = null;
            ACAcuPathEachLow aL = null;
            aP = this;
            while (bp != null)
            {
                // New nodes first get the constructor's stamps, which the copied values then
                // overwrite. Strings are shared with the source nodes rather than duplicated,
                // which is harmless because strings cannot be changed in place.
                if (count != 0)
                {
                    aP = new ACAcuPathEachLow();
                    aL.next = aP;
                }
                count++;
                aP.XSource_IDX = bp.XSource_IDX;
                aP.XParent_IDX = bp.XParent_IDX;
                aP.XParent_TBL = bp.XParent_TBL;
                aP.XParent_OBJ = bp.XParent_OBJ;
                aP.XCreateTime = bp.XCreateTime;
                aP.XTime = bp.XTime;
                aP.XOwner = bp.XOwner;
                aP.XReadPrvg = bp.XReadPrvg;
                aP.XWritePrvg = bp.XWritePrvg;
                aP.XCurrent = bp.XCurrent;
                aP.XStatus = bp.XStatus;
                aP.LowName = bp.LowName;
                aP.LowCirculate = bp.LowCirculate;
                aP.LowBasePoint = bp.LowBasePoint;
                aP.LowJoinPoint = bp.LowJoinPoint;
                aP.LowFootNote = bp.LowFootNote;
                aP.LowExplain = bp.LowExplain;
                aP.LowSymptom = bp.LowSymptom;
                aP.LowFootNote2 = bp.LowFootNote2;
                aP.LowExplain2 = bp.LowExplain2;
                aP.LowNote = bp.LowNote;
                aP.LowPictureFile = bp.LowPictureFile;
                aP.LowVideoFile = bp.LowVideoFile;
                aL = aP;
                bp = bp.next;
            }

            return 1;
        }
        /// <summary>
        /// Builds plain text with one "name: value" line per field, each line indented by nind
        /// spaces and ended with CRLF. An iopt above zero adds the bookkeeping lines, and the key
        /// line is marked with "*". Following nodes come after a blank line, and a node whose IDX
        /// is not positive returns "", which also cuts off every node after it.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string s = "";
            if (!(IDX > 0)) return (s);

            string se = "";
            for (int i = 0; i < nind; i++) se += " ";

            s = s + se + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                s = s + se + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                s = s + se + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                s = s + se + "XParent_TBL: " + XParent_TBL + "\r\n";
                s = s + se + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime.HasValue)
                    s = s + se + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime.HasValue)
                    s = s + se + "XTime: " + XTime.ToString() + "\r\n";

                if (XOwner != null)
                    s = s + se + "XOwner: " + XOwner + "\r\n";

                s = s + se + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                s = s + se + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                s = s + se + "XCurrent: " + XCurrent.ToString() + "\r\n";
                s = s + se + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            s = s + se + "LowName: " + LowName + "\r\n";
            s = s + se + "LowCirculate: " + LowCirculate + "\r\n";
            s = s + se + "LowBasePoint: " + LowBasePoint + "\r\n";
            s = s + se + "LowJoinPoint: " + LowJoinPoint + "\r\n";
            s = s + se + "LowFootNote: " + LowFootNote + "\r\n";
            s = s + se + "LowExplain: " + LowExplain + "\r\n";
            s = s + se + "LowSymptom: " + LowSymptom + "\r\n";
            s = s + se + "LowFootNote2: " + LowFootNote2 + "\r\n";
            s = s + se + "LowExplain2: " + LowExplain2 + "\r\n";
            s = s + se + "LowNote: " + LowNote + "\r\n";
            s = s + se + "LowPictureFile: " + LowPictureFile + "\r\n";
            s = s + se + "LowVideoFile: " + LowVideoFile + "\r\n";



            // Recursion passes the same indent and option, so all nodes of the chain line up at
            // the same depth.
            if (next != null)
                s = s + "\r\n" + next.ToString(nind, iopt);
            return (s);

        }
        /// <summary>
        /// Renders each field as a paragraph with class MsoNormal, indented by nind non-breaking
        /// spaces. Values are encoded with WebUtility.HtmlEncode. For nind 2 and IDX 7 the first
        /// paragraph is "&lt;P
        /// class=\"MsoNormal\"&gt;&lt;span&gt;&amp;nbsp;&amp;nbsp;&lt;b&gt;*AcuPathEachLow:
        /// &lt;/b&gt;&lt;/span&gt;&lt;a href=\"ACAcuPathEachLow:7\"&gt;7&lt;/a&gt;&lt;/P&gt;".
        /// Bookkeeping fields are not shown, and a non-positive key ends the output as in ToString.
        /// </summary>
        public string ToHTML(int nind)
        {
            string s = "";
            if (!(IDX > 0)) return (s);
            string se = "";
            for (int i = 0; i < nind; i++) se += "&nbsp;";
            // The anchor's href joins the class name and key with a colon, the same form
            // ToTagString places after the @ sign.
            s = s + "<P class=\"MsoNormal\"><span>" + se + "<b>*AcuPathEachLow: </b></span><a href=\"ACAcuPathEachLow:" + IDX.ToString() +
                "\">" + IDX.ToString() + "</a></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + se + "&nbsp;&nbsp;<b>LowName: </b>" + System.Net.WebUtility.HtmlEncode(LowName) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + se + "&nbsp;&nbsp;<b>LowCirculate: </b>" + System.Net.WebUtility.HtmlEncode(LowCirculate) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + se + "&nbsp;&nbsp;<b>LowBasePoint: </b>" + System.Net.WebUtility.HtmlEncode(LowBasePoint) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + se + "&nbsp;&nbsp;<b>LowJoinPoint: </b>" + System.Net.WebUtility.HtmlEncode(LowJoinPoint) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + se + "&nbsp;&nbsp;<b>LowFootNote: </b>" + System.Net.WebUtility.HtmlEncode(LowFootNote) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + se + "&nbsp;&nbsp;<b>LowExplain: </b>" + System.Net.WebUtility.HtmlEncode(LowExplain) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + se + "&nbsp;&nbsp;<b>LowSymptom: </b>" + System.Net.WebUtility.HtmlEncode(LowSymptom) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + se + "&nbsp;&nbsp;<b>LowFootNote2: </b>" + System.Net.WebUtility.HtmlEncode(LowFootNote2) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + se + "&nbsp;&nbsp;<b>LowExplain2: </b>" + System.Net.WebUtility.HtmlEncode(LowExplain2) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + se + "&nbsp;&nbsp;<b>LowNote: </b>" + System.Net.WebUtility.HtmlEncode(LowNote) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + se + "&nbsp;&nbsp;<b>LowPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(LowPictureFile) + "</span></P>";
            s = s + "<P class=\"MsoNormal\"><span>" + se + "&nbsp;&nbsp;<b>LowVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(LowVideoFile) + "</span></P>";
            if (next != null)
                s += next.ToHTML(nind);
            return (s);

        }
        /// <summary>
        /// Builds indented text whose first line carries a tag of the form
        /// "&lt;&lt;7@ACAcuPathEachLow:7&gt;&gt;" for IDX 7, followed by one line per content
        /// field. Unlike ToString, no blank line separates nodes. A node whose IDX is not positive
        /// returns "" and ends the chain's output.
        /// </summary>
        public string ToTagString(int nind)
        {
            string s = "";
            if (!(IDX > 0)) return (s);

            string se = "";
            for (int i = 0; i < nind; i++) se += " ";
            s = s + se + "*AcuPathEachLow:<<" + IDX.ToString() + "@ACAcuPathEachLow:" + IDX.ToString() + ">>\r\n";
            s = s + se + "  LowName: " + LowName + "\r\n";
            s = s + se + "  LowCirculate: " + LowCirculate + "\r\n";
            s = s + se + "  LowBasePoint: " + LowBasePoint + "\r\n";
            s = s + se + "  LowJoinPoint: " + LowJoinPoint + "\r\n";
            s = s + se + "  LowFootNote: " + LowFootNote + "\r\n";
            s = s + se + "  LowExplain: " + LowExplain + "\r\n";
            s = s + se + "  LowSymptom: " + LowSymptom + "\r\n";
            s = s + se + "  LowFootNote2: " + LowFootNote2 + "\r\n";
            s = s + se + "  LowExplain2: " + LowExplain2 + "\r\n";
            s = s + se + "  LowNote: " + LowNote + "\r\n";
            s = s + se + "  LowPictureFile: " + LowPictureFile + "\r\n";
            s = s + se + "  LowVideoFile: " + LowVideoFile + "\r\n";
            if (next != null)
                s += next.ToTagString(nind);

            return (s);
        }
    }
}
