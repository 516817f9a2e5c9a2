// Stands in for Resco.Controls.SmartGrid and Resco.Controls.ScrollBar (the Resco handheld toolkit's
// data grid and its scroll bar): columns with header texts and named styles, rows of strings, a
// selected row, cell and header click events, per-cell style customising and vertical scrolling.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.SmartGrid
{
    public enum Alignment { Left, Center, Right }
    public enum CellEditType { None, TextBox, CheckBox }
    public enum EditMode { Auto, OnF2, OnClick }
    public enum CustomizeCellMode { Auto, VirtualMode }

    public class Style
    {
        public string Name { get; set; }
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public Font Font { get; set; }
        public Color CheckBoxBackColor { get; set; } = Color.Empty;
        public Color CheckBoxForeColor { get; set; } = Color.Empty;
    }

    public class StyleCollection : Collection<Style>
    {
        public Style this[string name] { get { if (name == null) return null; foreach (var s in this) if (s.Name == name) return s; return null; } }
    }

    public class Column
    {
        internal SmartGrid Grid;
        public string Name { get; set; }
        public string HeaderText { get; set; } = "";
        int mWidth = 60;
        /// <summary>A new width shows at once.</summary>
        public int Width { get => mWidth; set { mWidth = value; Grid?.Changed(); } }
        public bool Visible { get; set; } = true;
        public Alignment Alignment { get; set; }
        public string Style { get; set; }
        public string AlternatingStyle { get; set; }
        public string SelectionStyle { get; set; }
        public string HeaderStyle { get; set; }
        public CellEditType CellEdit { get; set; }
        public EditMode EditMode { get; set; }
        public bool CustomizeCells { get; set; }
        public int Index => Grid != null ? Grid.Columns.IndexOf(this) : -1;
    }

    public class ColumnCollection : Collection<Column>
    {
        readonly SmartGrid mGrid;
        internal ColumnCollection(SmartGrid g) { mGrid = g; }
        public Column this[string name] { get { foreach (var c in this) if (c.Name == name) return c; return null; } }
        protected override void InsertItem(int index, Column item) { item.Grid = mGrid; base.InsertItem(index, item); mGrid.Changed(); }
    }

    /// <summary>A row of cell values, one per column.</summary>
    public class Row
    {
        internal SmartGrid Grid;
        public int Height { get; set; }
        public object Tag { get; set; }
        public string[] StringData { get; set; }
        public Row() { }
        public Row(int height, string[] data) { Height = height; StringData = data; }
        public Row(string[] data) { StringData = data; }

        public object this[int column]
        {
            get => StringData != null && column >= 0 && column < StringData.Length ? StringData[column] : null;
            set
            {
                if (StringData == null) StringData = new string[Math.Max(column + 1, Grid?.Columns.Count ?? 0)];
                if (column >= StringData.Length) { var d = StringData; Array.Resize(ref d, column + 1); StringData = d; }
                StringData[column] = value?.ToString();
                Grid?.Changed();
            }
        }

        public int Index => Grid != null ? Grid.Rows.IndexOf(this) : -1;
    }

    public class RowCollection : Collection<Row>
    {
        readonly SmartGrid mGrid;
        internal RowCollection(SmartGrid g) { mGrid = g; }
        protected override void InsertItem(int index, Row item) { item.Grid = mGrid; base.InsertItem(index, item); mGrid.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); mGrid.RowsRemoved(); }
        protected override void ClearItems() { base.ClearItems(); mGrid.RowsRemoved(); }
        protected override void SetItem(int index, Row item) { item.Grid = mGrid; base.SetItem(index, item); mGrid.Changed(); }

        /// <summary>Sorts the rows by the text of one column.</summary>
        public void Sort(int column, bool ascending)
        {
            var selected = mGrid.SelectedRow >= 0 ? this[mGrid.SelectedRow] : null;
            var l = new List<Row>(this);
            l.Sort((a, b) => (ascending ? 1 : -1) * string.Compare(a[column] as string, b[column] as string, StringComparison.CurrentCulture));
            for (int i = 0; i < l.Count; i++) Items[i] = l[i];
            if (selected != null) mGrid.SelectedRow = IndexOf(selected);
            mGrid.Changed();
        }
    }

    /// <summary>A cell: a row and a column of the grid.</summary>
    public class Cell
    {
        readonly SmartGrid mGrid;
        public Row Row { get; }
        public int ColumnIndex { get; }
        public Style Style { get; set; }
        public Cell(SmartGrid grid, Row row, int column) { mGrid = grid; Row = row; ColumnIndex = column; }
        public int RowIndex => mGrid.Rows.IndexOf(Row);
        public bool Selected => RowIndex >= 0 && RowIndex == mGrid.SelectedRowIndex;
        public object Data { get => Row[ColumnIndex]; set => Row[ColumnIndex] = value; }
    }

    public class CellEventArgs : EventArgs
    {
        public Cell Cell { get; }
        public CellEventArgs(Cell cell) { Cell = cell; }
    }

    public class CustomizeCellEventArgs : CellEventArgs { public CustomizeCellEventArgs(Cell cell) : base(cell) { } }

    public class CheckBoxEditEventArgs : CellEventArgs
    {
        public bool Checked { get; }
        public CheckBoxEditEventArgs(Cell cell, bool isChecked) : base(cell) { Checked = isChecked; }
    }

    public delegate void CellClickHandler(object sender, CellEventArgs e);
    public delegate void CustomizeCellHandler(object sender, CustomizeCellEventArgs e);
    public delegate void CheckBoxEditHandler(object sender, CheckBoxEditEventArgs e);

    /// <summary>The grid: a header row, then the rows that fit, from TopRow; tapping a row selects it.</summary>
    public class SmartGrid : Resco.Drawing.PaintedControl, System.ComponentModel.ISupportInitialize
    {
        int mSelected = -1, mTopRow, mInit;
        bool mPainting;
        Resco.Controls.ScrollBar.VScrollBar mVScroll;
        Point mDown;
        bool mDragged;

        public ColumnCollection Columns { get; }
        public RowCollection Rows { get; }
        public StyleCollection Styles { get; } = new StyleCollection();
        public bool AllowResize { get; set; }
        public Color AlternatingForeColor { get; set; }
        public bool AutoFocusOnClick { get; set; }
        public Color BackgroundColor { get; set; } = Color.White;
        public Color BorderColor { get; set; } = Color.Gray;
        public int ColumnHeaderHeight { get; set; } = 24;
        public bool ColumnHeaders { get; set; } = true;
        public CustomizeCellMode CustomizeCellMode { get; set; }
        public bool FullRowSelect { get; set; }
        public Font HeaderFont { get; set; }
        public bool HeaderVistaStyle { get; set; }
        public int RowHeight { get; set; } = 20;
        public ScrollBars ScrollBars { get; set; }
        public int ScrollWidth { get; set; }
        public bool SelectionVistaStyle { get; set; }
        public bool KeyNavigation { get; set; } = true;

        public event CellClickHandler CellClick;
        public event CellClickHandler HeaderClick;
        public event CustomizeCellHandler CustomizeCell;
        public event CheckBoxEditHandler CheckBoxEdit;
        public event EventHandler SelectionChanged;

        public SmartGrid()
        {
            Columns = new ColumnCollection(this);
            Rows = new RowCollection(this);
            SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>An outside scroll bar that follows and moves the grid's top row.</summary>
        public Resco.Controls.ScrollBar.VScrollBar VScrollBar
        {
            get => mVScroll;
            set
            {
                if (mVScroll != null) mVScroll.ValueChanged -= new EventHandler(this.OnScrollValue);
                mVScroll = value;
                if (value != null) value.ValueChanged += new EventHandler(this.OnScrollValue);
                UpdateScroll();
            }
        }

        void OnScrollValue(object s, EventArgs e) { if (mVScroll.Value != mTopRow) { mTopRow = mVScroll.Value; Invalidate(); } }

        public int SelectedRowIndex => mSelected;
        public Cell SelectedCell => mSelected >= 0 && mSelected < Rows.Count ? new Cell(this, Rows[mSelected], 0) : null;

        public int TopRow
        {
            get => mTopRow;
            set { mTopRow = Math.Max(0, Math.Min(value, Math.Max(0, Rows.Count - VisibleRows))); UpdateScroll(); Invalidate(); }
        }

        public int SelectedRow
        {
            get => mSelected;
            set
            {
                if (value < -1 || value >= Rows.Count) value = -1;
                if (value == mSelected) return;
                mSelected = value;
                if (value >= 0 && value < mTopRow) TopRow = value;
                else if (value >= mTopRow + VisibleRows) TopRow = value - VisibleRows + 1;
                Invalidate();
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        int HeaderHeight => ColumnHeaders ? ColumnHeaderHeight : 0;
        int VisibleRows => Math.Max(1, (ClientSize.Height - HeaderHeight) / Math.Max(1, RowHeight));

        public void BeginInit() => mInit++;
        public void EndInit() { if (mInit > 0) mInit--; if (mInit == 0) Changed(); }

        internal void Changed() { if (mInit == 0 && !mPainting) { UpdateScroll(); if (IsHandleCreated) Invalidate(); } }
        internal void RowsRemoved() { if (mSelected >= Rows.Count) mSelected = -1; mTopRow = Math.Max(0, Math.Min(mTopRow, Rows.Count - 1)); Changed(); }

        void UpdateScroll()
        {
            if (mVScroll == null) return;
            mVScroll.Maximum = Math.Max(0, Rows.Count - VisibleRows);
            mVScroll.LargeChange = VisibleRows;
            mVScroll.Value = Math.Min(mTopRow, mVScroll.Maximum);
        }

        Style StyleOf(string name) => Styles[name];

        protected override void Draw(System.Drawing.Graphics g)
        {
            mPainting = true;
            try { PaintGrid(g); } finally { mPainting = false; }
        }

        void PaintGrid(System.Drawing.Graphics g)
        {
            using (var b = new SolidBrush(BackgroundColor)) g.FillRectangle(b, ClientRectangle);
            int x = 0, h = HeaderHeight;
            if (h > 0)
                foreach (var c in Columns)
                {
                    if (!c.Visible || c.Width <= 0) continue;
                    var st = StyleOf(c.HeaderStyle);
                    var r = new Rectangle(x, 0, c.Width, h);
                    DrawCell(g, r, c.HeaderText, st?.Font ?? HeaderFont ?? Font, st?.ForeColor ?? ForeColor, st?.BackColor ?? Color.Empty, c.Alignment);
                    x += c.Width;
                }
            int y = h;
            for (int i = mTopRow; i < Rows.Count && y < ClientSize.Height; i++)
            {
                var row = Rows[i];
                int rh = row.Height > 0 ? row.Height : RowHeight;
                x = 0;
                for (int ci = 0; ci < Columns.Count; ci++)
                {
                    var c = Columns[ci];
                    if (!c.Visible || c.Width <= 0) continue;
                    var cell = new Cell(this, row, ci);
                    var st = StyleOf(i == mSelected ? c.SelectionStyle : (i % 2 == 1 && c.AlternatingStyle != null ? c.AlternatingStyle : c.Style));
                    cell.Style = st;
                    if (c.CustomizeCells && CustomizeCell != null) CustomizeCell(this, new CustomizeCellEventArgs(cell));
                    var sel = StyleOf(c.SelectionStyle);
                    st = cell.Style ?? st;
                    Color back = st != null && !st.BackColor.IsEmpty ? st.BackColor : (i == mSelected && sel != null ? sel.BackColor : Color.Empty);
                    Color fore = st != null && !st.ForeColor.IsEmpty ? st.ForeColor : (i % 2 == 1 && !AlternatingForeColor.IsEmpty ? AlternatingForeColor : ForeColor);
                    var r = new Rectangle(x, y, c.Width, rh);
                    if (c.CellEdit == CellEditType.CheckBox)
                    {
                        if (!back.IsEmpty) using (var b = new SolidBrush(back)) g.FillRectangle(b, r);
                        var box = new Rectangle(r.X + (r.Width - 14) / 2, r.Y + (r.Height - 14) / 2, 14, 14);
                        using (var pen = new Pen(st != null && !st.CheckBoxForeColor.IsEmpty ? st.CheckBoxForeColor : fore)) { g.DrawRectangle(pen, box); if (IsTrue(row[ci])) g.DrawLine(pen, box.X + 2, box.Y + 7, box.Right - 2, box.Y + 2); }
                    }
                    else DrawCell(g, r, row[ci] as string, st?.Font ?? Font, fore, back, c.Alignment);
                    x += c.Width;
                }
                using (var pen = new Pen(BorderColor)) g.DrawLine(pen, 0, y + rh - 1, x, y + rh - 1);
                y += rh;
            }
        }

        static bool IsTrue(object v) => v is string s && (s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase));

        static void DrawCell(System.Drawing.Graphics g, Rectangle r, string text, Font f, Color fore, Color back, Alignment a)
        {
            if (!back.IsEmpty && back.A != 0) using (var b = new SolidBrush(back)) g.FillRectangle(b, r);
            if (string.IsNullOrEmpty(text)) return;
            using (var b = new SolidBrush(fore))
            // The text wraps in its cell (a tall row shows a date over its time) and stays inside it.
            using (var sf = new StringFormat { Alignment = (StringAlignment)a, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            {
                var clip = g.Clip;
                g.SetClip(r, System.Drawing.Drawing2D.CombineMode.Intersect);
                g.DrawString(text, f, b, Rectangle.Inflate(r, -2, 0), sf);
                g.Clip = clip;
            }
        }

        int ColumnAt(int px)
        {
            int x = 0;
            for (int i = 0; i < Columns.Count; i++)
            {
                if (!Columns[i].Visible || Columns[i].Width <= 0) continue;
                if (px >= x && px < x + Columns[i].Width) return i;
                x += Columns[i].Width;
            }
            return -1;
        }

        int RowAt(int py)
        {
            int y = HeaderHeight;
            for (int i = mTopRow; i < Rows.Count; i++)
            {
                int rh = Rows[i].Height > 0 ? Rows[i].Height : RowHeight;
                if (py >= y && py < y + rh) return i;
                y += rh;
            }
            return -1;
        }

        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); mDown = e.Location; mDragged = false; if (AutoFocusOnClick && CanFocus) Focus(); }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.None) return;
            int rows = (mDown.Y - e.Y) / Math.Max(1, RowHeight);
            if (rows != 0) { TopRow = mTopRow + rows; mDown = e.Location; mDragged = true; }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (mDragged) return;
            int col = ColumnAt(e.X);
            if (e.Y < HeaderHeight)
            {
                if (col >= 0) HeaderClick?.Invoke(this, new CellEventArgs(new Cell(this, new Row(), col)));
                return;
            }
            int row = RowAt(e.Y);
            if (row < 0) return;
            SelectedRow = row;
            var cell = new Cell(this, Rows[row], Math.Max(0, col));
            if (col >= 0 && Columns[col].CellEdit == CellEditType.CheckBox)
            {
                bool v = !IsTrue(Rows[row][col]);
                Rows[row][col] = v ? "True" : "False";
                CheckBoxEdit?.Invoke(this, new CheckBoxEditEventArgs(cell, v));
            }
            CellClick?.Invoke(this, new CellEventArgs(cell));
        }

        protected override bool IsInputKey(Keys keyData) => KeyNavigation && (keyData == Keys.Up || keyData == Keys.Down) || base.IsInputKey(keyData);

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!KeyNavigation || e.Handled) return;
            if (e.KeyCode == Keys.Down && mSelected < Rows.Count - 1) SelectedRow = mSelected + 1;
            else if (e.KeyCode == Keys.Up && mSelected > 0) SelectedRow = mSelected - 1;
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); UpdateScroll(); }
    }
}

