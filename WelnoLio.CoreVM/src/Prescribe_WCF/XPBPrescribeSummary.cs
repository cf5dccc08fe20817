/*
 * Holds a summary record under a chapter: the shared bookkeeping fields, three texts, a total
 * count, and two child lists of explanations and questions. Copy can keep IDX and copy both lists.
 * CheckData logs each null text and can check both lists. ResetIdx sets IDX to -1 here and through
 * both lists. Each has a list overload that returns early on a null list.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Prescribe_WCF
{ 
	public class XPBPrescribeSummary : IBase 
	{
		/// <summary>
		/// The parent link defaults to PrescribeChapter and PBPrescribeChapter. IDX is not set and
		/// stays 0, and both child lists start null.
		/// </summary>
		public XPBPrescribeSummary() 
		{ 
			XSource_IDX				= -1;
			XParent_IDX				= -1;
			XParent_TBL				= "PrescribeChapter";
			XParent_OBJ				= "PBPrescribeChapter";
			XCreateTime 			= DateTime.Now;
			XTime 					= DateTime.Now;
			XOwner 					= "System";
			XReadPrvg 				= (int)MRGPrvgType.Guest;
			XWritePrvg 				= (int)MRGPrvgType.Developer;
			XCurrent 				= 1;
			XStatus 				= (int)MRGStatusType.WaitingApproval;
		}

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

		public string SuName { get; set; } 
		public string SuDefinition { get; set; } 
		public string SuAdapt { get; set; } 
		public int SuTotalNum { get; set; } 
		public ObservableCollection<XPBPrescribeExplanation> aPrescribeExplanation { get; set; } 
		public ObservableCollection<XPBPrescribeQuestion> aPrescribeQuestion { get; set; } 

		// Header Name

		public string GetName()
		{
			return SuName;
		}

		public string GetIdxName()
		{
			// For example, IDX 1, XParent_IDX 9, XSource_IDX -1 and SuName "s" give
			// "PrescribeSummary: 1: 9: -1: s".
			return "PrescribeSummary: " +  IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + SuName;			
		}

		public string GetIdxParent()
		{
			return "PrescribeSummary:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();						
		}

		public string GetHeaderStr()
		{
			return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + SuName;
		}

		/// <summary>
		/// SuTotalNum is copied as it is and is not recomputed from the child lists. With fIDX
		/// false the copy has IDX 0.
		/// </summary>
		public static XPBPrescribeSummary Copy(XPBPrescribeSummary a, bool fIDX, bool fChild)
		{
			XPBPrescribeSummary o = new XPBPrescribeSummary();
			if (fIDX) o.IDX	= a.IDX;
			o.XSource_IDX		= a.XSource_IDX;
			o.XParent_IDX		= a.XParent_IDX;
			o.XParent_TBL		= a.XParent_TBL;
			o.XParent_OBJ		= a.XParent_OBJ;
			o.XCreateTime		= a.XCreateTime;
			o.XTime			= a.XTime;
			o.XOwner			= a.XOwner;
			o.XReadPrvg		= a.XReadPrvg;
			o.XWritePrvg		= a.XWritePrvg;
			o.XCurrent		= a.XCurrent;
			o.XStatus						= a.XStatus;
			o.SuName						= a.SuName;
			o.SuDefinition						= a.SuDefinition;
			o.SuAdapt						= a.SuAdapt;
			o.SuTotalNum						= a.SuTotalNum;
			// Both child lists are copied with the same fIDX and fChild flags. Without fChild both
			// lists stay null.
			if (fChild)
			{
				o.aPrescribeExplanation 		= XPBPrescribeExplanation.Copy(a.aPrescribeExplanation, fIDX, fChild);
				o.aPrescribeQuestion 		= XPBPrescribeQuestion.Copy(a.aPrescribeQuestion, fIDX, fChild);
			}
			return o;
		}

		public static ObservableCollection<XPBPrescribeSummary> Copy(ObservableCollection<XPBPrescribeSummary> aList, bool fIDX, bool fChild)
		{
			if (aList == null) return null;
			ObservableCollection<XPBPrescribeSummary> oList = new ObservableCollection<XPBPrescribeSummary>();
			foreach (XPBPrescribeSummary a in aList)
			{
				oList.Add(Copy(a, fIDX, fChild));
			}
			return oList;
		}

		/// <summary>
		/// a must be non-null. SuTotalNum is an int and cannot be null, so only the three text
		/// fields are tested.
		/// </summary>
		public static void CheckData(string sFile, XPBPrescribeSummary a, bool fChild)
		{
			if (a.SuName == null)
			{
				Console.WriteLine("ERROR: {0} PBPrescribeSummary.SuName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			if (a.SuDefinition == null)
			{
				Console.WriteLine("ERROR: {0} PBPrescribeSummary.SuDefinition is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			if (a.SuAdapt == null)
			{
				Console.WriteLine("ERROR: {0} PBPrescribeSummary.SuAdapt is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			// The explanation list is checked before the question list, so its lines come first in
			// the console output.
			if (fChild)
			{
				XPBPrescribeExplanation.CheckData(sFile, a.aPrescribeExplanation, fChild);
				XPBPrescribeQuestion.CheckData(sFile, a.aPrescribeQuestion, fChild);
			}
		}

		public static void CheckData(string sFile, ObservableCollection<XPBPrescribeSummary> aList, bool fChild)
		{
			if (aList == null) return;
			foreach (XPBPrescribeSummary a in aList)
			{
				CheckData(sFile, a, fChild);
			}
		}

		/// <summary>
		/// Both child lists are reset whatever the flags. The explanation list's overload returns
		/// at once when that list is null.
		/// </summary>
		public static void ResetIdx(XPBPrescribeSummary o)
		{
			if (o == null) return;
			o.IDX = -1;
			XPBPrescribeExplanation.ResetIdxAll(o.aPrescribeExplanation);
			XPBPrescribeQuestion.ResetIdxAll(o.aPrescribeQuestion);
		}

		public static void ResetIdxAll(ObservableCollection<XPBPrescribeSummary> aList)
		{
			if (aList == null) return;
			foreach (XPBPrescribeSummary o in aList)
			{
				ResetIdx(o);
			}
		}
	}
}
