// Stands in for Resco.UIElements (the Resco handheld toolkit's light-weight element tree): elements
// with a layout, colours, border and padding, panels and grid panels that place them, mouse events,
// focus and drag scrolling. Elements are not controls: a UIElementPanelControl hosts, paints and
// feeds them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Resco.Drawing;
using Resco.UIElements.Controls;

namespace Resco.UIElements
{
    public enum HAlignment { Left, Center, Right, Stretch }
    public enum VAlignment { Top, Center, Bottom, Stretch }
    public enum GridLineValueType { Absolute, Pixel, Pixels, Auto, Proportional, Star, Weight, Percent }
    public enum ScrollDirection { None, Horizontal, Vertical, Both }
    public enum BounceMode { None, Horizontal, Vertical, Both }
    public enum ScrollBarsMode { None, AutoVertical, AutoHorizontal, ScrollBar, Indicator }
    public enum ScrollBarArrowButtonsLayout { Opposite, NoButtons, Together }
    public enum TextImageRelation { Overlay, ImageBeforeText, TextBeforeImage, ImageAboveText, TextAboveImage }
    public enum ImageSizeMode { Normal, Center, Centered, Stretch, Zoom }
    [Flags] public enum UIAnchorStyles { None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8 }

    public struct Thickness
    {
        public int Left, Top, Right, Bottom;
        public Thickness(int all) : this(all, all, all, all) { }
        public Thickness(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public Rectangle Deflate(Rectangle r) => new Rectangle(r.X + Left, r.Y + Top, Math.Max(0, r.Width - Left - Right), Math.Max(0, r.Height - Top - Bottom));
    }

    /// <summary>Where an element sits in the slot its parent gives it: alignment, margins and size.</summary>
    public class ElementLayout
    {
        public HAlignment HorizontalAlignment;
        public VAlignment VerticalAlignment;
        public int Left, Top, Right, Bottom, Width, Height;

        public ElementLayout() : this(HAlignment.Left, VAlignment.Top, 0, 0, 0, 0, 100, 30) { }
        public ElementLayout(HAlignment h, VAlignment v, int left, int top, int right, int bottom, int width, int height)
        {
            HorizontalAlignment = h; VerticalAlignment = v;
            Left = left; Top = top; Right = right; Bottom = bottom; Width = width; Height = height;
        }

        static void Place(int start, int length, int before, int after, int size, int mode, out int pos, out int len)
        {
            switch (mode)
            {
                case 1: len = size; pos = start + (length - size) / 2 + before - after; break;
                case 2: len = size; pos = start + length - after - size; break;
                case 3: len = Math.Max(0, length - before - after); pos = start + before; break;
                default: len = size; pos = start + before; break;
            }
        }

        public Rectangle Place(Rectangle slot)
        {
            Place(slot.X, slot.Width, Left, Right, Width, (int)HorizontalAlignment, out int x, out int w);
            Place(slot.Y, slot.Height, Top, Bottom, Height, (int)VerticalAlignment, out int y, out int h);
            return new Rectangle(x, y, w, h);
        }
    }

    public class UIMouseEventArgs : EventArgs
    {
        public MouseButtons Button { get; }
        public int X { get; }
        public int Y { get; }
        public Point Location => new Point(X, Y);
        public UIMouseEventArgs(MouseButtons button, int x, int y) { Button = button; X = x; Y = y; }
    }

    public delegate void UIMouseEventHandler(object sender, UIMouseEventArgs e);

    /// <summary>A binding of an element property to a data member, kept with the element.</summary>
    public class ElementBinding
    {
        public string PropertyName { get; }
        public string DataMember { get; }
        public DataSourceUpdateMode UpdateMode { get; }
        public bool FormattingEnabled { get; }
        public ElementBinding(string propertyName, string dataMember) : this(propertyName, dataMember, DataSourceUpdateMode.OnValidation, false) { }
        public ElementBinding(string propertyName, string dataMember, DataSourceUpdateMode mode, bool formattingEnabled)
        {
            PropertyName = propertyName; DataMember = dataMember; UpdateMode = mode; FormattingEnabled = formattingEnabled;
        }
    }

