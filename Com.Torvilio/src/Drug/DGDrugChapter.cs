/*
 * Maps DrugChapter table rows to in-memory nodes that form a singly linked list through next,
 * where each node holds eight child lists that are loaded, saved, copied, deleted and printed by
 * calling the child types' matching methods. Loading runs a query, fills this object from the
 * first row and appends a new node for each further row, recursing into children while the level
 * limit allows. Saving walks the chain through stored procedures, takes each procedure's return
 * value as the row's IDX and passes it to the children as their XParent_IDX, so a parent is
 * written before its children. Deletion runs the other way, children before the row. Output
 * methods render the chain as XML, indented text, HTML paragraphs or tagged text.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using Com.Torvilio.MDGlobal;
using XHelper = Com.Torvilio.XHelper;


namespace Com.Torvilio.Drug
{
  
	[System.SerializableAttribute()]
	public class DGDrugChapter 
	{
		/// <summary>
		/// Row key. AddDB and EditDB overwrite it with the stored procedure's return value. The
		/// ToString, ToHTML and ToTagString methods print nothing for a node whose IDX is zero or
		/// less.
		/// </summary>
		public int IDX;
		public int XSource_IDX;
		/// <summary>
		/// Key of the owning parent row. The save methods copy the head node's value onto every
		/// node in the chain and send it to the procedures. GetDBbyPar and GetDBHeadbyPar select on
		/// this column.
		/// </summary>
		public int XParent_IDX;
		public string XParent_TBL ;
		public string XParent_OBJ ;
		public System.DateTime? XCreateTime ;
		public System.DateTime? XTime ;
		public string XOwner ;
		public int XReadPrvg;
		public int XWritePrvg;
		public int XCurrent;
		/// <summary>
		/// Set to RecordStatusEnum.Actived on creation. The header-only loaders store
		/// RecordStatusEnum.HeaderOnly plus the stored status here, so a partly loaded node can be
		/// told apart from a full one.
		/// </summary>
		public int XStatus;

		public string ChChapter ;
		public string ChName ;
		public string ChPictureFile ;
		public string ChVideoFile ;
		
		/// <summary>
		/// Written to and read from the table like the other columns. It defaults to 1 in both the
		/// constructor and Init.
		/// </summary>
		public int	iSeq;
		
		/// <summary>
		/// Each of these eight child lists is itself a chain. It is null until a loader, XCopy or a
		/// caller fills it, and every method checks for null before delegating to it.
		/// </summary>
		public DGDgChDefinition	   aDgChDefinition;
		public DGDgChCharacter	   aDgChCharacter;
		public DGDgChApply	   aDgChApply;
		public DGDgChAvoidApply	   aDgChAvoidApply;
		public DGDgChCurrentStudy	   aDgChCurrentStudy;
		public DGDrugSection	   aDrugSection;
		public DGDrugChapterSummary	   aDrugChapterSummary;
		public DGDrugQuestion	   aDrugQuestion;
		
		/// <summary>
		/// Next sibling row in the same result set or save batch. Loaders link it in row order, and
		/// most methods follow it to the end.
		/// </summary>
		public DGDrugChapter next;
	

	
				
		
		/// <summary>
		/// Walks this node and every node after it and passes the same aList to each child list
		/// that is not null. It changes no field of this class.
		/// </summary>
		public void ResetLink(System.Collections.Generic.List<XHelper.SubjectXX> aList)
		{
			for (	DGDrugChapter ap = this;
				ap != null;
				ap = ap.next)
			{
				if (ap.aDgChDefinition != null)		ap.aDgChDefinition.ResetLink(aList);
				if (ap.aDgChCharacter != null)		ap.aDgChCharacter.ResetLink(aList);
				if (ap.aDgChApply != null)		ap.aDgChApply.ResetLink(aList);
				if (ap.aDgChAvoidApply != null)		ap.aDgChAvoidApply.ResetLink(aList);
				if (ap.aDgChCurrentStudy != null)		ap.aDgChCurrentStudy.ResetLink(aList);
				if (ap.aDrugSection != null)		ap.aDrugSection.ResetLink(aList);
				if (ap.aDrugChapterSummary != null)		ap.aDrugChapterSummary.ResetLink(aList);
				if (ap.aDrugQuestion != null)		ap.aDrugQuestion.ResetLink(aList);
			}
		}		
		
		/// <summary>
		/// New nodes take their owner and read and write privileges from MDGVar, are stamped with
		/// the current time and start as current and active. IDX stays 0, so a fresh node counts as
		/// unsaved.
		/// </summary>
		public DGDrugChapter()
		{
			this.XCreateTime = System.DateTime.Now;
			this.XTime = System.DateTime.Now;
			this.XOwner = MDGVar.CurrentUserID;
			this.XReadPrvg = MDGVar.ReadPrivilege;
			this.XWritePrvg = MDGVar.WritePrivilege;
			this.XCurrent = (int)MDGVar.XCurrent.Current;
			this.XStatus = (int)RecordStatusEnum.Actived;

		
			this.iSeq = 1;
		}		
		
		/// <summary>
		/// Applies the same defaults as the constructor to an existing object. IDX, the text
		/// fields, the child lists and next are left as they are.
		/// </summary>
		public void Init()
		{
			this.XCreateTime = System.DateTime.Now;
			this.XTime = System.DateTime.Now;
			this.XOwner = MDGVar.CurrentUserID;
			this.XReadPrvg = MDGVar.ReadPrivilege;
			this.XWritePrvg = MDGVar.WritePrivilege;
			this.XCurrent = (int)MDGVar.XCurrent.Current;
			this.XStatus = (int)RecordStatusEnum.Actived;


			this.iSeq = 1;
		}		

		
		/// <summary>
		/// With iOne == 0 the whole next chain is written inside one sTag wrapper; otherwise only
		/// this node is written. iHead &gt; 0 adds the X metadata attributes. iSeq is written
		/// in quotes, like the other attributes.
		/// </summary>
		public string ToXML(int	iOne, string sTag, int iHead)
		{
			// Example: with iOne 0, sTag "L" and two chained nodes, the output is the "<L> "
			// wrapper, the first node's DGDrugChapter element, a space, then the second node's
			// element with no wrapper of its own (the recursive call passes an empty tag), then
			// "</L> ".
			string sStr = "";
			if (sTag != "" && sTag != null)
				sStr += "<" + sTag + "> ";			
			
			
			sStr

				+=	"<DGDrugChapter> ";

			
			sStr += "<DGDrugChaptertop ";
			
						// IDX is always written. The X metadata attributes below only appear when
						// iHead is greater than 0.
						sStr += "IDX='" + this.IDX.ToString()+ "' ";
			if( iHead > 0 )
			{
						sStr += "XSource_IDX='" + this.XSource_IDX.ToString()+ "' ";
						sStr += "XParent_IDX='" + this.XParent_IDX.ToString()+ "' ";
						                sStr += "XParent_TBL='" + this.XParent_TBL+ "' ";
                sStr += "XParent_OBJ='" + this.XParent_OBJ+ "' ";
                                if (this.XCreateTime.HasValue)
                    sStr += "XCreateTime='" + this.XCreateTime.ToString() + "' ";
                if (this.XTime.HasValue)
                    sStr += "XTime='" + this.XTime.ToString() + "' ";
                if (this.XOwner != null)
                    sStr += "XOwner='" + this.XOwner + "' ";
						sStr += "XReadPrvg='" + this.XReadPrvg.ToString()+ "' ";
						sStr += "XWritePrvg='" + this.XWritePrvg.ToString()+ "' ";
						sStr += "XCurrent='" + this.XCurrent.ToString()+ "' ";
						sStr += "XStatus='" + this.XStatus.ToString()+ "' ";
						            }

                // Only these four text attributes go through SecurityElement.Escape, which turns
                // quote, apostrophe, ampersand and angle-bracket characters into entities so the
                // single-quoted attribute values stay well formed. A null field leaves its
                // attribute out.
                if (this.ChChapter != null)
                    sStr += "ChChapter='" + System.Security.SecurityElement.Escape(this.ChChapter)+ "' ";
                if (this.ChName != null)
                    sStr += "ChName='" + System.Security.SecurityElement.Escape(this.ChName)+ "' ";
                if (this.ChPictureFile != null)
                    sStr += "ChPictureFile='" + System.Security.SecurityElement.Escape(this.ChPictureFile)+ "' ";
                if (this.ChVideoFile != null)
                    sStr += "ChVideoFile='" + System.Security.SecurityElement.Escape(this.ChVideoFile)+ "' ";
                						sStr += "iSeq='" + this.iSeq.ToString() + "' ";
			
			sStr += "/>";
			
			// Each child list is written with its own list tag, after the self-closing top element
			// and inside DGDrugChapter, and receives the same iOne and iHead.
			if( aDgChDefinition != null )
				sStr += aDgChDefinition.ToXML(iOne, "DgChDefinitionList", iHead);
			if( aDgChCharacter != null )
				sStr += aDgChCharacter.ToXML(iOne, "DgChCharacterList", iHead);
			if( aDgChApply != null )
				sStr += aDgChApply.ToXML(iOne, "DgChApplyList", iHead);
			if( aDgChAvoidApply != null )
				sStr += aDgChAvoidApply.ToXML(iOne, "DgChAvoidApplyList", iHead);
			if( aDgChCurrentStudy != null )
				sStr += aDgChCurrentStudy.ToXML(iOne, "DgChCurrentStudyList", iHead);
			if( aDrugSection != null )
				sStr += aDrugSection.ToXML(iOne, "DrugSectionList", iHead);
			if( aDrugChapterSummary != null )
				sStr += aDrugChapterSummary.ToXML(iOne, "DrugChapterSummaryList", iHead);
			if( aDrugQuestion != null )
				sStr += aDrugQuestion.ToXML(iOne, "DrugQuestionList", iHead);
			
			
			sStr += "</DGDrugChapter> ";
			
			// With iOne 0 the rest of the chain is appended inside this wrapper. The recursive
			// call passes an empty tag, so the wrapper is opened and closed only once.
			if( iOne == 0 && next != null )
				sStr += " " + next.ToXML(iOne, "", iHead);
			
			if (sTag != "" && sTag != null)
				sStr += "</" + sTag + "> ";			
			
			return sStr;		    
		}
		
		/// <summary>
		/// Inserts every node in the chain through DrugChapterAdd, even when a node already has an
		/// IDX, and returns the first positive key that comes back. With fChild set, each node's
		/// children are then saved with EditDB under the new key.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int			z_Idx	= 0;
			int			z_cIdx	= 0;
		
			
			
			// fCheckName is not used for this class's own rows. It is only forwarded to the
			// children's EditDB calls.
			for (	DGDrugChapter ap = this;
				ap != null; 
				ap=ap.next)
			{
				// Every node in the chain takes the head's XParent_IDX, so a chain is always saved
				// as siblings under one parent.
				ap.XParent_IDX = XParent_IDX;

								SqlConnection conn = new SqlConnection(connStr);
				SqlCommand cmd = new SqlCommand("DrugChapterAdd", conn);
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter paramReturn = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				paramReturn.Direction = System.Data.ParameterDirection.ReturnValue;
				cmd.Parameters.Add(paramReturn);


				// Null or empty table and object names are stored as empty strings. The null
				// checks further down therefore never send DBNull for these two parameters.
				if (string.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL = "";
				if (string.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ = "";

				SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX",System.Data.SqlDbType.Int, 4);
				paramXSource_IDX.Value = ap.XSource_IDX;
				cmd.Parameters.Add(paramXSource_IDX);
				SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX",System.Data.SqlDbType.Int, 4);
				paramXParent_IDX.Value = ap.XParent_IDX;
				cmd.Parameters.Add(paramXParent_IDX);
				SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL",System.Data.SqlDbType.NVarChar, 64);
				if (ap.XParent_TBL == null)
					paramXParent_TBL.Value = System.DBNull.Value;
				else paramXParent_TBL.Value = ap.XParent_TBL;
				cmd.Parameters.Add(paramXParent_TBL);
				SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ",System.Data.SqlDbType.NVarChar, 64);
				if (ap.XParent_OBJ == null)
					paramXParent_OBJ.Value = System.DBNull.Value;
				else paramXParent_OBJ.Value = ap.XParent_OBJ;
				cmd.Parameters.Add(paramXParent_OBJ);

				SqlParameter paramXCreateTime =new SqlParameter("@XCreateTime",System.Data.SqlDbType.DateTime, 8);
				if (! ap.XCreateTime.HasValue)
					paramXCreateTime.Value = System.DBNull.Value;
				else paramXCreateTime.Value = ap.XCreateTime;
				cmd.Parameters.Add(paramXCreateTime);
				SqlParameter paramXTime =new SqlParameter("@XTime",System.Data.SqlDbType.DateTime, 8);
				if (! ap.XTime.HasValue)
					paramXTime.Value = System.DBNull.Value;
				else paramXTime.Value = ap.XTime;
				cmd.Parameters.Add(paramXTime);
				SqlParameter paramXOwner = new SqlParameter("@XOwner",System.Data.SqlDbType.NVarChar, 64);
				if (ap.XOwner == null)
					paramXOwner.Value = System.DBNull.Value;
				else paramXOwner.Value = ap.XOwner;
				cmd.Parameters.Add(paramXOwner);
				SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg",System.Data.SqlDbType.Int, 4);
				paramXReadPrvg.Value = ap.XReadPrvg;
				cmd.Parameters.Add(paramXReadPrvg);
				SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg",System.Data.SqlDbType.Int, 4);
				paramXWritePrvg.Value = ap.XWritePrvg;
				cmd.Parameters.Add(paramXWritePrvg);
				SqlParameter paramXCurrent = new SqlParameter("@XCurrent",System.Data.SqlDbType.Int, 4);
				paramXCurrent.Value = ap.XCurrent;
				cmd.Parameters.Add(paramXCurrent);
				SqlParameter paramXStatus = new SqlParameter("@XStatus",System.Data.SqlDbType.Int, 4);
				paramXStatus.Value = ap.XStatus;
				cmd.Parameters.Add(paramXStatus);

				// The NVarChar sizes (32, 128, 1024, 1024) set the parameter lengths sent for each
				// text column.
				SqlParameter paramChChapter = new SqlParameter("@ChChapter",System.Data.SqlDbType.NVarChar, 32);
				if (ap.ChChapter == null)
					paramChChapter.Value = System.DBNull.Value;
				else paramChChapter.Value = ap.ChChapter;
				cmd.Parameters.Add(paramChChapter);
				SqlParameter paramChName = new SqlParameter("@ChName",System.Data.SqlDbType.NVarChar, 128);
				if (ap.ChName == null)
					paramChName.Value = System.DBNull.Value;
				else paramChName.Value = ap.ChName;
				cmd.Parameters.Add(paramChName);
				SqlParameter paramChPictureFile = new SqlParameter("@ChPictureFile",System.Data.SqlDbType.NVarChar, 1024);
				if (ap.ChPictureFile == null)
					paramChPictureFile.Value = System.DBNull.Value;
				else paramChPictureFile.Value = ap.ChPictureFile;
				cmd.Parameters.Add(paramChPictureFile);
				SqlParameter paramChVideoFile = new SqlParameter("@ChVideoFile",System.Data.SqlDbType.NVarChar, 1024);
				if (ap.ChVideoFile == null)
					paramChVideoFile.Value = System.DBNull.Value;
				else paramChVideoFile.Value = ap.ChVideoFile;
				cmd.Parameters.Add(paramChVideoFile);
				
				SqlParameter paramiSeq = new SqlParameter("@iSeq",System.Data.SqlDbType.Int, 4);
				paramiSeq.Value = ap.iSeq;
				cmd.Parameters.Add(paramiSeq);
												

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();

				// The procedure's RETURN_VALUE is read only after ExecuteNonQuery and is taken as
				// the new row key. Children are given this key next, so they can only be saved
				// after their parent's insert.
				z_cIdx = (int)paramReturn.Value;
				ap.IDX = z_cIdx;

				if( fChild )
				{					if( ap.aDgChDefinition != null )
					{
						ap.aDgChDefinition.XParent_IDX = z_cIdx;
						ap.aDgChDefinition.EditDB(connStr, fChild, fCheckName);
					}
					if( ap.aDgChCharacter != null )
					{
						ap.aDgChCharacter.XParent_IDX = z_cIdx;
						ap.aDgChCharacter.EditDB(connStr, fChild, fCheckName);
					}
					if( ap.aDgChApply != null )
					{
						ap.aDgChApply.XParent_IDX = z_cIdx;
						ap.aDgChApply.EditDB(connStr, fChild, fCheckName);
					}
					if( ap.aDgChAvoidApply != null )
					{
						ap.aDgChAvoidApply.XParent_IDX = z_cIdx;
						ap.aDgChAvoidApply.EditDB(connStr, fChild, fCheckName);
					}
					if( ap.aDgChCurrentStudy != null )
					{
						ap.aDgChCurrentStudy.XParent_IDX = z_cIdx;
						ap.aDgChCurrentStudy.EditDB(connStr, fChild, fCheckName);
					}
					if( ap.aDrugSection != null )
					{
						ap.aDrugSection.XParent_IDX = z_cIdx;
						ap.aDrugSection.EditDB(connStr, fChild, fCheckName);
					}
					if( ap.aDrugChapterSummary != null )
					{
						ap.aDrugChapterSummary.XParent_IDX = z_cIdx;
						ap.aDrugChapterSummary.EditDB(connStr, fChild, fCheckName);
					}
					if( ap.aDrugQuestion != null )
					{
						ap.aDrugQuestion.XParent_IDX = z_cIdx;
						ap.aDrugQuestion.EditDB(connStr, fChild, fCheckName);
					}				}

				// Keeps the first positive key. Example: if the returned keys are 0, 41 and 42,
				// z_Idx becomes 41 and the method returns 41.
				if (z_Idx <= 0)
					z_Idx = z_cIdx;
			}

			
			return z_Idx;
		}

		/// <summary>
		/// Runs DrugChapterCopy for iIDX, iCurrent and iStatus and returns the
		/// procedure's result. Any iIDX of zero or less returns 0 without touching the database.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{

			if (iIDX <= 0)
				return 0;
			
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand("DrugChapterCopy", conn);
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			SqlParameter paramReturn = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
			paramReturn.Direction = System.Data.ParameterDirection.ReturnValue;
			cmd.Parameters.Add(paramReturn);

			SqlParameter paramIDX =  new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
			paramIDX.Value = iIDX;
			cmd.Parameters.Add(paramIDX);
			SqlParameter paramXCurrent =  new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
			paramXCurrent.Value = iCurrent;
			cmd.Parameters.Add(paramXCurrent);
			SqlParameter paramXStatus =  new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
			paramXStatus.Value = iStatus;
			cmd.Parameters.Add(paramXStatus);

			conn.Open();
			cmd.ExecuteNonQuery();
			int iReturn = (int)paramReturn.Value;
			conn.Close();
			return iReturn;
		}
		
		
		/// <summary>
		/// Looks for a current row with the same ChName, XSource_IDX and XParent_IDX, where a
		/// parent of 0 or less drops the parent filter. It loads that row into a scratch node and
		/// returns its IDX, or -1 when nothing matches.
		/// </summary>
		public int	CheckNameDB(string connStr, DGDrugChapter ap)
		{
			DGDrugChapter ap1 = new DGDrugChapter();
			ap1.FindByChName(connStr, ap.ChName, ap.XSource_IDX, ap.XParent_IDX);
			if (ap1.IDX > 0)
				return ap1.IDX;
			return -1;
		}

		

		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			DGDrugChapter ap = this;

			int			z_Idx	= 0;
			int			z_cIdx	= 0;

			string sProc = "";
		
			
			
			for (; ap != null; ap=ap.next)
			{
				ap.XParent_IDX = XParent_IDX;

				// With fCheckName the node's own IDX is replaced by the key of a same-named
				// sibling, or by -1. A -1 routes the node to DrugChapterAdd, and a match turns an
				// insert into an update of the existing row.
				if (fCheckName)
					ap.IDX = CheckNameDB(connStr, ap);
			
				SqlConnection conn = new SqlConnection(connStr); 
				SqlConnection conn1 = new SqlConnection(connStr);

				sProc = "DrugChapterAdd";
				if (ap.IDX > 0)
					sProc = "DrugChapterEdit";
				SqlCommand cmd = new SqlCommand(sProc, conn1); 
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter paramReturn = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				paramReturn.Direction = System.Data.ParameterDirection.ReturnValue;
				cmd.Parameters.Add(paramReturn);

				if (string.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL = "";
				if (string.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ = "";

				SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX",System.Data.SqlDbType.Int, 4);
				paramXSource_IDX.Value = ap.XSource_IDX;
				cmd.Parameters.Add(paramXSource_IDX);
				SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX",System.Data.SqlDbType.Int, 4);
				paramXParent_IDX.Value = ap.XParent_IDX;
				cmd.Parameters.Add(paramXParent_IDX);
				SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL",System.Data.SqlDbType.NVarChar, 64);
				if (ap.XParent_TBL == null)
					paramXParent_TBL.Value = System.DBNull.Value;
				else paramXParent_TBL.Value = ap.XParent_TBL;
				cmd.Parameters.Add(paramXParent_TBL);
				SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ",System.Data.SqlDbType.NVarChar, 64);
				if (ap.XParent_OBJ == null)
					paramXParent_OBJ.Value = System.DBNull.Value;
				else paramXParent_OBJ.Value = ap.XParent_OBJ;
				cmd.Parameters.Add(paramXParent_OBJ);

				SqlParameter paramXCreateTime =new SqlParameter("@XCreateTime",System.Data.SqlDbType.DateTime, 8);
				if (! ap.XCreateTime.HasValue)
					paramXCreateTime.Value = System.DBNull.Value;
				else paramXCreateTime.Value = ap.XCreateTime;
				cmd.Parameters.Add(paramXCreateTime);
				SqlParameter paramXTime =new SqlParameter("@XTime",System.Data.SqlDbType.DateTime, 8);
				if (! ap.XTime.HasValue)
					paramXTime.Value = System.DBNull.Value;
				else paramXTime.Value = ap.XTime;
				cmd.Parameters.Add(paramXTime);
				SqlParameter paramXOwner = new SqlParameter("@XOwner",System.Data.SqlDbType.NVarChar, 64);
				if (ap.XOwner == null)
					paramXOwner.Value = System.DBNull.Value;
				else paramXOwner.Value = ap.XOwner;
				cmd.Parameters.Add(paramXOwner);
				SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg",System.Data.SqlDbType.Int, 4);
				paramXReadPrvg.Value = ap.XReadPrvg;
				cmd.Parameters.Add(paramXReadPrvg);
				SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg",System.Data.SqlDbType.Int, 4);
				paramXWritePrvg.Value = ap.XWritePrvg;
				cmd.Parameters.Add(paramXWritePrvg);
				SqlParameter paramXCurrent = new SqlParameter("@XCurrent",System.Data.SqlDbType.Int, 4);
				paramXCurrent.Value = ap.XCurrent;
				cmd.Parameters.Add(paramXCurrent);
				SqlParameter paramXStatus = new SqlParameter("@XStatus",System.Data.SqlDbType.Int, 4);
				paramXStatus.Value = ap.XStatus;
				cmd.Parameters.Add(paramXStatus);

				SqlParameter paramChChapter = new SqlParameter("@ChChapter",System.Data.SqlDbType.NVarChar, 32);
				if (ap.ChChapter == null)
					paramChChapter.Value = System.DBNull.Value;
				else paramChChapter.Value = ap.ChChapter;
				cmd.Parameters.Add(paramChChapter);
				SqlParameter paramChName = new SqlParameter("@ChName",System.Data.SqlDbType.NVarChar, 128);
				if (ap.ChName == null)
					paramChName.Value = System.DBNull.Value;
				else paramChName.Value = ap.ChName;
				cmd.Parameters.Add(paramChName);
				SqlParameter paramChPictureFile = new SqlParameter("@ChPictureFile",System.Data.SqlDbType.NVarChar, 1024);
				if (ap.ChPictureFile == null)
					paramChPictureFile.Value = System.DBNull.Value;
				else paramChPictureFile.Value = ap.ChPictureFile;
				cmd.Parameters.Add(paramChPictureFile);
				SqlParameter paramChVideoFile = new SqlParameter("@ChVideoFile",System.Data.SqlDbType.NVarChar, 1024);
				if (ap.ChVideoFile == null)
					paramChVideoFile.Value = System.DBNull.Value;
				else paramChVideoFile.Value = ap.ChVideoFile;
				cmd.Parameters.Add(paramChVideoFile);
				
				SqlParameter paramiSeq = new SqlParameter("@iSeq",System.Data.SqlDbType.Int, 4);
				paramiSeq.Value = ap.iSeq;
				cmd.Parameters.Add(paramiSeq);
																

				// @IDX is only added on the edit path, which is why the choice of procedure and
				// this check must both use the same ap.IDX test.
				if (ap.IDX > 0)
				{
					SqlParameter IDX = new SqlParameter("@IDX",System.Data.SqlDbType.Int, 4);
					IDX.Value = ap.IDX;
					cmd.Parameters.Add(IDX);
				}				

				conn1.Open();
				cmd.ExecuteNonQuery();
				conn1.Close();
				// The return value of either procedure is used as this row's key. It is passed to
				// the children before it is stored in ap.IDX further down.
				z_cIdx = (int)paramReturn.Value;

				if( fChild )
				{					if( ap.aDgChDefinition != null )
					{
						ap.aDgChDefinition.XParent_IDX = z_cIdx;
						ap.aDgChDefinition.EditDB(connStr, fChild, fCheckName);
					}
					if( ap.aDgChCharacter != null )
					{
						ap.aDgChCharacter.XParent_IDX = z_cIdx;
						ap.aDgChCharacter.EditDB(connStr, fChild, fCheckName);
					}
					if( ap.aDgChApply != null )
					{
						ap.aDgChApply.XParent_IDX = z_cIdx;
						ap.aDgChApply.EditDB(connStr, fChild, fCheckName);
					}
					if( ap.aDgChAvoidApply != null )
					{
						ap.aDgChAvoidApply.XParent_IDX = z_cIdx;
						ap.aDgChAvoidApply.EditDB(connStr, fChild, fCheckName);
					}
					if( ap.aDgChCurrentStudy != null )
					{
						ap.aDgChCurrentStudy.XParent_IDX = z_cIdx;
						ap.aDgChCurrentStudy.EditDB(connStr, fChild, fCheckName);
					}
					if( ap.aDrugSection != null )
					{
						ap.aDrugSection.XParent_IDX = z_cIdx;
						ap.aDrugSection.EditDB(connStr, fChild, fCheckName);
					}
					if( ap.aDrugChapterSummary != null )
					{
						ap.aDrugChapterSummary.XParent_IDX = z_cIdx;
						ap.aDrugChapterSummary.EditDB(connStr, fChild, fCheckName);
					}
					if( ap.aDrugQuestion != null )
					{
						ap.aDrugQuestion.XParent_IDX = z_cIdx;
						ap.aDrugQuestion.EditDB(connStr, fChild, fCheckName);
					}				}

				if (z_Idx <= 0)
					z_Idx = z_cIdx;
				// The node's IDX is set only after its children are saved. A node routed to add by
				// a -1 from the name check takes the returned key here.
				ap.IDX = z_cIdx;
				
			}

			// Logs the procedure name used for the last node in the chain, the head node's ChName
			// and the returned key.
			Console.WriteLine("DGDrugChapter {0} {1}  => {2}", sProc, ChName, z_Idx);
			return z_Idx;
		}
		
		
		/// <summary>
		/// Walks the chain. For each node it first deletes the children when fChild is set, then
		/// deletes the node's own row through DrugChapterDelete. It returns 1 after a full walk.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
			for (DGDrugChapter ap = this;
				ap != null; ap=ap.next)
			{
				if( fChild )
				{					if( ap.aDgChDefinition != null )
					{
						ap.aDgChDefinition.DeleteDB(connStr, fChild);
					}
					if( ap.aDgChCharacter != null )
					{
						ap.aDgChCharacter.DeleteDB(connStr, fChild);
					}
					if( ap.aDgChApply != null )
					{
						ap.aDgChApply.DeleteDB(connStr, fChild);
					}
					if( ap.aDgChAvoidApply != null )
					{
						ap.aDgChAvoidApply.DeleteDB(connStr, fChild);
					}
					if( ap.aDgChCurrentStudy != null )
					{
						ap.aDgChCurrentStudy.DeleteDB(connStr, fChild);
					}
					if( ap.aDrugSection != null )
					{
						ap.aDrugSection.DeleteDB(connStr, fChild);
					}
					if( ap.aDrugChapterSummary != null )
					{
						ap.aDrugChapterSummary.DeleteDB(connStr, fChild);
					}
					if( ap.aDrugQuestion != null )
					{
						ap.aDrugQuestion.DeleteDB(connStr, fChild);
					}				}
				
				// A node with no positive key ends the whole walk with 0. Its children have
				// already been deleted at this point, and later nodes in the chain are not
				// visited.
				if (ap.IDX <= 0)
					return 0;
				
				SqlConnection conn = new SqlConnection(connStr); 
				SqlCommand cmd = new SqlCommand("DrugChapterDelete", conn); 
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter paramReturn = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				paramReturn.Direction = System.Data.ParameterDirection.ReturnValue;
				cmd.Parameters.Add(paramReturn);

				SqlParameter IDX = new SqlParameter("@IDX",System.Data.SqlDbType.Int, 4);
				IDX.Value = ap.IDX;
				cmd.Parameters.Add(IDX);
				
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
			
			return 1;
		}

	
		/// <summary>
		/// Returns iID as text followed by " : ChChapter : ChName" for each current row with that
		/// key, skipping null columns. Example: 7 with chapter "A" and name "B" gives "7 : A : B".
		/// With no current row it returns only "7".
		/// </summary>
		public string	GetDisplayStr(string connStr, int iID)
		{
			string sStr = iID.ToString();

			string sQuery = "SELECT ChChapter,ChName";
			sQuery   +=   " FROM DrugChapter"
				+ " WHERE XCurrent=1"
				+ " AND IDX=" + iID.ToString();
			SqlConnection conn = new SqlConnection(connStr); 
			SqlCommand cmd = new SqlCommand(sQuery, conn); 
			conn.Open();
			
			SqlDataReader rdr = cmd.ExecuteReader();
			while (rdr.Read())
			{
				if (! rdr.IsDBNull(0))	sStr += " : " + rdr.GetString(0);
				if (! rdr.IsDBNull(1))	sStr += " : " + rdr.GetString(1);
			}
			rdr.Close();
			conn.Close();
			return sStr;
		}
		 

		/// <summary>
		/// Loads the row with key iID into this node, whatever its XCurrent value, together with
		/// its children up to maxLevel. No match leaves this node unchanged.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string sQuery = "SELECT * FROM DrugChapter WHERE IDX=" + iID.ToString();

			GetDBbySql(connStr, sQuery, cLevel, maxLevel);
			return 1;
		}
		 

		/// <summary>
		/// The query lists row iID first, then every other row that shares its XParent_IDX, with no
		/// XCurrent filter. The rows are chained from this node onward.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string sQuery = "SELECT * FROM DrugChapter WHERE IDX=" + iID.ToString()
				+ " UNION ALL SELECT * FROM DrugChapter WHERE XPARENT_IDX IN "
				+ " (SELECT XPARENT_IDX FROM DrugChapter WHERE IDX=" + iID.ToString()
				+ ") AND IDX != " + iID.ToString();
				
			GetDBbySql(connStr, sQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads all current rows under parent iPar as a chain that starts at this node.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string sQuery = "SELECT * from DrugChapter where XParent_IDX = " + iPar.ToString() 
				+ " AND XCurrent = 1";

			GetDBbySql(connStr, sQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Reads columns by position from 0 to 16, so the query must return the full DrugChapter
		/// column set in this field order, as SELECT * does here. The first row fills this object,
		/// and each later row gets a new node linked to the one before.
		/// </summary>
		public int	GetDBbySql(string connStr, string myQuery,
			int		cLevel,
			int maxLevel)
		{
			DGDrugChapter ap, apPrev=null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();

			SqlDataReader reader = cmd.ExecuteReader();
			int iCount = 0;
			
			while (reader.Read())
			{
				if (iCount == 0)
					ap = this;
				else ap = new DGDrugChapter();
				
				iCount++;
				if (apPrev != null)
					apPrev.next = ap;

				if (! reader.IsDBNull(0))	ap.IDX					= reader.GetInt32(0);
				if (! reader.IsDBNull(1))	ap.XSource_IDX					= reader.GetInt32(1);
				if (! reader.IsDBNull(2))	ap.XParent_IDX					= reader.GetInt32(2);
				if (! reader.IsDBNull(3))		ap.XParent_TBL					= reader.GetString(3);
				if (! reader.IsDBNull(4))		ap.XParent_OBJ					= reader.GetString(4);
				if (! reader.IsDBNull(5))	ap.XCreateTime					= reader.GetDateTime(5);
				if (! reader.IsDBNull(6))	ap.XTime					= reader.GetDateTime(6);
				if (! reader.IsDBNull(7))		ap.XOwner					= reader.GetString(7);
				if (! reader.IsDBNull(8))	ap.XReadPrvg					= reader.GetInt32(8);
				if (! reader.IsDBNull(9))	ap.XWritePrvg					= reader.GetInt32(9);
				if (! reader.IsDBNull(10))	ap.XCurrent					= reader.GetInt32(10);
				if (! reader.IsDBNull(11))	ap.XStatus					= reader.GetInt32(11);
				if (! reader.IsDBNull(12))		ap.ChChapter					= reader.GetString(12);
				if (! reader.IsDBNull(13))		ap.ChName					= reader.GetString(13);
				if (! reader.IsDBNull(14))		ap.ChPictureFile					= reader.GetString(14);
				if (! reader.IsDBNull(15))		ap.ChVideoFile					= reader.GetString(15);
				if (! reader.IsDBNull(16))	ap.iSeq					= reader.GetInt32(16);

				// A negative maxLevel loads children with no depth limit. Otherwise children load
				// only while cLevel + 1 < maxLevel. Example: with cLevel 0, maxLevel 1 loads no
				// children, and maxLevel 2 loads them with cLevel 1.
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					// Every child list is replaced with a new object and filled by parent key, so
					// any child lists held before the load are discarded.
					ap.aDgChDefinition		= new DGDgChDefinition();
					ap.aDgChDefinition.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChCharacter		= new DGDgChCharacter();
					ap.aDgChCharacter.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChApply		= new DGDgChApply();
					ap.aDgChApply.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChAvoidApply		= new DGDgChAvoidApply();
					ap.aDgChAvoidApply.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChCurrentStudy		= new DGDgChCurrentStudy();
					ap.aDgChCurrentStudy.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDrugSection		= new DGDrugSection();
					ap.aDrugSection.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDrugChapterSummary		= new DGDrugChapterSummary();
					ap.aDrugChapterSummary.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDrugQuestion		= new DGDrugQuestion();
					ap.aDrugQuestion.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
				}				

				apPrev = ap;
			}
			reader.Close();
			conn.Close();			

			return 1;
		}

		/// <summary>
		/// Returns the same 14 columns, in the same order, that GetDBHeadbySql reads by position.
		/// ChPictureFile, ChVideoFile and iSeq are not among them.
		/// </summary>
		public string	GetDBHeadFields()
		{
			return "DrugChapter.IDX,DrugChapter.XSource_IDX,DrugChapter.XParent_IDX,DrugChapter.XParent_TBL,DrugChapter.XParent_OBJ,DrugChapter.XCreateTime,DrugChapter.XTime,DrugChapter.XOwner,DrugChapter.XReadPrvg,DrugChapter.XWritePrvg,DrugChapter.XCurrent,DrugChapter.XStatus,DrugChapter.ChChapter,DrugChapter.ChName";
		}
			
		/// <summary>
		/// Header counterpart of GetDB. It loads the 14 head columns for key iID and loads children
		/// through their header loaders.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			string sQuery="SELECT DrugChapter.IDX,DrugChapter.XSource_IDX,DrugChapter.XParent_IDX,DrugChapter.XParent_TBL,DrugChapter.XParent_OBJ,DrugChapter.XCreateTime,DrugChapter.XTime,DrugChapter.XOwner,DrugChapter.XReadPrvg,DrugChapter.XWritePrvg,DrugChapter.XCurrent,DrugChapter.XStatus,DrugChapter.ChChapter,DrugChapter.ChName";
			sQuery   +=   " FROM DrugChapter"
				+ " WHERE IDX=" + iID.ToString();
				
			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
			return 1;
		}
			

		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{

			string sQuery="SELECT DrugChapter.IDX,DrugChapter.XSource_IDX,DrugChapter.XParent_IDX,DrugChapter.XParent_TBL,DrugChapter.XParent_OBJ,DrugChapter.XCreateTime,DrugChapter.XTime,DrugChapter.XOwner,DrugChapter.XReadPrvg,DrugChapter.XWritePrvg,DrugChapter.XCurrent,DrugChapter.XStatus,DrugChapter.ChChapter,DrugChapter.ChName";
			sQuery   +=   " from DrugChapter where XParent_IDX = " + iPar.ToString() 
				+ " AND XCurrent = 1";

			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// The filter text goes right after the FROM clause and is followed by " AND
		/// DrugChapter.XCurrent = 1", so a non-empty filter has to supply its own WHERE condition.
		/// An empty or null filter keeps only current rows.
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{

			string sQuery="SELECT DrugChapter.IDX,DrugChapter.XSource_IDX,DrugChapter.XParent_IDX,DrugChapter.XParent_TBL,DrugChapter.XParent_OBJ,DrugChapter.XCreateTime,DrugChapter.XTime,DrugChapter.XOwner,DrugChapter.XReadPrvg,DrugChapter.XWritePrvg,DrugChapter.XCurrent,DrugChapter.XStatus,DrugChapter.ChChapter,DrugChapter.ChName";
			sQuery   +=   " from DrugChapter ";
			if (sFilter != null && sFilter != "")
				sQuery += sFilter	+ " AND DrugChapter.XCurrent = 1";
			else sQuery += " WHERE DrugChapter.XCurrent = 1";
			
			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Builds SELECT with optional DISTINCT and, when nMax is above 0, a TOP clause. The filter
		/// text is appended directly after "WHERE XCurrent = 1 " and followed by a repeated
		/// XCurrent test.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{

			string sQuery="SELECT ";
			
			if (IsDistinct)
				sQuery += " DISTINCT";
			if (nMax > 0)
				sQuery += " TOP " + nMax.ToString();
			
			sQuery += " DrugChapter.IDX,DrugChapter.XSource_IDX,DrugChapter.XParent_IDX,DrugChapter.XParent_TBL,DrugChapter.XParent_OBJ,DrugChapter.XCreateTime,DrugChapter.XTime,DrugChapter.XOwner,DrugChapter.XReadPrvg,DrugChapter.XWritePrvg,DrugChapter.XCurrent,DrugChapter.XStatus,DrugChapter.ChChapter,DrugChapter.ChName";
			sQuery   +=   " from DrugChapter";
			sQuery   +=   " WHERE XCurrent = 1 ";
			if (sFilter != null && sFilter != "")
				sQuery += sFilter	+ " AND DrugChapter.XCurrent = 1";
			
			GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
			return 1;
		}
		
		/// <summary>
		/// Replaces every "$HEADFIELDS" in the caller's query with the head column list, so the
		/// query's column positions match what GetDBHeadbySql reads.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string s1 = sQuery.Replace("$HEADFIELDS", "DrugChapter.IDX,DrugChapter.XSource_IDX,DrugChapter.XParent_IDX,DrugChapter.XParent_TBL,DrugChapter.XParent_OBJ,DrugChapter.XCreateTime,DrugChapter.XTime,DrugChapter.XOwner,DrugChapter.XReadPrvg,DrugChapter.XWritePrvg,DrugChapter.XCurrent,DrugChapter.XStatus,DrugChapter.ChChapter,DrugChapter.ChName");

			GetDBHeadbySql(connStr, s1, cLevel, maxLevel);
			return 1;
		}
		
		
		/// <summary>
		/// Like GetDBbySql but reads only the first 14 columns. The file and sequence fields keep
		/// their previous or default values, and children are loaded through their header loaders.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery,
			int		cLevel,
			int maxLevel)
		{
			DGDrugChapter ap, apPrev=null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();

			SqlDataReader reader = cmd.ExecuteReader();
			int iCount = 0;
			
			while (reader.Read())
			{
				if (iCount == 0)
					ap = this;
				else ap = new DGDrugChapter();
				
				iCount++;
				if (apPrev != null)
					apPrev.next = ap;

				if (! reader.IsDBNull(0))	ap.IDX					= reader.GetInt32(0);
				if (! reader.IsDBNull(1))	ap.XSource_IDX					= reader.GetInt32(1);
				if (! reader.IsDBNull(2))	ap.XParent_IDX					= reader.GetInt32(2);
				if (! reader.IsDBNull(3))		ap.XParent_TBL					= reader.GetString(3);
				if (! reader.IsDBNull(4))		ap.XParent_OBJ					= reader.GetString(4);
				if (! reader.IsDBNull(5))	ap.XCreateTime					= reader.GetDateTime(5);
				if (! reader.IsDBNull(6))	ap.XTime					= reader.GetDateTime(6);
				if (! reader.IsDBNull(7))		ap.XOwner					= reader.GetString(7);
				if (! reader.IsDBNull(8))	ap.XReadPrvg					= reader.GetInt32(8);
				if (! reader.IsDBNull(9))	ap.XWritePrvg					= reader.GetInt32(9);
				if (! reader.IsDBNull(10))	ap.XCurrent					= reader.GetInt32(10);
				// Adds the HeaderOnly enum value to the stored status so the node records that it
				// was loaded without all its columns.
				if (! reader.IsDBNull(11))	ap.XStatus					= (int)RecordStatusEnum.HeaderOnly + reader.GetInt32(11);
				if (! reader.IsDBNull(12))		ap.ChChapter					= reader.GetString(12);
				if (! reader.IsDBNull(13))		ap.ChName					= reader.GetString(13);

				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					ap.aDgChDefinition		= new DGDgChDefinition();
					ap.aDgChDefinition.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChCharacter		= new DGDgChCharacter();
					ap.aDgChCharacter.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChApply		= new DGDgChApply();
					ap.aDgChApply.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChAvoidApply		= new DGDgChAvoidApply();
					ap.aDgChAvoidApply.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChCurrentStudy		= new DGDgChCurrentStudy();
					ap.aDgChCurrentStudy.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDrugSection		= new DGDrugSection();
					ap.aDrugSection.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDrugChapterSummary		= new DGDrugChapterSummary();
					ap.aDrugChapterSummary.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDrugQuestion		= new DGDrugQuestion();
					ap.aDrugQuestion.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
				}				

				apPrev = ap;
			}
			reader.Close();
			conn.Close();			

			return 1;
		}
		
		
		/// <summary>
		/// Same header load as the overload above. In addition, each node is added to aList in row
		/// order, after its children have been loaded.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery,
			System.Collections.ArrayList	aList,
			int		cLevel,
			int maxLevel)
		{
			DGDrugChapter ap, apPrev=null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();

			SqlDataReader reader = cmd.ExecuteReader();
			int iCount = 0;
			
			while (reader.Read())
			{
				if (iCount == 0)
					ap = this;
				else ap = new DGDrugChapter();
				
				iCount++;
				if (apPrev != null)
					apPrev.next = ap;

				if (! reader.IsDBNull(0))	ap.IDX					= reader.GetInt32(0);
				if (! reader.IsDBNull(1))	ap.XSource_IDX					= reader.GetInt32(1);
				if (! reader.IsDBNull(2))	ap.XParent_IDX					= reader.GetInt32(2);
				if (! reader.IsDBNull(3))		ap.XParent_TBL					= reader.GetString(3);
				if (! reader.IsDBNull(4))		ap.XParent_OBJ					= reader.GetString(4);
				if (! reader.IsDBNull(5))	ap.XCreateTime					= reader.GetDateTime(5);
				if (! reader.IsDBNull(6))	ap.XTime					= reader.GetDateTime(6);
				if (! reader.IsDBNull(7))		ap.XOwner					= reader.GetString(7);
				if (! reader.IsDBNull(8))	ap.XReadPrvg					= reader.GetInt32(8);
				if (! reader.IsDBNull(9))	ap.XWritePrvg					= reader.GetInt32(9);
				if (! reader.IsDBNull(10))	ap.XCurrent					= reader.GetInt32(10);
				if (! reader.IsDBNull(11))	ap.XStatus					= (int)RecordStatusEnum.HeaderOnly + reader.GetInt32(11);
				if (! reader.IsDBNull(12))		ap.ChChapter					= reader.GetString(12);
				if (! reader.IsDBNull(13))		ap.ChName					= reader.GetString(13);

				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					ap.aDgChDefinition		= new DGDgChDefinition();
					ap.aDgChDefinition.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChCharacter		= new DGDgChCharacter();
					ap.aDgChCharacter.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChApply		= new DGDgChApply();
					ap.aDgChApply.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChAvoidApply		= new DGDgChAvoidApply();
					ap.aDgChAvoidApply.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChCurrentStudy		= new DGDgChCurrentStudy();
					ap.aDgChCurrentStudy.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDrugSection		= new DGDrugSection();
					ap.aDrugSection.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDrugChapterSummary		= new DGDrugChapterSummary();
					ap.aDrugChapterSummary.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDrugQuestion		= new DGDrugQuestion();
					ap.aDrugQuestion.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
				}				

				aList.Add(ap);
				apPrev = ap;
			}
			reader.Close();
			conn.Close();			

			return 1;
		}

		/// <summary>
		/// Same full load as GetDBbySql. In addition, each node is added to aList in row order,
		/// after its children have been loaded.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery,
			System.Collections.ArrayList	aList,
			int		cLevel,
			int maxLevel)
		{
			DGDrugChapter ap, apPrev=null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();

			SqlDataReader reader = cmd.ExecuteReader();
			int iCount = 0;
			
			while (reader.Read())
			{
				if (iCount == 0)
					ap = this;
				else ap = new DGDrugChapter();
				
				iCount++;
				if (apPrev != null)
					apPrev.next = ap;

				if (! reader.IsDBNull(0))	ap.IDX					= reader.GetInt32(0);
				if (! reader.IsDBNull(1))	ap.XSource_IDX					= reader.GetInt32(1);
				if (! reader.IsDBNull(2))	ap.XParent_IDX					= reader.GetInt32(2);
				if (! reader.IsDBNull(3))		ap.XParent_TBL					= reader.GetString(3);
				if (! reader.IsDBNull(4))		ap.XParent_OBJ					= reader.GetString(4);
				if (! reader.IsDBNull(5))	ap.XCreateTime					= reader.GetDateTime(5);
				if (! reader.IsDBNull(6))	ap.XTime					= reader.GetDateTime(6);
				if (! reader.IsDBNull(7))		ap.XOwner					= reader.GetString(7);
				if (! reader.IsDBNull(8))	ap.XReadPrvg					= reader.GetInt32(8);
				if (! reader.IsDBNull(9))	ap.XWritePrvg					= reader.GetInt32(9);
				if (! reader.IsDBNull(10))	ap.XCurrent					= reader.GetInt32(10);
				if (! reader.IsDBNull(11))	ap.XStatus					= reader.GetInt32(11);
				if (! reader.IsDBNull(12))		ap.ChChapter					= reader.GetString(12);
				if (! reader.IsDBNull(13))		ap.ChName					= reader.GetString(13);
				if (! reader.IsDBNull(14))		ap.ChPictureFile					= reader.GetString(14);
				if (! reader.IsDBNull(15))		ap.ChVideoFile					= reader.GetString(15);
				if (! reader.IsDBNull(16))	ap.iSeq					= reader.GetInt32(16);

				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					ap.aDgChDefinition		= new DGDgChDefinition();
					ap.aDgChDefinition.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChCharacter		= new DGDgChCharacter();
					ap.aDgChCharacter.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChApply		= new DGDgChApply();
					ap.aDgChApply.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChAvoidApply		= new DGDgChAvoidApply();
					ap.aDgChAvoidApply.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDgChCurrentStudy		= new DGDgChCurrentStudy();
					ap.aDgChCurrentStudy.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDrugSection		= new DGDrugSection();
					ap.aDrugSection.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDrugChapterSummary		= new DGDrugChapterSummary();
					ap.aDrugChapterSummary.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
					ap.aDrugQuestion		= new DGDrugQuestion();
					ap.aDrugQuestion.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
				}				

				aList.Add(ap);
				apPrev = ap;
			}
			reader.Close();
			conn.Close();			

			return 1;
		}


		/// <summary>
		/// Collects the key of every current row under source iSource whose ChName equals sValue,
		/// passing the name as a parameter. A null sValue is sent as an empty string.
		/// </summary>
		public void FindByChName(string connStr,	string sValue, int iSource, System.Collections.ArrayList	aList)
		{
			string sQuery="SELECT IDX from DrugChapter"
				+ " where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()
				+ " AND ChName = @ChName";
			
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(sQuery, conn);
			cmd.Parameters.AddWithValue("@ChName", sValue ?? "");
			conn.Open();
			
			SqlDataReader rdr = cmd.ExecuteReader();
			while (rdr.Read())
			{
				if (! rdr.IsDBNull(0))
					aList.Add(rdr.GetInt32(0));
			}
			rdr.Close();
			conn.Close();
		}		
		

		/// <summary>
		/// Loads current rows matching name and source, plus the parent when iParent is above 0,
		/// into this node with unlimited child depth. Apostrophes in the name are doubled and the N
		/// prefix marks the literal as Unicode.
		/// </summary>
		public void FindByChName(string connStr,	string sValue, int iSource, int iParent)
		{
			string sQuery="SELECT * from DrugChapter"
				+ " where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()
				+ ( iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "" )
				+ " AND ChName = " + "N'" + (sValue ?? "").Replace("'", "''") + "'";
				
			GetDBbySql(connStr, sQuery, 0, -1);
		}		
		

		/// <summary>
		/// Follows next from this node and returns the node whose next is null.
		/// </summary>
		public DGDrugChapter GetLast()
		{
			for (	DGDrugChapter ap = this;
				ap != null; ap=ap.next)
			{
				if (ap.next == null)
					return ap;
			}
			
			return null;
		}

		/// <summary>
		/// Copies every field except IDX and next from the chain bp into this chain, deep-copying
		/// each non-null child list into a new object through its own XCopy. The first source node
		/// goes into this object and each later one into a new node appended behind it. It returns
		/// 0 for a null bp.
		/// </summary>
		public int XCopy(DGDrugChapter bp)
		{
			if( bp == null )
				return 0;

			int iFirst = 0;
			DGDrugChapter ap1 = null;	//	prev
			DGDrugChapter ap = this;
			DGDrugChapter ap0 = ap;
			for (	DGDrugChapter bp1 = bp;
				bp1 != null; bp1 = bp1.next)
			{
				if( iFirst == 0 )
				{
				}
				else
				{
					ap = new DGDrugChapter();
					ap1.next = ap;
				}
				iFirst++;

				// IDX is not copied. Appended nodes keep their default key of 0, so saving the
				// copy creates new rows.
				ap.XSource_IDX = bp1.XSource_IDX;
				ap.XParent_IDX = bp1.XParent_IDX;
				ap.XParent_TBL = bp1.XParent_TBL;
				ap.XParent_OBJ = bp1.XParent_OBJ;
				ap.XCreateTime = bp1.XCreateTime;
				ap.XTime = bp1.XTime;
				ap.XOwner = bp1.XOwner;
				ap.XReadPrvg = bp1.XReadPrvg;
				ap.XWritePrvg = bp1.XWritePrvg;
				ap.XCurrent = bp1.XCurrent;
				ap.XStatus = bp1.XStatus;
				ap.ChChapter = bp1.ChChapter;
				ap.ChName = bp1.ChName;
				ap.ChPictureFile = bp1.ChPictureFile;
				ap.ChVideoFile = bp1.ChVideoFile;
				ap.iSeq = bp1.iSeq;
				if (bp1.aDgChDefinition != null)
				{
					ap.aDgChDefinition = new DGDgChDefinition();
					ap.aDgChDefinition.XCopy(bp1.aDgChDefinition);
				}
				if (bp1.aDgChCharacter != null)
				{
					ap.aDgChCharacter = new DGDgChCharacter();
					ap.aDgChCharacter.XCopy(bp1.aDgChCharacter);
				}
				if (bp1.aDgChApply != null)
				{
					ap.aDgChApply = new DGDgChApply();
					ap.aDgChApply.XCopy(bp1.aDgChApply);
				}
				if (bp1.aDgChAvoidApply != null)
				{
					ap.aDgChAvoidApply = new DGDgChAvoidApply();
					ap.aDgChAvoidApply.XCopy(bp1.aDgChAvoidApply);
				}
				if (bp1.aDgChCurrentStudy != null)
				{
					ap.aDgChCurrentStudy = new DGDgChCurrentStudy();
					ap.aDgChCurrentStudy.XCopy(bp1.aDgChCurrentStudy);
				}
				if (bp1.aDrugSection != null)
				{
					ap.aDrugSection = new DGDrugSection();
					ap.aDrugSection.XCopy(bp1.aDrugSection);
				}
				if (bp1.aDrugChapterSummary != null)
				{
					ap.aDrugChapterSummary = new DGDrugChapterSummary();
					ap.aDrugChapterSummary.XCopy(bp1.aDrugChapterSummary);
				}
				if (bp1.aDrugQuestion != null)
				{
					ap.aDrugQuestion = new DGDrugQuestion();
					ap.aDrugQuestion.XCopy(bp1.aDrugQuestion);
				}
				

				ap1 = ap;
			}

			return 1;
		}

		/// <summary>
		/// Returns "" when IDX is 0 or less, which also skips the rest of the chain after that
		/// node. Otherwise it writes one line per field, indented by nind spaces, with the X
		/// metadata only when iopt is above 0.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string sstr = "";
			if (IDX <= 0)
				return sstr;

			string sprefix = "";
			
			for (int i = 0; i < nind; i++)
				sprefix += " ";
			
			sstr += sprefix + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0)
			{
			sstr += sprefix + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
			sstr += sprefix + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
			sstr += sprefix + "XParent_TBL: " + XParent_TBL + "\r\n";
			sstr += sprefix + "XParent_OBJ: " + XParent_OBJ + "\r\n";
			if( XCreateTime.HasValue )			sstr += sprefix + "XCreateTime: " + XCreateTime + "\r\n";
			if( XTime.HasValue )			sstr += sprefix + "XTime: " + XTime + "\r\n";
			if( XOwner != null )			sstr += sprefix + "XOwner: " + XOwner + "\r\n";
			sstr += sprefix + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
			sstr += sprefix + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
			sstr += sprefix + "XCurrent: " + XCurrent.ToString() + "\r\n";
			sstr += sprefix + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			sstr += sprefix + "ChChapter: " + ChChapter + "\r\n";
			sstr += sprefix + "ChName: " + ChName + "\r\n";
			sstr += sprefix + "ChPictureFile: " + ChPictureFile + "\r\n";
			sstr += sprefix + "ChVideoFile: " + ChVideoFile + "\r\n";
			sstr += sprefix + "iSeq: " + iSeq.ToString() + "\r\n";
			// Child lists are printed two spaces deeper under a label line. Siblings that follow
			// through next keep the same indent.
			if (aDgChDefinition != null)
			{
				sstr += sprefix + "DgChDefinition:\r\n";
				sstr += aDgChDefinition.ToString(nind + 2, iopt);
			}
			if (aDgChCharacter != null)
			{
				sstr += sprefix + "DgChCharacter:\r\n";
				sstr += aDgChCharacter.ToString(nind + 2, iopt);
			}
			if (aDgChApply != null)
			{
				sstr += sprefix + "DgChApply:\r\n";
				sstr += aDgChApply.ToString(nind + 2, iopt);
			}
			if (aDgChAvoidApply != null)
			{
				sstr += sprefix + "DgChAvoidApply:\r\n";
				sstr += aDgChAvoidApply.ToString(nind + 2, iopt);
			}
			if (aDgChCurrentStudy != null)
			{
				sstr += sprefix + "DgChCurrentStudy:\r\n";
				sstr += aDgChCurrentStudy.ToString(nind + 2, iopt);
			}
			if (aDrugSection != null)
			{
				sstr += sprefix + "DrugSection:\r\n";
				sstr += aDrugSection.ToString(nind + 2, iopt);
			}
			if (aDrugChapterSummary != null)
			{
				sstr += sprefix + "DrugChapterSummary:\r\n";
				sstr += aDrugChapterSummary.ToString(nind + 2, iopt);
			}
			if (aDrugQuestion != null)
			{
				sstr += sprefix + "DrugQuestion:\r\n";
				sstr += aDrugQuestion.ToString(nind + 2, iopt);
			}
			if (next != null)
				sstr += "\r\n" + next.ToString(nind, iopt);
			return sstr;
		}


		/// <summary>
		/// Renders each node as MsoNormal paragraphs indented with nind non-breaking spaces. The
		/// IDX is rendered as a link of the form "DGDrugChapter:" plus the key, and the text fields
		/// are HTML-encoded.
		/// </summary>
		public string ToHTML(int nind)
		{
			string sstr = "";
			if (IDX <= 0)
				return sstr;

			string sprefix = "";
			
			for (int i = 0; i < nind; i++)
				sprefix += "&nbsp;";
			sstr += "<P class=\"MsoNormal\"><span>" + sprefix + "<b>*DrugChapter: </b></span><a href=\"DGDrugChapter:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			sstr += "<P class=\"MsoNormal\"><span>" + sprefix + "&nbsp;&nbsp;<b>ChChapter: </b>" + System.Net.WebUtility.HtmlEncode(ChChapter) + "</span></P>";
			sstr += "<P class=\"MsoNormal\"><span>" + sprefix + "&nbsp;&nbsp;<b>ChName: </b>" + System.Net.WebUtility.HtmlEncode(ChName) + "</span></P>";
			sstr += "<P class=\"MsoNormal\"><span>" + sprefix + "&nbsp;&nbsp;<b>ChPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(ChPictureFile) + "</span></P>";
			sstr += "<P class=\"MsoNormal\"><span>" + sprefix + "&nbsp;&nbsp;<b>ChVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(ChVideoFile) + "</span></P>";
			sstr += "<P class=\"MsoNormal\"><span>" + sprefix + "&nbsp;&nbsp;<b>iSeq: </b>" + iSeq.ToString() + "</span></P>";
			// Children are indented two steps deeper and are placed before this node's next
			// sibling, so the output follows the tree depth first.
			if (aDgChDefinition != null)
			{
				sstr += aDgChDefinition.ToHTML(nind + 2);
			}
			if (aDgChCharacter != null)
			{
				sstr += aDgChCharacter.ToHTML(nind + 2);
			}
			if (aDgChApply != null)
			{
				sstr += aDgChApply.ToHTML(nind + 2);
			}
			if (aDgChAvoidApply != null)
			{
				sstr += aDgChAvoidApply.ToHTML(nind + 2);
			}
			if (aDgChCurrentStudy != null)
			{
				sstr += aDgChCurrentStudy.ToHTML(nind + 2);
			}
			if (aDrugSection != null)
			{
				sstr += aDrugSection.ToHTML(nind + 2);
			}
			if (aDrugChapterSummary != null)
			{
				sstr += aDrugChapterSummary.ToHTML(nind + 2);
			}
			if (aDrugQuestion != null)
			{
				sstr += aDrugQuestion.ToHTML(nind + 2);
			}
			if (next != null)
				sstr += next.ToHTML(nind);
			return sstr;
		}


		/// <summary>
		/// Plain-text form that marks each node with a "&lt;&lt;IDX@DGDrugChapter:IDX&gt;&gt;" tag
		/// line followed by its text fields. Children go two spaces deeper, and a node with no
		/// positive IDX ends the output.
		/// </summary>
		public string ToTagString(int nind)
		{
			string sstr = "";
			if (IDX <= 0)
				return sstr;

			string sprefix = "";
			
			for (int i = 0; i < nind; i++)
				sprefix += " ";
			
			sstr += sprefix + "*DrugChapter:<<" + IDX.ToString() + "@DGDrugChapter:" + IDX.ToString() + ">>\r\n";
			sstr += sprefix + "  ChChapter: " + ChChapter + "\r\n";
			sstr += sprefix + "  ChName: " + ChName + "\r\n";
			sstr += sprefix + "  ChPictureFile: " + ChPictureFile + "\r\n";
			sstr += sprefix + "  ChVideoFile: " + ChVideoFile + "\r\n";
			sstr += sprefix + "  iSeq: " + iSeq.ToString() + "\r\n";
			if (aDgChDefinition != null)
			{
				sstr += aDgChDefinition.ToTagString(nind + 2);
			}
			if (aDgChCharacter != null)
			{
				sstr += aDgChCharacter.ToTagString(nind + 2);
			}
			if (aDgChApply != null)
			{
				sstr += aDgChApply.ToTagString(nind + 2);
			}
			if (aDgChAvoidApply != null)
			{
				sstr += aDgChAvoidApply.ToTagString(nind + 2);
			}
			if (aDgChCurrentStudy != null)
			{
				sstr += aDgChCurrentStudy.ToTagString(nind + 2);
			}
			if (aDrugSection != null)
			{
				sstr += aDrugSection.ToTagString(nind + 2);
			}
			if (aDrugChapterSummary != null)
			{
				sstr += aDrugChapterSummary.ToTagString(nind + 2);
			}
			if (aDrugQuestion != null)
			{
				sstr += aDrugQuestion.ToTagString(nind + 2);
			}
			if (next != null)
				sstr += next.ToTagString(nind);
			return sstr;
		}



	}
	
	

}
