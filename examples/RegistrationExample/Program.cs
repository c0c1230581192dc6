// Example of the RegistrationManager library: RegistrationExample.exe <application name>
// Runs the licence check for that name, with its dialogs, and prints what comes of it.
using System;
using System.Windows.Forms;
using RegistrationManager;

namespace RegistrationExample
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: RegistrationExample.exe <application name>");
                return 2;
            }
            Application.EnableVisualStyles();
            try
            {
                new RegistationManager(args[0]);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 1;
            }
            Console.WriteLine("The software is registered");
            return 0;
        }
    }
}