    /// <summary>A background of a state (pressed, progress fill): a colour, a gradient or an image.</summary>
    public class ElementBackground
    {
        public Color BackColor = Color.Empty;
        public GradientColor Gradient;
        public Image Image;
        internal bool Paint(System.Drawing.Graphics g, Rectangle r, int radius)
        {
            using (var path = Resco.Drawing.Paint.Rounded(r, radius))
            {
                if (Gradient != null) { Gradient.Fill(g, r, path); return true; }
                if (BackColor.A != 0 && !BackColor.IsEmpty) { using (var b = new SolidBrush(BackColor)) g.FillPath(b, path); return true; }
            }
            if (Image != null) { g.DrawImage(Image, r); return true; }
            return false;
        }
    }

    public class UIElement : IDisposable
    {
        UIElementPanel mParent;
        ElementLayout mLayout = new ElementLayout();
        bool mVisible = true, mEnabled = true;
        Color mBack = Color.Transparent, mFore = Color.Empty, mBorder = Color.Empty;
        Font mFont;
        int mBorderThickness, mRadius;
        GradientColor mGradient;
        Thickness mPadding;

        public string Name { get; set; }
        public object Tag { get; set; }
        public int TabIndex { get; set; }
        public bool IsFocusable { get; set; } = true;
        /// <summary>False lets taps pass through the element to what lies under it.</summary>
        public bool IsHitTestVisible { get; set; } = true;
        public bool InvokeRequired => Host != null && Host.InvokeRequired;
        internal int GridColumn, GridRow;

        /// <summary>Absolute place in the host control, set by the last layout pass.</summary>
        public Rectangle Bounds { get; internal set; }
        public UIElementPanel Parent => mParent;
        internal UIElementPanel ParentInternal { set => mParent = value; }
        internal UIElementControl OwnerControl;

        public virtual UIElementControl Host => OwnerControl ?? mParent?.Host;

        public ElementLayout Layout { get => mLayout; set { mLayout = value ?? new ElementLayout(); Invalidate(); } }
        public virtual bool Visible { get => mVisible; set { mVisible = value; Invalidate(); } }
        public bool Enabled { get => mEnabled; set { mEnabled = value; Invalidate(); } }
        public Color BackColor { get => mBack; set { mBack = value; Invalidate(); } }
        public Color ForeColor { get => !mFore.IsEmpty ? mFore : mParent != null ? mParent.ForeColor : Host != null ? Host.ForeColor : Color.Black; set { mFore = value; Invalidate(); } }
        public Font Font { get => mFont ?? mParent?.Font ?? Host?.Font ?? Control.DefaultFont; set { mFont = value; Invalidate(); } }
        internal Font OwnFont => mFont;
        internal Color OwnForeColor => mFore;
        public Color BorderColor { get => mBorder; set { mBorder = value; Invalidate(); } }
        public int BorderThickness { get => mBorderThickness; set { mBorderThickness = value; Invalidate(); } }
        public int RoundedCornerRadius { get => mRadius; set { mRadius = value; Invalidate(); } }
        public GradientColor BackgroundGradient { get => mGradient; set { mGradient = value; Invalidate(); } }
        public Thickness Padding { get => mPadding; set { mPadding = value; Invalidate(); } }
        public List<ElementBinding> DataBindings { get; } = new List<ElementBinding>();

        /// <summary>Left/top of the element in its parent's slot (the layout margins).</summary>
        public Point Location
        {
            get => new Point(mLayout.Left, mLayout.Top);
            set { mLayout = new ElementLayout(mLayout.HorizontalAlignment, mLayout.VerticalAlignment, value.X, value.Y, mLayout.Right, mLayout.Bottom, mLayout.Width, mLayout.Height); Invalidate(); }
        }

        public Size Size
        {
            get => new Size(mLayout.Width, mLayout.Height);
            set { mLayout = new ElementLayout(mLayout.HorizontalAlignment, mLayout.VerticalAlignment, mLayout.Left, mLayout.Top, mLayout.Right, mLayout.Bottom, value.Width, value.Height); Invalidate(); }
        }

        public event UIMouseEventHandler Click;
        public event UIMouseEventHandler MouseDown;
        public event UIMouseEventHandler MouseUp;

        internal bool HasMouseHandlers => Click != null || MouseDown != null || MouseUp != null;
        /// <summary>Elements that react to the mouse by themselves (buttons, lists, boxes).</summary>
        protected internal virtual bool IsInteractive => false;
        internal bool Pressed;

        public bool Focused => Host != null && Host.FocusedElement == this;

