/*
 * Maps rows of the AcuCureTypePart table onto objects chained through the next field, so any
 * instance is the head of a singly linked list of sibling rows. The readers, such as GetDBbySql,
 * fill this instance from the first row and append new instances for later rows. For each row they
 * also load its ACAcuCureTypeSubPart children by IDX when the cLevel/maxLevel check allows. AddDB,
 * EditDB and DeleteDB walk the same chain and call one stored procedure per node, passing each new
 * key down as the children's XParent_IDX. The ToXML, ToString, ToHTML and ToTagString methods
 * render the chain and its children recursively.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;
namespace Com.Torvilio.Acupuncture
{
	/// <summary>
	/// Row object whose public fields mirror the table columns in reader order; next links siblings
	/// and aAcuCureTypeSubPart holds the head of this node's child chain.
	/// </summary>
	[Serializable]
	public class ACAcuCureTypePart
	{
		/// <summary>
		/// Row key; a value of 0 or less marks an unsaved row, which EditDB sends to the add
		/// procedure and which makes ToString, ToHTML and ToTagString return an empty string.
		/// </summary>
		public int IDX;
		public int XSource_IDX;
		/// <summary>
		/// Key of the parent ACAcuCureTypeSubSection row; AddDB and EditDB copy the head node's
		/// value onto every node of the chain before saving, and GetParentData loads nothing when
		/// it is 0 or less.
		/// </summary>
		public int XParent_IDX;
		/// <summary>
		/// AddDB and EditDB fill this and XParent_OBJ with the subsection table and class names
		/// when they are null or empty.
		/// </summary>
		public string XParent_TBL;
		public string XParent_OBJ;
		/// <summary>
		/// Nullable so the save methods can send DBNull and the renderers can skip an unset time.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		public int XCurrent;
		/// <summary>
		/// The header readers add RecordStatusEnum.HeaderOnly to the stored value, so after a
		/// header load this field holds that sum rather than the column value.
		/// </summary>
		public int XStatus;

		public string CureTypePartSeq; 
		public string CureTypePartName; 
		public string CureTypePartContent; 
		public string CureTypePartPictureFile; 
		public string CureTypePartVideoFile; 
		/// <summary>
		/// Set by the readers only when the level check passes, so null can mean either no children
		/// or children not loaded.
		/// </summary>
		public ACAcuCureTypeSubPart aAcuCureTypeSubPart;
		/// <summary>
		/// Next sibling in the chain; null ends it, and every chain-walking method starts at this
		/// node and follows next.
		/// </summary>
		public ACAcuCureTypePart next;
		/// <summary>
		/// For each node in the chain, strips the links in CureTypePartContent and then sets them
		/// again from aList, then repeats this on the node's child chain; the removal always runs
		/// before the setting on the same field.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList) 
	   {
		   for (ACAcuCureTypePart v = this; v != null; v = v.next)
		   {
				Helper.RemoveLink(ref v.CureTypePartContent);
				Helper.SetLink(ref v.CureTypePartContent, aList);
				if(v.aAcuCureTypeSubPart != null)v.aAcuCureTypeSubPart.ResetLink(aList);	
			}
	   }

		/// <summary>
		/// parent object
		/// </summary>
		public ACAcuCureTypeSubSection aParent = null; 

		/// <summary>
		/// A new object is stamped with the current time for both timestamps, the current user and
		/// privileges from MDGVar, and an active status, so it can go straight to AddDB.
		/// </summary>
		public ACAcuCureTypePart()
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
		/// Applies the same defaults as the constructor to this node only; next, children, IDX and
		/// the content fields are left as they were.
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
		/// /aParent를 가져온다.
		/// </summary>
		/// <param name="connStr">database connection String</param>
		/// <param name="cLevel">current Level</param>
		/// <param name="maxLevel">Max level, if max level == 0; do not get any thing</param>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			// Only a positive parent key triggers a load; otherwise aParent keeps whatever value
			// it had, which may be null.
			if (XParent_IDX > 0)
			{
				// cLevel and maxLevel are passed to the parent's GetDB unchanged.
				aParent = new ACAcuCureTypeSubSection(); aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}

		public string GetParentStr(string connStr)
		{
			// A missing parent key returns an empty string without a query; otherwise the text
			// comes from the subsection's GetDisplayStr.
			if(XParent_IDX <= 0)return "";
			ACAcuCureTypeSubSection dp = new ACAcuCureTypeSubSection(); return dp.GetDisplayStr(connStr, XParent_IDX);
		}

		public String ToXML(int iOne, string sTag, int iHead)
		{
			// Output is built by concatenation: sTag wraps everything, iHead > 0 adds the
			// bookkeeping attributes, and iOne == 0 makes it follow next so the whole chain is
			// emitted.
			string xret = "";

			// A null or empty sTag writes no wrapper; the recursive call for next passes an empty
			// tag so siblings are not wrapped a second time.
			if (sTag != "" && sTag != null)
			{ xret += "<" + sTag + "> "; }

			xret += "<ACAcuCureTypePart> ";
			xret += "<ACAcuCureTypeParttop ";
			// IDX is written even when iHead is 0.
			xret += "IDX='" + IDX.ToString() + "' ";
		if (iHead > 0)
		{
			xret += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
			xret += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
			// These attributes are written without SecurityElement.Escape; only the content fields
			// below pass through it.
			xret += "XParent_TBL='" + XParent_TBL + "' ";
			xret += "XParent_OBJ='" + XParent_OBJ + "' ";
			// A null timestamp is skipped; a set one is formatted by the nullable's ToString,
			// which uses the current culture's date format.
			if (XCreateTime != null)
			{ xret += "XCreateTime='" + XCreateTime.ToString() + "' "; }
			if (XTime != null)
			{ xret += "XTime='" + XTime.ToString() + "' "; }
			if (XOwner != null)
			{ xret += "XOwner='" + XOwner + "' "; }
			xret += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
			xret += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
			xret += "XCurrent='" + XCurrent.ToString() + "' ";
			xret += "XStatus='" + XStatus.ToString() + "' ";
		}
			// Each content field is escaped so quotes, ampersands and angle brackets cannot end
			// the single-quoted attribute; a null field is left out entirely.
			if (CureTypePartSeq != null)xret += "CureTypePartSeq='" + System.Security.SecurityElement.Escape(CureTypePartSeq) + "' ";
	
			if (CureTypePartName != null)xret += "CureTypePartName='" + System.Security.SecurityElement.Escape(CureTypePartName) + "' ";
	
			if (CureTypePartContent != null)xret += "CureTypePartContent='" + System.Security.SecurityElement.Escape(CureTypePartContent) + "' ";
	
			if (CureTypePartPictureFile != null)xret += "CureTypePartPictureFile='" + System.Security.SecurityElement.Escape(CureTypePartPictureFile) + "' ";
	
			if (CureTypePartVideoFile != null)xret += "CureTypePartVideoFile='" + System.Security.SecurityElement.Escape(CureTypePartVideoFile) + "' ";
	
			// The top element closes itself; children are nested after it inside the
			// ACAcuCureTypePart element.
			xret += "/>";
			// Children render as one AcuCureTypeSubPartList element with the same iOne and iHead.
			if (aAcuCureTypeSubPart != null)
			{ xret += aAcuCureTypeSubPart.ToXML(iOne, "AcuCureTypeSubPartList", iHead); }
			xret += "</ACAcuCureTypePart> ";

			// Siblings come after this node's closing tag but before the wrapper closes, so with
			// sTag "List" a three-node chain gives "<List> A B C </List>".
			if (iOne == 0 && next != null)
			{ xret += " " + next.ToXML(iOne, "", iHead); }

			if (sTag != "" && sTag != null)
			{ xret += "</" + sTag + "> "; }

			return xret;
		}

		/// <summary>
		/// Add this and the cycleback part of this.
		/// </summary>
		/// <param name="connStr">connection string</param>
		/// <param name="fChild">if true, add child too.</param>
		/// <param name="fCheckName">if true, check the same name object in db and update the found object.</param>
		/// <returns>IDX</returns>
  		public int AddDB(string connStr, bool fChild, bool fCheckName) 
		{
			// mRet keeps the first positive key returned in the chain and is the result; iRet
			// holds the latest one.
			int iRet = 0;
			int mRet = 0;
			string q = "";
			ACAcuCureTypePart v = this;
			// The head's parent key is captured once and forced onto every node so the whole chain
			// is stored under the same parent.
			int iPar = XParent_IDX;

			for (; v != null; v = v.next)
			{

				v.XParent_IDX = iPar;

			// Each node gets its own connection and command, opened only around ExecuteNonQuery.
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand("AcuCureTypePartAdd",myConnection);

			myCommand.CommandType = CommandType.StoredProcedure;

			// The procedure's return value is read back as the new row key.
			SqlParameter RetParam = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			RetParam.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(RetParam);
		// Default parent table and class names are written back onto the node itself, not only
		// into the parameters.
		if(string.IsNullOrEmpty(v.XParent_TBL))v.XParent_TBL = "AcuCureTypeSubSection";
	
		if(string.IsNullOrEmpty(v.XParent_OBJ))v.XParent_OBJ = "ACAcuCureTypeSubSection";
	

			SqlParameter XSource_IDXParam = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
			XSource_IDXParam.Value = v.XSource_IDX;
			myCommand.Parameters.Add(XSource_IDXParam);
		
			SqlParameter XParent_IDXParam = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
			XParent_IDXParam.Value = v.XParent_IDX;
			myCommand.Parameters.Add(XParent_IDXParam);
		
			SqlParameter XParent_TBLParam = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
			if (v.XParent_TBL == null)XParent_TBLParam.Value = DBNull.Value;
			else XParent_TBLParam.Value = v.XParent_TBL;
			myCommand.Parameters.Add(XParent_TBLParam);
		
			SqlParameter XParent_OBJParam = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
			if (v.XParent_OBJ == null)XParent_OBJParam.Value = DBNull.Value;
			else XParent_OBJParam.Value = v.XParent_OBJ;
			myCommand.Parameters.Add(XParent_OBJParam);
		
			SqlParameter XCreateTimeParam = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
			if (v.XCreateTime == null)XCreateTimeParam.Value = DBNull.Value;
			else XCreateTimeParam.Value = v.XCreateTime;
			myCommand.Parameters.Add(XCreateTimeParam);
		
			SqlParameter XTimeParam = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
			if (v.XTime == null)XTimeParam.Value = DBNull.Value;
			else XTimeParam.Value = v.XTime;
			myCommand.Parameters.Add(XTimeParam);
		
			SqlParameter XOwnerParam = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
			if (v.XOwner == null)XOwnerParam.Value = DBNull.Value;
			else XOwnerParam.Value = v.XOwner;
			myCommand.Parameters.Add(XOwnerParam);
		
			SqlParameter XReadPrvgParam = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
			XReadPrvgParam.Value = v.XReadPrvg;
			myCommand.Parameters.Add(XReadPrvgParam);
		
			SqlParameter XWritePrvgParam = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
			XWritePrvgParam.Value = v.XWritePrvg;
			myCommand.Parameters.Add(XWritePrvgParam);
		
			SqlParameter XCurrentParam = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			XCurrentParam.Value = v.XCurrent;
			myCommand.Parameters.Add(XCurrentParam);
		
			SqlParameter XStatusParam = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			XStatusParam.Value = v.XStatus;
			myCommand.Parameters.Add(XStatusParam);
		
			SqlParameter CureTypePartSeqParam = new SqlParameter("@CureTypePartSeq", SqlDbType.NVarChar, 32);
			if (v.CureTypePartSeq == null)CureTypePartSeqParam.Value = DBNull.Value;
			else CureTypePartSeqParam.Value = v.CureTypePartSeq;
			myCommand.Parameters.Add(CureTypePartSeqParam);
		
			SqlParameter CureTypePartNameParam = new SqlParameter("@CureTypePartName", SqlDbType.NVarChar, 128);
			if (v.CureTypePartName == null)CureTypePartNameParam.Value = DBNull.Value;
			else CureTypePartNameParam.Value = v.CureTypePartName;
			myCommand.Parameters.Add(CureTypePartNameParam);
		
			// The content parameter is NText with no size, while the other text parameters carry
			// fixed sizes.
			SqlParameter CureTypePartContentParam = new SqlParameter("@CureTypePartContent", SqlDbType.NText);
			if (v.CureTypePartContent == null)CureTypePartContentParam.Value = DBNull.Value;
			else CureTypePartContentParam.Value = v.CureTypePartContent;
			myCommand.Parameters.Add(CureTypePartContentParam);
		
			SqlParameter CureTypePartPictureFileParam = new SqlParameter("@CureTypePartPictureFile", SqlDbType.NVarChar, 1024);
			if (v.CureTypePartPictureFile == null)CureTypePartPictureFileParam.Value = DBNull.Value;
			else CureTypePartPictureFileParam.Value = v.CureTypePartPictureFile;
			myCommand.Parameters.Add(CureTypePartPictureFileParam);
		
			SqlParameter CureTypePartVideoFileParam = new SqlParameter("@CureTypePartVideoFile", SqlDbType.NVarChar, 1024);
			if (v.CureTypePartVideoFile == null)CureTypePartVideoFileParam.Value = DBNull.Value;
			else CureTypePartVideoFileParam.Value = v.CureTypePartVideoFile;
			myCommand.Parameters.Add(CureTypePartVideoFileParam);
		

			myConnection.Open();
			myCommand.ExecuteNonQuery();
			myConnection.Close();

			// The returned key is stored in v.IDX, so a later EditDB on this node chooses the edit
			// procedure instead of add.
			iRet = (int)RetParam.Value;
			v.IDX = iRet;
				if (fChild)
				{
		
		// Children are saved through their own EditDB after their parent key is set to this node's
		// new IDX.
		if (v.aAcuCureTypeSubPart != null)
			{ v.aAcuCureTypeSubPart.XParent_IDX = iRet; v.aAcuCureTypeSubPart.EditDB(connStr, fChild, fCheckName); }
			}

			// Example: a chain saved as keys 41, 42, 43 returns 41; if the first node returns 0,
			// the next positive key becomes the result.
			if (!(mRet > 0)) mRet = iRet;
		}

			return mRet;
		}

		/// <summary>
		/// basic Copy DB
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			// A non-positive key returns 0 without a query; otherwise the copy procedure gets the
			// key plus the XCurrent and XStatus for the copy, and its return value is passed back.
			// This object's fields are neither read nor changed.
			if (iIDX <= 0) return 0;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand("AcuCureTypePartCopy", myConnection);

			myCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter RetParam = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			RetParam.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(RetParam);

			SqlParameter IDXParam = new SqlParameter("@IDX", SqlDbType.Int, 4);
			IDXParam.Value = iIDX;
			myCommand.Parameters.Add(IDXParam);

			SqlParameter XCurrentParam = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			XCurrentParam.Value = iCurrent;
			myCommand.Parameters.Add(XCurrentParam);

			SqlParameter XStatusParam = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			XStatusParam.Value = iStatus;
			myCommand.Parameters.Add(XStatusParam);

			myConnection.Open();
			myCommand.ExecuteNonQuery();

			int iRet = (int)RetParam.Value;

			myConnection.Close();

			return iRet;
		}

		/// <summary>
		/// Looks up a current row with the same name, source key and, when positive, parent key;
		/// the lookup fills a scratch object, so ap is not changed.
		/// </summary>
		public int CheckNameDB(string connStr, ACAcuCureTypePart ap)
		{
			ACAcuCureTypePart dp = new ACAcuCureTypePart();
			dp.FindByCureTypePartName(connStr, ap.CureTypePartName, ap.XSource_IDX, ap.XParent_IDX);
			// With several matches, dp holds the first row read, so that row's key is returned; no
			// match gives -1.
			if (dp.IDX > 0) return dp.IDX;
			return -1;
		}

		/// <summary>
		/// Save this and the cyclebackly parts of this
		/// </summary>
		/// <param name="connStr">connection string</param>
		/// <param name="fChild">if true save child too.</param>
		/// <param name="fCheckName">if true found the same name object in db and update the found object.</param>
		/// <returns>IDX</returns>
		public int EditDB(string connStr, bool fChild, bool fCheckName)
  		{
			   // Same walk as AddDB, but each node is either added or updated depending on its
			   // key.
			   ACAcuCureTypePart v = this;
			   int iRet = 0;
			   int mRet = 0;
			   string q = "";
				// As in AddDB, every node is stored under the head's parent key.
				int iPar = XParent_IDX;

			   for (; v != null; v = v.next)
			   {
				   v.XParent_IDX = iPar;

				   // With fCheckName the node's IDX is replaced by the key of a same-named row, or
				   // -1 when none exists, which routes the node to the add procedure even if it
				   // had a key before.
				   if (fCheckName) v.IDX = CheckNameDB(connStr, v);

					SqlConnection myConnection = new SqlConnection(connStr);
					SqlConnection myConnection2 = new SqlConnection(connStr);
					q = "AcuCureTypePartAdd";
					// IDX 0 or less adds, a positive IDX edits; q also feeds the log line after
					// the loop, where it shows only the last node's choice.
					if (v.IDX > 0)  q = "AcuCureTypePartEdit";
					SqlCommand myCommand = new SqlCommand(q, myConnection2);

					myCommand.CommandType = CommandType.StoredProcedure;

					SqlParameter RetParam = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
					RetParam.Direction = ParameterDirection.ReturnValue;
					myCommand.Parameters.Add(RetParam);
		if(string.IsNullOrEmpty(v.XParent_TBL))v.XParent_TBL = "AcuCureTypeSubSection";
	
		if(string.IsNullOrEmpty(v.XParent_OBJ))v.XParent_OBJ = "ACAcuCureTypeSubSection";
	

					SqlParameter XSource_IDXParam = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
					XSource_IDXParam.Value = v.XSource_IDX;
					myCommand.Parameters.Add(XSource_IDXParam);
		
					SqlParameter XParent_IDXParam = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
					XParent_IDXParam.Value = v.XParent_IDX;
					myCommand.Parameters.Add(XParent_IDXParam);
		
					SqlParameter XParent_TBLParam = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
					if (v.XParent_TBL == null)XParent_TBLParam.Value = DBNull.Value;
					else XParent_TBLParam.Value = v.XParent_TBL;
					myCommand.Parameters.Add(XParent_TBLParam);
		
					SqlParameter XParent_OBJParam = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
					if (v.XParent_OBJ == null)XParent_OBJParam.Value = DBNull.Value;
					else XParent_OBJParam.Value = v.XParent_OBJ;
					myCommand.Parameters.Add(XParent_OBJParam);
		
					SqlParameter XCreateTimeParam = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
					if (v.XCreateTime == null)XCreateTimeParam.Value = DBNull.Value;
					else XCreateTimeParam.Value = v.XCreateTime;
					myCommand.Parameters.Add(XCreateTimeParam);
		
					SqlParameter XTimeParam = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
					if (v.XTime == null)XTimeParam.Value = DBNull.Value;
					else XTimeParam.Value = v.XTime;
					myCommand.Parameters.Add(XTimeParam);
		
					SqlParameter XOwnerParam = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
					if (v.XOwner == null)XOwnerParam.Value = DBNull.Value;
					else XOwnerParam.Value = v.XOwner;
					myCommand.Parameters.Add(XOwnerParam);
		
					SqlParameter XReadPrvgParam = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
					XReadPrvgParam.Value = v.XReadPrvg;
					myCommand.Parameters.Add(XReadPrvgParam);
		
					SqlParameter XWritePrvgParam = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
					XWritePrvgParam.Value = v.XWritePrvg;
					myCommand.Parameters.Add(XWritePrvgParam);
		
					SqlParameter XCurrentParam = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
					XCurrentParam.Value = v.XCurrent;
					myCommand.Parameters.Add(XCurrentParam);
		
					SqlParameter XStatusParam = new SqlParameter("@XStatus", SqlDbType.Int, 4);
					XStatusParam.Value = v.XStatus;
					myCommand.Parameters.Add(XStatusParam);
		
					SqlParameter CureTypePartSeqParam = new SqlParameter("@CureTypePartSeq", SqlDbType.NVarChar, 32);
					if (v.CureTypePartSeq == null)CureTypePartSeqParam.Value = DBNull.Value;
					else CureTypePartSeqParam.Value = v.CureTypePartSeq;
					myCommand.Parameters.Add(CureTypePartSeqParam);
		
					SqlParameter CureTypePartNameParam = new SqlParameter("@CureTypePartName", SqlDbType.NVarChar, 128);
					if (v.CureTypePartName == null)CureTypePartNameParam.Value = DBNull.Value;
					else CureTypePartNameParam.Value = v.CureTypePartName;
					myCommand.Parameters.Add(CureTypePartNameParam);
		
					SqlParameter CureTypePartContentParam = new SqlParameter("@CureTypePartContent", SqlDbType.NText);
					if (v.CureTypePartContent == null)CureTypePartContentParam.Value = DBNull.Value;
					else CureTypePartContentParam.Value = v.CureTypePartContent;
					myCommand.Parameters.Add(CureTypePartContentParam);
		
					SqlParameter CureTypePartPictureFileParam = new SqlParameter("@CureTypePartPictureFile", SqlDbType.NVarChar, 1024);
					if (v.CureTypePartPictureFile == null)CureTypePartPictureFileParam.Value = DBNull.Value;
					else CureTypePartPictureFileParam.Value = v.CureTypePartPictureFile;
					myCommand.Parameters.Add(CureTypePartPictureFileParam);
		
					SqlParameter CureTypePartVideoFileParam = new SqlParameter("@CureTypePartVideoFile", SqlDbType.NVarChar, 1024);
					if (v.CureTypePartVideoFile == null)CureTypePartVideoFileParam.Value = DBNull.Value;
					else CureTypePartVideoFileParam.Value = v.CureTypePartVideoFile;
					myCommand.Parameters.Add(CureTypePartVideoFileParam);


            // @IDX is sent only on the edit path, naming the row to update.
            if (v.IDX > 0)
            {
                SqlParameter IDXParam = new SqlParameter("@IDX", SqlDbType.Int, 4);
                IDXParam.Value = v.IDX;
                myCommand.Parameters.Add(IDXParam);
            }

			   myConnection2.Open();
			   myCommand.ExecuteNonQuery();
			   myConnection2.Close();
			   // On both paths the return value is taken as the node's key.
			   iRet = (int)RetParam.Value;
				   if (fChild)
				   {
		
		// Children are saved with this node's returned key as their parent key.
		if (v.aAcuCureTypeSubPart != null)
			{ v.aAcuCureTypeSubPart.XParent_IDX = iRet; v.aAcuCureTypeSubPart.EditDB(connStr, fChild, fCheckName); }
				   }

			   // As in AddDB, the first positive key is the result; the node's IDX is updated only
			   // after its children are saved.
			   if (!(mRet > 0)) mRet = iRet;
				v.IDX = iRet;

		}
			   // Logs the last procedure name used, the head node's name and the result to the
			   // console.
			   Console.WriteLine("ACAcuCureTypePart {0} {1}  => {2}", q , CureTypePartName , mRet);
			   return mRet;
		}
		/// <summary>
		/// Delete and the cycleback part of this, only if the IDX of the object is > 0
		/// </summary>
		/// <param name="connStr">connection string</param>
		/// <param name="fChild">if true delete child too.</param>
		/// <returns>1-OK, 0-Fail</returns>
		public int DeleteDB(string connStr, bool fChild)
		{
			// With fChild set, each node's children are deleted before the node itself.
			for (ACAcuCureTypePart v = this; v != null; v = v.next)
			{
				if (fChild)
				{
		
		if (v.aAcuCureTypeSubPart != null)
			{ v.aAcuCureTypeSubPart.DeleteDB(connStr, fChild); }
				}

		// A node without a positive key ends the walk with 0; earlier nodes are already deleted
		// and this node's children were already processed.
		if (v.IDX <= 0) return 0;

				SqlConnection myConnection = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("AcuCureTypePartDelete",myConnection);

				myCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter RetParam = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				RetParam.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(RetParam);

				SqlParameter IDXParam = new SqlParameter("@IDX", SqlDbType.Int, 4);
				IDXParam.Value = v.IDX;
				myCommand.Parameters.Add(IDXParam);

				myConnection.Open();
				myCommand.ExecuteNonQuery();
				myConnection.Close();


			}

			// 1 is returned once every node in the chain had a positive key and went through the
			// delete procedure.
			return 1;

		}


		public string GetDisplayStr(string connStr, int iID)
		{
			// Starts from the key text and appends " : " plus the sequence and then the name when
			// not null, so key 7 with sequence "2" and name "Neck" gives "7 : 2 : Neck".
			string sRet = iID.ToString()??"";
			// Only a row with XCurrent=1 is read; when none matches, the bare key text is
			// returned.
			string sql = "SELECT CureTypePartSeq,CureTypePartName FROM AcuCureTypePart WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(sql, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			while (myReader.Read())
			{
		if (!myReader.IsDBNull(0)) sRet += " : " + myReader.GetString(0) ;
	
		if (!myReader.IsDBNull(1)) sRet += " : " + myReader.GetString(1) ;
	
			}

			myReader.Close();
			myConnection.Close();
			return sRet;
		}

		/// <summary>
		/// 아이디에 대수되는 1개의 자료를 가져온다, Cyclic 하지 않는다
		/// </summary>
		/// <param name="connStr">Connection string</param>
		/// <param name="iID">bp9699ID</param>
		/// <param name="cLevel">current Level</param>
		/// <param name="maxLevel">Max level, if max level == 0; do not get any thing</param>
		/// <returns></returns>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			// Reads one row by key into this object; a missing row leaves the object unchanged,
			// and 1 is returned either way.
			string sql = "SELECT * FROM AcuCureTypePart WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}


		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			// The query returns the row with key iID plus every other row sharing its XParent_IDX,
			// without an XCurrent filter; the first row read fills this object and the rest are
			// linked through next.
			string sql = "SELECT * FROM AcuCureTypePart WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM AcuCureTypePart WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM AcuCureTypePart WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}



		/// <summary>
		/// 부모아이디에 대수되는 자료를 가져온다, Cyclic 하지 않는다
		/// </summary>
		/// <param name="connStr">Connection string</param>
		/// <param name="cLevel">current Level</param>
		/// <param name="maxLevel">Max level, if max level == 0; do not get any thing</param>
		/// <returns></returns>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			// Loads the current children of parent iPar into the chain headed by this; with no
			// rows, this stays as it was.
			string sql = "SELECT * from AcuCureTypePart where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}


		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			// u trails one node behind so each new node is linked from the previous one.
			ACAcuCureTypePart v;
			ACAcuCureTypePart u = null;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();

			int iCount = 0;
			while (myReader.Read())
			{
				// The first row fills this instance in place, so the caller's reference stays the
				// chain head; later rows get new objects.
				if (iCount == 0) v = this; else v = new ACAcuCureTypePart();
				iCount++;
				if (u != null) u.next = v;
		// Columns are read by position 0 to 16 in field order, so the query must return them in
		// that order; a NULL column leaves the field's earlier value.
		if (!myReader.IsDBNull(0))v.IDX = myReader.GetInt32(0) ;
		if (!myReader.IsDBNull(1))v.XSource_IDX = myReader.GetInt32(1) ;
		if (!myReader.IsDBNull(2))v.XParent_IDX = myReader.GetInt32(2) ;
		if (!myReader.IsDBNull(3))v.XParent_TBL = myReader.GetString(3) ;
		if (!myReader.IsDBNull(4))v.XParent_OBJ = myReader.GetString(4) ;
		if (!myReader.IsDBNull(5))v.XCreateTime = myReader.GetDateTime(5) ;
		if (!myReader.IsDBNull(6))v.XTime = myReader.GetDateTime(6) ;
		if (!myReader.IsDBNull(7))v.XOwner = myReader.GetString(7) ;
		if (!myReader.IsDBNull(8))v.XReadPrvg = myReader.GetInt32(8) ;
		if (!myReader.IsDBNull(9))v.XWritePrvg = myReader.GetInt32(9) ;
		if (!myReader.IsDBNull(10))v.XCurrent = myReader.GetInt32(10) ;
		if (!myReader.IsDBNull(11))v.XStatus = myReader.GetInt32(11) ;
		if (!myReader.IsDBNull(12))v.CureTypePartSeq = myReader.GetString(12) ;
		if (!myReader.IsDBNull(13))v.CureTypePartName = myReader.GetString(13) ;
		if (!myReader.IsDBNull(14))v.CureTypePartContent = myReader.GetString(14) ;
		if (!myReader.IsDBNull(15))v.CureTypePartPictureFile = myReader.GetString(15) ;
		if (!myReader.IsDBNull(16))v.CureTypePartVideoFile = myReader.GetString(16) ;
		// With maxLevel 2 at cLevel 0, 0+1 < 2 so children load and get cLevel 1; with maxLevel 0
		// or 1 no children load; a negative maxLevel always loads them.
		if (maxLevel < 0 || cLevel + 1 < maxLevel)
		{
		
		// A new child object is assigned even when this row has no child rows, so
		// aAcuCureTypeSubPart is non-null after any load that passes the level check.
		v.aAcuCureTypeSubPart = new ACAcuCureTypeSubPart(); v.aAcuCureTypeSubPart.GetDBbyPar(connStr, v.IDX, cLevel + 1, maxLevel); 
		}
			   u = v;
			}

			myReader.Close();
			myConnection.Close();

			// Returns 1 even for an empty result.
			return 1;
		}
















		/// <summary>
		/// Get HeadFields
		/// </summary>
		/// <returns>HeadFields String</returns>
		public string GetDBHeadFields()
		{
			// The header columns: the bookkeeping fields plus CureTypePartName, in the order
			// GetDBHeadbySql reads them by position.
			return "AcuCureTypePart.IDX,AcuCureTypePart.XSource_IDX,AcuCureTypePart.XParent_IDX,AcuCureTypePart.XParent_TBL,AcuCureTypePart.XParent_OBJ,AcuCureTypePart.XCreateTime,AcuCureTypePart.XTime,AcuCureTypePart.XOwner,AcuCureTypePart.XReadPrvg,AcuCureTypePart.XWritePrvg,AcuCureTypePart.XCurrent,AcuCureTypePart.XStatus,AcuCureTypePart.CureTypePartName";
		}

		/// <summary>
		/// Get DB of Head Part
		/// </summary>
		/// <param name="connStr">DB connection string</param>
		/// <param name="iID">ID to Get</param>
		/// <param name="cLevel">current Level</param>
		/// <param name="maxLevel">Max level, if max level == 0; do not get any thing</param>
		/// <returns>non zero - OK, 0 - None</returns>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			// Header load of one row by key; the sequence, content and file fields are not read
			// and keep their earlier values.
			string sql = "SELECT AcuCureTypePart.IDX,AcuCureTypePart.XSource_IDX,AcuCureTypePart.XParent_IDX,AcuCureTypePart.XParent_TBL,AcuCureTypePart.XParent_OBJ,AcuCureTypePart.XCreateTime,AcuCureTypePart.XTime,AcuCureTypePart.XOwner,AcuCureTypePart.XReadPrvg,AcuCureTypePart.XWritePrvg,AcuCureTypePart.XCurrent,AcuCureTypePart.XStatus,AcuCureTypePart.CureTypePartName FROM AcuCureTypePart WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Get DB of Head by Parent
		/// </summary>
		/// <param name="connStr">DB connection string</param>
		/// <param name="iPar">Parent ID to Get</param>
		/// <param name="cLevel">current Level</param>
		/// <param name="maxLevel">Max level, if max level == 0; do not get any thing</param>
		/// <returns>non zero - OK, 0 - None</returns>
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			// Header load of the current children of parent iPar.
			string sql = "SELECT AcuCureTypePart.IDX,AcuCureTypePart.XSource_IDX,AcuCureTypePart.XParent_IDX,AcuCureTypePart.XParent_TBL,AcuCureTypePart.XParent_OBJ,AcuCureTypePart.XCreateTime,AcuCureTypePart.XTime,AcuCureTypePart.XOwner,AcuCureTypePart.XReadPrvg,AcuCureTypePart.XWritePrvg,AcuCureTypePart.XCurrent,AcuCureTypePart.XStatus,AcuCureTypePart.CureTypePartName from AcuCureTypePart where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}

		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string sql = "SELECT AcuCureTypePart.IDX,AcuCureTypePart.XSource_IDX,AcuCureTypePart.XParent_IDX,AcuCureTypePart.XParent_TBL,AcuCureTypePart.XParent_OBJ,AcuCureTypePart.XCreateTime,AcuCureTypePart.XTime,AcuCureTypePart.XOwner,AcuCureTypePart.XReadPrvg,AcuCureTypePart.XWritePrvg,AcuCureTypePart.XCurrent,AcuCureTypePart.XStatus,AcuCureTypePart.CureTypePartName from AcuCureTypePart ";
			// sFilter goes right after the table name, so it must start with its own WHERE; "
			// WHERE XSource_IDX = 5" becomes "... WHERE XSource_IDX = 5 AND
			// AcuCureTypePart.XCurrent = 1", and an empty filter adds only the XCurrent condition.
			if (sFilter != null && sFilter != "")sql += sFilter + " AND AcuCureTypePart.XCurrent = 1";  else sql += " WHERE AcuCureTypePart.XCurrent = 1";
			GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}

		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			
			// Builds SELECT with optional DISTINCT and TOP n after a WHERE XCurrent = 1 already in
			// place, so sFilter must continue that clause, for example with AND; nMax 10 gives
			// "SELECT  TOP 10 ...", and the trailing XCurrent condition is appended in both
			// branches.
			string sql = "SELECT "; 
			if(IsDistinct) sql+=" DISTINCT";
			if (nMax > 0) sql += " TOP " + nMax.ToString();
			sql += " AcuCureTypePart.IDX,AcuCureTypePart.XSource_IDX,AcuCureTypePart.XParent_IDX,AcuCureTypePart.XParent_TBL,AcuCureTypePart.XParent_OBJ,AcuCureTypePart.XCreateTime,AcuCureTypePart.XTime,AcuCureTypePart.XOwner,AcuCureTypePart.XReadPrvg,AcuCureTypePart.XWritePrvg,AcuCureTypePart.XCurrent,AcuCureTypePart.XStatus,AcuCureTypePart.CureTypePartName from AcuCureTypePart WHERE XCurrent = 1 ";
			if (sFilter != null && sFilter != "")sql += sFilter + " AND AcuCureTypePart.XCurrent = 1";  else sql += " AND AcuCureTypePart.XCurrent = 1";
			GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}

		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			// Each $HEADFIELDS token is replaced with the header column list, so "SELECT
			// $HEADFIELDS FROM AcuCureTypePart WHERE ..." keeps the column order GetDBHeadbySql
			// expects; a null sQuery throws.
			string myQuery = sQuery.Replace("$HEADFIELDS", "AcuCureTypePart.IDX,AcuCureTypePart.XSource_IDX,AcuCureTypePart.XParent_IDX,AcuCureTypePart.XParent_TBL,AcuCureTypePart.XParent_OBJ,AcuCureTypePart.XCreateTime,AcuCureTypePart.XTime,AcuCureTypePart.XOwner,AcuCureTypePart.XReadPrvg,AcuCureTypePart.XWritePrvg,AcuCureTypePart.XCurrent,AcuCureTypePart.XStatus,AcuCureTypePart.CureTypePartName");
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}



		/// <summary>
		/// Get DB by sql
		/// </summary>
		/// <param name="connStr">DB connection string</param>
		/// <param name="myQuery">SQL query</param>
		/// <param name="cLevel">current Level</param>
		/// <param name="maxLevel">Max level, if max level == 0; do not get any thing</param>
		/// <returns>non zero - OK, 0 - None</returns>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			// Same chain building as GetDBbySql, reading only the header columns.
			ACAcuCureTypePart v;
			ACAcuCureTypePart u = null;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();

			int iCount = 0;
			while (myReader.Read())
			{
				if (iCount == 0) v = this; else v = new ACAcuCureTypePart();
				iCount++;
				if (u != null) u.next = v;
		// Reads 13 columns by position 0 to 12; position 12 is the name here, while in the full
		// reader it is the sequence.
		if (!myReader.IsDBNull(0))v.IDX = myReader.GetInt32(0) ;
		if (!myReader.IsDBNull(1))v.XSource_IDX = myReader.GetInt32(1) ;
		if (!myReader.IsDBNull(2))v.XParent_IDX = myReader.GetInt32(2) ;
		if (!myReader.IsDBNull(3))v.XParent_TBL = myReader.GetString(3) ;
		if (!myReader.IsDBNull(4))v.XParent_OBJ = myReader.GetString(4) ;
		if (!myReader.IsDBNull(5))v.XCreateTime = myReader.GetDateTime(5) ;
		if (!myReader.IsDBNull(6))v.XTime = myReader.GetDateTime(6) ;
		if (!myReader.IsDBNull(7))v.XOwner = myReader.GetString(7) ;
		if (!myReader.IsDBNull(8))v.XReadPrvg = myReader.GetInt32(8) ;
		if (!myReader.IsDBNull(9))v.XWritePrvg = myReader.GetInt32(9) ;
		if (!myReader.IsDBNull(10))v.XCurrent = myReader.GetInt32(10) ;
		// The stored status is offset by RecordStatusEnum.HeaderOnly, so XStatus after a header
		// load is the stored value plus that offset.
		if (!myReader.IsDBNull(11))v.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
		if (!myReader.IsDBNull(12))v.CureTypePartName = myReader.GetString(12) ;
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
		
		// Children are loaded with the header reader too, under the same level check as the full
		// reader.
		v.aAcuCureTypeSubPart = new ACAcuCureTypeSubPart(); v.aAcuCureTypeSubPart.GetDBHeadbyPar(connStr, v.IDX, cLevel + 1, maxLevel); 
				}
			   u = v;
			}

			myReader.Close();
			myConnection.Close();

			return 1;
		}

		/// <summary>
		/// Same header load, but every node, the head included, is also added to aList in read
		/// order, giving a flat list of the same objects that are linked through next.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
		{
			ACAcuCureTypePart v;
			ACAcuCureTypePart u = null;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();

			int iCount = 0;
			while (myReader.Read())
			{
				if (iCount == 0) v = this; else v = new ACAcuCureTypePart();
				iCount++;
				if (u != null) u.next = v;
		if (!myReader.IsDBNull(0))v.IDX = myReader.GetInt32(0) ;
		if (!myReader.IsDBNull(1))v.XSource_IDX = myReader.GetInt32(1) ;
		if (!myReader.IsDBNull(2))v.XParent_IDX = myReader.GetInt32(2) ;
		if (!myReader.IsDBNull(3))v.XParent_TBL = myReader.GetString(3) ;
		if (!myReader.IsDBNull(4))v.XParent_OBJ = myReader.GetString(4) ;
		if (!myReader.IsDBNull(5))v.XCreateTime = myReader.GetDateTime(5) ;
		if (!myReader.IsDBNull(6))v.XTime = myReader.GetDateTime(6) ;
		if (!myReader.IsDBNull(7))v.XOwner = myReader.GetString(7) ;
		if (!myReader.IsDBNull(8))v.XReadPrvg = myReader.GetInt32(8) ;
		if (!myReader.IsDBNull(9))v.XWritePrvg = myReader.GetInt32(9) ;
		if (!myReader.IsDBNull(10))v.XCurrent = myReader.GetInt32(10) ;
		if (!myReader.IsDBNull(11))v.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
		if (!myReader.IsDBNull(12))v.CureTypePartName = myReader.GetString(12) ;
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
		
		v.aAcuCureTypeSubPart = new ACAcuCureTypeSubPart(); v.aAcuCureTypeSubPart.GetDBHeadbyPar(connStr, v.IDX, cLevel + 1, maxLevel); 
				}
			   // aList receives the same object references that the chain links.
			   aList.Add(v);
			   u = v;
			}

			myReader.Close();
			myConnection.Close();

			return 1;
		}

		/// <summary>
		/// Full-column variant that also collects every node into aList; aList must be non-null
		/// whenever the query returns a row.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
		{
			ACAcuCureTypePart v;
			ACAcuCureTypePart u = null;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();

			int iCount = 0;
			while (myReader.Read())
			{
				if (iCount == 0) v = this; else v = new ACAcuCureTypePart();
				iCount++;
				if (u != null) u.next = v;
		if (!myReader.IsDBNull(0))v.IDX = myReader.GetInt32(0) ;
		if (!myReader.IsDBNull(1))v.XSource_IDX = myReader.GetInt32(1) ;
		if (!myReader.IsDBNull(2))v.XParent_IDX = myReader.GetInt32(2) ;
		if (!myReader.IsDBNull(3))v.XParent_TBL = myReader.GetString(3) ;
		if (!myReader.IsDBNull(4))v.XParent_OBJ = myReader.GetString(4) ;
		if (!myReader.IsDBNull(5))v.XCreateTime = myReader.GetDateTime(5) ;
		if (!myReader.IsDBNull(6))v.XTime = myReader.GetDateTime(6) ;
		if (!myReader.IsDBNull(7))v.XOwner = myReader.GetString(7) ;
		if (!myReader.IsDBNull(8))v.XReadPrvg = myReader.GetInt32(8) ;
		if (!myReader.IsDBNull(9))v.XWritePrvg = myReader.GetInt32(9) ;
		if (!myReader.IsDBNull(10))v.XCurrent = myReader.GetInt32(10) ;
		if (!myReader.IsDBNull(11))v.XStatus = myReader.GetInt32(11) ;
		if (!myReader.IsDBNull(12))v.CureTypePartSeq = myReader.GetString(12) ;
		if (!myReader.IsDBNull(13))v.CureTypePartName = myReader.GetString(13) ;
		if (!myReader.IsDBNull(14))v.CureTypePartContent = myReader.GetString(14) ;
		if (!myReader.IsDBNull(15))v.CureTypePartPictureFile = myReader.GetString(15) ;
		if (!myReader.IsDBNull(16))v.CureTypePartVideoFile = myReader.GetString(16) ;
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
		
		v.aAcuCureTypeSubPart = new ACAcuCureTypeSubPart(); v.aAcuCureTypeSubPart.GetDBbyPar(connStr, v.IDX, cLevel + 1, maxLevel); 
				}
			   aList.Add(v);
			   u = v;
			}

			myReader.Close();
			myConnection.Close();

			return 1;
		}
		/// <summary>
		/// Adds to aList the keys of all current rows with this name under source iSource, without
		/// loading objects or filtering by parent; the name is a bound parameter and null is sent
		/// as an empty string.
		/// </summary>
		public void FindByCureTypePartName(string connStr, string sValue, int iSource, ArrayList aList)
		{
			string q = "SELECT IDX from AcuCureTypePart where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND CureTypePartName = @CureTypePartName";
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(q, myConnection);
			SqlParameter CureTypePartNameParam = new SqlParameter("@CureTypePartName", SqlDbType.NVarChar, 128);
			CureTypePartNameParam.Value = sValue ?? "";
			myCommand.Parameters.Add(CureTypePartNameParam);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			while (myReader.Read())
			{
		if (!myReader.IsDBNull(0))aList.Add(myReader.GetInt32(0));
			}
			myReader.Close();
			myConnection.Close();
		}

		/// <summary>
		/// Loads current rows matching name, source and, when iParent is positive, parent into the
		/// chain headed by this, with unlimited child depth (maxLevel -1); single quotes in the
		/// name are doubled inside the N'' literal, so a'b becomes N'a''b'.
		/// </summary>
		public void FindByCureTypePartName(string connStr, string sValue, int iSource, int iParent)
		{
			string sql = "SELECT * from AcuCureTypePart where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + (iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "") + " AND CureTypePartName = N'" + (sValue ?? "").Replace("'", "''") + "'";
			GetDBbySql(connStr, sql, 0, -1);
		}
		#region helpers

		/// <summary>
		/// Returns the final node of the chain starting here; because this is non-null, the loop
		/// returns before reaching the trailing null.
		/// </summary>
		public ACAcuCureTypePart GetLast()
		{
			for (ACAcuCureTypePart v = this; v != null; v = v.next)
				if (v.next == null) return v;
			return null;
		}

		/// <summary>
		/// Copies the chain bp into the chain headed by this: the first source node overwrites
		/// this, and later ones get new objects linked after it. IDX is not copied, so new nodes
		/// start at 0 and EditDB adds them unless fCheckName finds a match. A one-node source
		/// leaves this.next untouched.
		/// </summary>
		public int XCopy(ACAcuCureTypePart bp)
		{
			// A null source returns 0 and changes nothing; any other source returns 1.
			if (bp == null) return 0;

			int iCount = 0;

			ACAcuCureTypePart  last= null;
			ACAcuCureTypePart p = this;
			ACAcuCureTypePart tp = p;

			for (ACAcuCureTypePart bv = bp; bv != null; bv = bv.next)
			{
				if (iCount != 0)
				{
					p = new ACAcuCureTypePart();
					last.next = p;
				}
				iCount++;
		
			p.XSource_IDX = bv.XSource_IDX;

			p.XParent_IDX = bv.XParent_IDX;

			p.XParent_TBL = bv.XParent_TBL;

			p.XParent_OBJ = bv.XParent_OBJ;

			p.XCreateTime = bv.XCreateTime;

			p.XTime = bv.XTime;

			p.XOwner = bv.XOwner;

			p.XReadPrvg = bv.XReadPrvg;

			p.XWritePrvg = bv.XWritePrvg;

			p.XCurrent = bv.XCurrent;

			p.XStatus = bv.XStatus;

			p.CureTypePartSeq = bv.CureTypePartSeq;

			p.CureTypePartName = bv.CureTypePartName;

			p.CureTypePartContent = bv.CureTypePartContent;

			p.CureTypePartPictureFile = bv.CureTypePartPictureFile;

			p.CureTypePartVideoFile = bv.CureTypePartVideoFile;


				// Children are deep-copied into a new child object; when the source node has none,
				// the target's existing child reference is kept.
				if (bv.aAcuCureTypeSubPart != null) { p.aAcuCureTypeSubPart = new ACAcuCureTypeSubPart(); p.aAcuCureTypeSubPart.XCopy(bv.aAcuCureTypeSubPart); }


			   last = p;
			}
			return 1;
		}
		#endregion
		#region Print Test

		/// <summary>
		/// Indented text dump: nind spaces prefix each line and iopt &gt; 0 adds the bookkeeping
		/// fields. A node with IDX 0 or less yields an empty string, which also drops its children
		/// and later siblings.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string sRet = "";
			if (IDX <= 0) return sRet;
				string sb = "";
				for (int i = 0; i < nind; i++) sb += " ";
		sRet += sb +  "*IDX: " + IDX.ToString() +"\r\n";
			if (iopt > 0)
			{
		
		sRet += sb +  "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
		
		sRet += sb +  "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
		
		sRet += sb +  "XParent_TBL: " + XParent_TBL + "\r\n";
		
		sRet += sb +  "XParent_OBJ: " + XParent_OBJ + "\r\n";
		
		if (XCreateTime != null) sRet += sb +  "XCreateTime: " + XCreateTime.ToString() + "\r\n";
		
		if (XTime != null) sRet += sb +  "XTime: " + XTime.ToString() + "\r\n";
		
		if (XOwner != null) sRet += sb +  "XOwner: " + XOwner + "\r\n";
		
		sRet += sb +  "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
		
		sRet += sb +  "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
		
		sRet += sb +  "XCurrent: " + XCurrent.ToString() + "\r\n";
		
		sRet += sb +  "XStatus: " + XStatus.ToString() + "\r\n";

			}
		
		sRet += sb +  "CureTypePartSeq: " + CureTypePartSeq + "\r\n";
		
		sRet += sb +  "CureTypePartName: " + CureTypePartName + "\r\n";
		
		sRet += sb +  "CureTypePartContent: " + CureTypePartContent + "\r\n";
		
		sRet += sb +  "CureTypePartPictureFile: " + CureTypePartPictureFile + "\r\n";
		
		sRet += sb +  "CureTypePartVideoFile: " + CureTypePartVideoFile + "\r\n";

			if (aAcuCureTypeSubPart != null)
			{
		
		sRet += sb +  "AcuCureTypeSubPart:\r\n";
		// Children are indented two spaces more than this node.
		sRet += aAcuCureTypeSubPart.ToString(nind + 2, iopt); 
			}
			// Siblings keep the same indent and are separated by a blank line, since each node
			// already ends with a line break.
			if (next != null) sRet += "\r\n" + next.ToString(nind,iopt);
		return sRet;


		}

		/// <summary>
		/// Renders the chain as paragraphs indented by nind non-breaking spaces; each header links
		/// to "ACAcuCureTypePart:" plus the IDX, and content fields are HTML-encoded, a null field
		/// adding nothing.
		/// </summary>
		public string ToHTML(int nind)
		{
			string sRet = "";
			// The same empty-key rule as ToString stops the output at this node.
			if (IDX <= 0) return sRet;
				string sb = "";
				for (int i = 0; i < nind; i++) sb += "&nbsp;";

			sRet += "<P class=\"MsoNormal\"><span>" + sb + "<b>*AcuCureTypePart: </b></span><a href=\"ACAcuCureTypePart:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
	
			sRet += "<P class=\"MsoNormal\"><span>" + sb + "&nbsp;&nbsp;<b>CureTypePartSeq: </b>" + System.Net.WebUtility.HtmlEncode(CureTypePartSeq) + "</span></P>";
	
			sRet += "<P class=\"MsoNormal\"><span>" + sb + "&nbsp;&nbsp;<b>CureTypePartName: </b>" + System.Net.WebUtility.HtmlEncode(CureTypePartName) + "</span></P>";
	
			sRet += "<P class=\"MsoNormal\"><span>" + sb + "&nbsp;&nbsp;<b>CureTypePartContent: </b>" + System.Net.WebUtility.HtmlEncode(CureTypePartContent) + "</span></P>";
	
			sRet += "<P class=\"MsoNormal\"><span>" + sb + "&nbsp;&nbsp;<b>CureTypePartPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(CureTypePartPictureFile) + "</span></P>";
	
			sRet += "<P class=\"MsoNormal\"><span>" + sb + "&nbsp;&nbsp;<b>CureTypePartVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(CureTypePartVideoFile) + "</span></P>";
			if (aAcuCureTypeSubPart != null)
			{
		
		sRet += aAcuCureTypeSubPart.ToHTML(nind + 2); 
			}
		if (next != null) sRet += next.ToHTML(nind);
		return sRet;


		}



		/// <summary>
		/// Plain-text form whose header carries a tag built from the key, for key 12
		/// "&lt;&lt;12@ACAcuCureTypePart:12&gt;&gt;"; fields are indented two spaces past the
		/// header, children two more, and siblings follow with no blank line.
		/// </summary>
		public string ToTagString(int nind)
		{
			string sRet = "";
			if (IDX <= 0) return sRet;
				string sb = "";
				for (int i = 0; i < nind; i++) sb += " ";
		sRet += sb +  "*AcuCureTypePart:<<" + IDX.ToString() + "@ACAcuCureTypePart:" + IDX.ToString() + ">>\r\n";
		
		sRet += sb +  "  CureTypePartSeq: " + CureTypePartSeq + "\r\n";
		
		sRet += sb +  "  CureTypePartName: " + CureTypePartName + "\r\n";
		
		sRet += sb +  "  CureTypePartContent: " + CureTypePartContent + "\r\n";
		
		sRet += sb +  "  CureTypePartPictureFile: " + CureTypePartPictureFile + "\r\n";
		
		sRet += sb +  "  CureTypePartVideoFile: " + CureTypePartVideoFile + "\r\n";
			if (aAcuCureTypeSubPart != null)
			{
		
		sRet += aAcuCureTypeSubPart.ToTagString(nind + 2); 
			}
		if (next != null) sRet += next.ToTagString(nind);
		return sRet;


		}

		#endregion


	}
}
