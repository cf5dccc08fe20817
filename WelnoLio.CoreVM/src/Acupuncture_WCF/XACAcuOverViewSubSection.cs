/*
 * Models two levels of an overview content tree: a subsection that owns an observable collection
 * of parts. Each level carries the same bookkeeping fields: its own, parent and source indexes,
 * two timestamps, an owner, privilege, current and status codes, and text and media-file strings.
 * Each level's static methods come in pairs, a single-item method and a list method that loops
 * over it, and the subsection versions pass down into the part versions. Copy builds new objects,
 * optionally keeping IDX and optionally cloning the part list; CheckData prints console errors for
 * null text; ResetIdx sets IDX to -1 through a whole subtree.
 */
#region Using directives
using System;
using System.Collections.ObjectModel;

using WelnoLio.CoreVM;
#endregion

namespace Com.Torvilio.Acupuncture_WCF {
	#region Class XACAcuOverViewSubSection
	public class XACAcuOverViewSubSection : IBase {
		/// <summary>
		/// The constructor leaves IDX at the int default 0, ResetIdx sets it to -1, and Copy
		/// carries it over only when fIDX is true.
		/// </summary>
		public int IDX {get; set;}
		public int XSource_IDX {get; set;}
		/// <summary>
		/// Starts at -1 and is copied even when fIDX is false, so a copy still points at the same
		/// parent index.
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
		public string OverViewSubSection {get; set;}
		public string OverViewSubSectionName {get; set;}
		public string OverViewSubSectionContent {get; set;}
		public string OverViewSubSectionPictureFile {get; set;}
		public string OverViewSubSectionVideoFile {get; set;}
		/// <summary>
		/// Null after construction and after a Copy with fChild false; the list overloads of
		/// CheckData and ResetIdx return at once on null, so neither call fails on a subsection
		/// without parts.
		/// </summary>
		public ObservableCollection<XACAcuOverViewPart> aAcuOverViewPart {get; set;}

		//　Ｃｏｎｓｔｒｕｃｔｏ
		public XACAcuOverViewSubSection() {
			XSource_IDX = -1;
			XParent_IDX = -1;
			XParent_TBL = "AcuOverViewSection";
			XParent_OBJ = "ACAcuOverViewSection";
			// XCreateTime and XTime come from two separate DateTime.Now reads, so the two values
			// can differ slightly.
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = "System";
			XReadPrvg = (int)Prvg.Guest;
			XWritePrvg = (int)Prvg.Master;
			XCurrent = (int)Current.Cur;
			XStatus = (int)Status.Ready;
		}

		//　Ｃｏｐｙ　Ｆｕｎｃｔｉｏｎｓ
		public static XACAcuOverViewSubSection Copy(XACAcuOverViewSubSection a, bool fIDX, bool fChild) {
			// The source a must not be null, because its fields are read without a check. All
			// fields other than IDX and the part list are copied unconditionally.
			XACAcuOverViewSubSection b = new XACAcuOverViewSubSection();
			// Example: a source with IDX 7 and XParent_IDX 3, copied with fIDX false, gives a copy
			// with IDX 0 and XParent_IDX 3.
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
			b.OverViewSubSection = a.OverViewSubSection;
			b.OverViewSubSectionName = a.OverViewSubSectionName;
			b.OverViewSubSectionContent = a.OverViewSubSectionContent;
			b.OverViewSubSectionPictureFile = a.OverViewSubSectionPictureFile;
			b.OverViewSubSectionVideoFile = a.OverViewSubSectionVideoFile;
			// ｃｈｉｌｄ
			if (fChild) {
				// Clones the parts with the same flags, so the new list is not shared with a, and
				// a null source list stays null. With fChild false the copy's part list is null.
				b.aAcuOverViewPart = XACAcuOverViewPart.Copy(a.aAcuOverViewPart, fIDX, fChild);
			}
			return(b);
		}
		public static ObservableCollection<XACAcuOverViewSubSection> Copy(ObservableCollection<XACAcuOverViewSubSection> aList, bool fIDX, bool fChild) {
			// A null list yields null, not an empty collection. Each element goes through the
			// single Copy, so a null element throws.
			if (aList == null) return(null);
			ObservableCollection<XACAcuOverViewSubSection> a = new ObservableCollection<XACAcuOverViewSubSection>();
			foreach(XACAcuOverViewSubSection z in aList) {
				a.Add(Copy(z, fIDX, fChild));
			}
			return(a);
		}

