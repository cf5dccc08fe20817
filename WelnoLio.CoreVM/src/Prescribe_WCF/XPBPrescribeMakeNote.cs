/*
 * Holds one note record: a tag and a note text, plus bookkeeping fields for ids, the parent link,
 * times, owner, privileges and status. New instances start from the constructor's fixed defaults.
 * Copy clones one record field by field, and each list overload runs the single-item method over
 * every element in order. CheckData prints a console line for each null text field, and the label
 * methods join the ids and MaTag with colons.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Prescribe_WCF {
	public class XPBPrescribeMakeNote : IBase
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
		public string MaTag { get; set; }
		public string MaMakeNote { get; set; }
		/// <summary>
		/// IDX stays at the int default 0 because it is not assigned here. XCreateTime and XTime
		/// come from two clock reads.
		/// </summary>
		public XPBPrescribeMakeNote()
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
		/// The constructor's times are overwritten with a's. With fIDX false the copy's IDX remains
		/// 0. The text fields share a's string references, and a null a throws.
		/// </summary>
		public static XPBPrescribeMakeNote Copy(XPBPrescribeMakeNote a, bool fIDX, bool fChild)
		{
			XPBPrescribeMakeNote b = new XPBPrescribeMakeNote();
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
			b.MaTag = a.MaTag;
			b.MaMakeNote = a.MaMakeNote;
			return b;
		}

		/// <summary>
		/// A null list returns null; an empty one returns a new empty collection. A null element
		/// throws in the single Copy.
		/// </summary>
		public static ObservableCollection<XPBPrescribeMakeNote> Copy(ObservableCollection<XPBPrescribeMakeNote> aList, bool fIDX, bool fChild)
		{
			if (aList == null) return null;
			ObservableCollection<XPBPrescribeMakeNote> a = new ObservableCollection<XPBPrescribeMakeNote>();
			foreach (XPBPrescribeMakeNote x in aList)
			{
				a.Add(XPBPrescribeMakeNote.Copy(x, fIDX, fChild));
			}
			return a;
		}

		/// <summary>
		/// Only a null field is reported; empty strings pass. Both lines can print for the same
		/// record, and it returns without throwing unless a is null.
		/// </summary>
		public static void CheckData(string sFile, XPBPrescribeMakeNote a, bool fChild)
		{
			if (a.MaTag == null)
				Console.WriteLine("ERROR: {0} PBPrescribeMakeNote.MaTag is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			if (a.MaMakeNote == null)
				Console.WriteLine("ERROR: {0} PBPrescribeMakeNote.MaMakeNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
		}

		public static void CheckData(string sFile, ObservableCollection<XPBPrescribeMakeNote> aList, bool fChild)
		{
			if (aList == null) return;
			foreach (XPBPrescribeMakeNote a in aList)
			{
				XPBPrescribeMakeNote.CheckData(sFile, a, fChild);
			}
		}

		/// <summary>
		/// Returns MaTag, so the label is the tag and never the note text.
		/// </summary>
		public string GetName()
		{
			return this.MaTag;
		}

		public string GetIdxName()
		{
			// For IDX 4, XParent_IDX 1, XSource_IDX -1 and MaTag "m" the result is
			// "PrescribeMakeNote: 4: 1: -1: m". A null tag leaves the end empty.
			return "PrescribeMakeNote: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.MaTag;
		}

		public string GetIdxParent()
		{
			// This prefix has no space after its colon.
			return "PrescribeMakeNote:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
		}

		public string GetHeaderStr()
		{
			return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.MaTag;
		}

		public static void ResetIdx(XPBPrescribeMakeNote a)
		{
			if (a == null) return;
			a.IDX = -1;
		}

		public static void ResetIdxAll(ObservableCollection<XPBPrescribeMakeNote> aList)
		{
			// A null list is ignored, and null elements are skipped by ResetIdx.
			if (aList == null) return;
			foreach (XPBPrescribeMakeNote a in aList)
			{
				XPBPrescribeMakeNote.ResetIdx(a);
			}
		}


	}

}
