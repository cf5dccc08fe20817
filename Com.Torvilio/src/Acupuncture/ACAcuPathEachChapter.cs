/*
 * Holds one row of the AcuPathEachChapter table and chains rows into a singly linked list through
 * next, with each node optionally owning a list of sections in aAcuPathEachSection. The loaders
 * run a SELECT, fill the calling instance from the first row, append a new node for each further
 * row, then descend into sections while the level limit allows. The writers walk the same chain
 * and push every node through a stored procedure. They store the returned key in IDX and hand that
 * key to the node's sections as their parent before saving them. The XML, text, HTML and tag-text
 * serializers also follow next and recurse into sections, so each one renders a whole tree rather
 * than a single row. Defaults for owner, privileges, currency and status come from the global
 * MDGVar settings at construction or Init.
 */
namespace Com.Torvilio.Acupuncture {
using System;
using System.Text;
using System.Data ;
using System.Data.SqlClient ;
using System.Collections;
using Com.Torvilio.MDGlobal ;
using Com.Torvilio.XHelper ;
using System.Collections.Generic ;

/// <summary>
/// Each instance is both a record and a list node: the instance a caller holds is the head, and
/// every method that walks next treats all nodes reachable from it as one batch.
/// </summary>
[Serializable]
public class ACAcuPathEachChapter
{
     /// <summary>
     /// Row key. A value of 0 or below means the row is not stored yet, so EditDB treats it as an
     /// insert, and ToString, ToHTML and ToTagString return an empty string for it.
     /// </summary>
     public int IDX;
     public int XSource_IDX;
     /// <summary>
     /// Key of the owning record. AddDB and EditDB overwrite it on every node with the head's
     /// value, and both set the sections' copy of it from this node's new key.
     /// </summary>
     public int XParent_IDX;
     /// <summary>
     /// XParent_TBL and XParent_OBJ are saved as empty strings rather than NULL, because AddDB and
     /// EditDB replace null or empty values with "" before binding.
     /// </summary>
     public string XParent_TBL;
     public string XParent_OBJ;
     /// <summary>
     /// Nullable times: a missing value is bound as DBNull when saving and is left out of the XML
     /// and text output.
     /// </summary>
     public Nullable<DateTime> XCreateTime;
     public Nullable<DateTime> XTime;
     public string XOwner;
     public int XReadPrvg;
     public int XWritePrvg;
     public int XCurrent;
     /// <summary>
     /// Status code. The header-only loaders add RecordStatusEnum.HeaderOnly to the stored value,
     /// so a node read through GetDBHeadbySql carries a different status in memory from one read in
     /// full.
     /// </summary>
     public int XStatus;
     /// <summary>
     /// Of the content fields, only PathEachChapterName is read by the header loaders;
     /// PathEachChapter, the content and the two file fields are filled only by the full loaders.
     /// </summary>
     public string PathEachChapter;
     public string PathEachChapterName;
     /// <summary>
     /// Bound as NText when saving, and the only field that ResetLink rewrites.
     /// </summary>
     public string PathEachChapterContent;
     public string PathEachChapterPictureFile;
     public string PathEachChapterVideoFile;

     /// <summary>
     /// Head of this chapter's section list. The loaders fill it when the level limit allows, and
     /// it is saved, deleted, copied and printed along with the chapter.
     /// </summary>
     public ACAcuPathEachSection aAcuPathEachSection;

     /// <summary>
     /// Next chapter in the same batch; null marks the tail.
     /// </summary>
     public ACAcuPathEachChapter next;

    /// <summary>
    /// Walks every chapter from this one to the tail. For each one it runs Helper.RemoveLink and
    /// then Helper.SetLink with aList on PathEachChapterContent, passed by reference, and then asks
    /// the chapter's sections to do the same. The content therefore reaches SetLink only after
    /// RemoveLink has processed it.
    /// </summary>
    public void ResetLink(List<SubjectXX> aList)
    {
        for (var p = this; p != null; p = p.next)
        {
            Helper.RemoveLink(ref p.PathEachChapterContent);
            Helper.SetLink( ref p.PathEachChapterContent, aList);

            if (p.aAcuPathEachSection != null)
                p.aAcuPathEachSection.ResetLink(aList);
        }
    }
     /// <summary>
     /// Stamps a new record with the current local time as both creation and change time. It also
     /// sets the current user as owner, the global read and write privileges, the current-version
     /// marker and the active status.
     /// </summary>
     public ACAcuPathEachChapter()
     {
        XCreateTime = DateTime.Now ;
        XTime = DateTime.Now ;
        XOwner = MDGVar.CurrentUserID ;
        XReadPrvg = MDGVar.ReadPrivilege ;
        XWritePrvg = MDGVar.WritePrivilege ;
        XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current ;
        XStatus = (int)MDGlobal.RecordStatusEnum.Actived ;
     }

     /// <summary>
     /// Repeats the constructor's stamping on an existing instance and leaves IDX, the parent keys,
     /// the content fields, the sections and next as they are.
     /// </summary>
     public void Init()
     {
        XCreateTime = DateTime.Now ;
        XTime = DateTime.Now ;
        XOwner = MDGVar.CurrentUserID ;
        XReadPrvg = MDGVar.ReadPrivilege ;
        XWritePrvg = MDGVar.WritePrivilege ;
        XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current ;
        XStatus = (int)MDGlobal.RecordStatusEnum.Actived ;
     }

