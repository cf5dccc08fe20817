/*
 * Holds two records that map an object property to a stored database value, with the same copy,
 * null-check, naming and index-reset helpers for each. XMDSubject carries the full set of
 * bookkeeping fields, an owner and parent index, and defaults set in its constructor. XSubjectX
 * carries only the index and the mapping fields, and its constructor sets nothing. Neither type
 * has child collections, so Copy is a field-by-field copy, and the collection overloads loop over
 * the single-record ones and return early on a null list.
 */
namespace Com.Torvilio.XBook_WCF
{
    using System;
    using System.Collections.ObjectModel;


    /// <summary>
    /// Has the same naming methods as the IBase types in User_WCF but is not declared as an IBase.
    /// The enum values in the constructor are fully qualified because this namespace does not
    /// import WelnoLio.CoreVM.
    /// </summary>
    public class XMDSubject
    {
        public int IDX { get; set; }
        public int XParent_IDX { get; set; }
        public Nullable<DateTime> XCreateTime { get; set; }
        public Nullable<DateTime> XTime { get; set; }
        /// <summary>
        /// Defaults to the text "System". Copy replaces it with the source's owner.
        /// </summary>
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }
        public string ObjName { get; set; }
        public string ObjProp { get; set; }
        /// <summary>
        /// DBBook, DBTable, DBProp and DBIDX together locate the stored value, and DBValue holds it
        /// as text. DBIDX is an int, so CheckData cannot report it as null.
        /// </summary>
        public string DBBook { get; set; }
        public string DBTable { get; set; }
        public string DBProp { get; set; }
        public int DBIDX { get; set; }
        public string DBValue { get; set; }

