/*
 * Holds one compare record: two text fields, CpDrugs and CpCompare, plus bookkeeping fields for
 * ids, the parent link, times, owner, privileges and status. The constructor sets fixed defaults.
 * Copy rebuilds an instance field by field, and each list overload runs the single-item method
 * over every element in order. CheckData writes one console line per null text field, and the Get
 * methods build colon-separated labels from the ids and text.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Prescribe_WCF {
	public class XPBPrescribeCompare : IBase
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
		public string CpDrugs { get; set; }
		public string CpCompare { get; set; }
		/// <summary>
		/// IDX is not set here, so it keeps the int default 0. The two DateTime.Now reads are
		/// separate calls, so the two times can differ by a tick.
		/// </summary>
		public XPBPrescribeCompare()
		{
			XSource_IDX = -1;
			XParent_IDX = -1;
			XParent_TBL = "PrescribePrescrip";
			XParent_OBJ = "PBPrescribePrescrip";
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = "System";
			XReadPrvg = (int)MRGPrvgType.Guest;
			XWritePrvg = (int)MRGPrvgType.Developer;
			XCurrent = 1;
			XStatus = (int)MRGStatusType.WaitingApproval;
		}

		/// <summary>
		/// Each field set by the constructor is then overwritten from a, so the copy keeps a's
		/// times, not now. With fIDX false the copy's IDX stays 0. A null a throws
		/// NullReferenceException.
		/// </summary>
		public static XPBPrescribeCompare Copy(XPBPrescribeCompare a, bool fIDX, bool fChild)
		{
			XPBPrescribeCompare b = new XPBPrescribeCompare();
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
			b.CpDrugs = a.CpDrugs;
			b.CpCompare = a.CpCompare;
			return b;
		}

		/// <summary>
		/// A null list returns null, and an empty list returns a new empty collection. A null
		/// element throws inside the single Copy.
		/// </summary>
		public static ObservableCollection<XPBPrescribeCompare> Copy(ObservableCollection<XPBPrescribeCompare> aList, bool fIDX, bool fChild)
		{
			if (aList == null) return null;
			ObservableCollection<XPBPrescribeCompare> a = new ObservableCollection<XPBPrescribeCompare>();
			foreach (XPBPrescribeCompare x in aList)
			{
				a.Add(XPBPrescribeCompare.Copy(x, fIDX, fChild));
			}
			return a;
		}

		/// <summary>
		/// Only null is reported; an empty string passes. Both lines can print for one record, and
		/// nothing stops or throws unless a itself is null.
		/// </summary>
		public static void CheckData(string sFile, XPBPrescribeCompare a, bool fChild)
		{
			if (a.CpDrugs == null)
				Console.WriteLine("ERROR: {0} PBPrescribeCompare.CpDrugs is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			if (a.CpCompare == null)
				Console.WriteLine("ERROR: {0} PBPrescribeCompare.CpCompare is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
		}

		public static void CheckData(string sFile, ObservableCollection<XPBPrescribeCompare> aList, bool fChild)
		{
			if (aList == null) return;
			foreach (XPBPrescribeCompare a in aList)
			{
				XPBPrescribeCompare.CheckData(sFile, a, fChild);
			}
		}

		public string GetName()
		{
			return this.CpCompare;
		}

		/// <summary>
		/// With IDX 5, XParent_IDX 3, XSource_IDX -1 and CpCompare "x" this gives
		/// "PrescribeCompare: 5: 3: -1: x". A null CpCompare leaves the end empty.
		/// </summary>
		public string GetIdxName()
		{
			return "PrescribeCompare: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.CpCompare;
		}

		/// <summary>
		/// No space follows the prefix colon here, giving for example "PrescribeCompare:5: 3: -1".
		/// </summary>
		public string GetIdxParent()
		{
			return "PrescribeCompare:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
		}

		public string GetHeaderStr()
		{
			// Unlike GetIdxName, this has no prefix and carries both text fields.
			return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.CpDrugs + ": " + this.CpCompare;
		}

		public static void ResetIdx(XPBPrescribeCompare a)
		{
			if (a == null) return;
			a.IDX = -1;
		}

		/// <summary>
		/// A null list is ignored, and null elements are skipped by ResetIdx's own guard.
		/// </summary>
		public static void ResetIdxAll(ObservableCollection<XPBPrescribeCompare> aList)
		{
			if (aList == null) return;
			foreach (XPBPrescribeCompare a in aList)
			{
				XPBPrescribeCompare.ResetIdx(a);
			}
		}


	}

}
