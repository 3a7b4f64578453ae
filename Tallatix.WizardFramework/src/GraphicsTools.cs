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
            // The array order TL, TR, BL, BR is the order MakeRoundRectWithRadius reads.
            return ToolsMethodsInternal.RoundGraphicsPathByRect4(rect, new int[] {diameterTL, diameterTR, diameterBL, diameterBR});
        }
    }
}
