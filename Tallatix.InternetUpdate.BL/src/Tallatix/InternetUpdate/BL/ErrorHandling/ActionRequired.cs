namespace Tallatix.InternetUpdate.BL.ErrorHandling
{
  /// <summary>
  /// What must be done at once after the installations.
  /// </summary>
  public enum ActionRequired
  {
    None
  }
}
