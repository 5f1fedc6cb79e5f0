/*
 * Stores font metadata as a Realm object with the schema name FontMetaData, and converts it to and
 * from the FontMetaData domain model and to and from BSON documents. Every public property reads
 * and writes through one accessor. An unmanaged accessor keeps values in plain fields until the
 * object is added to a Realm. After that, a managed accessor reads and writes the stored object by
 * property name; SetManagedAccessor swaps it in and copies the old values across. The static
 * constructor builds the schema and registers the BSON serializer once, before any instance
 * exists. Change events come from whichever accessor is current, and are re-subscribed after the
 * swap.
 */
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MongoDB.Bson.Serialization;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using PropertyChanged;
using Realms;
using Realms.Schema;
using Realms.Serialization;
using Realms.Weaving;

namespace Quanero.Database.Contracts.Dto.Unified;

/// <summary>
/// MapTo, the schema builder in the static constructor and the serializer's SchemaName all use the
/// same string, FontMetaData. A rename has to change all three together, or they stop agreeing. The
/// Woven attribute names the helper that Realm calls to create accessors and instances.
/// </summary>
[MapTo("FontMetaData")]
[Generated]
[Realms.Preserve(AllMembers = true)]
[Realms.Woven(typeof(FontMetaDataDtoObjectHelper))]
public class FontMetaDataDto : IRealmObject, IRealmObjectBase, ISettableManagedAccessor, INotifyPropertyChanged, IReflectableType
{
    /// <summary>
    /// Built once by the static constructor and holds all 31 stored properties. The unmanaged
    /// accessor reports this same instance as its ObjectSchema, so an unsaved object already
    /// describes itself with the stored schema.
    /// </summary>
    [Obfuscation]
    public static ObjectSchema RealmSchema;

    /// <summary>
    /// Stays null until the Accessor property is first read, which fills it with an unmanaged
    /// accessor. SetManagedAccessor later replaces it with the managed one. Only those two members
    /// touch this field directly; everything else goes through Accessor.
    /// </summary>
    private IFontMetaDataDtoAccessor? _accessor;

    /// <summary>
    /// This is the primary key of the stored object and a non-nullable string in the schema. On a
    /// managed object the setter reaches SetValueUnique, the only write path Realm allows for a
    /// key. On an unmanaged object it just stores the field. DoNotNotify, here and on the other
    /// properties, excludes the property from the PropertyChanged library's automatic
    /// notifications. Change events come from the accessor through RaisePropertyChanged instead.
    /// </summary>
    [PrimaryKey]
    [DoNotNotify]
    public string FontId
    {
        get => Accessor.FontId;
        set => Accessor.FontId = value;
    }

    [DoNotNotify]
    public string FontSenseId
    {
        get => Accessor.FontSenseId;
        set => Accessor.FontSenseId = value;
    }

    [DoNotNotify]
    public string FontMd5
    {
        get => Accessor.FontMd5;
        set => Accessor.FontMd5 = value;
    }

    [DoNotNotify]
    public string FamilyId
    {
        get => Accessor.FamilyId;
        set => Accessor.FamilyId = value;
    }

    [DoNotNotify]
    public string FontName
    {
        get => Accessor.FontName;
        set => Accessor.FontName = value;
    }

    [DoNotNotify]
    public string PsName
    {
        get => Accessor.PsName;
        set => Accessor.PsName = value;
    }

    [DoNotNotify]
    public string FamilyName
    {
        get => Accessor.FamilyName;
        set => Accessor.FamilyName = value;
    }

    [DoNotNotify]
    public string FontStyle
    {
        get => Accessor.FontStyle;
        set => Accessor.FontStyle = value;
    }

    [DoNotNotify]
    public string StyleId
    {
        get => Accessor.StyleId;
        set => Accessor.StyleId = value;
    }

    [DoNotNotify]
    public string FontWeight
    {
        get => Accessor.FontWeight;
        set => Accessor.FontWeight = value;
    }

    [DoNotNotify]
    public string FontWidth
    {
        get => Accessor.FontWidth;
        set => Accessor.FontWidth = value;
    }

    [DoNotNotify]
    public string FontFormat
    {
        get => Accessor.FontFormat;
        set => Accessor.FontFormat = value;
    }

    [DoNotNotify]
    public string Source
    {
        get => Accessor.Source;
        set => Accessor.Source = value;
    }

    [DoNotNotify]
    public DateTimeOffset LastUpdated
    {
        get => Accessor.LastUpdated;
        set => Accessor.LastUpdated = value;
    }

    /// <summary>
    /// A value of false counts as a default. SetManagedAccessor skips writing it when skipDefaults
    /// is true, leaving the stored value unchanged.
    /// </summary>
    [DoNotNotify]
    public bool IsPrivateFont
    {
        get => Accessor.IsPrivateFont;
        set => Accessor.IsPrivateFont = value;
    }

    [DoNotNotify]
    public bool IsCustomFont
    {
        get => Accessor.IsCustomFont;
        set => Accessor.IsCustomFont = value;
    }

    [DoNotNotify]
    public string Version
    {
        get => Accessor.Version;
        set => Accessor.Version = value;
    }

    [DoNotNotify]
    public DateTimeOffset? ExpiryDate
    {
        get => Accessor.ExpiryDate;
        set => Accessor.ExpiryDate = value;
    }

    [DoNotNotify]
    public string StyleDisplayName
    {
        get => Accessor.StyleDisplayName;
        set => Accessor.StyleDisplayName = value;
    }

    [DoNotNotify]
    public string Foundry
    {
        get => Accessor.Foundry;
        set => Accessor.Foundry = value;
    }

    [DoNotNotify]
    public bool IsUnavailable
    {
        get => Accessor.IsUnavailable;
        set => Accessor.IsUnavailable = value;
    }

    /// <summary>
    /// Get-only, so callers add to and remove from the returned list instead of replacing it. On an
    /// unsaved object this is an in-memory List. On a managed object it is the Realm list, which
    /// the managed accessor fetches once and caches.
    /// </summary>
    public IList<string> Accesses => Accessor.Accesses;

    [DoNotNotify]
    public bool IsAccessRequested
    {
        get => Accessor.IsAccessRequested;
        set => Accessor.IsAccessRequested = value;
    }

    [DoNotNotify]
    public bool Is3pf
    {
        get => Accessor.Is3pf;
        set => Accessor.Is3pf = value;
    }

    [DoNotNotify]
    public string PimId
    {
        get => Accessor.PimId;
        set => Accessor.PimId = value;
    }

    /// <summary>
    /// Stored as a Realm Int. In SetManagedAccessor with skipDefaults, a value of 0 is not written,
    /// while any other value such as 12 is.
    /// </summary>
    [DoNotNotify]
    public int GlyphCount
    {
        get => Accessor.GlyphCount;
        set => Accessor.GlyphCount = value;
    }

    [DoNotNotify]
    public string MaterialNumber
    {
        get => Accessor.MaterialNumber;
        set => Accessor.MaterialNumber = value;
    }

