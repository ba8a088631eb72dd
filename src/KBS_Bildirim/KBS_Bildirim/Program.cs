/*
 * Entry point that sets up Windows Forms rendering and runs AnaSayfa until it closes.
 */
using System;
using System.Windows.Forms;

namespace KBS_Bildirim
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new AnaSayfa());
        }
    }
}
