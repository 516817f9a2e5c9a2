// Stands in for the Resco.UIElements list elements of the Resco handheld toolkit: UIListView (a
// scrolling list of strings with a selected row) and UIOptionView (a settings list of sections of
// option rows: labels, sub-pages with an arrow, check boxes, switches).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Resco.UIElements.Controls;
using DAlign = Resco.Drawing.Alignment;

namespace Resco.UIElements
{
    /// <summary>
    /// Scrolling row lists for the stub toolkit. UIRowsElement keeps the scroll Offset and keeps it
    /// between zero and the content height minus the view height when dragging and painting. It
    /// turns a click into a content y that each subclass maps to a row. UIListView gives every
    /// string the same row height. UIOptionView walks its sections through Rows(), giving a header
    /// only to sections with text and a row only to visible items. The two collections set each
    /// item's Section and each section's View, which is how an item reaches its Host.
    /// </summary>
    public class SelectedIndexChangedEventArgs : EventArgs
    {
        public int OldIndex { get; }
        public int NewIndex { get; }
        public SelectedIndexChangedEventArgs(int oldIndex, int newIndex) { OldIndex = oldIndex; NewIndex = newIndex; }
    }

    public delegate void SelectedIndexChangedEventHandler(object sender, SelectedIndexChangedEventArgs e);

    /// <summary>Rows drawn one under the other, scrolled by dragging or the wheel, with a bar drawn by VerticalScroller.</summary>
    public abstract class UIRowsElement : UIElement
    {
        protected int Offset;
        public ScrollDirection AllowedScrollDirection { get; set; } = ScrollDirection.Vertical;
        public BounceMode BounceMode { get; set; }
        public ScrollBarsMode ScrollBarsMode { get; set; } = ScrollBarsMode.AutoVertical;
        public ScrollBars ScrollBarsVisibility { get; set; } = ScrollBars.Vertical;
        public int VerticalScrollBarSize { get; set; } = 10;
        public UIScrollBar VerticalScroller { get; set; }
        public bool EnableScroll { get; set; } = true;
        protected internal override bool IsInteractive => true;

        protected abstract int ContentHeight { get; }
        bool BarShown => ScrollBarsMode != ScrollBarsMode.None && ScrollBarsVisibility != ScrollBars.None && ContentHeight > ContentBounds.Height;
        protected Rectangle RowsArea { get { var r = ContentBounds; if (BarShown) r.Width -= VerticalScrollBarSize; return r; } }

        protected internal override bool OnDrag(int dx, int dy)
        {
            if (!EnableScroll || AllowedScrollDirection == ScrollDirection.None) return base.OnDrag(dx, dy);
            int max = Math.Max(0, ContentHeight - ContentBounds.Height);
            int o = Math.Max(0, Math.Min(max, Offset - dy));
            if (o == Offset) return false;
            Offset = o;
            Invalidate();
            return true;
        }

        /// <summary>Scrolls so that the content band [top, top+height) is in view.</summary>
        protected void ScrollIntoView(int top, int height)
        {
            int view = ContentBounds.Height;
            if (view <= 0) return;
            if (top < Offset) Offset = top; else if (top + height > Offset + view) Offset = top + height - view;
        }

        protected override void OnPaint(System.Drawing.Graphics g)
        {
            Offset = Math.Max(0, Math.Min(Offset, ContentHeight - ContentBounds.Height));
            var area = RowsArea;
            var clip = g.Clip;
            g.SetClip(area, System.Drawing.Drawing2D.CombineMode.Intersect);
            PaintRows(g, area);
            g.Clip = clip;
            if (!BarShown) return;
            var track = new Rectangle(area.Right, ContentBounds.Y, VerticalScrollBarSize, ContentBounds.Height);
            (VerticalScroller ?? new UIScrollBar()).PaintBar(g, track, Offset, ContentBounds.Height, ContentHeight);
        }

        protected abstract void PaintRows(System.Drawing.Graphics g, Rectangle area);

        protected internal override void OnClick(UIMouseEventArgs e)
        {
            var area = RowsArea;
            if (e.X >= area.Right && BarShown)
            {
                int page = Math.Max(20, ContentBounds.Height - 20);
                OnDrag(0, e.Y < area.Y + area.Height / 2 ? page : -page);
            }
            else if (area.Contains(e.Location)) RowClicked(e.Y - area.Y + Offset);
            base.OnClick(e);
        }

