// Stands in for the Resco.UIElements elements of the Resco handheld toolkit: label, button, image,
// check box, switch, progress bar, scroll bar/indicator, text box with its buttons, tab panel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Resco.Drawing;
using DAlign = Resco.Drawing.Alignment;

namespace Resco.UIElements
{
    public enum ProgressBarBarStyle { Continuous, Marquee }
    public enum ProgressBarMarqueeStyle { Continuous, Blocks }
    public enum TextBoxAction { None, Clear }
    public enum StateIcon { None, Clear }
    public enum UITextBoxButtonVisibleMode { Always, WhenNotEmpty, Never }
    public enum UITextBoxSelectionMode { None, Default }

    public class UILabel : UIElement
    {
        string mText = "";
        Image mImage;
        public string Text { get => mText; set { mText = value ?? ""; Invalidate(); } }
        /// <summary>An image drawn centred in the label, under its text.</summary>
        public Image Image { get => mImage; set { mImage = value; Invalidate(); } }
        public DAlign TextAlignment { get; set; } = DAlign.TopLeft;
        public bool AutoSize { get; set; } = true;
        public bool AutoEllipsis { get; set; }
        public Thickness TextPadding { get; set; }

        /// <summary>An auto-sized label takes the size of its text, unless it is stretched.</summary>
        protected internal override void Arrange(Rectangle slot)
        {
            base.Arrange(slot);
            if (!AutoSize || mText.Length == 0) return;
            var need = TextRenderer.MeasureText(mText, Font);
            var r = Bounds;
            if (Layout.HorizontalAlignment != HAlignment.Stretch) r.Width = Math.Max(r.Width, need.Width + TextPadding.Left + TextPadding.Right);
            if (Layout.VerticalAlignment != VAlignment.Stretch) r.Height = Math.Max(r.Height, need.Height + TextPadding.Top + TextPadding.Bottom);
            Bounds = r;
        }

        /// <summary>The text wraps in the label; with AutoEllipsis what does not fit ends in "...".</summary>
        protected override void OnPaint(System.Drawing.Graphics g)
        {
            if (mImage != null) g.DrawImage(mImage, Resco.Drawing.Paint.Fit(ContentBounds, mImage.Size, false));
            Resco.Drawing.Paint.Text(g, mText, Font, Enabled ? ForeColor : Color.Gray, TextPadding.Deflate(ContentBounds), TextAlignment, true, AutoEllipsis);
        }
    }

    public class UIImage : UIElement
    {
        Image mImage;
        public Image Image { get => mImage; set { mImage = value; Invalidate(); } }
        public ImageSizeMode ImageSizeMode { get; set; }
        public Color ImageTransparentColor { get; set; } = Color.Empty;

        protected override void OnPaint(System.Drawing.Graphics g)
        {
            if (mImage == null) return;
            var r = ContentBounds;
            switch (ImageSizeMode)
            {
                case ImageSizeMode.Stretch: break;
                case ImageSizeMode.Zoom: r = Resco.Drawing.Paint.Fit(r, mImage.Size, true); break;
                case ImageSizeMode.Center:
                case ImageSizeMode.Centered: r = Resco.Drawing.Paint.Fit(r, mImage.Size, false); break;
                default: r = new Rectangle(r.Location, mImage.Size); break;
            }
            Resco.Drawing.Paint.Image(g, mImage, r, ImageTransparentColor);
        }
    }

    /// <summary>Text and image button; paints its pressed background while held and raises Click on release.</summary>
    public class UIButton : UIElement
    {
        string mText = "";
        Image mImage;
        public string Text { get => mText; set { mText = value ?? ""; Invalidate(); } }
        public Image Image { get => mImage; set { mImage = value; Invalidate(); } }
        public Color ImageTransparentColor { get; set; } = Color.Empty;
        public TextImageRelation TextImageRelation { get; set; } = TextImageRelation.ImageAboveText;
        public ElementBackground PressedBackground { get; } = new ElementBackground();
        public DAlign TextAlignment { get; set; } = DAlign.MiddleCenter;
        protected internal override bool IsInteractive => true;

        public UIButton() { IsFocusable = true; }

