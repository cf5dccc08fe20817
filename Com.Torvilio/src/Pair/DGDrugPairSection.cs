/*
 * Maps rows of the DrugPairSection table to a singly linked chain of DGDrugPairSection nodes
 * joined by next, each of which can own a DGDrugPair subtree and point up to a DGDrugPairChapter
 * parent. Loaders run SQL text through ADO.NET, fill this object from the first row, append new
 * nodes for later rows and recurse into the child pairs until a depth limit. Writers walk the same
 * chain, give every node the head's parent id, call the Add, Edit, Copy or Delete stored
 * procedures, and push each new id down to the child pairs before saving them. The To* methods
 * render the chain and its children as XML, plain text, HTML or tag text by recursing over next
 * and aDrugPair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Pair
{
    /// <summary>
    /// Serializable record for one DrugPairSection row that also serves as a node in a chain; most
    /// methods act on this node and then on every node reached through next.
    /// </summary>
    [Serializable]
    public class DGDrugPairSection
    {
        /// <summary>
        /// Primary key of the row; 0 or less means not stored yet, which EditDB treats as a new
        /// record and ToString, ToHTML and ToTagString treat as nothing to print.
        /// </summary>
        public int IDX;
        public int XSource_IDX;
        /// <summary>
        /// Id of the owning chapter row; AddDB and EditDB copy the head node's value onto every
        /// node of the chain before saving.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Parent table and object names; AddDB and EditDB fill them with DrugPairChapter and
        /// DGDrugPairChapter when they are null or empty.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Local times taken from DateTime.Now at construction or Init; sent as DBNull when null
        /// and left out of ToXML and ToString when null.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        /// <summary>
        /// Privilege values copied from MDGVar in the constructor and Init and passed unchanged to
        /// the Add and Edit procedures.
        /// </summary>
        public int XReadPrvg;
        public int XWritePrvg;
        public int XCurrent;
        /// <summary>
        /// Record status; the header-only loaders add RecordStatusEnum.HeaderOnly to the stored
        /// value, so those nodes show that they lack the full fields.
        /// </summary>
        public int XStatus;
        public string Section;
        /// <summary>
        /// Stored in, and read from, the table's Name column.
        /// </summary>
        public string SeName;
        public string SePictureFile;
        public string SeVideoFile;


        /// <summary>
        /// Child drug pairs of this section, filled by the loaders when the depth limit allows and
        /// saved, deleted, copied and rendered together with this node.
        /// </summary>
        public DGDrugPair aDrugPair;

        /// <summary>
        /// Link to the next section of the same result set or save batch; null ends the chain.
        /// </summary>
        public DGDrugPairSection next;

        /// <summary>
        /// Hands aList to the child pair list of every node in the chain; nodes without children
        /// are skipped, and this class does nothing else with the list.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (var cur = this; cur != null; cur = cur.next)
            {
                if (cur.aDrugPair != null) cur.aDrugPair.ResetLink(aList);
            }
        }

        /// <summary>
        /// Parent chapter object, set only by GetParentData; the save and load methods work from
        /// XParent_IDX and leave this field alone.
        /// </summary>
        public DGDrugPairChapter aParent = null;

        #region constructor
        /// <summary>
        /// Stamps creation and change times with the local clock and takes owner, privileges,
        /// current flag and status from the global MDGVar settings, so a new node can go to AddDB
        /// without further setup.
        /// </summary>
        public DGDrugPairSection() {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Repeats the constructor's stamping so a reused object gets fresh times, owner and
        /// privileges before it is saved again.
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
        /// Loads the parent chapter into aParent and passes the depth arguments through unchanged;
        /// with a parent id of 0 or less, aParent keeps its current value.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new DGDrugPairChapter();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }

        #endregion
        #region Member Function
        /// <summary>
        /// Returns the parent chapter's display text from DGDrugPairChapter.GetDisplayStr, or an
        /// empty string when XParent_IDX is 0 or less; unlike GetParentData it uses a throwaway
        /// chapter and does not set aParent.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX > 0)
            {
                var tbl = new DGDrugPairChapter();
                return tbl.GetDisplayStr(connStr, XParent_IDX);
            }
            else return "";
        }

        /// <summary>
        /// Builds XML by string concatenation: an optional sTag wrapper, then a DGDrugPairSection
        /// element whose first child DGDrugPairSectiontop carries the fields as attributes, then
        /// the child pairs under a DrugPairList tag. When iOne is 0, the following nodes are
        /// appended inside the same wrapper, each called with an empty tag so only one wrapper is
        /// written. For a two-node chain with sTag List the result is &lt;List&gt;, two
        /// DGDrugPairSection elements, then &lt;/List&gt;.
        /// </summary>
        public string ToXML(int iOne, String sTag, int iHead)
        {
            var sXML = "";
            if (sTag != "" && sTag != null)
            {
                sXML += "<" + sTag + "> ";
            }
            sXML += "<DGDrugPairSection> ";
            sXML += "<DGDrugPairSectiontop ";
            sXML = sXML + "IDX='" + IDX.ToString() + "' ";
            // Audit and parent attributes are written only when iHead is above 0; IDX is always
            // written.
            if (iHead > 0)
            {
                sXML = sXML + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                sXML = sXML + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                sXML = sXML + "XParent_TBL='" + XParent_TBL + "' ";
                sXML = sXML + "XParent_OBJ='" + XParent_OBJ + "' ";
                if (XCreateTime != null) sXML = sXML + "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null) sXML = sXML + "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null) sXML = sXML + "XOwner='" + XOwner + "' ";
                sXML = sXML + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                sXML = sXML + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                sXML = sXML + "XCurrent='" + XCurrent.ToString() + "' ";
                sXML = sXML + "XStatus='" + XStatus.ToString() + "' ";
            }
            // Text fields are escaped for XML and skipped when null; SeName is written as the Name
            // attribute.
            if (Section != null) sXML = sXML + "Section='" + System.Security.SecurityElement.Escape(Section) + "' ";
            if (SeName != null) sXML = sXML + "Name='" + System.Security.SecurityElement.Escape(SeName) + "' ";
            if (SePictureFile != null) sXML = sXML + "PictureFile='" + System.Security.SecurityElement.Escape(SePictureFile) + "' ";
            if (SeVideoFile != null) sXML = sXML + "VideoFile='" + System.Security.SecurityElement.Escape(SeVideoFile) + "' ";
            sXML += "/>"; //** closed

            // The child list receives the same iOne and iHead, so the single-node and header
            // choices apply all the way down.
            if (aDrugPair != null) sXML += aDrugPair.ToXML(iOne, "DrugPairList", iHead);
            sXML += "</DGDrugPairSection> ";
            if (iOne == 0) //**next
            {
                if (next != null) sXML = sXML + " " + next.ToXML(iOne, "", iHead);
            }
            if (sTag != "" && sTag != null)
            {
                sXML = sXML + "</" + sTag + "> ";
            }
            return sXML;
        }

        //** insert into Database
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            // This local IDX hides the field of the same name; a new id reaches each node only
            // through cur.IDX below, and IDZ keeps the first positive id for the return value.
            var IDX = 0;
            var IDZ = 0;
            DGDrugPairSection cur = this;
            // Read once from the head so that every node in the chain is saved under the same
            // parent, whatever its own XParent_IDX held.
            var iPar = XParent_IDX;
            for (; cur != null; cur = cur.next)
            {
                cur.XParent_IDX = iPar;
                // Each node gets its own connection and command, so each insert runs separately
                // and this method does not undo earlier inserts if a later one throws.
                var cn = new SqlConnection(connStr);

                SqlCommand cmdAdd = new SqlCommand("DrugPairSectionAdd", cn);
                cmdAdd.CommandType = CommandType.StoredProcedure;
                // Parameters[0] - Return Value
                System.Data.SqlClient.SqlParameter prmRet = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            {
                    prmRet.Direction = System.Data.ParameterDirection.ReturnValue;
                    cmdAdd.Parameters.Add(prmRet);
                }
                // Null or empty parent names fall back to the chapter table and class, and the
                // defaults are written back onto the node, not only into the parameters.
                if ((string.IsNullOrEmpty(cur.XParent_TBL))) cur.XParent_TBL = "DrugPairChapter";
                if ((string.IsNullOrEmpty(cur.XParent_OBJ))) cur.XParent_OBJ = "DGDrugPairChapter";
                // Additional Parameters
                System.Data.SqlClient.SqlParameter prmXSource_IDX = new System.Data.SqlClient.SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
            {
                    prmXSource_IDX.Value = cur.XSource_IDX;
                    cmdAdd.Parameters.Add(prmXSource_IDX);
                }
                System.Data.SqlClient.SqlParameter prmXParent_IDX = new System.Data.SqlClient.SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
            {
                    prmXParent_IDX.Value = cur.XParent_IDX;
                    cmdAdd.Parameters.Add(prmXParent_IDX);
                }
                // String parameters map null to DBNull; sizes follow the columns: 64 for the
                // parent names and owner, 32 for Section, 128 for Name and 1024 for the two file
                // paths.
                System.Data.SqlClient.SqlParameter prmXParent_TBL = new System.Data.SqlClient.SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
            {
                    if ((cur.XParent_TBL == null)) prmXParent_TBL.Value = System.DBNull.Value; else prmXParent_TBL.Value = cur.XParent_TBL;
                    cmdAdd.Parameters.Add(prmXParent_TBL);
                }
                System.Data.SqlClient.SqlParameter prmXParent_OBJ = new System.Data.SqlClient.SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
            {
                    if ((cur.XParent_OBJ == null)) prmXParent_OBJ.Value = System.DBNull.Value; else prmXParent_OBJ.Value = cur.XParent_OBJ;
                    cmdAdd.Parameters.Add(prmXParent_OBJ);
                }
                System.Data.SqlClient.SqlParameter prmXCreateTime = new System.Data.SqlClient.SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
            {
                    if ((cur.XCreateTime == null)) prmXCreateTime.Value = System.DBNull.Value; else prmXCreateTime.Value = cur.XCreateTime;
                    cmdAdd.Parameters.Add(prmXCreateTime);
                }
                System.Data.SqlClient.SqlParameter prmXTime = new System.Data.SqlClient.SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
            {
                    if ((cur.XTime == null)) prmXTime.Value = System.DBNull.Value; else prmXTime.Value = cur.XTime;
                    cmdAdd.Parameters.Add(prmXTime);
                }
                System.Data.SqlClient.SqlParameter prmXOwner = new System.Data.SqlClient.SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
            {
                    if ((cur.XOwner == null)) prmXOwner.Value = System.DBNull.Value; else prmXOwner.Value = cur.XOwner;
                    cmdAdd.Parameters.Add(prmXOwner);
                }
                System.Data.SqlClient.SqlParameter prmXReadPrvg = new System.Data.SqlClient.SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
            {
                    prmXReadPrvg.Value = cur.XReadPrvg;
                    cmdAdd.Parameters.Add(prmXReadPrvg);
                }
                System.Data.SqlClient.SqlParameter prmXWritePrvg = new System.Data.SqlClient.SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
            {
                    prmXWritePrvg.Value = cur.XWritePrvg;
                    cmdAdd.Parameters.Add(prmXWritePrvg);
                }
                System.Data.SqlClient.SqlParameter prmXCurrent = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
            {
                    prmXCurrent.Value = cur.XCurrent;
                    cmdAdd.Parameters.Add(prmXCurrent);
                }
                System.Data.SqlClient.SqlParameter prmXStatus = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
            {
                    prmXStatus.Value = cur.XStatus;
                    cmdAdd.Parameters.Add(prmXStatus);
                }
                System.Data.SqlClient.SqlParameter prmSection = new System.Data.SqlClient.SqlParameter("@Section", System.Data.SqlDbType.NVarChar, 32);
            {
                    if ((cur.Section == null)) prmSection.Value = System.DBNull.Value; else prmSection.Value = cur.Section;
                    cmdAdd.Parameters.Add(prmSection);
                }
                System.Data.SqlClient.SqlParameter prmName = new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 128);
            {
                    if ((cur.SeName == null)) prmName.Value = System.DBNull.Value; else prmName.Value = cur.SeName;
                    cmdAdd.Parameters.Add(prmName);
                }
                System.Data.SqlClient.SqlParameter prmPictureFile = new System.Data.SqlClient.SqlParameter("@PictureFile", System.Data.SqlDbType.NVarChar, 1024);
            {
                    if ((cur.SePictureFile == null)) prmPictureFile.Value = System.DBNull.Value; else prmPictureFile.Value = cur.SePictureFile;
                    cmdAdd.Parameters.Add(prmPictureFile);
                }
                System.Data.SqlClient.SqlParameter prmVideoFile = new System.Data.SqlClient.SqlParameter("@VideoFile", System.Data.SqlDbType.NVarChar, 1024);
            {
                    if ((cur.SeVideoFile == null)) prmVideoFile.Value = System.DBNull.Value; else prmVideoFile.Value = cur.SeVideoFile;
                    cmdAdd.Parameters.Add(prmVideoFile);
                }

                // Execute command
                cn.Open();
                cmdAdd.ExecuteNonQuery();
                cn.Close();
                // The cast expects the procedure to have set a return value; the id is then stored
                // on the node before its children are saved.
                IDX = (int)prmRet.Value;
                cur.IDX = IDX;
                // With fChild set, the child pairs get this section's new id as their parent and
                // are saved through their EditDB with the same flags.
                if (fChild)
                {
                    if (cur.aDrugPair != null)
                    {
                        cur.aDrugPair.XParent_IDX = IDX;
                        cur.aDrugPair.EditDB(connStr, fChild, fCheckName);
                    }
                }

                // Keeps the first positive id: if the procedure returns 0, 57 and 58 for three
                // nodes, IDZ ends as 57; if none is positive, the method returns the last value.
                if (IDZ <= 0) IDZ = IDX;
            }
            return IDZ;
        }

        /// <summary>
        /// Asks DrugPairSectionCopy to copy row iIDX with the given current flag and status, and
        /// returns the procedure's return value; ids of 0 or less return 0 without a database call.
        /// This method neither walks next or aDrugPair nor reads or changes this object's fields.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
            var cn = new SqlConnection(connStr);

            var cmdAdd = new SqlCommand("DrugPairSectionCopy", cn);
            cmdAdd.CommandType = CommandType.StoredProcedure;
            // Parameters[0] - Return Value
            var prmRet = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);

            prmRet.Direction = System.Data.ParameterDirection.ReturnValue;
            cmdAdd.Parameters.Add(prmRet);

            // Additional Parameters
            var prmIDX = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);

            prmIDX.Value = iIDX;
            cmdAdd.Parameters.Add(prmIDX);
            var prmXCurrent = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);

            prmXCurrent.Value = iCurrent;
            cmdAdd.Parameters.Add(prmXCurrent);
            var prmXStatus = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);

            prmXStatus.Value = iStatus;
            cmdAdd.Parameters.Add(prmXStatus);

            // Execute command

            cn.Open();
            cmdAdd.ExecuteNonQuery();
            var iRes = (int)prmRet.Value;
            cn.Close();
            return iRes;
        }

        /// <summary>
        /// Looks up a current row with ap's name and source, and with ap's parent when that is
        /// above 0, and returns its id or -1. A fresh object receives the load so this node's
        /// fields are not overwritten; FindByName loads the whole matching subtree before only the
        /// id is kept.
        /// </summary>
        public int CheckNameDB(string connStr, DGDrugPairSection ap)
        {
            var pp = new DGDrugPairSection();
            pp.FindByName(connStr, ap.SeName, ap.XSource_IDX, ap.XParent_IDX);
            if (pp.IDX > 0) return pp.IDX;
            else return -1;
        }

        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            DGDrugPairSection cur = this;
            int IDX;
            var IDZ = 0;
            var sProc = "";
            var iPar = XParent_IDX;
            for (; cur != null; cur = cur.next)
            {
                cur.XParent_IDX = iPar;
                // A -1 from CheckNameDB drops any id the node had, so a node whose name finds no
                // match is inserted rather than updated.
                if (fCheckName) cur.IDX = CheckNameDB(connStr, cur);
                var cn = new SqlConnection(connStr);
                var cn1 = new SqlConnection(connStr);
                sProc = "DrugPairSectionAdd";
                // The choice rests only on cur.IDX: 42 sends an Edit with @IDX set to 42, while 0
                // or -1 sends an Add with no @IDX parameter.
                if (cur.IDX > 0) sProc = "DrugPairSectionEdit";
                SqlCommand cmdAdd = new SqlCommand(sProc, cn1);
                cmdAdd.CommandType = CommandType.StoredProcedure;
                // Parameters[0] - Return Value
                System.Data.SqlClient.SqlParameter prmRet = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            {
                    prmRet.Direction = System.Data.ParameterDirection.ReturnValue;
                    cmdAdd.Parameters.Add(prmRet);
                }
                if ((string.IsNullOrEmpty(cur.XParent_TBL))) cur.XParent_TBL = "DrugPairChapter";
                if ((string.IsNullOrEmpty(cur.XParent_OBJ))) cur.XParent_OBJ = "DGDrugPairChapter";
                // Additional Parameters
                System.Data.SqlClient.SqlParameter prmXSource_IDX = new System.Data.SqlClient.SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
            {
                    prmXSource_IDX.Value = cur.XSource_IDX;
                    cmdAdd.Parameters.Add(prmXSource_IDX);
                }
                System.Data.SqlClient.SqlParameter prmXParent_IDX = new System.Data.SqlClient.SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
            {
                    prmXParent_IDX.Value = cur.XParent_IDX;
                    cmdAdd.Parameters.Add(prmXParent_IDX);
                }
                System.Data.SqlClient.SqlParameter prmXParent_TBL = new System.Data.SqlClient.SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
            {
                    if ((cur.XParent_TBL == null)) prmXParent_TBL.Value = System.DBNull.Value; else prmXParent_TBL.Value = cur.XParent_TBL;
                    cmdAdd.Parameters.Add(prmXParent_TBL);
                }
                System.Data.SqlClient.SqlParameter prmXParent_OBJ = new System.Data.SqlClient.SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
            {
                    if ((cur.XParent_OBJ == null)) prmXParent_OBJ.Value = System.DBNull.Value; else prmXParent_OBJ.Value = cur.XParent_OBJ;
                    cmdAdd.Parameters.Add(prmXParent_OBJ);
                }
                System.Data.SqlClient.SqlParameter prmXCreateTime = new System.Data.SqlClient.SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
            {
                    if ((cur.XCreateTime == null)) prmXCreateTime.Value = System.DBNull.Value; else prmXCreateTime.Value = cur.XCreateTime;
                    cmdAdd.Parameters.Add(prmXCreateTime);
                }
                System.Data.SqlClient.SqlParameter prmXTime = new System.Data.SqlClient.SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
            {
                    if ((cur.XTime == null)) prmXTime.Value = System.DBNull.Value; else prmXTime.Value = cur.XTime;
                    cmdAdd.Parameters.Add(prmXTime);
                }
                System.Data.SqlClient.SqlParameter prmXOwner = new System.Data.SqlClient.SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
            {
                    if ((cur.XOwner == null)) prmXOwner.Value = System.DBNull.Value; else prmXOwner.Value = cur.XOwner;
                    cmdAdd.Parameters.Add(prmXOwner);
                }
                System.Data.SqlClient.SqlParameter prmXReadPrvg = new System.Data.SqlClient.SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
            {
                    prmXReadPrvg.Value = cur.XReadPrvg;
                    cmdAdd.Parameters.Add(prmXReadPrvg);
                }
                System.Data.SqlClient.SqlParameter prmXWritePrvg = new System.Data.SqlClient.SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
            {
                    prmXWritePrvg.Value = cur.XWritePrvg;
                    cmdAdd.Parameters.Add(prmXWritePrvg);
                }
                System.Data.SqlClient.SqlParameter prmXCurrent = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
            {
                    prmXCurrent.Value = cur.XCurrent;
                    cmdAdd.Parameters.Add(prmXCurrent);
                }
                System.Data.SqlClient.SqlParameter prmXStatus = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
            {
                    prmXStatus.Value = cur.XStatus;
                    cmdAdd.Parameters.Add(prmXStatus);
                }
                System.Data.SqlClient.SqlParameter prmSection = new System.Data.SqlClient.SqlParameter("@Section", System.Data.SqlDbType.NVarChar, 32);
            {
                    if ((cur.Section == null)) prmSection.Value = System.DBNull.Value; else prmSection.Value = cur.Section;
                    cmdAdd.Parameters.Add(prmSection);
                }
                System.Data.SqlClient.SqlParameter prmName = new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 128);
            {
                    if ((cur.SeName == null)) prmName.Value = System.DBNull.Value; else prmName.Value = cur.SeName;
                    cmdAdd.Parameters.Add(prmName);
                }
                System.Data.SqlClient.SqlParameter prmPictureFile = new System.Data.SqlClient.SqlParameter("@PictureFile", System.Data.SqlDbType.NVarChar, 1024);
            {
                    if ((cur.SePictureFile == null)) prmPictureFile.Value = System.DBNull.Value; else prmPictureFile.Value = cur.SePictureFile;
                    cmdAdd.Parameters.Add(prmPictureFile);
                }
                System.Data.SqlClient.SqlParameter prmVideoFile = new System.Data.SqlClient.SqlParameter("@VideoFile", System.Data.SqlDbType.NVarChar, 1024);
            {
                    if ((cur.SeVideoFile == null)) prmVideoFile.Value = System.DBNull.Value; else prmVideoFile.Value = cur.SeVideoFile;
                    cmdAdd.Parameters.Add(prmVideoFile);
                }
                // @IDX is added last and only for edits, so the Add call carries the same
                // parameters as in AddDB.
                if (cur.IDX > 0)
                {
                    System.Data.SqlClient.SqlParameter prmIDX = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);

                prmIDX.Value = cur.IDX;
                    cmdAdd.Parameters.Add(prmIDX);
                }

                // Execute command
                cn1.Open();

                cmdAdd.ExecuteNonQuery();

                cn1.Close();
                // Both procedures must set a return value; after an edit it also becomes the
                // node's id, and the children are saved under it.
                IDX = (int)prmRet.Value;
                if (fChild)
                {
                    if (cur.aDrugPair != null)
                    {
                        cur.aDrugPair.XParent_IDX = IDX;
                        cur.aDrugPair.EditDB(connStr, fChild, fCheckName);
                    }
                }

                if (IDZ <= 0) IDZ = IDX;
                // The node's id is updated only after its children are saved, whereas AddDB sets
                // it before.
                cur.IDX = IDX;
            }
            // Logs the last procedure name used together with the head node's name, whichever node
            // was saved last.
            Console.WriteLine("DGDrugPairSection {0} {1}  => {2}", sProc, SeName, IDZ);
            return IDZ;

        }
        //** delete
        public int DeleteDB(string connStr, bool fChild)
        {
            // Walks the chain, deleting each node's child pairs first when fChild is set, then the
            // node's own row by id through DrugPairSectionDelete. Returns 1 after the whole chain,
            // or 0 as soon as a node has an id of 0 or less; that node's children are already
            // deleted by then, and later nodes are not visited.
            for (DGDrugPairSection cur = this; cur != null; cur = cur.next)
            {
                if (fChild)
                {
                    if (cur.aDrugPair != null)
                    {
                        cur.aDrugPair.DeleteDB(connStr, fChild);
                    }
                }
                if (cur.IDX <= 0) return 0;
                var cn = new SqlConnection(connStr);
                SqlCommand cmdDelete = new SqlCommand("DrugPairSectionDelete", cn);
                cmdDelete.CommandType = CommandType.StoredProcedure;
                // Parameters[0] - Return Value
                System.Data.SqlClient.SqlParameter prmRet = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            {
                    prmRet.Direction = System.Data.ParameterDirection.ReturnValue;
                    cmdDelete.Parameters.Add(prmRet);
                }
                // Additional Parameters
                System.Data.SqlClient.SqlParameter prmIDX = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);

            prmIDX.Value = cur.IDX;
                cmdDelete.Parameters.Add(prmIDX);

                // Execute command
                cn.Open();
                cmdDelete.ExecuteNonQuery();
                cn.Close();
            }
            return 1;
        }

        /// <summary>
        /// Builds a label from the id and the current row's Section and Name, skipping null
        /// columns: id 12 with Section A and Name B gives 12 : A : B. With no current row for the
        /// id, only 12 comes back.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            var rstr = iID.ToString() ?? "";
            var myQuery = "SELECT Section,Name";
            myQuery += " FROM DrugPairSection WHERE XCurrent=1 AND IDX=" + iID.ToString();
            var cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, cn);
            cn.Open();
            SqlDataReader dr = cmd.ExecuteReader();
            // Every matching row appends its columns, so more than one current row for the id
            // would lengthen the label.
            while (dr.Read())
            {
                if (!(dr.IsDBNull(0))) rstr = rstr + " : " + dr.GetString(0);
                if (!(dr.IsDBNull(1))) rstr = rstr + " : " + dr.GetString(1);
            }
            dr.Close();
            cn.Close();

            return rstr;

        }

        /// <summary>
        /// Loads one row by id into this node, plus its children down to maxLevel, through
        /// GetDBbySql; no XCurrent filter applies, and the result is 1 whether or not a row was
        /// found.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            var myQuery = "SELECT * FROM DrugPairSection WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads the row with id iID together with every other row that shares its parent, linked
        /// through next; neither part of the union filters on XCurrent.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            var myQuery = "SELECT * FROM DrugPairSection WHERE IDX=" + iID.ToString();
            myQuery = myQuery + " UNION ALL ";
            myQuery = myQuery + " SELECT * FROM DrugPairSection WHERE XPARENT_IDX IN " +
                          " (SELECT XPARENT_IDX FROM DrugPairSection WHERE IDX=" +
                          iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads all current rows under parent iPar as a chain starting at this node.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            var myQuery = "SELECT * from DrugPairSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Runs myQuery and maps each row by column position, so the query must return the table's
        /// full column order, IDX first and VideoFile at position 15, as SELECT * does. The first
        /// row fills this node and later rows become new nodes linked after it. With no rows this
        /// node is unchanged, and with one row an earlier next link is kept. Null columns leave a
        /// field at its previous value.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDrugPairSection cur;
            DGDrugPairSection last = null;
            var cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, cn);
            cn.Open();
            SqlDataReader dr = cmd.ExecuteReader();
            int iCnt = 0;
            while (dr.Read())
            {
                if (iCnt == 0) cur = this;
                else cur = new DGDrugPairSection();
                iCnt++;
                if (last != null) last.next = cur;
                if (!(dr.IsDBNull(0))) cur.IDX = dr.GetInt32(0);
                if (!(dr.IsDBNull(1))) cur.XSource_IDX = dr.GetInt32(1);
                if (!(dr.IsDBNull(2))) cur.XParent_IDX = dr.GetInt32(2);
                if (!(dr.IsDBNull(3))) cur.XParent_TBL = dr.GetString(3);
                if (!(dr.IsDBNull(4))) cur.XParent_OBJ = dr.GetString(4);
                if (!(dr.IsDBNull(5))) cur.XCreateTime = dr.GetDateTime(5);
                if (!(dr.IsDBNull(6))) cur.XTime = dr.GetDateTime(6);
                if (!(dr.IsDBNull(7))) cur.XOwner = dr.GetString(7);
                if (!(dr.IsDBNull(8))) cur.XReadPrvg = dr.GetInt32(8);
                if (!(dr.IsDBNull(9))) cur.XWritePrvg = dr.GetInt32(9);
                if (!(dr.IsDBNull(10))) cur.XCurrent = dr.GetInt32(10);
                if (!(dr.IsDBNull(11))) cur.XStatus = dr.GetInt32(11);
                if (!(dr.IsDBNull(12))) cur.Section = dr.GetString(12);
                if (!(dr.IsDBNull(13))) cur.SeName = dr.GetString(13);
                if (!(dr.IsDBNull(14))) cur.SePictureFile = dr.GetString(14);
                if (!(dr.IsDBNull(15))) cur.SeVideoFile = dr.GetString(15);
                // Depth rule: a maxLevel below 0 means no limit; otherwise children are loaded
                // while cLevel + 1 is below maxLevel. With cLevel 0 and maxLevel 1 no children are
                // read; with maxLevel 2 the pairs are read at level 1. A DGDrugPair object is
                // attached whenever the test passes.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    cur.aDrugPair = new DGDrugPair();
                    cur.aDrugPair.GetDBbyPar(connStr, cur.IDX, cLevel + 1, maxLevel);
                }
                last = cur;
            }
            dr.Close();
            cn.Close();
            return 1;
        }

        // Head only
        public string GetDBHeadFields()
        {
            // The same 13 header columns that the header loaders select and that $HEADFIELDS
            // expands to; keep them in step with the ordinals in GetDBHeadbySql.
            return "DrugPairSection.IDX,DrugPairSection.XSource_IDX,DrugPairSection.XParent_IDX,DrugPairSection.XParent_TBL,DrugPairSection.XParent_OBJ,DrugPairSection.XCreateTime,DrugPairSection.XTime,DrugPairSection.XOwner,DrugPairSection.XReadPrvg,DrugPairSection.XWritePrvg,DrugPairSection.XCurrent,DrugPairSection.XStatus,DrugPairSection.Name";
        }
        /// <summary>
        /// Loads the header columns of one row by id, with no XCurrent filter, and the child pairs'
        /// headers down to maxLevel.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            var myQuery = "SELECT DrugPairSection.IDX,DrugPairSection.XSource_IDX,DrugPairSection.XParent_IDX,DrugPairSection.XParent_TBL,DrugPairSection.XParent_OBJ,DrugPairSection.XCreateTime,DrugPairSection.XTime,DrugPairSection.XOwner,DrugPairSection.XReadPrvg,DrugPairSection.XWritePrvg,DrugPairSection.XCurrent,DrugPairSection.XStatus,DrugPairSection.Name FROM DrugPairSection WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header version of GetDBbyPar: the current rows under parent iPar.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            var myQuery = "SELECT DrugPairSection.IDX,DrugPairSection.XSource_IDX,DrugPairSection.XParent_IDX,DrugPairSection.XParent_TBL,DrugPairSection.XParent_OBJ,DrugPairSection.XCreateTime,DrugPairSection.XTime,DrugPairSection.XOwner,DrugPairSection.XReadPrvg,DrugPairSection.XWritePrvg,DrugPairSection.XCurrent,DrugPairSection.XStatus,DrugPairSection.Name from DrugPairSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is pasted right after the table name and must open the WHERE clause: WHERE
        /// XSource_IDX=5 becomes from DrugPairSection WHERE XSource_IDX=5 AND
        /// DrugPairSection.XCurrent = 1. A null or empty filter leaves only the XCurrent test.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            var myQuery = "SELECT DrugPairSection.IDX,DrugPairSection.XSource_IDX,DrugPairSection.XParent_IDX,DrugPairSection.XParent_TBL,DrugPairSection.XParent_OBJ,DrugPairSection.XCreateTime,DrugPairSection.XTime,DrugPairSection.XOwner,DrugPairSection.XReadPrvg,DrugPairSection.XWritePrvg,DrugPairSection.XCurrent,DrugPairSection.XStatus,DrugPairSection.Name from DrugPairSection ";
            if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND DrugPairSection.XCurrent = 1";
            else myQuery += " WHERE DrugPairSection.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Same as GetDBHeadbyFilter with optional DISTINCT and TOP: IsDistinct true with nMax 10
        /// puts DISTINCT TOP 10 before the column list, and an nMax of 0 or less means no row
        /// limit.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            var myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString();
            myQuery += " DrugPairSection.IDX,DrugPairSection.XSource_IDX,DrugPairSection.XParent_IDX,DrugPairSection.XParent_TBL,DrugPairSection.XParent_OBJ,DrugPairSection.XCreateTime,DrugPairSection.XTime,DrugPairSection.XOwner,DrugPairSection.XReadPrvg,DrugPairSection.XWritePrvg,DrugPairSection.XCurrent,DrugPairSection.XStatus,DrugPairSection.Name from DrugPairSection ";
            if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND DrugPairSection.XCurrent = 1";
            else myQuery += " WHERE DrugPairSection.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;

        }
        /// <summary>
        /// Replaces every $HEADFIELDS in sQuery with the header column list, so callers can write
        /// their own FROM clause, joins and filters.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            var myQuery = sQuery.Replace("$HEADFIELDS", "DrugPairSection.IDX,DrugPairSection.XSource_IDX,DrugPairSection.XParent_IDX,DrugPairSection.XParent_TBL,DrugPairSection.XParent_OBJ,DrugPairSection.XCreateTime,DrugPairSection.XTime,DrugPairSection.XOwner,DrugPairSection.XReadPrvg,DrugPairSection.XWritePrvg,DrugPairSection.XCurrent,DrugPairSection.XStatus,DrugPairSection.Name");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header loader with the same chain building and depth rule as GetDBbySql, but it reads 13
        /// columns with Name at position 12. Section and the file paths stay unread, XStatus gets
        /// RecordStatusEnum.HeaderOnly added to the stored value, and the children are loaded
        /// through their header loader.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDrugPairSection cur;
            DGDrugPairSection last = null;
            var cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, cn);
            cn.Open();
            SqlDataReader dr = cmd.ExecuteReader();
            int iCnt = 0;
            while (dr.Read())
            {
                if (iCnt == 0) cur = this;
                else cur = new DGDrugPairSection();
                iCnt++;
                if (last != null) last.next = cur;
                if (!(dr.IsDBNull(0))) cur.IDX = dr.GetInt32(0);
                if (!(dr.IsDBNull(1))) cur.XSource_IDX = dr.GetInt32(1);
                if (!(dr.IsDBNull(2))) cur.XParent_IDX = dr.GetInt32(2);
                if (!(dr.IsDBNull(3))) cur.XParent_TBL = dr.GetString(3);
                if (!(dr.IsDBNull(4))) cur.XParent_OBJ = dr.GetString(4);
                if (!(dr.IsDBNull(5))) cur.XCreateTime = dr.GetDateTime(5);
                if (!(dr.IsDBNull(6))) cur.XTime = dr.GetDateTime(6);
                if (!(dr.IsDBNull(7))) cur.XOwner = dr.GetString(7);
                if (!(dr.IsDBNull(8))) cur.XReadPrvg = dr.GetInt32(8);
                if (!(dr.IsDBNull(9))) cur.XWritePrvg = dr.GetInt32(9);
                if (!(dr.IsDBNull(10))) cur.XCurrent = dr.GetInt32(10);
                if (!(dr.IsDBNull(11))) cur.XStatus = dr.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!(dr.IsDBNull(12))) cur.SeName = dr.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    cur.aDrugPair = new DGDrugPair();
                    cur.aDrugPair.GetDBHeadbyPar(connStr, cur.IDX, cLevel + 1, maxLevel);
                }
                last = cur;
            }
            dr.Close();
            cn.Close();
            return 1;
        }

        /// <summary>
        /// Works like the header loader above and also adds every node to aList, this one first, so
        /// callers get both the chain and a flat list.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugPairSection cur;
            DGDrugPairSection last = null;
            var cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, cn);
            cn.Open();
            SqlDataReader dr = cmd.ExecuteReader();

            int iCnt = 0;
            while (dr.Read())
            {
                if (iCnt == 0) cur = this;
                else cur = new DGDrugPairSection();
                iCnt++;
                if (last != null) last.next = cur;
                if (!(dr.IsDBNull(0))) cur.IDX = dr.GetInt32(0);
                if (!(dr.IsDBNull(1))) cur.XSource_IDX = dr.GetInt32(1);
                if (!(dr.IsDBNull(2))) cur.XParent_IDX = dr.GetInt32(2);
                if (!(dr.IsDBNull(3))) cur.XParent_TBL = dr.GetString(3);
                if (!(dr.IsDBNull(4))) cur.XParent_OBJ = dr.GetString(4);
                if (!(dr.IsDBNull(5))) cur.XCreateTime = dr.GetDateTime(5);
                if (!(dr.IsDBNull(6))) cur.XTime = dr.GetDateTime(6);
                if (!(dr.IsDBNull(7))) cur.XOwner = dr.GetString(7);
                if (!(dr.IsDBNull(8))) cur.XReadPrvg = dr.GetInt32(8);
                if (!(dr.IsDBNull(9))) cur.XWritePrvg = dr.GetInt32(9);
                if (!(dr.IsDBNull(10))) cur.XCurrent = dr.GetInt32(10);
                if (!(dr.IsDBNull(11))) cur.XStatus = dr.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!(dr.IsDBNull(12))) cur.SeName = dr.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    cur.aDrugPair = new DGDrugPair();
                    cur.aDrugPair.GetDBHeadbyPar(connStr, cur.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(cur);
                last = cur;
            }
            dr.Close();
            cn.Close();
            return 1;
        }

        /// <summary>
        /// Full-column loader that builds the chain as GetDBbySql does and also adds every node to
        /// aList, this one first.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugPairSection cur;
            DGDrugPairSection last = null;
            var cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, cn);
            cn.Open();
            SqlDataReader dr = cmd.ExecuteReader();
            int iCnt = 0;
            while (dr.Read())
            {
                if (iCnt == 0) cur = this;
                else cur = new DGDrugPairSection();
                iCnt++;
                if (last != null) last.next = cur;
                if (!(dr.IsDBNull(0))) cur.IDX = dr.GetInt32(0);
                if (!(dr.IsDBNull(1))) cur.XSource_IDX = dr.GetInt32(1);
                if (!(dr.IsDBNull(2))) cur.XParent_IDX = dr.GetInt32(2);
                if (!(dr.IsDBNull(3))) cur.XParent_TBL = dr.GetString(3);
                if (!(dr.IsDBNull(4))) cur.XParent_OBJ = dr.GetString(4);
                if (!(dr.IsDBNull(5))) cur.XCreateTime = dr.GetDateTime(5);
                if (!(dr.IsDBNull(6))) cur.XTime = dr.GetDateTime(6);
                if (!(dr.IsDBNull(7))) cur.XOwner = dr.GetString(7);
                if (!(dr.IsDBNull(8))) cur.XReadPrvg = dr.GetInt32(8);
                if (!(dr.IsDBNull(9))) cur.XWritePrvg = dr.GetInt32(9);
                if (!(dr.IsDBNull(10))) cur.XCurrent = dr.GetInt32(10);
                if (!(dr.IsDBNull(11))) cur.XStatus = dr.GetInt32(11);
                if (!(dr.IsDBNull(12))) cur.Section = dr.GetString(12);
                if (!(dr.IsDBNull(13))) cur.SeName = dr.GetString(13);
                if (!(dr.IsDBNull(14))) cur.SePictureFile = dr.GetString(14);
                if (!(dr.IsDBNull(15))) cur.SeVideoFile = dr.GetString(15);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    cur.aDrugPair = new DGDrugPair();
                    cur.aDrugPair.GetDBbyPar(connStr, cur.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(cur);
                last = cur;
            }
            dr.Close();
            cn.Close();
            return 1;
        }




        /// <summary>
        /// Appends to aList the id of every current row with this source and name, passing the name
        /// as a parameter with null read as an empty string; this node is not changed and aList is
        /// not cleared.
        /// </summary>
        public void FindByName(string connStr, string sValue, int iSource, ArrayList aList)
        {

            var myQuery = "SELECT IDX from DrugPairSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND Name = @Name";
            var cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, cn);
            cmd.Parameters.AddWithValue("@Name", sValue ?? "");
            cn.Open();
            SqlDataReader dr = cmd.ExecuteReader();

            while (dr.Read())
            {
                if (!(dr.IsDBNull(0))) aList.Add(dr.GetInt32(0));
            }
            dr.Close();
            cn.Close();
        }
        /// <summary>
        /// Loads into this node the current rows with this source and name, narrowed to parent
        /// iParent when it is above 0, with all child levels (maxLevel -1). The name goes into an
        /// N'' literal with single quotes doubled, so A'B becomes N'A''B'. With no match this node
        /// keeps its previous fields, which is why CheckNameDB calls it on a fresh object.
        /// </summary>
        public void FindByName(string connStr, string sValue, int iSource, int iParent)
        {

            var myQuery = "SELECT * from DrugPairSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString();
            if (iParent > 0) myQuery = myQuery + string.Format(" AND XParent_IDX=" + iParent.ToString());
            myQuery = myQuery + " AND Name = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, myQuery, 0, -1);
        }

        //** find last Link
        public DGDrugPairSection GetLast()
        {
            // Returns the tail of the chain; a node with no next returns itself.
            for (var cur = this; cur != null; cur = cur.next)
            {
                if (cur.next == null) return cur;
            }
            return null;
        }

        /// <summary>
        /// Copies the fields of chain bp onto this chain, reusing this node for the first source
        /// node and appending new nodes for the rest; child pairs are deep-copied through
        /// DGDrugPair.XCopy. IDX is not copied, so the head keeps its own id and added nodes start
        /// at 0, which makes AddDB or EditDB store them as new rows. Returns 0 for a null source
        /// and 1 otherwise.
        /// </summary>
        public int XCopy(DGDrugPairSection bp)
        {
            if (bp == null) return 0;
            var iCnt = 0;
            DGDrugPairSection last = null;
            var cur = this;
            var first = cur;
            for (var s = bp; s != null; s = s.next)
            {
                if (iCnt != 0)
                {
                    cur = new DGDrugPairSection();
                    last.next = cur;
                }
                iCnt++;
                cur.XSource_IDX = s.XSource_IDX;
                cur.XParent_IDX = s.XParent_IDX;
                cur.XParent_TBL = s.XParent_TBL;
                cur.XParent_OBJ = s.XParent_OBJ;
                cur.XCreateTime = s.XCreateTime;
                cur.XTime = s.XTime;
                cur.XOwner = s.XOwner;
                cur.XReadPrvg = s.XReadPrvg;
                cur.XWritePrvg = s.XWritePrvg;
                cur.XCurrent = s.XCurrent;
                cur.XStatus = s.XStatus;
                cur.Section = s.Section;
                cur.SeName = s.SeName;
                cur.SePictureFile = s.SePictureFile;
                cur.SeVideoFile = s.SeVideoFile;
                // A source node without children leaves the target's existing aDrugPair in place.
                if (s.aDrugPair != null)
                {
                    cur.aDrugPair = new DGDrugPair();
                    cur.aDrugPair.XCopy(s.aDrugPair);
                }

                // Only new nodes get linked, so for a one-node source the head's existing next
                // link is kept.
                last = cur;
            }
            return 1;
        }

        //** to string
        public string ToString(int nind, int iopt)
        {
            var sStr = "";
            // A node with an id of 0 or less prints nothing, and since the chain is followed only
            // at the end, every node after it is hidden too.
            if (IDX <= 0) return sStr;
            var head = "";
            // nind spaces per line: nind 2 gives two-space indents, child pairs use nind + 2, and
            // following nodes use the same nind.
            for (var i = 0; i < nind; i++) head += " ";
            sStr = sStr + head + "*IDX: " + IDX.ToString() + "\r\n";
            // An iopt above 0 adds the parent and audit fields.
            if (iopt > 0)
            {
                sStr = sStr + head + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                sStr = sStr + head + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                sStr = sStr + head + "XParent_TBL: " + XParent_TBL + "\r\n";
                sStr = sStr + head + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) sStr = sStr + head + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime != null) sStr = sStr + head + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null) sStr = sStr + head + "XOwner: " + XOwner + "\r\n";
                sStr = sStr + head + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                sStr = sStr + head + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                sStr = sStr + head + "XCurrent: " + XCurrent.ToString() + "\r\n";
                sStr = sStr + head + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            sStr = sStr + head + "Section: " + Section + "\r\n";
            sStr = sStr + head + "Name: " + SeName + "\r\n";
            sStr = sStr + head + "PictureFile: " + SePictureFile + "\r\n";
            sStr = sStr + head + "VideoFile: " + SeVideoFile + "\r\n";
            if (aDrugPair != null)
            {
                sStr = sStr + head + "DrugPair:\r\n";
                sStr += aDrugPair.ToString(nind + 2, iopt);
            }
            if (next != null) sStr = sStr + "\r\n" + next.ToString(nind, iopt);
            return sStr;
        }

        /// <summary>
        /// Renders the chain as MsoNormal paragraphs indented by nind non-breaking spaces, with the
        /// id as a link to DGDrugPairSection:&lt;id&gt; and the text fields HTML-encoded; child
        /// pairs indent two more, and an id of 0 or less ends the output as in ToString.
        /// </summary>
        public string ToHTML(int nind)
        {
            var sStr = "";
            if (IDX <= 0) return sStr;
            var head = "";
            for (var i = 0; i < nind; i++) head += "&nbsp;";
            sStr += "<P class=\"MsoNormal\"><span>" + head + "<b>*DrugPairSection: </b></span><a href=\"DGDrugPairSection:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            sStr += "<P class=\"MsoNormal\"><span>" + head + "&nbsp;&nbsp;<b>Section: </b>" + System.Net.WebUtility.HtmlEncode(Section) + "</span></P>";
            sStr += "<P class=\"MsoNormal\"><span>" + head + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(SeName) + "</span></P>";
            sStr += "<P class=\"MsoNormal\"><span>" + head + "&nbsp;&nbsp;<b>PictureFile: </b>" + System.Net.WebUtility.HtmlEncode(SePictureFile) + "</span></P>";
            sStr += "<P class=\"MsoNormal\"><span>" + head + "&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(SeVideoFile) + "</span></P>";
            if (aDrugPair != null)
            {
                sStr += aDrugPair.ToHTML(nind + 2);
            }
            if (next != null) sStr += next.ToHTML(nind);
            return sStr;
        }

        /// <summary>
        /// Plain-text rendering where the id appears as &lt;&lt;id@DGDrugPairSection:id&gt;&gt;, so
        /// 7 gives &lt;&lt;7@DGDrugPairSection:7&gt;&gt;; indentation and the stop on an id of 0 or
        /// less work as in ToString.
        /// </summary>
        public string ToTagString(int nind)
        {
            var sStr = "";
            if (IDX <= 0) return sStr;
            var head = "";
            for (var i = 0; i < nind; i++) head += " ";
            sStr = sStr + head + "*DrugPairSection:<<" + IDX.ToString() + "@DGDrugPairSection:" + IDX.ToString() + ">>\r\n";
            sStr = sStr + head + "  Section: " + Section + "\r\n";
            sStr = sStr + head + "  Name: " + SeName + "\r\n";
            sStr = sStr + head + "  PictureFile: " + SePictureFile + "\r\n";
            sStr = sStr + head + "  VideoFile: " + SeVideoFile + "\r\n";
            if (aDrugPair != null)
            {
                sStr += aDrugPair.ToTagString(nind + 2);
            }
            if (next != null) sStr += next.ToTagString(nind);
            return sStr;

        }

        #endregion
    }
}
