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
    }
}
