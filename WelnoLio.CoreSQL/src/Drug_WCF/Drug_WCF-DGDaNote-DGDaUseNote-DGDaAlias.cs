/*
 * Converts between the Com.Torvilio.Drug model classes DGDaNote, DGDaUseNote and DGDaAlias and
 * their XDG-prefixed counterparts, and wraps the models' database calls in static methods that
 * take a connection string and report errors through an out string. Each wrapper either creates an
 * empty model or converts the caller's object into one, calls one database method on it, then
 * turns the result into one XDG object or an ObservableCollection. Result chains are walked
 * through their next links. The ListDB and ListDBHead methods build a WHERE clause from optional
 * filters before passing the SQL to the model. On any exception a wrapper stores the message in
 * ServiceError, writes it to the console and returns null, or 0 for deletes.
 */
using System;
using System.Collections.ObjectModel;
namespace Com.Torvilio.Drug_WCF
{
    public partial class Drug_WCF
    {
        /// <summary>
        /// Builds a query over the head columns of DaNote from optional filters and loads the
        /// matching rows through GetDBHeadbySql. A negative iSource, iParent or iStatus, or a null
        /// or empty XOwner, leaves that filter out. iCurrent is always applied. cLevel and maxLevel
        /// are passed through unchanged.
        /// </summary>
        public static ObservableCollection<XDGDaNote> XDGDaNote_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // The out parameter is cleared first, so a caller can treat null as success. The
                // catch block assigns it again, which gives it a value on every path as C#
                // requires for out parameters.
                ServiceError = null;
                Com.Torvilio.Drug.DGDaNote pDet = new Com.Torvilio.Drug.DGDaNote();
                // The column list matches the string returned by the GetDBHeadFields methods
                // below.
                string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DaNote WHERE ";
                                // Single quotes are doubled so the owner value stays inside its
                                // SQL string literal. Because the comparison is LIKE, any % or _
                                // in XOwner acts as a wildcard. For example, "ab'c" becomes XOwner
                                // like 'ab''c'.
                                if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // Each optional filter ends in " AND " and relies on the XCurrent clause that
                // follows to close the expression. With iSource=5, iParent=-1, iStatus=-1 and
                // iCurrent=1, the clause reads: XSource_IDX = 5 AND XCurrent = 1.
                if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
                // Always appended, so the WHERE clause is never left ending in AND or empty. There
                // is no value of iCurrent that skips this filter.
                myQuery += " XCurrent = " + iCurrent.ToString();
                // The query is run through GetDBHeadbySql, which fills pDet in place. The loaded
                // rows are then read back from pDet starting at its head.
                pDet.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return (DGDaNote_M2VMList(pDet));
            }
            catch (Exception err)
            {
                // Only the exception message is kept; the stack trace and exception type are
                // dropped before reaching the caller.
                ServiceError = err.Message;
                Console.WriteLine("ERROR: " + err.Message);
                // A null result always comes with a non-null ServiceError here. An empty
                // collection means the query succeeded with no rows.
                return null;
            }
        }
        /// <summary>
        /// Hands sFilter unchanged to the model's GetDBHeadbyFilter. How the filter text is turned
        /// into SQL is decided by the model, not here.
        /// </summary>
        public static ObservableCollection<XDGDaNote> XDGDaNote_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDaNote pDet = new Com.Torvilio.Drug.DGDaNote();

                pDet.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return (DGDaNote_M2VMList(pDet));
            }
            catch (Exception err)
            {
                ServiceError = err.Message;
                Console.WriteLine("ERROR: " + err.Message);
                return null;
            }
        }
        /// <summary>
        /// Same as GetDBHeadbyFilter, but also forwards IsDistinct and nMax to the model's
        /// GetDBHeadbyFilterX.
        /// </summary>
        public static ObservableCollection<XDGDaNote> XDGDaNote_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDaNote pDet = new Com.Torvilio.Drug.DGDaNote();

                pDet.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return (DGDaNote_M2VMList(pDet));
            }
            catch (Exception err)
            {
                ServiceError = err.Message;
                Console.WriteLine("ERROR: " + err.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a caller-supplied query through the model's GetDBHeadbySqlX rather than
        /// GetDBHeadbySql. The model chooses how the two differ.
        /// </summary>
        public static ObservableCollection<XDGDaNote> XDGDaNote_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;

                Com.Torvilio.Drug.DGDaNote pDet = new Com.Torvilio.Drug.DGDaNote();
                pDet.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return (DGDaNote_M2VMList(pDet));
            }
            catch (Exception err)
            {
                ServiceError = err.Message;
                Console.WriteLine("ERROR: " + err.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs a complete caller-supplied SQL string through GetDBHeadbySql, the same model call
        /// ListDBHead uses after building its query.
        /// </summary>
        public static ObservableCollection<XDGDaNote> XDGDaNote_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDaNote pDet = new Com.Torvilio.Drug.DGDaNote();

                pDet.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return (DGDaNote_M2VMList(pDet));
            }
            catch (Exception err)
            {
                ServiceError = err.Message;
                Console.WriteLine("ERROR: " + err.Message);
                return null;
            }
        }
        /// <summary>
        /// Copies an XDGDaNote into a new model object field by field. Any null From or Value text
        /// is replaced by an empty string, so the model never carries null in those two fields.
        /// </summary>
        public static Com.Torvilio.Drug.DGDaNote DGDaNote_VM2M(XDGDaNote s)
        {
            Com.Torvilio.Drug.DGDaNote p = new Com.Torvilio.Drug.DGDaNote();

            p.IDX = s.IDX;
            p.XSource_IDX = s.XSource_IDX;
            p.XParent_IDX = s.XParent_IDX;
            p.XParent_TBL = s.XParent_TBL;
            p.XParent_OBJ = s.XParent_OBJ;
            // A null XCreateTime marks an object not yet timestamped. Both times are set to the
            // current local time, and the privilege, current and status fields get fixed starting
            // values.
            if (s.XCreateTime == null)
            {
                // These defaults are written to the input s, not only to the model. The caller's
                // object is changed too, and a second conversion of the same object keeps the
                // first timestamp.
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            // Copied after the default block, so a new object carries the defaults just assigned.
            p.XCreateTime = s.XCreateTime;
            p.XTime = s.XTime;
            p.XOwner = s.XOwner;
            p.XReadPrvg = s.XReadPrvg;
            p.XWritePrvg = s.XWritePrvg;
            p.XCurrent = s.XCurrent;
            p.XStatus = s.XStatus;
            // Null becomes "". An existing empty string is copied as is.
            if (s.DaNote_From != null) p.DaNote_From = s.DaNote_From; else p.DaNote_From = "";
            if (s.DaNote_Value != null) p.DaNote_Value = s.DaNote_Value; else p.DaNote_Value = "";
            return p;
        }
        /// <summary>
        /// Converts one model node to an XDGDaNote. Its next link is not followed, so a multi-row
        /// result gives only its head here.
        /// </summary>
        public static XDGDaNote DGDaNote_M2VM(Com.Torvilio.Drug.DGDaNote s)
        {
            XDGDaNote p = new XDGDaNote();

            p.IDX = s.IDX;
            p.XSource_IDX = s.XSource_IDX;
            p.XParent_IDX = s.XParent_IDX;
            p.XParent_TBL = s.XParent_TBL;
            p.XParent_OBJ = s.XParent_OBJ;
            p.XCreateTime = s.XCreateTime;
            p.XTime = s.XTime;
            p.XOwner = s.XOwner;
            p.XReadPrvg = s.XReadPrvg;
            p.XWritePrvg = s.XWritePrvg;
            p.XCurrent = s.XCurrent;
            p.XStatus = s.XStatus;
            // Applies the same null-to-empty rule as VM2M, so text fields in a view object are
            // never null after either conversion.
            if (s.DaNote_From != null) p.DaNote_From = s.DaNote_From; else p.DaNote_From = "";
            if (s.DaNote_Value != null) p.DaNote_Value = s.DaNote_Value; else p.DaNote_Value = "";
            return p;
        }
        /// <summary>
        /// Walks a model chain from s through next and returns one XDGDaNote per node, in chain
        /// order.
        /// </summary>
        public static ObservableCollection<XDGDaNote> DGDaNote_M2VMList(Com.Torvilio.Drug.DGDaNote s)
        {
            // A null model gives null rather than an empty collection.
            if (s == null) return null;
            ObservableCollection<XDGDaNote> pList = new ObservableCollection<XDGDaNote>();
            // Stops at the end of the chain or at the first node whose IDX is not positive. A head
            // with IDX 0 gives an empty collection. In a chain with IDX values 7, 3, 0, 9, the
            // result holds only 7 and 3.
            while (s != null && s.IDX > 0)
            {
                XDGDaNote p = new XDGDaNote();
                p.IDX = s.IDX;
                p.XSource_IDX = s.XSource_IDX;
                p.XParent_IDX = s.XParent_IDX;
                p.XParent_TBL = s.XParent_TBL;
                p.XParent_OBJ = s.XParent_OBJ;
                p.XCreateTime = s.XCreateTime;
                p.XTime = s.XTime;
                p.XOwner = s.XOwner;
                p.XReadPrvg = s.XReadPrvg;
                p.XWritePrvg = s.XWritePrvg;
                p.XCurrent = s.XCurrent;
                p.XStatus = s.XStatus;
                if (s.DaNote_From != null) p.DaNote_From = s.DaNote_From; else p.DaNote_From = "";
                if (s.DaNote_Value != null) p.DaNote_Value = s.DaNote_Value; else p.DaNote_Value = "";
                pList.Add(p);
                // Moves the local reference only. The chain itself is not changed.
                s = s.next;
            }
            return (pList);
        }
        /// <summary>
        /// Builds a model chain linked through next from a collection, in collection order,
        /// converting each item with DGDaNote_VM2M.
        /// </summary>
        public static Com.Torvilio.Drug.DGDaNote DaNote_VM2MList(ObservableCollection<XDGDaNote> aList)
        {
            // A null or empty collection gives null, not an empty model.
            if (aList == null || aList.Count <= 0) return null;
            Com.Torvilio.Drug.DGDaNote pBegin = null;
            Com.Torvilio.Drug.DGDaNote pEnd = null;

            foreach (XDGDaNote s in aList)
            {
                Com.Torvilio.Drug.DGDaNote p = DGDaNote_VM2M(s);
                // pEnd tracks the tail, so each node is appended in constant time. The first node
                // becomes the head that is returned.
                if (pEnd == null) pBegin = p; else pEnd.next = p;
                pEnd = p;
            }
            // The last node's next is never assigned here, so it keeps whatever value a new model
            // object starts with.
            return pBegin;

        }

#region DGDaUseNote
/// <summary>
/// Converts s to a model, inserts it through AddDB and converts the same model object back. Any
/// fields that AddDB set on it reach the caller in the returned object. fChild and fCheckName are
/// passed through unchanged.
/// </summary>
public static XDGDaUseNote XDGDaUseNote_AddDB(string connectStr, XDGDaUseNote s, bool fChild, bool fCheckName, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaUseNote p = DGDaUseNote_VM2M(s);
	    // s has already been given defaults by DGDaUseNote_VM2M if its XCreateTime was null.
	    p.AddDB(connectStr, fChild, fCheckName);
		// Converts only the head node. A next chain on p is not returned.
		return(DGDaUseNote_M2VM(p));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Same flow as AddDB, but calls EditDB on the converted model and returns the model's state
/// afterwards.
/// </summary>
public static XDGDaUseNote XDGDaUseNote_EditDB(string connectStr, XDGDaUseNote s, bool fChild,bool fCheckName, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaUseNote p = DGDaUseNote_VM2M(s);
	    p.EditDB(connectStr, fChild,fCheckName);
		return(DGDaUseNote_M2VM(p));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Returns the int from the model's DeleteDB. It returns 0 when an exception is caught, so
/// ServiceError is what tells a failure apart from a 0 result.
/// </summary>
public static int XDGDaUseNote_DeleteDB(string connectStr, XDGDaUseNote s, bool fChild, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaUseNote p = DGDaUseNote_VM2M(s);
	    // Conversion runs before the delete, so an XDGDaUseNote with a null XCreateTime gets
	    // defaults written to it even though it is being deleted.
	    return(p.DeleteDB(connectStr, fChild));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return(0);
	}
}
/// <summary>
/// Loads a single record by iID into a new model and converts it. The result is non-null unless an
/// exception is thrown, whatever GetDB left in p.
/// </summary>
public static XDGDaUseNote XDGDaUseNote_GetDB(string connectStr, int iID, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaUseNote p = new Com.Torvilio.Drug.DGDaUseNote();
	    p.GetDB(connectStr, iID, cLevel,maxLevel);
		return(DGDaUseNote_M2VM(p));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Loads through the model's GetDBx for IDX and returns every node of the resulting chain up to the
/// first one whose IDX is not positive.
/// </summary>
public static ObservableCollection<XDGDaUseNote> XDGDaUseNote_GetDBx(string connectStr, int IDX, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaUseNote pDet = new Com.Torvilio.Drug.DGDaUseNote();

	    pDet.GetDBx(connectStr, IDX,cLevel, maxLevel);
		return (DGDaUseNote_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Loads all records the model's GetDBbyPar finds for iPar and returns them as a collection.
/// </summary>
public static ObservableCollection<XDGDaUseNote> XDGDaUseNote_GetDBbyPar(string connectStr, int iPar, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaUseNote pDet = new Com.Torvilio.Drug.DGDaUseNote();
	    pDet.GetDBbyPar(connectStr, iPar, cLevel,maxLevel);
		return (DGDaUseNote_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Builds the same filtered WHERE clause as XDGDaNote_ListDBHead, but over all columns of
/// DaUseNote. It runs the query with GetDBbySql rather than the head variant.
/// </summary>
public static ObservableCollection<XDGDaUseNote> XDGDaUseNote_ListDB(string connectStr,string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaUseNote pDet = new Com.Torvilio.Drug.DGDaUseNote();
            // Selecting * loads full rows, unlike the column list in ListDBHead.
            string myQuery = "SELECT * from DaUseNote WHERE ";
                  if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            // Closes the chain of AND clauses. The XCurrent filter is always present.
            myQuery += " XCurrent = " + iCurrent.ToString();
            pDet.GetDBbySql(connectStr, myQuery, cLevel,maxLevel);
		return (DGDaUseNote_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Runs a caller-supplied full-row query through the model's GetDBbySql.
/// </summary>
public static ObservableCollection<XDGDaUseNote> XDGDaUseNote_GetDBbySql(string connectStr, string myQuery, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaUseNote pDet = new Com.Torvilio.Drug.DGDaUseNote();

	    pDet.GetDBbySql(connectStr, myQuery, cLevel,maxLevel);
		return (DGDaUseNote_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Single-record counterpart of GetDB that uses the model's GetDBHead. It converts p with the same
/// single-node rule.
/// </summary>
public static XDGDaUseNote XDGDaUseNote_GetDBHead(string connectStr, int iID, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaUseNote p = new Com.Torvilio.Drug.DGDaUseNote();
	    p.GetDBHead(connectStr, iID, cLevel,maxLevel);
		return(DGDaUseNote_M2VM(p));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Like GetDBbyPar, but uses the model's GetDBHeadbyPar.
/// </summary>
public static ObservableCollection<XDGDaUseNote> XDGDaUseNote_GetDBHeadbyPar(string connectStr, int iPar, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaUseNote pDet = new Com.Torvilio.Drug.DGDaUseNote();
	    pDet.GetDBHeadbyPar(connectStr, iPar, cLevel,maxLevel);
		return (DGDaUseNote_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Returns the fixed list of head columns, the same text used in the SELECT of
/// XDGDaUseNote_ListDBHead.
/// </summary>
public static string XDGDaUseNote_GetDBHeadFields(out string ServiceError)
{
	try
	{
            ServiceError = null;
		// Keep this string and the SELECT column lists in the ListDBHead methods the same when a
		// column is added or removed.
		return ("IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus");
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Head-column version of XDGDaUseNote_ListDB, with the same filter rules, run through
/// GetDBHeadbySql.
/// </summary>
public static ObservableCollection<XDGDaUseNote> XDGDaUseNote_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaUseNote pDet = new Com.Torvilio.Drug.DGDaUseNote();
            // Selects only the head columns, so the DaUseNote_From and DaUseNote_Value fields of
            // the loaded models depend on what GetDBHeadbySql fills.
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DaUseNote WHERE ";
                  if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();
            pDet.GetDBHeadbySql(connectStr, myQuery, cLevel,maxLevel);
		return (DGDaUseNote_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Forwards sFilter unchanged to the model's GetDBHeadbyFilter.
/// </summary>
public static ObservableCollection<XDGDaUseNote> XDGDaUseNote_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaUseNote pDet = new Com.Torvilio.Drug.DGDaUseNote();

	    pDet.GetDBHeadbyFilter(connectStr, sFilter, cLevel,maxLevel);
		return (DGDaUseNote_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Forwards sFilter, IsDistinct and nMax to the model's GetDBHeadbyFilterX.
/// </summary>
public static ObservableCollection<XDGDaUseNote> XDGDaUseNote_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaUseNote pDet = new Com.Torvilio.Drug.DGDaUseNote();

	    pDet.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel,maxLevel);
		return (DGDaUseNote_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Runs sQuery through the model's GetDBHeadbySqlX.
/// </summary>
public static ObservableCollection<XDGDaUseNote> XDGDaUseNote_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;

            Com.Torvilio.Drug.DGDaUseNote pDet = new Com.Torvilio.Drug.DGDaUseNote();
	    pDet.GetDBHeadbySqlX(connectStr, sQuery, cLevel,maxLevel);
		return (DGDaUseNote_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Runs a caller-supplied query through the model's GetDBHeadbySql.
/// </summary>
public static ObservableCollection<XDGDaUseNote> XDGDaUseNote_GetDBHeadbySql(string connectStr, string myQuery, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaUseNote pDet = new Com.Torvilio.Drug.DGDaUseNote();

	    pDet.GetDBHeadbySql(connectStr, myQuery, cLevel,maxLevel);
		return (DGDaUseNote_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Copies an XDGDaUseNote into a new model. It applies the same null-XCreateTime defaults and
/// null-to-empty text rule as DGDaNote_VM2M.
/// </summary>
public static Com.Torvilio.Drug.DGDaUseNote DGDaUseNote_VM2M(XDGDaUseNote s)
{
	Com.Torvilio.Drug.DGDaUseNote p = new Com.Torvilio.Drug.DGDaUseNote();

	p.IDX=s.IDX;
	 p.XSource_IDX=s.XSource_IDX;
	   p.XParent_IDX=s.XParent_IDX;
	   p.XParent_TBL=s.XParent_TBL;
	   p.XParent_OBJ=s.XParent_OBJ;
	// The defaults are written into the caller's object before being copied, so the input object
	// is changed too.
	if (s.XCreateTime == null)
	{
		s.XCreateTime = DateTime.Now;
		s.XTime= DateTime.Now;
		s.XReadPrvg=2;
		s.XWritePrvg=6;
		s.XCurrent=1;
		s.XStatus=2;
	}
	p.XCreateTime=s.XCreateTime;
	p.XTime=s.XTime;
	p.XOwner=s.XOwner;
	p.XReadPrvg=s.XReadPrvg;
	p.XWritePrvg=s.XWritePrvg;
	p.XCurrent=s.XCurrent;
	p.XStatus=s.XStatus;
	if (s.DaUseNote_From != null) p.DaUseNote_From = s.DaUseNote_From; else p.DaUseNote_From = "";
	if (s.DaUseNote_Value != null) p.DaUseNote_Value = s.DaUseNote_Value; else p.DaUseNote_Value = "";
	return p;
}
/// <summary>
/// Converts one model node, without following next. Null text fields become empty strings.
/// </summary>
public static XDGDaUseNote DGDaUseNote_M2VM(Com.Torvilio.Drug.DGDaUseNote s)
{
	XDGDaUseNote p = new XDGDaUseNote();

	p.IDX=s.IDX;
	 p.XSource_IDX=s.XSource_IDX;
	   p.XParent_IDX=s.XParent_IDX;
	   p.XParent_TBL=s.XParent_TBL;
	   p.XParent_OBJ=s.XParent_OBJ;
	p.XCreateTime=s.XCreateTime;
	p.XTime=s.XTime;
	p.XOwner=s.XOwner;
	p.XReadPrvg=s.XReadPrvg;
	p.XWritePrvg=s.XWritePrvg;
	p.XCurrent=s.XCurrent;
	p.XStatus=s.XStatus;
	if (s.DaUseNote_From != null) p.DaUseNote_From = s.DaUseNote_From; else p.DaUseNote_From = "";
	if (s.DaUseNote_Value != null) p.DaUseNote_Value = s.DaUseNote_Value; else p.DaUseNote_Value = "";
	return p;
}
/// <summary>
/// Walks the model chain through next. A null model gives null, and the walk stops at the first
/// node whose IDX is not positive.
/// </summary>
public static ObservableCollection<XDGDaUseNote> DGDaUseNote_M2VMList(Com.Torvilio.Drug.DGDaUseNote s)
{
	if (s == null) return null;
	ObservableCollection<XDGDaUseNote> pList = new ObservableCollection<XDGDaUseNote>();
	// A freshly created model that no load filled gives an empty collection here only if its IDX
	// is not positive.
	while (s != null && s.IDX > 0)
	{
		XDGDaUseNote p = new XDGDaUseNote();
		        p.IDX = s.IDX;
        p.XSource_IDX = s.XSource_IDX;
        p.XParent_IDX = s.XParent_IDX;
        p.XParent_TBL = s.XParent_TBL;
        p.XParent_OBJ = s.XParent_OBJ;
        p.XCreateTime = s.XCreateTime;
        p.XTime = s.XTime;
        p.XOwner = s.XOwner;
        p.XReadPrvg = s.XReadPrvg;
        p.XWritePrvg = s.XWritePrvg;
        p.XCurrent = s.XCurrent;
        p.XStatus = s.XStatus;
        if (s.DaUseNote_From != null) p.DaUseNote_From = s.DaUseNote_From; else p.DaUseNote_From = "";
        if (s.DaUseNote_Value != null) p.DaUseNote_Value = s.DaUseNote_Value; else p.DaUseNote_Value = "";
		pList.Add(p);
		s = s.next;
	}
	return (pList);
}
/// <summary>
/// Builds a forward-linked model chain in collection order. A null or empty collection gives null.
/// </summary>
public static Com.Torvilio.Drug.DGDaUseNote DaUseNote_VM2MList(ObservableCollection<XDGDaUseNote> aList)
{
	if (aList == null || aList.Count <=0) return null;
	Com.Torvilio.Drug.DGDaUseNote pBegin = null;
	Com.Torvilio.Drug.DGDaUseNote pEnd = null;

    foreach (XDGDaUseNote s in aList)
    {
        Com.Torvilio.Drug.DGDaUseNote p = DGDaUseNote_VM2M(s);
        // The first node becomes the head; each later node is linked after the current tail.
        if (pEnd == null) pBegin = p; else pEnd.next = p;
        pEnd = p;
    }
    return pBegin;

}
#endregion
#region DGDaAlias
/// <summary>
/// Converts s to a DGDaAlias model, inserts it with AddDB and converts the same object back. fChild
/// and fCheckName are passed through.
/// </summary>
public static XDGDaAlias XDGDaAlias_AddDB(string connectStr, XDGDaAlias s, bool fChild, bool fCheckName, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaAlias p = DGDaAlias_VM2M(s);
	    p.AddDB(connectStr, fChild, fCheckName);
		return(DGDaAlias_M2VM(p));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Converts s, calls EditDB on the model and returns the model's state afterwards.
/// </summary>
public static XDGDaAlias XDGDaAlias_EditDB(string connectStr, XDGDaAlias s, bool fChild,bool fCheckName, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaAlias p = DGDaAlias_VM2M(s);
	    p.EditDB(connectStr, fChild,fCheckName);
		return(DGDaAlias_M2VM(p));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Returns DeleteDB's int. It returns 0 on an exception, which ServiceError then explains.
/// </summary>
public static int XDGDaAlias_DeleteDB(string connectStr, XDGDaAlias s, bool fChild, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaAlias p = DGDaAlias_VM2M(s);
	    return(p.DeleteDB(connectStr, fChild));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return(0);
	}
}
/// <summary>
/// Loads one alias record by iID. The model is converted even if GetDB found nothing.
/// </summary>
public static XDGDaAlias XDGDaAlias_GetDB(string connectStr, int iID, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaAlias p = new Com.Torvilio.Drug.DGDaAlias();
	    p.GetDB(connectStr, iID, cLevel,maxLevel);
		return(DGDaAlias_M2VM(p));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Loads through GetDBx and returns the chain up to the first node whose IDX is not positive.
/// </summary>
public static ObservableCollection<XDGDaAlias> XDGDaAlias_GetDBx(string connectStr, int IDX, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaAlias pDet = new Com.Torvilio.Drug.DGDaAlias();

	    pDet.GetDBx(connectStr, IDX,cLevel, maxLevel);
		return (DGDaAlias_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Loads the records the model's GetDBbyPar finds for iPar.
/// </summary>
public static ObservableCollection<XDGDaAlias> XDGDaAlias_GetDBbyPar(string connectStr, int iPar, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaAlias pDet = new Com.Torvilio.Drug.DGDaAlias();
	    pDet.GetDBbyPar(connectStr, iPar, cLevel,maxLevel);
		return (DGDaAlias_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Builds the optional-filter WHERE clause over all DaAlias columns and runs it with GetDBbySql.
/// </summary>
public static ObservableCollection<XDGDaAlias> XDGDaAlias_ListDB(string connectStr,string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaAlias pDet = new Com.Torvilio.Drug.DGDaAlias();
            // Each included filter is followed by AND, and the clause is completed by the XCurrent
            // comparison that is always appended.
            string myQuery = "SELECT * from DaAlias WHERE ";
                  if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();
            pDet.GetDBbySql(connectStr, myQuery, cLevel,maxLevel);
		return (DGDaAlias_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Runs a caller-supplied full-row query on the alias model.
/// </summary>
public static ObservableCollection<XDGDaAlias> XDGDaAlias_GetDBbySql(string connectStr, string myQuery, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaAlias pDet = new Com.Torvilio.Drug.DGDaAlias();

	    pDet.GetDBbySql(connectStr, myQuery, cLevel,maxLevel);
		return (DGDaAlias_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Loads one alias head record by iID through GetDBHead and converts the head node only.
/// </summary>
public static XDGDaAlias XDGDaAlias_GetDBHead(string connectStr, int iID, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaAlias p = new Com.Torvilio.Drug.DGDaAlias();
	    p.GetDBHead(connectStr, iID, cLevel,maxLevel);
		return(DGDaAlias_M2VM(p));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Loads alias head records through GetDBHeadbyPar for iPar.
/// </summary>
public static ObservableCollection<XDGDaAlias> XDGDaAlias_GetDBHeadbyPar(string connectStr, int iPar, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaAlias pDet = new Com.Torvilio.Drug.DGDaAlias();
	    pDet.GetDBHeadbyPar(connectStr, iPar, cLevel,maxLevel);
		return (DGDaAlias_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Returns the same head column list used in the SELECT of XDGDaAlias_ListDBHead.
/// </summary>
public static string XDGDaAlias_GetDBHeadFields(out string ServiceError)
{
	try
	{
            ServiceError = null;
		return ("IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus");
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
/// <summary>
/// Head-column alias query with the same filter rules as the other ListDBHead methods: negative
/// numbers and empty owner skip a filter, and XCurrent always applies.
/// </summary>
public static ObservableCollection<XDGDaAlias> XDGDaAlias_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel,int maxLevel, out string ServiceError)
{
	try
	{
            ServiceError = null;
            Com.Torvilio.Drug.DGDaAlias pDet = new Com.Torvilio.Drug.DGDaAlias();
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DaAlias WHERE ";
                  if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();
            // Only the head columns are selected, and the rows are loaded with GetDBHeadbySql
            // before the chain is converted.
            pDet.GetDBHeadbySql(connectStr, myQuery, cLevel,maxLevel);
		return (DGDaAlias_M2VMList(pDet));
	}
	catch (Exception err)
	{
            ServiceError = err.Message;
		Console.WriteLine("ERROR: " + err.Message);
		return null;
	}
}
#endregion
    }
}