    [DoNotNotify]
    public string Channel
    {
        get => Accessor.Channel;
        set => Accessor.Channel = value;
    }

    [DoNotNotify]
    public string ActivationState
    {
        get => Accessor.ActivationState;
        set => Accessor.ActivationState = value;
    }

    [DoNotNotify]
    public string TypographicSubFamilyName
    {
        get => Accessor.TypographicSubFamilyName;
        set => Accessor.TypographicSubFamilyName = value;
    }

    [DoNotNotify]
    public string TypographyFamilyName
    {
        get => Accessor.TypographyFamilyName;
        set => Accessor.TypographyFamilyName = value;
    }

    /// <summary>
    /// Needed by Realm's helper and by the BSON serializer, which both create empty instances and
    /// fill them afterwards. The accessor is not created here. On first read, properties show the
    /// unmanaged defaults: empty strings, false, 0, a default DateTimeOffset, a null ExpiryDate and
    /// an empty Accesses list.
    /// </summary>
    public FontMetaDataDto()
    {
    }

    /// <summary>
    /// Copies a domain model into a new unsaved object. The first setter call creates the unmanaged
    /// accessor, so every assignment below lands in plain fields and nothing reaches a Realm until
    /// the object is added to one. A null data throws NullReferenceException on the first
    /// assignment.
    /// </summary>
    public FontMetaDataDto(FontMetaData data)
    {
        FontId = data.FontId;
        FontSenseId = data.FontSenseId;
        FontMd5 = data.FontMd5;
        FamilyId = data.FamilyId;
        FontName = data.FontName;
        PsName = data.PsName;
        FamilyName = data.FamilyName;
        FontStyle = data.FontStyle;
        StyleId = data.StyleId;
        FontWeight = data.FontWeight;
        FontWidth = data.FontWidth;
        FontFormat = data.FontFormat;
        Source = data.Source.ToString();
        LastUpdated = data.LastUpdated;
        IsPrivateFont = data.IsPrivateFont;
        IsCustomFont = data.IsCustomFont;
        Version = data.Version;
        ExpiryDate = data.ExpiryDate;
        StyleDisplayName = data.StyleDisplayName;
        Foundry = data.Foundry;
        IsUnavailable = data.IsUnavailable;
        // Accesses has no setter, so its items are appended one by one to the list that already
        // exists. On this fresh object the list starts empty, so afterwards it matches
        // data.Accesses in order, duplicates included.
        foreach (var access in data.Accesses)
        {
            Accesses.Add(access);
        }
        IsAccessRequested = data.IsAccessRequested;
        Is3pf = data.Is3pf;
        PimId = data.PimId;
        GlyphCount = data.GlyphCount;
        MaterialNumber = data.MaterialNumber;
        Channel = data.Channel;
        ActivationState = data.ActivationState;
        TypographicSubFamilyName = data.TypographicSubFamilyName;
        TypographyFamilyName = data.TypographyFamilyName;
    }

    /// <summary>
    /// Static shorthand for the mapping constructor. It returns the same kind of unsaved object.
    /// </summary>
    public static FontMetaDataDto FromDomain(FontMetaData data)
    {
        return new FontMetaDataDto(data);
    }

    /// <summary>
    /// Builds a new domain object from the current values, read through whichever accessor is
    /// active. On a managed object each argument is therefore read from the stored object at call
    /// time. The arguments are positional and follow the domain constructor's parameter list, not
    /// the property order here: FontSenseId comes before FontId, and StyleId sits after
    /// IsCustomFont. The last five arguments are fixed values with no counterpart in this schema.
    /// </summary>
    public FontMetaData ToDomain()
    {
        // Source is parsed case-insensitively, so "unknown" and "Unknown" both give
        // FontSource.Unknown. Text that is neither a member name nor a number, such as an empty
        // string, also falls back to FontSource.Unknown. UtcDateTime converts both dates to UTC;
        // for example, 10:00 at +02:00 becomes 08:00. A null ExpiryDate stays null. The spread [..
        // Accesses] copies the items into a new collection, so later changes to the stored list do
        // not show up in the domain object.
        return new FontMetaData(
            FontSenseId,
            FontId,
            FontMd5,
            FamilyId,
            FontName,
            PsName,
            FamilyName,
            FontStyle,
            FontWeight,
            FontWidth,
            FontFormat,
            Enum.TryParse<FontSource>(Source, true, out var source) ? source : FontSource.Unknown,
            LastUpdated.UtcDateTime,
            IsPrivateFont,
            IsCustomFont,
            StyleId,
            Version,
            ExpiryDate?.UtcDateTime,
            StyleDisplayName,
            Foundry,
            IsUnavailable,
            [.. Accesses],
            IsAccessRequested,
            Is3pf,
            PimId,
            GlyphCount,
            MaterialNumber,
            Channel,
            ActivationState,
            TypographicSubFamilyName,
            TypographyFamilyName,
            null,
            null,
            "",
            "",
            false);
    }

