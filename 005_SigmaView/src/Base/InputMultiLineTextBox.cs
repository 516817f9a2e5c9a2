/*
 * Pops up a frameless text-entry form with an on-screen keyboard and OK and Cancel buttons.
 * SetAbstractSkinTemplate must be called before any instance is built, since the constructor
 * themes the controls from that static template. The constructor moves the shared keyboard onto
 * this form, shows both and selects the current text. OK or Cancel first calls keyboardExit, then
 * sets DialogResult and closes. Callers read the entered text through InputContent.
 */
using System;
using System.Windows.Forms;
using Resco.UIElements;
using Sigma.View.Skins;
using Sigma.Model.Data;
using Sigma.Model.Localization;
using Sigma.Model.Utilities;

namespace Sigma.View.Base
{
    public class InputMultiLineTextBox : Form
    {
        private ABaseViewKeyboard mIViewKeyboard;

        /// <summary>
        /// Shared by every instance and read by initTheme during construction, so it has to be set
        /// beforehand.
        /// </summary>
        private static AbstractSkinTemplate sTheme;
        public static void SetAbstractSkinTemplate(AbstractSkinTemplate theme) { sTheme = theme; }

        private System.ComponentModel.IContainer components;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControlUpper;
        private Resco.UIElements.UIButton uiButtonCancel;
        private Resco.UIElements.UIButton uiButtonOK;
        private Resco.UIElements.UILabel uiLabelTitle;
        private Resco.UIElements.UITextBox uiTextBoxInput;
        private Resco.UIElements.UITextBoxButton uiTextBoxButton1;

       
        public InputMultiLineTextBox(string title, string description, string current_text, ABaseViewKeyboard iViewKeyb, bool multiline, KeyboardMode keybmode, int maxTextlength)
        {
            InitializeComponent();

            initTheme(sTheme);

            this.mIViewKeyboard = iViewKeyb;
            this.StartPosition = FormStartPosition.Manual;
            // Bottom-aligns the form on a 480-pixel-high screen area. With the 420-pixel height
            // from InitializeComponent at 96 DPI, it lands at y 60.
            this.Location = new System.Drawing.Point(0, 480 - this.Size.Height);

            multiline = true;

            this.uiLabelTitle.Text = title;      
            this.uiTextBoxInput.Multiline = multiline;
            this.uiTextBoxInput.Text = current_text;
            this.uiTextBoxInput.TextAlignment = multiline ?
                Resco.Drawing.Alignment.TopLeft : (Resco.Drawing.Alignment.MiddleCenter); 
                                    
            this.uiTextBoxInput.MaxLength = maxTextlength;
            
            // The keyboard is moved onto this form before Show so it appears together with it.
            // keyboardExit reverses this move.
            mIViewKeyboard.ChangeKeyboardFormParent(this);
            this.Show();
            mIViewKeyboard.ShowKeyboard();

            this.Refresh();                    
            // Focus comes first so the selection applies to the active box. SelectAll then selects
            // the whole existing text, so typing replaces it.
            this.uiTextBoxInput.Focus(); 

            this.uiTextBoxInput.SelectionStart = this.uiTextBoxInput.Text.Length;
            this.uiTextBoxInput.SelectAll();               

             this.KeyUp += new KeyEventHandler(InputMultiLineTextBox_KeyUp); 
        }
 



