// BPXMDCureMgr.cs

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
  /// Holds XMDCure records in a static list mirrored to a keyed store through BPTreeBase, with each
  /// record stored under sPrefix followed by its IDX. LoadAll fills the list, Find and FindByID
  /// search only the list, and Save calls Update before writing so that GetNextID has numbered the
  /// record from BPAppMgr.idxCount.nMDCure first. FindByID filters on the ID field and a visit-date
  /// window, not on IDX. JSON export and import handle the whole list at once.
  /// </summary>
  public class BPXMDCureMgr
  {
    // All XMDCure
    public static string sPrefix = IDXCount.aObjPrefixList[ "MDCure" ];

    /// <summary>
    /// Shared process-wide; JsonFile2All replaces the collection object itself rather than its
    /// contents.
    /// </summary>
    public static ObservableCollection<XMDCure> aXMDCureList = new ObservableCollection<XMDCure>();

    public static ObservableCollection<XMDCure> LoadAll( bool fClear )
    {
      // Clearing before reading keeps stored records from being listed twice when LoadAll runs
      // again.
      if( fClear && aXMDCureList != null )
        aXMDCureList.Clear();

      if( aXMDCureList == null )
        aXMDCureList = new ObservableCollection<XMDCure>();

      // read from db
      List<Object> Items = BPTreeBase.GetObjects( BPAppMgr.bpt, sPrefix, typeof( XMDCure ) );

      if( Items != null )
      {
        foreach( Object ll in Items )
        {
          aXMDCureList.Add( ll as XMDCure );
        }
      }
      return aXMDCureList;
    }
    /// <summary>
    /// 根据ID查找实体
    /// </summary>
    /// <param name="idx"></param>
    /// <returns></returns>
    public static XMDCure Find( int idx )
    {
      if( aXMDCureList == null || !( aXMDCureList.Count > 0 ) )
        return null;

      foreach( XMDCure item in aXMDCureList )
      {
        if( item.IDX == idx )
          return item;
      }

      return null;
    }
    public static ObservableCollection<XMDCure> FindByID( int Id, string sBegDate, string sEndDate )
    {
      // An empty list gives null here, while a populated list with no hits gives an empty
      // collection.
      if( aXMDCureList == null || !( aXMDCureList.Count > 0 ) )
        return null;

      ObservableCollection<XMDCure> aCureList = new ObservableCollection<XMDCure>();

      DateTime dB = DateTime.Now;
      DateTime dE = DateTime.Now;

      foreach( XMDCure item in aXMDCureList )
      {
        if( item.ID != Id )
          continue;

        // Both bounds are inclusive and parsed with the current culture; a null, empty or
        // unparseable string drops that bound, so two empty strings return every record with the
        // given ID.
        if( !string.IsNullOrEmpty( sBegDate ) && DateTime.TryParse( sBegDate, out dB ) )
        {
          if( item.VisitDate < dB )
            continue;
        }

        if( !string.IsNullOrEmpty( sEndDate ) && DateTime.TryParse( sEndDate, out dB ) )
        {
          if( item.VisitDate > dB )
            continue;
        }

        aCureList.Add( item );
      }

      return aCureList;
    }
    public static bool Update( XMDCure aXMDCure )
    {

      if( aXMDCure != null )
      {
        if( aXMDCureList == null )
          aXMDCureList = new ObservableCollection<XMDCure>();

        // A new id is appended unless the same object is already listed.
        if( GetNextID( aXMDCure ) == true )
        {
          if( !aXMDCureList.Contains( aXMDCure ) )
            aXMDCureList.Add( aXMDCure );
          return true;
        }
        else
        {
          // A record that already had an IDX replaces the listed one with the same IDX, or is
          // appended if none matches.
          for( int iLoop = 0; iLoop < aXMDCureList.Count; iLoop++ )
          {
            if( aXMDCureList[ iLoop ].IDX == aXMDCure.IDX )
            {
              aXMDCureList[ iLoop ] = aXMDCure;
              return true;
            }
          }
          aXMDCureList.Add( aXMDCure );
          return true;
        }
      }
      else
      {
        return false;
      }
    }

    public static int Save( XMDCure aHead )
    {
      if( Update( aHead ) == true )
      {
        // Key example: IDX 3 is written under sPrefix plus "3"; -1 signals a failed write while
        // the record stays in the list.
        if( BPTreeBase.PutObject( BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead ) == true )
          return aHead.IDX;
        else
          return -1;
      }
      else
        return aHead.IDX;
    }

    public static bool GetNextID( XMDCure a )
    {
      bool fNeed = false;

      if( a.IDX <= 0 )
      {
        // Counter 4 and IDX 0 become counter 5 and IDX 5, and true tells Update to skip the IDX
        // search.
        BPAppMgr.idxCount.nMDCure = BPAppMgr.idxCount.nMDCure + 1;
        IDXCount.PutBP( BPAppMgr.bpt, BPAppMgr.idxCount );
        a.IDX = BPAppMgr.idxCount.nMDCure;
        fNeed = true;
      }
      else if( a.IDX > BPAppMgr.idxCount.nMDCure )
      {
        // An imported IDX above the counter, such as 9 against 4, lifts the counter to 9 so fresh
        // numbers stay unique.
        BPAppMgr.idxCount.nMDCure = a.IDX;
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
      XLogMgr.Write( "XMDCureMgr: SaveAll: " + aXMDCureList.Count.ToString() );

      for( int iLoop = 0; iLoop < aXMDCureList.Count; iLoop++ )
      {
        // Records with IDX zero or less are numbered as they are saved.
        Save( aXMDCureList[ iLoop ] );
      }
    }

    public static void All2JsonFile( string sFile )
    {
      XLogMgr.Write( "XMDCureMgr: All2JsonFile: " + aXMDCureList.Count.ToString() );
      // Opening the writer creates or overwrites the file.
      StreamWriter sw = new StreamWriter( sFile );

      string json = JsonConvert.SerializeObject( aXMDCureList, Newtonsoft.Json.Formatting.Indented );
      sw.WriteLine( json );

      sw.Close();
    }

    public static void JsonFile2All( string sFile )
    {
      XLogMgr.Write( "XMDCureMgr: JsonFile2All: " + aXMDCureList.Count.ToString() );
      string json = File.ReadAllText( sFile );
      // Contents read from the file replace the list wholesale; nothing is merged with records
      // already loaded.
      aXMDCureList = JsonConvert.DeserializeObject<ObservableCollection<XMDCure>>( json );
      // Checking against database
      XMDCure.CheckData( sFile, aXMDCureList, true );

      XLogMgr.Write( "JsonFIle2All: {0} => {1}", sFile, aXMDCureList.Count );
    }

    public static void Delete( int idx, bool fDB )
    {
      // Deletion needs the record in the list; with fDB true the store key matches the one Save
      // used.
      XMDCure head = Find( idx );
      if( head != null )
      {
        aXMDCureList.Remove( head );

        if( fDB == true ) // remove from DB?
        {
          BPTreeBase.Remove( BPAppMgr.bpt, sPrefix + (head.IDX).ToString() );
        }
      }
    }
  }
}
