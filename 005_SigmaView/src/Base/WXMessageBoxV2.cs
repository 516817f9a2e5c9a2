/*
 * Implements a borderless, topmost message form with up to three image buttons, usable either
 * modelessly or as a dialog. Setup fills in the text and picks the buttons on the parent's thread.
 * For layouts other than OK it sets the show-dialog flag, and while that flag is set, later Setup
 * calls and ShowModalMode leave the form unchanged. ShowModalMode shows the form and disables the
 * parent, with interlockerIsOpen marking it as open. CloseAsync undoes that, or in dialog mode
 * ends the dialog with No. Button clicks go through btnClickCommon, which chooses between these
 * two endings.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Resco.Controls.OutlookControls;
using Sigma.Model.Utilities;
using Sigma.View.Skins;
using Resco.UIElements;
namespace Sigma.View.Base
{
  public partial class WXMessageBoxV2 : System.Windows.Forms.Form
  {
    private const int INT_DELAY = 50;
    private const DialogResult DEFAULT_OK_DIALOGRES = System.Windows.Forms.DialogResult.Yes;
    private Control mParentForm;
    private AbstractSkinTemplate mTheme;
    /// <summary>
    /// True while the form is set up for ShowDialog, as Setup does for YesNo and other non-OK
    /// layouts. It decides how clicks and CloseAsync end the form.
    /// </summary>
    private bool isShowDialogRes;
    private string gtitle = "";
    /// <summary>
    /// Result that a modeless close copies into DialogResult. It is reset to OK after each close,
    /// so one click's answer does not carry over to the next showing.
    /// </summary>
    private DialogResult mModelessResult = DialogResult.OK;
    /// <summary>
    /// Held while the form is shown modelessly. ShowModalMode shows the form only when this lock is
    /// free, and CloseAsync releases it.
    /// </summary>
    private Sigma.Model.Utilities.InterLocker interlockerIsOpen = new Sigma.Model.Utilities.InterLocker();
    /// <summary>
    /// Each of these events is used as a Reset, then a dispatched step that Sets it, then a
    /// WaitOne, so the calling thread blocks until that step has run.
    /// </summary>
    private ManualResetEvent manualresetEventModalMode = new ManualResetEvent(false);
    private ManualResetEvent manualresentEventOVerAll = new ManualResetEvent(false);
    private ManualResetEvent manualresetEventCloseAsync = new ManualResetEvent(false);
    private ManualResetEvent manualresetEventCloseAsyncOverAll = new ManualResetEvent(false);
    private ManualResetEvent manualResetEventSetup = new ManualResetEvent(false);

    public WXMessageBoxV2(Control parentForm, AbstractSkinTemplate theme)
    {
      this.InitializeComponent();
      this.Location = new Point(0, 150);
      this.TopMost = true;
      // Shrinks the form height by 10 pixels from what InitializeComponent produced and overrides
      // its location.
      this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height - 10);
      this.mParentForm = parentForm;
      this.mTheme = theme;
      this.initTheme();
      this.imageButton1.Text = "";
      this.imageButton2.Text = "";
      this.imageButton3.Text = "";
      // The left and middle buttons both answer Yes and the right one answers Cancel.
      // setupNoThread decides which of them are visible.
      this.imageButton1.Click += button1_Click;
      this.imageButton2.Click += button2_Click;
      this.imageButton3.Click += button3_Click;
    }

    private void button3_Click(object sender, EventArgs e)
    {
      btnClickCommon(System.Windows.Forms.DialogResult.Cancel);
    }

    private void button2_Click(object sender, EventArgs e)
    {
      btnClickCommon(System.Windows.Forms.DialogResult.Yes);
    }

    private void button1_Click(object sender, EventArgs e)
    {
      btnClickCommon(System.Windows.Forms.DialogResult.Yes);
    }

    private void initTheme()
    {
      mTheme.applyImageButtonTheme(this.imageButton1);
      mTheme.applyImageButtonTheme(this.imageButton2);
      mTheme.applyImageButtonTheme(this.imageButton3);
      this.imageButton1.ImageDefault = mTheme.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Okay);
      this.imageButton2.ImageDefault = mTheme.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Okay);
      this.imageButton3.ImageDefault = mTheme.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Cancel);
    }

    /// <summary>
    /// In dialog mode, assigning DialogResult ends the ShowDialog call and clears the flag.
    /// Otherwise the answer is stored in mModelessResult, and CloseAsync applies it while hiding
    /// the form.
    /// </summary>
    private void btnClickCommon(System.Windows.Forms.DialogResult dr)
    {
      if (GetShowDialogFlag())
      {
        DialogResult = dr;
        this.SetShowDialogFlag(false);
      }
      else
      {
        mModelessResult = dr;
        this.CloseAsync();
      }
    }

    /// <summary>
    /// Uses the same mapping as the imageButton handlers: left and middle answer Yes, right answers
    /// Cancel.
    /// </summary>
    private void uiButtonLeft_Click(object sender, UIMouseEventArgs e)
    {
      btnClickCommon(DialogResult.Yes);
    }

    private void uiButtonMiddle_Click(object sender, UIMouseEventArgs e)
    {
      btnClickCommon(DialogResult.Yes);
    }

    private void uiButtonRight_Click(object sender, UIMouseEventArgs e)
    {
      btnClickCommon(DialogResult.Cancel);
    }

    /// <summary>
    /// Returns the title from the last Setup that the show-dialog flag did not skip.
    /// </summary>
    public String GetTitle()
    {
      return gtitle;
    }

    /// <summary>
    /// Blocks the caller until the form is shown and the parent disabled, or until it is clear that
    /// nothing will be shown.
    /// </summary>
    public void ShowModalMode()
    {

      DelegateVoidReturnVoidParam callme = () =>
        {
          // A box prepared for ShowDialog is never shown modelessly. The overall event is still
          // set so that the waiting caller returns.
          if (GetShowDialogFlag())
          {
            manualresentEventOVerAll.Set();
            return;
          }
          // if no one has enter the WINFORM environment. 
          if (interlockerIsOpen.IsFree())
          {
            // Taking interlockerIsOpen before showing means a second call while the form is open
            // jumps straight to the final Set. The visible form then keeps whatever text Setup
            // last applied.
            interlockerIsOpen.ForceSetToLock();

            manualresetEventModalMode.Reset();
            ViewUtility.ViewMethodAutoInvokeIfNeeded(this, () =>
              {
                this.Show();
                Refresh();

                manualresetEventModalMode.Set();
              });
            manualresetEventModalMode.WaitOne();

            // The parent is disabled only after the form is visible, through the parent's own
            // control, and stays disabled until CloseAsync re-enables it.
            manualresetEventModalMode.Reset();
            DelegateVoidReturnVoidParam temp = () =>
                                               {
                                                 mParentForm.Enabled = false;

                                                 manualresetEventModalMode.Set();
                                               };
            ViewUtility.ViewMethodAutoInvokeIfNeeded(mParentForm, temp);
            manualresetEventModalMode.WaitOne();
          }
          manualresentEventOVerAll.Set();
        };
      manualresentEventOVerAll.Reset();
      // When InvokeRequired is true, callme is started separately and this thread waits on
      // manualresentEventOVerAll. Otherwise callme runs inline, and the event is already set by
      // the time WaitOne is reached.
      if (this.InvokeRequired)
      {
        ThreadPoolHelper.StaticStart(callme);
      }
      else
      {
        callme();
      }
      manualresentEventOVerAll.WaitOne();
    }

    /// <summary>
    /// Does its work in a started delegate and returns at once. Nothing happens if the form is
    /// neither in dialog mode nor held open.
    /// </summary>
    public void CloseAsync()
    {
      DelegateVoidReturnVoidParam callme = () =>
        {
          // Idea is the for form that is displaying ShowModal... at that time I HAVE TO ALLOW 
          // the closing of FORM. 
          if (GetShowDialogFlag() ||
              (!interlockerIsOpen.IsFree()))
          {
            // In dialog mode, the flag is cleared and DialogResult is set to No, which ends the
            // pending ShowDialog with No as its result.
            if (GetShowDialogFlag())
            {
              SetShowDialogFlag(false);
              interlockerIsOpen.ReleaseLock();
              manualresetEventCloseAsync.Reset();

              ViewUtility.ViewMethodAutoInvokeIfNeeded(mParentForm, () =>
                {
                  DialogResult = System.Windows.Forms.DialogResult.No;

                  manualresetEventCloseAsync.Set();
                });
              manualresetEventCloseAsync.WaitOne();
            }
            else
            {
              // In modeless mode, the parent is re-enabled and mModelessResult moves into
              // DialogResult before being reset to OK. The form is hidden rather than closed, so
              // the same instance can be shown again.
              interlockerIsOpen.ReleaseLock();
              manualresetEventCloseAsync.Reset();

              ViewUtility.ViewMethodAutoInvokeIfNeeded(mParentForm, () =>
                {
                  mParentForm.Enabled = true;
                  this.DialogResult = mModelessResult;
                  mModelessResult = System.Windows.Forms.DialogResult.OK;
                  this.Hide();
                  mParentForm.Focus();



                  manualresetEventCloseAsync.Set();
                });
              manualresetEventCloseAsync.WaitOne();
            }
          }
        };
      ThreadPoolHelper.StaticStart(callme);
    }
    private static readonly System.Object lockObj = new System.Object();
    public void SetShowDialogFlag(bool f)
    {
      isShowDialogRes = f;
    }

    public bool GetShowDialogFlag()
    {
      return isShowDialogRes;
    }

    /**
     * This method will setup the WXMessageBox for operations. 
     * 
     */
    public void Setup(String title, String description,
                      Image icon, System.Windows.Forms.MessageBoxButtons messageboxButton,
                      bool bShowButons)
    {
      // Blocks until setupNoThread has run through mParentForm, so the text and buttons are in
      // place when Setup returns.
      manualResetEventSetup.Reset();
      DelegateVoidReturnVoidParam reset = () =>
        {
          setupNoThread(title, description, icon, messageboxButton, bShowButons);
          manualResetEventSetup.Set();
        };
      ViewUtility.ViewMethodAutoInvokeIfNeeded(mParentForm, reset);
      manualResetEventSetup.WaitOne();
    }

    private void setupNoThread(String title, String description, Image icon, System.Windows.Forms.MessageBoxButtons messageboxButton, bool bShowButons)
    {
      // BTW if showModal is currently called.. we should not change this value. 
      if (GetShowDialogFlag())
      {
        return;
      }
      // gtitle changes only when setup goes ahead, so GetTitle keeps the old title while a dialog
      // is pending.
      gtitle = title;


      this.mTheme.applyWinFormLabelHeaderTheme(this.uiLabelText, false);
      this.uiLabelText.Text = description;
      // Make the User Input Buttons Visible when needed. 
      // Set-up the Form Appropriately.
      if (bShowButons)
      {
        // Example: OK shows only the middle button (Yes) and leaves the flag as it was. YesNo, or
        // any other value such as YesNoCancel, shows left (Yes) and right (Cancel) and sets the
        // flag, marking the form for ShowDialog.
        switch (messageboxButton)
        {

          case System.Windows.Forms.MessageBoxButtons.OK:
            this.setButtonsVisibility(false, true, false);
            break;
          case System.Windows.Forms.MessageBoxButtons.YesNo:
            SetShowDialogFlag(true);
            this.setButtonsVisibility(true, false, true);
            break;
          default:
            SetShowDialogFlag(true);
            this.setButtonsVisibility(true, false, true);
            break;
        }
      }
      else
      {
        // With no buttons visible, only CloseAsync can dismiss the form. The flag is left
        // untouched.
        this.setButtonsVisibility(false, false, false);
      }
    }

    private void setButtonsVisibility(bool btn1, bool btn2, bool btn3)
    {
      this.imageButton1.Visible = btn1;
      this.imageButton2.Visible = btn2;
      this.imageButton3.Visible = btn3;
    }
  }
}
