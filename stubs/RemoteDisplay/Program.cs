// Stands in for the three Windows programs of the tester's remote display that eXport takes from
// its own folder: cerhost.exe, the host it starts on the PC, and cerdisp.exe and procterm.exe,
// which it copies to the tester and starts there (the RAPI stand-in runs nothing on the device).
// eXport's build copies this one program under the three names. Started on the PC, it opens a
// plain window under the name it was started as; it mirrors no screen.
using System;
using System.IO;
using System.Windows.Forms;

namespace RemoteDisplay
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            string name = Path.GetFileName(Application.ExecutablePath);
            Form window = new Form { Text = name, Width = 320, Height = 120 };
            window.Controls.Add(new Label { Dock = DockStyle.Fill, Text = name + ": stand-in for the tester's remote display." });
            Application.Run(window);
        }
    }
}
