/*
 * Maps rows of the XBookSubjectLink table onto objects and chains several rows through the next
 * field into a singly linked list. The readers run a SELECT, fill this instance from the first row
 * and append new instances for each later row. The writers walk the chain from this instance, make
 * one stored-procedure call per node and store each returned integer back into that node's IDX.
 * The renderers (XML, plain text, HTML, tag text) also walk next recursively. IDX and the next
 * chain are the state that writing, deleting and rendering all depend on.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace Com.Torvilio.XBook
{
  /// <summary>
  /// Marked for runtime serialization; next is an ordinary field, so serializing one node also
  /// carries every node linked after it.
  /// </summary>
  [Serializable]
	public class MDXBookSubjectLink
	{
		/// <summary>
		/// Row key. Zero means the object has not been stored yet; AddDB and EditDB set it from the
		/// procedure's return value. This field and the eleven after it, through XStatus, are the
		/// head columns at ordinals 0 to 11, in the order GetDBHeadFields lists them.
		/// </summary>
		public int IDX;
		public int XSource_IDX;
		/// <summary>
		/// AddDB and EditDB overwrite this on every node with the head node's value before writing,
		/// so a whole chain is stored under one parent.
		/// </summary>
		public int XParent_IDX;
		/// <summary>
		/// AddDB and EditDB set this and XParent_OBJ to "" before each write, so they are sent as
		/// empty strings, not NULL, and the objects keep that empty value afterwards.
		/// </summary>
		public string XParent_TBL;
		public string XParent_OBJ;
		/// <summary>
		/// Nullable: when null, the writers send SQL NULL and ToXML and ToString leave the value
		/// out.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		public int XCurrent;
		/// <summary>
		/// Full readers store the column value as it is. Head readers store the column value plus
		/// MDGlobal.RecordStatusEnum.HeaderOnly.
		/// </summary>
		public int XStatus;
      /// <summary>
      /// Tag through Description are the body columns at ordinals 12 to 21. Only the full readers
      /// fill them, and only ToXML, ToString, ToHTML and ToTagString print them.
      /// </summary>
      public string Tag;
      public string FromBook;
      public string FromType;
      public string FromName;
      /// <summary>
      /// FindByName matches on this together with FromName, the parent and XCurrent = 1.
      /// </summary>
      public int FromIDX;
      public string ToBook;
      public string ToType;
      public string ToName;
      public int ToIDX;
      public string Description;
		
    /// <summary>
    /// Link to the following record; null ends the chain. The readers build it, XCopy rebuilds it,
    /// and the writers and renderers walk it starting from the object they are called on.
    /// </summary>
    public MDXBookSubjectLink next;

		/// <summary>
		/// Constructor : For class MDXBookSubjectLink
		/// </summary>
		public MDXBookSubjectLink()
		{
          // Stamps both times with local time and takes owner, privileges, current flag and status
          // from MDGlobal.MDGVar and MDGlobal.RecordStatusEnum. A new object therefore starts with
          // non-null times. The readers later overwrite each of these fields whose column is not
          // NULL.
          XCreateTime = DateTime.Now;
           XTime = DateTime.Now;
          XOwner = MDGlobal.MDGVar.CurrentUserID;
           XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		} // constructor

		/// <summary>
		/// Reapplies the constructor's defaults to an existing object. IDX, next and the body
		/// fields are left as they are.
		/// </summary>
		public void Init()
		{
          XCreateTime = DateTime.Now;
          XTime = DateTime.Now;
          XOwner = MDGlobal.MDGVar.CurrentUserID;
          XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		} // Init

		/// <summary>
		/// Builds an element MDXBookSubjectLink holding one self-closing MDXBookSubjectLinktop
		/// child whose attributes carry the fields, optionally wrapped in an sTag element. iHead
		/// &gt; 0 adds the head attributes. With iOne == 0 the rest of the chain follows
		/// recursively. Example: a two-node chain with sTag "L" gives "&lt;L&gt;
		/// &lt;MDXBookSubjectLink&gt; &lt;MDXBookSubjectLinktop IDX='5'
		/// .../&gt;&lt;/MDXBookSubjectLink&gt;  &lt;MDXBookSubjectLink&gt;
		/// ...&lt;/MDXBookSubjectLink&gt; &lt;/L&gt; ".
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string qd = "";
			// A null or empty sTag means no wrapper element. The same test at the end decides
			// whether to write the closing tag, so the two tags always pair.
			if(sTag != ""  &&  sTag != null) {
				qd = qd + "<" + sTag+"> ";
			}
			qd += "<MDXBookSubjectLink> ";
			qd += "<MDXBookSubjectLinktop ";
			qd = qd + "IDX='" + IDX.ToString() +"' ";
			// IDX is written in every mode; the rest of the head is written only when iHead is
			// positive.
			if(iHead > 0) {
				qd = qd + "XSource_IDX='" + XSource_IDX.ToString() +"' ";
				qd = qd + "XParent_IDX='" + XParent_IDX.ToString() +"' ";
				qd = qd + "XParent_TBL='" + XParent_TBL +"' ";
				qd = qd + "XParent_OBJ='" + XParent_OBJ +"' ";
				// A nullable DateTime in concatenation is turned into text with the current
				// culture's default date format, so the attribute text depends on the machine's
				// culture settings.
				if (XCreateTime != null) qd = qd + "XCreateTime='" + XCreateTime +"' ";
				if (XTime != null) qd = qd + "XTime='" + XTime +"' ";
				if(XOwner != null) qd = qd + "XOwner='" + XOwner +"' ";
			     qd = qd + "XReadPrvg='" + XReadPrvg.ToString() +"' ";
			     qd = qd + "XWritePrvg='" + XWritePrvg.ToString() +"' ";
			     qd = qd + "XCurrent='" + XCurrent.ToString() +"' ";
			     qd = qd + "XStatus='" + XStatus.ToString() +"' ";
		    }
             // SecurityElement.Escape replaces <, >, &, ' and " with entities, which keeps a quote
             // inside the value from ending the single-quoted attribute. A null string leaves the
             // attribute out entirely.
             if(Tag != null) qd = qd + "Tag='" + System.Security.SecurityElement.Escape(Tag) +"' ";
             if(FromBook != null) qd = qd + "FromBook='" + System.Security.SecurityElement.Escape(FromBook) +"' ";
             if(FromType != null) qd = qd + "FromType='" + System.Security.SecurityElement.Escape(FromType) +"' ";
             if(FromName != null) qd = qd + "FromName='" + System.Security.SecurityElement.Escape(FromName) +"' ";
			 // Integer body fields are always written, zero included.
			 qd = qd + "FromIDX='" + FromIDX.ToString() +"' ";
             if(ToBook != null) qd = qd + "ToBook='" + System.Security.SecurityElement.Escape(ToBook) +"' ";
             if(ToType != null) qd = qd + "ToType='" + System.Security.SecurityElement.Escape(ToType) +"' ";
             if(ToName != null) qd = qd + "ToName='" + System.Security.SecurityElement.Escape(ToName) +"' ";
			 qd = qd + "ToIDX='" + ToIDX.ToString() +"' ";
             if(Description != null) qd = qd + "Description='" + System.Security.SecurityElement.Escape(Description) +"' ";
		     qd += "/>";
		    qd += "</MDXBookSubjectLink> ";
             // Recursion passes "" as the tag, so the sTag wrapper surrounds the whole chain once
             // instead of each node. iHead is passed on unchanged. The recursion depth equals the
             // chain length.
             if (iOne == 0 && next != null)
                 qd = qd + " " + next.ToXML(iOne, "", iHead);

			if(sTag != ""  &&  sTag != null) {
			  qd = qd + "</" + sTag+"> ";
			}
            return qd;
		} // ToXML

        /// <summary>
        /// For each node from this one onward, calls XBookSubjectLinkAdd on its own connection and
        /// stores the returned integer in that node's IDX. The method returns the first positive
        /// returned value; if none is positive, it returns the last node's value. Example: returns
        /// 0, 12, 13 give ID 12. Returns -1 and -2 give ID -2.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
            int ID = 0, x = 0;
            string errmsg = "";
            MDXBookSubjectLink p = this;
            // The head's parent is read once, before the loop changes any node, so every node
            // receives the same parent.
            int iParent = this.XParent_IDX;

            while (p != null)
            {
                p.XParent_IDX = iParent;   // 修改上级节点
                SqlConnection myConnection = new SqlConnection(connStr);
                string newprc = "XBookSubjectLinkAdd";
                SqlCommand myCommand = new SqlCommand(newprc, myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                // A parameter with direction ReturnValue receives the procedure's integer RETURN
                // status. That status is only available after ExecuteNonQuery has completed.
                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);
                // These two fields are cleared before the parameters are built, so the null
                // branches below never apply to them.
                p.XParent_TBL = "";
                p.XParent_OBJ = "";

                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = p.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = p.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);
                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                // DBNull.Value sends SQL NULL. A C# null in Value would instead leave the
                // parameter unsent, so the procedure would use its default or fail.
                if (p.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value; else parameterXParent_TBL.Value = p.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);
                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (p.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value; else parameterXParent_OBJ.Value = p.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);
                // The DateTime parameters carry a size of 8. For the NVarChar parameters the size
                // sets how many characters are sent, so a longer string is cut at 64, 128 or 256
                // characters.
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (p.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value; else parameterXCreateTime.Value = p.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);
                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (p.XTime == null) parameterXTime.Value = DBNull.Value; else parameterXTime.Value = p.XTime;
                myCommand.Parameters.Add(parameterXTime);
                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (p.XOwner == null) parameterXOwner.Value = DBNull.Value; else parameterXOwner.Value = p.XOwner;
                myCommand.Parameters.Add(parameterXOwner);
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = p.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = p.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = p.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = p.XStatus;
                myCommand.Parameters.Add(parameterXStatus);
                SqlParameter parameterTag = new SqlParameter("@Tag", SqlDbType.NVarChar, 128);
                if (p.Tag == null) parameterTag.Value = DBNull.Value; else parameterTag.Value = p.Tag;
                myCommand.Parameters.Add(parameterTag);
                SqlParameter parameterFromBook = new SqlParameter("@FromBook", SqlDbType.NVarChar, 256);
                if (p.FromBook == null) parameterFromBook.Value = DBNull.Value; else parameterFromBook.Value = p.FromBook;
                myCommand.Parameters.Add(parameterFromBook);
                SqlParameter parameterFromType = new SqlParameter("@FromType", SqlDbType.NVarChar, 256);
                if (p.FromType == null) parameterFromType.Value = DBNull.Value; else parameterFromType.Value = p.FromType;
                myCommand.Parameters.Add(parameterFromType);
                SqlParameter parameterFromName = new SqlParameter("@FromName", SqlDbType.NVarChar, 256);
                if (p.FromName == null) parameterFromName.Value = DBNull.Value; else parameterFromName.Value = p.FromName;
                myCommand.Parameters.Add(parameterFromName);
                SqlParameter parameterFromIDX = new SqlParameter("@FromIDX", SqlDbType.Int, 4);
                parameterFromIDX.Value = p.FromIDX;
                myCommand.Parameters.Add(parameterFromIDX);
                SqlParameter parameterToBook = new SqlParameter("@ToBook", SqlDbType.NVarChar, 256);
                if (p.ToBook == null) parameterToBook.Value = DBNull.Value; else parameterToBook.Value = p.ToBook;
                myCommand.Parameters.Add(parameterToBook);
                SqlParameter parameterToType = new SqlParameter("@ToType", SqlDbType.NVarChar, 256);
                if (p.ToType == null) parameterToType.Value = DBNull.Value; else parameterToType.Value = p.ToType;
                myCommand.Parameters.Add(parameterToType);
                SqlParameter parameterToName = new SqlParameter("@ToName", SqlDbType.NVarChar, 256);
                if (p.ToName == null) parameterToName.Value = DBNull.Value; else parameterToName.Value = p.ToName;
                myCommand.Parameters.Add(parameterToName);
                SqlParameter parameterToIDX = new SqlParameter("@ToIDX", SqlDbType.Int, 4);
                parameterToIDX.Value = p.ToIDX;
                myCommand.Parameters.Add(parameterToIDX);
                SqlParameter parameterDescription = new SqlParameter("@Description", SqlDbType.NVarChar, 256);
                if (p.Description == null) parameterDescription.Value = DBNull.Value; else parameterDescription.Value = p.Description;
                myCommand.Parameters.Add(parameterDescription);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                // Reads the RETURN value after the connection is closed; output and return
                // parameters keep their values once the command has run.
                x = (int)parameterReturnValue.Value;
                // Writing the returned value into IDX lets the node be passed to EditDB or
                // DeleteDB afterwards.
                p.IDX = x;
                if (fChild == true)
                {
                }
                // ID keeps the first positive result. A zero or negative result lets a later
                // node's result replace it.
                if (ID <= 0) ID = x;
                // The loop ends when next is null. A chain that loops back on itself would make
                // this loop run forever.
                p = p.next;
            }
            return ID;
		}
		
		/// <summary>
		/// Calls XBookSubjectLinkCopy for the row iIDX with the XCurrent and XStatus values to
		/// apply, and returns the procedure's RETURN value. The fields of this object are neither
		/// read nor changed.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			// A non-positive key returns 0 without opening a connection.
			if(iIDX <= 0) return 0;

			SqlConnection myConnection = new SqlConnection(connStr);
			string newprc = "XBookSubjectLinkCopy";
			SqlCommand myCommand = new SqlCommand(newprc, myConnection);
			myCommand.CommandType = CommandType.StoredProcedure;
			SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			parameterReturnValue.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(parameterReturnValue);

			SqlParameter parameterIDX=new SqlParameter("@IDX", SqlDbType.Int, 4);
			parameterIDX.Value = iIDX;
			myCommand.Parameters.Add(parameterIDX);
			SqlParameter parameterXCurrent=new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parameterXCurrent.Value = iCurrent;
			myCommand.Parameters.Add(parameterXCurrent);
			SqlParameter parameterXStatus=new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parameterXStatus.Value = iStatus;
			myCommand.Parameters.Add(parameterXStatus);

			myConnection.Open();
			myCommand.ExecuteNonQuery();
			int retid = (int)parameterReturnValue.Value;
			myConnection.Close();
		  return retid;
		}

        // FromID: doc, sen, ....   whom iParent is IDX
         public int FindByName(string connStr, string sName, int fromID, int iParent)
		{
              // Doubles single quotes so the name can sit inside the N'...' literal; for example
              // O'Neil becomes O''Neil. A null name becomes "", which matches rows whose FromName
              // is empty but not rows where it is NULL.
              string safeName = (sName == null) ? "" : sName.Replace("'", "''");
              // Only rows with XCurrent = 1 under the given parent, with that exact FromName and
              // FromIDX, are candidates.
              string sql = "SELECT * from XBookSubjectLink where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND FromName = N'" + safeName + "' AND FromIDX = " + fromID.ToString();
              // A separate object is filled so this node keeps its own fields. Its IDX stays 0
              // when no row matches. When several rows match, the IDX of the first row the server
              // returns is used.
              MDXBookSubjectLink myc = new MDXBookSubjectLink();
              myc.GetDBbySql(connStr, sql, 0, -1);
              return myc.IDX;
        }


        /// <summary>
        /// For each node: optionally looks up an existing row by name, calls XBookSubjectLinkEdit
        /// when IDX is positive and XBookSubjectLinkAdd otherwise, and stores the RETURN value in
        /// IDX. The return value follows the same first-positive rule as AddDB.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
            MDXBookSubjectLink p = this;
            int ret = 0, ID = 0;
            int iParent = this.XParent_IDX;
			string newprc = ""; 

            while (p != null)
            {
                p.XParent_IDX = iParent;   // 修改上级节点

                // With fCheckName set, the lookup result replaces IDX even when it is 0. Example:
                // a node with IDX 40 whose name is not found becomes IDX 0 and is added as a new
                // row rather than edited.
                if (fCheckName) p.IDX = FindByName(connStr, p.FromName, p.FromIDX, p.XParent_IDX);
                SqlConnection conn1 = new SqlConnection(connStr);
                SqlConnection myConnection = new SqlConnection(connStr);
                newprc = "XBookSubjectLinkAdd";
                // The procedure is chosen separately for each node, so one chain can mix adds and
                // edits.
                if (p.IDX > 0) newprc = "XBookSubjectLinkEdit";

                SqlCommand myCommand = new SqlCommand(newprc, myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterReturnValue);
                p.XParent_TBL = "";
                p.XParent_OBJ = "";

                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = p.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = p.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);
                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (p.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value; else parameterXParent_TBL.Value = p.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);
                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (p.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value; else parameterXParent_OBJ.Value = p.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (p.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value; else parameterXCreateTime.Value = p.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);
                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (p.XTime == null) parameterXTime.Value = DBNull.Value; else parameterXTime.Value = p.XTime;
                myCommand.Parameters.Add(parameterXTime);
                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (p.XOwner == null) parameterXOwner.Value = DBNull.Value; else parameterXOwner.Value = p.XOwner;
                myCommand.Parameters.Add(parameterXOwner);
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = p.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = p.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = p.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = p.XStatus;
                myCommand.Parameters.Add(parameterXStatus);
                SqlParameter parameterTag = new SqlParameter("@Tag", SqlDbType.NVarChar, 128);
                if (p.Tag == null) parameterTag.Value = DBNull.Value; else parameterTag.Value = p.Tag;
                myCommand.Parameters.Add(parameterTag);
                SqlParameter parameterFromBook = new SqlParameter("@FromBook", SqlDbType.NVarChar, 256);
                if (p.FromBook == null) parameterFromBook.Value = DBNull.Value; else parameterFromBook.Value = p.FromBook;
                myCommand.Parameters.Add(parameterFromBook);
                SqlParameter parameterFromType = new SqlParameter("@FromType", SqlDbType.NVarChar, 256);
                if (p.FromType == null) parameterFromType.Value = DBNull.Value; else parameterFromType.Value = p.FromType;
                myCommand.Parameters.Add(parameterFromType);
                SqlParameter parameterFromName = new SqlParameter("@FromName", SqlDbType.NVarChar, 256);
                if (p.FromName == null) parameterFromName.Value = DBNull.Value; else parameterFromName.Value = p.FromName;
                myCommand.Parameters.Add(parameterFromName);
                SqlParameter parameterFromIDX = new SqlParameter("@FromIDX", SqlDbType.Int, 4);
                parameterFromIDX.Value = p.FromIDX;
                myCommand.Parameters.Add(parameterFromIDX);
                SqlParameter parameterToBook = new SqlParameter("@ToBook", SqlDbType.NVarChar, 256);
                if (p.ToBook == null) parameterToBook.Value = DBNull.Value; else parameterToBook.Value = p.ToBook;
                myCommand.Parameters.Add(parameterToBook);
                SqlParameter parameterToType = new SqlParameter("@ToType", SqlDbType.NVarChar, 256);
                if (p.ToType == null) parameterToType.Value = DBNull.Value; else parameterToType.Value = p.ToType;
                myCommand.Parameters.Add(parameterToType);
                SqlParameter parameterToName = new SqlParameter("@ToName", SqlDbType.NVarChar, 256);
                if (p.ToName == null) parameterToName.Value = DBNull.Value; else parameterToName.Value = p.ToName;
                myCommand.Parameters.Add(parameterToName);
                SqlParameter parameterToIDX = new SqlParameter("@ToIDX", SqlDbType.Int, 4);
                parameterToIDX.Value = p.ToIDX;
                myCommand.Parameters.Add(parameterToIDX);
                SqlParameter parameterDescription = new SqlParameter("@Description", SqlDbType.NVarChar, 256);
                if (p.Description == null) parameterDescription.Value = DBNull.Value; else parameterDescription.Value = p.Description;
                myCommand.Parameters.Add(parameterDescription);
                // @IDX is added only for the edit procedure. The add call receives the same
                // parameter set as in AddDB.
                if (p.IDX > 0)
                {
                    SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    parameterIDX.Value = p.IDX;
                    myCommand.Parameters.Add(parameterIDX);
                }

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                ret = (int)parameterReturnValue.Value;

                if (fChild == true)
                {
                }
                // Same rule as AddDB: the first positive result becomes the method's return value.
                if (ID <= 0) ID = ret;
                // IDX takes the edit procedure's RETURN value too, so after an edit the node's key
                // is whatever that procedure returns.
                p.IDX = ret;
                p = p.next;
            }
            // The log line shows the procedure used for the last node but the head node's FromType
            // and FromName.
            System.Console.WriteLine("MDXBookSubjectLink {0} {1} {2} => {3}", newprc, FromType, FromName, ID);
            return ID;
		}

       /// <summary>
       /// Calls XBookSubjectLinkDelete with each node's IDX, walking from this node onward, and
       /// returns 1 once every node is done. The procedure's RETURN value is not read.
       /// </summary>
       public int DeleteDB(string connStr, bool fChild)
		{
          for(MDXBookSubjectLink p = this; p != null; p = p.next)
          {
             if (fChild == true)
             {
             }
             // Reaching a node with IDX <= 0 returns 0 at once. Nodes before it have already been
             // deleted, and nodes after it are not touched.
             if(p.IDX <= 0) return 0;

             SqlConnection myConnection = new SqlConnection(connStr);
             string newprc = "XBookSubjectLinkDelete";
             SqlCommand myCommand = new SqlCommand(newprc, myConnection);
             myCommand.CommandType = CommandType.StoredProcedure;
             SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
             parameterReturnValue.Direction = ParameterDirection.ReturnValue;
             myCommand.Parameters.Add(parameterReturnValue);

             SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
             parameterIDX.Value = p.IDX;
             myCommand.Parameters.Add(parameterIDX);

             myConnection.Open();
             myCommand.ExecuteNonQuery();
             myConnection.Close();
          }
		  return 1;
		}

		public string GetDisplayStr(string connStr, int iID)
		{
              string qd = "";
		  return qd;
		}

		/// <summary>
		/// Loads the row with key iID into this object and returns 1 whether or not the row exists.
		/// When no row comes back, the fields keep their previous values.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			// SELECT * relies on the table's column order matching the ordinals 0 to 21 that
			// GetDBbySql reads.
			string sql = "SELECT * FROM XBookSubjectLink WHERE IDX="+iID.ToString();
			GetDBbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads the row iID together with every other row that has the same XParent_IDX, with no
		/// XCurrent filter. The last condition keeps iID from appearing twice.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string sql = "SELECT * FROM XBookSubjectLink WHERE IDX="+iID.ToString();
			sql += " UNION ALL SELECT * FROM XBookSubjectLink WHERE XPARENT_IDX IN " +
			" (SELECT XPARENT_IDX FROM XBookSubjectLink WHERE IDX="+iID.ToString()+")";
			sql += " AND IDX != "+iID.ToString();
			GetDBbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}

      /// <summary>
      /// Loads the rows under parent iPar whose XCurrent is 1, as a chain starting at this object.
      /// </summary>
      public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
          string sql = "SELECT * from XBookSubjectLink where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Runs myQuery and maps each row into a node. The first row fills this object and each
		/// later row fills a new object linked after the previous one. With zero rows nothing
		/// changes. A NULL column leaves the field's earlier value, or the constructor default on
		/// new nodes. The last filled node's next is not reset, so an older chain stays attached
		/// when fewer rows come back.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			MDXBookSubjectLink getOne = null;
		    MDXBookSubjectLink qList = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader dr = myCommand.ExecuteReader();

            int count = 0;
			while(dr.Read()) {
				// Reusing this instance for the first row is what lets a caller read results
				// through the object it called the method on.
				if(count == 0)   // first one. use this instance
				   getOne = this;
				else             // Create a new one
				  getOne = new MDXBookSubjectLink();
				count ++;
				// Links the previous node to the current one before filling it, so the chain order
				// follows the reader's row order.
				if(qList != null) qList.next = getOne;

				// Columns are read by ordinal, so the query must return them in table order;
				// ordinals 0 to 21 map in turn to IDX through Description.
				if(!dr.IsDBNull(0))  getOne.IDX = dr.GetInt32(0);
				if(!dr.IsDBNull(1))  getOne.XSource_IDX = dr.GetInt32(1);
				if(!dr.IsDBNull(2))  getOne.XParent_IDX = dr.GetInt32(2);
				if(!dr.IsDBNull(3))  getOne.XParent_TBL = dr.GetString(3);
				if(!dr.IsDBNull(4))  getOne.XParent_OBJ = dr.GetString(4);
				if(!dr.IsDBNull(5))  getOne.XCreateTime = dr.GetDateTime(5);
				if(!dr.IsDBNull(6))  getOne.XTime =  dr.GetDateTime(6);
				if(!dr.IsDBNull(7))  getOne.XOwner = dr.GetString(7);
				if(!dr.IsDBNull(8))  getOne.XReadPrvg = dr.GetInt32(8);
				if(!dr.IsDBNull(9))  getOne.XWritePrvg = dr.GetInt32(9);
				if(!dr.IsDBNull(10))  getOne.XCurrent = dr.GetInt32(10);
				if(!dr.IsDBNull(11))  getOne.XStatus = dr.GetInt32(11);
				if(!dr.IsDBNull(12))  getOne.Tag = dr.GetString(12);
				if(!dr.IsDBNull(13))  getOne.FromBook = dr.GetString(13);
				if(!dr.IsDBNull(14))  getOne.FromType = dr.GetString(14);
				if(!dr.IsDBNull(15))  getOne.FromName = dr.GetString(15);
				if(!dr.IsDBNull(16))  getOne.FromIDX = dr.GetInt32(16);
				if(!dr.IsDBNull(17))  getOne.ToBook = dr.GetString(17);
				if(!dr.IsDBNull(18))  getOne.ToType = dr.GetString(18);
				if(!dr.IsDBNull(19))  getOne.ToName = dr.GetString(19);
				if(!dr.IsDBNull(20))  getOne.ToIDX = dr.GetInt32(20);
				if(!dr.IsDBNull(21))  getOne.Description = dr.GetString(21);

                   qList = getOne;
			}
			dr.Close();
			conn.Close();
			return 1;
		} // GetDBbySql

     /// <summary>
     /// Lists the twelve head columns, qualified with the table name, in the ordinal order the head
     /// readers expect.
     /// </summary>
     public string GetDBHeadFields()
     {
         return "XBookSubjectLink.IDX,XBookSubjectLink.XSource_IDX,XBookSubjectLink.XParent_IDX,XBookSubjectLink.XParent_TBL,XBookSubjectLink.XParent_OBJ,XBookSubjectLink.XCreateTime,XBookSubjectLink.XTime,XBookSubjectLink.XOwner,XBookSubjectLink.XReadPrvg,XBookSubjectLink.XWritePrvg,XBookSubjectLink.XCurrent,XBookSubjectLink.XStatus";
     }

	   /// <summary>
	   /// Loads only the head columns of row iID into this object; the body fields keep their
	   /// current values.
	   /// </summary>
	   public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
            string sql = "SELECT " + GetDBHeadFields();
			 sql += " FROM XBookSubjectLink WHERE IDX="+iID.ToString();
			GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}

	   /// <summary>
	   /// Loads the head columns of the rows under parent iPar with XCurrent = 1.
	   /// </summary>
	   public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
             string sql = "SELECT " + GetDBHeadFields();
			sql += " from XBookSubjectLink where XParent_IDX = " + iPar.ToString()+" AND XCurrent = 1";
			GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}

        /// <summary>
        /// sFilter is placed directly after the table name, so it must begin with its own WHERE.
        /// Example: "WHERE FromType = N'x'" gives "... from XBookSubjectLink WHERE FromType = N'x'
        /// AND XBookSubjectLink.XCurrent = 1".
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
             string sql = "SELECT " + GetDBHeadFields();
			sql += " from XBookSubjectLink ";
			// A null or empty filter falls back to a plain XCurrent = 1 condition.
			if(sFilter != null  &&  sFilter != "") sql +=  sFilter +" AND XBookSubjectLink.XCurrent = 1";
            else sql += " WHERE XBookSubjectLink.XCurrent = 1";

			GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}

        /// <summary>
        /// Here the WHERE is already present, so sFilter must start with a connective. Example:
        /// IsDistinct true, nMax 10 and filter "AND ToIDX = 3" give "SELECT  DISTINCT TOP 10
        /// &lt;fields&gt; from XBookSubjectLink WHERE XCurrent = 1 AND ToIDX = 3 AND
        /// XBookSubjectLink.XCurrent = 1".
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string sql = "SELECT ";
			if(IsDistinct) sql += " DISTINCT";
			// nMax of zero or less adds no TOP clause, so every matching row is returned.
			if(nMax > 0)   sql += " TOP " + nMax.ToString();
            sql += " " + GetDBHeadFields();
			sql += " from XBookSubjectLink";
            sql += " WHERE XCurrent = 1 ";
			if(sFilter != null  &&  sFilter != "") sql +=  sFilter +" AND XBookSubjectLink.XCurrent = 1";

			GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}	

        /// <summary>
        /// Each "$HEADFIELDS" in sQuery is replaced with the head column list, so a caller can
        /// write "SELECT $HEADFIELDS FROM ..." and get the ordinals right. A null sQuery throws
        /// NullReferenceException.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
             string sql = sQuery.Replace("$HEADFIELDS", GetDBHeadFields()); 
			GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}	

	   /// <summary>
	   /// Same chaining as GetDBbySql, but it reads only ordinals 0 to 11. The body fields of
	   /// reused or new nodes are left as they were.
	   /// </summary>
	   public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			MDXBookSubjectLink getOne = null;
		    MDXBookSubjectLink qList = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, conn);
            conn.Open();
			SqlDataReader dr = myCommand.ExecuteReader();

            int count = 0;
			while(dr.Read()) {
				if(count == 0)   // first one. use this instance
				   getOne = this;
				else             // Create a new one
				  getOne = new MDXBookSubjectLink();
				count ++;
				if(qList != null) qList.next = getOne;

				if(!dr.IsDBNull(0))  getOne.IDX = dr.GetInt32(0);
				if(!dr.IsDBNull(1))  getOne.XSource_IDX = dr.GetInt32(1);
				if(!dr.IsDBNull(2))  getOne.XParent_IDX = dr.GetInt32(2);
				if(!dr.IsDBNull(3))  getOne.XParent_TBL = dr.GetString(3);
				if(!dr.IsDBNull(4))  getOne.XParent_OBJ = dr.GetString(4);
				if(!dr.IsDBNull(5))  getOne.XCreateTime = dr.GetDateTime(5);
				if(!dr.IsDBNull(6))  getOne.XTime =  dr.GetDateTime(6);
				if(!dr.IsDBNull(7))  getOne.XOwner = dr.GetString(7);
				if(!dr.IsDBNull(8))  getOne.XReadPrvg = dr.GetInt32(8);
				if(!dr.IsDBNull(9))  getOne.XWritePrvg = dr.GetInt32(9);
				if(!dr.IsDBNull(10))  getOne.XCurrent = dr.GetInt32(10);
				// The status is stored with HeaderOnly added. Example: a stored status s becomes s
				// + (int)HeaderOnly, which keeps head-only objects apart from fully read ones for
				// code that checks this sum.
				if(!dr.IsDBNull(11))  getOne.XStatus = dr.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;

                    qList = getOne;
			}
			dr.Close();
			conn.Close();
			return 1;
		} // GetDBHeadbySql

	   /// <summary>
	   /// Works like the head reader above, and also adds each node, this object first, to aList.
	   /// The list and the chain share the same objects. A null aList throws as soon as one row is
	   /// read.
	   /// </summary>
	   public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			MDXBookSubjectLink getOne = null;
		    MDXBookSubjectLink qList = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader dr = myCommand.ExecuteReader();

            int count = 0;
			while(dr.Read()) {
				if(count == 0)   // first one. use this instance
				   getOne = this;
				else             // Create a new one
				  getOne = new MDXBookSubjectLink();
				count ++;
				if(qList != null) qList.next = getOne;

				if(!dr.IsDBNull(0))  getOne.IDX = dr.GetInt32(0);
				if(!dr.IsDBNull(1))  getOne.XSource_IDX = dr.GetInt32(1);
				if(!dr.IsDBNull(2))  getOne.XParent_IDX = dr.GetInt32(2);
				if(!dr.IsDBNull(3))  getOne.XParent_TBL = dr.GetString(3);
				if(!dr.IsDBNull(4))  getOne.XParent_OBJ = dr.GetString(4);
				if(!dr.IsDBNull(5))  getOne.XCreateTime = dr.GetDateTime(5);
				if(!dr.IsDBNull(6))  getOne.XTime =  dr.GetDateTime(6);
				if(!dr.IsDBNull(7))  getOne.XOwner = dr.GetString(7);
				if(!dr.IsDBNull(8))  getOne.XReadPrvg = dr.GetInt32(8);
				if(!dr.IsDBNull(9))  getOne.XWritePrvg = dr.GetInt32(9);
				if(!dr.IsDBNull(10))  getOne.XCurrent = dr.GetInt32(10);
				if(!dr.IsDBNull(11))  getOne.XStatus = dr.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;

                // Nodes are added in row order, so aList[0] is this object whenever at least one
                // row was read.
                aList.Add(getOne);

                qList = getOne;
			}
			dr.Close();
			conn.Close();
			return 1;
		} // GetDBHeadbySql

        /// <summary>
        /// Full-column version of the list-filling reader. It reads ordinals 0 to 21, and XStatus
        /// is kept unchanged.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			MDXBookSubjectLink getOne = null;
		    MDXBookSubjectLink qList = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader dr = myCommand.ExecuteReader();

            int count = 0;
			while(dr.Read()) {
				if(count == 0)   // first one. use this instance
				   getOne = this;
				else             // Create a new one
				  getOne = new MDXBookSubjectLink();
				count ++;
				if(qList != null) qList.next = getOne;

				if(!dr.IsDBNull(0))  getOne.IDX = dr.GetInt32(0);
				if(!dr.IsDBNull(1))  getOne.XSource_IDX = dr.GetInt32(1);
				if(!dr.IsDBNull(2))  getOne.XParent_IDX = dr.GetInt32(2);
				if(!dr.IsDBNull(3))  getOne.XParent_TBL = dr.GetString(3);
				if(!dr.IsDBNull(4))  getOne.XParent_OBJ = dr.GetString(4);
				if(!dr.IsDBNull(5))  getOne.XCreateTime = dr.GetDateTime(5);
				if(!dr.IsDBNull(6))  getOne.XTime =  dr.GetDateTime(6);
				if(!dr.IsDBNull(7))  getOne.XOwner = dr.GetString(7);
				if(!dr.IsDBNull(8))  getOne.XReadPrvg = dr.GetInt32(8);
				if(!dr.IsDBNull(9))  getOne.XWritePrvg = dr.GetInt32(9);
				if(!dr.IsDBNull(10))  getOne.XCurrent = dr.GetInt32(10);
				if(!dr.IsDBNull(11))  getOne.XStatus = dr.GetInt32(11);
				if(!dr.IsDBNull(12))  getOne.Tag = dr.GetString(12);
				if(!dr.IsDBNull(13))  getOne.FromBook = dr.GetString(13);
				if(!dr.IsDBNull(14))  getOne.FromType = dr.GetString(14);
				if(!dr.IsDBNull(15))  getOne.FromName = dr.GetString(15);
				if(!dr.IsDBNull(16))  getOne.FromIDX = dr.GetInt32(16);
				if(!dr.IsDBNull(17))  getOne.ToBook = dr.GetString(17);
				if(!dr.IsDBNull(18))  getOne.ToType = dr.GetString(18);
				if(!dr.IsDBNull(19))  getOne.ToName = dr.GetString(19);
				if(!dr.IsDBNull(20))  getOne.ToIDX = dr.GetInt32(20);
				if(!dr.IsDBNull(21))  getOne.Description = dr.GetString(21);

                aList.Add(getOne);

                qList = getOne;
			}
			dr.Close();
			conn.Close();
			return 1;
		} // GetDBbySql

		/// <summary>
		/// Walks next to the tail and returns the last node. This object is returned when its next
		/// is null.
		/// </summary>
		public MDXBookSubjectLink GetLast()
		{
			for(MDXBookSubjectLink q = this; q != null; q = q.next) {
				if(q.next == null) return q;
			}
			return null;
		}

		/// <summary>
		/// Copies every field except IDX from the chain bp into this object and into new nodes
		/// linked after it. The copies therefore keep this object's own key on the first node and
		/// have key 0 elsewhere. Returns 0 for a null bp and 1 otherwise.
		/// </summary>
		public int XCopy(MDXBookSubjectLink bp)
		{
			if(bp == null) return 0;

			int iOne = 0;
			MDXBookSubjectLink before = null;
			MDXBookSubjectLink q = this;

			MDXBookSubjectLink beginq = q;
			for(MDXBookSubjectLink p = bp; p != null; p = p.next) {
				// The first source node fills this object. Each later one gets a new object linked
				// from the previous copy, which replaces this object's old next only when bp has
				// more than one node.
				if(iOne != 0) {
					q = new MDXBookSubjectLink();
					before.next = q;
				}
				iOne ++;

				// Strings are copied by reference. Strings are immutable, so the copy and the
				// source cannot affect each other through these fields.
				q.XSource_IDX = p.XSource_IDX;
				q.XParent_IDX = p.XParent_IDX;
				q.XParent_TBL = p.XParent_TBL;
				q.XParent_OBJ = p.XParent_OBJ;
				q.XCreateTime = p.XCreateTime;
				q.XTime = p.XTime;
				q.XOwner = p.XOwner;
				q.XReadPrvg = p.XReadPrvg;
				q.XWritePrvg = p.XWritePrvg;
				q.XCurrent = p.XCurrent;
				q.XStatus = p.XStatus;
				q.Tag = p.Tag;
				q.FromBook = p.FromBook;
				q.FromType = p.FromType;
				q.FromName = p.FromName;
				q.FromIDX = p.FromIDX;
				q.ToBook = p.ToBook;
				q.ToType = p.ToType;
				q.ToName = p.ToName;
				q.ToIDX = p.ToIDX;
				q.Description = p.Description;

				before = q;
			}
			return 1;
		}

        /// <summary>
        /// Writes one "Name: value" line per field, each indented by nind spaces. iopt &gt; 0 adds
        /// the head fields. Nodes are separated by a blank line.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string qd = "";
            // A node with IDX <= 0 returns "" and does not recurse, so nodes after an unsaved node
            // are not printed.
            if (IDX <= 0) return qd;

            string aind = "";
            for (int i = 0; i < nind; i++) aind += " ";

            qd += aind + "*IDX: " + IDX.ToString() + "\r\n";

            if (iopt > 0)
            {
                qd += aind + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                qd += aind + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                qd += aind + "XParent_TBL: " + XParent_TBL + "\r\n";
                qd += aind + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) qd += aind + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime != null) qd += aind + "XTime: " + XTime + "\r\n";
                if (XOwner != null) qd += aind + "XOwner: " + XOwner + "\r\n";
                qd += aind + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                qd += aind + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                qd += aind + "XCurrent: " + XCurrent.ToString() + "\r\n";
                qd += aind + "XStatus: " + XStatus.ToString() + "\r\n";
            }

            qd += aind + "Tag: " + Tag + "\r\n";
            qd += aind + "FromBook: " + FromBook + "\r\n";
            qd += aind + "FromType: " + FromType + "\r\n";
            qd += aind + "FromName: " + FromName + "\r\n";
            // Concatenation turns ints into text and null strings into empty text, so a null field
            // prints as "FromBook: " with nothing after it.
            qd += aind + "FromIDX: " + FromIDX + "\r\n";
            qd += aind + "ToBook: " + ToBook + "\r\n";
            qd += aind + "ToType: " + ToType + "\r\n";
            qd += aind + "ToName: " + ToName + "\r\n";
            qd += aind + "ToIDX: " + ToIDX + "\r\n";
            qd += aind + "Description: " + Description + "\r\n";

            if (next != null) qd += "\r\n" + next.ToString(nind, iopt);
            return qd;
        } // ToString

        /// <summary>
        /// Renders each node as a run of MsoNormal paragraphs, indented with nind non-breaking
        /// spaces, with a link whose href is "MDXBookSubjectLink:" followed by IDX. It returns ""
        /// and stops at a node whose IDX &lt;= 0, like ToString.
        /// </summary>
        public string ToHTML(int nind)
        {
            string qd = "";
            if (IDX <= 0) return qd;

            string aind = "";
            for (int i = 0; i < nind; i++) aind += "&nbsp;";

            qd += "<P class=\"MsoNormal\"><span>" + aind + "<b>*XBookSubjectLink: </b></span><a href=\"MDXBookSubjectLink:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            // WebUtility.HtmlEncode escapes markup characters in the value. A null field gives
            // null, which prints as nothing in the concatenation.
            qd += "<P class=\"MsoNormal\"><span>" + aind + "&nbsp;&nbsp;<b>Tag: </b>" + System.Net.WebUtility.HtmlEncode(Tag) + "</span></P>";
            qd += "<P class=\"MsoNormal\"><span>" + aind + "&nbsp;&nbsp;<b>FromBook: </b>" + System.Net.WebUtility.HtmlEncode(FromBook) + "</span></P>";
            qd += "<P class=\"MsoNormal\"><span>" + aind + "&nbsp;&nbsp;<b>FromType: </b>" + System.Net.WebUtility.HtmlEncode(FromType) + "</span></P>";
            qd += "<P class=\"MsoNormal\"><span>" + aind + "&nbsp;&nbsp;<b>FromName: </b>" + System.Net.WebUtility.HtmlEncode(FromName) + "</span></P>";
            qd += "<P class=\"MsoNormal\"><span>" + aind + "&nbsp;&nbsp;<b>FromIDX: </b>" + FromIDX + "</span></P>";
            qd += "<P class=\"MsoNormal\"><span>" + aind + "&nbsp;&nbsp;<b>ToBook: </b>" + System.Net.WebUtility.HtmlEncode(ToBook) + "</span></P>";
            qd += "<P class=\"MsoNormal\"><span>" + aind + "&nbsp;&nbsp;<b>ToType: </b>" + System.Net.WebUtility.HtmlEncode(ToType) + "</span></P>";
            qd += "<P class=\"MsoNormal\"><span>" + aind + "&nbsp;&nbsp;<b>ToName: </b>" + System.Net.WebUtility.HtmlEncode(ToName) + "</span></P>";
            qd += "<P class=\"MsoNormal\"><span>" + aind + "&nbsp;&nbsp;<b>ToIDX: </b>" + ToIDX + "</span></P>";
            qd += "<P class=\"MsoNormal\"><span>" + aind + "&nbsp;&nbsp;<b>Description: </b>" + System.Net.WebUtility.HtmlEncode(Description) + "</span></P>";

            // Appends the following nodes directly, with no separator between them, using the same
            // indent.
            if (next != null) qd += next.ToHTML(nind);
            return qd;
        } // ToHTML

        /// <summary>
        /// Writes each node as a header line followed by indented field lines. Example: IDX 7 gives
        /// the header "*XBookSubjectLink:&lt;&lt;7@MDXBookSubjectLink:7&gt;&gt;". A node with IDX
        /// &lt;= 0 returns "" and ends the walk.
        /// </summary>
        public string ToTagString(int nind)
        {
            string qd = "";
            if (IDX <= 0) return qd;

            string aind = "";
            for (int i = 0; i < nind; i++) aind += " ";

            qd += aind + "*XBookSubjectLink:<<" + IDX.ToString() + "@MDXBookSubjectLink:" + IDX.ToString() + ">>\r\n";
            qd += aind + "  Tag: " + Tag + "\r\n";
            qd += aind + "  FromBook: " + FromBook + "\r\n";
            qd += aind + "  FromType: " + FromType + "\r\n";
            qd += aind + "  FromName: " + FromName + "\r\n";
            qd += aind + "  FromIDX: " + FromIDX + "\r\n";
            qd += aind + "  ToBook: " + ToBook + "\r\n";
            qd += aind + "  ToType: " + ToType + "\r\n";
            qd += aind + "  ToName: " + ToName + "\r\n";
            qd += aind + "  ToIDX: " + ToIDX + "\r\n";
            qd += aind + "  Description: " + Description + "\r\n";

            // The following nodes are appended with the same indent, so every record in the chain
            // appears at one level.
            if (next != null) qd += next.ToTagString(nind);
            return qd;
        } // ToTagString
	} // MDXBookSubjectLink
}
