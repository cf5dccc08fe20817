/*
 * Holds a customerize record under a cure application: the shared bookkeeping fields plus three
 * symptom texts, a drug text and a functionality text. Copy makes a field-by-field duplicate and
 * can keep IDX. CheckData writes a console line for each null text. ResetIdx sets IDX to -1.
 * XPBPrescribeCureApply calls the list overloads of all three on its child list, and those
 * overloads return early on a null list.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Prescribe_WCF
{ 
	public class XPBPrescribeCustomerize : IBase 
	{
		/// <summary>
		/// The parent link defaults to PrescribeCureApply and PBPrescribeCureApply. These match the
		/// cure application that holds these records in its child list. IDX is not set, so it stays
		/// 0.
		/// </summary>
		public XPBPrescribeCustomerize() 
		{ 
			XSource_IDX				= -1;
			XParent_IDX				= -1;
			XParent_TBL				= "PrescribeCureApply";
			XParent_OBJ				= "PBPrescribeCureApply";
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

		public string CmSymptom1 { get; set; } 
		public string CmSymptom2 { get; set; } 
		public string CmSymptom3 { get; set; } 
		public string CmDrug { get; set; } 
		public string CmFunctionality { get; set; } 

		// Header Name

		public string GetName()
		{
			// The first symptom serves as the display name, so a record with only CmSymptom2 or
			// CmSymptom3 filled returns null here.
			return CmSymptom1;
		}

		public string GetIdxName()
		{
			// For example, IDX 4, XParent_IDX 5, XSource_IDX -1 and CmSymptom1 "fever" give
			// "PrescribeCustomerize: 4: 5: -1: fever".
			return "PrescribeCustomerize: " +  IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CmSymptom1;			
		}

		public string GetIdxParent()
		{
			return "PrescribeCustomerize:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();						
		}

		public string GetHeaderStr()
		{
			return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CmSymptom1;
		}

		/// <summary>
		/// Every scalar and text field is assigned from a. IDX is copied only when fIDX is set, so
		/// otherwise the copy has IDX 0.
		/// </summary>
		public static XPBPrescribeCustomerize Copy(XPBPrescribeCustomerize a, bool fIDX, bool fChild)
		{
			XPBPrescribeCustomerize o = new XPBPrescribeCustomerize();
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
			o.CmSymptom1						= a.CmSymptom1;
			o.CmSymptom2						= a.CmSymptom2;
			o.CmSymptom3						= a.CmSymptom3;
			o.CmDrug						= a.CmDrug;
			o.CmFunctionality						= a.CmFunctionality;
			return o;
		}

		/// <summary>
		/// XPBPrescribeCureApply.Copy calls this for its children, so a null child list there stays
		/// null in the copy.
		/// </summary>
		public static ObservableCollection<XPBPrescribeCustomerize> Copy(ObservableCollection<XPBPrescribeCustomerize> aList, bool fIDX, bool fChild)
		{
			if (aList == null) return null;
			ObservableCollection<XPBPrescribeCustomerize> oList = new ObservableCollection<XPBPrescribeCustomerize>();
			foreach (XPBPrescribeCustomerize a in aList)
			{
				oList.Add(Copy(a, fIDX, fChild));
			}
			return oList;
		}

		/// <summary>
		/// a must not be null. Each of the five text fields is tested on its own, so a record with
		/// all five null writes five lines. Empty strings pass.
		/// </summary>
		public static void CheckData(string sFile, XPBPrescribeCustomerize a, bool fChild)
		{
			if (a.CmSymptom1 == null)
			{
				Console.WriteLine("ERROR: {0} PBPrescribeCustomerize.CmSymptom1 is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			if (a.CmSymptom2 == null)
			{
				Console.WriteLine("ERROR: {0} PBPrescribeCustomerize.CmSymptom2 is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			if (a.CmSymptom3 == null)
			{
				Console.WriteLine("ERROR: {0} PBPrescribeCustomerize.CmSymptom3 is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			if (a.CmDrug == null)
			{
				Console.WriteLine("ERROR: {0} PBPrescribeCustomerize.CmDrug is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			if (a.CmFunctionality == null)
			{
				Console.WriteLine("ERROR: {0} PBPrescribeCustomerize.CmFunctionality is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
		}

		/// <summary>
		/// A null list returns at once, so a cure application without children checks cleanly.
		/// </summary>
		public static void CheckData(string sFile, ObservableCollection<XPBPrescribeCustomerize> aList, bool fChild)
		{
			if (aList == null) return;
			foreach (XPBPrescribeCustomerize a in aList)
			{
				CheckData(sFile, a, fChild);
			}
		}

		public static void ResetIdx(XPBPrescribeCustomerize o)
		{
			if (o == null) return;
			// Sets -1 rather than 0, the default a new instance gets.
			o.IDX = -1;
		}

		public static void ResetIdxAll(ObservableCollection<XPBPrescribeCustomerize> aList)
		{
			if (aList == null) return;
			foreach (XPBPrescribeCustomerize o in aList)
			{
				ResetIdx(o);
			}
		}
	}
}
