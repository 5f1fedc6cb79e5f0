/*
 * Stores one font-conflict record as an embedded Realm object and converts it to and from the
 * domain ActiveFontConflictRecord. On the way in, the three enum fields become strings and the
 * timestamp becomes a zero-offset DateTimeOffset. Every public property reads and writes through
 * one accessor: an in-memory unmanaged accessor until Realm calls SetManagedAccessor, after which
 * values live in the database and earlier values can be copied across. Property-change events are
 * wired to that accessor, subscribing when the first handler is added and unsubscribing when the
 * last is removed. The static constructor builds the schema and registers the nested BSON
 * serializer, which writes and reads the same eleven fields.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MongoDB.Bson;
using PreserveAttribute = Realms.PreserveAttribute;
using MongoDB.Bson.Serialization;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using PropertyChanged;
using Realms;
using Realms.Schema;
using Realms.Serialization;

namespace Quanero.Database.Contracts.Dto.Unified;

#nullable enable

/// <summary>
/// As an embedded object, an instance has no primary key and is stored inside a parent object, so
/// the nested helper reports no key and the unmanaged accessor rejects unique setters.
/// </summary>
[Realms.GeneratedAttribute]
[Realms.WovenAttribute(typeof(ActiveFontConflictRecordDtoObjectHelper))]
[Realms.PreserveAttribute(AllMembers = true)]
public class ActiveFontConflictRecordDto : IEmbeddedObject, Realms.IRealmObjectBase, ISettableManagedAccessor, INotifyPropertyChanged, System.Reflection.IReflectableType
{
    /// <summary>
    /// Filled once by the static constructor and returned as ObjectSchema by the unmanaged
    /// accessor, so it is in place before any unmanaged instance asks for its schema.
    /// </summary>
    [System.Reflection.Obfuscation]
    public static ObjectSchema RealmSchema;

    /// <summary>
    /// Each mapped property only forwards to Accessor, so the same code serves unmanaged and
    /// managed instances; change events come from the accessor's own notifications rather than from
    /// these setters.
    /// </summary>
    [DoNotNotify]
    public string ActivationId
    {
        get => Accessor.ActivationId;
        set => Accessor.ActivationId = value;
    }

    [DoNotNotify]
    public string FontName
    {
        get => Accessor.FontName;
        set => Accessor.FontName = value;
    }

    [DoNotNotify]
    public string StyleId
    {
        get => Accessor.StyleId;
        set => Accessor.StyleId = value;
    }

    [DoNotNotify]
    public string FontMd5
    {
        get => Accessor.FontMd5;
        set => Accessor.FontMd5 = value;
    }

    [DoNotNotify]
    public string FontPath
    {
        get => Accessor.FontPath;
        set => Accessor.FontPath = value;
    }

    [DoNotNotify]
    public string Format
    {
        get => Accessor.Format;
        set => Accessor.Format = value;
    }

    [DoNotNotify]
    public string Version
    {
        get => Accessor.Version;
        set => Accessor.Version = value;
    }

    [DoNotNotify]
    public string Source
    {
        get => Accessor.Source;
        set => Accessor.Source = value;
    }

    [DoNotNotify]
    public string Provider
    {
        get => Accessor.Provider;
        set => Accessor.Provider = value;
    }

    [DoNotNotify]
    public string LockReason
    {
        get => Accessor.LockReason;
        set => Accessor.LockReason = value;
    }

    [DoNotNotify]
    public DateTimeOffset LastActivityTime
    {
        get => Accessor.LastActivityTime;
        set => Accessor.LastActivityTime = value;
    }

    /// <summary>
    /// Leaves every field at the unmanaged accessor's defaults: empty strings, Provider set to
    /// "User", and a default LastActivityTime.
    /// </summary>
    public ActiveFontConflictRecordDto()
    {
    }

    /// <summary>
    /// Copies a domain record into a new unmanaged instance; each assignment goes through the
    /// property setters, so the lazily created unmanaged accessor receives the values.
    /// </summary>
    public ActiveFontConflictRecordDto(ActiveFontConflictRecord record)
    {
        ActivationId = record.ActivationId;
        FontName = record.FontName;
        StyleId = record.StyleId;
        FontMd5 = record.FontMd5;
        FontPath = record.FontPath;
        Format = record.Format;
        Version = record.Version;
        Source = record.Source.ToString();
        Provider = record.Provider.ToString();
        LockReason = record.LockReason.ToString();
        // The domain DateTime is taken as UTC by pairing it with a zero offset; a value of kind
        // Local makes this constructor throw unless the local offset is itself zero, while Utc and
        // Unspecified values keep their clock time.
        LastActivityTime = new DateTimeOffset(record.LastActivityTime, TimeSpan.Zero);
    }

    /// <summary>
    /// Rebuilds the domain record from the stored strings and time by parsing the enums back; it
    /// reads through Accessor, so it behaves the same on managed and unmanaged instances.
    /// </summary>
    public ActiveFontConflictRecord ToDomain()
    {
        // Source and Provider are parsed ignoring case and fall back to the enum's zero value when
        // the text does not match, e.g. an empty Provider string yields default(FontProvider)
        // instead of failing.
        var source = Enum.TryParse<FontSource>(Source, true, out var parsedSource) ? parsedSource : default;
        var provider = Enum.TryParse<FontProvider>(Provider, true, out var parsedProvider) ? parsedProvider : default;
        // LockReason, unlike the two above, is parsed case-sensitively with Enum.Parse, so an
        // empty or unrecognised string throws here; an instance made with the parameterless
        // constructor has an empty LockReason until it is assigned.
        var lockReason = Enum.Parse<FontActivationLockReason>(LockReason);
        // UtcDateTime converts the stored offset away, so the record receives the same instant
        // that was passed in, expressed in UTC.
        return new ActiveFontConflictRecord(ActivationId, FontName, StyleId, FontMd5, FontPath, Format, Version, source, provider, lockReason, LastActivityTime.UtcDateTime);
    }

    /// <summary>
    /// Runs once before the type is first used, so RealmSchema and the serializer registration
    /// exist before any instance or serializer lookup needs them.
    /// </summary>
    [PreserveAttribute]
    static ActiveFontConflictRecordDto()
    {
        // These property names must match the strings used by the managed accessor, the unmanaged
        // accessor's switches and the serializer; all eleven are non-nullable and non-indexed, and
        // none is a primary key.
        var schemaBuilder = new ObjectSchema.Builder("ActiveFontConflictRecordDto", ObjectSchema.ObjectType.EmbeddedObject)
        {
            Property.Primitive("ActivationId", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "ActivationId"),
            Property.Primitive("FontName", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "FontName"),
            Property.Primitive("StyleId", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "StyleId"),
            Property.Primitive("FontMd5", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "FontMd5"),
            Property.Primitive("FontPath", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "FontPath"),
            Property.Primitive("Format", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "Format"),
            Property.Primitive("Version", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "Version"),
            Property.Primitive("Source", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "Source"),
            Property.Primitive("Provider", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "Provider"),
            Property.Primitive("LockReason", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "LockReason"),
            Property.Primitive("LastActivityTime", RealmValueType.Date, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "LastActivityTime"),
        };
        RealmSchema = schemaBuilder.Build();

        // Registers the nested serializer so that Realm's BSON conversion of this type uses the
        // field-by-field writer and reader below.
        Realms.Serialization.RealmObjectSerializer.Register(new ActiveFontConflictRecordDtoSerializer());
    }

    /// <summary>
    /// Null until Accessor is first read; after that it holds either the lazily made unmanaged
    /// accessor or the managed one installed by SetManagedAccessor.
    /// </summary>
    private IActiveFontConflictRecordDtoAccessor _accessor;

    Realms.IRealmAccessor Realms.IRealmObjectBase.Accessor => Accessor;
    /// <summary>
    /// The first access on a new instance creates the unmanaged accessor, so plain construction
    /// allocates no accessor until a member is touched.
    /// </summary>
    private IActiveFontConflictRecordDtoAccessor Accessor => _accessor ?? (_accessor = new ActiveFontConflictRecordDtoUnmanagedAccessor(typeof(ActiveFontConflictRecordDto)));

    /// <summary>
    /// These Realm status properties are excluded from data-contract and XML serialization, so only
    /// the mapped fields take part; each one simply asks the current accessor.
    /// </summary>
    [IgnoreDataMember]
    [XmlIgnore]
    public bool IsManaged => Accessor.IsManaged;

    [IgnoreDataMember]
    [XmlIgnore]
    public bool IsValid => Accessor.IsValid;

    [IgnoreDataMember]
    [XmlIgnore]
    public bool IsFrozen => Accessor.IsFrozen;

    [IgnoreDataMember]
    [XmlIgnore]
    public Realms.Realm Realm => Accessor.Realm;

    [IgnoreDataMember]
    [XmlIgnore]
    public ObjectSchema ObjectSchema => Accessor.ObjectSchema;

    [IgnoreDataMember]
    [XmlIgnore]
    public DynamicObjectApi DynamicApi => Accessor.DynamicApi;

    [IgnoreDataMember]
    [XmlIgnore]
    public int BacklinksCount => Accessor.BacklinksCount;

    [IgnoreDataMember]
    [XmlIgnore]
    public IRealmObjectBase? Parent => Accessor.GetParent();

    /// <summary>
    /// Realm calls this when the object becomes managed; the new accessor replaces the old one
    /// first, so later property writes land in the database.
    /// </summary>
    void ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, Realms.Weaving.IRealmObjectHelper? helper, bool update, bool skipDefaults)
    {
        var newAccessor = (IActiveFontConflictRecordDtoAccessor)managedAccessor;
        var oldAccessor = _accessor;
        _accessor = newAccessor;

        // Values are copied only when a helper is supplied and an earlier accessor existed; an
        // instance whose accessor was never touched has nothing to copy, and with a null helper
        // the new accessor's values are left as they are.
        if (helper != null && oldAccessor != null)
        {
            newAccessor.ActivationId = oldAccessor.ActivationId;
            newAccessor.FontName = oldAccessor.FontName;
            newAccessor.StyleId = oldAccessor.StyleId;
            newAccessor.FontMd5 = oldAccessor.FontMd5;
            newAccessor.FontPath = oldAccessor.FontPath;
            newAccessor.Format = oldAccessor.Format;
            newAccessor.Version = oldAccessor.Version;
            newAccessor.Source = oldAccessor.Source;
            newAccessor.Provider = oldAccessor.Provider;
            newAccessor.LockReason = oldAccessor.LockReason;
            newAccessor.LastActivityTime = oldAccessor.LastActivityTime;
        }

        // Handlers attached earlier were subscribed on the old accessor, so they are resubscribed
        // on the new one; without this they would stop receiving changes.
        if (_propertyChanged != null)
        {
            SubscribeForNotifications();
        }
    }

    /// <summary>
    /// Backing delegate for PropertyChanged; whether it is null decides when the accessor
    /// subscription starts and stops.
    /// </summary>
    private event PropertyChangedEventHandler? _propertyChanged;

    public event PropertyChangedEventHandler? PropertyChanged
    {
        add
        {
            // Only the first handler starts the accessor subscription, so adding a second handler
            // does not subscribe twice.
            if (_propertyChanged == null)
            {
                SubscribeForNotifications();
            }

            _propertyChanged += value;
        }

        remove
        {
            _propertyChanged -= value;
            // When the last handler is removed, the accessor subscription is dropped; a remove on
            // an already empty delegate also reaches this unsubscribe call.
            if (_propertyChanged == null)
            {
                UnsubscribeFromNotifications();
            }
        }
    }

    /// <summary>
    /// Handed to the accessor as its callback, so every change the accessor reports is raised to
    /// this object's handlers with this object as sender.
    /// </summary>
    private void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
    {
        _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void SubscribeForNotifications()
    {
        Accessor.SubscribeForNotifications(RaisePropertyChanged);
    }

    private void UnsubscribeFromNotifications()
    {
        Accessor.UnsubscribeFromNotifications();
    }

    /// <summary>
    /// A Null RealmValue converts to null; any other value is read as an object of this type.
    /// </summary>
    public static explicit operator ActiveFontConflictRecordDto?(RealmValue val) => val.Type == RealmValueType.Null ? null : val.AsRealmObject<ActiveFontConflictRecordDto>();
    /// <summary>
    /// A null reference maps to RealmValue.Null; the QueryArgument conversion below reuses this so
    /// instances can be passed straight into queries.
    /// </summary>
    public static implicit operator RealmValue(ActiveFontConflictRecordDto? val) => val == null ? Realms.RealmValue.Null : Realms.RealmValue.Object(val);
    public static implicit operator QueryArgument(ActiveFontConflictRecordDto? val) => (RealmValue)val;

    /// <summary>
    /// Implements IReflectableType by deferring to the current accessor's type info for this
    /// instance.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Reflection.TypeInfo GetTypeInfo()
    {
        return Accessor.GetTypeInfo(this);
    }

    /// <summary>
    /// Checks run from cheapest to costliest: null, same reference, the InvalidObject placeholder,
    /// a type that is not a Realm object, and only then an accessor comparison.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // An InvalidObject compares equal to this instance only when this instance is no longer
        // valid.
        if (obj is InvalidObject)
        {
            return !IsValid;
        }

        if (!(obj is IRealmObjectBase iro))
        {
            return false;
        }

        // Decided by the accessors, so two distinct C# instances can be equal when their accessors
        // report that they are.
        return Accessor.Equals(iro.Accessor);
    }

    public override int GetHashCode()
    {
        // Unmanaged instances fall back to the reference hash from object; managed ones take the
        // accessor's hash so it agrees with the accessor-based Equals.
        if (!IsManaged)
        {
            return base.GetHashCode();
        }

        return Accessor.GetHashCode();
    }

    /// <summary>
    /// Delegates to the current accessor; the null-forgiving operator assumes that call does not
    /// return null.
    /// </summary>
    public override string ToString()
    {
        return Accessor.ToString()!;
    }

    /// <summary>
    /// Helper that Realm uses for this type to obtain managed accessors, fresh instances and
    /// primary-key information.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [PreserveAttribute(AllMembers = true)]
    private class ActiveFontConflictRecordDtoObjectHelper : Realms.Weaving.IRealmObjectHelper
    {
        /// <summary>
        /// Always throws; this type does not use the copy path, and the message says so.
        /// </summary>
        public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults)
        {
            throw new InvalidOperationException("This method should not be called for source generated classes.");
        }
        public ManagedAccessor CreateAccessor()
        {
            return new ActiveFontConflictRecordDtoManagedAccessor();
        }

        /// <summary>
        /// Returns a new instance through the parameterless constructor, which starts with the
        /// unmanaged accessor defaults.
        /// </summary>
        public IRealmObjectBase CreateInstance()
        {
            return new ActiveFontConflictRecordDto();
        }

        /// <summary>
        /// Reports no primary key, because the schema marks none and an embedded object cannot have
        /// one.
        /// </summary>
        public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
        {
            value = RealmValue.Null;
            return false;
        }
    }

    /// <summary>
    /// Reads and writes each property by name through Realm's ManagedAccessor, so the values are
    /// the ones stored in the database; each name string must match the schema.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [PreserveAttribute(AllMembers = true)]
    private class ActiveFontConflictRecordDtoManagedAccessor : Realms.ManagedAccessor, IActiveFontConflictRecordDtoAccessor
    {
        /// <summary>
        /// The RealmValue is cast to string; the schema marks the field non-nullable.
        /// </summary>
        public string ActivationId
        {
            get { return (string)GetValue("ActivationId"); }
            set { SetValue("ActivationId", value); }
        }

        public string FontName
        {
            get { return (string)GetValue("FontName"); }
            set { SetValue("FontName", value); }
        }

        public string StyleId
        {
            get { return (string)GetValue("StyleId"); }
            set { SetValue("StyleId", value); }
        }

        public string FontMd5
        {
            get { return (string)GetValue("FontMd5"); }
            set { SetValue("FontMd5", value); }
        }

        public string FontPath
        {
            get { return (string)GetValue("FontPath"); }
            set { SetValue("FontPath", value); }
        }

        public string Format
        {
            get { return (string)GetValue("Format"); }
            set { SetValue("Format", value); }
        }

        public string Version
        {
            get { return (string)GetValue("Version"); }
            set { SetValue("Version", value); }
        }

        public string Source
        {
            get { return (string)GetValue("Source"); }
            set { SetValue("Source", value); }
        }

        public string Provider
        {
            get { return (string)GetValue("Provider"); }
            set { SetValue("Provider", value); }
        }

        public string LockReason
        {
            get { return (string)GetValue("LockReason"); }
            set { SetValue("LockReason", value); }
        }

        /// <summary>
        /// The stored Date comes back through the RealmValue cast to DateTimeOffset.
        /// </summary>
        public DateTimeOffset LastActivityTime
        {
            get { return (DateTimeOffset)GetValue("LastActivityTime"); }
            set { SetValue("LastActivityTime", value); }
        }
    }


    /// <summary>
    /// Shared contract of the managed and unmanaged accessors; the outer class talks only to this
    /// interface, which lets SetManagedAccessor swap implementations without touching the public
    /// properties.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [PreserveAttribute(AllMembers = true)]
    internal interface IActiveFontConflictRecordDtoAccessor : IRealmAccessor
    {
        string ActivationId { get; set; }

        string FontName { get; set; }

        string StyleId { get; set; }

        string FontMd5 { get; set; }

        string FontPath { get; set; }

        string Format { get; set; }

        string Version { get; set; }

        string Source { get; set; }

        string Provider { get; set; }

        string LockReason { get; set; }

        DateTimeOffset LastActivityTime { get; set; }
    }

    /// <summary>
    /// In-memory store used before the object is added to a Realm; every setter raises a change
    /// notification named after its property.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [PreserveAttribute(AllMembers = true)]
    private class ActiveFontConflictRecordDtoUnmanagedAccessor : Realms.UnmanagedAccessor, IActiveFontConflictRecordDtoAccessor
    {
        /// <summary>
        /// Returns the static schema, so unmanaged instances report the same schema that managed
        /// ones use.
        /// </summary>
        public override ObjectSchema ObjectSchema => RealmSchema;

        /// <summary>
        /// String fields start empty rather than null, in line with the schema's non-nullable
        /// strings.
        /// </summary>
        private string _activationId = string.Empty;
        public string ActivationId
        {
            get { return _activationId; }
            set
            {
                _activationId = value;
                RaisePropertyChanged();
            }
        }

        private string _fontName = string.Empty;
        public string FontName
        {
            get { return _fontName; }
            set
            {
                _fontName = value;
                RaisePropertyChanged();
            }
        }

        private string _styleId = string.Empty;
        public string StyleId
        {
            get { return _styleId; }
            set
            {
                _styleId = value;
                RaisePropertyChanged();
            }
        }

        private string _fontMd5 = string.Empty;
        public string FontMd5
        {
            get { return _fontMd5; }
            set
            {
                _fontMd5 = value;
                RaisePropertyChanged();
            }
        }

        private string _fontPath = string.Empty;
        public string FontPath
        {
            get { return _fontPath; }
            set
            {
                _fontPath = value;
                RaisePropertyChanged();
            }
        }

        private string _format = string.Empty;
        public string Format
        {
            get { return _format; }
            set
            {
                _format = value;
                RaisePropertyChanged();
            }
        }

        private string _version = string.Empty;
        public string Version
        {
            get { return _version; }
            set
            {
                _version = value;
                RaisePropertyChanged();
            }
        }

        private string _source = string.Empty;
        public string Source
        {
            get { return _source; }
            set
            {
                _source = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Provider alone starts as "User" instead of empty, so a fresh instance carries that text
        /// until Provider is assigned.
        /// </summary>
        private string _provider = "User";
        public string Provider
        {
            get { return _provider; }
            set
            {
                _provider = value;
                RaisePropertyChanged();
            }
        }

        private string _lockReason = string.Empty;
        public string LockReason
        {
            get { return _lockReason; }
            set
            {
                _lockReason = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Starts at default(DateTimeOffset), which equals DateTimeOffset.MinValue with a zero
        /// offset, until it is assigned.
        /// </summary>
        private DateTimeOffset _lastActivityTime;
        public DateTimeOffset LastActivityTime
        {
            get { return _lastActivityTime; }
            set
            {
                _lastActivityTime = value;
                RaisePropertyChanged();
            }
        }

        public ActiveFontConflictRecordDtoUnmanagedAccessor(System.Type objectType) : base(objectType)
        {
        }

        /// <summary>
        /// Name-based read used by Realm's generic code paths; each field converts implicitly to
        /// RealmValue, and an unknown name throws MissingMemberException.
        /// </summary>
        public override Realms.RealmValue GetValue(string propertyName)
        {
            return propertyName switch
            {
                "ActivationId" => _activationId,
                "FontName" => _fontName,
                "StyleId" => _styleId,
                "FontMd5" => _fontMd5,
                "FontPath" => _fontPath,
                "Format" => _format,
                "Version" => _version,
                "Source" => _source,
                "Provider" => _provider,
                "LockReason" => _lockReason,
                "LastActivityTime" => _lastActivityTime,
                _ => throw new System.MissingMemberException($"The object does not have a gettable Realm property with name {propertyName}"),
            };
        }

        /// <summary>
        /// Assigns through the typed properties rather than the fields, so a change notification is
        /// raised just as with a direct set; an unknown name throws.
        /// </summary>
        public override void SetValue(string propertyName, Realms.RealmValue val)
        {
            switch (propertyName)
            {
                case "ActivationId":
                    ActivationId = (string)val;
                    break;
                case "FontName":
                    FontName = (string)val;
                    break;
                case "StyleId":
                    StyleId = (string)val;
                    break;
                case "FontMd5":
                    FontMd5 = (string)val;
                    break;
                case "FontPath":
                    FontPath = (string)val;
                    break;
                case "Format":
                    Format = (string)val;
                    break;
                case "Version":
                    Version = (string)val;
                    break;
                case "Source":
                    Source = (string)val;
                    break;
                case "Provider":
                    Provider = (string)val;
                    break;
                case "LockReason":
                    LockReason = (string)val;
                    break;
                case "LastActivityTime":
                    LastActivityTime = (DateTimeOffset)val;
                    break;
                default:
                    throw new System.MissingMemberException($"The object does not have a settable Realm property with name {propertyName}");
            }
        }

        /// <summary>
        /// No property is a primary key, so unique setting is rejected for every name.
        /// </summary>
        public override void SetValueUnique(string propertyName, Realms.RealmValue val)
        {
            throw new System.InvalidOperationException("Cannot set the value of an non primary key property with SetValueUnique");
        }

        /// <summary>
        /// The schema holds only primitive fields, so list, set and dictionary lookups throw for
        /// any name.
        /// </summary>
        public override System.Collections.Generic.IList<T> GetListValue<T>(string propertyName)
        {
            throw new System.MissingMemberException($"The object does not have a Realm list property with name {propertyName}");
        }

        public override System.Collections.Generic.ISet<T> GetSetValue<T>(string propertyName)
        {
            throw new System.MissingMemberException($"The object does not have a Realm set property with name {propertyName}");
        }

        public override System.Collections.Generic.IDictionary<string, TValue> GetDictionaryValue<TValue>(string propertyName)
        {
            throw new System.MissingMemberException($"The object does not have a Realm dictionary property with name {propertyName}");
        }
    }

    /// <summary>
    /// BSON serializer registered by the static constructor; it writes this object as a flat
    /// document with one field per property and reads it back field by field.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [PreserveAttribute(AllMembers = true)]
    private class ActiveFontConflictRecordDtoSerializer : RealmObjectSerializerBase<ActiveFontConflictRecordDto>
    {
        public override string SchemaName => "ActiveFontConflictRecordDto";

        /// <summary>
        /// Fields are written in schema order between the document start and end markers, each
        /// through the base class's WriteValue.
        /// </summary>
        protected override void SerializeValue(BsonSerializationContext context, BsonSerializationArgs args, ActiveFontConflictRecordDto value)
        {
            context.Writer.WriteStartDocument();
            WriteValue(context, args, "ActivationId", value.ActivationId);
            WriteValue(context, args, "FontName", value.FontName);
            WriteValue(context, args, "StyleId", value.StyleId);
            WriteValue(context, args, "FontMd5", value.FontMd5);
            WriteValue(context, args, "FontPath", value.FontPath);
            WriteValue(context, args, "Format", value.Format);
            WriteValue(context, args, "Version", value.Version);
            WriteValue(context, args, "Source", value.Source);
            WriteValue(context, args, "Provider", value.Provider);
            WriteValue(context, args, "LockReason", value.LockReason);
            WriteValue(context, args, "LastActivityTime", value.LastActivityTime);
            context.Writer.WriteEndDocument();
        }

        /// <summary>
        /// Deserialization starts from a fresh unmanaged instance, which ReadValue then fills
        /// through the public setters.
        /// </summary>
        protected override ActiveFontConflictRecordDto CreateInstance() => new ActiveFontConflictRecordDto();

        /// <summary>
        /// Called for each field name found in the document; names are matched exactly, including
        /// case.
        /// </summary>
        protected override void ReadValue(ActiveFontConflictRecordDto instance, string name, BsonDeserializationContext context)
        {
            switch (name)
            {
                case "ActivationId":
                    instance.ActivationId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FontName":
                    instance.FontName = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "StyleId":
                    instance.StyleId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FontMd5":
                    instance.FontMd5 = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FontPath":
                    instance.FontPath = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "Format":
                    instance.Format = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "Version":
                    instance.Version = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "Source":
                    instance.Source = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "Provider":
                    instance.Provider = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "LockReason":
                    instance.LockReason = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "LastActivityTime":
                    // Read with the registered DateTimeOffset serializer rather than the string
                    // one used for the other fields.
                    instance.LastActivityTime = BsonSerializer.LookupSerializer<DateTimeOffset>().Deserialize(context);
                    break;
                // Unknown fields are skipped rather than rejected, so documents carrying extra
                // fields still deserialize; fields missing from the document keep the unmanaged
                // defaults.
                default:
                    context.Reader.SkipValue();
                    break;
            }
        }

        protected override void ReadArrayElement(ActiveFontConflictRecordDto instance, string name, BsonDeserializationContext context)
        {
            // No list properties to read.
        }

        protected override void ReadDocumentField(ActiveFontConflictRecordDto instance, string name, string fieldName, BsonDeserializationContext context)
        {
            // No embedded properties to read.
        }
    }
}
