/*
 * Holds one current-study entry, a From and Value string pair, plus bookkeeping fields that point
 * to a parent chapter record. The constructor sets defaults, and Copy builds a new instance field
 * by field, taking the index and source index only as the caller asks. The list overloads of Copy,
 * CheckData and ResetIdxAll walk the elements and pass each one to the single-item method.
 * CheckData reports null strings on the console.
 */
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Drug_WCF
{
	public class XDGDgChCurrentStudy : WelnoLio.CoreVM.IBase
	{
		/// <summary>
		/// Every bookkeeping field gets a value here except IDX, which stays at the int default of
		/// 0. The parent table and object both name the drug chapter, and status starts as
		/// WaitingApproval.
		/// </summary>
		public XDGDgChCurrentStudy()
		{
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "DrugChapter";
            XParent_OBJ = "DGDrugChapter";

            // DateTime.Now is read twice, once for each field, so the creation stamp and the time
            // stamp may differ slightly.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Guest;
            // The OR of 2, 4 and 1 gives 7.
            XWritePrvg = 2 | 4 | 1;
            XCurrent = 1;
            XStatus = (int)WelnoLio.CoreVM.MRGStatusType.WaitingApproval;

        }

		/// <summary>
		/// Works on a new instance, so IDX is copied only when fIDX is true and otherwise stays 0.
		/// The From and Value strings are shared, which is harmless because strings are immutable.
		/// </summary>
		public static XDGDgChCurrentStudy Copy(XDGDgChCurrentStudy a, bool fIDX, bool fChild, int iSource = -1)
		{
			XDGDgChCurrentStudy ad = new XDGDgChCurrentStudy();

			if (fIDX) ad.IDX = a.IDX;

			ad.XSource_IDX = a.XSource_IDX;
			// When iSource is 0 or more it replaces a's value. For example, iSource 12 makes
			// XSource_IDX 12, while -1 leaves the copied value.
			if (iSource >= 0) ad.XSource_IDX = iSource;

			ad.XParent_IDX = a.XParent_IDX;
			ad.XParent_TBL = a.XParent_TBL;
			ad.XParent_OBJ = a.XParent_OBJ;

			ad.XCreateTime = a.XCreateTime;
			ad.XTime = a.XTime;
			ad.XOwner = a.XOwner;
			ad.XReadPrvg = a.XReadPrvg;
			ad.XWritePrvg = a.XWritePrvg;
			ad.XCurrent = a.XCurrent;
			ad.XStatus = a.XStatus;

			ad.ChCurrentStudy_From = a.ChCurrentStudy_From;
			ad.ChCurrentStudy_Value = a.ChCurrentStudy_Value;

			return ad;
		}

		/// <summary>
		/// Gives null for a null input list. Otherwise it builds a new list of copies in the same
		/// order, all made with the same flags and source index.
		/// </summary>
		public static ObservableCollection<XDGDgChCurrentStudy> Copy(ObservableCollection<XDGDgChCurrentStudy> aList, bool fIDX, bool fChild, int iSource = -1)
		{
			if (aList == null) return null;

			ObservableCollection<XDGDgChCurrentStudy> aListTarget = new ObservableCollection<XDGDgChCurrentStudy>();

			foreach (XDGDgChCurrentStudy sItem in aList)
			{
				aListTarget.Add(XDGDgChCurrentStudy.Copy(sItem, fIDX, fChild, iSource));
			}

			return aListTarget;
		}

		public static void Merge(XDGDgChCurrentStudy x, XDGDgChCurrentStudy a)
		{
		}

		/// <summary>
		/// Appends aList's objects by reference, with no duplicate or ordering check. A null aList
		/// leaves xList as it was.
		/// </summary>
		public static void Merge(ObservableCollection<XDGDgChCurrentStudy> xList, ObservableCollection<XDGDgChCurrentStudy> aList)
		{
			if (aList == null) return;

			if (xList == null)
			{
				xList = aList;
			}
			else
			{
				foreach (XDGDgChCurrentStudy a in aList)
				{
					xList.Add(a);
				}
			}
		}

		/// <summary>
		/// Checks both strings for null only, so an empty string is accepted. Each problem becomes
		/// one console line that carries the file name, IDX and parent details.
		/// </summary>
		public static void CheckData(string sFile, XDGDgChCurrentStudy a, bool fChild)
		{
			if (a.ChCurrentStudy_From == null)
			{
				Console.WriteLine("ERROR: {0} DGDgChCurrentStudy.ChCurrentStudy_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			if (a.ChCurrentStudy_Value == null)
			{
				Console.WriteLine("ERROR: {0} DGDgChCurrentStudy.ChCurrentStudy_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
		}

		public static void CheckData(string sFile, ObservableCollection<XDGDgChCurrentStudy> aList, bool fChild)
		{
			if (aList == null) return;

			foreach (XDGDgChCurrentStudy a in aList)
			{
				XDGDgChCurrentStudy.CheckData(sFile, a, fChild);
			}
		}

		#region IBase 구현
		public string GetName()
		{
			return ChCurrentStudy_From;
		}

		public string GetIdxName()
		{
			// Example: IDX 4, parent 2, source 7 and From "y" produce "DgChCurrentStudy: 4: 2: 7:
			// y".
			return "DgChCurrentStudy: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + ChCurrentStudy_From;
		}

		public string GetIdxParent()
		{
			return "DgChCurrentStudy:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
		}

		public string GetHeaderStr()
		{
			return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + ChCurrentStudy_From + ": " + ChCurrentStudy_Value;
		}

		/// <summary>
		/// A null item returns without change. Otherwise IDX becomes -1.
		/// </summary>
		public static void ResetIdx(XDGDgChCurrentStudy a)
		{
			if (a == null) return;

			a.IDX = -1;
		}

		public static void ResetIdxAll(ObservableCollection<XDGDgChCurrentStudy> aList)
		{
			if (aList == null) return;

			foreach (XDGDgChCurrentStudy a in aList)
			{
				ResetIdx(a);
			}
		}
		#endregion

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
		public string ChCurrentStudy_From { get; set; }
		public string ChCurrentStudy_Value { get; set; }
	}
}
