/*
 * Immutable set of optional visual measurements: integer width and slant, and fractional x-height,
 * weight and contrast. Every value defaults to null, so callers can pass any subset by name.
 */
namespace Quanero.Database.Contracts.Models.Hls
{
    public class VisualProperties
    {
        public VisualProperties(int? width = null, double? xHeight = null, double? weight = null, int? slant = null, double? contrast = null)
        {
            Width = width;
            XHeight = xHeight;
            Weight = weight;
            Slant = slant;
            Contrast = contrast;
        }

        public int? Width { get; }
        public double? XHeight { get; }
        public double? Weight { get; }
        public int? Slant { get; }
        public double? Contrast { get; }
    }
}
