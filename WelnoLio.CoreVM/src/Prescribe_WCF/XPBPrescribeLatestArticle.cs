/*
 * Holds one latest-article entry of a prescription: a tag and the article text, plus the shared
 * bookkeeping fields with their default values. The static helpers follow the usual pattern. Copy
 * builds a separate object field by field, CheckData logs each null text field to the console, and
 * ResetIdx sets IDX to -1. Each collection overload delegates to its single-record form and
 * returns early on a null list. Its parent defaults name the prescription table and object.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Prescribe_WCF
{
    public class XPBPrescribeLatestArticle : IBase
    {
        /// <summary>
        /// Leaves IDX at 0. The parent and source links start at -1, and the timestamps start at
        /// the current local time.
        /// </summary>
        public XPBPrescribeLatestArticle()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            // These are the same parent names that the component and teach records use, so all
            // three sit under a prescription record.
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
        /// Field-by-field copy into a new object: the copy's timestamps come from a, not from the
        /// constructor. IDX is carried over only when fIDX is true; otherwise it is 0. A null a
        /// throws NullReferenceException.
        /// </summary>
        public static XPBPrescribeLatestArticle Copy(XPBPrescribeLatestArticle a, bool fIDX, bool fChild)
        {
            XPBPrescribeLatestArticle b = new XPBPrescribeLatestArticle();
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
            b.LaTag = a.LaTag;
            b.LaLatestArticle = a.LaLatestArticle;
            return b;
        }

        public static ObservableCollection<XPBPrescribeLatestArticle> Copy(ObservableCollection<XPBPrescribeLatestArticle> aList, bool fIDX, bool fChild)
        {
            // A null source list yields null; otherwise each element is copied in order into a new
            // collection.
            if (aList == null) return null;
            ObservableCollection<XPBPrescribeLatestArticle> a = new ObservableCollection<XPBPrescribeLatestArticle>();
            foreach (var e in aList)
            {
                a.Add(XPBPrescribeLatestArticle.Copy(e, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Prints an "ERROR:" console line for LaTag and for LaLatestArticle when either one is
        /// null, with sFile and the record's IDX, XParent_IDX and XParent_OBJ. An empty string is
        /// accepted, and nothing is thrown or changed.
        /// </summary>
        public static void CheckData(string sFile, XPBPrescribeLatestArticle a, bool fChild)
        {
            if (a.LaTag == null) { Console.WriteLine("ERROR: {0} PBPrescribeLatestArticle.LaTag is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.LaLatestArticle == null) { Console.WriteLine("ERROR: {0} PBPrescribeLatestArticle.LaLatestArticle is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
        }

        public static void CheckData(string sFile, ObservableCollection<XPBPrescribeLatestArticle> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (var e in aList)
            {
                XPBPrescribeLatestArticle.CheckData(sFile, e, fChild);
            }
        }

        public string GetName()
        {
            // LaTag stands in as the display name, so a record with no tag gives null here.
            return LaTag;
        }

        public string GetIdxName()
        {
            // For example, IDX 3, parent 8, source -1 and LaTag "Review" give
            // "PrescribeLatestArticle: 3: 8: -1: Review"; a null tag leaves the string ending in
            // ": ".
            return "PrescribeLatestArticle: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + LaTag;
        }

        public string GetIdxParent()
        {
            // The same numbers without the tag and with no space after the first colon:
            // "PrescribeLatestArticle:3: 8: -1".
            return "PrescribeLatestArticle:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + LaTag;
        }

        /// <summary>
        /// Does nothing for null; otherwise IDX becomes -1.
        /// </summary>
        public static void ResetIdx(XPBPrescribeLatestArticle a)
        {
            if (a == null) return;
            a.IDX = -1;
        }

        public static void ResetIdxAll(ObservableCollection<XPBPrescribeLatestArticle> aList)
        {
            if (aList == null) return;
            foreach (var e in aList)
            {
                XPBPrescribeLatestArticle.ResetIdx(e);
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
		public string LaTag { get; set; }
		public string LaLatestArticle { get; set; }
    }
}
