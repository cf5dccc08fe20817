/*
 * Models one row of the PrescribeChapter table as a node in a singly linked list of sibling
 * chapters. Each node may own three child lists (adapt, section and summary entries) that hang off
 * it through their XParent_IDX. Loaders run a query, fill the calling object from the first row
 * and append new nodes through next for later rows, then recurse into the child types by parent
 * key until the level limit is reached. Savers walk the same next chain, write each node through
 * stored procedures, take the new key from the return value and pass it down as the children's
 * parent key before saving them. The XML, text, HTML and tag renderers walk the tree in one fixed
 * order: the node, then its adapt, section and summary children, then next.
 */
namespace Com.Torvilio.Prescribe {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using Com.Torvilio.XHelper;
    /// <summary>
    /// Being serializable lets runtime serializers carry a whole chapter tree, since next and the
    /// three child references are ordinary fields. Every field is public and is read and written
    /// directly by the loaders, savers and renderers below.
    /// </summary>
    [Serializable()]
    public class PBPrescribeChapter {

        /// <summary>
        /// Database key of the row. It is zero until a load fills it or a save sets it from the
        /// stored procedure's return value. EditDB uses a positive value to pick the edit procedure
        /// over the add procedure, and every renderer outputs nothing for a node whose IDX is zero
        /// or below.
        /// </summary>
        public int IDX;
        public int XSource_IDX;
        /// <summary>
        /// Key of the owning parent row. GetDBbyPar and GetDBHeadbyPar select chapters by it, and
        /// AddDB and EditDB overwrite it on every node of the chain with the head's value before
        /// saving.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Sent as an empty string rather than DBNull, because both savers replace a null or empty
        /// value with "" before building their parameters; the same holds for XParent_OBJ.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Nullable so that a missing database value stays null. The savers then send DBNull, and
        /// ToXML and ToString skip the field when it has no value.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// The loaders by parent and by filter only return rows whose XCurrent column is 1. The
        /// constructor takes this value from MDGlobal.MDGVar.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// The header loaders add RecordStatusEnum.HeaderOnly on top of the stored value, so a node
        /// loaded that way carries that flag in XStatus along with its status.
        /// </summary>
        public int XStatus;
        public string Chapter;
        /// <summary>
        /// Stored in and read from the Name column, and emitted as the Name attribute in XML. Both
        /// FindByName overloads and CheckNameDB match on it exactly.
        /// </summary>
        public string ChName;
        public string ChEnglishName;
        /// <summary>
        /// ResetLink rewrites ChDefinition, ChCureMethod and ChWhy. ChWhy is the only text field
        /// that the savers send as NText; the others go as sized NVarChar.
        /// </summary>
        public string ChDefinition;
        public string ChCureMethod;
        public string ChWhy;
        public string ChVideoFile;
        /// <summary>
        /// Set to 1 by the constructor and by Init, and always written by the savers and by ToXML.
        /// </summary>
        public int iSeq;

        /// <summary>
        /// Each of the three child references is the head of its own linked list of rows whose
        /// XParent_IDX equals this node's IDX. They stay null unless a loader within the level
        /// limit or XCopy creates them.
        /// </summary>
        public PBPrescribeAdapt aPrescribeAdapt;
        public PBPrescribeSection aPrescribeSection;
        public PBPrescribeSummary aPrescribeSummary;
        /// <summary>
        /// Next sibling in the list. The first row of any load fills this object itself and later
        /// rows are appended here, so the object the caller holds is always the head of the chain.
        /// </summary>
        public PBPrescribeChapter next;
        /// <summary>
        /// For every node from this one along next, runs Helper.RemoveLink and then Helper.SetLink
        /// against aList on ChDefinition, ChCureMethod and ChWhy. Each field is passed by reference
        /// so the helper's result replaces it. The method then recurses into whichever child lists
        /// exist; other text fields are left as they are.
        /// </summary>
        public void ResetLink(List<Com.Torvilio.XHelper.SubjectXX> aList) {
            for (PBPrescribeChapter a = this; a != null; a = a.next) {
                Helper.RemoveLink(ref a.ChDefinition);
                Helper.SetLink(ref a.ChDefinition, aList);
                Helper.RemoveLink(ref a.ChCureMethod);
                Helper.SetLink(ref a.ChCureMethod, aList);
                Helper.RemoveLink(ref a.ChWhy);
                Helper.SetLink(ref a.ChWhy, aList);
                if (a.aPrescribeSection != null) a.aPrescribeSection.ResetLink(aList);
                if (a.aPrescribeAdapt != null) a.aPrescribeAdapt.ResetLink(aList);
                if (a.aPrescribeSummary != null) a.aPrescribeSummary.ResetLink(aList);
            }
            return;
        }

