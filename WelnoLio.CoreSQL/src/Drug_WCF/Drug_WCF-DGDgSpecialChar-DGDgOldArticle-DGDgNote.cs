/*
 * Converts drug records of three kinds between the model classes in Com.Torvilio.Drug and their
 * X-prefixed counterparts, and wraps the model's database calls for two of those kinds. Each
 * wrapper either converts an incoming X object with its *_VM2M method or builds an empty model. It
 * then calls one database method on that model and converts the result back with *_M2VM or
 * *_M2VMList. Lists travel as singly linked chains through the model's next field on one side and
 * as ObservableCollection on the other, and the *_VM2MList and *_M2VMList methods keep their order
 * when translating. Every wrapper catches any exception, puts its message in the ServiceError out
 * parameter, writes it to the console and returns null, or 0 for deletes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.Data.SqlClient;

namespace Com.Torvilio.Drug_WCF
{
    public partial class Drug_WCF
    {
        #region DgSpecialChar

        /// <summary>
        /// Builds a new X object from one model record. It reads only s itself, never s.next, and
        /// has no null check on s, so a null argument throws instead of returning null.
        /// </summary>
        public static XDGDgSpecialChar DGDgSpecialChar_M2VM(Com.Torvilio.Drug.DGDgSpecialChar s)
        {
            XDGDgSpecialChar a = new XDGDgSpecialChar();

            // The twelve shared header fields are copied as they are, nulls included; only the two
            // text fields below get special handling.
            a.IDX = s.IDX; a.XSource_IDX = s.XSource_IDX; a.XParent_IDX = s.XParent_IDX;
            a.XParent_TBL = s.XParent_TBL; a.XParent_OBJ = s.XParent_OBJ;
            a.XCreateTime = s.XCreateTime; a.XTime = s.XTime; a.XOwner = s.XOwner;
            a.XReadPrvg = s.XReadPrvg; a.XWritePrvg = s.XWritePrvg;
            a.XCurrent = s.XCurrent; a.XStatus = s.XStatus;

            // A null source text becomes an empty string, so the X side always carries a non-null
            // From and Value even when the model had none.
            if (s.DgSpecialChar_From != null) a.DgSpecialChar_From = s.DgSpecialChar_From;
            else a.DgSpecialChar_From = "";

            if (s.DgSpecialChar_Value != null) a.DgSpecialChar_Value = s.DgSpecialChar_Value;
            else a.DgSpecialChar_Value = "";



            return a;
        }

        /// <summary>
        /// Walks a linked chain of model records starting at s and produces one X object per node,
        /// in chain order. It repeats the field copying of DGDgSpecialChar_M2VM inline, so a field
        /// added there must also be added here.
        /// </summary>
        public static ObservableCollection<XDGDgSpecialChar> DGDgSpecialChar_M2VMList(Com.Torvilio.Drug.DGDgSpecialChar s)
        {
            // Only a null head gives null; a non-null head whose IDX is not positive falls through
            // to an empty collection instead, so callers must handle both.
            if (s == null) return null;

            ObservableCollection<XDGDgSpecialChar> aList = new ObservableCollection<XDGDgSpecialChar>();

            // The walk stops at the first node whose IDX is 0 or less, not only at the end of the
            // chain. For example, a chain with IDX 5, 9, 0, 12 yields just 5 and 9, and node 12 is
            // never reached.
            while (s != null && s.IDX > 0)
            {
                XDGDgSpecialChar a = new XDGDgSpecialChar();

                a.IDX = s.IDX; a.XSource_IDX = s.XSource_IDX; a.XParent_IDX = s.XParent_IDX;
                a.XParent_TBL = s.XParent_TBL; a.XParent_OBJ = s.XParent_OBJ;
                a.XCreateTime = s.XCreateTime; a.XTime = s.XTime; a.XOwner = s.XOwner;
                a.XReadPrvg = s.XReadPrvg; a.XWritePrvg = s.XWritePrvg;
                a.XCurrent = s.XCurrent; a.XStatus = s.XStatus;

                if (s.DgSpecialChar_From != null) a.DgSpecialChar_From = s.DgSpecialChar_From;
                else a.DgSpecialChar_From = "";

                if (s.DgSpecialChar_Value != null) a.DgSpecialChar_Value = s.DgSpecialChar_Value;
                else a.DgSpecialChar_Value = "";


                // Items are appended as they are visited, so the collection index matches each
                // node's position in the chain.
                aList.Add(a);
                // The chain is followed through next; a chain that loops back on itself without
                // reaching a node with IDX of 0 or less would never end this loop.
                s = s.next;
            }

            return aList;
        }

        /// <summary>
        /// Turns a collection back into a linked chain of model records and returns its head. Each
        /// element goes through DGDgSpecialChar_VM2M, and the results are joined through next in
        /// collection order.
        /// </summary>
        public static Com.Torvilio.Drug.DGDgSpecialChar DgSpecialChar_VM2MList(ObservableCollection<XDGDgSpecialChar> aList)
        {
            // Both a null collection and an empty one give null, so the caller cannot tell them
            // apart from the result. Count() here is the LINQ extension, which is why System.Linq
            // is imported.
            if (aList == null || aList.Count() <= 0) return null;

            Com.Torvilio.Drug.DGDgSpecialChar sMenu = null;
            Com.Torvilio.Drug.DGDgSpecialChar oldMenu = null;

            foreach (XDGDgSpecialChar s in aList)
            {
                // oldMenu holds the tail built so far. The first converted item becomes the head;
                // each later item is hung off the previous tail's next. For items A, B, C this
                // produces A.next = B, B.next = C, and A is returned.
                Com.Torvilio.Drug.DGDgSpecialChar newMenu = DGDgSpecialChar_VM2M(s);

                if (oldMenu == null) sMenu = newMenu;
                else oldMenu.next = newMenu;
                oldMenu = newMenu;
            }

            return sMenu;
        }
        #endregion

        #region DgOldArticle

        /// <summary>
        /// Inserts one record. The X object is converted to a model, AddDB runs on that model, and
        /// the same model instance is converted back. Whatever AddDB changes on it is therefore
        /// what the caller receives. fChild and fCheckName are passed through untouched.
        /// </summary>
        public static XDGDgOldArticle XDGDgOldArticle_AddDB(string connectStr, XDGDgOldArticle s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // ServiceError is cleared at the start of the try and set again in the catch, so
                // the out parameter has a value on every path, as C# requires before the method
                // returns.
                ServiceError = null;
                // DGDgOldArticle_VM2M may stamp defaults onto s before copying it, so even a
                // failed insert can leave the caller's object changed.
                Com.Torvilio.Drug.DGDgOldArticle a = DGDgOldArticle_VM2M(s);
                a.AddDB(connectStr, fChild, fCheckName);
                return DGDgOldArticle_M2VM(a);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                // A null result alone does not say why it failed; the message placed in
                // ServiceError is the only detail the caller gets back.
                return null;
            }
        }

        /// <summary>
        /// Updates one record following the same steps as the insert wrapper. The X object is
        /// converted, EditDB runs on the model, and the same model is converted back. An X object
        /// without XCreateTime picks up the default stamps in DGDgOldArticle_VM2M before the edit
        /// is sent.
        /// </summary>
        public static XDGDgOldArticle XDGDgOldArticle_EditDB(string connectStr, XDGDgOldArticle s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;

                Com.Torvilio.Drug.DGDgOldArticle a = DGDgOldArticle_VM2M(s);
                a.EditDB(connectStr, fChild, fCheckName);

                return DGDgOldArticle_M2VM(a);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Deletes the record described by s and passes through the int that DeleteDB returns. Only
        /// the converted model is used, and no X object comes back.
        /// </summary>
        public static int XDGDgOldArticle_DeleteDB(string connectStr, XDGDgOldArticle s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgOldArticle a = DGDgOldArticle_VM2M(s);
                return a.DeleteDB(connectStr, fChild);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                // A failure returns 0 just like any 0 from DeleteDB, so ServiceError is the only
                // way to tell a failure from a zero result.
                return 0;
            }
        }

        /// <summary>
        /// Loads one record by iID into a fresh model and converts it. cLevel and maxLevel are
        /// handed straight to GetDB.
        /// </summary>
        public static XDGDgOldArticle XDGDgOldArticle_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgOldArticle s = new Com.Torvilio.Drug.DGDgOldArticle();
                s.GetDB(connectStr, iID, cLevel, maxLevel);
                // DGDgOldArticle_M2VM converts whatever state s has after GetDB and does not look
                // at IDX, unlike the list conversion. The result is therefore never null on the
                // success path.
                return DGDgOldArticle_M2VM(s);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills a fresh model through GetDBx and then reads it as the head of a linked chain. The
        /// returned collection holds the chain's nodes up to the first one with an IDX that is not
        /// positive.
        /// </summary>
        public static ObservableCollection<XDGDgOldArticle> XDGDgOldArticle_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgOldArticle aMenu = new Com.Torvilio.Drug.DGDgOldArticle();
                aMenu.GetDBx(connectStr, IDX, cLevel, maxLevel);
                // If GetDBx leaves the head with an IDX of 0 or less, the caller receives an empty
                // collection rather than null.
                return DGDgOldArticle_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Same steps as GetDBx, but the model is filled by GetDBbyPar from the iPar value, and the
        /// chain it leaves behind is flattened into a collection.
        /// </summary>
        public static ObservableCollection<XDGDgOldArticle> XDGDgOldArticle_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgOldArticle aMenu = new Com.Torvilio.Drug.DGDgOldArticle();
                aMenu.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgOldArticle_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a WHERE clause from the filter arguments, runs it through GetDBbySql and flattens
        /// the resulting chain. An empty XOwner and a negative iSource, iParent or iStatus each
        /// switch off that filter. iCurrent is always applied.
        /// </summary>
        public static ObservableCollection<XDGDgOldArticle> XDGDgOldArticle_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgOldArticle aMenu = new Com.Torvilio.Drug.DGDgOldArticle();

                // The statement is finished by the XCurrent clause at the end, which is why each
                // optional clause ends in AND.
                string sQuery = "SELECT * from DgOldArticle WHERE ";

                // Each single quote in XOwner is doubled, so an apostrophe stays inside the quoted
                // literal. Because the match is LIKE with no wildcards added, the caller decides
                // between an exact match and a pattern: a % inside XOwner acts as a wildcard.
                if (XOwner != null && XOwner != "") sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // A value of 0 still filters, since only negative values are skipped. Passing -1
                // is therefore the way to leave a column unfiltered.
                if (iSource >= 0) sQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0) sQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0) sQuery += " XStatus = " + iStatus + " AND ";
                // Worked example: owner O'Neil, iSource -1, iParent 7, iStatus -1 and iCurrent 1
                // give the WHERE part " XOwner like 'O''Neil' AND  XParent_IDX = 7 AND  XCurrent =
                // 1".
                sQuery += " XCurrent = " + iCurrent;

                // The full query is built here, so GetDBbySql receives finished SQL text,
                // including the table name and SELECT *.
                aMenu.GetDBbySql(connectStr, sQuery, cLevel, maxLevel);
                return DGDgOldArticle_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes the caller's query text to GetDBbySql unchanged, with no filtering or wrapping,
        /// and flattens the resulting chain into a collection.
        /// </summary>
        public static ObservableCollection<XDGDgOldArticle> XDGDgOldArticle_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgOldArticle aMenu = new Com.Torvilio.Drug.DGDgOldArticle();
                aMenu.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgOldArticle_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Single-record counterpart of GetDB that fills the model through GetDBHead. As with
        /// GetDB, the conversion does not check IDX.
        /// </summary>
        public static XDGDgOldArticle XDGDgOldArticle_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgOldArticle s = new Com.Torvilio.Drug.DGDgOldArticle();
                s.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDgOldArticle_M2VM(s);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills a chain through GetDBHeadbyPar for the given iPar and converts it like the other
        /// list wrappers, stopping at the first node whose IDX is not positive.
        /// </summary>
        public static ObservableCollection<XDGDgOldArticle> XDGDgOldArticle_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgOldArticle aMenu = new Com.Torvilio.Drug.DGDgOldArticle();
                aMenu.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgOldArticle_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns a fixed, comma-separated list of the twelve header columns. It is the same list
        /// that ListDBHead selects, so the two must be kept in step when a header column changes.
        /// </summary>
        public static string XDGDgOldArticle_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Header-only version of ListDB. The same optional filters are built with the same rules,
        /// but the query names the twelve header columns instead of SELECT *, and it runs through
        /// GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGDgOldArticle> XDGDgOldArticle_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgOldArticle aMenu = new Com.Torvilio.Drug.DGDgOldArticle();

                // This column list matches the string returned by XDGDgOldArticle_GetDBHeadFields
                // and the header fields copied by the conversion methods.
                string sQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DgOldArticle WHERE ";

                if (XOwner != null && XOwner != "") sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) sQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0) sQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0) sQuery += " XStatus = " + iStatus + " AND ";
                // Negative iSource, iParent or iStatus are left out of the query, while XCurrent
                // is always tested. For example, all filters negative with iCurrent 0 yields only
                // " XCurrent = 0".
                sQuery += " XCurrent = " + iCurrent;

                // The head-oriented GetDBHeadbySql is used here, whereas ListDB calls GetDBbySql;
                // mixing them up changes which loader fills the chain.
                aMenu.GetDBHeadbySql(connectStr, sQuery, cLevel, maxLevel);
                return DGDgOldArticle_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Hands sFilter to GetDBHeadbyFilter as it is and converts the chain that method leaves on
        /// the fresh model.
        /// </summary>
        public static ObservableCollection<XDGDgOldArticle> XDGDgOldArticle_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgOldArticle aMenu = new Com.Torvilio.Drug.DGDgOldArticle();
                aMenu.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDgOldArticle_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Like GetDBHeadbyFilter, but also passes IsDistinct and nMax through to
        /// GetDBHeadbyFilterX. This wrapper does not check or limit either value itself.
        /// </summary>
        public static ObservableCollection<XDGDgOldArticle> XDGDgOldArticle_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgOldArticle aMenu = new Com.Torvilio.Drug.DGDgOldArticle();
                aMenu.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDgOldArticle_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes sQuery through to GetDBHeadbySqlX unchanged and flattens the result.
        /// </summary>
        public static ObservableCollection<XDGDgOldArticle> XDGDgOldArticle_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgOldArticle aMenu = new Com.Torvilio.Drug.DGDgOldArticle();
                aMenu.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDgOldArticle_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes myQuery through to GetDBHeadbySql unchanged and flattens the result. It is the
        /// same call that ListDBHead makes after building its own query.
        /// </summary>
        public static ObservableCollection<XDGDgOldArticle> XDGDgOldArticle_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgOldArticle aMenu = new Com.Torvilio.Drug.DGDgOldArticle();
                aMenu.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgOldArticle_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds a new model record from an X object. When XCreateTime is missing, it first writes
        /// a set of default header values onto the incoming object itself, so the caller's instance
        /// keeps those defaults after the call.
        /// </summary>
        public static Com.Torvilio.Drug.DGDgOldArticle DGDgOldArticle_VM2M(XDGDgOldArticle s)
        {
            Com.Torvilio.Drug.DGDgOldArticle a = new Com.Torvilio.Drug.DGDgOldArticle();

            a.IDX = s.IDX; a.XSource_IDX = s.XSource_IDX; a.XParent_IDX = s.XParent_IDX;
            a.XParent_TBL = s.XParent_TBL; a.XParent_OBJ = s.XParent_OBJ;
            // The defaults are applied only when XCreateTime has no value. An object that has a
            // create time but a null XTime keeps the null, and XOwner is never defaulted.
            if (!s.XCreateTime.HasValue)
            {
                // DateTime.Now is read twice, so XCreateTime and XTime can differ by a few ticks.
                // Both use local time, not UTC.
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                // These four privilege and state numbers replace whatever the X object held, but
                // only on this missing-create-time path.
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            // Header values are copied after the defaults step, so the model receives either the
            // caller's values or the freshly stamped ones.
            a.XCreateTime = s.XCreateTime; a.XTime = s.XTime; a.XOwner = s.XOwner;
            a.XReadPrvg = s.XReadPrvg; a.XWritePrvg = s.XWritePrvg;
            a.XCurrent = s.XCurrent; a.XStatus = s.XStatus;

            // As on the reverse path, null text becomes an empty string, so the model side is also
            // given non-null From and Value.
            if (s.DgOldArticle_From != null) a.DgOldArticle_From = s.DgOldArticle_From;
            else a.DgOldArticle_From = "";

            if (s.DgOldArticle_Value != null) a.DgOldArticle_Value = s.DgOldArticle_Value;
            else a.DgOldArticle_Value = "";

            return a;
        }

        /// <summary>
        /// Converts one model record into an X object without following next. The header fields are
        /// copied as they are, with no defaults applied in this direction.
        /// </summary>
        public static XDGDgOldArticle DGDgOldArticle_M2VM(Com.Torvilio.Drug.DGDgOldArticle s)
        {
            XDGDgOldArticle a = new XDGDgOldArticle();

            a.IDX = s.IDX; a.XSource_IDX = s.XSource_IDX; a.XParent_IDX = s.XParent_IDX;
            a.XParent_TBL = s.XParent_TBL; a.XParent_OBJ = s.XParent_OBJ;
            a.XCreateTime = s.XCreateTime; a.XTime = s.XTime; a.XOwner = s.XOwner;
            a.XReadPrvg = s.XReadPrvg; a.XWritePrvg = s.XWritePrvg;
            a.XCurrent = s.XCurrent; a.XStatus = s.XStatus;

            // Null From or Value from the model become empty strings here.
            if (s.DgOldArticle_From != null) a.DgOldArticle_From = s.DgOldArticle_From;
            else a.DgOldArticle_From = "";

            if (s.DgOldArticle_Value != null) a.DgOldArticle_Value = s.DgOldArticle_Value;
            else a.DgOldArticle_Value = "";


            return a;
        }

        /// <summary>
        /// Flattens a model chain into a collection, with the same stopping rules as the
        /// special-char version. A null head gives null, and the walk ends at the first node whose
        /// IDX is 0 or less or at the end of the chain.
        /// </summary>
        public static ObservableCollection<XDGDgOldArticle> DGDgOldArticle_M2VMList(Com.Torvilio.Drug.DGDgOldArticle s)
        {
            if (s == null) return null;

            ObservableCollection<XDGDgOldArticle> aList = new ObservableCollection<XDGDgOldArticle>();

            // Trace: after a query that found two rows, the chain might be 14, 22 and then a node
            // with IDX 0. The result holds two items, in that order.
            while (s != null && s.IDX > 0)
            {
                XDGDgOldArticle a = new XDGDgOldArticle();

                a.IDX = s.IDX; a.XSource_IDX = s.XSource_IDX; a.XParent_IDX = s.XParent_IDX;
                a.XParent_TBL = s.XParent_TBL; a.XParent_OBJ = s.XParent_OBJ;
                a.XCreateTime = s.XCreateTime; a.XTime = s.XTime; a.XOwner = s.XOwner;
                a.XReadPrvg = s.XReadPrvg; a.XWritePrvg = s.XWritePrvg;
                a.XCurrent = s.XCurrent; a.XStatus = s.XStatus;

                if (s.DgOldArticle_From != null) a.DgOldArticle_From = s.DgOldArticle_From;
                else a.DgOldArticle_From = "";

                if (s.DgOldArticle_Value != null) a.DgOldArticle_Value = s.DgOldArticle_Value;
                else a.DgOldArticle_Value = "";


                aList.Add(a);
                // Moving to next is the only way the loop advances, so each node is visited at
                // most once on a chain that ends.
                s = s.next;
            }

            return aList;
        }

        /// <summary>
        /// Rebuilds a linked chain from a collection through DGDgOldArticle_VM2M. Every item
        /// without XCreateTime therefore picks up the default stamps along the way, on the item
        /// itself as well as on the model.
        /// </summary>
        public static Com.Torvilio.Drug.DGDgOldArticle DgOldArticle_VM2MList(ObservableCollection<XDGDgOldArticle> aList)
        {
            // A null or empty collection gives null, not an empty model.
            if (aList == null || aList.Count() <= 0) return null;

            Com.Torvilio.Drug.DGDgOldArticle sMenu = null;
            Com.Torvilio.Drug.DGDgOldArticle oldMenu = null;

            foreach (XDGDgOldArticle s in aList)
            {
                Com.Torvilio.Drug.DGDgOldArticle newMenu = DGDgOldArticle_VM2M(s);

                // The first item becomes the head; each later one is linked from the previous
                // item's next, keeping collection order.
                if (oldMenu == null) sMenu = newMenu;
                else oldMenu.next = newMenu;
                oldMenu = newMenu;
            }

            return sMenu;
        }
        #endregion

        #region DgNote

        /// <summary>
        /// Same insert steps as the DgOldArticle version, applied to notes. The X object is
        /// converted with DGDgNote_VM2M, AddDB runs, and the same model is converted back.
        /// </summary>
        public static XDGDgNote XDGDgNote_AddDB(string connectStr, XDGDgNote s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgNote a = DGDgNote_VM2M(s);
                a.AddDB(connectStr, fChild, fCheckName);
                return DGDgNote_M2VM(a);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Note update: conversion, EditDB on the model, and conversion back. Any exception is
        /// turned into ServiceError and a null result.
        /// </summary>
        public static XDGDgNote XDGDgNote_EditDB(string connectStr, XDGDgNote s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;

                Com.Torvilio.Drug.DGDgNote a = DGDgNote_VM2M(s);
                a.EditDB(connectStr, fChild, fCheckName);

                return DGDgNote_M2VM(a);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Note delete that returns DeleteDB's int. A failure also returns 0, so ServiceError must
        /// be checked to tell the cases apart.
        /// </summary>
        public static int XDGDgNote_DeleteDB(string connectStr, XDGDgNote s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgNote a = DGDgNote_VM2M(s);
                return a.DeleteDB(connectStr, fChild);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Loads one note by iID and converts it without an IDX check, so on success the caller
        /// always gets an object back.
        /// </summary>
        public static XDGDgNote XDGDgNote_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgNote s = new Com.Torvilio.Drug.DGDgNote();
                s.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDgNote_M2VM(s);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills a fresh note model through GetDBx and flattens the chain it leaves behind through
        /// DGDgNote_M2VMList.
        /// </summary>
        public static ObservableCollection<XDGDgNote> XDGDgNote_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgNote aMenu = new Com.Torvilio.Drug.DGDgNote();
                aMenu.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDgNote_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills a note chain through GetDBbyPar for iPar and flattens it into a collection.
        /// </summary>
        public static ObservableCollection<XDGDgNote> XDGDgNote_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgNote aMenu = new Com.Torvilio.Drug.DGDgNote();
                aMenu.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgNote_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds the same optional WHERE clauses as the DgOldArticle list method, but against the
        /// DgNote table, then runs the query through GetDBbySql.
        /// </summary>
        public static ObservableCollection<XDGDgNote> XDGDgNote_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgNote aMenu = new Com.Torvilio.Drug.DGDgNote();

                string sQuery = "SELECT * from DgNote WHERE ";

                // The owner value has its single quotes doubled, and its LIKE pattern is taken
                // exactly as given, with no wildcards added.
                if (XOwner != null && XOwner != "") sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) sQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0) sQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0) sQuery += " XStatus = " + iStatus + " AND ";
                // XCurrent is the only filter that is always present, and it ends the statement so
                // that any trailing AND is completed.
                sQuery += " XCurrent = " + iCurrent;

                aMenu.GetDBbySql(connectStr, sQuery, cLevel, maxLevel);
                return DGDgNote_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes myQuery unchanged to GetDBbySql on a fresh note model and flattens the chain it
        /// returns.
        /// </summary>
        public static ObservableCollection<XDGDgNote> XDGDgNote_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgNote aMenu = new Com.Torvilio.Drug.DGDgNote();
                aMenu.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgNote_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Single-note head load through GetDBHead, converted without checking IDX.
        /// </summary>
        public static XDGDgNote XDGDgNote_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgNote s = new Com.Torvilio.Drug.DGDgNote();
                s.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDgNote_M2VM(s);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills a note chain through GetDBHeadbyPar and converts it to a collection.
        /// </summary>
        public static ObservableCollection<XDGDgNote> XDGDgNote_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgNote aMenu = new Com.Torvilio.Drug.DGDgNote();
                aMenu.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgNote_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Fixed header column list for notes; it must match the SELECT list in
        /// XDGDgNote_ListDBHead.
        /// </summary>
        public static string XDGDgNote_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Header-only note listing with the same filter rules as XDGDgNote_ListDB, run through
        /// GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGDgNote> XDGDgNote_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgNote aMenu = new Com.Torvilio.Drug.DGDgNote();

                string sQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DgNote WHERE ";

                if (XOwner != null && XOwner != "") sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) sQuery += " XSource_IDX = " + iSource + " AND ";
                if (iParent >= 0) sQuery += " XParent_IDX = " + iParent + " AND ";
                if (iStatus >= 0) sQuery += " XStatus = " + iStatus + " AND ";
                sQuery += " XCurrent = " + iCurrent;

                aMenu.GetDBHeadbySql(connectStr, sQuery, cLevel, maxLevel);
                return DGDgNote_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes sFilter to GetDBHeadbyFilter on a fresh note model and flattens the result.
        /// </summary>
        public static ObservableCollection<XDGDgNote> XDGDgNote_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgNote aMenu = new Com.Torvilio.Drug.DGDgNote();
                aMenu.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDgNote_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes IsDistinct and nMax straight to GetDBHeadbyFilterX along with the filter, without
        /// checking them.
        /// </summary>
        public static ObservableCollection<XDGDgNote> XDGDgNote_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgNote aMenu = new Com.Torvilio.Drug.DGDgNote();
                aMenu.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDgNote_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes sQuery unchanged to GetDBHeadbySqlX and flattens the result.
        /// </summary>
        public static ObservableCollection<XDGDgNote> XDGDgNote_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgNote aMenu = new Com.Torvilio.Drug.DGDgNote();
                aMenu.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDgNote_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes myQuery unchanged to GetDBHeadbySql for notes and flattens the result.
        /// </summary>
        public static ObservableCollection<XDGDgNote> XDGDgNote_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                Com.Torvilio.Drug.DGDgNote aMenu = new Com.Torvilio.Drug.DGDgNote();
                aMenu.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgNote_M2VMList(aMenu);
            }
            catch (Exception e)
            {
                ServiceError = e.Message;
                Console.WriteLine("ERROR: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Note version of the X-to-model conversion. A missing XCreateTime triggers the same
        /// default stamps as the DgOldArticle version, written onto the caller's object before
        /// copying.
        /// </summary>
        public static Com.Torvilio.Drug.DGDgNote DGDgNote_VM2M(XDGDgNote s)
        {
            Com.Torvilio.Drug.DGDgNote a = new Com.Torvilio.Drug.DGDgNote();

            a.IDX = s.IDX; a.XSource_IDX = s.XSource_IDX; a.XParent_IDX = s.XParent_IDX;
            a.XParent_TBL = s.XParent_TBL; a.XParent_OBJ = s.XParent_OBJ;
            // Only XCreateTime decides whether the defaults apply; the other header values are
            // overwritten only on this path.
            if (!s.XCreateTime.HasValue)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            a.XCreateTime = s.XCreateTime; a.XTime = s.XTime; a.XOwner = s.XOwner;
            a.XReadPrvg = s.XReadPrvg; a.XWritePrvg = s.XWritePrvg;
            a.XCurrent = s.XCurrent; a.XStatus = s.XStatus;

            // Null note text becomes an empty string before it reaches the model.
            if (s.DgNote_From != null) a.DgNote_From = s.DgNote_From;
            else a.DgNote_From = "";

            if (s.DgNote_Value != null) a.DgNote_Value = s.DgNote_Value;
            else a.DgNote_Value = "";

            return a;
        }

        /// <summary>
        /// Converts one note model into an X object without following next, turning null From and
        /// Value into empty strings.
        /// </summary>
        public static XDGDgNote DGDgNote_M2VM(Com.Torvilio.Drug.DGDgNote s)
        {
            XDGDgNote a = new XDGDgNote();

            a.IDX = s.IDX; a.XSource_IDX = s.XSource_IDX; a.XParent_IDX = s.XParent_IDX;
            a.XParent_TBL = s.XParent_TBL; a.XParent_OBJ = s.XParent_OBJ;
            a.XCreateTime = s.XCreateTime; a.XTime = s.XTime; a.XOwner = s.XOwner;
            a.XReadPrvg = s.XReadPrvg; a.XWritePrvg = s.XWritePrvg;
            a.XCurrent = s.XCurrent; a.XStatus = s.XStatus;

            if (s.DgNote_From != null) a.DgNote_From = s.DgNote_From;
            else a.DgNote_From = "";

            if (s.DgNote_Value != null) a.DgNote_Value = s.DgNote_Value;
            else a.DgNote_Value = "";


            return a;
        }

        #endregion
    }
}
