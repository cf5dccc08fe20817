/*
 * Maps AcuCureEachSubSection records between XACAcuCureEachSubSection and the model
 * ACAcuCureEachSubSection, and wraps two head-only SQL queries. Each subsection carries a child
 * list, aAcuCureEachPart, which the mappers convert with the ACAcuCureEachPart list mappers of the
 * same partial class. One mapping call therefore converts a subsection together with all of its
 * parts. Both query wrappers start from a new model that the model's SQL method fills, then walk
 * its next chain into a collection.
 */
using System;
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
        
        #region ACAcuCureEachSubSection

        /// <summary>
        /// Passes sQuery to the model's GetDBHeadbySqlX unchanged, with cLevel and maxLevel passed
        /// through. Every subsection in the resulting chain, including its part list, is mapped.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachSubSection> XACAcuCureEachSubSection_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            ACAcuCureEachSubSection m = new ACAcuCureEachSubSection();

            m.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

            return ACAcuCureEachSubSection_M2VMList(m);
        }

        /// <summary>
        /// Passes myQuery to GetDBHeadbySql and maps the chained result the same way as the X
        /// variant.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachSubSection> XACAcuCureEachSubSection_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            ACAcuCureEachSubSection m = new ACAcuCureEachSubSection();

            m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcuCureEachSubSection_M2VMList(m);
        }

        /// <summary>
        /// Builds one model subsection without setting next. When XCreateTime is null, default
        /// creation time, XTime, privileges, current flag and status are first written onto the
        /// caller's s.
        /// </summary>
        public static ACAcuCureEachSubSection ACAcuCureEachSubSection_VM2M(XACAcuCureEachSubSection s)
        {
            ACAcuCureEachSubSection d = new ACAcuCureEachSubSection();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            // A null text field becomes "". The same rule applies to the name, content, picture
            // and video fields below.
            if (s.CureEachSubSection != null) d.CureEachSubSection = s.CureEachSubSection;
            else d.CureEachSubSection = "";
            if (s.CureEachSubSectionName != null) d.CureEachSubSectionName = s.CureEachSubSectionName;
            else d.CureEachSubSectionName = "";
            if (s.CureEachSubSectionContent != null) d.CureEachSubSectionContent = s.CureEachSubSectionContent;
            else d.CureEachSubSectionContent = "";
            if (s.CureEachSubSectionPictureFile != null) d.CureEachSubSectionPictureFile = s.CureEachSubSectionPictureFile;
            else d.CureEachSubSectionPictureFile = "";
            if (s.CureEachSubSectionVideoFile != null) d.CureEachSubSectionVideoFile = s.CureEachSubSectionVideoFile;
            else d.CureEachSubSectionVideoFile = "";
            // The child part collection is converted into a linked model list. A null or empty
            // collection becomes null; two parts become a head whose next is the second part.
            d.aAcuCureEachPart = ACAcuCureEachPart_VM2MList(s.aAcuCureEachPart);
            return d;
        }

        /// <summary>
        /// Converts one model subsection into a new transport object without following its own
        /// next. Null strings become "".
        /// </summary>
        public static XACAcuCureEachSubSection ACAcuCureEachSubSection_M2VM(ACAcuCureEachSubSection s)
        {
            XACAcuCureEachSubSection d = new XACAcuCureEachSubSection();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            if (s.CureEachSubSection != null) d.CureEachSubSection = s.CureEachSubSection;
            else d.CureEachSubSection = "";
            if (s.CureEachSubSectionName != null) d.CureEachSubSectionName = s.CureEachSubSectionName;
            else d.CureEachSubSectionName = "";
            if (s.CureEachSubSectionContent != null) d.CureEachSubSectionContent = s.CureEachSubSectionContent;
            else d.CureEachSubSectionContent = "";
            if (s.CureEachSubSectionPictureFile != null) d.CureEachSubSectionPictureFile = s.CureEachSubSectionPictureFile;
            else d.CureEachSubSectionPictureFile = "";
            if (s.CureEachSubSectionVideoFile != null) d.CureEachSubSectionVideoFile = s.CureEachSubSectionVideoFile;
            else d.CureEachSubSectionVideoFile = "";
            // A null child list maps to a null collection, while a head with non-positive IDX maps
            // to an empty one. An empty part collection sent through VM2M and back therefore
            // returns as null.
            d.aAcuCureEachPart = ACAcuCureEachPart_M2VMList(s.aAcuCureEachPart);
            return d;
        }

                /// <summary>
        /// M to VM
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static ObservableCollection<XACAcuCureEachSubSection> ACAcuCureEachSubSection_M2VMList(ACAcuCureEachSubSection s)
        {
            if (s == null) return null;
            ObservableCollection<XACAcuCureEachSubSection> result = new ObservableCollection<XACAcuCureEachSubSection>();
            // Mapping stops at the first subsection with IDX zero or below, so for a chain with
            // IDX 3, -1, 8 only subsection 3 is returned.
            while (s != null && s.IDX > 0)
            {
                XACAcuCureEachSubSection d = new XACAcuCureEachSubSection();
                d.IDX = s.IDX;
                d.XSource_IDX = s.XSource_IDX;
                d.XParent_IDX = s.XParent_IDX;
                d.XParent_TBL = s.XParent_TBL;
                d.XParent_OBJ = s.XParent_OBJ;
                d.XCreateTime = s.XCreateTime;
                d.XTime = s.XTime;
                d.XOwner = s.XOwner;
                d.XReadPrvg = s.XReadPrvg;
                d.XWritePrvg = s.XWritePrvg;
                d.XCurrent = s.XCurrent;
                d.XStatus = s.XStatus;
                if (s.CureEachSubSection != null) d.CureEachSubSection = s.CureEachSubSection;
                else d.CureEachSubSection = "";
                if (s.CureEachSubSectionName != null) d.CureEachSubSectionName = s.CureEachSubSectionName;
                else d.CureEachSubSectionName = "";
                if (s.CureEachSubSectionContent != null) d.CureEachSubSectionContent = s.CureEachSubSectionContent;
                else d.CureEachSubSectionContent = "";
                if (s.CureEachSubSectionPictureFile != null) d.CureEachSubSectionPictureFile = s.CureEachSubSectionPictureFile;
                else d.CureEachSubSectionPictureFile = "";
                if (s.CureEachSubSectionVideoFile != null) d.CureEachSubSectionVideoFile = s.CureEachSubSectionVideoFile;
                else d.CureEachSubSectionVideoFile = "";
                // Each subsection's parts are mapped by walking their own next chain under the
                // same IDX > 0 rule.
                d.aAcuCureEachPart = ACAcuCureEachPart_M2VMList(s.aAcuCureEachPart);
                result.Add(d);
                s = s.next;
            }
            return result;
        }



/// <summary>
        /// VM to M
        /// </summary>
        /// <param name="aList"></param>
        /// <returns></returns>
        public static ACAcuCureEachSubSection ACAcuCureEachSubSection_VM2MList(ObservableCollection<XACAcuCureEachSubSection> aList)
        {
            // Null or empty input returns null. Otherwise each element, with its parts, goes
            // through VM2M and is chained in collection order.
            if (aList == null || aList.Count <= 0) return null;
            ACAcuCureEachSubSection head = null;
            ACAcuCureEachSubSection current = null;
            foreach (XACAcuCureEachSubSection s in aList)
            {
                ACAcuCureEachSubSection d = ACAcuCureEachSubSection_VM2M(s);
                // The first element becomes the head, and each later one links from the previous
                // node's next.
                if (current == null) head = d; else current.next = d;
                current = d;
            }
            return head;
        }



        #endregion
    }
}
