/*
 * Holds one key record whose default parent names point at a sub-part table, with static helpers
 * that work on one record or on an ObservableCollection of them. Copy builds field-by-field
 * duplicates, and CheckData writes a console line for each required text that is null. ResetIdx
 * and ResetIdxAll set IDX to -1, and the string getters format IDX, XParent_IDX and XSource_IDX
 * for display. The record has no child collection, so the fChild arguments do not change any
 * result.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Acupuncture_WCF
{
    public class XACAcu12PathKey : IBase
    {
        public int IDX { get; set; }

        public int XSource_IDX { get; set; } // Original IDX of databas  e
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
        public string A12PathKeySeq { get; set; }
        public string A12PathKeyName { get; set; }
        public string A12PathKeyContent { get; set; }
        public string A12PathKeyPictureFile { get; set; }
        public string A12PathKeyVideoFile { get; set; }

        /// <summary>
        /// A new record starts with XSource_IDX and XParent_IDX at -1, IDX at the int default 0,
        /// and the parent table and object names preset to the sub-part level.
        /// </summary>
        public XACAcu12PathKey()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "Acu12PathSubPart";
            XParent_OBJ = "ACAcu12PathSubPart";
            // DateTime.Now is read twice, so XCreateTime and XTime can differ by a few ticks; both
            // hold local time.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;

            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }

        /// <summary>
        /// Returns a new record holding every field of a, which must not be null. Every member is a
        /// string or a value type, so nothing changed on one of them can show through the other.
        /// </summary>
        public static XACAcu12PathKey Copy(XACAcu12PathKey a, bool fIDX, bool fChild)
        {
            XACAcu12PathKey b = new XACAcu12PathKey();
            // Without fIDX the copy keeps IDX 0 from the constructor, not the -1 that ResetIdx
            // writes.
            if (fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XParent_TBL = a.XParent_TBL;
            b.XParent_OBJ = a.XParent_OBJ;
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            b.A12PathKeySeq = a.A12PathKeySeq;
            b.A12PathKeyName = a.A12PathKeyName;
            b.A12PathKeyContent = a.A12PathKeyContent;
            b.A12PathKeyPictureFile = a.A12PathKeyPictureFile;
            b.A12PathKeyVideoFile = a.A12PathKeyVideoFile;

            return b;
        }

        public static ObservableCollection<XACAcu12PathKey> Copy(ObservableCollection<XACAcu12PathKey> aList, bool fIDX, bool fChild)
        {
            // A null list gives null rather than an empty list; items are copied in order, so
            // positions match the source.
            if (aList == null) return null;
            ObservableCollection<XACAcu12PathKey> a = new ObservableCollection<XACAcu12PathKey>();
            foreach (XACAcu12PathKey aFld in aList)
            {
                a.Add(XACAcu12PathKey.Copy(aFld, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Only reports: each of the three text fields that is null gets its own ERROR line naming
        /// sFile, IDX, XParent_IDX and XParent_OBJ, and nothing is thrown or returned. Empty
        /// strings pass, and the picture and video fields are not checked; a must not be null.
        /// </summary>
        public static void CheckData(string sFile, XACAcu12PathKey a, bool fChild)
        {
            //check
            if (a.A12PathKeySeq == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathKey.A12PathKeySeq is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                                sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            //check
            if (a.A12PathKeyName == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathKey.A12PathKeyName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                                sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            //check
            if (a.A12PathKeyContent == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathKey.A12PathKeyContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                                sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XACAcu12PathKey> aList, bool fChild)
        {
            // A null list is skipped without any message.
            if (aList == null) return;
            foreach (XACAcu12PathKey aFld in aList)
            {
                CheckData(sFile, aFld, fChild);
            }
        }

        public string GetName()
        {
            return A12PathKeyName;
        }

        public string GetIdxName()
        {
            // A null name concatenates as empty text. Example: IDX 5, XParent_IDX 2, XSource_IDX
            // -1 and name "Neck" give "Acu12PathKey: 5: 2: -1: Neck".
            return "Acu12PathKey: " + IDX.ToString() + ": " + XParent_IDX.ToString()
                 + ": " + XSource_IDX.ToString() + ": " + A12PathKeyName;
        }

        public string GetIdxParent()
        {
            // Unlike GetIdxName there is no space after the first colon and no name, so the same
            // record gives "Acu12PathKey:5: 2: -1".
            return "Acu12PathKey:" + IDX.ToString ()+ ": " + XParent_IDX.ToString ()
                 + ": " + XSource_IDX.ToString ();
        }

        public string GetHeaderStr()
        {
            // No type prefix, with Seq before Name, e.g. "5: 2: -1: 01: Neck".
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                 + ": " + A12PathKeySeq + ": " + A12PathKeyName;
        }

        public static void ResetIdx(XACAcu12PathKey a)
        {
            if (a == null) return;
            // Only IDX changes; XSource_IDX and XParent_IDX keep their values.
            a.IDX = -1;
        }

        public static void ResetIdxAll(ObservableCollection<XACAcu12PathKey> aList)
        {
            if (aList == null) return;
            foreach (XACAcu12PathKey aFld in aList)
            {
                ResetIdx(aFld);
            }
        }

    }
}
