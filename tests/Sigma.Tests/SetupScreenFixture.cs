using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.View.Base;
using Sigma.View.Common;

namespace Sigma.Tests
{
    /// <summary>
    /// MainForm as SigmaViewProgram builds it on the simulated copper local unit, for the setup
    /// and data screens. The screens share their controller through CommonView's statics, which
    /// take the first value set; they are cleared around each form so that every fixture's form
    /// drives its own screens.
    /// </summary>
    public abstract class SetupScreenFixture : SigmaFormFixture
    {
        private static void EnsureDeviceFiles()
        {
            if (File.Exists(UnitInformation.DEVICE_CONFIG_FILE)) { return; }
            CopyDeviceFiles("copper-local");
        }

        /// <summary>
        /// Files the unit holds before the start.
        /// </summary>
        protected virtual void BeforeStart() { }

        [OneTimeSetUp]
        public void Start()
        {
            EnsureDeviceFiles();
            BeforeStart();
            ClearViewStatics();
            mForm = new MainForm();
        }

        [OneTimeTearDown]
        public void Stop()
        {
            if (mForm != null)
            {
                SigmaFormFixture.CloseForm(mForm);
            }
            ClearViewStatics();
        }

        /// <summary>
        /// Runs a handler of the screen (a tap on one of its buttons).
        /// </summary>
        protected static void Tap(object o, string handler)
        {
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, new object[] { null, null });
            Pump(100);
        }

        /// <summary>
        /// Closes a notice the screen left up (an OK box shown without waiting).
        /// </summary>
        protected void CloseNotice()
        {
            Pump(200);
            Controller.SigmaMessageBox.CloseAsync();
            Pump(200);
        }
    }
}
