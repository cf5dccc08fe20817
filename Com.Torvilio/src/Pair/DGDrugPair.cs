/*
 * Maps rows of the DrugPair table onto a singly linked chain of these objects. Each object carries
 * five child objects that are loaded, saved, copied, deleted and printed along with it. Every
 * loader runs a SQL query, puts the first row into the instance it was called on, appends a new
 * instance through next for each later row and, while the level limit allows, fills the five
 * children using that row's IDX. AddDB and EditDB walk the chain calling stored procedures. They
 * write each returned key back into IDX and hand it to the children as their XParent_IDX before
 * saving them. The XML, text, HTML and tag renderers recurse into the children with deeper
 * indentation and then follow next.
 */
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;

namespace Com.Torvilio.Pair
{
    /// <summary>
    /// One object is both a single DrugPair row and the head of the chain reached through next; the
    /// Get methods fill the instance they are called on first, so a caller keeps that reference as
    /// the chain head.
    /// </summary>
    [Serializable]
    public class DGDrugPair
    {
        /// <summary>
        /// Key of the row; zero or less means the row is not stored, which makes the text renderers
        /// return an empty string, makes DeleteDB stop, and makes EditDB add rather than edit.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Passed to every save and used as a filter by both FindByName overloads, so rows with the
        /// same name but a different XSource_IDX are not treated as matches.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Key of the parent row; GetParentData and GetParentStr act only when it is above zero,
        /// and AddDB and EditDB overwrite it on every chain member with the head's value.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Filled with "DrugPairSection" by AddDB and EditDB when null or empty, so saved rows
        /// always carry a table name.
        /// </summary>
        public string XParent_TBL;
        /// <summary>
        /// Filled with "DGDrugPairSection" on save when null or empty, the same default pattern as
        /// XParent_TBL.
        /// </summary>
        public string XParent_OBJ;
        /// <summary>
        /// Nullable so a missing time can be stored as DBNull; the constructor and Init set it to
        /// the local time.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        /// <summary>
        /// Set from MDGVar.CurrentUserID on construction and sent as NVarChar(64) on save.
        /// </summary>
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// The by-parent, display and filter queries read only rows whose stored value is 1, so a
        /// row saved with another value is not found by those methods.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Header-only loads add RecordStatusEnum.HeaderOnly to the stored value, so after
        /// GetDBHead and its variants this field no longer equals the database column.
        /// </summary>
        public int XStatus;

        /// <summary>
        /// Sent as NVarChar(128) and matched exactly by both FindByName overloads, which makes it
        /// the key for the name check in EditDB.
        /// </summary>
        public string PaName;
        public string PaCategory;
        /// <summary>
        /// Sent as NVarChar(1024) like PaVideoFile; header-only loads leave both untouched.
        /// </summary>
        public string PaPictureFile;
        public string PaVideoFile;

        /// <summary>
        /// Child objects of this row; a null field is skipped by every save, delete, copy and
        /// render method, while the full and header loaders replace all five with new instances
        /// when the level limit allows.
        /// </summary>
        public DGPairDrugFunc aPairDrugFunc;
        public DGPairPairFunc aPairPairFunc;
        public DGPairMainApply aPairMainApply;
        public DGPairUsage aPairUsage;
        public DGPairExperience aPairExperience;

        /// <summary>
        /// Next row of the same chain; the loaders and XCopy build it, and every chain walk here
        /// stops at the first null.
        /// </summary>
        public DGDrugPair next;

        /// <summary>
        /// Walks the chain from this row and passes aList to the ResetLink of each non-null child;
        /// the row fields themselves are left unchanged.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            DGDrugPair Ax = this;
            while (Ax != null)
            {
                if (Ax.aPairDrugFunc != null) Ax.aPairDrugFunc.ResetLink(aList);
                if (Ax.aPairPairFunc != null) Ax.aPairPairFunc.ResetLink(aList);
                if (Ax.aPairMainApply != null) Ax.aPairMainApply.ResetLink(aList);
                if (Ax.aPairUsage != null) Ax.aPairUsage.ResetLink(aList);
                if (Ax.aPairExperience != null) Ax.aPairExperience.ResetLink(aList);
                Ax = Ax.next;
            }
        }
        #region //Parent Section
        /// <summary>
        /// Filled only by GetParentData; stays null when XParent_IDX is zero or less.
        /// </summary>
        public DGDrugPairSection aParent = null;
        #endregion
        // Constructor
        public DGDrugPair()
        {
            // Stamps a new object with the current time, the current user and the privilege,
            // current and active values from MDGVar, so it can be saved without further setup.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Repeats the constructor's stamping on an existing object, resetting times, owner,
        /// privileges and status while leaving IDX, names, children and next as they are.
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
        #region //Parent Section Procedure
        /// <summary>
        /// Loads the parent section into aParent, passing cLevel and maxLevel unchanged; with no
        /// parent key the old aParent value stays.
        /// </summary>
        public void GetParentData(String connStr,int cLevel,int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new DGDrugPairSection();
                aParent.GetDB(connStr, XParent_IDX,cLevel,maxLevel);
            }
        }
        /// <summary>
        /// Returns the parent section's display text through a throwaway instance, or an empty
        /// string when XParent_IDX is zero or less.
        /// </summary>
        public String GetParentStr(String connStr)
        {
            if (XParent_IDX > 0)
            {
                DGDrugPairSection aTmp = new DGDrugPairSection();
                return aTmp.GetDisplayStr(connStr, XParent_IDX);
            }
            return "";
        }
        #endregion

