/*
 * Declares the settings and services of the update manager that callers reach through
 * ConfigManager.Instance: option flags, saved dates and versions, the web and internet access
 * objects, the download and installation managers, and calls that open, write and close the
 * settings file. ConfigCommand reads several of these values, assigns UpdateMode and asks
 * WebAccess for its proxy description.
 */
using System;
using System.Windows.Forms;
using Tallatix.InternetUpdate.BL.INet;

namespace Tallatix.InternetUpdate.BL.Configuration
{
  /// <summary>
  /// What ConfigManager.Instance gives its callers: the public members of ConfigManager.
  /// </summary>
  public interface IConfigManager
  {
    string FullConfigFileName { get; }
    bool OptionsFormClosedWithOk { get; set; }
    bool Initialized { get; }
    bool IsAutoStart { get; set; }
    bool BrandLess { get; set; }
    bool ShutdownOnComplete { get; set; }
    bool ProductUpdateMode { get; set; }
    bool IsTestMode { get; }
    string LastVersion { get; set; }
    bool ForceRelease { get; set; }
    WebAccess WebAccess { get; }
    IInternetAccess InternetAccess { get; }
    /// <summary>
    /// Takes a Form as the parent, which is why this interface depends on Windows Forms.
    /// </summary>
    void ShowWebConfig( Form parent );
    void ReleaseWebProxy();
    bool DiagnosticsMode { get; set; }
    string LISA { get; }
    bool IsTallatixSetupRunning { get; }
    int MutexTimeout { get; }
    int WaitForExitSeconds { get; }
    bool IsAutoInstall { get; }
    bool IsAutoDownload { get; }
    bool IsAlwaysShowProgressNotification { get; set; }
    /// <summary>
    /// ConfigCommand assigns only values that passed both its parse and its IsDefined check.
    /// </summary>
    UpdateMode UpdateMode { get; set; }
    DateTime LastSuccessfulBlocksAndAnglesUpdateDate { get; set; }
    DateTime LastPopupDate { get; set; }
    IInstallationManager InstallationManager { get; }
    IDownloadManager DownloadManager { get; }
    string GetUpdateComponents();
    DateTime GetLastSuccessfulCheckDate();
    void SetLastSuccessfulCheckDate( DateTime lastSuccessfulCheckDate );
    bool LoggingEnabled { get; }
    bool GetUseRandomValues();
    int GetCheckAfterTime();
    int GetConnectIntervall();
    void CloseXml();
    void WriteXML();
    string CurrentVersion { get; }
    void OpenConfigFile();
    void CreateWebAccess();
  }
}
