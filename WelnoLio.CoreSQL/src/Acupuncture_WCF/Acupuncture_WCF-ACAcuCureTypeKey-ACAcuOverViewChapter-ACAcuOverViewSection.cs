/*
 * Converts between linked-list domain models (chained through next) and observable view-model
 * collections for cure type keys, overview chapters and overview sections. Each service wrapper
 * for chapters and sections copies the incoming view-model into a domain model, runs one database
 * method on it, and copies the result back into a fresh view-model or collection. Two of these
 * wrappers build WHERE clauses from optional filters and then hand the text to the model's SQL
 * fetch. Every wrapper sets its ServiceError out parameter to null before any other work, so
 * exceptions from the model calls propagate to the caller rather than being reported through that
 * parameter.
 */
#region NameSpaces
using Com.Torvilio.Acupuncture;
using Com.Torvilio.XHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

#endregion

namespace Com.Torvilio.Acupuncture_WCF
{
	public partial class Acupuncture_WCF
	{

		#region AssistantCureTypeKey
		/// <summary>
		/// Walks the chain from s through next, turning each node into a new view-model, and
		/// returns null only when s itself is null. The walk stops at the first node whose IDX is 0
		/// or less. A head like that gives an empty collection, and any nodes after such a node are
		/// dropped even when their IDX is positive.
		/// </summary>
		public static ObservableCollection<XACAcuCureTypeKey> ACAcuCureTypeKey_M2VMList(ACAcuCureTypeKey s)
		{
			if (s == null)
				return null;
			ObservableCollection<XACAcuCureTypeKey> pList = new ObservableCollection<XACAcuCureTypeKey>();
			for (; s != null; s = s.next)
			{ // do not, for obviousness, call M2VM here
				// A chain of IDX 4, 7, 0, 9 yields two items (4 and 7); the node with 9 is never
				// reached.
				if (s.IDX <= 0)
					break;
				XACAcuCureTypeKey s2 = new XACAcuCureTypeKey();
				s2.IDX = s.IDX;
				s2.XSource_IDX = s.XSource_IDX;
				s2.XParent_IDX = s.XParent_IDX;
				s2.XParent_TBL = s.XParent_TBL;
				s2.XParent_OBJ = s.XParent_OBJ;
				s2.XCreateTime = s.XCreateTime;
				s2.XTime = s.XTime;
				s2.XOwner = s.XOwner;
				s2.XReadPrvg = s.XReadPrvg;
				s2.XWritePrvg = s.XWritePrvg;
				s2.XCurrent = s.XCurrent;
				s2.XStatus = s.XStatus;
				// Null strings become empty strings, so bindings on the view-model never see null
				// for these five text fields.
				if (s.CureTypeKeySeq != null)
					s2.CureTypeKeySeq = s.CureTypeKeySeq;
				else s2.CureTypeKeySeq = "";
				if (s.CureTypeKeyName != null)
					s2.CureTypeKeyName = s.CureTypeKeyName;
				else s2.CureTypeKeyName = "";
				if (s.CureTypeKeyContent != null)
					s2.CureTypeKeyContent = s.CureTypeKeyContent;
				else s2.CureTypeKeyContent = "";
				if (s.CureTypeKeyPictureFile != null)
					s2.CureTypeKeyPictureFile = s.CureTypeKeyPictureFile;
				else s2.CureTypeKeyPictureFile = "";
				if (s.CureTypeKeyVideoFile != null)
					s2.CureTypeKeyVideoFile = s.CureTypeKeyVideoFile;
				else s2.CureTypeKeyVideoFile = "";
				pList.Add(s2);
			}
			return pList;
		}

		/// <summary>
		/// Rebuilds a singly linked chain in collection order and returns its head. A null or empty
		/// collection gives null rather than an empty model.
		/// </summary>
		public static ACAcuCureTypeKey ACAcuCureTypeKey_VM2MList(ObservableCollection<XACAcuCureTypeKey> aList)
		{
			if ((aList == null) || (!(aList.Count > 0)))
				return null;
			ACAcuCureTypeKey pList = null;
			ACAcuCureTypeKey curParent = null;
			foreach (XACAcuCureTypeKey p in aList)
			{
				// Each element gets its own model from ACAcuCureTypeKey_VM2M; the chain only wires
				// these new objects together.
				ACAcuCureTypeKey p2 = ACAcuCureTypeKey_VM2M(p);
				// For items A, B, C the first pass makes A the head, the next sets A.next = B, and
				// the last sets B.next = C; C.next is left as ACAcuCureTypeKey_VM2M produced it.
				if (curParent == null)
					pList = p2;
				else curParent.next = p2;
				curParent = p2;
			}
			return pList;
		}
		#endregion

