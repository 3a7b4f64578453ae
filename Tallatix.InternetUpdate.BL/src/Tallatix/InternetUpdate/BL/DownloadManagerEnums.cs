using Tallatix.Components.MFSetup;
using System;

namespace Tallatix.InternetUpdate.BL
{
  public enum CancelMode
  {
    none = 0,
    Cancel = 1,
    Exit = 2
  }

  /// <summary>
  /// Values are single bits so that states can be combined; STATE_ALL = 1023 is bits 1 through 512
  /// ORed together.
  /// </summary>
  [Flags]
  public enum DOWNLOAD_ITEM_STATE : int
  {
    /// <summary>
    /// Error state! not allowed
    /// </summary>
    None = 0,

    /// <summary>
    /// Item is blocked for installation (e.g. because a release version is runnin)
    /// default state
    /// </summary>
    STATE_BLOCKED = 1,

    /// <summary>
    /// Item is not blocked for installation (no running release version)
    /// default state
    /// </summary>
    STATE_AVAILABLE = 2,

    /// <summary>
    /// Item is marked for download 
    /// </summary>
    STATE_MARKED_FOR_DOWNLOAD = 4,

    /// <summary>
    /// Item is currently downloaded
    /// </summary>
    STATE_DOWNLOADING = 8,

    /// <summary>
    /// Item was downloaded
    /// </summary>
    STATE_DOWNLOADED = 16,

    /// <summary>
    /// Item is installed by msi
    /// </summary>
    STATE_INSTALLING = 32,

    /// <summary>
    /// Item was already installed
    /// </summary>
    STATE_INSTALLED = 64,

    /// <summary>
    /// Installation has error
    /// </summary>
    STATE_INSTALL_ERROR = 128,

    /// <summary>
    /// Download has error
    /// </summary>
    STATE_DOWNLOAD_ERROR = 256,

    /// <summary>
    /// Either install service or update manager has to be restarted.
    /// </summary>
    STATE_RESTART_REQUIRED = 512,

    /// <summary>
    /// Must be updated if a new bit is added.
    /// </summary>
    STATE_ALL = 1023,
  }
}