        protected abstract void RowClicked(int contentY);
    }

    public class UIListView : UIRowsElement
    {
        string[] mData = new string[0];
        int mSelected = -1;
        public Color ItemLineColor { get; set; } = Color.Empty;
        public int ItemLineThickness { get; set; }
        public Size CellMinimumSize { get; set; } = new Size(30, 30);
        public Color SelectedBackColor { get; set; } = Color.SteelBlue;
        public Color SelectedForeColor { get; set; } = Color.Empty;
        public Font SelectedFont { get; set; }
        public event SelectedIndexChangedEventHandler SelectedIndexChanged;
        public event EventHandler SelectedItemChanged;

        public string[] StringData
        {
            get => mData;
            set { mData = value ?? new string[0]; mSelected = -1; Offset = 0; Invalidate(); }
        }

        public int SelectedIndex
        {
            get => mSelected;
            set
            {
                if (value < -1 || value >= mData.Length) value = -1;
                if (value == mSelected) return;
                int old = mSelected;
                mSelected = value;
                if (value >= 0) ScrollIntoView(value * RowHeight, RowHeight);
                Invalidate();
                SelectedIndexChanged?.Invoke(this, new SelectedIndexChangedEventArgs(old, value));
                SelectedItemChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object SelectedItem => mSelected >= 0 ? mData[mSelected] : null;

        int RowHeight => Math.Max(CellMinimumSize.Height, Font.Height + 8);
        protected override int ContentHeight => mData.Length * RowHeight;

        protected override void PaintRows(System.Drawing.Graphics g, Rectangle area)
        {
            int h = RowHeight;
            for (int i = Offset / h; i < mData.Length; i++)
            {
                var r = new Rectangle(area.X, area.Y + i * h - Offset, area.Width, h);
                if (r.Y > area.Bottom) break;
                bool sel = i == mSelected;
                if (sel) using (var b = new SolidBrush(SelectedBackColor)) g.FillRectangle(b, r);
                Resco.Drawing.Paint.Text(g, mData[i], sel && SelectedFont != null ? SelectedFont : Font, sel && !SelectedForeColor.IsEmpty ? SelectedForeColor : ForeColor, Rectangle.Inflate(r, -4, 0), DAlign.MiddleLeft, false, true);
                if (ItemLineThickness > 0 && !ItemLineColor.IsEmpty)
                    using (var pen = new Pen(ItemLineColor, ItemLineThickness)) g.DrawLine(pen, r.X, r.Bottom - 1, r.Right, r.Bottom - 1);
            }
        }

        protected override void RowClicked(int y)
        {
            int i = y / RowHeight;
            if (i < mData.Length) SelectedIndex = i;
        }

        protected internal override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down && mSelected < mData.Length - 1) SelectedIndex = mSelected + 1;
            else if (e.KeyCode == Keys.Up && mSelected > 0) SelectedIndex = mSelected - 1;
        }
    }

    public enum OptionLabelType { Label, Arrow, CheckBox, SwitchButton, Value, Subtitle }

    /// <summary>One row of an option view: an element drawn by the view in its row, in its own font and colours when it has them.</summary>
    public class OptionItem : UIElement
    {
        string mText = "";
        internal OptionSection Section;
        public string Text { get => mText; set { mText = value ?? ""; Invalidate(); } }
        public override UIElementControl Host => Section?.View?.Host;
        protected Font FontIn(UIOptionView v) => OwnFont ?? v.Font;
        protected Color ColorIn(UIOptionView v) => !Enabled ? Color.Gray : !OwnForeColor.IsEmpty ? OwnForeColor : v.ForeColor;
        internal virtual void Paint(System.Drawing.Graphics g, Rectangle r, UIOptionView v, bool selected)
        {
            Resco.Drawing.Paint.Text(g, Text, FontIn(v), ColorIn(v), Rectangle.Inflate(r, -6, 0), DAlign.MiddleLeft, false, true);
        }
        internal virtual void Tapped(UIOptionView v) { }
    }

