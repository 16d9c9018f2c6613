// Stand-in for the commercial EO.WinForm syntax editor control, which no package registry
// here serves. It is a small working control with only the members the debugger uses: text
// kept as lines, line numbers, a marker area with clickable dots, C and batch colouring, a
// caret line, a scroll bar and the mouse wheel. Typing into it is not supported.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EO.WinForm.SyntaxEditor.Parser;

namespace EO.WinForm
{
    public static class Runtime
    {
        /// <summary>The stand-in has no licensed mode: a key is accepted and unlocks nothing.</summary>
        public static void AddLicense(string key)
        {
        }
    }
}

namespace EO.WinForm.SyntaxEditor
{
    public delegate void MarginClickEventHandler(Editor editor, MarginClickEventArgs e);

    public class MarginClickEventArgs : EventArgs
    {
        public MarginClickEventArgs(int line)
        {
            Line = line;
        }

        /// <summary>Zero-based line that was clicked.</summary>
        public int Line { get; private set; }
    }

    public class TextPosition
    {
        internal TextPosition(int line)
        {
            Line = line;
        }

        /// <summary>Zero-based line.</summary>
        public int Line { get; private set; }
    }

    public class LineMarkers
    {
        private readonly Editor owner;
        private readonly int line;

        internal LineMarkers(Editor owner, int line)
        {
            this.owner = owner;
            this.line = line;
        }

        public void AddMarker(int id)
        {
            owner.Markers.Add(line, id);
        }
    }

    public class MarkerCollection
    {
        private readonly Editor owner;
        internal readonly Dictionary<int, int> ByLine = new Dictionary<int, int>();

        internal MarkerCollection(Editor owner)
        {
            this.owner = owner;
        }

        public LineMarkers this[int line]
        {
            get { return new LineMarkers(owner, line); }
        }

        /// <summary>Removes every marker with this id.</summary>
        public void Clear(int id)
        {
            foreach (int line in new List<int>(ByLine.Keys))
            {
                if (ByLine[line] == id) ByLine.Remove(line);
            }
            owner.Invalidate();
        }

        internal void Add(int line, int id)
        {
            ByLine[line] = id;
            owner.Invalidate();
        }
    }

    public class Editor : Control
    {
        private string text = "";
        private ReadOnlyCollection<string> lines;
        private int caretLine;
        private int zoomLevel;
        private Color caretLineBackColor = Color.Empty;
        private readonly VScrollBar scrollBar = new VScrollBar();

        public event EventHandler CaretPositionChanged;
        public event MarginClickEventHandler MarkerAreaClick;

        public Editor()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Markers = new MarkerCollection(this);
            MarkerAreaWidth = 24;
            MarkerAreaBackColor = SystemColors.Control;
            LineNumberBackColor = SystemColors.Control;
            scrollBar.Dock = DockStyle.Right;
            scrollBar.ValueChanged += delegate { Invalidate(); };
            Controls.Add(scrollBar);
            SetText("");
        }

        public ReadOnlyCollection<string> Lines
        {
            get { return lines; }
        }

        public TextPosition CaretPosition
        {
            get { return new TextPosition(caretLine); }
        }

        public MarkerCollection Markers { get; private set; }

        public SyntaxParser SyntaxParser { get; set; }

        public bool ReadOnly { get; set; }

        /// <summary>Points added to the font size.</summary>
        public int ZoomLevel
        {
            get { return zoomLevel; }
            set
            {
                zoomLevel = value;
                UpdateScrollBar();
                Invalidate();
            }
        }

        public int MarkerAreaWidth { get; set; }
        public Color MarkerAreaBackColor { get; set; }
        public bool LineNumbersVisible { get; set; }
        public Font LineNumberFont { get; set; }
        public Color LineNumberBackColor { get; set; }

        public Color CaretLineBackColor
        {
            get { return caretLineBackColor; }
            set
            {
                caretLineBackColor = value;
                Invalidate();
            }
        }

        // Kept for the designer; the stand-in does not use them.
        public Color BraceMatchBackColor { get; set; }
        public Font BraceMatchFont { get; set; }
        public bool EnableCodeFolding { get; set; }
        public Color SelectionBackColor { get; set; }
        public Color SelectionForeColor { get; set; }

