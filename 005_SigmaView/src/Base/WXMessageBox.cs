/*
 * Shows a borderless, topmost message box that either ends as a dialog or works as a modeless
 * overlay that disables its parent form until closed. Setup, ShowModalMode, CloseAsync and
 * isFormVisible each wrap their control work in a delegate. That delegate runs on the parent
 * form's thread through ViewUtility.ViewMethodAutoInvokeIfNeeded, and the caller blocks on a
 * ManualResetEvent until it finishes, so callers on any thread see synchronous behaviour. A caller
 * sets the text and buttons with Setup and then shows the box. A button click records the result;
 * in modeless mode it also starts CloseAsync, which hides the box and re-enables and focuses the
 * parent.
 */
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using Sigma.Model.Localization;
using Sigma.View.Skins;
using Sigma.Model.Data;
using Sigma.Model.Mediator;
using System;
using Sigma.Model.Utilities;
namespace Sigma.View.Base
{
    public partial class WXMessageBox : Form
    {
        private const int POLLING_DELAY = 10;
        private const DialogResult DEFAULT_OK_DIALOGRES = DialogResult.Yes;
        /// <summary>
        /// Each event belongs to one method and is reset before its delegate is queued, then set as
        /// the delegate's last step. CloseAsync uses the first for its dialog path and the second
        /// for its modeless path, isFormVisible uses mManualResetEvent, and Setup uses
        /// mManualResetEventSetup.
        /// </summary>
        private ManualResetEvent mManualResetEventCloseAsync = new ManualResetEvent(false);
        private ManualResetEvent mManualResetEventCloseAsyncElse = new ManualResetEvent(false);
        private ManualResetEvent mManualResetEvent = new ManualResetEvent(false);
        private ManualResetEvent mManualResetEventSetup = new ManualResetEvent(false);

        private Control mParentForm;
        private AbstractSkinTemplate mTheme;
        private bool mIsDialogBox;
        /// <summary>
        /// A button click stores the modeless result here. CloseAsync copies it into DialogResult
        /// when it hides the box and then puts it back to OK, so a later close that no button
        /// started reports OK.
        /// </summary>
        private DialogResult mModelessResult = DialogResult.OK;

        /// <summary>
        /// isDialogBox decides how a click ends the box: by setting DialogResult, or by keeping the
        /// result and calling CloseAsync.
        /// </summary>
        public WXMessageBox(Control parentForm, AbstractSkinTemplate theme, bool isDialogBox)
        {
            InitializeComponent();
            this.Location = new Point(0, 150);
            TopMost = true;
            this.mParentForm = parentForm;
            this.mTheme = theme;
            initTheme();
            this.mIsDialogBox = isDialogBox;
            // The window is made here, on the thread that builds the box, so the calls that reach
            // it later from pool threads are marshalled to that thread.
            CreateHandle();

            // The left and middle buttons both report Yes and the right one reports No; Setup
            // decides which of them are visible.
            uiBtnLeft.Click += new Resco.UIElements.UIMouseEventHandler(uiButtonLeft_Click);
            uibtnMiddle.Click += new Resco.UIElements.UIMouseEventHandler(uiButtonMiddle_Click);
            uibtnRight.Click += new Resco.UIElements.UIMouseEventHandler(uiButtonRight_Click);
        }

