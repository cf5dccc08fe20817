/*
 * Holds one origin-and-cure record: an origin text and a cure text, plus bookkeeping fields for
 * ids, the parent link, times, owner, privileges and status. The constructor gives fixed defaults.
 * Copy rebuilds a record field by field, and each list overload runs the single-item method over
 * every element in order. CheckData writes a console line per null text field. The Get methods
 * label the record with its ids and OcOriginated.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Prescribe_WCF {
	public class XPBPrescribeOrigCure : IBase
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
		public string OcOriginated { get; set; }
		public string OcOriginCure { get; set; }
		/// <summary>
		/// IDX is not assigned and stays 0. The create and update times come from two separate
		/// clock reads.
		/// </summary>
		public XPBPrescribeOrigCure()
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
		/// The copy takes a's times over the constructor's. Its IDX is a's only when fIDX is true
		/// and is 0 otherwise. A null a throws.
		/// </summary>
		public static XPBPrescribeOrigCure Copy(XPBPrescribeOrigCure a, bool fIDX, bool fChild)
		{
			XPBPrescribeOrigCure b = new XPBPrescribeOrigCure();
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
			b.OcOriginated = a.OcOriginated;
			b.OcOriginCure = a.OcOriginCure;
			return b;
		}

		/// <summary>
		/// A null list returns null; an empty list returns a new empty collection. Order is
		/// preserved.
		/// </summary>
		public static ObservableCollection<XPBPrescribeOrigCure> Copy(ObservableCollection<XPBPrescribeOrigCure> aList, bool fIDX, bool fChild)
		{
			if (aList == null) return null;
			ObservableCollection<XPBPrescribeOrigCure> a = new ObservableCollection<XPBPrescribeOrigCure>();
			foreach (XPBPrescribeOrigCure x in aList)
			{
				a.Add(XPBPrescribeOrigCure.Copy(x, fIDX, fChild));
			}
			return a;
		}

		/// <summary>
		/// Reports null only, not empty text. Both lines may print for one record, and no exception
		/// is raised unless a is null.
		/// </summary>
		public static void CheckData(string sFile, XPBPrescribeOrigCure a, bool fChild)
		{
			if (a.OcOriginated == null)
				Console.WriteLine("ERROR: {0} PBPrescribeOrigCure.OcOriginated is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			if (a.OcOriginCure == null)
				Console.WriteLine("ERROR: {0} PBPrescribeOrigCure.OcOriginCure is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
		}

		public static void CheckData(string sFile, ObservableCollection<XPBPrescribeOrigCure> aList, bool fChild)
		{
			if (aList == null) return;
			foreach (XPBPrescribeOrigCure a in aList)
			{
				XPBPrescribeOrigCure.CheckData(sFile, a, fChild);
			}
		}

		/// <summary>
		/// Returns OcOriginated, not the cure text OcOriginCure.
		/// </summary>
		public string GetName()
		{
			return this.OcOriginated;
		}

		public string GetIdxName()
		{
			// IDX 8, XParent_IDX 3, XSource_IDX -1 and OcOriginated "c" give "PrescribeOrigCure:
			// 8: 3: -1: c". A null origin leaves the end empty.
			return "PrescribeOrigCure: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.OcOriginated;
		}

		public string GetIdxParent()
		{
			// No space follows the prefix colon in this label.
			return "PrescribeOrigCure:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
		}

		public string GetHeaderStr()
		{
			return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.OcOriginated;
		}

		public static void ResetIdx(XPBPrescribeOrigCure a)
		{
			if (a == null) return;
			// Writes -1, the same value the constructor gives the link ids. Null is ignored.
			a.IDX = -1;
		}

		public static void ResetIdxAll(ObservableCollection<XPBPrescribeOrigCure> aList)
		{
			// A null list does nothing, and null elements are skipped via ResetIdx.
			if (aList == null) return;
			foreach (XPBPrescribeOrigCure a in aList)
			{
				XPBPrescribeOrigCure.ResetIdx(a);
			}
		}


	}

}