namespace Resco.Controls.ScrollBar
{
    public enum ScrollBarArrowButtonsLayout { Opposite, NoButtons, Together }
    public enum ScrollBarBorderStyle { None, Flat, Solid }
    public enum FillDirection { LeftToRight, TopToBottom }

    public class GradientColor : Resco.Drawing.GradientColor
    {
        public GradientColor(Color start, Color m1, Color m2, Color end, int off1, int off2, FillDirection dir)
            : base(start, m1, m2, end, off1, off2, dir == Resco.Controls.ScrollBar.FillDirection.TopToBottom ? Resco.Drawing.FillDirection.Vertical : Resco.Drawing.FillDirection.Horizontal) { }
    }

    public class ScrollBarThumb
    {
        public Color BorderColor { get; set; }
        public ScrollBarBorderStyle BorderStyle { get; set; }
        public GradientColor GradientColor { get; set; }
        public Color GripColor { get; set; }
    }

    /// <summary>A vertical scroll bar: a thumb in a track; tapping above or below moves a page, dragging moves the thumb.</summary>
    public class VScrollBar : Resco.Drawing.PaintedControl
    {
        int mValue, mMax;
        public ScrollBarArrowButtonsLayout ArrowButtonsLayout { get; set; }
        public int LargeChange { get; set; }
        public int SmallChange { get; set; }
        public int Minimum { get; set; }
        public int MinimumThumbHeight { get; set; } = 20;
        public ScrollBarThumb Thumb { get; set; } = new ScrollBarThumb();
        public event EventHandler ValueChanged;

