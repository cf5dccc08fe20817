/*
 * Holds one prescription: its descriptive text fields, file references and eleven child
 * collections of the detail records, such as components, teach entries and latest articles. Copy,
 * CheckData and ResetIdx work on the record and, through each child type's own static helpers, on
 * its children. Copy and CheckData go down into the children only when fChild is true; ResetIdx
 * always does. The collection overloads loop over the single-record forms and skip a null list.
 * The child defaults point at this type's names, while this type's own defaults point one level
 * up, at the section names.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Prescribe_WCF
{
    public class XPBPrescribePrescrip : IBase
    {
        /// <summary>
        /// Only the scalar fields get defaults. All eleven child collections stay null until they
        /// are assigned, and IDX stays 0.
        /// </summary>
        public XPBPrescribePrescrip()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            // The parent here is the section level, one step above; the detail records instead
            // default to "PrescribePrescrip" and "PBPrescribePrescrip".
            this.XParent_TBL = "PrescribeSection";
            this.XParent_OBJ = "PBPrescribeSection";
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = "System";
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;
            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        /// <summary>
        /// Copies the scalar fields one by one into a new object, with IDX carried over only when
        /// fIDX is true (otherwise 0). The timestamps come from a. A null a throws
        /// NullReferenceException.
        /// </summary>
        public static XPBPrescribePrescrip Copy(XPBPrescribePrescrip a, bool fIDX, bool fChild)
        {
            XPBPrescribePrescrip b = new XPBPrescribePrescrip();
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
            b.PrName = a.PrName;
            b.PrEnglishName = a.PrEnglishName;
            b.PrChinesePron = a.PrChinesePron;
            b.PrOriginate = a.PrOriginate;
            b.PrAlias = a.PrAlias;
            b.PrSource = a.PrSource;
            b.PrUseMethod = a.PrUseMethod;
            b.PrFunctionality = a.PrFunctionality;
            b.PrMainApply = a.PrMainApply;
            b.PrSong = a.PrSong;
            b.PrPictureFile = a.PrPictureFile;
            b.PrVideoFile = a.PrVideoFile;
            // With fChild false, the copy's child collections stay null from the constructor; they
            // are neither shared with a nor created empty. With fChild true, each list is rebuilt
            // through its type's Copy with the same flags. For the shown child types a null list
            // comes back null, and each element becomes a separate object whose IDX follows fIDX.
            if (fChild)
            {
                b.aPrescribeComponent = XPBPrescribeComponent.Copy(a.aPrescribeComponent, fIDX, fChild);
                b.aPrescribeTeach = XPBPrescribeTeach.Copy(a.aPrescribeTeach, fIDX, fChild);
                b.aPrescribeLatestArticle = XPBPrescribeLatestArticle.Copy(a.aPrescribeLatestArticle, fIDX, fChild);
                b.aPrescribeExplain = XPBPrescribeExplain.Copy(a.aPrescribeExplain, fIDX, fChild);
                b.aPrescribeMakeNote = XPBPrescribeMakeNote.Copy(a.aPrescribeMakeNote, fIDX, fChild);
                b.aPrescribeCompare = XPBPrescribeCompare.Copy(a.aPrescribeCompare, fIDX, fChild);
                b.aPrescribeTableCompare = XPBPrescribeTableCompare.Copy(a.aPrescribeTableCompare, fIDX, fChild);
                b.aPrescribeOrigCure = XPBPrescribeOrigCure.Copy(a.aPrescribeOrigCure, fIDX, fChild);
                b.aPrescribeOldArticle = XPBPrescribeOldArticle.Copy(a.aPrescribeOldArticle, fIDX, fChild);
                b.aPrescribeCureStudy = XPBPrescribeCureStudy.Copy(a.aPrescribeCureStudy, fIDX, fChild);
                b.aPrescribeCureApply = XPBPrescribeCureApply.Copy(a.aPrescribeCureApply, fIDX, fChild);
            }
            return b;
        }

        /// <summary>
        /// Returns null for a null list; otherwise it copies each prescription in order and passes
        /// fIDX and fChild on, so one call can copy a whole list of prescriptions with all their
        /// children.
        /// </summary>
        public static ObservableCollection<XPBPrescribePrescrip> Copy(ObservableCollection<XPBPrescribePrescrip> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XPBPrescribePrescrip> a = new ObservableCollection<XPBPrescribePrescrip>();
            foreach (var e in aList)
            {
                a.Add(XPBPrescribePrescrip.Copy(e, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Logs an "ERROR:" line to the console for each of the ten text fields from PrName to
        /// PrSong that is null. PrPictureFile and PrVideoFile are not checked, so a null value
        /// there prints nothing. An empty string passes, nothing is thrown, and a null a throws.
        /// </summary>
        public static void CheckData(string sFile, XPBPrescribePrescrip a, bool fChild)
        {
            if (a.PrName == null) { Console.WriteLine("ERROR: {0} PBPrescribePrescrip.PrName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.PrEnglishName == null) { Console.WriteLine("ERROR: {0} PBPrescribePrescrip.PrEnglishName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.PrChinesePron == null) { Console.WriteLine("ERROR: {0} PBPrescribePrescrip.PrChinesePron is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.PrOriginate == null) { Console.WriteLine("ERROR: {0} PBPrescribePrescrip.PrOriginate is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.PrAlias == null) { Console.WriteLine("ERROR: {0} PBPrescribePrescrip.PrAlias is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.PrSource == null) { Console.WriteLine("ERROR: {0} PBPrescribePrescrip.PrSource is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.PrUseMethod == null) { Console.WriteLine("ERROR: {0} PBPrescribePrescrip.PrUseMethod is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.PrFunctionality == null) { Console.WriteLine("ERROR: {0} PBPrescribePrescrip.PrFunctionality is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.PrMainApply == null) { Console.WriteLine("ERROR: {0} PBPrescribePrescrip.PrMainApply is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.PrSong == null) { Console.WriteLine("ERROR: {0} PBPrescribePrescrip.PrSong is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            // The checks go down into the children only on request. Each child list goes to its
            // type's list CheckData; for the shown child types a null list is skipped without a
            // message, so a missing collection is never reported.
            if (fChild)
            {
                XPBPrescribeComponent.CheckData(sFile, a.aPrescribeComponent, fChild);
                XPBPrescribeTeach.CheckData(sFile, a.aPrescribeTeach, fChild);
                XPBPrescribeLatestArticle.CheckData(sFile, a.aPrescribeLatestArticle, fChild);
                XPBPrescribeExplain.CheckData(sFile, a.aPrescribeExplain, fChild);
                XPBPrescribeMakeNote.CheckData(sFile, a.aPrescribeMakeNote, fChild);
                XPBPrescribeCompare.CheckData(sFile, a.aPrescribeCompare, fChild);
                XPBPrescribeTableCompare.CheckData(sFile, a.aPrescribeTableCompare, fChild);
                XPBPrescribeOrigCure.CheckData(sFile, a.aPrescribeOrigCure, fChild);
                XPBPrescribeOldArticle.CheckData(sFile, a.aPrescribeOldArticle, fChild);
                XPBPrescribeCureStudy.CheckData(sFile, a.aPrescribeCureStudy, fChild);
                XPBPrescribeCureApply.CheckData(sFile, a.aPrescribeCureApply, fChild);
            }
        }

        /// <summary>
        /// Checks each prescription in order with the same sFile and fChild; a null list does
        /// nothing.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XPBPrescribePrescrip> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (var e in aList)
            {
                XPBPrescribePrescrip.CheckData(sFile, e, fChild);
            }
        }

        public string GetName()
        {
            // Returns null when PrName is unset.
            return PrName;
        }

        public string GetIdxName()
        {
            // For example, IDX 7, parent 1, source -1 and PrName "Formula A" give
            // "PrescribePrescrip: 7: 1: -1: Formula A".
            return "PrescribePrescrip: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PrName;
        }

        public string GetIdxParent()
        {
            // Gives the same numbers without the name and with no space after the first colon:
            // "PrescribePrescrip:7: 1: -1".
            return "PrescribePrescrip:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PrName;
        }

        /// <summary>
        /// Unlike Copy and CheckData, this has no flag and always goes down into the children. It
        /// sets this record's IDX to -1 and then calls ResetIdxAll on each of the eleven child
        /// lists. For the shown child types a null list is skipped. A null a returns before
        /// anything changes.
        /// </summary>
        public static void ResetIdx(XPBPrescribePrescrip a)
        {
            if (a == null) return;
            a.IDX = -1;
            XPBPrescribeComponent.ResetIdxAll(a.aPrescribeComponent);
            XPBPrescribeTeach.ResetIdxAll(a.aPrescribeTeach);
            XPBPrescribeLatestArticle.ResetIdxAll(a.aPrescribeLatestArticle);
            XPBPrescribeExplain.ResetIdxAll(a.aPrescribeExplain);
            XPBPrescribeMakeNote.ResetIdxAll(a.aPrescribeMakeNote);
            XPBPrescribeCompare.ResetIdxAll(a.aPrescribeCompare);
            XPBPrescribeTableCompare.ResetIdxAll(a.aPrescribeTableCompare);
            XPBPrescribeOrigCure.ResetIdxAll(a.aPrescribeOrigCure);
            XPBPrescribeOldArticle.ResetIdxAll(a.aPrescribeOldArticle);
            XPBPrescribeCureStudy.ResetIdxAll(a.aPrescribeCureStudy);
            XPBPrescribeCureApply.ResetIdxAll(a.aPrescribeCureApply);
        }

        /// <summary>
        /// Resets every prescription in the list and, through ResetIdx, all of their children; a
        /// null list is ignored.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XPBPrescribePrescrip> aList)
        {
            if (aList == null) return;
            foreach (var e in aList)
            {
                XPBPrescribePrescrip.ResetIdx(e);
            }
        }
		
		/// <summary>
		/// IDX is 0 when new or copied without fIDX, and -1 after ResetIdx.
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
		public string PrName { get; set; }
		public string PrEnglishName { get; set; }
		public string PrChinesePron { get; set; }
		public string PrOriginate { get; set; }
		public string PrAlias { get; set; }
		public string PrSource { get; set; }
		public string PrUseMethod { get; set; }
		public string PrFunctionality { get; set; }
		public string PrMainApply { get; set; }
		public string PrSong { get; set; }
		/// <summary>
		/// These two file fields are copied but are left out of CheckData.
		/// </summary>
		public string PrPictureFile { get; set; }
		public string PrVideoFile { get; set; }
		/// <summary>
		/// The eleven child collections below are null on a new object, and Copy fills them only
		/// when fChild is true.
		/// </summary>
		public ObservableCollection<XPBPrescribeComponent> aPrescribeComponent { get; set; }
		public ObservableCollection<XPBPrescribeTeach> aPrescribeTeach { get; set; }
		public ObservableCollection<XPBPrescribeLatestArticle> aPrescribeLatestArticle { get; set; }
		public ObservableCollection<XPBPrescribeExplain> aPrescribeExplain { get; set; }
		public ObservableCollection<XPBPrescribeMakeNote> aPrescribeMakeNote { get; set; }
		public ObservableCollection<XPBPrescribeCompare> aPrescribeCompare { get; set; }
		public ObservableCollection<XPBPrescribeTableCompare> aPrescribeTableCompare { get; set; }
		public ObservableCollection<XPBPrescribeOrigCure> aPrescribeOrigCure { get; set; }
		public ObservableCollection<XPBPrescribeOldArticle> aPrescribeOldArticle { get; set; }
		public ObservableCollection<XPBPrescribeCureStudy> aPrescribeCureStudy { get; set; }
		public ObservableCollection<XPBPrescribeCureApply> aPrescribeCureApply { get; set; }
    }
}
