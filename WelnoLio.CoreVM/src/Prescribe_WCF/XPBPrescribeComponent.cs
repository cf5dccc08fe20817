/*
 * Holds one component entry of a prescription, together with the bookkeeping fields that every
 * record type here shares. Static helpers work either on one record or on an ObservableCollection
 * of them: Copy builds a new record field by field, CheckData prints a console line for each null
 * text field, and ResetIdx sets IDX to -1. Each collection overload loops over the single-record
 * overload and returns early on a null list. A new record links to its parent through XParent_IDX
 * and the names of the prescription table and object.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Prescribe_WCF
{
    public class XPBPrescribeComponent : IBase
    {
        /// <summary>
        /// IDX is not set here, so it keeps the int default of 0 until it is assigned; both links
        /// start at -1, which is the same "no link" value that ResetIdx gives IDX.
        /// </summary>
        public XPBPrescribeComponent()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            // These two strings tie a component to the prescription level: they match the names
            // used by XPBPrescribePrescrip, whose CheckData messages begin "PBPrescribePrescrip.".
            this.XParent_TBL = "PrescribePrescrip";
            this.XParent_OBJ = "PBPrescribePrescrip";
            // DateTime.Now is read twice, so XCreateTime and XTime can differ by a few ticks.
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = "System";
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;
            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        /// <summary>
        /// Builds a new object and assigns each field in turn, so changing the copy's fields later
        /// does not change a. The text fields are strings and can be shared safely because strings
        /// are immutable. A null a throws NullReferenceException at the first field read.
        /// </summary>
        public static XPBPrescribeComponent Copy(XPBPrescribeComponent a, bool fIDX, bool fChild)
        {
            XPBPrescribeComponent b = new XPBPrescribeComponent();
            // With fIDX false the copy keeps IDX 0 from the constructor, not -1; for example,
            // copying a record with IDX 12 gives 12 or 0.
            if (fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XParent_TBL = a.XParent_TBL;
            b.XParent_OBJ = a.XParent_OBJ;
            // These values replace the constructor's DateTime.Now, so a copy keeps the source's
            // timestamps and not the time it was copied.
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            b.CoOld = a.CoOld;
            b.CoName = a.CoName;
            b.CoMake = a.CoMake;
            b.CoUsage = a.CoUsage;
            b.CoServe = a.CoServe;
            b.CoOthers = a.CoOthers;
            b.CoOldAmount = a.CoOldAmount;
            b.CoNewAmount = a.CoNewAmount;
            return b;
        }

        /// <summary>
        /// A null list gives null and not an empty list; the order of the elements is kept, and a
        /// null element throws inside the single-record Copy.
        /// </summary>
        public static ObservableCollection<XPBPrescribeComponent> Copy(ObservableCollection<XPBPrescribeComponent> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XPBPrescribeComponent> a = new ObservableCollection<XPBPrescribeComponent>();
            foreach (var e in aList)
            {
                a.Add(XPBPrescribeComponent.Copy(e, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Only reports problems: it writes one "ERROR:" line for each of the eight text fields
        /// that is null, naming sFile, IDX, XParent_IDX and XParent_OBJ, and it changes nothing. An
        /// empty string passes the check. A null a throws.
        /// </summary>
        public static void CheckData(string sFile, XPBPrescribeComponent a, bool fChild)
        {
            if (a.CoOld == null) { Console.WriteLine("ERROR: {0} PBPrescribeComponent.CoOld is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.CoName == null) { Console.WriteLine("ERROR: {0} PBPrescribeComponent.CoName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.CoMake == null) { Console.WriteLine("ERROR: {0} PBPrescribeComponent.CoMake is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.CoUsage == null) { Console.WriteLine("ERROR: {0} PBPrescribeComponent.CoUsage is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.CoServe == null) { Console.WriteLine("ERROR: {0} PBPrescribeComponent.CoServe is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.CoOthers == null) { Console.WriteLine("ERROR: {0} PBPrescribeComponent.CoOthers is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.CoOldAmount == null) { Console.WriteLine("ERROR: {0} PBPrescribeComponent.CoOldAmount is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.CoNewAmount == null) { Console.WriteLine("ERROR: {0} PBPrescribeComponent.CoNewAmount is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
        }

        public static void CheckData(string sFile, ObservableCollection<XPBPrescribeComponent> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (var e in aList)
            {
                XPBPrescribeComponent.CheckData(sFile, e, fChild);
            }
        }

        public string GetName()
        {
            // Returns null when CoName was never set.
            return CoName;
        }

        /// <summary>
        /// Concatenation treats a null CoName as empty; for example, IDX 5, parent 2, source -1 and
        /// CoName "Ginseng" give "PrescribeComponent: 5: 2: -1: Ginseng".
        /// </summary>
        public string GetIdxName()
        {
            return "PrescribeComponent: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CoName;
        }

        public string GetIdxParent()
        {
            // Unlike GetIdxName, there is no space after the first colon: "PrescribeComponent:5:
            // 2: -1".
            return "PrescribeComponent:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CoName;
        }

        /// <summary>
        /// A null a is ignored; afterwards IDX is -1, the same value as the unset parent and source
        /// links.
        /// </summary>
        public static void ResetIdx(XPBPrescribeComponent a)
        {
            if (a == null) return;
            a.IDX = -1;
        }

        public static void ResetIdxAll(ObservableCollection<XPBPrescribeComponent> aList)
        {
            if (aList == null) return;
            foreach (var e in aList)
            {
                XPBPrescribeComponent.ResetIdx(e);
            }
        }
		
		/// <summary>
		/// IDX is 0 on a new object or on a copy made without fIDX, and -1 after ResetIdx.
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
		public string CoOld { get; set; }
		public string CoName { get; set; }
		public string CoMake { get; set; }
		public string CoUsage { get; set; }
		public string CoServe { get; set; }
		public string CoOthers { get; set; }
		public string CoOldAmount { get; set; }
		public string CoNewAmount { get; set; }
    }
}
