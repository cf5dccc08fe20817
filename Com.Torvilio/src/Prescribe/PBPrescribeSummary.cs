/*
 * Maps rows of the PrescribeSummary table to a chain of objects linked through next, where each
 * node also owns a list of explanations and a list of questions whose rows point back to it by
 * XParent_IDX. Loaders run a query, fill this instance from the first row, append a new node for
 * each further row, and load the children while the level limit allows; the header variants read
 * only the twelve bookkeeping columns. Savers walk the chain, give every node the head's
 * XParent_IDX, call one stored procedure per node, store the returned key in IDX and pass it to
 * the children before saving them. CopyDB and the display lookups work on single keys, while
 * XCopy, ResetLink and the text, XML and HTML writers walk the whole chain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Prescribe
{
    /// <summary>
    /// One PrescribeSummary row plus its two child lists; the object is also the head of a sibling
    /// chain through next, and most methods act on this node and every node after it.
    /// </summary>
    [Serializable]
    public class PBPrescribeSummary
    {
        /// <summary>
        /// Filled from column 0 on load and from the stored procedure's return value on save; a
        /// value of zero or less means the node has no row yet, which makes EditDB insert, DeleteDB
        /// stop and the text writers print nothing.
        /// </summary>
        public int IDX; // 概要表序号

        /// <summary>
        /// Sent unchanged to the add and edit procedures and copied as is by XCopy; nothing in this
        /// class assigns it except the loaders.
        /// </summary>
        public int XSource_IDX; // 数据转移，作原序号接收
        /// <summary>
        /// Key of the parent chapter row; GetDBbyPar selects by it, and AddDB and EditDB overwrite
        /// it on every chained node with the head's value before saving.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Filled with "PrescribeChapter" by AddDB and EditDB when null or empty, so saved rows
        /// always name a parent table.
        /// </summary>
        public string XParent_TBL;
        /// <summary>
        /// Filled with "PBPrescribeChapter" by AddDB and EditDB when null or empty, matching the
        /// type GetParentData creates.
        /// </summary>
        public string XParent_OBJ;
        /// <summary>
        /// Nullable so a missing column value can stay null; null is saved as DBNull and left out
        /// of ToXML and ToString output.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        /// <summary>
        /// Read and write privilege values start from MDGVar in the constructor and Init, and are
        /// replaced by the stored values on load.
        /// </summary>
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Loaders that filter by parent or by filter keep only rows whose XCurrent column is 1.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Starts as RecordStatusEnum.Actived; the header loaders store RecordStatusEnum.HeaderOnly
        /// added to the column value, so a header-only node can be told apart by this number.
        /// </summary>
        public int XStatus;

        /// <summary>
        /// Saved as NVarChar(128); null is saved as DBNull and omitted from ToXML.
        /// </summary>
        public string SuName; // 名称
        /// <summary>
        /// Saved as NVarChar(256) and rewritten in place by ResetLink.
        /// </summary>
        public string SuDefinition; // 概述
        /// <summary>
        /// Saved as NVarChar(512) and rewritten in place by ResetLink.
        /// </summary>
        public string SuAdapt; // 目标对象
        /// <summary>
        /// Always written by ToXML and the savers, including when it is zero.
        /// </summary>
        public int SuTotalNum; // 本人总数

        /// <summary>
        /// Head of the explanation chain whose rows have this node's IDX as parent; set by the full
        /// and header loaders when the level limit allows, and saved or deleted with this node when
        /// fChild is true.
        /// </summary>
        public PBPrescribeExplanation aPrescribeExplanation;
        /// <summary>
        /// Head of the question chain, handled in the same places and order as the explanation
        /// chain.
        /// </summary>
        public PBPrescribeQuestion aPrescribeQuestion;
        /// <summary>
        /// Next sibling; loaders link nodes in the order the reader returns rows, and the writers
        /// recurse along it, so output length and recursion depth grow with the chain.
        /// </summary>
        public PBPrescribeSummary next;

        /// <summary>
        /// Walks the whole chain; for each node both text fields go through Helper.RemoveLink and
        /// then Helper.SetLink with aList, by reference, so the field holds whatever those calls
        /// leave in it, and then each present child list is asked to do the same.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (PBPrescribeSummary p = this; p != null; p = p.next)
            {
                Helper.RemoveLink(ref p.SuDefinition);
                Helper.SetLink(ref p.SuDefinition, aList);
                Helper.RemoveLink(ref p.SuAdapt);
                Helper.SetLink(ref p.SuAdapt, aList);
                // Child lists are optional, so each is checked for null before its ResetLink call.
                if (p.aPrescribeExplanation != null) p.aPrescribeExplanation.ResetLink(aList);
                if (p.aPrescribeQuestion != null) p.aPrescribeQuestion.ResetLink(aList);
            }
        }

        /// <summary>
        /// Filled only by GetParentData; it keeps its previous value, null by default, when there
        /// is no parent key.
        /// </summary>
        public PBPrescribeChapter aParent = null;

        /// <summary>
        /// New nodes are stamped with the local time, the current user and the privilege and
        /// current-flag values held in MDGVar; the loaders overwrite these only for columns that
        /// are not null.
        /// </summary>
        public PBPrescribeSummary()
        {
            // The two timestamps come from separate DateTime.Now calls, so they can differ by a
            // tick.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Restamps an existing object with the same values the constructor sets; IDX, content
        /// fields, children and next are left as they are.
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
        /// Loads the parent chapter only for a positive parent key, passing cLevel and maxLevel
        /// through unchanged to the chapter's GetDB, so the depth limit applies from the chapter's
        /// own loader.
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
        /// Returns an empty string when there is no parent key, otherwise the chapter's own display
        /// text for XParent_IDX; nothing is kept on this object.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0) return "";
            PBPrescribeChapter ap = new PBPrescribeChapter();
            return ap.GetDisplayStr(connStr, XParent_IDX);
        }

        /// <summary>
        /// Builds XML by string concatenation. A non-empty sTag wraps the output, iHead greater
        /// than zero adds the bookkeeping attributes, the child lists follow the self-closing top
        /// element, and with iOne equal to 0 every later sibling is appended inside the same
        /// wrapper. For a two-node chain and sTag "L" the shape is "&lt;L&gt;
        /// &lt;PBPrescribeSummary&gt; &lt;PBPrescribeSummarytop
        /// .../&gt;...&lt;/PBPrescribeSummary&gt;
        /// &lt;PBPrescribeSummary&gt;...&lt;/PBPrescribeSummary&gt; &lt;/L&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string sRet = "";
            // Both null and empty tags mean no wrapper element.
            if (sTag != "" && sTag != null)
            {
                sRet += "<" + sTag + "> ";
            }

            sRet += "<PBPrescribeSummary> ";
            sRet += "<PBPrescribeSummarytop ";
            sRet += "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0)
            {
                sRet += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                sRet += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                sRet += "XParent_TBL='" + XParent_TBL + "' ";
                sRet += "XParent_OBJ='" + XParent_OBJ + "' ";

                // A nullable DateTime is concatenated through its ToString, so the text follows
                // the current culture's date format.
                if (XCreateTime.HasValue) sRet += "XCreateTime='" + XCreateTime + "' ";
                if (XTime.HasValue) sRet += "XTime='" + XTime + "' ";
                if (XOwner != null) sRet += "XOwner='" + XOwner + "' ";

                sRet += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                sRet += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                sRet += "XCurrent='" + XCurrent.ToString() + "' ";
                sRet += "XStatus='" + XStatus.ToString() + "' ";
            }
            // Content attributes pass through SecurityElement.Escape so quotes, ampersands and
            // angle brackets become entities inside the single-quoted values; null fields are left
            // out rather than written empty.
            if (SuName != null) sRet += "Name='" + System.Security.SecurityElement.Escape(SuName) + "' ";
            if (SuDefinition != null) sRet += "Definition='" + System.Security.SecurityElement.Escape(SuDefinition) + "' ";
            if (SuAdapt != null) sRet += "Adapt='" + System.Security.SecurityElement.Escape(SuAdapt) + "' ";
            sRet += "TotalNum='" + SuTotalNum.ToString() + "' ";
            sRet += "/>";

            // Child lists are given their own wrapper tag names and the same iOne and iHead
            // values.
            if (aPrescribeExplanation != null) sRet += aPrescribeExplanation.ToXML(iOne, "PrescribeExplanationList", iHead);
            if (aPrescribeQuestion != null) sRet += aPrescribeQuestion.ToXML(iOne, "PrescribeQuestionList", iHead);

            sRet += "</PBPrescribeSummary> ";
            // Siblings are passed an empty tag so only the outermost call writes the wrapper; any
            // non-zero iOne writes this node alone.
            if (iOne == 0 && next != null) sRet += " " + next.ToXML(iOne, "", iHead);

            if (sTag != "" && sTag != null)
            {
                sRet += "</" + sTag + "> ";
            }
            return sRet;
        }

        /// <summary>
        /// Inserts every node in the chain through PrescribeSummaryAdd whatever its IDX, then
        /// stores the returned key in IDX. With fChild the children get that key as parent and are
        /// saved through their EditDB. Returns the first positive key seen: if the procedure
        /// returns 0 for the first node and 57 and 58 for the next two, the result is 57.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int iRet = 0;
            int iRetX = 0;
            string sP = "";

            PBPrescribeSummary pCur = this;
            // The head's parent is read once before the loop so every node is saved under the same
            // parent.
            int nPar = this.XParent_IDX; // Batch parent
            while (pCur != null)
            {
                pCur.XParent_IDX = nPar; // Batch path

                // Each node uses its own connection, opened just around its single procedure call.
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("PrescribeSummaryAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                // The procedure's return value carries the new key and is read after the call
                // completes.
                SqlParameter parameterRV = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4); parameterRV.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRV);

                // Defaults are written back to the node itself, so they remain set after the save.
                if (string.IsNullOrEmpty(pCur.XParent_TBL)) pCur.XParent_TBL = "PrescribeChapter";
                if (string.IsNullOrEmpty(pCur.XParent_OBJ)) pCur.XParent_OBJ = "PBPrescribeChapter";

                // Value-type fields are always sent; the string and date fields below are sent as
                // DBNull when null.
                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4); parameterXSource_IDX.Value = pCur.XSource_IDX; myCommand.Parameters.Add(parameterXSource_IDX);
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4); parameterXParent_IDX.Value = pCur.XParent_IDX; myCommand.Parameters.Add(parameterXParent_IDX);
                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64); if (pCur.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value; else parameterXParent_TBL.Value = pCur.XParent_TBL; myCommand.Parameters.Add(parameterXParent_TBL);
                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64); if (pCur.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value; else parameterXParent_OBJ.Value = pCur.XParent_OBJ; myCommand.Parameters.Add(parameterXParent_OBJ);
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8); if (pCur.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value; else parameterXCreateTime.Value = pCur.XCreateTime; myCommand.Parameters.Add(parameterXCreateTime);
                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8); if (pCur.XTime == null) parameterXTime.Value = DBNull.Value; else parameterXTime.Value = pCur.XTime; myCommand.Parameters.Add(parameterXTime);
                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64); if (pCur.XOwner == null) parameterXOwner.Value = DBNull.Value; else parameterXOwner.Value = pCur.XOwner; myCommand.Parameters.Add(parameterXOwner);
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4); parameterXReadPrvg.Value = pCur.XReadPrvg; myCommand.Parameters.Add(parameterXReadPrvg);
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4); parameterXWritePrvg.Value = pCur.XWritePrvg; myCommand.Parameters.Add(parameterXWritePrvg);
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4); parameterXCurrent.Value = pCur.XCurrent; myCommand.Parameters.Add(parameterXCurrent);
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4); parameterXStatus.Value = pCur.XStatus; myCommand.Parameters.Add(parameterXStatus);
                SqlParameter parameterSuName = new SqlParameter("@Name", SqlDbType.NVarChar, 128); if (pCur.SuName == null) parameterSuName.Value = DBNull.Value; else parameterSuName.Value = pCur.SuName; myCommand.Parameters.Add(parameterSuName);
                SqlParameter parameterSuDefinition = new SqlParameter("@Definition", SqlDbType.NVarChar, 256); if (pCur.SuDefinition == null) parameterSuDefinition.Value = DBNull.Value; else parameterSuDefinition.Value = pCur.SuDefinition; myCommand.Parameters.Add(parameterSuDefinition);
                SqlParameter parameterSuAdapt = new SqlParameter("@Adapt", SqlDbType.NVarChar, 512); if (pCur.SuAdapt == null) parameterSuAdapt.Value = DBNull.Value; else parameterSuAdapt.Value = pCur.SuAdapt; myCommand.Parameters.Add(parameterSuAdapt);
                SqlParameter parameterSuTotalNum = new SqlParameter("@TotalNum", SqlDbType.Int, 4); parameterSuTotalNum.Value = pCur.SuTotalNum; myCommand.Parameters.Add(parameterSuTotalNum);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();

                // The key is stored on the node before the children are saved, so their parent key
                // and this IDX agree.
                iRetX = (int)parameterRV.Value;
                pCur.IDX = iRetX;

                // Without fChild only this chain's rows are written and the child lists are
                // ignored.
                if (fChild)
                {
                    if (pCur.aPrescribeExplanation != null)
                    {
                        pCur.aPrescribeExplanation.XParent_IDX = iRetX;
                        pCur.aPrescribeExplanation.EditDB(connStr, fChild, fCheckName);
                    }
                    if (pCur.aPrescribeQuestion != null)
                    {
                        pCur.aPrescribeQuestion.XParent_IDX = iRetX;
                        pCur.aPrescribeQuestion.EditDB(connStr, fChild, fCheckName);
                    }
                }
                // Once iRet holds a positive key it is kept, so the result belongs to the earliest
                // node that got one.
                if (iRet <= 0) iRet = iRetX;
                pCur = pCur.next;
            }

            return iRet;
        }

        /// <summary>
        /// Asks PrescribeSummaryCopy to copy the row with key iIDX using the given XCurrent and
        /// XStatus and returns the procedure's return value; no field of this object is read or
        /// changed. A key of zero or less returns 0 without opening a connection.
        /// </summary>
        public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("PrescribeSummaryCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter parameterRV = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4); parameterRV.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(parameterRV);
            SqlParameter parameterXIDX = new SqlParameter("@IDX", SqlDbType.Int, 4); parameterXIDX.Value = iIDX; myCommand.Parameters.Add(parameterXIDX);
            SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4); parameterXCurrent.Value = iCurrent; myCommand.Parameters.Add(parameterXCurrent);
            SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4); parameterXStatus.Value = iStatus; myCommand.Parameters.Add(parameterXStatus);
            myConnection.Open();
            myCommand.ExecuteNonQuery();
            // The return value is read before the connection is closed.
            int iRet = (int)parameterRV.Value;
            myConnection.Close();
            return iRet;
        }

        /// <summary>
        /// Returns ap.IDX as it stands, so when EditDB calls it the choice between insert and
        /// update stays the same.
        /// </summary>
        public int CheckNameDB(string connStr, PBPrescribeSummary ap)
        {
            int iRet = ap.IDX;
            return iRet;
        }

        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            PBPrescribeSummary pCur = this;
            int iRet = 0;
            int iRetX = 0;
            string sP = "";

            // Captured once so every node is saved under the head's parent.
            int nPar = this.XParent_IDX; // Batch parent
            while (pCur != null)
            {
                pCur.XParent_IDX = nPar; // Batch path

                // Runs before the procedure name is chosen, so it can affect whether the node is
                // inserted or updated.
                if (fCheckName) pCur.IDX = CheckNameDB(connStr, pCur);
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnectionX = new SqlConnection(connStr);
                // sP keeps the name from the last node after the loop ends.
                sP = "PrescribeSummaryAdd"; if (pCur.IDX > 0) sP = "PrescribeSummaryEdit";
                SqlCommand myCommand = new SqlCommand(sP, myConnectionX);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterRV = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4); parameterRV.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRV);

                // Same defaults as AddDB, written back to the node.
                if (string.IsNullOrEmpty(pCur.XParent_TBL)) pCur.XParent_TBL = "PrescribeChapter";
                if (string.IsNullOrEmpty(pCur.XParent_OBJ)) pCur.XParent_OBJ = "PBPrescribeChapter";

                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4); parameterXSource_IDX.Value = pCur.XSource_IDX; myCommand.Parameters.Add(parameterXSource_IDX);
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4); parameterXParent_IDX.Value = pCur.XParent_IDX; myCommand.Parameters.Add(parameterXParent_IDX);
                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64); if (pCur.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value; else parameterXParent_TBL.Value = pCur.XParent_TBL; myCommand.Parameters.Add(parameterXParent_TBL);
                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64); if (pCur.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value; else parameterXParent_OBJ.Value = pCur.XParent_OBJ; myCommand.Parameters.Add(parameterXParent_OBJ);
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8); if (pCur.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value; else parameterXCreateTime.Value = pCur.XCreateTime; myCommand.Parameters.Add(parameterXCreateTime);
                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8); if (pCur.XTime == null) parameterXTime.Value = DBNull.Value; else parameterXTime.Value = pCur.XTime; myCommand.Parameters.Add(parameterXTime);
                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64); if (pCur.XOwner == null) parameterXOwner.Value = DBNull.Value; else parameterXOwner.Value = pCur.XOwner; myCommand.Parameters.Add(parameterXOwner);
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4); parameterXReadPrvg.Value = pCur.XReadPrvg; myCommand.Parameters.Add(parameterXReadPrvg);
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4); parameterXWritePrvg.Value = pCur.XWritePrvg; myCommand.Parameters.Add(parameterXWritePrvg);
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4); parameterXCurrent.Value = pCur.XCurrent; myCommand.Parameters.Add(parameterXCurrent);
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4); parameterXStatus.Value = pCur.XStatus; myCommand.Parameters.Add(parameterXStatus);

                SqlParameter parameterSuName = new SqlParameter("@Name", SqlDbType.NVarChar, 128); if (pCur.SuName == null) parameterSuName.Value = DBNull.Value; else parameterSuName.Value = pCur.SuName; myCommand.Parameters.Add(parameterSuName);
                SqlParameter parameterSuDefinition = new SqlParameter("@Definition", SqlDbType.NVarChar, 256); if (pCur.SuDefinition == null) parameterSuDefinition.Value = DBNull.Value; else parameterSuDefinition.Value = pCur.SuDefinition; myCommand.Parameters.Add(parameterSuDefinition);
                SqlParameter parameterSuAdapt = new SqlParameter("@Adapt", SqlDbType.NVarChar, 512); if (pCur.SuAdapt == null) parameterSuAdapt.Value = DBNull.Value; else parameterSuAdapt.Value = pCur.SuAdapt; myCommand.Parameters.Add(parameterSuAdapt);
                SqlParameter parameterSuTotalNum = new SqlParameter("@TotalNum", SqlDbType.Int, 4); parameterSuTotalNum.Value = pCur.SuTotalNum; myCommand.Parameters.Add(parameterSuTotalNum);

                // Only the edit call gets @IDX; for an insert the key comes back solely as the
                // return value.
                if (pCur.IDX > 0)
                {
                    SqlParameter parameterXIDX = new SqlParameter("@IDX", SqlDbType.Int, 4); parameterXIDX.Value = pCur.IDX; myCommand.Parameters.Add(parameterXIDX);
                }

                myConnectionX.Open();
                myCommand.ExecuteNonQuery();
                myConnectionX.Close();

                // Children are saved with the returned key before this node's IDX is updated
                // below.
                iRetX = (int)parameterRV.Value;
                if (fChild)
                {
                    if (pCur.aPrescribeExplanation != null)
                    {
                        pCur.aPrescribeExplanation.XParent_IDX = iRetX;
                        pCur.aPrescribeExplanation.EditDB(connStr, fChild, fCheckName);
                    }
                    if (pCur.aPrescribeQuestion != null)
                    {
                        pCur.aPrescribeQuestion.XParent_IDX = iRetX;
                        pCur.aPrescribeQuestion.EditDB(connStr, fChild, fCheckName);
                    }
                }

                if (iRet <= 0) iRet = iRetX;
                // The returned value replaces IDX for updates as well as inserts.
                pCur.IDX = iRetX;
                pCur = pCur.next;
            }

            // Prints the procedure name from the last node, the head's name and the first positive
            // key to the console.
            Console.WriteLine("PBPrescribeSummary {0} {1}   => {2}", sP, SuName, iRet);
            return iRet;
        }

        /// <summary>
        /// Deletes the chain node by node through PrescribeSummaryDelete; with fChild each node's
        /// child lists are deleted first. Returns 1 when every node was handled, and 0 as soon as a
        /// node has no key.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            PBPrescribeSummary pCur = this;
            while (pCur != null)
            {
                if (fChild)
                {
                    if (pCur.aPrescribeExplanation != null)
                    {
                        pCur.aPrescribeExplanation.DeleteDB(connStr, fChild);
                    }
                    if (pCur.aPrescribeQuestion != null)
                    {
                        pCur.aPrescribeQuestion.DeleteDB(connStr, fChild);
                    }
                }
                // This check comes after the children are deleted, so a keyless node's children
                // are still processed before the method returns 0 and skips the rest of the chain.
                if (pCur.IDX <= 0) return 0;

                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("PrescribeSummaryDelete", myConnection);

                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterRV = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4); parameterRV.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRV);

                SqlParameter parameterXIDX = new SqlParameter("@IDX", SqlDbType.Int, 4); parameterXIDX.Value = pCur.IDX; myCommand.Parameters.Add(parameterXIDX);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                // The next node is taken after the delete call; the object chain itself is not
                // changed.
                pCur = pCur.next;
            }

            return 1;
        }

        /// <summary>
        /// Returns the key as text followed by " : Name" and " : TotalNum" for each current row
        /// with that key; key 12 with Name "A" and TotalNum 3 gives "12 : A : 3", and with no
        /// matching row just "12". Null columns add nothing.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string sRet = iID + "" ?? "";
            // Only rows with XCurrent equal to 1 count here, unlike GetDB.
            string myQuery = "SELECT Name,TotalNum FROM PrescribeSummary WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myDataReader = myCommand.ExecuteReader();
            while (myDataReader.Read())
            {
                if (!myDataReader.IsDBNull(0)) sRet = sRet + " : " + myDataReader.GetString(0);
                if (!myDataReader.IsDBNull(1)) sRet = sRet + " : " + myDataReader.GetInt32(1).ToString();
            }
            myDataReader.Close();
            myConnection.Close();
            return sRet;
        }

        /// <summary>
        /// Loads the row with key iID into this object through the full loader, with no XCurrent
        /// filter; returns 1 even when no row matched, in which case this object keeps its previous
        /// values.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM PrescribeSummary WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads the row with key iID together with every other row sharing its parent, excluding
        /// the row itself in the second part, with no XCurrent filter; always returns 1.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM PrescribeSummary WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM PrescribeSummary WHERE XPARENT_IDX IN " + " (SELECT XPARENT_IDX FROM PrescribeSummary WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads every current row under parent iPar into this chain; always returns 1.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from PrescribeSummary where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        /// <summary>
        /// Full loader. Reads columns by position 0 to 15, so the query must return the table's
        /// columns in this order, as SELECT * on this table does. The first row fills this object,
        /// each later row a new node linked after the previous one. Child lists are loaded when
        /// maxLevel is negative or cLevel + 1 is below maxLevel: with cLevel 0, maxLevel 1 loads
        /// none and maxLevel 2 loads one level. Zero rows leave this object unchanged.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            PBPrescribeSummary p;
            PBPrescribeSummary pp = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myDataReader = myCommand.ExecuteReader();
            int nCount = 0;
            while (myDataReader.Read())
            {
                // Reusing this for the first row lets the caller keep its own reference as the
                // chain head.
                if (nCount == 0) p = this;
                else p = new PBPrescribeSummary();
                nCount++;
                // pp is null only for the first row, so the head is never linked to itself.
                if (pp != null) pp.next = p;

                // A null column leaves the field as it was: for this object its previous value,
                // for a new node the constructor's value.
                if (!myDataReader.IsDBNull(0)) p.IDX = myDataReader.GetInt32(0);

                if (!myDataReader.IsDBNull(1)) p.XSource_IDX = myDataReader.GetInt32(1);
                if (!myDataReader.IsDBNull(2)) p.XParent_IDX = myDataReader.GetInt32(2);
                if (!myDataReader.IsDBNull(3)) p.XParent_TBL = myDataReader.GetString(3);
                if (!myDataReader.IsDBNull(4)) p.XParent_OBJ = myDataReader.GetString(4);
                if (!myDataReader.IsDBNull(5)) p.XCreateTime = myDataReader.GetDateTime(5);
                if (!myDataReader.IsDBNull(6)) p.XTime = myDataReader.GetDateTime(6);
                if (!myDataReader.IsDBNull(7)) p.XOwner = myDataReader.GetString(7);
                if (!myDataReader.IsDBNull(8)) p.XReadPrvg = myDataReader.GetInt32(8);
                if (!myDataReader.IsDBNull(9)) p.XWritePrvg = myDataReader.GetInt32(9);
                if (!myDataReader.IsDBNull(10)) p.XCurrent = myDataReader.GetInt32(10);
                if (!myDataReader.IsDBNull(11)) p.XStatus = myDataReader.GetInt32(11);

                if (!myDataReader.IsDBNull(12)) p.SuName = myDataReader.GetString(12);
                if (!myDataReader.IsDBNull(13)) p.SuDefinition = myDataReader.GetString(13);
                if (!myDataReader.IsDBNull(14)) p.SuAdapt = myDataReader.GetString(14);
                if (!myDataReader.IsDBNull(15)) p.SuTotalNum = myDataReader.GetInt32(15);

                // A negative maxLevel removes the limit; children are loaded at level cLevel + 1
                // using the node's key just read.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    // A new child list replaces any earlier one, even when no child rows are
                    // found.
                    p.aPrescribeExplanation = new PBPrescribeExplanation();
                    p.aPrescribeExplanation.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    p.aPrescribeQuestion = new PBPrescribeQuestion();
                    p.aPrescribeQuestion.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                }
                pp = p;
            }
            myDataReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// The twelve bookkeeping columns in the order the header loaders read them by position 0
        /// to 11.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "PrescribeSummary.IDX,PrescribeSummary.XSource_IDX,PrescribeSummary.XParent_IDX,PrescribeSummary.XParent_TBL,PrescribeSummary.XParent_OBJ,PrescribeSummary.XCreateTime,PrescribeSummary.XTime,PrescribeSummary.XOwner,PrescribeSummary.XReadPrvg,PrescribeSummary.XWritePrvg,PrescribeSummary.XCurrent,PrescribeSummary.XStatus";
        }

        /// <summary>
        /// Loads the header columns of the row with key iID into this object; always returns 1.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT PrescribeSummary.IDX,PrescribeSummary.XSource_IDX,PrescribeSummary.XParent_IDX,PrescribeSummary.XParent_TBL,PrescribeSummary.XParent_OBJ,PrescribeSummary.XCreateTime,PrescribeSummary.XTime,PrescribeSummary.XOwner,PrescribeSummary.XReadPrvg,PrescribeSummary.XWritePrvg,PrescribeSummary.XCurrent,PrescribeSummary.XStatus FROM PrescribeSummary WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads the header columns of every current row under parent iPar; always returns 1.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT PrescribeSummary.IDX,PrescribeSummary.XSource_IDX,PrescribeSummary.XParent_IDX,PrescribeSummary.XParent_TBL,PrescribeSummary.XParent_OBJ,PrescribeSummary.XCreateTime,PrescribeSummary.XTime,PrescribeSummary.XOwner,PrescribeSummary.XReadPrvg,PrescribeSummary.XWritePrvg,PrescribeSummary.XCurrent,PrescribeSummary.XStatus from PrescribeSummary where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// sFilter is placed right after the table name and is followed by " AND
        /// PrescribeSummary.XCurrent = 1", so it must open its own WHERE clause: "WHERE XOwner='u'"
        /// yields "... from PrescribeSummary WHERE XOwner='u' AND PrescribeSummary.XCurrent = 1". A
        /// null or empty filter gives just the XCurrent condition.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT PrescribeSummary.IDX,PrescribeSummary.XSource_IDX,PrescribeSummary.XParent_IDX,PrescribeSummary.XParent_TBL,PrescribeSummary.XParent_OBJ,PrescribeSummary.XCreateTime,PrescribeSummary.XTime,PrescribeSummary.XOwner,PrescribeSummary.XReadPrvg,PrescribeSummary.XWritePrvg,PrescribeSummary.XCurrent,PrescribeSummary.XStatus from PrescribeSummary ";
            if (sFilter != null && sFilter != "") myQuery += sFilter + " AND PrescribeSummary.XCurrent = 1";
            else myQuery += " WHERE PrescribeSummary.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        /// <summary>
        /// Here the base query already ends in "WHERE XCurrent = 1 ", so sFilter must continue that
        /// clause, for example "AND XOwner='u'". With IsDistinct true and nMax 10 the query starts
        /// "SELECT  DISTINCT TOP 10 PrescribeSummary.IDX,..."; nMax of zero or less adds no TOP.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery += " TOP " + nMax.ToString();
            myQuery += " PrescribeSummary.IDX,PrescribeSummary.XSource_IDX,PrescribeSummary.XParent_IDX,PrescribeSummary.XParent_TBL,PrescribeSummary.XParent_OBJ,PrescribeSummary.XCreateTime,PrescribeSummary.XTime,PrescribeSummary.XOwner,PrescribeSummary.XReadPrvg,PrescribeSummary.XWritePrvg,PrescribeSummary.XCurrent,PrescribeSummary.XStatus from PrescribeSummary WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "") myQuery += sFilter + " AND PrescribeSummary.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        /// <summary>
        /// Every "$HEADFIELDS" in sQuery, matched case-sensitively, is replaced by the twelve
        /// header columns, so a caller can write "SELECT $HEADFIELDS FROM PrescribeSummary WHERE
        /// ..." and keep the column order the header loader expects.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", "PrescribeSummary.IDX,PrescribeSummary.XSource_IDX,PrescribeSummary.XParent_IDX,PrescribeSummary.XParent_TBL,PrescribeSummary.XParent_OBJ,PrescribeSummary.XCreateTime,PrescribeSummary.XTime,PrescribeSummary.XOwner,PrescribeSummary.XReadPrvg,PrescribeSummary.XWritePrvg,PrescribeSummary.XCurrent,PrescribeSummary.XStatus");

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Header loader: reads only positions 0 to 11, so Name, Definition, Adapt and TotalNum are
        /// left as they were. Chaining, the level rule and the zero-row case are the same as in the
        /// full loader, and child lists are loaded through their header loaders too.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            PBPrescribeSummary p;
            PBPrescribeSummary pp = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myDataReader = myCommand.ExecuteReader();
            int nCount = 0;
            while (myDataReader.Read())
            {
                if (nCount == 0) p = this;
                else p = new PBPrescribeSummary();
                nCount++;

                if (pp != null) pp.next = p;

                if (!myDataReader.IsDBNull(0)) p.IDX = myDataReader.GetInt32(0);

                if (!myDataReader.IsDBNull(1)) p.XSource_IDX = myDataReader.GetInt32(1);
                if (!myDataReader.IsDBNull(2)) p.XParent_IDX = myDataReader.GetInt32(2);
                if (!myDataReader.IsDBNull(3)) p.XParent_TBL = myDataReader.GetString(3);
                if (!myDataReader.IsDBNull(4)) p.XParent_OBJ = myDataReader.GetString(4);
                if (!myDataReader.IsDBNull(5)) p.XCreateTime = myDataReader.GetDateTime(5);
                if (!myDataReader.IsDBNull(6)) p.XTime = myDataReader.GetDateTime(6);
                if (!myDataReader.IsDBNull(7)) p.XOwner = myDataReader.GetString(7);
                if (!myDataReader.IsDBNull(8)) p.XReadPrvg = myDataReader.GetInt32(8);
                if (!myDataReader.IsDBNull(9)) p.XWritePrvg = myDataReader.GetInt32(9);
                if (!myDataReader.IsDBNull(10)) p.XCurrent = myDataReader.GetInt32(10);
                // RecordStatusEnum.HeaderOnly is added to the stored status to mark the node as
                // partly loaded; a null status column leaves the constructor's Actived value
                // without that offset.
                if (!myDataReader.IsDBNull(11)) p.XStatus = (int)RecordStatusEnum.HeaderOnly + myDataReader.GetInt32(11);

                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    p.aPrescribeExplanation = new PBPrescribeExplanation();
                    p.aPrescribeExplanation.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    p.aPrescribeQuestion = new PBPrescribeQuestion();
                    p.aPrescribeQuestion.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                }
                pp = p;
            }
            myDataReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Same as the header loader above, but each node, this object first, is also appended to
        /// aList in read order, so the list and the next chain hold the same objects.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            PBPrescribeSummary p;
            PBPrescribeSummary pp = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myDataReader = myCommand.ExecuteReader();
            int nCount = 0;

            while (myDataReader.Read())
            {
                if (nCount == 0) p = this;
                else p = new PBPrescribeSummary();
                nCount++;

                if (pp != null) pp.next = p;

                if (!myDataReader.IsDBNull(0)) p.IDX = myDataReader.GetInt32(0);

                if (!myDataReader.IsDBNull(1)) p.XSource_IDX = myDataReader.GetInt32(1);
                if (!myDataReader.IsDBNull(2)) p.XParent_IDX = myDataReader.GetInt32(2);
                if (!myDataReader.IsDBNull(3)) p.XParent_TBL = myDataReader.GetString(3);
                if (!myDataReader.IsDBNull(4)) p.XParent_OBJ = myDataReader.GetString(4);
                if (!myDataReader.IsDBNull(5)) p.XCreateTime = myDataReader.GetDateTime(5);
                if (!myDataReader.IsDBNull(6)) p.XTime = myDataReader.GetDateTime(6);
                if (!myDataReader.IsDBNull(7)) p.XOwner = myDataReader.GetString(7);
                if (!myDataReader.IsDBNull(8)) p.XReadPrvg = myDataReader.GetInt32(8);
                if (!myDataReader.IsDBNull(9)) p.XWritePrvg = myDataReader.GetInt32(9);
                if (!myDataReader.IsDBNull(10)) p.XCurrent = myDataReader.GetInt32(10);
                if (!myDataReader.IsDBNull(11)) p.XStatus = (int)RecordStatusEnum.HeaderOnly + myDataReader.GetInt32(11);

                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    p.aPrescribeExplanation = new PBPrescribeExplanation();
                    p.aPrescribeExplanation.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    p.aPrescribeQuestion = new PBPrescribeQuestion();
                    p.aPrescribeQuestion.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                }

                // Nodes are added after their children are loaded, so list entries already carry
                // their child lists.
                aList.Add(p);
                pp = p;
            }
            myDataReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Same as the full loader, but each node, this object first, is also appended to aList in
        /// read order alongside the next chain.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            PBPrescribeSummary p;
            PBPrescribeSummary pp = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myDataReader = myCommand.ExecuteReader();
            int nCount = 0;
            while (myDataReader.Read())
            {
                if (nCount == 0) p = this;
                else p = new PBPrescribeSummary();
                nCount++;
                if (pp != null) pp.next = p;

                if (!myDataReader.IsDBNull(0)) p.IDX = myDataReader.GetInt32(0);
                if (!myDataReader.IsDBNull(1)) p.XSource_IDX = myDataReader.GetInt32(1);
                if (!myDataReader.IsDBNull(2)) p.XParent_IDX = myDataReader.GetInt32(2);
                if (!myDataReader.IsDBNull(3)) p.XParent_TBL = myDataReader.GetString(3);
                if (!myDataReader.IsDBNull(4)) p.XParent_OBJ = myDataReader.GetString(4);
                if (!myDataReader.IsDBNull(5)) p.XCreateTime = myDataReader.GetDateTime(5);
                if (!myDataReader.IsDBNull(6)) p.XTime = myDataReader.GetDateTime(6);
                if (!myDataReader.IsDBNull(7)) p.XOwner = myDataReader.GetString(7);
                if (!myDataReader.IsDBNull(8)) p.XReadPrvg = myDataReader.GetInt32(8);
                if (!myDataReader.IsDBNull(9)) p.XWritePrvg = myDataReader.GetInt32(9);
                if (!myDataReader.IsDBNull(10)) p.XCurrent = myDataReader.GetInt32(10);
                if (!myDataReader.IsDBNull(11)) p.XStatus = myDataReader.GetInt32(11);

                if (!myDataReader.IsDBNull(12)) p.SuName = myDataReader.GetString(12);
                if (!myDataReader.IsDBNull(13)) p.SuDefinition = myDataReader.GetString(13);
                if (!myDataReader.IsDBNull(14)) p.SuAdapt = myDataReader.GetString(14);
                if (!myDataReader.IsDBNull(15)) p.SuTotalNum = myDataReader.GetInt32(15);

                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    p.aPrescribeExplanation = new PBPrescribeExplanation();
                    p.aPrescribeExplanation.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    p.aPrescribeQuestion = new PBPrescribeQuestion();
                    p.aPrescribeQuestion.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                }

                aList.Add(p);
                pp = p;
            }
            myDataReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Follows next until a node has none; a one-node chain returns this.
        /// </summary>
        public PBPrescribeSummary GetLast()
        {
            for (PBPrescribeSummary p = this; p != null; p = p.next)
            {
                if (p.next == null) return p;
            }
            return null;
        }

        /// <summary>
        /// Copies the chain starting at bp into this chain: this node takes bp's values, and a new
        /// node is created and linked for each further source node. IDX is not copied, so this
        /// keeps its own key and the new nodes have 0, which makes EditDB insert them. Child lists
        /// are copied into new objects through their own XCopy. Returns 0 for a null bp, otherwise
        /// 1.
        /// </summary>
        public int XCopy(PBPrescribeSummary bp)
        {
            if (bp == null) return 0;
            int nCount = 0;

            PBPrescribeSummary p = this;
            // pp trails p so each new node is linked after the one just filled.
            PBPrescribeSummary pp = p;
            
            for (PBPrescribeSummary tp = bp; tp != null; tp = tp.next)
            {
                if (nCount != 0)
                {
                    p = new PBPrescribeSummary();
                    pp.next = p;
                }
                nCount++;
                
                p.XSource_IDX = tp.XSource_IDX;
                p.XParent_IDX = tp.XParent_IDX;
                p.XParent_TBL = tp.XParent_TBL;
                p.XParent_OBJ = tp.XParent_OBJ;
                p.XCreateTime = tp.XCreateTime;
                p.XTime = tp.XTime;
                p.XOwner = tp.XOwner;
                p.XReadPrvg = tp.XReadPrvg;
                p.XWritePrvg = tp.XWritePrvg;
                p.XCurrent = tp.XCurrent;
                p.XStatus = tp.XStatus;

                p.SuName = tp.SuName;
                p.SuDefinition = tp.SuDefinition;

                p.SuAdapt = tp.SuAdapt;
                
                p.SuTotalNum = tp.SuTotalNum;

                // A null source list leaves the target's existing child list in place.
                if (tp.aPrescribeExplanation != null)
                {
                    p.aPrescribeExplanation = new PBPrescribeExplanation();
                    p.aPrescribeExplanation.XCopy(tp.aPrescribeExplanation);
                }
                if (tp.aPrescribeQuestion != null)
                {
                    p.aPrescribeQuestion = new PBPrescribeQuestion();
                    p.aPrescribeQuestion.XCopy(tp.aPrescribeQuestion);
                }
                pp = p;
            }
            return 1;
        }

        /// <summary>
        /// Plain-text dump of the chain: each line is indented by nind spaces, iopt greater than
        /// zero adds the bookkeeping fields, child lists follow at nind + 2 and siblings follow at
        /// the same indent after a blank line. A node with IDX zero or less returns an empty
        /// string, which also drops every sibling after it.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string sRet = "";
            if (IDX <= 0) return sRet;

            string sind = "";
            // With nind 2 the first line reads "  *IDX: 5" for key 5.
            for (int i = 0; i < nind; i++) sind += " ";

            sRet += sind + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                sRet += sind + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                sRet += sind + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                sRet += sind + "XParent_TBL: " + XParent_TBL + "\r\n";
                sRet += sind + "XParent_OBJ: " + XParent_OBJ + "\r\n";

                if (XCreateTime.HasValue) sRet += sind + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime.HasValue) sRet += sind + "XTime: " + XTime + "\r\n";
                if (XOwner != null) sRet += sind + "XOwner: " + XOwner + "\r\n";

                sRet += sind + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                sRet += sind + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                sRet += sind + "XCurrent: " + XCurrent.ToString() + "\r\n";
                sRet += sind + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            sRet += sind + "Name: " + SuName + "\r\n";
            sRet += sind + "Definition: " + SuDefinition + "\r\n";
            sRet += sind + "Adapt: " + SuAdapt + "\r\n";
            sRet += sind + "TotalNum: " + SuTotalNum.ToString() + "\r\n";

            if (aPrescribeExplanation != null)
            {
                sRet += sind + "PrescribeExplanation:\r\n";
                sRet += aPrescribeExplanation.ToString(nind + 2, iopt);
            }
            if (aPrescribeQuestion != null)
            {
                sRet += sind + "PrescribeQuestion:\r\n";
                sRet += aPrescribeQuestion.ToString(nind + 2, iopt);
            }

            if (next != null) sRet += "\r\n" + next.ToString(nind, iopt);

            return sRet;
        }

        /// <summary>
        /// HTML dump of the chain as paragraphs indented by nind non-breaking spaces; the key is
        /// shown as a link with href "PBPrescribeSummary:" plus IDX. Text fields pass through
        /// WebUtility.HtmlEncode, and a null field leaves the value after its label empty. Child
        /// lists follow at nind + 2, siblings at the same indent, and a node with IDX zero or less
        /// ends the output.
        /// </summary>
        public string ToHTML(int nind)
        {
            string sRet = "";
            if (IDX <= 0) return sRet;

            string sind = "";
            for (int i = 0; i < nind; i++) sind += "&nbsp;";

            sRet += "<P class=\"MsoNormal\"><span>" + sind + "<b>*PrescribeSummary: </b></span><a href=\"PBPrescribeSummary:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(SuName) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>Definition: </b>" + System.Net.WebUtility.HtmlEncode(SuDefinition) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>Adapt: </b>" + System.Net.WebUtility.HtmlEncode(SuAdapt) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>TotalNum: </b>" + SuTotalNum.ToString() + "</span></P>";

            if (aPrescribeExplanation != null)
            {
                sRet += aPrescribeExplanation.ToHTML(nind + 2);
            }
            if (aPrescribeQuestion != null)
            {
                sRet += aPrescribeQuestion.ToHTML(nind + 2);
            }

            if (next != null) sRet += next.ToHTML(nind);

            return sRet;
        }

        /// <summary>
        /// Tagged-text dump of the chain: for key 5 the first line is
        /// "*PrescribeSummary:&lt;&lt;5@PBPrescribeSummary:5&gt;&gt;", followed by the content
        /// fields indented two more spaces. Child lists follow at nind + 2 and siblings at nind,
        /// and a node with IDX zero or less returns an empty string for itself and every sibling
        /// after it.
        /// </summary>
        public string ToTagString(int nind)
        {
            string sRet = "";
            if (IDX <= 0) return sRet;

            string sind = "";
            for (int i = 0; i < nind; i++) sind += " ";

            sRet += sind + "*PrescribeSummary:<<" + IDX.ToString() + "@PBPrescribeSummary:" + IDX.ToString() + ">>\r\n";
            sRet += sind + "  Name: " + SuName + "\r\n";
            sRet += sind + "  Definition: " + SuDefinition + "\r\n";
            sRet += sind + "  Adapt: " + SuAdapt + "\r\n";
            sRet += sind + "  TotalNum: " + SuTotalNum.ToString() + "\r\n";

            if (aPrescribeExplanation != null)
            {
                sRet += aPrescribeExplanation.ToTagString(nind + 2);
            }
            if (aPrescribeQuestion != null)
            {
                sRet += aPrescribeQuestion.ToTagString(nind + 2);
            }

            if (next != null) sRet += next.ToTagString(nind);

            return sRet;
        }
    }
}
