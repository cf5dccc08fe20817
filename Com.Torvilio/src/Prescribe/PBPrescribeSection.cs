/*
 * Holds one section of a prescription record, and through the next field a singly linked chain of
 * sibling sections, each of which may own a chain of PBPrescribePrescrip children. Rows come in
 * from the PrescribeSection table through the GetDB* and GetDBHead* loaders. These all end in a
 * few reader loops that fill this object from the first row, append new nodes for later rows, and
 * load child prescriptions until a level limit is reached. Changes go back out through AddDB,
 * EditDB, CopyDB and DeleteDB, which call one stored procedure per node and store the returned key
 * in IDX before saving children under that key. The chain can also be written out as XML, indented
 * text, HTML or tagged text, each visiting a node's children before moving along next.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Prescribe
{
    /// <summary>
    /// 中医医案章节结构中最小的单位是段落, 段落通常由标题与内容组成。
    /// </summary>
    [Serializable]
    public class PBPrescribeSection
    {
        #region Link to Other Class
        /// <summary>
        /// Parent chapter object, null until GetParentData loads it; no other method in this class
        /// reads it.
        /// </summary>
        public PBPrescribeChapter aParent = null;
		#endregion
        #region Public Fields
		/// <summary>
		/// Database key of this section. Zero or below means the node has no saved row, and
		/// ToString, ToHTML, ToTagString and DeleteDB all stop at such a node.
		/// </summary>
		public int    	    IDX;
		public int    	    XSource_IDX;
		/// <summary>
		/// Key of the owning chapter row. GetDBbyPar and GetDBHeadbyPar select sections by this
		/// value, and AddDB and EditDB copy the head node's value onto every node in the chain.
		/// </summary>
		public int    	    XParent_IDX;
		/// <summary>
		/// Parent table name and parent object type name. AddDB and EditDB write "PrescribeChapter"
		/// and "PBPrescribeChapter" into these when either is null or empty.
		/// </summary>
		public string    	XParent_TBL;
		public string    	XParent_OBJ;
		public DateTime?    XCreateTime;
		public DateTime?    XTime;
		public string    	XOwner;
		public int    	    XReadPrvg;
		public int    	    XWritePrvg;
		public int    	    XCurrent;
		/// <summary>
		/// Stored status value. Rows read through the GetDBHead* loaders get
		/// RecordStatusEnum.HeaderOnly added to it, so a status loaded that way differs from the
		/// number in the table.
		/// </summary>
		public int 	    	XStatus;
		public string    	Section;//医案中的章节名称 --- 新添内容
		public string    	SeName;//章节名称
		public string    	SeEnglishName;//英文章节名称
		public string    	SeMainCure;//主治
		public string    	SeSymton;//症状
		public string    	SeDrugUsed;//选用药物(药剂型)
		public string    	SeWhy;//选用理由
		public string    	SeGeneralMix;
		public string    	SeRepresentiveDrug;//代表药(复方)
		public string    	SeAvoidApply;//禁忌
		public string    	SeVideoFile;//视频文件
		/// <summary>
		/// Head of the child prescription chain. Loaders fill it only while the level limit allows,
		/// and the save, delete, copy and output methods recurse into it.
		/// </summary>
		public PBPrescribePrescrip	aPrescribePrescrip;
		/// <summary>
		/// Next sibling section. Nearly every method starts at this node and walks along next, so
		/// calling one on the head acts on the whole chain from there on.
		/// </summary>
		public PBPrescribeSection	next;
        #endregion
        /// <summary>
        /// Walks the chain from this node. Seven of the long text fields are each passed by ref
        /// first to Helper.RemoveLink and then to Helper.SetLink with aList, so either call may
        /// replace the stored string. Section, SeName, SeEnglishName and SeVideoFile are left
        /// alone, and child prescriptions get the same list through their own ResetLink.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            PBPrescribeSection sc;
            for (sc = this; sc != null; sc = sc.next) {
                Helper.RemoveLink(ref sc.SeMainCure);
                Helper.SetLink(ref sc.SeMainCure, aList);
                Helper.RemoveLink(ref sc.SeSymton);
                Helper.SetLink(ref sc.SeSymton, aList);
                Helper.RemoveLink(ref sc.SeDrugUsed);
                Helper.SetLink(ref sc.SeDrugUsed, aList);
                Helper.RemoveLink(ref sc.SeWhy);
                Helper.SetLink(ref sc.SeWhy, aList);
                Helper.RemoveLink(ref sc.SeGeneralMix);
                Helper.SetLink(ref sc.SeGeneralMix, aList);
                Helper.RemoveLink(ref sc.SeRepresentiveDrug);
                Helper.SetLink(ref sc.SeRepresentiveDrug, aList);
                Helper.RemoveLink(ref sc.SeAvoidApply);
                Helper.SetLink(ref sc.SeAvoidApply, aList);
                // A node without child prescriptions is simply skipped here; the walk continues
                // with its next sibling.
                if(sc.aPrescribePrescrip != null)
                    sc.aPrescribePrescrip.ResetLink(aList);
            }
        }
        #region Public Methods
        #region Init
        /// <summary>
        /// A new section gets the current time as both its creation and its modification time, the
        /// current user and default privileges from MDGVar, and starts as current and idle.
        /// </summary>
        public PBPrescribeSection()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)MDGVar.XStatus.IDLE;//待完成
        }
        /// <summary>
        /// Reapplies the constructor's audit defaults to an existing object. Content fields, IDX,
        /// next and child prescriptions are left unchanged, so only the stamp, owner, privileges
        /// and flags move back to their defaults.
        /// </summary>
        public void Init()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)MDGVar.XStatus.IDLE;
        }
        #endregion
        #region GetParentData
        /// <summary>
        /// Loads the owning chapter into aParent and passes the level arguments on to its GetDB.
        /// When XParent_IDX is zero or less nothing is loaded and aParent keeps whatever it held.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0) {
                aParent = new PBPrescribeChapter();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        #endregion
        #region GetParentStr
        /// <summary>
        /// Returns the display string that the parent chapter's GetDisplayStr builds for
        /// XParent_IDX, or an empty string when there is no positive parent key. It uses a scratch
        /// chapter object and neither reads nor sets aParent.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0) return "";
            PBPrescribeChapter aPar = new PBPrescribeChapter();
            return aPar.GetDisplayStr(connStr, XParent_IDX);
        }
        #endregion
        #region To XML
        /// <summary>
        /// Builds an XML fragment: an optional wrapper element named sTag, then a
        /// PBPrescribeSection element holding a self-closing PBPrescribeSectiontop element whose
        /// attributes carry the fields, then the child prescriptions wrapped as
        /// PrescribePrescripList. When iOne is 0, the following siblings are appended inside the
        /// same wrapper; any other iOne writes only this node. An iHead above 0 adds the key and
        /// audit attributes besides IDX.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string strXML = "";
            // Both null and empty sTag mean no wrapper element, at the start and again at the end.
            if (sTag != "" && sTag != null)
            {
                strXML = strXML
                + "<" + sTag + "> ";
            }
            strXML = strXML + "<PBPrescribeSection> ";
            strXML+="<PBPrescribeSectiontop ";
			strXML=strXML + "IDX='" + IDX.ToString() + "' ";
			// Audit attributes are written without escaping. Strings go in as they are and the
			// nullable dates use their default ToString formatting, which depends on the current
			// culture.
			if(iHead>0) {
				strXML=strXML + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				strXML=strXML + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				strXML=strXML + "XParent_TBL='" + XParent_TBL + "' ";
				strXML=strXML + "XParent_OBJ='" + XParent_OBJ + "' ";
				if(XCreateTime!=null)
				  strXML=strXML + "XCreateTime='" + XCreateTime + "' ";
				if(XTime!=null)
				  strXML=strXML + "XTime='" + XTime + "' ";
				if(XOwner!=null)
				  strXML=strXML + "XOwner='" + XOwner + "' ";
				strXML=strXML + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				strXML=strXML + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				strXML=strXML + "XCurrent='" + XCurrent.ToString() + "' ";
				strXML=strXML + "XStatus='" + XStatus.ToString() + "' ";
			}
			// Content attributes go through SecurityElement.Escape so quotes and angle brackets in
			// the text cannot break the attribute value. Null fields are left out entirely, and
			// several use shorter names, such as Name for SeName and MainCure for SeMainCure.
			if(Section!=null)
			  strXML=strXML + "Section='" + System.Security.SecurityElement.Escape(Section) + "' ";
			if(SeName!=null)
			  strXML=strXML + "Name='" + System.Security.SecurityElement.Escape(SeName) + "' ";
			if(SeEnglishName!=null)
			  strXML=strXML + "SeEnglishName='" + System.Security.SecurityElement.Escape(SeEnglishName) + "' ";
			if(SeMainCure!=null)
			  strXML=strXML + "MainCure='" + System.Security.SecurityElement.Escape(SeMainCure) + "' ";
			if(SeSymton!=null)
			  strXML=strXML + "Symton='" + System.Security.SecurityElement.Escape(SeSymton) + "' ";
			if(SeDrugUsed!=null)
			  strXML=strXML + "DrugUsed='" + System.Security.SecurityElement.Escape(SeDrugUsed) + "' ";
			if(SeWhy!=null)
			  strXML=strXML + "Why='" + System.Security.SecurityElement.Escape(SeWhy) + "' ";
			if(SeGeneralMix!=null)
			  strXML=strXML + "GeneralMix='" + System.Security.SecurityElement.Escape(SeGeneralMix) + "' ";
			if(SeRepresentiveDrug!=null)
			  strXML=strXML + "RepresentiveDrug='" + System.Security.SecurityElement.Escape(SeRepresentiveDrug) + "' ";
			if(SeAvoidApply!=null)
			  strXML=strXML + "AvoidApply='" + System.Security.SecurityElement.Escape(SeAvoidApply) + "' ";
			if(SeVideoFile!=null)
			  strXML=strXML + "VideoFile='" + System.Security.SecurityElement.Escape(SeVideoFile) + "' ";
			strXML+="/>";
			// Children are serialized with the same iOne and iHead, so iOne 0 also writes their
			// whole sibling chain.
			if(aPrescribePrescrip!=null)
			  strXML = strXML + aPrescribePrescrip.ToXML(iOne,"PrescribePrescripList",iHead);
            strXML = strXML + "</PBPrescribeSection> ";
            // Siblings are called with an empty tag, so one wrapper surrounds the chain. For a
            // three-node chain with sTag "List", the result is one List element containing the
            // three PBPrescribeSection elements in chain order.
            if(iOne == 0 && next != null)
                strXML = strXML + " " + next.ToXML(iOne,"",iHead);
            if (sTag != "" && sTag != null)
            {
                strXML = strXML
                + "</" + sTag + "> ";
            }
            return strXML;
        }
        #endregion
		#region AddDB
        /// <summary>
        /// Inserts every node of the chain as a new row through the PrescribeSectionAdd procedure,
        /// whatever each node's IDX was, and writes the returned key into that node's IDX. With
        /// fChild set, each node's child prescriptions take the new key as their parent and are
        /// saved through their EditDB. Returns the first positive key returned; if none was
        /// positive, the last returned value. For example, keys 41 and 42 give 41.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int iIDX = 0;
			int first = 0;
            string myProc = "";
            for(PBPrescribeSection sc=this;sc!=null;sc=sc.next) {
			    // Every node is attached to the head's parent, so set XParent_IDX on the head
			    // before calling. A sibling's own XParent_IDX is overwritten.
			    sc.XParent_IDX = XParent_IDX;
				SqlConnection myConn = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand(myProc,myConn);
			    myProc = "PrescribeSectionAdd";
				myCommand = new SqlCommand(myProc,myConn);
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;
				// The procedure's integer return value carries the new key; it is only available
				// after ExecuteNonQuery has run.
				SqlParameter retVal = new SqlParameter("RETURN_VALUE",System.Data.SqlDbType.Int,4);
				retVal.Direction = System.Data.ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(retVal);
			// The default parent names are written back onto the node itself, so after the call
			// these fields are no longer empty.
			if(string.IsNullOrEmpty(sc.XParent_TBL))
				  sc.XParent_TBL = "PrescribeChapter";
			if(string.IsNullOrEmpty(sc.XParent_OBJ))
				  sc.XParent_OBJ = "PBPrescribeChapter";
				SqlParameter p_XSource_IDX = new SqlParameter("@XSource_IDX",System.Data.SqlDbType.Int,4);
				p_XSource_IDX.Value = sc.XSource_IDX;
				myCommand.Parameters.Add(p_XSource_IDX);
				SqlParameter p_XParent_IDX = new SqlParameter("@XParent_IDX",System.Data.SqlDbType.Int,4);
				p_XParent_IDX.Value = sc.XParent_IDX;
				myCommand.Parameters.Add(p_XParent_IDX);
				SqlParameter p_XParent_TBL = new SqlParameter("@XParent_TBL",System.Data.SqlDbType.NVarChar,64);
				if(sc.XParent_TBL==null) p_XParent_TBL.Value = System.DBNull.Value;
				else p_XParent_TBL.Value = sc.XParent_TBL;
				myCommand.Parameters.Add(p_XParent_TBL);
				SqlParameter p_XParent_OBJ = new SqlParameter("@XParent_OBJ",System.Data.SqlDbType.NVarChar,64);
				if(sc.XParent_OBJ==null) p_XParent_OBJ.Value = System.DBNull.Value;
				else p_XParent_OBJ.Value = sc.XParent_OBJ;
				myCommand.Parameters.Add(p_XParent_OBJ);
				SqlParameter p_XCreateTime = new SqlParameter("@XCreateTime",System.Data.SqlDbType.DateTime,8);
				if(sc.XCreateTime==null) p_XCreateTime.Value = System.DBNull.Value;
				else p_XCreateTime.Value = sc.XCreateTime;
				myCommand.Parameters.Add(p_XCreateTime);
				SqlParameter p_XTime = new SqlParameter("@XTime",System.Data.SqlDbType.DateTime,8);
				if(sc.XTime==null) p_XTime.Value = System.DBNull.Value;
				else p_XTime.Value = sc.XTime;
				myCommand.Parameters.Add(p_XTime);
				SqlParameter p_XOwner = new SqlParameter("@XOwner",System.Data.SqlDbType.NVarChar,64);
				if(sc.XOwner==null) p_XOwner.Value = System.DBNull.Value;
				else p_XOwner.Value = sc.XOwner;
				myCommand.Parameters.Add(p_XOwner);
				SqlParameter p_XReadPrvg = new SqlParameter("@XReadPrvg",System.Data.SqlDbType.Int,4);
				p_XReadPrvg.Value = sc.XReadPrvg;
				myCommand.Parameters.Add(p_XReadPrvg);
				SqlParameter p_XWritePrvg = new SqlParameter("@XWritePrvg",System.Data.SqlDbType.Int,4);
				p_XWritePrvg.Value = sc.XWritePrvg;
				myCommand.Parameters.Add(p_XWritePrvg);
				SqlParameter p_XCurrent = new SqlParameter("@XCurrent",System.Data.SqlDbType.Int,4);
				p_XCurrent.Value = sc.XCurrent;
				myCommand.Parameters.Add(p_XCurrent);
				SqlParameter p_XStatus = new SqlParameter("@XStatus",System.Data.SqlDbType.Int,4);
				p_XStatus.Value = sc.XStatus;
				myCommand.Parameters.Add(p_XStatus);
				// Parameter sizes limit the text: Section 32 characters, Name 128, SeEnglishName
				// 512 and VideoFile 1024. The long descriptive fields are sent as NText.
				SqlParameter p_Section = new SqlParameter("@Section",System.Data.SqlDbType.NVarChar,32);
				if(sc.Section==null) p_Section.Value = System.DBNull.Value;
				else p_Section.Value = sc.Section;
				myCommand.Parameters.Add(p_Section);
				SqlParameter p_SeName = new SqlParameter("@Name",System.Data.SqlDbType.NVarChar, 128);
				if(sc.SeName==null) p_SeName.Value = System.DBNull.Value;
				else p_SeName.Value = sc.SeName;
				myCommand.Parameters.Add(p_SeName);
				SqlParameter p_SeEnglishName = new SqlParameter("@SeEnglishName",System.Data.SqlDbType.NVarChar, 512);
				if(sc.SeEnglishName==null) p_SeEnglishName.Value = System.DBNull.Value;
				else p_SeEnglishName.Value = sc.SeEnglishName;
				myCommand.Parameters.Add(p_SeEnglishName);
				SqlParameter p_SeMainCure = new SqlParameter("@MainCure",System.Data.SqlDbType.NText);
				if(sc.SeMainCure==null) p_SeMainCure.Value = System.DBNull.Value;
				else p_SeMainCure.Value = sc.SeMainCure;
				myCommand.Parameters.Add(p_SeMainCure);
				SqlParameter p_SeSymton = new SqlParameter("@Symton",System.Data.SqlDbType.NText);
				if(sc.SeSymton==null) p_SeSymton.Value = System.DBNull.Value;
				else p_SeSymton.Value = sc.SeSymton;
				myCommand.Parameters.Add(p_SeSymton);
				SqlParameter p_SeDrugUsed = new SqlParameter("@DrugUsed",System.Data.SqlDbType.NText);
				if(sc.SeDrugUsed==null) p_SeDrugUsed.Value = System.DBNull.Value;
				else p_SeDrugUsed.Value = sc.SeDrugUsed;
				myCommand.Parameters.Add(p_SeDrugUsed);
				SqlParameter p_SeWhy = new SqlParameter("@Why",System.Data.SqlDbType.NText);
				if(sc.SeWhy==null) p_SeWhy.Value = System.DBNull.Value;
				else p_SeWhy.Value = sc.SeWhy;
				myCommand.Parameters.Add(p_SeWhy);
				SqlParameter p_SeGeneralMix = new SqlParameter("@GeneralMix",System.Data.SqlDbType.NText);
				if(sc.SeGeneralMix==null) p_SeGeneralMix.Value = System.DBNull.Value;
				else p_SeGeneralMix.Value = sc.SeGeneralMix;
				myCommand.Parameters.Add(p_SeGeneralMix);
				SqlParameter p_SeRepresentiveDrug = new SqlParameter("@RepresentiveDrug",System.Data.SqlDbType.NText);
				if(sc.SeRepresentiveDrug==null) p_SeRepresentiveDrug.Value = System.DBNull.Value;
				else p_SeRepresentiveDrug.Value = sc.SeRepresentiveDrug;
				myCommand.Parameters.Add(p_SeRepresentiveDrug);
				SqlParameter p_SeAvoidApply = new SqlParameter("@AvoidApply",System.Data.SqlDbType.NText);
				if(sc.SeAvoidApply==null) p_SeAvoidApply.Value = System.DBNull.Value;
				else p_SeAvoidApply.Value = sc.SeAvoidApply;
				myCommand.Parameters.Add(p_SeAvoidApply);
				SqlParameter p_SeVideoFile = new SqlParameter("@VideoFile",System.Data.SqlDbType.NVarChar, 1024);
				if(sc.SeVideoFile==null) p_SeVideoFile.Value = System.DBNull.Value;
				else p_SeVideoFile.Value = sc.SeVideoFile;
				myCommand.Parameters.Add(p_SeVideoFile);
				// A fresh connection is opened and closed for each node and no transaction spans
				// the chain, so if a later insert fails, the rows added for earlier nodes remain.
				myConn.Open();
				myCommand.ExecuteNonQuery();
				myConn.Close();
				// The key is stored on the node before its children are saved, because they take
				// it as their parent key.
				iIDX = (int)retVal.Value;
				sc.IDX = iIDX;
			    // Children are saved through EditDB rather than AddDB, so a child with a positive
			    // IDX is edited and one without is inserted.
			    if(fChild) {
				  if(sc.aPrescribePrescrip!=null) {
				     sc.aPrescribePrescrip.XParent_IDX=iIDX;
				     sc.aPrescribePrescrip.EditDB(connStr, fChild, fCheckName);
				  }
			    }
				// first keeps the first positive key. While it is still zero or below it follows
				// each returned value, so results 0 then 42 give 42.
				if(first<=0) first = iIDX;
            }
            return first;
        }
        /// <summary>
        /// 复制本条记录
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            // Asks the PrescribeSectionCopy procedure to duplicate the row with key iIDX, giving
            // the copy the supplied XCurrent and XStatus values, and returns the key the procedure
            // returns. This object's fields and chain are neither read nor changed. A key of zero
            // or below returns 0 without touching the database.
            if (iIDX <= 0) return 0;
            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("PrescribeSectionCopy", myConn);
            myCommand.CommandType = System.Data.CommandType.StoredProcedure;

            SqlParameter retVal = new SqlParameter("RETURN_VALUE",
                                                    System.Data.SqlDbType.Int, 4);
            retVal.Direction = System.Data.ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(retVal);

            SqlParameter p_IDX = new SqlParameter("@IDX", 
                                    System.Data.SqlDbType.Int, 4);
            p_IDX.Value = iIDX;
            myCommand.Parameters.Add(p_IDX);
            SqlParameter p_Current = new SqlParameter("@XCurrent", 
                                    System.Data.SqlDbType.Int, 4);
            p_Current.Value = iCurrent;
            myCommand.Parameters.Add(p_Current);
            SqlParameter p_Status = new SqlParameter("@XStatus", 
                                    System.Data.SqlDbType.Int, 4);
            p_Status.Value = iStatus;
            myCommand.Parameters.Add(p_Status);

            myConn.Open();
            myCommand.ExecuteNonQuery();
            int nIDX = (int)retVal.Value;
            myConn.Close();

            return nIDX;
        }
        #endregion
        #region CheckNameDB
        /// <summary>
        /// Looks up current rows with ap's name, source key and, when positive, parent key, using
        /// FindByName on a scratch object. That lookup loads the full chain of matches with all
        /// their child prescriptions, although only the first match's key is used.
        /// </summary>
        public int CheckNameDB(string connStr, PBPrescribeSection ap)
		{
			PBPrescribeSection aSec = new PBPrescribeSection();
			aSec.FindByName(connStr,ap.SeName,ap.XSource_IDX,ap.XParent_IDX);
			// The scratch object's IDX stays at its default 0 when no row matched, so the result
			// is then -1; otherwise it is the key of the first returned row.
			if(aSec.IDX>0)
			   return aSec.IDX;
			return -1;
		}
		#endregion
		#region EditDB
        /// <summary>
        /// Saves every node of the chain, choosing for each node between PrescribeSectionAdd and
        /// PrescribeSectionEdit. With fCheckName set, IDX is first replaced by CheckNameDB's
        /// result: a node that matches a current row by name, source and parent is updated in
        /// place, and a node with no match gets -1 and is inserted. The returned value becomes the
        /// node's IDX and, with fChild, the parent key of its child prescriptions. The method
        /// returns the first positive value, as in AddDB.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            PBPrescribeSection sc = this;
			int iIDX = 0;
            int first = 0;
            string myProc = "";
            for (; sc != null; sc = sc.next)
            {
			    sc.XParent_IDX = XParent_IDX;
				// fCheckName replaces any IDX the node already had, even a positive one, with the
				// lookup result.
				if(fCheckName)
				    sc.IDX = CheckNameDB(connStr, sc);
				SqlConnection myConn = new SqlConnection(connStr);
				SqlConnection myConn1 = new SqlConnection(connStr);
				myProc = "PrescribeSectionAdd";
				// Only an IDX above zero counts as an existing row, so both 0 and the -1 from
				// CheckNameDB lead to an insert.
				if (sc.IDX > 0) myProc = "PrescribeSectionEdit";
				SqlCommand myCommand = new SqlCommand(myProc,myConn1);
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter retVal = new SqlParameter("RETURN_VALUE",System.Data.SqlDbType.Int,4);
				retVal.Direction = System.Data.ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(retVal);
				if(string.IsNullOrEmpty(sc.XParent_TBL))
				  sc.XParent_TBL = "PrescribeChapter";
				if(string.IsNullOrEmpty(sc.XParent_OBJ))
				  sc.XParent_OBJ = "PBPrescribeChapter";
				SqlParameter p_XSource_IDX = new SqlParameter("@XSource_IDX",System.Data.SqlDbType.Int,4);
				p_XSource_IDX.Value = sc.XSource_IDX;
				myCommand.Parameters.Add(p_XSource_IDX);
				SqlParameter p_XParent_IDX = new SqlParameter("@XParent_IDX",System.Data.SqlDbType.Int,4);
				p_XParent_IDX.Value = sc.XParent_IDX;
				myCommand.Parameters.Add(p_XParent_IDX);
				SqlParameter p_XParent_TBL = new SqlParameter("@XParent_TBL",System.Data.SqlDbType.NVarChar,64);
				if(sc.XParent_TBL==null) p_XParent_TBL.Value = System.DBNull.Value;
				else p_XParent_TBL.Value = sc.XParent_TBL;
				myCommand.Parameters.Add(p_XParent_TBL);
				SqlParameter p_XParent_OBJ = new SqlParameter("@XParent_OBJ",System.Data.SqlDbType.NVarChar,64);
				if(sc.XParent_OBJ==null) p_XParent_OBJ.Value = System.DBNull.Value;
				else p_XParent_OBJ.Value = sc.XParent_OBJ;
				myCommand.Parameters.Add(p_XParent_OBJ);
				SqlParameter p_XCreateTime = new SqlParameter("@XCreateTime",System.Data.SqlDbType.DateTime,8);
				if(sc.XCreateTime==null) p_XCreateTime.Value = System.DBNull.Value;
				else p_XCreateTime.Value = sc.XCreateTime;
				myCommand.Parameters.Add(p_XCreateTime);
				SqlParameter p_XTime = new SqlParameter("@XTime",System.Data.SqlDbType.DateTime,8);
				if(sc.XTime==null) p_XTime.Value = System.DBNull.Value;
				else p_XTime.Value = sc.XTime;
				myCommand.Parameters.Add(p_XTime);
				SqlParameter p_XOwner = new SqlParameter("@XOwner",System.Data.SqlDbType.NVarChar,64);
				if(sc.XOwner==null) p_XOwner.Value = System.DBNull.Value;
				else p_XOwner.Value = sc.XOwner;
				myCommand.Parameters.Add(p_XOwner);
				SqlParameter p_XReadPrvg = new SqlParameter("@XReadPrvg",System.Data.SqlDbType.Int,4);
				p_XReadPrvg.Value = sc.XReadPrvg;
				myCommand.Parameters.Add(p_XReadPrvg);
				SqlParameter p_XWritePrvg = new SqlParameter("@XWritePrvg",System.Data.SqlDbType.Int,4);
				p_XWritePrvg.Value = sc.XWritePrvg;
				myCommand.Parameters.Add(p_XWritePrvg);
				SqlParameter p_XCurrent = new SqlParameter("@XCurrent",System.Data.SqlDbType.Int,4);
				p_XCurrent.Value = sc.XCurrent;
				myCommand.Parameters.Add(p_XCurrent);
				SqlParameter p_XStatus = new SqlParameter("@XStatus",System.Data.SqlDbType.Int,4);
				p_XStatus.Value = sc.XStatus;
				myCommand.Parameters.Add(p_XStatus);
				SqlParameter p_Section = new SqlParameter("@Section",System.Data.SqlDbType.NVarChar,32);
				if(sc.Section==null) p_Section.Value = System.DBNull.Value;
				else p_Section.Value = sc.Section;
				myCommand.Parameters.Add(p_Section);
				SqlParameter p_SeName = new SqlParameter("@Name",System.Data.SqlDbType.NVarChar, 128);
				if(sc.SeName==null) p_SeName.Value = System.DBNull.Value;
				else p_SeName.Value = sc.SeName;
				myCommand.Parameters.Add(p_SeName);
				SqlParameter p_SeEnglishName = new SqlParameter("@SeEnglishName",System.Data.SqlDbType.NVarChar, 512);
				if(sc.SeEnglishName==null) p_SeEnglishName.Value = System.DBNull.Value;
				else p_SeEnglishName.Value = sc.SeEnglishName;
				myCommand.Parameters.Add(p_SeEnglishName);
				SqlParameter p_SeMainCure = new SqlParameter("@MainCure",System.Data.SqlDbType.NText);
				if(sc.SeMainCure==null) p_SeMainCure.Value = System.DBNull.Value;
				else p_SeMainCure.Value = sc.SeMainCure;
				myCommand.Parameters.Add(p_SeMainCure);
				SqlParameter p_SeSymton = new SqlParameter("@Symton",System.Data.SqlDbType.NText);
				if(sc.SeSymton==null) p_SeSymton.Value = System.DBNull.Value;
				else p_SeSymton.Value = sc.SeSymton;
				myCommand.Parameters.Add(p_SeSymton);
				SqlParameter p_SeDrugUsed = new SqlParameter("@DrugUsed",System.Data.SqlDbType.NText);
				if(sc.SeDrugUsed==null) p_SeDrugUsed.Value = System.DBNull.Value;
				else p_SeDrugUsed.Value = sc.SeDrugUsed;
				myCommand.Parameters.Add(p_SeDrugUsed);
				SqlParameter p_SeWhy = new SqlParameter("@Why",System.Data.SqlDbType.NText);
				if(sc.SeWhy==null) p_SeWhy.Value = System.DBNull.Value;
				else p_SeWhy.Value = sc.SeWhy;
				myCommand.Parameters.Add(p_SeWhy);
				SqlParameter p_SeGeneralMix = new SqlParameter("@GeneralMix",System.Data.SqlDbType.NText);
				if(sc.SeGeneralMix==null) p_SeGeneralMix.Value = System.DBNull.Value;
				else p_SeGeneralMix.Value = sc.SeGeneralMix;
				myCommand.Parameters.Add(p_SeGeneralMix);
				SqlParameter p_SeRepresentiveDrug = new SqlParameter("@RepresentiveDrug",System.Data.SqlDbType.NText);
				if(sc.SeRepresentiveDrug==null) p_SeRepresentiveDrug.Value = System.DBNull.Value;
				else p_SeRepresentiveDrug.Value = sc.SeRepresentiveDrug;
				myCommand.Parameters.Add(p_SeRepresentiveDrug);
				SqlParameter p_SeAvoidApply = new SqlParameter("@AvoidApply",System.Data.SqlDbType.NText);
				if(sc.SeAvoidApply==null) p_SeAvoidApply.Value = System.DBNull.Value;
				else p_SeAvoidApply.Value = sc.SeAvoidApply;
				myCommand.Parameters.Add(p_SeAvoidApply);
				SqlParameter p_SeVideoFile = new SqlParameter("@VideoFile",System.Data.SqlDbType.NVarChar, 1024);
				if(sc.SeVideoFile==null) p_SeVideoFile.Value = System.DBNull.Value;
				else p_SeVideoFile.Value = sc.SeVideoFile;
				myCommand.Parameters.Add(p_SeVideoFile);
				// The key parameter is sent only to the edit procedure; the add procedure gets the
				// same field list without it.
				if (sc.IDX > 0)
				{
				   SqlParameter p_IDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
					p_IDX.Value = sc.IDX;
					myCommand.Parameters.Add(p_IDX);
				}
				myConn1.Open();
				myCommand.ExecuteNonQuery();
				myConn1.Close();
				// For edits, too, the key is taken from the procedure's return value. The node's
				// IDX and its children's parent key are set to whatever the edit procedure
				// returns.
				iIDX = (int)retVal.Value;
			    if(fChild) {
				  if(sc.aPrescribePrescrip!=null) {
				     sc.aPrescribePrescrip.XParent_IDX=iIDX;
				     sc.aPrescribePrescrip.EditDB(connStr, fChild, fCheckName);
				  }
			    }
				// Same first-key rule as AddDB: returned values 0 and then 17 give 17, and values
				// 17 and then 18 give 17.
				if(first<=0) first = iIDX;
			    sc.IDX = iIDX;
            }
            // Writes a trace line to the console with the procedure used for the last node, the
            // head node's name and the returned key.
            System.Console.WriteLine("PBPrescribeSection {0} {1} => {2}", myProc, SeName, first);
			return first;
        }
		#endregion
		#region DeleteDB
        /// <summary>
        /// Walks the chain. For each node it deletes the child prescriptions first when fChild is
        /// set, then deletes the node's own row through PrescribeSectionDelete. Returns 1 when
        /// every node had a positive key. The in-memory IDX values and links are not cleared.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (PBPrescribeSection sc = this; sc != null; sc = sc.next)
            {
			    if(fChild) {
				  if(sc.aPrescribePrescrip!=null) {
				     sc.aPrescribePrescrip.DeleteDB(connStr, fChild);
				  }
                }
                // A node without a positive key ends the walk and returns 0. By then that node's
                // children have already been deleted, and so have all earlier nodes.
                if (sc.IDX <= 0) return 0;
				SqlConnection myConn = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("PrescribeSectionDelete",myConn);
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter retVal = new SqlParameter("RETURN_VALUE",System.Data.SqlDbType.Int,4);
				retVal.Direction = System.Data.ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(retVal);
				SqlParameter p_IDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
				p_IDX.Value = sc.IDX;
				myCommand.Parameters.Add(p_IDX);
				myConn.Open();
				myCommand.ExecuteNonQuery();
				myConn.Close();
            }
			return 1;
        }
		#endregion
        #region GetDisplayStr
        /// <summary>
        /// Builds a short label for section iID: the key, then " : " and the Section, then " : "
        /// and the Name, each added only when non-null in the current row. For iID 7 with Section
        /// "A" and Name "B" the result is "7 : A : B". A missing or non-current row leaves just
        /// "7". The object itself is not changed.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string str = iID.ToString() ?? "";
            string mySQL = "SELECT Section,"
                + "Name FROM PrescribeSection"
                + " WHERE XCurrent=" + ((int)MDGVar.XCurrent.Current).ToString()
                + " AND IDX=" + iID.ToString();
            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySQL, myConn);
            myConn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                // Every returned row adds its parts, so the label would repeat the parts if the
                // query matched more than one row.
                if (!myReader.IsDBNull(0))
                    str += " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1))
                    str += " : " + myReader.GetString(1);
            }
            myReader.Close();
            myConn.Close();
            return str;
        }
        #endregion
        #region Get DataBase Data
        /// <summary>
        /// 数据库按编号遍历
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel )
		{
			// Loads the single row with key iID into this object through GetDBbySql, without an
			// XCurrent check, and loads children under the level rules used there. Always returns
			// 1; if no row matched, this object keeps its previous contents.
			string mySQL = "SELECT * FROM PrescribeSection WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, mySQL, cLevel, maxLevel);
			return 1;
		}
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Reads the row with key iID together with every other row that shares its
            // XParent_IDX, so the chain holds the section and its siblings. Whichever row the
            // reader returns first fills this object. Neither part of the union filters by
            // XCurrent.
            string mySQL = "SELECT * FROM PrescribeSection WHERE IDX=" + iID.ToString()
                + " UNION ALL "
                + "SELECT * FROM PrescribeSection WHERE XPARENT_IDX IN "
                    + " (SELECT XPARENT_IDX FROM PrescribeSection WHERE IDX=" + iID.ToString() + ")"
                    + " AND IDX != " + iID.ToString();
            GetDBbySql(connStr, mySQL, cLevel, maxLevel);
            return 1;
        }
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			// Loads every current section under parent key iPar as a chain starting at this
			// object.
			string mySQL = "SELECT * from PrescribeSection where XParent_IDX = "
                + iPar.ToString() + " AND XCurrent = "+((int)MDGVar.XCurrent.Current).ToString();
			GetDBbySql(connStr,mySQL, cLevel, maxLevel);
			return 1;
		}
        /// <summary>
        /// Runs any query that returns the full PrescribeSection column layout and turns its rows
        /// into the chain. Columns are read by position 0 to 22, so the query must return them in
        /// table order, as SELECT * does. A NULL column leaves the field's current value, which for
        /// this object may be left over from earlier use. When no row comes back this object is not
        /// touched, including its existing next link.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            PBPrescribeSection last = null;
            PBPrescribeSection pr;
            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConn);
            myConn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int first = 0;
            while (myReader.Read())
            {
                // Reusing this object for the first row lets the caller keep its own reference as
                // the head of the loaded chain.
                if (first == 0) pr = this;
                else pr = new PBPrescribeSection();
                first = 1;
                if (last != null) last.next = pr;
                if (!myReader.IsDBNull(0)) pr.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) pr.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) pr.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) pr.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) pr.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) pr.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) pr.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) pr.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) pr.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) pr.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) pr.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) pr.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) pr.Section = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) pr.SeName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) pr.SeEnglishName = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) pr.SeMainCure = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) pr.SeSymton = myReader.GetString(16);
                if (!myReader.IsDBNull(17)) pr.SeDrugUsed = myReader.GetString(17);
                if (!myReader.IsDBNull(18)) pr.SeWhy = myReader.GetString(18);
                if (!myReader.IsDBNull(19)) pr.SeGeneralMix = myReader.GetString(19);
                if (!myReader.IsDBNull(20)) pr.SeRepresentiveDrug = myReader.GetString(20);
                if (!myReader.IsDBNull(21)) pr.SeAvoidApply = myReader.GetString(21);
                if (!myReader.IsDBNull(22)) pr.SeVideoFile = myReader.GetString(22);
                // A negative maxLevel means no limit. Otherwise children load only while cLevel +
                // 1 is below maxLevel: with cLevel 0 and maxLevel 2 the prescriptions load at
                // level 1, and with maxLevel 1 none load.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    // A fresh child object is created for each row, so any earlier child chain on
                    // a reused node is replaced rather than merged.
                    pr.aPrescribePrescrip = new PBPrescribePrescrip();
                    pr.aPrescribePrescrip.GetDBbyPar(connStr, pr.IDX, cLevel + 1, maxLevel);
                }
                last = pr;
            }
            myReader.Close();
            myConn.Close();
            return 1;
        }

        /// <summary>
        /// Returns the qualified header column list, ending in Name. Its order matches the
        /// positions that GetDBHeadbySql reads, so a query built from it can be passed there.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "PrescribeSection.IDX,"
                + "PrescribeSection.XSource_IDX,"
                + "PrescribeSection.XParent_IDX,"
                + "PrescribeSection.XParent_TBL,"
                + "PrescribeSection.XParent_OBJ,"
                + "PrescribeSection.XCreateTime,"
                + "PrescribeSection.XTime,"
                + "PrescribeSection.XOwner,"
                + "PrescribeSection.XReadPrvg,"
                + "PrescribeSection.XWritePrvg,"
                + "PrescribeSection.XCurrent,"
                + "PrescribeSection.XStatus,"
                + "PrescribeSection.Name";
        }
        /// <summary>
        /// Loads only the header columns of the row with key iID, without an XCurrent check.
        /// Content fields other than SeName keep whatever values they had before.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string mySQL = "SELECT PrescribeSection.IDX,"
                + "PrescribeSection.XSource_IDX,"
                + "PrescribeSection.XParent_IDX,"
                + "PrescribeSection.XParent_TBL,"
                + "PrescribeSection.XParent_OBJ,"
                + "PrescribeSection.XCreateTime,"
                + "PrescribeSection.XTime,"
                + "PrescribeSection.XOwner,"
                + "PrescribeSection.XReadPrvg,"
                + "PrescribeSection.XWritePrvg,"
                + "PrescribeSection.XCurrent,"
                + "PrescribeSection.XStatus,"
                + "PrescribeSection.Name "
                + "FROM PrescribeSection"
                + " WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, mySQL, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header-only counterpart of GetDBbyPar: the current sections under parent key iPar.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string mySQL = "SELECT PrescribeSection.IDX,"
                + "PrescribeSection.XSource_IDX,"
                + "PrescribeSection.XParent_IDX,"
                + "PrescribeSection.XParent_TBL,"
                + "PrescribeSection.XParent_OBJ,"
                + "PrescribeSection.XCreateTime,"
                + "PrescribeSection.XTime,"
                + "PrescribeSection.XOwner,"
                + "PrescribeSection.XReadPrvg,"
                + "PrescribeSection.XWritePrvg,"
                + "PrescribeSection.XCurrent,"
                + "PrescribeSection.XStatus,"
                + "PrescribeSection.Name "
                + "from PrescribeSection where XParent_IDX = "
                + iPar.ToString() + " AND XCurrent = "+((int)MDGVar.XCurrent.Current).ToString();
            GetDBHeadbySql(connStr, mySQL, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is appended right after the FROM clause and is followed by " AND ...", so a
        /// non-empty filter must bring its own WHERE clause, for example "WHERE Name LIKE N'A%'". A
        /// null or empty filter falls back to a plain XCurrent condition.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string mySQL = "SELECT PrescribeSection.IDX,"
                + "PrescribeSection.XSource_IDX,"
                + "PrescribeSection.XParent_IDX,"
                + "PrescribeSection.XParent_TBL,"
                + "PrescribeSection.XParent_OBJ,"
                + "PrescribeSection.XCreateTime,"
                + "PrescribeSection.XTime,"
                + "PrescribeSection.XOwner,"
                + "PrescribeSection.XReadPrvg,"
                + "PrescribeSection.XWritePrvg,"
                + "PrescribeSection.XCurrent,"
                + "PrescribeSection.XStatus,"
                + "PrescribeSection.Name "
                + "from PrescribeSection ";
            // In both branches only current rows are returned.
            if (sFilter != null && sFilter != "")
                mySQL = mySQL + sFilter + " AND PrescribeSection.XCurrent = "+((int)MDGVar.XCurrent.Current).ToString();
            else
                mySQL += " WHERE PrescribeSection.XCurrent = "+((int)MDGVar.XCurrent.Current).ToString();
            GetDBHeadbySql(connStr, mySQL, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Builds a header query that is already limited to current rows, with DISTINCT when
        /// IsDistinct is set and TOP nMax when nMax is positive. The base query ends inside its
        /// WHERE clause, so a non-empty sFilter is placed right after it and must begin with a
        /// connective such as AND.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string mySQL = "SELECT ";
            if (IsDistinct) mySQL += " DISTINCT";
            // With nMax 10 the query starts "SELECT DISTINCT TOP 10" or "SELECT TOP 10"; zero or a
            // negative value adds no limit.
            if (nMax > 0) mySQL += " TOP " + nMax.ToString();
            mySQL += " PrescribeSection.IDX,"
                + "PrescribeSection.XSource_IDX,"
                + "PrescribeSection.XParent_IDX,"
                + "PrescribeSection.XParent_TBL,"
                + "PrescribeSection.XParent_OBJ,"
                + "PrescribeSection.XCreateTime,"
                + "PrescribeSection.XTime,"
                + "PrescribeSection.XOwner,"
                + "PrescribeSection.XReadPrvg,"
                + "PrescribeSection.XWritePrvg,"
                + "PrescribeSection.XCurrent,"
                + "PrescribeSection.XStatus,"
                + "PrescribeSection.Name "
                + "from PrescribeSection WHERE XCurrent = "+((int)MDGVar.XCurrent.Current).ToString()+" ";
            if (sFilter != null && sFilter != "")
                mySQL = mySQL + sFilter + " AND PrescribeSection.XCurrent = " + ((int)MDGVar.XCurrent.Current).ToString();
            GetDBHeadbySql(connStr, mySQL, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Replaces every $HEADFIELDS token in sQuery with the header column list. A caller can
        /// then write "SELECT $HEADFIELDS FROM PrescribeSection WHERE ..." and get the columns in
        /// the order GetDBHeadbySql expects. A null sQuery throws on the Replace call.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string mySQL = sQuery.Replace("$HEADFIELDS", "PrescribeSection.IDX,"
                + "PrescribeSection.XSource_IDX,"
                + "PrescribeSection.XParent_IDX,"
                + "PrescribeSection.XParent_TBL,"
                + "PrescribeSection.XParent_OBJ,"
                + "PrescribeSection.XCreateTime,"
                + "PrescribeSection.XTime,"
                + "PrescribeSection.XOwner,"
                + "PrescribeSection.XReadPrvg,"
                + "PrescribeSection.XWritePrvg,"
                + "PrescribeSection.XCurrent,"
                + "PrescribeSection.XStatus,"
                + "PrescribeSection.Name"
                );
            GetDBHeadbySql(connStr, mySQL, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The same row-to-chain loop as GetDBbySql, but over the 13 header columns, with Name at
        /// position 12 read into SeName. Child prescriptions load through their header-only loader
        /// under the same level rule.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            PBPrescribeSection last = null;
            PBPrescribeSection pr;
            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConn);
            myConn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int first = 0;
            while (myReader.Read())
            {
                if (first == 0) pr = this;
                else pr = new PBPrescribeSection();
                first = 1;
                if (last != null) last.next = pr;
                if (!myReader.IsDBNull(0)) pr.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) pr.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) pr.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) pr.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) pr.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) pr.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) pr.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) pr.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) pr.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) pr.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) pr.XCurrent = myReader.GetInt32(10);
                // The status is offset by RecordStatusEnum.HeaderOnly to mark a node loaded
                // without its content columns. Saving such a node sends the offset value as
                // XStatus.
                if (!myReader.IsDBNull(11)) pr.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) pr.SeName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    pr.aPrescribePrescrip = new PBPrescribePrescrip();
                    pr.aPrescribePrescrip.GetDBHeadbyPar(connStr, pr.IDX, cLevel + 1, maxLevel);
                }
                last = pr;
            }
            myReader.Close();
            myConn.Close();
            return 1;
        }
        /// <summary>
        /// Like the overload above, but every node, head included, is also appended to aList, so
        /// the same objects can be reached through next and through the list. aList is not cleared
        /// first.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            PBPrescribeSection last = null;
            PBPrescribeSection pr;
            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConn);
            myConn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int first = 0;
            while (myReader.Read())
            {
                if (first == 0) pr = this;
                else pr = new PBPrescribeSection();
                first = 1;
                if (last != null) last.next = pr;
                if (!myReader.IsDBNull(0)) pr.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) pr.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) pr.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) pr.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) pr.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) pr.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) pr.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) pr.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) pr.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) pr.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) pr.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) pr.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) pr.SeName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    pr.aPrescribePrescrip = new PBPrescribePrescrip();
                    pr.aPrescribePrescrip.GetDBHeadbyPar(connStr, pr.IDX, cLevel + 1, maxLevel);
                }
                // The node goes into the list after its children are loaded, so list order follows
                // row order.
                aList.Add(pr);
                last = pr;
            }
            myReader.Close();
            myConn.Close();
            return 1;
        }
        /// <summary>
        /// Full-column counterpart of the list overload: nodes are linked through next and also
        /// appended to aList, with the same column positions and level rule as GetDBbySql.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            PBPrescribeSection last = null;
            PBPrescribeSection pr;
            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConn);
            myConn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int first = 0;
            while (myReader.Read())
            {
                if (first == 0) pr = this;
                else pr = new PBPrescribeSection();
                first = 1;
                if (last != null) last.next = pr;
                if (!myReader.IsDBNull(0)) pr.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) pr.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) pr.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) pr.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) pr.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) pr.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) pr.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) pr.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) pr.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) pr.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) pr.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) pr.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) pr.Section = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) pr.SeName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) pr.SeEnglishName = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) pr.SeMainCure = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) pr.SeSymton = myReader.GetString(16);
                if (!myReader.IsDBNull(17)) pr.SeDrugUsed = myReader.GetString(17);
                if (!myReader.IsDBNull(18)) pr.SeWhy = myReader.GetString(18);
                if (!myReader.IsDBNull(19)) pr.SeGeneralMix = myReader.GetString(19);
                if (!myReader.IsDBNull(20)) pr.SeRepresentiveDrug = myReader.GetString(20);
                if (!myReader.IsDBNull(21)) pr.SeAvoidApply = myReader.GetString(21);
                if (!myReader.IsDBNull(22)) pr.SeVideoFile = myReader.GetString(22);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    pr.aPrescribePrescrip = new PBPrescribePrescrip();
                    pr.aPrescribePrescrip.GetDBbyPar(connStr, pr.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(pr);
                last = pr;
            }
            myReader.Close();
            myConn.Close();
            return 1;
        }
        #endregion
        #region Find
        /// <summary>
        /// Collects into aList the keys of every current row with the given source key and name,
        /// keeping any entries already in the list. Unlike the other overload it ignores the parent
        /// key and loads no objects.
        /// </summary>
        public void FindByName(string connStr, string sValue, int iSource, ArrayList aList)
		{
			string mySQL = "SELECT IDX from PrescribeSection where XCurrent = "+((int)MDGVar.XCurrent.Current).ToString()+" AND XSource_IDX="+iSource.ToString()+" AND Name = @Name";
			SqlConnection myConn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(mySQL,myConn);
			SqlParameter p_Name = new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 128);
			// The name goes through a parameter of at most 128 characters, and null is sent as an
			// empty string, which matches only rows whose Name is empty.
			p_Name.Value = sValue ?? "";
			myCommand.Parameters.Add(p_Name);
			myConn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			while (myReader.Read())
			{
			   if(!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
			}
			myReader.Close();
			myConn.Close();

		}
        /// <summary>
        /// Loads into this object a chain of every current row that matches the source key and
        /// name, plus the parent key when iParent is positive. All child prescriptions are loaded,
        /// because maxLevel is -1. The name is embedded as an N'' literal with single quotes
        /// doubled, so a'b becomes N'a''b'.
        /// </summary>
        public void FindByName(string connStr, string sValue, int iSource, int iParent)
        {
            string mySQL = "SELECT * from PrescribeSection where XCurrent = "+((int)MDGVar.XCurrent.Current).ToString()+" AND XSource_IDX="
                + iSource.ToString() + (iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "") + " AND Name = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, mySQL, 0, -1);
        }
        /// <summary>
        /// Returns the final node of the chain, which is this object itself when next is null.
        /// </summary>
        public PBPrescribeSection GetLast()
        {
            for (PBPrescribeSection pr = this; pr != null; pr = pr.next)
            {
                if (pr.next == null)
                    return pr;
            }
            return null;
        }
        #endregion
        #region XCopy
        /// <summary>
        /// Copies the content and audit fields of chain bp into this object and into newly created
        /// following nodes, but not IDX. The head keeps its own key and new nodes start at 0, so
        /// saving the copy with EditDB inserts the new nodes. Child prescriptions are deep-copied
        /// into fresh objects. A null bp returns 0 and changes nothing; otherwise the result is 1.
        /// </summary>
        public int XCopy(PBPrescribeSection bp)
        {
            if (bp == null) return 0;
            int first = 0;
            PBPrescribeSection last = null;
            PBPrescribeSection pr = this;
            PBPrescribeSection spr=pr;
            for(PBPrescribeSection bpr=bp;bpr!=null;bpr=bpr.next) {
               // The first source node is copied into this object; each later one gets a new node
               // linked from the previous target. If bp has a single node, this object's existing
               // next link stays as it was.
               if (first != 0) {
                    pr = new PBPrescribeSection();
                    last.next = pr;
               }
                first = 1;
                pr.XSource_IDX = bpr.XSource_IDX;
                pr.XParent_IDX = bpr.XParent_IDX;
                pr.XParent_TBL = bpr.XParent_TBL;
                pr.XParent_OBJ = bpr.XParent_OBJ;
                pr.XCreateTime = bpr.XCreateTime;
                pr.XTime = bpr.XTime;
                pr.XOwner = bpr.XOwner;
                pr.XReadPrvg = bpr.XReadPrvg;
                pr.XWritePrvg = bpr.XWritePrvg;
                pr.XCurrent = bpr.XCurrent;
                pr.XStatus = bpr.XStatus;
                pr.Section = bpr.Section;
                pr.SeName = bpr.SeName;
                pr.SeEnglishName = bpr.SeEnglishName;
                pr.SeMainCure = bpr.SeMainCure;
                pr.SeSymton = bpr.SeSymton;
                pr.SeDrugUsed = bpr.SeDrugUsed;
                pr.SeWhy = bpr.SeWhy;
                pr.SeGeneralMix = bpr.SeGeneralMix;
                pr.SeRepresentiveDrug = bpr.SeRepresentiveDrug;
                pr.SeAvoidApply = bpr.SeAvoidApply;
                pr.SeVideoFile = bpr.SeVideoFile;
                // When a source node has no children, the target node keeps its child reference,
                // which for the head may be a chain it already held.
                if (bpr.aPrescribePrescrip != null) {
                    pr.aPrescribePrescrip = new PBPrescribePrescrip();
                    pr.aPrescribePrescrip.XCopy(bpr.aPrescribePrescrip);
                }
                last = pr;
            }
            return 1;
        }
        #endregion
        #region ToString
        /// <summary>
        /// Writes the chain as indented text, one "Label: value" line per field with nind spaces in
        /// front. An iopt above 0 adds the audit lines. Child prescriptions are indented two more
        /// spaces, and siblings follow after a blank line at the same indent. A node whose IDX is
        /// zero or below gives an empty string, so the output for the chain stops at that node.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string str = "";
            if (IDX <= 0) return str;
            string ind = "";
			// For nind 4, each line starts with four spaces and the children's lines with six.
			for(int i=0;i<nind;i++) ind += " ";
            str += ind + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
				str += ind + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				str += ind + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				str += ind + "XParent_TBL: " + XParent_TBL + "\r\n";
				str += ind + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if(XCreateTime!=null)
				  str += ind + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if(XTime!=null)
				  str += ind + "XTime: " + XTime.ToString() + "\r\n";
				if(XOwner!=null)
				  str += ind + "XOwner: " + XOwner + "\r\n";
				str += ind + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				str += ind + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				str += ind + "XCurrent: " + XCurrent.ToString() + "\r\n";
				str += ind + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			str += ind + "Section: " + Section + "\r\n";
			str += ind + "Name: " + SeName + "\r\n";
			str += ind + "SeEnglishName: " + SeEnglishName + "\r\n";
			str += ind + "MainCure: " + SeMainCure + "\r\n";
			str += ind + "Symton: " + SeSymton + "\r\n";
			str += ind + "DrugUsed: " + SeDrugUsed + "\r\n";
			str += ind + "Why: " + SeWhy + "\r\n";
			str += ind + "GeneralMix: " + SeGeneralMix + "\r\n";
			str += ind + "RepresentiveDrug: " + SeRepresentiveDrug + "\r\n";
			str += ind + "AvoidApply: " + SeAvoidApply + "\r\n";
			str += ind + "VideoFile: " + SeVideoFile + "\r\n";
	        if (aPrescribePrescrip != null) {
                str += ind + "PrescribePrescrip:\r\n";
			    str += aPrescribePrescrip.ToString(nind+2, iopt);
			}
            // The sibling is appended after this node's children, so a child chain appears
            // directly under its parent section.
            if (next != null) str += "\r\n" + next.ToString(nind, iopt);
            return str;
        }
        /// <summary>
        /// Writes the chain as HTML paragraphs with the MsoNormal class, indented by nind
        /// non-breaking spaces. Each content value is HTML-encoded. Children are indented two more,
        /// siblings follow at the same indent, and a node without a positive key ends the output.
        /// </summary>
        public string ToHTML(int nind)
        {
            string ret = "";
            if (IDX <= 0) return ret;
            string ind = "";
			for(int i=0;i<nind;i++) ind += "&nbsp;";
            // The key is shown as a link whose href is "PBPrescribeSection:" followed by the key,
            // for example PBPrescribeSection:12.
            ret += "<P class=\"MsoNormal\"><span>" + ind + "<b>*PrescribeSection: </b></span><a href=\"PBPrescribeSection:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>Section: </b>" + System.Net.WebUtility.HtmlEncode(Section) + "</span></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(SeName) + "</span></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>SeEnglishName: </b>" + System.Net.WebUtility.HtmlEncode(SeEnglishName) + "</span></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>MainCure: </b>" + System.Net.WebUtility.HtmlEncode(SeMainCure) + "</span></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>Symton: </b>" + System.Net.WebUtility.HtmlEncode(SeSymton) + "</span></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>DrugUsed: </b>" + System.Net.WebUtility.HtmlEncode(SeDrugUsed) + "</span></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>Why: </b>" + System.Net.WebUtility.HtmlEncode(SeWhy) + "</span></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>GeneralMix: </b>" + System.Net.WebUtility.HtmlEncode(SeGeneralMix) + "</span></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>RepresentiveDrug: </b>" + System.Net.WebUtility.HtmlEncode(SeRepresentiveDrug) + "</span></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>AvoidApply: </b>" + System.Net.WebUtility.HtmlEncode(SeAvoidApply) + "</span></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(SeVideoFile) + "</span></P>";
			if(aPrescribePrescrip!=null) {
                ret += aPrescribePrescrip.ToHTML(nind+2);
			}
            if (next != null) ret += next.ToHTML(nind );
            return ret;
        }
        /// <summary>
        /// Writes the same content fields as plain, unescaped text. Indentation, children and
        /// siblings are handled as in ToHTML, and the chain stops at a node without a positive key.
        /// </summary>
        public string ToTagString(int nind)
        {
            string ret = "";
            if (IDX <= 0) return ret;
            string ind = "";
			for(int i=0;i<nind;i++) ind += " ";
            // Each section starts with a marker holding its key twice, so key 12 gives
            // "*PrescribeSection:<<12@PBPrescribeSection:12>>".
            ret += ind + "*PrescribeSection:<<" + IDX.ToString() + "@PBPrescribeSection:" + IDX.ToString() + ">>\r\n";
			ret += ind + "  Section: " + Section + "\r\n";
			ret += ind + "  Name: " + SeName + "\r\n";
			ret += ind + "  SeEnglishName: " + SeEnglishName + "\r\n";
			ret += ind + "  MainCure: " + SeMainCure + "\r\n";
			ret += ind + "  Symton: " + SeSymton + "\r\n";
			ret += ind + "  DrugUsed: " + SeDrugUsed + "\r\n";
			ret += ind + "  Why: " + SeWhy + "\r\n";
			ret += ind + "  GeneralMix: " + SeGeneralMix + "\r\n";
			ret += ind + "  RepresentiveDrug: " + SeRepresentiveDrug + "\r\n";
			ret += ind + "  AvoidApply: " + SeAvoidApply + "\r\n";
			ret += ind + "  VideoFile: " + SeVideoFile + "\r\n";
			if(aPrescribePrescrip!=null) {
                ret += aPrescribePrescrip.ToTagString(nind+2);
			}
            if (next != null) ret += next.ToTagString(nind);
            return ret;
        }
        #endregion
        #endregion
    }
}
