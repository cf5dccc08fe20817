/*
 * Holds one prescribe chapter record, the top of a tree whose children are lists of adapt, section
 * and summary records, and provides static helpers that walk that tree. Copy and CheckData take an
 * fChild flag. When it is true, they recurse into the three child lists through each child class's
 * list helper and pass fIDX and fChild along, so one call also reaches the sections' prescrip
 * lists. ResetIdx sets the chapter's IDX to -1 and hands every child list to its class's
 * ResetIdxAll whatever the flags. The list overloads apply the single-record form to each element.
 */
using System;
using WelnoLio.CoreVM;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Prescribe_WCF
{
    public class XPBPrescribeChapter : IBase
    {
        /// <summary>
        /// Unlike the adapt and section records, a chapter leaves XParent_TBL and XParent_OBJ empty
        /// and XParent_IDX at -1, giving it no parent. The three child lists are not created, so
        /// they stay null until assigned. IDX and iSeq stay 0.
        /// </summary>
        public XPBPrescribeChapter()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "";
            XParent_OBJ = "";
            XCreateTime = DateTime.Now;
            XTime       = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }

        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        public Nullable<DateTime> XCreateTime { get; set; }
        public Nullable<DateTime> XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }

        /// <summary>
        /// Copies every scalar field, iSeq and ChVideoFile included, over the constructor defaults.
        /// With fChild false, the copy's child lists stay null instead of sharing the source's
        /// lists. With fChild true, each list is rebuilt by its class's Copy. fIDX holds at every
        /// level, so Copy(a, false, true) gives a chapter and copied sections and adapts that all
        /// have IDX 0.
        /// </summary>
        public static XPBPrescribeChapter Copy(XPBPrescribeChapter a, bool fIDX, bool fChild)
        {
            XPBPrescribeChapter b = new XPBPrescribeChapter();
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
            b.Chapter = a.Chapter;
            b.ChName = a.ChName;
            b.ChEnglishName = a.ChEnglishName;
            b.ChDefinition = a.ChDefinition;
            b.ChCureMethod = a.ChCureMethod;
            b.ChWhy = a.ChWhy;
            b.ChVideoFile = a.ChVideoFile;
            b.iSeq = a.iSeq;
            if (fChild)
            {
                b.aPrescribeAdapt = XPBPrescribeAdapt.Copy(a.aPrescribeAdapt, fIDX, fChild);
                b.aPrescribeSection = XPBPrescribeSection.Copy(a.aPrescribeSection, fIDX, fChild);
                b.aPrescribeSummary = XPBPrescribeSummary.Copy(a.aPrescribeSummary, fIDX, fChild);
            }
            return b;
        }
        /// <summary>
        /// A null list gives null and an empty list gives an empty collection. Each chapter is
        /// copied with the same flags, so with fChild true every subtree is rebuilt.
        /// </summary>
        public static ObservableCollection<XPBPrescribeChapter> Copy(ObservableCollection<XPBPrescribeChapter> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XPBPrescribeChapter> a = new ObservableCollection<XPBPrescribeChapter>();
            foreach (XPBPrescribeChapter i in aList)
            {
                a.Add(Copy(i, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Writes one console line for each null field among Chapter, ChName, ChEnglishName,
        /// ChDefinition, ChCureMethod and ChWhy. ChVideoFile is not checked, so a null video file
        /// produces no message. Nothing is thrown or returned, and a null a throws.
        /// </summary>
        public static void CheckData(string sFile, XPBPrescribeChapter a, bool fChild)
        {
            if (a.Chapter == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeChapter.Chapter is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ChName == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeChapter.ChName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ChEnglishName == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeChapter.ChEnglishName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ChDefinition == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeChapter.ChDefinition is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ChCureMethod == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeChapter.ChCureMethod is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ChWhy == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeChapter.ChWhy is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            // The child checks reuse sFile, so every message from the whole tree carries the same
            // file name.
            if (fChild)
            {
                XPBPrescribeAdapt.CheckData(sFile, a.aPrescribeAdapt, fChild);
                XPBPrescribeSection.CheckData(sFile, a.aPrescribeSection, fChild);
                XPBPrescribeSummary.CheckData(sFile, a.aPrescribeSummary, fChild);
            }
        }
        /// <summary>
        /// A null list returns at once. Each chapter is checked in list order with the same fChild.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XPBPrescribeChapter> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XPBPrescribeChapter a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        public string          Chapter { get; set; }
        public string          ChName { get; set; }
        public string          ChEnglishName { get; set; }
        public string          ChDefinition { get; set; }
        public string          ChCureMethod { get; set; }
        public string          ChWhy { get; set; }
        public string          ChVideoFile { get; set; }

        /// <summary>
        /// ChName is the display name and may be null.
        /// </summary>
        public string          GetName()
        {
            return ChName;
        }
        /// <summary>
        /// A chapter with IDX 2, no parent, no source and ChName "A" gives "PrescribeChapter: 2:
        /// -1: -1: A".
        /// </summary>
        public string          GetIdxName()
        {
            return "PrescribeChapter: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + ChName;
        }
        /// <summary>
        /// Leaves out the name and the space after the first colon, giving "PrescribeChapter:2: -1:
        /// -1" for the same chapter.
        /// </summary>
        public string          GetIdxParent()
        {
            return "PrescribeChapter:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        /// <summary>
        /// Puts Chapter before ChName, e.g. "2: -1: -1: " followed by Chapter, ": " and ChName.
        /// Null parts become empty.
        /// </summary>
        public string          GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + Chapter + ": " + ChName;
        }


        /// <summary>
        /// Copy carries this value over, but CheckData does not look at it and none of the Get
        /// strings include it.
        /// </summary>
        public int iSeq { get; set; }

        /// <summary>
        /// These child collections are null unless assigned. The adapt and section helpers that
        /// receive them return early on a null list.
        /// </summary>
        public ObservableCollection<XPBPrescribeAdapt> aPrescribeAdapt { get; set; }
        public ObservableCollection<XPBPrescribeSection> aPrescribeSection { get; set; }
        public ObservableCollection<XPBPrescribeSummary> aPrescribeSummary { get; set; }

        /// <summary>
        /// Resets this chapter and then its three child lists in that order. A null chapter is
        /// ignored, and so are its null lists in the adapt and section resets.
        /// </summary>
        public static void ResetIdx(XPBPrescribeChapter a)
        {
            if (a == null) return;

            a.IDX = -1;
            XPBPrescribeAdapt.ResetIdxAll(a.aPrescribeAdapt);
            XPBPrescribeSection.ResetIdxAll(a.aPrescribeSection);
            XPBPrescribeSummary.ResetIdxAll(a.aPrescribeSummary);
        }
        /// <summary>
        /// A null list is ignored. Each chapter's subtree is reset in place.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XPBPrescribeChapter> aList)
        {
            if (aList == null) return;
            foreach (XPBPrescribeChapter a in aList)
            {
                ResetIdx(a);
            }
        }
    }
}