        public void Focus()
        {
            var h = Host;
            if (h == null) return;
            h.FocusedElement = this;
            if (!h.Focused && h.CanFocus) h.Focus();
            Invalidate();
        }

        public void Invalidate() => Host?.InvalidateSafe();

        /// <summary>Places the element in the slot it is given, then its own content.</summary>
        protected internal virtual void Arrange(Rectangle slot) => Bounds = mLayout.Place(slot);

        /// <summary>Inner area: bounds less border and padding.</summary>
        protected Rectangle ContentBounds => mPadding.Deflate(new Thickness(mBorderThickness).Deflate(Bounds));

        protected internal void PaintAll(System.Drawing.Graphics g)
        {
            if (!mVisible || Bounds.Width <= 0 || Bounds.Height <= 0) return;
            PaintBackground(g);
            OnPaint(g);
            PaintBorder(g);
        }

        protected virtual void PaintBackground(System.Drawing.Graphics g)
        {
            using (var path = Resco.Drawing.Paint.Rounded(Bounds, mRadius))
            {
                if (mGradient != null) mGradient.Fill(g, Bounds, path);
                else if (mBack.A != 0) using (var b = new SolidBrush(mBack)) g.FillPath(b, path);
            }
        }

        protected virtual void PaintBorder(System.Drawing.Graphics g)
        {
            if (mBorderThickness <= 0 || mBorder.IsEmpty || mBorder.A == 0) return;
            var r = new Rectangle(Bounds.X + mBorderThickness / 2, Bounds.Y + mBorderThickness / 2, Bounds.Width - mBorderThickness, Bounds.Height - mBorderThickness);
            using (var pen = new Pen(mBorder, mBorderThickness))
            using (var path = Resco.Drawing.Paint.Rounded(r, mRadius))
                g.DrawPath(pen, path);
        }

        protected virtual void OnPaint(System.Drawing.Graphics g) { }

        /// <summary>The deepest visible, enabled element under p that takes the mouse.</summary>
        protected internal virtual UIElement HitTest(Point p)
        {
            if (!mVisible || !mEnabled || !IsHitTestVisible || !Bounds.Contains(p)) return null;
            return IsInteractive || HasMouseHandlers ? this : null;
        }

        protected internal virtual void OnMouseDown(UIMouseEventArgs e) { Pressed = true; MouseDown?.Invoke(this, e); Invalidate(); }
        protected internal virtual void OnMouseUp(UIMouseEventArgs e) { Pressed = false; MouseUp?.Invoke(this, e); Invalidate(); }
        protected internal virtual void OnClick(UIMouseEventArgs e) => Click?.Invoke(this, e);
        protected internal virtual void OnKeyPress(KeyPressEventArgs e) { }
        protected internal virtual void OnKeyDown(KeyEventArgs e) { }

        /// <summary>A drag of dy pixels over the element; true when it scrolled.</summary>
        protected internal virtual bool OnDrag(int dx, int dy) => mParent != null && mParent.OnDrag(dx, dy);

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { }
    }

    public class UIElementCollection : Collection<UIElement>
    {
        readonly UIElementPanel mOwner;
        public UIElementCollection(UIElementPanel owner) { mOwner = owner; }

        public void Add(UIElement e, int column, int row)
        {
            e.GridColumn = column; e.GridRow = row;
            Add(e);
        }

        protected override void InsertItem(int index, UIElement item)
        {
            item.ParentInternal = mOwner;
            base.InsertItem(index, item);
            mOwner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].ParentInternal = null;
            base.RemoveItem(index);
            mOwner.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (var e in this) e.ParentInternal = null;
            base.ClearItems();
            mOwner.Invalidate();
        }
    }

    /// <summary>An element that holds children and scrolls them when they do not fit.</summary>
    public class UIElementPanel : UIElement
    {
        public UIElementCollection Children { get; }
        public ScrollDirection AllowedScrollDirection { get; set; } = ScrollDirection.None;
        public bool EnableScroll { get; set; } = true;
        public BounceMode BounceMode { get; set; }
        public ScrollBars ScrollBarsVisibility { get; set; }
        public int ScrollOffset { get; protected set; }
        protected int ContentHeight;

        public UIElementPanel() { Children = new UIElementCollection(this); }

        protected internal override void Arrange(Rectangle slot)
        {
            base.Arrange(slot);
            ArrangeChildren(ContentBounds);
        }

