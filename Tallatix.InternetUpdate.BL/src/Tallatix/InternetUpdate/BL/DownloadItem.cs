/*
 * Defines the view of one downloadable update that the download manager works with, plus an enum
 * for the two ways an item can be processed. Most members are read-only. ErrorText, DateVer,
 * LongRunningInstallationConfirmed, WaitForExit and BlockedByAdmin can be set, and the state
 * changes only through SetState.
 */
using System;
using Valvavel.InstallationService.Common;
using Tallatix.Components.LxWebAccess;
using Tallatix.Components.MFSetup;
using Tallatix.InternetUpdate.BL.Configuration;
using Tallatix.InternetUpdate.BL.INet;
using Tallatix.InternetUpdate.BL.Properties;
using Tallatix.Lisa.Interfaces;
using System.ComponentModel;
using LxInfoService.General;
using Ionic.Zip;
using NLog;

namespace Tallatix.InternetUpdate.BL
{
  /// <summary>
  /// The values are explicit, so the stored or compared numbers do not depend on member order.
  /// </summary>
  public enum DownloadItemMethod
  {
    MethodLisaIntegrated = 0,
    MethodInstallationService = 1,
  }

  public interface IDownloadItem
  {
    /// <summary>
    /// e.g. QuoVadis-lop_pro_04_2012.exe
    /// </summary>
    string FullName { get; }
    string ErrorText { get; set; }
    string GetStringValue( string name );
    string OnlineRegFile { get; }
    string CloseApp { get; }
    string Section { get; }
    string DownloadPath { get; }
    string Url { get; }

    /// <summary>
    /// Binary: STATE_BLOCKED | STATE_AVAILABLE | STATE_MARKED_FOR_DOWNLOAD | STATE_DOWNLOADING
    /// | STATE_DOWNLOADED | STATE_INSTALLING | STATE_INSTALLED | STATE_INSTALL_ERROR | STATE_DOWNLOAD_ERROR, None = 0
    /// </summary>
    DOWNLOAD_ITEM_STATE State { get; }

    /// <summary>
    /// e.g. 'subscription/QuoVadis-lop_pro_04_2012.exe'
    /// To retrieve the file name e.g.:
    /// DownloadItem = new DownloadItem();
    /// DownItem.LDCFilename = DownItem.GetKeyValue("LocalFilename"); // 'QuoVadis-lop_pro_04_2012.exe'
    /// DownItem.LDCFilename = DownItem.GetKeyValue("LocalFilename") + "_" + DownItem.GetKeyValue("LocalFilenameSuffix"); // 'QuoVadis-lop_pro_04_2012_Fibu_4.exe'
    /// </summary>
    string LDCFilename { get; }

    /// <summary>
    /// See LDCFilename. Filename is the LDCFilename part
    /// </summary>
    string Filename { get; }
    string Name { get; }
    string UniqID { get; }
    string Description { get; }
    string Product { get; }

    int Size { get; }
    string InfoFile { get; }
    int DateVer { get; set; }
    /// <summary>
    /// State is read-only on the interface, so this is the only way to change it.
    /// DOWNLOAD_ITEM_STATE is a flags enum, so one value may combine several states.
    /// </summary>
    void SetState( DOWNLOAD_ITEM_STATE state );
    string LocalUrl { get; }
    string Version { get; }
    Guid MSIProductCode { get; }
  
    Guid WixBundleCode { get; }

    Guid WixBundleOrMSIProductCode { get; }
    bool IsAthosUpdate { get; }
    bool EmergencyUpdate { get; }
    DateTime BuildDate { get; }
    DownloadItemMethod DownloadMethod { get; }
    bool BlockedUpdate { get; }
    string UnzipFolder { get; }
    bool LongRunningInstallationConfirmed { get; set; }
    string WaitForExit { get; set; }
    bool IsZip { get; }
    TargetGroupEnum TargetGroup { get; }
    StartupMode StartupMode { get; }
    bool RunWhenNotInstalled { get; }
    bool BlockedByAdmin { get; set; }
  }
}
