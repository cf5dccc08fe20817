/*
 * Maps Drug table rows onto DGDrug objects: each holds one row's columns as public fields plus up
 * to eleven child collections, and further rows hang off next as a singly linked list. Loaders run
 * a query, fill this object from the first row, append new nodes for later rows and recurse into
 * the children until a depth limit. AddDB and EditDB walk the chain through stored procedures,
 * hand each returned key to the children as XParent_IDX and then save them; DeleteDB removes the
 * children before their drug. The four renderers recurse the same way over children and chain.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using Com.Torvilio.XHelper;
namespace Com.Torvilio.Drug
{
    // DGDrug
        
    [Serializable]
    public class DGDrug
    {
        /// <summary>
        /// Database key of the row. A value of 0 or less marks an unsaved node: EditDB then calls
        /// DrugAdd instead of DrugEdit, DeleteDB stops at it, and ToString, ToHTML and ToTagString
        /// render nothing for it or for any node after it.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Scope key for name lookups: both FindByDgName overloads and CheckNameDB match DgName
        /// only among current rows with this XSource_IDX.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Key of the owning DrugSection row. GetParentData and GetParentStr act only when it is
        /// positive, and AddDB and EditDB copy the head node's value onto every node in the chain
        /// before saving.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Table and object names of the parent. AddDB and EditDB fill in DrugSection and
        /// DGDrugSection when either is null or empty, and they write that default back into the
        /// node.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Nullable, so a missing value can be sent as DBNull and skipped by ToXML and ToString.
        /// The constructor and Init set both to the local current time.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        /// <summary>
        /// Read and write privilege levels, copied from MDGVar when the object is created and
        /// passed to the stored procedures as plain integers.
        /// </summary>
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Row currency flag. Every parent, name and filter query here keeps only rows where it
        /// equals 1, while the key loads GetDB, GetDBx and GetDBHead do not filter on it.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Record status. The header loaders add MDGlobal.RecordStatusEnum.HeaderOnly to the stored
        /// value, and AddDB and EditDB send whatever value the field holds at that moment.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// Name used for lookups and display. It is the only descriptive column the header queries
        /// read, and it is sent as NVarChar of length 128.
        /// </summary>
        public string DgName;
        public string DgFrom;
        public string DgPronounce;
        public string DgEnglishName;
        public string DgOrigin;
        public string DgChar;
        public string DgOrgan;
        public string DgWork;
        /// <summary>
        /// Sent as NVarChar of length 1024, like DgVideoFile. The other Dg text columns are
        /// declared as 256 (DgFrom, DgPronounce) or 512 characters.
        /// </summary>
        public string DgPictureFile;
        public string DgVideoFile;
        /// <summary>
        /// Child collections, each the head of its own chain tied to this drug's IDX. Null means
        /// not loaded. The full and header loaders replace each one with a new object when the
        /// depth limit allows, and every walker in this class skips the null ones.
        /// </summary>
        public DGDgApply aDgApply;
        public DGDgRelateDrug aDgRelateDrug;
        public DGDgUsage aDgUsage;
        public DGDgUseNote aDgUseNote;
        public DGDgSpecialChar aDgSpecialChar;
        public DGDgOldArticle aDgOldArticle;
        public DGDgNote aDgNote;
        public DGDgIdUsage aDgIdUsage;
        public DGDgAlias aDgAlias;
        public DGDrugResearch aDrugResearch;
        public DGDrugAssDrug aDrugAssDrug;
        
        /// <summary>
        /// Next drug in the chain, or null at the end. Loaders link nodes in reader order, and
        /// every save, delete, copy and render method walks from the receiving node through this
        /// field.
        /// </summary>
        public DGDrug next;
        /// <summary>
        /// Walks the whole chain starting at this node. For each node, DgOrigin is the only one of
        /// its own text fields that goes through Helper: first RemoveLink, then SetLink with aList.
        /// After that, each non-null child collection gets the same list.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for(DGDrug ap = this; ap != null; ap = ap.next)
            {
                Helper.RemoveLink(ref ap.DgOrigin);
                Helper.SetLink(ref ap.DgOrigin, aList);
                if(ap.aDgApply != null)
                   ap.aDgApply.ResetLink(aList);
                if(ap.aDgRelateDrug != null)
                   ap.aDgRelateDrug.ResetLink(aList);
                if(ap.aDgUsage != null)
                   ap.aDgUsage.ResetLink(aList);
                if(ap.aDgUseNote != null)
                   ap.aDgUseNote.ResetLink(aList);
                if(ap.aDgSpecialChar != null)
                   ap.aDgSpecialChar.ResetLink(aList);
                if(ap.aDgOldArticle != null)
                   ap.aDgOldArticle.ResetLink(aList);
                if(ap.aDgNote != null)
                   ap.aDgNote.ResetLink(aList);
                if(ap.aDgIdUsage != null)
                   ap.aDgIdUsage.ResetLink(aList);
                if(ap.aDgAlias != null)
                   ap.aDgAlias.ResetLink(aList);
                if(ap.aDrugResearch != null)
                   ap.aDrugResearch.ResetLink(aList);
                if(ap.aDrugAssDrug != null)
                   ap.aDrugAssDrug.ResetLink(aList);
            }
        }
        /// <summary>
        /// Parent section object. It stays null until GetParentData loads it, and nothing else in
        /// this class sets it.
        /// </summary>
        public DGDrugSection aParent = null;


        /// <summary>
        /// Stamps a new drug with the current time, the current user and privileges from MDGVar,
        /// the current-row value and the active status, so it can be saved without setting these by
        /// hand.
        /// </summary>
        public DGDrug()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }
        // Init
        public void Init()
        {
            // Repeats the constructor's stamping. Called on a loaded node, it replaces the loaded
            // audit values, including XCreateTime and XStatus, with the current ones.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }
        // GetParentData
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            // A parent key of 0 or less leaves aParent as it was. Otherwise a new DrugSection
            // object is loaded, with cLevel and maxLevel passed on unchanged rather than
            // incremented.
            if(XParent_IDX > 0)
            {
                aParent = new DGDrugSection();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        // GetParentStr
        public string GetParentStr(string connStr)
        {
            if(XParent_IDX > 0)
            {
                DGDrugSection pp = new DGDrugSection();
                // Returns the parent section's display string. The empty string below covers a
                // missing or non-positive parent key.
                return pp.GetDisplayStr(connStr, XParent_IDX);
            }
            return "";
        }

        /// <summary>
        /// Serialises this node and, when iOne is 0, the rest of the chain. sTag wraps the whole
        /// result, and iHead above 0 adds the audit attributes. Both iOne and iHead are passed on
        /// unchanged to every child collection.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string sRet = "";
            // Null and empty tags both mean no wrapper element.
            if(sTag != "" && sTag != null)
            {
                sRet += "<" + sTag + "> ";
            }

            sRet += "<DGDrug> ";
            // The row's own values become attributes of a single DGDrugtop element. The child
            // lists follow it inside the DGDrug element.
            sRet += "<DGDrugtop ";
            sRet += "IDX='"+ IDX.ToString() + "' ";
            // Audit attributes are written only when iHead is above 0. IDX is always written, so a
            // reader can match the element to its row.
            if(iHead > 0)
            {
            sRet += "XSource_IDX='"+ XSource_IDX.ToString() + "' ";
            sRet += "XParent_IDX='"+ XParent_IDX.ToString() + "' ";
            sRet += "XParent_TBL='"+ XParent_TBL + "' ";
            sRet += "XParent_OBJ='"+ XParent_OBJ + "' ";
            if(XCreateTime != null)
            sRet += "XCreateTime='"+ XCreateTime.ToString() + "' ";
            if(XTime != null)
            sRet += "XTime='"+ XTime.ToString() + "' ";
            if(XOwner != null)
            sRet += "XOwner='"+ XOwner + "' ";
            sRet += "XReadPrvg='"+ XReadPrvg.ToString() + "' ";
            sRet += "XWritePrvg='"+ XWritePrvg.ToString() + "' ";
            sRet += "XCurrent='"+ XCurrent.ToString() + "' ";
            sRet += "XStatus='"+ XStatus.ToString() + "' ";
            }
            // Each Dg field is written only when it is not null. It first goes through
            // SecurityElement.Escape, which turns angle brackets, ampersands, quotes and
            // apostrophes into entities, so the value cannot end the single-quoted attribute
            // early.
            if(DgName != null)
            sRet += "DgName='"+ System.Security.SecurityElement.Escape(DgName) + "' ";
            if(DgFrom != null)
            sRet += "DgFrom='"+ System.Security.SecurityElement.Escape(DgFrom) + "' ";
            if(DgPronounce != null)
            sRet += "DgPronounce='"+ System.Security.SecurityElement.Escape(DgPronounce) + "' ";
            if(DgEnglishName != null)
            sRet += "DgEnglishName='"+ System.Security.SecurityElement.Escape(DgEnglishName) + "' ";
            if(DgOrigin != null)
            sRet += "DgOrigin='"+ System.Security.SecurityElement.Escape(DgOrigin) + "' ";
            if(DgChar != null)
            sRet += "DgChar='"+ System.Security.SecurityElement.Escape(DgChar) + "' ";
            if(DgOrgan != null)
            sRet += "DgOrgan='"+ System.Security.SecurityElement.Escape(DgOrgan) + "' ";
            if(DgWork != null)
            sRet += "DgWork='"+ System.Security.SecurityElement.Escape(DgWork) + "' ";
            if(DgPictureFile != null)
            sRet += "DgPictureFile='"+ System.Security.SecurityElement.Escape(DgPictureFile) + "' ";
            if(DgVideoFile != null)
            sRet += "DgVideoFile='"+ System.Security.SecurityElement.Escape(DgVideoFile) + "' ";
            sRet += "/>";
                
            // Each child list is wrapped in its own fixed tag, such as DgApplyList, so a reader
            // sees one element name per collection.
            if(aDgApply != null)
                   sRet += aDgApply.ToXML(iOne, "DgApplyList", iHead);
            if(aDgRelateDrug != null)
                   sRet += aDgRelateDrug.ToXML(iOne, "DgRelateDrugList", iHead);
            if(aDgUsage != null)
                   sRet += aDgUsage.ToXML(iOne, "DgUsageList", iHead);
            if(aDgUseNote != null)
                   sRet += aDgUseNote.ToXML(iOne, "DgUseNoteList", iHead);
            if(aDgSpecialChar != null)
                   sRet += aDgSpecialChar.ToXML(iOne, "DgSpecialCharList", iHead);
            if(aDgOldArticle != null)
                   sRet += aDgOldArticle.ToXML(iOne, "DgOldArticleList", iHead);
            if(aDgNote != null)
                   sRet += aDgNote.ToXML(iOne, "DgNoteList", iHead);
            if(aDgIdUsage != null)
                   sRet += aDgIdUsage.ToXML(iOne, "DgIdUsageList", iHead);
            if(aDgAlias != null)
                   sRet += aDgAlias.ToXML(iOne, "DgAliasList", iHead);
            if(aDrugResearch != null)
                   sRet += aDrugResearch.ToXML(iOne, "DrugResearchList", iHead);
            if(aDrugAssDrug != null)
                   sRet += aDrugAssDrug.ToXML(iOne, "DrugAssDrugList", iHead);
            sRet += "</DGDrug> ";
            // With iOne 0, the following nodes are appended inside this node's wrapper, each
            // rendered with an empty tag and so without a wrapper of its own. For a two-node chain
            // and sTag X, the result is the X opening tag, the first DGDrug element, a space, the
            // second DGDrug element and the X closing tag.
            if(iOne == 0 && next != null)
                sRet += " " + next.ToXML(iOne,"", iHead);

            if(sTag != "" && sTag != null)
            {
                sRet += "</" + sTag + "> ";
            }
            return sRet;
        }

        // AddDB
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            // Inserts every node of the chain with DrugAdd, whatever its current IDX, and returns
            // the first positive key any node received. ret holds the latest procedure return
            // value.
            int ret = 0;
            int ret0 = 0;
            string saction = "";

            DGDrug ap = this;
            // The head's parent key is read once and forced onto every node, so all drugs in one
            // chain end up under the same section.
            int pp = this.XParent_IDX;

            while(ap != null)
            {
                ap.XParent_IDX = pp;

                // Each node gets its own connection, opened just for its ExecuteNonQuery and
                // closed right after it.
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("DrugAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                // DrugAdd's return value is read back after execution and taken as the new row
                // key.
                SqlParameter parameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameter.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameter);

                // The defaults are written into the node itself, so the object shows them after
                // saving.
                if(string.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL = "DrugSection";
                if(string.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ = "DGDrugSection";


                SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                paramXSource_IDX.Value = ap.XSource_IDX;
                myCommand.Parameters.Add(paramXSource_IDX);

                SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                paramXParent_IDX.Value = ap.XParent_IDX;
                myCommand.Parameters.Add(paramXParent_IDX);

                SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                // Every nullable value maps null to DBNull.Value, because SqlClient does not send
                // a parameter whose Value is null, and the procedure would then miss it.
                if(ap.XParent_TBL == null)
                 paramXParent_TBL.Value = DBNull.Value;
                else
                 paramXParent_TBL.Value = ap.XParent_TBL;
                myCommand.Parameters.Add(paramXParent_TBL);

                SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if(ap.XParent_OBJ == null)
                 paramXParent_OBJ.Value = DBNull.Value;
                else
                 paramXParent_OBJ.Value = ap.XParent_OBJ;
                myCommand.Parameters.Add(paramXParent_OBJ);

                // The DateTime parameters take the nullable value directly when it has one.
                SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if(ap.XCreateTime == null)
                 paramXCreateTime.Value = DBNull.Value;
                else
                 paramXCreateTime.Value = ap.XCreateTime;
                myCommand.Parameters.Add(paramXCreateTime);

                SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if(ap.XTime == null)
                 paramXTime.Value = DBNull.Value;
                else
                 paramXTime.Value = ap.XTime;
                myCommand.Parameters.Add(paramXTime);

                SqlParameter paramXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if(ap.XOwner == null)
                 paramXOwner.Value = DBNull.Value;
                else
                 paramXOwner.Value = ap.XOwner;
                myCommand.Parameters.Add(paramXOwner);

                SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                paramXReadPrvg.Value = ap.XReadPrvg;
                myCommand.Parameters.Add(paramXReadPrvg);

                SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                paramXWritePrvg.Value = ap.XWritePrvg;
                myCommand.Parameters.Add(paramXWritePrvg);

                SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                paramXCurrent.Value = ap.XCurrent;
                myCommand.Parameters.Add(paramXCurrent);

                SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                paramXStatus.Value = ap.XStatus;
                myCommand.Parameters.Add(paramXStatus);

                // SqlClient cuts a string longer than the declared 128 characters down to that
                // size instead of failing.
                SqlParameter paramDgName = new SqlParameter("@DgName", SqlDbType.NVarChar, 128);
                if(ap.DgName == null)
                 paramDgName.Value = DBNull.Value;
                else
                 paramDgName.Value = ap.DgName;
                myCommand.Parameters.Add(paramDgName);

                SqlParameter paramDgFrom = new SqlParameter("@DgFrom", SqlDbType.NVarChar, 256);
                if(ap.DgFrom == null)
                 paramDgFrom.Value = DBNull.Value;
                else
                 paramDgFrom.Value = ap.DgFrom;
                myCommand.Parameters.Add(paramDgFrom);

                SqlParameter paramDgPronounce = new SqlParameter("@DgPronounce", SqlDbType.NVarChar, 256);
                if(ap.DgPronounce == null)
                 paramDgPronounce.Value = DBNull.Value;
                else
                 paramDgPronounce.Value = ap.DgPronounce;
                myCommand.Parameters.Add(paramDgPronounce);

                SqlParameter paramDgEnglishName = new SqlParameter("@DgEnglishName", SqlDbType.NVarChar, 512);
                if(ap.DgEnglishName == null)
                 paramDgEnglishName.Value = DBNull.Value;
                else
                 paramDgEnglishName.Value = ap.DgEnglishName;
                myCommand.Parameters.Add(paramDgEnglishName);

                SqlParameter paramDgOrigin = new SqlParameter("@DgOrigin", SqlDbType.NVarChar, 512);
                if(ap.DgOrigin == null)
                 paramDgOrigin.Value = DBNull.Value;
                else
                 paramDgOrigin.Value = ap.DgOrigin;
                myCommand.Parameters.Add(paramDgOrigin);

                SqlParameter paramDgChar = new SqlParameter("@DgChar", SqlDbType.NVarChar, 512);
                if(ap.DgChar == null)
                 paramDgChar.Value = DBNull.Value;
                else
                 paramDgChar.Value = ap.DgChar;
                myCommand.Parameters.Add(paramDgChar);

                SqlParameter paramDgOrgan = new SqlParameter("@DgOrgan", SqlDbType.NVarChar, 512);
                if(ap.DgOrgan == null)
                 paramDgOrgan.Value = DBNull.Value;
                else
                 paramDgOrgan.Value = ap.DgOrgan;
                myCommand.Parameters.Add(paramDgOrgan);

                SqlParameter paramDgWork = new SqlParameter("@DgWork", SqlDbType.NVarChar, 512);
                if(ap.DgWork == null)
                 paramDgWork.Value = DBNull.Value;
                else
                 paramDgWork.Value = ap.DgWork;
                myCommand.Parameters.Add(paramDgWork);

                SqlParameter paramDgPictureFile = new SqlParameter("@DgPictureFile", SqlDbType.NVarChar, 1024);
                if(ap.DgPictureFile == null)
                 paramDgPictureFile.Value = DBNull.Value;
                else
                 paramDgPictureFile.Value = ap.DgPictureFile;
                myCommand.Parameters.Add(paramDgPictureFile);

                SqlParameter paramDgVideoFile = new SqlParameter("@DgVideoFile", SqlDbType.NVarChar, 1024);
                if(ap.DgVideoFile == null)
                 paramDgVideoFile.Value = DBNull.Value;
                else
                 paramDgVideoFile.Value = ap.DgVideoFile;
                myCommand.Parameters.Add(paramDgVideoFile);


                // Open, execute and close run in sequence for each node. An exception from
                // ExecuteNonQuery leaves the loop, so earlier nodes stay inserted and later ones
                // are not attempted.
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();

                // The key is stored in IDX, so a later EditDB call on this object updates the row
                // instead of inserting it again.
                ret = (int) parameter.Value;
                ap.IDX = ret;

                // Children are saved only when fChild is true, each after receiving the new key as
                // XParent_IDX. They are saved through their EditDB, so fCheckName also governs
                // them.
                if(fChild == true)
                {
                    if(ap.aDgApply != null)
                    {
                        ap.aDgApply.XParent_IDX = ret;
                        ap.aDgApply.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgRelateDrug != null)
                    {
                        ap.aDgRelateDrug.XParent_IDX = ret;
                        ap.aDgRelateDrug.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgUsage != null)
                    {
                        ap.aDgUsage.XParent_IDX = ret;
                        ap.aDgUsage.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgUseNote != null)
                    {
                        ap.aDgUseNote.XParent_IDX = ret;
                        ap.aDgUseNote.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgSpecialChar != null)
                    {
                        ap.aDgSpecialChar.XParent_IDX = ret;
                        ap.aDgSpecialChar.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgOldArticle != null)
                    {
                        ap.aDgOldArticle.XParent_IDX = ret;
                        ap.aDgOldArticle.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgNote != null)
                    {
                        ap.aDgNote.XParent_IDX = ret;
                        ap.aDgNote.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgIdUsage != null)
                    {
                        ap.aDgIdUsage.XParent_IDX = ret;
                        ap.aDgIdUsage.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgAlias != null)
                    {
                        ap.aDgAlias.XParent_IDX = ret;
                        ap.aDgAlias.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDrugResearch != null)
                    {
                        ap.aDrugResearch.XParent_IDX = ret;
                        ap.aDrugResearch.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDrugAssDrug != null)
                    {
                        ap.aDrugAssDrug.XParent_IDX = ret;
                        ap.aDrugAssDrug.EditDB(connStr, fChild, fCheckName);
                    }
                }
                // ret0 keeps the first positive key. If DrugAdd returns 0 for the first node and
                // 57 and 58 for the next two, ret0 ends as 57.
                if(ret0 <= 0)
                    ret0 = ret;
                ap = ap.next;
            }
            return ret0;
        }

        // CopyDB
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            // Copies one stored row through the DrugCopy procedure with new XCurrent and XStatus
            // values, and returns the procedure's return value. None of this object's fields are
            // read. A key of 0 or less returns 0 without opening a connection.
            if(iIDX <= 0) return 0;

            SqlConnection myConnection = new SqlConnection(connStr);

            SqlCommand myCommand = new SqlCommand("DrugCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter parameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameter.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(parameter);

            SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            paramIDX.Value = iIDX;
            myCommand.Parameters.Add(paramIDX);

            SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            paramXCurrent.Value = iCurrent;
            myCommand.Parameters.Add(paramXCurrent);

            SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            paramXStatus.Value = iStatus;
            myCommand.Parameters.Add(paramXStatus);

            myConnection.Open();
            myCommand.ExecuteNonQuery();

            // The return value is read after ExecuteNonQuery completes and before the connection
            // is closed.
            int ret = (int) parameter.Value;
            myConnection.Close();
            return ret;
        }
            
        // CheckNameDB
        public int CheckNameDB(string connStr, DGDrug ap)
        {
            // Looks up a current row with the same DgName and XSource_IDX, narrowed to the same
            // parent when XParent_IDX is positive, and returns the first match's IDX or -1. The
            // lookup loads with maxLevel -1, so a match also loads all of its child collections.
            DGDrug pp = new DGDrug();
            pp.FindByDgName(connStr, ap.DgName, ap.XSource_IDX, ap.XParent_IDX);
            if(pp.IDX > 0)
                 return pp.IDX;
            return -1;
        }

        // EditDB
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            // Saves every node in the chain: DrugEdit for nodes with a positive IDX, DrugAdd for
            // the rest, then the children when fChild is set. Returns the first positive key any
            // node received.
            DGDrug ap = this;
            int ret = 0;
            int ret0 = 0;
            string saction = "";

            // As in AddDB, the head's parent key is applied to every node.
            int pp = this.XParent_IDX;

            while(ap != null)
            {
                ap.XParent_IDX = pp;
                // With fCheckName, the node's IDX is replaced by the result of a name lookup. An
                // existing current row with the same name, source and parent is then updated,
                // while a miss yields -1, which selects DrugAdd. Any IDX the node had before is
                // discarded.
                if(fCheckName == true)
                    ap.IDX = CheckNameDB(connStr, ap);

                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection1 = new SqlConnection(connStr);
                // The procedure is chosen per node. saction keeps the last one used, and the
                // console line at the end prints it.
                saction = "DrugAdd";
                if(ap.IDX > 0)
                    saction = "DrugEdit";

                SqlCommand myCommand = new SqlCommand(saction, myConnection1);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter parameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameter.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameter);

                if(string.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL = "DrugSection";
                if(string.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ = "DGDrugSection";


                SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                paramXSource_IDX.Value = ap.XSource_IDX;
                myCommand.Parameters.Add(paramXSource_IDX);

                SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                paramXParent_IDX.Value = ap.XParent_IDX;
                myCommand.Parameters.Add(paramXParent_IDX);

                SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if(ap.XParent_TBL == null)
                 paramXParent_TBL.Value = DBNull.Value;
                else
                 paramXParent_TBL.Value = ap.XParent_TBL;
                myCommand.Parameters.Add(paramXParent_TBL);

                SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if(ap.XParent_OBJ == null)
                 paramXParent_OBJ.Value = DBNull.Value;
                else
                 paramXParent_OBJ.Value = ap.XParent_OBJ;
                myCommand.Parameters.Add(paramXParent_OBJ);

                SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if(ap.XCreateTime == null)
                 paramXCreateTime.Value = DBNull.Value;
                else
                 paramXCreateTime.Value = ap.XCreateTime;
                myCommand.Parameters.Add(paramXCreateTime);

                SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if(ap.XTime == null)
                 paramXTime.Value = DBNull.Value;
                else
                 paramXTime.Value = ap.XTime;
                myCommand.Parameters.Add(paramXTime);

                SqlParameter paramXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if(ap.XOwner == null)
                 paramXOwner.Value = DBNull.Value;
                else
                 paramXOwner.Value = ap.XOwner;
                myCommand.Parameters.Add(paramXOwner);

                SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                paramXReadPrvg.Value = ap.XReadPrvg;
                myCommand.Parameters.Add(paramXReadPrvg);

                SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                paramXWritePrvg.Value = ap.XWritePrvg;
                myCommand.Parameters.Add(paramXWritePrvg);

                SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                paramXCurrent.Value = ap.XCurrent;
                myCommand.Parameters.Add(paramXCurrent);

                SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                paramXStatus.Value = ap.XStatus;
                myCommand.Parameters.Add(paramXStatus);

                SqlParameter paramDgName = new SqlParameter("@DgName", SqlDbType.NVarChar, 128);
                if(ap.DgName == null)
                 paramDgName.Value = DBNull.Value;
                else
                 paramDgName.Value = ap.DgName;
                myCommand.Parameters.Add(paramDgName);

                SqlParameter paramDgFrom = new SqlParameter("@DgFrom", SqlDbType.NVarChar, 256);
                if(ap.DgFrom == null)
                 paramDgFrom.Value = DBNull.Value;
                else
                 paramDgFrom.Value = ap.DgFrom;
                myCommand.Parameters.Add(paramDgFrom);

                SqlParameter paramDgPronounce = new SqlParameter("@DgPronounce", SqlDbType.NVarChar, 256);
                if(ap.DgPronounce == null)
                 paramDgPronounce.Value = DBNull.Value;
                else
                 paramDgPronounce.Value = ap.DgPronounce;
                myCommand.Parameters.Add(paramDgPronounce);

                SqlParameter paramDgEnglishName = new SqlParameter("@DgEnglishName", SqlDbType.NVarChar, 512);
                if(ap.DgEnglishName == null)
                 paramDgEnglishName.Value = DBNull.Value;
                else
                 paramDgEnglishName.Value = ap.DgEnglishName;
                myCommand.Parameters.Add(paramDgEnglishName);

                SqlParameter paramDgOrigin = new SqlParameter("@DgOrigin", SqlDbType.NVarChar, 512);
                if(ap.DgOrigin == null)
                 paramDgOrigin.Value = DBNull.Value;
                else
                 paramDgOrigin.Value = ap.DgOrigin;
                myCommand.Parameters.Add(paramDgOrigin);

                SqlParameter paramDgChar = new SqlParameter("@DgChar", SqlDbType.NVarChar, 512);
                if(ap.DgChar == null)
                 paramDgChar.Value = DBNull.Value;
                else
                 paramDgChar.Value = ap.DgChar;
                myCommand.Parameters.Add(paramDgChar);

                SqlParameter paramDgOrgan = new SqlParameter("@DgOrgan", SqlDbType.NVarChar, 512);
                if(ap.DgOrgan == null)
                 paramDgOrgan.Value = DBNull.Value;
                else
                 paramDgOrgan.Value = ap.DgOrgan;
                myCommand.Parameters.Add(paramDgOrgan);

                SqlParameter paramDgWork = new SqlParameter("@DgWork", SqlDbType.NVarChar, 512);
                if(ap.DgWork == null)
                 paramDgWork.Value = DBNull.Value;
                else
                 paramDgWork.Value = ap.DgWork;
                myCommand.Parameters.Add(paramDgWork);

                SqlParameter paramDgPictureFile = new SqlParameter("@DgPictureFile", SqlDbType.NVarChar, 1024);
                if(ap.DgPictureFile == null)
                 paramDgPictureFile.Value = DBNull.Value;
                else
                 paramDgPictureFile.Value = ap.DgPictureFile;
                myCommand.Parameters.Add(paramDgPictureFile);

                SqlParameter paramDgVideoFile = new SqlParameter("@DgVideoFile", SqlDbType.NVarChar, 1024);
                if(ap.DgVideoFile == null)
                 paramDgVideoFile.Value = DBNull.Value;
                else
                 paramDgVideoFile.Value = ap.DgVideoFile;
                myCommand.Parameters.Add(paramDgVideoFile);



                // @IDX is added only for DrugEdit. DrugAdd receives the same parameter set without
                // it.
                if(ap.IDX > 0)
                {
                    SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    paramIDX.Value = ap.IDX;
                    myCommand.Parameters.Add(paramIDX);
                }

                myConnection1.Open();
                myCommand.ExecuteNonQuery();
                myConnection1.Close();

                // For both procedures the return value is taken as the row key, and it is the
                // value the children receive as their parent.
                ret = (int) parameter.Value;

                if(fChild == true)
                {
                    if(ap.aDgApply != null)
                    {
                        ap.aDgApply.XParent_IDX = ret;
                        ap.aDgApply.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgRelateDrug != null)
                    {
                        ap.aDgRelateDrug.XParent_IDX = ret;
                        ap.aDgRelateDrug.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgUsage != null)
                    {
                        ap.aDgUsage.XParent_IDX = ret;
                        ap.aDgUsage.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgUseNote != null)
                    {
                        ap.aDgUseNote.XParent_IDX = ret;
                        ap.aDgUseNote.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgSpecialChar != null)
                    {
                        ap.aDgSpecialChar.XParent_IDX = ret;
                        ap.aDgSpecialChar.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgOldArticle != null)
                    {
                        ap.aDgOldArticle.XParent_IDX = ret;
                        ap.aDgOldArticle.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgNote != null)
                    {
                        ap.aDgNote.XParent_IDX = ret;
                        ap.aDgNote.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgIdUsage != null)
                    {
                        ap.aDgIdUsage.XParent_IDX = ret;
                        ap.aDgIdUsage.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDgAlias != null)
                    {
                        ap.aDgAlias.XParent_IDX = ret;
                        ap.aDgAlias.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDrugResearch != null)
                    {
                        ap.aDrugResearch.XParent_IDX = ret;
                        ap.aDrugResearch.EditDB(connStr, fChild, fCheckName);
                    }
                    if(ap.aDrugAssDrug != null)
                    {
                        ap.aDrugAssDrug.XParent_IDX = ret;
                        ap.aDrugAssDrug.EditDB(connStr, fChild, fCheckName);
                    }
                }
                // Same first-positive rule as in AddDB.
                if(ret0 <= 0)
                    ret0 = ret;
                // Storing the key here means a node inserted through DrugAdd is treated as
                // existing on the next EditDB call.
                ap.IDX = ret;
                ap = ap.next;
            }
            // Logs the last procedure name, the head node's DgName and the returned key to the
            // console.
            Console.WriteLine("DGDrug {0} {1}  => {2}", saction, DgName, ret0);
            return ret0;
        }
        // DeleteDB
        public int DeleteDB(string connStr, bool fChild)
        {
            // Deletes the chain node by node with DrugDelete. When fChild is true, each node's
            // child collections are passed to their DeleteDB before the drug's own row is removed.
            DGDrug ap = this;
            while(ap != null)
            {
                if(fChild == true)
                {
                    if(ap.aDgApply != null)
                    {
                        ap.aDgApply.DeleteDB(connStr, fChild);
                    }
                    if(ap.aDgRelateDrug != null)
                    {
                        ap.aDgRelateDrug.DeleteDB(connStr, fChild);
                    }
                    if(ap.aDgUsage != null)
                    {
                        ap.aDgUsage.DeleteDB(connStr, fChild);
                    }
                    if(ap.aDgUseNote != null)
                    {
                        ap.aDgUseNote.DeleteDB(connStr, fChild);
                    }
                    if(ap.aDgSpecialChar != null)
                    {
                        ap.aDgSpecialChar.DeleteDB(connStr, fChild);
                    }
                    if(ap.aDgOldArticle != null)
                    {
                        ap.aDgOldArticle.DeleteDB(connStr, fChild);
                    }
                    if(ap.aDgNote != null)
                    {
                        ap.aDgNote.DeleteDB(connStr, fChild);
                    }
                    if(ap.aDgIdUsage != null)
                    {
                        ap.aDgIdUsage.DeleteDB(connStr, fChild);
                    }
                    if(ap.aDgAlias != null)
                    {
                        ap.aDgAlias.DeleteDB(connStr, fChild);
                    }
                    if(ap.aDrugResearch != null)
                    {
                        ap.aDrugResearch.DeleteDB(connStr, fChild);
                    }
                    if(ap.aDrugAssDrug != null)
                    {
                        ap.aDrugAssDrug.DeleteDB(connStr, fChild);
                    }
                }
                // A node with IDX 0 or less ends the walk with result 0. Its children have already
                // been passed to DeleteDB by then, and later nodes are not touched.
                if(ap.IDX <= 0) return 0;

                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("DrugDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter parameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameter.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameter);

                SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                paramIDX.Value = ap.IDX;
                myCommand.Parameters.Add(paramIDX);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                ap = ap.next;
            }
            // A result of 1 means every node in the chain reached DrugDelete.
            return 1;
        }

        // GetDisplayStr
        public string GetDisplayStr(string connStr, int iID)
        {
            // Starts with the key as text, then appends " : " and DgName for each current row
            // found. Key 42 with a stored name gives 42, the separator and that name. A missing or
            // non-current row gives just 42.
            string sRet = iID.ToString() != null ? iID.ToString() : "";
            // The key is an int, so concatenating it into the query adds only digits.
            string myQuery = "SELECT DgName FROM Drug WHERE XCurrent=1 AND IDX=" + iID.ToString();

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
            {
                if(!myReader.IsDBNull(0))
                 sRet = sRet + " : " + myReader.GetString(0);
            }
            myReader.Close();
            myConnection.Close();

            return sRet;
        }

        // GetDB
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Loads one row by key into this object, with children down to maxLevel, whether or
            // not the row is current. No matching row leaves the object as it was, and the result
            // is 1 in either case.
            string myQuery = "SELECT * FROM Drug WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        // GetDBx
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Loads the requested row together with every other row sharing its XParent_IDX,
            // current or not, into this chain. The IDX != condition keeps the requested row from
            // appearing twice.
            string myQuery = "SELECT * FROM Drug WHERE IDX=" + iID.ToString();
            myQuery += " UNION ALL SELECT * FROM Drug WHERE XPARENT_IDX IN ";
            myQuery += " (SELECT XPARENT_IDX FROM Drug WHERE IDX=" + iID.ToString();
            myQuery += ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        
        // GetDBbyPar
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            // Loads the current drugs of one section, filling this object with the first and
            // chaining the rest behind it.
            string myQuery = "SELECT * from Drug where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1"; 
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        // GetDBbySql
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            // Runs a full-row query and reads columns by position 0 to 21, so the query must
            // return the Drug columns in exactly this order. The callers here use SELECT * from
            // Drug for that.
            DGDrug lp;
            DGDrug lp0 = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int ii = 0;
            while (myReader.Read())
            {
                // The first row fills this object, so callers keep their reference as the chain
                // head. Each later row gets a new node linked after the previous one, and
                // this.next is assigned only when a second row arrives.
                if(ii == 0)
                 lp = this;
                else
                 lp = new DGDrug();
                ii++;
                if(lp0 != null)
                 lp0.next = lp;
            // A NULL column leaves the field at its current value. For a fresh node that is the
            // constructor's default, including the stamped times and owner.
            if(!myReader.IsDBNull(0))
             lp.IDX = myReader.GetInt32(0);
            if(!myReader.IsDBNull(1))
             lp.XSource_IDX = myReader.GetInt32(1);
            if(!myReader.IsDBNull(2))
             lp.XParent_IDX = myReader.GetInt32(2);
            if(!myReader.IsDBNull(3))
             lp.XParent_TBL = myReader.GetString(3);
            if(!myReader.IsDBNull(4))
             lp.XParent_OBJ = myReader.GetString(4);
            if(!myReader.IsDBNull(5))
             lp.XCreateTime = myReader.GetDateTime(5);
            if(!myReader.IsDBNull(6))
             lp.XTime = myReader.GetDateTime(6);
            if(!myReader.IsDBNull(7))
             lp.XOwner = myReader.GetString(7);
            if(!myReader.IsDBNull(8))
             lp.XReadPrvg = myReader.GetInt32(8);
            if(!myReader.IsDBNull(9))
             lp.XWritePrvg = myReader.GetInt32(9);
            if(!myReader.IsDBNull(10))
             lp.XCurrent = myReader.GetInt32(10);
            if(!myReader.IsDBNull(11))
             lp.XStatus = myReader.GetInt32(11);
            if(!myReader.IsDBNull(12))
             lp.DgName = myReader.GetString(12);
            if(!myReader.IsDBNull(13))
             lp.DgFrom = myReader.GetString(13);
            if(!myReader.IsDBNull(14))
             lp.DgPronounce = myReader.GetString(14);
            if(!myReader.IsDBNull(15))
             lp.DgEnglishName = myReader.GetString(15);
            if(!myReader.IsDBNull(16))
             lp.DgOrigin = myReader.GetString(16);
            if(!myReader.IsDBNull(17))
             lp.DgChar = myReader.GetString(17);
            if(!myReader.IsDBNull(18))
             lp.DgOrgan = myReader.GetString(18);
            if(!myReader.IsDBNull(19))
             lp.DgWork = myReader.GetString(19);
            if(!myReader.IsDBNull(20))
             lp.DgPictureFile = myReader.GetString(20);
            if(!myReader.IsDBNull(21))
             lp.DgVideoFile = myReader.GetString(21);

                // Depth rule: a negative maxLevel loads children without limit; otherwise children
                // are loaded only while cLevel+1 is below maxLevel. With cLevel 0, maxLevel 1
                // loads the drug alone, and maxLevel 2 loads its child collections with cLevel 1.
                if(maxLevel < 0 || (cLevel+1) < maxLevel)
                {
                    // Each collection is replaced with a new object before loading, so children
                    // from an earlier load are dropped even when the new query finds none.
                    lp.aDgApply = new DGDgApply();
                    lp.aDgApply.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgRelateDrug = new DGDgRelateDrug();
                    lp.aDgRelateDrug.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgUsage = new DGDgUsage();
                    lp.aDgUsage.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgUseNote = new DGDgUseNote();
                    lp.aDgUseNote.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgSpecialChar = new DGDgSpecialChar();
                    lp.aDgSpecialChar.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgOldArticle = new DGDgOldArticle();
                    lp.aDgOldArticle.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgNote = new DGDgNote();
                    lp.aDgNote.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgIdUsage = new DGDgIdUsage();
                    lp.aDgIdUsage.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgAlias = new DGDgAlias();
                    lp.aDgAlias.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDrugResearch = new DGDrugResearch();
                    lp.aDrugResearch.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDrugAssDrug = new DGDrugAssDrug();
                    lp.aDrugAssDrug.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                }
                // lp0 remembers the node just filled, so the next row can be linked behind it.
                lp0 = lp;
            }
            myReader.Close();
            myConnection.Close();

            return 1;
        }
        // GetDBHeadFields
        public string GetDBHeadFields()
        {
            // Column list for the header queries, in the order GetDBHeadbySql reads them: the
            // twelve key, link and audit columns followed by DgName.
            return "Drug.IDX,Drug.XSource_IDX,Drug.XParent_IDX,Drug.XParent_TBL,Drug.XParent_OBJ,Drug.XCreateTime,Drug.XTime,Drug.XOwner,Drug.XReadPrvg,Drug.XWritePrvg,Drug.XCurrent,Drug.XStatus,Drug.DgName";
        }

        // GetDBHead
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Header load by key: only the 13 header columns are read, without the XCurrent
            // filter, and children are loaded through their header loaders.
            string myQuery = "SELECT Drug.IDX,Drug.XSource_IDX,Drug.XParent_IDX,Drug.XParent_TBL,Drug.XParent_OBJ,Drug.XCreateTime,Drug.XTime,Drug.XOwner,Drug.XReadPrvg,Drug.XWritePrvg,Drug.XCurrent,Drug.XStatus,Drug.DgName FROM Drug WHERE IDX=" + iID.ToString();

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        // GetDBHeadbyPar
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            // Header load of the current drugs of one section.
            string myQuery = "SELECT Drug.IDX,Drug.XSource_IDX,Drug.XParent_IDX,Drug.XParent_TBL,Drug.XParent_OBJ,Drug.XCreateTime,Drug.XTime,Drug.XOwner,Drug.XReadPrvg,Drug.XWritePrvg,Drug.XCurrent,Drug.XStatus,Drug.DgName from Drug where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        // GetDBHeadbyFilter
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT Drug.IDX,Drug.XSource_IDX,Drug.XParent_IDX,Drug.XParent_TBL,Drug.XParent_OBJ,Drug.XCreateTime,Drug.XTime,Drug.XOwner,Drug.XReadPrvg,Drug.XWritePrvg,Drug.XCurrent,Drug.XStatus,Drug.DgName from Drug ";
            // sFilter is appended straight after "from Drug " and followed by " AND Drug.XCurrent
            // = 1", so it must be a complete WHERE clause. For example, "WHERE Drug.DgName = N'A'"
            // gives "from Drug WHERE Drug.DgName = N'A' AND Drug.XCurrent = 1". A filter
            // containing OR needs its own parentheses, because AND binds tighter.
            if(sFilter != null && sFilter != "")
                myQuery += sFilter + " AND Drug.XCurrent = 1";
            else
               myQuery += " WHERE Drug.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        // GetDBHeadbyFilterX
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            // Same as GetDBHeadbyFilter, with optional DISTINCT and TOP. IsDistinct true and nMax
            // 20 give SELECT, DISTINCT, TOP 20 and the column list, in that order. An nMax of 0 or
            // less adds no row limit.
            string myQuery = "SELECT ";
            if(IsDistinct)
                myQuery += " DISTINCT";
            if(nMax > 0)
                  myQuery += " TOP " + nMax.ToString();
            myQuery += " Drug.IDX,Drug.XSource_IDX,Drug.XParent_IDX,Drug.XParent_TBL,Drug.XParent_OBJ,Drug.XCreateTime,"+
                "Drug.XTime,Drug.XOwner,Drug.XReadPrvg,Drug.XWritePrvg,Drug.XCurrent,Drug.XStatus,Drug.DgName from Drug ";
            if(sFilter != null && sFilter != "")
                myQuery += sFilter + " AND Drug.XCurrent = 1";
            else
               myQuery += " WHERE Drug.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        // GetDBHeadbySqlX
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            // Every $HEADFIELDS in the caller's query is replaced by the 13 header columns, so the
            // placeholder belongs where a select list goes. A query without it runs unchanged and
            // must then return those columns in the same order itself.
            string myQuery = sQuery.Replace("$HEADFIELDS", "Drug.IDX,Drug.XSource_IDX,"+
               "Drug.XParent_IDX,Drug.XParent_TBL,Drug.XParent_OBJ,Drug.XCreateTime,Drug.XTime,Drug.XOwner,Drug.XReadPrvg,Drug.XWritePrvg,"+
               "Drug.XCurrent,Drug.XStatus,Drug.DgName");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        // GetDBHeadbySql
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            // Header counterpart of GetDBbySql. It reads only columns 0 to 12 and leaves DgFrom
            // through DgVideoFile untouched, and the same first-row and linking rules apply.
            DGDrug lp;
            DGDrug lp0 = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int ii = 0;
            while (myReader.Read())
            {
                if(ii == 0)
                 lp = this;
                else
                 lp = new DGDrug();
                ii++;
                if(lp0 != null)
                 lp0.next = lp;
            if(!myReader.IsDBNull(0))
             lp.IDX = myReader.GetInt32(0);
            if(!myReader.IsDBNull(1))
             lp.XSource_IDX = myReader.GetInt32(1);
            if(!myReader.IsDBNull(2))
             lp.XParent_IDX = myReader.GetInt32(2);
            if(!myReader.IsDBNull(3))
             lp.XParent_TBL = myReader.GetString(3);
            if(!myReader.IsDBNull(4))
             lp.XParent_OBJ = myReader.GetString(4);
            if(!myReader.IsDBNull(5))
             lp.XCreateTime = myReader.GetDateTime(5);
            if(!myReader.IsDBNull(6))
             lp.XTime = myReader.GetDateTime(6);
            if(!myReader.IsDBNull(7))
             lp.XOwner = myReader.GetString(7);
            if(!myReader.IsDBNull(8))
             lp.XReadPrvg = myReader.GetInt32(8);
            if(!myReader.IsDBNull(9))
             lp.XWritePrvg = myReader.GetInt32(9);
            if(!myReader.IsDBNull(10))
             lp.XCurrent = myReader.GetInt32(10);
            if(!myReader.IsDBNull(11))
             lp.XStatus = myReader.GetInt32(11)+(int)MDGlobal.RecordStatusEnum.HeaderOnly;
            if(!myReader.IsDBNull(12))
             lp.DgName = myReader.GetString(12);

                // Same depth rule as in GetDBbySql, but children are loaded through their
                // GetDBHeadbyPar, so they are header-only as well.
                if(maxLevel < 0 || (cLevel+1) < maxLevel)
                {
                    lp.aDgApply = new DGDgApply();
                    lp.aDgApply.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgRelateDrug = new DGDgRelateDrug();
                    lp.aDgRelateDrug.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgUsage = new DGDgUsage();
                    lp.aDgUsage.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgUseNote = new DGDgUseNote();
                    lp.aDgUseNote.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgSpecialChar = new DGDgSpecialChar();
                    lp.aDgSpecialChar.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgOldArticle = new DGDgOldArticle();
                    lp.aDgOldArticle.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgNote = new DGDgNote();
                    lp.aDgNote.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgIdUsage = new DGDgIdUsage();
                    lp.aDgIdUsage.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgAlias = new DGDgAlias();
                    lp.aDgAlias.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDrugResearch = new DGDrugResearch();
                    lp.aDrugResearch.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDrugAssDrug = new DGDrugAssDrug();
                    lp.aDrugAssDrug.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                }
                lp0 = lp;
                }
            myReader.Close();
            myConnection.Close();

            return 1;
        }

        // GetDBHeadbySql
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrug lp;
            DGDrug lp0 = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int ii = 0;
            while (myReader.Read())
            {
                if(ii == 0)
                 lp = this;
                else
                 lp = new DGDrug();
                ii++;
                if(lp0 != null)
                 lp0.next = lp;
            if(!myReader.IsDBNull(0))
             lp.IDX = myReader.GetInt32(0);
            if(!myReader.IsDBNull(1))
             lp.XSource_IDX = myReader.GetInt32(1);
            if(!myReader.IsDBNull(2))
             lp.XParent_IDX = myReader.GetInt32(2);
            if(!myReader.IsDBNull(3))
             lp.XParent_TBL = myReader.GetString(3);
            if(!myReader.IsDBNull(4))
             lp.XParent_OBJ = myReader.GetString(4);
            if(!myReader.IsDBNull(5))
             lp.XCreateTime = myReader.GetDateTime(5);
            if(!myReader.IsDBNull(6))
             lp.XTime = myReader.GetDateTime(6);
            if(!myReader.IsDBNull(7))
             lp.XOwner = myReader.GetString(7);
            if(!myReader.IsDBNull(8))
             lp.XReadPrvg = myReader.GetInt32(8);
            if(!myReader.IsDBNull(9))
             lp.XWritePrvg = myReader.GetInt32(9);
            if(!myReader.IsDBNull(10))
             lp.XCurrent = myReader.GetInt32(10);
            if(!myReader.IsDBNull(11))
             lp.XStatus = myReader.GetInt32(11)+(int)MDGlobal.RecordStatusEnum.HeaderOnly;
            if(!myReader.IsDBNull(12))
             lp.DgName = myReader.GetString(12);

                if(maxLevel < 0 || (cLevel+1) < maxLevel)
                {
                    lp.aDgApply = new DGDgApply();
                    lp.aDgApply.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgRelateDrug = new DGDgRelateDrug();
                    lp.aDgRelateDrug.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgUsage = new DGDgUsage();
                    lp.aDgUsage.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgUseNote = new DGDgUseNote();
                    lp.aDgUseNote.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgSpecialChar = new DGDgSpecialChar();
                    lp.aDgSpecialChar.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgOldArticle = new DGDgOldArticle();
                    lp.aDgOldArticle.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgNote = new DGDgNote();
                    lp.aDgNote.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgIdUsage = new DGDgIdUsage();
                    lp.aDgIdUsage.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgAlias = new DGDgAlias();
                    lp.aDgAlias.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDrugResearch = new DGDrugResearch();
                    lp.aDrugResearch.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDrugAssDrug = new DGDrugAssDrug();
                    lp.aDrugAssDrug.GetDBHeadbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                }
                // Each node is added after its children are loaded, so a list entry is complete by
                // the time the loop moves on.
                aList.Add(lp);
                lp0 = lp;
                }
            myReader.Close();
            myConnection.Close();

            return 1;
        }

        // GetDBbySql
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            // Full-row version with a flat list: the same column reading and depth rule as
            // GetDBbySql, and aList receives each drug node.
            DGDrug lp;
            DGDrug lp0 = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int ii = 0;
            while (myReader.Read())
            {
                if(ii == 0)
                 lp = this;
                else
                 lp = new DGDrug();
                ii++;
                if(lp0 != null)
                 lp0.next = lp;
            if(!myReader.IsDBNull(0))
             lp.IDX = myReader.GetInt32(0);
            if(!myReader.IsDBNull(1))
             lp.XSource_IDX = myReader.GetInt32(1);
            if(!myReader.IsDBNull(2))
             lp.XParent_IDX = myReader.GetInt32(2);
            if(!myReader.IsDBNull(3))
             lp.XParent_TBL = myReader.GetString(3);
            if(!myReader.IsDBNull(4))
             lp.XParent_OBJ = myReader.GetString(4);
            if(!myReader.IsDBNull(5))
             lp.XCreateTime = myReader.GetDateTime(5);
            if(!myReader.IsDBNull(6))
             lp.XTime = myReader.GetDateTime(6);
            if(!myReader.IsDBNull(7))
             lp.XOwner = myReader.GetString(7);
            if(!myReader.IsDBNull(8))
             lp.XReadPrvg = myReader.GetInt32(8);
            if(!myReader.IsDBNull(9))
             lp.XWritePrvg = myReader.GetInt32(9);
            if(!myReader.IsDBNull(10))
             lp.XCurrent = myReader.GetInt32(10);
            // Unlike the header loaders, this loader stores the status exactly as read.
            if(!myReader.IsDBNull(11))
             lp.XStatus = myReader.GetInt32(11);
            if(!myReader.IsDBNull(12))
             lp.DgName = myReader.GetString(12);
            if(!myReader.IsDBNull(13))
             lp.DgFrom = myReader.GetString(13);
            if(!myReader.IsDBNull(14))
             lp.DgPronounce = myReader.GetString(14);
            if(!myReader.IsDBNull(15))
             lp.DgEnglishName = myReader.GetString(15);
            if(!myReader.IsDBNull(16))
             lp.DgOrigin = myReader.GetString(16);
            if(!myReader.IsDBNull(17))
             lp.DgChar = myReader.GetString(17);
            if(!myReader.IsDBNull(18))
             lp.DgOrgan = myReader.GetString(18);
            if(!myReader.IsDBNull(19))
             lp.DgWork = myReader.GetString(19);
            if(!myReader.IsDBNull(20))
             lp.DgPictureFile = myReader.GetString(20);
            if(!myReader.IsDBNull(21))
             lp.DgVideoFile = myReader.GetString(21);

                if(maxLevel < 0 || (cLevel+1) < maxLevel)
                {
                    lp.aDgApply = new DGDgApply();
                    lp.aDgApply.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgRelateDrug = new DGDgRelateDrug();
                    lp.aDgRelateDrug.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgUsage = new DGDgUsage();
                    lp.aDgUsage.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgUseNote = new DGDgUseNote();
                    lp.aDgUseNote.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgSpecialChar = new DGDgSpecialChar();
                    lp.aDgSpecialChar.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgOldArticle = new DGDgOldArticle();
                    lp.aDgOldArticle.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgNote = new DGDgNote();
                    lp.aDgNote.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgIdUsage = new DGDgIdUsage();
                    lp.aDgIdUsage.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDgAlias = new DGDgAlias();
                    lp.aDgAlias.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDrugResearch = new DGDrugResearch();
                    lp.aDrugResearch.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                    lp.aDrugAssDrug = new DGDrugAssDrug();
                    lp.aDrugAssDrug.GetDBbyPar(connStr, lp.IDX, (cLevel + 1), maxLevel);
                }
                aList.Add(lp);
                lp0 = lp;
            }
            myReader.Close();
            myConnection.Close();

            return 1;
        }

        /// <summary>
        /// Collects the keys of current rows with this name and source into aList, without touching
        /// this object and without a parent filter. The name is sent as a parameter of length 128,
        /// and a null name is sent as an empty string.
        /// </summary>
        public void FindByDgName(string connStr, string sValue, int iSource, ArrayList aList)
        {
            string myQuery = "SELECT IDX from Drug where XCurrent = 1 AND XSource_IDX="+iSource.ToString()+" AND DgName = @DgName";

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myCommand.Parameters.Add(new SqlParameter("@DgName", SqlDbType.NVarChar, 128)).Value = sValue ?? "";
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                // Keys are added as boxed ints after whatever the list already holds.
                if(!myReader.IsDBNull(0))
                  aList.Add(myReader.GetInt32(0));
            }
            myReader.Close();
            myConnection.Close();
        }

        public void FindByDgName(string connStr, string sValue, int iSource, int iParent)
        {
            // Builds the name match as an N-prefixed Unicode literal with each apostrophe doubled,
            // so a name with one apostrophe is sent with two there and still reads as one value. A
            // positive iParent adds an XParent_IDX condition, and a null name becomes the empty
            // string.
            string myQuery = "SELECT * from Drug where XCurrent = 1 AND XSource_IDX="+iSource.ToString()+ (iParent>0?string.Format(" AND XParent_IDX={0}",iParent.ToString()):"")+ " AND DgName = N'" + (sValue ?? "").Replace("'", "''") + "'";
            // Loads the matches into this chain at full depth (cLevel 0, maxLevel -1). CheckNameDB
            // reads the first match's IDX from that load.
            GetDBbySql(connStr, myQuery, 0, -1);
        }

        // GetLast
        public DGDrug GetLast()
        {
            // Follows next to the last node and returns it. For a single node, that is this
            // object.
            DGDrug ap = this;
            while(ap != null)
            {
                if(ap.next == null)
                    return ap;
                ap = ap.next;
            }
            return null;
        }
        // XCopy
        public int XCopy(DGDrug bp)
        {
            // Copies a whole source chain into this one. The first source node goes into this
            // object, and later ones go into new nodes linked behind it. A null source returns 0
            // and changes nothing; otherwise the result is 1.
            if(bp == null) return 0;

            int ii = 0;
            // cp0 is the last target node written, and the next new node is linked from it.
            DGDrug cp0 = null;
            DGDrug ap = this;
            DGDrug ap0 = ap;
            DGDrug lp;
            lp = bp;
            while(lp != null)
            {
                if(ii != 0)
                {
                    ap = new DGDrug();
                    cp0.next = ap;
                }
                ii++;

                // IDX is not copied: this object keeps its own key, and appended nodes start at 0,
                // so EditDB inserts them unless a name check finds a match. The constructor stamps
                // on new nodes are overwritten by the copied audit values.
                ap.XSource_IDX = lp.XSource_IDX;
                ap.XParent_IDX = lp.XParent_IDX;
                ap.XParent_TBL = lp.XParent_TBL;
                ap.XParent_OBJ = lp.XParent_OBJ;
                ap.XCreateTime = lp.XCreateTime;
                ap.XTime = lp.XTime;
                ap.XOwner = lp.XOwner;
                ap.XReadPrvg = lp.XReadPrvg;
                ap.XWritePrvg = lp.XWritePrvg;
                ap.XCurrent = lp.XCurrent;
                ap.XStatus = lp.XStatus;
                ap.DgName = lp.DgName;
                ap.DgFrom = lp.DgFrom;
                ap.DgPronounce = lp.DgPronounce;
                ap.DgEnglishName = lp.DgEnglishName;
                ap.DgOrigin = lp.DgOrigin;
                ap.DgChar = lp.DgChar;
                ap.DgOrgan = lp.DgOrgan;
                ap.DgWork = lp.DgWork;
                ap.DgPictureFile = lp.DgPictureFile;
                ap.DgVideoFile = lp.DgVideoFile;
                // Each non-null child collection is rebuilt as a new object filled through its own
                // XCopy, so the top-level child objects are not shared with the source. A child
                // that is null in the source leaves the target's field as it was.
                if(lp.aDgApply != null)
                { 
                    ap.aDgApply = new DGDgApply();
                     ap.aDgApply.XCopy(lp.aDgApply);
                }
                if(lp.aDgRelateDrug != null)
                { 
                    ap.aDgRelateDrug = new DGDgRelateDrug();
                     ap.aDgRelateDrug.XCopy(lp.aDgRelateDrug);
                }
                if(lp.aDgUsage != null)
                { 
                    ap.aDgUsage = new DGDgUsage();
                     ap.aDgUsage.XCopy(lp.aDgUsage);
                }
                if(lp.aDgUseNote != null)
                { 
                    ap.aDgUseNote = new DGDgUseNote();
                     ap.aDgUseNote.XCopy(lp.aDgUseNote);
                }
                if(lp.aDgSpecialChar != null)
                { 
                    ap.aDgSpecialChar = new DGDgSpecialChar();
                     ap.aDgSpecialChar.XCopy(lp.aDgSpecialChar);
                }
                if(lp.aDgOldArticle != null)
                { 
                    ap.aDgOldArticle = new DGDgOldArticle();
                     ap.aDgOldArticle.XCopy(lp.aDgOldArticle);
                }
                if(lp.aDgNote != null)
                { 
                    ap.aDgNote = new DGDgNote();
                     ap.aDgNote.XCopy(lp.aDgNote);
                }
                if(lp.aDgIdUsage != null)
                { 
                    ap.aDgIdUsage = new DGDgIdUsage();
                     ap.aDgIdUsage.XCopy(lp.aDgIdUsage);
                }
                if(lp.aDgAlias != null)
                { 
                    ap.aDgAlias = new DGDgAlias();
                     ap.aDgAlias.XCopy(lp.aDgAlias);
                }
                if(lp.aDrugResearch != null)
                { 
                    ap.aDrugResearch = new DGDrugResearch();
                     ap.aDrugResearch.XCopy(lp.aDrugResearch);
                }
                if(lp.aDrugAssDrug != null)
                { 
                    ap.aDrugAssDrug = new DGDrugAssDrug();
                     ap.aDrugAssDrug.XCopy(lp.aDrugAssDrug);
                }
                cp0 = ap;
                lp = lp.next;
            }
            return 1;
        }

                // ToString
        public string ToString(int nind, int iopt)
        {
            // Plain-text dump of this node, its children and the rest of the chain. nind spaces
            // prefix each line, children are indented two more, and iopt above 0 adds the audit
            // lines.
            string sRet = "";
            // A node with IDX 0 or less yields an empty string. Because the chain is followed only
            // further down this method, the nodes after it are not rendered either.
            if(IDX <= 0) return sRet;
            string sBlank = "";
            for (int j1 = 0; j1 < nind; j1++ )
               sBlank += " ";
            // The asterisk marks the start of each drug entry.
            sRet += sBlank + "*IDX: " + IDX.ToString() + "\r\n";
            if(iopt > 0)
            {
            sRet += sBlank + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
            sRet += sBlank + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
            sRet += sBlank + "XParent_TBL: " + XParent_TBL + "\r\n";
            sRet += sBlank + "XParent_OBJ: " + XParent_OBJ + "\r\n";
            if(XCreateTime != null)
            sRet += sBlank + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
            if(XTime != null)
            sRet += sBlank + "XTime: " + XTime.ToString() + "\r\n";
            if(XOwner != null)
            sRet += sBlank + "XOwner: " + XOwner + "\r\n";
            sRet += sBlank + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
            sRet += sBlank + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
            sRet += sBlank + "XCurrent: " + XCurrent.ToString() + "\r\n";
            sRet += sBlank + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            // A null text field prints as the label with nothing after it.
            sRet += sBlank + "DgName: " + DgName + "\r\n";
            sRet += sBlank + "DgFrom: " + DgFrom + "\r\n";
            sRet += sBlank + "DgPronounce: " + DgPronounce + "\r\n";
            sRet += sBlank + "DgEnglishName: " + DgEnglishName + "\r\n";
            sRet += sBlank + "DgOrigin: " + DgOrigin + "\r\n";
            sRet += sBlank + "DgChar: " + DgChar + "\r\n";
            sRet += sBlank + "DgOrgan: " + DgOrgan + "\r\n";
            sRet += sBlank + "DgWork: " + DgWork + "\r\n";
            sRet += sBlank + "DgPictureFile: " + DgPictureFile + "\r\n";
            sRet += sBlank + "DgVideoFile: " + DgVideoFile + "\r\n";
                if(aDgApply != null)
                {
                    sRet += sBlank + "DgApply:\r\n";
                    sRet += aDgApply.ToString(nind + 2, iopt);
                }
                if(aDgRelateDrug != null)
                {
                    sRet += sBlank + "DgRelateDrug:\r\n";
                    sRet += aDgRelateDrug.ToString(nind + 2, iopt);
                }
                if(aDgUsage != null)
                {
                    sRet += sBlank + "DgUsage:\r\n";
                    sRet += aDgUsage.ToString(nind + 2, iopt);
                }
                if(aDgUseNote != null)
                {
                    sRet += sBlank + "DgUseNote:\r\n";
                    sRet += aDgUseNote.ToString(nind + 2, iopt);
                }
                if(aDgSpecialChar != null)
                {
                    sRet += sBlank + "DgSpecialChar:\r\n";
                    sRet += aDgSpecialChar.ToString(nind + 2, iopt);
                }
                if(aDgOldArticle != null)
                {
                    sRet += sBlank + "DgOldArticle:\r\n";
                    sRet += aDgOldArticle.ToString(nind + 2, iopt);
                }
                if(aDgNote != null)
                {
                    sRet += sBlank + "DgNote:\r\n";
                    sRet += aDgNote.ToString(nind + 2, iopt);
                }
                if(aDgIdUsage != null)
                {
                    sRet += sBlank + "DgIdUsage:\r\n";
                    sRet += aDgIdUsage.ToString(nind + 2, iopt);
                }
                if(aDgAlias != null)
                {
                    sRet += sBlank + "DgAlias:\r\n";
                    sRet += aDgAlias.ToString(nind + 2, iopt);
                }
                if(aDrugResearch != null)
                {
                    sRet += sBlank + "DrugResearch:\r\n";
                    sRet += aDrugResearch.ToString(nind + 2, iopt);
                }
                if(aDrugAssDrug != null)
                {
                    sRet += sBlank + "DrugAssDrug:\r\n";
                    sRet += aDrugAssDrug.ToString(nind + 2, iopt);
                }
            // Following nodes keep the same indent, and each is separated from the one before by a
            // blank line.
            if(next != null)
                sRet += "\r\n" + next.ToString(nind, iopt);
            return sRet;
        }

        // ToHTML
        public string ToHTML(int nind)
        {
            // HTML rendering of the chain, with each value in its own MsoNormal paragraph,
            // indented with nind non-breaking spaces and children two more. As in ToString, a node
            // with IDX 0 or less ends the output.
            string sRet = "";
            if(IDX <= 0) return sRet;
            string sBlank = "";
            for (int j1 = 0; j1 < nind; j1++ )
               sBlank += "&nbsp;";
                // The key becomes a link: IDX 7 gives the link target DGDrug:7 with the text 7.
                sRet += "<P class=\"MsoNormal\"><span>"+ sBlank + "<b>*Drug: </b></span><a href=\"DGDrug:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            // Values pass through WebUtility.HtmlEncode, so markup characters in them are shown
            // rather than interpreted. A null value renders as nothing after the label.
            sRet += "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>DgName: </b>" + System.Net.WebUtility.HtmlEncode(DgName) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>DgFrom: </b>" + System.Net.WebUtility.HtmlEncode(DgFrom) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>DgPronounce: </b>" + System.Net.WebUtility.HtmlEncode(DgPronounce) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>DgEnglishName: </b>" + System.Net.WebUtility.HtmlEncode(DgEnglishName) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>DgOrigin: </b>" + System.Net.WebUtility.HtmlEncode(DgOrigin) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>DgChar: </b>" + System.Net.WebUtility.HtmlEncode(DgChar) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>DgOrgan: </b>" + System.Net.WebUtility.HtmlEncode(DgOrgan) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>DgWork: </b>" + System.Net.WebUtility.HtmlEncode(DgWork) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>DgPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(DgPictureFile) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>DgVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(DgVideoFile) + "</span></P>";
                if(aDgApply != null)
                {
                    sRet += aDgApply.ToHTML(nind + 2);
                }
                if(aDgRelateDrug != null)
                {
                    sRet += aDgRelateDrug.ToHTML(nind + 2);
                }
                if(aDgUsage != null)
                {
                    sRet += aDgUsage.ToHTML(nind + 2);
                }
                if(aDgUseNote != null)
                {
                    sRet += aDgUseNote.ToHTML(nind + 2);
                }
                if(aDgSpecialChar != null)
                {
                    sRet += aDgSpecialChar.ToHTML(nind + 2);
                }
                if(aDgOldArticle != null)
                {
                    sRet += aDgOldArticle.ToHTML(nind + 2);
                }
                if(aDgNote != null)
                {
                    sRet += aDgNote.ToHTML(nind + 2);
                }
                if(aDgIdUsage != null)
                {
                    sRet += aDgIdUsage.ToHTML(nind + 2);
                }
                if(aDgAlias != null)
                {
                    sRet += aDgAlias.ToHTML(nind + 2);
                }
                if(aDrugResearch != null)
                {
                    sRet += aDrugResearch.ToHTML(nind + 2);
                }
                if(aDrugAssDrug != null)
                {
                    sRet += aDrugAssDrug.ToHTML(nind + 2);
                }
            // Following drugs are appended directly at the same indent.
            if(next != null)
                sRet += next.ToHTML(nind);
            return sRet;
        }
        // ToTagString
        public string ToTagString(int nind)
        {
            // Tagged plain-text form: like ToString without the audit fields, with a reference
            // marker in place of the IDX line. An IDX of 0 or less returns an empty string.
            string sRet = "";
            if(IDX <= 0) return sRet;
            string sBlank = "";
            for (int j1 = 0; j1 < nind; j1++ )
               sBlank += " ";
                // IDX 7 produces *Drug:<<7@DGDrug:7>> on its own line, carrying the key both as
                // the label and inside the DGDrug reference.
                sRet += sBlank + "*Drug:<<" + IDX.ToString() + "@DGDrug:" + IDX.ToString() + ">>\r\n";
            // Values are written as they are, without escaping, and a null one leaves the label
            // with nothing after it.
            sRet += sBlank + "  DgName: " + DgName + "\r\n";
            sRet += sBlank + "  DgFrom: " + DgFrom + "\r\n";
            sRet += sBlank + "  DgPronounce: " + DgPronounce + "\r\n";
            sRet += sBlank + "  DgEnglishName: " + DgEnglishName + "\r\n";
            sRet += sBlank + "  DgOrigin: " + DgOrigin + "\r\n";
            sRet += sBlank + "  DgChar: " + DgChar + "\r\n";
            sRet += sBlank + "  DgOrgan: " + DgOrgan + "\r\n";
            sRet += sBlank + "  DgWork: " + DgWork + "\r\n";
            sRet += sBlank + "  DgPictureFile: " + DgPictureFile + "\r\n";
            sRet += sBlank + "  DgVideoFile: " + DgVideoFile + "\r\n";
                if(aDgApply != null)
                {
                    sRet += aDgApply.ToTagString(nind + 2);
                }
                if(aDgRelateDrug != null)
                {
                    sRet += aDgRelateDrug.ToTagString(nind + 2);
                }
                if(aDgUsage != null)
                {
                    sRet += aDgUsage.ToTagString(nind + 2);
                }
                if(aDgUseNote != null)
                {
                    sRet += aDgUseNote.ToTagString(nind + 2);
                }
                if(aDgSpecialChar != null)
                {
                    sRet += aDgSpecialChar.ToTagString(nind + 2);
                }
                if(aDgOldArticle != null)
                {
                    sRet += aDgOldArticle.ToTagString(nind + 2);
                }
                if(aDgNote != null)
                {
                    sRet += aDgNote.ToTagString(nind + 2);
                }
                if(aDgIdUsage != null)
                {
                    sRet += aDgIdUsage.ToTagString(nind + 2);
                }
                if(aDgAlias != null)
                {
                    sRet += aDgAlias.ToTagString(nind + 2);
                }
                if(aDrugResearch != null)
                {
                    sRet += aDrugResearch.ToTagString(nind + 2);
                }
                if(aDrugAssDrug != null)
                {
                    sRet += aDrugAssDrug.ToTagString(nind + 2);
                }
            // The rest of the chain follows directly, with no blank line between entries.
            if(next != null)
                sRet += next.ToTagString(nind);
            return sRet;
        }
    }
}