    /// <summary>A row with a title (Text) and a value (Label) drawn at its right; tapping selects it.</summary>
    public class OptionLabel : OptionItem
    {
        string mLabel = "";
        public string Label { get => mLabel; set { mLabel = value ?? ""; Invalidate(); } }
        public OptionLabel() { }
        public OptionLabel(string text) { Text = text; }

        internal override void Paint(System.Drawing.Graphics g, Rectangle r, UIOptionView v, bool selected)
        {
            if (selected) using (var b = new SolidBrush(Color.FromArgb(90, Color.SteelBlue))) g.FillRectangle(b, r);
            var inner = Rectangle.Inflate(r, -6, 0);
            Color c = ColorIn(v);
            if (string.IsNullOrEmpty(Text)) { Resco.Drawing.Paint.Text(g, Label, v.LabelFont ?? FontIn(v), c, inner, DAlign.MiddleLeft, false, true); return; }
            Resco.Drawing.Paint.Text(g, Text, FontIn(v), c, inner, DAlign.MiddleLeft, false, true);
            Resco.Drawing.Paint.Text(g, Label, v.LabelFont ?? FontIn(v), c, new Rectangle(inner.X + inner.Width / 2, inner.Y, inner.Width / 2 - ArrowSpace, inner.Height), DAlign.MiddleRight, false, true);
        }

        internal virtual int ArrowSpace => 0;
        internal override void Tapped(UIOptionView v) { if (Enabled) v.Select(this); }
    }

    /// <summary>An option label that leads to another page, shown with an arrow bitmap at its right.</summary>
    public class OptionBasePage : OptionLabel
    {
        public Bitmap ArrowBitmap { get; set; }
        public OptionLabelType OptionLabelType { get; set; } = OptionLabelType.Arrow;
        public OptionBasePage() { }
        public OptionBasePage(OptionLabelType type, string label, string text) { OptionLabelType = type; Label = label; Text = text; }
        internal override int ArrowSpace => ArrowBitmap != null ? ArrowBitmap.Width + 4 : 0;

        internal override void Paint(System.Drawing.Graphics g, Rectangle r, UIOptionView v, bool selected)
        {
            base.Paint(g, r, v, selected);
            if (ArrowBitmap != null)
                g.DrawImage(ArrowBitmap, r.Right - ArrowBitmap.Width - 4, r.Y + (r.Height - ArrowBitmap.Height) / 2, ArrowBitmap.Width, ArrowBitmap.Height);
        }
    }

    public class OptionCheckBox : OptionItem
    {
        bool mChecked;
        public bool Checked { get => mChecked; set { mChecked = value; Invalidate(); } }
        public event EventHandler CheckedChanged;
        internal override void Tapped(UIOptionView v) { if (!Enabled) return; Checked = !Checked; CheckedChanged?.Invoke(this, EventArgs.Empty); }
        internal override void Paint(System.Drawing.Graphics g, Rectangle r, UIOptionView v, bool selected)
        {
            base.Paint(g, new Rectangle(r.X, r.Y, r.Width - 30, r.Height), v, selected);
            var box = new Rectangle(r.Right - 26, r.Y + (r.Height - 18) / 2, 18, 18);
            using (var pen = new Pen(ColorIn(v), 2)) { g.DrawRectangle(pen, box); if (mChecked) g.DrawLines(pen, new[] { new Point(box.X + 3, box.Y + 9), new Point(box.X + 7, box.Bottom - 3), new Point(box.Right - 3, box.Y + 3) }); }
        }
    }

    public class OptionSwitchButton : OptionCheckBox { }

    public class OptionItemCollection : Collection<OptionItem>
    {
        readonly OptionSection mOwner;
        internal OptionItemCollection(OptionSection owner) { mOwner = owner; }
        protected override void InsertItem(int index, OptionItem item) { item.Section = mOwner; base.InsertItem(index, item); mOwner.View?.Invalidate(); }
        protected override void RemoveItem(int index) { this[index].Section = null; base.RemoveItem(index); mOwner.View?.Invalidate(); }
        protected override void ClearItems() { foreach (var i in this) i.Section = null; base.ClearItems(); mOwner.View?.Invalidate(); }
    }

