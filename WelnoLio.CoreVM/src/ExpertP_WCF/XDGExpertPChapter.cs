/*
 * Holds one chapter record, the top of the ExpertP tree, which owns a list of sections that in
 * turn reach subsections and authors. Copy and CheckData descend through Section, SubSection and
 * Author only when fChild is true, and they pass the same fIDX and fChild flags to every level.
 * ResetIdx always descends the whole subtree. Each list overload returns null or does nothing for
 * a null list.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.ExpertP_WCF
{
    public class XDGExpertPChapter : IBase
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
        public string ChChapter { get; set; }
        public string ChName { get; set; }
        public string ChDefinition { get; set; }
        public string ChPictureFile { get; set; }
        public string ChVideoFile { get; set; }

        /// <summary>
        /// The constructor does not create this list, so it is null until it is assigned or filled
        /// by Copy.
        /// </summary>
        public ObservableCollection<XDGExpertPSection> aExpertPSection { get; set; }

        #region
        public XDGExpertPChapter()
        {
            // Empty parent table and object strings mark a record with no parent level above it.
            XSource_IDX = -1; XParent_IDX = -1; XParent_TBL = ""; XParent_OBJ = "";
            XCreateTime = DateTime.Now; XTime = DateTime.Now; XOwner = "System";
            // Defaults are the same as on the lower levels: Guest read, Developer write, current,
            // waiting approval.
            XReadPrvg = (int)MRGPrvgType.Guest; XWritePrvg = (int)MRGPrvgType.Developer; XCurrent = 1; XStatus = (int)MRGStatusType.WaitingApproval;
        }
        #endregion

        /// <summary>
        /// Copies every scalar field onto a new chapter, overwriting the constructor defaults.
        /// Without fIDX, IDX stays at 0. a must not be null.
        /// </summary>
        public static XDGExpertPChapter Copy(XDGExpertPChapter a, bool fIDX, bool fChild)
        {
            XDGExpertPChapter b = new XDGExpertPChapter();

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
            b.ChChapter = a.ChChapter;
            b.ChName = a.ChName;
            b.ChDefinition = a.ChDefinition;
            b.ChPictureFile = a.ChPictureFile;
            b.ChVideoFile = a.ChVideoFile;

            #region MB CopyChild
            // When fChild is false, the copy's section list stays null rather than sharing the
            // source list. When it is true, the sections and everything below them are rebuilt as
            // new objects, and fIDX decides for the whole subtree whether the ids are kept.
            if (fChild)
            {
                b.aExpertPSection = XDGExpertPSection.Copy(a.aExpertPSection, fIDX, fChild);
            }
            #endregion

            return b;
        }
        /// <summary>
        /// A null list returns null and an empty list returns an empty collection. Order is kept,
        /// and each item must be non-null.
        /// </summary>
        public static ObservableCollection<XDGExpertPChapter> Copy(ObservableCollection<XDGExpertPChapter> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XDGExpertPChapter> a = new ObservableCollection<XDGExpertPChapter>();
            foreach (var b in aList)
            {
                a.Add(Copy(b, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Prints one ERROR line for each null ChChapter, ChName or ChDefinition. Empty strings,
        /// the picture file and the video file are not checked. Nothing is thrown or changed.
        /// </summary>
        public static void CheckData(string sFile, XDGExpertPChapter a, bool fChild)
        {
            if (a.ChChapter == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPChapter.ChChapter is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ChName == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPChapter.ChName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ChDefinition == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPChapter.ChDefinition is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            #region Child CheckData() is Logic
            // A null section list is accepted here, because the list overload returns at once.
            if (fChild)
            {
                XDGExpertPSection.CheckData(sFile, a.aExpertPSection, fChild);
            }
            #endregion
        }
        public static void CheckData(string sFile, ObservableCollection<XDGExpertPChapter> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (var a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }
        public string GetName()
        {
            return ChName;
        }
        public string GetIdxName()
        {
            return "ExpertPChapter: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                + ": " + ChName;
        }
        public string GetIdxParent()
        {
            return "ExpertPChapter:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        /// <summary>
        /// With IDX 4, XParent_IDX -1, XSource_IDX -1, ChChapter "2" and ChName "B", this returns
        /// "4: -1: -1: 2: B".
        /// </summary>
        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                + ": " + ChChapter + ": " + ChName;
        }

        /// <summary>
        /// Unlike Copy and CheckData, this always recurses. It sets IDX to -1 on every section,
        /// subsection and author below the chapter.
        /// </summary>
        public static void ResetIdx(XDGExpertPChapter a)
        {
            if (a == null) return;
            a.IDX = -1;
            #region Child ResetIdx() is Logic
            XDGExpertPSection.ResetIdxAll(a.aExpertPSection);
            #endregion
        }
        public static void ResetIdxAll(ObservableCollection<XDGExpertPChapter> aList)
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
