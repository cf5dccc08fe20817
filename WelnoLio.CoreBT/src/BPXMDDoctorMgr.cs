// BPXMDDoctorMgr.cs

using System;
using System.IO;
using Microsoft.Win32;
using System.Collections.ObjectModel;
using Com.Torvilio.XSupport_WCF; //XHead_WCF,XHead
using Newtonsoft.Json;
using WelnoLio.CoreBT;


using System.Collections.ObjectModel;
using System.Collections.Generic;


using Com.Torvilio.XSupport_WCF;
using Com.Torvilio.Patient_WCF;
using Com.Torvilio.Pair_WCF;
using WelnoLio.CoreBT;
using WelnoLio.CoreBT.XLog;
using Com.Torvilio.Patient_WCF;
using Com.Torvilio.Pair_WCF;
using Com.Torvilio.XSupport_WCF;

namespace WelnoLio.CoreBT
{
  /// <summary>
  /// Manages a static list of XMDDoctor objects and its copy in a keyed store, where each doctor is
  /// stored under sPrefix followed by IDX. Reads come from LoadAll or GetDB, lookups by IDX or name
  /// search only the list, and Save first calls Update, which calls GetNextID to draw a number from
  /// BPAppMgr.idxCount.nMDDoctor and persist the counter, then writes the object. SaveAll and the
  /// JSON methods act on the whole list.
  /// </summary>
  public class BPXMDDoctorMgr
  {
    // All XMDDoctor
    public static string sPrefix = IDXCount.aObjPrefixList[ "MDDoctor" ];

    /// <summary>
    /// Single shared cache; each lookup, update and export reads whichever collection this field
    /// holds at the time.
    /// </summary>
    public static ObservableCollection<XMDDoctor> aXMDDoctorList = new ObservableCollection<XMDDoctor>();

    public static ObservableCollection<XMDDoctor> LoadAll( bool fClear )
    {
      // Without fClear, reloading appends stored doctors behind the existing entries.
      if( fClear && aXMDDoctorList != null )
        aXMDDoctorList.Clear();

      if( aXMDDoctorList == null )
        aXMDDoctorList = new ObservableCollection<XMDDoctor>();

      // read from db
      List<Object> Items = BPTreeBase.GetObjects( BPAppMgr.bpt, sPrefix, typeof( XMDDoctor ) );

      if( Items != null )
      {
        foreach( Object ll in Items )
        {
          aXMDDoctorList.Add( ll as XMDDoctor );
        }
      }
      return aXMDDoctorList;
    }
    /// <summary>
    /// 根据ID查找实体
    /// </summary>
    /// <param name="idx"></param>
    /// <returns></returns>
    public static XMDDoctor Find( int idx )
    {
      if( aXMDDoctorList == null || !( aXMDDoctorList.Count > 0 ) )
        return null;

      foreach( XMDDoctor item in aXMDDoctorList )
      {
        if( item.IDX == idx )
          return item;
      }

      return null;
    }
    /// <summary>
    /// Exact, case-sensitive name comparison; when names repeat, the first listed doctor wins.
    /// </summary>
    public static XMDDoctor Find( string name )
    {
      if( aXMDDoctorList == null || !( aXMDDoctorList.Count > 0 ) )
        return null;

      foreach( XMDDoctor item in aXMDDoctorList )
      {
        if( item.Name == name )
          return item;
      }

      return null;
    }

    public static bool Update( XMDDoctor aXMDDoctor )
    {

      if( aXMDDoctor != null )
      {
        if( aXMDDoctorList == null )
          aXMDDoctorList = new ObservableCollection<XMDDoctor>();

        // A freshly numbered doctor is appended, unless already listed, without a search.
        if( GetNextID( aXMDDoctor ) == true )
        {
          // Contains compares with Equals, so an object already listed is not added twice.
          if( !aXMDDoctorList.Contains( aXMDDoctor ) )
            aXMDDoctorList.Add( aXMDDoctor );
          return true;
        }
        else
        {
          // For an IDX set beforehand, the listed entry with that IDX is replaced by this object,
          // keeping its position; otherwise it is appended.
          for( int iLoop = 0; iLoop < aXMDDoctorList.Count; iLoop++ )
          {
            if( aXMDDoctorList[ iLoop ].IDX == aXMDDoctor.IDX )
            {
              aXMDDoctorList[ iLoop ] = aXMDDoctor;
              return true;
            }
          }
          aXMDDoctorList.Add( aXMDDoctor );
          return true;
        }
      }
      else
      {
        return false;
      }
    }

