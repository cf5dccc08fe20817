using System.Windows;

namespace ChineseMDS
{
    /// <summary>
    /// Plain holder for an image file and its description; both fields stay null when built with
    /// the empty constructor.
    /// </summary>
    public class CoverFlowPage
    {
        public string imageFile, description;
        public CoverFlowPage() { }
        public CoverFlowPage(string _imagefile, string _desp)
        {
            imageFile = _imagefile; description = _desp;
        }
    }
}