        protected override void PaintBackground(System.Drawing.Graphics g)
        {
            if (Pressed && PressedBackground.Paint(g, Bounds, RoundedCornerRadius)) return;
            base.PaintBackground(g);
            if (Pressed) using (var b = new SolidBrush(Color.FromArgb(80, Color.White))) g.FillRectangle(b, Bounds);
        }

        protected override void OnPaint(System.Drawing.Graphics g)
        {
            var r = ContentBounds;
            Rectangle ir = r, tr = r;
            if (mImage != null && mText.Length > 0)
            {
                int th = Font.Height + 2;
                if (TextImageRelation == TextImageRelation.ImageAboveText) { ir = new Rectangle(r.X, r.Y, r.Width, r.Height - th); tr = new Rectangle(r.X, r.Bottom - th, r.Width, th); }
                else if (TextImageRelation == TextImageRelation.TextAboveImage) { tr = new Rectangle(r.X, r.Y, r.Width, th); ir = new Rectangle(r.X, r.Y + th, r.Width, r.Height - th); }
                else if (TextImageRelation == TextImageRelation.ImageBeforeText) { int w = Math.Min(r.Width / 2, mImage.Width); ir = new Rectangle(r.X, r.Y, w, r.Height); tr = new Rectangle(r.X + w, r.Y, r.Width - w, r.Height); }
                else if (TextImageRelation == TextImageRelation.TextBeforeImage) { int w = Math.Min(r.Width / 2, mImage.Width); ir = new Rectangle(r.Right - w, r.Y, w, r.Height); tr = new Rectangle(r.X, r.Y, r.Width - w, r.Height); }
            }
            if (mImage != null) Resco.Drawing.Paint.Image(g, mImage, Resco.Drawing.Paint.Fit(ir, mImage.Size, false), ImageTransparentColor);
            Resco.Drawing.Paint.Text(g, mText, Font, Enabled ? ForeColor : Color.Gray, tr, TextAlignment);
        }
    }

    public class UICheckBox : UIElement
    {
        bool mChecked;
        string mText = "";
        public bool Checked { get => mChecked; set { if (mChecked == value) return; mChecked = value; Invalidate(); CheckedChanged?.Invoke(this, EventArgs.Empty); } }
        public string Text { get => mText; set { mText = value ?? ""; Invalidate(); } }
        public bool AutoCheck { get; set; } = true;
        public event EventHandler CheckedChanged;
        protected internal override bool IsInteractive => true;

        protected internal override void OnClick(UIMouseEventArgs e)
        {
            if (AutoCheck) Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnPaint(System.Drawing.Graphics g)
        {
            var r = ContentBounds;
            int s = Math.Min(r.Height, 22);
            var box = new Rectangle(r.X + 1, r.Y + (r.Height - s) / 2, s - 2, s - 2);
            using (var pen = new Pen(ForeColor, 2)) g.DrawRectangle(pen, box);
            if (mChecked)
                using (var pen = new Pen(ForeColor, 3))
                    g.DrawLines(pen, new[] { new Point(box.X + 3, box.Y + s / 2), new Point(box.X + s / 3, box.Bottom - 4), new Point(box.Right - 3, box.Y + 3) });
            Resco.Drawing.Paint.Text(g, mText, Font, ForeColor, new Rectangle(r.X + s + 4, r.Y, r.Width - s - 4, r.Height), DAlign.MiddleLeft);
        }
    }

    /// <summary>Two-state switch: shows CheckedBoxImage or UncheckedBoxImage and flips on release.</summary>
    public class UISwitchButton : UIElement
    {
        bool mChecked;
        public bool Checked { get => mChecked; set { if (mChecked == value) return; mChecked = value; Invalidate(); CheckedChanged?.Invoke(this, EventArgs.Empty); } }
        public bool AutoCheck { get; set; } = true;
        public Bitmap CheckedBoxImage { get; set; }
        public Bitmap UncheckedBoxImage { get; set; }
        public event EventHandler CheckedChanged;
        protected internal override bool IsInteractive => true;

        protected internal override void OnMouseUp(UIMouseEventArgs e)
        {
            if (AutoCheck && Bounds.Contains(e.Location)) Checked = !Checked;
            base.OnMouseUp(e);
        }

