/*
 * Maps rows of the DgSeCharacter table onto records that hold a SeCharacter_From /
 * SeCharacter_Value pair plus header columns for parent link, timestamps, owner, privileges and
 * status. Records that share one parent are chained through the next field, and nearly every
 * method walks that chain starting from the instance it is called on. The Get… readers fill this
 * instance from the first row and append a new record for each further row. AddDB and EditDB send
 * each chained record through its own stored-procedure call and write the returned key into IDX.
 * ToXML, ToString, ToHTML and ToTagString render the whole chain from this record on.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Drug
{
    /// <summary>
    /// Being Serializable, the class serializes an instance together with everything reachable from
    /// its next chain and its aParent field.
    /// </summary>
    [Serializable]
    public class DGDgSeCharacter
    {
        /// <summary>
        /// Key
        /// </summary>
        public int IDX;
        /// <summary>
        /// These header columns occupy reader ordinals 1 to 11, just after IDX at 0, in the order
        /// GetDBHeadFields lists them; the readers rely on that column order.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// AddDB and EditDB copy the head record's value into every chained record, so all records
        /// in one chain end up pointing at the same parent row.
        /// </summary>
        public int XParent_IDX;
        public string XParent_TBL;
        public string XParent_OBJ;

        /// <summary>
        /// Nullable so that a missing time reaches the stored procedures as DBNull rather than as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// The search queries (FindByName, GetDBbyPar, GetDisplayStr and the head filters) only
        /// match rows whose stored XCurrent is 1.
        /// </summary>
        public int XCurrent;
        public int XStatus;

        /// <summary>
        /// SeCharacter_From goes out as NVarChar(256). SeCharacter_Value goes out as NText, which
        /// is why FindByName casts that column before comparing it.
        /// </summary>
        public string SeCharacter_From;
        public string SeCharacter_Value;

        /// <summary>
        /// Link to the next record with the same parent. It is null on the tail, and GetLast stops
        /// there.
        /// </summary>
        public DGDgSeCharacter next; //For DXList
        /// <summary>
        /// For each record in the chain, existing links are removed from SeCharacter_Value before
        /// they are set again from aList, so the value is rebuilt rather than added to.
        /// </summary>
        public void ResetLink(List<Com.Torvilio.XHelper.SubjectXX> aList)
        {
            for (DGDgSeCharacter aRec = this; aRec != null; aRec = aRec.next)
            {
                Helper.RemoveLink(ref aRec.SeCharacter_Value);
                Helper.SetLink(ref aRec.SeCharacter_Value, aList);
            }
        }
        //for parent
        public DGDrugSection aParent = null; 
       
        /// <summary>
        /// Stamps both times with the local clock and takes owner, privileges and XCurrent from the
        /// MDGVar globals. IDX stays 0, which the save and render methods treat as "not yet
        /// stored".
        /// </summary>
        public DGDgSeCharacter()
        {
            XCreateTime = System.DateTime.Now;
            XTime = System.DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived; //active
        }
        /// <summary>
        /// Resets the same header fields the constructor sets, for an instance being reused. IDX,
        /// the parent fields, the content fields and next are left as they are.
        /// </summary>
        public void Init()
        {
            XCreateTime = System.DateTime.Now;
            XTime = System.DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived; //active
        }
        /// <summary>
        /// Loads the parent DGDrugSection into aParent, passing the level arguments on. When
        /// XParent_IDX is 0 or negative, nothing is loaded and aParent keeps whatever it held
        /// before.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new DGDrugSection();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Returns an empty string when there is no parent key; otherwise it asks a fresh
        /// DGDrugSection for the display text of that key.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0)
                return "";
            DGDrugSection a = new DGDrugSection();
            return a.GetDisplayStr(connStr, XParent_IDX);
        }
        /// <summary>
        /// Builds an XML fragment by string concatenation. With iOne == 0 it recurses along next,
        /// so one call renders the whole chain. Example: a chain of two with sTag "L" and iHead 0
        /// gives "&lt;L&gt; &lt;DGDgSeCharacter&gt; &lt;DGDgSeCharactertop IDX='5' …
        /// /&gt;&lt;/DGDgSeCharacter&gt;  &lt;DGDgSeCharacter&gt; … &lt;/DGDgSeCharacter&gt;
        /// &lt;/L&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string aStr = "";

            // The recursive call passes an empty tag, so the optional wrapper element encloses the
            // whole chain once rather than each record.
            if ((sTag != "") && (sTag != null))
            {
                aStr += "<" + sTag + "> ";
            }
            aStr += "<DGDgSeCharacter> ";
            aStr += "<DGDgSeCharactertop ";

            aStr += "IDX='" + IDX.ToString() + "' ";
            // With iHead 0 only IDX and the two content attributes are written; any positive value
            // adds every header column.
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

            // Both content values pass through SecurityElement.Escape, so quotes, ampersands and
            // angle brackets inside them do not end the single-quoted attribute.
            if (SeCharacter_From != null) aStr += "SeCharacter_From='" + System.Security.SecurityElement.Escape(SeCharacter_From) + "' ";
            if (SeCharacter_Value != null) aStr += "SeCharacter_Value='" + System.Security.SecurityElement.Escape(SeCharacter_Value) + "' ";

            aStr += "/>";

            aStr += "</DGDgSeCharacter> ";

            // Any non-zero iOne renders this record alone.
            if (iOne == 0)
            {
                if (next != null)
                {
                    aStr += " " + next.ToXML(iOne, "", iHead);
                }
            }

            if ((sTag != "") && (sTag != null))
            {
                aStr += "</" + sTag + "> ";
            }
            return aStr;
        }
        /// <summary>
        /// Inserts every record in the chain, one stored-procedure call and one connection per
        /// record. Each new key goes into that record's IDX. Returns the first positive key; if
        /// none is positive it returns the last record's value. Example: returns 0, 7, 9 give 7;
        /// returns -1, -2 give -2.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int aRowsEffected = 0;
            int nID = 0;
            string myQuery = "";

            // The head record's parent key is taken once before the loop, so a different
            // XParent_IDX on a later record is overwritten by it.
            int parIDX = XParent_IDX; //These should be the same, but it's safer to force it
            for (DGDgSeCharacter aRec = this; aRec != null; aRec = aRec.next)
            {
                aRec.XParent_IDX = parIDX;

                // A new connection is opened and closed for each record; no transaction spans the
                // chain, so records inserted before a failing call stay inserted.
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("DgSeCharacterAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                // The procedure's RETURN_VALUE is read as the new row's IDX.
                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);

                // Empty or null parent table and object names are replaced on the record itself
                // before binding, so the null checks that follow always find a string for these
                // two.
                if (String.IsNullOrEmpty(aRec.XParent_TBL)) aRec.XParent_TBL = "DrugSection";
                if (String.IsNullOrEmpty(aRec.XParent_OBJ)) aRec.XParent_OBJ = "DGDrugSection";

                SqlParameter paraXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                paraXSource_IDX.Value = aRec.XSource_IDX;
                myCommand.Parameters.Add(paraXSource_IDX);

                SqlParameter paraXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                paraXParent_IDX.Value = aRec.XParent_IDX;
                myCommand.Parameters.Add(paraXParent_IDX);

                // Each nullable field is bound as DBNull when it is null, because a null parameter
                // value would otherwise not be sent as SQL NULL.
                SqlParameter paraXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (aRec.XParent_TBL == null)
                    paraXParent_TBL.Value = DBNull.Value;
                else
                    paraXParent_TBL.Value = aRec.XParent_TBL;
                myCommand.Parameters.Add(paraXParent_TBL);

                SqlParameter paraXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (aRec.XParent_OBJ == null)
                    paraXParent_OBJ.Value = DBNull.Value;
                else
                    paraXParent_OBJ.Value = aRec.XParent_OBJ;
                myCommand.Parameters.Add(paraXParent_OBJ);

                SqlParameter paraXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (aRec.XCreateTime == null)
                    paraXCreateTime.Value = DBNull.Value;
                else
                    paraXCreateTime.Value = aRec.XCreateTime;
                myCommand.Parameters.Add(paraXCreateTime);

                SqlParameter paraXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (aRec.XTime == null)
                    paraXTime.Value = DBNull.Value;
                else
                    paraXTime.Value = aRec.XTime;
                myCommand.Parameters.Add(paraXTime);

                SqlParameter paraXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (aRec.XOwner == null)
                    paraXOwner.Value = DBNull.Value;
                else
                    paraXOwner.Value = aRec.XOwner;
                myCommand.Parameters.Add(paraXOwner);

                SqlParameter paraXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                paraXReadPrvg.Value = aRec.XReadPrvg;
                myCommand.Parameters.Add(paraXReadPrvg);

                SqlParameter paraXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                paraXWritePrvg.Value = aRec.XWritePrvg;
                myCommand.Parameters.Add(paraXWritePrvg);

                SqlParameter paraXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                paraXCurrent.Value = aRec.XCurrent;
                myCommand.Parameters.Add(paraXCurrent);

                SqlParameter paraXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                paraXStatus.Value = aRec.XStatus;
                myCommand.Parameters.Add(paraXStatus);

                SqlParameter parSeCharacter_From = new SqlParameter("@SeCharacter_From", SqlDbType.NVarChar, 256);
                if (aRec.SeCharacter_From == null)
                    parSeCharacter_From.Value = DBNull.Value;
                else
                    parSeCharacter_From.Value = aRec.SeCharacter_From;
                myCommand.Parameters.Add(parSeCharacter_From);

                // NText is bound without a size, so the value length is not capped the way the
                // 256-character From field is.
                SqlParameter parSeCharacter_Value = new SqlParameter("@SeCharacter_Value", SqlDbType.NText);
                if (aRec.SeCharacter_Value == null)
                    parSeCharacter_Value.Value = DBNull.Value;
                else
                    parSeCharacter_Value.Value = aRec.SeCharacter_Value;
                myCommand.Parameters.Add(parSeCharacter_Value);

                // The return-value parameter is only filled after ExecuteNonQuery completes, which
                // is why it is read after the call.
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                // Despite its name, this variable holds the procedure's return value, which
                // becomes the record's IDX.
                aRowsEffected = (int)parameterReturnValue.Value;
                aRec.IDX = aRowsEffected;

                if (fChild )
                {
                }
                // Keeps the first positive key, but keeps replacing nID while it is still 0 or
                // negative.
                if (nID <= 0)
                    nID = aRowsEffected;
            }
            // Only the first key comes back; callers that need later keys read IDX from each
            // record in the chain.
            return nID; //Return first one            
        }
        /// <summary>
        /// Copies a single stored row, not the chain, through the DgSeCharacterCopy procedure,
        /// passing the XCurrent and XStatus values the copy should carry. A key of 0 or below
        /// returns 0 without contacting the database.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            // Guard for records that were never saved, whose IDX is still 0.
            if (iIDX <= 0)
                return 0;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("DgSeCharacterCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameterReturnValue.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(parameterReturnValue);

            SqlParameter paraIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            paraIDX.Value = iIDX;
            myCommand.Parameters.Add(paraIDX);

            SqlParameter paraXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            paraXCurrent.Value = iCurrent;
            myCommand.Parameters.Add(paraXCurrent);

            SqlParameter paraXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            paraXStatus.Value = iStatus;
            myCommand.Parameters.Add(paraXStatus);

            myConnection.Open();
            myCommand.ExecuteNonQuery();
            // The procedure's return value is passed straight back to the caller.
            int rst = (int)parameterReturnValue.Value;
            myConnection.Close();

            return rst;
        }
        /// <summary>
        /// Finds a current row under parent iParent whose From and Value both match exactly, and
        /// returns its IDX, or 0 when no row matches. EditDB uses it to turn an insert into an
        /// update.
        /// </summary>
        public int FindByName(string connStr, string sName, string sContent, int iParent)
        {
            // SeCharacter_Value is cast to NVARCHAR(MAX) because SQL Server cannot compare an
            // ntext column with =.
            string myQuery = "SELECT IDX from [DgSeCharacter] where XCurrent = 1 AND XParent_IDX = @XParent_IDX"
                + " AND [SeCharacter_From] = @SeCharacter_From AND CAST([SeCharacter_Value] AS NVARCHAR(MAX)) = @SeCharacter_Value";

            int nIDX = 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myCommand.Parameters.Add("@XParent_IDX", SqlDbType.Int, 4).Value = iParent;
            // Null arguments are sent as empty strings, so a null field matches a stored empty
            // string but not a stored NULL, since NULL = '' is not true in SQL.
            myCommand.Parameters.Add("@SeCharacter_From", SqlDbType.NVarChar, 256).Value = sName ?? "";
            myCommand.Parameters.Add("@SeCharacter_Value", SqlDbType.NVarChar, -1).Value = sContent ?? "";

            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            // Only the first matching row is read; if duplicates exist, which key comes back
            // depends on the order the server returns them in.
            if (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) nIDX = myReader.GetInt32(0);
            }
            myReader.Close();
            myConnection.Close();
            return nIDX; //If found it will set IDX to its index, otherwise it will be 0.
        }        
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        { //Edit all same level records to database.
            int nRowsEffected = 0;
            DGDgSeCharacter aRec = this;
            int nID = 0;
            string sproc = "";

            // As in AddDB, all records are forced onto the head record's parent before any of them
            // is saved.
            int parIDX = XParent_IDX; //These should be the same, but it's safer to force it
            for (; aRec != null; aRec = aRec.next)
            {
                aRec.XParent_IDX = parIDX; //Force parant to be XParent_IDX

                // With fCheckName, the record's IDX is replaced by the lookup result. Example: a
                // record with IDX 12 whose Value was changed no longer matches row 12, gets IDX 0,
                // and is inserted as a new row instead of editing row 12.
                if(fCheckName) aRec.IDX = FindByName(connStr, aRec.SeCharacter_From, aRec.SeCharacter_Value, aRec.XParent_IDX);

                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection2 = new SqlConnection(connStr);
                // The procedure name is chosen per record, so one chain can mix inserts and edits.
                sproc = "DgSeCharacterAdd";
                if (aRec.IDX > 0) 
                    sproc = "DgSeCharacterEdit";

                SqlCommand myCommand = new SqlCommand(sproc, myConnection2);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);

                if (String.IsNullOrEmpty(aRec.XParent_TBL)) aRec.XParent_TBL = "DrugSection";
                if (String.IsNullOrEmpty(aRec.XParent_OBJ)) aRec.XParent_OBJ = "DGDrugSection";

                SqlParameter paraXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                paraXSource_IDX.Value = aRec.XSource_IDX;
                myCommand.Parameters.Add(paraXSource_IDX);

                SqlParameter paraXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                paraXParent_IDX.Value = aRec.XParent_IDX;
                myCommand.Parameters.Add(paraXParent_IDX);

                SqlParameter paraXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (aRec.XParent_TBL == null)
                    paraXParent_TBL.Value = DBNull.Value;
                else
                    paraXParent_TBL.Value = aRec.XParent_TBL;
                myCommand.Parameters.Add(paraXParent_TBL);

                SqlParameter paraXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (aRec.XParent_OBJ == null)
                    paraXParent_OBJ.Value = DBNull.Value;
                else
                    paraXParent_OBJ.Value = aRec.XParent_OBJ;
                myCommand.Parameters.Add(paraXParent_OBJ);

                SqlParameter paraXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (aRec.XCreateTime == null)
                    paraXCreateTime.Value = DBNull.Value;
                else
                    paraXCreateTime.Value = aRec.XCreateTime;
                myCommand.Parameters.Add(paraXCreateTime);

                SqlParameter paraXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (aRec.XTime == null)
                    paraXTime.Value = DBNull.Value;
                else
                    paraXTime.Value = aRec.XTime;
                myCommand.Parameters.Add(paraXTime);

                SqlParameter paraXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (aRec.XOwner == null)
                    paraXOwner.Value = DBNull.Value;
                else
                    paraXOwner.Value = aRec.XOwner;
                myCommand.Parameters.Add(paraXOwner);

                SqlParameter paraXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                paraXReadPrvg.Value = aRec.XReadPrvg;
                myCommand.Parameters.Add(paraXReadPrvg);

                SqlParameter paraXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                paraXWritePrvg.Value = aRec.XWritePrvg;
                myCommand.Parameters.Add(paraXWritePrvg);

                SqlParameter paraXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                paraXCurrent.Value = aRec.XCurrent;
                myCommand.Parameters.Add(paraXCurrent);

                SqlParameter paraXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                paraXStatus.Value = aRec.XStatus;
                myCommand.Parameters.Add(paraXStatus);

                SqlParameter parSeCharacter_From = new SqlParameter("@SeCharacter_From", SqlDbType.NVarChar, 256);
                if (aRec.SeCharacter_From == null)
                    parSeCharacter_From.Value = DBNull.Value;
                else
                    parSeCharacter_From.Value = aRec.SeCharacter_From;
                myCommand.Parameters.Add(parSeCharacter_From);

                SqlParameter parSeCharacter_Value = new SqlParameter("@SeCharacter_Value", SqlDbType.NText);
                if (aRec.SeCharacter_Value == null)
                    parSeCharacter_Value.Value = DBNull.Value;
                else
                    parSeCharacter_Value.Value = aRec.SeCharacter_Value;
                myCommand.Parameters.Add(parSeCharacter_Value);

                // Only the edit procedure receives @IDX; the add procedure gets no key parameter.
                if (aRec.IDX > 0)
                {
                    SqlParameter paraIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    paraIDX.Value = aRec.IDX;
                    myCommand.Parameters.Add(paraIDX);
                }

                myConnection2.Open();
                myCommand.ExecuteNonQuery();
                myConnection2.Close();
                // For edits as well as adds, the procedure's return value becomes the record's IDX
                // at the end of the loop body.
                nRowsEffected = (int)parameterReturnValue.Value;

                if (fChild )
                {
                }
                // Same rule as AddDB: the first positive return value wins.
                if (nID <= 0)
                    nID = nRowsEffected;
                aRec.IDX = nRowsEffected;
            }
            // Logs the procedure used for the last record in the chain, the head record's From
            // value and the returned key.
            System.Console.WriteLine("DGDgSeCharacter {0} {1}  => {2}", sproc, SeCharacter_From, nID);
            return nID; //Return first one            
        }
        /// <summary>
        /// Deletes each record in the chain by IDX through DgSeCharacterDelete. Returns 1 after the
        /// whole chain is processed.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            //Currently deletes multiple same level records
            for (DGDgSeCharacter aRec = this; aRec != null; aRec = aRec.next)
            {
                if (fChild)
                {
                }
                // Stops at the first unsaved record and returns 0; records before it in the chain
                // have already been deleted by then.
                if (aRec.IDX <= 0)
                    return 0;

                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("DgSeCharacterDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);

                SqlParameter paraIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                paraIDX.Value = aRec.IDX;
                myCommand.Parameters.Add(paraIDX);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            // 1 is returned once every record has been sent to the delete procedure; the
            // procedures' own return values are not read.
            return 1;
        } 
        /// <summary>
        /// Builds "id : From : Value" for a current row. Example: iID 12 with From "Oral" and Value
        /// "x" gives "12 : Oral : x". A null column is skipped, and when no current row matches,
        /// only "12" comes back.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            // The text starts with the key, so something is returned even when the lookup finds
            // nothing.
            string str = iID.ToString() ?? "";
            string myQuery = "SELECT SeCharacter_From,SeCharacter_Value FROM DgSeCharacter WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            // IDX identifies one row, so this loop adds the text of at most one row in practice.
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) str += " : " + myReader.GetString(0); 
                if (!myReader.IsDBNull(1)) str += " : " + myReader.GetString(1); 
            }
            myReader.Close();
            myConnection.Close();
            return str;
        }
        /// <summary>
        /// Loads the row with this key into this instance, whatever its XCurrent value is.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM DgSeCharacter WHERE IDX=" + iID.ToString();

            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the row with this key followed by every other row with the same XParent_IDX,
        /// current or not. The first row read fills this instance and the rest are chained after
        /// it.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM DgSeCharacter WHERE IDX=" + iID.ToString() +
                " UNION ALL SELECT * FROM DgSeCharacter WHERE XPARENT_IDX IN " +
                " (SELECT XPARENT_IDX FROM DgSeCharacter WHERE IDX=" + iID.ToString() +
                ") AND IDX != " + iID.ToString();

            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }       
        /// <summary>
        /// Loads the current rows under one parent as a chain that starts at this instance.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from DgSeCharacter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Runs any query that returns the full column set in table order and turns the rows into a
        /// chain. The first row fills this instance; each further row becomes a new record linked
        /// after the previous one. With no rows nothing changes. With exactly one row, any next
        /// chain this instance already had is left attached.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDgSeCharacter aRec;
            DGDgSeCharacter prevRec = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int cnt = 0;
            while (myReader.Read())
            {
                // Reusing this for the first row is what lets callers keep hold of the head of the
                // chain they called on.
                if (cnt == 0)
                    aRec = this;
                else
                    aRec = new DGDgSeCharacter(); //First one is an internally created

                cnt++;
                // Links the record to the previous one before it is filled; a new record's own
                // next starts as null, which ends the chain.
                if (prevRec != null) prevRec.next = aRec;

                // Ordinals 0 to 13 assume SELECT * returns the columns in this order. A NULL
                // column keeps the value the record already had, so for a new record that is the
                // constructor default.
                if (!myReader.IsDBNull(0)) aRec.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aRec.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aRec.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) aRec.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) aRec.XParent_OBJ = myReader.GetString(4);

                if (!myReader.IsDBNull(5)) aRec.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) aRec.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) aRec.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) aRec.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) aRec.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) aRec.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) aRec.XStatus = myReader.GetInt32(11);

                if (!myReader.IsDBNull(12)) aRec.SeCharacter_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) aRec.SeCharacter_Value = myReader.GetString(13);

                prevRec = aRec;
            }
            // The reader is closed before its connection; records already built keep their values
            // if a later read throws.
            myReader.Close();          
            myConnection.Close();

            return 1;
        }

        /// <summary>
        /// The twelve header columns, table-qualified and in ordinal order 0 to 11, matching what
        /// GetDBHeadbySql reads. The two content columns are left out.
        /// </summary>
        public string GetDBHeadFields()
        {
            string sResult = "DgSeCharacter.IDX,DgSeCharacter.XSource_IDX,DgSeCharacter.XParent_IDX,DgSeCharacter.XParent_TBL,DgSeCharacter.XParent_OBJ,DgSeCharacter.XCreateTime,DgSeCharacter.XTime,DgSeCharacter.XOwner,DgSeCharacter.XReadPrvg,DgSeCharacter.XWritePrvg,DgSeCharacter.XCurrent,DgSeCharacter.XStatus";
            return sResult;
        }
        /// <summary>
        /// Loads only the header columns of one row, current or not, into this instance.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT " + GetDBHeadFields() + " FROM DgSeCharacter WHERE IDX=" + iID.ToString();

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header-only load of the current rows under one parent, chained from this instance.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT " + GetDBHeadFields() + " from DgSeCharacter where XParent_IDX = "
                + iPar.ToString() + " AND XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is appended directly after the table name, so it must start with its own WHERE
        /// clause. Example: " WHERE DgSeCharacter.XParent_IDX = 3" ends up as "… WHERE
        /// DgSeCharacter.XParent_IDX = 3 AND DgSeCharacter.XCurrent = 1".
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT " + GetDBHeadFields() + " from DgSeCharacter ";
            // Without a filter, the WHERE clause is supplied here instead.
            if (sFilter != null && sFilter != "")
                myQuery += sFilter + " AND DgSeCharacter.XCurrent = 1";
            else
                myQuery += " WHERE DgSeCharacter.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Here the query already contains "WHERE XCurrent = 1", so sFilter has to continue that
        /// clause. Example: IsDistinct true, nMax 10 and filter "AND XParent_IDX = 3" give "SELECT
        /// DISTINCT TOP 10 &lt;fields&gt; from DgSeCharacter WHERE XCurrent = 1 AND XParent_IDX = 3
        /// AND DgSeCharacter.XCurrent = 1".
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery += " TOP " + nMax.ToString();
            // nMax of 0 or less adds no TOP clause, so every matching row is returned.
            myQuery += " " + GetDBHeadFields() + " from DgSeCharacter WHERE XCurrent = 1 ";

            // Either branch repeats the XCurrent = 1 condition that the base query already holds.
            if (sFilter != null && sFilter != "")
                myQuery += sFilter + " AND DgSeCharacter.XCurrent = 1";
            else
                myQuery += " AND DgSeCharacter.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Lets a caller write its own query with the token $HEADFIELDS, which is replaced by the
        /// column list from GetDBHeadFields before the query runs.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", GetDBHeadFields());
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Same chaining as GetDBbySql, but only the twelve header columns are read. The content
        /// fields keep their prior values: null on new records, whatever this instance held on the
        /// head.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDgSeCharacter aRec;
            DGDgSeCharacter prevRec = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int cnt = 0;
            while (myReader.Read())
            {
                if (cnt == 0)
                    aRec = this;
                else
                    aRec = new DGDgSeCharacter(); //First one is an internally created

                cnt++;
                if (prevRec != null) prevRec.next = aRec;

                if (!myReader.IsDBNull(0)) aRec.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aRec.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aRec.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) aRec.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) aRec.XParent_OBJ = myReader.GetString(4);

                if (!myReader.IsDBNull(5)) aRec.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) aRec.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) aRec.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) aRec.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) aRec.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) aRec.XCurrent = myReader.GetInt32(10);
                // The stored status is raised by RecordStatusEnum.HeaderOnly to mark the record as
                // loaded without its content, so this field then differs from the database column
                // by that amount.
                if (!myReader.IsDBNull(11)) aRec.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;

                prevRec = aRec;
            }
            myReader.Close();
            myConnection.Close();

            return 1;
        }

        
        /// <summary>
        /// Same as the header-only GetDBHeadbySql, and in addition adds every record, this instance
        /// included, to aList in row order.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        { //Adds to an arraylist
            DGDgSeCharacter aRec;
            DGDgSeCharacter prevRec = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int cnt = 0;
            while (myReader.Read())
            {
                if (cnt == 0)
                    aRec = this;
                else
                    aRec = new DGDgSeCharacter(); //First one is an internally created

                cnt++;
                if (prevRec != null) prevRec.next = aRec;

                if (!myReader.IsDBNull(0)) aRec.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aRec.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aRec.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) aRec.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) aRec.XParent_OBJ = myReader.GetString(4);

                if (!myReader.IsDBNull(5)) aRec.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) aRec.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) aRec.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) aRec.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) aRec.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) aRec.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) aRec.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;

                // Records are both chained through next and listed, so the list and the chain hold
                // the same objects.
                aList.Add(aRec);
                prevRec = aRec;
            }
            myReader.Close();
            myConnection.Close();

            return 1;
        }
        
        /// <summary>
        /// Full-column variant that both chains the rows and appends each record, this instance
        /// first, to aList.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        { //Adds to an arraylist
            DGDgSeCharacter aRec;
            DGDgSeCharacter prevRec = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int cnt = 0;
            while (myReader.Read())
            {
                if (cnt == 0)
                    aRec = this;
                else
                    aRec = new DGDgSeCharacter(); //First one is an internally created

                cnt++;
                if (prevRec != null) prevRec.next = aRec;

                if (!myReader.IsDBNull(0)) aRec.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aRec.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aRec.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) aRec.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) aRec.XParent_OBJ = myReader.GetString(4);

                if (!myReader.IsDBNull(5)) aRec.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) aRec.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) aRec.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) aRec.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) aRec.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) aRec.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) aRec.XStatus = myReader.GetInt32(11);

                if (!myReader.IsDBNull(12)) aRec.SeCharacter_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) aRec.SeCharacter_Value = myReader.GetString(13);

                // The caller's list receives the same objects that make up the chain.
                aList.Add(aRec);
                prevRec = aRec;
            }
            myReader.Close();
            myConnection.Close();

            return 1;
        }  
        /// <summary>
        /// Walks next to the tail of the chain; for a single record this returns the record itself.
        /// </summary>
        public DGDgSeCharacter GetLast()
        {
            for (DGDgSeCharacter aRec = this; aRec != null; aRec = aRec.next)
            {
                if (aRec.next == null)
                    return aRec;
            }
            return null;
        }
        /// <summary>
        /// Copies the chain starting at bp into a chain starting at this instance: this takes the
        /// first source record's values, and a new record is created for each further one. IDX is
        /// not copied, so this keeps its own key and the new records start at 0, which EditDB then
        /// saves as inserts. Returns 0 when bp is null, else 1.
        /// </summary>
        public int XCopy(DGDgSeCharacter bp)
        {
            if (bp == null)
                return 0;

            int cnt = 0;
            DGDgSeCharacter prevRec = null;
            DGDgSeCharacter aRec = this;
            DGDgSeCharacter firstRec = aRec;

            for (DGDgSeCharacter bRec = bp; bRec != null; bRec = bRec.next) //Source
            {
                // The first pass writes into this instance; each later pass creates a record and
                // links it after the previous one.
                if (cnt != 0)
                {
                    aRec = new DGDgSeCharacter();
                    prevRec.next = aRec;
                }
                cnt++;

                // Header and content fields are copied one by one. aParent and the key are not
                // copied.
                aRec.XSource_IDX = bRec.XSource_IDX;
                aRec.XParent_IDX = bRec.XParent_IDX;
                aRec.XParent_TBL = bRec.XParent_TBL;
                aRec.XParent_OBJ = bRec.XParent_OBJ;
                aRec.XCreateTime = bRec.XCreateTime;
                aRec.XTime = bRec.XTime;
                aRec.XOwner = bRec.XOwner;
                aRec.XReadPrvg = bRec.XReadPrvg;
                aRec.XWritePrvg = bRec.XWritePrvg;
                aRec.XCurrent = bRec.XCurrent;
                aRec.XStatus = bRec.XStatus;

                aRec.SeCharacter_From = bRec.SeCharacter_From;
                aRec.SeCharacter_Value = bRec.SeCharacter_Value;

                prevRec = aRec;
            }
            return 1;
        }

        /// <summary>
        /// Plain-text dump, one "name: value" line per field, indented by nind spaces; iopt &gt; 0
        /// adds the header fields. Records in the chain follow one another, separated by an empty
        /// line.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string aStr = "";
            // An unsaved record yields an empty string, and because recursion happens further
            // down, this also ends the dump of the rest of the chain.
            if (IDX <= 0) return aStr;

            string pad = "";
            for (int i = 0; i < nind; i++)
            {
                pad += " ";
            }
            aStr += pad + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                aStr += pad + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                aStr += pad + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                aStr += pad + "XParent_TBL: " + XParent_TBL + "\r\n";
                aStr += pad + "XParent_OBJ: " + XParent_OBJ + "\r\n";

                if (XCreateTime != null) aStr += pad + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime != null) aStr += pad + "XTime: " + XTime + "\r\n";
                if (XOwner != null) aStr += pad + "XOwner: " + XOwner + "\r\n";
                aStr += pad + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                aStr += pad + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                aStr += pad + "XCurrent: " + XCurrent.ToString() + "\r\n";
                aStr += pad + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            aStr += pad + "SeCharacter_From: " + SeCharacter_From + "\r\n";
            aStr += pad + "SeCharacter_Value: " + SeCharacter_Value + "\r\n";

            // Passes the same indent and option down the chain; each record adds one recursion
            // level.
            if (next != null) aStr += "\r\n" + next.ToString(nind, iopt);

             return aStr;
        }
        /// <summary>
        /// Renders the chain as HTML paragraphs with the MsoNormal class, indented with nind
        /// non-breaking spaces. Each record links to "DGDgSeCharacter:&lt;IDX&gt;".
        /// </summary>
        public string ToHTML(int nind)
        {
            string aStr = "";
            if (IDX <= 0) return aStr;

            string pad = "";
            for (int i = 0; i < nind; i++)
            {
                pad += "&nbsp;";
            }
            // The link target combines the class name and the key, so a click can be mapped back
            // to this record type and row.
            aStr += "<P class=\"MsoNormal\"><span>" + pad + "<b>*DgSeCharacter: </b></span><a href=\"DGDgSeCharacter:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            aStr += "<P class=\"MsoNormal\"><span>" + pad + "&nbsp;&nbsp;<b>SeCharacter_From: </b>" + System.Net.WebUtility.HtmlEncode(SeCharacter_From) + "</span></P>";
            aStr += "<P class=\"MsoNormal\"><span>" + pad + "&nbsp;&nbsp;<b>SeCharacter_Value: </b>" + System.Net.WebUtility.HtmlEncode(SeCharacter_Value) + "</span></P>";

            // Unlike ToString, the records follow one another with no separator between them.
            if (next != null) aStr += next.ToHTML(nind);

            return aStr;
        }
        /// <summary>
        /// Tagged text form in which each record opens with a marker like
        /// "*DgSeCharacter:&lt;&lt;5@DGDgSeCharacter:5&gt;&gt;", followed by its two content lines
        /// indented two spaces further.
        /// </summary>
        public string ToTagString(int nind)
        {
            string aStr = "";
            if (IDX <= 0) return aStr;

            string pad = "";
            for (int i = 0; i < nind; i++)
            {
                pad += " ";
            }
            // The key appears twice: as the visible text and after the "@DGDgSeCharacter:" part
            // inside the same << >> pair.
            aStr += pad + "*DgSeCharacter:<<" + IDX.ToString() + "" +
                "@DGDgSeCharacter:" + IDX.ToString() + ">>" + "\r\n";

            aStr += pad + "  SeCharacter_From: " + SeCharacter_From + "\r\n";
            aStr += pad + "  SeCharacter_Value: " + SeCharacter_Value + "\r\n";
		
            // Recurses along next; as in ToString, a record with IDX of 0 or less ends the output
            // at that point.
            if (next != null) aStr += next.ToTagString(nind);
            return aStr;
        }   
    }
}
