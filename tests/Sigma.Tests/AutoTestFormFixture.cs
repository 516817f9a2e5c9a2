using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DalrovoPcKit;
using NUnit.Framework;
using Resco.UIElements;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.View.Common;

namespace Sigma.Tests
{
    /// <summary>
    /// MainForm as SigmaViewProgram builds it on the simulated unit whose device files the
    /// fixture names (copper-local, fiber-local, ...), driven through its keys and taps. The unit
    /// reads its files while the form is made; the copper local unit's files are put back at once,
    /// since other runs read the same flash folder.
    /// </summary>
    public abstract class AutoTestFormFixture : SigmaFormFixture
    {
        private readonly string mDeviceFiles;

        protected AutoTestFormFixture(string deviceFiles)
        {
            mDeviceFiles = deviceFiles;
        }

        private static void CopyDeviceFiles(string set, bool readAgain)
        {
            CopyDeviceFiles(set);
            if (!readAgain) { return; }
            // The unit reads its files again, at once, while they are the ones just copied.
            typeof(SimulatedUnit).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            SimulatedUnit.Instance.ToString();
        }

        [OneTimeSetUp]
        public void Start()
        {
            CopyDeviceFiles(mDeviceFiles, true);
            ClearViewStatics();
            mForm = new MainForm();
            CopyDeviceFiles("copper-local", false);
            mForm.Show();
            Pump(300);
        }

        [OneTimeTearDown]
        public void Stop()
        {
            SigmaFormFixture.CloseForm(mForm);
            ClearViewStatics();
            CopyDeviceFiles("copper-local", true);
        }

        protected void Press(Keys k)
        {
            typeof(Form).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mForm, new object[] { new KeyEventArgs(k) });
        }

        /// <summary>
        /// Waits until the screen of type T shows, as long as a test run takes.
        /// </summary>
        protected T WaitFor<T>(int ms) where T : CommonView
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                T l_screen = mForm.Controls.OfType<T>().FirstOrDefault(c => c.Visible && c.Top == 30);
                if (l_screen != null) { return l_screen; }
                Pump(50);
            }
            Assert.Fail("no " + typeof(T).Name + " shown; showing " + VisibleScreen().GetType().Name);
            return null;
        }

        /// <summary>
        /// A tap on a Resco element (button, label) of a screen.
        /// </summary>
        protected static void Tap(UIElement e)
        {
            typeof(UIElement).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(e, new object[] { new UIMouseEventArgs(MouseButtons.Left, 1, 1) });
            Pump(100);
        }

        protected static void Tap(object screen, string element)
        {
            Tap((UIElement)Field(screen, element));
        }
    }
}
