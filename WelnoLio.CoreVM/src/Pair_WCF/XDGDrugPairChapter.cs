/*
 * Holds one chapter record: bookkeeping fields (IDX, parent and source links, owner, read and
 * write privileges, status, timestamps), chapter text, picture and video file names, an iSeq
 * number and an ObservableCollection of XDGDrugPairSection children. The static helpers walk this
 * two-level tree. Copy builds a new chapter and, when fChild is set, hands the section list to
 * XDGDrugPairSection.Copy with the same flags. CheckData logs null text fields and then descends
 * into the sections, and ResetIdx sets IDX to -1 and always descends. The string getters format
 * identifying numbers for display or logging.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Pair_WCF
{
	public class XDGDrugPairChapter : IBase
	{
		public int IDX { get; set; }

		public int XSource_IDX { get; set; }

		public int XParent_IDX { get; set; }

		public string XParent_TBL { get; set; }

		public string XParent_OBJ { get; set; }

		public Nullable<DateTime> XCreateTime { get; set; }

		public Nullable<DateTime> XTime { get; set; }

		public string XOwner { get; set; }

		public int XReadPrvg { get; set; }

		public int XWritePrvg { get; set; }

		public int XCurrent { get; set; }

		public int XStatus { get; set; }

		public string Chapter { get; set; }

		public string ChName { get; set; }

		public string ChPictureFile { get; set; }

		public string ChVideoFile { get; set; }

		public int iSeq { get; set; }

		/// <summary>
		/// Stays null after construction; it is filled only when Copy runs with fChild set or when
		/// the property is assigned.
		/// </summary>
		public ObservableCollection<XDGDrugPairSection> aDrugPairSection { get; set; }

		public XDGDrugPairChapter()
		{
			// IDX is not set here and keeps the int default 0, while the text and file fields stay
			// null; both timestamps take the current local time.
			XSource_IDX = -1;
			XParent_IDX = -1;
			XParent_TBL = "";
			XParent_OBJ = "";
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = "System";
			XReadPrvg = (int)MRGPrvgType.Guest;
			XWritePrvg = (int)MRGPrvgType.Developer;
			XCurrent = 1;
			XStatus = (int)MRGStatusType.WaitingApproval;
		}

		public static XDGDrugPairChapter Copy(XDGDrugPairChapter a, bool fIDX, bool fChild)
		{
			// The source must not be null, since reading its fields throws NullReferenceException;
			// with fIDX false the copy keeps IDX 0 from the constructor, not the -1 that ResetIdx
			// writes.
			XDGDrugPairChapter rt = new XDGDrugPairChapter();

			if (fIDX) rt.IDX        = a.IDX;
			rt.XSource_IDX          = a.XSource_IDX;
			rt.XParent_IDX          = a.XParent_IDX;
			rt.XParent_TBL          = a.XParent_TBL;
			rt.XParent_OBJ          = a.XParent_OBJ;
			// These assignments overwrite the DateTime.Now values set by the constructor, so a
			// copy keeps the source's times.
			rt.XCreateTime          = a.XCreateTime;
			rt.XTime                = a.XTime;
			rt.XOwner               = a.XOwner;
			rt.XReadPrvg            = a.XReadPrvg;
			rt.XWritePrvg           = a.XWritePrvg;
			rt.XCurrent             = a.XCurrent;
			rt.XStatus              = a.XStatus;
			rt.Chapter              = a.Chapter;
			rt.ChName               = a.ChName;
			rt.ChPictureFile        = a.ChPictureFile;
			rt.ChVideoFile          = a.ChVideoFile;
			rt.iSeq                 = a.iSeq;
			// Without fChild, rt.aDrugPairSection stays null even when the source has sections;
			// with it, both flags pass down, so the sections get the same IDX treatment.
			if (fChild)
			{
			rt.aDrugPairSection     = XDGDrugPairSection.Copy(a.aDrugPairSection, fIDX, fChild);
			}
			return rt;
		}

		public static ObservableCollection<XDGDrugPairChapter> Copy(ObservableCollection<XDGDrugPairChapter> aList, bool fIDX, bool fChild)
		{
			// A null list yields null, not an empty collection; an empty list yields a new empty
			// one.
			if (aList == null) return null;

			ObservableCollection<XDGDrugPairChapter> rt = new ObservableCollection<XDGDrugPairChapter>();

			foreach (XDGDrugPairChapter aOb in aList)
			{
				rt.Add(Copy(aOb, fIDX, fChild));
			}
			return rt;
		}

		public static void CheckData(string sFile, XDGDrugPairChapter a, bool fChild)
		{
			// Only Chapter and ChName are checked; a miss writes one console line and the method
			// carries on without throwing.
			if (a.Chapter == null) { Console.WriteLine("ERROR: {0} DGDrugPairChapter.Chapter is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
			if (a.ChName == null) { Console.WriteLine("ERROR: {0} DGDrugPairChapter.ChName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }

			// Sections are checked only when fChild is set, with the same file label passed down.
			if (fChild)
			{
			XDGDrugPairSection.CheckData(sFile, a.aDrugPairSection, fChild);
			}
		}

		public static void CheckData(string sFile, ObservableCollection<XDGDrugPairChapter> aList, bool fChild)
		{
			if (aList == null) return;

			foreach (XDGDrugPairChapter aOb in aList) { CheckData(sFile, aOb, fChild); }
		}

		public string GetName()
		{
			return this.ChName;
		}

		public string GetIdxName()
		{
			// With IDX 3, XParent_IDX 1, XSource_IDX -1 and ChName "A" this gives
			// "DrugPairChapter: 3: 1: -1: A"; a null ChName concatenates as empty text.
			return "DrugPairChapter: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + ChName;
		}

		public string GetIdxParent()
		{
			// Same numbers without the name and with no space after the first colon, for example
			// "DrugPairChapter:3: 1: -1".
			return "DrugPairChapter:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
		}

		public string GetHeaderStr()
		{
			return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + Chapter + ": " + ChName;
		}

		public static void ResetIdx(XDGDrugPairChapter a)
		{
			// Unlike Copy and CheckData, this method takes no flag, so the sections are always
			// reset too.
			if (a == null) return;

			a.IDX = -1;
			XDGDrugPairSection.ResetIdxAll(a.aDrugPairSection);
		}

		public static void ResetIdxAll(ObservableCollection<XDGDrugPairChapter> aList)
		{
			if (aList == null) return;

			foreach (XDGDrugPairChapter aOb in aList) { ResetIdx(aOb); }
		}
	}
}
