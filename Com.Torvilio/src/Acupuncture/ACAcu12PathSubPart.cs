/*
 * Holds one row of the Acu12PathSubPart table, and links rows through `next` into a singly linked
 * chain of siblings, each of which may own an ACAcu12PathKey child chain. The readers fill the
 * chain from a query, reusing this object as the first node, and recurse into the child keys while
 * the level limit allows. AddDB, EditDB and DeleteDB walk the same chain and call one stored
 * procedure per node, cascading to the child keys when fChild is true. AddDB and EditDB first give
 * every node the head's XParent_IDX. ToXML, ToString, ToHTML and ToTagString render the whole
 * chain recursively, and XCopy builds a deep copy of another chain into this one.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace Com.Torvilio.Acupuncture
{
	/// <summary>
	/// Public fields map in order to the seventeen columns that GetDBbySql reads by ordinal, so a
	/// new column or a reordered field needs matching changes there, in the save parameters and in
	/// XCopy. Each instance is also a list node: the object a caller holds is the head of its
	/// chain.
	/// </summary>
	[Serializable]
    public class ACAcu12PathSubPart
    {
        /// <summary>
        /// Row key. Zero or negative means the node is not stored yet. In that case EditDB picks
        /// the add procedure, DeleteDB stops, and ToString, ToHTML and ToTagString return empty
        /// strings.
        /// </summary>
        public int                  IDX;
        /// <summary>
        /// Together with the name and, if positive, the parent key, this value scopes the
        /// duplicate-name lookups in CheckNameDB and FindByA12PathSubPartName.
        /// </summary>
        public int                  XSource_IDX;
        /// <summary>
        /// Key of the owning ACAcu12PathPart row. GetParentData and GetParentStr do nothing when it
        /// is not positive. AddDB and EditDB overwrite this field on every node with the head's
        /// value before saving.
        /// </summary>
        public int                  XParent_IDX;
        /// <summary>
        /// Filled with the default table and object names at save time when it is null or empty, so
        /// a saved node always carries them.
        /// </summary>
        public string               XParent_TBL;
        public string               XParent_OBJ;
        /// <summary>
        /// Nullable. The constructor and Init stamp both times with local DateTime.Now, and the
        /// save methods send DBNull when no value is present.
        /// </summary>
        public Nullable<DateTime>   XCreateTime;
        public Nullable<DateTime>   XTime;
        public string               XOwner;
        /// <summary>
        /// Both privilege values start from the MDGVar globals in the constructor and Init, and are
        /// saved unchanged.
        /// </summary>
        public int                  XReadPrvg;
        public int                  XWritePrvg;
        public int                  XCurrent;
        /// <summary>
        /// The header readers store the database value plus the HeaderOnly enum value, while the
        /// full readers store it as read. Code that compares this field must know which reader
        /// filled the node.
        /// </summary>
        public int                  XStatus;
        /// <summary>
        /// Saved as NVarChar 32; the name below is saved as 128, the content as NText, and the
        /// picture and video paths as 1024.
        /// </summary>
        public string               A12PathSubPartSeq;
        public string               A12PathSubPartName;
        /// <summary>
        /// The only field that ResetLink rewrites; it is also written to XML through
        /// SecurityElement.Escape.
        /// </summary>
        public string               A12PathSubPartContent;
        public string               A12PathSubPartPictureFile;
        public string               A12PathSubPartVideoFile;
        /// <summary>
        /// Child chain, loaded only while the level limit allows. On save it is given this node's
        /// returned key as its parent before being written.
        /// </summary>
        public ACAcu12PathKey       aAcu12PathKey;

        /// <summary>
        /// Next sibling; null ends the chain. The readers set it for every row after the first, and
        /// every renderer and writer follows it to the end.
        /// </summary>
        public ACAcu12PathSubPart   next;
		/// <summary>
		/// For each node from this one to the end of the chain, the content field is passed by
		/// reference first to RemoveLink and then to SetLink with aList, so the helpers may replace
		/// the string. The child key chain is then given the same list. The remove call comes
		/// first, so SetLink works on content already stripped by RemoveLink.
		/// </summary>
		public void ResetLink(System.Collections.Generic.List<Com.Torvilio.XHelper.SubjectXX> aList) {
			for (ACAcu12PathSubPart ap = this; ap != null; ap = ap.next) {
				Com.Torvilio.XHelper.Helper.RemoveLink(ref ap.A12PathSubPartContent);
				Com.Torvilio.XHelper.Helper.SetLink(ref ap.A12PathSubPartContent, aList);
				if (ap.aAcu12PathKey != null) ap.aAcu12PathKey.ResetLink(aList);
			}
		}

        /// <summary>
        /// Filled only by GetParentData; no other method here reads or sets it.
        /// </summary>
        public ACAcu12PathPart      aParent = null;  
        /// <summary>
        /// Stamps a new object so it can be passed straight to AddDB or EditDB. Both times are set
        /// to local now, and the owner, the privileges and the current flag come from MDGVar
        /// globals. The status is set to Actived.
        /// </summary>
        public ACAcu12PathSubPart()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;

			XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Repeats the constructor's stamping on an existing object, for example before saving it
        /// again as a fresh record. It leaves the key, the content fields, next and the child chain
        /// untouched.
        /// </summary>
        public void Init()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;

			XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Loads the parent ACAcu12PathPart row into aParent, passing cLevel and maxLevel through
        /// unchanged so the parent's own depth rule applies. When XParent_IDX is not positive,
        /// aParent keeps whatever it held.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if(XParent_IDX > 0) {
                aParent = new ACAcu12PathPart();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Returns an empty string when there is no positive parent key. Otherwise it asks a new
        /// ACAcu12PathPart for the display string of that key, which costs one query per call.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0) return "";
            ACAcu12PathPart aPar = new ACAcu12PathPart();
            return aPar.GetDisplayStr(connStr, XParent_IDX);
        }
        /// <summary>
        /// Builds XML text by concatenation. A non-empty sTag wraps the output, and iHead above
        /// zero adds the system fields as attributes. Each node becomes an element holding a
        /// self-closed top element with the attributes, followed by its child key list. With iOne
        /// equal to 0 the rest of the chain follows. Example: two nodes, sTag "L", iOne 0 gives
        /// "&lt;L&gt; &lt;ACAcu12PathSubPart&gt; ... &lt;/ACAcu12PathSubPart&gt;
        /// &lt;ACAcu12PathSubPart&gt; ... &lt;/ACAcu12PathSubPart&gt; &lt;/L&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string sXML = "";
            // Both null and empty skip the wrapper; the closing tag uses the same test, so the two
            // stay balanced.
            if (sTag != "" && sTag != null) {
                sXML = sXML + "<" + sTag + "> ";
            }
            sXML = sXML + "<ACAcu12PathSubPart> ";
            sXML = sXML + "<ACAcu12PathSubParttop ";
            sXML = sXML + "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0)
            {
                sXML = sXML + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                sXML = sXML + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                sXML = sXML + "XParent_TBL='" + XParent_TBL + "' ";
                sXML = sXML + "XParent_OBJ='" + XParent_OBJ + "' ";
                // Nullable DateTime values are written through their default ToString, so the text
                // follows the current culture's date format.
                if(XCreateTime.HasValue) sXML = sXML + "XCreateTime='" + XCreateTime + "' ";
                if(XTime.HasValue) sXML = sXML + "XTime='" + XTime + "' ";
                if(XOwner != null) sXML = sXML + "XOwner='" + XOwner + "' ";
                sXML = sXML + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                sXML = sXML + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                sXML = sXML + "XCurrent='" + XCurrent.ToString() + "' ";
                sXML = sXML + "XStatus='" + XStatus.ToString() + "' ";
            }
            // Only these five content fields pass through SecurityElement.Escape, which turns
            // quotes, ampersands and angle brackets into entities so the single-quoted attribute
            // stays well formed.
            if (A12PathSubPartSeq != null) sXML = sXML + "A12PathSubPartSeq='" + System.Security.SecurityElement.Escape(A12PathSubPartSeq) + "' ";
            if (A12PathSubPartName != null) sXML = sXML + "A12PathSubPartName='" + System.Security.SecurityElement.Escape(A12PathSubPartName) + "' ";
            if (A12PathSubPartContent != null) sXML = sXML + "A12PathSubPartContent='" + System.Security.SecurityElement.Escape(A12PathSubPartContent) + "' ";
            if (A12PathSubPartPictureFile != null) sXML = sXML + "A12PathSubPartPictureFile='" + System.Security.SecurityElement.Escape(A12PathSubPartPictureFile) + "' ";
            if (A12PathSubPartVideoFile != null) sXML = sXML + "A12PathSubPartVideoFile='" + System.Security.SecurityElement.Escape(A12PathSubPartVideoFile) + "' ";
            sXML = sXML + "/>";
            // The child chain gets its own wrapper tag and the same iOne and iHead, so with iOne 0
            // every child key is included inside this node's element.
            if (aAcu12PathKey != null) sXML = sXML + aAcu12PathKey.ToXML(iOne, "Acu12PathKeyList", iHead);
            sXML = sXML + "</ACAcu12PathSubPart> ";
            // Siblings are rendered with an empty tag, so the whole chain shares this call's
            // single wrapper. A nonzero iOne renders this node only.
            if (iOne == 0 && next != null) sXML = sXML + " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null) {
                sXML = sXML + "</" + sTag + "> ";
            }
            return sXML;
        }
        /// <summary>
        /// Inserts every node of the chain through the Acu12PathSubPartAdd procedure and stores
        /// each returned key in that node's IDX. It returns the first positive key: with returns 0,
        /// 15 and 16 the result is 15. fCheckName is not used for these nodes; it is only passed on
        /// to the child keys' EditDB.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int iRet = 0;
            int iID = 0;
            string sErr = "";

            ACAcu12PathSubPart ap = this;
			// The head's parent key is captured before the loop because ap moves along the chain.
			// Every later node is forced to the same parent.
			int iSavePar = XParent_IDX;
            while (ap != null)
            {
                ap.XParent_IDX = iSavePar;

		        // Each node gets its own connection, opened just before the call and closed right
		        // after it.
		        SqlConnection myConnection = new SqlConnection(connStr);
		        SqlCommand myCommand = new SqlCommand("Acu12PathSubPartAdd", myConnection);
		        myCommand.CommandType = CommandType.StoredProcedure;
		
		        // This parameter receives the procedure's RETURN value, which is read as the new
		        // row key after ExecuteNonQuery.
		        SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
		        myParm.Direction = ParameterDirection.ReturnValue;
		        myCommand.Parameters.Add(myParm); 
			
                // The defaults are written into the object before the parameters are built, so the
                // saved row and the in-memory node agree.
                if(string.IsNullOrEmpty(ap.XParent_TBL))
                    ap.XParent_TBL = "Acu12PathPart";
                if(string.IsNullOrEmpty(ap.XParent_OBJ))
                    ap.XParent_OBJ = "ACAcu12PathPart";
		
		        SqlParameter pXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                pXSource_IDX.Value = ap.XSource_IDX;
		        myCommand.Parameters.Add(pXSource_IDX);
		
		        SqlParameter pXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                pXParent_IDX.Value = ap.XParent_IDX;
		        myCommand.Parameters.Add(pXParent_IDX);
		
		        SqlParameter pXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
		        // A SqlParameter whose Value is null counts as not supplied, so each nullable
		        // field is mapped to DBNull to send SQL NULL instead.
		        if (ap.XParent_TBL == null) pXParent_TBL.Value = DBNull.Value;
                else pXParent_TBL.Value = ap.XParent_TBL;
                myCommand.Parameters.Add(pXParent_TBL);
		
		        SqlParameter pXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
		        if (ap.XParent_OBJ == null) pXParent_OBJ.Value = DBNull.Value;
                else pXParent_OBJ.Value = ap.XParent_OBJ;
                myCommand.Parameters.Add(pXParent_OBJ);
		
		        SqlParameter pXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime,8);
		        // Comparing a Nullable DateTime to null tests HasValue; when a value is present,
		        // the boxed DateTime is sent.
		        if (ap.XCreateTime == null) pXCreateTime.Value = DBNull.Value;
                else pXCreateTime.Value = ap.XCreateTime;
                myCommand.Parameters.Add(pXCreateTime);
		
		        SqlParameter pXTime = new SqlParameter("@XTime", SqlDbType.DateTime,8);
		        if (ap.XTime == null) pXTime.Value = DBNull.Value;
                else pXTime.Value = ap.XTime;
                myCommand.Parameters.Add(pXTime);
		
		        SqlParameter pXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
		        if (ap.XOwner == null) pXOwner.Value = DBNull.Value;
                else pXOwner.Value = ap.XOwner;
                myCommand.Parameters.Add(pXOwner);
		
		        SqlParameter pXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                pXReadPrvg.Value = ap.XReadPrvg;
		        myCommand.Parameters.Add(pXReadPrvg);
		
		        SqlParameter pXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                pXWritePrvg.Value = ap.XWritePrvg;
		        myCommand.Parameters.Add(pXWritePrvg);
		
		        SqlParameter pXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                pXCurrent.Value = ap.XCurrent;
		        myCommand.Parameters.Add(pXCurrent);
		
		        SqlParameter pXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                pXStatus.Value = ap.XStatus;
		        myCommand.Parameters.Add(pXStatus);
		
		        SqlParameter pA12PathSubPartSeq = new SqlParameter("@A12PathSubPartSeq", SqlDbType.NVarChar, 32);
		        if (ap.A12PathSubPartSeq == null) pA12PathSubPartSeq.Value = DBNull.Value;
                else pA12PathSubPartSeq.Value = ap.A12PathSubPartSeq;
                myCommand.Parameters.Add(pA12PathSubPartSeq);
		
		        SqlParameter pA12PathSubPartName = new SqlParameter("@A12PathSubPartName", SqlDbType.NVarChar, 128);
		        if (ap.A12PathSubPartName == null) pA12PathSubPartName.Value = DBNull.Value;
                else pA12PathSubPartName.Value = ap.A12PathSubPartName;
                myCommand.Parameters.Add(pA12PathSubPartName);
		
		        // NText takes no size, so content of any length is passed whole, unlike the sized
		        // NVarChar fields around it.
		        SqlParameter pA12PathSubPartContent = new SqlParameter("@A12PathSubPartContent", SqlDbType.NText);
		        if (ap.A12PathSubPartContent == null) pA12PathSubPartContent.Value = DBNull.Value;
                else pA12PathSubPartContent.Value = ap.A12PathSubPartContent;
                myCommand.Parameters.Add(pA12PathSubPartContent);
		
		        SqlParameter pA12PathSubPartPictureFile = new SqlParameter("@A12PathSubPartPictureFile", SqlDbType.NVarChar, 1024);
		        if (ap.A12PathSubPartPictureFile == null) pA12PathSubPartPictureFile.Value = DBNull.Value;
                else pA12PathSubPartPictureFile.Value = ap.A12PathSubPartPictureFile;
                myCommand.Parameters.Add(pA12PathSubPartPictureFile);
		
		        SqlParameter pA12PathSubPartVideoFile = new SqlParameter("@A12PathSubPartVideoFile", SqlDbType.NVarChar, 1024);
		        if (ap.A12PathSubPartVideoFile == null) pA12PathSubPartVideoFile.Value = DBNull.Value;
                else pA12PathSubPartVideoFile.Value = ap.A12PathSubPartVideoFile;
                myCommand.Parameters.Add(pA12PathSubPartVideoFile);
		
                myConnection.Open();       
                myCommand.ExecuteNonQuery();
                myConnection.Close();       
                // The return value is available only after the command has run; it is cast
                // straight to int as the new key.
                iRet = (int)myParm.Value;
                ap.IDX = iRet;

                // The children are saved only when fChild is set. They receive the new key as
                // their parent and go through EditDB, so a child with a positive key is updated
                // and one without is added.
                if(fChild) {
                if (ap.aAcu12PathKey != null) {
                    ap.aAcu12PathKey.XParent_IDX = iRet;
                    ap.aAcu12PathKey.EditDB(connStr, fChild, fCheckName);
                }
                }
                // iID keeps the first positive key of the chain, which is the value returned to
                // the caller.
                if (iID <= 0) iID = iRet;
                ap = ap.next;
			} 
            return iID;     
        }
        /// <summary>
        /// Returns 0 without touching the database when iIDX is not positive. Otherwise the copy
        /// procedure is called with iIDX, iCurrent and iStatus, and whatever the
        /// procedure returns is passed back.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
		    SqlConnection myConnection = new SqlConnection(connStr);
		    SqlCommand myCommand = new SqlCommand("Acu12PathSubPartCopy", myConnection);
		    myCommand.CommandType = CommandType.StoredProcedure;
		
		    SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
		    myParm.Direction = ParameterDirection.ReturnValue;
		    myCommand.Parameters.Add(myParm); 
		
		    SqlParameter pIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            pIDX.Value = iIDX;
		    myCommand.Parameters.Add(pIDX);
		
		    SqlParameter pXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            pXCurrent.Value = iCurrent;
		    myCommand.Parameters.Add(pXCurrent);
		
		    SqlParameter pXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            pXStatus.Value = iStatus;
		    myCommand.Parameters.Add(pXStatus);
			
            myConnection.Open();       
            myCommand.ExecuteNonQuery();
            // The return parameter is read after ExecuteNonQuery and before Close; the value stays
            // on the parameter object either way.
            int iRet = (int)myParm.Value;
            myConnection.Close();
		    return iRet;
        }
        /// <summary>
        /// Looks for a current row with the same name and source, and with the same parent when
        /// ap's parent key is positive. The lookup loads matches into a scratch object, so p.IDX is
        /// the first matching row's key. It returns that key, or -1 when nothing matches.
        /// </summary>
        public int CheckNameDB(string connStr, ACAcu12PathSubPart ap)
        {
            ACAcu12PathSubPart p = new ACAcu12PathSubPart();
            // Scratch object: the lookup rebuilds p's own chain and never touches ap.
            p.FindByA12PathSubPartName(connStr, ap.A12PathSubPartName, ap.XSource_IDX, ap.XParent_IDX);
            if (p.IDX > 0) return p.IDX;
            return -1;
        }
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            ACAcu12PathSubPart ap = this;
            int iRet = 0;
            int iID = 0;
            string sErr = "";

			// As in AddDB, the head's parent key is captured once and copied to every node before
			// the node is saved.
			int iSavePar = XParent_IDX;
            while (ap != null)
            {
                ap.XParent_IDX = iSavePar;
                // The lookup runs after the parent key is copied, so the search uses the parent
                // this node is about to be saved under.
                if(fCheckName)
                    ap.IDX = CheckNameDB(connStr, ap);
		        SqlConnection myConnection = new SqlConnection(connStr);
		        SqlConnection myConnection2 = new SqlConnection(connStr);
		        sErr = "Acu12PathSubPartAdd";
		        // The procedure name chosen for the last node is also what the console line after
		        // the loop reports.
		        if (ap.IDX > 0)  sErr = "Acu12PathSubPartEdit";
		        SqlCommand myCommand = new SqlCommand(sErr, myConnection2);
		        myCommand.CommandType = CommandType.StoredProcedure;
		
		        SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
		        myParm.Direction = ParameterDirection.ReturnValue;
		        myCommand.Parameters.Add(myParm); 
		
                if(string.IsNullOrEmpty(ap.XParent_TBL))
                    ap.XParent_TBL = "Acu12PathPart";
                if(string.IsNullOrEmpty(ap.XParent_OBJ))
                    ap.XParent_OBJ = "ACAcu12PathPart";
		
		        SqlParameter pXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                pXSource_IDX.Value = ap.XSource_IDX;
		        myCommand.Parameters.Add(pXSource_IDX);
		
		        SqlParameter pXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                pXParent_IDX.Value = ap.XParent_IDX;
		        myCommand.Parameters.Add(pXParent_IDX);
		
		        SqlParameter pXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
		        if (ap.XParent_TBL == null) pXParent_TBL.Value = DBNull.Value;
                else pXParent_TBL.Value = ap.XParent_TBL;
                myCommand.Parameters.Add(pXParent_TBL);
		
		        SqlParameter pXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
		        if (ap.XParent_OBJ == null) pXParent_OBJ.Value = DBNull.Value;
                else pXParent_OBJ.Value = ap.XParent_OBJ;
                myCommand.Parameters.Add(pXParent_OBJ);
		
		        SqlParameter pXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime,8);
		        if (ap.XCreateTime == null) pXCreateTime.Value = DBNull.Value;
                else pXCreateTime.Value = ap.XCreateTime;
                myCommand.Parameters.Add(pXCreateTime);
		
		        SqlParameter pXTime = new SqlParameter("@XTime", SqlDbType.DateTime,8);
		        if (ap.XTime == null) pXTime.Value = DBNull.Value;
                else pXTime.Value = ap.XTime;
                myCommand.Parameters.Add(pXTime);
		
		        SqlParameter pXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
		        if (ap.XOwner == null) pXOwner.Value = DBNull.Value;
                else pXOwner.Value = ap.XOwner;
                myCommand.Parameters.Add(pXOwner);
		
		        SqlParameter pXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                pXReadPrvg.Value = ap.XReadPrvg;
		        myCommand.Parameters.Add(pXReadPrvg);
		
		        SqlParameter pXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                pXWritePrvg.Value = ap.XWritePrvg;
		        myCommand.Parameters.Add(pXWritePrvg);
		
		        SqlParameter pXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                pXCurrent.Value = ap.XCurrent;
		        myCommand.Parameters.Add(pXCurrent);
		
		        SqlParameter pXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                pXStatus.Value = ap.XStatus;
		        myCommand.Parameters.Add(pXStatus);
		
		        SqlParameter pA12PathSubPartSeq = new SqlParameter("@A12PathSubPartSeq", SqlDbType.NVarChar, 32);
		        if (ap.A12PathSubPartSeq == null) pA12PathSubPartSeq.Value = DBNull.Value;
                else pA12PathSubPartSeq.Value = ap.A12PathSubPartSeq;
                myCommand.Parameters.Add(pA12PathSubPartSeq);
		
		        SqlParameter pA12PathSubPartName = new SqlParameter("@A12PathSubPartName", SqlDbType.NVarChar, 128);
		        if (ap.A12PathSubPartName == null) pA12PathSubPartName.Value = DBNull.Value;
                else pA12PathSubPartName.Value = ap.A12PathSubPartName;
                myCommand.Parameters.Add(pA12PathSubPartName);
		
		        SqlParameter pA12PathSubPartContent = new SqlParameter("@A12PathSubPartContent", SqlDbType.NText);
		        if (ap.A12PathSubPartContent == null) pA12PathSubPartContent.Value = DBNull.Value;
                else pA12PathSubPartContent.Value = ap.A12PathSubPartContent;
                myCommand.Parameters.Add(pA12PathSubPartContent);
		
		        SqlParameter pA12PathSubPartPictureFile = new SqlParameter("@A12PathSubPartPictureFile", SqlDbType.NVarChar, 1024);
		        if (ap.A12PathSubPartPictureFile == null) pA12PathSubPartPictureFile.Value = DBNull.Value;
                else pA12PathSubPartPictureFile.Value = ap.A12PathSubPartPictureFile;
                myCommand.Parameters.Add(pA12PathSubPartPictureFile);
		
		        SqlParameter pA12PathSubPartVideoFile = new SqlParameter("@A12PathSubPartVideoFile", SqlDbType.NVarChar, 1024);
		        if (ap.A12PathSubPartVideoFile == null) pA12PathSubPartVideoFile.Value = DBNull.Value;
                else pA12PathSubPartVideoFile.Value = ap.A12PathSubPartVideoFile;
                myCommand.Parameters.Add(pA12PathSubPartVideoFile);
		
		        // @IDX is sent only for the edit procedure; the add procedure receives the same
		        // parameters except the key.
		        if (ap.IDX > 0) {
		            SqlParameter pIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    pIDX.Value = ap.IDX;
		            myCommand.Parameters.Add(pIDX);
		        }
            
                myConnection2.Open();       
                myCommand.ExecuteNonQuery();
                myConnection2.Close();       
                iRet = (int)myParm.Value;
                // The children are saved before ap.IDX is updated, but they use iRet, which
                // already holds the key just returned.
                if(fChild) {
                if (ap.aAcu12PathKey != null) {
                    ap.aAcu12PathKey.XParent_IDX = iRet;
                    ap.aAcu12PathKey.EditDB(connStr, fChild, fCheckName);
                }
                }
                if (iID <= 0) iID = iRet;
                ap.IDX = iRet;
                ap = ap.next;
			} 
            // Writes the last procedure name, the head's name and the returned key to the console
            // once per call, not once per node.
            Console.WriteLine("ACAcu12PathSubPart {0} {1}  => {2}", sErr, A12PathSubPartName, iID);
            return iID;     

        }
        /// <summary>
        /// Walks the chain. For each node it first deletes the child keys when fChild is set, then
        /// deletes the node through Acu12PathSubPartDelete. It returns 1 when the whole chain is
        /// processed. At a node whose IDX is not positive it returns 0 at once, after that node's
        /// children are handled and without visiting later nodes.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            ACAcu12PathSubPart ap = this;
            while (ap != null)
            {
                // The children are removed before their parent row, so the parent's key is still
                // valid when the child deletes run.
                if (fChild)
                {
                if (ap.aAcu12PathKey != null) {
                    ap.aAcu12PathKey.DeleteDB(connStr, fChild);
                }
                }
                if (ap.IDX <= 0) return 0;

		        SqlConnection myConnection = new SqlConnection(connStr);
		        SqlCommand myCommand = new SqlCommand("Acu12PathSubPartDelete", myConnection);
		        myCommand.CommandType = CommandType.StoredProcedure;
		
		        SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
		        myParm.Direction = ParameterDirection.ReturnValue;
		        myCommand.Parameters.Add(myParm); 
		
		        SqlParameter pIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                pIDX.Value = ap.IDX;
		        myCommand.Parameters.Add(pIDX);
			
                myConnection.Open();       
                myCommand.ExecuteNonQuery();
                myConnection.Close();       
                ap = ap.next;
            }
            return 1;
        }
        /// <summary>
        /// Ignores this instance's fields and builds text from iID alone. It starts with the key
        /// and appends " : " plus the sequence and " : " plus the name when those columns are not
        /// null. Example: key 7, sequence "3", name "X" gives "7 : 3 : X". When no current row
        /// matches, the result is just "7".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string sVal = iID.ToString() ?? "";

		    SqlConnection myConnection;
		    SqlCommand myCommand;
		    string sCmd = "SELECT A12PathSubPartSeq,A12PathSubPartName FROM Acu12PathSubPart WHERE XCurrent=1 AND IDX=" + iID.ToString();
		
		    myConnection = new SqlConnection (connStr) ;
		    myCommand = new SqlCommand (sCmd, myConnection) ;
		    myConnection.Open (); 
		
		    SqlDataReader myR = myCommand.ExecuteReader();
		    while (myR.Read()) {
		        if (!myR.IsDBNull(0)) sVal = sVal + " : " + myR.GetString(0);
			    if (!myR.IsDBNull(1)) sVal = sVal + " : " + myR.GetString(1);
		    }
		    myR.Close();
		    myConnection.Close();
            return sVal;
        }



        /// <summary>
        /// Loads the row with this key into this object, and its child keys by the level rule. No
        /// XCurrent filter is applied. When no row matches, the object is left unchanged, and the
        /// result is 1 either way.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sCmd = "SELECT * FROM Acu12PathSubPart WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, sCmd, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the requested row first and then, through UNION ALL, every other row with the same
        /// parent key. This object ends up as the requested row, with its siblings chained after it
        /// through next.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sCmd = "SELECT * FROM Acu12PathSubPart WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM Acu12PathSubPart WHERE XPARENT_IDX IN " +
                " (SELECT XPARENT_IDX FROM Acu12PathSubPart WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, sCmd, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the current rows under one parent into a chain headed by this object, in whatever
        /// order the server returns them.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sCmd = "SELECT * from Acu12PathSubPart where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, sCmd, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Runs any query and reads its columns by ordinal 0 to 16, so the query must return the
        /// full column list in table order, as SELECT * does. The first row fills this object and
        /// each later row a new node linked through next. With no rows, nothing is changed. The
        /// child keys for each node are loaded with cLevel + 1.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcu12PathSubPart c;
            ACAcu12PathSubPart cLast = null;
		    SqlConnection myConnection;
		    SqlCommand myCommand;
            myConnection = new SqlConnection (connStr) ;
            myCommand = new SqlCommand (myQuery, myConnection) ;
            myConnection.Open (); 
            SqlDataReader myDataReader = myCommand.ExecuteReader ();
            int iFirst = 0;
            while (myDataReader.Read ()) {
                // Reusing this for the first row lets callers keep their existing reference as the
                // head of the loaded chain.
                if (iFirst == 0) c = this;
                else c = new ACAcu12PathSubPart();
                iFirst++;
                if (cLast != null) cLast.next = c;
                // Null columns skip the assignment, so the field keeps its prior value, which for
                // new nodes is the constructor's stamp.
                if (!myDataReader.IsDBNull(0)) c.IDX = myDataReader.GetInt32(0);
                if (!myDataReader.IsDBNull(1)) c.XSource_IDX = myDataReader.GetInt32(1);
                if (!myDataReader.IsDBNull(2)) c.XParent_IDX = myDataReader.GetInt32(2);
                if (!myDataReader.IsDBNull(3)) c.XParent_TBL = myDataReader.GetString(3);
                if (!myDataReader.IsDBNull(4)) c.XParent_OBJ = myDataReader.GetString(4);
                if (!myDataReader.IsDBNull(5)) c.XCreateTime = myDataReader.GetDateTime(5);
                if (!myDataReader.IsDBNull(6)) c.XTime = myDataReader.GetDateTime(6);
                if (!myDataReader.IsDBNull(7)) c.XOwner = myDataReader.GetString(7);
                if (!myDataReader.IsDBNull(8)) c.XReadPrvg = myDataReader.GetInt32(8);
                if (!myDataReader.IsDBNull(9)) c.XWritePrvg = myDataReader.GetInt32(9);
                if (!myDataReader.IsDBNull(10)) c.XCurrent = myDataReader.GetInt32(10);
                if (!myDataReader.IsDBNull(11)) c.XStatus = myDataReader.GetInt32(11);
                if (!myDataReader.IsDBNull(12)) c.A12PathSubPartSeq = myDataReader.GetString(12);
                if (!myDataReader.IsDBNull(13)) c.A12PathSubPartName = myDataReader.GetString(13);
                if (!myDataReader.IsDBNull(14)) c.A12PathSubPartContent = myDataReader.GetString(14);
                if (!myDataReader.IsDBNull(15)) c.A12PathSubPartPictureFile = myDataReader.GetString(15);
                if (!myDataReader.IsDBNull(16)) c.A12PathSubPartVideoFile = myDataReader.GetString(16);
                // A negative maxLevel means no depth limit. Otherwise the keys are loaded only
                // while the next level stays below maxLevel. Example: cLevel 0 and maxLevel 2 load
                // the keys at level 1, and those stop there because 1 + 1 is not below 2. maxLevel
                // 1 loads no keys at all.
                if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                c.aAcu12PathKey = new ACAcu12PathKey();
                c.aAcu12PathKey.GetDBbyPar(connStr, c.IDX, cLevel + 1, maxLevel);
                }
                cLast = c;
            }
            myDataReader.Close ();
            myConnection.Close ();
			return 1;
        }

        /// <summary>
        /// The thirteen header columns, in exactly the order GetDBHeadbySql reads them. The
        /// sequence, content, picture and video columns are left out.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "Acu12PathSubPart.IDX,Acu12PathSubPart.XSource_IDX,Acu12PathSubPart.XParent_IDX,Acu12PathSubPart.XParent_TBL,Acu12PathSubPart.XParent_OBJ,Acu12PathSubPart.XCreateTime,Acu12PathSubPart.XTime,Acu12PathSubPart.XOwner,Acu12PathSubPart.XReadPrvg,Acu12PathSubPart.XWritePrvg,Acu12PathSubPart.XCurrent,Acu12PathSubPart.XStatus,Acu12PathSubPart.A12PathSubPartName";
        }
        /// <summary>
        /// Header-only load of one key, with no XCurrent filter; it always returns 1.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sCmd = "SELECT Acu12PathSubPart.IDX,Acu12PathSubPart.XSource_IDX,Acu12PathSubPart.XParent_IDX,Acu12PathSubPart.XParent_TBL,Acu12PathSubPart.XParent_OBJ,Acu12PathSubPart.XCreateTime,Acu12PathSubPart.XTime,Acu12PathSubPart.XOwner,Acu12PathSubPart.XReadPrvg,Acu12PathSubPart.XWritePrvg,Acu12PathSubPart.XCurrent,Acu12PathSubPart.XStatus,Acu12PathSubPart.A12PathSubPartName FROM Acu12PathSubPart WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, sCmd, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header-only load of the current rows under one parent.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sCmd = "SELECT Acu12PathSubPart.IDX,Acu12PathSubPart.XSource_IDX,Acu12PathSubPart.XParent_IDX,Acu12PathSubPart.XParent_TBL,Acu12PathSubPart.XParent_OBJ,Acu12PathSubPart.XCreateTime,Acu12PathSubPart.XTime,Acu12PathSubPart.XOwner,Acu12PathSubPart.XReadPrvg,Acu12PathSubPart.XWritePrvg,Acu12PathSubPart.XCurrent,Acu12PathSubPart.XStatus,Acu12PathSubPart.A12PathSubPartName from Acu12PathSubPart where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, sCmd, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is appended right after the table name and must supply its own WHERE clause,
        /// because " AND ... XCurrent = 1" is added after it. Example: "WHERE
        /// Acu12PathSubPart.XSource_IDX = 5" ends the query with "WHERE
        /// Acu12PathSubPart.XSource_IDX = 5 AND Acu12PathSubPart.XCurrent = 1". A null or empty
        /// filter gives just the XCurrent condition.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string sCmd = "SELECT Acu12PathSubPart.IDX,Acu12PathSubPart.XSource_IDX,Acu12PathSubPart.XParent_IDX,Acu12PathSubPart.XParent_TBL,Acu12PathSubPart.XParent_OBJ,Acu12PathSubPart.XCreateTime,Acu12PathSubPart.XTime,Acu12PathSubPart.XOwner,Acu12PathSubPart.XReadPrvg,Acu12PathSubPart.XWritePrvg,Acu12PathSubPart.XCurrent,Acu12PathSubPart.XStatus,Acu12PathSubPart.A12PathSubPartName from Acu12PathSubPart ";
            if ((sFilter != null) && (sFilter != "")) sCmd = sCmd + sFilter + " AND Acu12PathSubPart.XCurrent = 1";
            else sCmd = sCmd + " WHERE Acu12PathSubPart.XCurrent = 1";
            GetDBHeadbySql(connStr, sCmd, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Same filter rule as GetDBHeadbyFilter, plus optional DISTINCT and TOP. Example:
        /// IsDistinct true and nMax 10 start the query with "SELECT  DISTINCT TOP 10". An nMax of
        /// zero or less adds no limit.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string sCmd = "SELECT ";
			if (IsDistinct) sCmd += " DISTINCT";
			if (nMax > 0) sCmd = sCmd + " TOP " + nMax.ToString();
            sCmd += " Acu12PathSubPart.IDX,Acu12PathSubPart.XSource_IDX,Acu12PathSubPart.XParent_IDX,Acu12PathSubPart.XParent_TBL,Acu12PathSubPart.XParent_OBJ,Acu12PathSubPart.XCreateTime,Acu12PathSubPart.XTime,Acu12PathSubPart.XOwner,Acu12PathSubPart.XReadPrvg,Acu12PathSubPart.XWritePrvg,Acu12PathSubPart.XCurrent,Acu12PathSubPart.XStatus,Acu12PathSubPart.A12PathSubPartName from Acu12PathSubPart ";
            if((sFilter != null) && (sFilter != "")) sCmd = sCmd + sFilter + " AND Acu12PathSubPart.XCurrent = 1";
            else sCmd = sCmd + " WHERE Acu12PathSubPart.XCurrent = 1";
            GetDBHeadbySql(connStr, sCmd, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Replaces every "$HEADFIELDS" in the caller's query with the header column list. The rest
        /// of the query must be complete and keep those columns first, in order, for the ordinal
        /// reads.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel) {
            string  sCmd;
            sCmd = sQuery.Replace("$HEADFIELDS", "Acu12PathSubPart.IDX,Acu12PathSubPart.XSource_IDX,Acu12PathSubPart.XParent_IDX,Acu12PathSubPart.XParent_TBL,Acu12PathSubPart.XParent_OBJ,Acu12PathSubPart.XCreateTime,Acu12PathSubPart.XTime,Acu12PathSubPart.XOwner,Acu12PathSubPart.XReadPrvg,Acu12PathSubPart.XWritePrvg,Acu12PathSubPart.XCurrent,Acu12PathSubPart.XStatus,Acu12PathSubPart.A12PathSubPartName");
            GetDBHeadbySql(connStr, sCmd, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Like GetDBbySql, but reads only the thirteen header columns, ending with the name at
        /// ordinal 12. It marks each status with the HeaderOnly offset, and loads the child keys
        /// through their header reader.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcu12PathSubPart c;
            ACAcu12PathSubPart cLast = null;
		    SqlConnection myConnection;
		    SqlCommand myCommand;
            myConnection = new SqlConnection (connStr) ;
            myCommand = new SqlCommand (myQuery, myConnection) ;
            myConnection.Open (); 
            SqlDataReader myDataReader = myCommand.ExecuteReader ();
            int iFirst = 0;
            while (myDataReader.Read ()) {
                if (iFirst == 0) c = this;
                else c = new ACAcu12PathSubPart();
                iFirst++;
                if (cLast != null) cLast.next = c;
                if (!myDataReader.IsDBNull(0)) c.IDX = myDataReader.GetInt32(0);
                if (!myDataReader.IsDBNull(1)) c.XSource_IDX = myDataReader.GetInt32(1);
                if (!myDataReader.IsDBNull(2)) c.XParent_IDX = myDataReader.GetInt32(2);
                if (!myDataReader.IsDBNull(3)) c.XParent_TBL = myDataReader.GetString(3);
                if (!myDataReader.IsDBNull(4)) c.XParent_OBJ = myDataReader.GetString(4);
                if (!myDataReader.IsDBNull(5)) c.XCreateTime = myDataReader.GetDateTime(5);
                if (!myDataReader.IsDBNull(6)) c.XTime = myDataReader.GetDateTime(6);
                if (!myDataReader.IsDBNull(7)) c.XOwner = myDataReader.GetString(7);
                if (!myDataReader.IsDBNull(8)) c.XReadPrvg = myDataReader.GetInt32(8);
                if (!myDataReader.IsDBNull(9)) c.XWritePrvg = myDataReader.GetInt32(9);
                if (!myDataReader.IsDBNull(10)) c.XCurrent = myDataReader.GetInt32(10);
                // The stored status plus the HeaderOnly enum value marks the node as partially
                // loaded. Example: if HeaderOnly were 100, a stored 1 would become 101.
                if (!myDataReader.IsDBNull(11)) c.XStatus = (int)MDGlobal.RecordStatusEnum.HeaderOnly + myDataReader.GetInt32(11);
                if (!myDataReader.IsDBNull(12)) c.A12PathSubPartName = myDataReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                c.aAcu12PathKey = new ACAcu12PathKey();
                // The children of a header load are also loaded as headers, so the whole tree
                // stays partial.
                c.aAcu12PathKey.GetDBHeadbyPar(connStr, c.IDX, cLevel + 1, maxLevel);
                }
                cLast = c;
            }
            myDataReader.Close ();
            myConnection.Close ();
			return 1;
        }
        /// <summary>
        /// Same header read as the overload above, but each node is also appended to aList while
        /// still being linked through next. aList is not cleared first, so repeated calls
        /// accumulate nodes.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcu12PathSubPart c;
            ACAcu12PathSubPart cLast = null;
		    SqlConnection myConnection;
		    SqlCommand myCommand;
            myConnection = new SqlConnection (connStr) ;
            myCommand = new SqlCommand (myQuery, myConnection) ;
            myConnection.Open (); 
            SqlDataReader myDataReader = myCommand.ExecuteReader ();
            int iFirst = 0;
            while (myDataReader.Read ()) {
                if (iFirst == 0) c = this;
                else c = new ACAcu12PathSubPart();
                iFirst++;
                if (cLast != null) cLast.next = c;
                if (!myDataReader.IsDBNull(0)) c.IDX = myDataReader.GetInt32(0);
                if (!myDataReader.IsDBNull(1)) c.XSource_IDX = myDataReader.GetInt32(1);
                if (!myDataReader.IsDBNull(2)) c.XParent_IDX = myDataReader.GetInt32(2);
                if (!myDataReader.IsDBNull(3)) c.XParent_TBL = myDataReader.GetString(3);
                if (!myDataReader.IsDBNull(4)) c.XParent_OBJ = myDataReader.GetString(4);
                if (!myDataReader.IsDBNull(5)) c.XCreateTime = myDataReader.GetDateTime(5);
                if (!myDataReader.IsDBNull(6)) c.XTime = myDataReader.GetDateTime(6);
                if (!myDataReader.IsDBNull(7)) c.XOwner = myDataReader.GetString(7);
                if (!myDataReader.IsDBNull(8)) c.XReadPrvg = myDataReader.GetInt32(8);
                if (!myDataReader.IsDBNull(9)) c.XWritePrvg = myDataReader.GetInt32(9);
                if (!myDataReader.IsDBNull(10)) c.XCurrent = myDataReader.GetInt32(10);
                if (!myDataReader.IsDBNull(11)) c.XStatus = (int)MDGlobal.RecordStatusEnum.HeaderOnly + myDataReader.GetInt32(11);
                if (!myDataReader.IsDBNull(12)) c.A12PathSubPartName = myDataReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                c.aAcu12PathKey = new ACAcu12PathKey();
                c.aAcu12PathKey.GetDBHeadbyPar(connStr, c.IDX, cLevel + 1, maxLevel);
                }
                // The list holds the same node objects as the chain, including this object for the
                // first row, so changes through either are shared.
                aList.Add(c);
                cLast = c;
            }
            myDataReader.Close ();
            myConnection.Close ();
			return 1;
        }
        /// <summary>
        /// Full-column read that also appends each node to aList; the children get full reads by
        /// parent key under the same level rule.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcu12PathSubPart c;
            ACAcu12PathSubPart cLast = null;
		    SqlConnection myConnection;
		    SqlCommand myCommand;
            myConnection = new SqlConnection (connStr) ;
            myCommand = new SqlCommand (myQuery, myConnection) ;
            myConnection.Open (); 
            SqlDataReader myDataReader = myCommand.ExecuteReader ();
            int iFirst = 0;
            while (myDataReader.Read ()) {
                if (iFirst == 0) c = this;
                else c = new ACAcu12PathSubPart();
                iFirst++;
                if (cLast != null) cLast.next = c;
                if (!myDataReader.IsDBNull(0)) c.IDX = myDataReader.GetInt32(0);
                if (!myDataReader.IsDBNull(1)) c.XSource_IDX = myDataReader.GetInt32(1);
                if (!myDataReader.IsDBNull(2)) c.XParent_IDX = myDataReader.GetInt32(2);
                if (!myDataReader.IsDBNull(3)) c.XParent_TBL = myDataReader.GetString(3);
                if (!myDataReader.IsDBNull(4)) c.XParent_OBJ = myDataReader.GetString(4);
                if (!myDataReader.IsDBNull(5)) c.XCreateTime = myDataReader.GetDateTime(5);
                if (!myDataReader.IsDBNull(6)) c.XTime = myDataReader.GetDateTime(6);
                if (!myDataReader.IsDBNull(7)) c.XOwner = myDataReader.GetString(7);
                if (!myDataReader.IsDBNull(8)) c.XReadPrvg = myDataReader.GetInt32(8);
                if (!myDataReader.IsDBNull(9)) c.XWritePrvg = myDataReader.GetInt32(9);
                if (!myDataReader.IsDBNull(10)) c.XCurrent = myDataReader.GetInt32(10);
                if (!myDataReader.IsDBNull(11)) c.XStatus = myDataReader.GetInt32(11);
                if (!myDataReader.IsDBNull(12)) c.A12PathSubPartSeq = myDataReader.GetString(12);
                if (!myDataReader.IsDBNull(13)) c.A12PathSubPartName = myDataReader.GetString(13);
                if (!myDataReader.IsDBNull(14)) c.A12PathSubPartContent = myDataReader.GetString(14);
                if (!myDataReader.IsDBNull(15)) c.A12PathSubPartPictureFile = myDataReader.GetString(15);
                if (!myDataReader.IsDBNull(16)) c.A12PathSubPartVideoFile = myDataReader.GetString(16);
                if (maxLevel < 0 || cLevel + 1 < maxLevel) {
                c.aAcu12PathKey = new ACAcu12PathKey();
                c.aAcu12PathKey.GetDBbyPar(connStr, c.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(c);
                cLast = c;
            }
            myDataReader.Close ();
            myConnection.Close ();
			return 1;
        }
        /// <summary>
        /// Adds the key of every current row with this source and name to aList; the list is not
        /// cleared first. The name travels as a SQL parameter, and a null name is searched as an
        /// empty string.
        /// </summary>
        public void FindByA12PathSubPartName(string connStr, string sValue, int iSource, ArrayList aList) {
            string sCmd = "SELECT IDX from Acu12PathSubPart where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + "  AND A12PathSubPartName = @A12PathSubPartName";
		    SqlConnection myConnection;
		    SqlCommand myCommand;
		    myConnection = new SqlConnection (connStr) ;
		    myCommand = new SqlCommand (sCmd, myConnection) ;
		    myCommand.Parameters.AddWithValue("@A12PathSubPartName", sValue ?? "");
		    myConnection.Open (); 
		
		    SqlDataReader myDataReader = myCommand.ExecuteReader();
		    while (myDataReader.Read()) {
		        if (!myDataReader.IsDBNull(0)) aList.Add(myDataReader.GetInt32(0));
		    }
		    myDataReader.Close();
		    myConnection.Close();
        }
        /// <summary>
        /// Loads the matching current rows, full columns, into this object with no depth limit,
        /// since maxLevel is -1. The parent condition is added only for a positive iParent. The
        /// name is embedded as an N'' literal with each single quote doubled, so "a'b" becomes
        /// N'a''b'.
        /// </summary>
        public void FindByA12PathSubPartName(string connStr, string sValue, int iSource, int iParent) {
            string sCmd = "SELECT * from Acu12PathSubPart where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + (iParent > 0 ? String.Format(" AND XParent_IDX=" + iParent .ToString() ): "") + "  AND A12PathSubPartName = N'" + (sValue ?? "").Replace("'", "''") + "'";
			GetDBbySql(connStr, sCmd, 0, -1);
        }

        /// <summary>
        /// Follows next to the final node. When called on an instance it returns at least this
        /// object; the trailing null return is reached only if the loop never runs.
        /// </summary>
        public ACAcu12PathSubPart GetLast()
        {
            ACAcu12PathSubPart ap = this;
            while(ap != null) {
                if (ap.next == null) return ap;
                ap = ap.next;
            }
            return null;
        }
        /// <summary>
        /// Copies bp's chain into this one. This object takes bp's first node, and new nodes are
        /// created and linked for the rest. Every field is copied except IDX and aParent, so the
        /// new nodes keep IDX 0 and are inserted rather than edited when saved. The child keys are
        /// deep-copied through ACAcu12PathKey.XCopy. It returns 0 for a null bp and 1 otherwise.
        /// </summary>
        public int XCopy(ACAcu12PathSubPart bp) {
            if (bp == null) return 0;
            int iCount = 0;
            ACAcu12PathSubPart ap = null;
            ACAcu12PathSubPart p = this;
            ACAcu12PathSubPart pFirst = p;
            while (bp != null) {
                // From the second source node on, a fresh node is linked after ap, which always
                // holds the node filled in the previous pass.
                if (iCount != 0) {
                    p = new ACAcu12PathSubPart();
                    ap.next = p;
                }
                iCount++;
                p.XSource_IDX = bp.XSource_IDX;
                p.XParent_IDX = bp.XParent_IDX;
                p.XParent_TBL = bp.XParent_TBL;
                p.XParent_OBJ = bp.XParent_OBJ;
                p.XCreateTime = bp.XCreateTime;
                p.XTime = bp.XTime;
                p.XOwner = bp.XOwner;
                p.XReadPrvg = bp.XReadPrvg;
                p.XWritePrvg = bp.XWritePrvg;
                p.XCurrent = bp.XCurrent;
                p.XStatus = bp.XStatus;
                p.A12PathSubPartSeq = bp.A12PathSubPartSeq;
                p.A12PathSubPartName = bp.A12PathSubPartName;
                p.A12PathSubPartContent = bp.A12PathSubPartContent;
                p.A12PathSubPartPictureFile = bp.A12PathSubPartPictureFile;
                p.A12PathSubPartVideoFile = bp.A12PathSubPartVideoFile;
                // Each copied node gets its own new child chain, so later edits to the copy's keys
                // do not reach the source.
                if (bp.aAcu12PathKey != null) {
                    p.aAcu12PathKey = new ACAcu12PathKey();
                    p.aAcu12PathKey.XCopy(bp.aAcu12PathKey);
                }
                ap = p;
                bp = bp.next;
            }
            return 1;
        }
        /// <summary>
        /// Plain-text dump. Each line is indented by nind spaces, and iopt above zero adds the
        /// system fields. The child keys are indented by two more spaces, and siblings follow at
        /// the same indent after an extra line break. A node with IDX not positive returns an empty
        /// string, and none of its siblings is rendered.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string sMsg = "";
            if (IDX <= 0) return sMsg;
            string sBlank = "";
            for (int i = 0; i < nind; i++)
                sBlank += " ";
            // The leading asterisk marks the first line of each node, so nodes can be told apart
            // in the flattened sibling output.
            sMsg = sMsg + sBlank + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0) {
                sMsg = sMsg + sBlank + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                sMsg = sMsg + sBlank + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                sMsg = sMsg + sBlank + "XParent_TBL: " + XParent_TBL + "\r\n";
                sMsg = sMsg + sBlank + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null)  sMsg = sMsg + sBlank + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime != null)  sMsg = sMsg + sBlank + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null) sMsg = sMsg + sBlank + "XOwner: " + XOwner + "\r\n";
                sMsg = sMsg + sBlank + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                sMsg = sMsg + sBlank + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                sMsg = sMsg + sBlank + "XCurrent: " + XCurrent.ToString() + "\r\n";
                sMsg = sMsg + sBlank + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            sMsg = sMsg + sBlank + "A12PathSubPartSeq: " + A12PathSubPartSeq + "\r\n";
            sMsg = sMsg + sBlank + "A12PathSubPartName: " + A12PathSubPartName + "\r\n";
            sMsg = sMsg + sBlank + "A12PathSubPartContent: " + A12PathSubPartContent + "\r\n";
            sMsg = sMsg + sBlank + "A12PathSubPartPictureFile: " + A12PathSubPartPictureFile + "\r\n";
            sMsg = sMsg + sBlank + "A12PathSubPartVideoFile: " + A12PathSubPartVideoFile + "\r\n";
            if (aAcu12PathKey != null) {
                sMsg = sMsg + sBlank + "Acu12PathKey:\r\n";
                sMsg = sMsg + aAcu12PathKey.ToString(nind + 2, iopt);
            }
            if (next != null) sMsg = sMsg + "\r\n" + next.ToString(nind, iopt);
            return sMsg;
        }
        /// <summary>
        /// Renders each node as paragraphs with class MsoNormal, indented by nind non-breaking
        /// spaces. The key is a link whose href is "ACAcu12PathSubPart:" followed by the key. The
        /// five content fields are HTML-encoded through WebUtility.HtmlEncode, and the child keys
        /// are indented by two more steps.
        /// </summary>
        public string ToHTML(int nind)
        {
            string sMsg = "";
            if (IDX <= 0) return sMsg;
            string sBlank = "";
            for (int i = 0; i < nind; i++)
                sBlank += "&nbsp;";
            // The same key appears both as the link text and in the href, so a handler for that
            // scheme can map a click back to the row.
            sMsg = sMsg + "<P class=\"MsoNormal\"><span>" + sBlank + "<b>*Acu12PathSubPart: </b></span><a href=\"ACAcu12PathSubPart:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            sMsg = sMsg + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>A12PathSubPartSeq: </b>" + System.Net.WebUtility.HtmlEncode(A12PathSubPartSeq) + "</span></P>";
            sMsg = sMsg + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>A12PathSubPartName: </b>" + System.Net.WebUtility.HtmlEncode(A12PathSubPartName) + "</span></P>";
            sMsg = sMsg + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>A12PathSubPartContent: </b>" + System.Net.WebUtility.HtmlEncode(A12PathSubPartContent) + "</span></P>";
            sMsg = sMsg + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>A12PathSubPartPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(A12PathSubPartPictureFile) + "</span></P>";
            sMsg = sMsg + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>A12PathSubPartVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(A12PathSubPartVideoFile) + "</span></P>";
            if (aAcu12PathKey != null) {
                sMsg = sMsg + aAcu12PathKey.ToHTML(nind + 2);
            }
            if (next != null) sMsg = sMsg + next.ToHTML(nind);
            return sMsg;
        }
        /// <summary>
        /// Text dump with an inline tag marker on each node's first line. Example: key 42 gives
        /// "*Acu12PathSubPart:&lt;&lt;42@ACAcu12PathSubPart:42&gt;&gt;". The content fields follow,
        /// indented two spaces, with no escaping. The child keys are indented by two more and
        /// siblings at the same level; an IDX that is not positive returns an empty string.
        /// </summary>
        public string ToTagString(int nind)
        {
            string sMsg = "";
            if (IDX <= 0) return sMsg;
            string sBlank = "";
            for (int i = 0; i < nind; i++)
                sBlank += " ";
            sMsg = sMsg + sBlank + "*Acu12PathSubPart:<<" + IDX.ToString() + "@ACAcu12PathSubPart:" + IDX.ToString() + ">>\r\n";
            sMsg = sMsg + sBlank + "  A12PathSubPartSeq: " + A12PathSubPartSeq + "\r\n";
            sMsg = sMsg + sBlank + "  A12PathSubPartName: " + A12PathSubPartName + "\r\n";
            sMsg = sMsg + sBlank + "  A12PathSubPartContent: " + A12PathSubPartContent + "\r\n";
            sMsg = sMsg + sBlank + "  A12PathSubPartPictureFile: " + A12PathSubPartPictureFile + "\r\n";
            sMsg = sMsg + sBlank + "  A12PathSubPartVideoFile: " + A12PathSubPartVideoFile + "\r\n";
            if (aAcu12PathKey != null) {
                sMsg = sMsg + aAcu12PathKey.ToTagString(nind + 2);
            }
            // Siblings are rendered recursively, so the stack depth grows with the length of the
            // chain.
            if (next != null) sMsg = sMsg + next.ToTagString(nind);
            return sMsg;
        }

    }
}
