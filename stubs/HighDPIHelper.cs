// Stand-in for Tallatix.Common.HighDPI, an outside library of the maker that is not here: it answers
// the screen's real DPI, read through GDI+ from the desktop window.
using System.Drawing;

namespace Tallatix.Common.HighDPI
{
    /// <summary>
    /// Reads the horizontal and vertical DPI of the screen.
    /// </summary>
    public class HighDPIHelper
    {
        private static readonly HighDPIHelper _instance = new HighDPIHelper();

        private HighDPIHelper()
        {
        }

        /// <summary>
        /// The one shared instance.
        /// </summary>
        public static HighDPIHelper GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Horizontal dots per inch of the screen.
        /// </summary>
        public int GetDPIX()
        {
            using (Graphics graphics = Graphics.FromHwnd(System.IntPtr.Zero))
            {
                return (int)graphics.DpiX;
            }
        }

        /// <summary>
        /// Vertical dots per inch of the screen.
        /// </summary>
        public int GetDPIY()
        {
            using (Graphics graphics = Graphics.FromHwnd(System.IntPtr.Zero))
            {
                return (int)graphics.DpiY;
            }
        }
    }
}
