/*
 * Keeps one AcuPointEachPoint row in public fields and links rows into a singly linked list
 * through next, so most methods act on this node and on every node after it. The loaders
 * (GetDBbySql for all 30 columns, GetDBHeadbySql for 13 head columns) fill this object from the
 * first row and append a new node for each further row. AddDB, EditDB and DeleteDB walk the chain
 * and run one stored procedure per node on its own connection, writing the returned key back into
 * IDX where the procedure gives one. ToXML, ToString, ToHTML and ToTagString render the current
 * node and then recurse along next. The constructor and Init stamp the audit fields from MDGVar,
 * and GetParentData and GetParentStr reach the parent row through ACAcuPointEachSubSection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Acupuncture
{
    /// <summary>
    /// Marked Serializable, so an instance and the whole chain reachable through next and aParent
    /// can go through the runtime serializers together.
    /// </summary>
    [Serializable]
    public class ACAcuPointEachPoint 
    {
        /// <summary>
        /// Row key. A value of 0 or less marks a node with no stored row: EditDB then runs the Add
        /// procedure, DeleteDB stops there, and the three text renderers return an empty string.
        /// </summary>
        public int IDX;
	    /// <summary>
	    /// Used as a filter by both FindByPEPName overloads and copied by XCopy, but neither save
	    /// method derives or changes it.
	    /// </summary>
	    public int XSource_IDX;
	    /// <summary>
	    /// Parent row key. AddDB and EditDB copy the head node's value into every node of the chain
	    /// before saving, and GetParentData and GetParentStr do nothing when it is 0 or less.
	    /// </summary>
	    public int XParent_IDX;
	    /// <summary>
	    /// When empty or null, AddDB and EditDB set it to the table name "AcuPointEachSubSection"
	    /// before building parameters, so a saved node never sends an empty value here.
	    /// </summary>
	    public string XParent_TBL;
	    /// <summary>
	    /// Defaulted the same way as XParent_TBL, to "ACAcuPointEachSubSection", by AddDB and
	    /// EditDB.
	    /// </summary>
	    public string XParent_OBJ;
	    /// <summary>
	    /// Nullable so that an unset time goes to the database as DBNull and is left out of ToXML
	    /// and ToString.
	    /// </summary>
	    public DateTime? XCreateTime;
	    public DateTime? XTime;
	    public string XOwner;
	    public int XReadPrvg;
	    public int XWritePrvg;
	    /// <summary>
	    /// Every query in this class that filters on it compares against 1, except GetDB, GetDBx
	    /// and the caller-supplied SQL of GetDBbySql. Rows with any other value are therefore
	    /// skipped by name lookups, parent lookups and GetDisplayStr.
	    /// </summary>
	    public int XCurrent;
	    /// <summary>
	    /// The head-only loaders store the database value plus (int)RecordStatusEnum.HeaderOnly, so
	    /// a node loaded that way carries a status that differs from its stored one.
	    /// </summary>
	    public int XStatus;
	    /// <summary>
	    /// Sent as NVarChar(32) and shown with PEPName in GetDisplayStr.
	    /// </summary>
	    public string PointEachPointSeq;
	    /// <summary>
	    /// Sent as NVarChar(64), while PEPName is NVarChar(256) and all the descriptive text fields
	    /// after PEPName are NText.
	    /// </summary>
	    public string PEPCode;
	    public string PEPName;
	    public string PEPProunce;
	    public string PEPNameFrom;
	    public string PEPOtherName;
	    public string PEPNameNote;
	    public string PEPFixPoint;
	    public string PEPPartialAu;
	    public string PEPFunction;
	    public string PEPMainCure;
	    public string PEPMethod;
	    public string PEPPair;
	    public string PEPExperience;
	    public string PEPDocNote;
	    public string PEPNote;
	    /// <summary>
	    /// PEPPictureFile and PEPVideoFile are sent as NVarChar(1024), the longest bounded
	    /// parameters in the save methods.
	    /// </summary>
	    public string PEPPictureFile;
	    public string PEPVideoFile;
	    /// <summary>
	    /// Next node of the chain, or null at the tail. The loaders, XCopy and the save, delete,
	    /// link and render methods all walk or build the chain through this field.
	    /// </summary>
	    public ACAcuPointEachPoint next ;
        /// <summary>
        /// Runs a Helper.RemoveLink call and then a Helper.SetLink call with aList on ten
        /// descriptive text fields of every node, passing each field by reference so the helpers
        /// can replace it. PointEachPointSeq, PEPCode, PEPName, PEPProunce, PEPNameFrom,
        /// PEPOtherName and the two file fields are not touched.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            // Starts at this, so nodes in front of the current one are not processed.
            for (ACAcuPointEachPoint p = this; p != null; p = p.next)
            {
                Helper.RemoveLink(ref p.PEPNameNote);
                Helper.SetLink(ref p.PEPNameNote, aList);
                Helper.RemoveLink(ref p.PEPFixPoint);
                Helper.SetLink(ref p.PEPFixPoint, aList);
                Helper.RemoveLink(ref p.PEPPartialAu);
                Helper.SetLink(ref p.PEPPartialAu, aList);
                Helper.RemoveLink(ref p.PEPFunction);
                Helper.SetLink(ref p.PEPFunction, aList);
                Helper.RemoveLink(ref p.PEPMainCure);
                Helper.SetLink(ref p.PEPMainCure, aList);
                Helper.RemoveLink(ref p.PEPMethod);
                Helper.SetLink(ref p.PEPMethod, aList);
                Helper.RemoveLink(ref p.PEPPair);
                Helper.SetLink(ref p.PEPPair, aList);
                Helper.RemoveLink(ref p.PEPExperience);
                Helper.SetLink(ref p.PEPExperience, aList);
                Helper.RemoveLink(ref p.PEPDocNote);
                Helper.SetLink(ref p.PEPDocNote, aList);
                Helper.RemoveLink(ref p.PEPNote);
                Helper.SetLink(ref p.PEPNote, aList);
            }
        }

	    /// <summary>
	    /// Filled only by GetParentData; it stays null until that method runs with a positive
	    /// XParent_IDX.
	    /// </summary>
	    public ACAcuPointEachSubSection aParent = null;
	/// <summary>
	/// Stamps a new node with the current local time as both creation and change time, the current
	/// user from MDGVar, the default privileges, the current-record marker and the active status.
	/// Nodes appended by the loaders and by XCopy start from these values, and a column read as
	/// NULL leaves them in place.
	/// </summary>
	public ACAcuPointEachPoint()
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
        /// Sets the same seven audit fields as the constructor, so an existing object can be
        /// stamped again. IDX, the parent fields and the content fields keep their values.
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
	/// Loads the parent subsection into aParent through its GetDB, passing cLevel and maxLevel on
	/// unchanged. Any earlier aParent is replaced.
	/// </summary>
	public void GetParentData(string connStr, int cLevel, int maxLevel)
	{
	    // Without a positive parent key there is nothing to load, and aParent keeps whatever it
	    // held before.
	    if (XParent_IDX <= 0) return;
	    aParent = new ACAcuPointEachSubSection();
	    aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
	}

	/// <summary>
	/// Returns "" when there is no parent; otherwise it returns the parent's display string from a
	/// temporary ACAcuPointEachSubSection, so aParent is left untouched.
	/// </summary>
	public string GetParentStr(string connStr)
	{
	    if (XParent_IDX <= 0) return("");
	    ACAcuPointEachSubSection p1 = new ACAcuPointEachSubSection();

	    return(p1.GetDisplayStr(connStr, XParent_IDX));
	}

	/// <summary>
	/// Builds an XML fragment by string concatenation. iOne = 0 also appends every following node,
	/// iHead &gt; 0 adds the audit attributes, and a non-empty sTag wraps the whole output in one
	/// extra element. For two nodes with keys 5 and 6, sTag "list", iOne 0 and iHead 0, the result
	/// is "&lt;list&gt; &lt;ACAcuPointEachPoint&gt; &lt;ACAcuPointEachPointtop IDX='5' ...
	/// /&gt;&lt;/ACAcuPointEachPoint&gt;  &lt;ACAcuPointEachPoint&gt; &lt;ACAcuPointEachPointtop
	/// IDX='6' ... /&gt;&lt;/ACAcuPointEachPoint&gt; &lt;/list&gt; ".
	/// </summary>
	public string ToXML(int iOne, string sTag, int iHead)
        {
            string xs = "";
	    if( sTag != "" && sTag != null)
	    {
	        xs = xs + "<" + sTag + "> ";
	    }
	    // Each node becomes one wrapper element holding one self-closing element, and the fields
	    // are written as its attributes.
	    xs = xs + "<ACAcuPointEachPoint> ";
	    xs = xs + "<ACAcuPointEachPointtop ";
	    xs = xs + "IDX='" + IDX.ToString() + "' ";
	    // The audit block is written without escaping, and XCreateTime and XTime use the default
	    // DateTime formatting of the current culture.
	    if (iHead > 0)
	    {
	        xs = xs + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
	        xs = xs + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
	        xs = xs + "XParent_TBL='" + XParent_TBL + "' ";
	        xs = xs + "XParent_OBJ='" + XParent_OBJ + "' ";
	        if (XCreateTime != null) xs = xs + "XCreateTime='" + XCreateTime.ToString() + "' ";
	        if (XTime != null) xs = xs + "XTime='" + XTime.ToString() + "' ";
	        if (XOwner != null) xs = xs + "XOwner='" + XOwner + "' ";
	        xs = xs + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
	        xs = xs + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
	        xs = xs + "XCurrent='" + XCurrent.ToString() + "' ";
	        xs = xs + "XStatus='" + XStatus.ToString() + "' ";
	    }
	    // Null content fields are left out entirely rather than written as empty attributes.
	    // SecurityElement.Escape turns <, >, &, " and ' into entities, so a value containing an
	    // apostrophe cannot end the single-quoted attribute early.
	    if (PointEachPointSeq != null) xs = xs + "PointEachPointSeq='" + System.Security.SecurityElement.Escape(PointEachPointSeq) + "' ";
	    if (PEPCode != null) xs = xs + "PEPCode='" + System.Security.SecurityElement.Escape(PEPCode) + "' ";
	    if (PEPName != null) xs = xs + "PEPName='" + System.Security.SecurityElement.Escape(PEPName) + "' ";
	    if (PEPProunce != null) xs = xs + "PEPProunce='" + System.Security.SecurityElement.Escape(PEPProunce) + "' ";
	    if (PEPNameFrom != null) xs = xs + "PEPNameFrom='" + System.Security.SecurityElement.Escape(PEPNameFrom) + "' ";
	    if (PEPOtherName != null) xs = xs + "PEPOtherName='" + System.Security.SecurityElement.Escape(PEPOtherName) + "' ";
	    if (PEPNameNote != null) xs = xs + "PEPNameNote='" + System.Security.SecurityElement.Escape(PEPNameNote) + "' ";
	    if (PEPFixPoint != null) xs = xs + "PEPFixPoint='" + System.Security.SecurityElement.Escape(PEPFixPoint) + "' ";
	    if (PEPPartialAu != null) xs = xs + "PEPPartialAu='" + System.Security.SecurityElement.Escape(PEPPartialAu) + "' ";
	    if (PEPFunction != null) xs = xs + "PEPFunction='" + System.Security.SecurityElement.Escape(PEPFunction) + "' ";
	    if (PEPMainCure != null) xs = xs + "PEPMainCure='" + System.Security.SecurityElement.Escape(PEPMainCure) + "' ";
	    if (PEPMethod != null) xs = xs + "PEPMethod='" + System.Security.SecurityElement.Escape(PEPMethod) + "' ";
	    if (PEPPair != null) xs = xs + "PEPPair='" + System.Security.SecurityElement.Escape(PEPPair) + "' ";
	    if (PEPExperience != null) xs = xs + "PEPExperience='" + System.Security.SecurityElement.Escape(PEPExperience) + "' ";
	    if (PEPDocNote != null) xs = xs + "PEPDocNote='" + System.Security.SecurityElement.Escape(PEPDocNote) + "' ";
	    if (PEPNote != null) xs = xs + "PEPNote='" + System.Security.SecurityElement.Escape(PEPNote) + "' ";
	    if (PEPPictureFile != null) xs = xs + "PEPPictureFile='" + System.Security.SecurityElement.Escape(PEPPictureFile) + "' ";
	    if (PEPVideoFile != null) xs = xs + "PEPVideoFile='" + System.Security.SecurityElement.Escape(PEPVideoFile) + "' ";
	    xs = xs + "/>";
	    xs = xs + "</ACAcuPointEachPoint> ";

	    // The recursive call passes an empty tag so the wrapper from sTag is opened and closed
	    // only once, around the whole chain. With iOne nonzero only this node is written.
	    if (iOne == 0 && next != null) xs = xs + " " + next.ToXML(iOne, "",iHead);

	    if (sTag != "" && sTag != null)
	    {
	        xs = xs + "</" + sTag + "> ";
	    }
	    return (xs);
        }


	/// <summary>
	/// Inserts every node from this one to the tail through the AcuPointEachPointAdd procedure and
	/// writes each returned key into that node's IDX. It returns the first positive key; for a
	/// three-node chain where the procedure returns 41, 42 and 43, the nodes get those keys and the
	/// method returns 41.
	/// </summary>
	public int AddDB(string connStr, bool fChild, bool fCheckName)
	{
	    int rID = 0;
	    int retVal = 0;
            string cmdStr = "";
            
	    for (ACAcuPointEachPoint p = this; p != null; p = p.next)
        {
            // Every node takes the head node's parent key, so a chain is always saved under a
            // single parent.
            p.XParent_IDX = XParent_IDX;
            // A new connection is created, opened and closed for each node, so the inserts are
            // separate round trips and are not grouped into one transaction.
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("AcuPointEachPointAdd", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            // The procedure's return value is the only way the new key comes back. It is read from
            // this parameter after ExecuteNonQuery.
            SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            myParm.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(myParm);
            // The defaults are assigned to the node itself, so after saving the object shows the
            // same parent table and object names that were sent.
            if (p.XParent_TBL == "" || p.XParent_TBL == null) p.XParent_TBL = "AcuPointEachSubSection";
            if (p.XParent_OBJ == "" || p.XParent_OBJ == null) p.XParent_OBJ = "ACAcuPointEachSubSection";
            // Parameters are added by name in field order. Null reference fields become
            // DBNull.Value, and the int fields are always sent as their current values.
            myCommand.Parameters.Add(new SqlParameter("@XSource_IDX", SqlDbType.Int, 4));
            myCommand.Parameters["@XSource_IDX"].Value = p.XSource_IDX;
            myCommand.Parameters.Add(new SqlParameter("@XParent_IDX", SqlDbType.Int, 4));
            myCommand.Parameters["@XParent_IDX"].Value = p.XParent_IDX;
            myCommand.Parameters.Add(new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64));
            if (p.XParent_TBL == null) myCommand.Parameters["@XParent_TBL"].Value = DBNull.Value;
            else myCommand.Parameters["@XParent_TBL"].Value = p.XParent_TBL;
            myCommand.Parameters.Add(new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64));
            if (p.XParent_OBJ == null) myCommand.Parameters["@XParent_OBJ"].Value = DBNull.Value;
            else myCommand.Parameters["@XParent_OBJ"].Value = p.XParent_OBJ;
            myCommand.Parameters.Add(new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8));
            if (p.XCreateTime == null) myCommand.Parameters["@XCreateTime"].Value = DBNull.Value;
            else myCommand.Parameters["@XCreateTime"].Value = p.XCreateTime;
            myCommand.Parameters.Add(new SqlParameter("@XTime", SqlDbType.DateTime, 8));
            if (p.XTime == null) myCommand.Parameters["@XTime"].Value = DBNull.Value;
            else myCommand.Parameters["@XTime"].Value = p.XTime;
            myCommand.Parameters.Add(new SqlParameter("@XOwner", SqlDbType.NVarChar, 64));
            if (p.XOwner == null) myCommand.Parameters["@XOwner"].Value = DBNull.Value;
            else myCommand.Parameters["@XOwner"].Value = p.XOwner;
            myCommand.Parameters.Add(new SqlParameter("@XReadPrvg", SqlDbType.Int, 4));
            myCommand.Parameters["@XReadPrvg"].Value = p.XReadPrvg;
            myCommand.Parameters.Add(new SqlParameter("@XWritePrvg", SqlDbType.Int, 4));
            myCommand.Parameters["@XWritePrvg"].Value = p.XWritePrvg;
            myCommand.Parameters.Add(new SqlParameter("@XCurrent", SqlDbType.Int, 4));
            myCommand.Parameters["@XCurrent"].Value = p.XCurrent;
            myCommand.Parameters.Add(new SqlParameter("@XStatus", SqlDbType.Int, 4));
            myCommand.Parameters["@XStatus"].Value = p.XStatus;
            myCommand.Parameters.Add(new SqlParameter("@PointEachPointSeq", SqlDbType.NVarChar, 32));
            if ( p.PointEachPointSeq == null) myCommand.Parameters["@PointEachPointSeq"].Value = DBNull.Value;
            else myCommand.Parameters["@PointEachPointSeq"].Value = p.PointEachPointSeq;
            myCommand.Parameters.Add(new SqlParameter("@PEPCode", SqlDbType.NVarChar, 64));
            if ( p.PEPCode == null) myCommand.Parameters["@PEPCode"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPCode"].Value = p.PEPCode;
            myCommand.Parameters.Add(new SqlParameter("@PEPName", SqlDbType.NVarChar, 256));
            if ( p.PEPName == null) myCommand.Parameters["@PEPName"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPName"].Value = p.PEPName;
            myCommand.Parameters.Add(new SqlParameter("@PEPProunce", SqlDbType.NText));
            if ( p.PEPProunce == null) myCommand.Parameters["@PEPProunce"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPProunce"].Value = p.PEPProunce;
            myCommand.Parameters.Add(new SqlParameter("@PEPNameFrom", SqlDbType.NText));
            if ( p.PEPNameFrom == null) myCommand.Parameters["@PEPNameFrom"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPNameFrom"].Value = p.PEPNameFrom;
            myCommand.Parameters.Add(new SqlParameter("@PEPOtherName", SqlDbType.NText));
            if ( p.PEPOtherName == null) myCommand.Parameters["@PEPOtherName"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPOtherName"].Value = p.PEPOtherName;
            myCommand.Parameters.Add(new SqlParameter("@PEPNameNote", SqlDbType.NText));
            if ( p.PEPNameNote == null) myCommand.Parameters["@PEPNameNote"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPNameNote"].Value = p.PEPNameNote;
            myCommand.Parameters.Add(new SqlParameter("@PEPFixPoint", SqlDbType.NText));
            if ( p.PEPFixPoint == null) myCommand.Parameters["@PEPFixPoint"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPFixPoint"].Value = p.PEPFixPoint;
            myCommand.Parameters.Add(new SqlParameter("@PEPPartialAu", SqlDbType.NText));
            if ( p.PEPPartialAu == null) myCommand.Parameters["@PEPPartialAu"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPPartialAu"].Value = p.PEPPartialAu;
            myCommand.Parameters.Add(new SqlParameter("@PEPFunction", SqlDbType.NText));
            if ( p.PEPFunction == null) myCommand.Parameters["@PEPFunction"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPFunction"].Value = p.PEPFunction;
            myCommand.Parameters.Add(new SqlParameter("@PEPMainCure", SqlDbType.NText));
            if ( p.PEPMainCure == null) myCommand.Parameters["@PEPMainCure"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPMainCure"].Value = p.PEPMainCure;
            myCommand.Parameters.Add(new SqlParameter("@PEPMethod", SqlDbType.NText));
            if ( p.PEPMethod == null) myCommand.Parameters["@PEPMethod"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPMethod"].Value = p.PEPMethod;
            myCommand.Parameters.Add(new SqlParameter("@PEPPair", SqlDbType.NText));
            if ( p.PEPPair == null) myCommand.Parameters["@PEPPair"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPPair"].Value = p.PEPPair;
            myCommand.Parameters.Add(new SqlParameter("@PEPExperience", SqlDbType.NText));
            if ( p.PEPExperience == null) myCommand.Parameters["@PEPExperience"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPExperience"].Value = p.PEPExperience;
            myCommand.Parameters.Add(new SqlParameter("@PEPDocNote", SqlDbType.NText));
            if ( p.PEPDocNote == null) myCommand.Parameters["@PEPDocNote"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPDocNote"].Value = p.PEPDocNote;
            myCommand.Parameters.Add(new SqlParameter("@PEPNote", SqlDbType.NText));
            if ( p.PEPNote == null) myCommand.Parameters["@PEPNote"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPNote"].Value = p.PEPNote;
            myCommand.Parameters.Add(new SqlParameter("@PEPPictureFile", SqlDbType.NVarChar, 1024));
            if ( p.PEPPictureFile == null) myCommand.Parameters["@PEPPictureFile"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPPictureFile"].Value = p.PEPPictureFile;
            myCommand.Parameters.Add(new SqlParameter("@PEPVideoFile", SqlDbType.NVarChar, 1024));
            if ( p.PEPVideoFile == null) myCommand.Parameters["@PEPVideoFile"].Value = DBNull.Value;
            else myCommand.Parameters["@PEPVideoFile"].Value = p.PEPVideoFile;
            // Any exception from Open or ExecuteNonQuery leaves this method before Close, and
            // nodes saved earlier in the loop keep their new keys.
            myConnection.Open(); 
            myCommand.ExecuteNonQuery();
            myConnection.Close();

            // The unboxing cast assumes the procedure returns an int. A null return value would
            // throw here.
            retVal = (int)myParm.Value;
            p.IDX = retVal;
	        if (fChild)
	        {
	        }

	        // Only the first positive key is kept, so the result identifies the head of the saved
	        // chain even though every node's IDX is updated.
	        if (rID <= 0) rID = retVal;
	    }
            return rID;
	}

	/// <summary>
	/// Runs AcuPointEachPointCopy for the row iIDX with the given XCurrent and XStatus values and
	/// returns the procedure's return value. It reads no fields of this object and changes none.
	/// </summary>
	public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
	{
	    // A key of 0 or less returns 0 at once, without opening a connection.
	    if (iIDX <= 0) return (0);
	    SqlConnection myConnection = new SqlConnection(connStr);
	    SqlCommand myCommand = new SqlCommand("AcuPointEachPointCopy", myConnection);
	    myCommand.CommandType = CommandType.StoredProcedure;

	    SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
	    myParm.Direction = ParameterDirection.ReturnValue;
	    myCommand.Parameters.Add(myParm);
	    myCommand.Parameters.Add(new SqlParameter("@IDX", SqlDbType.Int, 4));
	    myCommand.Parameters["@IDX"].Value = iIDX;
	    myCommand.Parameters.Add(new SqlParameter("@XCurrent", SqlDbType.Int, 4));
	    myCommand.Parameters["@XCurrent"].Value = iCurrent;
	    myCommand.Parameters.Add(new SqlParameter("@XStatus", SqlDbType.Int, 4));
	    myCommand.Parameters["@XStatus"].Value = iStatus;
	    myConnection.Open(); 
	    myCommand.ExecuteNonQuery();
	    int retVal = (int)myParm.Value;
	    myConnection.Close();

	    return(retVal);
	}

	/// <summary>
	/// Looks up the row whose PEPName equals sName under parent iParent among rows with XCurrent =
	/// 1, and returns its IDX, or 0 when there is none.
	/// </summary>
	public int FindByName(string connStr, string sName, int iParent)
	{
	    // Single quotes are doubled, so "a'b" becomes N'a''b', and a null name searches for the
	    // empty string. The N prefix makes the literal Unicode so it compares correctly with the
	    // NVarChar column.
	    string mySql = "SELECT * from [AcuPointEachPoint] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND [PEPName] = N'" + (sName ?? "").Replace("'", "''") + "'";
	    ACAcuPointEachPoint p1 = new ACAcuPointEachPoint();

	    // The lookup fills a temporary object, so this node and its chain are not changed. When
	    // several rows match, the key of the first row read is returned.
	    p1.GetDBbySql(connStr, mySql, 0, -1);

	    return( p1.IDX );
	}

	/// <summary>
	/// Saves every node from this one to the tail, updating nodes that have a positive IDX and
	/// inserting the others, and returns the first positive key the procedures give back. With
	/// fCheckName true, IDX is first replaced by a name lookup, so a node named like an existing
	/// row under the same parent updates that row instead of adding a duplicate.
	/// </summary>
	public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
	    ACAcuPointEachPoint p = this;
	    int retVal = 0;
	    int rID = 0;
	    string cmdStr = "";

            // The loop continues from the local p initialised to this, so the walk covers the
            // current node and its successors only.
            for (; p != null; p = p.next)
            {
                p.XParent_IDX = XParent_IDX;
		// This overwrites any IDX already set on the node. For example, a lookup that finds key 17
		// turns the call into an Edit of 17, while a miss sets IDX to 0 and turns it into an Add.
		if (fCheckName) p.IDX = FindByName(connStr, p.PEPName, p.XParent_IDX);
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection2 = new SqlConnection(connStr);
                cmdStr = "AcuPointEachPointAdd";
                // The choice of procedure is made per node, so one chain can mix inserts and
                // updates.
                if (p.IDX > 0) cmdStr = "AcuPointEachPointEdit";
                SqlCommand myCommand = new SqlCommand(cmdStr, myConnection2);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                myParm.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm);
                if (p.XParent_TBL == "" || p.XParent_TBL == null) p.XParent_TBL = "AcuPointEachSubSection";
                if (p.XParent_OBJ == "" || p.XParent_OBJ == null) p.XParent_OBJ = "ACAcuPointEachSubSection";
                myCommand.Parameters.Add(new SqlParameter("@XSource_IDX", SqlDbType.Int, 4));
                myCommand.Parameters["@XSource_IDX"].Value = p.XSource_IDX;
                myCommand.Parameters.Add(new SqlParameter("@XParent_IDX", SqlDbType.Int, 4));
                myCommand.Parameters["@XParent_IDX"].Value = p.XParent_IDX;
                myCommand.Parameters.Add(new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64));
                if (p.XParent_TBL == null) myCommand.Parameters["@XParent_TBL"].Value = DBNull.Value;
                else myCommand.Parameters["@XParent_TBL"].Value = p.XParent_TBL;
                myCommand.Parameters.Add(new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64));
                if (p.XParent_OBJ == null) myCommand.Parameters["@XParent_OBJ"].Value = DBNull.Value;
                else myCommand.Parameters["@XParent_OBJ"].Value = p.XParent_OBJ;
                myCommand.Parameters.Add(new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8));
                if (p.XCreateTime == null) myCommand.Parameters["@XCreateTime"].Value = DBNull.Value;
                else myCommand.Parameters["@XCreateTime"].Value = p.XCreateTime;
                myCommand.Parameters.Add(new SqlParameter("@XTime", SqlDbType.DateTime, 8));
                if (p.XTime == null) myCommand.Parameters["@XTime"].Value = DBNull.Value;
                else myCommand.Parameters["@XTime"].Value = p.XTime;
                myCommand.Parameters.Add(new SqlParameter("@XOwner", SqlDbType.NVarChar, 64));
                if (p.XOwner == null) myCommand.Parameters["@XOwner"].Value = DBNull.Value;
                else myCommand.Parameters["@XOwner"].Value = p.XOwner;
                myCommand.Parameters.Add(new SqlParameter("@XReadPrvg", SqlDbType.Int, 4));
                myCommand.Parameters["@XReadPrvg"].Value = p.XReadPrvg;
                myCommand.Parameters.Add(new SqlParameter("@XWritePrvg", SqlDbType.Int, 4));
                myCommand.Parameters["@XWritePrvg"].Value = p.XWritePrvg;
                myCommand.Parameters.Add(new SqlParameter("@XCurrent", SqlDbType.Int, 4));
                myCommand.Parameters["@XCurrent"].Value = p.XCurrent;
                myCommand.Parameters.Add(new SqlParameter("@XStatus", SqlDbType.Int, 4));
                myCommand.Parameters["@XStatus"].Value = p.XStatus;
                myCommand.Parameters.Add(new SqlParameter("@PointEachPointSeq", SqlDbType.NVarChar, 32));
                if (p.PointEachPointSeq == null) myCommand.Parameters["@PointEachPointSeq"].Value = DBNull.Value;
                else myCommand.Parameters["@PointEachPointSeq"].Value = p.PointEachPointSeq;
                myCommand.Parameters.Add(new SqlParameter("@PEPCode", SqlDbType.NVarChar, 64));
                if (p.PEPCode == null) myCommand.Parameters["@PEPCode"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPCode"].Value = p.PEPCode;
                myCommand.Parameters.Add(new SqlParameter("@PEPName", SqlDbType.NVarChar, 256));
                if (p.PEPName == null) myCommand.Parameters["@PEPName"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPName"].Value = p.PEPName;
                myCommand.Parameters.Add(new SqlParameter("@PEPProunce", SqlDbType.NText));
                if (p.PEPProunce == null) myCommand.Parameters["@PEPProunce"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPProunce"].Value = p.PEPProunce;
                myCommand.Parameters.Add(new SqlParameter("@PEPNameFrom", SqlDbType.NText));
                if (p.PEPNameFrom == null) myCommand.Parameters["@PEPNameFrom"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPNameFrom"].Value = p.PEPNameFrom;
                myCommand.Parameters.Add(new SqlParameter("@PEPOtherName", SqlDbType.NText));
                if (p.PEPOtherName == null) myCommand.Parameters["@PEPOtherName"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPOtherName"].Value = p.PEPOtherName;
                myCommand.Parameters.Add(new SqlParameter("@PEPNameNote", SqlDbType.NText));
                if (p.PEPNameNote == null) myCommand.Parameters["@PEPNameNote"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPNameNote"].Value = p.PEPNameNote;
                myCommand.Parameters.Add(new SqlParameter("@PEPFixPoint", SqlDbType.NText));
                if (p.PEPFixPoint == null) myCommand.Parameters["@PEPFixPoint"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPFixPoint"].Value = p.PEPFixPoint;
                myCommand.Parameters.Add(new SqlParameter("@PEPPartialAu", SqlDbType.NText));
                if (p.PEPPartialAu == null) myCommand.Parameters["@PEPPartialAu"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPPartialAu"].Value = p.PEPPartialAu;
                myCommand.Parameters.Add(new SqlParameter("@PEPFunction", SqlDbType.NText));
                if (p.PEPFunction == null) myCommand.Parameters["@PEPFunction"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPFunction"].Value = p.PEPFunction;
                myCommand.Parameters.Add(new SqlParameter("@PEPMainCure", SqlDbType.NText));
                if (p.PEPMainCure == null) myCommand.Parameters["@PEPMainCure"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPMainCure"].Value = p.PEPMainCure;
                myCommand.Parameters.Add(new SqlParameter("@PEPMethod", SqlDbType.NText));
                if (p.PEPMethod == null) myCommand.Parameters["@PEPMethod"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPMethod"].Value = p.PEPMethod;
                myCommand.Parameters.Add(new SqlParameter("@PEPPair", SqlDbType.NText));
                if (p.PEPPair == null) myCommand.Parameters["@PEPPair"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPPair"].Value = p.PEPPair;
                myCommand.Parameters.Add(new SqlParameter("@PEPExperience", SqlDbType.NText));
                if (p.PEPExperience == null) myCommand.Parameters["@PEPExperience"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPExperience"].Value = p.PEPExperience;
                myCommand.Parameters.Add(new SqlParameter("@PEPDocNote", SqlDbType.NText));
                if (p.PEPDocNote == null) myCommand.Parameters["@PEPDocNote"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPDocNote"].Value = p.PEPDocNote;
                myCommand.Parameters.Add(new SqlParameter("@PEPNote", SqlDbType.NText));
                if (p.PEPNote == null) myCommand.Parameters["@PEPNote"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPNote"].Value = p.PEPNote;
                myCommand.Parameters.Add(new SqlParameter("@PEPPictureFile", SqlDbType.NVarChar, 1024));
                if (p.PEPPictureFile == null) myCommand.Parameters["@PEPPictureFile"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPPictureFile"].Value = p.PEPPictureFile;
                myCommand.Parameters.Add(new SqlParameter("@PEPVideoFile", SqlDbType.NVarChar, 1024));
                if (p.PEPVideoFile == null) myCommand.Parameters["@PEPVideoFile"].Value = DBNull.Value;
                else myCommand.Parameters["@PEPVideoFile"].Value = p.PEPVideoFile;
                // @IDX is added only for the Edit procedure and comes last, after all the field
                // parameters. An Add call never receives it.
                if (p.IDX > 0)
                {
                    myCommand.Parameters.Add(new SqlParameter("@IDX", SqlDbType.Int, 4));
                    myCommand.Parameters["@IDX"].Value = p.IDX;
                }
                myConnection2.Open();
                myCommand.ExecuteNonQuery();
                myConnection2.Close();

                // The return value of the Edit procedure is written into IDX just like a new key
                // from Add, so the stored IDX depends on what that procedure returns.
                retVal = (int)myParm.Value;
                if (fChild)
                {
                }

                if (rID <= 0) rID = retVal;
                p.IDX = retVal;
            }

            // Writes one summary line to the console after the loop, showing the procedure used
            // for the last node, the head node's PEPName and the returned key.
            Console.WriteLine("ACAcuPointEachPoint {0} {1}  => {2}", cmdStr, PEPName, rID);

            return rID;
	}

	/// <summary>
	/// Deletes the row of each node from this one to the tail through AcuPointEachPointDelete, one
	/// connection per node, and returns 1 when the walk reaches the tail.
	/// </summary>
	public int DeleteDB(string connStr, bool fChild)
        {

	    for (ACAcuPointEachPoint p = this; p != null; p = p.next)
	    {
	        if (fChild)
	        {
	        }
	        // The walk stops at the first node without a key and returns 0. Nodes before it in the
	        // chain have already been deleted at that point, and nodes after it are not processed.
	        if (p.IDX <= 0) return (0);
	        SqlConnection myConnection = new SqlConnection(connStr);
	        SqlCommand myCommand = new SqlCommand("AcuPointEachPointDelete", myConnection);
	        myCommand.CommandType = CommandType.StoredProcedure;

	        SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
	        myParm.Direction = ParameterDirection.ReturnValue;
	        myCommand.Parameters.Add(myParm);
	        myCommand.Parameters.Add(new SqlParameter("@IDX", SqlDbType.Int, 4));
	        myCommand.Parameters["@IDX"].Value = p.IDX;
	        myConnection.Open(); 
	        myCommand.ExecuteNonQuery();
	        myConnection.Close();
	    }
            return 1;
	}

	/// <summary>
	/// Builds a short label for the row iID: the key, then " : " and the sequence, then " : " and
	/// the name, each added only when its column is not NULL. For key 12 with sequence "3" and name
	/// "X" the label is "12 : 3 : X"; when no current row exists it is just "12".
	/// </summary>
	public string GetDisplayStr(string connStr, int iID)
        {
            string retStr = iID.ToString();

	    SqlConnection conn = new SqlConnection(connStr);
	    string myQuery = "SELECT PointEachPointSeq,PEPName FROM AcuPointEachPoint WHERE XCurrent=1 AND IDX="+iID.ToString();
	    SqlCommand myCommand = new SqlCommand(myQuery, conn);
            conn.Open();
	    SqlDataReader myReader = myCommand.ExecuteReader();
	    // The query selects by key, so at most one row is expected here. A missing row leaves the
	    // label as the bare key rather than raising an error.
	    while (myReader.Read())
	    {
	        if (!myReader.IsDBNull(0)) retStr = retStr + " : " + myReader.GetString(0);
	        if (!myReader.IsDBNull(1)) retStr = retStr + " : " + myReader.GetString(1);
	    }
	    myReader.Close();
	    conn.Close();

            return retStr;
	}

	/// <summary>
	/// Loads the row with key iID into this object. The query has no XCurrent filter, so
	/// non-current rows load too. It returns 1 whether or not a row was found, and when none is
	/// found this object is left unchanged.
	/// </summary>
	public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
	{
	    string myQuery = "SELECT * FROM AcuPointEachPoint WHERE IDX="+iID.ToString();
	    GetDBbySql(connStr, myQuery, cLevel, maxLevel);

	    return 1;
	}

	/// <summary>
	/// Loads the row iID together with every other row that shares its parent key. The rows come
	/// back as one result set and become a single chain headed by this object; as in GetDB, there
	/// is no XCurrent filter.
	/// </summary>
	public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
	{
	    // The inner query finds the parent of iID, and IDX != iID keeps the requested row from
	    // being read twice.
	    string myQuery = "SELECT * FROM AcuPointEachPoint WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM AcuPointEachPoint WHERE XPARENT_IDX IN " +
		" (SELECT XPARENT_IDX FROM AcuPointEachPoint WHERE IDX=" + iID.ToString() + ") AND IDX != "+iID.ToString();
	    GetDBbySql(connStr, myQuery, cLevel, maxLevel);

	    return 1;
	}

	/// <summary>
	/// Loads every current row under parent iPar as a chain headed by this object. It returns 1
	/// even when the parent has no children.
	/// </summary>
	public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
	{
	    string myQuery = "SELECT * from AcuPointEachPoint where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
	    GetDBbySql(connStr, myQuery, cLevel, maxLevel);

	    return 1;
	}

	/// <summary>
	/// Runs any SELECT whose columns come back in the order of the field declarations, reading 30
	/// columns by ordinal from IDX to PEPVideoFile, and turns the rows into a chain. The first row
	/// overwrites this object, each later row gets a new node linked after the previous one, and p3
	/// keeps track of that previous node. With no rows, this object is not modified. cLevel and
	/// maxLevel are accepted for the same signature as the other loaders.
	/// </summary>
	public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
	    ACAcuPointEachPoint p2, p3 = null;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
	    int k = 0;
	    while (myReader.Read())
	    {
	        // Reusing this for the first row makes the caller's reference the head of the result,
	        // so a caller never needs to pick up a returned list.
	        if (k == 0) p2 = this;
	        else p2 = new ACAcuPointEachPoint();
	        k++;
	        if (p3 != null) p3.next = p2;
	        // A NULL column leaves the field at its previous value. On a new node that is the
	        // constructor's audit stamp or the type default; on this object it is whatever the
	        // field held before the call.
	        if (!myReader.IsDBNull(0)) p2.IDX = myReader.GetInt32(0);
	        if (!myReader.IsDBNull(1)) p2.XSource_IDX = myReader.GetInt32(1);
	        if (!myReader.IsDBNull(2)) p2.XParent_IDX = myReader.GetInt32(2);
	        if (!myReader.IsDBNull(3)) p2.XParent_TBL = myReader.GetString(3);
	        if (!myReader.IsDBNull(4)) p2.XParent_OBJ = myReader.GetString(4);
	        if (!myReader.IsDBNull(5)) p2.XCreateTime = myReader.GetDateTime(5);
	        if (!myReader.IsDBNull(6)) p2.XTime = myReader.GetDateTime(6);
	        if (!myReader.IsDBNull(7)) p2.XOwner = myReader.GetString(7);
	        if (!myReader.IsDBNull(8)) p2.XReadPrvg = myReader.GetInt32(8);
	        if (!myReader.IsDBNull(9)) p2.XWritePrvg = myReader.GetInt32(9);
	        if (!myReader.IsDBNull(10)) p2.XCurrent = myReader.GetInt32(10);
	        if (!myReader.IsDBNull(11)) p2.XStatus = myReader.GetInt32(11);
            // GetString and GetDateTime require the column types to match the fields. A SELECT
            // with a different column order or with fewer than 30 columns throws here rather than
            // loading partial data.
            if (!myReader.IsDBNull(12)) p2.PointEachPointSeq = myReader.GetString(12);
            if (!myReader.IsDBNull(13)) p2.PEPCode = myReader.GetString(13);
            if (!myReader.IsDBNull(14)) p2.PEPName = myReader.GetString(14);
            if (!myReader.IsDBNull(15)) p2.PEPProunce = myReader.GetString(15);
            if (!myReader.IsDBNull(16)) p2.PEPNameFrom = myReader.GetString(16);
            if (!myReader.IsDBNull(17)) p2.PEPOtherName = myReader.GetString(17);
            if (!myReader.IsDBNull(18)) p2.PEPNameNote = myReader.GetString(18);
            if (!myReader.IsDBNull(19)) p2.PEPFixPoint = myReader.GetString(19);
            if (!myReader.IsDBNull(20)) p2.PEPPartialAu = myReader.GetString(20);
            if (!myReader.IsDBNull(21)) p2.PEPFunction = myReader.GetString(21);
            if (!myReader.IsDBNull(22)) p2.PEPMainCure = myReader.GetString(22);
            if (!myReader.IsDBNull(23)) p2.PEPMethod = myReader.GetString(23);
            if (!myReader.IsDBNull(24)) p2.PEPPair = myReader.GetString(24);
            if (!myReader.IsDBNull(25)) p2.PEPExperience = myReader.GetString(25);
            if (!myReader.IsDBNull(26)) p2.PEPDocNote = myReader.GetString(26);
            if (!myReader.IsDBNull(27)) p2.PEPNote = myReader.GetString(27);
            if (!myReader.IsDBNull(28)) p2.PEPPictureFile = myReader.GetString(28);
            if (!myReader.IsDBNull(29)) p2.PEPVideoFile = myReader.GetString(29);
	        p3 = p2;
	    }
            myReader.Close();
            conn.Close();

	    return 1;
	}


        /// <summary>
        /// Returns the 13 qualified column names used by every head-only query in this class,
        /// ending with PEPName, in the order GetDBHeadbySql reads them.
        /// </summary>
        public string GetDBHeadFields()
	{
	    return("AcuPointEachPoint.IDX,AcuPointEachPoint.XSource_IDX,AcuPointEachPoint.XParent_IDX,AcuPointEachPoint.XParent_TBL,AcuPointEachPoint.XParent_OBJ,AcuPointEachPoint.XCreateTime,AcuPointEachPoint.XTime,AcuPointEachPoint.XOwner,AcuPointEachPoint.XReadPrvg,AcuPointEachPoint.XWritePrvg,AcuPointEachPoint.XCurrent,AcuPointEachPoint.XStatus,AcuPointEachPoint.PEPName");
	}

	/// <summary>
	/// Loads only the head columns of the row iID into this object. As in GetDB, the query has no
	/// XCurrent filter.
	/// </summary>
	public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
	{
	    string myQuery = "SELECT AcuPointEachPoint.IDX,AcuPointEachPoint.XSource_IDX,AcuPointEachPoint.XParent_IDX,AcuPointEachPoint.XParent_TBL,AcuPointEachPoint.XParent_OBJ,AcuPointEachPoint.XCreateTime,AcuPointEachPoint.XTime,AcuPointEachPoint.XOwner,AcuPointEachPoint.XReadPrvg,AcuPointEachPoint.XWritePrvg,AcuPointEachPoint.XCurrent,AcuPointEachPoint.XStatus,AcuPointEachPoint.PEPName FROM AcuPointEachPoint WHERE IDX="+iID.ToString();
	    GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

	    return 1;
	}

	public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
	{
	    // The head-only counterpart of GetDBbyPar, returning the current children of iPar as a
	    // chain with their status marked HeaderOnly.
	    string myQuery = "SELECT AcuPointEachPoint.IDX,AcuPointEachPoint.XSource_IDX,AcuPointEachPoint.XParent_IDX,AcuPointEachPoint.XParent_TBL,AcuPointEachPoint.XParent_OBJ,AcuPointEachPoint.XCreateTime,AcuPointEachPoint.XTime,AcuPointEachPoint.XOwner,AcuPointEachPoint.XReadPrvg,AcuPointEachPoint.XWritePrvg,AcuPointEachPoint.XCurrent,AcuPointEachPoint.XStatus,AcuPointEachPoint.PEPName from AcuPointEachPoint where XParent_IDX = "+iPar.ToString()+ " AND XCurrent = 1";
	    GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

	    return 1;
	}

	/// <summary>
	/// sFilter goes in directly after the FROM clause and is followed by " AND ...XCurrent = 1", so
	/// it must start with its own WHERE. For example, "WHERE PEPCode = N'X'" gives "... from
	/// AcuPointEachPoint WHERE PEPCode = N'X' AND AcuPointEachPoint.XCurrent = 1", while an empty
	/// filter gives a plain "WHERE AcuPointEachPoint.XCurrent = 1".
	/// </summary>
	public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
	{
	    string myQuery = "SELECT AcuPointEachPoint.IDX,AcuPointEachPoint.XSource_IDX,AcuPointEachPoint.XParent_IDX,AcuPointEachPoint.XParent_TBL,AcuPointEachPoint.XParent_OBJ,AcuPointEachPoint.XCreateTime,AcuPointEachPoint.XTime,AcuPointEachPoint.XOwner,AcuPointEachPoint.XReadPrvg,AcuPointEachPoint.XWritePrvg,AcuPointEachPoint.XCurrent,AcuPointEachPoint.XStatus,AcuPointEachPoint.PEPName from AcuPointEachPoint ";
	    if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter +" AND AcuPointEachPoint.XCurrent = 1";
	    else myQuery = myQuery + " WHERE AcuPointEachPoint.XCurrent = 1";
	    GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

	    return 1;
	}

	/// <summary>
	/// Works like GetDBHeadbyFilter but can add DISTINCT and a row limit before the column list.
	/// With IsDistinct true and nMax 10 the statement begins "SELECT  DISTINCT TOP 10
	/// AcuPointEachPoint.IDX,...", and an nMax of 0 or less adds no TOP clause.
	/// </summary>
	public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
	{
	    string myQuery = "SELECT ";
	    if (IsDistinct) myQuery += " DISTINCT";
	    // TOP must follow DISTINCT in T-SQL, which is why the two clauses are appended in this
	    // order.
	    if (nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString();
	    myQuery += " AcuPointEachPoint.IDX,AcuPointEachPoint.XSource_IDX,AcuPointEachPoint.XParent_IDX,AcuPointEachPoint.XParent_TBL,AcuPointEachPoint.XParent_OBJ,AcuPointEachPoint.XCreateTime,AcuPointEachPoint.XTime,AcuPointEachPoint.XOwner,AcuPointEachPoint.XReadPrvg,AcuPointEachPoint.XWritePrvg,AcuPointEachPoint.XCurrent,AcuPointEachPoint.XStatus,AcuPointEachPoint.PEPName from AcuPointEachPoint ";
	    if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter +" AND AcuPointEachPoint.XCurrent = 1";
	    else myQuery = myQuery + " WHERE AcuPointEachPoint.XCurrent = 1";
	    GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

	    return 1;
	}

	/// <summary>
	/// Replaces every occurrence of the token $HEADFIELDS in sQuery with the head column list, so
	/// "SELECT $HEADFIELDS FROM AcuPointEachPoint WHERE ..." becomes a query that GetDBHeadbySql
	/// can read by ordinal. A null sQuery throws NullReferenceException from Replace.
	/// </summary>
	public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
	{
	    string myQuery = sQuery.Replace("$HEADFIELDS", "AcuPointEachPoint.IDX,AcuPointEachPoint.XSource_IDX,AcuPointEachPoint.XParent_IDX,AcuPointEachPoint.XParent_TBL,AcuPointEachPoint.XParent_OBJ,AcuPointEachPoint.XCreateTime,AcuPointEachPoint.XTime,AcuPointEachPoint.XOwner,AcuPointEachPoint.XReadPrvg,AcuPointEachPoint.XWritePrvg,AcuPointEachPoint.XCurrent,AcuPointEachPoint.XStatus,AcuPointEachPoint.PEPName");
	    GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

	    return 1;
	}
	/// <summary>
	/// The head-only version of GetDBbySql: it reads 13 columns by ordinal into a chain headed by
	/// this object and leaves all content fields except PEPName as they were.
	/// </summary>
	public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
	    ACAcuPointEachPoint p2, p3 = null;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
	    int k = 0;
	    while (myReader.Read())
	    {
	        if (k == 0) p2 = this;
	        else p2 = new ACAcuPointEachPoint();
	        k++;
	        if (p3 != null) p3.next = p2;
	        if (!myReader.IsDBNull(0)) p2.IDX = myReader.GetInt32(0);
	        if (!myReader.IsDBNull(1)) p2.XSource_IDX = myReader.GetInt32(1);
	        if (!myReader.IsDBNull(2)) p2.XParent_IDX = myReader.GetInt32(2);
	        if (!myReader.IsDBNull(3)) p2.XParent_TBL = myReader.GetString(3);
	        if (!myReader.IsDBNull(4)) p2.XParent_OBJ = myReader.GetString(4);
	        if (!myReader.IsDBNull(5)) p2.XCreateTime = myReader.GetDateTime(5);
	        if (!myReader.IsDBNull(6)) p2.XTime = myReader.GetDateTime(6);
	        if (!myReader.IsDBNull(7)) p2.XOwner = myReader.GetString(7);
	        if (!myReader.IsDBNull(8)) p2.XReadPrvg = myReader.GetInt32(8);
	        if (!myReader.IsDBNull(9)) p2.XWritePrvg = myReader.GetInt32(9);
	        if (!myReader.IsDBNull(10)) p2.XCurrent = myReader.GetInt32(10);
	        // Adding HeaderOnly to the stored status marks the node as partly loaded. For example,
	        // a stored status s becomes s + (int)RecordStatusEnum.HeaderOnly, so comparing XStatus
	        // against a plain enum value no longer matches on such nodes.
	        if (!myReader.IsDBNull(11)) p2.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
            if (!myReader.IsDBNull(12)) p2.PEPName = myReader.GetString(12);
	        p3 = p2;
	    }
            myReader.Close();
            conn.Close();

	    return 1;
	}
	/// <summary>
	/// Same as the four-argument GetDBHeadbySql, but each node is also appended to aList, so
	/// callers can get at the rows through the list and through next.
	/// </summary>
	public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
	    ACAcuPointEachPoint p2, p3 = null;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
	    int k = 0;
	    while (myReader.Read())
	    {
	        if (k == 0) p2 = this;
	        else p2 = new ACAcuPointEachPoint();
	        k++;
	        if (p3 != null) p3.next = p2;
	        if (!myReader.IsDBNull(0)) p2.IDX = myReader.GetInt32(0);
	        if (!myReader.IsDBNull(1)) p2.XSource_IDX = myReader.GetInt32(1);
	        if (!myReader.IsDBNull(2)) p2.XParent_IDX = myReader.GetInt32(2);
	        if (!myReader.IsDBNull(3)) p2.XParent_TBL = myReader.GetString(3);
	        if (!myReader.IsDBNull(4)) p2.XParent_OBJ = myReader.GetString(4);
	        if (!myReader.IsDBNull(5)) p2.XCreateTime = myReader.GetDateTime(5);
	        if (!myReader.IsDBNull(6)) p2.XTime = myReader.GetDateTime(6);
	        if (!myReader.IsDBNull(7)) p2.XOwner = myReader.GetString(7);
	        if (!myReader.IsDBNull(8)) p2.XReadPrvg = myReader.GetInt32(8);
	        if (!myReader.IsDBNull(9)) p2.XWritePrvg = myReader.GetInt32(9);
	        if (!myReader.IsDBNull(10)) p2.XCurrent = myReader.GetInt32(10);
	        if (!myReader.IsDBNull(11)) p2.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
            if (!myReader.IsDBNull(12)) p2.PEPName = myReader.GetString(12);
	        // The first item added is this object itself. Earlier contents of aList are kept, and
	        // the new nodes are added after them.
	        aList.Add(p2);
	        p3 = p2;
	    }
            myReader.Close();
            conn.Close();

	    return 1;
	}

	/// <summary>
	/// Same as the four-argument GetDBbySql with all 30 columns, but it also appends each node,
	/// starting with this object, to aList.
	/// </summary>
	public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
	    ACAcuPointEachPoint p2, p3 = null;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
	    int k = 0;
	    while (myReader.Read())
	    {
	        if (k == 0) p2 = this;
	        else p2 = new ACAcuPointEachPoint();
	        k++;
	        if (p3 != null) p3.next = p2;
	        if (!myReader.IsDBNull(0)) p2.IDX = myReader.GetInt32(0);
	        if (!myReader.IsDBNull(1)) p2.XSource_IDX = myReader.GetInt32(1);
	        if (!myReader.IsDBNull(2)) p2.XParent_IDX = myReader.GetInt32(2);
	        if (!myReader.IsDBNull(3)) p2.XParent_TBL = myReader.GetString(3);
	        if (!myReader.IsDBNull(4)) p2.XParent_OBJ = myReader.GetString(4);
	        if (!myReader.IsDBNull(5)) p2.XCreateTime = myReader.GetDateTime(5);
	        if (!myReader.IsDBNull(6)) p2.XTime = myReader.GetDateTime(6);
	        if (!myReader.IsDBNull(7)) p2.XOwner = myReader.GetString(7);
	        if (!myReader.IsDBNull(8)) p2.XReadPrvg = myReader.GetInt32(8);
	        if (!myReader.IsDBNull(9)) p2.XWritePrvg = myReader.GetInt32(9);
	        if (!myReader.IsDBNull(10)) p2.XCurrent = myReader.GetInt32(10);
	        if (!myReader.IsDBNull(11)) p2.XStatus = myReader.GetInt32(11);
            if (!myReader.IsDBNull(12)) p2.PointEachPointSeq = myReader.GetString(12);
            if (!myReader.IsDBNull(13)) p2.PEPCode = myReader.GetString(13);
            if (!myReader.IsDBNull(14)) p2.PEPName = myReader.GetString(14);
            if (!myReader.IsDBNull(15)) p2.PEPProunce = myReader.GetString(15);
            if (!myReader.IsDBNull(16)) p2.PEPNameFrom = myReader.GetString(16);
            if (!myReader.IsDBNull(17)) p2.PEPOtherName = myReader.GetString(17);
            if (!myReader.IsDBNull(18)) p2.PEPNameNote = myReader.GetString(18);
            if (!myReader.IsDBNull(19)) p2.PEPFixPoint = myReader.GetString(19);
            if (!myReader.IsDBNull(20)) p2.PEPPartialAu = myReader.GetString(20);
            if (!myReader.IsDBNull(21)) p2.PEPFunction = myReader.GetString(21);
            if (!myReader.IsDBNull(22)) p2.PEPMainCure = myReader.GetString(22);
            if (!myReader.IsDBNull(23)) p2.PEPMethod = myReader.GetString(23);
            if (!myReader.IsDBNull(24)) p2.PEPPair = myReader.GetString(24);
            if (!myReader.IsDBNull(25)) p2.PEPExperience = myReader.GetString(25);
            if (!myReader.IsDBNull(26)) p2.PEPDocNote = myReader.GetString(26);
            if (!myReader.IsDBNull(27)) p2.PEPNote = myReader.GetString(27);
            if (!myReader.IsDBNull(28)) p2.PEPPictureFile = myReader.GetString(28);
            if (!myReader.IsDBNull(29)) p2.PEPVideoFile = myReader.GetString(29);
	        aList.Add(p2);
	        p3 = p2;
	    }
            myReader.Close();
            conn.Close();

	    return 1;
	}

	/// <summary>
	/// Collects into aList the keys of all current rows with name sValue and source key iSource,
	/// whatever their parent. The keys are added as boxed ints, and this object is not changed.
	/// </summary>
	public void FindByPEPName(string connStr, string sValue, int iSource, ArrayList aList)
	{
	    // Quotes in sValue are doubled and null is treated as the empty string, as in FindByName.
	    // Unlike FindByName, the filter uses XSource_IDX here.
	    string myQuery = "SELECT IDX from AcuPointEachPoint where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND PEPName = N'" + (sValue ?? "").Replace("'", "''") + "'";
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
	    while (myReader.Read())
	    {
	        if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
	    }
            myReader.Close();
            conn.Close();
	}

	/// <summary>
	/// Loads into this object, as a chain, the current rows with name sValue and source key
	/// iSource. An iParent of 0 or less drops the parent filter, so matches under every parent are
	/// loaded.
	/// </summary>
	public void FindByPEPName(string connStr, string sValue, int iSource, int iParent)
	{
	    string myQuery = "SELECT * from AcuPointEachPoint where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + (iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "") + " AND PEPName = N'" + (sValue ?? "").Replace("'", "''") + "'";
	    GetDBbySql(connStr, myQuery, 0, -1);
	}

        /// <summary>
        /// Walks from this node to the tail and returns the tail; a single node returns itself.
        /// Because the walk starts at this, which is never null, the trailing null return is
        /// reached only if the loop ends without finding a tail.
        /// </summary>
        public ACAcuPointEachPoint GetLast()
	{

	    for (ACAcuPointEachPoint p = this; p != null; p = p.next)
	    {
	        if (p.next == null) return p;
	    }

	    return null;
	}

	/// <summary>
	/// Copies every field except IDX from the chain starting at bp into this object and into new
	/// nodes appended after it. A three-node source gives this plus two new nodes. Because IDX is
	/// not copied, the copies keep their own keys, and this stays the head. The method returns 0
	/// for a null source and 1 otherwise.
	/// </summary>
	public int XCopy(ACAcuPointEachPoint bp)
	{
            if (bp == null) return (0);
            int nk = 0;
            ACAcuPointEachPoint p = null, p0 = null;
            p = this; p0 = p;

	    for (ACAcuPointEachPoint p1 = bp; p1 != null; p1 = p1.next)
	    {
	        // The first source node is written into this object itself, and each later one gets a
	        // new node linked from the previous copy through p0.
	        if (nk != 0)
		{
		    p = new ACAcuPointEachPoint(); 
		    p0.next = p;
		}
		nk++;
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
		p.PointEachPointSeq = p1.PointEachPointSeq;
		p.PEPCode = p1.PEPCode;
		p.PEPName = p1.PEPName;
		p.PEPProunce = p1.PEPProunce;
		p.PEPNameFrom = p1.PEPNameFrom;
		p.PEPOtherName = p1.PEPOtherName;
		p.PEPNameNote = p1.PEPNameNote;
		p.PEPFixPoint = p1.PEPFixPoint;
		p.PEPPartialAu = p1.PEPPartialAu;
		p.PEPFunction = p1.PEPFunction;
		p.PEPMainCure = p1.PEPMainCure;
		p.PEPMethod = p1.PEPMethod;
		p.PEPPair = p1.PEPPair;
		p.PEPExperience = p1.PEPExperience;
		p.PEPDocNote = p1.PEPDocNote;
		p.PEPNote = p1.PEPNote;
		p.PEPPictureFile = p1.PEPPictureFile;
		p.PEPVideoFile = p1.PEPVideoFile;
		p0 = p;
	    }

            return (1);
	}
  public string ToString(int nind, int iopt)
  {
    string s = "";
    // A node without a key yields an empty string. Because the recursion happens only at the end
    // of this method, nothing after that node is rendered either.
    if (IDX <= 0) return( s);
    string ind = "";
    // The indentation is nind spaces on every line. For example, nind 2 gives "  *IDX: 5" as the
    // first line.
    for (int jf = 0; jf < nind; jf++)
      ind += " ";

    s = s + ind + "*IDX" + ": " + this.IDX.ToString() + "\r\n";
    // iOne > 0 adds the audit fields. Null content fields still produce their line, with nothing
    // after the ": ".
    if (iopt > 0)
    {
    s = s + ind + "XSource_IDX" + ": " + this.XSource_IDX.ToString() + "\r\n";
    s = s + ind + "XParent_IDX" + ": " + this.XParent_IDX.ToString() + "\r\n";
    s = s + ind + "XParent_TBL" + ": " + this.XParent_TBL + "\r\n";
    s = s + ind + "XParent_OBJ" + ": " + this.XParent_OBJ + "\r\n";
    if (this.XCreateTime != null) s = s + ind + "XCreateTime" + ": " + this.XCreateTime.ToString() + "\r\n";
    if (this.XTime != null) s = s + ind + "XTime" + ": " + this.XTime.ToString() + "\r\n";
    if (this.XOwner != null) s = s + ind + "XOwner" + ": " + this.XOwner + "\r\n";
    s = s + ind + "XReadPrvg" + ": " + this.XReadPrvg.ToString() + "\r\n";
    s = s + ind + "XWritePrvg" + ": " + this.XWritePrvg.ToString() + "\r\n";
    s = s + ind + "XCurrent" + ": " + this.XCurrent.ToString() + "\r\n";
    s = s + ind + "XStatus" + ": " + this.XStatus.ToString() + "\r\n";
    }
    s = s + ind + "PointEachPointSeq" + ": " + this.PointEachPointSeq + "\r\n";
    s = s + ind + "PEPCode" + ": " + this.PEPCode + "\r\n";
    s = s + ind + "PEPName" + ": " + this.PEPName + "\r\n";
    s = s + ind + "PEPProunce" + ": " + this.PEPProunce + "\r\n";
    s = s + ind + "PEPNameFrom" + ": " + this.PEPNameFrom + "\r\n";
    s = s + ind + "PEPOtherName" + ": " + this.PEPOtherName + "\r\n";
    s = s + ind + "PEPNameNote" + ": " + this.PEPNameNote + "\r\n";
    s = s + ind + "PEPFixPoint" + ": " + this.PEPFixPoint + "\r\n";
    s = s + ind + "PEPPartialAu" + ": " + this.PEPPartialAu + "\r\n";
    s = s + ind + "PEPFunction" + ": " + this.PEPFunction + "\r\n";
    s = s + ind + "PEPMainCure" + ": " + this.PEPMainCure + "\r\n";
    s = s + ind + "PEPMethod" + ": " + this.PEPMethod + "\r\n";
    s = s + ind + "PEPPair" + ": " + this.PEPPair + "\r\n";
    s = s + ind + "PEPExperience" + ": " + this.PEPExperience + "\r\n";
    s = s + ind + "PEPDocNote" + ": " + this.PEPDocNote + "\r\n";
    s = s + ind + "PEPNote" + ": " + this.PEPNote + "\r\n";
    s = s + ind + "PEPPictureFile" + ": " + this.PEPPictureFile + "\r\n";
    s = s + ind + "PEPVideoFile" + ": " + this.PEPVideoFile + "\r\n";
    // Nodes are separated by a blank line, and the same indentation and options are used for the
    // whole chain.
    if (next != null) s += "\r\n" + next.ToString(nind, iopt);
    return( s);
  }

  /// <summary>
  /// Renders the node as one HTML paragraph per content field, with nind non-breaking spaces in
  /// front. The first paragraph links to "ACAcuPointEachPoint:" followed by the key, and the audit
  /// fields are never shown.
  /// </summary>
  public string ToHTML(int nind)
  {
    string s = "";
    // As in ToString, a node without a key stops the rendering of the chain at that node.
    if (IDX <= 0) return(s);
    string ind = "";
    for (int jf = 0; jf < nind; jf++)
      ind += "&nbsp;";

    s = s + "<P class=\"MsoNormal\"><span>" + ind + "<b>" + "*AcuPointEachPoint" + ": " + "</b>" + "</span>" + "<a href=\"" + "ACAcuPointEachPoint" + ":" + this.IDX.ToString() + "\">" + this.IDX.ToString() + "</a></P>";
    // Each content value goes through WebUtility.HtmlEncode, so markup characters in stored text
    // appear as literal text instead of being read as tags.
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PointEachPointSeq" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PointEachPointSeq) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPCode" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPCode) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPName" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPName) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPProunce" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPProunce) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPNameFrom" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPNameFrom) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPOtherName" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPOtherName) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPNameNote" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPNameNote) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPFixPoint" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPFixPoint) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPPartialAu" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPPartialAu) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPFunction" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPFunction) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPMainCure" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPMainCure) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPMethod" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPMethod) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPPair" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPPair) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPExperience" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPExperience) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPDocNote" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPDocNote) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPNote" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPNote) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPPictureFile" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPPictureFile) + "</span></P>";
    s = s + "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>" + "PEPVideoFile" + ": " + "</b>" + System.Net.WebUtility.HtmlEncode(this.PEPVideoFile) + "</span></P>";

    // The next nodes are appended without a separator and with the same indentation, so the chain
    // reads as one run of paragraphs.
    if (next != null) s += next.ToHTML( nind);
    return( s);
  }

  /// <summary>
  /// Renders a plain-text block whose first line is a tag pointing back at the row, followed by
  /// every content field indented two more spaces. For key 5 and nind 0 the first line is
  /// "*AcuPointEachPoint:&lt;&lt;5@ACAcuPointEachPoint:5&gt;&gt;".
  /// </summary>
  public string ToTagString(int nind)
  {
    string s = "";
    if (IDX <= 0) return( s);
    string ind = "";
    for (int jf = 0; jf < nind; jf++)
      ind += " ";

    // The key appears twice, once as the visible text and once after the @ with the class name, in
    // the same "ACAcuPointEachPoint:key" form that ToHTML uses for its link.
    s = s + ind + "*" + "AcuPointEachPoint" + ":" + "<<" + this.IDX.ToString() + "@" + "ACAcuPointEachPoint" + ":" + this.IDX.ToString() + ">>" + "\r\n";
    s = s + ind + "  " + "PointEachPointSeq" + ": " + this.PointEachPointSeq + "\r\n";
    s = s + ind + "  " + "PEPCode" + ": " + this.PEPCode + "\r\n";
    s = s + ind + "  " + "PEPName" + ": " + this.PEPName + "\r\n";
    s = s + ind + "  " + "PEPProunce" + ": " + this.PEPProunce + "\r\n";
    s = s + ind + "  " + "PEPNameFrom" + ": " + this.PEPNameFrom + "\r\n";
    s = s + ind + "  " + "PEPOtherName" + ": " + this.PEPOtherName + "\r\n";
    s = s + ind + "  " + "PEPNameNote" + ": " + this.PEPNameNote + "\r\n";
    s = s + ind + "  " + "PEPFixPoint" + ": " + this.PEPFixPoint + "\r\n";
    s = s + ind + "  " + "PEPPartialAu" + ": " + this.PEPPartialAu + "\r\n";
    s = s + ind + "  " + "PEPFunction" + ": " + this.PEPFunction + "\r\n";
    s = s + ind + "  " + "PEPMainCure" + ": " + this.PEPMainCure + "\r\n";
    s = s + ind + "  " + "PEPMethod" + ": " + this.PEPMethod + "\r\n";
    s = s + ind + "  " + "PEPPair" + ": " + this.PEPPair + "\r\n";
    s = s + ind + "  " + "PEPExperience" + ": " + this.PEPExperience + "\r\n";
    s = s + ind + "  " + "PEPDocNote" + ": " + this.PEPDocNote + "\r\n";
    s = s + ind + "  " + "PEPNote" + ": " + this.PEPNote + "\r\n";
    s = s + ind + "  " + "PEPPictureFile" + ": " + this.PEPPictureFile + "\r\n";
    s = s + ind + "  " + "PEPVideoFile" + ": " + this.PEPVideoFile + "\r\n";

    // The following nodes are appended with the same indentation. A node without a key ends the
    // output there, as in the other renderers.
    if (next != null) s += next.ToTagString( nind);
    return( s);
  }

}
}
