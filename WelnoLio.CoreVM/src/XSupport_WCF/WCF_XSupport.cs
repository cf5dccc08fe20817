/*
 * Holds plain data shapes for file listings, log categories and log records, plus two media
 * reference types, XPicture and XVideo. The log and category classes expose public fields rather
 * than properties and contain no methods. XPicture and XVideo each name a table and an int in
 * sTable and PIDX, plus a name and a file. They carry the same Copy, CheckData, ResetIdx and
 * display-string helpers as the other record types and differ only in GetHeaderStr.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Data.SqlClient;

using WelnoLio.CoreVM;

namespace Com.Torvilio.XSupport_WCF
{
    /// <summary>
    /// Three string properties for a type, a name and a file; all start null.
    /// </summary>
    public class XFILECNT
    {
        public string sType { get; set; }
        public string sName { get; set; }
        public string sFile { get; set; }
    }
}

namespace Com.Torvilio.XSupport_WCF
{
    public class XCATEGORY
    {
        public int LogID;
        public string CategoryName;
    }
}

namespace Com.Torvilio.XSupport_WCF
{
    /// <summary>
    /// Log row that keeps Severity as a string, whereas LogEntry keeps it as an Int32, so moving a
    /// value between the two needs a conversion.
    /// </summary>
    public class XLOG
    {
        public int LogID;
        public int EventID;
        public int Priority;
        public string Severity;
        public string Title;
        public DateTime Timestamp;
        public string MachineName;
        public string AppDomainName;
        public string ProcessID;
        public string ProcessName;
        public string ThreadName;
        public string Win32ThreadId;
        public string Message;
        public string FormattedMessage;
    }
}

namespace Com.Torvilio.XSupport_WCF
{
    /// <summary>
    /// Log shape with numeric EventId, Priority and Severity and a single Categories string.
    /// </summary>
    public class LogEntry
    {
        public String Categories;
        public String Title;
        public Int32 EventId;
        public Int32 Priority;
        public Int32 Severity;
        public String Message;
    }
}

namespace Com.Torvilio.XSupport_WCF
{
    /// <summary>
    /// The empty constructor leaves IDX and PIDX at 0 and all three strings null, so a new instance
    /// yields three CheckData errors.
    /// </summary>
    public class XPicture : IBase
    {
        public int    IDX      { get; set; }
        public string sTable   { get; set; }
        public int    PIDX     { get; set; }
        public string sName    { get; set; }
        public string sFile    { get; set; }

        public XPicture()
        {
        }
        /// <summary>
        /// Copies sTable, PIDX, sName and sFile, and copies IDX only when fIDX is true.
        /// </summary>
        static public XPicture Copy(XPicture a, bool fIDX, bool fChild)
        {
            XPicture b = new XPicture();

            if (fIDX) b.IDX = a.IDX;
            b.sTable = a.sTable;
            b.PIDX = a.PIDX;
            b.sName = a.sName;
            b.sFile = a.sFile;

            return b;
        }
        static public System.Collections.ObjectModel.ObservableCollection<XPicture> Copy(System.Collections.ObjectModel.ObservableCollection<XPicture> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            System.Collections.ObjectModel.ObservableCollection<XPicture> a = new System.Collections.ObjectModel.ObservableCollection<XPicture>();

            foreach (XPicture ar in aList)
            {
                a.Add(Copy(ar, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Here sFile is the parameter, the caller's label, and the picture's own file is a.sFile.
        /// Messages show only IDX, and empty strings pass.
        /// </summary>
        static public void CheckData(string sFile, XPicture a, bool fChild)
        {
            if (a.sTable == null)
            {
                Console.WriteLine("ERROR: {0} Picture.sTable is null. => IDX:{1}", sFile, a.IDX);
            }
            if (a.sName == null)
            {
                Console.WriteLine("ERROR: {0} Picture.sName is null. => IDX:{1}", sFile, a.IDX);
            }
            if (a.sFile == null)
            {
                Console.WriteLine("ERROR: {0} Picture.sFile is null. => IDX:{1}", sFile, a.IDX);
            }
        }
        public static void CheckData(string sFile, System.Collections.ObjectModel.ObservableCollection<XPicture> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XPicture a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }
        public string GetName()
        {
            return sName;
        }
        public string GetIdxName()
        {
            return "XPicture: " + this.IDX + ": " +  this.sName;
        }
        public string GetIdxParent()
        {
            return "XPicture:" + this.IDX;
        }
        /// <summary>
        /// Gives "IDX: sName", for example "9: logo"; the video version also appends sFile.
        /// </summary>
        public string GetHeaderStr()
        {
            return this.IDX + ": " + this.sName;
        }
        public static void ResetIdx(XPicture a)
        {
            if (a == null) return;
            a.IDX = -1;
        }
        /// <summary>
        /// Sets IDX to -1 on each item; PIDX is left as it was.
        /// </summary>
        public static void ResetIdxAll(System.Collections.ObjectModel.ObservableCollection<XPicture> aList)
        {
            if (aList == null) return;
            foreach (XPicture a in aList)
            {
                ResetIdx(a);
            }
        }
    }
}


namespace Com.Torvilio.XSupport_WCF
{
    /// <summary>
    /// Same shape and helpers as XPicture; only the type tag in messages and the GetHeaderStr
    /// format differ.
    /// </summary>
    public class XVideo : IBase
    {
        public int    IDX      { get; set; }
        public string sTable   { get; set; }
        public int    PIDX     { get; set; }
        public string sName    { get; set; }
        public string sFile    { get; set; }

        public XVideo()
        {
        }
        static public XVideo Copy(XVideo a, bool fIDX, bool fChild)
        {
            XVideo b = new XVideo();

            if (fIDX) b.IDX = a.IDX;
            b.sTable = a.sTable;
            b.PIDX = a.PIDX;
            b.sName = a.sName;
            b.sFile = a.sFile;

            return b;
        }
        static public System.Collections.ObjectModel.ObservableCollection<XVideo> Copy(System.Collections.ObjectModel.ObservableCollection<XVideo> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            System.Collections.ObjectModel.ObservableCollection<XVideo> a = new System.Collections.ObjectModel.ObservableCollection<XVideo>();

            foreach (XVideo ar in aList)
            {
                a.Add(Copy(ar, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// As in XPicture, sFile here is the caller's label, not a.sFile.
        /// </summary>
        static public void CheckData(string sFile, XVideo a, bool fChild)
        {
            if (a.sTable == null)
            {
                Console.WriteLine("ERROR: {0} Video.sTable is null. => IDX:{1}", sFile, a.IDX);
            }
            if (a.sName == null)
            {
                Console.WriteLine("ERROR: {0} Video.sName is null. => IDX:{1}", sFile, a.IDX);
            }
            if (a.sFile == null)
            {
                Console.WriteLine("ERROR: {0} Video.sFile is null. => IDX:{1}", sFile, a.IDX);
            }
        }
        public static void CheckData(string sFile, System.Collections.ObjectModel.ObservableCollection<XVideo> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XVideo a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }
        public string GetName()
        {
            return sName;
        }
        public string GetIdxName()
        {
            return "XVideo: " + this.IDX + ": " +  this.sName;
        }
        public string GetIdxParent()
        {
            return "XVideo:" + this.IDX;
        }
        /// <summary>
        /// Adds the file, for example "9: intro: intro.mp4"; a null sFile leaves a trailing ": ".
        /// </summary>
        public string GetHeaderStr()
        {
            return this.IDX + ": " + this.sName + ": " + this.sFile;
        }
        public static void ResetIdx(XVideo a)
        {
            if (a == null) return;
            a.IDX = -1;
        }
        public static void ResetIdxAll(System.Collections.ObjectModel.ObservableCollection<XVideo> aList)
        {
            if (aList == null) return;
            foreach (XVideo a in aList)
            {
                ResetIdx(a);
            }
        }
    }
}
