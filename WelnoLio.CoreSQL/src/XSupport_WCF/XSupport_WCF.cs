/*
 * Serves media file lookups, picture and video records and a log table from SQL Server, and sends
 * mail over SMTP. Picture lookups take each stored procedure row to GetAllPictureFilesX, which
 * widens one stored name into every file in its folder that starts with that name and has its
 * extension. Record edits copy the view object into its model type with the VM2M helpers, let the
 * model do the database work, then copy it back with M2VM. Each query method here opens and closes
 * its own connection; the shared state is the static ServiceError field and the instance field sRN
 * used by the clearing methods.
 */
using System;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.Data.SqlClient;
using System.Data;
using System.Net.Mail;

namespace Com.Torvilio.XSupport_WCF
{
	/// <summary>
	/// Almost every member is static; only ClearAllDB, the two ClearDB methods and sRN belong to an
	/// instance, so those calls need an object made with the empty constructor.
	/// </summary>
	[Serializable]
	public class XSupport_WCF
	{ 
#region STATIC
		 /// <summary>
		 /// A path with no colon counts as relative and is joined to sDir by plain concatenation,
		 /// so sDir must end with a separator: sDir "D:\m\" and sPath "p\a.jpg" give
		 /// "D:\m\p\a.jpg". A path with a colon, such as "E:\a.jpg", is checked as given.
		 /// </summary>
		 public static bool IsValidFile(string sDir, string sPath) 
			{
			if (sPath.IndexOf(":")  <  0)
			    return System.IO.File.Exists(sDir+sPath);
			else
			    return System.IO.File.Exists(sPath);
			}

        /// <summary>
        /// Splits sPath on commas. For each trimmed name it adds the file itself if it exists, then
        /// up to 26 lettered variants with one lowercase letter before the extension. Returned
        /// paths are absolute, with sDir prepended.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<string> GetPictureFiles(string sDir,
                    string sPath, out string ServiceError)
        {
            ServiceError = null;
            System.Collections.ObjectModel.ObservableCollection<string> fList = new System.Collections.ObjectModel.ObservableCollection<string>();
            string[] fs = sPath.Split(',');
			foreach (string s in fs)
			{
            
				Console.WriteLine("Get: " + s);
                string alpha = "abcdefghijklmnopqrstuvwxyz";
                string absName = sDir + s.Trim();

                string fName = absName;
                string ext = "";
                // The split uses the last dot in the whole path. For "D:\m\cat.jpg", fName is
                // "D:\m\cat" and ext is "jpg". With no dot, fName is the full path and ext is
                // empty, so the variants end in a bare dot, such as "cata.".
                int idx = absName.LastIndexOf('.');
                if (idx >= 0)
                {
                    fName = absName.Substring(0, idx);
                    ext = absName.Substring(idx + 1);
                }

                if (System.IO.File.Exists(absName))
                {
                    Console.WriteLine(" =>ADD: {0}", absName);
                    fList.Add(absName);
                }
                else
                {
                    Console.WriteLine("FILE NOT FOUND: {0}", absName);
                }

                // Tries "cata.jpg" through "catz.jpg". The Contains check stops a variant from
                // being added twice when two listed names lead to it.
                for (int i = 0; i < alpha.Length; i++)
                {
                    string sFullName = fName + alpha[i].ToString() + "." + ext;
                    if (System.IO.File.Exists(sFullName)
                        && !fList.Contains(sFullName))
                    {
                        Console.WriteLine("=>ADD: {0}", sFullName);
                        fList.Add(sFullName);
                    }

                }
			}

            return fList;
        }

