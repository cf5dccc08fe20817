/*
 * Stores and moves records of the AcuPunchPoint table. An ACAcuPunchPoint is both one record and
 * the head of a singly linked chain through next, so one instance can hold a whole result set. The
 * readers run a query, fill this instance from the first row and append a new instance for each
 * later row. The writers walk the chain from this node and call a stored procedure for each node,
 * writing the returned IDX back into it. The text renderers recurse along next, and the parent
 * record is reached as an ACAcuPunchSubPart through XParent_IDX.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;
namespace Com.Torvilio.Acupuncture
{
    [Serializable()]
    public class ACAcuPunchPoint
    {
        /// <summary>
        /// Database key of this record. A value of zero or less means the node has no stored row:
        /// EditDB inserts instead of updating it, CopyDB returns 0 for it, and DeleteDB and the
        /// renderers stop at it.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Compared against the XSource_IDX column by both FindByPPName overloads, which match on
        /// it rather than on the parent key.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// GetParentData and GetParentStr do nothing for values of zero or less. AddDB and EditDB
        /// copy the head node's value onto every node in the chain before writing.
        /// </summary>
        public int XParent_IDX;  // ACAcuPunchSubPart IDX;
        public string XParent_TBL; //Parent Data Name
        public string XParent_OBJ; //Parent Object Type
        /// <summary>
        /// Nullable. A null time is sent to the database as DBNull and is left out of ToXML and
        /// ToString output. The constructor and Init both set it to the current local time.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Every reader except GetDB, GetDBx and the raw SQL readers filters on XCurrent = 1, so a
        /// record stored with any other value is invisible to the name lookups and the parent and
        /// filter queries.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// The head-only readers store the column value plus RecordStatusEnum.HeaderOnly here. The
        /// full readers store the column value unchanged, so the field also shows which kind of
        /// load filled the node.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// Sent as nvarchar(32). GetDisplayStr shows it together with PPName.
        /// </summary>
        public string PunchPointSeq;
        public string PPCode;
        /// <summary>
        /// The text key that FindByName and FindByPPName match exactly. It is also the only content
        /// field that the head-only readers fill.
        /// </summary>
        public string PPName;
        public string PPProunce;
        public string PPNameFrom;
        public string PPOtherName;
        /// <summary>
        /// PPNameNote, PPFixPoint, PPFunction, PPMainCure, PPMethod, PPPair, PPDocNote and PPNote
        /// are the eight fields that ResetLink rebuilds. The other text fields are never passed to
        /// the link helpers.
        /// </summary>
        public string PPNameNote;
        public string PPFixPoint;
        public string PPPartialAu;
        public string PPFunction;
        public string PPMainCure;
        public string PPMethod;
        public string PPPair;
        public string PPDocNote;
        public string PPNote;
        /// <summary>
        /// Sent as nvarchar(1024), like PPVideoFile. The long free-text fields above are sent as
        /// NText with no size.
        /// </summary>
        public string PPPictureFile;
        public string PPVideoFile;
        //Switch to next level
        public ACAcuPunchPoint next;
        //Link references
        public void ResetLink(List<SubjectXX> aList)
        {
            // Runs for this node and every node after it. Each field is passed by ref, so the
            // helpers can replace the string in place. RemoveLink runs before SetLink on the same
            // field, so SetLink works on the value RemoveLink left behind.
            for (ACAcuPunchPoint oj = this; oj != null; oj = oj.next)
            {
                Helper.RemoveLink(ref oj.PPNameNote);
                Helper.SetLink(ref oj.PPNameNote, aList);
                Helper.RemoveLink(ref oj.PPFixPoint);
                Helper.SetLink(ref oj.PPFixPoint, aList);
                Helper.RemoveLink(ref oj.PPMainCure);
                Helper.SetLink(ref oj.PPMainCure, aList);
                Helper.RemoveLink(ref oj.PPFunction);
                Helper.SetLink(ref oj.PPFunction, aList);
                Helper.RemoveLink(ref oj.PPMethod);
                Helper.SetLink(ref oj.PPMethod, aList);
                Helper.RemoveLink(ref oj.PPPair);
                Helper.SetLink(ref oj.PPPair, aList);
                Helper.RemoveLink(ref oj.PPDocNote);
                Helper.SetLink(ref oj.PPDocNote, aList);
                Helper.RemoveLink(ref oj.PPNote);
                Helper.SetLink(ref oj.PPNote, aList);
            }
        }
        /// <summary>
        /// Stays null until GetParentData loads it. GetParentData replaces it with a fresh object
        /// each time the parent key is positive.
        /// </summary>
        public ACAcuPunchSubPart aParent = null;

        //Init
        public ACAcuPunchPoint()
        {
            // A new instance is stamped with the current time, the current user and the default
            // privileges, current flag and active status taken from MDGVar. IDX stays 0, so until
            // a reader fills it the node counts as unsaved.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner=MDGVar.CurrentUserID;
            XReadPrvg=MDGVar.ReadPrivilege;
            XWritePrvg=MDGVar.WritePrivilege;
            XCurrent=(int)MDGVar.XCurrent.Current;
            XStatus=(int)RecordStatusEnum.Actived;
        }
        public void Init()
        {
            // Sets the same seven fields to the same values as the constructor, so a reused
            // instance can be stamped again. It clears neither the content fields nor IDX nor
            // next.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner=MDGVar.CurrentUserID;
            XReadPrvg=MDGVar.ReadPrivilege;
            XWritePrvg=MDGVar.WritePrivilege;
            XCurrent=(int)MDGVar.XCurrent.Current;
            XStatus=(int)RecordStatusEnum.Actived;
        }

        //Parent Data
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            // With no positive parent key, aParent keeps whatever it held before. cLevel and
            // maxLevel are passed through to the parent's GetDB unchanged.
            if (XParent_IDX > 0)
            {
                aParent = new ACAcuPunchSubPart();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        public string GetParentStr(string connStr)
        {
            // Returns an empty string without touching the database when there is no parent.
            // Otherwise it returns the parent's display text, built by a throwaway
            // ACAcuPunchSubPart.
            if (XParent_IDX <= 0) return "";
            ACAcuPunchSubPart xx = new ACAcuPunchSubPart();
            return xx.GetDisplayStr(connStr, XParent_IDX);
        }
        //To XmlString
        public string ToXML(int iOne, string sTag, int iHead)
        {
            // Builds the XML by string concatenation. A non-empty sTag wraps the output. With iOne
            // 0 the rest of the chain is appended, and the recursive call passes an empty tag, so
            // only the outermost call adds the wrapper. Example: sTag "L", iOne 0, nodes 5 and 6
            // give "<L> <ACAcuPunchPoint> <ACAcuPunchPointtop IDX='5' .../></ACAcuPunchPoint>
            // <ACAcuPunchPoint> ... </ACAcuPunchPoint> </L> ".
            string sxml = "";
            if (sTag != "" && sTag != null)
            {
                sxml += "<" + sTag + "> ";
            }
            sxml += "<ACAcuPunchPoint> ";
            sxml += "<ACAcuPunchPointtop ";
            sxml +=   "IDX='" + IDX.ToString() + "' ";
            // The bookkeeping attributes (source, parent, times, owner, privileges, current and
            // status) are written only when iHead is positive. IDX is written in every case.
            if (iHead > 0)
            {
                sxml +=   "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                sxml +=   "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                sxml +=   "XParent_TBL='" + XParent_TBL + "' ";
                sxml +=   "XParent_OBJ='" + XParent_OBJ + "' ";
                // Nullable times are written with the default ToString of the current culture, so
                // the attribute text depends on the machine's culture settings.
                if (XCreateTime != null)   sxml +=   "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null)         sxml +=   "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null)        sxml +=   "XOwner='" + XOwner + "' ";
                sxml +=   "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                sxml +=   "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                sxml +=   "XCurrent='" + XCurrent.ToString() + "' ";
                sxml +=   "XStatus='" + XStatus.ToString() + "' ";
            }
            // Content attributes go through SecurityElement.Escape, so quotes, ampersands and
            // angle brackets inside the values do not break the single-quoted attributes. A null
            // field leaves the attribute out, while an empty string writes it as ''.
            if (PunchPointSeq != null) sxml += "PunchPointSeq='" + System.Security.SecurityElement.Escape(PunchPointSeq) + "' ";
            if (PPCode != null) sxml += "PPCode='" + System.Security.SecurityElement.Escape(PPCode) + "' ";
            if (PPName != null) sxml += "PPName='" + System.Security.SecurityElement.Escape(PPName) + "' ";
            if (PPProunce != null) sxml += "PPProunce='" + System.Security.SecurityElement.Escape(PPProunce) + "' ";
            if (PPNameFrom != null) sxml += "PPNameFrom='" + System.Security.SecurityElement.Escape(PPNameFrom) + "' ";
            if (PPOtherName != null) sxml += "PPOtherName='" + System.Security.SecurityElement.Escape(PPOtherName) + "' ";
            if (PPNameNote != null) sxml += "PPNameNote='" + System.Security.SecurityElement.Escape(PPNameNote) + "' ";
            if (PPFixPoint != null) sxml += "PPFixPoint='" + System.Security.SecurityElement.Escape(PPFixPoint) + "' ";
            if (PPPartialAu != null) sxml += "PPPartialAu='" + System.Security.SecurityElement.Escape(PPPartialAu) + "' ";
            if (PPFunction != null) sxml += "PPFunction='" + System.Security.SecurityElement.Escape(PPFunction) + "' ";
            if (PPMainCure != null) sxml += "PPMainCure='" + System.Security.SecurityElement.Escape(PPMainCure) + "' ";
            if (PPMethod != null) sxml += "PPMethod='" + System.Security.SecurityElement.Escape(PPMethod) + "' ";
            if (PPPair != null) sxml += "PPPair='" + System.Security.SecurityElement.Escape(PPPair) + "' ";
            if (PPDocNote != null) sxml += "PPDocNote='" + System.Security.SecurityElement.Escape(PPDocNote) + "' ";
            if (PPNote != null) sxml += "PPNote='" + System.Security.SecurityElement.Escape(PPNote) + "' ";
            if (PPPictureFile != null) sxml += "PPPictureFile='" + System.Security.SecurityElement.Escape(PPPictureFile) + "' ";
            if (PPVideoFile != null) sxml += "PPVideoFile='" + System.Security.SecurityElement.Escape(PPVideoFile) + "' ";
            sxml += "/>";
            sxml += "</ACAcuPunchPoint> ";
            // Any nonzero iOne renders just this node. The recursion passes iOne and iHead on
            // unchanged, so every node in the chain uses the same level of detail.
            if (iOne == 0 && next != null) sxml += " " + next.ToXML(iOne,"",iHead);
            if (sTag != "" && sTag != null)
            {
                sxml += "</" + sTag + "> ";
            }
            return sxml;
        }

        //To DataBase
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            // Inserts every node from this one onward through the AcuPunchPointAdd stored
            // procedure and stores each returned key into that node's IDX. The method returns the
            // first positive key it gets.
            int oidx = 0;
            int newIDX = 0;
            string Sgo = "";
            // The head's parent key is captured once before the walk. Assigning it to each node
            // makes the whole chain land under one parent, whatever the later nodes held.
            int iPar = XParent_IDX;
            for (ACAcuPunchPoint oj = this; oj != null; oj = oj.next)
            {
                oj.XParent_IDX = iPar;
                // A new connection is built for each node and opened only around its
                // ExecuteNonQuery. A failure on a later node leaves the earlier nodes already
                // inserted.
                System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
                System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand("AcuPunchPointAdd", myConnection);
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                // The stored procedure's return value comes back through this parameter. After
                // execution it is read as the new key, so the procedure has to return an int.
                System.Data.SqlClient.SqlParameter param00 = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                param00.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(param00);
                // Empty parent table and type names are replaced on the object itself before the
                // parameters are built, so the node keeps these defaults after the call.
                if (string.IsNullOrEmpty(oj.XParent_TBL)) oj.XParent_TBL = "AcuPunchSubPart";
                if (string.IsNullOrEmpty(oj.XParent_OBJ)) oj.XParent_OBJ = "ACAcuPunchSubPart";
                System.Data.SqlClient.SqlParameter param01 = new System.Data.SqlClient.SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int,4);
                param01.Value = oj.XSource_IDX;
                myCommand.Parameters.Add(param01);
                System.Data.SqlClient.SqlParameter param02 = new System.Data.SqlClient.SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int,4);
                param02.Value = oj.XParent_IDX;
                myCommand.Parameters.Add(param02);
                System.Data.SqlClient.SqlParameter param03 = new System.Data.SqlClient.SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (oj.XParent_TBL == null) param03.Value = System.DBNull.Value; else param03.Value = oj.XParent_TBL;
                myCommand.Parameters.Add(param03);
                System.Data.SqlClient.SqlParameter param04 = new System.Data.SqlClient.SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (oj.XParent_OBJ == null) param04.Value = System.DBNull.Value; else param04.Value = oj.XParent_OBJ;
                myCommand.Parameters.Add(param04);
                System.Data.SqlClient.SqlParameter param05 = new System.Data.SqlClient.SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime,8);
                if (oj.XCreateTime == null) param05.Value = System.DBNull.Value; else param05.Value = oj.XCreateTime;
                myCommand.Parameters.Add(param05);
                System.Data.SqlClient.SqlParameter param06 = new System.Data.SqlClient.SqlParameter("@XTime", System.Data.SqlDbType.DateTime,8);
                if (oj.XTime == null) param06.Value = System.DBNull.Value; else param06.Value = oj.XTime;
                myCommand.Parameters.Add(param06);
                System.Data.SqlClient.SqlParameter param07 = new System.Data.SqlClient.SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (oj.XOwner == null) param07.Value = System.DBNull.Value; else param07.Value = oj.XOwner;
                myCommand.Parameters.Add(param07);
                System.Data.SqlClient.SqlParameter param08 = new System.Data.SqlClient.SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int,4);
                param08.Value = oj.XReadPrvg;
                myCommand.Parameters.Add(param08);
                System.Data.SqlClient.SqlParameter param09 = new System.Data.SqlClient.SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int,4);
                param09.Value = oj.XWritePrvg;
                myCommand.Parameters.Add(param09);
                System.Data.SqlClient.SqlParameter param10 = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int,4);
                param10.Value = oj.XCurrent;
                myCommand.Parameters.Add(param10);
                System.Data.SqlClient.SqlParameter param11 = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int,4);
                param11.Value = oj.XStatus;
                myCommand.Parameters.Add(param11);
                // The parameter sizes follow the column types: 32 for the sequence, 64 for code,
                // owner and parent names, 256 for the name, and 1024 for the two file paths.
                System.Data.SqlClient.SqlParameter param12 = new System.Data.SqlClient.SqlParameter("@PunchPointSeq", System.Data.SqlDbType.NVarChar, 32);
                if (oj.PunchPointSeq == null) param12.Value = System.DBNull.Value; else param12.Value = oj.PunchPointSeq;
                myCommand.Parameters.Add(param12);
                System.Data.SqlClient.SqlParameter param13 = new System.Data.SqlClient.SqlParameter("@PPCode", System.Data.SqlDbType.NVarChar, 64);
                if (oj.PPCode == null) param13.Value = System.DBNull.Value; else param13.Value = oj.PPCode;
                myCommand.Parameters.Add(param13);
                System.Data.SqlClient.SqlParameter param14 = new System.Data.SqlClient.SqlParameter("@PPName", System.Data.SqlDbType.NVarChar, 256);
                if (oj.PPName == null) param14.Value = System.DBNull.Value; else param14.Value = oj.PPName;
                myCommand.Parameters.Add(param14);
                System.Data.SqlClient.SqlParameter param15 = new System.Data.SqlClient.SqlParameter("@PPProunce", System.Data.SqlDbType.NText);
                if (oj.PPProunce == null) param15.Value = System.DBNull.Value; else param15.Value = oj.PPProunce;
                myCommand.Parameters.Add(param15);
                System.Data.SqlClient.SqlParameter param16 = new System.Data.SqlClient.SqlParameter("@PPNameFrom", System.Data.SqlDbType.NText);
                if (oj.PPNameFrom == null) param16.Value = System.DBNull.Value; else param16.Value = oj.PPNameFrom;
                myCommand.Parameters.Add(param16);
                System.Data.SqlClient.SqlParameter param17 = new System.Data.SqlClient.SqlParameter("@PPOtherName", System.Data.SqlDbType.NText);
                if (oj.PPOtherName == null) param17.Value = System.DBNull.Value; else param17.Value = oj.PPOtherName;
                myCommand.Parameters.Add(param17);
                System.Data.SqlClient.SqlParameter param18 = new System.Data.SqlClient.SqlParameter("@PPNameNote", System.Data.SqlDbType.NText);
                if (oj.PPNameNote == null) param18.Value = System.DBNull.Value; else param18.Value = oj.PPNameNote;
                myCommand.Parameters.Add(param18);
                System.Data.SqlClient.SqlParameter param19 = new System.Data.SqlClient.SqlParameter("@PPFixPoint", System.Data.SqlDbType.NText);
                if (oj.PPFixPoint == null) param19.Value = System.DBNull.Value; else param19.Value = oj.PPFixPoint;
                myCommand.Parameters.Add(param19);
                System.Data.SqlClient.SqlParameter param20 = new System.Data.SqlClient.SqlParameter("@PPPartialAu", System.Data.SqlDbType.NText);
                if (oj.PPPartialAu == null) param20.Value = System.DBNull.Value; else param20.Value = oj.PPPartialAu;
                myCommand.Parameters.Add(param20);
                System.Data.SqlClient.SqlParameter param21 = new System.Data.SqlClient.SqlParameter("@PPFunction", System.Data.SqlDbType.NText);
                if (oj.PPFunction == null) param21.Value = System.DBNull.Value; else param21.Value = oj.PPFunction;
                myCommand.Parameters.Add(param21);
                System.Data.SqlClient.SqlParameter param22 = new System.Data.SqlClient.SqlParameter("@PPMainCure", System.Data.SqlDbType.NText);
                if (oj.PPMainCure == null) param22.Value = System.DBNull.Value; else param22.Value = oj.PPMainCure;
                myCommand.Parameters.Add(param22);
                System.Data.SqlClient.SqlParameter param23 = new System.Data.SqlClient.SqlParameter("@PPMethod", System.Data.SqlDbType.NText);
                if (oj.PPMethod == null) param23.Value = System.DBNull.Value; else param23.Value = oj.PPMethod;
                myCommand.Parameters.Add(param23);
                System.Data.SqlClient.SqlParameter param24 = new System.Data.SqlClient.SqlParameter("@PPPair", System.Data.SqlDbType.NText);
                if (oj.PPPair == null) param24.Value = System.DBNull.Value; else param24.Value = oj.PPPair;
                myCommand.Parameters.Add(param24);
                System.Data.SqlClient.SqlParameter param25 = new System.Data.SqlClient.SqlParameter("@PPDocNote", System.Data.SqlDbType.NText);
                if (oj.PPDocNote == null) param25.Value = System.DBNull.Value; else param25.Value = oj.PPDocNote;
                myCommand.Parameters.Add(param25);
                System.Data.SqlClient.SqlParameter param26 = new System.Data.SqlClient.SqlParameter("@PPNote", System.Data.SqlDbType.NText);
                if (oj.PPNote == null) param26.Value = System.DBNull.Value; else param26.Value = oj.PPNote;
                myCommand.Parameters.Add(param26);
                System.Data.SqlClient.SqlParameter param27 = new System.Data.SqlClient.SqlParameter("@PPPictureFile", System.Data.SqlDbType.NVarChar, 1024);
                if (oj.PPPictureFile == null) param27.Value = System.DBNull.Value; else param27.Value = oj.PPPictureFile;
                myCommand.Parameters.Add(param27);
                System.Data.SqlClient.SqlParameter param28 = new System.Data.SqlClient.SqlParameter("@PPVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                if (oj.PPVideoFile == null) param28.Value = System.DBNull.Value; else param28.Value = oj.PPVideoFile;
                myCommand.Parameters.Add(param28);
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                // Read only after ExecuteNonQuery has finished, because the return value is filled
                // in when the command completes.
                oidx = (int)param00.Value;
                oj.IDX = oidx;
                if (fChild)
                {
                }
                // Keeps the first positive key. Example: if the three nodes get 41, 42 and 43, the
                // method returns 41, and each node's IDX holds its own key.
                if (newIDX <= 0) newIDX = oidx;
            }
            return newIDX;
        }

        //To DataBase
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            // A key of zero or less returns 0 without opening a connection. Otherwise the stored
            // procedure AcuPunchPointCopy receives the key plus the current and status values for
            // the copy.
            if (iIDX <= 0) return 0;
            System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand("AcuPunchPointCopy", myConnection);
            myCommand.CommandType = System.Data.CommandType.StoredProcedure;
            System.Data.SqlClient.SqlParameter param00 = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            param00.Direction = System.Data.ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(param00);
            System.Data.SqlClient.SqlParameter param01 = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int,4);
            param01.Value = iIDX;
            myCommand.Parameters.Add(param01);
            System.Data.SqlClient.SqlParameter param02 = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int,4);
            param02.Value = iCurrent;
            myCommand.Parameters.Add(param02);
            System.Data.SqlClient.SqlParameter param03 = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int,4);
            param03.Value = iStatus;
            myCommand.Parameters.Add(param03);
            myConnection.Open();
            myCommand.ExecuteNonQuery();
            // Here the return value is read before the connection is closed. The result is
            // whatever AcuPunchPointCopy returns and is passed back unchanged.
            int result = (int)param00.Value;
            myConnection.Close();
            return result;
        }

        //Find By Name
        public int FindByName(string connStr, string sName, int iParent)
        {
            // Doubling single quotes keeps a name such as Lu's inside the literal as N'Lu''s', and
            // the N prefix keeps Unicode names intact. A null name searches for the empty string.
            string Sgo = "SELECT * from [AcuPunchPoint] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND [PPName] = N'" + (sName ?? "").Replace("'", "''") + "'";
            // The lookup fills a temporary object, so this instance is untouched. With no match
            // the temporary keeps its default IDX of 0. With several matches the first row read
            // gives the key.
            ACAcuPunchPoint oj = new ACAcuPunchPoint();
            oj.GetDBbySql(connStr,Sgo, 0, -1);
            return oj.IDX;
        }

        //To DataBase
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            // Upserts every node from this one onward. A node with a positive IDX is updated
            // through AcuPunchPointEdit, and any other node is inserted through AcuPunchPointAdd.
            // Each node ends with the key the procedure returned.
            ACAcuPunchPoint sj = this;
            int oidx = 0;
            int newIDX = 0;
            string sAdd = "";
            int iPar = XParent_IDX;
            for (; sj != null; sj = sj.next)
            {
                sj.XParent_IDX = iPar;
                // With fCheckName set, the node's IDX is replaced by the key found for its name
                // under its parent. A name with no match sets IDX to 0, which turns that node into
                // an insert even if it held a key before.
                if (fCheckName) sj.IDX = FindByName(connStr, sj.PPName, sj.XParent_IDX);
                System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
                System.Data.SqlClient.SqlConnection myConnectionT = new System.Data.SqlClient.SqlConnection(connStr);
                sAdd = "AcuPunchPointAdd";
                // The procedure is chosen per node, so one chain can mix updates and inserts. sAdd
                // ends up holding the procedure used for the last node.
                if (sj.IDX > 0) sAdd = "AcuPunchPointEdit";
                System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(sAdd, myConnectionT);
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                System.Data.SqlClient.SqlParameter param00 = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                param00.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(param00);
                if (string.IsNullOrEmpty(sj.XParent_TBL)) sj.XParent_TBL = "AcuPunchSubPart";
                if (string.IsNullOrEmpty(sj.XParent_OBJ)) sj.XParent_OBJ = "ACAcuPunchSubPart";
                System.Data.SqlClient.SqlParameter param01 = new System.Data.SqlClient.SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int,4);
                param01.Value = sj.XSource_IDX;
                myCommand.Parameters.Add(param01);
                System.Data.SqlClient.SqlParameter param02 = new System.Data.SqlClient.SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int,4);
                param02.Value = sj.XParent_IDX;
                myCommand.Parameters.Add(param02);
                System.Data.SqlClient.SqlParameter param03 = new System.Data.SqlClient.SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (sj.XParent_TBL == null) param03.Value = System.DBNull.Value; else param03.Value = sj.XParent_TBL;
                myCommand.Parameters.Add(param03);
                System.Data.SqlClient.SqlParameter param04 = new System.Data.SqlClient.SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (sj.XParent_OBJ == null) param04.Value = System.DBNull.Value; else param04.Value = sj.XParent_OBJ;
                myCommand.Parameters.Add(param04);
                System.Data.SqlClient.SqlParameter param05 = new System.Data.SqlClient.SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime,8);
                if (sj.XCreateTime == null) param05.Value = System.DBNull.Value; else param05.Value = sj.XCreateTime;
                myCommand.Parameters.Add(param05);
                System.Data.SqlClient.SqlParameter param06 = new System.Data.SqlClient.SqlParameter("@XTime", System.Data.SqlDbType.DateTime,8);
                if (sj.XTime == null) param06.Value = System.DBNull.Value; else param06.Value = sj.XTime;
                myCommand.Parameters.Add(param06);
                System.Data.SqlClient.SqlParameter param07 = new System.Data.SqlClient.SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (sj.XOwner == null) param07.Value = System.DBNull.Value; else param07.Value = sj.XOwner;
                myCommand.Parameters.Add(param07);
                System.Data.SqlClient.SqlParameter param08 = new System.Data.SqlClient.SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int,4);
                param08.Value = sj.XReadPrvg;
                myCommand.Parameters.Add(param08);
                System.Data.SqlClient.SqlParameter param09 = new System.Data.SqlClient.SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int,4);
                param09.Value = sj.XWritePrvg;
                myCommand.Parameters.Add(param09);
                System.Data.SqlClient.SqlParameter param10 = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int,4);
                param10.Value = sj.XCurrent;
                myCommand.Parameters.Add(param10);
                System.Data.SqlClient.SqlParameter param11 = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int,4);
                param11.Value = sj.XStatus;
                myCommand.Parameters.Add(param11);
                System.Data.SqlClient.SqlParameter param12 = new System.Data.SqlClient.SqlParameter("@PunchPointSeq", System.Data.SqlDbType.NVarChar, 32);
                if (sj.PunchPointSeq == null) param12.Value = System.DBNull.Value; else param12.Value = sj.PunchPointSeq;
                myCommand.Parameters.Add(param12);
                System.Data.SqlClient.SqlParameter param13 = new System.Data.SqlClient.SqlParameter("@PPCode", System.Data.SqlDbType.NVarChar, 64);
                if (sj.PPCode == null) param13.Value = System.DBNull.Value; else param13.Value = sj.PPCode;
                myCommand.Parameters.Add(param13);
                System.Data.SqlClient.SqlParameter param14 = new System.Data.SqlClient.SqlParameter("@PPName", System.Data.SqlDbType.NVarChar, 256);
                if (sj.PPName == null) param14.Value = System.DBNull.Value; else param14.Value = sj.PPName;
                myCommand.Parameters.Add(param14);
                System.Data.SqlClient.SqlParameter param15 = new System.Data.SqlClient.SqlParameter("@PPProunce", System.Data.SqlDbType.NText);
                if (sj.PPProunce == null) param15.Value = System.DBNull.Value; else param15.Value = sj.PPProunce;
                myCommand.Parameters.Add(param15);
                System.Data.SqlClient.SqlParameter param16 = new System.Data.SqlClient.SqlParameter("@PPNameFrom", System.Data.SqlDbType.NText);
                if (sj.PPNameFrom == null) param16.Value = System.DBNull.Value; else param16.Value = sj.PPNameFrom;
                myCommand.Parameters.Add(param16);
                System.Data.SqlClient.SqlParameter param17 = new System.Data.SqlClient.SqlParameter("@PPOtherName", System.Data.SqlDbType.NText);
                if (sj.PPOtherName == null) param17.Value = System.DBNull.Value; else param17.Value = sj.PPOtherName;
                myCommand.Parameters.Add(param17);
                System.Data.SqlClient.SqlParameter param18 = new System.Data.SqlClient.SqlParameter("@PPNameNote", System.Data.SqlDbType.NText);
                if (sj.PPNameNote == null) param18.Value = System.DBNull.Value; else param18.Value = sj.PPNameNote;
                myCommand.Parameters.Add(param18);
                System.Data.SqlClient.SqlParameter param19 = new System.Data.SqlClient.SqlParameter("@PPFixPoint", System.Data.SqlDbType.NText);
                if (sj.PPFixPoint == null) param19.Value = System.DBNull.Value; else param19.Value = sj.PPFixPoint;
                myCommand.Parameters.Add(param19);
                System.Data.SqlClient.SqlParameter param20 = new System.Data.SqlClient.SqlParameter("@PPPartialAu", System.Data.SqlDbType.NText);
                if (sj.PPPartialAu == null) param20.Value = System.DBNull.Value; else param20.Value = sj.PPPartialAu;
                myCommand.Parameters.Add(param20);
                System.Data.SqlClient.SqlParameter param21 = new System.Data.SqlClient.SqlParameter("@PPFunction", System.Data.SqlDbType.NText);
                if (sj.PPFunction == null) param21.Value = System.DBNull.Value; else param21.Value = sj.PPFunction;
                myCommand.Parameters.Add(param21);
                System.Data.SqlClient.SqlParameter param22 = new System.Data.SqlClient.SqlParameter("@PPMainCure", System.Data.SqlDbType.NText);
                if (sj.PPMainCure == null) param22.Value = System.DBNull.Value; else param22.Value = sj.PPMainCure;
                myCommand.Parameters.Add(param22);
                System.Data.SqlClient.SqlParameter param23 = new System.Data.SqlClient.SqlParameter("@PPMethod", System.Data.SqlDbType.NText);
                if (sj.PPMethod == null) param23.Value = System.DBNull.Value; else param23.Value = sj.PPMethod;
                myCommand.Parameters.Add(param23);
                System.Data.SqlClient.SqlParameter param24 = new System.Data.SqlClient.SqlParameter("@PPPair", System.Data.SqlDbType.NText);
                if (sj.PPPair == null) param24.Value = System.DBNull.Value; else param24.Value = sj.PPPair;
                myCommand.Parameters.Add(param24);
                System.Data.SqlClient.SqlParameter param25 = new System.Data.SqlClient.SqlParameter("@PPDocNote", System.Data.SqlDbType.NText);
                if (sj.PPDocNote == null) param25.Value = System.DBNull.Value; else param25.Value = sj.PPDocNote;
                myCommand.Parameters.Add(param25);
                System.Data.SqlClient.SqlParameter param26 = new System.Data.SqlClient.SqlParameter("@PPNote", System.Data.SqlDbType.NText);
                if (sj.PPNote == null) param26.Value = System.DBNull.Value; else param26.Value = sj.PPNote;
                myCommand.Parameters.Add(param26);
                System.Data.SqlClient.SqlParameter param27 = new System.Data.SqlClient.SqlParameter("@PPPictureFile", System.Data.SqlDbType.NVarChar, 1024);
                if (sj.PPPictureFile == null) param27.Value = System.DBNull.Value; else param27.Value = sj.PPPictureFile;
                myCommand.Parameters.Add(param27);
                System.Data.SqlClient.SqlParameter param28 = new System.Data.SqlClient.SqlParameter("@PPVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                if (sj.PPVideoFile == null) param28.Value = System.DBNull.Value; else param28.Value = sj.PPVideoFile;
                myCommand.Parameters.Add(param28);
                // Only the edit call receives @IDX. The add procedure gets the same parameter list
                // without it.
                if (sj.IDX > 0)
                {
                    System.Data.SqlClient.SqlParameter param32 = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int,4);
                    param32.Value = sj.IDX;
                    myCommand.Parameters.Add(param32);
                }
                // The command was built on myConnectionT, so this is the connection opened for the
                // call.
                myConnectionT.Open();
                myCommand.ExecuteNonQuery();
                myConnectionT.Close();
                oidx = (int)param00.Value;
                if (fChild)
                {
                }
                // As in AddDB, the first positive key is kept for the return value. Each node's
                // IDX is then set from its own call, so a later EditDB on the same chain updates
                // these rows.
                if (newIDX <= 0) newIDX = oidx;
                sj.IDX = oidx;
            }
            // Writes to the console the procedure used for the last node, the head node's name and
            // the returned key.
            Console.WriteLine("ACAcuPunchPoint {0} {1}  => {2}", sAdd, PPName, newIDX);
            return newIDX;
        }
 
        //Delete from DataBase
        public int DeleteDB(string connStr, bool fChild)
        {
            // Deletes node by node through AcuPunchPointDelete. The first node whose IDX is not
            // positive ends the walk and the method returns 0, with the nodes before it already
            // deleted. It returns 1 only when every node in the chain had a key.
            for (ACAcuPunchPoint oj = this; oj != null; oj = oj.next)
            {
                if (fChild)
                {
                }
                if (oj.IDX <= 0) return 0;
                System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
                System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand("AcuPunchPointDelete", myConnection);
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                System.Data.SqlClient.SqlParameter param00 = new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                param00.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(param00);
                System.Data.SqlClient.SqlParameter param01 = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int,4);
                param01.Value = oj.IDX;
                myCommand.Parameters.Add(param01);
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            return 1;
        }
        //Display string
        public string GetDisplayStr(string connStr, int iID)
        {
            // Starts from the key itself, then appends " : " and each non-null column of each
            // matching row. Example: id 7 with sequence "3" and name "X" gives "7 : 3 : X". With
            // no current row it returns just "7".
            string strx = iID.ToString() ?? "";
            string Sgo = "SELECT PunchPointSeq,PPName";
            Sgo +=" FROM AcuPunchPoint";
            Sgo += " WHERE XCurrent=1 AND IDX=" + iID.ToString();
            System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(Sgo, myConnection);
            myConnection.Open();
            System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) strx += " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1)) strx += " : " + myReader.GetString(1);
            }
            myReader.Close();
            myConnection.Close();
            return strx;
        }

        //From Database
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Reads by key alone, with no XCurrent filter. If no row matches, this instance keeps
            // its earlier values.
            string Sgo = "SELECT * FROM AcuPunchPoint WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, Sgo, cLevel, maxLevel);
            return 1;
        }

        //From Database
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Returns the requested row first, then every row sharing its parent except the row
            // itself, so the head of the chain is the requested record. Example: id 12 under
            // parent 3, with 10 and 11 under the same parent, gives the chain 12, 10, 11. The
            // sibling order is not fixed because the query has no ORDER BY.
            string Sgo = "SELECT * FROM AcuPunchPoint WHERE IDX=" + iID.ToString()
                +" UNION ALL"
                +" SELECT * FROM AcuPunchPoint WHERE XPARENT_IDX IN " 
                + " (SELECT XPARENT_IDX FROM AcuPunchPoint WHERE IDX=" + iID.ToString() 
                + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, Sgo, cLevel, maxLevel);
            return 1;
        }

        //From Database
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            // Loads every current record under one parent into the chain, starting with this
            // instance.
            string Sgo = "SELECT * from AcuPunchPoint where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1" ;
            GetDBbySql(connStr, Sgo, cLevel, maxLevel);
            return 1;
        }

        //From DataBase By Sql
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            // Columns are read by position, so the query must return the table's columns in the
            // order 0 to 28 used below. That is why the callers use SELECT * on this table.
            ACAcuPunchPoint oj;
            ACAcuPunchPoint oTo = null;
            System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(myQuery, myConnection);
            myConnection.Open();
            System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
            int ii=0;
            while (myReader.Read())
            {
                // The first row overwrites this instance and each later row gets a new instance
                // linked after the previous one. When only one row comes back, this.next is not
                // reassigned and keeps whatever it pointed to before.
                if (ii==0)
                    oj = this;
                else
                    oj = new ACAcuPunchPoint();
                ii=1;
                if (oTo != null) oTo.next = oj;

                // A NULL column leaves the field as it was. On this instance that means the
                // earlier value stays, and on a new instance the constructor defaults stay.
                if (!myReader.IsDBNull(0)) oj.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) oj.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) oj.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) oj.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) oj.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) oj.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) oj.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) oj.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) oj.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) oj.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) oj.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) oj.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) oj.PunchPointSeq = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) oj.PPCode = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) oj.PPName = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) oj.PPProunce = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) oj.PPNameFrom = myReader.GetString(16);
                if (!myReader.IsDBNull(17)) oj.PPOtherName = myReader.GetString(17);
                if (!myReader.IsDBNull(18)) oj.PPNameNote = myReader.GetString(18);
                if (!myReader.IsDBNull(19)) oj.PPFixPoint = myReader.GetString(19);
                if (!myReader.IsDBNull(20)) oj.PPPartialAu = myReader.GetString(20);
                if (!myReader.IsDBNull(21)) oj.PPFunction = myReader.GetString(21);
                if (!myReader.IsDBNull(22)) oj.PPMainCure = myReader.GetString(22);
                if (!myReader.IsDBNull(23)) oj.PPMethod = myReader.GetString(23);
                if (!myReader.IsDBNull(24)) oj.PPPair = myReader.GetString(24);
                if (!myReader.IsDBNull(25)) oj.PPDocNote = myReader.GetString(25);
                if (!myReader.IsDBNull(26)) oj.PPNote = myReader.GetString(26);
                if (!myReader.IsDBNull(27)) oj.PPPictureFile = myReader.GetString(27);
                if (!myReader.IsDBNull(28)) oj.PPVideoFile = myReader.GetString(28);
                oTo = oj;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        //Head fields
        public string GetDBHeadFields()
        {
            // Gives the same thirteen columns, in the same order, as the head queries below.
            // GetDBHeadbySql reads them by position, so callers building their own head query can
            // use this list.
            return "AcuPunchPoint.IDX,AcuPunchPoint.XSource_IDX,AcuPunchPoint.XParent_IDX,AcuPunchPoint.XParent_TBL,AcuPunchPoint.XParent_OBJ,AcuPunchPoint.XCreateTime,AcuPunchPoint.XTime,AcuPunchPoint.XOwner,AcuPunchPoint.XReadPrvg,AcuPunchPoint.XWritePrvg,AcuPunchPoint.XCurrent,AcuPunchPoint.XStatus,AcuPunchPoint.PPName";
        }

        //From Database Head
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Head-only version of GetDB. Only the key columns and PPName are loaded, and the
            // other content fields keep their current values.
            string Sgo = "SELECT AcuPunchPoint.IDX,AcuPunchPoint.XSource_IDX,AcuPunchPoint.XParent_IDX,AcuPunchPoint.XParent_TBL,AcuPunchPoint.XParent_OBJ,AcuPunchPoint.XCreateTime,AcuPunchPoint.XTime,AcuPunchPoint.XOwner,AcuPunchPoint.XReadPrvg,AcuPunchPoint.XWritePrvg,AcuPunchPoint.XCurrent,AcuPunchPoint.XStatus,AcuPunchPoint.PPName FROM AcuPunchPoint WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, Sgo, cLevel, maxLevel);
            return 1;
        }

        //From Database Head By Par
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string Sgo = "SELECT AcuPunchPoint.IDX,AcuPunchPoint.XSource_IDX,AcuPunchPoint.XParent_IDX,AcuPunchPoint.XParent_TBL,AcuPunchPoint.XParent_OBJ,AcuPunchPoint.XCreateTime,AcuPunchPoint.XTime,AcuPunchPoint.XOwner,AcuPunchPoint.XReadPrvg,AcuPunchPoint.XWritePrvg,AcuPunchPoint.XCurrent,AcuPunchPoint.XStatus,AcuPunchPoint.PPName from AcuPunchPoint where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1" ;
            GetDBHeadbySql(connStr, Sgo, cLevel, maxLevel);
            return 1;
        }

        //From Database Head By Filter
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            // sFilter is appended right after the table name and then followed by " AND ...
            // XCurrent = 1", so it has to supply the WHERE clause itself. Example: " WHERE PPCode
            // = N'x'" gives "... from AcuPunchPoint  WHERE PPCode = N'x' AND
            // AcuPunchPoint.XCurrent = 1". An empty or null filter leaves only the current-record
            // condition.
            string Sgo = "SELECT AcuPunchPoint.IDX,AcuPunchPoint.XSource_IDX,AcuPunchPoint.XParent_IDX,AcuPunchPoint.XParent_TBL,AcuPunchPoint.XParent_OBJ,AcuPunchPoint.XCreateTime,AcuPunchPoint.XTime,AcuPunchPoint.XOwner,AcuPunchPoint.XReadPrvg,AcuPunchPoint.XWritePrvg,AcuPunchPoint.XCurrent,AcuPunchPoint.XStatus,AcuPunchPoint.PPName from AcuPunchPoint ";
            if (sFilter != null && sFilter != "")
                Sgo += sFilter + " AND AcuPunchPoint.XCurrent = 1" ;
            else
                Sgo += " WHERE AcuPunchPoint.XCurrent = 1";
            GetDBHeadbySql(connStr, Sgo, cLevel, maxLevel);
            return 1;
        }

        //From Database Head By FilterX
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            // With IsDistinct true and nMax 50 the query starts "SELECT  DISTINCT TOP 50"; an nMax
            // of zero or less omits TOP. The base text already ends in "WHERE XCurrent = 1 ", so
            // sFilter has to continue that clause, for example "AND PPCode = N'x'".
            string Sgo = "SELECT ";
            if (IsDistinct) Sgo += " DISTINCT";
            if (nMax > 0) Sgo += " TOP " + nMax.ToString();
            Sgo += " AcuPunchPoint.IDX,AcuPunchPoint.XSource_IDX,AcuPunchPoint.XParent_IDX,AcuPunchPoint.XParent_TBL,AcuPunchPoint.XParent_OBJ,AcuPunchPoint.XCreateTime,AcuPunchPoint.XTime,AcuPunchPoint.XOwner,AcuPunchPoint.XReadPrvg,AcuPunchPoint.XWritePrvg,AcuPunchPoint.XCurrent,AcuPunchPoint.XStatus,AcuPunchPoint.PPName from AcuPunchPoint WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "")
                Sgo += sFilter + " AND AcuPunchPoint.XCurrent = 1" ;
            else
                Sgo += " AND AcuPunchPoint.XCurrent = 1";
            GetDBHeadbySql(connStr, Sgo, cLevel, maxLevel);
            return 1;
        }

        //From Database Head By sQuery
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            // Every $HEADFIELDS in sQuery becomes the qualified head column list, so the caller
            // writes, for example, "SELECT $HEADFIELDS FROM AcuPunchPoint WHERE ...". A null
            // sQuery throws NullReferenceException from Replace.
            string Sgo = sQuery.Replace("$HEADFIELDS", "AcuPunchPoint.IDX,AcuPunchPoint.XSource_IDX,AcuPunchPoint.XParent_IDX,AcuPunchPoint.XParent_TBL,AcuPunchPoint.XParent_OBJ,AcuPunchPoint.XCreateTime,AcuPunchPoint.XTime,AcuPunchPoint.XOwner,AcuPunchPoint.XReadPrvg,AcuPunchPoint.XWritePrvg,AcuPunchPoint.XCurrent,AcuPunchPoint.XStatus,AcuPunchPoint.PPName");
            GetDBHeadbySql(connStr, Sgo, cLevel, maxLevel);
            return 1;
        }

        //From Database Head By Sql
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            // Same chain building as GetDBbySql, but the positions follow the thirteen head
            // columns, with PPName at position 12. Any query passed here has to return the columns
            // in exactly that order.
            ACAcuPunchPoint oj;
            ACAcuPunchPoint oTo = null;
            System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(myQuery, myConnection);
            myConnection.Open();
            System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
            int ii=0;
            while (myReader.Read())
            {
                if (ii==0)
                    oj = this;
                else
                    oj = new ACAcuPunchPoint();
                ii=1;
                if (oTo != null) oTo.next = oj;

                if (!myReader.IsDBNull(0)) oj.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) oj.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) oj.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) oj.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) oj.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) oj.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) oj.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) oj.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) oj.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) oj.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) oj.XCurrent = myReader.GetInt32(10);
                // Adds the HeaderOnly value to the stored status. A head-loaded node therefore
                // carries a status different from its row, which matters if the node is written
                // back with AddDB or EditDB.
                if (!myReader.IsDBNull(11)) oj.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) oj.PPName = myReader.GetString(12);
                oTo = oj;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        //From Database Head By Sql
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            // Overload that also adds every node to aList, so each node is reachable both through
            // the chain and through the list. The list is not cleared first, and it must be
            // non-null as soon as a row is read.
            ACAcuPunchPoint oj;
            ACAcuPunchPoint oTo = null;
            System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(myQuery, myConnection);
            myConnection.Open();
            System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
            int ii=0;
            while (myReader.Read())
            {
                if (ii==0)
                    oj = this;
                else
                    oj = new ACAcuPunchPoint();
                ii=1;
                if (oTo != null) oTo.next = oj;

                if (!myReader.IsDBNull(0)) oj.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) oj.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) oj.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) oj.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) oj.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) oj.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) oj.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) oj.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) oj.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) oj.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) oj.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) oj.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) oj.PPName = myReader.GetString(12);
                aList.Add(oj);
                oTo = oj;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        //From DataBase By Sql 
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            // Full-column version of the list overload. As in GetDBbySql, the first row overwrites
            // this instance, and aList receives this instance followed by the new nodes.
            ACAcuPunchPoint oj;
            ACAcuPunchPoint oTo = null;
            System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(myQuery, myConnection);
            myConnection.Open();
            System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
            int ii=0;
            while (myReader.Read())
            {
                if (ii==0)
                    oj = this;
                else
                    oj = new ACAcuPunchPoint();
                ii=1;
                if (oTo != null) oTo.next = oj;

                if (!myReader.IsDBNull(0)) oj.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) oj.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) oj.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) oj.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) oj.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) oj.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) oj.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) oj.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) oj.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) oj.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) oj.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) oj.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) oj.PunchPointSeq = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) oj.PPCode = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) oj.PPName = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) oj.PPProunce = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) oj.PPNameFrom = myReader.GetString(16);
                if (!myReader.IsDBNull(17)) oj.PPOtherName = myReader.GetString(17);
                if (!myReader.IsDBNull(18)) oj.PPNameNote = myReader.GetString(18);
                if (!myReader.IsDBNull(19)) oj.PPFixPoint = myReader.GetString(19);
                if (!myReader.IsDBNull(20)) oj.PPPartialAu = myReader.GetString(20);
                if (!myReader.IsDBNull(21)) oj.PPFunction = myReader.GetString(21);
                if (!myReader.IsDBNull(22)) oj.PPMainCure = myReader.GetString(22);
                if (!myReader.IsDBNull(23)) oj.PPMethod = myReader.GetString(23);
                if (!myReader.IsDBNull(24)) oj.PPPair = myReader.GetString(24);
                if (!myReader.IsDBNull(25)) oj.PPDocNote = myReader.GetString(25);
                if (!myReader.IsDBNull(26)) oj.PPNote = myReader.GetString(26);
                if (!myReader.IsDBNull(27)) oj.PPPictureFile = myReader.GetString(27);
                if (!myReader.IsDBNull(28)) oj.PPVideoFile = myReader.GetString(28);
                aList.Add(oj);
                oTo = oj;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        //Find Some By Field
        public void FindByPPName(string connStr, string sValue, int iSource, ArrayList aList)
        {
            // Adds to aList the key of every current record with this name and source, in reader
            // order, and leaves this instance untouched. Example: two matches with keys 8 and 15
            // append 8 and 15.
            string Sgo = "SELECT IDX";
            Sgo += " from AcuPunchPoint";
            Sgo +=" where XCurrent = 1";
            Sgo +=" AND XSource_IDX="+iSource.ToString();
            Sgo += " AND PPName = N'"+(sValue ?? "").Replace("'", "''")+"'";
            System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connStr);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(Sgo, myConnection);
            myConnection.Open();
            System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
            }
            myReader.Close();
            myConnection.Close();
        }

        //Find Only By Field
        public void FindByPPName(string connStr, string sValue, int iSource, int iParent)
        {
            // Loads the matches into this chain instead of returning keys. The parent condition is
            // added only when iParent is positive, so 0 searches across all parents.
            string Sgo = "SELECT *";
            Sgo += " from AcuPunchPoint";
            Sgo +=" where XCurrent = 1";
            Sgo +=" AND XSource_IDX="+iSource.ToString();
            if (iParent > 0) Sgo += string.Format(" AND XParent_IDX=" + iParent.ToString());
            Sgo += " AND PPName = N'"+(sValue ?? "").Replace("'", "''")+"'";
            GetDBbySql(connStr, Sgo, 0, -1);
        }
        //Memory Management
        public ACAcuPunchPoint GetLast()
        {
            // Walks to the node whose next is null and returns it. Since the loop starts at this,
            // it returns before reaching the final null for any instance it is called on.
            for (ACAcuPunchPoint oj = this; oj != null; oj = oj.next)
            {
                if (oj.next == null) return oj;
            }
            return null;
        }

        // One copy
        public int XCopy(ACAcuPunchPoint bp)
        {
            // Copies field values from the chain bp into this chain. This instance takes the first
            // node's values and a new instance is created and linked for each further node.
            // Example: a bp chain of three nodes gives this plus two new nodes. Returns 0 for a
            // null bp and 1 otherwise.
            if (bp == null) return 0;
            int ii=0;
            ACAcuPunchPoint oj;
            ACAcuPunchPoint oTo = null;
            oj= this;
            ACAcuPunchPoint oj1 = oj;
            ACAcuPunchPoint oj0 = bp;
            for (; oj0 != null; oj0=oj0.next)
            {
                if (ii!=0)
                {
                    oj= new ACAcuPunchPoint();
                    oTo.next = oj;
                }
                ii++;
                // IDX is not copied, so this instance keeps its own key and the new nodes start at
                // 0, which AddDB and EditDB treat as records to insert. The constructor's time
                // stamps on new nodes are overwritten by the copied times.
                oj.XSource_IDX = oj0.XSource_IDX;
                oj.XParent_IDX = oj0.XParent_IDX;
                oj.XParent_TBL = oj0.XParent_TBL;
                oj.XParent_OBJ = oj0.XParent_OBJ;
                oj.XCreateTime = oj0.XCreateTime;
                oj.XTime = oj0.XTime;
                oj.XOwner = oj0.XOwner;
                oj.XReadPrvg = oj0.XReadPrvg;
                oj.XWritePrvg = oj0.XWritePrvg;
                oj.XCurrent = oj0.XCurrent;
                oj.XStatus = oj0.XStatus;
                oj.PunchPointSeq = oj0.PunchPointSeq;
                oj.PPCode = oj0.PPCode;
                oj.PPName = oj0.PPName;
                oj.PPProunce = oj0.PPProunce;
                oj.PPNameFrom = oj0.PPNameFrom;
                oj.PPOtherName = oj0.PPOtherName;
                oj.PPNameNote = oj0.PPNameNote;
                oj.PPFixPoint = oj0.PPFixPoint;
                oj.PPPartialAu = oj0.PPPartialAu;
                oj.PPFunction = oj0.PPFunction;
                oj.PPMainCure = oj0.PPMainCure;
                oj.PPMethod = oj0.PPMethod;
                oj.PPPair = oj0.PPPair;
                oj.PPDocNote = oj0.PPDocNote;
                oj.PPNote = oj0.PPNote;
                oj.PPPictureFile = oj0.PPPictureFile;
                oj.PPVideoFile = oj0.PPVideoFile;
                oTo = oj;
            }
            return 1;
        }

        //To String
        public string ToString(int nind, int iopt)
        {
            // Returns an empty string for a node whose key is not positive, and then the rest of
            // the chain is not rendered either. Each line is indented by nind spaces and ends in
            // CRLF. The bookkeeping lines appear only when iopt is positive.
            string strT="";
            if (IDX <= 0) return strT;
            string stri="";
            for (int ii=0; ii<nind;ii++) stri=stri+" ";
            strT = strT + stri + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
            strT = strT + stri + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
            strT = strT + stri + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
            strT = strT + stri + "XParent_TBL: " + XParent_TBL + "\r\n";
            strT = strT + stri + "XParent_OBJ: " + XParent_OBJ + "\r\n";
            if (XCreateTime != null) strT = strT + stri + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
            if (XTime != null) strT = strT + stri + "XTime: " + XTime.ToString() + "\r\n";
            if (XOwner != null) strT = strT + stri + "XOwner: " + XOwner + "\r\n";
            strT = strT + stri + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
            strT = strT + stri + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
            strT = strT + stri + "XCurrent: " + XCurrent.ToString() + "\r\n";
            strT = strT + stri + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            strT = strT + stri + "PunchPointSeq: " + PunchPointSeq + "\r\n";
            strT = strT + stri + "PPCode: " + PPCode + "\r\n";
            strT = strT + stri + "PPName: " + PPName + "\r\n";
            strT = strT + stri + "PPProunce: " + PPProunce + "\r\n";
            strT = strT + stri + "PPNameFrom: " + PPNameFrom + "\r\n";
            strT = strT + stri + "PPOtherName: " + PPOtherName + "\r\n";
            strT = strT + stri + "PPNameNote: " + PPNameNote + "\r\n";
            strT = strT + stri + "PPFixPoint: " + PPFixPoint + "\r\n";
            strT = strT + stri + "PPPartialAu: " + PPPartialAu + "\r\n";
            strT = strT + stri + "PPFunction: " + PPFunction + "\r\n";
            strT = strT + stri + "PPMainCure: " + PPMainCure + "\r\n";
            strT = strT + stri + "PPMethod: " + PPMethod + "\r\n";
            strT = strT + stri + "PPPair: " + PPPair + "\r\n";
            strT = strT + stri + "PPDocNote: " + PPDocNote + "\r\n";
            strT = strT + stri + "PPNote: " + PPNote + "\r\n";
            strT = strT + stri + "PPPictureFile: " + PPPictureFile + "\r\n";
            strT = strT + stri + "PPVideoFile: " + PPVideoFile + "\r\n";
            // Nodes are separated by one extra CRLF. The recursion passes the same indent, so all
            // nodes line up.
            if (next != null) strT = strT + "\r\n" + next.ToString(nind,iopt);
            return strT;
        }
        public string ToHTML(int nind)
        {
            // Same chain walk as ToString, but in HTML paragraphs, indented with nind non-breaking
            // spaces. The header links to "ACAcuPunchPoint:" followed by the key, and field values
            // are HTML-encoded so markup inside them is shown as text.
            string strT="";
            if (IDX <= 0) return strT;
            string stri="";
            for (int ii=0; ii<nind;ii++) stri=stri+"&nbsp;";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "<b>*AcuPunchPoint: </b></span><a href=\"ACAcuPunchPoint:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PunchPointSeq: </b>" + System.Net.WebUtility.HtmlEncode(PunchPointSeq) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPCode: </b>" + System.Net.WebUtility.HtmlEncode(PPCode) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPName: </b>" + System.Net.WebUtility.HtmlEncode(PPName) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPProunce: </b>" + System.Net.WebUtility.HtmlEncode(PPProunce) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPNameFrom: </b>" + System.Net.WebUtility.HtmlEncode(PPNameFrom) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPOtherName: </b>" + System.Net.WebUtility.HtmlEncode(PPOtherName) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPNameNote: </b>" + System.Net.WebUtility.HtmlEncode(PPNameNote) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPFixPoint: </b>" + System.Net.WebUtility.HtmlEncode(PPFixPoint) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPPartialAu: </b>" + System.Net.WebUtility.HtmlEncode(PPPartialAu) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPFunction: </b>" + System.Net.WebUtility.HtmlEncode(PPFunction) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPMainCure: </b>" + System.Net.WebUtility.HtmlEncode(PPMainCure) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPMethod: </b>" + System.Net.WebUtility.HtmlEncode(PPMethod) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPPair: </b>" + System.Net.WebUtility.HtmlEncode(PPPair) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPDocNote: </b>" + System.Net.WebUtility.HtmlEncode(PPDocNote) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPNote: </b>" + System.Net.WebUtility.HtmlEncode(PPNote) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(PPPictureFile) + "</span></P>";
            strT = strT + "<P class=\"MsoNormal\"><span>" + stri + "&nbsp;&nbsp;<b>PPVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(PPVideoFile) + "</span></P>";
            if (next != null) strT += next.ToHTML(nind);
            return strT;
        }
        public string ToTagString(int nind)
        {
            // Writes a header marker of the form "<<key@ACAcuPunchPoint:key>>". Example: key 25
            // gives "*AcuPunchPoint:<<25@ACAcuPunchPoint:25>>". Each field line is indented two
            // spaces further, and values are written as they are, without escaping.
            string strT="";
            if (IDX <= 0) return strT;
            string stri="";
            for (int ii=0; ii<nind;ii++) stri=stri+" ";
            strT = strT + stri + "*AcuPunchPoint:<<"+IDX.ToString()+"@ACAcuPunchPoint:"+IDX.ToString()+">>\r\n";
            strT = strT + stri + "  PunchPointSeq: " + PunchPointSeq + "\r\n";
            strT = strT + stri + "  PPCode: " + PPCode + "\r\n";
            strT = strT + stri + "  PPName: " + PPName + "\r\n";
            strT = strT + stri + "  PPProunce: " + PPProunce + "\r\n";
            strT = strT + stri + "  PPNameFrom: " + PPNameFrom + "\r\n";
            strT = strT + stri + "  PPOtherName: " + PPOtherName + "\r\n";
            strT = strT + stri + "  PPNameNote: " + PPNameNote + "\r\n";
            strT = strT + stri + "  PPFixPoint: " + PPFixPoint + "\r\n";
            strT = strT + stri + "  PPPartialAu: " + PPPartialAu + "\r\n";
            strT = strT + stri + "  PPFunction: " + PPFunction + "\r\n";
            strT = strT + stri + "  PPMainCure: " + PPMainCure + "\r\n";
            strT = strT + stri + "  PPMethod: " + PPMethod + "\r\n";
            strT = strT + stri + "  PPPair: " + PPPair + "\r\n";
            strT = strT + stri + "  PPDocNote: " + PPDocNote + "\r\n";
            strT = strT + stri + "  PPNote: " + PPNote + "\r\n";
            strT = strT + stri + "  PPPictureFile: " + PPPictureFile + "\r\n";
            strT = strT + stri + "  PPVideoFile: " + PPVideoFile + "\r\n";
            // Nodes follow each other directly, with no blank line between them. A node without a
            // positive key ends the output for the rest of the chain.
            if (next != null) strT += next.ToTagString(nind);
            return strT;
        }
    }
}
