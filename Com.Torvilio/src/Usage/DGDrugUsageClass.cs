/*
 * Maps rows of the DrugUsageClass table to a singly linked chain of nodes joined through next,
 * where each node can own a chain of DGDrugUsageDrug children and can load its DGDrugUsageSection
 * parent. The reader-driven loaders fill this instance with the first returned row and append a
 * new node for each later row, then recurse into the children while the level limit allows. Saves
 * and deletes go through stored procedures, one connection per node; the identity each save
 * returns becomes the children's parent index before they are saved. The XML, indented-text, HTML
 * and tag-text writers walk the same chain and nest the children one level deeper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Usage
{
	//=======================================================
	// <summary>
	/// DGDrugUsageClass business logic
	/// </summary>
    [Serializable]
    public class DGDrugUsageClass
    {
        #region define
        /// <summary>
        /// Row key. A value of 0 or less means the row is not stored yet: EditDB then inserts
        /// instead of editing, the text writers return an empty string, and DeleteDB stops when it
        /// reaches such a node.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Source key. Both FindByName overloads filter on it, so CheckNameDB only matches names
        /// within the same source.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Key of the parent DrugUsageSection row. AddDB and EditDB copy the head node's value onto
        /// every node in the chain, so all siblings end up under one parent.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Together with XParent_OBJ, this is overwritten with fixed section names on every save,
        /// so a value set here before saving is not kept.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Nullable so that an unset time is sent to the database as DBNull rather than as a
        /// default DateTime.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        public int XCurrent;
        /// <summary>
        /// The header loaders add RecordStatusEnum.HeaderOnly to the stored value, so a node loaded
        /// that way carries a status different from the column value.
        /// </summary>
        public int XStatus;
        public string ClTag;
        public string ClName;
        /// <summary>
        /// Together with ClassContent, this is one of the two text fields that ResetLink rewrites
        /// through the link helpers.
        /// </summary>
        public string DrugList;
        public string ClassContent;
        public string ClPictureFile;
        public string ClVideoFile;

        /// <summary>
        /// Head of this node's child chain. The loaders fill it only while the level limit allows.
        /// AddDB, EditDB and DeleteDB follow it only when fChild is true, and XCopy copies it
        /// deeply.
        /// </summary>
        public DGDrugUsageDrug aDrugUsageDrug;

        /// <summary>
        /// Next sibling in the chain; null ends it. Most methods start their walk at the node they
        /// are called on, not at the true head, so nodes earlier in the chain are skipped.
        /// </summary>
        public DGDrugUsageClass next;
        #endregion

        #region Link

        /// <summary>
        /// Walks from this node to the end of the chain and rebuilds the links in DrugList and
        /// ClassContent against aList, then does the same for each node's child chain.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
           for (DGDrugUsageClass p = this; p != null; p = p.next)
           {
                // Each field first goes through RemoveLink and then SetLink, both by ref so the
                // helper can replace the string. Only this order rebuilds the links from the field
                // text plus aList.
                Helper.RemoveLink(ref p.DrugList); Helper.SetLink(ref p.DrugList, aList);
				Helper.RemoveLink(ref p.ClassContent); Helper.SetLink(ref p.ClassContent, aList);

                // Recurses into the child chain with the same list, so the whole subtree below
                // every sibling is processed.
                if (p.aDrugUsageDrug != null) p.aDrugUsageDrug.ResetLink(aList);
            }

        }

        #endregion

        #region Parent

        /// <summary>
        /// Filled only by GetParentData. It stays null, or keeps an earlier value, when XParent_IDX
        /// is 0 or less.
        /// </summary>
        public DGDrugUsageSection aParent = null;

        #endregion


        /// <summary>
        /// Stamps creation time, owner, privileges, current flag and active status from MDGVar, so
        /// a new node is ready to save without further setup.
        /// </summary>
        public DGDrugUsageClass()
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
        /// Repeats the constructor's stamping, so a reused instance can be given fresh times, the
        /// current owner and the privilege defaults before it is saved as a new row.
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
        /// Loads the parent section into aParent only when a parent key is set. cLevel and maxLevel
        /// are passed on unchanged, so the section applies its own depth rule from the same level.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {

            if (XParent_IDX > 0)
            {

                aParent = new DGDrugUsageSection();

                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);

            }

        }

        /// <summary>
        /// Returns an empty string when there is no parent. Otherwise it asks a throwaway section
        /// instance for its display text, so aParent is neither read nor changed.
        /// </summary>
        public string GetParentStr(string connStr)
        {

            if (XParent_IDX <= 0) return "";
            DGDrugUsageSection t = new DGDrugUsageSection();
            return t.GetDisplayStr(connStr, XParent_IDX);

        }

        #region Print
        /// <summary>
        /// Builds XML text for this node and, when iOne is 0, for every later sibling through
        /// recursion. iHead above 0 adds the bookkeeping attributes. A non-empty sTag wraps the
        /// whole output. Example: a two-node chain with sTag "L" and iOne 0 gives "&lt;L&gt;
        /// &lt;DGDrugUsageClass&gt;…&lt;/DGDrugUsageClass&gt;
        /// &lt;DGDrugUsageClass&gt;…&lt;/DGDrugUsageClass&gt; &lt;/L&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string aStr = "";
            if ((sTag != "") && (sTag != null)) { aStr += "<" + sTag + "> "; }

            aStr += "<DGDrugUsageClass> ";

            // All values are written as single-quoted attributes of one empty element, followed by
            // the children as a sibling element inside DGDrugUsageClass.
            aStr += "<DGDrugUsageClasstop ";
            aStr += "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0)
            {
                aStr += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                aStr += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                aStr += "XParent_TBL='" + XParent_TBL + "' ";
                aStr += "XParent_OBJ='" + XParent_OBJ + "' ";
                if (XCreateTime != null) aStr += "XCreateTime='" + XCreateTime + "' ";
                if (XTime != null) aStr += "XTime='" + XTime + "' ";
                if (XOwner != null) aStr += "XOwner='" + XOwner + "' ";
                aStr += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                aStr += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                aStr += "XCurrent='" + XCurrent.ToString() + "' ";
                aStr += "XStatus='" + XStatus.ToString() + "' ";
            }
            // The attribute names drop the Cl prefix and match the stored-procedure parameter
            // names (@Tag, @Name, and so on). Each text value goes through SecurityElement.Escape,
            // so quotes and angle brackets in user text are turned into entities.
            if (ClTag != null) aStr += "Tag='" + System.Security.SecurityElement.Escape(ClTag) + "' ";
            if (ClName != null) aStr += "Name='" + System.Security.SecurityElement.Escape(ClName) + "' ";
            if (DrugList != null) aStr += "DrugList='" + System.Security.SecurityElement.Escape(DrugList) + "' ";
            if (ClassContent != null) aStr += "ClassContent='" + System.Security.SecurityElement.Escape(ClassContent) + "' ";
            if (ClPictureFile != null) aStr += "PictureFile='" + System.Security.SecurityElement.Escape(ClPictureFile) + "' ";
            if (ClVideoFile != null) aStr += "VideoFile='" + System.Security.SecurityElement.Escape(ClVideoFile) + "' ";

            aStr += "/>";

            // The children are wrapped in a DrugUsageDrugList tag and receive the same iOne and
            // iHead, so their own siblings follow the same rule.
            if (aDrugUsageDrug != null)
            {
                aStr += aDrugUsageDrug.ToXML(iOne, "DrugUsageDrugList", iHead);
            }

            aStr += "</DGDrugUsageClass> ";


            // Siblings are called with an empty tag, so only the outermost call adds the wrapper.
            // The recursion depth grows with the length of the chain.
            if ((iOne == 0) && (next != null)) aStr += " " + next.ToXML(iOne, "", iHead);

            if ((sTag != "") && (sTag != null)) { aStr += "</" + sTag + "> "; }
            return aStr;
        }
        #endregion

        #region Database

        /// <summary>
        /// Inserts every node from this one onward through DrugUsageClassAdd, even nodes that
        /// already have an IDX, and stores each new key in IDX. Returns the first positive key.
        /// fCheckName is not used for these rows; it is only passed on to the children's EditDB.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {

            int nAdded = 0;
            int iIDX = 0;
            string extString = "";

            for (DGDrugUsageClass p = this; p != null; p = p.next)
            {
                // Each node takes the caller's parent key, so the whole chain is saved under the
                // same section.
                p.XParent_IDX = XParent_IDX;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("DrugUsageClassAdd", myConnection);

                myCommand.CommandType = CommandType.StoredProcedure;
                // The stored procedure's return value is read back after execution as the key of
                // the inserted row.
                SqlParameter parameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameter.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameter);

                // Fixed parent table and object names are written onto the node before the
                // parameters are built, so they are both sent and kept in memory.
                p.XParent_TBL = "DrugUsageSection";
                p.XParent_OBJ = "DGDrugUsageSection";

                SqlParameter par_XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                par_XSource_IDX.Value = p.XSource_IDX;
                myCommand.Parameters.Add(par_XSource_IDX);
                SqlParameter par_XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                par_XParent_IDX.Value = p.XParent_IDX;
                myCommand.Parameters.Add(par_XParent_IDX);
                SqlParameter par_XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                // DBNull.Value is what sends a SQL NULL. The same null-to-DBNull pattern repeats
                // for every reference and nullable field below.
                if (p.XParent_TBL == null) par_XParent_TBL.Value = DBNull.Value; else par_XParent_TBL.Value = p.XParent_TBL;
                myCommand.Parameters.Add(par_XParent_TBL);
                SqlParameter par_XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (p.XParent_OBJ == null) par_XParent_OBJ.Value = DBNull.Value; else par_XParent_OBJ.Value = p.XParent_OBJ;
                myCommand.Parameters.Add(par_XParent_OBJ);
                SqlParameter par_XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (p.XCreateTime == null) par_XCreateTime.Value = DBNull.Value; else par_XCreateTime.Value = p.XCreateTime;
                myCommand.Parameters.Add(par_XCreateTime);
                SqlParameter par_XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (p.XTime == null) par_XTime.Value = DBNull.Value; else par_XTime.Value = p.XTime;
                myCommand.Parameters.Add(par_XTime);
                SqlParameter par_XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (p.XOwner == null) par_XOwner.Value = DBNull.Value; else par_XOwner.Value = p.XOwner;
                myCommand.Parameters.Add(par_XOwner);
                SqlParameter par_XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                par_XReadPrvg.Value = p.XReadPrvg;
                myCommand.Parameters.Add(par_XReadPrvg);
                SqlParameter par_XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                par_XWritePrvg.Value = p.XWritePrvg;
                myCommand.Parameters.Add(par_XWritePrvg);
                SqlParameter par_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                par_XCurrent.Value = p.XCurrent;
                myCommand.Parameters.Add(par_XCurrent);
                SqlParameter par_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                par_XStatus.Value = p.XStatus;
                myCommand.Parameters.Add(par_XStatus);
                SqlParameter par_ClTag = new SqlParameter("@Tag", SqlDbType.NVarChar, 32);
                if (p.ClTag == null) par_ClTag.Value = DBNull.Value; else par_ClTag.Value = p.ClTag;
                myCommand.Parameters.Add(par_ClTag);
                SqlParameter par_ClName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (p.ClName == null) par_ClName.Value = DBNull.Value; else par_ClName.Value = p.ClName;
                myCommand.Parameters.Add(par_ClName);
                SqlParameter par_DrugList = new SqlParameter("@DrugList", SqlDbType.NVarChar, 512);
                if (p.DrugList == null) par_DrugList.Value = DBNull.Value; else par_DrugList.Value = p.DrugList;
                myCommand.Parameters.Add(par_DrugList);
                // NText is declared without a size, so ClassContent has no length limit here,
                // unlike the NVarChar fields.
                SqlParameter par_ClassContent = new SqlParameter("@ClassContent", SqlDbType.NText);
                if (p.ClassContent == null) par_ClassContent.Value = DBNull.Value; else par_ClassContent.Value = p.ClassContent;
                myCommand.Parameters.Add(par_ClassContent);
                SqlParameter par_ClPictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (p.ClPictureFile == null) par_ClPictureFile.Value = DBNull.Value; else par_ClPictureFile.Value = p.ClPictureFile;
                myCommand.Parameters.Add(par_ClPictureFile);
                SqlParameter par_ClVideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (p.ClVideoFile == null) par_ClVideoFile.Value = DBNull.Value; else par_ClVideoFile.Value = p.ClVideoFile;
                myCommand.Parameters.Add(par_ClVideoFile);

                // Each node opens and closes its own connection, so one insert per node reaches
                // the database in chain order.
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();

                // The new key comes from the return parameter. The cast requires the procedure to
                // return an integer.
                nAdded = (int)parameter.Value;
                p.IDX = nAdded;

                // Children are saved with EditDB, not AddDB, so each child with a positive IDX is
                // edited and each other child is inserted under the new parent key.
                if (fChild)
                {

                    if (p.aDrugUsageDrug != null)
                    { p.aDrugUsageDrug.XParent_IDX = nAdded; p.aDrugUsageDrug.EditDB(connStr, fChild, fCheckName); }
                }

                // Keeps the first positive key. Example: if the first insert returns 0 and the
                // second returns 17, the method returns 17.
                if (iIDX <= 0) iIDX = nAdded;

            }

            return iIDX;

        }

        /// <summary>
        /// Runs DrugUsageClassCopy for the single row iIDX with the given current flag and status,
        /// and returns the procedure's return value. A key of 0 or less returns 0 without touching
        /// the database. No field of this instance is read or changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("DrugUsageClassCopy", myConnection);

            myCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter parameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameter.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(parameter);

            SqlParameter par_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            par_IDX.Value = iIDX;
            myCommand.Parameters.Add(par_IDX);
            SqlParameter par_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            par_XCurrent.Value = iCurrent;
            myCommand.Parameters.Add(par_XCurrent);
            SqlParameter par_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            par_XStatus.Value = iStatus;
            myCommand.Parameters.Add(par_XStatus);

            myConnection.Open();
            myCommand.ExecuteNonQuery();
            int iNewIDX = (int)parameter.Value;

            myConnection.Close();

            return iNewIDX;
        }

        /// <summary>
        /// Looks for a current row with the same name and source, and with the same parent when the
        /// parent key is positive. The lookup uses a fresh instance, so the chain being saved stays
        /// untouched. Returns the key of the first match, or -1 when there is none; EditDB reads -1
        /// as "insert".
        /// </summary>
        public int CheckNameDB(string connStr, DGDrugUsageClass ap)
        {
            DGDrugUsageClass aq = new DGDrugUsageClass();
            // FindByName loads the full subtree of the match because its depth is unlimited, but
            // only aq.IDX is used afterwards.
            aq.FindByName(connStr, ap.ClName, ap.XSource_IDX, ap.XParent_IDX);
            if (aq.IDX > 0) return aq.IDX;
            return -1;
        }

        /// <summary>
        /// Saves every node from this one onward. A node with a positive IDX is edited; any other
        /// node is inserted. With fCheckName, IDX is first replaced by the name lookup. Example: a
        /// node named "A" whose name already exists as row 9 is edited into row 9, while an
        /// unmatched name gets -1 and is added. Returns the first positive key.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {

            DGDrugUsageClass p = this;

            int nAdded = 0;
            int iIDX = 0;
            string extString = "";
            string sCmd = "";

            // The parent key is captured once before the loop, so every sibling is saved under the
            // head node's parent even if the siblings held other values.
            int iParent = XParent_IDX;

            for (; p != null; p = p.next)
            {
                p.XParent_IDX = iParent;

                if (fCheckName) p.IDX = CheckNameDB(connStr, p);

                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection1 = new SqlConnection(connStr);
                sCmd = "DrugUsageClassAdd";
                // The procedure is chosen per node after the optional name check, so one chain can
                // mix inserts and edits.
                if (p.IDX > 0) sCmd = "DrugUsageClassEdit";
                SqlCommand myCommand = new SqlCommand(sCmd, myConnection1);

                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameter.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameter);

                p.XParent_TBL = "DrugUsageSection";
                p.XParent_OBJ = "DGDrugUsageSection";

                SqlParameter par_XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                par_XSource_IDX.Value = p.XSource_IDX;
                myCommand.Parameters.Add(par_XSource_IDX);
                SqlParameter par_XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                par_XParent_IDX.Value = p.XParent_IDX;
                myCommand.Parameters.Add(par_XParent_IDX);
                SqlParameter par_XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (p.XParent_TBL == null) par_XParent_TBL.Value = DBNull.Value; else par_XParent_TBL.Value = p.XParent_TBL;
                myCommand.Parameters.Add(par_XParent_TBL);
                SqlParameter par_XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (p.XParent_OBJ == null) par_XParent_OBJ.Value = DBNull.Value; else par_XParent_OBJ.Value = p.XParent_OBJ;
                myCommand.Parameters.Add(par_XParent_OBJ);
                SqlParameter par_XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (p.XCreateTime == null) par_XCreateTime.Value = DBNull.Value; else par_XCreateTime.Value = p.XCreateTime;
                myCommand.Parameters.Add(par_XCreateTime);
                SqlParameter par_XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (p.XTime == null) par_XTime.Value = DBNull.Value; else par_XTime.Value = p.XTime;
                myCommand.Parameters.Add(par_XTime);
                SqlParameter par_XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (p.XOwner == null) par_XOwner.Value = DBNull.Value; else par_XOwner.Value = p.XOwner;
                myCommand.Parameters.Add(par_XOwner);
                SqlParameter par_XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                par_XReadPrvg.Value = p.XReadPrvg;
                myCommand.Parameters.Add(par_XReadPrvg);
                SqlParameter par_XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                par_XWritePrvg.Value = p.XWritePrvg;
                myCommand.Parameters.Add(par_XWritePrvg);
                SqlParameter par_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                par_XCurrent.Value = p.XCurrent;
                myCommand.Parameters.Add(par_XCurrent);
                SqlParameter par_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                par_XStatus.Value = p.XStatus;
                myCommand.Parameters.Add(par_XStatus);
                SqlParameter par_ClTag = new SqlParameter("@Tag", SqlDbType.NVarChar, 32);
                if (p.ClTag == null) par_ClTag.Value = DBNull.Value; else par_ClTag.Value = p.ClTag;
                myCommand.Parameters.Add(par_ClTag);
                SqlParameter par_ClName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (p.ClName == null) par_ClName.Value = DBNull.Value; else par_ClName.Value = p.ClName;
                myCommand.Parameters.Add(par_ClName);
                SqlParameter par_DrugList = new SqlParameter("@DrugList", SqlDbType.NVarChar, 512);
                if (p.DrugList == null) par_DrugList.Value = DBNull.Value; else par_DrugList.Value = p.DrugList;
                myCommand.Parameters.Add(par_DrugList);
                SqlParameter par_ClassContent = new SqlParameter("@ClassContent", SqlDbType.NText);
                if (p.ClassContent == null) par_ClassContent.Value = DBNull.Value; else par_ClassContent.Value = p.ClassContent;
                myCommand.Parameters.Add(par_ClassContent);
                SqlParameter par_ClPictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (p.ClPictureFile == null) par_ClPictureFile.Value = DBNull.Value; else par_ClPictureFile.Value = p.ClPictureFile;
                myCommand.Parameters.Add(par_ClPictureFile);
                SqlParameter par_ClVideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (p.ClVideoFile == null) par_ClVideoFile.Value = DBNull.Value; else par_ClVideoFile.Value = p.ClVideoFile;
                myCommand.Parameters.Add(par_ClVideoFile);
                // Only the edit call receives @IDX; the add procedure is called without it.
                if (p.IDX > 0)
                {
                    SqlParameter par_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    par_IDX.Value = p.IDX;
                    myCommand.Parameters.Add(par_IDX);
                }

                myConnection1.Open();
                myCommand.ExecuteNonQuery();
                myConnection1.Close();

                // For both procedures, the return value is taken as the row's key and becomes the
                // parent key for the children.
                nAdded = (int)parameter.Value;

                if (fChild)
                {

                    if (p.aDrugUsageDrug != null)
                    {
                        p.aDrugUsageDrug.XParent_IDX = nAdded; p.aDrugUsageDrug.EditDB(connStr, fChild, fCheckName);
                    }
                }

                if (iIDX <= 0) iIDX = nAdded;
                // IDX is set only after the children are saved, so the node keeps its stored key
                // for later EditDB calls.
                p.IDX = nAdded;
            }

            // The log line shows the procedure used for the last node, the name of the node the
            // call started on, and the key that is returned.
            Console.WriteLine("DGDrugUsageClass {0} {1}  => {2}", sCmd, ClName, iIDX);
            return iIDX;

        }

        /// <summary>
        /// Deletes each node's row through DrugUsageClassDelete. When fChild is true, the node's
        /// children are deleted first. Returns 0 as soon as a node with IDX of 0 or less is
        /// reached; by then that node's children have already been handled and later siblings are
        /// left alone. Returns 1 after the whole chain.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (DGDrugUsageClass p = this; p != null; p = p.next)
            {
                if (fChild)
                {

                    if (p.aDrugUsageDrug != null)
                    {
                        p.aDrugUsageDrug.DeleteDB(connStr, fChild);
                    }
                }

                if (p.IDX <= 0) return 0;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("DrugUsageClassDelete", myConnection);

                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameter.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameter);

                SqlParameter par_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                par_IDX.Value = p.IDX;
                myCommand.Parameters.Add(par_IDX);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();

            }
            return 1;
        }

        /// <summary>
        /// Builds display text from the key plus the Tag and Name of each current row with that
        /// key. Example: key 12 with Tag "A" and Name "B" gives "12 : A : B"; when no current row
        /// exists, the result is just "12". No field of this instance is changed.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string sOut = iID.ToString() ?? "";
            string sCmd = "SELECT Tag,Name FROM DrugUsageClass WHERE XCurrent=1 AND IDX=" + iID.ToString();

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(sCmd, myConnection);
            myConnection.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) sOut += " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1)) sOut += " : " + myReader.GetString(1);
            }
            myReader.Close();

            myConnection.Close();

            return sOut;
        }


        /// <summary>
        /// Loads the row with this key whatever its current flag. If no row matches, this instance
        /// keeps its earlier values. Always returns 1.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sCmd = "SELECT * FROM DrugUsageClass WHERE IDX=" + iID.ToString();

            GetDBbySql(connStr, sCmd, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads the requested row together with every other row that has the same parent key, so
        /// this instance and its next chain hold the row and its siblings. The IDX != iID term
        /// keeps the requested row from appearing twice.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sCmd = "SELECT * FROM DrugUsageClass WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM DrugUsageClass WHERE XPARENT_IDX IN " +
                          " (SELECT XPARENT_IDX FROM DrugUsageClass WHERE IDX=" + iID.ToString() + ") AND " +
                          "IDX != " + iID.ToString();

            GetDBbySql(connStr, sCmd, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads only current rows under the given parent into this chain, with children as far as
        /// the level limit allows.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sCmd = "SELECT * from DrugUsageClass where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBbySql(connStr, sCmd, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Reads columns by position 0 to 17, so myQuery must return the full DrugUsageClass
        /// columns in table order, as SELECT * does. The first row fills this instance, and each
        /// later row becomes a new node linked after the previous one. With no rows, nothing in
        /// this instance changes.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDrugUsageClass p;

            DGDrugUsageClass aP = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirstDone = 0;
            while (myReader.Read())
            {
                // Reusing this for the first row lets callers keep their own reference as the head
                // of the loaded chain.
                if (iFirstDone == 0) p = this;
                else p = new DGDrugUsageClass();

                iFirstDone++;
                if (aP != null) aP.next = p;

                if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) p.ClTag = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) p.ClName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) p.DrugList = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) p.ClassContent = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) p.ClPictureFile = myReader.GetString(16);
                if (!myReader.IsDBNull(17)) p.ClVideoFile = myReader.GetString(17);

                // A negative maxLevel loads children without limit; otherwise children load while
                // cLevel + 1 < maxLevel. Example: with maxLevel 2, a call at level 0 loads its
                // children at level 1, and those children check 2 < 2 and load nothing further.
                // With maxLevel 1, no children are loaded.
                if ((maxLevel < 0) || ((cLevel + 1) < maxLevel))
                {
                    p.aDrugUsageDrug = new DGDrugUsageDrug();
                    // The children open their own connection while this reader is still open, so
                    // every level of depth holds one more open connection at a time.
                    p.aDrugUsageDrug.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                }


                // aP remembers the previous node so the next row can be linked after it.
                aP = p;
            }
            myReader.Close();

            myConnection.Close();

            return 1;
        }

        /// <summary>
        /// Returns the thirteen header columns that the header loaders read, ending with Name. It
        /// can be used to build a custom query for GetDBHeadbySql.
        /// </summary>
        public string GetDBHeadFields()
        {
            string aStr = "DrugUsageClass.IDX,DrugUsageClass.XSource_IDX,DrugUsageClass.XParent_IDX,DrugUsageClass.XParent_TBL,DrugUsageClass.XParent_OBJ,DrugUsageClass.XCreateTime,DrugUsageClass.XTime,DrugUsageClass.XOwner,DrugUsageClass.XReadPrvg,DrugUsageClass.XWritePrvg,DrugUsageClass.XCurrent,DrugUsageClass.XStatus,DrugUsageClass.Name";
            return aStr;
        }

        /// <summary>
        /// Loads the header columns of one row by key, whatever its current flag, through the
        /// header reader.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sCmd = "SELECT DrugUsageClass.IDX,DrugUsageClass.XSource_IDX,DrugUsageClass.XParent_IDX,DrugUsageClass.XParent_TBL,DrugUsageClass.XParent_OBJ,DrugUsageClass.XCreateTime,DrugUsageClass.XTime,DrugUsageClass.XOwner,DrugUsageClass.XReadPrvg,DrugUsageClass.XWritePrvg,DrugUsageClass.XCurrent,DrugUsageClass.XStatus,DrugUsageClass.Name FROM DrugUsageClass WHERE IDX=" + iID.ToString();

            GetDBHeadbySql(connStr, sCmd, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads the header columns of the current rows under a parent, with child headers as far
        /// as the level limit allows.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sCmd = "SELECT DrugUsageClass.IDX,DrugUsageClass.XSource_IDX,DrugUsageClass.XParent_IDX,DrugUsageClass.XParent_TBL,DrugUsageClass.XParent_OBJ,DrugUsageClass.XCreateTime,DrugUsageClass.XTime,DrugUsageClass.XOwner,DrugUsageClass.XReadPrvg,DrugUsageClass.XWritePrvg,DrugUsageClass.XCurrent,DrugUsageClass.XStatus,DrugUsageClass.Name from DrugUsageClass where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBHeadbySql(connStr, sCmd, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// sFilter is appended straight after the table name and then followed by AND, so it has to
        /// start with its own WHERE clause. Example: " WHERE Name LIKE 'A%'" gives "… from
        /// DrugUsageClass  WHERE Name LIKE 'A%' AND DrugUsageClass.XCurrent = 1". An empty or null
        /// filter keeps only the current rows.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string aStr = "SELECT DrugUsageClass.IDX,DrugUsageClass.XSource_IDX,DrugUsageClass.XParent_IDX,DrugUsageClass.XParent_TBL,DrugUsageClass.XParent_OBJ,DrugUsageClass.XCreateTime,DrugUsageClass.XTime,DrugUsageClass.XOwner,DrugUsageClass.XReadPrvg,DrugUsageClass.XWritePrvg,DrugUsageClass.XCurrent,DrugUsageClass.XStatus,DrugUsageClass.Name from DrugUsageClass ";
            if ((sFilter != null) && (sFilter != "")) aStr += sFilter + " AND DrugUsageClass.XCurrent = 1"; else aStr += " WHERE DrugUsageClass.XCurrent = 1";

            GetDBHeadbySql(connStr, aStr, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// The base query already ends in WHERE XCurrent = 1, so sFilter has to start with a
        /// connector such as "AND …". DISTINCT comes before TOP. Example: IsDistinct true and nMax
        /// 10 give "SELECT  DISTINCT TOP 10 …"; an nMax of 0 or less adds no TOP.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string aStr = "SELECT ";
            if (IsDistinct) aStr += " DISTINCT";
            if (nMax > 0) aStr += " TOP " + nMax.ToString();
            aStr += " DrugUsageClass.IDX,DrugUsageClass.XSource_IDX,DrugUsageClass.XParent_IDX,DrugUsageClass.XParent_TBL,DrugUsageClass.XParent_OBJ,DrugUsageClass.XCreateTime,DrugUsageClass.XTime,DrugUsageClass.XOwner,DrugUsageClass.XReadPrvg,DrugUsageClass.XWritePrvg,DrugUsageClass.XCurrent,DrugUsageClass.XStatus,DrugUsageClass.Name from DrugUsageClass WHERE XCurrent = 1 ";
            if ((sFilter != null) && (sFilter != "")) aStr += sFilter + " AND DrugUsageClass.XCurrent = 1";

            GetDBHeadbySql(connStr, aStr, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Replaces every $HEADFIELDS token in sQuery with the header column list, so the query
        /// returns the columns in the order the header reader expects. A null sQuery throws a
        /// NullReferenceException.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string aStr = sQuery.Replace("$HEADFIELDS", "DrugUsageClass.IDX,DrugUsageClass.XSource_IDX,DrugUsageClass.XParent_IDX,DrugUsageClass.XParent_TBL,DrugUsageClass.XParent_OBJ,DrugUsageClass.XCreateTime,DrugUsageClass.XTime,DrugUsageClass.XOwner,DrugUsageClass.XReadPrvg,DrugUsageClass.XWritePrvg,DrugUsageClass.XCurrent,DrugUsageClass.XStatus,DrugUsageClass.Name");
            GetDBHeadbySql(connStr, aStr, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Reads the thirteen header columns by position. Name is at position 12 here, not 13, so a
        /// full-row query passed to this method would fill the wrong fields. Tag, DrugList,
        /// ClassContent and the file fields keep whatever they held before. Children are loaded
        /// with header queries as well.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDrugUsageClass p;

            DGDrugUsageClass aP = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirstDone = 0;
            while (myReader.Read())
            {
                if (iFirstDone == 0) p = this;
                else p = new DGDrugUsageClass();

                iFirstDone++;
                if (aP != null) aP.next = p;

                if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
                // Adding HeaderOnly marks the node as partly loaded. Code that compares XStatus
                // with the plain stored value has to take this offset into account.
                if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) p.ClName = myReader.GetString(12);

                if ((maxLevel < 0) || ((cLevel + 1) < maxLevel))
                {
                    p.aDrugUsageDrug = new DGDrugUsageDrug();
                    p.aDrugUsageDrug.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                }

                aP = p;
            }
            myReader.Close();

            myConnection.Close();

            return 1;
        }

        /// <summary>
        /// Same header load as the overload above, but each node, including this instance for the
        /// first row, is also added to aList. The list is not cleared, so earlier entries remain.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugUsageClass p;

            DGDrugUsageClass aP = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirstDone = 0;
            while (myReader.Read())
            {
                if (iFirstDone == 0) p = this;
                else p = new DGDrugUsageClass();

                iFirstDone++;
                if (aP != null) aP.next = p;

                if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) p.ClName = myReader.GetString(12);

                if ((maxLevel < 0) || ((cLevel + 1) < maxLevel))
                {
                    p.aDrugUsageDrug = new DGDrugUsageDrug();
                    p.aDrugUsageDrug.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                }

                aList.Add(p);
                aP = p;
            }
            myReader.Close();

            myConnection.Close();

            return 1;
        }

        /// <summary>
        /// Full-row version of the list-collecting reader: each node is linked into the chain and
        /// also added to aList, and the children are loaded with full rows.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugUsageClass p;

            DGDrugUsageClass aP = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirstDone = 0;
            while (myReader.Read())
            {
                if (iFirstDone == 0) p = this;
                else p = new DGDrugUsageClass();

                iFirstDone++;
                if (aP != null) aP.next = p;

                if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) p.ClTag = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) p.ClName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) p.DrugList = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) p.ClassContent = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) p.ClPictureFile = myReader.GetString(16);
                if (!myReader.IsDBNull(17)) p.ClVideoFile = myReader.GetString(17);

                if ((maxLevel < 0) || ((cLevel + 1) < maxLevel))
                {
                    p.aDrugUsageDrug = new DGDrugUsageDrug();
                    p.aDrugUsageDrug.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                }

                aList.Add(p);
                aP = p;
            }
            myReader.Close();

            myConnection.Close();

            return 1;
        }



        /// <summary>
        /// Appends the key of every current row with this name and source to aList, with no parent
        /// filter. The name is passed as a parameter, and a null name is searched as an empty
        /// string. The list is not cleared first.
        /// </summary>
        public void FindByName(string connStr, string sValue, int iSource, ArrayList aList)
        {
            string aStr = "SELECT IDX from DrugUsageClass where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND Name = @Name";

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(aStr, myConnection);
            myCommand.Parameters.AddWithValue("@Name", sValue ?? "");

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
        /// Loads every current row matching name and source into this chain, with the full child
        /// tree because the depth is -1. When no row matches, this instance keeps its IDX, which
        /// for a fresh instance stays 0; CheckNameDB relies on that.
        /// </summary>
        public void FindByName(string connStr, string sValue, int iSource, int iParent)
        {
           // The parent filter is added only for a positive parent key. Single quotes are doubled
           // inside an N'…' literal, so "O'Neil" becomes N'O''Neil'. string.Format receives no
           // placeholders here and returns its text unchanged.
           string aStr = "SELECT * from DrugUsageClass where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + ((iParent > 0) ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "") + " AND Name = N'" + (sValue ?? "").Replace("'", "''") + "'";
           GetDBbySql(connStr, aStr, 0, -1); 
           
        }
        #endregion


        #region Utilities

        /// <summary>
        /// Walks forward and returns the first node whose next is null, which is the tail of the
        /// chain as seen from this node.
        /// </summary>
        public DGDrugUsageClass GetLast()
        {

            for (DGDrugUsageClass p = this; p != null; p = p.next)
            {
                if (p.next == null) return p;
            }

            return null;

        }


        /// <summary>
        /// Copies every field except IDX from the chain bp onto this node and onto new nodes
        /// created for each further source node, with the children deep-copied through
        /// DGDrugUsageDrug.XCopy. This node keeps its own IDX and the new nodes start at 0, so
        /// saving the copy inserts those rows. Returns 0 for a null source, otherwise 1.
        /// </summary>
        public int XCopy(DGDrugUsageClass bp)
        {
            if (bp == null) return 0;

            int iFirstDone = 0;
            DGDrugUsageClass aP = null;
            DGDrugUsageClass p = this;
            DGDrugUsageClass ffp = p;

            for (DGDrugUsageClass q = bp; q != null; q = q.next)
            {
                // Only nodes after the first are created and linked. A one-node source therefore
                // leaves this node's existing next chain in place.
                if (iFirstDone != 0)
                {
                    p = new DGDrugUsageClass();
                    aP.next = p;
                }

                iFirstDone++;
                p.XSource_IDX = q.XSource_IDX;
                p.XParent_IDX = q.XParent_IDX;
                p.XParent_TBL = q.XParent_TBL;
                p.XParent_OBJ = q.XParent_OBJ;
                p.XCreateTime = q.XCreateTime;
                p.XTime = q.XTime;
                p.XOwner = q.XOwner;
                p.XReadPrvg = q.XReadPrvg;
                p.XWritePrvg = q.XWritePrvg;
                p.XCurrent = q.XCurrent;
                p.XStatus = q.XStatus;
                p.ClTag = q.ClTag;
                p.ClName = q.ClName;
                p.DrugList = q.DrugList;
                p.ClassContent = q.ClassContent;
                p.ClPictureFile = q.ClPictureFile;
                p.ClVideoFile = q.ClVideoFile;

                // A source node without children leaves the target's current aDrugUsageDrug as it
                // is, rather than clearing it.
                if (q.aDrugUsageDrug != null)
                {

                    p.aDrugUsageDrug = new DGDrugUsageDrug();
                    p.aDrugUsageDrug.XCopy(q.aDrugUsageDrug);
                }

                aP = p;
            }

            return 1;
        }

        #endregion

        #region String

        /// <summary>
        /// Writes one "Label: value" line per field, each indented by nind spaces. iopt above 0
        /// adds the bookkeeping fields. Children are indented 2 spaces deeper, and siblings follow
        /// after a blank line. Example: IDX 5 with nind 2 starts "  *IDX: 5\r\n". A node with IDX
        /// of 0 or less returns an empty string, which also ends the output for the siblings after
        /// it.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string outStr = "";

            if (IDX <= 0) return outStr;

            string pd = "";
            for (int i = 0; i < nind; i++) pd += " ";

            outStr += pd + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                outStr += pd + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                outStr += pd + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                outStr += pd + "XParent_TBL: " + XParent_TBL + "\r\n";
                outStr += pd + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) outStr += pd + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime != null) outStr += pd + "XTime: " + XTime + "\r\n";
                if (XOwner != null) outStr += pd + "XOwner: " + XOwner + "\r\n";
                outStr += pd + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                outStr += pd + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                outStr += pd + "XCurrent: " + XCurrent.ToString() + "\r\n";
                outStr += pd + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            outStr += pd + "Tag: " + ClTag + "\r\n";
            outStr += pd + "Name: " + ClName + "\r\n";
            outStr += pd + "DrugList: " + DrugList + "\r\n";
            outStr += pd + "ClassContent: " + ClassContent + "\r\n";
            outStr += pd + "PictureFile: " + ClPictureFile + "\r\n";
            outStr += pd + "VideoFile: " + ClVideoFile + "\r\n";

            if (aDrugUsageDrug != null)
            {
                outStr += pd + "DrugUsageDrug:\r\n";
                outStr += aDrugUsageDrug.ToString(nind + 2, iopt);
            }

            // Siblings are written by recursion at the same indent, so the chain length sets the
            // call depth.
            if (next != null) outStr += "\r\n" + next.ToString(nind, iopt);

            return outStr;
        }

        /// <summary>
        /// Writes one paragraph per field, with one &amp;nbsp; per indent step, and links the key
        /// as "DGDrugUsageClass:IDX". Each text value is HTML-encoded. Children are indented by two
        /// more steps and siblings follow at the same indent. An IDX of 0 or less gives an empty
        /// string.
        /// </summary>
        public string ToHTML(int nind)
        {
            string outStr = "";

            if (IDX <= 0) return outStr;

            string pd = "";
            for (int i = 0; i < nind; i++) pd += "&nbsp;";

            outStr += "<P class=\"MsoNormal\"><span>" + pd + "<b>*DrugUsageClass: </b></span><a href=\"DGDrugUsageClass:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            outStr += "<P class=\"MsoNormal\"><span>" + pd + "&nbsp;&nbsp;<b>Tag: </b>" + System.Net.WebUtility.HtmlEncode(ClTag) + "</span></P>";
            outStr += "<P class=\"MsoNormal\"><span>" + pd + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(ClName) + "</span></P>";
            outStr += "<P class=\"MsoNormal\"><span>" + pd + "&nbsp;&nbsp;<b>DrugList: </b>" + System.Net.WebUtility.HtmlEncode(DrugList) + "</span></P>";
            outStr += "<P class=\"MsoNormal\"><span>" + pd + "&nbsp;&nbsp;<b>ClassContent: </b>" + System.Net.WebUtility.HtmlEncode(ClassContent) + "</span></P>";
            outStr += "<P class=\"MsoNormal\"><span>" + pd + "&nbsp;&nbsp;<b>PictureFile: </b>" + System.Net.WebUtility.HtmlEncode(ClPictureFile) + "</span></P>";
            outStr += "<P class=\"MsoNormal\"><span>" + pd + "&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(ClVideoFile) + "</span></P>";

            if (aDrugUsageDrug != null)
            {
                outStr += aDrugUsageDrug.ToHTML(nind + 2);
            }

            if (next != null) outStr += next.ToHTML(nind);

            return outStr;
        }

        /// <summary>
        /// Writes a tagged outline where the key appears in a
        /// "&lt;&lt;IDX@DGDrugUsageClass:IDX&gt;&gt;" marker. Example: IDX 5 with nind 0 gives
        /// "*DrugUsageClass:&lt;&lt;5@DGDrugUsageClass:5&gt;&gt;". The field lines are indented two
        /// spaces past the marker, children two more, and siblings follow at the same indent.
        /// </summary>
        public string ToTagString(int nind)
        {
            string outStr = "";

            if (IDX <= 0) return outStr;

            string pd = "";
            for (int i = 0; i < nind; i++) pd += " ";

            outStr += pd + "*DrugUsageClass:<<" + IDX.ToString() + "@DGDrugUsageClass:" + IDX.ToString() + ">>\r\n";
            outStr += pd + "  Tag: " + ClTag + "\r\n";
            outStr += pd + "  Name: " + ClName + "\r\n";
            outStr += pd + "  DrugList: " + DrugList + "\r\n";
            outStr += pd + "  ClassContent: " + ClassContent + "\r\n";
            outStr += pd + "  PictureFile: " + ClPictureFile + "\r\n";
            outStr += pd + "  VideoFile: " + ClVideoFile + "\r\n";

            if (aDrugUsageDrug != null)
            {
                outStr += aDrugUsageDrug.ToTagString(nind + 2);
            }

            if (next != null) outStr += next.ToTagString(nind);

            return outStr;
        }
        #endregion
    }

}
