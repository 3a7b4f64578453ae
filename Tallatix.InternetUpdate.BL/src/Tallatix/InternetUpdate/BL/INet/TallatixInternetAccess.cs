namespace Tallatix.InternetUpdate.BL.INet
{
  /// <summary>
  /// Access to the internet, which ConfigManager creates beside the web access.
  /// </summary>
  public interface IInternetAccess
  {
  }

  public class TallatixInternetAccess : IInternetAccess
  {
  }
}