     /// <summary>
     /// Builds XML text by concatenation. An iOne of 0 emits this node and then every following
     /// node through next; any other value emits this node only. A non-empty sTag wraps the whole
     /// output once, because the call for next passes an empty tag and runs before the closing tag
     /// is written. An iHead above 0 adds the bookkeeping attributes.
     /// </summary>
     public string ToXML(int iOne, String sTag,int iHead)
     {
         String sXML = "";
         if (sTag != "" && sTag != null)
         {
             sXML += "<" + sTag + "> ";
         }
         sXML += "<ACAcuPathEachChapter> ";
         sXML += "<ACAcuPathEachChaptertop ";
         // IDX is always written, whatever iHead says.
         sXML += "IDX='" + IDX.ToString() + "' ";

         if (iHead > 0)
         {
             sXML += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
             sXML += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
             sXML += "XParent_TBL='" + XParent_TBL + "' ";
             sXML += "XParent_OBJ='" + XParent_OBJ + "' ";
             // On a Nullable<DateTime>, != null is a HasValue test, so a missing time drops the
             // attribute instead of writing an empty one.
             if (XCreateTime != null) sXML += "XCreateTime='" + XCreateTime.ToString() + "' ";
             if (XTime != null) sXML += "XTime='" + XTime.ToString() + "' ";
             if (XOwner != null) sXML += "XOwner='" + XOwner + "' ";
             sXML += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
             sXML += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
             sXML += "XCurrent='" + XCurrent.ToString() + "' ";
             sXML += "XStatus='" + XStatus.ToString() + "' ";
         }
         // Content attributes go through SecurityElement.Escape, which turns characters such as <,
         // & and ' into entities so the single-quoted attribute stays well formed. Null fields are
         // left out.
         if (PathEachChapter != null) sXML += "PathEachChapter='" + System.Security.SecurityElement.Escape(PathEachChapter) + "' ";
         if (PathEachChapterName != null) sXML += "PathEachChapterName='" + System.Security.SecurityElement.Escape(PathEachChapterName) + "' ";
         if (PathEachChapterContent != null) sXML += "PathEachChapterContent='" + System.Security.SecurityElement.Escape(PathEachChapterContent) + "' ";
         if (PathEachChapterPictureFile != null) sXML += "PathEachChapterPictureFile='" + System.Security.SecurityElement.Escape(PathEachChapterPictureFile) + "' ";
         if (PathEachChapterVideoFile != null) sXML += "PathEachChapterVideoFile='" + System.Security.SecurityElement.Escape(PathEachChapterVideoFile) + "' ";
         // The chapter's own element closes itself; the sections follow it inside
         // ACAcuPathEachChapter under the tag AcuPathEachSectionList.
         sXML += "/>";
         if (aAcuPathEachSection != null)
             sXML += aAcuPathEachSection.ToXML(iOne,"AcuPathEachSectionList",iHead);
         sXML += "</ACAcuPathEachChapter> ";
         // Example: a chain of three chapters with iOne 0 and sTag "List" gives one <List>, three
         // ACAcuPathEachChapter elements and one </List>. With iOne 1, only the first chapter
         // appears.
         if (iOne == 0 && next != null) sXML += " " + next.ToXML(iOne, "", iHead);

         if (sTag != "" && sTag != null)
         {
             sXML += "</" + sTag + "> ";
         }
         return sXML;
     }

     /// <summary>
     /// Inserts every chapter from this one to the tail through the AcuPathEachChapterAdd
     /// procedure, using one connection per chapter, and stores each return value as that chapter's
     /// IDX. fCheckName is not used for the chapters themselves; it is only passed on to the
     /// sections.
     /// </summary>
     public int AddDB(String connStr,bool fChild,bool fCheckName)
     {
         int iRet = 0;
         int fRet = 0;
         string myQuery = "";
         ACAcuPathEachChapter p = this;
         // The head's parent key is captured once and applied to every node, so all chapters in
         // the batch are stored under the same parent whatever their own XParent_IDX held.
         int iPar = this.XParent_IDX;

         while (p != null)
         {
             p.XParent_IDX = iPar;
             // Each node gets its own connection and command; only iPar and fRet carry over
             // between passes.
             SqlConnection myConnection = new SqlConnection(connStr);
             SqlCommand myCommand = new SqlCommand("AcuPathEachChapterAdd", myConnection);
             myCommand.CommandType = CommandType.StoredProcedure;
             SqlParameter paramRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
             paramRet.Direction = ParameterDirection.ReturnValue;
             myCommand.Parameters.Add(paramRet);
             // Null and empty parent table and object names become "", so these two parameters are
             // never sent as DBNull even though the binding below allows it.
             if (string.IsNullOrEmpty(p.XParent_TBL)) p.XParent_TBL = "";
             if (string.IsNullOrEmpty(p.XParent_OBJ)) p.XParent_OBJ = "";
             SqlParameter parampXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
             parampXSource_IDX.Value = p.XSource_IDX;
             myCommand.Parameters.Add(parampXSource_IDX);
             SqlParameter parampXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
             parampXParent_IDX.Value = p.XParent_IDX;
             myCommand.Parameters.Add(parampXParent_IDX);
             SqlParameter parampXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
             if (p.XParent_TBL == null)
                 parampXParent_TBL.Value = DBNull.Value;
             else
                 parampXParent_TBL.Value = p.XParent_TBL;
             myCommand.Parameters.Add(parampXParent_TBL);
             SqlParameter parampXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
             if (p.XParent_OBJ == null)
                 parampXParent_OBJ.Value = DBNull.Value;
             else
                 parampXParent_OBJ.Value = p.XParent_OBJ;
             myCommand.Parameters.Add(parampXParent_OBJ);
             // A missing time is sent as DBNull; a present one is sent as the Nullable value
             // itself.
             SqlParameter parampXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
             if (! p.XCreateTime.HasValue)
                 parampXCreateTime.Value = DBNull.Value;
             else
                 parampXCreateTime.Value = p.XCreateTime;
             myCommand.Parameters.Add(parampXCreateTime);
             SqlParameter parampXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
             if (! p.XTime.HasValue)
                 parampXTime.Value = DBNull.Value;
             else
                 parampXTime.Value = p.XTime;
             myCommand.Parameters.Add(parampXTime);
             SqlParameter parampXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
             if (p.XOwner == null)
                 parampXOwner.Value = DBNull.Value;
             else
                 parampXOwner.Value = p.XOwner;
             myCommand.Parameters.Add(parampXOwner);
             SqlParameter parampXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
             parampXReadPrvg.Value = p.XReadPrvg;
             myCommand.Parameters.Add(parampXReadPrvg);
             SqlParameter parampXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
             parampXWritePrvg.Value = p.XWritePrvg;
             myCommand.Parameters.Add(parampXWritePrvg);
             SqlParameter parampXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
             parampXCurrent.Value = p.XCurrent;
             myCommand.Parameters.Add(parampXCurrent);
             SqlParameter parampXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
             parampXStatus.Value = p.XStatus;
             myCommand.Parameters.Add(parampXStatus);
             SqlParameter parampPathEachChapter = new SqlParameter("@PathEachChapter", SqlDbType.NVarChar, 32);
             if (p.PathEachChapter == null)
                 parampPathEachChapter.Value = DBNull.Value;
             else
                 parampPathEachChapter.Value = p.PathEachChapter;
             myCommand.Parameters.Add(parampPathEachChapter);
             SqlParameter parampPathEachChapterName = new SqlParameter("@PathEachChapterName", SqlDbType.NVarChar, 128);
             if (p.PathEachChapterName == null)
                 parampPathEachChapterName.Value = DBNull.Value;
             else
                 parampPathEachChapterName.Value = p.PathEachChapterName;
             myCommand.Parameters.Add(parampPathEachChapterName);
             SqlParameter parampPathEachChapterContent = new SqlParameter("@PathEachChapterContent", SqlDbType.NText);
             if (p.PathEachChapterContent == null)
                 parampPathEachChapterContent.Value = DBNull.Value;
             else
                 parampPathEachChapterContent.Value = p.PathEachChapterContent;
             myCommand.Parameters.Add(parampPathEachChapterContent);
             SqlParameter parampPathEachChapterPictureFile = new SqlParameter("@PathEachChapterPictureFile", SqlDbType.NVarChar, 1024);
             if (p.PathEachChapterPictureFile == null)
                 parampPathEachChapterPictureFile.Value = DBNull.Value;
             else
                 parampPathEachChapterPictureFile.Value = p.PathEachChapterPictureFile;
             myCommand.Parameters.Add(parampPathEachChapterPictureFile);
             SqlParameter parampPathEachChapterVideoFile = new SqlParameter("@PathEachChapterVideoFile", SqlDbType.NVarChar, 1024);
             if (p.PathEachChapterVideoFile == null)
                 parampPathEachChapterVideoFile.Value = DBNull.Value;
             else
                 parampPathEachChapterVideoFile.Value = p.PathEachChapterVideoFile;
             myCommand.Parameters.Add(parampPathEachChapterVideoFile);
             myConnection.Open();
             myCommand.ExecuteNonQuery();
             myConnection.Close();
             // The return parameter is read once the command has completed, and its value becomes
             // this node's key.
             iRet = Convert.ToInt32(paramRet.Value);
             p.IDX = iRet;

             // With fChild, the new key becomes the sections' parent key and the sections are
             // saved through EditDB rather than an add call, so the fCheckName choice reaches them
             // too.
             if (fChild)
             {
                 if (p.aAcuPathEachSection != null)
                 {
                     p.aAcuPathEachSection.XParent_IDX = iRet;
                     p.aAcuPathEachSection.EditDB(connStr, fChild, fCheckName);
                 }
             }

             // fRet keeps the first positive key seen; a result of 0 or below is overwritten by
             // the next one. Example: returns of 0, 57 and 58 give 57, and if no return is
             // positive the last one is returned.
             if (!(fRet > 0)) fRet = iRet;
             p = p.next;
         }
        return fRet;
     }

