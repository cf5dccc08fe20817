/*
 * Maps rows of the PrescribeExplain table onto a singly linked chain of PBPrescribeExplain nodes
 * joined through next, where the instance a method is called on is the head. The loaders run a
 * query, fill this instance from the first row and append a new node for each later row. The save
 * methods walk the chain from this node, call a stored procedure for each node and write the
 * returned key back into IDX. AddDB and EditDB first give every node the head's XParent_IDX, so
 * the whole chain is saved under one parent. The text writers recurse along next to render the
 * chain as XML, plain text, HTML or tagged text.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using System.Collections.Generic;
using System.Collections;

using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Prescribe
{
	/// <summary>
	/// Marked [Serializable], so a binary serializer follows the next reference and carries the
	/// rest of the chain along with any node it serializes.
	/// </summary>
	[Serializable()]
	public class PBPrescribeExplain
	{
		/// <summary>
		/// Primary key of the row; 0 or less means the node has no stored row yet. EditDB picks Add
		/// or Edit by this value, DeleteDB stops at it, and the text writers skip such nodes.
		/// </summary>
		public int IDX;
		public int XSource_IDX;
		/// <summary>
		/// Key of the owning parent row. Parent lookups run only when it is above 0, and AddDB and
		/// EditDB overwrite every node's copy with the head's value before saving.
		/// </summary>
		public int XParent_IDX;
		/// <summary>
		/// When null or empty at save time, set to "PrescribePrescrip" (and XParent_OBJ to
		/// "PBPrescribePrescrip"), and the default stays on the object afterwards.
		/// </summary>
		public string XParent_TBL;
		public string XParent_OBJ;
		/// <summary>
		/// Nullable so a NULL column can round-trip; null values are sent as DBNull and left out of
		/// ToXML and ToString output.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		/// <summary>
		/// The queries in this class that filter on XCurrent = 1 only return rows holding 1 here.
		/// </summary>
		public int XCurrent;
		/// <summary>
		/// The header-only loaders store the database value plus RecordStatusEnum.HeaderOnly here,
		/// so it can differ from the stored column.
		/// </summary>
		public int XStatus;
		/// <summary>
		/// Tag column, sent as NVarChar(64); ExPresExplain below is sent as NText.
		/// </summary>
		public string ExTag;
		public string ExPresExplain;

		/// <summary>
		/// Link to the following node; null ends the chain.
		/// </summary>
		public PBPrescribeExplain next;
		/// <summary>
		/// Runs Helper.RemoveLink and then Helper.SetLink on ExPresExplain for this node and every
		/// node after it. Both take the string by ref, so either helper may replace the text in
		/// place.
		/// </summary>
		public void ResetLink(List<SubjectXX>	aList)
		{
			PBPrescribeExplain p;
			for(p= this;p!=null;p=p.next)
			{
				Helper.RemoveLink(ref p.ExPresExplain);
				Helper.SetLink(ref p.ExPresExplain, aList);
			}
		}

		/// <summary>
		/// Filled only by GetParentData and otherwise left null; GetParentStr uses a local of the
		/// same name and never sets this field.
		/// </summary>
		public PBPrescribePrescrip aParent = null;

		/// <summary>
		/// Stamps both times with local DateTime.Now, takes owner and privileges from MDGVar, and
		/// marks the record current and active.
		/// </summary>
		public PBPrescribeExplain()
		{
			XCreateTime		= DateTime.Now;
			XTime				= DateTime.Now;
			XOwner			= 	MDGVar.CurrentUserID;
			XReadPrvg		= 	MDGVar.ReadPrivilege;
			XWritePrvg		= 	MDGVar.WritePrivilege;
			XCurrent	= (int)MDGVar.XCurrent.Current;
			XStatus = (int)RecordStatusEnum.Actived;
		}
		/// <summary>
		/// Repeats the constructor's stamping for an existing instance; IDX, parent fields, payload
		/// and next are left as they are.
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
		/// Loads the parent record only when XParent_IDX is above 0, passing cLevel and maxLevel
		/// through unchanged. Otherwise aParent keeps whatever it held before.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			if( XParent_IDX>0 )
			{
				aParent = new PBPrescribePrescrip();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}
		/// <summary>
		/// Returns "" when there is no parent key, else the parent's display string, built on a
		/// throwaway object.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if( XParent_IDX<=0 )	return "";
			PBPrescribePrescrip aParent = new PBPrescribePrescrip();
			return aParent.GetDisplayStr(connStr, XParent_IDX);
		}
		/// <summary>
		/// With iOne 0 it also renders every following node, and with any other value only this
		/// one. iHead above 0 adds the header attributes. The outer sTag element is written once,
		/// because recursive calls pass "". Example: two nodes, sTag "L", iOne 0 gives "&lt;L&gt;
		/// &lt;PBPrescribeExplain&gt; ... &lt;/PBPrescribeExplain&gt;  &lt;PBPrescribeExplain&gt;
		/// ... &lt;/PBPrescribeExplain&gt; &lt;/L&gt; ".
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string sXML = "";
			if(sTag!="" && sTag!=null)
			{
				sXML += "<"+sTag+"> ";
			}
			sXML += "<PBPrescribeExplain> ";
			sXML += "<PBPrescribeExplaintop ";
			sXML += "IDX='"+IDX.ToString()+"' ";
			if( iHead >0 )
			{
				sXML += "XSource_IDX='"+XSource_IDX.ToString()+"' ";
				sXML += "XParent_IDX='"+XParent_IDX.ToString()+"' ";
				sXML += "XParent_TBL='"+XParent_TBL+"' ";
				sXML += "XParent_OBJ='"+XParent_OBJ+"' ";
				// Nullable DateTime.ToString formats with the current culture, so the text depends
				// on the machine's settings.
				if( XCreateTime != null)
					sXML += "XCreateTime='"+XCreateTime.ToString()+"' ";
				if( XTime != null)
					sXML += "XTime='"+XTime.ToString()+"' ";
				if( XOwner!=null)	sXML +=  "XOwner='"+XOwner+"' ";
				sXML += "XReadPrvg='"+XReadPrvg.ToString()+"' ";
				sXML += "XWritePrvg='"+XWritePrvg.ToString()+"' ";
				sXML += "XCurrent='"+XCurrent.ToString()+"' ";
				sXML += "XStatus='"+XStatus.ToString()+"' ";
			}
			// Only Tag and PresExplain pass through SecurityElement.Escape; the header attributes
			// above are concatenated as they are.
			if( ExTag != null )
				sXML += "Tag='"+System.Security.SecurityElement.Escape(ExTag)+"' ";
			if( ExPresExplain != null )
				sXML += "PresExplain='"+System.Security.SecurityElement.Escape(ExPresExplain)+"' ";
			sXML += "/>";
			sXML += "</PBPrescribeExplain> ";
			// Passes an empty tag so the wrapper element is not repeated for each node.
			if( iOne == 0 && next!=null)		sXML += " "+next.ToXML(iOne, "", iHead);
			if(sTag!="" && sTag!=null)
			{
				sXML += "</"+sTag+"> ";
			}
			return sXML;
		}
		/// <summary>
		/// Inserts this node and every node after it through PrescribeExplainAdd, writing each
		/// procedure return value into that node's IDX. Returns the first return value above 0.
		/// Example: returns 0, 15, 16 leave iResult0 at 0, then 15, then still 15, so the method
		/// returns 15.
		/// </summary>
		public int AddDB(string connStr, Boolean fChild, Boolean fCheckName)
		{
			SqlConnection myConnection;
			SqlCommand myCommand;
			SqlParameter parameterReturnValue;
			int iResult=0;
			int	iResult0=0;
			string	sAction = "";

			PBPrescribeExplain p;
			for(p=this;p!=null;p=p.next)
			{
				// The head's parent key is forced onto each node; for the head itself this changes
				// nothing.
				p.XParent_IDX 	= XParent_IDX;
				// Each node gets its own connection, opened only around its own call.
				myConnection = new SqlConnection(connStr);
				myCommand = new SqlCommand("PrescribeExplainAdd", myConnection);
				myCommand.CommandType = CommandType.StoredProcedure;

				parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterReturnValue);	
				// Defaults are written into the node itself, not just into the parameter.
				if( string.IsNullOrEmpty(p.XParent_TBL) )	p.XParent_TBL = "PrescribePrescrip";
				if( string.IsNullOrEmpty(p.XParent_OBJ) )	p.XParent_OBJ = "PBPrescribePrescrip";
				SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				parameterXSource_IDX.Value = p.XSource_IDX;
				myCommand.Parameters.Add(parameterXSource_IDX);
				SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parameterXParent_IDX.Value = p.XParent_IDX;
				myCommand.Parameters.Add(parameterXParent_IDX);
				SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if( p.XParent_TBL == null )
					parameterXParent_TBL.Value = System.DBNull.Value;
				else
					parameterXParent_TBL.Value = p.XParent_TBL;
				myCommand.Parameters.Add(parameterXParent_TBL);
				SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if( p.XParent_OBJ == null )
					parameterXParent_OBJ.Value = System.DBNull.Value;
				else
					parameterXParent_OBJ.Value = p.XParent_OBJ;
				myCommand.Parameters.Add(parameterXParent_OBJ);
				SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if( p.XCreateTime.HasValue == false )
					parameterXCreateTime.Value = DBNull.Value;
				else
					parameterXCreateTime.Value = p.XCreateTime;
				myCommand.Parameters.Add(parameterXCreateTime);
				SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if( p.XTime.HasValue == false )
					parameterXTime.Value = DBNull.Value;
				else
					parameterXTime.Value = p.XTime;
				myCommand.Parameters.Add(parameterXTime);
				SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if( p.XOwner == null )
					parameterXOwner.Value = System.DBNull.Value;
				else
					parameterXOwner.Value = p.XOwner;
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

				SqlParameter parameterTag = new SqlParameter("@Tag", SqlDbType.NVarChar, 64);
				if( p.ExTag == null )
					parameterTag.Value = System.DBNull.Value;
				else
					parameterTag.Value = p.ExTag;
				myCommand.Parameters.Add(parameterTag);
				SqlParameter parameterPresExplain = new SqlParameter("@PresExplain", SqlDbType.NText);
				if( p.ExPresExplain == null )
					parameterPresExplain.Value = System.DBNull.Value;
				else
					parameterPresExplain.Value = p.ExPresExplain;
				myCommand.Parameters.Add(parameterPresExplain);

				myConnection.Open();
				myCommand.ExecuteNonQuery();
				myConnection.Close();

				// The procedure's RETURN value is taken as the new row key.
				iResult = (int) parameterReturnValue.Value;

				p.IDX = iResult;
				if( fChild )
				{

				}
				// Keeps the first positive key and ignores later ones.
				if( iResult0 <=0 )	iResult0=iResult;
			}
			return iResult0;
		}

		/// <summary>
		/// Returns 0 for a key of 0 or less without touching the database. Otherwise calls
		/// PrescribeExplainCopy with the key and the requested XCurrent and XStatus, and returns
		/// the procedure's return value. Fields of this instance are not changed.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if(iIDX<=0)	return 0;
			SqlConnection myConnection;
			SqlCommand myCommand;
			SqlParameter parameterReturnValue;

			myConnection = new SqlConnection(connStr);
			myCommand = new SqlCommand("PrescribeExplainCopy", myConnection);
			myCommand.CommandType = CommandType.StoredProcedure;

			parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			parameterReturnValue.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(parameterReturnValue);	

			SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			parameterIDX.Value = iIDX;
			myCommand.Parameters.Add(parameterIDX);

			SqlParameter parameterCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			parameterCurrent.Value = iCurrent;
			myCommand.Parameters.Add(parameterCurrent);

			SqlParameter parameterStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			parameterStatus.Value = iStatus;
			myCommand.Parameters.Add(parameterStatus);

			myConnection.Open();
			myCommand.ExecuteNonQuery();
			int iResult = (int) parameterReturnValue.Value;
			myConnection.Close();
			return iResult;
		}

		/// <summary>
		/// Looks for a current row under iParent whose Tag and text both match exactly, and returns
		/// its key. If nothing matches, the scratch object keeps IDX 0 and the method returns 0.
		/// PresExplain is cast to NVARCHAR(MAX) because SQL Server cannot compare ntext with =.
		/// Both values go through Helper.MakeGoodSqlValue before being placed inside N'' literals.
		/// </summary>
		public int FindByName(string connStr, string sTag, string sExplain, int iParent)
		{
			string myQuery = "SELECT * from [PrescribeExplain] where XCurrent = 1 AND XParent_IDX="+iParent.ToString()+" AND Tag = N'"+Helper.MakeGoodSqlValue(sTag)+"' AND CAST(PresExplain AS NVARCHAR(MAX)) = N'"+Helper.MakeGoodSqlValue(sExplain)+"'";
			PBPrescribeExplain aDM = new PBPrescribeExplain();
			aDM.GetDBbySql(connStr, myQuery, 0, -1);
			return aDM.IDX;
		}
		/// <summary>
		/// For each node from this one, copies the head's parent key and, if fCheckName is set,
		/// replaces IDX with the FindByName result. It then calls PrescribeExplainEdit when IDX is
		/// above 0 and PrescribeExplainAdd otherwise. Each return value is written into IDX, and
		/// the first positive one is returned.
		/// </summary>
		public int EditDB(string connStr, Boolean fChild, Boolean fCheckName)
		{
			SqlConnection myConnection;
			SqlConnection myConnection0;
			SqlCommand myCommand;
			SqlParameter parameterReturnValue;

			int iResult=0;
			int	iResult0=0;
			string	sAction = "";

			PBPrescribeExplain p;
			for(p=this;p!=null;p=p.next)
			{
				p.XParent_IDX = XParent_IDX;

				// The lookup result overwrites IDX, so a node whose Tag and text match no current
				// row under the parent goes to the Add procedure even if it already had a key.
				if( fCheckName )
					p.IDX = FindByName(connStr, p.ExTag, p.ExPresExplain, p.XParent_IDX);

				myConnection = new SqlConnection(connStr);
				myConnection0= new SqlConnection(connStr);
				sAction = "PrescribeExplainAdd";
				if(p.IDX>0)		sAction = "PrescribeExplainEdit";
				// The command runs on myConnection0, which is opened and closed around this node's
				// call.
				myCommand = new SqlCommand(sAction, myConnection0);
				myCommand.CommandType = CommandType.StoredProcedure;

				parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterReturnValue);	
				if( string.IsNullOrEmpty(p.XParent_TBL) )	p.XParent_TBL = "PrescribePrescrip";
				if( string.IsNullOrEmpty(p.XParent_OBJ) )	p.XParent_OBJ = "PBPrescribePrescrip";
				SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				parameterXSource_IDX.Value = p.XSource_IDX;
				myCommand.Parameters.Add(parameterXSource_IDX);
				SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parameterXParent_IDX.Value = p.XParent_IDX;
				myCommand.Parameters.Add(parameterXParent_IDX);
				SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if( p.XParent_TBL == null )
					parameterXParent_TBL.Value = System.DBNull.Value;
				else
					parameterXParent_TBL.Value = p.XParent_TBL;
				myCommand.Parameters.Add(parameterXParent_TBL);
				SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if( p.XParent_OBJ == null )
					parameterXParent_OBJ.Value = System.DBNull.Value;
				else
					parameterXParent_OBJ.Value = p.XParent_OBJ;
				myCommand.Parameters.Add(parameterXParent_OBJ);
				SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if( p.XCreateTime.HasValue == false )
					parameterXCreateTime.Value = DBNull.Value;
				else
					parameterXCreateTime.Value = p.XCreateTime;
				myCommand.Parameters.Add(parameterXCreateTime);
				SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if( p.XTime.HasValue == false )
					parameterXTime.Value = DBNull.Value;
				else
					parameterXTime.Value = p.XTime;
				myCommand.Parameters.Add(parameterXTime);
				SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if( p.XOwner == null )
					parameterXOwner.Value = System.DBNull.Value;
				else
					parameterXOwner.Value = p.XOwner;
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

				SqlParameter parameterTag = new SqlParameter("@Tag", SqlDbType.NVarChar, 64);
				if( p.ExTag == null )
					parameterTag.Value = System.DBNull.Value;
				else
					parameterTag.Value = p.ExTag;
				myCommand.Parameters.Add(parameterTag);
				SqlParameter parameterPresExplain = new SqlParameter("@PresExplain", SqlDbType.NText);
				if( p.ExPresExplain == null )
					parameterPresExplain.Value = System.DBNull.Value;
				else
					parameterPresExplain.Value = p.ExPresExplain;
				myCommand.Parameters.Add(parameterPresExplain);

				// Only the Edit procedure receives @IDX; the Add procedure gets no key.
				if(sAction == "PrescribeExplainEdit")
				{
					SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
					parameterIDX.Value = p.IDX;
					myCommand.Parameters.Add(parameterIDX);
				}

				myConnection0.Open();
				myCommand.ExecuteNonQuery();
				myConnection0.Close();


				iResult = (int) parameterReturnValue.Value;


				if( fChild )
				{

				}

				// Whatever the procedure returns becomes IDX on both the Add and the Edit path.
				if( iResult0 <=0 )	iResult0=iResult;
				p.IDX = iResult;

			}
			// Logs the action chosen for the last node, the head's text and the first positive
			// result.
			Console.WriteLine("PBPrescribeExplain {0} {1}  => {2}",sAction, ExPresExplain, iResult0);
			return iResult0;
		}

		/// <summary>
		/// Calls PrescribeExplainDelete for each node by key. The first node with IDX 0 or less
		/// ends the walk and returns 0. Example: keys 7, 0, 9 delete row 7, return 0 and leave 9.
		/// Otherwise returns 1; IDX values are not cleared after deletion.
		/// </summary>
		public int DeleteDB(string connStr, Boolean fChild)
		{
			PBPrescribeExplain p;
			for(p=this;p!=null;p=p.next)
			{
				if( fChild )
				{

				}
				if( p.IDX <=0 )	return 0;
				SqlConnection myConnection;
				SqlCommand myCommand;
				SqlParameter parameterReturnValue;

				myConnection = new SqlConnection(connStr);
				myCommand = new SqlCommand("PrescribeExplainDelete", myConnection);
				myCommand.CommandType = CommandType.StoredProcedure;

				parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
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
		/// <summary>
		/// Starts from the key as text and appends " : Tag" and " : PresExplain" for non-null
		/// columns of the current row. Example: key 12, Tag "A", text "B" gives "12 : A : B". A
		/// missing or non-current row gives just "12".
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string sText = iID.ToString() ?? "";
			string myQuery = "SELECT Tag,PresExplain FROM PrescribeExplain WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			while(myReader.Read())
			{
				if(!myReader.IsDBNull(0))
					sText += " : "+myReader.GetString(0);
				if(!myReader.IsDBNull(1))
					sText += " : "+myReader.GetString(1);
			}
			myReader.Close();
			myConnection.Close();
			return sText;
		}

		/// <summary>
		/// Loads by key without an XCurrent filter; always returns 1, and leaves this instance
		/// unchanged when no row exists.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM PrescribeExplain WHERE IDX="+iID.ToString();

			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Selects the requested row and then every other row sharing its XParent_IDX, excluding
		/// the row itself, and loads them as one chain.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM PrescribeExplain WHERE IDX="+iID.ToString()
			+ " UNION ALL SELECT * FROM PrescribeExplain WHERE XPARENT_IDX IN " 
			+ " (SELECT XPARENT_IDX FROM PrescribeExplain WHERE IDX="+iID.ToString()+") AND IDX != "+iID.ToString();

			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads the current children of parent iPar as a chain headed by this instance.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * from PrescribeExplain where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Reads columns by position 0 to 13, so the query must return the full row in table order
		/// from IDX through PresExplain. The first row fills this instance and each later row is
		/// appended as a new node through pp. A NULL column leaves the field unchanged, so new
		/// nodes keep their constructor defaults. With no rows, nothing changes.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			PBPrescribeExplain p;
			PBPrescribeExplain pp=null;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int iFirst = 0;
			while(myReader.Read())
			{
				// Reusing this for the first row lets the caller's object become the head.
				// this.next is replaced only when a second row arrives.
				if( iFirst == 0)	p = this;
				else				p = new PBPrescribeExplain();
				iFirst ++;

				// Links the previous node to the current one before its fields are filled.
				if(pp!=null)
					pp.next = p;
				if(!myReader.IsDBNull(0))		p.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1))		p.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2))		p.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3))		p.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4))		p.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5))		p.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6))		p.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7))		p.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8))		p.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9))		p.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10))		p.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11))		p.XStatus = myReader.GetInt32(11);
				if(!myReader.IsDBNull(12))		p.ExTag = myReader.GetString(12);
				if(!myReader.IsDBNull(13))		p.ExPresExplain = myReader.GetString(13);
				pp = p;
			}
			myReader.Close();
			myConnection.Close();


			return 1;
		}
		/// <summary>
		/// The twelve header columns, without Tag and PresExplain, matching the ordinals the header
		/// loaders read.
		/// </summary>
		public string GetDBHeadFields()
		{
		return "PrescribeExplain.IDX,PrescribeExplain.XSource_IDX,PrescribeExplain.XParent_IDX,PrescribeExplain.XParent_TBL,PrescribeExplain.XParent_OBJ,PrescribeExplain.XCreateTime,PrescribeExplain.XTime,PrescribeExplain.XOwner,PrescribeExplain.XReadPrvg,PrescribeExplain.XWritePrvg,PrescribeExplain.XCurrent,PrescribeExplain.XStatus";
		}

		/// <summary>
		/// Loads only the header columns of one row by key, with no XCurrent filter.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT PrescribeExplain.IDX,PrescribeExplain.XSource_IDX,PrescribeExplain.XParent_IDX,PrescribeExplain.XParent_TBL,PrescribeExplain.XParent_OBJ,PrescribeExplain.XCreateTime,PrescribeExplain.XTime,PrescribeExplain.XOwner,PrescribeExplain.XReadPrvg,PrescribeExplain.XWritePrvg,PrescribeExplain.XCurrent,PrescribeExplain.XStatus FROM PrescribeExplain WHERE IDX="+iID.ToString();
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads the header columns of the current children of iPar.
		/// </summary>
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT PrescribeExplain.IDX,PrescribeExplain.XSource_IDX,PrescribeExplain.XParent_IDX,PrescribeExplain.XParent_TBL,PrescribeExplain.XParent_OBJ,PrescribeExplain.XCreateTime,PrescribeExplain.XTime,PrescribeExplain.XOwner,PrescribeExplain.XReadPrvg,PrescribeExplain.XWritePrvg,PrescribeExplain.XCurrent,PrescribeExplain.XStatus from PrescribeExplain where XParent_IDX = "+iPar.ToString() +" AND XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// sFilter is appended directly after FROM, so it must carry its own WHERE. Example: "WHERE
		/// XOwner = N'x'" becomes "... from PrescribeExplain WHERE XOwner = N'x' AND
		/// PrescribeExplain.XCurrent = 1". An empty filter becomes " WHERE
		/// PrescribeExplain.XCurrent = 1".
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT PrescribeExplain.IDX,PrescribeExplain.XSource_IDX,PrescribeExplain.XParent_IDX,PrescribeExplain.XParent_TBL,PrescribeExplain.XParent_OBJ,PrescribeExplain.XCreateTime,PrescribeExplain.XTime,PrescribeExplain.XOwner,PrescribeExplain.XReadPrvg,PrescribeExplain.XWritePrvg,PrescribeExplain.XCurrent,PrescribeExplain.XStatus from PrescribeExplain ";
			if(sFilter != null && sFilter != "")
				myQuery += sFilter+" AND PrescribeExplain.XCurrent = 1";
			else
				myQuery += " WHERE PrescribeExplain.XCurrent = 1";

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// The base query already ends with "WHERE XCurrent = 1 ", so a non-empty sFilter must
		/// start with a connective such as AND. DISTINCT and TOP n (only when nMax is above 0) go
		/// before the column list. Example: true and 5 give "SELECT  DISTINCT TOP 5
		/// PrescribeExplain.IDX,...".
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT ";
			if(IsDistinct)	myQuery += " DISTINCT";
			if(nMax>0)		myQuery += " TOP "+nMax.ToString();
			myQuery += " PrescribeExplain.IDX,PrescribeExplain.XSource_IDX,PrescribeExplain.XParent_IDX,PrescribeExplain.XParent_TBL,PrescribeExplain.XParent_OBJ,PrescribeExplain.XCreateTime,PrescribeExplain.XTime,PrescribeExplain.XOwner,PrescribeExplain.XReadPrvg,PrescribeExplain.XWritePrvg,PrescribeExplain.XCurrent,PrescribeExplain.XStatus from PrescribeExplain WHERE XCurrent = 1 ";
			if(sFilter != null && sFilter != "")
				myQuery += sFilter+" AND PrescribeExplain.XCurrent = 1";
			else
				myQuery += " AND PrescribeExplain.XCurrent = 1";

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Replaces every $HEADFIELDS token in the caller's query with the twelve header columns
		/// and loads the result header-only.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string myQuery = sQuery.Replace("$HEADFIELDS", "PrescribeExplain.IDX,PrescribeExplain.XSource_IDX,PrescribeExplain.XParent_IDX,PrescribeExplain.XParent_TBL,PrescribeExplain.XParent_OBJ,PrescribeExplain.XCreateTime,PrescribeExplain.XTime,PrescribeExplain.XOwner,PrescribeExplain.XReadPrvg,PrescribeExplain.XWritePrvg,PrescribeExplain.XCurrent,PrescribeExplain.XStatus");

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Reads ordinals 0 to 11 only, leaving Tag and PresExplain as they were. XStatus is the
		/// stored value plus RecordStatusEnum.HeaderOnly, and AddDB and EditDB send XStatus as it
		/// stands. Chaining follows the same rules as GetDBbySql.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			PBPrescribeExplain p;
			PBPrescribeExplain pp=null;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int iFirst = 0;
			while(myReader.Read())
			{
				if( iFirst== 0)	p = this;
				else			p = new PBPrescribeExplain();
				iFirst ++;
				if(pp!=null)
					pp.next = p;

				if(!myReader.IsDBNull(0))		p.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1))		p.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2))		p.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3))		p.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4))		p.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5))		p.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6))		p.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7))		p.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8))		p.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9))		p.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10))		p.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11))		p.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
				pp = p;
			}
			myReader.Close();
			myConnection.Close();


			return 1;
		}

		/// <summary>
		/// Same as the header loader above, but also adds each node, including this head, to aList
		/// in row order. aList must be non-null whenever rows come back.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			PBPrescribeExplain p;
			PBPrescribeExplain pp=null;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int iFirst = 0;
			while(myReader.Read())
			{
				if( iFirst== 0)	p = this;
				else			p = new PBPrescribeExplain();
				iFirst ++;
				if(pp!=null)
					pp.next = p;

				if(!myReader.IsDBNull(0))		p.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1))		p.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2))		p.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3))		p.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4))		p.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5))		p.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6))		p.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7))		p.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8))		p.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9))		p.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10))		p.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11))		p.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
				aList.Add(p);
				pp = p;
			}
			myReader.Close();
			myConnection.Close();


			return 1;
		}

		/// <summary>
		/// Full-row loader that, like GetDBbySql, chains the nodes and also adds each one, head
		/// included, to aList in row order.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			PBPrescribeExplain p;
			PBPrescribeExplain pp=null;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int iFirst = 0;
			while(myReader.Read())
			{
				if( iFirst== 0)	p = this;
				else			p = new PBPrescribeExplain();
				iFirst ++;
				if(pp!=null)
					pp.next = p;

				if(!myReader.IsDBNull(0))		p.IDX = myReader.GetInt32(0);
				if(!myReader.IsDBNull(1))		p.XSource_IDX = myReader.GetInt32(1);
				if(!myReader.IsDBNull(2))		p.XParent_IDX = myReader.GetInt32(2);
				if(!myReader.IsDBNull(3))		p.XParent_TBL = myReader.GetString(3);
				if(!myReader.IsDBNull(4))		p.XParent_OBJ = myReader.GetString(4);
				if(!myReader.IsDBNull(5))		p.XCreateTime = myReader.GetDateTime(5);
				if(!myReader.IsDBNull(6))		p.XTime = myReader.GetDateTime(6);
				if(!myReader.IsDBNull(7))		p.XOwner = myReader.GetString(7);
				if(!myReader.IsDBNull(8))		p.XReadPrvg = myReader.GetInt32(8);
				if(!myReader.IsDBNull(9))		p.XWritePrvg = myReader.GetInt32(9);
				if(!myReader.IsDBNull(10))		p.XCurrent = myReader.GetInt32(10);
				if(!myReader.IsDBNull(11))		p.XStatus = myReader.GetInt32(11);
				if(!myReader.IsDBNull(12))		p.ExTag = myReader.GetString(12);
				if(!myReader.IsDBNull(13))		p.ExPresExplain = myReader.GetString(13);
				aList.Add(p);
				pp = p;
			}
			myReader.Close();
			myConnection.Close();


			return 1;
		}

		/// <summary>
		/// Follows next to the tail and returns it, which is this instance when the chain has one
		/// node.
		/// </summary>
		public PBPrescribeExplain GetLast()
		{
			PBPrescribeExplain p;
			for(p=this;p!=null;p=p.next)
			{
				if( p.next==null )	return p;
			}
			return null;
		}
		/// <summary>
		/// Copies every field except IDX from the chain starting at bp: the first source node goes
		/// into this instance and each further one into a new appended node. Copied nodes keep this
		/// instance's IDX for the head and 0 for new ones. Returns 0 for a null bp, else 1.
		/// Example: a three-node source yields this plus two new nodes.
		/// </summary>
		public int XCopy(PBPrescribeExplain  bp)
		{
			int	iCount=0;

			if( bp==null )	return 0;
			PBPrescribeExplain pp = null;

			PBPrescribeExplain p;
			PBPrescribeExplain d;
			p = this;
			d = p;
			for(PBPrescribeExplain	tp=bp;tp!=null;tp=tp.next)
			{
				// The first pass writes into this; later passes create and link a new node.
				if( iCount != 0)
				{
					p = new PBPrescribeExplain();
					pp.next = p;
				}
				iCount ++;

				p.XSource_IDX = tp.XSource_IDX;
				p.XParent_IDX = tp.XParent_IDX;
				p.XParent_TBL = tp.XParent_TBL;
				p.XParent_OBJ = tp.XParent_OBJ;
				p.XCreateTime = tp.XCreateTime;
				p.XTime = tp.XTime;
				p.XOwner = tp.XOwner;
				p.XReadPrvg = tp.XReadPrvg;
				p.XWritePrvg = tp.XWritePrvg;
				p.XCurrent = tp.XCurrent;
				p.XStatus = tp.XStatus;
				p.ExTag = tp.ExTag;
				p.ExPresExplain = tp.ExPresExplain;

				pp = p;
			}
			return 1;
		}

		/// <summary>
		/// Indents each line by nind spaces and adds header lines when iopt is above 0. A node with
		/// IDX 0 or less returns "" before reaching next, so output ends there for the rest of the
		/// chain.
		/// </summary>
		public string ToString( int nind, int iopt)
		{
			string	sString="";
			if(IDX <=0 )	return sString;
			string stab = "";
			for(int i=0;i<nind;i++)	stab +=" ";

			sString +=stab+"*IDX: "+IDX.ToString()+"\r\n";
			if( iopt > 0 )
			{
				sString +=stab+"XSource_IDX: "+XSource_IDX.ToString()+"\r\n";
				sString +=stab+"XParent_IDX: "+XParent_IDX.ToString()+"\r\n";
				sString +=stab+"XParent_TBL: "+XParent_TBL+"\r\n";
				sString +=stab+"XParent_OBJ: "+XParent_OBJ+"\r\n";
				if( XCreateTime != null)
					sString += stab+"XCreateTime: "+XCreateTime.ToString()+"\r\n";
				if( XTime != null)
					sString += stab+"XTime: "+XTime.ToString()+"\r\n";
				if( XOwner!=null)	sString += stab+"XOwner: "+XOwner+"\r\n";
				sString +=stab+"XReadPrvg: "+XReadPrvg.ToString()+"\r\n";
				sString +=stab+"XWritePrvg: "+XWritePrvg.ToString()+"\r\n";
				sString +=stab+"XCurrent: "+XCurrent.ToString()+"\r\n";
				sString +=stab+"XStatus: "+XStatus.ToString()+"\r\n";
			}
			sString +=stab+"Tag: "+ExTag+"\r\n";
			sString +=stab+"PresExplain: "+ExPresExplain+"\r\n";
			// A blank line separates consecutive nodes.
			if(next != null)
			sString += "\r\n"+next.ToString(nind, iopt);
			return sString;
		}
		/// <summary>
		/// Indents with nind &amp;nbsp; entities and links the key through href
		/// "PBPrescribeExplain:&lt;IDX&gt;". Tag and text go through WebUtility.HtmlEncode. As in
		/// ToString, a node with IDX 0 or less ends the output.
		/// </summary>
		public string ToHTML(int nind)
		{
			string	sString="";
			if(IDX <=0 )	return sString;
			string stab = "";
			for(int i=0;i<nind;i++)	stab +="&nbsp;";

			sString +="<P class=\"MsoNormal\"><span>"+stab+"<b>*PrescribeExplain: </b></span><a href=\"PBPrescribeExplain:"+IDX.ToString()+"\">"+IDX.ToString()+"</a></P>";
			sString +="<P class=\"MsoNormal\"><span>"+stab+"&nbsp;&nbsp;<b>Tag: </b>"+System.Net.WebUtility.HtmlEncode(ExTag)+"</span></P>";
			sString +="<P class=\"MsoNormal\"><span>"+stab+"&nbsp;&nbsp;<b>PresExplain: </b>"+System.Net.WebUtility.HtmlEncode(ExPresExplain)+"</span></P>";
			if(next != null)
				sString += next.ToHTML(nind);
			return sString;
		}
		/// <summary>
		/// Writes a "&lt;&lt;IDX@PBPrescribeExplain:IDX&gt;&gt;" marker per node. Example: IDX 42
		/// with nind 2 gives "  *PrescribeExplain:&lt;&lt;42@PBPrescribeExplain:42&gt;&gt;". The
		/// chain stops at the first node with IDX 0 or less.
		/// </summary>
		public string ToTagString(int nind)
		{
			string	sString="";
			if(IDX <=0 )	return sString;
			string stab = "";
			for(int i=0;i<nind;i++)	stab +=" ";

			sString +=stab+"*PrescribeExplain:<<"+IDX.ToString()+"@PBPrescribeExplain:"+IDX.ToString()+">>\r\n";
			sString +=stab+"  Tag: "+ExTag+"\r\n";
			sString +=stab+"  PresExplain: "+ExPresExplain+"\r\n";
			if(next != null)
				sString += next.ToTagString(nind);
			return sString;
		}
	}
}
