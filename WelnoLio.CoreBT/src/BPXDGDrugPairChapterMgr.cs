// BPXDGDrugPairChapterMgr.cs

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
  /// Keeps a static in-memory list of XDGDrugPairChapter objects in step with a keyed store reached
  /// through BPTreeBase and BPAppMgr.bpt, where each object is stored under sPrefix followed by its
  /// IDX. LoadAll fills the list from the store, Find searches only the list, Save runs Update and
  /// then writes one object, and SaveAll repeats that for each listed entry. GetNextID numbers
  /// objects from the shared counter BPAppMgr.idxCount.nDGDrugPairChapter and persists the counter
  /// at once, so an IDX exists before any key is built. All2JsonFile and JsonFile2All move the
  /// whole list to and from a JSON file.
  /// </summary>
  public class BPXDGDrugPairChapterMgr
  {
    // All XDGDrugPairChapter
    public static string sPrefix = IDXCount.aObjPrefixList[ "Pair" ];

    /// <summary>
    /// Shared process-wide cache; JsonFile2All assigns a new collection here, so code holding the
    /// old reference stops seeing later changes.
    /// </summary>
    public static ObservableCollection<XDGDrugPairChapter> aXDGDrugPairChapterList = new ObservableCollection<XDGDrugPairChapter>();

    public static ObservableCollection<XDGDrugPairChapter> LoadAll( bool fClear )
    {
      // With fClear false, stored objects are appended after existing entries with no check for
      // ones already listed.
      if( fClear && aXDGDrugPairChapterList != null )
        aXDGDrugPairChapterList.Clear();

      if( aXDGDrugPairChapterList == null )
        aXDGDrugPairChapterList = new ObservableCollection<XDGDrugPairChapter>();

      // read from db
      List<Object> Items = BPTreeBase.GetObjects( BPAppMgr.bpt, sPrefix, typeof( XDGDrugPairChapter ) );

      if( Items != null )
      {
        foreach( Object ll in Items )
        {
          aXDGDrugPairChapterList.Add( ll as XDGDrugPairChapter );
        }
      }
      return aXDGDrugPairChapterList;
    }
    /// <summary>
    /// 根据ID查找实体
    /// </summary>
    /// <param name="idx"></param>
    /// <returns></returns>
    public static XDGDrugPairChapter Find( int idx )
    {
      // Linear scan for the first matching IDX; an empty list or no match gives null.
      if( aXDGDrugPairChapterList == null || !( aXDGDrugPairChapterList.Count > 0 ) )
        return null;

      foreach( XDGDrugPairChapter item in aXDGDrugPairChapterList )
      {
        if( item.IDX == idx )
          return item;
      }

      return null;
    }

    public static bool Update( XDGDrugPairChapter aXDGDrugPairChapter )
    {

      if( aXDGDrugPairChapter != null )
      {
        if( aXDGDrugPairChapterList == null )
          aXDGDrugPairChapterList = new ObservableCollection<XDGDrugPairChapter>();

        // A fresh id skips the search; the object is appended unless already listed.
        if( GetNextID( aXDGDrugPairChapter ) == true )
        {
          if( !aXDGDrugPairChapterList.Contains( aXDGDrugPairChapter ) )
            aXDGDrugPairChapterList.Add( aXDGDrugPairChapter );
          return true;
        }
        else
        {
          // An IDX set beforehand is matched by value and its slot is replaced in place; with no
          // match the object is appended.
          for( int iLoop = 0; iLoop < aXDGDrugPairChapterList.Count; iLoop++ )
          {
            if( aXDGDrugPairChapterList[ iLoop ].IDX == aXDGDrugPairChapter.IDX )
            {
              aXDGDrugPairChapterList[ iLoop ] = aXDGDrugPairChapter;
              return true;
            }
          }
          aXDGDrugPairChapterList.Add( aXDGDrugPairChapter );
          return true;
        }
      }
      else
      {
        return false;
      }
    }

    public static int Save( XDGDrugPairChapter aHead )
    {
      // Update runs first so the key uses the final IDX, e.g. IDX 12 is stored under sPrefix plus
      // "12"; a failed write returns -1 but the object stays listed.
      if( Update( aHead ) == true )
      {
        if( BPTreeBase.PutObject( BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead ) == true )
          return aHead.IDX;
        else
          return -1;
      }
      else
        return aHead.IDX;
    }

    public static bool GetNextID( XDGDrugPairChapter a )
    {
      bool fNeed = false;

      if( a.IDX <= 0 )
      {
        // Example: counter 7 and IDX 0 give counter 8 and IDX 8, returning true.
        BPAppMgr.idxCount.nDGDrugPairChapter = BPAppMgr.idxCount.nDGDrugPairChapter + 1;
        IDXCount.PutBP( BPAppMgr.bpt, BPAppMgr.idxCount );
        a.IDX = BPAppMgr.idxCount.nDGDrugPairChapter;
        fNeed = true;
      }
      else if( a.IDX > BPAppMgr.idxCount.nDGDrugPairChapter )
      {
        // Keeps the counter at or above any IDX seen: counter 7 and IDX 10 raise it to 10, while
        // IDX 5 leaves it at 7; both return false.
        BPAppMgr.idxCount.nDGDrugPairChapter = a.IDX;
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
      XLogMgr.Write( "XDGDrugPairChapterMgr: SaveAll: " + aXDGDrugPairChapterList.Count.ToString() );

      for( int iLoop = 0; iLoop < aXDGDrugPairChapterList.Count; iLoop++ )
      {
        Save( aXDGDrugPairChapterList[ iLoop ] );
      }
    }

    public static void All2JsonFile( string sFile )
    {
      XLogMgr.Write( "XDGDrugPairChapterMgr: All2JsonFile: " + aXDGDrugPairChapterList.Count.ToString() );
      // Creates or overwrites the file, which then holds one indented JSON array.
      StreamWriter sw = new StreamWriter( sFile );

      string json = JsonConvert.SerializeObject( aXDGDrugPairChapterList, Newtonsoft.Json.Formatting.Indented );
      sw.WriteLine( json );

      sw.Close();
    }

    public static void JsonFile2All( string sFile )
    {
      XLogMgr.Write( "XDGDrugPairChapterMgr: JsonFile2All: " + aXDGDrugPairChapterList.Count.ToString() );
      string json = File.ReadAllText( sFile );
      aXDGDrugPairChapterList = JsonConvert.DeserializeObject<ObservableCollection<XDGDrugPairChapter>>( json );
      // Checking against database
      XDGDrugPairChapter.CheckData(sFile, aXDGDrugPairChapterList, true );

      XLogMgr.Write( "JsonFIle2All: {0} => {1}", sFile, aXDGDrugPairChapterList.Count );
    }

    public static XDGDrugPairChapter GetDB( int idx )
    {
      // Reads straight from the store, bypassing the list; a result that is not an
      // XDGDrugPairChapter comes back as null.
      Object ll = BPTreeBase.GetObject( BPAppMgr.bpt, sPrefix + idx.ToString(), typeof( XDGDrugPairChapter ) );
      return ll as XDGDrugPairChapter;
    }

    public static void Delete( int idx, bool fDB )
    {
      XDGDrugPairChapter head = Find( idx );
      // Only a listed object is removed; an IDX absent from the list leaves the store untouched
      // even when fDB is true.
      if( head != null )
      {
        aXDGDrugPairChapterList.Remove( head );

        if( fDB == true ) // remove from DB?
        {
          BPTreeBase.Remove( BPAppMgr.bpt, sPrefix + (head.IDX).ToString() );
        }
      }
    }
  }
}