     /// <summary>
     /// Asks the AcuPathEachChapterCopy procedure to copy the row with key iIDX, passing the wanted
     /// XCurrent and XStatus, and returns the procedure's return value. It works only on its
     /// arguments: this instance and its chain are neither read nor changed. A key of 0 or below
     /// returns 0 without touching the database.
     /// </summary>
     public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus)
     {
         if (!(iIDX > 0)) return 0;
         SqlConnection conn = new SqlConnection(connStr);
         SqlCommand cmd = new SqlCommand("AcuPathEachChapterCopy", conn);
         cmd.CommandType = CommandType.StoredProcedure;
         SqlParameter paramRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
         paramRet.Direction = ParameterDirection.ReturnValue;
         cmd.Parameters.Add(paramRet);
         SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
         paramIDX.Value = iIDX;
         cmd.Parameters.Add(paramIDX);
         SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
         paramXCurrent.Value = iCurrent;
         cmd.Parameters.Add(paramXCurrent);
         SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
         paramXStatus.Value = iStatus;
         cmd.Parameters.Add(paramXStatus);
         conn.Open();
         cmd.ExecuteNonQuery();
         Int32 iret = Convert.ToInt32(paramRet.Value);
         conn.Close();
         return iret;
     }
     /// <summary>
     /// Looks for a current row with the same name and source as ap by loading matches into a
     /// throwaway instance; the search is narrowed to ap's parent when that key is above 0. Returns
     /// the key of the first row read, or -1 when none matches. The load has no level limit, so the
     /// match's sections are read as well.
     /// </summary>
     public int CheckNameDB(String connStr, ACAcuPathEachChapter ap)
     {
         ACAcuPathEachChapter a = new ACAcuPathEachChapter();
         a.FindByPathEachChapterName(connStr, ap.PathEachChapterName, ap.XSource_IDX,ap.XParent_IDX);
         if (a.IDX > 0) return a.IDX;
         return -1;
     }
     public int EditDB(String connStr,bool fChild,bool fCheckName)
     {
         ACAcuPathEachChapter p = this;
         int iRet = 0;
         int fRet = 0;
         string myQuery = "";
         int iPar = this.XParent_IDX;
         while (p != null)
         {
             p.XParent_IDX = iPar;
             // With fCheckName, the current IDX is discarded and replaced by the key of a stored
             // row with the same name, source and parent, or by -1 when there is none; -1 routes
             // the node to the add procedure. Example: a node with IDX 0 whose name already exists
             // as row 40 under the same parent becomes an edit of row 40.
             if (fCheckName) p.IDX = CheckNameDB(connStr,p);

             SqlConnection myConnection = new SqlConnection(connStr);
             SqlConnection myConnection2 = new SqlConnection(connStr);
             myQuery = "AcuPathEachChapterAdd";
             // myQuery is reassigned on each pass, so after the loop it holds the procedure used
             // for the last node.
             if (p.IDX > 0) myQuery = "AcuPathEachChapterEdit";
             SqlCommand myCommand = new SqlCommand(myQuery, myConnection2);
             myCommand.CommandType = CommandType.StoredProcedure;

             SqlParameter paramRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
             paramRet.Direction = ParameterDirection.ReturnValue;
             myCommand.Parameters.Add(paramRet);
             if (string.IsNullOrEmpty(p.XParent_TBL)) p.XParent_TBL = "";
             if (string.IsNullOrEmpty(p.XParent_OBJ)) p.XParent_OBJ = "";
             SqlParameter parampXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
             parampXSource_IDX.Value = p.XSource_IDX;
             myCommand.Parameters.Add(parampXSource_IDX);
             SqlParameter parampXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
             parampXParent_IDX.Value = p.XParent_IDX;
             myCommand.Parameters.Add(parampXParent_IDX);
             SqlParameter parampXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
             if (p.XParent_TBL == null)
                 parampXParent_TBL.Value = DBNull.Value;
             else
                 parampXParent_TBL.Value = p.XParent_TBL;
             myCommand.Parameters.Add(parampXParent_TBL);
             SqlParameter parampXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
             if (p.XParent_OBJ == null)
                 parampXParent_OBJ.Value = DBNull.Value;
             else
                 parampXParent_OBJ.Value = p.XParent_OBJ;
             myCommand.Parameters.Add(parampXParent_OBJ);
             SqlParameter parampXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
             if (! p.XCreateTime.HasValue)
                 parampXCreateTime.Value = DBNull.Value;
             else
                 parampXCreateTime.Value = p.XCreateTime;
             myCommand.Parameters.Add(parampXCreateTime);
             SqlParameter parampXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
             if (! p.XTime.HasValue)
                 parampXTime.Value = DBNull.Value;
             else
                 parampXTime.Value = p.XTime;
             myCommand.Parameters.Add(parampXTime);
             SqlParameter parampXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
             if (p.XOwner == null)
                 parampXOwner.Value = DBNull.Value;
             else
                 parampXOwner.Value = p.XOwner;
             myCommand.Parameters.Add(parampXOwner);
             SqlParameter parampXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
             parampXReadPrvg.Value = p.XReadPrvg;
             myCommand.Parameters.Add(parampXReadPrvg);
             SqlParameter parampXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
             parampXWritePrvg.Value = p.XWritePrvg;
             myCommand.Parameters.Add(parampXWritePrvg);
             SqlParameter parampXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
             parampXCurrent.Value = p.XCurrent;
             myCommand.Parameters.Add(parampXCurrent);
             SqlParameter parampXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
             parampXStatus.Value = p.XStatus;
             myCommand.Parameters.Add(parampXStatus);
             SqlParameter parampPathEachChapter = new SqlParameter("@PathEachChapter", SqlDbType.NVarChar, 32);
             if (p.PathEachChapter == null)
                 parampPathEachChapter.Value = DBNull.Value;
             else
                 parampPathEachChapter.Value = p.PathEachChapter;
             myCommand.Parameters.Add(parampPathEachChapter);
             SqlParameter parampPathEachChapterName = new SqlParameter("@PathEachChapterName", SqlDbType.NVarChar, 128);
             if (p.PathEachChapterName == null)
                 parampPathEachChapterName.Value = DBNull.Value;
             else
                 parampPathEachChapterName.Value = p.PathEachChapterName;
             myCommand.Parameters.Add(parampPathEachChapterName);
             SqlParameter parampPathEachChapterContent = new SqlParameter("@PathEachChapterContent", SqlDbType.NText);
             if (p.PathEachChapterContent == null)
                 parampPathEachChapterContent.Value = DBNull.Value;
             else
                 parampPathEachChapterContent.Value = p.PathEachChapterContent;
             myCommand.Parameters.Add(parampPathEachChapterContent);
             SqlParameter parampPathEachChapterPictureFile = new SqlParameter("@PathEachChapterPictureFile", SqlDbType.NVarChar, 1024);
             if (p.PathEachChapterPictureFile == null)
                 parampPathEachChapterPictureFile.Value = DBNull.Value;
             else
                 parampPathEachChapterPictureFile.Value = p.PathEachChapterPictureFile;
             myCommand.Parameters.Add(parampPathEachChapterPictureFile);
             SqlParameter parampPathEachChapterVideoFile = new SqlParameter("@PathEachChapterVideoFile", SqlDbType.NVarChar, 1024);
             if (p.PathEachChapterVideoFile == null)
                 parampPathEachChapterVideoFile.Value = DBNull.Value;
             else
                 parampPathEachChapterVideoFile.Value = p.PathEachChapterVideoFile;
             myCommand.Parameters.Add(parampPathEachChapterVideoFile);
             // @IDX is added only for the edit procedure; the add procedure receives the same
             // parameters without it.
             if (p.IDX > 0)
             {
                 SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                 paramIDX.Value = p.IDX;
                 myCommand.Parameters.Add(paramIDX);
             }

             myConnection2.Open();
             myCommand.ExecuteNonQuery();
             myConnection2.Close();
             iRet = Convert.ToInt32(paramRet.Value);
             if (fChild)
             {
                 if (p.aAcuPathEachSection != null)
                 {
                     p.aAcuPathEachSection.XParent_IDX = iRet;
                     p.aAcuPathEachSection.EditDB(connStr, fChild, fCheckName);
                 }
             }

             if (!(fRet > 0)) fRet = iRet;
             // IDX is assigned after the sections are saved, but the sections have already
             // received the same value through iRet.
             p.IDX = iRet;
             p = p.next;
         }
         // Writes the last procedure name, the head chapter's name and the returned key to the
         // console. The name is always the head's, even when the batch holds several chapters.
         Console.WriteLine( "ACAcuPathEachChapter {0} {1}  => {2}", myQuery , PathEachChapterName , fRet);
         return fRet;
     }
     /// <summary>
     /// Deletes chapters from this one to the tail through AcuPathEachChapterDelete. With fChild,
     /// each chapter's sections are deleted before the chapter's own row. Returns 1 when the walk
     /// reaches the end.
     /// </summary>
     public int DeleteDB(String connStr, bool fChild)
     {
         for (ACAcuPathEachChapter p = this; p != null; p = p.next)
         {
             if (fChild)
             {
                 if (p.aAcuPathEachSection != null)
                 {
                     p.aAcuPathEachSection.DeleteDB(connStr, fChild);
                 }
             }
             // A node with no positive key ends the whole walk with 0. Its sections have already
             // been handled by then, and the nodes after it are not visited. Example: keys 5, 0, 9
             // delete row 5, handle the second node's sections, and leave row 9.
             if (!(p.IDX > 0)) return 0;
             SqlConnection conn = new SqlConnection(connStr);
             SqlCommand cmd = new SqlCommand("AcuPathEachChapterDelete", conn);
             cmd.CommandType = CommandType.StoredProcedure;
             SqlParameter paramRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
             paramRet.Direction = ParameterDirection.ReturnValue;
             cmd.Parameters.Add(paramRet);
             SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
             paramIDX.Value = p.IDX;
             cmd.Parameters.Add(paramIDX);
             conn.Open();
             cmd.ExecuteNonQuery();
             conn.Close();
         }
         return 1;
     }
     /// <summary>
     /// Builds a short label from the key followed by the code and the name of the current row with
     /// that key. Each part is prefixed by " : " and left out when NULL. Example: key 12 with code
     /// A1 and name Intro gives "12 : A1 : Intro"; with no current row the result is just "12".
     /// This instance is not changed.
     /// </summary>
     public string GetDisplayStr(String connStr, int iID)
     {
         string strRet = iID.ToString() ?? "";

         // The key is an int, so it can only add digits to the SQL text.
         String myQuery = "SELECT PathEachChapter,PathEachChapterName FROM AcuPathEachChapter WHERE XCurrent=1 AND IDX=" + iID.ToString();
         SqlConnection myConnection = new SqlConnection(connStr);
         SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
         myConnection.Open();
         SqlDataReader myReader = myCommand.ExecuteReader();
         while (myReader.Read())
         {
             if (!myReader.IsDBNull(0)) strRet += " : " + myReader.GetString(0);
             if (!myReader.IsDBNull(1)) strRet += " : " + myReader.GetString(1);
         }
         myReader.Close();
         myConnection.Close();
         return strRet;
     }

