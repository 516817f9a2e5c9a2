using System;

using System.Windows.Forms;

namespace eXport.APIs.DeviceModule.CM600
{
    /// <summary>
    /// Form which receives notification of device connect/disconnect events.
    /// </summary>
    public class UsbAwareForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Device interface class for which arrival and removal notices are requested. It is set
        /// once in the constructor.
        /// </summary>
        private System.Guid m_gDeviceClass;

        /// <summary>
        /// Registration handle returned for this window. Dispose releases it.
        /// </summary>
        private IntPtr m_hUsbEventHandle;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UsbAwareForm()
        {
            InitializeComponent();

            //
            // Request notifications for Human Interface Device events by setting them as
            // the device class for which to retreive events.
            //
            this.m_gDeviceClass = Win32Usb.HIDGuid;
        }

        public Guid DeviceClassGuid
        {
            get
            {
                return m_gDeviceClass;
            }
        }

        public event EventHandler DeviceArrived;
        public event EventHandler DeviceRemoved;
        /// <summary>
        /// Virtual so a derived form can handle arrival without subscribing. The null check covers
        /// having no subscribers.
        /// </summary>
        protected virtual void OnDeviceArrived(EventArgs args)
        {
            if (DeviceArrived != null)
                DeviceArrived(this, args);
        }
        protected virtual void OnDeviceRemoved(EventArgs args)
        {
            if (DeviceRemoved != null)
                DeviceRemoved(this, args);
        }

        /// <summary>
        /// Registers this form as a listener for Human Interface Device (HID) events.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated (e);

            // Registering needs a window handle, so it cannot happen in the constructor. If the
            // handle is recreated, this runs again and overwrites the stored registration.
            m_hUsbEventHandle = Win32Usb.RegisterForUsbEvents(this.Handle, m_gDeviceClass);
        }

        /// <summary>
        /// Processes windows messages.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
        const int WM_DEVICECHANGE = 0x0219;
        const int DBT_DEVICEARRIVAL = 0x8000;
        const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

            //
            // Detect and notify Device Arrival and Device Remove events.
            //
            if (m.Msg == WM_DEVICECHANGE)
            {
                IntPtr Param = m.WParam;

                // For WM_DEVICECHANGE the event type is in WParam. Event types other than arrival
                // and complete removal are ignored.
                switch (Param.ToInt32())
                {
                    case DBT_DEVICEARRIVAL:
                        OnDeviceArrived(new EventArgs());
                        break;

                    case DBT_DEVICEREMOVECOMPLETE:
                        OnDeviceRemoved(new EventArgs());
                        break;
                }
            }
            // Always passed on, so the base form still handles every message, device changes
            // included.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Runs on both dispose and finalize paths, because the registration is not released by
            // the managed components.
            Win32Usb.UnregisterForUsbEvents(m_hUsbEventHandle);

            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Text = "UsbAwareForm";
        }
        #endregion
    }
}