        /// <summary>
        /// Builds XML text for this row and its children; a non-empty sTag wraps the output, iHead
        /// above zero adds the bookkeeping attributes, and iOne of zero also appends the rest of
        /// the chain inside the same wrapper. Example: ToXML(0, "L", 0) on rows 5 then 6 gives
        /// "&lt;L&gt; &lt;DGDrugPair&gt; &lt;DGDrugPairtop IDX='5' .../&gt;...&lt;/DGDrugPair&gt;
        /// &lt;DGDrugPair&gt;...6...&lt;/DGDrugPair&gt; &lt;/L&gt; ".
        /// </summary>
        public String ToXML(int iOne, String sTag,int iHead)
        {
            String sRet = "";
            if (sTag != "" && sTag != null)
            {
                // The wrapper opens only once per call, and the chained rows are rendered with an
                // empty tag, so a list renders as one wrapper rather than one per row.
                sRet += "<" + sTag + "> ";
            }
            sRet += "<DGDrugPair> ";
            sRet += "<DGDrugPairtop ";
            sRet += "IDX='" + IDX + "' ";
            // Dates are written with the default DateTime string form of the current culture, and
            // these attribute values are not escaped.
            if (iHead > 0)
            {
                sRet += "XSource_IDX='" + XSource_IDX + "' ";
                sRet += "XParent_IDX='" + XParent_IDX + "' ";
                sRet += "XParent_TBL='" + XParent_TBL + "' ";
                sRet += "XParent_OBJ='" + XParent_OBJ + "' ";
                if (XCreateTime != null) sRet += "XCreateTime='" + XCreateTime + "' ";
                if (XTime != null) sRet += "XTime='" + XTime + "' ";
                if (XOwner != null) sRet += "XOwner='" + XOwner + "' ";
                sRet += "XReadPrvg='" + XReadPrvg + "' ";
                sRet += "XWritePrvg='" + XWritePrvg + "' ";
                sRet += "XCurrent='" + XCurrent + "' ";
                sRet += "XStatus='" + XStatus + "' ";
            }
            // Only the four text fields pass through SecurityElement.Escape, so quotes, ampersands
            // and angle brackets in them cannot break the attribute syntax.
            if (PaName != null) sRet += "Name='" + System.Security.SecurityElement.Escape(PaName) + "' ";
            if (PaCategory != null) sRet += "Category='" + System.Security.SecurityElement.Escape(PaCategory) + "' ";
            if (PaPictureFile != null) sRet += "PictureFile='" + System.Security.SecurityElement.Escape(PaPictureFile) + "' ";
            if (PaVideoFile != null) sRet += "VideoFile='" + System.Security.SecurityElement.Escape(PaVideoFile) + "' ";

            // Closes the self-closing top element before the children, so each child list appears
            // as a sibling of DGDrugPairtop inside DGDrugPair.
            sRet += "/>";
            // Each child kind gets a fixed wrapper tag name and receives the same iOne and iHead,
            // so the choice of one row versus the whole chain and of header attributes applies to
            // every level.
            if (aPairDrugFunc != null) sRet += aPairDrugFunc.ToXML(iOne, "Pair_DrugFuncList",iHead);
            if (aPairPairFunc != null) sRet += aPairPairFunc.ToXML(iOne, "Pair_PairFuncList",iHead);
            if (aPairMainApply != null) sRet += aPairMainApply.ToXML(iOne, "Pair_MainApplyList",iHead);
            if (aPairUsage != null) sRet += aPairUsage.ToXML(iOne, "Pair_UsageList",iHead);
            if (aPairExperience != null) sRet += aPairExperience.ToXML(iOne, "Pair_ExperienceList",iHead);
            sRet += "</DGDrugPair> ";
            // The rest of the chain is rendered inside the current wrapper, before the closing tag
            // written below.
            if (iOne == 0 && next != null) sRet += " " + next.ToXML(iOne, "",iHead);

            if (sTag != "" && sTag != null)
            {
                sRet += "</" + sTag + "> ";
            }

            return sRet;
        }
        /// <summary>
        /// Inserts every row of the chain with DrugPairAdd whatever its IDX, stores the returned
        /// key in IDX and, with fChild, saves each child through EditDB under that key. It returns
        /// the first positive key: returned keys 41 and 42 give 41, while 0 then 42 gives 42.
        /// </summary>
        public int AddDB(string connStr,bool fChild, bool fCheckName)
        {
            int ii;
            int nRet = 0;
            string sCmd = "";
            DGDrugPair Ax = this;
            // Taken from the head before the loop, so every row of the chain is saved under the
            // head's parent and not under its own.
            int iParent = XParent_IDX;
            while (Ax != null)
            {
                Ax.XParent_IDX = iParent;
                // A separate connection is opened and closed for each row, around its single call.
                SqlConnection conn1 = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("DrugPairAdd", conn1);
                cmd.CommandType = CommandType.StoredProcedure;
                // The stored procedure's return value carries the key of the new row and is read
                // back once the call has run.
                SqlParameter retVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                retVal.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(retVal);

                // The defaults are written into the object itself, so after saving the row keeps
                // these parent names.
                if (String.IsNullOrEmpty(Ax.XParent_TBL)) Ax.XParent_TBL = "DrugPairSection";
                if (String.IsNullOrEmpty(Ax.XParent_OBJ)) Ax.XParent_OBJ = "DGDrugPairSection";
                SqlParameter p_XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                p_XSource_IDX.Value = Ax.XSource_IDX;
                cmd.Parameters.Add(p_XSource_IDX);
                SqlParameter p_XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                p_XParent_IDX.Value = Ax.XParent_IDX;
                cmd.Parameters.Add(p_XParent_IDX);
                SqlParameter p_XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (Ax.XParent_TBL == null) p_XParent_TBL.Value = System.DBNull.Value;
                else p_XParent_TBL.Value = Ax.XParent_TBL;
                cmd.Parameters.Add(p_XParent_TBL);
                SqlParameter p_XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (Ax.XParent_OBJ == null) p_XParent_OBJ.Value = System.DBNull.Value;
                else p_XParent_OBJ.Value = Ax.XParent_OBJ;
                cmd.Parameters.Add(p_XParent_OBJ);
                // A null time goes to the server as DBNull; otherwise the nullable value is passed
                // as a DateTime.
                SqlParameter p_XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (Ax.XCreateTime == null)
                    p_XCreateTime.Value = System.DBNull.Value;
                else
                    p_XCreateTime.Value = Ax.XCreateTime;
                cmd.Parameters.Add(p_XCreateTime);
                SqlParameter p_XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (Ax.XTime == null)
                    p_XTime.Value = System.DBNull.Value;
                else
                    p_XTime.Value = Ax.XTime;
                cmd.Parameters.Add(p_XTime);
                SqlParameter p_XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (Ax.XOwner == null) p_XOwner.Value = System.DBNull.Value;
                else p_XOwner.Value = Ax.XOwner;
                cmd.Parameters.Add(p_XOwner);
                SqlParameter p_XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                p_XReadPrvg.Value = Ax.XReadPrvg;
                cmd.Parameters.Add(p_XReadPrvg);
                SqlParameter p_XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                p_XWritePrvg.Value = Ax.XWritePrvg;
                cmd.Parameters.Add(p_XWritePrvg);
                SqlParameter p_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                p_XCurrent.Value = Ax.XCurrent;
                cmd.Parameters.Add(p_XCurrent);
                SqlParameter p_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                p_XStatus.Value = Ax.XStatus;
                cmd.Parameters.Add(p_XStatus);
                SqlParameter p_Name = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (Ax.PaName == null) p_Name.Value = System.DBNull.Value;
                else p_Name.Value = Ax.PaName;
                cmd.Parameters.Add(p_Name);
                SqlParameter p_Category = new SqlParameter("@Category", SqlDbType.NVarChar, 128);
                if (Ax.PaCategory == null) p_Category.Value = System.DBNull.Value;
                else p_Category.Value = Ax.PaCategory;
                cmd.Parameters.Add(p_Category);
                SqlParameter p_PictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (Ax.PaPictureFile == null) p_PictureFile.Value = System.DBNull.Value;
                else p_PictureFile.Value = Ax.PaPictureFile;
                cmd.Parameters.Add(p_PictureFile);
                SqlParameter p_VideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (Ax.PaVideoFile == null) p_VideoFile.Value = System.DBNull.Value;
                else p_VideoFile.Value = Ax.PaVideoFile;
                cmd.Parameters.Add(p_VideoFile);

                // The connection is opened only after all parameters are set and is closed right
                // after the call; an exception from the call leaves it open.
                conn1.Open();

                cmd.ExecuteNonQuery();

                conn1.Close();
                // The key is read after the connection is closed, which works because the return
                // value is set once ExecuteNonQuery finishes.
                ii = (int)retVal.Value;
                Ax.IDX = ii;
                // Children are saved through EditDB, so with fCheckName set they may be matched by
                // name and edited instead of added.
                if (fChild)
                {
                    if (Ax.aPairDrugFunc != null)
                    {
                        Ax.aPairDrugFunc.XParent_IDX = ii;
                        Ax.aPairDrugFunc.EditDB(connStr, fChild, fCheckName);
                    }
                    if (Ax.aPairPairFunc != null)
                    {
                        Ax.aPairPairFunc.XParent_IDX = ii;
                        Ax.aPairPairFunc.EditDB(connStr, fChild, fCheckName);
                    }
                    if (Ax.aPairMainApply != null)
                    {
                        Ax.aPairMainApply.XParent_IDX = ii;
                        Ax.aPairMainApply.EditDB(connStr, fChild, fCheckName);
                    }
                    if (Ax.aPairUsage != null)
                    {
                        Ax.aPairUsage.XParent_IDX = ii;
                        Ax.aPairUsage.EditDB(connStr, fChild, fCheckName);
                    }
                    if (Ax.aPairExperience != null)
                    {
                        Ax.aPairExperience.XParent_IDX = ii;
                        Ax.aPairExperience.EditDB(connStr, fChild, fCheckName);
                    }
                }
                // Only the first positive key is kept as the result, while each row still gets its
                // own key in IDX.
                if (nRet <= 0) nRet = ii;
                Ax = Ax.next;
            }
            return nRet;
        }

