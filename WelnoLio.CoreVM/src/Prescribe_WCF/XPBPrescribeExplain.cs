/*
 * Holds one explain record: a tag and an explanation text, plus bookkeeping fields for ids, the
 * parent link, times, owner, privileges and status. The constructor sets fixed defaults. Copy
 * rebuilds an instance field by field, and each list overload runs the single-item method over
 * every element in order. CheckData writes console lines for null text fields, and the Get methods
 * label the record by its ids and ExTag.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Prescribe_WCF {
	public class XPBPrescribeExplain : IBase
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
		public string ExTag { get; set; }
		public string ExPresExplain { get; set; }
		/// <summary>
		/// IDX is left at 0 here; only ResetIdx writes -1 into it. XCreateTime and XTime come from
		/// two separate clock reads.
		/// </summary>
		public XPBPrescribeExplain()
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
		/// The new instance's creation and update times are replaced by a's. With fIDX false, IDX
		/// stays 0 rather than taking a's value. A null a throws.
		/// </summary>
		public static XPBPrescribeExplain Copy(XPBPrescribeExplain a, bool fIDX, bool fChild)
		{
			XPBPrescribeExplain b = new XPBPrescribeExplain();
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
			b.ExTag = a.ExTag;
			b.ExPresExplain = a.ExPresExplain;
			return b;
		}

		/// <summary>
		/// Null returns null and empty returns a new empty collection. Element order is kept.
		/// </summary>
		public static ObservableCollection<XPBPrescribeExplain> Copy(ObservableCollection<XPBPrescribeExplain> aList, bool fIDX, bool fChild)
		{
			if (aList == null) return null;
			ObservableCollection<XPBPrescribeExplain> a = new ObservableCollection<XPBPrescribeExplain>();
			foreach (XPBPrescribeExplain x in aList)
			{
				a.Add(XPBPrescribeExplain.Copy(x, fIDX, fChild));
			}
			return a;
		}

		/// <summary>
		/// Checks null only, not empty text. Each field gets its own line, and a null a throws
		/// NullReferenceException.
		/// </summary>
		public static void CheckData(string sFile, XPBPrescribeExplain a, bool fChild)
		{
			if (a.ExTag == null)
				Console.WriteLine("ERROR: {0} PBPrescribeExplain.ExTag is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			if (a.ExPresExplain == null)
				Console.WriteLine("ERROR: {0} PBPrescribeExplain.ExPresExplain is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
		}

		public static void CheckData(string sFile, ObservableCollection<XPBPrescribeExplain> aList, bool fChild)
		{
			if (aList == null) return;
			foreach (XPBPrescribeExplain a in aList)
			{
				XPBPrescribeExplain.CheckData(sFile, a, fChild);
			}
		}

		/// <summary>
		/// Returns ExTag, which may be null; ExPresExplain appears in none of the labels.
		/// </summary>
		public string GetName()
		{
			return this.ExTag;
		}

		public string GetIdxName()
		{
			// With IDX 2, XParent_IDX 7, XSource_IDX -1 and ExTag "t" this yields
			// "PrescribeExplain: 2: 7: -1: t".
			return "PrescribeExplain: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.ExTag;
		}

		public string GetIdxParent()
		{
			// Same ids without the tag, and no space after the prefix colon.
			return "PrescribeExplain:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
		}

		public string GetHeaderStr()
		{
			return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.ExTag;
		}

		public static void ResetIdx(XPBPrescribeExplain a)
		{
			if (a == null) return;
			// -1 is the same value the constructor gives the two link ids. A null argument is
			// ignored.
			a.IDX = -1;
		}

		public static void ResetIdxAll(ObservableCollection<XPBPrescribeExplain> aList)
		{
			// Null elements pass through ResetIdx's null guard.
			if (aList == null) return;
			foreach (XPBPrescribeExplain a in aList)
			{
				XPBPrescribeExplain.ResetIdx(a);
			}
		}


	}

}