        /// <summary>Throws when the file cannot be read.</summary>
        public void LoadFromFile(string path)
        {
            string content = File.ReadAllText(path);
            Markers.ByLine.Clear();
            SetText(content.Replace("\r\n", "\n").Replace("\n", "\r\n"));
            scrollBar.Value = 0;
            MoveCaret(0);
        }

        public void SaveToFile(string path)
        {
            File.WriteAllText(path, text);
        }

        public void AppendText(string s)
        {
            SetText(text + s);
        }

        public void Clear()
        {
            Markers.ByLine.Clear();
            SetText("");
            MoveCaret(0);
        }

        /// <summary>Deletes the caret line.</summary>
        public void LineDelete()
        {
            List<string> rest = new List<string>(lines);
            rest.RemoveAt(caretLine);
            SetText(string.Concat(rest));
            MoveCaret(Math.Min(caretLine, lines.Count - 1));
        }

        /// <summary>Moves the caret to a zero-based line, clamped, and scrolls it into view.</summary>
        public void GoToLine(int line)
        {
            MoveCaret(Math.Max(0, Math.Min(line, lines.Count - 1)));
            int visible = VisibleLines();
            if (caretLine < scrollBar.Value)
                scrollBar.Value = caretLine;
            else if (caretLine >= scrollBar.Value + visible)
                scrollBar.Value = Math.Min(MaxTopLine(), caretLine - visible + 1);
        }

        private void SetText(string s)
        {
            text = s;
            List<string> split = new List<string>();
            int start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\n') continue;
                split.Add(s.Substring(start, i + 1 - start));
                start = i + 1;
            }
            split.Add(s.Substring(start));
            lines = split.AsReadOnly();
            UpdateScrollBar();
            Invalidate();
        }

        private void MoveCaret(int line)
        {
            caretLine = line;
            Invalidate();
            if (CaretPositionChanged != null) CaretPositionChanged(this, EventArgs.Empty);
        }

        private Font TextFont()
        {
            return new Font(Font.FontFamily, Math.Max(1f, Font.Size + zoomLevel), Font.Style);
        }

        private int LineHeight()
        {
            using (Font f = TextFont()) return f.Height;
        }

        private int VisibleLines()
        {
            return Math.Max(1, ClientSize.Height / LineHeight());
        }

        private int MaxTopLine()
        {
            return Math.Max(0, lines.Count - VisibleLines());
        }

        private void UpdateScrollBar()
        {
            int visible = VisibleLines();
            scrollBar.LargeChange = visible;
            scrollBar.Maximum = Math.Max(0, lines.Count - 1);
            if (scrollBar.Value > MaxTopLine()) scrollBar.Value = MaxTopLine();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBar();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateScrollBar();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            using (Font font = TextFont())
            using (Font numberFont = new Font((LineNumberFont ?? Font).FontFamily, font.Size, (LineNumberFont ?? Font).Style))
            using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
            {
                // pieces of a line are placed where the ones before them end
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix;
                int height = font.Height;
                int numbersWidth = LineNumbersVisible ? (int)g.MeasureString(lines.Count.ToString(), font, PointF.Empty, format).Width + 8 : 0;
                int textLeft = MarkerAreaWidth + numbersWidth + 4;
                int width = ClientSize.Width - scrollBar.Width;

                using (Brush b = new SolidBrush(MarkerAreaBackColor)) g.FillRectangle(b, 0, 0, MarkerAreaWidth, ClientSize.Height);
                if (LineNumbersVisible)
                    using (Brush b = new SolidBrush(LineNumberBackColor)) g.FillRectangle(b, MarkerAreaWidth, 0, numbersWidth, ClientSize.Height);

                bool inComment = false;
                int top = scrollBar.Value;
                for (int n = 0; n < lines.Count && (n - top) * height < ClientSize.Height; n++)
                {
                    string line = lines[n].TrimEnd('\r', '\n').Replace("\t", "    ");
                    Color[] colours = new Color[line.Length];
                    for (int i = 0; i < line.Length; i++) colours[i] = ForeColor;
                    if (SyntaxParser != null) SyntaxParser.Colour(line, colours, ref inComment);
                    if (n < top) continue;

                    int y = (n - top) * height;
                    if (n == caretLine && !caretLineBackColor.IsEmpty)
                        using (Brush b = new SolidBrush(caretLineBackColor)) g.FillRectangle(b, textLeft, y, width - textLeft, height);

                    int marker;
                    if (Markers.ByLine.TryGetValue(n, out marker) && MarkerAreaWidth > 0)
                    {
                        int d = Math.Min(MarkerAreaWidth, height) - 4;
                        using (Brush b = new SolidBrush(marker == -1 ? Color.Red : Color.DodgerBlue))
                            g.FillEllipse(b, (MarkerAreaWidth - d) / 2, y + (height - d) / 2, d, d);
                    }

                    if (LineNumbersVisible)
                        TextRenderer.DrawText(g, (n + 1).ToString(), numberFont,
                            new Rectangle(MarkerAreaWidth, y, numbersWidth - 4, height), Color.Teal, flags | TextFormatFlags.Right);

                    float x = textLeft;
                    for (int start = 0, end; start < line.Length; start = end)
                    {
                        for (end = start + 1; end < line.Length && colours[end] == colours[start]; end++) ;
                        string piece = line.Substring(start, end - start);
                        using (Brush b = new SolidBrush(colours[start])) g.DrawString(piece, font, b, x, y, format);
                        x += g.MeasureString(piece, font, PointF.Empty, format).Width;
                    }
                }
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Up: GoToLine(caretLine - 1); break;
                case Keys.Down: GoToLine(caretLine + 1); break;
                case Keys.PageUp: GoToLine(caretLine - VisibleLines()); break;
                case Keys.PageDown: GoToLine(caretLine + VisibleLines()); break;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left) return;
            int line = scrollBar.Value + e.Y / LineHeight();
            if (line >= lines.Count) return;
            if (e.X < MarkerAreaWidth)
            {
                if (MarkerAreaClick != null) MarkerAreaClick(this, new MarginClickEventArgs(line));
                return;
            }
            MoveCaret(line);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int top = scrollBar.Value - e.Delta / 40;
            scrollBar.Value = Math.Max(0, Math.Min(MaxTopLine(), top));
        }
    }
}

