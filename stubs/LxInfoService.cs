// Stand-in for the maker's LxInfoService.General library, which is not here: RegUtil reads registry values
// through Microsoft.Win32.Registry (mono keeps a registry of its own), and TallatixPathAnonymizer takes the
// user's name out of paths for logs.
using System;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace LxInfoService.General
{
  public static class RegUtil
  {
    /// <summary>
    /// Reads a string value named like HKLM\Software\Maker\Product\Value; a missing key or value gives
    /// an empty string.
    /// </summary>
    public static string GetRegString( string path )
    {
      int hiveEnd = path.IndexOf( '\\' );
      int valueStart = path.LastIndexOf( '\\' );
      if ( hiveEnd < 0 || valueStart <= hiveEnd )
        return string.Empty;

      RegistryKey hive = path.Substring( 0, hiveEnd ).ToUpperInvariant() == "HKCU" ? Registry.CurrentUser : Registry.LocalMachine;
      using ( RegistryKey key = hive.OpenSubKey( path.Substring( hiveEnd + 1, valueStart - hiveEnd - 1 ) ) )
      {
        object value = key == null ? null : key.GetValue( path.Substring( valueStart + 1 ) );
        return value == null ? string.Empty : value.ToString();
      }
    }
  }

  public static class TallatixPathAnonymizer
  {
    /// <summary>
    /// The path with the user's name replaced, so that logs name no one.
    /// </summary>
    public static string Anonymize( string path )
    {
      string user = Environment.UserName;
      if ( string.IsNullOrEmpty( path ) || string.IsNullOrEmpty( user ) )
        return path;
      return Regex.Replace( path, Regex.Escape( user ), "%USERNAME%", RegexOptions.IgnoreCase );
    }
  }
}
