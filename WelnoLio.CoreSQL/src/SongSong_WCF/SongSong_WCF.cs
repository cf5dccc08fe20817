/*
 * Passes SongSong records between service-side XDGSongSong objects and the model class DGSongSong,
 * and runs one direct maintenance job on the SongSong table. Most public methods follow one path:
 * convert input with DGSongSong_VM2M if there is any, call one model method, then convert the
 * result back with DGSongSong_M2VM for a single record or DGSongSong_M2VMList for a chain linked
 * through next. Errors are not thrown to the caller. The exception message goes into the out
 * parameter ServiceError and to the console, and the method returns null or 0. The only instance
 * state is the line-break string sRN.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Data.SqlClient;

namespace Com.Torvilio.SongSong_WCF {
    /// <summary>
    /// Marked Serializable, but the only instance field is sRN. Every record method is static and
    /// keeps no state between calls.
    /// </summary>
    [Serializable]
    public class SongSong_WCF {
        /// <summary>
        /// Line break appended to SQL fragments and to the report text built by ClearAllDB.
        /// </summary>
        private String sRN = "\r\n";

        /// <summary>
        /// Builds a one-line report from the row count that XDGSongSong_ClearDB read before it
        /// emptied the table. For example, 5 rows gives "Clear DGSongSong: 5" followed by sRN.
        /// </summary>
        public String ClearAllDB(String connStr) {
            String msg = "";

            int i1 = XDGSongSong_ClearDB(connStr);
            msg = msg + "Clear DGSongSong: " + i1.ToString() + sRN;

            return msg;
        }

        /// <summary>
        /// Counts the rows in SongSong and then empties the table, returning the count taken before
        /// the truncate. The clear batch also reseeds the table's identity to 1, so this must not
        /// run while other code is still adding rows.
        /// </summary>
        public int XDGSongSong_ClearDB(String connStr) {
            String strSQL = "Select Count(*) from SongSong " + sRN;
            String strClear = "Truncate Table SongSong " + sRN;

            // Both statements go in one command text, so they run as a single batch on the same
            // connection.
            strClear = strClear + "DBCC CHECKIDENT ('SongSong', RESEED, 1) " + sRN;
        
            SqlConnection dbConn = new SqlConnection(connStr);
            SqlCommand dbCommand = new SqlCommand(strSQL, dbConn);
            SqlCommand cmdClear = new SqlCommand(strClear, dbConn);

            // One open connection serves both commands. The count must run first, or it would
            // always return 0.
            dbConn.Open();

            // Count(*) comes back as an int, so the cast is exact for SQL Server.
            Int32 iCount = (Int32)dbCommand.ExecuteScalar();
            Int32 rowsAffected = cmdClear.ExecuteNonQuery();
            dbConn.Close();

            return iCount;

        }

        /// <summary>
        /// Converts the service object, lets the model's AddDB store it, and returns a new service
        /// object built from the model record after the call. Whatever AddDB changed on the record
        /// is visible to the caller.
        /// </summary>
        public static XDGSongSong XDGSongSong_AddDB(String connectStr, XDGSongSong s, bool fChild, bool fCheckName, out String ServiceError) {
            try {
                // ServiceError is set at the start of the try so the out parameter is assigned on
                // the success path. The catch assigns it on the failure path.
                ServiceError = null;

                // DGSongSong_VM2M can write default audit values into s itself when its
                // XCreateTime is null. The caller's object can therefore change even if AddDB then
                // throws.
                Com.Torvilio.SongSong.DGSongSong d = DGSongSong_VM2M(s); d.AddDB(connectStr, fChild, fCheckName);

                return (DGSongSong_M2VM(d));
            }
            catch (Exception ee) {
                // On failure the caller gets null as the result, and the exception text is here.
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }

        /// <summary>
        /// Same flow as XDGSongSong_AddDB, but it calls the model's EditDB with the same flags.
        /// </summary>
        public static XDGSongSong XDGSongSong_EditDB(String connectStr, XDGSongSong s, bool fChild, bool fCheckName, out String ServiceError) {
            try {
                ServiceError = null;

                Com.Torvilio.SongSong.DGSongSong d = DGSongSong_VM2M(s); d.EditDB(connectStr, fChild, fCheckName);
                
                return (DGSongSong_M2VM(d));
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }

        /// <summary>
        /// Edits every element in order and replaces each slot with the record as it stands after
        /// EditDB. If one element throws, the loop stops there. Earlier slots are already replaced,
        /// later ones are left as they were, and ServiceError holds that element's message.
        /// </summary>
        public static void XDGSongSong_EditListDB(String connectStr, ObservableCollection<XDGSongSong> aList, bool fChild, bool fCheckName, out String ServiceError) {
            try {
                ServiceError = null;

                for (int k=0; k<aList.Count; k++) {
                    Com.Torvilio.SongSong.DGSongSong d = DGSongSong_VM2M(aList[k]);  d.EditDB(connectStr, fChild, fCheckName);
                    // Writing to aList[k] raises the collection's replace notification for that
                    // index.
                    aList[k] = DGSongSong_M2VM(d);
                }
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
        }

        /// <summary>
        /// Does no database work and has no try/catch, so any exception from the model's ResetLink
        /// reaches the caller. Each element is rebuilt from the record after ResetLink and replaces
        /// its slot.
        /// </summary>
        public static void XDGSongSong_ResetLink(ObservableCollection<XDGSongSong> aList, List<XHelper.SubjectXX> aSubList) {
            for (int k = 0; k < aList.Count; k++) {
                Com.Torvilio.SongSong.DGSongSong d = DGSongSong_VM2M(aList[k]); d.ResetLink(aSubList); aList[k] = DGSongSong_M2VM(d);
            }
        }

        /// <summary>
        /// Returns whatever the model's DeleteDB returns. A failure also returns 0, so ServiceError
        /// is the only way to tell an error from a zero result.
        /// </summary>
        public static int XDGSongSong_DeleteDB(String connectStr, XDGSongSong s, bool fChild, out String ServiceError) {
            try {
                ServiceError = null;

                Com.Torvilio.SongSong.DGSongSong d = DGSongSong_VM2M(s);
                return (d.DeleteDB(connectStr, fChild));
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return 0;
        }

        /// <summary>
        /// Fills a new model record through GetDB by id. cLevel and maxLevel are passed to the
        /// model unchanged.
        /// </summary>
        public static XDGSongSong XDGSongSong_GetDB(String connectStr, int iID, int cLevel, int maxLevel, out String ServiceError) {
            try {
                ServiceError = null;

                Com.Torvilio.SongSong.DGSongSong d = new Com.Torvilio.SongSong.DGSongSong(); d.GetDB(connectStr, iID, cLevel, maxLevel);
                return (DGSongSong_M2VM(d));
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }

        /// <summary>
        /// Loads through the model's GetDBx and turns the resulting chain into a collection with
        /// DGSongSong_M2VMList.
        /// </summary>
        public static ObservableCollection<XDGSongSong> XDGSongSong_GetDBx(String connectStr, int IDX, int cLevel, int maxLevel, out String ServiceError) {
            try {
                ServiceError = null;

                Com.Torvilio.SongSong.DGSongSong d = new Com.Torvilio.SongSong.DGSongSong(); d.GetDBx(connectStr, IDX, cLevel, maxLevel);

                return (DGSongSong_M2VMList(d));
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }

        /// <summary>
        /// Loads the records the model's GetDBbyPar finds for iPar and returns them as a
        /// collection.
        /// </summary>
        public static ObservableCollection<XDGSongSong> XDGSongSong_GetDBbyPar(String connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError) {
            try {
                ServiceError = null;

                Com.Torvilio.SongSong.DGSongSong d = new Com.Torvilio.SongSong.DGSongSong(); 

                d.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

                return DGSongSong_M2VMList(d);
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }

        /// <summary>
        /// Builds a WHERE clause from the filters. Each optional filter adds a condition ending in
        /// AND, and XCurrent is always added last, which closes the clause. With XOwner "abc",
        /// iSource -1, iParent 7, iStatus -1 and iCurrent 1, the query ends with: XOwner like 'abc'
        /// AND XParent_IDX = 7 AND XCurrent = 1.
        /// </summary>
        public static ObservableCollection<XDGSongSong> XDGSongSong_ListDB(String connectStr,
                                                                                String XOwner, int iSource, int iParent, int iCurrent, int iStatus,
                                                                                int cLevel, int maxLevel, out String ServiceError) {
            try {
                ServiceError = null;

                Com.Torvilio.SongSong.DGSongSong d = new Com.Torvilio.SongSong.DGSongSong();

                String myQuery = "SELECT * from SongSong WHERE ";
                // A null or empty owner adds no condition. Single quotes are doubled so the value
                // stays inside the literal. Because of LIKE, % and _ in XOwner act as wildcards.
                if (XOwner != null && XOwner != "")  myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                // A negative value for iSource, iParent or iStatus means "no filter". iCurrent has
                // no such rule and always filters.
                if (iSource >= 0)                    myQuery += " XSource_IDX = "  + iSource.ToString() + " AND ";
                if (iParent >= 0)                    myQuery += " XParent_IDX = "  + iParent.ToString() + " AND ";
                if (iStatus >= 0)                    myQuery += " XStatus = " + iStatus.ToString() + " AND ";

                myQuery += " XCurrent = " + iCurrent.ToString();

                d.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

                return DGSongSong_M2VMList(d);
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }

        /// <summary>
        /// The query text goes to the model's GetDBbySql exactly as given. Its rows come back as a
        /// collection.
        /// </summary>
        public static ObservableCollection<XDGSongSong> XDGSongSong_GetDBbySql(String connectStr, String myQuery, int cLevel, int maxLevel, out String ServiceError) {
            try {
                ServiceError = null;

                Com.Torvilio.SongSong.DGSongSong d = new Com.Torvilio.SongSong.DGSongSong();
                d.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

                return DGSongSong_M2VMList(d);
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }


        /// <summary>
        /// Search by name, done by the model's FindByName within source iSource. Results are
        /// returned as a collection.
        /// </summary>
        public static ObservableCollection<XDGSongSong> XDGSongSong_FindByName(String connectStr, String sValue, int iSource, out String ServiceError) {
            try {
                ServiceError = null;

                Com.Torvilio.SongSong.DGSongSong d = new Com.Torvilio.SongSong.DGSongSong();

                d.FindByName(connectStr, sValue, iSource);

                return DGSongSong_M2VMList(d);
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }



        /// <summary>
        /// Fills one record through the model's GetDBHead, the head-row form of XDGSongSong_GetDB.
        /// </summary>
        public static XDGSongSong XDGSongSong_GetDBHead(String connectStr, int iID, int cLevel, int maxLevel, out String ServiceError) {
            try {
                ServiceError = null;

                Com.Torvilio.SongSong.DGSongSong d = new Com.Torvilio.SongSong.DGSongSong();
                d.GetDBHead(connectStr, iID, cLevel, maxLevel);

                return (DGSongSong_M2VM(d));
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }

        /// <summary>
        /// Head-row form of XDGSongSong_GetDBbyPar.
        /// </summary>
        public static ObservableCollection<XDGSongSong> XDGSongSong_GetDBHeadbyPar(String connectStr, int iPar, int cLevel, int maxLevel, out String ServiceError) {
            try {
                ServiceError = null;

                Com.Torvilio.SongSong.DGSongSong d = new Com.Torvilio.SongSong.DGSongSong(); d.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

                return DGSongSong_M2VMList(d);
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }

        /// <summary>
        /// Returns the same column list that XDGSongSong_ListDBHead selects, which leaves out
        /// Song_Value. The two lists must be kept the same.
        /// </summary>
        public static String XDGSongSong_GetDBHeadFields(out String ServiceError) {
            try {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }

        /// <summary>
        /// Same filter rules and clause order as XDGSongSong_ListDB, but it selects only the head
        /// columns and loads through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGSongSong> XDGSongSong_ListDBHead(String connectStr,
                                                                                     String XOwner, int iSource, int iParent, int iCurrent, int iStatus,
                                                                                     int cLevel, int maxLevel, out String ServiceError) {
            try {
                ServiceError = null;

                Com.Torvilio.SongSong.DGSongSong d = new Com.Torvilio.SongSong.DGSongSong();

                String myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name from SongSong WHERE ";
                if (XOwner != null && XOwner != "")  myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0)                    myQuery += " XSource_IDX = "  + iSource.ToString() + " AND ";
                if (iParent >= 0)                    myQuery += " XParent_IDX = "  + iParent.ToString() + " AND ";
                if (iStatus >= 0)                    myQuery += " XStatus = "      + iStatus.ToString() + " AND ";

                myQuery += " XCurrent = "  + iCurrent.ToString();

                d.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

                return DGSongSong_M2VMList(d);
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }

        /// <summary>
        /// The filter string goes to the model's GetDBHeadbyFilter unchanged.
        /// </summary>
        public static ObservableCollection<XDGSongSong> XDGSongSong_GetDBHeadbyFilter(String connectStr, String sFilter, int cLevel, int maxLevel, out String ServiceError) {
            try {
                ServiceError = null;

                Com.Torvilio.SongSong.DGSongSong d = new Com.Torvilio.SongSong.DGSongSong();
                d.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);

                return DGSongSong_M2VMList(d);
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }

        /// <summary>
        /// IsDistinct and nMax are passed to the model's GetDBHeadbyFilterX. What they do is
        /// decided there.
        /// </summary>
        public static ObservableCollection<XDGSongSong> XDGSongSong_GetDBHeadbyFilterX(String connectStr, String sFilter,  bool IsDistinct, int nMax, int cLevel, int maxLevel, out String ServiceError) {
            try {
                ServiceError = null;

                Com.Torvilio.SongSong.DGSongSong d = new Com.Torvilio.SongSong.DGSongSong();
                d.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);

                return DGSongSong_M2VMList(d);
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }

        /// <summary>
        /// Runs sQuery through the model's GetDBHeadbySqlX and returns the rows as a collection.
        /// </summary>
        public static ObservableCollection<XDGSongSong> XDGSongSong_GetDBHeadbySqlX(String connectStr, String sQuery, int cLevel, int maxLevel, out String ServiceError) {
            try {
                ServiceError = null;

                Com.Torvilio.SongSong.DGSongSong d = new Com.Torvilio.SongSong.DGSongSong();

                d.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);

                return DGSongSong_M2VMList(d);
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }

        /// <summary>
        /// Runs myQuery through the model's GetDBHeadbySql, the head-row form of
        /// XDGSongSong_GetDBbySql.
        /// </summary>
        public static ObservableCollection<XDGSongSong> XDGSongSong_GetDBHeadbySql(String connectStr, String myQuery, int cLevel, int maxLevel, out String ServiceError) {
            try {
                ServiceError = null;

                Com.Torvilio.SongSong.DGSongSong d = new Com.Torvilio.SongSong.DGSongSong();
                d.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

                return DGSongSong_M2VMList(d);
            }
            catch (Exception ee) {
                ServiceError = ee.Message;
                Console.WriteLine("ERROR: " + ee.Message);
            }
            return null;
        }
        

        /// <summary>
        /// Copies a service object into a new model record. Assumes s is not null.
        /// </summary>
        public static Com.Torvilio.SongSong.DGSongSong DGSongSong_VM2M(XDGSongSong s) {
            Com.Torvilio.SongSong.DGSongSong d = new Com.Torvilio.SongSong.DGSongSong();

            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            // A null XCreateTime marks a record that never got audit values. The defaults are
            // written into s before copying, so the caller's object keeps them too.
            if (s.XCreateTime == null) {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;

            // Null Name or Song_Value becomes an empty string, so the model never receives null
            // text.
            if (s.Name     != null) d.Name     = s.Name;     else d.Name = "";
            if (s.Song_Value != null) d.Song_Value = s.Song_Value; else d.Song_Value = "";

            return d;
        }



        /// <summary>
        /// Copies only the record given and does not follow next. A chain converted here loses
        /// every record after the first.
        /// </summary>
        public static XDGSongSong DGSongSong_M2VM(Com.Torvilio.SongSong.DGSongSong d) {
            XDGSongSong s = new XDGSongSong();

            s.IDX = d.IDX;
            s.XSource_IDX = d.XSource_IDX;
            s.XParent_IDX = d.XParent_IDX;
            s.XParent_TBL = d.XParent_TBL;
            s.XParent_OBJ = d.XParent_OBJ;
            s.XCreateTime = d.XCreateTime;
            s.XTime = d.XTime;
            s.XOwner = d.XOwner;
            s.XReadPrvg = d.XReadPrvg;
            s.XWritePrvg = d.XWritePrvg;
            s.XCurrent = d.XCurrent;
            s.XStatus = d.XStatus;

            if (d.Name != null) s.Name = d.Name; else s.Name = "";
            if (d.Song_Value != null) s.Song_Value = d.Song_Value; else s.Song_Value = "";

            return s;
        }



        /// <summary>
        /// Walks the chain through next and stops at the end or at the first record whose IDX is 0
        /// or less. For a chain with IDX 4, 9, 0, 12 it returns two items. A head with IDX 0 gives
        /// an empty collection, and a null head gives null.
        /// </summary>
        public static ObservableCollection<XDGSongSong> DGSongSong_M2VMList(Com.Torvilio.SongSong.DGSongSong d) {
            if (d == null) return null;

            ObservableCollection<XDGSongSong> s = new ObservableCollection<XDGSongSong>();
            for (; d != null && d.IDX > 0; d = d.next) {
                XDGSongSong vm = new XDGSongSong();

                vm.IDX = d.IDX;
                vm.XSource_IDX = d.XSource_IDX;
                vm.XParent_IDX = d.XParent_IDX;
                vm.XParent_TBL = d.XParent_TBL;
                vm.XParent_OBJ = d.XParent_OBJ;
                vm.XCreateTime = d.XCreateTime;
                vm.XTime = d.XTime;
                vm.XOwner = d.XOwner;
                vm.XReadPrvg = d.XReadPrvg;
                vm.XWritePrvg = d.XWritePrvg;
                vm.XCurrent = d.XCurrent;
                vm.XStatus = d.XStatus;

                if (d.Name != null) vm.Name = d.Name; else vm.Name = "";
                if (d.Song_Value != null) vm.Song_Value = d.Song_Value; else vm.Song_Value = "";

                s.Add(vm);
            }
            return s;
        }



        /// <summary>
        /// Reverse of DGSongSong_M2VMList. Each element is converted with DGSongSong_VM2M and
        /// linked to the previous one through next, in list order. The first record is returned. A
        /// null or empty list gives null.
        /// </summary>
        public static Com.Torvilio.SongSong.DGSongSong DGSongSong_VM2MList(ObservableCollection<XDGSongSong> aList) {
            if (aList == null || aList.Count <= 0) return null;

            Com.Torvilio.SongSong.DGSongSong d = null;
            Com.Torvilio.SongSong.DGSongSong p = null;

            foreach (XDGSongSong vm in aList) {
                Com.Torvilio.SongSong.DGSongSong x = DGSongSong_VM2M(vm);

                // d keeps the first record as the chain's head. p is the tail that the next record
                // gets attached to.
                if (p == null)
                    d = x;
                else
                    p.next = x;

                p = x;
            }

            return d;
        }

    }
}
