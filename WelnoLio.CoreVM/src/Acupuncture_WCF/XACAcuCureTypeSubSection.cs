/*
 * Holds the third level of the chain, between sections and parts, with a parent link that defaults
 * to the section table and object names and a list of XACAcuCureTypePart. Its static Copy,
 * CheckData and ResetIdx methods work like those of the levels above: they handle this object's
 * fields and then call the same-named static on XACAcuCureTypePart for aAcuCureTypePart. Copy and
 * CheckData go down only when fChild is true, while ResetIdx always does. The section level calls
 * the list forms here for its own aAcuCureTypeSubSection.
 */
namespace Com.Torvilio.Acupuncture_WCF {
	using System;
	using System.Collections.ObjectModel;


	using WelnoLio.CoreVM;

	public class XACAcuCureTypeSubSection : WelnoLio.CoreVM.IBase {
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

		// AcuCureTypeSubSection;IDX;XParent_IDX;XParent_TBL;XParent_OBJ;XCreateTime;XTime;XOwner;XReadPrvg;XWritePrvg;XCurrent;XStatus;CureTypeSubSection;CureTypeSubSectionName;CureTypeSubSectionContent;CureTypeSubSectionPictureFile;CureTypeSubSectionVideoFile

		public string CureTypeSubSection { get; set; }
		public string CureTypeSubSectionName { get; set; }
		public string CureTypeSubSectionContent { get; set; }
		public string CureTypeSubSectionPictureFile { get; set; }
		public string CureTypeSubSectionVideoFile { get; set; }

		// AcuCureTypeSubSection;AcuCureTypePart
		public ObservableCollection<XACAcuCureTypePart> aAcuCureTypePart { get; set; }

        /// <summary>
        /// The part list starts null. IDX starts at 0, and both index links start at -1.
        /// </summary>
        public XACAcuCureTypeSubSection() {
			XSource_IDX = -1;
			XParent_IDX = -1;
            // Default parent names tie a new subsection to the section level; XParent_IDX must be
            // set separately to point at a real row.
            XParent_TBL = "AcuCureTypeSection";
            XParent_OBJ = "ACAcuCureTypeSection";
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = "System";
			XReadPrvg = (int)Prvg.Guest;
			XWritePrvg = (int)Prvg.Master;
			XCurrent = (int)Current.Cur;
			XStatus = (int)Status.Ready;
        }

        /// <summary>
        /// a must not be null. Every field except IDX is copied, and IDX is copied only when fIDX
        /// is true, otherwise it stays 0.
        /// </summary>
        public static XACAcuCureTypeSubSection Copy(XACAcuCureTypeSubSection a, bool fIDX, bool fChild) {
            XACAcuCureTypeSubSection b = new XACAcuCureTypeSubSection();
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

	        b.CureTypeSubSection = a.CureTypeSubSection;
	        b.CureTypeSubSectionName = a.CureTypeSubSectionName;
	        b.CureTypeSubSectionContent = a.CureTypeSubSectionContent;
	        b.CureTypeSubSectionPictureFile = a.CureTypeSubSectionPictureFile;
	        b.CureTypeSubSectionVideoFile = a.CureTypeSubSectionVideoFile;

            // When fChild is true, the part list comes from XACAcuCureTypePart.Copy with the same
            // flags. When fChild is false, b's list stays null rather than referring to a's list.
            if (fChild) {
            b.aAcuCureTypePart = XACAcuCureTypePart.Copy(a.aAcuCureTypePart, fIDX, fChild);
            }
            return b;
        }

        /// <summary>
        /// The section level calls this for its subsections. A null list gives null, and elements
        /// are copied in order into a new collection.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubSection> Copy(ObservableCollection<XACAcuCureTypeSubSection> aList, bool fIDX, bool fChild) {
            if (aList == null) return null;
            ObservableCollection<XACAcuCureTypeSubSection> a = new ObservableCollection<XACAcuCureTypeSubSection>();
            foreach (XACAcuCureTypeSubSection e in aList) {
                a.Add(Copy(e, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Prints one "ERROR:" line for each null value among the subsection number, name and
        /// content, with sFile and the index fields. Nothing is thrown, so all three tests always
        /// run. A null a throws.
        /// </summary>
        public static void CheckData(string sFile, XACAcuCureTypeSubSection a, bool fChild) {
	        if (a.CureTypeSubSection == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureTypeSubSection.CureTypeSubSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
	        if (a.CureTypeSubSectionName == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureTypeSubSection.CureTypeSubSectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
	        if (a.CureTypeSubSectionContent == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureTypeSubSection.CureTypeSubSectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
            // Parts are checked only when fChild is true, so a shallow check stops at this level.
            if (fChild) {
                XACAcuCureTypePart.CheckData(sFile, a.aAcuCureTypePart, fChild);
            }
        }

        /// <summary>
        /// A null list returns at once, and each element is checked in order.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XACAcuCureTypeSubSection> aList, bool fChild) {
            if (aList == null) return;
            foreach (XACAcuCureTypeSubSection e in aList) {
                CheckData(sFile, e, fChild);
            }
        }

		#region INTERFACE
		public string GetName() {
			return CureTypeSubSectionName;
		}

        public string GetIdxName() {
            return "AcuCureTypeSubSection: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CureTypeSubSectionName;
        }

        /// <summary>
        /// This gives only the type tag and the three index values, with no space after the first
        /// colon, for example "AcuCureTypeSubSection:9: 7: -1".
        /// </summary>
        public string GetIdxParent() {
        	return "AcuCureTypeSubSection:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        /// <summary>
        /// For IDX 9, XParent_IDX 7, XSource_IDX -1, number "1" and name "Side", this gives "9: 7:
        /// -1: 1: Side".
        /// </summary>
        public string GetHeaderStr() {
        	return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CureTypeSubSection + ": " + CureTypeSubSectionName;
        }

        /// <summary>
        /// A null a is ignored. Otherwise IDX becomes -1 before the part list is handed to
        /// XACAcuCureTypePart.ResetIdxAll.
        /// </summary>
        public static void ResetIdx(XACAcuCureTypeSubSection a) {
            if (a == null) return;
            a.IDX = -1;
            // This runs whether or not the part list was filled by Copy; the null-list handling is
            // left to XACAcuCureTypePart.ResetIdxAll.
            XACAcuCureTypePart.ResetIdxAll(a.aAcuCureTypePart);
        }

        /// <summary>
        /// A null list is skipped, and each subsection is reset along with its parts.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XACAcuCureTypeSubSection> aList) {
            if (aList == null) return;
            foreach (XACAcuCureTypeSubSection e in aList) {
                ResetIdx(e);
            }
        }
        #endregion INTERFACE

	}
}