        private void initTheme(AbstractSkinTemplate theme)
        {
            theme.applyUIElementControlTheme(this.uiElementPanelControlUpper);
            theme.applyUILabelHeaderTheme(this.uiLabelTitle); 
            theme.applyUIButtonTheme(this.uiButtonCancel);
            theme.applyUIButtonTheme(this.uiButtonOK);
            this.uiButtonCancel.Image = theme.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Cancel);
            this.uiButtonOK.Image = theme.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Okay); 
        }

        /// <summary>
        /// Read after the form closes to get the entered text. The current text is returned whether
        /// the form ended with OK or Cancel.
        /// </summary>
        public string InputContent { get { return this.uiTextBoxInput.Text; } }


        /// <summary>
        /// Hands the keyboard back to its original parent, then hides it. Both OK and Cancel run
        /// this before DialogResult is set and the form is closed.
        /// </summary>
        public void keyboardExit()
        {
            mIViewKeyboard.RevertBackToOriginalParent();
            mIViewKeyboard.HideKeyboard();
        }

        private void InputMultiLineTextBox_KeyUp(object sender, KeyEventArgs e)
        {
        }


        private void uiButtonOK_Click(object sender, UIMouseEventArgs e)
        {           
            keyboardExit();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Public so code other than the Cancel button can dismiss the dialog. The closing steps
        /// are passed to ViewUtility.ViewMethodAutoInvokeIfNeeded together with this form rather
        /// than run directly.
        /// </summary>
        public void Cancel()
        {
            DelegateVoidReturnVoidParam cancel_proc = delegate()
            {
                keyboardExit();
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            };

            ViewUtility.ViewMethodAutoInvokeIfNeeded(this, cancel_proc); 
        }

        private void uiButtonCancel_Click(object sender, UIMouseEventArgs e)
        {
            this.Cancel(); 
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one panel filling the 270x420 form with the title and a vertically scrolling text
        /// box whose clear button shows only when it has text. Cancel and OK buttons sit side by
        /// side at y 171, each 136 pixels wide.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiElementPanelControlUpper = new Resco.UIElements.Controls.UIElementPanelControl();
            this.uiLabelTitle = new Resco.UIElements.UILabel();
            this.uiTextBoxInput = new Resco.UIElements.UITextBox();
            this.uiTextBoxButton1 = new Resco.UIElements.UITextBoxButton();
            this.uiButtonCancel = new Resco.UIElements.UIButton();
            this.uiButtonOK = new Resco.UIElements.UIButton();
            this.uiElementPanelControlUpper.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControlUpper
            // 
            this.uiElementPanelControlUpper.AllowedScrollDirection = Resco.UIElements.ScrollDirection.None;
            this.uiElementPanelControlUpper.BorderColor = System.Drawing.Color.FromArgb(128, 192, 255);
            this.uiElementPanelControlUpper.BorderThickness = 2;
            this.uiElementPanelControlUpper.BounceMode = Resco.UIElements.BounceMode.None;
            this.uiElementPanelControlUpper.Children.Add(this.uiLabelTitle);
            this.uiElementPanelControlUpper.Children.Add(this.uiTextBoxInput);
            this.uiElementPanelControlUpper.Children.Add(this.uiButtonCancel);
            this.uiElementPanelControlUpper.Children.Add(this.uiButtonCancel);
            this.uiElementPanelControlUpper.Children.Add(this.uiButtonOK);
            this.uiElementPanelControlUpper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiElementPanelControlUpper.Name = "uiElementPanelControlUpper";
            this.uiElementPanelControlUpper.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.None;
            this.uiElementPanelControlUpper.Size = new System.Drawing.Size(270, 420);
            this.uiElementPanelControlUpper.TabIndex = 3;
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.uiLabelTitle.ForeColor = System.Drawing.Color.Cyan;
            this.uiLabelTitle.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 11, 7, 0, 0, 36, 20);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Text = "Title";
            // 
            // uiTextBoxInput
            // 
            this.uiTextBoxInput.AllowedScrollDirection = Resco.UIElements.ScrollDirection.Vertical;
            this.uiTextBoxInput.Buttons.Add(this.uiTextBoxButton1);
            this.uiTextBoxInput.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular);
            this.uiTextBoxInput.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 5, 30, 0, 0, 258, 133);
            this.uiTextBoxInput.Multiline = true;
            this.uiTextBoxInput.Name = "uiTextBoxInput";
            this.uiTextBoxInput.RoundedCornerRadius = 5;
            this.uiTextBoxInput.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.Vertical;
            this.uiTextBoxInput.TabIndex = 2;
            this.uiTextBoxInput.Text = "uiTextBox1";
            // 
            // uiTextBoxButton1
            // 
            this.uiTextBoxButton1.Action = Resco.UIElements.TextBoxAction.Clear;
            this.uiTextBoxButton1.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.BorderThickness = 0;
            this.uiTextBoxButton1.HorizontalAlignment = Resco.UIElements.HAlignment.Right;
            this.uiTextBoxButton1.Name = "uiTextBoxButton1";
            this.uiTextBoxButton1.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.Size = new System.Drawing.Size(18, 18);
            this.uiTextBoxButton1.StateIcon = Resco.UIElements.StateIcon.Clear;
            this.uiTextBoxButton1.VisibleMode = Resco.UIElements.UITextBoxButtonVisibleMode.WhenNotEmpty;
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonCancel.ForeColor = System.Drawing.Color.White;
            this.uiButtonCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 171, 780, 0, 136, 60);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonCancel.TabIndex = 3;
            this.uiButtonCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButtonCancel_Click);
            // 
            // uiButtonOK
            // 
            this.uiButtonOK.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonOK.ForeColor = System.Drawing.Color.White;
            this.uiButtonOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 136, 171, 0, 0, 136, 60);
            this.uiButtonOK.Name = "uiButtonOK";
            this.uiButtonOK.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonOK.TabIndex = 1;
            this.uiButtonOK.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButtonOK_Click);
            // 
            // InputMultiLineTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(270, 420);
            this.ControlBox = false;
            this.Controls.Add(this.uiElementPanelControlUpper);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "InputMultiLineTextBox";
            this.Text = "InputMultiLineTextBox";
            this.uiElementPanelControlUpper.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
    }
}
