/*
 * Holds the second level of the chain, with a parent link that defaults to the chapter table and
 * object names and a list of subsections. The same bookkeeping fields and five text fields as the
 * other levels are copied, checked and reset here. Copy and CheckData pass the same fIDX and
 * fChild flags on to XACAcuCureTypeSubSection for aAcuCureTypeSubSection, and ResetIdx always
 * passes the reset down. The chapter level calls these list methods for its own
 * aAcuCureTypeSection.
 */
namespace Com.Torvilio.Acupuncture_WCF {
	using System;
	using System.Collections.ObjectModel;


	using WelnoLio.CoreVM;

	public class XACAcuCureTypeSection : WelnoLio.CoreVM.IBase {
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

		// AcuCureTypeSection;IDX;XParent_IDX;XParent_TBL;XParent_OBJ;XCreateTime;XTime;XOwner;XReadPrvg;XWritePrvg;XCurrent;XStatus;CureTypeSection;CureTypeSectionName;CureTypeSectionContent;CureTypeSectionPictureFile;CureTypeSectionVideoFile

		public string CureTypeSection { get; set; }
		public string CureTypeSectionName { get; set; }
		public string CureTypeSectionContent { get; set; }
		public string CureTypeSectionPictureFile { get; set; }
		public string CureTypeSectionVideoFile { get; set; }

		// AcuCureTypeSection;AcuCureTypeSubSection
		public ObservableCollection<XACAcuCureTypeSubSection> aAcuCureTypeSubSection { get; set; }

        /// <summary>
        /// The subsection list is left null. IDX is left at 0, while both index links start at -1.
        /// </summary>
        public XACAcuCureTypeSection() {
			XSource_IDX = -1;
			XParent_IDX = -1;
            // Default parent names tie a new section to the chapter level; a caller must still set
            // XParent_IDX, which stays -1 otherwise.
            XParent_TBL = "AcuCureTypeChapter";
            XParent_OBJ = "ACAcuCureTypeChapter";
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = "System";
			XReadPrvg = (int)Prvg.Guest;
			XWritePrvg = (int)Prvg.Master;
			XCurrent = (int)Current.Cur;
			XStatus = (int)Status.Ready;
        }

        /// <summary>
        /// a must not be null. The field copies are shallow: each string reference is shared with
        /// a.
        /// </summary>
        public static XACAcuCureTypeSection Copy(XACAcuCureTypeSection a, bool fIDX, bool fChild) {
            XACAcuCureTypeSection b = new XACAcuCureTypeSection();
            // For example, with fIDX false a section whose IDX is 40 is copied with IDX 0, not 40
            // and not -1.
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

	        b.CureTypeSection = a.CureTypeSection;
	        b.CureTypeSectionName = a.CureTypeSectionName;
	        b.CureTypeSectionContent = a.CureTypeSectionContent;
	        b.CureTypeSectionPictureFile = a.CureTypeSectionPictureFile;
	        b.CureTypeSectionVideoFile = a.CureTypeSectionVideoFile;

            // The subsection list is copied only when fChild is true; otherwise b's list stays
            // null. A null source list comes back as null from XACAcuCureTypeSubSection.Copy.
            if (fChild) {
            b.aAcuCureTypeSubSection = XACAcuCureTypeSubSection.Copy(a.aAcuCureTypeSubSection, fIDX, fChild);
            }
            return b;
        }

        /// <summary>
        /// This is the entry point that XACAcuCureTypeChapter.Copy uses for its sections. A null
        /// list gives null, and order is kept.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSection> Copy(ObservableCollection<XACAcuCureTypeSection> aList, bool fIDX, bool fChild) {
            if (aList == null) return null;
            ObservableCollection<XACAcuCureTypeSection> a = new ObservableCollection<XACAcuCureTypeSection>();
            foreach (XACAcuCureTypeSection e in aList) {
                a.Add(Copy(e, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// The section number, name and content are each tested, and each null value gives one
        /// console line. Picture and video file names are not tested.
        /// </summary>
        public static void CheckData(string sFile, XACAcuCureTypeSection a, bool fChild) {
	        if (a.CureTypeSection == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureTypeSection.CureTypeSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
	        if (a.CureTypeSectionName == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureTypeSection.CureTypeSectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
	        if (a.CureTypeSectionContent == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureTypeSection.CureTypeSectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
            // Subsections are checked only when fChild is true, using the same sFile so that every
            // message names the same source.
            if (fChild) {
                XACAcuCureTypeSubSection.CheckData(sFile, a.aAcuCureTypeSubSection, fChild);
            }
        }

        /// <summary>
        /// This is the form the chapter level calls. A null list is skipped, and each element is
        /// checked.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XACAcuCureTypeSection> aList, bool fChild) {
            if (aList == null) return;
            foreach (XACAcuCureTypeSection e in aList) {
                CheckData(sFile, e, fChild);
            }
        }

		#region INTERFACE
		public string GetName() {
			return CureTypeSectionName;
		}

        /// <summary>
        /// For IDX 7, XParent_IDX 1, XSource_IDX -1 and name "Upper", this gives
        /// "AcuCureTypeSection: 7: 1: -1: Upper".
        /// </summary>
        public string GetIdxName() {
            return "AcuCureTypeSection: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CureTypeSectionName;
        }

        public string GetIdxParent() {
        	return "AcuCureTypeSection:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        /// <summary>
        /// The section number comes before the name, for example "7: 1: -1: 2: Upper".
        /// </summary>
        public string GetHeaderStr() {
        	return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CureTypeSection + ": " + CureTypeSectionName;
        }

        /// <summary>
        /// A null a is ignored. Otherwise IDX becomes -1 and the subsections below are reset as
        /// well.
        /// </summary>
        public static void ResetIdx(XACAcuCureTypeSection a) {
            if (a == null) return;
            a.IDX = -1;
            // The reset goes down through XACAcuCureTypeSubSection.ResetIdx, which resets each
            // subsection and then its part list.
            XACAcuCureTypeSubSection.ResetIdxAll(a.aAcuCureTypeSubSection);
        }

        /// <summary>
        /// A null list is skipped, and each section is reset together with its subtree.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XACAcuCureTypeSection> aList) {
            if (aList == null) return;
            foreach (XACAcuCureTypeSection e in aList) {
                ResetIdx(e);
            }
        }
        #endregion INTERFACE

	}
}
