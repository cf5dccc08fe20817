/*
 * Maps rows of the AcuCureTypeSubPart table onto a serializable object that doubles as a singly
 * linked list through `next`, where each node may own a child list of ACAcuCureTypeKey records and
 * may load its ACAcuCureTypePart parent. Loaders run a query, write the first row into `this` and
 * append a new node for every further row, then recurse into each node's key list while the level
 * limit allows. Writers walk the list and call one stored procedure per node, handing each
 * returned IDX to that node's key list as its XParent_IDX before saving the children. Text writers
 * (XML, plain text, HTML, tag text) print a node, then its key list one indent deeper, then its
 * siblings at the same indent.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;
using System.Collections.Generic;
namespace Com.Torvilio.Acupuncture
{
	/// <summary>
	/// One node of a sibling chain: `this` is the head and `next` links the rest, so most members
	/// act on the whole chain starting at the node they are called on.
	/// </summary>
	[Serializable]
	public class ACAcuCureTypeSubPart {
		/// <summary>
		/// Row key; loaders fill it from column 0, and AddDB and EditDB overwrite it with the
		/// stored procedure's return value after each save.
		/// </summary>
		public int IDX;
		public int XSource_IDX;
		/// <summary>
		/// Parent row id; AddDB and EditDB copy the head's value onto every node in the chain
		/// before saving, and GetParentData only loads a parent when it is above zero.
		/// </summary>
		public int XParent_IDX;
		public string XParent_TBL;
		public string XParent_OBJ;
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		public int XCurrent;
		/// <summary>
		/// Set to RecordStatusEnum.Actived by the constructor and Init; the header loaders add
		/// RecordStatusEnum.HeaderOnly to the stored value, so a header-only node carries a
		/// different status from a fully loaded one.
		/// </summary>
		public int XStatus;
		public string CureTypeSubPartSeq;
		public string CureTypeSubPartName;
		public string CureTypeSubPartContent;
		public string CureTypeSubPartPictureFile;
		public string CureTypeSubPartVideoFile;
		/// <summary>
		/// Head of this node's child key list; saves push this node's IDX into it as XParent_IDX,
		/// and the loaders create it again on every read while the level limit allows.
		/// </summary>
		public ACAcuCureTypeKey aAcuCureTypeKey;
		/// <summary>
		/// Next sibling in the chain, or null at the tail; the loaders set it on the previous node
		/// as each new row is read.
		/// </summary>
		public ACAcuCureTypeSubPart next;
 		/** reset link
		*/
		public void ResetLink(List<SubjectXX> aList) {
			// Walks the whole chain from this node: on each node's content it runs
			// Helper.RemoveLink and then Helper.SetLink with aList, in that order, then calls the
			// node's key list so every child key is handled the same way.
			for (ACAcuCureTypeSubPart ap = this; ap != null; ap = ap.next) {
				Helper.RemoveLink(ref ap.CureTypeSubPartContent);
				Helper.SetLink(ref ap.CureTypeSubPartContent,aList);
				if (ap.aAcuCureTypeKey != null) ap.aAcuCureTypeKey.ResetLink(aList);
			}
		}
		/// <summary>
		/// Filled only by GetParentData; it stays null until that call and is not read by any save
		/// or text writer in this class.
		/// </summary>
		public ACAcuCureTypePart aParent = null;
		/// <summary>
		/// 建構子
		/// </summary>
		public ACAcuCureTypeSubPart() {
			// Stamps a new record with the current time for both times, the current user as owner,
			// the global read and write privileges, the current-version flag and active status, so
			// AddDB can insert it without further setup.
			this.XCreateTime = DateTime.Now;
			this.XTime = DateTime.Now;
			this.XOwner = MDGVar.CurrentUserID;
			this.XReadPrvg = MDGVar.ReadPrivilege;
			this.XWritePrvg = MDGVar.WritePrivilege;
			this.XCurrent = (int)MDGVar.XCurrent.Current;
			this.XStatus = (int)RecordStatusEnum.Actived;
		}
		/// <summary>
		/// 初始化
		/// </summary>
		public void Init() {
			// Reapplies exactly the constructor's defaults, which lets a reused object get fresh
			// time, owner, privilege and status stamps before it is saved as a new record.
			this.XCreateTime = DateTime.Now;
			this.XTime = DateTime.Now;
			this.XOwner = MDGVar.CurrentUserID;
			this.XReadPrvg = MDGVar.ReadPrivilege;
			this.XWritePrvg = MDGVar.WritePrivilege;
			this.XCurrent = (int)MDGVar.XCurrent.Current;
			this.XStatus = (int)RecordStatusEnum.Actived;
		}
		/// <summary>
		/// Loads the parent record into aParent with the same level arguments, so the parent's own
		/// depth limit follows cLevel and maxLevel; with XParent_IDX of zero or below nothing is
		/// loaded and aParent keeps its prior value.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel) {
			if (XParent_IDX>0) {
				aParent = new ACAcuCureTypePart();
				aParent.GetDB(connStr,XParent_IDX,cLevel,maxLevel);
			}
		}
		/// <summary>
		/// Returns an empty string when there is no parent id; otherwise it delegates to the parent
		/// class's GetDisplayStr on a throwaway object, which queries the database on every call.
		/// </summary>
		public string GetParentStr(string connStr) {
			if (XParent_IDX<=0) return "";
			ACAcuCureTypePart ap = new ACAcuCureTypePart();
			return ap.GetDisplayStr(connStr, XParent_IDX);
		}
		/// <summary>
		/// 以XML的形式輸出所有的欄位
		/// </summary>
		/// <param name="iOne">如果為1代表只列出一筆AcuCureTypeSubPart,KEY為連到下一筆的欄位，如果為0代表列出所有的AcuCureTypeSubPart</param>
		/// <param name="sTag">XML Tag名稱</param>
		/// <param name="iHead">如果為1代表只列出Head欄位,如果為0代表列出所有的欄位</param>
		/// <returns>
		/// 回傳的XML字串以<AcuCureTypeSubPart>開始，</AcuCureTypeSubPart>結束，並且中間以屬性方式列出。
		/// 如果QE中有底下的QE，則以<AcuCureTypeKeyList>XML tag包起然後列在結構中。
		/// <br />&lt;AcuCureTypeSubParttop	</br>
		/// <br />	IDX='<i>IDX</i>'	</br>
		/// <br />	XSource_IDX='<i>XSource_IDX</i>'	</br>
		/// <br />	XParent_IDX='<i>XParent_IDX</i>'	</br>
		/// <br />	XParent_TBL='<i>XParent_TBL</i>'	</br>
		/// <br />	XParent_OBJ='<i>XParent_OBJ</i>'	</br>
		/// <br />	XCreateTime='<i>XCreateTime</i>'	</br>
		/// <br />	XTime='<i>XTime</i>'	</br>
		/// <br />	XOwner='<i>XOwner</i>'	</br>
		/// <br />	XReadPrvg='<i>XReadPrvg</i>'	</br>
		/// <br />	XWritePrvg='<i>XWritePrvg</i>'	</br>
		/// <br />	XCurrent='<i>XCurrent</i>'	</br>
		/// <br />	XStatus='<i>XStatus</i>'	</br>
		/// <br />	CureTypeSubPartSeq='<i>CureTypeSubPartSeq</i>'	</br>
		/// <br />	CureTypeSubPartName='<i>CureTypeSubPartName</i>'	</br>
		/// <br />	CureTypeSubPartContent='<i>CureTypeSubPartContent</i>'	</br>
		/// <br />	CureTypeSubPartPictureFile='<i>CureTypeSubPartPictureFile</i>'	</br>
		/// <br />	CureTypeSubPartVideoFile='<i>CureTypeSubPartVideoFile</i>'	</br>
		/// <br />/&gt; </br>
		/// </returns>
		public string ToXML(int iOne, string sTag, int iHead) {
			// Builds one XML element per node: an optional sTag wrapper, an ACAcuCureTypeSubPart
			// element holding a self-closing ACAcuCureTypeSubParttop element whose attributes are
			// the fields, then the key list under an AcuCureTypeKeyList tag. Example with IDX 5,
			// iHead 0, sTag empty and only a name "Neck" set: "<ACAcuCureTypeSubPart>
			// <ACAcuCureTypeSubParttop IDX='5' CureTypeSubPartName='Neck'
			// /></ACAcuCureTypeSubPart> ".
			string sRet = "";
			if (sTag != "" && sTag != null) {
				sRet = sRet + "<" + sTag + "> ";
			}
			sRet = sRet + "<ACAcuCureTypeSubPart> ";
			sRet = sRet + "<ACAcuCureTypeSubParttop ";
			sRet = sRet + "IDX='" + IDX.ToString() + "' ";
			// Header attributes appear only when iHead is above zero; IDX is written in every case
			// so a reader can always identify the row.
			if (iHead > 0) {
				sRet = sRet + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				sRet = sRet + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				sRet = sRet + "XParent_TBL='" + XParent_TBL + "' ";
				sRet = sRet + "XParent_OBJ='" + XParent_OBJ + "' ";
				if (XCreateTime != null) sRet = sRet + "XCreateTime='" + XCreateTime + "' ";
				if (XTime != null) sRet = sRet + "XTime='" + XTime + "' ";
				if (XOwner != null) sRet = sRet + "XOwner='" + XOwner + "' ";
				sRet = sRet + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				sRet = sRet + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				sRet = sRet + "XCurrent='" + XCurrent.ToString() + "' ";
				sRet = sRet + "XStatus='" + XStatus.ToString() + "' ";
			}
			// Content fields pass through SecurityElement.Escape, which turns characters such as
			// apostrophes and angle brackets into entities so the value cannot close the
			// single-quoted attribute; null fields are left out entirely rather than written as
			// empty.
			if (CureTypeSubPartSeq != null) sRet = sRet + "CureTypeSubPartSeq='" + System.Security.SecurityElement.Escape(CureTypeSubPartSeq) + "' ";
			if (CureTypeSubPartName != null) sRet = sRet + "CureTypeSubPartName='" + System.Security.SecurityElement.Escape(CureTypeSubPartName) + "' ";
			if (CureTypeSubPartContent != null) sRet = sRet + "CureTypeSubPartContent='" + System.Security.SecurityElement.Escape(CureTypeSubPartContent) + "' ";
			if (CureTypeSubPartPictureFile != null) sRet = sRet + "CureTypeSubPartPictureFile='" + System.Security.SecurityElement.Escape(CureTypeSubPartPictureFile) + "' ";
			if (CureTypeSubPartVideoFile != null) sRet = sRet + "CureTypeSubPartVideoFile='" + System.Security.SecurityElement.Escape(CureTypeSubPartVideoFile) + "' ";
			sRet = sRet + "/>";
			if (aAcuCureTypeKey != null) sRet = sRet + aAcuCureTypeKey.ToXML(iOne, "AcuCureTypeKeyList", iHead);
			sRet = sRet + "</ACAcuCureTypeSubPart> ";
			// With iOne equal to 0 the siblings follow, each called with an empty tag so no extra
			// wrapper is added; because the closing sTag is appended after this recursion, the
			// whole sibling chain ends up inside the one wrapper opened for the head.
			if (iOne == 0 && next != null) sRet = sRet + " " + next.ToXML(iOne, "", iHead);
			if (sTag != "" && sTag != null) {
				sRet = sRet + "</" + sTag + "> ";
			}
			return sRet;
		}
		/// <summary>
		/// Add the record into database
		/// </summary>
		/// <param name="connStr"> database connection string</param>
		/// <returns>return 0 for failure, otherwise it will return the AcuCureTypeSubPart_ID</returns>
		public int AddDB(string connStr, bool fChild, bool fCheckName) {
			// Inserts every node of the chain with the Add procedure, whatever its IDX, and
			// returns the first positive id produced. Example: three nodes receiving 10, 11 and 12
			// return 10; if the first returned 0 and the next 11, the result is 11.
			int iRet = 0;
			int iRef = 0;
			string sCommandName = "";
			// execute insert or ignore
			ACAcuCureTypeSubPart ap = this;
			// Captured once before the loop so that every node in the chain is saved under the
			// head's parent, whatever XParent_IDX the later nodes held.
			int iParent = XParent_IDX;
			for (;ap != null; ap = ap.next) {
				ap.XParent_IDX = iParent;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand comm = new SqlCommand("AcuCureTypeSubPartAdd", conn);
				comm.CommandType = CommandType.StoredProcedure;
				SqlParameter retval = new SqlParameter("RETURN_VALUE", (SqlDbType)(SqlDbType.Int),4);
				retval.Direction = ParameterDirection.ReturnValue;
				comm.Parameters.Add(retval);
				// Empty parent table and object names are replaced with the parent class defaults
				// and written back onto the node, so the inserted row and the in-memory object
				// agree.
				if (string.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL = "AcuCureTypePart";
				if (string.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ = "ACAcuCureTypePart";
				// parameter: @XSource_IDX
				SqlParameter pXSource_IDX = new SqlParameter("@XSource_IDX", (SqlDbType)(SqlDbType.Int), 4);
				pXSource_IDX.Value = ap.XSource_IDX;
				comm.Parameters.Add(pXSource_IDX);
				// parameter: @XParent_IDX
				SqlParameter pXParent_IDX = new SqlParameter("@XParent_IDX", (SqlDbType)(SqlDbType.Int), 4);
				pXParent_IDX.Value = ap.XParent_IDX;
				comm.Parameters.Add(pXParent_IDX);
				// parameter: @XParent_TBL
				SqlParameter pXParent_TBL = new SqlParameter("@XParent_TBL", (SqlDbType)(SqlDbType.NVarChar),64);
				if (ap.XParent_TBL == null) pXParent_TBL.Value = DBNull.Value;
				else pXParent_TBL.Value = ap.XParent_TBL;
				comm.Parameters.Add(pXParent_TBL);
				// parameter: @XParent_OBJ
				SqlParameter pXParent_OBJ = new SqlParameter("@XParent_OBJ", (SqlDbType)(SqlDbType.NVarChar),64);
				if (ap.XParent_OBJ == null) pXParent_OBJ.Value = DBNull.Value;
				else pXParent_OBJ.Value = ap.XParent_OBJ;
				comm.Parameters.Add(pXParent_OBJ);
				// parameter: @XCreateTime
				SqlParameter pXCreateTime = new SqlParameter("@XCreateTime", (SqlDbType)(SqlDbType.DateTime),8);
				if (ap.XCreateTime == null) pXCreateTime.Value = DBNull.Value;
				else pXCreateTime.Value = ap.XCreateTime;
				comm.Parameters.Add(pXCreateTime);
				// parameter: @XTime
				SqlParameter pXTime = new SqlParameter("@XTime", (SqlDbType)(SqlDbType.DateTime),8);
				if (ap.XTime == null) pXTime.Value = DBNull.Value;
				else pXTime.Value = ap.XTime;
				comm.Parameters.Add(pXTime);
				// parameter: @XOwner
				SqlParameter pXOwner = new SqlParameter("@XOwner", (SqlDbType)(SqlDbType.NVarChar));
				pXOwner.Size = 64;
				if (ap.XOwner == null) pXOwner.Value = DBNull.Value;
				else pXOwner.Value = ap.XOwner;
				comm.Parameters.Add(pXOwner);
				// parameter: @XReadPrvg
				SqlParameter pXReadPrvg = new SqlParameter("@XReadPrvg", (SqlDbType)(SqlDbType.Int), 4);
				pXReadPrvg.Value = ap.XReadPrvg;
				comm.Parameters.Add(pXReadPrvg);
				// parameter: @XWritePrvg
				SqlParameter pXWritePrvg = new SqlParameter("@XWritePrvg", (SqlDbType)(SqlDbType.Int), 4);
				pXWritePrvg.Value = ap.XWritePrvg;
				comm.Parameters.Add(pXWritePrvg);
				// parameter: @XCurrent
				SqlParameter pXCurrent = new SqlParameter("@XCurrent", (SqlDbType)(SqlDbType.Int), 4);
				pXCurrent.Value = ap.XCurrent;
				comm.Parameters.Add(pXCurrent);
				// parameter: @XStatus
				SqlParameter pXStatus = new SqlParameter("@XStatus", (SqlDbType)(SqlDbType.Int), 4);
				pXStatus.Value = ap.XStatus;
				comm.Parameters.Add(pXStatus);
				// parameter: @CureTypeSubPartSeq
				SqlParameter pCureTypeSubPartSeq = new SqlParameter("@CureTypeSubPartSeq", (SqlDbType)(SqlDbType.NVarChar),32);
				if (ap.CureTypeSubPartSeq == null) pCureTypeSubPartSeq.Value = DBNull.Value;
				else pCureTypeSubPartSeq.Value = ap.CureTypeSubPartSeq;
				comm.Parameters.Add(pCureTypeSubPartSeq);
				// parameter: @CureTypeSubPartName
				SqlParameter pCureTypeSubPartName = new SqlParameter("@CureTypeSubPartName", (SqlDbType)(SqlDbType.NVarChar),128);
				if (ap.CureTypeSubPartName == null) pCureTypeSubPartName.Value = DBNull.Value;
				else pCureTypeSubPartName.Value = ap.CureTypeSubPartName;
				comm.Parameters.Add(pCureTypeSubPartName);
				// parameter: @CureTypeSubPartContent
				SqlParameter pCureTypeSubPartContent = new SqlParameter("@CureTypeSubPartContent", (SqlDbType)(SqlDbType.NText));
				if (ap.CureTypeSubPartContent == null) pCureTypeSubPartContent.Value = DBNull.Value;
				else pCureTypeSubPartContent.Value = ap.CureTypeSubPartContent;
				comm.Parameters.Add(pCureTypeSubPartContent);
				// parameter: @CureTypeSubPartPictureFile
				SqlParameter pCureTypeSubPartPictureFile = new SqlParameter("@CureTypeSubPartPictureFile", (SqlDbType)(SqlDbType.NVarChar),1024);
				if (ap.CureTypeSubPartPictureFile == null) pCureTypeSubPartPictureFile.Value = DBNull.Value;
				else pCureTypeSubPartPictureFile.Value = ap.CureTypeSubPartPictureFile;
				comm.Parameters.Add(pCureTypeSubPartPictureFile);
				// parameter: @CureTypeSubPartVideoFile
				SqlParameter pCureTypeSubPartVideoFile = new SqlParameter("@CureTypeSubPartVideoFile", (SqlDbType)(SqlDbType.NVarChar),1024);
				if (ap.CureTypeSubPartVideoFile == null) pCureTypeSubPartVideoFile.Value = DBNull.Value;
				else pCureTypeSubPartVideoFile.Value = ap.CureTypeSubPartVideoFile;
				comm.Parameters.Add(pCureTypeSubPartVideoFile);
				conn.Open();
				comm.ExecuteNonQuery();
				conn.Close();
				// The return-value parameter only holds the new id after ExecuteNonQuery has run,
				// so it is read after the call and stored on the node before the children are
				// saved.
				iRet = (int)retval.Value;
				ap.IDX = iRet;
				// Children are saved after their parent because they need its new IDX as their
				// XParent_IDX; they go through EditDB, so each child key is added or edited
				// according to its own IDX.
				if (fChild) {
					if (ap.aAcuCureTypeKey != null) {
						ap.aAcuCureTypeKey.XParent_IDX = iRet;
						ap.aAcuCureTypeKey.EditDB(connStr,fChild,fCheckName);
					}
				}
				if (iRef<=0) iRef = iRet;
			}
			return iRef;
		}
		/// <summary>
		/// Copy
		/// </summary>
		/// <param name="connStr"> database connection string</param>
		/// <returns>return id</returns>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus) {
			// A non-positive iIDX skips the copy. The procedure receives iIDX, iCurrent and
			// iStatus.
			if (iIDX <= 0) return 0;
			// The copy procedure's return value is passed straight back; it is read only after
			// execution because the return-value parameter is empty until the command has run.
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand comm = new SqlCommand("AcuCureTypeSubPartCopy", conn);
			comm.CommandType = CommandType.StoredProcedure;
			SqlParameter retval = new SqlParameter("RETURN_VALUE", (SqlDbType)(SqlDbType.Int),4);
			retval.Direction = ParameterDirection.ReturnValue;
			comm.Parameters.Add(retval);
			// parameter: @IDX
			SqlParameter pIDX = new SqlParameter("@IDX", (SqlDbType)(SqlDbType.Int), 4);
			pIDX.Value = iIDX;
			comm.Parameters.Add(pIDX);
			// parameter: @XCurrent
			SqlParameter pXCurrent = new SqlParameter("@XCurrent", (SqlDbType)(SqlDbType.Int), 4);
			pXCurrent.Value = iCurrent;
			comm.Parameters.Add(pXCurrent);
			// parameter: @XStatus
			SqlParameter pXStatus = new SqlParameter("@XStatus", (SqlDbType)(SqlDbType.Int), 4);
			pXStatus.Value = iStatus;
			comm.Parameters.Add(pXStatus);
			conn.Open();
			comm.ExecuteNonQuery();
			int iRet = (int)retval.Value;
			conn.Close();
			return iRet;
		}
		/// <summary>
		/// Check Name from database
		/// </summary>
		/// <param name="connStr">Connection String</param>
		public int CheckNameDB(string connStr, ACAcuCureTypeSubPart ap) {
			// Looks up a current row with the same name and source, narrowed to the same parent
			// when XParent_IDX is above zero, and returns the first match's IDX, or -1 when no row
			// matches so EditDB falls back to an insert.
			ACAcuCureTypeSubPart apn = new ACAcuCureTypeSubPart();
			apn.FindByCureTypeSubPartName(connStr, ap.CureTypeSubPartName, ap.XSource_IDX, ap.XParent_IDX);
			if (apn.IDX>0) return apn.IDX;
			else return -1;
		}
		/// <summary>
		/// Saves every node in the chain, choosing per node between the Edit procedure (IDX above
		/// zero) and the Add procedure, and returns the first positive id, like AddDB.
		/// </summary>
		public int EditDB(string connStr, bool fChild, bool fCheckName) {
			ACAcuCureTypeSubPart ip = this;
			int iRet = 0;
			int iRef = 0;
			string sCommandName = "";
			int iParent = XParent_IDX;
			for (;ip != null; ip = ip.next) {
				ip.XParent_IDX = iParent;
				// With fCheckName the node's IDX is replaced by the name lookup before the
				// procedure is chosen, so an existing IDX is discarded. Example: a node with IDX 8
				// whose name matches row 3 is edited as row 3; with no match the -1 makes it an
				// insert.
				if (fCheckName) ip.IDX = this.CheckNameDB(connStr,ip);
				// execute insert or ignore
				SqlConnection conn = new SqlConnection(connStr);
				SqlConnection conne = new SqlConnection(connStr);
				sCommandName = "AcuCureTypeSubPartAdd";
				// The procedure name is picked here and reused for the log line after the loop, so
				// that line shows the choice made for the last node together with the head's name.
				if (ip.IDX > 0) sCommandName = "AcuCureTypeSubPartEdit";
				SqlCommand comm = new SqlCommand(sCommandName, conne);
				comm.CommandType = CommandType.StoredProcedure;
				SqlParameter retval = new SqlParameter("RETURN_VALUE", (SqlDbType)(SqlDbType.Int),4);
				retval.Direction = ParameterDirection.ReturnValue;
				comm.Parameters.Add(retval);
				if (string.IsNullOrEmpty(ip.XParent_TBL)) ip.XParent_TBL = "AcuCureTypePart";
				if (string.IsNullOrEmpty(ip.XParent_OBJ)) ip.XParent_OBJ = "ACAcuCureTypePart";
				// parameter: @XSource_IDX
				SqlParameter pXSource_IDX = new SqlParameter("@XSource_IDX", (SqlDbType)(SqlDbType.Int), 4);
				pXSource_IDX.Value = ip.XSource_IDX;
				comm.Parameters.Add(pXSource_IDX);
				// parameter: @XParent_IDX
				SqlParameter pXParent_IDX = new SqlParameter("@XParent_IDX", (SqlDbType)(SqlDbType.Int), 4);
				pXParent_IDX.Value = ip.XParent_IDX;
				comm.Parameters.Add(pXParent_IDX);
				// parameter: @XParent_TBL
				SqlParameter pXParent_TBL = new SqlParameter("@XParent_TBL", (SqlDbType)(SqlDbType.NVarChar),64);
				if (ip.XParent_TBL == null) pXParent_TBL.Value = DBNull.Value;
				else pXParent_TBL.Value = ip.XParent_TBL;
				comm.Parameters.Add(pXParent_TBL);
				// parameter: @XParent_OBJ
				SqlParameter pXParent_OBJ = new SqlParameter("@XParent_OBJ", (SqlDbType)(SqlDbType.NVarChar),64);
				if (ip.XParent_OBJ == null) pXParent_OBJ.Value = DBNull.Value;
				else pXParent_OBJ.Value = ip.XParent_OBJ;
				comm.Parameters.Add(pXParent_OBJ);
				// parameter: @XCreateTime
				SqlParameter pXCreateTime = new SqlParameter("@XCreateTime", (SqlDbType)(SqlDbType.DateTime),8);
				if (ip.XCreateTime == null) pXCreateTime.Value = DBNull.Value;
				else pXCreateTime.Value = ip.XCreateTime;
				comm.Parameters.Add(pXCreateTime);
				// parameter: @XTime
				SqlParameter pXTime = new SqlParameter("@XTime", (SqlDbType)(SqlDbType.DateTime),8);
				if (ip.XTime == null) pXTime.Value = DBNull.Value;
				else pXTime.Value = ip.XTime;
				comm.Parameters.Add(pXTime);
				// parameter: @XOwner
				SqlParameter pXOwner = new SqlParameter("@XOwner", (SqlDbType)(SqlDbType.NVarChar));
				pXOwner.Size = 64;
				if (ip.XOwner == null) pXOwner.Value = DBNull.Value;
				else pXOwner.Value = ip.XOwner;
				comm.Parameters.Add(pXOwner);
				// parameter: @XReadPrvg
				SqlParameter pXReadPrvg = new SqlParameter("@XReadPrvg", (SqlDbType)(SqlDbType.Int), 4);
				pXReadPrvg.Value = ip.XReadPrvg;
				comm.Parameters.Add(pXReadPrvg);
				// parameter: @XWritePrvg
				SqlParameter pXWritePrvg = new SqlParameter("@XWritePrvg", (SqlDbType)(SqlDbType.Int), 4);
				pXWritePrvg.Value = ip.XWritePrvg;
				comm.Parameters.Add(pXWritePrvg);
				// parameter: @XCurrent
				SqlParameter pXCurrent = new SqlParameter("@XCurrent", (SqlDbType)(SqlDbType.Int), 4);
				pXCurrent.Value = ip.XCurrent;
				comm.Parameters.Add(pXCurrent);
				// parameter: @XStatus
				SqlParameter pXStatus = new SqlParameter("@XStatus", (SqlDbType)(SqlDbType.Int), 4);
				pXStatus.Value = ip.XStatus;
				comm.Parameters.Add(pXStatus);
				// parameter: @CureTypeSubPartSeq
				SqlParameter pCureTypeSubPartSeq = new SqlParameter("@CureTypeSubPartSeq", (SqlDbType)(SqlDbType.NVarChar),32);
				if (ip.CureTypeSubPartSeq == null) pCureTypeSubPartSeq.Value = DBNull.Value;
				else pCureTypeSubPartSeq.Value = ip.CureTypeSubPartSeq;
				comm.Parameters.Add(pCureTypeSubPartSeq);
				// parameter: @CureTypeSubPartName
				SqlParameter pCureTypeSubPartName = new SqlParameter("@CureTypeSubPartName", (SqlDbType)(SqlDbType.NVarChar),128);
				if (ip.CureTypeSubPartName == null) pCureTypeSubPartName.Value = DBNull.Value;
				else pCureTypeSubPartName.Value = ip.CureTypeSubPartName;
				comm.Parameters.Add(pCureTypeSubPartName);
				// parameter: @CureTypeSubPartContent
				SqlParameter pCureTypeSubPartContent = new SqlParameter("@CureTypeSubPartContent", (SqlDbType)(SqlDbType.NText));
				if (ip.CureTypeSubPartContent == null) pCureTypeSubPartContent.Value = DBNull.Value;
				else pCureTypeSubPartContent.Value = ip.CureTypeSubPartContent;
				comm.Parameters.Add(pCureTypeSubPartContent);
				// parameter: @CureTypeSubPartPictureFile
				SqlParameter pCureTypeSubPartPictureFile = new SqlParameter("@CureTypeSubPartPictureFile", (SqlDbType)(SqlDbType.NVarChar),1024);
				if (ip.CureTypeSubPartPictureFile == null) pCureTypeSubPartPictureFile.Value = DBNull.Value;
				else pCureTypeSubPartPictureFile.Value = ip.CureTypeSubPartPictureFile;
				comm.Parameters.Add(pCureTypeSubPartPictureFile);
				// parameter: @CureTypeSubPartVideoFile
				SqlParameter pCureTypeSubPartVideoFile = new SqlParameter("@CureTypeSubPartVideoFile", (SqlDbType)(SqlDbType.NVarChar),1024);
				if (ip.CureTypeSubPartVideoFile == null) pCureTypeSubPartVideoFile.Value = DBNull.Value;
				else pCureTypeSubPartVideoFile.Value = ip.CureTypeSubPartVideoFile;
				comm.Parameters.Add(pCureTypeSubPartVideoFile);
				// The @IDX parameter is added only for the Edit procedure; the Add procedure
				// receives the same field parameters without it.
				if (ip.IDX > 0) {
					SqlParameter pIDX = new SqlParameter("@IDX", (SqlDbType)(SqlDbType.Int), 4);
					pIDX.Value = ip.IDX;
					comm.Parameters.Add(pIDX);
				}
				conne.Open();
				comm.ExecuteNonQuery();
				conne.Close();
				iRet = (int)retval.Value;
				if (fChild) {
					if (ip.aAcuCureTypeKey != null) {
						// The id returned by the procedure, whether new or the edited row's,
						// becomes the children's parent id before they are saved, so a node that
						// was inserted here still gets its key list attached to the new row.
						ip.aAcuCureTypeKey.XParent_IDX = iRet;
						ip.aAcuCureTypeKey.EditDB(connStr,fChild,fCheckName);
					}
				}
				if (iRef<=0) iRef = iRet;
        		// Written back after the children are saved so the in-memory node carries the
        		// database id for any later edit or delete.
        		ip.IDX = iRet;
			}
			Console.WriteLine("ACAcuCureTypeSubPart {0} {1}  => {2}",sCommandName, CureTypeSubPartName, iRef);
			return iRef;
		}
		/// <summary>
		/// Walks the chain and deletes each node's key list first when fChild is set, then the node
		/// itself through the Delete procedure, returning 1 once every node is handled.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild) {
			for (ACAcuCureTypeSubPart ip = this; ip != null; ip = ip.next) {
				if (fChild) {
					if (ip.aAcuCureTypeKey != null) {
						ip.aAcuCureTypeKey.DeleteDB(connStr,fChild);
					}
				}
				// This check runs after the children are handled; a node with IDX of zero or below
				// ends the walk and returns 0, so nodes after it in the chain are not visited.
				if (ip.IDX <= 0) return 0;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand comm = new SqlCommand("AcuCureTypeSubPartDelete", conn);
				comm.CommandType = CommandType.StoredProcedure;
				SqlParameter retval = new SqlParameter("RETURN_VALUE", (SqlDbType)(SqlDbType.Int),4);
				retval.Direction = ParameterDirection.ReturnValue;
				comm.Parameters.Add(retval);
				// parameter: @IDX
				SqlParameter pIDX = new SqlParameter("@IDX", (SqlDbType)(SqlDbType.Int), 4);
				pIDX.Value = ip.IDX;
				comm.Parameters.Add(pIDX);
				conn.Open();
				comm.ExecuteNonQuery();
				conn.Close();
			}
			return 1;
		}
		/// <summary>
		/// Get Display String of a record by ID
		/// </summary>
		/// <param name="connStr"> database connection string</param>
		/// <param name="iID">the requested AcuCureTypeSubPart_ID</param>
		public string GetDisplayStr(string connStr, int iID)
		{

			// Starts from the id as text and appends " : seq" and " : name" for each non-null
			// column of the current row. Example: id 7 with seq "A1" and name "Neck" gives "7 : A1
			// : Neck"; with no current row the result is just "7".
			string sRet;
			sRet = iID.ToString() ?? "";
			// 	Prepare SQL Query
			string myQuery = "SELECT CureTypeSubPartSeq,CureTypeSubPartName FROM AcuCureTypeSubPart WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection mySqlConnection = new SqlConnection(connStr);
			SqlCommand mySqlCommand = new SqlCommand(myQuery, mySqlConnection);
			mySqlConnection.Open();
			SqlDataReader myReader;
			myReader = mySqlCommand.ExecuteReader();
			while(myReader.Read())
			{
				if(!myReader.IsDBNull(0)) // CureTypeSubPartSeq
					sRet = sRet + " : " + myReader.GetString(0);
				if(!myReader.IsDBNull(1)) // CureTypeSubPartName
					sRet = sRet + " : " + myReader.GetString(1);
			}
			myReader.Close();
			mySqlConnection.Close();
			return sRet;
		}
		/// <summary>
		/// Get Data from database
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			// Loads the row by IDX without any XCurrent filter, so an old version can be read
			// back; the result code is always 1, even when no row matched.
			string myQuery = "SELECT * FROM AcuCureTypeSubPart WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr,myQuery, cLevel, maxLevel );
			return 1;

		}
		/// <summary>
		/// Get Data from database
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			// Loads the requested row plus every other row with the same XParent_IDX, excluding
			// the requested IDX from the second half so it is not read twice.
			string myQuery = "SELECT * FROM AcuCureTypeSubPart WHERE IDX=" + iID.ToString() +" UNION ALL SELECT * FROM AcuCureTypeSubPart WHERE XPARENT_IDX IN "+ " (SELECT XPARENT_IDX FROM AcuCureTypeSubPart WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr,myQuery, cLevel, maxLevel );
			return 1;
		}
		/// <summary>
		/// Get Data from database (parent)
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			// Loads only current rows (XCurrent = 1) under the given parent, chaining them onto
			// this object in the order the query returns them.
			string myQuery = "SELECT * from AcuCureTypeSubPart where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, myQuery, cLevel, maxLevel );
			return 1;
		}
		/// <summary>
		/// Get Data from database (by SQL query)
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			// Reads every row of myQuery into the chain, using `this` for the first row and a new
			// node for each further row. Columns are read by position 0 to 16, so the query must
			// return the table's columns in that order, which the SELECT * callers rely on.
			ACAcuCureTypeSubPart ap;
			ACAcuCureTypeSubPart lp = null;
			// 	Prepare SQL Query
			SqlConnection mySqlConnection = new SqlConnection(connStr);
			SqlCommand mySqlCommand = new SqlCommand(myQuery, mySqlConnection);
			mySqlConnection.Open();
			SqlDataReader myReader;
			myReader = mySqlCommand.ExecuteReader();
			int iFirst = 0;
			while(myReader.Read()) {
				// When the query returns no rows `this` is left untouched, including its existing
				// next link; a NULL column also leaves the field as it was, so new nodes keep
				// their constructor defaults.
				if (iFirst == 0) ap = this;
				else ap = new ACAcuCureTypeSubPart();
				iFirst++;
			  	if (lp != null) lp.next = ap;
				if(!myReader.IsDBNull(0)) // IDX
					ap.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) // XSource_IDX
					ap.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) // XParent_IDX
					ap.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) // XParent_TBL
					ap.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4)) // XParent_OBJ
					ap.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5)) // XCreateTime
					ap.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) // XTime
					ap.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) // XOwner
					ap.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8)) // XReadPrvg
					ap.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) // XWritePrvg
					ap.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) // XCurrent
					ap.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11)) // XStatus
					ap.XStatus = myReader.GetInt32(11);
				if(!myReader.IsDBNull(12)) // CureTypeSubPartSeq
					ap.CureTypeSubPartSeq = myReader.GetString(12);
				if(!myReader.IsDBNull(13)) // CureTypeSubPartName
					ap.CureTypeSubPartName = myReader.GetString(13);
				if(!myReader.IsDBNull(14)) // CureTypeSubPartContent
					ap.CureTypeSubPartContent = myReader.GetString(14);
				if(!myReader.IsDBNull(15)) // CureTypeSubPartPictureFile
					ap.CureTypeSubPartPictureFile = myReader.GetString(15);
				if(!myReader.IsDBNull(16)) // CureTypeSubPartVideoFile
					ap.CureTypeSubPartVideoFile = myReader.GetString(16);
				// A negative maxLevel loads children without limit; otherwise the key list is
				// loaded while cLevel + 1 is below maxLevel. Example: cLevel 0 with maxLevel 2
				// loads the key list at level 1, while maxLevel 1 loads none.
				if (maxLevel<0 || cLevel+1<maxLevel) {
									ap.aAcuCureTypeKey = new ACAcuCureTypeKey();
									ap.aAcuCureTypeKey.GetDBbyPar(connStr,ap.IDX, cLevel+1, maxLevel );
				}
				lp = ap;
			}
			myReader.Close();
			mySqlConnection.Close();
			return 1;

		}
		/// <summary>
		/// Get head field names
		/// </summary>
		/// <returns>Comma separated head fields of table "AcuCureTypeSubPart" </returns>
		public string GetDBHeadFields() {
			// Returns the thirteen qualified header columns in the same order the header loaders
			// read them, so a caller building its own header query can keep positions 0 to 12
			// aligned.
			return "AcuCureTypeSubPart.IDX,AcuCureTypeSubPart.XSource_IDX,AcuCureTypeSubPart.XParent_IDX,AcuCureTypeSubPart.XParent_TBL,AcuCureTypeSubPart.XParent_OBJ,AcuCureTypeSubPart.XCreateTime,AcuCureTypeSubPart.XTime,AcuCureTypeSubPart.XOwner,AcuCureTypeSubPart.XReadPrvg,AcuCureTypeSubPart.XWritePrvg,AcuCureTypeSubPart.XCurrent,AcuCureTypeSubPart.XStatus,AcuCureTypeSubPart.CureTypeSubPartName";
		}
		/// <summary>
		/// Loads the header columns of one row by IDX, without the XCurrent filter, through
		/// GetDBHeadbySql.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel) {
			string myQuery = "SELECT AcuCureTypeSubPart.IDX,AcuCureTypeSubPart.XSource_IDX,AcuCureTypeSubPart.XParent_IDX,AcuCureTypeSubPart.XParent_TBL,AcuCureTypeSubPart.XParent_OBJ,AcuCureTypeSubPart.XCreateTime,AcuCureTypeSubPart.XTime,AcuCureTypeSubPart.XOwner,AcuCureTypeSubPart.XReadPrvg,AcuCureTypeSubPart.XWritePrvg,AcuCureTypeSubPart.XCurrent,AcuCureTypeSubPart.XStatus,AcuCureTypeSubPart.CureTypeSubPartName FROM AcuCureTypeSubPart WHERE IDX=" + iID.ToString();
			this.GetDBHeadbySql(connStr,myQuery, cLevel, maxLevel );
			return 1;
		}
		/// <summary>
		/// Get Data Head from database (parent)
		/// </summary>
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel) {
			// Loads the header columns of current rows under one parent, with the same level
			// handling as the full loaders.
			string myQuery = "SELECT AcuCureTypeSubPart.IDX,AcuCureTypeSubPart.XSource_IDX,AcuCureTypeSubPart.XParent_IDX,AcuCureTypeSubPart.XParent_TBL,AcuCureTypeSubPart.XParent_OBJ,AcuCureTypeSubPart.XCreateTime,AcuCureTypeSubPart.XTime,AcuCureTypeSubPart.XOwner,AcuCureTypeSubPart.XReadPrvg,AcuCureTypeSubPart.XWritePrvg,AcuCureTypeSubPart.XCurrent,AcuCureTypeSubPart.XStatus,AcuCureTypeSubPart.CureTypeSubPartName from AcuCureTypeSubPart where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel );
			return 1;
		}
		/// <summary>
		/// Get Data Head from database (filter criteria)
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel) {
			// sFilter is appended straight after the table name, so it must supply its own WHERE
			// clause; the current-row condition is then joined with AND, or becomes the only WHERE
			// when sFilter is null or empty.
			string myQuery = "SELECT AcuCureTypeSubPart.IDX,AcuCureTypeSubPart.XSource_IDX,AcuCureTypeSubPart.XParent_IDX,AcuCureTypeSubPart.XParent_TBL,AcuCureTypeSubPart.XParent_OBJ,AcuCureTypeSubPart.XCreateTime,AcuCureTypeSubPart.XTime,AcuCureTypeSubPart.XOwner,AcuCureTypeSubPart.XReadPrvg,AcuCureTypeSubPart.XWritePrvg,AcuCureTypeSubPart.XCurrent,AcuCureTypeSubPart.XStatus,AcuCureTypeSubPart.CureTypeSubPartName from AcuCureTypeSubPart ";
			if (sFilter != null && sFilter != "")
				myQuery = myQuery + sFilter + " AND AcuCureTypeSubPart.XCurrent = 1";
			else
				myQuery = myQuery + " WHERE AcuCureTypeSubPart.XCurrent = 1";
			this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel );
			return 1;
		}
		/// <summary>
		/// Get Data Head from database (filter criteria and other extra criteria)
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel) {
			// Builds "SELECT DISTINCT TOP n" in that order when both options are set; nMax of zero
			// or below adds no row limit. Example: IsDistinct true and nMax 5 give "SELECT
			// DISTINCT TOP 5 ...".
			string myQuery = "SELECT ";
			if (IsDistinct) myQuery = myQuery + " DISTINCT";
			if (nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString();
			myQuery = myQuery + " AcuCureTypeSubPart.IDX,AcuCureTypeSubPart.XSource_IDX,AcuCureTypeSubPart.XParent_IDX,AcuCureTypeSubPart.XParent_TBL,AcuCureTypeSubPart.XParent_OBJ,AcuCureTypeSubPart.XCreateTime,AcuCureTypeSubPart.XTime,AcuCureTypeSubPart.XOwner,AcuCureTypeSubPart.XReadPrvg,AcuCureTypeSubPart.XWritePrvg,AcuCureTypeSubPart.XCurrent,AcuCureTypeSubPart.XStatus,AcuCureTypeSubPart.CureTypeSubPartName from AcuCureTypeSubPart WHERE XCurrent = 1 ";
			// The query already ends in a WHERE clause here, so sFilter must begin with a
			// connector such as AND; with no filter the current-row condition is simply repeated.
			if (sFilter != null && sFilter != "")
				myQuery = myQuery + sFilter + " AND AcuCureTypeSubPart.XCurrent = 1";
			else
				myQuery = myQuery + " AND AcuCureTypeSubPart.XCurrent = 1";
			this.GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel );
			return 1;
		}
		/// <summary>
		/// Get Data Head from database (SQL query)
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel) {
			// Replaces the $HEADFIELDS token in the caller's query with the header column list, so
			// the caller controls the FROM and WHERE parts while the column order stays what
			// GetDBHeadbySql reads.
			string myQuery = sQuery.Replace("$HEADFIELDS", "AcuCureTypeSubPart.IDX,AcuCureTypeSubPart.XSource_IDX,AcuCureTypeSubPart.XParent_IDX,AcuCureTypeSubPart.XParent_TBL,AcuCureTypeSubPart.XParent_OBJ,AcuCureTypeSubPart.XCreateTime,AcuCureTypeSubPart.XTime,AcuCureTypeSubPart.XOwner,AcuCureTypeSubPart.XReadPrvg,AcuCureTypeSubPart.XWritePrvg,AcuCureTypeSubPart.XCurrent,AcuCureTypeSubPart.XStatus,AcuCureTypeSubPart.CureTypeSubPartName");
			this.GetDBHeadbySql(connStr,myQuery, cLevel, maxLevel );
			return 1;
		}
		/// <summary>
		/// Get Data from database (also children)
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			// Same row-to-chain logic as GetDBbySql but for the thirteen header columns: the name
			// is read from column 12 and seq, content and file fields are not loaded, and the
			// children are loaded as headers too.
			ACAcuCureTypeSubPart ap;
			ACAcuCureTypeSubPart lp = null;
			// 	Prepare SQL Query
			SqlConnection mySqlConnection = new SqlConnection(connStr);
			SqlCommand mySqlCommand = new SqlCommand(myQuery, mySqlConnection);
			mySqlConnection.Open();
			SqlDataReader myReader;
			myReader = mySqlCommand.ExecuteReader();
			int iFirst = 0;
			while(myReader.Read()) {
				if (iFirst == 0) ap = this;
				else ap = new ACAcuCureTypeSubPart();
				iFirst++;
				if (lp != null) lp.next = ap;
				if(!myReader.IsDBNull(0)) // IDX
					ap.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) // XSource_IDX
					ap.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) // XParent_IDX
					ap.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) // XParent_TBL
					ap.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4)) // XParent_OBJ
					ap.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5)) // XCreateTime
					ap.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) // XTime
					ap.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) // XOwner
					ap.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8)) // XReadPrvg
					ap.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) // XWritePrvg
					ap.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) // XCurrent
					ap.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11)) // XStatus
					ap.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				if(!myReader.IsDBNull(12)) // CureTypeSubPartName
					ap.CureTypeSubPartName = myReader.GetString(12);
				if (maxLevel<0 || cLevel+1<maxLevel) {
									ap.aAcuCureTypeKey = new ACAcuCureTypeKey();
									ap.aAcuCureTypeKey.GetDBHeadbyPar(connStr,ap.IDX, cLevel+1, maxLevel );
				}
				lp = ap;
			}
			myReader.Close();
			mySqlConnection.Close();
			return 1;
		}
		/// <summary>
		/// Get Data Head from database (also children)
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			// Same as the other header loader but also adds each node to aList, so the caller gets
			// the rows both as a linked chain and as an indexable list holding the same objects.
			ACAcuCureTypeSubPart ap;
			ACAcuCureTypeSubPart lp = null;
			// 	Prepare SQL Query
			SqlConnection mySqlConnection = new SqlConnection(connStr);
			SqlCommand mySqlCommand = new SqlCommand(myQuery, mySqlConnection);
			mySqlConnection.Open();
			SqlDataReader myReader;
			myReader = mySqlCommand.ExecuteReader();
			int iFirst = 0;
			while(myReader.Read()) {
				if (iFirst == 0) ap = this;
				else ap = new ACAcuCureTypeSubPart();
				iFirst++;
				if (lp != null) lp.next = ap;
				if(!myReader.IsDBNull(0)) // IDX
					ap.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) // XSource_IDX
					ap.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) // XParent_IDX
					ap.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) // XParent_TBL
					ap.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4)) // XParent_OBJ
					ap.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5)) // XCreateTime
					ap.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) // XTime
					ap.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) // XOwner
					ap.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8)) // XReadPrvg
					ap.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) // XWritePrvg
					ap.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) // XCurrent
					ap.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11)) // XStatus
					ap.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				if(!myReader.IsDBNull(12)) // CureTypeSubPartName
					ap.CureTypeSubPartName = myReader.GetString(12);
				if (maxLevel<0 || cLevel+1<maxLevel) {
									ap.aAcuCureTypeKey = new ACAcuCureTypeKey();
									ap.aAcuCureTypeKey.GetDBHeadbyPar(connStr,ap.IDX, cLevel+1, maxLevel );
				}
				aList.Add(ap);
				lp = ap;
			}
			myReader.Close();
			mySqlConnection.Close();
			return 1;
		}
		/// <summary>
		/// Get Data from database (also children)
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			// Full-column version of the list-filling loader: each node is linked into the chain
			// and also added to aList, after its key list has been loaded within the level limit.
			ACAcuCureTypeSubPart ap;
			ACAcuCureTypeSubPart lp = null;
			// 	Prepare SQL Query
			SqlConnection mySqlConnection = new SqlConnection(connStr);
			SqlCommand mySqlCommand = new SqlCommand(myQuery, mySqlConnection);
			mySqlConnection.Open();
			SqlDataReader myReader;
			myReader = mySqlCommand.ExecuteReader();
			int iFirst = 0;
			while(myReader.Read()) {
				if (iFirst == 0) ap = this;
				else ap = new ACAcuCureTypeSubPart();
				iFirst++;
				if (lp != null) lp.next = ap;
				if(!myReader.IsDBNull(0)) // IDX
					ap.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) // XSource_IDX
					ap.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) // XParent_IDX
					ap.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) // XParent_TBL
					ap.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4)) // XParent_OBJ
					ap.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5)) // XCreateTime
					ap.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) // XTime
					ap.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) // XOwner
					ap.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8)) // XReadPrvg
					ap.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) // XWritePrvg
					ap.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) // XCurrent
					ap.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11)) // XStatus
					ap.XStatus = myReader.GetInt32(11);
				if(!myReader.IsDBNull(12)) // CureTypeSubPartSeq
					ap.CureTypeSubPartSeq = myReader.GetString(12);
				if(!myReader.IsDBNull(13)) // CureTypeSubPartName
					ap.CureTypeSubPartName = myReader.GetString(13);
				if(!myReader.IsDBNull(14)) // CureTypeSubPartContent
					ap.CureTypeSubPartContent = myReader.GetString(14);
				if(!myReader.IsDBNull(15)) // CureTypeSubPartPictureFile
					ap.CureTypeSubPartPictureFile = myReader.GetString(15);
				if(!myReader.IsDBNull(16)) // CureTypeSubPartVideoFile
					ap.CureTypeSubPartVideoFile = myReader.GetString(16);
				if (maxLevel<0 || cLevel+1<maxLevel) {
									ap.aAcuCureTypeKey = new ACAcuCureTypeKey();
									ap.aAcuCureTypeKey.GetDBbyPar(connStr,ap.IDX, cLevel+1, maxLevel );
				}
				aList.Add(ap);
				lp = ap;
			}
			myReader.Close();
			mySqlConnection.Close();
			return 1;
		}
		/// <summary>
		/// Find CureTypeSubPartName
		/// </summary>
		/// <param name="connStr">Connection String</param>
		/// <param name="sValue">Key CureTypeSubPartName</param>
		/// <returns>List</returns>
		public void FindByCureTypeSubPartName(string connStr, string sValue, int iSource, ArrayList aList) {
			// Collects into aList the IDX of every current row with this source and name; the name
			// travels as a parameter and a null name is searched as an empty string.
			string myQuery = "SELECT IDX from AcuCureTypeSubPart where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND CureTypeSubPartName = @CureTypeSubPartName";
			SqlConnection mySqlConnection = new SqlConnection(connStr);
			SqlCommand mySqlCommand = new SqlCommand(myQuery, mySqlConnection);
			SqlParameter pCureTypeSubPartName = new SqlParameter("@CureTypeSubPartName", SqlDbType.NVarChar);
			pCureTypeSubPartName.Value = sValue ?? "";
			mySqlCommand.Parameters.Add(pCureTypeSubPartName);
			mySqlConnection.Open();
			SqlDataReader myReader;
			myReader = mySqlCommand.ExecuteReader();
			while(myReader.Read()) {
				if(!myReader.IsDBNull(0)) // IDX
					aList.Add(myReader.GetInt32(0));
			}
			myReader.Close();
			mySqlConnection.Close();
		}
		/// <summary>
		/// Find CureTypeSubPartName (by attributes)
		/// </summary>
		/// <returns>Data</returns>
		public void FindByCureTypeSubPartName(string connStr, string sValue, int iSource, int iParent) {
			// Loads the matching rows into `this` with full columns and unlimited child depth; the
			// parent filter is added only when iParent is above zero, and quotes in the name are
			// doubled so the value stays inside the N'...' literal.
			string myQuery = "SELECT * from AcuCureTypeSubPart where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + (iParent>0?String.Format(" AND XParent_IDX=" + iParent.ToString()):"") + " AND CureTypeSubPartName = N'" + (sValue ?? "").Replace("'", "''") + "'";
			this.GetDBbySql(connStr, myQuery, 0, -1);
		}
		/// <summary>
		/// Follows next links to the tail of the chain and returns it; called on a single node it
		/// returns that node.
		/// </summary>
		public ACAcuCureTypeSubPart GetLast() {
			for (ACAcuCureTypeSubPart ap = this; ap != null; ap = ap.next) {
				if (ap.next == null) return ap;
			}
			return null;
		}
		/// <summary>
		/// Copies the chain starting at bp onto this object, reusing `this` for the first node and
		/// creating a new node per further node. IDX is not copied, so the head keeps its own IDX
		/// and new nodes start at 0, which makes EditDB insert them; returns 0 only when bp is
		/// null.
		/// </summary>
		public int XCopy(ACAcuCureTypeSubPart bp ) {
			if (bp == null) return 0;
			int iFirst = 0;
			ACAcuCureTypeSubPart lap = null;
			ACAcuCureTypeSubPart ap = this;
			ACAcuCureTypeSubPart aph = ap;
			for (ACAcuCureTypeSubPart ip = bp; ip != null; ip= ip.next) {
				if (iFirst != 0) {
					ap = new ACAcuCureTypeSubPart();
					lap.next = ap;
				}
				iFirst++;
				ap.XSource_IDX = ip.XSource_IDX;
				ap.XParent_IDX = ip.XParent_IDX;
				ap.XParent_TBL = ip.XParent_TBL;
				ap.XParent_OBJ = ip.XParent_OBJ;
				ap.XCreateTime = ip.XCreateTime;
				ap.XTime = ip.XTime;
				ap.XOwner = ip.XOwner;
				ap.XReadPrvg = ip.XReadPrvg;
				ap.XWritePrvg = ip.XWritePrvg;
				ap.XCurrent = ip.XCurrent;
				ap.XStatus = ip.XStatus;
				ap.CureTypeSubPartSeq = ip.CureTypeSubPartSeq;
				ap.CureTypeSubPartName = ip.CureTypeSubPartName;
				ap.CureTypeSubPartContent = ip.CureTypeSubPartContent;
				ap.CureTypeSubPartPictureFile = ip.CureTypeSubPartPictureFile;
				ap.CureTypeSubPartVideoFile = ip.CureTypeSubPartVideoFile;
				// 1 TO MANY aAcuCureTypeKey
				if (ip.aAcuCureTypeKey != null) {
					ap.aAcuCureTypeKey = new ACAcuCureTypeKey();
					ap.aAcuCureTypeKey.XCopy(ip.aAcuCureTypeKey);
				}
				lap = ap;
			}

			return 1;
		}
		// To String
		public string ToString(int nind, int iopt) {
			// Prints one "name: value" line per field with nind spaces of indent, the key list at
			// nind + 2, then the siblings at the same indent; iopt above zero adds the header
			// fields. A node with IDX of zero or below prints nothing and also stops the siblings
			// after it.
			string sRet = "";
			if (IDX<=0) return sRet;
			string sInd = "";
			for (int ni=0; ni<nind; ni++) sInd += " ";
			sRet = sRet + sInd + "*IDX: " + IDX + "\r\n";
			if (iopt>0) {
				sRet = sRet + sInd + "XSource_IDX: " + XSource_IDX + "\r\n";
				sRet = sRet + sInd + "XParent_IDX: " + XParent_IDX + "\r\n";
				sRet = sRet + sInd + "XParent_TBL: " + XParent_TBL + "\r\n";
				sRet = sRet + sInd + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null) sRet = sRet + sInd + "XCreateTime: " + XCreateTime + "\r\n";
				if (XTime != null) sRet = sRet + sInd + "XTime: " + XTime + "\r\n";
				if (XOwner != null) sRet = sRet + sInd + "XOwner: " + XOwner + "\r\n";
				sRet = sRet + sInd + "XReadPrvg: " + XReadPrvg + "\r\n";
				sRet = sRet + sInd + "XWritePrvg: " + XWritePrvg + "\r\n";
				sRet = sRet + sInd + "XCurrent: " + XCurrent + "\r\n";
				sRet = sRet + sInd + "XStatus: " + XStatus + "\r\n";
			}
			sRet = sRet + sInd + "CureTypeSubPartSeq: " + CureTypeSubPartSeq + "\r\n";
			sRet = sRet + sInd + "CureTypeSubPartName: " + CureTypeSubPartName + "\r\n";
			sRet = sRet + sInd + "CureTypeSubPartContent: " + CureTypeSubPartContent + "\r\n";
			sRet = sRet + sInd + "CureTypeSubPartPictureFile: " + CureTypeSubPartPictureFile + "\r\n";
			sRet = sRet + sInd + "CureTypeSubPartVideoFile: " + CureTypeSubPartVideoFile + "\r\n";
			if (aAcuCureTypeKey != null) {
				sRet = sRet + sInd + "AcuCureTypeKey:\r\n";
				sRet = sRet + aAcuCureTypeKey.ToString(nind+2,iopt);
			}
			if (next != null) sRet = sRet + "\r\n" + next.ToString(nind, iopt);
			return sRet;
		}
		// To HTML
		public string ToHTML(int nind) {
			// Emits one paragraph per field, with the IDX as a link whose href is
			// "ACAcuCureTypeSubPart:" followed by the IDX; field values are HTML-encoded and the
			// indent is made of nbsp entities, nind of them.
			string sRet = "";
			if (IDX<=0) return sRet;
			string sInd = "";
			for (int ni=0; ni<nind; ni++) sInd = sInd + "&nbsp;";
			sRet = sRet + "<P class=\"MsoNormal\"><span>" + sInd + "<b>*AcuCureTypeSubPart: </b></span><a href=\"ACAcuCureTypeSubPart:" + IDX + "\">" + IDX + "</a></P>";
			sRet = sRet + "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>CureTypeSubPartSeq: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeSubPartSeq) + "</span></P>";
			sRet = sRet + "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>CureTypeSubPartName: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeSubPartName) + "</span></P>";
			sRet = sRet + "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>CureTypeSubPartContent: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeSubPartContent) + "</span></P>";
			sRet = sRet + "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>CureTypeSubPartPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeSubPartPictureFile) + "</span></P>";
			sRet = sRet + "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>CureTypeSubPartVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeSubPartVideoFile) + "</span></P>";
			if (aAcuCureTypeKey != null) {
				sRet = sRet + aAcuCureTypeKey.ToHTML(nind+2);
			}
			if (next != null) sRet = sRet + next.ToHTML(nind);
			return sRet;
		}
		// To Tag String
		public string ToTagString(int nind) {
			// Writes the same layout as ToString without header fields, marking the node as
			// "<<IDX@ACAcuCureTypeSubPart:IDX>>"; as in the other writers, a node with IDX of zero
			// or below ends the output for itself and its later siblings.
			string sRet = "";
			if (IDX<=0) return sRet;
			string sInd = "";
			for (int ni=0; ni<nind; ni++) sInd += " ";
			sRet = sRet + sInd + "*AcuCureTypeSubPart:<<" + IDX + "@ACAcuCureTypeSubPart:" + IDX + ">>\r\n";
			sRet = sRet + sInd + "  CureTypeSubPartSeq: " + CureTypeSubPartSeq + "\r\n";
			sRet = sRet + sInd + "  CureTypeSubPartName: " + CureTypeSubPartName + "\r\n";
			sRet = sRet + sInd + "  CureTypeSubPartContent: " + CureTypeSubPartContent + "\r\n";
			sRet = sRet + sInd + "  CureTypeSubPartPictureFile: " + CureTypeSubPartPictureFile + "\r\n";
			sRet = sRet + sInd + "  CureTypeSubPartVideoFile: " + CureTypeSubPartVideoFile + "\r\n";
			if (aAcuCureTypeKey != null) {
				sRet = sRet + aAcuCureTypeKey.ToTagString(nind+2);
			}
			if (next != null) sRet = sRet + next.ToTagString(nind);
			return sRet;
		}
	} // ACAcuCureTypeSubPart
} // Com.Torvilio.Acupuncture