    /// <summary>A titled group of option rows.</summary>
    public class OptionSection : IDisposable
    {
        string mText = "";
        internal UIOptionView View;
        public string Name { get; set; }
        public string Text { get => mText; set { mText = value ?? ""; View?.Invalidate(); } }
        public int Spacing { get; set; }
        public OptionItemCollection Items { get; }
        public OptionSection() { Items = new OptionItemCollection(this); }
        public void Dispose() { }
    }

    public class OptionSectionCollection : Collection<OptionSection>
    {
        readonly UIOptionView mOwner;
        internal OptionSectionCollection(UIOptionView owner) { mOwner = owner; }
        protected override void InsertItem(int index, OptionSection item) { item.View = mOwner; base.InsertItem(index, item); mOwner.Invalidate(); }
        protected override void RemoveItem(int index) { this[index].View = null; base.RemoveItem(index); mOwner.Invalidate(); }
        protected override void ClearItems() { foreach (var s in this) s.View = null; base.ClearItems(); mOwner.Invalidate(); }
    }

    /// <summary>Sections of option rows under their headers; tapping a label selects it and raises SelectionChanged.</summary>
    public class UIOptionView : UIRowsElement
    {
        OptionLabel mSelected;
        public OptionSectionCollection Sections { get; }
        public int RowHeight { get; set; } = 40;
        public Color RowColor { get; set; } = Color.Transparent;
        public Font HeaderFont { get; set; }
        public Color HeaderForeColor { get; set; } = Color.Empty;
        public Font LabelFont { get; set; }
        public int PageAnimationDelay { get; set; }
        public event EventHandler SelectionChanged;

        public UIOptionView() { Sections = new OptionSectionCollection(this); }

        /// <summary>A section header is as high as its font needs, at most a row.</summary>
        int HeaderHeight => Math.Min(RowHeight, (HeaderFont ?? Font).Height + 6);

        public OptionLabel SelectedItem
        {
            get => mSelected;
            set { if (mSelected == value) return; Select(value); }
        }

        /// <summary>A tap selects its row and raises SelectionChanged, also when the row was already selected.</summary>
        internal void Select(OptionLabel item) { mSelected = item; Invalidate(); SelectionChanged?.Invoke(this, EventArgs.Empty); }

        /// <summary>Each visible row with its top in content coordinates (item null for a section header).</summary>
        IEnumerable<KeyValuePair<int, object>> Rows()
        {
            int y = 0;
            foreach (var s in Sections)
            {
                if (s.Text.Length > 0) { yield return new KeyValuePair<int, object>(y, s); y += HeaderHeight; }
                foreach (var i in s.Items)
                    if (i.Visible) { yield return new KeyValuePair<int, object>(y, i); y += RowHeight; }
                y += s.Spacing;
            }
        }

        protected override int ContentHeight { get { int h = 0; foreach (var s in Sections) { h += s.Spacing + (s.Text.Length > 0 ? HeaderHeight : 0); foreach (var i in s.Items) if (i.Visible) h += RowHeight; } return h; } }

        protected override void PaintRows(System.Drawing.Graphics g, Rectangle area)
        {
            foreach (var row in Rows())
            {
                var r = new Rectangle(area.X, area.Y + row.Key - Offset, area.Width, RowHeight);
                if (r.Bottom < area.Y) continue;
                if (r.Y > area.Bottom) break;
                if (row.Value is OptionSection s)
                {
                    r.Height = HeaderHeight;
                    Resco.Drawing.Paint.Text(g, s.Text, HeaderFont ?? Font, HeaderForeColor.IsEmpty ? ForeColor : HeaderForeColor, Rectangle.Inflate(r, -4, 0), DAlign.MiddleLeft, false, true);
                    continue;
                }
                var item = (OptionItem)row.Value;
                var back = item.BackColor.A != 0 ? item.BackColor : RowColor;
                if (back.A != 0) using (var b = new SolidBrush(back)) g.FillRectangle(b, r);
                item.Paint(g, r, this, item == mSelected);
                using (var pen = new Pen(Color.FromArgb(80, Color.Gray))) g.DrawLine(pen, r.X, r.Bottom - 1, r.Right, r.Bottom - 1);
            }
        }

        protected override void RowClicked(int y)
        {
            foreach (var row in Rows())
                if (y >= row.Key && y < row.Key + (row.Value is OptionSection ? HeaderHeight : RowHeight)) { (row.Value as OptionItem)?.Tapped(this); return; }
        }
    }
}
