using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.Localization;
using Sigma.Model.State;
using Sigma.View.Base;

namespace Sigma.View.Common
{
    /// <summary>
    /// Shared body of the plain screens: a title, a column of
    /// buttons that switch to the states they lead to, lines of text showing what the screen is
    /// handed, and a Back button that returns to the previous state. Texts given by LanguageKey
    /// read in the unit's language and are read again when the language changes.
    /// </summary>
    public class PlainScreen : CommonView, IChangeThemeDynamic
    {
        protected Label uiLabelTitle;
        protected FlowLayoutPanel uiPanelBody;
        protected Button uiButtonBack;
        private Dictionary<Control, LanguageKey> mTexts = new Dictionary<Control, LanguageKey>();

        public PlainScreen(LanguageKey title)
            : this(string.Empty)
        {
            SetText(uiLabelTitle, title);
        }

        public PlainScreen(string title)
        {
            Size = new Size(272, 450);
            BackColor = ThemeManager != null ? ThemeManager.getBackgroundColor() : Color.Black;
            ForeColor = ThemeManager != null ? ThemeManager.getTextColor() : Color.White;

            uiPanelBody = new FlowLayoutPanel();
            uiPanelBody.Dock = DockStyle.Fill;
            uiPanelBody.FlowDirection = FlowDirection.TopDown;
            uiPanelBody.WrapContents = false;
            uiPanelBody.AutoScroll = true;

            uiLabelTitle = new Label();
            uiLabelTitle.Dock = DockStyle.Top;
            uiLabelTitle.Height = 30;
            uiLabelTitle.TextAlign = ContentAlignment.MiddleCenter;
            uiLabelTitle.Font = new Font("Arial", 11f, FontStyle.Bold);
            uiLabelTitle.Text = title;

            uiButtonBack = new Button();
            uiButtonBack.Dock = DockStyle.Bottom;
            uiButtonBack.Height = 40;
            SetText(uiButtonBack, LanguageKey.BACK);
            uiButtonBack.Click += new System.EventHandler(this.uiButtonBack_Click);

            Controls.Add(uiPanelBody);
            Controls.Add(uiLabelTitle);
            Controls.Add(uiButtonBack);
        }

        /// <summary>
        /// A button that switches to the given state.
        /// </summary>
        protected Button AddStateButton(string text, UIStates state)
        {
            Button b = AddButton(text);
            b.Tag = state;
            b.Click += new System.EventHandler(this.stateButton_Click);
            return b;
        }

        protected Button AddStateButton(LanguageKey text, UIStates state)
        {
            Button b = AddStateButton(string.Empty, state);
            SetText(b, text);
            return b;
        }

        protected Button AddButton(LanguageKey text)
        {
            Button b = AddButton(string.Empty);
            SetText(b, text);
            return b;
        }

        /// <summary>
        /// The control shows the key's text in the unit's language, now and after each language
        /// change.
        /// </summary>
        protected void SetText(Control c, LanguageKey key)
        {
            mTexts[c] = key;
            c.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(key);
        }

        /// <summary>
        /// The key's text in the unit's language, for texts made up when the screen shows.
        /// </summary>
        protected static string GetString(LanguageKey key)
        {
            return mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(key);
        }

        public virtual void ChangeFontAndDisplayText(ABaseLanguageManager langMgr)
        {
            foreach (KeyValuePair<Control, LanguageKey> l_pair in mTexts)
            {
                l_pair.Key.Text = langMgr.GetString(l_pair.Value);
            }
        }

        private void uiButtonBack_Click(object sender, EventArgs e)
        {
            mIStateMachineController.BackPrevUIState();
        }

        private void stateButton_Click(object sender, EventArgs e)
        {
            mIStateMachineController.SetCurrentState((UIStates)((Button)sender).Tag);
        }

        protected Button AddButton(string text)
        {
            Button b = new Button();
            b.Size = new Size(250, 36);
            b.Text = text;
            b.BackColor = SystemColors.Control;
            b.ForeColor = Color.Black;
            uiPanelBody.Controls.Add(b);
            return b;
        }

        protected Label AddLine(string text)
        {
            Label l = new Label();
            l.Size = new Size(250, 20);
            l.Text = text;
            uiPanelBody.Controls.Add(l);
            return l;
        }

        protected Label AddLine(LanguageKey text)
        {
            Label l = AddLine(string.Empty);
            SetText(l, text);
            return l;
        }

        /// <summary>
        /// A line with the caption and a text box under it; a tap on the box opens the on-screen
        /// keyboard of the mode, titled with the caption and starting with the box's text, whose
        /// OK puts the typed text in the box.
        /// </summary>
        protected TextBox AddTextBox(LanguageKey caption)
        {
            return AddTextBox(caption, KeyboardMode.Full);
        }

        protected TextBox AddTextBox(LanguageKey caption, KeyboardMode mode)
        {
            AddLine(caption);
            TextBox t = new TextBox();
            t.Size = new Size(250, 24);
            t.Tag = new KeyValuePair<LanguageKey, KeyboardMode>(caption, mode);
            t.Click += new System.EventHandler(this.textBox_Click);
            uiPanelBody.Controls.Add(t);
            return t;
        }

        /// <summary>
        /// Saves a reference taken (none yet: nothing) as a result; its Save button stays off
        /// until the next reference.
        /// </summary>
        protected static void SaveReference(SigmaTestResult reference, Button save)
        {
            if (reference == null) { return; }
            mAbstractActionController.ModelMediatorFacade.Db.SaveTestResult(reference);
            mAbstractActionController.ModelMediatorFacade.DataViewDataManager.Invalidate();
            save.Enabled = false;
        }

        /// <summary>
        /// The box lets go of the mouse first, so that the taps go to the keyboard's keys.
        /// </summary>
        private void textBox_Click(object sender, EventArgs e)
        {
            TextBox l_box = (TextBox)sender;
            l_box.Capture = false;
            KeyValuePair<LanguageKey, KeyboardMode> l_field = (KeyValuePair<LanguageKey, KeyboardMode>)l_box.Tag;
            KeyboardInputOutputData kidata = mAbstractActionController.ViewKeyboardInputBox.ShowMultilineKeyboard(GetString(l_field.Key), l_box.Text, false, l_field.Value);
            if (kidata.IsDataAccepted)
            {
                l_box.Text = kidata.DataStringTrimmed;
            }
        }

        /// <summary>
        /// True on a local unit of the given boot-up type; hubs show the buttons of the screens
        /// that MainForm's strategy builds for that unit only.
        /// </summary>
        protected static bool IsUnit(UnitInfoOnBootUp type)
        {
            return mAbstractActionController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp == type;
        }

        protected static bool IsLocal()
        {
            return mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal();
        }
    }
}
