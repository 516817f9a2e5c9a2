// Stands in for Resco.Controls.Keyboard (CustomKeyboard: a keypad drawn from key descriptors) and
// Resco.Controls.KeyboardPro (a full on-screen keyboard) of the Resco handheld toolkit. Both type
// into the box that has the focus: a focused UITextBox or a WinForms text box.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resco.UIElements;

namespace Resco.Controls.Keyboard
{
    public enum FillDirection { Horizontal, Vertical }
    public enum Alignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum SkinType { None, DescriptorsOnly, Full }

    public class GradientColor : Resco.Drawing.GradientColor
    {
        public GradientColor(Color start, Color end, FillDirection dir)
            : base(start, end, dir == Resco.Controls.Keyboard.FillDirection.Vertical ? Resco.Drawing.FillDirection.Vertical : Resco.Drawing.FillDirection.Horizontal) { }
    }

    /// <summary>One key: where it is, how it looks and what it types (its Keys value or its text).</summary>
    public class KeyDescriptor
    {
        public enum KeyDataSource { Key, Text }
        public Rectangle Bounds { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public Color SelectedForeColor { get; set; } = Color.Black;
        public GradientColor GradientBackColor { get; set; }
        public Keys Keys { get; set; }
        public string KeyText { get; set; }
        public KeyDataSource KeyValueSource { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public Alignment TextAlignment { get; set; } = Alignment.MiddleCenter;
    }

    public class Layout
    {
        public string Name { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public SkinType UseSkin { get; set; }
        public List<KeyDescriptor> KeyDescriptors { get; } = new List<KeyDescriptor>();
    }

    /// <summary>Sends key strokes to the box that has the focus.</summary>
    public static class KeyboardTarget
    {
        static Control FocusedControl()
        {
            Control c = Form.ActiveForm;
            while (c is ContainerControl cc && cc.ActiveControl != null) c = cc.ActiveControl;
            return c;
        }

        /// <summary>Types one character; '\b' deletes, '\r' is Enter.</summary>
        public static void Send(char ch)
        {
            var focused = FocusedControl();
            if (focused is TextBoxBase tb)
            {
                if (tb.ReadOnly) return;
                if (ch == '\b') { if (tb.SelectionLength == 0 && tb.SelectionStart > 0) { tb.SelectionStart--; tb.SelectionLength = 1; } tb.SelectedText = ""; }
                else if (ch == '\r') { if (tb.Multiline) tb.SelectedText = Environment.NewLine; }
                else tb.SelectedText = ch.ToString();
                return;
            }
            var box = UITextBox.LastFocused;
            if (box != null && box.Host != null && !box.Host.IsDisposed && box.Host.Visible && box.Visible) box.TypeChar(ch);
        }

        public static char CharOf(Keys k)
        {
            if (k >= Keys.D0 && k <= Keys.D9) return (char)('0' + (k - Keys.D0));
            if (k >= Keys.NumPad0 && k <= Keys.NumPad9) return (char)('0' + (k - Keys.NumPad0));
            if (k >= Keys.A && k <= Keys.Z) return (char)('a' + (k - Keys.A));
            switch (k)
            {
                case Keys.Back: case Keys.Clear: return '\b';
                case Keys.Return: return '\r';
                case Keys.Space: return ' ';
                case Keys.Decimal: case Keys.OemPeriod: return '.';
                case Keys.OemMinus: case Keys.Subtract: return '-';
            }
            return '\0';
        }
    }

    /// <summary>A panel of keys drawn where their bounds say; a tap presses the key under it. It never takes the focus.</summary>
    public class KeyPanel : Resco.Drawing.PaintedControl
    {
        protected readonly List<KeyDescriptor> mKeys = new List<KeyDescriptor>();
        KeyDescriptor mPressed;
        public event EventHandler<KeyDescriptor> KeyPressed;

        public KeyPanel()
        {
            SetStyle(ControlStyles.Selectable, false);
        }

        protected virtual IList<KeyDescriptor> CurrentKeys => mKeys;

        // A window moved to another form gets a new one there: on Mono the old one no longer shows.
        public void Renew() { if (IsHandleCreated) RecreateHandle(); }

        protected override void Draw(System.Drawing.Graphics g)
        {
            using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, ClientRectangle);
            foreach (var k in CurrentKeys)
            {
                var r = Rectangle.Inflate(k.Bounds, -1, -1);
                if (k.GradientBackColor != null) k.GradientBackColor.Fill(g, r); else using (var b = new SolidBrush(Color.Gainsboro)) g.FillRectangle(b, r);
                if (k == mPressed) using (var b = new SolidBrush(Color.FromArgb(90, Color.White))) g.FillRectangle(b, r);
                using (var p = new Pen(Color.DimGray)) g.DrawRectangle(p, r);
                Resco.Drawing.Paint.Text(g, k.Text, k.Font ?? Font, k == mPressed ? k.SelectedForeColor : k.ForeColor, r, (Resco.Drawing.Alignment)(int)k.TextAlignment, false);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            mPressed = null;
            foreach (var k in CurrentKeys) if (k.Bounds.Contains(e.Location)) mPressed = k;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var k = mPressed;
            mPressed = null;
            Invalidate();
            if (k != null && k.Bounds.Contains(e.Location)) Press(k);
        }

        /// <summary>Types what the key stands for into the focused box.</summary>
        public virtual void Press(KeyDescriptor k)
        {
            if (k.KeyValueSource == KeyDescriptor.KeyDataSource.Text) foreach (char c in k.Text ?? "") KeyboardTarget.Send(c);
            else { char c = KeyboardTarget.CharOf(k.Keys); if (c != '\0') KeyboardTarget.Send(c); }
            KeyPressed?.Invoke(this, k);
        }
    }

    /// <summary>A keypad built from layouts of key descriptors; the first layout is shown.</summary>
    public class CustomKeyboard : KeyPanel
    {
        public List<Layout> KeyboardLayouts { get; } = new List<Layout>();
        public int CurrentLayoutIndex { get; set; }
        bool mRenewing;

        // Shown (on whichever form it was moved to), it gets a new window there.
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && !mRenewing) { mRenewing = true; Renew(); mRenewing = false; }
        }

        protected override IList<KeyDescriptor> CurrentKeys =>
            CurrentLayoutIndex >= 0 && CurrentLayoutIndex < KeyboardLayouts.Count ? KeyboardLayouts[CurrentLayoutIndex].KeyDescriptors : mKeys;
    }
}

namespace Resco.Controls.KeyboardPro
{
    using Resco.Controls.Keyboard;

