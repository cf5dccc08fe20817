/*
 * Reads and writes rows of the AcuCureTypeSubSection table and keeps sibling rows as a singly
 * linked list through next, with the caller's object as its head. The loaders run a query, fill
 * this instance from the first row and append a new node for each further row. While the level
 * limit allows, each node then loads its ACAcuCureTypePart children by its own IDX, so cLevel and
 * maxLevel bound how deep the tree is read. The save methods walk the same list and call a stored
 * procedure for each node. They store the returned value on the node and, when fChild is set, hand
 * it down as the parent index before saving the child parts.
 */
using Com.Torvilio.XHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Com.Torvilio.Acupuncture {
	[Serializable]
	public partial class ACAcuCureTypeSubSection {
		#region Fields
		/// <summary>
		/// Row key. Zero or less marks a record not yet stored; EditDB picks insert or update on
		/// it, DeleteDB stops at it, and the text methods print nothing for it.
		/// </summary>
		public int IDX;
		/// <summary>
		/// Both name lookups only match rows with the same value here, so two subsections may share
		/// a name under different sources.
		/// </summary>
		public int XSource_IDX; // 來源索引
		/// <summary>
		/// AddDB and EditDB overwrite this on every sibling with the head node's value before
		/// saving, so a whole list always lands under one parent.
		/// </summary>
		public int XParent_IDX; // 父節點索引
		/// <summary>
		/// AddDB and EditDB fill this with AcuCureTypeSection when it is null or empty, and
		/// XParent_OBJ with ACAcuCureTypeSection, before sending them.
		/// </summary>
		public string XParent_TBL; // 父節點表名
		public string XParent_OBJ; // 父節點物件名
		public DateTime? XCreateTime; // 建立時間
		public DateTime? XTime; // 修改時間
		public string XOwner; // 設定者
		public int XReadPrvg; // 閱讀權限
		public int XWritePrvg; // 寫作權限
		/// <summary>
		/// GetDisplayStr, the by-parent, filter and name queries only pick rows where this is 1;
		/// GetDB, GetDBx and GetDBHead do not filter on it.
		/// </summary>
		public int XCurrent; // 本期版本
		/// <summary>
		/// Header loads add RecordStatusEnum.HeaderOnly to the stored value. The sum stays here
		/// until changed, and AddDB or EditDB send XStatus as it is.
		/// </summary>
		public int XStatus; // 資料狀態
		public string CureTypeSubSection; // 治療章節分類
		public string CureTypeSubSectionName; // 章節名稱
		public string CureTypeSubSectionContent; // 章節內容
		public string CureTypeSubSectionPictureFile; // 章節圖片
		public string CureTypeSubSectionVideoFile; // 章節影音
		/// <summary>
		/// Head of this node's child part list. Loaders set it only while the level limit allows;
		/// save, delete, copy and text output recurse into it.
		/// </summary>
		public ACAcuCureTypePart aAcuCureTypePart;
		/// <summary>
		/// Next sibling. Every list method starts at this object and follows next until null, so
		/// the caller's object must be the head.
		/// </summary>
		public ACAcuCureTypeSubSection next;
		/// <summary>
		/// For this node and each later sibling, first removes the links in
		/// CureTypeSubSectionContent, then sets them again against aList, then repeats this over
		/// the node's child parts.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList) {
			for (ACAcuCureTypeSubSection ap = this; ap != null; ap = ap.next) {
				Helper.RemoveLink(ref ap.CureTypeSubSectionContent);
				Helper.SetLink(ref ap.CureTypeSubSectionContent, aList);
				if (ap.aAcuCureTypePart != null) ap.aAcuCureTypePart.ResetLink(aList);
			}
		}
		#endregion
		//============================================
		#region Parent
		public ACAcuCureTypeSection aParent = null;
		#endregion
		#region Constructors
		/// <summary>
		/// Stamps a new record with the current time and with owner, privileges and XCurrent from
		/// MDGlobal.MDGVar. IDX stays 0, so a first save inserts it.
		/// </summary>
		public ACAcuCureTypeSubSection() {
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}
		/// <summary>
		/// Reapplies the constructor's defaults to an existing object. IDX, the data fields, next
		/// and the child parts are left as they are.
		/// </summary>
		public void Init() {
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}
		#endregion
		#region Methods
		/// <summary>
		/// Replaces aParent with a section loaded through its own GetDB using the same level
		/// arguments. With XParent_IDX zero or less, nothing is read and aParent keeps whatever it
		/// held.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel) {
			if (XParent_IDX > 0) {
				aParent = new ACAcuCureTypeSection();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}
		/// <summary>
		/// Returns an empty string without touching the database when there is no parent index.
		/// Otherwise it returns the parent section's display text.
		/// </summary>
		public string GetParentStr(string connStr) {
			if (XParent_IDX <= 0) return "";
			ACAcuCureTypeSection ax = new ACAcuCureTypeSection();
			return ax.GetDisplayStr(connStr, XParent_IDX);
		}
		#endregion
		#region ToString XML Method
		/// <summary>
		/// Builds XML text for this node. With iOne 0, it also appends every later sibling; iHead
		/// above zero adds the bookkeeping attributes; a non-empty sTag wraps the whole output
		/// once.
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead) {
			string sm = "";
			if (sTag != "" && sTag != null) {
				sm = sm + "<" + sTag + "> ";
			}
			sm += "<ACAcuCureTypeSubSection> ";
			sm += "<ACAcuCureTypeSubSectiontop ";
			sm = sm + "IDX='" + IDX.ToString() + "' ";
			// Only with iHead above zero are the source, parent, time, owner, privilege, XCurrent
			// and XStatus attributes written.
			if (iHead > 0) {
				sm = sm + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				sm = sm + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				sm = sm + "XParent_TBL='" + XParent_TBL + "' ";
				sm = sm + "XParent_OBJ='" + XParent_OBJ + "' ";
				// The nullable times are written in DateTime's default text form for the current
				// culture, so the output depends on the machine's culture settings.
				if (XCreateTime != null) sm = sm + "XCreateTime='" + XCreateTime.ToString() + "' ";
				if (XTime != null) sm = sm + "XTime='" + XTime.ToString() + "' ";
				if (XOwner != null) sm = sm + "XOwner='" + XOwner + "' ";
				sm = sm + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				sm = sm + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				sm = sm + "XCurrent='" + XCurrent.ToString() + "' ";
				sm = sm + "XStatus='" + XStatus.ToString() + "' ";
			}
			// The data fields are escaped with SecurityElement.Escape because they sit inside
			// single-quoted attributes. A null field is left out entirely, while an empty string
			// gives an empty attribute.
			if (CureTypeSubSection != null) sm = sm + "CureTypeSubSection='" + System.Security.SecurityElement.Escape(CureTypeSubSection) + "' ";
			if (CureTypeSubSectionName != null) sm = sm + "CureTypeSubSectionName='" + System.Security.SecurityElement.Escape(CureTypeSubSectionName) + "' ";
			if (CureTypeSubSectionContent != null) sm = sm + "CureTypeSubSectionContent='" + System.Security.SecurityElement.Escape(CureTypeSubSectionContent) + "' ";
			if (CureTypeSubSectionPictureFile != null) sm = sm + "CureTypeSubSectionPictureFile='" + System.Security.SecurityElement.Escape(CureTypeSubSectionPictureFile) + "' ";
			if (CureTypeSubSectionVideoFile != null) sm = sm + "CureTypeSubSectionVideoFile='" + System.Security.SecurityElement.Escape(CureTypeSubSectionVideoFile) + "' ";
			// The top element closes itself. The child parts then follow inside
			// ACAcuCureTypeSubSection, wrapped in an AcuCureTypePartList tag.
			sm += "/>";
			if (aAcuCureTypePart != null) sm += aAcuCureTypePart.ToXML(iOne, "AcuCureTypePartList", iHead);
			sm += "</ACAcuCureTypeSubSection> ";
			// The recursion passes an empty tag, so sTag opens and closes only once around the
			// whole chain. For example, sTag "L" and two nodes give "<L> <A..>…</A..>
			// <A..>…</A..></L> ".
			if (iOne == 0 && next != null) sm = sm + " " + next.ToXML(iOne, "", iHead);
			if (sTag != "" && sTag != null) {
				sm = sm + "</" + sTag + "> ";
			}
			return sm;
		}
		#endregion
		#region AddDB Method
		/// <summary>
		/// Inserts each node through AcuCureTypeSubSectionAdd, whatever its current IDX. It stores
		/// the procedure's return value as the node's new IDX and returns the first positive one.
		/// fCheckName is only passed on to the child save.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName) {
			int iV = 0;
			int iR = 0;
			string es = "";
			for (ACAcuCureTypeSubSection ap = this; ap != null; ap = ap.next) {
				ap.XParent_IDX = XParent_IDX;
				// A new connection is opened and closed for each node, so a list of n nodes makes
				// n round trips plus those of the children.
				SqlConnection sqlConnection = new SqlConnection(connStr);
				SqlCommand cmd = new SqlCommand("AcuCureTypeSubSectionAdd", sqlConnection);
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				// RETURN_VALUE picks up the procedure's return code, which this class treats as
				// the new row's IDX.
				SqlParameter p0 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				p0.Direction = System.Data.ParameterDirection.ReturnValue;
				cmd.Parameters.Add(p0);
				// The defaults are written back onto the node itself, so after saving, the object
				// carries them too.
				if (string.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL = "AcuCureTypeSection";
				if (string.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ = "ACAcuCureTypeSection";
				SqlParameter p1 = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
				p1.Value = ap.XSource_IDX;
				cmd.Parameters.Add(p1);
				SqlParameter p2 = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
				p2.Value = ap.XParent_IDX;
				cmd.Parameters.Add(p2);
				SqlParameter p3 = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
				// A null string is sent as DBNull so the column stores NULL rather than an empty
				// string; value-type fields are always sent as they are.
				if (ap.XParent_TBL == null) p3.Value = System.DBNull.Value;
				else p3.Value = ap.XParent_TBL;
				cmd.Parameters.Add(p3);
				SqlParameter p4 = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
				if (ap.XParent_OBJ == null) p4.Value = System.DBNull.Value;
				else p4.Value = ap.XParent_OBJ;
				cmd.Parameters.Add(p4);
				SqlParameter p5 = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
				if (ap.XCreateTime == null) p5.Value = System.DBNull.Value;
				else p5.Value = ap.XCreateTime;
				cmd.Parameters.Add(p5);
				SqlParameter p6 = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
				if (ap.XTime == null) p6.Value = System.DBNull.Value;
				else p6.Value = ap.XTime;
				cmd.Parameters.Add(p6);
				SqlParameter p7 = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
				if (ap.XOwner == null) p7.Value = System.DBNull.Value;
				else p7.Value = ap.XOwner;
				cmd.Parameters.Add(p7);
				SqlParameter p8 = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
				p8.Value = ap.XReadPrvg;
				cmd.Parameters.Add(p8);
				SqlParameter p9 = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
				p9.Value = ap.XWritePrvg;
				cmd.Parameters.Add(p9);
				SqlParameter p10 = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
				p10.Value = ap.XCurrent;
				cmd.Parameters.Add(p10);
				SqlParameter p11 = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
				p11.Value = ap.XStatus;
				cmd.Parameters.Add(p11);
				SqlParameter p12 = new SqlParameter("@CureTypeSubSection", System.Data.SqlDbType.NVarChar, 32);
				if (ap.CureTypeSubSection == null) p12.Value = System.DBNull.Value;
				else p12.Value = ap.CureTypeSubSection;
				cmd.Parameters.Add(p12);
				SqlParameter p13 = new SqlParameter("@CureTypeSubSectionName", System.Data.SqlDbType.NVarChar, 128);
				if (ap.CureTypeSubSectionName == null) p13.Value = System.DBNull.Value;
				else p13.Value = ap.CureTypeSubSectionName;
				cmd.Parameters.Add(p13);
				// NText takes no size here, so the content is sent whole; the name goes as
				// NVarChar(128) and the file fields as NVarChar(1024).
				SqlParameter p14 = new SqlParameter("@CureTypeSubSectionContent", System.Data.SqlDbType.NText);
				if (ap.CureTypeSubSectionContent == null) p14.Value = System.DBNull.Value;
				else p14.Value = ap.CureTypeSubSectionContent;
				cmd.Parameters.Add(p14);
				SqlParameter p15 = new SqlParameter("@CureTypeSubSectionPictureFile", System.Data.SqlDbType.NVarChar, 1024);
				if (ap.CureTypeSubSectionPictureFile == null) p15.Value = System.DBNull.Value;
				else p15.Value = ap.CureTypeSubSectionPictureFile;
				cmd.Parameters.Add(p15);
				SqlParameter p16 = new SqlParameter("@CureTypeSubSectionVideoFile", System.Data.SqlDbType.NVarChar, 1024);
				if (ap.CureTypeSubSectionVideoFile == null) p16.Value = System.DBNull.Value;
				else p16.Value = ap.CureTypeSubSectionVideoFile;
				cmd.Parameters.Add(p16);
				sqlConnection.Open();
				cmd.ExecuteNonQuery();
				sqlConnection.Close();
				// The return value is read only after ExecuteNonQuery has finished, which is when
				// the output and return parameters are filled.
				iV = (int)p0.Value;
				ap.IDX = iV;
				// With fChild set, the child parts are given the new IDX as their parent and saved
				// through their EditDB. That lets them be inserted or updated according to their
				// own IDX.
				if (fChild) {
					if (ap.aAcuCureTypePart != null) {
						ap.aAcuCureTypePart.XParent_IDX = iV;
						ap.aAcuCureTypePart.EditDB(connStr, fChild, fCheckName);
					}
				}
				// iR keeps the first positive id. Returns of 41, 42, 43 give 41; returns of 0, 42
				// give 42; all zero gives 0.
				if (iR <= 0) iR = iV;
			}
			return iR;
		}
		#endregion
		#region CopyDB Method
		/// <summary>
		/// Asks AcuCureTypeSubSectionCopy to copy row iIDX with the given XCurrent and XStatus, and
		/// returns that procedure's return code. If iIDX is zero or less, it returns 0 without
		/// touching the database.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus) {
			if (iIDX <= 0) return 0;
			SqlConnection sqlConnection = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand("AcuCureTypeSubSectionCopy", sqlConnection);
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			SqlParameter p0 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
			p0.Direction = System.Data.ParameterDirection.ReturnValue;
			cmd.Parameters.Add(p0);
			SqlParameter p1 = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
			p1.Value = iIDX;
			cmd.Parameters.Add(p1);
			SqlParameter p2 = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
			p2.Value = iCurrent;
			cmd.Parameters.Add(p2);
			SqlParameter p3 = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
			p3.Value = iStatus;
			cmd.Parameters.Add(p3);
			sqlConnection.Open();
			cmd.ExecuteNonQuery();
			int iS = (int)p0.Value;
			sqlConnection.Close();
			return iS;
		}
		#endregion
		#region CheckNameDB Method
		/// <summary>
		/// Returns the IDX of the first current row that matches ap's name and source, and also its
		/// parent when that is above zero; otherwise returns -1. The lookup uses a fresh object, so
		/// no match leaves its IDX at 0. It loads the match's full part tree, though only IDX is
		/// read.
		/// </summary>
		public int CheckNameDB(string connStr, ACAcuCureTypeSubSection ap) {
			ACAcuCureTypeSubSection bL = new ACAcuCureTypeSubSection();
			bL.FindByCureTypeSubSectionName(connStr, ap.CureTypeSubSectionName, ap.XSource_IDX, ap.XParent_IDX);
			if (bL.IDX > 0) return bL.IDX;
			else return -1;
		}
		#endregion
		#region EditDB Method
		/// <summary>
		/// Saves each node, updating rows with a positive IDX and inserting the others. It stores
		/// the procedure's return value as the node's IDX and returns the first positive one.
		/// </summary>
		public int EditDB(string connStr, bool fChild, bool fCheckName) {
			ACAcuCureTypeSubSection ap = this;
			int iV = 0;
			int iR = 0;
			string es = "";
			for (; ap != null; ap = ap.next) {
				ap.XParent_IDX = XParent_IDX;
				// With fCheckName, IDX is replaced by the name lookup's result. A node matching an
				// existing current row updates that row, and a node with no match gets -1 and is
				// inserted even if it carried an IDX.
				if (fCheckName) ap.IDX = CheckNameDB(connStr, ap);
				SqlConnection bL = new SqlConnection(connStr);
				SqlConnection sqlConnection = new SqlConnection(connStr);
				es = "AcuCureTypeSubSectionAdd";
				// The procedure is chosen per node, so one list can mix inserts and updates.
				if (ap.IDX > 0) es = "AcuCureTypeSubSectionEdit";
				SqlCommand cmd = new SqlCommand(es, sqlConnection);
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter p0 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				p0.Direction = System.Data.ParameterDirection.ReturnValue;
				cmd.Parameters.Add(p0);
				if (string.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL = "AcuCureTypeSection";
				if (string.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ = "ACAcuCureTypeSection";
				SqlParameter p1 = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
				p1.Value = ap.XSource_IDX;
				cmd.Parameters.Add(p1);
				SqlParameter p2 = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
				p2.Value = ap.XParent_IDX;
				cmd.Parameters.Add(p2);
				SqlParameter p3 = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
				if (ap.XParent_TBL == null) p3.Value = System.DBNull.Value;
				else p3.Value = ap.XParent_TBL;
				cmd.Parameters.Add(p3);
				SqlParameter p4 = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
				if (ap.XParent_OBJ == null) p4.Value = System.DBNull.Value;
				else p4.Value = ap.XParent_OBJ;
				cmd.Parameters.Add(p4);
				SqlParameter p5 = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
				if (ap.XCreateTime == null) p5.Value = System.DBNull.Value;
				else p5.Value = ap.XCreateTime;
				cmd.Parameters.Add(p5);
				SqlParameter p6 = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
				if (ap.XTime == null) p6.Value = System.DBNull.Value;
				else p6.Value = ap.XTime;
				cmd.Parameters.Add(p6);
				SqlParameter p7 = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
				if (ap.XOwner == null) p7.Value = System.DBNull.Value;
				else p7.Value = ap.XOwner;
				cmd.Parameters.Add(p7);
				SqlParameter p8 = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
				p8.Value = ap.XReadPrvg;
				cmd.Parameters.Add(p8);
				SqlParameter p9 = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
				p9.Value = ap.XWritePrvg;
				cmd.Parameters.Add(p9);
				SqlParameter p10 = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
				p10.Value = ap.XCurrent;
				cmd.Parameters.Add(p10);
				SqlParameter p11 = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
				p11.Value = ap.XStatus;
				cmd.Parameters.Add(p11);
				SqlParameter p12 = new SqlParameter("@CureTypeSubSection", System.Data.SqlDbType.NVarChar, 32);
				if (ap.CureTypeSubSection == null) p12.Value = System.DBNull.Value;
				else p12.Value = ap.CureTypeSubSection;
				cmd.Parameters.Add(p12);
				SqlParameter p13 = new SqlParameter("@CureTypeSubSectionName", System.Data.SqlDbType.NVarChar, 128);
				if (ap.CureTypeSubSectionName == null) p13.Value = System.DBNull.Value;
				else p13.Value = ap.CureTypeSubSectionName;
				cmd.Parameters.Add(p13);
				SqlParameter p14 = new SqlParameter("@CureTypeSubSectionContent", System.Data.SqlDbType.NText);
				if (ap.CureTypeSubSectionContent == null) p14.Value = System.DBNull.Value;
				else p14.Value = ap.CureTypeSubSectionContent;
				cmd.Parameters.Add(p14);
				SqlParameter p15 = new SqlParameter("@CureTypeSubSectionPictureFile", System.Data.SqlDbType.NVarChar, 1024);
				if (ap.CureTypeSubSectionPictureFile == null) p15.Value = System.DBNull.Value;
				else p15.Value = ap.CureTypeSubSectionPictureFile;
				cmd.Parameters.Add(p15);
				SqlParameter p16 = new SqlParameter("@CureTypeSubSectionVideoFile", System.Data.SqlDbType.NVarChar, 1024);
				if (ap.CureTypeSubSectionVideoFile == null) p16.Value = System.DBNull.Value;
				else p16.Value = ap.CureTypeSubSectionVideoFile;
				cmd.Parameters.Add(p16);
				// @IDX is added only for the edit procedure, which is why it comes after the
				// shared parameters.
				if (ap.IDX > 0) {
					SqlParameter p17 = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
					p17.Value = ap.IDX;
					cmd.Parameters.Add(p17);
				}
				sqlConnection.Open();
				cmd.ExecuteNonQuery();
				sqlConnection.Close();
				// For both procedures, the return value becomes the node's IDX at the end of the
				// loop. The edit procedure's return code therefore replaces the IDX it was called
				// with.
				iV = (int)p0.Value;
				// Children are saved before ap.IDX is reassigned, but they take iV directly, so
				// they get the same parent value either way.
				if (fChild) {
					if (ap.aAcuCureTypePart != null) {
						ap.aAcuCureTypePart.XParent_IDX = iV;
						ap.aAcuCureTypePart.EditDB(connStr, fChild, fCheckName);
					}
				}
				if (iR <= 0) iR = iV;
				ap.IDX = iV;
			}
			// es holds the procedure used for the last node, while the name printed is the head
			// node's.
			Console.WriteLine("ACAcuCureTypeSubSection {0} {1}  => {2}", es, CureTypeSubSectionName, iR);
			return iR;
		}
		#endregion
		#region DeleteDB Method
		/// <summary>
		/// Deletes each node's child parts first, when fChild is set, and then the node's row. It
		/// returns 1 once every node has been handled.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild) {
			for (ACAcuCureTypeSubSection ap = this; ap != null; ap = ap.next) {
				if (fChild) {
					if (ap.aAcuCureTypePart != null) {
						ap.aAcuCureTypePart.DeleteDB(connStr, fChild);
					}
				}
				// At the first node with IDX zero or less, it returns 0 after its children are
				// deleted. Later siblings are left untouched.
				if (ap.IDX <= 0) return 0;
				SqlConnection sqlConnection = new SqlConnection(connStr);
				SqlCommand cmd = new SqlCommand("AcuCureTypeSubSectionDelete", sqlConnection);
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter p0 = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				p0.Direction = System.Data.ParameterDirection.ReturnValue;
				cmd.Parameters.Add(p0);
				SqlParameter p1 = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
				p1.Value = ap.IDX;
				cmd.Parameters.Add(p1);
				sqlConnection.Open();
				cmd.ExecuteNonQuery();
				sqlConnection.Close();
			}
			return 1;
		}
		#endregion
		//============================================
		#region GetDisplayStr Method
		public string GetDisplayStr(string connStr, int iID) {
			// Starts with the id and appends each non-null column from a current row. For example,
			// id 7 with "A1" and "Back" gives "7 : A1 : Back". No current row gives just "7".
			string ess = iID.ToString() ?? "";
			string qString = "SELECT CureTypeSubSection,CureTypeSubSectionName FROM AcuCureTypeSubSection WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection sqlConnection = new SqlConnection(connStr);
			SqlCommand sqlCommand = new SqlCommand(qString, sqlConnection);
			sqlConnection.Open();
			SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
			while (sqlDataReader.Read()) {
				if (!sqlDataReader.IsDBNull(0)) ess = ess + " : " + sqlDataReader.GetString(0);
				if (!sqlDataReader.IsDBNull(1)) ess = ess + " : " + sqlDataReader.GetString(1);
			}
			sqlDataReader.Close();
			sqlConnection.Close();
			return ess;
		}
		#endregion
		#region GetDB Method
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel) {
			// Loads the row by IDX whatever its XCurrent, together with the child tree allowed by
			// the levels. It returns 1 whether or not a row was found.
			string qString = "SELECT * FROM AcuCureTypeSubSection WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, qString, cLevel, maxLevel);
			return 1;
		}
		#endregion
		#region GetDBx Method
		/// <summary>
		/// Loads the requested row together with every other row that shares its XPARENT_IDX into
		/// one list. Neither part of the union filters on XCurrent.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel) {
			string ess = "SELECT * FROM AcuCureTypeSubSection WHERE IDX=" + iID.ToString();
			ess = ess + " UNION ALL SELECT * FROM AcuCureTypeSubSection WHERE XPARENT_IDX IN "
				+ " (SELECT XPARENT_IDX FROM AcuCureTypeSubSection WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr, ess, cLevel, maxLevel);
			return 1;
		}
		#endregion
		#region GetDBbyPar Method
		/// <summary>
		/// Loads the current subsections of one section as a list, each with its part tree as the
		/// levels allow.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel) {
			string qString = "SELECT * from AcuCureTypeSubSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, qString, cLevel, maxLevel);
			return 1;
		}
		#endregion
		#region GetDBbySql Methods
		/// <summary>
		/// Fills this object and a chain of new nodes from the query, reading columns by position 0
		/// to 16. The query must return the table's full column order, as SELECT * does. If there
		/// are no rows, this object keeps its earlier values.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel) {
			ACAcuCureTypeSubSection ap; ACAcuCureTypeSubSection bL = null;
			SqlConnection sqlConnection = new SqlConnection(connStr);
			SqlCommand sqlCommand = new SqlCommand(myQuery, sqlConnection);
			sqlConnection.Open();
			SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
			int iL = 0;
			while (sqlDataReader.Read()) {
				// The first row fills the caller's own object, so the caller's reference becomes
				// the head of the list.
				if (iL == 0) ap = this;
				else ap = new ACAcuCureTypeSubSection();
				iL++;
				// Each new node is linked behind the previous one, giving the list the reader's
				// row order.
				if (bL != null) bL.next = ap;
				if (!sqlDataReader.IsDBNull(0)) ap.IDX = sqlDataReader.GetInt32(0);
				if (!sqlDataReader.IsDBNull(1)) ap.XSource_IDX = sqlDataReader.GetInt32(1);
				if (!sqlDataReader.IsDBNull(2)) ap.XParent_IDX = sqlDataReader.GetInt32(2);
				if (!sqlDataReader.IsDBNull(3)) ap.XParent_TBL = sqlDataReader.GetString(3);
				if (!sqlDataReader.IsDBNull(4)) ap.XParent_OBJ = sqlDataReader.GetString(4);
				if (!sqlDataReader.IsDBNull(5)) ap.XCreateTime = sqlDataReader.GetDateTime(5);
				if (!sqlDataReader.IsDBNull(6)) ap.XTime = sqlDataReader.GetDateTime(6);
				if (!sqlDataReader.IsDBNull(7)) ap.XOwner = sqlDataReader.GetString(7);
				if (!sqlDataReader.IsDBNull(8)) ap.XReadPrvg = sqlDataReader.GetInt32(8);
				if (!sqlDataReader.IsDBNull(9)) ap.XWritePrvg = sqlDataReader.GetInt32(9);
				if (!sqlDataReader.IsDBNull(10)) ap.XCurrent = sqlDataReader.GetInt32(10);
				if (!sqlDataReader.IsDBNull(11)) ap.XStatus = sqlDataReader.GetInt32(11);
				if (!sqlDataReader.IsDBNull(12)) ap.CureTypeSubSection = sqlDataReader.GetString(12);
				if (!sqlDataReader.IsDBNull(13)) ap.CureTypeSubSectionName = sqlDataReader.GetString(13);
				if (!sqlDataReader.IsDBNull(14)) ap.CureTypeSubSectionContent = sqlDataReader.GetString(14);
				if (!sqlDataReader.IsDBNull(15)) ap.CureTypeSubSectionPictureFile = sqlDataReader.GetString(15);
				if (!sqlDataReader.IsDBNull(16)) ap.CureTypeSubSectionVideoFile = sqlDataReader.GetString(16);
				// A negative maxLevel loads the parts at every depth. With cLevel 0, maxLevel 1
				// loads no parts and maxLevel 2 loads them with cLevel 1. Each child load opens
				// its own connection while this reader is still open.
				if (maxLevel < 0 || cLevel + 1 < maxLevel) {
					ap.aAcuCureTypePart = new ACAcuCureTypePart();
					ap.aAcuCureTypePart.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
				}
				bL = ap;
			}
			sqlDataReader.Close();
			sqlConnection.Close();
			return 1;
		}
		#endregion
		#region GetDBHeadFields Method
		/// <summary>
		/// Returns the 13 header columns in the order GetDBHeadbySql reads them. Callers building
		/// their own header query must keep this order.
		/// </summary>
		public string GetDBHeadFields() {
			return "AcuCureTypeSubSection.IDX,AcuCureTypeSubSection.XSource_IDX,AcuCureTypeSubSection.XParent_IDX,AcuCureTypeSubSection.XParent_TBL,AcuCureTypeSubSection.XParent_OBJ,AcuCureTypeSubSection.XCreateTime,AcuCureTypeSubSection.XTime,AcuCureTypeSubSection.XOwner,AcuCureTypeSubSection.XReadPrvg,AcuCureTypeSubSection.XWritePrvg,AcuCureTypeSubSection.XCurrent,AcuCureTypeSubSection.XStatus,AcuCureTypeSubSection.CureTypeSubSectionName";
		}
		#endregion
		#region GetDBHead Method
		/// <summary>
		/// Loads only the header columns for one IDX, whatever its XCurrent. The content, code and
		/// file fields are left as they were.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel) {
			string qString = "SELECT AcuCureTypeSubSection.IDX,AcuCureTypeSubSection.XSource_IDX,AcuCureTypeSubSection.XParent_IDX,AcuCureTypeSubSection.XParent_TBL,AcuCureTypeSubSection.XParent_OBJ,AcuCureTypeSubSection.XCreateTime,AcuCureTypeSubSection.XTime,AcuCureTypeSubSection.XOwner,AcuCureTypeSubSection.XReadPrvg,AcuCureTypeSubSection.XWritePrvg,AcuCureTypeSubSection.XCurrent,AcuCureTypeSubSection.XStatus,AcuCureTypeSubSection.CureTypeSubSectionName FROM AcuCureTypeSubSection WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, qString, cLevel, maxLevel);
			return 1;
		}
		#endregion
		#region GetDBHeadbyPar Method
		/// <summary>
		/// Loads the header columns of a section's current subsections, with their parts in header
		/// form as the levels allow.
		/// </summary>
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel) {
			string qString = "SELECT AcuCureTypeSubSection.IDX,AcuCureTypeSubSection.XSource_IDX,AcuCureTypeSubSection.XParent_IDX,AcuCureTypeSubSection.XParent_TBL,AcuCureTypeSubSection.XParent_OBJ,AcuCureTypeSubSection.XCreateTime,AcuCureTypeSubSection.XTime,AcuCureTypeSubSection.XOwner,AcuCureTypeSubSection.XReadPrvg,AcuCureTypeSubSection.XWritePrvg,AcuCureTypeSubSection.XCurrent,AcuCureTypeSubSection.XStatus,AcuCureTypeSubSection.CureTypeSubSectionName from AcuCureTypeSubSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBHeadbySql(connStr, qString, cLevel, maxLevel);
			return 1;
		}
		#endregion
		#region GetDBHeadbyFilter Method
		/// <summary>
		/// sFilter is placed straight after FROM and then followed by " AND …XCurrent = 1", so it
		/// must start with WHERE. For example, "WHERE XStatus=1" gives "…FROM AcuCureTypeSubSection
		/// WHERE XStatus=1 AND AcuCureTypeSubSection.XCurrent = 1".
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel) {
			string qString = "SELECT AcuCureTypeSubSection.IDX,AcuCureTypeSubSection.XSource_IDX,AcuCureTypeSubSection.XParent_IDX,AcuCureTypeSubSection.XParent_TBL,AcuCureTypeSubSection.XParent_OBJ,AcuCureTypeSubSection.XCreateTime,AcuCureTypeSubSection.XTime,AcuCureTypeSubSection.XOwner,AcuCureTypeSubSection.XReadPrvg,AcuCureTypeSubSection.XWritePrvg,AcuCureTypeSubSection.XCurrent,AcuCureTypeSubSection.XStatus,AcuCureTypeSubSection.CureTypeSubSectionName from AcuCureTypeSubSection ";
			if (sFilter != null && sFilter != "") qString = qString + sFilter + " AND AcuCureTypeSubSection.XCurrent = 1";
			else qString += " WHERE AcuCureTypeSubSection.XCurrent = 1";
			GetDBHeadbySql(connStr, qString, cLevel, maxLevel);
			return 1;
		}
		#endregion
		#region GetDBHeadbyFilterX Method
		/// <summary>
		/// The base query already ends in "WHERE XCurrent = 1", so sFilter must start with a
		/// connective such as AND. The XCurrent condition is appended again after it.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel) {
			string qString = "SELECT ";
			if (IsDistinct) qString += " DISTINCT";
			// For example, IsDistinct true and nMax 10 give "SELECT  DISTINCT TOP 10 …". An nMax
			// of zero or less adds no limit.
			if (nMax > 0) qString = qString + " TOP " + nMax.ToString();
			qString += " AcuCureTypeSubSection.IDX,AcuCureTypeSubSection.XSource_IDX,AcuCureTypeSubSection.XParent_IDX,AcuCureTypeSubSection.XParent_TBL,AcuCureTypeSubSection.XParent_OBJ,AcuCureTypeSubSection.XCreateTime,AcuCureTypeSubSection.XTime,AcuCureTypeSubSection.XOwner,AcuCureTypeSubSection.XReadPrvg,AcuCureTypeSubSection.XWritePrvg,AcuCureTypeSubSection.XCurrent,AcuCureTypeSubSection.XStatus,AcuCureTypeSubSection.CureTypeSubSectionName from AcuCureTypeSubSection WHERE XCurrent = 1 ";
			if (sFilter != null && sFilter != "") qString = qString + sFilter + " AND AcuCureTypeSubSection.XCurrent = 1";
			else qString += " AND AcuCureTypeSubSection.XCurrent = 1";
			GetDBHeadbySql(connStr, qString, cLevel, maxLevel);
			return 1;
		}
		#endregion
		#region GetDBHeadbySqlX Method
		/// <summary>
		/// Replaces every $HEADFIELDS in the caller's query with the header column list, so the
		/// columns come in the order GetDBHeadbySql expects.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel) {
			string qString = sQuery.Replace("$HEADFIELDS", "AcuCureTypeSubSection.IDX,AcuCureTypeSubSection.XSource_IDX,AcuCureTypeSubSection.XParent_IDX,AcuCureTypeSubSection.XParent_TBL,AcuCureTypeSubSection.XParent_OBJ,AcuCureTypeSubSection.XCreateTime,AcuCureTypeSubSection.XTime,AcuCureTypeSubSection.XOwner,AcuCureTypeSubSection.XReadPrvg,AcuCureTypeSubSection.XWritePrvg,AcuCureTypeSubSection.XCurrent,AcuCureTypeSubSection.XStatus,AcuCureTypeSubSection.CureTypeSubSectionName");
			GetDBHeadbySql(connStr, qString, cLevel, maxLevel);
			return 1;
		}
		#endregion
		#region GetDBHeadbySql Methods
		/// <summary>
		/// Does the same as GetDBbySql but reads only the 13 header columns. The name is read from
		/// position 12, and the child parts are loaded in header form.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel) {
			ACAcuCureTypeSubSection ap; ACAcuCureTypeSubSection bL = null;
			SqlConnection sqlConnection = new SqlConnection(connStr);
			SqlCommand sqlCommand = new SqlCommand(myQuery, sqlConnection);
			sqlConnection.Open();
			SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
			int iL = 0;
			while (sqlDataReader.Read()) {
				if (iL == 0) ap = this;
				else ap = new ACAcuCureTypeSubSection();
				iL++;
				if (bL != null) bL.next = ap;
				if (!sqlDataReader.IsDBNull(0)) ap.IDX = sqlDataReader.GetInt32(0);
				if (!sqlDataReader.IsDBNull(1)) ap.XSource_IDX = sqlDataReader.GetInt32(1);
				if (!sqlDataReader.IsDBNull(2)) ap.XParent_IDX = sqlDataReader.GetInt32(2);
				if (!sqlDataReader.IsDBNull(3)) ap.XParent_TBL = sqlDataReader.GetString(3);
				if (!sqlDataReader.IsDBNull(4)) ap.XParent_OBJ = sqlDataReader.GetString(4);
				if (!sqlDataReader.IsDBNull(5)) ap.XCreateTime = sqlDataReader.GetDateTime(5);
				if (!sqlDataReader.IsDBNull(6)) ap.XTime = sqlDataReader.GetDateTime(6);
				if (!sqlDataReader.IsDBNull(7)) ap.XOwner = sqlDataReader.GetString(7);
				if (!sqlDataReader.IsDBNull(8)) ap.XReadPrvg = sqlDataReader.GetInt32(8);
				if (!sqlDataReader.IsDBNull(9)) ap.XWritePrvg = sqlDataReader.GetInt32(9);
				if (!sqlDataReader.IsDBNull(10)) ap.XCurrent = sqlDataReader.GetInt32(10);
				// Adding HeaderOnly to XStatus marks the object as loaded from header columns
				// only.
				if (!sqlDataReader.IsDBNull(11)) ap.XStatus = sqlDataReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
				if (!sqlDataReader.IsDBNull(12)) ap.CureTypeSubSectionName = sqlDataReader.GetString(12);
				if (maxLevel < 0 || cLevel + 1 < maxLevel) {
					ap.aAcuCureTypePart = new ACAcuCureTypePart();
					ap.aAcuCureTypePart.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
				}
				bL = ap;
			}
			sqlDataReader.Close();
			sqlConnection.Close();
			return 1;
		}
		/// <summary>
		/// Does the same as the header loader above, and also adds each node to aList. The caller
		/// gets both the linked list and a flat list of the same objects. aList is not cleared
		/// first.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel) {
			ACAcuCureTypeSubSection ap; ACAcuCureTypeSubSection bL = null;
			SqlConnection sqlConnection = new SqlConnection(connStr);
			SqlCommand sqlCommand = new SqlCommand(myQuery, sqlConnection);
			sqlConnection.Open();
			SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
			int iL = 0;
			while (sqlDataReader.Read()) {
				if (iL == 0) ap = this;
				else ap = new ACAcuCureTypeSubSection();
				iL++;
				if (bL != null) bL.next = ap;
				if (!sqlDataReader.IsDBNull(0)) ap.IDX = sqlDataReader.GetInt32(0);
				if (!sqlDataReader.IsDBNull(1)) ap.XSource_IDX = sqlDataReader.GetInt32(1);
				if (!sqlDataReader.IsDBNull(2)) ap.XParent_IDX = sqlDataReader.GetInt32(2);
				if (!sqlDataReader.IsDBNull(3)) ap.XParent_TBL = sqlDataReader.GetString(3);
				if (!sqlDataReader.IsDBNull(4)) ap.XParent_OBJ = sqlDataReader.GetString(4);
				if (!sqlDataReader.IsDBNull(5)) ap.XCreateTime = sqlDataReader.GetDateTime(5);
				if (!sqlDataReader.IsDBNull(6)) ap.XTime = sqlDataReader.GetDateTime(6);
				if (!sqlDataReader.IsDBNull(7)) ap.XOwner = sqlDataReader.GetString(7);
				if (!sqlDataReader.IsDBNull(8)) ap.XReadPrvg = sqlDataReader.GetInt32(8);
				if (!sqlDataReader.IsDBNull(9)) ap.XWritePrvg = sqlDataReader.GetInt32(9);
				if (!sqlDataReader.IsDBNull(10)) ap.XCurrent = sqlDataReader.GetInt32(10);
				if (!sqlDataReader.IsDBNull(11)) ap.XStatus = sqlDataReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
				if (!sqlDataReader.IsDBNull(12)) ap.CureTypeSubSectionName = sqlDataReader.GetString(12);
				if (maxLevel < 0 || cLevel + 1 < maxLevel) {
					ap.aAcuCureTypePart = new ACAcuCureTypePart();
					ap.aAcuCureTypePart.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
				}
				aList.Add(ap);
				bL = ap;
			}
			sqlDataReader.Close();
			sqlConnection.Close();
			return 1;
		}
		/// <summary>
		/// Does the same as the full loader, GetDBbySql, and also appends each node to aList, which
		/// must not be null.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel) {
			ACAcuCureTypeSubSection ap; ACAcuCureTypeSubSection bL = null;
			SqlConnection sqlConnection = new SqlConnection(connStr);
			SqlCommand sqlCommand = new SqlCommand(myQuery, sqlConnection);
			sqlConnection.Open();
			SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
			int iL = 0;
			while (sqlDataReader.Read()) {
				if (iL == 0) ap = this;
				else ap = new ACAcuCureTypeSubSection();
				iL++;
				if (bL != null) bL.next = ap;
				if (!sqlDataReader.IsDBNull(0)) ap.IDX = sqlDataReader.GetInt32(0);
				if (!sqlDataReader.IsDBNull(1)) ap.XSource_IDX = sqlDataReader.GetInt32(1);
				if (!sqlDataReader.IsDBNull(2)) ap.XParent_IDX = sqlDataReader.GetInt32(2);
				if (!sqlDataReader.IsDBNull(3)) ap.XParent_TBL = sqlDataReader.GetString(3);
				if (!sqlDataReader.IsDBNull(4)) ap.XParent_OBJ = sqlDataReader.GetString(4);
				if (!sqlDataReader.IsDBNull(5)) ap.XCreateTime = sqlDataReader.GetDateTime(5);
				if (!sqlDataReader.IsDBNull(6)) ap.XTime = sqlDataReader.GetDateTime(6);
				if (!sqlDataReader.IsDBNull(7)) ap.XOwner = sqlDataReader.GetString(7);
				if (!sqlDataReader.IsDBNull(8)) ap.XReadPrvg = sqlDataReader.GetInt32(8);
				if (!sqlDataReader.IsDBNull(9)) ap.XWritePrvg = sqlDataReader.GetInt32(9);
				if (!sqlDataReader.IsDBNull(10)) ap.XCurrent = sqlDataReader.GetInt32(10);
				if (!sqlDataReader.IsDBNull(11)) ap.XStatus = sqlDataReader.GetInt32(11);
				if (!sqlDataReader.IsDBNull(12)) ap.CureTypeSubSection = sqlDataReader.GetString(12);
				if (!sqlDataReader.IsDBNull(13)) ap.CureTypeSubSectionName = sqlDataReader.GetString(13);
				if (!sqlDataReader.IsDBNull(14)) ap.CureTypeSubSectionContent = sqlDataReader.GetString(14);
				if (!sqlDataReader.IsDBNull(15)) ap.CureTypeSubSectionPictureFile = sqlDataReader.GetString(15);
				if (!sqlDataReader.IsDBNull(16)) ap.CureTypeSubSectionVideoFile = sqlDataReader.GetString(16);
				if (maxLevel < 0 || cLevel + 1 < maxLevel) {
					ap.aAcuCureTypePart = new ACAcuCureTypePart();
					ap.aAcuCureTypePart.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
				}
				aList.Add(ap);
				bL = ap;
			}
			sqlDataReader.Close();
			sqlConnection.Close();
			return 1;
		}
		#endregion
		#region FindByCureTypeSubSectionName Methods
		/// <summary>
		/// Adds to aList the IDX of every current row with this source and name, across all
		/// parents, and leaves this object unchanged. A null name is searched as an empty string.
		/// </summary>
		public void FindByCureTypeSubSectionName(string connStr, string sValue, int iSource, ArrayList aList) {
			string qString = "SELECT IDX from AcuCureTypeSubSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND CureTypeSubSectionName = @CureTypeSubSectionName";
			SqlConnection sqlConnection = new SqlConnection(connStr);
			SqlCommand sqlCommand = new SqlCommand(qString, sqlConnection);
			SqlParameter p1 = new SqlParameter("@CureTypeSubSectionName", System.Data.SqlDbType.NVarChar, 128);
			p1.Value = sValue ?? "";
			sqlCommand.Parameters.Add(p1);
			sqlConnection.Open();
			SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
			while (sqlDataReader.Read()) {
				if (!sqlDataReader.IsDBNull(0)) aList.Add(sqlDataReader.GetInt32(0));
			}
			sqlDataReader.Close();
			sqlConnection.Close();
		}
		/// <summary>
		/// Loads every current match into this list with its full part tree, since maxLevel is -1.
		/// The parent condition is added only when iParent is above zero.
		/// </summary>
		public void FindByCureTypeSubSectionName(string connStr, string sValue, int iSource, int iParent) {
			// Single quotes in the name are doubled inside the N'' literal. For example, Li's
			// becomes N'Li''s'. A null name matches only empty names.
			string qString = "SELECT * from AcuCureTypeSubSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()
				+ (iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "")
				+ " AND CureTypeSubSectionName = N'" + (sValue ?? "").Replace("'", "''") + "'";
			GetDBbySql(connStr, qString, 0, -1);
		}
		#endregion
		#region GetLast Method
		/// <summary>
		/// Follows next to the node whose next is null; for a single node that is this object.
		/// </summary>
		public ACAcuCureTypeSubSection GetLast() {
			for (ACAcuCureTypeSubSection ap = this; ap != null; ap = ap.next) {
				if (ap.next == null) return ap;
			}
			return null;
		}
		#endregion
		#region XCopy Method
		/// <summary>
		/// Copies bp's chain onto this object, reusing this for the first node and creating new
		/// nodes for the rest. It returns 0 for a null source and 1 otherwise.
		/// </summary>
		public int XCopy(ACAcuCureTypeSubSection bp) {
			if (bp == null) return 0;
			int iC = 0;
			ACAcuCureTypeSubSection ap1 = null;
			ACAcuCureTypeSubSection ap2 = this;
			ACAcuCureTypeSubSection ap3 = ap2;
			for (ACAcuCureTypeSubSection ap = bp; ap != null; ap = ap.next) {
				if (iC != 0) {
					ap2 = new ACAcuCureTypeSubSection();
					ap1.next = ap2;
				}
				iC++;
				// IDX is not copied, so nodes created here keep IDX 0 and EditDB inserts them; the
				// first node keeps this object's own IDX. Times, owner and status are taken from
				// the source, not reset.
				ap2.XSource_IDX = ap.XSource_IDX;
				ap2.XParent_IDX = ap.XParent_IDX;
				ap2.XParent_TBL = ap.XParent_TBL;
				ap2.XParent_OBJ = ap.XParent_OBJ;
				ap2.XCreateTime = ap.XCreateTime;
				ap2.XTime = ap.XTime;
				ap2.XOwner = ap.XOwner;
				ap2.XReadPrvg = ap.XReadPrvg;
				ap2.XWritePrvg = ap.XWritePrvg;
				ap2.XCurrent = ap.XCurrent;
				ap2.XStatus = ap.XStatus;
				ap2.CureTypeSubSection = ap.CureTypeSubSection;
				ap2.CureTypeSubSectionName = ap.CureTypeSubSectionName;
				ap2.CureTypeSubSectionContent = ap.CureTypeSubSectionContent;
				ap2.CureTypeSubSectionPictureFile = ap.CureTypeSubSectionPictureFile;
				ap2.CureTypeSubSectionVideoFile = ap.CureTypeSubSectionVideoFile;
				// Each source part list is copied into a newly created part object, so the copy
				// does not share child nodes with the source.
				if (ap.aAcuCureTypePart != null) {
					ap2.aAcuCureTypePart = new ACAcuCureTypePart();
					ap2.aAcuCureTypePart.XCopy(ap.aAcuCureTypePart);
				}
				ap1 = ap2;
			}
			return 1;
		}
		#endregion
	}
}
