/*
 * Maps rows of the DrugAssDrug table onto objects that also form a singly linked chain through
 * next, and each node may own four child chains that point back to it through XParent_IDX. The
 * loaders run SQL, fill this instance from the first row, append a new node for each later row and
 * then, while depth allows, load every node's children using that node's IDX as the parent key.
 * AddDB and EditDB walk the same chain, send each node to a stored procedure, take the returned
 * value as its IDX and copy it into the children's XParent_IDX before saving them, so a parent is
 * always stored before its children. The text methods render the chain and its children
 * recursively as XML, plain text, HTML or tagged text.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;

using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Drug
{
    /// <summary>
    /// Each instance is one record and also the head of a chain of sibling records linked by next.
    /// Most methods below act on the whole chain starting at this node, not only on this one.
    /// </summary>
    [Serializable]
	public class DGDrugAssDrug
	{
		/// <summary>
		/// Primary key. A value of 0 or less makes EditDB use the add procedure instead of the edit
		/// one. It also makes ToString, ToHTML and ToTagString return empty text for this node and
		/// for every node after it.
		/// </summary>
		public int IDX; // IDX
		/// <summary>
		/// Used with DaName as the lookup key in both FindByDaName overloads, so two records with
		/// the same name but different sources count as different.
		/// </summary>
		public int XSource_IDX; // XSource_IDX
		/// <summary>
		/// Key of the owning record. AddDB and EditDB copy the head's value onto every node in the
		/// chain before saving. GetParentData and GetParentStr treat it as a DGDrug key and skip
		/// the lookup when it is 0 or less.
		/// </summary>
		public int XParent_IDX; // XParent_IDX
		/// <summary>
		/// Set to "Drug" by AddDB and EditDB when it is null or empty, and sent as NVarChar(64).
		/// </summary>
		public string XParent_TBL; // XParent_TBL
		/// <summary>
		/// Set to "DGDrug" by AddDB and EditDB when it is null or empty, and sent as NVarChar(64).
		/// </summary>
		public string XParent_OBJ; // XParent_OBJ
		/// <summary>
		/// Nullable so that a missing database value can be sent as DBNull and left out of the XML
		/// and text output.
		/// </summary>
		public DateTime? XCreateTime; // XCreateTime
		public DateTime? XTime; // XTime
		public string XOwner; // XOwner
		/// <summary>
		/// The read and write privilege values are taken from MDGVar when the object is built or
		/// Init is called, and later loads overwrite them with the stored values.
		/// </summary>
		public int XReadPrvg; // XReadPrvg
		public int XWritePrvg; // XWritePrvg
		/// <summary>
		/// Every query that filters on currency in this class keeps only rows where XCurrent = 1.
		/// CopyDB passes an explicit value for the copy.
		/// </summary>
		public int XCurrent; // XCurrent
		/// <summary>
		/// The head-only loaders store the database value plus RecordStatusEnum.HeaderOnly, so code
		/// that reads this field has to know which loader filled the node.
		/// </summary>
		public int XStatus; // XStatus
		/// <summary>
		/// Lookup key in FindByDaName and CheckNameDB, and sent as NVarChar(128). The head-only
		/// loaders read this field and none of the other Da fields below.
		/// </summary>
		public string DaName; // DaName
		public string DaOrigin; // DaOrigin
		public string DaChar; // DaChar
		public string DaOrgan; // DaOrgan
		public string DaWork; // DaWork
		/// <summary>
		/// DaApply and DaUsage are sent as NText without a size. The other Da strings use bounded
		/// NVarChar sizes from 128 to 1024.
		/// </summary>
		public string DaApply; // DaApply
		public string DaUsage; // DaUsage
		public string DaPronounce; // DaPronounce
		public string DaPictureFile; // DaPictureFile
		public string DaVideoFile; // DaVideoFile
		/// <summary>
		/// Each child reference is the head of its own chain. The full and head loaders replace it
		/// with a new object when depth allows. AddDB and EditDB set its XParent_IDX to this node's
		/// returned key and save it with EditDB.
		/// </summary>
		public DGDaRelateDrug aDaRelateDrug = null;
		public DGDaNote aDaNote = null;
		public DGDaUseNote aDaUseNote = null;
		public DGDaAlias aDaAlias = null;
		/// <summary>
		/// Next sibling in the chain. The loaders, XCopy and the save, delete and render methods
		/// all follow it until null.
		/// </summary>
		public DGDrugAssDrug next = null;

		/// <summary>
		/// Visits every node from this one onward. For each node it passes DaOrigin by reference
		/// first to Helper.RemoveLink and then to Helper.SetLink with aList, in that order, and
		/// then repeats the same call on each of the four child chains that are present.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList)
		{
			for(DGDrugAssDrug cp = this; cp != null; cp = cp.next)
			{
				Helper.RemoveLink(ref cp.DaOrigin);
				Helper.SetLink(ref cp.DaOrigin, aList);
				if(cp.aDaRelateDrug != null) cp.aDaRelateDrug.ResetLink(aList);
				if(cp.aDaNote != null) cp.aDaNote.ResetLink(aList);
				if(cp.aDaUseNote != null) cp.aDaUseNote.ResetLink(aList);
				if(cp.aDaAlias != null) cp.aDaAlias.ResetLink(aList);
			}
		}
		/// <summary>
		/// Filled only by GetParentData. None of the loaders in this class set it.
		/// </summary>
		public DGDrug aParent = null;

		/// <summary>
		/// Stamps both times with the current local time and takes the owner, privileges and
		/// XCurrent from MDGVar. It marks the status as active, so a new node is ready to save
		/// without any further setup.
		/// </summary>
		public DGDrugAssDrug()
		{
			XCreateTime = DateTime.Now; XTime = DateTime.Now; XOwner = MDGVar.CurrentUserID;
			XReadPrvg = MDGVar.ReadPrivilege; XWritePrvg = MDGVar.WritePrivilege; XCurrent = (int)MDGVar.XCurrent.Current; XStatus = (int)RecordStatusEnum.Actived;
		}
		/// <summary>
		/// Repeats the constructor's defaults so a reused instance can be reset. Identity, Da
		/// fields, child references and next are left as they are.
		/// </summary>
		public void Init()
		{
			XCreateTime = DateTime.Now; XTime = DateTime.Now; XOwner = MDGVar.CurrentUserID;
			XReadPrvg = MDGVar.ReadPrivilege; XWritePrvg = MDGVar.WritePrivilege; XCurrent = (int)MDGVar.XCurrent.Current; XStatus = (int)RecordStatusEnum.Actived;
		}
		/// <summary>
		/// Loads the owning DGDrug into aParent, passing on the caller's depth values. When
		/// XParent_IDX is 0 or less, aParent keeps whatever it held before.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			if(XParent_IDX > 0) {
				aParent = new DGDrug();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}
		/// <summary>
		/// Returns the display string of the owning DGDrug, or "" when there is no parent key.
		/// Unlike GetParentData, it does not store the parent object.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if(XParent_IDX <= 0) return "";
			DGDrug ap = new DGDrug();
			return ap.GetDisplayStr(connStr, XParent_IDX);
		}

		/// <summary>
		/// iOne set to 0 also renders every later sibling. sTag, when not empty, wraps the output
		/// in an extra element. iHead above 0 adds the identity and bookkeeping attributes; with
		/// iHead at 0 only IDX and the non-null Da fields appear.
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string str = "";

			// The wrapper is opened only here and closed at the end. Siblings are rendered with an
			// empty tag, so they land inside this same wrapper and are not nested in wrappers of
			// their own.
			if(sTag != "" && sTag != null)
			{
				str += "<" + sTag + "> ";
			}
			//	Head Element
			str += "<DGDrugAssDrug> ";
			// Attribute
			str += "<DGDrugAssDrugtop ";
			str += "IDX='" + IDX.ToString() + "' ";
			if(iHead > 0)
			{
			str += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
			str += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
			str += "XParent_TBL='" + XParent_TBL + "' ";
			str += "XParent_OBJ='" + XParent_OBJ + "' ";
			// A nullable DateTime turns into its culture-dependent text here. These values are
			// written without escaping, unlike the Da fields below.
			if(XCreateTime.HasValue)str += "XCreateTime='" + XCreateTime.ToString() + "' ";
			if(XTime.HasValue)str += "XTime='" + XTime.ToString() + "' ";
			if(XOwner != null) str += "XOwner='" + XOwner + "' ";
			str += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
			str += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
			str += "XCurrent='" + XCurrent.ToString() + "' ";
			str += "XStatus='" + XStatus.ToString() + "' ";
			}

			// SecurityElement.Escape turns characters such as the quote, &, < and > into entities.
			// Without it, the single-quoted attribute values could break the markup.
			if(DaName != null) str += "DaName='" + System.Security.SecurityElement.Escape(DaName) + "' ";
			if(DaOrigin != null) str += "DaOrigin='" + System.Security.SecurityElement.Escape(DaOrigin) + "' ";
			if(DaChar != null) str += "DaChar='" + System.Security.SecurityElement.Escape(DaChar) + "' ";
			if(DaOrgan != null) str += "DaOrgan='" + System.Security.SecurityElement.Escape(DaOrgan) + "' ";
			if(DaWork != null) str += "DaWork='" + System.Security.SecurityElement.Escape(DaWork) + "' ";
			if(DaApply != null) str += "DaApply='" + System.Security.SecurityElement.Escape(DaApply) + "' ";
			if(DaUsage != null) str += "DaUsage='" + System.Security.SecurityElement.Escape(DaUsage) + "' ";
			if(DaPronounce != null) str += "DaPronounce='" + System.Security.SecurityElement.Escape(DaPronounce) + "' ";
			if(DaPictureFile != null) str += "DaPictureFile='" + System.Security.SecurityElement.Escape(DaPictureFile) + "' ";
			if(DaVideoFile != null) str += "DaVideoFile='" + System.Security.SecurityElement.Escape(DaVideoFile) + "' ";
			str += "/>";
			//	child
			if(aDaRelateDrug != null)str += aDaRelateDrug.ToXML(iOne, "DaRelateDrugList", iHead);
			if(aDaNote != null)str += aDaNote.ToXML(iOne, "DaNoteList", iHead);
			if(aDaUseNote != null)str += aDaUseNote.ToXML(iOne, "DaUseNoteList", iHead);
			if(aDaAlias != null)str += aDaAlias.ToXML(iOne, "DaAliasList", iHead);
			str += "</DGDrugAssDrug> ";
			//	Brother
			if(iOne == 0 && next != null) str += " " + next.ToXML(iOne, "", iHead);

			if(sTag != "" && sTag != null)
			{
				str += "</" + sTag + "> ";
			}

			return str;
		}

		/// <summary>
		/// Inserts every node of the chain through the add procedure without checking whether it
		/// already exists. It returns the first positive returned key, or 0 if none was positive.
		/// fCheckName does not affect these nodes but is passed on to the children's EditDB.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int iRet = 0;
			int iMax = 0;

			DGDrugAssDrug cp = this;
			// The head's parent key is captured once and forced onto every sibling, so all nodes
			// in the chain are stored under the same parent.
			int iSavePar = XParent_IDX;
			while(cp != null)
			{
				cp.XParent_IDX = iSavePar;
				// Each node gets its own connection, opened and closed around its single call. No
				// transaction spans the chain, so a failure partway leaves the earlier nodes
				// stored.
				SqlConnection myConnection = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("DrugAssDrugAdd", myConnection);
				myCommand.CommandType = CommandType.StoredProcedure;
				SqlParameter parameterRetValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterRetValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterRetValue);
				// The defaults are applied before the parameters are built, so the stored row and
				// the in-memory node both carry them.
				if(String.IsNullOrEmpty(cp.XParent_TBL)) cp.XParent_TBL = "Drug";
				if(String.IsNullOrEmpty(cp.XParent_OBJ)) cp.XParent_OBJ = "DGDrug";
	
				SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				parameterXSource_IDX.Value = cp.XSource_IDX;
				myCommand.Parameters.Add(parameterXSource_IDX);
	
				SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parameterXParent_IDX.Value = cp.XParent_IDX;
				myCommand.Parameters.Add(parameterXParent_IDX);
	
				SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (cp.XParent_TBL == null)
					parameterXParent_TBL.Value = System.DBNull.Value;
				else
					parameterXParent_TBL.Value = cp.XParent_TBL;
				myCommand.Parameters.Add(parameterXParent_TBL);
	
				SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (cp.XParent_OBJ == null)
					parameterXParent_OBJ.Value = System.DBNull.Value;
				else
					parameterXParent_OBJ.Value = cp.XParent_OBJ;
				myCommand.Parameters.Add(parameterXParent_OBJ);
	
				SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if(!cp.XCreateTime.HasValue)
					parameterXCreateTime.Value = System.DBNull.Value;
				else
					parameterXCreateTime.Value = cp.XCreateTime;
				myCommand.Parameters.Add(parameterXCreateTime);
	
				SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if(!cp.XTime.HasValue)
					parameterXTime.Value = System.DBNull.Value;
				else
					parameterXTime.Value = cp.XTime;
				myCommand.Parameters.Add(parameterXTime);
	
				SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (cp.XOwner == null)
					parameterXOwner.Value = System.DBNull.Value;
				else
					parameterXOwner.Value = cp.XOwner;
				myCommand.Parameters.Add(parameterXOwner);
	
				SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				parameterXReadPrvg.Value = cp.XReadPrvg;
				myCommand.Parameters.Add(parameterXReadPrvg);
	
				SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				parameterXWritePrvg.Value = cp.XWritePrvg;
				myCommand.Parameters.Add(parameterXWritePrvg);
	
				SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				parameterXCurrent.Value = cp.XCurrent;
				myCommand.Parameters.Add(parameterXCurrent);
	
				SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				parameterXStatus.Value = cp.XStatus;
				myCommand.Parameters.Add(parameterXStatus);
	
				SqlParameter parameterDaName = new SqlParameter("@DaName", SqlDbType.NVarChar, 128);
				if (cp.DaName == null)
					parameterDaName.Value = System.DBNull.Value;
				else
					parameterDaName.Value = cp.DaName;
				myCommand.Parameters.Add(parameterDaName);
	
				SqlParameter parameterDaOrigin = new SqlParameter("@DaOrigin", SqlDbType.NVarChar, 512);
				if (cp.DaOrigin == null)
					parameterDaOrigin.Value = System.DBNull.Value;
				else
					parameterDaOrigin.Value = cp.DaOrigin;
				myCommand.Parameters.Add(parameterDaOrigin);
	
				SqlParameter parameterDaChar = new SqlParameter("@DaChar", SqlDbType.NVarChar, 512);
				if (cp.DaChar == null)
					parameterDaChar.Value = System.DBNull.Value;
				else
					parameterDaChar.Value = cp.DaChar;
				myCommand.Parameters.Add(parameterDaChar);
	
				SqlParameter parameterDaOrgan = new SqlParameter("@DaOrgan", SqlDbType.NVarChar, 512);
				if (cp.DaOrgan == null)
					parameterDaOrgan.Value = System.DBNull.Value;
				else
					parameterDaOrgan.Value = cp.DaOrgan;
				myCommand.Parameters.Add(parameterDaOrgan);
	
				SqlParameter parameterDaWork = new SqlParameter("@DaWork", SqlDbType.NVarChar, 512);
				if (cp.DaWork == null)
					parameterDaWork.Value = System.DBNull.Value;
				else
					parameterDaWork.Value = cp.DaWork;
				myCommand.Parameters.Add(parameterDaWork);
	
				// NText is used without a length, so these two fields can hold text longer than
				// the NVarChar columns above.
				SqlParameter parameterDaApply = new SqlParameter("@DaApply", SqlDbType.NText);
				if (cp.DaApply == null)
					parameterDaApply.Value = System.DBNull.Value;
				else
					parameterDaApply.Value = cp.DaApply;
				myCommand.Parameters.Add(parameterDaApply);
	
				SqlParameter parameterDaUsage = new SqlParameter("@DaUsage", SqlDbType.NText);
				if (cp.DaUsage == null)
					parameterDaUsage.Value = System.DBNull.Value;
				else
					parameterDaUsage.Value = cp.DaUsage;
				myCommand.Parameters.Add(parameterDaUsage);
	
				SqlParameter parameterDaPronounce = new SqlParameter("@DaPronounce", SqlDbType.NVarChar, 256);
				if (cp.DaPronounce == null)
					parameterDaPronounce.Value = System.DBNull.Value;
				else
					parameterDaPronounce.Value = cp.DaPronounce;
				myCommand.Parameters.Add(parameterDaPronounce);
	
				SqlParameter parameterDaPictureFile = new SqlParameter("@DaPictureFile", SqlDbType.NVarChar, 1024);
				if (cp.DaPictureFile == null)
					parameterDaPictureFile.Value = System.DBNull.Value;
				else
					parameterDaPictureFile.Value = cp.DaPictureFile;
				myCommand.Parameters.Add(parameterDaPictureFile);
	
				SqlParameter parameterDaVideoFile = new SqlParameter("@DaVideoFile", SqlDbType.NVarChar, 1024);
				if (cp.DaVideoFile == null)
					parameterDaVideoFile.Value = System.DBNull.Value;
				else
					parameterDaVideoFile.Value = cp.DaVideoFile;
				myCommand.Parameters.Add(parameterDaVideoFile);

				// The return value is only filled in after ExecuteNonQuery completes, which is why
				// it is read after this block.
				myConnection.Open();
				myCommand.ExecuteNonQuery();
				myConnection.Close();

				// The procedure's RETURN_VALUE becomes the node's key. A non-integer result would
				// make this cast throw.
				iRet = (int)parameterRetValue.Value;
				cp.IDX = iRet;
				// Children go through EditDB, not AddDB. A child that already has a positive IDX
				// is therefore updated rather than inserted again, and fCheckName can merge it
				// with an existing same-named row.
				if(fChild)
				{
					if(cp.aDaRelateDrug != null)
					{
						cp.aDaRelateDrug.XParent_IDX = iRet;
						cp.aDaRelateDrug.EditDB(connStr, fChild, fCheckName);
					}
					if(cp.aDaNote != null)
					{
						cp.aDaNote.XParent_IDX = iRet;
						cp.aDaNote.EditDB(connStr, fChild, fCheckName);
					}
					if(cp.aDaUseNote != null)
					{
						cp.aDaUseNote.XParent_IDX = iRet;
						cp.aDaUseNote.EditDB(connStr, fChild, fCheckName);
					}
					if(cp.aDaAlias != null)
					{
						cp.aDaAlias.XParent_IDX = iRet;
						cp.aDaAlias.EditDB(connStr, fChild, fCheckName);
					}
				}
				// Keeps the first positive key. For example, returns of 0, 12 and 13 along the
				// chain give 12; returns of 0 and 0 give 0.
				if(iMax <= 0)
					iMax = iRet;
				cp = cp.next;
			}
			return iMax;
		}

		/// <summary>
		/// Asks the copy procedure to duplicate row iIDX with the given XCurrent and XStatus, and
		/// returns the procedure's return value. For iIDX of 0 or less it returns 0 without
		/// touching the database. The in-memory object is left unchanged.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if(iIDX <= 0) return 0;

			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand("DrugAssDrugCopy", myConnection);
			myCommand.CommandType = CommandType.StoredProcedure;
			SqlParameter parameterRetValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			parameterRetValue.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(parameterRetValue);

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
			int iRet = (int)parameterRetValue.Value;
			myConnection.Close();
			return iRet;
		}

		/// <summary>
		/// Looks up a current row with the same DaName and XSource_IDX, and also the same
		/// XParent_IDX when that is positive. It returns the first match's IDX, or -1 when none is
		/// found. The lookup loads the matching rows with unlimited depth, so all their descendants
		/// are read as well.
		/// </summary>
		public int CheckNameDB(string connStr, DGDrugAssDrug ap)
		{
			DGDrugAssDrug c = new DGDrugAssDrug();
			c.FindByDaName(connStr, ap.DaName, ap.XSource_IDX, ap.XParent_IDX);
			if(c.IDX > 0) return c.IDX;
			return -1;
		}

		/// <summary>
		/// Saves the chain node by node, updating rows that have a positive IDX and inserting the
		/// others. It returns the first positive returned key. Each node's IDX is replaced by what
		/// the procedure returned, and child chains are saved recursively with that key as their
		/// parent.
		/// </summary>
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			DGDrugAssDrug cp = this;
			int iRet = 0;
			int iMax = 0;
			string cmd = "";
			int iSavePar = XParent_IDX;
			while(cp != null)
			{
				cp.XParent_IDX = iSavePar;
				// ad check same name here
				if(fCheckName) cp.IDX = CheckNameDB(connStr, cp); // return ID if any
				SqlConnection myConnection1 = new SqlConnection(connStr);
				cmd = "DrugAssDrugAdd";
				// The procedure name and the extra @IDX parameter below both depend on this same
				// test, so they have to change together.
				if(cp.IDX > 0) cmd = "DrugAssDrugEdit";
				SqlCommand myCommand = new SqlCommand(cmd, myConnection1);
				myCommand.CommandType = CommandType.StoredProcedure;
				SqlParameter parameterRetValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterRetValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterRetValue);
				if(String.IsNullOrEmpty(cp.XParent_TBL)) cp.XParent_TBL = "Drug";
				if(String.IsNullOrEmpty(cp.XParent_OBJ)) cp.XParent_OBJ = "DGDrug";
	
				SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				parameterXSource_IDX.Value = cp.XSource_IDX;
				myCommand.Parameters.Add(parameterXSource_IDX);
	
				SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parameterXParent_IDX.Value = cp.XParent_IDX;
				myCommand.Parameters.Add(parameterXParent_IDX);
	
				SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (cp.XParent_TBL == null)
					parameterXParent_TBL.Value = System.DBNull.Value;
				else
					parameterXParent_TBL.Value = cp.XParent_TBL;
				myCommand.Parameters.Add(parameterXParent_TBL);
	
				SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (cp.XParent_OBJ == null)
					parameterXParent_OBJ.Value = System.DBNull.Value;
				else
					parameterXParent_OBJ.Value = cp.XParent_OBJ;
				myCommand.Parameters.Add(parameterXParent_OBJ);
	
				SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if(!cp.XCreateTime.HasValue)
					parameterXCreateTime.Value = System.DBNull.Value;
				else
					parameterXCreateTime.Value = cp.XCreateTime;
				myCommand.Parameters.Add(parameterXCreateTime);
	
				SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if(!cp.XTime.HasValue)
					parameterXTime.Value = System.DBNull.Value;
				else
					parameterXTime.Value = cp.XTime;
				myCommand.Parameters.Add(parameterXTime);
	
				SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (cp.XOwner == null)
					parameterXOwner.Value = System.DBNull.Value;
				else
					parameterXOwner.Value = cp.XOwner;
				myCommand.Parameters.Add(parameterXOwner);
	
				SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				parameterXReadPrvg.Value = cp.XReadPrvg;
				myCommand.Parameters.Add(parameterXReadPrvg);
	
				SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				parameterXWritePrvg.Value = cp.XWritePrvg;
				myCommand.Parameters.Add(parameterXWritePrvg);
	
				SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				parameterXCurrent.Value = cp.XCurrent;
				myCommand.Parameters.Add(parameterXCurrent);
	
				SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				parameterXStatus.Value = cp.XStatus;
				myCommand.Parameters.Add(parameterXStatus);
	
				SqlParameter parameterDaName = new SqlParameter("@DaName", SqlDbType.NVarChar, 128);
				if (cp.DaName == null)
					parameterDaName.Value = System.DBNull.Value;
				else
					parameterDaName.Value = cp.DaName;
				myCommand.Parameters.Add(parameterDaName);
	
				SqlParameter parameterDaOrigin = new SqlParameter("@DaOrigin", SqlDbType.NVarChar, 512);
				if (cp.DaOrigin == null)
					parameterDaOrigin.Value = System.DBNull.Value;
				else
					parameterDaOrigin.Value = cp.DaOrigin;
				myCommand.Parameters.Add(parameterDaOrigin);
	
				SqlParameter parameterDaChar = new SqlParameter("@DaChar", SqlDbType.NVarChar, 512);
				if (cp.DaChar == null)
					parameterDaChar.Value = System.DBNull.Value;
				else
					parameterDaChar.Value = cp.DaChar;
				myCommand.Parameters.Add(parameterDaChar);
	
				SqlParameter parameterDaOrgan = new SqlParameter("@DaOrgan", SqlDbType.NVarChar, 512);
				if (cp.DaOrgan == null)
					parameterDaOrgan.Value = System.DBNull.Value;
				else
					parameterDaOrgan.Value = cp.DaOrgan;
				myCommand.Parameters.Add(parameterDaOrgan);
	
				SqlParameter parameterDaWork = new SqlParameter("@DaWork", SqlDbType.NVarChar, 512);
				if (cp.DaWork == null)
					parameterDaWork.Value = System.DBNull.Value;
				else
					parameterDaWork.Value = cp.DaWork;
				myCommand.Parameters.Add(parameterDaWork);
	
				SqlParameter parameterDaApply = new SqlParameter("@DaApply", SqlDbType.NText);
				if (cp.DaApply == null)
					parameterDaApply.Value = System.DBNull.Value;
				else
					parameterDaApply.Value = cp.DaApply;
				myCommand.Parameters.Add(parameterDaApply);
	
				SqlParameter parameterDaUsage = new SqlParameter("@DaUsage", SqlDbType.NText);
				if (cp.DaUsage == null)
					parameterDaUsage.Value = System.DBNull.Value;
				else
					parameterDaUsage.Value = cp.DaUsage;
				myCommand.Parameters.Add(parameterDaUsage);
	
				SqlParameter parameterDaPronounce = new SqlParameter("@DaPronounce", SqlDbType.NVarChar, 256);
				if (cp.DaPronounce == null)
					parameterDaPronounce.Value = System.DBNull.Value;
				else
					parameterDaPronounce.Value = cp.DaPronounce;
				myCommand.Parameters.Add(parameterDaPronounce);
	
				SqlParameter parameterDaPictureFile = new SqlParameter("@DaPictureFile", SqlDbType.NVarChar, 1024);
				if (cp.DaPictureFile == null)
					parameterDaPictureFile.Value = System.DBNull.Value;
				else
					parameterDaPictureFile.Value = cp.DaPictureFile;
				myCommand.Parameters.Add(parameterDaPictureFile);
	
				SqlParameter parameterDaVideoFile = new SqlParameter("@DaVideoFile", SqlDbType.NVarChar, 1024);
				if (cp.DaVideoFile == null)
					parameterDaVideoFile.Value = System.DBNull.Value;
				else
					parameterDaVideoFile.Value = cp.DaVideoFile;
				myCommand.Parameters.Add(parameterDaVideoFile);

				// Only the edit call receives @IDX. The add call relies on the procedure to
				// generate the key.
				if(cp.IDX > 0)
				{
					SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
					parameterIDX.Value = cp.IDX;
					myCommand.Parameters.Add(parameterIDX);
				}

				myConnection1.Open();
				myCommand.ExecuteNonQuery();
				myConnection1.Close();
				// retvalue > 0 is ID
				iRet = (int)parameterRetValue.Value;
				// Children get the returned key, not the earlier IDX, because on an insert the key
				// exists only after the call.
				if(fChild)
				{
					if(cp.aDaRelateDrug != null)
					{
						cp.aDaRelateDrug.XParent_IDX = iRet;
						cp.aDaRelateDrug.EditDB(connStr, fChild, fCheckName);
					}
					if(cp.aDaNote != null)
					{
						cp.aDaNote.XParent_IDX = iRet;
						cp.aDaNote.EditDB(connStr, fChild, fCheckName);
					}
					if(cp.aDaUseNote != null)
					{
						cp.aDaUseNote.XParent_IDX = iRet;
						cp.aDaUseNote.EditDB(connStr, fChild, fCheckName);
					}
					if(cp.aDaAlias != null)
					{
						cp.aDaAlias.XParent_IDX = iRet;
						cp.aDaAlias.EditDB(connStr, fChild, fCheckName);
					}
				}
				if(iMax <= 0)
					iMax = iRet;
				// After this step, running EditDB again on the same chain updates the rows instead
				// of inserting them again, as long as the returned keys were positive.
				cp.IDX = iRet;// for relate
				cp = cp.next;
			}
			// Writes one console line per call with the procedure name used for the last node, the
			// head's DaName and the returned key.
			Console.WriteLine("DGDrugAssDrug {0} {1}  => {2}", cmd, DaName, iMax);
			return iMax;
		}

		/// <summary>
		/// Deletes each node's child chains before the node itself. On the first node with IDX of 0
		/// or less it returns 0, after deleting that node's children, and does not visit the later
		/// siblings. It returns 1 once every node has been sent to the delete procedure.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
			for(DGDrugAssDrug cp = this; cp != null; cp = cp.next)
			{
				if(fChild)
				{
					if(cp.aDaRelateDrug != null)
					{
						cp.aDaRelateDrug.DeleteDB(connStr, fChild);
					}
					if(cp.aDaNote != null)
					{
						cp.aDaNote.DeleteDB(connStr, fChild);
					}
					if(cp.aDaUseNote != null)
					{
						cp.aDaUseNote.DeleteDB(connStr, fChild);
					}
					if(cp.aDaAlias != null)
					{
						cp.aDaAlias.DeleteDB(connStr, fChild);
					}
				}
				if(cp.IDX <= 0) return 0;
				SqlConnection myConnection = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("DrugAssDrugDelete", myConnection);
				myCommand.CommandType = CommandType.StoredProcedure;
				SqlParameter parameterRetValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterRetValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterRetValue);

				SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				parameterIDX.Value = cp.IDX;
				myCommand.Parameters.Add(parameterIDX);
				
				myConnection.Open();
				myCommand.ExecuteNonQuery();
				myConnection.Close();
			}
			return 1;
		}

		/// <summary>
		/// Builds "id : name" for current rows. For example, 42 with a name of "Ginger" gives "42 :
		/// Ginger". If no current row matches, the result is just "42". Each additional matching
		/// row would append another " : name".
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string strRet = iID.ToString()?? "";

			String cmd = "SELECT DaName FROM DrugAssDrug WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(cmd, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();	
			while (myReader.Read())
			{
				if(!myReader.IsDBNull(0))strRet = strRet + " : " + myReader.GetString(0);
			}
			myReader.Close();
			myConnection.Close();
			return strRet;
		}

		/// <summary>
		/// Loads one row by key, with full fields and children down to maxLevel. If no row matches,
		/// this instance keeps its previous contents.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT * FROM DrugAssDrug WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		// get a raw and all Brothers
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			// The first SELECT puts the requested row at the head. The UNION ALL then appends
			// every other row with the same parent, regardless of XCurrent. For example, id 7
			// under parent 3 with siblings 8 and 9 gives the chain 7, 8, 9, where the order of 8
			// and 9 is up to the server.
			string myQuery = "SELECT * FROM DrugAssDrug WHERE IDX=" + iID.ToString() +
				" UNION ALL SELECT * FROM DrugAssDrug WHERE XPARENT_IDX IN "
			 + " (SELECT XPARENT_IDX FROM DrugAssDrug WHERE IDX=" + iID.ToString()
			 + ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads every current row under one parent as a chain. Callers create a fresh child object
		/// and call this with the owner's IDX.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT * from DrugAssDrug where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Runs a query that must return the table's columns in the order read below, because the
		/// fields are taken by ordinal from 0 to 21. This instance becomes the first node and later
		/// rows get new nodes. With no rows, this instance, including its next, is left untouched.
		/// </summary>
		public int GetDBbySql(string connStr, String myQuery, int cLevel, int maxLevel)
		{
			DGDrugAssDrug cp;
			DGDrugAssDrug lp = null;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();	
			int iFli = 0;
			while (myReader.Read())
			{
				if(iFli == 0)
				{
					cp = this;
				}
				else
				{
					cp = new DGDrugAssDrug();
				}
				iFli++;
				// The previous node is linked to the current one before its fields are filled,
				// which builds the chain in reader order.
				if(lp != null) lp.next = cp;
				if(!myReader.IsDBNull(0)) cp.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) cp.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) cp.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) cp.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4)) cp.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5)) cp.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) cp.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) cp.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8)) cp.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) cp.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) cp.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11)) cp.XStatus = myReader.GetInt32(11);
				if(!myReader.IsDBNull(12)) cp.DaName = myReader.GetString(12);
				if(!myReader.IsDBNull(13)) cp.DaOrigin = myReader.GetString(13);
				if(!myReader.IsDBNull(14)) cp.DaChar = myReader.GetString(14);
				if(!myReader.IsDBNull(15)) cp.DaOrgan = myReader.GetString(15);
				if(!myReader.IsDBNull(16)) cp.DaWork = myReader.GetString(16);
				if(!myReader.IsDBNull(17)) cp.DaApply = myReader.GetString(17);
				if(!myReader.IsDBNull(18)) cp.DaUsage = myReader.GetString(18);
				if(!myReader.IsDBNull(19)) cp.DaPronounce = myReader.GetString(19);
				if(!myReader.IsDBNull(20)) cp.DaPictureFile = myReader.GetString(20);
				if(!myReader.IsDBNull(21)) cp.DaVideoFile = myReader.GetString(21);
				// maxLevel below 0 means no limit. With cLevel 0 and maxLevel 2, 1 < 2 loads the
				// children at level 1, but they test 2 < 2 and load no grandchildren. With
				// maxLevel 1, no children are loaded at all.
				if(maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					// all the children type Table, PK = parentPK
					cp.aDaRelateDrug = new DGDaRelateDrug();
					cp.aDaRelateDrug.GetDBbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
					cp.aDaNote = new DGDaNote();
					cp.aDaNote.GetDBbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
					cp.aDaUseNote = new DGDaUseNote();
					cp.aDaUseNote.GetDBbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
					cp.aDaAlias = new DGDaAlias();
					cp.aDaAlias.GetDBbyPar(connStr, cp.IDX, cLevel +1, maxLevel);
				}
				lp = cp;
			}
			myReader.Close();
			myConnection.Close();
			return 1;
		}

		/// <summary>
		/// Lists the thirteen columns, in the order that GetDBHeadbySql reads by ordinal 0 to 12,
		/// for callers that build their own head queries.
		/// </summary>
		public string GetDBHeadFields()
		{
			return "DrugAssDrug.IDX,DrugAssDrug.XSource_IDX,DrugAssDrug.XParent_IDX,DrugAssDrug.XParent_TBL,DrugAssDrug.XParent_OBJ,DrugAssDrug.XCreateTime,DrugAssDrug.XTime,DrugAssDrug.XOwner,DrugAssDrug.XReadPrvg,DrugAssDrug.XWritePrvg,DrugAssDrug.XCurrent,DrugAssDrug.XStatus,DrugAssDrug.DaName";
		}

		/// <summary>
		/// Loads one row by key in head-only form, which leaves the Da fields other than DaName
		/// untouched.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT DrugAssDrug.IDX,DrugAssDrug.XSource_IDX,DrugAssDrug.XParent_IDX,DrugAssDrug.XParent_TBL,DrugAssDrug.XParent_OBJ,DrugAssDrug.XCreateTime,DrugAssDrug.XTime,DrugAssDrug.XOwner,DrugAssDrug.XReadPrvg,DrugAssDrug.XWritePrvg,DrugAssDrug.XCurrent,DrugAssDrug.XStatus,DrugAssDrug.DaName FROM DrugAssDrug WHERE IDX=" + iID.ToString();
			this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Head-only form of GetDBbyPar, returning every current row under the given parent.
		/// </summary>
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT DrugAssDrug.IDX,DrugAssDrug.XSource_IDX,DrugAssDrug.XParent_IDX,DrugAssDrug.XParent_TBL,DrugAssDrug.XParent_OBJ,DrugAssDrug.XCreateTime,DrugAssDrug.XTime,DrugAssDrug.XOwner,DrugAssDrug.XReadPrvg,DrugAssDrug.XWritePrvg,DrugAssDrug.XCurrent,DrugAssDrug.XStatus,DrugAssDrug.DaName from DrugAssDrug where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// sFilter is placed directly after the table name and followed by " AND
		/// DrugAssDrug.XCurrent = 1", so it has to contain its own WHERE. For example, "WHERE
		/// DaName LIKE N'A%'" becomes "... from DrugAssDrug WHERE DaName LIKE N'A%' AND
		/// DrugAssDrug.XCurrent = 1".
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, String sFilter, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT DrugAssDrug.IDX,DrugAssDrug.XSource_IDX,DrugAssDrug.XParent_IDX,DrugAssDrug.XParent_TBL,DrugAssDrug.XParent_OBJ,DrugAssDrug.XCreateTime,DrugAssDrug.XTime,DrugAssDrug.XOwner,DrugAssDrug.XReadPrvg,DrugAssDrug.XWritePrvg,DrugAssDrug.XCurrent,DrugAssDrug.XStatus,DrugAssDrug.DaName from DrugAssDrug ";
			if(sFilter != null && sFilter != "")myQuery += sFilter + " AND DrugAssDrug.XCurrent = 1";
			else myQuery += " WHERE DrugAssDrug.XCurrent = 1";
			this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		// MoreHead
		public int GetDBHeadbyFilterX(string connStr, String sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			// The base query already ends in "WHERE XCurrent = 1", so sFilter has to continue that
			// condition. For example, nMax 10 with "AND XSource_IDX=5" gives "SELECT TOP 10 ...
			// WHERE XCurrent = 1 AND XSource_IDX=5 AND DrugAssDrug.XCurrent = 1". nMax of 0 or
			// less adds no TOP clause.
			string myQuery = "SELECT ";
			if(IsDistinct) myQuery += " DISTINCT";
			if(nMax > 0) myQuery += " TOP " + nMax.ToString();
			myQuery += " DrugAssDrug.IDX,DrugAssDrug.XSource_IDX,DrugAssDrug.XParent_IDX,DrugAssDrug.XParent_TBL,DrugAssDrug.XParent_OBJ,DrugAssDrug.XCreateTime,DrugAssDrug.XTime,DrugAssDrug.XOwner,DrugAssDrug.XReadPrvg,DrugAssDrug.XWritePrvg,DrugAssDrug.XCurrent,DrugAssDrug.XStatus,DrugAssDrug.DaName from DrugAssDrug WHERE XCurrent = 1 ";
			if(sFilter != null && sFilter != "")myQuery += sFilter  + " AND DrugAssDrug.XCurrent = 1";

			this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		// SELECT $HEADFIELDS FROM DrugAssDrug  WHERE XCurrent = 1 AND HeadIDX = 999
		public int GetDBHeadbySqlX(string connStr, String sQuery, int cLevel, int maxLevel)
		{
			// Every "$HEADFIELDS" in the caller's query is replaced with the head column list, so
			// any column order the reader depends on comes from here. A null sQuery throws before
			// any database call is made.
			String myQuery = sQuery.Replace("$HEADFIELDS", "DrugAssDrug.IDX,DrugAssDrug.XSource_IDX,DrugAssDrug.XParent_IDX,DrugAssDrug.XParent_TBL,DrugAssDrug.XParent_OBJ,DrugAssDrug.XCreateTime,DrugAssDrug.XTime,DrugAssDrug.XOwner,DrugAssDrug.XReadPrvg,DrugAssDrug.XWritePrvg,DrugAssDrug.XCurrent,DrugAssDrug.XStatus,DrugAssDrug.DaName");
			this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Reads only the thirteen head columns, so the Da fields other than DaName keep whatever
		/// the nodes held before. Children are loaded through their own head loaders, under the
		/// same depth rule as the full loader.
		/// </summary>
		public int GetDBHeadbySql(string connStr, String myQuery, int cLevel, int maxLevel)
		{
			DGDrugAssDrug cp;
			DGDrugAssDrug lp = null;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();	
			int iFli = 0;
			while (myReader.Read())
			{
				if(iFli == 0)
				{
					cp = this;
				}
				else
				{
					cp = new DGDrugAssDrug();
				}
				iFli++;
				if(lp != null) lp.next = cp;
				if(!myReader.IsDBNull(0))cp.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1))cp.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2))cp.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3))cp.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4))cp.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5))cp.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6))cp.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7))cp.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8))cp.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9))cp.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10))cp.XCurrent = myReader.GetInt32(10);
				// Any save of a node loaded this way sends XStatus as it stands, with the offset
				// included.
				if(!myReader.IsDBNull(11))cp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;// this is special
				if(!myReader.IsDBNull(12))cp.DaName = myReader.GetString(12);
				if(maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					// all the children type Table, PK = parentPK
					cp.aDaRelateDrug = new DGDaRelateDrug();
					cp.aDaRelateDrug.GetDBHeadbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
					cp.aDaNote = new DGDaNote();
					cp.aDaNote.GetDBHeadbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
					cp.aDaUseNote = new DGDaUseNote();
					cp.aDaUseNote.GetDBHeadbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
					cp.aDaAlias = new DGDaAlias();
					cp.aDaAlias.GetDBHeadbyPar(connStr, cp.IDX, cLevel +1, maxLevel);
				}
				lp = cp;
			}
			myReader.Close();
			myConnection.Close();
			return 1;
		}
		// the first need not to new() ; else get by searil, some case for spped
		public int GetDBHeadbySql(string connStr, String myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
		{
			// Builds the same chain as the head loader without a list, and also adds every node,
			// starting with this instance, to aList. This lets callers reach nodes by position
			// without walking next.
			DGDrugAssDrug cp;
			DGDrugAssDrug lp = null;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();	
			int iFli = 0;
			while (myReader.Read())
			{
				if(iFli == 0)
				{
					cp = this;
				}
				else
				{
					cp = new DGDrugAssDrug();
				}
				iFli++;
				if(lp != null) lp.next = cp;
				if(!myReader.IsDBNull(0))cp.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1))cp.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2))cp.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3))cp.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4))cp.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5))cp.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6))cp.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7))cp.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8))cp.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9))cp.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10))cp.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11))cp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;// this is special
				if(!myReader.IsDBNull(12))cp.DaName = myReader.GetString(12);
				if(maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					// all the children type Table, PK = parentPK
					cp.aDaRelateDrug = new DGDaRelateDrug();
					cp.aDaRelateDrug.GetDBHeadbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
					cp.aDaNote = new DGDaNote();
					cp.aDaNote.GetDBHeadbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
					cp.aDaUseNote = new DGDaUseNote();
					cp.aDaUseNote.GetDBHeadbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
					cp.aDaAlias = new DGDaAlias();
					cp.aDaAlias.GetDBHeadbyPar(connStr, cp.IDX, cLevel +1, maxLevel);
				}
				// The node is added after its children are loaded, so the list holds the nodes in
				// reader order and complete with their children.
				aList.Add(cp);
				lp = cp;
			}
			myReader.Close();
			myConnection.Close();
			return 1;
		}

		/// <summary>
		/// Same full load as the other GetDBbySql overload, and it also adds each node, starting
		/// with this instance, to aList in reader order.
		/// </summary>
		public int GetDBbySql(string connStr, String myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
		{
			DGDrugAssDrug cp;
			DGDrugAssDrug lp = null;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();	
			int iFli = 0;
			while (myReader.Read())
			{
				if(iFli == 0)
				{
					cp = this;
				}
				else
				{
					cp = new DGDrugAssDrug();
				}
				iFli++;
				if(lp != null) lp.next = cp;
				if(!myReader.IsDBNull(0))cp.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1))cp.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2))cp.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3))cp.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4))cp.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5))cp.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6))cp.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7))cp.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8))cp.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9))cp.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10))cp.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11))cp.XStatus = myReader.GetInt32(11);
				if(!myReader.IsDBNull(12))cp.DaName = myReader.GetString(12);
				if(!myReader.IsDBNull(13))cp.DaOrigin = myReader.GetString(13);
				if(!myReader.IsDBNull(14))cp.DaChar = myReader.GetString(14);
				if(!myReader.IsDBNull(15))cp.DaOrgan = myReader.GetString(15);
				if(!myReader.IsDBNull(16))cp.DaWork = myReader.GetString(16);
				if(!myReader.IsDBNull(17))cp.DaApply = myReader.GetString(17);
				if(!myReader.IsDBNull(18))cp.DaUsage = myReader.GetString(18);
				if(!myReader.IsDBNull(19))cp.DaPronounce = myReader.GetString(19);
				if(!myReader.IsDBNull(20))cp.DaPictureFile = myReader.GetString(20);
				if(!myReader.IsDBNull(21))cp.DaVideoFile = myReader.GetString(21);
				if(maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					// all the children type Table, PK = parentPK
					cp.aDaRelateDrug = new DGDaRelateDrug();
					cp.aDaRelateDrug.GetDBbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
					cp.aDaNote = new DGDaNote();
					cp.aDaNote.GetDBbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
					cp.aDaUseNote = new DGDaUseNote();
					cp.aDaUseNote.GetDBbyPar(connStr, cp.IDX, cLevel + 1, maxLevel);
					cp.aDaAlias = new DGDaAlias();
					cp.aDaAlias.GetDBbyPar(connStr, cp.IDX, cLevel +1, maxLevel);
				}
				// The list receives the same node objects that are in the chain, not copies of
				// them.
				aList.Add(cp);
				lp = cp;
			}
			myReader.Close();
			myConnection.Close();
			return 1;
		}

		/// <summary>
		/// Adds to aList the key of every current row with this DaName and source. Nothing is
		/// cleared first, so repeated calls keep appending, and no match adds nothing.
		/// </summary>
		public void FindByDaName(string connStr, String sValue, int iSource, ArrayList aList)
		{
			String cmd = "SELECT IDX from DrugAssDrug where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND DaName = @DaName";
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(cmd, myConnection);
			SqlParameter parameterDaName = new SqlParameter("@DaName", SqlDbType.NVarChar);
			// A null name is sent as an empty string, so it matches rows whose DaName is empty
			// rather than rows where it is NULL.
			parameterDaName.Value = sValue ?? "";
			myCommand.Parameters.Add(parameterDaName);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();	
			while (myReader.Read())
			{
				if(!myReader.IsDBNull(0))aList.Add(myReader.GetInt32(0));
			}
			myReader.Close();
			myConnection.Close();
		}

		/// <summary>
		/// Loads into this instance the current rows with the given source and name, filtered by
		/// parent only when iParent is positive. Single quotes are doubled, so the name it's
		/// becomes N'it''s'. The load has unlimited depth. When nothing matches, IDX keeps its
		/// previous value.
		/// </summary>
		public void FindByDaName(string connStr, String sValue, int iSource, int iParent)
		{
			String myQuery = "SELECT * from DrugAssDrug where XCurrent = 1 "
				+ " AND XSource_IDX=" + iSource.ToString() 
				+ ((iParent > 0) ? $" AND XParent_IDX={iParent}" : "")
				+ " AND DaName = N'" + (sValue ?? "").Replace("'", "''") + "'";
			GetDBbySql(connStr, myQuery, 0, -1);
		}

		// lookup to the end
		public DGDrugAssDrug GetLast()
		{
			// Walks next to the node whose next is null. For A->B->C it returns C, and for a
			// single node it returns this instance.
			for(DGDrugAssDrug cp = this; cp != null; cp = cp.next)
			{
				if(cp.next == null) return cp;
			}
			return null;
		}
		// 注意 cp(this) parent xparent idx 可能會被修改,但 rp 卻不
		public int XCopy(DGDrugAssDrug bp)
		{
			// Copies the bp chain into this node and into new nodes appended after it. IDX is not
			// copied, so new nodes keep 0 and are inserted by EditDB, while the head keeps its own
			// IDX. If bp has one node, this.next is kept, and a child left null in bp keeps the
			// existing child here.
			if(bp == null) return 0;
			int iFli = 0;
			DGDrugAssDrug lp = null;
			DGDrugAssDrug cp = this;
			for(DGDrugAssDrug rp = bp; rp != null; rp = rp.next)
			{
				if(iFli != 0)
				{
					cp = new DGDrugAssDrug();
					lp.next = cp;
				}
				iFli++;
				cp.XSource_IDX = rp.XSource_IDX;
				cp.XParent_IDX = rp.XParent_IDX;
				cp.XParent_TBL = rp.XParent_TBL;
				cp.XParent_OBJ = rp.XParent_OBJ;
				cp.XCreateTime = rp.XCreateTime;
				cp.XTime = rp.XTime;
				cp.XOwner = rp.XOwner;
				cp.XReadPrvg = rp.XReadPrvg;
				cp.XWritePrvg = rp.XWritePrvg;
				cp.XCurrent = rp.XCurrent;
				cp.XStatus = rp.XStatus;
				cp.DaName = rp.DaName;
				cp.DaOrigin = rp.DaOrigin;
				cp.DaChar = rp.DaChar;
				cp.DaOrgan = rp.DaOrgan;
				cp.DaWork = rp.DaWork;
				cp.DaApply = rp.DaApply;
				cp.DaUsage = rp.DaUsage;
				cp.DaPronounce = rp.DaPronounce;
				cp.DaPictureFile = rp.DaPictureFile;
				cp.DaVideoFile = rp.DaVideoFile;
				if(rp.aDaRelateDrug != null)
				{
					// Each child chain is copied into a new object through that child's own XCopy,
					// so the copy never shares child nodes with the source.
					cp.aDaRelateDrug = new DGDaRelateDrug();
					cp.aDaRelateDrug.XCopy(rp.aDaRelateDrug);
				}
				if(rp.aDaNote != null)
				{
					cp.aDaNote = new DGDaNote();
					cp.aDaNote.XCopy(rp.aDaNote);
				}
				if(rp.aDaUseNote != null)
				{
					cp.aDaUseNote = new DGDaUseNote();
					cp.aDaUseNote.XCopy(rp.aDaUseNote);
				}
				if(rp.aDaAlias != null)
				{
					cp.aDaAlias = new DGDaAlias();
					cp.aDaAlias.XCopy(rp.aDaAlias);
				}
				lp = cp;
			}
			return 1;
		}

		/// <summary>
		/// Returns "" if IDX is 0 or less. Otherwise each line is indented by nind spaces. iopt
		/// above 0 adds the bookkeeping fields. Child chains are indented two more spaces under a
		/// label line, and later siblings follow after an extra line break at the same indent.
		/// </summary>
		public string ToString(int nind, int iopt) // iopt=0, student view, iopt=1, Admin view
		{
			string str = "";
			if(IDX <= 0) return str;
			string strSpan = "";
			for(int iFli = 0; iFli < nind; iFli++) strSpan += " ";
			str += strSpan + "*IDX: " + IDX.ToString() + "\r\n";
			if(iopt > 0)
			{
				str += strSpan + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				str += strSpan + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				str += strSpan + "XParent_TBL: " + XParent_TBL + "\r\n";
				str += strSpan + "XParent_OBJ: " + XParent_OBJ + "\r\n";

				if(XCreateTime.HasValue)str += strSpan + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if(XTime.HasValue)str += strSpan + "XTime: " + XTime.ToString() + "\r\n";
				if(XOwner != null) str += strSpan + "XOwner: " + XOwner + "\r\n";
				str += strSpan + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				str += strSpan + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				str += strSpan + "XCurrent: " + XCurrent.ToString() + "\r\n";
				str += strSpan + "XStatus: " + XStatus.ToString() + "\r\n";
			}

			str += strSpan + "DaName: " + DaName + "\r\n";
			str += strSpan + "DaOrigin: " + DaOrigin + "\r\n";
			str += strSpan + "DaChar: " + DaChar + "\r\n";
			str += strSpan + "DaOrgan: " + DaOrgan + "\r\n";
			str += strSpan + "DaWork: " + DaWork + "\r\n";
			str += strSpan + "DaApply: " + DaApply + "\r\n";
			str += strSpan + "DaUsage: " + DaUsage + "\r\n";
			str += strSpan + "DaPronounce: " + DaPronounce + "\r\n";
			str += strSpan + "DaPictureFile: " + DaPictureFile + "\r\n";
			str += strSpan + "DaVideoFile: " + DaVideoFile + "\r\n";
			if(aDaRelateDrug != null)
			{
				str += strSpan + "DaRelateDrug:" + "\r\n";
				str += aDaRelateDrug.ToString(nind + 2, iopt);
			}
			if(aDaNote != null)
			{
				str += strSpan + "DaNote:" + "\r\n";
				str += aDaNote.ToString(nind + 2, iopt);
			}
			if(aDaUseNote != null)
			{
				str += strSpan + "DaUseNote:" + "\r\n";
				str += aDaUseNote.ToString(nind + 2, iopt);
			}
			if(aDaAlias != null)
			{
				str += strSpan + "DaAlias:" + "\r\n";
				str += aDaAlias.ToString(nind + 2, iopt);
			}
			if(next != null) str += "\r\n" + next.ToString(nind, iopt);
			return str;
		}
		/// <summary>
		/// Builds one MsoNormal paragraph per field, indented with nind non-breaking spaces, and
		/// HTML-encodes the Da values. Siblings are appended with no separator between them.
		/// </summary>
		public string ToHTML(int nind) // HTML
		{
			string str = "";
			if(IDX <= 0) return str;
			string strSpan = "";
			for(int iFli = 0; iFli < nind; iFli++) strSpan += "&nbsp;";

			// The key is rendered as a link whose href is the class name, a colon and the IDX. For
			// IDX 5, that is "DGDrugAssDrug:5".
			str += "<P class=\"MsoNormal\"><span>" + strSpan + "<b>*DrugAssDrug: </b></span><a href=\"" + "DGDrugAssDrug:"  + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			str += "<P class=\"MsoNormal\"><span>" + strSpan + "&nbsp;&nbsp;<b>DaName: </b>" + System.Net.WebUtility.HtmlEncode(DaName) + "</span></P>";
			str += "<P class=\"MsoNormal\"><span>" + strSpan + "&nbsp;&nbsp;<b>DaOrigin: </b>" + System.Net.WebUtility.HtmlEncode(DaOrigin) + "</span></P>";
			str += "<P class=\"MsoNormal\"><span>" + strSpan + "&nbsp;&nbsp;<b>DaChar: </b>" + System.Net.WebUtility.HtmlEncode(DaChar) + "</span></P>";
			str += "<P class=\"MsoNormal\"><span>" + strSpan + "&nbsp;&nbsp;<b>DaOrgan: </b>" + System.Net.WebUtility.HtmlEncode(DaOrgan) + "</span></P>";
			str += "<P class=\"MsoNormal\"><span>" + strSpan + "&nbsp;&nbsp;<b>DaWork: </b>" + System.Net.WebUtility.HtmlEncode(DaWork) + "</span></P>";
			str += "<P class=\"MsoNormal\"><span>" + strSpan + "&nbsp;&nbsp;<b>DaApply: </b>" + System.Net.WebUtility.HtmlEncode(DaApply) + "</span></P>";
			str += "<P class=\"MsoNormal\"><span>" + strSpan + "&nbsp;&nbsp;<b>DaUsage: </b>" + System.Net.WebUtility.HtmlEncode(DaUsage) + "</span></P>";
			str += "<P class=\"MsoNormal\"><span>" + strSpan + "&nbsp;&nbsp;<b>DaPronounce: </b>" + System.Net.WebUtility.HtmlEncode(DaPronounce) + "</span></P>";
			str += "<P class=\"MsoNormal\"><span>" + strSpan + "&nbsp;&nbsp;<b>DaPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(DaPictureFile) + "</span></P>";
			str += "<P class=\"MsoNormal\"><span>" + strSpan + "&nbsp;&nbsp;<b>DaVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(DaVideoFile) + "</span></P>";
			if(aDaRelateDrug != null)
			{
				str += aDaRelateDrug.ToHTML(nind + 2);
			}
			if(aDaNote != null)
			{
				str += aDaNote.ToHTML(nind + 2);
			}
			if(aDaUseNote != null)
			{
				str += aDaUseNote.ToHTML(nind + 2);
			}
			if(aDaAlias != null)
			{
				str += aDaAlias.ToHTML(nind + 2);
			}
			if(next != null) str += next.ToHTML(nind);
			return str;
		}

		/// <summary>
		/// Writes plain lines in which the key is shown as "&lt;&lt;IDX@DGDrugAssDrug:IDX&gt;&gt;".
		/// For IDX 5 that is "*DrugAssDrug:&lt;&lt;5@DGDrugAssDrug:5&gt;&gt;". The Da values are
		/// not escaped.
		/// </summary>
		public string ToTagString(int nind)
		{
			string str = "";
			if(IDX <= 0) return str;
			string strSpan = "";
			for(int iFli = 0; iFli < nind; iFli++) strSpan += " ";

			str += strSpan + "*DrugAssDrug:<<" + IDX.ToString() + "@DGDrugAssDrug:"  + IDX.ToString() + ">>" + "\r\n";
			str += strSpan + "  DaName: " + DaName + "\r\n";
			str += strSpan + "  DaOrigin: " + DaOrigin + "\r\n";
			str += strSpan + "  DaChar: " + DaChar + "\r\n";
			str += strSpan + "  DaOrgan: " + DaOrgan + "\r\n";
			str += strSpan + "  DaWork: " + DaWork + "\r\n";
			str += strSpan + "  DaApply: " + DaApply + "\r\n";
			str += strSpan + "  DaUsage: " + DaUsage + "\r\n";
			str += strSpan + "  DaPronounce: " + DaPronounce + "\r\n";
			str += strSpan + "  DaPictureFile: " + DaPictureFile + "\r\n";
			str += strSpan + "  DaVideoFile: " + DaVideoFile + "\r\n";
			// Child chains render two spaces deeper, and later siblings follow at the same depth
			// with no blank line between them.
			if(aDaRelateDrug != null)
			{
				str += aDaRelateDrug.ToTagString(nind + 2);
			}
			if(aDaNote != null)
			{
				str += aDaNote.ToTagString(nind + 2);
			}
			if(aDaUseNote != null)
			{
				str += aDaUseNote.ToTagString(nind + 2);
			}
			if(aDaAlias != null)
			{
				str += aDaAlias.ToTagString(nind + 2);
			}
			if(next != null) str += next.ToTagString(nind);
			return str;
		}
	}
}
