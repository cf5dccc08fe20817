/*
 * Maps rows of the PrescribeMakeNote table onto objects that are also nodes of a singly linked
 * list joined through next, so one instance can stand for a whole result set. The GetDB and
 * GetDBHead readers fill this instance from the first row and append new nodes for each further
 * row. AddDB, EditDB and DeleteDB walk the same chain from this node onward, call one stored
 * procedure per node, and write the returned key back into IDX. ToXML, ToString, ToHTML and
 * ToTagString render the chain by recursing along next. Ownership, privilege and status defaults
 * come from MDGVar in the constructor and in Init.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Prescribe
{
    /// <summary>
    /// Marked serializable, so serializing an instance also serializes the objects its next and
    /// aParent fields point to.
    /// </summary>
    [Serializable]
    public class PBPrescribeMakeNote
    {
        /// <summary>
        /// Row key. Code throughout treats IDX &lt;= 0 as "no stored row": DeleteDB stops there,
        /// EditDB picks the Add procedure, and the text renderers return an empty string.
        /// </summary>
        public int IDX;
        public int XSource_IDX;
        /// <summary>
        /// Key of the parent prescription row. GetParentData and GetParentStr look the parent up
        /// only when this is above zero, and AddDB and EditDB copy the head node's value into every
        /// node of the chain.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Left empty, this is filled with "PrescribePrescrip" by AddDB and EditDB before the
        /// insert or edit, and the node keeps that value afterwards.
        /// </summary>
        public string XParent_TBL;
        /// <summary>
        /// Left empty, this is filled with "PBPrescribePrescrip" on save in the same way as
        /// XParent_TBL.
        /// </summary>
        public string XParent_OBJ;
        /// <summary>
        /// Nullable, so the save methods can send DBNull and the renderers can skip the attribute
        /// or line when no time is set.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Reads that filter on currency use XCurrent = 1: FindByName, GetDisplayStr, GetDBbyPar
        /// and the filter-based header readers.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Full readers store the column as read. The header-only readers store the column value
        /// plus RecordStatusEnum.HeaderOnly.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// Sent to the stored procedures as NVarChar(64) and escaped as an XML attribute in ToXML.
        /// </summary>
        public string MaTag;
        /// <summary>
        /// Sent to the stored procedures as NText, and compared in FindByName after a cast to
        /// NVARCHAR(MAX).
        /// </summary>
        public string MaMakeNote;

        /// <summary>
        /// Link to the following record, with null ending the chain. Most methods start at this and
        /// follow next, so a call on a middle node covers only that node and the ones after it.
        /// </summary>
        public PBPrescribeMakeNote next;
        /// <summary>
        /// For each node from this one onward, passes MaMakeNote by reference first to
        /// Helper.RemoveLink and then to Helper.SetLink with aList. The second call works on
        /// whatever text the first call left behind.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (PBPrescribeMakeNote a = this; a != null; a = a.next)
            {
                Helper.RemoveLink(ref a.MaMakeNote);
                Helper.SetLink(ref a.MaMakeNote, aList);
            }
        }

        /// <summary>
        /// Filled only by GetParentData. It stays null before that call, and stays null whenever
        /// XParent_IDX is zero or less.
        /// </summary>
        public PBPrescribePrescrip aParent = null;

        /// <summary>
        /// Stamps both times with the local clock and takes owner, privileges and currency from
        /// MDGVar. IDX stays 0, so a new object counts as unsaved until a save writes the returned
        /// key into it.
        /// </summary>
        public PBPrescribeMakeNote()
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
        /// Reapplies the constructor's bookkeeping defaults to an existing object. IDX, the parent
        /// fields, MaTag, MaMakeNote and next are left as they are.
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
        /// Loads the parent prescription into aParent, passing cLevel and maxLevel through
        /// unchanged to the parent's GetDB. Nothing is loaded when XParent_IDX &lt;= 0.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new PBPrescribePrescrip();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Returns an empty string when there is no parent key. Otherwise it returns the display
        /// string that a fresh PBPrescribePrescrip builds for XParent_IDX.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0)
            {
                return "";
            }
            PBPrescribePrescrip bp = new PBPrescribePrescrip();
            return bp.GetDisplayStr(connStr, XParent_IDX);
        }
        /// <summary>
        /// Builds an XML fragment. iHead &gt; 0 adds the bookkeeping attributes, and iOne == 0
        /// appends the rest of the chain. Example: sTag "Notes", iOne 0, nodes with IDX 5 and 6
        /// give "&lt;Notes&gt; &lt;PBPrescribeMakeNote&gt; &lt;PBPrescribeMakeNotetop IDX='5'
        /// .../&gt;&lt;/PBPrescribeMakeNote&gt;  &lt;PBPrescribeMakeNote&gt;
        /// &lt;PBPrescribeMakeNotetop IDX='6' .../&gt;&lt;/PBPrescribeMakeNote&gt; &lt;/Notes&gt;
        /// ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string strOut = "";
            // A null or empty sTag means no wrapper element. The recursive call passes "" so that
            // only the outermost call writes the wrapper.
            if (sTag != "" && sTag != null)
            {
                strOut = strOut + "<" + sTag + "> ";
            }
            strOut += "<PBPrescribeMakeNote> ";
            strOut += "<PBPrescribeMakeNotetop ";
            strOut = strOut + "IDX='" + IDX.ToString() + "' ";
            // With iHead 0 only IDX, Tag and MakeNote appear as attributes.
            if (iHead > 0)
            {
                strOut = strOut + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                strOut = strOut + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                strOut = strOut + "XParent_TBL='" + XParent_TBL + "' ";
                strOut = strOut + "XParent_OBJ='" + XParent_OBJ + "' ";
                // Null times and a null owner are left out entirely rather than written as empty
                // attributes.
                if (XCreateTime != null)
                    strOut = strOut + "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null)
                    strOut = strOut + "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null)
                    strOut = strOut + "XOwner='" + XOwner + "' ";
                strOut = strOut + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                strOut = strOut + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                strOut = strOut + "XCurrent='" + XCurrent.ToString() + "' ";
                strOut = strOut + "XStatus='" + XStatus.ToString() + "' ";
            }
            // SecurityElement.Escape turns <, >, &, " and ' into entities, so a note holding an
            // apostrophe cannot end the single-quoted attribute early.
            if (MaTag != null)
                strOut = strOut + "Tag='" + System.Security.SecurityElement.Escape(MaTag) + "' ";
            if (MaMakeNote != null)
                strOut = strOut + "MakeNote='" + System.Security.SecurityElement.Escape(MaMakeNote) + "' ";

            strOut += "/>";

            strOut += "</PBPrescribeMakeNote> ";

            // The following nodes are appended after this node's closing element but before the
            // wrapper's closing tag, so the whole chain sits inside one wrapper.
            if (iOne == 0 && next != null)
                strOut = strOut + " " + next.ToXML(iOne, "", iHead);

            if (sTag != "" && sTag != null)
            {
                strOut = strOut + "</" + sTag + "> ";
            }
            return strOut;
        }
        /// <summary>
        /// Inserts every node from this one onward through PrescribeMakeNoteAdd, using a new
        /// connection per node. It returns the first positive key the procedure hands back.
        /// Example: three nodes returning 41, 42 and 43 get those IDX values, and 41 is returned.
        /// If the procedure returns 0 then 42, the method returns 42.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int iOut = 0;
            int iPar = 0;
            string strOut = "";

            PBPrescribeMakeNote aFirst = this;
            // The parent key is read from the head node once, before the loop, and written into
            // each node. Every row is therefore stored under the head's parent, whatever the later
            // nodes held.
            int Par = XParent_IDX;

            for (PBPrescribeMakeNote p1 = aFirst; p1 != null; p1 = p1.next)
            {
                p1.XParent_IDX = Par;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("PrescribeMakeNoteAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                // The procedure's RETURN value arrives through this ReturnValue parameter. Its
                // name is not sent as a procedure argument.
                SqlParameter parameterRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRet.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRet);

                // The defaults are written into the node itself, not only into the parameter, so
                // the in-memory object matches what was stored.
                if (string.IsNullOrEmpty(p1.XParent_TBL))
                    p1.XParent_TBL = "PrescribePrescrip";
                if (string.IsNullOrEmpty(p1.XParent_OBJ))
                    p1.XParent_OBJ = "PBPrescribePrescrip";
                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = p1.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = p1.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);
                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (p1.XParent_TBL == null)
                    parameterXParent_TBL.Value = System.DBNull.Value;
                else
                    parameterXParent_TBL.Value = p1.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);
                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (p1.XParent_OBJ == null)
                    parameterXParent_OBJ.Value = System.DBNull.Value;
                else
                    parameterXParent_OBJ.Value = p1.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (p1.XCreateTime == null)
                    parameterXCreateTime.Value = System.DBNull.Value;
                else
                    parameterXCreateTime.Value = p1.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);
                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (p1.XTime == null)
                    parameterXTime.Value = System.DBNull.Value;
                else
                    parameterXTime.Value = p1.XTime;
                myCommand.Parameters.Add(parameterXTime);
                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (p1.XOwner == null)
                    parameterXOwner.Value = System.DBNull.Value;
                else
                    parameterXOwner.Value = p1.XOwner;
                myCommand.Parameters.Add(parameterXOwner);
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = p1.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = p1.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = p1.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = p1.XStatus;
                myCommand.Parameters.Add(parameterXStatus);
                SqlParameter parameterTag = new SqlParameter("@Tag", SqlDbType.NVarChar, 64);
                if (p1.MaTag == null)
                    parameterTag.Value = System.DBNull.Value;
                else
                    parameterTag.Value = p1.MaTag;
                myCommand.Parameters.Add(parameterTag);
                // NText is given no size, so notes of any length are passed whole.
                SqlParameter parameterMakeNote = new SqlParameter("@MakeNote", SqlDbType.NText);
                if (p1.MaMakeNote == null)
                    parameterMakeNote.Value = System.DBNull.Value;
                else
                    parameterMakeNote.Value = p1.MaMakeNote;
                myCommand.Parameters.Add(parameterMakeNote);


                // Each node opens, executes and closes its own connection before the next node is
                // handled.
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                // The procedure's RETURN value becomes the node's key. That is how callers learn
                // the IDX of new rows.
                iOut = (int)parameterRet.Value;
                p1.IDX = iOut;
                if (fChild)
                {
                }

                // iPar keeps the first positive key only, so later nodes do not replace it.
                if (iPar <= 0)
                    iPar = iOut;
            }
            return iPar;
        }
        /// <summary>
        /// Asks PrescribeMakeNoteCopy to copy row iIDX with the given XCurrent and XStatus, and
        /// returns the procedure's RETURN value. A key &lt;= 0 returns 0 without contacting the
        /// database. The fields of this instance are not read or changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0)
                return 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("PrescribeMakeNoteCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter parameterRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameterRet.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(parameterRet);

            SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            parameterIDX.Value = iIDX;
            myCommand.Parameters.Add(parameterIDX);

            SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parameterXCurrent.Value = iCurrent;
            myCommand.Parameters.Add(parameterXCurrent);

            SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parameterXStatus.Value = iStatus;
            myCommand.Parameters.Add(parameterXStatus);


            myConnection.Open();
            myCommand.ExecuteNonQuery();
            // The RETURN value can be read once ExecuteNonQuery has finished, before or after the
            // connection is closed.
            int iOut = (int)parameterRet.Value;
            myConnection.Close();
            return iOut;
        }
        /// <summary>
        /// Returns the IDX of a current row under iParent whose Tag and MakeNote equal the given
        /// texts, or 0 if none matches. Null texts become empty strings, and SQL equality is never
        /// true against NULL, so a null Tag only matches rows holding an empty Tag.
        /// </summary>
        public int FindByName(string connStr, string sTag, string sNote, int iParent)
        {
            // MakeNote is cast because SQL Server cannot compare an ntext column with =. There is
            // no ORDER BY, so if several rows match, which IDX comes first is up to the database.
            string sx = "SELECT IDX from [PrescribeMakeNote] where XCurrent = 1 AND XParent_IDX=@XParent_IDX AND [Tag] = @Tag AND CAST([MakeNote] AS NVARCHAR(MAX)) = @MakeNote";
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(sx, myConnection);

            SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
            parameterXParent_IDX.Value = iParent;
            myCommand.Parameters.Add(parameterXParent_IDX);
            // A size of -1 declares the parameter as NVARCHAR(MAX), so long notes are not cut
            // before the comparison.
            SqlParameter parameterTag = new SqlParameter("@Tag", SqlDbType.NVarChar, -1);
            parameterTag.Value = sTag ?? "";
            myCommand.Parameters.Add(parameterTag);
            SqlParameter parameterMakeNote = new SqlParameter("@MakeNote", SqlDbType.NVarChar, -1);
            parameterMakeNote.Value = sNote ?? "";
            myCommand.Parameters.Add(parameterMakeNote);

            myConnection.Open();
            object oIDX = myCommand.ExecuteScalar();
            myConnection.Close();
            // ExecuteScalar returns null when no row matches. Both null and DBNull map to 0, which
            // EditDB reads as "insert".
            if (oIDX == null || oIDX == System.DBNull.Value)
                return 0;
            return (int)oIDX;
        }
        /// <summary>
        /// Saves each node from this one onward, editing it when IDX &gt; 0 and inserting it
        /// otherwise, and returns the first positive key. With fCheckName the stored IDX is
        /// replaced by FindByName's result. Example: a node with IDX 12 whose Tag and note match
        /// row 30 edits row 30, and with no match it is inserted as a new row.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            PBPrescribeMakeNote aFirst = this;
            int iOut = 0;
            int iPar = 0;
            string strOut = "";
            int Par = XParent_IDX;
            for (PBPrescribeMakeNote p1 = aFirst; p1 != null; p1 = p1.next)
            {
                p1.XParent_IDX = Par;
                // The lookup runs before the procedure is chosen, so fCheckName can switch a node
                // between Edit and Add.
                if (fCheckName)
                    p1.IDX = FindByName(connStr, p1.MaTag, p1.MaMakeNote, p1.XParent_IDX);
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection1 = new SqlConnection(connStr);
                strOut = "PrescribeMakeNoteAdd";
                // strOut holds the procedure name and is reused by the console line after the
                // loop, which therefore shows the choice made for the last node.
                if (p1.IDX > 0)
                    strOut = "PrescribeMakeNoteEdit";
                SqlCommand myCommand = new SqlCommand(strOut, myConnection1);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRet.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRet);

                // As in AddDB, empty parent table and object names are given defaults and kept in
                // the node.
                if (string.IsNullOrEmpty(p1.XParent_TBL))
                    p1.XParent_TBL = "PrescribePrescrip";
                if (string.IsNullOrEmpty(p1.XParent_OBJ))
                    p1.XParent_OBJ = "PBPrescribePrescrip";
                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = p1.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = p1.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);
                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (p1.XParent_TBL == null)
                    parameterXParent_TBL.Value = System.DBNull.Value;
                else
                    parameterXParent_TBL.Value = p1.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);
                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (p1.XParent_OBJ == null)
                    parameterXParent_OBJ.Value = System.DBNull.Value;
                else
                    parameterXParent_OBJ.Value = p1.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (p1.XCreateTime == null)
                    parameterXCreateTime.Value = System.DBNull.Value;
                else
                    parameterXCreateTime.Value = p1.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);
                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (p1.XTime == null)
                    parameterXTime.Value = System.DBNull.Value;
                else
                    parameterXTime.Value = p1.XTime;
                myCommand.Parameters.Add(parameterXTime);
                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (p1.XOwner == null)
                    parameterXOwner.Value = System.DBNull.Value;
                else
                    parameterXOwner.Value = p1.XOwner;
                myCommand.Parameters.Add(parameterXOwner);
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = p1.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = p1.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = p1.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = p1.XStatus;
                myCommand.Parameters.Add(parameterXStatus);
                SqlParameter parameterTag = new SqlParameter("@Tag", SqlDbType.NVarChar, 64);
                if (p1.MaTag == null)
                    parameterTag.Value = System.DBNull.Value;
                else
                    parameterTag.Value = p1.MaTag;
                myCommand.Parameters.Add(parameterTag);
                SqlParameter parameterMakeNote = new SqlParameter("@MakeNote", SqlDbType.NText);
                if (p1.MaMakeNote == null)
                    parameterMakeNote.Value = System.DBNull.Value;
                else
                    parameterMakeNote.Value = p1.MaMakeNote;
                myCommand.Parameters.Add(parameterMakeNote);

                // @IDX is added only for PrescribeMakeNoteEdit. The Add call gets the same
                // parameter list as in AddDB, which has no key.
                if (p1.IDX > 0)
                { 
                    SqlParameter paramIDX= new SqlParameter("@IDX", SqlDbType.Int, 4);
                    paramIDX.Value = p1.IDX;
                    myCommand.Parameters.Add(paramIDX);
                }

                myConnection1.Open();
                myCommand.ExecuteNonQuery();
                myConnection1.Close();
                // Whichever procedure ran, its RETURN value becomes the node's IDX after iPar is
                // updated, so an edit that returns a different number changes the in-memory key.
                iOut = (int)parameterRet.Value;
                if (fChild)
                {
                }

                if (iPar <= 0)
                    iPar = iOut;
                p1.IDX = iOut;
            }
            // Writes the last procedure name, the head node's MakeNote and the returned key to the
            // console.
            Console.WriteLine("PBPrescribeMakeNote {0} {1}   => {2}", strOut, MaMakeNote, iPar);
            return iPar;
        }
        /// <summary>
        /// Deletes the row of each node from this one onward through PrescribeMakeNoteDelete. A
        /// node with IDX &lt;= 0 ends the walk with result 0, and rows of earlier nodes are already
        /// deleted by then. Returns 1 once every node has been handled, and does not reset IDX in
        /// memory.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (PBPrescribeMakeNote p1 = this; p1 != null; p1 = p1.next)
            {
                if (fChild)
                {
                }

                if (p1.IDX <= 0)
                    return 0;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("PrescribeMakeNoteDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRet.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRet);

                SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                parameterIDX.Value = p1.IDX;
                myCommand.Parameters.Add(parameterIDX);

                myConnection.Open();
                myCommand.ExecuteNonQuery();

                myConnection.Close();
            }
            return 1;
        }
        /// <summary>
        /// Returns the key followed by " : Tag" and " : MakeNote" for each non-null column of the
        /// current row with that key. Example: iID 7, Tag "A", MakeNote null gives "7 : A". No
        /// current row gives just "7".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string retVal = iID.ToString() ?? "";
            string sx = "SELECT Tag,MakeNote FROM PrescribeMakeNote WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(sx, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0))
                    retVal = retVal + " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1))
                    retVal = retVal + " : " + myReader.GetString(1);
            }
            myReader.Close();
            myConnection.Close();
            return retVal;
        }
        /// <summary>
        /// Loads the row with key iID into this instance through GetDBbySql, without filtering on
        /// XCurrent. Returns 1 even when no row exists, in which case the fields keep their
        /// previous values.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sQuery = "SELECT * FROM PrescribeMakeNote WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads row iID and then the other rows that share its parent, excluding iID itself so it
        /// appears once. The sibling half has no XCurrent filter, so older versions are included.
        /// Without ORDER BY, the database decides the final row order.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sQuery = "SELECT * FROM PrescribeMakeNote WHERE IDX=" + iID.ToString() +
" UNION ALL " +
"SELECT * FROM PrescribeMakeNote WHERE XPARENT_IDX IN " +
"  (SELECT XPARENT_IDX FROM PrescribeMakeNote WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads all current rows whose parent is iPar into a chain headed by this instance.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from PrescribeMakeNote where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Runs any query and maps its columns by position: 0 IDX through 11 XStatus, 12 Tag and 13
        /// MakeNote. A query must therefore return the table's columns in that order. The first row
        /// fills this instance and each later row gets a new node linked after the previous one. An
        /// empty result leaves this instance untouched.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            PBPrescribeMakeNote bFirst = null;
            PBPrescribeMakeNote bLast = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int ir = 0;
            while (myReader.Read())
            {
                // Reusing this for row 0 keeps the caller's reference as the head of the chain.
                if (ir == 0)
                {
                    bFirst = this;
                }
                else
                {
                    bFirst = new PBPrescribeMakeNote();
                }
                ir++;
                // Links the previous node to the current one, which builds the chain in the order
                // the rows arrive.
                if (bLast != null)
                    bLast.next = bFirst;
                // A NULL column leaves the field as it was. For new nodes that means the
                // constructor's defaults, such as the current time, rather than null.
                if (!myReader.IsDBNull(0))
                    bFirst.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1))
                    bFirst.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2))
                    bFirst.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3))
                    bFirst.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4))
                    bFirst.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5))
                    bFirst.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6))
                    bFirst.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7))
                    bFirst.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8))
                    bFirst.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9))
                    bFirst.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10))
                    bFirst.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11))
                    bFirst.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12))
                    bFirst.MaTag = myReader.GetString(12);
                if (!myReader.IsDBNull(13))
                    bFirst.MaMakeNote = myReader.GetString(13);
                bLast = bFirst;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Returns the twelve bookkeeping columns, the same list the header queries select and
        /// GetDBHeadbySqlX substitutes for $HEADFIELDS.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "PrescribeMakeNote.IDX,PrescribeMakeNote.XSource_IDX,PrescribeMakeNote.XParent_IDX,PrescribeMakeNote.XParent_TBL,PrescribeMakeNote.XParent_OBJ,PrescribeMakeNote.XCreateTime,PrescribeMakeNote.XTime,PrescribeMakeNote.XOwner,PrescribeMakeNote.XReadPrvg,PrescribeMakeNote.XWritePrvg,PrescribeMakeNote.XCurrent,PrescribeMakeNote.XStatus";
        }
        /// <summary>
        /// Loads only the bookkeeping columns of the row with key iID, leaving MaTag and MaMakeNote
        /// as they were.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT PrescribeMakeNote.IDX,PrescribeMakeNote.XSource_IDX,PrescribeMakeNote.XParent_IDX,PrescribeMakeNote.XParent_TBL,PrescribeMakeNote.XParent_OBJ,PrescribeMakeNote.XCreateTime,PrescribeMakeNote.XTime,PrescribeMakeNote.XOwner,PrescribeMakeNote.XReadPrvg,PrescribeMakeNote.XWritePrvg,PrescribeMakeNote.XCurrent,PrescribeMakeNote.XStatus FROM PrescribeMakeNote WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header-only load of the current rows under parent iPar.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT PrescribeMakeNote.IDX,PrescribeMakeNote.XSource_IDX,PrescribeMakeNote.XParent_IDX,PrescribeMakeNote.XParent_TBL,PrescribeMakeNote.XParent_OBJ,PrescribeMakeNote.XCreateTime,PrescribeMakeNote.XTime,PrescribeMakeNote.XOwner,PrescribeMakeNote.XReadPrvg,PrescribeMakeNote.XWritePrvg,PrescribeMakeNote.XCurrent,PrescribeMakeNote.XStatus from PrescribeMakeNote where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is appended right after "from PrescribeMakeNote " and is followed by " AND ...
        /// XCurrent = 1", so it must carry its own WHERE. Example: "WHERE XParent_IDX = 3" gives
        /// "... from PrescribeMakeNote WHERE XParent_IDX = 3 AND PrescribeMakeNote.XCurrent = 1". A
        /// null or empty filter gets " WHERE PrescribeMakeNote.XCurrent = 1".
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT PrescribeMakeNote.IDX,PrescribeMakeNote.XSource_IDX,PrescribeMakeNote.XParent_IDX,PrescribeMakeNote.XParent_TBL,PrescribeMakeNote.XParent_OBJ,PrescribeMakeNote.XCreateTime,PrescribeMakeNote.XTime,PrescribeMakeNote.XOwner,PrescribeMakeNote.XReadPrvg,PrescribeMakeNote.XWritePrvg,PrescribeMakeNote.XCurrent,PrescribeMakeNote.XStatus from PrescribeMakeNote ";
            if (sFilter != null && sFilter != "")
                myQuery = myQuery + sFilter + " AND PrescribeMakeNote.XCurrent = 1";
            else
                myQuery = myQuery + " WHERE PrescribeMakeNote.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Like GetDBHeadbyFilter but can add DISTINCT and TOP. nMax &lt;= 0 means no row limit.
        /// Example: IsDistinct true and nMax 10 start the query with "SELECT  DISTINCT TOP 10
        /// PrescribeMakeNote.IDX,...".
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if (IsDistinct)
                myQuery = myQuery + " DISTINCT";
            if (nMax > 0)
                myQuery = myQuery + " TOP " + nMax.ToString();
            myQuery = myQuery + " PrescribeMakeNote.IDX,PrescribeMakeNote.XSource_IDX,PrescribeMakeNote.XParent_IDX,PrescribeMakeNote.XParent_TBL,PrescribeMakeNote.XParent_OBJ,PrescribeMakeNote.XCreateTime,PrescribeMakeNote.XTime,PrescribeMakeNote.XOwner,PrescribeMakeNote.XReadPrvg,PrescribeMakeNote.XWritePrvg,PrescribeMakeNote.XCurrent,PrescribeMakeNote.XStatus from PrescribeMakeNote ";
            if (sFilter != null && sFilter != "")
                myQuery = myQuery + sFilter + " AND PrescribeMakeNote.XCurrent = 1";
            else
                myQuery = myQuery + " WHERE PrescribeMakeNote.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Replaces every "$HEADFIELDS" in sQuery with the bookkeeping column list. Example:
        /// "SELECT $HEADFIELDS FROM PrescribeMakeNote WHERE XOwner='u'" becomes a full header
        /// query. The rest of the query must keep those twelve columns first and in order.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery;
            myQuery = myQuery.Replace("$HEADFIELDS", "PrescribeMakeNote.IDX,PrescribeMakeNote.XSource_IDX,PrescribeMakeNote.XParent_IDX,PrescribeMakeNote.XParent_TBL,PrescribeMakeNote.XParent_OBJ,PrescribeMakeNote.XCreateTime,PrescribeMakeNote.XTime,PrescribeMakeNote.XOwner,PrescribeMakeNote.XReadPrvg,PrescribeMakeNote.XWritePrvg,PrescribeMakeNote.XCurrent,PrescribeMakeNote.XStatus");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header-only counterpart of GetDBbySql. It reads columns 0 to 11 by position and leaves
        /// MaTag and MaMakeNote untouched, which on new nodes means null. Both XStatus branches of
        /// the readers go through this mapping, so callers can tell partial nodes from full ones by
        /// the added HeaderOnly value.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            PBPrescribeMakeNote bFirst = null;
            PBPrescribeMakeNote bLast = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int ir = 0;
            while (myReader.Read())
            {
                if (ir == 0)
                {
                    bFirst = this;
                }
                else
                {
                    bFirst = new PBPrescribeMakeNote();
                }
                ir++;
                if (bLast != null)
                    bLast.next = bFirst;
                if (!myReader.IsDBNull(0))
                    bFirst.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1))
                    bFirst.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2))
                    bFirst.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3))
                    bFirst.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4))
                    bFirst.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5))
                    bFirst.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6))
                    bFirst.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7))
                    bFirst.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8))
                    bFirst.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9))
                    bFirst.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10))
                    bFirst.XCurrent = myReader.GetInt32(10);
                // The stored status is shifted by RecordStatusEnum.HeaderOnly. Example: a stored
                // status s becomes s + (int)RecordStatusEnum.HeaderOnly on the node.
                if (!myReader.IsDBNull(11))
                    bFirst.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
                bLast = bFirst;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Same as the header reader above, but each node, including this instance, is also added
        /// to aList. The list and the chain hold the same objects.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            PBPrescribeMakeNote bFirst = null;
            PBPrescribeMakeNote bLast = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int ir = 0;
            while (myReader.Read())
            {
                if (ir == 0)
                {
                    bFirst = this;
                }
                else
                {
                    bFirst = new PBPrescribeMakeNote();
                }
                ir++;
                if (bLast != null)
                    bLast.next = bFirst;
                if (!myReader.IsDBNull(0))
                    bFirst.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1))
                    bFirst.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2))
                    bFirst.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3))
                    bFirst.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4))
                    bFirst.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5))
                    bFirst.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6))
                    bFirst.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7))
                    bFirst.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8))
                    bFirst.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9))
                    bFirst.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10))
                    bFirst.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11))
                    bFirst.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
                // The node is added after being filled, so the list order matches the chain order.
                aList.Add(bFirst);
                bLast = bFirst;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Full-column reader that also adds each node, including this instance, to aList in row
        /// order. The column positions are the same as in GetDBbySql.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            PBPrescribeMakeNote bFirst = null;
            PBPrescribeMakeNote bLast = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int ir = 0;
            while (myReader.Read())
            {
                if (ir == 0)
                {
                    bFirst = this;
                }
                else
                {
                    bFirst = new PBPrescribeMakeNote();
                }
                ir++;
                if (bLast != null)
                    bLast.next = bFirst;
                if (!myReader.IsDBNull(0))
                    bFirst.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1))
                    bFirst.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2))
                    bFirst.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3))
                    bFirst.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4))
                    bFirst.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5))
                    bFirst.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6))
                    bFirst.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7))
                    bFirst.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8))
                    bFirst.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9))
                    bFirst.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10))
                    bFirst.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11))
                    bFirst.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12))
                    bFirst.MaTag = myReader.GetString(12);
                if (!myReader.IsDBNull(13))
                    bFirst.MaMakeNote = myReader.GetString(13);
                aList.Add(bFirst);
                bLast = bFirst;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Follows next from this node and returns the node whose next is null. For a single node
        /// that is this instance itself.
        /// </summary>
        public PBPrescribeMakeNote GetLast()
        {
            for (PBPrescribeMakeNote p1 = this; p1 != null; p1 = p1.next)
            {
                if (p1.next == null)
                {
                    return p1;
                }
            }
            return null;
        }
        /// <summary>
        /// Copies every field except IDX from the chain starting at bp into this instance and into
        /// new nodes linked after it. This keeps its own IDX and new nodes start at 0. Returns 0
        /// when bp is null and 1 otherwise.
        /// </summary>
        public int XCopy(PBPrescribeMakeNote bp)
        {
            if (bp == null)
                return 0;
            int n = 0;
            PBPrescribeMakeNote bLast = null;
            PBPrescribeMakeNote bFirst = this;
            PBPrescribeMakeNote p1 = bFirst;
            for (PBPrescribeMakeNote p2 = bp; p2 != null; p2 = p2.next)
            {
                // The first source node fills this instance. Each later source node gets a fresh
                // node linked after the previous one, so a source with two or more nodes replaces
                // this instance's next.
                if (n != 0)
                {
                    bFirst = new PBPrescribeMakeNote();
                    bLast.next = bFirst;
                }
                n++;
                bFirst.XSource_IDX = p2.XSource_IDX;
                bFirst.XParent_IDX = p2.XParent_IDX;
                bFirst.XParent_TBL = p2.XParent_TBL;
                bFirst.XParent_OBJ = p2.XParent_OBJ;
                bFirst.XCreateTime = p2.XCreateTime;
                bFirst.XTime = p2.XTime;
                bFirst.XOwner = p2.XOwner;
                bFirst.XReadPrvg = p2.XReadPrvg;
                bFirst.XWritePrvg = p2.XWritePrvg;
                bFirst.XCurrent = p2.XCurrent;
                bFirst.XStatus = p2.XStatus;
                bFirst.MaTag = p2.MaTag;
                bFirst.MaMakeNote = p2.MaMakeNote;
                bLast = bFirst;
            }
            return 1;
        }

        /// <summary>
        /// Renders the chain as text lines ending in CRLF, indented by nind spaces. iopt &gt; 0
        /// adds the bookkeeping lines, and nodes are separated by a blank line. Example: nind 2,
        /// IDX 5, Tag "A", MakeNote "B", iopt 0 give "  *IDX: 5\r\n  Tag: A\r\n  MakeNote: B\r\n".
        /// A node with IDX &lt;= 0 returns "" and the nodes after it are not rendered.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string rVal = "";
            if (IDX <= 0)
                return rVal;
            string s1 = "";
            for (int i = 0; i < nind; i++)
                s1 = s1 + " ";
            rVal = rVal + s1 + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                rVal = rVal + s1 + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                rVal = rVal + s1 + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                rVal = rVal + s1 + "XParent_TBL: " + XParent_TBL + "\r\n";
                rVal = rVal + s1 + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null)
                    rVal = rVal + s1 + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime != null)
                    rVal = rVal + s1 + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null)
                    rVal = rVal + s1 + "XOwner: " + XOwner + "\r\n";
                rVal = rVal + s1 + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                rVal = rVal + s1 + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                rVal = rVal + s1 + "XCurrent: " + XCurrent.ToString() + "\r\n";
                rVal = rVal + s1 + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            rVal = rVal + s1 + "Tag: " + MaTag + "\r\n";
            rVal = rVal + s1 + "MakeNote: " + MaMakeNote + "\r\n";

            if (next != null)
                rVal = rVal + "\r\n" + next.ToString(nind, iopt);

            return rVal;
        }
        /// <summary>
        /// Renders the chain as HTML paragraphs with class MsoNormal, indented by nind non-breaking
        /// spaces. The key is shown as a link whose href is "PBPrescribeMakeNote:" followed by IDX.
        /// Tag and MakeNote go through WebUtility.HtmlEncode, so markup in notes is shown as text.
        /// </summary>
        public string ToHTML(int nind)
        {
            string rVal = "";
            if (IDX <= 0)
                return rVal;
            string s1 = "";
            for (int i = 0; i < nind; i++)
                s1 = s1 + "&nbsp;";
            rVal = rVal + "<P class=\"MsoNormal\"><span>" + s1 + "<b>*PrescribeMakeNote: </b></span><a href=\"PBPrescribeMakeNote:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            rVal = rVal + "<P class=\"MsoNormal\"><span>" + s1 + "&nbsp;&nbsp;<b>Tag: </b>" + System.Net.WebUtility.HtmlEncode(MaTag) + "</span></P>";
            rVal = rVal + "<P class=\"MsoNormal\"><span>" + s1 + "&nbsp;&nbsp;<b>MakeNote: </b>" + System.Net.WebUtility.HtmlEncode(MaMakeNote) + "</span></P>";

            // Nodes are joined directly with no separator, and the recursion stops at the first
            // node whose IDX is <= 0.
            if (next != null)
                rVal = rVal + next.ToHTML(nind);

            return rVal;
        }
        /// <summary>
        /// Renders the chain as indented text with a marker per node. Example: IDX 9, nind 0 gives
        /// "*PrescribeMakeNote:&lt;&lt;9@PBPrescribeMakeNote:9&gt;&gt;\r\n" followed by the
        /// indented Tag and MakeNote lines.
        /// </summary>
        public string ToTagString(int nind)
        {
            string rVal = "";
            if (IDX <= 0)
                return rVal;
            string s1 = "";
            for (int i = 0; i < nind; i++)
                s1 = s1 + " ";
            rVal = rVal + s1 + "*PrescribeMakeNote:<<" + IDX.ToString() + "@PBPrescribeMakeNote:" + IDX.ToString() + ">>\r\n";
            rVal = rVal + s1 + "  Tag: " + MaTag + "\r\n";
            rVal = rVal + s1 + "  MakeNote: " + MaMakeNote + "\r\n";

            // Unlike ToString, no blank line is put between nodes, and a node with IDX <= 0 ends
            // the output.
            if (next != null)
                rVal = rVal + next.ToTagString(nind);

            return rVal;
        }
    }
}
