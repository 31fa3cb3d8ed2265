/*
 * Starts the application on an STA thread with the main window.
 */
using System;
using System.Windows.Forms;

namespace oaclient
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