		#region AcuOverViewChapter

		/// <summary>
		/// The returned object is a new view-model built from the model after AddDB, so any values
		/// AddDB writes onto the model reach the caller. The argument s itself is not replaced, but
		/// ACAcuOverViewChapter_VM2M may have filled its bookkeeping fields.
		/// </summary>
		public static XACAcuOverViewChapter XACAcuOverViewChapter_AddDB(string connectStr, XACAcuOverViewChapter s,
			bool fChild, bool fCheckName, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter c = ACAcuOverViewChapter_VM2M(s);
			c.AddDB(connectStr, fChild, fCheckName);

			return ACAcuOverViewChapter_M2VM(c);
		}

		/// <summary>
		/// Same round trip as the add wrapper, but through EditDB; the caller must use the returned
		/// object to see the state after the edit.
		/// </summary>
		public static XACAcuOverViewChapter XACAcuOverViewChapter_EditDB(string connectStr, XACAcuOverViewChapter s,
			bool fChild, bool fCheckName, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter c = ACAcuOverViewChapter_VM2M(s);
			c.EditDB(connectStr, fChild, fCheckName);

			return ACAcuOverViewChapter_M2VM(c);
		}

		/// <summary>
		/// Edits every chapter in turn and swaps each element for its refreshed copy, so an
		/// ObservableCollection raises a replace notification per index. A null list throws at
		/// Count. If an EditDB call throws partway, the earlier elements are already replaced and
		/// written, and the later ones are untouched.
		/// </summary>
		public static void XACAcuOverViewChapter_EditListDB(string connectStr, ObservableCollection<XACAcuOverViewChapter> aList,
			bool fChild, bool fCheckName, out string ServiceError)
		{
			ServiceError = null;

			// An index loop is used because assigning aList[i] inside a foreach over the same
			// collection would invalidate the enumerator.
			for (int i = 0; i < aList.Count; i++)
			{
				ACAcuOverViewChapter c = ACAcuOverViewChapter_VM2M(aList[i]);
				c.EditDB(connectStr, fChild, fCheckName);
				aList[i] = ACAcuOverViewChapter_M2VM(c);
			}
		}

		/// <summary>
		/// Same in-place replacement as the list edit, but it calls ResetLink with aSubList on each
		/// model instead of touching the database.
		/// </summary>
		public static void XACAcuOverViewChapter_ResetLink(ObservableCollection<XACAcuOverViewChapter> aList, List<SubjectXX> aSubList)
		{
			for (int i = 0; i < aList.Count; i++)
			{
				ACAcuOverViewChapter c = ACAcuOverViewChapter_VM2M(aList[i]);
				c.ResetLink(aSubList);
				aList[i] = ACAcuOverViewChapter_M2VM(c);
			}
		}

		/// <summary>
		/// Returns DeleteDB's integer result unchanged; no view-model is rebuilt because nothing is
		/// returned to the caller besides that number.
		/// </summary>
		public static int XACAcuOverViewChapter_DeleteDB(string connectStr, XACAcuOverViewChapter s,
			bool fChild, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter c = ACAcuOverViewChapter_VM2M(s);
			return c.DeleteDB(connectStr, fChild);
		}

		/// <summary>
		/// ACAcuOverViewChapter_M2VM is applied whether or not GetDB found a row, so the result is
		/// never null. A missing id shows up only in the fields GetDB left on the blank model.
		/// </summary>
		public static XACAcuOverViewChapter XACAcuOverViewChapter_GetDB(string connectStr,
			int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter pL = new ACAcuOverViewChapter();
			pL.GetDB(connectStr, iID, cLevel, maxLevel);
			return ACAcuOverViewChapter_M2VM(pL);
		}

		/// <summary>
		/// Unlike the single-object fetch, this goes through the list conversion, so a model whose
		/// IDX stays at 0 or less comes back as an empty collection.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewChapter> XACAcuOverViewChapter_GetDBx(string connectStr,
			int IDX, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter pList = new ACAcuOverViewChapter();
			pList.GetDBx(connectStr, IDX, cLevel, maxLevel);
			return ACAcuOverViewChapter_M2VMList(pList);
		}

