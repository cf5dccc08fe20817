/*
 * Holds one prescribe section record, which sits between the chapter and a list of prescrip
 * records, plus static helpers for a single record or an ObservableCollection of them. Copy
 * rebuilds a record field by field and, when fChild is set, rebuilds the prescrip list through
 * that class's list Copy. CheckData prints a console ERROR line for each null text field and can
 * descend into the prescrip list. ResetIdx sets IDX to -1 and always hands the prescrip list on.
 * XPBPrescribeChapter calls the list forms for its aPrescribeSection collection.
 */
using System;
using WelnoLio.CoreVM;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Prescribe_WCF
{
    public class XPBPrescribeSection : IBase
    {
        /// <summary>
        /// Points the parent table and object names at the chapter, as the adapt record does, and
        /// leaves XParent_IDX at -1. aPrescribePrescrip is not created here and stays null. IDX
        /// stays 0.
        /// </summary>
        public XPBPrescribeSection()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "PrescribeChapter";
            XParent_OBJ = "PBPrescribeChapter";
            // DateTime.Now is read once for each timestamp, so the two values can differ slightly.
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
        /// Copies the shared bookkeeping fields, both timestamps and the eleven text fields,
        /// replacing the constructor defaults. With fIDX false the copy keeps IDX 0, so copying IDX
        /// 7 gives 0. A null a throws on the first read, after b has been built.
        /// </summary>
        public static XPBPrescribeSection Copy(XPBPrescribeSection a , bool fIDX, bool fChild)
        {
            XPBPrescribeSection b = new XPBPrescribeSection();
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
            b.Section = a.Section;
            b.SeName = a.SeName;
            b.SeEnglishName = a.SeEnglishName;
            b.SeMainCure = a.SeMainCure;
            b.SeSymton = a.SeSymton;
            b.SeDrugUsed = a.SeDrugUsed;
            b.SeWhy = a.SeWhy;
            b.SeGeneralMix = a.SeGeneralMix;
            b.SeRepresentiveDrug = a.SeRepresentiveDrug;
            b.SeAvoidApply = a.SeAvoidApply;
            b.SeVideoFile = a.SeVideoFile;
            // This block makes the difference between a shallow and a deep copy. With fChild
            // false, aPrescribePrescrip stays null even when the source has a list. With fChild
            // true, the list is rebuilt with both flags instead of being shared.
            if (fChild)
            {
                b.aPrescribePrescrip = XPBPrescribePrescrip.Copy(a.aPrescribePrescrip, fIDX, fChild);
            }
            return b;
        }
        /// <summary>
        /// A null list gives null, and an empty list gives a new empty collection. Elements are
        /// copied in order with the same flags, and a null element throws.
        /// </summary>
        public static ObservableCollection<XPBPrescribeSection> Copy(ObservableCollection<XPBPrescribeSection> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XPBPrescribeSection> a = new ObservableCollection<XPBPrescribeSection>();
            foreach (XPBPrescribeSection i in aList)
            {
                a.Add(Copy(i, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Checks ten of the eleven text fields and leaves out SeVideoFile, so a null video file is
        /// accepted. Each null field adds one line. For example, a section with only SeName and
        /// SeWhy null prints two lines, both carrying sFile, IDX, XParent_IDX and XParent_OBJ.
        /// Empty strings pass, and nothing is thrown or returned.
        /// </summary>
        public static void CheckData(string sFile, XPBPrescribeSection a, bool fChild)
        {
            if (a.Section == null) 
            {
                Console.WriteLine("ERROR: {0} PBPrescribeSection.Section is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SeName == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeSection.SeName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SeEnglishName == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeSection.SeEnglishName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SeMainCure == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeSection.SeMainCure is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SeSymton == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeSection.SeSymton is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SeDrugUsed == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeSection.SeDrugUsed is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SeWhy == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeSection.SeWhy is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SeGeneralMix == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeSection.SeGeneralMix is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SeRepresentiveDrug == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeSection.SeRepresentiveDrug is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SeAvoidApply == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeSection.SeAvoidApply is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            // The prescrip list gets the same sFile and fChild. A chapter check with fChild true
            // therefore reports chapter, section and prescrip problems under one file name.
            if (fChild)
            {
                XPBPrescribePrescrip.CheckData(sFile, a.aPrescribePrescrip, fChild);
            }
        }
        /// <summary>
        /// A null list returns silently, but a null element throws in the single-record check.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XPBPrescribeSection> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XPBPrescribeSection a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        public string          Section { get; set; }
        public string          SeName { get; set; }
        public string          SeEnglishName { get; set; }
        public string          SeMainCure { get; set; }
        public string          SeSymton { get; set; }
        public string          SeDrugUsed { get; set; }
        public string          SeWhy { get; set; }
        public string          SeGeneralMix { get; set; }
        public string          SeRepresentiveDrug { get; set; }
        public string          SeAvoidApply { get; set; }
        public string          SeVideoFile { get; set; }

        /// <summary>
        /// SeName is the display name and may be null.
        /// </summary>
        public string          GetName()
        {
            return SeName;
        }
        /// <summary>
        /// A section with IDX 7, XParent_IDX 2, XSource_IDX -1 and SeName "B" gives
        /// "PrescribeSection: 7: 2: -1: B".
        /// </summary>
        public string          GetIdxName()
        {
            return "PrescribeSection: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + SeName;
        }
        /// <summary>
        /// Drops the name and the space after the first colon, so the same section gives
        /// "PrescribeSection:7: 2: -1".
        /// </summary>
        public string          GetIdxParent()
        {
            return "PrescribeSection:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        /// <summary>
        /// Puts Section before SeName, e.g. "7: 2: -1: " followed by Section, ": " and SeName. A
        /// null part adds nothing.
        /// </summary>
        public string          GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + Section + ": " + SeName;
        }


        /// <summary>
        /// This list is null in a new record and in a copy made with fChild false.
        /// </summary>
        public ObservableCollection<XPBPrescribePrescrip> aPrescribePrescrip { get; set; }

        /// <summary>
        /// A null section is ignored. Otherwise the section's IDX becomes -1 before the prescrip
        /// list is passed to XPBPrescribePrescrip.ResetIdxAll, whatever the flags used elsewhere.
        /// </summary>
        public static void ResetIdx(XPBPrescribeSection a)
        {
            if (a == null) return;

            a.IDX = -1;
            XPBPrescribePrescrip.ResetIdxAll(a.aPrescribePrescrip);
        }
        /// <summary>
        /// A null list is ignored. Each section and its prescrip list are reset in place, in list
        /// order.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XPBPrescribeSection> aList)
        {
            if (aList == null) return;
            foreach (XPBPrescribeSection a in aList)
            {
                ResetIdx(a);
            }
        }
    }
}
