namespace Tallatix.InternetUpdate.BL.Configuration
{
  /// <summary>
  /// How updates are fetched; stored by name in the settings file.
  /// </summary>
  public enum UpdateMode
  {
    AutoUpdate,
    AutoLoadNewsboard
  }
}
