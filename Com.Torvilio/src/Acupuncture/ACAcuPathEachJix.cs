/*
 * Maps one row of the AcuPathEachJix table onto an object and chains rows into a singly linked
 * list through next, so most methods act on this node and every node after it. Loading methods
 * fill this node with the first row and append new nodes for later rows. GetDBbySql and its list
 * overload read every column, and the GetDBHead family reads only the 13 head columns. Saving
 * methods (AddDB, EditDB, DeleteDB) walk the chain, call a stored procedure once per node on a
 * fresh SqlConnection, and write the returned key back into IDX. ToXML, ToString, ToHTML and
 * ToTagString render the chain by recursing through next, and XCopy copies another chain field by
 * field.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Acupuncture
{
    [Serializable]
    public partial class ACAcuPathEachJix
    {
        /// <summary>
        /// Key of the row; it stays 0 until a load or a save sets it, and ToString, ToHTML,
        /// ToTagString and DeleteDB treat 0 or less as no record.
        /// </summary>
        public int IDX;  // @

        public int XSource_IDX;  // @
        /// <summary>
        /// Parent key; AddDB and EditDB copy the head node's value onto every node before saving,
        /// and GetParentData and GetParentStr do nothing when it is 0 or less.
        /// </summary>
        public int XParent_IDX;  // @
        /// <summary>
        /// Left null by the constructor; AddDB and EditDB fill it with a default table name when it
        /// is null or empty, before the parameters are built.
        /// </summary>
        public string XParent_TBL; 
        public string XParent_OBJ;
        /// <summary>
        /// Nullable so a loaded NULL column can be represented; ToXML and ToString skip the value
        /// when it is null.
        /// </summary>
        public DateTime? XCreateTime;  // @
        public DateTime? XTime;  // @
        public string XOwner;  // @
        public int XReadPrvg;  // @
        public int XWritePrvg;  // @
        /// <summary>
        /// The queries in this file that filter by current rows test this column for 1; the
        /// constructor takes its value from MDGVar.XCurrent.Current.
        /// </summary>
        public int XCurrent;  // @
        /// <summary>
        /// GetDBHeadbySql adds RecordStatusEnum.HeaderOnly to the stored value, so a head-only load
        /// gives a different number here than a full load of the same row.
        /// </summary>
        public int XStatus;  // @

        /// <summary>
        /// The name that FindByName, both FindByJixName overloads and GetDisplayStr search for or
        /// show.
        /// </summary>
        public string JixName;  // @
        /// <summary>
        /// Sent and stored as NText; FindByName compares it together with JixName to decide whether
        /// a row already exists.
        /// </summary>
        public string JixCirculate;  // @
        public string JixBasePoint;  // @
        public string JixJoinPoint;  // @
        public string JixFootNote;  // @
        public string JixExplain;  // @
        public string JixSymptom;  // @
        public string JixFootNote2;  // @
        public string JixExplain2;  // @
        public string JixNote;  // @
        public string JixPictureFile;
        public string JixVideoFile;

        /// <summary>
        /// Next record in the chain; null on the last node. Load methods link extra rows here, and
        /// the save, copy and render methods follow it.
        /// </summary>
        public ACAcuPathEachJix next;

        /// <summary>
        /// Filled only by GetParentData, and only when XParent_IDX is above 0; otherwise it stays
        /// null.
        /// </summary>
        public ACAcuPathEachSubSection aParent = null;

        /// <summary>
        /// Stamps both times with the local clock, takes owner, privileges and current flag from
        /// MDGVar, and marks the record active; IDX, the parent fields, the text fields and next
        /// keep their defaults.
        /// </summary>
        public ACAcuPathEachJix()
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
        /// Repeats the constructor's stamping on an existing object; IDX, the parent fields, the
        /// text fields and next are left as they are.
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
        /// Loads the parent sub-section through its own GetDB, passing the same level arguments;
        /// with XParent_IDX of 0 or less, aParent is left as it was.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new ACAcuPathEachSubSection();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        public string GetParentStr(string connStr)
        {
            // No parent key gives an empty string without touching the database.
            if (XParent_IDX <= 0) return "";
            ACAcuPathEachSubSection aBP = new ACAcuPathEachSubSection();
            // A fresh ACAcuPathEachSubSection is used just to look up the display text of the
            // parent row.
            return aBP.GetDisplayStr(connStr, XParent_IDX);
        }
        /// <summary>
        /// Builds XML for this node and, when iOne is 0, for every later node by recursion. Each
        /// node becomes an ACAcuPathEachJix element holding one self-closing ACAcuPathEachJixtop
        /// element whose attributes are the fields. IDX is always written, and the bookkeeping
        /// fields only when iHead is above 0.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            // iHead: 0 - head; 1 - no head; 2 - req head only
            string strX = "";
            // The wrapper element is written only when sTag is non-empty; the recursive call below
            // passes an empty tag, so the wrapper surrounds the whole chain once.
            if (sTag != "" && sTag != null)
            {
                strX += "<" + sTag + "> ";
            }

            strX += "<ACAcuPathEachJix> ";

            strX += "<ACAcuPathEachJixtop ";
            strX += "IDX='" + this.IDX.ToString() + "' ";

            // Any iHead above 0 adds the bookkeeping attributes; at 0 only IDX precedes the text
            // fields.
            if (iHead > 0)
            {
                strX += "XSource_IDX='" + this.XSource_IDX.ToString() + "' ";
                strX += "XParent_IDX='" + this.XParent_IDX.ToString() + "' ";
                strX += "XParent_TBL='" + this.XParent_TBL + "' ";
                strX += "XParent_OBJ='" + this.XParent_OBJ + "' ";
                // Nullable times are written only when set; their text comes from
                // DateTime.ToString and so follows the current culture.
                if (XCreateTime != null)
                    strX += "XCreateTime='" + this.XCreateTime.ToString() + "' ";
                if (XTime != null)
                    strX += "XTime='" + this.XTime.ToString() + "' ";
                if (XOwner != null)
                    strX += "XOwner='" + this.XOwner + "' ";
                strX += "XReadPrvg='" + this.XReadPrvg.ToString() + "' ";
                strX += "XWritePrvg='" + this.XWritePrvg.ToString() + "' ";
                strX += "XCurrent='" + this.XCurrent.ToString() + "' ";
                strX += "XStatus='" + this.XStatus.ToString() + "' ";
            }

            // Text fields pass through SecurityElement.Escape, so quotes, ampersands and angle
            // brackets in content cannot end the single-quoted attribute early; null fields are
            // left out rather than written empty.
            if (JixName != null)
                strX += "JixName='" + SecurityElement.Escape(this.JixName) + "' ";
            if (JixCirculate != null)
                strX += "JixCirculate='" + SecurityElement.Escape(this.JixCirculate) + "' ";
            if (JixBasePoint != null)
                strX += "JixBasePoint='" + SecurityElement.Escape(this.JixBasePoint) + "' ";
            if (JixJoinPoint != null)
                strX += "JixJoinPoint='" + SecurityElement.Escape(this.JixJoinPoint) + "' ";
            if (JixFootNote != null)
                strX += "JixFootNote='" + SecurityElement.Escape(this.JixFootNote) + "' ";
            if (JixExplain != null)
                strX += "JixExplain='" + SecurityElement.Escape(this.JixExplain) + "' ";
            if (JixSymptom != null)
                strX += "JixSymptom='" + SecurityElement.Escape(this.JixSymptom) + "' ";
            if (JixFootNote2 != null)
                strX += "JixFootNote2='" + SecurityElement.Escape(this.JixFootNote2) + "' ";
            if (JixExplain2 != null)
                strX += "JixExplain2='" + SecurityElement.Escape(this.JixExplain2) + "' ";
            if (JixNote != null)
                strX += "JixNote='" + SecurityElement.Escape(this.JixNote) + "' ";
            if (JixPictureFile != null)
                strX += "JixPictureFile='" + SecurityElement.Escape(this.JixPictureFile) + "' ";
            if (JixVideoFile != null)
                strX += "JixVideoFile='" + SecurityElement.Escape(this.JixVideoFile) + "' ";

            // Closes the attribute element; the outer element closes right after, so each node
            // yields exactly one attribute element.
            strX += "/>";

            strX += "</ACAcuPathEachJix> ";

            // Any nonzero iOne renders this node alone, whatever the chain holds.
            if (iOne == 0 && next != null)
                strX += " " + next.ToXML(iOne, "", iHead);

            if (sTag != "" && sTag != null)
            {
                strX += "</" + sTag + "> ";
            }

            return strX;
        }
        /// <summary>
        /// Inserts every node of the chain through the AcuPathEachJixAdd procedure, one connection
        /// and one call per node, and stores each procedure return value in that node's IDX. It
        /// returns the first positive return value. For returns 12 then 13 it gives 12, for 0 then
        /// 13 it gives 13, and if none is positive it gives the last one.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            // Holds the key that is returned; see the rule at the end of the loop.
            int iPost = 0;
            int RetVal = 0;
            string myQuery = "";
            for (ACAcuPathEachJix X = this; X != null; X = X.next)
            {
                // Every node is saved under the head node's parent key, overriding whatever key
                // later nodes held.
                X.XParent_IDX = XParent_IDX;

                // Each node gets its own connection and command, opened and closed around its
                // single call.
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("AcuPathEachJixAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                // The procedure's return value carries the new key and is read after
                // ExecuteNonQuery completes.
                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);

                // Defaults are applied before the parameters are built, so the stored row names a
                // parent table and object even when the caller left them empty.
                if (String.IsNullOrEmpty(X.XParent_TBL)) X.XParent_TBL = "AcuPathEachSubSection";
                if (String.IsNullOrEmpty(X.XParent_OBJ)) X.XParent_OBJ = "ACAcuPathEachSubSection";

                // XSource_IDX
                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                // Integer fields are sent as they are; an unset source key goes as 0, not NULL.
                parameterXSource_IDX.Value = X.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);

                // XParent_IDX
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = X.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);

                // XParent_TBL
                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (X.XParent_TBL == null)
                    parameterXParent_TBL.Value = DBNull.Value;
                else
                    parameterXParent_TBL.Value = X.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);

                // XParent_OBJ
                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (X.XParent_OBJ == null)
                    parameterXParent_OBJ.Value = DBNull.Value;
                else
                    parameterXParent_OBJ.Value = X.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);

                // XCreateTime
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                // A null time is sent as DBNull rather than a default date.
                if (X.XCreateTime == null)
                    parameterXCreateTime.Value = DBNull.Value;
                else
                    parameterXCreateTime.Value = X.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);

                // XTime
                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (X.XTime == null)
                    parameterXTime.Value = DBNull.Value;
                else
                    parameterXTime.Value = X.XTime;
                myCommand.Parameters.Add(parameterXTime);

                // XOwner
                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (X.XOwner == null)
                    parameterXOwner.Value = DBNull.Value;
                else
                    parameterXOwner.Value = X.XOwner;
                myCommand.Parameters.Add(parameterXOwner);

                // XReadPrvg
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = X.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);

                // XWritePrvg
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = X.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);

                // XCurrent
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = X.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);

                // XStatus
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = X.XStatus;
                myCommand.Parameters.Add(parameterXStatus);

                // JixName
                SqlParameter parameterJixName = new SqlParameter("@JixName", SqlDbType.NVarChar, 256);
                // The name parameter is NVarChar of size 256, and SqlParameter truncates a longer
                // value to that size when it is sent.
                if (X.JixName == null)
                    parameterJixName.Value = DBNull.Value;
                else
                    parameterJixName.Value = X.JixName;
                myCommand.Parameters.Add(parameterJixName);

                // JixCirculate
                SqlParameter parameterJixCirculate = new SqlParameter("@JixCirculate", SqlDbType.NText);
                // JixCirculate goes as NText with no size, the type FindByName has to CAST before
                // comparing it.
                if (X.JixCirculate == null)
                    parameterJixCirculate.Value = DBNull.Value;
                else
                    parameterJixCirculate.Value = X.JixCirculate;
                myCommand.Parameters.Add(parameterJixCirculate);

                // JixBasePoint
                SqlParameter parameterJixBasePoint = new SqlParameter("@JixBasePoint", SqlDbType.NVarChar, 2048);
                // JixBasePoint and JixJoinPoint are limited to 2048 characters by their parameter
                // size.
                if (X.JixBasePoint == null)
                    parameterJixBasePoint.Value = DBNull.Value;
                else
                    parameterJixBasePoint.Value = X.JixBasePoint;
                myCommand.Parameters.Add(parameterJixBasePoint);

                // JixJoinPoint
                SqlParameter parameterJixJoinPoint = new SqlParameter("@JixJoinPoint", SqlDbType.NVarChar, 2048);
                if (X.JixJoinPoint == null)
                    parameterJixJoinPoint.Value = DBNull.Value;
                else
                    parameterJixJoinPoint.Value = X.JixJoinPoint;
                myCommand.Parameters.Add(parameterJixJoinPoint);

                // JixFootNote
                SqlParameter parameterJixFootNote = new SqlParameter("@JixFootNote", SqlDbType.NText);
                // The note and explanation fields are NText like JixCirculate, so they carry no
                // length limit on the client side.
                if (X.JixFootNote == null)
                    parameterJixFootNote.Value = DBNull.Value;
                else
                    parameterJixFootNote.Value = X.JixFootNote;
                myCommand.Parameters.Add(parameterJixFootNote);

                // JixExplain
                SqlParameter parameterJixExplain = new SqlParameter("@JixExplain", SqlDbType.NText);
                if (X.JixExplain == null)
                    parameterJixExplain.Value = DBNull.Value;
                else
                    parameterJixExplain.Value = X.JixExplain;
                myCommand.Parameters.Add(parameterJixExplain);

                // JixSymptom
                SqlParameter parameterJixSymptom = new SqlParameter("@JixSymptom", SqlDbType.NText);
                if (X.JixSymptom == null)
                    parameterJixSymptom.Value = DBNull.Value;
                else
                    parameterJixSymptom.Value = X.JixSymptom;
                myCommand.Parameters.Add(parameterJixSymptom);

                // JixFootNote2
                SqlParameter parameterJixFootNote2 = new SqlParameter("@JixFootNote2", SqlDbType.NText);
                if (X.JixFootNote2 == null)
                    parameterJixFootNote2.Value = DBNull.Value;
                else
                    parameterJixFootNote2.Value = X.JixFootNote2;
                myCommand.Parameters.Add(parameterJixFootNote2);

                // JixExplain2
                SqlParameter parameterJixExplain2 = new SqlParameter("@JixExplain2", SqlDbType.NText);
                if (X.JixExplain2 == null)
                    parameterJixExplain2.Value = DBNull.Value;
                else
                    parameterJixExplain2.Value = X.JixExplain2;
                myCommand.Parameters.Add(parameterJixExplain2);

                // JixNote
                SqlParameter parameterJixNote = new SqlParameter("@JixNote", SqlDbType.NText);
                if (X.JixNote == null)
                    parameterJixNote.Value = DBNull.Value;
                else
                    parameterJixNote.Value = X.JixNote;
                myCommand.Parameters.Add(parameterJixNote);

                // JixPictureFile
                SqlParameter parameterJixPictureFile = new SqlParameter("@JixPictureFile", SqlDbType.NVarChar, 1024);
                // Picture and video file names are limited to 1024 characters by their parameter
                // size.
                if (X.JixPictureFile == null)
                    parameterJixPictureFile.Value = DBNull.Value;
                else
                    parameterJixPictureFile.Value = X.JixPictureFile;
                myCommand.Parameters.Add(parameterJixPictureFile);

                // JixVideoFile
                SqlParameter parameterJixVideoFile = new SqlParameter("@JixVideoFile", SqlDbType.NVarChar, 1024);
                if (X.JixVideoFile == null)
                    parameterJixVideoFile.Value = DBNull.Value;
                else
                    parameterJixVideoFile.Value = X.JixVideoFile;
                myCommand.Parameters.Add(parameterJixVideoFile);

                // Execute the command
                myConnection.Open();
                // An exception here ends the loop; earlier nodes stay inserted with their IDX
                // already set.
                myCommand.ExecuteNonQuery();
                myConnection.Close();

                // Get back IDX
                RetVal = (int)parameterReturnValue.Value;
                // The return value overwrites IDX, so after the loop each node holds the key the
                // procedure gave it.
                X.IDX = RetVal;
                if (fChild)
                {
                }
                // iPost is replaced on every pass until it holds a positive value, and after that
                // it is kept.
                if (iPost <= 0) iPost = RetVal;
            }
            return iPost;
        }
        /// <summary>
        /// Sends iIDX, iCurrent and iStatus to the procedure. An iIDX of 0 or less
        /// returns 0 without calling the procedure.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;

            SqlConnection myConnection = new SqlConnection(connStr);
            // AcuPathEachJixCopy receives only the key and the two flags; the object's own fields
            // play no part.
            SqlCommand myCommand = new SqlCommand("AcuPathEachJixCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameterReturnValue.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(parameterReturnValue);

            // IDX
            SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            parameterIDX.Value = iIDX;
            myCommand.Parameters.Add(parameterIDX);

            // XCurrent
            SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parameterXCurrent.Value = iCurrent;
            myCommand.Parameters.Add(parameterXCurrent);

            // XStatus
            SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parameterXStatus.Value = iStatus;
            myCommand.Parameters.Add(parameterXStatus);

            // Execute the command
            myConnection.Open();
            myCommand.ExecuteNonQuery();
            // Read the return value only after ExecuteNonQuery has finished; it is what CopyDB
            // hands back.
            int iRet = (int)parameterReturnValue.Value;

            // Call Close when done reading.
            myConnection.Close();
            return iRet;
        }
        /// <summary>
        /// Looks for a current row under parent iParent whose name and JixCirculate both equal the
        /// given text. It returns that row's IDX, or 0 when none matches, because the fresh
        /// object's IDX is then never set. With several matches, the first row read wins.
        /// </summary>
        public int FindByName(string connStr, string sName, string sContent, int iParent)
        {
            // A null name becomes an empty string, and its single quotes are doubled before it
            // goes into the N'...' literal. The ntext column is cast to NVARCHAR(MAX) because SQL
            // Server does not compare ntext with the = operator.
            string myQuery = "SELECT * from [AcuPathEachJix] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() +
                " AND [JixName] = N'" + (sName ?? "").Replace("'", "''") + "' AND CAST([JixCirculate] AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sContent) + "'";
            ACAcuPathEachJix aP = new ACAcuPathEachJix();
            // Passing 0 and -1 as levels matches what the other lookups in this file use.
            aP.GetDBbySql(connStr, myQuery, 0, -1);
            return aP.IDX;
        }
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            ACAcuPathEachJix X = this;
            int RetVal = 0;
            int iPost = 0;
            string myQuery = "";
            for (X = this; X != null; X = X.next)
            {
                // As in AddDB, the head's parent key is forced onto every node, and the FindByName
                // lookup on the next line uses that key.
                X.XParent_IDX = XParent_IDX;
                if (fCheckName) X.IDX = FindByName(connStr, X.JixName, X.JixCirculate, X.XParent_IDX);

                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection2 = new SqlConnection(connStr);

                myQuery = "AcuPathEachJixAdd";
                // For example, IDX 0 after the lookup selects the Add procedure, and IDX 41
                // selects Edit with @IDX 41.
                if (X.IDX > 0) myQuery = "AcuPathEachJixEdit";
                // The command runs on myConnection2, which is opened and closed around this node's
                // call.
                SqlCommand myCommand = new SqlCommand(myQuery, myConnection2);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);


                // The same parent defaults as AddDB are applied before the parameters are built.
                if (String.IsNullOrEmpty(X.XParent_TBL)) X.XParent_TBL = "AcuPathEachSubSection";
                if (String.IsNullOrEmpty(X.XParent_OBJ)) X.XParent_OBJ = "ACAcuPathEachSubSection";

                // XSource_IDX
                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = X.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);

                // XParent_IDX
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = X.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);

                // XParent_TBL
                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (X.XParent_TBL == null)
                    parameterXParent_TBL.Value = DBNull.Value;
                else
                    parameterXParent_TBL.Value = X.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);

                // XParent_OBJ
                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (X.XParent_OBJ == null)
                    parameterXParent_OBJ.Value = DBNull.Value;
                else
                    parameterXParent_OBJ.Value = X.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);

                // XCreateTime
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (X.XCreateTime == null)
                    parameterXCreateTime.Value = DBNull.Value;
                else
                    parameterXCreateTime.Value = X.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);

                // XTime
                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (X.XTime == null)
                    parameterXTime.Value = DBNull.Value;
                else
                    parameterXTime.Value = X.XTime;
                myCommand.Parameters.Add(parameterXTime);

                // XOwner
                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (X.XOwner == null)
                    parameterXOwner.Value = DBNull.Value;
                else
                    parameterXOwner.Value = X.XOwner;
                myCommand.Parameters.Add(parameterXOwner);

                // XReadPrvg
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = X.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);

                // XWritePrvg
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = X.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);

                // XCurrent
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = X.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);

                // XStatus
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = X.XStatus;
                myCommand.Parameters.Add(parameterXStatus);

                // JixName
                SqlParameter parameterJixName = new SqlParameter("@JixName", SqlDbType.NVarChar, 256);
                if (X.JixName == null)
                    parameterJixName.Value = DBNull.Value;
                else
                    parameterJixName.Value = X.JixName;
                myCommand.Parameters.Add(parameterJixName);

                // JixCirculate
                SqlParameter parameterJixCirculate = new SqlParameter("@JixCirculate", SqlDbType.NText);
                if (X.JixCirculate == null)
                    parameterJixCirculate.Value = DBNull.Value;
                else
                    parameterJixCirculate.Value = X.JixCirculate;
                myCommand.Parameters.Add(parameterJixCirculate);

                // JixBasePoint
                SqlParameter parameterJixBasePoint = new SqlParameter("@JixBasePoint", SqlDbType.NVarChar, 2048);
                if (X.JixBasePoint == null)
                    parameterJixBasePoint.Value = DBNull.Value;
                else
                    parameterJixBasePoint.Value = X.JixBasePoint;
                myCommand.Parameters.Add(parameterJixBasePoint);

                // JixJoinPoint
                SqlParameter parameterJixJoinPoint = new SqlParameter("@JixJoinPoint", SqlDbType.NVarChar, 2048);
                if (X.JixJoinPoint == null)
                    parameterJixJoinPoint.Value = DBNull.Value;
                else
                    parameterJixJoinPoint.Value = X.JixJoinPoint;
                myCommand.Parameters.Add(parameterJixJoinPoint);

                // JixFootNote
                SqlParameter parameterJixFootNote = new SqlParameter("@JixFootNote", SqlDbType.NText);
                if (X.JixFootNote == null)
                    parameterJixFootNote.Value = DBNull.Value;
                else
                    parameterJixFootNote.Value = X.JixFootNote;
                myCommand.Parameters.Add(parameterJixFootNote);

                // JixExplain
                SqlParameter parameterJixExplain = new SqlParameter("@JixExplain", SqlDbType.NText);
                if (X.JixExplain == null)
                    parameterJixExplain.Value = DBNull.Value;
                else
                    parameterJixExplain.Value = X.JixExplain;
                myCommand.Parameters.Add(parameterJixExplain);

                // JixSymptom
                SqlParameter parameterJixSymptom = new SqlParameter("@JixSymptom", SqlDbType.NText);
                if (X.JixSymptom == null)
                    parameterJixSymptom.Value = DBNull.Value;
                else
                    parameterJixSymptom.Value = X.JixSymptom;
                myCommand.Parameters.Add(parameterJixSymptom);

                // JixFootNote2
                SqlParameter parameterJixFootNote2 = new SqlParameter("@JixFootNote2", SqlDbType.NText);
                if (X.JixFootNote2 == null)
                    parameterJixFootNote2.Value = DBNull.Value;
                else
                    parameterJixFootNote2.Value = X.JixFootNote2;
                myCommand.Parameters.Add(parameterJixFootNote2);

                // JixExplain2
                SqlParameter parameterJixExplain2 = new SqlParameter("@JixExplain2", SqlDbType.NText);
                if (X.JixExplain2 == null)
                    parameterJixExplain2.Value = DBNull.Value;
                else
                    parameterJixExplain2.Value = X.JixExplain2;
                myCommand.Parameters.Add(parameterJixExplain2);

                // JixNote
                SqlParameter parameterJixNote = new SqlParameter("@JixNote", SqlDbType.NText);
                if (X.JixNote == null)
                    parameterJixNote.Value = DBNull.Value;
                else
                    parameterJixNote.Value = X.JixNote;
                myCommand.Parameters.Add(parameterJixNote);

                // JixPictureFile
                SqlParameter parameterJixPictureFile = new SqlParameter("@JixPictureFile", SqlDbType.NVarChar,1024);
                if (X.JixPictureFile == null)
                    parameterJixPictureFile.Value = DBNull.Value;
                else
                    parameterJixPictureFile.Value = X.JixPictureFile;
                myCommand.Parameters.Add(parameterJixPictureFile);

                // JixVideoFile
                SqlParameter parameterJixVideoFile = new SqlParameter("@JixVideoFile", SqlDbType.NVarChar, 1024);
                if (X.JixVideoFile == null)
                    parameterJixVideoFile.Value = DBNull.Value;
                else
                    parameterJixVideoFile.Value = X.JixVideoFile;
                myCommand.Parameters.Add(parameterJixVideoFile);

                // Only the edit call gets @IDX, matching the procedure chosen above; the add call
                // sends no key.
                if (X.IDX > 0)
                {
                    SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    parameterIDX.Value = X.IDX;
                    myCommand.Parameters.Add(parameterIDX);
                }

                // Execute the command
                myConnection2.Open();
                myCommand.ExecuteNonQuery();
                // As in AddDB, an exception here stops the walk with earlier nodes already saved.
                myConnection2.Close();

                // Get back IDX
                RetVal = (int)parameterReturnValue.Value;
                if (fChild)
                {
                }
                // Same rule as AddDB: the first positive return value is the one kept.
                if (iPost <= 0) iPost = RetVal;

                // After an edit, the node's IDX becomes whatever the Edit procedure returns, not
                // the key it was sent with.
                X.IDX = RetVal;
            }
            // Logs the procedure name of the last node, the head node's JixName and the returned
            // key to the console.
            Console.WriteLine("ACAcuPathEachJix {0} {1}  => {2}", myQuery, JixName, iPost);
            return iPost;

        }
        /// <summary>
        /// Deletes each node through AcuPathEachJixDelete, one connection per node. The walk stops
        /// at the first node whose IDX is 0 or less and returns 0, leaving earlier nodes deleted. A
        /// result of 1 means every node in the chain was sent.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (ACAcuPathEachJix X = this; X != null; X = X.next)
            {
                if (fChild)
                {
                }
                if (X.IDX <= 0)
                    return 0;


                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("AcuPathEachJixDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);

                // Only the key is sent; the procedure decides what deleting a row means.
                SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                parameterIDX.Value = X.IDX;
                myCommand.Parameters.Add(parameterIDX);

                // Execute the command
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            return 1;
        }
        /// <summary>
        /// Returns the key as text, followed by ' : ' and the name for each current row found. Key
        /// 7 with no current row gives '7', and a current row named Foo gives '7 : Foo'. A NULL
        /// name adds nothing.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string sReturn = iID.ToString();
            // The key is an int, so only digits enter the query text.
            string myQuery = "SELECT JixName FROM AcuPathEachJix WHERE XCurrent=1 AND IDX=" + iID.ToString();

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                // (1) JixName
                if (!myReader.IsDBNull(0))
                    sReturn += " : " + myReader.GetString(0);

            }
            myReader.Close();
            myConnection.Close();
            return sReturn;
        }
        /// <summary>
        /// Loads the row with key iID into this node, linking extra nodes if the query returns more
        /// rows. With no row, this object is left unchanged, and 1 is returned either way.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Unlike the parent queries, this one does not filter on XCurrent, so retired rows
            // load too.
            string myQuery = "SELECT * FROM AcuPathEachJix WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Selects row iID and every other row with the same XPARENT_IDX, with no XCurrent filter,
        /// and links them all into this chain through GetDBbySql; returns 1 whether or not rows
        /// were found.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            // The subquery finds the parent of iID, and the IDX != condition keeps row iID from
            // appearing twice in the UNION ALL.
            string myQuery = "SELECT * FROM AcuPathEachJix WHERE IDX=" + iID.ToString() +
            " UNION ALL SELECT * FROM AcuPathEachJix WHERE XPARENT_IDX IN " +
            " (SELECT XPARENT_IDX FROM AcuPathEachJix WHERE IDX=" + iID.ToString() +
            ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the current rows of parent iPar; the first goes into this node and the rest follow
        /// through next.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from AcuPathEachJix where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Runs myQuery and turns its rows into the chain: the first row fills this node, and each
        /// later row fills a new node linked after the previous one. Columns are read by position 0
        /// to 23, so the query must return the table's columns in exactly this order. A NULL column
        /// leaves the field as it was: the earlier value for this node, and the constructor's
        /// defaults for new nodes.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuPathEachJix X;
            ACAcuPathEachJix oldX = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nCnt = 0;
            while (myReader.Read())
            {
                // Reusing this for the first row lets callers keep their reference to the head of
                // the chain.
                if (nCnt == 0)
                    X = this;
                else
                    X = new ACAcuPathEachJix();

                nCnt++;
                // Linking happens before the fields are filled, so each new node is in the chain
                // as soon as its row is read.
                if (oldX != null) oldX.next = X;

                // (1) IDX
                if (!myReader.IsDBNull(0))
                    X.IDX = myReader.GetInt32(0);
                // (2) XSource_IDX
                if (!myReader.IsDBNull(1))
                    X.XSource_IDX = myReader.GetInt32(1);
                // (3) XParent_IDX
                if (!myReader.IsDBNull(2))
                    X.XParent_IDX = myReader.GetInt32(2);
                // (4) XParent_TBL
                if (!myReader.IsDBNull(3))
                    X.XParent_TBL = myReader.GetString(3);
                // (5) XParent_OBJ
                if (!myReader.IsDBNull(4))
                    X.XParent_OBJ = myReader.GetString(4);
                // (6) XCreateTime
                if (!myReader.IsDBNull(5))
                    X.XCreateTime = myReader.GetDateTime(5);
                // (7) XTime
                if (!myReader.IsDBNull(6))
                    X.XTime = myReader.GetDateTime(6);
                // (8) XOwner
                if (!myReader.IsDBNull(7))
                    X.XOwner = myReader.GetString(7);
                // (9) XReadPrvg
                if (!myReader.IsDBNull(8))
                    X.XReadPrvg = myReader.GetInt32(8);
                // (10) XWritePrvg
                if (!myReader.IsDBNull(9))
                    X.XWritePrvg = myReader.GetInt32(9);
                // (11) XCurrent
                if (!myReader.IsDBNull(10))
                    X.XCurrent = myReader.GetInt32(10);
                // (12) XStatus
                if (!myReader.IsDBNull(11))
                    X.XStatus = myReader.GetInt32(11);

                // (13) JixName
                if (!myReader.IsDBNull(12))
                    X.JixName = myReader.GetString(12);
                // (14) JixCirculate
                if (!myReader.IsDBNull(13))
                    X.JixCirculate = myReader.GetString(13);
                // (15) JixBasePoint
                if (!myReader.IsDBNull(14))
                    X.JixBasePoint = myReader.GetString(14);
                // (16) JixJoinPoint
                if (!myReader.IsDBNull(15))
                    X.JixJoinPoint = myReader.GetString(15);
                // (17) JixFootNote
                if (!myReader.IsDBNull(16))
                    X.JixFootNote = myReader.GetString(16);
                // (18) JixExplain
                if (!myReader.IsDBNull(17))
                    X.JixExplain = myReader.GetString(17);
                // (19) JixSymptom
                if (!myReader.IsDBNull(18))
                    X.JixSymptom = myReader.GetString(18);
                // (20) JixFootNote2
                if (!myReader.IsDBNull(19))
                    X.JixFootNote2 = myReader.GetString(19);
                // (21) JixExplain2
                if (!myReader.IsDBNull(20))
                    X.JixExplain2 = myReader.GetString(20);
                // (22) JixNote
                if (!myReader.IsDBNull(21))
                    X.JixNote = myReader.GetString(21);
                // (23) JixPictureFile
                if (!myReader.IsDBNull(22))
                    X.JixPictureFile = myReader.GetString(22);
                // (24) JixVideoFile
                if (!myReader.IsDBNull(23))
                    X.JixVideoFile = myReader.GetString(23);
                // oldX moves to the node just filled, so the next row links after it.
                oldX = X;
            }
            // With no rows, this node and its next are left untouched, and 1 is still returned.
            myReader.Close();
            myConnection.Close();

            return 1;
        }

        /// <summary>
        /// Lists the 13 head columns in the order GetDBHeadbySql reads them; the GetDBHead queries
        /// below spell out the same list.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "AcuPathEachJix.IDX,AcuPathEachJix.XSource_IDX,AcuPathEachJix.XParent_IDX,AcuPathEachJix.XParent_TBL,AcuPathEachJix.XParent_OBJ,AcuPathEachJix.XCreateTime,AcuPathEachJix.XTime,AcuPathEachJix.XOwner,AcuPathEachJix.XReadPrvg,AcuPathEachJix.XWritePrvg,AcuPathEachJix.XCurrent,AcuPathEachJix.XStatus,AcuPathEachJix.JixName";
        }
        /// <summary>
        /// Loads only the head columns of row iID; the text fields other than JixName keep their
        /// previous values.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT AcuPathEachJix.IDX,AcuPathEachJix.XSource_IDX,AcuPathEachJix.XParent_IDX,AcuPathEachJix.XParent_TBL,AcuPathEachJix.XParent_OBJ,AcuPathEachJix.XCreateTime,AcuPathEachJix.XTime,AcuPathEachJix.XOwner,AcuPathEachJix.XReadPrvg,AcuPathEachJix.XWritePrvg,AcuPathEachJix.XCurrent,AcuPathEachJix.XStatus,AcuPathEachJix.JixName FROM AcuPathEachJix WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Head-only load of the current rows of parent iPar.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT AcuPathEachJix.IDX,AcuPathEachJix.XSource_IDX,AcuPathEachJix.XParent_IDX,AcuPathEachJix.XParent_TBL,AcuPathEachJix.XParent_OBJ,AcuPathEachJix.XCreateTime,AcuPathEachJix.XTime,AcuPathEachJix.XOwner,AcuPathEachJix.XReadPrvg,AcuPathEachJix.XWritePrvg,AcuPathEachJix.XCurrent,AcuPathEachJix.XStatus,AcuPathEachJix.JixName from AcuPathEachJix where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is appended right after the table name, so it must carry its own WHERE clause,
        /// and the current-row condition is then added with AND. For example, sFilter ' WHERE
        /// XParent_IDX=3' ends the query in 'WHERE XParent_IDX=3 AND AcuPathEachJix.XCurrent = 1'.
        /// A null or empty sFilter gives only the current-row WHERE.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT AcuPathEachJix.IDX,AcuPathEachJix.XSource_IDX,AcuPathEachJix.XParent_IDX,AcuPathEachJix.XParent_TBL,AcuPathEachJix.XParent_OBJ,AcuPathEachJix.XCreateTime,AcuPathEachJix.XTime,AcuPathEachJix.XOwner,AcuPathEachJix.XReadPrvg,AcuPathEachJix.XWritePrvg,AcuPathEachJix.XCurrent,AcuPathEachJix.XStatus,AcuPathEachJix.JixName from AcuPathEachJix ";
            if (sFilter != null && sFilter != "")
                myQuery += sFilter + " AND AcuPathEachJix.XCurrent = 1";
            else
                myQuery += " WHERE AcuPathEachJix.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Here the query already ends in WHERE XCurrent = 1, so sFilter must begin with a
        /// connective such as AND. An nMax above 0 adds TOP n, and IsDistinct adds DISTINCT before
        /// it. With IsDistinct true and nMax 10, the query starts 'SELECT  DISTINCT TOP 10
        /// AcuPathEachJix.IDX,...'.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {// nMax, <=0: ALL
            string myQuery = "SELECT ";
            if (IsDistinct)
                myQuery += " DISTINCT";
            if (nMax > 0)
                myQuery += " TOP " + nMax.ToString();
            // Both branches of the if at the end of this line append the same current-row
            // condition, after sFilter when one is given.
            myQuery += " AcuPathEachJix.IDX,AcuPathEachJix.XSource_IDX,AcuPathEachJix.XParent_IDX,AcuPathEachJix.XParent_TBL,AcuPathEachJix.XParent_OBJ,AcuPathEachJix.XCreateTime,AcuPathEachJix.XTime,AcuPathEachJix.XOwner,AcuPathEachJix.XReadPrvg,AcuPathEachJix.XWritePrvg,AcuPathEachJix.XCurrent,AcuPathEachJix.XStatus,AcuPathEachJix.JixName from AcuPathEachJix WHERE XCurrent = 1 ";if (sFilter != null && sFilter != "")
                myQuery += sFilter + " AND AcuPathEachJix.XCurrent = 1";
            else
                myQuery += " AND AcuPathEachJix.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Replaces every occurrence of $HEADFIELDS in sQuery with the head column list, then loads
        /// the rows as head-only nodes.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", "AcuPathEachJix.IDX,AcuPathEachJix.XSource_IDX,AcuPathEachJix.XParent_IDX,AcuPathEachJix.XParent_TBL,AcuPathEachJix.XParent_OBJ,AcuPathEachJix.XCreateTime,AcuPathEachJix.XTime,AcuPathEachJix.XOwner,AcuPathEachJix.XReadPrvg,AcuPathEachJix.XWritePrvg,AcuPathEachJix.XCurrent,AcuPathEachJix.XStatus,AcuPathEachJix.JixName");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }// 注意：需要在Sql查询串中加入`$HEADFIELDS`,例如：' SELECT $HEADFIELDS FROM AcuPathEachJix AS AcuPathEachJix'

        /// <summary>
        /// Same chaining as GetDBbySql, but reads only the 13 head columns, by position 0 to 12, so
        /// the query must return them in GetDBHeadFields order. XStatus becomes the stored status
        /// plus RecordStatusEnum.HeaderOnly. A NULL status column leaves the field unchanged.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuPathEachJix X;
            ACAcuPathEachJix oldX = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nCnt = 0;
            while (myReader.Read())
            {
                if (nCnt == 0)
                    X = this;
                else
                    X = new ACAcuPathEachJix();

                nCnt++;
                // Linking works as in GetDBbySql: the first row fills this node and later rows
                // hang off it.
                if (oldX != null) oldX.next = X;

                // (1) IDX
                if (!myReader.IsDBNull(0))
                    X.IDX = myReader.GetInt32(0);
                // (2) XSource_IDX
                if (!myReader.IsDBNull(1))
                    X.XSource_IDX = myReader.GetInt32(1);
                // (3) XParent_IDX
                if (!myReader.IsDBNull(2))
                    X.XParent_IDX = myReader.GetInt32(2);
                // (4) XParent_TBL
                if (!myReader.IsDBNull(3))
                    X.XParent_TBL = myReader.GetString(3);
                // (5) XParent_OBJ
                if (!myReader.IsDBNull(4))
                    X.XParent_OBJ = myReader.GetString(4);
                // (6) XCreateTime
                if (!myReader.IsDBNull(5))
                    X.XCreateTime = myReader.GetDateTime(5);
                // (7) XTime
                if (!myReader.IsDBNull(6))
                    X.XTime = myReader.GetDateTime(6);
                // (8) XOwner
                if (!myReader.IsDBNull(7))
                    X.XOwner = myReader.GetString(7);
                // (9) XReadPrvg
                if (!myReader.IsDBNull(8))
                    X.XReadPrvg = myReader.GetInt32(8);
                // (10) XWritePrvg
                if (!myReader.IsDBNull(9))
                    X.XWritePrvg = myReader.GetInt32(9);
                // (11) XCurrent
                if (!myReader.IsDBNull(10))
                    X.XCurrent = myReader.GetInt32(10);
                // (12) XStatus
                if (!myReader.IsDBNull(11))
                    X.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;

                // (13) JixName
                if (!myReader.IsDBNull(12))
                    X.JixName = myReader.GetString(12);

                // Text fields other than JixName are never touched here, so a reused node keeps
                // its old content in them.
                oldX = X;
            }
            myReader.Close();
            myConnection.Close();

            return 1;
        }		
        /// <summary>
        /// Same as the overload above, but it also appends each node to aList, which must not be
        /// null. The list is added to, not cleared, and its items are the same objects as the ones
        /// in the chain.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuPathEachJix X;
            ACAcuPathEachJix oldX = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nCnt = 0;
            while (myReader.Read())
            {
                if (nCnt == 0)
                    X = this;
                else
                    X = new ACAcuPathEachJix();

                nCnt++;
                if (oldX != null) oldX.next = X;

                // (1) IDX
                if (!myReader.IsDBNull(0))
                    X.IDX = myReader.GetInt32(0);
                // (2) XSource_IDX
                if (!myReader.IsDBNull(1))
                    X.XSource_IDX = myReader.GetInt32(1);
                // (3) XParent_IDX
                if (!myReader.IsDBNull(2))
                    X.XParent_IDX = myReader.GetInt32(2);
                // (4) XParent_TBL
                if (!myReader.IsDBNull(3))
                    X.XParent_TBL = myReader.GetString(3);
                // (5) XParent_OBJ
                if (!myReader.IsDBNull(4))
                    X.XParent_OBJ = myReader.GetString(4);
                // (6) XCreateTime
                if (!myReader.IsDBNull(5))
                    X.XCreateTime = myReader.GetDateTime(5);
                // (7) XTime
                if (!myReader.IsDBNull(6))
                    X.XTime = myReader.GetDateTime(6);
                // (8) XOwner
                if (!myReader.IsDBNull(7))
                    X.XOwner = myReader.GetString(7);
                // (9) XReadPrvg
                if (!myReader.IsDBNull(8))
                    X.XReadPrvg = myReader.GetInt32(8);
                // (10) XWritePrvg
                if (!myReader.IsDBNull(9))
                    X.XWritePrvg = myReader.GetInt32(9);
                // (11) XCurrent
                if (!myReader.IsDBNull(10))
                    X.XCurrent = myReader.GetInt32(10);
                // (12) XStatus
                if (!myReader.IsDBNull(11))
                    X.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;

                // (13) JixName
                if (!myReader.IsDBNull(12))
                    X.JixName = myReader.GetString(12);

                // The node that goes into the list is the same object that is linked into the
                // chain, so a change made through either one shows in both.
                aList.Add(X);
                oldX = X;
            }
            myReader.Close();
            myConnection.Close();

            return 1;
        }		
        /// <summary>
        /// Full-row version of the list overload: builds the chain as GetDBbySql does, with XStatus
        /// unchanged, and also appends each node to aList.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuPathEachJix X;
            ACAcuPathEachJix oldX = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nCnt = 0;
            while (myReader.Read())
            {
                if (nCnt == 0)
                    X = this;
                else
                    X = new ACAcuPathEachJix();

                nCnt++;
                if (oldX != null) oldX.next = X;

                // (1) IDX
                if (!myReader.IsDBNull(0))
                    X.IDX = myReader.GetInt32(0);
                // (2) XSource_IDX
                if (!myReader.IsDBNull(1))
                    X.XSource_IDX = myReader.GetInt32(1);
                // (3) XParent_IDX
                if (!myReader.IsDBNull(2))
                    X.XParent_IDX = myReader.GetInt32(2);
                // (4) XParent_TBL
                if (!myReader.IsDBNull(3))
                    X.XParent_TBL = myReader.GetString(3);
                // (5) XParent_OBJ
                if (!myReader.IsDBNull(4))
                    X.XParent_OBJ = myReader.GetString(4);
                // (6) XCreateTime
                if (!myReader.IsDBNull(5))
                    X.XCreateTime = myReader.GetDateTime(5);
                // (7) XTime
                if (!myReader.IsDBNull(6))
                    X.XTime = myReader.GetDateTime(6);
                // (8) XOwner
                if (!myReader.IsDBNull(7))
                    X.XOwner = myReader.GetString(7);
                // (9) XReadPrvg
                if (!myReader.IsDBNull(8))
                    X.XReadPrvg = myReader.GetInt32(8);
                // (10) XWritePrvg
                if (!myReader.IsDBNull(9))
                    X.XWritePrvg = myReader.GetInt32(9);
                // (11) XCurrent
                if (!myReader.IsDBNull(10))
                    X.XCurrent = myReader.GetInt32(10);
                // (12) XStatus
                if (!myReader.IsDBNull(11))
                    X.XStatus = myReader.GetInt32(11);

                // (13) JixName
                if (!myReader.IsDBNull(12))
                    X.JixName = myReader.GetString(12);
                // (14) JixCirculate
                if (!myReader.IsDBNull(13))
                    X.JixCirculate = myReader.GetString(13);
                // (15) JixBasePoint
                if (!myReader.IsDBNull(14))
                    X.JixBasePoint = myReader.GetString(14);
                // (16) JixJoinPoint
                if (!myReader.IsDBNull(15))
                    X.JixJoinPoint = myReader.GetString(15);
                // (17) JixFootNote
                if (!myReader.IsDBNull(16))
                    X.JixFootNote = myReader.GetString(16);
                // (18) JixExplain
                if (!myReader.IsDBNull(17))
                    X.JixExplain = myReader.GetString(17);
                // (19) JixSymptom
                if (!myReader.IsDBNull(18))
                    X.JixSymptom = myReader.GetString(18);
                // (20) JixFootNote2
                if (!myReader.IsDBNull(19))
                    X.JixFootNote2 = myReader.GetString(19);
                // (21) JixExplain2
                if (!myReader.IsDBNull(20))
                    X.JixExplain2 = myReader.GetString(20);
                // (22) JixNote
                if (!myReader.IsDBNull(21))
                    X.JixNote = myReader.GetString(21);
                // (23) JixPictureFile
                if (!myReader.IsDBNull(22))
                    X.JixPictureFile = myReader.GetString(22);
                // (24) JixVideoFile
                if (!myReader.IsDBNull(23))
                    X.JixVideoFile = myReader.GetString(23);
                // Nodes go into the list in the order the rows were read; the list is not cleared
                // first.
                aList.Add(X);

                oldX = X;
            }
            myReader.Close();
            myConnection.Close();

            return 1;
        }

        /// <summary>
        /// Appends to aList the IDX, as a boxed int, of every current row with source iSource and
        /// name sValue. The list is not cleared first, and a null sValue searches for an empty
        /// name.
        /// </summary>
        public void FindByJixName(string connStr, string sValue, int iSource, ArrayList aList)
        {
            // The name gets the same quote doubling as in FindByName; iSource is an int, so only
            // digits are concatenated.
            string myQuery = "SELECT IDX from AcuPathEachJix where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND JixName = N'" + (sValue ?? "").Replace("'", "''") + "'";

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                // IDX
                if (!myReader.IsDBNull(0))
                    aList.Add(myReader.GetInt32(0));
            }
            myReader.Close();
            myConnection.Close();
        }
        
        /// <summary>
        /// Loads the matching current rows into this chain. The parent condition is added only for
        /// iParent above 0, so 0 or less searches every parent under the source.
        /// </summary>
        public void FindByJixName(string connStr, string sValue, int iSource, int iParent)
        {
            string myQuery = "SELECT * from AcuPathEachJix where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() +
                (iParent >0 ? string.Format(" AND XParent_IDX=" + iParent.ToString() + "") : "")  +
                " AND JixName = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, myQuery, 0,-1);
        }

        /// <summary>
        /// Walks next to the tail and returns it; on a lone node, it returns this.
        /// </summary>
        public ACAcuPathEachJix GetLast()
        {
            for (ACAcuPathEachJix X = this; X != null; X = X.next)
                if (X.next == null) return X;
            return null;
        }
        /// <summary>
        /// Copies every field except IDX and next from chain bp into this chain: bp's first node
        /// goes into this, and each later node into a new node linked after it. Since IDX is not
        /// copied, this keeps its key, and new nodes start at 0, so EditDB would insert them.
        /// Returns 0 when bp is null, otherwise 1.
        /// </summary>
        public int XCopy(ACAcuPathEachJix bp)
        {
            if (bp == null) return 0;
            int nCnt = 0;
            ACAcuPathEachJix oP = null;
            ACAcuPathEachJix iP = this;
            ACAcuPathEachJix iPost = iP;
            for (ACAcuPathEachJix X = bp; X != null; X = X.next)
            {
                // The first pass writes into this; each later pass creates a node and attaches it
                // to the one filled before.
                if (nCnt != 0)
                {
                    iP = new ACAcuPathEachJix();
                    oP.next = iP;
                }
                nCnt++;

                // (2) XSource_IDX
                iP.XSource_IDX = X.XSource_IDX;
                // (3) XParent_IDX
                iP.XParent_IDX = X.XParent_IDX;
                // (4) XParent_TBL
                iP.XParent_TBL = X.XParent_TBL;
                // (5) XParent_OBJ
                iP.XParent_OBJ = X.XParent_OBJ;
                // (6) XCreateTime
                iP.XCreateTime = X.XCreateTime;
                // (7) XTime
                iP.XTime = X.XTime;
                // (8) XOwner
                iP.XOwner = X.XOwner;
                // (9) XReadPrvg
                iP.XReadPrvg = X.XReadPrvg;
                // (10) XWritePrvg
                iP.XWritePrvg = X.XWritePrvg;
                // (11) XCurrent
                iP.XCurrent = X.XCurrent;
                // (12) XStatus
                iP.XStatus = X.XStatus;

                // (13) JixName
                iP.JixName = X.JixName;
                // (14) JixCirculate
                iP.JixCirculate = X.JixCirculate;
                // (15) JixBasePoint
                iP.JixBasePoint = X.JixBasePoint;
                // (16) JixJoinPoint
                iP.JixJoinPoint = X.JixJoinPoint;
                // (17) JixFootNote
                iP.JixFootNote = X.JixFootNote;
                // (18) JixExplain
                iP.JixExplain = X.JixExplain;
                // (19) JixSymptom
                iP.JixSymptom = X.JixSymptom;
                // (20) JixFootNote2
                iP.JixFootNote2 = X.JixFootNote2;
                // (21) JixExplain2
                iP.JixExplain2 = X.JixExplain2;
                // (22) JixNote
                iP.JixNote = X.JixNote;
                // (23) JixPictureFile
                iP.JixPictureFile = X.JixPictureFile;
                // (24) JixVideoFile
                iP.JixVideoFile = X.JixVideoFile;

                oP = iP;
            }
            return 1;
        }
        /// <summary>
        /// Renders this node as one 'Name: value' line per field, each prefixed by nind spaces, and
        /// follows next with a blank line between nodes. An iopt above 0 adds the bookkeeping
        /// fields. A node with IDX 0 or less yields an empty string and ends the output there. With
        /// nind 2 and IDX 7, the text starts with '  *IDX: 7'.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            // iopt: 1 - if complete object
            string strX = "";
            if (IDX <= 0) return strX;

            string strS = "";
            for (int k = 0; k < nind; k++) strS += " ";

            // (1) IDX
            strX += strS + "*IDX: " + IDX.ToString() + "\r\n";
            // An iopt of 0 or less skips straight to the text fields, keeping only the IDX line
            // from the header part.
            if (iopt > 0)
            {
                // (2) XSource_IDX
                strX += strS + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                // (3) XParent_IDX
                strX += strS + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                // (4) XParent_TBL
                strX += strS + "XParent_TBL: " + XParent_TBL + "\r\n";
                // (5) XParent_OBJ
                strX += strS + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                // (6) XCreateTime
                if (XCreateTime != null)
                    strX += strS + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                // (7) XTime
                if (XTime != null)
                    strX += strS + "XTime: " + XTime.ToString() + "\r\n";
                // (8) XOwner
                if (XOwner != null)
                    strX += strS + "XOwner: " + XOwner + "\r\n";
                // (9) XReadPrvg
                strX += strS + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                // (10) XWritePrvg
                strX += strS + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                // (11) XCurrent
                strX += strS + "XCurrent: " + XCurrent.ToString() + "\r\n";
                // (12) XStatus
                strX += strS + "XStatus: " + XStatus.ToString() + "\r\n";
            }

            // (13) JixName
            strX += strS + "JixName: " + JixName + "\r\n";
            // (14) JixCirculate
            strX += strS + "JixCirculate: " + JixCirculate + "\r\n";
            // (15) JixBasePoint
            strX += strS + "JixBasePoint: " + JixBasePoint + "\r\n";
            // (16) JixJoinPoint
            strX += strS + "JixJoinPoint: " + JixJoinPoint + "\r\n";
            // (17) JixFootNote
            strX += strS + "JixFootNote: " + JixFootNote + "\r\n";
            // (18) JixExplain
            strX += strS + "JixExplain: " + JixExplain + "\r\n";
            // (19) JixSymptom
            strX += strS + "JixSymptom: " + JixSymptom + "\r\n";
            // (20) JixFootNote2
            strX += strS + "JixFootNote2: " + JixFootNote2 + "\r\n";
            // (21) JixExplain2
            strX += strS + "JixExplain2: " + JixExplain2 + "\r\n";
            // (22) JixNote
            strX += strS + "JixNote: " + JixNote + "\r\n";
            // (23) JixPictureFile
            strX += strS + "JixPictureFile: " + JixPictureFile + "\r\n";
            // (24) JixVideoFile
            strX += strS + "JixVideoFile: " + JixVideoFile + "\r\n";
            // The recursion passes the same indent and option, so every node in the chain is
            // rendered alike.
            if (next != null)
                strX += "\r\n" + next.ToString(nind, iopt);

            return strX;
        }
        /// <summary>
        /// Renders the chain as HTML paragraphs. The first shows IDX as a link whose href is
        /// ACAcuPathEachJix: followed by the key, and each text field follows HTML-encoded under a
        /// bold label. A node with IDX 0 or less stops the output there.
        /// </summary>
        public string ToHTML(int nind)
        {
            string strX = "";
            if (IDX <= 0) return strX;

            string strS = "";
            // The indent is written as &nbsp;, because plain leading spaces would collapse in
            // HTML.
            for (int k = 0; k < nind; k++) strS += "&nbsp;";

            strX += "<P class=\"MsoNormal\"><span>" + strS + "<b>*AcuPathEachJix: </b></span>" +
            "<a href=\"ACAcuPathEachJix:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            // Field values go through WebUtility.HtmlEncode, so markup in stored text is shown as
            // text rather than interpreted.
            strX += "<P class=\"MsoNormal\"><span>" + strS + "&nbsp;&nbsp;<b>JixName: </b>" + System.Net.WebUtility.HtmlEncode(JixName) + "</span></P>";
            strX += "<P class=\"MsoNormal\"><span>" + strS + "&nbsp;&nbsp;<b>JixCirculate: </b>" + System.Net.WebUtility.HtmlEncode(JixCirculate) + "</span></P>";
            strX += "<P class=\"MsoNormal\"><span>" + strS + "&nbsp;&nbsp;<b>JixBasePoint: </b>" + System.Net.WebUtility.HtmlEncode(JixBasePoint) + "</span></P>";
            strX += "<P class=\"MsoNormal\"><span>" + strS + "&nbsp;&nbsp;<b>JixJoinPoint: </b>" + System.Net.WebUtility.HtmlEncode(JixJoinPoint) + "</span></P>";
            strX += "<P class=\"MsoNormal\"><span>" + strS + "&nbsp;&nbsp;<b>JixFootNote: </b>" + System.Net.WebUtility.HtmlEncode(JixFootNote) + "</span></P>";
            strX += "<P class=\"MsoNormal\"><span>" + strS + "&nbsp;&nbsp;<b>JixExplain: </b>" + System.Net.WebUtility.HtmlEncode(JixExplain) + "</span></P>";
            strX += "<P class=\"MsoNormal\"><span>" + strS + "&nbsp;&nbsp;<b>JixSymptom: </b>" + System.Net.WebUtility.HtmlEncode(JixSymptom) + "</span></P>";
            strX += "<P class=\"MsoNormal\"><span>" + strS + "&nbsp;&nbsp;<b>JixFootNote2: </b>" + System.Net.WebUtility.HtmlEncode(JixFootNote2) + "</span></P>";
            strX += "<P class=\"MsoNormal\"><span>" + strS + "&nbsp;&nbsp;<b>JixExplain2: </b>" + System.Net.WebUtility.HtmlEncode(JixExplain2) + "</span></P>";
            strX += "<P class=\"MsoNormal\"><span>" + strS + "&nbsp;&nbsp;<b>JixNote: </b>" + System.Net.WebUtility.HtmlEncode(JixNote) + "</span></P>";
            strX += "<P class=\"MsoNormal\"><span>" + strS + "&nbsp;&nbsp;<b>JixPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(JixPictureFile) + "</span></P>";
            strX += "<P class=\"MsoNormal\"><span>" + strS + "&nbsp;&nbsp;<b>JixVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(JixVideoFile) + "</span></P>";
            if (next != null)
                strX += next.ToHTML(nind);

            return strX;
        }
        /// <summary>
        /// Plain-text form with a tag marker per node: for IDX 7 and nind 0, the first line is
        /// '*AcuPathEachJix:&lt;&lt;7@ACAcuPathEachJix:7&gt;&gt;'. Field values are written raw,
        /// with nulls as empty text. Rendering stops at a node whose IDX is 0 or less.
        /// </summary>
        public string ToTagString(int nind)
        {
            string strR = "";
            if (IDX <= 0) return strR;

            string strS = "";
            for (int k = 0; k < nind; k++) strS += " ";

            strR += strS + "*AcuPathEachJix:<<" + IDX.ToString() + "@ACAcuPathEachJix:" + IDX.ToString() + ">>\r\n";
            strR += strS + "  JixName: " + JixName + "\r\n";
            strR += strS + "  JixCirculate: " + JixCirculate + "\r\n";
            strR += strS + "  JixBasePoint: " + JixBasePoint + "\r\n";
            strR += strS + "  JixJoinPoint: " + JixJoinPoint + "\r\n";
            strR += strS + "  JixFootNote: " + JixFootNote + "\r\n";
            strR += strS + "  JixExplain: " + JixExplain + "\r\n";
            strR += strS + "  JixSymptom: " + JixSymptom + "\r\n";
            strR += strS + "  JixFootNote2: " + JixFootNote2 + "\r\n";
            strR += strS + "  JixExplain2: " + JixExplain2 + "\r\n";
            strR += strS + "  JixNote: " + JixNote + "\r\n";
            strR += strS + "  JixPictureFile: " + JixPictureFile + "\r\n";
            strR += strS + "  JixVideoFile: " + JixVideoFile + "\r\n";
            // Unlike ToString, nodes are joined with no blank line between them.
            if (next != null)
                strR += next.ToTagString(nind);

            return strR;
        }

    };
}
