/*
 * Combines two WXMessageBox instances and a choice list into one message service.
 * mNonBlockingMessageBox shows status messages and returns at once, while mShowDialogBox backs
 * ShowMessageBox, which blocks and returns the button the user picked. Every setup, show and close
 * step shares mMessageBoxLocker, so a step that finds the lock taken is skipped rather than
 * queued. CloseAsync closes both boxes and answers any open choice box with No. The delayed
 * overloads arm a one-shot timer that calls CloseAsync later, but only if the title they stored
 * still matches.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Sigma.Model.Interfaces;
using Sigma.Model.Utilities;
using Sigma.View.Skins;
namespace Sigma.View.Base
{

  public class SigmaMessageBox : ISigmaMessageBox, IDisposable
  {
    /// <summary>
    /// Guards setup, show and close of both boxes. Each user takes it with CheckLockAndSetIfFree
    /// and releases it in a finally, and a caller that cannot take it does nothing at all.
    /// </summary>
    private Sigma.Model.Utilities.InterLocker mMessageBoxLocker = new Sigma.Model.Utilities.InterLocker();

    /// <summary>
    /// Title stored by the delayed ShowModalMode. Its timer closes the box only if the non-blocking
    /// box still reports this title, so a newer message with another title stays up.
    /// </summary>
    private String guititle = "";
    private WXMessageBox mNonBlockingMessageBox;
    private WXMessageBox mShowDialogBox;
    private Control mParent;
    private AbstractSkinTemplate mTheme;
    System.Threading.Timer timeoutModal;
    /// <summary>
    /// Plays the same role as guititle, but for the delayed ShowMessageBoxOk overload, and is
    /// checked by its own callback.
    /// </summary>
    private String gtitle = "";
    System.Threading.Timer timeout;
    public SigmaMessageBox(Control parent, AbstractSkinTemplate theme)
    {
      // The two boxes differ only in the constructor flag: false for the box used for non-blocking
      // messages, true for the box used with ShowDialog.
      mNonBlockingMessageBox = new WXMessageBox(parent, theme, false);
      mShowDialogBox = new WXMessageBox(parent, theme, true);
      mParent = parent;
      mTheme = theme;

    }

    ~SigmaMessageBox()
    {
      Dispose();
    }

    public void Dispose()
    {
      if (mNonBlockingMessageBox != null)
      {
        mNonBlockingMessageBox.Dispose();
      }
      if (mShowDialogBox != null)
      {
        mShowDialogBox.Dispose();
      }
    }

    /// <summary>
    /// A Timer built with only a callback passes itself as the state object, so this cast and
    /// Dispose end the one-shot timer after its single firing.
    /// </summary>
    private void OntimerelapsedModal(Object state)
    {
      if (mNonBlockingMessageBox.GetTitle() == guititle)
      {
        CloseAsync();
      }
      ((System.Threading.Timer)state).Dispose();
    }

    /// <summary>
    /// Example: ShowModalMode("Saving", text, 3000) shows the box and closes it 3000 ms later,
    /// unless a later call with a different title has changed what GetTitle returns. Change(delay,
    /// Timeout.Infinite) fires once and never repeats.
    /// </summary>
    public void ShowModalMode(String title, String description, int delay)
    {
      guititle = title;
      timeoutModal = new System.Threading.Timer(new TimerCallback(OntimerelapsedModal));
      timeoutModal.Change(delay, Timeout.Infinite);
      ShowModalMode(title, description);
    }
    public void ShowModalMode(String description)
    {
      ShowModalMode("", description);
    }
    public void ShowModalMode(String title, String description)
    {
      DebuggerFactory.DefaultDebugger.WriteLine("Show Modal Mode:" + description);

      // If mShowDialogBox is already visible, the status message is dropped. Setup gets false as
      // its last argument here, unlike ShowMessageBoxOk, which passes true.
      DelegateVoidReturnVoidParam passme = () =>
        {
          if (mMessageBoxLocker.CheckLockAndSetIfFree())
          {
            try
            {
              if (!mShowDialogBox.isFormVisible())
              {
                DebuggerFactory.DefaultDebugger.WriteLine("Show Modal Mode: Setup");
                Boolean b = mNonBlockingMessageBox.Setup(title, description, null, System.Windows.Forms.MessageBoxButtons.OK, false);
                if (b)
                {
                  DebuggerFactory.DefaultDebugger.WriteLine("Show Modal Mode: Actual Operation Start");
                  mNonBlockingMessageBox.ShowModalMode();
                  Application.DoEvents();
                  DebuggerFactory.DefaultDebugger.WriteLine("Show Modal Mode: Actual Operation Finished");
                }
              }
            }
            finally
            {
              mMessageBoxLocker.ReleaseLock();
            }
          }
          DebuggerFactory.DefaultDebugger.WriteLine("Show Modal Mode: Finished");
        };
      // The whole sequence, lock handling included, runs inside the delegate handed to
      // ViewUtility.ViewMethodAutoInvokeIfNeeded for mParent.
      ViewUtility.ViewMethodAutoInvokeIfNeeded(mParent, passme);
    }
    /**
		 * This method will try to CLOSE current modal window, if not, will try to select the name and close the window
		 */
    public void CloseAsync()
    {
      CloseAsync(0);
    }
    public void CloseAsync(int timeinMsec)
    {
      DebuggerFactory.DefaultDebugger.WriteLine("Close Async: " + timeinMsec.ToString());
      // A list opened by ShowListBox is answered with No, which ends its ShowDialog so that
      // ShowListBox returns null. This step does not use mMessageBoxLocker.
      if (mChoiceBox != null)
      {
        DelegateVoidReturnVoidParam listBox = () =>
          {
            mChoiceBox.DialogResult = DialogResult.No;
          };
        ViewUtility.ViewMethodAutoInvokeIfNeeded(mChoiceBox, listBox);
      }
      // Closes both boxes under the lock. If another show or close holds the lock at that moment,
      // this close is simply dropped.
      DelegateVoidReturnVoidParam asyncCloser = () =>
        {
          if (mMessageBoxLocker.CheckLockAndSetIfFree())
          {
            try
            {
              mNonBlockingMessageBox.CloseAsync();
              mShowDialogBox.CloseAsync();
            }
            finally
            {
              mMessageBoxLocker.ReleaseLock();
            }
          }
        };
      // Example: CloseAsync(2000) starts a delegate that sleeps 2000 ms and then runs asyncCloser,
      // while CloseAsync(0) starts asyncCloser directly. The sleep happens inside the started
      // delegate, not before StaticStart is called.
      if (timeinMsec != 0)
      {
        DelegateVoidReturnVoidParam closeAsync = () =>
          {
            Thread.Sleep(timeinMsec);
            asyncCloser.Invoke();
          };
        ThreadPoolHelper.StaticStart(closeAsync);
      }
      else
      {
        ThreadPoolHelper.StaticStart(asyncCloser);
      }
    }

    private void ShowMessageBoxOk(String title, String description)
    {
      DebuggerFactory.DefaultDebugger.WriteLine("ShowMessageBox(string title, string description):" + description);
      Application.DoEvents();

      // Closes the dialog box first, then shows the message in the non-blocking box with OK
      // buttons. The last Setup argument is true here, unlike ShowModalMode.
      DelegateVoidReturnVoidParam passme = () =>
      {
        mShowDialogBox.CloseAsync();
        if (mMessageBoxLocker.CheckLockAndSetIfFree())
        {
          try
          {
            DebuggerFactory.DefaultDebugger.WriteLine("ShowMessageBox(string title, string description) else mShowDialogBox.isFormVisible()");
            Boolean b = mNonBlockingMessageBox.Setup(title, description, null, System.Windows.Forms.MessageBoxButtons.OK, true);
            if (b)
            {
              mNonBlockingMessageBox.ShowModalMode();
            }
          }
          finally
          {
            mMessageBoxLocker.ReleaseLock();
          }
        }
        DebuggerFactory.DefaultDebugger.WriteLine("ShowMessageBox(string title, string description): mMessageBoxLocker.CheckLockAndSetIfFree Fail()");
      };
      ViewUtility.ViewMethodAutoInvokeIfNeeded(mParent, passme);
    }
    public void ShowMessageBoxOk(String description)
    {
      ShowMessageBoxOk(String.Empty, description);
    }
    private void Ontimerelapsed(Object state)
    {
      if (mNonBlockingMessageBox.GetTitle() == gtitle)
      {
        CloseAsync();
      }
      ((System.Threading.Timer)state).Dispose();
    }

    /// <summary>
    /// Uses the same one-shot timer pattern as the delayed ShowModalMode, but is keyed on gtitle
    /// and handled by Ontimerelapsed.
    /// </summary>
    public void ShowMessageBoxOk(String title, String description, int delay)
    {
      gtitle = title;
      timeout = new System.Threading.Timer(new TimerCallback(Ontimerelapsed));
      timeout.Change(delay, Timeout.Infinite);
      ShowMessageBoxOk(title, description);
    }



    /// <summary>
    /// Holds the choice box currently shown by ShowListBox, or null. CloseAsync reads it to dismiss
    /// the list from whichever thread calls it.
    /// </summary>
    SigmaChoiceBox mChoiceBox = null;
    // Bring up Choice Box
    // with particular Info

    public int? ShowListBox(String title, String defaultText, String[] strList)
    {
      DebuggerFactory.DefaultDebugger.WriteLine("ShowListBox");
      // Dismisses and disposes any list still open before a new one is built.
      closeChoiceBox();
      int? ret = null;
      using (mChoiceBox = new SigmaChoiceBox(mParent, mTheme))
      {
        IChoiceBox formBox = mChoiceBox;
        formBox.SetItems(strList);

        // Only OK yields an index. Cancel, or the No set by CloseAsync or closeChoiceBox, leaves
        // ret null.
        if (mChoiceBox.ShowDialog() == DialogResult.OK)
        {
          int index = formBox.GetIndex();
          ret = index;
        }
      }
      // Cleared after the using block has disposed the box, so a later CloseAsync no longer
      // reaches it.
      mChoiceBox = null;
      return ret;
    }

    private void closeChoiceBox()
    {
      DebuggerFactory.DefaultDebugger.WriteLine("CloseChoiceBox");
      if (mChoiceBox != null)
      {
        mChoiceBox.DialogResult = System.Windows.Forms.DialogResult.No;
        mChoiceBox.Dispose();
        mChoiceBox = null;
      }
    }
    /// <summary>
    /// Returns Cancel without showing anything when mShowDialogBox is already visible or the lock
    /// cannot be taken.
    /// </summary>
    public System.Windows.Forms.DialogResult ShowMessageBox(String title, String description,
                                                            System.Windows.Forms.MessageBoxIcon icon,
                                                            System.Windows.Forms.MessageBoxButtons button)
    {
      DebuggerFactory.DefaultDebugger.WriteLine("ShowMessageBox:" + description);
      DialogResult ret = DialogResult.Cancel;
      if (!mShowDialogBox.isFormVisible())
      {
        Boolean b = false;
        // CloseAsync starts a separate closer that also takes mMessageBoxLocker. Pumping messages
        // and sleeping 150 ms gives that closer time to finish before this thread tries the same
        // lock.
        CloseAsync();
        Application.DoEvents();
        Thread.Sleep(150);
        Application.DoEvents();
        if (mMessageBoxLocker.CheckLockAndSetIfFree())
        {
          try
          {
            b = mShowDialogBox.Setup(title, description, null, button, true);
            if (b)
            {
              Application.DoEvents();
              Thread.Sleep(150);
              Application.DoEvents();
            }
          }
          finally
          {
            mMessageBoxLocker.ReleaseLock();
          }
          // ShowDialog runs after the lock is released, so a CloseAsync during the blocking dialog
          // can still take the lock and close it.
          if (b)
          {
            ret = mShowDialogBox.ShowDialog();
          }
        }
      }
      return ret;

    }
  }
}