     /// <summary>
     /// Loads the row with key iID into this instance, plus its sections under the level rule of
     /// GetDBbySql, without filtering on XCurrent. It returns 1 whether or not a row was found.
     /// </summary>
     public int GetDB(String connStr, int iID, int cLevel, int maxLevel)
     {
         string myQuery = "SELECT * FROM AcuPathEachChapter WHERE IDX=" + iID.ToString();
         GetDBbySql(connStr, myQuery, cLevel, maxLevel);
         return 1;
     }
     /// <summary>
     /// Loads the row with key iID together with every other row that has the same XParent_IDX, so
     /// the resulting chain holds the row and its siblings. Neither half of the query filters on
     /// XCurrent.
     /// </summary>
     public int GetDBx(String connStr, int iID, int cLevel, int maxLevel)
     {
         string myQuery = "SELECT * FROM AcuPathEachChapter WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM AcuPathEachChapter WHERE XPARENT_IDX IN " +
             " (SELECT XPARENT_IDX FROM AcuPathEachChapter WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
         GetDBbySql(connStr, myQuery, cLevel, maxLevel);
         return 1;
     }
     /// <summary>
     /// Loads all current rows (XCurrent = 1) under parent iPar as a chain that starts at this
     /// instance. GetDBbySql calls the sections' method of the same name in the same way.
     /// </summary>
     public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
     {
         string myQuery = "SELECT * from AcuPathEachChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
         GetDBbySql(connStr, myQuery, cLevel, maxLevel);
         return 1;
     }
     /// <summary>
     /// Runs myQuery and maps each row by column position 0 to 16, so the query must return the
     /// table's full column set in table order, as SELECT * does. The first row fills this
     /// instance, and each later row fills a new node linked from the previous one. With no rows,
     /// nothing is changed; the method always returns 1.
     /// </summary>
     public int GetDBbySql(String connStr, string myQuery, int cLevel, int maxLevel)
     {
         ACAcuPathEachChapter p;
         ACAcuPathEachChapter last = null;
         SqlConnection myConnection = new SqlConnection(connStr);
         SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
         myConnection.Open();
         SqlDataReader myReader = myCommand.ExecuteReader();
         int iNum = 0;
         while (myReader.Read())
         {
             // Reusing this instance for the first row lets the caller keep its reference as the
             // list head.
             if (iNum == 0) p = this;
             else p = new ACAcuPathEachChapter();

             iNum++;
             // next is assigned only when another row follows, so the final node keeps whatever
             // next it already had.
             if (last != null) last.next = p;
             if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
             if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
             if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
             if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
             if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
             if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
             if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
             if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
             if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
             if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
             if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
             if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11);
             if (!myReader.IsDBNull(12)) p.PathEachChapter = myReader.GetString(12);
             if (!myReader.IsDBNull(13)) p.PathEachChapterName = myReader.GetString(13);
             if (!myReader.IsDBNull(14)) p.PathEachChapterContent = myReader.GetString(14);
             if (!myReader.IsDBNull(15)) p.PathEachChapterPictureFile = myReader.GetString(15);
             if (!myReader.IsDBNull(16)) p.PathEachChapterVideoFile = myReader.GetString(16);
             // Level rule: a negative maxLevel means no limit; otherwise sections load only when
             // cLevel + 1 is below maxLevel. Example: cLevel 0 with maxLevel 1 loads chapters
             // only, while maxLevel 2 also loads their sections at level 1.
             if (maxLevel < 0 || ((cLevel + 1) < maxLevel))
             {
                 p.aAcuPathEachSection = new ACAcuPathEachSection();
                 // Sections are queried once per chapter row, while this reader is still open.
                 p.aAcuPathEachSection.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
             }
             last = p;
         }
         myReader.Close();
         myConnection.Close();
         return 1;
     }

    /// <summary>
    /// Returns the 13 header columns, qualified with the table name, in the exact order
    /// GetDBHeadbySql reads them. The code, content and file columns are not included.
    /// </summary>
    public string GetDBHeadFields()
    {
        return "AcuPathEachChapter.IDX,AcuPathEachChapter.XSource_IDX,AcuPathEachChapter.XParent_IDX,AcuPathEachChapter.XParent_TBL,AcuPathEachChapter.XParent_OBJ,AcuPathEachChapter.XCreateTime,AcuPathEachChapter.XTime,AcuPathEachChapter.XOwner,AcuPathEachChapter.XReadPrvg,AcuPathEachChapter.XWritePrvg,AcuPathEachChapter.XCurrent,AcuPathEachChapter.XStatus,AcuPathEachChapter.PathEachChapterName";
    }

    /// <summary>
    /// Header-only counterpart of GetDB: loads the row with key iID using the 13 header columns and
    /// no XCurrent filter.
    /// </summary>
    public int GetDBHead(String connStr, int iID, int cLevel, int maxLevel)
     {
         string myQuery = "SELECT AcuPathEachChapter.IDX,AcuPathEachChapter.XSource_IDX,AcuPathEachChapter.XParent_IDX,AcuPathEachChapter.XParent_TBL,AcuPathEachChapter.XParent_OBJ,AcuPathEachChapter.XCreateTime,AcuPathEachChapter.XTime,AcuPathEachChapter.XOwner,AcuPathEachChapter.XReadPrvg,AcuPathEachChapter.XWritePrvg,AcuPathEachChapter.XCurrent,AcuPathEachChapter.XStatus,AcuPathEachChapter.PathEachChapterName FROM AcuPathEachChapter WHERE IDX=" + iID.ToString();
         GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
         return 1;
     }
     /// <summary>
     /// Header-only counterpart of GetDBbyPar, also limited to current rows.
     /// </summary>
     public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel)
     { 
         string myQuery = "SELECT AcuPathEachChapter.IDX,AcuPathEachChapter.XSource_IDX,AcuPathEachChapter.XParent_IDX,AcuPathEachChapter.XParent_TBL,AcuPathEachChapter.XParent_OBJ,AcuPathEachChapter.XCreateTime,AcuPathEachChapter.XTime,AcuPathEachChapter.XOwner,AcuPathEachChapter.XReadPrvg,AcuPathEachChapter.XWritePrvg,AcuPathEachChapter.XCurrent,AcuPathEachChapter.XStatus,AcuPathEachChapter.PathEachChapterName from AcuPathEachChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
         GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
         return 1;
     }
     /// <summary>
     /// sFilter is appended as given after the table name and must bring its own WHERE, since the
     /// code only adds " AND AcuPathEachChapter.XCurrent = 1" after it. Example: "WHERE
     /// XSource_IDX=3" gives "... from AcuPathEachChapter WHERE XSource_IDX=3 AND
     /// AcuPathEachChapter.XCurrent = 1". A null or empty filter leaves only the XCurrent
     /// condition.
     /// </summary>
     public int GetDBHeadbyFilter(String connStr, string sFilter, int cLevel, int maxLevel)
     {
         string myQuery = "SELECT AcuPathEachChapter.IDX,AcuPathEachChapter.XSource_IDX,AcuPathEachChapter.XParent_IDX,AcuPathEachChapter.XParent_TBL,AcuPathEachChapter.XParent_OBJ,AcuPathEachChapter.XCreateTime,AcuPathEachChapter.XTime,AcuPathEachChapter.XOwner,AcuPathEachChapter.XReadPrvg,AcuPathEachChapter.XWritePrvg,AcuPathEachChapter.XCurrent,AcuPathEachChapter.XStatus,AcuPathEachChapter.PathEachChapterName from AcuPathEachChapter ";
         if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuPathEachChapter.XCurrent = 1";
         else myQuery += " WHERE AcuPathEachChapter.XCurrent = 1";
         GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
         return 1;
     }
     /// <summary>
     /// Same as GetDBHeadbyFilter, with an optional DISTINCT and, when nMax is above 0, a TOP
     /// clause. Example: IsDistinct true and nMax 10 give "SELECT  DISTINCT TOP 10
     /// AcuPathEachChapter.IDX,...". An nMax of 0 or below returns all matches.
     /// </summary>
     public int GetDBHeadbyFilterX(String connStr, string sFilter, bool IsDistinct,int nMax, int cLevel, int maxLevel)
     {
        string myQuery = "SELECT ";
        if (IsDistinct) myQuery += " DISTINCT";
        if (nMax > 0) myQuery += " TOP " + nMax.ToString();
        myQuery += " AcuPathEachChapter.IDX,AcuPathEachChapter.XSource_IDX,AcuPathEachChapter.XParent_IDX,AcuPathEachChapter.XParent_TBL,AcuPathEachChapter.XParent_OBJ,AcuPathEachChapter.XCreateTime,AcuPathEachChapter.XTime,AcuPathEachChapter.XOwner,AcuPathEachChapter.XReadPrvg,AcuPathEachChapter.XWritePrvg,AcuPathEachChapter.XCurrent,AcuPathEachChapter.XStatus,AcuPathEachChapter.PathEachChapterName from AcuPathEachChapter ";
         if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuPathEachChapter.XCurrent = 1";
         else myQuery += " WHERE AcuPathEachChapter.XCurrent = 1";
         GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
         return 1;
     }
     /// <summary>
     /// Replaces every $HEADFIELDS placeholder in sQuery with the header column list. The caller
     /// supplies its own FROM, joins and conditions, while the select list still matches the
     /// positions GetDBHeadbySql reads.
     /// </summary>
     public int GetDBHeadbySqlX( String connStr, string sQuery, int cLevel, int maxLevel)
     {
         string myQuery = sQuery.Replace("$HEADFIELDS", "AcuPathEachChapter.IDX,AcuPathEachChapter.XSource_IDX,AcuPathEachChapter.XParent_IDX,AcuPathEachChapter.XParent_TBL,AcuPathEachChapter.XParent_OBJ,AcuPathEachChapter.XCreateTime,AcuPathEachChapter.XTime,AcuPathEachChapter.XOwner,AcuPathEachChapter.XReadPrvg,AcuPathEachChapter.XWritePrvg,AcuPathEachChapter.XCurrent,AcuPathEachChapter.XStatus,AcuPathEachChapter.PathEachChapterName");
         GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
         return 1;
     }
     /// <summary>
     /// Uses the same chaining and level rule as GetDBbySql but reads only columns 0 to 12, where
     /// column 12 is PathEachChapterName, and loads sections through their header loader. On a
     /// reused head, the code, content and file fields keep their old values; new nodes leave them
     /// null.
     /// </summary>
     public int GetDBHeadbySql(String connStr, string myQuery, int cLevel, int maxLevel)
     {
         ACAcuPathEachChapter p;
         ACAcuPathEachChapter last = null;
         SqlConnection myConnection = new SqlConnection(connStr);
         SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
         myConnection.Open();
         SqlDataReader myReader = myCommand.ExecuteReader();
         int iNum = 0;
         while (myReader.Read())
         {
             if (iNum == 0) p = this;
             else p = new ACAcuPathEachChapter();

             iNum++;
             if (last != null) last.next = p;
             if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
             if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
             if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
             if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
             if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
             if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
             if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
             if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
             if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
             if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
             if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
             // Adding HeaderOnly to the stored status marks, in memory only, that this node came
             // from a header read; the database row is not changed.
             if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11)+(int)MDGlobal.RecordStatusEnum.HeaderOnly;
             if (!myReader.IsDBNull(12)) p.PathEachChapterName = myReader.GetString(12);
             if (maxLevel < 0 || ((cLevel + 1) < maxLevel))
             {
                 p.aAcuPathEachSection = new ACAcuPathEachSection();
                 p.aAcuPathEachSection.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
             }
             last = p;
         }
         myReader.Close();
         myConnection.Close();
         return 1;
     }
      /// <summary>
      /// Overload that also adds every node, the head included, to aList in row order, giving
      /// indexed access alongside the linked chain. aList must not be null when the query returns
      /// rows.
      /// </summary>
      public int GetDBHeadbySql(String connStr, string myQuery, System.Collections.ArrayList aList,int cLevel, int maxLevel)
     {
         ACAcuPathEachChapter p;
         ACAcuPathEachChapter last = null;
         SqlConnection myConnection = new SqlConnection(connStr);
         SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
         myConnection.Open();
         SqlDataReader myReader = myCommand.ExecuteReader();
         int iNum = 0;
         while (myReader.Read())
         {
             if (iNum == 0) p = this;
             else p = new ACAcuPathEachChapter();

             iNum++;
             if (last != null) last.next = p;
             if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
             if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
             if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
             if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
             if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
             if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
             if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
             if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
             if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
             if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
             if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
             if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11)+(int)MDGlobal.RecordStatusEnum.HeaderOnly;
             if (!myReader.IsDBNull(12)) p.PathEachChapterName = myReader.GetString(12);

             if (maxLevel < 0 || ((cLevel + 1) < maxLevel))
             {
                 p.aAcuPathEachSection = new ACAcuPathEachSection();
                 p.aAcuPathEachSection.GetDBHeadbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
             }
             aList.Add(p);
             last = p;
         }
         myReader.Close();
         myConnection.Close();
         return 1;
     }
     /// <summary>
     /// Full-column counterpart of the ArrayList overload above: same mapping and level rule as
     /// GetDBbySql, with each node also added to aList in row order.
     /// </summary>
     public int GetDBbySql(String connStr, string myQuery, System.Collections.ArrayList aList,int cLevel, int maxLevel)
     {
         ACAcuPathEachChapter p;
         ACAcuPathEachChapter last = null;
         SqlConnection myConnection = new SqlConnection(connStr);
         SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
         myConnection.Open();
         SqlDataReader myReader = myCommand.ExecuteReader();
         int iNum = 0;
         while (myReader.Read())
         {
             if (iNum == 0) p = this;
             else p = new ACAcuPathEachChapter();

             iNum++;
             if (last != null) last.next = p;
             if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
             if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
             if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
             if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
             if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
             if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
             if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
             if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
             if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
             if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
             if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
             if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11);
             if (!myReader.IsDBNull(12)) p.PathEachChapter = myReader.GetString(12);
             if (!myReader.IsDBNull(13)) p.PathEachChapterName = myReader.GetString(13);
             if (!myReader.IsDBNull(14)) p.PathEachChapterContent = myReader.GetString(14);
             if (!myReader.IsDBNull(15)) p.PathEachChapterPictureFile = myReader.GetString(15);
             if (!myReader.IsDBNull(16)) p.PathEachChapterVideoFile = myReader.GetString(16);
             if (maxLevel < 0 || ((cLevel + 1) < maxLevel))
             {
                 p.aAcuPathEachSection = new ACAcuPathEachSection();
                 p.aAcuPathEachSection.GetDBbyPar(connStr, p.IDX, cLevel + 1, maxLevel);
             }
             aList.Add(p);
             last = p;
         }
         myReader.Close();
         myConnection.Close();
         return 1;
     }

     /// <summary>
     /// Collects into aList the keys of all current rows with source iSource and the given name,
     /// across all parents. The name is sent as a parameter, with null treated as an empty string,
     /// and this instance is not changed.
     /// </summary>
     public void FindByPathEachChapterName(String connStr, string sValue, int iSource, System.Collections.ArrayList aList)
     {
         string myQuery = "SELECT IDX from AcuPathEachChapter where XCurrent = 1 AND XSource_IDX="+iSource.ToString()+ " AND PathEachChapterName = @PathEachChapterName";
         SqlConnection myConnection = new SqlConnection(connStr);
         SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
         SqlParameter paramName = new SqlParameter("@PathEachChapterName", SqlDbType.NVarChar, 128);
         paramName.Value = sValue ?? "";
         myCommand.Parameters.Add(paramName);
         myConnection.Open();
         SqlDataReader myReader = myCommand.ExecuteReader();
         while (myReader.Read())
         {
             if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
         }
         myReader.Close();
         myConnection.Close();
     }
     /// <summary>
     /// Loads into this instance the current rows with source iSource and the given name, with no
     /// level limit; a parent condition is added only when iParent is above 0. The name enters the
     /// SQL as an N'...' Unicode literal with each single quote doubled, so O'Neil becomes
     /// N'O''Neil'. With no match the fields stay as they were; CheckNameDB relies on this by
     /// reading IDX from a fresh instance, where it stays 0.
     /// </summary>
     public void FindByPathEachChapterName(String connStr, string sValue, int iSource, int iParent)
     {
         string myQuery = "SELECT * from AcuPathEachChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + 
             ( iParent>0? string.Format(" AND XParent_IDX=" +iParent.ToString()):"")+ " AND PathEachChapterName = N'" + (sValue ?? "").Replace("'", "''") + "'";
         GetDBbySql(connStr, myQuery, 0, -1);
     }

     /// <summary>
     /// Returns the tail of the chain that starts here; called on a single node, it returns that
     /// node.
     /// </summary>
     public ACAcuPathEachChapter GetLast()
     {
         for (ACAcuPathEachChapter p = this; p != null; p = p.next)
         {
             if (p.next == null) return p;
         }
         return null;
     }

     /// <summary>
     /// Copies the chain starting at bp into this chain: the first source node fills this instance,
     /// and each further one fills a new node appended after the previous copy. IDX is not copied,
     /// so new nodes keep IDX 0 and this instance keeps its own key; that key decides whether
     /// EditDB later adds or edits them. Sections are copied into fresh section objects, and a
     /// source node without sections leaves the target's section reference as it was. Returns 0 for
     /// a null bp, otherwise 1.
     /// </summary>
     public int XCopy(ACAcuPathEachChapter bp)
     {
         if (bp == null) return 0;
         int iRet = 0;
         ACAcuPathEachChapter last = null;
         ACAcuPathEachChapter p = this;
         ACAcuPathEachChapter first = p;

         for (ACAcuPathEachChapter p1 = bp; p1 != null; p1 = p1.next)
         {
             if (iRet != 0)
             {
                 p = new ACAcuPathEachChapter();
                 last.next = p;
             }
             iRet++;
             p.XSource_IDX = p1.XSource_IDX;
             p.XParent_IDX = p1.XParent_IDX;
             p.XParent_TBL = p1.XParent_TBL;
             p.XParent_OBJ = p1.XParent_OBJ;
             p.XCreateTime = p1.XCreateTime;
             p.XTime = p1.XTime;
             p.XOwner = p1.XOwner;
             p.XReadPrvg = p1.XReadPrvg;
             p.XWritePrvg = p1.XWritePrvg;
             p.XCurrent = p1.XCurrent;
             p.XStatus = p1.XStatus;
             p.PathEachChapter = p1.PathEachChapter;
             p.PathEachChapterName = p1.PathEachChapterName;
             p.PathEachChapterContent = p1.PathEachChapterContent;
             p.PathEachChapterPictureFile = p1.PathEachChapterPictureFile;
             p.PathEachChapterVideoFile = p1.PathEachChapterVideoFile;
             if (p1.aAcuPathEachSection != null)
             {
                 p.aAcuPathEachSection = new ACAcuPathEachSection();
                 p.aAcuPathEachSection.XCopy(p1.aAcuPathEachSection);
             }
             last = p;
         }
         return 1;
     }
     /// <summary>
     /// Indented text dump of this chain, padded with nind spaces. Header fields appear only when
     /// iopt is above 0, sections are indented two more spaces, and later chapters follow at the
     /// same indent after a blank line. A node whose IDX is not positive returns an empty string
     /// and ends the dump there, so the chapters after it are not printed.
     /// </summary>
     public string ToString(int nind, int iopt)
     {
         String strRet = "";
         if (!(IDX > 0)) return strRet;
         string pad = "";
         for (int i = 0; i < nind; i++) pad += " ";
         strRet += pad + "*IDX: " + IDX.ToString() + "\r\n";
         if (iopt > 0)
         {
             strRet += pad + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
             strRet += pad + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
             strRet += pad + "XParent_TBL: " + XParent_TBL + "\r\n";
             strRet += pad + "XParent_OBJ: " + XParent_OBJ + "\r\n";
             if (XCreateTime != null) strRet += pad + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
             if (XTime != null) strRet += pad + "XTime: " + XTime.ToString() + "\r\n";
             if (XOwner != null) strRet += pad + "XOwner: " + XOwner + "\r\n";
             strRet += pad + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
             strRet += pad + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
             strRet += pad + "XCurrent: " + XCurrent.ToString() + "\r\n";
             strRet += pad + "XStatus: " + XStatus.ToString() + "\r\n";
         }
         strRet += pad + "PathEachChapter: " + PathEachChapter + "\r\n";
         strRet += pad + "PathEachChapterName: " + PathEachChapterName + "\r\n";
         strRet += pad + "PathEachChapterContent: " + PathEachChapterContent + "\r\n";
         strRet += pad + "PathEachChapterPictureFile: " + PathEachChapterPictureFile + "\r\n";
         strRet += pad + "PathEachChapterVideoFile: " + PathEachChapterVideoFile + "\r\n";
         if (aAcuPathEachSection != null)
         {
             strRet += pad + "AcuPathEachSection:\r\n";
             strRet += aAcuPathEachSection.ToString(nind + 2, iopt);
         }
         if (next != null) strRet += "\r\n" + next.ToString(nind, iopt);
         return strRet;
     }

     /// <summary>
     /// HTML dump built from MsoNormal paragraphs with &amp;nbsp; padding: a bold title with a link
     /// to "ACAcuPathEachChapter:" plus the key, then the five content fields HTML-encoded.
     /// Sections follow two steps deeper and later chapters at the same level. Example: IDX 7 gives
     /// a link with href ACAcuPathEachChapter:7 and text 7. As with ToString, a key that is not
     /// positive returns an empty string and stops the chain.
     /// </summary>
     public string ToHTML(int nind)
     {
         String strRet = "";
         if (!(IDX > 0)) return strRet;
         string pad = "";
         for (int i = 0; i < nind; i++) pad += "&nbsp;";
         strRet += "<P class=\"MsoNormal\"><span>" + pad + "<b>*AcuPathEachChapter: </b></span><a href=\"ACAcuPathEachChapter:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
         strRet += "<P class=\"MsoNormal\"><span>" + pad + "&nbsp;&nbsp;<b>PathEachChapter: </b>" + System.Net.WebUtility.HtmlEncode(PathEachChapter) + "</span></P>";
         strRet += "<P class=\"MsoNormal\"><span>" + pad + "&nbsp;&nbsp;<b>PathEachChapterName: </b>" + System.Net.WebUtility.HtmlEncode(PathEachChapterName) + "</span></P>";
         strRet += "<P class=\"MsoNormal\"><span>" + pad + "&nbsp;&nbsp;<b>PathEachChapterContent: </b>" + System.Net.WebUtility.HtmlEncode(PathEachChapterContent) + "</span></P>";
         strRet += "<P class=\"MsoNormal\"><span>" + pad + "&nbsp;&nbsp;<b>PathEachChapterPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(PathEachChapterPictureFile) + "</span></P>";
         strRet += "<P class=\"MsoNormal\"><span>" + pad + "&nbsp;&nbsp;<b>PathEachChapterVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(PathEachChapterVideoFile) + "</span></P>";
         if (aAcuPathEachSection != null)
         {
             strRet += aAcuPathEachSection.ToHTML(nind + 2);
         }
         if (next != null) strRet += next.ToHTML(nind);
         return strRet;
     }

     /// <summary>
     /// Plain-text dump like ToString without the header fields, whose title line carries a marker
     /// of the form &lt;&lt;key@ACAcuPathEachChapter:key&gt;&gt;. For IDX 7 the line reads
     /// *AcuPathEachChapter:&lt;&lt;7@ACAcuPathEachChapter:7&gt;&gt;. Sections are indented two
     /// more spaces, and later chapters follow at the same indent without a blank line.
     /// </summary>
     public string ToTagString(int nind)
     {
         String strRet = "";
         if (!(IDX > 0)) return strRet;
         string pad = "";
         for (int i = 0; i < nind; i++) pad += " ";
         strRet += pad + "*AcuPathEachChapter:<<" + IDX.ToString() + "@ACAcuPathEachChapter:" + IDX.ToString() + ">>\r\n";
         strRet += pad + "  PathEachChapter: " + PathEachChapter + "\r\n";
         strRet += pad + "  PathEachChapterName: " + PathEachChapterName + "\r\n";
         strRet += pad + "  PathEachChapterContent: " + PathEachChapterContent + "\r\n";
         strRet += pad + "  PathEachChapterPictureFile: " + PathEachChapterPictureFile + "\r\n";
         strRet += pad + "  PathEachChapterVideoFile: " + PathEachChapterVideoFile + "\r\n";
         if (aAcuPathEachSection != null)
         {
             strRet += aAcuPathEachSection.ToTagString(nind + 2);
         }
         if (next != null) strRet += next.ToTagString(nind);
         return strRet;
     }
}
// EOF
}
