/*
 * Holds one comparison-table row: six text columns (drug name, component, functionality, main
 * cure, cause and note), plus bookkeeping fields for ids, the parent link, times, owner,
 * privileges and status. The constructor sets fixed defaults. Copy rebuilds a row field by field,
 * and each list overload runs the single-item method over every element in order. CheckData prints
 * one console line per null column. The label methods key on CoDrugName, and GetHeaderStr adds
 * CoComponent.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Prescribe_WCF {
	public class XPBPrescribeTableCompare : IBase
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
		/// CoDrugName is the text used by GetName, GetIdxName and GetHeaderStr.
		/// </summary>
		public string CoDrugName { get; set; }
		/// <summary>
		/// CoComponent appears only in GetHeaderStr among the label methods.
		/// </summary>
		public string CoComponent { get; set; }
		public string CoFunctionality { get; set; }
		public string CoMainCure { get; set; }
		public string CoCause { get; set; }
		public string CoNote { get; set; }
		/// <summary>
		/// IDX is not assigned here and stays 0. XCreateTime and XTime come from two separate
		/// DateTime.Now reads, so they can differ by a tick.
		/// </summary>
		public XPBPrescribeTableCompare()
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
		/// Each default from the constructor is overwritten from a, so the copy keeps a's times.
		/// With fIDX false its IDX is 0. All six columns share a's string references, and a null a
		/// throws NullReferenceException.
		/// </summary>
		public static XPBPrescribeTableCompare Copy(XPBPrescribeTableCompare a, bool fIDX, bool fChild)
		{
			XPBPrescribeTableCompare b = new XPBPrescribeTableCompare();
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
			b.CoDrugName = a.CoDrugName;
			b.CoComponent = a.CoComponent;
			b.CoFunctionality = a.CoFunctionality;
			b.CoMainCure = a.CoMainCure;
			b.CoCause = a.CoCause;
			b.CoNote = a.CoNote;
			return b;
		}

		/// <summary>
		/// A null list returns null, and an empty list returns a new empty collection. Element
		/// order is kept, and a null element throws inside the single Copy.
		/// </summary>
		public static ObservableCollection<XPBPrescribeTableCompare> Copy(ObservableCollection<XPBPrescribeTableCompare> aList, bool fIDX, bool fChild)
		{
			if (aList == null) return null;
			ObservableCollection<XPBPrescribeTableCompare> a = new ObservableCollection<XPBPrescribeTableCompare>();
			foreach (XPBPrescribeTableCompare x in aList)
			{
				a.Add(XPBPrescribeTableCompare.Copy(x, fIDX, fChild));
			}
			return a;
		}

		/// <summary>
		/// Each of the six columns is checked on its own, so one row can print up to six lines.
		/// Only null counts; empty strings pass, and the method returns without throwing unless a
		/// is null.
		/// </summary>
		public static void CheckData(string sFile, XPBPrescribeTableCompare a, bool fChild)
		{
			if (a.CoDrugName == null)
				Console.WriteLine("ERROR: {0} PBPrescribeTableCompare.CoDrugName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			if (a.CoComponent == null)
				Console.WriteLine("ERROR: {0} PBPrescribeTableCompare.CoComponent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			if (a.CoFunctionality == null)
				Console.WriteLine("ERROR: {0} PBPrescribeTableCompare.CoFunctionality is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			if (a.CoMainCure == null)
				Console.WriteLine("ERROR: {0} PBPrescribeTableCompare.CoMainCure is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			if (a.CoCause == null)
				Console.WriteLine("ERROR: {0} PBPrescribeTableCompare.CoCause is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			if (a.CoNote == null)
				Console.WriteLine("ERROR: {0} PBPrescribeTableCompare.CoNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
		}

		public static void CheckData(string sFile, ObservableCollection<XPBPrescribeTableCompare> aList, bool fChild)
		{
			if (aList == null) return;
			foreach (XPBPrescribeTableCompare a in aList)
			{
				XPBPrescribeTableCompare.CheckData(sFile, a, fChild);
			}
		}

		/// <summary>
		/// Returns CoDrugName, which may be null.
		/// </summary>
		public string GetName()
		{
			return this.CoDrugName;
		}

		public string GetIdxName()
		{
			// With IDX 9, XParent_IDX 4, XSource_IDX -1 and CoDrugName "d" the result is
			// "PrescribeTableCompare: 9: 4: -1: d".
			return "PrescribeTableCompare: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.CoDrugName;
		}

		public string GetIdxParent()
		{
			// The prefix has no space after its colon, for example "PrescribeTableCompare:9: 4:
			// -1".
			return "PrescribeTableCompare:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
		}

		public string GetHeaderStr()
		{
			// With the values above and CoComponent "k" this gives "9: 4: -1: d: k". A null column
			// leaves its slot empty.
			return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.CoDrugName + ": " + this.CoComponent;
		}

		public static void ResetIdx(XPBPrescribeTableCompare a)
		{
			if (a == null) return;
			// -1 matches the constructor's default for the two link ids.
			a.IDX = -1;
		}

		public static void ResetIdxAll(ObservableCollection<XPBPrescribeTableCompare> aList)
		{
			// A null list is ignored, and null elements are skipped by ResetIdx's null check.
			if (aList == null) return;
			foreach (XPBPrescribeTableCompare a in aList)
			{
				XPBPrescribeTableCompare.ResetIdx(a);
			}
		}


	}

}
