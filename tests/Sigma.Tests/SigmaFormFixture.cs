using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using Resco.UIElements;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.View.Base;
using Sigma.View.Common;

namespace Sigma.Tests
{
    /// <summary>
    /// What the fixtures that drive MainForm share: the simulated unit's device files, CommonView's
    /// statics (they take the first value set, so they are cleared around each form), and the
    /// form's controller and visible screen.
    /// </summary>
    [Apartment(ApartmentState.STA), NonParallelizable]
    public abstract class SigmaFormFixture
    {
        protected MainForm mForm;

        /// <summary>
        /// Closes a form. Its status bar clock is a timer outside the form's components, which
        /// would tick on after the form is gone and read the statics the next fixture clears.
        /// </summary>
        internal static void CloseForm(MainForm form)
        {
            object header = typeof(MainForm).GetField("uiHeaderStatusBar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            ((System.Windows.Forms.Timer)header.GetType().GetField("timerDateTimeUpdate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(header)).Stop();
            form.Close();
            form.Dispose();
        }

        protected static void ClearViewStatics()
        {
            foreach (string name in new[] { "theme_manager", "mAbstractActionController", "mIStateMachineController" })
            {
                typeof(CommonView).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }

        /// <summary>
        /// Puts a set of the stand-in's device files (copper-local, fiber-local, ...) onto the flash.
        /// </summary>
        protected static void CopyDeviceFiles(string set)
        {
            string dir = TestContext.CurrentContext.TestDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) { dir = Path.GetDirectoryName(dir); }
            string from = Path.Combine(dir, "stubs", "DalrovoPcKit", "DeviceFiles", set, "ResidentFlash3", "DeviceInfo");
            Directory.CreateDirectory(@"\ResidentFlash3\DeviceInfo");
            foreach (string f in Directory.GetFiles(from)) { File.Copy(f, @"\ResidentFlash3\DeviceInfo\" + Path.GetFileName(f), true); }
        }

        protected static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        protected AbstractGenericActionController Controller
        {
            get { return (AbstractGenericActionController)typeof(MainForm).GetField("mAbstractActionController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mForm); }
        }

        protected CommonView VisibleScreen()
        {
            Pump(200);
            return mForm.Controls.OfType<CommonView>().Single(c => c.Visible && c.Top == 30);
        }

        protected T Show<T>(UIStates state) where T : CommonView
        {
            Controller.ModelMediatorFacade.StateMachineController.SetCurrentState(state);
            CommonView screen = VisibleScreen();
            Assert.IsInstanceOf<T>(screen);
            return (T)screen;
        }

        protected static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (f != null) { return f.GetValue(o); }
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        protected static OptionItem[] Rows(ListControlTypeA list)
        {
            return ((OptionSection)Field(list, "optionSection1")).Items.ToArray();
        }

        protected static void Pick(ListControlTypeA list, string name)
        {
            ((UIOptionView)Field(list, "muiOptionView")).SelectedItem = Rows(list).OfType<OptionLabel>().Single(l => l.Label == name);
            Pump(200);
        }

        /// <summary>The text of the last question answered by <see cref="AnswerNextQuestion"/>.</summary>
        protected string mQuestion;

        /// <summary>
        /// The next question box is answered with the given button; its question is kept.
        /// </summary>
        protected void AnswerNextQuestion(DialogResult answer)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 200;
            t.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.OfType<WXMessageBox>().FirstOrDefault(f => f.Visible && f.Modal);
                if (box == null) { return; }
                t.Stop();
                mQuestion = ((UILabel)Field(box, "uiLabelDescription")).Text;
                box.DialogResult = answer;
            };
            t.Start();
        }

        /// <summary>The last keyboard typed on by <see cref="TypeOnNextKeyboard"/>, and the text it started with.</summary>
        protected static InputMultiLineTextBox mKeyboard;
        protected static string mKeyboardStartText;

        /// <summary>
        /// The next on-screen keyboard gets the text typed and accepted with OK.
        /// </summary>
        protected internal static void TypeOnNextKeyboard(string text)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 300;
            t.Tick += (s, e) =>
            {
                InputMultiLineTextBox box = Application.OpenForms.OfType<InputMultiLineTextBox>().FirstOrDefault();
                if (box == null) { return; }
                t.Stop();
                object textBox = Field(box, "uiTextBoxInput");
                mKeyboard = box;
                mKeyboardStartText = (string)textBox.GetType().GetProperty("Text").GetValue(textBox);
                textBox.GetType().GetProperty("Text").SetValue(textBox, text);
                typeof(InputMultiLineTextBox).GetMethod("uiButtonOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { null, null });
            };
            t.Start();
        }
    }
}
