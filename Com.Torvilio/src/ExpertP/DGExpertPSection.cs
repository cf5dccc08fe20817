/*
 * Maps rows of the ExpertPSection table to objects and back. A result of several rows is held as a
 * singly linked chain through next, and each node may own a chain of DGExpertPSubSection children.
 * Loaders run SQL, fill the receiving object from the first row, append a new node for each
 * further row, and recurse into subsections while the level limit allows. Savers walk the chain
 * and call a stored procedure per node. Each node's returned id goes into its IDX and becomes its
 * children's XParent_IDX before the children are saved. XML, text, HTML and tag-text output walk
 * the same chain and subsection tree, and ResetLink rewrites the links inside each definition.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Com.Torvilio.ExpertP
{
    /// <summary>
    /// One ExpertPSection row, plus links to its sibling rows (next) and its subsection children.
    /// It is marked Serializable, so every field, including the chain and the loaded parent
    /// chapter, belongs to the serialized graph.
    /// </summary>
    [Serializable]
    public class DGExpertPSection
    {
        public int IDX;              // 내부id
        /// <summary>
        /// Source id. The name lookups in FindBySeName and CheckNameDB always filter on it, so two
        /// sections with the same SeName under different sources do not match each other.
        /// </summary>
        public int	XSource_IDX;
        /// <summary>
        /// Id of the owning row. GetParentData and GetParentStr treat it as a DGExpertPChapter id
        /// and skip the lookup when it is zero or negative. AddDB and EditDB copy the head's value
        /// onto every node in the chain.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Parent table name. AddDB and EditDB fill in "ExpertPChapter" when it is null or empty.
        /// </summary>
        public string XParent_TBL;
        /// <summary>
        /// Parent class name. AddDB and EditDB fill in "DGExpertPChapter" when it is null or empty.
        /// </summary>
        public string XParent_OBJ;
        public DateTime? XCreateTime;     //  생성시간
        public DateTime? XTime;           //  기록 갱신시간
        public string XOwner;             //  Record에 대한 Owner
        public int XReadPrvg;             //  Record에 대한 읽기권한
        public int XWritePrvg;            // Record에 대한 쓰기 권한
        /// <summary>
        /// The loaders by parent, by filter and by name keep only rows where this column equals 1.
        /// </summary>
        public int XCurrent;              //  현재값이면 1, 백업파일이면 0
        public int XStatus;               //  Record의 상태
        public string SeSection;
        public string SeName;
        public string SeDefinition;
        public string SePictureFile;
        public string SeVideoFile;
        /// <summary>
        /// Head of this section's child chain. It stays null until a loader at an allowed level or
        /// XCopy creates it. Save, delete and output methods skip children when it is null.
        /// </summary>
        public DGExpertPSubSection aExpertPSubSection=null;
        /// <summary>
        /// Next row of the same result set. Every chain method starts at this object and follows
        /// next until null, so the object a method is called on acts as the head of the list.
        /// </summary>
        public DGExpertPSection next;

        /// <summary>
        /// Walks this node and every following node. On each node's SeDefinition it calls
        /// Helper.RemoveLink and then Helper.SetLink with aList. Both receive the field by ref, so
        /// either may replace the string. It then repeats the same pass on the node's subsection
        /// chain.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {

            for (DGExpertPSection aDGE = this; aDGE != null; aDGE = aDGE.next)
            {
                Helper.RemoveLink(ref aDGE.SeDefinition);
                Helper.SetLink(ref aDGE.SeDefinition, aList);

                if (aDGE.aExpertPSubSection != null) aDGE.aExpertPSubSection.ResetLink(aList);
            }
        }

        /// <summary>
        /// Parent chapter loaded by GetParentData. It stays null until that method is called with a
        /// positive XParent_IDX.
        /// </summary>
        public DGExpertPChapter aParent = null;
        /// <summary>
        /// New sections take their defaults here: the current time as both creation and update
        /// time, the current user as owner, the privileges from MDGVar, the Current flag and the
        /// Actived status.
        /// </summary>
        public DGExpertPSection()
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
        /// Applies the same defaults as the constructor, so an existing object can be reset for
        /// reuse. IDX, parent fields, content fields and links are left as they are.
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
        /// Loads the parent chapter into the aParent field and passes cLevel and maxLevel through
        /// unchanged. When XParent_IDX is zero or negative, nothing is queried and aParent keeps
        /// its previous value.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new DGExpertPChapter();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }

        /// <summary>
        /// Returns the parent chapter's display string, or "" when there is no positive parent id.
        /// The local aParent hides the field of the same name, so this call never changes the
        /// stored parent.
        /// </summary>
        public string GetParentStr(string connStr)
        {

            if (XParent_IDX <= 0) return "";

            DGExpertPChapter aParent = new DGExpertPChapter();
            return aParent.GetDisplayStr(connStr, XParent_IDX);
        }
        /// <summary>
        /// Builds an XML fragment. sTag, when not empty, wraps the output once. A
        /// DGExpertPSectiontop element carries IDX, plus the bookkeeping attributes when iHead &gt;
        /// 0, plus each non-null content field. The subsection chain is nested inside it. When iOne
        /// is 0, the following siblings are appended after the closing tag.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {

            string sResult = "";
            if (!string.IsNullOrEmpty(sTag))
            {
                sResult += "<" + sTag + "> ";
            }

            sResult += "<DGExpertPSection> ";

            sResult += "<DGExpertPSectiontop ";
            sResult += "IDX='" + this.IDX.ToString() + "' ";
            if (iHead > 0)
            {


                sResult += "XSource_IDX='" + this.XSource_IDX.ToString() + "' ";
                sResult += "XParent_IDX='" + this.XParent_IDX.ToString() + "' ";
                sResult += "XParent_TBL='" + this.XParent_TBL + "' ";
                sResult += "XParent_OBJ='" + this.XParent_OBJ + "' ";



                if (this.XCreateTime.HasValue) sResult += "XCreateTime='" + this.XCreateTime.ToString() + "' ";
                if (this.XTime.HasValue) sResult += "XTime='" + this.XTime.ToString() + "' ";
                if (this.XOwner != null) sResult += "XOwner='" + this.XOwner + "' ";
                sResult += "XReadPrvg='" + this.XReadPrvg.ToString() + "' ";
                sResult += "XWritePrvg='" + this.XWritePrvg.ToString() + "' ";
                sResult += "XCurrent='" + this.XCurrent.ToString() + "' ";
                sResult += "XStatus='" + this.XStatus.ToString() + "' ";

            }
            // Content fields pass through SecurityElement.Escape, so quotes, ampersands and angle
            // brackets in user text cannot end the single-quoted attribute. A null field leaves
            // out its attribute entirely.
            if (this.SeSection != null) sResult += "SeSection='" + System.Security.SecurityElement.Escape(this.SeSection) + "' ";
            if (this.SeName != null) sResult += "SeName='" + System.Security.SecurityElement.Escape(this.SeName) + "' ";
            if (this.SeDefinition != null) sResult += "SeDefinition='" + System.Security.SecurityElement.Escape(this.SeDefinition) + "' ";
            if (this.SePictureFile != null) sResult += "SePictureFile='" + System.Security.SecurityElement.Escape(this.SePictureFile) + "' ";
            if (this.SeVideoFile != null) sResult += "SeVideoFile='" + System.Security.SecurityElement.Escape(this.SeVideoFile) + "' ";
            sResult += "/>";
            // Subsections are serialized with the same iOne and iHead, wrapped in an
            // ExpertPSubSectionList element.
            if (aExpertPSubSection != null) sResult += aExpertPSubSection.ToXML(iOne, "ExpertPSubSectionList", iHead) + "";
            sResult += "</DGExpertPSection> ";
            // Siblings get an empty tag, so the sTag wrapper encloses the whole chain only once
            // and is not repeated per node. With iOne not 0, only this node is written.
            if (iOne == 0 && next != null) sResult += " " + next.ToXML(iOne, "", iHead);
            if (!string.IsNullOrEmpty(sTag))
            {


                sResult += "</" + sTag + "> ";

            }
            return sResult;
        }
        /// <summary>
        /// Inserts every node of the chain through the ExpertPSectionAdd procedure. Each node gets
        /// its new id from the procedure's return value. Example: a chain of three nodes that
        /// receive ids 101, 102 and 103 returns 101, because lastidx keeps only the first positive
        /// id. fCheckName is not used for these nodes and is only passed on to the children's save.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int newidx = 0;
            int lastidx = 0;
            string cmdStr = "";
            DGExpertPSection aDGO = this;
            // The head's parent id is captured before the loop, so every sibling is saved under
            // the same parent as the head, whatever it held before.
            int XParent_IDX_save = this.XParent_IDX;
            for (; aDGO != null; aDGO = aDGO.next)
            {
                // Each node gets its own connection and command, opened only around
                // ExecuteNonQuery.
                aDGO.XParent_IDX = XParent_IDX_save;
                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("ExpertPSectionAdd", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // The procedure's RETURN value is read after execution as the new row id.
                SqlParameter parameter = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                parameter.Direction = System.Data.ParameterDirection.ReturnValue;
                cmd.Parameters.Add(parameter);
                if (string.IsNullOrEmpty(aDGO.XParent_TBL)) aDGO.XParent_TBL = "ExpertPChapter";
                if (string.IsNullOrEmpty(aDGO.XParent_OBJ)) aDGO.XParent_OBJ = "DGExpertPChapter";



                SqlParameter insXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                insXSource_IDX.Value = aDGO.XSource_IDX;
                cmd.Parameters.Add(insXSource_IDX);
                SqlParameter insXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                insXParent_IDX.Value = aDGO.XParent_IDX;
                cmd.Parameters.Add(insXParent_IDX);
                SqlParameter insXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                // Null references become DBNull so the procedure receives SQL NULL. The sizes set
                // here (64, 32, 128, 1024) are the parameter lengths sent for these columns.
                if (aDGO.XParent_TBL == null) insXParent_TBL.Value = System.DBNull.Value; else insXParent_TBL.Value = aDGO.XParent_TBL;
                cmd.Parameters.Add(insXParent_TBL);
                SqlParameter insXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (aDGO.XParent_OBJ == null) insXParent_OBJ.Value = System.DBNull.Value; else insXParent_OBJ.Value = aDGO.XParent_OBJ;
                cmd.Parameters.Add(insXParent_OBJ);
                SqlParameter insXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (!aDGO.XCreateTime.HasValue) insXCreateTime.Value = System.DBNull.Value; else insXCreateTime.Value = aDGO.XCreateTime;
                cmd.Parameters.Add(insXCreateTime);
                SqlParameter insXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (!aDGO.XTime.HasValue) insXTime.Value = System.DBNull.Value; else insXTime.Value = aDGO.XTime;
                cmd.Parameters.Add(insXTime);
                SqlParameter insXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (aDGO.XOwner == null) insXOwner.Value = System.DBNull.Value; else insXOwner.Value = aDGO.XOwner;
                cmd.Parameters.Add(insXOwner);
                SqlParameter insXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                insXReadPrvg.Value = aDGO.XReadPrvg;
                cmd.Parameters.Add(insXReadPrvg);
                SqlParameter insXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                insXWritePrvg.Value = aDGO.XWritePrvg;
                cmd.Parameters.Add(insXWritePrvg);
                SqlParameter insXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                insXCurrent.Value = aDGO.XCurrent;
                cmd.Parameters.Add(insXCurrent);
                SqlParameter insXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                insXStatus.Value = aDGO.XStatus;
                cmd.Parameters.Add(insXStatus);
                SqlParameter insSeSection = new SqlParameter("@SeSection", System.Data.SqlDbType.NVarChar, 32);
                if (aDGO.SeSection == null) insSeSection.Value = System.DBNull.Value; else insSeSection.Value = aDGO.SeSection;
                cmd.Parameters.Add(insSeSection);
                SqlParameter insSeName = new SqlParameter("@SeName", System.Data.SqlDbType.NVarChar, 128);
                if (aDGO.SeName == null) insSeName.Value = System.DBNull.Value; else insSeName.Value = aDGO.SeName;
                cmd.Parameters.Add(insSeName);
                SqlParameter insSeDefinition = new SqlParameter("@SeDefinition", System.Data.SqlDbType.NText);
                if (aDGO.SeDefinition == null) insSeDefinition.Value = System.DBNull.Value; else insSeDefinition.Value = aDGO.SeDefinition;
                cmd.Parameters.Add(insSeDefinition);
                SqlParameter insSePictureFile = new SqlParameter("@SePictureFile", System.Data.SqlDbType.NVarChar, 1024);
                if (aDGO.SePictureFile == null) insSePictureFile.Value = System.DBNull.Value; else insSePictureFile.Value = aDGO.SePictureFile;
                cmd.Parameters.Add(insSePictureFile);
                SqlParameter insSeVideoFile = new SqlParameter("@SeVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                if (aDGO.SeVideoFile == null) insSeVideoFile.Value = System.DBNull.Value; else insSeVideoFile.Value = aDGO.SeVideoFile;
                cmd.Parameters.Add(insSeVideoFile);



                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
                // The cast assumes the procedure returned an integer. The result is stored into
                // IDX right away, so later calls on this node address the inserted row.
                newidx = (int)parameter.Value;

                aDGO.IDX = newidx;
                if (fChild)
                {


                    // Children go through EditDB, not AddDB, once their XParent_IDX is the new id.
                    // Depending on fCheckName and their own IDX, EditDB either updates or inserts
                    // them.
                    if (aDGO.aExpertPSubSection != null)
                    {

                        aDGO.aExpertPSubSection.XParent_IDX = newidx;
                        aDGO.aExpertPSubSection.EditDB(connStr, fChild, fCheckName);
                    }

                }
                // Only the first positive id is kept. If a node gets 0 or less, the next positive
                // id is taken instead.
                if (lastidx <= 0) lastidx = newidx;
            }
            return lastidx;
        }

        /// <summary>
        /// Runs the ExpertPSectionCopy procedure on row iIDX with the given current flag and
        /// status, and returns the procedure's RETURN value. A non-positive iIDX returns 0 without
        /// touching the database. No field of this object is changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand("ExpertPSectionCopy", conn);
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter parameter = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            parameter.Direction = System.Data.ParameterDirection.ReturnValue;
            cmd.Parameters.Add(parameter);

            SqlParameter insIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
            insIDX.Value = iIDX;
            cmd.Parameters.Add(insIDX);

            SqlParameter insXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
            insXCurrent.Value = iCurrent;
            cmd.Parameters.Add(insXCurrent);

            SqlParameter insXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
            insXStatus.Value = iStatus;
            cmd.Parameters.Add(insXStatus);
            conn.Open();
            cmd.ExecuteNonQuery();
            int ncopy = (int)parameter.Value;


            conn.Close();

            return ncopy;
        }
        /// <summary>
        /// Looks up a current row with ap's SeName and XSource_IDX, and also ap's XParent_IDX when
        /// that is positive. Returns the matching IDX, or -1 when none is found. The lookup object
        /// loads full rows and their whole subsection tree (maxLevel -1), and only its head IDX is
        /// used.
        /// </summary>
        public int CheckNameDB(string connStr, DGExpertPSection ap)
        {
            DGExpertPSection sp = new DGExpertPSection();
            sp.FindBySeName(connStr, ap.SeName, ap.XSource_IDX, ap.XParent_IDX);
            if (sp.IDX > 0) return sp.IDX;
            else return -1;
        }
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            DGExpertPSection aDGO = this;
            int newidx = 0;
            int lastidx = 0;
            string cmdStr = "";
            int XParent_IDX_save = this.XParent_IDX;
            for (; aDGO != null; aDGO = aDGO.next)
            {
                aDGO.XParent_IDX = XParent_IDX_save;
                // With fCheckName, the node's own IDX is replaced by the id of a same-named row,
                // or by -1. A name match therefore updates that row, and no match forces an
                // insert, even when the node already had an IDX.
                if (fCheckName) aDGO.IDX = CheckNameDB(connStr, aDGO);
                SqlConnection conn = new SqlConnection(connStr);
                SqlConnection conn2 = new SqlConnection(connStr);
                cmdStr = "ExpertPSectionAdd";
                // The choice of procedure depends only on IDX at this point. Example: IDX 0 or -1
                // means Add, IDX 57 means Edit with @IDX = 57.
                if (aDGO.IDX > 0) cmdStr = "ExpertPSectionEdit";
                SqlCommand cmd = new SqlCommand(cmdStr, conn2);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter parameter = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                parameter.Direction = System.Data.ParameterDirection.ReturnValue;
                cmd.Parameters.Add(parameter);
                if (string.IsNullOrEmpty(aDGO.XParent_TBL)) aDGO.XParent_TBL = "ExpertPChapter";
                if (string.IsNullOrEmpty(aDGO.XParent_OBJ)) aDGO.XParent_OBJ = "DGExpertPChapter";



                SqlParameter insXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                insXSource_IDX.Value = aDGO.XSource_IDX;
                cmd.Parameters.Add(insXSource_IDX);
                SqlParameter insXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                insXParent_IDX.Value = aDGO.XParent_IDX;
                cmd.Parameters.Add(insXParent_IDX);
                SqlParameter insXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (aDGO.XParent_TBL == null) insXParent_TBL.Value = System.DBNull.Value; else insXParent_TBL.Value = aDGO.XParent_TBL;
                cmd.Parameters.Add(insXParent_TBL);
                SqlParameter insXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (aDGO.XParent_OBJ == null) insXParent_OBJ.Value = System.DBNull.Value; else insXParent_OBJ.Value = aDGO.XParent_OBJ;
                cmd.Parameters.Add(insXParent_OBJ);
                SqlParameter insXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (!aDGO.XCreateTime.HasValue) insXCreateTime.Value = System.DBNull.Value; else insXCreateTime.Value = aDGO.XCreateTime;
                cmd.Parameters.Add(insXCreateTime);
                SqlParameter insXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (!aDGO.XTime.HasValue) insXTime.Value = System.DBNull.Value; else insXTime.Value = aDGO.XTime;
                cmd.Parameters.Add(insXTime);
                SqlParameter insXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (aDGO.XOwner == null) insXOwner.Value = System.DBNull.Value; else insXOwner.Value = aDGO.XOwner;
                cmd.Parameters.Add(insXOwner);
                SqlParameter insXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                insXReadPrvg.Value = aDGO.XReadPrvg;
                cmd.Parameters.Add(insXReadPrvg);
                SqlParameter insXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                insXWritePrvg.Value = aDGO.XWritePrvg;
                cmd.Parameters.Add(insXWritePrvg);
                SqlParameter insXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                insXCurrent.Value = aDGO.XCurrent;
                cmd.Parameters.Add(insXCurrent);
                SqlParameter insXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                insXStatus.Value = aDGO.XStatus;
                cmd.Parameters.Add(insXStatus);
                SqlParameter insSeSection = new SqlParameter("@SeSection", System.Data.SqlDbType.NVarChar, 32);
                if (aDGO.SeSection == null) insSeSection.Value = System.DBNull.Value; else insSeSection.Value = aDGO.SeSection;
                cmd.Parameters.Add(insSeSection);
                SqlParameter insSeName = new SqlParameter("@SeName", System.Data.SqlDbType.NVarChar, 128);
                if (aDGO.SeName == null) insSeName.Value = System.DBNull.Value; else insSeName.Value = aDGO.SeName;
                cmd.Parameters.Add(insSeName);
                SqlParameter insSeDefinition = new SqlParameter("@SeDefinition", System.Data.SqlDbType.NText);
                if (aDGO.SeDefinition == null) insSeDefinition.Value = System.DBNull.Value; else insSeDefinition.Value = aDGO.SeDefinition;
                cmd.Parameters.Add(insSeDefinition);
                SqlParameter insSePictureFile = new SqlParameter("@SePictureFile", System.Data.SqlDbType.NVarChar, 1024);
                if (aDGO.SePictureFile == null) insSePictureFile.Value = System.DBNull.Value; else insSePictureFile.Value = aDGO.SePictureFile;
                cmd.Parameters.Add(insSePictureFile);
                SqlParameter insSeVideoFile = new SqlParameter("@SeVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                if (aDGO.SeVideoFile == null) insSeVideoFile.Value = System.DBNull.Value; else insSeVideoFile.Value = aDGO.SeVideoFile;
                cmd.Parameters.Add(insSeVideoFile);
                if (aDGO.IDX > 0)
                {
                    SqlParameter parIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);

                    parIDX.Value = aDGO.IDX;
                    cmd.Parameters.Add(parIDX);
                }


                conn2.Open();
                cmd.ExecuteNonQuery();
                conn2.Close();

                // For an edit, the procedure's return value also becomes the node's IDX in the
                // assignment below. The Edit procedure must therefore return the row id for IDX
                // and the children's parent id to stay correct.
                newidx = (int) parameter.Value;
                if (fChild)
                {


                    if (aDGO.aExpertPSubSection != null) {
                        // Children are saved with this node's returned id as their parent, after
                        // the node itself has been written.
                        aDGO.aExpertPSubSection.XParent_IDX = newidx;
                        aDGO.aExpertPSubSection.EditDB(connStr, fChild, fCheckName);
                    }
                }
                if (lastidx <= 0) lastidx = newidx;
                aDGO.IDX = newidx;
            }
            // Writes the last procedure name, the head's SeName and the returned id to the
            // console.
            System.Console.WriteLine("DGExpertPSection {0} {1}  => {2}", cmdStr, SeName, lastidx);
            return lastidx;

        }
        /// <summary>
        /// Walks the chain. For each node it first deletes the subsection tree when fChild is set,
        /// then deletes the node's row through ExpertPSectionDelete. It returns 1 after the whole
        /// chain. Reaching a node with IDX zero or negative stops the walk and returns 0, after
        /// that node's children were already processed.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
           
            for (DGExpertPSection aDGO = this; aDGO != null; aDGO = aDGO.next)
            {
                if (fChild)
                {


                    if (aDGO.aExpertPSubSection!= null) {
                        aDGO.aExpertPSubSection.DeleteDB(connStr, fChild);
                    }
                }
                if (aDGO.IDX <= 0) return 0;
                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("ExpertPSectionDelete", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter parameter = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                parameter.Direction = System.Data.ParameterDirection.ReturnValue;
                cmd.Parameters.Add(parameter);

                SqlParameter parIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);

                parIDX.Value = aDGO.IDX;
                cmd.Parameters.Add(parIDX);

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            return 1;
        }

        /// <summary>
        /// Returns the id followed by " : SeSection" and " : SeName" for a current row. Example: id
        /// 7 with section "A" and name "B" gives "7 : A : B". When no current row matches, the
        /// result is just "7". A null column adds nothing.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {

            string sResult = iID.ToString() + "";
            string QueryStr = "";
            QueryStr = "SELECT SeSection,SeName FROM ExpertPSection WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(QueryStr, conn);

            conn.Open();
            SqlDataReader rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {

                if (rdr.IsDBNull(0) == false) sResult += " : " + rdr.GetString(0);    //SeSection
                if (rdr.IsDBNull(1) == false) sResult += " : " + rdr.GetString(1);    //SeName
            }
            rdr.Close();
            conn.Close();
            return sResult;

        }
        /// <summary>
        /// Loads the row with IDX iID into this object, whatever its XCurrent flag, together with
        /// its subsections as the levels allow. It returns 1 even when no row was found. In that
        /// case the object keeps its earlier values.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {

            string QueryStr = "";
            QueryStr = "SELECT * FROM ExpertPSection WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, QueryStr, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads row iID first in the query text, then every other row that shares its XParent_IDX.
        /// The siblings are chained after this object through next.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string QueryStr = "";
            QueryStr = "SELECT * FROM ExpertPSection WHERE IDX=" + iID.ToString()
            + " UNION ALL SELECT * FROM ExpertPSection WHERE XPARENT_IDX IN " +
                " (SELECT XPARENT_IDX FROM ExpertPSection WHERE IDX=" + iID.ToString()
                + ") AND IDX != " + iID.ToString();

            GetDBbySql(connStr, QueryStr, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads all current rows under parent iPar as a chain headed by this object.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {

            string QueryStr = "";
            QueryStr = "SELECT * from ExpertPSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, QueryStr, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Runs myQuery and reads columns by position 0 to 16, so the query must return the table's
        /// full column set in that order, as SELECT * on ExpertPSection does. The first row fills
        /// this object and each further row becomes a new node linked from the previous one. With
        /// no rows, neither this object nor its next link is changed.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGExpertPSection aDGO;
            DGExpertPSection bDGO = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);

            conn.Open();
            SqlDataReader rdr = cmd.ExecuteReader();
            int firstDGO = 0;
            while (rdr.Read())
            {
                // Reusing this for the first row lets callers keep their own reference as the
                // chain's head.
                if (firstDGO == 0) aDGO = this; else aDGO = new DGExpertPSection();
                firstDGO++;
                if (bDGO != null) bDGO.next = aDGO;

                if (rdr.IsDBNull(0) == false) aDGO.IDX = rdr.GetInt32(0);    //IDX
                if (rdr.IsDBNull(1) == false) aDGO.XSource_IDX = rdr.GetInt32(1);    //XSource_IDX
                if (rdr.IsDBNull(2) == false) aDGO.XParent_IDX = rdr.GetInt32(2);    //XParent_IDX
                if (rdr.IsDBNull(3) == false) aDGO.XParent_TBL = rdr.GetString(3);    //XParent_TBL
                if (rdr.IsDBNull(4) == false) aDGO.XParent_OBJ = rdr.GetString(4);    //XParent_OBJ
                if (rdr.IsDBNull(5) == false) aDGO.XCreateTime = rdr.GetDateTime(5);   //XCreateTime
                if (rdr.IsDBNull(6) == false) aDGO.XTime = rdr.GetDateTime(6); //XTime
                if (rdr.IsDBNull(7) == false) aDGO.XOwner = rdr.GetString(7);    //XOwner
                if (rdr.IsDBNull(8) == false) aDGO.XReadPrvg = rdr.GetInt32(8);    //XReadPrvg
                if (rdr.IsDBNull(9) == false) aDGO.XWritePrvg = rdr.GetInt32(9);    //XWritePrvg
                if (rdr.IsDBNull(10) == false) aDGO.XCurrent = rdr.GetInt32(10);    //XCurrent
                if (rdr.IsDBNull(11) == false) aDGO.XStatus = rdr.GetInt32(11);    //XStatus
                if (rdr.IsDBNull(12) == false) aDGO.SeSection = rdr.GetString(12);    //SeSection
                if (rdr.IsDBNull(13) == false) aDGO.SeName = rdr.GetString(13);    //SeName
                if (rdr.IsDBNull(14) == false) aDGO.SeDefinition = rdr.GetString(14);    //SeDefinition
                if (rdr.IsDBNull(15) == false) aDGO.SePictureFile = rdr.GetString(15);    //SePictureFile
                if (rdr.IsDBNull(16) == false) aDGO.SeVideoFile = rdr.GetString(16);    //SeVideoFile

                // A maxLevel below 0 means no depth limit. Otherwise subsections are loaded only
                // while cLevel + 1 < maxLevel. Example: GetDB with cLevel 0 and maxLevel 1 gives 1
                // < 1, which is false, so no subsections are loaded. With maxLevel 2 they are
                // loaded, at level 1.
                if (maxLevel < 0 || ((cLevel + 1) < maxLevel))
                {

                    aDGO.aExpertPSubSection = new DGExpertPSubSection();
                    aDGO.aExpertPSubSection.GetDBbyPar(connStr, aDGO.IDX, cLevel + 1, maxLevel);
                }
                bDGO = aDGO;
            }
            rdr.Close();
            conn.Close();
            return 1;
        }

        /// <summary>
        /// Returns the column list that the header loaders read. It is the 13 bookkeeping columns
        /// plus SeName, in the exact order that GetDBHeadbySql expects by position.
        /// </summary>
        public string GetDBHeadFields()
        {

            string QueryStr = "ExpertPSection.IDX,ExpertPSection.XSource_IDX,ExpertPSection.XParent_IDX,ExpertPSection.XParent_TBL,ExpertPSection.XParent_OBJ,ExpertPSection.XCreateTime,ExpertPSection.XTime,ExpertPSection.XOwner,ExpertPSection.XReadPrvg,ExpertPSection.XWritePrvg,ExpertPSection.XCurrent,ExpertPSection.XStatus,ExpertPSection.SeName";
            return QueryStr;
        }

        /// <summary>
        /// Header-only load of row iID. SeSection, SeDefinition and the media file fields are not
        /// read and keep whatever they held.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {

            string QueryStr = "SELECT ExpertPSection.IDX,ExpertPSection.XSource_IDX,ExpertPSection.XParent_IDX,ExpertPSection.XParent_TBL,ExpertPSection.XParent_OBJ,ExpertPSection.XCreateTime,ExpertPSection.XTime,ExpertPSection.XOwner,ExpertPSection.XReadPrvg,ExpertPSection.XWritePrvg,ExpertPSection.XCurrent,ExpertPSection.XStatus,ExpertPSection.SeName FROM ExpertPSection WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, QueryStr, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header-only load of the current rows under parent iPar. Subsections are loaded in header
        /// form as well.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {

            string QueryStr = "SELECT ExpertPSection.IDX,ExpertPSection.XSource_IDX,ExpertPSection.XParent_IDX,ExpertPSection.XParent_TBL,ExpertPSection.XParent_OBJ,ExpertPSection.XCreateTime,ExpertPSection.XTime,ExpertPSection.XOwner,ExpertPSection.XReadPrvg,ExpertPSection.XWritePrvg,ExpertPSection.XCurrent,ExpertPSection.XStatus,ExpertPSection.SeName from ExpertPSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, QueryStr, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is appended verbatim after the table name, followed by " AND
        /// ExpertPSection.XCurrent = 1". A non-empty filter must therefore supply its own WHERE
        /// clause. An empty or null filter gets a plain WHERE on the current flag.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {

            string QueryStr = "SELECT ExpertPSection.IDX,ExpertPSection.XSource_IDX,ExpertPSection.XParent_IDX,ExpertPSection.XParent_TBL,ExpertPSection.XParent_OBJ,ExpertPSection.XCreateTime,ExpertPSection.XTime,ExpertPSection.XOwner,ExpertPSection.XReadPrvg,ExpertPSection.XWritePrvg,ExpertPSection.XCurrent,ExpertPSection.XStatus,ExpertPSection.SeName from ExpertPSection ";
            if (sFilter != null && sFilter != "") QueryStr = QueryStr + sFilter + " AND ExpertPSection.XCurrent = 1";
            else QueryStr += " WHERE ExpertPSection.XCurrent = 1";
            GetDBHeadbySql(connStr, QueryStr, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Adds optional DISTINCT and, when nMax &gt; 0, TOP nMax to the header select. sFilter is
        /// appended verbatim after the built-in XCurrent condition, so it is expected to start with
        /// a connector such as AND. Example: nMax 5 with IsDistinct gives "SELECT  DISTINCT TOP 5
        /// ...".
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {

            string QueryStr = "SELECT ";
            if (IsDistinct) QueryStr += " DISTINCT";
            if (nMax > 0) QueryStr = QueryStr + " TOP " + nMax.ToString() + "";
            QueryStr += " ExpertPSection.IDX,ExpertPSection.XSource_IDX,ExpertPSection.XParent_IDX,ExpertPSection.XParent_TBL,ExpertPSection.XParent_OBJ,ExpertPSection.XCreateTime,ExpertPSection.XTime,ExpertPSection.XOwner,ExpertPSection.XReadPrvg,ExpertPSection.XWritePrvg,ExpertPSection.XCurrent,ExpertPSection.XStatus,ExpertPSection.SeName from ExpertPSection WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "") QueryStr = QueryStr + sFilter + " AND ExpertPSection.XCurrent = 1";
            else QueryStr += " AND ExpertPSection.XCurrent = 1";
            GetDBHeadbySql(connStr, QueryStr, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Swaps every "$HEADFIELDS" in the caller's query for the header column list, so a custom
        /// query reads the same 13 columns in the order the header reader expects.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {

            string QueryStr = sQuery.Replace("$HEADFIELDS", "ExpertPSection.IDX,ExpertPSection.XSource_IDX,ExpertPSection.XParent_IDX,ExpertPSection.XParent_TBL,ExpertPSection.XParent_OBJ,ExpertPSection.XCreateTime,ExpertPSection.XTime,ExpertPSection.XOwner,ExpertPSection.XReadPrvg,ExpertPSection.XWritePrvg,ExpertPSection.XCurrent,ExpertPSection.XStatus,ExpertPSection.SeName");

            GetDBHeadbySql(connStr, QueryStr, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header counterpart of GetDBbySql. It reads positions 0 to 12, chains extra rows after
        /// this object, and recurses into subsections in header form under the same level rule.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGExpertPSection aDGO;
            DGExpertPSection bDGO = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);

            conn.Open();
            SqlDataReader rdr = cmd.ExecuteReader();
            int firstDGO = 0;
            while (rdr.Read())
            {
                if (firstDGO == 0) aDGO = this; else aDGO = new DGExpertPSection();
                firstDGO++;
                if (bDGO != null) bDGO.next = aDGO;

                if (rdr.IsDBNull(0) == false) aDGO.IDX = rdr.GetInt32(0);    //IDX
                if (rdr.IsDBNull(1) == false) aDGO.XSource_IDX = rdr.GetInt32(1);    //XSource_IDX
                if (rdr.IsDBNull(2) == false) aDGO.XParent_IDX = rdr.GetInt32(2);    //XParent_IDX
                if (rdr.IsDBNull(3) == false) aDGO.XParent_TBL = rdr.GetString(3);    //XParent_TBL
                if (rdr.IsDBNull(4) == false) aDGO.XParent_OBJ = rdr.GetString(4);    //XParent_OBJ
                if (rdr.IsDBNull(5) == false) aDGO.XCreateTime = rdr.GetDateTime(5);   //XCreateTime
                if (rdr.IsDBNull(6) == false) aDGO.XTime = rdr.GetDateTime(6); //XTime
                if (rdr.IsDBNull(7) == false) aDGO.XOwner = rdr.GetString(7);    //XOwner
                if (rdr.IsDBNull(8) == false) aDGO.XReadPrvg = rdr.GetInt32(8);    //XReadPrvg
                if (rdr.IsDBNull(9) == false) aDGO.XWritePrvg = rdr.GetInt32(9);    //XWritePrvg
                if (rdr.IsDBNull(10) == false) aDGO.XCurrent = rdr.GetInt32(10);    //XCurrent
                // The stored status is offset by RecordStatusEnum.HeaderOnly, so a header-loaded
                // object can be told apart from a fully loaded one by its XStatus.
                if (rdr.IsDBNull(11) == false) aDGO.XStatus = (int)RecordStatusEnum.HeaderOnly + rdr.GetInt32(11);    //XStatus
                if (rdr.IsDBNull(12) == false) aDGO.SeName = rdr.GetString(12);    //SeName

                if (maxLevel < 0 || ((cLevel + 1) < maxLevel))
                {

                    aDGO.aExpertPSubSection = new DGExpertPSubSection();
                    aDGO.aExpertPSubSection.GetDBHeadbyPar(connStr, aDGO.IDX, cLevel + 1, maxLevel);
                }
                bDGO = aDGO;
            }
            rdr.Close();
            conn.Close();
            return 1;
        }


        /// <summary>
        /// Same as the header reader above. It also appends every node it fills, including this
        /// object for the first row, to aList, so callers get both the linked chain and a flat
        /// list.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {

            DGExpertPSection aDGO;
            DGExpertPSection bDGO = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);

            conn.Open();
            SqlDataReader rdr = cmd.ExecuteReader();
            int firstDGO = 0;
            while (rdr.Read())
            {

                if (firstDGO == 0) aDGO = this; else aDGO = new DGExpertPSection();
                firstDGO++;
                if (bDGO != null) bDGO.next = aDGO;

                if (rdr.IsDBNull(0) == false) aDGO.IDX = rdr.GetInt32(0);    //IDX
                if (rdr.IsDBNull(1) == false) aDGO.XSource_IDX = rdr.GetInt32(1);    //XSource_IDX
                if (rdr.IsDBNull(2) == false) aDGO.XParent_IDX = rdr.GetInt32(2);    //XParent_IDX
                if (rdr.IsDBNull(3) == false) aDGO.XParent_TBL = rdr.GetString(3);    //XParent_TBL
                if (rdr.IsDBNull(4) == false) aDGO.XParent_OBJ = rdr.GetString(4);    //XParent_OBJ
                if (rdr.IsDBNull(5) == false) aDGO.XCreateTime = rdr.GetDateTime(5);   //XCreateTime
                if (rdr.IsDBNull(6) == false) aDGO.XTime = rdr.GetDateTime(6); //XTime
                if (rdr.IsDBNull(7) == false) aDGO.XOwner = rdr.GetString(7);    //XOwner
                if (rdr.IsDBNull(8) == false) aDGO.XReadPrvg = rdr.GetInt32(8);    //XReadPrvg
                if (rdr.IsDBNull(9) == false) aDGO.XWritePrvg = rdr.GetInt32(9);    //XWritePrvg
                if (rdr.IsDBNull(10) == false) aDGO.XCurrent = rdr.GetInt32(10);    //XCurrent
                if (rdr.IsDBNull(11) == false) aDGO.XStatus = (int)RecordStatusEnum.HeaderOnly + rdr.GetInt32(11);    //XStatus
                if (rdr.IsDBNull(12) == false) aDGO.SeName = rdr.GetString(12);    //SeName

                if (maxLevel < 0 || ((cLevel + 1) < maxLevel))
                {

                    aDGO.aExpertPSubSection = new DGExpertPSubSection();
                    aDGO.aExpertPSubSection.GetDBHeadbyPar(connStr, aDGO.IDX, cLevel + 1, maxLevel);
                }

                aList.Add(aDGO);
                bDGO = aDGO;
            }
            rdr.Close();
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Full-row reader that also appends every node it fills to aList. Column positions and the
        /// level rule match the other GetDBbySql.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {

            DGExpertPSection aDGO = null;
            DGExpertPSection bDGO = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader rdr = cmd.ExecuteReader();
            int firstDGO = 0;
            while (rdr.Read())
            {

                if (firstDGO == 0) aDGO = this; else aDGO = new DGExpertPSection();
                firstDGO++;
                if (bDGO != null) bDGO.next = aDGO;

                if (rdr.IsDBNull(0) == false) aDGO.IDX = rdr.GetInt32(0);    //IDX
                if (rdr.IsDBNull(1) == false) aDGO.XSource_IDX = rdr.GetInt32(1);    //XSource_IDX
                if (rdr.IsDBNull(2) == false) aDGO.XParent_IDX = rdr.GetInt32(2);    //XParent_IDX
                if (rdr.IsDBNull(3) == false) aDGO.XParent_TBL = rdr.GetString(3);    //XParent_TBL
                if (rdr.IsDBNull(4) == false) aDGO.XParent_OBJ = rdr.GetString(4);    //XParent_OBJ
                if (rdr.IsDBNull(5) == false) aDGO.XCreateTime = rdr.GetDateTime(5);   //XCreateTime
                if (rdr.IsDBNull(6) == false) aDGO.XTime = rdr.GetDateTime(6); //XTime
                if (rdr.IsDBNull(7) == false) aDGO.XOwner = rdr.GetString(7);    //XOwner
                if (rdr.IsDBNull(8) == false) aDGO.XReadPrvg = rdr.GetInt32(8);    //XReadPrvg
                if (rdr.IsDBNull(9) == false) aDGO.XWritePrvg = rdr.GetInt32(9);    //XWritePrvg
                if (rdr.IsDBNull(10) == false) aDGO.XCurrent = rdr.GetInt32(10);    //XCurrent
                if (rdr.IsDBNull(11) == false) aDGO.XStatus = rdr.GetInt32(11);    //XStatus
                if (rdr.IsDBNull(12) == false) aDGO.SeSection = rdr.GetString(12);    //SeSection
                if (rdr.IsDBNull(13) == false) aDGO.SeName = rdr.GetString(13);    //SeName
                if (rdr.IsDBNull(14) == false) aDGO.SeDefinition = rdr.GetString(14);    //SeDefinition
                if (rdr.IsDBNull(15) == false) aDGO.SePictureFile = rdr.GetString(15);    //SePictureFile
                if (rdr.IsDBNull(16) == false) aDGO.SeVideoFile = rdr.GetString(16);    //SeVideoFile

                if (maxLevel < 0 || ((cLevel + 1) < maxLevel))
                {

                    aDGO.aExpertPSubSection = new DGExpertPSubSection();
                    aDGO.aExpertPSubSection.GetDBbyPar(connStr, aDGO.IDX, cLevel + 1, maxLevel);
                }

                aList.Add(aDGO);
                bDGO = aDGO;
            }
            rdr.Close();
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Collects into aList the IDX of every current row with the given source and SeName.
        /// SeName is sent as a query parameter, and null is searched as "". aList is only appended
        /// to, never cleared.
        /// </summary>
        public void FindBySeName(string connStr, string sValue, int iSource, ArrayList aList)
        {


            string cmdstr = "SELECT IDX from ExpertPSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND SeName = @SeName";
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(cmdstr, conn);
            cmd.Parameters.AddWithValue("@SeName", sValue ?? "");
            conn.Open();
            SqlDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                if (dr.IsDBNull(0) == false) aList.Add(dr.GetInt32(0));   // IDX
            }
            dr.Close();
            conn.Close();
            return;
        }

        /// <summary>
        /// Loads full current rows matching source and SeName into this object, adding a parent
        /// condition only when iParent &gt; 0. Quotes in the name are doubled for the N'...'
        /// literal. It loads the whole subsection tree because maxLevel is -1. CheckNameDB relies
        /// on this call.
        /// </summary>
        public void FindBySeName(string connStr, string sValue, int iSource, int iParent)
        {


            string cmdstr = "SELECT * from ExpertPSection where XCurrent = 1 AND XSource_IDX="
                + iSource.ToString()
                + ((iParent > 0)? String.Format(" AND XParent_IDX={0}", iParent.ToString()):"")
                + " AND SeName = N'" + (sValue ?? "").Replace("'", "''") + "'";

            GetDBbySql(connStr, cmdstr, 0,-1);
            return;
        }
        /// <summary>
        /// Returns the final node of the chain, which is this object when next is null. The loop
        /// always starts at this, so the trailing return null is reached only if the chain is
        /// empty, which cannot happen here.
        /// </summary>
        public DGExpertPSection GetLast()
        {
            for (DGExpertPSection aDGO = this; aDGO != null; aDGO = aDGO.next)
            {
                if (aDGO.next == null) return aDGO;
            }
            return null;
        }
        /// <summary>
        /// Copies every node of bp's chain into a chain headed by this object, and returns 0 for a
        /// null bp and 1 otherwise. IDX is never copied, so the head keeps its own id and the added
        /// nodes start at 0. Subsections are deep-copied through their own XCopy.
        /// </summary>
        public int XCopy(DGExpertPSection bp)
        {
            if (bp == null) return 0;
            int icnt = 0;
            DGExpertPSection bDGO = null;
            DGExpertPSection aDGO = this;
            DGExpertPSection headaDGO = aDGO;
            for (DGExpertPSection cDGO = bp; cDGO != null; cDGO = cDGO.next)
            {
                if (icnt != 0)
                {
                    aDGO = new DGExpertPSection();
                    // The head is reused and each later source node gets a fresh node linked from
                    // the previous copy. With a one-node bp, this object's existing next link is
                    // left in place.
                    bDGO.next = aDGO;
                }

                icnt++;
                aDGO.XSource_IDX = cDGO.XSource_IDX;
                aDGO.XParent_IDX = cDGO.XParent_IDX;
                aDGO.XParent_TBL = cDGO.XParent_TBL;
                aDGO.XParent_OBJ = cDGO.XParent_OBJ;
                aDGO.XCreateTime = cDGO.XCreateTime;
                aDGO.XTime = cDGO.XTime;
                aDGO.XOwner = cDGO.XOwner;
                aDGO.XReadPrvg = cDGO.XReadPrvg;
                aDGO.XWritePrvg = cDGO.XWritePrvg;
                aDGO.XCurrent = cDGO.XCurrent;
                aDGO.XStatus = cDGO.XStatus;
                aDGO.SeSection = cDGO.SeSection;
                aDGO.SeName = cDGO.SeName;
                aDGO.SeDefinition = cDGO.SeDefinition;
                aDGO.SePictureFile = cDGO.SePictureFile;
                aDGO.SeVideoFile = cDGO.SeVideoFile;
                if (cDGO.aExpertPSubSection != null) 
                {

                    aDGO.aExpertPSubSection = new DGExpertPSubSection();
                    aDGO.aExpertPSubSection.XCopy(cDGO.aExpertPSubSection);
                }

                bDGO = aDGO;
            }
            return 1;
        }
        /// <summary>
        /// Plain-text dump of the chain, indented by nind spaces, with bookkeeping lines only when
        /// iopt &gt; 0. Subsections are indented two more spaces. A node with IDX zero or negative
        /// returns "" for itself and the rest of the chain, because the recursion into next comes
        /// after that early return.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string sResult = "";
            if (IDX <= 0) return sResult;
            string sSpace = "";
            for (int jj = 0; jj < nind; jj++) sSpace += " ";

            sResult += sSpace + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                sResult += sSpace + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                sResult += sSpace + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                sResult += sSpace + "XParent_TBL: " + XParent_TBL + "\r\n";
                sResult += sSpace + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime.HasValue) sResult += sSpace + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime.HasValue) sResult += sSpace + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null) sResult += sSpace + "XOwner: " + XOwner + "\r\n";
                sResult += sSpace + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                sResult += sSpace + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                sResult += sSpace + "XCurrent: " + XCurrent.ToString() + "\r\n";
                sResult += sSpace + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            sResult += sSpace + "SeSection: " + SeSection + "\r\n";
            sResult += sSpace + "SeName: " + SeName + "\r\n";
            sResult += sSpace + "SeDefinition: " + SeDefinition + "\r\n";
            sResult += sSpace + "SePictureFile: " + SePictureFile + "\r\n";
            sResult += sSpace + "SeVideoFile: " + SeVideoFile + "\r\n";
            if (aExpertPSubSection != null)
            {


                sResult += sSpace + "ExpertPSubSection:\r\n";
                sResult += (aExpertPSubSection.ToString(nind + 2, iopt));
            }
            if (next != null) sResult = sResult + "\r\n" + next.ToString(nind, iopt);
            return sResult;
        }
        /// <summary>
        /// HTML form of the chain, indented with nind non-breaking spaces, and with each node's id
        /// as a link of the form DGExpertPSection:IDX. Content fields are HTML-encoded. Subsections
        /// nest two steps deeper, and siblings follow at the same indent.
        /// </summary>
        public string ToHTML(int nind)
        {
            string sResult = "";
            if (IDX <= 0) return sResult;
            string sSpace = "";
            // The indent is built from &nbsp; entities rather than spaces, so the rendered HTML
            // keeps it.
            for (int jj = 0; jj < nind; jj++) sSpace += "&nbsp;";

            sResult += "<P class=\"MsoNormal\"><span>" + sSpace
                + "<b>*ExpertPSection: </b>";
            sResult += "</span><a href=\"DGExpertPSection:" + IDX.ToString() + "\">" + IDX.ToString() + "</a>";
            sResult += "</P>";
            sResult += "<P class=\"MsoNormal\"><span>" + sSpace + "&nbsp;&nbsp;<b>SeSection: </b>" + System.Net.WebUtility.HtmlEncode(SeSection) + "</span></P>";
            sResult += "<P class=\"MsoNormal\"><span>" + sSpace + "&nbsp;&nbsp;<b>SeName: </b>" + System.Net.WebUtility.HtmlEncode(SeName) + "</span></P>";
            sResult += "<P class=\"MsoNormal\"><span>" + sSpace + "&nbsp;&nbsp;<b>SeDefinition: </b>" + System.Net.WebUtility.HtmlEncode(SeDefinition) + "</span></P>";
            sResult += "<P class=\"MsoNormal\"><span>" + sSpace + "&nbsp;&nbsp;<b>SePictureFile: </b>" + System.Net.WebUtility.HtmlEncode(SePictureFile) + "</span></P>";
            sResult += "<P class=\"MsoNormal\"><span>" + sSpace + "&nbsp;&nbsp;<b>SeVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(SeVideoFile) + "</span></P>";
            if (aExpertPSubSection != null)
            {
                sResult += (aExpertPSubSection.ToHTML(nind + 2));
            }
            if (next != null) sResult += (next.ToHTML(nind));
            return sResult;
        }

        /// <summary>
        /// Text form that marks each node as &lt;&lt;IDX@DGExpertPSection:IDX&gt;&gt;, followed by
        /// its content fields indented two spaces. It stops, with "", at a node whose IDX is zero
        /// or negative, the same way ToString does.
        /// </summary>
        public string ToTagString(int nind)
        {

            string sResult = "";
            if (IDX <= 0) return sResult;
            string sSpace = "";
            for (int jj = 0; jj < nind; jj++) sSpace += " ";

            sResult += sSpace + "*ExpertPSection:<<" + IDX.ToString() + "@DGExpertPSection:" + IDX.ToString() + ">>\r\n";
            sResult += sSpace + "  SeSection: " + SeSection + "\r\n";
            sResult += sSpace + "  SeName: " + SeName + "\r\n";
            sResult += sSpace + "  SeDefinition: " + SeDefinition + "\r\n";
            sResult += sSpace + "  SePictureFile: " + SePictureFile + "\r\n";
            sResult += sSpace + "  SeVideoFile: " + SeVideoFile + "\r\n";
            if (aExpertPSubSection != null)
            {
                sResult += (aExpertPSubSection.ToTagString(nind + 2));
            }
            if (next != null) sResult += (next.ToTagString(nind));
            return sResult;
        }
    }
}
