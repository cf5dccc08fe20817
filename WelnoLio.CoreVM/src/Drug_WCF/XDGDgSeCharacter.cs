/*
 * Holds one character entry of a drug section, a From and Value string pair, whose parent defaults
 * point to the section table instead of the chapter. Construction sets the bookkeeping defaults.
 * Copy creates a new instance and transfers the fields, with flags that decide whether IDX is kept
 * and whether XSource_IDX is replaced. The collection overloads hand each element to the
 * single-item methods, and CheckData logs any null string to the console.
 */
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Drug_WCF
{
	public class XDGDgSeCharacter : WelnoLio.CoreVM.IBase
	{
		/// <summary>
		/// IDX is not set here, so a new instance has index 0. The parent names point to
		/// DrugSection, which matches the section that keeps these entries in its aDgSeCharacter
		/// list.
		/// </summary>
		public XDGDgSeCharacter()
		{
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "DrugSection";
            XParent_OBJ = "DGDrugSection";

            // Two separate DateTime.Now reads can leave the two stamps a few ticks apart.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Guest;
            // 2 | 4 | 1 evaluates to 7.
            XWritePrvg = 2 | 4 | 1;
            XCurrent = 1;
            XStatus = (int)WelnoLio.CoreVM.MRGStatusType.WaitingApproval;

        }

		/// <summary>
		/// A new object is the target, so a false fIDX leaves IDX at 0. Every other field is copied
		/// from a, and strings are shared by reference.
		/// </summary>
		public static XDGDgSeCharacter Copy(XDGDgSeCharacter a, bool fIDX, bool fChild, int iSource = -1)
		{
			XDGDgSeCharacter ad = new XDGDgSeCharacter();

			if (fIDX) ad.IDX = a.IDX;

			ad.XSource_IDX = a.XSource_IDX;
			// An iSource below 0, the default -1, keeps a's XSource_IDX. For example, 3 overrides
			// it to 3.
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

			ad.SeCharacter_From = a.SeCharacter_From;
			ad.SeCharacter_Value = a.SeCharacter_Value;

			return ad;
		}

		/// <summary>
		/// A null list comes back as null. Otherwise the result is a new collection with one copy
		/// per element, in the same order.
		/// </summary>
		public static ObservableCollection<XDGDgSeCharacter> Copy(ObservableCollection<XDGDgSeCharacter> aList, bool fIDX, bool fChild, int iSource = -1)
		{
			if (aList == null) return null;

			ObservableCollection<XDGDgSeCharacter> aListTarget = new ObservableCollection<XDGDgSeCharacter>();

			foreach (XDGDgSeCharacter sItem in aList)
			{
				aListTarget.Add(XDGDgSeCharacter.Copy(sItem, fIDX, fChild, iSource));
			}

			return aListTarget;
		}

		public static void Merge(XDGDgSeCharacter x, XDGDgSeCharacter a)
		{
		}

		/// <summary>
		/// The items are added by reference, so after the call both lists hold the same objects.
		/// Nothing is deduplicated, and a null aList does nothing.
		/// </summary>
		public static void Merge(ObservableCollection<XDGDgSeCharacter> xList, ObservableCollection<XDGDgSeCharacter> aList)
		{
			if (aList == null) return;

			if (xList == null)
			{
				xList = aList;
			}
			else
			{
				foreach (XDGDgSeCharacter a in aList)
				{
					xList.Add(a);
				}
			}
		}

		/// <summary>
		/// Only null counts as missing, so empty strings pass. The method reports on the console
		/// and does not throw.
		/// </summary>
		public static void CheckData(string sFile, XDGDgSeCharacter a, bool fChild)
		{
			if (a.SeCharacter_From == null)
			{
				Console.WriteLine("ERROR: {0} DGDgSeCharacter.SeCharacter_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			if (a.SeCharacter_Value == null)
			{
				Console.WriteLine("ERROR: {0} DGDgSeCharacter.SeCharacter_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
		}

		public static void CheckData(string sFile, ObservableCollection<XDGDgSeCharacter> aList, bool fChild)
		{
			if (aList == null) return;

			foreach (XDGDgSeCharacter a in aList)
			{
				XDGDgSeCharacter.CheckData(sFile, a, fChild);
			}
		}

		#region IBase 구현
		public string GetName()
		{
			return SeCharacter_From;
		}

		public string GetIdxName()
		{
			// Example: IDX 1, parent 9, source -1 and From "z" produce "DgSeCharacter: 1: 9: -1:
			// z".
			return "DgSeCharacter: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + SeCharacter_From;
		}

		public string GetIdxParent()
		{
			return "DgSeCharacter:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
		}

		public string GetHeaderStr()
		{
			return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + SeCharacter_From + ": " + SeCharacter_Value;
		}

		/// <summary>
		/// -1 marks an item as having no index. A null item is skipped.
		/// </summary>
		public static void ResetIdx(XDGDgSeCharacter a)
		{
			if (a == null) return;

			a.IDX = -1;
		}

		public static void ResetIdxAll(ObservableCollection<XDGDgSeCharacter> aList)
		{
			if (aList == null) return;

			foreach (XDGDgSeCharacter a in aList)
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
		public string SeCharacter_From { get; set; }
		public string SeCharacter_Value { get; set; }
	}
}
