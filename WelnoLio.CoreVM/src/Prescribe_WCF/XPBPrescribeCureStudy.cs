/*
 * Holds a cure-study record under a prescription: the shared bookkeeping fields plus a tag and a
 * study text, with no child collections. Copy duplicates it field by field and can keep IDX.
 * CheckData logs one console line for each null text field. ResetIdx sets IDX to -1. Each has a
 * list overload that treats a null list as nothing to do.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Prescribe_WCF
{ 
	public class XPBPrescribeCureStudy : IBase 
	{
		/// <summary>
		/// The parent link defaults to a PrescribePrescrip record, and both indexes start at -1.
		/// IDX is not set, so it keeps its default of 0.
		/// </summary>
		public XPBPrescribeCureStudy() 
		{ 
			XSource_IDX				= -1;
			XParent_IDX				= -1;
			XParent_TBL				= "PrescribePrescrip";
			XParent_OBJ				= "PBPrescribePrescrip";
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

		public string CsTag { get; set; } 
		public string CsCureStudy { get; set; } 

		// Header Name

		public string GetName()
		{
			return CsTag;
		}

		public string GetIdxName()
		{
			// For example, IDX 3, XParent_IDX 8, XSource_IDX -1 and CsTag "t" give
			// "PrescribeCureStudy: 3: 8: -1: t".
			return "PrescribeCureStudy: " +  IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CsTag;			
		}

		public string GetIdxParent()
		{
			return "PrescribeCureStudy:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();						
		}

		public string GetHeaderStr()
		{
			return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CsTag;
		}

		/// <summary>
		/// With fIDX false the copy's IDX stays 0 from construction. The copied timestamps replace
		/// the constructor's DateTime.Now values.
		/// </summary>
		public static XPBPrescribeCureStudy Copy(XPBPrescribeCureStudy a, bool fIDX, bool fChild)
		{
			XPBPrescribeCureStudy o = new XPBPrescribeCureStudy();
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
			o.CsTag						= a.CsTag;
			o.CsCureStudy						= a.CsCureStudy;
			return o;
		}

		/// <summary>
		/// The result keeps the source order and count. An empty list yields a new empty list, and
		/// a null list yields null.
		/// </summary>
		public static ObservableCollection<XPBPrescribeCureStudy> Copy(ObservableCollection<XPBPrescribeCureStudy> aList, bool fIDX, bool fChild)
		{
			if (aList == null) return null;
			ObservableCollection<XPBPrescribeCureStudy> oList = new ObservableCollection<XPBPrescribeCureStudy>();
			foreach (XPBPrescribeCureStudy a in aList)
			{
				oList.Add(Copy(a, fIDX, fChild));
			}
			return oList;
		}

		/// <summary>
		/// a must be non-null. At most two lines are written, one for each null field, and an empty
		/// string is not reported.
		/// </summary>
		public static void CheckData(string sFile, XPBPrescribeCureStudy a, bool fChild)
		{
			if (a.CsTag == null)
			{
				Console.WriteLine("ERROR: {0} PBPrescribeCureStudy.CsTag is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			if (a.CsCureStudy == null)
			{
				Console.WriteLine("ERROR: {0} PBPrescribeCureStudy.CsCureStudy is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
		}

		public static void CheckData(string sFile, ObservableCollection<XPBPrescribeCureStudy> aList, bool fChild)
		{
			if (aList == null) return;
			foreach (XPBPrescribeCureStudy a in aList)
			{
				CheckData(sFile, a, fChild);
			}
		}

		public static void ResetIdx(XPBPrescribeCureStudy o)
		{
			if (o == null) return;
			// After a reset, IDX is -1, which differs from the 0 a fresh instance gets.
			o.IDX = -1;
		}

		public static void ResetIdxAll(ObservableCollection<XPBPrescribeCureStudy> aList)
		{
			if (aList == null) return;
			foreach (XPBPrescribeCureStudy o in aList)
			{
				ResetIdx(o);
			}
		}
	}
}
