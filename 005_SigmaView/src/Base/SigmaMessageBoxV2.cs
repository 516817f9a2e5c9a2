/*
 * Shows messages, timed messages and list choices on a shared WXMessageBoxV2 and a SigmaChoiceBox.
 * Timed variants record the title and start a one-shot Timer; when it fires, the box is closed
 * only if its title still equals that recorded title, so a later message with a different title is
 * left open. Closing first ends any open choice box with No, then closes the message box while
 * holding an InterLocker, so overlapping closes do not run together. GetShowDialogFlag stops a new
 * message from being set up while a dialog is already showing.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Resco.UIElements;
using Resco.UIElements.Controls;
using Sigma.Model.Utilities;
using Sigma.View.Skins;
using Sigma.Model.Interfaces;
using Timer = System.Threading.Timer;

namespace Sigma.View.Base
{
	public class SigmaMessageBoxV2 : ISigmaMessageBox, IDisposable
	{
		WXMessageBoxV2 mWaitMessageBox;
		Control mParent;
        AbstractSkinTemplate mTheme;
        Timer timeoutModal;
        private string guititle="";

        Timer timeout;
        SigmaChoiceBox mChoiceBox;

        InterLocker interlockClosingInprogress = new InterLocker();

		public SigmaMessageBoxV2(WXMessageBoxV2 m, Control parent, AbstractSkinTemplate theme)
		{
			mWaitMessageBox = m;
			mParent = parent;
            mTheme = theme;
		}	
		~SigmaMessageBoxV2()
		{
			Dispose();
		}	
        private string gtitle = "";
		public void Dispose()
		{
		}

        /// <summary>
        /// The timer passes itself through its state: the one-element array lets the callback
        /// dispose the timer that fired it.
        /// </summary>
        private void OntimerelapsedModal(object state)
        {
            if (mWaitMessageBox.GetTitle() == guititle)
            {
                CloseAsync();
            }
            ((Timer[])state)[0].Dispose();
        }

        public void ShowModalMode(string title, string description, int delay)
        {
            guititle = title;
            Timer[] holder = new Timer[1];
            // The timer is created disarmed (Timeout.Infinite) so it cannot fire before holder[0]
            // is assigned; Change then arms it for one shot, because a period of -1 means no
            // repeat.
            holder[0] = new Timer(OntimerelapsedModal, holder, Timeout.Infinite, -1);
            timeoutModal = holder[0];
            holder[0].Change(delay, -1);
            ShowModalMode(title, description);
        }

        public void ShowModalMode (string description)
        {
            this.ShowModalMode("", description);
        }
        public void ShowModalMode(string title, string description)
        {
            if (!mWaitMessageBox.GetShowDialogFlag())
            {
                mWaitMessageBox.Setup(title, description, null, MessageBoxButtons.OK, false);
                mWaitMessageBox.ShowModalMode();
            }
        }

		public void CloseAsync()
		{
			prvCloseAsync(0);
		}
		/// <summary>
		/// With a delay of 0 the close runs at once on the caller's thread; any other delay runs it
		/// on a pool thread that first sleeps for that many milliseconds.
		/// </summary>
		public void prvCloseAsync(int timeinMsec)
		{
			if (mChoiceBox != null)
			{
				// Setting DialogResult to No ends the choice box's ShowDialog, so the pending
				// ShowListBox call returns null.
				ViewUtility.ViewMethodAutoInvokeIfNeeded(mChoiceBox, delegate {
				                                   	mChoiceBox.DialogResult = DialogResult.No;
				                                   });
			}

			DelegateVoidReturnVoidParam closeWinPopupAsync = (delegate {
				Thread.Sleep(timeinMsec);

                // If another close already holds the lock, this close is skipped rather than
                // queued.
                if (interlockClosingInprogress.CheckLockAndSetIfFree() == true)
                {
                    try
                    {
                        mWaitMessageBox.CloseAsync();
                    }
                    finally
                    {
                        // The lock is released in finally, so a throwing CloseAsync does not block
                        // every later close.
                        interlockClosingInprogress.ReleaseLock();
                    }

                }
            });

			if (timeinMsec == 0)
			{
				closeWinPopupAsync();
				return;
			}
			ThreadPoolHelper.StaticStart(closeWinPopupAsync);
		}

		public void CloseAsync(int timeinMsec)
		{
			prvCloseAsync(timeinMsec);
		}

		void ShowMessageBox(string title, string description)
		{
			if(!mWaitMessageBox.GetShowDialogFlag())
			{
                // Uses the same steps as ShowModalMode, except that Setup gets true as its last
                // argument instead of false.
                mWaitMessageBox.Setup(title, description, null, MessageBoxButtons.OK, true);

                mWaitMessageBox.ShowModalMode();
            }
		}
		public void ShowMessageBoxOk(string description)
		{
			this.ShowMessageBox(String.Empty, description);
		}
		private void Ontimerelapsed(object state)
		{
            if (mWaitMessageBox.GetTitle() == gtitle)
			{
			    CloseAsync();
			}
			((Timer[])state)[0].Dispose();
		}
		public void ShowMessageBoxOk(string title, string description, int delay)
		{
		    gtitle = title;
            
			Timer[] holder = new Timer[1];
			holder[0] = new Timer(Ontimerelapsed, holder, Timeout.Infinite, -1);
			timeout = holder[0];
			holder[0].Change(delay, -1);
			ShowMessageBox(title, description);
		}

		/// <summary>
		/// Returns the picked row index, or null when the box ends with anything but OK, for
		/// example when CloseAsync sets No.
		/// </summary>
		public int? ShowListBox(string title, string defaultText, string[] strList)
		{
            // Any choice box left from an earlier call is ended and disposed first, so only one is
            // open at a time.
            closeChoiceBox();
			int? ret = null;

			using (mChoiceBox = new SigmaChoiceBox(mParent, mTheme))
			{
				var choiceBox = mChoiceBox;
				choiceBox.SetItems(strList);
				if (mChoiceBox.ShowDialog() == DialogResult.OK)
				{
					var val = choiceBox.GetIndex();
					ret = val;
				}
			}
			// The using block has already disposed the form, so the field is cleared to keep
			// CloseAsync from touching it.
			mChoiceBox = null;
            return ret;
		}

        private void closeChoiceBox()
        {
            if (mChoiceBox != null)
            {
                mChoiceBox.DialogResult = DialogResult.No;
                mChoiceBox.Dispose();
                mChoiceBox = null;
            }
        }

        /// <summary>
        /// Returns Cancel without showing anything if a dialog is already up. Otherwise it closes
        /// the current box and pumps pending messages before reusing it. The show-dialog flag stays
        /// set while ShowDialog blocks, so the other Show methods do nothing until it returns.
        /// </summary>
        public DialogResult ShowMessageBox(string title, string description, MessageBoxIcon icon, MessageBoxButtons button)
        {
            DialogResult ret = DialogResult.Cancel;
            if (!mWaitMessageBox.GetShowDialogFlag())
            {
                CloseAsync();
                Thread.Sleep(50);
                Application.DoEvents();
                mWaitMessageBox.Setup(title, description, null, button, true);
                Thread.Sleep(50);
                mWaitMessageBox.SetShowDialogFlag(true);
               ret =  mWaitMessageBox.ShowDialog();
                mWaitMessageBox.SetShowDialogFlag(false);
            }
            return ret;
        }        

        private static readonly object objlock = new object();
	}
}
