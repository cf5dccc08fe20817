/*
 * Maps rows of the ExpertPSubSection table onto a singly linked chain of DGExpertPSubSection
 * objects joined through next, where each node can own a chain of DGExpertPAuthor children. The
 * loaders run a query, fill this instance from the first row and append a new node for every
 * further row. They then recurse into the author children while cLevel and maxLevel allow it. The
 * savers walk the same chain from this node and call one stored procedure per node. Each new key
 * is handed to the node's authors as their parent key before those are saved. The text, XML and
 * HTML writers also walk the chain and its children recursively.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;

using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.ExpertP
{
/// <summary>
/// One ExpertPSubSection record that also heads the chain through next; most methods act on every
/// node from this one to the end of the chain. The Serializable attribute lets runtime serializers
/// carry its public fields, including the linked nodes and children.
/// </summary>
[Serializable()]
    public class DGExpertPSubSection {
         /// <summary>
         /// Database key of the row. A value of 0 or less means the row is not stored: EditDB then
         /// adds instead of edits, DeleteDB stops, and ToString, ToHTML and ToTagString return an
         /// empty string.
         /// </summary>
         public int IDX;
         /// <summary>
         /// Scope value that FindBySSeName and CheckNameDB match together with SSeName when looking
         /// for an existing row.
         /// </summary>
         public int XSource_IDX;
        /// <summary>
        /// Key of the owning section row. GetParentData and GetParentStr do nothing when it is 0 or
        /// less, and AddDB and EditDB copy the head node's value onto every node before saving.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Filled with "ExpertPSection" by AddDB and EditDB when null or empty, so a saved row
        /// always carries a table name here.
        /// </summary>
        public string XParent_TBL;
        /// <summary>
        /// Filled with "DGExpertPSection" by AddDB and EditDB when null or empty, in the same way
        /// as XParent_TBL.
        /// </summary>
        public string XParent_OBJ;
        /// <summary>
        /// Nullable so that a missing value can be sent as SQL NULL; the constructor and Init set
        /// it to the local DateTime.Now.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        /// <summary>
        /// Set from MDGVar.CurrentUserID at construction; written only when not null in ToXML and
        /// ToString.
        /// </summary>
        public string XOwner;
        /// <summary>
        /// Read and write privilege numbers are copied from MDGVar at construction and saved as
        /// plain integers.
        /// </summary>
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// The queries treat XCurrent = 1 as the current rows, and the constructor sets it from
        /// MDGVar.XCurrent.Current.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Record status number. The header-only loaders add RecordStatusEnum.HeaderOnly to the
        /// stored value so that partly loaded objects can be told apart.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// The SSe text fields are saved as NVarChar parameters of fixed sizes or as NText, and are
        /// read back by column ordinal 12 to 22 in the full loaders.
        /// </summary>
        public string SSeSeqID;
        public string SSeName;
        public string SSeSymName;
        /// <summary>
        /// SSeMainCure through SSeCategory are the six fields that ResetLink rewrites; the name,
        /// sequence and file fields are not passed to the link helpers.
        /// </summary>
        public string SSeMainCure;
        public string SSeUsage;
        public string SSeCureMeasure;
        public string SSeNote;
        public string SSePrescription;
        public string SSeCategory;
        public string SSePictureFile;
        public string SSeVideoFile;
        // Link 연결 정리
        public void ResetLink( List<SubjectXX> aList)
        {
         // Walks the chain from this node. Each of the six text fields goes first to
         // Helper.RemoveLink and then to Helper.SetLink with aList, both by ref so either call can
         // replace the string. The remove-then-set order runs on every field of every node.
         for(DGExpertPSubSection citem=this; citem!=null; citem = citem.next) {
            Helper.RemoveLink(ref citem.SSeMainCure);
            Helper.SetLink(ref citem.SSeMainCure, aList);
            Helper.RemoveLink(ref citem.SSeUsage);
            Helper.SetLink(ref citem.SSeUsage, aList);
            Helper.RemoveLink(ref citem.SSeCureMeasure);
            Helper.SetLink(ref citem.SSeCureMeasure, aList);
            Helper.RemoveLink(ref citem.SSeNote);
            Helper.SetLink(ref citem.SSeNote, aList);
            Helper.RemoveLink(ref citem.SSePrescription);
            Helper.SetLink(ref citem.SSePrescription, aList);
            Helper.RemoveLink(ref citem.SSeCategory);
            Helper.SetLink(ref citem.SSeCategory, aList);
           // The node's author chain is given the same list, so one call covers the whole subtree
           // under every node.
           if(citem.aExpertPAuthor!=null) citem.aExpertPAuthor.ResetLink(aList);
        } 
        }

        /// <summary>
        /// Filled only by GetParentData; stays null after any loader, and GetParentStr does not set
        /// it.
        /// </summary>
        public DGExpertPSection aParent = null;

         /// <summary>
         /// Head of this node's author chain. Loaders create it only while the level limit allows,
         /// and AddDB and EditDB give it this node's new key as its parent key before saving it.
         /// </summary>
         public DGExpertPAuthor aExpertPAuthor;
		 /// <summary>
		 /// Next sibling in the chain; null ends every walk in this class.
		 /// </summary>
		 public DGExpertPSubSection next;

        /// <summary>
        /// Stamps a new object as created and changed now, owned by the current user, with the
        /// global privileges, and marks it current and active. Its SSe fields, IDX and links are
        /// left at their defaults.
        /// </summary>
        public DGExpertPSubSection()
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
        /// Repeats the constructor's stamping on an existing object. It does not clear IDX, the SSe
        /// fields, next or aExpertPAuthor, so a reset object keeps its data and links.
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
         /// Replaces aParent with a fresh DGExpertPSection loaded through its GetDB with the same
         /// level values. When XParent_IDX is 0 or less it returns early and aParent keeps whatever
         /// it held.
         /// </summary>
         public void GetParentData(string connStr, int cLevel, int maxLevel)
         {
        if (XParent_IDX <= 0)   return;
        aParent = new DGExpertPSection();
          aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);                   
        }

        /// <summary>
        /// Returns the parent section's display string, or "" when there is no parent key.
        /// </summary>
        public string GetParentStr( string connStr) 
        {
          if (XParent_IDX <= 0)   return "";
          // The local variable hides the field of the same name, so this lookup does not change
          // the aParent field.
          DGExpertPSection  aParent = new DGExpertPSection();
         return  aParent.GetDisplayStr(connStr, XParent_IDX);

        }
        /// <summary>
        /// Builds XML by string concatenation. The optional sTag element wraps a
        /// DGExpertPSubSection element that holds a self-closed DGExpertPSubSectiontop element,
        /// with the fields as attributes, followed by the author chain. For example, with iOne 0,
        /// sTag "List" and two nodes the result is "&lt;List&gt; &lt;DGExpertPSubSection&gt;
        /// &lt;DGExpertPSubSectiontop IDX='5' .../&gt;...&lt;/DGExpertPSubSection&gt;
        /// &lt;DGExpertPSubSection&gt; ...&lt;/DGExpertPSubSection&gt; &lt;/List&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
          string dStr = "";
          // The wrapper element is added only for a non-empty tag; the recursive call for later
          // nodes passes "" so they are not wrapped again.
          if(sTag != "" && sTag != null) { dStr = dStr+"<" + sTag+"> ";}

          dStr = dStr+"<DGExpertPSubSection> ";

          dStr = dStr+"<DGExpertPSubSectiontop ";
          // IDX is always written; the housekeeping attributes below are included only when iHead
          // is greater than 0.
          dStr = dStr+"IDX='" + IDX.ToString()+"' ";


          if (iHead > 0)
         {
           dStr = dStr+"XSource_IDX='" + XSource_IDX.ToString()+"' ";
           dStr = dStr+"XParent_IDX='" + XParent_IDX.ToString()+"' ";
           dStr = dStr+"XParent_TBL='" + XParent_TBL+"' ";
           dStr = dStr+"XParent_OBJ='" + XParent_OBJ+"' ";
       // Nullable DateTime values go through ToString, which uses the current culture's date
       // format.
       if(XCreateTime != null) dStr = dStr+"XCreateTime='" + XCreateTime.ToString()+"' ";
       if(XTime != null) dStr = dStr+"XTime='" + XTime.ToString()+"' ";
       if(XOwner != null) dStr = dStr+"XOwner='" + XOwner+"' ";
           dStr = dStr+"XReadPrvg='" + XReadPrvg.ToString()+"' ";
           dStr = dStr+"XWritePrvg='" + XWritePrvg.ToString()+"' ";
           dStr = dStr+"XCurrent='" + XCurrent.ToString()+"' ";
           dStr = dStr+"XStatus='" + XStatus.ToString()+"' ";
         }
       // SSe attributes are left out entirely when null, and are passed through
       // SecurityElement.Escape otherwise. An empty string gives SSeSeqID='' and a value a'b gives
       // a&apos;b.
       if (SSeSeqID != null) dStr = dStr+"SSeSeqID='" + System.Security.SecurityElement.Escape(SSeSeqID)+"' ";
       if (SSeName != null) dStr = dStr+"SSeName='" + System.Security.SecurityElement.Escape(SSeName)+"' ";
       if (SSeSymName != null) dStr = dStr+"SSeSymName='" + System.Security.SecurityElement.Escape(SSeSymName)+"' ";
       if (SSeMainCure != null) dStr = dStr+"SSeMainCure='" + System.Security.SecurityElement.Escape(SSeMainCure)+"' ";
       if (SSeUsage != null) dStr = dStr+"SSeUsage='" + System.Security.SecurityElement.Escape(SSeUsage)+"' ";
       if (SSeCureMeasure != null) dStr = dStr+"SSeCureMeasure='" + System.Security.SecurityElement.Escape(SSeCureMeasure)+"' ";
       if (SSeNote != null) dStr = dStr+"SSeNote='" + System.Security.SecurityElement.Escape(SSeNote)+"' ";
       if (SSePrescription != null) dStr = dStr+"SSePrescription='" + System.Security.SecurityElement.Escape(SSePrescription)+"' ";
       if (SSeCategory != null) dStr = dStr+"SSeCategory='" + System.Security.SecurityElement.Escape(SSeCategory)+"' ";
       if (SSePictureFile != null) dStr = dStr+"SSePictureFile='" + System.Security.SecurityElement.Escape(SSePictureFile)+"' ";
       if (SSeVideoFile != null) dStr = dStr+"SSeVideoFile='" + System.Security.SecurityElement.Escape(SSeVideoFile)+"' ";

          dStr = dStr+"/>";

          // Authors use the same iOne and iHead, so with iOne 0 their whole chain is written as
          // well, wrapped in ExpertPAuthorList.
          if (aExpertPAuthor != null)
            dStr = dStr + aExpertPAuthor.ToXML(iOne, "ExpertPAuthorList", iHead);

          dStr = dStr+"</DGExpertPSubSection> ";
          // With iOne 0 each following node is written by a recursive call, so recursion depth
          // grows with chain length; any other iOne writes this node only.
          if(iOne == 0 && next != null) dStr = dStr+" "+ next.ToXML(iOne, "", iHead);
          if(sTag != "" && sTag != null) { dStr = dStr+ "</"+sTag+"> ";}
          return dStr;
      }

        /// <summary>
        /// Inserts every node of the chain through the ExpertPSubSectionAdd procedure, one
        /// connection per node. It stores the procedure's return value as the node's IDX. When
        /// fChild is set, it saves each node's authors under that new key. It returns the first
        /// positive key, so a chain that gets keys 41, 42 and 43 returns 41. fCheckName is only
        /// passed on to the authors.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
          int iFirst = 0;
          DGExpertPSubSection citem = this;
	 // The head's parent key is captured once, so every node is saved under the same parent
	 // whatever its own XParent_IDX held.
	 int saveParent = XParent_IDX;
         for(; citem!=null; citem = citem.next) {
	       citem.XParent_IDX = saveParent;
          SqlConnection conn = new SqlConnection(connStr);
          SqlCommand  cmd = new SqlCommand("ExpertPSubSectionAdd", conn);
          cmd.CommandType = CommandType.StoredProcedure;
          // The RETURN_VALUE parameter receives the integer that the stored procedure returns,
          // which is read as the new row key after execution.
          SqlParameter RetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
          RetVal.Direction = ParameterDirection.ReturnValue;
          cmd.Parameters.Add(RetVal);

// Defaults are written into the node itself before the parameters are built, so the object keeps
// them after the save.
if(string.IsNullOrEmpty(citem.XParent_TBL)) citem.XParent_TBL = "ExpertPSection";
if(string.IsNullOrEmpty(citem.XParent_OBJ)) citem.XParent_OBJ = "DGExpertPSection";
          SqlParameter  paXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
          paXSource_IDX.Value = citem.XSource_IDX; 
          cmd.Parameters.Add(paXSource_IDX);
          SqlParameter  paXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
          paXParent_IDX.Value = citem.XParent_IDX; 
          cmd.Parameters.Add(paXParent_IDX);
         SqlParameter paXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
         // A null string is sent as DBNull.Value, because ADO.NET sends SQL NULL for DBNull while
         // a parameter whose Value is null counts as not supplied.
         if (citem.XParent_TBL == null)  paXParent_TBL.Value = DBNull.Value;
         else paXParent_TBL.Value = citem.XParent_TBL; 
          cmd.Parameters.Add(paXParent_TBL);
         SqlParameter paXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
         if (citem.XParent_OBJ == null)  paXParent_OBJ.Value = DBNull.Value;
         else paXParent_OBJ.Value = citem.XParent_OBJ; 
          cmd.Parameters.Add(paXParent_OBJ);
         SqlParameter paXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
         if (citem.XCreateTime == null)  paXCreateTime.Value = DBNull.Value;
         else paXCreateTime.Value = citem.XCreateTime; 
          cmd.Parameters.Add(paXCreateTime);
         SqlParameter paXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
         if (citem.XTime == null)  paXTime.Value = DBNull.Value;
         else paXTime.Value = citem.XTime; 
          cmd.Parameters.Add(paXTime);
         SqlParameter paXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
         if (citem.XOwner == null)  paXOwner.Value = DBNull.Value;
         else paXOwner.Value = citem.XOwner; 
          cmd.Parameters.Add(paXOwner);
          SqlParameter  paXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
          paXReadPrvg.Value = citem.XReadPrvg; 
          cmd.Parameters.Add(paXReadPrvg);
          SqlParameter  paXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
          paXWritePrvg.Value = citem.XWritePrvg; 
          cmd.Parameters.Add(paXWritePrvg);
          SqlParameter  paXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
          paXCurrent.Value = citem.XCurrent; 
          cmd.Parameters.Add(paXCurrent);
          SqlParameter  paXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
          paXStatus.Value = citem.XStatus; 
          cmd.Parameters.Add(paXStatus);
         // Declared sizes are 64 for the sequence ID, 256 for the name, 128 for the symbol name
         // and category, 512 for the main cure and 1024 for the two file names.
         SqlParameter paSSeSeqID = new SqlParameter("@SSeSeqID", SqlDbType.NVarChar, 64);
         if (citem.SSeSeqID == null)  paSSeSeqID.Value = DBNull.Value;
         else paSSeSeqID.Value = citem.SSeSeqID; 
          cmd.Parameters.Add(paSSeSeqID);
         SqlParameter paSSeName = new SqlParameter("@SSeName", SqlDbType.NVarChar, 256);
         if (citem.SSeName == null)  paSSeName.Value = DBNull.Value;
         else paSSeName.Value = citem.SSeName; 
          cmd.Parameters.Add(paSSeName);
         SqlParameter paSSeSymName = new SqlParameter("@SSeSymName", SqlDbType.NVarChar, 128);
         if (citem.SSeSymName == null)  paSSeSymName.Value = DBNull.Value;
         else paSSeSymName.Value = citem.SSeSymName; 
          cmd.Parameters.Add(paSSeSymName);
         SqlParameter paSSeMainCure = new SqlParameter("@SSeMainCure", SqlDbType.NVarChar, 512);
         if (citem.SSeMainCure == null)  paSSeMainCure.Value = DBNull.Value;
         else paSSeMainCure.Value = citem.SSeMainCure; 
          cmd.Parameters.Add(paSSeMainCure);
         // The four long text fields use NText without a size, so the length comes from the value.
         SqlParameter paSSeUsage = new SqlParameter("@SSeUsage", SqlDbType.NText);
         if (citem.SSeUsage == null)  paSSeUsage.Value = DBNull.Value;
         else paSSeUsage.Value = citem.SSeUsage; 
          cmd.Parameters.Add(paSSeUsage);
         SqlParameter paSSeCureMeasure = new SqlParameter("@SSeCureMeasure", SqlDbType.NText);
         if (citem.SSeCureMeasure == null)  paSSeCureMeasure.Value = DBNull.Value;
         else paSSeCureMeasure.Value = citem.SSeCureMeasure; 
          cmd.Parameters.Add(paSSeCureMeasure);
         SqlParameter paSSeNote = new SqlParameter("@SSeNote", SqlDbType.NText);
         if (citem.SSeNote == null)  paSSeNote.Value = DBNull.Value;
         else paSSeNote.Value = citem.SSeNote; 
          cmd.Parameters.Add(paSSeNote);
         SqlParameter paSSePrescription = new SqlParameter("@SSePrescription", SqlDbType.NText);
         if (citem.SSePrescription == null)  paSSePrescription.Value = DBNull.Value;
         else paSSePrescription.Value = citem.SSePrescription; 
          cmd.Parameters.Add(paSSePrescription);
         SqlParameter paSSeCategory = new SqlParameter("@SSeCategory", SqlDbType.NVarChar, 128);
         if (citem.SSeCategory == null)  paSSeCategory.Value = DBNull.Value;
         else paSSeCategory.Value = citem.SSeCategory; 
          cmd.Parameters.Add(paSSeCategory);
         SqlParameter paSSePictureFile = new SqlParameter("@SSePictureFile", SqlDbType.NVarChar, 1024);
         if (citem.SSePictureFile == null)  paSSePictureFile.Value = DBNull.Value;
         else paSSePictureFile.Value = citem.SSePictureFile; 
          cmd.Parameters.Add(paSSePictureFile);
         SqlParameter paSSeVideoFile = new SqlParameter("@SSeVideoFile", SqlDbType.NVarChar, 1024);
         if (citem.SSeVideoFile == null)  paSSeVideoFile.Value = DBNull.Value;
         else paSSeVideoFile.Value = citem.SSeVideoFile; 
          cmd.Parameters.Add(paSSeVideoFile);

          // The connection is opened just before executing and closed right after, before the
          // return value is read.
          conn.Open();
          cmd.ExecuteNonQuery();
          conn.Close();
	   int mID = (int)RetVal.Value;
	   citem.IDX = mID;
        if(fChild) {
            if(citem.aExpertPAuthor != null)  {
              // The child's parent key must be set before the child is saved, or the author rows
              // would not point at the row just inserted. The authors are saved through their
              // EditDB, which can add or edit.
              citem.aExpertPAuthor.XParent_IDX = mID;
                citem.aExpertPAuthor.EditDB(connStr, fChild, fCheckName);
              }}
          // Only the first item
	  if(!(iFirst>0)) iFirst = mID;
         } // End of for
          return iFirst;
        }
        /// <summary>
        /// Calls ExpertPSubSectionCopy for the single row iIDX with the given XCurrent and XStatus
        /// values, and returns the procedure's return value. It returns 0 without a database call
        /// when iIDX is 0 or less. The chain and this object's fields are not touched.
        /// </summary>
        public int CopyDB(string  connStr, int iIDX, int iCurrent, int iStatus)
        {
         if(iIDX <=0) return 0;
          SqlConnection conn = new SqlConnection(connStr);
          SqlCommand  cmd = new SqlCommand("ExpertPSubSectionCopy", conn);
          cmd.CommandType = CommandType.StoredProcedure;
          SqlParameter RetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
          RetVal.Direction = ParameterDirection.ReturnValue;
          cmd.Parameters.Add(RetVal);

          // IDX PA
          SqlParameter paIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
          paIDX.Value = iIDX; 
          cmd.Parameters.Add(paIDX);

        SqlParameter paXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
        paXCurrent.Value = iCurrent; 
        cmd.Parameters.Add(paXCurrent);

         SqlParameter paXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
         paXStatus.Value = iStatus; 
          cmd.Parameters.Add(paXStatus);

         conn.Open();
         cmd.ExecuteNonQuery();
         // Return value parameters are filled once ExecuteNonQuery finishes, so reading before
         // Close is enough.
         int iStat = (int)RetVal.Value;
         conn.Close();
          return iStat;
        }
     /// <summary>
     /// Looks for a current row with the same SSeName and XSource_IDX, and the same XParent_IDX
     /// when that is positive. It uses a throwaway object that FindBySSeName fills with full author
     /// trees. The first returned row's IDX comes back, or -1 when none matched.
     /// </summary>
     public int CheckNameDB(string  connStr, DGExpertPSubSection ap)
      {
      DGExpertPSubSection aExpertPSubSection = new DGExpertPSubSection();
      aExpertPSubSection.FindBySSeName(connStr, ap.SSeName, ap.XSource_IDX, ap.XParent_IDX);
      // -1 is not a valid key, so EditDB treats it like any other value of 0 or less and adds a
      // new row.
      if (aExpertPSubSection.IDX > 0) return aExpertPSubSection.IDX;
      else return -1;
      }

        public int EditDB(string  connStr, bool fChild, bool fCheckName)
        {
         int iFirst = 0;
         String mySql = "";
         DGExpertPSubSection citem = this;
	 int saveParent = XParent_IDX;
         for(; citem!=null; citem = citem.next) {
	    // The head's parent key is copied onto each node, as in AddDB.
	    citem.XParent_IDX = saveParent;
	    // With fCheckName, the lookup result replaces any IDX the node already had, so the name
	    // decides whether the row is edited or added.
	    if(fCheckName) citem.IDX = CheckNameDB(connStr, citem);
          SqlConnection conn = new SqlConnection(connStr);
          SqlConnection conn2 = new SqlConnection(connStr);
	  // The procedure is chosen per node from IDX: 0 or less adds, anything greater edits.
	  mySql = "ExpertPSubSectionAdd";
          if(citem.IDX>0) mySql = "ExpertPSubSectionEdit";
          SqlCommand  cmd = new SqlCommand(mySql, conn2);
          cmd.CommandType = CommandType.StoredProcedure;
          SqlParameter RetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
          RetVal.Direction = ParameterDirection.ReturnValue;
          cmd.Parameters.Add(RetVal);

if(string.IsNullOrEmpty(citem.XParent_TBL)) citem.XParent_TBL = "ExpertPSection";
if(string.IsNullOrEmpty(citem.XParent_OBJ)) citem.XParent_OBJ = "DGExpertPSection";
          SqlParameter  paXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
          paXSource_IDX.Value = citem.XSource_IDX; 
          cmd.Parameters.Add(paXSource_IDX);
          SqlParameter  paXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
          paXParent_IDX.Value = citem.XParent_IDX; 
          cmd.Parameters.Add(paXParent_IDX);
         SqlParameter paXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
         if (citem.XParent_TBL == null)  paXParent_TBL.Value = DBNull.Value;
         else paXParent_TBL.Value = citem.XParent_TBL; 
          cmd.Parameters.Add(paXParent_TBL);
         SqlParameter paXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
         if (citem.XParent_OBJ == null)  paXParent_OBJ.Value = DBNull.Value;
         else paXParent_OBJ.Value = citem.XParent_OBJ; 
          cmd.Parameters.Add(paXParent_OBJ);
         SqlParameter paXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
         if (citem.XCreateTime == null)  paXCreateTime.Value = DBNull.Value;
         else paXCreateTime.Value = citem.XCreateTime; 
          cmd.Parameters.Add(paXCreateTime);
         SqlParameter paXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
         if (citem.XTime == null)  paXTime.Value = DBNull.Value;
         else paXTime.Value = citem.XTime; 
          cmd.Parameters.Add(paXTime);
         SqlParameter paXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
         if (citem.XOwner == null)  paXOwner.Value = DBNull.Value;
         else paXOwner.Value = citem.XOwner; 
          cmd.Parameters.Add(paXOwner);
          SqlParameter  paXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
          paXReadPrvg.Value = citem.XReadPrvg; 
          cmd.Parameters.Add(paXReadPrvg);
          SqlParameter  paXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
          paXWritePrvg.Value = citem.XWritePrvg; 
          cmd.Parameters.Add(paXWritePrvg);
          SqlParameter  paXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
          paXCurrent.Value = citem.XCurrent; 
          cmd.Parameters.Add(paXCurrent);
          SqlParameter  paXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
          paXStatus.Value = citem.XStatus; 
          cmd.Parameters.Add(paXStatus);
         SqlParameter paSSeSeqID = new SqlParameter("@SSeSeqID", SqlDbType.NVarChar, 64);
         if (citem.SSeSeqID == null)  paSSeSeqID.Value = DBNull.Value;
         else paSSeSeqID.Value = citem.SSeSeqID; 
          cmd.Parameters.Add(paSSeSeqID);
         SqlParameter paSSeName = new SqlParameter("@SSeName", SqlDbType.NVarChar, 256);
         if (citem.SSeName == null)  paSSeName.Value = DBNull.Value;
         else paSSeName.Value = citem.SSeName; 
          cmd.Parameters.Add(paSSeName);
         SqlParameter paSSeSymName = new SqlParameter("@SSeSymName", SqlDbType.NVarChar, 128);
         if (citem.SSeSymName == null)  paSSeSymName.Value = DBNull.Value;
         else paSSeSymName.Value = citem.SSeSymName; 
          cmd.Parameters.Add(paSSeSymName);
         SqlParameter paSSeMainCure = new SqlParameter("@SSeMainCure", SqlDbType.NVarChar, 512);
         if (citem.SSeMainCure == null)  paSSeMainCure.Value = DBNull.Value;
         else paSSeMainCure.Value = citem.SSeMainCure; 
          cmd.Parameters.Add(paSSeMainCure);
         SqlParameter paSSeUsage = new SqlParameter("@SSeUsage", SqlDbType.NText);
         if (citem.SSeUsage == null)  paSSeUsage.Value = DBNull.Value;
         else paSSeUsage.Value = citem.SSeUsage; 
          cmd.Parameters.Add(paSSeUsage);
         SqlParameter paSSeCureMeasure = new SqlParameter("@SSeCureMeasure", SqlDbType.NText);
         if (citem.SSeCureMeasure == null)  paSSeCureMeasure.Value = DBNull.Value;
         else paSSeCureMeasure.Value = citem.SSeCureMeasure; 
          cmd.Parameters.Add(paSSeCureMeasure);
         SqlParameter paSSeNote = new SqlParameter("@SSeNote", SqlDbType.NText);
         if (citem.SSeNote == null)  paSSeNote.Value = DBNull.Value;
         else paSSeNote.Value = citem.SSeNote; 
          cmd.Parameters.Add(paSSeNote);
         SqlParameter paSSePrescription = new SqlParameter("@SSePrescription", SqlDbType.NText);
         if (citem.SSePrescription == null)  paSSePrescription.Value = DBNull.Value;
         else paSSePrescription.Value = citem.SSePrescription; 
          cmd.Parameters.Add(paSSePrescription);
         SqlParameter paSSeCategory = new SqlParameter("@SSeCategory", SqlDbType.NVarChar, 128);
         if (citem.SSeCategory == null)  paSSeCategory.Value = DBNull.Value;
         else paSSeCategory.Value = citem.SSeCategory; 
          cmd.Parameters.Add(paSSeCategory);
         SqlParameter paSSePictureFile = new SqlParameter("@SSePictureFile", SqlDbType.NVarChar, 1024);
         if (citem.SSePictureFile == null)  paSSePictureFile.Value = DBNull.Value;
         else paSSePictureFile.Value = citem.SSePictureFile; 
          cmd.Parameters.Add(paSSePictureFile);
         SqlParameter paSSeVideoFile = new SqlParameter("@SSeVideoFile", SqlDbType.NVarChar, 1024);
         if (citem.SSeVideoFile == null)  paSSeVideoFile.Value = DBNull.Value;
         else paSSeVideoFile.Value = citem.SSeVideoFile; 
          cmd.Parameters.Add(paSSeVideoFile);

          // If EditDB
        if(citem.IDX > 0)  {
          SqlParameter  paEditIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
          paEditIDX.Value = citem.IDX; 
          cmd.Parameters.Add(paEditIDX);
        }

         conn2.Open();
         cmd.ExecuteNonQuery();
         conn2.Close();
	   // The node's IDX is updated only after its authors are saved, so during the child save the
	   // node still holds its earlier IDX.
	   int mID = (int)RetVal.Value;
        if(fChild) {
            if(citem.aExpertPAuthor != null)  {
              citem.aExpertPAuthor.XParent_IDX = mID;
                citem.aExpertPAuthor.EditDB(connStr, fChild, fCheckName);
              }}
          // Only the first item
	  if(!(iFirst>0)) iFirst = mID;
	  citem.IDX = mID;
         } // End of for
         // Writes to the console the procedure used for the last node, the head node's name and
         // the returned first key.
         Console.WriteLine("DGExpertPSubSection {0} {1}  => {2}",  mySql, SSeName, iFirst);
          return iFirst;
        }
        /// <summary>
        /// Walks the chain and, with fChild set, passes each node's authors to their DeleteDB
        /// before deleting the node through ExpertPSubSectionDelete. It returns 1 after the last
        /// node.
        /// </summary>
        public int DeleteDB(string  connStr, bool fChild)
        {
        DGExpertPSubSection citem=this;
        for(; citem != null; citem = citem.next) {
        if(fChild) {
            if(citem.aExpertPAuthor != null)  {
                citem.aExpertPAuthor.DeleteDB(connStr, fChild);
              }}
         int iIDX = citem.IDX;
         // This check comes after the child deletion. A node with IDX 0 or less ends the walk with
         // result 0, and later nodes are not reached.
         if (iIDX <=0) return 0;
          SqlConnection conn = new SqlConnection(connStr);
          SqlCommand  cmd = new SqlCommand("ExpertPSubSectionDelete", conn);
          cmd.CommandType = CommandType.StoredProcedure;
          SqlParameter RetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
          RetVal.Direction = ParameterDirection.ReturnValue;
          cmd.Parameters.Add(RetVal);

          // IDX PA
          SqlParameter paIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
          paIDX.Value = iIDX; 
          cmd.Parameters.Add(paIDX);
         conn.Open();
         cmd.ExecuteNonQuery();
         conn.Close();
        } // End of for
          return 1;
         }  

	/// <summary>
	/// Returns the key followed by " : " and each non-null value of SSeSeqID and SSeName from
	/// current rows with that key. For example, key 12 with sequence "A1" and a null name gives "12
	/// : A1", and a key with no current row gives just "12".
	/// </summary>
	public string GetDisplayStr( string connStr, int iID)
	{

         string aStr = iID.ToString()??"";
	 string mySql;
	 mySql = "SELECT SSeSeqID,SSeName";
         // The key is an int, so the concatenated text holds only digits and possibly a minus
         // sign.
         mySql = mySql+" FROM ExpertPSubSection WHERE XCurrent=1 AND IDX="+iID.ToString();

         SqlConnection myConnection = new SqlConnection(connStr);
         SqlCommand myCommand = new SqlCommand(mySql, myConnection);
         myConnection.Open();
         SqlDataReader myReader = myCommand.ExecuteReader();

         // If the query returns several rows, each row's values are appended to the same string.
         while(myReader.Read())  {
           if(!myReader.IsDBNull(0)) aStr = aStr +" : "+myReader.GetString(0);
           if(!myReader.IsDBNull(1)) aStr = aStr +" : "+myReader.GetString(1);
	  }
         myReader.Close();
         myConnection.Close();
	 return aStr;
	}

        /// <summary>
        /// Loads the row with key iID, whether current or not, into this object, with authors as
        /// the level values allow. It always returns 1; when no row matches, this object is left
        /// unchanged.
        /// </summary>
        public int GetDB(string  connStr, int iID, int cLevel, int maxLevel)
	{
          string mySql;
         mySql = "SELECT * FROM ExpertPSubSection WHERE IDX="+iID.ToString();

        GetDBbySql ( connStr,  mySql, cLevel, maxLevel);
          return 1;
        }
        /// <summary>
        /// Loads the row iID together with its siblings, meaning the other rows that share its
        /// parent key, into one chain. Neither part filters on XCurrent. The query has no ORDER BY,
        /// so the chain order is the order the server returns.
        /// </summary>
        public int GetDBx(string  connStr, int iID, int cLevel, int maxLevel)
        {
          string mySql;
          mySql = "SELECT * FROM ExpertPSubSection WHERE IDX="+iID.ToString();
         mySql = mySql + " UNION ALL ";
         mySql = mySql + "SELECT * FROM ExpertPSubSection WHERE XPARENT_IDX IN "+
                      " (SELECT XPARENT_IDX FROM ExpertPSubSection WHERE IDX="+iID.ToString()+") AND IDX != "+iID.ToString();

         GetDBbySql ( connStr,  mySql, cLevel, maxLevel);
          return 1;
        }
        /// <summary>
        /// Loads the current rows whose parent key is iPar into this chain, with authors as the
        /// level values allow; it always returns 1.
        /// </summary>
        public int GetDBbyPar(string  connStr, int iPar,  int cLevel, int maxLevel)
	{
         String mySql;
         mySql="SELECT * from ExpertPSubSection where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";
         GetDBbySql ( connStr,  mySql, cLevel, maxLevel);
          return 1;
        }
        /// <summary>
        /// Shared full loader. The query must return the table's 23 columns in the order read here
        /// by ordinal, as SELECT * does. The first row fills this object and each later row fills a
        /// new node linked after the previous one. A NULL column leaves the field as it was:
        /// constructor values on new nodes, earlier contents on this object.
        /// </summary>
        public int GetDBbySql(string  connStr, string myQuery, int cLevel, int maxLevel)
        {
          DGExpertPSubSection citem;
          DGExpertPSubSection prev = null;
          SqlConnection myConnection = new SqlConnection(connStr);
          SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
          myConnection.Open();
          SqlDataReader myReader = myCommand.ExecuteReader();
          int i = 0;
          while(myReader.Read())  {
           // With no rows this object is unchanged, and with one row this object's existing next
           // link is kept.
           if(i == 0) citem = this; else citem = new DGExpertPSubSection();
           i++;
           if(prev != null) prev.next = citem;
           if(!myReader.IsDBNull(0)) citem.IDX = myReader.GetInt32(0);
           if(!myReader.IsDBNull(1)) citem.XSource_IDX = myReader.GetInt32(1);
           if(!myReader.IsDBNull(2)) citem.XParent_IDX = myReader.GetInt32(2);
           if(!myReader.IsDBNull(3)) citem.XParent_TBL = myReader.GetString(3);
           if(!myReader.IsDBNull(4)) citem.XParent_OBJ = myReader.GetString(4);
           if(!myReader.IsDBNull(5)) citem.XCreateTime = myReader.GetDateTime(5);
           if(!myReader.IsDBNull(6)) citem.XTime = myReader.GetDateTime(6);
           if(!myReader.IsDBNull(7)) citem.XOwner = myReader.GetString(7);
           if(!myReader.IsDBNull(8)) citem.XReadPrvg = myReader.GetInt32(8);
           if(!myReader.IsDBNull(9)) citem.XWritePrvg = myReader.GetInt32(9);
           if(!myReader.IsDBNull(10)) citem.XCurrent = myReader.GetInt32(10);
           if(!myReader.IsDBNull(11)) citem.XStatus = myReader.GetInt32(11);
           if(!myReader.IsDBNull(12)) citem.SSeSeqID = myReader.GetString(12);
           if(!myReader.IsDBNull(13)) citem.SSeName = myReader.GetString(13);
           if(!myReader.IsDBNull(14)) citem.SSeSymName = myReader.GetString(14);
           if(!myReader.IsDBNull(15)) citem.SSeMainCure = myReader.GetString(15);
           if(!myReader.IsDBNull(16)) citem.SSeUsage = myReader.GetString(16);
           if(!myReader.IsDBNull(17)) citem.SSeCureMeasure = myReader.GetString(17);
           if(!myReader.IsDBNull(18)) citem.SSeNote = myReader.GetString(18);
           if(!myReader.IsDBNull(19)) citem.SSePrescription = myReader.GetString(19);
           if(!myReader.IsDBNull(20)) citem.SSeCategory = myReader.GetString(20);
           if(!myReader.IsDBNull(21)) citem.SSePictureFile = myReader.GetString(21);
           if(!myReader.IsDBNull(22)) citem.SSeVideoFile = myReader.GetString(22);
 
       // Authors load while the next level is below maxLevel, and always when maxLevel is
       // negative. For example, cLevel 0 with maxLevel 2 loads authors at level 1, which stop
       // there because 2 < 2 fails. maxLevel 1 loads no authors.
       if((maxLevel < 0) || ((cLevel+1) < maxLevel)) { 

           citem.aExpertPAuthor = new DGExpertPAuthor();
           citem.aExpertPAuthor.GetDBbyPar(connStr, citem.IDX, cLevel+1, maxLevel);
 }       prev = citem;
              }
          myReader.Close();
          myConnection.Close();
          return 1;
        }

        /// <summary>
        /// Returns the 13 column names, from IDX to SSeName, that the header loaders read by
        /// ordinal. A query built with this list matches GetDBHeadbySql.
        /// </summary>
        public string GetDBHeadFields()
        {
          return "ExpertPSubSection.IDX,ExpertPSubSection.XSource_IDX,ExpertPSubSection.XParent_IDX,ExpertPSubSection.XParent_TBL,ExpertPSubSection.XParent_OBJ,ExpertPSubSection.XCreateTime,ExpertPSubSection.XTime,"+
          "ExpertPSubSection.XOwner,ExpertPSubSection.XReadPrvg,ExpertPSubSection.XWritePrvg,ExpertPSubSection.XCurrent,"+
          "ExpertPSubSection.XStatus,ExpertPSubSection.SSeName";       
         }
        /// <summary>
        /// Loads the header columns of the row with key iID, without a current-row filter, into
        /// this object.
        /// </summary>
        public int GetDBHead(string  connStr, int iID, int cLevel, int maxLevel)
        {
          String mySql;
          mySql ="SELECT ExpertPSubSection.IDX,ExpertPSubSection.XSource_IDX,ExpertPSubSection.XParent_IDX,ExpertPSubSection.XParent_TBL,ExpertPSubSection.XParent_OBJ,ExpertPSubSection.XCreateTime,ExpertPSubSection.XTime,ExpertPSubSection.XOwner,ExpertPSubSection.XReadPrvg,ExpertPSubSection.XWritePrvg,ExpertPSubSection.XCurrent,ExpertPSubSection.XStatus,ExpertPSubSection.SSeName FROM ExpertPSubSection WHERE IDX="+iID.ToString();

         GetDBHeadbySql ( connStr,  mySql, cLevel, maxLevel);
          return 1;
        }

        /// <summary>
        /// Loads the header columns of the current rows under parent iPar into this chain.
        /// </summary>
        public int GetDBHeadbyPar(string  connStr, int iPar,  int cLevel, int maxLevel)
	  {
           String mySql;
           mySql="SELECT ExpertPSubSection.IDX,ExpertPSubSection.XSource_IDX,ExpertPSubSection.XParent_IDX,ExpertPSubSection.XParent_TBL,ExpertPSubSection.XParent_OBJ,ExpertPSubSection.XCreateTime,ExpertPSubSection.XTime,ExpertPSubSection.XOwner,ExpertPSubSection.XReadPrvg,ExpertPSubSection.XWritePrvg,ExpertPSubSection.XCurrent,ExpertPSubSection.XStatus,ExpertPSubSection.SSeName from ExpertPSubSection where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";
           GetDBHeadbySql ( connStr,  mySql, cLevel, maxLevel);
            return 1;
          }

        /// <summary>
        /// The filter is appended straight after the table name, so it must start with its own
        /// WHERE. For example, "WHERE SSeName LIKE N'A%'" becomes "... from ExpertPSubSection WHERE
        /// SSeName LIKE N'A%' AND ExpertPSubSection.XCurrent = 1". An empty filter gives just the
        /// current-row condition.
        /// </summary>
        public int GetDBHeadbyFilter( string  connStr, string sFilter,  int cLevel, int maxLevel)
	  {
      string mySql;
      mySql="SELECT ExpertPSubSection.IDX,ExpertPSubSection.XSource_IDX,ExpertPSubSection.XParent_IDX,ExpertPSubSection.XParent_TBL,ExpertPSubSection.XParent_OBJ,ExpertPSubSection.XCreateTime,ExpertPSubSection.XTime,ExpertPSubSection.XOwner,ExpertPSubSection.XReadPrvg,ExpertPSubSection.XWritePrvg,ExpertPSubSection.XCurrent,ExpertPSubSection.XStatus,ExpertPSubSection.SSeName from ExpertPSubSection ";
      if(sFilter!=null && sFilter!="") mySql = mySql+sFilter+" AND ExpertPSubSection.XCurrent = 1";
      else mySql = mySql+" WHERE ExpertPSubSection.XCurrent = 1";
           GetDBHeadbySql ( connStr,  mySql, cLevel, maxLevel);
            return 1;
          }

        /// <summary>
        /// The query already ends with WHERE XCurrent = 1, so a filter must start with a connective
        /// such as AND. With IsDistinct true and nMax 10, the query starts "SELECT  DISTINCT TOP 10
        /// ExpertPSubSection.IDX". A filter "AND SSeCategory = N'x'" is followed by a repeated
        /// current-row condition.
        /// </summary>
        public int GetDBHeadbyFilterX( string  connStr, string sFilter, bool IsDistinct,  int nMax, int cLevel, int maxLevel)
      {
        string mySql;
        mySql = "SELECT ";
      if(IsDistinct) mySql = mySql + " DISTINCT";
      if(nMax >  0) mySql = mySql + " TOP "+nMax.ToString();

        mySql=mySql+" ExpertPSubSection.IDX,ExpertPSubSection.XSource_IDX,ExpertPSubSection.XParent_IDX,ExpertPSubSection.XParent_TBL,ExpertPSubSection.XParent_OBJ,ExpertPSubSection.XCreateTime,ExpertPSubSection.XTime,ExpertPSubSection.XOwner,ExpertPSubSection.XReadPrvg,ExpertPSubSection.XWritePrvg,ExpertPSubSection.XCurrent,ExpertPSubSection.XStatus,ExpertPSubSection.SSeName from ExpertPSubSection WHERE XCurrent = 1 ";

      if(sFilter!=null && sFilter!="") mySql = mySql+sFilter+" AND ExpertPSubSection.XCurrent = 1";
      else mySql = mySql+" AND ExpertPSubSection.XCurrent = 1";
           GetDBHeadbySql ( connStr,  mySql, cLevel, maxLevel);
            return 1;

         }
      /// <summary>
      /// Replaces every occurrence of $HEADFIELDS in the caller's query with the 13 header columns.
      /// "SELECT $HEADFIELDS FROM ExpertPSubSection WHERE XParent_IDX = 8" then reads like the
      /// other header queries.
      /// </summary>
      public int GetDBHeadbySqlX( string  connStr, string sQuery, int cLevel, int maxLevel)
         {
          // 앞에 "SELECT "까지 기재하라
          string mySql = sQuery.Replace("$HEADFIELDS", "ExpertPSubSection.IDX,ExpertPSubSection.XSource_IDX,ExpertPSubSection.XParent_IDX,ExpertPSubSection.XParent_TBL,ExpertPSubSection.XParent_OBJ,ExpertPSubSection.XCreateTime,ExpertPSubSection.XTime,ExpertPSubSection.XOwner,ExpertPSubSection.XReadPrvg,ExpertPSubSection.XWritePrvg,ExpertPSubSection.XCurrent,ExpertPSubSection.XStatus,ExpertPSubSection.SSeName");
           GetDBHeadbySql ( connStr,  mySql, cLevel, maxLevel);
            return 1;
         }


        /// <summary>
        /// Header loader that reads 13 columns by ordinal into the chain in the same way as
        /// GetDBbySql. SSe fields other than SSeName keep their previous values, and authors are
        /// loaded as headers too.
        /// </summary>
        public int GetDBHeadbySql(string  connStr, string myQuery, int cLevel, int maxLevel)
        {
          DGExpertPSubSection citem;
          DGExpertPSubSection prev = null;
          SqlConnection myConnection = new SqlConnection(connStr);
          SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
          myConnection.Open();
          SqlDataReader myReader = myCommand.ExecuteReader();
          int i = 0;
          while(myReader.Read())  {
           if(i == 0) citem = this; else citem = new DGExpertPSubSection();
           i++;
           if(prev != null) prev.next = citem;
           if(!myReader.IsDBNull(0)) citem.IDX = myReader.GetInt32(0);
           if(!myReader.IsDBNull(1)) citem.XSource_IDX = myReader.GetInt32(1);
           if(!myReader.IsDBNull(2)) citem.XParent_IDX = myReader.GetInt32(2);
           if(!myReader.IsDBNull(3)) citem.XParent_TBL = myReader.GetString(3);
           if(!myReader.IsDBNull(4)) citem.XParent_OBJ = myReader.GetString(4);
           if(!myReader.IsDBNull(5)) citem.XCreateTime = myReader.GetDateTime(5);
           if(!myReader.IsDBNull(6)) citem.XTime = myReader.GetDateTime(6);
           if(!myReader.IsDBNull(7)) citem.XOwner = myReader.GetString(7);
           if(!myReader.IsDBNull(8)) citem.XReadPrvg = myReader.GetInt32(8);
           if(!myReader.IsDBNull(9)) citem.XWritePrvg = myReader.GetInt32(9);
           if(!myReader.IsDBNull(10)) citem.XCurrent = myReader.GetInt32(10);
           // The stored status plus RecordStatusEnum.HeaderOnly marks the object as partly loaded.
           // AddDB and EditDB send XStatus as it is, so a header-loaded object that is saved
           // writes the summed value.
           if(!myReader.IsDBNull(11)) citem.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
			 if(!myReader.IsDBNull(12)) citem.SSeName = myReader.GetString(12);

       if((maxLevel < 0) || ((cLevel+1) < maxLevel)) { 
           citem.aExpertPAuthor = new DGExpertPAuthor();
           citem.aExpertPAuthor.GetDBHeadbyPar(connStr, citem.IDX, cLevel+1, maxLevel);
 }       prev = citem;
              }
          myReader.Close();
          myConnection.Close();
          return 1;
        }

        /// <summary>
        /// Same as the header loader above, but each node, including this one, is also added to
        /// aList after its authors are loaded. The list receives the nodes in chain order.
        /// </summary>
        public int GetDBHeadbySql(string  connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
          DGExpertPSubSection citem;
          DGExpertPSubSection prev = null;
          SqlConnection myConnection = new SqlConnection(connStr);
          SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
          myConnection.Open();
          SqlDataReader myReader = myCommand.ExecuteReader();
          int i = 0;
          while(myReader.Read())  {

           if(i == 0) citem = this; else citem = new DGExpertPSubSection();
           i++;
           if(prev != null) prev.next = citem;
           if(!myReader.IsDBNull(0)) citem.IDX = myReader.GetInt32(0);
           if(!myReader.IsDBNull(1)) citem.XSource_IDX = myReader.GetInt32(1);
           if(!myReader.IsDBNull(2)) citem.XParent_IDX = myReader.GetInt32(2);
           if(!myReader.IsDBNull(3)) citem.XParent_TBL = myReader.GetString(3);
           if(!myReader.IsDBNull(4)) citem.XParent_OBJ = myReader.GetString(4);
           if(!myReader.IsDBNull(5)) citem.XCreateTime = myReader.GetDateTime(5);
           if(!myReader.IsDBNull(6)) citem.XTime = myReader.GetDateTime(6);
           if(!myReader.IsDBNull(7)) citem.XOwner = myReader.GetString(7);
           if(!myReader.IsDBNull(8)) citem.XReadPrvg = myReader.GetInt32(8);
           if(!myReader.IsDBNull(9)) citem.XWritePrvg = myReader.GetInt32(9);
           if(!myReader.IsDBNull(10)) citem.XCurrent = myReader.GetInt32(10);
           if(!myReader.IsDBNull(11)) citem.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
			 if(!myReader.IsDBNull(12)) citem.SSeName = myReader.GetString(12);

      if((maxLevel < 0) || ((cLevel+1) < maxLevel)) { 
           citem.aExpertPAuthor = new DGExpertPAuthor();
           citem.aExpertPAuthor.GetDBHeadbyPar(connStr, citem.IDX, cLevel+1, maxLevel);
 }          aList.Add(citem);
            prev = citem;
              }
          myReader.Close();
          myConnection.Close();
          return 1;
        }
       /// <summary>
       /// Full-column loader that also adds every node, including this one, to aList in chain
       /// order, after loading each node's full author chain as the level values allow.
       /// </summary>
       public int GetDBbySql(string  connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
          DGExpertPSubSection citem;
          DGExpertPSubSection prev = null;
          SqlConnection myConnection = new SqlConnection(connStr);
          SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
          myConnection.Open();
          SqlDataReader myReader = myCommand.ExecuteReader();
          int i = 0;
          while(myReader.Read())  {
           if(i == 0) citem = this; else citem = new DGExpertPSubSection();
           i++;
             if(prev != null) prev.next = citem;
             // for Query (IDX, XSource_IDX .....)
           if(!myReader.IsDBNull(0)) citem.IDX = myReader.GetInt32(0);
           if(!myReader.IsDBNull(1)) citem.XSource_IDX = myReader.GetInt32(1);
           if(!myReader.IsDBNull(2)) citem.XParent_IDX = myReader.GetInt32(2);
           if(!myReader.IsDBNull(3)) citem.XParent_TBL = myReader.GetString(3);
           if(!myReader.IsDBNull(4)) citem.XParent_OBJ = myReader.GetString(4);
           if(!myReader.IsDBNull(5)) citem.XCreateTime = myReader.GetDateTime(5);
           if(!myReader.IsDBNull(6)) citem.XTime = myReader.GetDateTime(6);
           if(!myReader.IsDBNull(7)) citem.XOwner = myReader.GetString(7);
           if(!myReader.IsDBNull(8)) citem.XReadPrvg = myReader.GetInt32(8);
           if(!myReader.IsDBNull(9)) citem.XWritePrvg = myReader.GetInt32(9);
           if(!myReader.IsDBNull(10)) citem.XCurrent = myReader.GetInt32(10);
           if(!myReader.IsDBNull(11)) citem.XStatus = myReader.GetInt32(11);
           if(!myReader.IsDBNull(12)) citem.SSeSeqID = myReader.GetString(12);
           if(!myReader.IsDBNull(13)) citem.SSeName = myReader.GetString(13);
           if(!myReader.IsDBNull(14)) citem.SSeSymName = myReader.GetString(14);
           if(!myReader.IsDBNull(15)) citem.SSeMainCure = myReader.GetString(15);
           if(!myReader.IsDBNull(16)) citem.SSeUsage = myReader.GetString(16);
           if(!myReader.IsDBNull(17)) citem.SSeCureMeasure = myReader.GetString(17);
           if(!myReader.IsDBNull(18)) citem.SSeNote = myReader.GetString(18);
           if(!myReader.IsDBNull(19)) citem.SSePrescription = myReader.GetString(19);
           if(!myReader.IsDBNull(20)) citem.SSeCategory = myReader.GetString(20);
           if(!myReader.IsDBNull(21)) citem.SSePictureFile = myReader.GetString(21);
           if(!myReader.IsDBNull(22)) citem.SSeVideoFile = myReader.GetString(22);

       if((maxLevel < 0) || ((cLevel+1) < maxLevel)) { 
           citem.aExpertPAuthor = new DGExpertPAuthor();
           citem.aExpertPAuthor.GetDBbyPar(connStr, citem.IDX, cLevel+1, maxLevel);
 }          aList.Add(citem);
             prev = citem;
              }
          myReader.Close();
          myConnection.Close();
          return 1;
        }
	/// <summary>
	/// Appends to aList the keys of current rows in source iSource whose SSeName equals sValue
	/// exactly. A null sValue is searched as "". The list is not cleared and this object is not
	/// changed.
	/// </summary>
	public void FindBySSeName( string  connStr, string sValue, int iSource, ArrayList aList)
	{
	  String mySql;
	  mySql="SELECT IDX from ExpertPSubSection where XCurrent = 1 AND XSource_IDX="+ iSource.ToString();
          mySql = mySql+" AND SSeName = @SSeName";
          SqlConnection myConnection = new SqlConnection(connStr);
         SqlCommand myCommand = new SqlCommand(mySql, myConnection);
          // The name goes in as a parameter, so quotes in it need no escaping here.
          myCommand.Parameters.AddWithValue("@SSeName", sValue ?? "");
          myConnection.Open();
          SqlDataReader myReader = myCommand.ExecuteReader();
          while(myReader.Read())  {
             if(!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
          }
          myReader.Close();
          myConnection.Close();
         } 

	/// <summary>
	/// Loads every current row in source iSource with the given name, filtered by parent only when
	/// iParent is positive, into this chain with full author trees, since maxLevel is -1. When
	/// nothing matches, this object stays unchanged.
	/// </summary>
	public void FindBySSeName( string  connStr, string sValue, int iSource, int iParent)
	{
	  String mySql = "";
          // The parent clause is built first and then placed after the source condition. For
          // iSource 3, iParent 8 and the name O'K, the query ends "XSource_IDX=3 AND XParent_IDX=8
          // AND SSeName = N'O''K'".
          if(iParent > 0) mySql = string.Format(" AND XParent_IDX="+ iParent.ToString());
	  mySql="SELECT * from ExpertPSubSection where XCurrent = 1 AND XSource_IDX="+ iSource.ToString() + mySql;
          // Single quotes are doubled so the name stays inside the N'...' literal, and a null name
          // is searched as "".
          mySql = mySql+" AND SSeName = N'"+(sValue ?? "").Replace("'", "''")+"'";
          GetDBbySql ( connStr,  mySql, 0, -1);
         } 

        /// <summary>
        /// Returns the last node of the chain, or this object itself when next is null.
        /// </summary>
        public DGExpertPSubSection GetLast()
        {
          DGExpertPSubSection citem;
          for(citem=this; citem!=null; citem = citem.next) {
            if(citem.next == null) return citem;   
	}
	     return null;
        }
        /// <summary>
        /// Copies the values of chain bp into this chain, reusing this object for the first source
        /// node and appending new nodes for the rest. IDX is not copied, so this object keeps its
        /// own key and appended nodes start at 0. Authors are deep-copied through new
        /// DGExpertPAuthor objects. It returns 0 for a null source and 1 otherwise.
        /// </summary>
        public int XCopy(DGExpertPSubSection bp)
        {
          if(bp == null) return 0;
          int iCnt = 0;
          DGExpertPSubSection citem = this;
          DGExpertPSubSection prev = citem;

       for(DGExpertPSubSection bitem = bp; bitem != null; bitem = bitem.next) {
         // From the second source node on, a new node is linked after the previous one, so any
         // nodes that followed this object are dropped. With a single source node, this object's
         // next is kept.
         if (iCnt != 0)  
         {  
             citem = new DGExpertPSubSection();
             prev.next = citem;
         }   
         iCnt++;
         citem.XSource_IDX = bitem.XSource_IDX;
         citem.XParent_IDX = bitem.XParent_IDX;
         citem.XParent_TBL = bitem.XParent_TBL;
         citem.XParent_OBJ = bitem.XParent_OBJ;
         citem.XCreateTime = bitem.XCreateTime;
         citem.XTime = bitem.XTime;
         citem.XOwner = bitem.XOwner;
         citem.XReadPrvg = bitem.XReadPrvg;
         citem.XWritePrvg = bitem.XWritePrvg;
         citem.XCurrent = bitem.XCurrent;
         citem.XStatus = bitem.XStatus;
         citem.SSeSeqID = bitem.SSeSeqID;
         citem.SSeName = bitem.SSeName;
         citem.SSeSymName = bitem.SSeSymName;
         citem.SSeMainCure = bitem.SSeMainCure;
         citem.SSeUsage = bitem.SSeUsage;
         citem.SSeCureMeasure = bitem.SSeCureMeasure;
         citem.SSeNote = bitem.SSeNote;
         citem.SSePrescription = bitem.SSePrescription;
         citem.SSeCategory = bitem.SSeCategory;
         citem.SSePictureFile = bitem.SSePictureFile;
         citem.SSeVideoFile = bitem.SSeVideoFile;

         // When a source node has no authors, the target node's author reference is left as it
         // was.
         if(bitem.aExpertPAuthor != null)  {
           citem.aExpertPAuthor = new DGExpertPAuthor();
           citem.aExpertPAuthor.XCopy(bitem.aExpertPAuthor);
         }
     prev = citem;
          }

          return 1;

      }
        /// <summary>
        /// Writes an indented text dump: a "*IDX: n" line, the housekeeping fields when iopt is
        /// positive, and every SSe field, with null shown as empty. Authors follow, indented two
        /// spaces deeper, then later nodes at the same indent after a blank line. With nind 2 the
        /// first line is "  *IDX: 5".
        /// </summary>
        public string ToString( int nind, int iopt)  {
	 string aStr = "";
	 // A node with IDX 0 or less yields "", and since the chain is followed recursively from here,
	 // nodes after it are not written either.
	 if (IDX <= 0) return aStr;
         string mStr = "";
         for(int i=0; i<nind; i++) mStr = mStr+" ";
       aStr = aStr + mStr+"*IDX: "+IDX.ToString()+"\r\n";
       if(iopt > 0) {
       aStr = aStr + mStr+"XSource_IDX: "+XSource_IDX.ToString()+"\r\n";
       aStr = aStr + mStr+"XParent_IDX: "+XParent_IDX.ToString()+"\r\n";
       aStr = aStr + mStr+"XParent_TBL: "+XParent_TBL+"\r\n";
       aStr = aStr + mStr+"XParent_OBJ: "+XParent_OBJ+"\r\n";
       if (XCreateTime != null) aStr = aStr + mStr + "XCreateTime: "+XCreateTime.ToString()+"\r\n";
       if (XTime != null) aStr = aStr + mStr + "XTime: "+XTime.ToString()+"\r\n";
       if (XOwner != null) aStr = aStr + mStr + "XOwner: "+XOwner+"\r\n";
       aStr = aStr + mStr+"XReadPrvg: "+XReadPrvg.ToString()+"\r\n";
       aStr = aStr + mStr+"XWritePrvg: "+XWritePrvg.ToString()+"\r\n";
       aStr = aStr + mStr+"XCurrent: "+XCurrent.ToString()+"\r\n";
       aStr = aStr + mStr+"XStatus: "+XStatus.ToString()+"\r\n";
           }
       aStr = aStr + mStr+"SSeSeqID: "+SSeSeqID+"\r\n";
       aStr = aStr + mStr+"SSeName: "+SSeName+"\r\n";
       aStr = aStr + mStr+"SSeSymName: "+SSeSymName+"\r\n";
       aStr = aStr + mStr+"SSeMainCure: "+SSeMainCure+"\r\n";
       aStr = aStr + mStr+"SSeUsage: "+SSeUsage+"\r\n";
       aStr = aStr + mStr+"SSeCureMeasure: "+SSeCureMeasure+"\r\n";
       aStr = aStr + mStr+"SSeNote: "+SSeNote+"\r\n";
       aStr = aStr + mStr+"SSePrescription: "+SSePrescription+"\r\n";
       aStr = aStr + mStr+"SSeCategory: "+SSeCategory+"\r\n";
       aStr = aStr + mStr+"SSePictureFile: "+SSePictureFile+"\r\n";
       aStr = aStr + mStr+"SSeVideoFile: "+SSeVideoFile+"\r\n";

          if(aExpertPAuthor != null)  {
           aStr = aStr + mStr + "ExpertPAuthor:\r\n";
           aStr = aStr+aExpertPAuthor.ToString(nind+2, iopt);
             }
          // The extra "\r\n" leaves one blank line between sibling records.
          if(next != null) aStr = aStr + "\r\n" + next.ToString(nind, iopt);

          return aStr;
}

        /// <summary>
        /// Writes HTML paragraphs with class MsoNormal, indented by nind non-breaking spaces. The
        /// first paragraph links the key with an href of the form "DGExpertPSubSection:5". SSe
        /// values are HTML-encoded, authors follow at nind+2 and later nodes at the same indent.
        /// </summary>
        public string ToHTML( int nind)  {
	 string aStr = "";
	 // A node with IDX 0 or less yields "" and also stops output for the nodes after it.
	 if (IDX <= 0) return aStr;
         string mStr = "";
         for(int i=0; i<nind; i++) mStr = mStr+"&nbsp;";
       aStr = aStr + "<P class=\"MsoNormal\"><span>"+mStr+"<b>*ExpertPSubSection: </b></span><a href=\"DGExpertPSubSection:"+ IDX.ToString()+"\">"+IDX.ToString()+"</a></P>";

       aStr = aStr+"<P class=\"MsoNormal\"><span>"+mStr+"&nbsp;&nbsp;<b>SSeSeqID: </b>"+System.Net.WebUtility.HtmlEncode(SSeSeqID)+"</span></P>";
       aStr = aStr+"<P class=\"MsoNormal\"><span>"+mStr+"&nbsp;&nbsp;<b>SSeName: </b>"+System.Net.WebUtility.HtmlEncode(SSeName)+"</span></P>";
       aStr = aStr+"<P class=\"MsoNormal\"><span>"+mStr+"&nbsp;&nbsp;<b>SSeSymName: </b>"+System.Net.WebUtility.HtmlEncode(SSeSymName)+"</span></P>";
       aStr = aStr+"<P class=\"MsoNormal\"><span>"+mStr+"&nbsp;&nbsp;<b>SSeMainCure: </b>"+System.Net.WebUtility.HtmlEncode(SSeMainCure)+"</span></P>";
       aStr = aStr+"<P class=\"MsoNormal\"><span>"+mStr+"&nbsp;&nbsp;<b>SSeUsage: </b>"+System.Net.WebUtility.HtmlEncode(SSeUsage)+"</span></P>";
       aStr = aStr+"<P class=\"MsoNormal\"><span>"+mStr+"&nbsp;&nbsp;<b>SSeCureMeasure: </b>"+System.Net.WebUtility.HtmlEncode(SSeCureMeasure)+"</span></P>";
       aStr = aStr+"<P class=\"MsoNormal\"><span>"+mStr+"&nbsp;&nbsp;<b>SSeNote: </b>"+System.Net.WebUtility.HtmlEncode(SSeNote)+"</span></P>";
       aStr = aStr+"<P class=\"MsoNormal\"><span>"+mStr+"&nbsp;&nbsp;<b>SSePrescription: </b>"+System.Net.WebUtility.HtmlEncode(SSePrescription)+"</span></P>";
       aStr = aStr+"<P class=\"MsoNormal\"><span>"+mStr+"&nbsp;&nbsp;<b>SSeCategory: </b>"+System.Net.WebUtility.HtmlEncode(SSeCategory)+"</span></P>";
       aStr = aStr+"<P class=\"MsoNormal\"><span>"+mStr+"&nbsp;&nbsp;<b>SSePictureFile: </b>"+System.Net.WebUtility.HtmlEncode(SSePictureFile)+"</span></P>";
       aStr = aStr+"<P class=\"MsoNormal\"><span>"+mStr+"&nbsp;&nbsp;<b>SSeVideoFile: </b>"+System.Net.WebUtility.HtmlEncode(SSeVideoFile)+"</span></P>";

          if(aExpertPAuthor != null)  {
             aStr = aStr+aExpertPAuthor.ToHTML(nind+2);
             }

          if(next != null) aStr = aStr + next.ToHTML(nind);

          return aStr;
}
        /// <summary>
        /// Writes indented plain text that begins with a tag marker built from the key. For IDX 7
        /// and nind 0 the first line is
        /// "*ExpertPSubSection:&lt;&lt;7@DGExpertPSubSection:7&gt;&gt;". SSe fields follow,
        /// indented two more spaces, with values unencoded.
        /// </summary>
        public string ToTagString( int nind)  {
	 string aStr = "";
	 // As with the other writers, a node without a positive key ends the output for itself and the
	 // nodes after it.
	 if (IDX <= 0) return aStr;
         string mStr = "";
         for(int i=0; i<nind; i++) mStr = mStr+" ";

         aStr = aStr + mStr+"*ExpertPSubSection:<<"+ IDX.ToString()+"@DGExpertPSubSection:"+IDX.ToString()+">>\r\n";

       aStr = aStr + mStr+"  SSeSeqID: "+SSeSeqID+"\r\n";
       aStr = aStr + mStr+"  SSeName: "+SSeName+"\r\n";
       aStr = aStr + mStr+"  SSeSymName: "+SSeSymName+"\r\n";
       aStr = aStr + mStr+"  SSeMainCure: "+SSeMainCure+"\r\n";
       aStr = aStr + mStr+"  SSeUsage: "+SSeUsage+"\r\n";
       aStr = aStr + mStr+"  SSeCureMeasure: "+SSeCureMeasure+"\r\n";
       aStr = aStr + mStr+"  SSeNote: "+SSeNote+"\r\n";
       aStr = aStr + mStr+"  SSePrescription: "+SSePrescription+"\r\n";
       aStr = aStr + mStr+"  SSeCategory: "+SSeCategory+"\r\n";
       aStr = aStr + mStr+"  SSePictureFile: "+SSePictureFile+"\r\n";
       aStr = aStr + mStr+"  SSeVideoFile: "+SSeVideoFile+"\r\n";

          if(aExpertPAuthor != null)  {
             aStr = aStr+aExpertPAuthor.ToTagString(nind+2);
             }

          // Later nodes are written at the same indent, after this node's author subtree.
          if(next != null) aStr = aStr + next.ToTagString(nind);

          return aStr;
}
   } // 클래스 DGExpertPSubSection
 //######################################################################
} //namespace Com.Torvilio.ExpertP
