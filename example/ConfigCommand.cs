/*
 * Prints the update manager's settings from ConfigManager.Instance and can assign a new UpdateMode
 * parsed from the argument. It then prints the proxy description and the log and archive folders
 * from PathProvider. It returns 0, or 2 when the mode names no UpdateMode member; in that case the
 * proxy and folders are not printed. Program passes the value on as the exit code.
 */
using System;
using Tallatix.InternetUpdate.BL;
using Tallatix.InternetUpdate.BL.Configuration;

namespace Tallatix.Example
{
    /// <summary>
    /// Reads the update manager's settings, sets its UpdateMode and shows the proxy and the log folders.
    /// </summary>
    internal static class ConfigCommand
    {
        /// <param name="mode">AutoUpdate or AutoLoadNewsboard; null leaves the mode as it is.</param>
        public static int Run(string mode)
        {
            IConfigManager config = ConfigManager.Instance;
            Console.WriteLine("Settings file: " + config.FullConfigFileName);
            Console.WriteLine("UpdateMode: " + config.UpdateMode);
            Console.WriteLine("IsAutoInstall: " + config.IsAutoInstall + ", IsAutoDownload: " + config.IsAutoDownload);
            Console.WriteLine("LoggingEnabled: " + config.LoggingEnabled + ", WaitForExitSeconds: " + config.WaitForExitSeconds);
            Console.WriteLine("LastVersion: " + config.LastVersion);

            if (mode != null)
            {
                UpdateMode updateMode;
                // TryParse ignores case, so "autoupdate" is accepted, but it also accepts numbers:
                // "1" gives AutoLoadNewsboard, while "7" parses to an undefined value that
                // IsDefined then rejects.
                if (!Enum.TryParse(mode, true, out updateMode) || !Enum.IsDefined(typeof(UpdateMode), updateMode))
                {
                    Console.Error.WriteLine("unknown mode '" + mode + "': " + string.Join(" or ", Enum.GetNames(typeof(UpdateMode))));
                    return 2;
                }
                config.UpdateMode = updateMode;
                Console.WriteLine("UpdateMode set to " + config.UpdateMode + " and saved");
            }

            Console.WriteLine("Proxy: " + config.WebAccess.GetConfigurationDescription());
            Console.WriteLine("Log folder: " + PathProvider.GetLogFolder());
            Console.WriteLine("Log archive: " + PathProvider.GetLogArchive());
            return 0;
        }
    }
}
