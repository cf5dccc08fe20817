/*
 * Provides process-wide text logging through one static StreamWriter shared by every caller. Each
 * write opens the writer on first use, and each line is flushed right away. An empty file name
 * turns logging off, and writes are then dropped silently.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;

using Com.Torvilio.XSupport_WCF;

namespace WelnoLio.CoreBT.XLog
{
  public class XLogMgr
  {
    public static StreamWriter sw = null;
    public static string sLogFile = "ChineseMD.log";

    public XLogMgr()
    {

    }

    /// <summary>
    /// The constructor changes the static file name used by all callers.
    /// </summary>
    public XLogMgr(string _file)
    {
      sLogFile = _file;
    }

    public static void Open(string logFile)
    {
      // A null or empty argument keeps the current file name.
      if(!string.IsNullOrEmpty(logFile))
        sLogFile = logFile;

      if (!string.IsNullOrEmpty(sLogFile))
      { 
        // Any open writer is closed first, so only one handle to a log file stays open.
        if (sw != null)
          sw.Close();

        if (File.Exists(sLogFile))
        { 
          // An existing log is appended to rather than overwritten.
          sw = new StreamWriter(sLogFile, true);
        }
        else
          sw = new StreamWriter(sLogFile);
      }
      else
      {
        if (sw != null)
          sw.Close();
        sw = null;
      }
    }

    public static void XLogging(string sTitle, int iEventID, int iPriority, XSeverity iSeverity, string sMessage, string sCategory)
    {
      if (sw == null)
      {
        Open(sLogFile);
      }
      if (sw == null)
        return;

      LogEntry _Log = new LogEntry();
      _Log.Categories = sCategory;
      _Log.Title = sTitle;
      _Log.EventId = iEventID;
      _Log.Priority = iPriority;
      _Log.Severity = (int)iSeverity;
      _Log.Message = sMessage;

      // The severity is written as its integer value, and the message is the last field.
      string line = string.Format("{0}, {1}, {2}, {3}, {4}, {5}", sTitle, iEventID, iPriority, (int)iSeverity, sCategory, sMessage);
      sw.WriteLine(line);
      sw.Flush();
    }

    public static void Write(string sstr)
    {
      if (sw == null)
      {
        Open(sLogFile);
      }
      if (sw == null)
        return;

      sw.WriteLine(sstr);
      sw.Flush();
    }

    public static void Write(string sFmt, params object[] argList)
    {
      try
      {
        if (sw == null)
        {
          Open(sLogFile);
        }
        if (sw == null)
          return;

        sw.WriteLine(sFmt, argList);
        sw.Flush();
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.ToString());
      }
    }

    public static void Close()
    {
      if (sw != null)
      {
        sw.Close();
      }
      sw = null;
    }
  }
}
