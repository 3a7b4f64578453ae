/*
 * Supplies the manual flag and window handle that WebAccess.GetRequest uses.
 */
using System;
using System.Windows.Forms;

namespace Tallatix.InternetUpdate.BL
{
  public interface IContextMode
  {
    bool ManualMode { get; }
    IntPtr IntHandle { get; }
    IWin32Window Window { get; }
  }
}
