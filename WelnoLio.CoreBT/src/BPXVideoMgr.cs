// BPXVideoMgr.cs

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
using System.Linq.Expressions;
using WelnoLio.CoreVM;


namespace WelnoLio.CoreBT
{
  /// <summary>
  /// Mirrors XVideo records between a static list and a keyed store, where each video lives under
  /// sPrefix followed by its IDX. LoadAll pulls stored videos into the list, Find and
  /// FindByFileName search it in memory, and Save runs Update before writing so that GetNextID can
  /// first number the video from BPAppMgr.idxCount.nXVideo and persist that counter. The JSON
  /// methods export or reload the whole list.
  /// </summary>
  public class BPXVideoMgr
  {
    // All XVideo
    public static string sPrefix = IDXCount.aObjPrefixList[ "XVideo" ];

    /// <summary>
    /// Shared process-wide cache; JsonFile2All assigns a new collection to it.
    /// </summary>
    public static ObservableCollection<XVideo> aXVideoList = new ObservableCollection<XVideo>();

    public static ObservableCollection<XVideo> LoadAll( bool fClear )
    {
      // Without fClear, LoadAll appends stored videos to whatever is already listed.
      if( fClear && aXVideoList != null )
        aXVideoList.Clear();

      if( aXVideoList == null )
        aXVideoList = new ObservableCollection<XVideo>();

      // read from db
      List<Object> Items = BPTreeBase.GetObjects( BPAppMgr.bpt, sPrefix, typeof( XVideo ) );

      if( Items != null )
      {
        foreach( Object ll in Items )
        {
          aXVideoList.Add( ll as XVideo );
        }
      }
      return aXVideoList;
    }
    /// <summary>
    /// 根据ID查找实体
    /// </summary>
    /// <param name="idx"></param>
    /// <returns></returns>
    public static XVideo Find( int idx )
    {
      if( aXVideoList == null || !( aXVideoList.Count > 0 ) )
        return null;

      foreach( XVideo item in aXVideoList )
      {
        if( item.IDX == idx )
          return item;
      }

      return null;
    }
    public static XVideo FindByFileName( string sfile )
    {
      if( aXVideoList == null || !( aXVideoList.Count > 0 ) )
        return null;

      foreach( XVideo item in aXVideoList )
      {
        // Exact, case-sensitive match on sFile: "Clip.mp4" does not match "clip.mp4", and the
        // first listed match is returned.
        if( item.sFile == sfile )
        {
          return item;
        }
      }

      return null;
    }

    public static bool Update( XVideo aXVideo )
    {

      if( aXVideo != null )
      {
        if( aXVideoList == null )
          aXVideoList = new ObservableCollection<XVideo>();

        // A new IDX skips the search; the item is appended unless already listed.
        if( GetNextID( aXVideo ) == true )
        {
          // Contains relies on Equals, so the same video is not listed twice.
          if( !aXVideoList.Contains( aXVideo ) )
            aXVideoList.Add( aXVideo );
          return true;
        }
        else
        {
          // For a video that arrived with an IDX, the entry sharing that IDX is replaced in its
          // slot; otherwise the video is appended.
          for( int iLoop = 0; iLoop < aXVideoList.Count; iLoop++ )
          {
            if( aXVideoList[ iLoop ].IDX == aXVideo.IDX )
            {
              aXVideoList[ iLoop ] = aXVideo;
              return true;
            }
          }
          aXVideoList.Add( aXVideo );
          return true;
        }
      }
      else
      {
        return false;
      }
    }

    public static int Save( XVideo aHead )
    {
      if( Update( aHead ) == true )
      {
        // The key is built after Update, so a fresh IDX such as 7 yields sPrefix plus "7"; -1
        // reports a failed write.
        if( BPTreeBase.PutObject( BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead ) == true )
          return aHead.IDX;
        else
          return -1;
      }
      else
        return aHead.IDX;
    }

    public static bool GetNextID( XVideo a )
    {
      bool fNeed = false;

      if( a.IDX <= 0 )
      {
        // Example: counter 2 and IDX 0 give counter 3 and IDX 3, and true is returned.
        BPAppMgr.idxCount.nXVideo = BPAppMgr.idxCount.nXVideo + 1;
        IDXCount.PutBP( BPAppMgr.bpt, BPAppMgr.idxCount );
        a.IDX = BPAppMgr.idxCount.nXVideo;
        fNeed = true;
      }
      else if( a.IDX > BPAppMgr.idxCount.nXVideo )
      {
        // Counter 2 and IDX 6 raise the counter to 6; the result stays false because the IDX was
        // already set.
        BPAppMgr.idxCount.nXVideo = a.IDX;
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
      XLogMgr.Write( "XVideoMgr: SaveAll: " + aXVideoList.Count.ToString() );
      // An empty list is logged and then skipped.
      if( aXVideoList == null || !( aXVideoList.Count > 0 ) )
        return;

      for( int iLoop = 0; iLoop < aXVideoList.Count; iLoop++ )
      {
        Save( aXVideoList[ iLoop ] );
      }
    }

    public static void All2JsonFile( string sFile )
    {
      XLogMgr.Write( "XVideoMgr: All2JsonFile: " + aXVideoList.Count.ToString() );
      // Creating the writer overwrites any existing file; the list is written as one indented JSON
      // array.
      StreamWriter sw = new StreamWriter( sFile );

      string json = JsonConvert.SerializeObject( aXVideoList, Newtonsoft.Json.Formatting.Indented );
      sw.WriteLine( json );

      sw.Close();
    }

    public static void JsonFile2All( string sFile )
    {
      XLogMgr.Write( "XVideoMgr: JsonFile2All: " + aXVideoList.Count.ToString() );
      string json = File.ReadAllText( sFile );
      // The file's content becomes the new list, dropping entries loaded before.
      aXVideoList = JsonConvert.DeserializeObject<ObservableCollection<XVideo>>( json );
      // Checking against database
      XVideo.CheckData( sFile , aXVideoList, true );

      XLogMgr.Write( "JsonFIle2All: {0} => {1}", sFile, aXVideoList.Count );
    }

    public static XVideo GetDB( int idx )
    {
      // Reads one video from the store by key, independent of the list; a result of another type
      // becomes null.
      Object ll = BPTreeBase.GetObject( BPAppMgr.bpt, sPrefix + idx.ToString(), typeof( XVideo ) );
      return ll as XVideo;
    }

    public static void Delete( int idx, bool fDB )
    {
      // Removal from the store happens only for a video found in the list and only when fDB is
      // true.
      XVideo head = Find( idx );
      if( head != null )
      {
        aXVideoList.Remove( head );

        if( fDB == true ) // remove from DB?
        {
          BPTreeBase.Remove( BPAppMgr.bpt, sPrefix + (head.IDX).ToString() );
        }
      }
    }
  }
}
