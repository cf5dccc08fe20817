/*
 * Maps rows of the AcuCaseStudySection table to objects that also act as singly linked chains:
 * next links sibling sections, and aAcuCaseStudySubSection holds the first node of a chain of
 * child subsections. The loaders run a query and fill this instance from the first row. They
 * create and link a new instance for each later row, and while the level limit allows they load
 * each row's subsections by its id. The add and edit methods walk the chain, call one stored
 * procedure per node, store the returned id on the node and, when fChild is set, hand that id to
 * the child chain before saving it. The XML, text, HTML and tag-text writers recurse through the
 * subsection chain and then the next chain. New instances take their audit fields from the current
 * user and privilege values in MDGVar.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Collections.Generic;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;
namespace Com.Torvilio.Acupuncture
{
	/// <summary>
	/// Many methods treat the instance as the head of its next chain rather than as a single
	/// record, so calling one on a middle node acts on that node and every node after it.
	/// </summary>
	[Serializable]
	public class ACAcuCaseStudySection
	{
		//자료요소
		public int IDX;						//아이디
        public int XSource_IDX;             //자료출처
        /// <summary>
        /// AddDB and EditDB overwrite this on every node with the head's value before saving, so
        /// all siblings in one chain are stored under the same parent.
        /// </summary>
        public int XParent_IDX;             //부모아이디
        /// <summary>
        /// When this is null or empty, AddDB and EditDB set it to the chapter table name before
        /// saving.
        /// </summary>
        public string XParent_TBL;          //부모테이블
        /// <summary>
        /// When this is null or empty, AddDB and EditDB set it to the chapter class name before
        /// saving.
        /// </summary>
        public string XParent_OBJ;          //부모객체
        /// <summary>
        /// Null is written to the database as DBNull and left out of the XML and text output.
        /// </summary>
        public DateTime? XCreateTime;       //생성시간
        public DateTime? XTime;             //수정시간
        public string XOwner;               //자료생성자
        public int XReadPrvg;              //열람권한
        public int XWritePrvg;             //수정권한
        /// <summary>
        /// Most lookups here keep only rows whose value is 1; GetDB, GetDBx and GetDBHead read a
        /// row whatever its value.
        /// </summary>
        public int XCurrent;                //현재상태
        /// <summary>
        /// AddDB and EditDB send this field exactly as it stands, including any offset added by a
        /// header loader.
        /// </summary>
        public int XStatus;                 //상태정보
		/// <summary>
		/// Saved as NVarChar(32); the name is sent as NVarChar(128) and both file fields as
		/// NVarChar(1024).
		/// </summary>
		public string CaseStudySection;		//섹션유형
		public string CaseStudySectionName;		//섹션이름
		/// <summary>
		/// Saved as NText. ResetLink rewrites it in place, and it is the only field that ResetLink
		/// touches.
		/// </summary>
		public string CaseStudySectionContent;		//섹션내용
		public string CaseStudySectionPictureFile;		//섹션사진파일
		public string CaseStudySectionVideoFile;		//섹션동영상파일
		/// <summary>
		/// Head of the child subsection chain; loaders create it only while the level limit allows,
		/// so below that depth it stays null.
		/// </summary>
		public ACAcuCaseStudySubSection aAcuCaseStudySubSection;		//연하위증례세분절들
		/// <summary>
		/// Null ends the chain; the writers and serializers follow it until they reach null.
		/// </summary>
		public ACAcuCaseStudySection next;	//다음객체

        /// <summary>
        /// For every node in the chain, passes the content field by reference first to
        /// Helper.RemoveLink and then to Helper.SetLink with aList, then repeats the same for that
        /// node's subsection chain.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (ACAcuCaseStudySection ap = (ACAcuCaseStudySection)this; ap != null; ap = ap.next)
            {
                Helper.RemoveLink(ref ap.CaseStudySectionContent);
                Helper.SetLink(ref ap.CaseStudySectionContent, aList);
                if (ap.aAcuCaseStudySubSection != null)
                    ap.aAcuCaseStudySubSection.ResetLink(aList);
            }
        }
        //-------------------------------------------//
        public ACAcuCaseStudyChapter aParent = null;
        /// <summary>
        /// Stamps the creation and modification times with the current local time and takes the
        /// owner, privileges, current flag and active status from shared settings, so a new object
        /// can be saved without any further setup.
        /// </summary>
        public ACAcuCaseStudySection() 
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
        /// Sets the same audit values as the constructor; on a loaded object it overwrites only
        /// these seven fields and leaves the id, parent and content fields as they are.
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
        /// Loads the owning chapter into aParent and passes cLevel and maxLevel on unchanged; when
        /// XParent_IDX is zero or less, aParent keeps whatever it held before.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
 
            if (XParent_IDX > 0)
            {
                aParent = new ACAcuCaseStudyChapter();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
       }
        /// <summary>
        /// Asks a scratch chapter object for the parent's display string; for a parent id of zero
        /// or less it returns an empty string without a query.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX > 0)
            {
               ACAcuCaseStudyChapter ap = new ACAcuCaseStudyChapter();
               return ap.GetDisplayStr(connStr, XParent_IDX);
            }
            else
                return "";
        }
		/// <summary>
		/// With iOne 0 the rest of the next chain is appended after this element; any other value
		/// writes this node only. When iHead is greater than 0 the audit attributes are added.
		/// Content attributes are omitted when null and escaped with SecurityElement.Escape. For
		/// example, ToXML(1, "List", 0) on a node with IDX 5 and name "A&amp;B" gives "&lt;List&gt;
		/// &lt;ACAcuCaseStudySection&gt; &lt;ACAcuCaseStudySectiontop IDX='5'
		/// CaseStudySectionName='A&amp;amp;B' /&gt;&lt;/ACAcuCaseStudySection&gt; &lt;/List&gt; ".
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string str = "";
			// A null or empty tag means no wrapper element; the recursive call for the next node
			// passes an empty tag, so a whole chain shares the caller's single wrapper.
			if((sTag !="")&&(sTag != null))
			{
				str = str + "<" + sTag + "> ";
			}
			str = str + "<ACAcuCaseStudySection> ";
			str = str + "<ACAcuCaseStudySectiontop ";
			str = str + "IDX='" + IDX.ToString() + "' " ;
            if (iHead > 0)
            {
                str = str + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                str = str + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                str = str + "XParent_TBL='" + XParent_TBL + "' ";
                str = str + "XParent_OBJ='" + XParent_OBJ + "' ";
                // Both timestamps are formatted with the current culture's default date format.
                DateTime?T;
                if (XCreateTime.HasValue) { T = XCreateTime; str = str + "XCreateTime='" + T.ToString() + "' "; }
                if (XTime.HasValue) { T = XTime; str = str + "XTime='" + T.ToString() + "' "; }
                if (XOwner != null) str = str + "XOwner='" + XOwner + "' ";
                str = str + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                str = str + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                str = str + "XCurrent='" + XCurrent.ToString() + "' ";
                str = str + "XStatus='" + XStatus.ToString() + "' ";
            }
			// Fields are written as attributes of one self-closing element; only the subsections
			// become nested elements.
			if( CaseStudySection != null) str = str + "CaseStudySection='" + System.Security.SecurityElement.Escape(CaseStudySection)  + "' " ;
			if( CaseStudySectionName != null) str = str + "CaseStudySectionName='" + System.Security.SecurityElement.Escape(CaseStudySectionName)  + "' " ;
			if( CaseStudySectionContent != null) str = str + "CaseStudySectionContent='" + System.Security.SecurityElement.Escape(CaseStudySectionContent)  + "' " ;
			if( CaseStudySectionPictureFile != null) str = str + "CaseStudySectionPictureFile='" + System.Security.SecurityElement.Escape(CaseStudySectionPictureFile)  + "' " ;
			if( CaseStudySectionVideoFile != null) str = str + "CaseStudySectionVideoFile='" + System.Security.SecurityElement.Escape(CaseStudySectionVideoFile)  + "' " ;
			str = str + "/>";
			if(aAcuCaseStudySubSection != null)
				str = str + aAcuCaseStudySubSection.ToXML(iOne, "AcuCaseStudySubSectionList", iHead);
			str = str + "</ACAcuCaseStudySection> ";
			if(iOne == 0)
			{
				// Following nodes come after this node's closing tag as sibling elements, so with
				// iOne 0 a chain of three sections yields three ACAcuCaseStudySection elements
				// inside one sTag wrapper.
				if(next != null) str = str + " " + next.ToXML(iOne, "" , iHead);
			}
			if((sTag !="")&&(sTag != null))
			{
				str = str + "</" + sTag + "> ";
			}
			return str;
		}

        /// <summary>
        /// Inserts every node in the chain through AcuCaseStudySectionAdd whatever its current IDX,
        /// using a new connection for each node. fCheckName does not affect these inserts and is
        /// only passed on to the child save. It returns the first positive id produced; for
        /// example, if two nodes receive ids 41 and 42, the nodes end with IDX 41 and 42 and the
        /// method returns 41.
        /// </summary>
        public Int32 AddDB(string connStr, Boolean fChild, Boolean fCheckName)
        {
            int nRet = 0;
            int nID = 0;
            string myCmd = "";
            for (ACAcuCaseStudySection ap = (ACAcuCaseStudySection)this; ap != null; ap = ap.next)
            {
                // Every node takes the head's parent id, so a chain built under one chapter is
                // saved under that chapter.
                ap.XParent_IDX = this.XParent_IDX;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("AcuCaseStudySectionAdd", myConnection);
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                // The procedure's return value is read back after execution as the new row id.
                SqlParameter myParm01 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                myParm01.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm01);
                // The defaults are applied to the object itself, not just the parameter, so after
                // saving the node keeps the chapter table and class names.
                if (String.IsNullOrEmpty(ap.XParent_TBL))
                    ap.XParent_TBL       = "AcuCaseStudyChapter";
                if (String.IsNullOrEmpty(ap.XParent_OBJ))
                    ap.XParent_OBJ       = "ACAcuCaseStudyChapter";
                SqlParameter aXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                aXSource_IDX.Value = ap.XSource_IDX;               //자료출처
                myCommand.Parameters.Add( aXSource_IDX );
                SqlParameter aXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                aXParent_IDX.Value = ap.XParent_IDX;               //부모아이디
                myCommand.Parameters.Add( aXParent_IDX );
                SqlParameter aXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (ap.XParent_TBL == null) aXParent_TBL.Value = System.DBNull.Value; else aXParent_TBL.Value = ap.XParent_TBL;
                myCommand.Parameters.Add( aXParent_TBL );
                SqlParameter aXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (ap.XParent_OBJ == null) aXParent_OBJ.Value = System.DBNull.Value; else aXParent_OBJ.Value = ap.XParent_OBJ;
                myCommand.Parameters.Add( aXParent_OBJ );
                SqlParameter aXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (ap.XCreateTime == null) aXCreateTime.Value = System.DBNull.Value; else aXCreateTime.Value = ap.XCreateTime;
                myCommand.Parameters.Add( aXCreateTime );
                SqlParameter aXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (ap.XTime == null) aXTime.Value = System.DBNull.Value; else aXTime.Value = ap.XTime;
                myCommand.Parameters.Add( aXTime );
                SqlParameter aXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (ap.XOwner == null) aXOwner.Value = System.DBNull.Value; else aXOwner.Value = ap.XOwner;
                myCommand.Parameters.Add( aXOwner );
                SqlParameter aXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                aXReadPrvg.Value = ap.XReadPrvg;               //열람권한
                myCommand.Parameters.Add( aXReadPrvg );
                SqlParameter aXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                aXWritePrvg.Value = ap.XWritePrvg;               //수정권한
                myCommand.Parameters.Add( aXWritePrvg );
                SqlParameter aXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                aXCurrent.Value = ap.XCurrent;               //현재상태
                myCommand.Parameters.Add( aXCurrent );
                SqlParameter aXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                aXStatus.Value = ap.XStatus;               //상태정보
                myCommand.Parameters.Add( aXStatus );
                // Parameter sizes match the field widths: type 32, name 128, file paths 1024
                // characters; content has no size because it is NText.
                SqlParameter aCaseStudySection = new SqlParameter("@CaseStudySection", System.Data.SqlDbType.NVarChar, 32);
                if (ap.CaseStudySection == null) aCaseStudySection.Value = System.DBNull.Value; else aCaseStudySection.Value = ap.CaseStudySection;
                myCommand.Parameters.Add( aCaseStudySection );
                SqlParameter aCaseStudySectionName = new SqlParameter("@CaseStudySectionName", System.Data.SqlDbType.NVarChar, 128);
                if (ap.CaseStudySectionName == null) aCaseStudySectionName.Value = System.DBNull.Value; else aCaseStudySectionName.Value = ap.CaseStudySectionName;
                myCommand.Parameters.Add( aCaseStudySectionName );
                SqlParameter aCaseStudySectionContent = new SqlParameter("@CaseStudySectionContent", System.Data.SqlDbType.NText);
                if (ap.CaseStudySectionContent == null) aCaseStudySectionContent.Value = System.DBNull.Value; else aCaseStudySectionContent.Value = ap.CaseStudySectionContent;
                myCommand.Parameters.Add( aCaseStudySectionContent );
                SqlParameter aCaseStudySectionPictureFile = new SqlParameter("@CaseStudySectionPictureFile", System.Data.SqlDbType.NVarChar, 1024);
                if (ap.CaseStudySectionPictureFile == null) aCaseStudySectionPictureFile.Value = System.DBNull.Value; else aCaseStudySectionPictureFile.Value = ap.CaseStudySectionPictureFile;
                myCommand.Parameters.Add( aCaseStudySectionPictureFile );
                SqlParameter aCaseStudySectionVideoFile = new SqlParameter("@CaseStudySectionVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                if (ap.CaseStudySectionVideoFile == null) aCaseStudySectionVideoFile.Value = System.DBNull.Value; else aCaseStudySectionVideoFile.Value = ap.CaseStudySectionVideoFile;
                myCommand.Parameters.Add( aCaseStudySectionVideoFile );

                // Each node opens and closes its own connection, so nodes are inserted one at a
                // time with no transaction spanning the chain.
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                // Cast straight to int; the stored procedure's RETURN value becomes the node's
                // IDX.
                nRet = (int)myParm01.Value;
                ap.IDX = nRet;
                // Children are saved only after the parent's id is known, because that id is
                // copied into the child chain's XParent_IDX first. The child save uses EditDB, not
                // AddDB.
                if (fChild)
                {
                    if (ap.aAcuCaseStudySubSection != null)
                    {
                        ap.aAcuCaseStudySubSection.XParent_IDX = nRet;
						ap.aAcuCaseStudySubSection.EditDB(connStr, fChild, fCheckName);
                    }
                }
                // Only the first positive id is kept: if the first node gets 0 and the second gets
                // 42, the method returns 42.
                if (nID <= 0) nID = nRet;
            }
            return nID;
        }

        /// <summary>
        /// Has the stored procedure AcuCaseStudySectionCopy duplicate row iIDX with the given
        /// current flag and status, and returns the procedure's return value. This instance is
        /// neither read nor changed, and an iIDX of zero or less returns 0 without opening a
        /// connection.
        /// </summary>
        public Int32 CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("AcuCaseStudySectionCopy", myConnection);
            myCommand.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter myParm01 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            myParm01.Direction = System.Data.ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(myParm01);
            SqlParameter aIDX        =new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
            aIDX.Value = iIDX;              //아이디
            myCommand.Parameters.Add(aIDX);
            SqlParameter aXCurrent =new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
            aXCurrent.Value = iCurrent;              //현재상태
            myCommand.Parameters.Add(aXCurrent);
            SqlParameter aXStatus  =new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
            aXStatus.Value = iStatus;              //상태정보
            myCommand.Parameters.Add(aXStatus);
            myConnection.Open();
            myCommand.ExecuteNonQuery();
            int nRet = (int)myParm01.Value;
            myConnection.Close();
            return nRet;
        }

        /// <summary>
        /// Looks up a current row with the same name and source through a scratch instance, and
        /// also the same parent when the parent id is positive. It returns the first match's id, or
        /// -1 when none is found, so EditDB's IDX &gt; 0 test then picks the add path.
        /// </summary>
        public Int32 CheckNameDB(string connStr, ACAcuCaseStudySection ap)
        {
            ACAcuCaseStudySection ap2 = new ACAcuCaseStudySection();

            // The scratch object loads the whole subsection tree of the matches, since this
            // overload loads with maxLevel -1.
            ap2.FindByCaseStudySectionName(connStr, ap.CaseStudySectionName, ap.XSource_IDX, ap.XParent_IDX);

            if (ap2.IDX > 0) return ap2.IDX;
            return -1;
        }

        /// <summary>
        /// Saves each node in the chain by adding or editing according to its IDX, then stores the
        /// procedure's return value as the node's IDX. With fCheckName the IDX is first replaced by
        /// a name lookup, so any earlier IDX is discarded: a name match means editing that row, and
        /// no match gives -1 and an insert. It returns the first positive result.
        /// </summary>
        public Int32 EditDB(string connStr, Boolean fChild, Boolean fCheckName)
        {
            ACAcuCaseStudySection ap = (ACAcuCaseStudySection)this;
            int nRet = 0;
            int nID = 0;
            string myCmd = "";
            for (ACAcuCaseStudySection ap2 = (ACAcuCaseStudySection)ap; ap2 != null; ap2 = ap2.next)
            {
                // As in AddDB, all nodes are saved under the head's parent id, which must be set
                // before the name check because the lookup filters on it.
                ap2.XParent_IDX = this.XParent_IDX;
                if (fCheckName)
                    ap2.IDX = CheckNameDB(connStr, ap2);
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection2 = new SqlConnection(connStr);
                myCmd = "AcuCaseStudySectionAdd";
                // A positive IDX, whether set by the caller or found by the name check, selects
                // the edit procedure; 0 or -1 keeps the add procedure.
                if (ap2.IDX > 0)
                     myCmd = "AcuCaseStudySectionEdit";     
                SqlCommand myCommand = new SqlCommand(myCmd, myConnection2);
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter myParm01 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                myParm01.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm01);
                if (String.IsNullOrEmpty(ap2.XParent_TBL))
                    ap2.XParent_TBL       = "AcuCaseStudyChapter";
                if (String.IsNullOrEmpty(ap2.XParent_OBJ))
                    ap2.XParent_OBJ       = "ACAcuCaseStudyChapter";
                SqlParameter aXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                aXSource_IDX.Value = ap2.XSource_IDX;               //자료출처
                myCommand.Parameters.Add( aXSource_IDX );
                SqlParameter aXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                aXParent_IDX.Value = ap2.XParent_IDX;               //부모아이디
                myCommand.Parameters.Add( aXParent_IDX );
                SqlParameter aXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (ap2.XParent_TBL == null) aXParent_TBL.Value = System.DBNull.Value; else aXParent_TBL.Value = ap2.XParent_TBL;
                myCommand.Parameters.Add( aXParent_TBL );
                SqlParameter aXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (ap2.XParent_OBJ == null) aXParent_OBJ.Value = System.DBNull.Value; else aXParent_OBJ.Value = ap2.XParent_OBJ;
                myCommand.Parameters.Add( aXParent_OBJ );
                SqlParameter aXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (ap2.XCreateTime == null) aXCreateTime.Value = System.DBNull.Value; else aXCreateTime.Value = ap2.XCreateTime;
                myCommand.Parameters.Add( aXCreateTime );
                SqlParameter aXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (ap2.XTime == null) aXTime.Value = System.DBNull.Value; else aXTime.Value = ap2.XTime;
                myCommand.Parameters.Add( aXTime );
                SqlParameter aXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (ap2.XOwner == null) aXOwner.Value = System.DBNull.Value; else aXOwner.Value = ap2.XOwner;
                myCommand.Parameters.Add( aXOwner );
                SqlParameter aXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                aXReadPrvg.Value = ap2.XReadPrvg;               //열람권한
                myCommand.Parameters.Add( aXReadPrvg );
                SqlParameter aXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                aXWritePrvg.Value = ap2.XWritePrvg;               //수정권한
                myCommand.Parameters.Add( aXWritePrvg );
                SqlParameter aXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                aXCurrent.Value = ap2.XCurrent;               //현재상태
                myCommand.Parameters.Add( aXCurrent );
                SqlParameter aXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                aXStatus.Value = ap2.XStatus;               //상태정보
                myCommand.Parameters.Add( aXStatus );
                SqlParameter aCaseStudySection = new SqlParameter("@CaseStudySection", System.Data.SqlDbType.NVarChar, 32);
                if (ap2.CaseStudySection == null) aCaseStudySection.Value = System.DBNull.Value; else aCaseStudySection.Value = ap2.CaseStudySection;
                myCommand.Parameters.Add( aCaseStudySection );
                SqlParameter aCaseStudySectionName = new SqlParameter("@CaseStudySectionName", System.Data.SqlDbType.NVarChar, 128);
                if (ap2.CaseStudySectionName == null) aCaseStudySectionName.Value = System.DBNull.Value; else aCaseStudySectionName.Value = ap2.CaseStudySectionName;
                myCommand.Parameters.Add( aCaseStudySectionName );
                SqlParameter aCaseStudySectionContent = new SqlParameter("@CaseStudySectionContent", System.Data.SqlDbType.NText);
                if (ap2.CaseStudySectionContent == null) aCaseStudySectionContent.Value = System.DBNull.Value; else aCaseStudySectionContent.Value = ap2.CaseStudySectionContent;
                myCommand.Parameters.Add( aCaseStudySectionContent );
                SqlParameter aCaseStudySectionPictureFile = new SqlParameter("@CaseStudySectionPictureFile", System.Data.SqlDbType.NVarChar, 1024);
                if (ap2.CaseStudySectionPictureFile == null) aCaseStudySectionPictureFile.Value = System.DBNull.Value; else aCaseStudySectionPictureFile.Value = ap2.CaseStudySectionPictureFile;
                myCommand.Parameters.Add( aCaseStudySectionPictureFile );
                SqlParameter aCaseStudySectionVideoFile = new SqlParameter("@CaseStudySectionVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                if (ap2.CaseStudySectionVideoFile == null) aCaseStudySectionVideoFile.Value = System.DBNull.Value; else aCaseStudySectionVideoFile.Value = ap2.CaseStudySectionVideoFile;
                myCommand.Parameters.Add( aCaseStudySectionVideoFile );


                // Only the edit call receives @IDX; the add call gets the same field parameters
                // without it.
                if (ap2.IDX > 0)
                {
                    SqlParameter aIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                    aIDX.Value = ap2.IDX;
                    myCommand.Parameters.Add(aIDX);
                }

                myConnection2.Open();
                myCommand.ExecuteNonQuery();
                myConnection2.Close();
                // The return value is used for edit as well as add: if the edit procedure returned
                // 0, the node's IDX would become 0 and its children would be saved under parent 0.
                nRet = (int)myParm01.Value;

                if (fChild)
                {
                    if (ap2.aAcuCaseStudySubSection != null)
                    {
                        // Children get the id just returned for this node, not its earlier IDX, so
                        // a row found by name check carries its own children with it.
                        ap2.aAcuCaseStudySubSection.XParent_IDX = nRet;
						ap2.aAcuCaseStudySubSection.EditDB(connStr, fChild, fCheckName);
                    }
                }
                if (nID <= 0) nID = nRet;
                ap2.IDX = nRet;
            }
            // Logs the procedure name used for the last node and the head's name together with the
            // first id returned.
            System.Console.WriteLine("ACAcuCaseStudySection {0} {1}  => {2}", myCmd, CaseStudySectionName, nID);
            return nID;
        }

        /// <summary>
        /// When fChild is set, deletes each node's subsection chain before the node's own row. It
        /// stops and returns 0 at the first node whose IDX is zero or less, after that node's
        /// children have already been deleted and without touching the nodes after it; otherwise it
        /// returns 1.
        /// </summary>
        public Int32 DeleteDB(string connStr, Boolean fChild)
        {
            for (ACAcuCaseStudySection ap = (ACAcuCaseStudySection)this; ap != null; ap = ap.next)
            {
                if (fChild)
                {
                    if (ap.aAcuCaseStudySubSection != null)
                    {
                        ap.aAcuCaseStudySubSection.DeleteDB(connStr, fChild);
                    }
                }
                // This check comes after the child delete, so an unsaved node's children are still
                // removed when fChild is set.
                if (ap.IDX <= 0) return 0;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("AcuCaseStudySectionDelete", myConnection);
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter myParm01 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                myParm01.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm01);
                SqlParameter aIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                aIDX.Value = ap.IDX;              //아이디
                myCommand.Parameters.Add(aIDX);
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }  
            return 1;
        }

        /// <summary>
        /// Builds "id : type : name" from the current row with that id; for example, id 7 with type
        /// "Intro" and name "Summary" gives "7 : Intro : Summary". A missing row or null columns
        /// leave just the id or fewer parts. This instance is not changed.
        /// </summary>
        public string GetDisplayStr(string connStr, Int32 iID)
        {
            String st = iID.ToString() ;
            String myQuery = "SELECT CaseStudySection,CaseStudySectionName FROM AcuCaseStudySection WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) st = st + " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1)) st = st + " : " + myReader.GetString(1);
            }
            myReader.Close();
            myConnection.Close();

            return st;
        }
		
        /// <summary>
        /// Loads the row with this id into this instance whatever its current flag, and loads
        /// subsections as GetDBbySql allows; if no row matches, the object keeps its old values. It
        /// always returns 1.
        /// </summary>
        public Int32 GetDB(string connStr, Int32 iID, Int32 cLevel, Int32 maxLevel)
        {
            String myQuery = "SELECT * FROM AcuCaseStudySection WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
		
		/// <summary>
		/// The query returns the requested row and then the other rows under the same parent, so
		/// this instance gets the first row returned and the next chain holds the rest.
		/// </summary>
		public Int32 GetDBx(string connStr, Int32 iID, Int32 cLevel, Int32 maxLevel)
        {
            String myQuery = "SELECT * FROM AcuCaseStudySection WHERE IDX=" + iID.ToString() +
            			" UNION ALL SELECT * FROM AcuCaseStudySection WHERE XPARENT_IDX IN " + 
            			" (SELECT XPARENT_IDX FROM AcuCaseStudySection WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString() ;
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads all current sections of one parent into this instance and its next chain.
        /// </summary>
        public Int32 GetDBbyPar(string connStr, Int32 iPar, Int32 cLevel, Int32 maxLevel)
        {
            String myQuery = "SELECT * from AcuCaseStudySection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Fills this instance from the first row and links a new instance for each later row.
        /// Columns are read by position 0 to 16, so the query must return the table's columns in
        /// exactly this order, as SELECT * does. If no row comes back nothing changes, and the last
        /// node's next keeps its old value.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, Int32 cLevel, Int32 maxLevel)
        {
            ACAcuCaseStudySection ap;
            ACAcuCaseStudySection aLast = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nn = 0;
            while (myReader.Read())
            {
                // Reusing this for the first row lets the caller keep its reference as the head;
                // null columns leave that field's old value in place.
                if (nn == 0) 
				     ap = this;
				else
					 ap = new ACAcuCaseStudySection();
                nn++;
                // Links the new node to the previous one before filling it, so each node is
                // already in the chain when its subsections are loaded.
                if (aLast != null) aLast.next = ap;
                if (!myReader.IsDBNull(0)) ap.IDX = myReader.GetInt32(0);	//아이디
                if (!myReader.IsDBNull(1)) ap.XSource_IDX = myReader.GetInt32(1);	//자료출처
                if (!myReader.IsDBNull(2)) ap.XParent_IDX = myReader.GetInt32(2);	//부모아이디
                if (!myReader.IsDBNull(3)) ap.XParent_TBL = myReader.GetString(3);	//부모테이블
                if (!myReader.IsDBNull(4)) ap.XParent_OBJ = myReader.GetString(4);	//부모객체
                if (!myReader.IsDBNull(5)) ap.XCreateTime = myReader.GetDateTime(5);	//생성시간
                if (!myReader.IsDBNull(6)) ap.XTime = myReader.GetDateTime(6);	//수정시간
                if (!myReader.IsDBNull(7)) ap.XOwner = myReader.GetString(7);	//자료생성자
                if (!myReader.IsDBNull(8)) ap.XReadPrvg = myReader.GetInt32(8);	//열람권한
                if (!myReader.IsDBNull(9)) ap.XWritePrvg = myReader.GetInt32(9);	//수정권한
                if (!myReader.IsDBNull(10)) ap.XCurrent = myReader.GetInt32(10);	//현재상태
                if (!myReader.IsDBNull(11)) ap.XStatus = myReader.GetInt32(11);	//상태정보
                if (!myReader.IsDBNull(12)) ap.CaseStudySection = myReader.GetString(12);	//섹션유형
                if (!myReader.IsDBNull(13)) ap.CaseStudySectionName = myReader.GetString(13);	//섹션이름
                if (!myReader.IsDBNull(14)) ap.CaseStudySectionContent = myReader.GetString(14);	//섹션내용
				if (!myReader.IsDBNull(15)) ap.CaseStudySectionPictureFile = myReader.GetString(15);	//섹션사진파일
				if (!myReader.IsDBNull(16)) ap.CaseStudySectionVideoFile = myReader.GetString(16);	//섹션동영상파일

                // A negative maxLevel loads subsections at every depth; otherwise they load only
                // while cLevel + 1 < maxLevel. For example, with cLevel 0, maxLevel 1 loads none
                // and maxLevel 2 loads them at level 1.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    ap.aAcuCaseStudySubSection = new ACAcuCaseStudySubSection();
                    ap.aAcuCaseStudySubSection.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
                }

                aLast = ap;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Returns the same 13 columns, in the same order, that the header loaders read by
        /// position: the audit fields and the name, without type, content or file paths.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "AcuCaseStudySection.IDX,AcuCaseStudySection.XSource_IDX,AcuCaseStudySection.XParent_IDX,AcuCaseStudySection.XParent_TBL,AcuCaseStudySection.XParent_OBJ,AcuCaseStudySection.XCreateTime,AcuCaseStudySection.XTime,AcuCaseStudySection.XOwner,AcuCaseStudySection.XReadPrvg,AcuCaseStudySection.XWritePrvg,AcuCaseStudySection.XCurrent,AcuCaseStudySection.XStatus,AcuCaseStudySection.CaseStudySectionName";
        }

        /// <summary>
        /// Loads a header-only copy of one row by id, with no current-flag filter.
        /// </summary>
        public Int32 GetDBHead(string connStr, Int32 iID, Int32 cLevel, Int32 maxLevel)
        {
            String myQuery = "SELECT AcuCaseStudySection.IDX,AcuCaseStudySection.XSource_IDX,AcuCaseStudySection.XParent_IDX,AcuCaseStudySection.XParent_TBL,AcuCaseStudySection.XParent_OBJ,AcuCaseStudySection.XCreateTime,AcuCaseStudySection.XTime,AcuCaseStudySection.XOwner,AcuCaseStudySection.XReadPrvg,AcuCaseStudySection.XWritePrvg,AcuCaseStudySection.XCurrent,AcuCaseStudySection.XStatus,AcuCaseStudySection.CaseStudySectionName FROM AcuCaseStudySection WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads header-only records for every current section of a parent.
        /// </summary>
        public Int32 GetDBHeadbyPar(string connStr, Int32 iPar, Int32 cLevel, Int32 maxLevel)
        {
            String myQuery = "SELECT AcuCaseStudySection.IDX,AcuCaseStudySection.XSource_IDX,AcuCaseStudySection.XParent_IDX,AcuCaseStudySection.XParent_TBL,AcuCaseStudySection.XParent_OBJ,AcuCaseStudySection.XCreateTime,AcuCaseStudySection.XTime,AcuCaseStudySection.XOwner,AcuCaseStudySection.XReadPrvg,AcuCaseStudySection.XWritePrvg,AcuCaseStudySection.XCurrent,AcuCaseStudySection.XStatus,AcuCaseStudySection.CaseStudySectionName from AcuCaseStudySection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// sFilter is pasted right after the table name, and " AND ... XCurrent = 1" follows it, so
        /// the filter must begin with WHERE. For example, " WHERE XSource_IDX=3" gives "... from
        /// AcuCaseStudySection  WHERE XSource_IDX=3 AND AcuCaseStudySection.XCurrent = 1". A null
        /// or empty filter gives a plain current-flag WHERE.
        /// </summary>
        public Int32 GetDBHeadbyFilter(string connStr, string sFilter, Int32 cLevel, Int32 maxLevel)
        {
            String myQuery = "SELECT AcuCaseStudySection.IDX,AcuCaseStudySection.XSource_IDX,AcuCaseStudySection.XParent_IDX,AcuCaseStudySection.XParent_TBL,AcuCaseStudySection.XParent_OBJ,AcuCaseStudySection.XCreateTime,AcuCaseStudySection.XTime,AcuCaseStudySection.XOwner,AcuCaseStudySection.XReadPrvg,AcuCaseStudySection.XWritePrvg,AcuCaseStudySection.XCurrent,AcuCaseStudySection.XStatus,AcuCaseStudySection.CaseStudySectionName from AcuCaseStudySection ";
            if (sFilter != null && sFilter != "")
                myQuery = myQuery + sFilter + " AND AcuCaseStudySection.XCurrent = 1";
            else
                myQuery = myQuery + " WHERE AcuCaseStudySection.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// The query already ends in "WHERE XCurrent = 1 ", so a filter must begin with a
        /// connective. For example, sFilter "AND XSource_IDX=3" with nMax 10 gives "SELECT  TOP 10
        /// ... WHERE XCurrent = 1 AND XSource_IDX=3 AND AcuCaseStudySection.XCurrent = 1". An nMax
        /// of zero or less adds no TOP clause.
        /// </summary>
        public Int32 GetDBHeadbyFilterX(string connStr, string sFilter, Boolean IsDistinct, Int32 nMax, Int32 cLevel, Int32 maxLevel)
        {
            String myQuery = "SELECT ";
            if (IsDistinct) myQuery = myQuery + " DISTINCT";
            if (nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString();
            myQuery = myQuery + " AcuCaseStudySection.IDX,AcuCaseStudySection.XSource_IDX,AcuCaseStudySection.XParent_IDX,AcuCaseStudySection.XParent_TBL,AcuCaseStudySection.XParent_OBJ,AcuCaseStudySection.XCreateTime,AcuCaseStudySection.XTime,AcuCaseStudySection.XOwner,AcuCaseStudySection.XReadPrvg,AcuCaseStudySection.XWritePrvg,AcuCaseStudySection.XCurrent,AcuCaseStudySection.XStatus,AcuCaseStudySection.CaseStudySectionName from AcuCaseStudySection" + " WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "")
                myQuery = myQuery + sFilter + " AND AcuCaseStudySection.XCurrent = 1";
            else
                myQuery = myQuery + " AND AcuCaseStudySection.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// The caller writes the full query with the token $HEADFIELDS, and every occurrence is
        /// replaced by the header column list, so the result matches the positions GetDBHeadbySql
        /// reads. A null sQuery throws on Replace.
        /// </summary>
        public Int32 GetDBHeadbySqlX(string connStr, string sQuery, Int32 cLevel, Int32 maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", "AcuCaseStudySection.IDX,AcuCaseStudySection.XSource_IDX,AcuCaseStudySection.XParent_IDX,AcuCaseStudySection.XParent_TBL,AcuCaseStudySection.XParent_OBJ,AcuCaseStudySection.XCreateTime,AcuCaseStudySection.XTime,AcuCaseStudySection.XOwner,AcuCaseStudySection.XReadPrvg,AcuCaseStudySection.XWritePrvg,AcuCaseStudySection.XCurrent,AcuCaseStudySection.XStatus,AcuCaseStudySection.CaseStudySectionName");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Header version of GetDBbySql: it reads the 13 header columns by position, leaves type,
        /// content and file fields as they were, and loads subsections with their own header
        /// loader, so the whole tree is header-only.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, Int32 cLevel, Int32 maxLevel)
        {
            ACAcuCaseStudySection ap;
            ACAcuCaseStudySection aLast = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nn = 0;
            while (myReader.Read())
            {
                if (nn == 0) 
				     ap = this;
				else
					 ap = new ACAcuCaseStudySection();
                nn++;
                if (aLast != null) aLast.next = ap;
                if (!myReader.IsDBNull(0)) ap.IDX = myReader.GetInt32(0);	//아이디
                if (!myReader.IsDBNull(1)) ap.XSource_IDX = myReader.GetInt32(1);	//자료출처
                if (!myReader.IsDBNull(2)) ap.XParent_IDX = myReader.GetInt32(2);	//부모아이디
                if (!myReader.IsDBNull(3)) ap.XParent_TBL = myReader.GetString(3);	//부모테이블
                if (!myReader.IsDBNull(4)) ap.XParent_OBJ = myReader.GetString(4);	//부모객체
                if (!myReader.IsDBNull(5)) ap.XCreateTime = myReader.GetDateTime(5);	//생성시간
                if (!myReader.IsDBNull(6)) ap.XTime = myReader.GetDateTime(6);	//수정시간
                if (!myReader.IsDBNull(7)) ap.XOwner = myReader.GetString(7);	//자료생성자
                if (!myReader.IsDBNull(8)) ap.XReadPrvg = myReader.GetInt32(8);	//열람권한
                if (!myReader.IsDBNull(9)) ap.XWritePrvg = myReader.GetInt32(9);	//수정권한
                if (!myReader.IsDBNull(10)) ap.XCurrent = myReader.GetInt32(10);	//현재상태
                // The offset on the stored status is how a header record can be told apart from a
                // fully loaded one.
                if (!myReader.IsDBNull(11)) ap.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;    //상태정보-헤더로 받아가는 경우 1000을 더하여 받아간다.
                if (!myReader.IsDBNull(12)) ap.CaseStudySectionName = myReader.GetString(12);	//섹션이름

                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    ap.aAcuCaseStudySubSection = new ACAcuCaseStudySubSection();
                    ap.aAcuCaseStudySubSection.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
                }

                aLast = ap;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Same as the header loader above, but it also appends each node to aList in row order,
        /// head first, so the same objects can be reached either through next or by index.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList, Int32 cLevel, Int32 maxLevel)
        {
            ACAcuCaseStudySection ap;
            ACAcuCaseStudySection aLast = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nn = 0;
            while (myReader.Read())
            {
                if (nn == 0) 
				     ap = this;
				else
					 ap = new ACAcuCaseStudySection();
                nn++;
                if (aLast != null) aLast.next = ap;
                if (!myReader.IsDBNull(0)) ap.IDX = myReader.GetInt32(0); //아이디
                if (!myReader.IsDBNull(1)) ap.XSource_IDX = myReader.GetInt32(1); //자료출처
                if (!myReader.IsDBNull(2)) ap.XParent_IDX = myReader.GetInt32(2); //부모아이디
                if (!myReader.IsDBNull(3)) ap.XParent_TBL = myReader.GetString(3); //부모테이블
                if (!myReader.IsDBNull(4)) ap.XParent_OBJ = myReader.GetString(4); //부모객체
                if (!myReader.IsDBNull(5)) ap.XCreateTime = myReader.GetDateTime(5); //생성시간
                if (!myReader.IsDBNull(6)) ap.XTime = myReader.GetDateTime(6); //수정시간
                if (!myReader.IsDBNull(7)) ap.XOwner = myReader.GetString(7); //자료생성자
                if (!myReader.IsDBNull(8)) ap.XReadPrvg = myReader.GetInt32(8); //열람권한
                if (!myReader.IsDBNull(9)) ap.XWritePrvg = myReader.GetInt32(9); //수정권한
                if (!myReader.IsDBNull(10)) ap.XCurrent = myReader.GetInt32(10); //현재상태
                if (!myReader.IsDBNull(11)) ap.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;    //상태정보-헤더로 받아가는 경우 1000을 더하여 받아간다.
                if (!myReader.IsDBNull(12)) ap.CaseStudySectionName = myReader.GetString(12); //섹션이름

                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    ap.aAcuCaseStudySubSection = new ACAcuCaseStudySubSection();
                    ap.aAcuCaseStudySubSection.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
                }
                // Added after the node's subsections are loaded, so list entries are complete when
                // the call returns.
                aList.Add(ap);

                aLast = ap;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Full-column version with a list: each node is filled from all 17 columns by position,
        /// linked through next and appended to aList.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, Int32 cLevel, Int32 maxLevel)
        {
            ACAcuCaseStudySection ap;
            ACAcuCaseStudySection aLast = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nn = 0;
            while (myReader.Read())
            {
                if (nn == 0) 
				     ap = this;
				else
					 ap = new ACAcuCaseStudySection();
                nn++;
                if (aLast != null) aLast.next = ap;
                if (!myReader.IsDBNull(0)) ap.IDX = myReader.GetInt32(0);	//아이디
                if (!myReader.IsDBNull(1)) ap.XSource_IDX = myReader.GetInt32(1);	//자료출처
                if (!myReader.IsDBNull(2)) ap.XParent_IDX = myReader.GetInt32(2);	//부모아이디
                if (!myReader.IsDBNull(3)) ap.XParent_TBL = myReader.GetString(3);	//부모테이블
                if (!myReader.IsDBNull(4)) ap.XParent_OBJ = myReader.GetString(4);	//부모객체
                if (!myReader.IsDBNull(5)) ap.XCreateTime = myReader.GetDateTime(5);	//생성시간
                if (!myReader.IsDBNull(6)) ap.XTime = myReader.GetDateTime(6);	//수정시간
                if (!myReader.IsDBNull(7)) ap.XOwner = myReader.GetString(7);	//자료생성자
                if (!myReader.IsDBNull(8)) ap.XReadPrvg = myReader.GetInt32(8);	//열람권한
                if (!myReader.IsDBNull(9)) ap.XWritePrvg = myReader.GetInt32(9);	//수정권한
                if (!myReader.IsDBNull(10)) ap.XCurrent = myReader.GetInt32(10);	//현재상태
                if (!myReader.IsDBNull(11)) ap.XStatus = myReader.GetInt32(11);	//상태정보
                if (!myReader.IsDBNull(12)) ap.CaseStudySection = myReader.GetString(12);	//섹션유형
                if (!myReader.IsDBNull(13)) ap.CaseStudySectionName = myReader.GetString(13);	//섹션이름
                if (!myReader.IsDBNull(14)) ap.CaseStudySectionContent = myReader.GetString(14);	//섹션내용
				if (!myReader.IsDBNull(15)) ap.CaseStudySectionPictureFile = myReader.GetString(15);	//섹션사진파일
				if (!myReader.IsDBNull(16)) ap.CaseStudySectionVideoFile = myReader.GetString(16);	//섹션동영상파일

                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    ap.aAcuCaseStudySubSection = new ACAcuCaseStudySubSection();
                    ap.aAcuCaseStudySubSection.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(ap);

                aLast = ap;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Appends the ids of current rows with this name and source to aList without changing this
        /// instance. The name is sent as a parameter, and a null name becomes an empty string, so
        /// it matches rows whose name is empty, not rows where it is NULL.
        /// </summary>
        public void FindByCaseStudySectionName(string connStr, string sValue, Int32 iSource, System.Collections.ArrayList aList)
        {
            String myQuery = "SELECT IDX from AcuCaseStudySection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + "  AND CaseStudySectionName = @CaseStudySectionName";
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            SqlParameter aCaseStudySectionName = new SqlParameter("@CaseStudySectionName", System.Data.SqlDbType.NVarChar, 128);
            aCaseStudySectionName.Value = sValue ?? "";
            myCommand.Parameters.Add(aCaseStudySectionName);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) 
                    aList.Add(myReader.GetInt32(0));
            }
            myReader.Close();
            myConnection.Close();
        }

        /// <summary>
        /// Loads every current row with this name and source into this instance and its chain, plus
        /// each row's whole subsection tree. A parent id of zero or less drops the parent filter,
        /// and single quotes in the name are doubled inside the N'' literal.
        /// </summary>
        public void FindByCaseStudySectionName(string connStr, string sValue, Int32 iSource, Int32 iParent)
        {
            String myQuery = "SELECT * from AcuCaseStudySection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() +
                (iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "" ) +
                " AND CaseStudySectionName = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, myQuery, 0, -1);
        }


        /// <summary>
        /// Walks to the last node; because the walk starts at this, calling it on any instance
        /// returns a node, and on a single node it returns this.
        /// </summary>
        public ACAcuCaseStudySection GetLast()
        {
            for (ACAcuCaseStudySection ap = this; ap != null; ap = ap.next)
            {
                if (ap.next == null) return ap;
            }
            return null;
        }
        /// <summary>
        /// Copies every field except IDX and aParent from the source chain into this instance and
        /// into new instances linked after it, building new subsection objects through their own
        /// XCopy. The head keeps its own IDX and the new nodes have 0, so AddDB or EditDB treat
        /// them as new rows. With a one-node source, this.next is left as it was. It returns 0 for
        /// a null source and 1 otherwise.
        /// </summary>
        public int XCopy(ACAcuCaseStudySection bp)
        {
            if (bp == null) return 0;
            int nn = 0;
            ACAcuCaseStudySection ap2 = null;
            ACAcuCaseStudySection ap = this;
            ACAcuCaseStudySection aFirst = ap;
            for (ACAcuCaseStudySection bp2 = bp; bp2 != null; bp2 = bp2.next)
            {
                // The first source node is copied into this; each later one gets a new instance
                // linked from the previous copy.
                if (nn != 0)
                {
                    ap = new ACAcuCaseStudySection();
                    ap2.next = ap;
                }
                nn++;
                ap.XSource_IDX = bp2.XSource_IDX ; //자료출처
                ap.XParent_IDX = bp2.XParent_IDX ; //부모아이디
                ap.XParent_TBL = bp2.XParent_TBL ; //부모테이블
                ap.XParent_OBJ = bp2.XParent_OBJ ; //부모객체
                ap.XCreateTime = bp2.XCreateTime ; //생성시간
                ap.XTime = bp2.XTime ; //수정시간
                ap.XOwner = bp2.XOwner ; //자료생성자
                ap.XReadPrvg = bp2.XReadPrvg ; //열람권한
                ap.XWritePrvg = bp2.XWritePrvg ; //수정권한
                ap.XCurrent = bp2.XCurrent ; //현재상태
                ap.XStatus = bp2.XStatus ; //상태정보
                ap.CaseStudySection = bp2.CaseStudySection ; // 섹션유형
                ap.CaseStudySectionName = bp2.CaseStudySectionName ; // 섹션이름
                ap.CaseStudySectionContent = bp2.CaseStudySectionContent ; // 섹션내용
                ap.CaseStudySectionPictureFile = bp2.CaseStudySectionPictureFile ; // 섹션사진파일
                ap.CaseStudySectionVideoFile = bp2.CaseStudySectionVideoFile ; // 섹션동영상파일
                // Builds a new subsection chain rather than sharing the source's, so later edits
                // to the copy's children do not reach the source objects.
                if (bp2.aAcuCaseStudySubSection != null)
                {
                    ap.aAcuCaseStudySubSection = new ACAcuCaseStudySubSection();
                    ap.aAcuCaseStudySubSection.XCopy(bp2.aAcuCaseStudySubSection);
                }
                ap2 = ap;
            }
            return 1;
        }
        /// <summary>
        /// Indents each line by nind spaces, adds the audit fields when iopt is greater than 0,
        /// prints subsections two spaces deeper, and appends the following nodes after a blank
        /// line. A node with IDX zero or less returns an empty string and so hides every node after
        /// it.
        /// </summary>
        public string ToString(Int32 nind, Int32 iopt)
		{
            String strOut = "";
            // The check runs before the next chain is visited, so an unsaved node ends the output
            // for the rest of the chain.
            if (IDX <= 0) return strOut;
            String str2 = "";
            for (int i = 0; i < nind; i++)
            {
                str2 = str2 + " "; 
            }
            strOut = strOut +  str2 + "*IDX: " + IDX.ToString() + "\r\n" ;	//아이디
            if(iopt > 0)
			{
                strOut = strOut + str2 + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n" ; //자료출처
                strOut = strOut + str2 + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n" ; //부모아이디
                strOut = strOut + str2 + "XParent_TBL: " + XParent_TBL + "\r\n"; //부모테이블
                strOut = strOut + str2 + "XParent_OBJ: " + XParent_OBJ + "\r\n"; //부모객체
                if (XCreateTime != null)strOut = strOut + str2 + "XCreateTime: " + XCreateTime.ToString() + "\r\n"; //생성시간
                if (XTime != null) strOut = strOut + str2 + "XTime: " + XTime.ToString() + "\r\n"; //수정시간
                if (XOwner != null) strOut = strOut + str2 + "XOwner: " + XOwner + "\r\n"; //자료생성자
                strOut = strOut + str2 + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n" ; //열람권한
                strOut = strOut + str2 + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n" ; //수정권한
                strOut = strOut + str2 + "XCurrent: " + XCurrent.ToString() + "\r\n" ; //현재상태
                strOut = strOut + str2 + "XStatus: " + XStatus.ToString() + "\r\n" ; //상태정보
			}
            strOut = strOut + str2 + "CaseStudySection: " + CaseStudySection + "\r\n"; // 섹션유형
            strOut = strOut + str2 + "CaseStudySectionName: " + CaseStudySectionName + "\r\n"; // 섹션이름
            strOut = strOut + str2 + "CaseStudySectionContent: " + CaseStudySectionContent + "\r\n"; // 섹션내용
            strOut = strOut + str2 + "CaseStudySectionPictureFile: " + CaseStudySectionPictureFile + "\r\n"; // 섹션사진파일
            strOut = strOut + str2 + "CaseStudySectionVideoFile: " + CaseStudySectionVideoFile + "\r\n"; // 섹션동영상파일

            // Subsections print before the next sibling, so each section's children appear
            // directly under it.
            if (this.aAcuCaseStudySubSection != null)
            {
                strOut = strOut + str2 + "AcuCaseStudySubSection:\r\n";
                strOut = strOut + this.aAcuCaseStudySubSection.ToString(nind + 2, iopt);
            }

            if (this.next != null) strOut = strOut + "\r\n" + this.next.ToString(nind, iopt);
				
            return strOut;
		}
        /// <summary>
        /// Writes one paragraph per field, indented by nind &amp;nbsp; entities, with field values
        /// HTML-encoded and null values printed as nothing. Subsections are nested two steps
        /// deeper, and the chain follows at the same depth; the output is empty when IDX is zero or
        /// less.
        /// </summary>
        public string ToHTML(int nind)
        {
            String strOut = "";
            if (IDX <= 0) return strOut;
            String str1 = "";
            for (int i = 0; i < nind; i++)
                str1 = str1 + "&nbsp;";
            // The anchor's href is the class name, a colon and the id, for example
            // "ACAcuCaseStudySection:12" for IDX 12.
            strOut = strOut + "<P class=\"MsoNormal\"><span>" + str1 + "<b>*AcuCaseStudySection: </b></span><a href=\"ACAcuCaseStudySection:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            strOut = strOut + "<P class=\"MsoNormal\"><span>" + str1 + "&nbsp;&nbsp;<b>CaseStudySection: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudySection) + "</span></P>";
            strOut = strOut + "<P class=\"MsoNormal\"><span>" + str1 + "&nbsp;&nbsp;<b>CaseStudySectionName: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudySectionName) + "</span></P>";
            strOut = strOut + "<P class=\"MsoNormal\"><span>" + str1 + "&nbsp;&nbsp;<b>CaseStudySectionContent: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudySectionContent) + "</span></P>";
            strOut = strOut + "<P class=\"MsoNormal\"><span>" + str1 + "&nbsp;&nbsp;<b>CaseStudySectionPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudySectionPictureFile) + "</span></P>";
            strOut = strOut + "<P class=\"MsoNormal\"><span>" + str1 + "&nbsp;&nbsp;<b>CaseStudySectionVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudySectionVideoFile) + "</span></P>";
            if (this.aAcuCaseStudySubSection != null)
            { 
                strOut = strOut + this.aAcuCaseStudySubSection.ToHTML(nind + 2);
            }
            if (this.next != null) strOut = strOut + this.next.ToHTML(nind);
            return strOut;
        }
        /// <summary>
        /// Plain-text variant of ToHTML: a node with IDX 12 and nind 0 starts with
        /// "*AcuCaseStudySection:&lt;&lt;12@ACAcuCaseStudySection:12&gt;&gt;", followed by its
        /// fields indented by two more spaces, then its subsections at nind + 2 and its following
        /// nodes at nind.
        /// </summary>
        public string ToTagString(int nind)
        {
            String strOut = "";
            if (IDX <= 0) return strOut;
            String str1 = "";
            for (int i = 0; i < nind; i++)
                str1 = str1 + " ";
            strOut = strOut + str1 + "*AcuCaseStudySection:<<" + IDX.ToString() + "@ACAcuCaseStudySection:" + IDX.ToString() + ">>\r\n";
            strOut = strOut + str1 + "  CaseStudySection: " + CaseStudySection + "\r\n";
            strOut = strOut + str1 + "  CaseStudySectionName: " + CaseStudySectionName + "\r\n";
            strOut = strOut + str1 + "  CaseStudySectionContent: " + CaseStudySectionContent + "\r\n";
            strOut = strOut + str1 + "  CaseStudySectionPictureFile: " + CaseStudySectionPictureFile + "\r\n";
            strOut = strOut + str1 + "  CaseStudySectionVideoFile: " + CaseStudySectionVideoFile + "\r\n";
            if (this.aAcuCaseStudySubSection != null)
            { 
                strOut = strOut + this.aAcuCaseStudySubSection.ToTagString(nind + 2);
            }
            // The next chain is printed at the same indent; an unsaved node returns empty and
            // stops it, as in ToString.
            if (this.next != null) strOut = strOut + this.next.ToTagString(nind);
            return strOut;
        }
	}
}
