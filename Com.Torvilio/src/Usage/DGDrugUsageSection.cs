/*
 * Maps rows of the DrugUsageSection table to objects chained through next, where each object can
 * own three child lists (DGDrugUsagePrescripGrp, DGDrugUsageClass, DGDrugUsageCaseType) and points
 * to a DGDrugUsageChapter row through XParent_IDX. The loaders run one SQL query, fill this object
 * with the first row and append a new object for each further row. While the depth rule allows,
 * they recurse into the child lists, using the new row's IDX as the parent key. The writers AddDB,
 * EditDB and DeleteDB walk the same chain and call a stored procedure per node, each on its own
 * connection. Before saving the child lists, they hand each node's returned key down as the
 * children's XParent_IDX. The ToXML, ToString, ToHTML and ToTagString methods walk the chain and
 * the child lists recursively to build text.
 */
namespace Com.Torvilio.Usage
{
   using System;
   using System.Data;
   using System.Data.SqlClient;
   using System.Collections;
   using System.Collections.Generic;
   using Com.Torvilio.XHelper;
   using Com.Torvilio.MDGlobal;
   /// A DGDrugUsageSection object.

   [Serializable]
public class DGDrugUsageSection
    {
        /// <summary>
        /// Row key. AddDB and EditDB set it from the stored procedure's return value. DeleteDB and
        /// the ToString, ToHTML and ToTagString methods treat a value of zero or less as a row that
        /// is not in the table.
        /// </summary>
        public Int32 IDX;
        /// <summary>
        /// Sent to every Add/Edit procedure call. Together with the name and, when positive, the
        /// parent key, it is how FindByName and CheckNameDB look up an existing row.
        /// </summary>
        public Int32 XSource_IDX;
        /// <summary>
        /// Key of the owning chapter row. AddDB and EditDB copy the head node's value onto every
        /// node of the chain before saving. GetParentData and GetParentStr ignore it when it is
        /// zero or less.
        /// </summary>
        public Int32 XParent_IDX;
        /// <summary>
        /// AddDB and EditDB overwrite this field with "DrugUsageChapter" and XParent_OBJ with
        /// "DGDrugUsageChapter" before each save, so values set by a caller do not reach the table.
        /// </summary>
        public String XParent_TBL;
        public String XParent_OBJ;
        /// <summary>
        /// A null value is sent to the stored procedures as DBNull. ToXML and ToString skip the
        /// attribute or line when it is null. The constructor and Init set it to the local clock.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public String XOwner;
        public Int32 XReadPrvg;
        public Int32 XWritePrvg;
        public Int32 XCurrent;
        /// <summary>
        /// The header loaders add RecordStatusEnum.HeaderOnly to the stored value. EditDB sends the
        /// field as it is, so a header-loaded node saved back writes that sum to the column.
        /// </summary>
        public Int32 XStatus;
        public String Section;
        public String SeName;
        /// <summary>
        /// The only field that ResetLink rewrites. The stored procedures receive it as an NText
        /// parameter, with no length limit set on the parameter.
        /// </summary>
        public String SectionContent;
        public String SePictureFile;
        public String SeVideoFile;
        /// <summary>
        /// Each of the three child references is the head of its own chain. The full and header
        /// loaders replace all three when depth allows. Otherwise a freshly created node leaves
        /// them null.
        /// </summary>
        public DGDrugUsagePrescripGrp aDrugUsagePrescripGrp;
        public DGDrugUsageClass aDrugUsageClass;
        public DGDrugUsageCaseType aDrugUsageCaseType;
        /// <summary>
        /// Link to the next sibling row. Every loader makes this object the head and links later
        /// rows behind it. All chain walks start at the object they are called on.
        /// </summary>
        public DGDrugUsageSection next;
        /// <summary>
        /// For each node in the chain, first strips links from SectionContent and then sets them
        /// again from aList. Because removal comes first, SetLink always works on the content with
        /// the earlier links taken out. The walk then recurses into every child list that is not
        /// null.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (DGDrugUsageSection p = this; p != null; p = p.next)
            {
                Helper.RemoveLink(ref p.SectionContent);
                Helper.SetLink(ref p.SectionContent, aList);
                if (p.aDrugUsageCaseType != null) p.aDrugUsageCaseType.ResetLink(aList);
                if (p.aDrugUsageClass != null) p.aDrugUsageClass.ResetLink(aList);
                if (p.aDrugUsagePrescripGrp != null) p.aDrugUsagePrescripGrp.ResetLink(aList);
            }
        }

        /// <summary>
        /// Filled only by GetParentData. It stays null until that method finds a positive
        /// XParent_IDX.
        /// </summary>
        public DGDrugUsageChapter aParent = null;

