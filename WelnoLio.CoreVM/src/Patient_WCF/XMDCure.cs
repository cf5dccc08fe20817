/*
 * Holds one visit record: bookkeeping fields, a numeric ID, a visit date, a sequence number,
 * sixteen free-text clinical fields and a Doctor_IDX number. Copy duplicates a record field by
 * field, and fIDX decides whether IDX is carried over. The list overloads apply the single-item
 * methods to every element and return null for a null list. CheckData writes one console line for
 * each null text field, and ResetIdx sets IDX to -1. Unlike the chapter type, it has no source,
 * parent-table or owner fields and declares no interface.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Patient_WCF
{
    public class XMDCure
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

		public Nullable<DateTime> VisitDate { get; set; }

		public int Seq { get; set; }

		public string MainApply { get; set; }

		public string History { get; set; }

		public string PhysicalExam { get; set; }

		public string Tongue { get; set; }

		public string Pulse { get; set; }

		public string Allergy { get; set; }

		public string ChemCheck { get; set; }

		public string Symptom { get; set; }

		public string CurePlan { get; set; }

		public string CurrentHandle { get; set; }

		public string ChineseMDDiag { get; set; }

		public string WesternMDDiag { get; set; }

		public string CureMethod { get; set; }

		public string Drug { get; set; }

		public string Future { get; set; }

		public string Note { get; set; }

		/// <summary>
		/// A plain number; nothing in this type looks it up or checks it against any doctor record.
		/// </summary>
		public int Doctor_IDX { get; set; }

		public XMDCure()
		{
			// IDX, ID, Seq and Doctor_IDX keep the int default 0 and every text field stays null,
			// so CheckData on a freshly constructed record prints sixteen lines.
			XParent_IDX = -1;
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XReadPrvg = (int)MRGPrvgType.Guest;
			XWritePrvg = (int)MRGPrvgType.Developer;
			XCurrent = 1;
			XStatus = (int)MRGStatusType.WaitingApproval;
		}

		/// <summary>
		/// The record holds no collection, so the result is the same whichever fChild is given; the
		/// source must not be null, or the field reads throw NullReferenceException.
		/// </summary>
		public static XMDCure Copy(XMDCure a, bool fIDX, bool fChild)
		{
			XMDCure rt = new XMDCure();

			// When fIDX is false, IDX stays 0 from the constructor.
			if (fIDX) rt.IDX        = a.IDX;
			rt.XParent_IDX          = a.XParent_IDX;
			// These copy the source's timestamps over the DateTime.Now values the constructor set.
			rt.XCreateTime          = a.XCreateTime;
			rt.XTime                = a.XTime;
			rt.XReadPrvg            = a.XReadPrvg;
			rt.XWritePrvg           = a.XWritePrvg;
			rt.XCurrent             = a.XCurrent;
			rt.XStatus              = a.XStatus;
			rt.ID                   = a.ID;
			// VisitDate is a nullable value, so assignment copies it as is, including when it
			// holds no date.
			rt.VisitDate            = a.VisitDate;
			rt.Seq                  = a.Seq;
			rt.MainApply            = a.MainApply;
			rt.History              = a.History;
			rt.PhysicalExam         = a.PhysicalExam;
			rt.Tongue               = a.Tongue;
			rt.Pulse                = a.Pulse;
			rt.Allergy              = a.Allergy;
			rt.ChemCheck            = a.ChemCheck;
			rt.Symptom              = a.Symptom;
			rt.CurePlan             = a.CurePlan;
			rt.CurrentHandle        = a.CurrentHandle;
			rt.ChineseMDDiag        = a.ChineseMDDiag;
			rt.WesternMDDiag        = a.WesternMDDiag;
			rt.CureMethod           = a.CureMethod;
			rt.Drug                 = a.Drug;
			rt.Future               = a.Future;
			rt.Note                 = a.Note;
			rt.Doctor_IDX           = a.Doctor_IDX;
			return rt;
		}

		public static ObservableCollection<XMDCure> Copy(ObservableCollection<XMDCure> aList, bool fIDX, bool fChild)
		{
			// A null list yields null; each element is copied in order, and a null element makes
			// the single-item Copy throw.
			if (aList == null) return null;

			ObservableCollection<XMDCure> rt = new ObservableCollection<XMDCure>();

			foreach (XMDCure aOb in aList)
			{
				rt.Add(Copy(aOb, fIDX, fChild));
			}
			return rt;
		}

		public static void CheckData(string sFile, XMDCure a, bool fChild)
		{
			// Checks the sixteen text fields in declaration order, and each message carries only
			// the file label, IDX and XParent_IDX. VisitDate and the int fields are not checked,
			// fChild is never read, and nothing is thrown, so every null field is reported.
			if (a.MainApply       == null) { Console.WriteLine("ERROR: {0} MDCure.MainApply is null. => IDX:{1} XParent_IDX:{2}"    , sFile, a.IDX, a.XParent_IDX); }
			if (a.History         == null) { Console.WriteLine("ERROR: {0} MDCure.History is null. => IDX:{1} XParent_IDX:{2}"      , sFile, a.IDX, a.XParent_IDX); }
			if (a.PhysicalExam    == null) { Console.WriteLine("ERROR: {0} MDCure.PhysicalExam is null. => IDX:{1} XParent_IDX:{2}" , sFile, a.IDX, a.XParent_IDX); }
			if (a.Tongue          == null) { Console.WriteLine("ERROR: {0} MDCure.Tongue is null. => IDX:{1} XParent_IDX:{2}"      , sFile, a.IDX, a.XParent_IDX); }
			if (a.Pulse           == null) { Console.WriteLine("ERROR: {0} MDCure.Pulse is null. => IDX:{1} XParent_IDX:{2}"       , sFile, a.IDX, a.XParent_IDX); }
			if (a.Allergy         == null) { Console.WriteLine("ERROR: {0} MDCure.Allergy is null. => IDX:{1} XParent_IDX:{2}"     , sFile, a.IDX, a.XParent_IDX); }
			if (a.ChemCheck       == null) { Console.WriteLine("ERROR: {0} MDCure.ChemCheck is null. => IDX:{1} XParent_IDX:{2}"   , sFile, a.IDX, a.XParent_IDX); }
			if (a.Symptom         == null) { Console.WriteLine("ERROR: {0} MDCure.Symptom is null. => IDX:{1} XParent_IDX:{2}"     , sFile, a.IDX, a.XParent_IDX); }
			if (a.CurePlan        == null) { Console.WriteLine("ERROR: {0} MDCure.CurePlan is null. => IDX:{1} XParent_IDX:{2}"    , sFile, a.IDX, a.XParent_IDX); }
			if (a.CurrentHandle   == null) { Console.WriteLine("ERROR: {0} MDCure.CurrentHandle is null. => IDX:{1} XParent_IDX:{2}" , sFile, a.IDX, a.XParent_IDX); }
			if (a.ChineseMDDiag   == null) { Console.WriteLine("ERROR: {0} MDCure.ChineseMDDiag is null. => IDX:{1} XParent_IDX:{2}" , sFile, a.IDX, a.XParent_IDX); }
			if (a.WesternMDDiag   == null) { Console.WriteLine("ERROR: {0} MDCure.WesternMDDiag is null. => IDX:{1} XParent_IDX:{2}" , sFile, a.IDX, a.XParent_IDX); }
			if (a.CureMethod      == null) { Console.WriteLine("ERROR: {0} MDCure.CureMethod is null. => IDX:{1} XParent_IDX:{2}"    , sFile, a.IDX, a.XParent_IDX); }
			if (a.Drug            == null) { Console.WriteLine("ERROR: {0} MDCure.Drug is null. => IDX:{1} XParent_IDX:{2}"          , sFile, a.IDX, a.XParent_IDX); }
			if (a.Future          == null) { Console.WriteLine("ERROR: {0} MDCure.Future is null. => IDX:{1} XParent_IDX:{2}"        , sFile, a.IDX, a.XParent_IDX); }
			if (a.Note            == null) { Console.WriteLine("ERROR: {0} MDCure.Note is null. => IDX:{1} XParent_IDX:{2}"          , sFile, a.IDX, a.XParent_IDX); }
		}

		public static void CheckData(string sFile, ObservableCollection<XMDCure> aList, bool fChild)
		{
			// A null list is skipped silently, but a null element inside it makes the single-item
			// CheckData throw on its first field read.
			if (aList == null) return;

			foreach (XMDCure aOb in aList) { CheckData(sFile, aOb, fChild); }
		}

		public string GetName()
		{
			// Returns the numeric ID as text, so a record with the constructor default ID gives
			// "0".
			return this.ID.ToString();
		}

		public string GetIdxName()
		{
			// With IDX 5, XParent_IDX 2 and ID 17 this gives "Cure: 5: 2: 17".
			return "Cure: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + ID.ToString();
		}

		public string GetIdxParent()
		{
			// No space after the first colon here, for example "Cure:5: 2".
			return "Cure:" + IDX.ToString() + ": " + XParent_IDX.ToString();
		}

		public string GetHeaderStr()
		{
			// A VisitDate with no value turns into empty text, so IDX 5, XParent_IDX 2, ID 17 and
			// no date give "5: 2: 17: "; a set date is formatted in the current culture.
			return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + ID.ToString() + ": " + VisitDate.ToString();
		}

		public static void ResetIdx(XMDCure a)
		{
			// A null record is ignored, and only IDX changes.
			if (a == null) return;

			a.IDX = -1;
		}

		public static void ResetIdxAll(ObservableCollection<XMDCure> aList)
		{
			// A null list is ignored; null elements pass through ResetIdx's own check.
			if (aList == null) return;

			foreach (XMDCure aOb in aList) { ResetIdx(aOb); }
		}
	}
}
