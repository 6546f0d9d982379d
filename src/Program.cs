/*
 * Starts the application by running a welcome form's message loop.
 */
using System;
using System.Windows.Forms;

namespace FieldGame
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new WelcomeForm());
        }
    }
}