        protected override void OnPaint(System.Drawing.Graphics g)
        {
            var img = mChecked ? CheckedBoxImage : UncheckedBoxImage;
            var r = ContentBounds;
            if (img != null) { g.DrawImage(img, Resco.Drawing.Paint.Fit(r, img.Size, true)); return; }
            using (var b = new SolidBrush(mChecked ? Color.SteelBlue : Color.DimGray)) g.FillRectangle(b, r);
            var knob = new Rectangle(mChecked ? r.Right - r.Width / 2 : r.X, r.Y, r.Width / 2, r.Height);
            using (var b = new SolidBrush(Color.Silver)) g.FillRectangle(b, knob);
        }
    }

    public class UIProgressBar : UIElement
    {
        int mValue;
        System.Threading.Timer mTimer;
        int mMarqueeStart;
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Value { get => mValue; set { mValue = Math.Max(Minimum, Math.Min(Maximum, value)); Invalidate(); } }
        public ProgressBarBarStyle BarStyle { get; set; }
        public ProgressBarMarqueeStyle MarqueeStyle { get; set; }
        public int MarqueeAnimationSpeed { get; set; } = 100;
        public int MarqueeBlockCount { get; set; } = 3;
        public int MarqueeWidth { get; set; } = 40;
        public string TextFormat { get; set; }
        public ElementBackground ProgressBackground { get; } = new ElementBackground { Gradient = new GradientColor(Color.Transparent, FillDirection.Vertical) };
        public ElementBackground ProgressFill { get; } = new ElementBackground { BackColor = Color.SteelBlue };

        public void StartMarquee()
        {
            StopMarquee();
            mMarqueeStart = Environment.TickCount;
            mTimer = new System.Threading.Timer(_ => Invalidate(), null, 0, Math.Max(20, MarqueeAnimationSpeed));
        }

        public void StopMarquee()
        {
            mTimer?.Dispose();
            mTimer = null;
            Invalidate();
        }

        protected override void OnPaint(System.Drawing.Graphics g)
        {
            var r = ContentBounds;
            ProgressBackground.Paint(g, r, 0);
            if (BarStyle == ProgressBarBarStyle.Marquee)
            {
                if (mTimer == null) return;
                int steps = (Environment.TickCount - mMarqueeStart) / Math.Max(20, MarqueeAnimationSpeed);
                int span = r.Width + MarqueeWidth, x = r.X - MarqueeWidth + (steps * 8) % span;
                int n = MarqueeStyle == ProgressBarMarqueeStyle.Blocks ? Math.Max(1, MarqueeBlockCount) : 1, bw = MarqueeWidth / n;
                var clip = g.Clip;
                g.SetClip(r);
                for (int i = 0; i < n; i++) ProgressFill.Paint(g, new Rectangle(x + i * bw, r.Y, Math.Max(1, bw - 2), r.Height), 0);
                g.Clip = clip;
                return;
            }
            int range = Math.Max(1, Maximum - Minimum);
            int w = (int)((long)r.Width * (mValue - Minimum) / range);
            if (w > 0) ProgressFill.Paint(g, new Rectangle(r.X, r.Y, w, r.Height), 0);
            if (!string.IsNullOrEmpty(TextFormat))
                Resco.Drawing.Paint.Text(g, string.Format(TextFormat, mValue), Font, ForeColor, r, DAlign.MiddleCenter);
        }
    }

    public class ScrollBarButton { public bool Visible { get; set; } = true; }

    /// <summary>The look of a scroll bar; scrolling elements draw their bar with it (PaintBar).</summary>
    public class UIScrollBar : UIElement
    {
        public ScrollBarArrowButtonsLayout ArrowButtonsLayout { get; set; }
        public ScrollBarButton UpButton { get; } = new ScrollBarButton();
        public ScrollBarButton DownButton { get; } = new ScrollBarButton();
        public int LargeChange { get; set; } = 10;
        public int SmallChange { get; set; } = 1;
        public int MinimalThumbSize { get; set; } = 20;
        public int MaximalThumbSize { get; set; }
        public Orientation Orientation { get; set; } = Orientation.Vertical;
        public Color ThumbColor { get; set; } = Color.Gray;

