/*
 * Runs the Main form on an STA thread until that window closes.
 */
using System;
using System.Windows.Forms;

namespace SydaLinProgram
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Main());
        }
    }
}
