/*
 * Holds the song chapter and song lists taken from the shared WelnoLio.CoreBT managers, and looks
 * up a chapter or drug by IDX. The last match is kept in the public fields. Init must be called
 * before either lookup, since aXDGSongChapterList is null until then.
 */
using System.Windows.Controls;
using System.Collections.ObjectModel;

/// <summary>
/// 完成药材完整数据展示的功能；包括药剂、园药材类别、药药材种类的展示
/// </summary>
namespace ChineseMDS
{
    public class SongDataMgr
    {
        public ObservableCollection<Com.Torvilio.Song_WCF.XDGSongChapter> aXDGSongChapterList;
        public Com.Torvilio.Song_WCF.XDGSongChapter aXDGSongChapter = null;

        public Com.Torvilio.Song_WCF.XDGSongDrug aXDGSongDrug = null;
        public ObservableCollection<Com.Torvilio.SongSong_WCF.XDGSongSong> aXDGSongSongList = new ObservableCollection<Com.Torvilio.SongSong_WCF.XDGSongSong>();

        public SongDataMgr()
        {
        }

        /// <summary>
        /// Returns the first chapter with this IDX and stores it in aXDGSongChapter; when nothing
        /// matches, it returns null and leaves the field as it was.
        /// </summary>
        public Com.Torvilio.Song_WCF.XDGSongChapter FindSongChapter(int IDX)
        {
            foreach (Com.Torvilio.Song_WCF.XDGSongChapter aXDGSongChapter in aXDGSongChapterList)
            {
                if (aXDGSongChapter.IDX == IDX)
                {
                    this.aXDGSongChapter = aXDGSongChapter;
                    return aXDGSongChapter;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches every chapter's aSongDrug list, skipping null lists. A match sets both
        /// aXDGSongChapter and aXDGSongDrug; no match returns null and leaves both fields
        /// unchanged.
        /// </summary>
        public Com.Torvilio.Song_WCF.XDGSongDrug FindSongDrug(int IDX)
        {
            foreach (Com.Torvilio.Song_WCF.XDGSongChapter aXDGSongChapter in aXDGSongChapterList)
            {
                if (aXDGSongChapter.aSongDrug == null) { continue; }
               foreach (Com.Torvilio.Song_WCF.XDGSongDrug _aXDGSongDrug in aXDGSongChapter.aSongDrug)
                {
                    if (_aXDGSongDrug.IDX == IDX)
                    {
                        this.aXDGSongChapter = aXDGSongChapter;
                        this.aXDGSongDrug = _aXDGSongDrug;
                        return _aXDGSongDrug;
                    }
                }
            }
            return null;
        }

        public void Init()
        {
            // 因為BPart多人可能同時初始化，而不需要形成矛盾因此永遠抓取相同的資料
            aXDGSongChapterList = WelnoLio.CoreBT.BPXDGSongChapterMgr.aXDGSongChapterList;
            aXDGSongSongList = WelnoLio.CoreBT.BPXDGSongSongMgr.aXDGSongSongList;
        }
    }
}