        public XMDSubject()
        {
            //
            // Set default values.
            //
            XParent_IDX = -1;
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Guest;
            XWritePrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)WelnoLio.CoreVM.MRGStatusType.WaitingApproval;
        }

        public static XMDSubject Copy(XMDSubject a, bool fIDX, bool fChild)
        {
            // The constructor's defaults, including XOwner, are all overwritten below. Only IDX
            // differs from the source, and only when fIDX is false, in which case it is 0.
            XMDSubject b = new XMDSubject();
            if (fIDX)
                b.IDX = a.IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            b.ObjName = a.ObjName;
            b.ObjProp = a.ObjProp;
            b.DBBook = a.DBBook;
            b.DBTable = a.DBTable;
            b.DBProp = a.DBProp;
            b.DBIDX = a.DBIDX;
            b.DBValue = a.DBValue;

            return b;
        }

        public static ObservableCollection<XMDSubject> Copy(ObservableCollection<XMDSubject> aList, bool fIDX, bool fChild)
        {
            // A null list gives null, and an empty one gives a new empty collection in the same
            // order.
            if (aList == null)
                return null;
            ObservableCollection<XMDSubject> a = new ObservableCollection<XMDSubject>();
            foreach (XMDSubject x in aList)
            {
                a.Add(Copy(x, fIDX, fChild));
            }
            return a;
        }

        public static void CheckData(string sFile, XMDSubject a, bool fChild)
        {
            // Six text fields are checked for null, from ObjName to DBValue. DBIDX and the
            // metadata fields are not checked. Each null field prints one line tagged with the
            // file label, IDX and XParent_IDX, and checking continues.
            if (a.ObjName == null)
            {
                Console.WriteLine("ERROR: {0} MDSubject.ObjName is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.ObjProp == null)
            {
                Console.WriteLine("ERROR: {0} MDSubject.ObjProp is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.DBBook == null)
            {
                Console.WriteLine("ERROR: {0} MDSubject.DBBook is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.DBTable == null)
            {
                Console.WriteLine("ERROR: {0} MDSubject.DBTable is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.DBProp == null)
            {
                Console.WriteLine("ERROR: {0} MDSubject.DBProp is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.DBValue == null)
            {
                Console.WriteLine("ERROR: {0} MDSubject.DBValue is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XMDSubject> aList, bool fChild)
        {
            if (aList == null)
                return;
            foreach (XMDSubject a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            // Returns ObjName, which may be null.
            return ObjName;
        }

        public string GetIdxName()
        {
            // The prefix is "Subject" rather than "MDSubject". For example, IDX 8, XParent_IDX 2
            // and ObjName "Title" give "Subject: 8: 2: Title".
            return "Subject: " + IDX.ToString() +
                ": " + XParent_IDX.ToString() + ": " + ObjName;
        }

        public string GetIdxParent()
        {
            // IDX 8 and parent 2 give "Subject:8: 2".
            return "Subject:" + IDX.ToString() + ": " +
                XParent_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + ObjName;
        }

        public static void ResetIdx(XMDSubject a)
        {
            // A null record is ignored. Otherwise only IDX changes, to -1.
            if (a == null)
                return;
            a.IDX = -1;
        }

        public static void ResetIdxAll(ObservableCollection<XMDSubject> aList)
        {
            if (aList == null)
                return;
            foreach (XMDSubject a in aList)
            {
                ResetIdx(a);
            }
        }
    }
    //
    // XSubjectX
    //
    public class XSubjectX
    {
        /// <summary>
        /// XSubjectX has no parent index, timestamps, owner, privileges or status. It keeps only
        /// the index and the mapping fields of XMDSubject.
        /// </summary>
        public int IDX { get; set; }
        public string ObjName { get; set; }
        public string ObjProp { get; set; }
        public string DBBook { get; set; }
        public string DBTable { get; set; }
        public string DBProp { get; set; }
        public int DBIDX { get; set; }
        public string DBValue { get; set; }

        /// <summary>
        /// Nothing is initialised here, so a new XSubjectX has IDX 0, DBIDX 0 and every string
        /// null.
        /// </summary>
        public XSubjectX()
        {
        }

        public static XSubjectX Copy(XSubjectX a, bool fIDX, bool fChild)
        {
            // Without fIDX the copy's IDX is 0. Every other field is copied from a, which must not
            // be null.
            XSubjectX b = new XSubjectX();
            if (fIDX)
                b.IDX = a.IDX;
            b.ObjName = a.ObjName;
            b.ObjProp = a.ObjProp;
            b.DBBook = a.DBBook;
            b.DBTable = a.DBTable;
            b.DBProp = a.DBProp;
            b.DBIDX = a.DBIDX;
            b.DBValue = a.DBValue;

            return b;
        }

        public static ObservableCollection<XSubjectX> Copy(ObservableCollection<XSubjectX> aList, bool fIDX, bool fChild)
        {
            // Same null and empty handling as the XMDSubject list copy.
            if (aList == null)
                return null;
            ObservableCollection<XSubjectX> a = new ObservableCollection<XSubjectX>();
            foreach (XSubjectX x in aList)
            {
                a.Add(Copy(x, fIDX, fChild));
            }
            return a;
        }

        public static void CheckData(string sFile, XSubjectX a, bool fChild)
        {
            // The messages carry only IDX, because this type has no parent index. A fresh
            // XSubjectX prints six lines here, each ending "=> IDX:0".
            if (a.ObjName == null)
            {
                Console.WriteLine("ERROR: {0} SubjectX.ObjName is null. => IDX:{1}",
                sFile, a.IDX);
            }

            if (a.ObjProp == null)
            {
                Console.WriteLine("ERROR: {0} SubjectX.ObjProp is null. => IDX:{1}",
                sFile, a.IDX);
            }

            if (a.DBBook == null)
            {
                Console.WriteLine("ERROR: {0} SubjectX.DBBook is null. => IDX:{1}",
                sFile, a.IDX);
            }

            if (a.DBTable == null)
            {
                Console.WriteLine("ERROR: {0} SubjectX.DBTable is null. => IDX:{1}",
                sFile, a.IDX);
            }

            if (a.DBProp == null)
            {
                Console.WriteLine("ERROR: {0} SubjectX.DBProp is null. => IDX:{1}",
                sFile, a.IDX);
            }

            if (a.DBValue == null)
            {
                Console.WriteLine("ERROR: {0} SubjectX.DBValue is null. => IDX:{1}",
                sFile, a.IDX);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XSubjectX> aList, bool fChild)
        {
            if (aList == null)
                return;
            foreach (XSubjectX a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            return ObjName;
        }

        public string GetIdxName()
        {
            // IDX 5 and ObjName "Title" give "SubjectX: 5: Title". A null ObjName becomes empty
            // text.
            return "SubjectX: " + IDX.ToString() +
                ": " + ObjName;
        }

        public string GetIdxParent()
        {
            // Shows only the index, for example "SubjectX:5", since there is no parent to include.
            return "SubjectX:" + IDX.ToString();
        }

        public string GetHeaderStr()
        {
            // IDX 5 and ObjName "Title" give "5: Title".
            return IDX.ToString() + ": " + ObjName;
        }

        public static void ResetIdx(XSubjectX a)
        {
            // A null record returns without change.
            if (a == null)
                return;
            a.IDX = -1;
        }

        public static void ResetIdxAll(ObservableCollection<XSubjectX> aList)
        {
            // A null list is skipped. Otherwise each element's IDX becomes -1, in list order.
            if (aList == null)
                return;
            foreach (XSubjectX a in aList)
            {
                ResetIdx(a);
            }
        }
    }
}
