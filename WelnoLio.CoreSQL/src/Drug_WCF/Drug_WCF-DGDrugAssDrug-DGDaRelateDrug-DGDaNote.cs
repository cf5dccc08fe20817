/*
 * Converts drug records between the service-side X-prefixed objects and the Com.Torvilio.Drug
 * model objects, and wraps the model's database calls as static service functions for the
 * DaRelateDrug and DaNote records. On the model side a group of records is a singly linked chain
 * through next, while on the service side it is an ObservableCollection, so each *_VM2MList builds
 * a chain and each *_M2VMList walks one. Each database wrapper converts its input, calls one model
 * method with the connection string, converts the result back, and reports any exception through
 * the ServiceError out parameter instead of throwing. The composite DGDrugAssDrug converters also
 * convert its four child chains, each through its own list converter.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Collections.ObjectModel;
namespace Com.Torvilio.Drug_WCF
{
	//命名空间:
	//Com.Torvilio.Drug_WCF
	//*******************************
 	// WCF 接口服务器的 接口函数
	//*******************************
	
	public partial class Drug_WCF	    //WCF 接口服务器函数 类名
	{
//*********************复合型对象的TransformView操作 >>  MBO>>VMO  *****************//
		static public Com.Torvilio.Drug.DGDrugAssDrug DGDrugAssDrug_VM2M(XDGDrugAssDrug s)
		{
			// Copies a service-side composite drug record into a new model object, child lists
			// included. The header fields are copied after the defaulting step below, so any
			// defaults set there reach the new object.
			Com.Torvilio.Drug.DGDrugAssDrug jret=new Com.Torvilio.Drug.DGDrugAssDrug();
			jret.IDX=s.IDX;
			jret.XSource_IDX=s.XSource_IDX;
			jret.XParent_IDX=s.XParent_IDX;
			jret.XParent_TBL=s.XParent_TBL;
			jret.XParent_OBJ=s.XParent_OBJ;
			// A null XCreateTime marks a record that has never been stamped. In that case the
			// block writes the current time and fixed default privilege, current and status values
			// back onto the input s itself, so the caller's object is changed as well, and the
			// copies below carry those defaults into jret. A record with any XCreateTime keeps all
			// six values as given.
			if (s.XCreateTime == null )
			{
				s.XCreateTime = System.DateTime.Now;
				s.XTime = System.DateTime.Now;
				s.XReadPrvg = 2;
				s.XWritePrvg = 6;
				s.XCurrent = 1;
				s.XStatus = 2; 
			}
				jret.XCreateTime =s.XCreateTime;
				jret.XTime =s.XTime;
				jret.XOwner =s.XOwner;
				jret.XReadPrvg =s.XReadPrvg;
				jret.XWritePrvg =s.XWritePrvg;
				jret.XCurrent =s.XCurrent;
				jret.XStatus =s.XStatus;
			// Each text field that is null on the input becomes an empty string on the output, so
			// the model object never holds null in these ten fields. A non-null value, including
			// an empty one, is copied as is.
			if(s.DaName != null) jret.DaName=s.DaName; else jret.DaName="";

			if(s.DaOrigin != null) jret.DaOrigin=s.DaOrigin; else jret.DaOrigin="";

			if(s.DaChar != null) jret.DaChar=s.DaChar; else jret.DaChar="";

			if(s.DaOrgan != null) jret.DaOrgan=s.DaOrgan; else jret.DaOrgan="";

			if(s.DaWork != null) jret.DaWork=s.DaWork; else jret.DaWork="";

			if(s.DaApply != null) jret.DaApply=s.DaApply; else jret.DaApply="";

			if(s.DaUsage != null) jret.DaUsage=s.DaUsage; else jret.DaUsage="";

			if(s.DaPronounce != null) jret.DaPronounce=s.DaPronounce; else jret.DaPronounce="";

			if(s.DaPictureFile != null) jret.DaPictureFile=s.DaPictureFile; else jret.DaPictureFile="";

			if(s.DaVideoFile != null) jret.DaVideoFile=s.DaVideoFile; else jret.DaVideoFile="";

			// Child collections are turned into linked chains. A null or empty collection becomes
			// a null chain head, not an empty node.
			jret.aDaRelateDrug=DaRelateDrug_VM2MList(s.aDaRelateDrug);
			jret.aDaNote=DaNote_VM2MList(s.aDaNote);
			jret.aDaUseNote=DaUseNote_VM2MList(s.aDaUseNote);
			jret.aDaAlias=DaAlias_VM2MList(s.aDaAlias);

			return jret;
		}

		/// <summary>
		/// Reverse of DGDrugAssDrug_VM2M for one model object. Header fields are copied with no
		/// defaulting, so a null XCreateTime stays null here, while null text fields still become
		/// empty strings.
		/// </summary>
		static public XDGDrugAssDrug DGDrugAssDrug_M2VM(Com.Torvilio.Drug.DGDrugAssDrug s)
		{
			XDGDrugAssDrug jret=new XDGDrugAssDrug();
			jret.IDX=s.IDX;
			jret.XSource_IDX=s.XSource_IDX;
			jret.XParent_IDX=s.XParent_IDX;
			jret.XParent_TBL=s.XParent_TBL;
			jret.XParent_OBJ=s.XParent_OBJ;
			jret.XCreateTime=s.XCreateTime;
			jret.XTime=s.XTime;
			jret.XOwner=s.XOwner;
			jret.XReadPrvg=s.XReadPrvg;
			jret.XWritePrvg=s.XWritePrvg;
			jret.XCurrent=s.XCurrent;
			jret.XStatus=s.XStatus;
			if(s.DaName != null) jret.DaName=s.DaName; else jret.DaName="";

			if(s.DaOrigin != null) jret.DaOrigin=s.DaOrigin; else jret.DaOrigin="";

			if(s.DaChar != null) jret.DaChar=s.DaChar; else jret.DaChar="";

			if(s.DaOrgan != null) jret.DaOrgan=s.DaOrgan; else jret.DaOrgan="";

			if(s.DaWork != null) jret.DaWork=s.DaWork; else jret.DaWork="";

			if(s.DaApply != null) jret.DaApply=s.DaApply; else jret.DaApply="";

			if(s.DaUsage != null) jret.DaUsage=s.DaUsage; else jret.DaUsage="";

			if(s.DaPronounce != null) jret.DaPronounce=s.DaPronounce; else jret.DaPronounce="";

			if(s.DaPictureFile != null) jret.DaPictureFile=s.DaPictureFile; else jret.DaPictureFile="";

			if(s.DaVideoFile != null) jret.DaVideoFile=s.DaVideoFile; else jret.DaVideoFile="";

			// Each child chain is walked by its list converter. A null chain yields a null
			// collection, and a chain whose first node has an IDX of 0 or less yields an empty
			// one.
			jret.aDaRelateDrug=DGDaRelateDrug_M2VMList(s.aDaRelateDrug);
			jret.aDaNote=DGDaNote_M2VMList(s.aDaNote);
			jret.aDaUseNote=DGDaUseNote_M2VMList(s.aDaUseNote);
			jret.aDaAlias=DGDaAlias_M2VMList(s.aDaAlias);

			return jret;
		}

		/// <summary>
		/// Walks a linked chain of composite model records starting at s and returns one view
		/// object per node, converting each node's child chains as well.
		/// </summary>
		static public System.Collections.ObjectModel.ObservableCollection<XDGDrugAssDrug> DGDrugAssDrug_M2VMList(Com.Torvilio.Drug.DGDrugAssDrug s)
		{
			// A null head gives null rather than an empty collection, so callers must handle both
			// results.
			if(s==null) return null;
			System.Collections.ObjectModel.ObservableCollection<XDGDrugAssDrug> jret=new System.Collections.ObjectModel.ObservableCollection<XDGDrugAssDrug>();
			// The walk stops at the end of the chain or at the first node whose IDX is not
			// positive, and every node after it is dropped even if valid. For a chain with IDX 5,
			// 7, 0, 9 the result holds only records 5 and 7, and a head left at IDX 0 gives an
			// empty collection.
			for (;s!=null && s.IDX>0;s=s.next)
			{
				XDGDrugAssDrug sa=new XDGDrugAssDrug();
				sa.IDX=s.IDX;
				sa.XSource_IDX=s.XSource_IDX;
				sa.XParent_IDX=s.XParent_IDX;
				sa.XParent_TBL=s.XParent_TBL;
				sa.XParent_OBJ=s.XParent_OBJ;
				sa.XCreateTime=s.XCreateTime;
				sa.XTime=s.XTime;
				sa.XOwner=s.XOwner;
				sa.XReadPrvg=s.XReadPrvg;
				sa.XWritePrvg=s.XWritePrvg;
				sa.XCurrent=s.XCurrent;
				sa.XStatus=s.XStatus;
				if(s.DaName != null) sa.DaName=s.DaName; else sa.DaName="";

				if(s.DaOrigin != null) sa.DaOrigin=s.DaOrigin; else sa.DaOrigin="";

				if(s.DaChar != null) sa.DaChar=s.DaChar; else sa.DaChar="";

				if(s.DaOrgan != null) sa.DaOrgan=s.DaOrgan; else sa.DaOrgan="";

				if(s.DaWork != null) sa.DaWork=s.DaWork; else sa.DaWork="";

				if(s.DaApply != null) sa.DaApply=s.DaApply; else sa.DaApply="";

				if(s.DaUsage != null) sa.DaUsage=s.DaUsage; else sa.DaUsage="";

				if(s.DaPronounce != null) sa.DaPronounce=s.DaPronounce; else sa.DaPronounce="";

				if(s.DaPictureFile != null) sa.DaPictureFile=s.DaPictureFile; else sa.DaPictureFile="";

				if(s.DaVideoFile != null) sa.DaVideoFile=s.DaVideoFile; else sa.DaVideoFile="";

				sa.aDaRelateDrug=DGDaRelateDrug_M2VMList(s.aDaRelateDrug);
				sa.aDaNote=DGDaNote_M2VMList(s.aDaNote);
				sa.aDaUseNote=DGDaUseNote_M2VMList(s.aDaUseNote);
				sa.aDaAlias=DGDaAlias_M2VMList(s.aDaAlias);

				jret.Add(sa);

			}//end for
			
			return jret;
		}

		/// <summary>
		/// Builds a model linked chain from a view collection, keeping the collection order, and
		/// returns its head.
		/// </summary>
		static public Com.Torvilio.Drug.DGDrugAssDrug DrugAssDrug_VM2MList(System.Collections.ObjectModel.ObservableCollection<XDGDrugAssDrug> aList)
		{
			// Null or empty input returns null, so the empty case never produces a placeholder
			// node.
			if(aList==null||aList.Count<=0) return null;
			Com.Torvilio.Drug.DGDrugAssDrug jret=null;
			Com.Torvilio.Drug.DGDrugAssDrug next=null;
		 
			foreach (XDGDrugAssDrug s in aList)
			{
				// next tracks the tail of the chain built so far. On the first item it is null and
				// the new node becomes the head jret; after that the tail's next link is pointed
				// at the new node. With items A, B, C this gives jret = A, A.next = B and B.next =
				// C; C.next is not set here.
				Com.Torvilio.Drug.DGDrugAssDrug tnext=DGDrugAssDrug_VM2M(s);
				if(next==null) jret=tnext;
				else next.next=tnext;
				next=tnext;
			}//end foreach
			
			return jret;
		}
