/*
 * Picks a command from the first argument and hands it the optional second one. The command's
 * return value becomes the exit code, and a missing or unknown command prints the usage and
 * returns 2.
 */
using System;
using System.Windows.Forms;

namespace Tallatix.Example
{
    /// <summary>
    /// Does a caller's or a COM host's part for the libraries, one command per part.
    /// </summary>
    internal static class Program
    {
        private const string Usage = "usage: Example.exe agenda [folder] | wizard | config [mode]";

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for the agenda and wizard windows.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0] : string.Empty;
            string argument = args.Length > 1 ? args[1] : null;
            switch (command)
            {
                case "agenda":
                    return AgendaCommand.Run(argument);
                case "wizard":
                    return WizardCommand.Run();
                case "config":
                    return ConfigCommand.Run(argument);
                default:
                    Console.Error.WriteLine(Usage);
                    return 2;
            }
        }
    }
}
