/*
 * Exposes static wrappers that let service callers read and write two record kinds: drug questions
 * and query filters, the latter stored in the XDrugQuery table. Each wrapper creates or converts a
 * database model object, calls one of its load or save methods with the connection string, and
 * converts the result back into view objects. Models come back as a chain linked through `next`,
 * which the list converters walk into an `ObservableCollection`; the reverse converters rebuild
 * such a chain. Every wrapper reports failure through the `ServiceError` out parameter and a
 * console line rather than by throwing, so callers must check that string.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;


namespace Com.Torvilio.Drug_WCF
{ 
	public   partial class Drug_WCF
 {


                /// <summary>
                /// Loads drug-question header rows that match `sFilter` and returns them as view
                /// objects. The filter text goes to the model method unchanged, and `cLevel` and
                /// `maxLevel` are passed through as they are.
                /// </summary>
                public static ObservableCollection<XDGDrugQuestion> XDGDrugQuestion_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
                {
                   
                    try
                    {
                       // Cleared first so that a successful call always reports no error. C# also
                       // requires the out parameter to be assigned on every path, which this line
                       // and the catch block do between them.
                       ServiceError = null;
                       Com.Torvilio.Drug.DGDrugQuestion dbs = new Com.Torvilio.Drug.DGDrugQuestion();
                       // The model object is filled in place, possibly as the head of a chain
                       // linked through `next`, which the converter below walks.
                       dbs.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                       // The model is not null here, so this returns an empty collection rather
                       // than null when nothing was loaded; a null result from this wrapper
                       // therefore signals an exception.
                       return DGDrugQuestion_M2VMList(dbs);
                    }
                    catch (Exception ex)
                    {
                        // The exception message becomes the caller's error text, and the same text
                        // is written to standard output with an "ERROR: " prefix.
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        // Null, together with a non-null `ServiceError`, is how a failure reaches
                        // the caller; an empty result with no error is an empty collection
                        // instead.
                        return null;
                    }
                   
                 
               
        }




                /// <summary>
                /// Works like the plain filter wrapper, but also forwards `IsDistinct` and `nMax`
                /// to the model's extended filter method without checking or changing them.
                /// </summary>
                public static ObservableCollection<XDGDrugQuestion> XDGDrugQuestion_GetDBHeadbyFilterX(string connectStr, string sFilter,  bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
                {
                   
                    try
                    {
                       ServiceError = null;
                       Com.Torvilio.Drug.DGDrugQuestion dbs = new Com.Torvilio.Drug.DGDrugQuestion();
                       dbs.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                       return DGDrugQuestion_M2VMList(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }
                   
                 
               
        }



                /// <summary>
                /// Runs caller-supplied query text through the model's `GetDBHeadbySqlX`. It
                /// differs from `XDGDrugQuestion_GetDBHeadbySql` only in which model method
                /// receives the text.
                /// </summary>
                public static ObservableCollection<XDGDrugQuestion> XDGDrugQuestion_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
                {
                   
                    try
                    {
                       ServiceError = null;
                       Com.Torvilio.Drug.DGDrugQuestion dbs = new Com.Torvilio.Drug.DGDrugQuestion();
                       dbs.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                       return DGDrugQuestion_M2VMList(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }
                   
                 
               
        }



                /// <summary>
                /// Passes `myQuery` unchanged to the model's `GetDBHeadbySql`, so the caller is
                /// responsible for the whole statement text.
                /// </summary>
                public static ObservableCollection<XDGDrugQuestion> XDGDrugQuestion_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
                {
                   
                    try
                    {
                       ServiceError = null;
                       Com.Torvilio.Drug.DGDrugQuestion dbs = new Com.Torvilio.Drug.DGDrugQuestion();
                       dbs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                       return DGDrugQuestion_M2VMList(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }
                   
                 
               
        }


               /// <summary>
               /// Builds a fresh drug-question model from a view object by copying fields one by
               /// one. The view object `s` must not be null, because its members are read without a
               /// check.
               /// </summary>
               public static Com.Torvilio.Drug.DGDrugQuestion DGDrugQuestion_VM2M(XDGDrugQuestion s)
		
                {
		
                    Com.Torvilio.Drug.DGDrugQuestion d = new Com.Torvilio.Drug.DGDrugQuestion();
		
                    d.IDX = s.IDX;
                    d.XSource_IDX = s.XSource_IDX;
                    d.XParent_IDX = s.XParent_IDX;
                    d.XParent_TBL = s.XParent_TBL;
                    d.XParent_OBJ = s.XParent_OBJ;

                    // A view object with no creation time gets default timestamps and default
                    // values for privileges, current flag and status. These defaults are written
                    // into the caller's object `s` itself, so the caller sees them after the call,
                    // and only then are they copied to the model.
                    if (s.XCreateTime==null) {
		
                        s.XCreateTime = System.DateTime.Now; 
                        s.XTime = System.DateTime.Now; 
                        s.XReadPrvg = 2;
                        s.XWritePrvg = 6;
                        s.XCurrent = 1;
                        s.XStatus = 2;
                    }
                    // Copying happens after the default block, so a new record carries the
                    // defaults into the model rather than null times.
                    d.XCreateTime = s.XCreateTime;
                    d.XTime = s.XTime;
                    d.XOwner = s.XOwner;
                    d.XReadPrvg = s.XReadPrvg;
                    d.XWritePrvg = s.XWritePrvg;
                    d.XCurrent = s.XCurrent;
                    d.XStatus = s.XStatus;

                    // Null strings become empty strings, so the model never receives null for
                    // these two text fields.
                    if (s.DrugQuestion_From != null) d.DrugQuestion_From= s.DrugQuestion_From; else  d.DrugQuestion_From= ""; 
                    if (s.DqQuestion != null) d.DqQuestion= s.DqQuestion; else  d.DqQuestion= ""; 
                
                    return d;
		
                }

		/// <summary>
		/// Copies a single model into a new view object field by field, with no defaults applied.
		/// As in the other direction, null text fields become "". The model `s` must not be null.
		/// </summary>
		public static XDGDrugQuestion DGDrugQuestion_M2VM(Com.Torvilio.Drug.DGDrugQuestion s)


                {
		
                    XDGDrugQuestion d = new XDGDrugQuestion();
		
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

                   if (s.DrugQuestion_From != null) d.DrugQuestion_From= s.DrugQuestion_From; else  d.DrugQuestion_From= ""; 
                   if (s.DqQuestion != null) d.DqQuestion= s.DqQuestion; else  d.DqQuestion= ""; 
                
                    return d;
                }


		/// <summary>
		/// Turns a model chain into a view collection. A null head gives null. A non-null head
		/// whose `IDX` is 0 or less gives an empty collection.
		/// </summary>
		public static ObservableCollection<XDGDrugQuestion> DGDrugQuestion_M2VMList(Com.Torvilio.Drug.DGDrugQuestion s)


                {
		
                    if (s==null) return null; 
		
                    ObservableCollection<XDGDrugQuestion> rList = new ObservableCollection<XDGDrugQuestion>();
	
                    // Walking stops at the end of the chain or at the first node whose `IDX` is
                    // not positive, so later nodes are dropped. For example, a chain with IDX
                    // values 5, 7, 0, 9 yields two items, 5 and 7.
                    while (s != null && s.IDX > 0) {
                        XDGDrugQuestion d = new XDGDrugQuestion();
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

                      if (s.DrugQuestion_From != null) d.DrugQuestion_From= s.DrugQuestion_From; else  d.DrugQuestion_From= ""; 
                      if (s.DqQuestion != null) d.DqQuestion= s.DqQuestion; else  d.DqQuestion= ""; 
                
                        rList.Add(d);
                        // Moves along the chain; the nodes themselves are not changed.
                        s = s.next;
                    }
                    return rList;
                }


                /// <summary>
                /// Rebuilds a linked model chain from a view collection in the collection's order
                /// and returns its first node.
                /// </summary>
                public static Com.Torvilio.Drug.DGDrugQuestion DGDrugQuestion_VM2MList(ObservableCollection<XDGDrugQuestion> aList)
		{
		
                    if (aList == null)  return null;
		
		    // An empty collection gives null, the same as a null one, not a single empty model.
		    if (aList.Count <= 0) return null;

                    Com.Torvilio.Drug.DGDrugQuestion hc =  null;
                    Com.Torvilio.Drug.DGDrugQuestion pc = null;

                    foreach (XDGDrugQuestion d1 in aList ) {
                        // Each item passes through `DGDrugQuestion_VM2M`, so items without a
                        // creation time receive defaults, and those defaults are also written back
                        // into the collection's objects.
                        Com.Torvilio.Drug.DGDrugQuestion dc = DGDrugQuestion_VM2M(d1);
		
                        // `hc` remembers the first node; every later node is hung on the previous
                        // one's `next`. For three items a, b and c, this sets a.next = b and
                        // b.next = c, then returns a.
                        if (pc == null) hc = dc;
                        else pc.next = dc; 
                        pc = dc;  

                    }
                    return hc;  


                }



                /// <summary>
                /// Inserts one query filter. The view object is converted to a model, which also
                /// applies the creation defaults to `TheO` if it has no creation time. `fChild` and
                /// `fCheckName` are handed to the model's `AddDB` unchanged.
                /// </summary>
                public static XQueryFilter XQueryFilter_AddDB(string connectStr, XQueryFilter TheO, bool fChild, bool fCheckName, out string ServiceError)
                {
                   
                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter aDB = XQueryFilter_VM2M(TheO);
                        aDB.AddDB(connectStr, fChild, fCheckName);
                        // The same model object that `AddDB` worked on is converted back, so any
                        // field values the insert changed on it are what the caller receives.
                        return XQueryFilter_M2VM(aDB);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }
                   
                 
               
        }



                /// <summary>
                /// Same steps as the add wrapper, but it calls the model's `EditDB`. `TheO` goes
                /// through the same defaulting conversion before the edit.
                /// </summary>
                public static XQueryFilter XQueryFilter_EditDB(string connectStr, XQueryFilter TheO, bool fChild, bool fCheckName, out string ServiceError)
		
                {
                   
                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter aDB = XQueryFilter_VM2M(TheO);
                        aDB.EditDB(connectStr, fChild, fCheckName);
                        return XQueryFilter_M2VM(aDB);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }
                   
                 
               
        }




                /// <summary>
                /// Deletes the record described by `TheO` and returns whatever count the model's
                /// `DeleteDB` reports.
                /// </summary>
                public static int XQueryFilter_DeleteDB(string connectStr, XQueryFilter TheO, bool fChild, out string ServiceError)
                {
                   
                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter aDB = XQueryFilter_VM2M(TheO);
                        return aDB.DeleteDB(connectStr, fChild);

                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        // 0 is returned on failure, so a caller must read `ServiceError` to tell a
                        // failed call apart from a call that returned 0.
                        return 0;
                    }
                   
                 
               
        }




                /// <summary>
                /// Loads one query filter by id into a fresh model and returns it as a single view
                /// object. Only the head node is converted, even if the model ends up with linked
                /// nodes.
                /// </summary>
                public static XQueryFilter XQueryFilter_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
                {
                   
                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter dbs = new Com.Torvilio.Drug.DGXQueryFilter();
                        dbs.GetDB(connectStr, iID, cLevel, maxLevel);
                        return XQueryFilter_M2VM(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }
                   
                 
               
        }



                /// <summary>
                /// Like the single lookup, but it calls `GetDBx` and converts the whole resulting
                /// chain into a collection.
                /// </summary>
                public static ObservableCollection<XQueryFilter> XQueryFilter_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
                {
                   
                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter dbs = new Com.Torvilio.Drug.DGXQueryFilter();
                        dbs.GetDBx(connectStr, IDX, cLevel, maxLevel);
                        return XQueryFilter_M2VMList(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }                 
               
                }




                /// <summary>
                /// Loads the filters associated with parent value `iPar` and returns every node of
                /// the resulting chain, up to the first non-positive `IDX`.
                /// </summary>
                public static ObservableCollection<XQueryFilter> XQueryFilter_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
                {
                   
                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter dbs = new Com.Torvilio.Drug.DGXQueryFilter();
                        dbs.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                        return XQueryFilter_M2VMList(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }                 
               
                }



                /// <summary>
                /// Builds a SELECT over XDrugQuery from optional conditions, then runs it through
                /// the model's SQL loader. A negative number or an empty owner leaves that
                /// condition out. The `XCurrent` condition is always present.
                /// </summary>
                public static ObservableCollection<XQueryFilter> XQueryFilter_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
                {
                   
                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter dbs = new Com.Torvilio.Drug.DGXQueryFilter();
                        // Every optional condition appends its text followed by " AND ", and the
                        // final `XCurrent` clause closes the string. Because of that order, the
                        // WHERE clause is never left empty or ending in AND.
                        string myQuery = "SELECT * from XDrugQuery WHERE " ;
                        // Single quotes in the owner are doubled before the owner is placed inside
                        // the quoted literal. LIKE is used without added wildcards, so the owner
                        // matches as given, including any pattern characters the caller includes.
                        if (XOwner != null && XOwner !="" ) myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND " ;
		        // -1 is the usual way to skip a condition. For example, XOwner "o'k", iSource -1,
		        // iParent 3, iStatus -1 and iCurrent 1 give: WHERE  XOwner like 'o''k' AND
		        // XParent_IDX = 3 AND  XCurrent = 1.
		        if (iSource >= 0 ) myQuery +=  " XSource_IDX = " + iSource  + " AND "  ;
		        if (iParent >= 0 ) myQuery +=  " XParent_IDX = " + iParent  + " AND "  ;
		        if (iStatus >= 0 ) myQuery +=  " XStatus = " + iStatus  + " AND "  ;
		        // `iCurrent` has no skip value: even a negative number is compared directly.
		        myQuery +=  " XCurrent = " + iCurrent ; 
                        dbs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                        return XQueryFilter_M2VMList(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }
                   
                 
               
                }





                /// <summary>
                /// Forwards caller-written SQL unchanged to the model's full-row loader and
                /// converts the resulting chain.
                /// </summary>
                public static ObservableCollection<XQueryFilter> XQueryFilter_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
		
                {
                   
                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter dbs = new Com.Torvilio.Drug.DGXQueryFilter();
                        dbs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                        return XQueryFilter_M2VMList(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }                 
               
                }




                /// <summary>
                /// Looks up filters through the model's `FindByQName` with `sValue` as given.
                /// Unlike most wrappers, there are no level arguments.
                /// </summary>
                public static ObservableCollection<XQueryFilter> XQueryFilter_FindByQName(string connectStr, string sValue, out string ServiceError)
                {
                   
                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter dbs = new Com.Torvilio.Drug.DGXQueryFilter();
                        dbs.FindByQName(connectStr, sValue);
                        return XQueryFilter_M2VMList(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }
                   
                 
               
                }

 
                /// <summary>
                /// Loads a single header record by id and converts only the head model, mirroring
                /// `XQueryFilter_GetDB` but through `GetDBHead`.
                /// </summary>
                public static XQueryFilter XQueryFilter_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
                {

                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter dbs = new Com.Torvilio.Drug.DGXQueryFilter();
                dbs.GetDBHead(connectStr,  iID,  cLevel, maxLevel);
                        return XQueryFilter_M2VM(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }
                }

 
                /// <summary>
                /// Header-only counterpart of `XQueryFilter_GetDBbyPar`; the parent value goes
                /// unchanged to `GetDBHeadbyPar`.
                /// </summary>
                public static ObservableCollection<XQueryFilter> XQueryFilter_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
                {
                   
                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter dbs = new Com.Torvilio.Drug.DGXQueryFilter();
                        dbs.GetDBHeadbyPar(connectStr,  iPar, cLevel, maxLevel);
                        return XQueryFilter_M2VMList(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }                 
               
                }


                /// <summary>
                /// Returns the fixed comma-separated list of header columns. The try block only
                /// returns a constant, so `ServiceError` comes back null.
                /// </summary>
                public static string XQueryFilter_GetDBHeadFields(out string ServiceError)
                {

                    try
                    {
                        ServiceError = null;
                         // This list must stay the same as the column list in the SELECT built by
                         // `XQueryFilter_ListDBHead`; the head views are filled from those
                         // columns.
                         return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,QName";

                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }
                }

                

                /// <summary>
                /// Builds the same WHERE clause as `XQueryFilter_ListDB`, with the same skip rules
                /// and owner quoting, but selects only the header columns and loads them through
                /// `GetDBHeadbySql`.
                /// </summary>
                public static ObservableCollection<XQueryFilter> XQueryFilter_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
                {

                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter dbs = new Com.Torvilio.Drug.DGXQueryFilter();
                        // `AndOr` and `QString` are not in this column list, so which values the
                        // returned views hold for them depends on what the model loader does with
                        // missing columns.
                        string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,QName from XDrugQuery WHERE ";
                        if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                        if (iSource >= 0) myQuery += " XSource_IDX = " + iSource + " AND ";
                        if (iParent >= 0) myQuery += " XParent_IDX = " + iParent + " AND ";
                        if (iStatus >= 0) myQuery += " XStatus = " + iStatus + " AND ";
                        // As in the full listing, the `XCurrent` clause is always added last and
                        // absorbs the trailing " AND " of any earlier condition.
                        myQuery += " XCurrent = " + iCurrent;
                        dbs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                        return XQueryFilter_M2VMList(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }
                }




                /// <summary>
                /// Passes `sFilter` unchanged to the model's header filter loader and converts
                /// every node of the chain it produces.
                /// </summary>
                public static ObservableCollection<XQueryFilter> XQueryFilter_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
                {
                   
                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter dbs = new Com.Torvilio.Drug.DGXQueryFilter();
                        dbs.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                        return XQueryFilter_M2VMList(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }                 
               
                }



                /// <summary>
                /// Extended header filter: `IsDistinct` and `nMax` go straight to the model's
                /// `GetDBHeadbyFilterX`, and the result is converted like the other list wrappers.
                /// </summary>
                public static ObservableCollection<XQueryFilter> XQueryFilter_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
                {
                   
                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter dbs = new Com.Torvilio.Drug.DGXQueryFilter();
                        dbs.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                        return XQueryFilter_M2VMList(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }                 
               
                }







                /// <summary>
                /// Runs caller query text through the model's `GetDBHeadbySqlX`. The only
                /// difference from `XQueryFilter_GetDBHeadbySql` is which model method receives the
                /// text.
                /// </summary>
                public static ObservableCollection<XQueryFilter> XQueryFilter_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
                {
                   
                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter dbs = new Com.Torvilio.Drug.DGXQueryFilter();
                        dbs.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                        return XQueryFilter_M2VMList(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }                 
               
                }



                /// <summary>
                /// The ListDBHead wrapper builds its own query and ends in the same
                /// `GetDBHeadbySql` call; this method lets the caller supply the full query text.
                /// </summary>
                public static ObservableCollection<XQueryFilter> XQueryFilter_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
                {
                   
                    try
                    {
                        ServiceError = null;
                        Com.Torvilio.Drug.DGXQueryFilter dbs = new Com.Torvilio.Drug.DGXQueryFilter();
                        dbs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                        return XQueryFilter_M2VMList(dbs);
                    }
                    catch (Exception ex)
                    {
                        ServiceError = ex.Message;
                        Console.WriteLine("ERROR: " + ex.Message);
                        return null;
                    }                 
               
                }




                /// <summary>
                /// Converts a view filter into a new model for the add, edit and delete wrappers.
                /// `s` must not be null.
                /// </summary>
                public static Com.Torvilio.Drug.DGXQueryFilter XQueryFilter_VM2M(XQueryFilter s)


                {

                    Com.Torvilio.Drug.DGXQueryFilter d = new Com.Torvilio.Drug.DGXQueryFilter();

                    d.IDX = s.IDX;
                    d.XSource_IDX = s.XSource_IDX;
                    d.XParent_IDX = s.XParent_IDX;
                    d.XParent_TBL = s.XParent_TBL;
                    d.XParent_OBJ = s.XParent_OBJ;


                    // Same defaulting as the drug-question conversion: a missing creation time is
                    // a signal to fill times, privileges, current flag and status into the
                    // caller's object `s` before copying.
                    if (s.XCreateTime == null)
                    {
                        s.XCreateTime = System.DateTime.Now;
                        s.XTime = System.DateTime.Now;
                        s.XReadPrvg = 2;
                        s.XWritePrvg = 6;
                        s.XCurrent = 1;
                        s.XStatus = 2;
                    }
                    d.XCreateTime = s.XCreateTime;
                    d.XTime = s.XTime;
                    d.XOwner = s.XOwner;
                    d.XReadPrvg = s.XReadPrvg;
                    d.XWritePrvg = s.XWritePrvg;
                    d.XCurrent = s.XCurrent;
                    d.XStatus = s.XStatus;

                    // All three text fields are replaced with "" when null, so the model never
                    // receives null for them.
                    if (s.QName != null) d.QName= s.QName; else  d.QName= ""; 
                    if (s.AndOr != null) d.AndOr= s.AndOr; else  d.AndOr= ""; 
                    if (s.QString != null) d.QString= s.QString; else  d.QString= ""; 
                
                    return d;

                }



                /// <summary>
                /// Copies one filter model into a new view object field by field, with no defaults
                /// applied. Null text fields become "", which keeps view bindings away from null
                /// strings.
                /// </summary>
                public static XQueryFilter XQueryFilter_M2VM(Com.Torvilio.Drug.DGXQueryFilter s)


                {

                    XQueryFilter d = new XQueryFilter();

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

                   if (s.QName != null) d.QName= s.QName; else  d.QName= ""; 
                   if (s.AndOr != null) d.AndOr= s.AndOr; else  d.AndOr= ""; 
                   if (s.QString != null) d.QString= s.QString; else  d.QString= ""; 
                
                    return d;
                }



                /// <summary>
                /// Converts a filter model chain into a collection. It returns null only for a null
                /// head, and an empty collection when the head's `IDX` is not positive.
                /// </summary>
                public static ObservableCollection<XQueryFilter> XQueryFilter_M2VMList(Com.Torvilio.Drug.DGXQueryFilter s)


                {

                    if (s == null) return null;

                    ObservableCollection<XQueryFilter> rList = new ObservableCollection<XQueryFilter>();

                    // Stops at the first node with `IDX` 0 or less, just as the drug-question list
                    // converter does, so a chain with IDX values 3, 0, 4 yields only 3.
                    while (s != null && s.IDX > 0)
                    {
                        XQueryFilter d = new XQueryFilter();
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

                        if (s.QName != null) d.QName= s.QName; else  d.QName= ""; 
                        if (s.AndOr != null) d.AndOr= s.AndOr; else  d.AndOr= ""; 
                        if (s.QString != null) d.QString= s.QString; else  d.QString= ""; 
                
                        rList.Add(d);
                        s = s.next;
                    }
                    return rList;
                }

                /// <summary>
                /// Builds a linked filter chain from a collection, applying `XQueryFilter_VM2M`
                /// defaults to each item. It returns the first node, or null for a null or empty
                /// collection.
                /// </summary>
                public static Com.Torvilio.Drug.DGXQueryFilter XQueryFilter_VM2MList(ObservableCollection<XQueryFilter> aList)
                {

                    if (aList == null) return null;

                    if (aList.Count <= 0) return null;

                    Com.Torvilio.Drug.DGXQueryFilter hc = null;
                    Com.Torvilio.Drug.DGXQueryFilter pc = null;

                    foreach (XQueryFilter d1 in aList)
                    {
                        Com.Torvilio.Drug.DGXQueryFilter dc = XQueryFilter_VM2M(d1);

                        if (pc == null) hc = dc;
                        else pc.next = dc;
                        pc = dc;

                    }
                    return hc;


                }



        string sRN = "\r\n";



    }// end of class


} // end of namespace
