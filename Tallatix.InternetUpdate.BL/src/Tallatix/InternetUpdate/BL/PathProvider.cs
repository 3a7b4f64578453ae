/*
 * Builds the log and log-archive folder paths below the machine-wide application data folder from
 * resource subpaths. The folders are neither checked nor created.
 */
using System.IO;
using Tallatix.InternetUpdate.BL.Properties;

namespace Tallatix.InternetUpdate.BL
{
  public class PathProvider
  {
    public static string GetLogFolder()
    {
      return Path.Combine( System.Environment.GetFolderPath( System.Environment.SpecialFolder.CommonApplicationData ), ResourcesEx.LogFolder );
    }

    public static string GetLogArchive()
    {
      return Path.Combine( System.Environment.GetFolderPath( System.Environment.SpecialFolder.CommonApplicationData ), ResourcesEx.LogArchive );
    }
  }
}
