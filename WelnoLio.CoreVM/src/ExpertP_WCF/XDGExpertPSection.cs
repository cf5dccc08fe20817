/*
 * Holds one section record, the middle level of the ExpertP tree: each section sits under a
 * chapter and owns a list of subsections. Copy and CheckData step down to the subsections, and
 * through them to the authors, only when fChild is true. ResetIdx always walks the full subtree,
 * setting each IDX to -1. Each list overload wraps the single-record method and treats a null list
 * as empty work.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.ExpertP_WCF
{
    public class XDGExpertPSection : IBase
    {

        #region CS
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        public System.Int32 XReadPrvg { get; set; }
        public System.Int32 XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }
        public string SeSection { get; set; }
        public string SeName { get; set; }
        public string SeDefinition { get; set; }
        public string SePictureFile { get; set; }
        public string SeVideoFile { get; set; }

        /// <summary>
        /// Null after construction. Copy fills it only when fChild is true.
        /// </summary>
        public ObservableCollection<XDGExpertPSubSection> aExpertPSubSection { get; set; }

        #region
        public XDGExpertPSection()
        {
            // Points the parent link at the chapter table and object, with -1 ids until the record
            // is linked.
            XSource_IDX = -1; XParent_IDX = -1; XParent_TBL = "ExpertPChapter"; XParent_OBJ = "DGExpertPChapter";
            XCreateTime = DateTime.Now; XTime = DateTime.Now; XOwner = "System";
            // Enum values are stored as ints: Guest read, Developer write, XCurrent 1, waiting
            // approval.
            XReadPrvg = (int)MRGPrvgType.Guest; XWritePrvg = (int)MRGPrvgType.Developer; XCurrent = 1; XStatus = (int)MRGStatusType.WaitingApproval;
        }
        #endregion

        /// <summary>
        /// Every assignment overwrites a constructor default, including both timestamps, so the
        /// copy keeps the source's times. Without fIDX, IDX stays 0, not -1. a must not be null.
        /// </summary>
        public static XDGExpertPSection Copy(XDGExpertPSection a, bool fIDX, bool fChild)
        {
            XDGExpertPSection b = new XDGExpertPSection();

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
            b.SeSection = a.SeSection;
            b.SeName = a.SeName;
            b.SeDefinition = a.SeDefinition;
            b.SePictureFile = a.SePictureFile;
            b.SeVideoFile = a.SeVideoFile;

            #region MB CopyChild
            // When fChild is false, aExpertPSubSection stays null on the copy. When it is true,
            // new subsection and author objects are built with the same fIDX.
            if (fChild)
            {
                b.aExpertPSubSection = XDGExpertPSubSection.Copy(a.aExpertPSubSection, fIDX, fChild);
            }
            #endregion

            return b;
        }
        /// <summary>
        /// A null list returns null and an empty list returns an empty collection. Items keep their
        /// order and each must be non-null.
        /// </summary>
        public static ObservableCollection<XDGExpertPSection> Copy(ObservableCollection<XDGExpertPSection> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XDGExpertPSection> a = new ObservableCollection<XDGExpertPSection>();
            foreach (var b in aList)
            {
                a.Add(Copy(b, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Checks SeSection, SeName and SeDefinition for null only, printing an ERROR line labelled
        /// with sFile and the record's ids. The media file fields and empty strings pass silently.
        /// </summary>
        public static void CheckData(string sFile, XDGExpertPSection a, bool fChild)
        {
            if (a.SeSection == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPSection.SeSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SeName == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPSection.SeName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SeDefinition == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPSection.SeDefinition is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            #region Child CheckData() is Logic
            // The subsection list may be null; the list overload returns at once in that case.
            if (fChild)
            {
                XDGExpertPSubSection.CheckData(sFile, a.aExpertPSubSection, fChild);
            }
            #endregion
        }
        public static void CheckData(string sFile, ObservableCollection<XDGExpertPSection> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (var a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }
        public string GetName()
        {
            return SeName;
        }
        public string GetIdxName()
        {
            return "ExpertPSection: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                + ": " + SeName;
        }
        public string GetIdxParent()
        {
            return "ExpertPSection:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        /// <summary>
        /// With IDX 3, XParent_IDX 1, XSource_IDX -1, SeSection "2.1" and SeName "B", this returns
        /// "3: 1: -1: 2.1: B".
        /// </summary>
        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                + ": " + SeSection + ": " + SeName;
        }

        /// <summary>
        /// Always descends into the subsections and their authors, whatever the state of the child
        /// lists. Null lists are skipped by ResetIdxAll.
        /// </summary>
        public static void ResetIdx(XDGExpertPSection a)
        {
            if (a == null) return;
            a.IDX = -1;
            #region Child ResetIdx() is Logic
            XDGExpertPSubSection.ResetIdxAll(a.aExpertPSubSection);
            #endregion
        }
        public static void ResetIdxAll(ObservableCollection<XDGExpertPSection> aList)
        {
            if (aList == null) return;
            foreach (var a in aList)
            {
                ResetIdx(a);
            }
        }
        #endregion

    }
}
