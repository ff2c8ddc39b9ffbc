/*
 * Lets only one copy of the Windows Forms program run at a time: if another process with the same
 * name exists, it brings the first process returned to the front and returns, and otherwise it
 * opens the main window with the command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace SelriVex.EventsOnline
{
    static class Program
    {
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string [] args)
        {
            System.Diagnostics.Process[] p = System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName);
            // The lookup includes the current process, so a count above one means another instance
            // with the same name is running.
            if (p.Length > 1)
            {
                SetForegroundWindow(p[0].MainWindowHandle).ToString();
                Application.Exit();
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Blocks until the main window closes.
                Application.Run(new MainWindow(args));
            }
        }
    }
}
