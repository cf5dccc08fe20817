/*
 * Maps rows of the AcuPunchSection table to objects and back. Each object also heads a singly
 * linked list of siblings through next, and it can hold a child chain of ACAcuPunchSubSection and
 * a loaded parent ACAcuPunchChapter. The read methods run a query and put the first row into this
 * instance, then append a new node for each further row; while the depth limit allows, each node
 * loads its subsections. The write methods (AddDB, EditDB and DeleteDB) walk the list from this
 * node and call a stored procedure for each node, each on its own connection. New row keys are
 * handed to the child chains as their parent key. The output methods render the node, its children
 * and its later siblings recursively, as XML, plain text, HTML or tagged text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;
namespace Com.Torvilio.Acupuncture
{
    /// <summary>
    /// One row of AcuPunchSection, and through next the head of a sibling chain. It is marked
    /// serializable, so serializing a node takes in everything reachable from it: its siblings, its
    /// child subsections and aParent.
    /// </summary>
    [Serializable]
    public class ACAcuPunchSection
    {
        // Fields
        public int IDX;
        /// <summary>
        /// Used as a filter by FindByPunchSectionName, and so by the duplicate-name check in
        /// EditDB.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Key of the parent chapter row. GetParentData and GetParentStr act only when it is above
        /// zero. AddDB and EditDB copy the head node's value onto every sibling before saving.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// When it is null or empty at save time, AddDB and EditDB fill in "AcuPunchChapter" on the
        /// object itself and send that value.
        /// </summary>
        public string XParent_TBL;
        /// <summary>
        /// When it is null or empty at save time, AddDB and EditDB fill in "ACAcuPunchChapter" on
        /// the object itself and send that value.
        /// </summary>
        public string XParent_OBJ;
        /// <summary>
        /// Nullable. A null value is sent to the database as DBNull and is left out of the ToXML
        /// and ToString output.
        /// </summary>
        public DateTime? XCreateTime;
        /// <summary>
        /// Nullable and set to now by the constructor and by Init. A null value is sent as DBNull
        /// when saving.
        /// </summary>
        public DateTime? XTime;
        public string XOwner;
        /// <summary>
        /// Copied from MDGVar.ReadPrivilege at construction and sent unchanged by AddDB and EditDB.
        /// </summary>
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Several read queries return only rows with XCurrent = 1, so a row saved with another
        /// value drops out of GetDBbyPar, GetDisplayStr and the filtered header loads.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// The header loaders add RecordStatusEnum.HeaderOnly to the stored value, so a node loaded
        /// with only its head fields can be told apart from a fully loaded one.
        /// </summary>
        public int XStatus;

        // Definitions
        public string PunchSection;
        /// <summary>
        /// Sent as NVarChar(128). It is the only definition field that the header loaders read, and
        /// it is the key for the duplicate-name lookup.
        /// </summary>
        public string PunchSectionName;
        /// <summary>
        /// Sent as NText, so there is no length limit on the client side. ResetLink rewrites it in
        /// place on every node in the tree.
        /// </summary>
        public string PunchSectionContent;
        /// <summary>
        /// Sent as NVarChar(1024). It is stored and rendered as text only, with no file access
        /// here.
        /// </summary>
        public string PunchSectionPictureFile;
        /// <summary>
        /// Sent as NVarChar(1024), in the same way as the picture file field.
        /// </summary>
        public string PunchSectionVideoFile;

        // Children
        public ACAcuPunchSubSection aAcuPunchSubSection;

        // Links
        public ACAcuPunchSection next = null;
        /// <summary>
        /// Walks this node and every later sibling, rewriting the links in each PunchSectionContent
        /// against aList. It then recurses into the node's subsection chain, so the whole tree
        /// below this node is processed.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            // The walk starts at this node, not at the head of the list, so siblings before it are
            // not touched.
            ACAcuPunchSection aACAcuPunchSection = this;
            while (aACAcuPunchSection != null)
            {
                // RemoveLink runs before SetLink on the same field, so SetLink always works on the
                // text that RemoveLink leaves behind.
                Helper.RemoveLink(ref aACAcuPunchSection.PunchSectionContent);
                Helper.SetLink(ref aACAcuPunchSection.PunchSectionContent, aList);

                // The subsection's ResetLink is given the same aList, so one list of subjects
                // serves every level of the tree.
                if (aACAcuPunchSection.aAcuPunchSubSection != null)
                    aACAcuPunchSection.aAcuPunchSubSection.ResetLink(aList);

                aACAcuPunchSection = aACAcuPunchSection.next;
            }
        }
        // Parents
        public ACAcuPunchChapter aParent = null;

        // Construct
        public ACAcuPunchSection()
        {
            // Stamps the audit fields from the session globals in MDGVar. Every new node,
            // including the ones the loaders create for extra rows, starts with these values until
            // a non-null column overwrites them.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            // Nodes built by the loaders keep this current user when the owner column is NULL.
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        // Methods
        // =======
        public void Init()
        {
            // Sets the same seven audit fields as the constructor. This lets an existing object be
            // reused as a fresh record, for example after XCopy, without building a new one.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Replaces aParent with a newly loaded chapter and passes cLevel and maxLevel on
        /// unchanged. When XParent_IDX is zero or less, aParent is left as it was, which is null on
        /// a new node.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new ACAcuPunchChapter();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }


        /// <summary>
        /// Returns the parent chapter's display string, or an empty string when XParent_IDX is zero
        /// or less. aParent is not loaded or changed.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX > 0)
            {
                ACAcuPunchChapter aSource = new ACAcuPunchChapter();
                return aSource.GetDisplayStr(connStr, XParent_IDX);
            }
            return "";
        }
        
        /// <summary>
        /// Builds XML text for this node. When iOne is 0 it also covers every later sibling; any
        /// other value covers this node only. sTag wraps the whole result, so the siblings end up
        /// inside the tag: with sTag "L" and two nodes the result is "&lt;L&gt;
        /// &lt;ACAcuPunchSection&gt;…&lt;/ACAcuPunchSection&gt;
        /// &lt;ACAcuPunchSection&gt;…&lt;/ACAcuPunchSection&gt; &lt;/L&gt; ". When iHead is above
        /// zero the audit attributes are included as well.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string sList = "";

            // Both null and "" mean the output has no wrapper element.
            if (sTag != "" && sTag != null)
            {
                sList = sList + "<" + sTag + "> ";
            }

            sList += "<ACAcuPunchSection> ";

            sList += "<ACAcuPunchSectiontop ";
            // IDX is always written, even when iHead is 0, so a consumer can identify the row.
            sList = sList + "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0)
            {
                sList = sList + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                sList = sList + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                sList = sList + "XParent_TBL='" + XParent_TBL + "' ";
                sList = sList + "XParent_OBJ='" + XParent_OBJ + "' ";
                // The nullable DateTime is formatted with the current culture, so the text of this
                // attribute depends on the machine's settings.
                if (XCreateTime != null) sList = sList + "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null) sList = sList + "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null) sList = sList + "XOwner='" + XOwner + "' ";
                sList = sList + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                sList = sList + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                sList = sList + "XCurrent='" + XCurrent.ToString() + "' ";
                sList = sList + "XStatus='" + XStatus.ToString() + "' ";
            }
            // The definition fields go through SecurityElement.Escape so that quotes, ampersands
            // and angle brackets cannot end the single-quoted attribute early. A null field is
            // left out rather than written as empty.
            if (PunchSection != null) sList = sList + "PunchSection='" + SecurityElement.Escape(PunchSection) + "' ";
            if (PunchSectionName != null) sList = sList + "PunchSectionName='" + SecurityElement.Escape(PunchSectionName) + "' ";
            if (PunchSectionContent != null) sList = sList + "PunchSectionContent='" + SecurityElement.Escape(PunchSectionContent) + "' ";
            if (PunchSectionPictureFile != null) sList = sList + "PunchSectionPictureFile='" + SecurityElement.Escape(PunchSectionPictureFile) + "' ";
            if (PunchSectionVideoFile != null) sList = sList + "PunchSectionVideoFile='" + SecurityElement.Escape(PunchSectionVideoFile) + "' ";

            sList += "/>";

            // The child chain is written inside this element, under its own AcuPunchSubSectionList
            // wrapper. It gets the same iOne, so it follows the same rule about siblings.
            if (aAcuPunchSubSection != null) sList += aAcuPunchSubSection.ToXML(iOne, "AcuPunchSubSectionList", iHead);

            sList += "</ACAcuPunchSection> ";

            // Siblings are passed an empty tag, so only the outermost call writes the wrapper.
            if (iOne == 0 && next != null) sList = sList + " " + next.ToXML(iOne, "", iHead);

            if (sTag != "" && sTag != null)
            {
                sList = sList + "</" + sTag + "> ";
            }
            return sList;
        }
    
        /// <summary>
        /// Inserts this node and every later sibling through the AcuPunchSectionAdd procedure,
        /// whatever their IDX, and writes each new key back into IDX. It returns the first positive
        /// key it gets. When fChild is true, each node's subsections are saved through their
        /// EditDB, with fCheckName passed down to them.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int iFirstIDX = 0;
            int iIDX = 0;
            string sFunc = "";

            ACAcuPunchSection aACAcuPunchSection = this;
            // The parent key is read once from the head node, so every sibling is saved under the
            // same chapter, whatever its own XParent_IDX held.
            int iParent = XParent_IDX;
            while (aACAcuPunchSection != null)
            {
                aACAcuPunchSection.XParent_IDX = iParent;
                // Each node gets its own connection and command. The parameter list is rebuilt for
                // every node.
                SqlConnection aConn = new SqlConnection(connStr);
                SqlCommand aCmd = new SqlCommand("AcuPunchSectionAdd", aConn);
                aCmd.CommandType = CommandType.StoredProcedure;
                // The procedure's return value carries the new row's IDX. It is read back after
                // execution.
                SqlParameter aParam = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                aParam.Direction = ParameterDirection.ReturnValue;
                aCmd.Parameters.Add(aParam);

                // Parents
                if (String.IsNullOrEmpty(aACAcuPunchSection.XParent_TBL)) aACAcuPunchSection.XParent_TBL = "AcuPunchChapter";
                if (String.IsNullOrEmpty(aACAcuPunchSection.XParent_OBJ)) aACAcuPunchSection.XParent_OBJ = "ACAcuPunchChapter";

                // The parameter sizes here (64 for the audit strings, 32, 128 and 1024 for the
                // definitions) are the limits of the values sent. Each null string or null date
                // becomes DBNull.
                SqlParameter aPXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                aPXSource_IDX.Value = aACAcuPunchSection.XSource_IDX;
                aCmd.Parameters.Add(aPXSource_IDX);

                SqlParameter aPXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                aPXParent_IDX.Value = aACAcuPunchSection.XParent_IDX;
                aCmd.Parameters.Add(aPXParent_IDX);

                SqlParameter aPXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (aACAcuPunchSection.XParent_TBL == null) aPXParent_TBL.Value = System.DBNull.Value;
                else aPXParent_TBL.Value = aACAcuPunchSection.XParent_TBL;
                aCmd.Parameters.Add(aPXParent_TBL);

                SqlParameter aPXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (aACAcuPunchSection.XParent_OBJ == null) aPXParent_OBJ.Value = System.DBNull.Value;
                else aPXParent_OBJ.Value = aACAcuPunchSection.XParent_OBJ;
                aCmd.Parameters.Add(aPXParent_OBJ);

                SqlParameter aPXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (aACAcuPunchSection.XCreateTime == null) aPXCreateTime.Value = System.DBNull.Value;
                else aPXCreateTime.Value = aACAcuPunchSection.XCreateTime;
                aCmd.Parameters.Add(aPXCreateTime);

                SqlParameter aPXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (aACAcuPunchSection.XTime == null) aPXTime.Value = System.DBNull.Value;
                else aPXTime.Value = aACAcuPunchSection.XTime;
                aCmd.Parameters.Add(aPXTime);

                SqlParameter aPXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (aACAcuPunchSection.XOwner == null) aPXOwner.Value = System.DBNull.Value;
                else aPXOwner.Value = aACAcuPunchSection.XOwner;
                aCmd.Parameters.Add(aPXOwner);

                SqlParameter aPXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                aPXReadPrvg.Value = aACAcuPunchSection.XReadPrvg;
                aCmd.Parameters.Add(aPXReadPrvg);

                SqlParameter aPXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                aPXWritePrvg.Value = aACAcuPunchSection.XWritePrvg;
                aCmd.Parameters.Add(aPXWritePrvg);

                SqlParameter aPXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                aPXCurrent.Value = aACAcuPunchSection.XCurrent;
                aCmd.Parameters.Add(aPXCurrent);

                SqlParameter aPXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                aPXStatus.Value = aACAcuPunchSection.XStatus;
                aCmd.Parameters.Add(aPXStatus);

                SqlParameter aPPunchSection = new SqlParameter("@PunchSection", SqlDbType.NVarChar, 32);
                if (aACAcuPunchSection.PunchSection == null) aPPunchSection.Value = System.DBNull.Value;
                else aPPunchSection.Value = aACAcuPunchSection.PunchSection;
                aCmd.Parameters.Add(aPPunchSection);

                SqlParameter aPPunchSectionName = new SqlParameter("@PunchSectionName", SqlDbType.NVarChar, 128);
                if (aACAcuPunchSection.PunchSectionName == null) aPPunchSectionName.Value = System.DBNull.Value;
                else aPPunchSectionName.Value = aACAcuPunchSection.PunchSectionName;
                aCmd.Parameters.Add(aPPunchSectionName);

                SqlParameter aPPunchSectionContent = new SqlParameter("@PunchSectionContent", SqlDbType.NText);
                if (aACAcuPunchSection.PunchSectionContent == null) aPPunchSectionContent.Value = System.DBNull.Value;
                else aPPunchSectionContent.Value = aACAcuPunchSection.PunchSectionContent;
                aCmd.Parameters.Add(aPPunchSectionContent);

                SqlParameter aPPunchSectionPictureFile = new SqlParameter("@PunchSectionPictureFile", SqlDbType.NVarChar, 1024);
                if (aACAcuPunchSection.PunchSectionPictureFile == null) aPPunchSectionPictureFile.Value = System.DBNull.Value;
                else aPPunchSectionPictureFile.Value = aACAcuPunchSection.PunchSectionPictureFile;
                aCmd.Parameters.Add(aPPunchSectionPictureFile);

                SqlParameter aPPunchSectionVideoFile = new SqlParameter("@PunchSectionVideoFile", SqlDbType.NVarChar, 1024);
                if (aACAcuPunchSection.PunchSectionVideoFile == null) aPPunchSectionVideoFile.Value = System.DBNull.Value;
                else aPPunchSectionVideoFile.Value = aACAcuPunchSection.PunchSectionVideoFile;
                aCmd.Parameters.Add(aPPunchSectionVideoFile);

                aConn.Open();
                aCmd.ExecuteNonQuery();
                aConn.Close();
                // The return value is filled in once ExecuteNonQuery completes, so reading it
                // after Close still works.
                iIDX = (int)aParam.Value;
                aACAcuPunchSection.IDX = iIDX;

                // The children are saved only after this node has its new IDX, because that key
                // becomes their parent key.
                if (fChild)
                {
                    // children
                    if (aACAcuPunchSection.aAcuPunchSubSection != null)
                    {
                        {
                            // Only the head of the child chain gets the new key. Its EditDB then
                            // copies that key onto its siblings, in the same way iParent works
                            // here.
                            aACAcuPunchSection.aAcuPunchSubSection.XParent_IDX = iIDX; // back pointer
                            aACAcuPunchSection.aAcuPunchSubSection.EditDB(connStr, fChild, fCheckName);
                        }
                    }
                }

                // The result keeps the first positive key. If the procedure returns 0 for the
                // first node and 15 for the second, the result is 15.
                if (iFirstIDX <= 0) iFirstIDX = iIDX;
                aACAcuPunchSection = aACAcuPunchSection.next;
            }
            return iFirstIDX;
        }
        /// <summary>
        /// Calls AcuPunchSectionCopy for the row iIDX, passing the XCurrent and XStatus values the
        /// copy should get, and returns the procedure's return value. It returns 0 without touching
        /// the database when iIDX is zero or less. No fields of this object are read or changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;

            SqlConnection aConn = new SqlConnection(connStr);
            SqlCommand aCmd = new SqlCommand("AcuPunchSectionCopy", aConn);
            aCmd.CommandType = CommandType.StoredProcedure;
            SqlParameter aParam = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            aParam.Direction = ParameterDirection.ReturnValue;
            aCmd.Parameters.Add(aParam);

            SqlParameter aPIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            aPIDX.Value = iIDX;
            aCmd.Parameters.Add(aPIDX);

            SqlParameter aPCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            aPCurrent.Value = iCurrent;
            aCmd.Parameters.Add(aPCurrent);

            SqlParameter aPStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            aPStatus.Value = iStatus;
            aCmd.Parameters.Add(aPStatus);

            aConn.Open();
            aCmd.ExecuteNonQuery();
            // Here the return value is read before Close. Both orders work, because the value is
            // set once execution finishes.
            int iReNewIDX = (int)aParam.Value;
            aConn.Close();
            return iReNewIDX;
        }
        /// <summary>
        /// Looks for a current row with the same name, XSource_IDX and (if above zero) XParent_IDX
        /// as ap. It returns the IDX of the first row the query gives, or -1 when no row matches.
        /// </summary>
        public int CheckNameDB(string connStr, ACAcuPunchSection ap)
        {
            // The lookup loads into a separate object, so a match does not overwrite ap or this.
            // The lookup loads the match's full subsection tree, because FindByPunchSectionName
            // uses unlimited depth.
            ACAcuPunchSection aACAcuPunchSection = new ACAcuPunchSection();
            aACAcuPunchSection.FindByPunchSectionName(connStr, ap.PunchSectionName, ap.XSource_IDX, ap.XParent_IDX);
            if (aACAcuPunchSection.IDX > 0) return aACAcuPunchSection.IDX;
            return -1;
        }
        /// <summary>
        /// Saves this node and every later sibling. A node with IDX above zero is updated through
        /// AcuPunchSectionEdit, and any other node is inserted through AcuPunchSectionAdd. Each
        /// node's IDX is set from the procedure's return value. It returns the first positive key,
        /// and when fChild is true it recurses into the subsections the same way.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            ACAcuPunchSection aACAcuPunchSection = this;
            int iIDX = 0;
            int iFirstIDX = 0;
            string sFunc = "";
            // As in AddDB, every sibling is saved under the head node's parent key.
            int iParent = XParent_IDX;

            while (aACAcuPunchSection != null)
            {
                aACAcuPunchSection.XParent_IDX = iParent;
                // With fCheckName set, any IDX the node already has is thrown away and replaced by
                // the result of the name lookup. A match (say 42) becomes an edit of row 42; no
                // match gives -1, so the node is inserted.
                if (fCheckName) aACAcuPunchSection.IDX = CheckNameDB(connStr, aACAcuPunchSection);
                SqlConnection aConn = new SqlConnection(connStr);
                SqlConnection aConnU = new SqlConnection(connStr);
                sFunc = "AcuPunchSectionAdd";
                // The choice of procedure rests only on IDX, so a node with IDX 0 is always
                // inserted, even if a row like it already exists, unless fCheckName is set.
                if (aACAcuPunchSection.IDX > 0) sFunc = "AcuPunchSectionEdit";
                SqlCommand aCmd = new SqlCommand(sFunc, aConnU);
                aCmd.CommandType = CommandType.StoredProcedure;
                SqlParameter aParam = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                aParam.Direction = ParameterDirection.ReturnValue;
                aCmd.Parameters.Add(aParam);

                // Parents refresh
                if (String.IsNullOrEmpty(aACAcuPunchSection.XParent_TBL)) aACAcuPunchSection.XParent_TBL = "AcuPunchChapter";
                if (String.IsNullOrEmpty(aACAcuPunchSection.XParent_OBJ)) aACAcuPunchSection.XParent_OBJ = "ACAcuPunchChapter";

                SqlParameter aPXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                aPXSource_IDX.Value = aACAcuPunchSection.XSource_IDX;
                aCmd.Parameters.Add(aPXSource_IDX);

                SqlParameter aPXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                aPXParent_IDX.Value = aACAcuPunchSection.XParent_IDX;
                aCmd.Parameters.Add(aPXParent_IDX);

                SqlParameter aPXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (aACAcuPunchSection.XParent_TBL == null) aPXParent_TBL.Value = System.DBNull.Value;
                else aPXParent_TBL.Value = aACAcuPunchSection.XParent_TBL;
                aCmd.Parameters.Add(aPXParent_TBL);

                SqlParameter aPXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (aACAcuPunchSection.XParent_OBJ == null) aPXParent_OBJ.Value = System.DBNull.Value;
                else aPXParent_OBJ.Value = aACAcuPunchSection.XParent_OBJ;
                aCmd.Parameters.Add(aPXParent_OBJ);

                SqlParameter aPXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (aACAcuPunchSection.XCreateTime == null) aPXCreateTime.Value = System.DBNull.Value;
                else aPXCreateTime.Value = aACAcuPunchSection.XCreateTime;
                aCmd.Parameters.Add(aPXCreateTime);

                SqlParameter aPXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (aACAcuPunchSection.XTime == null) aPXTime.Value = System.DBNull.Value;
                else aPXTime.Value = aACAcuPunchSection.XTime;
                aCmd.Parameters.Add(aPXTime);

                SqlParameter aPXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (aACAcuPunchSection.XOwner == null) aPXOwner.Value = System.DBNull.Value;
                else aPXOwner.Value = aACAcuPunchSection.XOwner;
                aCmd.Parameters.Add(aPXOwner);

                SqlParameter aPXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                aPXReadPrvg.Value = aACAcuPunchSection.XReadPrvg;
                aCmd.Parameters.Add(aPXReadPrvg);

                SqlParameter aPXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                aPXWritePrvg.Value = aACAcuPunchSection.XWritePrvg;
                aCmd.Parameters.Add(aPXWritePrvg);

                SqlParameter aPXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                aPXCurrent.Value = aACAcuPunchSection.XCurrent;
                aCmd.Parameters.Add(aPXCurrent);

                SqlParameter aPXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                aPXStatus.Value = aACAcuPunchSection.XStatus;
                aCmd.Parameters.Add(aPXStatus);

                SqlParameter aPPunchSection = new SqlParameter("@PunchSection", SqlDbType.NVarChar, 32);
                if (aACAcuPunchSection.PunchSection == null) aPPunchSection.Value = System.DBNull.Value;
                else aPPunchSection.Value = aACAcuPunchSection.PunchSection;
                aCmd.Parameters.Add(aPPunchSection);

                SqlParameter aPPunchSectionName = new SqlParameter("@PunchSectionName", SqlDbType.NVarChar, 128);
                if (aACAcuPunchSection.PunchSectionName == null) aPPunchSectionName.Value = System.DBNull.Value;
                else aPPunchSectionName.Value = aACAcuPunchSection.PunchSectionName;
                aCmd.Parameters.Add(aPPunchSectionName);

                SqlParameter aPPunchSectionContent = new SqlParameter("@PunchSectionContent", SqlDbType.NText);
                if (aACAcuPunchSection.PunchSectionContent == null) aPPunchSectionContent.Value = System.DBNull.Value;
                else aPPunchSectionContent.Value = aACAcuPunchSection.PunchSectionContent;
                aCmd.Parameters.Add(aPPunchSectionContent);

                SqlParameter aPPunchSectionPictureFile = new SqlParameter("@PunchSectionPictureFile", SqlDbType.NVarChar, 1024);
                if (aACAcuPunchSection.PunchSectionPictureFile == null) aPPunchSectionPictureFile.Value = System.DBNull.Value;
                else aPPunchSectionPictureFile.Value = aACAcuPunchSection.PunchSectionPictureFile;
                aCmd.Parameters.Add(aPPunchSectionPictureFile);

                SqlParameter aPPunchSectionVideoFile = new SqlParameter("@PunchSectionVideoFile", SqlDbType.NVarChar, 1024);
                if (aACAcuPunchSection.PunchSectionVideoFile == null) aPPunchSectionVideoFile.Value = System.DBNull.Value;
                else aPPunchSectionVideoFile.Value = aACAcuPunchSection.PunchSectionVideoFile;
                aCmd.Parameters.Add(aPPunchSectionVideoFile);

                // Only the edit call gets @IDX. The add procedure is called without that
                // parameter.
                if (aACAcuPunchSection.IDX > 0)
                {
                    SqlParameter aPIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    aPIDX.Value = aACAcuPunchSection.IDX;
                    aCmd.Parameters.Add(aPIDX);
                }

                aConnU.Open();
                aCmd.ExecuteNonQuery();
                aConnU.Close();
                iIDX = (int)aParam.Value;

                if (fChild)
                {
                    // children
                    if (aACAcuPunchSection.aAcuPunchSubSection != null)
                    {
                        {
                            // The child chain gets the key returned for this node. With an edit,
                            // that is whatever AcuPunchSectionEdit returns.
                            aACAcuPunchSection.aAcuPunchSubSection.XParent_IDX = iIDX; // back pointer
                            aACAcuPunchSection.aAcuPunchSubSection.EditDB(connStr, fChild, fCheckName);
                        }
                    }
                }

                if (iFirstIDX <= 0) iFirstIDX = iIDX;
                // IDX is written back only after the children have been saved, so while the
                // children are being saved this node still holds its earlier IDX.
                aACAcuPunchSection.IDX = iIDX;
                aACAcuPunchSection = aACAcuPunchSection.next;
            }

            // This logs sFunc as it stood for the last node processed, together with the head
            // node's name and the first key.
            Console.WriteLine("ACAcuPunchSection {0} {1}  => {2}", sFunc, PunchSectionName, iFirstIDX);
            return iFirstIDX;
        }
        /// <summary>
        /// Deletes this node and its later siblings through AcuPunchSectionDelete. When fChild is
        /// true, each node's subsections are deleted before the node itself. It returns 1 after a
        /// full pass and 0 as soon as it meets a node whose IDX is zero or less. That node's
        /// children have already been deleted by then, and the siblings after it are not touched.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            ACAcuPunchSection aACAcuPunchSection = this;
            while (aACAcuPunchSection != null)
            {
                if (fChild)
                {
                    // children
                    if (aACAcuPunchSection.aAcuPunchSubSection != null)
                    {
                        {
                            aACAcuPunchSection.aAcuPunchSubSection.DeleteDB(connStr, fChild);
                        }
                    }
                }
                // This check comes after the child delete, so unsaved nodes still pass their
                // subsections to DeleteDB.
                if (aACAcuPunchSection.IDX <= 0) return 0;
                SqlConnection aConn = new SqlConnection(connStr);
                SqlCommand aCmd = new SqlCommand("AcuPunchSectionDelete", aConn);
                aCmd.CommandType = CommandType.StoredProcedure;
                SqlParameter aParam = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                aParam.Direction = ParameterDirection.ReturnValue;
                aCmd.Parameters.Add(aParam);

                SqlParameter aPIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                aPIDX.Value = aACAcuPunchSection.IDX;
                aCmd.Parameters.Add(aPIDX);

                aConn.Open();
                aCmd.ExecuteNonQuery();
                aConn.Close();
                aACAcuPunchSection = aACAcuPunchSection.next;
            }
            return 1;
        }
        /// <summary>
        /// Returns the key as text, followed by " : PunchSection" and " : PunchSectionName" for
        /// each non-null column of the current row. Key 7 with values "A1" and "Intro" gives "7 :
        /// A1 : Intro". When no current row matches, the result is just "7".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string sList = iID.ToString() ?? "";
            // The key is an int, so putting it straight into the SQL text can only add digits and
            // a minus sign.
            string sQuery = "SELECT PunchSection,PunchSectionName FROM AcuPunchSection WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection aConn = new SqlConnection(connStr);
            SqlCommand aCmd = new SqlCommand(sQuery, aConn);
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            while (aReader.Read())
            {
                if (!aReader.IsDBNull(0)) sList = sList + " : " + aReader.GetString(0);
                if (!aReader.IsDBNull(1)) sList = sList + " : " + aReader.GetString(1);
            }
            aReader.Close();
            aConn.Close();
            return sList;
        }
        /// <summary>
        /// Loads the row with key iID into this object, whatever its XCurrent value, and loads its
        /// subsections as far as maxLevel allows. It returns 1 whether or not a row was found.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            // SELECT * depends on the table's column order matching the indexes 0 to 16 that
            // GetDBbySql reads.
            string sQuery = "SELECT * FROM AcuPunchSection WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the row iID followed by its siblings, meaning the other rows with the same
        /// XParent_IDX, into one chain. The IDX != condition keeps the target from showing up
        /// twice. Neither part of the union filters on XCurrent.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sQuery = "SELECT * FROM AcuPunchSection WHERE IDX=" + iID.ToString() + " " +
           "UNION ALL " +
           "SELECT * FROM AcuPunchSection WHERE XPARENT_IDX IN " +
           " (SELECT XPARENT_IDX FROM AcuPunchSection WHERE IDX=" + iID.ToString() + ") " +
           "AND IDX != " + iID.ToString();
            GetDBbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the current rows whose parent is iPar into a chain headed by this object. The
        /// subsection loaders call this variant when they go down a level.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sQuery = "SELECT * from AcuPunchSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Runs myQuery and reads 17 columns by position. The first row fills this object, and each
        /// further row fills a new node linked through next. No rows leaves this object unchanged.
        /// A NULL column leaves that field at its earlier value, so new nodes keep their
        /// constructor defaults for it. When there is exactly one row, next keeps whatever it held
        /// before.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuPunchSection aACAcuPunchSection, pACAcuPunchSection = null;
            SqlConnection aConn = new SqlConnection(connStr);
            SqlCommand aCmd = new SqlCommand(myQuery, aConn);
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            int nn = 0;
            while (aReader.Read())
            {
                // Only the first row reuses this object, so a caller that keeps its reference sees
                // the head of the loaded chain.
                if (nn == 0)
                    aACAcuPunchSection = this;
                else
                    aACAcuPunchSection = new ACAcuPunchSection();
                nn++;
                if (pACAcuPunchSection != null) pACAcuPunchSection.next = aACAcuPunchSection;
                if (!aReader.IsDBNull(0)) aACAcuPunchSection.IDX = aReader.GetInt32(0);
                if (!aReader.IsDBNull(1)) aACAcuPunchSection.XSource_IDX = aReader.GetInt32(1);
                if (!aReader.IsDBNull(2)) aACAcuPunchSection.XParent_IDX = aReader.GetInt32(2);
                if (!aReader.IsDBNull(3)) aACAcuPunchSection.XParent_TBL = aReader.GetString(3);
                if (!aReader.IsDBNull(4)) aACAcuPunchSection.XParent_OBJ = aReader.GetString(4);
                if (!aReader.IsDBNull(5)) aACAcuPunchSection.XCreateTime = aReader.GetDateTime(5);
                if (!aReader.IsDBNull(6)) aACAcuPunchSection.XTime = aReader.GetDateTime(6);
                if (!aReader.IsDBNull(7)) aACAcuPunchSection.XOwner = aReader.GetString(7);
                if (!aReader.IsDBNull(8)) aACAcuPunchSection.XReadPrvg = aReader.GetInt32(8);
                if (!aReader.IsDBNull(9)) aACAcuPunchSection.XWritePrvg = aReader.GetInt32(9);
                if (!aReader.IsDBNull(10)) aACAcuPunchSection.XCurrent = aReader.GetInt32(10);
                if (!aReader.IsDBNull(11)) aACAcuPunchSection.XStatus = aReader.GetInt32(11);

                if (!aReader.IsDBNull(12)) aACAcuPunchSection.PunchSection = aReader.GetString(12);
                if (!aReader.IsDBNull(13)) aACAcuPunchSection.PunchSectionName = aReader.GetString(13);
                if (!aReader.IsDBNull(14)) aACAcuPunchSection.PunchSectionContent = aReader.GetString(14);
                if (!aReader.IsDBNull(15)) aACAcuPunchSection.PunchSectionPictureFile = aReader.GetString(15);
                if (!aReader.IsDBNull(16)) aACAcuPunchSection.PunchSectionVideoFile = aReader.GetString(16);

                // Children

                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    aACAcuPunchSection.aAcuPunchSubSection = new ACAcuPunchSubSection();
                    // Each child load opens its own connection while this reader is still open on
                    // aConn, so one query runs for every row read.
                    aACAcuPunchSection.aAcuPunchSubSection.GetDBbyPar(connStr, aACAcuPunchSection.IDX, cLevel + 1, maxLevel);
                }

                pACAcuPunchSection = aACAcuPunchSection;
            }
            aReader.Close();
            aConn.Close();
            return 1;
        }
        /// <summary>
        /// Returns the 13 head columns in the order GetDBHeadbySql reads them, ending with
        /// PunchSectionName at index 12. This is the same list the GetDBHead queries put in their
        /// SELECT clauses.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "" +
                "AcuPunchSection.IDX,AcuPunchSection.XSource_IDX,AcuPunchSection.XParent_IDX,AcuPunchSection.XParent_TBL,AcuPunchSection.XParent_OBJ,AcuPunchSection.XCreateTime,AcuPunchSection.XTime,AcuPunchSection.XOwner,AcuPunchSection.XReadPrvg,AcuPunchSection.XWritePrvg,AcuPunchSection.XCurrent,AcuPunchSection.XStatus,AcuPunchSection.PunchSectionName";
        }
        /// <summary>
        /// Loads only the head columns of row iID, whatever its XCurrent value. The subsections are
        /// loaded as headers too, within maxLevel.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sQuery = "SELECT " +
                "AcuPunchSection.IDX,AcuPunchSection.XSource_IDX,AcuPunchSection.XParent_IDX,AcuPunchSection.XParent_TBL,AcuPunchSection.XParent_OBJ,AcuPunchSection.XCreateTime,AcuPunchSection.XTime,AcuPunchSection.XOwner,AcuPunchSection.XReadPrvg,AcuPunchSection.XWritePrvg,AcuPunchSection.XCurrent,AcuPunchSection.XStatus,AcuPunchSection.PunchSectionName " +
                "FROM AcuPunchSection WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The header counterpart of GetDBbyPar: it loads the current rows whose parent is iPar,
        /// with head columns only.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sQuery = "SELECT " +
                "AcuPunchSection.IDX,AcuPunchSection.XSource_IDX,AcuPunchSection.XParent_IDX,AcuPunchSection.XParent_TBL,AcuPunchSection.XParent_OBJ,AcuPunchSection.XCreateTime,AcuPunchSection.XTime,AcuPunchSection.XOwner,AcuPunchSection.XReadPrvg,AcuPunchSection.XWritePrvg,AcuPunchSection.XCurrent,AcuPunchSection.XStatus,AcuPunchSection.PunchSectionName " +
                "from AcuPunchSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The filter goes straight after "from AcuPunchSection", so it has to begin with its own
        /// WHERE clause. "WHERE XParent_IDX=4" becomes "… from AcuPunchSection WHERE XParent_IDX=4
        /// AND AcuPunchSection.XCurrent = 1". An empty or null filter gives "WHERE
        /// AcuPunchSection.XCurrent = 1".
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string sQuery = "SELECT " +
                "AcuPunchSection.IDX,AcuPunchSection.XSource_IDX,AcuPunchSection.XParent_IDX,AcuPunchSection.XParent_TBL,AcuPunchSection.XParent_OBJ,AcuPunchSection.XCreateTime,AcuPunchSection.XTime,AcuPunchSection.XOwner,AcuPunchSection.XReadPrvg,AcuPunchSection.XWritePrvg,AcuPunchSection.XCurrent,AcuPunchSection.XStatus,AcuPunchSection.PunchSectionName " +
                "from AcuPunchSection ";
            if (sFilter != null && sFilter != "")
                sQuery = sQuery + sFilter + " AND AcuPunchSection.XCurrent = 1";
            else
                sQuery += " WHERE AcuPunchSection.XCurrent = 1";
            GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The base query already ends in "WHERE XCurrent = 1 ", so sFilter goes after it and has
        /// to start with a connective. "AND XParent_IDX=4" becomes "… WHERE XCurrent = 1 AND
        /// XParent_IDX=4 AND AcuPunchSection.XCurrent = 1". If IsDistinct is true, DISTINCT is
        /// added. If nMax is above zero, the result is limited to TOP nMax rows; 0 or less means no
        /// limit.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string sQuery = ("SELECT ");
            if (IsDistinct) sQuery += " DISTINCT";
            if (nMax > 0) sQuery = sQuery + " TOP " + nMax.ToString();

            sQuery += " "
                + "AcuPunchSection.IDX,AcuPunchSection.XSource_IDX,AcuPunchSection.XParent_IDX,AcuPunchSection.XParent_TBL,AcuPunchSection.XParent_OBJ,AcuPunchSection.XCreateTime,AcuPunchSection.XTime,AcuPunchSection.XOwner,AcuPunchSection.XReadPrvg,AcuPunchSection.XWritePrvg,AcuPunchSection.XCurrent,AcuPunchSection.XStatus,AcuPunchSection.PunchSectionName "
                + "from AcuPunchSection WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "")
                sQuery = sQuery + sFilter + " AND AcuPunchSection.XCurrent = 1";
            GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Replaces every "$HEADFIELDS" token in a caller's query with the 13 head columns, so
        /// "SELECT $HEADFIELDS FROM AcuPunchSection WHERE …" returns the columns in the order
        /// GetDBHeadbySql expects.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string sQueryX = sQuery.Replace("$HEADFIELDS", "AcuPunchSection.IDX,AcuPunchSection.XSource_IDX,AcuPunchSection.XParent_IDX,AcuPunchSection.XParent_TBL,AcuPunchSection.XParent_OBJ,AcuPunchSection.XCreateTime,AcuPunchSection.XTime,AcuPunchSection.XOwner,AcuPunchSection.XReadPrvg,AcuPunchSection.XWritePrvg,AcuPunchSection.XCurrent,AcuPunchSection.XStatus,AcuPunchSection.PunchSectionName");
            GetDBHeadbySql(connStr, sQueryX, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Reads the 13 head columns by position into a chain, the same way GetDBbySql does. The
        /// content, file and PunchSection fields are not read, so they stay null on new nodes and
        /// keep their earlier values on this object. The child levels also load as headers only.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuPunchSection aACAcuPunchSection, pACAcuPunchSection = null;
            SqlConnection aConn = new SqlConnection(connStr);
            SqlCommand aCmd = new SqlCommand(myQuery, aConn);
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            int nn = 0;
            while (aReader.Read())
            {
                if (nn == 0)
                    aACAcuPunchSection = this;
                else
                    aACAcuPunchSection = new ACAcuPunchSection();
                nn++;
                if (pACAcuPunchSection != null) pACAcuPunchSection.next = aACAcuPunchSection;
                if (!aReader.IsDBNull(0)) aACAcuPunchSection.IDX = aReader.GetInt32(0);
                if (!aReader.IsDBNull(1)) aACAcuPunchSection.XSource_IDX = aReader.GetInt32(1);
                if (!aReader.IsDBNull(2)) aACAcuPunchSection.XParent_IDX = aReader.GetInt32(2);
                if (!aReader.IsDBNull(3)) aACAcuPunchSection.XParent_TBL = aReader.GetString(3);
                if (!aReader.IsDBNull(4)) aACAcuPunchSection.XParent_OBJ = aReader.GetString(4);
                if (!aReader.IsDBNull(5)) aACAcuPunchSection.XCreateTime = aReader.GetDateTime(5);
                if (!aReader.IsDBNull(6)) aACAcuPunchSection.XTime = aReader.GetDateTime(6);
                if (!aReader.IsDBNull(7)) aACAcuPunchSection.XOwner = aReader.GetString(7);
                if (!aReader.IsDBNull(8)) aACAcuPunchSection.XReadPrvg = aReader.GetInt32(8);
                if (!aReader.IsDBNull(9)) aACAcuPunchSection.XWritePrvg = aReader.GetInt32(9);
                if (!aReader.IsDBNull(10)) aACAcuPunchSection.XCurrent = aReader.GetInt32(10);
                // The loaded status is the stored status plus HeaderOnly, so the value in memory
                // is not the value in the table. A stored status of s shows up as s + HeaderOnly.
                if (!aReader.IsDBNull(11)) aACAcuPunchSection.XStatus = aReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;

                if (!aReader.IsDBNull(12)) aACAcuPunchSection.PunchSectionName = aReader.GetString(12);

                // Children

                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    aACAcuPunchSection.aAcuPunchSubSection = new ACAcuPunchSubSection();
                    aACAcuPunchSection.aAcuPunchSubSection.GetDBHeadbyPar(connStr, aACAcuPunchSection.IDX, cLevel + 1, maxLevel);
                }

                pACAcuPunchSection = aACAcuPunchSection;
            }
            aReader.Close();
            aConn.Close();
            return 1;
        }
        /// <summary>
        /// Does the same as the header load above, and also appends every node, this object first,
        /// to aList in row order. The caller gets both the linked chain and a flat list. Nodes are
        /// appended to the list without clearing it first.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuPunchSection aACAcuPunchSection, pACAcuPunchSection = null;
            SqlConnection aConn = new SqlConnection(connStr);
            SqlCommand aCmd = new SqlCommand(myQuery, aConn);
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            int nn = 0;
            while (aReader.Read())
            {
                if (nn == 0)
                    aACAcuPunchSection = this;
                else
                    aACAcuPunchSection = new ACAcuPunchSection();
                nn++;
                if (pACAcuPunchSection != null) pACAcuPunchSection.next = aACAcuPunchSection;
                if (!aReader.IsDBNull(0)) aACAcuPunchSection.IDX = aReader.GetInt32(0);
                if (!aReader.IsDBNull(1)) aACAcuPunchSection.XSource_IDX = aReader.GetInt32(1);
                if (!aReader.IsDBNull(2)) aACAcuPunchSection.XParent_IDX = aReader.GetInt32(2);
                if (!aReader.IsDBNull(3)) aACAcuPunchSection.XParent_TBL = aReader.GetString(3);
                if (!aReader.IsDBNull(4)) aACAcuPunchSection.XParent_OBJ = aReader.GetString(4);
                if (!aReader.IsDBNull(5)) aACAcuPunchSection.XCreateTime = aReader.GetDateTime(5);
                if (!aReader.IsDBNull(6)) aACAcuPunchSection.XTime = aReader.GetDateTime(6);
                if (!aReader.IsDBNull(7)) aACAcuPunchSection.XOwner = aReader.GetString(7);
                if (!aReader.IsDBNull(8)) aACAcuPunchSection.XReadPrvg = aReader.GetInt32(8);
                if (!aReader.IsDBNull(9)) aACAcuPunchSection.XWritePrvg = aReader.GetInt32(9);
                if (!aReader.IsDBNull(10)) aACAcuPunchSection.XCurrent = aReader.GetInt32(10);
                if (!aReader.IsDBNull(11)) aACAcuPunchSection.XStatus = aReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;

                if (!aReader.IsDBNull(12)) aACAcuPunchSection.PunchSectionName = aReader.GetString(12);

                // Children

                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    aACAcuPunchSection.aAcuPunchSubSection = new ACAcuPunchSubSection();
                    aACAcuPunchSection.aAcuPunchSubSection.GetDBHeadbyPar(connStr, aACAcuPunchSection.IDX, cLevel + 1, maxLevel);
                }

                // A node is added to the list after its subsections have loaded, so every node in
                // the list already holds its child chain.
                aList.Add(aACAcuPunchSection);
                pACAcuPunchSection = aACAcuPunchSection;
            }
            aReader.Close();
            aConn.Close();
            return 1;
        }
        /// <summary>
        /// The full-column counterpart of the list overload above. It fills all 17 fields and adds
        /// each node to aList as well as linking it.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuPunchSection aACAcuPunchSection, pACAcuPunchSection = null;
            SqlConnection aConn = new SqlConnection(connStr);
            SqlCommand aCmd = new SqlCommand(myQuery, aConn);
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            int nn = 0;
            while (aReader.Read())
            {
                if (nn == 0)
                    aACAcuPunchSection = this;
                else
                    aACAcuPunchSection = new ACAcuPunchSection();
                nn++;
                if (pACAcuPunchSection != null) pACAcuPunchSection.next = aACAcuPunchSection;
                if (!aReader.IsDBNull(0)) aACAcuPunchSection.IDX = aReader.GetInt32(0);
                if (!aReader.IsDBNull(1)) aACAcuPunchSection.XSource_IDX = aReader.GetInt32(1);
                if (!aReader.IsDBNull(2)) aACAcuPunchSection.XParent_IDX = aReader.GetInt32(2);
                if (!aReader.IsDBNull(3)) aACAcuPunchSection.XParent_TBL = aReader.GetString(3);
                if (!aReader.IsDBNull(4)) aACAcuPunchSection.XParent_OBJ = aReader.GetString(4);
                if (!aReader.IsDBNull(5)) aACAcuPunchSection.XCreateTime = aReader.GetDateTime(5);
                if (!aReader.IsDBNull(6)) aACAcuPunchSection.XTime = aReader.GetDateTime(6);
                if (!aReader.IsDBNull(7)) aACAcuPunchSection.XOwner = aReader.GetString(7);
                if (!aReader.IsDBNull(8)) aACAcuPunchSection.XReadPrvg = aReader.GetInt32(8);
                if (!aReader.IsDBNull(9)) aACAcuPunchSection.XWritePrvg = aReader.GetInt32(9);
                if (!aReader.IsDBNull(10)) aACAcuPunchSection.XCurrent = aReader.GetInt32(10);
                if (!aReader.IsDBNull(11)) aACAcuPunchSection.XStatus = aReader.GetInt32(11);

                if (!aReader.IsDBNull(12)) aACAcuPunchSection.PunchSection = aReader.GetString(12);
                if (!aReader.IsDBNull(13)) aACAcuPunchSection.PunchSectionName = aReader.GetString(13);
                if (!aReader.IsDBNull(14)) aACAcuPunchSection.PunchSectionContent = aReader.GetString(14);
                if (!aReader.IsDBNull(15)) aACAcuPunchSection.PunchSectionPictureFile = aReader.GetString(15);
                if (!aReader.IsDBNull(16)) aACAcuPunchSection.PunchSectionVideoFile = aReader.GetString(16);

                // Children

                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    aACAcuPunchSection.aAcuPunchSubSection = new ACAcuPunchSubSection();
                    aACAcuPunchSection.aAcuPunchSubSection.GetDBbyPar(connStr, aACAcuPunchSection.IDX, cLevel + 1, maxLevel);
                }

                aList.Add(aACAcuPunchSection);
                pACAcuPunchSection = aACAcuPunchSection;
            }
            aReader.Close();
            aConn.Close();
            return 1;
        }

        // Indexes
        // =======

        public void FindByPunchSectionName(string connStr, string sValue, int iSource, ArrayList aList)
        {
            // Appends to aList the IDX of every current row with the given source and name, and
            // only those keys, as boxed ints; no records are loaded. The name goes in as a
            // parameter, and a null name is searched as "", so it matches only empty names.
            string myQuery = "SELECT IDX from AcuPunchSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND PunchSectionName = @PunchSectionName";
            SqlConnection aConn = new SqlConnection(connStr);
            SqlCommand aCmd = new SqlCommand(myQuery, aConn);
            aCmd.Parameters.AddWithValue("@PunchSectionName", sValue ?? "");
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            while (aReader.Read())
            {
                if (!aReader.IsDBNull(0)) aList.Add(aReader.GetInt32(0));

            }
            aReader.Close();
            aConn.Close();
        }

        public void FindByPunchSectionName(string connStr, string sValue, int iSource, int iParent)
        {
            // Single quotes in the name are doubled so the value stays inside the N'…' literal;
            // "O'Brien" becomes N'O''Brien'. The parent condition is added only when iParent is
            // above zero. The Format call has no arguments, so it returns the text it is given.
            string myQuery = "SELECT * from AcuPunchSection where XCurrent = 1 AND XSource_IDX=" + iSource
                + (iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent, new object[0]) : "")
                + " AND PunchSectionName = N'" + (sValue ?? "").Replace("'", "''") + "'";
            // A maxLevel of -1 loads each match's whole subsection tree into this object, and the
            // duplicate-name check in EditDB pays for that.
            GetDBbySql(connStr, myQuery, 0, -1);
        }
        /// <summary>
        /// Follows next from this node and returns the last node of the chain, or this node itself
        /// when next is null.
        /// </summary>
        public ACAcuPunchSection GetLast()
        {
            ACAcuPunchSection aACAcuPunchSection = this;
            for (; ; )
            {
                if (aACAcuPunchSection.next == null)
                {
                    return aACAcuPunchSection;
                }
                else
                {
                    aACAcuPunchSection = aACAcuPunchSection.next;
                }
            }
        }
        /// <summary>
        /// Copies the chain that starts at bp into this object. Nodes after the first are newly
        /// created and linked. Each one gets every field except IDX, along with a deep copy of its
        /// subsection chain. This node keeps its own IDX and new nodes start at 0, so EditDB
        /// inserts the new nodes rather than updating bp's rows. It returns 0 for a null bp and 1
        /// otherwise.
        /// </summary>
        public int XCopy(ACAcuPunchSection bp)
        {
            if (bp == null) return 0;
            int n = 0;
            ACAcuPunchSection pACAcuPunchSection = null;
            ACAcuPunchSection app = this;
            ACAcuPunchSection aACAcuPunchSection = app;
            for (; bp != null; bp = bp.next)
            {
                // The first source node is copied into this object. The nodes after it each get a
                // new node, linked after the one before.
                if (n != 0)
                {
                    app = new ACAcuPunchSection();
                    pACAcuPunchSection.next = app;
                }
                n++;

                app.XSource_IDX = bp.XSource_IDX;
                app.XParent_IDX = bp.XParent_IDX;
                app.XParent_TBL = bp.XParent_TBL;
                app.XParent_OBJ = bp.XParent_OBJ;
                app.XCreateTime = bp.XCreateTime;
                app.XTime = bp.XTime;
                app.XOwner = bp.XOwner;
                app.XReadPrvg = bp.XReadPrvg;
                app.XWritePrvg = bp.XWritePrvg;
                app.XCurrent = bp.XCurrent;
                app.XStatus = bp.XStatus;
                app.PunchSection = bp.PunchSection;
                app.PunchSectionName = bp.PunchSectionName;
                app.PunchSectionContent = bp.PunchSectionContent;
                app.PunchSectionPictureFile = bp.PunchSectionPictureFile;
                app.PunchSectionVideoFile = bp.PunchSectionVideoFile;

                // Children references

                if (bp.aAcuPunchSubSection != null)
                {
                    {
                        // The child chain is copied into a new subsection object, so the copy and
                        // bp do not share subsection objects.
                        app.aAcuPunchSubSection = new ACAcuPunchSubSection();
                        app.aAcuPunchSubSection.XCopy(bp.aAcuPunchSubSection);
                    }
                }

                pACAcuPunchSection = app;
            }
            return 1;
        }
        /// <summary>
        /// Indented text for this node: the key, then the audit fields when iopt is above zero,
        /// then the definitions. The subsections follow, two spaces deeper, and then the later
        /// siblings after a blank line. A node with IDX zero or less returns an empty string, which
        /// also leaves out its children and every sibling after it.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string sList = "";
            if (IDX <= 0) return sList;
            string sList2 = "";
            // With nind 4, every line of this node starts with four spaces.
            for (int i = 0; i < nind; i++) sList2 += " ";
            sList = sList + sList2 + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                sList = sList + sList2 + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                sList = sList + sList2 + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                sList = sList + sList2 + "XParent_TBL: " + XParent_TBL + "\r\n";
                sList = sList + sList2 + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) sList = sList + sList2 + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime != null) sList = sList + sList2 + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null) sList = sList + sList2 + "XOwner: " + XOwner + "\r\n";
                sList = sList + sList2 + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                sList = sList + sList2 + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                sList = sList + sList2 + "XCurrent: " + XCurrent.ToString() + "\r\n";
                sList = sList + sList2 + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            sList = sList + sList2 + "PunchSection: " + PunchSection + "\r\n";
            sList = sList + sList2 + "PunchSectionName: " + PunchSectionName + "\r\n";
            sList = sList + sList2 + "PunchSectionContent: " + PunchSectionContent + "\r\n";
            sList = sList + sList2 + "PunchSectionPictureFile: " + PunchSectionPictureFile + "\r\n";
            sList = sList + sList2 + "PunchSectionVideoFile: " + PunchSectionVideoFile + "\r\n";

            // Children

            if (aAcuPunchSubSection != null)
            {
                sList = sList + sList2 + "AcuPunchSubSection:\r\n";
                sList += aAcuPunchSubSection.ToString(nind + 2, iopt);
            }

            // Siblings keep the same indent. The extra line break gives a blank line between
            // sibling blocks.
            if (next != null) sList = sList + "\r\n" + next.ToString(nind, iopt);

            return sList;
        }
        /// <summary>
        /// Renders this node as HTML paragraphs, indented with nind &amp;nbsp; entities. The key
        /// becomes a link whose href is "ACAcuPunchSection:" followed by the key. Only the
        /// definition fields are shown, each HTML-encoded, so a null field renders as empty. A node
        /// with IDX zero or less renders nothing, and neither do its children or the siblings after
        /// it.
        /// </summary>
        public string ToHTML(int nind)
        {
            string sList = "";
            if (IDX <= 0) return sList;
            string sList2 = "";
            for (int i = 0; i < nind; i++) sList2 += "&nbsp;";
            sList = sList + "<P class=\"MsoNormal\"><span>" + sList2 + "<b>*AcuPunchSection: </b></span><a href=\"ACAcuPunchSection:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            sList = sList + "<P class=\"MsoNormal\"><span>" + sList2 + "&nbsp;&nbsp;<b>PunchSection: </b>" + System.Net.WebUtility.HtmlEncode(PunchSection) + "</span></P>";
            sList = sList + "<P class=\"MsoNormal\"><span>" + sList2 + "&nbsp;&nbsp;<b>PunchSectionName: </b>" + System.Net.WebUtility.HtmlEncode(PunchSectionName) + "</span></P>";
            sList = sList + "<P class=\"MsoNormal\"><span>" + sList2 + "&nbsp;&nbsp;<b>PunchSectionContent: </b>" + System.Net.WebUtility.HtmlEncode(PunchSectionContent) + "</span></P>";
            sList = sList + "<P class=\"MsoNormal\"><span>" + sList2 + "&nbsp;&nbsp;<b>PunchSectionPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(PunchSectionPictureFile) + "</span></P>";
            sList = sList + "<P class=\"MsoNormal\"><span>" + sList2 + "&nbsp;&nbsp;<b>PunchSectionVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(PunchSectionVideoFile) + "</span></P>";

            // Children

            if (aAcuPunchSubSection != null)
            {
                // Subsections are indented two more &nbsp; entities than this node.
                sList += aAcuPunchSubSection.ToHTML(nind + 2);
            }

            if (next != null) sList += next.ToHTML(nind);

            return sList;
        }
        /// <summary>
        /// Plain text like ToString without the audit fields. The head line carries a marker with
        /// the key: IDX 12 gives "*AcuPunchSection:&lt;&lt;12@ACAcuPunchSection:12&gt;&gt;". The
        /// subsections are indented two spaces deeper and the siblings follow at the same depth. A
        /// node with IDX zero or less stops the output.
        /// </summary>
        public string ToTagString(int nind)
        {
            string sList = "";
            if (IDX <= 0) return sList;
            string sList2 = "";
            for (int i = 0; i < nind; i++) sList2 += " ";
            sList = sList + sList2 + "*AcuPunchSection:<<" + IDX.ToString() + "@ACAcuPunchSection:" + IDX.ToString() + ">>\r\n";
            sList = sList + sList2 + "  PunchSection: " + PunchSection + "\r\n";
            sList = sList + sList2 + "  PunchSectionName: " + PunchSectionName + "\r\n";
            sList = sList + sList2 + "  PunchSectionContent: " + PunchSectionContent + "\r\n";
            sList = sList + sList2 + "  PunchSectionPictureFile: " + PunchSectionPictureFile + "\r\n";
            sList = sList + sList2 + "  PunchSectionVideoFile: " + PunchSectionVideoFile + "\r\n";

            // Children

            if (aAcuPunchSubSection != null)
            {
                sList += aAcuPunchSubSection.ToTagString(nind + 2);
            }

            // Unlike ToString, siblings are joined with no blank line between them.
            if (next != null) sList += next.ToTagString(nind);

            return sList;
        }
    }
}
