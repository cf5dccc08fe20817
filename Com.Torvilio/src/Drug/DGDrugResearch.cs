/*
 * Maps rows of the DrugResearch table onto record objects and chains them into a singly linked
 * list through next, where the object a method is called on acts as the head. Read methods fill
 * the head from the first row and append new nodes for later rows. Write and delete methods walk
 * the same chain, calling a stored procedure per node over a fresh connection. Header-only reads
 * fill just the twelve bookkeeping columns and mark XStatus with RecordStatusEnum.HeaderOnly.
 * Rendering to XML, plain text, HTML or tagged text recurses along next, and the parent DGDrug can
 * be loaded from XParent_IDX.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Drug
{
    /// <summary>
    /// Serializable lets the runtime serialize an instance together with everything it references,
    /// which includes the rest of the chain reachable through next and any DGDrug loaded into
    /// aParent.
    /// </summary>
    [Serializable()]
    public class DGDrugResearch
    {
		/// <summary>
		/// Database key of the row. Zero or less means the node has not been stored yet: AddDB
		/// fills it, EditDB uses it to choose between the Add and Edit procedures, and the text
		/// renderers return nothing for such a node.
		/// </summary>
		public int IDX;
		public int XSource_IDX;
		/// <summary>
		/// Key of the parent DGDrug row. GetParentData and GetParentStr do nothing when it is zero
		/// or less, and AddDB and EditDB copy the head's value onto every node before saving.
		/// </summary>
		public int XParent_IDX;
		/// <summary>
		/// When empty at save time, this and XParent_OBJ are filled with "Drug" and "DGDrug", and
		/// the defaults stay in the object afterwards.
		/// </summary>
		public string XParent_TBL;
		public string XParent_OBJ;
		/// <summary>
		/// Both timestamps are nullable. A null value is sent to the database as SQL NULL and is
		/// left out of the XML and plain-text output.
		/// </summary>
		public System.DateTime? XCreateTime;
		public System.DateTime? XTime;
		public string XOwner;
		/// <summary>
		/// Privilege values are copied from MDGVar when the object is built or Init runs, and are
		/// later stored as plain integers.
		/// </summary>
		public int XReadPrvg;
		public int XWritePrvg;
		/// <summary>
		/// Every query here that lists current rows filters on XCurrent = 1, so a row with any
		/// other value is skipped by those lookups but still loads through GetDB by key.
		/// </summary>
		public int XCurrent;
		/// <summary>
		/// Header-only loads store the database value plus RecordStatusEnum.HeaderOnly, so this
		/// value then differs from the stored column.
		/// </summary>
		public int XStatus;
		/// <summary>
		/// Used by GetDisplayStr as the row's readable label and sent as an NVarChar parameter of
		/// size 256.
		/// </summary>
		public string DrugResearch_From;
		/// <summary>
		/// Together with DrWork this is the match key for FindByName when EditDB runs with
		/// fCheckName.
		/// </summary>
		public string DrChem;
		/// <summary>
		/// DrWork, DrReport and DrReaction are sent as NText parameters without a size, unlike the
		/// bounded NVarChar fields.
		/// </summary>
		public string DrWork;
		public string DrReport;
		public string DrReaction;
		/// <summary>
		/// DrPictureFile and DrVideoFile are sent as NVarChar parameters of size 1024.
		/// </summary>
		public string DrPictureFile;
		public string DrVideoFile;

        /// <summary>
        /// Link to the following record; null ends the chain. Every chain-walking method starts at
        /// the object it is called on, so calling one on a middle node ignores the nodes before it.
        /// </summary>
        public DGDrugResearch next = null;
        /// <summary>
        /// For each node in the chain, four text fields are passed by ref to Helper.RemoveLink and
        /// then Helper.SetLink with aList, so the helpers can replace the string the node holds.
        /// DrugResearch_From and the two file fields are left as they are.
        /// </summary>
        public void ResetLink(System.Collections.Generic.List<SubjectXX> aList)
        {
            for (var end = this; end != null; end = end.next)
            {
                // RemoveLink runs before SetLink on each field, so SetLink always receives the
                // text as RemoveLink left it.
                Helper.RemoveLink(ref end.DrChem);
                Helper.SetLink(ref end.DrChem, aList);
                Helper.RemoveLink(ref end.DrWork);
                Helper.SetLink(ref end.DrWork, aList);
                Helper.RemoveLink(ref end.DrReport);
                Helper.SetLink(ref end.DrReport, aList);
                Helper.RemoveLink(ref end.DrReaction);
                Helper.SetLink(ref end.DrReaction, aList);
            }
        }

        /// <summary>
        /// Filled only by GetParentData; it stays null until then. GetParentStr uses its own local
        /// object and does not set this field.
        /// </summary>
        public DGDrug aParent = null;

        /// <summary>
        /// Stamps a new record with the current local time for both timestamps, the owner and
        /// privileges from MDGVar, the current marker and the Actived status, so a new object can
        /// be saved without further setup. IDX stays 0 and content fields stay null.
        /// </summary>
        public DGDrugResearch()
        {
            XCreateTime = System.DateTime.Now;
            XTime = System.DateTime.Now;
            // The user ID is read at construction time, so an object keeps the owner that was
            // current when it was built.
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Resets the same bookkeeping values the constructor sets, so a reused object can be
        /// restamped before saving. IDX, next and the content fields are not touched.
        /// </summary>
        public void Init()
        {

            XCreateTime = System.DateTime.Now;
            XTime = System.DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Builds a new DGDrug and loads it by XParent_IDX, passing the level arguments on. When
        /// XParent_IDX is zero or less, aParent keeps whatever it held before.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new DGDrug();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }

        /// <summary>
        /// Returns an empty string when there is no parent key; otherwise it returns the DGDrug
        /// display string for XParent_IDX, looked up with a fresh object that replaces no state of
        /// this one.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0) return "";
            var aParent = new DGDrug();
            return aParent.GetDisplayStr(connStr, XParent_IDX);
        }

        //
        // To Xml
        //
        public string ToXML(int iOne, string sTag, int iHead)
        {
            // Builds a DGDrugResearch element holding a self-closing DGDrugResearchtop element
            // whose attributes are the fields. For example, sTag "List" and a two-node chain with
            // iOne 0 give "<List> <DGDrugResearch> <DGDrugResearchtop IDX='5'
            // .../></DGDrugResearch>  <DGDrugResearch> ... </DGDrugResearch> </List> ", because
            // the recursive call passes an empty tag, so the wrapper appears once.
            string aXml = "";
            if (sTag != "" && sTag != null)
            {
                aXml += "<" + sTag + "> ";
            }
            aXml += "<DGDrugResearch> ";
            aXml += "<DGDrugResearchtop ";
            aXml += "IDX='" + (this.IDX).ToString() + "' ";
            // Bookkeeping attributes appear only when iHead is positive. They are written as they
            // stand, and the nullable times use the default DateTime text of the current culture.
            if (iHead > 0)
            {
			aXml += "XSource_IDX='" + (this.XSource_IDX).ToString() + "' ";
			aXml += "XParent_IDX='" + (this.XParent_IDX) + "' ";
			aXml += "XParent_TBL='" + (this.XParent_TBL) + "' ";
			aXml += "XParent_OBJ='" + (this.XParent_OBJ) + "' ";
			if ((this.XCreateTime) != null) aXml += "XCreateTime='" + (this.XCreateTime) + "' ";
			if ((this.XTime) != null) aXml += "XTime='" + (this.XTime) + "' ";
			if ((this.XOwner) != null) aXml += "XOwner='" + (this.XOwner) + "' ";
			aXml += "XReadPrvg='" + (this.XReadPrvg).ToString() + "' ";
			aXml += "XWritePrvg='" + (this.XWritePrvg).ToString() + "' ";
			aXml += "XCurrent='" + (this.XCurrent).ToString() + "' ";
			aXml += "XStatus='" + (this.XStatus).ToString() + "' ";
			}
			// Null content fields are left out entirely rather than written as empty attributes.
			// SecurityElement.Escape replaces quote, apostrophe, angle bracket and ampersand
			// characters, so a value such as O'Neil cannot end the single-quoted attribute early.
			if ((this.DrugResearch_From) != null) aXml += "DrugResearch_From='" + System.Security.SecurityElement.Escape(this.DrugResearch_From) + "' ";
			if ((this.DrChem) != null) aXml += "DrChem='" + System.Security.SecurityElement.Escape(this.DrChem) + "' ";
			if ((this.DrWork) != null) aXml += "DrWork='" + System.Security.SecurityElement.Escape(this.DrWork) + "' ";
			if ((this.DrReport) != null) aXml += "DrReport='" + System.Security.SecurityElement.Escape(this.DrReport) + "' ";
			if ((this.DrReaction) != null) aXml += "DrReaction='" + System.Security.SecurityElement.Escape(this.DrReaction) + "' ";
			if ((this.DrPictureFile) != null) aXml += "DrPictureFile='" + System.Security.SecurityElement.Escape(this.DrPictureFile) + "' ";
			if ((this.DrVideoFile) != null) aXml += "DrVideoFile='" + System.Security.SecurityElement.Escape(this.DrVideoFile) + "' ";

            aXml += "/>";

            aXml += "</DGDrugResearch> ";
            // With iOne 0 the rest of the chain is appended recursively inside this node's
            // wrapper; any other value renders only this node.
            if (iOne == 0 && next != null)
                aXml += " " + next.ToXML(iOne, "", iHead);

            if (sTag != "" && sTag != null)
            {
                aXml += "</" + sTag + "> ";
            }
            return aXml;
        }

        /// <summary>
        /// Inserts every node in the chain through DrugResearchAdd and stores each returned value
        /// as that node's IDX. The result is the first positive return value: for a three-node
        /// chain getting 41, 42 and 43, the nodes end with IDX 41, 42 and 43 and the method returns
        /// 41.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int retValue = 0;
            int iFirst = 0;
            string ckSql = "";
            //
            var head = this;
            // The head's parent key is captured once and written onto every node, so all nodes are
            // saved under the head's parent even if a later node held a different XParent_IDX.
            var iPar = this.XParent_IDX;
            for (var end = head; end != null; end = end.next)
            {
           		end.XParent_IDX = iPar;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("DrugResearchAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                // The ReturnValue parameter receives the integer returned by the procedure's
                // RETURN statement, which is taken as the new row's key.
                SqlParameter parameterReturnValue = new SqlParameter(
                        "RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction =
                        ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);

                //
                if (string.IsNullOrEmpty(end.XParent_TBL)) end.XParent_TBL = "Drug";
                // This line and the one above write the defaults "Drug" and "DGDrug" into the node
                // itself, so the values persist in the object after the call.
                if (string.IsNullOrEmpty(end.XParent_OBJ)) end.XParent_OBJ = "DGDrug";
                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = end.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);

                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = end.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);

                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (end.XParent_TBL == null)
                    parameterXParent_TBL.Value = DBNull.Value;
                else
                    parameterXParent_TBL.Value = end.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);

                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (end.XParent_OBJ == null)
                    parameterXParent_OBJ.Value = DBNull.Value;
                else
                    parameterXParent_OBJ.Value = end.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);

                // SqlClient treats a parameter whose Value is null as not supplied, so each null
                // field is turned into DBNull.Value to send an explicit SQL NULL.
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (end.XCreateTime == null)
                    parameterXCreateTime.Value = DBNull.Value;
                else
                    parameterXCreateTime.Value = end.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);

                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (end.XTime == null)
                    parameterXTime.Value = DBNull.Value;
                else
                    parameterXTime.Value = end.XTime;
                myCommand.Parameters.Add(parameterXTime);

                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (end.XOwner == null)
                    parameterXOwner.Value = DBNull.Value;
                else
                    parameterXOwner.Value = end.XOwner;
                myCommand.Parameters.Add(parameterXOwner);

                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = end.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);

                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = end.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);

                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = end.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);

                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = end.XStatus;
                myCommand.Parameters.Add(parameterXStatus);

                SqlParameter parameterDrugResearch_From = new SqlParameter("@DrugResearch_From", SqlDbType.NVarChar, 256);
                if (end.DrugResearch_From == null)
                    parameterDrugResearch_From.Value = DBNull.Value;
                else
                    parameterDrugResearch_From.Value = end.DrugResearch_From;
                myCommand.Parameters.Add(parameterDrugResearch_From);

                SqlParameter parameterDrChem = new SqlParameter("@DrChem", SqlDbType.NVarChar, 512);
                if (end.DrChem == null)
                    parameterDrChem.Value = DBNull.Value;
                else
                    parameterDrChem.Value = end.DrChem;
                myCommand.Parameters.Add(parameterDrChem);

                SqlParameter parameterDrWork = new SqlParameter("@DrWork", SqlDbType.NText);
                if (end.DrWork == null)
                    parameterDrWork.Value = DBNull.Value;
                else
                    parameterDrWork.Value = end.DrWork;
                myCommand.Parameters.Add(parameterDrWork);

                SqlParameter parameterDrReport = new SqlParameter("@DrReport", SqlDbType.NText);
                if (end.DrReport == null)
                    parameterDrReport.Value = DBNull.Value;
                else
                    parameterDrReport.Value = end.DrReport;
                myCommand.Parameters.Add(parameterDrReport);

                SqlParameter parameterDrReaction = new SqlParameter("@DrReaction", SqlDbType.NText);
                if (end.DrReaction == null)
                    parameterDrReaction.Value = DBNull.Value;
                else
                    parameterDrReaction.Value = end.DrReaction;
                myCommand.Parameters.Add(parameterDrReaction);

                SqlParameter parameterDrPictureFile = new SqlParameter("@DrPictureFile", SqlDbType.NVarChar, 1024);
                if (end.DrPictureFile == null)
                    parameterDrPictureFile.Value = DBNull.Value;
                else
                    parameterDrPictureFile.Value = end.DrPictureFile;
                myCommand.Parameters.Add(parameterDrPictureFile);

                SqlParameter parameterDrVideoFile = new SqlParameter("@DrVideoFile", SqlDbType.NVarChar, 1024);
                if (end.DrVideoFile == null)
                    parameterDrVideoFile.Value = DBNull.Value;
                else
                    parameterDrVideoFile.Value = end.DrVideoFile;
                myCommand.Parameters.Add(parameterDrVideoFile);

                // Each node opens and closes its own connection. If ExecuteNonQuery throws for one
                // node, the exception leaves the loop and the nodes processed before it stay
                // inserted.
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();

                // The cast expects the procedure to return an integer; the value becomes both this
                // node's key and the candidate result.
                iFirst = (int)parameterReturnValue.Value;
                end.IDX = iFirst;

                if (fChild)
                {
                }
			//
			if (retValue <= 0) retValue = iFirst;

            }
            return retValue;
        }


        /// <summary>
        /// Runs DrugResearchCopy on the row with key iIDX, passing the XCurrent and XStatus values
        /// to apply, and returns the procedure's return value. A key of zero or less returns 0
        /// without touching the database. None of this object's fields are read or changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("DrugResearchCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameterReturnValue.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(parameterReturnValue);

            SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            parameterIDX.Value = iIDX;
            myCommand.Parameters.Add(parameterIDX);

            SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parameterXCurrent.Value = iCurrent;
            myCommand.Parameters.Add(parameterXCurrent);

            SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parameterXStatus.Value = iStatus;
            myCommand.Parameters.Add(parameterXStatus);

            myConnection.Open();
            myCommand.ExecuteNonQuery();
            // The return value is read after ExecuteNonQuery has finished, which is when SqlClient
            // fills output and return-value parameters.
            var xidx = (int)parameterReturnValue.Value;
            myConnection.Close();

            return xidx;
        }


        //
        // AddDB, EditDB
        //
        public int FindByName(string connStr, string sName, string sContent, int iParent)
        {
            // Looks for a current row under parent iParent whose DrChem equals sName and whose
            // DrWork equals sContent. DrWork is cast to NVARCHAR(MAX) because an ntext column
            // cannot be compared with =. A null sName becomes an empty string, and its apostrophes
            // are doubled, so O'Neil becomes N'O''Neil'.
            string ckSql = "SELECT * from [DrugResearch] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() +
			" AND [DrChem] = N'" + (sName ?? "").Replace("'", "''") + "' AND CAST([DrWork] AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sContent) + "'";
            // The lookup fills a fresh object, so the result is the first matching row's IDX, or 0
            // when no row matches, because a new object's IDX keeps its default of 0.
            DGDrugResearch aFind = new DGDrugResearch();
            aFind.GetDBbySql(connStr, ckSql, 0, -1);
            return aFind.IDX;
        }
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            var head = this;
            int retValue = 0;
            int iFirst = 0;
            string endProc = "";
            // As in AddDB, every node is saved under the head's parent key.
            var iPar = this.XParent_IDX;
            for (var end = head; end != null; end = end.next)
            {
           		end.XParent_IDX = iPar;
                if (fCheckName)
                    end.IDX = FindByName(connStr, end.DrChem, end.DrWork, end.XParent_IDX);

                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection2 = new SqlConnection(connStr);
                // The procedure is chosen per node from its IDX after the optional name check, so
                // one call can mix inserts and updates along the chain.
                endProc = "DrugResearchAdd";
                if (end.IDX > 0) endProc = "DrugResearchEdit";

                //

                SqlCommand myCommand = new SqlCommand(endProc, myConnection2);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);

                //
                if (string.IsNullOrEmpty(end.XParent_TBL)) end.XParent_TBL = "Drug";
                if (string.IsNullOrEmpty(end.XParent_OBJ)) end.XParent_OBJ = "DGDrug";
                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = end.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);

                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = end.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);

                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (end.XParent_TBL == null)
                    parameterXParent_TBL.Value = DBNull.Value;
                else
                    parameterXParent_TBL.Value = end.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);

                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (end.XParent_OBJ == null)
                    parameterXParent_OBJ.Value = DBNull.Value;
                else
                    parameterXParent_OBJ.Value = end.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);

                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (end.XCreateTime == null)
                    parameterXCreateTime.Value = DBNull.Value;
                else
                    parameterXCreateTime.Value = end.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);

                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (end.XTime == null)
                    parameterXTime.Value = DBNull.Value;
                else
                    parameterXTime.Value = end.XTime;
                myCommand.Parameters.Add(parameterXTime);

                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (end.XOwner == null)
                    parameterXOwner.Value = DBNull.Value;
                else
                    parameterXOwner.Value = end.XOwner;
                myCommand.Parameters.Add(parameterXOwner);

                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = end.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);

                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = end.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);

                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = end.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);

                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = end.XStatus;
                myCommand.Parameters.Add(parameterXStatus);

                SqlParameter parameterDrugResearch_From = new SqlParameter("@DrugResearch_From", SqlDbType.NVarChar, 256);
                if (end.DrugResearch_From == null)
                    parameterDrugResearch_From.Value = DBNull.Value;
                else
                    parameterDrugResearch_From.Value = end.DrugResearch_From;
                myCommand.Parameters.Add(parameterDrugResearch_From);

                SqlParameter parameterDrChem = new SqlParameter("@DrChem", SqlDbType.NVarChar, 512);
                if (end.DrChem == null)
                    parameterDrChem.Value = DBNull.Value;
                else
                    parameterDrChem.Value = end.DrChem;
                myCommand.Parameters.Add(parameterDrChem);

                SqlParameter parameterDrWork = new SqlParameter("@DrWork", SqlDbType.NText);
                if (end.DrWork == null)
                    parameterDrWork.Value = DBNull.Value;
                else
                    parameterDrWork.Value = end.DrWork;
                myCommand.Parameters.Add(parameterDrWork);

                SqlParameter parameterDrReport = new SqlParameter("@DrReport", SqlDbType.NText);
                if (end.DrReport == null)
                    parameterDrReport.Value = DBNull.Value;
                else
                    parameterDrReport.Value = end.DrReport;
                myCommand.Parameters.Add(parameterDrReport);

                SqlParameter parameterDrReaction = new SqlParameter("@DrReaction", SqlDbType.NText);
                if (end.DrReaction == null)
                    parameterDrReaction.Value = DBNull.Value;
                else
                    parameterDrReaction.Value = end.DrReaction;
                myCommand.Parameters.Add(parameterDrReaction);

                SqlParameter parameterDrPictureFile = new SqlParameter("@DrPictureFile", SqlDbType.NVarChar, 1024);
                if (end.DrPictureFile == null)
                    parameterDrPictureFile.Value = DBNull.Value;
                else
                    parameterDrPictureFile.Value = end.DrPictureFile;
                myCommand.Parameters.Add(parameterDrPictureFile);

                SqlParameter parameterDrVideoFile = new SqlParameter("@DrVideoFile", SqlDbType.NVarChar, 1024);
                if (end.DrVideoFile == null)
                    parameterDrVideoFile.Value = DBNull.Value;
                else
                    parameterDrVideoFile.Value = end.DrVideoFile;
                myCommand.Parameters.Add(parameterDrVideoFile);

                //
                if (end.IDX > 0)
                {
                    // @IDX is sent only to the Edit procedure; the Add procedure receives the same
                    // parameters without it.
                    SqlParameter parameter = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    parameter.Value = end.IDX;
                    myCommand.Parameters.Add(parameter);
                }

                myConnection2.Open();
                
                myCommand.ExecuteNonQuery();
                
                //
                myConnection2.Close();

                // Both procedures report through the return value. The next lines store it as the
                // node's key, so after an edit the node holds whatever DrugResearchEdit returns.
                iFirst = (int)parameterReturnValue.Value;

                if (fChild)
                {
                }
			//
			if (retValue <= 0) retValue = iFirst;
			// Updating the key here means a second EditDB call on the same chain takes the Edit
			// path for nodes that were just inserted.
			end.IDX = iFirst;
            }
            // The console line shows the procedure used for the last node, the head's
            // DrugResearch_From and the returned result.
            System.Console.WriteLine("DGDrugResearch {0} {1}  => {2}", endProc, DrugResearch_From, retValue);
            return retValue;
        }

        /// <summary>
        /// Walks the chain calling DrugResearchDelete with each node's key and returns 1 once the
        /// chain is done. A node whose IDX is zero or less stops the walk and returns 0; nodes
        /// before it have already been deleted and nodes after it are left alone.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (var end = this; end != null; end = end.next)
            {
                if (fChild)
                {
                }
                if (end.IDX <= 0) return 0;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("DrugResearchDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterReturnValue = new SqlParameter(
                        "RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction =
                        ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);

                SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                parameterIDX.Value = end.IDX;
                myCommand.Parameters.Add(parameterIDX);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            return 1;
        }

        //
        // Support func.
        //
        public string GetDisplayStr(string connStr, int iID)
        {
            // Returns the key as text, followed by " : " and DrugResearch_From of the current row
            // with that key. For iID 7 and a From value of "Lab A", the result is "7 : Lab A";
            // with no current row or a NULL value, it is just "7".
            var sRet = iID.ToString() ?? "";
            string sel = "SELECT DrugResearch_From";
            // The key enters the SQL as integer text, so only digits and a minus sign can reach
            // the statement.
            string mySql = sel + " FROM DrugResearch WHERE XCurrent=1 AND IDX=" + iID.ToString();
            //
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand Cmd = new SqlCommand(mySql, Conn);
            Conn.Open();
            SqlDataReader rdr = Cmd.ExecuteReader();
            //
            while (rdr.Read())
            {
                if (!rdr.IsDBNull(0)) sRet += " : " + rdr.GetString(0);	// DrugResearch_From
            }
            rdr.Close();
            Conn.Close();
            return sRet;
        }

        //
        // Find, Select
        //
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Loads the row with key iID into this object without an XCurrent filter, so
            // non-current rows load too. The result is 1 whether or not a row was found.
            string sel = "SELECT * FROM DrugResearch";
            string mySql = sel + " WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, mySql, cLevel, maxLevel);
            return 1;
        }
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sel = "SELECT * FROM DrugResearch";
            // Loads row iID together with every other row that shares its XParent_IDX, through
            // UNION ALL. For example, rows 5, 6 and 7 under parent 2 with iID 6 give row 6 plus
            // rows 5 and 7. Neither part of the query filters on XCurrent.
            string mySql = sel + " WHERE IDX=" + iID.ToString()
                + " UNION ALL " + sel + " WHERE XPARENT_IDX IN "
                + " (SELECT XPARENT_IDX FROM DrugResearch WHERE IDX=" + iID.ToString() + ")"
                + " AND IDX != " + iID.ToString();

            GetDBbySql(connStr, mySql, cLevel, maxLevel);
            return 1;
        }

        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            // Loads every current row whose parent key is iPar, with the first row in this object
            // and the rest chained after it.
            string myQuery = "SELECT * from DrugResearch where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Runs myQuery and turns its rows into a chain: the first row fills this object and each
        /// later row fills a new node linked after the previous one. Columns are read by position 0
        /// to 18, so the query must return the table's columns in exactly that order. When no row
        /// comes back, this object keeps all its values.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDrugResearch lead = null, node;
            //
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand Cmd = new SqlCommand(myQuery, Conn);
            //
            Conn.Open();
            SqlDataReader rdr = Cmd.ExecuteReader();
            int nc = 0;
            while (rdr.Read())
            {
                // The first row goes into this object so the caller's reference becomes the chain
                // head without any reassignment.
                if (nc == 0) node = this; else node = new DGDrugResearch();
                nc++;
                if (lead != null) lead.next = node;
                // A NULL column leaves the field unchanged. On this object that is the earlier
                // value; on a new node it is the constructor default, so a NULL XOwner on the
                // second row leaves MDGVar.CurrentUserID in place.
                if (!rdr.IsDBNull(0)) node.IDX = (rdr.GetInt32(0));

                if (!rdr.IsDBNull(1)) node.XSource_IDX = (rdr.GetInt32(1));
                if (!rdr.IsDBNull(2)) node.XParent_IDX = (rdr.GetInt32(2));
                if (!rdr.IsDBNull(3)) node.XParent_TBL = (rdr.GetString(3));
                if (!rdr.IsDBNull(4)) node.XParent_OBJ = (rdr.GetString(4));
                if (!rdr.IsDBNull(5)) node.XCreateTime = (rdr.GetDateTime(5));
                if (!rdr.IsDBNull(6)) node.XTime = (rdr.GetDateTime(6));
                if (!rdr.IsDBNull(7)) node.XOwner = (rdr.GetString(7));
                if (!rdr.IsDBNull(8)) node.XReadPrvg = (rdr.GetInt32(8));
                if (!rdr.IsDBNull(9)) node.XWritePrvg = (rdr.GetInt32(9));
                if (!rdr.IsDBNull(10)) node.XCurrent = (rdr.GetInt32(10));
                if (!rdr.IsDBNull(11)) node.XStatus = (rdr.GetInt32(11));
                if (!rdr.IsDBNull(12)) node.DrugResearch_From = (rdr.GetString(12));
                if (!rdr.IsDBNull(13)) node.DrChem = (rdr.GetString(13));
                if (!rdr.IsDBNull(14)) node.DrWork = (rdr.GetString(14));
                if (!rdr.IsDBNull(15)) node.DrReport = (rdr.GetString(15));
                if (!rdr.IsDBNull(16)) node.DrReaction = (rdr.GetString(16));
                if (!rdr.IsDBNull(17)) node.DrPictureFile = (rdr.GetString(17));
                if (!rdr.IsDBNull(18)) node.DrVideoFile = (rdr.GetString(18));
                // lead tracks the previous node so the next row can be linked after it.
                lead = node;
            }
            rdr.Close();
            Conn.Close();
            return 1;
        }
        //
        // GetDBHead 관련 함수	
        //
        public string GetDBHeadFields()
        {
            // Returns the twelve bookkeeping columns, qualified by table name, in the order
            // GetDBHeadbySql reads them by position.
            return "DrugResearch.IDX,DrugResearch.XSource_IDX,DrugResearch.XParent_IDX,DrugResearch.XParent_TBL,DrugResearch.XParent_OBJ,DrugResearch.XCreateTime,DrugResearch.XTime,DrugResearch.XOwner,DrugResearch.XReadPrvg,DrugResearch.XWritePrvg,DrugResearch.XCurrent,DrugResearch.XStatus";
        }

        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Loads only the bookkeeping columns for the row with key iID, without an XCurrent
            // filter.
            string sel = "SELECT DrugResearch.IDX,DrugResearch.XSource_IDX,DrugResearch.XParent_IDX,DrugResearch.XParent_TBL,DrugResearch.XParent_OBJ,DrugResearch.XCreateTime,DrugResearch.XTime,DrugResearch.XOwner,DrugResearch.XReadPrvg,DrugResearch.XWritePrvg,DrugResearch.XCurrent,DrugResearch.XStatus";
            string mySql = sel + " FROM DrugResearch WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, mySql, cLevel, maxLevel);
            return 1;
        }
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            // Loads the bookkeeping columns of every current row under parent iPar.
            string myQuery = "SELECT DrugResearch.IDX,DrugResearch.XSource_IDX,DrugResearch.XParent_IDX,DrugResearch.XParent_TBL,DrugResearch.XParent_OBJ,DrugResearch.XCreateTime,DrugResearch.XTime,DrugResearch.XOwner,DrugResearch.XReadPrvg,DrugResearch.XWritePrvg,DrugResearch.XCurrent,DrugResearch.XStatus";
            myQuery += " from DrugResearch where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            // sFilter is appended directly after the FROM clause, so it must bring its own WHERE.
            // For example, "WHERE XParent_IDX = 3" yields "... from DrugResearch WHERE XParent_IDX
            // = 3 AND DrugResearch.XCurrent = 1"; an empty or null filter yields just the XCurrent
            // condition.
            string myQuery = "SELECT DrugResearch.IDX,DrugResearch.XSource_IDX,DrugResearch.XParent_IDX,DrugResearch.XParent_TBL,DrugResearch.XParent_OBJ,DrugResearch.XCreateTime,DrugResearch.XTime,DrugResearch.XOwner,DrugResearch.XReadPrvg,DrugResearch.XWritePrvg,DrugResearch.XCurrent,DrugResearch.XStatus";
            myQuery += " from DrugResearch ";
            if (sFilter != null && sFilter != "")
                myQuery += sFilter + " AND DrugResearch.XCurrent = 1";
            else
                myQuery += " WHERE DrugResearch.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            // DISTINCT is added when IsDistinct is true, and TOP n only when nMax is positive. The
            // WHERE clause already exists, so sFilter must continue it, for example "AND
            // XParent_IDX = 3", which gives "WHERE XCurrent = 1 AND XParent_IDX = 3 AND
            // DrugResearch.XCurrent = 1".
            string myQuery = "SELECT ";
            if (IsDistinct == true) myQuery += " DISTINCT";
            if (nMax > 0) myQuery += " TOP " + nMax.ToString();
            myQuery += " DrugResearch.IDX,DrugResearch.XSource_IDX,DrugResearch.XParent_IDX,DrugResearch.XParent_TBL,DrugResearch.XParent_OBJ,DrugResearch.XCreateTime,DrugResearch.XTime,DrugResearch.XOwner,DrugResearch.XReadPrvg,DrugResearch.XWritePrvg,DrugResearch.XCurrent,DrugResearch.XStatus";
            myQuery += " from DrugResearch";
            myQuery += " WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "")
                myQuery += sFilter + " AND DrugResearch.XCurrent = 1";
            else
                myQuery += " AND DrugResearch.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            // Every $HEADFIELDS token in sQuery is replaced by the qualified bookkeeping column
            // list, so "SELECT $HEADFIELDS FROM DrugResearch WHERE IDX=4" becomes a header query
            // for row 4.
            string myQuery = sQuery.Replace("$HEADFIELDS", "DrugResearch.IDX,DrugResearch.XSource_IDX,DrugResearch.XParent_IDX,DrugResearch.XParent_TBL,DrugResearch.XParent_OBJ,DrugResearch.XCreateTime,DrugResearch.XTime,DrugResearch.XOwner,DrugResearch.XReadPrvg,DrugResearch.XWritePrvg,DrugResearch.XCurrent,DrugResearch.XStatus");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Works like GetDBbySql but reads only columns 0 to 11, so content fields keep their
        /// earlier values (null on new nodes). The query must return the header columns in the
        /// order GetDBHeadFields lists them.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDrugResearch lead = null, node;

            //
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand Cmd = new SqlCommand(myQuery, Conn);
            //
            Conn.Open();
            SqlDataReader rdr = Cmd.ExecuteReader();
            int nc = 0;
            while (rdr.Read())
            {
                if (nc == 0) node = this; else node = new DGDrugResearch();
                nc++;
                if (lead != null)
                {
                    lead.next = node;
                }

                if (!rdr.IsDBNull(0)) node.IDX = (rdr.GetInt32(0));
                if (!rdr.IsDBNull(1)) node.XSource_IDX = (rdr.GetInt32(1));
                if (!rdr.IsDBNull(2)) node.XParent_IDX = (rdr.GetInt32(2));
                if (!rdr.IsDBNull(3)) node.XParent_TBL = (rdr.GetString(3));
                if (!rdr.IsDBNull(4)) node.XParent_OBJ = (rdr.GetString(4));
                if (!rdr.IsDBNull(5)) node.XCreateTime = (rdr.GetDateTime(5));
                if (!rdr.IsDBNull(6)) node.XTime = (rdr.GetDateTime(6));
                if (!rdr.IsDBNull(7)) node.XOwner = (rdr.GetString(7));
                if (!rdr.IsDBNull(8)) node.XReadPrvg = (rdr.GetInt32(8));
                if (!rdr.IsDBNull(9)) node.XWritePrvg = (rdr.GetInt32(9));
                if (!rdr.IsDBNull(10)) node.XCurrent = (rdr.GetInt32(10));
                // HeaderOnly is added to the stored status so later code can tell that this node
                // was only partly loaded.
                if (!rdr.IsDBNull(11)) node.XStatus = (rdr.GetInt32(11)) + (int)RecordStatusEnum.HeaderOnly;
                lead = node;
            }
            rdr.Close();
            Conn.Close();
            return 1;
        }
        /// <summary>
        /// Same as the overload above, but each node, the head included, is also added to aList in
        /// row order, so the caller gets both the chain and indexed access.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugResearch lead = null, node;
            //
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand Cmd = new SqlCommand(myQuery, Conn);

            Conn.Open();
            SqlDataReader rdr = Cmd.ExecuteReader();
            int nc = 0;
            while (rdr.Read())
            {
                if (nc == 0) node = this; else node = new DGDrugResearch();
                nc++;

                if (lead != null)
                {
                    lead.next = node;
                }
                if (!rdr.IsDBNull(0)) node.IDX = (rdr.GetInt32(0));
                if (!rdr.IsDBNull(1)) node.XSource_IDX = (rdr.GetInt32(1));
                if (!rdr.IsDBNull(2)) node.XParent_IDX = (rdr.GetInt32(2));
                if (!rdr.IsDBNull(3)) node.XParent_TBL = (rdr.GetString(3));
                if (!rdr.IsDBNull(4)) node.XParent_OBJ = (rdr.GetString(4));
                if (!rdr.IsDBNull(5)) node.XCreateTime = (rdr.GetDateTime(5));
                if (!rdr.IsDBNull(6)) node.XTime = (rdr.GetDateTime(6));
                if (!rdr.IsDBNull(7)) node.XOwner = (rdr.GetString(7));
                if (!rdr.IsDBNull(8)) node.XReadPrvg = (rdr.GetInt32(8));
                if (!rdr.IsDBNull(9)) node.XWritePrvg = (rdr.GetInt32(9));
                if (!rdr.IsDBNull(10)) node.XCurrent = (rdr.GetInt32(10));
                if (!rdr.IsDBNull(11)) node.XStatus = (rdr.GetInt32(11)) + (int)RecordStatusEnum.HeaderOnly;
                // The node is added after it is filled, so the list and the chain hold the same
                // objects.
                aList.Add(node);
                lead = node;
            }
            rdr.Close();
            Conn.Close();
            return 1;
        }

        //
        //
        //
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            // Full-column version of the list-filling load: columns 0 to 18 are read by position
            // as in GetDBbySql, and each node is also added to aList.
            DGDrugResearch lead = null, node;
            //
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand Cmd = new SqlCommand(myQuery, Conn);

            Conn.Open();
            SqlDataReader rdr = Cmd.ExecuteReader();
            int nc = 0;
            while (rdr.Read())
            {
                if (nc == 0) node = this; else node = new DGDrugResearch();
                nc++;
                if (lead != null)
                {
                    lead.next = node;
                }
                if (!rdr.IsDBNull(0)) node.IDX = (rdr.GetInt32(0));
                if (!rdr.IsDBNull(1)) node.XSource_IDX = (rdr.GetInt32(1));
                if (!rdr.IsDBNull(2)) node.XParent_IDX = (rdr.GetInt32(2));
                if (!rdr.IsDBNull(3)) node.XParent_TBL = (rdr.GetString(3));
                if (!rdr.IsDBNull(4)) node.XParent_OBJ = (rdr.GetString(4));
                if (!rdr.IsDBNull(5)) node.XCreateTime = (rdr.GetDateTime(5));
                if (!rdr.IsDBNull(6)) node.XTime = (rdr.GetDateTime(6));
                if (!rdr.IsDBNull(7)) node.XOwner = (rdr.GetString(7));
                if (!rdr.IsDBNull(8)) node.XReadPrvg = (rdr.GetInt32(8));
                if (!rdr.IsDBNull(9)) node.XWritePrvg = (rdr.GetInt32(9));
                if (!rdr.IsDBNull(10)) node.XCurrent = (rdr.GetInt32(10));
                if (!rdr.IsDBNull(11)) node.XStatus = (rdr.GetInt32(11));
                if (!rdr.IsDBNull(12)) node.DrugResearch_From = (rdr.GetString(12));
                if (!rdr.IsDBNull(13)) node.DrChem = (rdr.GetString(13));
                if (!rdr.IsDBNull(14)) node.DrWork = (rdr.GetString(14));
                if (!rdr.IsDBNull(15)) node.DrReport = (rdr.GetString(15));
                if (!rdr.IsDBNull(16)) node.DrReaction = (rdr.GetString(16));
                if (!rdr.IsDBNull(17)) node.DrPictureFile = (rdr.GetString(17));
                if (!rdr.IsDBNull(18)) node.DrVideoFile = (rdr.GetString(18));
                // The head is this object, so aList's first entry is the caller's own instance
                // when at least one row was read.
                aList.Add(node);
                lead = node;
            }
            rdr.Close();
            Conn.Close();
            return 1;
        }

        /// <summary>
        /// Follows next until it reaches a node without a successor and returns that node; for a
        /// single node it returns this.
        /// </summary>
        public DGDrugResearch GetLast()
        {
            for (var curr = this; curr != null; curr = curr.next)
            {
                if (curr.next == null) return curr;
            }
            return null;
        }
        // Copy 
        public int XCopy(DGDrugResearch bp)
        {
            // Copies the values of chain bp into a chain headed by this object, creating and
            // linking a new node for each of bp's nodes after the first, so a three-node bp leaves
            // this object plus two new nodes. A null bp returns 0; otherwise the result is 1.
            if (bp == null) return 0;
            int nc = 0;
            DGDrugResearch lead = null;
            //
            DGDrugResearch node = this;
            DGDrugResearch head = node;
            //
            for (var curr = bp; curr != null; curr = curr.next)
            {
                // From the second source node on, a fresh node is created and linked after the
                // previous one; the first source node's values go into this object.
                if (nc != 0)
                {
                    node = new DGDrugResearch();
                    lead.next = node;
                }
                nc++;
                // IDX is not copied, so the head keeps its own key and new nodes keep 0, which
                // lets AddDB store the copies as new rows.
                node.XSource_IDX = (curr.XSource_IDX);
                node.XParent_IDX = (curr.XParent_IDX);
                node.XParent_TBL = (curr.XParent_TBL);
                node.XParent_OBJ = (curr.XParent_OBJ);
                node.XCreateTime = (curr.XCreateTime);
                node.XTime = (curr.XTime);
                node.XOwner = (curr.XOwner);
                node.XReadPrvg = (curr.XReadPrvg);
                node.XWritePrvg = (curr.XWritePrvg);
                node.XCurrent = (curr.XCurrent);
                node.XStatus = (curr.XStatus);
                node.DrugResearch_From = (curr.DrugResearch_From);
                node.DrChem = (curr.DrChem);
                node.DrWork = (curr.DrWork);
                node.DrReport = (curr.DrReport);
                node.DrReaction = (curr.DrReaction);
                node.DrPictureFile = (curr.DrPictureFile);
                node.DrVideoFile = (curr.DrVideoFile);

                lead = node;
            }
            return 1;

        }

        //
        // Utility
        //
        public string ToString(int nind, int iopt)
        {
            string myStr = "";
            // A node whose IDX is zero or less returns an empty string, which also ends the
            // recursion, so later nodes in the chain are not printed.
            if (IDX <= 0) return myStr;
            //
            string sTab = "";
            // nind sets the number of leading spaces, so nind 2 gives "  *IDX: 5" on the first
            // line.
            for (int it = 0; it < nind; it++) sTab += " ";
            myStr += sTab + "*IDX: " + IDX.ToString() + "\r\n";
            // Bookkeeping lines appear only when iopt is positive; content lines are always
            // written, with nothing after the colon when the value is null.
            if (iopt > 0)
            {
            
			myStr += sTab + "XSource_IDX: " + (this.XSource_IDX).ToString() + "\r\n";
			myStr += sTab + "XParent_IDX: " + (this.XParent_IDX) + "\r\n";
			myStr += sTab + "XParent_TBL: " + (this.XParent_TBL) + "\r\n";
			myStr += sTab + "XParent_OBJ: " + (this.XParent_OBJ) + "\r\n";
			if ((this.XCreateTime) != null) myStr += sTab + "XCreateTime: " + (this.XCreateTime) + "\r\n";
			if ((this.XTime) != null) myStr += sTab + "XTime: " + (this.XTime) + "\r\n";
			if ((this.XOwner) != null) myStr += sTab + "XOwner: " + (this.XOwner) + "\r\n";
			myStr += sTab + "XReadPrvg: " + (this.XReadPrvg).ToString() + "\r\n";
			myStr += sTab + "XWritePrvg: " + (this.XWritePrvg).ToString() + "\r\n";
			myStr += sTab + "XCurrent: " + (this.XCurrent).ToString() + "\r\n";
			myStr += sTab + "XStatus: " + (this.XStatus).ToString() + "\r\n";
			}
			myStr += sTab + "DrugResearch_From: " + (this.DrugResearch_From) + "\r\n";
			myStr += sTab + "DrChem: " + (this.DrChem) + "\r\n";
			myStr += sTab + "DrWork: " + (this.DrWork) + "\r\n";
			myStr += sTab + "DrReport: " + (this.DrReport) + "\r\n";
			myStr += sTab + "DrReaction: " + (this.DrReaction) + "\r\n";
			myStr += sTab + "DrPictureFile: " + (this.DrPictureFile) + "\r\n";
			myStr += sTab + "DrVideoFile: " + (this.DrVideoFile) + "\r\n";


            // Nodes are separated by a blank line, and the same indent and option are used for the
            // whole chain.
            if (next != null) myStr += "\r\n" + next.ToString(nind, iopt);
            return myStr;
        }

		//
        // Utility
        //
        public string ToHTML(int nind)
        {
            string myStr = "";
            // Renders the node as HTML paragraphs with the MsoNormal class, showing content fields
            // only; a key of zero or less returns an empty string and ends the chain output.
            if (IDX <= 0) return myStr;
            //
            string sTab = "";
            // The indent uses one &nbsp; per level because plain spaces would collapse in HTML.
            for (int it = 0; it < nind; it++) sTab += "&nbsp;";
            // The heading links to "DGDrugResearch:" plus the key, with the key as the link text.
            myStr += "<P class=\"MsoNormal\"><span>" + sTab + "<b>*DrugResearch: </b></span><a href=\"DGDrugResearch:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
 			myStr += "<P class=\"MsoNormal\"><span>" + sTab + "&nbsp;&nbsp;<b>DrugResearch_From: </b>" + System.Net.WebUtility.HtmlEncode(this.DrugResearch_From) + "</span></P>";
			myStr += "<P class=\"MsoNormal\"><span>" + sTab + "&nbsp;&nbsp;<b>DrChem: </b>" + System.Net.WebUtility.HtmlEncode(this.DrChem) + "</span></P>";
			myStr += "<P class=\"MsoNormal\"><span>" + sTab + "&nbsp;&nbsp;<b>DrWork: </b>" + System.Net.WebUtility.HtmlEncode(this.DrWork) + "</span></P>";
			myStr += "<P class=\"MsoNormal\"><span>" + sTab + "&nbsp;&nbsp;<b>DrReport: </b>" + System.Net.WebUtility.HtmlEncode(this.DrReport) + "</span></P>";
			myStr += "<P class=\"MsoNormal\"><span>" + sTab + "&nbsp;&nbsp;<b>DrReaction: </b>" + System.Net.WebUtility.HtmlEncode(this.DrReaction) + "</span></P>";
			myStr += "<P class=\"MsoNormal\"><span>" + sTab + "&nbsp;&nbsp;<b>DrPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(this.DrPictureFile) + "</span></P>";
			myStr += "<P class=\"MsoNormal\"><span>" + sTab + "&nbsp;&nbsp;<b>DrVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(this.DrVideoFile) + "</span></P>";

            // Later nodes follow directly with no separator, since each paragraph already starts a
            // new block.
            if (next != null) myStr += next.ToHTML(nind);
            return myStr;
        }

        //
        // Tag String - Special for Text & Tag Editor
        //
        public string ToTagString(int nind)
        {
            string myStr = "";
            // Builds the tagged-text form; a key of zero or less returns an empty string and stops
            // the chain output.
            if (IDX <= 0) return myStr;
            //
            string sTab = "";
            for (int it = 0; it < nind; it++) sTab += " ";
            // The heading wraps the key and the "DGDrugResearch:" key reference in << >>, so key 5
            // gives "*DrugResearch:<<5@DGDrugResearch:5>>".
            myStr += sTab + "*DrugResearch:<<" + IDX.ToString() + "@DGDrugResearch:" + IDX.ToString() + ">>\r\n";
            myStr += sTab + "  DrugResearch_From: " + (this.DrugResearch_From) + "\r\n";
            myStr += sTab + "  DrChem: " + (this.DrChem) + "\r\n";
            myStr += sTab + "  DrWork: " + (this.DrWork) + "\r\n";
            myStr += sTab + "  DrReport: " + (this.DrReport) + "\r\n";
            myStr += sTab + "  DrReaction: " + (this.DrReaction) + "\r\n";
            myStr += sTab + "  DrPictureFile: " + (this.DrPictureFile) + "\r\n";
            myStr += sTab + "  DrVideoFile: " + (this.DrVideoFile) + "\r\n";

            // Unlike ToString, nodes follow each other with no blank line, and no bookkeeping
            // fields are written.
            if (next != null) myStr += next.ToTagString(nind);
            return myStr;
        }
    }
}
