/*
 * Models a drug section under a chapter, with scalar section fields and two child collections:
 * character entries and drugs. Copy clones the scalar fields and, when fChild is set, clones both
 * child lists by passing the same flags and source index down to each child type. CheckData and
 * ResetIdx go down into the children in the same way, so one call on a section list covers the
 * whole subtree. Merge combines only the character lists of two sections.
 */
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Drug_WCF
{
	public class XDGDrugSection : WelnoLio.CoreVM.IBase
	{
		/// <summary>
		/// IDX and both child collections are left at their defaults, 0 and null, until a caller
		/// sets them. Status starts as WaitingApproval.
		/// </summary>
		public XDGDrugSection()
		{
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "DrugChapter";
            XParent_OBJ = "DGDrugChapter";

            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Guest;
            // Evaluates to 7, as in the child types.
            XWritePrvg = 2 | 4 | 1;
            XCurrent = 1;
            XStatus = (int)WelnoLio.CoreVM.MRGStatusType.WaitingApproval;

        }

		/// <summary>
		/// When fChild is false, the new section's child lists stay null because the constructor
		/// does not create them. IDX stays 0 unless fIDX is true.
		/// </summary>
		public static XDGDrugSection Copy(XDGDrugSection a, bool fIDX, bool fChild, int iSource = -1)
		{
			XDGDrugSection ad = new XDGDrugSection();

			if (fIDX) ad.IDX = a.IDX;

			ad.XSource_IDX = a.XSource_IDX;
			// Non-negative iSource overrides the copied value. The same iSource is also passed to
			// every child copy below.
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

			ad.SeSection = a.SeSection;
			ad.SeName = a.SeName;
			ad.SePictureFile = a.SePictureFile;
			ad.SeVideoFile = a.SeVideoFile;
			ad.iSeq = a.iSeq;

			// The flags fIDX, fChild and iSource pass down unchanged. For a null aDgSeCharacter,
			// the list Copy returns null, so the clone also has none.
			if (fChild)
			{
				ad.aDgSeCharacter = XDGDgSeCharacter.Copy(a.aDgSeCharacter, fIDX, fChild, iSource);
				ad.aDrug = XDGDrug.Copy(a.aDrug, fIDX, fChild, iSource);
			}

			return ad;
		}

		public static ObservableCollection<XDGDrugSection> Copy(ObservableCollection<XDGDrugSection> aList, bool fIDX, bool fChild, int iSource = -1)
		{
			if (aList == null) return null;

			ObservableCollection<XDGDrugSection> aListTarget = new ObservableCollection<XDGDrugSection>();

			foreach (XDGDrugSection sItem in aList)
			{
				aListTarget.Add(XDGDrugSection.Copy(sItem, fIDX, fChild, iSource));
			}

			return aListTarget;
		}

		public static void Merge(XDGDrugSection x, XDGDrugSection a)
		{
			// Creates an empty target list first when x has no character list but a does. The list
			// Merge then appends a's character objects, by reference, into x's list.
			if (x.aDgSeCharacter == null && a.aDgSeCharacter != null) x.aDgSeCharacter = new ObservableCollection<XDGDgSeCharacter>();
			XDGDgSeCharacter.Merge(x.aDgSeCharacter, a.aDgSeCharacter);
		}

		public static void Merge(ObservableCollection<XDGDrugSection> xList, ObservableCollection<XDGDrugSection> aList)
		{
			// Whole sections are appended by reference, without merging sections that match, so a
			// section present in both lists ends up twice.
			if (aList == null) return;

			if (xList == null)
			{
				xList = aList;
			}
			else
			{
				foreach (XDGDrugSection a in aList)
				{
					xList.Add(a);
				}
			}
		}

		/// <summary>
		/// Checks SeSection and SeName for null only. SePictureFile and SeVideoFile may be null
		/// without a report.
		/// </summary>
		public static void CheckData(string sFile, XDGDrugSection a, bool fChild)
		{
			if (a.SeSection == null)
			{
				Console.WriteLine("ERROR: {0} DGDrugSection.SeSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			if (a.SeName == null)
			{
				Console.WriteLine("ERROR: {0} DGDrugSection.SeName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			// With fChild set, both child lists are checked with the same file name. A null
			// character list is skipped by its list overload.
			if (fChild)
			{
				XDGDgSeCharacter.CheckData(sFile, a.aDgSeCharacter, fChild);
				XDGDrug.CheckData(sFile, a.aDrug, fChild);
			}
		}

		public static void CheckData(string sFile, ObservableCollection<XDGDrugSection> aList, bool fChild)
		{
			if (aList == null) return;

			foreach (XDGDrugSection a in aList)
			{
				XDGDrugSection.CheckData(sFile, a, fChild);
			}
		}

		#region IBase 구현
		public string GetName()
		{
			return SeName;
		}

		public string GetIdxName()
		{
			return "DrugSection: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + SeName;
		}

		public string GetIdxParent()
		{
			return "DrugSection:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
		}

		public string GetHeaderStr()
		{
			// Example: IDX 2, parent 5, source -1, section "A" and name "B" give "2: 5: -1: A: B".
			return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + SeSection + ": " + SeName;
		}

		/// <summary>
		/// Sets the section's IDX to -1 and then resets the indexes of both child lists, so the
		/// whole subtree is marked unindexed. A null section returns at once.
		/// </summary>
		public static void ResetIdx(XDGDrugSection a)
		{
			if (a == null) return;

			a.IDX = -1;
			XDGDgSeCharacter.ResetIdxAll(a.aDgSeCharacter);
			XDGDrug.ResetIdxAll(a.aDrug);
		}

		public static void ResetIdxAll(ObservableCollection<XDGDrugSection> aList)
		{
			if (aList == null) return;

			foreach (XDGDrugSection a in aList)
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
		public string SeSection { get; set; }
		public string SeName { get; set; }
		public string SePictureFile { get; set; }
		public string SeVideoFile { get; set; }
		/// <summary>
		/// Copied by Copy but not used by any other method of this class.
		/// </summary>
		public int iSeq { get; set; }
		public ObservableCollection<XDGDgSeCharacter> aDgSeCharacter { get; set; }
		public ObservableCollection<XDGDrug> aDrug { get; set; }
	}
}
