/*
 * Service wrappers for AcuCureTypeChapter records that convert each XACAcuCureTypeChapter to the
 * model ACAcuCureTypeChapter, run one model method, and convert the result back. Two batch methods
 * apply this round trip to each element of a caller's collection and write the converted result
 * back into the same slot. ListDB builds its WHERE clause from optional filters, and the other
 * read methods fill a new model and return its next chain as an ObservableCollection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Linq;
using System.ServiceModel;

using System.Security.Cryptography;

using System.Xml.Serialization;

using System.Data.Odbc;

using Com.Torvilio.Acupuncture;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {

        public static XACAcuCureTypeChapter XACAcuCureTypeChapter_AddDB(string connectStr, XACAcuCureTypeChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeChapter m = ACAcuCureTypeChapter_VM2M(s);
            m.AddDB(connectStr, fChild, fCheckName);
            return ACAcuCureTypeChapter_M2VM(m);
        }

        public static XACAcuCureTypeChapter XACAcuCureTypeChapter_EditDB(string connectStr, XACAcuCureTypeChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeChapter m = ACAcuCureTypeChapter_VM2M(s);
            m.EditDB(connectStr, fChild, fCheckName);
            return ACAcuCureTypeChapter_M2VM(m);
        }

        /// <summary>
        /// Edits the items one at a time and replaces each element of aList in place with the
        /// model's post-edit state, so the caller's collection shows the results. An exception
        /// partway leaves earlier items already replaced.
        /// </summary>
        public static void XACAcuCureTypeChapter_EditListDB(string connectStr,
            ObservableCollection<XACAcuCureTypeChapter> aList, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            // An index loop is used because assigning through the indexer during a foreach over an
            // ObservableCollection raises InvalidOperationException.
            for (int i = 0; i < aList.Count; i++)
            {
                ACAcuCureTypeChapter L = ACAcuCureTypeChapter_VM2M(aList[i]);
                L.EditDB(connectStr, fChild, fCheckName);
                // This assignment raises a Replace change notification on aList for each index.
                aList[i] = ACAcuCureTypeChapter_M2VM(L);
            }
        }

        /// <summary>
        /// Uses the same in-place round trip as EditListDB but only calls the model's ResetLink
        /// with aSubList. It takes no connection string and no ServiceError.
        /// </summary>
        public static void XACAcuCureTypeChapter_ResetLink(ObservableCollection<XACAcuCureTypeChapter> aList, List<SubjectXX> aSubList)
        {
            for (int i = 0; i < aList.Count; i++)
            {
                ACAcuCureTypeChapter L = ACAcuCureTypeChapter_VM2M(aList[i]);
                L.ResetLink(aSubList);
                aList[i] = ACAcuCureTypeChapter_M2VM(L);
            }
        }

        /// <summary>
        /// Returns the model DeleteDB's int as is.
        /// </summary>
        public static int XACAcuCureTypeChapter_DeleteDB(string connectStr, XACAcuCureTypeChapter s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeChapter m = ACAcuCureTypeChapter_VM2M(s);
            return m.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Fills a new model by iID and always returns a new transport object, even if nothing
        /// loads.
        /// </summary>
        public static XACAcuCureTypeChapter XACAcuCureTypeChapter_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeChapter m = new ACAcuCureTypeChapter();
            m.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuCureTypeChapter_M2VM(m);
        }

        public static ObservableCollection<XACAcuCureTypeChapter> XACAcuCureTypeChapter_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeChapter m = new ACAcuCureTypeChapter();
            m.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuCureTypeChapter_M2VMList(m);
        }

        /// <summary>
        /// Loads by parent id iPar and returns the full next chain, which is empty when the head's
        /// IDX is not positive.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeChapter> XACAcuCureTypeChapter_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeChapter m = new ACAcuCureTypeChapter();
            m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCureTypeChapter_M2VMList(m);
        }

        /// <summary>
        /// Uses the same filter building as the other ListDB methods: negative ints and a null or
        /// empty XOwner are skipped, and XCurrent is always the final condition.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeChapter> XACAcuCureTypeChapter_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeChapter m = new ACAcuCureTypeChapter();
            string sQuery = "SELECT * from AcuCureTypeChapter WHERE ";
            // Single quotes in XOwner are doubled, and LIKE makes % and _ act as wildcards.
            if (XOwner != null && XOwner != "") sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) sQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) sQuery += " XStatus = " + iStatus.ToString() + " AND ";
            // This final term closes the dangling AND from each active filter. With all filters
            // off and iCurrent 0, the query ends "WHERE  XCurrent = 0".
            sQuery += " XCurrent = " + iCurrent.ToString();
            m.GetDBbySql(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuCureTypeChapter_M2VMList(m);
        }

        public static ObservableCollection<XACAcuCureTypeChapter> XACAcuCureTypeChapter_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeChapter m = new ACAcuCureTypeChapter();
            m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureTypeChapter_M2VMList(m);
        }

        /// <summary>
        /// Passes sValue, iSource and iParent to the model's name search unchanged and returns
        /// every match.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeChapter> XACAcuCureTypeChapter_FindByCureTypeChapterName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeChapter m = new ACAcuCureTypeChapter();

            m.FindByCureTypeChapterName(connectStr, sValue, iSource, iParent);
            return ACAcuCureTypeChapter_M2VMList(m);
        }

    }
}
