/*
 * Holds two record families that share the same bookkeeping fields (own id, parent link, source
 * id, timestamps, owner, read and write privilege, current flag, status). Prescriptions stand
 * alone. Drug classes each hold an observable collection of drugs. Copy, CheckData and ResetIdx
 * each come as a single-item and a list overload, and the class versions call the drug list
 * overloads, so one call on a class covers both levels. Copy and CheckData go down to the drugs
 * only when fChild is true, while ResetIdx always does. A null list is returned as null by Copy
 * and skipped by CheckData and ResetIdxAll.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Usage_WCF
{
    //============================================================================================
    //DGDrugUsage_Prescrip                 :        XDG DrugUsagePrescrip          -- Prescrip
    //============================================================================================
    public class XDGDrugUsagePrescrip : IBase
    {
        /// <summary>
        /// IDX is copied by Copy only when fIDX is true and set to -1 by ResetIdx; a new object
        /// keeps the int default 0, not -1.
        /// </summary>
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        /// <summary>
        /// The parent id, table and object name together locate the owner. CheckData prints IDX,
        /// XParent_IDX and XParent_OBJ for each record it reports.
        /// </summary>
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
        public string PrescripContent { get; set; }
        public string PrPictureFile { get; set; }
        public string PrVideoFile { get; set; }

        /// <summary>
        /// New prescriptions point at the prescription group level, with parent and source ids -1
        /// until linked, owner "System", Guest read and Developer write privilege, XCurrent 1 and
        /// status WaitingApproval.
        /// </summary>
        public XDGDrugUsagePrescrip()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "DrugUsagePrescripGrp";
            XParent_OBJ = "DGDrugUsagePrescripGrp";
            // XCreateTime and XTime take two separate DateTime.Now reads, so they may differ
            // slightly.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }

        //--------------------------------------------------------------------------------------------
        static public XDGDrugUsagePrescrip Copy(XDGDrugUsagePrescrip a, bool fIDX, bool fChild)
        {
            // Starts from a fresh object and then overwrites every default with the source's
            // values. A prescription has no child collection, so the result is complete after the
            // scalar fields. If fIDX is false, b.IDX stays 0.
            XDGDrugUsagePrescrip b = new XDGDrugUsagePrescrip();
            if (fIDX)
                b.IDX = a.IDX;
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
            b.PrescripContent = a.PrescripContent;
            b.PrPictureFile = a.PrPictureFile;
            b.PrVideoFile = a.PrVideoFile;
            return (b);
        }

        //--------------------------------------------------------------------------------------------
        static public ObservableCollection<XDGDrugUsagePrescrip> Copy(ObservableCollection<XDGDrugUsagePrescrip> aList, bool fIDX, bool fChild)
        {
            // Otherwise the result keeps the source count and order, and each element is copied
            // with the same flags.
            if (aList == null)
                return (null);
            ObservableCollection<XDGDrugUsagePrescrip> aX = new ObservableCollection<XDGDrugUsagePrescrip>();
            foreach (XDGDrugUsagePrescrip a in aList)
            {
                aX.Add(Copy(a, fIDX, fChild));
            }
            return (aX);
        }

        //--------------------------------------------------------------------------------------------
        static public void CheckData(string sFile, XDGDrugUsagePrescrip a, bool fChild)
        {
            // Problems are only reported to the console: one ERROR line per null field, with
            // nothing thrown and nothing changed. PrName and PrescripContent are required; picture
            // and video file names may be null without a report. a must be non-null.
            if (a.PrName == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsagePrescrip.PrName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PrescripContent == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsagePrescrip.PrescripContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        static public void CheckData(string sFile, ObservableCollection<XDGDrugUsagePrescrip> aList, bool fChild)
        {
            // A null list gives no output.
            if (aList == null)
                return;
            foreach (var b in aList)
            {
                CheckData(sFile, b, fChild);
            }
        }

        //--------------------------------------------------------------------------------------------
        public string GetName()
        {
            return (PrName);
        }

        //--------------------------------------------------------------------------------------------
        public string GetIdxName()
        {
            // Example: IDX 7, XParent_IDX 3, XSource_IDX -1 and PrName "Basic" give
            // "DrugUsagePrescrip: 7: 3: -1: Basic". A null PrName concatenates as empty, which
            // leaves a trailing ": ".
            return ("DrugUsagePrescrip: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PrName);
        }
        public string GetIdxParent()
        {
            // Has the same ids without the name and with no space after the type label:
            // "DrugUsagePrescrip:7: 3: -1".
            return ("DrugUsagePrescrip:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString());
        }
        public string GetHeaderStr()
        {
            // Has the same ids and name with no type prefix: "7: 3: -1: Basic".
            return (IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PrName);
        }

        static public void ResetIdx(XDGDrugUsagePrescrip a)
        {
            if (a == null)
                return;
            // Only IDX is reset. Parent and source ids are kept, so the record stays linked to its
            // owner.
            a.IDX = -1;
        }
        static public void ResetIdxAll(ObservableCollection<XDGDrugUsagePrescrip> aList)
        {
            if (aList == null)
                return;
            foreach (var b in aList) { ResetIdx(b); }
        }
    }

    //============================================================================================
    //DGDrugUsage_Class                   :        XDG DrugUsageClass             -- Class
    //============================================================================================
    public class XDGDrugUsageClass : IBase
    {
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

        /// <summary>
        /// ClTag, ClName, DrugList and ClassContent are the four fields CheckData requires on a
        /// class.
        /// </summary>
        public string ClTag { get; set; }
        public string ClName { get; set; }
        /// <summary>
        /// DrugList is a plain string beside the aDrugUsageDrug collection. Nothing in this code
        /// keeps the two in step, so copying or resetting one does not update the other.
        /// </summary>
        public string DrugList { get; set; }
        public string ClassContent { get; set; }
        public string ClPictureFile { get; set; }
        public string ClVideoFile { get; set; }

        /// <summary>
        /// Stays null after construction and after a Copy with fChild false. Copy, CheckData and
        /// ResetIdx reach it through drug list overloads that accept null.
        /// </summary>
        public ObservableCollection<XDGDrugUsageDrug> aDrugUsageDrug { get; set; }

        /// <summary>
        /// New classes point at the section level, and the drug constructor points back at this
        /// class level. Ids default to -1, owner "System", Guest read and Developer write
        /// privilege, XCurrent 1 and status WaitingApproval.
        /// </summary>
        public XDGDrugUsageClass()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "DrugUsageSection";
            XParent_OBJ = "DGDrugUsageSection";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }

        //--------------------------------------------------------------------------------------------
        static public XDGDrugUsageClass Copy(XDGDrugUsageClass a, bool fIDX, bool fChild)
        {
            // The constructor defaults are overwritten below. b.IDX stays 0 unless fIDX is true.
            XDGDrugUsageClass b = new XDGDrugUsageClass();
            if (fIDX)
                b.IDX = a.IDX;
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

            b.ClTag = a.ClTag;
            b.ClName = a.ClName;
            b.DrugList = a.DrugList;
            b.ClassContent = a.ClassContent;
            b.ClPictureFile = a.ClPictureFile;
            b.ClVideoFile = a.ClVideoFile;
            // With fChild true, the drug list is copied with the same flags, so drug ids follow
            // fIDX as well, and a null source list stays null. With fChild false, the copy's drug
            // list is null rather than empty.
            if (fChild)
            {
                b.aDrugUsageDrug = XDGDrugUsageDrug.Copy(a.aDrugUsageDrug, fIDX, fChild);
            }
            return (b);
        }

        //--------------------------------------------------------------------------------------------
        static public ObservableCollection<XDGDrugUsageClass> Copy(ObservableCollection<XDGDrugUsageClass> aList, bool fIDX, bool fChild)
        {
            // A null input returns null, not an empty collection. Otherwise count and order are
            // kept.
            if (aList == null)
                return (null);
            ObservableCollection<XDGDrugUsageClass> aX = new ObservableCollection<XDGDrugUsageClass>();
            foreach (XDGDrugUsageClass a in aList)
            {
                aX.Add(Copy(a, fIDX, fChild));
            }
            return (aX);
        }

        //--------------------------------------------------------------------------------------------
        static public void CheckData(string sFile, XDGDrugUsageClass a, bool fChild)
        {
            // Each of the four required fields is checked on its own, so a class missing all four
            // writes four ERROR lines before any drugs are checked. Picture and video file names
            // are not required. a must be non-null.
            if (a.ClTag == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageClass.ClTag is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ClName == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageClass.ClName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DrugList == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageClass.DrugList is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ClassContent == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageClass.ClassContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

            // Drugs are checked only when fChild is true. A null drug list is skipped by the drug
            // list overload.
            if (fChild)
            {
                XDGDrugUsageDrug.CheckData(sFile, a.aDrugUsageDrug, fChild);
            }
        }

        static public void CheckData(string sFile, ObservableCollection<XDGDrugUsageClass> aList, bool fChild)
        {
            if (aList == null)
                return;
            foreach (var b in aList)
            {
                CheckData(sFile, b, fChild);
            }
        }

        //--------------------------------------------------------------------------------------------
        public string GetName()
        {
            return (ClName);
        }

        //--------------------------------------------------------------------------------------------
        public string GetIdxName()
        {
            // Example: IDX 4, XParent_IDX 1, XSource_IDX 9 and ClName "Warm" give "DrugUsageClass:
            // 4: 1: 9: Warm". A null name leaves a trailing ": ".
            return ("DrugUsageClass: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + ClName);
        }
        public string GetIdxParent()
        {
            // Has the same ids without the name and no space after the label: "DrugUsageClass:4:
            // 1: 9".
            return ("DrugUsageClass:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString());
        }
        public string GetHeaderStr()
        {
            return (IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + ClName);
        }

        static public void ResetIdx(XDGDrugUsageClass a)
        {
            if (a == null)
                return;
            // Resets the class id and then every drug id in its list, with no flag to stop the
            // descent. Parent and source ids are left unchanged on both levels.
            a.IDX = -1;
            XDGDrugUsageDrug.ResetIdxAll(a.aDrugUsageDrug);
        }
        static public void ResetIdxAll(ObservableCollection<XDGDrugUsageClass> aList)
        {
            // A null list is ignored. Otherwise each class and its drugs are reset in list order.
            if (aList == null)
                return;
            foreach (var b in aList) { ResetIdx(b); }
        }
    }

    //============================================================================================
    //DGDrugUsage_Drug                    :        XDG DrugUsageDrug              -- Drug
    //============================================================================================
    public class XDGDrugUsageDrug : IBase
    {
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

        /// <summary>
        /// DgName through DgOldBook are the nine fields CheckData requires; DgPictureFile and
        /// DgVideoFile are optional.
        /// </summary>
        public string DgName { get; set; }
        public string DgChar { get; set; }
        public string DgOrgan { get; set; }
        public string DgWork { get; set; }
        public string DgUseAmount { get; set; }
        public string DgUseWarning { get; set; }
        public string DgUseExperience { get; set; }
        public string DgUseAlias { get; set; }
        public string DgOldBook { get; set; }
        public string DgPictureFile { get; set; }
        public string DgVideoFile { get; set; }

        /// <summary>
        /// The parent table and object default to the class level, matching the class collection
        /// that holds drugs. Ids default to -1, owner "System", Guest read and Developer write
        /// privilege, XCurrent 1 and status WaitingApproval.
        /// </summary>
        public XDGDrugUsageDrug()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "DrugUsageClass";
            XParent_OBJ = "DGDrugUsageClass";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }

        //--------------------------------------------------------------------------------------------
        static public XDGDrugUsageDrug Copy(XDGDrugUsageDrug a, bool fIDX, bool fChild)
        {
            // A drug has no child collection, so every field is copied here and nothing more is
            // needed. b.IDX stays 0 unless fIDX is true.
            XDGDrugUsageDrug b = new XDGDrugUsageDrug();
            if (fIDX)
                b.IDX = a.IDX;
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

            b.DgName = a.DgName;
            b.DgChar = a.DgChar;
            b.DgOrgan = a.DgOrgan;
            b.DgWork = a.DgWork;
            b.DgUseAmount = a.DgUseAmount;
            b.DgUseWarning = a.DgUseWarning;
            b.DgUseExperience = a.DgUseExperience;
            b.DgUseAlias = a.DgUseAlias;
            b.DgOldBook = a.DgOldBook;
            b.DgPictureFile = a.DgPictureFile;
            b.DgVideoFile = a.DgVideoFile;
            return (b);
        }

        //--------------------------------------------------------------------------------------------
        static public ObservableCollection<XDGDrugUsageDrug> Copy(ObservableCollection<XDGDrugUsageDrug> aList, bool fIDX, bool fChild)
        {
            if (aList == null)
                return (null);
            ObservableCollection<XDGDrugUsageDrug> aX = new ObservableCollection<XDGDrugUsageDrug>();
            foreach (XDGDrugUsageDrug a in aList)
            {
                aX.Add(Copy(a, fIDX, fChild));
            }
            return (aX);
        }

        //--------------------------------------------------------------------------------------------
        static public void CheckData(string sFile, XDGDrugUsageDrug a, bool fChild)
        {
            // Each null required field writes its own ERROR line, so a drug missing all nine
            // writes nine lines, and checking never stops early. a must be non-null.
            if (a.DgName == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageDrug.DgName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgChar == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageDrug.DgChar is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgOrgan == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageDrug.DgOrgan is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgWork == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageDrug.DgWork is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgUseAmount == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageDrug.DgUseAmount is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgUseWarning == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageDrug.DgUseWarning is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgUseExperience == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageDrug.DgUseExperience is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgUseAlias == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageDrug.DgUseAlias is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgOldBook == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageDrug.DgOldBook is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        static public void CheckData(string sFile, ObservableCollection<XDGDrugUsageDrug> aList, bool fChild)
        {
            // A null list gives no output. Otherwise each drug is checked in list order.
            if (aList == null)
                return;
            foreach (var b in aList)
            {
                CheckData(sFile, b, fChild);
            }
        }

        //--------------------------------------------------------------------------------------------
        public string GetName()
        {
            return (DgName);
        }

        //--------------------------------------------------------------------------------------------
        public string GetIdxName()
        {
            // Example: IDX 12, XParent_IDX 4, XSource_IDX -1 and DgName "Root" give
            // "DrugUsageDrug: 12: 4: -1: Root". A null DgName leaves a trailing ": ".
            return ("DrugUsageDrug: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + DgName);
        }
        public string GetIdxParent()
        {
            // Has the same ids without the name and no space after the label: "DrugUsageDrug:12:
            // 4: -1".
            return ("DrugUsageDrug:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString());
        }
        public string GetHeaderStr()
        {
            return (IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + DgName);
        }

        static public void ResetIdx(XDGDrugUsageDrug a)
        {
            if (a == null)
                return;
            // A drug has no children, so only its own IDX goes to -1. XParent_IDX still points at
            // the owning class.
            a.IDX = -1;
        }
        static public void ResetIdxAll(ObservableCollection<XDGDrugUsageDrug> aList)
        {
            if (aList == null)
                return;
            foreach (var b in aList) { ResetIdx(b); }
        }
    }
}
