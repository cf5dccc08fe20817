/*
 * Holds one teach entry of a prescription: a tag and a teaching summary, plus the shared
 * bookkeeping fields. Its static helpers match the other detail records: Copy builds a new object
 * field by field, CheckData writes a console line for each null text field, and ResetIdx sets IDX
 * to -1. Each helper has a collection overload that loops over the single-record version and
 * returns early on a null list. The default parent names point at the prescription record.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Prescribe_WCF
{
    public class XPBPrescribeTeach : IBase
    {
        /// <summary>
        /// IDX is left at 0. The links start at -1, the timestamps start at the current local time,
        /// and the owner starts as "System".
        /// </summary>
        public XPBPrescribeTeach()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            // These match the parent defaults of the component and latest-article records, so all
            // of them hang under a prescription record.
            this.XParent_TBL = "PrescribePrescrip";
            this.XParent_OBJ = "PBPrescribePrescrip";
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = "System";
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;
            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        /// <summary>
        /// Builds a separate object and copies each field. Source timestamps replace the
        /// constructor's. With fIDX false, IDX stays 0 rather than taking a's value. A null a
        /// throws NullReferenceException.
        /// </summary>
        public static XPBPrescribeTeach Copy(XPBPrescribeTeach a, bool fIDX, bool fChild)
        {
            XPBPrescribeTeach b = new XPBPrescribeTeach();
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
            b.TeTag = a.TeTag;
            b.TeTeachSummary = a.TeTeachSummary;
            return b;
        }

        public static ObservableCollection<XPBPrescribeTeach> Copy(ObservableCollection<XPBPrescribeTeach> aList, bool fIDX, bool fChild)
        {
            // A null input yields null; otherwise the result holds one new copy for each element,
            // in the same order.
            if (aList == null) return null;
            ObservableCollection<XPBPrescribeTeach> a = new ObservableCollection<XPBPrescribeTeach>();
            foreach (var e in aList)
            {
                a.Add(XPBPrescribeTeach.Copy(e, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Writes an "ERROR:" line naming sFile, IDX, XParent_IDX and XParent_OBJ when TeTag or
        /// TeTeachSummary is null; an empty string passes, and the record is not changed.
        /// </summary>
        public static void CheckData(string sFile, XPBPrescribeTeach a, bool fChild)
        {
            if (a.TeTag == null) { Console.WriteLine("ERROR: {0} PBPrescribeTeach.TeTag is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.TeTeachSummary == null) { Console.WriteLine("ERROR: {0} PBPrescribeTeach.TeTeachSummary is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
        }

        public static void CheckData(string sFile, ObservableCollection<XPBPrescribeTeach> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (var e in aList)
            {
                XPBPrescribeTeach.CheckData(sFile, e, fChild);
            }
        }

        public string GetName()
        {
            return TeTag;
        }

        public string GetIdxName()
        {
            // For example, IDX 4, parent 9, source -1 and TeTag "Dosage" give "PrescribeTeach: 4:
            // 9: -1: Dosage"; a null tag leaves a trailing ": ".
            return "PrescribeTeach: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + TeTag;
        }

        public string GetIdxParent()
        {
            // Gives the same numbers without the tag and with no space after the first colon.
            return "PrescribeTeach:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + TeTag;
        }

        /// <summary>
        /// Does nothing for null; otherwise IDX becomes -1.
        /// </summary>
        public static void ResetIdx(XPBPrescribeTeach a)
        {
            if (a == null) return;
            a.IDX = -1;
        }

        public static void ResetIdxAll(ObservableCollection<XPBPrescribeTeach> aList)
        {
            if (aList == null) return;
            foreach (var e in aList)
            {
                XPBPrescribeTeach.ResetIdx(e);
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
		public string TeTag { get; set; }
		public string TeTeachSummary { get; set; }
    }
}
