// BPXPictureMgr.cs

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
  /// Tracks XPicture records in a static list backed by a keyed store, each stored under sPrefix
  /// followed by its IDX. LoadAll reads stored records into the list, Find and FindByFileName
  /// search it, and Save passes each record through Update, where GetNextID may assign an IDX from
  /// BPAppMgr.idxCount.nXPicture, before writing it. SaveAll saves every entry in order, and the
  /// JSON methods export or replace the whole list.
  /// </summary>
  public class BPXPictureMgr
  {
    // All XPicture
    public static string sPrefix = IDXCount.aObjPrefixList[ "XPicture" ];

    /// <summary>
    /// Shared static cache; a list set by JsonFile2All is a new object, not the one handed out
    /// earlier by LoadAll.
    /// </summary>
    public static ObservableCollection<XPicture> aXPictureList = new ObservableCollection<XPicture>();

    public static ObservableCollection<XPicture> LoadAll( bool fClear )
    {
      // Clearing first keeps a reload from duplicating records; without fClear stored pictures are
      // appended.
      if( fClear && aXPictureList != null )
        aXPictureList.Clear();

      if( aXPictureList == null )
        aXPictureList = new ObservableCollection<XPicture>();

      // read from db
      List<Object> Items = BPTreeBase.GetObjects( BPAppMgr.bpt, sPrefix, typeof( XPicture ) );

      if( Items != null )
      {
        foreach( Object ll in Items )
        {
          aXPictureList.Add( ll as XPicture );
        }
      }
      return aXPictureList;
    }
    /// <summary>
    /// 根据ID查找实体
    /// </summary>
    /// <param name="idx"></param>
    /// <returns></returns>
    public static XPicture Find( int idx )
    {
      if( aXPictureList == null || !( aXPictureList.Count > 0 ) )
        return null;

      foreach( XPicture item in aXPictureList )
      {
        if( item.IDX == idx )
          return item;
      }

      return null;
    }
    public static XPicture FindByFileName( string sfile )
    {
      if( aXPictureList == null || !( aXPictureList.Count > 0 ) )
        return null;

      // Both sides are upper-cased with the current culture, so "a.jpg" matches "A.JPG"; on a
      // non-empty list a null sfile throws a NullReferenceException.
      string sUpperFile = sfile.ToUpper();

      foreach( XPicture item in aXPictureList )
      {
        if( item.sFile.ToUpper() == sUpperFile )
        {
          return item;
        }
      }

      return null;
    }

    public static bool Update( XPicture aXPicture )
    {

      if( aXPicture != null )
      {
        if( aXPictureList == null )
          aXPictureList = new ObservableCollection<XPicture>();

        // A newly numbered item may already be in the list, so it is appended only when absent.
        if( GetNextID( aXPicture ) == true )
        {
          if( !aXPictureList.Contains( aXPicture ) )
            aXPictureList.Add( aXPicture );
          return true;
        }
        else
        {
          // A pre-numbered picture replaces the listed entry with the same IDX in place, or is
          // appended when none has it.
          for( int iLoop = 0; iLoop < aXPictureList.Count; iLoop++ )
          {
            if( aXPictureList[ iLoop ].IDX == aXPicture.IDX )
            {
              aXPictureList[ iLoop ] = aXPicture;
              return true;
            }
          }
          aXPictureList.Add( aXPicture );
          return true;
        }
      }
      else
      {
        return false;
      }
    }

    public static int Save( XPicture aHead )
    {
      if( Update( aHead ) == true )
      {
        // Keys use the IDX fixed by Update, e.g. IDX 40 becomes sPrefix plus "40"; -1 reports a
        // failed store write.
        if( BPTreeBase.PutObject( BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead ) == true )
          return aHead.IDX;
        else
          return -1;
      }
      else
      {
        XLogMgr.Write( "Save Picture: Can not Update: {0} {1} {2} ", aHead.sName, aHead.IDX, aHead.sFile );

        return aHead.IDX;
      }
    }

    public static bool GetNextID( XPicture a )
    {
      bool fNeed = false;

      if( a.IDX <= 0 )
      {
        // Counter 15 with IDX 0 becomes 16 and the picture takes IDX 16; true means Update needs
        // no search.
        BPAppMgr.idxCount.nXPicture = BPAppMgr.idxCount.nXPicture + 1;
        IDXCount.PutBP( BPAppMgr.bpt, BPAppMgr.idxCount );
        a.IDX = BPAppMgr.idxCount.nXPicture;
        fNeed = true;
      }
      else if( a.IDX > BPAppMgr.idxCount.nXPicture )
      {
        // Counter 15 with IDX 22 is raised to 22 and persisted, so no fresh number collides with
        // 22.
        BPAppMgr.idxCount.nXPicture = a.IDX;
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
      XLogMgr.Write( "PictureMgr: SaveAll: " + aXPictureList.Count.ToString() );
      // The count is logged before this check, so an empty list still produces a log line and then
      // returns.
      if( aXPictureList == null || !( aXPictureList.Count > 0 ) )
        return;

      for( int iLoop = 0; iLoop < aXPictureList.Count; iLoop++ )
      {
        Save( aXPictureList[ iLoop ] );
      }
    }

    public static void All2JsonFile( string sFile )
    {
      XLogMgr.Write( "PictureMgr: All2JsonFile: " + aXPictureList.Count.ToString() );
      // The file is created or overwritten with one indented JSON array.
      StreamWriter sw = new StreamWriter( sFile );

      string json = JsonConvert.SerializeObject( aXPictureList, Newtonsoft.Json.Formatting.Indented );
      sw.WriteLine( json );

      sw.Close();
    }

    public static void JsonFile2All( string sFile )
    {
      XLogMgr.Write( "PictureMgr: JsonFile2All: " + aXPictureList.Count.ToString() );
      string json = File.ReadAllText( sFile );
      // The deserialized collection replaces the list outright; earlier entries are discarded.
      aXPictureList = JsonConvert.DeserializeObject<ObservableCollection<XPicture>>( json );
      // Checking against database
      XPicture.CheckData( sFile, aXPictureList, true );

      XLogMgr.Write( "JsonFIle2All: {0} => {1}", sFile, aXPictureList.Count );
    }

    public static XPicture GetDB( int idx )
    {
      // Direct store read by key, separate from the list; non-XPicture results come back as null.
      Object ll = BPTreeBase.GetObject( BPAppMgr.bpt, sPrefix + idx.ToString(), typeof( XPicture ) );
      return ll as XPicture;
    }

    public static void Delete( int idx, bool fDB )
    {
      XPicture head = Find( idx );
      // Nothing happens for an IDX not in the list, even if it exists in the store.
      if( head != null )
      {
        aXPictureList.Remove( head );

        if( fDB == true ) // remove from DB?
        {
          BPTreeBase.Remove( BPAppMgr.bpt, sPrefix + (head.IDX).ToString() );
        }
      }
    }
  }
}
