using System.Drawing.Drawing2D;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// Drawing helper methods.
    /// </summary>
    public sealed class GraphicsTools
    {
        private GraphicsTools() { }

        /// <summary>
        /// Creates a <see cref="GraphicsPath"/> by using rounded edges.
        /// </summary>
        /// <param name="rect">Used sizes.</param>
        public static GraphicsPath RoundGraphicsPathByRect(System.Drawing.Rectangle rect, int diameterTL, int diameterTR, int diameterBL, int diameterBR)
        {
            // The array order is TL, TR, BL, BR, while MakeRoundRectWithRadius reads index 0 as
            // the first arc at the top-left corner and index 1 as the top-right arc, so the values
            // reach their named corners.
            return ToolsMethodsInternal.RoundGraphicsPathByRect4(rect, new int[] {diameterTL, diameterTR, diameterBL, diameterBR});
        }
    }
}
