/*
 * Holds a doctor record: the bookkeeping fields plus ID, name, sex, birthday text, age, address,
 * phone, note and speciality. Copy makes a field-by-field duplicate and carries IDX only when fIDX
 * is set. CheckData writes a console line for each null text field, and ResetIdx sets IDX to -1.
 * Each list overload applies its single-item method to every element, and all of them treat a null
 * list as nothing to do, or as a null result for Copy.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Patient_WCF
{
    public class XMDDoctor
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

		public string Name { get; set; }

		public string Sex { get; set; }

		/// <summary>
		/// BirthDay is held as text and Age as a separate int; nothing here derives one from the
		/// other.
		/// </summary>
		public string BirthDay { get; set; }

		public int Age { get; set; }

		public string Address { get; set; }

		public string Phone { get; set; }

		public string Note { get; set; }

		public string Speciality { get; set; }

		public XMDDoctor()
		{
			// IDX, ID and Age start at 0 and every text field at null.
			XParent_IDX = -1;
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XReadPrvg = (int)MRGPrvgType.Guest;
			XWritePrvg = (int)MRGPrvgType.Developer;
			XCurrent = 1;
			XStatus = (int)MRGStatusType.WaitingApproval;
		}

		/// <summary>
		/// The record has no child collection, so fChild does not change the result; the source
		/// must not be null.
		/// </summary>
		public static XMDDoctor Copy(XMDDoctor a, bool fIDX, bool fChild)
		{
			XMDDoctor rt = new XMDDoctor();

			// With fIDX false, IDX stays 0 from the constructor.
			if (fIDX) rt.IDX        = a.IDX;
			rt.XParent_IDX          = a.XParent_IDX;
			// These copy the source's timestamps in place of the constructor's DateTime.Now
			// values.
			rt.XCreateTime          = a.XCreateTime;
			rt.XTime                = a.XTime;
			rt.XReadPrvg            = a.XReadPrvg;
			rt.XWritePrvg           = a.XWritePrvg;
			rt.XCurrent             = a.XCurrent;
			rt.XStatus              = a.XStatus;
			rt.ID                   = a.ID;
			rt.Name                 = a.Name;
			rt.Sex                  = a.Sex;
			rt.BirthDay             = a.BirthDay;
			rt.Age                  = a.Age;
			rt.Address              = a.Address;
			rt.Phone                = a.Phone;
			rt.Note                 = a.Note;
			rt.Speciality           = a.Speciality;
			return rt;
		}

		public static ObservableCollection<XMDDoctor> Copy(ObservableCollection<XMDDoctor> aList, bool fIDX, bool fChild)
		{
			// A null list returns null, and an empty list returns a new empty collection.
			if (aList == null) return null;

			ObservableCollection<XMDDoctor> rt = new ObservableCollection<XMDDoctor>();

			foreach (XMDDoctor aOb in aList)
			{
				rt.Add(Copy(aOb, fIDX, fChild));
			}
			return rt;
		}

		public static void CheckData(string sFile, XMDDoctor a, bool fChild)
		{
			// All seven string fields are checked and reported one line each, while ID and Age are
			// ints and are not checked. Nothing is thrown.
			if (a.Name       == null) { Console.WriteLine("ERROR: {0} MDDoctor.Name is null. => IDX:{1} XParent_IDX:{2}"     , sFile, a.IDX, a.XParent_IDX); }
			if (a.Sex        == null) { Console.WriteLine("ERROR: {0} MDDoctor.Sex is null. => IDX:{1} XParent_IDX:{2}"      , sFile, a.IDX, a.XParent_IDX); }
			if (a.BirthDay   == null) { Console.WriteLine("ERROR: {0} MDDoctor.BirthDay is null. => IDX:{1} XParent_IDX:{2}" , sFile, a.IDX, a.XParent_IDX); }
			if (a.Address    == null) { Console.WriteLine("ERROR: {0} MDDoctor.Address is null. => IDX:{1} XParent_IDX:{2}" , sFile, a.IDX, a.XParent_IDX); }
			if (a.Phone      == null) { Console.WriteLine("ERROR: {0} MDDoctor.Phone is null. => IDX:{1} XParent_IDX:{2}"   , sFile, a.IDX, a.XParent_IDX); }
			if (a.Note       == null) { Console.WriteLine("ERROR: {0} MDDoctor.Note is null. => IDX:{1} XParent_IDX:{2}"    , sFile, a.IDX, a.XParent_IDX); }
			if (a.Speciality == null) { Console.WriteLine("ERROR: {0} MDDoctor.Speciality is null. => IDX:{1} XParent_IDX:{2}" , sFile, a.IDX, a.XParent_IDX); }
		}

		public static void CheckData(string sFile, ObservableCollection<XMDDoctor> aList, bool fChild)
		{
			if (aList == null) return;

			foreach (XMDDoctor aOb in aList) { CheckData(sFile, aOb, fChild); }
		}

		public string GetName()
		{
			// May return null, because the constructor leaves Name unset.
			return this.Name;
		}

		public string GetIdxName()
		{
			// With IDX 4, XParent_IDX -1 and Name "N" this gives "Doctor: 4: -1: N".
			return "Doctor: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + Name;
		}

		public string GetIdxParent()
		{
			return "Doctor:" + IDX.ToString() + ": " + XParent_IDX.ToString();
		}

		public string GetHeaderStr()
		{
			// Adds ID, which GetIdxName leaves out: IDX 4, XParent_IDX -1, ID 12 and Name "N" give
			// "4: -1: 12: N".
			return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + ID.ToString() + ": " + Name;
		}

		public static void ResetIdx(XMDDoctor a)
		{
			// A null record is ignored, and only IDX changes.
			if (a == null) return;

			a.IDX = -1;
		}

		public static void ResetIdxAll(ObservableCollection<XMDDoctor> aList)
		{
			// Null elements are handled by ResetIdx's own null check.
			if (aList == null) return;

			foreach (XMDDoctor aOb in aList) { ResetIdx(aOb); }
		}
	}
}
