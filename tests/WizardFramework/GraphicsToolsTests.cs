/*
 * Checks that RoundGraphicsPathByRect rounds each corner only by its own diameter, taken in the
 * order top left, top right, bottom left, bottom right. One corner at a time gets diameter 40, and
 * a point 2 pixels inside each corner must fall outside the path only for that corner.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Tallatix.WizardFramework;
using Xunit;

namespace Tallatix.Tests.WizardFramework
{
    public class GraphicsToolsTests
    {
        [Fact]
        public void EachNamedCornerIsRoundedByItsOwnDiameter()
        {
            var rect = new Rectangle(0, 0, 100, 100);
            Point[] corners = { new Point(2, 2), new Point(98, 2), new Point(2, 98), new Point(98, 98) };
            for (int rounded = 0; rounded < 4; rounded++)
            {
                int[] d = new int[4];
                // With diameter 40 the arc cuts off the point 2 pixels in from its corner, while
                // corners with diameter 0 stay square and keep their points inside.
                d[rounded] = 40;
                using (GraphicsPath path = GraphicsTools.RoundGraphicsPathByRect(rect, d[0], d[1], d[2], d[3]))
                {
                    for (int corner = 0; corner < 4; corner++)
                    {
                        Assert.Equal(corner != rounded, path.IsVisible(corners[corner]));
                    }
                }
            }
        }
    }
}
