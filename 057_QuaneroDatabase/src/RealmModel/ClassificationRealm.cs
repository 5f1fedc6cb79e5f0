/*
 * Copies the weight, stretch and style of a shared Classification into an embedded Realm object,
 * which is stored inside a parent record rather than on its own.
 */
using Quanero.Sharable.Common.DataModal.Database;
using Realms;

namespace Quanero.Database.RealmModel;

public partial class ClassificationRealm : IEmbeddedObject
{
    public int? Weight { get; set; }

    public string? Stretch { get; set; }

    public string? Style { get; set; }

    /// <summary>
    /// Values are copied as they are, nulls included.
    /// </summary>
    public ClassificationRealm(Classification classification)
    {
        Weight = classification.Weight;
        Stretch = classification.Stretch;
        Style = classification.Style;
    }
}
