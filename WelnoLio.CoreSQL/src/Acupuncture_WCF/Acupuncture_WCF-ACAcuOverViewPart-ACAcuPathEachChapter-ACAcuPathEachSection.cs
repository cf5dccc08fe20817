/*
 * Static adapters that move three kinds of record between view-model objects (the XACAcu...
 * classes, held in ObservableCollection) and model objects (the ACAcu... classes, chained one
 * after another through their next field) around database calls. Each service method builds or
 * converts a model object, calls one of its database methods with the connection string, and
 * converts the result back with an M2VM or M2VMList helper. M2VMList walks a model's next chain
 * into a collection, and VM2MList rebuilds such a chain from a collection in the same order.
 * Chapter conversions also carry each chapter's nested section chain through the section list
 * converters. Every method with a ServiceError out parameter sets it to null first and never
 * assigns it again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Com.Torvilio.Acupuncture ;
using Com.Torvilio.XHelper ;

namespace Com.Torvilio.Acupuncture_WCF 
{
	public partial class Acupuncture_WCF
	{
		#region XACAcuOverViewPart
		/// <summary>
		/// Fills an empty model head through its own GetDBHeadbyFilterX, passing the filter,
		/// distinct flag, row limit and level bounds unchanged, then flattens the resulting chain
		/// into a new collection. The result comes only from what that call leaves in the head and
		/// its next links.
		/// </summary>
		public static ObservableCollection <XACAcuOverViewPart> XACAcuOverViewPart_GetDBHeadbyFilterX (string connectStr, string sFilter, Boolean IsDistinct
		 , int nMax, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			ACAcuOverViewPart sList = new  ACAcuOverViewPart();
			sList.GetDBHeadbyFilterX (connectStr,  sFilter,  IsDistinct,  nMax,  cLevel,  maxLevel);
			return ACAcuOverViewPart_M2VMList (sList);
		}
		/// <summary>
		/// Same flow as the filter variant, but the caller supplies the whole query text, which
		/// goes unchanged to GetDBHeadbySqlX.
		/// </summary>
		public static ObservableCollection <XACAcuOverViewPart > XACAcuOverViewPart_GetDBHeadbySqlX (string connectStr, string sQuery, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuOverViewPart sList = new  ACAcuOverViewPart();
			sList.GetDBHeadbySqlX (connectStr,  sQuery,  cLevel,  maxLevel);
			return ACAcuOverViewPart_M2VMList (sList);
		}
		/// <summary>
		/// Differs from the SqlX variant only in calling GetDBHeadbySql on the model. The query
		/// string is passed through as given.
		/// </summary>
		public static ObservableCollection <XACAcuOverViewPart> XACAcuOverViewPart_GetDBHeadbySql (string connectStr, string myQuery, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuOverViewPart s = new  ACAcuOverViewPart();
			s.GetDBHeadbySql (connectStr,  myQuery,  cLevel,  maxLevel);
			return ACAcuOverViewPart_M2VMList (s);
		}
		/// <summary>
		/// Builds a new model object field by field from a view-model. The model's next link is
		/// left unset, so a single converted item is never chained; VM2MList does the chaining.
		/// </summary>
		public static ACAcuOverViewPart ACAcuOverViewPart_VM2M (XACAcuOverViewPart s)
		{
			ACAcuOverViewPart s2 = new ACAcuOverViewPart ();
			s2.IDX  = s.IDX ;
			s2.XSource_IDX  = s.XSource_IDX ;
			s2.XParent_IDX  = s.XParent_IDX ;
			s2.XParent_TBL  = s.XParent_TBL ;
			s2.XParent_OBJ   = s.XParent_OBJ  ;
			// A record with no creation time is treated as new. The defaults are written onto the
			// incoming view-model s itself before copying, so the caller's object is changed too.
			// Example: an object with XCreateTime null comes back with both times set to now and
			// the four numeric fields set to 2, 6, 1 and 2.
			if (!s.XCreateTime.HasValue)
			{
				s.XCreateTime = DateTime.Now ;
				s.XTime = DateTime.Now ;
				s.XReadPrvg = 2 ;
				s.XWritePrvg = 6 ;
				s.XCurrent = 1 ;
				s.XStatus = 2 ;
			}
			s2.XCreateTime = s.XCreateTime ;
			s2.XTime = s.XTime ;
			s2.XOwner  = s.XOwner ;
			s2.XReadPrvg = s.XReadPrvg ;
			s2.XWritePrvg = s.XWritePrvg ;
			s2.XCurrent = s.XCurrent ;
			s2.XStatus = s.XStatus ;
			// Each of the five text fields turns null into an empty string, so the model never
			// holds null in them. A value that is already "" is copied as is.
			if (s.OverViewPartTag != null ) s2.OverViewPartTag  = s.OverViewPartTag;
			else s2.OverViewPartTag  = "";
			if (s.OverViewPartName != null ) s2.OverViewPartName  = s.OverViewPartName;
			else s2.OverViewPartName  = "";
			if (s.OverViewPartContent != null ) s2.OverViewPartContent  = s.OverViewPartContent;
			else s2.OverViewPartContent  = "";
			if (s.OverViewPartPictureFile != null ) s2.OverViewPartPictureFile  = s.OverViewPartPictureFile;
			else s2.OverViewPartPictureFile  = "";
			if (s.OverViewPartVideoFile != null ) s2.OverViewPartVideoFile  = s.OverViewPartVideoFile;
			else s2.OverViewPartVideoFile  = "";
			return s2;
		}
		/// <summary>
		/// Copies a model object into a new view-model with the same null-to-empty rule for the
		/// text fields. Unlike the list form, it does not look at IDX, so a head with any IDX is
		/// converted.
		/// </summary>
		public static XACAcuOverViewPart ACAcuOverViewPart_M2VM (ACAcuOverViewPart s)
		{
			XACAcuOverViewPart s2 = new XACAcuOverViewPart ();
			s2.IDX  = s.IDX ;
			s2.XSource_IDX  = s.XSource_IDX ;
			s2.XParent_IDX  = s.XParent_IDX ;
			s2.XParent_TBL  = s.XParent_TBL ;
			s2.XParent_OBJ   = s.XParent_OBJ  ;
			s2.XCreateTime = s.XCreateTime ;
			s2.XTime = s.XTime ;
			s2.XOwner  = s.XOwner ;
			s2.XReadPrvg = s.XReadPrvg ;
			s2.XWritePrvg = s.XWritePrvg ;
			s2.XCurrent = s.XCurrent ;
			s2.XStatus = s.XStatus  ;
			if (s.OverViewPartTag != null ) s2.OverViewPartTag  = s.OverViewPartTag;
			else s2.OverViewPartTag  = "";
			if (s.OverViewPartName != null ) s2.OverViewPartName  = s.OverViewPartName;
			else s2.OverViewPartName  = "";
			if (s.OverViewPartContent != null ) s2.OverViewPartContent  = s.OverViewPartContent;
			else s2.OverViewPartContent  = "";
			if (s.OverViewPartPictureFile != null ) s2.OverViewPartPictureFile  = s.OverViewPartPictureFile;
			else s2.OverViewPartPictureFile  = "";
			if (s.OverViewPartVideoFile != null ) s2.OverViewPartVideoFile  = s.OverViewPartVideoFile;
			else s2.OverViewPartVideoFile  = "";
			return s2;
		}
		/// <summary>
		/// A null head gives null, not an empty collection. Otherwise it returns a collection,
		/// possibly empty, with one view-model per accepted node, in chain order.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewPart> ACAcuOverViewPart_M2VMList (ACAcuOverViewPart s)
		{
			if (s == null ) return null;

            ObservableCollection<XACAcuOverViewPart> sList = new ObservableCollection<XACAcuOverViewPart>();
			// The walk ends at the first null link or the first node whose IDX is zero or
			// negative, and everything after that node is dropped. Example: a chain with IDX 4, 7,
			// 0, 9 gives a collection holding only 4 and 7.
			for (var p = s; p != null && p.IDX > 0; p = p.next )
			{
				XACAcuOverViewPart s2 = new XACAcuOverViewPart ();
				s2.IDX  = p.IDX ;
				s2.XSource_IDX  = p.XSource_IDX ;
				s2.XParent_IDX  = p.XParent_IDX ;
				s2.XParent_TBL  = p.XParent_TBL ;
				s2.XParent_OBJ   = p.XParent_OBJ  ;
				s2.XCreateTime = p.XCreateTime ;
				s2.XTime = p.XTime ;
				s2.XOwner  = p.XOwner ;
				s2.XReadPrvg = p.XReadPrvg ;
				s2.XWritePrvg = p.XWritePrvg ;
				s2.XCurrent = p.XCurrent ;
				s2.XStatus = p.XStatus  ;
				if (p.OverViewPartTag != null ) s2.OverViewPartTag  = p.OverViewPartTag;
				else s2.OverViewPartTag  = "";
				if (p.OverViewPartName != null ) s2.OverViewPartName  = p.OverViewPartName;
				else s2.OverViewPartName  = "";
				if (p.OverViewPartContent != null ) s2.OverViewPartContent  = p.OverViewPartContent;
				else s2.OverViewPartContent  = "";
				if (p.OverViewPartPictureFile != null ) s2.OverViewPartPictureFile  = p.OverViewPartPictureFile;
				else s2.OverViewPartPictureFile  = "";
				if (p.OverViewPartVideoFile != null ) s2.OverViewPartVideoFile  = p.OverViewPartVideoFile;
				else s2.OverViewPartVideoFile  = "";
				sList.Add (s2);
			}
			return sList;
		}
		/// <summary>
		/// A null or empty collection gives null, so callers must check for null rather than for an
		/// empty chain.
		/// </summary>
		public static ACAcuOverViewPart ACAcuOverViewPart_VM2MList (ObservableCollection<XACAcuOverViewPart> aList)
		{
            if (aList == null || aList.Count <= 0) return null;

            ACAcuOverViewPart sList = null;
			ACAcuOverViewPart sPrevious = null;
			foreach (XACAcuOverViewPart s in aList)
			{
				// Each element goes through VM2M, so any element lacking XCreateTime gets the
				// new-record defaults, both in the model and in the collection's own object.
				ACAcuOverViewPart s2 = ACAcuOverViewPart_VM2M (s);
				// The first converted item becomes the returned head, and each later one is hung
				// on the previous item's next. Example: items A, B, C give the chain A→B→C with A
				// returned.
				if (sPrevious == null ) sList = s2;
				else sPrevious.next = s2;
				sPrevious = s2 ;
			}
			return sList;
		}
		#endregion //EndOf XACAcuOverViewPart
		#region XACAcuPathEachChapter
		/// <summary>
		/// Converts the view-model (applying new-record defaults if XCreateTime is empty), lets the
		/// model insert itself with the child and name-check flags, and returns a fresh view-model
		/// made from the model after the call. The object passed in is not the one returned.
		/// </summary>
		public static XACAcuPathEachChapter XACAcuPathEachChapter_AddDB (string connectStr, XACAcuPathEachChapter s, Boolean fChild, Boolean fCheckName, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter cs = ACAcuPathEachChapter_VM2M (s);
			cs.AddDB (connectStr, fChild, fCheckName);
			return ACAcuPathEachChapter_M2VM  (cs);
		}
		/// <summary>
		/// Same round trip as the add method, but through EditDB. The nested sections travel in
		/// both directions with the chapter.
		/// </summary>
		public static XACAcuPathEachChapter XACAcuPathEachChapter_EditDB (string connectStr, XACAcuPathEachChapter s, Boolean fChild, Boolean fCheckName, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter cs = ACAcuPathEachChapter_VM2M (s);
			cs.EditDB (connectStr, fChild, fCheckName);
			return ACAcuPathEachChapter_M2VM  (cs);
		}
		/// <summary>
		/// Edits each chapter in order with the same flags. aList must not be null, since its Count
		/// is read at once.
		/// </summary>
		public static void XACAcuPathEachChapter_EditListDB(string connectStr, ObservableCollection<XACAcuPathEachChapter> aList, Boolean fChild, Boolean fCheckName, 
		    out string ServiceError)
		{
			ServiceError = null;
			for (int i = 0; i < aList.Count; ++i)
			{
				ACAcuPathEachChapter cs = ACAcuPathEachChapter_VM2M (aList[i]);
				cs.EditDB (connectStr, fChild, fCheckName);
				// Each slot is replaced in place by the converted result, so the collection raises
				// a replace notification per item and keeps its length and order.
				aList [i] = ACAcuPathEachChapter_M2VM (cs);
			}
		}
		/// <summary>
		/// Same in-place replacement as the list edit, but no database call is made here: each
		/// chapter is converted, ResetLink runs against aSubList, and the result replaces the
		/// original slot. This method has no ServiceError parameter.
		/// </summary>
		public static void XACAcuPathEachChapter_ResetLink(ObservableCollection<XACAcuPathEachChapter> aList, List<SubjectXX> aSubList)
		{
			for (int i = 0; i < aList.Count; ++i)
			{
				ACAcuPathEachChapter cs = ACAcuPathEachChapter_VM2M (aList[i]);
				cs.ResetLink ( aSubList);
				aList [i] = ACAcuPathEachChapter_M2VM (cs);
			}
		}
		/// <summary>
		/// Only the model's DeleteDB result is returned; the converted object is not mapped back.
		/// </summary>
		public static int XACAcuPathEachChapter_DeleteDB (string connectStr, XACAcuPathEachChapter s, Boolean fChild, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter cs = ACAcuPathEachChapter_VM2M (s);
			return cs.DeleteDB (connectStr, fChild);
		}
		/// <summary>
		/// Unlike the list getters, a single record is converted with M2VM, which does not check
		/// IDX, so a view-model is returned whatever IDX the model holds after GetDB.
		/// </summary>
		public static XACAcuPathEachChapter XACAcuPathEachChapter_GetDB (string connectStr, int iID, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter sList = new  ACAcuPathEachChapter();
			sList.GetDB (connectStr,   iID,  cLevel,  maxLevel);
			return ACAcuPathEachChapter_M2VM (sList);
		}
		/// <summary>
		/// The same fetch by IDX as GetDB, but the result goes through the chain converter, so
		/// nodes are kept only up to the first one with IDX zero or below.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachChapter > XACAcuPathEachChapter_GetDBx (string connectStr, int IDX, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter sList = new  ACAcuPathEachChapter();
			sList.GetDBx (connectStr,   IDX,  cLevel,  maxLevel);
			return ACAcuPathEachChapter_M2VMList (sList);
		}
		/// <summary>
		/// Fetches by parent id; the chain converter returns null only when the model is null,
		/// which cannot happen here, so a collection is always returned.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachChapter > XACAcuPathEachChapter_GetDBbyPar (string connectStr, int iPar, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter sList = new  ACAcuPathEachChapter();
			sList.GetDBbyPar (connectStr,   iPar,  cLevel,  maxLevel);
			return ACAcuPathEachChapter_M2VMList (sList);
		}
		/// <summary>
		/// Builds a WHERE clause from optional filters: a non-empty owner and any of source, parent
		/// and status that is zero or more. XCurrent is always filtered, so the clause is never
		/// left ending in AND.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachChapter> XACAcuPathEachChapter_ListDB (string connectStr, string XOwner, 
		    int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel,
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter sList = new  ACAcuPathEachChapter();
			string myQuery = "SELECT * from AcuPathEachChapter WHERE " ;
			// Single quotes in the owner are doubled inside the LIKE literal. Example: owner ab'c,
			// source -1, parent 5, status -1, current 1 gives "... WHERE  XOwner like 'ab''c' AND
			// XParent_IDX = 5 AND  XCurrent = 1".
			if (XOwner != null  && XOwner != "" ) myQuery = myQuery +  " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
			// A negative value leaves that column unfiltered, so -1 means any source, parent or
			// status.
			if (iSource >= 0 ) myQuery = myQuery +  " XSource_IDX = " + iSource + " AND ";
			if (iParent >= 0 ) myQuery = myQuery +  " XParent_IDX = " + iParent + " AND ";
			if (iStatus >= 0 ) myQuery = myQuery +  " XStatus = " + iStatus + " AND ";
			myQuery = myQuery + " XCurrent = " + iCurrent ;

			sList.GetDBbySql ( connectStr,   myQuery,  cLevel,  maxLevel);

			return ACAcuPathEachChapter_M2VMList (sList);
		}
		/// <summary>
		/// The query text goes to the model's GetDBbySql unchanged, with no filter assembly.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachChapter> XACAcuPathEachChapter_GetDBbySql (string connectStr, string myQuery, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter s = new  ACAcuPathEachChapter();
			s.GetDBbySql (connectStr,   myQuery,  cLevel,  maxLevel);
			return ACAcuPathEachChapter_M2VMList (s);
		}
		/// <summary>
		/// Looks up chapters by name within a source and parent, passing the four values unchanged
		/// to the model.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachChapter> XACAcuPathEachChapter_FindByPathEachChapterName(string connectStr, string sValue, 
		    int iSource, int iParent,
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter sList = new  ACAcuPathEachChapter();
			sList.FindByPathEachChapterName ( connectStr,  sValue, iSource, iParent);
			return ACAcuPathEachChapter_M2VMList (sList);
		}
		/// <summary>
		/// Single-record head fetch, converted with M2VM like GetDB, so no IDX check is applied.
		/// </summary>
		public static XACAcuPathEachChapter XACAcuPathEachChapter_GetDBHead (string connectStr, int iID, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter sList = new  ACAcuPathEachChapter();
			sList.GetDBHead ( connectStr,  iID,  cLevel,  maxLevel);
			return ACAcuPathEachChapter_M2VM (sList);
		}
		/// <summary>
		/// Head fetch by parent, flattened with the chain converter and cut at the first
		/// non-positive IDX.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachChapter > XACAcuPathEachChapter_GetDBHeadbyPar (string connectStr, int iPar, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter sList = new  ACAcuPathEachChapter();
			sList.GetDBHeadbyPar ( connectStr,  iPar,  cLevel,  maxLevel);
			return ACAcuPathEachChapter_M2VMList (sList);
		}
		/// <summary>
		/// This column list is the same one the head list query selects, so callers know which
		/// fields a head result carries; the other view-model fields stay at whatever defaults the
		/// model gives them.
		/// </summary>
		public static string XACAcuPathEachChapter_GetDBHeadFields (out string ServiceError)
		{
			ServiceError = null;
			return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PathEachChapterName" ; 
		}
		/// <summary>
		/// Same filter rules as ListDB, but selects only the head columns and reads them through
		/// GetDBHeadbySql instead of GetDBbySql.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachChapter> XACAcuPathEachChapter_ListDBHead (string connectStr, string XOwner, 
		    int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel,
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter sList = new  ACAcuPathEachChapter();
			string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PathEachChapterName from AcuPathEachChapter WHERE " ;
			if (XOwner != null  && XOwner != "" ) myQuery = myQuery +  " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
			if (iSource >= 0 ) myQuery = myQuery +  " XSource_IDX = " + iSource + " AND ";
			if (iParent >= 0 ) myQuery = myQuery +  " XParent_IDX = " + iParent + " AND ";
			if (iStatus >= 0 ) myQuery = myQuery +  " XStatus = " + iStatus + " AND ";
			myQuery = myQuery + " XCurrent = " + iCurrent ;

			sList.GetDBHeadbySql ( connectStr,   myQuery,  cLevel,  maxLevel);

			return ACAcuPathEachChapter_M2VMList (sList);
		}
		/// <summary>
		/// Passes the filter and level bounds to the model's GetDBHeadbyFilter unchanged and
		/// flattens the chain.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachChapter> XACAcuPathEachChapter_GetDBHeadbyFilter(string connectStr, string sFilter, 
		    int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter sList = new  ACAcuPathEachChapter();

			sList.GetDBHeadbyFilter ( connectStr,  sFilter,  cLevel,  maxLevel);

			return ACAcuPathEachChapter_M2VMList (sList);
		}
		/// <summary>
		/// Adds the distinct flag and row limit to the filter variant, passing both through to
		/// GetDBHeadbyFilterX.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachChapter> XACAcuPathEachChapter_GetDBHeadbyFilterX(string connectStr, string sFilter, 
		    Boolean IsDistinct, int nMax, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter sList = new  ACAcuPathEachChapter();

			sList.GetDBHeadbyFilterX ( connectStr,  sFilter,  IsDistinct,  nMax,  cLevel,  maxLevel);

			return ACAcuPathEachChapter_M2VMList (sList);
		}
		/// <summary>
		/// Caller-supplied query sent to GetDBHeadbySqlX, then flattened.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachChapter > XACAcuPathEachChapter_GetDBHeadbySqlX (string connectStr, string sQuery, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter sList = new  ACAcuPathEachChapter();
			sList.GetDBHeadbySqlX (connectStr,  sQuery,  cLevel,  maxLevel);
			return ACAcuPathEachChapter_M2VMList (sList);
		}
		/// <summary>
		/// Caller-supplied query sent to GetDBHeadbySql, then flattened.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachChapter> XACAcuPathEachChapter_GetDBHeadbySql (string connectStr, string myQuery, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachChapter s = new  ACAcuPathEachChapter();
			s.GetDBHeadbySql (connectStr,  myQuery,  cLevel,  maxLevel);
			return ACAcuPathEachChapter_M2VMList (s);
		}
		/// <summary>
		/// Chapter form of VM2M. It has the same field copy, defaults and null-to-empty rules as
		/// the overview part, plus the nested sections.
		/// </summary>
		public static ACAcuPathEachChapter ACAcuPathEachChapter_VM2M (XACAcuPathEachChapter s)
		{
			ACAcuPathEachChapter s2 = new ACAcuPathEachChapter ();
			s2.IDX  = s.IDX ;
			s2.XSource_IDX  = s.XSource_IDX ;
			s2.XParent_IDX  = s.XParent_IDX ;
			s2.XParent_TBL  = s.XParent_TBL ;
			s2.XParent_OBJ   = s.XParent_OBJ  ;
			// The same in-place defaults as the overview part: the caller's chapter gets both
			// times set to now and the four numeric fields set to 2, 6, 1 and 2 when XCreateTime
			// is empty.
			if (!s.XCreateTime.HasValue)
			{
				s.XCreateTime = DateTime.Now ;
				s.XTime = DateTime.Now ;
				s.XReadPrvg = 2 ;
				s.XWritePrvg = 6 ;
				s.XCurrent = 1 ;
				s.XStatus = 2 ;
			}
			s2.XCreateTime = s.XCreateTime ;
			s2.XTime = s.XTime ;
			s2.XOwner  = s.XOwner ;
			s2.XReadPrvg = s.XReadPrvg ;
			s2.XWritePrvg = s.XWritePrvg ;
			s2.XCurrent = s.XCurrent ;
			s2.XStatus = s.XStatus ;
			if (s.PathEachChapter != null ) s2.PathEachChapter  = s.PathEachChapter;
			else s2.PathEachChapter  = "";
			if (s.PathEachChapterName != null ) s2.PathEachChapterName  = s.PathEachChapterName;
			else s2.PathEachChapterName  = "";
			if (s.PathEachChapterContent != null ) s2.PathEachChapterContent  = s.PathEachChapterContent;
			else s2.PathEachChapterContent  = "";
			if (s.PathEachChapterPictureFile != null ) s2.PathEachChapterPictureFile  = s.PathEachChapterPictureFile;
			else s2.PathEachChapterPictureFile  = "";
			if (s.PathEachChapterVideoFile != null ) s2.PathEachChapterVideoFile  = s.PathEachChapterVideoFile;
			else s2.PathEachChapterVideoFile  = "";
			// The section collection becomes a model chain. A null or empty collection yields a
			// null chain, and each section also gets new-record defaults if it has no creation
			// time.
			s2.aAcuPathEachSection  = ACAcuPathEachSection_VM2MList ( s.aAcuPathEachSection);
			return s2;
		}
		/// <summary>
		/// Chapter form of M2VM. The nested section chain is converted too, so the returned
		/// view-model carries the chapter's sections.
		/// </summary>
		public static XACAcuPathEachChapter ACAcuPathEachChapter_M2VM (ACAcuPathEachChapter s)
		{
			XACAcuPathEachChapter s2 = new XACAcuPathEachChapter ();
			s2.IDX  = s.IDX ;
			s2.XSource_IDX  = s.XSource_IDX ;
			s2.XParent_IDX  = s.XParent_IDX ;
			s2.XParent_TBL  = s.XParent_TBL ;
			s2.XParent_OBJ   = s.XParent_OBJ  ;
			s2.XCreateTime = s.XCreateTime ;
			s2.XTime = s.XTime ;
			s2.XOwner  = s.XOwner ;
			s2.XReadPrvg = s.XReadPrvg ;
			s2.XWritePrvg = s.XWritePrvg ;
			s2.XCurrent = s.XCurrent ;
			s2.XStatus = s.XStatus  ;
			if (s.PathEachChapter != null ) s2.PathEachChapter  = s.PathEachChapter;
			else s2.PathEachChapter  = "";
			if (s.PathEachChapterName != null ) s2.PathEachChapterName  = s.PathEachChapterName;
			else s2.PathEachChapterName  = "";
			if (s.PathEachChapterContent != null ) s2.PathEachChapterContent  = s.PathEachChapterContent;
			else s2.PathEachChapterContent  = "";
			if (s.PathEachChapterPictureFile != null ) s2.PathEachChapterPictureFile  = s.PathEachChapterPictureFile;
			else s2.PathEachChapterPictureFile  = "";
			if (s.PathEachChapterVideoFile != null ) s2.PathEachChapterVideoFile  = s.PathEachChapterVideoFile;
			else s2.PathEachChapterVideoFile  = "";
			// The section chain is flattened with the same stop rule at the first non-positive
			// IDX. A null chain gives a null collection, not an empty one.
			s2.aAcuPathEachSection  = ACAcuPathEachSection_M2VMList ( s.aAcuPathEachSection);
			return s2;
		}
		/// <summary>
		/// Chain-to-collection conversion for chapters. The same rules as the overview part apply,
		/// but each item also carries its own sections.
		/// </summary>
		public static ObservableCollection<XACAcuPathEachChapter> ACAcuPathEachChapter_M2VMList (ACAcuPathEachChapter s)
		{
			if (s == null ) return null;

            ObservableCollection<XACAcuPathEachChapter> sList = new ObservableCollection<XACAcuPathEachChapter>();
			// Ends at the first null link or the first chapter with IDX zero or below. Example:
			// chapters 3, 8, -1 give two items.
			for (var p = s; p != null && p.IDX > 0; p = p.next )
			{
				XACAcuPathEachChapter s2 = new XACAcuPathEachChapter ();
				s2.IDX  = p.IDX ;
				s2.XSource_IDX  = p.XSource_IDX ;
				s2.XParent_IDX  = p.XParent_IDX ;
				s2.XParent_TBL  = p.XParent_TBL ;
				s2.XParent_OBJ   = p.XParent_OBJ  ;
				s2.XCreateTime = p.XCreateTime ;
				s2.XTime = p.XTime ;
				s2.XOwner  = p.XOwner ;
				s2.XReadPrvg = p.XReadPrvg ;
				s2.XWritePrvg = p.XWritePrvg ;
				s2.XCurrent = p.XCurrent ;
				s2.XStatus = p.XStatus  ;
				if (p.PathEachChapter != null ) s2.PathEachChapter  = p.PathEachChapter;
				else s2.PathEachChapter  = "";
				if (p.PathEachChapterName != null ) s2.PathEachChapterName  = p.PathEachChapterName;
				else s2.PathEachChapterName  = "";
				if (p.PathEachChapterContent != null ) s2.PathEachChapterContent  = p.PathEachChapterContent;
				else s2.PathEachChapterContent  = "";
				if (p.PathEachChapterPictureFile != null ) s2.PathEachChapterPictureFile  = p.PathEachChapterPictureFile;
				else s2.PathEachChapterPictureFile  = "";
				if (p.PathEachChapterVideoFile != null ) s2.PathEachChapterVideoFile  = p.PathEachChapterVideoFile;
				else s2.PathEachChapterVideoFile  = "";
				// Every kept chapter gets its own section collection, or null when the chapter has
				// no section chain.
				s2.aAcuPathEachSection  = ACAcuPathEachSection_M2VMList ( p.aAcuPathEachSection);
				sList.Add (s2);
			}
			return sList;
		}
		/// <summary>
		/// Returns null for a null or empty collection. Otherwise it returns the chapters as a
		/// chain in collection order, each converted with its sections.
		/// </summary>
		public static ACAcuPathEachChapter ACAcuPathEachChapter_VM2MList (ObservableCollection<XACAcuPathEachChapter> aList)
		{
            if (aList == null || aList.Count <= 0) return null;

            ACAcuPathEachChapter sList = null;
			ACAcuPathEachChapter sPrevious = null;
			foreach (XACAcuPathEachChapter s in aList)
			{
				ACAcuPathEachChapter s2 = ACAcuPathEachChapter_VM2M (s);
				if (sPrevious == null ) sList = s2;
				else sPrevious.next = s2;
				sPrevious = s2 ;
			}
			return sList;
		}
		#endregion //EndOf XACAcuPathEachChapter
		#region XACAcuPathEachSection
		/// <summary>
		/// Section add: converts with defaults, calls the model's AddDB with both flags, and
		/// returns a new view-model built from the model afterwards.
		/// </summary>
		public static XACAcuPathEachSection XACAcuPathEachSection_AddDB (string connectStr, XACAcuPathEachSection s, Boolean fChild, Boolean fCheckName, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachSection cs = ACAcuPathEachSection_VM2M (s);
			cs.AddDB (connectStr, fChild, fCheckName);
			return ACAcuPathEachSection_M2VM  (cs);
		}
		/// <summary>
		/// Section edit with the same round trip as add, through EditDB.
		/// </summary>
		public static XACAcuPathEachSection XACAcuPathEachSection_EditDB (string connectStr, XACAcuPathEachSection s, Boolean fChild, Boolean fCheckName, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachSection cs = ACAcuPathEachSection_VM2M (s);
			cs.EditDB (connectStr, fChild, fCheckName);
			return ACAcuPathEachSection_M2VM  (cs);
		}
		/// <summary>
		/// Returns the model's DeleteDB result as is; no view-model is produced.
		/// </summary>
		public static int XACAcuPathEachSection_DeleteDB (string connectStr, XACAcuPathEachSection s, Boolean fChild, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachSection cs = ACAcuPathEachSection_VM2M (s);
			return cs.DeleteDB (connectStr, fChild);
		}
		/// <summary>
		/// Single section fetch converted with M2VM, so no IDX check is made on the result.
		/// </summary>
		public static XACAcuPathEachSection XACAcuPathEachSection_GetDB (string connectStr, int iID, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachSection sList = new  ACAcuPathEachSection();
			sList.GetDB (connectStr,   iID,  cLevel,  maxLevel);
			return ACAcuPathEachSection_M2VM (sList);
		}
		/// <summary>
		/// Fetch by IDX flattened through the section chain converter, which keeps nodes only up to
		/// the first non-positive IDX.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachSection > XACAcuPathEachSection_GetDBx (string connectStr, int IDX, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachSection sList = new  ACAcuPathEachSection();
			sList.GetDBx (connectStr,   IDX,  cLevel,  maxLevel);
			return ACAcuPathEachSection_M2VMList (sList);
		}
		/// <summary>
		/// Fetch by parent id, flattened the same way.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachSection > XACAcuPathEachSection_GetDBbyPar (string connectStr, int iPar, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachSection sList = new  ACAcuPathEachSection();
			sList.GetDBbyPar (connectStr,   iPar,  cLevel,  maxLevel);
			return ACAcuPathEachSection_M2VMList (sList);
		}
		/// <summary>
		/// Same optional-filter rules as the chapter ListDB, aimed at the AcuPathEachSection table.
		/// XCurrent is always filtered, and a negative source, parent or status means no filter on
		/// it.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachSection> XACAcuPathEachSection_ListDB (string connectStr, string XOwner, 
		    int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel,
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachSection sList = new  ACAcuPathEachSection();
			string myQuery = "SELECT * from AcuPathEachSection WHERE " ;
			// Single quotes in the owner are doubled before it is placed in the LIKE literal, as
			// in the chapter query.
			if (XOwner != null  && XOwner != "" ) myQuery = myQuery +  " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
			if (iSource >= 0 ) myQuery = myQuery +  " XSource_IDX = " + iSource + " AND ";
			if (iParent >= 0 ) myQuery = myQuery +  " XParent_IDX = " + iParent + " AND ";
			if (iStatus >= 0 ) myQuery = myQuery +  " XStatus = " + iStatus + " AND ";
			myQuery = myQuery + " XCurrent = " + iCurrent ;

			sList.GetDBbySql ( connectStr,   myQuery,  cLevel,  maxLevel);

			return ACAcuPathEachSection_M2VMList (sList);
		}
		/// <summary>
		/// Passes the caller's query to GetDBbySql unchanged and flattens the result.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachSection> XACAcuPathEachSection_GetDBbySql (string connectStr, string myQuery, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachSection s = new  ACAcuPathEachSection();
			s.GetDBbySql (connectStr,   myQuery,  cLevel,  maxLevel);
			return ACAcuPathEachSection_M2VMList (s);
		}
		/// <summary>
		/// Name lookup within a source and parent, with all four values passed to the model
		/// unchanged.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachSection> XACAcuPathEachSection_FindByPathEachSectionName(string connectStr, string sValue, 
		    int iSource, int iParent,
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachSection sList = new  ACAcuPathEachSection();
			sList.FindByPathEachSectionName ( connectStr,  sValue, iSource, iParent);
			return ACAcuPathEachSection_M2VMList (sList);
		}
		/// <summary>
		/// Single-record head fetch, converted with M2VM, so no IDX check is made on the result.
		/// </summary>
		public static XACAcuPathEachSection XACAcuPathEachSection_GetDBHead (string connectStr, int iID, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachSection sList = new  ACAcuPathEachSection();
			sList.GetDBHead ( connectStr,  iID,  cLevel,  maxLevel);
			return ACAcuPathEachSection_M2VM (sList);
		}
		/// <summary>
		/// Head fetch by parent, flattened and cut at the first non-positive IDX.
		/// </summary>
		public static ObservableCollection <XACAcuPathEachSection > XACAcuPathEachSection_GetDBHeadbyPar (string connectStr, int iPar, int cLevel, int maxLevel, 
		    out string ServiceError)
		{
			ServiceError = null;
			ACAcuPathEachSection sList = new  ACAcuPathEachSection();
			sList.GetDBHeadbyPar ( connectStr,  iPar,  cLevel,  maxLevel);
			return ACAcuPathEachSection_M2VMList (sList);
		}
		/// <summary>
		/// Same head columns as the chapter list, except that the last one names the section
		/// instead of the chapter.
		/// </summary>
		public static string XACAcuPathEachSection_GetDBHeadFields (out string ServiceError)
		{
			ServiceError = null;
			return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PathEachSectionName" ; 
		}
		#endregion //EndOf XACAcuPathEachSection
	}
}
