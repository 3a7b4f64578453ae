using System;
using Tallatix.InternetUpdate.BL.ErrorHandling;
using Tallatix.Lisa.Interfaces.Progress;

namespace Tallatix.InternetUpdate.BL
{
  #region BeforeDownloadsStarted

  /// <summary>
  /// Fires before any download. Provides informations about total download amount.
  ///
  /// aid. if all downloads are already located in download cache this event is raised nonetheless
  /// </summary>
  public delegate void BeforeDownloadsStartedHandler( object sender );

  #endregion BeforeDownloadsStarted

  #region DownloadModified

  /// <summary>
  /// Provides additional information for the Modified event.
  /// </summary>
  public class DownloadModifiedEventArgs : EventArgs
  {
    #region Member

    /// <summary>
    /// Object that raises this event.
    /// </summary>
    public DownloadManager Sender;
    /// <summary>
    /// Id of the Item that has changed.
    /// </summary>
    public string ID;
    /// <summary>
    /// Name of the Item that has changed.
    /// </summary>
    public string Name;
    /// <summary>
    /// Name of the parameters that has changed.
    /// </summary>
    public string Parameter;
    /// <summary>
    /// Value of the parameters that has changed.
    /// </summary>
    public string Value;
    /// <summary>
    /// Speed of the item that is downloading.
    /// </summary>
    public string Speed;
    /// <summary>
    /// The time the item is still downloading in seconds.
    /// </summary>
    public int ElapsedSeconds;
    /// <summary>
    /// Overall download progress in percent.
    /// </summary>
    public int Progress;
    /// <summary>
    /// DownloadStateChange in percent.
    /// </summary>
    /// 
    public int DownloadStateChange;
    /// <summary>
    /// Download state.
    /// </summary>
    public DownloadStates DownloadState;

    #endregion
  }

  /// <summary>
  /// Delegate.
  /// </summary>
  public delegate void DownloadModifiedHandler( object sender, DownloadModifiedEventArgs e );

  #endregion DownloadModified

  #region DownloadError

  /// <summary>
  /// Provides additional information for the Error event.
  /// </summary>
  public class DownloadErrorEventArgs : EventArgs
  {
    #region Member

    /// <summary>
    /// Object that raises this event.
    /// </summary>
    public DownloadManager Sender;
    /// <summary>
    /// Id of the Item where the error occured.
    /// </summary>
    public string ID;
    /// <summary>
    /// Internal Error Code.
    /// </summary>
    public int ErrorCode;
    /// <summary>
    /// Error Message.
    /// </summary>
    public string ErrorMessage;

    #endregion
  }

  /// <summary>
  /// Receives the item ID and an internal error code for a failed download.
  /// </summary>
  public delegate void DownloadErrorHandler( object sender, DownloadErrorEventArgs e );

  #endregion DownloadError

  #region DownloadComplete

  /// <summary>
  /// Provides additional information for the Complete event.
  /// </summary>
  public class DownloadCompleteEventArgs : EventArgs
  {
    #region Member

    /// <summary>
    /// Object that raises this event.
    /// </summary>
    public DownloadManager Sender;
    /// <summary>
    /// Id of the Item that finished the download.
    /// </summary>
    public string ID;

    #endregion
  }

  /// <summary>
  /// Delegate.
  /// </summary>
  public delegate void DownloadCompleteHandler( object sender, DownloadCompleteEventArgs e );

  #endregion DownloadComplete

  #region AfterLastDownload

  /// <summary>
  /// Delegate.
  /// </summary>
  public delegate void AfterLastDownloadHandler( object sender );

  #endregion AfterLastDownload

  #region AfterLastInstallation

  /// <summary>
  /// Provides additional information for the Complete event after the last installation (success or error).
  /// </summary>
  public class AfterLastInstallationEventArgs : EventArgs
  {
    #region Const

    /// <summary>
    /// Default constructor.
    /// </summary>
    public AfterLastInstallationEventArgs()
    {
      // Set explicitly so the event never carries an unset action by accident.
      ImmediateActionRequired = ActionRequired.None;
    }

    #endregion

    #region Member

    /// <summary>
    /// Reboot reason.
    /// </summary>
    public enum RebootReason
    {
      /// <summary>
      /// No reboot is required.
      /// </summary>
      NoReboot = 0,
      /// <summary>
      /// Reboot is required (normal circumstances).
      /// </summary>
      RebootRequired = 1,
      /// <summary>
      /// Reboot is required but disabled by installation service.
      /// </summary>
      RebootDisabled = 2,
    }

    /// <summary>
    /// Object that raises this event.
    /// </summary>
    public DownloadManager Sender;

    /// <summary>
    /// Starts as ActionRequired.None from the constructor, so handlers see no action unless the
    /// sender sets one.
    /// </summary>
    public ActionRequired ImmediateActionRequired;

    /// <summary>
    /// The value indicates whether a reboot is desired by the installation.
    /// </summary>
    public RebootReason IsRebootNeeded;

    #endregion
  }

  /// <summary>
  /// Delegate.
  /// </summary>
  public delegate void AfterLastInstallationHandler( object sender, AfterLastInstallationEventArgs e );

  #endregion AfterLastInstallation
}
