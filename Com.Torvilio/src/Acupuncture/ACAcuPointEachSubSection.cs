/*
 * Maps rows of the AcuPointEachSubSection table to objects and chains sibling rows together
 * through next. Each node can own a chain of ACAcuPointEachPoint children. The read methods build
 * query text and pass it to GetDBbySql or GetDBHeadbySql. Those fill this object from the first
 * row, append new nodes for later rows, and recurse into child points while the level limit
 * allows. AddDB and EditDB walk the chain, send each node to a stored procedure, store the
 * returned key in IDX and then save the node's children under it. DeleteDB removes children before
 * their owner, and the To* methods render the chain with its children as XML, plain text, HTML or
 * tagged text.
 */
using System;
namespace Com.Torvilio.Acupuncture {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    using Com.Torvilio.XHelper;
    using Com.Torvilio.MDGlobal;

    /// <summary>
    /// The class is marked serializable, so the whole object graph reachable through next,
    /// aAcuPointEachPoint and aParent goes along when an instance is serialized.
    /// </summary>
    [Serializable]
    public class ACAcuPointEachSubSection {
        /// <summary>
        /// Database key of the row. It stays 0 on a new object until AddDB or EditDB stores the
        /// value returned by the stored procedure, and the ToString, ToHTML, ToTagString and
        /// DeleteDB paths treat any value of 0 or less as "not saved".
        /// </summary>
        public int IDX;
        public int XSource_IDX;
        /// <summary>
        /// Key of the owning section row. AddDB and EditDB overwrite it on every node in the chain
        /// with the head's value, and the read methods set it from column 2.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Table and class names of the parent. AddDB and EditDB fill in the section names when
        /// these are null or empty, and write those defaults back into the object before sending
        /// them.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        public int XCurrent;
        public int XStatus;
        /// <summary>
        /// Short code of the subsection, sent as NVarChar(32). The name below is sent as
        /// NVarChar(128), and it is the field that CheckNameDB and the
        /// FindByPointEachSubSectionName lookups match on.
        /// </summary>
        public string PointEachSubSection;
        public string PointEachSubSectionName;
        /// <summary>
        /// Free text body, sent as NText. ResetLink rewrites this field in place through
        /// Helper.RemoveLink and Helper.SetLink.
        /// </summary>
        public string PointEachSubSectionContent;
        public string PointEachSubSectionPictureFile;
        public string PointEachSubSectionVideoFile;

        /// <summary>
        /// Head of the chain of child points that belong to this subsection. The read methods fill
        /// it only when the level limit allows; the save, delete, copy and render methods visit it
        /// only when it is non-null.
        /// </summary>
        public ACAcuPointEachPoint aAcuPointEachPoint;

        /// <summary>
        /// Next sibling in a singly linked chain. Almost every instance method starts at this and
        /// follows next until null, so calling a method on the head acts on the whole list.
        /// </summary>
        public ACAcuPointEachSubSection next;

        /// <summary>
        /// Walks the whole chain and, for each node, first strips and then reapplies links in the
        /// content using the given subject list. It then repeats the same step down each node's
        /// child point chain, so a call on the head refreshes the full tree.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList) {
            for ( ACAcuPointEachSubSection aC = this; aC != null; aC = aC.next ) {
                // Removal runs before SetLink, so SetLink always works on content that has just
                // been through RemoveLink.
                Helper.RemoveLink( ref aC.PointEachSubSectionContent );
                Helper.SetLink( ref aC.PointEachSubSectionContent, aList );

                if ( aC.aAcuPointEachPoint != null ) aC.aAcuPointEachPoint.ResetLink( aList );

            }
        }

        /// <summary>
        /// Filled only by GetParentData. It stays null after a plain read or after a new object is
        /// constructed.
        /// </summary>
        public ACAcuPointEachSection aParent = null;

        /// <summary>
        /// Stamps both times with the local clock and takes owner, read and write privileges, the
        /// current flag and the active status from the global MDGVar settings. A new node therefore
        /// carries the session's defaults before any field is set by hand.
        /// </summary>
        public ACAcuPointEachSubSection() {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Applies the same stamping as the constructor to an existing object. XCreateTime is reset
        /// too, so calling this on a loaded row replaces its creation time in memory.
        /// </summary>
        public void Init() {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;

        }

        /// <summary>
        /// Loads the owning section into aParent when XParent_IDX is positive, passing cLevel and
        /// maxLevel through unchanged so the parent read uses the same depth limit. With no parent
        /// key, aParent keeps its earlier value.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel) {
            if ( XParent_IDX > 0 ) {
                aParent = new ACAcuPointEachSection();
                aParent.GetDB( connStr, XParent_IDX, cLevel, maxLevel );
            }
        }

        /// <summary>
        /// Returns an empty string when there is no parent key. Otherwise it asks a fresh section
        /// object for its display text, without keeping that object in aParent.
        /// </summary>
        public string GetParentStr(string connStr) {
            if ( XParent_IDX <= 0 ) return "";
            ACAcuPointEachSection aPar = new ACAcuPointEachSection();
            return aPar.GetDisplayStr( connStr, XParent_IDX );
        }

        /// <summary>
        /// Builds an XML fragment by string concatenation. The optional sTag element wraps the
        /// result; a subsection element holds one self-closing attribute element, followed by the
        /// child point list. When iOne is 0 the remaining siblings are appended. For example, a
        /// two-node chain with sTag "List" gives "&lt;List&gt; &lt;ACAcuPointEachSubSection&gt; ...
        /// &lt;/ACAcuPointEachSubSection&gt;  &lt;ACAcuPointEachSubSection&gt; ...
        /// &lt;/ACAcuPointEachSubSection&gt; &lt;/List&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead) {
            string s = "";
            if ( sTag != "" && sTag != null ) {
                s += "<" + sTag + "> ";
            }
            s += "<ACAcuPointEachSubSection> ";
            s += "<ACAcuPointEachSubSectiontop ";
            s += "IDX='" + IDX.ToString() + "' ";
            // Bookkeeping attributes are written only when iHead is above 0. Nullable times and
            // the owner are left out entirely when null rather than written empty.
            if ( iHead > 0 ) {
                s += "XSource_IDX='" + XSource_IDX + "' ";
                s += "XParent_IDX='" + XParent_IDX + "' ";
                s += "XParent_TBL='" + XParent_TBL + "' ";
                s += "XParent_OBJ='" + XParent_OBJ + "' ";
                if ( XCreateTime != null ) s += "XCreateTime='" + XCreateTime + "' ";
                if ( XTime != null ) s += "XTime='" + XTime + "' ";
                if ( XOwner != null ) s += "XOwner='" + XOwner + "' ";
                s += "XReadPrvg='" + XReadPrvg + "' ";
                s += "XWritePrvg='" + XWritePrvg + "' ";
                s += "XCurrent='" + XCurrent + "' ";
                s += "XStatus='" + XStatus + "' ";
            }
            // The five content strings go through SecurityElement.Escape, which turns quotes,
            // apostrophes, ampersands and angle brackets into entities so the single-quoted
            // attribute values stay well formed. A null field produces no attribute.
            if (PointEachSubSection != null) s += "PointEachSubSection='" + System.Security.SecurityElement.Escape(PointEachSubSection) + "' ";
            if (PointEachSubSectionName != null) s += "PointEachSubSectionName='" + System.Security.SecurityElement.Escape(PointEachSubSectionName) + "' ";
            if (PointEachSubSectionContent != null) s += "PointEachSubSectionContent='" + System.Security.SecurityElement.Escape(PointEachSubSectionContent) + "' ";
            if (PointEachSubSectionPictureFile != null) s += "PointEachSubSectionPictureFile='" + System.Security.SecurityElement.Escape(PointEachSubSectionPictureFile) + "' ";
            if (PointEachSubSectionVideoFile != null) s += "PointEachSubSectionVideoFile='" + System.Security.SecurityElement.Escape(PointEachSubSectionVideoFile) + "' ";
            s += "/>";
            // Child points are wrapped in an AcuPointEachPointList element and take the same iOne
            // and iHead settings.
            if ( aAcuPointEachPoint != null ) s += aAcuPointEachPoint.ToXML( iOne, "AcuPointEachPointList", iHead );

