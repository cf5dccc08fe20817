using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace ChineseMDS
{
    /// <summary>
    /// Text box of the data pages. Text holds the stored text, whose tags &lt;&lt;name@Obj:idx&gt;&gt;
    /// (the format of Com.Torvilio.XHelper.Helper) are shown as links with their name only; a left
    /// click on a link, while ActionTextPMode.pmode is ActionMode, calls pActionLeftMouseUp with
    /// the tag's Obj and idx. Reading Text gives the tags back in the same form.
    /// </summary>
    public class ActionText : RichTextBox
    {
        public delegate void ActionLeftMouseUp(string sObj, int iIdx);
        public ActionLeftMouseUp pActionLeftMouseUp = null;

        public ActionText()
        {
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        }

        public string Text
        {
            get
            {
                string s = "";
                // Paragraphs made by the Enter key come back as lines.
                foreach (Block b in Document.Blocks)
                {
                    if (b != Document.Blocks.FirstBlock) s += "\r\n";
                    Paragraph p = b as Paragraph;
                    if (p != null) s += InlinesText(p.Inlines);
                    else s += new TextRange(b.ContentStart, b.ContentEnd).Text;
                }
                return s;
            }
            set
            {
                Document.Blocks.Clear();
                Paragraph p = new Paragraph();
                p.Margin = new Thickness(0);
                string s = value ?? "";
                int idx = 0;
                while (idx < s.Length)
                {
                    // A "<<" with no ">>" after it, or a tag without '@', stays plain text.
                    int i1 = s.IndexOf("<<", idx);
                    int i2 = (i1 < 0) ? -1 : s.IndexOf(">>", i1 + 2);
                    if (i2 < 0)
                    {
                        AddPlain(p, s.Substring(idx));
                        break;
                    }
                    int iAt = s.IndexOf('@', i1 + 2, i2 - i1 - 2);
                    if (iAt < 0)
                    {
                        AddPlain(p, s.Substring(idx, i2 + 2 - idx));
                        idx = i2 + 2;
                        continue;
                    }
                    AddPlain(p, s.Substring(idx, i1 - idx));
                    Hyperlink h = new Hyperlink(new Run(s.Substring(i1 + 2, iAt - i1 - 2)));
                    h.Tag = s.Substring(iAt + 1, i2 - iAt - 1);
                    h.Cursor = Cursors.Hand;
                    p.Inlines.Add(h);
                    idx = i2 + 2;
                }
                Document.Blocks.Add(p);
            }
        }

        private static void AddPlain(Paragraph p, string s)
        {
            string[] lines = s.Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) p.Inlines.Add(new LineBreak());
                if (lines[i] != "") p.Inlines.Add(new Run(lines[i]));
            }
        }

        private static string InlinesText(InlineCollection inlines)
        {
            string s = "";
            foreach (Inline il in inlines)
            {
                if (il is Run) s += ((Run)il).Text;
                else if (il is LineBreak) s += "\r\n";
                else if (il is Hyperlink && ((Hyperlink)il).Tag is string)
                    s += "<<" + new TextRange(il.ContentStart, il.ContentEnd).Text + "@" + (string)((Hyperlink)il).Tag + ">>";
                else if (il is Span) s += InlinesText(((Span)il).Inlines);
                else s += new TextRange(il.ContentStart, il.ContentEnd).Text;
            }
            return s;
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            // A drag that selects text is no click.
            if (pActionLeftMouseUp == null || !Selection.IsEmpty || ActionTextPMode.pmode != PMode.ActionMode) return;
            TextPointer tp = GetPositionFromPoint(e.GetPosition(this), false);
            if (tp == null) return;
            DependencyObject o = tp.Parent;
            while (o is TextElement && !(o is Hyperlink)) o = ((TextElement)o).Parent;
            Hyperlink h = o as Hyperlink;
            if (h == null || !(h.Tag is string)) return;
            // "Obj:idx": the index follows the last ':'.
            string sTag = (string)h.Tag;
            int ic = sTag.LastIndexOf(':');
            int iIdx;
            if (ic < 0 || !int.TryParse(sTag.Substring(ic + 1), out iIdx)) return;
            pActionLeftMouseUp(sTag.Substring(0, ic), iIdx);
        }
    }
}
