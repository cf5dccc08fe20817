/*
 * Holds the top record of a four-level chain (chapter, section, subsection, part), with the same
 * bookkeeping fields and five text fields plus a list of sections. Copy, CheckData and ResetIdx
 * work on this object and then call the matching static method on XACAcuCureTypeSection for its
 * aAcuCureTypeSection list, which passes the same call down each level in turn. The fChild flag
 * decides whether Copy and CheckData go down the chain, but ResetIdx always does. Display methods
 * format the index fields and the name.
 */
namespace Com.Torvilio.Acupuncture_WCF {
	using System;
	using System.Collections.ObjectModel;


	using WelnoLio.CoreVM;

	public class XACAcuCureTypeChapter : WelnoLio.CoreVM.IBase {
		public int IDX { get; set; }
		public int XSource_IDX { get; set; }
		public int XParent_IDX { get; set; }
		public string XParent_TBL { get; set; }
		public string XParent_OBJ { get; set; }
		public DateTime? XCreateTime { get; set; }
		public DateTime? XTime { get; set; }
		public string XOwner { get; set; }
		public int XReadPrvg { get; set; }
		public int XWritePrvg { get; set; }
		public int XCurrent { get; set; }
		public int XStatus { get; set; }

		// AcuCureTypeChapter;IDX;XParent_IDX;XParent_TBL;XParent_OBJ;XCreateTime;XTime;XOwner;XReadPrvg;XWritePrvg;XCurrent;XStatus;CureTypeChapter;CureTypeChapterName;CureTypeChapterContent;CureTypeChapterPictureFile;CureTypeChapterVideoFile

		public string CureTypeChapter { get; set; }
		public string CureTypeChapterName { get; set; }
		public string CureTypeChapterContent { get; set; }
		public string CureTypeChapterPictureFile { get; set; }
		public string CureTypeChapterVideoFile { get; set; }

		// AcuCureTypeChapter;AcuCureTypeSection
		public ObservableCollection<XACAcuCureTypeSection> aAcuCureTypeSection { get; set; }

        /// <summary>
        /// The child list is not created here, so aAcuCureTypeSection starts as null.
        /// </summary>
        public XACAcuCureTypeChapter() {
			XSource_IDX = -1;
			XParent_IDX = -1;
            // Empty parent strings, where the lower levels name their parent table and object,
            // mark a chapter as having no parent.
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

        /// <summary>
        /// a must not be null. The flags are passed unchanged to every level below, so one call
        /// decides both IDX copying and deep copying for the whole subtree.
        /// </summary>
        public static XACAcuCureTypeChapter Copy(XACAcuCureTypeChapter a, bool fIDX, bool fChild) {
            XACAcuCureTypeChapter b = new XACAcuCureTypeChapter();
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

	        b.CureTypeChapter = a.CureTypeChapter;
	        b.CureTypeChapterName = a.CureTypeChapterName;
	        b.CureTypeChapterContent = a.CureTypeChapterContent;
	        b.CureTypeChapterPictureFile = a.CureTypeChapterPictureFile;
	        b.CureTypeChapterVideoFile = a.CureTypeChapterVideoFile;

            // With fChild false, the copy keeps the null list from its constructor rather than
            // sharing a's list. With fChild true, a null child list also gives null, because
            // XACAcuCureTypeSection.Copy returns null for a null list.
            if (fChild) {
            b.aAcuCureTypeSection = XACAcuCureTypeSection.Copy(a.aAcuCureTypeSection, fIDX, fChild);
            }
            return b;
        }

        /// <summary>
        /// A null list returns null. Elements are copied in order into a new collection.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeChapter> Copy(ObservableCollection<XACAcuCureTypeChapter> aList, bool fIDX, bool fChild) {
            if (aList == null) return null;
            ObservableCollection<XACAcuCureTypeChapter> a = new ObservableCollection<XACAcuCureTypeChapter>();
            foreach (XACAcuCureTypeChapter e in aList) {
                a.Add(Copy(e, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Only the chapter number, name and content are checked; the picture and video fields are
        /// not. Each null field prints its own line, and the check then continues.
        /// </summary>
        public static void CheckData(string sFile, XACAcuCureTypeChapter a, bool fChild) {
	        if (a.CureTypeChapter == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureTypeChapter.CureTypeChapter is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
	        if (a.CureTypeChapterName == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureTypeChapter.CureTypeChapterName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
	        if (a.CureTypeChapterContent == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureTypeChapter.CureTypeChapterContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
            // Child sections are checked only when fChild is true, and a null section list is
            // skipped by the list form of XACAcuCureTypeSection.CheckData.
            if (fChild) {
                XACAcuCureTypeSection.CheckData(sFile, a.aAcuCureTypeSection, fChild);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XACAcuCureTypeChapter> aList, bool fChild) {
            if (aList == null) return;
            foreach (XACAcuCureTypeChapter e in aList) {
                CheckData(sFile, e, fChild);
            }
        }

		#region INTERFACE
		public string GetName() {
			return CureTypeChapterName;
		}

        /// <summary>
        /// For IDX 1, XParent_IDX -1, XSource_IDX -1 and name "Head", this gives
        /// "AcuCureTypeChapter: 1: -1: -1: Head".
        /// </summary>
        public string GetIdxName() {
            return "AcuCureTypeChapter: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CureTypeChapterName;
        }

        /// <summary>
        /// This has no space after the first colon and no name, unlike GetIdxName.
        /// </summary>
        public string GetIdxParent() {
        	return "AcuCureTypeChapter:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        public string GetHeaderStr() {
        	return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CureTypeChapter + ": " + CureTypeChapterName;
        }

        /// <summary>
        /// A null a is ignored. A non-null chapter has its own IDX set to -1, and then every
        /// section below it is reset, whatever fChild-style choice was made when it was copied.
        /// </summary>
        public static void ResetIdx(XACAcuCureTypeChapter a) {
            if (a == null) return;
            a.IDX = -1;
            // Reaching the levels below depends on XACAcuCureTypeSection.ResetIdx, which resets
            // each section's own subsection list in turn.
            XACAcuCureTypeSection.ResetIdxAll(a.aAcuCureTypeSection);
        }

        /// <summary>
        /// A null list is skipped, and each element is reset along with all of its children.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XACAcuCureTypeChapter> aList) {
            if (aList == null) return;
            foreach (XACAcuCureTypeChapter e in aList) {
                ResetIdx(e);
            }
        }
        #endregion INTERFACE

	}
}
