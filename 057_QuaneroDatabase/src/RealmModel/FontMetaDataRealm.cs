/*
 * Converts a shared FontMetaData model into an embedded Realm object owned by a parent record.
 * Scalar fields are copied directly, the language and category collections are flattened into
 * delimited strings, and the classification and visual data are wrapped in their own Realm types.
 */
using System.Linq;
using Quanero.Sharable.Common.DataModal.Database;
using Realms;

namespace Quanero.Database.RealmModel;

public partial class FontMetaDataRealm : IEmbeddedObject
{
    public string FontName { get; set; }

    public string FontUrl { get; set; }

    public string FontPsName { get; set; }

    public string FontFormat { get; set; }

    public string SortKey { get; set; }

    public string Languages { get; set; }

    public bool IsPrivateFont { get; set; }

    public bool IsCustomFont { get; set; }

    public string Categories { get; set; }

    public ClassificationRealm ClassificationData { get; set; }

    public VisualPropertiesRealm VisualProperties { get; set; }

    /// <summary>
    /// Requires a non-null metaData, since every member is read from it.
    /// </summary>
    public FontMetaDataRealm(FontMetaData metaData)
    {
        FontName = metaData.FontName;
        FontUrl = metaData.FontUrl;
        FontPsName = metaData.FontPsName;
        FontFormat = metaData.FontFormat;
        SortKey = metaData.SortKey;
        // Joined with comma plus space, so ["en","fr"] is stored as "en, fr".
        Languages = string.Join(", ", metaData.Languages);
        IsPrivateFont = metaData.IsPrivateFont;
        IsCustomFont = metaData.IsCustomFont;
        // Categories use a bare comma, unlike Languages: ["Serif","Display"] becomes
        // "Serif,Display", and an empty collection gives "".
        Categories = string.Join(",", metaData.Categories.ToList());
        // Nested values are rebuilt from the source's sub-models.
        ClassificationData = new ClassificationRealm(metaData.Classification);
        VisualProperties = new VisualPropertiesRealm(metaData.VisualProperties);
    }
}
