/*
 * Bridges service callers and database-backed model objects for three nested record kinds:
 * sections hold a list of subsections, and each subsection holds a list of points. On the model
 * side a list is a singly linked chain walked through next. On the service side it is an
 * ObservableCollection of X-prefixed objects, and the _M2VM/_VM2M helpers copy between the two,
 * descending into the child lists at each level. Most public methods create a model object, call
 * one of its database methods, and convert that same object, with whatever chain it then heads,
 * back to service form. Converting toward the model writes default audit values into any source
 * object whose XCreateTime is null.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Runtime.Serialization.Json;


namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {
/// <summary>
/// Hands the query text unchanged to the model's GetDBHeadbySqlX and returns the chain it leaves
/// behind as a collection. cLevel and maxLevel are passed through untouched, so the model, not this
/// method, decides how deep child lists are loaded.
/// </summary>
public static ObservableCollection<XACAcuPointEachSection> XACAcuPointEachSection_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
{
    // C# requires every out parameter to be assigned before the method returns, and every service
    // method in this class starts by setting it to null.
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSection AcuPointEachSection = new Torvilio.Acupuncture.ACAcuPointEachSection();
    AcuPointEachSection.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
    // Results come back through the object the query ran on. If its IDX is not above zero, the
    // caller gets an empty collection rather than null, because the conversion returns null only
    // for a null model.
    return ACAcuPointEachSection_M2VMList(AcuPointEachSection);
}
/// <summary>
/// Same path as the SqlX variant above, but through the model's GetDBHeadbySql. The text is
/// forwarded as is, so the model decides which columns the query must return.
/// </summary>
public static ObservableCollection<XACAcuPointEachSection> XACAcuPointEachSection_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSection AcuPointEachSection = new Torvilio.Acupuncture.ACAcuPointEachSection();
    AcuPointEachSection.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
    return ACAcuPointEachSection_M2VMList(AcuPointEachSection);
}
/// <summary>
/// Builds a new model section from a service section, copying identity, parent link and audit
/// fields, then converting the nested subsection collection into a linked chain. Its next link is
/// not set here; ACAcuPointEachSection_VM2MList joins the nodes.
/// </summary>
public static Torvilio.Acupuncture.ACAcuPointEachSection ACAcuPointEachSection_VM2M(XACAcuPointEachSection s)
{
	Torvilio.Acupuncture.ACAcuPointEachSection d = new Torvilio.Acupuncture.ACAcuPointEachSection();
	d.IDX = s.IDX;
	d.XSource_IDX = s.XSource_IDX;
	d.XParent_IDX = s.XParent_IDX;
	d.XParent_TBL = s.XParent_TBL;
	d.XParent_OBJ = s.XParent_OBJ;
    // When the source has no creation time, the creation and modification times are set to the
    // current local time, read privilege to Group, write privilege to ALL, current to Current and
    // status to CheckIn. These values are written into the caller's object s, not only into the
    // copy, so the caller sees them after the call.
    if (s.XCreateTime == null)
    {
	    s.XCreateTime = DateTime.Now; s.XTime = DateTime.Now; s.XReadPrvg = (int)PrvgType.Group; s.XWritePrvg = (int)PrvgType.ALL; s.XCurrent = (int)CurrentType.Current; s.XStatus = (int)StatusType.CheckIn; 
	}
	d.XCreateTime = s.XCreateTime;
	d.XTime = s.XTime;
	d.XOwner = s.XOwner;
	d.XReadPrvg = s.XReadPrvg;
	d.XWritePrvg = s.XWritePrvg;
	d.XCurrent = s.XCurrent;
	d.XStatus = s.XStatus;
    // Null text fields become empty strings on the way to the model, so the model never receives
    // null for any of these five fields. The same rule is applied in the reverse direction.
    if (s.PointEachSection != null) d.PointEachSection = s.PointEachSection; else d.PointEachSection = "";
    if (s.PointEachSectionName != null) d.PointEachSectionName = s.PointEachSectionName; else d.PointEachSectionName = "";
    if (s.PointEachSectionContent != null) d.PointEachSectionContent = s.PointEachSectionContent; else d.PointEachSectionContent = "";
    if (s.PointEachSectionPictureFile != null) d.PointEachSectionPictureFile = s.PointEachSectionPictureFile; else d.PointEachSectionPictureFile = "";
    if (s.PointEachSectionVideoFile != null) d.PointEachSectionVideoFile = s.PointEachSectionVideoFile; else d.PointEachSectionVideoFile = "";
	// Recurses one level down. A null or empty subsection collection gives a null chain, and each
	// subsection in turn converts its own points.
	d.aAcuPointEachSubSection = ACAcuPointEachSubSection_VM2MList(s.aAcuPointEachSubSection);
	return d;
}
/// <summary>
/// Reverse of ACAcuPointEachSection_VM2M for one node only. It ignores next, does not apply the
/// creation defaults and copies the audit fields as they are, but it still maps null text to empty
/// strings and converts the child subsection chain.
/// </summary>
public static XACAcuPointEachSection ACAcuPointEachSection_M2VM(Torvilio.Acupuncture.ACAcuPointEachSection s)
{
	XACAcuPointEachSection d = new XACAcuPointEachSection();
	d.IDX = s.IDX;
	d.XSource_IDX = s.XSource_IDX;
	d.XParent_IDX = s.XParent_IDX;
	d.XParent_TBL = s.XParent_TBL;
	d.XParent_OBJ = s.XParent_OBJ;
	d.XCreateTime = s.XCreateTime;
	d.XTime = s.XTime;
	d.XOwner = s.XOwner;
	d.XReadPrvg = s.XReadPrvg;
	d.XWritePrvg = s.XWritePrvg;
	d.XCurrent = s.XCurrent;
	d.XStatus = s.XStatus;
    if (s.PointEachSection != null) d.PointEachSection = s.PointEachSection; else d.PointEachSection = "";
    if (s.PointEachSectionName != null) d.PointEachSectionName = s.PointEachSectionName; else d.PointEachSectionName = "";
    if (s.PointEachSectionContent != null) d.PointEachSectionContent = s.PointEachSectionContent; else d.PointEachSectionContent = "";
    if (s.PointEachSectionPictureFile != null) d.PointEachSectionPictureFile = s.PointEachSectionPictureFile; else d.PointEachSectionPictureFile = "";
    if (s.PointEachSectionVideoFile != null) d.PointEachSectionVideoFile = s.PointEachSectionVideoFile; else d.PointEachSectionVideoFile = "";
	// If the model's child chain is null, the view gets null here, while a chain whose head has
	// IDX ≤ 0 gives an empty collection.
	d.aAcuPointEachSubSection = ACAcuPointEachSubSection_M2VMList(s.aAcuPointEachSubSection);
	return d;
}
/// <summary>
/// Walks a model chain from s through next and returns one service object per node. The field
/// copying repeats ACAcuPointEachSection_M2VM line for line rather than calling it, so a field
/// added to one must be added to both.
/// </summary>
public static ObservableCollection<XACAcuPointEachSection> ACAcuPointEachSection_M2VMList(Torvilio.Acupuncture.ACAcuPointEachSection s)
{
	if (s == null) return null;
	ObservableCollection<XACAcuPointEachSection> aList = new ObservableCollection<XACAcuPointEachSection>();
	// A node with IDX ≤ 0 ends the walk even if more nodes follow. For a chain with IDX 5, 7, 0,
	// 9, the result holds two items, 5 and 7, and a head with IDX ≤ 0 gives an empty collection.
	while (s != null && s.IDX > 0)
	{
		XACAcuPointEachSection c = new XACAcuPointEachSection();
		c.IDX = s.IDX;
		c.XSource_IDX = s.XSource_IDX;
		c.XParent_IDX = s.XParent_IDX;
		c.XParent_TBL = s.XParent_TBL;
		c.XParent_OBJ = s.XParent_OBJ;
		c.XCreateTime = s.XCreateTime;
		c.XTime = s.XTime;
		c.XOwner = s.XOwner;
		c.XReadPrvg = s.XReadPrvg;
		c.XWritePrvg = s.XWritePrvg;
		c.XCurrent = s.XCurrent;
		c.XStatus = s.XStatus;
		if (s.PointEachSection != null) c.PointEachSection = s.PointEachSection; else c.PointEachSection = "";
		if (s.PointEachSectionName != null) c.PointEachSectionName = s.PointEachSectionName; else c.PointEachSectionName = "";
		if (s.PointEachSectionContent != null) c.PointEachSectionContent = s.PointEachSectionContent; else c.PointEachSectionContent = "";
		if (s.PointEachSectionPictureFile != null) c.PointEachSectionPictureFile = s.PointEachSectionPictureFile; else c.PointEachSectionPictureFile = "";
		if (s.PointEachSectionVideoFile != null) c.PointEachSectionVideoFile = s.PointEachSectionVideoFile; else c.PointEachSectionVideoFile = "";
		// Each item gets its own converted subsection collection, so the whole tree below this
		// section is copied as well.
		c.aAcuPointEachSubSection = ACAcuPointEachSubSection_M2VMList(s.aAcuPointEachSubSection);
		aList.Add(c);
		// The chain must end in null or in a node with IDX ≤ 0 for the loop to stop.
		s = s.next;
	}
	return aList;
}
/// <summary>
/// Turns a collection into a linked chain in the same order, converting each item with
/// ACAcuPointEachSection_VM2M, and returns the head. Because VM2M is used, any item with a null
/// XCreateTime has the default audit values written into it first.
/// </summary>
public static Torvilio.Acupuncture.ACAcuPointEachSection ACAcuPointEachSection_VM2MList(ObservableCollection<XACAcuPointEachSection> aList)
{
	// Both a null and an empty collection give null rather than an empty node, so the nested
	// conversions store no chain at all.
	if (aList == null || aList.Count <= 0) return null;
	Torvilio.Acupuncture.ACAcuPointEachSection first = null;
	Torvilio.Acupuncture.ACAcuPointEachSection d0 = null;
	foreach (XACAcuPointEachSection s in aList)
	{
		Torvilio.Acupuncture.ACAcuPointEachSection d = ACAcuPointEachSection_VM2M(s);
		// d0 trails one node behind. For items A, B, C, the first pass sets first = A, the second
		// sets A.next = B, the third sets B.next = C, and A is returned.
		if (d0 == null) first = d; else d0.next = d;
		d0 = d;
	}
	return first;
}
/// <summary>
/// Converts the service subsection, with its points, to a model, asks the model to insert it, then
/// converts the same model object back. The caller therefore receives the model's state after the
/// insert, not the object it passed. fChild and fCheckName are passed through, and the model
/// decides what they change.
/// </summary>
public static XACAcuPointEachSubSection XACAcuPointEachSubSection_AddDB(string connectStr, XACAcuPointEachSubSection s, bool fChild, bool fCheckName, out string ServiceError)
{
    ServiceError = null;
    // Converting may write default audit values into s itself when its XCreateTime is null.
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = ACAcuPointEachSubSection_VM2M(s);
    AcuPointEachSubSection.AddDB(connectStr, fChild, fCheckName);
    return ACAcuPointEachSubSection_M2VM(AcuPointEachSubSection);
}
/// <summary>
/// Same round trip as the add method but through the model's EditDB, so the returned object
/// reflects the model after the edit.
/// </summary>
public static XACAcuPointEachSubSection XACAcuPointEachSubSection_EditDB(string connectStr, XACAcuPointEachSubSection s, bool fChild, bool fCheckName, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = ACAcuPointEachSubSection_VM2M(s);
    AcuPointEachSubSection.EditDB(connectStr, fChild, fCheckName);
    return ACAcuPointEachSubSection_M2VM(AcuPointEachSubSection);
}
/// <summary>
/// Only the converted model is needed for the delete. The int returned by the model's DeleteDB is
/// handed back as is, and no object is converted back.
/// </summary>
public static int XACAcuPointEachSubSection_DeleteDB(string connectStr, XACAcuPointEachSubSection s, bool fChild, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = ACAcuPointEachSubSection_VM2M(s);
    return AcuPointEachSubSection.DeleteDB(connectStr, fChild);
}
/// <summary>
/// Loads one record by id into a fresh model and converts just that node. Unlike the list methods,
/// it ignores any following nodes in the chain, and a result with IDX ≤ 0 still yields an object
/// rather than null.
/// </summary>
public static XACAcuPointEachSubSection XACAcuPointEachSubSection_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = new Torvilio.Acupuncture.ACAcuPointEachSubSection();
    AcuPointEachSubSection.GetDB(connectStr, iID, cLevel, maxLevel);
    return ACAcuPointEachSubSection_M2VM(AcuPointEachSubSection);
}
/// <summary>
/// Returns every node the model's GetDBx leaves chained from this object, stopping at the first
/// node with IDX ≤ 0.
/// </summary>
public static ObservableCollection<XACAcuPointEachSubSection> XACAcuPointEachSubSection_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = new Torvilio.Acupuncture.ACAcuPointEachSubSection();
    AcuPointEachSubSection.GetDBx(connectStr, IDX, cLevel, maxLevel);
    return ACAcuPointEachSubSection_M2VMList(AcuPointEachSubSection);
}
/// <summary>
/// Returns the whole chain the model builds from the parent value iPar, so zero, one or many
/// records can come back.
/// </summary>
public static ObservableCollection<XACAcuPointEachSubSection> XACAcuPointEachSubSection_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = new Torvilio.Acupuncture.ACAcuPointEachSubSection();
    AcuPointEachSubSection.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
    return ACAcuPointEachSubSection_M2VMList(AcuPointEachSubSection);
}
/// <summary>
/// Builds a filtered SELECT over whole rows and lets the model run it. A negative iSource, iParent
/// or iStatus, or a null or empty XOwner, drops that condition, while iCurrent is always applied.
/// </summary>
public static ObservableCollection<XACAcuPointEachSubSection> XACAcuPointEachSubSection_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = new Torvilio.Acupuncture.ACAcuPointEachSubSection();
    // The query ends in WHERE, so at least one condition must follow; the XCurrent clause added
    // last provides it.
    string myQuery = "SELECT * from AcuPointEachSubSection WHERE ";
	// Single quotes are doubled so the value stays inside the SQL string literal. Because LIKE is
	// used, % and _ in XOwner still act as wildcards.
	if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
	if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
	if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
	if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
	// Every optional clause ends with AND, and this clause closes the chain. Example: XOwner ab'c,
	// iSource -1, iParent 12, iStatus -1 and iCurrent 1 give WHERE XOwner like 'ab''c' AND
	// XParent_IDX = 12 AND XCurrent = 1.
	myQuery += " XCurrent = " + iCurrent.ToString();
    AcuPointEachSubSection.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
    return ACAcuPointEachSubSection_M2VMList(AcuPointEachSubSection);
}
/// <summary>
/// Forwards caller-built SQL unchanged to the model's GetDBbySql; the text is neither checked nor
/// altered here.
/// </summary>
public static ObservableCollection<XACAcuPointEachSubSection> XACAcuPointEachSubSection_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = new Torvilio.Acupuncture.ACAcuPointEachSubSection();
    AcuPointEachSubSection.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
    return ACAcuPointEachSubSection_M2VMList(AcuPointEachSubSection);
}
/// <summary>
/// The model does the search itself, including how sValue is matched and how iSource and iParent
/// limit it. This method only converts the resulting chain.
/// </summary>
public static ObservableCollection<XACAcuPointEachSubSection> XACAcuPointEachSubSection_FindByPointEachSubSectionName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = new Torvilio.Acupuncture.ACAcuPointEachSubSection();
    AcuPointEachSubSection.FindByPointEachSubSectionName(connectStr, sValue, iSource, iParent);
    return ACAcuPointEachSubSection_M2VMList(AcuPointEachSubSection);
}
/// <summary>
/// Like XACAcuPointEachSubSection_GetDB but through the model's GetDBHead, and again only the head
/// node is converted.
/// </summary>
public static XACAcuPointEachSubSection XACAcuPointEachSubSection_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = new Torvilio.Acupuncture.ACAcuPointEachSubSection();
    AcuPointEachSubSection.GetDBHead(connectStr, iID, cLevel, maxLevel);
    return ACAcuPointEachSubSection_M2VM(AcuPointEachSubSection);
}
/// <summary>
/// Head-query counterpart of GetDBbyPar, returning the full chain as a collection.
/// </summary>
public static ObservableCollection<XACAcuPointEachSubSection> XACAcuPointEachSubSection_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = new Torvilio.Acupuncture.ACAcuPointEachSubSection();
    AcuPointEachSubSection.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
    return ACAcuPointEachSubSection_M2VMList(AcuPointEachSubSection);
}
/// <summary>
/// Returns the column names used by the head queries as one comma-separated string with no spaces.
/// It lists the twelve shared identity and audit columns plus the name, the same columns written
/// out in the SELECT of XACAcuPointEachSubSection_ListDBHead.
/// </summary>
public static string XACAcuPointEachSubSection_GetDBHeadFields(out string ServiceError) 
{
    ServiceError = null;
    return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus," 
    +"PointEachSubSectionName";
}
/// <summary>
/// Same filter rules as XACAcuPointEachSubSection_ListDB, but it selects only the head columns and
/// runs through the model's GetDBHeadbySql.
/// </summary>
public static ObservableCollection<XACAcuPointEachSubSection> XACAcuPointEachSubSection_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = new Torvilio.Acupuncture.ACAcuPointEachSubSection();
    // The PointEachSubSection, content, picture and video columns are not selected, so this query
    // cannot supply those fields.
    string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PointEachSubSectionName from AcuPointEachSubSection WHERE ";
	if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
	if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
	if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
	if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
	myQuery += " XCurrent = " + iCurrent.ToString();
    AcuPointEachSubSection.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
    return ACAcuPointEachSubSection_M2VMList(AcuPointEachSubSection);
}
/// <summary>
/// Passes sFilter untouched to the model's GetDBHeadbyFilter, which decides how it becomes part of
/// a query.
/// </summary>
public static ObservableCollection<XACAcuPointEachSubSection> XACAcuPointEachSubSection_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = new Torvilio.Acupuncture.ACAcuPointEachSubSection();
    AcuPointEachSubSection.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
    return ACAcuPointEachSubSection_M2VMList(AcuPointEachSubSection);
}
/// <summary>
/// Forwards IsDistinct and nMax to the model together with the filter, and the model decides their
/// effect on the rows returned.
/// </summary>
public static ObservableCollection<XACAcuPointEachSubSection> XACAcuPointEachSubSection_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = new Torvilio.Acupuncture.ACAcuPointEachSubSection();
    AcuPointEachSubSection.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
    return ACAcuPointEachSubSection_M2VMList(AcuPointEachSubSection);
}
public static ObservableCollection<XACAcuPointEachSubSection> XACAcuPointEachSubSection_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = new Torvilio.Acupuncture.ACAcuPointEachSubSection();
    AcuPointEachSubSection.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
    return ACAcuPointEachSubSection_M2VMList(AcuPointEachSubSection);
}
public static ObservableCollection<XACAcuPointEachSubSection> XACAcuPointEachSubSection_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachSubSection AcuPointEachSubSection = new Torvilio.Acupuncture.ACAcuPointEachSubSection();
    AcuPointEachSubSection.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
    return ACAcuPointEachSubSection_M2VMList(AcuPointEachSubSection);
}
/// <summary>
/// Subsection version of the service-to-model copy. It follows the same identity, audit and
/// empty-string rules as the section version and converts the point collection into a chain one
/// level further down.
/// </summary>
public static Torvilio.Acupuncture.ACAcuPointEachSubSection ACAcuPointEachSubSection_VM2M(XACAcuPointEachSubSection s)
{
	Torvilio.Acupuncture.ACAcuPointEachSubSection d = new Torvilio.Acupuncture.ACAcuPointEachSubSection();
	d.IDX = s.IDX;
	d.XSource_IDX = s.XSource_IDX;
	d.XParent_IDX = s.XParent_IDX;
	d.XParent_TBL = s.XParent_TBL;
	d.XParent_OBJ = s.XParent_OBJ;
    // The same defaults as for sections are written into the caller's subsection s when its
    // XCreateTime is null. This also happens for every subsection reached through a section
    // conversion.
    if (s.XCreateTime == null)
    {
	    s.XCreateTime = DateTime.Now; s.XTime = DateTime.Now; s.XReadPrvg = (int)PrvgType.Group; s.XWritePrvg = (int)PrvgType.ALL; s.XCurrent = (int)CurrentType.Current; s.XStatus = (int)StatusType.CheckIn; 
	}
	d.XCreateTime = s.XCreateTime;
	d.XTime = s.XTime;
	d.XOwner = s.XOwner;
	d.XReadPrvg = s.XReadPrvg;
	d.XWritePrvg = s.XWritePrvg;
	d.XCurrent = s.XCurrent;
	d.XStatus = s.XStatus;
    if (s.PointEachSubSection != null) d.PointEachSubSection = s.PointEachSubSection; else d.PointEachSubSection = "";
    if (s.PointEachSubSectionName != null) d.PointEachSubSectionName = s.PointEachSubSectionName; else d.PointEachSubSectionName = "";
    if (s.PointEachSubSectionContent != null) d.PointEachSubSectionContent = s.PointEachSubSectionContent; else d.PointEachSubSectionContent = "";
    if (s.PointEachSubSectionPictureFile != null) d.PointEachSubSectionPictureFile = s.PointEachSubSectionPictureFile; else d.PointEachSubSectionPictureFile = "";
    if (s.PointEachSubSectionVideoFile != null) d.PointEachSubSectionVideoFile = s.PointEachSubSectionVideoFile; else d.PointEachSubSectionVideoFile = "";
	// A null or empty point collection becomes a null chain.
	d.aAcuPointEachPoint = ACAcuPointEachPoint_VM2MList(s.aAcuPointEachPoint);
	return d;
}
/// <summary>
/// Copies a single node to service form without following its next, and copies the audit fields
/// without defaults.
/// </summary>
public static XACAcuPointEachSubSection ACAcuPointEachSubSection_M2VM(Torvilio.Acupuncture.ACAcuPointEachSubSection s)
{
	XACAcuPointEachSubSection d = new XACAcuPointEachSubSection();
	d.IDX = s.IDX;
	d.XSource_IDX = s.XSource_IDX;
	d.XParent_IDX = s.XParent_IDX;
	d.XParent_TBL = s.XParent_TBL;
	d.XParent_OBJ = s.XParent_OBJ;
	d.XCreateTime = s.XCreateTime;
	d.XTime = s.XTime;
	d.XOwner = s.XOwner;
	d.XReadPrvg = s.XReadPrvg;
	d.XWritePrvg = s.XWritePrvg;
	d.XCurrent = s.XCurrent;
	d.XStatus = s.XStatus;
    if (s.PointEachSubSection != null) d.PointEachSubSection = s.PointEachSubSection; else d.PointEachSubSection = "";
    if (s.PointEachSubSectionName != null) d.PointEachSubSectionName = s.PointEachSubSectionName; else d.PointEachSubSectionName = "";
    if (s.PointEachSubSectionContent != null) d.PointEachSubSectionContent = s.PointEachSubSectionContent; else d.PointEachSubSectionContent = "";
    if (s.PointEachSubSectionPictureFile != null) d.PointEachSubSectionPictureFile = s.PointEachSubSectionPictureFile; else d.PointEachSubSectionPictureFile = "";
    if (s.PointEachSubSectionVideoFile != null) d.PointEachSubSectionVideoFile = s.PointEachSubSectionVideoFile; else d.PointEachSubSectionVideoFile = "";
	d.aAcuPointEachPoint = ACAcuPointEachPoint_M2VMList(s.aAcuPointEachPoint);
	return d;
}
/// <summary>
/// Chain-to-collection walk for subsections, used both for query results and for the child list of
/// every section. It repeats the copying of ACAcuPointEachSubSection_M2VM instead of calling it.
/// </summary>
public static ObservableCollection<XACAcuPointEachSubSection> ACAcuPointEachSubSection_M2VMList(Torvilio.Acupuncture.ACAcuPointEachSubSection s)
{
	if (s == null) return null;
	ObservableCollection<XACAcuPointEachSubSection> aList = new ObservableCollection<XACAcuPointEachSubSection>();
	// Stops at null or at the first node with IDX ≤ 0, so a chain with IDX 3, 0 gives one item.
	while (s != null && s.IDX > 0)
	{
		XACAcuPointEachSubSection c = new XACAcuPointEachSubSection();
		c.IDX = s.IDX;
		c.XSource_IDX = s.XSource_IDX;
		c.XParent_IDX = s.XParent_IDX;
		c.XParent_TBL = s.XParent_TBL;
		c.XParent_OBJ = s.XParent_OBJ;
		c.XCreateTime = s.XCreateTime;
		c.XTime = s.XTime;
		c.XOwner = s.XOwner;
		c.XReadPrvg = s.XReadPrvg;
		c.XWritePrvg = s.XWritePrvg;
		c.XCurrent = s.XCurrent;
		c.XStatus = s.XStatus;
		if (s.PointEachSubSection != null) c.PointEachSubSection = s.PointEachSubSection; else c.PointEachSubSection = "";
		if (s.PointEachSubSectionName != null) c.PointEachSubSectionName = s.PointEachSubSectionName; else c.PointEachSubSectionName = "";
		if (s.PointEachSubSectionContent != null) c.PointEachSubSectionContent = s.PointEachSubSectionContent; else c.PointEachSubSectionContent = "";
		if (s.PointEachSubSectionPictureFile != null) c.PointEachSubSectionPictureFile = s.PointEachSubSectionPictureFile; else c.PointEachSubSectionPictureFile = "";
		if (s.PointEachSubSectionVideoFile != null) c.PointEachSubSectionVideoFile = s.PointEachSubSectionVideoFile; else c.PointEachSubSectionVideoFile = "";
		// Each subsection carries its own converted point collection.
		c.aAcuPointEachPoint = ACAcuPointEachPoint_M2VMList(s.aAcuPointEachPoint);
		aList.Add(c);
		s = s.next;
	}
	return aList;
}
/// <summary>
/// Builds the subsection chain in collection order and returns its head, or null for a null or
/// empty collection. The section conversion stores this head in aAcuPointEachSubSection.
/// </summary>
public static Torvilio.Acupuncture.ACAcuPointEachSubSection ACAcuPointEachSubSection_VM2MList(ObservableCollection<XACAcuPointEachSubSection> aList)
{
	if (aList == null || aList.Count <= 0) return null;
	Torvilio.Acupuncture.ACAcuPointEachSubSection first = null;
	Torvilio.Acupuncture.ACAcuPointEachSubSection d0 = null;
	foreach (XACAcuPointEachSubSection s in aList)
	{
		Torvilio.Acupuncture.ACAcuPointEachSubSection d = ACAcuPointEachSubSection_VM2M(s);
		if (d0 == null) first = d; else d0.next = d;
		d0 = d;
	}
	return first;
}
/// <summary>
/// Point-level insert round trip: the service point is converted, the model inserts it, and the
/// model's state after the call is returned in service form.
/// </summary>
public static XACAcuPointEachPoint XACAcuPointEachPoint_AddDB(string connectStr, XACAcuPointEachPoint s, bool fChild, bool fCheckName, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachPoint AcuPointEachPoint = ACAcuPointEachPoint_VM2M(s);
    AcuPointEachPoint.AddDB(connectStr, fChild, fCheckName);
    return ACAcuPointEachPoint_M2VM(AcuPointEachPoint);
}
/// <summary>
/// Point-level edit round trip through the model's EditDB.
/// </summary>
public static XACAcuPointEachPoint XACAcuPointEachPoint_EditDB(string connectStr, XACAcuPointEachPoint s, bool fChild, bool fCheckName, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachPoint AcuPointEachPoint = ACAcuPointEachPoint_VM2M(s);
    AcuPointEachPoint.EditDB(connectStr, fChild, fCheckName);
    return ACAcuPointEachPoint_M2VM(AcuPointEachPoint);
}
/// <summary>
/// Returns the model's DeleteDB result directly. The conversion may first write default audit
/// values into s.
/// </summary>
public static int XACAcuPointEachPoint_DeleteDB(string connectStr, XACAcuPointEachPoint s, bool fChild, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachPoint AcuPointEachPoint = ACAcuPointEachPoint_VM2M(s);
    return AcuPointEachPoint.DeleteDB(connectStr, fChild);
}
/// <summary>
/// Loads one point by id and converts only that node, so a result with IDX ≤ 0 still comes back as
/// an object.
/// </summary>
public static XACAcuPointEachPoint XACAcuPointEachPoint_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachPoint AcuPointEachPoint = new Torvilio.Acupuncture.ACAcuPointEachPoint();
    AcuPointEachPoint.GetDB(connectStr, iID, cLevel, maxLevel);
    return ACAcuPointEachPoint_M2VM(AcuPointEachPoint);
}
/// <summary>
/// Returns the whole chain left by the model's GetDBx, cut at the first node with IDX ≤ 0.
/// </summary>
public static ObservableCollection<XACAcuPointEachPoint> XACAcuPointEachPoint_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachPoint AcuPointEachPoint = new Torvilio.Acupuncture.ACAcuPointEachPoint();
    AcuPointEachPoint.GetDBx(connectStr, IDX, cLevel, maxLevel);
    return ACAcuPointEachPoint_M2VMList(AcuPointEachPoint);
}
public static ObservableCollection<XACAcuPointEachPoint> XACAcuPointEachPoint_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachPoint AcuPointEachPoint = new Torvilio.Acupuncture.ACAcuPointEachPoint();
    AcuPointEachPoint.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
    return ACAcuPointEachPoint_M2VMList(AcuPointEachPoint);
}
/// <summary>
/// Same clause-building rules as the subsection list: negative numbers and a null or empty owner
/// drop their condition, and XCurrent is always the last condition.
/// </summary>
public static ObservableCollection<XACAcuPointEachPoint> XACAcuPointEachPoint_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachPoint AcuPointEachPoint = new Torvilio.Acupuncture.ACAcuPointEachPoint();
    // Selects whole rows of AcuPointEachPoint and runs them through the model's GetDBbySql, the
    // same call the caller-built query method below uses.
    string myQuery = "SELECT * from AcuPointEachPoint WHERE ";
	if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
	if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
	if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
	if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
	myQuery += " XCurrent = " + iCurrent.ToString();
    AcuPointEachPoint.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
    return ACAcuPointEachPoint_M2VMList(AcuPointEachPoint);
}
public static ObservableCollection<XACAcuPointEachPoint> XACAcuPointEachPoint_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachPoint AcuPointEachPoint = new Torvilio.Acupuncture.ACAcuPointEachPoint();
    AcuPointEachPoint.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
    return ACAcuPointEachPoint_M2VMList(AcuPointEachPoint);
}
/// <summary>
/// Name search for points. The model's FindByPEPName does the matching, and only the resulting
/// chain is converted here.
/// </summary>
public static ObservableCollection<XACAcuPointEachPoint> XACAcuPointEachPoint_FindByPEPName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachPoint AcuPointEachPoint = new Torvilio.Acupuncture.ACAcuPointEachPoint();
    AcuPointEachPoint.FindByPEPName(connectStr, sValue, iSource, iParent);
    return ACAcuPointEachPoint_M2VMList(AcuPointEachPoint);
}
/// <summary>
/// Single-node head fetch by id, converted without following next.
/// </summary>
public static XACAcuPointEachPoint XACAcuPointEachPoint_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachPoint AcuPointEachPoint = new Torvilio.Acupuncture.ACAcuPointEachPoint();
    AcuPointEachPoint.GetDBHead(connectStr, iID, cLevel, maxLevel);
    return ACAcuPointEachPoint_M2VM(AcuPointEachPoint);
}
/// <summary>
/// Head fetch by the parent value iPar, returned as a full collection.
/// </summary>
public static ObservableCollection<XACAcuPointEachPoint> XACAcuPointEachPoint_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
{
    ServiceError = null;
    Torvilio.Acupuncture.ACAcuPointEachPoint AcuPointEachPoint = new Torvilio.Acupuncture.ACAcuPointEachPoint();
    AcuPointEachPoint.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
    return ACAcuPointEachPoint_M2VMList(AcuPointEachPoint);
}
/// <summary>
/// Head column list for points: the twelve shared columns followed by PEPName, as one
/// comma-separated string.
/// </summary>
public static string XACAcuPointEachPoint_GetDBHeadFields(out string ServiceError) 
{
    ServiceError = null;
    return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus," 
    +"PEPName";
}
    }
}