        /// <summary>
        /// Runs DrugPairCopy on the row given by iIDX with the given current and status values and
        /// returns the stored procedure's return value; this object is neither read nor changed,
        /// and iIDX of zero or less returns 0 without touching the database.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
            SqlConnection conn1 = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand("DrugPairCopy", conn1);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlParameter retVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            retVal.Direction = ParameterDirection.ReturnValue;
            cmd.Parameters.Add(retVal);
            SqlParameter p_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            p_IDX.Value = iIDX;
            cmd.Parameters.Add(p_IDX);
            SqlParameter p_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            p_XCurrent.Value = iCurrent;
            cmd.Parameters.Add(p_XCurrent);
            SqlParameter p_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            p_XStatus.Value = iStatus;
            cmd.Parameters.Add(p_XStatus);

            conn1.Open();

            cmd.ExecuteNonQuery();
            int ix = (int)retVal.Value;

            conn1.Close();
            return ix;
        }

        /// <summary>
        /// Looks for a row with the same name, source and parent as ap, using a throwaway instance
        /// so this object is not overwritten. It returns the key of the first match or -1. A zero
        /// parent drops the parent filter, so the name then matches across all parents of that
        /// source.
        /// </summary>
        public int CheckNameDB(string connStr, DGDrugPair ap)
        {
            //return value is the id of existed
            DGDrugPair aTmp = new DGDrugPair();
            // A throwaway instance starts with IDX 0, so an IDX above zero after the lookup can
            // only come from a matching row.
            aTmp.FindByName(connStr, ap.PaName, ap.XSource_IDX, ap.XParent_IDX);
            if (aTmp.IDX > 0) return aTmp.IDX;
            return -1;
        }
        /// <summary>
        /// Saves every row of the chain, editing rows that have a key and adding rows that do not,
        /// then writes the returned key back to IDX. With fChild set it saves the five children
        /// under that key. It returns the first positive key, in the same way as AddDB.
        /// </summary>
        public int EditDB(string connStr,bool fChild, bool fCheckName)
        {
            int ii;
            DGDrugPair Ax = this;
            int nRet = 0;
            string sCmd = "";
            int iParent = XParent_IDX;
            while (Ax != null)
            {
                // Every row is re-parented to the head's XParent_IDX, captured before the loop.
                Ax.XParent_IDX = iParent;
                // With fCheckName any IDX already on the row is replaced: a name match supplies
                // its key and the row is edited, while no match gives -1 and the row is added as
                // new.
                if (fCheckName) Ax.IDX = CheckNameDB(connStr, Ax);
                SqlConnection conn1 = new SqlConnection(connStr);
                SqlConnection conn2 = new SqlConnection(connStr);
                // The procedure is chosen per row: an IDX above zero selects DrugPairEdit, so a
                // chain may mix edits and additions in one call.
                sCmd = "DrugPairAdd";
                if (Ax.IDX > 0) sCmd = "DrugPairEdit";
                SqlCommand cmd = new SqlCommand(sCmd, conn2);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter retVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                retVal.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(retVal);

                if (String.IsNullOrEmpty(Ax.XParent_TBL)) Ax.XParent_TBL = "DrugPairSection";
                if (String.IsNullOrEmpty(Ax.XParent_OBJ)) Ax.XParent_OBJ = "DGDrugPairSection";
                SqlParameter p_XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                p_XSource_IDX.Value = Ax.XSource_IDX;
                cmd.Parameters.Add(p_XSource_IDX);
                SqlParameter p_XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                p_XParent_IDX.Value = Ax.XParent_IDX;
                cmd.Parameters.Add(p_XParent_IDX);
                SqlParameter p_XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (Ax.XParent_TBL == null) p_XParent_TBL.Value = System.DBNull.Value;
                else p_XParent_TBL.Value = Ax.XParent_TBL;
                cmd.Parameters.Add(p_XParent_TBL);
                SqlParameter p_XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (Ax.XParent_OBJ == null) p_XParent_OBJ.Value = System.DBNull.Value;
                else p_XParent_OBJ.Value = Ax.XParent_OBJ;
                cmd.Parameters.Add(p_XParent_OBJ);
                SqlParameter p_XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (Ax.XCreateTime == null)
                    p_XCreateTime.Value = System.DBNull.Value;
                else
                    p_XCreateTime.Value = Ax.XCreateTime;
                cmd.Parameters.Add(p_XCreateTime);
                SqlParameter p_XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (Ax.XTime == null)
                    p_XTime.Value = System.DBNull.Value;
                else
                    p_XTime.Value = Ax.XTime;
                cmd.Parameters.Add(p_XTime);
                SqlParameter p_XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (Ax.XOwner == null)
                    p_XOwner.Value = System.DBNull.Value;
                else
                    p_XOwner.Value = Ax.XOwner;
                cmd.Parameters.Add(p_XOwner);
                SqlParameter p_XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                p_XReadPrvg.Value = Ax.XReadPrvg;
                cmd.Parameters.Add(p_XReadPrvg);
                SqlParameter p_XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                p_XWritePrvg.Value = Ax.XWritePrvg;
                cmd.Parameters.Add(p_XWritePrvg);
                SqlParameter p_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                p_XCurrent.Value = Ax.XCurrent;
                cmd.Parameters.Add(p_XCurrent);
                SqlParameter p_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                p_XStatus.Value = Ax.XStatus;
                cmd.Parameters.Add(p_XStatus);
                SqlParameter p_Name = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (Ax.PaName == null) p_Name.Value = System.DBNull.Value;
                else p_Name.Value = Ax.PaName;
                cmd.Parameters.Add(p_Name);
                SqlParameter p_Category = new SqlParameter("@Category", SqlDbType.NVarChar, 128);
                if (Ax.PaCategory == null) p_Category.Value = System.DBNull.Value;
                else p_Category.Value = Ax.PaCategory;
                cmd.Parameters.Add(p_Category);
                SqlParameter p_PictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (Ax.PaPictureFile == null) p_PictureFile.Value = System.DBNull.Value;
                else p_PictureFile.Value = Ax.PaPictureFile;
                cmd.Parameters.Add(p_PictureFile);
                SqlParameter p_VideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (Ax.PaVideoFile == null) p_VideoFile.Value = System.DBNull.Value;
                else p_VideoFile.Value = Ax.PaVideoFile;
                cmd.Parameters.Add(p_VideoFile);
                // @IDX is added only for DrugPairEdit; DrugPairAdd gets the same parameters
                // without a key.
                if (Ax.IDX > 0)
                {
                    SqlParameter p_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    p_IDX.Value = Ax.IDX;
                    cmd.Parameters.Add(p_IDX);
                }

                conn2.Open();

                cmd.ExecuteNonQuery();

                conn2.Close();

                // The return value is taken as the row's key for both procedures and is passed to
                // the children before it is stored on the row.
                ii = (int)retVal.Value;
                if (fChild)
                {
                    if (Ax.aPairDrugFunc != null)
                    {
                        Ax.aPairDrugFunc.XParent_IDX = ii;
                        Ax.aPairDrugFunc.EditDB(connStr, fChild, fCheckName);
                    }
                    if (Ax.aPairPairFunc != null)
                    {
                        Ax.aPairPairFunc.XParent_IDX = ii;
                        Ax.aPairPairFunc.EditDB(connStr, fChild, fCheckName);
                    }
                    if (Ax.aPairMainApply != null)
                    {
                        Ax.aPairMainApply.XParent_IDX = ii;
                        Ax.aPairMainApply.EditDB(connStr, fChild, fCheckName);
                    }
                    if (Ax.aPairUsage != null)
                    {
                        Ax.aPairUsage.XParent_IDX = ii;
                        Ax.aPairUsage.EditDB(connStr, fChild, fCheckName);
                    }
                    if (Ax.aPairExperience != null)
                    {
                        Ax.aPairExperience.XParent_IDX = ii;
                        Ax.aPairExperience.EditDB(connStr, fChild, fCheckName);
                    }
                }
                if (nRet <= 0) nRet = ii;
                // IDX is updated only after the children are saved, so a failure while saving a
                // child leaves this row's old IDX in place.
                Ax.IDX = ii;
                Ax = Ax.next;
            }
            // The log line shows the procedure chosen for the last row and the name of the head
            // row, alongside the first key returned.
            Console.WriteLine("DGDrugPair {0} {1}  => {2}",sCmd,PaName, nRet);
            return nRet;
        }

        /// <summary>
        /// Deletes the chain row by row; with fChild it deletes the children first, then calls
        /// DrugPairDelete with the row's key. It returns 1 after the whole chain, or 0 as soon as a
        /// row without a key is reached. By then that row's children have already been deleted, and
        /// later rows are not visited.
        /// </summary>
        public int DeleteDB(string connStr,bool fChild)
        {
            //  Delete
            DGDrugPair Ax = this;
            while (Ax != null)
            {
                if (fChild)
                {
                    if (Ax.aPairDrugFunc != null)
                    {
                        Ax.aPairDrugFunc.DeleteDB(connStr, fChild);
                    }
                    if (Ax.aPairPairFunc != null)
                    {
                        Ax.aPairPairFunc.DeleteDB(connStr, fChild);
                    }
                    if (Ax.aPairMainApply != null)
                    {
                        Ax.aPairMainApply.DeleteDB(connStr, fChild);
                    }
                    if (Ax.aPairUsage != null)
                    {
                        Ax.aPairUsage.DeleteDB(connStr, fChild);
                    }
                    if (Ax.aPairExperience != null)
                    {
                        Ax.aPairExperience.DeleteDB(connStr, fChild);
                    }
                }
                // This check comes after the child deletes, so an unsaved row still has its
                // children removed before the walk stops.
                if (Ax.IDX <= 0) return 0;
                SqlConnection conn0 = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("DrugPairDelete", conn0);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter retVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                retVal.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(retVal);

                //input Parameter
                SqlParameter p_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                p_IDX.Value = Ax.IDX;
                cmd.Parameters.Add(p_IDX);

                conn0.Open();

                cmd.ExecuteNonQuery();
                conn0.Close();
                Ax = Ax.next;
            }
            return 1;
        }

        /// <summary>
        /// Returns the key as text followed by " : Name" and " : Category" for each value that is
        /// not null, reading only rows whose XCurrent is 1. Example: key 7 with name "A" and a null
        /// category gives "7 : A", and a key with no current row gives just "7".
        /// </summary>
        public String GetDisplayStr(String connStr, int iID)
        {
            String sRet = "" + iID;

            string myQuery = "SELECT Name,Category FROM DrugPair WHERE XCurrent=1 AND IDX=" + iID;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader myReader = cmd.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) sRet += " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1)) sRet += " : " + myReader.GetString(1);
            }
            myReader.Close();
            conn.Close();
            return sRet;
        }

        /// <summary>
        /// Loads the row with key iID together with its children, whatever its XCurrent value; it
        /// always returns 1, and when no row matches this object keeps its previous values.
        /// </summary>
        public int GetDB(String connStr,int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM DrugPair WHERE IDX=" + iID;
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads the row iID together with every other row that shares its parent, all chained
        /// through next. Which row lands in this object depends on the order the server returns, as
        /// the query has no ORDER BY.
        /// </summary>
        public int GetDBx(String connStr,int iID, int cLevel, int maxLevel)
        {
            // diff DBNULL , because it will Get Multi Rows
            string myQuery = "SELECT * FROM DrugPair WHERE IDX=" + iID
                + " UNION ALL SELECT * FROM DrugPair WHERE XPARENT_IDX IN " 
                + " (SELECT XPARENT_IDX FROM DrugPair WHERE IDX=" + iID + ") "
                + "AND IDX != " + iID;
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads every current row under parent iPar into this object and the chain behind it; with
        /// no rows this object is left unchanged.
        /// </summary>
        public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from DrugPair where XParent_IDX = " + iPar
                    + " AND XCurrent = 1";

            GetDBbySql(connStr, myQuery,cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Runs myQuery and reads columns 0 to 15 by position, in the column order that SELECT *
        /// gives for DrugPair. The first row fills this object and each later row becomes a new
        /// instance linked through next. A null column leaves the field's earlier value, so new
        /// instances keep their constructor stamps.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDrugPair Ax;
            DGDrugPair old = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader myReader = cmd.ExecuteReader();

            int ix = 0;
            while (myReader.Read())
            {
                // The caller's object is reused for the first row, so a reference held before the
                // call becomes the chain head; with no rows its fields and next are left as they
                // were.
                if (ix == 0) Ax = this;
                else Ax = new DGDrugPair();
                ix++;
                // Links the previous row to this one; the last row keeps whatever next it already
                // had, which for new instances is null.
                if (old != null) old.next = Ax;
                if (!myReader.IsDBNull(0)) Ax.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) Ax.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) Ax.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) Ax.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) Ax.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) Ax.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) Ax.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) Ax.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) Ax.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) Ax.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) Ax.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) Ax.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) Ax.PaName = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) Ax.PaCategory = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) Ax.PaPictureFile = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) Ax.PaVideoFile = myReader.GetString(15);
                // Children are loaded when maxLevel is negative or when the next level stays below
                // it. Example: cLevel 0 with maxLevel 1 gives 1 < 1, so no children; maxLevel 2
                // requests them at level 1.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    // Each child gets a fresh instance before loading, so children from an earlier
                    // load of this object are discarded.
                    Ax.aPairDrugFunc = new DGPairDrugFunc();
                    Ax.aPairDrugFunc.GetDBbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairPairFunc = new DGPairPairFunc();
                    Ax.aPairPairFunc.GetDBbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairMainApply = new DGPairMainApply();
                    Ax.aPairMainApply.GetDBbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairUsage = new DGPairUsage();
                    Ax.aPairUsage.GetDBbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairExperience = new DGPairExperience();
                    Ax.aPairExperience.GetDBbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);


                }
                // The reader stays open while the children load, so the child queries run on their
                // own connections.
                old = Ax;
            }
            myReader.Close();
            conn.Close();
            return 1;

        }

        // For Head Only
        public String GetDBHeadFields()
        {
            // The thirteen header columns, ending at Name, used by the header queries in this
            // class; category, picture and video are left out of header loads.
            return "DrugPair.IDX,DrugPair.XSource_IDX,DrugPair.XParent_IDX,DrugPair.XParent_TBL,DrugPair.XParent_OBJ,DrugPair.XCreateTime,DrugPair.XTime,DrugPair.XOwner,DrugPair.XReadPrvg,DrugPair.XWritePrvg,DrugPair.XCurrent,DrugPair.XStatus,DrugPair.Name";
        }

        /// <summary>
        /// Header-only load of row iID with no XCurrent filter; fields outside the header keep
        /// their earlier values.
        /// </summary>
        public int GetDBHead(String connStr,int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DrugPair.IDX,DrugPair.XSource_IDX,DrugPair.XParent_IDX,DrugPair.XParent_TBL,DrugPair.XParent_OBJ,DrugPair.XCreateTime,DrugPair.XTime,DrugPair.XOwner,DrugPair.XReadPrvg,DrugPair.XWritePrvg,DrugPair.XCurrent,DrugPair.XStatus,DrugPair.Name FROM DrugPair WHERE IDX=" + iID;

            GetDBHeadbySql(connStr, myQuery,cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Header-only load of the current rows under parent iPar, chained through next.
        /// </summary>
        public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DrugPair.IDX,DrugPair.XSource_IDX,DrugPair.XParent_IDX,DrugPair.XParent_TBL,DrugPair.XParent_OBJ,DrugPair.XCreateTime,DrugPair.XTime,DrugPair.XOwner,DrugPair.XReadPrvg,DrugPair.XWritePrvg,DrugPair.XCurrent,DrugPair.XStatus,DrugPair.Name" +
                              " from DrugPair where XParent_IDX = " + iPar +
                                " AND XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery,cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// sFilter is appended right after "from DrugPair ", so it must start with a WHERE clause
        /// or with joins followed by one. Example: "WHERE DrugPair.Name LIKE 'A%'" becomes "...
        /// from DrugPair WHERE DrugPair.Name LIKE 'A%' AND DrugPair.XCurrent = 1"; an empty filter
        /// keeps only the XCurrent check.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DrugPair.IDX,DrugPair.XSource_IDX,DrugPair.XParent_IDX,DrugPair.XParent_TBL,DrugPair.XParent_OBJ,DrugPair.XCreateTime,DrugPair.XTime,DrugPair.XOwner,DrugPair.XReadPrvg,DrugPair.XWritePrvg,DrugPair.XCurrent,DrugPair.XStatus,DrugPair.Name" +
                               " from DrugPair ";
            if (sFilter != null && sFilter != "")
                myQuery += sFilter + " AND DrugPair.XCurrent = 1";
            else
                myQuery += " WHERE DrugPair.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Same as GetDBHeadbyFilter, with optional DISTINCT and TOP. Example: IsDistinct true and
        /// nMax 10 give "SELECT  DISTINCT TOP 10 DrugPair.IDX,...", while nMax of zero or less
        /// leaves no row limit.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery += " TOP "+nMax;
            myQuery += " DrugPair.IDX,DrugPair.XSource_IDX,DrugPair.XParent_IDX,DrugPair.XParent_TBL,DrugPair.XParent_OBJ,DrugPair.XCreateTime,DrugPair.XTime,DrugPair.XOwner,DrugPair.XReadPrvg,DrugPair.XWritePrvg,DrugPair.XCurrent,DrugPair.XStatus,DrugPair.Name" +
                               " from DrugPair ";
            if (sFilter != null && sFilter != "")
                myQuery += sFilter + " AND DrugPair.XCurrent = 1";
            else
                myQuery += " WHERE DrugPair.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Replaces every "$HEADFIELDS" in sQuery with the header column list. Example: "SELECT
        /// $HEADFIELDS FROM DrugPair WHERE XParent_IDX=4" selects those thirteen columns.
        /// </summary>
        public int GetDBHeadbySqlX(String connStr, String sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", "DrugPair.IDX,DrugPair.XSource_IDX,DrugPair.XParent_IDX,DrugPair.XParent_TBL,DrugPair.XParent_OBJ,DrugPair.XCreateTime,DrugPair.XTime,DrugPair.XOwner,DrugPair.XReadPrvg,DrugPair.XWritePrvg,DrugPair.XCurrent,DrugPair.XStatus,DrugPair.Name");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        // Commen Setion for Keep Hierachy
        public int GetDBHeadbySql(String connStr, String myQuery,int cLevel,int maxLevel)
        {
            // Header counterpart of GetDBbySql: it reads only columns 0 to 12 by position, so the
            // query must return the header columns in GetDBHeadFields order. The children are then
            // loaded through their header methods under the same level rule.
            DGDrugPair Ax;
            DGDrugPair old = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader myReader = cmd.ExecuteReader();

            int ix = 0;
            while (myReader.Read())
            {
                if (ix == 0) Ax = this;
                else Ax = new DGDrugPair();
                ix++;
                if (old != null) old.next = Ax;
                if (!myReader.IsDBNull(0)) Ax.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) Ax.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) Ax.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) Ax.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) Ax.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) Ax.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) Ax.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) Ax.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) Ax.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) Ax.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) Ax.XCurrent = myReader.GetInt32(10);
                // HeaderOnly is added only when the status column is not null; a null status
                // leaves the earlier value without that addition.
                if (!myReader.IsDBNull(11)) Ax.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) Ax.PaName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    Ax.aPairDrugFunc = new DGPairDrugFunc();
                    Ax.aPairDrugFunc.GetDBHeadbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairPairFunc = new DGPairPairFunc();
                    Ax.aPairPairFunc.GetDBHeadbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairMainApply = new DGPairMainApply();
                    Ax.aPairMainApply.GetDBHeadbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairUsage = new DGPairUsage();
                    Ax.aPairUsage.GetDBHeadbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairExperience = new DGPairExperience();
                    Ax.aPairExperience.GetDBHeadbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);


                }
                old = Ax;
            }
            myReader.Close();
            conn.Close();
            return 1;
        }

        /// <summary>
        /// Same header load as the overload above, but each filled object, including this one as
        /// the first, is also appended to aList; aList is not cleared first and must not be null
        /// when a row is read.
        /// </summary>
        public int GetDBHeadbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            //Remark MyQuery must contains IDX,PaName
            DGDrugPair Ax;
            DGDrugPair old = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader myReader = cmd.ExecuteReader();

            int ix = 0;
            while (myReader.Read())
            {
                if (ix == 0) Ax = this;
                else Ax = new DGDrugPair();
                ix++;
                if (old != null) old.next = Ax;
                if (!myReader.IsDBNull(0)) Ax.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) Ax.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) Ax.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) Ax.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) Ax.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) Ax.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) Ax.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) Ax.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) Ax.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) Ax.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) Ax.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) Ax.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) Ax.PaName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    Ax.aPairDrugFunc = new DGPairDrugFunc();
                    Ax.aPairDrugFunc.GetDBHeadbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairPairFunc = new DGPairPairFunc();
                    Ax.aPairPairFunc.GetDBHeadbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairMainApply = new DGPairMainApply();
                    Ax.aPairMainApply.GetDBHeadbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairUsage = new DGPairUsage();
                    Ax.aPairUsage.GetDBHeadbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairExperience = new DGPairExperience();
                    Ax.aPairExperience.GetDBHeadbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                }
                // The objects are added after their children are loaded, so the entries in aList
                // are the same instances that form the chain.
                aList.Add(Ax);
                old = Ax;
            }
            myReader.Close();
            conn.Close();
            return 1;
        }

        /// <summary>
        /// Full-row load that reads columns 0 to 15 by position like the other GetDBbySql and also
        /// appends each filled object to aList.
        /// </summary>
        public int GetDBbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            //Remark MyQuery must contains IDX,PaName
            DGDrugPair Ax;
            DGDrugPair old = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader myReader = cmd.ExecuteReader();

            int ix = 0;
            while (myReader.Read())
            {
                if (ix == 0) Ax = this;
                else Ax = new DGDrugPair();
                ix++;
                if (old != null) old.next = Ax;
                if (!myReader.IsDBNull(0)) Ax.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) Ax.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) Ax.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) Ax.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) Ax.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) Ax.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) Ax.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) Ax.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) Ax.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) Ax.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) Ax.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) Ax.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) Ax.PaName = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) Ax.PaCategory = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) Ax.PaPictureFile = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) Ax.PaVideoFile = myReader.GetString(15);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    Ax.aPairDrugFunc = new DGPairDrugFunc();
                    Ax.aPairDrugFunc.GetDBbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairPairFunc = new DGPairPairFunc();
                    Ax.aPairPairFunc.GetDBbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairMainApply = new DGPairMainApply();
                    Ax.aPairMainApply.GetDBbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairUsage = new DGPairUsage();
                    Ax.aPairUsage.GetDBbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                    Ax.aPairExperience = new DGPairExperience();
                    Ax.aPairExperience.GetDBbyPar(connStr, Ax.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(Ax);
                old = Ax;
            }
            myReader.Close();
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Appends to aList the key of every current row with this source and name, without
        /// clearing aList; the name is sent as a parameter, and a null sValue searches for an empty
        /// name.
        /// </summary>
        public void FindByName(string connStr, string sValue, int iSource, ArrayList aList)
        {
            string myQuery = "SELECT IDX from DrugPair where XCurrent = 1 AND XSource_IDX=" + iSource
                        + " AND Name = @Name";
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            SqlParameter p_Name = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
            p_Name.Value = sValue ?? "";
            cmd.Parameters.Add(p_Name);
            conn.Open();
            SqlDataReader myReader = cmd.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
            }
            myReader.Close();
            conn.Close();
        }

        // allow duplicate into same parents
        public void FindByName(string connStr, string sValue, int iSource, int iParent)
        {
            // Single quotes in the name are doubled, so "a'b" becomes N'a''b'. An iParent of zero
            // or less drops the parent filter. The matches are read with maxLevel -1, so all their
            // children are loaded too, and with no match this object stays unchanged.
            string myQuery = "SELECT * from DrugPair where XCurrent = 1 AND XSource_IDX=" + iSource
                        + (iParent >0 ? string.Format(" AND XParent_IDX=" +iParent ) : "" )
                        + " AND Name = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, myQuery,0,-1);
        }

        /// <summary>
        /// Follows next from this object and returns the node that has no successor; a single
        /// object returns itself.
        /// </summary>
        public DGDrugPair GetLast()
        {
            DGDrugPair Ax = this;
            while (Ax != null)
            {
                if (Ax.next == null) return Ax;
                Ax = Ax.next;
            }
            return null;
        }

        ///Copy Section for Table:DrugPair

        public int XCopy(DGDrugPair bp)
        {
            // Deep-copies the chain starting at bp into this object, reusing this for the first
            // node and creating new nodes for the rest, and copies each non-null child into a
            // fresh instance through its XCopy. IDX is not copied, so new nodes keep 0 and this
            // object keeps its own key. It returns 0 for a null bp, otherwise 1.
            if (bp == null) return 0;
            int ix = 0;
            DGDrugPair aOld=null;
            DGDrugPair aCur = this;
            DGDrugPair aPar = aCur;
            DGDrugPair bp1 = bp;
            while (bp1 != null)
            {
                // New nodes are created only from the second source node on; with a one-node
                // source the next field of this object is left unchanged.
                if (ix != 0)
                {
                    aCur = new DGDrugPair();
                    aOld.next = aCur;
                }
                ix++;
                aCur.XSource_IDX = bp1.XSource_IDX;
                aCur.XParent_IDX = bp1.XParent_IDX;
                aCur.XParent_TBL = bp1.XParent_TBL;
                aCur.XParent_OBJ = bp1.XParent_OBJ;
                aCur.XCreateTime = bp1.XCreateTime;
                aCur.XTime = bp1.XTime;
                aCur.XOwner = bp1.XOwner;
                aCur.XReadPrvg = bp1.XReadPrvg;
                aCur.XWritePrvg = bp1.XWritePrvg;
                aCur.XCurrent = bp1.XCurrent;
                aCur.XStatus = bp1.XStatus;
                aCur.PaName = bp1.PaName;
                aCur.PaCategory = bp1.PaCategory;
                aCur.PaPictureFile = bp1.PaPictureFile;
                aCur.PaVideoFile = bp1.PaVideoFile;
                if (bp1.aPairDrugFunc != null)
                {
                    aCur.aPairDrugFunc = new DGPairDrugFunc();
                    aCur.aPairDrugFunc.XCopy(bp1.aPairDrugFunc);
                }
                if (bp1.aPairPairFunc != null)
                {
                    aCur.aPairPairFunc = new DGPairPairFunc();
                    aCur.aPairPairFunc.XCopy(bp1.aPairPairFunc);
                }
                if (bp1.aPairMainApply != null)
                {
                    aCur.aPairMainApply = new DGPairMainApply();
                    aCur.aPairMainApply.XCopy(bp1.aPairMainApply);
                }
                if (bp1.aPairUsage != null)
                {
                    aCur.aPairUsage = new DGPairUsage();
                    aCur.aPairUsage.XCopy(bp1.aPairUsage);
                }
                if (bp1.aPairExperience != null)
                {
                    aCur.aPairExperience = new DGPairExperience();
                    aCur.aPairExperience.XCopy(bp1.aPairExperience);
                }
                aOld = aCur;
                bp1 = bp1.next;
            }
            return 1;
        }


        /// <summary>
        /// Renders the row as indented "Field: value" lines, adding bookkeeping fields when iopt is
        /// above zero, then the children indented two more spaces, then the rest of the chain at
        /// the same indent. Example: nind 2 and IDX 5 start with "  *IDX: 5\r\n".
        /// </summary>
        public String ToString(int nind, int iopt)
        {
            String sOut = "";
            // A row without a key returns an empty string before its children and the rest of the
            // chain are reached, so the chain output ends at the first unsaved row.
            if (IDX <= 0) return sOut;
            string bb = "";
            for (int ib = 0; ib < nind; ib++)
            {
                bb += " ";
            }
            sOut += bb + "*IDX: " + IDX + "\r\n";
            if (iopt > 0)
            {
                sOut += bb + "XSource_IDX: " + XSource_IDX + "\r\n";
                sOut += bb + "XParent_IDX: " + XParent_IDX + "\r\n";
                sOut += bb + "XParent_TBL: " + XParent_TBL + "\r\n";
                sOut += bb + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) sOut += bb + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime != null) sOut += bb + "XTime: " + XTime + "\r\n";
                if (XOwner != null) sOut += bb + "XOwner: " + XOwner + "\r\n";
                sOut += bb + "XReadPrvg: " + XReadPrvg + "\r\n";
                sOut += bb + "XWritePrvg: " + XWritePrvg + "\r\n";
                sOut += bb + "XCurrent: " + XCurrent + "\r\n";
                sOut += bb + "XStatus: " + XStatus + "\r\n";
            }
            sOut += bb + "Name: " + PaName + "\r\n";
            sOut += bb + "Category: " + PaCategory + "\r\n";
            sOut += bb + "PictureFile: " + PaPictureFile + "\r\n";
            sOut += bb + "VideoFile: " + PaVideoFile + "\r\n";

            if (aPairDrugFunc != null)
            {
                sOut += bb + "Pair_DrugFunc:\r\n";
                sOut += aPairDrugFunc.ToString(nind + 2,iopt);
            }
            if (aPairPairFunc != null)
            {
                sOut += bb + "Pair_PairFunc:\r\n";
                sOut += aPairPairFunc.ToString(nind + 2,iopt);
            }
            if (aPairMainApply != null)
            {
                sOut += bb + "Pair_MainApply:\r\n";
                sOut += aPairMainApply.ToString(nind + 2,iopt);
            }
            if (aPairUsage != null)
            {
                sOut += bb + "Pair_Usage:\r\n";
                sOut += aPairUsage.ToString(nind + 2,iopt);
            }
            if (aPairExperience != null)
            {
                sOut += bb + "Pair_Experience:\r\n";
                sOut += aPairExperience.ToString(nind + 2,iopt);
            }
            // Chained rows are separated by an extra line break and keep the caller's indent, so
            // siblings line up.
            if (next != null) sOut += "\r\n" + next.ToString(nind, iopt);
            return sOut;
        }

        /// <summary>
        /// Renders the row as HTML paragraphs indented with &amp;nbsp; entities and links the key
        /// with an href of the form "DGDrugPair:IDX". The text fields go through
        /// WebUtility.HtmlEncode, and the children and rest of the chain are appended as in
        /// ToString.
        /// </summary>
        public String ToHTML(int nind)		// array of next
        {
            String sOut = "";
            // As in ToString, a row without a key ends the output, including its children and
            // later rows.
            if (IDX <= 0) return sOut;
            string bb = "";
            for (int ib = 0; ib < nind; ib++)
            {
                bb += "&nbsp;";
            }
            sOut += "<P class=\"MsoNormal\"><span>" + bb + "<b>*DrugPair: </b></span><a href=\"DGDrugPair:" + IDX + "\">" + IDX + "</a></P>";
            sOut += "<P class=\"MsoNormal\"><span>" + bb + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(PaName) + "</span></P>";
            sOut += "<P class=\"MsoNormal\"><span>" + bb + "&nbsp;&nbsp;<b>Category: </b>" + System.Net.WebUtility.HtmlEncode(PaCategory) + "</span></P>";
            sOut += "<P class=\"MsoNormal\"><span>" + bb + "&nbsp;&nbsp;<b>PictureFile: </b>" + System.Net.WebUtility.HtmlEncode(PaPictureFile) + "</span></P>";
            sOut += "<P class=\"MsoNormal\"><span>" + bb + "&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(PaVideoFile) + "</span></P>";

            if (aPairDrugFunc != null)
            {
                sOut += aPairDrugFunc.ToHTML(nind + 2);
            }
            if (aPairPairFunc != null)
            {
                sOut += aPairPairFunc.ToHTML(nind + 2);
            }
            if (aPairMainApply != null)
            {
                sOut += aPairMainApply.ToHTML(nind + 2);
            }
            if (aPairUsage != null)
            {
                sOut += aPairUsage.ToHTML(nind + 2);
            }
            if (aPairExperience != null)
            {
                sOut += aPairExperience.ToHTML(nind + 2);
            }
            if (next != null) sOut += next.ToHTML(nind);
            return sOut;
        }

        /// <summary>
        /// Renders the row as plain indented text with a tag marker such as
        /// "*DrugPair:&lt;&lt;5@DGDrugPair:5&gt;&gt;" for key 5, then the four text fields
        /// unescaped, the children two spaces deeper and the rest of the chain at the same indent.
        /// </summary>
        public String ToTagString(int nind)
        {
            String sOut = "";
            // A row without a key returns an empty string, so nothing after it in the chain is
            // rendered.
            if (IDX <= 0) return sOut;
            string bb = "";
            for (int ib = 0; ib < nind; ib++)
            {
                bb += " ";
            }
            sOut += bb + "*DrugPair:<<" + IDX + "@DGDrugPair:"+ IDX + ">>\r\n"; 
            sOut += bb + "  Name: " + PaName + "\r\n";
            sOut += bb + "  Category: " + PaCategory + "\r\n";
            sOut += bb + "  PictureFile: " + PaPictureFile + "\r\n";
            sOut += bb + "  VideoFile: " + PaVideoFile + "\r\n";

            if (aPairDrugFunc != null)
            {
                sOut +=  aPairDrugFunc.ToTagString(nind + 2);
            }
            if (aPairPairFunc != null)
            {
                sOut += aPairPairFunc.ToTagString(nind + 2);
            }
            if (aPairMainApply != null)
            {
                sOut += aPairMainApply.ToTagString(nind + 2);
            }
            if (aPairUsage != null)
            {
                sOut += aPairUsage.ToTagString(nind + 2);
            }
            if (aPairExperience != null)
            {
                sOut += aPairExperience.ToTagString(nind + 2);
            }
            if (next != null) sOut += next.ToTagString(nind);
            return sOut;
        }
    }
}