        public int Maximum { get => mMax; set { mMax = Math.Max(Minimum, value); if (mValue > mMax) Value = mMax; Invalidate(); } }

        public int Value
        {
            get => mValue;
            set { value = Math.Max(Minimum, Math.Min(mMax, value)); if (value == mValue) return; mValue = value; Invalidate(); ValueChanged?.Invoke(this, EventArgs.Empty); }
        }

        Rectangle ThumbRect
        {
            get
            {
                int range = mMax - Minimum, page = Math.Max(1, LargeChange);
                int th = Math.Max(MinimumThumbHeight, Height * page / Math.Max(1, range + page));
                th = Math.Min(th, Height);
                int y = range > 0 ? (Height - th) * (mValue - Minimum) / range : 0;
                return new Rectangle(0, y, Width, th);
            }
        }

        protected override void Draw(System.Drawing.Graphics g)
        {
            using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, ClientRectangle);
            if (mMax <= Minimum) return;
            var r = ThumbRect;
            if (Thumb?.GradientColor != null) Thumb.GradientColor.Fill(g, r); else using (var b = new SolidBrush(Color.Gray)) g.FillRectangle(b, r);
            if (Thumb != null && Thumb.BorderStyle != ScrollBarBorderStyle.None) using (var p = new Pen(Thumb.BorderColor)) g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
            if (Thumb != null && !Thumb.GripColor.IsEmpty) using (var p = new Pen(Thumb.GripColor)) for (int i = -4; i <= 4; i += 4) g.DrawLine(p, r.X + 6, r.Y + r.Height / 2 + i, r.Right - 6, r.Y + r.Height / 2 + i);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var r = ThumbRect;
            int page = Math.Max(1, LargeChange);
            if (e.Y < r.Y) Value -= page; else if (e.Y >= r.Bottom) Value += page;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.None || mMax <= Minimum) return;
            int th = ThumbRect.Height;
            Value = Minimum + (int)Math.Round((double)(e.Y - th / 2) * (mMax - Minimum) / Math.Max(1, Height - th));
        }
    }
}
