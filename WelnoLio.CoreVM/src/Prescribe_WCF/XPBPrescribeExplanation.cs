/*
 * Holds an explanation record under a summary: the shared bookkeeping fields plus a functionality
 * text and an explanation text. Copy duplicates the fields and can keep IDX. CheckData writes one
 * console line for each null text. ResetIdx sets IDX to -1. XPBPrescribeSummary calls the list
 * overloads on its explanation list, and a null list there does nothing or gives null.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Prescribe_WCF
{ 
	public class XPBPrescribeExplanation : IBase 
	{
		/// <summary>
		/// The parent link defaults to PrescribeSummary and PBPrescribeSummary, which match the
		/// summary that holds these records. IDX keeps its default of 0.
		/// </summary>
		public XPBPrescribeExplanation() 
		{ 
			XSource_IDX				= -1;
			XParent_IDX				= -1;
			XParent_TBL				= "PrescribeSummary";
			XParent_OBJ				= "PBPrescribeSummary";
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

		public string ExFunctionality { get; set; } 
		public string ExExplanation { get; set; } 

		// Header Name

		public string GetName()
		{
			return ExFunctionality;
		}

		public string GetIdxName()
		{
			// For example, IDX 2, XParent_IDX 6, XSource_IDX -1 and ExFunctionality "f" give
			// "PrescribeExplanation: 2: 6: -1: f". A null ExFunctionality gives an empty tail.
			return "PrescribeExplanation: " +  IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + ExFunctionality;			
		}

		public string GetIdxParent()
		{
			return "PrescribeExplanation:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();						
		}

		public string GetHeaderStr()
		{
			return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + ExFunctionality;
		}

		/// <summary>
		/// With fIDX false the copy keeps IDX 0. The other fields, including XCreateTime and XTime,
		/// come from a.
		/// </summary>
		public static XPBPrescribeExplanation Copy(XPBPrescribeExplanation a, bool fIDX, bool fChild)
		{
			XPBPrescribeExplanation o = new XPBPrescribeExplanation();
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
			o.ExFunctionality						= a.ExFunctionality;
			o.ExExplanation						= a.ExExplanation;
			return o;
		}

		/// <summary>
		/// Element order is kept, and an empty list gives a new empty list.
		/// </summary>
		public static ObservableCollection<XPBPrescribeExplanation> Copy(ObservableCollection<XPBPrescribeExplanation> aList, bool fIDX, bool fChild)
		{
			if (aList == null) return null;
			ObservableCollection<XPBPrescribeExplanation> oList = new ObservableCollection<XPBPrescribeExplanation>();
			foreach (XPBPrescribeExplanation a in aList)
			{
				oList.Add(Copy(a, fIDX, fChild));
			}
			return oList;
		}

		/// <summary>
		/// a must be non-null. Only null values are reported, so an empty string passes, and the
		/// record is left unchanged.
		/// </summary>
		public static void CheckData(string sFile, XPBPrescribeExplanation a, bool fChild)
		{
			if (a.ExFunctionality == null)
			{
				Console.WriteLine("ERROR: {0} PBPrescribeExplanation.ExFunctionality is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			if (a.ExExplanation == null)
			{
				Console.WriteLine("ERROR: {0} PBPrescribeExplanation.ExExplanation is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
		}

		public static void CheckData(string sFile, ObservableCollection<XPBPrescribeExplanation> aList, bool fChild)
		{
			if (aList == null) return;
			foreach (XPBPrescribeExplanation a in aList)
			{
				CheckData(sFile, a, fChild);
			}
		}

		public static void ResetIdx(XPBPrescribeExplanation o)
		{
			if (o == null) return;
			// A fresh instance has IDX 0, and a reset gives -1.
			o.IDX = -1;
		}

		public static void ResetIdxAll(ObservableCollection<XPBPrescribeExplanation> aList)
		{
			if (aList == null) return;
			foreach (XPBPrescribeExplanation o in aList)
			{
				ResetIdx(o);
			}
		}
	}
}