        /// <summary>
        /// Runs the GetAllVideo stored procedure and reads columns by position: 0 type, 1 name, 2
        /// file, all as strings. A null type or name becomes "". The row is kept only if
        /// IsValidFile finds the file. sFile keeps the path as stored, without sDir.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XFILECNT> GetAllVideoFiles(string connectStr,
            string sDir, out string ServiceError)
        {
            ServiceError = null;
            System.Collections.ObjectModel.ObservableCollection<XFILECNT> fList = new System.Collections.ObjectModel.ObservableCollection<XFILECNT>();
            SqlConnection conn = new SqlConnection(connectStr);
            SqlCommand cmd = new SqlCommand();

            cmd.CommandText = "GetAllVideo";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = conn;

            conn.Open();

            SqlDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
               
                string _type;
                if (!dr.IsDBNull(0)) _type = dr.GetString(0); else _type = "";
                string _name;
                if (!dr.IsDBNull(1)) _name = dr.GetString(1); else _name = "";
                // A row with no file name cannot be checked on disk, so it is skipped.
                if (dr.IsDBNull(2)) continue;
                string _file = dr.GetString(2);
                if (IsValidFile(sDir, _file))
                {
                    XFILECNT fItem = new XFILECNT();
                    fItem.sType = _type;
                    fItem.sName = _name;
                    fItem.sFile = _file;
                    fList.Add(fItem);
                }
            }

            dr.Close();

            conn.Close();
            return fList;
        }

        /// <summary>
        /// Reads the GetAllPicture procedure with the same column layout as the video query. Each
        /// row adds one XFILECNT for every file that GetAllPictureFilesX matches, all sharing that
        /// row's type and name. A row that matches no file adds nothing.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XFILECNT> GetAllPictureFiles(string connectStr,
            string sDir, out string ServiceError)
        {
            ServiceError = null;
            System.Collections.ObjectModel.ObservableCollection<XFILECNT> fList = new System.Collections.ObjectModel.ObservableCollection<XFILECNT>();
            SqlConnection conn = new SqlConnection(connectStr);
            SqlCommand cmd = new SqlCommand();
            string _type;
            string _name;

            cmd.CommandText = "GetAllPicture";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = conn;

            conn.Open();

            SqlDataReader dr = cmd.ExecuteReader();
            
            System.Collections.ObjectModel.ObservableCollection<string> sList = null;

            while (dr.Read())
            {
                if (!dr.IsDBNull(0)) _type = dr.GetString(0); else _type = "";
                if (!dr.IsDBNull(1)) _name = dr.GetString(1); else _name = "";
                if (dr.IsDBNull(2)) continue;

                string _file = dr.GetString(2);
                sList = GetAllPictureFilesX(sDir, _file);
                if (sList != null && sList.Count > 0)
                {
                    foreach (string path in sList)
                    {
                        XFILECNT fItem = new XFILECNT();
                        fItem.sType = _type;
                        fItem.sName = _name;
                        fItem.sFile = path;
                        fList.Add(fItem);
                    }
                }
            }

            dr.Close();

            conn.Close();
            return fList;
        }

        /// <summary>
        /// Splits sDir plus sPath into folder, base name and extension (with its dot) and lists
        /// that folder with the pattern base*ext. For sDir "D:\m\" and sPath "p\cat.jpg", the
        /// pattern is "cat*.jpg" in "D:\m\p", which matches cat.jpg, cat2.jpg and catalog.jpg
        /// alike. A folder that does not exist gives an empty list.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<string> GetAllPictureFilesX(string sDir, 
                    string sPath)
        {
             System.Collections.ObjectModel.ObservableCollection<string> fList = new System.Collections.ObjectModel.ObservableCollection<string>();
            
            string fFullPath = sDir + sPath;
            string folder = System.IO.Path.GetDirectoryName(fFullPath);  
            string fFile = System.IO.Path.GetFileNameWithoutExtension(fFullPath);
            string ext = System.IO.Path.GetExtension(fFullPath);

            if (!System.IO.Directory.Exists(folder))
                return fList;
            string[] files = System.IO.Directory.GetFiles(folder, fFile + "*" + ext);
            for (int i = 0; i < files.Length; i++)
			{
			    // Removing sDir turns "D:\m\p\cat2.jpg" back into "p\cat2.jpg", the same relative
			    // form the database stores. Replace removes every occurrence of sDir in the path.
			    fList.Add(files[i].Replace(sDir, ""));
			}
       
            return fList;
        }
		 
        /// <summary>
        /// Packs the arguments into a LogEntry, with the severity enum stored as its int value, and
        /// writes it through WriteXLog. It returns 1 whenever the write does not throw.
        /// </summary>
        public static int XLogging(
            string dbConnect,
            string sTitle, int iEventID,
            int iPriority, XSeverity iSeverity,
            string sMessage, string sCategory, out string ServiceError)
        {
            ServiceError = null;
            LogEntry log = new LogEntry();
            log.Categories = sCategory;
            log.Title = sTitle;
            log.EventId = iEventID;
            log.Priority = iPriority;
            log.Severity = (int)iSeverity;
            log.Message = sMessage;
            WriteXLog(dbConnect, log);
            return 1;
        }
        /// <summary>
        /// Inserts one LOG row with bound parameters; a null Categories, Title or Message is stored
        /// as "". There is no out parameter here, so ServiceError on the next line is the
        /// class-wide static field, which this call resets to null for every caller.
        /// </summary>
        public static void WriteXLog(string dbConnect, LogEntry a)
        {
            ServiceError = null;
            string sQuery =
                "INSERT INTO LOG ( Categories,Title, EventId, Priority, Severity, Message) " +
                " VALUES(@Categories, @Title, @EventId, @Priority, @Severity, @Message)";

            SqlConnection conn = new SqlConnection(dbConnect);
            SqlCommand cmd = new SqlCommand(sQuery, conn);
            cmd.Parameters.AddWithValue("@Categories", a.Categories ?? "");
            cmd.Parameters.AddWithValue("@Title", a.Title ?? "");
            cmd.Parameters.AddWithValue("@EventId", a.EventId);
            cmd.Parameters.AddWithValue("@Priority", a.Priority);
            cmd.Parameters.AddWithValue("@Severity", a.Severity);
            cmd.Parameters.AddWithValue("@Message", a.Message ?? "");
            conn.Open();
            int iRet = cmd.ExecuteNonQuery();
            conn.Close();
        }

 
         
        /// <summary>
        /// Runs whatever SQL text it is given and returns ExecuteNonQuery's count of affected rows,
        /// which is -1 for statements that change no rows.
        /// </summary>
        public static int XLogRunNonQuery(string dbConnect, string sQuery, out string ServiceError)
        {
            ServiceError = null;
            SqlConnection conn = new SqlConnection(dbConnect);
            SqlCommand cmd = new SqlCommand(sQuery, conn);
            conn.Open();
            int iRet = cmd.ExecuteNonQuery();
            conn.Close();
            return iRet;
        }
         
        public static System.Collections.ObjectModel.ObservableCollection<XLOG> ListXLog(string dbConnect, int iBegIdx, int nMax, 
            out string ServiceError)
        {
            // The range is half-open: iBegIdx 100 and nMax 20 select logID 100 through 119. If
            // iBegIdx + nMax passes int.MaxValue, unchecked arithmetic wraps it negative, so the
            // upper bound admits no rows.
            string sQuery = "select * from LOG where logID >= " + iBegIdx.ToString() + " AND logID < " + (iBegIdx + nMax).ToString();
            return GetXLogBySql(dbConnect, sQuery, out ServiceError);
        }	
        
        /// <summary>
        /// Returns every XPicture row; the level arguments do not change the query.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPicture> XPicture_ListDB( 
                        string dbConnect,
                        int iLevel, int MaxLevel, out string ServiceError)
        {
            ServiceError = null;
            string sQuery = "select * from XPicture";
            
            return GetXPictureBySql(dbConnect, sQuery, out ServiceError);
        }
        /// <summary>
        /// Gives the first row whose IDX equals idx, or null when none matches.
        /// </summary>
        public static XPicture XPicture_GetDB( 
                        string dbConnect,
                        int idx,
                        int iLevel, int maxLevel, out string ServiceError)
        {
            string sQuery = "select * from XPicture WHERE IDX=" + idx.ToString();
            System.Collections.ObjectModel.ObservableCollection<XPicture> aList = GetXPictureBySql(dbConnect,sQuery, out ServiceError);
            if(aList != null && aList.Count > 0) return aList[0];
            return null;
        }
        
        /// <summary>
        /// Sets ServiceError to "" rather than null, then returns whatever the model's DeleteDB
        /// returns.
        /// </summary>
        public static int XPicture_DeleteDB(string dbConnect, XPicture s, bool fChild, out string ServiceError)
        {
            ServiceError = "";
            Com.Torvilio.XSupport.Picture xPicture = XPicture_VM2M(s);
            return xPicture.DeleteDB(dbConnect, fChild);
        }
  
        /// <summary>
        /// Maps columns by position, so the table's column order must be IDX, sTable, PIDX, sName,
        /// sFile. IDX is read without a null check and must be a non-null int. A null in any other
        /// column leaves that property at its XPicture default.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XPicture> GetXPictureBySql(string dbConnect, string sQuery,out string ServiceError)
        {
            ServiceError = null;
            SqlConnection conn = new SqlConnection(dbConnect);
            SqlCommand cmd = new SqlCommand(sQuery, conn);
            conn.Open();

            System.Collections.ObjectModel.ObservableCollection<XPicture> xPictureList = new System.Collections.ObjectModel.ObservableCollection<XPicture>();
            SqlDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {   
           
                XPicture xPicture = new XPicture();
			    xPicture.IDX = dr.GetInt32(0);
				if (!dr.IsDBNull(1))	xPicture.sTable = dr.GetString(1);
				if (!dr.IsDBNull(2))	xPicture.PIDX = dr.GetInt32(2);
				if (!dr.IsDBNull(3))	xPicture.sName = dr.GetString(3);
				if (!dr.IsDBNull(4))	xPicture.sFile = dr.GetString(4);
                xPictureList.Add(xPicture);
            }
            
            dr.Close();
            conn.Close();
            return xPictureList;
        }
        
        /// <summary>
        /// Copies the five shared fields from the model into a new view object. It runs after each
        /// model call, so values the model changed during the call reach the caller.
        /// </summary>
        public static  XPicture XPicture_M2VM(Com.Torvilio.XSupport.Picture a)
        {
            XPicture b = new XPicture();
	       
            b.IDX = a.IDX;
            b.sTable = a.sTable;
            b.PIDX = a.PIDX;
            b.sName = a.sName;
            b.sFile = a.sFile;
	       
            return b;
        }

        /// <summary>
        /// The reverse copy. Each model call works on this new object, so the caller's XPicture is
        /// not changed in place.
        /// </summary>
        public static  Com.Torvilio.XSupport.Picture XPicture_VM2M(XPicture a)
        {
        	    Com.Torvilio.XSupport.Picture b = new Com.Torvilio.XSupport.Picture();
	       
            b.IDX = a.IDX;
            b.sTable = a.sTable;
            b.PIDX = a.PIDX;
            b.sName = a.sName;
            b.sFile = a.sFile;
	 
            return b;
        }
        
        /// <summary>
        /// Returns a new XPicture built from the model after EditDB, not the object passed in as s.
        /// </summary>
        public static XPicture XPicture_EditDB(string connectStr, 
                      XPicture s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.XSupport.Picture xPicture = XPicture_VM2M(s);
            xPicture.EditDB(connectStr,fChild, fCheckName);

            return XPicture_M2VM(xPicture);
        }

        /// <summary>
        /// Same flow as XPicture_EditDB but calls AddDB. Callers should use the returned object to
        /// see values the model set.
        /// </summary>
        public static XPicture XPicture_AddDB(string connectStr, 
                        XPicture s, bool fChild, bool fCheckName,out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.XSupport.Picture xPicture = XPicture_VM2M(s);
            xPicture.AddDB(connectStr,fChild, fCheckName);
 
            return XPicture_M2VM(xPicture);


        }
        
        /// <summary>
        /// Edits each item in order and replaces it in the collection with the copied-back object,
        /// which raises one Replace notification per item. If an edit throws, the items before it
        /// are already saved and replaced and the rest are untouched.
        /// </summary>
        public static void XPicture_EditListDB(string connectStr, 
                        System.Collections.ObjectModel.ObservableCollection<XPicture> aList, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            for (int i = 0; i < aList.Count; i++ )
            {
                Com.Torvilio.XSupport.Picture xPicture = XPicture_VM2M(aList[i]);
                xPicture.EditDB(connectStr, fChild, fCheckName);

                aList[i] = XPicture_M2VM(xPicture);
            }
        }	
        
        /// <summary>
        /// Returns every XVideo row; the level arguments do not change the query.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XVideo> XVideo_ListDB( 
                        string dbConnect,
                        int iLevel, int MaxLevel, out string ServiceError)
        {
            ServiceError = null;
            string sQuery = "select * from XVideo";
            
            return GetXVideoBySql(dbConnect, sQuery, out ServiceError);
        }
        /// <summary>
        /// Gives the first row whose IDX equals idx, or null when none matches.
        /// </summary>
        public static XVideo XVideo_GetDB( 
                        string dbConnect,
                        int idx,
                        int iLevel, int maxLevel, out string ServiceError)
        {
            string sQuery = "select * from XVideo WHERE IDX=" + idx.ToString();
            System.Collections.ObjectModel.ObservableCollection<XVideo> aList = GetXVideoBySql(dbConnect,sQuery, out ServiceError);
            if(aList != null && aList.Count > 0) return aList[0];
            return null;
        }
        
        /// <summary>
        /// Sets ServiceError to "" and returns the Video model's DeleteDB result.
        /// </summary>
        public static int XVideo_DeleteDB(string dbConnect, XVideo s, bool fChild, out string ServiceError)
        {
            ServiceError = "";
            Com.Torvilio.XSupport.Video xVideo = XVideo_VM2M(s);
            return xVideo.DeleteDB(dbConnect, fChild);
        }
  
        /// <summary>
        /// Copies the five fields from the Video model into a new XVideo, mirroring XPicture_M2VM.
        /// </summary>
        public static  XVideo XVideo_M2VM(Com.Torvilio.XSupport.Video a)
        {
            XVideo b = new XVideo();
	       
            b.IDX = a.IDX;
            b.sTable = a.sTable;
            b.PIDX = a.PIDX;
            b.sName = a.sName;
            b.sFile = a.sFile;
	       
            return b;
        }
        
        /// <summary>
        /// Builds a new Video model from the view object, so the caller's XVideo is not changed by
        /// the model call.
        /// </summary>
        public static  Com.Torvilio.XSupport.Video XVideo_VM2M(XVideo a)
        {
        	    Com.Torvilio.XSupport.Video b = new Com.Torvilio.XSupport.Video();
	       
            b.IDX = a.IDX;
            b.sTable = a.sTable;
            b.PIDX = a.PIDX;
            b.sName = a.sName;
            b.sFile = a.sFile;
	 
            return b;
        }
         
        /// <summary>
        /// Returns a new XVideo built from the model after AddDB.
        /// </summary>
        public static XVideo XVideo_AddDB(string connectStr, 
                        XVideo s, bool fChild, bool fCheckName,out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.XSupport.Video xVideo = XVideo_VM2M(s);
            xVideo.AddDB(connectStr,fChild, fCheckName);
 
            return XVideo_M2VM(xVideo);


        }
        
        /// <summary>
        /// Returns a new XVideo built from the model after EditDB.
        /// </summary>
        public static XVideo XVideo_EditDB(string connectStr, 
                      XVideo s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.XSupport.Video xVideo = XVideo_VM2M(s);
            xVideo.EditDB(connectStr,fChild, fCheckName);

            return XVideo_M2VM(xVideo);
        }
        
        /// <summary>
        /// Works like XPicture_EditListDB: each item is saved and then replaced in place, and a
        /// failure stops the loop partway through.
        /// </summary>
        public static void XVideo_EditListDB(string connectStr, 
                        System.Collections.ObjectModel.ObservableCollection<XVideo> aList, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            for (int i = 0; i < aList.Count; i++ )
            {
                Com.Torvilio.XSupport.Video xVideo = XVideo_VM2M(aList[i]);
                xVideo.EditDB(connectStr, fChild, fCheckName);

                aList[i] = XVideo_M2VM(xVideo);
            }
        }	
        
        /// <summary>
        /// Uses the same positional layout as GetXPictureBySql: IDX must be non-null, and null
        /// columns 1 through 4 leave the XVideo defaults.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XVideo> GetXVideoBySql(string dbConnect, string sQuery,out string ServiceError)
        {
            ServiceError = null;
            SqlConnection conn = new SqlConnection(dbConnect);
            SqlCommand cmd = new SqlCommand(sQuery, conn);
            conn.Open();

            System.Collections.ObjectModel.ObservableCollection<XVideo> xVideoList = new System.Collections.ObjectModel.ObservableCollection<XVideo>();
            SqlDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {   
           
                XVideo xVideo = new XVideo();
			    xVideo.IDX = dr.GetInt32(0);
				if (!dr.IsDBNull(1))	xVideo.sTable = dr.GetString(1);
				if (!dr.IsDBNull(2))	xVideo.PIDX = dr.GetInt32(2);
				if (!dr.IsDBNull(3))	xVideo.sName = dr.GetString(3);
				if (!dr.IsDBNull(4))	xVideo.sFile = dr.GetString(4);
                xVideoList.Add(xVideo);
            }
            
            dr.Close();
            conn.Close();
            return xVideoList;
        }
        
        /// <summary>
        /// Returns a collection holding the LOG rows whose logID equals iIdx, which is empty when
        /// none match.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XLOG> GetXLog(string dbConnect, int iIdx, 
            out string ServiceError)
        {
            string sQuery = "select * from LOG where logID = " + iIdx.ToString();
            return GetXLogBySql(dbConnect, sQuery, out ServiceError);
        }
        
        /// <summary>
        /// Reads the fourteen LOG columns by position. Columns 0 to 2 (LogID, EventID, Priority)
        /// have no null check and must hold non-null ints. Column 5 is read as a DateTime, and the
        /// rest as strings that stay at their defaults when null.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XLOG> GetXLogBySql(string dbConnect, string sQuery, out string ServiceError)
        {
            ServiceError = null;
           SqlConnection conn = new SqlConnection(dbConnect);
            SqlCommand cmd = new SqlCommand(sQuery, conn);
            conn.Open();

            System.Collections.ObjectModel.ObservableCollection<XLOG> aList = new System.Collections.ObjectModel.ObservableCollection<XLOG>();
            SqlDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {   
           
                XLOG a = new XLOG();
			    a.LogID = dr.GetInt32(0);
			    a.EventID = dr.GetInt32(1);
			    a.Priority = dr.GetInt32(2);
				if (!dr.IsDBNull(3))	a.Severity = dr.GetString(3);
				if (!dr.IsDBNull(4))	a.Title = dr.GetString(4);
				if (!dr.IsDBNull(5))	a.Timestamp = dr.GetDateTime(5);
				if (!dr.IsDBNull(6))	a.MachineName = dr.GetString(6);
				if (!dr.IsDBNull(7))	a.AppDomainName = dr.GetString(7);
				if (!dr.IsDBNull(8))	a.ProcessID = dr.GetString(8);
				if (!dr.IsDBNull(9))	a.ProcessName = dr.GetString(9);
				if (!dr.IsDBNull(10))	a.ThreadName = dr.GetString(10);
				if (!dr.IsDBNull(11))	a.Win32ThreadId = dr.GetString(11);
				if (!dr.IsDBNull(12))	a.Message = dr.GetString(12);
				if (!dr.IsDBNull(13))	a.FormattedMessage = dr.GetString(13);

                aList.Add(a);
            }
            
            dr.Close();
            conn.Close();
            return aList;
        }

        /// <summary>
        /// smtpServer is "host" or "host;port": "mail.local;587" gives port 587, and "mail.local"
        /// gives port 25. Segments after the second are ignored. The body is sent as HTML without
        /// SSL.
        /// </summary>
        public static bool SendEMail(string smtpServer,
                string emailTo, string emailFrom, string msgSubject, string msgBody, out string ServiceError)
        {
            bool fRet = false;
            try
            {
                ServiceError = null;

                MailMessage message = new MailMessage();
                message.From = new MailAddress(emailFrom);
                message.To.Add(new MailAddress(emailTo));
                message.Subject = msgSubject;
                message.Body = msgBody;
                message.IsBodyHtml = true;
 
                SmtpClient emailClient = new SmtpClient();
                  
                string[] svr = smtpServer.Split(';');
                if (svr.Length > 1)
                {
                    emailClient.Host = svr[0].Trim(); 
                    // A port that is not a number makes int.Parse throw. The catch below handles
                    // that, so the call returns false with the parse message.
                    emailClient.Port = int.Parse(svr[1].Trim());
                }
                else
                {
                    emailClient.Host = svr[0].Trim();
                    emailClient.Port = 25;
                }
                emailClient.EnableSsl = false;

                
                emailClient.Send(message);

                fRet = true;

            }
            catch (Exception ex)
            {
                 
                // Every failure, including a malformed address, a bad port or a refused
                // connection, is reported through the out parameter and the false return value
                // instead of an exception.
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                fRet = false;
                // silence any errors we can't help the client with sending the message
            }

            return fRet;
        }

        /// <summary>
        /// Line break appended to each line of the ClearAllDB report and to each statement in the
        /// clearing SQL batches.
        /// </summary>
        private string sRN = "\r\n";
        /// <summary>
        /// Clears the picture table, then the video table, and returns a two-line report such as
        /// "Clear Picture: 12" and "Clear Video: 3". The counts are taken before each table is
        /// emptied. If the picture step throws, the video table is not touched.
        /// </summary>
        public string ClearAllDB(string connStr)
        {
            string sRet = "";
            int jj = XPicture_ClearDB(connStr);
            sRet += "Clear Picture: " + jj.ToString() + sRN;
            jj = XVideo_ClearDB(connStr);
            sRet += "Clear Video: " + jj.ToString() + sRN;
            
            return sRet;
        }
        
          /// <summary>
          /// Counts the rows first, then runs one batch on the same open connection that truncates
          /// XPicture and reseeds its identity column with DBCC CHECKIDENT to 1. The return value
          /// is the count from before the truncate. The cast works because COUNT(*) yields an int.
          /// </summary>
          public  int XPicture_ClearDB(string connStr) 
        {
            string sQuery = "Select Count(*) from XPicture " + sRN;
            string sQuery2 = "Truncate Table XPicture " + sRN;
                   sQuery2 += "DBCC CHECKIDENT ('XPicture', RESEED, 1) " + sRN;
             
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(sQuery, conn);
            SqlCommand cmd2 = new SqlCommand(sQuery2, conn);
            conn.Open();
            int nRetScalar = (int)cmd.ExecuteScalar();
            int nRet = cmd2.ExecuteNonQuery();
            conn.Close();
            return nRetScalar;
        }
        
        /// <summary>
        /// Same steps as XPicture_ClearDB against XVideo: count, then truncate and reseed the
        /// identity to 1, returning the earlier row count.
        /// </summary>
        public  int XVideo_ClearDB(string connStr) 
        {
            string sQuery = "Select Count(*) from XVideo " + sRN;
            string sQuery2 = "Truncate Table XVideo " + sRN;
                   sQuery2 += "DBCC CHECKIDENT ('XVideo', RESEED, 1) " + sRN;
             
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(sQuery, conn);
            SqlCommand cmd2 = new SqlCommand(sQuery2, conn);
            conn.Open();
            int nRetScalar = (int)cmd.ExecuteScalar();
            int nRet = cmd2.ExecuteNonQuery();
            conn.Close();
            return nRetScalar;
        }

        /// <summary>
        /// The methods that declare an out parameter named ServiceError hide this field. WriteXLog
        /// is the only method shown that assigns to the field itself.
        /// </summary>
        public static string ServiceError = "";
        public XSupport_WCF() { }
#endregion
	}
}
