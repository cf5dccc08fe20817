/*
 * Holds one cure-application record of a prescription: shared bookkeeping fields, three text
 * fields and a list of customerize child records. Copy builds a new instance and can keep IDX and
 * copy the children. CheckData writes a console line for each null text field and can also check
 * the children. ResetIdx sets IDX to -1 on this record and on every child. Each single-record
 * method has a list overload that does nothing, or returns null, when the list is null.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Prescribe_WCF
{ 
	public class XPBPrescribeCureApply : IBase 
	{
		/// <summary>
		/// The parent link defaults to a PrescribePrescrip record and the status to
		/// WaitingApproval. IDX is not set, so a new object keeps 0, and the child list stays null.
		/// </summary>
		public XPBPrescribeCureApply() 
		{ 
			XSource_IDX				= -1;
			XParent_IDX				= -1;
			XParent_TBL				= "PrescribePrescrip";
			XParent_OBJ				= "PBPrescribePrescrip";
			// DateTime.Now is read twice, so XCreateTime and XTime can differ slightly.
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

		public string ApUseNote { get; set; } 
		public string ApCurrentApply { get; set; } 
		public string ApAttention { get; set; } 
		public ObservableCollection<XPBPrescribeCustomerize> aPrescribeCustomerize { get; set; } 

		// Header Name

		public string GetName()
		{
			return ApUseNote;
		}

		public string GetIdxName()
		{
			// For example, IDX 5, XParent_IDX 2, XSource_IDX -1 and ApUseNote "x" give
			// "PrescribeCureApply: 5: 2: -1: x". A null ApUseNote concatenates as empty.
			return "PrescribeCureApply: " +  IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + ApUseNote;			
		}

		public string GetIdxParent()
		{
			// There is no space after the prefix colon and no name, so the same record gives
			// "PrescribeCureApply:5: 2: -1".
			return "PrescribeCureApply:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();						
		}

		public string GetHeaderStr()
		{
			return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + ApUseNote;
		}

		/// <summary>
		/// The constructor's timestamps are overwritten with the source's values. With fIDX false
		/// the copy keeps IDX 0, so a.IDX 7 yields o.IDX 0.
		/// </summary>
		public static XPBPrescribeCureApply Copy(XPBPrescribeCureApply a, bool fIDX, bool fChild)
		{
			XPBPrescribeCureApply o = new XPBPrescribeCureApply();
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
			o.ApUseNote						= a.ApUseNote;
			o.ApCurrentApply						= a.ApCurrentApply;
			o.ApAttention						= a.ApAttention;
			// Without fChild the copy's child list stays null. With it, a null source list also
			// gives null.
			if (fChild)
			{
				o.aPrescribeCustomerize 		= XPBPrescribeCustomerize.Copy(a.aPrescribeCustomerize, fIDX, fChild);
			}
			return o;
		}

		public static ObservableCollection<XPBPrescribeCureApply> Copy(ObservableCollection<XPBPrescribeCureApply> aList, bool fIDX, bool fChild)
		{
			if (aList == null) return null;
			ObservableCollection<XPBPrescribeCureApply> oList = new ObservableCollection<XPBPrescribeCureApply>();
			foreach (XPBPrescribeCureApply a in aList)
			{
				oList.Add(Copy(a, fIDX, fChild));
			}
			return oList;
		}

		/// <summary>
		/// a must be non-null because its fields are read without a check. Only null is reported,
		/// so an empty string passes, and nothing is changed.
		/// </summary>
		public static void CheckData(string sFile, XPBPrescribeCureApply a, bool fChild)
		{
			if (a.ApUseNote == null)
			{
				Console.WriteLine("ERROR: {0} PBPrescribeCureApply.ApUseNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			if (a.ApCurrentApply == null)
			{
				Console.WriteLine("ERROR: {0} PBPrescribeCureApply.ApCurrentApply is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			if (a.ApAttention == null)
			{
				Console.WriteLine("ERROR: {0} PBPrescribeCureApply.ApAttention is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
			}
			if (fChild)
			{
				XPBPrescribeCustomerize.CheckData(sFile, a.aPrescribeCustomerize, fChild);
			}
		}

		public static void CheckData(string sFile, ObservableCollection<XPBPrescribeCureApply> aList, bool fChild)
		{
			if (aList == null) return;
			foreach (XPBPrescribeCureApply a in aList)
			{
				CheckData(sFile, a, fChild);
			}
		}

		public static void ResetIdx(XPBPrescribeCureApply o)
		{
			// The children are reset whatever the flags, unlike Copy and CheckData, which go into
			// the children only when fChild is set.
			if (o == null) return;
			o.IDX = -1;
			XPBPrescribeCustomerize.ResetIdxAll(o.aPrescribeCustomerize);
		}

		public static void ResetIdxAll(ObservableCollection<XPBPrescribeCureApply> aList)
		{
			if (aList == null) return;
			foreach (XPBPrescribeCureApply o in aList)
			{
				ResetIdx(o);
			}
		}
	}
}
