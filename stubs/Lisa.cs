// Stand-in for the maker's Tallatix.Lisa.Interfaces library, which is not here: the exception the update
// manager throws and the download states, with no values since the code names none.
using System;

namespace Tallatix.Lisa.Interfaces
{
  public class LisaException : Exception
  {
    public LisaException( string message, Exception innerException )
      : base( message, innerException )
    {
    }
  }
}

namespace Tallatix.Lisa.Interfaces.Progress
{
  public enum DownloadStates
  {
  }
}