        /// <summary>Draws the track and a thumb for a view of viewport pixels at offset within content pixels.</summary>
        public virtual void PaintBar(System.Drawing.Graphics g, Rectangle track, int offset, int viewport, int content)
        {
            if (content <= viewport || track.Height <= 0) return;
            if (BackgroundGradient != null) BackgroundGradient.Fill(g, track);
            else if (BackColor.A != 0) using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, track);
            int th = Math.Max(MinimalThumbSize, track.Height * viewport / content);
            if (MaximalThumbSize > 0) th = Math.Min(th, MaximalThumbSize);
            th = Math.Min(th, track.Height);
            int ty = track.Y + (int)((long)(track.Height - th) * offset / Math.Max(1, content - viewport));
            using (var b = new SolidBrush(ThumbColor)) g.FillRectangle(b, new Rectangle(track.X + 2, ty, Math.Max(1, track.Width - 4), th));
        }
    }

    public class UIScrollIndicator : UIScrollBar
    {
        public UIScrollIndicator() { MinimalThumbSize = 10; }
    }

    /// <summary>A small button inside a text box; the Clear action empties the box.</summary>
    public class UITextBoxButton : UIElement
    {
        public TextBoxAction Action { get; set; }
        public HAlignment HorizontalAlignment { get; set; } = HAlignment.Right;
        public StateIcon StateIcon { get; set; }
        public UITextBoxButtonVisibleMode VisibleMode { get; set; }
        public ElementBackground PressedBackground { get; } = new ElementBackground();
        public UIElement Owner { get; internal set; }
    }

    /// <summary>An editable text box: takes the keys typed while it has the focus (from the hardware or the on-screen keyboards).
    /// A multiline box whose AllowedScrollDirection is not None scrolls a text taller than itself with the wheel and by dragging,
    /// and draws its VerticalScroller's bar while ScrollBarsVisibility shows one.</summary>
    public class UITextBox : UIElement
    {
        internal static UITextBox LastFocused;
        string mText = "";
        int mSelStart, mSelLength;
        public int ScrollOffset { get; private set; }
        public string Text { get => mText; set { mText = value ?? ""; ScrollOffset = 0; mSelStart = Math.Min(mSelStart, mText.Length); mSelLength = 0; Invalidate(); TextChanged?.Invoke(this, EventArgs.Empty); } }
        public int MaxLength { get; set; } = 32767;
        public bool Multiline { get; set; }
        public bool WordWrap { get; set; } = true;
        public bool ReadOnly { get; set; }
        public char PasswordChar { get; set; }
        public DAlign TextAlignment { get; set; } = DAlign.TopLeft;
        public int SelectionStart { get => mSelStart; set { mSelStart = Math.Max(0, Math.Min(mText.Length, value)); mSelLength = 0; Invalidate(); } }
        public int SelectionLength => mSelLength;
        public UITextBoxSelectionMode TextSelectionMode { get; set; }
        public ScrollDirection AllowedScrollDirection { get; set; }
        public ScrollBarsMode ScrollBarsMode { get; set; }
        public ScrollBars ScrollBarsVisibility { get; set; }
        public int VerticalScrollBarSize { get; set; }
        public UIScrollBar VerticalScroller { get; set; }
        public int TouchScrollFriction { get; set; }
        public int TouchScrollSensitivity { get; set; }
        public List<UITextBoxButton> Buttons { get; } = new List<UITextBoxButton>();
        public event EventHandler TextChanged;
        protected internal override bool IsInteractive => true;

        public UITextBox() { BackColor = Color.White; ForeColor = Color.Black; BorderColor = Color.Gray; BorderThickness = 1; }

        public void SelectAll() { mSelStart = 0; mSelLength = mText.Length; Invalidate(); }

        /// <summary>Types one character (backspace deletes, Enter breaks the line when multiline).</summary>
        public void TypeChar(char c)
        {
            if (ReadOnly) return;
            string t = mText;
            int s = mSelStart;
            if (mSelLength > 0) { t = t.Remove(mSelStart, mSelLength); }
            if (c == '\b') { if (mSelLength == 0 && s > 0) { t = t.Remove(s - 1, 1); s--; } }
            else if (c == '\r' || c == '\n') { if (!Multiline || t.Length >= MaxLength) return; t = t.Insert(s, "\r\n"); s += 2; }
            else if (!char.IsControl(c)) { if (t.Length >= MaxLength) return; t = t.Insert(s, c.ToString()); s++; }
            else return;
            mText = t; mSelStart = s; mSelLength = 0;
            Invalidate();
            TextChanged?.Invoke(this, EventArgs.Empty);
        }