    public static int Save( XMDDoctor aHead )
    {
      if( Update( aHead ) == true )
      {
        // The key is built after Update so a new doctor's fresh IDX is part of it; -1 means the
        // store write failed.
        if( BPTreeBase.PutObject( BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead ) == true )
          return aHead.IDX;
        else
          return -1;
      }
      else
        return aHead.IDX;
    }

    public static bool GetNextID( XMDDoctor a )
    {
      bool fNeed = false;

      if( a.IDX <= 0 )
      {
        // Example: counter 20 and IDX 0 give IDX 21 with true; the counter is persisted before the
        // object gets it.
        BPAppMgr.idxCount.nMDDoctor = BPAppMgr.idxCount.nMDDoctor + 1;
        IDXCount.PutBP( BPAppMgr.bpt, BPAppMgr.idxCount );
        a.IDX = BPAppMgr.idxCount.nMDDoctor;
        fNeed = true;
      }
      else if( a.IDX > BPAppMgr.idxCount.nMDDoctor )
      {
        // Counter 20 and IDX 30 move the counter to 30 so later fresh numbers start at 31.
        BPAppMgr.idxCount.nMDDoctor = a.IDX;
        IDXCount.PutBP( BPAppMgr.bpt, BPAppMgr.idxCount );
      }
      else
      {
        //nothing to do.
      }

      return fNeed;
    }

    public static void SaveAll()
    {
      XLogMgr.Write( "XMDDoctorMgr: SaveAll: " + aXMDDoctorList.Count.ToString() );

      // Save never grows the list for an entry already in it, so each index is visited once.
      for( int iLoop = 0; iLoop < aXMDDoctorList.Count; iLoop++ )
      {
        Save( aXMDDoctorList[ iLoop ] );
      }
    }

    public static void All2JsonFile( string sFile )
    {
      XLogMgr.Write( "XMDDoctorMgr: All2JsonFile: " + aXMDDoctorList.Count.ToString() );
      // The target file is created or overwritten and receives one indented JSON array.
      StreamWriter sw = new StreamWriter( sFile );

      string json = JsonConvert.SerializeObject( aXMDDoctorList, Newtonsoft.Json.Formatting.Indented );
      sw.WriteLine( json );

      sw.Close();
    }

    public static void JsonFile2All( string sFile )
    {
      XLogMgr.Write( "XMDDoctorMgr: JsonFile2All: " + aXMDDoctorList.Count.ToString() );
      string json = File.ReadAllText( sFile );
      aXMDDoctorList = JsonConvert.DeserializeObject<ObservableCollection<XMDDoctor>>( json );
      // Checking against database
      XMDDoctor.CheckData(sFile, aXMDDoctorList, true );

      XLogMgr.Write( "JsonFIle2All: {0} => {1}", sFile, aXMDDoctorList.Count );
    }

    public static XMDDoctor GetDB( int idx )
    {
      // Reads one doctor from the store directly, ignoring the list; a result of another type
      // becomes null.
      Object ll = BPTreeBase.GetObject( BPAppMgr.bpt, sPrefix + idx.ToString(), typeof( XMDDoctor ) );
      return ll as XMDDoctor;
    }

    public static void Delete( int idx, bool fDB )
    {
      // A doctor missing from the list is neither removed nor deleted from the store, even with
      // fDB true.
      XMDDoctor head = Find( idx );
      if( head != null )
      {
        aXMDDoctorList.Remove( head );

        if( fDB == true ) // remove from DB?
        {
          BPTreeBase.Remove( BPAppMgr.bpt, sPrefix + (head.IDX).ToString() );
        }
      }
    }
  }
}
