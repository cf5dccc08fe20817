/*
 * Holds a two-level tree of records: case types, each with an observable collection of cases, and
 * every record carries the same bookkeeping fields for its own id, parent link, source id,
 * timestamps, owner, read and write privilege, current flag and status. Copy, CheckData and
 * ResetIdx each come as a single-item and a list overload, and the case-type versions call the
 * case list overloads, so one call on a case type walks both levels. Copy and CheckData go down to
 * the cases only when fChild is true, while ResetIdx always does. A null list is returned as null
 * by Copy and skipped by the other helpers.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Usage_WCF
{
    //============================================================================================
    //DGDrugUsage_CaseType                :        XDG DrugUsageCaseType       -- CaseType
    //============================================================================================
    public class XDGDrugUsageCaseType : IBase
    {
        /// <summary>
        /// IDX is copied by Copy only when fIDX is true and set to -1 by ResetIdx; a new object
        /// keeps the int default 0.
        /// </summary>
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        /// <summary>
        /// Together with XParent_TBL and XParent_OBJ this links the record to its owner; CheckData
        /// prints IDX, XParent_IDX and XParent_OBJ so a bad record can be found.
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

        public string CtName { get; set; }
        public string CtPictureFile { get; set; }
        public string CtVideoFile { get; set; }

        /// <summary>
        /// Stays null after construction and after a Copy with fChild false. Every helper here
        /// reaches it through a list overload that checks for null first.
        /// </summary>
        public ObservableCollection<XDGDrugUsageCase> aDrugUsageCase { get; set; }

        /// <summary>
        /// Sets defaults for a record not yet linked: parent ids -1 with the parent table and
        /// object pointing at the section level, owner "System", Guest read and Developer write
        /// privilege, XCurrent 1 and status WaitingApproval.
        /// </summary>
        public XDGDrugUsageCaseType()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "DrugUsageSection";
            XParent_OBJ = "DGDrugUsageSection";
            // XCreateTime and XTime come from two separate DateTime.Now reads, so they can differ
            // by a tick.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }

        //--------------------------------------------------------------------------------------------
        static public XDGDrugUsageCaseType Copy(XDGDrugUsageCaseType a, bool fIDX, bool fChild)
        {
            // The constructor's defaults are overwritten field by field below. When fIDX is false,
            // b.IDX stays 0 and does not take the source id. String fields share references, which
            // is harmless because strings are immutable.
            XDGDrugUsageCaseType b = new XDGDrugUsageCaseType();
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

            b.CtName = a.CtName;
            b.CtPictureFile = a.CtPictureFile;
            b.CtVideoFile = a.CtVideoFile;
            // With fChild true, the case list is rebuilt with the same flags, so child ids also
            // follow fIDX, and a null source list gives null. With fChild false, the copy has no
            // case list (null), not an empty one.
            if (fChild)
            {
                b.aDrugUsageCase = XDGDrugUsageCase.Copy(a.aDrugUsageCase, fIDX, fChild);
            }
            return (b);
        }

        //--------------------------------------------------------------------------------------------
        static public ObservableCollection<XDGDrugUsageCaseType> Copy(ObservableCollection<XDGDrugUsageCaseType> aList, bool fIDX, bool fChild)
        {
            // Otherwise the result has the same count and order as aList, and each element is
            // copied with the same flags.
            if (aList == null)
                return (null);
            ObservableCollection<XDGDrugUsageCaseType> aX = new ObservableCollection<XDGDrugUsageCaseType>();
            foreach (XDGDrugUsageCaseType a in aList)
            {
                aX.Add(Copy(a, fIDX, fChild));
            }
            return (aX);
        }

        //--------------------------------------------------------------------------------------------
        static public void CheckData(string sFile, XDGDrugUsageCaseType a, bool fChild)
        {
            // Problems are reported, not thrown: each null required field writes one ERROR line
            // with sFile, IDX, XParent_IDX and XParent_OBJ, and checking goes on. Only CtName is
            // required here, so picture and video file names may be null without a report. a must
            // be non-null.
            if (a.CtName == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageCaseType.CtName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

            // Cases are checked only when fChild is true, through the case list overload, which
            // ignores a null list.
            if (fChild)
            {
                XDGDrugUsageCase.CheckData(sFile, a.aDrugUsageCase, fChild);
            }
        }

        static public void CheckData(string sFile, ObservableCollection<XDGDrugUsageCaseType> aList, bool fChild)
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
            return (CtName);
        }

        //--------------------------------------------------------------------------------------------
        public string GetIdxName()
        {
            // Example: IDX 5, XParent_IDX 2, XSource_IDX -1 and CtName "Acute" give
            // "DrugUsageCaseType: 5: 2: -1: Acute". A null name concatenates as empty, which
            // leaves a trailing ": ".
            return ("DrugUsageCaseType: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CtName);
        }
        public string GetIdxParent()
        {
            // Has the same ids without the name, and no space after the first colon: with the
            // numbers above, "DrugUsageCaseType:5: 2: -1".
            return ("DrugUsageCaseType:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString());
        }
        public string GetHeaderStr()
        {
            // Has the same ids and name with no type prefix: "5: 2: -1: Acute".
            return (IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CtName);
        }

        /// <summary>
        /// Sets IDX to -1 on this item and on every case in its list. Parent and source ids are
        /// kept. Unlike Copy, there is no flag, so children are always reset. A null item is
        /// ignored.
        /// </summary>
        static public void ResetIdx(XDGDrugUsageCaseType a)
        {
            if (a == null)
                return;
            a.IDX = -1;
            XDGDrugUsageCase.ResetIdxAll(a.aDrugUsageCase);
        }
        static public void ResetIdxAll(ObservableCollection<XDGDrugUsageCaseType> aList)
        {
            if (aList == null)
                return;
            foreach (var b in aList) { ResetIdx(b); }
        }
    }

    //============================================================================================
    //DGDrugUsage_Case                    :        XDG DrugUsageCase              -- Case
    //============================================================================================
    public class XDGDrugUsageCase : IBase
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

        public string CaName { get; set; }
        public string CaseContent { get; set; }
        public string CaPictureFile { get; set; }
        public string CaVideoFile { get; set; }

        /// <summary>
        /// Gives the same defaults as the case type, except that the parent table and object point
        /// at the case-type level, matching the collection that holds cases.
        /// </summary>
        public XDGDrugUsageCase()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "DrugUsageCaseType";
            XParent_OBJ = "DGDrugUsageCaseType";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }

        //--------------------------------------------------------------------------------------------
        static public XDGDrugUsageCase Copy(XDGDrugUsageCase a, bool fIDX, bool fChild)
        {
            // A case has no child collection, so the copy is complete once the scalar fields are
            // set. IDX stays 0 unless fIDX is true.
            XDGDrugUsageCase b = new XDGDrugUsageCase();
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

            b.CaName = a.CaName;
            b.CaseContent = a.CaseContent;
            b.CaPictureFile = a.CaPictureFile;
            b.CaVideoFile = a.CaVideoFile;
            return (b);
        }

        //--------------------------------------------------------------------------------------------
        static public ObservableCollection<XDGDrugUsageCase> Copy(ObservableCollection<XDGDrugUsageCase> aList, bool fIDX, bool fChild)
        {
            if (aList == null)
                return (null);
            ObservableCollection<XDGDrugUsageCase> aX = new ObservableCollection<XDGDrugUsageCase>();
            foreach (XDGDrugUsageCase a in aList)
            {
                aX.Add(Copy(a, fIDX, fChild));
            }
            return (aX);
        }

        //--------------------------------------------------------------------------------------------
        static public void CheckData(string sFile, XDGDrugUsageCase a, bool fChild)
        {
            // CaName and CaseContent are both required, so a record missing both writes two ERROR
            // lines. The picture and video file names are not checked.
            if (a.CaName == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageCase.CaName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CaseContent == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugUsageCase.CaseContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        static public void CheckData(string sFile, ObservableCollection<XDGDrugUsageCase> aList, bool fChild)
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
            return (CaName);
        }

        //--------------------------------------------------------------------------------------------
        public string GetIdxName()
        {
            return ("DrugUsageCase: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CaName);
        }
        public string GetIdxParent()
        {
            return ("DrugUsageCase:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString());
        }
        public string GetHeaderStr()
        {
            return (IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CaName);
        }

        static public void ResetIdx(XDGDrugUsageCase a)
        {
            if (a == null)
                return;
            // A case has no children, so only its own IDX goes to -1.
            a.IDX = -1;
        }
        static public void ResetIdxAll(ObservableCollection<XDGDrugUsageCase> aList)
        {
            if (aList == null)
                return;
            foreach (var b in aList) { ResetIdx(b); }
        }
    }
}
