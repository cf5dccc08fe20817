/*
 * Pairs one row's column strings with an IDX; the one-argument constructor leaves IDX at 0.
 */
namespace ChineseMDS
{
    public class XListViewItem
    {
        public string[] items;
        public int IDX;

        public XListViewItem(string[] itemlist)
        {
            items = itemlist;
        }
        public XListViewItem(string[] itemlist, int idx) {
            items = itemlist;
            IDX = idx;
        }
    }
}
