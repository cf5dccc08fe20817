/*
 * Maps rows of the AcuOverViewSubSection table onto a singly linked chain of these objects, joined
 * through next, where each node may own a chain of ACAcuOverViewPart children in aAcuOverViewPart
 * and points to its owning AcuOverViewSection row through XParent_IDX. The readers run one query,
 * fill this object from the first row, append a new node for every further row and, while the
 * level limit allows, load each node's parts by its IDX. The writers walk the chain, call a stored
 * procedure per node, take the procedure's return value as the node's id and then save the parts
 * with that id as their parent. The text builders (XML, indented text, HTML and tag text) render a
 * node, then its parts one indent deeper, then the rest of the chain. AddDB and EditDB force every
 * node's XParent_IDX to the head's value before saving, so a chain must be saved through its head.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Collections;
using System.Security;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Acupuncture
{
    /// <summary>
    /// A sub-section record that also serves as a list node, so the head object stands for the
    /// whole result of a query or the whole set to be saved.
    /// </summary>
    [Serializable]
    public class ACAcuOverViewSubSection
    {
        /// <summary>
        /// Table key. A value of 0 or less means the record is not stored yet: EditDB then chooses
        /// the Add procedure, and ToString, ToHTML and ToTagString return an empty string for such
        /// a node.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Used as a search scope by both FindByOverViewSubSectionName overloads and therefore by
        /// the name check in EditDB.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Key of the owning section row. GetParentData and GetParentStr only query the parent when
        /// it is greater than 0.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Left empty, it is set to "AcuOverViewSection" by AddDB and EditDB just before saving.
        /// </summary>
        public string XParent_TBL;
        /// <summary>
        /// Left empty, it is set to "ACAcuOverViewSection" by AddDB and EditDB just before saving.
        /// </summary>
        public string XParent_OBJ;
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Several readers only match rows where this column is 1.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// The header-only readers add RecordStatusEnum.HeaderOnly to the stored value, so after
        /// such a load this field differs from the database value.
        /// </summary>
        public int XStatus;
        public string OverViewSubSection;
        public string OverViewSubSectionName;
        public string OverViewSubSectionContent;
        public string OverViewSubSectionPictureFile;
        public string OverViewSubSectionVideoFile;
        /// <summary>
        /// Head of this node's child part chain; null when not loaded or when the level limit
        /// stopped loading.
        /// </summary>
        public ACAcuOverViewPart aAcuOverViewPart;
        /// <summary>
        /// Following node of the chain, or null at the tail.
        /// </summary>
        public ACAcuOverViewSubSection next;
        /// <summary>
        /// Stamps both time fields with the local time and takes owner, privileges and the current
        /// flag from the MDGVar globals, so a new record carries the current session's defaults
        /// before any field is set by hand.
        /// </summary>
        public ACAcuOverViewSubSection()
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
        /// Repeats the constructor's stamping on an existing object; content fields, IDX and links
        /// are left as they are.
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
        /// Runs on every node from this one to the tail, so calling it on the head covers the whole
        /// chain.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (ACAcuOverViewSubSection bp = this; bp != null; bp = bp.next)
            {
                // RemoveLink runs before SetLink on the same content, so each pass applies aList
                // to the content as RemoveLink leaves it.
                Helper.RemoveLink(ref bp.OverViewSubSectionContent);
                Helper.SetLink(ref bp.OverViewSubSectionContent, aList);
                // Recurses into the part chain of each node with the same list.
                if (bp.aAcuOverViewPart != null) bp.aAcuOverViewPart.ResetLink(aList);
            }
        }

        /// <summary>
        /// Cached parent section, null until GetParentData loads it.
        /// </summary>
        public ACAcuOverViewSection aParent = null;
        /// <summary>
        /// Loads the parent section into aParent, passing cLevel and maxLevel through so the
        /// parent's own depth limit applies; with no parent id aParent keeps its previous value.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new ACAcuOverViewSection();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Builds a fresh section object only to ask it for the display text; returns an empty
        /// string when XParent_IDX is 0 or less.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0) return "";
            ACAcuOverViewSection bp = new ACAcuOverViewSection();
            return bp.GetDisplayStr(connStr, XParent_IDX);
        }

        /// <summary>
        /// Returns an XML fragment for this node and, when iOne is 0, for every following node.
        /// iHead greater than 0 adds the bookkeeping attributes. A non-empty sTag wraps the result
        /// once: the recursive call for next passes an empty tag, so for a two-node chain with sTag
        /// "List" the output is "&lt;List&gt; &lt;ACAcuOverViewSubSection&gt; ...
        /// &lt;/ACAcuOverViewSubSection&gt;  &lt;ACAcuOverViewSubSection&gt; ...
        /// &lt;/ACAcuOverViewSubSection&gt; &lt;/List&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string ss = "";
            if (sTag != "" && sTag != null)
            {
                // The wrapper tag opens before the first node and closes after the last one,
                // because the chain is appended inside it.
                ss = ss + "<" + sTag + "> ";
            }
            ss = ss + "<ACAcuOverViewSubSection> ";
            ss = ss + "<ACAcuOverViewSubSectiontop ";
            ss = ss + "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0)
            {
                ss = ss + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                ss = ss + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                ss = ss + "XParent_TBL='" + XParent_TBL + "' ";
                ss = ss + "XParent_OBJ='" + XParent_OBJ + "' ";
                // A null time leaves the attribute out entirely; a set time is written with
                // DateTime's default string form for the current culture.
                if (XCreateTime != null) ss = ss + "XCreateTime='" + XCreateTime + "' ";
                if (XTime != null) ss = ss + "XTime='" + XTime + "' ";
                if (XOwner != null) ss = ss + "XOwner='" + XOwner + "' ";
                ss = ss + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                ss = ss + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                ss = ss + "XCurrent='" + XCurrent.ToString() + "' ";
                ss = ss + "XStatus='" + XStatus.ToString() + "' ";
            }

            // Content attributes go through SecurityElement.Escape so quotes and angle brackets in
            // the text do not break the single-quoted attribute values; null values are left out.
            if (OverViewSubSection != null) ss = ss + "OverViewSubSection='" + SecurityElement.Escape(OverViewSubSection) + "' ";
            if (OverViewSubSectionName != null) ss = ss + "OverViewSubSectionName='" + SecurityElement.Escape(OverViewSubSectionName) + "' ";
            if (OverViewSubSectionContent != null) ss = ss + "OverViewSubSectionContent='" + SecurityElement.Escape(OverViewSubSectionContent) + "' ";
            if (OverViewSubSectionPictureFile != null) ss = ss + "OverViewSubSectionPictureFile='" + SecurityElement.Escape(OverViewSubSectionPictureFile) + "' ";
            if (OverViewSubSectionVideoFile != null) ss = ss + "OverViewSubSectionVideoFile='" + SecurityElement.Escape(OverViewSubSectionVideoFile) + "' ";
            ss = ss + "/>";
            // Parts are wrapped in an AcuOverViewPartList element and inherit iOne and iHead, so
            // one-node output still includes the part chain as that class renders it.
            if (aAcuOverViewPart != null) ss = ss + aAcuOverViewPart.ToXML(iOne, "AcuOverViewPartList", iHead);
            ss = ss + "</ACAcuOverViewSubSection> ";
            // Recursion for the rest of the chain happens after this node's closing element, so
            // nodes appear in chain order as siblings.
            if (iOne == 0 && next != null) ss = ss + " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null)
            {
                ss = ss + "</" + sTag + "> ";
            }
            return ss;
        }
        /// <summary>
        /// Inserts every node from this one to the tail through the AcuOverViewSubSectionAdd
        /// procedure, one connection per node, and stores each returned id in that node's IDX.
        /// Returns the first id greater than 0, normally the head's. fCheckName is not applied to
        /// these nodes, only passed on to the parts' EditDB.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int iID = 0;
            int iRet = 0;
            ACAcuOverViewSubSection bp = this;
            // Read once before the loop so that every node is saved under the head's parent,
            // whatever its own XParent_IDX held.
            int iParent = XParent_IDX;
            for (; bp != null; bp = bp.next)
            {
                bp.XParent_IDX = iParent;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("AcuOverViewSubSectionAdd", myConnection);
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                parameterReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);
                // Defaults are written back into the object, so after saving the node keeps these
                // names.
                if (String.IsNullOrEmpty(bp.XParent_TBL)) bp.XParent_TBL = "AcuOverViewSection";
                if (String.IsNullOrEmpty(bp.XParent_OBJ)) bp.XParent_OBJ = "ACAcuOverViewSection";
                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                parameterXSource_IDX.Value = bp.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                parameterXParent_IDX.Value = bp.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);
                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                // Null strings are sent as DBNull so the column receives SQL NULL rather than an
                // empty string.
                if (bp.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value;
                else parameterXParent_TBL.Value = bp.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);
                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (bp.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value;
                else parameterXParent_OBJ.Value = bp.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (bp.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value;
                else parameterXCreateTime.Value = bp.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);
                SqlParameter parameterXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (bp.XTime == null) parameterXTime.Value = DBNull.Value;
                else parameterXTime.Value = bp.XTime;
                myCommand.Parameters.Add(parameterXTime);
                SqlParameter parameterXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (bp.XOwner == null) parameterXOwner.Value = DBNull.Value;
                else parameterXOwner.Value = bp.XOwner;
                myCommand.Parameters.Add(parameterXOwner);
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                parameterXReadPrvg.Value = bp.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                parameterXWritePrvg.Value = bp.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                parameterXCurrent.Value = bp.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                parameterXStatus.Value = bp.XStatus;
                myCommand.Parameters.Add(parameterXStatus);
                SqlParameter parameterOverViewSubSection = new SqlParameter("@OverViewSubSection", System.Data.SqlDbType.NVarChar, 32);
                if (bp.OverViewSubSection == null) parameterOverViewSubSection.Value = DBNull.Value;
                else parameterOverViewSubSection.Value = bp.OverViewSubSection;
                myCommand.Parameters.Add(parameterOverViewSubSection);
                SqlParameter parameterOverViewSubSectionName = new SqlParameter("@OverViewSubSectionName", System.Data.SqlDbType.NVarChar, 128);
                if (bp.OverViewSubSectionName == null) parameterOverViewSubSectionName.Value = DBNull.Value;
                else parameterOverViewSubSectionName.Value = bp.OverViewSubSectionName;
                myCommand.Parameters.Add(parameterOverViewSubSectionName);
                // Content uses NText without a size, so its length is not cut to a fixed limit by
                // the parameter.
                SqlParameter parameterOverViewSubSectionContent = new SqlParameter("@OverViewSubSectionContent", System.Data.SqlDbType.NText);
                if (bp.OverViewSubSectionContent == null) parameterOverViewSubSectionContent.Value = DBNull.Value;
                else parameterOverViewSubSectionContent.Value = bp.OverViewSubSectionContent;
                myCommand.Parameters.Add(parameterOverViewSubSectionContent);
                SqlParameter parameterOverViewSubSectionPictureFile = new SqlParameter("@OverViewSubSectionPictureFile", System.Data.SqlDbType.NVarChar, 1024);
                if (bp.OverViewSubSectionPictureFile == null) parameterOverViewSubSectionPictureFile.Value = DBNull.Value;
                else parameterOverViewSubSectionPictureFile.Value = bp.OverViewSubSectionPictureFile;
                myCommand.Parameters.Add(parameterOverViewSubSectionPictureFile);
                SqlParameter parameterOverViewSubSectionVideoFile = new SqlParameter("@OverViewSubSectionVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                if (bp.OverViewSubSectionVideoFile == null) parameterOverViewSubSectionVideoFile.Value = DBNull.Value;
                else parameterOverViewSubSectionVideoFile.Value = bp.OverViewSubSectionVideoFile;
                myCommand.Parameters.Add(parameterOverViewSubSectionVideoFile);
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                // The procedure's return value is taken as the new row's id.
                iID = (int)parameterReturnValue.Value;
                bp.IDX = iID;
                // Parts are saved only after the node's id is known, since that id becomes their
                // XParent_IDX; they go through EditDB, so each part is added or edited according
                // to its own IDX.
                if (fChild)
                {
                    if (bp.aAcuOverViewPart != null)
                    {
                        bp.aAcuOverViewPart.XParent_IDX = iID;
                        bp.aAcuOverViewPart.EditDB(connStr, fChild, fCheckName);
                    }
                }
                // Keeps the first positive id; if the head returns 0 or less, the next positive id
                // becomes the result.
                if (iRet <= 0) iRet = iID;
            }
            return iRet;
        }
        /// <summary>
        /// Asks the AcuOverViewSubSectionCopy procedure to copy row iIDX with the given current
        /// flag and status and returns the procedure's return value. Returns 0 without touching the
        /// database when iIDX is 0 or less; this object's fields are not read or changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("AcuOverViewSubSectionCopy", myConnection);
            myCommand.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            parameterReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(parameterReturnValue);
            SqlParameter parameterIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
            parameterIDX.Value = iIDX;
            myCommand.Parameters.Add(parameterIDX);
            SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
            parameterXCurrent.Value = iCurrent;
            myCommand.Parameters.Add(parameterXCurrent);
            SqlParameter parameterXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
            parameterXStatus.Value = iStatus;
            myCommand.Parameters.Add(parameterXStatus);
            myConnection.Open();
            myCommand.ExecuteNonQuery();
            int iRet = (int)parameterReturnValue.Value;
            myConnection.Close();
            return iRet;
        }
        /// <summary>
        /// Looks for a current row with ap's name and source, and with ap's parent when that is
        /// greater than 0. Returns the IDX of the first match or -1. The lookup object loads full
        /// rows with no depth limit, so a match also loads its whole part tree. With no match the
        /// lookup object keeps IDX 0 from its constructor, giving -1.
        /// </summary>
        public int CheckNameDB(string connStr, ACAcuOverViewSubSection ap)
        {
            ACAcuOverViewSubSection bp = new ACAcuOverViewSubSection();
            bp.FindByOverViewSubSectionName(connStr, ap.OverViewSubSectionName, ap.XSource_IDX, ap.XParent_IDX);
            if (bp.IDX > 0) return bp.IDX;
            return -1;
        }
        /// <summary>
        /// Saves every node from this one to the tail, choosing per node between
        /// AcuOverViewSubSectionEdit (IDX greater than 0) and AcuOverViewSubSectionAdd, then saves
        /// the parts under the returned id. Returns the first positive id. Example: a head with IDX
        /// 15 and a second node with IDX 0 sends Edit for the head and Add for the second node; the
        /// result is whatever Edit returned for the head.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            ACAcuOverViewSubSection bp = this;
            int iRet = 0;
            int iID = 0;
            string op = "";
            int iParent = XParent_IDX;
            for (; bp != null; bp = bp.next)
            {
                bp.XParent_IDX = iParent;
                // With fCheckName the existing IDX is replaced by the name lookup, so a node is
                // matched by name, source and parent rather than by its key; a -1 result sends it
                // down the Add path.
                if (fCheckName) bp.IDX = CheckNameDB(connStr, bp);
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection2 = new SqlConnection(connStr);
                op = "AcuOverViewSubSectionAdd";
                // The operation name chosen for the last node is the one written to the console
                // after the loop.
                if (bp.IDX > 0) op = "AcuOverViewSubSectionEdit";
                SqlCommand myCommand = new SqlCommand(op, myConnection2);
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                parameterReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);
                if (String.IsNullOrEmpty(bp.XParent_TBL)) bp.XParent_TBL = "AcuOverViewSection";
                if (String.IsNullOrEmpty(bp.XParent_OBJ)) bp.XParent_OBJ = "ACAcuOverViewSection";
                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                parameterXSource_IDX.Value = bp.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                parameterXParent_IDX.Value = bp.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);
                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (bp.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value;
                else parameterXParent_TBL.Value = bp.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);
                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (bp.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value;
                else parameterXParent_OBJ.Value = bp.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (bp.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value;
                else parameterXCreateTime.Value = bp.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);
                SqlParameter parameterXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (bp.XTime == null) parameterXTime.Value = DBNull.Value;
                else parameterXTime.Value = bp.XTime;
                myCommand.Parameters.Add(parameterXTime);
                SqlParameter parameterXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (bp.XOwner == null) parameterXOwner.Value = DBNull.Value;
                else parameterXOwner.Value = bp.XOwner;
                myCommand.Parameters.Add(parameterXOwner);
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                parameterXReadPrvg.Value = bp.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                parameterXWritePrvg.Value = bp.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                parameterXCurrent.Value = bp.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                parameterXStatus.Value = bp.XStatus;
                myCommand.Parameters.Add(parameterXStatus);
                SqlParameter parameterOverViewSubSection = new SqlParameter("@OverViewSubSection", System.Data.SqlDbType.NVarChar, 32);
                if (bp.OverViewSubSection == null) parameterOverViewSubSection.Value = DBNull.Value;
                else parameterOverViewSubSection.Value = bp.OverViewSubSection;
                myCommand.Parameters.Add(parameterOverViewSubSection);
                SqlParameter parameterOverViewSubSectionName = new SqlParameter("@OverViewSubSectionName", System.Data.SqlDbType.NVarChar, 128);
                if (bp.OverViewSubSectionName == null) parameterOverViewSubSectionName.Value = DBNull.Value;
                else parameterOverViewSubSectionName.Value = bp.OverViewSubSectionName;
                myCommand.Parameters.Add(parameterOverViewSubSectionName);
                SqlParameter parameterOverViewSubSectionContent = new SqlParameter("@OverViewSubSectionContent", System.Data.SqlDbType.NText);
                if (bp.OverViewSubSectionContent == null) parameterOverViewSubSectionContent.Value = DBNull.Value;
                else parameterOverViewSubSectionContent.Value = bp.OverViewSubSectionContent;
                myCommand.Parameters.Add(parameterOverViewSubSectionContent);
                SqlParameter parameterOverViewSubSectionPictureFile = new SqlParameter("@OverViewSubSectionPictureFile", System.Data.SqlDbType.NVarChar, 1024);
                if (bp.OverViewSubSectionPictureFile == null) parameterOverViewSubSectionPictureFile.Value = DBNull.Value;
                else parameterOverViewSubSectionPictureFile.Value = bp.OverViewSubSectionPictureFile;
                myCommand.Parameters.Add(parameterOverViewSubSectionPictureFile);
                SqlParameter parameterOverViewSubSectionVideoFile = new SqlParameter("@OverViewSubSectionVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                if (bp.OverViewSubSectionVideoFile == null) parameterOverViewSubSectionVideoFile.Value = DBNull.Value;
                else parameterOverViewSubSectionVideoFile.Value = bp.OverViewSubSectionVideoFile;
                myCommand.Parameters.Add(parameterOverViewSubSectionVideoFile);
                // Only the Edit call receives @IDX; the Add call gets the same parameter set
                // without it.
                if (bp.IDX > 0)
                {
                    SqlParameter parameterIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                    parameterIDX.Value = bp.IDX;
                    myCommand.Parameters.Add(parameterIDX);
                }
                myConnection2.Open();
                myCommand.ExecuteNonQuery();
                myConnection2.Close();
                // The id used for children and stored in IDX is the procedure's return value, not
                // the IDX that was sent.
                iID = (int)parameterReturnValue.Value;
                if (fChild)
                {
                    if (bp.aAcuOverViewPart != null)
                    {
                        // Children take the new or edited id as parent before their own save.
                        bp.aAcuOverViewPart.XParent_IDX = iID;
                        bp.aAcuOverViewPart.EditDB(connStr, fChild, fCheckName);
                    }
                }
                if (iRet <= 0) iRet = iID;
                // IDX is updated after the children are saved, so the node now holds the returned
                // id even if it came in as -1 from the name check.
                bp.IDX = iID;
            }
            // Logs the last node's operation, the head's name and the first id.
            Console.WriteLine("ACAcuOverViewSubSection {0} {1}  => {2}", op, OverViewSubSectionName, iRet);
            return iRet;
        }
        /// <summary>
        /// Deletes every node from this one to the tail with the AcuOverViewSubSectionDelete
        /// procedure, deleting each node's parts first when fChild is set. Returns 1 after the
        /// whole chain.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (ACAcuOverViewSubSection bp = this; bp != null; bp = bp.next)
            {
                if (fChild)
                {
                    if (bp.aAcuOverViewPart != null)
                    {
                        // Parts are deleted before their parent node, and before the IDX test
                        // below, so they are processed even for a node that is never stored.
                        bp.aAcuOverViewPart.DeleteDB(connStr, fChild);
                    }
                }
                // A node with IDX 0 or less stops the walk and returns 0; nodes after it are not
                // visited.
                if (bp.IDX <= 0) return 0;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("AcuOverViewSubSectionDelete", myConnection);
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                parameterReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);
                SqlParameter parameterIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                parameterIDX.Value = bp.IDX;
                myCommand.Parameters.Add(parameterIDX);
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            return 1;
        }
        /// <summary>
        /// Returns the id followed by " : code" and " : name" for a current row with that id; null
        /// columns are skipped. Example: id 7 with code "A1" and name "Lung" gives "7 : A1 : Lung";
        /// with no current row the result is just "7".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string ss = iID.ToString() ?? "";
            string s = "SELECT OverViewSubSection,OverViewSubSectionName FROM AcuOverViewSubSection WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(s, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) ss = ss + " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1)) ss = ss + " : " + myReader.GetString(1);
            }
            myReader.Close();
            myConnection.Close();
            return ss;
        }
        /// <summary>
        /// Loads the row with key iID and its parts into this object, whether or not the row is
        /// current. Returns 1 in every case; with no match this object keeps its prior values.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM AcuOverViewSubSection WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the row with key iID together with every other row that shares its XPARENT_IDX, no
        /// current filter, into this chain; this object receives whichever row the query returns
        /// first.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string s = "SELECT * FROM AcuOverViewSubSection WHERE IDX=" + iID.ToString();
            s += (" UNION ALL SELECT * FROM AcuOverViewSubSection WHERE XPARENT_IDX IN " +
                " (SELECT XPARENT_IDX FROM AcuOverViewSubSection WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString());
            GetDBbySql(connStr, s, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads every current row under parent iPar into this chain; with no such row this object
        /// is left as it was.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from AcuOverViewSubSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Fills this object from the first row and appends a new node for each further row, so one
        /// call builds the chain. Columns are read by position 0 to 16 in table order, so myQuery
        /// must return all columns in that order, as SELECT * does. Zero rows leave this object
        /// unchanged. Returns 1 in every case.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuOverViewSubSection bp;
            ACAcuOverViewSubSection ep = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nn = 0;
            while (myReader.Read())
            {
                // The first row reuses this object so the caller's reference becomes the chain
                // head.
                if (nn == 0) bp = this;
                else bp = new ACAcuOverViewSubSection();
                nn++;

                // ep holds the previous node; linking before filling keeps the chain in row order.
                if (ep != null) ep.next = bp;

                // Each field is assigned only for non-null columns, so a NULL column keeps the
                // value from the constructor or from an earlier load.
                if (!myReader.IsDBNull(0)) bp.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) bp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) bp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) bp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) bp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) bp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) bp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) bp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) bp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) bp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) bp.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) bp.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) bp.OverViewSubSection = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) bp.OverViewSubSectionName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) bp.OverViewSubSectionContent = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) bp.OverViewSubSectionPictureFile = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) bp.OverViewSubSectionVideoFile = myReader.GetString(16);
                // A negative maxLevel means no depth limit; otherwise parts load while cLevel + 1
                // is below maxLevel. Example: cLevel 0 with maxLevel 2 gives 1 < 2, so parts load
                // and receive cLevel 1; with maxLevel 1 the test 1 < 1 fails and no parts load.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    bp.aAcuOverViewPart = new ACAcuOverViewPart();
                    // Parts are read with a separate connection while this reader is still open.
                    bp.aAcuOverViewPart.GetDBbyPar(connStr, bp.IDX, cLevel + 1, maxLevel);
                }
                ep = bp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
/// <summary>
/// Returns the 13 header columns in the order GetDBHeadbySql reads them, for callers building their
/// own header queries.
/// </summary>
public string GetDBHeadFields()  {  return "AcuOverViewSubSection.IDX,AcuOverViewSubSection.XSource_IDX,AcuOverViewSubSection.XParent_IDX,AcuOverViewSubSection.XParent_TBL,AcuOverViewSubSection.XParent_OBJ,AcuOverViewSubSection.XCreateTime,AcuOverViewSubSection.XTime,AcuOverViewSubSection.XOwner,AcuOverViewSubSection.XReadPrvg,AcuOverViewSubSection.XWritePrvg,AcuOverViewSubSection.XCurrent,AcuOverViewSubSection.XStatus,AcuOverViewSubSection.OverViewSubSectionName" ;}
        /// <summary>
        /// Loads the header columns of the row with key iID, whether or not it is current, plus
        /// header-only parts within the level limit.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT AcuOverViewSubSection.IDX,AcuOverViewSubSection.XSource_IDX,AcuOverViewSubSection.XParent_IDX,AcuOverViewSubSection.XParent_TBL,AcuOverViewSubSection.XParent_OBJ,AcuOverViewSubSection.XCreateTime,AcuOverViewSubSection.XTime,AcuOverViewSubSection.XOwner,AcuOverViewSubSection.XReadPrvg,AcuOverViewSubSection.XWritePrvg,AcuOverViewSubSection.XCurrent,AcuOverViewSubSection.XStatus,AcuOverViewSubSection.OverViewSubSectionName FROM AcuOverViewSubSection WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header-only load of every current row under parent iPar.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT AcuOverViewSubSection.IDX,AcuOverViewSubSection.XSource_IDX,AcuOverViewSubSection.XParent_IDX,AcuOverViewSubSection.XParent_TBL,AcuOverViewSubSection.XParent_OBJ,AcuOverViewSubSection.XCreateTime,AcuOverViewSubSection.XTime,AcuOverViewSubSection.XOwner,AcuOverViewSubSection.XReadPrvg,AcuOverViewSubSection.XWritePrvg,AcuOverViewSubSection.XCurrent,AcuOverViewSubSection.XStatus,AcuOverViewSubSection.OverViewSubSectionName from AcuOverViewSubSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is appended right after the table name, so it must start with its own WHERE
        /// clause, because " AND AcuOverViewSubSection.XCurrent = 1" follows it. Example: "WHERE
        /// XSource_IDX=3" gives "... from AcuOverViewSubSection WHERE XSource_IDX=3 AND
        /// AcuOverViewSubSection.XCurrent = 1". An empty or null filter yields only the current-row
        /// condition.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT AcuOverViewSubSection.IDX,AcuOverViewSubSection.XSource_IDX,AcuOverViewSubSection.XParent_IDX,AcuOverViewSubSection.XParent_TBL,AcuOverViewSubSection.XParent_OBJ,AcuOverViewSubSection.XCreateTime,AcuOverViewSubSection.XTime,AcuOverViewSubSection.XOwner,AcuOverViewSubSection.XReadPrvg,AcuOverViewSubSection.XWritePrvg,AcuOverViewSubSection.XCurrent,AcuOverViewSubSection.XStatus,AcuOverViewSubSection.OverViewSubSectionName from AcuOverViewSubSection ";
            if (sFilter != null && sFilter != "")
                myQuery = myQuery + sFilter + " AND AcuOverViewSubSection.XCurrent = 1";
            else
                myQuery += " WHERE AcuOverViewSubSection.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// DISTINCT and TOP nMax are placed before the field list; nMax of 0 or less adds no limit.
        /// Example: IsDistinct true and nMax 10 gives "SELECT  DISTINCT TOP 10 ...". Because the
        /// base query already ends in "WHERE XCurrent = 1 ", a non-empty sFilter must begin with a
        /// connective such as "AND ".
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString();
            myQuery += " AcuOverViewSubSection.IDX,AcuOverViewSubSection.XSource_IDX,AcuOverViewSubSection.XParent_IDX,AcuOverViewSubSection.XParent_TBL,AcuOverViewSubSection.XParent_OBJ,AcuOverViewSubSection.XCreateTime,AcuOverViewSubSection.XTime,AcuOverViewSubSection.XOwner,AcuOverViewSubSection.XReadPrvg,AcuOverViewSubSection.XWritePrvg,AcuOverViewSubSection.XCurrent,AcuOverViewSubSection.XStatus,AcuOverViewSubSection.OverViewSubSectionName from AcuOverViewSubSection WHERE XCurrent = 1 ";
             if (sFilter != null && sFilter != "")
               myQuery = myQuery + sFilter + " AND AcuOverViewSubSection.XCurrent = 1";
            else
               myQuery += " AND AcuOverViewSubSection.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Every $HEADFIELDS token in sQuery is replaced by the header column list, so a caller can
        /// write "SELECT $HEADFIELDS FROM ..." with its own joins and conditions and still get
        /// columns in the order the reader expects.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS","AcuOverViewSubSection.IDX,AcuOverViewSubSection.XSource_IDX,AcuOverViewSubSection.XParent_IDX,AcuOverViewSubSection.XParent_TBL,AcuOverViewSubSection.XParent_OBJ,AcuOverViewSubSection.XCreateTime,AcuOverViewSubSection.XTime,AcuOverViewSubSection.XOwner,AcuOverViewSubSection.XReadPrvg,AcuOverViewSubSection.XWritePrvg,AcuOverViewSubSection.XCurrent,AcuOverViewSubSection.XStatus,AcuOverViewSubSection.OverViewSubSectionName");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Same chain building as GetDBbySql but with the 13 header columns; code, content, picture
        /// and video fields are not read and keep their prior values. Parts are loaded with their
        /// header reader as well.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuOverViewSubSection bp;
            ACAcuOverViewSubSection ep = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nn = 0;
            while (myReader.Read())
            {
                if (nn == 0) bp = this;
                else bp = new ACAcuOverViewSubSection();
                nn++;

                if (ep != null) ep.next = bp;

                if (!myReader.IsDBNull(0)) bp.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) bp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) bp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) bp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) bp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) bp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) bp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) bp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) bp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) bp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) bp.XCurrent = myReader.GetInt32(10);
                // HeaderOnly is added to the stored status to mark a partial load; a NULL status
                // column skips this, so the mark is absent.
                if (!myReader.IsDBNull(11)) bp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) bp.OverViewSubSectionName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    bp.aAcuOverViewPart = new ACAcuOverViewPart();
                    bp.aAcuOverViewPart.GetDBHeadbyPar(connStr, bp.IDX, cLevel + 1, maxLevel);
                }
                ep = bp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Same as the header reader above, but also adds each node to aList, so the caller gets
        /// the nodes both linked and listed in row order.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuOverViewSubSection bp;
            ACAcuOverViewSubSection ep = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nn = 0;
            while (myReader.Read())
            {
                if (nn == 0) bp = this;
                else bp = new ACAcuOverViewSubSection();
                nn++;

                if (ep != null) ep.next = bp;

                if (!myReader.IsDBNull(0)) bp.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) bp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) bp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) bp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) bp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) bp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) bp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) bp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) bp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) bp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) bp.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) bp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) bp.OverViewSubSectionName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    bp.aAcuOverViewPart = new ACAcuOverViewPart();
                    bp.aAcuOverViewPart.GetDBHeadbyPar(connStr, bp.IDX, cLevel + 1, maxLevel);
                }
                // The list holds the same node objects as the chain, not copies.
                aList.Add(bp);
                ep = bp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Full-column reader that links nodes like GetDBbySql and also adds each node to aList in
        /// row order.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuOverViewSubSection bp;
            ACAcuOverViewSubSection ep = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nn = 0;
            while (myReader.Read())
            {
                if (nn == 0) bp = this;
                else bp = new ACAcuOverViewSubSection();
                nn++;

                if (ep != null) ep.next = bp;

                if (!myReader.IsDBNull(0)) bp.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) bp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) bp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) bp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) bp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) bp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) bp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) bp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) bp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) bp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) bp.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) bp.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) bp.OverViewSubSection = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) bp.OverViewSubSectionName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) bp.OverViewSubSectionContent = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) bp.OverViewSubSectionPictureFile = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) bp.OverViewSubSectionVideoFile = myReader.GetString(16);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    bp.aAcuOverViewPart = new ACAcuOverViewPart();
                    bp.aAcuOverViewPart.GetDBbyPar(connStr, bp.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(bp);
                ep = bp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Adds to aList the IDX of every current row in source iSource whose name equals sValue,
        /// with no parent filter. The name is sent as a parameter; a null sValue is sent as an
        /// empty string.
        /// </summary>
        public void FindByOverViewSubSectionName(string connStr, string sValue, int iSource, ArrayList aList)
        {
            string myQuery = "SELECT IDX from AcuOverViewSubSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND OverViewSubSectionName = @OverViewSubSectionName";
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myCommand.Parameters.AddWithValue("@OverViewSubSectionName", sValue ?? "");
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
            }
            myReader.Close();
            myConnection.Close();
        }
        /// <summary>
        /// Loads full current rows with the given name and source into this chain, adding a parent
        /// filter only when iParent is greater than 0. Single quotes in the name are doubled for
        /// the literal, so "a'b" becomes N'a''b'. Children load with no depth limit, since maxLevel
        /// is -1.
        /// </summary>
        public void FindByOverViewSubSectionName(string connStr, string sValue, int iSource, int iParent)
        {
            string myQuery = "SELECT * from AcuOverViewSubSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + ((iParent > 0) ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "") + " AND OverViewSubSectionName = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, myQuery, 0, -1);
        }

        /// <summary>
        /// Walks to the tail and returns the node whose next is null.
        /// </summary>
        public ACAcuOverViewSubSection GetLast()
        {
            for (ACAcuOverViewSubSection bp = this; bp != null; bp = bp.next)
            {
                if (bp.next == null) return bp;
            }
            return null;
        }

        /// <summary>
        /// Copies the chain starting at bp into this object and new nodes behind it, field by
        /// field. IDX is not copied, so copies keep their own IDX, which for new nodes is 0 and
        /// makes EditDB add them. Returns 0 for a null source, otherwise 1.
        /// </summary>
        public int XCopy(ACAcuOverViewSubSection bp)
        {
            if (bp == null) return 0;
            ACAcuOverViewSubSection rp;
            ACAcuOverViewSubSection fp;
            int nn = 0;
            fp = null;
            rp = this;
            for (ACAcuOverViewSubSection ap = bp; ap != null; ap = ap.next)
            {
                if (nn != 0)
                {
                    // The first source node is copied into this object; later ones get new nodes
                    // linked from the previous copy through fp.
                    rp = new ACAcuOverViewSubSection();
                    fp.next = rp;
                }
                nn++;

                rp.XSource_IDX = ap.XSource_IDX;
                rp.XParent_IDX = ap.XParent_IDX;
                rp.XParent_TBL = ap.XParent_TBL;
                rp.XParent_OBJ = ap.XParent_OBJ;
                rp.XCreateTime = ap.XCreateTime;
                rp.XTime = ap.XTime;
                rp.XOwner = ap.XOwner;
                rp.XReadPrvg = ap.XReadPrvg;
                rp.XWritePrvg = ap.XWritePrvg;
                rp.XCurrent = ap.XCurrent;
                rp.XStatus = ap.XStatus;
                rp.OverViewSubSection = ap.OverViewSubSection;
                rp.OverViewSubSectionName = ap.OverViewSubSectionName;
                rp.OverViewSubSectionContent = ap.OverViewSubSectionContent;
                rp.OverViewSubSectionPictureFile = ap.OverViewSubSectionPictureFile;
                rp.OverViewSubSectionVideoFile = ap.OverViewSubSectionVideoFile;
 
                // Parts are copied into a fresh part object by its own XCopy, so the copy does not
                // share the source's part node.
                if (ap.aAcuOverViewPart != null)
                {
                    rp.aAcuOverViewPart = new ACAcuOverViewPart();
                    rp.aAcuOverViewPart.XCopy(ap.aAcuOverViewPart);
                }
                fp = rp;
            }
            return 1;
        }
        /// <summary>
        /// Returns indented plain text for this node, its parts and the rest of the chain. nind is
        /// the number of leading spaces; parts are indented two more. iopt greater than 0 adds the
        /// bookkeeping fields. A node with IDX 0 or less returns an empty string and its following
        /// nodes are not rendered.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string ss = "";
            if (IDX <= 0) return ss;
            string sp;
            sp = "";
            for (int ii = 0; ii < nind; ii++) sp += " ";
            ss = ss + sp + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                ss = ss + sp + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                ss = ss + sp + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                ss = ss + sp + "XParent_TBL: " + XParent_TBL + "\r\n";
                ss = ss + sp + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) ss = ss + sp + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime != null) ss = ss + sp + "XTime: " + XTime + "\r\n";
                if (XOwner != null) ss = ss + sp + "XOwner: " + XOwner + "\r\n";
                ss = ss + sp + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                ss = ss + sp + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                ss = ss + sp + "XCurrent: " + XCurrent.ToString() + "\r\n";
                ss = ss + sp + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            ss = ss + sp + "OverViewSubSection: " + OverViewSubSection + "\r\n";
            ss = ss + sp + "OverViewSubSectionName: " + OverViewSubSectionName + "\r\n";
            ss = ss + sp + "OverViewSubSectionContent: " + OverViewSubSectionContent + "\r\n";
            ss = ss + sp + "OverViewSubSectionPictureFile: " + OverViewSubSectionPictureFile + "\r\n";
            ss = ss + sp + "OverViewSubSectionVideoFile: " + OverViewSubSectionVideoFile + "\r\n";
            if (aAcuOverViewPart != null)
            {
                ss = ss + sp + "AcuOverViewPart:\r\n";
                ss = ss + aAcuOverViewPart.ToString(nind + 2, iopt);
            }
            // Following nodes keep the same indent and are separated by an extra line break.
            if (next != null) ss = ss + "\r\n" + next.ToString(nind, iopt);
            return ss;
        }
        /// <summary>
        /// Renders the chain as HTML paragraphs, indenting with nind non-breaking spaces and
        /// linking the id with an href of the form "ACAcuOverViewSubSection:&lt;IDX&gt;". Field
        /// values pass through WebUtility.HtmlEncode. As in ToString, a node with IDX 0 or less
        /// ends the output.
        /// </summary>
        public string ToHTML(int nind)
        {
            string ss = "";
            if (IDX <= 0) return ss;
            string sp;
            sp = "";
            for (int ii = 0; ii < nind; ii++) sp += "&nbsp;" ;
            ss = ss + "<P class=\"MsoNormal\"><span>" + sp + "<b>*AcuOverViewSubSection: </b></span><a href=\"ACAcuOverViewSubSection:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            ss = ss + "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>OverViewSubSection: </b>" + System.Net.WebUtility.HtmlEncode(OverViewSubSection) + "</span></P>";
            ss = ss + "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>OverViewSubSectionName: </b>" + System.Net.WebUtility.HtmlEncode(OverViewSubSectionName) + "</span></P>";
            ss = ss + "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>OverViewSubSectionContent: </b>" + System.Net.WebUtility.HtmlEncode(OverViewSubSectionContent) + "</span></P>";
            ss = ss + "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>OverViewSubSectionPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(OverViewSubSectionPictureFile) + "</span></P>";
            ss = ss + "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>OverViewSubSectionVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(OverViewSubSectionVideoFile) + "</span></P>";
            if (aAcuOverViewPart != null)
            {
                ss = ss + aAcuOverViewPart.ToHTML(nind + 2);
            }
            if (next != null) ss = ss + next.ToHTML(nind);
            return ss;
        }
        /// <summary>
        /// Renders the chain as text with a tag of the form
        /// &lt;&lt;IDX@ACAcuOverViewSubSection:IDX&gt;&gt;; for IDX 42 at nind 0 the first line is
        /// "*AcuOverViewSubSection:&lt;&lt;42@ACAcuOverViewSubSection:42&gt;&gt;". Fields are
        /// indented two spaces, parts nind + 2, and a node with IDX 0 or less returns an empty
        /// string.
        /// </summary>
        public string ToTagString(int nind)
        {
            string ss = "";
            if (IDX <= 0) return ss;
            string sp;
            sp = "";
            for (int ii = 0; ii < nind; ii++) sp += " ";
            ss = ss + sp + "*AcuOverViewSubSection:<<" + IDX.ToString() + "@ACAcuOverViewSubSection:" + IDX.ToString() + ">>\r\n";
            ss = ss + sp + "  OverViewSubSection: " + OverViewSubSection + "\r\n";
            ss = ss + sp + "  OverViewSubSectionName: " + OverViewSubSectionName + "\r\n";
            ss = ss + sp + "  OverViewSubSectionContent: " + OverViewSubSectionContent + "\r\n";
            ss = ss + sp + "  OverViewSubSectionPictureFile: " + OverViewSubSectionPictureFile + "\r\n";
            ss = ss + sp + "  OverViewSubSectionVideoFile: " + OverViewSubSectionVideoFile + "\r\n";
            if (aAcuOverViewPart != null)
            {
                ss = ss + aAcuOverViewPart.ToTagString(nind + 2);
            }
            if (next != null) ss = ss + next.ToTagString(nind);
            return ss;
        }
    }
}