		//　Ｃｈｅｃｋ　Ｆｕｎｃｔｉｏｎｓ
		public static void CheckData(string sFile, XACAcuOverViewSubSection a, bool fChild) {
			// 「OverViewSubSection ＝ (null」
			if (a.OverViewSubSection == null) {
				// Only null is reported, so an empty string passes. Each failed check prints one
				// line and the method carries on without throwing. The picture and video file
				// fields are not checked.
				Console.WriteLine("ERROR: {0} ACAcuOverViewSubSection.OverViewSubSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
					sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			// 「OverViewSubSectionName ＝ (null」
			if (a.OverViewSubSectionName == null) {
				Console.WriteLine("ERROR: {0} ACAcuOverViewSubSection.OverViewSubSectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
					sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			// 「OverViewSubSectionContent ＝ (null」
			if (a.OverViewSubSectionContent == null) {
				Console.WriteLine("ERROR: {0} ACAcuOverViewSubSection.OverViewSubSectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
					sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			// ｃｈｉｌｄ
			if (fChild) {
				// Descends only when fChild is set. The parts are checked with the same file
				// label, so their errors appear under the same sFile.
				XACAcuOverViewPart.CheckData(sFile, a.aAcuOverViewPart, fChild);
			}
		}
		public static void CheckData(string sFile, ObservableCollection<XACAcuOverViewSubSection> aList, bool fChild) {
			if (aList == null) return;
			foreach(XACAcuOverViewSubSection a in aList) {
				CheckData(sFile, a, fChild);
			}
		}

		//　ＧｅｔＮａｍｅ
		public string GetName() {
			return(OverViewSubSectionName);
		}
		public string GetIdxName() {
			// Example: IDX 5, XParent_IDX 2, XSource_IDX -1 and name Alpha give
			// "AcuOverViewSubSection: 5: 2: -1: Alpha". A null name leaves the string ending in ":
			// ".
			return("AcuOverViewSubSection: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + OverViewSubSectionName);
		}
		public string GetIdxParent() {
			// Has the same indexes without the name and no space after the label, for example
			// "AcuOverViewSubSection:5: 2: -1".
			return("AcuOverViewSubSection:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString());
		}
		public string GetHeaderStr() {
			// Starts with IDX and puts the OverViewSubSection text before the name, for example
			// "5: 2: -1: S1: Alpha".
			return(IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + OverViewSubSection + ": " + OverViewSubSectionName);
		}
		
		//　ＲｅｓｅｔＩｄｘ　Ｆｕｎｃｔｉｏｎｓ
		public static void ResetIdx(XACAcuOverViewSubSection a) {
			if (a == null) return;
			// Only IDX changes; the parent and source indexes keep their values. Unlike Copy and
			// CheckData, the parts are always reset, with no flag.
			a.IDX = -1;
			// ｃｈｉｌｄ
			XACAcuOverViewPart.ResetIdxAll(a.aAcuOverViewPart);
		}
		public static void ResetIdxAll(ObservableCollection<XACAcuOverViewSubSection> aList) {
			if (aList == null) return;
			foreach(XACAcuOverViewSubSection a in aList) {
				ResetIdx(a);
			}
		}
	} // 終了　ｃｌａｓｓ　「XACAcuOverViewSubSection」
	#endregion

	#region Class XACAcuOverViewPart
	public class XACAcuOverViewPart : IBase {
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
		public string OverViewPartTag {get; set;}
		public string OverViewPartName {get; set;}
		public string OverViewPartContent {get; set;}
		public string OverViewPartPictureFile {get; set;}
		public string OverViewPartVideoFile {get; set;}

		//　Ｃｏｎｓｔｒｕｃｔｏ
		public XACAcuOverViewPart() {
			XSource_IDX = -1;
			XParent_IDX = -1;
			// The parent names refer to the subsection level, which holds parts in
			// aAcuOverViewPart; XParent_IDX still has to be set by the caller.
			XParent_TBL = "AcuOverViewSubSection";
			XParent_OBJ = "ACAcuOverViewSubSection";
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = "System";
			XReadPrvg = (int)Prvg.Guest;
			XWritePrvg = (int)Prvg.Master;
			XCurrent = (int)Current.Cur;
			XStatus = (int)Status.Ready;
		}

		//　Ｃｏｐｙ　Ｆｕｎｃｔｉｏｎｓ
		public static XACAcuOverViewPart Copy(XACAcuOverViewPart a, bool fIDX, bool fChild) {
			XACAcuOverViewPart b = new XACAcuOverViewPart();
			// Follows the same IDX rule as the subsection copy. A part has no child list, so the
			// copy ends after its own fields.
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
			b.OverViewPartTag = a.OverViewPartTag;
			b.OverViewPartName = a.OverViewPartName;
			b.OverViewPartContent = a.OverViewPartContent;
			b.OverViewPartPictureFile = a.OverViewPartPictureFile;
			b.OverViewPartVideoFile = a.OverViewPartVideoFile;
			return(b);
		}
		public static ObservableCollection<XACAcuOverViewPart> Copy(ObservableCollection<XACAcuOverViewPart> aList, bool fIDX, bool fChild) {
			// This null result is what the subsection copy stores when its source has no parts.
			if (aList == null) return(null);
			ObservableCollection<XACAcuOverViewPart> a = new ObservableCollection<XACAcuOverViewPart>();
			foreach(XACAcuOverViewPart z in aList) {
				a.Add(Copy(z, fIDX, fChild));
			}
			return(a);
		}

		//　Ｃｈｅｃｋ　Ｆｕｎｃｔｉｏｎｓ
		public static void CheckData(string sFile, XACAcuOverViewPart a, bool fChild) {
			// 「OverViewPartTag ＝ (null」
			if (a.OverViewPartTag == null) {
				// Follows the same null-only rule as the subsection check. There is no child level
				// below these three fields.
				Console.WriteLine("ERROR: {0} ACAcuOverViewPart.OverViewPartTag is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
					sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			// 「OverViewPartName ＝ (null」
			if (a.OverViewPartName == null) {
				Console.WriteLine("ERROR: {0} ACAcuOverViewPart.OverViewPartName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
					sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			// 「OverViewPartContent ＝ (null」
			if (a.OverViewPartContent == null) {
				Console.WriteLine("ERROR: {0} ACAcuOverViewPart.OverViewPartContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
					sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
		}
		public static void CheckData(string sFile, ObservableCollection<XACAcuOverViewPart> aList, bool fChild) {
			if (aList == null) return;
			foreach(XACAcuOverViewPart a in aList) {
				CheckData(sFile, a, fChild);
			}
		}

		//　ＧｅｔＮａｍｅ
		public string GetName() {
			return(OverViewPartName);
		}
		public string GetIdxName() {
			return("AcuOverViewPart: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + OverViewPartName);
		}
		public string GetIdxParent() {
			return("AcuOverViewPart:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString());
		}
		public string GetHeaderStr() {
			return(IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + OverViewPartTag + ": " + OverViewPartName);
		}
		
		//　ＲｅｓｅｔＩｄｘ　Ｆｕｎｃｔｉｏｎｓ
		public static void ResetIdx(XACAcuOverViewPart a) {
			if (a == null) return;
			// Only IDX is changed, because nothing sits below a part.
			a.IDX = -1;
		}
		public static void ResetIdxAll(ObservableCollection<XACAcuOverViewPart> aList) {
			if (aList == null) return;
			foreach(XACAcuOverViewPart a in aList) {
				ResetIdx(a);
			}
		}
	} // 終了　ｃｌａｓｓ　「XACAcuOverViewPart」
	#endregion
}