        protected internal override void OnKeyPress(KeyPressEventArgs e) { TypeChar(e.KeyChar); e.Handled = true; }

        protected internal override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left) SelectionStart = mSelStart - 1;
            else if (e.KeyCode == Keys.Right) SelectionStart = mSelStart + (mSelLength > 0 ? mSelLength : 1);
            else if (e.KeyCode == Keys.Delete && !ReadOnly && mSelStart < mText.Length) { if (mSelLength == 0) mSelLength = 1; TypeChar('\b'); }
        }

        Rectangle ButtonRect(UITextBoxButton b, Rectangle r)
        {
            var s = b.Size;
            return new Rectangle(b.HorizontalAlignment == HAlignment.Left ? r.X + 2 : r.Right - s.Width - 2, r.Y + 2, s.Width, s.Height);
        }

        bool ButtonShown(UITextBoxButton b) => b.Visible && b.VisibleMode != UITextBoxButtonVisibleMode.Never && (b.VisibleMode != UITextBoxButtonVisibleMode.WhenNotEmpty || mText.Length > 0);

        protected internal override void OnClick(UIMouseEventArgs e)
        {
            foreach (var b in Buttons)
                if (ButtonShown(b) && ButtonRect(b, Bounds).Contains(e.Location))
                {
                    if (b.Action == TextBoxAction.Clear && !ReadOnly) Text = "";
                    b.OnClick(e);
                    return;
                }
            mSelStart = mText.Length; mSelLength = 0;
            base.OnClick(e);
        }

        bool Scrolls => Multiline && AllowedScrollDirection != ScrollDirection.None;
        bool BarShown => Scrolls && ScrollBarsVisibility != ScrollBars.None && ScrollBarsVisibility != ScrollBars.Horizontal && ContentHeight > TextArea.Height;
        Rectangle TextArea { get { var r = Rectangle.Inflate(ContentBounds, -3, -2); if (Scrolls && ScrollBarsVisibility != ScrollBars.None) r.Width -= VerticalScrollBarSize; return r; } }

        /// <summary>The height of the text wrapped into the box's width as it is drawn.</summary>
        int ContentHeight
        {
            get
            {
                using (var bmp = new Bitmap(1, 1))
                using (var g = System.Drawing.Graphics.FromImage(bmp))
                using (var f = Resco.Drawing.Paint.Format(TextAlignment, WordWrap, false))
                    return (int)Math.Ceiling(g.MeasureString(mText, Font, Math.Max(1, TextArea.Width), f).Height);
            }
        }

        protected internal override bool OnDrag(int dx, int dy)
        {
            if (!Scrolls || dy == 0) return base.OnDrag(dx, dy);
            int o = Math.Max(0, Math.Min(ContentHeight - TextArea.Height, ScrollOffset - dy));
            if (o == ScrollOffset) return false;
            ScrollOffset = o;
            Invalidate();
            return true;
        }

        protected override void OnPaint(System.Drawing.Graphics g)
        {
            var r = Rectangle.Inflate(ContentBounds, -3, -2);
            string shown = PasswordChar != '\0' ? new string(PasswordChar, mText.Length) : mText;
            if (mSelLength > 0)
                using (var b = new SolidBrush(Color.FromArgb(90, Color.SteelBlue))) g.FillRectangle(b, r);
            if (Focused && !ReadOnly) shown = shown.Insert(Math.Min(mSelStart + mSelLength, shown.Length), "|");
            if (Scrolls)
            {
                var area = TextArea;
                int content = ContentHeight;
                var clip = g.Clip;
                g.SetClip(area, System.Drawing.Drawing2D.CombineMode.Intersect);
                Resco.Drawing.Paint.Text(g, shown, Font, ForeColor, new Rectangle(area.X, area.Y - ScrollOffset, area.Width, Math.Max(area.Height, content)), TextAlignment, WordWrap);
                g.Clip = clip;
                if (BarShown) (VerticalScroller ?? new UIScrollBar()).PaintBar(g, new Rectangle(area.Right, area.Y, VerticalScrollBarSize, area.Height), ScrollOffset, area.Height, content);
            }
            else Resco.Drawing.Paint.Text(g, shown, Font, ForeColor, r, TextAlignment, Multiline && WordWrap);
            foreach (var b in Buttons)
            {
                if (!ButtonShown(b)) continue;
                var br = ButtonRect(b, Bounds);
                if (b.StateIcon == StateIcon.Clear)
                    using (var pen = new Pen(Color.Gray, 2)) { g.DrawLine(pen, br.X + 3, br.Y + 3, br.Right - 3, br.Bottom - 3); g.DrawLine(pen, br.Right - 3, br.Y + 3, br.X + 3, br.Bottom - 3); }
            }
        }
    }

    public class UITabPage : UIPanel
    {
        string mText = "";
        /// <summary>A page fills the body of its tab panel under the header strip.</summary>
        public UITabPage() { Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 0, 0); }
        public string Text { get => mText; set { mText = value ?? ""; Invalidate(); } }
    }

    public class UITabPageCollection : System.Collections.ObjectModel.Collection<UITabPage>
    {
        readonly UITabPanel mOwner;
        internal UITabPageCollection(UITabPanel owner) { mOwner = owner; }
        protected override void InsertItem(int index, UITabPage item) { base.InsertItem(index, item); mOwner.Children.Insert(index, item); }
        protected override void RemoveItem(int index) { mOwner.Children.Remove(this[index]); base.RemoveItem(index); }
    }

    /// <summary>Tab headers in a strip at the top; only the selected page is shown. Tapping a header selects its page.</summary>
    public class UITabPanel : UIElementPanel
    {
        int mSelected;
        public UITabPageCollection TabPages { get; }
        public int TabPagesSize { get; set; } = 30;
        public int TabPagesAnimationDuration { get; set; }
        public event EventHandler SelectedIndexChanged;

        public UITabPanel() { TabPages = new UITabPageCollection(this); }

        public int SelectedIndex
        {
            get => mSelected;
            set
            {
                if (value < 0 || value >= TabPages.Count || value == mSelected) return;
                mSelected = value;
                Invalidate();
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        UITabPage Current => mSelected >= 0 && mSelected < TabPages.Count ? TabPages[mSelected] : null;

        protected override void ArrangeChildren(Rectangle inner)
        {
            var body = new Rectangle(inner.X, inner.Y + TabPagesSize, inner.Width, Math.Max(0, inner.Height - TabPagesSize));
            foreach (var p in TabPages) p.Arrange(body);
        }

        Rectangle Header(int i)
        {
            var r = ContentBounds;
            int w = r.Width / Math.Max(1, TabPages.Count);
            return new Rectangle(r.X + i * w, r.Y, w, TabPagesSize);
        }

        protected override void OnPaint(System.Drawing.Graphics g)
        {
            for (int i = 0; i < TabPages.Count; i++)
            {
                var h = Header(i);
                using (var b = new SolidBrush(i == mSelected ? Color.FromArgb(90, 90, 90) : Color.FromArgb(40, 40, 40))) g.FillRectangle(b, h);
                using (var pen = new Pen(Color.Gray)) g.DrawRectangle(pen, h.X, h.Y, h.Width - 1, h.Height - 1);
                Resco.Drawing.Paint.Text(g, TabPages[i].Text, TabPages[i].Font, i == mSelected ? Color.White : Color.Silver, h, DAlign.MiddleCenter, false);
            }
            Current?.PaintAll(g);
        }

        protected internal override UIElement HitTest(Point p)
        {
            if (!Visible || !Enabled || !Bounds.Contains(p)) return null;
            for (int i = 0; i < TabPages.Count; i++) if (Header(i).Contains(p)) return this;
            return Current?.HitTest(p) ?? (HasMouseHandlers ? this : null);
        }

        protected internal override void OnClick(UIMouseEventArgs e)
        {
            for (int i = 0; i < TabPages.Count; i++) if (Header(i).Contains(e.Location)) SelectedIndex = i;
            base.OnClick(e);
        }
    }
}
