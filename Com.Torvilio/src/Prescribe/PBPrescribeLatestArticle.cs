/*
 * Maps rows of the PrescribeLatestArticle table onto a singly linked chain of objects joined by
 * next, with the caller's own instance as the head. Each loader builds a SQL string and passes it
 * to GetDBbySql, which reads all fourteen columns, or to GetDBHeadbySql, which reads the twelve
 * header columns. Those readers fill this object from the first row and append a new node for
 * every further row. AddDB, EditDB and DeleteDB walk the chain from this and call a stored
 * procedure once per node, each over its own connection, writing the returned value back into IDX.
 * Before saving, the write paths copy the head's XParent_IDX onto every node. New objects take
 * their owner, privileges, current flag and active status from MDGVar, and the text, XML and HTML
 * renderers recurse along next.
 */
using System;
using System.Collections;

using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Prescribe
{
    /// <summary>
    /// One row of PrescribeLatestArticle plus a link to the next row. The readers assign column
    /// ordinals 0 to 13 to the fields below in the order they are declared, from IDX through
    /// LaLatestArticle, so a query passed to them must return its columns in that order.
    /// </summary>
    [Serializable]
    public class PBPrescribeLatestArticle
    {
        /// <summary>
        /// Row key, read from column 0 or set from the stored procedure's return value after a
        /// save. A value of 0 or less makes EditDB choose the add procedure, makes DeleteDB stop,
        /// and makes ToString, ToHTML and ToTagString return an empty string.
        /// </summary>
        public int IDX;
        public int XSource_IDX;
        /// <summary>
        /// Key of the owning PBPrescribePrescrip row. GetParentData and GetParentStr use it only
        /// when it is greater than zero, and AddDB and EditDB overwrite every node's value with the
        /// head's before saving.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// AddDB and EditDB set this to "PrescribePrescrip" when it is null or empty, so saving
        /// changes the object itself as well as the stored row; XParent_OBJ below is defaulted the
        /// same way to "PBPrescribePrescrip".
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// A null value is sent to the stored procedures as DBNull and is left out of the XML and
        /// ToString output; the constructor and Init set both timestamps to local DateTime.Now.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// The stored current flag: the parent, filter and FindByName queries keep only rows where
        /// it equals 1, while GetDB and GetDBx do not filter on it.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Set to RecordStatusEnum.Actived for new objects. After a header-only load it holds the
        /// stored value plus RecordStatusEnum.HeaderOnly, which sets it apart from a full load of
        /// the same row.
        /// </summary>
        public int XStatus;
        public string LaTag;
        /// <summary>
        /// Sent as NText. Because of that, FindByName casts the column to NVARCHAR(MAX) before
        /// comparing it, since SQL Server does not allow equality comparison on ntext.
        /// </summary>
        public string LaLatestArticle;
        /// <summary>
        /// Link to the following node. A null value ends the chain that the save, delete and render
        /// methods walk from this.
        /// </summary>
        public PBPrescribeLatestArticle next;
        /// <summary>
        /// Runs over every node from this to the end of the chain, first calling Helper.RemoveLink
        /// and then Helper.SetLink on LaLatestArticle. Both helpers take the field by ref, so each
        /// node's text can be replaced in place.
        /// </summary>
        public void ResetLink (List<SubjectXX> aList)
        {
            for (PBPrescribeLatestArticle o = this; o != null; o = o.next)
            {
                Helper.RemoveLink (ref o.LaLatestArticle);
                Helper.SetLink (ref o.LaLatestArticle, aList);
            }
        }
        /// <summary>
        /// Filled only by GetParentData. It stays null, or keeps an earlier value, when XParent_IDX
        /// is 0 or less.
        /// </summary>
        public PBPrescribePrescrip aParent = null;
        /// <summary>
        /// Stamps creation and change times with local DateTime.Now and copies owner, read and
        /// write privileges and the current flag from MDGVar at construction time. IDX, parent,
        /// Tag, article and next keep their defaults. The loaders also create their extra nodes
        /// through this constructor, so any column that comes back NULL keeps these defaults.
        /// </summary>
        public PBPrescribeLatestArticle ()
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
        /// Repeats the constructor's defaults on an existing object. It leaves IDX, the parent
        /// fields, Tag, LatestArticle and next untouched, so a loaded row can be restamped for the
        /// current user without losing its key or content.
        /// </summary>
        public void Init ()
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
        /// Loads the parent prescription into aParent with its GetDB, passing cLevel and maxLevel
        /// through unchanged. Nothing is queried when XParent_IDX is 0 or less.
        /// </summary>
        public void GetParentData (string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new PBPrescribePrescrip ();
                aParent.GetDB (connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Returns the parent's display string from PBPrescribePrescrip.GetDisplayStr, or an empty
        /// string without a database call when there is no parent key.
        /// </summary>
        public string GetParentStr (string connStr)
        {
            if (XParent_IDX <= 0)
                return "";
            PBPrescribePrescrip aP = new PBPrescribePrescrip ();
            return aP.GetDisplayStr (connStr, XParent_IDX);
        }
        /// <summary>
        /// Builds an XML fragment for this node and, when iOne is 0, for every following node. Each
        /// node becomes &lt;PBPrescribeLatestArticle&gt; wrapping a self-closed
        /// &lt;PBPrescribeLatestArticletop&gt; element whose attributes use single quotes. A
        /// non-empty sTag wraps the whole chain once, because the recursive call passes an empty
        /// tag. With iHead at 0 or less, only IDX, Tag and LatestArticle are written.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string str = "";
            if (sTag != "" && sTag != null)
            {
                str = str + "<" + sTag + ">" + " ";
            }
            str = str + "<" + "PBPrescribeLatestArticle" + ">" + " ";
            str = str + "<" + "PBPrescribeLatestArticletop" + " ";
            str = str + "IDX" + "=" + "'" + IDX.ToString() + "' ";
            if (iHead > 0)
            {
                str = str + "XSource_IDX" + "=" + "'" + XSource_IDX.ToString() + "' ";
                str = str + "XParent_IDX" + "=" + "'" + XParent_IDX.ToString() + "' ";
                str = str + "XParent_TBL" + "=" + "'" + XParent_TBL + "' ";
                str = str + "XParent_OBJ" + "=" + "'" + XParent_OBJ + "' ";
                if (XCreateTime != null)
                {
                    // The nullable DateTime is formatted by string concatenation, so the attribute
                    // text follows the current culture's date format.
                    str = str + "XCreateTime" + "=" + "'" + XCreateTime + "' ";
                }
                if (XTime != null)
                {
                    str = str + "XTime" + "=" + "'" + XTime + "' ";
                }
                if (XOwner != null) str = str + "XOwner" + "=" + "'" + XOwner + "' ";
                str = str + "XReadPrvg" + "=" + "'" + XReadPrvg.ToString() + "' ";
                str = str + "XWritePrvg" + "=" + "'" + XWritePrvg.ToString() + "' ";
                str = str + "XCurrent" + "=" + "'" + XCurrent.ToString() + "' ";
                str = str + "XStatus" + "=" + "'" + XStatus.ToString() + "' ";
            }
            // The content attributes are named Tag and LatestArticle, without the La prefix.
            // SecurityElement.Escape turns <, >, &, " and ' into entities, so a value such as it's
            // becomes it&apos;s and cannot end the single-quoted attribute.
            if (LaTag != null) str = str + "Tag" + "=" + "'" + System.Security.SecurityElement.Escape(LaTag) + "' ";
            if (LaLatestArticle != null) str = str + "LatestArticle" + "=" + "'" + System.Security.SecurityElement.Escape(LaLatestArticle) + "' ";
            str = str + "/" + ">";
            str = str + "<" + "/" + "PBPrescribeLatestArticle" + ">" + " ";
            // Recursion follows next with the same iOne and iHead, so a chain of three nodes
            // yields three sibling elements inside one optional sTag wrapper.
            if (iOne == 0 && next != null) str = str + " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null)
            {
                str = str + "<" + "/" + sTag + ">" + " ";
            }
            return str;
        }
        /// <summary>
        /// Inserts every node from this to the end of the chain through PrescribeLatestArticleAdd,
        /// whatever its current IDX. The value the procedure returns becomes that node's IDX. The
        /// method returns the first positive return value, or the last return value if none is
        /// positive.
        /// </summary>
        public int AddDB (string connStr, bool fChild, bool fCheckName)
        {
            int iRet = 0;
            int iX = 0;
            string sCt = "";
            for (PBPrescribeLatestArticle o = this; o != null; o = o.next)
            {
				// Every node takes the head's parent key, so a chain built in memory is saved
				// under a single parent.
				o.XParent_IDX = XParent_IDX;
				SqlConnection myConnection = new SqlConnection (connStr);
                SqlCommand myCommand = new SqlCommand ("PrescribeLatestArticleAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterReturnValue = new SqlParameter ("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add (parameterReturnValue);

				if (string.IsNullOrEmpty (o.XParent_TBL))
					o.XParent_TBL = "PrescribePrescrip";
				if (string.IsNullOrEmpty (o.XParent_OBJ))
					o.XParent_OBJ = "PBPrescribePrescrip";


				SqlParameter prmXSource_IDX = new SqlParameter ("@XSource_IDX", SqlDbType.Int, 4);
                prmXSource_IDX.Value = o.XSource_IDX;
                myCommand.Parameters.Add (prmXSource_IDX);
                SqlParameter prmXParent_IDX = new SqlParameter ("@XParent_IDX", SqlDbType.Int, 4);
                prmXParent_IDX.Value = o.XParent_IDX;
                myCommand.Parameters.Add (prmXParent_IDX);
                SqlParameter prmXParent_TBL = new SqlParameter ("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (o.XParent_TBL == null)
                    prmXParent_TBL.Value = System.DBNull.Value;
                else
                    prmXParent_TBL.Value = o.XParent_TBL;
                myCommand.Parameters.Add (prmXParent_TBL);
                SqlParameter prmXParent_OBJ = new SqlParameter ("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (o.XParent_OBJ == null)
                    prmXParent_OBJ.Value = System.DBNull.Value;
                else
                    prmXParent_OBJ.Value = o.XParent_OBJ;
                myCommand.Parameters.Add (prmXParent_OBJ);
                SqlParameter prmXCreateTime = new SqlParameter ("@XCreateTime", SqlDbType.DateTime, 8);
                if (o.XCreateTime == null)
                    prmXCreateTime.Value = System.DBNull.Value;
                else
                    prmXCreateTime.Value = o.XCreateTime;
                myCommand.Parameters.Add (prmXCreateTime);
                SqlParameter prmXTime = new SqlParameter ("@XTime", SqlDbType.DateTime, 8);
                if (o.XTime == null)
                    prmXTime.Value = System.DBNull.Value;
                else
                    prmXTime.Value = o.XTime;
                myCommand.Parameters.Add (prmXTime);
                SqlParameter prmXOwner = new SqlParameter ("@XOwner", SqlDbType.NVarChar, 64);
                if (o.XOwner == null)
                    prmXOwner.Value = System.DBNull.Value;
                else
                    prmXOwner.Value = o.XOwner;
                myCommand.Parameters.Add (prmXOwner);
                SqlParameter prmXReadPrvg = new SqlParameter ("@XReadPrvg", SqlDbType.Int, 4);
                prmXReadPrvg.Value = o.XReadPrvg;
                myCommand.Parameters.Add (prmXReadPrvg);
                SqlParameter prmXWritePrvg = new SqlParameter ("@XWritePrvg", SqlDbType.Int, 4);
                prmXWritePrvg.Value = o.XWritePrvg;
                myCommand.Parameters.Add (prmXWritePrvg);
                SqlParameter prmXCurrent = new SqlParameter ("@XCurrent", SqlDbType.Int, 4);
                prmXCurrent.Value = o.XCurrent;
                myCommand.Parameters.Add (prmXCurrent);
                SqlParameter prmXStatus = new SqlParameter ("@XStatus", SqlDbType.Int, 4);
                prmXStatus.Value = o.XStatus;
                myCommand.Parameters.Add (prmXStatus);
                SqlParameter prmTag = new SqlParameter ("@Tag", SqlDbType.NVarChar, 32);
                if (o.LaTag == null)
                    prmTag.Value = System.DBNull.Value;
                else
                    prmTag.Value = o.LaTag;
                myCommand.Parameters.Add (prmTag);
                SqlParameter prmLatestArticle = new SqlParameter ("@LatestArticle", SqlDbType.NText);
                if (o.LaLatestArticle == null)
                    prmLatestArticle.Value = System.DBNull.Value;
                else
                    prmLatestArticle.Value = o.LaLatestArticle;
                myCommand.Parameters.Add (prmLatestArticle);

				// A separate connection is opened and closed for each node, and no transaction
				// spans the chain. If the procedure throws, the nodes before it stay saved, and
				// the exception leaves the method with that node's connection still open.
				myConnection.Open ();
                myCommand.ExecuteNonQuery ();
                myConnection.Close ();
                // The return value is read only after ExecuteNonQuery completes, which is when
                // SqlClient fills ReturnValue parameters.
                iRet = (int)(parameterReturnValue.Value);
                o.IDX = iRet;
                if (fChild)
                {

                }

				// Keeps the first positive result. Returns of 0, 22 and 23, for example, leave iX
				// at 22. A negative or zero result is replaced by the next one.
				if (iX <= 0)
					iX = iRet;

			}
			return iX;
        }
        /// <summary>
        /// Runs PrescribeLatestArticleCopy on row iIDX with the given current and status values and
        /// returns the procedure's return value. It returns 0 without a database call when iIDX is
        /// 0 or less.
        /// </summary>
        public int CopyDB (string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;

			SqlConnection myConnection = new SqlConnection (connStr);
            SqlCommand myCommand = new SqlCommand ("PrescribeLatestArticleCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter parameterReturnValue = new SqlParameter ("RETURN_VALUE",
             SqlDbType.Int, 4);
            parameterReturnValue.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add (parameterReturnValue);

			SqlParameter prmIDX = new SqlParameter ("@IDX", SqlDbType.Int, 4);
            prmIDX.Value = iIDX;
            myCommand.Parameters.Add (prmIDX);
            SqlParameter prmXCurrent = new SqlParameter ("@XCurrent", SqlDbType.Int, 4);
            prmXCurrent.Value = iCurrent;
            myCommand.Parameters.Add (prmXCurrent);
            SqlParameter prmXStatus = new SqlParameter ("@XStatus", SqlDbType.Int, 4);
            prmXStatus.Value = iStatus;
            myCommand.Parameters.Add (prmXStatus);

			myConnection.Open ();
            myCommand.ExecuteNonQuery ();
            // Unlike the other writers, this one reads the return value before closing the
            // connection; either order works, because the value is already filled once
            // ExecuteNonQuery returns.
            int iRet = (int)(parameterReturnValue.Value);
            myConnection.Close ();
            return iRet;
        }

        /// <summary>
        /// Looks up a current row under parent iParent with exactly this Tag and article text. It
        /// loads the first match into a new object, so this object is not changed, and returns that
        /// row's IDX, or 0 when nothing matches.
        /// </summary>
        public int FindByName (string connStr, string sTag, string sArticle, int iParent)
        {
            // In the Tag, every single quote is doubled, and null becomes an empty string: it's
            // becomes N'it''s'. The article text goes through Helper.MakeGoodSqlValue, and the
            // NText column is cast so that the = comparison is allowed.
            string sQuery = "SELECT * from [PrescribeLatestArticle] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString () + " AND [Tag] = N'" + (sTag ?? "").Replace ("'", "''") + "' AND CAST([LatestArticle] AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue (sArticle) + "'";
            PBPrescribeLatestArticle aXX = new PBPrescribeLatestArticle ();
            aXX.GetDBbySql (connStr, sQuery, 0, -1);

            return aXX.IDX;
        }
        /// <summary>
        /// Saves every node from this to the end of the chain, updating nodes that have an IDX and
        /// inserting the rest. The procedure's return value becomes each node's IDX, and the method
        /// returns the first positive return value, as AddDB does.
        /// </summary>
        public int EditDB (string connStr, bool fChild, bool fCheckName)
        {
            PBPrescribeLatestArticle o = this;
            int iRet = 0;
            int iX = 0;
            string sCt = "";

			// The head's parent key is captured once, before the loop, and written onto each node.
			int iParX = XParent_IDX;
            for (; o != null; o = o.next)
            {
				o.XParent_IDX = iParX;

                // With fCheckName set, any IDX the node already had is replaced by the result of a
                // lookup on Tag, article and parent. A match turns the save into an update of that
                // row, and no match sets IDX to 0 and forces an insert, which avoids creating
                // duplicate content under the same parent.
                if (fCheckName)
                    o.IDX = FindByName (connStr, o.LaTag, o.LaLatestArticle, o.XParent_IDX);

				SqlConnection myConnection = new SqlConnection (connStr);
                SqlConnection myConnectionx = new SqlConnection (connStr);
                sCt = "PrescribeLatestArticleAdd";
                // The procedure is chosen per node. Only the edit procedure receives @IDX, which
                // is added below under the same condition.
                if (o.IDX > 0)
                    sCt = "PrescribeLatestArticleEdit";
                SqlCommand myCommand = new SqlCommand (sCt, myConnectionx);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterReturnValue = new SqlParameter ("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add (parameterReturnValue);

				if (string.IsNullOrEmpty (o.XParent_TBL))
					o.XParent_TBL = "PrescribePrescrip";
				if (string.IsNullOrEmpty (o.XParent_OBJ))
					o.XParent_OBJ = "PBPrescribePrescrip";


				SqlParameter prmXSource_IDX = new SqlParameter ("@XSource_IDX", SqlDbType.Int, 4);
                prmXSource_IDX.Value = o.XSource_IDX;
                myCommand.Parameters.Add (prmXSource_IDX);
                SqlParameter prmXParent_IDX = new SqlParameter ("@XParent_IDX", SqlDbType.Int, 4);
                prmXParent_IDX.Value = o.XParent_IDX;
                myCommand.Parameters.Add (prmXParent_IDX);
                SqlParameter prmXParent_TBL = new SqlParameter ("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (o.XParent_TBL == null)
                    prmXParent_TBL.Value = System.DBNull.Value;
                else
                    prmXParent_TBL.Value = o.XParent_TBL;
                myCommand.Parameters.Add (prmXParent_TBL);
                SqlParameter prmXParent_OBJ = new SqlParameter ("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (o.XParent_OBJ == null)
                    prmXParent_OBJ.Value = System.DBNull.Value;
                else
                    prmXParent_OBJ.Value = o.XParent_OBJ;
                myCommand.Parameters.Add (prmXParent_OBJ);
                SqlParameter prmXCreateTime = new SqlParameter ("@XCreateTime", SqlDbType.DateTime, 8);
                if (o.XCreateTime == null)
                    prmXCreateTime.Value = System.DBNull.Value;
                else
                    prmXCreateTime.Value = o.XCreateTime;
                myCommand.Parameters.Add (prmXCreateTime);
                SqlParameter prmXTime = new SqlParameter ("@XTime", SqlDbType.DateTime, 8);
                if (o.XTime == null)
                    prmXTime.Value = System.DBNull.Value;
                else
                    prmXTime.Value = o.XTime;
                myCommand.Parameters.Add (prmXTime);
                SqlParameter prmXOwner = new SqlParameter ("@XOwner", SqlDbType.NVarChar, 64);
                if (o.XOwner == null)
                    prmXOwner.Value = System.DBNull.Value;
                else
                    prmXOwner.Value = o.XOwner;
                myCommand.Parameters.Add (prmXOwner);
                SqlParameter prmXReadPrvg = new SqlParameter ("@XReadPrvg", SqlDbType.Int, 4);
                prmXReadPrvg.Value = o.XReadPrvg;
                myCommand.Parameters.Add (prmXReadPrvg);
                SqlParameter prmXWritePrvg = new SqlParameter ("@XWritePrvg", SqlDbType.Int, 4);
                prmXWritePrvg.Value = o.XWritePrvg;
                myCommand.Parameters.Add (prmXWritePrvg);
                SqlParameter prmXCurrent = new SqlParameter ("@XCurrent", SqlDbType.Int, 4);
                prmXCurrent.Value = o.XCurrent;
                myCommand.Parameters.Add (prmXCurrent);
                SqlParameter prmXStatus = new SqlParameter ("@XStatus", SqlDbType.Int, 4);
                prmXStatus.Value = o.XStatus;
                myCommand.Parameters.Add (prmXStatus);
                SqlParameter prmTag = new SqlParameter ("@Tag", SqlDbType.NVarChar, 32);
                if (o.LaTag == null)
                    prmTag.Value = System.DBNull.Value;
                else
                    prmTag.Value = o.LaTag;
                myCommand.Parameters.Add (prmTag);
                SqlParameter prmLatestArticle = new SqlParameter ("@LatestArticle", SqlDbType.NText);
                if (o.LaLatestArticle == null)
                    prmLatestArticle.Value = System.DBNull.Value;
                else
                    prmLatestArticle.Value = o.LaLatestArticle;
                myCommand.Parameters.Add (prmLatestArticle);

                // This condition must stay in step with the one above, because the add procedure
                // receives no @IDX parameter.
                if (o.IDX > 0)
                {
                    SqlParameter prmMyIDX = new SqlParameter ("@IDX", SqlDbType.Int, 4);
                    prmMyIDX.Value = o.IDX;
                    myCommand.Parameters.Add (prmMyIDX);
                }

				myConnectionx.Open ();
                myCommand.ExecuteNonQuery ();
                myConnectionx.Close ();
                iRet = (int)(parameterReturnValue.Value);
                if (fChild)
                {

                }

				// For example, returns of 0, 22 and 23 leave iX at 22; if no return is positive,
				// iX ends as the last return value.
				if (iX <= 0)
					iX = iRet;

				// Whatever the procedure returns, including 0 or a negative value, overwrites the
				// node's IDX. A later EditDB on that node then treats the result as its key.
				o.IDX = iRet;
			}
			// Logs the procedure name used for the last node, the head's article text and the
			// value being returned.
			Console.WriteLine ("PBPrescribeLatestArticle {0} {1}   => {2}", sCt, LaLatestArticle, iX);
            return iX;
        }
        /// <summary>
        /// Deletes the rows of the chain one by one through PrescribeLatestArticleDelete. It
        /// returns 1 when every node had a key, and 0 at the first node with IDX 0 or less. Nodes
        /// before that point are already deleted, and the nodes after it are left alone.
        /// </summary>
        public int DeleteDB (string connStr, bool fChild)
        {
            for (PBPrescribeLatestArticle o = this; o != null; o = o.next)
            {
                if (fChild)
                {

                }

				if (o.IDX <= 0)
                    return 0;
				SqlConnection myConnection = new SqlConnection (connStr);
                SqlCommand myCommand = new SqlCommand ("PrescribeLatestArticleDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterReturnValue = new SqlParameter ("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add (parameterReturnValue);
                SqlParameter prmIDX = new SqlParameter ("@IDX", SqlDbType.Int, 4);
                prmIDX.Value = o.IDX;
                myCommand.Parameters.Add (prmIDX);

				myConnection.Open ();
                myCommand.ExecuteNonQuery ();
                myConnection.Close ();
            }
            return 1;
        }
        /// <summary>
        /// Returns the key followed by " : Tag" and " : LatestArticle" for each of those columns
        /// that is not NULL. For example, key 7 with Tag A and article B gives "7 : A : B". When no
        /// current row has that key, the result is just "7".
        /// </summary>
        public string GetDisplayStr (string connStr, int iID)
        {
            string sRet = iID.ToString () ?? "";
            string sQuery = "SELECT Tag,LatestArticle" + " FROM " + "PrescribeLatestArticle" + " WHERE XCurrent=1 AND IDX=" + iID.ToString ();
            SqlConnection myConnection = new SqlConnection (connStr);
            SqlCommand myCommand = new SqlCommand (sQuery, myConnection);
            myConnection.Open ();
            SqlDataReader myReader = myCommand.ExecuteReader ();
            while (myReader.Read ())
            {
                if (!myReader.IsDBNull (0))
                    sRet += " : " + myReader.GetString (0);
                if (!myReader.IsDBNull (1))
                    sRet += " : " + myReader.GetString (1);
            }
            myReader.Close ();
            myConnection.Close ();
            return sRet;
        }
        /// <summary>
        /// Loads the row with this key into this object, whether or not it is current. It returns 1
        /// even when no row matches, in which case this object is unchanged, so callers need to
        /// check IDX themselves.
        /// </summary>
        public int GetDB (string connStr, int iID, int cLevel, int maxLevel)
        {
            string sQuery = "SELECT * FROM " + "PrescribeLatestArticle" + " WHERE IDX=" + iID.ToString ();
            GetDBbySql (connStr, sQuery, cLevel, maxLevel);
            return 1;
        } 
        /// <summary>
        /// Loads the row with key iID and then every other row with the same XParent_IDX, so its
        /// siblings follow it along next. There is no XCurrent filter, and UNION ALL alone does not
        /// fix the order in which the rows come back.
        /// </summary>
        public int GetDBx (string connStr, int iID, int cLevel, int maxLevel)
        {
			string sQuery = "SELECT * FROM " + "PrescribeLatestArticle" + " WHERE IDX=" + iID.ToString () + " UNION ALL SELECT * FROM " + "PrescribeLatestArticle" + " WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM " + "PrescribeLatestArticle" +" WHERE IDX="+iID.ToString()+") AND IDX != " + iID.ToString();
            GetDBbySql (connStr, sQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads every current row under parent iPar as a chain starting at this object, leaving
        /// this unchanged if there are none.
        /// </summary>
        public int GetDBbyPar (string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sQuery = "SELECT * from " + "PrescribeLatestArticle" + " where XParent_IDX = " + iPar.ToString () + " AND XCurrent = 1";
            GetDBbySql (connStr, sQuery, cLevel, maxLevel);
            return 1;
        } 
        /// <summary>
        /// Runs myQuery and fills this object from the first row, then creates a new node for each
        /// further row and links it after the previous one. Columns are read by ordinal 0 to 13, so
        /// the query must return the full row in table order, as SELECT * does here. A NULL column
        /// leaves the field's earlier or default value. cLevel and maxLevel are not read.
        /// </summary>
        public int GetDBbySql (string connStr, string myQuery, int cLevel, int maxLevel)
        {
            PBPrescribeLatestArticle o;
            PBPrescribeLatestArticle o1 = null;
            SqlConnection myConnection = new SqlConnection (connStr);
            SqlCommand myCommand = new SqlCommand (myQuery, myConnection);
            myConnection.Open ();
            SqlDataReader myReader = myCommand.ExecuteReader ();
            int iX = 0;
            while (myReader.Read ())
            {
                // Only the first row reuses this object. If just one row arrives, this.next is
                // never assigned, so any chain already attached to this object stays attached.
                if (iX == 0)
                    o = this;
                else
                    o = new PBPrescribeLatestArticle ();

				iX++;
                if (o1 != null)
                    o1.next = o;
                if (!myReader.IsDBNull (0))
                    o.IDX = myReader.GetInt32 (0);
                if (!myReader.IsDBNull (1))
                    o.XSource_IDX = myReader.GetInt32 (1);
                if (!myReader.IsDBNull (2))
                    o.XParent_IDX = myReader.GetInt32 (2);
                if (!myReader.IsDBNull (3))
                    o.XParent_TBL = myReader.GetString (3);
                if (!myReader.IsDBNull (4))
                    o.XParent_OBJ = myReader.GetString (4);
                if (!myReader.IsDBNull (5))
                    o.XCreateTime = myReader.GetDateTime (5);
                if (!myReader.IsDBNull (6))
                    o.XTime = myReader.GetDateTime (6);
                if (!myReader.IsDBNull (7))
                    o.XOwner = myReader.GetString (7);
                if (!myReader.IsDBNull (8))
                    o.XReadPrvg = myReader.GetInt32 (8);
                if (!myReader.IsDBNull (9))
                    o.XWritePrvg = myReader.GetInt32 (9);
                if (!myReader.IsDBNull (10))
                    o.XCurrent = myReader.GetInt32 (10);
                if (!myReader.IsDBNull (11))
                    o.XStatus = myReader.GetInt32 (11);
                if (!myReader.IsDBNull (12))
                    o.LaTag = myReader.GetString (12);
                if (!myReader.IsDBNull (13))
                    o.LaLatestArticle = myReader.GetString (13);
                o1 = o;
            }
            myReader.Close ();
            myConnection.Close ();
            return 1;
        }  
        
        /// <summary>
        /// Returns the twelve header columns, qualified with the table name, in the ordinal order
        /// that GetDBHeadbySql reads. Tag and LatestArticle are not included.
        /// </summary>
        public string GetDBHeadFields ()
        {
			return "PrescribeLatestArticle" + ".IDX" + "," + "PrescribeLatestArticle" + ".XSource_IDX" + "," + "PrescribeLatestArticle" + ".XParent_IDX" + "," + "PrescribeLatestArticle" + ".XParent_TBL" + "," + "PrescribeLatestArticle" + ".XParent_OBJ" + "," + "PrescribeLatestArticle" + ".XCreateTime" + "," + "PrescribeLatestArticle" + ".XTime" + "," + "PrescribeLatestArticle" + ".XOwner" + "," + "PrescribeLatestArticle" + ".XReadPrvg" + "," + "PrescribeLatestArticle" + ".XWritePrvg" + "," + "PrescribeLatestArticle" + ".XCurrent" + "," + "PrescribeLatestArticle" + ".XStatus";
        }
        /// <summary>
        /// Loads only the header columns of the row with key iID into this object. The XStatus of
        /// the result then carries the HeaderOnly mark.
        /// </summary>
        public int GetDBHead (string connStr, int iID, int cLevel, int maxLevel)
        {
			string sQuery = "SELECT " + "PrescribeLatestArticle" + ".IDX" + "," + "PrescribeLatestArticle" + ".XSource_IDX" + "," + "PrescribeLatestArticle" + ".XParent_IDX" + "," + "PrescribeLatestArticle" + ".XParent_TBL" + "," + "PrescribeLatestArticle" + ".XParent_OBJ" + "," + "PrescribeLatestArticle" + ".XCreateTime" + "," + "PrescribeLatestArticle" + ".XTime" + "," + "PrescribeLatestArticle" + ".XOwner" + "," + "PrescribeLatestArticle" + ".XReadPrvg" + "," + "PrescribeLatestArticle" + ".XWritePrvg" + "," + "PrescribeLatestArticle" + ".XCurrent" + "," + "PrescribeLatestArticle" + ".XStatus" + " FROM " + "PrescribeLatestArticle" + " WHERE IDX=" + iID.ToString ();
            GetDBHeadbySql (connStr, sQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the header columns of every current row under parent iPar as a chain starting at
        /// this object.
        /// </summary>
        public int GetDBHeadbyPar (string connStr, int iPar, int cLevel, int maxLevel)
        {
			string sQuery = "SELECT " + "PrescribeLatestArticle" + ".IDX" + "," + "PrescribeLatestArticle" + ".XSource_IDX" + "," + "PrescribeLatestArticle" + ".XParent_IDX" + "," + "PrescribeLatestArticle" + ".XParent_TBL" + "," + "PrescribeLatestArticle" + ".XParent_OBJ" + "," + "PrescribeLatestArticle" + ".XCreateTime" + "," + "PrescribeLatestArticle" + ".XTime" + "," + "PrescribeLatestArticle" + ".XOwner" + "," + "PrescribeLatestArticle" + ".XReadPrvg" + "," + "PrescribeLatestArticle" + ".XWritePrvg" + "," + "PrescribeLatestArticle" + ".XCurrent" + "," + "PrescribeLatestArticle" + ".XStatus" + " from " + "PrescribeLatestArticle" + " where XParent_IDX = " + iPar.ToString () + " AND XCurrent = 1";
            GetDBHeadbySql (connStr, sQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The filter text is placed directly after the FROM clause and is followed by " AND
        /// ...XCurrent = 1", so a non-empty sFilter has to supply the WHERE keyword itself, for
        /// example "WHERE XOwner = N'x'".
        /// </summary>
        public int GetDBHeadbyFilter (string connStr, string sFilter, int cLevel, int maxLevel)
        {
			string sQuery = "SELECT " + "PrescribeLatestArticle" + ".IDX" + "," + "PrescribeLatestArticle" + ".XSource_IDX" + "," + "PrescribeLatestArticle" + ".XParent_IDX" + "," + "PrescribeLatestArticle" + ".XParent_TBL" + "," + "PrescribeLatestArticle" + ".XParent_OBJ" + "," + "PrescribeLatestArticle" + ".XCreateTime" + "," + "PrescribeLatestArticle" + ".XTime" + "," + "PrescribeLatestArticle" + ".XOwner" + "," + "PrescribeLatestArticle" + ".XReadPrvg" + "," + "PrescribeLatestArticle" + ".XWritePrvg" + "," + "PrescribeLatestArticle" + ".XCurrent" + "," + "PrescribeLatestArticle" + ".XStatus" + " from " + "PrescribeLatestArticle" + " ";
            if (sFilter != null && sFilter != "")
                sQuery += sFilter + " AND " + "PrescribeLatestArticle" + ".XCurrent = 1";
            else
                sQuery += " WHERE " + "PrescribeLatestArticle" + ".XCurrent = 1";
            GetDBHeadbySql (connStr, sQuery, cLevel, maxLevel);
            return 1;
        } 
		/// <summary>
		/// Builds SELECT, optionally DISTINCT, optionally TOP nMax (only when nMax is greater than
		/// zero), over the header columns of current rows, then loads the result as a header-only
		/// chain.
		/// </summary>
		public int GetDBHeadbyFilterX (string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string sQuery = "SELECT ";
			if (IsDistinct)
				sQuery += " DISTINCT";
			if (nMax > 0)
				sQuery += " TOP " + nMax.ToString ();
			sQuery += " PrescribeLatestArticle" + ".IDX" + "," + "PrescribeLatestArticle" + ".XSource_IDX" + "," + "PrescribeLatestArticle" + ".XParent_IDX" + "," + "PrescribeLatestArticle" + ".XParent_TBL" + "," + "PrescribeLatestArticle" + ".XParent_OBJ" + "," + "PrescribeLatestArticle" + ".XCreateTime" + "," + "PrescribeLatestArticle" + ".XTime" + "," + "PrescribeLatestArticle" + ".XOwner" + "," + "PrescribeLatestArticle" + ".XReadPrvg" + "," + "PrescribeLatestArticle" + ".XWritePrvg" + "," + "PrescribeLatestArticle" + ".XCurrent" + "," + "PrescribeLatestArticle" + ".XStatus" + " from " + "PrescribeLatestArticle" + " WHERE XCurrent = 1 ";
			// The filter is appended right after "WHERE XCurrent = 1 ", so it must continue that
			// clause, for example "AND XParent_IDX = 5". It is then followed by a second XCurrent
			// condition.
			if (sFilter != null && sFilter != "")
				sQuery += sFilter + " AND " + "PrescribeLatestArticle" + ".XCurrent = 1";
			GetDBHeadbySql (connStr, sQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Replaces every occurrence of the $HEADFIELDS placeholder in sQuery with the header
		/// column list. For example, "SELECT $HEADFIELDS FROM PrescribeLatestArticle WHERE
		/// XParent_IDX=5" becomes a query that GetDBHeadbySql can read.
		/// </summary>
		public int GetDBHeadbySqlX (string connStr, string sQuery, int cLevel, int maxLevel)
        {
			string myQuery = sQuery.Replace("$HEADFIELDS", "PrescribeLatestArticle" + ".IDX" + "," + "PrescribeLatestArticle" + ".XSource_IDX" + "," + "PrescribeLatestArticle" + ".XParent_IDX" + "," + "PrescribeLatestArticle" + ".XParent_TBL" + "," + "PrescribeLatestArticle" + ".XParent_OBJ" + "," + "PrescribeLatestArticle" + ".XCreateTime" + "," + "PrescribeLatestArticle" + ".XTime" + "," + "PrescribeLatestArticle" + ".XOwner" + "," + "PrescribeLatestArticle" + ".XReadPrvg" + "," + "PrescribeLatestArticle" + ".XWritePrvg" + "," + "PrescribeLatestArticle" + ".XCurrent" + "," + "PrescribeLatestArticle" + ".XStatus");
            GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Works like GetDBbySql but reads only ordinals 0 to 11. Tag and LatestArticle keep
        /// whatever values the objects already had: for this object, its earlier content; for new
        /// nodes, null.
        /// </summary>
        public int GetDBHeadbySql (string connStr, string myQuery, int cLevel, int maxLevel)
        {
            PBPrescribeLatestArticle o;
            PBPrescribeLatestArticle o1 = null;
            SqlConnection myConnection = new SqlConnection (connStr);
            SqlCommand myCommand = new SqlCommand (myQuery, myConnection);
            myConnection.Open ();
            SqlDataReader myReader = myCommand.ExecuteReader ();
            int iX = 0;
            while (myReader.Read ())
            {
                if (iX == 0)
                    o = this;
                else
                    o = new PBPrescribeLatestArticle ();

				iX++;
                if (o1 != null)
                    o1.next = o;
                if (!myReader.IsDBNull (0))
                    o.IDX = myReader.GetInt32 (0);
                if (!myReader.IsDBNull (1))
                    o.XSource_IDX = myReader.GetInt32 (1);
                if (!myReader.IsDBNull (2))
                    o.XParent_IDX = myReader.GetInt32 (2);
                if (!myReader.IsDBNull (3))
                    o.XParent_TBL = myReader.GetString (3);
                if (!myReader.IsDBNull (4))
                    o.XParent_OBJ = myReader.GetString (4);
                if (!myReader.IsDBNull (5))
                    o.XCreateTime = myReader.GetDateTime (5);
                if (!myReader.IsDBNull (6))
                    o.XTime = myReader.GetDateTime (6);
                if (!myReader.IsDBNull (7))
                    o.XOwner = myReader.GetString (7);
                if (!myReader.IsDBNull (8))
                    o.XReadPrvg = myReader.GetInt32 (8);
                if (!myReader.IsDBNull (9))
                    o.XWritePrvg = myReader.GetInt32 (9);
                if (!myReader.IsDBNull (10))
                    o.XCurrent = myReader.GetInt32 (10);
                // Adding HeaderOnly to the stored status marks the node as loaded without its
                // content columns. The value is written back as it is by AddDB or EditDB if the
                // node is saved.
                if (!myReader.IsDBNull (11))
                    o.XStatus = myReader.GetInt32 (11) + (int)RecordStatusEnum.HeaderOnly;
                o1 = o;
            }
            myReader.Close ();
            myConnection.Close ();
            return 1;
        }  
        /// <summary>
        /// Same header-only load, and it also adds every node, including this object, to aList in
        /// row order. That lets a caller index the rows without walking next.
        /// </summary>
        public int GetDBHeadbySql (string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
        {
            PBPrescribeLatestArticle o;
            PBPrescribeLatestArticle o1 = null;
            SqlConnection myConnection = new SqlConnection (connStr);
            SqlCommand myCommand = new SqlCommand (myQuery, myConnection);
            myConnection.Open ();
            SqlDataReader myReader = myCommand.ExecuteReader ();
            int iX = 0;
            while (myReader.Read ())
            {
                if (iX == 0)
                    o = this;
                else
                    o = new PBPrescribeLatestArticle ();

				iX++;
				if (o1 != null)
                    o1.next = o;
                if (!myReader.IsDBNull (0))
                    o.IDX = myReader.GetInt32 (0);
                if (!myReader.IsDBNull (1))
                    o.XSource_IDX = myReader.GetInt32 (1);
                if (!myReader.IsDBNull (2))
                    o.XParent_IDX = myReader.GetInt32 (2);
                if (!myReader.IsDBNull (3))
                    o.XParent_TBL = myReader.GetString (3);
                if (!myReader.IsDBNull (4))
                    o.XParent_OBJ = myReader.GetString (4);
                if (!myReader.IsDBNull (5))
                    o.XCreateTime = myReader.GetDateTime (5);
                if (!myReader.IsDBNull (6))
                    o.XTime = myReader.GetDateTime (6);
                if (!myReader.IsDBNull (7))
                    o.XOwner = myReader.GetString (7);
                if (!myReader.IsDBNull (8))
                    o.XReadPrvg = myReader.GetInt32 (8);
                if (!myReader.IsDBNull (9))
                    o.XWritePrvg = myReader.GetInt32 (9);
                if (!myReader.IsDBNull (10))
                    o.XCurrent = myReader.GetInt32 (10);
                if (!myReader.IsDBNull (11))
                    o.XStatus = myReader.GetInt32 (11) + (int)RecordStatusEnum.HeaderOnly;
                aList.Add (o);
                o1 = o;
            }
            myReader.Close ();
            myConnection.Close ();
            return 1;
        } 
        /// <summary>
        /// Full-row version of the list-filling loader: it reads ordinals 0 to 13, links the nodes
        /// through next and adds each node, including this object, to aList.
        /// </summary>
        public int GetDBbySql (string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
        {
            PBPrescribeLatestArticle o;
            PBPrescribeLatestArticle o1 = null;
            SqlConnection myConnection = new SqlConnection (connStr);
            SqlCommand myCommand = new SqlCommand (myQuery, myConnection);
            myConnection.Open ();
            SqlDataReader myReader = myCommand.ExecuteReader ();
            int iX = 0;
            while (myReader.Read ())
            {
                if (iX == 0)
                    o = this;
                else
                    o = new PBPrescribeLatestArticle ();

				iX++;
                if (o1 != null)
                    o1.next = o;
                if (!myReader.IsDBNull (0))
                    o.IDX = myReader.GetInt32 (0);
                if (!myReader.IsDBNull (1))
                    o.XSource_IDX = myReader.GetInt32 (1);
                if (!myReader.IsDBNull (2))
                    o.XParent_IDX = myReader.GetInt32 (2);
                if (!myReader.IsDBNull (3))
                    o.XParent_TBL = myReader.GetString (3);
                if (!myReader.IsDBNull (4))
                    o.XParent_OBJ = myReader.GetString (4);
                if (!myReader.IsDBNull (5))
                    o.XCreateTime = myReader.GetDateTime (5);
                if (!myReader.IsDBNull (6))
                    o.XTime = myReader.GetDateTime (6);
                if (!myReader.IsDBNull (7))
                    o.XOwner = myReader.GetString (7);
                if (!myReader.IsDBNull (8))
                    o.XReadPrvg = myReader.GetInt32 (8);
                if (!myReader.IsDBNull (9))
                    o.XWritePrvg = myReader.GetInt32 (9);
                if (!myReader.IsDBNull (10))
                    o.XCurrent = myReader.GetInt32 (10);
                if (!myReader.IsDBNull (11))
                    o.XStatus = myReader.GetInt32 (11);
                if (!myReader.IsDBNull (12))
                    o.LaTag = myReader.GetString (12);
                if (!myReader.IsDBNull (13))
                    o.LaLatestArticle = myReader.GetString (13);
                aList.Add (o);
                o1 = o;
            }
            myReader.Close ();
            myConnection.Close ();
            return 1;
        }
        /// <summary>
        /// Walks next from this object and returns the node whose next is null, which is this
        /// object itself when there is no chain.
        /// </summary>
        public PBPrescribeLatestArticle GetLast ()
        {
            for (PBPrescribeLatestArticle o = this; o != null; o = o.next)
            {
                if (o.next == null)
                    return o;
            }
            return null;
        }
        /// <summary>
        /// Copies every field except IDX and next from each node of bp's chain, reusing this object
        /// for the first node and creating and linking new nodes for the rest. This object keeps
        /// its own IDX and new nodes start at 0, so saving the copy with AddDB or EditDB creates
        /// new rows. It returns 0 for a null bp, and 1 otherwise.
        /// </summary>
        public int XCopy (PBPrescribeLatestArticle bp)
        {
            if (bp == null) return 0;
            int iX = 0;
            PBPrescribeLatestArticle o1 = null;
            PBPrescribeLatestArticle o = this;
            PBPrescribeLatestArticle oT = o;
            for (PBPrescribeLatestArticle oo = bp; oo != null; oo = oo.next)
            {
                // For a bp with one node, this.next is never assigned, so a chain already attached
                // to this object stays in place after the copy.
                if (iX != 0)
                {
                    o = new PBPrescribeLatestArticle ();
                    o1.next = o;
                }
                iX++;

				o.XSource_IDX = oo.XSource_IDX;
                o.XParent_IDX = oo.XParent_IDX;
                o.XParent_TBL = oo.XParent_TBL;
                o.XParent_OBJ = oo.XParent_OBJ;
                o.XCreateTime = oo.XCreateTime;
                o.XTime = oo.XTime;
                o.XOwner = oo.XOwner;
                o.XReadPrvg = oo.XReadPrvg;
                o.XWritePrvg = oo.XWritePrvg;
                o.XCurrent = oo.XCurrent;
                o.XStatus = oo.XStatus;
                o.LaTag = oo.LaTag;
                o.LaLatestArticle = oo.LaLatestArticle;
                o1 = o;
            }

			return 1;
        }
        /// <summary>
        /// Builds indented plain text, with nind spaces before each line and CRLF line endings;
        /// iopt greater than zero adds the header fields. It recurses along next with a blank line
        /// between nodes.
        /// </summary>
        public string ToString (int nind, int iopt)
        {
            string str = "";
            // The empty result for an unsaved node also ends the recursion there, so nodes after a
            // node with IDX 0 or less are not printed.
            if (IDX <= 0) return str;
            string sA = "";
            for (int i = 0; i < nind; i++)
                sA += " ";
			str = str + sA + "*IDX" + ": " + IDX.ToString () + "\r\n";
            if (iopt > 0)
            {
				str = str + sA + "XSource_IDX: " + XSource_IDX.ToString () + "\r\n";
				str = str + sA + "XParent_IDX: " + XParent_IDX.ToString () + "\r\n";
				str = str + sA + "XParent_TBL: " + XParent_TBL + "\r\n";
				str = str + sA + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null)
				{
					str = str + sA + "XCreateTime" + ": " + XCreateTime.ToString () + "\r\n";
				}
				if (XTime != null)
				{
					str = str + sA + "XTime" + ": " + XTime.ToString () + "\r\n";
				}
				if (XOwner != null) str = str + sA + "XOwner" + ": " + XOwner + "\r\n";
				str = str + sA + "XReadPrvg" + ": " + XReadPrvg.ToString () + "\r\n";
				str = str + sA + "XWritePrvg" + ": " + XWritePrvg.ToString () + "\r\n";
				str = str + sA + "XCurrent" + ": " + XCurrent.ToString () + "\r\n";
				str = str + sA + "XStatus" + ": " + XStatus.ToString () + "\r\n";
            }
			str = str + sA + "Tag: " + LaTag + "\r\n";
			str = str + sA + "LatestArticle: " + LaLatestArticle + "\r\n";
            if (next != null) str = str + "\r\n" + next.ToString (nind, iopt);
            return str;
        }
        /// <summary>
        /// Renders each saved node as paragraphs, indented with nind non-breaking spaces, with Tag
        /// and LatestArticle HTML-encoded. The key links to "PBPrescribeLatestArticle:" followed by
        /// IDX: key 42 gives &lt;a href="PBPrescribeLatestArticle:42"&gt;42&lt;/a&gt;. It recurses
        /// along next and stops at the first node without a key.
        /// </summary>
        public string ToHTML (int nind)
        {
            string str = "";
            if (IDX <= 0) return str;
            string sA = "";
            for (int i = 0; i < nind; i++)
                sA += "&nbsp;";
			str = str + "<P class=\"MsoNormal\"><span>" + sA + "<b>" + "*PrescribeLatestArticle: " + "</b></span>" + "<a href=\"" + "PBPrescribeLatestArticle" + ":" + IDX.ToString () + "\">" + IDX.ToString () + "</a></P>";
            str = str + "<P class=\"MsoNormal\"><span>" + sA + "&nbsp;&nbsp;<b>" + "Tag: </b>" + System.Net.WebUtility.HtmlEncode(LaTag) + "</span></P>";
            str = str + "<P class=\"MsoNormal\"><span>" + sA + "&nbsp;&nbsp;<b>" + "LatestArticle: </b>" + System.Net.WebUtility.HtmlEncode(LaLatestArticle) + "</span></P>";
            if (next != null) str += next.ToHTML (nind);
            return str;
        }
        /// <summary>
        /// Writes a heading line for each saved node in the form
        /// "*PrescribeLatestArticle:&lt;&lt;42@PBPrescribeLatestArticle:42&gt;&gt;" for key 42,
        /// followed by indented Tag and LatestArticle lines. Like ToHTML, it follows next and stops
        /// at the first node whose IDX is 0 or less.
        /// </summary>
        public string ToTagString (int nind)
        {
            string str = "";
            if (IDX <= 0) return str;
            string sA = "";
            for (int i = 0; i < nind; i++)
                sA += " ";
			str = str + sA + "*PrescribeLatestArticle:" + "<<" + IDX.ToString () + "@" + "PBPrescribeLatestArticle" + ":" + IDX.ToString () + ">>" + "\r\n";
			str = str + sA + "  Tag: " + LaTag + "\r\n";
			str = str + sA + "  LatestArticle: " + LaLatestArticle + "\r\n";
            if (next != null) str += next.ToTagString (nind);
            return str;
        }
    }
}