namespace EO.WinForm.SyntaxEditor.Parser
{
    public class SyntaxParser
    {
        /// <summary>Colours C keywords and comments.</summary>
        public static readonly SyntaxParser CPP = new SyntaxParser(true);
        /// <summary>Colours lines that start with ' as comments.</summary>
        public static readonly SyntaxParser Batch = new SyntaxParser(false);

        private static readonly HashSet<string> Keywords = new HashSet<string>(
            ("auto break case char const continue default do double else enum extern float for goto if " +
             "inline int long register return short signed sizeof static struct switch typedef union " +
             "unsigned void volatile while").Split(' '));

        private readonly bool cpp;

        private SyntaxParser(bool cpp)
        {
            this.cpp = cpp;
        }

        /// <summary>
        /// Sets the colour of each character of one line. inComment carries an open /* comment
        /// from one line to the next.
        /// </summary>
        internal void Colour(string line, Color[] colours, ref bool inComment)
        {
            if (!cpp)
            {
                if (line.StartsWith("'")) Fill(colours, 0, line.Length, Color.Green);
                return;
            }

            int i = 0;
            while (i < line.Length)
            {
                if (inComment)
                {
                    int close = line.IndexOf("*/", i);
                    int end = close < 0 ? line.Length : close + 2;
                    Fill(colours, i, end, Color.Green);
                    inComment = close < 0;
                    i = end;
                }
                else if (string.CompareOrdinal(line, i, "//", 0, 2) == 0)
                {
                    Fill(colours, i, line.Length, Color.Green);
                    return;
                }
                else if (string.CompareOrdinal(line, i, "/*", 0, 2) == 0)
                {
                    inComment = true;
                    Fill(colours, i, i + 2, Color.Green);
                    i += 2;
                }
                else if (line[i] == '"' || line[i] == '\'')
                {
                    int end = i + 1;
                    while (end < line.Length && line[end] != line[i]) end += line[end] == '\\' ? 2 : 1;
                    i = end + 1;
                }
                else if (char.IsLetter(line[i]) || line[i] == '_')
                {
                    int end = i;
                    while (end < line.Length && (char.IsLetterOrDigit(line[end]) || line[end] == '_')) end++;
                    if (Keywords.Contains(line.Substring(i, end - i))) Fill(colours, i, end, Color.Blue);
                    i = end;
                }
                else
                {
                    i++;
                }
            }
        }

        private static void Fill(Color[] colours, int from, int to, Color colour)
        {
            for (int k = from; k < to && k < colours.Length; k++) colours[k] = colour;
        }
    }
}
