/*
 * Holds a patient record: bookkeeping fields, a numeric ID, a PCase text, name, sex, birthday
 * text, age, address, phone and note. Copy duplicates a record and keeps IDX only when fIDX is
 * set. CheckData reports null text fields on the console without stopping, and ResetIdx sets IDX
 * to -1. Each list overload applies its single-item method in order to every element, and a null
 * list returns null from Copy and does nothing elsewhere.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Patient_WCF
{
	public class XMDPatient : IBase
	{
		public int IDX { get; set; }

		public int XParent_IDX { get; set; }

		public Nullable<DateTime> XCreateTime { get; set; }

		public Nullable<DateTime> XTime { get; set; }

		public int XReadPrvg { get; set; }

		public int XWritePrvg { get; set; }

		public int XCurrent { get; set; }

		public int XStatus { get; set; }

		public int ID { get; set; }

		public string PCase { get; set; }

		public string Name { get; set; }

		public string Sex { get; set; }

		/// <summary>
		/// Held as text beside the int Age; no code here keeps the two consistent.
		/// </summary>
		public string BirthDay { get; set; }

		public int Age { get; set; }

		public string Address { get; set; }

		public string Phone { get; set; }

		public string Note { get; set; }

		public XMDPatient()
		{
			// IDX, ID and Age keep the int default 0, and PCase, Name and the other text fields
			// stay null.
			XParent_IDX = -1;
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XReadPrvg = (int)MRGPrvgType.Guest;
			XWritePrvg = (int)MRGPrvgType.Developer;
			XCurrent = 1;
			XStatus = (int)MRGStatusType.WaitingApproval;
		}

		/// <summary>
		/// No field is a collection, so the result does not depend on fChild; passing a null source
		/// throws on the first field read.
		/// </summary>
		public static XMDPatient Copy(XMDPatient a, bool fIDX, bool fChild)
		{
			XMDPatient rt = new XMDPatient();

			// With fIDX false the copy has IDX 0, not the -1 that ResetIdx writes.
			if (fIDX) rt.IDX        = a.IDX;
			rt.XParent_IDX          = a.XParent_IDX;
			// Source timestamps replace the constructor's DateTime.Now values.
			rt.XCreateTime          = a.XCreateTime;
			rt.XTime                = a.XTime;
			rt.XReadPrvg            = a.XReadPrvg;
			rt.XWritePrvg           = a.XWritePrvg;
			rt.XCurrent             = a.XCurrent;
			rt.XStatus              = a.XStatus;
			rt.ID                   = a.ID;
			rt.PCase                = a.PCase;
			rt.Name                 = a.Name;
			rt.Sex                  = a.Sex;
			rt.BirthDay             = a.BirthDay;
			rt.Age                  = a.Age;
			rt.Address              = a.Address;
			rt.Phone                = a.Phone;
			rt.Note                 = a.Note;
			return rt;
		}

		public static ObservableCollection<XMDPatient> Copy(ObservableCollection<XMDPatient> aList, bool fIDX, bool fChild)
		{
			// A null list returns null rather than an empty collection.
			if (aList == null) return null;

			ObservableCollection<XMDPatient> rt = new ObservableCollection<XMDPatient>();

			foreach (XMDPatient aOb in aList)
			{
				rt.Add(Copy(aOb, fIDX, fChild));
			}
			return rt;
		}

		public static void CheckData(string sFile, XMDPatient a, bool fChild)
		{
			// Checks all seven string fields, PCase included, and writes one line per null; ID and
			// Age are not checked.
			if (a.PCase   == null) { Console.WriteLine("ERROR: {0} MDPatient.PCase is null. => IDX:{1} XParent_IDX:{2}"  , sFile, a.IDX, a.XParent_IDX); }
			if (a.Name    == null) { Console.WriteLine("ERROR: {0} MDPatient.Name is null. => IDX:{1} XParent_IDX:{2}"   , sFile, a.IDX, a.XParent_IDX); }
			if (a.Sex     == null) { Console.WriteLine("ERROR: {0} MDPatient.Sex is null. => IDX:{1} XParent_IDX:{2}"    , sFile, a.IDX, a.XParent_IDX); }
			if (a.BirthDay== null) { Console.WriteLine("ERROR: {0} MDPatient.BirthDay is null. => IDX:{1} XParent_IDX:{2}" , sFile, a.IDX, a.XParent_IDX); }
			if (a.Address == null) { Console.WriteLine("ERROR: {0} MDPatient.Address is null. => IDX:{1} XParent_IDX:{2}" , sFile, a.IDX, a.XParent_IDX); }
			if (a.Phone   == null) { Console.WriteLine("ERROR: {0} MDPatient.Phone is null. => IDX:{1} XParent_IDX:{2}"   , sFile, a.IDX, a.XParent_IDX); }
			if (a.Note    == null) { Console.WriteLine("ERROR: {0} MDPatient.Note is null. => IDX:{1} XParent_IDX:{2}"    , sFile, a.IDX, a.XParent_IDX); }
		}

		public static void CheckData(string sFile, ObservableCollection<XMDPatient> aList, bool fChild)
		{
			// Null lists are skipped, but a null element makes the single-item CheckData throw.
			if (aList == null) return;

			foreach (XMDPatient aOb in aList) { CheckData(sFile, aOb, fChild); }
		}

		public string GetName()
		{
			// Returns Name unchanged, which is null on a new record.
			return this.Name;
		}

		public string GetIdxName()
		{
			// With IDX 8, XParent_IDX 2 and Name "P" this gives "Patient: 8: 2: P".
			return "Patient: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + Name;
		}

		public string GetIdxParent()
		{
			return "Patient:" + IDX.ToString() + ": " + XParent_IDX.ToString();
		}

		public string GetHeaderStr()
		{
			// IDX 8, XParent_IDX 2, ID 30 and Name "P" give "8: 2: 30: P".
			return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + ID.ToString() + ": " + Name;
		}

		public static void ResetIdx(XMDPatient a)
		{
			// A null record is ignored, and only IDX changes.
			if (a == null) return;

			a.IDX = -1;
		}

		public static void ResetIdxAll(ObservableCollection<XMDPatient> aList)
		{
			if (aList == null) return;

			foreach (XMDPatient aOb in aList) { ResetIdx(aOb); }
		}
	}
}