        /// <summary>
        /// Stamps creation and change time with the local clock and takes the owner and both Prvg
        /// values from MDGVar. It sets XCurrent to MDGVar.XCurrent.Current and XStatus to Actived.
        /// Init repeats exactly these assignments, so the two must be changed together.
        /// </summary>
        public DGDrugUsageSection()
        { // when creating an object, init all the elements
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID; XReadPrvg = MDGVar.ReadPrivilege; XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current; XStatus = (int)RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Restamps an existing object with the same defaults the constructor uses. IDX, the parent
        /// fields, the text fields, the child lists and next are left untouched.
        /// </summary>
        public void Init()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID; XReadPrvg = MDGVar.ReadPrivilege; XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current; XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Returns without changes when there is no positive parent key, and aParent keeps its old
        /// value. Otherwise it replaces aParent with a new chapter object loaded by key, passing
        /// cLevel and maxLevel through unchanged.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX <= 0) return;
                aParent = new DGDrugUsageChapter();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
        }
        /// <summary>
        /// Gives the chapter's display text for XParent_IDX, or an empty string when the key is
        /// zero or less. Unlike GetParentData, it does not store anything in aParent.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0) return "";
            DGDrugUsageChapter a = new DGDrugUsageChapter();
            return a.GetDisplayStr(connStr, XParent_IDX);
        }
        /// <summary>
        /// Builds XML by string concatenation. The Section, Name, SectionContent, PictureFile and
        /// VideoFile attributes pass through SecurityElement.Escape. The numeric fields, the times,
        /// XOwner and the two parent name fields are written without escaping. A positive iHead
        /// adds the housekeeping attributes.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        { // convert object data to xml 
            string sRet = "";
            // A null or empty sTag skips the outer wrapper. The recursive call for next passes an
            // empty tag, so siblings sit inside the first node's wrapper instead of getting their
            // own.
            if (sTag != "" && sTag != null)
            { sRet += "<" + sTag + "> "; }

            sRet += "<DGDrugUsageSection> ";
            sRet += "<DGDrugUsageSectiontop ";
            // IDX is always written, even when it is zero for a node that has not been saved.
            sRet += "IDX='" + IDX.ToString() + "' "; // Int32 
            if (iHead > 0)
            {
                sRet += "XSource_IDX='" + XSource_IDX.ToString() + "' "; // Int32 
                sRet += "XParent_IDX='" + XParent_IDX.ToString() + "' "; // Int32 
                sRet += "XParent_TBL='" + XParent_TBL + "' "; // String 
                sRet += "XParent_OBJ='" + XParent_OBJ + "' "; // String 
                // Concatenating a DateTime? uses the current culture's default date format, so the
                // text depends on the machine's locale settings.
                if (XCreateTime != null) sRet += "XCreateTime='" + XCreateTime + "' "; // DateTime? 
                if (XTime != null) sRet += "XTime='" + XTime + "' "; // DateTime? 
                if (XOwner != null) sRet += "XOwner='" + XOwner + "' "; // String 
                sRet += "XReadPrvg='" + XReadPrvg.ToString() + "' "; // Int32 
                sRet += "XWritePrvg='" + XWritePrvg.ToString() + "' "; // Int32 
                sRet += "XCurrent='" + XCurrent.ToString() + "' "; // Int32 
                sRet += "XStatus='" + XStatus.ToString() + "' "; // Int32 
            }
            // The XML attribute names follow the column names (Name, PictureFile, VideoFile), not
            // the field names, and each is omitted when its field is null.
            if (Section != null) sRet += "Section='" + System.Security.SecurityElement.Escape(Section) + "' "; // String 
            if (SeName != null) sRet += "Name='" + System.Security.SecurityElement.Escape(SeName) + "' "; // String 
            if (SectionContent != null) sRet += "SectionContent='" + System.Security.SecurityElement.Escape(SectionContent) + "' "; // String 
            if (SePictureFile != null) sRet += "PictureFile='" + System.Security.SecurityElement.Escape(SePictureFile) + "' "; // String 
            if (SeVideoFile != null) sRet += "VideoFile='" + System.Security.SecurityElement.Escape(SeVideoFile) + "' "; // String 
            sRet += "/>";
            // The child lists are written after the self-closing top element but inside the
            // DGDrugUsageSection element. They always come in the order PrescripGrp, Class,
            // CaseType, each wrapped in its own list tag.
            if (aDrugUsagePrescripGrp != null) sRet += aDrugUsagePrescripGrp.ToXML(iOne, "DrugUsagePrescripGrpList", iHead);
            if (aDrugUsageClass != null) sRet += aDrugUsageClass.ToXML(iOne, "DrugUsageClassList", iHead);
            if (aDrugUsageCaseType != null) sRet += aDrugUsageCaseType.ToXML(iOne, "DrugUsageCaseTypeList", iHead);
            sRet += "</DGDrugUsageSection> ";
            // When iOne is 0 the whole chain follows. For example, nodes A→B with sTag "L" give
            // "<L> <DGDrugUsageSection> …A… </DGDrugUsageSection>  <DGDrugUsageSection> …B…
            // </DGDrugUsageSection> </L> ". Any other iOne writes this node alone.
            if (iOne == 0 && next != null) sRet += " " + next.ToXML(iOne, "", iHead);

            if (sTag != "" && sTag != null)
            { sRet += "</" + sTag + "> "; }
            return sRet;
        }
        /// <summary>
        /// Inserts every node in the chain through DrugUsageSectionAdd, whatever IDX it already
        /// holds, and stores the returned key in IDX. When fChild is set, it saves each node's
        /// child lists through their EditDB. fCheckName is handed on to those child calls.
        /// </summary>
        public Int32 AddDB(string connStr, bool fChild, bool fCheckName)
        {
            Int32 res = 0;
            Int32 nres = 0;
            string sProcName = "";
            DGDrugUsageSection cp = this;
            // The head's parent key is captured once and assigned to every node in the loop.
            // Siblings are therefore always saved under the head's parent, even if their own
            // XParent_IDX differs.
            Int32 tmpPID = this.XParent_IDX;
            for (; cp != null; cp = cp.next)
            {
                cp.XParent_IDX = tmpPID;
                // Each node gets a new connection and command. The stored procedure's return value
                // comes back through the RETURN_VALUE parameter added first.
                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand oCommand = new SqlCommand("DrugUsageSectionAdd", conn);
                oCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter prmReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                prmReturnValue.Direction = ParameterDirection.ReturnValue;
                oCommand.Parameters.Add(prmReturnValue);
                cp.XParent_TBL = "DrugUsageChapter"; cp.XParent_OBJ = "DGDrugUsageChapter";

                SqlParameter prmXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                prmXSource_IDX.Value = cp.XSource_IDX;
                oCommand.Parameters.Add(prmXSource_IDX);

                SqlParameter prmXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                prmXParent_IDX.Value = cp.XParent_IDX;
                oCommand.Parameters.Add(prmXParent_IDX);

                // Every nullable string follows the same pattern: null becomes DBNull, anything
                // else is sent as it is. The sizes are 64 for the parent and owner fields, 32 for
                // Section, 128 for Name and 1024 for the file paths.
                SqlParameter prmXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (cp.XParent_TBL == null)
                    prmXParent_TBL.Value = DBNull.Value;
                else
                    prmXParent_TBL.Value = cp.XParent_TBL;
                oCommand.Parameters.Add(prmXParent_TBL);

                SqlParameter prmXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (cp.XParent_OBJ == null)
                    prmXParent_OBJ.Value = DBNull.Value;
                else
                    prmXParent_OBJ.Value = cp.XParent_OBJ;
                oCommand.Parameters.Add(prmXParent_OBJ);

                SqlParameter prmXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (!cp.XCreateTime.HasValue)
                    prmXCreateTime.Value = DBNull.Value;
                else
                    prmXCreateTime.Value = cp.XCreateTime;
                oCommand.Parameters.Add(prmXCreateTime);

                SqlParameter prmXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (!cp.XTime.HasValue)
                    prmXTime.Value = DBNull.Value;
                else
                    prmXTime.Value = cp.XTime;
                oCommand.Parameters.Add(prmXTime);

                SqlParameter prmXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (cp.XOwner == null)
                    prmXOwner.Value = DBNull.Value;
                else
                    prmXOwner.Value = cp.XOwner;
                oCommand.Parameters.Add(prmXOwner);

                SqlParameter prmXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                prmXReadPrvg.Value = cp.XReadPrvg;
                oCommand.Parameters.Add(prmXReadPrvg);

                SqlParameter prmXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                prmXWritePrvg.Value = cp.XWritePrvg;
                oCommand.Parameters.Add(prmXWritePrvg);

                SqlParameter prmXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                prmXCurrent.Value = cp.XCurrent;
                oCommand.Parameters.Add(prmXCurrent);

                SqlParameter prmXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                prmXStatus.Value = cp.XStatus;
                oCommand.Parameters.Add(prmXStatus);

                SqlParameter prmSection = new SqlParameter("@Section", SqlDbType.NVarChar, 32);
                if (cp.Section == null)
                    prmSection.Value = DBNull.Value;
                else
                    prmSection.Value = cp.Section;
                oCommand.Parameters.Add(prmSection);

                SqlParameter prmName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (cp.SeName == null)
                    prmName.Value = DBNull.Value;
                else
                    prmName.Value = cp.SeName;
                oCommand.Parameters.Add(prmName);

                SqlParameter prmSectionContent = new SqlParameter("@SectionContent", SqlDbType.NText);
                if (cp.SectionContent == null)
                    prmSectionContent.Value = DBNull.Value;
                else
                    prmSectionContent.Value = cp.SectionContent;
                oCommand.Parameters.Add(prmSectionContent);

                SqlParameter prmPictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (cp.SePictureFile == null)
                    prmPictureFile.Value = DBNull.Value;
                else
                    prmPictureFile.Value = cp.SePictureFile;
                oCommand.Parameters.Add(prmPictureFile);

                SqlParameter prmVideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (cp.SeVideoFile == null)
                    prmVideoFile.Value = DBNull.Value;
                else
                    prmVideoFile.Value = cp.SeVideoFile;
                oCommand.Parameters.Add(prmVideoFile);

                // The return value is read from the parameter after the connection closes. It
                // becomes this node's IDX and the parent key handed to its children.
                conn.Open();
                oCommand.ExecuteNonQuery();
                conn.Close();
                nres = (Int32)prmReturnValue.Value;
                cp.IDX = nres;
                // Children are saved through EditDB, not AddDB, after their XParent_IDX is set to
                // the new key. With fCheckName a child may be matched by name and updated.
                // Otherwise a child with a positive IDX is edited and one without is added.
                if (fChild)
                {
                    if (cp.aDrugUsagePrescripGrp != null)
                    {
                        cp.aDrugUsagePrescripGrp.XParent_IDX = nres; cp.aDrugUsagePrescripGrp.EditDB(connStr, fChild, fCheckName);
                    }
                    if (cp.aDrugUsageClass != null)
                    {
                        cp.aDrugUsageClass.XParent_IDX = nres; cp.aDrugUsageClass.EditDB(connStr, fChild, fCheckName);
                    }
                    if (cp.aDrugUsageCaseType != null)
                    {
                        cp.aDrugUsageCaseType.XParent_IDX = nres; cp.aDrugUsageCaseType.EditDB(connStr, fChild, fCheckName);
                    }
                }
                // Keeps the first positive key seen. For example, returns of 0, 15, 16 give 15,
                // and returns of 12, 13 give 12. The result is 0 or negative only when no node got
                // a positive key.
                if (res <= 0) res = nres;
            }
            return res;
        }
        /// <summary>
        /// Asks DrugUsageSectionCopy to copy row iIDX with the given XCurrent and XStatus values
        /// and returns the procedure's return value. A key of zero or less returns 0 without
        /// opening a connection. No field of this object is read or changed.
        /// </summary>
        public Int32 CopyDB(string connStr, Int32 iIDX, Int32 iCurrent, Int32 iStatus)
        {
            if (iIDX <= 0) return 0;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand oCommand = new SqlCommand("DrugUsageSectionCopy", conn);
            oCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter prmReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            prmReturnValue.Direction = ParameterDirection.ReturnValue;
            oCommand.Parameters.Add(prmReturnValue);

            SqlParameter prmIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            prmIDX.Value = iIDX;
            oCommand.Parameters.Add(prmIDX);

            SqlParameter prmXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            prmXCurrent.Value = iCurrent;
            oCommand.Parameters.Add(prmXCurrent);

            SqlParameter prmXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            prmXStatus.Value = iStatus;
            oCommand.Parameters.Add(prmXStatus);

            conn.Open();
            oCommand.ExecuteNonQuery();
            // The return value is read here before Close. It is returned unchanged, with no check
            // of its sign.
            Int32 res = (Int32)prmReturnValue.Value;
            conn.Close();
            return res;
        }
        /// <summary>
        /// Looks up ap's name under ap's source and parent keys by loading into a fresh object. A
        /// fresh object keeps IDX 0 when no row matches, so a positive IDX means a match and -1
        /// means none. Because FindByName passes maxLevel -1, the matched row's whole child tree is
        /// loaded too.
        /// </summary>
        public Int32 CheckNameDB(String connStr, DGDrugUsageSection ap)
        {
            DGDrugUsageSection a = new DGDrugUsageSection();
            a.FindByName(connStr, ap.SeName, ap.XSource_IDX, ap.XParent_IDX);
            if (a.IDX > 0)
                return a.IDX;
            else return -1;
        }
        public Int32 EditDB(string connStr, bool fChild, bool fCheckName)
        {
            DGDrugUsageSection cp = this;
            Int32 res = 0;
            Int32 nres = 0;
            string sProcName = "";
            Int32 tmpPID = this.XParent_IDX;
            for (; cp != null; cp = cp.next)
            {
                // As in AddDB, the head's parent key is applied to every node before its name
                // lookup and save.
                cp.XParent_IDX = tmpPID;
                // With fCheckName the current IDX is discarded and replaced by the lookup result.
                // A node holding a key but with no name match gets -1 and is therefore added as a
                // new row.
                if (fCheckName)
                    cp.IDX = CheckNameDB(connStr, cp);
                SqlConnection nconn = new SqlConnection(connStr);
                SqlConnection conn = new SqlConnection(connStr);
                // sProcName is chosen per node and keeps the last node's choice after the loop,
                // which is what the console line reports.
                sProcName = "DrugUsageSectionAdd";
                if (cp.IDX > 0) sProcName = "DrugUsageSectionEdit";
                SqlCommand oCommand = new SqlCommand(sProcName, conn);
                oCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter prmReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                prmReturnValue.Direction = ParameterDirection.ReturnValue;
                oCommand.Parameters.Add(prmReturnValue);
                cp.XParent_TBL = "DrugUsageChapter"; cp.XParent_OBJ = "DGDrugUsageChapter";
                SqlParameter prmXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                prmXSource_IDX.Value = cp.XSource_IDX;
                oCommand.Parameters.Add(prmXSource_IDX);

                SqlParameter prmXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                prmXParent_IDX.Value = cp.XParent_IDX;
                oCommand.Parameters.Add(prmXParent_IDX);

                SqlParameter prmXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (cp.XParent_TBL == null)
                    prmXParent_TBL.Value = DBNull.Value;
                else
                    prmXParent_TBL.Value = cp.XParent_TBL;
                oCommand.Parameters.Add(prmXParent_TBL);

                SqlParameter prmXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (cp.XParent_OBJ == null)
                    prmXParent_OBJ.Value = DBNull.Value;
                else
                    prmXParent_OBJ.Value = cp.XParent_OBJ;
                oCommand.Parameters.Add(prmXParent_OBJ);

                SqlParameter prmXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (!cp.XCreateTime.HasValue)
                    prmXCreateTime.Value = DBNull.Value;
                else
                    prmXCreateTime.Value = cp.XCreateTime;
                oCommand.Parameters.Add(prmXCreateTime);

                SqlParameter prmXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (!cp.XTime.HasValue)
                    prmXTime.Value = DBNull.Value;
                else
                    prmXTime.Value = cp.XTime;
                oCommand.Parameters.Add(prmXTime);

                SqlParameter prmXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (cp.XOwner == null)
                    prmXOwner.Value = DBNull.Value;
                else
                    prmXOwner.Value = cp.XOwner;
                oCommand.Parameters.Add(prmXOwner);

                SqlParameter prmXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                prmXReadPrvg.Value = cp.XReadPrvg;
                oCommand.Parameters.Add(prmXReadPrvg);

                SqlParameter prmXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                prmXWritePrvg.Value = cp.XWritePrvg;
                oCommand.Parameters.Add(prmXWritePrvg);

                SqlParameter prmXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                prmXCurrent.Value = cp.XCurrent;
                oCommand.Parameters.Add(prmXCurrent);

                SqlParameter prmXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                prmXStatus.Value = cp.XStatus;
                oCommand.Parameters.Add(prmXStatus);

                SqlParameter prmSection = new SqlParameter("@Section", SqlDbType.NVarChar, 32);
                if (cp.Section == null)
                    prmSection.Value = DBNull.Value;
                else
                    prmSection.Value = cp.Section;
                oCommand.Parameters.Add(prmSection);

                SqlParameter prmName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (cp.SeName == null)
                    prmName.Value = DBNull.Value;
                else
                    prmName.Value = cp.SeName;
                oCommand.Parameters.Add(prmName);

                SqlParameter prmSectionContent = new SqlParameter("@SectionContent", SqlDbType.NText);
                if (cp.SectionContent == null)
                    prmSectionContent.Value = DBNull.Value;
                else
                    prmSectionContent.Value = cp.SectionContent;
                oCommand.Parameters.Add(prmSectionContent);

                SqlParameter prmPictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (cp.SePictureFile == null)
                    prmPictureFile.Value = DBNull.Value;
                else
                    prmPictureFile.Value = cp.SePictureFile;
                oCommand.Parameters.Add(prmPictureFile);

                SqlParameter prmVideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (cp.SeVideoFile == null)
                    prmVideoFile.Value = DBNull.Value;
                else
                    prmVideoFile.Value = cp.SeVideoFile;
                oCommand.Parameters.Add(prmVideoFile);

                // @IDX is appended only for the Edit procedure, after all the shared parameters.
                if (cp.IDX > 0)
                {
                    SqlParameter prmIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    prmIDX.Value = cp.IDX;
                    oCommand.Parameters.Add(prmIDX);
                }

                conn.Open();
                oCommand.ExecuteNonQuery();
                conn.Close();
                nres = (Int32)prmReturnValue.Value;
                // Children are saved with nres before cp.IDX is updated. That is the same value
                // cp.IDX receives on the line after the running result.
                if (fChild)
                {
                    if (cp.aDrugUsagePrescripGrp != null)
                    {
                        cp.aDrugUsagePrescripGrp.XParent_IDX = nres; cp.aDrugUsagePrescripGrp.EditDB(connStr, fChild, fCheckName);
                    }
                    if (cp.aDrugUsageClass != null)
                    {
                        cp.aDrugUsageClass.XParent_IDX = nres; cp.aDrugUsageClass.EditDB(connStr, fChild, fCheckName);
                    }
                    if (cp.aDrugUsageCaseType != null)
                    {
                        cp.aDrugUsageCaseType.XParent_IDX = nres; cp.aDrugUsageCaseType.EditDB(connStr, fChild, fCheckName);
                    }
                }
                // As in AddDB, res keeps the first positive return value among the nodes.
                if (res <= 0) res = nres;
                cp.IDX = nres;
            }
            // Logs once per call, with the last procedure name, the head's SeName and the kept
            // result.
            Console.WriteLine("DGDrugUsageSection {0} {1}   => {2}", sProcName, SeName, res);
            return res;
        }
        /// <summary>
        /// For each node, deletes its child lists first when fChild is set, then its own row
        /// through DrugUsageSectionDelete. A node with IDX zero or less ends the walk, returning 0
        /// after its children were handled. Later siblings are left untouched. Otherwise it returns
        /// 1, and the procedure's return value is not read.
        /// </summary>
        public Int32 DeleteDB(string connStr, bool fChild)
        {
            for (DGDrugUsageSection cp = this; cp != null; cp = cp.next)
            {
                if (fChild)
                {
                    if (cp.aDrugUsagePrescripGrp != null)
                    {
                        cp.aDrugUsagePrescripGrp.DeleteDB(connStr, fChild);
                    }

                    if (cp.aDrugUsageClass != null)
                    {
                        cp.aDrugUsageClass.DeleteDB(connStr, fChild);
                    }

                    if (cp.aDrugUsageCaseType != null)
                    {
                        cp.aDrugUsageCaseType.DeleteDB(connStr, fChild);
                    }
                }
                if (cp.IDX <= 0) return 0;
                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand oCommand = new SqlCommand("DrugUsageSectionDelete", conn);
                oCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter prmReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                prmReturnValue.Direction = ParameterDirection.ReturnValue;
                oCommand.Parameters.Add(prmReturnValue);
                SqlParameter prmIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                prmIDX.Value = cp.IDX;
                oCommand.Parameters.Add(prmIDX);
                conn.Open();
                oCommand.ExecuteNonQuery();
                conn.Close();
            }
            return 1;
        }
        /// <summary>
        /// Starts from the key's text and appends " : Section" and " : Name" for each current row
        /// found, skipping null columns. For example, key 7 with Section "A" and Name "B" gives "7
        /// : A : B". With no matching row the result is just "7".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string sRet = (iID).ToString() ?? "";
            string sSql = "SELECT Section,Name FROM DrugUsageSection WHERE XCurrent=1 AND IDX=" + iID.ToString();

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand oCommand = new SqlCommand(sSql, conn);

            conn.Open();
            SqlDataReader myd = oCommand.ExecuteReader();
            while (myd.Read())
            {
                if (myd.IsDBNull(0) == false)
                    sRet += " : " + myd.GetString(0) + "";
                if (myd.IsDBNull(1) == false)
                    sRet += " : " + myd.GetString(1) + "";
            }
            myd.Close();
            conn.Close();
            return sRet;
        }
        /// <summary>
        /// Loads the row with key iID and its subtree into this chain. There is no XCurrent filter,
        /// and the result is 1 whether or not a row exists.
        /// </summary>
        public Int32 GetDB(String connStr, Int32 iID, int cLevel, int maxLevel)
        {
            string sSql = "SELECT * FROM DrugUsageSection WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, sSql, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads row iID followed by every other row that shares its XParent_IDX, so this object
        /// receives the requested row and next points at its siblings. Neither branch filters on
        /// XCurrent.
        /// </summary>
        public Int32 GetDBx(String connStr, Int32 iID, int cLevel, int maxLevel)
        {
            string sSql = "SELECT * FROM DrugUsageSection WHERE IDX=" + iID.ToString()
                         + " UNION ALL SELECT * FROM DrugUsageSection WHERE XPARENT_IDX IN " +
                         " (SELECT XPARENT_IDX FROM DrugUsageSection WHERE IDX=" + iID.ToString() + ")" +
                         " AND IDX != " + iID.ToString();
            GetDBbySql(connStr, sSql, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads all rows of parent iPar whose XCurrent is 1 into the chain. Child lists are loaded
        /// through this same method with cLevel raised by one.
        /// </summary>
        public Int32 GetDBbyPar(String connStr, Int32 iPar, int cLevel, int maxLevel)
        {
            string sSql = "SELECT * from DrugUsageSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, sSql, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Reads the columns by position 0 to 16, so the query must return the table's columns in
        /// exactly this order and with these types. A SQL NULL leaves the field unchanged:
        /// constructor defaults for new nodes, earlier values for this object. With no rows, this
        /// object is not touched.
        /// </summary>
        public Int32 GetDBbySql(String connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDrugUsageSection cp;
            DGDrugUsageSection pp = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand oCommand = new SqlCommand(myQuery, conn);

            conn.Open();
            SqlDataReader myd = oCommand.ExecuteReader();
            Int32 nRow = 0;
            while (myd.Read())
            {
                // The first row fills this object so the caller's reference stays the head. Each
                // later row gets a new object that is linked after the previous one through pp.
                if (nRow == 0) cp = this;
                else cp = new DGDrugUsageSection();
                nRow++;
                if (pp != null) pp.next = cp;
                if (myd.IsDBNull((0)) == false)
                    cp.IDX = myd.GetInt32(0);
                if (myd.IsDBNull((1)) == false)
                    cp.XSource_IDX = myd.GetInt32(1);
                if (myd.IsDBNull((2)) == false)
                    cp.XParent_IDX = myd.GetInt32(2);
                if (myd.IsDBNull((3)) == false)
                    cp.XParent_TBL = myd.GetString(3);
                if (myd.IsDBNull((4)) == false)
                    cp.XParent_OBJ = myd.GetString(4);
                if (myd.IsDBNull((5)) == false)
                    cp.XCreateTime = myd.GetDateTime(5);
                if (myd.IsDBNull((6)) == false)
                    cp.XTime = myd.GetDateTime(6);
                if (myd.IsDBNull((7)) == false)
                    cp.XOwner = myd.GetString(7);
                if (myd.IsDBNull((8)) == false)
                    cp.XReadPrvg = myd.GetInt32(8);
                if (myd.IsDBNull((9)) == false)
                    cp.XWritePrvg = myd.GetInt32(9);
                if (myd.IsDBNull((10)) == false)
                    cp.XCurrent = myd.GetInt32(10);
                if (myd.IsDBNull((11)) == false)
                    cp.XStatus = myd.GetInt32(11);
                if (myd.IsDBNull((12)) == false)
                    cp.Section = myd.GetString(12);
                if (myd.IsDBNull((13)) == false)
                    cp.SeName = myd.GetString(13);
                if (myd.IsDBNull((14)) == false)
                    cp.SectionContent = myd.GetString(14);
                if (myd.IsDBNull((15)) == false)
                    cp.SePictureFile = myd.GetString(15);
                if (myd.IsDBNull((16)) == false)
                    cp.SeVideoFile = myd.GetString(16);
                // The depth rule: a negative maxLevel loads without limit. With maxLevel 2 called
                // at cLevel 0, the test 1 < 2 loads children at level 1, where 2 < 2 fails, so
                // grandchildren stay unloaded. maxLevel 1 loads no children. The outer reader and
                // connection stay open while each child query runs.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    cp.aDrugUsagePrescripGrp = new DGDrugUsagePrescripGrp();
                    cp.aDrugUsagePrescripGrp.GetDBbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
                    cp.aDrugUsageClass = new DGDrugUsageClass();
                    cp.aDrugUsageClass.GetDBbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
                    cp.aDrugUsageCaseType = new DGDrugUsageCaseType();
                    cp.aDrugUsageCaseType.GetDBbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
                }
                pp = cp;
            }
            myd.Close();
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Thirteen columns, in the order GetDBHeadbySql reads them by position, with Name last at
        /// position 12. Section, content and file columns are left out, so adding or moving a
        /// column here means changing the ordinals there too.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "DrugUsageSection.IDX,DrugUsageSection.XSource_IDX,DrugUsageSection.XParent_IDX,DrugUsageSection.XParent_TBL,DrugUsageSection.XParent_OBJ,DrugUsageSection.XCreateTime,DrugUsageSection.XTime,DrugUsageSection.XOwner,DrugUsageSection.XReadPrvg,DrugUsageSection.XWritePrvg,DrugUsageSection.XCurrent,DrugUsageSection.XStatus,DrugUsageSection.Name";
        }
        /// <summary>
        /// Header-only load of row iID, with no XCurrent filter.
        /// </summary>
        public Int32 GetDBHead(String connStr, Int32 iID, int cLevel, int maxLevel)
        {
            string sSql = "SELECT " + GetDBHeadFields() + " FROM DrugUsageSection WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, sSql, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header-only load of the current rows of parent iPar. Child lists are loaded through
        /// their own header method.
        /// </summary>
        public Int32 GetDBHeadbyPar(String connStr, Int32 iPar, int cLevel, int maxLevel)
        {
            string sSql = "SELECT " + GetDBHeadFields() + " from DrugUsageSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, sSql, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is placed right after the table name and the XCurrent test is appended with AND,
        /// so the filter must carry its own WHERE. For example, " WHERE Name LIKE N'A%'" gives "…
        /// from DrugUsageSection  WHERE Name LIKE N'A%' AND DrugUsageSection.XCurrent = 1". An
        /// empty filter gives a plain WHERE on XCurrent.
        /// </summary>
        public Int32 GetDBHeadbyFilter(String connStr, string sFilter, int cLevel, int maxLevel)
        {
            string sSql = "SELECT " + GetDBHeadFields() + " from DrugUsageSection ";
            if (sFilter != null && sFilter != "")
                sSql += sFilter + " AND DrugUsageSection.XCurrent = 1";
            else
                sSql += " WHERE DrugUsageSection.XCurrent = 1";
            GetDBHeadbySql(connStr, sSql, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The query already ends in "WHERE XCurrent = 1", so sFilter must start with a connective.
        /// For example, distinct with nMax 10 and "AND Section = N'x'" gives "SELECT  DISTINCT TOP
        /// 10 … WHERE XCurrent = 1 AND Section = N'x' AND DrugUsageSection.XCurrent = 1". An nMax
        /// of zero or less omits TOP.
        /// </summary>
        public Int32 GetDBHeadbyFilterX(String connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string sSql = "SELECT ";
            if (IsDistinct) sSql += " DISTINCT";
            if (nMax > 0) sSql += " TOP " + nMax.ToString();
            sSql += " " + GetDBHeadFields() + " from DrugUsageSection WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "")
                sSql += sFilter + " AND DrugUsageSection.XCurrent = 1";
            else
                sSql += " AND DrugUsageSection.XCurrent = 1";
            GetDBHeadbySql(connStr, sSql, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Every "$HEADFIELDS" in the query is replaced by the header column list, so a caller can
        /// write its own joins or filters around the standard columns. A null query throws on
        /// Replace.
        /// </summary>
        public Int32 GetDBHeadbySqlX(String connStr, string sQuery, int cLevel, int maxLevel)
        {
            string sSql = sQuery.Replace("$HEADFIELDS", GetDBHeadFields());
            GetDBHeadbySql(connStr, sSql, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Builds the chain like GetDBbySql, but reads only the 13 header columns. Section,
        /// SectionContent and the file fields keep default or earlier values. XStatus has
        /// HeaderOnly added, and child lists come from their header loaders.
        /// </summary>
        public Int32 GetDBHeadbySql(String connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDrugUsageSection cp;
            DGDrugUsageSection pp = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand oCommand = new SqlCommand(myQuery, conn);

            conn.Open();
            SqlDataReader myd = oCommand.ExecuteReader();
            Int32 nRow = 0;
            while (myd.Read())
            {
                if (nRow == 0) cp = this;
                else cp = new DGDrugUsageSection();
                nRow++;
                if (pp != null) pp.next = cp;
                if (myd.IsDBNull((0)) == false)
                    cp.IDX = myd.GetInt32(0);
                if (myd.IsDBNull((1)) == false)
                    cp.XSource_IDX = myd.GetInt32(1);
                if (myd.IsDBNull((2)) == false)
                    cp.XParent_IDX = myd.GetInt32(2);
                if (myd.IsDBNull((3)) == false)
                    cp.XParent_TBL = myd.GetString(3);
                if (myd.IsDBNull((4)) == false)
                    cp.XParent_OBJ = myd.GetString(4);
                if (myd.IsDBNull((5)) == false)
                    cp.XCreateTime = myd.GetDateTime(5);
                if (myd.IsDBNull((6)) == false)
                    cp.XTime = myd.GetDateTime(6);
                if (myd.IsDBNull((7)) == false)
                    cp.XOwner = myd.GetString(7);
                if (myd.IsDBNull((8)) == false)
                    cp.XReadPrvg = myd.GetInt32(8);
                if (myd.IsDBNull((9)) == false)
                    cp.XWritePrvg = myd.GetInt32(9);
                if (myd.IsDBNull((10)) == false)
                    cp.XCurrent = myd.GetInt32(10);
                if (myd.IsDBNull((11)) == false)
                    cp.XStatus = myd.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (myd.IsDBNull((12)) == false)
                    cp.SeName = myd.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    cp.aDrugUsagePrescripGrp = new DGDrugUsagePrescripGrp();
                    cp.aDrugUsagePrescripGrp.GetDBHeadbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
                    cp.aDrugUsageClass = new DGDrugUsageClass();
                    cp.aDrugUsageClass.GetDBHeadbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
                    cp.aDrugUsageCaseType = new DGDrugUsageCaseType();
                    cp.aDrugUsageCaseType.GetDBHeadbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
                }
                pp = cp;
            }
            myd.Close();
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Same as the header loader above, and also appends every node of the chain, this object
        /// first, to aList in row order. The list is not cleared first, and child-list objects are
        /// not added to it.
        /// </summary>
        public Int32 GetDBHeadbySql(String connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugUsageSection cp;
            DGDrugUsageSection pp = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand oCommand = new SqlCommand(myQuery, conn);

            conn.Open();
            SqlDataReader myd = oCommand.ExecuteReader();
            Int32 nRow = 0;
            while (myd.Read())
            {
                if (nRow == 0) cp = this;
                else cp = new DGDrugUsageSection();
                nRow++;
                if (pp != null) pp.next = cp;
                if (myd.IsDBNull((0)) == false)
                    cp.IDX = myd.GetInt32(0);
                if (myd.IsDBNull((1)) == false)
                    cp.XSource_IDX = myd.GetInt32(1);
                if (myd.IsDBNull((2)) == false)
                    cp.XParent_IDX = myd.GetInt32(2);
                if (myd.IsDBNull((3)) == false)
                    cp.XParent_TBL = myd.GetString(3);
                if (myd.IsDBNull((4)) == false)
                    cp.XParent_OBJ = myd.GetString(4);
                if (myd.IsDBNull((5)) == false)
                    cp.XCreateTime = myd.GetDateTime(5);
                if (myd.IsDBNull((6)) == false)
                    cp.XTime = myd.GetDateTime(6);
                if (myd.IsDBNull((7)) == false)
                    cp.XOwner = myd.GetString(7);
                if (myd.IsDBNull((8)) == false)
                    cp.XReadPrvg = myd.GetInt32(8);
                if (myd.IsDBNull((9)) == false)
                    cp.XWritePrvg = myd.GetInt32(9);
                if (myd.IsDBNull((10)) == false)
                    cp.XCurrent = myd.GetInt32(10);
                if (myd.IsDBNull((11)) == false)
                    cp.XStatus = myd.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (myd.IsDBNull((12)) == false)
                    cp.SeName = myd.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    cp.aDrugUsagePrescripGrp = new DGDrugUsagePrescripGrp();
                    cp.aDrugUsagePrescripGrp.GetDBHeadbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
                    cp.aDrugUsageClass = new DGDrugUsageClass();
                    cp.aDrugUsageClass.GetDBHeadbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
                    cp.aDrugUsageCaseType = new DGDrugUsageCaseType();
                    cp.aDrugUsageCaseType.GetDBHeadbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(cp);
                pp = cp;
            }
            myd.Close();
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Full-column load like GetDBbySql that also appends each chain node, starting with this
        /// object, to aList without clearing it. Child-list nodes are loaded but not listed.
        /// </summary>
        public Int32 GetDBbySql(String connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugUsageSection cp;
            DGDrugUsageSection pp = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand oCommand = new SqlCommand(myQuery, conn);

            conn.Open();
            SqlDataReader myd = oCommand.ExecuteReader();
            Int32 nRow = 0;
            while (myd.Read())
            {
                if (nRow == 0) cp = this;
                else cp = new DGDrugUsageSection();
                nRow++;
                if (pp != null) pp.next = cp;
                if (myd.IsDBNull((0)) == false)
                    cp.IDX = myd.GetInt32(0);
                if (myd.IsDBNull((1)) == false)
                    cp.XSource_IDX = myd.GetInt32(1);
                if (myd.IsDBNull((2)) == false)
                    cp.XParent_IDX = myd.GetInt32(2);
                if (myd.IsDBNull((3)) == false)
                    cp.XParent_TBL = myd.GetString(3);
                if (myd.IsDBNull((4)) == false)
                    cp.XParent_OBJ = myd.GetString(4);
                if (myd.IsDBNull((5)) == false)
                    cp.XCreateTime = myd.GetDateTime(5);
                if (myd.IsDBNull((6)) == false)
                    cp.XTime = myd.GetDateTime(6);
                if (myd.IsDBNull((7)) == false)
                    cp.XOwner = myd.GetString(7);
                if (myd.IsDBNull((8)) == false)
                    cp.XReadPrvg = myd.GetInt32(8);
                if (myd.IsDBNull((9)) == false)
                    cp.XWritePrvg = myd.GetInt32(9);
                if (myd.IsDBNull((10)) == false)
                    cp.XCurrent = myd.GetInt32(10);
                if (myd.IsDBNull((11)) == false)
                    cp.XStatus = myd.GetInt32(11);
                if (myd.IsDBNull((12)) == false)
                    cp.Section = myd.GetString(12);
                if (myd.IsDBNull((13)) == false)
                    cp.SeName = myd.GetString(13);
                if (myd.IsDBNull((14)) == false)
                    cp.SectionContent = myd.GetString(14);
                if (myd.IsDBNull((15)) == false)
                    cp.SePictureFile = myd.GetString(15);
                if (myd.IsDBNull((16)) == false)
                    cp.SeVideoFile = myd.GetString(16);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    cp.aDrugUsagePrescripGrp = new DGDrugUsagePrescripGrp();
                    cp.aDrugUsagePrescripGrp.GetDBbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
                    cp.aDrugUsageClass = new DGDrugUsageClass();
                    cp.aDrugUsageClass.GetDBbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
                    cp.aDrugUsageCaseType = new DGDrugUsageCaseType();
                    cp.aDrugUsageCaseType.GetDBbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(cp);
                pp = cp;
            }
            myd.Close();
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Adds to aList the IDX of every current row with source iSource and the given name,
        /// ignoring the parent key. The name goes in as a command parameter, and a null name
        /// searches for an empty string. This object's fields are not changed.
        /// </summary>
        public void FindByName(String connStr, string sValue, Int32 iSource, ArrayList aList)
        {
            string sSql = "SELECT IDX from DrugUsageSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND Name = @Name";
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand oCommand = new SqlCommand(sSql, conn);
            oCommand.Parameters.AddWithValue("@Name", sValue ?? "");
            conn.Open();
            SqlDataReader myd = oCommand.ExecuteReader();
            while (myd.Read())
            {
                if (myd.IsDBNull(0) == false)
                    aList.Add(myd.GetInt32(0));
            }
            myd.Close();
            conn.Close();
        }
        /// <summary>
        /// Loads every current row with the given source and name, limited to parent iParent only
        /// when it is positive, into this chain with unlimited child depth. The name is embedded as
        /// an N'' literal with single quotes doubled. With no match this object is unchanged, which
        /// is the behaviour CheckNameDB depends on.
        /// </summary>
        public void FindByName(String connStr, string sValue, Int32 iSource, Int32 iParent)
        {
            string sSql = "SELECT * from DrugUsageSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + (iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "") + " AND Name = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, sSql, 0, -1);
        }
        /// <summary>
        /// Returns the last node of the chain. Since the walk starts at this object, the result is
        /// never null when called on an instance.
        /// </summary>
        public DGDrugUsageSection GetLast()
        {
            for (DGDrugUsageSection cp = this; cp != null; cp = cp.next)
            {
                if (cp.next == null) return cp;
            }
            return null;
        }
        /// <summary>
        /// Copies bp's chain field by field: the first source node goes into this object and each
        /// further one into a new node linked behind. IDX, aParent and next targets are not copied,
        /// so new nodes keep IDX 0. A null bp returns 0. Otherwise the result is 1.
        /// </summary>
        public Int32 XCopy(DGDrugUsageSection bp)
        {
            if (bp == null) return 0;
            Int32 num = 0;
            DGDrugUsageSection tp = null;
            DGDrugUsageSection cp = this;
            DGDrugUsageSection sp = cp;
            for (DGDrugUsageSection np = bp; np != null; np = np.next)
            {
                if (num != 0)
                {
                    cp = new DGDrugUsageSection();
                    tp.next = cp;
                }
                num++;
                cp.XSource_IDX = np.XSource_IDX;
                cp.XParent_IDX = np.XParent_IDX;
                cp.XParent_TBL = np.XParent_TBL;
                cp.XParent_OBJ = np.XParent_OBJ;
                cp.XCreateTime = np.XCreateTime;
                cp.XTime = np.XTime;
                cp.XOwner = np.XOwner;
                cp.XReadPrvg = np.XReadPrvg;
                cp.XWritePrvg = np.XWritePrvg;
                cp.XCurrent = np.XCurrent;
                cp.XStatus = np.XStatus;
                cp.Section = np.Section;
                cp.SeName = np.SeName;
                cp.SectionContent = np.SectionContent;
                cp.SePictureFile = np.SePictureFile;
                cp.SeVideoFile = np.SeVideoFile;
                // Each non-null source child list is copied into a new list object. When the
                // source list is null, the target's existing child list is left as it was.
                if (np.aDrugUsagePrescripGrp != null)
                {
                    cp.aDrugUsagePrescripGrp = new DGDrugUsagePrescripGrp();
                    cp.aDrugUsagePrescripGrp.XCopy(np.aDrugUsagePrescripGrp);
                }
                if (np.aDrugUsageClass != null)
                {
                    cp.aDrugUsageClass = new DGDrugUsageClass();
                    cp.aDrugUsageClass.XCopy(np.aDrugUsageClass);
                }
                if (np.aDrugUsageCaseType != null)
                {
                    cp.aDrugUsageCaseType = new DGDrugUsageCaseType();
                    cp.aDrugUsageCaseType.XCopy(np.aDrugUsageCaseType);
                }
                tp = cp;
            }
            return 1;
        }
        /// <summary>
        /// Write DGDrugUsageSection object to string.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            // A node with IDX zero or less yields an empty string, and its siblings are skipped
            // too, because the recursion on next starts only after this check.
            string sRet = "";
            if (IDX <= 0) return sRet;
            string blank = "";
            // nind spaces prefix every line of this node. Child lists are indented two more, so
            // nind 2 gives four spaces for their lines.
            for (int i = 0; i < nind; i++) blank += " ";
            sRet += blank + "*IDX: " + IDX.ToString() + "\r\n";
            // A positive iopt adds the source, parent, time, owner, Prvg, XCurrent and XStatus
            // lines. Null times and a null owner are skipped.
            if (iopt > 0)
            {
                sRet += blank + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                sRet += blank + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                sRet += blank + "XParent_TBL: " + XParent_TBL + "\r\n";
                sRet += blank + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) sRet += blank + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime != null) sRet += blank + "XTime: " + XTime + "\r\n";
                if (XOwner != null) sRet += blank + "XOwner: " + XOwner + "\r\n";
                sRet += blank + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                sRet += blank + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                sRet += blank + "XCurrent: " + XCurrent.ToString() + "\r\n";
                sRet += blank + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            sRet += blank + "Section: " + Section + "\r\n";
            sRet += blank + "Name: " + SeName + "\r\n";
            sRet += blank + "SectionContent: " + SectionContent + "\r\n";
            sRet += blank + "PictureFile: " + SePictureFile + "\r\n";
            sRet += blank + "VideoFile: " + SeVideoFile + "\r\n";
            if (aDrugUsagePrescripGrp != null)
            {
                sRet += blank + "DrugUsagePrescripGrp:\r\n";
                sRet += aDrugUsagePrescripGrp.ToString(nind + 2, iopt);
            }
            if (aDrugUsageClass != null)
            {
                sRet += blank + "DrugUsageClass:\r\n";
                sRet += aDrugUsageClass.ToString(nind + 2, iopt);
            }
            if (aDrugUsageCaseType != null)
            {
                sRet += blank + "DrugUsageCaseType:\r\n";
                sRet += aDrugUsageCaseType.ToString(nind + 2, iopt);
            }
            // Siblings follow after an extra line break at the same indentation as this node.
            if (next != null) sRet += "\r\n" + next.ToString(nind, iopt);
            return sRet;
        }
        /// <summary>
        /// Write DGDrugUsageSection object to html.
        /// </summary>
        public string ToHTML(int nind)
        {
            // Emits one paragraph per field, with nind non-breaking spaces as indentation. The
            // heading links to "DGDrugUsageSection:" plus IDX, and the text fields pass through
            // WebUtility.HtmlEncode. As with ToString, a node with IDX zero or less ends the
            // output.
            string sRet = "";
            if (IDX <= 0) return sRet;
            string blank = "";
            for (int i = 0; i < nind; i++) blank += "&nbsp;";
            sRet += "<P class=\"MsoNormal\"><span>" + blank + "<b>*DrugUsageSection: </b></span>" +
                "<a href=\"DGDrugUsageSection:" + IDX.ToString() + "\">" + IDX.ToString() + "</a>" +
                "</P>";
            sRet += "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>Section: </b>" + System.Net.WebUtility.HtmlEncode(Section) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(SeName) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>SectionContent: </b>" + System.Net.WebUtility.HtmlEncode(SectionContent) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>PictureFile: </b>" + System.Net.WebUtility.HtmlEncode(SePictureFile) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(SeVideoFile) + "</span></P>";
            if (aDrugUsagePrescripGrp != null)
            {
                sRet += aDrugUsagePrescripGrp.ToHTML(nind + 2);
            }
            if (aDrugUsageClass != null)
            {
                sRet += aDrugUsageClass.ToHTML(nind + 2);
            }
            if (aDrugUsageCaseType != null)
            {
                sRet += aDrugUsageCaseType.ToHTML(nind + 2);
            }
            // Siblings are appended directly, with no separator, at the same indentation.
            if (next != null) sRet += next.ToHTML(nind);
            return sRet;
        }
        /// <summary>
        /// Write DGDrugUsageSection object to text with tags.
        /// </summary>
        public string ToTagString(int nind)
        {
            // Writes a heading line with a marker built from the key. For example, IDX 42 gives
            // "*DrugUsageSection:<<42@DGDrugUsageSection:42>>". The fields are indented two spaces
            // below it, and child lists get nind + 2. Field text is written without encoding, and
            // a node with IDX zero or less ends the output.
            string sRet = "";
            if (IDX <= 0) return sRet;
            string blank = "";
            for (int i = 0; i < nind; i++) blank += " ";
            sRet += blank + "*DrugUsageSection:<<" + IDX.ToString() + "@DGDrugUsageSection:" + IDX.ToString() + ">>\r\n";
            sRet += blank + "  Section: " + Section + "\r\n";
            sRet += blank + "  Name: " + SeName + "\r\n";
            sRet += blank + "  SectionContent: " + SectionContent + "\r\n";
            sRet += blank + "  PictureFile: " + SePictureFile + "\r\n";
            sRet += blank + "  VideoFile: " + SeVideoFile + "\r\n";
            if (aDrugUsagePrescripGrp != null)
            {
                sRet += aDrugUsagePrescripGrp.ToTagString(nind + 2);
            }
            if (aDrugUsageClass != null)
            {
                sRet += aDrugUsageClass.ToTagString(nind + 2);
            }
            if (aDrugUsageCaseType != null)
            {
                sRet += aDrugUsageCaseType.ToTagString(nind + 2);
            }
            // Siblings follow directly at the same indentation, each starting with its own tag
            // line.
            if (next != null) sRet += next.ToTagString(nind);
            return sRet;
        }
    }
}
