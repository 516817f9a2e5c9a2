using System;
using System.Windows.Forms;

namespace eXport
{
    static class Program
    {
        /// <summary>
        /// Starts eXport: runs the main window until it closes.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new global::eXport.GUIs.Main.eXport());
        }
    }
}
