/*
 * Models the upper levels of a path content tree: a chapter owning an observable collection of
 * sections, and a section owning an observable collection of XACAcuPathEachSubSection items. Both
 * types carry the bookkeeping fields shared by the records here, plus a code, name, content and
 * picture and video file strings. Their static Copy, CheckData and ResetIdx methods come in
 * single-item and list pairs. Each chapter call hands its section list to the section methods,
 * which pass their own list to the XACAcuPathEachSubSection methods with the same flags. ResetIdx
 * always goes down the tree, while Copy and CheckData go down only when fChild is true.
 */
#region Using directives
using System;
using System.Collections.ObjectModel;

using WelnoLio.CoreVM;
#endregion

namespace Com.Torvilio.Acupuncture_WCF {
	#region Class XACAcuPathEachChapter
	public class XACAcuPathEachChapter : IBase {
		/// <summary>
		/// Stays 0 after construction, becomes -1 through ResetIdx, and survives Copy only when
		/// fIDX is true; the labels below print it first.
		/// </summary>
		public int IDX {get; set;}
		public int XSource_IDX {get; set;}
		/// <summary>
		/// Starts at -1 and, unlike IDX, is copied whatever fIDX is set to.
		/// </summary>
		public int XParent_IDX {get; set;}
		public string XParent_TBL {get; set;}
		public string XParent_OBJ {get; set;}
		public DateTime? XCreateTime {get; set;}
		public DateTime? XTime {get; set;}
		public string XOwner {get; set;}
		public int XReadPrvg {get; set;}
		public int XWritePrvg {get; set;}
		public int XCurrent {get; set;}
		public int XStatus {get; set;}
		public string PathEachChapter {get; set;}
		public string PathEachChapterName {get; set;}
		public string PathEachChapterContent {get; set;}
		public string PathEachChapterPictureFile {get; set;}
		public string PathEachChapterVideoFile {get; set;}
		/// <summary>
		/// Null until assigned and after a Copy with fChild false; each method that walks this list
		/// returns at once when it is null.
		/// </summary>
		public ObservableCollection<XACAcuPathEachSection> aAcuPathEachSection {get; set;}

		//　Ｃｏｎｓｔｒｕｃｔｏ
		public XACAcuPathEachChapter() {
			XSource_IDX = -1;
			XParent_IDX = -1;
			// Unlike the section constructor, which names the chapter table and object, the
			// chapter leaves both parent names as empty strings.
			XParent_TBL = "";
			XParent_OBJ = "";
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = "System";
			XReadPrvg = (int)Prvg.Guest;
			XWritePrvg = (int)Prvg.Master;
			XCurrent = (int)Current.Cur;
			XStatus = (int)Status.Ready;
		}

		//　Ｃｏｐｙ　Ｆｕｎｃｔｉｏｎｓ
		public static XACAcuPathEachChapter Copy(XACAcuPathEachChapter a, bool fIDX, bool fChild) {
			// The source a must be non-null, because its fields are read without a check.
			XACAcuPathEachChapter b = new XACAcuPathEachChapter();
			// With fIDX false the copy keeps IDX 0. Example: a chapter with IDX 12 and XSource_IDX
			// 4 is copied as IDX 0 and XSource_IDX 4.
			if (fIDX) b.IDX = a.IDX;
			b.XSource_IDX = a.XSource_IDX;
			b.XParent_IDX = a.XParent_IDX;
			b.XParent_TBL = a.XParent_TBL;
			b.XParent_OBJ = a.XParent_OBJ;
			b.XCreateTime = a.XCreateTime;
			b.XTime = a.XTime;
			b.XOwner = a.XOwner;
			b.XReadPrvg = a.XReadPrvg;
			b.XWritePrvg = a.XWritePrvg;
			b.XCurrent = a.XCurrent;
			b.XStatus = a.XStatus;
			b.PathEachChapter = a.PathEachChapter;
			b.PathEachChapterName = a.PathEachChapterName;
			b.PathEachChapterContent = a.PathEachChapterContent;
			b.PathEachChapterPictureFile = a.PathEachChapterPictureFile;
			b.PathEachChapterVideoFile = a.PathEachChapterVideoFile;
			// ｃｈｉｌｄ
			if (fChild) {
				// Sections are copied with the same fIDX and fChild, so one call with fChild true
				// rebuilds the chapter, its sections and their subsection lists.
				b.aAcuPathEachSection = XACAcuPathEachSection.Copy(a.aAcuPathEachSection, fIDX, fChild);
			}
			return(b);
		}
		public static ObservableCollection<XACAcuPathEachChapter> Copy(ObservableCollection<XACAcuPathEachChapter> aList, bool fIDX, bool fChild) {
			// A null list returns null rather than an empty list, and a null element in the list
			// throws inside the single Copy.
			if (aList == null) return(null);
			ObservableCollection<XACAcuPathEachChapter> a = new ObservableCollection<XACAcuPathEachChapter>();
			foreach(XACAcuPathEachChapter z in aList) {
				a.Add(Copy(z, fIDX, fChild));
			}
			return(a);
		}