        protected virtual void ArrangeChildren(Rectangle inner)
        {
            int bottom = inner.Y;
            foreach (var c in Children)
            {
                c.Arrange(new Rectangle(inner.X, inner.Y - ScrollOffset, inner.Width, inner.Height));
                if (c.Visible) bottom = Math.Max(bottom, c.Bounds.Bottom + ScrollOffset);
            }
            ContentHeight = bottom - inner.Y;
        }

        protected override void OnPaint(System.Drawing.Graphics g)
        {
            var clip = g.Clip;
            g.SetClip(Bounds, System.Drawing.Drawing2D.CombineMode.Intersect);
            foreach (var c in Children) c.PaintAll(g);
            g.Clip = clip;
        }

        protected internal override UIElement HitTest(Point p)
        {
            if (!Visible || !Enabled || !Bounds.Contains(p)) return null;
            for (int i = Children.Count - 1; i >= 0; i--)
            {
                var hit = Children[i].HitTest(p);
                if (hit != null) return hit;
            }
            return HasMouseHandlers || CanScroll ? this : null;
        }

        bool CanScroll => EnableScroll && AllowedScrollDirection != ScrollDirection.None && ContentHeight > ContentBounds.Height;

        protected internal override bool OnDrag(int dx, int dy)
        {
            if (CanScroll && dy != 0)
            {
                int max = Math.Max(0, ContentHeight - ContentBounds.Height);
                int o = Math.Max(0, Math.Min(max, ScrollOffset - dy));
                if (o != ScrollOffset) { ScrollOffset = o; Invalidate(); return true; }
            }
            return base.OnDrag(dx, dy);
        }

        /// <summary>
        /// Does nothing in this stub, so layout is never held back and ResumeElementLayout only
        /// repaints, whereas the Resco panel holds off its layout between these two calls and lays
        /// out again on resume.
        /// </summary>
        public void SuspendElementLayout() { }
        public void ResumeElementLayout(bool performLayout) => Invalidate();
    }

    public class UIPanel : UIElementPanel { }

    /// <summary>A panel used as a user-made element: sized by Size, laid out like any panel.</summary>
    public class UIUserPanel : UIPanel
    {
        public AutoScaleMode AutoScaleMode { get; set; }
        /// <summary>
        /// Empty in this stub, so layout still runs on every paint, resize and tap, whereas the
        /// Resco panel, like a WinForms control, holds off layout until ResumeLayout is called.
        /// </summary>
        public void SuspendLayout() { }
        public void ResumeLayout() => Invalidate();
        public void ResumeLayout(bool performLayout) => Invalidate();
    }

    public class GridLinePosition
    {
        public double Value;
        public GridLineValueType ValueType;
        public bool Visible;
        public GridLinePosition(double value, GridLineValueType type, bool visible) { Value = value; ValueType = type; Visible = visible; }
        internal bool Fixed => ValueType == GridLineValueType.Absolute || ValueType == GridLineValueType.Pixel || ValueType == GridLineValueType.Pixels || ValueType == GridLineValueType.Auto;
    }

    /// <summary>Places each child in the cell of its column and row: fixed lines take their pixels, the rest share what is left by weight.</summary>
    public class UIGridPanel : UIElementPanel
    {
        public List<GridLinePosition> Columns { get; } = new List<GridLinePosition>();
        public List<GridLinePosition> Rows { get; } = new List<GridLinePosition>();

        static int[] Split(List<GridLinePosition> lines, int start, int length)
        {
            if (lines.Count == 0) return new[] { start, start + length };
            double fixedSum = 0, weightSum = 0;
            foreach (var l in lines) if (l.Fixed) fixedSum += l.Value; else weightSum += l.Value;
            double rest = Math.Max(0, length - fixedSum), pos = start;
            var edges = new int[lines.Count + 1];
            edges[0] = start;
            for (int i = 0; i < lines.Count; i++)
            {
                pos += lines[i].Fixed ? lines[i].Value : weightSum > 0 ? rest * lines[i].Value / weightSum : 0;
                edges[i + 1] = (int)Math.Round(pos);
            }
            return edges;
        }

