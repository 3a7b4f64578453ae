/*
 * Builds closed rounded-rectangle GraphicsPath outlines. RoundGraphicsPathByRect expands one
 * diameter to all four corners, RoundGraphicsPathByRect4 turns the rectangle into corner points,
 * and MakeRoundRectWithRadius traces top, right, bottom and left edges, adding an arc at each
 * corner whose radius is nonzero. Diameters are read in the order top-left, top-right,
 * bottom-left, bottom-right.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// Internal methods.
    /// </summary>
    internal sealed class ToolsMethodsInternal
    {
        private ToolsMethodsInternal()
        {
        }


       
        internal static void MakeRoundRectWithRadius(GraphicsPath path, Point topLeft, Point bottomRight, int[] roundingDiameters)
        {
            path.StartFigure();
            // Integer halving: a diameter of 9 gives radius 4, so the arc box is 8 wide, and a
            // diameter of 0 or 1 gives no arc.
            int TL = roundingDiameters[0] / 2;
            int TR = roundingDiameters[1] / 2;
            int BL = roundingDiameters[2] / 2;
            int BR = roundingDiameters[3] / 2;

            int x1 = topLeft.X;
            int y1 = topLeft.Y;
            int x2 = bottomRight.X;
            int y2 = bottomRight.Y;

            // Example with rect (0,0,100,50) and diameter 10: radius 5, arc box (0,0,10,10) from
            // 180 degrees, then a top line from (5,0) to (95,0).
            if (TL > 0)
                path.AddArc(x1, y1, 2 * TL, 2 * TL, 180, 90);
            path.AddLine(x1 + TL, y1, x2 - TR, y1);

            if (TR > 0)
                path.AddArc(x2 - 2 * TR, y1, 2 * TR, 2 * TR, 270, 90);
            // With a zero radius the lines start and end at the corner point itself, giving a
            // square corner.
            path.AddLine(x2, y1 + TR, x2, y2 - BR);

            if (BR > 0)
                path.AddArc(x2 - 2 * BR, y2 - 2 * BR, 2 * BR, 2 * BR, 0, 90);
            path.AddLine(x2 - BR, y2, x1 + BL, y2);

            if (BL > 0)
                path.AddArc(x1, y2 - 2 * BL, 2 * BL, 2 * BL, 90, 90);
            path.AddLine(x1, y2 - BL, x1, y1 + TL);

        }


        /// <summary>
        /// Creates a <see cref="GraphicsPath"/> by using rounded edges.
        /// </summary>
        /// <param name="rect">Used sizes.</param>
        internal static GraphicsPath RoundGraphicsPathByRect(Rectangle rect, int roundingDiameter)
        {
            return RoundGraphicsPathByRect4(rect, new int[] {roundingDiameter, roundingDiameter, roundingDiameter, roundingDiameter});
        }

        /// <summary>
        /// Creates a <see cref="GraphicsPath"/> by using rounded edges.
        /// </summary>
        /// <param name="rect">Used sizes.</param>
        internal static GraphicsPath RoundGraphicsPathByRect4(Rectangle rect, int[] roundingDiameters)
        {
            GraphicsPath path = new GraphicsPath();

            // Rectangle.IsEmpty is true only when position and size are all zero; the path is
            // returned with no figure.
            if (rect.IsEmpty)
                return path;

            // A null or short diameter array throws inside; the exception is swallowed and the
            // path keeps whatever was added before it.
            try
            {
                Point pos = rect.Location;
                Point dest = new Point(rect.Right, rect.Bottom);
                MakeRoundRectWithRadius(path, pos, dest, roundingDiameters);
            }
            catch (Exception) {}

            // Joins the end of the left edge back to the start of the figure, closing the outline.
            path.CloseFigure();

            return path;
        }



   
    }
}
