/*
 * Maps one row of the XBook table to an object of public fields, and chains rows through the next
 * field into a singly linked list whose head is the instance the caller holds. The read methods
 * run a query, fill this instance from the first row and append new instances for each later row.
 * The write methods (AddDB, EditDB, DeleteDB) walk the chain from this node and make one stored
 * procedure call per node, each on its own connection that is opened and closed around that call.
 * The header reads fill only the twelve bookkeeping columns and mark XStatus so a partial load can
 * be told apart. The text methods (ToXML, ToString, ToHTML, ToTagString) render a node and then
 * recurse into next, so one call on the head renders the whole chain.
 */
namespace Com.Torvilio.XBook
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    using Com.Torvilio.XHelper;
    using Com.Torvilio.MDGlobal;

    /// <summary>
    /// Each public field matches an XBook column, and the full readers copy columns into them by
    /// ordinal 0 to 23 in declaration order. Because next is an ordinary field, serializing a node
    /// with the binary serializer also serializes every node after it.
    /// </summary>
    [Serializable()]
    public class MDXBook
    {
        //__MD_VDATA_START__
        public int IDX; 
        /// <summary>
        /// Copied as given to XBookAdd and XBookEdit, and copied by XCopy, but nothing here derives
        /// it.
        /// </summary>
        public int XSource_IDX; 
        /// <summary>
        /// AddDB and EditDB overwrite this on every node in the chain with the head's value before
        /// writing. A chain saved in one call therefore always lands under a single parent.
        /// </summary>
        public int XParent_IDX; 
        /// <summary>
        /// AddDB and EditDB set this and XParent_OBJ to an empty string before building parameters,
        /// so they are stored as empty strings, never as NULL, whatever the caller assigned.
        /// </summary>
        public string XParent_TBL; 
        public string XParent_OBJ; 
        /// <summary>
        /// Nullable so that a null time becomes DBNull in the insert and update parameters and is
        /// left out of ToXML and ToString.
        /// </summary>
        public DateTime? XCreateTime; 
        public DateTime? XTime; 
        /// <summary>
        /// Defaults to the current user from MDGVar. It is sent as NVarChar(64).
        /// </summary>
        public string XOwner; 
        /// <summary>
        /// Defaults from MDGVar; sent as a plain Int along with XWritePrvg.
        /// </summary>
        public int XReadPrvg; 
        public int XWritePrvg; 
        /// <summary>
        /// Every parent, filter and name lookup here selects only rows whose XCurrent is 1. Rows
        /// stored with another value are invisible to those queries but are still found by GetDB
        /// and GetDBHead by key.
        /// </summary>
        public int XCurrent; 
        /// <summary>
        /// Holds the stored status after a full read. After a header-only read it holds the stored
        /// value plus RecordStatusEnum.HeaderOnly.
        /// </summary>
        public int XStatus; 
        public int XLevel; 
        public string XID; 
        public string XOBJ; 
        /// <summary>
        /// Sent as NVarChar(256). With FindByName, Name and Description together identify an
        /// existing row under a parent.
        /// </summary>
        public string Name; 
        public string Author; 
        public string Publisher; 
        public string PublishDate; 
        public string FileName; 
        public string QuickHelp; 
        /// <summary>
        /// Sent as NText with no size, unlike the other strings. FindByName casts the column to
        /// NVARCHAR(MAX) because an ntext column cannot be compared with the equals operator.
        /// </summary>
        public string Description; 
        /// <summary>
        /// Sent as NVarChar(1024); VideoFileName has the same size.
        /// </summary>
        public string PictureFileName; 
        public string VideoFileName; 
        /// <summary>
        /// Link to the following row in the same result or save batch, or null at the tail. Every
        /// chain-walking method stops at the first null.
        /// </summary>
        public MDXBook next; 
        /// <summary>
        /// Walks the whole chain and, for each node, passes QuickHelp and then Description by
        /// reference to Helper.RemoveLink followed by Helper.SetLink with aList. Passing by ref
        /// lets the helpers replace the string held on the node itself. On each field the removal
        /// runs before the setting.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList){
            for(MDXBook bp=this;bp!=null;bp=bp.next){
            Helper.RemoveLink(ref bp.QuickHelp);
            Helper.SetLink(ref bp.QuickHelp,aList);
            Helper.RemoveLink(ref bp.Description);
            Helper.SetLink(ref bp.Description,aList);
            }
        }
        //__MD_VDATA_END__


        public MDXBook()
        {
            // Defaults are taken from the shared MDGVar state at construction time. Reader methods
            // create later nodes with this constructor and then assign only the non-NULL columns,
            // so a NULL column keeps these defaults, for example the current time or current user,
            // rather than becoming null.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Repeats the constructor defaults so an existing object can be reset before reuse. It
        /// does not touch IDX, the parent fields, the text fields or next, so a reused node keeps
        /// its key and its chain.
        /// </summary>
        public void Init()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Builds an XML fragment in which each node becomes a MDXBook element holding one
        /// self-closing MDXBooktop element whose attributes are the fields. iHead above zero adds
        /// the bookkeeping attributes. iOne equal to zero appends every later node by recursion.
        /// Example: a two-node chain with sTag "L" and iOne 0 gives "&lt;L&gt; &lt;MDXBook&gt;
        /// &lt;MDXBooktop IDX='5' .../&gt;&lt;/MDXBook&gt;  &lt;MDXBook&gt; ... &lt;/MDXBook&gt;
        /// &lt;/L&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string sRet = "";
            // A null or empty tag leaves out the wrapper element. The same check on the closing
            // side keeps the pair balanced.
            if (sTag != "" && sTag !=null)
            {
                sRet += "<" + sTag + "> ";
            }

            sRet += "<MDXBook> ";
            sRet += "<MDXBooktop ";
            sRet += "IDX='" + IDX.ToString() + "' ";
            // IDX is always written. The source, parent, time, owner, privilege, current and
            // status attributes appear only when iHead is positive.
            if (iHead > 0)
            {
                sRet += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                sRet += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                sRet += "XParent_TBL='" + XParent_TBL + "' ";
                sRet += "XParent_OBJ='" + XParent_OBJ + "' ";
                // The nullable date is formatted with the default DateTime text form, which
                // follows the current culture. The same instant can therefore produce different
                // attribute text on differently configured machines.
                if (XCreateTime != null)
                    sRet += "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null)
                    sRet += "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null)
                    sRet += "XOwner='" + XOwner + "' ";
                sRet += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                sRet += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                sRet += "XCurrent='" + XCurrent.ToString() + "' ";
                sRet += "XStatus='" + XStatus.ToString() + "' ";
            }

            // XLevel is always written. Each string field is written only when non-null and goes
            // through SecurityElement.Escape, which turns <, >, &, double and single quotes into
            // entities so the value can sit inside a single-quoted attribute.
            sRet += "XLevel='" + XLevel.ToString() + "' ";
            if (XID != null)
                sRet += "XID='" + System.Security.SecurityElement.Escape(XID) + "' ";
            if (XOBJ != null)
                sRet += "XOBJ='" + System.Security.SecurityElement.Escape(XOBJ) + "' ";
            if (Name != null)
                sRet += "Name='" + System.Security.SecurityElement.Escape(Name) + "' ";
            if (Author != null)
                sRet += "Author='" + System.Security.SecurityElement.Escape(Author) + "' ";
            if (Publisher != null)
                sRet += "Publisher='" + System.Security.SecurityElement.Escape(Publisher) + "' ";
            if (PublishDate != null)
                sRet += "PublishDate='" + System.Security.SecurityElement.Escape(PublishDate) + "' ";
            if (FileName != null)
                sRet += "FileName='" + System.Security.SecurityElement.Escape(FileName) + "' ";
            if (QuickHelp != null)
                sRet += "QuickHelp='" + System.Security.SecurityElement.Escape(QuickHelp) + "' ";
            if (Description != null)
                sRet += "Description='" + System.Security.SecurityElement.Escape(Description) + "' ";
            if (PictureFileName != null)
                sRet += "PictureFileName='" + System.Security.SecurityElement.Escape(PictureFileName) + "' ";
            if (VideoFileName != null)
                sRet += "VideoFileName='" + System.Security.SecurityElement.Escape(VideoFileName) + "' ";
            sRet += "/>";

            sRet += "</MDXBook> ";
            // Later nodes are rendered with an empty tag, so the wrapper appears once around the
            // whole chain. Recursion depth grows by one per node.
            if (iOne == 0 && next != null)
                sRet += " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null)
            {
                sRet += "</" + sTag + "> ";
            }
            return sRet;
        }

        /// <summary>
        /// Inserts every node from this one onward through the XBookAdd procedure and stores each
        /// returned key in that node's IDX. It returns the first positive key. Example: a
        /// three-node chain for which the procedure returns 41, 42 and 43 gets those keys and the
        /// call returns 41. If the first call returned 0 and the second 42, it would return 42.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int locIDX=0;
            int retIDX=0;
            MDXBook bp=this;
            // The parent key is captured from the head before the loop, so every node is written
            // under the head's parent.
            int iPar=XParent_IDX;

            for(;bp!=null;bp=bp.next)
            {
            bp.XParent_IDX=iPar;
            // A new connection is created and opened for each node. Nodes are therefore written
            // one at a time, and an exception part-way leaves the earlier nodes already inserted.
            SqlConnection Mycon = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("XBookAdd", Mycon);
           
            myCommand.CommandType = CommandType.StoredProcedure;
            // Add Parameters to Command Parameters collection
            SqlParameter retParameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            retParameter.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(retParameter);

            // Both parent text fields are forced to empty strings here, so the null checks below
            // for them always take the value branch.
            bp.XParent_TBL="";
            bp.XParent_OBJ="";
            SqlParameter paraXSource_IDX=new SqlParameter("@XSource_IDX",SqlDbType.Int,4);
            paraXSource_IDX.Value=bp.XSource_IDX;
            myCommand.Parameters.Add(paraXSource_IDX);

            SqlParameter paraXParent_IDX=new SqlParameter("@XParent_IDX",SqlDbType.Int,4);
            paraXParent_IDX.Value=bp.XParent_IDX;
            myCommand.Parameters.Add(paraXParent_IDX);

            // Each nullable value maps a C# null to DBNull.Value, because a parameter whose Value
            // is null is not sent as SQL NULL.
            SqlParameter paraXParent_TBL=new SqlParameter("@XParent_TBL",SqlDbType.NVarChar,64);
            if(bp.XParent_TBL==null)
                paraXParent_TBL.Value=System.DBNull.Value;
            else
                paraXParent_TBL.Value=bp.XParent_TBL;
            myCommand.Parameters.Add(paraXParent_TBL);

            SqlParameter paraXParent_OBJ=new SqlParameter("@XParent_OBJ",SqlDbType.NVarChar,64);
            if(bp.XParent_OBJ==null)
                paraXParent_OBJ.Value=System.DBNull.Value;
            else
                paraXParent_OBJ.Value=bp.XParent_OBJ;
            myCommand.Parameters.Add(paraXParent_OBJ);

            SqlParameter paraXCreateTime=new SqlParameter("@XCreateTime",SqlDbType.DateTime,8);
            if(bp.XCreateTime==null)
                paraXCreateTime.Value=System.DBNull.Value;
            else
                paraXCreateTime.Value=bp.XCreateTime;
            myCommand.Parameters.Add(paraXCreateTime);

            SqlParameter paraXTime=new SqlParameter("@XTime",SqlDbType.DateTime,8);
            if(bp.XTime==null)
                paraXTime.Value=System.DBNull.Value;
            else
                paraXTime.Value=bp.XTime;
            myCommand.Parameters.Add(paraXTime);

            SqlParameter paraXOwner=new SqlParameter("@XOwner",SqlDbType.NVarChar,64);
            if(bp.XOwner==null)
                paraXOwner.Value=System.DBNull.Value;
            else
                paraXOwner.Value=bp.XOwner;
            myCommand.Parameters.Add(paraXOwner);

            SqlParameter paraXReadPrvg=new SqlParameter("@XReadPrvg",SqlDbType.Int,4);
            paraXReadPrvg.Value=bp.XReadPrvg;
            myCommand.Parameters.Add(paraXReadPrvg);

            SqlParameter paraXWritePrvg=new SqlParameter("@XWritePrvg",SqlDbType.Int,4);
            paraXWritePrvg.Value=bp.XWritePrvg;
            myCommand.Parameters.Add(paraXWritePrvg);

            SqlParameter paraXCurrent=new SqlParameter("@XCurrent",SqlDbType.Int,4);
            paraXCurrent.Value=bp.XCurrent;
            myCommand.Parameters.Add(paraXCurrent);

            SqlParameter paraXStatus=new SqlParameter("@XStatus",SqlDbType.Int,4);
            paraXStatus.Value=bp.XStatus;
            myCommand.Parameters.Add(paraXStatus);

            SqlParameter paraXLevel=new SqlParameter("@XLevel",SqlDbType.Int,4);
            paraXLevel.Value=bp.XLevel;
            myCommand.Parameters.Add(paraXLevel);

            SqlParameter paraXID=new SqlParameter("@XID",SqlDbType.NVarChar,64);
            if(bp.XID==null)
                paraXID.Value=System.DBNull.Value;
            else
                paraXID.Value=bp.XID;
            myCommand.Parameters.Add(paraXID);

            SqlParameter paraXOBJ=new SqlParameter("@XOBJ",SqlDbType.NVarChar,128);
            if(bp.XOBJ==null)
                paraXOBJ.Value=System.DBNull.Value;
            else
                paraXOBJ.Value=bp.XOBJ;
            myCommand.Parameters.Add(paraXOBJ);

            SqlParameter paraName=new SqlParameter("@Name",SqlDbType.NVarChar,256);
            if(bp.Name==null)
                paraName.Value=System.DBNull.Value;
            else
                paraName.Value=bp.Name;
            myCommand.Parameters.Add(paraName);

            SqlParameter paraAuthor=new SqlParameter("@Author",SqlDbType.NVarChar,256);
            if(bp.Author==null)
                paraAuthor.Value=System.DBNull.Value;
            else
                paraAuthor.Value=bp.Author;
            myCommand.Parameters.Add(paraAuthor);

            SqlParameter paraPublisher=new SqlParameter("@Publisher",SqlDbType.NVarChar,256);
            if(bp.Publisher==null)
                paraPublisher.Value=System.DBNull.Value;
            else
                paraPublisher.Value=bp.Publisher;
            myCommand.Parameters.Add(paraPublisher);

            SqlParameter paraPublishDate=new SqlParameter("@PublishDate",SqlDbType.NVarChar,64);
            if(bp.PublishDate==null)
                paraPublishDate.Value=System.DBNull.Value;
            else
                paraPublishDate.Value=bp.PublishDate;
            myCommand.Parameters.Add(paraPublishDate);

            SqlParameter paraFileName=new SqlParameter("@FileName",SqlDbType.NVarChar,256);
            if(bp.FileName==null)
                paraFileName.Value=System.DBNull.Value;
            else
                paraFileName.Value=bp.FileName;
            myCommand.Parameters.Add(paraFileName);

            SqlParameter paraQuickHelp=new SqlParameter("@QuickHelp",SqlDbType.NVarChar,256);
            if(bp.QuickHelp==null)
                paraQuickHelp.Value=System.DBNull.Value;
            else
                paraQuickHelp.Value=bp.QuickHelp;
            myCommand.Parameters.Add(paraQuickHelp);

            // NText is given no length, so Description is sent whole; the string parameters above
            // are declared with fixed sizes.
            SqlParameter paraDescription=new SqlParameter("@Description",SqlDbType.NText);
            if(bp.Description==null)
                paraDescription.Value=System.DBNull.Value;
            else
                paraDescription.Value=bp.Description;
            myCommand.Parameters.Add(paraDescription);

            SqlParameter paraPictureFileName=new SqlParameter("@PictureFileName",SqlDbType.NVarChar,1024);
            if(bp.PictureFileName==null)
                paraPictureFileName.Value=System.DBNull.Value;
            else
                paraPictureFileName.Value=bp.PictureFileName;
            myCommand.Parameters.Add(paraPictureFileName);

            SqlParameter paraVideoFileName=new SqlParameter("@VideoFileName",SqlDbType.NVarChar,1024);
            if(bp.VideoFileName==null)
                paraVideoFileName.Value=System.DBNull.Value;
            else
                paraVideoFileName.Value=bp.VideoFileName;
            myCommand.Parameters.Add(paraVideoFileName);

            // Open
            Mycon.Open();
            // Runs the insert. Any failure propagates from here before this node's IDX is
            // assigned.
            myCommand.ExecuteNonQuery();
            Mycon.Close();
            // Return Value
            locIDX=(int)retParameter.Value;
            bp.IDX=locIDX;

            // Keeps the first positive key seen so the caller gets the head's key, or the first
            // later one if earlier inserts returned zero or less.
            if(retIDX<=0)retIDX=locIDX;
            }

            return retIDX;
        }

        /// <summary>
        /// Calls the XBookCopy procedure to copy row iIDX with the given current flag and status,
        /// and returns the procedure's return value. This instance is neither read nor changed. A
        /// key of zero or less returns 0 without opening a connection.
        /// </summary>
        public int CopyDB(string connStr,int iIDX,int iCurrent,int iStatus)
		{
            if(iIDX<=0)return(0);
            SqlConnection Mycon = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("XBookCopy", Mycon);

            myCommand.CommandType = CommandType.StoredProcedure;
            // Add Parameters to Command Parameters collection
            SqlParameter retParameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            retParameter.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(retParameter);

            SqlParameter paraIDX=new SqlParameter("@IDX",SqlDbType.Int,4);
            paraIDX.Value=iIDX;
            myCommand.Parameters.Add(paraIDX);

            SqlParameter paraXCurrent=new SqlParameter("@XCurrent",SqlDbType.Int,4);
            paraXCurrent.Value=iCurrent;
            myCommand.Parameters.Add(paraXCurrent);

            SqlParameter paraXStatus=new SqlParameter("@XStatus",SqlDbType.Int,4);
            paraXStatus.Value=iStatus;
            myCommand.Parameters.Add(paraXStatus);

            // Open
            Mycon.Open();
            myCommand.ExecuteNonQuery();
            // A return-value parameter is filled once ExecuteNonQuery finishes, so reading it
            // before Close sees the procedure result.
            int locIDX=(int)retParameter.Value;
            Mycon.Close();
            return(locIDX);
        }

        /// <summary>
        /// Returns the key of a current row under parent iParent whose Name and Description equal
        /// the given values, or 0 when none exists. A null argument is matched as an empty string,
        /// so a stored NULL Name or Description never matches, because SQL equality with NULL is
        /// never true. When several rows match, ExecuteScalar yields the first column of the first
        /// row returned.
        /// </summary>
        public int FindByName(string connStr,string sName,string sDescription,int iParent)
        {
            String myQuery="SELECT IDX from XBook where XCurrent = 1 AND XParent_IDX="+iParent.ToString()+" AND Name = @Name AND CAST(Description AS NVARCHAR(MAX)) = @Description";
            SqlConnection myconn=new SqlConnection(connStr);
            SqlCommand mycmd=new SqlCommand(myQuery,myconn);
            mycmd.Parameters.AddWithValue("@Name",sName??"");
            mycmd.Parameters.AddWithValue("@Description",sDescription??"");
            myconn.Open();
            object oIDX=mycmd.ExecuteScalar();
            myconn.Close();
            // ExecuteScalar gives null when no row comes back and DBNull when the selected value
            // is NULL; both map to 0.
            if(oIDX==null || oIDX==System.DBNull.Value)return(0);
            return((int)oIDX);
        }
        /// <summary>
        /// Saves each node with XBookEdit when its IDX is positive and with XBookAdd otherwise, and
        /// writes the returned key back to the node. With fCheckName true, IDX is first replaced by
        /// the FindByName result. Example: a node with IDX 12 whose Name and Description match no
        /// current row under its parent gets IDX 0 and is inserted, and its IDX becomes the new
        /// key.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
            MDXBook bp=this;
            int locIDX=0;
            int retIDX=0;
            String strLog="";
            // Captured once from the head, as in AddDB, so every node is saved under the head's
            // parent.
            int iPar=XParent_IDX;
            for(;bp!=null;bp=bp.next)
            {
            bp.XParent_IDX=iPar;
            // The lookup runs after XParent_IDX has been overwritten, so it searches under the
            // head's parent.
            if(fCheckName)bp.IDX=FindByName(connStr,bp.Name,bp.Description,bp.XParent_IDX);
		    SqlConnection myconn=new SqlConnection(connStr);
            strLog="XBookAdd";
            // strLog serves both as the procedure name and as the word printed in the log line
            // after the loop.
            if(bp.IDX>0)strLog="XBookEdit";
		    SqlCommand myCommand = new SqlCommand(strLog, myconn);
		
            myCommand.CommandType = CommandType.StoredProcedure;
            // Add Parameters to Command Parameters collection
            SqlParameter retParameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            retParameter.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(retParameter);

            // Parent table and object are blanked on every save, so an edit also overwrites
            // whatever those columns held with empty strings.
            bp.XParent_TBL="";
            bp.XParent_OBJ="";
            SqlParameter paraXSource_IDX=new SqlParameter("@XSource_IDX",SqlDbType.Int,4);
            paraXSource_IDX.Value=bp.XSource_IDX;
            myCommand.Parameters.Add(paraXSource_IDX);

            SqlParameter paraXParent_IDX=new SqlParameter("@XParent_IDX",SqlDbType.Int,4);
            paraXParent_IDX.Value=bp.XParent_IDX;
            myCommand.Parameters.Add(paraXParent_IDX);

            SqlParameter paraXParent_TBL=new SqlParameter("@XParent_TBL",SqlDbType.NVarChar,64);
            if(bp.XParent_TBL==null)
                paraXParent_TBL.Value=System.DBNull.Value;
            else
                paraXParent_TBL.Value=bp.XParent_TBL;
            myCommand.Parameters.Add(paraXParent_TBL);

            SqlParameter paraXParent_OBJ=new SqlParameter("@XParent_OBJ",SqlDbType.NVarChar,64);
            if(bp.XParent_OBJ==null)
                paraXParent_OBJ.Value=System.DBNull.Value;
            else
                paraXParent_OBJ.Value=bp.XParent_OBJ;
            myCommand.Parameters.Add(paraXParent_OBJ);

            SqlParameter paraXCreateTime=new SqlParameter("@XCreateTime",SqlDbType.DateTime,8);
            if(bp.XCreateTime==null)
                paraXCreateTime.Value=System.DBNull.Value;
            else
                paraXCreateTime.Value=bp.XCreateTime;
            myCommand.Parameters.Add(paraXCreateTime);

            SqlParameter paraXTime=new SqlParameter("@XTime",SqlDbType.DateTime,8);
            if(bp.XTime==null)
                paraXTime.Value=System.DBNull.Value;
            else
                paraXTime.Value=bp.XTime;
            myCommand.Parameters.Add(paraXTime);

            SqlParameter paraXOwner=new SqlParameter("@XOwner",SqlDbType.NVarChar,64);
            if(bp.XOwner==null)
                paraXOwner.Value=System.DBNull.Value;
            else
                paraXOwner.Value=bp.XOwner;
            myCommand.Parameters.Add(paraXOwner);

            SqlParameter paraXReadPrvg=new SqlParameter("@XReadPrvg",SqlDbType.Int,4);
            paraXReadPrvg.Value=bp.XReadPrvg;
            myCommand.Parameters.Add(paraXReadPrvg);

            SqlParameter paraXWritePrvg=new SqlParameter("@XWritePrvg",SqlDbType.Int,4);
            paraXWritePrvg.Value=bp.XWritePrvg;
            myCommand.Parameters.Add(paraXWritePrvg);

            SqlParameter paraXCurrent=new SqlParameter("@XCurrent",SqlDbType.Int,4);
            paraXCurrent.Value=bp.XCurrent;
            myCommand.Parameters.Add(paraXCurrent);

            SqlParameter paraXStatus=new SqlParameter("@XStatus",SqlDbType.Int,4);
            paraXStatus.Value=bp.XStatus;
            myCommand.Parameters.Add(paraXStatus);

            SqlParameter paraXLevel=new SqlParameter("@XLevel",SqlDbType.Int,4);
            paraXLevel.Value=bp.XLevel;
            myCommand.Parameters.Add(paraXLevel);

            SqlParameter paraXID=new SqlParameter("@XID",SqlDbType.NVarChar,64);
            if(bp.XID==null)
                paraXID.Value=System.DBNull.Value;
            else
                paraXID.Value=bp.XID;
            myCommand.Parameters.Add(paraXID);

            SqlParameter paraXOBJ=new SqlParameter("@XOBJ",SqlDbType.NVarChar,128);
            if(bp.XOBJ==null)
                paraXOBJ.Value=System.DBNull.Value;
            else
                paraXOBJ.Value=bp.XOBJ;
            myCommand.Parameters.Add(paraXOBJ);

            SqlParameter paraName=new SqlParameter("@Name",SqlDbType.NVarChar,256);
            if(bp.Name==null)
                paraName.Value=System.DBNull.Value;
            else
                paraName.Value=bp.Name;
            myCommand.Parameters.Add(paraName);

            SqlParameter paraAuthor=new SqlParameter("@Author",SqlDbType.NVarChar,256);
            if(bp.Author==null)
                paraAuthor.Value=System.DBNull.Value;
            else
                paraAuthor.Value=bp.Author;
            myCommand.Parameters.Add(paraAuthor);

            SqlParameter paraPublisher=new SqlParameter("@Publisher",SqlDbType.NVarChar,256);
            if(bp.Publisher==null)
                paraPublisher.Value=System.DBNull.Value;
            else
                paraPublisher.Value=bp.Publisher;
            myCommand.Parameters.Add(paraPublisher);

            SqlParameter paraPublishDate=new SqlParameter("@PublishDate",SqlDbType.NVarChar,64);
            if(bp.PublishDate==null)
                paraPublishDate.Value=System.DBNull.Value;
            else
                paraPublishDate.Value=bp.PublishDate;
            myCommand.Parameters.Add(paraPublishDate);

            SqlParameter paraFileName=new SqlParameter("@FileName",SqlDbType.NVarChar,256);
            if(bp.FileName==null)
                paraFileName.Value=System.DBNull.Value;
            else
                paraFileName.Value=bp.FileName;
            myCommand.Parameters.Add(paraFileName);

            SqlParameter paraQuickHelp=new SqlParameter("@QuickHelp",SqlDbType.NVarChar,256);
            if(bp.QuickHelp==null)
                paraQuickHelp.Value=System.DBNull.Value;
            else
                paraQuickHelp.Value=bp.QuickHelp;
            myCommand.Parameters.Add(paraQuickHelp);

            SqlParameter paraDescription=new SqlParameter("@Description",SqlDbType.NText);
            if(bp.Description==null)
                paraDescription.Value=System.DBNull.Value;
            else
                paraDescription.Value=bp.Description;
            myCommand.Parameters.Add(paraDescription);

            SqlParameter paraPictureFileName=new SqlParameter("@PictureFileName",SqlDbType.NVarChar,1024);
            if(bp.PictureFileName==null)
                paraPictureFileName.Value=System.DBNull.Value;
            else
                paraPictureFileName.Value=bp.PictureFileName;
            myCommand.Parameters.Add(paraPictureFileName);

            SqlParameter paraVideoFileName=new SqlParameter("@VideoFileName",SqlDbType.NVarChar,1024);
            if(bp.VideoFileName==null)
                paraVideoFileName.Value=System.DBNull.Value;
            else
                paraVideoFileName.Value=bp.VideoFileName;
            myCommand.Parameters.Add(paraVideoFileName);

            // @IDX is only added for XBookEdit. The XBookAdd call gets the same parameter list as
            // in AddDB, which has no @IDX.
            if(bp.IDX>0){
            SqlParameter paraIDX=new SqlParameter("@IDX",SqlDbType.Int,4);
            paraIDX.Value=bp.IDX;
            myCommand.Parameters.Add(paraIDX);
            }

            // Open
            myconn.Open();
            myCommand.ExecuteNonQuery();
            myconn.Close();
            // Return Value
            locIDX=(int)retParameter.Value;
            // Key selection matches AddDB: the first positive returned key becomes the method
            // result.
            if(retIDX<=0)retIDX=locIDX;
            bp.IDX=locIDX;
            }
            // The log line prints the head's Name with the procedure name used for the last node
            // and the returned key.
            Console.WriteLine("MDXBook {0} {1}  => {2}",strLog,Name,retIDX);

            return retIDX;
        }

        /// <summary>
        /// Calls XBookDelete once per node, from this node down the chain. It returns 0 at the
        /// first node whose IDX is zero or less. Nodes before that one have already been deleted,
        /// and those after it are not touched. It returns 1 when the loop reaches the tail.
        /// </summary>
        public int DeleteDB(string connStr,bool fChild)
		{
 
		    for(MDXBook bp=this;bp!=null;bp=bp.next)
		    {
		    if(bp.IDX<=0)return(0);
		    SqlConnection Mycon = new SqlConnection(connStr);
		    SqlCommand myCommand = new SqlCommand("XBookDelete", Mycon);
		
		    myCommand.CommandType = CommandType.StoredProcedure;
		    // Add Parameters to Command Parameters collection
		    SqlParameter retParameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
		    retParameter.Direction = ParameterDirection.ReturnValue;
		    myCommand.Parameters.Add(retParameter);

		    SqlParameter paraIDX=new SqlParameter("@IDX",SqlDbType.Int,4);
		    paraIDX.Value=bp.IDX;
		    myCommand.Parameters.Add(paraIDX);

		    // Open
		    Mycon.Open();
		    myCommand.ExecuteNonQuery();
		    Mycon.Close();
		    }
            return 1;
        }

        /// <summary>
        /// Returns an empty string for any connection string and key; neither argument is used.
        /// </summary>
        public string GetDisplayStr(string connStr,int iID)
		{
            return "";
        }

        /// <summary>
        /// Loads the row with key iID into this node through the full reader. It returns 1 whether
        /// or not a row was found. When none is found, this node keeps its previous field values.
        /// </summary>
        public int GetDB(string connStr,int iID,int cLevel,int maxLevel)
		{
            // SELECT * ties the reader's ordinals to the table's column order, so the table
            // columns must stay in the order of the fields above.
            String myQuery="SELECT * FROM XBook WHERE IDX="+iID.ToString();
            GetDBbySql(connStr,myQuery,cLevel,maxLevel);
            return(1);
        }

        /// <summary>
        /// Loads row iID together with every other row that shares its parent, so this node and the
        /// nodes after it become a sibling list. The siblings are not filtered on XCurrent, and
        /// UNION ALL sets no order for the combined rows.
        /// </summary>
        public int GetDBx(string connStr,int iID,int cLevel,int maxLevel)
		{
            String myQuery="SELECT * FROM XBook WHERE IDX="+iID.ToString()+" UNION ALL SELECT * FROM XBook WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM XBook WHERE IDX="+iID.ToString()+") AND IDX != "+iID.ToString();
            GetDBbySql(connStr,myQuery,cLevel,maxLevel);
            return(1);
        }
        /// <summary>
        /// Loads all current children of parent iPar into this node and new following nodes. With
        /// no children, this node is left unchanged.
        /// </summary>
        public int GetDBbyPar(string connStr,int iPar,int cLevel,int maxLevel)
		{
            String myQuery="SELECT * from XBook where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";
            GetDBbySql(connStr,myQuery,cLevel,maxLevel);
            return(1);
        }

        /// <summary>
        /// Runs any full-column query: the first row fills this node, and each later row fills a
        /// new MDXBook that is linked after the previous one. A NULL column skips its assignment,
        /// so this node keeps its old value and new nodes keep constructor defaults. The next field
        /// of the last node filled is not assigned, so when exactly one row is read this node keeps
        /// whatever next it held before.
        /// </summary>
        public int GetDBbySql(string connStr,string myQuery,int cLevel,int maxLevel)
		{
            MDXBook tmpbp;
            MDXBook lastbp=null;
            SqlConnection myconn=new SqlConnection(connStr);
		    SqlCommand mycmd=new SqlCommand(myQuery,myconn);
		    myconn.Open();
		    SqlDataReader myreader=mycmd.ExecuteReader();
            int iRead=0;
		    while (myreader.Read())
		    {
                // Reusing this for the first row lets the caller keep its reference as the head of
                // the loaded chain.
                if(iRead==0)
                    tmpbp=this;
                else
                    tmpbp=new MDXBook();
                iRead++;
                if(lastbp!=null)
                    lastbp.next=tmpbp;
                // Ordinals are fixed: 0 to 11 are the bookkeeping columns, 12 is XLevel, and 13 to
                // 23 the text fields. Any query passed in must return columns in that order.
                if(!myreader.IsDBNull(0)) tmpbp.IDX=myreader.GetInt32(0); 
                if(!myreader.IsDBNull(1)) tmpbp.XSource_IDX=myreader.GetInt32(1); 
                if(!myreader.IsDBNull(2)) tmpbp.XParent_IDX=myreader.GetInt32(2); 
                if(!myreader.IsDBNull(3)) tmpbp.XParent_TBL=myreader.GetString(3); 
                if(!myreader.IsDBNull(4)) tmpbp.XParent_OBJ=myreader.GetString(4); 
                if(!myreader.IsDBNull(5)) tmpbp.XCreateTime=myreader.GetDateTime(5); 
                if(!myreader.IsDBNull(6)) tmpbp.XTime=myreader.GetDateTime(6); 
                if(!myreader.IsDBNull(7)) tmpbp.XOwner=myreader.GetString(7); 
                if(!myreader.IsDBNull(8)) tmpbp.XReadPrvg=myreader.GetInt32(8); 
                if(!myreader.IsDBNull(9)) tmpbp.XWritePrvg=myreader.GetInt32(9); 
                if(!myreader.IsDBNull(10)) tmpbp.XCurrent=myreader.GetInt32(10); 
                if(!myreader.IsDBNull(11)) tmpbp.XStatus=myreader.GetInt32(11); 
                if(!myreader.IsDBNull(12)) tmpbp.XLevel=myreader.GetInt32(12); 
                if(!myreader.IsDBNull(13)) tmpbp.XID=myreader.GetString(13); 
                if(!myreader.IsDBNull(14)) tmpbp.XOBJ=myreader.GetString(14); 
                if(!myreader.IsDBNull(15)) tmpbp.Name=myreader.GetString(15); 
                if(!myreader.IsDBNull(16)) tmpbp.Author=myreader.GetString(16); 
                if(!myreader.IsDBNull(17)) tmpbp.Publisher=myreader.GetString(17); 
                if(!myreader.IsDBNull(18)) tmpbp.PublishDate=myreader.GetString(18); 
                if(!myreader.IsDBNull(19)) tmpbp.FileName=myreader.GetString(19); 
                if(!myreader.IsDBNull(20)) tmpbp.QuickHelp=myreader.GetString(20); 
                if(!myreader.IsDBNull(21)) tmpbp.Description=myreader.GetString(21); 
                if(!myreader.IsDBNull(22)) tmpbp.PictureFileName=myreader.GetString(22); 
                if(!myreader.IsDBNull(23)) tmpbp.VideoFileName=myreader.GetString(23); 
                lastbp=tmpbp;
		    }
		    myreader.Close();
            myconn.Close();
            return(1);
        }

        /// <summary>
        /// Returns the twelve bookkeeping column names in the ordinal order the header readers
        /// expect. The header query methods below embed the same list, and GetDBHeadbySqlX
        /// substitutes it for $HEADFIELDS.
        /// </summary>
        public string GetDBHeadFields()
		{
			return "XBook.IDX,XBook.XSource_IDX,XBook.XParent_IDX,XBook.XParent_TBL,XBook.XParent_OBJ,XBook.XCreateTime,XBook.XTime,XBook.XOwner,XBook.XReadPrvg,XBook.XWritePrvg,XBook.XCurrent,XBook.XStatus";
		}

        /// <summary>
        /// Loads only the bookkeeping columns of row iID into this node through the header reader.
        /// It returns 1 whether or not a row was found.
        /// </summary>
        public int GetDBHead(string connStr,int iID,int cLevel,int maxLevel)
		{
            String myQuery="SELECT XBook.IDX,XBook.XSource_IDX,XBook.XParent_IDX,XBook.XParent_TBL,XBook.XParent_OBJ,XBook.XCreateTime,XBook.XTime,XBook.XOwner,XBook.XReadPrvg,XBook.XWritePrvg,XBook.XCurrent,XBook.XStatus FROM XBook WHERE IDX="+iID.ToString();
            GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
            return(1);
        }
        /// <summary>
        /// Header-only counterpart of GetDBbyPar: the current children of iPar become this node and
        /// the nodes after it.
        /// </summary>
        public int GetDBHeadbyPar(string connStr,int iPar,int cLevel,int maxLevel)
		{
            String myQuery="SELECT XBook.IDX,XBook.XSource_IDX,XBook.XParent_IDX,XBook.XParent_TBL,XBook.XParent_OBJ,XBook.XCreateTime,XBook.XTime,XBook.XOwner,XBook.XReadPrvg,XBook.XWritePrvg,XBook.XCurrent,XBook.XStatus from XBook where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";
            GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
            return(1);
        }
        /// <summary>
        /// sFilter is appended straight after "from XBook ", so it must supply its own WHERE
        /// clause. Example: "WHERE XBook.XParent_IDX=7" gives "...from XBook WHERE
        /// XBook.XParent_IDX=7 AND XBook.XCurrent = 1". An empty or null filter selects every
        /// current row.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr,string sFilter,int cLevel,int maxLevel)
		{
            String myQuery="SELECT XBook.IDX,XBook.XSource_IDX,XBook.XParent_IDX,XBook.XParent_TBL,XBook.XParent_OBJ,XBook.XCreateTime,XBook.XTime,XBook.XOwner,XBook.XReadPrvg,XBook.XWritePrvg,XBook.XCurrent,XBook.XStatus from XBook ";
            if(sFilter!=null && sFilter !="")
                myQuery+=sFilter+" AND XBook.XCurrent = 1";
            else
                myQuery+=" WHERE XBook.XCurrent = 1";
            GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
            return(1);
        }

        /// <summary>
        /// Builds SELECT with optional DISTINCT and TOP and a WHERE that already tests XCurrent,
        /// then appends sFilter, which must therefore start with a connective such as AND. Example:
        /// true, 10 and "AND XLevel=2" give "SELECT  DISTINCT TOP 10 XBook.IDX,... from XBook WHERE
        /// XCurrent = 1 AND XLevel=2 AND XBook.XCurrent = 1". nMax of zero or less adds no TOP.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr,string sFilter,bool IsDistinct,int nMax,int cLevel,int maxLevel)
		{
            String myQuery="SELECT ";
            if(IsDistinct)myQuery=myQuery + " DISTINCT";
            if(nMax>0)myQuery=myQuery+" TOP "+nMax.ToString();
            myQuery=myQuery+" XBook.IDX,XBook.XSource_IDX,XBook.XParent_IDX,XBook.XParent_TBL,XBook.XParent_OBJ,XBook.XCreateTime,XBook.XTime,XBook.XOwner,XBook.XReadPrvg,XBook.XWritePrvg,XBook.XCurrent,XBook.XStatus from XBook WHERE XCurrent = 1 ";
            if(sFilter!=null && sFilter !="")
                myQuery+=sFilter+" AND XBook.XCurrent = 1";
            GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
            return(1);
        }

        /// <summary>
        /// Replaces every $HEADFIELDS token in sQuery with the twelve header columns, so a caller
        /// can write its own FROM, WHERE and ORDER while keeping the ordinals the header reader
        /// needs.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr,string sQuery,int cLevel,int maxLevel)
		{
            String myQuery;
            myQuery=sQuery.Replace("$HEADFIELDS","XBook.IDX,XBook.XSource_IDX,XBook.XParent_IDX,XBook.XParent_TBL,XBook.XParent_OBJ,XBook.XCreateTime,XBook.XTime,XBook.XOwner,XBook.XReadPrvg,XBook.XWritePrvg,XBook.XCurrent,XBook.XStatus");
            GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
            return(1);
        }

        /// <summary>
        /// Header-only reader: the first row fills this node, and later rows fill new nodes linked
        /// after it. Only ordinals 0 to 11 are read, so XLevel and the text fields keep this node's
        /// previous values and stay 0 or null on new nodes. The note about next on the last node in
        /// GetDBbySql applies here too.
        /// </summary>
        public int GetDBHeadbySql(string connStr,string myQuery,int cLevel,int maxLevel)
		{
            MDXBook tmpbp;
            MDXBook lastbp=null;
            SqlConnection myconn=new SqlConnection(connStr);
		    SqlCommand mycmd=new SqlCommand(myQuery,myconn);
		    myconn.Open();
		    SqlDataReader myreader=mycmd.ExecuteReader();
            int iRead=0;
		    while (myreader.Read())
		    {
                if(iRead==0)
                    tmpbp=this;
                else
                    tmpbp=new MDXBook();
                iRead++;
                if(lastbp!=null)
                    lastbp.next=tmpbp;
                if(!myreader.IsDBNull(0)) tmpbp.IDX=myreader.GetInt32(0); //IDX
                if(!myreader.IsDBNull(1)) tmpbp.XSource_IDX=myreader.GetInt32(1); //XSource_IDX
                if(!myreader.IsDBNull(2)) tmpbp.XParent_IDX=myreader.GetInt32(2); //XParent_IDX
                if(!myreader.IsDBNull(3)) tmpbp.XParent_TBL=myreader.GetString(3); //XParent_TBL
                if(!myreader.IsDBNull(4)) tmpbp.XParent_OBJ=myreader.GetString(4); //XParent_OBJ
                if(!myreader.IsDBNull(5)) tmpbp.XCreateTime=myreader.GetDateTime(5); //XCreateTime
                if(!myreader.IsDBNull(6)) tmpbp.XTime=myreader.GetDateTime(6); //XTime
                if(!myreader.IsDBNull(7)) tmpbp.XOwner=myreader.GetString(7); //XOwner
                if(!myreader.IsDBNull(8)) tmpbp.XReadPrvg=myreader.GetInt32(8); //XReadPrvg
                if(!myreader.IsDBNull(9)) tmpbp.XWritePrvg=myreader.GetInt32(9); //XWritePrvg
                if(!myreader.IsDBNull(10)) tmpbp.XCurrent=myreader.GetInt32(10); //XCurrent
                // The stored status is offset by RecordStatusEnum.HeaderOnly, so a stored value s
                // is held as s plus that enum value. The offset is never removed when the node is
                // written back.
                if(!myreader.IsDBNull(11)) tmpbp.XStatus=myreader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly; //XStatus
                lastbp=tmpbp;
		    }
		    myreader.Close();
            myconn.Close();
            return(1);
        }
        /// <summary>
        /// Same header-only read as the overload above, and it also appends each filled node, this
        /// one included, to aList. The list and the chain then hold the same objects in the same
        /// order.
        /// </summary>
        public int GetDBHeadbySql(string connStr,string myQuery,ArrayList aList,int cLevel,int maxLevel)
		{
            MDXBook tmpbp;
            MDXBook lastbp=null;
            SqlConnection myconn=new SqlConnection(connStr);
		    SqlCommand mycmd=new SqlCommand(myQuery,myconn);
		    myconn.Open();
		    SqlDataReader myreader=mycmd.ExecuteReader();
            int iRead=0;
		    while (myreader.Read())
		    {
                if(iRead==0)
                    tmpbp=this;
                else
                    tmpbp=new MDXBook();
                iRead++;
                if(lastbp!=null)
                    lastbp.next=tmpbp;
                if(!myreader.IsDBNull(0)) tmpbp.IDX=myreader.GetInt32(0); //IDX
                if(!myreader.IsDBNull(1)) tmpbp.XSource_IDX=myreader.GetInt32(1); //XSource_IDX
                if(!myreader.IsDBNull(2)) tmpbp.XParent_IDX=myreader.GetInt32(2); //XParent_IDX
                if(!myreader.IsDBNull(3)) tmpbp.XParent_TBL=myreader.GetString(3); //XParent_TBL
                if(!myreader.IsDBNull(4)) tmpbp.XParent_OBJ=myreader.GetString(4); //XParent_OBJ
                if(!myreader.IsDBNull(5)) tmpbp.XCreateTime=myreader.GetDateTime(5); //XCreateTime
                if(!myreader.IsDBNull(6)) tmpbp.XTime=myreader.GetDateTime(6); //XTime
                if(!myreader.IsDBNull(7)) tmpbp.XOwner=myreader.GetString(7); //XOwner
                if(!myreader.IsDBNull(8)) tmpbp.XReadPrvg=myreader.GetInt32(8); //XReadPrvg
                if(!myreader.IsDBNull(9)) tmpbp.XWritePrvg=myreader.GetInt32(9); //XWritePrvg
                if(!myreader.IsDBNull(10)) tmpbp.XCurrent=myreader.GetInt32(10); //XCurrent
                if(!myreader.IsDBNull(11)) tmpbp.XStatus=myreader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly; //XStatus
                // Each node is added as it is filled. A caller that passes a non-empty list gets
                // the new nodes after its existing entries.
                aList.Add(tmpbp);
                lastbp=tmpbp;
		    }
		    myreader.Close();
            myconn.Close();
            return(1);
        }
        /// <summary>
        /// Full-column reader that also appends each filled node, this one first, to aList. Its
        /// ordinals and NULL handling are the same as the first GetDBbySql, and XStatus is stored
        /// without the header offset.
        /// </summary>
        public int GetDBbySql(string connStr,string myQuery,ArrayList aList,int cLevel,int maxLevel)
		{
            MDXBook tmpbp;
            MDXBook lastbp=null;
            SqlConnection myconn=new SqlConnection(connStr);
		    SqlCommand mycmd=new SqlCommand(myQuery,myconn);
		    myconn.Open();
		    SqlDataReader myreader=mycmd.ExecuteReader();
            int iRead=0;
		    while (myreader.Read())
		    {
                if(iRead==0)
                    tmpbp=this;
                else
                    tmpbp=new MDXBook();
                iRead++;
                if(lastbp!=null)
                    lastbp.next=tmpbp;
                if(!myreader.IsDBNull(0)) tmpbp.IDX=myreader.GetInt32(0); //IDX
                if(!myreader.IsDBNull(1)) tmpbp.XSource_IDX=myreader.GetInt32(1); //XSource_IDX
                if(!myreader.IsDBNull(2)) tmpbp.XParent_IDX=myreader.GetInt32(2); //XParent_IDX
                if(!myreader.IsDBNull(3)) tmpbp.XParent_TBL=myreader.GetString(3); //XParent_TBL
                if(!myreader.IsDBNull(4)) tmpbp.XParent_OBJ=myreader.GetString(4); //XParent_OBJ
                if(!myreader.IsDBNull(5)) tmpbp.XCreateTime=myreader.GetDateTime(5); //XCreateTime
                if(!myreader.IsDBNull(6)) tmpbp.XTime=myreader.GetDateTime(6); //XTime
                if(!myreader.IsDBNull(7)) tmpbp.XOwner=myreader.GetString(7); //XOwner
                if(!myreader.IsDBNull(8)) tmpbp.XReadPrvg=myreader.GetInt32(8); //XReadPrvg
                if(!myreader.IsDBNull(9)) tmpbp.XWritePrvg=myreader.GetInt32(9); //XWritePrvg
                if(!myreader.IsDBNull(10)) tmpbp.XCurrent=myreader.GetInt32(10); //XCurrent
                if(!myreader.IsDBNull(11)) tmpbp.XStatus=myreader.GetInt32(11); //XStatus
                if(!myreader.IsDBNull(12)) tmpbp.XLevel=myreader.GetInt32(12); //XLevel
                if(!myreader.IsDBNull(13)) tmpbp.XID=myreader.GetString(13); //XID
                if(!myreader.IsDBNull(14)) tmpbp.XOBJ=myreader.GetString(14); //XOBJ
                if(!myreader.IsDBNull(15)) tmpbp.Name=myreader.GetString(15); //Name
                if(!myreader.IsDBNull(16)) tmpbp.Author=myreader.GetString(16); //Author
                if(!myreader.IsDBNull(17)) tmpbp.Publisher=myreader.GetString(17); //Publisher
                if(!myreader.IsDBNull(18)) tmpbp.PublishDate=myreader.GetString(18); //PublishDate
                if(!myreader.IsDBNull(19)) tmpbp.FileName=myreader.GetString(19); //FileName
                if(!myreader.IsDBNull(20)) tmpbp.QuickHelp=myreader.GetString(20); //QuickHelp
                if(!myreader.IsDBNull(21)) tmpbp.Description=myreader.GetString(21); //Description
                if(!myreader.IsDBNull(22)) tmpbp.PictureFileName=myreader.GetString(22); //PictureFileName
                if(!myreader.IsDBNull(23)) tmpbp.VideoFileName=myreader.GetString(23); //VideoFileName
                aList.Add(tmpbp);
                lastbp=tmpbp;
		    }
		    myreader.Close();
            myconn.Close();
            return(1);
        }
        /// <summary>
        /// Walks next links and returns the node whose next is null. Called on an instance with a
        /// chain that ends, that is the tail, or this node when it has no next.
        /// </summary>
        public MDXBook GetLast()
        {
            for(MDXBook bp=this;bp!=null;bp=bp.next)
            {
                if(bp.next==null) return bp;
            }
            return null;
        }
        /// <summary>
        /// Copies field values node by node from the chain starting at bp into this chain. This
        /// node receives the first source node, and a new node is created and linked for each later
        /// source node. IDX is not copied, so this node keeps its own key and every new node has 0.
        /// When bp is a single node, this node's existing next is left in place. A null bp returns
        /// 0 and changes nothing.
        /// </summary>
        public int XCopy(MDXBook bp)
        {
            if(bp==null)return (0);
            int iRead=0;
            MDXBook lastbp=null;
            MDXBook tmpbp=this;
            for(MDXBook bp1=bp;bp1!=null;bp1=bp1.next)
            {
            // From the second source node on, lastbp already points at the node filled in the
            // previous pass, so linking through it cannot fail.
            if(iRead!=0)
            {
                tmpbp=new MDXBook();
                lastbp.next=tmpbp;
            }
            iRead++;
                // Strings are assigned by reference. Because .NET strings are immutable, the
                // copies cannot be changed through the source nodes.
                tmpbp.XSource_IDX=bp1.XSource_IDX; //XSource_IDX
                tmpbp.XParent_IDX=bp1.XParent_IDX; //XParent_IDX
                tmpbp.XParent_TBL=bp1.XParent_TBL; //XParent_TBL
                tmpbp.XParent_OBJ=bp1.XParent_OBJ; //XParent_OBJ
                tmpbp.XCreateTime=bp1.XCreateTime; //XCreateTime
                tmpbp.XTime=bp1.XTime; //XTime
                tmpbp.XOwner=bp1.XOwner; //XOwner
                tmpbp.XReadPrvg=bp1.XReadPrvg; //XReadPrvg
                tmpbp.XWritePrvg=bp1.XWritePrvg; //XWritePrvg
                tmpbp.XCurrent=bp1.XCurrent; //XCurrent
                tmpbp.XStatus=bp1.XStatus; //XStatus
                tmpbp.XLevel=bp1.XLevel; //XLevel
                tmpbp.XID=bp1.XID; //XID
                tmpbp.XOBJ=bp1.XOBJ; //XOBJ
                tmpbp.Name=bp1.Name; //Name
                tmpbp.Author=bp1.Author; //Author
                tmpbp.Publisher=bp1.Publisher; //Publisher
                tmpbp.PublishDate=bp1.PublishDate; //PublishDate
                tmpbp.FileName=bp1.FileName; //FileName
                tmpbp.QuickHelp=bp1.QuickHelp; //QuickHelp
                tmpbp.Description=bp1.Description; //Description
                tmpbp.PictureFileName=bp1.PictureFileName; //PictureFileName
                tmpbp.VideoFileName=bp1.VideoFileName; //VideoFileName
                lastbp=tmpbp;
            }

            return(1);
        }
        /// <summary>
        /// Renders the node as "Label: value" lines indented by nind spaces, with the header lines
        /// added when iopt is positive, then appends later nodes after a blank line. Example: IDX 5
        /// and nind 2 start with "  *IDX: 5\r\n". A node with IDX zero or less returns an empty
        /// string, which also drops every node after it.
        /// </summary>
        public string ToString(int nind,int iopt)
        {
            string sRet="";
            if(IDX<=0)return sRet;
            string ss="";
            // Builds the indent one space per level. The same indent is applied to every line and
            // passed unchanged to later nodes.
            for(int i=0;i<nind;i+=1)ss=ss+" ";
            sRet=sRet+ss+"*IDX: "+IDX.ToString()+"\r\n";
            if(iopt>0){
            sRet=sRet+ss+"XSource_IDX: "+XSource_IDX.ToString()+"\r\n";
            sRet=sRet+ss+"XParent_IDX: "+XParent_IDX.ToString()+"\r\n";
            sRet=sRet+ss+"XParent_TBL: "+XParent_TBL+"\r\n";
            sRet=sRet+ss+"XParent_OBJ: "+XParent_OBJ+"\r\n";
            // The nullable dates and the owner are skipped when null. The other values are
            // concatenated directly, and a null string adds nothing after its label.
            if(XCreateTime!=null)
            sRet=sRet+ss+"XCreateTime: "+XCreateTime.ToString()+"\r\n";
            if(XTime!=null)
            sRet=sRet+ss+"XTime: "+XTime.ToString()+"\r\n";
            if(XOwner!=null)
            sRet=sRet+ss+"XOwner: "+XOwner+"\r\n";
            sRet=sRet+ss+"XReadPrvg: "+XReadPrvg.ToString()+"\r\n";
            sRet=sRet+ss+"XWritePrvg: "+XWritePrvg.ToString()+"\r\n";
            sRet=sRet+ss+"XCurrent: "+XCurrent.ToString()+"\r\n";
            sRet=sRet+ss+"XStatus: "+XStatus.ToString()+"\r\n";
            }
            sRet=sRet+ss+"XLevel: "+XLevel.ToString()+"\r\n";
            sRet=sRet+ss+"XID: "+XID+"\r\n";
            sRet=sRet+ss+"XOBJ: "+XOBJ+"\r\n";
            sRet=sRet+ss+"Name: "+Name+"\r\n";
            sRet=sRet+ss+"Author: "+Author+"\r\n";
            sRet=sRet+ss+"Publisher: "+Publisher+"\r\n";
            sRet=sRet+ss+"PublishDate: "+PublishDate+"\r\n";
            sRet=sRet+ss+"FileName: "+FileName+"\r\n";
            sRet=sRet+ss+"QuickHelp: "+QuickHelp+"\r\n";
            sRet=sRet+ss+"Description: "+Description+"\r\n";
            sRet=sRet+ss+"PictureFileName: "+PictureFileName+"\r\n";
            sRet=sRet+ss+"VideoFileName: "+VideoFileName+"\r\n";

            if(next!=null)sRet=sRet+"\r\n"+ next.ToString(nind,iopt);
            return sRet;
        }
        /// <summary>
        /// Renders the node as a sequence of paragraph elements indented with non-breaking spaces.
        /// The key is a link whose href is "MDXBook:" followed by IDX. The text fields pass through
        /// WebUtility.HtmlEncode, so markup characters in the data appear as text. It returns an
        /// empty string for IDX zero or less and then skips all later nodes.
        /// </summary>
        public string ToHTML(int nind)
        {
            string sRet="";
            if(IDX<=0)return sRet;
            string ss="";
            for(int i=0;i<nind;i+=1)ss=ss+"&nbsp;";
            // The first paragraph carries the label and the key link. Each field line below adds
            // two extra non-breaking spaces after the shared indent.
            sRet=sRet+ "<P class=\"MsoNormal\"><span>"+ss+"<b>*XBook: </b></span><a href=\"MDXBook:"+IDX.ToString()+"\">"+IDX.ToString()+"</a></P>";
            sRet=sRet+ "<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>XLevel: </b>"+XLevel.ToString()+"</span></P>";
            sRet=sRet+ "<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>XID: </b>"+System.Net.WebUtility.HtmlEncode(XID)+"</span></P>";
            sRet=sRet+ "<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>XOBJ: </b>"+System.Net.WebUtility.HtmlEncode(XOBJ)+"</span></P>";
            sRet=sRet+ "<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>Name: </b>"+System.Net.WebUtility.HtmlEncode(Name)+"</span></P>";
            sRet=sRet+ "<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>Author: </b>"+System.Net.WebUtility.HtmlEncode(Author)+"</span></P>";
            sRet=sRet+ "<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>Publisher: </b>"+System.Net.WebUtility.HtmlEncode(Publisher)+"</span></P>";
            sRet=sRet+ "<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>PublishDate: </b>"+System.Net.WebUtility.HtmlEncode(PublishDate)+"</span></P>";
            sRet=sRet+ "<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>FileName: </b>"+System.Net.WebUtility.HtmlEncode(FileName)+"</span></P>";
            sRet=sRet+ "<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>QuickHelp: </b>"+System.Net.WebUtility.HtmlEncode(QuickHelp)+"</span></P>";
            sRet=sRet+ "<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>Description: </b>"+System.Net.WebUtility.HtmlEncode(Description)+"</span></P>";
            sRet=sRet+ "<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>PictureFileName: </b>"+System.Net.WebUtility.HtmlEncode(PictureFileName)+"</span></P>";
            sRet=sRet+ "<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>VideoFileName: </b>"+System.Net.WebUtility.HtmlEncode(VideoFileName)+"</span></P>";

            // Later nodes follow with no separator; each starts with its own paragraph.
            if(next!=null)sRet+= next.ToHTML(nind);
            return sRet;
        }
        public string ToTagString(int nind)
        {

            string sRet="";
            if(IDX<=0)return sRet;
            string ss="";
            for(int i=0;i<nind;i+=1)ss=ss+" ";
            sRet=sRet+ss+"*XBook:<<"+IDX.ToString()+"@MDXBook:"+IDX.ToString()+">>\r\n";
            sRet=sRet+ss+"  XLevel: "+XLevel.ToString()+"\r\n";
            sRet=sRet+ss+"  XID: "+XID+"\r\n";
            sRet=sRet+ss+"  XOBJ: "+XOBJ+"\r\n";
            sRet=sRet+ss+"  Name: "+Name+"\r\n";
            sRet=sRet+ss+"  Author: "+Author+"\r\n";
            sRet=sRet+ss+"  Publisher: "+Publisher+"\r\n";
            sRet=sRet+ss+"  PublishDate: "+PublishDate+"\r\n";
            sRet=sRet+ss+"  FileName: "+FileName+"\r\n";
            sRet=sRet+ss+"  QuickHelp: "+QuickHelp+"\r\n";
            sRet=sRet+ss+"  Description: "+Description+"\r\n";
            sRet=sRet+ss+"  PictureFileName: "+PictureFileName+"\r\n";
            sRet=sRet+ss+"  VideoFileName: "+VideoFileName+"\r\n";

            if(next!=null)sRet+= next.ToTagString(nind);
            return sRet;
        }
    }
}
