using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Prescribe
{
	/// <summary>
	/// 方剂定义
	/// </summary>
	/// 
	[Serializable]
	public class PBPrescribePrescrip
	{
		public int IDX;          //IDX
		public int XSource_IDX;          //数据源IDX
		public int XParent_IDX;          //父ID
		public string XParent_TBL;          //父表名称
		public string XParent_OBJ;          //父对象名称
		public DateTime? XCreateTime;          //创建时间
		public DateTime? XTime;          //修改时间
		public string XOwner;          //当前所有者ID
		public int XReadPrvg;          //组读权限
		public int XWritePrvg;          //组写权限
		public int XCurrent;          //当前状态
		public int XStatus;          //内容状态
		public string PrName;          //名称
		public string PrEnglishName;          //英文名称
		public string PrChinesePron;          //汉语拼音
		public string PrOriginate;          //出处
		public string PrAlias;          //别名
		public string PrSource;          //来源
		public string PrUseMethod;          //组成
		public string PrFunctionality;          //功效
		public string PrMainApply;          //主治
		public string PrSong;          //歌诀
		public string PrPictureFile;          //图像
		public string PrVideoFile;          //视频文件
		public PBPrescribeComponent aPrescribeComponent;   //方剂组成
		public PBPrescribeTeach aPrescribeTeach;   //方剂歌诀
		public PBPrescribeLatestArticle aPrescribeLatestArticle;   //现代论文
		public PBPrescribeExplain aPrescribeExplain;   //白话详解
		public PBPrescribeMakeNote aPrescribeMakeNote;   //方剂按语
		public PBPrescribeCompare aPrescribeCompare;   //类方比较
		public PBPrescribeTableCompare aPrescribeTableCompare;   //方剂对照表
		public PBPrescribeOrigCure aPrescribeOrigCure;   //方剂医论
		public PBPrescribeOldArticle aPrescribeOldArticle;   //本草经解
		public PBPrescribeCureStudy aPrescribeCureStudy;   //研究发挥
		public PBPrescribeCureApply aPrescribeCureApply;   //临床应用
		public PBPrescribePrescrip next;
		/// <summary>
		/// Walks the whole chain from this node through next. Each text field has its old links
		/// removed before new ones are set from aList, so running this twice does not stack links
		/// on top of each other.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList)
		{
			PBPrescribePrescrip p = this;
			while (p != null)
			{
				Helper.RemoveLink(ref p.PrSource);
				Helper.SetLink(ref p.PrSource, aList);
				Helper.RemoveLink(ref p.PrUseMethod);
				Helper.SetLink(ref p.PrUseMethod, aList);
				Helper.RemoveLink(ref p.PrFunctionality);
				Helper.SetLink(ref p.PrFunctionality, aList);
				Helper.RemoveLink(ref p.PrMainApply);
				Helper.SetLink(ref p.PrMainApply, aList);
				Helper.RemoveLink(ref p.PrSong);
				Helper.SetLink(ref p.PrSong, aList);
				// Child lists are relinked only when they were loaded. A null child list is left
				// as null and not created here.
				if (p.aPrescribeComponent != null) p.aPrescribeComponent.ResetLink(aList);
				if (p.aPrescribeTeach != null) p.aPrescribeTeach.ResetLink(aList);
				if (p.aPrescribeLatestArticle != null) p.aPrescribeLatestArticle.ResetLink(aList);
				if (p.aPrescribeExplain != null) p.aPrescribeExplain.ResetLink(aList);
				if (p.aPrescribeMakeNote != null) p.aPrescribeMakeNote.ResetLink(aList);
				if (p.aPrescribeCompare != null) p.aPrescribeCompare.ResetLink(aList);
				if (p.aPrescribeTableCompare != null) p.aPrescribeTableCompare.ResetLink(aList);
				if (p.aPrescribeOrigCure != null) p.aPrescribeOrigCure.ResetLink(aList);
				if (p.aPrescribeOldArticle != null) p.aPrescribeOldArticle.ResetLink(aList);
				if (p.aPrescribeCureStudy != null) p.aPrescribeCureStudy.ResetLink(aList);
				if (p.aPrescribeCureApply != null) p.aPrescribeCureApply.ResetLink(aList);
				p = p.next;
			}
		}
		//
		//Relation properties    Key:xxx@class
		//
		public PBPrescribeSection aParent = null;
		//构造函数
		public PBPrescribePrescrip()
		{
			// New records start as current (XCurrent = 1) with status 2, stamped with the present
			// user, the present time and the global read and write privileges. Init() applies the
			// same defaults to an object that already exists.
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = MDGVar.CurrentUserID;
			XReadPrvg = MDGVar.ReadPrivilege;
			XWritePrvg = MDGVar.WritePrivilege;
			this.XCurrent = (int)MDGVar.XCurrent.Current;
			this.XStatus = (int)RecordStatusEnum.Actived;
		}
		/// <summary>
		/// Resets the same stamps and defaults as the constructor. It is kept in step with it, so a
		/// change to one should be made to both.
		/// </summary>
		public void Init()
		{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = MDGVar.CurrentUserID;
			XReadPrvg = MDGVar.ReadPrivilege;
			XWritePrvg = MDGVar.WritePrivilege;
			this.XCurrent = (int)MDGVar.XCurrent.Current;
			this.XStatus = (int)RecordStatusEnum.Actived;
		}
		//Get Parent
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			// A parent id of zero or less means there is no parent, and aParent stays null.
			if (XParent_IDX > 0)
			{
				this.aParent = new PBPrescribeSection();
				this.aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}
		//Get Parent String
		public string GetParentStr(string connStr)
		{
			// Returns "" when there is no parent. Otherwise the parent section supplies its own
			// display string.
			if (XParent_IDX <= 0) return "";
			PBPrescribeSection aPar = new PBPrescribeSection();
            return aPar.GetDisplayStr(connStr, XParent_IDX);
		}
		//ToXML
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string sRet = "";
			if (sTag != "" && sTag != null)
			{
				sRet += "<" + sTag + "> ";
			}
			sRet += "<PBPrescribePrescrip> ";
			sRet += "<PBPrescribePrescriptop ";
			sRet += "IDX='" + this.IDX.ToString() + "' ";
			if (iHead > 0)
			{
				sRet += "XSource_IDX='" + this.XSource_IDX.ToString() + "' ";
				sRet += "XParent_IDX='" + this.XParent_IDX.ToString() + "' ";
				sRet += "XParent_TBL='" + this.XParent_TBL + "' ";
				sRet += "XParent_OBJ='" + this.XParent_OBJ + "' ";
				if (this.XCreateTime != null) sRet += "XCreateTime='" + this.XCreateTime.ToString() + "' ";
				if (this.XTime != null) sRet += "XTime='" + this.XTime.ToString() + "' ";
				if (this.XOwner != null) sRet += "XOwner='" + this.XOwner + "' ";
				sRet += "XReadPrvg='" + this.XReadPrvg.ToString() + "' ";
				sRet += "XWritePrvg='" + this.XWritePrvg.ToString() + "' ";
				sRet += "XCurrent='" + this.XCurrent.ToString() + "' ";
				sRet += "XStatus='" + this.XStatus.ToString() + "' ";
			}
			// Null fields are left out, not written as empty attributes. Attribute names drop the
			// Pr prefix, so PrName is written as Name.
			if (this.PrName != null) sRet += "Name='" + System.Security.SecurityElement.Escape(this.PrName) + "' ";
			if (this.PrEnglishName != null) sRet += "EnglishName='" + System.Security.SecurityElement.Escape(this.PrEnglishName) + "' ";
			if (this.PrChinesePron != null) sRet += "ChinesePron='" + System.Security.SecurityElement.Escape(this.PrChinesePron) + "' ";
			if (this.PrOriginate != null) sRet += "Originate='" + System.Security.SecurityElement.Escape(this.PrOriginate) + "' ";
			if (this.PrAlias != null) sRet += "Alias='" + System.Security.SecurityElement.Escape(this.PrAlias) + "' ";
			if (this.PrSource != null) sRet += "Source='" + System.Security.SecurityElement.Escape(this.PrSource) + "' ";
			if (this.PrUseMethod != null) sRet += "UseMethod='" + System.Security.SecurityElement.Escape(this.PrUseMethod) + "' ";
			if (this.PrFunctionality != null) sRet += "Functionality='" + System.Security.SecurityElement.Escape(this.PrFunctionality) + "' ";
			if (this.PrMainApply != null) sRet += "MainApply='" + System.Security.SecurityElement.Escape(this.PrMainApply) + "' ";
			if (this.PrSong != null) sRet += "Song='" + System.Security.SecurityElement.Escape(this.PrSong) + "' ";
			if (this.PrPictureFile != null) sRet += "PictureFile='" + System.Security.SecurityElement.Escape(this.PrPictureFile) + "' ";
			if (this.PrVideoFile != null) sRet += "VideoFile='" + System.Security.SecurityElement.Escape(this.PrVideoFile) + "' ";
			sRet += "/>";
			// Each child list is written inside its own wrapper tag, and the same iOne and iHead
			// are passed down.
			if (this.aPrescribeComponent != null)
				sRet += aPrescribeComponent.ToXML(iOne, "PrescribeComponentList", iHead); //方剂组成 <= PBPrescribeComponent.PBPrescribeComponent
			if (this.aPrescribeTeach != null)
				sRet += aPrescribeTeach.ToXML(iOne, "PrescribeTeachList", iHead); //方剂歌诀 <= PBPrescribeTeach.PBPrescribeTeach
			if (this.aPrescribeLatestArticle != null)
				sRet += aPrescribeLatestArticle.ToXML(iOne, "PrescribeLatestArticleList", iHead); //现代论文 <= PBPrescribeLatestArticle.PBPrescribeLatestArticle
			if (this.aPrescribeExplain != null)
				sRet += aPrescribeExplain.ToXML(iOne, "PrescribeExplainList", iHead); //白话详解 <= PBPrescribeExplain.PBPrescribeExplain
			if (this.aPrescribeMakeNote != null)
				sRet += aPrescribeMakeNote.ToXML(iOne, "PrescribeMakeNoteList", iHead); //方剂按语 <= PBPrescribeMakeNote.PBPrescribeMakeNote
			if (this.aPrescribeCompare != null)
				sRet += aPrescribeCompare.ToXML(iOne, "PrescribeCompareList", iHead); //类方比较 <= PBPrescribeCompare.PBPrescribeCompare
			if (this.aPrescribeTableCompare != null)
				sRet += aPrescribeTableCompare.ToXML(iOne, "PrescribeTableCompareList", iHead); //方剂对照表 <= PBPrescribeTableCompare.PBPrescribeTableCompare
			if (this.aPrescribeOrigCure != null)
				sRet += aPrescribeOrigCure.ToXML(iOne, "PrescribeOrigCureList", iHead); //方剂医论 <= PBPrescribeOrigCure.PBPrescribeOrigCure
			if (this.aPrescribeOldArticle != null)
				sRet += aPrescribeOldArticle.ToXML(iOne, "PrescribeOldArticleList", iHead); //本草经解 <= PBPrescribeOldArticle.PBPrescribeOldArticle
			if (this.aPrescribeCureStudy != null)
				sRet += aPrescribeCureStudy.ToXML(iOne, "PrescribeCureStudyList", iHead); //研究发挥 <= PBPrescribeCureStudy.PBPrescribeCureStudy
			if (this.aPrescribeCureApply != null)
				sRet += aPrescribeCureApply.ToXML(iOne, "PrescribeCureApplyList", iHead); //临床应用 <= PBPrescribeCureApply.PBPrescribeCureApply
			sRet += "</PBPrescribePrescrip> ";
			// Next nodes are called with an empty tag, so only the head node's call adds the outer
			// wrapper.
			if (next != null && iOne == 0) sRet += " " + this.next.ToXML(iOne, "", iHead);
			if (sTag != "" && sTag != null)
				sRet += "</" + sTag + "> ";
			return sRet;
		}

		//AddDB
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int nRet = 0;
			int iRet = 0;
			string cName = "";

			PBPrescribePrescrip s = this;
			int iPar = XParent_IDX;
			while (s != null)
			{
				// Every node in the chain takes the parent id the head had on entry, so one parent
				// owns the whole chain.
				s.XParent_IDX = iPar;
				SqlConnection myConnection = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("PrescribePrescripAdd", myConnection);
				myCommand.CommandType = CommandType.StoredProcedure;
				SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterReturnValue);
				// An empty parent table or object name defaults to the section level, and the
				// defaults are written back into the object.
				if (string.IsNullOrEmpty(s.XParent_TBL)) s.XParent_TBL = "PrescribeSection";
				if (string.IsNullOrEmpty(s.XParent_OBJ)) s.XParent_OBJ = "PBPrescribeSection";
				SqlParameter prXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				prXSource_IDX.Value = s.XSource_IDX;
				myCommand.Parameters.Add(prXSource_IDX);
				SqlParameter prXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				prXParent_IDX.Value = s.XParent_IDX;
				myCommand.Parameters.Add(prXParent_IDX);
				SqlParameter prXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (s.XParent_TBL == null) prXParent_TBL.Value = DBNull.Value;
				else prXParent_TBL.Value = s.XParent_TBL;
				myCommand.Parameters.Add(prXParent_TBL);
				SqlParameter prXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (s.XParent_OBJ == null) prXParent_OBJ.Value = DBNull.Value;
				else prXParent_OBJ.Value = s.XParent_OBJ;
				myCommand.Parameters.Add(prXParent_OBJ);
				SqlParameter prXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (s.XCreateTime == null) prXCreateTime.Value = DBNull.Value;
				else prXCreateTime.Value = s.XCreateTime;
				myCommand.Parameters.Add(prXCreateTime);
				SqlParameter prXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (s.XTime == null) prXTime.Value = DBNull.Value;
				else prXTime.Value = s.XTime;
				myCommand.Parameters.Add(prXTime);
				SqlParameter prXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (s.XOwner == null) prXOwner.Value = DBNull.Value;
				else prXOwner.Value = s.XOwner;
				myCommand.Parameters.Add(prXOwner);
				SqlParameter prXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				prXReadPrvg.Value = s.XReadPrvg;
				myCommand.Parameters.Add(prXReadPrvg);
				SqlParameter prXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				prXWritePrvg.Value = s.XWritePrvg;
				myCommand.Parameters.Add(prXWritePrvg);
				SqlParameter prXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				prXCurrent.Value = s.XCurrent;
				myCommand.Parameters.Add(prXCurrent);
				SqlParameter prXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				prXStatus.Value = s.XStatus;
				myCommand.Parameters.Add(prXStatus);
				SqlParameter prPrName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
				if (s.PrName == null) prPrName.Value = DBNull.Value;
				else prPrName.Value = s.PrName;
				myCommand.Parameters.Add(prPrName);
				SqlParameter prPrEnglishName = new SqlParameter("@EnglishName", SqlDbType.NVarChar, 512);
				if (s.PrEnglishName == null) prPrEnglishName.Value = DBNull.Value;
				else prPrEnglishName.Value = s.PrEnglishName;
				myCommand.Parameters.Add(prPrEnglishName);
				SqlParameter prPrChinesePron = new SqlParameter("@ChinesePron", SqlDbType.NVarChar, 256);
				if (s.PrChinesePron == null) prPrChinesePron.Value = DBNull.Value;
				else prPrChinesePron.Value = s.PrChinesePron;
				myCommand.Parameters.Add(prPrChinesePron);
				SqlParameter prPrOriginate = new SqlParameter("@Originate", SqlDbType.NVarChar, 512);
				if (s.PrOriginate == null) prPrOriginate.Value = DBNull.Value;
				else prPrOriginate.Value = s.PrOriginate;
				myCommand.Parameters.Add(prPrOriginate);
				SqlParameter prPrAlias = new SqlParameter("@Alias", SqlDbType.NVarChar, 512);
				if (s.PrAlias == null) prPrAlias.Value = DBNull.Value;
				else prPrAlias.Value = s.PrAlias;
				myCommand.Parameters.Add(prPrAlias);
				SqlParameter prPrSource = new SqlParameter("@Source", SqlDbType.NVarChar, 256);
				if (s.PrSource == null) prPrSource.Value = DBNull.Value;
				else prPrSource.Value = s.PrSource;
				myCommand.Parameters.Add(prPrSource);
				SqlParameter prPrUseMethod = new SqlParameter("@UseMethod", SqlDbType.NText);
				if (s.PrUseMethod == null) prPrUseMethod.Value = DBNull.Value;
				else prPrUseMethod.Value = s.PrUseMethod;
				myCommand.Parameters.Add(prPrUseMethod);
				SqlParameter prPrFunctionality = new SqlParameter("@Functionality", SqlDbType.NText);
				if (s.PrFunctionality == null) prPrFunctionality.Value = DBNull.Value;
				else prPrFunctionality.Value = s.PrFunctionality;
				myCommand.Parameters.Add(prPrFunctionality);
				SqlParameter prPrMainApply = new SqlParameter("@MainApply", SqlDbType.NText);
				if (s.PrMainApply == null) prPrMainApply.Value = DBNull.Value;
				else prPrMainApply.Value = s.PrMainApply;
				myCommand.Parameters.Add(prPrMainApply);
				SqlParameter prPrSong = new SqlParameter("@Song", SqlDbType.NVarChar, 1024);
				if (s.PrSong == null) prPrSong.Value = DBNull.Value;
				else prPrSong.Value = s.PrSong;
				myCommand.Parameters.Add(prPrSong);
				SqlParameter prPrPictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
				if (s.PrPictureFile == null) prPrPictureFile.Value = DBNull.Value;
				else prPrPictureFile.Value = s.PrPictureFile;
				myCommand.Parameters.Add(prPrPictureFile);
				SqlParameter prPrVideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
				if (s.PrVideoFile == null) prPrVideoFile.Value = DBNull.Value;
				else prPrVideoFile.Value = s.PrVideoFile;
				myCommand.Parameters.Add(prPrVideoFile);
				myConnection.Open();
				myCommand.ExecuteNonQuery();
				myConnection.Close();

				// The stored procedure returns the new row id. This id becomes the node's IDX and
				// the parent id given to its children.
				nRet = (int)parameterReturnValue.Value;
				s.IDX = nRet;
				if (fChild)
				{
					// Child lists are saved through EditDB after the parent row exists, because
					// they need nRet as their parent id. Their own IDX values decide whether each
					// child is added or edited.
					if (s.aPrescribeComponent != null)
					{
						s.aPrescribeComponent.XParent_IDX = nRet;
						s.aPrescribeComponent.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeTeach != null)
					{
						s.aPrescribeTeach.XParent_IDX = nRet;
						s.aPrescribeTeach.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeLatestArticle != null)
					{
						s.aPrescribeLatestArticle.XParent_IDX = nRet;
						s.aPrescribeLatestArticle.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeExplain != null)
					{
						s.aPrescribeExplain.XParent_IDX = nRet;
						s.aPrescribeExplain.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeMakeNote != null)
					{
						s.aPrescribeMakeNote.XParent_IDX = nRet;
						s.aPrescribeMakeNote.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeCompare != null)
					{
						s.aPrescribeCompare.XParent_IDX = nRet;
						s.aPrescribeCompare.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeTableCompare != null)
					{
						s.aPrescribeTableCompare.XParent_IDX = nRet;
						s.aPrescribeTableCompare.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeOrigCure != null)
					{
						s.aPrescribeOrigCure.XParent_IDX = nRet;
						s.aPrescribeOrigCure.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeOldArticle != null)
					{
						s.aPrescribeOldArticle.XParent_IDX = nRet;
						s.aPrescribeOldArticle.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeCureStudy != null)
					{
						s.aPrescribeCureStudy.XParent_IDX = nRet;
						s.aPrescribeCureStudy.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeCureApply != null)
					{
						s.aPrescribeCureApply.XParent_IDX = nRet;
						s.aPrescribeCureApply.EditDB(connStr, fChild, fCheckName);
					}
				}
				// Keeps the first positive id. Later nodes do not replace it.
				if (iRet <= 0) iRet = nRet;
				s = s.next;
			}
			return iRet;
		}
		//CopyDB
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if (iIDX <= 0) return 0;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand("PrescribePrescripCopy", myConnection);
			myCommand.CommandType = CommandType.StoredProcedure;
			SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			parameterReturnValue.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(parameterReturnValue);
			SqlParameter prIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			prIDX.Value = iIDX;
			myCommand.Parameters.Add(prIDX);
			SqlParameter prCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			prCurrent.Value = iCurrent;
			myCommand.Parameters.Add(prCurrent);
			SqlParameter prStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			prStatus.Value = iStatus;
			myCommand.Parameters.Add(prStatus);
			myConnection.Open();
			myCommand.ExecuteNonQuery();
			int nRet = (int)parameterReturnValue.Value;
			myConnection.Close();
			return nRet;
		}
		//CheckNameDB
		public int CheckNameDB(string connStr, PBPrescribePrescrip ap)
		{
			PBPrescribePrescrip pp = new PBPrescribePrescrip();
			pp.FindByName(connStr, ap.PrName, ap.XSource_IDX);
			// FindByName leaves pp.IDX at 0 when no row matches, so only a positive value counts
			// as a hit.
			if (pp.IDX > 0) return pp.IDX;
			return -1;
		}
		//EditDB
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			PBPrescribePrescrip s = this;
			int iRet = 0;
			int nRet = 0;
			string cName = "";
			int iPar = XParent_IDX;
			while (s != null)
			{
				s.XParent_IDX = iPar;
				// This replaces any IDX the caller set. With no match, -1 sends the node to the
				// Add procedure.
				if (fCheckName) s.IDX = CheckNameDB(connStr, s);
				SqlConnection myConnection = new SqlConnection(connStr);
				SqlConnection myConnection1 = new SqlConnection(connStr);
				// cName is logged after the loop, so the log shows the procedure used for the last
				// node only.
				cName = (s.IDX <= 0) ? "PrescribePrescripAdd" : "PrescribePrescripEdit";
				SqlCommand myCommand = new SqlCommand(cName, myConnection1);
				myCommand.CommandType = CommandType.StoredProcedure;
				SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterReturnValue);
				if (string.IsNullOrEmpty(s.XParent_TBL)) s.XParent_TBL = "PrescribeSection";
				if (string.IsNullOrEmpty(s.XParent_OBJ)) s.XParent_OBJ = "PBPrescribeSection";
				SqlParameter prXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				prXSource_IDX.Value = s.XSource_IDX;
				myCommand.Parameters.Add(prXSource_IDX);
				SqlParameter prXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				prXParent_IDX.Value = s.XParent_IDX;
				myCommand.Parameters.Add(prXParent_IDX);
				SqlParameter prXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (s.XParent_TBL == null) prXParent_TBL.Value = DBNull.Value;
				else prXParent_TBL.Value = s.XParent_TBL;
				myCommand.Parameters.Add(prXParent_TBL);
				SqlParameter prXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (s.XParent_OBJ == null) prXParent_OBJ.Value = DBNull.Value;
				else prXParent_OBJ.Value = s.XParent_OBJ;
				myCommand.Parameters.Add(prXParent_OBJ);
				SqlParameter prXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (s.XCreateTime == null) prXCreateTime.Value = DBNull.Value;
				else prXCreateTime.Value = s.XCreateTime;
				myCommand.Parameters.Add(prXCreateTime);
				SqlParameter prXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (s.XTime == null) prXTime.Value = DBNull.Value;
				else prXTime.Value = s.XTime;
				myCommand.Parameters.Add(prXTime);
				SqlParameter prXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (s.XOwner == null) prXOwner.Value = DBNull.Value;
				else prXOwner.Value = s.XOwner;
				myCommand.Parameters.Add(prXOwner);
				SqlParameter prXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				prXReadPrvg.Value = s.XReadPrvg;
				myCommand.Parameters.Add(prXReadPrvg);
				SqlParameter prXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				prXWritePrvg.Value = s.XWritePrvg;
				myCommand.Parameters.Add(prXWritePrvg);
				SqlParameter prXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				prXCurrent.Value = s.XCurrent;
				myCommand.Parameters.Add(prXCurrent);
				SqlParameter prXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				prXStatus.Value = s.XStatus;
				myCommand.Parameters.Add(prXStatus);
				SqlParameter prPrName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
				if (s.PrName == null) prPrName.Value = DBNull.Value;
				else prPrName.Value = s.PrName;
				myCommand.Parameters.Add(prPrName);
				SqlParameter prPrEnglishName = new SqlParameter("@EnglishName", SqlDbType.NVarChar, 512);
				if (s.PrEnglishName == null) prPrEnglishName.Value = DBNull.Value;
				else prPrEnglishName.Value = s.PrEnglishName;
				myCommand.Parameters.Add(prPrEnglishName);
				SqlParameter prPrChinesePron = new SqlParameter("@ChinesePron", SqlDbType.NVarChar, 256);
				if (s.PrChinesePron == null) prPrChinesePron.Value = DBNull.Value;
				else prPrChinesePron.Value = s.PrChinesePron;
				myCommand.Parameters.Add(prPrChinesePron);
				SqlParameter prPrOriginate = new SqlParameter("@Originate", SqlDbType.NVarChar, 512);
				if (s.PrOriginate == null) prPrOriginate.Value = DBNull.Value;
				else prPrOriginate.Value = s.PrOriginate;
				myCommand.Parameters.Add(prPrOriginate);
				SqlParameter prPrAlias = new SqlParameter("@Alias", SqlDbType.NVarChar, 512);
				if (s.PrAlias == null) prPrAlias.Value = DBNull.Value;
				else prPrAlias.Value = s.PrAlias;
				myCommand.Parameters.Add(prPrAlias);
				SqlParameter prPrSource = new SqlParameter("@Source", SqlDbType.NVarChar, 256);
				if (s.PrSource == null) prPrSource.Value = DBNull.Value;
				else prPrSource.Value = s.PrSource;
				myCommand.Parameters.Add(prPrSource);
				SqlParameter prPrUseMethod = new SqlParameter("@UseMethod", SqlDbType.NText);
				if (s.PrUseMethod == null) prPrUseMethod.Value = DBNull.Value;
				else prPrUseMethod.Value = s.PrUseMethod;
				myCommand.Parameters.Add(prPrUseMethod);
				SqlParameter prPrFunctionality = new SqlParameter("@Functionality", SqlDbType.NText);
				if (s.PrFunctionality == null) prPrFunctionality.Value = DBNull.Value;
				else prPrFunctionality.Value = s.PrFunctionality;
				myCommand.Parameters.Add(prPrFunctionality);
				SqlParameter prPrMainApply = new SqlParameter("@MainApply", SqlDbType.NText);
				if (s.PrMainApply == null) prPrMainApply.Value = DBNull.Value;
				else prPrMainApply.Value = s.PrMainApply;
				myCommand.Parameters.Add(prPrMainApply);
				SqlParameter prPrSong = new SqlParameter("@Song", SqlDbType.NVarChar, 1024);
				if (s.PrSong == null) prPrSong.Value = DBNull.Value;
				else prPrSong.Value = s.PrSong;
				myCommand.Parameters.Add(prPrSong);
				SqlParameter prPrPictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
				if (s.PrPictureFile == null) prPrPictureFile.Value = DBNull.Value;
				else prPrPictureFile.Value = s.PrPictureFile;
				myCommand.Parameters.Add(prPrPictureFile);
				SqlParameter prPrVideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
				if (s.PrVideoFile == null) prPrVideoFile.Value = DBNull.Value;
				else prPrVideoFile.Value = s.PrVideoFile;
				myCommand.Parameters.Add(prPrVideoFile);
				// @IDX is sent only to the edit procedure. The add procedure is called without it.
				if (s.IDX > 0)
				{
					SqlParameter prIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
					prIDX.Value = s.IDX;
					myCommand.Parameters.Add(prIDX);
				}
				myConnection1.Open();
				myCommand.ExecuteNonQuery();
				myConnection1.Close();

				// The procedure's return value is the row id. It is used as the parent id for the
				// children and is then stored in s.IDX below.
				nRet = (int)parameterReturnValue.Value;
				// Children are saved after the parent so that they carry the parent's current id.
				if (fChild)
				{
					if (s.aPrescribeComponent != null)
					{
						s.aPrescribeComponent.XParent_IDX = nRet;
						s.aPrescribeComponent.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeTeach != null)
					{
						s.aPrescribeTeach.XParent_IDX = nRet;
						s.aPrescribeTeach.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeLatestArticle != null)
					{
						s.aPrescribeLatestArticle.XParent_IDX = nRet;
						s.aPrescribeLatestArticle.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeExplain != null)
					{
						s.aPrescribeExplain.XParent_IDX = nRet;
						s.aPrescribeExplain.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeMakeNote != null)
					{
						s.aPrescribeMakeNote.XParent_IDX = nRet;
						s.aPrescribeMakeNote.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeCompare != null)
					{
						s.aPrescribeCompare.XParent_IDX = nRet;
						s.aPrescribeCompare.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeTableCompare != null)
					{
						s.aPrescribeTableCompare.XParent_IDX = nRet;
						s.aPrescribeTableCompare.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeOrigCure != null)
					{
						s.aPrescribeOrigCure.XParent_IDX = nRet;
						s.aPrescribeOrigCure.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeOldArticle != null)
					{
						s.aPrescribeOldArticle.XParent_IDX = nRet;
						s.aPrescribeOldArticle.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeCureStudy != null)
					{
						s.aPrescribeCureStudy.XParent_IDX = nRet;
						s.aPrescribeCureStudy.EditDB(connStr, fChild, fCheckName);
					}
					if (s.aPrescribeCureApply != null)
					{
						s.aPrescribeCureApply.XParent_IDX = nRet;
						s.aPrescribeCureApply.EditDB(connStr, fChild, fCheckName);
					}
				}
				if (iRet <= 0) iRet = nRet;
				// IDX is updated only after the children are saved. When a node is added, it then
				// holds its new id.
				s.IDX = nRet;
				s = s.next;
			}
			System.Console.WriteLine("PBPrescribePrescrip {0} {1}   => {2}", cName, this.PrName, iRet);
			return iRet;
		}


		//DeleteDB
		public int DeleteDB(string connStr, bool fChild)
		{
			PBPrescribePrescrip s = this;
			while (s != null)
			{
				if (fChild)
				{
					if (s.aPrescribeComponent != null)
					{
						s.aPrescribeComponent.DeleteDB(connStr, fChild);
					}
					if (s.aPrescribeTeach != null)
					{
						s.aPrescribeTeach.DeleteDB(connStr, fChild);
					}
					if (s.aPrescribeLatestArticle != null)
					{
						s.aPrescribeLatestArticle.DeleteDB(connStr, fChild);
					}
					if (s.aPrescribeExplain != null)
					{
						s.aPrescribeExplain.DeleteDB(connStr, fChild);
					}
					if (s.aPrescribeMakeNote != null)
					{
						s.aPrescribeMakeNote.DeleteDB(connStr, fChild);
					}
					if (s.aPrescribeCompare != null)
					{
						s.aPrescribeCompare.DeleteDB(connStr, fChild);
					}
					if (s.aPrescribeTableCompare != null)
					{
						s.aPrescribeTableCompare.DeleteDB(connStr, fChild);
					}
					if (s.aPrescribeOrigCure != null)
					{
						s.aPrescribeOrigCure.DeleteDB(connStr, fChild);
					}
					if (s.aPrescribeOldArticle != null)
					{
						s.aPrescribeOldArticle.DeleteDB(connStr, fChild);
					}
					if (s.aPrescribeCureStudy != null)
					{
						s.aPrescribeCureStudy.DeleteDB(connStr, fChild);
					}
					if (s.aPrescribeCureApply != null)
					{
						s.aPrescribeCureApply.DeleteDB(connStr, fChild);
					}
				}
				// A node with no database id ends the walk and returns 0. Nodes after it in the
				// chain are not deleted. Its child lists have already been handled by this point.
				if (s.IDX <= 0) return 0;
				SqlConnection myConnection = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("PrescribePrescripDelete", myConnection);
				myCommand.CommandType = CommandType.StoredProcedure;
				SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterReturnValue);
				SqlParameter prIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				prIDX.Value = s.IDX;
				myCommand.Parameters.Add(prIDX);
				myConnection.Open();
				myCommand.ExecuteNonQuery();
				myConnection.Close();
				s = s.next;
			}
			return 1;
		}
		//GetDisplayStr
		public string GetDisplayStr(string connStr, int iID)
		{
			string cRet = iID.ToString() + "";
			string cTemp = "SELECT Name FROM PrescribePrescrip WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(cTemp, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			while (myReader.Read())
			{
				if (!myReader.IsDBNull(0)) cRet += " : " + myReader.GetString(0);
			}
			myReader.Close();
			myConnection.Close();
			return cRet;
		}
		//GetDB
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string cTemp = "SELECT * FROM PrescribePrescrip WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, cTemp, cLevel, maxLevel);
			return 1;
		}
		//GetDBx       20160929
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string cTemp = "SELECT * FROM PrescribePrescrip WHERE IDX=" + iID.ToString()
							+ " UNION ALL "
							+ "SELECT * FROM PrescribePrescrip WHERE XPARENT_IDX IN "
							+ " (SELECT XPARENT_IDX FROM PrescribePrescrip WHERE IDX=" + iID.ToString() + ")"
							+ " AND IDX != " + iID.ToString();
			GetDBbySql(connStr, cTemp, cLevel, maxLevel);
			return 1;
		}
		//GetDBbyPar
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			// Only current records (XCurrent = 1) under the given parent are loaded.
			string cTemp = "SELECT * from PrescribePrescrip where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, cTemp, cLevel, maxLevel);
			return 1;
		}
		//GetDBbySql  SELECT * HEADER
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			PBPrescribePrescrip s = null, p = null;
			//query
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int i = 0;
			while (myReader.Read())
			{
				// When the query returns no rows, this object keeps its previous values and its
				// next link.
				if (i == 0) s = this;
				else s = new PBPrescribePrescrip();
				i++;
				if (p != null) p.next = s;
				if (!myReader.IsDBNull(0)) s.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) s.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) s.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) s.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) s.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) s.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) s.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) s.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) s.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) s.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) s.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) s.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) s.PrName = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) s.PrEnglishName = myReader.GetString(13);
				if (!myReader.IsDBNull(14)) s.PrChinesePron = myReader.GetString(14);
				if (!myReader.IsDBNull(15)) s.PrOriginate = myReader.GetString(15);
				if (!myReader.IsDBNull(16)) s.PrAlias = myReader.GetString(16);
				if (!myReader.IsDBNull(17)) s.PrSource = myReader.GetString(17);
				if (!myReader.IsDBNull(18)) s.PrUseMethod = myReader.GetString(18);
				if (!myReader.IsDBNull(19)) s.PrFunctionality = myReader.GetString(19);
				if (!myReader.IsDBNull(20)) s.PrMainApply = myReader.GetString(20);
				if (!myReader.IsDBNull(21)) s.PrSong = myReader.GetString(21);
				if (!myReader.IsDBNull(22)) s.PrPictureFile = myReader.GetString(22);
				if (!myReader.IsDBNull(23)) s.PrVideoFile = myReader.GetString(23);
				// A negative maxLevel loads children without limit. Otherwise children load only
				// while cLevel + 1 < maxLevel. For example, with cLevel 0 and maxLevel 2, the
				// children load at level 1, but their call has 2 < 2 false and stops there.
				if (maxLevel < 0 || (cLevel + 1) < maxLevel)
				{
					s.aPrescribeComponent = new PBPrescribeComponent();
					s.aPrescribeComponent.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
					s.aPrescribeTeach = new PBPrescribeTeach();
					s.aPrescribeTeach.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
					s.aPrescribeLatestArticle = new PBPrescribeLatestArticle();
					s.aPrescribeLatestArticle.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
					s.aPrescribeExplain = new PBPrescribeExplain();
					s.aPrescribeExplain.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
					s.aPrescribeMakeNote = new PBPrescribeMakeNote();
					s.aPrescribeMakeNote.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
					s.aPrescribeCompare = new PBPrescribeCompare();
					s.aPrescribeCompare.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
					s.aPrescribeTableCompare = new PBPrescribeTableCompare();
					s.aPrescribeTableCompare.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
					s.aPrescribeOrigCure = new PBPrescribeOrigCure();
					s.aPrescribeOrigCure.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
					s.aPrescribeOldArticle = new PBPrescribeOldArticle();
					s.aPrescribeOldArticle.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
					s.aPrescribeCureStudy = new PBPrescribeCureStudy();
					s.aPrescribeCureStudy.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
					s.aPrescribeCureApply = new PBPrescribeCureApply();
					s.aPrescribeCureApply.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
				}
				p = s;
			}
			myReader.Close();
			myConnection.Close();
			return 1;
		}
		//GetDBHeadFields
		public string GetDBHeadFields()
		{
			return "PrescribePrescrip.IDX,PrescribePrescrip.XSource_IDX,PrescribePrescrip.XParent_IDX,PrescribePrescrip.XParent_TBL,PrescribePrescrip.XParent_OBJ,PrescribePrescrip.XCreateTime,PrescribePrescrip.XTime,PrescribePrescrip.XOwner,PrescribePrescrip.XReadPrvg,PrescribePrescrip.XWritePrvg,PrescribePrescrip.XCurrent,PrescribePrescrip.XStatus,PrescribePrescrip.Name";
        }
        //GetDBHead
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel) {
            string cTemp = "SELECT " + this.GetDBHeadFields() + " FROM PrescribePrescrip WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, cTemp, cLevel, maxLevel);
            return 1;
        }
        //GetDBHeadbyPar
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel) {
            string cTemp = "SELECT " + this.GetDBHeadFields() + " from PrescribePrescrip where XParent_IDX = " + iPar.ToString()
                + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, cTemp, cLevel, maxLevel);
            return 1;
        }
        //GetDBHeadbyFilter
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel) {
            // A non-empty sFilter must start its own WHERE clause, because " AND ... XCurrent = 1"
            // is appended to it.
            string cTemp = "SELECT " + this.GetDBHeadFields() + " from PrescribePrescrip ";
            if (sFilter != null && sFilter != "")
                cTemp += sFilter + " AND PrescribePrescrip.XCurrent = 1";
            else
                cTemp += " WHERE PrescribePrescrip.XCurrent = 1";
            GetDBHeadbySql(connStr, cTemp, cLevel, maxLevel);
            return 1;
        }
        //GetDBHeadbyFilterX     20160929
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel) {
            string cTemp = "SELECT ";
            if (IsDistinct) cTemp += " DISTINCT";
            if (nMax > 0) cTemp += " TOP " + nMax.ToString();
            cTemp += " " + this.GetDBHeadFields() + " from PrescribePrescrip WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "")
                cTemp += sFilter + " AND PrescribePrescrip.XCurrent = 1";
            else
                cTemp += " AND PrescribePrescrip.XCurrent = 1";
            GetDBHeadbySql(connStr, cTemp, cLevel, maxLevel);
            return 1;
        }
        //GetDBHeadbySqlX         20160929
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel) {
            // The caller's query must contain the $HEADFIELDS placeholder where the header columns
            // belong.
            string cTemp = sQuery.Replace("$HEADFIELDS", this.GetDBHeadFields());
            GetDBHeadbySql(connStr, cTemp, cLevel, maxLevel);
            return 1;
        }
        //GetDBHeadbySql
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel) {
            PBPrescribePrescrip s = null, p = null;
            //query
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read()) {
                if (i == 0) s = this;
                else s = new PBPrescribePrescrip();
                i++;
                if (p != null) p.next = s;
                if (!myReader.IsDBNull(0)) s.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) s.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) s.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) s.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) s.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) s.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) s.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) s.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) s.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) s.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) s.XCurrent = myReader.GetInt32(10);
                // Header loads add 1000 to the stored status, so a record loaded this way shows
                // XStatus 2 as 1002. Any code that reads XStatus has to allow for the offset.
                if (!myReader.IsDBNull(11)) s.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) s.PrName = myReader.GetString(12);
                // Child lists are loaded as headers too, with the same level rule as the full
                // load.
                if (maxLevel < 0 || (cLevel + 1) < maxLevel) {
                    s.aPrescribeComponent = new PBPrescribeComponent();
                    s.aPrescribeComponent.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeTeach = new PBPrescribeTeach();
                    s.aPrescribeTeach.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeLatestArticle = new PBPrescribeLatestArticle();
                    s.aPrescribeLatestArticle.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeExplain = new PBPrescribeExplain();
                    s.aPrescribeExplain.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeMakeNote = new PBPrescribeMakeNote();
                    s.aPrescribeMakeNote.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeCompare = new PBPrescribeCompare();
                    s.aPrescribeCompare.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeTableCompare = new PBPrescribeTableCompare();
                    s.aPrescribeTableCompare.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeOrigCure = new PBPrescribeOrigCure();
                    s.aPrescribeOrigCure.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeOldArticle = new PBPrescribeOldArticle();
                    s.aPrescribeOldArticle.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeCureStudy = new PBPrescribeCureStudy();
                    s.aPrescribeCureStudy.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeCureApply = new PBPrescribeCureApply();
                    s.aPrescribeCureApply.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                }
                p = s;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        //GetDBHeadbySql
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel) {
            PBPrescribePrescrip s = null, p = null;
            //query
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read()) {
                if (i == 0) s = this;
                else s = new PBPrescribePrescrip();
                i++;
                if (p != null) p.next = s;
                if (!myReader.IsDBNull(0)) s.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) s.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) s.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) s.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) s.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) s.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) s.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) s.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) s.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) s.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) s.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) s.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) s.PrName = myReader.GetString(12);
                if (maxLevel < 0 || (cLevel + 1) < maxLevel) {
                    s.aPrescribeComponent = new PBPrescribeComponent();
                    s.aPrescribeComponent.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeTeach = new PBPrescribeTeach();
                    s.aPrescribeTeach.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeLatestArticle = new PBPrescribeLatestArticle();
                    s.aPrescribeLatestArticle.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeExplain = new PBPrescribeExplain();
                    s.aPrescribeExplain.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeMakeNote = new PBPrescribeMakeNote();
                    s.aPrescribeMakeNote.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeCompare = new PBPrescribeCompare();
                    s.aPrescribeCompare.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeTableCompare = new PBPrescribeTableCompare();
                    s.aPrescribeTableCompare.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeOrigCure = new PBPrescribeOrigCure();
                    s.aPrescribeOrigCure.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeOldArticle = new PBPrescribeOldArticle();
                    s.aPrescribeOldArticle.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeCureStudy = new PBPrescribeCureStudy();
                    s.aPrescribeCureStudy.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeCureApply = new PBPrescribeCureApply();
                    s.aPrescribeCureApply.GetDBHeadbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                }
                // The node is added after its children are loaded. The first entry in the list is
                // this object itself.
                aList.Add(s);
                p = s;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        //GetDBbySql
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel) {
            PBPrescribePrescrip s = null, p = null;
            //query
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read()) {
                if (i == 0) s = this;
                else s = new PBPrescribePrescrip();
                i++;
                if (p != null) p.next = s;
                if (!myReader.IsDBNull(0)) s.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) s.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) s.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) s.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) s.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) s.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) s.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) s.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) s.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) s.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) s.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) s.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) s.PrName = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) s.PrEnglishName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) s.PrChinesePron = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) s.PrOriginate = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) s.PrAlias = myReader.GetString(16);
                if (!myReader.IsDBNull(17)) s.PrSource = myReader.GetString(17);
                if (!myReader.IsDBNull(18)) s.PrUseMethod = myReader.GetString(18);
                if (!myReader.IsDBNull(19)) s.PrFunctionality = myReader.GetString(19);
                if (!myReader.IsDBNull(20)) s.PrMainApply = myReader.GetString(20);
                if (!myReader.IsDBNull(21)) s.PrSong = myReader.GetString(21);
                if (!myReader.IsDBNull(22)) s.PrPictureFile = myReader.GetString(22);
                if (!myReader.IsDBNull(23)) s.PrVideoFile = myReader.GetString(23);
                if (maxLevel < 0 || (cLevel + 1) < maxLevel) {
                    s.aPrescribeComponent = new PBPrescribeComponent();
                    s.aPrescribeComponent.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeTeach = new PBPrescribeTeach();
                    s.aPrescribeTeach.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeLatestArticle = new PBPrescribeLatestArticle();
                    s.aPrescribeLatestArticle.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeExplain = new PBPrescribeExplain();
                    s.aPrescribeExplain.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeMakeNote = new PBPrescribeMakeNote();
                    s.aPrescribeMakeNote.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeCompare = new PBPrescribeCompare();
                    s.aPrescribeCompare.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeTableCompare = new PBPrescribeTableCompare();
                    s.aPrescribeTableCompare.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeOrigCure = new PBPrescribeOrigCure();
                    s.aPrescribeOrigCure.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeOldArticle = new PBPrescribeOldArticle();
                    s.aPrescribeOldArticle.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeCureStudy = new PBPrescribeCureStudy();
                    s.aPrescribeCureStudy.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                    s.aPrescribeCureApply = new PBPrescribeCureApply();
                    s.aPrescribeCureApply.GetDBbyPar(connStr, s.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(s);
                p = s;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        //FindByName aList
        public void FindByName(string connStr, string sValue, int iSource, ArrayList aList) {
            string cTemp = "SELECT IDX from PrescribePrescrip where XCurrent = 1 AND XSource_IDX="
                + iSource.ToString() + " AND Name = @Name";
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(cTemp, myConnection);
            SqlParameter prName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
            prName.Value = sValue ?? "";
            myCommand.Parameters.Add(prName);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read()) {
                if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
            }
            myReader.Close();
            myConnection.Close();
        }
        //FindByName
        public void FindByName(string connStr, string sValue, int iSource) {
            // Single quotes are doubled to keep the name literal, so O'Brien becomes 'O''Brien'. A
            // null name matches "". All matching rows load into this chain with every child level
            // (maxLevel -1).
            string cTemp = "SELECT * from PrescribePrescrip where XCurrent = 1 AND XSource_IDX="
                + iSource.ToString() + " AND Name = N'" + (sValue ?? "").Replace("'", "''") + "'";
            this.GetDBbySql(connStr, cTemp, 0, -1);
        }
        //Get last
        public PBPrescribePrescrip GetLast() {
            PBPrescribePrescrip s = this;
            while (s != null) {
                if (s.next == null) return s;
                s = s.next;
            }
            return null;
        }
        //XCopy(PBPrescribePrescrip)
        public int XCopy(PBPrescribePrescrip bp) {
            if (bp == null) return 0;
            int i = 0;
            PBPrescribePrescrip p = null;
            PBPrescribePrescrip s = this;
            PBPrescribePrescrip t = s;
            PBPrescribePrescrip n = bp;
            while (n != null) {
                // The first source node overwrites this object, and each later node gets a freshly
                // created target.
                if (i != 0) {
                    s = new PBPrescribePrescrip();
                    p.next = s;
                }
                i++;
                s.XSource_IDX = n.XSource_IDX;
                s.XParent_IDX = n.XParent_IDX;
                s.XParent_TBL = n.XParent_TBL;
                s.XParent_OBJ = n.XParent_OBJ;
                s.XCreateTime = n.XCreateTime;
                s.XTime = n.XTime;
                s.XOwner = n.XOwner;
                s.XReadPrvg = n.XReadPrvg;
                s.XWritePrvg = n.XWritePrvg;
                s.XCurrent = n.XCurrent;
                s.XStatus = n.XStatus;
                s.PrName = n.PrName;
                s.PrEnglishName = n.PrEnglishName;
                s.PrChinesePron = n.PrChinesePron;
                s.PrOriginate = n.PrOriginate;
                s.PrAlias = n.PrAlias;
                s.PrSource = n.PrSource;
                s.PrUseMethod = n.PrUseMethod;
                s.PrFunctionality = n.PrFunctionality;
                s.PrMainApply = n.PrMainApply;
                s.PrSong = n.PrSong;
                s.PrPictureFile = n.PrPictureFile;
                s.PrVideoFile = n.PrVideoFile;
                if (n.aPrescribeComponent != null) {
                    s.aPrescribeComponent = new PBPrescribeComponent();
                    s.aPrescribeComponent.XCopy(n.aPrescribeComponent);
                }
                if (n.aPrescribeTeach != null) {
                    s.aPrescribeTeach = new PBPrescribeTeach();
                    s.aPrescribeTeach.XCopy(n.aPrescribeTeach);
                }
                if (n.aPrescribeLatestArticle != null) {
                    s.aPrescribeLatestArticle = new PBPrescribeLatestArticle();
                    s.aPrescribeLatestArticle.XCopy(n.aPrescribeLatestArticle);
                }
                if (n.aPrescribeExplain != null) {
                    s.aPrescribeExplain = new PBPrescribeExplain();
                    s.aPrescribeExplain.XCopy(n.aPrescribeExplain);
                }
                if (n.aPrescribeMakeNote != null) {
                    s.aPrescribeMakeNote = new PBPrescribeMakeNote();
                    s.aPrescribeMakeNote.XCopy(n.aPrescribeMakeNote);
                }
                if (n.aPrescribeCompare != null) {
                    s.aPrescribeCompare = new PBPrescribeCompare();
                    s.aPrescribeCompare.XCopy(n.aPrescribeCompare);
                }
                if (n.aPrescribeTableCompare != null) {
                    s.aPrescribeTableCompare = new PBPrescribeTableCompare();
                    s.aPrescribeTableCompare.XCopy(n.aPrescribeTableCompare);
                }
                if (n.aPrescribeOrigCure != null) {
                    s.aPrescribeOrigCure = new PBPrescribeOrigCure();
                    s.aPrescribeOrigCure.XCopy(n.aPrescribeOrigCure);
                }
                if (n.aPrescribeOldArticle != null) {
                    s.aPrescribeOldArticle = new PBPrescribeOldArticle();
                    s.aPrescribeOldArticle.XCopy(n.aPrescribeOldArticle);
                }
                if (n.aPrescribeCureStudy != null) {
                    s.aPrescribeCureStudy = new PBPrescribeCureStudy();
                    s.aPrescribeCureStudy.XCopy(n.aPrescribeCureStudy);
                }
                if (n.aPrescribeCureApply != null) {
                    s.aPrescribeCureApply = new PBPrescribeCureApply();
                    s.aPrescribeCureApply.XCopy(n.aPrescribeCureApply);
                }
                p = s;
                n = n.next;
            }
            return 1;
        }
        //ToString
        public string ToString(int nind, int iopt)
		{
			// Nodes with IDX <= 0 give "" and end the output for the rest of the chain. iopt > 0
			// adds the bookkeeping fields. Child lists are indented two more spaces, and next
			// nodes keep the same indent.
			string strRet = "";
			if (IDX <= 0) return strRet;
			string pre = "";
			for (int i = 0; i < nind; i++) pre += " ";
			strRet += pre + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0)
			{
				strRet += pre + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				strRet += pre + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				strRet += pre + "XParent_TBL: " + XParent_TBL + "\r\n";
				strRet += pre + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (this.XCreateTime != null) strRet += pre + "XCreateTime: " + this.XCreateTime.ToString() + "\r\n";
				if (this.XTime != null) strRet += pre + "XTime: " + this.XTime.ToString() + "\r\n";
				if (this.XOwner != null) strRet += pre + "XOwner: " + this.XOwner + "\r\n";
				strRet += pre + "XReadPrvg: " + this.XReadPrvg.ToString() + "\r\n";
				strRet += pre + "XWritePrvg: " + this.XWritePrvg.ToString() + "\r\n";
				strRet += pre + "XCurrent: " + this.XCurrent.ToString() + "\r\n";
				strRet += pre + "XStatus: " + this.XStatus.ToString() + "\r\n";
			}
			strRet += pre + "Name: " + PrName + "\r\n";
			strRet += pre + "EnglishName: " + PrEnglishName + "\r\n";
			strRet += pre + "ChinesePron: " + PrChinesePron + "\r\n";
			strRet += pre + "Originate: " + PrOriginate + "\r\n";
			strRet += pre + "Alias: " + PrAlias + "\r\n";
			strRet += pre + "Source: " + PrSource + "\r\n";
			strRet += pre + "UseMethod: " + PrUseMethod + "\r\n";
			strRet += pre + "Functionality: " + PrFunctionality + "\r\n";
			strRet += pre + "MainApply: " + PrMainApply + "\r\n";
			strRet += pre + "Song: " + PrSong + "\r\n";
			strRet += pre + "PictureFile: " + PrPictureFile + "\r\n";
			strRet += pre + "VideoFile: " + PrVideoFile + "\r\n";
			if (aPrescribeComponent != null)
			{
				strRet += pre + "PrescribeComponent:\r\n";
				strRet += aPrescribeComponent.ToString(nind + 2, iopt);
			}
			if (aPrescribeTeach != null)
			{
				strRet += pre + "PrescribeTeach:\r\n";
				strRet += aPrescribeTeach.ToString(nind + 2, iopt);
			}
			if (aPrescribeLatestArticle != null)
			{
				strRet += pre + "PrescribeLatestArticle:\r\n";
				strRet += aPrescribeLatestArticle.ToString(nind + 2, iopt);
			}
			if (aPrescribeExplain != null)
			{
				strRet += pre + "PrescribeExplain:\r\n";
				strRet += aPrescribeExplain.ToString(nind + 2, iopt);
			}
			if (aPrescribeMakeNote != null)
			{
				strRet += pre + "PrescribeMakeNote:\r\n";
				strRet += aPrescribeMakeNote.ToString(nind + 2, iopt);
			}
			if (aPrescribeCompare != null)
			{
				strRet += pre + "PrescribeCompare:\r\n";
				strRet += aPrescribeCompare.ToString(nind + 2, iopt);
			}
			if (aPrescribeTableCompare != null)
			{
				strRet += pre + "PrescribeTableCompare:\r\n";
				strRet += aPrescribeTableCompare.ToString(nind + 2, iopt);
			}
			if (aPrescribeOrigCure != null)
			{
				strRet += pre + "PrescribeOrigCure:\r\n";
				strRet += aPrescribeOrigCure.ToString(nind + 2, iopt);
			}
			if (aPrescribeOldArticle != null)
			{
				strRet += pre + "PrescribeOldArticle:\r\n";
				strRet += aPrescribeOldArticle.ToString(nind + 2, iopt);
			}
			if (aPrescribeCureStudy != null)
			{
				strRet += pre + "PrescribeCureStudy:\r\n";
				strRet += aPrescribeCureStudy.ToString(nind + 2, iopt);
			}
			if (aPrescribeCureApply != null)
			{
				strRet += pre + "PrescribeCureApply:\r\n";
				strRet += aPrescribeCureApply.ToString(nind + 2, iopt);
			}
			if (next != null) strRet += "\r\n" + next.ToString(nind, iopt);
			return strRet;
		}
		//ToHTML
		public string ToHTML(int nind)
		{
			// The same rule applies here: IDX <= 0 gives "" and stops the chain. The indent is
			// made of non-breaking spaces, two per level. The IDX link uses the form
			// "PBPrescribePrescrip:id".
			string strRet = "";
			if (IDX <= 0) return strRet;
			string pre = "";
			for (int i = 0; i < nind; i++) pre += "&nbsp;";
			strRet += "<P class=\"MsoNormal\"><span>" + pre + "<b>*PrescribePrescrip: </b></span><a href=\"PBPrescribePrescrip:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			strRet += "<P class=\"MsoNormal\"><span>" + pre + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(PrName) + "</span></P>";
			strRet += "<P class=\"MsoNormal\"><span>" + pre + "&nbsp;&nbsp;<b>EnglishName: </b>" + System.Net.WebUtility.HtmlEncode(PrEnglishName) + "</span></P>";
			strRet += "<P class=\"MsoNormal\"><span>" + pre + "&nbsp;&nbsp;<b>ChinesePron: </b>" + System.Net.WebUtility.HtmlEncode(PrChinesePron) + "</span></P>";
			strRet += "<P class=\"MsoNormal\"><span>" + pre + "&nbsp;&nbsp;<b>Originate: </b>" + System.Net.WebUtility.HtmlEncode(PrOriginate) + "</span></P>";
			strRet += "<P class=\"MsoNormal\"><span>" + pre + "&nbsp;&nbsp;<b>Alias: </b>" + System.Net.WebUtility.HtmlEncode(PrAlias) + "</span></P>";
			strRet += "<P class=\"MsoNormal\"><span>" + pre + "&nbsp;&nbsp;<b>Source: </b>" + System.Net.WebUtility.HtmlEncode(PrSource) + "</span></P>";
			strRet += "<P class=\"MsoNormal\"><span>" + pre + "&nbsp;&nbsp;<b>UseMethod: </b>" + System.Net.WebUtility.HtmlEncode(PrUseMethod) + "</span></P>";
			strRet += "<P class=\"MsoNormal\"><span>" + pre + "&nbsp;&nbsp;<b>Functionality: </b>" + System.Net.WebUtility.HtmlEncode(PrFunctionality) + "</span></P>";
			strRet += "<P class=\"MsoNormal\"><span>" + pre + "&nbsp;&nbsp;<b>MainApply: </b>" + System.Net.WebUtility.HtmlEncode(PrMainApply) + "</span></P>";
			strRet += "<P class=\"MsoNormal\"><span>" + pre + "&nbsp;&nbsp;<b>Song: </b>" + System.Net.WebUtility.HtmlEncode(PrSong) + "</span></P>";
			strRet += "<P class=\"MsoNormal\"><span>" + pre + "&nbsp;&nbsp;<b>PictureFile: </b>" + System.Net.WebUtility.HtmlEncode(PrPictureFile) + "</span></P>";
			strRet += "<P class=\"MsoNormal\"><span>" + pre + "&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(PrVideoFile) + "</span></P>";
			if (aPrescribeComponent != null)
			{
				strRet += aPrescribeComponent.ToHTML(nind + 2);
			}
			if (aPrescribeTeach != null)
			{
				strRet += aPrescribeTeach.ToHTML(nind + 2);
			}
			if (aPrescribeLatestArticle != null)
			{
				strRet += aPrescribeLatestArticle.ToHTML(nind + 2);
			}
			if (aPrescribeExplain != null)
			{
				strRet += aPrescribeExplain.ToHTML(nind + 2);
			}
			if (aPrescribeMakeNote != null)
			{
				strRet += aPrescribeMakeNote.ToHTML(nind + 2);
			}
			if (aPrescribeCompare != null)
			{
				strRet += aPrescribeCompare.ToHTML(nind + 2);
			}
			if (aPrescribeTableCompare != null)
			{
				strRet += aPrescribeTableCompare.ToHTML(nind + 2);
			}
			if (aPrescribeOrigCure != null)
			{
				strRet += aPrescribeOrigCure.ToHTML(nind + 2);
			}
			if (aPrescribeOldArticle != null)
			{
				strRet += aPrescribeOldArticle.ToHTML(nind + 2);
			}
			if (aPrescribeCureStudy != null)
			{
				strRet += aPrescribeCureStudy.ToHTML(nind + 2);
			}
			if (aPrescribeCureApply != null)
			{
				strRet += aPrescribeCureApply.ToHTML(nind + 2);
			}
			if (next != null) strRet += next.ToHTML(nind);
			return strRet;
		}
		//ToTagString
		public string ToTagString(int nind)
		{
			// Nodes with IDX <= 0 give "" and end the chain. The header line carries a tag of the
			// form <<id@PBPrescribePrescrip:id>>, so a formula with IDX 7 gives
			// <<7@PBPrescribePrescrip:7>>.
			string strRet = "";
			if (IDX <= 0) return strRet;
			string pre = "";
			for (int i = 0; i < nind; i++) pre += " ";
			strRet += pre + "*PrescribePrescrip:<<" + IDX.ToString() + "@PBPrescribePrescrip:" + IDX.ToString() + ">>\r\n";
			strRet += pre + "  Name: " + PrName + "\r\n";
			strRet += pre + "  EnglishName: " + PrEnglishName + "\r\n";
			strRet += pre + "  ChinesePron: " + PrChinesePron + "\r\n";
			strRet += pre + "  Originate: " + PrOriginate + "\r\n";
			strRet += pre + "  Alias: " + PrAlias + "\r\n";
			strRet += pre + "  Source: " + PrSource + "\r\n";
			strRet += pre + "  UseMethod: " + PrUseMethod + "\r\n";
			strRet += pre + "  Functionality: " + PrFunctionality + "\r\n";
			strRet += pre + "  MainApply: " + PrMainApply + "\r\n";
			strRet += pre + "  Song: " + PrSong + "\r\n";
			strRet += pre + "  PictureFile: " + PrPictureFile + "\r\n";
			strRet += pre + "  VideoFile: " + PrVideoFile + "\r\n";
			if (aPrescribeComponent != null)
			{
				strRet += aPrescribeComponent.ToTagString(nind + 2);
			}
			if (aPrescribeTeach != null)
			{
				strRet += aPrescribeTeach.ToTagString(nind + 2);
			}
			if (aPrescribeLatestArticle != null)
			{
				strRet += aPrescribeLatestArticle.ToTagString(nind + 2);
			}
			if (aPrescribeExplain != null)
			{
				strRet += aPrescribeExplain.ToTagString(nind + 2);
			}
			if (aPrescribeMakeNote != null)
			{
				strRet += aPrescribeMakeNote.ToTagString(nind + 2);
			}
			if (aPrescribeCompare != null)
			{
				strRet += aPrescribeCompare.ToTagString(nind + 2);
			}
			if (aPrescribeTableCompare != null)
			{
				strRet += aPrescribeTableCompare.ToTagString(nind + 2);
			}
			if (aPrescribeOrigCure != null)
			{
				strRet += aPrescribeOrigCure.ToTagString(nind + 2);
			}
			if (aPrescribeOldArticle != null)
			{
				strRet += aPrescribeOldArticle.ToTagString(nind + 2);
			}
			if (aPrescribeCureStudy != null)
			{
				strRet += aPrescribeCureStudy.ToTagString(nind + 2);
			}
			if (aPrescribeCureApply != null)
			{
				strRet += aPrescribeCureApply.ToTagString(nind + 2);
			}
			if (next != null) strRet += next.ToTagString(nind);
			return strRet;
		}
	}
}