    public enum GestureModeType { Disabled, Enabled }
    public enum PanelPlacementType { BottomCenter, ScreenBottom, TopCenter }
    public enum PreviewModeType { Disabled, Enabled }

    /// <summary>A full on-screen keyboard (letters, digits, . - _ / : @, shift, backspace, space, enter) docked at the bottom of the form it is attached to.</summary>
    public class KeyboardPro : Component
    {
        readonly ProPanel mPanel = new ProPanel();
        string mLanguage = "English";

        public KeyboardPro() { }
        public KeyboardPro(Control parent, IContainer container) { container?.Add(this); Attach(parent); }

        public bool DisableFxEdit { get; set; }
        public GestureModeType GestureMode { get; set; }
        public PanelPlacementType PanelPlacement { get; set; }
        public PreviewModeType PreviewMode { get; set; }
        public string TapNotification { get; set; }
        public bool Visible { get => mPanel.Visible; set => mPanel.Visible = value; }
        public string Language { get => mLanguage; set { mLanguage = value ?? "English"; mPanel.Build(mLanguage); } }
        public Control Panel => mPanel;

        public void Attach(Control parent)
        {
            if (parent == null || mPanel.Parent == parent) return;
            mPanel.Parent?.Controls.Remove(mPanel);
            parent.Controls.Add(mPanel);
        }

        /// <summary>Lays the keys out for the current language and panel width.</summary>
        public void SetTextLayout() => mPanel.Build(mLanguage);

        public void Show(bool show)
        {
            mPanel.Visible = show;
            if (show) { mPanel.Renew(); mPanel.BringToFront(); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { mPanel.Parent?.Controls.Remove(mPanel); mPanel.Dispose(); }
            base.Dispose(disposing);
        }

        class ProPanel : KeyPanel
        {
            bool mShift;
            string mLang;
            public ProPanel() { Dock = DockStyle.Bottom; Height = 200; BackColor = Color.DimGray; Visible = false; Build("English"); }

            public void Build(string lang)
            {
                mLang = lang;
                string[] rows = lang == "French"
                    ? new[] { "1234567890", "azertyuiop", "qsdfghjklm", "\u21e7wxcvbn\u2190" }
                    : new[] { "1234567890", "qwertyuiop", "asdfghjkl", "\u21e7zxcvbnm\u2190" };
                mKeys.Clear();
                int w = Math.Max(1, (Width > 0 ? Width : 272) / 10), h = Math.Max(1, Height / 5);
                for (int r = 0; r < rows.Length; r++)
                {
                    int x0 = (Width - rows[r].Length * w) / 2;
                    for (int i = 0; i < rows[r].Length; i++)
                    {
                        string c = rows[r][i].ToString();
                        mKeys.Add(new KeyDescriptor { Bounds = new Rectangle(x0 + i * w, r * h, w, h), Text = mShift ? c.ToUpperInvariant() : c, KeyValueSource = KeyDescriptor.KeyDataSource.Text, Font = new Font(FontFamily.GenericSansSerif, 11f) });
                    }
                }
                int y = 4 * h, x = 0;
                foreach (char c in ".-_/:@") { mKeys.Add(new KeyDescriptor { Bounds = new Rectangle(x, y, w, h), Text = c.ToString(), KeyValueSource = KeyDescriptor.KeyDataSource.Text }); x += w; }
                int cw = (Width - x) / 2;
                mKeys.Add(new KeyDescriptor { Bounds = new Rectangle(x, y, cw, h), Text = " ", Keys = System.Windows.Forms.Keys.Space });
                mKeys.Add(new KeyDescriptor { Bounds = new Rectangle(x + cw, y, Width - x - cw, h), Text = "Enter", Keys = System.Windows.Forms.Keys.Return });
                Invalidate();
            }

            protected override void OnResize(EventArgs e) { base.OnResize(e); if (mLang != null) Build(mLang); }

            public override void Press(KeyDescriptor k)
            {
                if (k.Text == "\u21e7") { mShift = !mShift; Build(mLang); return; }
                if (k.Text == "\u2190") { KeyboardTarget.Send('\b'); return; }
                base.Press(k);
                if (mShift && k.KeyValueSource == KeyDescriptor.KeyDataSource.Text) { mShift = false; Build(mLang); }
            }
        }
    }
}
