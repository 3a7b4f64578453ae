// Stand-in for the maker's setup libraries, which are not here: the enums a download item names, with no
// values since the code names none.
namespace Tallatix.Components.MFSetup
{
  public enum StartupMode
  {
  }
}

namespace Valvavel.InstallationService.Common
{
  public enum TargetGroupEnum
  {
  }
}