        /// <summary>
        /// Stamps creation and modification time with local time, takes the owner, the privileges
        /// and XCurrent from MDGlobal.MDGVar, marks the status Actived and sets iSeq to 1. IDX, the
        /// parent fields and the text fields keep their defaults.
        /// </summary>
        public PBPrescribeChapter() {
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
        /// Reapplies exactly the constructor's defaults to an object already in use. IDX, the text
        /// fields, next and the child references are left untouched, so a reused object still
        /// carries its old key.
        /// </summary>
        public void Init() {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
            this.iSeq = 1;
        }
        /// <summary>
        /// Builds the XML by string concatenation: an optional sTag wrapper, then a
        /// PBPrescribeChapter element holding a self-closing PBPrescribeChaptertop element whose
        /// attributes carry the fields, then the child lists, each wrapped in its own list tag.
        /// iHead above zero adds the metadata attributes. iOne equal to zero follows next, while
        /// any other value renders only this node and its children.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead) {
            string a = "";
            // The wrapper is written only for a non-empty sTag, and the recursive call along next
            // passes "". ToXML(0, "List", 0) on a two-node chain A then B therefore gives "<List>
            // <PBPrescribeChapter> ... </PBPrescribeChapter>  <PBPrescribeChapter> ...
            // </PBPrescribeChapter> </List> ".
            if (sTag != "" && sTag != null) {
                a = a + "<" + sTag + "> ";
            }
            a = a + "<PBPrescribeChapter> ";
                 a += "<PBPrescribeChaptertop ";
                 a = a + "IDX='" + this.IDX.ToString() + "' ";
                if (iHead > 0) {
                    a = a + "XSource_IDX='" + this.XSource_IDX.ToString() + "' ";
                    a = a + "XParent_IDX='" + this.XParent_IDX.ToString() + "' ";
                    a = a + "XParent_TBL='" + this.XParent_TBL + "' ";
                    a = a + "XParent_OBJ='" + this.XParent_OBJ + "' ";
                    // Timestamps use the default DateTime text of the current culture and are
                    // output only when they have a value; XOwner is output only when not null.
                    if (this.XCreateTime.HasValue) a = a + "XCreateTime='" + this.XCreateTime.ToString() + "' ";
                    if (this.XTime.HasValue) a = a + "XTime='" + this.XTime.ToString() + "' ";
                    if (this.XOwner != null) a = a + "XOwner='" + this.XOwner + "' ";
                    a = a + "XReadPrvg='" + this.XReadPrvg.ToString() + "' ";
                    a = a + "XWritePrvg='" + this.XWritePrvg.ToString() + "' ";
                    a = a + "XCurrent='" + this.XCurrent.ToString() + "' ";
                    a = a + "XStatus='" + this.XStatus.ToString() + "' ";
                     }
                // The text fields are escaped with SecurityElement.Escape and omitted entirely
                // when null. Several attribute names differ from the field names: ChName becomes
                // Name, ChDefinition becomes Definition, ChCureMethod becomes CureMethod and
                // ChVideoFile becomes VideoFile. These match the column names used as procedure
                // parameter names.
                if (this.Chapter != null) a = a + "Chapter='" + System.Security.SecurityElement.Escape(this.Chapter) + "' ";
                if (this.ChName != null) a = a + "Name='" + System.Security.SecurityElement.Escape(this.ChName) + "' ";
                if (this.ChEnglishName != null) a = a + "ChEnglishName='" + System.Security.SecurityElement.Escape(this.ChEnglishName) + "' ";
                if (this.ChDefinition != null) a = a + "Definition='" + System.Security.SecurityElement.Escape(this.ChDefinition) + "' ";
                if (this.ChCureMethod != null) a = a + "CureMethod='" + System.Security.SecurityElement.Escape(this.ChCureMethod) + "' ";
                if (this.ChWhy != null) a = a + "ChWhy='" + System.Security.SecurityElement.Escape(this.ChWhy) + "' ";
                if (this.ChVideoFile != null) a = a + "VideoFile='" + System.Security.SecurityElement.Escape(this.ChVideoFile) + "' ";
                 a = a + "iSeq='" + this.iSeq.ToString() + "' ";
                a += "/>";
                // Children receive the same iOne and iHead. With iOne 0 each child therefore
                // renders its whole sibling list, and with iHead above zero each child also
                // includes its metadata.
                if (this.aPrescribeAdapt != null) {
                    a +=this.aPrescribeAdapt.ToXML(iOne, "PrescribeAdaptList", iHead);
                }
                if (this.aPrescribeSection != null) {
                    a +=this.aPrescribeSection.ToXML(iOne, "PrescribeSectionList", iHead);
                }
                if (this.aPrescribeSummary != null) {
                    a +=this.aPrescribeSummary.ToXML(iOne, "PrescribeSummaryList", iHead);
                }
            a += "</PBPrescribeChapter> ";
            // The chain is followed only when iOne is 0. Each sibling emits its own
            // PBPrescribeChapter element inside the single wrapper opened above.
            if (iOne == 0 && next != null) a = a + " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null) {
                a = a + "</" + sTag + "> ";
            }
        return a;
        }
        /// <summary>
        /// Inserts every node of the chain through the PrescribeChapterAdd procedure, one
        /// connection per node, and stores the procedure's return value as the node's IDX. With
        /// fChild set, each node's children get that value as their XParent_IDX and are saved
        /// through their own EditDB, which also receives fCheckName; AddDB itself never looks names
        /// up. It returns the first positive key produced, or the last return value if none was
        /// positive.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName) {
            int r = 0;
            int rr = 0;
            PBPrescribeChapter p = this;
            // Captured once before the loop, so every sibling is saved under the head's parent
            // whatever XParent_IDX the later nodes held.
            int iXParent_IDX = this.XParent_IDX;
            while (p != null) {
                p.XParent_IDX = iXParent_IDX;
                SqlConnection pConn = new SqlConnection(connStr);
                SqlCommand pComm = new SqlCommand("PrescribeChapterAdd", pConn);
                pComm.CommandType = CommandType.StoredProcedure;
                // The key of the inserted row comes back as the procedure's integer return value
                // rather than as a result set, so this ReturnValue parameter is read after
                // execution.
                SqlParameter pRETURNVAL = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                pRETURNVAL.Direction = ParameterDirection.ReturnValue;
                pComm.Parameters.Add(pRETURNVAL);
                // Null or empty values become "". This is done on the node itself, so the object
                // keeps the empty string after the save.
                if (string.IsNullOrEmpty(p.XParent_TBL)) p.XParent_TBL = "";
                if (string.IsNullOrEmpty(p.XParent_OBJ)) p.XParent_OBJ = "";
                SqlParameter pXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                    pXSource_IDX.Value =p.XSource_IDX;
                    pComm.Parameters.Add(pXSource_IDX);

                SqlParameter pXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                    pXParent_IDX.Value =p.XParent_IDX;
                    pComm.Parameters.Add(pXParent_IDX);

                SqlParameter pXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if(p.XParent_TBL == null) pXParent_TBL.Value = System.DBNull.Value;
				else pXParent_TBL.Value = p.XParent_TBL;
                pComm.Parameters.Add(pXParent_TBL);

                SqlParameter pXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if(p.XParent_OBJ == null) pXParent_OBJ.Value = System.DBNull.Value;
				else pXParent_OBJ.Value = p.XParent_OBJ;
                pComm.Parameters.Add(pXParent_OBJ);

                SqlParameter pXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if(!p.XCreateTime.HasValue) pXCreateTime.Value = System.DBNull.Value;
				else pXCreateTime.Value = p.XCreateTime;
                    pComm.Parameters.Add(pXCreateTime);

                SqlParameter pXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if(!p.XTime.HasValue) pXTime.Value = System.DBNull.Value;
				else pXTime.Value = p.XTime;
                    pComm.Parameters.Add(pXTime);

                SqlParameter pXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if(p.XOwner == null) pXOwner.Value = System.DBNull.Value;
				else pXOwner.Value = p.XOwner;
                pComm.Parameters.Add(pXOwner);

                SqlParameter pXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                    pXReadPrvg.Value =p.XReadPrvg;
                    pComm.Parameters.Add(pXReadPrvg);

                SqlParameter pXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                    pXWritePrvg.Value =p.XWritePrvg;
                    pComm.Parameters.Add(pXWritePrvg);

                SqlParameter pXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                    pXCurrent.Value =p.XCurrent;
                    pComm.Parameters.Add(pXCurrent);

                SqlParameter pXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                    pXStatus.Value =p.XStatus;
                    pComm.Parameters.Add(pXStatus);

                SqlParameter pChapter = new SqlParameter("@Chapter", SqlDbType.NVarChar, 32);
                if(p.Chapter == null) pChapter.Value = System.DBNull.Value;
				else pChapter.Value = p.Chapter;
                pComm.Parameters.Add(pChapter);

                SqlParameter pChName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if(p.ChName == null) pChName.Value = System.DBNull.Value;
				else pChName.Value = p.ChName;
                pComm.Parameters.Add(pChName);

                SqlParameter pChEnglishName = new SqlParameter("@ChEnglishName", SqlDbType.NVarChar, 512);
                if(p.ChEnglishName == null) pChEnglishName.Value = System.DBNull.Value;
				else pChEnglishName.Value = p.ChEnglishName;
                pComm.Parameters.Add(pChEnglishName);

                SqlParameter pChDefinition = new SqlParameter("@Definition", SqlDbType.NVarChar, 512);
                if(p.ChDefinition == null) pChDefinition.Value = System.DBNull.Value;
				else pChDefinition.Value = p.ChDefinition;
                pComm.Parameters.Add(pChDefinition);

                SqlParameter pChCureMethod = new SqlParameter("@CureMethod", SqlDbType.NVarChar, 512);
                if(p.ChCureMethod == null) pChCureMethod.Value = System.DBNull.Value;
				else pChCureMethod.Value = p.ChCureMethod;
                pComm.Parameters.Add(pChCureMethod);

                // ChWhy is the only text field sent as NText with no declared size. The others use
                // NVarChar with the sizes shown: 32 for Chapter, 128 for Name, 512 for the English
                // name, definition and cure method, and 1024 for the video file.
                SqlParameter pChWhy = new SqlParameter("@ChWhy", SqlDbType.NText);
                if(p.ChWhy == null) pChWhy.Value = System.DBNull.Value;
				else pChWhy.Value = p.ChWhy;
                pComm.Parameters.Add(pChWhy);

                SqlParameter pChVideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if(p.ChVideoFile == null) pChVideoFile.Value = System.DBNull.Value;
				else pChVideoFile.Value = p.ChVideoFile;
                pComm.Parameters.Add(pChVideoFile);

                SqlParameter piSeq = new SqlParameter("@iSeq", SqlDbType.Int, 4);
                    piSeq.Value =p.iSeq;
                    pComm.Parameters.Add(piSeq);

                // The connection is opened for this one call and closed straight after. The return
                // value is read once ExecuteNonQuery has completed.
                pConn.Open();
                pComm.ExecuteNonQuery();
                pConn.Close();
                r = (int) pRETURNVAL.Value;
                    p.IDX = r;
                // Children are saved only after the node's own insert, because their parent key is
                // the IDX just returned.
                if (fChild) {
                    if (p.aPrescribeAdapt != null) {
                        p.aPrescribeAdapt.XParent_IDX = r;
                        p.aPrescribeAdapt.EditDB(connStr, fChild, fCheckName);
                    }
                    if (p.aPrescribeSection != null) {
                        p.aPrescribeSection.XParent_IDX = r;
                        p.aPrescribeSection.EditDB(connStr, fChild, fCheckName);
                    }
                    if (p.aPrescribeSummary != null) {
                        p.aPrescribeSummary.XParent_IDX = r;
                        p.aPrescribeSummary.EditDB(connStr, fChild, fCheckName);
                    }
                }

                // Keeps the first positive result. For example, return values 0, 15 and 16 leave
                // rr at 0, then 15, and it stays 15.
                if (rr <= 0) rr = r;
                p = p.next;
            }
            return rr;
        }

        /// <summary>
        /// Asks PrescribeChapterCopy to copy the row with key iIDX using the given XCurrent and
        /// XStatus values, and returns the procedure's return value. A key of zero or below returns
        /// 0 with no database call. It reads and changes none of this object's fields.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus) {
            if (iIDX <= 0) return 0;
            SqlConnection pConn = new SqlConnection(connStr);
            SqlCommand pComm = new SqlCommand("PrescribeChapterCopy", pConn);
            pComm.CommandType = CommandType.StoredProcedure;
            SqlParameter pRETURNVAL = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            pRETURNVAL.Direction = ParameterDirection.ReturnValue;
            pComm.Parameters.Add(pRETURNVAL);

            SqlParameter pIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                pIDX.Value =iIDX;
                pComm.Parameters.Add(pIDX);

            SqlParameter pXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                    pXCurrent.Value =iCurrent;
                    pComm.Parameters.Add(pXCurrent);

            SqlParameter pXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                    pXStatus.Value =iStatus;
                    pComm.Parameters.Add(pXStatus);

            pConn.Open();
            pComm.ExecuteNonQuery();
            int r = (int) pRETURNVAL.Value;
            pConn.Close();
            return r;
        }

        /// <summary>
        /// Looks up a current row with ap's name and source, and also with ap's parent when that is
        /// positive, loading it into a scratch object. It returns the first match's IDX, or -1 when
        /// nothing matched. Because FindByName loads with no level limit, the scratch object also
        /// pulls in the match's full child tree.
        /// </summary>
        public int CheckNameDB(string connStr, PBPrescribeChapter ap) {
            PBPrescribeChapter oc = new PBPrescribeChapter();
            oc.FindByName(connStr, ap.ChName, ap.XSource_IDX, ap.XParent_IDX);
            // A scratch object's IDX stays 0 when no row comes back, so this positive test
            // separates found from not found.
            if (oc.IDX > 0) return oc.IDX;
            return -1;
        }
        public int EditDB(string connStr, bool fChild, bool fCheckName) {
            PBPrescribeChapter p = this;
            int r = 0;
            int rr = 0;
            string fun = "";
            int iXParent_IDX = this.XParent_IDX;
            while (p != null) {
                p.XParent_IDX = iXParent_IDX;
                // This overwrites whatever key the node already held. With fCheckName, the name
                // lookup alone therefore decides the case: a node matching a current row by name,
                // source and parent updates that row, and an unmatched node gets -1 and is
                // inserted.
                if (fCheckName)  p.IDX = this.CheckNameDB(connStr, p);
                SqlConnection pConn = new SqlConnection(connStr);
                SqlConnection xConn = new SqlConnection(connStr);
                fun = "PrescribeChapterAdd";
                if (p.IDX > 0) fun = "PrescribeChapterEdit";
                SqlCommand pComm = new SqlCommand(fun, xConn);
                pComm.CommandType = CommandType.StoredProcedure;
                SqlParameter pRETURNVAL = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                pRETURNVAL.Direction = ParameterDirection.ReturnValue;
                pComm.Parameters.Add(pRETURNVAL);
                if (string.IsNullOrEmpty(p.XParent_TBL)) p.XParent_TBL = "";
                if (string.IsNullOrEmpty(p.XParent_OBJ)) p.XParent_OBJ = "";
                SqlParameter pXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                    pXSource_IDX.Value =p.XSource_IDX;
                    pComm.Parameters.Add(pXSource_IDX);

                SqlParameter pXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                    pXParent_IDX.Value =p.XParent_IDX;
                    pComm.Parameters.Add(pXParent_IDX);

                SqlParameter pXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if(p.XParent_TBL == null) pXParent_TBL.Value = System.DBNull.Value;
				else pXParent_TBL.Value = p.XParent_TBL;
                pComm.Parameters.Add(pXParent_TBL);

                SqlParameter pXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if(p.XParent_OBJ == null) pXParent_OBJ.Value = System.DBNull.Value;
				else pXParent_OBJ.Value = p.XParent_OBJ;
                pComm.Parameters.Add(pXParent_OBJ);

                SqlParameter pXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if(!p.XCreateTime.HasValue) pXCreateTime.Value = System.DBNull.Value;
				else pXCreateTime.Value = p.XCreateTime;
                    pComm.Parameters.Add(pXCreateTime);

                SqlParameter pXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if(!p.XTime.HasValue) pXTime.Value = System.DBNull.Value;
				else pXTime.Value = p.XTime;
                    pComm.Parameters.Add(pXTime);

                SqlParameter pXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if(p.XOwner == null) pXOwner.Value = System.DBNull.Value;
				else pXOwner.Value = p.XOwner;
                pComm.Parameters.Add(pXOwner);

                SqlParameter pXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                    pXReadPrvg.Value =p.XReadPrvg;
                    pComm.Parameters.Add(pXReadPrvg);

                SqlParameter pXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                    pXWritePrvg.Value =p.XWritePrvg;
                    pComm.Parameters.Add(pXWritePrvg);

                SqlParameter pXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                    pXCurrent.Value =p.XCurrent;
                    pComm.Parameters.Add(pXCurrent);

                SqlParameter pXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                    pXStatus.Value =p.XStatus;
                    pComm.Parameters.Add(pXStatus);

                SqlParameter pChapter = new SqlParameter("@Chapter", SqlDbType.NVarChar, 32);
                if(p.Chapter == null) pChapter.Value = System.DBNull.Value;
				else pChapter.Value = p.Chapter;
                pComm.Parameters.Add(pChapter);

                SqlParameter pChName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if(p.ChName == null) pChName.Value = System.DBNull.Value;
				else pChName.Value = p.ChName;
                pComm.Parameters.Add(pChName);

                SqlParameter pChEnglishName = new SqlParameter("@ChEnglishName", SqlDbType.NVarChar, 512);
                if(p.ChEnglishName == null) pChEnglishName.Value = System.DBNull.Value;
				else pChEnglishName.Value = p.ChEnglishName;
                pComm.Parameters.Add(pChEnglishName);

                SqlParameter pChDefinition = new SqlParameter("@Definition", SqlDbType.NVarChar, 512);
                if(p.ChDefinition == null) pChDefinition.Value = System.DBNull.Value;
				else pChDefinition.Value = p.ChDefinition;
                pComm.Parameters.Add(pChDefinition);

                SqlParameter pChCureMethod = new SqlParameter("@CureMethod", SqlDbType.NVarChar, 512);
                if(p.ChCureMethod == null) pChCureMethod.Value = System.DBNull.Value;
				else pChCureMethod.Value = p.ChCureMethod;
                pComm.Parameters.Add(pChCureMethod);

                SqlParameter pChWhy = new SqlParameter("@ChWhy", SqlDbType.NText);
                if(p.ChWhy == null) pChWhy.Value = System.DBNull.Value;
				else pChWhy.Value = p.ChWhy;
                pComm.Parameters.Add(pChWhy);

                SqlParameter pChVideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if(p.ChVideoFile == null) pChVideoFile.Value = System.DBNull.Value;
				else pChVideoFile.Value = p.ChVideoFile;
                pComm.Parameters.Add(pChVideoFile);

                SqlParameter piSeq = new SqlParameter("@iSeq", SqlDbType.Int, 4);
                    piSeq.Value =p.iSeq;
                    pComm.Parameters.Add(piSeq);

                // @IDX is added only for the edit procedure; the add procedure receives the same
                // parameter set without it.
                if (p.IDX > 0){
                    SqlParameter pIDX = new SqlParameter ("@IDX", SqlDbType.Int, 4);
                    pIDX.Value = p.IDX;
                    pComm.Parameters.Add(pIDX);
                }
                xConn.Open();
                pComm.ExecuteNonQuery();
                xConn.Close();
                r = (int) pRETURNVAL.Value;
                // Children take the fresh key r as their parent before they are saved, so newly
                // inserted chapters link their children correctly.
                if (fChild) {
                    if (p.aPrescribeAdapt != null) {
                        p.aPrescribeAdapt.XParent_IDX = r;
                        p.aPrescribeAdapt.EditDB(connStr, fChild, fCheckName);
                    }
                    if (p.aPrescribeSection != null) {
                        p.aPrescribeSection.XParent_IDX = r;
                        p.aPrescribeSection.EditDB(connStr, fChild, fCheckName);
                    }
                    if (p.aPrescribeSummary != null) {
                        p.aPrescribeSummary.XParent_IDX = r;
                        p.aPrescribeSummary.EditDB(connStr, fChild, fCheckName);
                    }
                }

                if (rr <= 0) rr = r;
                // The node's IDX is updated only after its children are saved, but the children
                // already received r directly above.
                p.IDX = r;
                p = p.next;
            }
            // Written once after the loop. It shows the procedure chosen for the last node
            // together with the head's ChName and the overall result.
            Console.WriteLine("PBPrescribeChapter {0} {1}  => {2}", fun, ChName, rr);
            return rr;
        }
        /// <summary>
        /// Walks the chain and deletes each node's row through PrescribeChapterDelete. With fChild
        /// set, it first deletes the node's adapt, section and summary lists, so child rows go
        /// before their parent. It returns 1 after the whole chain. At the first node whose IDX is
        /// zero or below it returns 0, after that node's children have been handled and without
        /// visiting later siblings.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild) {
			for(PBPrescribeChapter p = this; p != null; p = p.next)
			{
                if (fChild) {
                    if (p.aPrescribeAdapt != null) {
                        p.aPrescribeAdapt.DeleteDB(connStr, fChild);
                    }
                    if (p.aPrescribeSection != null) {
                        p.aPrescribeSection.DeleteDB(connStr, fChild);
                    }
                    if (p.aPrescribeSummary != null) {
                        p.aPrescribeSummary.DeleteDB(connStr, fChild);
                    }
                }
                if (p.IDX <= 0) return 0;
                SqlConnection pConn = new SqlConnection(connStr);
                SqlCommand pComm = new SqlCommand("PrescribeChapterDelete", pConn);
                pComm.CommandType = CommandType.StoredProcedure;
                SqlParameter pRETURNVAL = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                pRETURNVAL.Direction = ParameterDirection.ReturnValue;
                pComm.Parameters.Add(pRETURNVAL);

                SqlParameter pIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    pIDX.Value =p.IDX;
                    pComm.Parameters.Add(pIDX);

                pConn.Open();
                pComm.ExecuteNonQuery();
                pConn.Close();
                }
            return 1;

        }

        /// <summary>
        /// Builds a label from the key and the current row's Chapter and Name columns, each
        /// appended after " : " when not null. For example, iID 7 with Chapter "3" and Name "A"
        /// gives "7 : 3 : A", and when no current row matches the result is just "7".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID) {
            string dispStr = Convert.ToString(iID) ?? "";
            string squery = "SELECT Chapter,Name FROM PrescribeChapter WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(squery, conn);
            conn.Open();
            SqlDataReader rdr = comm.ExecuteReader();
            while (rdr.Read()) {
                if (rdr.IsDBNull(0) == false) {
                    dispStr += " : " + rdr.GetString(0);
                }
                if (rdr.IsDBNull(1) == false) {
                    dispStr += " : " + rdr.GetString(1);
                }
            }
            rdr.Close();
            conn.Close();
            return dispStr;
       }

        /// <summary>
        /// Loads the single row with key iID into this object, then its children down to maxLevel.
        /// XCurrent is not filtered here, so a non-current row is loaded as well. It returns 1
        /// whether or not the row exists.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel) {
            String myQuery = "SELECT * FROM PrescribeChapter WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Selects the row iID together with every other row under the same parent; the second part
        /// excludes iID itself so it is not listed twice. XCurrent is not filtered in either part.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel) {
            String myQuery = "SELECT * FROM PrescribeChapter WHERE IDX=" + iID.ToString() +
                            " UNION ALL SELECT * FROM PrescribeChapter WHERE XPARENT_IDX IN " +
                            " (SELECT XPARENT_IDX FROM PrescribeChapter WHERE IDX=" + iID.ToString() + ")" +
                            " AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

         /// <summary>
         /// Loads all current chapters under parent iPar as a chain headed by this object. It is
         /// the chapter counterpart of the GetDBbyPar calls that the loaders below make on the
         /// three child types.
         /// </summary>
         public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel) {
            var myQuery = "SELECT * from PrescribeChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Runs any full-row query through the shared reader with no name parameter. The query must
        /// return the table's columns in the order the reader expects, as SELECT * does.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel) {
            return GetDBbySqlName(connStr, myQuery, null, cLevel, maxLevel);
        }

        private int GetDBbySqlName(string connStr, string myQuery, string sName, int cLevel, int maxLevel) {
            PBPrescribeChapter px = null;
            PBPrescribeChapter p = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            if (sName != null) comm.Parameters.AddWithValue("@Name", sName);
            conn.Open();
            SqlDataReader rdr = comm.ExecuteReader();
            int nRecord = 0;
            while (rdr.Read()) {
                if (nRecord == 0) p = this;
                else p = new PBPrescribeChapter();
                nRecord++;
                if (px != null) px.next = p;
                if (rdr.IsDBNull(0) == false) {
                    p.IDX = rdr.GetInt32(0);
                }
                if (rdr.IsDBNull(1) == false) {
                    p.XSource_IDX = rdr.GetInt32(1);
                }
                if (rdr.IsDBNull(2) == false) {
                    p.XParent_IDX = rdr.GetInt32(2);
                }
                if (rdr.IsDBNull(3) == false) {
                    p.XParent_TBL = rdr.GetString(3);
                }
                if (rdr.IsDBNull(4) == false) {
                    p.XParent_OBJ = rdr.GetString(4);
                }
                if (rdr.IsDBNull(5) == false) {
                    p.XCreateTime = rdr.GetDateTime(5);
                }
                if (rdr.IsDBNull(6) == false) {
                    p.XTime = rdr.GetDateTime(6);
                }
                if (rdr.IsDBNull(7) == false) {
                    p.XOwner = rdr.GetString(7);
                }
                if (rdr.IsDBNull(8) == false) {
                    p.XReadPrvg = rdr.GetInt32(8);
                }
                if (rdr.IsDBNull(9) == false) {
                    p.XWritePrvg = rdr.GetInt32(9);
                }
                if (rdr.IsDBNull(10) == false) {
                    p.XCurrent = rdr.GetInt32(10);
                }
                if (rdr.IsDBNull(11) == false) {
                    p.XStatus = rdr.GetInt32(11);
                }
                if (rdr.IsDBNull(12) == false) {
                    p.Chapter = rdr.GetString(12);
                }
                if (rdr.IsDBNull(13) == false) {
                    p.ChName = rdr.GetString(13);
                }
                if (rdr.IsDBNull(14) == false) {
                    p.ChEnglishName = rdr.GetString(14);
                }
                if (rdr.IsDBNull(15) == false) {
                    p.ChDefinition = rdr.GetString(15);
                }
                if (rdr.IsDBNull(16) == false) {
                    p.ChCureMethod = rdr.GetString(16);
                }
                if (rdr.IsDBNull(17) == false) {
                    p.ChWhy = rdr.GetString(17);
                }
                if (rdr.IsDBNull(18) == false) {
                    p.ChVideoFile = rdr.GetString(18);
                }
                if (rdr.IsDBNull(19) == false) {
                    p.iSeq = rdr.GetInt32(19);
                }
                                                                        // Each child list is loaded only while cLevel + 1 is
                                                                        // below maxLevel, or always when maxLevel is
                                                                        // negative. With cLevel 0 and maxLevel 2 the
                                                                        // children load at level 1, but their own children
                                                                        // do not, since 2 < 2 fails; maxLevel 1 loads no
                                                                        // children at all.
                                                                        if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                        p.aPrescribeAdapt = new PBPrescribeAdapt();
                        p.aPrescribeAdapt.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    }
                                                            if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                        p.aPrescribeSection = new PBPrescribeSection();
                        p.aPrescribeSection.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    }
                                                            if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                        p.aPrescribeSummary = new PBPrescribeSummary();
                        p.aPrescribeSummary.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    }
                        // px tracks the previous node so that the next row is linked after it.
                        px = p;
            }
            rdr.Close();
            conn.Close();
            return 1;
        }
        /// <summary>
        /// The 13-column header list shared by the head queries, ending in Name. It leaves out
        /// Chapter, the English name, the long text fields, the video file and iSeq.
        /// </summary>
        public string GetDBHeadFields() {
            return "PrescribeChapter.IDX,PrescribeChapter.XSource_IDX,PrescribeChapter.XParent_IDX,PrescribeChapter.XParent_TBL,PrescribeChapter.XParent_OBJ,PrescribeChapter.XCreateTime,PrescribeChapter.XTime,PrescribeChapter.XOwner,PrescribeChapter.XReadPrvg,PrescribeChapter.XWritePrvg,PrescribeChapter.XCurrent,PrescribeChapter.XStatus,PrescribeChapter.Name";
        }
        /// <summary>
        /// Loads only the header columns for row iID into this object, then the header children
        /// down to maxLevel; XCurrent is not filtered.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel) {
            String myQuery = "SELECT PrescribeChapter.IDX,PrescribeChapter.XSource_IDX,PrescribeChapter.XParent_IDX,PrescribeChapter.XParent_TBL,PrescribeChapter.XParent_OBJ,PrescribeChapter.XCreateTime,PrescribeChapter.XTime,PrescribeChapter.XOwner,PrescribeChapter.XReadPrvg,PrescribeChapter.XWritePrvg,PrescribeChapter.XCurrent,PrescribeChapter.XStatus,PrescribeChapter.Name FROM PrescribeChapter WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

         public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel) {
            var myQuery = "SELECT PrescribeChapter.IDX,PrescribeChapter.XSource_IDX,PrescribeChapter.XParent_IDX,PrescribeChapter.XParent_TBL,PrescribeChapter.XParent_OBJ,PrescribeChapter.XCreateTime,PrescribeChapter.XTime,PrescribeChapter.XOwner,PrescribeChapter.XReadPrvg,PrescribeChapter.XWritePrvg,PrescribeChapter.XCurrent,PrescribeChapter.XStatus,PrescribeChapter.Name from PrescribeChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is pasted straight after the table name, so a non-empty filter must itself start
        /// with WHERE; the current-row condition is then added with AND. For example, " WHERE
        /// Chapter = '2'" yields "... from PrescribeChapter  WHERE Chapter = '2' AND
        /// PrescribeChapter.XCurrent = 1". An empty or null filter yields a plain WHERE on
        /// XCurrent.
        /// </summary>
        public int GetDBHeadbyFilter(String connStr, String sFilter, int cLevel, int maxLevel) {
            string myQuery = "SELECT PrescribeChapter.IDX,PrescribeChapter.XSource_IDX,PrescribeChapter.XParent_IDX,PrescribeChapter.XParent_TBL,PrescribeChapter.XParent_OBJ,PrescribeChapter.XCreateTime,PrescribeChapter.XTime,PrescribeChapter.XOwner,PrescribeChapter.XReadPrvg,PrescribeChapter.XWritePrvg,PrescribeChapter.XCurrent,PrescribeChapter.XStatus,PrescribeChapter.Name from PrescribeChapter ";
            if (sFilter != null && sFilter != "") myQuery += sFilter + " AND PrescribeChapter.XCurrent = 1";
            else myQuery += " WHERE PrescribeChapter.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Builds the select with optional DISTINCT and TOP nMax; for example, IsDistinct true and
        /// nMax 10 give "SELECT  DISTINCT TOP 10 ...". The base text already ends in "WHERE
        /// XCurrent = 1 ", so a non-empty sFilter has to continue that condition, for example by
        /// starting with AND. It is then followed by another XCurrent test.
        /// </summary>
        public int GetDBHeadbyFilterX(String connStr, String sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel) {
             string sSQL = "SELECT ";

            if (IsDistinct) sSQL += " DISTINCT";

            if (nMax > 0) sSQL += " TOP " + nMax.ToString();

            sSQL += " PrescribeChapter.IDX,PrescribeChapter.XSource_IDX,PrescribeChapter.XParent_IDX,PrescribeChapter.XParent_TBL,PrescribeChapter.XParent_OBJ,PrescribeChapter.XCreateTime,PrescribeChapter.XTime,PrescribeChapter.XOwner,PrescribeChapter.XReadPrvg,PrescribeChapter.XWritePrvg,PrescribeChapter.XCurrent,PrescribeChapter.XStatus,PrescribeChapter.Name from PrescribeChapter WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "") sSQL += sFilter + " AND PrescribeChapter.XCurrent = 1";

            GetDBHeadbySql(connStr, sSQL, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Replaces every $HEADFIELDS in sQuery with the header column list. Callers can write
        /// their own FROM, joins and WHERE, while the column order still matches what
        /// GetDBHeadbySql reads by ordinal.
        /// </summary>
        public int GetDBHeadbySqlX(String connStr, String sQuery, int cLevel, int maxLevel) {
            var sSQL0 = sQuery.Replace("$HEADFIELDS", "PrescribeChapter.IDX,PrescribeChapter.XSource_IDX,PrescribeChapter.XParent_IDX,PrescribeChapter.XParent_TBL,PrescribeChapter.XParent_OBJ,PrescribeChapter.XCreateTime,PrescribeChapter.XTime,PrescribeChapter.XOwner,PrescribeChapter.XReadPrvg,PrescribeChapter.XWritePrvg,PrescribeChapter.XCurrent,PrescribeChapter.XStatus,PrescribeChapter.Name");

            GetDBHeadbySql(connStr, sSQL0, cLevel, maxLevel);
            return 1;
        }
        

        /// <summary>
        /// Header-only version of the row reader. It chains this object and new nodes through next
        /// in the same way, but reads 13 columns and puts column 12 into ChName. Chapter, the
        /// English name, the long text fields, ChVideoFile and iSeq keep their current values.
        /// Children are loaded through their own header loaders under the same level rule.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel) {
            PBPrescribeChapter px = null;
            PBPrescribeChapter p = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader rdr = comm.ExecuteReader();
            int nRecord = 0;
            while (rdr.Read()) {
                if (nRecord == 0) p = this;
                else p = new PBPrescribeChapter();
                nRecord++;
                if (px != null) px.next = p;
                if (rdr.IsDBNull(0) == false) {
                    p.IDX = rdr.GetInt32(0);
                }
                if (rdr.IsDBNull(1) == false) {
                    p.XSource_IDX = rdr.GetInt32(1);
                }
                if (rdr.IsDBNull(2) == false) {
                    p.XParent_IDX = rdr.GetInt32(2);
                }
                if (rdr.IsDBNull(3) == false) {
                    p.XParent_TBL = rdr.GetString(3);
                }
                if (rdr.IsDBNull(4) == false) {
                    p.XParent_OBJ = rdr.GetString(4);
                }
                if (rdr.IsDBNull(5) == false) {
                    p.XCreateTime = rdr.GetDateTime(5);
                }
                if (rdr.IsDBNull(6) == false) {
                    p.XTime = rdr.GetDateTime(6);
                }
                if (rdr.IsDBNull(7) == false) {
                    p.XOwner = rdr.GetString(7);
                }
                if (rdr.IsDBNull(8) == false) {
                    p.XReadPrvg = rdr.GetInt32(8);
                }
                if (rdr.IsDBNull(9) == false) {
                    p.XWritePrvg = rdr.GetInt32(9);
                }
                if (rdr.IsDBNull(10) == false) {
                    p.XCurrent = rdr.GetInt32(10);
                }
                if (rdr.IsDBNull(11) == false) {
                    p.XStatus = rdr.GetInt32(11);
                // The HeaderOnly flag is added on top of the stored status to mark the node as
                // partially loaded. It is added only when the status column is not null.
                p.XStatus += (int)MDGlobal.RecordStatusEnum.HeaderOnly; // head attribute 
                }
                if (rdr.IsDBNull(12) == false) {
                    p.ChName = rdr.GetString(12);
                }
                                                                        if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                        p.aPrescribeAdapt = new PBPrescribeAdapt();
                        p.aPrescribeAdapt.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    }
                                                            if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                        p.aPrescribeSection = new PBPrescribeSection();
                        p.aPrescribeSection.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    }
                                                            if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                        p.aPrescribeSummary = new PBPrescribeSummary();
                        p.aPrescribeSummary.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    }
                        px = p;
            }
            rdr.Close();
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Same as the header reader above, except that each node is also added to aList in row
        /// order, so aList must be non-null whenever the query returns rows. The list receives the
        /// nodes themselves, so later changes to them show through both the list and the chain.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel) {
            PBPrescribeChapter px = null;
            PBPrescribeChapter p = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader rdr = comm.ExecuteReader();
            int nRecord = 0;
            while (rdr.Read()) {
                if (nRecord == 0) p = this;
                else p = new PBPrescribeChapter();
                nRecord++;
                if (px != null) px.next = p;
                if (rdr.IsDBNull(0) == false) {
                    p.IDX = rdr.GetInt32(0);
                }
                if (rdr.IsDBNull(1) == false) {
                    p.XSource_IDX = rdr.GetInt32(1);
                }
                if (rdr.IsDBNull(2) == false) {
                    p.XParent_IDX = rdr.GetInt32(2);
                }
                if (rdr.IsDBNull(3) == false) {
                    p.XParent_TBL = rdr.GetString(3);
                }
                if (rdr.IsDBNull(4) == false) {
                    p.XParent_OBJ = rdr.GetString(4);
                }
                if (rdr.IsDBNull(5) == false) {
                    p.XCreateTime = rdr.GetDateTime(5);
                }
                if (rdr.IsDBNull(6) == false) {
                    p.XTime = rdr.GetDateTime(6);
                }
                if (rdr.IsDBNull(7) == false) {
                    p.XOwner = rdr.GetString(7);
                }
                if (rdr.IsDBNull(8) == false) {
                    p.XReadPrvg = rdr.GetInt32(8);
                }
                if (rdr.IsDBNull(9) == false) {
                    p.XWritePrvg = rdr.GetInt32(9);
                }
                if (rdr.IsDBNull(10) == false) {
                    p.XCurrent = rdr.GetInt32(10);
                }
                if (rdr.IsDBNull(11) == false) {
                    p.XStatus = rdr.GetInt32(11);
                p.XStatus += (int)MDGlobal.RecordStatusEnum.HeaderOnly; // head attribute 
                }
                if (rdr.IsDBNull(12) == false) {
                    p.ChName = rdr.GetString(12);
                }
                                                                        if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                        p.aPrescribeAdapt = new PBPrescribeAdapt();
                        p.aPrescribeAdapt.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    }
                                                            if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                        p.aPrescribeSection = new PBPrescribeSection();
                        p.aPrescribeSection.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    }
                                                            if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                        p.aPrescribeSummary = new PBPrescribeSummary();
                        p.aPrescribeSummary.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    }
                // Each node is added after its children are loaded, so every list entry already
                // carries its child lists.
                aList.Add(p);
                        px = p;
            }
            rdr.Close();
            conn.Close();
            return 1;
        }

        /// <summary>
        /// Full-row counterpart of the list-filling header reader. It reads all 20 columns by
        /// ordinal, loads children through GetDBbyPar under the same level rule, and adds each node
        /// to aList after its children.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel) {
            PBPrescribeChapter px = null;
            PBPrescribeChapter p = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader rdr = comm.ExecuteReader();
            int nRecord = 0;
            while (rdr.Read()) {
                if (nRecord == 0) p = this;
                else p = new PBPrescribeChapter();
                nRecord++;
                if (px != null) px.next = p;
                if (rdr.IsDBNull(0) == false) {
                    p.IDX = rdr.GetInt32(0);
                }
                if (rdr.IsDBNull(1) == false) {
                    p.XSource_IDX = rdr.GetInt32(1);
                }
                if (rdr.IsDBNull(2) == false) {
                    p.XParent_IDX = rdr.GetInt32(2);
                }
                if (rdr.IsDBNull(3) == false) {
                    p.XParent_TBL = rdr.GetString(3);
                }
                if (rdr.IsDBNull(4) == false) {
                    p.XParent_OBJ = rdr.GetString(4);
                }
                if (rdr.IsDBNull(5) == false) {
                    p.XCreateTime = rdr.GetDateTime(5);
                }
                if (rdr.IsDBNull(6) == false) {
                    p.XTime = rdr.GetDateTime(6);
                }
                if (rdr.IsDBNull(7) == false) {
                    p.XOwner = rdr.GetString(7);
                }
                if (rdr.IsDBNull(8) == false) {
                    p.XReadPrvg = rdr.GetInt32(8);
                }
                if (rdr.IsDBNull(9) == false) {
                    p.XWritePrvg = rdr.GetInt32(9);
                }
                if (rdr.IsDBNull(10) == false) {
                    p.XCurrent = rdr.GetInt32(10);
                }
                if (rdr.IsDBNull(11) == false) {
                    p.XStatus = rdr.GetInt32(11);
                }
                if (rdr.IsDBNull(12) == false) {
                    p.Chapter = rdr.GetString(12);
                }
                if (rdr.IsDBNull(13) == false) {
                    p.ChName = rdr.GetString(13);
                }
                if (rdr.IsDBNull(14) == false) {
                    p.ChEnglishName = rdr.GetString(14);
                }
                if (rdr.IsDBNull(15) == false) {
                    p.ChDefinition = rdr.GetString(15);
                }
                if (rdr.IsDBNull(16) == false) {
                    p.ChCureMethod = rdr.GetString(16);
                }
                if (rdr.IsDBNull(17) == false) {
                    p.ChWhy = rdr.GetString(17);
                }
                if (rdr.IsDBNull(18) == false) {
                    p.ChVideoFile = rdr.GetString(18);
                }
                if (rdr.IsDBNull(19) == false) {
                    p.iSeq = rdr.GetInt32(19);
                }
                                                                        if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                        p.aPrescribeAdapt = new PBPrescribeAdapt();
                        p.aPrescribeAdapt.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    }
                                                            if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                        p.aPrescribeSection = new PBPrescribeSection();
                        p.aPrescribeSection.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    }
                                                            if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                        p.aPrescribeSummary = new PBPrescribeSummary();
                        p.aPrescribeSummary.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
                    }
                aList.Add(p);
                        px = p;
            }
            rdr.Close();
            conn.Close();
            return 1;
        }

        public void FindByName(string connStr, string sValue, int iSource, System.Collections.ArrayList aList) {
            String myQuery = "SELECT IDX from PrescribeChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND Name = @Name";
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand comm = new SqlCommand(myQuery, conn);
            comm.Parameters.AddWithValue("@Name", sValue ?? "");
            conn.Open();
            SqlDataReader rdr = comm.ExecuteReader();
            while (rdr.Read()) {
                if (rdr.IsDBNull(0) == false) {
                    aList.Add(rdr.GetInt32(0));
                }
            }
            rdr.Close();
            conn.Close();
            return;
        }
        /// <summary>
        /// Loads current rows with the given source and name into this object and its next chain,
        /// adding the parent condition only when iParent is positive. There is no level limit, so
        /// each match comes with its entire child tree. The object is left unchanged when nothing
        /// matches, which CheckNameDB relies on when it tests a fresh object's IDX.
        /// </summary>
        public void FindByName(string connStr, string sValue, int iSource, int iParent) {
            var myQuery = "SELECT * from PrescribeChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString();
            if (iParent > 0) myQuery += string.Format(" AND XParent_IDX=" + iParent.ToString());
            myQuery += " AND Name = @Name";
            GetDBbySqlName(connStr, myQuery, sValue ?? "", 0, -1);
            return;
        }

        /// <summary>
        /// Follows next from this object and returns the last node, which is this object itself
        /// when next is null.
        /// </summary>
        public PBPrescribeChapter GetLast() {
            PBPrescribeChapter pl = null;
            pl = this;
            while (pl != null) {
                if (pl.next == null) return pl;
                pl = pl.next;
            }
            return null;
        }

        /// <summary>
        /// Deep-copies the chain starting at bp into this object and into new nodes linked after
        /// it, one node per source node, and copies the child lists through their own XCopy. IDX is
        /// not copied: new nodes keep 0 and the head keeps its own key, so EditDB inserts the new
        /// nodes unless a name check finds a match. It returns 0 for a null source and 1 otherwise.
        /// </summary>
        public int XCopy(PBPrescribeChapter bp) {
            if (bp == null) return 0;
            int nn = 0;
            PBPrescribeChapter pp0 = null;
            PBPrescribeChapter px = this;
            for (PBPrescribeChapter pt = bp; pt != null; pt = pt.next) {
                // The first source node fills this object. From the second on, a new node is
                // created and linked from the previous copy, which pp0 holds.
                if (nn != 0) {
                    px = new PBPrescribeChapter();
                    pp0.next = px;
                }
                nn++;
                px.XSource_IDX = pt.XSource_IDX;
                px.XParent_IDX = pt.XParent_IDX;
                px.XParent_TBL = pt.XParent_TBL;
                px.XParent_OBJ = pt.XParent_OBJ;
                px.XCreateTime = pt.XCreateTime;
                px.XTime = pt.XTime;
                px.XOwner = pt.XOwner;
                px.XReadPrvg = pt.XReadPrvg;
                px.XWritePrvg = pt.XWritePrvg;
                px.XCurrent = pt.XCurrent;
                px.XStatus = pt.XStatus;
                px.Chapter = pt.Chapter;
                px.ChName = pt.ChName;
                px.ChEnglishName = pt.ChEnglishName;
                px.ChDefinition = pt.ChDefinition;
                px.ChCureMethod = pt.ChCureMethod;
                px.ChWhy = pt.ChWhy;
                px.ChVideoFile = pt.ChVideoFile;
                px.iSeq = pt.iSeq;
                if (pt.aPrescribeAdapt != null) {
                    px.aPrescribeAdapt = new PBPrescribeAdapt();
                    px.aPrescribeAdapt.XCopy(pt.aPrescribeAdapt);
                }
                if (pt.aPrescribeSection != null) {
                    px.aPrescribeSection = new PBPrescribeSection();
                    px.aPrescribeSection.XCopy(pt.aPrescribeSection);
                }
                if (pt.aPrescribeSummary != null) {
                    px.aPrescribeSummary = new PBPrescribeSummary();
                    px.aPrescribeSummary.XCopy(pt.aPrescribeSummary);
                }
                pp0 = px;
            }
            return 1;
        }

        /// <summary>
        /// Produces indented "Label: value" lines for this node, with the metadata only when iopt
        /// is positive. Each child list follows, indented two more spaces, and then the next
        /// sibling at the same indent after a blank line. A node with IDX zero or below yields ""
        /// and ends the text there, since its later siblings are reached only through it.
        /// </summary>
        public string ToString(int nind, int iopt) {
            string strr = "";
            if (IDX <= 0) return strr;
            string sind = "";
            // For example, nind 4 gives four spaces of indent here, and the child lines come out
            // at six.
            for (int ni = 0; ni < nind; ni++) sind += " ";
            strr += sind + "*IDX: " + Convert.ToString(IDX) + "\r\n";
            if (iopt > 0) {
                strr += sind + "XSource_IDX: " + Convert.ToString(XSource_IDX) + "\r\n";
                strr += sind + "XParent_IDX: " + Convert.ToString(XParent_IDX) + "\r\n";
                strr += sind + "XParent_TBL: " + XParent_TBL + "\r\n";
                strr += sind + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime.HasValue) strr += sind + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime.HasValue) strr += sind + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null) strr += sind + "XOwner: " + XOwner + "\r\n";
                strr += sind + "XReadPrvg: " + Convert.ToString(XReadPrvg) + "\r\n";
                strr += sind + "XWritePrvg: " + Convert.ToString(XWritePrvg) + "\r\n";
                strr += sind + "XCurrent: " + Convert.ToString(XCurrent) + "\r\n";
                strr += sind + "XStatus: " + Convert.ToString(XStatus) + "\r\n";
            }
            strr += sind + "Chapter: " + Chapter + "\r\n";
            strr += sind + "Name: " + ChName + "\r\n";
            strr += sind + "ChEnglishName: " + ChEnglishName + "\r\n";
            strr += sind + "Definition: " + ChDefinition + "\r\n";
            strr += sind + "CureMethod: " + ChCureMethod + "\r\n";
            strr += sind + "ChWhy: " + ChWhy + "\r\n";
            strr += sind + "VideoFile: " + ChVideoFile + "\r\n";
            strr += sind + "iSeq: " + Convert.ToString(iSeq) + "\r\n";
                        if (aPrescribeAdapt != null) {
                strr += sind + "PrescribeAdapt:\r\n";
                strr += aPrescribeAdapt.ToString(nind + 2, iopt);
            }
                        if (aPrescribeSection != null) {
                strr += sind + "PrescribeSection:\r\n";
                strr += aPrescribeSection.ToString(nind + 2, iopt);
            }
                        if (aPrescribeSummary != null) {
                strr += sind + "PrescribeSummary:\r\n";
                strr += aPrescribeSummary.ToString(nind + 2, iopt);
            }
            if (next != null) strr += "\r\n" + next.ToString(nind, iopt);
            return strr;
        }

       /// <summary>
       /// Renders the same content as MsoNormal paragraphs, indenting with nind non-breaking spaces
       /// and HTML-encoding the text fields. The key becomes a link whose href is
       /// "PBPrescribeChapter:" followed by IDX. Children follow at nind + 2 and then next at the
       /// same indent. As in ToString, a node with IDX zero or below yields "" and stops the chain.
       /// </summary>
       public string ToHTML(int nind) {
            string strr = "";
            if (IDX <= 0) return strr;
            string sind = "";
            for (int ni = 0; ni < nind; ni++) sind += "&nbsp;";
            strr += "<P class=\"MsoNormal\"><span>" + sind + "<b>*PrescribeChapter: </b></span>" + "<a href=\"PBPrescribeChapter:" + Convert.ToString(IDX) + "\">" + Convert.ToString(IDX) + "</a></P>";
            strr += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>Chapter: </b>" + System.Net.WebUtility.HtmlEncode(Chapter) + "</span></P>";
            strr += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(ChName) + "</span></P>";
            strr += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>ChEnglishName: </b>" + System.Net.WebUtility.HtmlEncode(ChEnglishName) + "</span></P>";
            strr += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>Definition: </b>" + System.Net.WebUtility.HtmlEncode(ChDefinition) + "</span></P>";
            strr += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>CureMethod: </b>" + System.Net.WebUtility.HtmlEncode(ChCureMethod) + "</span></P>";
            strr += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>ChWhy: </b>" + System.Net.WebUtility.HtmlEncode(ChWhy) + "</span></P>";
            strr += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(ChVideoFile) + "</span></P>";
            strr += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>iSeq: </b>" + Convert.ToString(iSeq) + "</span></P>";
                        if (aPrescribeAdapt != null) {
                strr += aPrescribeAdapt.ToHTML(nind + 2);
            }
                        if (aPrescribeSection != null) {
                strr += aPrescribeSection.ToHTML(nind + 2);
            }
                        if (aPrescribeSummary != null) {
                strr += aPrescribeSummary.ToHTML(nind + 2);
            }
            if (next != null) strr += next.ToHTML(nind);
            return strr;
        }

        /// <summary>
        /// Plain-text form with a "&lt;&lt;IDX@PBPrescribeChapter:IDX&gt;&gt;" token on the heading
        /// line; for example, IDX 12 gives
        /// "*PrescribeChapter:&lt;&lt;12@PBPrescribeChapter:12&gt;&gt;". Fields are indented two
        /// spaces past nind and, unlike in ToHTML, are written without encoding. Children follow at
        /// nind + 2 and then next at the same indent.
        /// </summary>
        public string ToTagString(int nind) {
            string strr = "";
            if (IDX <= 0) return strr;
            string sind = "";
            for (int ni = 0; ni < nind; ni++) sind += " ";
            strr += sind + "*PrescribeChapter:<<" + Convert.ToString(IDX) + "@PBPrescribeChapter:" + Convert.ToString(IDX) + ">>\r\n";
            strr += sind + "  Chapter: " + Chapter + "\r\n";
            strr += sind + "  Name: " + ChName + "\r\n";
            strr += sind + "  ChEnglishName: " + ChEnglishName + "\r\n";
            strr += sind + "  Definition: " + ChDefinition + "\r\n";
            strr += sind + "  CureMethod: " + ChCureMethod + "\r\n";
            strr += sind + "  ChWhy: " + ChWhy + "\r\n";
            strr += sind + "  VideoFile: " + ChVideoFile + "\r\n";
            strr += sind + "  iSeq: " + Convert.ToString(iSeq) + "\r\n";
                        if (aPrescribeAdapt != null) {
                strr += aPrescribeAdapt.ToTagString(nind + 2);
            }
                        if (aPrescribeSection != null) {
                strr += aPrescribeSection.ToTagString(nind + 2);
            }
                        if (aPrescribeSummary != null) {
                strr += aPrescribeSummary.ToTagString(nind + 2);
            }
            if (next != null) strr += next.ToTagString(nind);
            return strr;
        }
    }
}
