/*
 * Holds one acupuncture case-study record as public fields and links further records through next,
 * so a single instance can act as the head of a list built from a query. Loaders build SQL text
 * and hand it to GetDBbySql or GetDBHeadbySql, which fill this instance from the first row and
 * append new instances for later rows. AddDB, EditDB and DeleteDB walk the same chain and call one
 * stored procedure per node, storing the procedure's return value in IDX on the add and edit
 * paths. ToXML, ToString, ToHTML and ToTagString render a node and then recurse into next, and
 * XCopy clones a chain field by field into this one. The header loaders read only the twelve
 * bookkeeping columns and add RecordStatusEnum.HeaderOnly to XStatus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Acupuncture
{
    /// <summary>
    /// Instances form a singly linked list through next, and most instance methods treat this as
    /// the head and act on it and the nodes after it, so the object a caller holds can stand for
    /// one record or for a whole result set.
    /// </summary>
    [Serializable]
    public class ACAcuCaseStudyCase
    {
        /// <summary>
        /// Database key of the row. EditDB inserts when it is zero or below and updates when it is
        /// positive. The add and edit paths overwrite it with the stored procedure's return value,
        /// and the text and HTML renderers output nothing from a node whose IDX is zero or below.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Sent to the add and edit procedures as an int and read from column 1; no other code here
        /// uses it.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Key of the owning sub-section record. GetParentData and GetParentStr query the parent
        /// only when it is positive, and AddDB and EditDB overwrite it on every node of the chain
        /// with the value the head held when the call began.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// When this is null or empty at save time, AddDB and EditDB set it to
        /// AcuCaseStudySubSection before binding it, so a saved row carries a parent table name
        /// even if the caller never set one.
        /// </summary>
        public string XParent_TBL;
        /// <summary>
        /// Defaulted at save time to ACAcuCaseStudySubSection under the same null-or-empty rule as
        /// XParent_TBL.
        /// </summary>
        public string XParent_OBJ;
        /// <summary>
        /// Nullable so a NULL column or a cleared value can stay null; the save methods then send
        /// DBNull, and ToXML and ToString leave it out. The constructor and Init set it to the
        /// local DateTime.Now.
        /// </summary>
        public DateTime? XCreateTime;
        /// <summary>
        /// Set to the local DateTime.Now by the constructor and Init, like XCreateTime, and handled
        /// the same way when null.
        /// </summary>
        public DateTime? XTime;
        /// <summary>
        /// Taken from MDGVar.CurrentUserID when the object is built and bound as NVarChar(64) on
        /// save.
        /// </summary>
        public string XOwner;
        /// <summary>
        /// Copied from MDGVar.ReadPrivilege at construction and in Init; stored and rendered as a
        /// plain int.
        /// </summary>
        public int XReadPrvg;
        /// <summary>
        /// Copied from MDGVar.WritePrivilege at construction and in Init; stored and rendered as a
        /// plain int.
        /// </summary>
        public int XWritePrvg;
        /// <summary>
        /// The parent, filter and display-string queries match only rows where this column equals
        /// 1; GetDB and GetDBx do not filter on it. New instances take
        /// (int)MDGVar.XCurrent.Current.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Starts as RecordStatusEnum.Actived. The header-only loaders store the database value
        /// plus RecordStatusEnum.HeaderOnly, so any comparison of XStatus with an enum value has to
        /// allow for that offset on header-loaded nodes.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// Bound as NVarChar(32). GetDisplayStr reads it as the first part of the display text, and
        /// EditDB writes the head's tag in its console line.
        /// </summary>
        public String CaseStudyCaseTag;
        /// <summary>
        /// Bound as NVarChar(256). The text fields use these declared parameter sizes: MRN 128, the
        /// two date strings 48, Check through Operate 512, the picture and video file fields 1024,
        /// and Description, SickHistory and History as NText.
        /// </summary>
        public String CaseStudyCasePatient;
        /// <summary>
        /// Kept as text rather than DateTime, so no date parsing or culture conversion happens on
        /// load or save; it is bound as NVarChar(48).
        /// </summary>
        public String CaseStudyCaseInDate;
        public String CaseStudyCaseInPatDate;
        public String CaseStudyCaseMRN;
        public String CaseStudyCaseDescription;
        public String CaseStudyCaseSickHistory;
        public String CaseStudyCaseCheck;
        public String CaseStudyCaseSymptom;
        public String CaseStudyCaseIdentify;
        public String CaseStudyCaseCureRule;
        /// <summary>
        /// One of the two fields ResetLink rewrites through Helper.RemoveLink and Helper.SetLink.
        /// </summary>
        public String CaseStudyCaseSelectPoint;
        /// <summary>
        /// The second field ResetLink rewrites, processed after CaseStudyCaseSelectPoint on each
        /// node.
        /// </summary>
        public String CaseStudyCaseOperate;
        public String CaseStudyCaseHistory;
        public String CaseStudyCasePictureFile;
        public String CaseStudyCaseVideoFile;

        /// <summary>
        /// Walks from this node to the tail. For each node it passes CaseStudyCaseSelectPoint and
        /// then CaseStudyCaseOperate by reference to Helper.RemoveLink and then to Helper.SetLink
        /// with aList. Because the fields are passed by ref, the helpers can replace the stored
        /// strings in place. SetLink sees the text as RemoveLink left it, so swapping the two calls
        /// changes what SetLink works on. Other text fields are left unchanged.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)          
        {
            for (ACAcuCaseStudyCase ap = this; ap != null; ap = ap.next)
            {
                Helper.RemoveLink(ref ap.CaseStudyCaseSelectPoint);
                Helper.SetLink(ref ap.CaseStudyCaseSelectPoint, aList);
                // The Operate field goes through the same remove-then-set sequence with the same
                // aList, after SelectPoint on the same node.
                Helper.RemoveLink(ref ap.CaseStudyCaseOperate);
                Helper.SetLink(ref ap.CaseStudyCaseOperate, aList);
            }
        }

        /// <summary>
        /// Set only by GetParentData, and only when XParent_IDX is positive. Otherwise it keeps its
        /// earlier value, which is null on a new instance.
        /// </summary>
        public ACAcuCaseStudySubSection aParent = null;

        /// <summary>
        /// Next record in the chain, or null at the tail. Loaders link rows here in reader order,
        /// and the write and render methods follow it until null, so a cycle would keep them
        /// looping.
        /// </summary>
        public ACAcuCaseStudyCase next;

        /// <summary>
        /// Stamps a new record with the current time, the session's user and privileges from
        /// MDGVar, and the active status, so a record built in code can go straight to AddDB.
        /// Loaders overwrite these defaults only for columns that are not NULL in the row.
        /// </summary>
        public ACAcuCaseStudyCase()
        {
            // DateTime.Now is read twice, so XCreateTime and XTime are close but need not be
            // identical.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            // The MDGVar values are read at construction, so a record built before a session
            // change carries the earlier user and privileges until Init is called.
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Reapplies the constructor's defaults to an existing instance. It leaves IDX, next, the
        /// parent fields and the text fields untouched, so an instance reused for a new record
        /// still has its old IDX, and EditDB would update that row rather than insert a new one.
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
        /// Loads the owning sub-section into aParent through ACAcuCaseStudySubSection.GetDB,
        /// passing cLevel and maxLevel through. When XParent_IDX is zero or below, no query runs
        /// and aParent keeps its earlier value.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new ACAcuCaseStudySubSection();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Returns the parent's display text from ACAcuCaseStudySubSection.GetDisplayStr, or an
        /// empty string when XParent_IDX is not positive. Unlike GetParentData, it does not keep
        /// the parent object.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX > 0)
            {
                ACAcuCaseStudySubSection xp = new ACAcuCaseStudySubSection();
                return xp.GetDisplayStr(connStr, XParent_IDX);
            }
            return "";
        }
        
        /// <summary>
        /// Builds an ACAcuCaseStudyCase element holding one empty ACAcuCaseStudyCasetop element
        /// whose attributes are the fields, optionally wrapped in an outer sTag element. iHead
        /// above 0 adds the bookkeeping attributes. Text fields are escaped with
        /// SecurityElement.Escape and omitted when null. With iOne equal to 0, the following nodes
        /// are appended recursively inside the same wrapper; any other iOne renders only this node.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string s = "";
            // Null and empty sTag both skip the wrapper. The same test guards the closing tag
            // below, so the opening and closing tags stay paired.
            if (sTag != ""&& sTag!= null)
            {
                s += "<" + sTag + "> ";
            }

            s += "<ACAcuCaseStudyCase> ";
            
            // For IDX 7, tag T, no other text, iHead 0, iOne 1 and no sTag, the result is
            // "<ACAcuCaseStudyCase> <ACAcuCaseStudyCasetop IDX='7' CaseStudyCaseTag='T'
            // /></ACAcuCaseStudyCase> ".
            s += "<ACAcuCaseStudyCasetop ";
            s += "IDX='" + IDX.ToString() + "' ";
            
            // XParent_TBL and XParent_OBJ are concatenated even when null, which gives an empty
            // attribute value. The nullable times and XOwner are left out when null.
            if (iHead > 0)
            { 
                s += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                s += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                s += "XParent_TBL='" + XParent_TBL + "' ";
                s += "XParent_OBJ='" + XParent_OBJ + "' ";

                // The nullable time is turned into text by string concatenation, so its format
                // follows the current culture's default DateTime pattern.
                if (XCreateTime != null)
                    s += "XCreateTime='" + XCreateTime + "' ";
                if (XTime != null)
                    s += "XTime='" + XTime + "' ";
                if (XOwner != null)
                    s += "XOwner='" + XOwner + "' ";
                s += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                s += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                s += "XCurrent='" + XCurrent.ToString() + "' ";
                s += "XStatus='"+XStatus.ToString() + "' ";
            }
            // A null field produces no attribute at all, while an empty string still produces an
            // attribute with an empty value, so a reader can tell the two apart.
            if (CaseStudyCaseTag != null)
                s += "CaseStudyCaseTag='" + System.Security.SecurityElement.Escape(CaseStudyCaseTag) +"' ";
            if (CaseStudyCasePatient != null)
                s += "CaseStudyCasePatient='" + System.Security.SecurityElement.Escape(CaseStudyCasePatient) +"' ";
            if (CaseStudyCaseInDate != null)
                s += "CaseStudyCaseInDate='" + System.Security.SecurityElement.Escape(CaseStudyCaseInDate) +"' ";
            if (CaseStudyCaseInPatDate != null)
                s += "CaseStudyCaseInPatDate='" + System.Security.SecurityElement.Escape(CaseStudyCaseInPatDate) +"' ";
            if (CaseStudyCaseMRN != null)
                s += "CaseStudyCaseMRN='" + System.Security.SecurityElement.Escape(CaseStudyCaseMRN) +"' ";
            if (CaseStudyCaseDescription != null)
                s += "CaseStudyCaseDescription='" + System.Security.SecurityElement.Escape(CaseStudyCaseDescription) +"' ";
            if (CaseStudyCaseSickHistory != null)
                s += "CaseStudyCaseSickHistory='" + System.Security.SecurityElement.Escape(CaseStudyCaseSickHistory) +"' ";
            if (CaseStudyCaseCheck != null)
                s += "CaseStudyCaseCheck='" + System.Security.SecurityElement.Escape(CaseStudyCaseCheck) +"' ";
            if (CaseStudyCaseSymptom != null)
                s += "CaseStudyCaseSymptom='" + System.Security.SecurityElement.Escape(CaseStudyCaseSymptom) +"' ";
            if (CaseStudyCaseIdentify != null)
                s += "CaseStudyCaseIdentify='" + System.Security.SecurityElement.Escape(CaseStudyCaseIdentify) +"' ";
            if (CaseStudyCaseCureRule != null)
                s += "CaseStudyCaseCureRule='" + System.Security.SecurityElement.Escape(CaseStudyCaseCureRule) +"' ";
            if (CaseStudyCaseSelectPoint != null)
                s += "CaseStudyCaseSelectPoint='" + System.Security.SecurityElement.Escape(CaseStudyCaseSelectPoint) +"' ";
            if (CaseStudyCaseOperate != null)
                s += "CaseStudyCaseOperate='" + System.Security.SecurityElement.Escape(CaseStudyCaseOperate) +"' ";
            if (CaseStudyCaseHistory != null)
                s += "CaseStudyCaseHistory='" + System.Security.SecurityElement.Escape(CaseStudyCaseHistory) +"' ";
            if (CaseStudyCasePictureFile != null)
                s += "CaseStudyCasePictureFile='" + System.Security.SecurityElement.Escape(CaseStudyCasePictureFile) +"' ";
            if (CaseStudyCaseVideoFile != null)
                s += "CaseStudyCaseVideoFile='" + System.Security.SecurityElement.Escape(CaseStudyCaseVideoFile) +"' ";
            // Closes the self-closing attribute element; no child elements are written inside it.
            s += "/>";


            s += "</ACAcuCaseStudyCase> ";
            // The recursive call passes an empty sTag, so the outer wrapper encloses the whole
            // chain once. It also passes iOne unchanged as 0, so every later node is rendered too,
            // one nesting level of call per node.
            if (iOne == 0 && next != null)
                s += " " + next.ToXML(iOne, "",iHead);

            if (sTag != "" && sTag != null)
            {
                s += "</" + sTag + "> ";
            }

            return s;
        }

        /// <summary>
        /// Inserts this node and the nodes after it by calling AcuCaseStudyCaseAdd once per node,
        /// each on its own connection, and stores each RETURN_VALUE in that node's IDX. It returns
        /// the first positive value seen: for inserts returning 41 and 42 it returns 41, and if
        /// every value is zero or below it returns the last one. An exception stops the walk,
        /// leaving earlier nodes inserted with their IDX set.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int nc = 0;
            int nret = 0;
            string strCom = "";

            ACAcuCaseStudyCase ap = this;
            // The head's parent key is captured once and written onto each node before binding, so
            // the whole chain is inserted under the same parent whatever the later nodes held.
            int xpar = XParent_IDX;
            while (ap != null)
            {
                ap.XParent_IDX = xpar;
                SqlConnection aConnect = new SqlConnection(connStr);
                
                SqlCommand myQuery = new SqlCommand("AcuCaseStudyCaseAdd", aConnect);
                myQuery.CommandType = CommandType.StoredProcedure;
                // The new key comes back as the procedure's return code, which is readable only
                // through a ReturnValue-direction parameter after ExecuteNonQuery has run.
                SqlParameter prmReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                prmReturn.Direction = ParameterDirection.ReturnValue;
                myQuery.Parameters.Add(prmReturn);

                // The parent names are defaulted on the node itself, not only on the parameter, so
                // the instance keeps the default after saving.
                if (String.IsNullOrEmpty(ap.XParent_TBL))
                    ap.XParent_TBL = "AcuCaseStudySubSection";
                if (String.IsNullOrEmpty(ap.XParent_OBJ))
                    ap.XParent_OBJ = "ACAcuCaseStudySubSection";

                // With CommandType.StoredProcedure, SqlClient binds parameters by name, so the
                // order of these Add calls does not matter, but every name has to match a
                // parameter of the procedure.
                SqlParameter prmXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                prmXSource_IDX.Value = ap.XSource_IDX;
                myQuery.Parameters.Add(prmXSource_IDX);

                SqlParameter prmXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                prmXParent_IDX.Value = ap.XParent_IDX;
                myQuery.Parameters.Add(prmXParent_IDX);

                SqlParameter prmXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                // SqlClient does not send a null Value as SQL NULL, so null fields are bound as
                // DBNull.Value to store NULL explicitly.
                if (ap.XParent_TBL == null)
                    prmXParent_TBL.Value = System.DBNull.Value;
                else
                    prmXParent_TBL.Value = ap.XParent_TBL;
                myQuery.Parameters.Add(prmXParent_TBL);

                SqlParameter prmXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (ap.XParent_OBJ == null)
                    prmXParent_OBJ.Value = System.DBNull.Value;
                else
                    prmXParent_OBJ.Value = ap.XParent_OBJ;
                myQuery.Parameters.Add(prmXParent_OBJ);

                SqlParameter prmXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                // XCreateTime is a nullable DateTime, so a set value is boxed into the parameter
                // as a DateTime.
                if (ap.XCreateTime == null)
                    prmXCreateTime.Value = System.DBNull.Value;
                else
                    prmXCreateTime.Value = ap.XCreateTime;
                myQuery.Parameters.Add(prmXCreateTime);

                SqlParameter prmXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (ap.XTime == null)
                    prmXTime.Value = System.DBNull.Value;
                else
                    prmXTime.Value = ap.XTime;
                myQuery.Parameters.Add(prmXTime);

                SqlParameter prmXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (ap.XOwner == null)
                    prmXOwner.Value = System.DBNull.Value;
                else
                    prmXOwner.Value = ap.XOwner;
                myQuery.Parameters.Add(prmXOwner);

                SqlParameter prmXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                prmXReadPrvg.Value = ap.XReadPrvg;
                myQuery.Parameters.Add(prmXReadPrvg);

                SqlParameter prmXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                prmXWritePrvg.Value = ap.XWritePrvg;
                myQuery.Parameters.Add(prmXWritePrvg);

                SqlParameter prmXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                prmXCurrent.Value = ap.XCurrent;
                myQuery.Parameters.Add(prmXCurrent);

                SqlParameter prmXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                prmXStatus.Value = ap.XStatus;
                myQuery.Parameters.Add(prmXStatus);

                SqlParameter prmCaseStudyCaseTag = new SqlParameter("@CaseStudyCaseTag", SqlDbType.NVarChar, 32);
                if (ap.CaseStudyCaseTag == null)
                    prmCaseStudyCaseTag.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseTag.Value = ap.CaseStudyCaseTag;
                myQuery.Parameters.Add(prmCaseStudyCaseTag);

                SqlParameter prmCaseStudyCasePatient = new SqlParameter("@CaseStudyCasePatient", SqlDbType.NVarChar, 256);
                if (ap.CaseStudyCasePatient == null)
                    prmCaseStudyCasePatient.Value = System.DBNull.Value;
                else
                    prmCaseStudyCasePatient.Value = ap.CaseStudyCasePatient;
                myQuery.Parameters.Add(prmCaseStudyCasePatient);

                SqlParameter prmCaseStudyCaseInDate = new SqlParameter("@CaseStudyCaseInDate", SqlDbType.NVarChar, 48);
                if (ap.CaseStudyCaseInDate == null)
                    prmCaseStudyCaseInDate.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseInDate.Value = ap.CaseStudyCaseInDate;
                myQuery.Parameters.Add(prmCaseStudyCaseInDate);

                SqlParameter prmCaseStudyCaseInPatDate = new SqlParameter("@CaseStudyCaseInPatDate", SqlDbType.NVarChar, 48);
                if (ap.CaseStudyCaseInPatDate == null)
                    prmCaseStudyCaseInPatDate.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseInPatDate.Value = ap.CaseStudyCaseInPatDate;
                myQuery.Parameters.Add(prmCaseStudyCaseInPatDate);

                SqlParameter prmCaseStudyCaseMRN = new SqlParameter("@CaseStudyCaseMRN", SqlDbType.NVarChar, 128);
                if (ap.CaseStudyCaseMRN == null)
                    prmCaseStudyCaseMRN.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseMRN.Value = ap.CaseStudyCaseMRN;
                myQuery.Parameters.Add(prmCaseStudyCaseMRN);

                // NText parameters are declared without a size, so the long text fields are not
                // limited to a declared length on this side.
                SqlParameter prmCaseStudyCaseDescription = new SqlParameter("@CaseStudyCaseDescription", SqlDbType.NText);
                if (ap.CaseStudyCaseDescription == null)
                    prmCaseStudyCaseDescription.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseDescription.Value = ap.CaseStudyCaseDescription;
                myQuery.Parameters.Add(prmCaseStudyCaseDescription);

                SqlParameter prmCaseStudyCaseSickHistory = new SqlParameter("@CaseStudyCaseSickHistory", SqlDbType.NText);
                if (ap.CaseStudyCaseSickHistory == null)
                    prmCaseStudyCaseSickHistory.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseSickHistory.Value = ap.CaseStudyCaseSickHistory;
                myQuery.Parameters.Add(prmCaseStudyCaseSickHistory);

                SqlParameter prmCaseStudyCaseCheck = new SqlParameter("@CaseStudyCaseCheck", SqlDbType.NVarChar, 512);
                if (ap.CaseStudyCaseCheck == null)
                    prmCaseStudyCaseCheck.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseCheck.Value = ap.CaseStudyCaseCheck;
                myQuery.Parameters.Add(prmCaseStudyCaseCheck);

                SqlParameter prmCaseStudyCaseSymptom = new SqlParameter("@CaseStudyCaseSymptom", SqlDbType.NVarChar, 512);
                if (ap.CaseStudyCaseSymptom == null)
                    prmCaseStudyCaseSymptom.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseSymptom.Value = ap.CaseStudyCaseSymptom;
                myQuery.Parameters.Add(prmCaseStudyCaseSymptom);

                SqlParameter prmCaseStudyCaseIdentify = new SqlParameter("@CaseStudyCaseIdentify", SqlDbType.NVarChar, 512);
                if (ap.CaseStudyCaseIdentify == null)
                    prmCaseStudyCaseIdentify.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseIdentify.Value = ap.CaseStudyCaseIdentify;
                myQuery.Parameters.Add(prmCaseStudyCaseIdentify);

                SqlParameter prmCaseStudyCaseCureRule = new SqlParameter("@CaseStudyCaseCureRule", SqlDbType.NVarChar, 512);
                if (ap.CaseStudyCaseCureRule == null)
                    prmCaseStudyCaseCureRule.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseCureRule.Value = ap.CaseStudyCaseCureRule;
                myQuery.Parameters.Add(prmCaseStudyCaseCureRule);

                SqlParameter prmCaseStudyCaseSelectPoint = new SqlParameter("@CaseStudyCaseSelectPoint", SqlDbType.NVarChar, 512);
                if (ap.CaseStudyCaseSelectPoint == null)
                    prmCaseStudyCaseSelectPoint.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseSelectPoint.Value = ap.CaseStudyCaseSelectPoint;
                myQuery.Parameters.Add(prmCaseStudyCaseSelectPoint);

                SqlParameter prmCaseStudyCaseOperate = new SqlParameter("@CaseStudyCaseOperate", SqlDbType.NVarChar, 512);
                if (ap.CaseStudyCaseOperate == null)
                    prmCaseStudyCaseOperate.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseOperate.Value = ap.CaseStudyCaseOperate;
                myQuery.Parameters.Add(prmCaseStudyCaseOperate);

                SqlParameter prmCaseStudyCaseHistory = new SqlParameter("@CaseStudyCaseHistory", SqlDbType.NText);
                if (ap.CaseStudyCaseHistory == null)
                    prmCaseStudyCaseHistory.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseHistory.Value = ap.CaseStudyCaseHistory;
                myQuery.Parameters.Add(prmCaseStudyCaseHistory);

                SqlParameter prmCaseStudyCasePictureFile = new SqlParameter("@CaseStudyCasePictureFile", SqlDbType.NVarChar, 1024);
                if (ap.CaseStudyCasePictureFile == null)
                    prmCaseStudyCasePictureFile.Value = System.DBNull.Value;
                else
                    prmCaseStudyCasePictureFile.Value = ap.CaseStudyCasePictureFile;
                myQuery.Parameters.Add(prmCaseStudyCasePictureFile);

                SqlParameter prmCaseStudyCaseVideoFile = new SqlParameter("@CaseStudyCaseVideoFile", SqlDbType.NVarChar, 1024);
                if (ap.CaseStudyCaseVideoFile == null)
                    prmCaseStudyCaseVideoFile.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseVideoFile.Value = ap.CaseStudyCaseVideoFile;
                myQuery.Parameters.Add(prmCaseStudyCaseVideoFile);

                // Open, execute and close happen per node, so a chain of n records makes n
                // separate round trips.
                aConnect.Open();
                myQuery.ExecuteNonQuery();
                aConnect.Close();

                // RETURN_VALUE was declared as Int, so after execution it holds a boxed int and
                // the cast unboxes it.
                nc = (int)prmReturn.Value;
                ap.IDX = nc;
                if (fChild)
                {
                }
                // nret takes the first positive return and then stays fixed; until then each new
                // return replaces it.
                if (nret <= 0)
                    nret = nc;

                ap = ap.next;
            }

            return nret;
        }

        /// <summary>
        /// Calls AcuCaseStudyCaseCopy for key iIDX with the XCurrent and XStatus values to pass,
        /// and returns the procedure's RETURN_VALUE. No field of this instance changes. A key of
        /// zero or below returns 0 without opening a connection.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0)
                 return 0;
            int nret;
            SqlConnection aConnect = new SqlConnection(connStr);
            
            SqlCommand myQuery = new SqlCommand("AcuCaseStudyCaseCopy", aConnect);
            myQuery.CommandType = CommandType.StoredProcedure;
            SqlParameter prmReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            prmReturn.Direction = ParameterDirection.ReturnValue;
            myQuery.Parameters.Add(prmReturn);

            SqlParameter prmIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            prmIDX.Value = iIDX;
            myQuery.Parameters.Add(prmIDX);

            SqlParameter prmXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            prmXCurrent.Value = iCurrent;
            myQuery.Parameters.Add(prmXCurrent);

            SqlParameter prmXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            prmXStatus.Value = iStatus;
            myQuery.Parameters.Add(prmXStatus);

            
            aConnect.Open();
            myQuery.ExecuteNonQuery();
            nret = (int)prmReturn.Value;
            aConnect.Close();
            return nret;
        }
        /// <summary>
        /// Returns the passed node's own IDX without touching the database, so when EditDB runs
        /// with fCheckName true, each node's IDX is reassigned to the value it already held.
        /// </summary>
        public int CheckNameDB(string connStr, ACAcuCaseStudyCase ap)
        {
            return ap.IDX;
        }
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            ACAcuCaseStudyCase ap = this;
            int nc = 0;
            int nret = 0;
            string strCom = "";
            int xpar = XParent_IDX;
            while (ap != null)
            {
                ap.XParent_IDX = xpar;
                if (fCheckName)
                    ap.IDX = this.CheckNameDB(connStr, ap);

                SqlConnection aConnect = new SqlConnection(connStr);

            SqlConnection asecondconn = new SqlConnection(connStr);
            // The procedure name is chosen per node, so one chain can mix inserts for new nodes
            // and updates for loaded ones.
            strCom = "AcuCaseStudyCaseAdd";
            if (ap.IDX > 0)
                strCom = "AcuCaseStudyCaseEdit";
            SqlCommand myQuery = new SqlCommand(strCom, asecondconn);
            myQuery.CommandType = CommandType.StoredProcedure;
            SqlParameter prmReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            prmReturn.Direction = ParameterDirection.ReturnValue;
            myQuery.Parameters.Add(prmReturn);

                if (String.IsNullOrEmpty(ap.XParent_TBL))
                    ap.XParent_TBL = "AcuCaseStudySubSection";
                if (String.IsNullOrEmpty(ap.XParent_OBJ))
                    ap.XParent_OBJ = "ACAcuCaseStudySubSection";

                SqlParameter prmXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                prmXSource_IDX.Value = ap.XSource_IDX;
                myQuery.Parameters.Add(prmXSource_IDX);

                SqlParameter prmXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                prmXParent_IDX.Value = ap.XParent_IDX;
                myQuery.Parameters.Add(prmXParent_IDX);

                SqlParameter prmXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (ap.XParent_TBL == null)
                    prmXParent_TBL.Value = System.DBNull.Value;
                else
                    prmXParent_TBL.Value = ap.XParent_TBL;
                myQuery.Parameters.Add(prmXParent_TBL);

                SqlParameter prmXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (ap.XParent_OBJ == null)
                    prmXParent_OBJ.Value = System.DBNull.Value;
                else
                    prmXParent_OBJ.Value = ap.XParent_OBJ;
                myQuery.Parameters.Add(prmXParent_OBJ);

                SqlParameter prmXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (ap.XCreateTime == null)
                    prmXCreateTime.Value = System.DBNull.Value;
                else
                    prmXCreateTime.Value = ap.XCreateTime;
                myQuery.Parameters.Add(prmXCreateTime);

                SqlParameter prmXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (ap.XTime == null)
                    prmXTime.Value = System.DBNull.Value;
                else
                    prmXTime.Value = ap.XTime;
                myQuery.Parameters.Add(prmXTime);

                SqlParameter prmXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (ap.XOwner == null)
                    prmXOwner.Value = System.DBNull.Value;
                else
                    prmXOwner.Value = ap.XOwner;
                myQuery.Parameters.Add(prmXOwner);

                SqlParameter prmXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                prmXReadPrvg.Value = ap.XReadPrvg;
                myQuery.Parameters.Add(prmXReadPrvg);

                SqlParameter prmXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                prmXWritePrvg.Value = ap.XWritePrvg;
                myQuery.Parameters.Add(prmXWritePrvg);

                SqlParameter prmXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                prmXCurrent.Value = ap.XCurrent;
                myQuery.Parameters.Add(prmXCurrent);

                SqlParameter prmXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                prmXStatus.Value = ap.XStatus;
                myQuery.Parameters.Add(prmXStatus);

                SqlParameter prmCaseStudyCaseTag = new SqlParameter("@CaseStudyCaseTag", SqlDbType.NVarChar, 32);
                if (ap.CaseStudyCaseTag == null)
                    prmCaseStudyCaseTag.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseTag.Value = ap.CaseStudyCaseTag;
                myQuery.Parameters.Add(prmCaseStudyCaseTag);

                SqlParameter prmCaseStudyCasePatient = new SqlParameter("@CaseStudyCasePatient", SqlDbType.NVarChar, 256);
                if (ap.CaseStudyCasePatient == null)
                    prmCaseStudyCasePatient.Value = System.DBNull.Value;
                else
                    prmCaseStudyCasePatient.Value = ap.CaseStudyCasePatient;
                myQuery.Parameters.Add(prmCaseStudyCasePatient);

                SqlParameter prmCaseStudyCaseInDate = new SqlParameter("@CaseStudyCaseInDate", SqlDbType.NVarChar, 48);
                if (ap.CaseStudyCaseInDate == null)
                    prmCaseStudyCaseInDate.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseInDate.Value = ap.CaseStudyCaseInDate;
                myQuery.Parameters.Add(prmCaseStudyCaseInDate);

                SqlParameter prmCaseStudyCaseInPatDate = new SqlParameter("@CaseStudyCaseInPatDate", SqlDbType.NVarChar, 48);
                if (ap.CaseStudyCaseInPatDate == null)
                    prmCaseStudyCaseInPatDate.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseInPatDate.Value = ap.CaseStudyCaseInPatDate;
                myQuery.Parameters.Add(prmCaseStudyCaseInPatDate);

                SqlParameter prmCaseStudyCaseMRN = new SqlParameter("@CaseStudyCaseMRN", SqlDbType.NVarChar, 128);
                if (ap.CaseStudyCaseMRN == null)
                    prmCaseStudyCaseMRN.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseMRN.Value = ap.CaseStudyCaseMRN;
                myQuery.Parameters.Add(prmCaseStudyCaseMRN);

                SqlParameter prmCaseStudyCaseDescription = new SqlParameter("@CaseStudyCaseDescription", SqlDbType.NText);
                if (ap.CaseStudyCaseDescription == null)
                    prmCaseStudyCaseDescription.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseDescription.Value = ap.CaseStudyCaseDescription;
                myQuery.Parameters.Add(prmCaseStudyCaseDescription);

                SqlParameter prmCaseStudyCaseSickHistory = new SqlParameter("@CaseStudyCaseSickHistory", SqlDbType.NText);
                if (ap.CaseStudyCaseSickHistory == null)
                    prmCaseStudyCaseSickHistory.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseSickHistory.Value = ap.CaseStudyCaseSickHistory;
                myQuery.Parameters.Add(prmCaseStudyCaseSickHistory);

                SqlParameter prmCaseStudyCaseCheck = new SqlParameter("@CaseStudyCaseCheck", SqlDbType.NVarChar, 512);
                if (ap.CaseStudyCaseCheck == null)
                    prmCaseStudyCaseCheck.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseCheck.Value = ap.CaseStudyCaseCheck;
                myQuery.Parameters.Add(prmCaseStudyCaseCheck);

                SqlParameter prmCaseStudyCaseSymptom = new SqlParameter("@CaseStudyCaseSymptom", SqlDbType.NVarChar, 512);
                if (ap.CaseStudyCaseSymptom == null)
                    prmCaseStudyCaseSymptom.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseSymptom.Value = ap.CaseStudyCaseSymptom;
                myQuery.Parameters.Add(prmCaseStudyCaseSymptom);

                SqlParameter prmCaseStudyCaseIdentify = new SqlParameter("@CaseStudyCaseIdentify", SqlDbType.NVarChar, 512);
                if (ap.CaseStudyCaseIdentify == null)
                    prmCaseStudyCaseIdentify.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseIdentify.Value = ap.CaseStudyCaseIdentify;
                myQuery.Parameters.Add(prmCaseStudyCaseIdentify);

                SqlParameter prmCaseStudyCaseCureRule = new SqlParameter("@CaseStudyCaseCureRule", SqlDbType.NVarChar, 512);
                if (ap.CaseStudyCaseCureRule == null)
                    prmCaseStudyCaseCureRule.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseCureRule.Value = ap.CaseStudyCaseCureRule;
                myQuery.Parameters.Add(prmCaseStudyCaseCureRule);

                SqlParameter prmCaseStudyCaseSelectPoint = new SqlParameter("@CaseStudyCaseSelectPoint", SqlDbType.NVarChar, 512);
                if (ap.CaseStudyCaseSelectPoint == null)
                    prmCaseStudyCaseSelectPoint.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseSelectPoint.Value = ap.CaseStudyCaseSelectPoint;
                myQuery.Parameters.Add(prmCaseStudyCaseSelectPoint);

                SqlParameter prmCaseStudyCaseOperate = new SqlParameter("@CaseStudyCaseOperate", SqlDbType.NVarChar, 512);
                if (ap.CaseStudyCaseOperate == null)
                    prmCaseStudyCaseOperate.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseOperate.Value = ap.CaseStudyCaseOperate;
                myQuery.Parameters.Add(prmCaseStudyCaseOperate);

                SqlParameter prmCaseStudyCaseHistory = new SqlParameter("@CaseStudyCaseHistory", SqlDbType.NText);
                if (ap.CaseStudyCaseHistory == null)
                    prmCaseStudyCaseHistory.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseHistory.Value = ap.CaseStudyCaseHistory;
                myQuery.Parameters.Add(prmCaseStudyCaseHistory);

                SqlParameter prmCaseStudyCasePictureFile = new SqlParameter("@CaseStudyCasePictureFile", SqlDbType.NVarChar, 1024);
                if (ap.CaseStudyCasePictureFile == null)
                    prmCaseStudyCasePictureFile.Value = System.DBNull.Value;
                else
                    prmCaseStudyCasePictureFile.Value = ap.CaseStudyCasePictureFile;
                myQuery.Parameters.Add(prmCaseStudyCasePictureFile);

                SqlParameter prmCaseStudyCaseVideoFile = new SqlParameter("@CaseStudyCaseVideoFile", SqlDbType.NVarChar, 1024);
                if (ap.CaseStudyCaseVideoFile == null)
                    prmCaseStudyCaseVideoFile.Value = System.DBNull.Value;
                else
                    prmCaseStudyCaseVideoFile.Value = ap.CaseStudyCaseVideoFile;
                myQuery.Parameters.Add(prmCaseStudyCaseVideoFile);

                // @IDX is added only on the edit path. The add procedure receives the same field
                // list without a key, and the key comes back through RETURN_VALUE.
                if (ap.IDX > 0)
            {
                SqlParameter prmIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                prmIDX.Value = ap.IDX;
                myQuery.Parameters.Add(prmIDX);
            }
            asecondconn.Open();
            myQuery.ExecuteNonQuery();
            asecondconn.Close();

            nc = (int)prmReturn.Value;

            if (fChild)
            {
            }

            if (nret <= 0)
                nret = nc;
            // Whatever the procedure returns replaces the node's key, so for a node with IDX 15 an
            // edit returning 15 keeps it, while a return of 0 would make the next EditDB insert
            // that node instead.
            ap.IDX = nc;

                ap = ap.next;

            }
            // Logs the procedure name chosen for the last node, the head's tag and the returned
            // key. For a mixed chain, the name shown reflects only the final node.
            Console.WriteLine("ACAcuCaseStudyCase {0} {1}  => {2}",strCom,CaseStudyCaseTag,nret);
            return nret;
        }
        /// <summary>
        /// Calls AcuCaseStudyCaseDelete with each node's IDX along the chain and returns 1 after
        /// the tail. A node with IDX zero or below ends the walk at once with 0, leaving earlier
        /// nodes deleted and later ones untouched. The in-memory nodes keep their IDX values
        /// afterwards.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            ACAcuCaseStudyCase ap = this;
            while (ap != null)
            {
                if (fChild)
                {
                }
                if (ap.IDX <= 0)
                    return 0;
                SqlConnection aConnect = new SqlConnection(connStr);
                
                SqlCommand myQuery = new SqlCommand("AcuCaseStudyCaseDelete", aConnect);
                myQuery.CommandType = CommandType.StoredProcedure;
                SqlParameter prmReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                prmReturn.Direction = ParameterDirection.ReturnValue;
                myQuery.Parameters.Add(prmReturn);

                SqlParameter prmIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                prmIDX.Value = ap.IDX;
                myQuery.Parameters.Add(prmIDX);

                
                aConnect.Open();
                myQuery.ExecuteNonQuery();
                aConnect.Close();
                
                ap = ap.next;
            }
            return 1;
        }


        /// <summary>
        /// Queries the tag and patient of the object from the database.
        /// </summary>
        /// <param name="connStr">The connection string for the SQL database.</param>
        /// <param name="iID">The IDX of the object within the database.</param>
        /// <returns>The display string of the object.</returns>
        public string GetDisplayStr(string connStr, int iID)
        {
            // The text starts with the key, and each non-NULL column adds " : " and its value. For
            // key 5 with tag A and a NULL patient, the result is "5 : A". If no current row
            // matches, only "5" comes back.
            string s = iID.ToString() ?? "";
            // Only a row with XCurrent = 1 matches, so a key whose row is not current yields the
            // bare number.
            string strCom = "SELECT CaseStudyCaseTag,CaseStudyCasePatient FROM AcuCaseStudyCase WHERE XCurrent=1 AND IDX=" + iID.ToString();

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myQuery = new SqlCommand(strCom, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myQuery.ExecuteReader();
            // The key normally selects at most one row; if several came back, each would append
            // its columns to the same string.
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0))
                    s += " : " + myReader.GetString(0); //CaseStudyCaseTag
                if (!myReader.IsDBNull(1))
                    s += " : " + myReader.GetString(1); //CaseStudyCasePatient
            }

            myReader.Close();
            myConnection.Close();
            return s;
        }
        /// <summary>
        /// Loads the row with key iID into this instance through GetDBbySql without an XCurrent
        /// filter, and returns 1 whether or not a row was found. On no match, the instance keeps
        /// its earlier values.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string strCom = "SELECT * FROM AcuCaseStudyCase WHERE IDX=" + iID.ToString();

            GetDBbySql(connStr, strCom, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads the row with key iID and then its siblings, the other rows sharing its
        /// XParent_IDX, chaining them after this instance through next.
        /// </summary>
        public int GetDBx(string connStr, int iID,int cLevel,int maxLevel)
        {
            // The IDX != condition keeps the requested row from appearing a second time in the
            // sibling part. Neither part filters on XCurrent, so non-current siblings are loaded
            // too.
            string strCom = "SELECT * FROM AcuCaseStudyCase WHERE IDX=" + iID.ToString()
                + " UNION ALL SELECT * FROM AcuCaseStudyCase WHERE XPARENT_IDX IN "
                + " (SELECT XPARENT_IDX FROM AcuCaseStudyCase WHERE IDX=" + iID.ToString() + ")"
                + " AND IDX != " + iID.ToString();
            GetDBbySql(connStr, strCom,cLevel,maxLevel);

            return 1;
        }

        /// <summary>
        /// Loads every row under parent iPar with XCurrent = 1 into this instance and new nodes
        /// after it. With no match, the instance and its next are left as they were.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string strCom = "SELECT * from AcuCaseStudyCase where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBbySql(connStr, strCom, cLevel, maxLevel);
            return 1;
        }
        
        /// <summary>
        /// Runs the given SQL and maps each row by column position: 0 to 11 to the bookkeeping
        /// fields and 12 to 27 to the text fields, so the query has to return the table's columns
        /// in that order, as the SELECT * callers here rely on. The first row fills this instance
        /// and each later row a new linked instance. The last filled node's next is not reset, so a
        /// reused head can keep an older tail.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuCaseStudyCase ap;
            ACAcuCaseStudyCase bp = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int n = 0;
            while (myReader.Read())
            {
                // n counts rows so that this instance is reused for the first row only, and every
                // later row gets a fresh object.
                if (n == 0) ap = this;
                else ap = new ACAcuCaseStudyCase();
                n++;
                // Links the previous node to the current one before its fields are read, so the
                // chain follows reader order.
                if (bp != null) bp.next = ap;
                // A NULL column leaves the field as it was: on this instance that is its earlier
                // value, and on new nodes it is the constructor default or null.
                if (!myReader.IsDBNull(0))
                    ap.IDX = myReader.GetInt32(0); //IDX

                if (!myReader.IsDBNull(1))
                    ap.XSource_IDX = myReader.GetInt32(1); //XSource_IDX

                if (!myReader.IsDBNull(2))
                    ap.XParent_IDX = myReader.GetInt32(2); //XParent_IDX

                if (!myReader.IsDBNull(3))
                    ap.XParent_TBL = myReader.GetString(3); //XParent_TBL

                if (!myReader.IsDBNull(4))
                    ap.XParent_OBJ = myReader.GetString(4); //XParent_OBJ

                if (!myReader.IsDBNull(5))
                    ap.XCreateTime = myReader.GetDateTime(5); //XCreateTime

                if (!myReader.IsDBNull(6))
                    ap.XTime = myReader.GetDateTime(6); //XTime

                if (!myReader.IsDBNull(7))
                    ap.XOwner = myReader.GetString(7); //XOwner

                if (!myReader.IsDBNull(8))
                    ap.XReadPrvg = myReader.GetInt32(8); //XReadPrvg

                if (!myReader.IsDBNull(9))
                    ap.XWritePrvg = myReader.GetInt32(9); //XWritePrvg

                if (!myReader.IsDBNull(10))
                    ap.XCurrent = myReader.GetInt32(10); //XCurrent

                if (!myReader.IsDBNull(11))
                    ap.XStatus = myReader.GetInt32(11); //XStatus

                if (!myReader.IsDBNull(12))
                    ap.CaseStudyCaseTag = myReader.GetString(12); //CaseStudyCaseTag

                if (!myReader.IsDBNull(13))
                    ap.CaseStudyCasePatient = myReader.GetString(13); //CaseStudyCasePatient

                if (!myReader.IsDBNull(14))
                    ap.CaseStudyCaseInDate = myReader.GetString(14); //CaseStudyCaseInDate

                if (!myReader.IsDBNull(15))
                    ap.CaseStudyCaseInPatDate = myReader.GetString(15); //CaseStudyCaseInPatDate

                if (!myReader.IsDBNull(16))
                    ap.CaseStudyCaseMRN = myReader.GetString(16); //CaseStudyCaseMRN

                if (!myReader.IsDBNull(17))
                    ap.CaseStudyCaseDescription = myReader.GetString(17); //CaseStudyCaseDescription

                if (!myReader.IsDBNull(18))
                    ap.CaseStudyCaseSickHistory = myReader.GetString(18); //CaseStudyCaseSickHistory

                if (!myReader.IsDBNull(19))
                    ap.CaseStudyCaseCheck = myReader.GetString(19); //CaseStudyCaseCheck

                if (!myReader.IsDBNull(20))
                    ap.CaseStudyCaseSymptom = myReader.GetString(20); //CaseStudyCaseSymptom

                if (!myReader.IsDBNull(21))
                    ap.CaseStudyCaseIdentify = myReader.GetString(21); //CaseStudyCaseIdentify

                if (!myReader.IsDBNull(22))
                    ap.CaseStudyCaseCureRule = myReader.GetString(22); //CaseStudyCaseCureRule

                if (!myReader.IsDBNull(23))
                    ap.CaseStudyCaseSelectPoint = myReader.GetString(23); //CaseStudyCaseSelectPoint

                if (!myReader.IsDBNull(24))
                    ap.CaseStudyCaseOperate = myReader.GetString(24); //CaseStudyCaseOperate

                if (!myReader.IsDBNull(25))
                    ap.CaseStudyCaseHistory = myReader.GetString(25); //CaseStudyCaseHistory

                if (!myReader.IsDBNull(26))
                    ap.CaseStudyCasePictureFile = myReader.GetString(26); //CaseStudyCasePictureFile

                if (!myReader.IsDBNull(27))
                    ap.CaseStudyCaseVideoFile = myReader.GetString(27); //CaseStudyCaseVideoFile

                // bp trails one node behind so the next row can be attached to it.
                bp = ap;
            }

            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Returns the twelve qualified bookkeeping column names in the order GetDBHeadbySql reads
        /// them, for callers composing their own header query.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "AcuCaseStudyCase.IDX"
                + ",AcuCaseStudyCase.XSource_IDX"
                + ",AcuCaseStudyCase.XParent_IDX"
                + ",AcuCaseStudyCase.XParent_TBL"
                + ",AcuCaseStudyCase.XParent_OBJ"
                + ",AcuCaseStudyCase.XCreateTime"
                + ",AcuCaseStudyCase.XTime"
                + ",AcuCaseStudyCase.XOwner"
                + ",AcuCaseStudyCase.XReadPrvg"
                + ",AcuCaseStudyCase.XWritePrvg"
                + ",AcuCaseStudyCase.XCurrent"
                + ",AcuCaseStudyCase.XStatus";
        }

        /// <summary>
        /// Header-only load by key. It selects the same twelve columns as GetDBHeadFields, so the
        /// text fields of this instance are not read or changed, and it does not filter on
        /// XCurrent.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string strCom = "SELECT" + " AcuCaseStudyCase.IDX"
                + ",AcuCaseStudyCase.XSource_IDX"
                + ",AcuCaseStudyCase.XParent_IDX"
                + ",AcuCaseStudyCase.XParent_TBL"
                + ",AcuCaseStudyCase.XParent_OBJ"
                + ",AcuCaseStudyCase.XCreateTime"
                + ",AcuCaseStudyCase.XTime"
                + ",AcuCaseStudyCase.XOwner"
                + ",AcuCaseStudyCase.XReadPrvg"
                + ",AcuCaseStudyCase.XWritePrvg"
                + ",AcuCaseStudyCase.XCurrent"
                + ",AcuCaseStudyCase.XStatus" + " FROM AcuCaseStudyCase WHERE IDX=" + iID.ToString();

            GetDBHeadbySql(connStr, strCom, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header-only load of the current rows under parent iPar, chained after this instance as
        /// in GetDBbyPar.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string strCom = "SELECT" + " AcuCaseStudyCase.IDX"
                + ",AcuCaseStudyCase.XSource_IDX"
                + ",AcuCaseStudyCase.XParent_IDX"
                + ",AcuCaseStudyCase.XParent_TBL"
                + ",AcuCaseStudyCase.XParent_OBJ"
                + ",AcuCaseStudyCase.XCreateTime"
                + ",AcuCaseStudyCase.XTime"
                + ",AcuCaseStudyCase.XOwner"
                + ",AcuCaseStudyCase.XReadPrvg"
                + ",AcuCaseStudyCase.XWritePrvg"
                + ",AcuCaseStudyCase.XCurrent"
                + ",AcuCaseStudyCase.XStatus" + " from AcuCaseStudyCase where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBHeadbySql(connStr, strCom, cLevel, maxLevel);

            return 1;
        }
        /// <summary>
        /// sFilter is appended right after the FROM clause and is followed by an AND on XCurrent,
        /// so it must supply its own WHERE. For example, " WHERE XParent_IDX = 3" ends the query
        /// with "WHERE XParent_IDX = 3 AND AcuCaseStudyCase.XCurrent = 1". A null or empty filter
        /// leaves only the XCurrent condition.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string strCom = "SELECT" + " AcuCaseStudyCase.IDX"
                + ",AcuCaseStudyCase.XSource_IDX"
                + ",AcuCaseStudyCase.XParent_IDX"
                + ",AcuCaseStudyCase.XParent_TBL"
                + ",AcuCaseStudyCase.XParent_OBJ"
                + ",AcuCaseStudyCase.XCreateTime"
                + ",AcuCaseStudyCase.XTime"
                + ",AcuCaseStudyCase.XOwner"
                + ",AcuCaseStudyCase.XReadPrvg"
                + ",AcuCaseStudyCase.XWritePrvg"
                + ",AcuCaseStudyCase.XCurrent"
                + ",AcuCaseStudyCase.XStatus" + " from AcuCaseStudyCase ";
            if (sFilter != null && sFilter != "")
                strCom += sFilter + " AND AcuCaseStudyCase.XCurrent = 1";
            else
                strCom += " WHERE AcuCaseStudyCase.XCurrent = 1";

            GetDBHeadbySql(connStr, strCom, cLevel, maxLevel);

            return 1;
        }
        /// <summary>
        /// Builds SELECT with optional DISTINCT and TOP before the twelve columns and a fixed WHERE
        /// XCurrent = 1. Unlike GetDBHeadbyFilter, a non-empty sFilter comes after that WHERE, so
        /// it has to continue the condition, for example starting with AND. With IsDistinct true
        /// and nMax 10, the query begins "SELECT  DISTINCT TOP 10 AcuCaseStudyCase.IDX"; nMax of
        /// zero or below drops TOP.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct,
        int nMax, int cLevel, int maxLevel)
        {
            string strCom = "SELECT ";
            if (IsDistinct)
                strCom += " DISTINCT";
            if (nMax > 0)
                strCom += " TOP " + nMax.ToString();
            strCom += " AcuCaseStudyCase.IDX,AcuCaseStudyCase.XSource_IDX,AcuCaseStudyCase.XParent_IDX,AcuCaseStudyCase.XParent_TBL,AcuCaseStudyCase.XParent_OBJ,AcuCaseStudyCase.XCreateTime,AcuCaseStudyCase.XTime,AcuCaseStudyCase.XOwner,AcuCaseStudyCase.XReadPrvg,AcuCaseStudyCase.XWritePrvg,AcuCaseStudyCase.XCurrent,AcuCaseStudyCase.XStatus from AcuCaseStudyCase WHERE XCurrent = 1 " ;
            if (sFilter != null && sFilter != "")
                strCom += sFilter + " AND AcuCaseStudyCase.XCurrent = 1";

            GetDBHeadbySql(connStr, strCom,  cLevel, maxLevel);
            return 1;

        }
        /// <summary>
        /// Replaces every $HEADFIELDS in sQuery with the twelve-column list, so "SELECT $HEADFIELDS
        /// FROM AcuCaseStudyCase WHERE IDX=3" becomes a header query. A query without the
        /// placeholder runs unchanged and then has to list those columns itself, in that order. A
        /// null sQuery throws before any connection opens.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery ,int cLevel, int maxLevel)
        {
            string strCom = sQuery.Replace("$HEADFIELDS", "AcuCaseStudyCase.IDX,AcuCaseStudyCase.XSource_IDX,AcuCaseStudyCase.XParent_IDX,AcuCaseStudyCase.XParent_TBL,AcuCaseStudyCase.XParent_OBJ,AcuCaseStudyCase.XCreateTime,AcuCaseStudyCase.XTime,AcuCaseStudyCase.XOwner,AcuCaseStudyCase.XReadPrvg,AcuCaseStudyCase.XWritePrvg,AcuCaseStudyCase.XCurrent,AcuCaseStudyCase.XStatus");
            GetDBHeadbySql(connStr, strCom, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Builds the chain the same way as GetDBbySql but reads only columns 0 to 11, so the text
        /// fields on this instance keep their earlier values and those on new nodes stay null.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuCaseStudyCase ap;
            ACAcuCaseStudyCase bp = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int n = 0;
            while (myReader.Read())
            {
                if (n == 0) ap = this;
                else ap = new ACAcuCaseStudyCase();
                n++;
                if (bp != null) bp.next = ap;
                if (!myReader.IsDBNull(0))
                    ap.IDX = myReader.GetInt32(0); //IDX

                if (!myReader.IsDBNull(1))
                    ap.XSource_IDX = myReader.GetInt32(1); //XSource_IDX

                if (!myReader.IsDBNull(2))
                    ap.XParent_IDX = myReader.GetInt32(2); //XParent_IDX

                if (!myReader.IsDBNull(3))
                    ap.XParent_TBL = myReader.GetString(3); //XParent_TBL

                if (!myReader.IsDBNull(4))
                    ap.XParent_OBJ = myReader.GetString(4); //XParent_OBJ

                if (!myReader.IsDBNull(5))
                    ap.XCreateTime = myReader.GetDateTime(5); //XCreateTime

                if (!myReader.IsDBNull(6))
                    ap.XTime = myReader.GetDateTime(6); //XTime

                if (!myReader.IsDBNull(7))
                    ap.XOwner = myReader.GetString(7); //XOwner

                if (!myReader.IsDBNull(8))
                    ap.XReadPrvg = myReader.GetInt32(8); //XReadPrvg

                if (!myReader.IsDBNull(9))
                    ap.XWritePrvg = myReader.GetInt32(9); //XWritePrvg

                if (!myReader.IsDBNull(10))
                    ap.XCurrent = myReader.GetInt32(10); //XCurrent

                // HeaderOnly is added to the stored status, so XStatus differs from the column
                // value, and a later AddDB or EditDB on such a node sends that sum as @XStatus. If
                // the column is NULL, no offset is added and the previous value stays.
                if (!myReader.IsDBNull(11))
                    ap.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly; //XStatus

                bp = ap;
            }

            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Works like the header overload above and also adds each filled node, including this
        /// instance for the first row, to aList. The caller then holds the same objects both as a
        /// linked chain and as a flat list.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuCaseStudyCase ap;
            ACAcuCaseStudyCase bp = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int n = 0;
            while (myReader.Read())
            {
                if (n == 0) ap = this;
                else ap = new ACAcuCaseStudyCase();
                n++;
                if (bp != null) bp.next = ap;
                if (!myReader.IsDBNull(0))
                    ap.IDX = myReader.GetInt32(0); //IDX

                if (!myReader.IsDBNull(1))
                    ap.XSource_IDX = myReader.GetInt32(1); //XSource_IDX

                if (!myReader.IsDBNull(2))
                    ap.XParent_IDX = myReader.GetInt32(2); //XParent_IDX

                if (!myReader.IsDBNull(3))
                    ap.XParent_TBL = myReader.GetString(3); //XParent_TBL

                if (!myReader.IsDBNull(4))
                    ap.XParent_OBJ = myReader.GetString(4); //XParent_OBJ

                if (!myReader.IsDBNull(5))
                    ap.XCreateTime = myReader.GetDateTime(5); //XCreateTime

                if (!myReader.IsDBNull(6))
                    ap.XTime = myReader.GetDateTime(6); //XTime

                if (!myReader.IsDBNull(7))
                    ap.XOwner = myReader.GetString(7); //XOwner

                if (!myReader.IsDBNull(8))
                    ap.XReadPrvg = myReader.GetInt32(8); //XReadPrvg

                if (!myReader.IsDBNull(9))
                    ap.XWritePrvg = myReader.GetInt32(9); //XWritePrvg

                if (!myReader.IsDBNull(10))
                    ap.XCurrent = myReader.GetInt32(10); //XCurrent

                if (!myReader.IsDBNull(11))
                    ap.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly; //XStatus

                // The list receives the same instances that are linked through next, so a change
                // made through either view shows in the other.
                aList.Add(ap);
                bp = ap;
            }

            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Full-row load like the first GetDBbySql, which also appends each filled node, starting
        /// with this instance, to aList. Here XStatus is taken from the column without the
        /// HeaderOnly offset.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuCaseStudyCase ap;
            ACAcuCaseStudyCase bp = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int n = 0;
            while (myReader.Read())
            {
                if (n == 0) ap = this;
                else ap = new ACAcuCaseStudyCase();
                n++;
                if (bp != null) bp.next = ap;
                if (!myReader.IsDBNull(0))
                    ap.IDX = myReader.GetInt32(0);//IDX

                if (!myReader.IsDBNull(1))
                    ap.XSource_IDX = myReader.GetInt32(1);//XSource_IDX

                if (!myReader.IsDBNull(2))
                    ap.XParent_IDX = myReader.GetInt32(2);//XParent_IDX

                if (!myReader.IsDBNull(3))
                    ap.XParent_TBL = myReader.GetString(3);//XParent_TBL

                if (!myReader.IsDBNull(4))
                    ap.XParent_OBJ = myReader.GetString(4);//XParent_OBJ

                if (!myReader.IsDBNull(5))
                    ap.XCreateTime = myReader.GetDateTime(5);//XCreateTime

                if (!myReader.IsDBNull(6))
                    ap.XTime = myReader.GetDateTime(6);//XTime

                if (!myReader.IsDBNull(7))
                    ap.XOwner = myReader.GetString(7);//XOwner

                if (!myReader.IsDBNull(8))
                    ap.XReadPrvg = myReader.GetInt32(8);//XReadPrvg

                if (!myReader.IsDBNull(9))
                    ap.XWritePrvg = myReader.GetInt32(9);//XWritePrvg

                if (!myReader.IsDBNull(10))
                    ap.XCurrent = myReader.GetInt32(10);//XCurrent

                if (!myReader.IsDBNull(11))
                    ap.XStatus = myReader.GetInt32(11);//XStatus

                if (!myReader.IsDBNull(12))
                    ap.CaseStudyCaseTag = myReader.GetString(12);//CaseStudyCaseTag

                if (!myReader.IsDBNull(13))
                    ap.CaseStudyCasePatient = myReader.GetString(13);//CaseStudyCasePatient

                if (!myReader.IsDBNull(14))
                    ap.CaseStudyCaseInDate = myReader.GetString(14);//CaseStudyCaseInDate

                if (!myReader.IsDBNull(15))
                    ap.CaseStudyCaseInPatDate = myReader.GetString(15);//CaseStudyCaseInPatDate

                if (!myReader.IsDBNull(16))
                    ap.CaseStudyCaseMRN = myReader.GetString(16);//CaseStudyCaseMRN

                if (!myReader.IsDBNull(17))
                    ap.CaseStudyCaseDescription = myReader.GetString(17);//CaseStudyCaseDescription

                if (!myReader.IsDBNull(18))
                    ap.CaseStudyCaseSickHistory = myReader.GetString(18);//CaseStudyCaseSickHistory

                if (!myReader.IsDBNull(19))
                    ap.CaseStudyCaseCheck = myReader.GetString(19);//CaseStudyCaseCheck

                if (!myReader.IsDBNull(20))
                    ap.CaseStudyCaseSymptom = myReader.GetString(20);//CaseStudyCaseSymptom

                if (!myReader.IsDBNull(21))
                    ap.CaseStudyCaseIdentify = myReader.GetString(21);//CaseStudyCaseIdentify

                if (!myReader.IsDBNull(22))
                    ap.CaseStudyCaseCureRule = myReader.GetString(22);//CaseStudyCaseCureRule

                if (!myReader.IsDBNull(23))
                    ap.CaseStudyCaseSelectPoint = myReader.GetString(23);//CaseStudyCaseSelectPoint

                if (!myReader.IsDBNull(24))
                    ap.CaseStudyCaseOperate = myReader.GetString(24);//CaseStudyCaseOperate

                if (!myReader.IsDBNull(25))
                    ap.CaseStudyCaseHistory = myReader.GetString(25);//CaseStudyCaseHistory

                if (!myReader.IsDBNull(26))
                    ap.CaseStudyCasePictureFile = myReader.GetString(26);//CaseStudyCasePictureFile

                if (!myReader.IsDBNull(27))
                    ap.CaseStudyCaseVideoFile = myReader.GetString(27);//CaseStudyCaseVideoFile

                aList.Add(ap);
                bp = ap;
            }

            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Returns the tail of the chain by following next until it is null; when next is already
        /// null, this instance itself is returned.
        /// </summary>
        public ACAcuCaseStudyCase GetLast()
        {
            for (ACAcuCaseStudyCase ap = this; ap != null; ap = ap.next)
            {
                if (ap.next == null) return ap;
            }
            return null;
        }
        /// <summary>
        /// Copies every field except IDX from bp and its following nodes into this chain: the first
        /// source node into this instance and each later one into a new linked instance. The head
        /// keeps its own IDX and new nodes start at 0, so EditDB would insert them. With a
        /// single-node bp, this.next is left as it was. Returns 0 for a null bp and 1 otherwise.
        /// </summary>
        public int XCopy(ACAcuCaseStudyCase bp)
        {
            if (bp == null)
                return 0;
            int n = 0;
            ACAcuCaseStudyCase cp = null;
            ACAcuCaseStudyCase tp = this;
            ACAcuCaseStudyCase tp0 = tp;
            for (ACAcuCaseStudyCase ap = bp; ap != null; ap = ap.next)
            {
                // The head is reused for the first source node. Only from the second node on is a
                // new target created and hooked onto the previous copy cp.
                if (n != 0)
                {
                    tp = new ACAcuCaseStudyCase();
                    cp.next = tp;
                }
                n++;
                tp.XSource_IDX = ap.XSource_IDX;
                tp.XParent_IDX = ap.XParent_IDX;
                tp.XParent_TBL = ap.XParent_TBL;
                tp.XParent_OBJ = ap.XParent_OBJ;
                tp.XCreateTime = ap.XCreateTime;
                tp.XTime = ap.XTime;
                tp.XOwner = ap.XOwner;
                tp.XReadPrvg = ap.XReadPrvg;
                tp.XWritePrvg = ap.XWritePrvg;
                tp.XCurrent = ap.XCurrent;
                tp.XStatus = ap.XStatus;
                tp.CaseStudyCaseTag = ap.CaseStudyCaseTag;
                tp.CaseStudyCasePatient = ap.CaseStudyCasePatient;
                tp.CaseStudyCaseInDate = ap.CaseStudyCaseInDate;
                tp.CaseStudyCaseInPatDate = ap.CaseStudyCaseInPatDate;
                tp.CaseStudyCaseMRN = ap.CaseStudyCaseMRN;
                tp.CaseStudyCaseDescription = ap.CaseStudyCaseDescription;
                tp.CaseStudyCaseSickHistory = ap.CaseStudyCaseSickHistory;
                tp.CaseStudyCaseCheck = ap.CaseStudyCaseCheck;
                tp.CaseStudyCaseSymptom = ap.CaseStudyCaseSymptom;
                tp.CaseStudyCaseIdentify = ap.CaseStudyCaseIdentify;
                tp.CaseStudyCaseCureRule = ap.CaseStudyCaseCureRule;
                tp.CaseStudyCaseSelectPoint = ap.CaseStudyCaseSelectPoint;
                tp.CaseStudyCaseOperate = ap.CaseStudyCaseOperate;
                tp.CaseStudyCaseHistory = ap.CaseStudyCaseHistory;
                tp.CaseStudyCasePictureFile = ap.CaseStudyCasePictureFile;
                tp.CaseStudyCaseVideoFile = ap.CaseStudyCaseVideoFile;
                cp = tp;
            }
            return 1;
        }

        public string ToString(int nind, int iopt)
        {
            string s = "";
            // A node with IDX zero or below returns an empty string before the recursion at the
            // end, so the nodes after it are not rendered either.
            if (IDX <= 0) return s;
            string ss = "";
            // The indent is nind plain spaces applied to every line, so nind 2 makes the first
            // line "  *IDX: 9" for key 9, followed by CRLF.
            for (int k = 0; k < nind; k++) ss += " ";
            s += ss + "*IDX: " + IDX.ToString() + "\r\n";

            // iopt above 0 adds the bookkeeping lines; the text fields below are printed in either
            // case.
            if (iopt > 0 )
            {
                s += ss +"XSource_IDX: "+ XSource_IDX.ToString () + "\r\n";
                s += ss + "XParent_IDX: " + XParent_IDX.ToString () + "\r\n";
                s += ss + "XParent_TBL: " + XParent_TBL + "\r\n";
                s += ss + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null)
                    s += ss + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime != null)
                    s += ss + "XTime: " + XTime + "\r\n";
                // Only the XOwner line depends on this null check. The four integer lines after it
                // are inside the iopt block but are printed whatever XOwner holds.
                if (XOwner != null)
                    s += ss + "XOwner: " + XOwner + "\r\n";
                    s += ss + "XReadPrvg: " + XReadPrvg.ToString () + "\r\n";
                    s += ss + "XWritePrvg: " + XWritePrvg.ToString () + "\r\n";
                    s += ss + "XCurrent: " + XCurrent.ToString () + "\r\n";
                    s += ss + "XStatus: " + XStatus.ToString () + "\r\n";
            }
                // Text fields are printed even when null, as the label followed by nothing, and
                // are not escaped.
                s += ss + "CaseStudyCaseTag: " + CaseStudyCaseTag + "\r\n";
                s += ss + "CaseStudyCasePatient: " + CaseStudyCasePatient + "\r\n";
                s += ss + "CaseStudyCaseInDate: " + CaseStudyCaseInDate + "\r\n";
                s += ss + "CaseStudyCaseInPatDate: " + CaseStudyCaseInPatDate + "\r\n";
                s += ss + "CaseStudyCaseMRN: " + CaseStudyCaseMRN + "\r\n";
                s += ss + "CaseStudyCaseDescription: " + CaseStudyCaseDescription + "\r\n";
                s += ss + "CaseStudyCaseSickHistory: " + CaseStudyCaseSickHistory + "\r\n";
                s += ss + "CaseStudyCaseCheck: " + CaseStudyCaseCheck + "\r\n";
                s += ss + "CaseStudyCaseSymptom: " + CaseStudyCaseSymptom + "\r\n";
                s += ss + "CaseStudyCaseIdentify: " + CaseStudyCaseIdentify + "\r\n";
                s += ss + "CaseStudyCaseCureRule: " + CaseStudyCaseCureRule + "\r\n";
                s += ss + "CaseStudyCaseSelectPoint: " + CaseStudyCaseSelectPoint + "\r\n";
                s += ss + "CaseStudyCaseOperate: " + CaseStudyCaseOperate + "\r\n";
                s += ss + "CaseStudyCaseHistory: " + CaseStudyCaseHistory + "\r\n";
                s += ss + "CaseStudyCasePictureFile: " + CaseStudyCasePictureFile + "\r\n";
                s += ss + "CaseStudyCaseVideoFile: " + CaseStudyCaseVideoFile + "\r\n";
            // Each following node is separated by an extra CRLF and rendered with the same indent
            // and option, one recursive call per node.
            if (next != null)
                s += "\r\n" + next.ToString(nind, iopt);
            return s;
        }

        /// <summary>
        /// Emits one HTML paragraph per field, indented by nind non-breaking spaces. Values pass
        /// through WebUtility.HtmlEncode, and a null field yields an empty value. Unlike ToString,
        /// no bookkeeping fields are shown, and nodes follow each other without a separator.
        /// </summary>
        public string ToHTML(int nind)
        {
            string s = "";
            if (IDX <= 0) return s;
            string ss = "";
            // The indent uses &nbsp; entities because plain spaces would collapse when the HTML is
            // displayed; nind 3 gives three entities.
            for (int k = 0; k < nind; k++) ss += "&nbsp;";
            // The header paragraph links the key with an href of the form "ACAcuCaseStudyCase:12"
            // for key 12.
            s += "<P class=\"MsoNormal\"><span>" + ss + "<b>*AcuCaseStudyCase: </b></span><a href=\"ACAcuCaseStudyCase:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCaseTag: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCaseTag) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCasePatient: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCasePatient) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCaseInDate: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCaseInDate) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCaseInPatDate: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCaseInPatDate) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCaseMRN: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCaseMRN) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCaseDescription: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCaseDescription) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCaseSickHistory: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCaseSickHistory) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCaseCheck: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCaseCheck) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCaseSymptom: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCaseSymptom) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCaseIdentify: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCaseIdentify) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCaseCureRule: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCaseCureRule) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCaseSelectPoint: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCaseSelectPoint) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCaseOperate: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCaseOperate) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCaseHistory: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCaseHistory) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCasePictureFile: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCasePictureFile) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CaseStudyCaseVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudyCaseVideoFile) + "</span></P>";
            if (next != null)
                s += next.ToHTML(nind);
            return s;
        }

        /// <summary>
        /// Plain-text rendering whose header line embeds the key twice. For IDX 4 and nind 0 it
        /// reads "*AcuCaseStudyCase:&lt;&lt;4@ACAcuCaseStudyCase:4&gt;&gt;", and each field line is
        /// indented two further spaces. Nodes follow without a blank line, and a node with IDX zero
        /// or below ends the output there.
        /// </summary>
        public string ToTagString(int nind)
        {
            string s = "";
            if (IDX <= 0) return s;
            string ss = "";
            for (int k = 0; k < nind; k++) ss += " ";
            s += ss + "*AcuCaseStudyCase:<<" + IDX.ToString() + "@ACAcuCaseStudyCase:" + IDX.ToString() + ">>\r\n";
            s += ss + "  CaseStudyCaseTag: " + CaseStudyCaseTag + "\r\n";
            s += ss + "  CaseStudyCasePatient: " + CaseStudyCasePatient + "\r\n";
            s += ss + "  CaseStudyCaseInDate: " + CaseStudyCaseInDate + "\r\n";
            s += ss + "  CaseStudyCaseInPatDate: " + CaseStudyCaseInPatDate + "\r\n";
            s += ss + "  CaseStudyCaseMRN: " + CaseStudyCaseMRN + "\r\n";
            s += ss + "  CaseStudyCaseDescription: " + CaseStudyCaseDescription + "\r\n";
            s += ss + "  CaseStudyCaseSickHistory: " + CaseStudyCaseSickHistory + "\r\n";
            s += ss + "  CaseStudyCaseCheck: " + CaseStudyCaseCheck + "\r\n";
            s += ss + "  CaseStudyCaseSymptom: " + CaseStudyCaseSymptom + "\r\n";
            s += ss + "  CaseStudyCaseIdentify: " + CaseStudyCaseIdentify + "\r\n";
            s += ss + "  CaseStudyCaseCureRule: " + CaseStudyCaseCureRule + "\r\n";
            s += ss + "  CaseStudyCaseSelectPoint: " + CaseStudyCaseSelectPoint + "\r\n";
            s += ss + "  CaseStudyCaseOperate: " + CaseStudyCaseOperate + "\r\n";
            s += ss + "  CaseStudyCaseHistory: " + CaseStudyCaseHistory + "\r\n";
            s += ss + "  CaseStudyCasePictureFile: " + CaseStudyCasePictureFile + "\r\n";
            s += ss + "  CaseStudyCaseVideoFile: " + CaseStudyCaseVideoFile + "\r\n";
            if (next != null)
                s += next.ToTagString(nind);
            return s;
        }

    }
}
