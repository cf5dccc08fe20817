/*
 * Converts prescription-question records between a model chained through its next field and an
 * observable collection of XPBPrescribeQuestion view items. Model-to-view copies every field one
 * to one and turns null text into empty strings. The list variant walks the chain, and
 * view-to-model rebuilds a chain in collection order from per-item conversions.
 */
using Com.Torvilio.Prescribe;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Com.Torvilio.Prescribe_WCF {
    public partial class Prescribe_WCF {

        #region PBPrescribeQuestion Conversion
        /// <summary>
        /// s is read without a null check, so callers must pass a node.
        /// </summary>
        public static XPBPrescribeQuestion PBPrescribeQuestion_M2VM(PBPrescribeQuestion s) {
            XPBPrescribeQuestion v = new XPBPrescribeQuestion();
            v.IDX = s.IDX;
            v.XSource_IDX = s.XSource_IDX;
            v.XParent_IDX = s.XParent_IDX;
            v.XParent_TBL = s.XParent_TBL;
            v.XParent_OBJ = s.XParent_OBJ;
            v.XCreateTime = s.XCreateTime;
            v.XTime = s.XTime;
            v.XOwner = s.XOwner;
            v.XReadPrvg = s.XReadPrvg;
            v.XWritePrvg = s.XWritePrvg;
            v.XCurrent = s.XCurrent;
            v.XStatus = s.XStatus;
            v.QNumber = s.QNumber;
            // Null Question, Answer or Notes become empty strings, so the view never receives null
            // text.
            if (s.Question != null) v.Question = s.Question; else v.Question = "";
            if (s.Answer != null) v.Answer = s.Answer; else v.Answer = "";
            if (s.Notes != null) v.Notes = s.Notes; else v.Notes = "";
            return v;
        }
        public static ObservableCollection<XPBPrescribeQuestion> PBPrescribeQuestion_M2VMList(PBPrescribeQuestion s) {
            if (s == null) return null;
            ObservableCollection<XPBPrescribeQuestion> vList = new ObservableCollection<XPBPrescribeQuestion>();
            // The walk stops at the chain's end or at the first node whose IDX is zero or less.
            // For example, IDX 5, 7, 0, 9 yields two items. A non-null head with IDX 0 gives an
            // empty collection rather than null.
            for (; s != null && s.IDX > 0; s = s.next) {
                XPBPrescribeQuestion v = new XPBPrescribeQuestion();
                v.IDX = s.IDX;
                v.XSource_IDX = s.XSource_IDX;
                v.XParent_IDX = s.XParent_IDX;
                v.XParent_TBL = s.XParent_TBL;
                v.XParent_OBJ = s.XParent_OBJ;
                v.XCreateTime = s.XCreateTime;
                v.XTime = s.XTime;
                v.XOwner = s.XOwner;
                v.XReadPrvg = s.XReadPrvg;
                v.XWritePrvg = s.XWritePrvg;
                v.XCurrent = s.XCurrent;
                v.XStatus = s.XStatus;
                v.QNumber = s.QNumber;
                if (s.Question != null) v.Question = s.Question; else v.Question = "";
                if (s.Answer != null) v.Answer = s.Answer; else v.Answer = "";
                if (s.Notes != null) v.Notes = s.Notes; else v.Notes = "";
                vList.Add(v);
            }
            return vList;
        }
        public static PBPrescribeQuestion PBPrescribeQuestion_VM2MList(ObservableCollection<XPBPrescribeQuestion> aList) {
            // A null or empty collection gives null, matching the null return for a missing chain.
            if (aList == null || aList.Count <= 0) return null;
            PBPrescribeQuestion mFirst = null;
            PBPrescribeQuestion mLast = null;
            foreach (XPBPrescribeQuestion v in aList) {
                PBPrescribeQuestion s = PBPrescribeQuestion_VM2M(v);
                // The first item becomes the head, and each later one is linked after the current
                // tail. For items A, B, C this sets A.next=B and B.next=C, then returns A.
                if (mLast == null) mFirst = s; else mLast.next = s;
                mLast = s;
            }
            return mFirst;
        }
        #endregion

        /// <summary>
        /// Holds the carriage-return/line-feed pair.
        /// </summary>
        private string sRN = "\r\n";

        public Prescribe_WCF() {
        }

    }
}
