/*
 * Defines one record type that carries bookkeeping fields (row index, source and parent links,
 * owner, read and write privileges, current flag, status) alongside nine text fields, and has no
 * child collection of its own. Static Copy methods build fresh instances field by field, either
 * one object or a whole ObservableCollection. Static CheckData methods print a console line for
 * each required text field that is null. The interface methods build display strings from the
 * index fields and the name. ResetIdx and ResetIdxAll set IDX back to -1.
 */
namespace Com.Torvilio.Acupuncture_WCF {
	using System;
	using System.Collections.ObjectModel;


	using WelnoLio.CoreVM;

	public class XACAcuCureEachPart : WelnoLio.CoreVM.IBase {
		/// <summary>
		/// The constructor does not set IDX, so a new instance holds 0 here, not -1; -1 appears
		/// only after ResetIdx.
		/// </summary>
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

		// AcuCureEachPart;IDX;XParent_IDX;XParent_TBL;XParent_OBJ;XCreateTime;XTime;XOwner;XReadPrvg;XWritePrvg;XCurrent;XStatus;CureEachPartSeq;CureEachPartName;CureEachPartContent;CureEachEffective;CureEachDiagnosis;CureEachPrescription;CureEachPresTheory;CureEachPartPictureFile;CureEachPartVideoFile

		public string CureEachPartSeq { get; set; }
		public string CureEachPartName { get; set; }
		public string CureEachPartContent { get; set; }
		public string CureEachEffective { get; set; }
		public string CureEachDiagnosis { get; set; }
		public string CureEachPrescription { get; set; }
		public string CureEachPresTheory { get; set; }
		public string CureEachPartPictureFile { get; set; }
		public string CureEachPartVideoFile { get; set; }

        /// <summary>
        /// Defaults point the parent link at the strings "AcuCureEachSubSection" and
        /// "ACAcuCureEachSubSection", with both index links at -1 until a caller sets them.
        /// </summary>
        public XACAcuCureEachPart() {
			XSource_IDX = -1;
			XParent_IDX = -1;
            XParent_TBL = "AcuCureEachSubSection";
            XParent_OBJ = "ACAcuCureEachSubSection";
			// DateTime.Now is read twice, so XCreateTime and XTime can differ by a few ticks on
			// the same new object.
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = "System";
			XReadPrvg = (int)Prvg.Guest;
			XWritePrvg = (int)Prvg.Master;
			XCurrent = (int)Current.Cur;
			XStatus = (int)Status.Ready;
        }

        /// <summary>
        /// a must not be null, because its fields are read with no check. The strings are shared
        /// with a rather than duplicated, which causes no aliasing because .NET strings cannot be
        /// changed.
        /// </summary>
        public static XACAcuCureEachPart Copy(XACAcuCureEachPart a, bool fIDX, bool fChild) {
            XACAcuCureEachPart b = new XACAcuCureEachPart();
            // When fIDX is false, b keeps the IDX of 0 that its constructor left. For example,
            // copying an object with IDX 12 gives IDX 12 with fIDX true and 0 with fIDX false.
            if (fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XParent_TBL = a.XParent_TBL;
            b.XParent_OBJ = a.XParent_OBJ;
            // These assignments replace the DateTime.Now values from b's constructor, so the copy
            // keeps a's timestamps.
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;

	        b.CureEachPartSeq = a.CureEachPartSeq;
	        b.CureEachPartName = a.CureEachPartName;
	        b.CureEachPartContent = a.CureEachPartContent;
	        b.CureEachEffective = a.CureEachEffective;
	        b.CureEachDiagnosis = a.CureEachDiagnosis;
	        b.CureEachPrescription = a.CureEachPrescription;
	        b.CureEachPresTheory = a.CureEachPresTheory;
	        b.CureEachPartPictureFile = a.CureEachPartPictureFile;
	        b.CureEachPartVideoFile = a.CureEachPartVideoFile;

            return b;
        }

        /// <summary>
        /// A null list gives null rather than an empty list. Otherwise the result holds new objects
        /// in the same order as aList, and a null element in aList throws inside the single-object
        /// Copy.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachPart> Copy(ObservableCollection<XACAcuCureEachPart> aList, bool fIDX, bool fChild) {
            if (aList == null) return null;
            ObservableCollection<XACAcuCureEachPart> a = new ObservableCollection<XACAcuCureEachPart>();
            foreach (XACAcuCureEachPart e in aList) {
                a.Add(Copy(e, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Reports problems without stopping: each null field prints its own "ERROR:" line, naming
        /// sFile, IDX, XParent_IDX and XParent_OBJ. The picture and video file fields are not
        /// checked, so they may be null without a message. A null a throws.
        /// </summary>
        public static void CheckData(string sFile, XACAcuCureEachPart a, bool fChild) {
	        if (a.CureEachPartSeq == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureEachPart.CureEachPartSeq is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
	        if (a.CureEachPartName == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureEachPart.CureEachPartName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
	        if (a.CureEachPartContent == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureEachPart.CureEachPartContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
	        if (a.CureEachEffective == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureEachPart.CureEachEffective is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
	        if (a.CureEachDiagnosis == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureEachPart.CureEachDiagnosis is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
	        if (a.CureEachPrescription == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureEachPart.CureEachPrescription is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
	        if (a.CureEachPresTheory == null) {
	            Console.WriteLine("ERROR: {0} ACAcuCureEachPart.CureEachPresTheory is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
	        }
        }

        /// <summary>
        /// A null list is skipped silently, and each element is checked in order.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XACAcuCureEachPart> aList, bool fChild) {
            if (aList == null) return;
            foreach (XACAcuCureEachPart e in aList) {
                CheckData(sFile, e, fChild);
            }
        }

		#region INTERFACE
		public string GetName() {
			return CureEachPartName;
		}

        /// <summary>
        /// For IDX 5, XParent_IDX 2, XSource_IDX -1 and name "Neck", this gives "AcuCureEachPart:
        /// 5: 2: -1: Neck". A null name adds nothing, because string concatenation treats null as
        /// empty.
        /// </summary>
        public string GetIdxName() {
            return "AcuCureEachPart: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CureEachPartName;
        }

        /// <summary>
        /// Unlike GetIdxName, this puts no space after the first colon and omits the name, for
        /// example "AcuCureEachPart:5: 2: -1".
        /// </summary>
        public string GetIdxParent() {
        	return "AcuCureEachPart:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        /// <summary>
        /// Puts CureEachPartSeq before the name, for example "5: 2: -1: 03: Neck".
        /// </summary>
        public string GetHeaderStr() {
        	return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CureEachPartSeq + ": " + CureEachPartName;
        }

        /// <summary>
        /// -1 is the reset marker, which differs from the 0 a freshly constructed object holds.
        /// </summary>
        public static void ResetIdx(XACAcuCureEachPart a) {
            if (a == null) return;
            a.IDX = -1;
        }

        public static void ResetIdxAll(ObservableCollection<XACAcuCureEachPart> aList) {
            if (aList == null) return;
            foreach (XACAcuCureEachPart e in aList) {
                ResetIdx(e);
            }
        }
        #endregion INTERFACE

	}
}
