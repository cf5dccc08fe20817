/*
 * Holds one question entry with a QNumber, question, answer and notes texts, plus bookkeeping
 * fields that link it to a parent through XParent_IDX, XParent_TBL and XParent_OBJ. The
 * constructor presets those parent names, and Copy duplicates every field, taking IDX only when
 * fIDX is set. CheckData logs null Question, Answer and Notes values without stopping. ResetIdx
 * sets IDX to -1, and the string getters build identifier text from IDX, XParent_IDX, XSource_IDX
 * and the question.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Prescribe_WCF
{
	public class XPBPrescribeQuestion : IBase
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

		public int QNumber { get; set; }

		public string Question { get; set; }

		public string Answer { get; set; }

		public string Notes { get; set; }

		public XPBPrescribeQuestion()
		{
			XSource_IDX = -1;
			XParent_IDX = -1;
			// These parent names are given from the start instead of empty strings; Copy
			// overwrites them with the source's values anyway.
			XParent_TBL = "PrescribeSummary";
			XParent_OBJ = "PBPrescribeSummary";
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = "System";
			XReadPrvg = (int)MRGPrvgType.Guest;
			XWritePrvg = (int)MRGPrvgType.Developer;
			XCurrent = 1;
			XStatus = (int)MRGStatusType.WaitingApproval;
		}

		/// <summary>
		/// The entry holds no child collection, so fChild does not affect the result; the source
		/// must not be null.
		/// </summary>
		public static XPBPrescribeQuestion Copy(XPBPrescribeQuestion a, bool fIDX, bool fChild)
		{
			XPBPrescribeQuestion rt = new XPBPrescribeQuestion();

			// When fIDX is false, IDX stays at the int default 0 set by no constructor line.
			if (fIDX) rt.IDX                             = a.IDX;
			rt.XSource_IDX                               = a.XSource_IDX;
			rt.XParent_IDX                               = a.XParent_IDX;
			rt.XParent_TBL                               = a.XParent_TBL;
			rt.XParent_OBJ                               = a.XParent_OBJ;
			// Source timestamps replace the DateTime.Now values from the constructor.
			rt.XCreateTime                               = a.XCreateTime;
			rt.XTime                                     = a.XTime;
			rt.XOwner                                    = a.XOwner;
			rt.XReadPrvg                                 = a.XReadPrvg;
			rt.XWritePrvg                                = a.XWritePrvg;
			rt.XCurrent                                  = a.XCurrent;
			rt.XStatus                                   = a.XStatus;
			// QNumber is copied as is; nothing here checks for duplicate numbers among entries.
			rt.QNumber                                   = a.QNumber;
			rt.Question                                  = a.Question;
			rt.Answer                                    = a.Answer;
			rt.Notes                                     = a.Notes;
			return rt;
		}

		public static ObservableCollection<XPBPrescribeQuestion> Copy(ObservableCollection<XPBPrescribeQuestion> aList, bool fIDX, bool fChild)
		{
			// A null list returns null, and an empty list a new empty collection.
			if (aList == null) return null;

			ObservableCollection<XPBPrescribeQuestion> rt = new ObservableCollection<XPBPrescribeQuestion>();

			foreach (XPBPrescribeQuestion aOb in aList)
			{
				rt.Add(Copy(aOb, fIDX, fChild));
			}
			return rt;
		}

		public static void CheckData(string sFile, XPBPrescribeQuestion a, bool fChild)
		{
			// Only Question, Answer and Notes are checked; the parent names and owner are not,
			// though XParent_OBJ is printed in each message to help locate the entry.
			if (a.Question == null) { Console.WriteLine("ERROR: {0} PBPrescribeQuestion.Question is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
			if (a.Answer == null) { Console.WriteLine("ERROR: {0} PBPrescribeQuestion.Answer is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
			if (a.Notes == null) { Console.WriteLine("ERROR: {0} PBPrescribeQuestion.Notes is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
		}

		public static void CheckData(string sFile, ObservableCollection<XPBPrescribeQuestion> aList, bool fChild)
		{
			// A null list is skipped, but a null element makes the single-item CheckData throw.
			if (aList == null) return;

			foreach (XPBPrescribeQuestion aOb in aList) { CheckData(sFile, aOb, fChild); }
		}

		public string GetName()
		{
			// Returns the question text, which is null on a new entry.
			return this.Question;
		}

		public string GetIdxName()
		{
			// With IDX 9, XParent_IDX 4, XSource_IDX -1 and Question "Q" this gives
			// "PrescribeQuestion: 9: 4: -1: Q".
			return "PrescribeQuestion: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + Question;
		}

		public string GetIdxParent()
		{
			// Same numbers without the question and with no space after the first colon:
			// "PrescribeQuestion:9: 4: -1".
			return "PrescribeQuestion:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
		}

		public string GetHeaderStr()
		{
			// For the same values this gives "9: 4: -1: Q", and a null Question adds empty text.
			return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + Question;
		}

		public static void ResetIdx(XPBPrescribeQuestion a)
		{
			// A null entry is ignored, and only IDX changes.
			if (a == null) return;

			a.IDX = -1;
		}

		public static void ResetIdxAll(ObservableCollection<XPBPrescribeQuestion> aList)
		{
			// Null elements are handled by ResetIdx's own null check.
			if (aList == null) return;

			foreach (XPBPrescribeQuestion aOb in aList) { ResetIdx(aOb); }
		}
	}
}
