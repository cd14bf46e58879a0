/*
 * Starts the app on an STA thread with visual styles, running Form1 until it closes.
 */
using System;
using System.Windows.Forms;

namespace lorviVik
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
