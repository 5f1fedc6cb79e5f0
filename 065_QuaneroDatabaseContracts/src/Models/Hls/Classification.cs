/*
 * Immutable typographic classification with an optional weight, stretch and style. Every parameter
 * defaults to null, so callers can pass any subset by name.
 */
namespace Quanero.Database.Contracts.Models.Hls
{
    public class Classification
    {
        public Classification(int? weight = null, string stretch = null, string style = null)
        {
            Weight = weight;
            Stretch = stretch;
            Style = style;
        }

        public int? Weight { get; }
        public string Stretch { get; }
        public string Style { get; }
    }
}
