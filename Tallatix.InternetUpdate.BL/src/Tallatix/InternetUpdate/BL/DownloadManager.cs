namespace Tallatix.InternetUpdate.BL
{
  /// <summary>
  /// The download side of the update manager.
  /// </summary>
  public interface IDownloadManager
  {
    IInstallationManager InstallationManager { get; }
  }

  /// <summary>
  /// The installation side of the update manager.
  /// </summary>
  public interface IInstallationManager
  {
  }

  /// <summary>
  /// Installs what the DownloadManager has fetched.
  /// </summary>
  public class InstallationManager : IInstallationManager
  {
  }

  /// <summary>
  /// One instance for the process, created on first access; it creates its InstallationManager.
  /// </summary>
  public sealed class DownloadManager : IDownloadManager
  {
    private static readonly DownloadManager instance = new DownloadManager();

    private DownloadManager()
    {
      InstallationManager = new InstallationManager();
    }

    public static IDownloadManager Instance
    {
      get { return instance; }
    }

    public IInstallationManager InstallationManager { get; }
  }
}
