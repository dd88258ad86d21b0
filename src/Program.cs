/*
 * Runs mainForm as the main window on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace I_7565_HS2_Utility
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new mainForm());
        }
    }
}