    /// <summary>
    /// Runs once, before the first instance is created or RealmSchema is read. Both the schema and
    /// the serializer registration are therefore in place before this type is used.
    /// </summary>
    [Realms.Preserve]
    static FontMetaDataDto()
    {
        // In every entry the stored name and managedName equal the C# property name. The order
        // matches the interface, the serializer and SetManagedAccessor. Only FontId is the primary
        // key, only ExpiryDate is nullable, and no property is indexed. Adding a property means
        // adding it here, to both accessors, to the interface, to the serializer's write and read
        // paths, and to the copy in SetManagedAccessor.
        var schemaBuilder = new ObjectSchema.Builder("FontMetaData", ObjectSchema.ObjectType.RealmObject);
        // Marked as the primary key. This is why both accessors keep SetValueUnique for this name
        // alone, and why the unmanaged SetValue refuses it.
        schemaBuilder.Add(Property.Primitive("FontId", RealmValueType.String, isPrimaryKey: true, indexType: IndexType.None, isNullable: false, managedName: "FontId"));
        schemaBuilder.Add(Property.Primitive("FontSenseId", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "FontSenseId"));
        schemaBuilder.Add(Property.Primitive("FontMd5", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "FontMd5"));
        schemaBuilder.Add(Property.Primitive("FamilyId", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "FamilyId"));
        schemaBuilder.Add(Property.Primitive("FontName", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "FontName"));
        schemaBuilder.Add(Property.Primitive("PsName", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "PsName"));
        schemaBuilder.Add(Property.Primitive("FamilyName", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "FamilyName"));
        schemaBuilder.Add(Property.Primitive("FontStyle", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "FontStyle"));
        schemaBuilder.Add(Property.Primitive("StyleId", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "StyleId"));
        schemaBuilder.Add(Property.Primitive("FontWeight", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "FontWeight"));
        schemaBuilder.Add(Property.Primitive("FontWidth", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "FontWidth"));
        schemaBuilder.Add(Property.Primitive("FontFormat", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "FontFormat"));
        schemaBuilder.Add(Property.Primitive("Source", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "Source"));
        // RealmValueType.Date corresponds to the DateTimeOffset that both accessors cast to and
        // from.
        schemaBuilder.Add(Property.Primitive("LastUpdated", RealmValueType.Date, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "LastUpdated"));
        schemaBuilder.Add(Property.Primitive("IsPrivateFont", RealmValueType.Bool, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "IsPrivateFont"));
        schemaBuilder.Add(Property.Primitive("IsCustomFont", RealmValueType.Bool, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "IsCustomFont"));
        schemaBuilder.Add(Property.Primitive("Version", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "Version"));
        // isNullable here must agree with the DateTimeOffset? type in the accessors. Null is
        // accepted only for this property.
        schemaBuilder.Add(Property.Primitive("ExpiryDate", RealmValueType.Date, isPrimaryKey: false, indexType: IndexType.None, isNullable: true, managedName: "ExpiryDate"));
        schemaBuilder.Add(Property.Primitive("StyleDisplayName", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "StyleDisplayName"));
        schemaBuilder.Add(Property.Primitive("Foundry", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "Foundry"));
        schemaBuilder.Add(Property.Primitive("IsUnavailable", RealmValueType.Bool, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "IsUnavailable"));
        // A list of non-nullable strings. It is read through GetListValue rather than GetValue,
        // and written to BSON as an array.
        schemaBuilder.Add(Property.PrimitiveList("Accesses", RealmValueType.String, areElementsNullable: false, managedName: "Accesses"));
        schemaBuilder.Add(Property.Primitive("IsAccessRequested", RealmValueType.Bool, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "IsAccessRequested"));
        schemaBuilder.Add(Property.Primitive("Is3pf", RealmValueType.Bool, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "Is3pf"));
        schemaBuilder.Add(Property.Primitive("PimId", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "PimId"));
        // RealmValueType.Int is mapped to a C# int. The managed getter casts the stored value with
        // (int).
        schemaBuilder.Add(Property.Primitive("GlyphCount", RealmValueType.Int, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "GlyphCount"));
        schemaBuilder.Add(Property.Primitive("MaterialNumber", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "MaterialNumber"));
        schemaBuilder.Add(Property.Primitive("Channel", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "Channel"));
        schemaBuilder.Add(Property.Primitive("ActivationState", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "ActivationState"));
        schemaBuilder.Add(Property.Primitive("TypographicSubFamilyName", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "TypographicSubFamilyName"));
        schemaBuilder.Add(Property.Primitive("TypographyFamilyName", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "TypographyFamilyName"));
        // Assigned only after every property has been added, so readers of RealmSchema never see a
        // partial schema.
        RealmSchema = schemaBuilder.Build();

        // Makes the BSON serializer below available to RealmObjectSerializer. Because this runs
        // inside the static constructor, registration happens the first time the class is touched,
        // not at program start.
        RealmObjectSerializer.Register(new FontMetaDataDtoSerializer());
    }