		public static ObservableCollection<XACAcuOverViewChapter> XACAcuOverViewChapter_GetDBbyPar(string connectStr,
			int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter pList = new ACAcuOverViewChapter();
			pList.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
			return ACAcuOverViewChapter_M2VMList(pList);
		}

		/// <summary>
		/// Negative iSource, iParent or iStatus skip that filter, and an empty or null XOwner skips
		/// the owner test. The XCurrent test is always appended last, so every optional part can
		/// end in AND and the clause stays complete.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewChapter> XACAcuOverViewChapter_ListDB(string connectStr, string XOwner,
			int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter pList = new ACAcuOverViewChapter();
			string mySql;
			mySql = "SELECT * from AcuOverViewChapter WHERE ";
			// Single quotes in XOwner are doubled so the value stays inside the quoted literal.
			// Because the comparison uses like, % and _ in XOwner still act as wildcards.
			if (XOwner != null && XOwner != "")
				mySql = mySql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
			if (iSource >= 0)
				mySql = mySql + " XSource_IDX = " + iSource.ToString() + " AND ";
			if (iParent >= 0)
				mySql = mySql + " XParent_IDX = " + iParent.ToString() + " AND ";
			if (iStatus >= 0)
				mySql = mySql + " XStatus = " + iStatus.ToString() + " AND ";
			// With XOwner "abc", iSource -1, iParent 5, iStatus -1 and iCurrent 1, the text reads:
			// SELECT * from AcuOverViewChapter WHERE  XOwner like 'abc' AND  XParent_IDX = 5 AND
			// XCurrent = 1.
			mySql = mySql + " XCurrent = " + iCurrent.ToString();
			pList.GetDBbySql(connectStr, mySql, cLevel, maxLevel);
			return ACAcuOverViewChapter_M2VMList(pList);
		}

		/// <summary>
		/// Passes myQuery straight to GetDBbySql without changing it; the caller supplies the whole
		/// statement.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewChapter> XACAcuOverViewChapter_GetDBbySql(string connectStr,
			string myQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter pList = new ACAcuOverViewChapter();
			pList.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
			return ACAcuOverViewChapter_M2VMList(pList);
		}

		/// <summary>
		/// Matching rules for sValue, iSource and iParent live in the model's
		/// FindByOverViewChapterName; this wrapper only converts the resulting chain.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewChapter> XACAcuOverViewChapter_FindByOverViewChapterName(string connectStr,
			string sValue, int iSource, int iParent, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter pList = new ACAcuOverViewChapter();
			pList.FindByOverViewChapterName(connectStr, sValue, iSource, iParent);
			return ACAcuOverViewChapter_M2VMList(pList);
		}

		/// <summary>
		/// As with GetDB, the single result is converted even when nothing was loaded, so callers
		/// must inspect its fields rather than test for null.
		/// </summary>
		public static XACAcuOverViewChapter XACAcuOverViewChapter_GetDBHead(string connectStr,
			int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter pL = new ACAcuOverViewChapter();
			pL.GetDBHead(connectStr, iID, cLevel, maxLevel);
			return ACAcuOverViewChapter_M2VM(pL);
		}

		public static ObservableCollection<XACAcuOverViewChapter> XACAcuOverViewChapter_GetDBHeadbyPar(string connectStr,
			int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter pList = new ACAcuOverViewChapter();
			pList.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
			return ACAcuOverViewChapter_M2VMList(pList);
		}

		/// <summary>
		/// This list matches the column list hard-coded in ACAcuOverViewChapter's ListDBHead query.
		/// Both must change together if the header columns change.
		/// </summary>
		public static string XACAcuOverViewChapter_GetDBHeadFields(out string ServiceError)
		{
			ServiceError = null;

			return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,OverViewChapterName";
		}

		/// <summary>
		/// Builds the same optional WHERE clause as the full list query but selects only the header
		/// columns. Content, picture and video fields are not read. They keep whatever the model
		/// holds, and the list conversion turns nulls into empty strings.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewChapter> XACAcuOverViewChapter_ListDBHead(string connectStr, string XOwner,
			int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter pList = new ACAcuOverViewChapter();
			string mySql;
			mySql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,OverViewChapterName from AcuOverViewChapter WHERE ";
			if (XOwner != null && XOwner != "")
				mySql = mySql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
			if (iSource >= 0)
				mySql = mySql + " XSource_IDX = " + iSource.ToString() + " AND ";
			if (iParent >= 0)
				mySql = mySql + " XParent_IDX = " + iParent.ToString() + " AND ";
			if (iStatus >= 0)
				mySql = mySql + " XStatus = " + iStatus.ToString() + " AND ";
			mySql = mySql + " XCurrent = " + iCurrent.ToString();
			pList.GetDBHeadbySql(connectStr, mySql, cLevel, maxLevel);
			return ACAcuOverViewChapter_M2VMList(pList);
		}

		/// <summary>
		/// The filter text goes to the model unchanged; how it is placed into a query is decided by
		/// GetDBHeadbyFilter.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewChapter> XACAcuOverViewChapter_GetDBHeadbyFilter(string connectStr,
			string sFilter, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter pList = new ACAcuOverViewChapter();
			pList.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
			return ACAcuOverViewChapter_M2VMList(pList);
		}

		/// <summary>
		/// IsDistinct and nMax are passed through to the model as given; this wrapper does not
		/// check nMax.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewChapter> XACAcuOverViewChapter_GetDBHeadbyFilterX(string connectStr,
			string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter pList = new ACAcuOverViewChapter();
			pList.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
			return ACAcuOverViewChapter_M2VMList(pList);
		}

		public static ObservableCollection<XACAcuOverViewChapter> XACAcuOverViewChapter_GetDBHeadbySqlX(string connectStr,
			string sQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter pList = new ACAcuOverViewChapter();
			pList.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
			return ACAcuOverViewChapter_M2VMList(pList);
		}

		/// <summary>
		/// Header-only counterpart of the SQL fetch above; the statement is expected to return rows
		/// the header fetch can read.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewChapter> XACAcuOverViewChapter_GetDBHeadbySql(string connectStr,
			string myQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewChapter pList = new ACAcuOverViewChapter();
			pList.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
			return ACAcuOverViewChapter_M2VMList(pList);
		}

		/// <summary>
		/// Builds a new domain model from the view-model, including its nested sections. When
		/// XCreateTime is null, the method treats the object as new and writes default time,
		/// privilege, current and status values into s first. The caller's own view-model is
		/// therefore changed, and those defaults are what reach the model.
		/// </summary>
		public static ACAcuOverViewChapter ACAcuOverViewChapter_VM2M(XACAcuOverViewChapter s)
		{
			ACAcuOverViewChapter p = new ACAcuOverViewChapter();
			p.IDX = s.IDX;
			p.XSource_IDX = s.XSource_IDX;
			p.XParent_IDX = s.XParent_IDX;
			p.XParent_TBL = s.XParent_TBL;
			p.XParent_OBJ = s.XParent_OBJ;
			// XOwner is not defaulted here, so a new record keeps whatever owner the caller set,
			// including null.
			if (s.XCreateTime == null)
			{
				s.XCreateTime = DateTime.Now;
				s.XTime = DateTime.Now;
				s.XReadPrvg = (int)PrvgType.Group;
				s.XWritePrvg = (int)PrvgType.ALL;
				s.XCurrent = (int)CurrentType.Current;
				s.XStatus = (int)StatusType.CheckIn;
			}

			// These copies come after the defaulting block on purpose, so a new item carries the
			// freshly set values into the model.
			p.XCreateTime = s.XCreateTime;
			p.XTime = s.XTime;
			p.XOwner = s.XOwner;
			p.XReadPrvg = s.XReadPrvg;
			p.XWritePrvg = s.XWritePrvg;
			p.XCurrent = s.XCurrent;
			p.XStatus = s.XStatus;
			if (s.OverViewChapter != null)
				p.OverViewChapter = s.OverViewChapter;
			else p.OverViewChapter = "";
			if (s.OverViewChapterName != null)
				p.OverViewChapterName = s.OverViewChapterName;
			else p.OverViewChapterName = "";
			if (s.OverViewChapterContent != null)
				p.OverViewChapterContent = s.OverViewChapterContent;
			else p.OverViewChapterContent = "";
			if (s.OverViewChapterPictureFile != null)
				p.OverViewChapterPictureFile = s.OverViewChapterPictureFile;
			else p.OverViewChapterPictureFile = "";
			if (s.OverViewChapterVideoFile != null)
				p.OverViewChapterVideoFile = s.OverViewChapterVideoFile;
			else p.OverViewChapterVideoFile = "";

			// Sections are converted as a whole chain by ACAcuOverViewSection_VM2MList, so the
			// chapter model owns a new linked list rather than the view-model's collection.
			p.aAcuOverViewSection = ACAcuOverViewSection_VM2MList(s.aAcuOverViewSection);
			return p;
		}

		/// <summary>
		/// Copies one model into a new view-model without reading next, so only this node and its
		/// own sections are converted. A null s throws, and there is no IDX check here, unlike the
		/// list form.
		/// </summary>
		public static XACAcuOverViewChapter ACAcuOverViewChapter_M2VM(ACAcuOverViewChapter s)
		{
			XACAcuOverViewChapter p = new XACAcuOverViewChapter();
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
			if (s.OverViewChapter != null)
				p.OverViewChapter = s.OverViewChapter;
			else p.OverViewChapter = "";
			if (s.OverViewChapterName != null)
				p.OverViewChapterName = s.OverViewChapterName;
			else p.OverViewChapterName = "";
			if (s.OverViewChapterContent != null)
				p.OverViewChapterContent = s.OverViewChapterContent;
			else p.OverViewChapterContent = "";
			if (s.OverViewChapterPictureFile != null)
				p.OverViewChapterPictureFile = s.OverViewChapterPictureFile;
			else p.OverViewChapterPictureFile = "";
			if (s.OverViewChapterVideoFile != null)
				p.OverViewChapterVideoFile = s.OverViewChapterVideoFile;
			else p.OverViewChapterVideoFile = "";

			// Each chapter's sections go through the list conversion, so they follow the same rule
			// of stopping at the first section whose IDX is 0 or less.
			p.aAcuOverViewSection = ACAcuOverViewSection_M2VMList(s.aAcuOverViewSection);
			return p;
		}

		/// <summary>
		/// Chapter counterpart of the cure type key list conversion, with the same rules for null
		/// heads and IDX of 0 or less. It also converts each chapter's nested section chain into
		/// its own collection.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewChapter> ACAcuOverViewChapter_M2VMList(ACAcuOverViewChapter s)
		{
			if (s == null)
				return null;
			ObservableCollection<XACAcuOverViewChapter> pList = new ObservableCollection<XACAcuOverViewChapter>();
			for (; s != null; s = s.next)
			{ // do not, for obviousness, call M2VM here
				if (s.IDX <= 0)
					break;
				XACAcuOverViewChapter s2 = new XACAcuOverViewChapter();
				s2.IDX = s.IDX;
				s2.XSource_IDX = s.XSource_IDX;
				s2.XParent_IDX = s.XParent_IDX;
				s2.XParent_TBL = s.XParent_TBL;
				s2.XParent_OBJ = s.XParent_OBJ;
				s2.XCreateTime = s.XCreateTime;
				s2.XTime = s.XTime;
				s2.XOwner = s.XOwner;
				s2.XReadPrvg = s.XReadPrvg;
				s2.XWritePrvg = s.XWritePrvg;
				s2.XCurrent = s.XCurrent;
				s2.XStatus = s.XStatus;
				if (s.OverViewChapter != null)
					s2.OverViewChapter = s.OverViewChapter;
				else s2.OverViewChapter = "";
				if (s.OverViewChapterName != null)
					s2.OverViewChapterName = s.OverViewChapterName;
				else s2.OverViewChapterName = "";
				if (s.OverViewChapterContent != null)
					s2.OverViewChapterContent = s.OverViewChapterContent;
				else s2.OverViewChapterContent = "";
				if (s.OverViewChapterPictureFile != null)
					s2.OverViewChapterPictureFile = s.OverViewChapterPictureFile;
				else s2.OverViewChapterPictureFile = "";
				if (s.OverViewChapterVideoFile != null)
					s2.OverViewChapterVideoFile = s.OverViewChapterVideoFile;
				else s2.OverViewChapterVideoFile = "";

				// Nesting is one level per chapter here; how deep sections go depends on what the
				// model fetch loaded for cLevel and maxLevel.
				s2.aAcuOverViewSection = ACAcuOverViewSection_M2VMList(s.aAcuOverViewSection);
				pList.Add(s2);
			}
			return pList;
		}

		/// <summary>
		/// Same chaining as the cure type key version: null or empty input gives null, and
		/// otherwise the chapters are linked through next in collection order. Each chapter brings
		/// along the sections its own ACAcuOverViewChapter_VM2M call builds.
		/// </summary>
		public static ACAcuOverViewChapter ACAcuOverViewChapter_VM2MList(ObservableCollection<XACAcuOverViewChapter> aList)
		{
			if ((aList == null) || (!(aList.Count > 0)))
				return null;
			ACAcuOverViewChapter pList = null;
			ACAcuOverViewChapter curParent = null;
			foreach (XACAcuOverViewChapter p in aList)
			{
				ACAcuOverViewChapter p2 = ACAcuOverViewChapter_VM2M(p);
				if (curParent == null)
					pList = p2;
				else curParent.next = p2;
				curParent = p2;
			}
			return pList;
		}
		#endregion

		#region AcuOverViewSection

		/// <summary>
		/// Section version of the add round trip. The model comes from ACAcuOverViewSection_VM2M,
		/// and the returned view-model reflects the model after AddDB.
		/// </summary>
		public static XACAcuOverViewSection XACAcuOverViewSection_AddDB(string connectStr, XACAcuOverViewSection s,
			bool fChild, bool fCheckName, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection c = ACAcuOverViewSection_VM2M(s);
			c.AddDB(connectStr, fChild, fCheckName);

			return ACAcuOverViewSection_M2VM(c);
		}

		/// <summary>
		/// Returns a new view-model rebuilt after EditDB; s is not updated by this wrapper beyond
		/// what ACAcuOverViewSection_VM2M does to it.
		/// </summary>
		public static XACAcuOverViewSection XACAcuOverViewSection_EditDB(string connectStr, XACAcuOverViewSection s,
			bool fChild, bool fCheckName, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection c = ACAcuOverViewSection_VM2M(s);
			c.EditDB(connectStr, fChild, fCheckName);

			return ACAcuOverViewSection_M2VM(c);
		}

		/// <summary>
		/// Returns the model's DeleteDB result directly; fChild is passed through unchanged.
		/// </summary>
		public static int XACAcuOverViewSection_DeleteDB(string connectStr, XACAcuOverViewSection s,
			bool fChild, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection c = ACAcuOverViewSection_VM2M(s);
			return c.DeleteDB(connectStr, fChild);
		}

		/// <summary>
		/// The result is converted even when GetDB loads nothing, so it is never null.
		/// </summary>
		public static XACAcuOverViewSection XACAcuOverViewSection_GetDB(string connectStr,
			int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection pL = new ACAcuOverViewSection();
			pL.GetDB(connectStr, iID, cLevel, maxLevel);
			return ACAcuOverViewSection_M2VM(pL);
		}

		/// <summary>
		/// A model left with IDX 0 or less yields an empty collection through
		/// ACAcuOverViewSection_M2VMList.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewSection> XACAcuOverViewSection_GetDBx(string connectStr,
			int IDX, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection pList = new ACAcuOverViewSection();
			pList.GetDBx(connectStr, IDX, cLevel, maxLevel);
			return ACAcuOverViewSection_M2VMList(pList);
		}

		/// <summary>
		/// iPar is handed to GetDBbyPar as is; the parent lookup itself is done by the model.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewSection> XACAcuOverViewSection_GetDBbyPar(string connectStr,
			int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection pList = new ACAcuOverViewSection();
			pList.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
			return ACAcuOverViewSection_M2VMList(pList);
		}

		/// <summary>
		/// Same optional filters as the chapter list query, against AcuOverViewSection. Negative
		/// numbers skip their test, and XCurrent is always the closing condition.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewSection> XACAcuOverViewSection_ListDB(string connectStr, string XOwner,
			int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection pList = new ACAcuOverViewSection();
			string mySql;
			mySql = "SELECT * from AcuOverViewSection WHERE ";
			// Quotes in XOwner are doubled, but like wildcards in it remain active.
			if (XOwner != null && XOwner != "")
				mySql = mySql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
			if (iSource >= 0)
				mySql = mySql + " XSource_IDX = " + iSource.ToString() + " AND ";
			if (iParent >= 0)
				mySql = mySql + " XParent_IDX = " + iParent.ToString() + " AND ";
			if (iStatus >= 0)
				mySql = mySql + " XStatus = " + iStatus.ToString() + " AND ";
			mySql = mySql + " XCurrent = " + iCurrent.ToString();
			pList.GetDBbySql(connectStr, mySql, cLevel, maxLevel);
			return ACAcuOverViewSection_M2VMList(pList);
		}

		/// <summary>
		/// The caller's statement is passed on unchanged to GetDBbySql.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewSection> XACAcuOverViewSection_GetDBbySql(string connectStr,
			string myQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection pList = new ACAcuOverViewSection();
			pList.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
			return ACAcuOverViewSection_M2VMList(pList);
		}

		/// <summary>
		/// Matching on sValue, iSource and iParent is decided by FindByOverViewSectionName; this
		/// wrapper only converts the resulting chain.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewSection> XACAcuOverViewSection_FindByOverViewSectionName(string connectStr,
			string sValue, int iSource, int iParent, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection pList = new ACAcuOverViewSection();
			pList.FindByOverViewSectionName(connectStr, sValue, iSource, iParent);
			return ACAcuOverViewSection_M2VMList(pList);
		}

		/// <summary>
		/// Single header fetch; the result is never null, even when no row was read.
		/// </summary>
		public static XACAcuOverViewSection XACAcuOverViewSection_GetDBHead(string connectStr,
			int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection pL = new ACAcuOverViewSection();
			pL.GetDBHead(connectStr, iID, cLevel, maxLevel);
			return ACAcuOverViewSection_M2VM(pL);
		}

		/// <summary>
		/// Header rows for one parent, converted with the IDX stop rule of the list conversion.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewSection> XACAcuOverViewSection_GetDBHeadbyPar(string connectStr,
			int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection pList = new ACAcuOverViewSection();
			pList.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
			return ACAcuOverViewSection_M2VMList(pList);
		}

		/// <summary>
		/// Must stay in step with the column list in ACAcuOverViewSection's ListDBHead query.
		/// </summary>
		public static string XACAcuOverViewSection_GetDBHeadFields(out string ServiceError)
		{
			ServiceError = null;

			return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,OverViewSectionName";
		}

		/// <summary>
		/// Header-only variant of the section list query. Unselected text fields come back as empty
		/// strings when the model leaves them null.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewSection> XACAcuOverViewSection_ListDBHead(string connectStr, string XOwner,
			int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection pList = new ACAcuOverViewSection();
			string mySql;
			mySql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,OverViewSectionName from AcuOverViewSection WHERE ";
			if (XOwner != null && XOwner != "")
				mySql = mySql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
			if (iSource >= 0)
				mySql = mySql + " XSource_IDX = " + iSource.ToString() + " AND ";
			if (iParent >= 0)
				mySql = mySql + " XParent_IDX = " + iParent.ToString() + " AND ";
			if (iStatus >= 0)
				mySql = mySql + " XStatus = " + iStatus.ToString() + " AND ";
			mySql = mySql + " XCurrent = " + iCurrent.ToString();
			pList.GetDBHeadbySql(connectStr, mySql, cLevel, maxLevel);
			return ACAcuOverViewSection_M2VMList(pList);
		}

		/// <summary>
		/// The filter string goes to the model unchanged.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewSection> XACAcuOverViewSection_GetDBHeadbyFilter(string connectStr,
			string sFilter, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection pList = new ACAcuOverViewSection();
			pList.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
			return ACAcuOverViewSection_M2VMList(pList);
		}

		/// <summary>
		/// IsDistinct and nMax are forwarded without checks; their meaning is set by
		/// GetDBHeadbyFilterX.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewSection> XACAcuOverViewSection_GetDBHeadbyFilterX(string connectStr,
			string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection pList = new ACAcuOverViewSection();
			pList.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
			return ACAcuOverViewSection_M2VMList(pList);
		}

		/// <summary>
		/// sQuery is passed to GetDBHeadbySqlX as given, and the model decides how it is used.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewSection> XACAcuOverViewSection_GetDBHeadbySqlX(string connectStr,
			string sQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection pList = new ACAcuOverViewSection();
			pList.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
			return ACAcuOverViewSection_M2VMList(pList);
		}

		/// <summary>
		/// Runs the caller's statement through the header fetch and converts the chain with the IDX
		/// stop rule.
		/// </summary>
		public static ObservableCollection<XACAcuOverViewSection> XACAcuOverViewSection_GetDBHeadbySql(string connectStr,
			string myQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;

			ACAcuOverViewSection pList = new ACAcuOverViewSection();
			pList.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
			return ACAcuOverViewSection_M2VMList(pList);
		}
		#endregion
	}
}
