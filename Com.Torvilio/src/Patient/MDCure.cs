/*
 * Holds one visit record of the Cure table and, through the next field, a singly linked chain of
 * such records that most methods walk from this object onward. The loaders run a query, fill this
 * object from the first row and append one new node per further row; the header loaders read only
 * the first eight columns and add HeaderOnly to XStatus. AddDB and EditDB send each node to the
 * CureAdd or CureEdit stored procedure on a connection of its own and store the procedure's return
 * value in IDX, while DeleteDB and CopyDB call CureDelete and CureCopy by key. The printers (XML,
 * text, HTML, tag form) recurse along next, and the text forms stop at the first node whose IDX is
 * not positive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Patient
{
    /// <summary>
    /// Each instance is one row of the Cure table and also the head of a chain linked through next;
    /// the loaders reuse the object they are called on as the first node, so a caller keeps its
    /// reference and reaches later rows through next.
    /// </summary>
    [Serializable]
    public class MDCure
    {
        /// <summary>
        /// Row key. It is filled from column 0 on load and from the stored procedure's return value
        /// after AddDB or EditDB; a value of 0 or less makes EditDB add instead of edit, makes
        /// DeleteDB stop, and makes ToString, ToHTML and ToTagString print nothing for this node.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Key of the owning record; GetDBbyPar and GetDBHeadbyPar select by it, GetDBx uses it to
        /// find sibling rows, and FindByName matches it together with ID and VisitDate.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Nullable so that a missing value can travel to and from the database as DBNull; the
        /// constructor and Init stamp it with local DateTime.Now.
        /// </summary>
        public DateTime? XCreateTime;
        /// <summary>
        /// Also stamped by the constructor and Init; the two stamps come from separate DateTime.Now
        /// calls, so they can differ by a few ticks.
        /// </summary>
        public DateTime? XTime;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Every query in this class that filters on it keeps only rows where it equals 1; new
        /// objects take their value from MDGVar.XCurrent.Current.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Set to RecordStatusEnum.Actived for new objects; the header loaders add
        /// RecordStatusEnum.HeaderOnly to the stored value, so a header-only node carries the
        /// stored status plus HeaderOnly rather than the stored status itself.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// Together with VisitDate and XParent_IDX this forms the lookup key FindByName uses, which
        /// EditDB relies on when fCheckName is set.
        /// </summary>
        public int ID;
        /// <summary>
        /// Nullable; a null value is sent as DBNull, printed as an empty string by ToXML and the
        /// text forms, and becomes an empty date literal in EditDB's lookup.
        /// </summary>
        public DateTime? VisitDate;
        /// <summary>
        /// Read back as column 10 and shown by GetDisplayStr after ID and VisitDate.
        /// </summary>
        public int Seq;
        /// <summary>
        /// The string fields from here to Note are sent as NVarChar of 128, 256 or 100 characters
        /// or as NText, depending on the field; a null field is sent as DBNull and left out of
        /// ToXML.
        /// </summary>
        public string MainApply;
        public string History;
        public string PhysicalExam;
        public string Tongue;
        public string Pulse;
        public string Allergy;
        public string ChemCheck;
        public string Symptom;
        public string CurePlan;
        public string CurrentHandle;
        public string ChineseMDDiag;
        public string WesternMDDiag;
        public string CureMethod;
        public string Drug;
        public string Future;
        public string Note;
        /// <summary>
        /// Sent and read as a plain integer; no lookup of it is made in this class.
        /// </summary>
        public int Doctor_IDX;
        /// <summary>
        /// Next record in the chain, null at the end. Loaders set it on every node but the last,
        /// and AddDB, EditDB, DeleteDB, XCopy, ResetLink, GetLast and the printers follow it from
        /// this object to the first null.
        /// </summary>
        public MDCure next;

        /// <summary>
        /// Walks the chain from this node and, for each node, passes six of the text fields
        /// (CurePlan, CurrentHandle, CureMethod, Drug, Future, Note) by reference first to
        /// Helper.RemoveLink and then to Helper.SetLink with aList; the other text fields are not
        /// passed.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (MDCure p = this; p != null; p = p.next)
            {
            // Because each field is passed by reference, SetLink receives whatever RemoveLink
            // wrote back, so the pair has to stay in this order for every field.
            Helper.RemoveLink(ref p.CurePlan);
            Helper.SetLink(ref p.CurePlan, aList);
            Helper.RemoveLink(ref p.CurrentHandle);
            Helper.SetLink(ref p.CurrentHandle, aList);
            Helper.RemoveLink(ref p.CureMethod);
            Helper.SetLink(ref p.CureMethod, aList);
            Helper.RemoveLink(ref p.Drug);
            Helper.SetLink(ref p.Drug, aList);
            Helper.RemoveLink(ref p.Future);
            Helper.SetLink(ref p.Future, aList);
            Helper.RemoveLink(ref p.Note);
            Helper.SetLink(ref p.Note, aList);
            }
        }
        
        /// <summary>
        /// Gives a new record its defaults: both timestamps from the local clock, read and write
        /// values and the XCurrent value from MDGVar, and status Actived. The loaders create extra
        /// nodes through here, so any field a query does not read keeps these defaults.
        /// </summary>
        public MDCure()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Applies the same defaults as the constructor to an existing object, overwriting
        /// timestamps, privilege values, XCurrent and status; IDX, the visit fields and next are
        /// left as they were.
        /// </summary>
        public void Init()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Builds an XML fragment with one MDCure element per node, the values as single-quoted
        /// attributes of an MDCuretop child. sTag, when neither null nor empty, wraps the output;
        /// iHead above 0 adds the header fields; iOne equal to 0 appends the rest of the chain.
        /// Example: sTag "L", iOne 0 and two nodes give "&lt;L&gt; &lt;MDCure&gt; &lt;MDCuretop
        /// .../&gt;&lt;/MDCure&gt;  &lt;MDCure&gt; ... &lt;/MDCure&gt; &lt;/L&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string strx = "";
            // Null and empty tags both mean no wrapper; the recursive call below depends on this
            // to suppress it.
            if (sTag != "" && sTag != null)
            {
                strx += "<" + sTag + "> ";
            }
            strx += "<MDCure> ";
            strx += "<MDCuretop ";
            // IDX is written even when iHead is 0, so the element can still be matched to its row.
            strx += "IDX='" + IDX.ToString() + "' ";
            // Header attributes are written only on request, and XCreateTime and XTime are also
            // skipped when null.
            if (iHead > 0)
            {
                strx += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                if (XCreateTime != null) strx += "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null) strx += "XTime='" + XTime.ToString() + "' ";
                strx += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                strx += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                strx += "XCurrent='" + XCurrent.ToString() + "' ";
                strx += "XStatus='" + XStatus.ToString() + "' ";
            }
            strx += "ID='" + ID.ToString() + "' ";
            // VisitDate is written even when null; a null nullable converts to an empty string,
            // giving VisitDate=''.
            strx += "VisitDate='" + VisitDate.ToString() + "' ";
            strx += "Seq='" + Seq.ToString() + "' ";
            // SecurityElement.Escape replaces the five XML special characters, including the
            // apostrophe, so text containing ' cannot end the single-quoted attribute early.
            if (MainApply != null) strx += "MainApply='" + System.Security.SecurityElement.Escape(MainApply) + "' ";
            if (History != null) strx += "History='" + System.Security.SecurityElement.Escape(History) + "' ";
            if (PhysicalExam != null) strx += "PhysicalExam='" + System.Security.SecurityElement.Escape(PhysicalExam) + "' ";
            if (Tongue != null) strx += "Tongue='" + System.Security.SecurityElement.Escape(Tongue) + "' ";
            if (Pulse != null) strx += "Pulse='" + System.Security.SecurityElement.Escape(Pulse) + "' ";
            if (Allergy != null) strx += "Allergy='" + System.Security.SecurityElement.Escape(Allergy) + "' ";
            if (ChemCheck != null) strx += "ChemCheck='" + System.Security.SecurityElement.Escape(ChemCheck) + "' ";
            if (Symptom != null) strx += "Symptom='" + System.Security.SecurityElement.Escape(Symptom) + "' ";
            if (CurePlan != null) strx += "CurePlan='" + System.Security.SecurityElement.Escape(CurePlan) + "' ";
            if (CurrentHandle != null) strx += "CurrentHandle='" + System.Security.SecurityElement.Escape(CurrentHandle) + "' ";
            if (ChineseMDDiag != null) strx += "ChineseMDDiag='" + System.Security.SecurityElement.Escape(ChineseMDDiag) + "' ";
            if (WesternMDDiag != null) strx += "WesternMDDiag='" + System.Security.SecurityElement.Escape(WesternMDDiag) + "' ";
            if (CureMethod != null) strx += "CureMethod='" + System.Security.SecurityElement.Escape(CureMethod) + "' ";
            if (Drug != null) strx += "Drug='" + System.Security.SecurityElement.Escape(Drug) + "' ";
            if (Future != null) strx += "Future='" + System.Security.SecurityElement.Escape(Future) + "' ";
            if (Note != null) strx += "Note='" + System.Security.SecurityElement.Escape(Note) + "' ";
            strx += "Doctor_IDX='" + Doctor_IDX.ToString() + "' ";
            strx += "/>";
            strx += "</MDCure> ";
            // The recursive call passes an empty tag, so the wrapper appears once around the whole
            // chain rather than around each node; iOne stays 0 on the way down, so every later
            // node recurses too.
            if (iOne == 0 && next != null)
                strx = strx + " " + next.ToXML(iOne, "", iHead);

            if (sTag != "" && sTag != null)
            {
                strx += "</" + sTag + "> ";
            }

            return strx;
        }

        /// <summary>
        /// Inserts every node of the chain through the CureAdd stored procedure and stores each
        /// procedure's return value in that node's IDX. It returns the first positive return value
        /// seen: if the procedure returns 12 and then 13 the result is 12; if it returns 0 and then
        /// 7 the result is 7.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName )
        {
            int iAns = 0;
            int iAnsHead = 0;
            string strDebug = "";
            for (MDCure aCure = this; aCure != null; aCure = aCure.next)
            {
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myAdd = new SqlCommand("CureAdd", myConnection);
                myAdd.CommandType = CommandType.StoredProcedure;
                // The ReturnValue parameter carries the procedure's RETURN value, which becomes
                // the new key; it is filled only once ExecuteNonQuery has completed.
                SqlParameter paramRVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                paramRVal.Direction = ParameterDirection.ReturnValue;
                myAdd.Parameters.Add(paramRVal);
                SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                paramXParent_IDX.Value = aCure.XParent_IDX;
                myAdd.Parameters.Add(paramXParent_IDX);
                SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                // A null nullable has to be sent as DBNull.Value; the same pattern repeats for
                // every nullable date and string below.
                if (aCure.XCreateTime == null) paramXCreateTime.Value = DBNull.Value;
                else paramXCreateTime.Value = aCure.XCreateTime;
                myAdd.Parameters.Add(paramXCreateTime);
                SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (aCure.XTime == null) paramXTime.Value = DBNull.Value;
                else paramXTime.Value = aCure.XTime;
                myAdd.Parameters.Add(paramXTime);
                SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                paramXReadPrvg.Value = aCure.XReadPrvg;
                myAdd.Parameters.Add(paramXReadPrvg);
                SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                paramXWritePrvg.Value = aCure.XWritePrvg;
                myAdd.Parameters.Add(paramXWritePrvg);
                SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                paramXCurrent.Value = aCure.XCurrent;
                myAdd.Parameters.Add(paramXCurrent);
                SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                paramXStatus.Value = aCure.XStatus;
                myAdd.Parameters.Add(paramXStatus);
                SqlParameter paramID = new SqlParameter("@ID", SqlDbType.Int, 4);
                paramID.Value = aCure.ID;
                myAdd.Parameters.Add(paramID);
                SqlParameter paramVisitDate = new SqlParameter("@VisitDate", SqlDbType.DateTime, 8);
                if (aCure.VisitDate == null) paramVisitDate.Value = DBNull.Value;
                else paramVisitDate.Value = aCure.VisitDate;
                myAdd.Parameters.Add(paramVisitDate);
                SqlParameter paramSeq = new SqlParameter("@Seq", SqlDbType.Int, 4);
                paramSeq.Value = aCure.Seq;
                myAdd.Parameters.Add(paramSeq);
                // Size 128 is the length declared for this NVarChar parameter; the NText
                // parameters below are declared without a size.
                SqlParameter paramMainApply = new SqlParameter("@MainApply", SqlDbType.NVarChar, 128);
                if (aCure.MainApply == null) paramMainApply.Value = DBNull.Value;
                else paramMainApply.Value = aCure.MainApply;
                myAdd.Parameters.Add(paramMainApply);
                SqlParameter paramHistory = new SqlParameter("@History", SqlDbType.NText);
                if (aCure.History == null) paramHistory.Value = DBNull.Value;
                else paramHistory.Value = aCure.History;
                myAdd.Parameters.Add(paramHistory);
                SqlParameter paramPhysicalExam = new SqlParameter("@PhysicalExam", SqlDbType.NText);
                if (aCure.PhysicalExam == null) paramPhysicalExam.Value = DBNull.Value;
                else paramPhysicalExam.Value = aCure.PhysicalExam;
                myAdd.Parameters.Add(paramPhysicalExam);
                SqlParameter paramTongue = new SqlParameter("@Tongue", SqlDbType.NVarChar, 128);
                if (aCure.Tongue == null) paramTongue.Value = DBNull.Value;
                else paramTongue.Value = aCure.Tongue;
                myAdd.Parameters.Add(paramTongue);
                SqlParameter paramPulse = new SqlParameter("@Pulse", SqlDbType.NVarChar, 128);
                if (aCure.Pulse == null) paramPulse.Value = DBNull.Value;
                else paramPulse.Value = aCure.Pulse;
                myAdd.Parameters.Add(paramPulse);
                SqlParameter paramAllergy = new SqlParameter("@Allergy", SqlDbType.NVarChar, 256);
                if (aCure.Allergy == null) paramAllergy.Value = DBNull.Value;
                else paramAllergy.Value = aCure.Allergy;
                myAdd.Parameters.Add(paramAllergy);
                SqlParameter paramChemCheck = new SqlParameter("@ChemCheck", SqlDbType.NText);
                if (aCure.ChemCheck == null) paramChemCheck.Value = DBNull.Value;
                else paramChemCheck.Value = aCure.ChemCheck;
                myAdd.Parameters.Add(paramChemCheck);
                SqlParameter paramSymptom = new SqlParameter("@Symptom", SqlDbType.NVarChar, 100);
                if (aCure.Symptom == null) paramSymptom.Value = DBNull.Value;
                else paramSymptom.Value = aCure.Symptom;
                myAdd.Parameters.Add(paramSymptom);
                SqlParameter paramCurePlan = new SqlParameter("@CurePlan", SqlDbType.NVarChar, 256);
                if (aCure.CurePlan == null) paramCurePlan.Value = DBNull.Value;
                else paramCurePlan.Value = aCure.CurePlan;
                myAdd.Parameters.Add(paramCurePlan);
                SqlParameter paramCurrentHandle = new SqlParameter("@CurrentHandle", SqlDbType.NVarChar, 256);
                if (aCure.CurrentHandle == null) paramCurrentHandle.Value = DBNull.Value;
                else paramCurrentHandle.Value = aCure.CurrentHandle;
                myAdd.Parameters.Add(paramCurrentHandle);
                SqlParameter paramChineseMDDiag = new SqlParameter("@ChineseMDDiag", SqlDbType.NVarChar, 128);
                if (aCure.ChineseMDDiag == null) paramChineseMDDiag.Value = DBNull.Value;
                else paramChineseMDDiag.Value = aCure.ChineseMDDiag;
                myAdd.Parameters.Add(paramChineseMDDiag);
                SqlParameter paramWesternMDDiag = new SqlParameter("@WesternMDDiag", SqlDbType.NVarChar, 128);
                if (aCure.WesternMDDiag == null) paramWesternMDDiag.Value = DBNull.Value;
                else paramWesternMDDiag.Value = aCure.WesternMDDiag;
                myAdd.Parameters.Add(paramWesternMDDiag);
                SqlParameter paramCureMethod = new SqlParameter("@CureMethod", SqlDbType.NVarChar, 128);
                if (aCure.CureMethod == null) paramCureMethod.Value = DBNull.Value;
                else paramCureMethod.Value = aCure.CureMethod;
                myAdd.Parameters.Add(paramCureMethod);
                SqlParameter paramDrug = new SqlParameter("@Drug", SqlDbType.NText);
                if (aCure.Drug == null) paramDrug.Value = DBNull.Value;
                else paramDrug.Value = aCure.Drug;
                myAdd.Parameters.Add(paramDrug);
                SqlParameter paramFuture = new SqlParameter("@Future", SqlDbType.NVarChar, 128);
                if (aCure.Future == null) paramFuture.Value = DBNull.Value;
                else paramFuture.Value = aCure.Future;
                myAdd.Parameters.Add(paramFuture);
                SqlParameter paramNote = new SqlParameter("@Note", SqlDbType.NText);
                if (aCure.Note == null) paramNote.Value = DBNull.Value;
                else paramNote.Value = aCure.Note;
                myAdd.Parameters.Add(paramNote);
                SqlParameter paramDoctor_IDX = new SqlParameter("@Doctor_IDX", SqlDbType.Int, 4);
                paramDoctor_IDX.Value = aCure.Doctor_IDX;
                myAdd.Parameters.Add(paramDoctor_IDX);
                // The connection is opened just before execution and closed right after, so each
                // node runs in its own connection and statement; no transaction ties the nodes
                // together, and an exception partway leaves the earlier inserts in place.
                myConnection.Open();
                myAdd.ExecuteNonQuery();
                myConnection.Close();
                // The cast expects the procedure to return an integer; storing it in IDX lets
                // later EditDB or DeleteDB calls on this chain address the new row.
                iAns = (int)paramRVal.Value;
                aCure.IDX = iAns;
                if (fChild)
                {
                }
                // Keeps the first positive key; later nodes cannot replace it.
                if (!(iAnsHead > 0)) iAnsHead = iAns;
            }
            return iAnsHead;
        }

        /// <summary>
        /// Asks the CureCopy stored procedure to copy the row with key iIDX, passing iCurrent and
        /// iStatus as its XCurrent and XStatus, and returns the procedure's return value. It reads
        /// neither this object's fields nor its chain. An iIDX of 0 or less returns 0 at once
        /// without opening a connection.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (!(iIDX > 0)) return 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myAdd = new SqlCommand("CureCopy", myConnection);
            myAdd.CommandType = CommandType.StoredProcedure;
            SqlParameter paramRVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            paramRVal.Direction = ParameterDirection.ReturnValue;
            myAdd.Parameters.Add(paramRVal);

            SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            paramIDX.Value = iIDX;
            myAdd.Parameters.Add(paramIDX);
            SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            paramXCurrent.Value = iCurrent;
            myAdd.Parameters.Add(paramXCurrent);
            SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            paramXStatus.Value = iStatus;
            myAdd.Parameters.Add(paramXStatus);
            myConnection.Open();
            myAdd.ExecuteNonQuery();
            // The return value is read here before closing; that works because the parameter is
            // already filled once ExecuteNonQuery returns.
            int iAns = (int)paramRVal.Value;
            myConnection.Close();
            return iAns;
        }

        /// <summary>
        /// Returns the IDX of a current row whose XParent_IDX, ID and VisitDate match, or 0 when
        /// none does, because the probe object's IDX starts at 0 and only a row that is read
        /// changes it. If several rows match, the first one returned wins. sDate is compared as
        /// text against VisitDate, so it must be in a form the server can convert to a date.
        /// </summary>
        public int FindByName(string connStr, int ID, string sDate, int iParent )
        {
            // Single quotes in sDate are doubled so the value stays inside the quoted literal; a
            // null sDate becomes an empty literal.
            string strq = "SELECT * from [Cure] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND [ID] = " + ID.ToString() + " AND [VisitDate] = '" + (sDate ?? "").Replace("'", "''") + "'";
            // A separate probe object is filled, so the lookup does not overwrite this object's
            // fields or chain.
            MDCure aFind = new MDCure();
            aFind.GetDBbySql(connStr, strq, 0, -1);
            return aFind.IDX;
        }

        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            MDCure aCure = this;
            int iAns = 0;
            int iAnsHead = 0;
            string strDebug = "";
            for (; aCure != null; aCure = aCure.next)
            {
                // This overwrites any IDX the node already had, including with 0 when no match is
                // found, which turns an edit into an add. VisitDate.ToString() uses the current
                // culture's date format and yields an empty string for null.
                if (fCheckName) aCure.IDX = FindByName(connStr, aCure.ID, aCure.VisitDate.ToString(), aCure.XParent_IDX);
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection1 = new SqlConnection(connStr);
                // strDebug holds the procedure name, CureAdd by default and CureEdit for a known
                // key; the same string serves as command text and appears in the log line at the
                // end.
                strDebug = "CureAdd";
                if (aCure.IDX > 0) strDebug = "CureEdit";
                SqlCommand myAdd = new SqlCommand(strDebug, myConnection1);
                myAdd.CommandType = CommandType.StoredProcedure;
                SqlParameter paramRVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                paramRVal.Direction = ParameterDirection.ReturnValue;
                myAdd.Parameters.Add(paramRVal);
                SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                paramXParent_IDX.Value = aCure.XParent_IDX;
                myAdd.Parameters.Add(paramXParent_IDX);
                SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (aCure.XCreateTime == null) paramXCreateTime.Value = DBNull.Value;
                else paramXCreateTime.Value = aCure.XCreateTime;
                myAdd.Parameters.Add(paramXCreateTime);
                SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (aCure.XTime == null) paramXTime.Value = DBNull.Value;
                else paramXTime.Value = aCure.XTime;
                myAdd.Parameters.Add(paramXTime);
                SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                paramXReadPrvg.Value = aCure.XReadPrvg;
                myAdd.Parameters.Add(paramXReadPrvg);
                SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                paramXWritePrvg.Value = aCure.XWritePrvg;
                myAdd.Parameters.Add(paramXWritePrvg);
                SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                paramXCurrent.Value = aCure.XCurrent;
                myAdd.Parameters.Add(paramXCurrent);
                SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                paramXStatus.Value = aCure.XStatus;
                myAdd.Parameters.Add(paramXStatus);
                SqlParameter paramID = new SqlParameter("@ID", SqlDbType.Int, 4);
                paramID.Value = aCure.ID;
                myAdd.Parameters.Add(paramID);
                SqlParameter paramVisitDate = new SqlParameter("@VisitDate", SqlDbType.DateTime, 8);
                if (aCure.VisitDate == null) paramVisitDate.Value = DBNull.Value;
                else paramVisitDate.Value = aCure.VisitDate;
                myAdd.Parameters.Add(paramVisitDate);
                SqlParameter paramSeq = new SqlParameter("@Seq", SqlDbType.Int, 4);
                paramSeq.Value = aCure.Seq;
                myAdd.Parameters.Add(paramSeq);
                SqlParameter paramMainApply = new SqlParameter("@MainApply", SqlDbType.NVarChar, 128);
                if (aCure.MainApply == null) paramMainApply.Value = DBNull.Value;
                else paramMainApply.Value = aCure.MainApply;
                myAdd.Parameters.Add(paramMainApply);
                SqlParameter paramHistory = new SqlParameter("@History", SqlDbType.NText);
                if (aCure.History == null) paramHistory.Value = DBNull.Value;
                else paramHistory.Value = aCure.History;
                myAdd.Parameters.Add(paramHistory);
                SqlParameter paramPhysicalExam = new SqlParameter("@PhysicalExam", SqlDbType.NText);
                if (aCure.PhysicalExam == null) paramPhysicalExam.Value = DBNull.Value;
                else paramPhysicalExam.Value = aCure.PhysicalExam;
                myAdd.Parameters.Add(paramPhysicalExam);
                SqlParameter paramTongue = new SqlParameter("@Tongue", SqlDbType.NVarChar, 128);
                if (aCure.Tongue == null) paramTongue.Value = DBNull.Value;
                else paramTongue.Value = aCure.Tongue;
                myAdd.Parameters.Add(paramTongue);
                SqlParameter paramPulse = new SqlParameter("@Pulse", SqlDbType.NVarChar, 128);
                if (aCure.Pulse == null) paramPulse.Value = DBNull.Value;
                else paramPulse.Value = aCure.Pulse;
                myAdd.Parameters.Add(paramPulse);
                SqlParameter paramAllergy = new SqlParameter("@Allergy", SqlDbType.NVarChar, 256);
                if (aCure.Allergy == null) paramAllergy.Value = DBNull.Value;
                else paramAllergy.Value = aCure.Allergy;
                myAdd.Parameters.Add(paramAllergy);
                SqlParameter paramChemCheck = new SqlParameter("@ChemCheck", SqlDbType.NText);
                if (aCure.ChemCheck == null) paramChemCheck.Value = DBNull.Value;
                else paramChemCheck.Value = aCure.ChemCheck;
                myAdd.Parameters.Add(paramChemCheck);
                SqlParameter paramSymptom = new SqlParameter("@Symptom", SqlDbType.NVarChar, 100);
                if (aCure.Symptom == null) paramSymptom.Value = DBNull.Value;
                else paramSymptom.Value = aCure.Symptom;
                myAdd.Parameters.Add(paramSymptom);
                SqlParameter paramCurePlan = new SqlParameter("@CurePlan", SqlDbType.NVarChar, 256);
                if (aCure.CurePlan == null) paramCurePlan.Value = DBNull.Value;
                else paramCurePlan.Value = aCure.CurePlan;
                myAdd.Parameters.Add(paramCurePlan);
                SqlParameter paramCurrentHandle = new SqlParameter("@CurrentHandle", SqlDbType.NVarChar, 256);
                if (aCure.CurrentHandle == null) paramCurrentHandle.Value = DBNull.Value;
                else paramCurrentHandle.Value = aCure.CurrentHandle;
                myAdd.Parameters.Add(paramCurrentHandle);
                SqlParameter paramChineseMDDiag = new SqlParameter("@ChineseMDDiag", SqlDbType.NVarChar, 128);
                if (aCure.ChineseMDDiag == null) paramChineseMDDiag.Value = DBNull.Value;
                else paramChineseMDDiag.Value = aCure.ChineseMDDiag;
                myAdd.Parameters.Add(paramChineseMDDiag);
                SqlParameter paramWesternMDDiag = new SqlParameter("@WesternMDDiag", SqlDbType.NVarChar, 128);
                if (aCure.WesternMDDiag == null) paramWesternMDDiag.Value = DBNull.Value;
                else paramWesternMDDiag.Value = aCure.WesternMDDiag;
                myAdd.Parameters.Add(paramWesternMDDiag);
                SqlParameter paramCureMethod = new SqlParameter("@CureMethod", SqlDbType.NVarChar, 128);
                if (aCure.CureMethod == null) paramCureMethod.Value = DBNull.Value;
                else paramCureMethod.Value = aCure.CureMethod;
                myAdd.Parameters.Add(paramCureMethod);
                SqlParameter paramDrug = new SqlParameter("@Drug", SqlDbType.NText);
                if (aCure.Drug == null) paramDrug.Value = DBNull.Value;
                else paramDrug.Value = aCure.Drug;
                myAdd.Parameters.Add(paramDrug);
                SqlParameter paramFuture = new SqlParameter("@Future", SqlDbType.NVarChar, 128);
                if (aCure.Future == null) paramFuture.Value = DBNull.Value;
                else paramFuture.Value = aCure.Future;
                myAdd.Parameters.Add(paramFuture);
                SqlParameter paramNote = new SqlParameter("@Note", SqlDbType.NText);
                if (aCure.Note == null) paramNote.Value = DBNull.Value;
                else paramNote.Value = aCure.Note;
                myAdd.Parameters.Add(paramNote);
                SqlParameter paramDoctor_IDX = new SqlParameter("@Doctor_IDX", SqlDbType.Int, 4);
                paramDoctor_IDX.Value = aCure.Doctor_IDX;
                myAdd.Parameters.Add(paramDoctor_IDX);
                // Only CureEdit receives @IDX; CureAdd gets the same parameter list without it, so
                // both procedures have to accept the shared list.
                if (aCure.IDX > 0)
                {
                    SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    paramIDX.Value = aCure.IDX;
                    myAdd.Parameters.Add(paramIDX);
                }
                myConnection1.Open();
                myAdd.ExecuteNonQuery();
                myConnection1.Close();
                iAns = (int)paramRVal.Value;
                if (fChild)
                {
                }
                if (!(iAnsHead > 0)) iAnsHead = iAns;
                aCure.IDX = iAns;
            }
            // The log line shows the head node's ID and VisitDate, the procedure name chosen for
            // the last node, and the first positive key.
            Console.WriteLine("MDCure {0} {1} {2} => {3}", strDebug, ID, VisitDate, iAnsHead);
            return iAnsHead;
        }

        /// <summary>
        /// Calls CureDelete for each node of the chain in order, one connection each. At the first
        /// node whose IDX is 0 or less it returns 0, after the earlier nodes have already been
        /// deleted; if every node has a positive IDX it returns 1.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (MDCure aCure = this; aCure != null; aCure = aCure.next)
            {
                if (fChild)
                {
                }
                // Example: for a chain with IDX 5, 0, 9, row 5 is deleted, the loop returns 0 at
                // the second node, and row 9 is untouched.
                if (!(aCure.IDX > 0)) return 0;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myAdd = new SqlCommand("CureDelete", myConnection);
                myAdd.CommandType = CommandType.StoredProcedure;
                SqlParameter paramRVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                paramRVal.Direction = ParameterDirection.ReturnValue;
                myAdd.Parameters.Add(paramRVal);
                SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                paramIDX.Value = aCure.IDX;
                myAdd.Parameters.Add(paramIDX);
                myConnection.Open();
                myAdd.ExecuteNonQuery();
                myConnection.Close();
            }
            return 1;
        }

        /// <summary>
        /// Builds a short label for the current row with key iID: the key itself, then ID,
        /// VisitDate and Seq, each after " : " and each skipped when null. Example: iID 5, ID 3 and
        /// Seq 2 give "5 : 3 : &lt;date&gt; : 2"; with no matching current row only "5" is
        /// returned. It reads from the database and not from this object's fields.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string sAns = iID.ToString();
            // Unlike GetDB, this query keeps only rows whose XCurrent is 1.
            string myQuery = "SELECT ID,VisitDate,Seq FROM Cure WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader;
            myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                // Ordinals 0 to 2 follow this SELECT list of ID, VisitDate and Seq, not the
                // table's column order.
                if (!myReader.IsDBNull(0)) sAns += " : " + myReader.GetInt32(0).ToString();
                if (!myReader.IsDBNull(1)) sAns += " : " + myReader.GetDateTime(1).ToString();
                if (!myReader.IsDBNull(2)) sAns += " : " + myReader.GetInt32(2).ToString();
            }
            // always call Close when done reading.
            myReader.Close();
            // Close the connection when done with it.
            myConnection.Close();
            return sAns;
        }

        /// <summary>
        /// Loads the row with key iID into this object whatever its XCurrent; with no matching row
        /// this object is left unchanged. The result is 1 in both cases, so it does not report
        /// whether a row was found.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM Cure WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads the row with key iID together with every other row sharing its XParent_IDX,
        /// without filtering on XCurrent. UNION ALL joins the two selects, and the IDX != iID
        /// condition keeps the row itself from appearing twice. Example: if rows 4, 7 and 9 share a
        /// parent, iID 7 yields rows 7, 4 and 9 in one chain.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM Cure WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM Cure WHERE XPARENT_IDX IN " +
                " (SELECT XPARENT_IDX FROM Cure WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads every current row whose XParent_IDX equals iPar into this object and the nodes
        /// chained after it.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from Cure where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Runs a query whose columns come back in the Cure table's order and fills the chain: the
        /// first row goes into this object, each further row into a new MDCure linked after the
        /// previous one. Columns are read by position 0 to 27, so a query with different or
        /// reordered columns fills the wrong fields or throws on a type mismatch. A null column
        /// leaves that field at its previous or default value. With no rows, this object and its
        /// next are untouched.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            MDCure aCure;
            MDCure aP = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader;
            myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read())
            {
                // iFirst counts rows read; only the first reuses this object, so a caller holding
                // it sees the first row without following next.
                if (iFirst == 0) aCure = this;
                else aCure = new MDCure();
                iFirst++;
                // Linking happens before the fields are filled; aP is always the node filled in
                // the previous pass.
                if (aP != null) aP.next = aCure;

                if (!myReader.IsDBNull(0)) aCure.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aCure.XParent_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aCure.XCreateTime = myReader.GetDateTime(2);
                if (!myReader.IsDBNull(3)) aCure.XTime = myReader.GetDateTime(3);
                if (!myReader.IsDBNull(4)) aCure.XReadPrvg = myReader.GetInt32(4);
                if (!myReader.IsDBNull(5)) aCure.XWritePrvg = myReader.GetInt32(5);
                if (!myReader.IsDBNull(6)) aCure.XCurrent = myReader.GetInt32(6);
                if (!myReader.IsDBNull(7)) aCure.XStatus = myReader.GetInt32(7);
                if (!myReader.IsDBNull(8)) aCure.ID = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) aCure.VisitDate = myReader.GetDateTime(9);
                if (!myReader.IsDBNull(10)) aCure.Seq = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) aCure.MainApply = myReader.GetString(11);
                if (!myReader.IsDBNull(12)) aCure.History = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) aCure.PhysicalExam = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) aCure.Tongue = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) aCure.Pulse = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) aCure.Allergy = myReader.GetString(16);
                if (!myReader.IsDBNull(17)) aCure.ChemCheck = myReader.GetString(17);
                if (!myReader.IsDBNull(18)) aCure.Symptom = myReader.GetString(18);
                if (!myReader.IsDBNull(19)) aCure.CurePlan = myReader.GetString(19);
                if (!myReader.IsDBNull(20)) aCure.CurrentHandle = myReader.GetString(20);
                if (!myReader.IsDBNull(21)) aCure.ChineseMDDiag = myReader.GetString(21);
                if (!myReader.IsDBNull(22)) aCure.WesternMDDiag = myReader.GetString(22);
                if (!myReader.IsDBNull(23)) aCure.CureMethod = myReader.GetString(23);
                if (!myReader.IsDBNull(24)) aCure.Drug = myReader.GetString(24);
                if (!myReader.IsDBNull(25)) aCure.Future = myReader.GetString(25);
                if (!myReader.IsDBNull(26)) aCure.Note = myReader.GetString(26);
                if (!myReader.IsDBNull(27)) aCure.Doctor_IDX = myReader.GetInt32(27);
                aP = aCure;
            }
            // always call Close when done reading.
            myReader.Close();
            // Close the connection when done with it.
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Returns the eight header columns in the order the header loaders read them, ready to be
        /// placed in a caller's SELECT list; GetDBHeadbySqlX puts the same list in place of
        /// $HEADFIELDS.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "Cure.IDX,Cure.XParent_IDX,Cure.XCreateTime,Cure.XTime,Cure.XReadPrvg,Cure.XWritePrvg,Cure.XCurrent,Cure.XStatus";
        }

        /// <summary>
        /// Loads only the header fields of the row with key iID into this object; ID, VisitDate and
        /// the text fields stay as they were.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT Cure.IDX,Cure.XParent_IDX,Cure.XCreateTime,Cure.XTime,Cure.XReadPrvg,Cure.XWritePrvg,Cure.XCurrent,Cure.XStatus FROM Cure WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads the header fields of every current row under parent iPar, one node per row.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT Cure.IDX,Cure.XParent_IDX,Cure.XCreateTime,Cure.XTime,Cure.XReadPrvg,Cure.XWritePrvg,Cure.XCurrent,Cure.XStatus from Cure where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// sFilter is appended right after "from Cure " and followed by " AND Cure.XCurrent = 1",
        /// so it must open the WHERE clause itself. Example: sFilter "WHERE Cure.ID = 4" gives "...
        /// from Cure WHERE Cure.ID = 4 AND Cure.XCurrent = 1". A null or empty filter selects all
        /// current rows.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT Cure.IDX,Cure.XParent_IDX,Cure.XCreateTime,Cure.XTime,Cure.XReadPrvg,Cure.XWritePrvg,Cure.XCurrent,Cure.XStatus from Cure ";
            if (sFilter != null && sFilter != "") myQuery += sFilter + " AND Cure.XCurrent = 1";
            else myQuery += " WHERE Cure.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Unlike GetDBHeadbyFilter, this query already contains WHERE XCurrent = 1, so sFilter
        /// must continue the clause with a connective such as AND. Example: IsDistinct true, nMax
        /// 10 and sFilter "AND Cure.ID = 4" give "SELECT  DISTINCT TOP 10 &lt;head fields&gt; from
        /// Cure WHERE XCurrent = 1 AND Cure.ID = 4 AND Cure.XCurrent = 1". An nMax of 0 or less
        /// adds no TOP limit.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery += " TOP " + nMax.ToString();
            myQuery += " Cure.IDX,Cure.XParent_IDX,Cure.XCreateTime,Cure.XTime,Cure.XReadPrvg,Cure.XWritePrvg,Cure.XCurrent,Cure.XStatus from Cure ";
            myQuery += "WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "") myQuery += sFilter + " AND Cure.XCurrent = 1";
            else myQuery += " AND Cure.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Lets a caller write its own query with the token $HEADFIELDS where the header column
        /// list belongs; every occurrence is replaced before the query runs. Example: "SELECT
        /// $HEADFIELDS FROM Cure WHERE ID = 4" becomes "SELECT Cure.IDX,...,Cure.XStatus FROM Cure
        /// WHERE ID = 4". The header columns must come first, because GetDBHeadbySql reads ordinals
        /// 0 to 7.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", "Cure.IDX,Cure.XParent_IDX,Cure.XCreateTime,Cure.XTime,Cure.XReadPrvg,Cure.XWritePrvg,Cure.XCurrent,Cure.XStatus");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Fills the chain the same way as GetDBbySql but reads only ordinals 0 to 7, so the query
        /// must list IDX, XParent_IDX, XCreateTime, XTime, XReadPrvg, XWritePrvg, XCurrent and
        /// XStatus first and in that order. New nodes keep constructor defaults for all other
        /// fields, and this object keeps its own.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            MDCure aCure;
            MDCure aP = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader;
            myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read())
            {
                if (iFirst == 0) aCure = this;
                else aCure = new MDCure();
                iFirst++;
                if (aP != null) aP.next = aCure;

                if (!myReader.IsDBNull(0)) aCure.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aCure.XParent_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aCure.XCreateTime = myReader.GetDateTime(2);
                if (!myReader.IsDBNull(3)) aCure.XTime = myReader.GetDateTime(3);
                if (!myReader.IsDBNull(4)) aCure.XReadPrvg = myReader.GetInt32(4);
                if (!myReader.IsDBNull(5)) aCure.XWritePrvg = myReader.GetInt32(5);
                if (!myReader.IsDBNull(6)) aCure.XCurrent = myReader.GetInt32(6);
                // Adding HeaderOnly to the stored status marks the node as partly loaded; a full
                // load through GetDBbySql stores the plain value.
                if (!myReader.IsDBNull(7)) aCure.XStatus = myReader.GetInt32(7) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                aP = aCure;
            }
            // always call Close when done reading.
            myReader.Close();
            // Close the connection when done with it.
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Same as the header loader above, and also adds each filled node, this object included,
        /// to aList in row order; the list and the chain hold the same objects.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
        {
            MDCure aCure;
            MDCure aP = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader;
            myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read())
            {
                if (iFirst == 0) aCure = this;
                else aCure = new MDCure();
                iFirst++;
                if (aP != null) aP.next = aCure;

                if (!myReader.IsDBNull(0)) aCure.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aCure.XParent_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aCure.XCreateTime = myReader.GetDateTime(2);
                if (!myReader.IsDBNull(3)) aCure.XTime = myReader.GetDateTime(3);
                if (!myReader.IsDBNull(4)) aCure.XReadPrvg = myReader.GetInt32(4);
                if (!myReader.IsDBNull(5)) aCure.XWritePrvg = myReader.GetInt32(5);
                if (!myReader.IsDBNull(6)) aCure.XCurrent = myReader.GetInt32(6);
                if (!myReader.IsDBNull(7)) aCure.XStatus = myReader.GetInt32(7) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                aList.Add(aCure);
                aP = aCure;
            }
            // always call Close when done reading.
            myReader.Close();
            // Close the connection when done with it.
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Full-row version of the list-filling loader: the same column-order rule as GetDBbySql
        /// applies, and every filled node is both linked through next and added to aList.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
        {
            MDCure aCure;
            MDCure aP = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader;
            myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read())
            {
                if (iFirst == 0) aCure = this;
                else aCure = new MDCure();
                iFirst++;
                if (aP != null) aP.next = aCure;

                if (!myReader.IsDBNull(0)) aCure.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aCure.XParent_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aCure.XCreateTime = myReader.GetDateTime(2);
                if (!myReader.IsDBNull(3)) aCure.XTime = myReader.GetDateTime(3);
                if (!myReader.IsDBNull(4)) aCure.XReadPrvg = myReader.GetInt32(4);
                if (!myReader.IsDBNull(5)) aCure.XWritePrvg = myReader.GetInt32(5);
                if (!myReader.IsDBNull(6)) aCure.XCurrent = myReader.GetInt32(6);
                if (!myReader.IsDBNull(7)) aCure.XStatus = myReader.GetInt32(7);
                if (!myReader.IsDBNull(8)) aCure.ID = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) aCure.VisitDate = myReader.GetDateTime(9);
                if (!myReader.IsDBNull(10)) aCure.Seq = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) aCure.MainApply = myReader.GetString(11);
                if (!myReader.IsDBNull(12)) aCure.History = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) aCure.PhysicalExam = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) aCure.Tongue = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) aCure.Pulse = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) aCure.Allergy = myReader.GetString(16);
                if (!myReader.IsDBNull(17)) aCure.ChemCheck = myReader.GetString(17);
                if (!myReader.IsDBNull(18)) aCure.Symptom = myReader.GetString(18);
                if (!myReader.IsDBNull(19)) aCure.CurePlan = myReader.GetString(19);
                if (!myReader.IsDBNull(20)) aCure.CurrentHandle = myReader.GetString(20);
                if (!myReader.IsDBNull(21)) aCure.ChineseMDDiag = myReader.GetString(21);
                if (!myReader.IsDBNull(22)) aCure.WesternMDDiag = myReader.GetString(22);
                if (!myReader.IsDBNull(23)) aCure.CureMethod = myReader.GetString(23);
                if (!myReader.IsDBNull(24)) aCure.Drug = myReader.GetString(24);
                if (!myReader.IsDBNull(25)) aCure.Future = myReader.GetString(25);
                if (!myReader.IsDBNull(26)) aCure.Note = myReader.GetString(26);
                if (!myReader.IsDBNull(27)) aCure.Doctor_IDX = myReader.GetInt32(27);
                aList.Add(aCure);
                aP = aCure;
            }
            // always call Close when done reading.
            myReader.Close();
            // Close the connection when done with it.
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Returns the last node of the chain, which is this object itself when next is null; the
        /// loop returns from inside because it starts at this, which is never null within an
        /// instance method.
        /// </summary>
        public MDCure GetLast()
        {
            for (MDCure p = this; p != null; p = p.next)
            {
                if (p.next == null) return p;
            }
            return null;
        }

        /// <summary>
        /// Copies every field except IDX and next from the chain bp into this object and, for each
        /// further node of bp, into a new MDCure linked after it. Because IDX is not copied, this
        /// object keeps its own key and the new nodes keep IDX 0, so EditDB sends those new nodes
        /// to CureAdd. Strings are copied as shared references. Returns 0 and changes nothing when
        /// bp is null, otherwise 1.
        /// </summary>
        public int XCopy(MDCure bp)
        {
            if (bp == null) return 0;
            int iOne = 0;
            MDCure aLast = null;
            MDCure p;
            MDCure aAns = this;
            for (p = bp; p != null; p = p.next)
            {
                // The first pass writes into this object; each later pass creates a node and hangs
                // it on the previous one, so aLast is always set before it is used here.
                if (iOne != 0)
                {
                    aAns = new MDCure();
                    aLast.next = aAns;
                }
                iOne++;
                aAns.XParent_IDX = p.XParent_IDX;
                aAns.XCreateTime = p.XCreateTime;
                aAns.XTime = p.XTime;
                aAns.XReadPrvg = p.XReadPrvg;
                aAns.XWritePrvg = p.XWritePrvg;
                aAns.XCurrent = p.XCurrent;
                aAns.XStatus = p.XStatus;
                aAns.ID = p.ID;
                aAns.VisitDate = p.VisitDate;
                aAns.Seq = p.Seq;
                aAns.MainApply = p.MainApply;
                aAns.History = p.History;
                aAns.PhysicalExam = p.PhysicalExam;
                aAns.Tongue = p.Tongue;
                aAns.Pulse = p.Pulse;
                aAns.Allergy = p.Allergy;
                aAns.ChemCheck = p.ChemCheck;
                aAns.Symptom = p.Symptom;
                aAns.CurePlan = p.CurePlan;
                aAns.CurrentHandle = p.CurrentHandle;
                aAns.ChineseMDDiag = p.ChineseMDDiag;
                aAns.WesternMDDiag = p.WesternMDDiag;
                aAns.CureMethod = p.CureMethod;
                aAns.Drug = p.Drug;
                aAns.Future = p.Future;
                aAns.Note = p.Note;
                aAns.Doctor_IDX = p.Doctor_IDX;
                aLast = aAns;
            }
            return 1;
        }

        /// <summary>
        /// Prints one "Name: value" line per field, each prefixed by nind spaces and ended with
        /// \r\n, then recurses into next with a blank line between nodes; iopt above 0 adds the
        /// header fields. A node whose IDX is 0 or less returns an empty string, and since
        /// recursion happens only after a node's own lines, nothing after it in the chain is
        /// printed either. Example: nind 2 and IDX 8 start with "  *IDX: 8".
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string strx = "";
            string strInd;
            if (!(IDX > 0)) return strx;
            strInd = "";
            for (int i = 0; i < nind; i++) strInd += " ";
            strx += strInd + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                strx += strInd + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                if (XCreateTime != null) strx = strx + strInd + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime != null) strx = strx + strInd + "XTime: " + XTime.ToString() + "\r\n";
                strx = strx + strInd + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                strx = strx + strInd + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                strx = strx + strInd + "XCurrent: " + XCurrent.ToString() + "\r\n";
                strx = strx + strInd + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            strx += strInd + "ID: " + ID.ToString() + "\r\n";
            strx = strx + strInd + "VisitDate: " + VisitDate.ToString() + "\r\n";
            strx = strx + strInd + "Seq: " + Seq.ToString() + "\r\n";
            // Null strings concatenate as empty, so an unset field prints as "MainApply: " with
            // nothing after it.
            strx = strx + strInd + "MainApply: " + MainApply + "\r\n";
            strx = strx + strInd + "History: " + History + "\r\n";
            strx = strx + strInd + "PhysicalExam: " + PhysicalExam + "\r\n";
            strx = strx + strInd + "Tongue: " + Tongue + "\r\n";
            strx = strx + strInd + "Pulse: " + Pulse + "\r\n";
            strx = strx + strInd + "Allergy: " + Allergy + "\r\n";
            strx = strx + strInd + "ChemCheck: " + ChemCheck + "\r\n";
            strx = strx + strInd + "Symptom: " + Symptom + "\r\n";
            strx = strx + strInd + "CurePlan: " + CurePlan + "\r\n";
            strx = strx + strInd + "CurrentHandle: " + CurrentHandle + "\r\n";
            strx = strx + strInd + "ChineseMDDiag: " + ChineseMDDiag + "\r\n";
            strx = strx + strInd + "WesternMDDiag: " + WesternMDDiag + "\r\n";
            strx = strx + strInd + "CureMethod: " + CureMethod + "\r\n";
            strx = strx + strInd + "Drug: " + Drug + "\r\n";
            strx = strx + strInd + "Future: " + Future + "\r\n";
            strx = strx + strInd + "Note: " + Note + "\r\n";
            strx = strx + strInd + "Doctor_IDX: " + Doctor_IDX.ToString() + "\r\n";

            if (next != null)
                strx = strx + "\r\n" + next.ToString(nind, iopt);
            return strx;
        }

        /// <summary>
        /// Renders each node as paragraphs with class MsoNormal: a heading line linking to
        /// "MDCure:" plus IDX, then one indented line per visible field, without the header fields.
        /// nind becomes that many &amp;nbsp; entities. As in ToString, a node with IDX 0 or less
        /// ends the output for itself and the rest of the chain.
        /// </summary>
        public string ToHTML(int nind)
        {
            string strx = "";
            string strInd;
            if (!(IDX > 0)) return strx;
            strInd = "";
            for (int i = 0; i < nind; i++) strInd += "&nbsp;";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "<b>*Cure: </b></span>" + "<a href=\"MDCure:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>ID: </b>" + ID.ToString() + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>VisitDate: </b>" + VisitDate.ToString() + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>Seq: </b>" + Seq.ToString() + "</span></P>";
            // Text fields pass through WebUtility.HtmlEncode so characters such as < and & in
            // stored text show as text instead of being read as markup; numbers and dates are
            // written as they are.
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>MainApply: </b>" + System.Net.WebUtility.HtmlEncode(MainApply) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>History: </b>" + System.Net.WebUtility.HtmlEncode(History) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>PhysicalExam: </b>" + System.Net.WebUtility.HtmlEncode(PhysicalExam) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>Tongue: </b>" + System.Net.WebUtility.HtmlEncode(Tongue) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>Pulse: </b>" + System.Net.WebUtility.HtmlEncode(Pulse) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>Allergy: </b>" + System.Net.WebUtility.HtmlEncode(Allergy) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>ChemCheck: </b>" + System.Net.WebUtility.HtmlEncode(ChemCheck) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>Symptom: </b>" + System.Net.WebUtility.HtmlEncode(Symptom) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>CurePlan: </b>" + System.Net.WebUtility.HtmlEncode(CurePlan) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>CurrentHandle: </b>" + System.Net.WebUtility.HtmlEncode(CurrentHandle) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>ChineseMDDiag: </b>" + System.Net.WebUtility.HtmlEncode(ChineseMDDiag) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>WesternMDDiag: </b>" + System.Net.WebUtility.HtmlEncode(WesternMDDiag) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>CureMethod: </b>" + System.Net.WebUtility.HtmlEncode(CureMethod) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>Drug: </b>" + System.Net.WebUtility.HtmlEncode(Drug) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>Future: </b>" + System.Net.WebUtility.HtmlEncode(Future) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>Note: </b>" + System.Net.WebUtility.HtmlEncode(Note) + "</span></P>";
            strx = strx + "<P class=\"MsoNormal\"><span>" + strInd + "&nbsp;&nbsp;<b>Doctor_IDX: </b>" + Doctor_IDX.ToString() + "</span></P>";

            if (next != null)
                strx += next.ToHTML(nind);
            return strx;
        }
        /// <summary>
        /// Plain-text form like ToString without the header fields, whose first line is a tag of
        /// the form *Cure:&lt;&lt;IDX@MDCure:IDX&gt;&gt;; IDX 42 gives
        /// "*Cure:&lt;&lt;42@MDCure:42&gt;&gt;". Nodes follow each other with no blank line between
        /// them, and a node with IDX 0 or less ends the output.
        /// </summary>
        public string ToTagString(int nind)
        {
            string strx = "";
            string strInd;
            if (!(IDX > 0)) return strx;
            strInd = "";
            for (int i = 0; i < nind; i++) strInd += " ";
            strx += strInd + "*Cure:<<" + IDX.ToString() + "@" + "MDCure:" + IDX.ToString() + ">>\r\n";
            strx += strInd + "  ID: " + ID.ToString() + "\r\n";
            strx += strInd + "  VisitDate: " + VisitDate.ToString() + "\r\n";
            strx += strInd + "  Seq: " + Seq.ToString() + "\r\n";
            strx += strInd + "  MainApply: " + MainApply + "\r\n";
            strx += strInd + "  History: " + History + "\r\n";
            strx += strInd + "  PhysicalExam: " + PhysicalExam + "\r\n";
            strx += strInd + "  Tongue: " + Tongue + "\r\n";
            strx += strInd + "  Pulse: " + Pulse + "\r\n";
            strx += strInd + "  Allergy: " + Allergy + "\r\n";
            strx += strInd + "  ChemCheck: " + ChemCheck + "\r\n";
            strx += strInd + "  Symptom: " + Symptom + "\r\n";
            strx += strInd + "  CurePlan: " + CurePlan + "\r\n";
            strx += strInd + "  CurrentHandle: " + CurrentHandle + "\r\n";
            strx += strInd + "  ChineseMDDiag: " + ChineseMDDiag + "\r\n";
            strx += strInd + "  WesternMDDiag: " + WesternMDDiag + "\r\n";
            strx += strInd + "  CureMethod: " + CureMethod + "\r\n";
            strx += strInd + "  Drug: " + Drug + "\r\n";
            strx += strInd + "  Future: " + Future + "\r\n";
            strx += strInd + "  Note: " + Note + "\r\n";
            strx += strInd + "  Doctor_IDX: " + Doctor_IDX.ToString() + "\r\n";

            if (next != null)
                strx += next.ToTagString(nind);
            return strx;
        }
    }
}
