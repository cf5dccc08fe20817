/*
 * Maps rows of the AcuCureEachSection table to objects and links sibling rows through next, so one
 * instance is the head of a list of sections that share a parent chapter. Readers run SQL, fill
 * the head from the first row and append a new node for each later row. Each node can also load
 * its subsection list, up to a level limit. Writers walk the same chain, give every node the
 * head's XParent_IDX, call stored procedures and pass each new key to the node's subsection list
 * before saving it. The text, HTML and tag serializers walk a node's subsections and then the next
 * node; ToXML does so only when asked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Acupuncture {
	/// <summary>
	/// One section record and also a node of a singly linked list; the instance a caller holds is
	/// the head, and most methods act on it and every node reached through next.
	/// </summary>
	[Serializable()]
    public class ACAcuCureEachSection {
		// metadata
		public int IDX;
		/// <summary>
		/// Source key used with the name in both FindByCureEachSectionName lookups, so names are
		/// matched within one source.
		/// </summary>
		public int XSource_IDX;
		/// <summary>
		/// Key of the owning chapter; the parent loaders use it only when it is positive, and AddDB
		/// and EditDB copy the head's value to every node in the chain.
		/// </summary>
		public int XParent_IDX;
		public string XParent_TBL;
		public string XParent_OBJ;
		/// <summary>
		/// Nullable: a null time is sent to the database as DBNull and is left out of the XML and
		/// the text output.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		/// <summary>
		/// Most read queries select only rows whose XCurrent is 1; GetDB, GetDBx and the head-by-id
		/// load do not filter on it.
		/// </summary>
		public int XCurrent;
		public int XStatus;
		// properties
		public string CureEachSection;
		/// <summary>
		/// Compared exactly (as NVARCHAR 128) by the name lookups that CheckNameDB relies on.
		/// </summary>
		public string CureEachSectionName;
		public string CureEachSectionContent;
		public string CureEachSectionPictureFile;
		public string CureEachSectionVideoFile;
		// subobject
		public ACAcuCureEachSubSection aAcuCureEachSubSection;
		// next
		public ACAcuCureEachSection next;

        /// <summary>
        /// Calls Helper.RemoveLink and then Helper.SetLink on each node's content, passed by ref so
        /// the node keeps whatever text the helpers leave. It then recurses into the node's
        /// subsection list, so the whole loaded tree is processed with the same aList.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList) {
            for (ACAcuCureEachSection a = this; a != null; a = a.next) {
                Helper.RemoveLink(ref a.CureEachSectionContent);
                Helper.SetLink(ref a.CureEachSectionContent, aList);
                if (a.aAcuCureEachSubSection != null) a.aAcuCureEachSubSection.ResetLink(aList);
            }
        }

        // parent
        public ACAcuCureEachChapter aParent=null;

		/// <summary>
		/// Stamps both times with the local clock, takes owner, privileges and the current flag
		/// from MDGVar, and marks the record Actived; Init repeats the same assignments so a reused
		/// instance can be reset.
		/// </summary>
		public ACAcuCureEachSection() {
			XCreateTime=DateTime.Now;
			XTime=DateTime.Now;
			XOwner=MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
			XCurrent=(int)MDGVar.XCurrent.Current;
			XStatus=(int)RecordStatusEnum.Actived;
		}

		public void Init() {
			XCreateTime=DateTime.Now;
			XTime=DateTime.Now;
			XOwner=MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
			XCurrent=(int)MDGVar.XCurrent.Current;
			XStatus=(int)RecordStatusEnum.Actived;
		}
        
        /// <summary>
        /// Fills aParent only when XParent_IDX is positive; for 0 or below, aParent keeps its
        /// earlier value, which starts out null. cLevel and maxLevel are passed unchanged to the
        /// chapter loader.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel) {
            if (XParent_IDX > 0) {
                aParent = new ACAcuCureEachChapter();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Uses a local chapter object, so unlike GetParentData it leaves the aParent field as it
        /// was; returns "" when there is no positive parent key.
        /// </summary>
        public string GetParentStr(string connStr) {
            if (XParent_IDX > 0) {
                ACAcuCureEachChapter aParent = new ACAcuCureEachChapter();
                return aParent.GetDisplayStr(connStr, XParent_IDX);
            } else return "";
        }

		/// <summary>
		/// Builds the XML as a string: an optional wrapper tag, one element whose attributes hold
		/// the fields, the nested subsection list, and then, when iOne is 0, the following nodes of
		/// the chain.
		/// </summary>
		public string ToXML(int iOne,string sTag,int iHead) {
			string myStr="";
			// Both null and "" mean no wrapper, so a whole chain can be emitted bare or inside one
			// named list element.
			if(sTag!=""&&sTag!=null) {
				myStr+="<"+sTag+"> ";
			}
			myStr+="<ACAcuCureEachSection> ";
			myStr += "<ACAcuCureEachSectiontop ";
			myStr+="IDX='"+IDX.ToString()+"' ";
			// Metadata attributes are written only when iHead is positive; IDX is always written.
			if(iHead>0) {
				myStr+="XSource_IDX='"+XSource_IDX.ToString()+"' ";
				myStr+="XParent_IDX='"+XParent_IDX.ToString()+"' ";
				myStr+="XParent_TBL='"+XParent_TBL+"' ";
				myStr+="XParent_OBJ='"+XParent_OBJ+"' ";
				if(XCreateTime!=null) myStr+="XCreateTime='"+XCreateTime+"' ";
				if(XTime!=null) myStr+="XTime='"+XTime+"' ";
				if(XOwner!=null)myStr+="XOwner='"+XOwner+"' ";
				myStr+="XReadPrvg='"+XReadPrvg.ToString()+"' ";
				myStr+="XWritePrvg='"+XWritePrvg.ToString()+"' ";
				myStr+="XCurrent='"+XCurrent.ToString()+"' ";
				myStr+="XStatus='"+XStatus.ToString()+"' ";
			}
			// The content fields are escaped with SecurityElement.Escape before being placed in
			// single-quoted attributes, and a null field is left out rather than written empty.
			if(CureEachSection!=null)myStr+="CureEachSection='"+System.Security.SecurityElement.Escape(CureEachSection)+"' ";
			if(CureEachSectionName!=null)myStr+="CureEachSectionName='"+System.Security.SecurityElement.Escape(CureEachSectionName)+"' ";
			if(CureEachSectionContent!=null)myStr+="CureEachSectionContent='"+System.Security.SecurityElement.Escape(CureEachSectionContent)+"' ";
			if(CureEachSectionPictureFile!=null)myStr+="CureEachSectionPictureFile='"+System.Security.SecurityElement.Escape(CureEachSectionPictureFile)+"' ";
			if(CureEachSectionVideoFile!=null)myStr+="CureEachSectionVideoFile='"+System.Security.SecurityElement.Escape(CureEachSectionVideoFile)+"' ";
			myStr+="/>";
			// The subsection list is written inside this element under the wrapper tag
			// AcuCureEachSubSectionList, with the same iOne and iHead.
			if(aAcuCureEachSubSection!=null) myStr+=aAcuCureEachSubSection.ToXML(iOne,"AcuCureEachSubSectionList",iHead);
			myStr+="</ACAcuCureEachSection> ";
			// The next node is called with an empty tag, so for a chain of two under sTag "List"
			// the output is "<List> <ACAcuCureEachSection>…</ACAcuCureEachSection>
			// <ACAcuCureEachSection>…</ACAcuCureEachSection> </List> ", with one wrapper only.
			if(iOne==0&&next!=null)myStr+=" "+next.ToXML(iOne,"",iHead);
			if(sTag!=""&&sTag!=null) {
				myStr+="</"+sTag+"> ";
			}
			return myStr;
		}

		// add DB
		public int AddDB(string connStr,bool fChild,bool fCheckName) {
			// Inserts every node of the chain through the AcuCureEachSectionAdd procedure, one
			// connection per node. The procedure's return value becomes the node's IDX, and the
			// method returns the first positive key obtained.
			int myReturn=0;
            int retOne = 0;
			string sCMD="";
            ACAcuCureEachSection ap = this;
            // The head's parent key is read once before the loop, so every following node is saved
            // under the same chapter whatever XParent_IDX it held.
            int iPar =                             XParent_IDX;
            for (; ap != null; ap = ap.next) {
                ap.XParent_IDX = iPar;
			SqlConnection myConn=new SqlConnection(connStr);
			SqlCommand myCommand=new SqlCommand("AcuCureEachSectionAdd",myConn);
			myCommand.CommandType=CommandType.StoredProcedure;
			SqlParameter paramReturn=new SqlParameter("RETURN_VALUE",SqlDbType.Int,4);
			paramReturn.Direction=ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(paramReturn);
			// An empty parent table or object name is filled with the chapter names before the
			// parameters are built, and the node keeps those values afterwards.
			if(string.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL="AcuCureEachChapter"; if(String.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ="ACAcuCureEachChapter";
			SqlParameter paramXSource_IDX= new SqlParameter("@XSource_IDX",SqlDbType.Int,4);
			paramXSource_IDX.Value = ap.XSource_IDX;
			myCommand.Parameters.Add(paramXSource_IDX);
			SqlParameter paramXParent_IDX= new SqlParameter("@XParent_IDX",SqlDbType.Int,4);
			paramXParent_IDX.Value = ap.XParent_IDX;
			myCommand.Parameters.Add(paramXParent_IDX);
			SqlParameter paramXParent_TBL= new SqlParameter("@XParent_TBL",SqlDbType.NVarChar,64);
			// Each nullable field is sent as DBNull when null, so the stored procedure receives
			// SQL NULL rather than an empty string.
			if(ap.XParent_TBL==null) paramXParent_TBL.Value = System.DBNull.Value; else paramXParent_TBL.Value = ap.XParent_TBL;
			myCommand.Parameters.Add(paramXParent_TBL);
			SqlParameter paramXParent_OBJ= new SqlParameter("@XParent_OBJ",SqlDbType.NVarChar,64);
			if(ap.XParent_OBJ==null) paramXParent_OBJ.Value = System.DBNull.Value; else paramXParent_OBJ.Value = ap.XParent_OBJ;
			myCommand.Parameters.Add(paramXParent_OBJ);
			SqlParameter paramXCreateTime= new SqlParameter("@XCreateTime",SqlDbType.DateTime,8);
			if(ap.XCreateTime==null) paramXCreateTime.Value = System.DBNull.Value; else paramXCreateTime.Value = ap.XCreateTime;
			myCommand.Parameters.Add(paramXCreateTime);
			SqlParameter paramXTime= new SqlParameter("@XTime",SqlDbType.DateTime,8);
			if(ap.XTime==null) paramXTime.Value = System.DBNull.Value; else paramXTime.Value = ap.XTime;
			myCommand.Parameters.Add(paramXTime);
			SqlParameter paramXOwner= new SqlParameter("@XOwner",SqlDbType.NVarChar,64);
			if(ap.XOwner==null) paramXOwner.Value = System.DBNull.Value; else paramXOwner.Value = ap.XOwner;
			myCommand.Parameters.Add(paramXOwner);
			SqlParameter paramXReadPrvg= new SqlParameter("@XReadPrvg",SqlDbType.Int,4);
			paramXReadPrvg.Value = ap.XReadPrvg;
			myCommand.Parameters.Add(paramXReadPrvg);
			SqlParameter paramXWritePrvg= new SqlParameter("@XWritePrvg",SqlDbType.Int,4);
			paramXWritePrvg.Value = ap.XWritePrvg;
			myCommand.Parameters.Add(paramXWritePrvg);
			SqlParameter paramXCurrent= new SqlParameter("@XCurrent",SqlDbType.Int,4);
			paramXCurrent.Value = ap.XCurrent;
			myCommand.Parameters.Add(paramXCurrent);
			SqlParameter paramXStatus= new SqlParameter("@XStatus",SqlDbType.Int,4);
			paramXStatus.Value = ap.XStatus;
			myCommand.Parameters.Add(paramXStatus);
			SqlParameter paramCureEachSection= new SqlParameter("@CureEachSection",SqlDbType.NVarChar,32);
			if(ap.CureEachSection==null) paramCureEachSection.Value = System.DBNull.Value; else paramCureEachSection.Value = ap.CureEachSection;
			myCommand.Parameters.Add(paramCureEachSection);
			SqlParameter paramCureEachSectionName= new SqlParameter("@CureEachSectionName",SqlDbType.NVarChar,128);
			if(ap.CureEachSectionName==null) paramCureEachSectionName.Value = System.DBNull.Value; else paramCureEachSectionName.Value = ap.CureEachSectionName;
			myCommand.Parameters.Add(paramCureEachSectionName);
			SqlParameter paramCureEachSectionContent= new SqlParameter("@CureEachSectionContent",SqlDbType.NText);
			if(ap.CureEachSectionContent==null) paramCureEachSectionContent.Value = System.DBNull.Value; else paramCureEachSectionContent.Value = ap.CureEachSectionContent;
			myCommand.Parameters.Add(paramCureEachSectionContent);
			SqlParameter paramCureEachSectionPictureFile= new SqlParameter("@CureEachSectionPictureFile",SqlDbType.NVarChar,1024);
			if(ap.CureEachSectionPictureFile==null) paramCureEachSectionPictureFile.Value = System.DBNull.Value; else paramCureEachSectionPictureFile.Value = ap.CureEachSectionPictureFile;
			myCommand.Parameters.Add(paramCureEachSectionPictureFile);
			SqlParameter paramCureEachSectionVideoFile= new SqlParameter("@CureEachSectionVideoFile",SqlDbType.NVarChar,1024);
			if(ap.CureEachSectionVideoFile==null) paramCureEachSectionVideoFile.Value = System.DBNull.Value; else paramCureEachSectionVideoFile.Value = ap.CureEachSectionVideoFile;
			myCommand.Parameters.Add(paramCureEachSectionVideoFile);
			myConn.Open();
			myCommand.ExecuteNonQuery();
			myConn.Close();
			// The procedure's RETURN_VALUE is cast straight to int and taken as the new key; the
			// cast needs the procedure to return a value.
			myReturn=(int)paramReturn.Value;
			ap.IDX=myReturn;
			// Children are saved only after this row has a key, because that key becomes the
			// subsection list's XParent_IDX; they are saved through EditDB with the same flags.
			if(fChild) {
				if(ap.aAcuCureEachSubSection!=null) {
					ap.aAcuCureEachSubSection.XParent_IDX=myReturn;
					ap.aAcuCureEachSubSection.EditDB(connStr,fChild,fCheckName);
				}
			}
            // Keeps the first positive key: if the nodes get 15 and 16 the result is 15; a first
            // result of 0 lets the next node's key take its place.
            if (retOne <= 0) retOne = myReturn;
            }
            return retOne;
		}

		// copy DB
		public int CopyDB(string connStr, int iIDX,int iCurrent,int iStatus) {
			// Returns 0 without touching the database when the key is not positive. Otherwise it
			// returns whatever the AcuCureEachSectionCopy procedure returns for that row, current
			// flag and status.
			if(iIDX<=0) return 0;

			SqlConnection myConn=new SqlConnection(connStr);
			SqlCommand myCommand=new SqlCommand("AcuCureEachSectionCopy",myConn);
			myCommand.CommandType=CommandType.StoredProcedure;
			SqlParameter paramReturn=new SqlParameter("RETURN_VALUE",SqlDbType.Int,4);
			paramReturn.Direction=ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(paramReturn);
			SqlParameter paramIDX= new SqlParameter("@IDX",SqlDbType.Int,4);
			paramIDX.Value=iIDX;
			myCommand.Parameters.Add(paramIDX);
			SqlParameter paramXCurrent= new SqlParameter("@XCurrent",SqlDbType.Int,4);
			paramXCurrent.Value=iCurrent;
			myCommand.Parameters.Add(paramXCurrent);
			SqlParameter paramXStatus= new SqlParameter("@XStatus",SqlDbType.Int,4);
			paramXStatus.Value=iStatus;
			myCommand.Parameters.Add(paramXStatus);
			myConn.Open();
			myCommand.ExecuteNonQuery();
			int myReturn=(int)paramReturn.Value;
			myConn.Close();
			return myReturn;
		}

		// check DB
		public int CheckNameDB(string connStr, ACAcuCureEachSection ap) {
			// Looks up a current row with the same name and source, and with the same parent when
			// the parent key is positive. Returns its IDX, or -1 when none exists. The lookup
			// loads the full subsection tree into a throwaway object, and with several matches the
			// first row's key is used.
			ACAcuCureEachSection myObj=new ACAcuCureEachSection();
			myObj.FindByCureEachSectionName(connStr, ap.CureEachSectionName,ap.XSource_IDX,ap.XParent_IDX);
			if(myObj.IDX>0) return myObj.IDX;
			else return -1;
		}

		// edit DB
		public int EditDB(string connStr,bool fChild,bool fCheckName) {
            // Saves each node of the chain by add or edit and returns the first positive key
            // obtained. When fCheckName is set, the node's key is replaced first by the result of
            // a name lookup, so a name match decides between edit and add.
            ACAcuCureEachSection ap = this;
			int myReturn=0;
            int retOne = 0;
			string sCMD="";
            int iPar = XParent_IDX;
            for (; ap != null; ap = ap.next) {
                ap.XParent_IDX = iPar;
			// With fCheckName, a node whose name has no match gets IDX -1 and is inserted, even if
			// it held a positive key before.
			if(fCheckName) ap.IDX=CheckNameDB(connStr, ap);
			SqlConnection myConn=new SqlConnection(connStr);
			SqlConnection myConn2=new SqlConnection(connStr);
			// A positive IDX selects the Edit procedure and adds the @IDX parameter; otherwise the
			// Add procedure runs without it.
			sCMD="AcuCureEachSectionAdd"; if(ap.IDX>0) sCMD="AcuCureEachSectionEdit";
			SqlCommand myCommand=new SqlCommand(sCMD,myConn2);
			myCommand.CommandType=CommandType.StoredProcedure;
			SqlParameter paramReturn=new SqlParameter("RETURN_VALUE",SqlDbType.Int,4);
			paramReturn.Direction=ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(paramReturn);
			if(string.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL="AcuCureEachChapter"; if(String.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ="ACAcuCureEachChapter";
			SqlParameter paramXSource_IDX= new SqlParameter("@XSource_IDX",SqlDbType.Int,4);
			paramXSource_IDX.Value = ap.XSource_IDX;
			myCommand.Parameters.Add(paramXSource_IDX);
			SqlParameter paramXParent_IDX= new SqlParameter("@XParent_IDX",SqlDbType.Int,4);
			paramXParent_IDX.Value = ap.XParent_IDX;
			myCommand.Parameters.Add(paramXParent_IDX);
			SqlParameter paramXParent_TBL= new SqlParameter("@XParent_TBL",SqlDbType.NVarChar,64);
			if(ap.XParent_TBL==null) paramXParent_TBL.Value = System.DBNull.Value; else paramXParent_TBL.Value = ap.XParent_TBL;
			myCommand.Parameters.Add(paramXParent_TBL);
			SqlParameter paramXParent_OBJ= new SqlParameter("@XParent_OBJ",SqlDbType.NVarChar,64);
			if(ap.XParent_OBJ==null) paramXParent_OBJ.Value = System.DBNull.Value; else paramXParent_OBJ.Value = ap.XParent_OBJ;
			myCommand.Parameters.Add(paramXParent_OBJ);
			SqlParameter paramXCreateTime= new SqlParameter("@XCreateTime",SqlDbType.DateTime,8);
			if(ap.XCreateTime==null) paramXCreateTime.Value = System.DBNull.Value; else paramXCreateTime.Value = ap.XCreateTime;
			myCommand.Parameters.Add(paramXCreateTime);
			SqlParameter paramXTime= new SqlParameter("@XTime",SqlDbType.DateTime,8);
			if(ap.XTime==null) paramXTime.Value = System.DBNull.Value; else paramXTime.Value = ap.XTime;
			myCommand.Parameters.Add(paramXTime);
			SqlParameter paramXOwner= new SqlParameter("@XOwner",SqlDbType.NVarChar,64);
			if(ap.XOwner==null) paramXOwner.Value = System.DBNull.Value; else paramXOwner.Value = ap.XOwner;
			myCommand.Parameters.Add(paramXOwner);
			SqlParameter paramXReadPrvg= new SqlParameter("@XReadPrvg",SqlDbType.Int,4);
			paramXReadPrvg.Value = ap.XReadPrvg;
			myCommand.Parameters.Add(paramXReadPrvg);
			SqlParameter paramXWritePrvg= new SqlParameter("@XWritePrvg",SqlDbType.Int,4);
			paramXWritePrvg.Value = ap.XWritePrvg;
			myCommand.Parameters.Add(paramXWritePrvg);
			SqlParameter paramXCurrent= new SqlParameter("@XCurrent",SqlDbType.Int,4);
			paramXCurrent.Value = ap.XCurrent;
			myCommand.Parameters.Add(paramXCurrent);
			SqlParameter paramXStatus= new SqlParameter("@XStatus",SqlDbType.Int,4);
			paramXStatus.Value = ap.XStatus;
			myCommand.Parameters.Add(paramXStatus);
			SqlParameter paramCureEachSection= new SqlParameter("@CureEachSection",SqlDbType.NVarChar,32);
			if(ap.CureEachSection==null) paramCureEachSection.Value = System.DBNull.Value; else paramCureEachSection.Value = ap.CureEachSection;
			myCommand.Parameters.Add(paramCureEachSection);
			SqlParameter paramCureEachSectionName= new SqlParameter("@CureEachSectionName",SqlDbType.NVarChar,128);
			if(ap.CureEachSectionName==null) paramCureEachSectionName.Value = System.DBNull.Value; else paramCureEachSectionName.Value = ap.CureEachSectionName;
			myCommand.Parameters.Add(paramCureEachSectionName);
			SqlParameter paramCureEachSectionContent= new SqlParameter("@CureEachSectionContent",SqlDbType.NText);
			if(ap.CureEachSectionContent==null) paramCureEachSectionContent.Value = System.DBNull.Value; else paramCureEachSectionContent.Value = ap.CureEachSectionContent;
			myCommand.Parameters.Add(paramCureEachSectionContent);
			SqlParameter paramCureEachSectionPictureFile= new SqlParameter("@CureEachSectionPictureFile",SqlDbType.NVarChar,1024);
			if(ap.CureEachSectionPictureFile==null) paramCureEachSectionPictureFile.Value = System.DBNull.Value; else paramCureEachSectionPictureFile.Value = ap.CureEachSectionPictureFile;
			myCommand.Parameters.Add(paramCureEachSectionPictureFile);
			SqlParameter paramCureEachSectionVideoFile= new SqlParameter("@CureEachSectionVideoFile",SqlDbType.NVarChar,1024);
			if(ap.CureEachSectionVideoFile==null) paramCureEachSectionVideoFile.Value = System.DBNull.Value; else paramCureEachSectionVideoFile.Value = ap.CureEachSectionVideoFile;
			myCommand.Parameters.Add(paramCureEachSectionVideoFile);
			// @IDX is added only for the edit call, after all other parameters, so the Add
			// procedure never receives it.
			if(ap.IDX>0) {
				SqlParameter paramIDX= new SqlParameter("@IDX",SqlDbType.Int,4);
				paramIDX.Value=ap.IDX;
				myCommand.Parameters.Add(paramIDX);
			}
			myConn2.Open();
            myCommand.ExecuteNonQuery();
			myConn2.Close();
			// The return value of either procedure is taken as the node's key; it is written to
			// ap.IDX only after the children are saved.
			myReturn=(int)paramReturn.Value;
			// The subsection list is saved recursively with this row's returned key as its parent.
			if(fChild) {
				if(ap.aAcuCureEachSubSection!=null) {
					ap.aAcuCureEachSubSection.XParent_IDX=myReturn;
					ap.aAcuCureEachSubSection.EditDB(connStr,fChild,fCheckName);
				}
			}
            // Same first-positive-key rule as AddDB: with results 7 and 8 the method returns 7.
            if (retOne <= 0) retOne = myReturn;
            ap.IDX = myReturn;
            }
            // Writes one console line per call, with the command used for the last node, the
            // head's name and the returned key.
            Console.WriteLine("MDDoctor {0} {1}  => {2}", sCMD,CureEachSectionName, retOne);
			return retOne;
		}

        // delete DB
        public int DeleteDB(string connStr, bool fChild) {
			// Deletes each node's subsections before the node itself when fChild is set, then
			// calls AcuCureEachSectionDelete with the node's key.
			for (ACAcuCureEachSection ap = this; ap != null; ap = ap.next) {
				if(fChild) {
					if(ap.aAcuCureEachSubSection!=null) {
						ap.aAcuCureEachSubSection.DeleteDB(connStr,fChild);
					}
				}
				// A node without a positive key ends the whole method with 0; its subsections have
				// already been deleted, and later nodes in the chain are not visited.
				if(ap.IDX<=0) return 0;
				SqlConnection myConn=new SqlConnection(connStr);
				SqlCommand myCommand=new SqlCommand("AcuCureEachSectionDelete",myConn);
				myCommand.CommandType=CommandType.StoredProcedure;
				SqlParameter paramReturn=new SqlParameter("RETURN_VALUE",SqlDbType.Int,4);
				paramReturn.Direction=ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(paramReturn);
				SqlParameter paramIDX= new SqlParameter("@IDX",SqlDbType.Int,4);
				paramIDX.Value=ap.IDX;
				myCommand.Parameters.Add(paramIDX);
				myConn.Open();
                myCommand.ExecuteNonQuery();
				myConn.Close();
			}
            return 1;
        }

		// Get a String to Describe the given item
		public string GetDisplayStr(string connStr,int iID) {
			// Returns the id followed by the code and name of the matching current row. For id 42,
			// code S1 and name Intro the result is "42 : S1 : Intro"; with no current row it is
			// just "42", and a null column is skipped.
			string myStr=iID.ToString()??"";
			string myQuery="SELECT CureEachSection,CureEachSectionName FROM AcuCureEachSection WHERE XCurrent=1 AND IDX="+iID.ToString();
			SqlConnection myConn=new SqlConnection(connStr);
			SqlCommand myCommand=new SqlCommand(myQuery,myConn);
			myConn.Open(); SqlDataReader myReader=myCommand.ExecuteReader(); while(myReader.Read()) { 
				if(!myReader.IsDBNull(0)) myStr+=" : "+myReader.GetString(0);
				if(!myReader.IsDBNull(1)) myStr+=" : "+myReader.GetString(1);
			}
			myReader.Close(); myConn.Close();
			return myStr;
		}

		// get the basic data: level 1 expansion
		public int GetDB(string connStr, int iID,int cLevel,int maxLevel) {
			// Loads the row with this key, whatever its XCurrent, into this instance; if no row
			// matches, the object is left as it was.
			string myQuery="SELECT * FROM AcuCureEachSection WHERE IDX="+iID.ToString();
			GetDBbySql(connStr, myQuery,cLevel,maxLevel);
			return 1;
		}

		// get the basic data: level 1 expansion
		public int GetDBx(string connStr, int iID,int cLevel,int maxLevel) {
			// The first half of the union selects the row itself and the second its siblings under
			// the same parent, excluding the row, so the chain holds the whole sibling group.
			// Neither half filters on XCurrent.
			string myQuery="SELECT * FROM AcuCureEachSection WHERE IDX="+iID.ToString()
				+" UNION ALL SELECT * FROM AcuCureEachSection WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM AcuCureEachSection WHERE IDX="+iID.ToString()+") AND IDX != "+iID.ToString();
			GetDBbySql(connStr, myQuery,cLevel,maxLevel);
			return 1;
		}

		// get the basic data: level 1 expansion
		public int GetDBbyPar(string connStr, int iPar,int cLevel,int maxLevel) {
			// Loads all current sections of one chapter into the chain, the first into this
			// instance.
			string myQuery="SELECT * from AcuCureEachSection where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";
			GetDBbySql(connStr, myQuery,cLevel,maxLevel);
			return 1;
		}
		/// <summary>
		/// Reads every row of the query into the chain: the first row fills this instance and each
		/// later row gets a new node linked from the previous one. Columns are read by position 0
		/// to 16, so the query must return the table's columns in that order.
		/// </summary>
		public int GetDBbySql(string connStr,string myQuery,int cLevel,int maxLevel) {
			ACAcuCureEachSection ap=null;
			ACAcuCureEachSection apr=null;
			SqlConnection myConn=new SqlConnection(connStr);
			SqlCommand myCommand=new SqlCommand(myQuery,myConn);
			myConn.Open(); SqlDataReader myReader=myCommand.ExecuteReader(); int myCnt=0; while(myReader.Read()) { 
				// When the query returns no rows, this instance and its next link are left
				// unchanged.
				if(myCnt==0) ap=this; else ap=new ACAcuCureEachSection(); myCnt++; 
				if(apr!=null) apr.next=ap;
				// A NULL column skips its assignment, so a reused instance keeps the value it held
				// before for that field.
				if(!myReader.IsDBNull(0)) ap.IDX=myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) ap.XSource_IDX=myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) ap.XParent_IDX=myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) ap.XParent_TBL=myReader.GetString(3);
				if(!myReader.IsDBNull(4)) ap.XParent_OBJ=myReader.GetString(4);
				if(!myReader.IsDBNull(5)) ap.XCreateTime=myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) ap.XTime=myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) ap.XOwner=myReader.GetString(7);
				if(!myReader.IsDBNull(8)) ap.XReadPrvg=myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) ap.XWritePrvg=myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) ap.XCurrent=myReader.GetInt32(10);
				if(!myReader.IsDBNull(11)) ap.XStatus=myReader.GetInt32(11);
				if(!myReader.IsDBNull(12)) ap.CureEachSection=myReader.GetString(12);
				if(!myReader.IsDBNull(13)) ap.CureEachSectionName=myReader.GetString(13);
				if(!myReader.IsDBNull(14)) ap.CureEachSectionContent=myReader.GetString(14);
				if(!myReader.IsDBNull(15)) ap.CureEachSectionPictureFile=myReader.GetString(15);
				if(!myReader.IsDBNull(16)) ap.CureEachSectionVideoFile=myReader.GetString(16);
				// A negative maxLevel means no limit. Otherwise subsections load only while
				// cLevel+1 < maxLevel: with cLevel 0 and maxLevel 1 none load, and with maxLevel 2
				// they load at level 1.
				if(maxLevel<0||cLevel+1<maxLevel) {
					ap.aAcuCureEachSubSection=new ACAcuCureEachSubSection();
					ap.aAcuCureEachSubSection.GetDBbyPar(connStr,ap.IDX,cLevel+1,maxLevel);
				}
				apr=ap;
			}
			myReader.Close(); myConn.Close();
			return 1;
		}

		/// <summary>
		/// Returns the 13 header columns in the order GetDBHeadbySql reads them; the name is the
		/// last one and the section code is not included.
		/// </summary>
		public string GetDBHeadFields() {
			return "AcuCureEachSection.IDX,AcuCureEachSection.XSource_IDX,AcuCureEachSection.XParent_IDX,AcuCureEachSection.XParent_TBL,AcuCureEachSection.XParent_OBJ,AcuCureEachSection.XCreateTime,AcuCureEachSection.XTime,AcuCureEachSection.XOwner,AcuCureEachSection.XReadPrvg,AcuCureEachSection.XWritePrvg,AcuCureEachSection.XCurrent,AcuCureEachSection.XStatus,AcuCureEachSection.CureEachSectionName";
		}

		// get the basic data: level 1 expansion
		public int GetDBHead(string connStr, int iID,int cLevel, int maxLevel) {
			// Header-only load of one row by key, with the column list GetDBHeadbySql expects.
			string myQuery="SELECT AcuCureEachSection.IDX,AcuCureEachSection.XSource_IDX,AcuCureEachSection.XParent_IDX,AcuCureEachSection.XParent_TBL,AcuCureEachSection.XParent_OBJ,AcuCureEachSection.XCreateTime,AcuCureEachSection.XTime,AcuCureEachSection.XOwner,AcuCureEachSection.XReadPrvg,AcuCureEachSection.XWritePrvg,AcuCureEachSection.XCurrent,AcuCureEachSection.XStatus,AcuCureEachSection.CureEachSectionName FROM AcuCureEachSection WHERE IDX="+iID.ToString();
			GetDBHeadbySql(connStr, myQuery,cLevel,maxLevel);
			return 1;
		}

		// get the basic data: level 1 expansion
		public int GetDBHeadbyPar(string connStr, int iPar,int cLevel, int maxLevel) {
			// Header-only load of the current sections of one chapter.
			string myQuery="SELECT AcuCureEachSection.IDX,AcuCureEachSection.XSource_IDX,AcuCureEachSection.XParent_IDX,AcuCureEachSection.XParent_TBL,AcuCureEachSection.XParent_OBJ,AcuCureEachSection.XCreateTime,AcuCureEachSection.XTime,AcuCureEachSection.XOwner,AcuCureEachSection.XReadPrvg,AcuCureEachSection.XWritePrvg,AcuCureEachSection.XCurrent,AcuCureEachSection.XStatus,AcuCureEachSection.CureEachSectionName from AcuCureEachSection where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery,cLevel,maxLevel);
			return 1;
		}

		/// <summary>
		/// sFilter must begin with its own WHERE clause because " AND ... XCurrent = 1" is appended
		/// to it: "WHERE XSource_IDX=3" becomes "... FROM AcuCureEachSection WHERE XSource_IDX=3
		/// AND AcuCureEachSection.XCurrent = 1". A null or empty filter gives WHERE XCurrent = 1
		/// alone.
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter,int cLevel, int maxLevel) {
			string myQuery="SELECT AcuCureEachSection.IDX,AcuCureEachSection.XSource_IDX,AcuCureEachSection.XParent_IDX,AcuCureEachSection.XParent_TBL,AcuCureEachSection.XParent_OBJ,AcuCureEachSection.XCreateTime,AcuCureEachSection.XTime,AcuCureEachSection.XOwner,AcuCureEachSection.XReadPrvg,AcuCureEachSection.XWritePrvg,AcuCureEachSection.XCurrent,AcuCureEachSection.XStatus,AcuCureEachSection.CureEachSectionName from AcuCureEachSection ";
			if(sFilter!=null&&sFilter!="") myQuery+=sFilter+" AND AcuCureEachSection.XCurrent = 1"; else myQuery+=" WHERE AcuCureEachSection.XCurrent = 1";
			GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
			return 1;
		}

		/// <summary>
		/// Same filter rule as GetDBHeadbyFilter, with an optional DISTINCT and an optional row
		/// limit.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter,bool IsDistinct, int nMax,int cLevel, int maxLevel) {
			string myQuery="SELECT ";
			if(IsDistinct)myQuery+=" DISTINCT";
			// nMax of 0 or below means no TOP clause; with IsDistinct and nMax 10 the text starts
			// "SELECT  DISTINCT TOP 10 AcuCureEachSection.IDX,...".
			if(nMax>0)myQuery+=" TOP "+nMax.ToString();
			myQuery+=" AcuCureEachSection.IDX,AcuCureEachSection.XSource_IDX,AcuCureEachSection.XParent_IDX,AcuCureEachSection.XParent_TBL,AcuCureEachSection.XParent_OBJ,AcuCureEachSection.XCreateTime,AcuCureEachSection.XTime,AcuCureEachSection.XOwner,AcuCureEachSection.XReadPrvg,AcuCureEachSection.XWritePrvg,AcuCureEachSection.XCurrent,AcuCureEachSection.XStatus,AcuCureEachSection.CureEachSectionName from AcuCureEachSection ";
			if(sFilter!=null&&sFilter!="") myQuery+=sFilter+" AND AcuCureEachSection.XCurrent = 1"; else myQuery+=" WHERE AcuCureEachSection.XCurrent = 1";
			GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
			return 1;
		}

		/// <summary>
		/// The caller writes the query with the token $HEADFIELDS, which is replaced by the 13
		/// header columns before it runs.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery,int cLevel,int maxLevel) {
            string myQuery = sQuery.Replace("$HEADFIELDS", "AcuCureEachSection.IDX,AcuCureEachSection.XSource_IDX,AcuCureEachSection.XParent_IDX,AcuCureEachSection.XParent_TBL,AcuCureEachSection.XParent_OBJ,AcuCureEachSection.XCreateTime,AcuCureEachSection.XTime,AcuCureEachSection.XOwner,AcuCureEachSection.XReadPrvg,AcuCureEachSection.XWritePrvg,AcuCureEachSection.XCurrent,AcuCureEachSection.XStatus,AcuCureEachSection.CureEachSectionName");
			GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
			return 1;
		}

		/// <summary>
		/// Header-only counterpart of GetDBbySql: reads columns 0 to 12 by position and builds the
		/// chain the same way. The content, code, picture and video fields are not set.
		/// </summary>
		public int GetDBHeadbySql(string connStr,string myQuery, int cLevel, int maxLevel) {
			ACAcuCureEachSection ap=null;
			ACAcuCureEachSection apr=null;
			SqlConnection myConn=new SqlConnection(connStr);
			SqlCommand myCommand=new SqlCommand(myQuery,myConn);
			myConn.Open(); SqlDataReader myReader=myCommand.ExecuteReader(); int myCnt=0; while(myReader.Read()) { 
				if(myCnt==0) ap=this; else ap=new ACAcuCureEachSection(); myCnt++; 
				if(apr!=null) apr.next=ap;
				if(!myReader.IsDBNull(0)) ap.IDX=myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) ap.XSource_IDX=myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) ap.XParent_IDX=myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) ap.XParent_TBL=myReader.GetString(3);
				if(!myReader.IsDBNull(4)) ap.XParent_OBJ=myReader.GetString(4);
				if(!myReader.IsDBNull(5)) ap.XCreateTime=myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) ap.XTime=myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) ap.XOwner=myReader.GetString(7);
				if(!myReader.IsDBNull(8)) ap.XReadPrvg=myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) ap.XWritePrvg=myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) ap.XCurrent=myReader.GetInt32(10);
				// The stored status is offset by RecordStatusEnum.HeaderOnly, so a header-loaded
				// node's XStatus differs from the database value.
				if(!myReader.IsDBNull(11)) ap.XStatus=myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
				if(!myReader.IsDBNull(12)) ap.CureEachSectionName=myReader.GetString(12);
				// The subsections of a header-only load are loaded header-only as well, with the
				// same level rule.
				if(maxLevel<0||cLevel+1<maxLevel) {
					ap.aAcuCureEachSubSection=new ACAcuCureEachSubSection();
					ap.aAcuCureEachSubSection.GetDBHeadbyPar(connStr,ap.IDX,cLevel+1,maxLevel);
				}
				apr=ap;
			}
			myReader.Close(); myConn.Close();
			return 1;
		}

		/// <summary>
		/// Same as the header reader above, and it also adds each node, including this instance, to
		/// aList in row order.
		/// </summary>
		public int GetDBHeadbySql(string connStr,string myQuery,ArrayList aList,int cLevel, int maxLevel) {
			ACAcuCureEachSection ap=null;
			ACAcuCureEachSection apr=null;
			SqlConnection myConn=new SqlConnection(connStr);
			SqlCommand myCommand=new SqlCommand(myQuery,myConn);
			myConn.Open(); SqlDataReader myReader=myCommand.ExecuteReader(); int myCnt=0; while(myReader.Read()) { 
				if(myCnt==0) ap=this; else ap=new ACAcuCureEachSection(); myCnt++; 
				if(apr!=null) apr.next=ap;
				if(!myReader.IsDBNull(0)) ap.IDX=myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) ap.XSource_IDX=myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) ap.XParent_IDX=myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) ap.XParent_TBL=myReader.GetString(3);
				if(!myReader.IsDBNull(4)) ap.XParent_OBJ=myReader.GetString(4);
				if(!myReader.IsDBNull(5)) ap.XCreateTime=myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) ap.XTime=myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) ap.XOwner=myReader.GetString(7);
				if(!myReader.IsDBNull(8)) ap.XReadPrvg=myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) ap.XWritePrvg=myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) ap.XCurrent=myReader.GetInt32(10);
				if(!myReader.IsDBNull(11)) ap.XStatus=myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
				if(!myReader.IsDBNull(12)) ap.CureEachSectionName=myReader.GetString(12);
				if(maxLevel<0||cLevel+1<maxLevel) {
					ap.aAcuCureEachSubSection=new ACAcuCureEachSubSection();
					ap.aAcuCureEachSubSection.GetDBHeadbyPar(connStr,ap.IDX,cLevel+1,maxLevel);
				}
				aList.Add(ap);
				apr=ap;
			}
			myReader.Close(); myConn.Close();
			return 1;
		}

		// get data
		public int GetDBbySql(string connStr, string myQuery,ArrayList aList,int cLevel, int maxLevel) {
			// Full-row reader that builds the chain like GetDBbySql and also adds every node, this
			// instance first, to aList.
			ACAcuCureEachSection ap=null;
			ACAcuCureEachSection apr=null;
			SqlConnection myConn=new SqlConnection(connStr);
			SqlCommand myCommand=new SqlCommand(myQuery,myConn);
			myConn.Open();
			SqlDataReader myReader=myCommand.ExecuteReader();
			int myCnt=0;
			while(myReader.Read()) { 
				if(myCnt==0) ap=this; else ap=new ACAcuCureEachSection();
				myCnt++;
				if(apr!=null) apr.next=ap;
				if(!myReader.IsDBNull(0)) ap.IDX=myReader.GetInt32(0);
				if(!myReader.IsDBNull(1)) ap.XSource_IDX=myReader.GetInt32(1);
				if(!myReader.IsDBNull(2)) ap.XParent_IDX=myReader.GetInt32(2);
				if(!myReader.IsDBNull(3)) ap.XParent_TBL=myReader.GetString(3);
				if(!myReader.IsDBNull(4)) ap.XParent_OBJ=myReader.GetString(4);
				if(!myReader.IsDBNull(5)) ap.XCreateTime=myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6)) ap.XTime=myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7)) ap.XOwner=myReader.GetString(7);
				if(!myReader.IsDBNull(8)) ap.XReadPrvg=myReader.GetInt32(8);
				if(!myReader.IsDBNull(9)) ap.XWritePrvg=myReader.GetInt32(9);
				if(!myReader.IsDBNull(10)) ap.XCurrent=myReader.GetInt32(10);
				if(!myReader.IsDBNull(11)) ap.XStatus=myReader.GetInt32(11);
				if(!myReader.IsDBNull(12)) ap.CureEachSection=myReader.GetString(12);
				if(!myReader.IsDBNull(13)) ap.CureEachSectionName=myReader.GetString(13);
				if(!myReader.IsDBNull(14)) ap.CureEachSectionContent=myReader.GetString(14);
				if(!myReader.IsDBNull(15)) ap.CureEachSectionPictureFile=myReader.GetString(15);
				if(!myReader.IsDBNull(16)) ap.CureEachSectionVideoFile=myReader.GetString(16);
				if(maxLevel<0||cLevel+1<maxLevel) {
					ap.aAcuCureEachSubSection=new ACAcuCureEachSubSection();
					ap.aAcuCureEachSubSection.GetDBbyPar(connStr,ap.IDX,cLevel+1,maxLevel);
				}
				aList.Add(ap);
				apr=ap;
			}
			myReader.Close();
			myConn.Close();
			return 1;
		}

		// Find By cureeachsectionname
		public void FindByCureEachSectionName(string connStr, string sValue,int iSource,ArrayList aList) {
			// Collects the keys of current rows with the given name and source into aList as boxed
			// ints. The name is passed as a parameter, and iSource is an int, so only its digits
			// reach the SQL text.
			string myQuery="SELECT IDX from AcuCureEachSection where XCurrent = 1 AND XSource_IDX="+iSource.ToString()+" AND CureEachSectionName = @CureEachSectionName";
			SqlConnection myConn=new SqlConnection(connStr);
			SqlCommand myCommand=new SqlCommand(myQuery,myConn);
			SqlParameter paramCureEachSectionName= new SqlParameter("@CureEachSectionName",SqlDbType.NVarChar,128);
			// A null name is matched as "", so it finds rows whose name is the empty string and
			// not rows with a NULL name.
			paramCureEachSectionName.Value = sValue??"";
			myCommand.Parameters.Add(paramCureEachSectionName);
			myConn.Open(); SqlDataReader myReader=myCommand.ExecuteReader(); while(myReader.Read()) { 
				if(!myReader.IsDBNull(0))aList.Add(myReader.GetInt32(0));
			}
			myReader.Close(); myConn.Close();
		}

		// Find By cureeachsectionname
		public void FindByCureEachSectionName(string connStr, string sValue,int iSource,int iParent) {
			// Loads matching current rows, with their full subsection trees (maxLevel -1), into
			// this instance. Single quotes in the name are doubled inside the N'...' literal, and
			// the parent condition is added only for a positive iParent.
			string myQuery="SELECT * from AcuCureEachSection where XCurrent = 1 AND XSource_IDX="+iSource.ToString()+
				(iParent>0?String.Format(" AND XParent_IDX={0}",iParent):"")+
				" AND CureEachSectionName = N'"+(sValue??"").Replace("'","''")+"'";
			GetDBbySql(connStr,myQuery,0,-1);
		}

		/// <summary>
		/// Returns the final node of the chain; since the loop starts at this, the method returns
		/// this when there is no next node.
		/// </summary>
		public ACAcuCureEachSection GetLast() {
			ACAcuCureEachSection ap=this;
			for(;ap!=null;ap=ap.next) {
				if(ap.next==null) return ap;
			}
			return null;
		}

		/// <summary>
		/// Copies field values from the chain bp into this chain and returns 1, or 0 for a null
		/// source. The head is reused; each further source node gets a new node linked after the
		/// previous one. IDX is not copied, so the head keeps its own key and the new nodes start
		/// at 0.
		/// </summary>
		public int XCopy(ACAcuCureEachSection bp) {
			if(bp==null)return 0;

			int nCnt=0;
			ACAcuCureEachSection apr=null;
			ACAcuCureEachSection ap=this;
			// When bp has a single node, this instance's existing next link is kept; with more
			// nodes it is replaced by the new ones.
			for(ACAcuCureEachSection lp=bp;lp!=null;lp=lp.next) {
				if(nCnt!=0) {
					ap=new ACAcuCureEachSection();
					apr.next=ap;
				}
				nCnt++;
				
				// Strings are assigned by reference, which is harmless since strings cannot be
				// changed; aParent is not copied.
				ap.XSource_IDX=lp.XSource_IDX;
				ap.XParent_IDX=lp.XParent_IDX;
				ap.XParent_TBL=lp.XParent_TBL;
				ap.XParent_OBJ=lp.XParent_OBJ;
				ap.XCreateTime=lp.XCreateTime;
				ap.XTime=lp.XTime;
				ap.XOwner=lp.XOwner;
				ap.XReadPrvg=lp.XReadPrvg;
				ap.XWritePrvg=lp.XWritePrvg;
				ap.XCurrent=lp.XCurrent;
				ap.XStatus=lp.XStatus;
				ap.CureEachSection=lp.CureEachSection;
				ap.CureEachSectionName=lp.CureEachSectionName;
				ap.CureEachSectionContent=lp.CureEachSectionContent;
				ap.CureEachSectionPictureFile=lp.CureEachSectionPictureFile;
				ap.CureEachSectionVideoFile=lp.CureEachSectionVideoFile;
				// Each subsection list is copied into a new object of its own, so the copy does
				// not share the source's subsection nodes.
				if(lp.aAcuCureEachSubSection!=null) {
					ap.aAcuCureEachSubSection=new ACAcuCureEachSubSection();
					ap.aAcuCureEachSubSection.XCopy(lp.aAcuCureEachSubSection);
				}
				apr=ap;
			}
			return 1;
		}

		/// <summary>
		/// Plain text listing with nind spaces of indent, CRLF line ends, and metadata only when
		/// iopt is positive. Subsections are indented two more spaces, and the next node follows at
		/// the same indent after a blank line.
		/// </summary>
		public string ToString(int nind,int iopt) { string myStr="";
			// A node without a positive key yields "", which also ends the output for every node
			// after it in the chain.
			if(this.IDX<=0) return myStr; 
			string sind="";
			for(int i=0;i<nind;i++) sind+=" ";
			myStr+=sind+"*IDX: "+this.IDX.ToString()+"\r\n";
			if(iopt>0) {
				myStr+=sind+"XSource_IDX: "+this.XSource_IDX.ToString()+"\r\n";
					myStr+=sind+"XParent_IDX: "+this.XParent_IDX.ToString()+"\r\n";
					myStr+=sind+"XParent_TBL: "+this.XParent_TBL+"\r\n";
					myStr+=sind+"XParent_OBJ: "+this.XParent_OBJ+"\r\n";
					if(this.XCreateTime!=null) myStr+=sind+"XCreateTime: "+this.XCreateTime+"\r\n";
					if(this.XTime!=null) myStr+=sind+"XTime: "+this.XTime+"\r\n";
					if(this.XOwner!=null)myStr+=sind+"XOwner: "+this.XOwner+"\r\n";
					myStr+=sind+"XReadPrvg: "+this.XReadPrvg.ToString()+"\r\n";
					myStr+=sind+"XWritePrvg: "+this.XWritePrvg.ToString()+"\r\n";
					myStr+=sind+"XCurrent: "+this.XCurrent.ToString()+"\r\n";
					myStr+=sind+"XStatus: "+this.XStatus.ToString()+"\r\n";
			}
			myStr+=sind+"CureEachSection: "+this.CureEachSection+"\r\n";
			myStr+=sind+"CureEachSectionName: "+this.CureEachSectionName+"\r\n";
			myStr+=sind+"CureEachSectionContent: "+this.CureEachSectionContent+"\r\n";
			myStr+=sind+"CureEachSectionPictureFile: "+this.CureEachSectionPictureFile+"\r\n";
			myStr+=sind+"CureEachSectionVideoFile: "+this.CureEachSectionVideoFile+"\r\n";
			if(this.aAcuCureEachSubSection!=null) { myStr+=sind+"AcuCureEachSubSection:\r\n"; myStr+=this.aAcuCureEachSubSection.ToString(nind+2,iopt); }
			if(this.next!=null) myStr+="\r\n"+this.next.ToString(nind,iopt);
			 return myStr;
		}

		/// <summary>
		/// HTML listing with one paragraph per field; the indent is nind non-breaking spaces and
		/// every field value is HTML-encoded.
		/// </summary>
		public string ToHTML(int nind) { string myStr="";
			if(this.IDX<=0) return myStr; 
			string sind="";
			for(int i=0;i<nind;i++) sind+="&nbsp;";
			// The key is shown as a link whose href is the class name and the key, for example
			// "ACAcuCureEachSection:42".
			myStr+="<P class=\"MsoNormal\"><span>"+sind+"<b>*AcuCureEachSection: </b></span><a href=\"ACAcuCureEachSection:"+this.IDX.ToString()+"\">"+this.IDX.ToString()+"</a></P>";
			myStr+="<P class=\"MsoNormal\"><span>"+sind+"&nbsp;&nbsp;<b>CureEachSection: </b>"+System.Net.WebUtility.HtmlEncode(this.CureEachSection)+"</span></P>";

			myStr+="<P class=\"MsoNormal\"><span>"+sind+"&nbsp;&nbsp;<b>CureEachSectionName: </b>"+System.Net.WebUtility.HtmlEncode(this.CureEachSectionName)+"</span></P>";

			myStr+="<P class=\"MsoNormal\"><span>"+sind+"&nbsp;&nbsp;<b>CureEachSectionContent: </b>"+System.Net.WebUtility.HtmlEncode(this.CureEachSectionContent)+"</span></P>";

			myStr+="<P class=\"MsoNormal\"><span>"+sind+"&nbsp;&nbsp;<b>CureEachSectionPictureFile: </b>"+System.Net.WebUtility.HtmlEncode(this.CureEachSectionPictureFile)+"</span></P>";

			myStr+="<P class=\"MsoNormal\"><span>"+sind+"&nbsp;&nbsp;<b>CureEachSectionVideoFile: </b>"+System.Net.WebUtility.HtmlEncode(this.CureEachSectionVideoFile)+"</span></P>";

			// Subsections are indented two more steps and the next node follows at the same
			// indent; as in ToString, a node without a positive key stops the output.
			if(this.aAcuCureEachSubSection!=null) { myStr+=this.aAcuCureEachSubSection.ToHTML(nind+2); }
			if(this.next!=null) myStr+=this.next.ToHTML(nind);
			 return myStr;
		}

		/// <summary>
		/// Text listing where the header line carries a
		/// "&lt;&lt;IDX@ACAcuCureEachSection:IDX&gt;&gt;" marker, for example
		/// "*AcuCureEachSection:&lt;&lt;42@ACAcuCureEachSection:42&gt;&gt;", followed by the fields
		/// indented by two spaces.
		/// </summary>
		public string ToTagString(int nind) { string myStr="";
			if(this.IDX<=0) return myStr; 
			string sind="";
			for(int i=0;i<nind;i++) sind+=" ";
			myStr+=sind+"*AcuCureEachSection:<<"+this.IDX.ToString()+"@ACAcuCureEachSection:"+this.IDX.ToString()+">>\r\n";
			myStr+=sind+"  CureEachSection: "+this.CureEachSection+"\r\n";
			myStr+=sind+"  CureEachSectionName: "+this.CureEachSectionName+"\r\n";
			myStr+=sind+"  CureEachSectionContent: "+this.CureEachSectionContent+"\r\n";
			myStr+=sind+"  CureEachSectionPictureFile: "+this.CureEachSectionPictureFile+"\r\n";
			myStr+=sind+"  CureEachSectionVideoFile: "+this.CureEachSectionVideoFile+"\r\n";
			if(this.aAcuCureEachSubSection!=null) { myStr+=this.aAcuCureEachSubSection.ToTagString(nind+2); }
			if(this.next!=null) myStr+=this.next.ToTagString(nind);
			 return myStr;
		}

    }
} // end of namespace