		//　Ｃｈｅｃｋ　Ｆｕｎｃｔｉｏｎｓ
		public static void CheckData(string sFile, XACAcuPathEachChapter a, bool fChild) {
			// 「PathEachChapter ＝ (null」
			if (a.PathEachChapter == null) {
				// Reports only null, not empty strings, and keeps going after each failure, so one
				// chapter can print up to three lines. Media file names are never checked.
				Console.WriteLine("ERROR: {0} ACAcuPathEachChapter.PathEachChapter is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
					sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			// 「PathEachChapterName ＝ (null」
			if (a.PathEachChapterName == null) {
				Console.WriteLine("ERROR: {0} ACAcuPathEachChapter.PathEachChapterName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
					sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			// 「PathEachChapterContent ＝ (null」
			if (a.PathEachChapterContent == null) {
				Console.WriteLine("ERROR: {0} ACAcuPathEachChapter.PathEachChapterContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
					sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			// ｃｈｉｌｄ
			if (fChild) {
				// Only with fChild set; the sections are checked with the same flag, so the check
				// reaches their subsection lists as well.
				XACAcuPathEachSection.CheckData(sFile, a.aAcuPathEachSection, fChild);
			}
		}
		public static void CheckData(string sFile, ObservableCollection<XACAcuPathEachChapter> aList, bool fChild) {
			if (aList == null) return;
			foreach(XACAcuPathEachChapter a in aList) {
				CheckData(sFile, a, fChild);
			}
		}

		//　ＧｅｔＮａｍｅ
		public string GetName() {
			return(PathEachChapterName);
		}
		public string GetIdxName() {
			// Example: IDX 3, XParent_IDX -1, XSource_IDX -1 and name Intro give
			// "AcuPathEachChapter: 3: -1: -1: Intro".
			return("AcuPathEachChapter: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PathEachChapterName);
		}
		public string GetIdxParent() {
			// Has no name and no space after the label, for example "AcuPathEachChapter:3: -1:
			// -1".
			return("AcuPathEachChapter:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString());
		}
		public string GetHeaderStr() {
			// Leads with IDX and inserts the PathEachChapter text before the name, for example "3:
			// -1: -1: C1: Intro".
			return(IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PathEachChapter + ": " + PathEachChapterName);
		}
		
		//　ＲｅｓｅｔＩｄｘ　Ｆｕｎｃｔｉｏｎｓ
		public static void ResetIdx(XACAcuPathEachChapter a) {
			if (a == null) return;
			// Sets only this chapter's IDX, then resets all sections below it, each of which
			// resets its own subsection list.
			a.IDX = -1;
			// ｃｈｉｌｄ
			XACAcuPathEachSection.ResetIdxAll(a.aAcuPathEachSection);
		}
		public static void ResetIdxAll(ObservableCollection<XACAcuPathEachChapter> aList) {
			if (aList == null) return;
			foreach(XACAcuPathEachChapter a in aList) {
				ResetIdx(a);
			}
		}
	} // finish class
	#endregion

	#region Class XACAcuPathEachSection
	public class XACAcuPathEachSection : IBase {
		public int IDX {get; set;}
		public int XSource_IDX {get; set;}
		public int XParent_IDX {get; set;}
		public string XParent_TBL {get; set;}
		public string XParent_OBJ {get; set;}
		public DateTime? XCreateTime {get; set;}
		public DateTime? XTime {get; set;}
		public string XOwner {get; set;}
		public int XReadPrvg {get; set;}
		public int XWritePrvg {get; set;}
		public int XCurrent {get; set;}
		public int XStatus {get; set;}
		public string PathEachSection {get; set;}
		public string PathEachSectionName {get; set;}
		public string PathEachSectionContent {get; set;}
		public string PathEachSectionPictureFile {get; set;}
		public string PathEachSectionVideoFile {get; set;}
		/// <summary>
		/// Stays null until assigned and after a Copy with fChild false.
		/// </summary>
		public ObservableCollection<XACAcuPathEachSubSection> aAcuPathEachSubSection {get; set;}

		//　Ｃｏｎｓｔｒｕｃｔｏ
		public XACAcuPathEachSection() {
			XSource_IDX = -1;
			XParent_IDX = -1;
			// Names the chapter level as parent, which holds sections in aAcuPathEachSection;
			// XParent_IDX stays -1 until set.
			XParent_TBL = "AcuPathEachChapter";
			XParent_OBJ = "ACAcuPathEachChapter";
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = "System";
			XReadPrvg = (int)Prvg.Guest;
			XWritePrvg = (int)Prvg.Master;
			XCurrent = (int)Current.Cur;
			XStatus = (int)Status.Ready;
		}

		//　Ｃｏｐｙ　Ｆｕｎｃｔｉｏｎｓ
		public static XACAcuPathEachSection Copy(XACAcuPathEachSection a, bool fIDX, bool fChild) {
			XACAcuPathEachSection b = new XACAcuPathEachSection();
			// Follows the same IDX rule as the chapter copy: the copy gets IDX 0 when fIDX is
			// false, and every other field is copied.
			if (fIDX) b.IDX = a.IDX;
			b.XSource_IDX = a.XSource_IDX;
			b.XParent_IDX = a.XParent_IDX;
			b.XParent_TBL = a.XParent_TBL;
			b.XParent_OBJ = a.XParent_OBJ;
			b.XCreateTime = a.XCreateTime;
			b.XTime = a.XTime;
			b.XOwner = a.XOwner;
			b.XReadPrvg = a.XReadPrvg;
			b.XWritePrvg = a.XWritePrvg;
			b.XCurrent = a.XCurrent;
			b.XStatus = a.XStatus;
			b.PathEachSection = a.PathEachSection;
			b.PathEachSectionName = a.PathEachSectionName;
			b.PathEachSectionContent = a.PathEachSectionContent;
			b.PathEachSectionPictureFile = a.PathEachSectionPictureFile;
			b.PathEachSectionVideoFile = a.PathEachSectionVideoFile;
			// ｃｈｉｌｄ
			if (fChild) {
				// Hands the subsection list and both flags on; without fChild the copy's list
				// stays null.
				b.aAcuPathEachSubSection = XACAcuPathEachSubSection.Copy(a.aAcuPathEachSubSection, fIDX, fChild);
			}
			return(b);
		}
		public static ObservableCollection<XACAcuPathEachSection> Copy(ObservableCollection<XACAcuPathEachSection> aList, bool fIDX, bool fChild) {
			// A null list returns null, which the chapter copy then stores as its section list.
			if (aList == null) return(null);
			ObservableCollection<XACAcuPathEachSection> a = new ObservableCollection<XACAcuPathEachSection>();
			foreach(XACAcuPathEachSection z in aList) {
				a.Add(Copy(z, fIDX, fChild));
			}
			return(a);
		}

		//　Ｃｈｅｃｋ　Ｆｕｎｃｔｉｏｎｓ
		public static void CheckData(string sFile, XACAcuPathEachSection a, bool fChild) {
			// 「PathEachSection ＝ (null」
			if (a.PathEachSection == null) {
				// Follows the same null-only check as the chapter, logged to the console under the
				// given sFile.
				Console.WriteLine("ERROR: {0} ACAcuPathEachSection.PathEachSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
					sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			// 「PathEachSectionName ＝ (null」
			if (a.PathEachSectionName == null) {
				Console.WriteLine("ERROR: {0} ACAcuPathEachSection.PathEachSectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
					sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			// 「PathEachSectionContent ＝ (null」
			if (a.PathEachSectionContent == null) {
				Console.WriteLine("ERROR: {0} ACAcuPathEachSection.PathEachSectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
					sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			// ｃｈｉｌｄ
			if (fChild) {
				// Runs only when fChild is set, passing the subsection list with the same file
				// label and flag.
				XACAcuPathEachSubSection.CheckData(sFile, a.aAcuPathEachSubSection, fChild);
			}
		}
		public static void CheckData(string sFile, ObservableCollection<XACAcuPathEachSection> aList, bool fChild) {
			if (aList == null) return;
			foreach(XACAcuPathEachSection a in aList) {
				CheckData(sFile, a, fChild);
			}
		}

		//　ＧｅｔＮａｍｅ
		public string GetName() {
			return(PathEachSectionName);
		}
		public string GetIdxName() {
			return("AcuPathEachSection: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PathEachSectionName);
		}
		public string GetIdxParent() {
			return("AcuPathEachSection:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString());
		}
		public string GetHeaderStr() {
			// For example, "8: 3: -1: S2: Basics" for IDX 8 under chapter 3.
			return(IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PathEachSection + ": " + PathEachSectionName);
		}
		
		//　ＲｅｓｅｔＩｄｘ　Ｆｕｎｃｔｉｏｎｓ
		public static void ResetIdx(XACAcuPathEachSection a) {
			if (a == null) return;
			// IDX becomes -1 and the subsection list is then always reset, with no flag to stop
			// it.
			a.IDX = -1;
			// ｃｈｉｌｄ
			XACAcuPathEachSubSection.ResetIdxAll(a.aAcuPathEachSubSection);
		}
		public static void ResetIdxAll(ObservableCollection<XACAcuPathEachSection> aList) {
			if (aList == null) return;
			// Null entries in the list are skipped by ResetIdx's own null check.
			foreach(XACAcuPathEachSection a in aList) {
				ResetIdx(a);
			}
		}
	} // finish class
	#endregion
}