//*****************复合型 接口MBO>>VMO&VMO>>MBO  定义结束 值处理类型通用


//*********************XDGDaRelateDrugs.cs  操作 >>  Create,Edit, Delete，XDGDaRelateDrug_GetDB,XDGDaRelateDrugList_GetDB
		static public XDGDaRelateDrug XDGDaRelateDrug_AddDB(string connectStr,XDGDaRelateDrug s,bool fChild,bool fCheckName,out string ServiceError)
		{ 
			try 	
			{
				// ServiceError is an out parameter, so it must be assigned on every path. Null
				// means the call succeeded.
				ServiceError=null;
				Com.Torvilio.Drug.DGDaRelateDrug t=DGDaRelateDrug_VM2M(s);
				// fChild and fCheckName are passed to the model's AddDB unchanged. The model
				// object t is then converted back, so the caller gets the state t has after AddDB
				// rather than its own input.
				t.AddDB(connectStr,fChild,fCheckName);
				return DGDaRelateDrug_M2VM(t);
			}
			catch(System.Exception e)
			{
			    // On any exception the message is returned in ServiceError, written to the
			    // console, and null is returned. A null result together with a non-null
			    // ServiceError signals failure.
			    ServiceError=e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}

		static public XDGDaRelateDrug XDGDaRelateDrug_EditDB(string connectStr,XDGDaRelateDrug s,bool fChild,bool fCheckName,out string ServiceError)
		{ 
			try 	
			{
				ServiceError=null;
				Com.Torvilio.Drug.DGDaRelateDrug t=DGDaRelateDrug_VM2M(s);
				// Same pattern as the add wrapper, but calls the model's EditDB. The conversion
				// above may already have stamped defaults onto s if its XCreateTime was null.
				t.EditDB(connectStr,fChild,fCheckName);
				return DGDaRelateDrug_M2VM(t);
			}
			catch(System.Exception e)
			{
			    ServiceError=e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
		
		static public int XDGDaRelateDrug_DeleteDB(string connectStr,XDGDaRelateDrug s, bool fChild,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
				Com.Torvilio.Drug.DGDaRelateDrug t=DGDaRelateDrug_VM2M(s);
				// The model's DeleteDB result is returned unchanged. An exception also returns 0,
				// so callers must check ServiceError to tell a failure from a zero result.
				return t.DeleteDB(connectStr,fChild);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return 0;
			}
		}

		static public XDGDaRelateDrug XDGDaRelateDrug_GetDB(string connectStr,int iID,int cLevel,int maxLevel,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
				// A blank model object is filled in place by GetDB for the row iID; cLevel and
				// maxLevel are passed straight through.
				Com.Torvilio.Drug.DGDaRelateDrug t=new Com.Torvilio.Drug.DGDaRelateDrug();
				t.GetDB(connectStr,iID,cLevel,maxLevel);
				// Only the single object t is converted; any chain hanging from its next link is
				// not followed.
				return DGDaRelateDrug_M2VM(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}

		static public ObservableCollection<XDGDaRelateDrug> XDGDaRelateDrug_GetDBx(string connectStr,int IDX,int cLevel,int maxLevel,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
  				Com.Torvilio.Drug.DGDaRelateDrug t=new Com.Torvilio.Drug.DGDaRelateDrug();
				// GetDBx loads into t, and t is then read as a chain. Whatever GetDBx links
				// through next comes back as a collection, cut at the first node with IDX 0 or
				// less.
				t.GetDBx(connectStr,IDX,cLevel,maxLevel);
				return DGDaRelateDrug_M2VMList(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
		
		static public ObservableCollection<XDGDaRelateDrug> XDGDaRelateDrug_GetDBbyPar(string connectStr,int iPar,int cLevel,int maxLevel,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
   				Com.Torvilio.Drug.DGDaRelateDrug t=new Com.Torvilio.Drug.DGDaRelateDrug();
				// Loads the records for the parent key iPar and returns the chain headed by t as a
				// collection.
				t.GetDBbyPar(connectStr,iPar,cLevel,maxLevel);
				return DGDaRelateDrug_M2VMList(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}

		static public ObservableCollection<XDGDaRelateDrug> XDGDaRelateDrug_ListDB(string connectStr,string XOwner,int iSource,int iParent,int iCurrent,int iStatus,int cLevel,int maxLevel,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
  				Com.Torvilio.Drug.DGDaRelateDrug t=new Com.Torvilio.Drug.DGDaRelateDrug();
		      	// The WHERE clause is built from optional filters, each ending in AND. The
		      	// XCurrent test always closes it, so the statement never ends with a dangling AND.
		      	string sQuery="SELECT * from DaRelateDrug WHERE ";
		      	// A null or empty XOwner skips the owner filter. Otherwise single quotes are
		      	// doubled, so ab'c becomes ab''c, and the value is matched with LIKE, so any LIKE
		      	// wildcards in it keep their meaning.
		      	if(XOwner!=null&&XOwner!="") sQuery+=" XOwner like '"+XOwner.Replace("'","''")+"' AND ";
				// A negative iSource, iParent or iStatus turns that filter off. iCurrent has no
				// such switch and is always compared, even when negative. For XOwner null, iSource
				// -1, iParent 12, iStatus -1 and iCurrent 1, the query ends in WHERE  XParent_IDX
				// = 12 AND  XCurrent = 1.
				if(iSource>=0) sQuery +=" XSource_IDX = "+iSource+" AND ";
				if(iParent>=0) sQuery +=" XParent_IDX = "+iParent+" AND ";
			    if(iStatus>=0) sQuery +=" XStatus = "+iStatus+" AND ";
				sQuery+=" XCurrent = "+iCurrent;
				t.GetDBbySql(connectStr,sQuery,cLevel,maxLevel);
				return DGDaRelateDrug_M2VMList(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
		
		/// <summary>
		/// myQuery is handed to the model's GetDBbySql exactly as given.
		/// </summary>
		static public ObservableCollection<XDGDaRelateDrug> XDGDaRelateDrug_GetDBbySql(string connectStr,string myQuery,int cLevel,int maxLevel,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
  				Com.Torvilio.Drug.DGDaRelateDrug t=new Com.Torvilio.Drug.DGDaRelateDrug();
				t.GetDBbySql(connectStr,myQuery,cLevel,maxLevel);
				return DGDaRelateDrug_M2VMList(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}

		static public XDGDaRelateDrug XDGDaRelateDrug_GetDBHead(string connectStr,int iID,int cLevel,int maxLevel,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
				Com.Torvilio.Drug.DGDaRelateDrug t=new Com.Torvilio.Drug.DGDaRelateDrug();
				// The model's GetDBHead fills t, and the conversion uses the same converter as
				// GetDB, so null text fields come back as empty strings.
				t.GetDBHead(connectStr,iID,cLevel,maxLevel);
				return DGDaRelateDrug_M2VM(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
		/// <summary>
		/// Loads header records for the parent key iPar and converts the resulting chain, stopping
		/// at the first node with IDX 0 or less.
		/// </summary>
		static public ObservableCollection<XDGDaRelateDrug> XDGDaRelateDrug_GetDBHeadbyPar(string connectStr,int iPar,int cLevel,int maxLevel,out string ServiceError)
		{
			try
			{
				ServiceError = null;
   				Com.Torvilio.Drug.DGDaRelateDrug t=new Com.Torvilio.Drug.DGDaRelateDrug();
				t.GetDBHeadbyPar(connectStr,iPar,cLevel,maxLevel);
				return DGDaRelateDrug_M2VMList(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
        /// <summary>
        /// Returns a fixed list of header column names, the same columns the head listing query
        /// below selects. ServiceError is set to null before the return.
        /// </summary>
        static public string XDGDaRelateDrug_GetDBHeadFields(out string ServiceError)
		{
			try
			{
			    ServiceError=null;
				return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
			}
			catch(System.Exception e)
			{
			    ServiceError=e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
		
		static public ObservableCollection<XDGDaRelateDrug> XDGDaRelateDrug_ListDBHead(string connectStr,string XOwner,int iSource,int iParent,int iCurrent,int iStatus,int cLevel,int maxLevel,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
  				Com.Torvilio.Drug.DGDaRelateDrug t=new Com.Torvilio.Drug.DGDaRelateDrug();
		        // Uses the same filter rules as XDGDaRelateDrug_ListDB, but selects only the
		        // header columns and sends the query to GetDBHeadbySql.
		        string sQuery="SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DaRelateDrug WHERE ";
		        if(XOwner!=null&&XOwner!="") sQuery+=" XOwner like '"+XOwner.Replace("'","''")+"' AND ";
				if(iSource>=0) sQuery +=" XSource_IDX = "+iSource+" AND ";
				if(iParent>=0) sQuery +=" XParent_IDX = "+iParent+" AND ";
			    if(iStatus>=0) sQuery +=" XStatus = "+iStatus+" AND ";
				sQuery+=" XCurrent = "+iCurrent;
				t.GetDBHeadbySql(connectStr,sQuery,cLevel,maxLevel);
				return DGDaRelateDrug_M2VMList(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
		static public ObservableCollection<XDGDaRelateDrug> XDGDaRelateDrug_GetDBHeadbyFilter(string connectStr,string sFilter,int cLevel,int maxLevel,out string ServiceError)
		{
			try
			{
				ServiceError = null;
   				Com.Torvilio.Drug.DGDaRelateDrug t=new Com.Torvilio.Drug.DGDaRelateDrug();
				// sFilter is passed to the model's GetDBHeadbyFilter as given; how it is applied
				// is up to that method.
				t.GetDBHeadbyFilter(connectStr,sFilter,cLevel,maxLevel);
				return DGDaRelateDrug_M2VMList(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
		static public ObservableCollection<XDGDaRelateDrug> XDGDaRelateDrug_GetDBHeadbyFilterX(string connectStr,string sFilter,bool IsDistinct,int nMax,int cLevel,int maxLevel,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
   				Com.Torvilio.Drug.DGDaRelateDrug t=new Com.Torvilio.Drug.DGDaRelateDrug();
				// IsDistinct and nMax are passed to GetDBHeadbyFilterX unchanged, together with
				// the filter.
				t.GetDBHeadbyFilterX(connectStr,sFilter,IsDistinct,nMax,cLevel,maxLevel);
				return DGDaRelateDrug_M2VMList(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
		static public ObservableCollection<XDGDaRelateDrug> XDGDaRelateDrug_GetDBHeadbySqlX(string connectStr,string sQuery,int cLevel,int maxLevel,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
   				Com.Torvilio.Drug.DGDaRelateDrug t=new Com.Torvilio.Drug.DGDaRelateDrug();
				// sQuery goes to the model's GetDBHeadbySqlX, and the chain left in t is converted
				// to a collection.
				t.GetDBHeadbySqlX(connectStr,sQuery,cLevel,maxLevel);
				return DGDaRelateDrug_M2VMList(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}

		static public ObservableCollection<XDGDaRelateDrug> XDGDaRelateDrug_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			try 
			{
				 ServiceError = null;
  				Com.Torvilio.Drug.DGDaRelateDrug t=new Com.Torvilio.Drug.DGDaRelateDrug();
				// Calls GetDBHeadbySql rather than the X variant; both results go through the same
				// chain converter.
				t.GetDBHeadbySql(connectStr,myQuery,cLevel,maxLevel);
				return DGDaRelateDrug_M2VMList(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
//*****************  定义   XDGDaRelateDrugs.cs  操作  Create,Edit, Delete， Get>>Update>>Insert>>Delete_DGDrugDefs_CRUD 函数完成之日

 		static public Com.Torvilio.Drug.DGDaRelateDrug DGDaRelateDrug_VM2M(XDGDaRelateDrug s)
		{
			// Works like DGDrugAssDrug_VM2M but for a relation record. The same defaulting of a
			// null XCreateTime is written back onto s, and the two text fields are the only
			// payload, with no child lists.
			Com.Torvilio.Drug.DGDaRelateDrug jret=new Com.Torvilio.Drug.DGDaRelateDrug();
			jret.IDX=s.IDX;
			jret.XSource_IDX=s.XSource_IDX;
			jret.XParent_IDX=s.XParent_IDX;
			jret.XParent_TBL=s.XParent_TBL;
			jret.XParent_OBJ=s.XParent_OBJ;
			// Defaults apply only when XCreateTime is null. A record with a set XCreateTime but a
			// null XTime keeps XTime null.
			if (s.XCreateTime == null )
			{
				s.XCreateTime = System.DateTime.Now;
				s.XTime = System.DateTime.Now;
				s.XReadPrvg = 2;
				s.XWritePrvg = 6;
				s.XCurrent = 1;
				s.XStatus = 2; 
			}
				jret.XCreateTime =s.XCreateTime;
				jret.XTime =s.XTime;
				jret.XOwner =s.XOwner;
				jret.XReadPrvg =s.XReadPrvg;
				jret.XWritePrvg =s.XWritePrvg;
				jret.XCurrent =s.XCurrent;
				jret.XStatus =s.XStatus;
			if(s.DaRelateDrug_From != null) jret.DaRelateDrug_From=s.DaRelateDrug_From; else jret.DaRelateDrug_From="";

			if(s.DaRelateDrug_Value != null) jret.DaRelateDrug_Value=s.DaRelateDrug_Value; else jret.DaRelateDrug_Value="";


			return jret;
		}

		/// <summary>
		/// Converts one model relation record. The next link is not followed and no defaults are
		/// applied; null text fields become empty strings.
		/// </summary>
		static public XDGDaRelateDrug DGDaRelateDrug_M2VM(Com.Torvilio.Drug.DGDaRelateDrug s)
		{
			XDGDaRelateDrug jret=new XDGDaRelateDrug();
			jret.IDX=s.IDX;
			jret.XSource_IDX=s.XSource_IDX;
			jret.XParent_IDX=s.XParent_IDX;
			jret.XParent_TBL=s.XParent_TBL;
			jret.XParent_OBJ=s.XParent_OBJ;
			jret.XCreateTime=s.XCreateTime;
			jret.XTime=s.XTime;
			jret.XOwner=s.XOwner;
			jret.XReadPrvg=s.XReadPrvg;
			jret.XWritePrvg=s.XWritePrvg;
			jret.XCurrent=s.XCurrent;
			jret.XStatus=s.XStatus;
			if(s.DaRelateDrug_From != null) jret.DaRelateDrug_From=s.DaRelateDrug_From; else jret.DaRelateDrug_From="";

			if(s.DaRelateDrug_Value != null) jret.DaRelateDrug_Value=s.DaRelateDrug_Value; else jret.DaRelateDrug_Value="";


			return jret;
		}

		/// <summary>
		/// Walks the chain the same way as DGDrugAssDrug_M2VMList. It stops at the chain end or the
		/// first node with IDX 0 or less, and returns null only for a null head.
		/// </summary>
		static public ObservableCollection<XDGDaRelateDrug> DGDaRelateDrug_M2VMList(Com.Torvilio.Drug.DGDaRelateDrug s)
		{
			if(s==null) return null;
			ObservableCollection<XDGDaRelateDrug> jret=new ObservableCollection<XDGDaRelateDrug>();
			for (;s!=null && s.IDX>0;s=s.next)
			{
				XDGDaRelateDrug sa=new XDGDaRelateDrug();
				sa.IDX=s.IDX;
				sa.XSource_IDX=s.XSource_IDX;
				sa.XParent_IDX=s.XParent_IDX;
				sa.XParent_TBL=s.XParent_TBL;
				sa.XParent_OBJ=s.XParent_OBJ;
				sa.XCreateTime=s.XCreateTime;
				sa.XTime=s.XTime;
				sa.XOwner=s.XOwner;
				sa.XReadPrvg=s.XReadPrvg;
				sa.XWritePrvg=s.XWritePrvg;
				sa.XCurrent=s.XCurrent;
				sa.XStatus=s.XStatus;
				if(s.DaRelateDrug_From != null) sa.DaRelateDrug_From=s.DaRelateDrug_From; else sa.DaRelateDrug_From="";

				if(s.DaRelateDrug_Value != null) sa.DaRelateDrug_Value=s.DaRelateDrug_Value; else sa.DaRelateDrug_Value="";


				jret.Add(sa);

			}//end for
			
			return jret;
		}

		/// <summary>
		/// DGDrugAssDrug_VM2M uses this for its aDaRelateDrug child list. It builds the chain head
		/// first in collection order and returns null for a null or empty collection.
		/// </summary>
		static public Com.Torvilio.Drug.DGDaRelateDrug DaRelateDrug_VM2MList(ObservableCollection<XDGDaRelateDrug> aList)
		{
			if(aList==null||aList.Count<=0) return null;
			Com.Torvilio.Drug.DGDaRelateDrug jret=null;
			Com.Torvilio.Drug.DGDaRelateDrug next=null;
		 
			foreach (XDGDaRelateDrug s in aList)
			{
				Com.Torvilio.Drug.DGDaRelateDrug tnext=DGDaRelateDrug_VM2M(s);
				if(next==null) jret=tnext;
				else next.next=tnext;
				next=tnext;
			}//end foreach
			
			return jret;
		}
//*********************MBO>>VMO&VMO>>MBO  定义结束 值处理类型通用

//*********************XDGDaNote.cs  操作 >>  Create,Edit, Delete，XDGDaNote_GetDB,XDGDaNoteList_GetDB
		static public XDGDaNote XDGDaNote_AddDB(string connectStr,XDGDaNote s,bool fChild,bool fCheckName,out string ServiceError)
		{ 
			// Same add pattern as the relation wrapper, converting to and from the note model with
			// DGDaNote_VM2M and DGDaNote_M2VM.
			try 	
			{
				ServiceError=null;
				Com.Torvilio.Drug.DGDaNote t=DGDaNote_VM2M(s);
				t.AddDB(connectStr,fChild,fCheckName);
				return DGDaNote_M2VM(t);
			}
			catch(System.Exception e)
			{
			    ServiceError=e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}

		static public XDGDaNote XDGDaNote_EditDB(string connectStr,XDGDaNote s,bool fChild,bool fCheckName,out string ServiceError)
		{ 
			try 	
			{
				ServiceError=null;
				Com.Torvilio.Drug.DGDaNote t=DGDaNote_VM2M(s);
				// Edits through the note model's EditDB and returns the converted model state; any
				// exception returns null with the message in ServiceError.
				t.EditDB(connectStr,fChild,fCheckName);
				return DGDaNote_M2VM(t);
			}
			catch(System.Exception e)
			{
			    ServiceError=e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
		
		static public int XDGDaNote_DeleteDB(string connectStr,XDGDaNote s, bool fChild,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
				Com.Torvilio.Drug.DGDaNote t=DGDaNote_VM2M(s);
				// Returns DeleteDB's result as is. An exception also returns 0, so ServiceError is
				// what tells the two apart.
				return t.DeleteDB(connectStr,fChild);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return 0;
			}
		}

		static public XDGDaNote XDGDaNote_GetDB(string connectStr,int iID,int cLevel,int maxLevel,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
				Com.Torvilio.Drug.DGDaNote t=new Com.Torvilio.Drug.DGDaNote();
				// Fills a blank note model from row iID, then converts only that object.
				t.GetDB(connectStr,iID,cLevel,maxLevel);
				return DGDaNote_M2VM(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}

		static public ObservableCollection<XDGDaNote> XDGDaNote_GetDBx(string connectStr,int IDX,int cLevel,int maxLevel,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
  				Com.Torvilio.Drug.DGDaNote t=new Com.Torvilio.Drug.DGDaNote();
				// DGDaNote_M2VMList converts the chain from GetDBx, stopping at the first node
				// with IDX 0 or less.
				t.GetDBx(connectStr,IDX,cLevel,maxLevel);
				return DGDaNote_M2VMList(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
		
		static public ObservableCollection<XDGDaNote> XDGDaNote_GetDBbyPar(string connectStr,int iPar,int cLevel,int maxLevel,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
   				Com.Torvilio.Drug.DGDaNote t=new Com.Torvilio.Drug.DGDaNote();
				// Loads the notes for the parent key iPar; a null or empty result comes back as
				// null or as an empty collection, depending on what t holds.
				t.GetDBbyPar(connectStr,iPar,cLevel,maxLevel);
				return DGDaNote_M2VMList(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}

		static public ObservableCollection<XDGDaNote> XDGDaNote_ListDB(string connectStr,string XOwner,int iSource,int iParent,int iCurrent,int iStatus,int cLevel,int maxLevel,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
  				Com.Torvilio.Drug.DGDaNote t=new Com.Torvilio.Drug.DGDaNote();
		      	// Builds the note query by the same rules as the relation list: optional owner,
		      	// source, parent and status filters, each skipped when empty or negative, then the
		      	// XCurrent test, which always closes the clause.
		      	string sQuery="SELECT * from DaNote WHERE ";
		      	if(XOwner!=null&&XOwner!="") sQuery+=" XOwner like '"+XOwner.Replace("'","''")+"' AND ";
				if(iSource>=0) sQuery +=" XSource_IDX = "+iSource+" AND ";
				if(iParent>=0) sQuery +=" XParent_IDX = "+iParent+" AND ";
			    if(iStatus>=0) sQuery +=" XStatus = "+iStatus+" AND ";
				sQuery+=" XCurrent = "+iCurrent;
				t.GetDBbySql(connectStr,sQuery,cLevel,maxLevel);
				return DGDaNote_M2VMList(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
		
		static public ObservableCollection<XDGDaNote> XDGDaNote_GetDBbySql(string connectStr,string myQuery,int cLevel,int maxLevel,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
  				Com.Torvilio.Drug.DGDaNote t=new Com.Torvilio.Drug.DGDaNote();
				// The query text is passed through unchanged, and the resulting chain is
				// converted.
				t.GetDBbySql(connectStr,myQuery,cLevel,maxLevel);
				return DGDaNote_M2VMList(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}

		static public XDGDaNote XDGDaNote_GetDBHead(string connectStr,int iID,int cLevel,int maxLevel,out string ServiceError)
		{
			try 
			{
				ServiceError = null;
				Com.Torvilio.Drug.DGDaNote t=new Com.Torvilio.Drug.DGDaNote();
				// Loads the header of note iID into t and converts that single object.
				t.GetDBHead(connectStr,iID,cLevel,maxLevel);
				return DGDaNote_M2VM(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
		static public ObservableCollection<XDGDaNote> XDGDaNote_GetDBHeadbyPar(string connectStr,int iPar,int cLevel,int maxLevel,out string ServiceError)
		{
			try
			{
				ServiceError = null;
   				Com.Torvilio.Drug.DGDaNote t=new Com.Torvilio.Drug.DGDaNote();
				// Loads note headers for the parent key iPar and returns the converted chain.
				t.GetDBHeadbyPar(connectStr,iPar,cLevel,maxLevel);
				return DGDaNote_M2VMList(t);
			} 
			catch(System.Exception e)
			{
				ServiceError = e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
        static public string XDGDaNote_GetDBHeadFields(out string ServiceError)
		{
			try
			{
			    ServiceError=null;
				// Returns the same fixed header column list as the relation variant.
				return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
			}
			catch(System.Exception e)
			{
			    ServiceError=e.Message;
				System.Console.WriteLine("ERROR: " + e.Message);
			    return null;
			}
		}
	}
}
