/*
 * Converts between view-model objects (the XPB types) and database model objects (the PB types)
 * for prescription sections and prescriptions, and wraps the model's database calls as static
 * service methods. A read wrapper creates an empty model and asks it to load itself by id, parent,
 * filter or SQL text. It then turns the model's next-linked chain into an ObservableCollection, or
 * turns a single node into one view model. A write wrapper converts the incoming view model with
 * VM2M, calls AddDB, EditDB or DeleteDB on the model, and converts the result back. Each wrapper
 * with a ServiceError parameter catches every exception, stores its message there, writes it to
 * the console and returns null or 0. The converters recurse into nested lists, so a section
 * carries its prescriptions and a prescription carries eleven kinds of child records.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Linq;
using Com.Torvilio.Prescribe;

namespace Com.Torvilio.Prescribe_WCF
{
	public partial class Prescribe_WCF
    {
        //PBPrescribeSection
        //PBPrescribeSection
        //PBPrescribeSection
        public static ObservableCollection<XPBPrescribeSection> XPBPrescribeSection_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            // Builds a WHERE clause from optional filters and runs it against PrescribeSection
            // through the head-only loader. A null or empty XOwner drops the owner condition, and
            // so does a negative iSource, iParent or iStatus for its own column.
            try
            {
                // ServiceError is an out parameter, so it is set to null before any work to give
                // it a value on the success path; the catch overwrites it.
                ServiceError = null;
                PBPrescribeSection oo = new PBPrescribeSection();
                // Reads only the bookkeeping columns plus Name, not every column, and ends with "
                // WHERE " so that at least one condition must follow.
                string sQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus" + ",Name" + " from " + "PrescribeSection" + " WHERE ";
                // The owner test uses LIKE, so % and _ in the caller's value match as SQL
                // wildcards. Single quotes are doubled so the literal stays closed, for example
                // O'Neil becomes 'O''Neil'.
                if (XOwner != null && XOwner != "")
                    sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    sQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    sQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    sQuery += " XStatus = " + iStatus.ToString() + " AND ";

                // XCurrent is always added, last and without a trailing AND, so the " AND " left
                // by any earlier condition always has a right-hand side. With XOwner "" and
                // iSource -1, iParent 5, iStatus -1, iCurrent 1, the clause becomes " XParent_IDX
                // = 5 AND  XCurrent = 1".
                sQuery += " XCurrent = " + iCurrent.ToString();

                // The model object fills itself, and any next-linked nodes, from the query; cLevel
                // and maxLevel are passed through unchanged.
                oo.GetDBHeadbySql(connectStr, sQuery, cLevel, maxLevel);
                // If the head node's IDX is not positive after loading, the list converter returns
                // an empty collection rather than null.
                return PBPrescribeSection_M2VMList(oo);
            }
            catch (Exception ee)
            {
                // Every failure inside the try, including a null argument dereference, ends here;
                // callers must test for a null return and read ServiceError.
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribeSection> XPBPrescribeSection_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // sFilter reaches the model exactly as given, because this layer adds no quoting
                // or validation of its own.
                ServiceError = null;
                PBPrescribeSection oo = new PBPrescribeSection();
                oo.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return PBPrescribeSection_M2VMList(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribeSection> XPBPrescribeSection_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // IsDistinct and nMax are forwarded unchanged next to the filter; how they shape
                // the query is up to the model's GetDBHeadbyFilterX.
                ServiceError = null;
                PBPrescribeSection oo = new PBPrescribeSection();
                oo.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return PBPrescribeSection_M2VMList(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribeSection> XPBPrescribeSection_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // The caller supplies the whole query text, and it goes to the model's
                // GetDBHeadbySqlX with no changes.
                ServiceError = null;
                PBPrescribeSection oo = new PBPrescribeSection();
                oo.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return PBPrescribeSection_M2VMList(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribeSection> XPBPrescribeSection_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // This is the same loader that ListDBHead uses, but the caller writes the query
                // instead of having it built from filter arguments.
                ServiceError = null;
                PBPrescribeSection oo = new PBPrescribeSection();
                oo.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeSection_M2VMList(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
       
        public static PBPrescribeSection PBPrescribeSection_VM2M(XPBPrescribeSection s)
        {
            // Produces a new model object, but it may also write default values back into the
            // source view model s.
            PBPrescribeSection o = new PBPrescribeSection();
            o.IDX = s.IDX;
            o.XSource_IDX = s.XSource_IDX;
            o.XParent_IDX = s.XParent_IDX;
            o.XParent_TBL = s.XParent_TBL;
            o.XParent_OBJ = s.XParent_OBJ;
            // When s has no creation time, both timestamps are set to now and the privilege,
            // current and status fields get fixed values. The defaults are written onto s itself,
            // so the caller's view model changes too. This must run before the copies below, or
            // the model would receive the unset values.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;

                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1; s.XStatus = 2;
            }
            // The fields copied here come from s after any defaulting above, so the model and the
            // view model agree.
            o.XCreateTime = s.XCreateTime;
            o.XTime = s.XTime;
            o.XOwner = s.XOwner;
            o.XReadPrvg = s.XReadPrvg;
            o.XWritePrvg = s.XWritePrvg;
            o.XCurrent = s.XCurrent; o.XStatus = s.XStatus;
            // Each text field is turned from null into an empty string, so the model never holds
            // null for these members. XOwner is not coalesced and is copied as is.
            o.Section = s.Section ?? "";
            o.SeName = s.SeName ?? "";
            o.SeEnglishName = s.SeEnglishName ?? "";
            o.SeMainCure = s.SeMainCure ?? "";
            o.SeSymton = s.SeSymton ?? "";
            o.SeDrugUsed = s.SeDrugUsed ?? "";
            o.SeWhy = s.SeWhy ?? "";
            o.SeGeneralMix = s.SeGeneralMix ?? "";
            o.SeRepresentiveDrug = s.SeRepresentiveDrug ?? "";
            o.SeAvoidApply = s.SeAvoidApply ?? "";
            o.SeVideoFile = s.SeVideoFile ?? "";


            // The nested prescriptions are converted by the list converter, which turns a null or
            // empty collection into a null chain head.
            o.aPrescribePrescrip = PBPrescribePrescrip_VM2MList(s.aPrescribePrescrip);
            return o;
        }
        public static XPBPrescribeSection PBPrescribeSection_M2VM(PBPrescribeSection s)
        {
            // s is not checked for null; a null here throws on the first member access, and the
            // wrappers turn that into ServiceError.
            XPBPrescribeSection o = new XPBPrescribeSection();
            o.IDX = s.IDX;
            o.XSource_IDX = s.XSource_IDX;
            o.XParent_IDX = s.XParent_IDX;
            o.XParent_TBL = s.XParent_TBL;
            o.XParent_OBJ = s.XParent_OBJ;
            // Timestamps and flags are copied unchanged, with no defaulting, so a view model
            // produced here keeps whatever the database row held.
            o.XCreateTime = s.XCreateTime;
            o.XTime = s.XTime;
            o.XOwner = s.XOwner;
            o.XReadPrvg = s.XReadPrvg;
            o.XWritePrvg = s.XWritePrvg;
            o.XCurrent = s.XCurrent; o.XStatus = s.XStatus;
            
            // Text fields are coalesced to empty strings in this direction as well, so a bound
            // view never sees null in these members.
            o.Section = s.Section ?? "";
            o.SeName = s.SeName ?? "";
            o.SeEnglishName = s.SeEnglishName ?? "";
            o.SeMainCure = s.SeMainCure ?? "";
            o.SeSymton = s.SeSymton ?? "";
            o.SeDrugUsed = s.SeDrugUsed ?? "";
            o.SeWhy = s.SeWhy ?? "";
            o.SeGeneralMix = s.SeGeneralMix ?? "";
            o.SeRepresentiveDrug = s.SeRepresentiveDrug ?? "";
            o.SeAvoidApply = s.SeAvoidApply ?? "";
            o.SeVideoFile = s.SeVideoFile ?? "";


            // Converts only this node's own child prescription chain; any next-linked sections are
            // not visited here.
            o.aPrescribePrescrip = PBPrescribePrescrip_M2VMList(s.aPrescribePrescrip);
            return o;
        }
        public static ObservableCollection<XPBPrescribeSection> PBPrescribeSection_M2VMList(PBPrescribeSection s)
        {
            // A null chain returns null, which callers must tell apart from the empty collection
            // returned when the head has no positive IDX.
            if (s == null) return null;
            ObservableCollection<XPBPrescribeSection> aListVM = new ObservableCollection<XPBPrescribeSection>();
            // The walk follows next links and stops at the first null node or the first node whose
            // IDX is 0 or negative. A chain with IDX 4, 7, 0 yields two entries, and any nodes
            // after the 0 are skipped.
            while (s != null && s.IDX > 0)
            {
                XPBPrescribeSection o = new XPBPrescribeSection();
                o.IDX = s.IDX;
                o.XSource_IDX = s.XSource_IDX;
                o.XParent_IDX = s.XParent_IDX;
                o.XParent_TBL = s.XParent_TBL;
                o.XParent_OBJ = s.XParent_OBJ;
                o.XCreateTime = s.XCreateTime;
                o.XTime = s.XTime;
                o.XOwner = s.XOwner;
                o.XReadPrvg = s.XReadPrvg;
                o.XWritePrvg = s.XWritePrvg;
                o.XCurrent = s.XCurrent; o.XStatus = s.XStatus;

                o.Section = s.Section ?? "";
                o.SeName = s.SeName ?? "";
                o.SeEnglishName = s.SeEnglishName ?? "";
                o.SeMainCure = s.SeMainCure ?? "";
                o.SeSymton = s.SeSymton ?? "";
                o.SeDrugUsed = s.SeDrugUsed ?? "";
                o.SeWhy = s.SeWhy ?? "";
                o.SeGeneralMix = s.SeGeneralMix ?? "";
                o.SeRepresentiveDrug = s.SeRepresentiveDrug ?? "";
                o.SeAvoidApply = s.SeAvoidApply ?? "";
                o.SeVideoFile = s.SeVideoFile ?? "";


                // Each section's own child chain is converted independently, so the result is a
                // tree of collections mirroring the linked model.
                o.aPrescribePrescrip = PBPrescribePrescrip_M2VMList(s.aPrescribePrescrip);
                aListVM.Add(o);
                // Moves to the next node; the original chain is read only and not changed.
                s = s.next;
            }
            return aListVM;
        }
        public static PBPrescribeSection PBPrescribeSection_VM2MList(ObservableCollection<XPBPrescribeSection> aList)
        {
            // A null or empty collection gives null, not an empty model, so callers such as VM2M
            // store null for an absent list.
            if (aList == null || aList.Count <= 0) return null;
            PBPrescribeSection aReturn = null;
            PBPrescribeSection oLast = null;
            foreach (XPBPrescribeSection s in aList)
            {
                // VM2M may fill default timestamps and flags into each view model in the
                // collection as it is converted.
                PBPrescribeSection o = PBPrescribeSection_VM2M(s);
                // The first converted item becomes the head and each later one is hung on the
                // previous item's next. For items a, b, c this gives a.next = b and b.next = c,
                // keeping the collection order; c.next is not assigned here.
                if (oLast == null) aReturn = o; else oLast.next = o;
                oLast = o;
            }
            return aReturn;
        }
        //PBPrescribePrescrip
        //PBPrescribePrescrip
        //PBPrescribePrescrip
        public static XPBPrescribePrescrip XPBPrescribePrescrip_AddDB(string connectStr, XPBPrescribePrescrip s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // Adding a prescription converts it to a model, lets the model insert itself, and
                // returns a fresh view model built from that same model object.
                ServiceError = null;
                PBPrescribePrescrip o = PBPrescribePrescrip_VM2M(s);
                // fChild and fCheckName are passed through unchanged to the model.
                o.AddDB(connectStr, fChild, fCheckName);
                // Converting o after AddDB means any values AddDB set on it, such as a new IDX,
                // appear in the returned view model.
                return PBPrescribePrescrip_M2VM(o);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static XPBPrescribePrescrip XPBPrescribePrescrip_EditDB(string connectStr, XPBPrescribePrescrip s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // Follows the same convert, call, convert-back path as the add wrapper, using
                // EditDB instead.
                ServiceError = null;
                PBPrescribePrescrip o = PBPrescribePrescrip_VM2M(s);
                o.EditDB(connectStr, fChild, fCheckName);
                return PBPrescribePrescrip_M2VM(o);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static int XPBPrescribePrescrip_DeleteDB(string connectStr, XPBPrescribePrescrip s, bool fChild, out string ServiceError)
        {
            try
            {
                // Only the conversion and the model's DeleteDB run; there is no conversion back.
                ServiceError = null;
                PBPrescribePrescrip o = PBPrescribePrescrip_VM2M(s);
                // The model's integer result is returned as is, and the catch also returns 0. A
                // caller that gets 0 has to check ServiceError to tell a failure from a zero
                // result.
                return o.DeleteDB(connectStr, fChild);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return 0;
            }
        }
        public static XPBPrescribePrescrip XPBPrescribePrescrip_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // Loads one prescription by iID and converts only the head node with M2VM, so
                // next-linked nodes are not returned.
                ServiceError = null;
                PBPrescribePrescrip oo = new PBPrescribePrescrip();
                oo.GetDB(connectStr, iID, cLevel, maxLevel);
                // A view model is returned even if the load found no row, because M2VM copies
                // whatever the empty model holds; check IDX to detect that case.
                return PBPrescribePrescrip_M2VM(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribePrescrip> XPBPrescribePrescrip_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // GetDBx loads by IDX into a chain, and the list converter returns every linked
                // node up to the first non-positive IDX.
                ServiceError = null;
                PBPrescribePrescrip oo = new PBPrescribePrescrip();
                oo.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return PBPrescribePrescrip_M2VMList(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribePrescrip> XPBPrescribePrescrip_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // Loads the prescriptions whose parent is iPar, then converts the whole chain.
                ServiceError = null;
                PBPrescribePrescrip oo = new PBPrescribePrescrip();
                oo.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribePrescrip_M2VMList(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribePrescrip> XPBPrescribePrescrip_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // Filter handling matches the section head listing: empty owner and negative
                // iSource, iParent or iStatus are skipped, and XCurrent always closes the clause.
                ServiceError = null;
                PBPrescribePrescrip oo = new PBPrescribePrescrip();
                // Selects every column and uses GetDBbySql instead of the head loader, so full
                // rows are requested.
                string sQuery = "SELECT * from " + "PrescribePrescrip" + " WHERE ";
                if (XOwner != null && XOwner != "")
                    sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    sQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    sQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    sQuery += " XStatus = " + iStatus.ToString() + " AND ";

                sQuery += " XCurrent = " + iCurrent.ToString();

                // cLevel and maxLevel are forwarded to the full loader unchanged.
                oo.GetDBbySql(connectStr, sQuery, cLevel, maxLevel);
                return PBPrescribePrescrip_M2VMList(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribePrescrip> XPBPrescribePrescrip_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // Forwards caller-written SQL to the full-row loader and converts the resulting
                // chain.
                ServiceError = null;
                PBPrescribePrescrip oo = new PBPrescribePrescrip();
                oo.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribePrescrip_M2VMList(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribePrescrip> XPBPrescribePrescrip_FindByName(string connectStr, string sValue, int iSource, out string ServiceError)
        {
            try
            {
                // Unlike the other readers, name lookup takes no cLevel or maxLevel; only sValue
                // and iSource reach the model.
                ServiceError = null;
                PBPrescribePrescrip oo = new PBPrescribePrescrip();
                oo.FindByName(connectStr, sValue, iSource);
                return PBPrescribePrescrip_M2VMList(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        //Head
        public static XPBPrescribePrescrip XPBPrescribePrescrip_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // Head-only single-record read: only the chain's head node is converted and
                // returned.
                ServiceError = null;
                PBPrescribePrescrip oo = new PBPrescribePrescrip();
                oo.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return PBPrescribePrescrip_M2VM(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribePrescrip> XPBPrescribePrescrip_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // Head-only read by parent id, returning the whole converted chain.
                ServiceError = null;
                PBPrescribePrescrip oo = new PBPrescribePrescrip();
                oo.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribePrescrip_M2VMList(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static String XPBPrescribePrescrip_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                // The field list returned here is the same one ListDBHead puts in its SELECT; keep
                // the two in step when head columns change.
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus" + ",Name";
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribePrescrip> XPBPrescribePrescrip_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // Same filter construction as the full ListDB, but only head columns plus Name are
                // selected and the head loader runs.
                ServiceError = null;
                PBPrescribePrescrip oo = new PBPrescribePrescrip();
                // With XOwner "abc" and every integer filter at -1, iCurrent 1, the clause is "
                // XOwner like 'abc' AND  XCurrent = 1".
                string sQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus" + ",Name" + " from " + "PrescribePrescrip" + " WHERE ";
                if (XOwner != null && XOwner != "")
                    sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)
                    sQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0)
                    sQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    sQuery += " XStatus = " + iStatus.ToString() + " AND ";

                sQuery += " XCurrent = " + iCurrent.ToString();
                
                // GetDBHeadbySql here receives the built query; the public GetDBHeadbySql wrapper
                // below receives caller text instead.
                oo.GetDBHeadbySql(connectStr, sQuery, cLevel, maxLevel);
                return PBPrescribePrescrip_M2VMList(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribePrescrip> XPBPrescribePrescrip_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // The filter text goes to the model's head loader untouched.
                ServiceError = null;
                PBPrescribePrescrip oo = new PBPrescribePrescrip();
                oo.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return PBPrescribePrescrip_M2VMList(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribePrescrip> XPBPrescribePrescrip_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // IsDistinct and nMax are forwarded untouched to GetDBHeadbyFilterX.
                ServiceError = null;
                PBPrescribePrescrip oo = new PBPrescribePrescrip();
                oo.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return PBPrescribePrescrip_M2VMList(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribePrescrip> XPBPrescribePrescrip_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // Caller SQL is passed to the X variant of the head loader.
                ServiceError = null;
                PBPrescribePrescrip oo = new PBPrescribePrescrip();
                oo.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return PBPrescribePrescrip_M2VMList(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
        public static ObservableCollection<XPBPrescribePrescrip> XPBPrescribePrescrip_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // Caller SQL is passed to the head loader, and the chain is converted.
                ServiceError = null;
                PBPrescribePrescrip oo = new PBPrescribePrescrip();
                oo.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribePrescrip_M2VMList(oo);
            }
            catch (Exception ee)
            {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
                return null;
            }
        }
       
        public static PBPrescribePrescrip PBPrescribePrescrip_VM2M(XPBPrescribePrescrip s)
        {
            // Works like the section VM2M: it builds a new model and may write defaults back into
            // s.
            PBPrescribePrescrip o = new PBPrescribePrescrip();
            o.IDX = s.IDX;
            o.XSource_IDX = s.XSource_IDX;
            o.XParent_IDX = s.XParent_IDX;
            o.XParent_TBL = s.XParent_TBL;
            o.XParent_OBJ = s.XParent_OBJ;
            // A missing creation time sets both timestamps to now and gives the read, write,
            // current and status fields fixed values on s itself, before they are copied.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;

                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1; s.XStatus = 2;
            }
            o.XCreateTime = s.XCreateTime;
            o.XTime = s.XTime;
            o.XOwner = s.XOwner;
            o.XReadPrvg = s.XReadPrvg;
            o.XWritePrvg = s.XWritePrvg;
            o.XCurrent = s.XCurrent; o.XStatus = s.XStatus;
            // The twelve Pr text fields are coalesced from null to empty strings; the bookkeeping
            // fields above are copied as is.
            o.PrName = s.PrName ?? "";
            o.PrEnglishName = s.PrEnglishName ?? "";
            o.PrChinesePron = s.PrChinesePron ?? "";
            o.PrOriginate = s.PrOriginate ?? "";
            o.PrAlias = s.PrAlias ?? "";
            o.PrSource = s.PrSource ?? "";
            o.PrUseMethod = s.PrUseMethod ?? "";
            o.PrFunctionality = s.PrFunctionality ?? "";
            o.PrMainApply = s.PrMainApply ?? "";
            o.PrSong = s.PrSong ?? "";
            o.PrPictureFile = s.PrPictureFile ?? "";
            o.PrVideoFile = s.PrVideoFile ?? "";


            // Each of the eleven child collections is converted by its own list converter into a
            // next-linked model chain, so saving with fChild can reach them.
            o.aPrescribeComponent = PBPrescribeComponent_VM2MList(s.aPrescribeComponent);
            o.aPrescribeTeach = PBPrescribeTeach_VM2MList(s.aPrescribeTeach);
            o.aPrescribeLatestArticle = PBPrescribeLatestArticle_VM2MList(s.aPrescribeLatestArticle);
            o.aPrescribeExplain = PBPrescribeExplain_VM2MList(s.aPrescribeExplain);
            o.aPrescribeMakeNote = PBPrescribeMakeNote_VM2MList(s.aPrescribeMakeNote);
            o.aPrescribeCompare = PBPrescribeCompare_VM2MList(s.aPrescribeCompare);
            o.aPrescribeTableCompare = PBPrescribeTableCompare_VM2MList(s.aPrescribeTableCompare);
            o.aPrescribeOrigCure = PBPrescribeOrigCure_VM2MList(s.aPrescribeOrigCure);
            o.aPrescribeOldArticle = PBPrescribeOldArticle_VM2MList(s.aPrescribeOldArticle);
            o.aPrescribeCureStudy = PBPrescribeCureStudy_VM2MList(s.aPrescribeCureStudy);
            o.aPrescribeCureApply = PBPrescribeCureApply_VM2MList(s.aPrescribeCureApply);
            return o;
        }
        public static XPBPrescribePrescrip PBPrescribePrescrip_M2VM(PBPrescribePrescrip s)
        {
            // s must not be null; no check is made before the first member access.
            XPBPrescribePrescrip o = new XPBPrescribePrescrip();
            o.IDX = s.IDX;
            o.XSource_IDX = s.XSource_IDX;
            o.XParent_IDX = s.XParent_IDX;
            o.XParent_TBL = s.XParent_TBL;
            o.XParent_OBJ = s.XParent_OBJ;
            o.XCreateTime = s.XCreateTime;
            o.XTime = s.XTime;
            o.XOwner = s.XOwner;
            o.XReadPrvg = s.XReadPrvg;
            o.XWritePrvg = s.XWritePrvg;
            o.XCurrent = s.XCurrent; o.XStatus = s.XStatus;
            // Text fields are coalesced to empty strings, matching VM2M, so a round trip never
            // brings back null for these members.
            o.PrName = s.PrName ?? "";
            o.PrEnglishName = s.PrEnglishName ?? "";
            o.PrChinesePron = s.PrChinesePron ?? "";
            o.PrOriginate = s.PrOriginate ?? "";
            o.PrAlias = s.PrAlias ?? "";
            o.PrSource = s.PrSource ?? "";
            o.PrUseMethod = s.PrUseMethod ?? "";
            o.PrFunctionality = s.PrFunctionality ?? "";
            o.PrMainApply = s.PrMainApply ?? "";
            o.PrSong = s.PrSong ?? "";
            o.PrPictureFile = s.PrPictureFile ?? "";
            o.PrVideoFile = s.PrVideoFile ?? "";

            // Each child chain is turned back into an ObservableCollection, which stays null when
            // the model's chain head is null.
            o.aPrescribeComponent = PBPrescribeComponent_M2VMList(s.aPrescribeComponent);
            o.aPrescribeTeach = PBPrescribeTeach_M2VMList(s.aPrescribeTeach);
            o.aPrescribeLatestArticle = PBPrescribeLatestArticle_M2VMList(s.aPrescribeLatestArticle);
            o.aPrescribeExplain = PBPrescribeExplain_M2VMList(s.aPrescribeExplain);
            o.aPrescribeMakeNote = PBPrescribeMakeNote_M2VMList(s.aPrescribeMakeNote);
            o.aPrescribeCompare = PBPrescribeCompare_M2VMList(s.aPrescribeCompare);
            o.aPrescribeTableCompare = PBPrescribeTableCompare_M2VMList(s.aPrescribeTableCompare);
            o.aPrescribeOrigCure = PBPrescribeOrigCure_M2VMList(s.aPrescribeOrigCure);
            o.aPrescribeOldArticle = PBPrescribeOldArticle_M2VMList(s.aPrescribeOldArticle);
            o.aPrescribeCureStudy = PBPrescribeCureStudy_M2VMList(s.aPrescribeCureStudy);
            o.aPrescribeCureApply = PBPrescribeCureApply_M2VMList(s.aPrescribeCureApply);


            return o;
        }
    }
}
