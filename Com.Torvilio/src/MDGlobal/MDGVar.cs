using System;


namespace Com.Torvilio.MDGlobal
{
    [Serializable()]
    public static class MDGVar
    {
        /// <summary>
        /// Process-wide static state: strings stay null and privilege levels 0 until assigned.
        /// </summary>
        public static String CurrentUserID;
        public static Int32 ReadPrivilege;
        public static Int32 WritePrivilege;
        public static Int32 ExecPrivilege;
        public static Int32 DeletePrivilege;

        public static String dbConnectionString;
        public static String dbConnectionString2;        
        /// <summary>Values of a record's XCurrent field.</summary>
        public enum XCurrent { Current = 1 }
        /// <summary>Values of a record's XStatus field; a new record starts at 2.</summary>
        public enum XStatus { IDLE = 2 }
    }
}