    /// <summary>
    /// Supplies the hooks Realm calls for this type: a managed accessor, an empty instance and the
    /// primary key value. The Woven attribute on the class points to it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class FontMetaDataDtoObjectHelper : IRealmObjectHelper
    {
        /// <summary>
        /// Returns a fresh managed accessor on each call, so no accessor state is shared between
        /// stored objects.
        /// </summary>
        public ManagedAccessor CreateAccessor()
        {
            return new FontMetaDataDtoManagedAccessor();
        }

        /// <summary>
        /// The new instance has no accessor yet. Either its first property read creates an
        /// unmanaged one, or SetManagedAccessor supplies the managed one; with no old accessor,
        /// that call copies nothing.
        /// </summary>
        public IRealmObjectBase CreateInstance()
        {
            return new FontMetaDataDto();
        }

        /// <summary>
        /// Always returns true because FontId is the primary key. The cast to the shared accessor
        /// interface works for both accessor kinds, so the key is read from the in-memory field or
        /// from the stored object alike.
        /// </summary>
        public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
        {
            value = ((IFontMetaDataDtoAccessor)instance.Accessor).FontId;
            return true;
        }

        /// <summary>
        /// Throws on every call. Values reach a Realm through SetManagedAccessor, which copies them
        /// from the old accessor.
        /// </summary>
        public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults)
        {
            throw new InvalidOperationException("This method should not be called for source generated classes.");
        }
    }

    /// <summary>
    /// Reads and writes the stored object by property name through the base class GetValue and
    /// SetValue. Each getter casts the returned RealmValue to the property's C# type, so that type
    /// must match the schema entry for the cast to succeed.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class FontMetaDataDtoManagedAccessor : ManagedAccessor, IFontMetaDataDtoAccessor
    {
        public string FontId
        {
        get => (string)GetValue("FontId");
        // Writes go through SetValueUnique because FontId is the primary key. The other setters in
        // this class use SetValue.
        set => SetValueUnique("FontId", value);
    }
        public string FontSenseId
        {
        get => (string)GetValue("FontSenseId");
        set => SetValue("FontSenseId", value);
    }
        public string FontMd5
        {
        get => (string)GetValue("FontMd5");
        set => SetValue("FontMd5", value);
    }
        public string FamilyId
        {
        get => (string)GetValue("FamilyId");
        set => SetValue("FamilyId", value);
    }
        public string FontName
        {
        get => (string)GetValue("FontName");
        set => SetValue("FontName", value);
    }
        public string PsName
        {
        get => (string)GetValue("PsName");
        set => SetValue("PsName", value);
    }
        public string FamilyName
        {
        get => (string)GetValue("FamilyName");
        set => SetValue("FamilyName", value);
    }
        public string FontStyle
        {
        get => (string)GetValue("FontStyle");
        set => SetValue("FontStyle", value);
    }
        public string StyleId
        {
        get => (string)GetValue("StyleId");
        set => SetValue("StyleId", value);
    }
        public string FontWeight
        {
        get => (string)GetValue("FontWeight");
        set => SetValue("FontWeight", value);
    }
        public string FontWidth
        {
        get => (string)GetValue("FontWidth");
        set => SetValue("FontWidth", value);
    }
        public string FontFormat
        {
        get => (string)GetValue("FontFormat");
        set => SetValue("FontFormat", value);
    }
        public string Source
        {
        get => (string)GetValue("Source");
        set => SetValue("Source", value);
    }
        public DateTimeOffset LastUpdated
        {
        // The stored Date comes back as a RealmValue and is cast to DateTimeOffset.
        get => (DateTimeOffset)GetValue("LastUpdated");
        set => SetValue("LastUpdated", value);
    }
        public bool IsPrivateFont
        {
        get => (bool)GetValue("IsPrivateFont");
        set => SetValue("IsPrivateFont", value);
    }
        public bool IsCustomFont
        {
        get => (bool)GetValue("IsCustomFont");
        set => SetValue("IsCustomFont", value);
    }
        public string Version
        {
        get => (string)GetValue("Version");
        set => SetValue("Version", value);
    }
        public DateTimeOffset? ExpiryDate
        {
        // The cast to a nullable type turns a stored null into a null DateTimeOffset? instead of
        // throwing.
        get => (DateTimeOffset?)GetValue("ExpiryDate");
        set => SetValue("ExpiryDate", value);
    }
        public string StyleDisplayName
        {
        get => (string)GetValue("StyleDisplayName");
        set => SetValue("StyleDisplayName", value);
    }
        public string Foundry
        {
        get => (string)GetValue("Foundry");
        set => SetValue("Foundry", value);
    }
        public bool IsUnavailable
        {
        get => (bool)GetValue("IsUnavailable");
        set => SetValue("IsUnavailable", value);
    }
        /// <summary>
        /// Cache for the stored list. It is filled on the first read of Accesses and reused
        /// afterwards, so repeated reads return the same list object.
        /// </summary>
        private IList<string>? _accesses;
        public IList<string> Accesses
        {
            get
            {
                if (_accesses is null)
                {
                    _accesses = GetListValue<string>("Accesses");
                }
                return _accesses;
            }
        }
        public bool IsAccessRequested
        {
        get => (bool)GetValue("IsAccessRequested");
        set => SetValue("IsAccessRequested", value);
    }
        public bool Is3pf
        {
        get => (bool)GetValue("Is3pf");
        set => SetValue("Is3pf", value);
    }
        public string PimId
        {
        get => (string)GetValue("PimId");
        set => SetValue("PimId", value);
    }
        public int GlyphCount
        {
        // The stored Int is cast to int; the schema entry for GlyphCount declares
        // RealmValueType.Int.
        get => (int)GetValue("GlyphCount");
        set => SetValue("GlyphCount", value);
    }
        public string MaterialNumber
        {
        get => (string)GetValue("MaterialNumber");
        set => SetValue("MaterialNumber", value);
    }
        public string Channel
        {
        get => (string)GetValue("Channel");
        set => SetValue("Channel", value);
    }
        public string ActivationState
        {
        get => (string)GetValue("ActivationState");
        set => SetValue("ActivationState", value);
    }
        public string TypographicSubFamilyName
        {
        get => (string)GetValue("TypographicSubFamilyName");
        set => SetValue("TypographicSubFamilyName", value);
    }
        public string TypographyFamilyName
        {
        get => (string)GetValue("TypographyFamilyName");
        set => SetValue("TypographyFamilyName", value);
    }
    }

    /// <summary>
    /// Holds every value in plain fields while the object is outside a Realm. Each setter stores
    /// its field and then raises a change event with the property name. GetValue, SetValue and
    /// SetValueUnique map schema names to these same fields, so generic callers and the typed
    /// properties see one set of values.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class FontMetaDataDtoUnmanagedAccessor : UnmanagedAccessor, IFontMetaDataDtoAccessor
    {
        /// <summary>
        /// String fields start as empty strings, matching the schema, where every string property
        /// is non-nullable.
        /// </summary>
        private string _fontId = string.Empty;
        private string _fontSenseId = string.Empty;
        private string _fontMd5 = string.Empty;
        private string _familyId = string.Empty;
        private string _fontName = string.Empty;
        private string _psName = string.Empty;
        private string _familyName = string.Empty;
        private string _fontStyle = string.Empty;
        private string _styleId = string.Empty;
        private string _fontWeight = string.Empty;
        private string _fontWidth = string.Empty;
        private string _fontFormat = string.Empty;
        private string _source = string.Empty;
        /// <summary>
        /// Starts at default(DateTimeOffset), the minimum value with a zero offset, until a value
        /// is assigned.
        /// </summary>
        private DateTimeOffset _lastUpdated;
        private bool _isPrivateFont;
        private bool _isCustomFont;
        private string _version = string.Empty;
        /// <summary>
        /// Starts as null, matching the only nullable schema entry.
        /// </summary>
        private DateTimeOffset? _expiryDate;
        private string _styleDisplayName = string.Empty;
        private string _foundry = string.Empty;
        private bool _isUnavailable;
        private bool _isAccessRequested;
        private bool _is3pf;
        private string _pimId = string.Empty;
        /// <summary>
        /// Starts at 0, the same value SetManagedAccessor treats as a default when skipDefaults is
        /// set.
        /// </summary>
        private int _glyphCount;
        private string _materialNumber = string.Empty;
        private string _channel = string.Empty;
        private string _activationState = string.Empty;
        private string _typographicSubFamilyName = string.Empty;
        private string _typographyFamilyName = string.Empty;

        /// <summary>
        /// Returns the shared static schema, so an unsaved object describes the same properties as
        /// a stored one.
        /// </summary>
        public override ObjectSchema ObjectSchema => RealmSchema;
        public string FontId
        {
            get => _fontId;
            // The event is raised after the field changes, so handlers reading the property see
            // the new value. It is raised even when the new value equals the old one.
            set
            {
                _fontId = value;
                RaisePropertyChanged("FontId");
            }
        }
        public string FontSenseId
        {
            get => _fontSenseId;
            set
            {
                _fontSenseId = value;
                RaisePropertyChanged("FontSenseId");
            }
        }
        public string FontMd5
        {
            get => _fontMd5;
            set
            {
                _fontMd5 = value;
                RaisePropertyChanged("FontMd5");
            }
        }
        public string FamilyId
        {
            get => _familyId;
            set
            {
                _familyId = value;
                RaisePropertyChanged("FamilyId");
            }
        }
        public string FontName
        {
            get => _fontName;
            set
            {
                _fontName = value;
                RaisePropertyChanged("FontName");
            }
        }
        public string PsName
        {
            get => _psName;
            set
            {
                _psName = value;
                RaisePropertyChanged("PsName");
            }
        }
        public string FamilyName
        {
            get => _familyName;
            set
            {
                _familyName = value;
                RaisePropertyChanged("FamilyName");
            }
        }
        public string FontStyle
        {
            get => _fontStyle;
            set
            {
                _fontStyle = value;
                RaisePropertyChanged("FontStyle");
            }
        }
        public string StyleId
        {
            get => _styleId;
            set
            {
                _styleId = value;
                RaisePropertyChanged("StyleId");
            }
        }
        public string FontWeight
        {
            get => _fontWeight;
            set
            {
                _fontWeight = value;
                RaisePropertyChanged("FontWeight");
            }
        }
        public string FontWidth
        {
            get => _fontWidth;
            set
            {
                _fontWidth = value;
                RaisePropertyChanged("FontWidth");
            }
        }
        public string FontFormat
        {
            get => _fontFormat;
            set
            {
                _fontFormat = value;
                RaisePropertyChanged("FontFormat");
            }
        }
        public string Source
        {
            get => _source;
            set
            {
                _source = value;
                RaisePropertyChanged("Source");
            }
        }
        public DateTimeOffset LastUpdated
        {
            get => _lastUpdated;
            set
            {
                _lastUpdated = value;
                RaisePropertyChanged("LastUpdated");
            }
        }
        public bool IsPrivateFont
        {
            get => _isPrivateFont;
            set
            {
                _isPrivateFont = value;
                RaisePropertyChanged("IsPrivateFont");
            }
        }
        public bool IsCustomFont
        {
            get => _isCustomFont;
            set
            {
                _isCustomFont = value;
                RaisePropertyChanged("IsCustomFont");
            }
        }
        public string Version
        {
            get => _version;
            set
            {
                _version = value;
                RaisePropertyChanged("Version");
            }
        }
        public DateTimeOffset? ExpiryDate
        {
            get => _expiryDate;
            set
            {
                _expiryDate = value;
                RaisePropertyChanged("ExpiryDate");
            }
        }
        public string StyleDisplayName
        {
            get => _styleDisplayName;
            set
            {
                _styleDisplayName = value;
                RaisePropertyChanged("StyleDisplayName");
            }
        }
        public string Foundry
        {
            get => _foundry;
            set
            {
                _foundry = value;
                RaisePropertyChanged("Foundry");
            }
        }
        public bool IsUnavailable
        {
            get => _isUnavailable;
            set
            {
                _isUnavailable = value;
                RaisePropertyChanged("IsUnavailable");
            }
        }
        /// <summary>
        /// Created together with the accessor and never replaced. GetListValue hands out this same
        /// instance, and SetManagedAccessor copies from it.
        /// </summary>
        public IList<string> Accesses { get; } = new List<string>();
        public bool IsAccessRequested
        {
            get => _isAccessRequested;
            set
            {
                _isAccessRequested = value;
                RaisePropertyChanged("IsAccessRequested");
            }
        }
        public bool Is3pf
        {
            get => _is3pf;
            set
            {
                _is3pf = value;
                RaisePropertyChanged("Is3pf");
            }
        }
        public string PimId
        {
            get => _pimId;
            set
            {
                _pimId = value;
                RaisePropertyChanged("PimId");
            }
        }
        public int GlyphCount
        {
            get => _glyphCount;
            set
            {
                _glyphCount = value;
                RaisePropertyChanged("GlyphCount");
            }
        }
        public string MaterialNumber
        {
            get => _materialNumber;
            set
            {
                _materialNumber = value;
                RaisePropertyChanged("MaterialNumber");
            }
        }
        public string Channel
        {
            get => _channel;
            set
            {
                _channel = value;
                RaisePropertyChanged("Channel");
            }
        }
        public string ActivationState
        {
            get => _activationState;
            set
            {
                _activationState = value;
                RaisePropertyChanged("ActivationState");
            }
        }
        public string TypographicSubFamilyName
        {
            get => _typographicSubFamilyName;
            set
            {
                _typographicSubFamilyName = value;
                RaisePropertyChanged("TypographicSubFamilyName");
            }
        }
        public string TypographyFamilyName
        {
            get => _typographyFamilyName;
            set
            {
                _typographyFamilyName = value;
                RaisePropertyChanged("TypographyFamilyName");
            }
        }

        /// <summary>
        /// Passes the object type to the base class. The Accessor property on the outer class
        /// always supplies typeof(FontMetaDataDto).
        /// </summary>
        public FontMetaDataDtoUnmanagedAccessor(Type objectType)
            : base(objectType)
        {
        }

        /// <summary>
        /// Maps each schema name to its field and wraps it in a RealmValue through implicit
        /// conversion. Matching is exact and case-sensitive, so "fontId" throws
        /// MissingMemberException. Accesses is absent because lists are served by GetListValue, so
        /// asking for it here throws as well.
        /// </summary>
        public override RealmValue GetValue(string propertyName)
        {
            return propertyName switch
            {
                "FontId" => _fontId,
                "FontSenseId" => _fontSenseId,
                "FontMd5" => _fontMd5,
                "FamilyId" => _familyId,
                "FontName" => _fontName,
                "PsName" => _psName,
                "FamilyName" => _familyName,
                "FontStyle" => _fontStyle,
                "StyleId" => _styleId,
                "FontWeight" => _fontWeight,
                "FontWidth" => _fontWidth,
                "FontFormat" => _fontFormat,
                "Source" => _source,
                "LastUpdated" => _lastUpdated,
                "IsPrivateFont" => _isPrivateFont,
                "IsCustomFont" => _isCustomFont,
                "Version" => _version,
                "ExpiryDate" => _expiryDate,
                "StyleDisplayName" => _styleDisplayName,
                "Foundry" => _foundry,
                "IsUnavailable" => _isUnavailable,
                "IsAccessRequested" => _isAccessRequested,
                "Is3pf" => _is3pf,
                "PimId" => _pimId,
                "GlyphCount" => _glyphCount,
                "MaterialNumber" => _materialNumber,
                "Channel" => _channel,
                "ActivationState" => _activationState,
                "TypographicSubFamilyName" => _typographicSubFamilyName,
                "TypographyFamilyName" => _typographyFamilyName,
                _ => throw new MissingMemberException("The object does not have a gettable Realm property with name " + propertyName),
            };
        }

        /// <summary>
        /// Casts the RealmValue to each property's type and assigns through the property, so change
        /// events fire just as they do for direct assignments. A value of the wrong RealmValue type
        /// fails in that cast.
        /// </summary>
        public override void SetValue(string propertyName, RealmValue val)
        {
            switch (propertyName)
            {
                // The primary key is refused here. It may only be set through SetValueUnique,
                // which is also what the managed accessor uses for FontId.
                case "FontId":
                    throw new InvalidOperationException("Cannot set the value of a primary key property with SetValue. You need to use SetValueUnique");
                case "FontSenseId":
                    FontSenseId = (string)val;
                    break;
                case "FontMd5":
                    FontMd5 = (string)val;
                    break;
                case "FamilyId":
                    FamilyId = (string)val;
                    break;
                case "FontName":
                    FontName = (string)val;
                    break;
                case "PsName":
                    PsName = (string)val;
                    break;
                case "FamilyName":
                    FamilyName = (string)val;
                    break;
                case "FontStyle":
                    FontStyle = (string)val;
                    break;
                case "StyleId":
                    StyleId = (string)val;
                    break;
                case "FontWeight":
                    FontWeight = (string)val;
                    break;
                case "FontWidth":
                    FontWidth = (string)val;
                    break;
                case "FontFormat":
                    FontFormat = (string)val;
                    break;
                case "Source":
                    Source = (string)val;
                    break;
                case "LastUpdated":
                    LastUpdated = (DateTimeOffset)val;
                    break;
                case "IsPrivateFont":
                    IsPrivateFont = (bool)val;
                    break;
                case "IsCustomFont":
                    IsCustomFont = (bool)val;
                    break;
                case "Version":
                    Version = (string)val;
                    break;
                case "ExpiryDate":
                    // The cast to a nullable type lets a null RealmValue clear ExpiryDate.
                    ExpiryDate = (DateTimeOffset?)val;
                    break;
                case "StyleDisplayName":
                    StyleDisplayName = (string)val;
                    break;
                case "Foundry":
                    Foundry = (string)val;
                    break;
                case "IsUnavailable":
                    IsUnavailable = (bool)val;
                    break;
                case "IsAccessRequested":
                    IsAccessRequested = (bool)val;
                    break;
                case "Is3pf":
                    Is3pf = (bool)val;
                    break;
                case "PimId":
                    PimId = (string)val;
                    break;
                case "GlyphCount":
                    GlyphCount = (int)val;
                    break;
                case "MaterialNumber":
                    MaterialNumber = (string)val;
                    break;
                case "Channel":
                    Channel = (string)val;
                    break;
                case "ActivationState":
                    ActivationState = (string)val;
                    break;
                case "TypographicSubFamilyName":
                    TypographicSubFamilyName = (string)val;
                    break;
                case "TypographyFamilyName":
                    TypographyFamilyName = (string)val;
                    break;
                // Accesses falls here too, because a list has no single value to set.
                default:
                    throw new MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
            }
        }

        /// <summary>
        /// The counterpart of SetValue, accepting only the primary key. Any other name throws, for
        /// example SetValueUnique("FontName", ...).
        /// </summary>
        public override void SetValueUnique(string propertyName, RealmValue val)
        {
            if (propertyName != "FontId")
            {
                throw new InvalidOperationException("Cannot set the value of non primary key property (" + propertyName + ") with SetValueUnique");
            }

            // Assigns through the property, so a FontId change also raises a change event.
            FontId = (string)val;
        }

        /// <summary>
        /// Returns the same Accesses instance cast to IList&lt;T&gt;. The cast only succeeds for T
        /// equal to string; another T, such as int, throws InvalidCastException.
        /// </summary>
        public override IList<T> GetListValue<T>(string propertyName)
        {
            return propertyName switch
            {
                "Accesses" => (IList<T>)Accesses,
                _ => throw new MissingMemberException("The object does not have a Realm list property with name " + propertyName),
            };
        }

        /// <summary>
        /// The schema has no set property, so every name throws.
        /// </summary>
        public override ISet<T> GetSetValue<T>(string propertyName)
        {
            throw new MissingMemberException("The object does not have a Realm set property with name " + propertyName);
        }

        /// <summary>
        /// The schema has no dictionary property, so every name throws.
        /// </summary>
        public override IDictionary<string, TValue> GetDictionaryValue<TValue>(string propertyName)
        {
            throw new MissingMemberException("The object does not have a Realm dictionary property with name " + propertyName);
        }
    }

    /// <summary>
    /// Turns the object into a BSON document and back, under the same FontMetaData name as the
    /// schema. The static constructor registers it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class FontMetaDataDtoSerializer : RealmObjectSerializerBase<FontMetaDataDto>
    {
        public override string SchemaName => "FontMetaData";

        /// <summary>
        /// Writes one document with every stored property, in schema order. Values are read through
        /// the public properties, so a managed or an unmanaged object serializes the same way.
        /// </summary>
        protected override void SerializeValue(MongoDB.Bson.Serialization.BsonSerializationContext context, MongoDB.Bson.Serialization.BsonSerializationArgs args, FontMetaDataDto value)
        {
            // WriteStartDocument and the WriteEndDocument call at the end must stay paired, or the
            // writer is left inside an unfinished document.
            context.Writer.WriteStartDocument();
            WriteValue(context, args, "FontId", value.FontId);
            WriteValue(context, args, "FontSenseId", value.FontSenseId);
            WriteValue(context, args, "FontMd5", value.FontMd5);
            WriteValue(context, args, "FamilyId", value.FamilyId);
            WriteValue(context, args, "FontName", value.FontName);
            WriteValue(context, args, "PsName", value.PsName);
            WriteValue(context, args, "FamilyName", value.FamilyName);
            WriteValue(context, args, "FontStyle", value.FontStyle);
            WriteValue(context, args, "StyleId", value.StyleId);
            WriteValue(context, args, "FontWeight", value.FontWeight);
            WriteValue(context, args, "FontWidth", value.FontWidth);
            WriteValue(context, args, "FontFormat", value.FontFormat);
            WriteValue(context, args, "Source", value.Source);
            WriteValue(context, args, "LastUpdated", value.LastUpdated);
            WriteValue(context, args, "IsPrivateFont", value.IsPrivateFont);
            WriteValue(context, args, "IsCustomFont", value.IsCustomFont);
            WriteValue(context, args, "Version", value.Version);
            WriteValue(context, args, "ExpiryDate", value.ExpiryDate);
            WriteValue(context, args, "StyleDisplayName", value.StyleDisplayName);
            WriteValue(context, args, "Foundry", value.Foundry);
            WriteValue(context, args, "IsUnavailable", value.IsUnavailable);
            // The only list property, written as a BSON array, with element order kept.
            WriteList(context, args, "Accesses", value.Accesses);
            WriteValue(context, args, "IsAccessRequested", value.IsAccessRequested);
            WriteValue(context, args, "Is3pf", value.Is3pf);
            WriteValue(context, args, "PimId", value.PimId);
            WriteValue(context, args, "GlyphCount", value.GlyphCount);
            WriteValue(context, args, "MaterialNumber", value.MaterialNumber);
            WriteValue(context, args, "Channel", value.Channel);
            WriteValue(context, args, "ActivationState", value.ActivationState);
            WriteValue(context, args, "TypographicSubFamilyName", value.TypographicSubFamilyName);
            WriteValue(context, args, "TypographyFamilyName", value.TypographyFamilyName);
            context.Writer.WriteEndDocument();
        }

        /// <summary>
        /// The new instance is unmanaged. ReadValue then fills it through its property setters.
        /// </summary>
        protected override FontMetaDataDto CreateInstance() => new FontMetaDataDto();

        /// <summary>
        /// Handles one document field at a time. Each known name is read with the BSON serializer
        /// registered for the property's type and stored through the property. Properties this
        /// method never receives keep the unmanaged defaults.
        /// </summary>
        protected override void ReadValue(FontMetaDataDto instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
        {
            switch (name)
            {
                case "FontId":
                    instance.FontId = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FontSenseId":
                    instance.FontSenseId = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FontMd5":
                    instance.FontMd5 = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FamilyId":
                    instance.FamilyId = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FontName":
                    instance.FontName = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "PsName":
                    instance.PsName = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FamilyName":
                    instance.FamilyName = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FontStyle":
                    instance.FontStyle = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "StyleId":
                    instance.StyleId = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FontWeight":
                    instance.FontWeight = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FontWidth":
                    instance.FontWidth = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FontFormat":
                    instance.FontFormat = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "Source":
                    instance.Source = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "LastUpdated":
                    instance.LastUpdated = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<DateTimeOffset>().Deserialize(context);
                    break;
                case "IsPrivateFont":
                    instance.IsPrivateFont = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                    break;
                case "IsCustomFont":
                    instance.IsCustomFont = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                    break;
                case "Version":
                    instance.Version = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "ExpiryDate":
                    // Uses the serializer for DateTimeOffset?, so a BSON null reads back as a null
                    // ExpiryDate.
                    instance.ExpiryDate = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<DateTimeOffset?>().Deserialize(context);
                    break;
                case "StyleDisplayName":
                    instance.StyleDisplayName = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "Foundry":
                    instance.Foundry = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "IsUnavailable":
                    instance.IsUnavailable = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                    break;
                case "IsAccessRequested":
                    instance.IsAccessRequested = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                    break;
                case "Is3pf":
                    instance.Is3pf = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                    break;
                case "PimId":
                    instance.PimId = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "GlyphCount":
                    instance.GlyphCount = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<int>().Deserialize(context);
                    break;
                case "MaterialNumber":
                    instance.MaterialNumber = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "Channel":
                    instance.Channel = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "ActivationState":
                    instance.ActivationState = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "TypographicSubFamilyName":
                    instance.TypographicSubFamilyName = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "TypographyFamilyName":
                    instance.TypographyFamilyName = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                // Handed to the base ReadArray. ReadArrayElement below then adds each element for
                // this name.
                case "Accesses":
                    ReadArray(instance, name, context);
                    break;
                default:
                    // Consumes the value of an unknown field, so the reader stays positioned at
                    // the next field name. Without this, extra fields in a document would throw
                    // the reading out of step.
                    context.Reader.SkipValue();
                    break;
            }
        }

        /// <summary>
        /// Appends each string to Accesses in document order, keeping duplicates. Other names fall
        /// through the switch and add nothing.
        /// </summary>
        protected override void ReadArrayElement(FontMetaDataDto instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
        {
            switch (name)
            {
                case "Accesses":
                    instance.Accesses.Add(MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context));
                    break;
            }
        }

        /// <summary>
        /// Empty. No property in this schema is an embedded object or a dictionary that would need
        /// field-by-field reading.
        /// </summary>
        protected override void ReadDocumentField(FontMetaDataDto instance, string name, string fieldName, MongoDB.Bson.Serialization.BsonDeserializationContext context)
        {
        }
    }

    /// <summary>
    /// The surface shared by both accessor kinds, so the public properties, TryGetPrimaryKeyValue
    /// and SetManagedAccessor work the same whichever accessor is current. Accesses is get-only
    /// here as well, so the list is changed in place and never reassigned.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    internal interface IFontMetaDataDtoAccessor : IRealmAccessor
    {
    string FontId { get; set; }
    string FontSenseId { get; set; }
    string FontMd5 { get; set; }
    string FamilyId { get; set; }
    string FontName { get; set; }
    string PsName { get; set; }
    string FamilyName { get; set; }
    string FontStyle { get; set; }
    string StyleId { get; set; }
    string FontWeight { get; set; }
    string FontWidth { get; set; }
    string FontFormat { get; set; }
    string Source { get; set; }
    DateTimeOffset LastUpdated { get; set; }
    bool IsPrivateFont { get; set; }
    bool IsCustomFont { get; set; }
    string Version { get; set; }
    DateTimeOffset? ExpiryDate { get; set; }
    string StyleDisplayName { get; set; }
    string Foundry { get; set; }
    bool IsUnavailable { get; set; }
    IList<string> Accesses { get; }
    bool IsAccessRequested { get; set; }
    bool Is3pf { get; set; }
    string PimId { get; set; }
    int GlyphCount { get; set; }
    string MaterialNumber { get; set; }
    string Channel { get; set; }
    string ActivationState { get; set; }
    string TypographicSubFamilyName { get; set; }
    string TypographyFamilyName { get; set; }
    }

    /// <summary>
    /// This and the status members that follow delegate to the current accessor. XmlIgnore and
    /// IgnoreDataMember keep them out of XML and data-contract serialization.
    /// </summary>
    [XmlIgnore]
    [IgnoreDataMember]
    public bool IsManaged => Accessor.IsManaged;

    [XmlIgnore]
    [IgnoreDataMember]
    public bool IsValid => Accessor.IsValid;

    [XmlIgnore]
    [IgnoreDataMember]
    public bool IsFrozen => Accessor.IsFrozen;

    [XmlIgnore]
    [IgnoreDataMember]
    public Realm? Realm => Accessor.Realm;

    [XmlIgnore]
    [IgnoreDataMember]
    public ObjectSchema? ObjectSchema => Accessor.ObjectSchema;

    [XmlIgnore]
    [IgnoreDataMember]
    public DynamicObjectApi DynamicApi => Accessor.DynamicApi;

    [XmlIgnore]
    [IgnoreDataMember]
    public int BacklinksCount => Accessor.BacklinksCount;

    /// <summary>
    /// Every public property goes through here, so the first property access on a new object
    /// creates and keeps its unmanaged accessor. After SetManagedAccessor, the managed accessor is
    /// returned instead.
    /// </summary>
    private IFontMetaDataDtoAccessor Accessor => _accessor ?? (_accessor = new FontMetaDataDtoUnmanagedAccessor(typeof(FontMetaDataDto)));

    /// <summary>
    /// Exposes the current accessor to Realm code. Equals on another object compares against it,
    /// and the object helper casts it to read the primary key.
    /// </summary>
    IRealmAccessor IRealmObjectBase.Accessor => Accessor;

    /// <summary>
    /// Swaps in the managed accessor. When there was an earlier accessor and a helper is given, it
    /// then copies every value from the old accessor into the stored object. update is passed only
    /// to the list copy. skipDefaults lets bool and int values that still hold their defaults skip
    /// writing; strings, dates and FontId are always written.
    /// </summary>
    void ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, IRealmObjectHelper helper, bool update, bool skipDefaults)
    {
        // Throws InvalidCastException if Realm supplies an accessor that does not implement this
        // type's accessor interface.
        var newAccessor = (IFontMetaDataDtoAccessor)managedAccessor;
        var oldAccessor = _accessor;
        // Assigned before the copy so the object's own properties already point at the stored
        // object. The copy reads explicitly from oldAccessor.
        _accessor = newAccessor;
        // Nothing is copied when helper is null or when no accessor existed yet. For example, an
        // instance from CreateInstance that was never read has a null _accessor and only gets the
        // swap.
        if (helper != null && oldAccessor != null)
        {
            if (!skipDefaults)
            {
                // Without skipDefaults, the stored list is emptied first so the copy below
                // replaces its contents instead of appending to them. With skipDefaults, the
                // stored list is left as it is before the copy.
                newAccessor.Accesses.Clear();
            }
            // The primary key is written first, through SetValueUnique on the managed accessor.
            newAccessor.FontId = oldAccessor.FontId;
            newAccessor.FontSenseId = oldAccessor.FontSenseId;
            newAccessor.FontMd5 = oldAccessor.FontMd5;
            newAccessor.FamilyId = oldAccessor.FamilyId;
            newAccessor.FontName = oldAccessor.FontName;
            newAccessor.PsName = oldAccessor.PsName;
            newAccessor.FamilyName = oldAccessor.FamilyName;
            newAccessor.FontStyle = oldAccessor.FontStyle;
            newAccessor.StyleId = oldAccessor.StyleId;
            newAccessor.FontWeight = oldAccessor.FontWeight;
            newAccessor.FontWidth = oldAccessor.FontWidth;
            newAccessor.FontFormat = oldAccessor.FontFormat;
            newAccessor.Source = oldAccessor.Source;
            newAccessor.LastUpdated = oldAccessor.LastUpdated;
            // With skipDefaults true, a false IsPrivateFont is not written and the stored value
            // stays; true is always written. With skipDefaults false, every value is written. The
            // same rule applies to the other bools below.
            if (!skipDefaults || oldAccessor.IsPrivateFont != default)
            {
                newAccessor.IsPrivateFont = oldAccessor.IsPrivateFont;
            }
            if (!skipDefaults || oldAccessor.IsCustomFont != default)
            {
                newAccessor.IsCustomFont = oldAccessor.IsCustomFont;
            }
            newAccessor.Version = oldAccessor.Version;
            newAccessor.ExpiryDate = oldAccessor.ExpiryDate;
            newAccessor.StyleDisplayName = oldAccessor.StyleDisplayName;
            newAccessor.Foundry = oldAccessor.Foundry;
            if (!skipDefaults || oldAccessor.IsUnavailable != default)
            {
                newAccessor.IsUnavailable = oldAccessor.IsUnavailable;
            }
            // Copies the Accesses items into the stored list, passing update and skipDefaults on.
            oldAccessor.Accesses.PopulateCollection(newAccessor.Accesses, update, skipDefaults);
            if (!skipDefaults || oldAccessor.IsAccessRequested != default)
            {
                newAccessor.IsAccessRequested = oldAccessor.IsAccessRequested;
            }
            if (!skipDefaults || oldAccessor.Is3pf != default)
            {
                newAccessor.Is3pf = oldAccessor.Is3pf;
            }
            newAccessor.PimId = oldAccessor.PimId;
            // Here the int default 0 plays the role that false plays for the bools: under
            // skipDefaults, 0 is skipped and any other count is written.
            if (!skipDefaults || oldAccessor.GlyphCount != 0)
            {
                newAccessor.GlyphCount = oldAccessor.GlyphCount;
            }
            newAccessor.MaterialNumber = oldAccessor.MaterialNumber;
            newAccessor.Channel = oldAccessor.Channel;
            newAccessor.ActivationState = oldAccessor.ActivationState;
            newAccessor.TypographicSubFamilyName = oldAccessor.TypographicSubFamilyName;
            newAccessor.TypographyFamilyName = oldAccessor.TypographyFamilyName;
        }
        // Handlers added before the swap were subscribed on the old accessor. Subscribing again on
        // the new one keeps change events arriving once the object is stored.
        if (_propertyChanged != null)
        {
            SubscribeForNotifications();
        }
    }

    /// <summary>
    /// Backing delegate for PropertyChanged. It is null exactly when no handler is attached, and
    /// the add and remove paths rely on that.
    /// </summary>
    private event PropertyChangedEventHandler? _propertyChanged;

    /// <summary>
    /// The first handler added subscribes the accessor, so the accessor is subscribed once however
    /// many handlers follow. Removing the last handler unsubscribes it. A remove that leaves the
    /// delegate null also unsubscribes, even if no handler was attached.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged
    {
        add
        {
            if (_propertyChanged == null)
            {
                SubscribeForNotifications();
            }
            _propertyChanged += value;
        }
        remove
        {
            _propertyChanged -= value;
            if (_propertyChanged == null)
            {
                UnsubscribeFromNotifications();
            }
        }
    }

    /// <summary>
    /// The callback handed to the accessor, which calls it with the changed property's name. Events
    /// are raised with this object as the sender.
    /// </summary>
    private void RaisePropertyChanged([CallerMemberName] string propertyName = "")
    {
        this._propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void SubscribeForNotifications()
    {
        // Reading Accessor here can create the unmanaged accessor if none exists yet, so adding a
        // handler to a fresh object gives it one.
        Accessor.SubscribeForNotifications(RaisePropertyChanged);
    }

    private void UnsubscribeFromNotifications()
    {
        // Called only from the remove path, once no handlers remain.
        Accessor.UnsubscribeFromNotifications();
    }

    /// <summary>
    /// Converts a <see cref="RealmValue"/> value to a <see cref="FontMetaDataDto"/>.
    /// </summary>
    /// <param name="val">The <see cref="RealmValue"/> value to convert.</param>
    /// <returns>The converted <see cref="FontMetaDataDto"/> value.</returns>
    public static explicit operator FontMetaDataDto?(RealmValue val)
    {
        // A null RealmValue maps to a null reference. Any other value is handed to AsRealmObject
        // to get the object.
        if (val.Type == RealmValueType.Null)
            return null;
        return val.AsRealmObject<FontMetaDataDto>();
    }

    /// <summary>
    /// Implicitly converts a <see cref="FontMetaDataDto"/> value to a <see cref="RealmValue"/>.
    /// </summary>
    /// <param name="val">The <see cref="FontMetaDataDto"/> value to convert.</param>
    /// <returns>The converted <see cref="RealmValue"/> value.</returns>
    public static implicit operator RealmValue(FontMetaDataDto? val) => val == null ? Realms.RealmValue.Null : Realms.RealmValue.Object(val);

    /// <summary>
    /// Implicitly converts a <see cref="FontMetaDataDto"/> value to a <see cref="QueryArgument"/>.
    /// </summary>
    /// <param name="val">The <see cref="FontMetaDataDto"/> value to convert.</param>
    /// <returns>The converted <see cref="QueryArgument"/> value.</returns>
    public static implicit operator QueryArgument(FontMetaDataDto? val) => (RealmValue)val;

    /// <summary>
    /// Lets the current accessor supply the reflection type information for IReflectableType.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public TypeInfo GetTypeInfo() => Accessor.GetTypeInfo(this);

    /// <summary>
    /// A null argument is never equal, and the same reference always is. Any other pair is compared
    /// through their accessors.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (obj is null)
        {
            return false;
        }
        if (object.ReferenceEquals(this, obj))
        {
            return true;
        }
        // Equals InvalidObject only while this object is not valid, as reported by IsValid.
        if (obj is InvalidObject)
        {
            return !IsValid;
        }
        if (!(obj is IRealmObjectBase iro))
        {
            return false;
        }
        // Beyond reference identity, equality is whatever the two accessors decide. An object that
        // is not a Realm object is never equal.
        return Accessor.Equals(iro.Accessor);
    }

    /// <summary>
    /// An unmanaged object uses its reference hash, so two unsaved copies with the same FontId hash
    /// differently. A managed object uses its accessor's hash. The hash can therefore change when
    /// the object is added to a Realm.
    /// </summary>
    public override int GetHashCode()
    {
        if (!IsManaged)
            return base.GetHashCode();
        return Accessor.GetHashCode();
    }

    /// <summary>
    /// The text comes from the current accessor, so it can differ before and after the object is
    /// stored.
    /// </summary>
    public override string ToString()
    {
        return Accessor.ToString();
    }
}
