/*
 * Holds a Classification's weight, stretch and style as an embedded Realm object; the constructor
 * copies the three values in, and ToClassification builds a new Classification from them in that
 * order.
 */
using Quanero.Database.Contracts.Models.Hls;
using Realms;

namespace Quanero.Database.Contracts.Dto.Hls;

[Realms.Preserve(AllMembers = true)]
public partial class ClassificationRealm : IEmbeddedObject
{
    public int? Weight { get; set; }
    public string? Stretch { get; set; }
    public string? Style { get; set; }
    
    public ClassificationRealm(Classification classification)
    {
        Weight = classification.Weight;
        Stretch = classification.Stretch;
        Style = classification.Style;
    }

    public Classification ToClassification()
    {
        return new Classification(Weight, Stretch, Style);
    }
}
