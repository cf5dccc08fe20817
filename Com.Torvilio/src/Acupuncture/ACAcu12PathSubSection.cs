/*
 * Holds one sub-section row of a path in memory and moves it to and from the Acu12PathSubSection
 * table, and out to XML, plain text, HTML and tagged text. Rows form a singly linked chain through
 * next, and each node may own a chain of ACAcu12PathPart children in aAcu12PathPart, so most
 * methods walk the chain and recurse into the parts. Loading passes a query to one of the reader
 * loops. Each loop fills this instance from the first row and appends new nodes for later rows.
 * Saving walks the chain and calls a stored procedure per node, writes the returned key back into
 * IDX and hands that key to the node's child chain as its parent. The cLevel and maxLevel pair
 * bounds how deep children are loaded, and a negative maxLevel means no bound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Com.Torvilio.Acupuncture
{
    /// <summary>
    /// Marked serializable, so serializing an instance carries its whole object graph, including
    /// next, aAcu12PathPart and aParent.
    /// </summary>
    [Serializable()]
    public class ACAcu12PathSubSection
    {
        /// <summary>
        /// Database key of the row, 0 until the record is loaded or saved. ToString, ToHTML and
        /// ToTagString return an empty string while it is 0 or less. EditDB uses a positive value
        /// to choose the edit procedure over the add procedure.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Scopes the name lookups in FindByA12PathSubSectionName, and through them the duplicate
        /// check in EditDB, together with the name and, when positive, the parent key.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Key of the owning row. AddDB and EditDB copy the head's value onto every node of the
        /// chain before saving. GetParentData and GetParentStr act only when it is positive.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// When empty at save time this becomes Acu12PathSection, and XParent_OBJ becomes
        /// ACAcu12PathSection.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Nullable, so a NULL date column leaves it null, and ToXML and ToString then leave that
        /// attribute or line out.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        /// <summary>
        /// The privilege, current-flag and status values are plain ints. The constructor seeds them
        /// from MDGlobal, and the header loaders add RecordStatusEnum.HeaderOnly to the stored
        /// XStatus.
        /// </summary>
        public int XReadPrvg;
        public int XWritePrvg;
        public int XCurrent;
        public int XStatus;
        public string A12PathSubSection;
        public string A12PathSubSectionName;
        public string A12PathSubSectionContent;
        public string A12PathSubSectionPictureFile;
        public string A12PathSubSectionVideoFile;
        /// <summary>
        /// Ordering value stored with the row; the constructor and Init start it at 1.
        /// </summary>
        public int iSeq;
        /// <summary>
        /// Head of this node's child part chain. The loaders fill it when the depth allows. AddDB
        /// and EditDB save it when fChild is true, and XCopy copies it deeply.
        /// </summary>
        public ACAcu12PathPart aAcu12PathPart;

        /// <summary>
        /// Next sibling in the chain, with null ending it. The loaders link rows here in reader
        /// order.
        /// </summary>
        public ACAcu12PathSubSection next;

        /// <summary>
        /// Runs RemoveLink and then SetLink, in that order, on the content of each node from this
        /// one to the end of the chain. Both take the field by ref, so the helper can replace the
        /// string itself. Each node's part chain receives the same list.
        /// </summary>
        public void ResetLink(List<Com.Torvilio.XHelper.SubjectXX> aList)
        {
            ACAcu12PathSubSection aX = this;
            while (aX != null)
            {
                Com.Torvilio.XHelper.Helper.RemoveLink(ref aX.A12PathSubSectionContent);
                Com.Torvilio.XHelper.Helper.SetLink(ref aX.A12PathSubSectionContent, aList);
                if (aX.aAcu12PathPart != null) aX.aAcu12PathPart.ResetLink(aList);
                aX = aX.next;
            }
        }

        /// <summary>
        /// Parent section object; it stays null until GetParentData runs with a positive parent
        /// key.
        /// </summary>
        public ACAcu12PathSection aParent = null;

        /// <summary>
        /// Seeds a new record with the current time, the current user, and the privileges, current
        /// flag and active status from MDGlobal.MDGVar. IDX stays 0, so a later EditDB without a
        /// name match adds the row rather than editing it.
        /// </summary>
        public ACAcu12PathSubSection()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
            iSeq = 1;
        }

        /// <summary>
        /// Repeats the constructor's seeding on an existing instance. IDX, next, aAcu12PathPart and
        /// the content fields keep their values.
        /// </summary>
        public void Init()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
            iSeq = 1;
        }

        /// <summary>
        /// Loads the parent section into aParent, passing cLevel and maxLevel on unchanged. With a
        /// parent key of 0 or less, it makes no call and leaves aParent as it was.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new ACAcu12PathSection();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }

        /// <summary>
        /// Returns the parent section's display string. With no positive parent key it returns an
        /// empty string at once, without touching the database.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0) return "";
            ACAcu12PathSection apc = new ACAcu12PathSection();
            return apc.GetDisplayStr(connStr, XParent_IDX);
        }

        /// <summary>
        /// Builds an XML fragment by string concatenation. iOne set to 0 also appends every
        /// following node of the chain. A non-empty sTag wraps the whole result once, and iHead
        /// above 0 adds the system fields. For example, two nodes with sTag "L" give "&lt;L&gt;
        /// &lt;ACAcu12PathSubSection&gt; ... &lt;/ACAcu12PathSubSection&gt;
        /// &lt;ACAcu12PathSubSection&gt; ... &lt;/ACAcu12PathSubSection&gt; &lt;/L&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string cTop = "";

            if (sTag != "" && sTag != null)
            {
                cTop += "<" + sTag + "> ";
            }
            cTop += "<ACAcu12PathSubSection> ";
            cTop += "<ACAcu12PathSubSectiontop ";
            cTop += "IDX='" + IDX.ToString() + "' ";
            // The keys, parent fields, times, owner, privileges, current flag and status appear
            // only when iHead is positive. IDX and the content fields are always written.
            if (iHead > 0)
            {
                cTop += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                cTop += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                cTop += "XParent_TBL='" + XParent_TBL + "' ";
                cTop += "XParent_OBJ='" + XParent_OBJ + "' ";
                if (XCreateTime != null) cTop += "XCreateTime='" + XCreateTime + "' ";
                if (XTime != null) cTop += "XTime='" + XTime + "' ";
                if (XOwner != null) cTop += "XOwner='" + XOwner + "' ";
                cTop += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                cTop += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                cTop += "XCurrent='" + XCurrent.ToString() + "' ";
                cTop += "XStatus='" + XStatus.ToString() + "' ";
            }
            // Content attributes are passed through SecurityElement.Escape, which turns quotes,
            // ampersands and angle brackets into entities, so a quote in the text cannot end the
            // single-quoted attribute early. A null field drops the attribute entirely.
            if (A12PathSubSection != null) cTop += "A12PathSubSection='" + System.Security.SecurityElement.Escape(A12PathSubSection) + "' ";
            if (A12PathSubSectionName != null) cTop += "A12PathSubSectionName='" + System.Security.SecurityElement.Escape(A12PathSubSectionName) + "' ";
            if (A12PathSubSectionContent != null) cTop += "A12PathSubSectionContent='" + System.Security.SecurityElement.Escape(A12PathSubSectionContent) + "' ";
            if (A12PathSubSectionPictureFile != null) cTop += "A12PathSubSectionPictureFile='" + System.Security.SecurityElement.Escape(A12PathSubSectionPictureFile) + "' ";
            if (A12PathSubSectionVideoFile != null) cTop += "A12PathSubSectionVideoFile='" + System.Security.SecurityElement.Escape(A12PathSubSectionVideoFile) + "' ";
            cTop += "iSeq='" + iSeq.ToString() + "' ";
            cTop += "/>";
            // The child chain is written inside this element under its own Acu12PathPartList
            // wrapper, with the same iOne and iHead.
            if (aAcu12PathPart != null) cTop += aAcu12PathPart.ToXML(iOne, "Acu12PathPartList", iHead);
            cTop += "</ACAcu12PathSubSection> ";
            // Recursion passes an empty tag, so the sTag wrapper opens and closes only around the
            // first call's output, not around each sibling.
            if (iOne == 0 && next != null) cTop = cTop + " " + next.ToXML(iOne, "", iHead);

            if (sTag != "" && sTag != null)
            {
                cTop += "</" + sTag + "> ";
            }
            return (cTop);
        }

        /// <summary>
        /// Inserts every node from this one to the end of the chain through the
        /// Acu12PathSubSectionAdd procedure, one connection per node. Each new key is stored in
        /// that node's IDX. The key of the first inserted row is returned. fCheckName is passed on
        /// to the child saves only.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int retIDX = 0;
            int firstIDX = 0;

            ACAcu12PathSubSection apX = this;
            // The head's parent key is captured once, and every later node is given that same
            // parent before it is saved.
            int parIDX = XParent_IDX;
            while (apX != null)
            {
                apX.XParent_IDX = parIDX;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("Acu12PathSubSectionAdd", myConnection);

                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                // The procedure's RETURN_VALUE carries the new row key and is read back after
                // execution.
                SqlParameter myParm = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                myParm.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm);

                // Empty parent table and object names get defaults before the parameters are
                // built, so the saved row and the in-memory node both hold the default.
                if (String.IsNullOrEmpty(apX.XParent_TBL)) apX.XParent_TBL = "Acu12PathSection";
                if (String.IsNullOrEmpty(apX.XParent_OBJ)) apX.XParent_OBJ = "ACAcu12PathSection";

                SqlParameter parmXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                parmXSource_IDX.Value = apX.XSource_IDX;
                myCommand.Parameters.Add(parmXSource_IDX);

                SqlParameter parmXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                parmXParent_IDX.Value = apX.XParent_IDX;
                myCommand.Parameters.Add(parmXParent_IDX);

                SqlParameter parmXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (apX.XParent_TBL == null) parmXParent_TBL.Value = System.DBNull.Value; else parmXParent_TBL.Value = apX.XParent_TBL;
                myCommand.Parameters.Add(parmXParent_TBL);

                SqlParameter parmXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (apX.XParent_OBJ == null) parmXParent_OBJ.Value = System.DBNull.Value; else parmXParent_OBJ.Value = apX.XParent_OBJ;
                myCommand.Parameters.Add(parmXParent_OBJ);

                SqlParameter parmXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (apX.XCreateTime == null) parmXCreateTime.Value = System.DBNull.Value; else parmXCreateTime.Value = apX.XCreateTime;
                myCommand.Parameters.Add(parmXCreateTime);

                SqlParameter parmXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (apX.XTime == null) parmXTime.Value = System.DBNull.Value; else parmXTime.Value = apX.XTime;
                myCommand.Parameters.Add(parmXTime);

                SqlParameter parmXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (apX.XOwner == null) parmXOwner.Value = System.DBNull.Value; else parmXOwner.Value = apX.XOwner;
                myCommand.Parameters.Add(parmXOwner);

                SqlParameter parmXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                parmXReadPrvg.Value = apX.XReadPrvg;
                myCommand.Parameters.Add(parmXReadPrvg);

                SqlParameter parmXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                parmXWritePrvg.Value = apX.XWritePrvg;
                myCommand.Parameters.Add(parmXWritePrvg);

                SqlParameter parmXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                parmXCurrent.Value = apX.XCurrent;
                myCommand.Parameters.Add(parmXCurrent);

                SqlParameter parmXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                parmXStatus.Value = apX.XStatus;
                myCommand.Parameters.Add(parmXStatus);

                SqlParameter parmA12PathSubSection = new SqlParameter("@A12PathSubSection", System.Data.SqlDbType.NVarChar, 32);
                if (apX.A12PathSubSection == null) parmA12PathSubSection.Value = System.DBNull.Value; else parmA12PathSubSection.Value = apX.A12PathSubSection;
                myCommand.Parameters.Add(parmA12PathSubSection);

                SqlParameter parmA12PathSubSectionName = new SqlParameter("@A12PathSubSectionName", System.Data.SqlDbType.NVarChar, 128);
                if (apX.A12PathSubSectionName == null) parmA12PathSubSectionName.Value = System.DBNull.Value; else parmA12PathSubSectionName.Value = apX.A12PathSubSectionName;
                myCommand.Parameters.Add(parmA12PathSubSectionName);

                // The content goes as NText without a length limit. The name is limited to 128
                // characters, the code to 32, and the file paths to 1024.
                SqlParameter parmA12PathSubSectionContent = new SqlParameter("@A12PathSubSectionContent", System.Data.SqlDbType.NText);
                if (apX.A12PathSubSectionContent == null) parmA12PathSubSectionContent.Value = System.DBNull.Value; else parmA12PathSubSectionContent.Value = apX.A12PathSubSectionContent;
                myCommand.Parameters.Add(parmA12PathSubSectionContent);

                SqlParameter parmA12PathSubSectionPictureFile = new SqlParameter("@A12PathSubSectionPictureFile", System.Data.SqlDbType.NVarChar, 1024);
                if (apX.A12PathSubSectionPictureFile == null) parmA12PathSubSectionPictureFile.Value = System.DBNull.Value; else parmA12PathSubSectionPictureFile.Value = apX.A12PathSubSectionPictureFile;
                myCommand.Parameters.Add(parmA12PathSubSectionPictureFile);

                SqlParameter parmA12PathSubSectionVideoFile = new SqlParameter("@A12PathSubSectionVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                if (apX.A12PathSubSectionVideoFile == null) parmA12PathSubSectionVideoFile.Value = System.DBNull.Value; else parmA12PathSubSectionVideoFile.Value = apX.A12PathSubSectionVideoFile;
                myCommand.Parameters.Add(parmA12PathSubSectionVideoFile);

                SqlParameter parmiSeq = new SqlParameter("@iSeq", System.Data.SqlDbType.Int, 4);
                parmiSeq.Value = apX.iSeq;
                myCommand.Parameters.Add(parmiSeq);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();

                // The return value is cast straight to int, so the procedure must return a value;
                // the cast fails if the parameter is not filled.
                retIDX = (int)myParm.Value;

                apX.IDX = retIDX;
                // Children are saved only after the node has its key, because that key becomes the
                // parent key of the whole part chain. The parts are saved through EditDB, so they
                // may be added or edited.
                if (fChild)
                {
                    if (apX.aAcu12PathPart != null)
                    {
                        apX.aAcu12PathPart.XParent_IDX = retIDX;
                        apX.aAcu12PathPart.EditDB(connStr, fChild, fCheckName);
                    }
                }

                // Only the first positive key is kept. If the chain is a, b, c and they receive
                // 41, 42, 43, the method returns 41.
                if (firstIDX <= 0) firstIDX = retIDX;
                apX = apX.next;
            }

            return (firstIDX);
        }

        /// <summary>
        /// Asks the Acu12PathSubSectionCopy procedure to copy row iIDX with the given current flag
        /// and status, and returns the procedure's return value. The fields of this instance play
        /// no part.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            // A key of 0 or less returns 0 without opening a connection.
            if (iIDX <= 0) return (0);
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("Acu12PathSubSectionCopy", myConnection);

            myCommand.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter myParm = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            myParm.Direction = System.Data.ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(myParm);

            SqlParameter parmIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
            parmIDX.Value = iIDX;
            myCommand.Parameters.Add(parmIDX);

            SqlParameter parmXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
            parmXCurrent.Value = iCurrent;
            myCommand.Parameters.Add(parmXCurrent);

            SqlParameter parmXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
            parmXStatus.Value = iStatus;
            myCommand.Parameters.Add(parmXStatus);

            myConnection.Open();
            myCommand.ExecuteNonQuery();

            int retVal = (int)myParm.Value;
            myConnection.Close();
            return (retVal);

        }

        /// <summary>
        /// Looks for a current row with the same name and source key as ap, and the same parent
        /// when ap's parent key is positive. It returns that row's key, or -1 when none is found.
        /// The lookup loads into a scratch instance with unlimited depth, so matching rows bring
        /// their whole part tree with them, and only the first row's key is used.
        /// </summary>
        public int CheckNameDB(string connStr, ACAcu12PathSubSection ap)
        {
            ACAcu12PathSubSection apX = new ACAcu12PathSubSection();
            apX.FindByA12PathSubSectionName(connStr, ap.A12PathSubSectionName, ap.XSource_IDX, ap.XParent_IDX);
            if (apX.IDX > 0) return (apX.IDX);
            return (-1);
        }

        /// <summary>
        /// Saves every node of the chain, choosing per node between the add and edit procedures,
        /// and returns the first node's resulting key. When fChild is true, each node's part chain
        /// is saved recursively with the new key as its parent.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            ACAcu12PathSubSection apX = this;
            int retIDX = 0;
            int firstIDX = 0;
            String sCommand = "";
            int parIDX = XParent_IDX;
            while (apX != null)
            {
                apX.XParent_IDX = parIDX;
                // With fCheckName, IDX is replaced by the result of the name lookup. A match
                // therefore turns the save into an edit of the matching row, and no match gives
                // -1, which forces an add even if the node already had a key.
                if (fCheckName) apX.IDX = CheckNameDB(connStr, apX);
                SqlConnection cmdConnection = new SqlConnection(connStr);

                sCommand = "Acu12PathSubSectionAdd";
                // A positive IDX selects the edit procedure and, further down, adds the @IDX
                // parameter. Otherwise the add procedure runs without @IDX.
                if (apX.IDX > 0) sCommand = "Acu12PathSubSectionEdit";

                SqlCommand myCommand = new SqlCommand(sCommand, cmdConnection);

                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter myParm = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                myParm.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm);

                if (String.IsNullOrEmpty(apX.XParent_TBL)) apX.XParent_TBL = "Acu12PathSection";
                if (String.IsNullOrEmpty(apX.XParent_OBJ)) apX.XParent_OBJ = "ACAcu12PathSection";

                SqlParameter parmXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                parmXSource_IDX.Value = apX.XSource_IDX;
                myCommand.Parameters.Add(parmXSource_IDX);

                SqlParameter parmXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                parmXParent_IDX.Value = apX.XParent_IDX;
                myCommand.Parameters.Add(parmXParent_IDX);

                SqlParameter parmXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (apX.XParent_TBL == null) parmXParent_TBL.Value = System.DBNull.Value; else parmXParent_TBL.Value = apX.XParent_TBL;
                myCommand.Parameters.Add(parmXParent_TBL);

                SqlParameter parmXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (apX.XParent_OBJ == null) parmXParent_OBJ.Value = System.DBNull.Value; else parmXParent_OBJ.Value = apX.XParent_OBJ;
                myCommand.Parameters.Add(parmXParent_OBJ);

                SqlParameter parmXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (apX.XCreateTime == null) parmXCreateTime.Value = System.DBNull.Value; else parmXCreateTime.Value = apX.XCreateTime;
                myCommand.Parameters.Add(parmXCreateTime);

                SqlParameter parmXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (apX.XTime == null) parmXTime.Value = System.DBNull.Value; else parmXTime.Value = apX.XTime;
                myCommand.Parameters.Add(parmXTime);

                SqlParameter parmXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (apX.XOwner == null) parmXOwner.Value = System.DBNull.Value; else parmXOwner.Value = apX.XOwner;
                myCommand.Parameters.Add(parmXOwner);

                SqlParameter parmXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                parmXReadPrvg.Value = apX.XReadPrvg;
                myCommand.Parameters.Add(parmXReadPrvg);

                SqlParameter parmXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                parmXWritePrvg.Value = apX.XWritePrvg;
                myCommand.Parameters.Add(parmXWritePrvg);

                SqlParameter parmXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                parmXCurrent.Value = apX.XCurrent;
                myCommand.Parameters.Add(parmXCurrent);

                SqlParameter parmXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                parmXStatus.Value = apX.XStatus;
                myCommand.Parameters.Add(parmXStatus);

                SqlParameter parmA12PathSubSection = new SqlParameter("@A12PathSubSection", System.Data.SqlDbType.NVarChar, 32);
                if (apX.A12PathSubSection == null) parmA12PathSubSection.Value = System.DBNull.Value; else parmA12PathSubSection.Value = apX.A12PathSubSection;
                myCommand.Parameters.Add(parmA12PathSubSection);

                SqlParameter parmA12PathSubSectionName = new SqlParameter("@A12PathSubSectionName", System.Data.SqlDbType.NVarChar, 128);
                if (apX.A12PathSubSectionName == null) parmA12PathSubSectionName.Value = System.DBNull.Value; else parmA12PathSubSectionName.Value = apX.A12PathSubSectionName;
                myCommand.Parameters.Add(parmA12PathSubSectionName);

                SqlParameter parmA12PathSubSectionContent = new SqlParameter("@A12PathSubSectionContent", System.Data.SqlDbType.NText);
                if (apX.A12PathSubSectionContent == null) parmA12PathSubSectionContent.Value = System.DBNull.Value; else parmA12PathSubSectionContent.Value = apX.A12PathSubSectionContent;
                myCommand.Parameters.Add(parmA12PathSubSectionContent);

                SqlParameter parmA12PathSubSectionPictureFile = new SqlParameter("@A12PathSubSectionPictureFile", System.Data.SqlDbType.NVarChar, 1024);
                if (apX.A12PathSubSectionPictureFile == null) parmA12PathSubSectionPictureFile.Value = System.DBNull.Value; else parmA12PathSubSectionPictureFile.Value = apX.A12PathSubSectionPictureFile;
                myCommand.Parameters.Add(parmA12PathSubSectionPictureFile);

                SqlParameter parmA12PathSubSectionVideoFile = new SqlParameter("@A12PathSubSectionVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                if (apX.A12PathSubSectionVideoFile == null) parmA12PathSubSectionVideoFile.Value = System.DBNull.Value; else parmA12PathSubSectionVideoFile.Value = apX.A12PathSubSectionVideoFile;
                myCommand.Parameters.Add(parmA12PathSubSectionVideoFile);

                SqlParameter parmiSeq = new SqlParameter("@iSeq", System.Data.SqlDbType.Int, 4);
                parmiSeq.Value = apX.iSeq;
                myCommand.Parameters.Add(parmiSeq);

                // @IDX is sent only to the edit procedure, since only it works on an existing key.
                if (apX.IDX > 0)
                {
                    SqlParameter pIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                    pIDX.Value = apX.IDX;
                    myCommand.Parameters.Add(pIDX);
                }

                cmdConnection.Open();
                myCommand.ExecuteNonQuery();
                cmdConnection.Close();

                // Both procedures report the key through RETURN_VALUE. The node takes that value
                // as its IDX only after its children have been saved with it.
                retIDX = (int)myParm.Value;

                if (fChild)
                {
                    if (apX.aAcu12PathPart != null)
                    {
                        apX.aAcu12PathPart.XParent_IDX = retIDX;
                        apX.aAcu12PathPart.EditDB(connStr, fChild, fCheckName);
                    }
                }

                if (firstIDX <= 0) firstIDX = retIDX;

                apX.IDX = retIDX;
                apX = apX.next;
            }

            // The log line uses the head's name together with the procedure name chosen for the
            // last node of the chain.
            Console.WriteLine("ACAcu12PathSubSection " + sCommand + " " + A12PathSubSectionName + "  => " + firstIDX.ToString());
            return (firstIDX);
        }

        /// <summary>
        /// Deletes each node of the chain through Acu12PathSubSectionDelete. When fChild is true,
        /// it deletes that node's part chain first. It returns 1 after the whole chain.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            ACAcu12PathSubSection ap = this;
            while (ap != null)
            {
                if (fChild)
                {
                    if (ap.aAcu12PathPart != null)
                    {
                        ap.aAcu12PathPart.DeleteDB(connStr, fChild);
                    }
                }
                // A node without a positive key ends the walk and returns 0. Its children, and the
                // rows of the nodes before it, are already deleted by then.
                if (ap.IDX <= 0) return (0);
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("Acu12PathSubSectionDelete", myConnection);

                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter myParm = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                myParm.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm);

                SqlParameter parmIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                parmIDX.Value = ap.IDX;
                myCommand.Parameters.Add(parmIDX);

                myConnection.Open();
                myCommand.ExecuteNonQuery();

                myConnection.Close();
                ap = ap.next;
            }
            return (1);

        }

        /// <summary>
        /// Builds "key : code : name" for a current row, leaving out any NULL column. For key 42
        /// with code "A1" and name "N", it gives "42 : A1 : N". With no matching current row, it
        /// gives "42".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string outStr = iID.ToString() ?? "";
            string str = "SELECT A12PathSubSection,A12PathSubSectionName FROM Acu12PathSubSection WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(str, myConnection);

            myConnection.Open();

            SqlDataReader myReader;
            myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) outStr += " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1)) outStr += " : " + myReader.GetString(1);
            }
            myReader.Close();
            myConnection.Close();
            return (outStr);
        }

        /// <summary>
        /// Loads the single row with key iID into this instance, with children down to the depth
        /// limit. With no such row this instance is left unchanged. It always returns 1.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string str = "SELECT * FROM Acu12PathSubSection WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, str, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// Loads row iID followed by every other row that has the same parent key, current or not,
        /// as one chain starting at this instance.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string str = "SELECT * FROM Acu12PathSubSection WHERE IDX=" + iID.ToString();
            str = str + " UNION ALL SELECT * FROM Acu12PathSubSection WHERE XPARENT_IDX IN " +
                        " (SELECT XPARENT_IDX FROM Acu12PathSubSection WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, str, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// Loads the current rows under parent iPar as a chain starting at this instance; with no
        /// rows this instance is left unchanged.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string str = "SELECT * from Acu12PathSubSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, str, cLevel, maxLevel);
            return (1);
        }
        /// <summary>
        /// Runs myQuery and maps each row to a node by column position 0 to 17, so the query must
        /// return the table's columns in that order, as SELECT * does here. The first row fills
        /// this instance, and each later row gets a new node linked to the previous one.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcu12PathSubSection AP;
            ACAcu12PathSubSection apb = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();

            SqlDataReader myReader;
            myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                // The first row reuses this instance, so fields that are NULL in that row keep the
                // values this instance already had.
                if (i == 0) AP = this; else AP = new ACAcu12PathSubSection();
                i++;
                if (apb != null) apb.next = AP;
                if (!myReader.IsDBNull(0)) AP.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) AP.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) AP.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) AP.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) AP.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) AP.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) AP.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) AP.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) AP.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) AP.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) AP.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) AP.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) AP.A12PathSubSection = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) AP.A12PathSubSectionName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) AP.A12PathSubSectionContent = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) AP.A12PathSubSectionPictureFile = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) AP.A12PathSubSectionVideoFile = myReader.GetString(16);
                if (!myReader.IsDBNull(17)) AP.iSeq = myReader.GetInt32(17);
                // Children load only while the next level stays under maxLevel. With cLevel 0 and
                // maxLevel 1, 1 < 1 is false, so no parts are loaded. With maxLevel 2 the parts
                // are read at level 1, and with maxLevel -1 every level is read.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    AP.aAcu12PathPart = new ACAcu12PathPart();
                    AP.aAcu12PathPart.GetDBbyPar(connStr, AP.IDX, cLevel + 1, maxLevel);
                }
                apb = AP;
            }
            myReader.Close();
            myConnection.Close();
            return (1);
        }

        /// <summary>
        /// Returns the 13 header columns in the same order that the header loaders read them by
        /// position, ending with the name. The code, content and file fields are left out.
        /// </summary>
        public string GetDBHeadFields()
        {
            return ("Acu12PathSubSection.IDX,"
            + "Acu12PathSubSection.XSource_IDX,"
            + "Acu12PathSubSection.XParent_IDX,"
            + "Acu12PathSubSection.XParent_TBL,"
            + "Acu12PathSubSection.XParent_OBJ,"
            + "Acu12PathSubSection.XCreateTime,"
            + "Acu12PathSubSection.XTime,"
            + "Acu12PathSubSection.XOwner,"
            + "Acu12PathSubSection.XReadPrvg,"
            + "Acu12PathSubSection.XWritePrvg,"
            + "Acu12PathSubSection.XCurrent,"
            + "Acu12PathSubSection.XStatus,"
            + "Acu12PathSubSection.A12PathSubSectionName");
        }

        /// <summary>
        /// Loads only the header columns of row iID, with header-only loading for the children as
        /// well.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string str = "SELECT Acu12PathSubSection.IDX,"
            + "Acu12PathSubSection.XSource_IDX,"
            + "Acu12PathSubSection.XParent_IDX,"
            + "Acu12PathSubSection.XParent_TBL,"
            + "Acu12PathSubSection.XParent_OBJ,"
            + "Acu12PathSubSection.XCreateTime,"
            + "Acu12PathSubSection.XTime,"
            + "Acu12PathSubSection.XOwner,"
            + "Acu12PathSubSection.XReadPrvg,"
            + "Acu12PathSubSection.XWritePrvg,"
            + "Acu12PathSubSection.XCurrent,"
            + "Acu12PathSubSection.XStatus,"
            + "Acu12PathSubSection.A12PathSubSectionName "
            + "FROM Acu12PathSubSection WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, str, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// Header columns of the current rows under parent iPar.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string str = "SELECT Acu12PathSubSection.IDX,"
            + "Acu12PathSubSection.XSource_IDX,"
            + "Acu12PathSubSection.XParent_IDX,"
            + "Acu12PathSubSection.XParent_TBL,"
            + "Acu12PathSubSection.XParent_OBJ,"
            + "Acu12PathSubSection.XCreateTime,"
            + "Acu12PathSubSection.XTime,"
            + "Acu12PathSubSection.XOwner,"
            + "Acu12PathSubSection.XReadPrvg,"
            + "Acu12PathSubSection.XWritePrvg,"
            + "Acu12PathSubSection.XCurrent,"
            + "Acu12PathSubSection.XStatus,"
            + "Acu12PathSubSection.A12PathSubSectionName "
            + "from Acu12PathSubSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, str, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// sFilter is placed straight after the table name and is followed by " AND ...XCurrent =
        /// 1", so it must carry its own WHERE. For example, "WHERE XSource_IDX=5" yields "from
        /// Acu12PathSubSection WHERE XSource_IDX=5 AND Acu12PathSubSection.XCurrent = 1". An empty
        /// filter gives just the current-row condition.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {

            string str = "SELECT Acu12PathSubSection.IDX,"
            + "Acu12PathSubSection.XSource_IDX,"
            + "Acu12PathSubSection.XParent_IDX,"
            + "Acu12PathSubSection.XParent_TBL,"
            + "Acu12PathSubSection.XParent_OBJ,"
            + "Acu12PathSubSection.XCreateTime,"
            + "Acu12PathSubSection.XTime,"
            + "Acu12PathSubSection.XOwner,"
            + "Acu12PathSubSection.XReadPrvg,"
            + "Acu12PathSubSection.XWritePrvg,"
            + "Acu12PathSubSection.XCurrent,"
            + "Acu12PathSubSection.XStatus,"
            + "Acu12PathSubSection.A12PathSubSectionName "
            + "from Acu12PathSubSection ";

            if (sFilter != null && sFilter != "")
                str += sFilter + " AND Acu12PathSubSection.XCurrent = 1";
            else
                str += " WHERE Acu12PathSubSection.XCurrent = 1";

            GetDBHeadbySql(connStr, str, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// Like GetDBHeadbyFilter, but the query can add DISTINCT and TOP. With IsDistinct set and
        /// nMax 10, it begins "SELECT  DISTINCT TOP 10". A zero or negative nMax leaves TOP out.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string cTop = "SELECT ";
            if (IsDistinct) cTop += " DISTINCT";
            if (nMax > 0) cTop += " TOP " + nMax.ToString();

            string str = cTop + " Acu12PathSubSection.IDX,"
            + "Acu12PathSubSection.XSource_IDX,"
            + "Acu12PathSubSection.XParent_IDX,"
            + "Acu12PathSubSection.XParent_TBL,"
            + "Acu12PathSubSection.XParent_OBJ,"
            + "Acu12PathSubSection.XCreateTime,"
            + "Acu12PathSubSection.XTime,"
            + "Acu12PathSubSection.XOwner,"
            + "Acu12PathSubSection.XReadPrvg,"
            + "Acu12PathSubSection.XWritePrvg,"
            + "Acu12PathSubSection.XCurrent,"
            + "Acu12PathSubSection.XStatus,"
            + "Acu12PathSubSection.A12PathSubSectionName "
            + "from Acu12PathSubSection WHERE XCurrent = 1 ";

            // The base text already ends in "WHERE XCurrent = 1 ", so sFilter must continue that
            // condition, for example "AND XSource_IDX=5". The current-row test is then appended a
            // second time.
            if (sFilter != null && sFilter != "")
                str += sFilter + " AND Acu12PathSubSection.XCurrent = 1";
            else
                str += " AND Acu12PathSubSection.XCurrent = 1";
            GetDBHeadbySql(connStr, str, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// Swaps each $HEADFIELDS in a caller's query for the 13 header columns in reader order, so
        /// a custom query can still be read by position.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string system_fields_str =
                "Acu12PathSubSection.IDX,"
            + "Acu12PathSubSection.XSource_IDX,"
            + "Acu12PathSubSection.XParent_IDX,"
            + "Acu12PathSubSection.XParent_TBL,"
            + "Acu12PathSubSection.XParent_OBJ,"
            + "Acu12PathSubSection.XCreateTime,"
            + "Acu12PathSubSection.XTime,"
            + "Acu12PathSubSection.XOwner,"
            + "Acu12PathSubSection.XReadPrvg,"
            + "Acu12PathSubSection.XWritePrvg,"
            + "Acu12PathSubSection.XCurrent,"
            + "Acu12PathSubSection.XStatus,"
            + "Acu12PathSubSection.A12PathSubSectionName";

            string str = sQuery.Replace("$HEADFIELDS", system_fields_str);
            GetDBHeadbySql(connStr, str, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// Header counterpart of GetDBbySql. It reads 13 columns by position, with the name at
        /// column 12, and fills children through the part chain's header loader.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcu12PathSubSection AP;
            ACAcu12PathSubSection apb = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();

            SqlDataReader myReader;
            myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) AP = this; else AP = new ACAcu12PathSubSection();
                i++;
                if (apb != null) apb.next = AP;
                if (!myReader.IsDBNull(0)) AP.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) AP.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) AP.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) AP.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) AP.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) AP.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) AP.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) AP.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) AP.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) AP.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) AP.XCurrent = myReader.GetInt32(10);
                // The HeaderOnly value of RecordStatusEnum is added to the stored status, so the
                // in-memory XStatus differs from the column value. For example, a stored 1 becomes
                // 1 plus HeaderOnly.
                if (!myReader.IsDBNull(11)) AP.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) AP.A12PathSubSectionName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    AP.aAcu12PathPart = new ACAcu12PathPart();
                    AP.aAcu12PathPart.GetDBHeadbyPar(connStr, AP.IDX, cLevel + 1, maxLevel);
                }
                apb = AP;
            }
            myReader.Close();
            myConnection.Close();
            return (1);
        }

        /// <summary>
        /// Same as the header loader above, but it also appends every node, including this instance
        /// for the first row, to aList in reader order.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcu12PathSubSection AP;
            ACAcu12PathSubSection apb = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();

            SqlDataReader myReader;
            myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) AP = this; else AP = new ACAcu12PathSubSection();
                i++;
                if (apb != null) apb.next = AP;
                if (!myReader.IsDBNull(0)) AP.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) AP.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) AP.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) AP.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) AP.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) AP.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) AP.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) AP.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) AP.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) AP.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) AP.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) AP.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) AP.A12PathSubSectionName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    AP.aAcu12PathPart = new ACAcu12PathPart();
                    AP.aAcu12PathPart.GetDBHeadbyPar(connStr, AP.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(AP);
                apb = AP;
            }
            myReader.Close();
            myConnection.Close();
            return (1);
        }

        /// <summary>
        /// Full-column loader that also appends every node, this instance first, to aList while
        /// linking them through next.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcu12PathSubSection AP;
            ACAcu12PathSubSection apb = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();

            SqlDataReader myReader;
            myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) AP = this; else AP = new ACAcu12PathSubSection();
                i++;
                if (apb != null) apb.next = AP;
                if (!myReader.IsDBNull(0)) AP.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) AP.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) AP.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) AP.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) AP.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) AP.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) AP.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) AP.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) AP.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) AP.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) AP.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) AP.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) AP.A12PathSubSection = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) AP.A12PathSubSectionName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) AP.A12PathSubSectionContent = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) AP.A12PathSubSectionPictureFile = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) AP.A12PathSubSectionVideoFile = myReader.GetString(16);
                if (!myReader.IsDBNull(17)) AP.iSeq = myReader.GetInt32(17);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    AP.aAcu12PathPart = new ACAcu12PathPart();
                    AP.aAcu12PathPart.GetDBbyPar(connStr, AP.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(AP);
                apb = AP;
            }
            myReader.Close();
            myConnection.Close();
            return (1);
        }

        /// <summary>
        /// Adds to aList the key of every current row with this source key and name, whatever its
        /// parent. The name goes in as a parameter, and a null name searches for an empty string.
        /// </summary>
        public void FindByA12PathSubSectionName(string connStr, string sValue, int iSource, ArrayList aList)
        {
            String myQuery = "SELECT IDX from Acu12PathSubSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + "  AND A12PathSubSectionName = @A12PathSubSectionName";
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myCommand.Parameters.AddWithValue("@A12PathSubSectionName", sValue ?? "");

            myConnection.Open();

            SqlDataReader myReader;
            myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
            }
            myReader.Close();
            myConnection.Close();
        }

        /// <summary>
        /// Loads the current rows matching the source key and name into this instance at unlimited
        /// depth, adding a parent-key condition only when iParent is positive.
        /// </summary>
        public void FindByA12PathSubSectionName(string connStr, string sValue, int iSource, int iParent)
        {
            // The name is placed in an N'' literal with each single quote doubled, so O'Neil
            // becomes N'O''Neil'. The parent text has no format placeholders, so String.Format
            // returns it unchanged.
            String myQuery = "SELECT * from Acu12PathSubSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()
                + ((iParent > 0) ? String.Format(" AND XParent_IDX=" + iParent.ToString(), new object[0]) : "")
                + "  AND A12PathSubSectionName = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, myQuery, 0, -1);
        }

        /// <summary>
        /// Walks next links to the tail and returns it. Called on an instance, it returns at least
        /// that instance, since the loop starts there.
        /// </summary>
        public ACAcu12PathSubSection GetLast()
        {
            ACAcu12PathSubSection apa = this;
            while (apa != null)
            {
                if (apa.next == null) return (apa);
                else
                    apa = apa.next;
            }
            return (null);
        }

        /// <summary>
        /// Copies every field except IDX from the chain bp into this instance and into new nodes
        /// linked after it. The copies start unsaved unless this instance already had a key. It
        /// returns 0 for a null source, and 1 otherwise.
        /// </summary>
        public int XCopy(ACAcu12PathSubSection bp)
        {
            if (bp == null) return (0);
            int first = 0;

            ACAcu12PathSubSection apX = null;
            ACAcu12PathSubSection apa = this;
            ACAcu12PathSubSection hp = bp;
            while (hp != null)
            {
                // The first source node writes into this instance, and each later one gets a new
                // node linked after the last copy. With a one-node source, the existing next link
                // of this instance stays as it was.
                if (first != 0) {  apa = new ACAcu12PathSubSection(); apX.next = apa; }

                first++;
                apa.XSource_IDX=hp.XSource_IDX;
                apa.XParent_IDX=hp.XParent_IDX;
                apa.XParent_TBL=hp.XParent_TBL;
                apa.XParent_OBJ=hp.XParent_OBJ;
                apa.XCreateTime=hp.XCreateTime;
                apa.XTime=hp.XTime;
                apa.XOwner=hp.XOwner;
                apa.XReadPrvg=hp.XReadPrvg;
                apa.XWritePrvg=hp.XWritePrvg;
                apa.XCurrent=hp.XCurrent;
                apa.XStatus=hp.XStatus;
                apa.A12PathSubSection=hp.A12PathSubSection;
                apa.A12PathSubSectionName=hp.A12PathSubSectionName;
                apa.A12PathSubSectionContent=hp.A12PathSubSectionContent;
                apa.A12PathSubSectionPictureFile=hp.A12PathSubSectionPictureFile;
                apa.A12PathSubSectionVideoFile=hp.A12PathSubSectionVideoFile;
                apa.iSeq=hp.iSeq;
                // Parts are copied into a new ACAcu12PathPart chain rather than shared. When the
                // source node has no parts, the target's existing part reference is kept.
                if (hp.aAcu12PathPart != null)
                {
                    apa.aAcu12PathPart = new ACAcu12PathPart();
                    apa.aAcu12PathPart.XCopy(hp.aAcu12PathPart);
                }
                apX = apa;
                hp = hp.next;
            }
            return (1);
        }

        /// <summary>
        /// Writes the chain as indented text, one "name: value" line per field. nind sets the
        /// number of leading spaces, and iopt above 0 adds the system fields. Parts are indented
        /// two more spaces, and siblings follow after a blank line at the same indent.
        /// </summary>
        public String ToString(int nind, int iopt)
        {
            string outStr="";
            // A node without a key yields an empty string, and so do all nodes after it, because
            // the recursion into next happens later in this method.
            if (IDX <= 0) return (outStr);
            string pStr = "";
            for (int i = 0; i < nind; i++) pStr += " ";

            outStr += pStr + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                outStr += pStr + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                outStr += pStr + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                outStr += pStr + "XParent_TBL: " + XParent_TBL + "\r\n";
                outStr += pStr + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) outStr += pStr + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime != null) outStr += pStr + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null) outStr += pStr + "XOwner: " + XOwner + "\r\n";
                outStr += pStr + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                outStr += pStr + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                outStr += pStr + "XCurrent: " + XCurrent.ToString() + "\r\n";
                outStr += pStr + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            outStr += pStr + "A12PathSubSection: " + A12PathSubSection + "\r\n";
            outStr += pStr + "A12PathSubSectionName: " + A12PathSubSectionName + "\r\n";
            outStr += pStr + "A12PathSubSectionContent: " + A12PathSubSectionContent + "\r\n";
            outStr += pStr + "A12PathSubSectionPictureFile: " + A12PathSubSectionPictureFile + "\r\n";
            outStr += pStr + "A12PathSubSectionVideoFile: " + A12PathSubSectionVideoFile + "\r\n";
            outStr += pStr + "iSeq: " + iSeq.ToString() + "\r\n";

            if(aAcu12PathPart != null)
            {
                outStr += pStr + "Acu12PathPart:" + "\r\n";
                outStr += aAcu12PathPart.ToString(nind +2, iopt);
            }
            if (next != null) outStr += "\r\n" + next.ToString(nind, iopt);
            return (outStr);
        }

        /// <summary>
        /// Writes the chain as MsoNormal paragraphs, indented with nind non-breaking spaces. The
        /// key becomes a link of the form ACAcu12PathSubSection:42, and text fields are
        /// HTML-encoded. Parts are indented two steps more, and siblings follow at the same level.
        /// </summary>
        public String ToHTML(int nind)
        {
            string outStr="";
            if (IDX <= 0) return (outStr);
            string pStr = "";
            for(int i=0; i < nind; i++) pStr += "&nbsp;";

            outStr += "<P class=\"MsoNormal\"><span>" + pStr+ "<b>*Acu12PathSubSection: </b></span>" + "<a href=\"ACAcu12PathSubSection:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            outStr += "<P class=\"MsoNormal\"><span>" + pStr + "&nbsp;&nbsp;<b>A12PathSubSection: </b>" + System.Net.WebUtility.HtmlEncode(A12PathSubSection) + "</span></P>";
            outStr += "<P class=\"MsoNormal\"><span>" + pStr + "&nbsp;&nbsp;<b>A12PathSubSectionName: </b>" + System.Net.WebUtility.HtmlEncode(A12PathSubSectionName) + "</span></P>";
            outStr += "<P class=\"MsoNormal\"><span>" + pStr + "&nbsp;&nbsp;<b>A12PathSubSectionContent: </b>" + System.Net.WebUtility.HtmlEncode(A12PathSubSectionContent) + "</span></P>";
            outStr += "<P class=\"MsoNormal\"><span>" + pStr + "&nbsp;&nbsp;<b>A12PathSubSectionPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(A12PathSubSectionPictureFile) + "</span></P>";
            outStr += "<P class=\"MsoNormal\"><span>" + pStr + "&nbsp;&nbsp;<b>A12PathSubSectionVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(A12PathSubSectionVideoFile) + "</span></P>";
            outStr += "<P class=\"MsoNormal\"><span>" + pStr + "&nbsp;&nbsp;<b>iSeq: </b>" + iSeq.ToString() + "</span></P>";

            if(aAcu12PathPart != null)
            {
                outStr += aAcu12PathPart.ToHTML(nind + 2);
            }
            if (next != null) outStr += next.ToHTML(nind);
            return (outStr);
        }

        /// <summary>
        /// Writes the chain as indented text, headed by a marker such as
        /// "*Acu12PathSubSection:&lt;&lt;7@ACAcu12PathSubSection:7&gt;&gt;" for key 7. The content
        /// fields follow, indented two further spaces. A node without a key ends the output in the
        /// same way as ToString.
        /// </summary>
        public String ToTagString(int nind)
        {
            string outStr="";
            if (IDX <= 0) return (outStr);
            string pStr = "";
            for (int i = 0; i < nind; i++) pStr += " ";

            outStr += pStr + "*Acu12PathSubSection:<<" + IDX.ToString() + "@ACAcu12PathSubSection:" + IDX.ToString() + ">>" + "\r\n";
            outStr += pStr + "  A12PathSubSection: " + A12PathSubSection + "\r\n";
            outStr += pStr + "  A12PathSubSectionName: " + A12PathSubSectionName + "\r\n";
            outStr += pStr + "  A12PathSubSectionContent: " + A12PathSubSectionContent + "\r\n";
            outStr += pStr + "  A12PathSubSectionPictureFile: " + A12PathSubSectionPictureFile + "\r\n";
            outStr += pStr + "  A12PathSubSectionVideoFile: " + A12PathSubSectionVideoFile + "\r\n";
            outStr += pStr + "  iSeq: " + iSeq.ToString() + "\r\n";

            if(aAcu12PathPart != null)
            {
                outStr += aAcu12PathPart.ToTagString(nind + 2);
            }
            if (next != null) outStr += next.ToTagString(nind);
            return (outStr);
        }
    }
}
