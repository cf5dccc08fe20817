/*
 * Holds one case-study record as a flat set of bookkeeping fields and free-text case fields, with
 * static helpers that work on one record or on an ObservableCollection of them. The constructor
 * sets defaults, pointing the parent names at the case-study subsection table and object and
 * leaving IDX at 0. Copy builds fresh records field by field. CheckData writes one console line
 * per null text field and keeps going, and ResetIdx marks records with IDX -1. The name methods
 * build display strings from IDX, XParent_IDX, XSource_IDX and the tag. The record holds no child
 * collection, so none of these helpers goes below it.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Acupuncture_WCF
{
    public class XACAcuCaseStudyCase : IBase
    {
        // IDX
        // XSource_IDX
        // XParent_IDX
        // XParent_TBL
        // XParent_OBJ
        // XCreateTime
        // XTime
        // XOwner
        // XReadPrvg
        // XWritePrvg
        // XCurrent
        // XStatus

        public int              IDX                             { get; set; } // int(11)                      NOT NULL    AUTO_INCREMENT
        /// <summary>
        /// The constructor sets this and XParent_IDX to -1, like the column default; IDX gets no
        /// such value and stays at the int default 0 until it is assigned or reset.
        /// </summary>
        public int              XSource_IDX                     { get; set; } // int(11) DEFAULT -1           NOT NULL
        public int              XParent_IDX                     { get; set; } // int(11) DEFAULT -1           NOT NULL
        /// <summary>
        /// The constructor fills this and XParent_OBJ with the subsection's table name and object
        /// name, which differ by the AC prefix; the column itself defaults to an empty string.
        /// </summary>
        public string           XParent_TBL                     { get; set; } // varchar(32) DEFAULT ''       NOT NULL
        public string           XParent_OBJ                     { get; set; } // varchar(32) DEFAULT ''       NOT NULL
        /// <summary>
        /// Nullable, so a record can carry no time even though the constructor fills both; Copy
        /// passes a null through unchanged.
        /// </summary>
        public DateTime?        XCreateTime                     { get; set; } // datetime
        public DateTime?        XTime                           { get; set; } // datetime
        public string           XOwner                          { get; set; } // varchar(32) DEFAULT 'System' NOT NULL
        public int              XReadPrvg                       { get; set; } // int(11) DEFAULT 2            NOT NULL
        public int              XWritePrvg                      { get; set; } // int(11) DEFAULT 7            NOT NULL
        public int              XCurrent                        { get; set; } // int(11) DEFAULT 1            NOT NULL
        public int              XStatus                         { get; set; } // int(11) DEFAULT 2            NOT NULL

        /// <summary>
        /// None of the text fields is set by the constructor, so a new record fails every CheckData
        /// test until they are filled.
        /// </summary>
        public string           CaseStudyCaseTag                { get; set; } // tinytext
        public string           CaseStudyCasePatient            { get; set; } // longtext
        public string           CaseStudyCaseInDate             { get; set; } // longtext
        public string           CaseStudyCaseInPatDate          { get; set; } // longtext
        public string           CaseStudyCaseMRN                { get; set; } // longtext
        public string           CaseStudyCaseDescription        { get; set; } // longtext
        public string           CaseStudyCaseSickHistory        { get; set; } // longtext
        public string           CaseStudyCaseCheck              { get; set; } // longtext
        public string           CaseStudyCaseSymptom            { get; set; } // longtext
        public string           CaseStudyCaseIdentify           { get; set; } // longtext
        public string           CaseStudyCaseCureRule           { get; set; } // longtext
        public string           CaseStudyCaseSelectPoint        { get; set; } // longtext
        public string           CaseStudyCaseOperate            { get; set; } // longtext
        public string           CaseStudyCaseHistory            { get; set; } // longtext
        public string           CaseStudyCasePictureFile        { get; set; } // longtext
        public string           CaseStudyCaseVideoFile          { get; set; } // longtext

        /// <summary>
        /// Sets every bookkeeping field except IDX.
        /// </summary>
        public XACAcuCaseStudyCase()
        {
            XSource_IDX                     = -1;
            XParent_IDX                     = -1;
            XParent_TBL                     = "AcuCaseStudySubSection";
            XParent_OBJ                     = "ACAcuCaseStudySubSection";
            // DateTime.Now is read twice in local time, so XCreateTime and XTime can differ by the
            // short gap between the two reads.
            XCreateTime                     = DateTime.Now;
            XTime                           = DateTime.Now;
            XOwner                          = "System";
            XReadPrvg                       = (int)Prvg.Guest;
            XWritePrvg                      = (int)Prvg.Master;
            XCurrent                        = (int)Current.Cur;
            XStatus                         = (int)Status.Ready;
        }

        /// <summary>
        /// Builds a new record, whose constructor defaults are then overwritten field by field.
        /// Strings are shared by reference, which is harmless because .NET strings are immutable,
        /// and the nullable DateTime values are copied by value. a must not be null: the first
        /// field read would throw a NullReferenceException.
        /// </summary>
        public static XACAcuCaseStudyCase Copy(XACAcuCaseStudyCase a, bool fIDX, bool fChild)
        {
            XACAcuCaseStudyCase b = new XACAcuCaseStudyCase();
            // The if has no braces, so only the IDX line depends on fIDX. With fIDX false the copy
            // keeps IDX 0, while XParent_IDX and every other field are still copied; for example,
            // a with IDX 12 and XParent_IDX 3 gives a copy with IDX 0 and XParent_IDX 3.
            if (fIDX)
            b.IDX                       = a.IDX;
            b.XSource_IDX               = a.XSource_IDX;
            b.XParent_IDX               = a.XParent_IDX;
            b.XParent_TBL               = a.XParent_TBL;
            b.XParent_OBJ               = a.XParent_OBJ;
            b.XCreateTime               = a.XCreateTime;
            b.XTime                     = a.XTime;
            b.XOwner                    = a.XOwner;
            b.XReadPrvg                 = a.XReadPrvg;
            b.XWritePrvg                = a.XWritePrvg;
            b.XCurrent                  = a.XCurrent;
            b.XStatus                   = a.XStatus;
            b.CaseStudyCaseTag          = a.CaseStudyCaseTag;
            b.CaseStudyCasePatient      = a.CaseStudyCasePatient;
            b.CaseStudyCaseInDate       = a.CaseStudyCaseInDate;
            b.CaseStudyCaseInPatDate    = a.CaseStudyCaseInPatDate;
            b.CaseStudyCaseMRN          = a.CaseStudyCaseMRN;
            b.CaseStudyCaseDescription  = a.CaseStudyCaseDescription;
            b.CaseStudyCaseSickHistory  = a.CaseStudyCaseSickHistory;
            b.CaseStudyCaseCheck        = a.CaseStudyCaseCheck;
            b.CaseStudyCaseSymptom      = a.CaseStudyCaseSymptom;
            b.CaseStudyCaseIdentify     = a.CaseStudyCaseIdentify;
            b.CaseStudyCaseCureRule     = a.CaseStudyCaseCureRule;
            b.CaseStudyCaseSelectPoint  = a.CaseStudyCaseSelectPoint;
            b.CaseStudyCaseOperate      = a.CaseStudyCaseOperate;
            b.CaseStudyCaseHistory      = a.CaseStudyCaseHistory;
            b.CaseStudyCasePictureFile  = a.CaseStudyCasePictureFile;
            b.CaseStudyCaseVideoFile    = a.CaseStudyCaseVideoFile;
            return b;
        }

        /// <summary>
        /// Copies each record into a new collection in the same order, so adding or removing items
        /// in the result leaves aList alone. A null list gives null, not an empty collection, and
        /// an empty list gives a new empty one. A null item throws inside the single-record Copy.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudyCase> Copy(ObservableCollection<XACAcuCaseStudyCase> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XACAcuCaseStudyCase> a = new ObservableCollection<XACAcuCaseStudyCase>();
            foreach (XACAcuCaseStudyCase o in aList)
            {
                a.Add(Copy(o, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Writes one ERROR line to the console for each checked text field that is null and goes
        /// on to the next check instead of throwing, so a record with three null fields yields
        /// three lines. Each line carries sFile with the record's IDX, XParent_IDX and XParent_OBJ
        /// so the row can be found. Empty strings pass, because only null is reported. a itself
        /// must not be null.
        /// </summary>
        public static void CheckData(string sFile, XACAcuCaseStudyCase a, bool fChild)
        {
            if (a.CaseStudyCaseTag == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCaseStudyCase.CaseStudyCaseTag is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CaseStudyCasePatient == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCaseStudyCase.CaseStudyCasePatient is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CaseStudyCaseInDate == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCaseStudyCase.CaseStudyCaseInDate is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CaseStudyCaseInPatDate == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCaseStudyCase.CaseStudyCaseInPatDate is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CaseStudyCaseMRN == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCaseStudyCase.CaseStudyCaseMRN is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CaseStudyCaseDescription == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCaseStudyCase.CaseStudyCaseDescription is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CaseStudyCaseSickHistory == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCaseStudyCase.CaseStudyCaseSickHistory is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CaseStudyCaseCheck == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCaseStudyCase.CaseStudyCaseCheck is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CaseStudyCaseSymptom == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCaseStudyCase.CaseStudyCaseSymptom is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CaseStudyCaseIdentify == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCaseStudyCase.CaseStudyCaseIdentify is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CaseStudyCaseCureRule == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCaseStudyCase.CaseStudyCaseCureRule is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CaseStudyCaseSelectPoint == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCaseStudyCase.CaseStudyCaseSelectPoint is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CaseStudyCaseOperate == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCaseStudyCase.CaseStudyCaseOperate is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CaseStudyCaseHistory == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCaseStudyCase.CaseStudyCaseHistory is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        /// <summary>
        /// A null list is ignored. Each item goes through the single-record CheckData, where a null
        /// item throws.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XACAcuCaseStudyCase> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcuCaseStudyCase o in aList)
            {
                CheckData(sFile, o, fChild);
            }
        }

        /// <summary>
        /// The tag serves as the display name and is null until it is set.
        /// </summary>
        public string GetName()
        {
            return this.CaseStudyCaseTag;
        }

        /// <summary>
        /// Example: IDX 5, XParent_IDX 2, XSource_IDX -1 and tag "T" give "AcuCaseStudyCase: 5: 2:
        /// -1: T". A null tag joins as empty text, so the string ends in ": ".
        /// </summary>
        public string GetIdxName()
        {
            return "AcuCaseStudyCase: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CaseStudyCaseTag; 
        }

        /// <summary>
        /// Holds the same numbers as GetIdxName without the tag and with no space after the prefix
        /// colon; the example above gives "AcuCaseStudyCase:5: 2: -1".
        /// </summary>
        public string GetIdxParent()
        {
            return "AcuCaseStudyCase:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        /// <summary>
        /// Works like GetIdxName without the type prefix; the same example gives "5: 2: -1: T".
        /// </summary>
        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CaseStudyCaseTag; 
        }

        /// <summary>
        /// Only IDX changes to -1. XParent_IDX and XSource_IDX stay as they are, and a null record
        /// is skipped.
        /// </summary>
        public static void ResetIdx(XACAcuCaseStudyCase a)
        {
            if (a == null) return;
            a.IDX = -1;
        }

        /// <summary>
        /// A null list is ignored. Null items are skipped by ResetIdx's own check, so unlike the
        /// Copy and CheckData loops this one tolerates them.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XACAcuCaseStudyCase> aList)
        {
            if (aList == null) return;
            foreach (XACAcuCaseStudyCase o in aList)
            {
                ResetIdx(o);
            }
        }
    }
}
