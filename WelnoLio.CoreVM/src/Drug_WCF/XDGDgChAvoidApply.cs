/*
 * Holds one avoid-apply entry, a pair of From and Value strings, together with bookkeeping fields
 * that link it to a parent chapter record. The constructor fills defaults. Copy makes a new
 * instance from an existing one, and the list overloads apply the single-item method to each
 * element. CheckData writes a console line for each required string that is null. ResetIdx sets
 * the index of one item or a whole list to -1.
 */
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Drug_WCF
{
	public class XDGDgChAvoidApply : WelnoLio.CoreVM.IBase
	{
		/// <summary>
		/// Sets every bookkeeping field except IDX, which keeps the int default of 0. The parent
		/// defaults name the chapter table and object, read privilege starts at the Guest level,
		/// and status starts as WaitingApproval.
		/// </summary>
		public XDGDgChAvoidApply()
		{
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "DrugChapter";
            XParent_OBJ = "DGDrugChapter";

            // Each of these two lines reads DateTime.Now on its own, in local time, so the two
            // stamps can differ by a few ticks.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Guest;
            // ORs 1, 2 and 4, so the stored value is 7.
            XWritePrvg = 2 | 4 | 1;
            XCurrent = 1;
            XStatus = (int)WelnoLio.CoreVM.MRGStatusType.WaitingApproval;

        }

		/// <summary>
		/// Starts from a freshly constructed instance, so any field that is not copied keeps its
		/// constructor default. For example, when fIDX is false, IDX stays 0.
		/// </summary>
		public static XDGDgChAvoidApply Copy(XDGDgChAvoidApply a, bool fIDX, bool fChild, int iSource = -1)
		{
			XDGDgChAvoidApply ad = new XDGDgChAvoidApply();

			if (fIDX) ad.IDX = a.IDX;

			ad.XSource_IDX = a.XSource_IDX;
			// A non-negative iSource replaces the copied value. For example, iSource 5 gives
			// XSource_IDX 5, while the default of -1 keeps a's own value.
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

			ad.ChAvoidApply_From = a.ChAvoidApply_From;
			ad.ChAvoidApply_Value = a.ChAvoidApply_Value;

			return ad;
		}

		/// <summary>
		/// A null list gives null, not an empty list. Each element goes through the single-item
		/// Copy with the same flags, so the result keeps the order of the source.
		/// </summary>
		public static ObservableCollection<XDGDgChAvoidApply> Copy(ObservableCollection<XDGDgChAvoidApply> aList, bool fIDX, bool fChild, int iSource = -1)
		{
			if (aList == null) return null;

			ObservableCollection<XDGDgChAvoidApply> aListTarget = new ObservableCollection<XDGDgChAvoidApply>();

			foreach (XDGDgChAvoidApply sItem in aList)
			{
				aListTarget.Add(XDGDgChAvoidApply.Copy(sItem, fIDX, fChild, iSource));
			}

			return aListTarget;
		}

		public static void Merge(XDGDgChAvoidApply x, XDGDgChAvoidApply a)
		{
		}

		/// <summary>
		/// Adds the objects of aList themselves, not copies, and does not check for duplicates, so
		/// an object appended twice appears twice. A null aList returns at once.
		/// </summary>
		public static void Merge(ObservableCollection<XDGDgChAvoidApply> xList, ObservableCollection<XDGDgChAvoidApply> aList)
		{
			if (aList == null) return;

			if (xList == null)
			{
				xList = aList;
			}
			else
			{
				foreach (XDGDgChAvoidApply a in aList)
				{
					xList.Add(a);
				}
			}
		}

		/// <summary>
		/// Only writes a line to the console for each null field and then returns. It never throws,
		/// and an empty string passes because the check is for null only.
		/// </summary>
		public static void CheckData(string sFile, XDGDgChAvoidApply a, bool fChild)
		{
			if (a.ChAvoidApply_From == null)
			{
				Console.WriteLine("ERROR: {0} DGDgChAvoidApply.ChAvoidApply_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			if (a.ChAvoidApply_Value == null)
			{
				Console.WriteLine("ERROR: {0} DGDgChAvoidApply.ChAvoidApply_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
		}

		public static void CheckData(string sFile, ObservableCollection<XDGDgChAvoidApply> aList, bool fChild)
		{
			if (aList == null) return;

			foreach (XDGDgChAvoidApply a in aList)
			{
				XDGDgChAvoidApply.CheckData(sFile, a, fChild);
			}
		}

		#region IBase 구현
		public string GetName()
		{
			return ChAvoidApply_From;
		}

		public string GetIdxName()
		{
			// String concatenation turns a null From into empty text. For example, IDX 3, parent
			// 10, source -1 and From "x" give "DgChAvoidApply: 3: 10: -1: x".
			return "DgChAvoidApply: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + ChAvoidApply_From;
		}

		public string GetIdxParent()
		{
			return "DgChAvoidApply:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
		}

		public string GetHeaderStr()
		{
			return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + ChAvoidApply_From + ": " + ChAvoidApply_Value;
		}

		/// <summary>
		/// Uses -1 to mark the item as unindexed, which is different from the 0 that Copy leaves
		/// when fIDX is false. A null item is ignored.
		/// </summary>
		public static void ResetIdx(XDGDgChAvoidApply a)
		{
			if (a == null) return;

			a.IDX = -1;
		}

		public static void ResetIdxAll(ObservableCollection<XDGDgChAvoidApply> aList)
		{
			if (aList == null) return;

			foreach (XDGDgChAvoidApply a in aList)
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
		public string ChAvoidApply_From { get; set; }
		public string ChAvoidApply_Value { get; set; }
	}
}
