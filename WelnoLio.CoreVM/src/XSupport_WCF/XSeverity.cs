/*
 * Four severity levels, Information through Critical, valued 0 to 3.
 */
using System.ServiceModel;
using System.Windows;

namespace Com.Torvilio.XSupport_WCF
{
    public enum XSeverity
    {
        Information,
        Warning,
        Error,
        Critical
    }
}