        /// <summary>
        /// Needs mTheme, so the constructor stores the theme before calling this. Left and middle
        /// get the Okay footer image, right gets Cancel.
        /// </summary>
        private void initTheme()
        {
            mTheme.applyUIElementControlTheme4MsgBox(uiElementPanelControlWXMessageBox);
            mTheme.applyUIButtonTheme(uiBtnLeft);
            mTheme.applyUIButtonTheme(uibtnMiddle);
            mTheme.applyUIButtonTheme(uibtnRight);

            this.uiBtnLeft.Image = mTheme.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Okay);
            this.uibtnMiddle.Image = mTheme.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Okay);
            this.uibtnRight.Image = mTheme.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Cancel);
        }

        /// <summary>
        /// In dialog mode, setting DialogResult is what ends a form shown with ShowDialog. In
        /// modeless mode nothing closes by itself, so the result is kept and CloseAsync hides the
        /// box.
        /// </summary>
        private void btnClickCommon(DialogResult dr)
        {
            if (mIsDialogBox)
            {
                DialogResult = dr;
            }
            else
            {
                mModelessResult = dr;
                CloseAsync();
            }
        }

        private void uiButtonLeft_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            btnClickCommon(DialogResult.Yes);
        }
        private void uiButtonMiddle_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            btnClickCommon(DialogResult.Yes);
        }

        private void uiButtonRight_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            btnClickCommon(DialogResult.No);
        }

        public String GetTitle()
        {
            return this.uiLabelTitle.Text;
        }

        /// <summary>
        /// Does nothing if the box is already visible. Otherwise it shows the box with Show, not
        /// ShowDialog, and disables the parent so only the box takes input. Only the modeless path
        /// of CloseAsync enables the parent again. Returns after both steps have run.
        /// </summary>
        public void ShowModalMode()
        {
            ManualResetEvent lShownEvent = new ManualResetEvent(false);
            if (!this.isFormVisible())
            {
                DelegateVoidReturnVoidParam lDelMeth = () =>
                {
                    DelegateVoidReturnVoidParam del1 = () => { base.Show(); this.Refresh(); Application.DoEvents(); };
                    // Shown on the parent's (UI) thread, also before the box has a handle.
                    ViewUtility.ViewMethodAutoInvokeIfNeeded(mParentForm, del1);

                    DelegateVoidReturnVoidParam del2 = () =>
                    {
                        mParentForm.Enabled = false;
                        mParentForm.Refresh();
                        Application.DoEvents();
                    };
                    ViewUtility.ViewMethodAutoInvokeIfNeeded(mParentForm, del2);
                    Application.DoEvents();
                    lShownEvent.Set();
                };

                lShownEvent.Reset();
                // The work runs on a pool thread that marshals onto the UI thread, and the caller
                // blocks until it signals; on the UI thread itself it runs at once, since a pool
                // thread cannot marshal onto a thread that is waiting for it.
                if (!mParentForm.InvokeRequired) { lDelMeth(); }
                else { ThreadPoolHelper.StaticStart(lDelMeth); }
                lShownEvent.WaitOne();
                // The event is local to this call, so it is released here once the wait is over.
                lShownEvent.Close();
            }
        }

        /// <summary>
        /// Returns at once and does its work on a pool thread, which waits for each UI step. The
        /// visibility check happens on that thread, so a box hidden in the meantime is left alone.
        /// </summary>
        public void CloseAsync()
        {
            DelegateVoidReturnVoidParam del = () =>
            {

                if (this.isFormVisible())
                {
                    if (mIsDialogBox)
                    {
                        mManualResetEventCloseAsync.Reset();
                        DelegateVoidReturnVoidParam del3 = () =>
                        {
                            // The dialog path always ends with Cancel, whatever button state came
                            // before.
                            this.DialogResult = DialogResult.Cancel;
                            mManualResetEventCloseAsync.Set();
                        };
                        ViewUtility.ViewMethodAutoInvokeIfNeeded(mParentForm, del3);

                        mManualResetEventCloseAsync.WaitOne();
                    }
                    else
                    {
                        mManualResetEventCloseAsyncElse.Reset();
                        DelegateVoidReturnVoidParam del2 = () =>
                        {
                            // The parent is enabled before Focus is called, because a disabled
                            // control cannot take focus.
                            mParentForm.Enabled = true;
                            DialogResult = mModelessResult;
                            mModelessResult = DialogResult.OK;
                            this.Hide();
                            mParentForm.Focus();
                            mManualResetEventCloseAsyncElse.Set();
                        };
                        ViewUtility.ViewMethodAutoInvokeIfNeeded(mParentForm, del2);
                        mManualResetEventCloseAsyncElse.WaitOne();
                    }
                }
            };

            ThreadPoolHelper.StaticStart(del);
        }

        /// <summary>
        /// Blocks until the parent's thread has read Visible, so it works from any thread,
        /// including the pool thread that CloseAsync uses.
        /// </summary>
        public bool isFormVisible()
        {
            bool ret = false;
            mManualResetEvent.Reset();
            DelegateVoidReturnVoidParam del = () => { ret = this.Visible; mManualResetEvent.Set(); };
            // Read on the parent's (UI) thread: a box whose dialog has ended has no window of its
            // own to marshal through.
            ViewUtility.ViewMethodAutoInvokeIfNeeded(mParentForm, del);
            mManualResetEvent.WaitOne();
            return ret;
        }

        /// <summary>
        /// Always returns true and returns only after the controls are updated on the parent's
        /// thread.
        /// </summary>
        public bool Setup(String title, String description, Image icon, MessageBoxButtons messageboxButton, bool bShowButons)
        {
            mManualResetEventSetup.Reset();
            DelegateVoidReturnVoidParam del2 = () =>
            {
                setupNoThread(title, description, icon, messageboxButton, bShowButons);
                mManualResetEventSetup.Set();
            };
            ViewUtility.ViewMethodAutoInvokeIfNeeded(mParentForm, del2);
            mManualResetEventSetup.WaitOne();
            return true;
        }

        /// <summary>
        /// Touches controls directly, so it must run on the UI thread; Setup arranges that.
        /// </summary>
        private void setupNoThread(String title, String description, Image icon, MessageBoxButtons messageboxButton, bool bShowButons)
        {

            mTheme.applyUILabelHeaderTheme(this.uiLabelTitle, true, FontTypeSizeE.Pt9Bold);
            mTheme.applyUILabelHeaderTheme(this.uiLabelDescription, true, FontTypeSizeE.Pt9Bold);

            this.uiLabelDescription.Text = description;
            this.uiLabelTitle.Text = title;
            TopMost = true;
            // A null icon keeps whatever image was set before, so a reused box shows its previous
            // icon.
            if (icon != null)
            {
                this.uiImageIcon.Image = icon;
            }
            if (bShowButons)
            {
                // OK shows only the middle button. YesNo and every other value show left and
                // right: for example, OKCancel falls to the default and shows two buttons whose
                // clicks give Yes and No.
                switch (messageboxButton)
                {
                    case MessageBoxButtons.OK:
                        this.uiBtnLeft.Visible = false;
                        this.uibtnMiddle.Visible = true;
                        this.uibtnRight.Visible = false;
                        break;
                    case MessageBoxButtons.YesNo:
                    default:
                        this.uiBtnLeft.Visible = true;
                        this.uibtnMiddle.Visible = false;
                        this.uibtnRight.Visible = true;
                        break;
                }
            }
            else
            {
                // With no visible button, the box can only be ended by a call such as CloseAsync.
                this.uiBtnLeft.Visible = false;
                this.uibtnMiddle.Visible = false;
                this.uibtnRight.Visible = false;
            }
        }
    }
}
