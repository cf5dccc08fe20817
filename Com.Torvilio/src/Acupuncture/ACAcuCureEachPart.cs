/*
 * Holds one row of the AcuCureEachPart table in public fields and chains several rows through the
 * next field, so most routines act on a whole list that starts at the called instance. The GetDB
 * loaders and FindByCureEachPartName run SQL text through a reader. The first row lands in this
 * instance, and each further row goes into a new node linked after the one before. AddDB, EditDB
 * and DeleteDB walk the same chain and call one stored procedure per node, each on a connection of
 * its own. ToXML, ToString, ToHTML and ToTagString render every node in turn. The parent is an
 * ACAcuCureEachSubSection row, found through XParent_IDX. Header-only loads fill 13 columns and
 * raise XStatus by RecordStatusEnum.HeaderOnly, so callers can tell partial records apart.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;

using System.Text;

using Com.Torvilio.XHelper;

using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Acupuncture
{
	#region ACAcuCureEachPart Object
	/// <summary>
	/// One record plus the link to the next record. The chain is built by the loaders and by XCopy,
	/// and ResetLink, ToXML, the save routines and the dump routines all follow it through next.
	/// </summary>
	[Serializable]
    public class ACAcuCureEachPart
	{
		#region Local Variables
        /// <summary>
        /// Table key. A value of 0 or less means the record is not stored: DeleteDB stops there,
        /// the dump routines return an empty string, and EditDB adds instead of edits.
        /// </summary>
        public int			 IDX;							
		/// <summary>
		/// Matched together with CureEachPartName by FindByCureEachPartName and CheckNameDB when
		/// looking a record up by name.
		/// </summary>
		public int			 XSource_IDX;					
		/// <summary>
		/// Key of the parent ACAcuCureEachSubSection row. GetParentData and GetParentStr act only
		/// when it is above 0, and AddDB and EditDB copy the head node's value onto every node
		/// before saving.
		/// </summary>
		public int			 XParent_IDX;					
		/// <summary>
		/// Saved as NVarChar(64). AddDB and EditDB fill it with "AcuCureEachSubSection" when it is
		/// null or empty, and the node keeps that default afterwards.
		/// </summary>
		public string		 XParent_TBL;					
		/// <summary>
		/// Saved as NVarChar(64). AddDB and EditDB default it to "ACAcuCureEachSubSection" when it
		/// is null or empty.
		/// </summary>
		public string		 XParent_OBJ;					
		/// <summary>
		/// Nullable, so the save routines can send DBNull. ToXML and ToString leave it out when it
		/// has no value.
		/// </summary>
		public DateTime?	 XCreateTime;					
		/// <summary>
		/// Also nullable and handled like XCreateTime. The constructor and Init both stamp it with
		/// DateTime.Now.
		/// </summary>
		public DateTime?	 XTime;						
		/// <summary>
		/// Taken from MDGVar.CurrentUserID on construction. A null value becomes DBNull on save and
		/// is left out of XML and text dumps.
		/// </summary>
		public string		 XOwner;						
		/// <summary>
		/// The read and write privilege numbers are taken from MDGVar on construction and sent as
		/// Int parameters on save.
		/// </summary>
		public int			 XReadPrvg;						
		public int			 XWritePrvg;					
		/// <summary>
		/// The loaders by parent and by filter return only rows whose XCurrent is 1, and
		/// GetDisplayStr does the same.
		/// </summary>
		public int			 XCurrent;						
		/// <summary>
		/// Set to RecordStatusEnum.Actived on construction. The header-only loaders store the
		/// column value plus RecordStatusEnum.HeaderOnly here.
		/// </summary>
		public int			 XStatus;						
		/// <summary>
		/// Saved as NVarChar(32). GetDisplayStr shows it ahead of the name.
		/// </summary>
		public string		 CureEachPartSeq;				
		/// <summary>
		/// Saved as NVarChar(128). It is the search key for both FindByCureEachPartName overloads,
		/// so CheckNameDB and EditDB with fCheckName depend on it.
		/// </summary>
		public string		 CureEachPartName;				
		/// <summary>
		/// This field and the next four are saved as NText, with no size limit on the parameter.
		/// </summary>
		public string		 CureEachPartContent;			
		public string		 CureEachEffective;				
		public string		 CureEachDiagnosis;				
		/// <summary>
		/// ResetLink rewrites this field in place on every node of the chain.
		/// </summary>
		public string		 CureEachPrescription;			
		public string		 CureEachPresTheory;				
		/// <summary>
		/// The picture and video file fields are saved as NVarChar(1024) and are written as escaped
		/// text only, never read as files here.
		/// </summary>
		public string		 CureEachPartPictureFile;		
		public string		 CureEachPartVideoFile;			

        /// <summary>
        /// Next record in the chain, or null at the tail. GetDBbySql, GetDBHeadbySql and XCopy set
        /// it, and the chain-walking routines stop at the first null.
        /// </summary>
        public ACAcuCureEachPart next;

        /// <summary>
        /// Walks from this node to the tail. For each node it passes CureEachPrescription by
        /// reference first to Helper.RemoveLink and then to Helper.SetLink with aList, so SetLink
        /// always works on whatever RemoveLink left. Both calls can replace the string on every
        /// node.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            ACAcuCureEachPart cp = this;
            while (cp != null)
            {
                Helper.RemoveLink(ref cp.CureEachPrescription);
                Helper.SetLink(ref cp.CureEachPrescription, aList);
                cp = cp.next;
            }
        }
        /// <summary>
        /// The parent record. Only GetParentData fills it, so it stays null until that call
        /// succeeds on a node with XParent_IDX above 0.
        /// </summary>
        public ACAcuCureEachSubSection aParent = null;
		#endregion

		#region Constructor
		/// <summary>
		/// Stamps a new record with the current time for both timestamps, with the current user and
		/// privileges from MDGVar, and with Actived status. Content fields start null and IDX
		/// starts at 0, so a fresh instance counts as unsaved.
		/// </summary>
		public ACAcuCureEachPart()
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
		/// Sets the same audit values as the constructor on an existing instance. Key, chain and
		/// content fields are left as they are.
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
		#endregion

		#region Parent Data Related Members
		/// <summary>
		/// When XParent_IDX is above 0, replaces aParent with a new ACAcuCureEachSubSection and
		/// loads it by that key, passing cLevel and maxLevel through. With no parent key, aParent
		/// keeps its earlier value, which may be null.
		/// </summary>
		public void GetParentData(
            string connStr, 
            int cLevel,
            int maxLevel)
		{
			if (XParent_IDX > 0)
			{
				aParent = new ACAcuCureEachSubSection();
		        aParent.GetDB(
                    connStr,
                    XParent_IDX, 
                    cLevel, 
                    maxLevel);
			}

		}
		/// <summary>
		/// Returns the parent's display text, or "" when XParent_IDX is 0 or less. The local
		/// aParent hides the field of the same name, so this call never sets the cached parent.
		/// </summary>
		public string GetParentStr(
            string connStr)
		{
			if (!(XParent_IDX > 0))
				return "";

			ACAcuCureEachSubSection aParent = new ACAcuCureEachSubSection();
			return aParent.GetDisplayStr(
                connStr, 
                XParent_IDX);
		}
		#endregion

		#region XML Conversion Routine

		/// <summary>
		/// Builds an XML fragment for this node, and for the rest of the chain when iOne is 0. For
		/// a two-node chain with sTag "L" the result has the shape "&lt;L&gt;
		/// &lt;ACAcuCureEachPart&gt; &lt;ACAcuCureEachParttop IDX='1'
		/// .../&gt;&lt;/ACAcuCureEachPart&gt;  &lt;ACAcuCureEachPart&gt;
		/// ...&lt;/ACAcuCureEachPart&gt; &lt;/L&gt; ". The recursive call passes an empty tag, so
		/// the wrapper appears only once, around the whole chain.
		/// </summary>
		public string ToXML(
            int		iOne,
			string	sTag,
			int		iHead)
		{
			string sXML = "";

			// A null or empty sTag means no wrapper element at all, which is how the recursive
			// calls for later nodes suppress it.
			if (sTag != "" && sTag != null)
			{
				sXML += @"<" + sTag + @"> ";
			}
			sXML += @"<ACAcuCureEachPart> ";

			// All values go into attributes of one self-closing ACAcuCureEachParttop element,
			// nested inside an ACAcuCureEachPart element.
			sXML += @"<ACAcuCureEachParttop ";

			// IDX is always written, even when it is 0 for an unsaved record.
			sXML += @"IDX='" + IDX.ToString() + @"' ";

			// With iHead above 0, the audit fields are added as well; with 0 or less, only IDX and
			// the content fields appear.
			if (iHead>0)
			{
				sXML += @"XSource_IDX='" + XSource_IDX.ToString() + @"' ";
				sXML += @"XParent_IDX='" + XParent_IDX.ToString() + @"' ";
				sXML += @"XParent_TBL='" + XParent_TBL + @"' ";
				sXML += @"XParent_OBJ='" + XParent_OBJ + @"' ";

                // The nullable value is turned into text with DateTime's default ToString, so the
                // format follows the current culture.
                if ( XCreateTime.HasValue != false )
				    sXML += @"XCreateTime='" + XCreateTime.ToString() + @"' ";
                if ( XTime.HasValue != false )
				    sXML += @"XTime='" + XTime.ToString() + @"' ";
                if ( XOwner != null )
				    sXML += @"XOwner='" + XOwner + @"' ";
				sXML += @"XReadPrvg='" + XReadPrvg.ToString() + @"' ";
				sXML += @"XWritePrvg='" + XWritePrvg.ToString() + @"' ";
				sXML += @"XCurrent='" + XCurrent.ToString() + @"' ";
				sXML += @"XStatus='" + XStatus.ToString() + @"' ";
			}

            // Content fields pass through SecurityElement.Escape, which replaces quotes,
            // ampersands and angle brackets inside the single-quoted attributes. A null field
            // produces no attribute, while an empty string still produces an empty one.
            if ( CureEachPartSeq != null )
			    sXML += @"CureEachPartSeq='" + System.Security.SecurityElement.Escape(CureEachPartSeq) + @"' ";
            if ( CureEachPartName != null )
			    sXML += @"CureEachPartName='" + System.Security.SecurityElement.Escape(CureEachPartName) + @"' ";
            if ( CureEachPartContent != null )
			    sXML += @"CureEachPartContent='" + System.Security.SecurityElement.Escape(CureEachPartContent) + @"' ";
            if ( CureEachEffective != null )
			    sXML += @"CureEachEffective='" + System.Security.SecurityElement.Escape(CureEachEffective) + @"' ";
            if ( CureEachDiagnosis != null )
			    sXML += @"CureEachDiagnosis='" + System.Security.SecurityElement.Escape(CureEachDiagnosis) + @"' ";
            if ( CureEachPrescription != null )
			    sXML += @"CureEachPrescription='" + System.Security.SecurityElement.Escape(CureEachPrescription) + @"' ";
            if ( CureEachPresTheory != null )
			    sXML += @"CureEachPresTheory='" + System.Security.SecurityElement.Escape(CureEachPresTheory) + @"' ";
            if ( CureEachPartPictureFile != null )
			    sXML += @"CureEachPartPictureFile='" + System.Security.SecurityElement.Escape(CureEachPartPictureFile) + @"' ";
            if ( CureEachPartVideoFile != null )
			    sXML += @"CureEachPartVideoFile='" + System.Security.SecurityElement.Escape(CureEachPartVideoFile) + @"' ";
			
			sXML += @"/>";

			sXML += @"</ACAcuCureEachPart> ";

			// iOne of 0 means the whole chain; any other value renders only this node.
			if (iOne==0 && next != null)
				sXML += @" " + next.ToXML(iOne, "", iHead);

			if (sTag != "" && sTag != null)
			{
				sXML += @"</" + sTag + @"> ";
			}

			return sXML;
		}
		#endregion

		#region Database Access Routine

        #region Add/Edit/Delete DB Methods
		/// <summary>
		/// Inserts every node of the chain with the AcuCureEachPartAdd stored procedure and writes
		/// each procedure's return value into that node's IDX. Returns the first positive return
		/// value. For example, returns of 0, 15 and 16 give 15, and if no node gets a positive
		/// value the last return value comes back.
		/// </summary>
		public int AddDB(
            string connStr, 
            bool fChild, 
            bool fCheckName)
		{
			int			nRc = 0;
			int			nR1 = 0;
			string   	sMsg = "";
			ACAcuCureEachPart
						aCure;

			aCure = this;
			// The head's parent key is read once, before the loop. Every node is saved under that
			// parent, whatever its own XParent_IDX held.
			int parent_idx = this.XParent_IDX;
			while (aCure != null)
			{
				aCure.XParent_IDX = parent_idx;
				// A new connection is opened and closed for each node, so the nodes are inserted
				// in separate calls, one after another.
				SqlConnection objMyConnx = new SqlConnection( connStr );

				SqlCommand objMyCommand = new SqlCommand("AcuCureEachPartAdd", objMyConnx);

				objMyCommand.CommandType = CommandType.StoredProcedure;

				// The procedure's RETURN value is read back as the new key once the command has
				// run.
				SqlParameter objParam1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				objParam1.Direction = ParameterDirection.ReturnValue;
				objMyCommand.Parameters.Add(objParam1);

				// The defaults are written onto the node itself before the parameters are built,
				// so the node keeps these names after the save.
				if (String.IsNullOrEmpty(aCure.XParent_TBL)) aCure.XParent_TBL = "AcuCureEachSubSection";
				if (String.IsNullOrEmpty(aCure.XParent_OBJ)) aCure.XParent_OBJ = "ACAcuCureEachSubSection";

			    SqlParameter XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
			    XSource_IDX.Value = aCure.XSource_IDX;
			    objMyCommand.Parameters.Add(XSource_IDX);

			    SqlParameter XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
			    XParent_IDX.Value = aCure.XParent_IDX;
			    objMyCommand.Parameters.Add(XParent_IDX);

			    SqlParameter XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
			    if (aCure.XParent_TBL == null)
				    XParent_TBL.Value = System.DBNull.Value;
			    else
				    XParent_TBL.Value = aCure.XParent_TBL;
			    objMyCommand.Parameters.Add(XParent_TBL);

			    SqlParameter XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
			    if (aCure.XParent_OBJ == null)
				    XParent_OBJ.Value = System.DBNull.Value;
			    else
				    XParent_OBJ.Value = aCure.XParent_OBJ;
			    objMyCommand.Parameters.Add(XParent_OBJ);

			    SqlParameter XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
			    if (aCure.XCreateTime == null)
				    XCreateTime.Value = System.DBNull.Value;
			    else
				    XCreateTime.Value = aCure.XCreateTime;
			    objMyCommand.Parameters.Add(XCreateTime);

			    SqlParameter XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
			    if (aCure.XTime == null)
				    XTime.Value = System.DBNull.Value;
			    else
				    XTime.Value = aCure.XTime;
			    objMyCommand.Parameters.Add(XTime);

			    SqlParameter XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
			    if (aCure.XOwner == null)
				    XOwner.Value = System.DBNull.Value;
			    else
				    XOwner.Value = aCure.XOwner;
			    objMyCommand.Parameters.Add(XOwner);

			    SqlParameter XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
			    XReadPrvg.Value = aCure.XReadPrvg;
			    objMyCommand.Parameters.Add(XReadPrvg);

			    SqlParameter XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
			    XWritePrvg.Value = aCure.XWritePrvg;
			    objMyCommand.Parameters.Add(XWritePrvg);

			    SqlParameter XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			    XCurrent.Value = aCure.XCurrent;
			    objMyCommand.Parameters.Add(XCurrent);

			    SqlParameter XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			    XStatus.Value = aCure.XStatus;
			    objMyCommand.Parameters.Add(XStatus);

			    SqlParameter CureEachPartSeq = new SqlParameter("@CureEachPartSeq", SqlDbType.NVarChar, 32);
			    if (aCure.CureEachPartSeq == null)
				    CureEachPartSeq.Value = System.DBNull.Value;
			    else
				    CureEachPartSeq.Value = aCure.CureEachPartSeq;
			    objMyCommand.Parameters.Add(CureEachPartSeq);

			    SqlParameter CureEachPartName = new SqlParameter("@CureEachPartName", SqlDbType.NVarChar, 128);
			    if (aCure.CureEachPartName == null)
				    CureEachPartName.Value = System.DBNull.Value;
			    else
				    CureEachPartName.Value = aCure.CureEachPartName;
			    objMyCommand.Parameters.Add(CureEachPartName);

			    // NText parameters are created without a size, unlike the NVarChar ones, which
			    // carry the column lengths 32, 128, 64 and 1024.
			    SqlParameter CureEachPartContent = new SqlParameter("@CureEachPartContent", SqlDbType.NText);
			    if (aCure.CureEachPartContent == null)
				    CureEachPartContent.Value = System.DBNull.Value;
			    else
				    CureEachPartContent.Value = aCure.CureEachPartContent;
			    objMyCommand.Parameters.Add(CureEachPartContent);

			    SqlParameter CureEachEffective = new SqlParameter("@CureEachEffective", SqlDbType.NText);
			    if (aCure.CureEachEffective == null)
				    CureEachEffective.Value = System.DBNull.Value;
			    else
				    CureEachEffective.Value = aCure.CureEachEffective;
			    objMyCommand.Parameters.Add(CureEachEffective);

			    SqlParameter CureEachDiagnosis = new SqlParameter("@CureEachDiagnosis", SqlDbType.NText);
			    if (aCure.CureEachDiagnosis == null)
				    CureEachDiagnosis.Value = System.DBNull.Value;
			    else
				    CureEachDiagnosis.Value = aCure.CureEachDiagnosis;
			    objMyCommand.Parameters.Add(CureEachDiagnosis);

			    SqlParameter CureEachPrescription = new SqlParameter("@CureEachPrescription", SqlDbType.NText);
			    if (aCure.CureEachPrescription == null)
				    CureEachPrescription.Value = System.DBNull.Value;
			    else
				    CureEachPrescription.Value = aCure.CureEachPrescription;
			    objMyCommand.Parameters.Add(CureEachPrescription);

			    SqlParameter CureEachPresTheory = new SqlParameter("@CureEachPresTheory", SqlDbType.NText);
			    if (aCure.CureEachPresTheory == null)
				    CureEachPresTheory.Value = System.DBNull.Value;
			    else
				    CureEachPresTheory.Value = aCure.CureEachPresTheory;
			    objMyCommand.Parameters.Add(CureEachPresTheory);

			    SqlParameter CureEachPartPictureFile = new SqlParameter("@CureEachPartPictureFile", SqlDbType.NVarChar, 1024);
			    if (aCure.CureEachPartPictureFile == null)
				    CureEachPartPictureFile.Value = System.DBNull.Value;
			    else
				    CureEachPartPictureFile.Value = aCure.CureEachPartPictureFile;
			    objMyCommand.Parameters.Add(CureEachPartPictureFile);

			    SqlParameter CureEachPartVideoFile = new SqlParameter("@CureEachPartVideoFile", SqlDbType.NVarChar, 1024);
			    if (aCure.CureEachPartVideoFile == null)
				    CureEachPartVideoFile.Value = System.DBNull.Value;
			    else
				    CureEachPartVideoFile.Value = aCure.CureEachPartVideoFile;
			    objMyCommand.Parameters.Add(CureEachPartVideoFile);

			    // The connection is open only while the single command runs. The return value is
			    // read after Close, since it is already held in the parameter object.
			    objMyConnx.Open();
			    objMyCommand.ExecuteNonQuery();
			    objMyConnx.Close();

			    // The RETURN value is cast straight to Int32, so the procedure must return an
			    // integer key.
			    nRc = (Int32)(objParam1.Value);
			    aCure.IDX = nRc;

			    if (fChild)
			    {
			    }

			    // nR1 takes the first positive value and is not overwritten after that.
			    if (nR1 <= 0)
				    nR1 = nRc;

				// Moving on to next is the only thing that ends the loop, so a chain that loops
				// back on itself would never finish.
				aCure = aCure.next;
			}//aCure != null

			return (nR1);
		}
        /// <summary>
        /// Runs the AcuCureEachPartCopy stored procedure for the row iIDX with the given XCurrent
        /// and XStatus and returns the procedure's RETURN value. A key of 0 or less returns 0
        /// without touching the database. No field of this instance changes.
        /// </summary>
        public int CopyDB(
            string connStr,
            int    iIDX, 
            int		iCurrent, 
            int		iStatus)
        {
            if ( iIDX <= 0 )
                return 0;

            SqlConnection objMyConnx = new SqlConnection( connStr );

            SqlCommand objMyCommand = new SqlCommand("AcuCureEachPartCopy", objMyConnx);

            objMyCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter objParam1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            objParam1.Direction = ParameterDirection.ReturnValue;
            objMyCommand.Parameters.Add(objParam1);

            SqlParameter iIDX1 = new SqlParameter("@IDX", SqlDbType.Int, 4);
            iIDX1.Value = iIDX;
            objMyCommand.Parameters.Add(iIDX1);

            SqlParameter iCurrent1 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            iCurrent1.Value = iCurrent;
            objMyCommand.Parameters.Add(iCurrent1);

            SqlParameter iStatus1 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            iStatus1.Value = iStatus;
            objMyCommand.Parameters.Add(iStatus1);

            objMyConnx.Open();
            objMyCommand.ExecuteNonQuery();

            int nRc = (Int32)(objParam1.Value);
            objMyConnx.Close();

            return nRc;
        }
        /// <summary>
        /// Looks up a stored row with the same CureEachPartName and XSource_IDX as ap, and the same
        /// XParent_IDX when ap's is above 0. Returns that row's key, or -1 when nothing matches.
        /// The lookup loads into a scratch instance, so when several rows match, the key of the
        /// first row read is returned.
        /// </summary>
        public int CheckNameDB(
            string connStr,
            ACAcuCureEachPart ap)
        {
            ACAcuCureEachPart ap1 = new ACAcuCureEachPart();
            ap1.FindByCureEachPartName (connStr,ap.CureEachPartName, 
                    ap.XSource_IDX, ap.XParent_IDX);
            if (ap1.IDX > 0)
                return ap1.IDX;
            return -1;
        }
		/// <summary>
		/// Saves every node of the chain, choosing per node between AcuCureEachPartEdit when IDX is
		/// above 0 and AcuCureEachPartAdd otherwise. Each node's IDX is then set to the procedure's
		/// return value, and the first positive return value is returned. Like AddDB, it puts every
		/// node under the head's parent key before saving.
		/// </summary>
		public int EditDB(
            string connStr, 
            bool fChild, 
            bool fCheckName)
		{
			ACAcuCureEachPart aCure;
			aCure = this;

			int			nRc = 0;
			int			nR1 = 0;
            string sCommand = "";
            int parent_idx = this.XParent_IDX;
            while (aCure != null)
			{
				aCure.XParent_IDX = parent_idx;
				// With fCheckName, the node's IDX is always replaced by the lookup result. A name
				// not found gives -1, which turns the save into an add even if the node held a
				// valid key.
				if		(fCheckName)	
					aCure.IDX = CheckNameDB(connStr, aCure);                  

				SqlConnection objMyConnx = new SqlConnection( connStr );
				SqlConnection objMyConnx1 = new SqlConnection( connStr );

                // The procedure name is chosen per node, and the last choice is the one printed in
                // the console line after the loop.
                sCommand = "AcuCureEachPartAdd"; 
                if (aCure.IDX > 0)
                    sCommand = "AcuCureEachPartEdit";

				SqlCommand objMyCommand = new SqlCommand(sCommand, objMyConnx1);

				objMyCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter objParam1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				objParam1.Direction = ParameterDirection.ReturnValue;
				objMyCommand.Parameters.Add(objParam1);

				if (String.IsNullOrEmpty(aCure.XParent_TBL)) aCure.XParent_TBL = "AcuCureEachSubSection";
				if (String.IsNullOrEmpty(aCure.XParent_OBJ)) aCure.XParent_OBJ = "ACAcuCureEachSubSection";

			    SqlParameter XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
			    XSource_IDX.Value = aCure.XSource_IDX;
			    objMyCommand.Parameters.Add(XSource_IDX);

			    SqlParameter XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
			    XParent_IDX.Value = aCure.XParent_IDX;
			    objMyCommand.Parameters.Add(XParent_IDX);

			    SqlParameter XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
			    if (aCure.XParent_TBL == null)
				    XParent_TBL.Value = System.DBNull.Value;
			    else
				    XParent_TBL.Value = aCure.XParent_TBL;
			    objMyCommand.Parameters.Add(XParent_TBL);

			    SqlParameter XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
			    if (aCure.XParent_OBJ == null)
				    XParent_OBJ.Value = System.DBNull.Value;
			    else
				    XParent_OBJ.Value = aCure.XParent_OBJ;
			    objMyCommand.Parameters.Add(XParent_OBJ);

			    SqlParameter XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
			    if (aCure.XCreateTime == null)
				    XCreateTime.Value = System.DBNull.Value;
			    else
				    XCreateTime.Value = aCure.XCreateTime;
			    objMyCommand.Parameters.Add(XCreateTime);

			    SqlParameter XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
			    if (aCure.XTime == null)
				    XTime.Value = System.DBNull.Value;
			    else
				    XTime.Value = aCure.XTime;
			    objMyCommand.Parameters.Add(XTime);

			    SqlParameter XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
			    if (aCure.XOwner == null)
				    XOwner.Value = System.DBNull.Value;
			    else
				    XOwner.Value = aCure.XOwner;
			    objMyCommand.Parameters.Add(XOwner);

			    SqlParameter XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
			    XReadPrvg.Value = aCure.XReadPrvg;
			    objMyCommand.Parameters.Add(XReadPrvg);

			    SqlParameter XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
			    XWritePrvg.Value = aCure.XWritePrvg;
			    objMyCommand.Parameters.Add(XWritePrvg);

			    SqlParameter XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			    XCurrent.Value = aCure.XCurrent;
			    objMyCommand.Parameters.Add(XCurrent);

			    SqlParameter XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			    XStatus.Value = aCure.XStatus;
			    objMyCommand.Parameters.Add(XStatus);

			    SqlParameter CureEachPartSeq = new SqlParameter("@CureEachPartSeq", SqlDbType.NVarChar, 32);
			    if (aCure.CureEachPartSeq == null)
				    CureEachPartSeq.Value = System.DBNull.Value;
			    else
				    CureEachPartSeq.Value = aCure.CureEachPartSeq;
			    objMyCommand.Parameters.Add(CureEachPartSeq);

			    SqlParameter CureEachPartName = new SqlParameter("@CureEachPartName", SqlDbType.NVarChar, 128);
			    if (aCure.CureEachPartName == null)
				    CureEachPartName.Value = System.DBNull.Value;
			    else
				    CureEachPartName.Value = aCure.CureEachPartName;
			    objMyCommand.Parameters.Add(CureEachPartName);

			    SqlParameter CureEachPartContent = new SqlParameter("@CureEachPartContent", SqlDbType.NText);
			    if (aCure.CureEachPartContent == null)
				    CureEachPartContent.Value = System.DBNull.Value;
			    else
				    CureEachPartContent.Value = aCure.CureEachPartContent;
			    objMyCommand.Parameters.Add(CureEachPartContent);

			    SqlParameter CureEachEffective = new SqlParameter("@CureEachEffective", SqlDbType.NText);
			    if (aCure.CureEachEffective == null)
				    CureEachEffective.Value = System.DBNull.Value;
			    else
				    CureEachEffective.Value = aCure.CureEachEffective;
			    objMyCommand.Parameters.Add(CureEachEffective);

			    SqlParameter CureEachDiagnosis = new SqlParameter("@CureEachDiagnosis", SqlDbType.NText);
			    if (aCure.CureEachDiagnosis == null)
				    CureEachDiagnosis.Value = System.DBNull.Value;
			    else
				    CureEachDiagnosis.Value = aCure.CureEachDiagnosis;
			    objMyCommand.Parameters.Add(CureEachDiagnosis);

			    SqlParameter CureEachPrescription = new SqlParameter("@CureEachPrescription", SqlDbType.NText);
			    if (aCure.CureEachPrescription == null)
				    CureEachPrescription.Value = System.DBNull.Value;
			    else
				    CureEachPrescription.Value = aCure.CureEachPrescription;
			    objMyCommand.Parameters.Add(CureEachPrescription);

			    SqlParameter CureEachPresTheory = new SqlParameter("@CureEachPresTheory", SqlDbType.NText);
			    if (aCure.CureEachPresTheory == null)
				    CureEachPresTheory.Value = System.DBNull.Value;
			    else
				    CureEachPresTheory.Value = aCure.CureEachPresTheory;
			    objMyCommand.Parameters.Add(CureEachPresTheory);

			    SqlParameter CureEachPartPictureFile = new SqlParameter("@CureEachPartPictureFile", SqlDbType.NVarChar, 1024);
			    if (aCure.CureEachPartPictureFile == null)
				    CureEachPartPictureFile.Value = System.DBNull.Value;
			    else
				    CureEachPartPictureFile.Value = aCure.CureEachPartPictureFile;
			    objMyCommand.Parameters.Add(CureEachPartPictureFile);

			    SqlParameter CureEachPartVideoFile = new SqlParameter("@CureEachPartVideoFile", SqlDbType.NVarChar, 1024);
			    if (aCure.CureEachPartVideoFile == null)
				    CureEachPartVideoFile.Value = System.DBNull.Value;
			    else
				    CureEachPartVideoFile.Value = aCure.CureEachPartVideoFile;
			    objMyCommand.Parameters.Add(CureEachPartVideoFile);

                // Only the edit call gets @IDX, added after all the other parameters. The add
                // procedure receives no key.
                if (aCure.IDX > 0)
                {
            	    SqlParameter iIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
		            iIDX.Value = aCure.IDX;
		            objMyCommand.Parameters.Add(iIDX);
                }

				objMyConnx1.Open();
				objMyCommand.ExecuteNonQuery();
				objMyConnx1.Close();

				// For edits too, IDX is overwritten with the procedure's RETURN value, so the edit
				// procedure must return the row's key for the node to keep it.
				nRc = (Int32)(objParam1.Value);

				if (fChild)
    	    	{
				}

				if (nR1 <= 0)
					nR1 = nRc;
				aCure.IDX = nRc;

				aCure = aCure.next;
			}//aCure != null
			// Logs the command used for the last node, the head node's name and the returned key.
			Console.WriteLine("ACAcuCureEachPart {0} {1}  => {2}", 
                sCommand, 
                CureEachPartName, 
                nR1);
			return (nR1);
		}
		/// <summary>
		/// Deletes each node's row through AcuCureEachPartDelete by IDX, walking from this node to
		/// the tail. It returns 0 at the first node whose IDX is 0 or less: earlier deletions stay
		/// done and later nodes are skipped. Otherwise it returns 1. The in-memory nodes keep their
		/// keys and fields.
		/// </summary>
		public int DeleteDB(
            string connStr, 
            bool fChild)
		{
			ACAcuCureEachPart aCure = this;
            string sCommand = "AcuCureEachPartDelete";
			while (aCure != null)
			{
				if (fChild)
				{
				}
				if (aCure.IDX <= 0)
					return 0;
				SqlConnection objMyConnx = new SqlConnection( connStr );
			    SqlCommand objMyCommand = new SqlCommand(sCommand, objMyConnx);
			    objMyCommand.CommandType = CommandType.StoredProcedure;

			    SqlParameter objParam1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			    objParam1.Direction = ParameterDirection.ReturnValue;
			    objMyCommand.Parameters.Add(objParam1);

			    SqlParameter iIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			    iIDX.Value = aCure.IDX;
			    objMyCommand.Parameters.Add(iIDX);

			    objMyConnx.Open();
			    objMyCommand.ExecuteNonQuery();
			    objMyConnx.Close();

				aCure = aCure.next;
			}

			return (1);
		}
        #endregion

        #region Get DB Methods
		/// <summary>
		/// Builds a label starting with the key and adds " : " plus CureEachPartSeq and " : " plus
		/// CureEachPartName for each non-null column of the current row. For example, key 7 with
		/// sequence "3" and a null name gives "7 : 3". When no current row matches, the result is
		/// just "7".
		/// </summary>
		public string GetDisplayStr(
            string connStr, 
            int iID)
		{
			string	sVal = iID.ToString() ;

			String	myQuery;
			// Only rows with XCurrent = 1 count here, so a non-current row gives the bare key.
			myQuery = "SELECT CureEachPartSeq,CureEachPartName FROM AcuCureEachPart WHERE XCurrent=1 AND IDX=" + iID.ToString();

			SqlConnection objMyConnx = new SqlConnection( connStr );

			SqlCommand objMyCommand = new SqlCommand(myQuery, objMyConnx);

			objMyConnx.Open();

			SqlDataReader objMyReader = objMyCommand.ExecuteReader();
	
			while (objMyReader.Read()) 
			{
				if (!objMyReader.IsDBNull(0))					
					sVal += (" : " + objMyReader.GetString(0));	 
				if (!objMyReader.IsDBNull(1))					
					sVal += (" : " + objMyReader.GetString(1));	 
			}
			objMyReader.Close();

			objMyConnx.Close();

			return sVal;					
		}

        /// <summary>
        /// Loads the row with key iID, all columns, into this instance through GetDBbySql. It
        /// returns 1 whether or not the row exists. With no row, every field keeps its earlier
        /// value.
        /// </summary>
        public int GetDB(
            string connStr, 
            int iID, 
            int cLevel, 
            int maxLevel)
		{
			String myQuery;
			
            // The query takes all columns, so GetDBbySql's ordinal mapping relies on the table's
            // column order.
            myQuery = @"SELECT * FROM AcuCureEachPart WHERE IDX=" + iID.ToString();

            GetDBbySql(
                connStr,
                myQuery,
                cLevel,
                maxLevel);
			
			return (1);
		}
        /// <summary>
        /// Loads the row iID into this instance and its siblings, the other rows under the same
        /// parent, into the chain behind it. Neither part of the union filters on XCurrent.
        /// </summary>
        public int GetDBx(
            string connStr,
            int iID, 
            int cLevel, 
            int maxLevel)
		{
            String myQuery;
  					
            myQuery = @"SELECT * FROM AcuCureEachPart WHERE IDX=" + iID.ToString()
                    + @" UNION ALL "
                    + @"SELECT * FROM AcuCureEachPart WHERE XPARENT_IDX IN " 
                    + @" (SELECT XPARENT_IDX FROM AcuCureEachPart WHERE IDX=" + iID.ToString() + ")"
                    + @" AND IDX != " + iID.ToString();
					
            GetDBbySql(
                connStr,
                myQuery,
                cLevel, 
                maxLevel);
			return (1);

        }
		/// <summary>
		/// Loads every current row under parent iPar as a chain, with the first row in this
		/// instance. With no matches, this instance is left unchanged.
		/// </summary>
		public int GetDBbyPar(
            string connStr, 
            int iPar, 
            int cLevel, 
            int maxLevel)
		{
			String myQuery;
			myQuery = @"SELECT * from AcuCureEachPart where XParent_IDX = " 
				    + iPar.ToString() + @" AND XCurrent = 1";
			
            GetDBbySql(
                connStr,
                myQuery,
                cLevel,
                maxLevel);
			return (1);
		}
		/// <summary>
		/// Runs myQuery and maps columns 0 to 20 by position onto the fields. The query must
		/// therefore return the table's full column list in table order. The first row fills this
		/// instance, and each later row goes into a new node linked to the previous one.
		/// </summary>
		public int GetDBbySql(
            string connStr,
            String myQuery, 
            int cLevel, 
            int maxLevel)
		{
			ACAcuCureEachPart aCure;
			
			ACAcuCureEachPart prev = null;

			SqlConnection objMyConnx = new SqlConnection( connStr );

			SqlCommand objMyCommand = new SqlCommand(myQuery, objMyConnx);

			objMyConnx.Open();

			SqlDataReader objMyReader = objMyCommand.ExecuteReader();
			int icount = 0;
			while (objMyReader.Read()) 
			{
				// Reusing this instance for the first row keeps the caller's reference as the head
				// of the loaded chain.
				if (icount == 0)
					aCure = this;
				else
					aCure = new ACAcuCureEachPart();
				icount++;
				if (prev!=null)
					prev.next = aCure;

				// A column that reads NULL leaves the field as it was. On a reused head that means
				// an earlier value survives, and on a new node it means the default.
				if (!objMyReader.IsDBNull(0))					
					aCure.IDX = objMyReader.GetInt32(0);
				if (!objMyReader.IsDBNull(1))					
					aCure.XSource_IDX = objMyReader.GetInt32(1);
				if (!objMyReader.IsDBNull(2))					
					aCure.XParent_IDX = objMyReader.GetInt32(2);
				if (!objMyReader.IsDBNull(3))					
					aCure.XParent_TBL = objMyReader.GetString(3);
				if (!objMyReader.IsDBNull(4))					
					aCure.XParent_OBJ = objMyReader.GetString(4);
				if (!objMyReader.IsDBNull(5))					
					aCure.XCreateTime = objMyReader.GetDateTime(5);
				if (!objMyReader.IsDBNull(6))					
					aCure.XTime = objMyReader.GetDateTime(6);
				if (!objMyReader.IsDBNull(7))					
					aCure.XOwner = objMyReader.GetString(7);
				if (!objMyReader.IsDBNull(8))					
					aCure.XReadPrvg = objMyReader.GetInt32(8);
				if (!objMyReader.IsDBNull(9))					
					aCure.XWritePrvg = objMyReader.GetInt32(9);
				if (!objMyReader.IsDBNull(10))					
					aCure.XCurrent = objMyReader.GetInt32(10);
				if (!objMyReader.IsDBNull(11))					
					aCure.XStatus = objMyReader.GetInt32(11);
				if (!objMyReader.IsDBNull(12))					
					aCure.CureEachPartSeq = objMyReader.GetString(12);
				if (!objMyReader.IsDBNull(13))					
					aCure.CureEachPartName = objMyReader.GetString(13);
				if (!objMyReader.IsDBNull(14))					
					aCure.CureEachPartContent = objMyReader.GetString(14);
				if (!objMyReader.IsDBNull(15))					
					aCure.CureEachEffective = objMyReader.GetString(15);
				if (!objMyReader.IsDBNull(16))					
					aCure.CureEachDiagnosis = objMyReader.GetString(16);
				if (!objMyReader.IsDBNull(17))					
					aCure.CureEachPrescription = objMyReader.GetString(17);
				if (!objMyReader.IsDBNull(18))					
					aCure.CureEachPresTheory = objMyReader.GetString(18);
				if (!objMyReader.IsDBNull(19))					
					aCure.CureEachPartPictureFile = objMyReader.GetString(19);
				if (!objMyReader.IsDBNull(20))					
					aCure.CureEachPartVideoFile = objMyReader.GetString(20);

				prev = aCure;
			}

			objMyReader.Close();

			objMyConnx.Close();
			
			return (1);					
		}
        #endregion

        #region Get DB Header Mehhods
		/// <summary>
		/// Returns the 13 header columns, from IDX to CureEachPartName, qualified with the table
		/// name. The same list appears in every header query below and in the $HEADFIELDS
		/// replacement, in the order GetDBHeadbySql reads it.
		/// </summary>
		public string GetDBHeadFields()
		{
			String myQuery;
			myQuery = "AcuCureEachPart.IDX,AcuCureEachPart.XSource_IDX,AcuCureEachPart.XParent_IDX,AcuCureEachPart.XParent_TBL,AcuCureEachPart.XParent_OBJ,AcuCureEachPart.XCreateTime,AcuCureEachPart.XTime,AcuCureEachPart.XOwner,AcuCureEachPart.XReadPrvg,AcuCureEachPart.XWritePrvg,AcuCureEachPart.XCurrent,AcuCureEachPart.XStatus,AcuCureEachPart.CureEachPartName";
			return (myQuery);
		}
		/// <summary>
		/// Loads only the header columns of row iID into this instance, through GetDBHeadbySql.
		/// </summary>
		public int GetDBHead(
            string connStr, 
            int iID, 
            int cLevel, 
            int maxLevel)
		{
			String myQuery;
			myQuery = @"SELECT AcuCureEachPart.IDX,AcuCureEachPart.XSource_IDX,AcuCureEachPart.XParent_IDX,AcuCureEachPart.XParent_TBL,AcuCureEachPart.XParent_OBJ,AcuCureEachPart.XCreateTime,AcuCureEachPart.XTime,AcuCureEachPart.XOwner,AcuCureEachPart.XReadPrvg,AcuCureEachPart.XWritePrvg,AcuCureEachPart.XCurrent,AcuCureEachPart.XStatus,AcuCureEachPart.CureEachPartName"
			        + @" FROM AcuCureEachPart WHERE IDX=" + iID.ToString();

            GetDBHeadbySql(
                connStr,
                myQuery, 
                cLevel, 
                maxLevel);
			return (1);
		}
		/// <summary>
		/// Loads the header columns of every current row under parent iPar, chained from this
		/// instance.
		/// </summary>
		public int GetDBHeadbyPar(
            string connStr, 
            int iPar, 
            int cLevel, 
            int maxLevel)
		{
			String myQuery;
			myQuery = @"SELECT AcuCureEachPart.IDX,AcuCureEachPart.XSource_IDX,AcuCureEachPart.XParent_IDX,AcuCureEachPart.XParent_TBL,AcuCureEachPart.XParent_OBJ,AcuCureEachPart.XCreateTime,AcuCureEachPart.XTime,AcuCureEachPart.XOwner,AcuCureEachPart.XReadPrvg,AcuCureEachPart.XWritePrvg,AcuCureEachPart.XCurrent,AcuCureEachPart.XStatus,AcuCureEachPart.CureEachPartName" 
				    + @" from AcuCureEachPart where XParent_IDX = " 
				    + iPar.ToString() + @" AND XCurrent = 1";
		

            GetDBHeadbySql(
                connStr,
                myQuery,
                cLevel,
                maxLevel);
			return (1);
		}
		/// <summary>
		/// sFilter is inserted right after "from AcuCureEachPart ", and " AND ... XCurrent = 1" is
		/// added after it. So the filter must supply its own WHERE, possibly after joins. For
		/// example, "WHERE XSource_IDX=3" gives "... from AcuCureEachPart WHERE XSource_IDX=3 AND
		/// AcuCureEachPart.XCurrent = 1". A null or empty filter gives just "WHERE
		/// AcuCureEachPart.XCurrent = 1".
		/// </summary>
		public int GetDBHeadbyFilter(
            string connStr, 
            string sFilter, 
            int cLevel, 
            int maxLevel)
		{
			String myQuery;
			myQuery = @"SELECT AcuCureEachPart.IDX,AcuCureEachPart.XSource_IDX,AcuCureEachPart.XParent_IDX,AcuCureEachPart.XParent_TBL,AcuCureEachPart.XParent_OBJ,AcuCureEachPart.XCreateTime,AcuCureEachPart.XTime,AcuCureEachPart.XOwner,AcuCureEachPart.XReadPrvg,AcuCureEachPart.XWritePrvg,AcuCureEachPart.XCurrent,AcuCureEachPart.XStatus,AcuCureEachPart.CureEachPartName" 
				    + @" from AcuCureEachPart ";
			if (sFilter != null && sFilter != "")
				myQuery += sFilter + @" AND AcuCureEachPart.XCurrent = 1";
			else
				myQuery += @" WHERE AcuCureEachPart.XCurrent = 1";


            GetDBHeadbySql(
                connStr,
                myQuery,
                cLevel,
                maxLevel);
			return (1);
		}
		/// <summary>
		/// Builds a header query with optional DISTINCT and with TOP nMax when nMax is above 0. The
		/// base text already ends in "WHERE XCurrent = 1", so sFilter must go on from there. For
		/// example, "AND XSource_IDX=3" gives "... WHERE XCurrent = 1 AND XSource_IDX=3 AND
		/// AcuCureEachPart.XCurrent = 1".
		/// </summary>
		public int GetDBHeadbyFilterX(
            string connStr, 
            string sFilter, 
            bool IsDistinct, 
            int nMax, 
            int cLevel, 
            int maxLevel)
		{
			String myQuery;
			myQuery = @"SELECT ";
					 
			if (IsDistinct)
				myQuery += @" DISTINCT";

			if (nMax > 0) 
				myQuery += @" TOP " + nMax.ToString();
					
			myQuery += @" AcuCureEachPart.IDX,AcuCureEachPart.XSource_IDX,AcuCureEachPart.XParent_IDX,AcuCureEachPart.XParent_TBL,AcuCureEachPart.XParent_OBJ,AcuCureEachPart.XCreateTime,AcuCureEachPart.XTime,AcuCureEachPart.XOwner,AcuCureEachPart.XReadPrvg,AcuCureEachPart.XWritePrvg,AcuCureEachPart.XCurrent,AcuCureEachPart.XStatus,AcuCureEachPart.CureEachPartName" 
				     + @" from AcuCureEachPart WHERE XCurrent = 1 ";
			if (sFilter != null && sFilter != "")
				myQuery += sFilter + @" AND AcuCureEachPart.XCurrent = 1";
			else
				myQuery += @" AND AcuCureEachPart.XCurrent = 1";


            GetDBHeadbySql(
                connStr,
                myQuery,
                cLevel,
                maxLevel);
			return (1);
		}
		/// <summary>
		/// Replaces every "$HEADFIELDS" in the caller's query with the header column list, then
		/// loads the result. For example, "SELECT $HEADFIELDS FROM AcuCureEachPart WHERE
		/// XSource_IDX=2" becomes a full header query. The rest of the SQL is used as written.
		/// </summary>
		public int GetDBHeadbySqlX(
            string connStr, 
            string sQuery, 
            int cLevel, 
            int maxLevel)
		{
			String myQuery;
			myQuery = sQuery.Replace("$HEADFIELDS", "AcuCureEachPart.IDX,AcuCureEachPart.XSource_IDX,AcuCureEachPart.XParent_IDX,AcuCureEachPart.XParent_TBL,AcuCureEachPart.XParent_OBJ,AcuCureEachPart.XCreateTime,AcuCureEachPart.XTime,AcuCureEachPart.XOwner,AcuCureEachPart.XReadPrvg,AcuCureEachPart.XWritePrvg,AcuCureEachPart.XCurrent,AcuCureEachPart.XStatus,AcuCureEachPart.CureEachPartName");

            GetDBHeadbySql(
                connStr,
                myQuery,
                cLevel, 
                maxLevel);
			return (1);
		}
		/// <summary>
		/// Maps the 13 header columns, by position and in GetDBHeadFields order, onto a chain that
		/// starts at this instance. Fields outside the header are not read: on the head they keep
		/// earlier values, and on new nodes they stay null.
		/// </summary>
		public int GetDBHeadbySql(
            string connStr, 
            String myQuery, 
            int cLevel, 
            int maxLevel)
		{
			ACAcuCureEachPart aCure;
			
			ACAcuCureEachPart prev = null;

			SqlConnection objMyConnx = new SqlConnection( connStr );

			SqlCommand objMyCommand = new SqlCommand(myQuery, objMyConnx);

			objMyConnx.Open();

			SqlDataReader objMyReader = objMyCommand.ExecuteReader();
			int icount = 0;
			while (objMyReader.Read()) 
			{
				if (icount == 0)
					aCure = this;
				else
					aCure = new ACAcuCureEachPart();
				icount++;
				if (prev!=null)
					prev.next = aCure;


				if (!objMyReader.IsDBNull(0))					
					aCure.IDX = objMyReader.GetInt32(0);
				if (!objMyReader.IsDBNull(1))					
					aCure.XSource_IDX = objMyReader.GetInt32(1);
				if (!objMyReader.IsDBNull(2))					
					aCure.XParent_IDX = objMyReader.GetInt32(2);
				if (!objMyReader.IsDBNull(3))					
					aCure.XParent_TBL = objMyReader.GetString(3);
				if (!objMyReader.IsDBNull(4))					
					aCure.XParent_OBJ = objMyReader.GetString(4);
				if (!objMyReader.IsDBNull(5))					
					aCure.XCreateTime = objMyReader.GetDateTime(5);
				if (!objMyReader.IsDBNull(6))					
					aCure.XTime = objMyReader.GetDateTime(6);
				if (!objMyReader.IsDBNull(7))					
					aCure.XOwner = objMyReader.GetString(7);
				if (!objMyReader.IsDBNull(8))					
					aCure.XReadPrvg = objMyReader.GetInt32(8);
				if (!objMyReader.IsDBNull(9))					
					aCure.XWritePrvg = objMyReader.GetInt32(9);
				if (!objMyReader.IsDBNull(10))					
					aCure.XCurrent = objMyReader.GetInt32(10);
				// The stored status is raised by RecordStatusEnum.HeaderOnly, so the node shows as
				// partly loaded. A status s read from the table is kept as s + (int)HeaderOnly,
				// and saving such a node sends that raised value back.
				if (!objMyReader.IsDBNull(11))					
					aCure.XStatus = objMyReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
				if (!objMyReader.IsDBNull(12))					
					aCure.CureEachPartName = objMyReader.GetString(12);

				prev = aCure;
			}
			objMyReader.Close();

			objMyConnx.Close();
			
			return (1);					
		}

		/// <summary>
		/// Same header load, but every node, this head included, is also added to aList. The list
		/// and the chain share the same instances. aList must be non-null whenever the query
		/// returns a row.
		/// </summary>
		public int GetDBHeadbySql(
            string connStr, 
            String myQuery, 
            ArrayList aList, 
            int cLevel, 
            int maxLevel)
		{
			ACAcuCureEachPart aCure;
			
			ACAcuCureEachPart prev = null;

			SqlConnection objMyConnx = new SqlConnection( connStr );

			SqlCommand objMyCommand = new SqlCommand(myQuery, objMyConnx);

			objMyConnx.Open();

			SqlDataReader objMyReader = objMyCommand.ExecuteReader();
			int icount = 0;
			while (objMyReader.Read()) 
			{
				if (icount == 0)
					aCure = this;
				else
					aCure = new ACAcuCureEachPart();
				icount++;
				if (prev!=null)
					prev.next = aCure;


				if (!objMyReader.IsDBNull(0))					
					aCure.IDX = objMyReader.GetInt32(0);
				if (!objMyReader.IsDBNull(1))					
					aCure.XSource_IDX = objMyReader.GetInt32(1);
				if (!objMyReader.IsDBNull(2))					
					aCure.XParent_IDX = objMyReader.GetInt32(2);
				if (!objMyReader.IsDBNull(3))					
					aCure.XParent_TBL = objMyReader.GetString(3);
				if (!objMyReader.IsDBNull(4))					
					aCure.XParent_OBJ = objMyReader.GetString(4);
				if (!objMyReader.IsDBNull(5))					
					aCure.XCreateTime = objMyReader.GetDateTime(5);
				if (!objMyReader.IsDBNull(6))					
					aCure.XTime = objMyReader.GetDateTime(6);
				if (!objMyReader.IsDBNull(7))					
					aCure.XOwner = objMyReader.GetString(7);
				if (!objMyReader.IsDBNull(8))					
					aCure.XReadPrvg = objMyReader.GetInt32(8);
				if (!objMyReader.IsDBNull(9))					
					aCure.XWritePrvg = objMyReader.GetInt32(9);
				if (!objMyReader.IsDBNull(10))					
					aCure.XCurrent = objMyReader.GetInt32(10);
				if (!objMyReader.IsDBNull(11))					
					aCure.XStatus = objMyReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
				if (!objMyReader.IsDBNull(12))					
					aCure.CureEachPartName = objMyReader.GetString(12);

				// The node goes into the list after its fields are set and after it is linked, so
				// list order matches chain order.
				aList.Add(aCure);
				prev = aCure;
			}
			objMyReader.Close();

			objMyConnx.Close();
			
			return (1);					
		}
        #endregion

        /// <summary>
        /// Full-column version of the list-filling load. It keeps GetDBbySql's ordinal rule for
        /// columns 0 to 20 and adds each node, head first, to aList.
        /// </summary>
        public int GetDBbySql(
            string connStr, 
            String myQuery,
            ArrayList aList, 
            int cLevel, 
            int maxLevel)
		{
			ACAcuCureEachPart aCure;
			
			ACAcuCureEachPart prev = null;

			SqlConnection objMyConnx = new SqlConnection( connStr );

			SqlCommand objMyCommand = new SqlCommand(myQuery, objMyConnx);

			objMyConnx.Open();

			SqlDataReader objMyReader = objMyCommand.ExecuteReader();
			int icount = 0;
			while (objMyReader.Read()) 
			{
				if (icount == 0)
					aCure = this;
				else
					aCure = new ACAcuCureEachPart();
				icount++;
				if (prev!=null)
					prev.next = aCure;

				if (!objMyReader.IsDBNull(0))					
					aCure.IDX = objMyReader.GetInt32(0);
				if (!objMyReader.IsDBNull(1))					
					aCure.XSource_IDX = objMyReader.GetInt32(1);
				if (!objMyReader.IsDBNull(2))					
					aCure.XParent_IDX = objMyReader.GetInt32(2);
				if (!objMyReader.IsDBNull(3))					
					aCure.XParent_TBL = objMyReader.GetString(3);
				if (!objMyReader.IsDBNull(4))					
					aCure.XParent_OBJ = objMyReader.GetString(4);
				if (!objMyReader.IsDBNull(5))					
					aCure.XCreateTime = objMyReader.GetDateTime(5);
				if (!objMyReader.IsDBNull(6))					
					aCure.XTime = objMyReader.GetDateTime(6);
				if (!objMyReader.IsDBNull(7))					
					aCure.XOwner = objMyReader.GetString(7);
				if (!objMyReader.IsDBNull(8))					
					aCure.XReadPrvg = objMyReader.GetInt32(8);
				if (!objMyReader.IsDBNull(9))					
					aCure.XWritePrvg = objMyReader.GetInt32(9);
				if (!objMyReader.IsDBNull(10))					
					aCure.XCurrent = objMyReader.GetInt32(10);
				if (!objMyReader.IsDBNull(11))					
					aCure.XStatus = objMyReader.GetInt32(11);
				if (!objMyReader.IsDBNull(12))					
					aCure.CureEachPartSeq = objMyReader.GetString(12);
				if (!objMyReader.IsDBNull(13))					
					aCure.CureEachPartName = objMyReader.GetString(13);
				if (!objMyReader.IsDBNull(14))					
					aCure.CureEachPartContent = objMyReader.GetString(14);
				if (!objMyReader.IsDBNull(15))					
					aCure.CureEachEffective = objMyReader.GetString(15);
				if (!objMyReader.IsDBNull(16))					
					aCure.CureEachDiagnosis = objMyReader.GetString(16);
				if (!objMyReader.IsDBNull(17))					
					aCure.CureEachPrescription = objMyReader.GetString(17);
				if (!objMyReader.IsDBNull(18))					
					aCure.CureEachPresTheory = objMyReader.GetString(18);
				if (!objMyReader.IsDBNull(19))					
					aCure.CureEachPartPictureFile = objMyReader.GetString(19);
				if (!objMyReader.IsDBNull(20))					
					aCure.CureEachPartVideoFile = objMyReader.GetString(20);

				aList.Add(aCure);
				prev = aCure;
			}

			objMyReader.Close();

			objMyConnx.Close();
			
			return (1);					
		}
		/// <summary>
		/// Collects into aList the keys of all current rows with the given source and exact name.
		/// This instance is not changed. The name goes in as an N'...' literal with single quotes
		/// doubled, so "a'b" becomes N'a''b', and a null sValue searches for the empty name.
		/// </summary>
		public void FindByCureEachPartName(
            string connStr, 
            String sValue, 
            int iSource, 
            ArrayList aList)
		{
			String myQuery;
			
			myQuery = @"SELECT IDX from AcuCureEachPart where XCurrent = 1 " 
				    + @" AND XSource_IDX=" + iSource.ToString()
				    + @" AND CureEachPartName = N'" + (sValue ?? "").Replace("'", "''") + @"'";

			SqlConnection objMyConnx = new SqlConnection( connStr );

			SqlCommand objMyCommand = new SqlCommand(myQuery, objMyConnx);

			objMyConnx.Open();

			SqlDataReader objMyReader = objMyCommand.ExecuteReader();

			while (objMyReader.Read()) 
			{
				if (!objMyReader.IsDBNull(0))
					aList.Add(objMyReader.GetInt32(0));
			}
			objMyReader.Close();

			objMyConnx.Close();
					
		}		
		/// <summary>
		/// Loads every current row with the given source and name, and the given parent when
		/// iParent is above 0, as a full-column chain starting at this instance. CheckNameDB relies
		/// on this to tell whether a fresh instance ended up with a key.
		/// </summary>
		public void FindByCureEachPartName(
            string connStr, 
            String sValue, 
            int iSource, 
            int iParent)
		{
			String myQuery;
			
			myQuery = @"SELECT * from AcuCureEachPart where "
                    + @"XCurrent = 1 "
                    + @"AND XSource_IDX=" + iSource.ToString()
				    + (iParent > 0 ? String.Format(@" AND XParent_IDX=" + iParent.ToString()):"")
				    + @" AND CureEachPartName = N'" + (sValue ?? "").Replace("'", "''") + @"'";

            GetDBbySql(
                connStr,
                myQuery,
                0,
                -1
                );					
		}		
		/// <summary>
		/// Follows next from this node and returns the node whose next is null. Called on an
		/// instance, the result is that node itself or a node after it.
		/// </summary>
		public ACAcuCureEachPart GetLast()
		{
			ACAcuCureEachPart aCure;
			
			aCure = this;
			while (aCure != null)
			{
				if (aCure.next == null)
					return aCure;
				aCure = aCure.next;
			}
			return null;
		}
		/// <summary>
		/// Copies every field except IDX from the chain bp into a chain starting at this instance.
		/// The first source node fills this instance, and each later one fills a new node linked
		/// behind the previous. Because IDX is not copied, the head keeps its own key and new nodes
		/// start at 0, which EditDB treats as adds. Returns 0 for a null bp, otherwise 1.
		/// </summary>
		public int XCopy(ACAcuCureEachPart bp)
		{
			if (bp == null)
				return 0;

			int
				ip = 0;
			ACAcuCureEachPart
  				nprev = null,
				apCur = this,		//cur in Curval
				apNxt = apCur,		//next in Curval
				ap2 = null;		//cur in Preval

			for (ap2 = bp; ap2 != null; ap2 = ap2.next )
			{
				// The first pass writes into this instance; every later pass creates a node and
				// hangs it off the one filled before.
				if (ip != 0)
				{
					apCur = new ACAcuCureEachPart();
					nprev.next = apCur;
				}
				ip++;
				
				// Field-by-field assignment: string fields share the same string instances and
				// nullable times are copied as values.
				apCur.XSource_IDX				= ap2.XSource_IDX;
				apCur.XParent_IDX				= ap2.XParent_IDX;
				apCur.XParent_TBL				= ap2.XParent_TBL;
				apCur.XParent_OBJ				= ap2.XParent_OBJ;
				apCur.XCreateTime				= ap2.XCreateTime;
				apCur.XTime						= ap2.XTime;
				apCur.XOwner					= ap2.XOwner;
				apCur.XReadPrvg					= ap2.XReadPrvg;
				apCur.XWritePrvg				= ap2.XWritePrvg;
				apCur.XCurrent					= ap2.XCurrent;
				apCur.XStatus					= ap2.XStatus;
				apCur.CureEachPartSeq			= ap2.CureEachPartSeq;
				apCur.CureEachPartName			= ap2.CureEachPartName;
				apCur.CureEachPartContent		= ap2.CureEachPartContent;
				apCur.CureEachEffective			= ap2.CureEachEffective;
				apCur.CureEachDiagnosis			= ap2.CureEachDiagnosis;
				apCur.CureEachPrescription		= ap2.CureEachPrescription;
				apCur.CureEachPresTheory		= ap2.CureEachPresTheory;
				apCur.CureEachPartPictureFile	= ap2.CureEachPartPictureFile;
				apCur.CureEachPartVideoFile		= ap2.CureEachPartVideoFile;
				nprev = apCur;
			}



			return 1;
	
		}	
		/// <summary>
		/// Text dump for this node and the rest of the chain, with each line indented by nind
		/// spaces and audit fields included when iopt is above 0. For example, nind 2 and IDX 5
		/// start with "  *IDX: 5". A node with IDX 0 or less returns "" and ends the dump, since
		/// the walk to later nodes is never reached.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string 	sDump;

			sDump = "";
			if (!(IDX>0))
				return sDump;

			string byOne = "";
			for (int i=0;i<nind;i++)
				byOne += (" ");

			sDump += byOne + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt>0)
			{
				sDump += byOne + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				sDump += byOne + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				sDump += byOne + "XParent_TBL: " + XParent_TBL + "\r\n";
				sDump += byOne + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime.HasValue != false)
				    sDump += byOne + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime.HasValue != false)
				    sDump += byOne + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null)
  				    sDump += byOne + "XOwner: " + XOwner + "\r\n";
				sDump += byOne + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				sDump += byOne + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				sDump += byOne + "XCurrent: " + XCurrent.ToString() + "\r\n";
				sDump += byOne + "XStatus: " + XStatus.ToString() + "\r\n";

			}

			sDump += byOne + "CureEachPartSeq: " + CureEachPartSeq + "\r\n";
			sDump += byOne + "CureEachPartName: " + CureEachPartName + "\r\n";
			sDump += byOne + "CureEachPartContent: " + CureEachPartContent + "\r\n";
			sDump += byOne + "CureEachEffective: " + CureEachEffective + "\r\n";
			sDump += byOne + "CureEachDiagnosis: " + CureEachDiagnosis + "\r\n";
			sDump += byOne + "CureEachPrescription: " + CureEachPrescription + "\r\n";
			sDump += byOne + "CureEachPresTheory: " + CureEachPresTheory + "\r\n";
			sDump += byOne + "CureEachPartPictureFile: " + CureEachPartPictureFile + "\r\n";
			sDump += byOne + "CureEachPartVideoFile: " + CureEachPartVideoFile + "\r\n";

			// Nodes are separated by an extra blank line, and the same indent and option are
			// passed on.
			if ( next != null )
				sDump += ("\r\n" + next.ToString(nind, iopt));
	
			return sDump;
		}

		/// <summary>
		/// HTML dump of the content fields as MsoNormal paragraphs, each indented by nind copies of
		/// &amp;nbsp;, for this node and those after it. Every value passes through
		/// WebUtility.HtmlEncode, and a null field shows as an empty value. As in ToString, a node
		/// with IDX 0 or less yields "" and stops the walk.
		/// </summary>
		public string ToHTML(int nind)
		{
			string byOne,sDump;

			sDump = "";
			if (!(IDX>0))
				return sDump;

			byOne = "";
			for (int i=0;i<nind;i++)
				byOne += ("&nbsp;");


			// The heading links to "ACAcuCureEachPart:" plus the key, for example href
			// "ACAcuCureEachPart:5" shown as 5.
			sDump += ("<P class=\"MsoNormal\"><span>" 
				+ byOne + @"<b>*AcuCureEachPart: </b></span>" 
				+ @"<a href=""ACAcuCureEachPart:" + IDX.ToString() + @""">"
				+ IDX.ToString() + @"</a></P>");

			sDump += ("<P class=\"MsoNormal\"><span>" + byOne 
				+ @"&nbsp;&nbsp;<b>CureEachPartSeq: </b>" + System.Net.WebUtility.HtmlEncode(CureEachPartSeq) + @"</span></P>");
			sDump += ("<P class=\"MsoNormal\"><span>" + byOne 
				+ @"&nbsp;&nbsp;<b>CureEachPartName: </b>" + System.Net.WebUtility.HtmlEncode(CureEachPartName) + @"</span></P>");
			sDump += ("<P class=\"MsoNormal\"><span>" + byOne 
				+ @"&nbsp;&nbsp;<b>CureEachPartContent: </b>" + System.Net.WebUtility.HtmlEncode(CureEachPartContent) + @"</span></P>");
			sDump += ("<P class=\"MsoNormal\"><span>" + byOne 
				+ @"&nbsp;&nbsp;<b>CureEachEffective: </b>" + System.Net.WebUtility.HtmlEncode(CureEachEffective) + @"</span></P>");
			sDump += ("<P class=\"MsoNormal\"><span>" + byOne 
				+ @"&nbsp;&nbsp;<b>CureEachDiagnosis: </b>" + System.Net.WebUtility.HtmlEncode(CureEachDiagnosis) + @"</span></P>");
			sDump += ("<P class=\"MsoNormal\"><span>" + byOne 
				+ @"&nbsp;&nbsp;<b>CureEachPrescription: </b>" + System.Net.WebUtility.HtmlEncode(CureEachPrescription) 
				+ @"</span></P>");
			sDump += ("<P class=\"MsoNormal\"><span>" + byOne 
				+ @"&nbsp;&nbsp;<b>CureEachPresTheory: </b>" + System.Net.WebUtility.HtmlEncode(CureEachPresTheory) + @"</span></P>");
			sDump += ("<P class=\"MsoNormal\"><span>" + byOne 
				+ @"&nbsp;&nbsp;<b>CureEachPartPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(CureEachPartPictureFile) 
				+ @"</span></P>");
			sDump += ("<P class=\"MsoNormal\"><span>" + byOne 
				+ @"&nbsp;&nbsp;<b>CureEachPartVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(CureEachPartVideoFile) + @"</span></P>");
			if ( next != null )
				sDump += next.ToHTML(nind);
	
			return sDump;
		}

		/// <summary>
		/// Plain-text dump whose heading carries a tag of the form
		/// "*AcuCureEachPart:&lt;&lt;5@ACAcuCureEachPart:5&gt;&gt;" for key 5, followed by the
		/// content fields indented by nind plus two spaces. Unlike ToString, nodes follow each
		/// other with no blank line, and values are not encoded.
		/// </summary>
		public string ToTagString(int nind)
		{
			string byOne,sDump;

			sDump = "";
			if (!(IDX>0))
				return sDump;

			byOne = "";
			for (int i=0;i<nind;i++)
				byOne += (" ");


			sDump += (byOne + "*AcuCureEachPart:<<" + IDX.ToString() 
				+ "@ACAcuCureEachPart:" + IDX.ToString() + ">>\r\n");

			sDump += (byOne + "  CureEachPartSeq: " 
				+ CureEachPartSeq + "\r\n");
			sDump += (byOne + "  CureEachPartName: " 
				+ CureEachPartName + "\r\n");
			sDump += (byOne + "  CureEachPartContent: " 
				+ CureEachPartContent + "\r\n");
			sDump += (byOne + "  CureEachEffective: " 
				+ CureEachEffective + "\r\n");
			sDump += (byOne + "  CureEachDiagnosis: " 
				+ CureEachDiagnosis + "\r\n");
			sDump += (byOne + "  CureEachPrescription: " 
				+ CureEachPrescription + "\r\n");
			sDump += (byOne + "  CureEachPresTheory: " 
				+ CureEachPresTheory + "\r\n");
			sDump += (byOne + "  CureEachPartPictureFile: " 
				+ CureEachPartPictureFile + "\r\n");
			sDump += (byOne + "  CureEachPartVideoFile: " 
				+ CureEachPartVideoFile + "\r\n");
			if ( next != null )
				sDump += next.ToTagString(nind);

			return sDump;
		}

		#endregion

	}

	#endregion
}
