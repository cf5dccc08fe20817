/*
 * Maps service-side X-records to and from the Com.Torvilio.Acupuncture model objects for the
 * EachLow, EachDif and EachJix record kinds, and wraps the model's database calls for Dif and Jix.
 * Each wrapper either converts the caller's record with a VM2M method or creates an empty model.
 * It then calls one model method that reads or writes the database and converts the result back. A
 * single node goes back through M2VM; a chain linked by `next` goes through M2VMList into an
 * ObservableCollection. Every wrapper sets ServiceError to null on entry.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Acupuncture_WCF
{
	public partial class Acupuncture_WCF
	{
		/// <summary>
		/// Rebuilds a model chain from a flat collection, keeping the collection's order. For [A,
		/// B, C] the result is A with A.next = B and B.next = C, and A is returned.
		/// </summary>
		public static Com.Torvilio.Acupuncture.ACAcuPathEachLow ACAcuPathEachLow_VM2MList(ObservableCollection<XACAcuPathEachLow> aList)
		{
			Com.Torvilio.Acupuncture.ACAcuPathEachLow p, newHead = null, newEnd = null;

			// A null or empty collection gives null, not an empty chain, so callers must handle a
			// null head.
			if (aList == null || aList.Count <= 0) return null;

			foreach(XACAcuPathEachLow ne in aList)
			{
				p = ACAcuPathEachLow_VM2M(ne);
				// While newEnd is still null the first node becomes the head. Later nodes hang off
				// the tail, so building the chain takes one pass and needs no walk from the head.
				if (newEnd == null) newHead = p;
				else            newEnd.next = p;
				newEnd = p;
			}
		
			return newHead;
		}
		
/////////// AcuPathEachDif
		public static XACAcuPathEachDif XACAcuPathEachDif_AddDB(string connectStr, XACAcuPathEachDif s, bool fChild, bool fCheckName, out string ServiceError)
		{
			ServiceError = null;
			// VM2M writes default timestamps, privileges and status into `s` itself when
			// `s.XCreateTime` is empty, so the caller's object changes too.
			Com.Torvilio.Acupuncture.ACAcuPathEachDif newOne = ACAcuPathEachDif_VM2M(s);

			newOne.AddDB(connectStr, fChild, fCheckName);

			return ACAcuPathEachDif_M2VM(newOne);
		}


		/// <summary>
		/// Same round trip as the add wrapper, but with EditDB. The returned record reflects the
		/// model after EditDB has run.
		/// </summary>
		public static XACAcuPathEachDif XACAcuPathEachDif_EditDB(string connectStr, XACAcuPathEachDif s, bool fChild, bool fCheckName, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachDif newOne = ACAcuPathEachDif_VM2M(s);

			newOne.EditDB(connectStr, fChild, fCheckName);

			return ACAcuPathEachDif_M2VM(newOne);
		}


		/// <summary>
		/// The int result comes straight from the model's DeleteDB. The fChild flag is passed
		/// through unchanged.
		/// </summary>
		public static int XACAcuPathEachDif_DeleteDB(string connectStr, XACAcuPathEachDif s, bool fChild, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachDif delOne = ACAcuPathEachDif_VM2M(s);

			return delOne.DeleteDB(connectStr, fChild);
		}


		// 按：IDX寻觅
// find out by IDX
		public static XACAcuPathEachDif XACAcuPathEachDif_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			// GetDB fills this fresh model in place. M2VM copies only this one node and does not
			// test IDX, so a lookup that matches nothing still returns a record object, never
			// null.
			Com.Torvilio.Acupuncture.ACAcuPathEachDif mod = new Com.Torvilio.Acupuncture.ACAcuPathEachDif();
			mod.GetDB(connectStr, iID, cLevel, maxLevel);

			return ACAcuPathEachDif_M2VM(mod);
		}

		public static ObservableCollection<XACAcuPathEachDif> XACAcuPathEachDif_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachDif mod = new Com.Torvilio.Acupuncture.ACAcuPathEachDif();
			// GetDBx may leave a chain in the model; M2VMList turns it into a collection and stops
			// at the first node whose IDX is not positive.
			mod.GetDBx(connectStr, IDX, cLevel, maxLevel);

			return ACAcuPathEachDif_M2VMList(mod);
		}

		// 按：本表格数据库中，XParent_IDX，寻觅
// find out according by XParent_IDX value in table
		public static ObservableCollection<XACAcuPathEachDif> XACAcuPathEachDif_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachDif mod = new Com.Torvilio.Acupuncture.ACAcuPathEachDif();

			// The model is filled in place from rows whose XParent_IDX equals iPar; cLevel and
			// maxLevel are forwarded as given.
			mod.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

			return ACAcuPathEachDif_M2VMList(mod);
		}

		/// <summary>
		/// Builds a WHERE clause in which a null or empty owner and any negative integer filter are
		/// left out. Example: XOwner "ab'c", iSource -1, iParent 5, iStatus -1, iCurrent 1 gives
		/// "SELECT * from AcuPathEachDif WHERE  XOwner like 'ab''c' AND  XParent_IDX = 5 AND
		/// XCurrent = 1".
		/// </summary>
		public static ObservableCollection<XACAcuPathEachDif> XACAcuPathEachDif_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			string myQuery;

			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachDif mod = new Com.Torvilio.Acupuncture.ACAcuPathEachDif();
			myQuery = "SELECT * from AcuPathEachDif WHERE ";
			// Single quotes are doubled so the owner stays inside one SQL string literal. Because
			// LIKE is used, % and _ in the owner act as wildcards.
			if (XOwner != null && XOwner != "")
				myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
			if (iSource >= 0)
				myQuery += " XSource_IDX = " + iSource + " AND ";
			if (iParent >= 0)
				myQuery += " XParent_IDX = " + iParent + " AND ";
			if (iStatus >= 0)
				myQuery += " XStatus = " + iStatus + " AND ";

			// XCurrent is the only clause added every time. That is why each earlier clause may
			// end in AND, and why the WHERE is never left empty.
			myQuery += " XCurrent = " + iCurrent; // 获取用户认可的信息记录

			mod.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

			return ACAcuPathEachDif_M2VMList(mod);
		}

		public static ObservableCollection<XACAcuPathEachDif> XACAcuPathEachDif_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachDif mod = new Com.Torvilio.Acupuncture.ACAcuPathEachDif();

			// The query text is handed to the model exactly as the caller passed it.
			mod.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

			return ACAcuPathEachDif_M2VMList(mod);
		}

		public static ObservableCollection<XACAcuPathEachDif> XACAcuPathEachDif_FindByDifName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
		{ // 通过"子女清单"，提取本类型所有清单项目内容，返回到本类
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachDif mod = new Com.Torvilio.Acupuncture.ACAcuPathEachDif();
			// Search by DifName within a source and parent; the matching rules belong to the
			// model's FindByDifName.
			mod.FindByDifName(connectStr, sValue, iSource, iParent);

			return ACAcuPathEachDif_M2VMList(mod);
		}
/////////// short type
		// 按：IDX寻觅
// find out by IDX
		public static XACAcuPathEachDif XACAcuPathEachDif_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			// Same flow as GetDB, but through the model's head-only read. A miss still yields a
			// record object.
			Com.Torvilio.Acupuncture.ACAcuPathEachDif mod = new Com.Torvilio.Acupuncture.ACAcuPathEachDif();
			mod.GetDBHead(connectStr, iID, cLevel, maxLevel);

			return ACAcuPathEachDif_M2VM(mod);
		}


		
		// 按：本表格数据库中，XParent_IDX，寻觅
// find out according by XParent_IDX value in table
		public static ObservableCollection<XACAcuPathEachDif> XACAcuPathEachDif_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachDif mod = new Com.Torvilio.Acupuncture.ACAcuPathEachDif();

			// Head-only read by parent; the chain is flattened by M2VMList.
			mod.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

			return ACAcuPathEachDif_M2VMList(mod);
		}


		/// <summary>
		/// The 13 names here match, in order, the column list selected in the head query below.
		/// Change both together.
		/// </summary>
		public static string XACAcuPathEachDif_GetDBHeadFields(out string ServiceError) // 数据表格各字段名列表，顺序请与Table in MSSQL保持一致
		{
			ServiceError = null;
			return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ" +
              ",XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus" +
				",DifName";
		}


		// cLevel : CurrentLevel; maxLevel: MaxLevel of Reading;
		public static ObservableCollection<XACAcuPathEachDif> XACAcuPathEachDif_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			string myQuery;

			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachDif mod = new Com.Torvilio.Acupuncture.ACAcuPathEachDif();

			// Only the 13 head columns are selected. The Dif body text fields are not read here,
			// so after M2VMList they are whatever the model held, with null turned into "".
			myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,DifName from AcuPathEachDif WHERE ";
			if (XOwner != null && XOwner != "")
				myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
			if (iSource >= 0)
				myQuery += " XSource_IDX = " + iSource + " AND ";
			if (iParent >= 0)
				myQuery += " XParent_IDX = " + iParent + " AND ";
			if (iStatus >= 0)
				myQuery += " XStatus = " + iStatus + " AND ";

			// As in the full listing, XCurrent always closes the clause, so the
			// negative-means-skip rule applies only to the source, parent and status filters.
			myQuery += " XCurrent = " + iCurrent; // 获取用户认可的信息记录

			mod.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

			return ACAcuPathEachDif_M2VMList(mod);
		}


		// 按：关键字filter检索
// find out according by filter
		public static ObservableCollection<XACAcuPathEachDif> XACAcuPathEachDif_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError) // filter格式： 字段名1 like 'xxx' and 字段名2  in ('xxx', 'yyy')  若 XOwner中有，yyy ，若有单引号null，需要改为null,wherein : <=8
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachDif mod = new Com.Torvilio.Acupuncture.ACAcuPathEachDif();
			// The filter string is forwarded untouched, so its quoting and syntax are the caller's
			// job.
			mod.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

			return ACAcuPathEachDif_M2VMList(mod);
		}

		public static ObservableCollection<XACAcuPathEachDif> XACAcuPathEachDif_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError) // filter格式： 字段名1 like 'xxx' and 字段名2  in ('xxx', 'yyy')  若 XOwner中有，yyy ，若有单引号null，需要改为null,wherein : <=8, IsDistinct 是否去除重复项目; nMax, 截取最大值
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachDif mod = new Com.Torvilio.Acupuncture.ACAcuPathEachDif();
			// IsDistinct and nMax are passed straight to the model, which applies them.
			mod.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

			return ACAcuPathEachDif_M2VMList(mod);
		}


		public static ObservableCollection<XACAcuPathEachDif> XACAcuPathEachDif_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachDif mod = new Com.Torvilio.Acupuncture.ACAcuPathEachDif();
			// Caller-supplied SQL for the head-only path; the result chain is converted with
			// M2VMList like the other list reads.
			mod.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

			return ACAcuPathEachDif_M2VMList(mod);
		}


		public static ObservableCollection<XACAcuPathEachDif> XACAcuPathEachDif_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachDif mod = new Com.Torvilio.Acupuncture.ACAcuPathEachDif();

			// Same as the full GetDBbySql wrapper, but the model reads head columns only.
			mod.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

			return ACAcuPathEachDif_M2VMList(mod);
		}


		
		/// <summary>
		/// Copies a service record into a new model object field by field. It leaves `next`
		/// untouched, so the new node stands alone until VM2MList links it.
		/// </summary>
		public static Com.Torvilio.Acupuncture.ACAcuPathEachDif ACAcuPathEachDif_VM2M(XACAcuPathEachDif s)
		{
			Com.Torvilio.Acupuncture.ACAcuPathEachDif d = new Com.Torvilio.Acupuncture.ACAcuPathEachDif();
			
			d.IDX       = s.IDX;

			d.XSource_IDX = s.XSource_IDX;
			d.XParent_IDX = s.XParent_IDX;
			d.XParent_TBL = s.XParent_TBL;
			d.XParent_OBJ = s.XParent_OBJ;
	// Add this fields, 2015-07-21 ///
			if (!s.XCreateTime.HasValue)
			{
				// DateTime.Now is read twice, so XCreateTime and XTime may differ by a few ticks.
				s.XCreateTime = DateTime.Now;
				s.XTime = DateTime.Now;
				s.XReadPrvg = (int)PrvgType.Group;
				s.XWritePrvg = (int)PrvgType.ALL;
				s.XCurrent = (int)CurrentType.Current;
				s.XStatus = (int)StatusType.CheckIn;
			}
			d.XCreateTime = s.XCreateTime;
			d.XTime = s.XTime;

			// XOwner gets no default and is copied as is, null included.
			d.XOwner     = s.XOwner;
			d.XReadPrvg  = s.XReadPrvg;
			d.XWritePrvg = s.XWritePrvg;
			d.XCurrent   = s.XCurrent;
			d.XStatus    = s.XStatus;



			// Each text field turns null into "", so the model never holds a null in these twelve
			// strings.
			d.DifName = (s.DifName == null ? "" : s.DifName);
			d.DifCirculate = (s.DifCirculate == null ? "" : s.DifCirculate);
			d.DifBasePoint = (s.DifBasePoint == null ? "" : s.DifBasePoint);
			d.DifJoinPoint = (s.DifJoinPoint == null ? "" : s.DifJoinPoint);
			d.DifFootNote = (s.DifFootNote == null ? "" : s.DifFootNote);
			d.DifExplain = (s.DifExplain == null ? "" : s.DifExplain);
			d.DifSymptom = (s.DifSymptom == null ? "" : s.DifSymptom);
			d.DifFootNote2 = (s.DifFootNote2 == null ? "" : s.DifFootNote2);
			d.DifExplain2 = (s.DifExplain2 == null ? "" : s.DifExplain2);
			d.DifNote = (s.DifNote == null ? "" : s.DifNote);
			d.DifPictureFile = (s.DifPictureFile == null ? "" : s.DifPictureFile);
			d.DifVideoFile = (s.DifVideoFile == null ? "" : s.DifVideoFile);
			

			return d;
		}

		/// <summary>
		/// Copies one model node into a new service record. It does not follow `next` and does not
		/// fill default dates, so an empty XCreateTime stays empty.
		/// </summary>
		public static XACAcuPathEachDif ACAcuPathEachDif_M2VM(Com.Torvilio.Acupuncture.ACAcuPathEachDif s)
		{
			XACAcuPathEachDif d = new XACAcuPathEachDif();
			
			d.IDX       = s.IDX;

			d.XSource_IDX = s.XSource_IDX;
			d.XParent_IDX = s.XParent_IDX;
			d.XParent_TBL = s.XParent_TBL;
			d.XParent_OBJ = s.XParent_OBJ;
		// Add this fields, 2015-07-21 ///
			d.XCreateTime = s.XCreateTime;
			d.XTime       = s.XTime;
			d.XOwner     = s.XOwner;
			d.XReadPrvg  = s.XReadPrvg;
			d.XWritePrvg = s.XWritePrvg;
			d.XCurrent   = s.XCurrent;
			d.XStatus    = s.XStatus;



			// Null text becomes "" here as well, so records returned to callers carry "" where the
			// model had null.
			d.DifName = (s.DifName == null ? "" : s.DifName);
			d.DifCirculate = (s.DifCirculate == null ? "" : s.DifCirculate);
			d.DifBasePoint = (s.DifBasePoint == null ? "" : s.DifBasePoint);
			d.DifJoinPoint = (s.DifJoinPoint == null ? "" : s.DifJoinPoint);
			d.DifFootNote = (s.DifFootNote == null ? "" : s.DifFootNote);
			d.DifExplain = (s.DifExplain == null ? "" : s.DifExplain);
			d.DifSymptom = (s.DifSymptom == null ? "" : s.DifSymptom);
			d.DifFootNote2 = (s.DifFootNote2 == null ? "" : s.DifFootNote2);
			d.DifExplain2 = (s.DifExplain2 == null ? "" : s.DifExplain2);
			d.DifNote = (s.DifNote == null ? "" : s.DifNote);
			d.DifPictureFile = (s.DifPictureFile == null ? "" : s.DifPictureFile);
			d.DifVideoFile = (s.DifVideoFile == null ? "" : s.DifVideoFile);
			return d;
		}

		/// <summary>
		/// Walks a model chain through `next` into a collection. A null head gives null, but every
		/// wrapper here passes a freshly built model, so those always get a collection.
		/// </summary>
		public static ObservableCollection<XACAcuPathEachDif> ACAcuPathEachDif_M2VMList(Com.Torvilio.Acupuncture.ACAcuPathEachDif s)
		{
			XACAcuPathEachDif d;
			ObservableCollection<XACAcuPathEachDif> newList = new ObservableCollection<XACAcuPathEachDif>();

			if (s == null) return null;

			// The walk stops at the first node whose IDX is zero or negative. A chain 7 -> 9 -> 0
			// -> 12 yields two items, and a head with IDX 0 yields an empty collection.
			while (s != null && s.IDX > 0)
			{
				d = new XACAcuPathEachDif();

				d.IDX       = s.IDX;

				d.XSource_IDX = s.XSource_IDX;
				d.XParent_IDX = s.XParent_IDX;
				d.XParent_TBL = s.XParent_TBL;
				d.XParent_OBJ = s.XParent_OBJ;
		////// Add this fields, 2015-07-21 ///
				d.XCreateTime = s.XCreateTime;
				d.XTime       = s.XTime;
				d.XOwner     = s.XOwner;
				d.XReadPrvg  = s.XReadPrvg;
				d.XWritePrvg = s.XWritePrvg;
				d.XCurrent   = s.XCurrent;
				d.XStatus    = s.XStatus;



				d.DifName = (s.DifName == null ? "" : s.DifName);
				d.DifCirculate = (s.DifCirculate == null ? "" : s.DifCirculate);
				d.DifBasePoint = (s.DifBasePoint == null ? "" : s.DifBasePoint);
				d.DifJoinPoint = (s.DifJoinPoint == null ? "" : s.DifJoinPoint);
				d.DifFootNote = (s.DifFootNote == null ? "" : s.DifFootNote);
				d.DifExplain = (s.DifExplain == null ? "" : s.DifExplain);
				d.DifSymptom = (s.DifSymptom == null ? "" : s.DifSymptom);
				d.DifFootNote2 = (s.DifFootNote2 == null ? "" : s.DifFootNote2);
				d.DifExplain2 = (s.DifExplain2 == null ? "" : s.DifExplain2);
				d.DifNote = (s.DifNote == null ? "" : s.DifNote);
				d.DifPictureFile = (s.DifPictureFile == null ? "" : s.DifPictureFile);
				d.DifVideoFile = (s.DifVideoFile == null ? "" : s.DifVideoFile);

				newList.Add(d);
				// Advancing through `next` only reads the chain; the model nodes are left
				// unchanged.
				s = s.next;
			}
			return newList;
		}

		/// <summary>
		/// Same head/tail linking as the EachLow version. Null or empty input gives null, and each
		/// element passes through VM2M, so elements with no XCreateTime get defaults written into
		/// them.
		/// </summary>
		public static Com.Torvilio.Acupuncture.ACAcuPathEachDif ACAcuPathEachDif_VM2MList(ObservableCollection<XACAcuPathEachDif> aList)
		{
			Com.Torvilio.Acupuncture.ACAcuPathEachDif p, newHead = null, newEnd = null;

			if (aList == null || aList.Count <= 0) return null;

			foreach(XACAcuPathEachDif ne in aList)
			{
				p = ACAcuPathEachDif_VM2M(ne);
				if (newEnd == null) newHead = p;
				else            newEnd.next = p;
				newEnd = p;
			}
		
			return newHead;
		}


/////////// AcuPathEachJix
		public static XACAcuPathEachJix XACAcuPathEachJix_AddDB(string connectStr, XACAcuPathEachJix s, bool fChild, bool fCheckName, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix newOne = ACAcuPathEachJix_VM2M(s);

			newOne.AddDB(connectStr, fChild, fCheckName);

			return ACAcuPathEachJix_M2VM(newOne);
		}

		
		/// <summary>
		/// Jix edit round trip; EditDB runs on a model built from `s`, and the result is converted
		/// back from that same model.
		/// </summary>
		public static XACAcuPathEachJix XACAcuPathEachJix_EditDB(string connectStr, XACAcuPathEachJix s, bool fChild, bool fCheckName, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix newOne = ACAcuPathEachJix_VM2M(s);

			newOne.EditDB(connectStr, fChild, fCheckName);

			return ACAcuPathEachJix_M2VM(newOne);
		}


		/// <summary>
		/// Returns the model's DeleteDB result unchanged; fChild is forwarded.
		/// </summary>
		public static int XACAcuPathEachJix_DeleteDB(string connectStr, XACAcuPathEachJix s, bool fChild, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix delOne = ACAcuPathEachJix_VM2M(s);

			return delOne.DeleteDB(connectStr, fChild);
		}



		
		// 按：IDX寻觅
// find out by IDX
		public static XACAcuPathEachJix XACAcuPathEachJix_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix mod = new Com.Torvilio.Acupuncture.ACAcuPathEachJix();
			// Single-node Jix lookup; M2VM returns a record even when nothing matched.
			mod.GetDB(connectStr, iID, cLevel, maxLevel);

			return ACAcuPathEachJix_M2VM(mod);
		}

		public static ObservableCollection<XACAcuPathEachJix> XACAcuPathEachJix_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix mod = new Com.Torvilio.Acupuncture.ACAcuPathEachJix();
			// Chain read by IDX for Jix; conversion stops at the first node with a non-positive
			// IDX.
			mod.GetDBx(connectStr, IDX, cLevel, maxLevel);

			return ACAcuPathEachJix_M2VMList(mod);
		}

		// 按：本表格数据库中，XParent_IDX，寻觅
// find out according by XParent_IDX value in table
		public static ObservableCollection<XACAcuPathEachJix> XACAcuPathEachJix_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix mod = new Com.Torvilio.Acupuncture.ACAcuPathEachJix();

			// Jix rows with XParent_IDX equal to iPar, flattened into a collection.
			mod.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

			return ACAcuPathEachJix_M2VMList(mod);
		}

		public static ObservableCollection<XACAcuPathEachJix> XACAcuPathEachJix_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			string myQuery;

			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix mod = new Com.Torvilio.Acupuncture.ACAcuPathEachJix();
			// Same clause building as the Dif listing, against AcuPathEachJix: negative integer
			// filters and an empty owner are skipped.
			myQuery = "SELECT * from AcuPathEachJix WHERE ";
			if (XOwner != null && XOwner != "")
				myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
			if (iSource >= 0)
				myQuery += " XSource_IDX = " + iSource + " AND ";
			if (iParent >= 0)
				myQuery += " XParent_IDX = " + iParent + " AND ";
			if (iStatus >= 0)
				myQuery += " XStatus = " + iStatus + " AND ";

			// XCurrent is always the final clause, so every earlier clause may end in AND.
			myQuery += " XCurrent = " + iCurrent; // 获取用户认可的信息记录

			mod.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

			return ACAcuPathEachJix_M2VMList(mod);
		}

		public static ObservableCollection<XACAcuPathEachJix> XACAcuPathEachJix_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix mod = new Com.Torvilio.Acupuncture.ACAcuPathEachJix();

			// Caller's SQL passes through to the Jix model untouched.
			mod.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

			return ACAcuPathEachJix_M2VMList(mod);
		}

		public static ObservableCollection<XACAcuPathEachJix> XACAcuPathEachJix_FindByJixName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
		{ // 通过"子女清单"，提取本类型所有清单项目内容，返回到本类
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix mod = new Com.Torvilio.Acupuncture.ACAcuPathEachJix();
			// Search by JixName within a source and parent; matching is done by the model's
			// FindByJixName.
			mod.FindByJixName(connectStr, sValue, iSource, iParent);

			return ACAcuPathEachJix_M2VMList(mod);
		}


		/////////// short type
		// 按：IDX寻觅
// find out by IDX
		public static XACAcuPathEachJix XACAcuPathEachJix_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix mod = new Com.Torvilio.Acupuncture.ACAcuPathEachJix();
			// Head-only single read for Jix. The record is returned even when no row matched.
			mod.GetDBHead(connectStr, iID, cLevel, maxLevel);

			return ACAcuPathEachJix_M2VM(mod);
		}


		
		// 按：本表格数据库中，XParent_IDX，寻觅
// find out according by XParent_IDX value in table
		public static ObservableCollection<XACAcuPathEachJix> XACAcuPathEachJix_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix mod = new Com.Torvilio.Acupuncture.ACAcuPathEachJix();

			// Head-only Jix read by parent, converted with M2VMList.
			mod.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

			return ACAcuPathEachJix_M2VMList(mod);
		}
		
		
		/// <summary>
		/// The 13 names here match, in order, the Jix head query's column list below; the last one
		/// is JixName.
		/// </summary>
		public static string XACAcuPathEachJix_GetDBHeadFields(out string ServiceError) // 数据表格各字段名列表，顺序请与Table in MSSQL保持一致
		{
			ServiceError = null;
			return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ" +
              ",XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus" +
				",JixName";
		}


		// cLevel : CurrentLevel; maxLevel: MaxLevel of Reading;
		public static ObservableCollection<XACAcuPathEachJix> XACAcuPathEachJix_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			string myQuery;

			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix mod = new Com.Torvilio.Acupuncture.ACAcuPathEachJix();

			// Only head columns are selected, so the Jix body text fields come back as whatever
			// the model held, with null turned into "".
			myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,JixName from AcuPathEachJix WHERE ";
			if (XOwner != null && XOwner != "")
				myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
			if (iSource >= 0)
				myQuery += " XSource_IDX = " + iSource + " AND ";
			if (iParent >= 0)
				myQuery += " XParent_IDX = " + iParent + " AND ";
			if (iStatus >= 0)
				myQuery += " XStatus = " + iStatus + " AND ";

			// XCurrent is always applied, whatever the other filters are.
			myQuery += " XCurrent = " + iCurrent; // 获取用户认可的信息记录

			mod.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

			return ACAcuPathEachJix_M2VMList(mod);
		}


		// 按：关键字filter检索
// find out according by filter
		public static ObservableCollection<XACAcuPathEachJix> XACAcuPathEachJix_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError) // filter格式： 字段名1 like 'xxx' and 字段名2  in ('xxx', 'yyy')  若 XOwner中有，yyy ，若有单引号null，需要改为null,wherein : <=8
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix mod = new Com.Torvilio.Acupuncture.ACAcuPathEachJix();
			// The filter text reaches the Jix model unchanged.
			mod.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

			return ACAcuPathEachJix_M2VMList(mod);
		}

		public static ObservableCollection<XACAcuPathEachJix> XACAcuPathEachJix_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError) // filter格式： 字段名1 like 'xxx' and 字段名2  in ('xxx', 'yyy')  若 XOwner中有，yyy ，若有单引号null，需要改为null,wherein : <=8, IsDistinct 是否去除重复项目; nMax, 截取最大值
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix mod = new Com.Torvilio.Acupuncture.ACAcuPathEachJix();
			// IsDistinct and nMax are applied by the Jix model, not here.
			mod.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

			return ACAcuPathEachJix_M2VMList(mod);
		}


		public static ObservableCollection<XACAcuPathEachJix> XACAcuPathEachJix_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix mod = new Com.Torvilio.Acupuncture.ACAcuPathEachJix();
			// Caller-built SQL for the head-only Jix path.
			mod.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

			return ACAcuPathEachJix_M2VMList(mod);
		}


		public static ObservableCollection<XACAcuPathEachJix> XACAcuPathEachJix_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			Com.Torvilio.Acupuncture.ACAcuPathEachJix mod = new Com.Torvilio.Acupuncture.ACAcuPathEachJix();

			// Same as the Jix GetDBbySql wrapper, but through the head-only read.
			mod.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

			return ACAcuPathEachJix_M2VMList(mod);
		}

		/// <summary>
		/// Jix version of the record-to-model copy: identical default filling into `s` when
		/// XCreateTime is empty, and identical null-to-"" handling for the twelve Jix text fields.
		/// </summary>
		public static Com.Torvilio.Acupuncture.ACAcuPathEachJix ACAcuPathEachJix_VM2M(XACAcuPathEachJix s)
		{
			Com.Torvilio.Acupuncture.ACAcuPathEachJix d = new Com.Torvilio.Acupuncture.ACAcuPathEachJix();
			
			d.IDX       = s.IDX;

			d.XSource_IDX = s.XSource_IDX;
			d.XParent_IDX = s.XParent_IDX;
			d.XParent_TBL = s.XParent_TBL;
			d.XParent_OBJ = s.XParent_OBJ;
	// Add this fields, 2015-07-21 ///
			if (!s.XCreateTime.HasValue)
			{
				// As in the Dif copy, these defaults are written into the caller's object before
				// being copied, and the two DateTime.Now reads may differ.
				s.XCreateTime = DateTime.Now;
				s.XTime = DateTime.Now;
				s.XReadPrvg = (int)PrvgType.Group;
				s.XWritePrvg = (int)PrvgType.ALL;
				s.XCurrent = (int)CurrentType.Current;
				s.XStatus = (int)StatusType.CheckIn;
			}
			d.XCreateTime = s.XCreateTime;
			d.XTime = s.XTime;

			d.XOwner     = s.XOwner;
			d.XReadPrvg  = s.XReadPrvg;
			d.XWritePrvg = s.XWritePrvg;
			d.XCurrent   = s.XCurrent;
			d.XStatus    = s.XStatus;



			// Null Jix text fields become "", so the model never holds null in these strings.
			d.JixName = (s.JixName == null ? "" : s.JixName);
			d.JixCirculate = (s.JixCirculate == null ? "" : s.JixCirculate);
			d.JixBasePoint = (s.JixBasePoint == null ? "" : s.JixBasePoint);
			d.JixJoinPoint = (s.JixJoinPoint == null ? "" : s.JixJoinPoint);
			d.JixFootNote = (s.JixFootNote == null ? "" : s.JixFootNote);
			d.JixExplain = (s.JixExplain == null ? "" : s.JixExplain);
			d.JixSymptom = (s.JixSymptom == null ? "" : s.JixSymptom);
			d.JixFootNote2 = (s.JixFootNote2 == null ? "" : s.JixFootNote2);
			d.JixExplain2 = (s.JixExplain2 == null ? "" : s.JixExplain2);
			d.JixNote = (s.JixNote == null ? "" : s.JixNote);
			d.JixPictureFile = (s.JixPictureFile == null ? "" : s.JixPictureFile);
			d.JixVideoFile = (s.JixVideoFile == null ? "" : s.JixVideoFile);
			

			return d;
		}

	}
}
