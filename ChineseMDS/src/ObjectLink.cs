/*
 * Holds two plain string fields, a display text and a tag, with no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Com.Torvilio.XFrontPage_WCF;
using Com.Torvilio.XSupport_WCF; 
using WelnoLio.CoreBT;

namespace ChineseMDS {
    public class ObjectLink {
        public string sText    ;
        public string sTag     ;
    }
}