        protected override void ArrangeChildren(Rectangle inner)
        {
            int[] xs = Split(Columns, inner.X, inner.Width), ys = Split(Rows, inner.Y, inner.Height);
            foreach (var c in Children)
            {
                int col = Math.Min(c.GridColumn, xs.Length - 2), row = Math.Min(c.GridRow, ys.Length - 2);
                c.Arrange(new Rectangle(xs[col], ys[row], xs[col + 1] - xs[col], ys[row + 1] - ys[row]));
            }
            ContentHeight = inner.Height;
        }
    }
}

namespace Resco.UIElements.Controls
{
    /// <summary>A WinForms control that hosts an element tree: lays it out, paints it and routes mouse and keys to it.</summary>
    public class UIElementControl : Resco.Drawing.PaintedControl
    {
        readonly UIElementPanel mRoot = new UIPanel();
        UIElement mPressed, mFocused;
        Point mDown, mLast;
        bool mDragging;

        public UIElementControl()
        {
            SetStyle(ControlStyles.Selectable, true);
            mRoot.OwnerControl = this;
            mRoot.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 0, 0);
        }

        public UIElementCollection Children => mRoot.Children;
        public GradientColor BackgroundGradient { get => mRoot.BackgroundGradient; set => mRoot.BackgroundGradient = value; }
        public Color BorderColor { get => mRoot.BorderColor; set => mRoot.BorderColor = value; }
        public int BorderThickness { get => mRoot.BorderThickness; set => mRoot.BorderThickness = value; }
        public ScrollDirection AllowedScrollDirection { get => mRoot.AllowedScrollDirection; set => mRoot.AllowedScrollDirection = value; }
        public BounceMode BounceMode { get; set; }
        public ScrollBars ScrollBarsVisibility { get; set; }

        /// <summary>The element that takes the keys typed into this control.</summary>
        public UIElement FocusedElement
        {
            get => mFocused;
            set { mFocused = value; if (value is UITextBox t) UITextBox.LastFocused = t; Invalidate(); }
        }

        /// <summary>
        /// Does nothing in this stub, so ResumeElementLayout only repaints and layout still runs on
        /// every paint, resize and tap, whereas the Resco control holds off layout until
        /// ResumeElementLayout is called.
        /// </summary>
        public void SuspendElementLayout() { }
        public void ResumeElementLayout(bool performLayout) => Invalidate();

        internal void InvalidateSafe()
        {
            if (!IsHandleCreated || IsDisposed) return;
            if (InvokeRequired) BeginInvoke((MethodInvoker)Invalidate); else Invalidate();
        }

        void DoLayout() => mRoot.Arrange(ClientRectangle);

        protected override void OnResize(EventArgs e) { base.OnResize(e); DoLayout(); }

        /// <summary>Lays the elements out now (it is otherwise done on paint and on each tap).</summary>

        protected override void Draw(System.Drawing.Graphics g)
        {
            DoLayout();
            using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, ClientRectangle);
            mRoot.PaintAll(g);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            DoLayout();
            mDown = mLast = e.Location;
            mDragging = false;
            mPressed = mRoot.HitTest(e.Location);
            if (mPressed == null) return;
            if (mPressed.IsFocusable && mPressed.IsInteractive) FocusedElement = mPressed;
            if (CanFocus && !Focused) Focus();
            mPressed.OnMouseDown(new UIMouseEventArgs(e.Button, e.X, e.Y));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mPressed == null || e.Button == MouseButtons.None) return;
            if (!mDragging && Math.Abs(e.Y - mDown.Y) + Math.Abs(e.X - mDown.X) < 8) return;
            if (mPressed.OnDrag(e.X - mLast.X, e.Y - mLast.Y)) mDragging = true;
            mLast = e.Location;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var el = mPressed;
            mPressed = null;
            if (el == null) return;
            // The mouse is let go first: a dialog the tap opens then takes the next tap itself.
            Capture = false;
            var args = new UIMouseEventArgs(e.Button, e.X, e.Y);
            el.OnMouseUp(args);
            if (!mDragging && el.Bounds.Contains(e.Location) && el.Enabled) el.OnClick(args);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            DoLayout();
            (mRoot.HitTest(e.Location) ?? mRoot).OnDrag(0, e.Delta / 3);
        }

        protected override bool IsInputKey(Keys keyData) => mFocused is UITextBox || base.IsInputKey(keyData);

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled) mFocused?.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled) mFocused?.OnKeyDown(e);
        }
    }

    public class UIElementPanelControl : UIElementControl { }
}
