/*
 * Stores one installed font's metadata as a Realm object, filled by copying every field of an
 * InstalledFontInfos record in the constructor. Each property carries DoNotNotify, so the
 * PropertyChanged weaver adds no change notifications to them.
 */
using Quanero.Sharable.Common.DataModal.Database;
using PropertyChanged;
using Realms;

namespace Quanero.Database.RealmModel;

public partial class InstalledFontInfosRealm : IRealmObject
{
    /// <summary>
    /// Id is the Realm primary key, so each stored font record needs a distinct Id.
    /// </summary>
    [PrimaryKey]
    [DoNotNotify]
    public string Id { get; set; }

    [DoNotNotify]
    public string FontPsName { get; set; }

    [DoNotNotify]
    public string FontName { get; set; }

    [DoNotNotify]
    public string FamilyName { get; set; }

    [DoNotNotify]
    public string FamilyId { get; set; }

    [DoNotNotify]
    public string Source { get; set; }

    [DoNotNotify]
    public string Languages { get; set; }

    [DoNotNotify]
    public string FontFormat { get; set; }

    [DoNotNotify]
    public string FontWeight { get; set; }

    [DoNotNotify]
    public string FontWidth { get; set; }

    [DoNotNotify]
    public string FontStyle { get; set; }

    [DoNotNotify]
    public string FontPath { get; set; }

    [DoNotNotify]
    public string FontMd5 { get; set; }

    [DoNotNotify]
    public int StyleIndex { get; set; }

    [DoNotNotify]
    public string Tag { get; set; }

    [DoNotNotify]
    public string VisualProperty { get; set; }

    [DoNotNotify]
    public string State { get; set; }

    /// <summary>
    /// Copies the fields one to one with no validation, and a null data argument throws
    /// NullReferenceException at the first read.
    /// </summary>
    public InstalledFontInfosRealm(InstalledFontInfos data)
    {
        Id = data.Id;
        FontPsName = data.FontPsName;
        FontName = data.FontName;
        FamilyName = data.FamilyName;
        FamilyId = data.FamilyId;
        Source = data.Source;
        // Only Languages is normalized: null becomes an empty string, while other null strings are
        // stored as null.
        Languages = data.Languages ?? string.Empty;
        FontFormat = data.FontFormat;
        FontWeight = data.FontWeight;
        FontWidth = data.FontWidth;
        FontStyle = data.FontStyle;
        FontPath = data.FontPath;
        FontMd5 = data.FontMd5;
        StyleIndex = data.StyleIndex;
        Tag = data.Tag;
        VisualProperty = data.VisualProperty;
        State = data.State;
    }
}