            s += "</ACAcuPointEachSubSection> ";
            // The sibling call passes an empty tag, so only the outermost call writes the sTag
            // wrapper. Passing any non-zero iOne renders just this node.
            if ( iOne == 0 && next != null ) s += " " + next.ToXML( iOne, "", iHead );
            if ( sTag != "" && sTag != null ) {
                s += "</" + sTag + "> ";
            }
            return s;
        }

        /// <summary>
        /// Inserts every node in the chain through the AcuPointEachSubSectionAdd stored procedure
        /// and stores each returned key in that node's IDX. It returns the first positive key, or 0
        /// if none was positive. A new connection is opened and closed for each node, and nothing
        /// wraps the inserts in one transaction.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName) {
            int idx = 0;
            int idx1 = 0;
            string myQ = "";
            ACAcuPointEachSubSection aC = this;
            // The head's parent key is captured once before the loop, so every node in the chain
            // is saved under the same parent regardless of its own XParent_IDX.
            int iParent = XParent_IDX;

            for ( ; aC != null; aC = aC.next ) {

                aC.XParent_IDX = iParent;
                aC.XParent_IDX = iParent;


                SqlConnection aConn = new SqlConnection( connStr );
                SqlCommand aCmd = new SqlCommand( "AcuPointEachSubSectionAdd", aConn );
                aCmd.CommandType = System.Data.CommandType.StoredProcedure;
                // The procedure's integer return value is read as the new key, which is why this
                // parameter is added with ReturnValue direction.
                SqlParameter aRet = new SqlParameter( "RETURN_VALUE", System.Data.SqlDbType.Int, 4 );
                aRet.Direction = System.Data.ParameterDirection.ReturnValue;
                aCmd.Parameters.Add( aRet );
                if ( string.IsNullOrEmpty( aC.XParent_TBL ) ) aC.XParent_TBL = "AcuPointEachSection";
                if ( string.IsNullOrEmpty( aC.XParent_OBJ ) ) aC.XParent_OBJ = "ACAcuPointEachSection";
                SqlParameter
                    prmXSource_IDX = new SqlParameter( "@XSource_IDX", System.Data.SqlDbType.Int, 4 );
                prmXSource_IDX.Value = aC.XSource_IDX;
                aCmd.Parameters.Add( prmXSource_IDX );
                SqlParameter
                    prmXParent_IDX = new SqlParameter( "@XParent_IDX", System.Data.SqlDbType.Int, 4 );
                prmXParent_IDX.Value = aC.XParent_IDX;
                aCmd.Parameters.Add( prmXParent_IDX );
                SqlParameter
                    prmXParent_TBL = new SqlParameter( "@XParent_TBL", System.Data.SqlDbType.NVarChar, 64 );
                // DBNull.Value is how ADO.NET sends SQL NULL; a plain null Value would leave the
                // parameter unsupplied.
                if ( aC.XParent_TBL == null ) prmXParent_TBL.Value = System.DBNull.Value;
                else prmXParent_TBL.Value = aC.XParent_TBL;
                aCmd.Parameters.Add( prmXParent_TBL );
                SqlParameter
                    prmXParent_OBJ = new SqlParameter( "@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64 );
                if ( aC.XParent_OBJ == null ) prmXParent_OBJ.Value = System.DBNull.Value;
                else prmXParent_OBJ.Value = aC.XParent_OBJ;
                aCmd.Parameters.Add( prmXParent_OBJ );
                SqlParameter
                    prmXCreateTime = new SqlParameter( "@XCreateTime", System.Data.SqlDbType.DateTime, 8 );
                if ( aC.XCreateTime == null ) prmXCreateTime.Value = System.DBNull.Value;
                else prmXCreateTime.Value = aC.XCreateTime;
                aCmd.Parameters.Add( prmXCreateTime );
                SqlParameter
                    prmXTime = new SqlParameter( "@XTime", System.Data.SqlDbType.DateTime, 8 );
                if ( aC.XTime == null ) prmXTime.Value = System.DBNull.Value;
                else prmXTime.Value = aC.XTime;
                aCmd.Parameters.Add( prmXTime );
                SqlParameter
                    prmXOwner = new SqlParameter( "@XOwner", System.Data.SqlDbType.NVarChar, 64 );
                if ( aC.XOwner == null ) prmXOwner.Value = System.DBNull.Value;
                else prmXOwner.Value = aC.XOwner;
                aCmd.Parameters.Add( prmXOwner );
                SqlParameter
                    prmXReadPrvg = new SqlParameter( "@XReadPrvg", System.Data.SqlDbType.Int, 4 );
                prmXReadPrvg.Value = aC.XReadPrvg;
                aCmd.Parameters.Add( prmXReadPrvg );
                SqlParameter
                    prmXWritePrvg = new SqlParameter( "@XWritePrvg", System.Data.SqlDbType.Int, 4 );
                prmXWritePrvg.Value = aC.XWritePrvg;
                aCmd.Parameters.Add( prmXWritePrvg );
                SqlParameter
                    prmXCurrent = new SqlParameter( "@XCurrent", System.Data.SqlDbType.Int, 4 );
                prmXCurrent.Value = aC.XCurrent;
                aCmd.Parameters.Add( prmXCurrent );
                SqlParameter
                    prmXStatus = new SqlParameter( "@XStatus", System.Data.SqlDbType.Int, 4 );
                prmXStatus.Value = aC.XStatus;
                aCmd.Parameters.Add( prmXStatus );
                SqlParameter
                    prmPointEachSubSection = new SqlParameter( "@PointEachSubSection", System.Data.SqlDbType.NVarChar, 32 );
                if ( aC.PointEachSubSection == null ) prmPointEachSubSection.Value = System.DBNull.Value;
                else prmPointEachSubSection.Value = aC.PointEachSubSection;
                aCmd.Parameters.Add( prmPointEachSubSection );
                SqlParameter
                    prmPointEachSubSectionName = new SqlParameter( "@PointEachSubSectionName", System.Data.SqlDbType.NVarChar, 128 );
                if ( aC.PointEachSubSectionName == null ) prmPointEachSubSectionName.Value = System.DBNull.Value;
                else prmPointEachSubSectionName.Value = aC.PointEachSubSectionName;
                aCmd.Parameters.Add( prmPointEachSubSectionName );
                SqlParameter
                    prmPointEachSubSectionContent = new SqlParameter( "@PointEachSubSectionContent", System.Data.SqlDbType.NText );
                if ( aC.PointEachSubSectionContent == null ) prmPointEachSubSectionContent.Value = System.DBNull.Value;
                else prmPointEachSubSectionContent.Value = aC.PointEachSubSectionContent;
                aCmd.Parameters.Add( prmPointEachSubSectionContent );
                SqlParameter
                    prmPointEachSubSectionPictureFile = new SqlParameter( "@PointEachSubSectionPictureFile", System.Data.SqlDbType.NVarChar, 1024 );
                if ( aC.PointEachSubSectionPictureFile == null ) prmPointEachSubSectionPictureFile.Value = System.DBNull.Value;
                else prmPointEachSubSectionPictureFile.Value = aC.PointEachSubSectionPictureFile;
                aCmd.Parameters.Add( prmPointEachSubSectionPictureFile );
                SqlParameter
                    prmPointEachSubSectionVideoFile = new SqlParameter( "@PointEachSubSectionVideoFile", System.Data.SqlDbType.NVarChar, 1024 );
                if ( aC.PointEachSubSectionVideoFile == null ) prmPointEachSubSectionVideoFile.Value = System.DBNull.Value;
                else prmPointEachSubSectionVideoFile.Value = aC.PointEachSubSectionVideoFile;
                aCmd.Parameters.Add( prmPointEachSubSectionVideoFile );

                // The return value parameter is only filled after ExecuteNonQuery completes. The
                // cast on the next lines assumes the procedure returns an integer.
                aConn.Open();
                aCmd.ExecuteNonQuery();
                aConn.Close();
                idx = (int)aRet.Value;
                aC.IDX = idx;

                // The child chain gets the new key as its parent before it is saved, so the row
                // must be inserted first. The children go through their own EditDB, which receives
                // fChild and fCheckName unchanged.
                if ( fChild ) {
                    if ( aC.aAcuPointEachPoint != null ) {
                        aC.aAcuPointEachPoint.XParent_IDX = idx;
                        aC.aAcuPointEachPoint.EditDB( connStr, fChild, fCheckName );
                    }

                }


                // Only the first positive key is kept. For a chain whose inserts return 15 and
                // then 16, AddDB returns 15.
                if ( idx1 <= 0 ) idx1 = idx;

            }
            return idx1;
        }

        /// <summary>
        /// Calls the AcuPointEachSubSectionCopy stored procedure for row iIDX with the given
        /// current flag and status, and returns the procedure's integer result. A key of 0 or less
        /// returns 0 without touching the database.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus) {
            if (iIDX <= 0) return 0;
            SqlConnection aConn = new SqlConnection(connStr);
            SqlCommand aCmd = new SqlCommand("AcuPointEachSubSectionCopy", aConn);
            aCmd.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter aRet = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            aRet.Direction = System.Data.ParameterDirection.ReturnValue;
            aCmd.Parameters.Add(aRet);
            SqlParameter prmIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
            prmIDX.Value = iIDX;
            aCmd.Parameters.Add(prmIDX);
            SqlParameter prmXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
            prmXCurrent.Value = iCurrent;
            aCmd.Parameters.Add(prmXCurrent);
            SqlParameter prmXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
            prmXStatus.Value = iStatus;
            aCmd.Parameters.Add(prmXStatus);


            aConn.Open();
            aCmd.ExecuteNonQuery();
            int nRet = (int)aRet.Value;
            aConn.Close();

            return nRet;
        }

        /// <summary>
        /// Looks for a current row with the same name and source key as ap, and with the same
        /// parent key when ap's parent is positive. It returns that row's key, or -1 when nothing
        /// matches. The lookup fills a throwaway object through GetDBbySql with no depth limit, so
        /// matching rows also load their child points.
        /// </summary>
        public int CheckNameDB(string connStr, ACAcuPointEachSubSection ap) {
            ACAcuPointEachSubSection aC = new ACAcuPointEachSubSection();
            aC.FindByPointEachSubSectionName( connStr, ap.PointEachSubSectionName, ap.XSource_IDX, ap.XParent_IDX );
            if ( aC.IDX > 0 ) return aC.IDX;
            return -1;
        }

        /// <summary>
        /// Saves every node in the chain, choosing per node between AcuPointEachSubSectionEdit (IDX
        /// above 0) and AcuPointEachSubSectionAdd (IDX of 0 or less). The procedure's return value
        /// becomes the node's IDX. It returns the first positive value and then saves each node's
        /// children under that node's returned key when fChild is set.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName) {
            ACAcuPointEachSubSection aC = this;
            int idx = 0;
            int idx1 = 0;
            string myQ = "";

            int iParent = XParent_IDX;

            for ( ; aC != null; aC = aC.next ) {

                // As in AddDB, every node is forced onto the head's parent key before the name
                // check, so CheckNameDB searches under that parent.
                aC.XParent_IDX = iParent;
                // With fCheckName set, a node's own IDX is replaced by the lookup result. A name
                // that already exists under the parent turns the save into an edit of that row,
                // and a missing name sets IDX to -1, which selects the add procedure.
                if ( fCheckName ) aC.IDX = CheckNameDB( connStr, aC );

                SqlConnection aConn = new SqlConnection( connStr );
                SqlConnection aConn1 = new SqlConnection( connStr );

                myQ = "AcuPointEachSubSectionAdd";
                if ( aC.IDX > 0 ) myQ = "AcuPointEachSubSectionEdit";
                // The command runs on aConn1. A new connection is opened and closed for each node.
                SqlCommand aCmd = new SqlCommand( myQ, aConn1 );
                aCmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter aRet = new SqlParameter( "RETURN_VALUE", System.Data.SqlDbType.Int, 4 );
                aRet.Direction = System.Data.ParameterDirection.ReturnValue;
                aCmd.Parameters.Add( aRet );

                if ( string.IsNullOrEmpty( aC.XParent_TBL ) ) aC.XParent_TBL = "AcuPointEachSection";
                if ( string.IsNullOrEmpty( aC.XParent_OBJ ) ) aC.XParent_OBJ = "ACAcuPointEachSection";
                SqlParameter
                    prmXSource_IDX = new SqlParameter( "@XSource_IDX", System.Data.SqlDbType.Int, 4 );
                prmXSource_IDX.Value = aC.XSource_IDX;
                aCmd.Parameters.Add( prmXSource_IDX );
                SqlParameter
                    prmXParent_IDX = new SqlParameter( "@XParent_IDX", System.Data.SqlDbType.Int, 4 );
                prmXParent_IDX.Value = aC.XParent_IDX;
                aCmd.Parameters.Add( prmXParent_IDX );
                SqlParameter
                    prmXParent_TBL = new SqlParameter( "@XParent_TBL", System.Data.SqlDbType.NVarChar, 64 );
                if ( aC.XParent_TBL == null ) prmXParent_TBL.Value = System.DBNull.Value;
                else prmXParent_TBL.Value = aC.XParent_TBL;
                aCmd.Parameters.Add( prmXParent_TBL );
                SqlParameter
                    prmXParent_OBJ = new SqlParameter( "@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64 );
                if ( aC.XParent_OBJ == null ) prmXParent_OBJ.Value = System.DBNull.Value;
                else prmXParent_OBJ.Value = aC.XParent_OBJ;
                aCmd.Parameters.Add( prmXParent_OBJ );
                SqlParameter
                    prmXCreateTime = new SqlParameter( "@XCreateTime", System.Data.SqlDbType.DateTime, 8 );
                if ( aC.XCreateTime == null ) prmXCreateTime.Value = System.DBNull.Value;
                else prmXCreateTime.Value = aC.XCreateTime;
                aCmd.Parameters.Add( prmXCreateTime );
                SqlParameter
                    prmXTime = new SqlParameter( "@XTime", System.Data.SqlDbType.DateTime, 8 );
                if ( aC.XTime == null ) prmXTime.Value = System.DBNull.Value;
                else prmXTime.Value = aC.XTime;
                aCmd.Parameters.Add( prmXTime );
                SqlParameter
                    prmXOwner = new SqlParameter( "@XOwner", System.Data.SqlDbType.NVarChar, 64 );
                if ( aC.XOwner == null ) prmXOwner.Value = System.DBNull.Value;
                else prmXOwner.Value = aC.XOwner;
                aCmd.Parameters.Add( prmXOwner );
                SqlParameter
                    prmXReadPrvg = new SqlParameter( "@XReadPrvg", System.Data.SqlDbType.Int, 4 );
                prmXReadPrvg.Value = aC.XReadPrvg;
                aCmd.Parameters.Add( prmXReadPrvg );
                SqlParameter
                    prmXWritePrvg = new SqlParameter( "@XWritePrvg", System.Data.SqlDbType.Int, 4 );
                prmXWritePrvg.Value = aC.XWritePrvg;
                aCmd.Parameters.Add( prmXWritePrvg );
                SqlParameter
                    prmXCurrent = new SqlParameter( "@XCurrent", System.Data.SqlDbType.Int, 4 );
                prmXCurrent.Value = aC.XCurrent;
                aCmd.Parameters.Add( prmXCurrent );
                SqlParameter
                    prmXStatus = new SqlParameter( "@XStatus", System.Data.SqlDbType.Int, 4 );
                prmXStatus.Value = aC.XStatus;
                aCmd.Parameters.Add( prmXStatus );
                SqlParameter
                    prmPointEachSubSection = new SqlParameter( "@PointEachSubSection", System.Data.SqlDbType.NVarChar, 32 );
                if ( aC.PointEachSubSection == null ) prmPointEachSubSection.Value = System.DBNull.Value;
                else prmPointEachSubSection.Value = aC.PointEachSubSection;
                aCmd.Parameters.Add( prmPointEachSubSection );
                SqlParameter
                    prmPointEachSubSectionName = new SqlParameter( "@PointEachSubSectionName", System.Data.SqlDbType.NVarChar, 128 );
                if ( aC.PointEachSubSectionName == null ) prmPointEachSubSectionName.Value = System.DBNull.Value;
                else prmPointEachSubSectionName.Value = aC.PointEachSubSectionName;
                aCmd.Parameters.Add( prmPointEachSubSectionName );
                SqlParameter
                    prmPointEachSubSectionContent = new SqlParameter( "@PointEachSubSectionContent", System.Data.SqlDbType.NText );
                if ( aC.PointEachSubSectionContent == null ) prmPointEachSubSectionContent.Value = System.DBNull.Value;
                else prmPointEachSubSectionContent.Value = aC.PointEachSubSectionContent;
                aCmd.Parameters.Add( prmPointEachSubSectionContent );
                SqlParameter
                    prmPointEachSubSectionPictureFile = new SqlParameter( "@PointEachSubSectionPictureFile", System.Data.SqlDbType.NVarChar, 1024 );
                if ( aC.PointEachSubSectionPictureFile == null ) prmPointEachSubSectionPictureFile.Value = System.DBNull.Value;
                else prmPointEachSubSectionPictureFile.Value = aC.PointEachSubSectionPictureFile;
                aCmd.Parameters.Add( prmPointEachSubSectionPictureFile );
                SqlParameter
                    prmPointEachSubSectionVideoFile = new SqlParameter( "@PointEachSubSectionVideoFile", System.Data.SqlDbType.NVarChar, 1024 );
                if ( aC.PointEachSubSectionVideoFile == null ) prmPointEachSubSectionVideoFile.Value = System.DBNull.Value;
                else prmPointEachSubSectionVideoFile.Value = aC.PointEachSubSectionVideoFile;
                aCmd.Parameters.Add( prmPointEachSubSectionVideoFile );

                // Only the edit procedure receives @IDX. The add call sends the same field
                // parameters without a key.
                if ( aC.IDX > 0 ) {
                    SqlParameter prmIDX = new SqlParameter( "@IDX", System.Data.SqlDbType.Int, 4 );
                    prmIDX.Value = aC.IDX;
                    aCmd.Parameters.Add( prmIDX );
                }

                aConn1.Open();
                aCmd.ExecuteNonQuery();
                aConn1.Close();
                // Whatever the edit or add procedure returns is taken as the node's key. The
                // children are saved under this value before it is written back to IDX on the
                // following lines.
                idx = (int)aRet.Value;
                if ( fChild ) {
                    if ( aC.aAcuPointEachPoint != null ) {
                        aC.aAcuPointEachPoint.XParent_IDX = idx;
                        aC.aAcuPointEachPoint.EditDB( connStr, fChild, fCheckName );
                    }

                }


                if ( idx1 <= 0 ) idx1 = idx;
                aC.IDX = idx;
            }
            // Logs to the console once per call, using the procedure name of the last node, the
            // head's name and the first positive key.
            Console.WriteLine( "ACAcuPointEachSubSection {0} {1}  => {2}", myQ, PointEachSubSectionName, idx1 );

            return idx1;
        }
        /// <summary>
        /// Deletes each node in the chain through AcuPointEachSubSectionDelete. When fChild is set,
        /// the node's child points are deleted first. It returns 1 after the whole chain, or 0 as
        /// soon as it reaches a node with no key.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild) {
            for ( ACAcuPointEachSubSection aC = this; aC != null; aC = aC.next ) {
                if ( fChild ) {
                    if ( aC.aAcuPointEachPoint != null ) {
                        aC.aAcuPointEachPoint.DeleteDB( connStr, fChild );
                    }

                }


                // This check runs after the child delete, so a node without a key still has its
                // children passed to DeleteDB before the method returns 0. Nodes after it in the
                // chain are not visited.
                if ( aC.IDX <= 0 ) return 0;
                SqlConnection aConn = new SqlConnection( connStr );
                SqlCommand aCmd = new SqlCommand( "AcuPointEachSubSectionDelete", aConn );
                aCmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter aRet = new SqlParameter( "RETURN_VALUE", System.Data.SqlDbType.Int, 4 );
                aRet.Direction = System.Data.ParameterDirection.ReturnValue;
                aCmd.Parameters.Add( aRet );
                SqlParameter prmIDX = new SqlParameter( "@IDX", System.Data.SqlDbType.Int, 4 );
                prmIDX.Value = aC.IDX;
                aCmd.Parameters.Add( prmIDX );


                aConn.Open();
                aCmd.ExecuteNonQuery();
                aConn.Close();
            }

            return 1;
        }

        /// <summary>
        /// Builds a label from the key plus the code and name of a current row, each joined with "
        /// : ". For example, key 7 with code "A1" and name "N" gives "7 : A1 : N". If no current
        /// row matches, or both columns are null, the result is just "7".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID) {
            string str = iID + "";
            string myQ;

            myQ = "SELECT PointEachSubSection,PointEachSubSectionName FROM AcuPointEachSubSection WHERE XCurrent=1 AND IDX=" + iID;

            SqlConnection aConn = new SqlConnection( connStr );
            SqlCommand aCmd = new SqlCommand( myQ, aConn );
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            while ( aReader.Read() ) {

                if ( !aReader.IsDBNull( 0 ) ) str += " : " + aReader.GetString( 0 );
                if ( !aReader.IsDBNull( 1 ) ) str += " : " + aReader.GetString( 1 );

            }
            aReader.Close();
            aConn.Close();


            return str;
        }

        /// <summary>
        /// Loads the row with key iID into this object, with no XCurrent filter. Child points are
        /// loaded as far as cLevel and maxLevel allow. The result is always 1, whether or not a row
        /// was found.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel) {
            string myQ;

            myQ = "SELECT * FROM AcuPointEachSubSection WHERE IDX=" + iID;

            GetDBbySql( connStr, myQ, cLevel, maxLevel );

            return 1;
        }

        /// <summary>
        /// Reads the row with key iID together with every other row under the same parent, joined
        /// with UNION ALL. This object receives whichever row the reader returns first, and the
        /// rest are chained after it through next.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel) {
            string myQ;

            myQ = "SELECT * FROM AcuPointEachSubSection WHERE IDX=" + iID + " UNION ALL "
                + "SELECT * FROM AcuPointEachSubSection WHERE XPARENT_IDX IN " +
                " (SELECT XPARENT_IDX FROM AcuPointEachSubSection WHERE IDX=" + iID + ") AND IDX != " + iID;

            GetDBbySql( connStr, myQ, cLevel, maxLevel );

            return 1;
        }


        /// <summary>
        /// Loads all current rows whose parent key is iPar, as a chain starting at this object.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel) {
            string myQ;

            myQ = "SELECT * from AcuPointEachSubSection where XParent_IDX = " + iPar + " AND XCurrent = 1";

            GetDBbySql( connStr, myQ, cLevel, maxLevel );

            return 1;
        }

        /// <summary>
        /// Runs the query and maps columns 0 to 16 by position, so the query must return the
        /// table's columns in this order, as SELECT * on this table does here. The first row fills
        /// this object and each later row becomes a new node linked after the previous one. If the
        /// query returns no rows, this object, including its next link, is left unchanged.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel) {
            ACAcuPointEachSubSection aC = null;
            ACAcuPointEachSubSection aC1 = null;

            SqlConnection aConn = new SqlConnection( connStr );
            SqlCommand aCmd = new SqlCommand( myQuery, aConn );
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            int nC = 0;
            while ( aReader.Read() ) {

                if ( nC == 0 ) aC = this;
                else aC = new ACAcuPointEachSubSection();
                nC++;
                if ( aC1 != null ) aC1.next = aC;

                // Null columns are skipped, so a reused object keeps its earlier value for any
                // field that comes back null.
                if ( !aReader.IsDBNull( 0 ) ) aC.IDX = aReader.GetInt32( 0 );
                if ( !aReader.IsDBNull( 1 ) ) aC.XSource_IDX = aReader.GetInt32( 1 );
                if ( !aReader.IsDBNull( 2 ) ) aC.XParent_IDX = aReader.GetInt32( 2 );
                if ( !aReader.IsDBNull( 3 ) ) aC.XParent_TBL = aReader.GetString( 3 );
                if ( !aReader.IsDBNull( 4 ) ) aC.XParent_OBJ = aReader.GetString( 4 );
                if ( !aReader.IsDBNull( 5 ) ) aC.XCreateTime = aReader.GetDateTime( 5 );
                if ( !aReader.IsDBNull( 6 ) ) aC.XTime = aReader.GetDateTime( 6 );
                if ( !aReader.IsDBNull( 7 ) ) aC.XOwner = aReader.GetString( 7 );
                if ( !aReader.IsDBNull( 8 ) ) aC.XReadPrvg = aReader.GetInt32( 8 );
                if ( !aReader.IsDBNull( 9 ) ) aC.XWritePrvg = aReader.GetInt32( 9 );
                if ( !aReader.IsDBNull( 10 ) ) aC.XCurrent = aReader.GetInt32( 10 );
                if ( !aReader.IsDBNull( 11 ) ) aC.XStatus = aReader.GetInt32( 11 );
                if ( !aReader.IsDBNull( 12 ) ) aC.PointEachSubSection = aReader.GetString( 12 );
                if ( !aReader.IsDBNull( 13 ) ) aC.PointEachSubSectionName = aReader.GetString( 13 );
                if ( !aReader.IsDBNull( 14 ) ) aC.PointEachSubSectionContent = aReader.GetString( 14 );
                if ( !aReader.IsDBNull( 15 ) ) aC.PointEachSubSectionPictureFile = aReader.GetString( 15 );
                if ( !aReader.IsDBNull( 16 ) ) aC.PointEachSubSectionVideoFile = aReader.GetString( 16 );
                // A negative maxLevel means no depth limit. Otherwise children load only while the
                // next level stays below maxLevel: with cLevel 0, maxLevel 2 loads points (1 < 2),
                // but maxLevel 1 does not (1 < 1 is false).
                if ( maxLevel < 0 || cLevel + 1 < maxLevel ) {

                    aC.aAcuPointEachPoint = new ACAcuPointEachPoint();
                    // The child chain is read by parent key, using this row's IDX, so IDX has to
                    // be set from column 0 before this call.
                    aC.aAcuPointEachPoint.GetDBbyPar( connStr, aC.IDX, cLevel + 1, maxLevel );
                }


                aC1 = aC;
            }
            aReader.Close();
            aConn.Close();


            return 1;
        }

        /// <summary>
        /// Returns the header column list used by the GetDBHead queries and by GetDBHeadbySqlX: the
        /// bookkeeping columns plus the name, without the code, content or file columns.
        /// </summary>
        public string GetDBHeadFields() {
            string s = "AcuPointEachSubSection.IDX,AcuPointEachSubSection.XSource_IDX,AcuPointEachSubSection.XParent_IDX,AcuPointEachSubSection.XParent_TBL,AcuPointEachSubSection.XParent_OBJ,AcuPointEachSubSection.XCreateTime,AcuPointEachSubSection.XTime,AcuPointEachSubSection.XOwner,AcuPointEachSubSection.XReadPrvg,AcuPointEachSubSection.XWritePrvg,AcuPointEachSubSection.XCurrent,AcuPointEachSubSection.XStatus,AcuPointEachSubSection.PointEachSubSectionName";
            return s;
        }

        /// <summary>
        /// Loads only the header columns of row iID into this object, together with header-only
        /// child points within the level limit.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel) {
            string myQ;

            myQ = "SELECT AcuPointEachSubSection.IDX,AcuPointEachSubSection.XSource_IDX,AcuPointEachSubSection.XParent_IDX,AcuPointEachSubSection.XParent_TBL,AcuPointEachSubSection.XParent_OBJ,AcuPointEachSubSection.XCreateTime,AcuPointEachSubSection.XTime,AcuPointEachSubSection.XOwner,AcuPointEachSubSection.XReadPrvg,AcuPointEachSubSection.XWritePrvg,AcuPointEachSubSection.XCurrent,AcuPointEachSubSection.XStatus,AcuPointEachSubSection.PointEachSubSectionName FROM AcuPointEachSubSection WHERE IDX=" + iID;

            GetDBHeadbySql( connStr, myQ, cLevel, maxLevel );

            return 1;
        }


        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel) {
            string myQ;

            myQ = "SELECT AcuPointEachSubSection.IDX,AcuPointEachSubSection.XSource_IDX,AcuPointEachSubSection.XParent_IDX,AcuPointEachSubSection.XParent_TBL,AcuPointEachSubSection.XParent_OBJ,AcuPointEachSubSection.XCreateTime,AcuPointEachSubSection.XTime,AcuPointEachSubSection.XOwner,AcuPointEachSubSection.XReadPrvg,AcuPointEachSubSection.XWritePrvg,AcuPointEachSubSection.XCurrent,AcuPointEachSubSection.XStatus,AcuPointEachSubSection.PointEachSubSectionName from AcuPointEachSubSection where XParent_IDX = " + iPar + " AND XCurrent = 1";

            GetDBHeadbySql( connStr, myQ, cLevel, maxLevel );

            return 1;
        }

        /// <summary>
        /// Appends sFilter directly after the table name and then adds " AND ... XCurrent = 1". A
        /// non-empty filter must therefore begin with its own WHERE clause. For example, "WHERE
        /// XSource_IDX=5" yields "... from AcuPointEachSubSection WHERE XSource_IDX=5 AND
        /// AcuPointEachSubSection.XCurrent = 1". An empty or null filter gives just the current-row
        /// condition.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel) {
            string myQ;

            myQ = "SELECT AcuPointEachSubSection.IDX,AcuPointEachSubSection.XSource_IDX,AcuPointEachSubSection.XParent_IDX,AcuPointEachSubSection.XParent_TBL,AcuPointEachSubSection.XParent_OBJ,AcuPointEachSubSection.XCreateTime,AcuPointEachSubSection.XTime,AcuPointEachSubSection.XOwner,AcuPointEachSubSection.XReadPrvg,AcuPointEachSubSection.XWritePrvg,AcuPointEachSubSection.XCurrent,AcuPointEachSubSection.XStatus,AcuPointEachSubSection.PointEachSubSectionName from AcuPointEachSubSection ";
            if ( sFilter != null && sFilter != "" ) myQ += sFilter + " AND AcuPointEachSubSection.XCurrent = 1";
            else myQ += " WHERE AcuPointEachSubSection.XCurrent = 1";
            GetDBHeadbySql( connStr, myQ, cLevel, maxLevel );

            return 1;
        }

        /// <summary>
        /// Same filter rule as GetDBHeadbyFilter, with optional DISTINCT and a row cap. For
        /// example, IsDistinct true and nMax 10 produce "SELECT  DISTINCT TOP 10 ..."; an nMax of 0
        /// or less leaves out TOP.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel) {
            string myQ;

            myQ = "SELECT ";
            if ( IsDistinct ) myQ += " DISTINCT";
            if ( nMax > 0 ) myQ += " TOP " + nMax;

            myQ += " AcuPointEachSubSection.IDX,AcuPointEachSubSection.XSource_IDX,AcuPointEachSubSection.XParent_IDX,AcuPointEachSubSection.XParent_TBL,AcuPointEachSubSection.XParent_OBJ,AcuPointEachSubSection.XCreateTime,AcuPointEachSubSection.XTime,AcuPointEachSubSection.XOwner,AcuPointEachSubSection.XReadPrvg,AcuPointEachSubSection.XWritePrvg,AcuPointEachSubSection.XCurrent,AcuPointEachSubSection.XStatus,AcuPointEachSubSection.PointEachSubSectionName from AcuPointEachSubSection ";
            if ( sFilter != null && sFilter != "" ) myQ += sFilter + " AND AcuPointEachSubSection.XCurrent = 1";
            else myQ += " WHERE AcuPointEachSubSection.XCurrent = 1";
            GetDBHeadbySql( connStr, myQ, cLevel, maxLevel );

            return 1;
        }

        /// <summary>
        /// Replaces every occurrence of the $HEADFIELDS placeholder in sQuery with the header
        /// column list. The rest of the query, including any WHERE or current-row filter, is left
        /// entirely to the caller.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel) {
            string myQ;

            myQ = sQuery.Replace( "$HEADFIELDS", "AcuPointEachSubSection.IDX,AcuPointEachSubSection.XSource_IDX,AcuPointEachSubSection.XParent_IDX,AcuPointEachSubSection.XParent_TBL,AcuPointEachSubSection.XParent_OBJ,AcuPointEachSubSection.XCreateTime,AcuPointEachSubSection.XTime,AcuPointEachSubSection.XOwner,AcuPointEachSubSection.XReadPrvg,AcuPointEachSubSection.XWritePrvg,AcuPointEachSubSection.XCurrent,AcuPointEachSubSection.XStatus,AcuPointEachSubSection.PointEachSubSectionName" );
            GetDBHeadbySql( connStr, myQ, cLevel, maxLevel );

            return 1;
        }

        /// <summary>
        /// Header counterpart of GetDBbySql. It expects exactly the 13 header columns in
        /// GetDBHeadFields order, with the name at position 12, and builds the same chain of this
        /// object plus new nodes.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel) {
            ACAcuPointEachSubSection aC = null;
            ACAcuPointEachSubSection aC1 = null;

            SqlConnection aConn = new SqlConnection( connStr );
            SqlCommand aCmd = new SqlCommand( myQuery, aConn );
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            int nC = 0;
            while ( aReader.Read() ) {

                if ( nC == 0 ) aC = this;
                else aC = new ACAcuPointEachSubSection();
                nC++;
                if ( aC1 != null ) aC1.next = aC;

                if ( !aReader.IsDBNull( 0 ) ) aC.IDX = aReader.GetInt32( 0 );
                if ( !aReader.IsDBNull( 1 ) ) aC.XSource_IDX = aReader.GetInt32( 1 );
                if ( !aReader.IsDBNull( 2 ) ) aC.XParent_IDX = aReader.GetInt32( 2 );
                if ( !aReader.IsDBNull( 3 ) ) aC.XParent_TBL = aReader.GetString( 3 );
                if ( !aReader.IsDBNull( 4 ) ) aC.XParent_OBJ = aReader.GetString( 4 );
                if ( !aReader.IsDBNull( 5 ) ) aC.XCreateTime = aReader.GetDateTime( 5 );
                if ( !aReader.IsDBNull( 6 ) ) aC.XTime = aReader.GetDateTime( 6 );
                if ( !aReader.IsDBNull( 7 ) ) aC.XOwner = aReader.GetString( 7 );
                if ( !aReader.IsDBNull( 8 ) ) aC.XReadPrvg = aReader.GetInt32( 8 );
                if ( !aReader.IsDBNull( 9 ) ) aC.XWritePrvg = aReader.GetInt32( 9 );
                if ( !aReader.IsDBNull( 10 ) ) aC.XCurrent = aReader.GetInt32( 10 );
                // The stored status has the HeaderOnly enum value added, which marks the node as
                // partly loaded. Code that compares XStatus on such a node sees the sum, not the
                // value stored in the table.
                if ( !aReader.IsDBNull( 11 ) ) aC.XStatus = aReader.GetInt32( 11 ) + (int)RecordStatusEnum.HeaderOnly;
                if ( !aReader.IsDBNull( 12 ) ) aC.PointEachSubSectionName = aReader.GetString( 12 );
                if ( maxLevel < 0 || cLevel + 1 < maxLevel ) {

                    aC.aAcuPointEachPoint = new ACAcuPointEachPoint();
                    // Children are read in header form too, so a header load never fills content
                    // fields anywhere in the tree.
                    aC.aAcuPointEachPoint.GetDBHeadbyPar( connStr, aC.IDX, cLevel + 1, maxLevel );
                }


                aC1 = aC;
            }
            aReader.Close();
            aConn.Close();


            return 1;
        }

        /// <summary>
        /// Same as the header GetDBHeadbySql, but it also adds every node, including this object
        /// for the first row, to aList in row order. The list and the next chain then hold the same
        /// nodes.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel) {
            ACAcuPointEachSubSection aC = null;
            ACAcuPointEachSubSection aC1 = null;

            SqlConnection aConn = new SqlConnection( connStr );
            SqlCommand aCmd = new SqlCommand( myQuery, aConn );
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            int nC = 0;
            while ( aReader.Read() ) {

                if ( nC == 0 ) aC = this;
                else aC = new ACAcuPointEachSubSection();
                nC++;
                if ( aC1 != null ) aC1.next = aC;

                if ( !aReader.IsDBNull( 0 ) ) aC.IDX = aReader.GetInt32( 0 );
                if ( !aReader.IsDBNull( 1 ) ) aC.XSource_IDX = aReader.GetInt32( 1 );
                if ( !aReader.IsDBNull( 2 ) ) aC.XParent_IDX = aReader.GetInt32( 2 );
                if ( !aReader.IsDBNull( 3 ) ) aC.XParent_TBL = aReader.GetString( 3 );
                if ( !aReader.IsDBNull( 4 ) ) aC.XParent_OBJ = aReader.GetString( 4 );
                if ( !aReader.IsDBNull( 5 ) ) aC.XCreateTime = aReader.GetDateTime( 5 );
                if ( !aReader.IsDBNull( 6 ) ) aC.XTime = aReader.GetDateTime( 6 );
                if ( !aReader.IsDBNull( 7 ) ) aC.XOwner = aReader.GetString( 7 );
                if ( !aReader.IsDBNull( 8 ) ) aC.XReadPrvg = aReader.GetInt32( 8 );
                if ( !aReader.IsDBNull( 9 ) ) aC.XWritePrvg = aReader.GetInt32( 9 );
                if ( !aReader.IsDBNull( 10 ) ) aC.XCurrent = aReader.GetInt32( 10 );
                if ( !aReader.IsDBNull( 11 ) ) aC.XStatus = aReader.GetInt32( 11 ) + (int)RecordStatusEnum.HeaderOnly;
                if ( !aReader.IsDBNull( 12 ) ) aC.PointEachSubSectionName = aReader.GetString( 12 );
                if ( maxLevel < 0 || cLevel + 1 < maxLevel ) {

                    aC.aAcuPointEachPoint = new ACAcuPointEachPoint();
                    aC.aAcuPointEachPoint.GetDBHeadbyPar( connStr, aC.IDX, cLevel + 1, maxLevel );
                }


                aList.Add( aC );
                aC1 = aC;
            }
            aReader.Close();
            aConn.Close();


            return 1;
        }

        /// <summary>
        /// Full-column counterpart of the list overload. Every loaded node is both chained through
        /// next and appended to aList, and child points are loaded in full form within the level
        /// limit.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel) {
            ACAcuPointEachSubSection aC = null;
            ACAcuPointEachSubSection aC1 = null;

            SqlConnection aConn = new SqlConnection( connStr );
            SqlCommand aCmd = new SqlCommand( myQuery, aConn );
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            int nC = 0;
            while ( aReader.Read() ) {

                if ( nC == 0 ) aC = this;
                else aC = new ACAcuPointEachSubSection();
                nC++;
                if ( aC1 != null ) aC1.next = aC;

                if ( !aReader.IsDBNull( 0 ) ) aC.IDX = aReader.GetInt32( 0 );
                if ( !aReader.IsDBNull( 1 ) ) aC.XSource_IDX = aReader.GetInt32( 1 );
                if ( !aReader.IsDBNull( 2 ) ) aC.XParent_IDX = aReader.GetInt32( 2 );
                if ( !aReader.IsDBNull( 3 ) ) aC.XParent_TBL = aReader.GetString( 3 );
                if ( !aReader.IsDBNull( 4 ) ) aC.XParent_OBJ = aReader.GetString( 4 );
                if ( !aReader.IsDBNull( 5 ) ) aC.XCreateTime = aReader.GetDateTime( 5 );
                if ( !aReader.IsDBNull( 6 ) ) aC.XTime = aReader.GetDateTime( 6 );
                if ( !aReader.IsDBNull( 7 ) ) aC.XOwner = aReader.GetString( 7 );
                if ( !aReader.IsDBNull( 8 ) ) aC.XReadPrvg = aReader.GetInt32( 8 );
                if ( !aReader.IsDBNull( 9 ) ) aC.XWritePrvg = aReader.GetInt32( 9 );
                if ( !aReader.IsDBNull( 10 ) ) aC.XCurrent = aReader.GetInt32( 10 );
                if ( !aReader.IsDBNull( 11 ) ) aC.XStatus = aReader.GetInt32( 11 );
                if ( !aReader.IsDBNull( 12 ) ) aC.PointEachSubSection = aReader.GetString( 12 );
                if ( !aReader.IsDBNull( 13 ) ) aC.PointEachSubSectionName = aReader.GetString( 13 );
                if ( !aReader.IsDBNull( 14 ) ) aC.PointEachSubSectionContent = aReader.GetString( 14 );
                if ( !aReader.IsDBNull( 15 ) ) aC.PointEachSubSectionPictureFile = aReader.GetString( 15 );
                if ( !aReader.IsDBNull( 16 ) ) aC.PointEachSubSectionVideoFile = aReader.GetString( 16 );
                if ( maxLevel < 0 || cLevel + 1 < maxLevel ) {

                    aC.aAcuPointEachPoint = new ACAcuPointEachPoint();
                    aC.aAcuPointEachPoint.GetDBbyPar( connStr, aC.IDX, cLevel + 1, maxLevel );
                }


                aList.Add( aC );
                aC1 = aC;
            }
            aReader.Close();
            aConn.Close();


            return 1;
        }

        /// <summary>
        /// Adds the key of every current row with source iSource and exactly the given name to
        /// aList. It does not change this object. The name is passed as a parameter, and a null
        /// name is sent as the empty string.
        /// </summary>
        public void FindByPointEachSubSectionName(string connStr, string sValue, int iSource, ArrayList aList) {
            string myQ;

            myQ = "SELECT IDX from AcuPointEachSubSection where XCurrent = 1 AND XSource_IDX=" + iSource + " AND PointEachSubSectionName = @PointEachSubSectionName";

            SqlConnection aConn = new SqlConnection( connStr );
            SqlCommand aCmd = new SqlCommand( myQ, aConn );
            aCmd.Parameters.AddWithValue( "@PointEachSubSectionName", sValue ?? "" );
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            while ( aReader.Read() ) {

                if ( !aReader.IsDBNull( 0 ) ) aList.Add( aReader.GetInt32( 0 ) );
            }
            aReader.Close();
            aConn.Close();


        }

        /// <summary>
        /// Loads every current row with this source and name, and with this parent when iParent is
        /// positive, into this object's chain with unlimited child depth. Apostrophes in the name
        /// are doubled to fit the N'...' literal, and a null name searches for the empty string.
        /// </summary>
        public void FindByPointEachSubSectionName(string connStr, string sValue, int iSource, int iParent) {
            string myQ;

            myQ = "SELECT * from AcuPointEachSubSection where XCurrent = 1 AND XSource_IDX=" + iSource +
              ( iParent > 0 ? String.Format( " AND XParent_IDX=" + iParent ) : "" )
              + " AND PointEachSubSectionName = N'" + ( sValue ?? "" ).Replace( "'", "''" ) + "'";

            GetDBbySql( connStr, myQ, 0, -1 );

        }
        /// <summary>
        /// Follows next from this node and returns the node whose next is null, which is this node
        /// itself for a single-node chain.
        /// </summary>
        public ACAcuPointEachSubSection GetLast() {
            for ( ACAcuPointEachSubSection aC = this; aC != null; aC = aC.next ) {
                if ( aC.next == null ) return aC;
            }
            return null;
        }
        /// <summary>
        /// Copies the field values of chain bp into this chain. The first source node is written
        /// into this object, and each later source node into a new node linked after it. IDX is not
        /// copied, so this object keeps its own key and the new nodes start at 0. When bp has a
        /// single node, this object's existing next link is left as it was.
        /// </summary>
        public int XCopy(ACAcuPointEachSubSection bp) {
            if ( bp == null ) return 0;
            int nC = 0;
            ACAcuPointEachSubSection pC = null;
            ACAcuPointEachSubSection aC = this;
            ACAcuPointEachSubSection pA = aC;
            for ( ACAcuPointEachSubSection aCx = bp; aCx != null; aCx = aCx.next ) {

                if ( nC != 0 ) {
                    // New nodes get the constructor's owner and time stamps, but the copy steps
                    // below overwrite all of them with the source values.
                    aC = new ACAcuPointEachSubSection();
                    pC.next = aC;
                }
                nC++;
                aC.XSource_IDX = aCx.XSource_IDX;
                aC.XParent_IDX = aCx.XParent_IDX;
                aC.XParent_TBL = aCx.XParent_TBL;
                aC.XParent_OBJ = aCx.XParent_OBJ;
                aC.XCreateTime = aCx.XCreateTime;
                aC.XTime = aCx.XTime;
                aC.XOwner = aCx.XOwner;
                aC.XReadPrvg = aCx.XReadPrvg;
                aC.XWritePrvg = aCx.XWritePrvg;
                aC.XCurrent = aCx.XCurrent;
                aC.XStatus = aCx.XStatus;
                aC.PointEachSubSection = aCx.PointEachSubSection;
                aC.PointEachSubSectionName = aCx.PointEachSubSectionName;
                aC.PointEachSubSectionContent = aCx.PointEachSubSectionContent;
                aC.PointEachSubSectionPictureFile = aCx.PointEachSubSectionPictureFile;
                aC.PointEachSubSectionVideoFile = aCx.PointEachSubSectionVideoFile;

                // Child points are copied into a fresh chain object rather than shared. A source
                // node without children leaves the target's child field as it was.
                if ( aCx.aAcuPointEachPoint != null ) {
                    aC.aAcuPointEachPoint = new ACAcuPointEachPoint();
                    aC.aAcuPointEachPoint.XCopy( aCx.aAcuPointEachPoint );
                }
                pC = aC;
            }


            return 1;

        }
        /// <summary>
        /// Produces indented "name: value" lines for this node, its child points (indented two more
        /// spaces) and then its siblings at the same indent. A node whose IDX is 0 or less returns
        /// an empty string before reaching the sibling call, so nothing after it in the chain is
        /// printed.
        /// </summary>
        public string ToString(int nind, int iopt) {
            string s = "";
            if ( IDX <= 0 ) return s;

            string ss = "";
            for ( int i = 0; i < nind; i++ ) ss += " ";
            s += ss + "*IDX: " + IDX + "\r\n";
            // An iopt above 0 adds the bookkeeping fields, and the same iopt is passed down to
            // children and siblings.
            if ( iopt > 0 ) {
                s += ss + "XSource_IDX: " + XSource_IDX + "\r\n";
                s += ss + "XParent_IDX: " + XParent_IDX + "\r\n";
                s += ss + "XParent_TBL: " + XParent_TBL + "\r\n";
                s += ss + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if ( XCreateTime != null ) s += ss + "XCreateTime: " + XCreateTime + "\r\n";
                if ( XTime != null ) s += ss + "XTime: " + XTime + "\r\n";
                if ( XOwner != null ) s += ss + "XOwner: " + XOwner + "\r\n";
                s += ss + "XReadPrvg: " + XReadPrvg + "\r\n";
                s += ss + "XWritePrvg: " + XWritePrvg + "\r\n";
                s += ss + "XCurrent: " + XCurrent + "\r\n";
                s += ss + "XStatus: " + XStatus + "\r\n";
            }
            s += ss + "PointEachSubSection: " + PointEachSubSection + "\r\n";
            s += ss + "PointEachSubSectionName: " + PointEachSubSectionName + "\r\n";
            s += ss + "PointEachSubSectionContent: " + PointEachSubSectionContent + "\r\n";
            s += ss + "PointEachSubSectionPictureFile: " + PointEachSubSectionPictureFile + "\r\n";
            s += ss + "PointEachSubSectionVideoFile: " + PointEachSubSectionVideoFile + "\r\n";
            if ( aAcuPointEachPoint != null ) {
                s += ss + "AcuPointEachPoint:\r\n";
                s += aAcuPointEachPoint.ToString( nind + 2, iopt );
            }

            if ( next != null ) s += "\r\n" + next.ToString( nind, iopt );
            return s;
        }

        /// <summary>
        /// Renders the chain as HTML paragraphs, indenting with nind non-breaking spaces. The key
        /// is written as a link of the form ACAcuPointEachSubSection:IDX, and each content value is
        /// HTML-encoded before insertion. As with ToString, an unsaved node ends the output for
        /// itself and the nodes after it.
        /// </summary>
        public string ToHTML(int nind) {
            string s = "";
            if ( IDX <= 0 ) return s;

            string ss = "";
            for ( int i = 0; i < nind; i++ ) ss += "&nbsp;";
            s += "<P class=\"MsoNormal\"><span>" + ss + "<b>*AcuPointEachSubSection: </b></span><a href=\"ACAcuPointEachSubSection:" + IDX + "\">" + IDX + "</a></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>PointEachSubSection: </b>" + System.Net.WebUtility.HtmlEncode(PointEachSubSection) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>PointEachSubSectionName: </b>" + System.Net.WebUtility.HtmlEncode(PointEachSubSectionName) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>PointEachSubSectionContent: </b>" + System.Net.WebUtility.HtmlEncode(PointEachSubSectionContent) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>PointEachSubSectionPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(PointEachSubSectionPictureFile) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>PointEachSubSectionVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(PointEachSubSectionVideoFile) + "</span></P>";
            if ( aAcuPointEachPoint != null ) {
                s += aAcuPointEachPoint.ToHTML( nind + 2 );
            }

            if ( next != null ) s += next.ToHTML( nind );
            return s;
        }
        /// <summary>
        /// Plain-text variant with a reference tag built from the key. For example, IDX 42 yields
        /// "*AcuPointEachSubSection:&lt;&lt;42@ACAcuPointEachSubSection:42&gt;&gt;" followed by the
        /// content lines indented two spaces. Children are indented two more, and siblings follow
        /// at the same level.
        /// </summary>
        public string ToTagString(int nind) {
            string s = "";
            if ( IDX <= 0 ) return s;

            string ss = "";
            for ( int i = 0; i < nind; i++ ) ss += " ";
            s += ss + "*AcuPointEachSubSection:<<" + IDX + "@ACAcuPointEachSubSection:" + IDX + ">>\r\n";
            s += ss + "  PointEachSubSection: " + PointEachSubSection + "\r\n";
            s += ss + "  PointEachSubSectionName: " + PointEachSubSectionName + "\r\n";
            s += ss + "  PointEachSubSectionContent: " + PointEachSubSectionContent + "\r\n";
            s += ss + "  PointEachSubSectionPictureFile: " + PointEachSubSectionPictureFile + "\r\n";
            s += ss + "  PointEachSubSectionVideoFile: " + PointEachSubSectionVideoFile + "\r\n";
            if ( aAcuPointEachPoint != null ) {
                s += aAcuPointEachPoint.ToTagString( nind + 2 );
            }

            if ( next != null ) s += next.ToTagString( nind );
            return s;

        }

    }


}
