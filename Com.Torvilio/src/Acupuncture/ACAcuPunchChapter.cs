/*
 * Maps rows of the AcuPunchChapter table onto objects that are both records and list nodes: rows
 * from one query are chained through next, and each node's aAcuPunchSection holds its child
 * section chain, loaded by passing the node's IDX as the parent key. Loaders fill this instance
 * from the first result row, append new nodes for later rows, and recurse into sections until a
 * level limit is reached. AddDB and EditDB walk the chain and send every node to a stored
 * procedure, giving each the head's XParent_IDX. Each returned key becomes the node's IDX and the
 * parent key of its sections. The To* methods render the same chain and its children as XML, plain
 * text, HTML or tagged text.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Collections.Generic;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Acupuncture
{
	/// <summary>
	/// Most instance methods act on the whole chain starting at this node, not on this node alone,
	/// so calling them on a middle node skips the nodes before it.
	/// </summary>
	[Serializable()]
	public class ACAcuPunchChapter
	{
		/// <summary>
		/// Row key. ToString, ToHTML and ToTagString render nothing when it is 0 or less, and
		/// EditDB sends such a node to the add procedure instead of the edit procedure.
		/// </summary>
		public int			IDX;
		public int			XSource_IDX;
		/// <summary>
		/// AddDB and EditDB overwrite this on every node in the chain with the head's value before
		/// writing, so siblings always share one parent.
		/// </summary>
		public int			XParent_IDX;
		/// <summary>
		/// AddDB and EditDB turn null or empty values into "" before writing, so the DBNull
		/// branches for this field and XParent_OBJ are not reached from those methods.
		/// </summary>
		public string		XParent_TBL;
		public string		XParent_OBJ;
		/// <summary>
		/// Nullable so a missing time can be sent as DBNull; ToXML and ToString leave out null
		/// times.
		/// </summary>
		public DateTime?    XCreateTime;
		public DateTime?    XTime;
		public string		XOwner;
		/// <summary>
		/// The constructor and Init copy the read and write privileges from the global MDGVar
		/// values.
		/// </summary>
		public int			XReadPrvg;
		public int			XWritePrvg;
		/// <summary>
		/// Several queries in this class keep only rows where this column is 1, so rows stored with
		/// another value are skipped by GetDBbyPar, the header loaders and the name lookups.
		/// </summary>
		public int			XCurrent;
		/// <summary>
		/// The header loaders store the database value plus RecordStatusEnum.HeaderOnly here; to
		/// recover the stored status, subtract that value.
		/// </summary>
		public int			XStatus;

		public string		PunchChapter;
		public string		PunchChapterName;
		/// <summary>
		/// Sent as NText, with no length limit, unlike the other text fields. ResetLink rewrites
		/// this field in place.
		/// </summary>
		public string		PunchChapterContent;
		public string		PunchChapterPictureFile;
		public string		PunchChapterVideoFile;

		/// <summary>
		/// Head of this chapter's child section chain, or null when sections were not loaded or the
		/// level limit stopped loading.
		/// </summary>
		public ACAcuPunchSection	aAcuPunchSection; 

		/// <summary>
		/// Next sibling in the chain; null marks the tail.
		/// </summary>
		public ACAcuPunchChapter		next;

               

		/// <summary>
		/// Walks the chain. For each node it passes the content by ref to Helper.RemoveLink and
		/// then to Helper.SetLink with aList, so both calls rewrite the node's own field, and then
		/// it repeats the pass on the node's section chain.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList)
		{
			for (ACAcuPunchChapter acum = this; acum != null; acum = acum.next)
			{
                Helper.RemoveLink(ref acum.PunchChapterContent);
                Helper.SetLink(ref acum.PunchChapterContent, aList);

				if(acum.aAcuPunchSection != null) acum.aAcuPunchSection.ResetLink(aList);
			}
		}

		/// <summary>
		/// Stamps a new record with the current local time as both create and modify time, the
		/// current user as owner, the global privileges, the XCurrent.Current flag and Actived
		/// status. IDX stays 0, which marks the record as not yet stored.
		/// </summary>
		public ACAcuPunchChapter() 
		{
            XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
            XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = Torvilio.MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = Torvilio.MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Applies the same stamps as the constructor to an existing instance. IDX, the chapter
		/// fields, aAcuPunchSection and next keep their values, so a reset node still carries its
		/// old key and links.
		/// </summary>
		public void Init()
		{
            XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = Torvilio.MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = Torvilio.MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = Torvilio.MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Builds XML by string concatenation. sTag, when not null or empty, wraps the output;
		/// iHead &gt; 0 adds the metadata attributes; iOne == 0 also renders the following
		/// siblings. For example, sTag "List" with iOne 0 over two nodes gives "&lt;List&gt;
		/// &lt;ACAcuPunchChapter&gt; ... &lt;/ACAcuPunchChapter&gt;  &lt;ACAcuPunchChapter&gt; ...
		/// &lt;/ACAcuPunchChapter&gt; &lt;/List&gt; ", because siblings are rendered with an empty
		/// tag.
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead )
		{
			string sRt = "";
			if (sTag != "" && sTag != null) 
			{
				sRt += "<" + sTag + "> ";
			}
			
			sRt += "<ACAcuPunchChapter> ";

			// All scalar values are written as single-quoted attributes of one self-closing
			// element, and child sections follow it as sibling elements.
			sRt += "<ACAcuPunchChaptertop ";
			sRt += "IDX='" + IDX.ToString() + "' ";
			if (iHead > 0) 
			{
				sRt += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				sRt +="XParent_IDX='" + XParent_IDX.ToString() + "' ";
				sRt +="XParent_TBL='" + XParent_TBL + "' ";
				sRt +="XParent_OBJ='" + XParent_OBJ + "' ";
				if (XCreateTime != null) sRt += "XCreateTime='" + XCreateTime + "' ";
				if (XTime != null) sRt += "XTime='" + XTime + "' ";
				if (XOwner != null) sRt += "XOwner='" + XOwner + "' ";
				sRt +="XReadPrvg='" + XReadPrvg.ToString() + "' ";
				sRt +="XWritePrvg='" + XWritePrvg.ToString() + "' ";
				sRt +="XCurrent='" + XCurrent.ToString() + "' ";
				sRt +="XStatus='" + XStatus.ToString() + "' ";
			}
			
			// SecurityElement.Escape turns quotes, ampersands and angle brackets into entities, so
			// the values cannot break out of the single-quoted attribute. Null fields are left out
			// rather than written as empty.
			if (PunchChapter != null) sRt += "PunchChapter='" + System.Security.SecurityElement.Escape(PunchChapter) + "' ";
			if (PunchChapterName != null) sRt += "PunchChapterName='" + System.Security.SecurityElement.Escape(PunchChapterName) + "' ";
			if (PunchChapterContent != null) sRt += "PunchChapterContent='" + System.Security.SecurityElement.Escape(PunchChapterContent) + "' ";
			if (PunchChapterPictureFile != null) sRt += "PunchChapterPictureFile='" + System.Security.SecurityElement.Escape(PunchChapterPictureFile) + "' ";
			if (PunchChapterVideoFile != null) sRt += "PunchChapterVideoFile='" + System.Security.SecurityElement.Escape(PunchChapterVideoFile) + "' ";
			sRt +="/>";
			
			// Sections are nested inside this chapter element under an AcuPunchSectionList
			// wrapper, with iOne and iHead passed down unchanged.
			if(aAcuPunchSection != null) sRt += aAcuPunchSection.ToXML(iOne, "AcuPunchSectionList", iHead);
			sRt += "</ACAcuPunchChapter> ";
			
			// Siblings come after this chapter's closing tag but before the closing sTag, so one
			// wrapper holds the whole chain.
			if(iOne == 0 && next != null) sRt += " " + next.ToXML(iOne, "", iHead);
			
			if(sTag != "" && sTag != null)
			{
				sRt += "</" + sTag + "> ";
			}
			return sRt;
		}


		/// <summary>
		/// Inserts every node in the chain through AcuPunchChapterAdd, whatever its current IDX,
		/// and stores the returned key on the node. When fChild is true, each node's sections are
		/// saved through their EditDB; fCheckName is only passed on to that call. Returns the first
		/// positive key produced, or the last key returned if none was positive.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int iR = 0;
			int iRt = 0;
			string mysql = "";

			ACAcuPunchChapter acum = this;
			// The head's parent key is read once before the loop, so every sibling is written
			// under the same parent even if its own XParent_IDX differed.
			int mypar = XParent_IDX;
			while(acum != null)
			{
				acum.XParent_IDX = mypar;

				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand cmd = new SqlCommand("AcuPunchChapterAdd", conn);
				cmd.CommandType = CommandType.StoredProcedure;
				// The procedure's return code is read back as the new row's key once the command
				// has run.
				SqlParameter p_Ret = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				p_Ret.Direction = ParameterDirection.ReturnValue ;
				cmd.Parameters.Add(p_Ret);

				// Forcing "" here means these two columns are written as empty strings rather than
				// NULL.
				if(string.IsNullOrEmpty(acum.XParent_TBL)) acum.XParent_TBL = "";
				if(string.IsNullOrEmpty(acum.XParent_OBJ)) acum.XParent_OBJ = "";
				SqlParameter p_XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
					p_XSource_IDX.Value = acum.XSource_IDX;
					cmd.Parameters.Add(p_XSource_IDX);
				SqlParameter p_XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
					p_XParent_IDX.Value = acum.XParent_IDX;
					cmd.Parameters.Add(p_XParent_IDX);
				SqlParameter p_XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
					if(acum.XParent_TBL == null) p_XParent_TBL.Value = DBNull.Value;
					else p_XParent_TBL.Value = acum.XParent_TBL;
					cmd.Parameters.Add(p_XParent_TBL);
				SqlParameter p_XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
					if(acum.XParent_OBJ == null) p_XParent_OBJ.Value = DBNull.Value;
					else p_XParent_OBJ.Value = acum.XParent_OBJ;
					cmd.Parameters.Add(p_XParent_OBJ);
				SqlParameter p_XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
					if(acum.XCreateTime == null) p_XCreateTime.Value = DBNull.Value;
					else p_XCreateTime.Value = acum.XCreateTime;
					cmd.Parameters.Add(p_XCreateTime);
				SqlParameter p_XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
					if(acum.XTime == null) p_XTime.Value = DBNull.Value;
					else p_XTime.Value = acum.XTime;
					cmd.Parameters.Add(p_XTime);
				SqlParameter p_XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
					if(acum.XOwner == null) p_XOwner.Value = DBNull.Value;
					else p_XOwner.Value = acum.XOwner;
					cmd.Parameters.Add(p_XOwner);
				SqlParameter p_XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
					p_XReadPrvg.Value = acum.XReadPrvg;
					cmd.Parameters.Add(p_XReadPrvg);
				SqlParameter p_XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
					p_XWritePrvg.Value = acum.XWritePrvg;
					cmd.Parameters.Add(p_XWritePrvg);
				SqlParameter p_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
					p_XCurrent.Value = acum.XCurrent;
					cmd.Parameters.Add(p_XCurrent);
				SqlParameter p_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
					p_XStatus.Value = acum.XStatus;
					cmd.Parameters.Add(p_XStatus);
				// Declared sizes: PunchChapter 32 characters, name 128, and each file path 1024.
				SqlParameter p_PunchChapter = new SqlParameter("@PunchChapter", SqlDbType.NVarChar, 32);
					if(acum.PunchChapter == null) p_PunchChapter.Value = DBNull.Value;
					else p_PunchChapter.Value = acum.PunchChapter;
					cmd.Parameters.Add(p_PunchChapter);
				SqlParameter p_PunchChapterName = new SqlParameter("@PunchChapterName", SqlDbType.NVarChar, 128);
					if(acum.PunchChapterName == null) p_PunchChapterName.Value = DBNull.Value;
					else p_PunchChapterName.Value = acum.PunchChapterName;
					cmd.Parameters.Add(p_PunchChapterName);
				SqlParameter p_PunchChapterContent = new SqlParameter("@PunchChapterContent", SqlDbType.NText);
					if(acum.PunchChapterContent == null) p_PunchChapterContent.Value = DBNull.Value;
					else p_PunchChapterContent.Value = acum.PunchChapterContent;
					cmd.Parameters.Add(p_PunchChapterContent);
				SqlParameter p_PunchChapterPictureFile = new SqlParameter("@PunchChapterPictureFile", SqlDbType.NVarChar, 1024);
					if(acum.PunchChapterPictureFile == null) p_PunchChapterPictureFile.Value = DBNull.Value;
					else p_PunchChapterPictureFile.Value = acum.PunchChapterPictureFile;
					cmd.Parameters.Add(p_PunchChapterPictureFile);
				SqlParameter p_PunchChapterVideoFile = new SqlParameter("@PunchChapterVideoFile", SqlDbType.NVarChar, 1024);
					if(acum.PunchChapterVideoFile == null) p_PunchChapterVideoFile.Value = DBNull.Value;
					else p_PunchChapterVideoFile.Value = acum.PunchChapterVideoFile;
					cmd.Parameters.Add(p_PunchChapterVideoFile);
				// Each node opens and closes its own connection, so a chain of n nodes costs n
				// round trips plus those made by the section saves.
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
				iR = (int)p_Ret.Value;
				acum.IDX = iR;
				if(fChild)
				{
					
					if(acum.aAcuPunchSection != null)
					{

						// The section chain's parent key is set to the key just returned, so the
						// children are written under the row that was just inserted.
						acum.aAcuPunchSection.XParent_IDX = iR;
						acum.aAcuPunchSection.EditDB(connStr, fChild, fCheckName);
					}
				}

				// Keeps the first positive key. For example, returns of 0, 7 and 9 give 0, then 7,
				// and 7 stays; returns of 5 and 8 give 5.
				if(iRt <= 0) iRt = iR;
				acum = acum.next;
			}
			return iRt;
		}

		/// <summary>
		/// Asks AcuPunchChapterCopy to copy row iIDX with the given XCurrent and XStatus, and
		/// returns the procedure's return code. A key of 0 or less returns 0 without touching the
		/// database. This instance's fields are not used or changed.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if(iIDX <= 0) return 0;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand("AcuPunchChapterCopy", conn);
			cmd.CommandType = CommandType.StoredProcedure;
			SqlParameter p_Ret = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			p_Ret.Direction = ParameterDirection.ReturnValue ;
			cmd.Parameters.Add(p_Ret);

			SqlParameter p_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				p_IDX.Value = iIDX;
				cmd.Parameters.Add(p_IDX);
				
			SqlParameter p_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				p_XCurrent.Value = iCurrent;
				cmd.Parameters.Add(p_XCurrent);
			SqlParameter p_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				p_XStatus.Value = iStatus;
				cmd.Parameters.Add(p_XStatus);
			conn.Open();
			cmd.ExecuteNonQuery();
			int iR = (int)p_Ret.Value;
			conn.Close();

			return iR;

		}


		/// <summary>
		/// Looks for a current row with ap's name and source, and with ap's parent when that is
		/// positive, and returns its key, or -1 when none is found. The search fills a fresh
		/// instance whose IDX starts at 0, so no match leaves 0 and gives -1, and this chain is
		/// never changed. With several matches, the first row read wins. The lookup loads the
		/// match's full section tree.
		/// </summary>
		public int CheckNameDB(string connStr,  ACAcuPunchChapter ap)
		{
			ACAcuPunchChapter acum = new ACAcuPunchChapter();
			acum.FindByPunchChapterName(connStr, ap.PunchChapterName,ap.XSource_IDX,ap.XParent_IDX);

			if(acum.IDX > 0) return acum.IDX; 


			return -1;
		}

		/// <summary>
		/// Saves each node in the chain. Nodes with a positive IDX go to AcuPunchChapterEdit and
		/// the others to AcuPunchChapterAdd, and the returned code becomes the node's IDX. With
		/// fCheckName, the key comes from a name lookup instead of the node, so a node matching an
		/// existing row updates it, and any other node is inserted even if it had a key. Returns
		/// the first positive key, as AddDB does.
		/// </summary>
		public int EditDB(string connStr,  bool fChild, bool fCheckName)
		{
			ACAcuPunchChapter acum = this;
			int iR = 0;
			int iRt = 0;
			string mysql = "";
			
			int mypar = XParent_IDX;
			while(acum != null)
			{
				acum.XParent_IDX = mypar;
				// Overwrites IDX with the lookup result: a matching row's key, or -1, which sends
				// this node to the add procedure.
				if(fCheckName) acum.IDX = CheckNameDB(connStr, acum);

				SqlConnection conn = new SqlConnection(connStr);
				SqlConnection conn2 = new SqlConnection(connStr);

				// The procedure is chosen per node, so one chain can mix inserts and updates.
				mysql = "AcuPunchChapterAdd";
				if(acum.IDX > 0) mysql = "AcuPunchChapterEdit";

				SqlCommand cmd = new SqlCommand(mysql, conn2);
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter p_Ret = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				p_Ret.Direction = ParameterDirection.ReturnValue ;
				cmd.Parameters.Add(p_Ret);

				if(string.IsNullOrEmpty(acum.XParent_TBL)) acum.XParent_TBL = "";
				if(string.IsNullOrEmpty(acum.XParent_OBJ)) acum.XParent_OBJ = "";
				SqlParameter p_XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
					p_XSource_IDX.Value = acum.XSource_IDX;
					cmd.Parameters.Add(p_XSource_IDX);
				SqlParameter p_XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
					p_XParent_IDX.Value = acum.XParent_IDX;
					cmd.Parameters.Add(p_XParent_IDX);
				SqlParameter p_XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
					if(acum.XParent_TBL == null) p_XParent_TBL.Value = DBNull.Value;
					else p_XParent_TBL.Value = acum.XParent_TBL;
					cmd.Parameters.Add(p_XParent_TBL);
				SqlParameter p_XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
					if(acum.XParent_OBJ == null) p_XParent_OBJ.Value = DBNull.Value;
					else p_XParent_OBJ.Value = acum.XParent_OBJ;
					cmd.Parameters.Add(p_XParent_OBJ);
				SqlParameter p_XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
					if(acum.XCreateTime == null) p_XCreateTime.Value = DBNull.Value;
					else p_XCreateTime.Value = acum.XCreateTime;
					cmd.Parameters.Add(p_XCreateTime);
				SqlParameter p_XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
					if(acum.XTime == null) p_XTime.Value = DBNull.Value;
					else p_XTime.Value = acum.XTime;
					cmd.Parameters.Add(p_XTime);
				SqlParameter p_XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
					if(acum.XOwner == null) p_XOwner.Value = DBNull.Value;
					else p_XOwner.Value = acum.XOwner;
					cmd.Parameters.Add(p_XOwner);
				SqlParameter p_XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
					p_XReadPrvg.Value = acum.XReadPrvg;
					cmd.Parameters.Add(p_XReadPrvg);
				SqlParameter p_XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
					p_XWritePrvg.Value = acum.XWritePrvg;
					cmd.Parameters.Add(p_XWritePrvg);
				SqlParameter p_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
					p_XCurrent.Value = acum.XCurrent;
					cmd.Parameters.Add(p_XCurrent);
				SqlParameter p_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
					p_XStatus.Value = acum.XStatus;
					cmd.Parameters.Add(p_XStatus);
				SqlParameter p_PunchChapter = new SqlParameter("@PunchChapter", SqlDbType.NVarChar, 32);
					if(acum.PunchChapter == null) p_PunchChapter.Value = DBNull.Value;
					else p_PunchChapter.Value = acum.PunchChapter;
					cmd.Parameters.Add(p_PunchChapter);
				SqlParameter p_PunchChapterName = new SqlParameter("@PunchChapterName", SqlDbType.NVarChar, 128);
					if(acum.PunchChapterName == null) p_PunchChapterName.Value = DBNull.Value;
					else p_PunchChapterName.Value = acum.PunchChapterName;
					cmd.Parameters.Add(p_PunchChapterName);
				SqlParameter p_PunchChapterContent = new SqlParameter("@PunchChapterContent", SqlDbType.NText);
					if(acum.PunchChapterContent == null) p_PunchChapterContent.Value = DBNull.Value;
					else p_PunchChapterContent.Value = acum.PunchChapterContent;
					cmd.Parameters.Add(p_PunchChapterContent);
				SqlParameter p_PunchChapterPictureFile = new SqlParameter("@PunchChapterPictureFile", SqlDbType.NVarChar, 1024);
					if(acum.PunchChapterPictureFile == null) p_PunchChapterPictureFile.Value = DBNull.Value;
					else p_PunchChapterPictureFile.Value = acum.PunchChapterPictureFile;
					cmd.Parameters.Add(p_PunchChapterPictureFile);
				SqlParameter p_PunchChapterVideoFile = new SqlParameter("@PunchChapterVideoFile", SqlDbType.NVarChar, 1024);
					if(acum.PunchChapterVideoFile == null) p_PunchChapterVideoFile.Value = DBNull.Value;
					else p_PunchChapterVideoFile.Value = acum.PunchChapterVideoFile;
					cmd.Parameters.Add(p_PunchChapterVideoFile);
				// Only the edit call gets the @IDX parameter; the add call is sent without a key.
				if(acum.IDX > 0)
				{
					SqlParameter p_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
					p_IDX.Value = acum.IDX;
					cmd.Parameters.Add(p_IDX);
				}
				conn2.Open();
				cmd.ExecuteNonQuery();
				conn2.Close();
				// For both procedures the return code is taken as the node's key. Sections receive
				// it as their parent key before it is stored on the node.
				iR = (int)p_Ret.Value;
				if(fChild)
				{
					
					if(acum.aAcuPunchSection != null) { acum.aAcuPunchSection.XParent_IDX = iR; acum.aAcuPunchSection.EditDB(connStr, fChild, fCheckName); }
				}

				if(iRt <= 0) iRt = iR;
				acum.IDX = iR;
				acum = acum.next;
			}
			// Logs the procedure chosen for the last node, the head's name and the key returned by
			// the method.
			Console.WriteLine("ACAcuPunchChapter {0} {1}  => {2}",mysql, PunchChapterName, iRt);
			return iRt;
		}

		/// <summary>
		/// Walks the chain. When fChild is true, it deletes each node's sections first and then
		/// calls AcuPunchChapterDelete with the node's IDX. Returns 1 after the tail, or 0 at the
		/// first node without a key.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
				
			ACAcuPunchChapter acum = this;
			while(acum != null)
			{				
				if(fChild) 
				{
					if(acum.aAcuPunchSection != null) { acum.aAcuPunchSection.DeleteDB(connStr, fChild); }
				}

				// Nodes before this one are already deleted and nodes after it are left alone.
				// With fChild, this node's sections were already processed above.
				if(acum.IDX <= 0) return 0;

				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand cmd = new SqlCommand("AcuPunchChapterDelete", conn);
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter p_Ret = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				p_Ret.Direction = ParameterDirection.ReturnValue ;
				cmd.Parameters.Add(p_Ret);

				SqlParameter p_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
					p_IDX.Value = acum.IDX;
					cmd.Parameters.Add(p_IDX);
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();

				acum = acum.next;

			}
			return 1;			
		}

		/// <summary>
		/// Returns the key followed by " : " and each non-null code and name of the matching
		/// current row. For example, 12 with code "A1" and name "Foo" gives "12 : A1 : Foo". If
		/// there is no current row, only "12" is returned.
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string sRt = iID.ToString();
			if (null == sRt)
            {
				sRt = "";
            }
			// The key is an int, so concatenating it into the query text produces only digits.
			string mysql = "SELECT PunchChapter,PunchChapterName FROM AcuPunchChapter WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(mysql, conn);

			conn.Open();
			SqlDataReader reader = cmd.ExecuteReader();
			while (reader.Read()) 
			{				
				if (!reader.IsDBNull(0)) sRt += " : " + reader.GetString(0);
				if (!reader.IsDBNull(1)) sRt += " : " + reader.GetString(1);				
			}
			reader.Close();
			conn.Close();
			return sRt;
		}

		/// <summary>
		/// Loads the row with key iID, whatever its XCurrent, into this instance, with sections
		/// down to maxLevel. Always returns 1; if no row is found, this instance is left unchanged.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string mysql = "SELECT * FROM AcuPunchChapter WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Selects the requested row plus every other row that shares its XParent_IDX, with no
		/// XCurrent filter on either part, and loads them as one chain.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string mysql = "SELECT * FROM AcuPunchChapter WHERE IDX=" + iID.ToString();
			mysql += " UNION ALL SELECT * FROM AcuPunchChapter WHERE XPARENT_IDX IN ";
			mysql += " (SELECT XPARENT_IDX FROM AcuPunchChapter WHERE IDX=" + iID.ToString() + ")";
			mysql += " AND IDX != " + iID.ToString();
			GetDBbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads every current row under parent key iPar as a chain headed by this instance.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string mysql = "SELECT * from AcuPunchChapter where XParent_IDX = " + iPar.ToString();
			mysql += " AND XCurrent = 1";
			GetDBbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Core full loader. The first row fills this instance, each later row fills a new node
		/// linked to the previous one through next, and ordinals 0 to 16 follow the table's column
		/// order, so the query must return all columns in that order. Null columns leave a field as
		/// it was: on this instance the old value survives, and on new nodes the constructor
		/// defaults remain. An empty result leaves this instance, including next, unchanged. Always
		/// returns 1.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			ACAcuPunchChapter acum;
			ACAcuPunchChapter acum_b = null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader reader = cmd.ExecuteReader();
			int iC = 0;
			while (reader.Read()) 
			{
				// Reusing this for the first row makes the caller's reference the head of the
				// loaded chain.
				if(iC == 0) acum = this;
				else acum = new ACAcuPunchChapter();
				iC++;
				if(acum_b != null) acum_b.next = acum;

				if (!reader.IsDBNull(0)) acum.IDX = reader.GetInt32(0);
				if (!reader.IsDBNull(1)) acum.XSource_IDX = reader.GetInt32(1);
				if (!reader.IsDBNull(2)) acum.XParent_IDX = reader.GetInt32(2);
				if (!reader.IsDBNull(3)) acum.XParent_TBL = reader.GetString(3);
				if (!reader.IsDBNull(4)) acum.XParent_OBJ = reader.GetString(4);
				if (!reader.IsDBNull(5)) acum.XCreateTime = reader.GetDateTime(5);
				if (!reader.IsDBNull(6)) acum.XTime = reader.GetDateTime(6);
				if (!reader.IsDBNull(7)) acum.XOwner = reader.GetString(7);
				if (!reader.IsDBNull(8)) acum.XReadPrvg = reader.GetInt32(8);
				if (!reader.IsDBNull(9)) acum.XWritePrvg = reader.GetInt32(9);
				if (!reader.IsDBNull(10)) acum.XCurrent = reader.GetInt32(10);
				if (!reader.IsDBNull(11)) acum.XStatus = reader.GetInt32(11);
				if (!reader.IsDBNull(12)) acum.PunchChapter = reader.GetString(12);
				if (!reader.IsDBNull(13)) acum.PunchChapterName = reader.GetString(13);
				if (!reader.IsDBNull(14)) acum.PunchChapterContent = reader.GetString(14);
				if (!reader.IsDBNull(15)) acum.PunchChapterPictureFile = reader.GetString(15);
				if (!reader.IsDBNull(16)) acum.PunchChapterVideoFile = reader.GetString(16);
				// A negative maxLevel means no limit. For example, cLevel 0 with maxLevel 1 gives
				// 1 < 1, so no sections are loaded; with maxLevel 2 the sections are loaded at
				// level 1.
				if(maxLevel < 0 || cLevel + 1 < maxLevel) 
				{
					acum.aAcuPunchSection = new ACAcuPunchSection();
					// The section load opens its own connection while this reader is still open,
					// once for each row read.
					acum.aAcuPunchSection.GetDBbyPar(connStr, acum.IDX, cLevel + 1, maxLevel);
				}
				acum_b = acum;
			}
			reader.Close();
			conn.Close();
			return 1;
		}

		/// <summary>
		/// The 13 header columns: metadata plus PunchChapterName, without PunchChapter, content or
		/// file paths. GetDBHeadbySql reads them by these positions.
		/// </summary>
		public string GetDBHeadFields()
		{
			return("AcuPunchChapter.IDX,AcuPunchChapter.XSource_IDX,AcuPunchChapter.XParent_IDX,AcuPunchChapter.XParent_TBL,AcuPunchChapter.XParent_OBJ,AcuPunchChapter.XCreateTime,AcuPunchChapter.XTime,AcuPunchChapter.XOwner,AcuPunchChapter.XReadPrvg,AcuPunchChapter.XWritePrvg,AcuPunchChapter.XCurrent,AcuPunchChapter.XStatus,AcuPunchChapter.PunchChapterName");
		}

		/// <summary>
		/// Header-only version of GetDB for the row with key iID.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			string mysql = "SELECT AcuPunchChapter.IDX,AcuPunchChapter.XSource_IDX,AcuPunchChapter.XParent_IDX,AcuPunchChapter.XParent_TBL,AcuPunchChapter.XParent_OBJ,AcuPunchChapter.XCreateTime,AcuPunchChapter.XTime,AcuPunchChapter.XOwner,AcuPunchChapter.XReadPrvg,AcuPunchChapter.XWritePrvg,AcuPunchChapter.XCurrent,AcuPunchChapter.XStatus,AcuPunchChapter.PunchChapterName FROM AcuPunchChapter WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}		

		/// <summary>
		/// Header-only load of all current rows under parent key iPar.
		/// </summary>
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string mysql = "SELECT AcuPunchChapter.IDX,AcuPunchChapter.XSource_IDX,AcuPunchChapter.XParent_IDX,AcuPunchChapter.XParent_TBL,AcuPunchChapter.XParent_OBJ,AcuPunchChapter.XCreateTime,AcuPunchChapter.XTime,AcuPunchChapter.XOwner,AcuPunchChapter.XReadPrvg,AcuPunchChapter.XWritePrvg,AcuPunchChapter.XCurrent,AcuPunchChapter.XStatus,AcuPunchChapter.PunchChapterName from AcuPunchChapter where XParent_IDX = " + iPar.ToString();
			mysql += " AND XCurrent = 1";
			GetDBHeadbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}		

		/// <summary>
		/// sFilter is placed right after the FROM clause and " AND AcuPunchChapter.XCurrent = 1" is
		/// appended to it, so a non-empty filter must start with its own WHERE. For example, "WHERE
		/// AcuPunchChapter.XSource_IDX = 3" becomes "... WHERE AcuPunchChapter.XSource_IDX = 3 AND
		/// AcuPunchChapter.XCurrent = 1". An empty filter gives just the XCurrent condition.
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string mysql = "SELECT AcuPunchChapter.IDX,AcuPunchChapter.XSource_IDX,AcuPunchChapter.XParent_IDX,AcuPunchChapter.XParent_TBL,AcuPunchChapter.XParent_OBJ,AcuPunchChapter.XCreateTime,AcuPunchChapter.XTime,AcuPunchChapter.XOwner,AcuPunchChapter.XReadPrvg,AcuPunchChapter.XWritePrvg,AcuPunchChapter.XCurrent,AcuPunchChapter.XStatus,AcuPunchChapter.PunchChapterName from AcuPunchChapter ";
			if(sFilter != null && sFilter != "") mysql += sFilter + " AND AcuPunchChapter.XCurrent = 1";
			else mysql += " WHERE AcuPunchChapter.XCurrent = 1";
			GetDBHeadbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}	

		/// <summary>
		/// Same filter rule as GetDBHeadbyFilter, with optional DISTINCT and TOP. For example,
		/// IsDistinct true and nMax 10 give "SELECT  DISTINCT TOP 10 AcuPunchChapter.IDX,..."; nMax
		/// 0 or less adds no limit.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string mysql = "SELECT ";
			if (IsDistinct) mysql += " DISTINCT";
			if (nMax > 0) mysql += " TOP " + nMax.ToString();
			mysql += " AcuPunchChapter.IDX,AcuPunchChapter.XSource_IDX,AcuPunchChapter.XParent_IDX,AcuPunchChapter.XParent_TBL,AcuPunchChapter.XParent_OBJ,AcuPunchChapter.XCreateTime,AcuPunchChapter.XTime,AcuPunchChapter.XOwner,AcuPunchChapter.XReadPrvg,AcuPunchChapter.XWritePrvg,AcuPunchChapter.XCurrent,AcuPunchChapter.XStatus,AcuPunchChapter.PunchChapterName from AcuPunchChapter ";
			if(sFilter != null && sFilter != "") mysql += sFilter + " AND AcuPunchChapter.XCurrent = 1";
			else mysql += " WHERE AcuPunchChapter.XCurrent = 1";
			GetDBHeadbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}	

		/// <summary>
		/// The caller writes the query with a $HEADFIELDS token, such as "SELECT $HEADFIELDS FROM
		/// AcuPunchChapter WHERE ...", and the token is replaced by the header column list, so the
		/// columns arrive in the order GetDBHeadbySql reads them.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string mysql = sQuery.Replace("$HEADFIELDS", "AcuPunchChapter.IDX,AcuPunchChapter.XSource_IDX,AcuPunchChapter.XParent_IDX,AcuPunchChapter.XParent_TBL,AcuPunchChapter.XParent_OBJ,AcuPunchChapter.XCreateTime,AcuPunchChapter.XTime,AcuPunchChapter.XOwner,AcuPunchChapter.XReadPrvg,AcuPunchChapter.XWritePrvg,AcuPunchChapter.XCurrent,AcuPunchChapter.XStatus,AcuPunchChapter.PunchChapterName");
			GetDBHeadbySql(connStr, mysql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Header loader: builds the same chain as GetDBbySql from the 13 header columns, with
		/// PunchChapterName at ordinal 12, and loads section headers instead of full sections.
		/// Fields not selected keep earlier values on this instance and defaults on new nodes.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			ACAcuPunchChapter acum;
			ACAcuPunchChapter acum_b = null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader reader = cmd.ExecuteReader();
			int iC = 0;
			while (reader.Read()) 
			{
				if(iC == 0) acum = this;
				else acum = new ACAcuPunchChapter();
				iC++;
				if(acum_b != null) acum_b.next = acum;

				if (!reader.IsDBNull(0)) acum.IDX = reader.GetInt32(0);
				if (!reader.IsDBNull(1)) acum.XSource_IDX = reader.GetInt32(1);
				if (!reader.IsDBNull(2)) acum.XParent_IDX = reader.GetInt32(2);
				if (!reader.IsDBNull(3)) acum.XParent_TBL = reader.GetString(3);
				if (!reader.IsDBNull(4)) acum.XParent_OBJ = reader.GetString(4);
				if (!reader.IsDBNull(5)) acum.XCreateTime = reader.GetDateTime(5);
				if (!reader.IsDBNull(6)) acum.XTime = reader.GetDateTime(6);
				if (!reader.IsDBNull(7)) acum.XOwner = reader.GetString(7);
				if (!reader.IsDBNull(8)) acum.XReadPrvg = reader.GetInt32(8);
				if (!reader.IsDBNull(9)) acum.XWritePrvg = reader.GetInt32(9);
				if (!reader.IsDBNull(10)) acum.XCurrent = reader.GetInt32(10);
				// The stored status plus HeaderOnly marks the node as partly loaded.
				if (!reader.IsDBNull(11)) acum.XStatus = reader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
				if (!reader.IsDBNull(12)) acum.PunchChapterName = reader.GetString(12);
				if(maxLevel < 0 || cLevel + 1 < maxLevel) 
				{
					acum.aAcuPunchSection = new ACAcuPunchSection();
					acum.aAcuPunchSection.GetDBHeadbyPar(connStr, acum.IDX, cLevel + 1, maxLevel);
				}
				acum_b = acum;
			}
			reader.Close();
			conn.Close();
			return 1;
		}

		/// <summary>
		/// Same as the header loader above, but it also adds every node, starting with this
		/// instance, to aList in read order. aList must not be null when any row is returned.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			ACAcuPunchChapter acum;
			ACAcuPunchChapter acum_b = null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader reader = cmd.ExecuteReader();
			int iC = 0;
			while (reader.Read()) 
			{
				if(iC == 0) acum = this;
				else acum = new ACAcuPunchChapter();
				iC++;
				if(acum_b != null) acum_b.next = acum;

				if (!reader.IsDBNull(0)) acum.IDX = reader.GetInt32(0);
				if (!reader.IsDBNull(1)) acum.XSource_IDX = reader.GetInt32(1);
				if (!reader.IsDBNull(2)) acum.XParent_IDX = reader.GetInt32(2);
				if (!reader.IsDBNull(3)) acum.XParent_TBL = reader.GetString(3);
				if (!reader.IsDBNull(4)) acum.XParent_OBJ = reader.GetString(4);
				if (!reader.IsDBNull(5)) acum.XCreateTime = reader.GetDateTime(5);
				if (!reader.IsDBNull(6)) acum.XTime = reader.GetDateTime(6);
				if (!reader.IsDBNull(7)) acum.XOwner = reader.GetString(7);
				if (!reader.IsDBNull(8)) acum.XReadPrvg = reader.GetInt32(8);
				if (!reader.IsDBNull(9)) acum.XWritePrvg = reader.GetInt32(9);
				if (!reader.IsDBNull(10)) acum.XCurrent = reader.GetInt32(10);
				if (!reader.IsDBNull(11)) acum.XStatus = reader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
				if (!reader.IsDBNull(12)) acum.PunchChapterName = reader.GetString(12);
				if(maxLevel < 0 || cLevel + 1 < maxLevel) 
				{
					acum.aAcuPunchSection = new ACAcuPunchSection();
					acum.aAcuPunchSection.GetDBHeadbyPar(connStr, acum.IDX, cLevel + 1, maxLevel);
				}
				// Added after its sections are loaded, so list entries are complete nodes.
				aList.Add(acum);
				acum_b = acum;
			}
			reader.Close();
			conn.Close();
			return 1;
		}

		/// <summary>
		/// Full-row counterpart of the list overload above. It reads the same 17 ordinals as
		/// GetDBbySql and adds every node, starting with this instance, to aList.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			ACAcuPunchChapter acum;
			ACAcuPunchChapter acum_b = null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader reader = cmd.ExecuteReader();
			int iC = 0;
			while (reader.Read()) 
			{
				if(iC == 0) acum = this;
				else acum = new ACAcuPunchChapter();
				iC++;
				if(acum_b != null) acum_b.next = acum;

				if (!reader.IsDBNull(0)) acum.IDX = reader.GetInt32(0);
				if (!reader.IsDBNull(1)) acum.XSource_IDX = reader.GetInt32(1);
				if (!reader.IsDBNull(2)) acum.XParent_IDX = reader.GetInt32(2);
				if (!reader.IsDBNull(3)) acum.XParent_TBL = reader.GetString(3);
				if (!reader.IsDBNull(4)) acum.XParent_OBJ = reader.GetString(4);
				if (!reader.IsDBNull(5)) acum.XCreateTime = reader.GetDateTime(5);
				if (!reader.IsDBNull(6)) acum.XTime = reader.GetDateTime(6);
				if (!reader.IsDBNull(7)) acum.XOwner = reader.GetString(7);
				if (!reader.IsDBNull(8)) acum.XReadPrvg = reader.GetInt32(8);
				if (!reader.IsDBNull(9)) acum.XWritePrvg = reader.GetInt32(9);
				if (!reader.IsDBNull(10)) acum.XCurrent = reader.GetInt32(10);
				if (!reader.IsDBNull(11)) acum.XStatus = reader.GetInt32(11);
				if (!reader.IsDBNull(12)) acum.PunchChapter = reader.GetString(12);
				if (!reader.IsDBNull(13)) acum.PunchChapterName = reader.GetString(13);
				if (!reader.IsDBNull(14)) acum.PunchChapterContent = reader.GetString(14);
				if (!reader.IsDBNull(15)) acum.PunchChapterPictureFile = reader.GetString(15);
				if (!reader.IsDBNull(16)) acum.PunchChapterVideoFile = reader.GetString(16);
				if(maxLevel < 0 || cLevel + 1 < maxLevel) 
				{
					acum.aAcuPunchSection = new ACAcuPunchSection();
					acum.aAcuPunchSection.GetDBbyPar(connStr, acum.IDX, cLevel + 1, maxLevel);
				}
				aList.Add(acum);
				acum_b = acum;
			}
			reader.Close();
			conn.Close();
			return 1;
		}

		/// <summary>
		/// Adds to aList the key of every current row with this name and source, in read order,
		/// without changing this instance. The name is bound as a parameter, and a null name is
		/// searched as "".
		/// </summary>
		public void FindByPunchChapterName(string connStr, string sValue, int iSource, ArrayList aList)
		{
			string mysql = "SELECT IDX from AcuPunchChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND PunchChapterName = @PunchChapterName";
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(mysql, conn);
			SqlParameter p_PunchChapterName = new SqlParameter("@PunchChapterName", SqlDbType.NVarChar, 128);
				p_PunchChapterName.Value = sValue ?? "";
				cmd.Parameters.Add(p_PunchChapterName);

			conn.Open();
			SqlDataReader reader = cmd.ExecuteReader();
			while (reader.Read()) 
			{
				if (!reader.IsDBNull(0)) aList.Add(reader.GetInt32(0));
			}
			reader.Close();
			conn.Close();
		}

		/// <summary>
		/// Loads into this instance the current rows with this name and source, plus this parent
		/// when iParent is positive, each with its full section tree (maxLevel -1). No match leaves
		/// this instance unchanged, including its IDX.
		/// </summary>
		public void FindByPunchChapterName(string connStr, string sValue, int iSource, int iParent)
		{
			string mysql = "SELECT * from AcuPunchChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString();
			if(iParent > 0) mysql += string.Format(" AND XParent_IDX=" + iParent.ToString());
			// Single quotes in the name are doubled and the literal gets the N prefix for Unicode,
			// so "a'b" becomes N'a''b'; null is searched as "".
			mysql += " AND PunchChapterName = N'" + (sValue ?? "").Replace("'", "''") + "'";
			GetDBbySql(connStr, mysql, 0, -1);
		}



		/// <summary>
		/// Returns the tail node; since the walk starts at this, the result is never null.
		/// </summary>
		public ACAcuPunchChapter GetLast()
		{
			ACAcuPunchChapter acum = this;
			while(acum != null)
			{
				if(acum.next == null) return acum;
				acum = acum.next;
			}
			return null;
		}


		/// <summary>
		/// Copies bp's chain into this instance and as many new nodes as needed. IDX is not copied,
		/// so the head keeps its own key and every new node has 0, which EditDB treats as an
		/// insert. The sections of each source node are copied into a new section object; when a
		/// source node has none, the target keeps the sections it already had. Returns 0 for null
		/// bp, otherwise 1.
		/// </summary>
		public int XCopy(ACAcuPunchChapter bp)
		{									
			if(bp == null) return 0;

			int iC = 0;
			ACAcuPunchChapter acum_b = null;
			ACAcuPunchChapter acum = this;
			ACAcuPunchChapter acum0 = acum;

			ACAcuPunchChapter acum1 = bp;
			while(acum1 != null)
			{   
				// From the second source node on, a new node is linked after the previous one.
				// With a single source node, this instance's existing next is left as it was.
				if(iC > 0)
				{
					acum = new ACAcuPunchChapter();
					acum_b.next = acum;
				}
				iC++;

		        acum.XSource_IDX = acum1.XSource_IDX;
		        acum.XParent_IDX = acum1.XParent_IDX;
		        acum.XParent_TBL = acum1.XParent_TBL;
		        acum.XParent_OBJ = acum1.XParent_OBJ;
		        acum.XCreateTime = acum1.XCreateTime;
		        acum.XTime = acum1.XTime;
		        acum.XOwner = acum1.XOwner;
		        acum.XReadPrvg = acum1.XReadPrvg;
		        acum.XWritePrvg = acum1.XWritePrvg;
		        acum.XCurrent = acum1.XCurrent;
		        acum.XStatus = acum1.XStatus;
		        acum.PunchChapter = acum1.PunchChapter;
		        acum.PunchChapterName = acum1.PunchChapterName;
		        acum.PunchChapterContent = acum1.PunchChapterContent;
		        acum.PunchChapterPictureFile = acum1.PunchChapterPictureFile;
		        acum.PunchChapterVideoFile = acum1.PunchChapterVideoFile;


				if (acum1.aAcuPunchSection != null)
				{
					acum.aAcuPunchSection = new ACAcuPunchSection();
					acum.aAcuPunchSection.XCopy(acum1.aAcuPunchSection);
				}

				acum_b = acum;
				acum1 = acum1.next;
			}
			return 1;

		}

		/// <summary>
		/// Renders the chain as indented text lines: nind sets the number of leading spaces, and
		/// iopt &gt; 0 adds the metadata lines. Sections are indented two spaces deeper. Siblings
		/// follow after a blank line, because each line already ends in "\r\n". A node with IDX 0
		/// or less returns "", which also drops any siblings after it.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string aa = "";
			if(IDX <= 0) return aa;

			string sind = "";
			for(int i=0; i<nind; i++) sind += " ";

			// For example, nind 2 and IDX 7 give "  *IDX: 7".
			aa += sind + "*IDX: " + IDX.ToString() + "\r\n";
			if(iopt > 0)
			{
				aa += sind + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				aa += sind + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				aa += sind + "XParent_TBL: " + XParent_TBL + "\r\n";
				aa += sind + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null) aa += sind + "XCreateTime: " + XCreateTime + "\r\n";
				if (XTime != null) aa += sind + "XTime: " + XTime + "\r\n";
				if (XOwner != null) aa += sind + "XOwner: " + XOwner + "\r\n";
				aa += sind + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				aa += sind + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				aa += sind + "XCurrent: " + XCurrent.ToString() + "\r\n";
				aa += sind + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			aa += sind + "PunchChapter: " + PunchChapter + "\r\n";
			aa += sind + "PunchChapterName: " + PunchChapterName + "\r\n";
			aa += sind + "PunchChapterContent: " + PunchChapterContent + "\r\n";
			aa += sind + "PunchChapterPictureFile: " + PunchChapterPictureFile + "\r\n";
			aa += sind + "PunchChapterVideoFile: " + PunchChapterVideoFile + "\r\n";

			if(aAcuPunchSection != null)
			{
				aa += sind + "AcuPunchSection:" + "\r\n";
				aa += aAcuPunchSection.ToString(nind + 2, iopt);
			}

			if(next != null) aa += "\r\n" + next.ToString(nind, iopt);
			return aa;

		}


		/// <summary>
		/// Renders the chain as HTML paragraphs with class MsoNormal, indented by nind non-breaking
		/// spaces. The key links to "ACAcuPunchChapter:" plus IDX, and every chapter field passes
		/// through WebUtility.HtmlEncode. Sections are indented two steps deeper and siblings
		/// follow at the same depth. Like ToString, it stops at a node without a key.
		/// </summary>
		public string ToHTML(int nind)
		{
			string aa = "";
			if(IDX <= 0) return aa;

			string sind = "";
			for(int i=0; i<nind; i++) sind += "&nbsp;";

             aa += "<P class=\"MsoNormal\"><span>" + sind + "<b>*AcuPunchChapter: </b></span><a href=\"ACAcuPunchChapter:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			aa += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>PunchChapter: </b>" + System.Net.WebUtility.HtmlEncode(PunchChapter) + "</span></P>";
			aa += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>PunchChapterName: </b>" + System.Net.WebUtility.HtmlEncode(PunchChapterName) + "</span></P>";
			aa += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>PunchChapterContent: </b>" + System.Net.WebUtility.HtmlEncode(PunchChapterContent) + "</span></P>";
			aa += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>PunchChapterPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(PunchChapterPictureFile) + "</span></P>";
			aa += "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>PunchChapterVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(PunchChapterVideoFile) + "</span></P>";


			if(aAcuPunchSection != null)
			{
				aa += aAcuPunchSection.ToHTML(nind + 2);
			}

			if(next != null) aa += next.ToHTML(nind);
			return aa;
		}

		/// <summary>
		/// Text form in which the key line carries a tag, for example
		/// "*AcuPunchChapter:&lt;&lt;7@ACAcuPunchChapter:7&gt;&gt;" for IDX 7, followed by the
		/// chapter fields unencoded and two spaces deeper. Sections go two spaces deeper again, and
		/// siblings follow at the same depth.
		/// </summary>
		public string ToTagString(int nind)
		{
			string aa = "";
			if(IDX <= 0) return aa;

			string sind = "";
			for(int i=0; i<nind; i++) sind += " ";

 			aa += sind + "*AcuPunchChapter:<<" + IDX.ToString() + "@ACAcuPunchChapter:" + IDX.ToString() + ">>\r\n";
			aa += sind + "  PunchChapter: " + PunchChapter + "\r\n";
			aa += sind + "  PunchChapterName: " + PunchChapterName + "\r\n";
			aa += sind + "  PunchChapterContent: " + PunchChapterContent + "\r\n";
			aa += sind + "  PunchChapterPictureFile: " + PunchChapterPictureFile + "\r\n";
			aa += sind + "  PunchChapterVideoFile: " + PunchChapterVideoFile + "\r\n";


			if(aAcuPunchSection != null)
			{
				aa += aAcuPunchSection.ToTagString(nind + 2);
			}

			if(next != null) aa += next.ToTagString(nind);
			return aa;
		} 

	}
}
