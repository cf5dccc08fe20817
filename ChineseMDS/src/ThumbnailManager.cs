using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ChineseMDS
{
    /// <summary>
    /// The pictures of the front page's CoverFlow, read once at thumbnail size and kept by host
    /// and file. The store is shared by every manager; a manager made with bClean true starts it
    /// empty, so pictures changed on disk are read again.
    /// </summary>
    public class ThumbnailManager
    {
        private const int ThumbnailWidth = 640;
        private static Dictionary<string, ImageSource> thumbnails = new Dictionary<string, ImageSource>();

        public ThumbnailManager(bool bClean)
        {
            if (bClean) thumbnails.Clear();
        }

        public ImageSource GetThumbnail(string host, string path)
        {
            string key = host + "|" + Path.GetFullPath(path);
            ImageSource img;
            if (!thumbnails.TryGetValue(key, out img))
            {
                img = LoadThumbnail(path);
                thumbnails[key] = img;
            }
            return img;
        }

        public static ImageSource LoadThumbnail(string path)
        {
            BitmapImage bi = new BitmapImage();
            bi.BeginInit();
            bi.CacheOption = BitmapCacheOption.OnLoad;
            bi.DecodePixelWidth = ThumbnailWidth;
            bi.UriSource = new Uri(Path.GetFullPath(path));
            bi.EndInit();
            bi.Freeze();
            return bi;
        }
    }
}
