/*
 * Converts a UserSyncedAsset domain value into an object that Realm stores under the schema name
 * "UserSyncedAssets", converts it back, and gives it a BSON form. Every public property forwards
 * to an accessor. A new object uses an in-memory unmanaged accessor until Realm hands it a managed
 * accessor that reads and writes the database, and SetManagedAccessor copies the in-memory values
 * across at that switch. The static constructor builds the ten-property schema and registers the
 * BSON serializer before any instance is used. The nested helper lets Realm create instances and
 * accessors and read primary-key values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using global::Realms;
using MongoDB.Bson.Serialization;
using Quanero.Database.Contracts.Models.Unified;
using Realms.Schema;
using Realms.Serialization;
using Realms.Weaving;
using PropertyChanged;

namespace Quanero.Database.Contracts.Dto.Unified;

[MapTo("UserSyncedAssets")]
[Generated]
[Woven(typeof(UserSyncedAssetDtoObjectHelper))]
[Preserve(AllMembers = true)]
public partial class UserSyncedAssetDto : IRealmObject, INotifyPropertyChanged, IReflectableType
{
    /// <summary>
    /// Id is the primary key. Through the managed accessor its setter goes to SetValueUnique, and
    /// the unmanaged accessor refuses to set it through plain SetValue. DoNotNotify on each
    /// property leaves change notification to the accessor rather than to these wrappers.
    /// </summary>
    [PrimaryKey] [property: DoNotNotify] public string Id { get => Accessor.Id; set => Accessor.Id = value; }
    [property: DoNotNotify] public string UserId { get => Accessor.UserId; set => Accessor.UserId = value; }
    [property: DoNotNotify] public string FontMd5 { get => Accessor.FontMd5; set => Accessor.FontMd5 = value; }
    [property: DoNotNotify] public bool IsSynced { get => Accessor.IsSynced; set => Accessor.IsSynced = value; }
    [property: DoNotNotify] public DateTimeOffset LastActivityTime { get => Accessor.LastActivityTime; set => Accessor.LastActivityTime = value; }
    [property: DoNotNotify] public int CursorId { get => Accessor.CursorId; set => Accessor.CursorId = value; }
    [property: DoNotNotify] public bool IsProcessed { get => Accessor.IsProcessed; set => Accessor.IsProcessed = value; }
    [property: DoNotNotify] public DateTimeOffset SyncStatusModifiedAt { get => Accessor.SyncStatusModifiedAt; set => Accessor.SyncStatusModifiedAt = value; }
    [property: DoNotNotify] public DateTimeOffset ModifiedAt { get => Accessor.ModifiedAt; set => Accessor.ModifiedAt = value; }
    [property: DoNotNotify] public string CorrelationId { get => Accessor.CorrelationId; set => Accessor.CorrelationId = value; }

    /// <summary>
    /// Assigns all ten fields through the property setters. Since _accessor is still null, the
    /// first assignment creates an unmanaged accessor, so the values sit in memory until the object
    /// is added to a Realm.
    /// </summary>
    public UserSyncedAssetDto(UserSyncedAsset data)
    {
        Id = data.Id;
        UserId = data.UserId;
        FontMd5 = data.FontMd5;
        IsSynced = data.IsSynced;
        LastActivityTime = data.LastActivityTime;
        CursorId = data.CursorId;
        IsProcessed = data.IsProcessed;
        SyncStatusModifiedAt = data.SyncStatusModifiedAt;
        ModifiedAt = data.ModifiedAt;
        CorrelationId = data.CorrelationId;
    }

    /// <summary>
    /// Same as calling the public constructor.
    /// </summary>
    public static UserSyncedAssetDto FromDomain(UserSyncedAsset data) => new UserSyncedAssetDto(data);

    /// <summary>
    /// Each DateTimeOffset is passed as its UtcDateTime, so the offset is dropped while the instant
    /// is kept. For example, 12:00 at +02:00 arrives as 10:00 UTC. The other fields pass through
    /// unchanged, in the constructor's positional order.
    /// </summary>
    public UserSyncedAsset ToDomain() => new UserSyncedAsset(
        Id,
        UserId,
        FontMd5,
        IsSynced,
        LastActivityTime.UtcDateTime,
        CursorId,
        IsProcessed,
        SyncStatusModifiedAt.UtcDateTime,
        ModifiedAt.UtcDateTime,
        CorrelationId);
}

public partial class UserSyncedAssetDto
{
    /// <summary>
    /// Runs once, before the type is first used. It builds the schema that RealmSchema exposes and
    /// that the unmanaged accessor reports, and it registers the BSON serializer.
    /// </summary>
    [Preserve]
    static UserSyncedAssetDto()
    {
        var schemaBuilder = new ObjectSchema.Builder("UserSyncedAssets", ObjectSchema.ObjectType.RealmObject);
        // Only Id has the primary-key flag set to true, and all ten properties are declared
        // non-nullable. The names here must match the strings used by the accessors and by the
        // serializer, or lookups throw MissingMemberException.
        schemaBuilder.Add(Property.Primitive("Id", RealmValueType.String, true, IndexType.None, false, "Id"));
        schemaBuilder.Add(Property.Primitive("UserId", RealmValueType.String, false, IndexType.None, false, "UserId"));
        schemaBuilder.Add(Property.Primitive("FontMd5", RealmValueType.String, false, IndexType.None, false, "FontMd5"));
        schemaBuilder.Add(Property.Primitive("IsSynced", RealmValueType.Bool, false, IndexType.None, false, "IsSynced"));
        schemaBuilder.Add(Property.Primitive("LastActivityTime", RealmValueType.Date, false, IndexType.None, false, "LastActivityTime"));
        schemaBuilder.Add(Property.Primitive("CursorId", RealmValueType.Int, false, IndexType.None, false, "CursorId"));
        schemaBuilder.Add(Property.Primitive("IsProcessed", RealmValueType.Bool, false, IndexType.None, false, "IsProcessed"));
        schemaBuilder.Add(Property.Primitive("SyncStatusModifiedAt", RealmValueType.Date, false, IndexType.None, false, "SyncStatusModifiedAt"));
        schemaBuilder.Add(Property.Primitive("ModifiedAt", RealmValueType.Date, false, IndexType.None, false, "ModifiedAt"));
        schemaBuilder.Add(Property.Primitive("CorrelationId", RealmValueType.String, false, IndexType.None, false, "CorrelationId"));
        RealmSchema = schemaBuilder.Build();

        // Registering here means the serializer is in place as soon as the type is initialised,
        // with no separate setup call.
        RealmObjectSerializer.Register(new UserSyncedAssetDtoSerializer());
    }

    /// <summary>
    /// Realm uses this helper to create blank instances and managed accessors and to read an
    /// object's primary key.
    /// </summary>
    [Preserve(AllMembers = true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    private class UserSyncedAssetDtoObjectHelper : IRealmObjectHelper
    {
        /// <summary>
        /// Throws on every call, so copying into a Realm must never be requested through this
        /// helper.
        /// </summary>
        public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults) => throw new InvalidOperationException("This method should not be called for source generated classes.");

        public ManagedAccessor CreateAccessor() => new UserSyncedAssetDtoManagedAccessor();

        /// <summary>
        /// Uses the private parameterless constructor, so the new object starts with a lazily
        /// created unmanaged accessor.
        /// </summary>
        public IRealmObjectBase CreateInstance() => new UserSyncedAssetDto();

        public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
        {
            // Reads Id from whichever accessor the object holds. It always returns true, because
            // every object of this type has a primary key.
            value = (RealmValue)((IUserSyncedAssetDtoAccessor)instance.Accessor).Id;
            return true;
        }
    }
}

public partial class UserSyncedAssetDto
{
    [Obfuscation]
    public static ObjectSchema RealmSchema;

    /// <summary>
    /// Stays null until Accessor is first read or until SetManagedAccessor replaces it.
    /// </summary>
    private IUserSyncedAssetDtoAccessor _accessor;

    IRealmAccessor IRealmObjectBase.Accessor => Accessor;

    /// <summary>
    /// Creates the unmanaged accessor on first use, so every property read or write works on an
    /// object that is not yet stored.
    /// </summary>
    private IUserSyncedAssetDtoAccessor Accessor => _accessor ??= new UserSyncedAssetDtoUnmanagedAccessor(typeof(UserSyncedAssetDto));

    [IgnoreDataMember, XmlIgnore]
    public bool IsManaged => Accessor.IsManaged;

    [IgnoreDataMember, XmlIgnore]
    public bool IsValid => Accessor.IsValid;

    [IgnoreDataMember, XmlIgnore]
    public bool IsFrozen => Accessor.IsFrozen;

    [IgnoreDataMember, XmlIgnore]
    public Realm Realm => Accessor.Realm;

    [IgnoreDataMember, XmlIgnore]
    public ObjectSchema ObjectSchema => Accessor.ObjectSchema;

    [IgnoreDataMember, XmlIgnore]
    public DynamicObjectApi DynamicApi => Accessor.DynamicApi;

    [IgnoreDataMember, XmlIgnore]
    public int BacklinksCount => Accessor.BacklinksCount;

    /// <summary>
    /// Realm calls this when the object becomes managed. It swaps in the database accessor, copies
    /// any in-memory values into it, and moves existing change subscriptions over to it.
    /// </summary>
    void ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, IRealmObjectHelper helper, bool update, bool skipDefaults)
    {
        var oldAccessor = _accessor;
        _accessor = (IUserSyncedAssetDtoAccessor)managedAccessor;
        // Copying needs both a helper and a previous accessor. Without a previous accessor there
        // are no in-memory values to carry over.
        if (helper is not null && oldAccessor is not null)
        {
            var self = (IUserSyncedAssetDtoAccessor)managedAccessor;
            self.Id = oldAccessor.Id;
            self.UserId = oldAccessor.UserId;
            self.FontMd5 = oldAccessor.FontMd5;
            // When skipDefaults is set, IsSynced, CursorId and IsProcessed are written only if
            // they differ from false or 0, leaving the stored default in place. For example,
            // CursorId 0 is not written. Strings and dates are always copied.
            if (!skipDefaults || oldAccessor.IsSynced != default(bool)) self.IsSynced = oldAccessor.IsSynced;
            self.LastActivityTime = oldAccessor.LastActivityTime;
            if (!skipDefaults || oldAccessor.CursorId != default(int)) self.CursorId = oldAccessor.CursorId;
            if (!skipDefaults || oldAccessor.IsProcessed != default(bool)) self.IsProcessed = oldAccessor.IsProcessed;
            self.SyncStatusModifiedAt = oldAccessor.SyncStatusModifiedAt;
            self.ModifiedAt = oldAccessor.ModifiedAt;
            self.CorrelationId = oldAccessor.CorrelationId;
        }
        // Handlers attached while the object was unmanaged were subscribed on the old accessor, so
        // they are subscribed again on the new one.
        if (_propertyChanged != null)
        {
            SubscribeForNotifications();
        }
    }

    private event PropertyChangedEventHandler _propertyChanged;

    public event PropertyChangedEventHandler PropertyChanged
    {
        // The accessor is subscribed only when the first handler is attached, so objects nobody
        // listens to register no notification callback.
        add
        {
            if (_propertyChanged is null)
            {
                SubscribeForNotifications();
            }
            _propertyChanged += value;
        }
        // The subscription on the accessor is released only after the last handler is removed.
        remove
        {
            _propertyChanged -= value;
            if (_propertyChanged is null)
            {
                UnsubscribeFromNotifications();
            }
        }
    }

    /// <summary>
    /// The accessor's notification callback calls this with the changed property's name, and
    /// PropertyChanged listeners receive it as the event argument.
    /// </summary>
    private void RaisePropertyChanged([CallerMemberName] string propertyName = "")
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
    /// Only the helper and the serializer create blank instances. Outside code must go through the
    /// domain constructor.
    /// </summary>
    private UserSyncedAssetDto() {}

    /// <summary>
    /// A Null RealmValue becomes a null reference. Any other value is read as a UserSyncedAssetDto
    /// object, via AsRealmObject.
    /// </summary>
    public static explicit operator UserSyncedAssetDto(RealmValue val) => val.Type == RealmValueType.Null ? null : val.AsRealmObject<UserSyncedAssetDto>();

    /// <summary>
    /// The reverse of the operator above: a null reference becomes RealmValue.Null, so either value
    /// can be passed where a RealmValue is expected.
    /// </summary>
    public static implicit operator RealmValue(UserSyncedAssetDto val) => val is null ? RealmValue.Null : RealmValue.Object(val);

    /// <summary>
    /// Lets an instance be passed directly as a query argument, by way of its RealmValue form.
    /// </summary>
    public static implicit operator QueryArgument(UserSyncedAssetDto val) => (RealmValue)val;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public TypeInfo GetTypeInfo() => Accessor.GetTypeInfo(this);

    /// <summary>
    /// Equality depends on the accessors rather than on the field values, so two unmanaged
    /// instances with identical fields are not equal unless they share an accessor.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // An InvalidObject counts as equal only when this object is no longer valid.
        if (obj is InvalidObject)
        {
            return !IsValid;
        }

        if (obj is not IRealmObjectBase iro)
        {
            return false;
        }

        return Accessor.Equals(iro.Accessor);
    }

    /// <summary>
    /// Managed objects take their hash from the accessor, matching Equals. Unmanaged ones fall back
    /// to the reference-based default.
    /// </summary>
    public override int GetHashCode() => IsManaged ? Accessor.GetHashCode() : base.GetHashCode();

    public override string ToString() => Accessor.ToString();

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    internal interface IUserSyncedAssetDtoAccessor : IRealmAccessor
    {
        public string Id { get; set; }
        public string UserId { get; set; }
        public string FontMd5 { get; set; }
        public bool IsSynced { get; set; }
        public DateTimeOffset LastActivityTime { get; set; }
        public int CursorId { get; set; }
        public bool IsProcessed { get; set; }
        public DateTimeOffset SyncStatusModifiedAt { get; set; }
        public DateTimeOffset ModifiedAt { get; set; }
        public string CorrelationId { get; set; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class UserSyncedAssetDtoManagedAccessor : ManagedAccessor, IUserSyncedAssetDtoAccessor
    {
        /// <summary>
        /// The Id setter goes through SetValueUnique while every other property uses SetValue. The
        /// ! only silences nullable warnings on the cast.
        /// </summary>
        public string Id { get => (string)GetValue("Id")!; set => SetValueUnique("Id", value); }
        public string UserId { get => (string)GetValue("UserId")!; set => SetValue("UserId", value); }
        public string FontMd5 { get => (string)GetValue("FontMd5")!; set => SetValue("FontMd5", value); }
        public bool IsSynced { get => (bool)GetValue("IsSynced")!; set => SetValue("IsSynced", value); }
        public DateTimeOffset LastActivityTime { get => (DateTimeOffset)GetValue("LastActivityTime")!; set => SetValue("LastActivityTime", value); }
        public int CursorId { get => (int)GetValue("CursorId")!; set => SetValue("CursorId", value); }
        public bool IsProcessed { get => (bool)GetValue("IsProcessed")!; set => SetValue("IsProcessed", value); }
        public DateTimeOffset SyncStatusModifiedAt { get => (DateTimeOffset)GetValue("SyncStatusModifiedAt")!; set => SetValue("SyncStatusModifiedAt", value); }
        public DateTimeOffset ModifiedAt { get => (DateTimeOffset)GetValue("ModifiedAt")!; set => SetValue("ModifiedAt", value); }
        public string CorrelationId { get => (string)GetValue("CorrelationId")!; set => SetValue("CorrelationId", value); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class UserSyncedAssetDtoUnmanagedAccessor : UnmanagedAccessor, IUserSyncedAssetDtoAccessor
    {
        /// <summary>
        /// Reports the static schema built in the static constructor, even before the object
        /// belongs to any Realm.
        /// </summary>
        public override ObjectSchema ObjectSchema => RealmSchema;

        public string Id {
            get => _id;
            // Each setter raises a change for every assignment, even when the new value equals the
            // old one.
            set { _id = value; RaisePropertyChanged("Id"); }
        }
        public string UserId {
            get => _userId;
            set { _userId = value; RaisePropertyChanged("UserId"); }
        }
        public string FontMd5 {
            get => _fontMd5;
            set { _fontMd5 = value; RaisePropertyChanged("FontMd5"); }
        }
        public bool IsSynced {
            get => _isSynced;
            set { _isSynced = value; RaisePropertyChanged("IsSynced"); }
        }
        public DateTimeOffset LastActivityTime {
            get => _lastActivityTime;
            set { _lastActivityTime = value; RaisePropertyChanged("LastActivityTime"); }
        }
        public int CursorId {
            get => _cursorId;
            set { _cursorId = value; RaisePropertyChanged("CursorId"); }
        }
        public bool IsProcessed {
            get => _isProcessed;
            set { _isProcessed = value; RaisePropertyChanged("IsProcessed"); }
        }
        public DateTimeOffset SyncStatusModifiedAt {
            get => _syncStatusModifiedAt;
            set { _syncStatusModifiedAt = value; RaisePropertyChanged("SyncStatusModifiedAt"); }
        }
        public DateTimeOffset ModifiedAt {
            get => _modifiedAt;
            set { _modifiedAt = value; RaisePropertyChanged("ModifiedAt"); }
        }
        public string CorrelationId {
            get => _correlationId;
            set { _correlationId = value; RaisePropertyChanged("CorrelationId"); }
        }

        /// <summary>
        /// String fields start as empty strings rather than null, which fits the non-nullable
        /// schema. Dates start at default(DateTimeOffset), which is 0001-01-01 with a zero offset.
        /// </summary>
        private string _id = string.Empty;
        private string _userId = string.Empty;
        private string _fontMd5 = string.Empty;
        private bool _isSynced;
        private DateTimeOffset _lastActivityTime;
        private int _cursorId;
        private bool _isProcessed;
        private DateTimeOffset _syncStatusModifiedAt;
        private DateTimeOffset _modifiedAt;
        private string _correlationId = string.Empty;

        public UserSyncedAssetDtoUnmanagedAccessor(Type objectType)
            : base(objectType)
        {
        }

        /// <summary>
        /// Looks up a field by its schema name. An unknown name throws MissingMemberException
        /// instead of returning a null value.
        /// </summary>
        public override RealmValue GetValue(string propertyName) =>
            propertyName switch
            {
                "Id" => _id,
                "UserId" => _userId,
                "FontMd5" => _fontMd5,
                "IsSynced" => _isSynced,
                "LastActivityTime" => _lastActivityTime,
                "CursorId" => _cursorId,
                "IsProcessed" => _isProcessed,
                "SyncStatusModifiedAt" => _syncStatusModifiedAt,
                "ModifiedAt" => _modifiedAt,
                "CorrelationId" => _correlationId,
                _ => throw new MissingMemberException("The object does not have a gettable Realm property with name " + propertyName),
            };

        public override void SetValue(string propertyName, RealmValue val)
        {
            switch (propertyName)
            {
                // Id is refused here, so a primary key can only change through SetValueUnique.
                case "Id": throw new InvalidOperationException("Cannot set the value of a primary key property with SetValue. You need to use SetValueUnique");
                case "UserId": UserId = (string)val; break;
                case "FontMd5": FontMd5 = (string)val; break;
                case "IsSynced": IsSynced = (bool)val; break;
                case "LastActivityTime": LastActivityTime = (DateTimeOffset)val; break;
                case "CursorId": CursorId = (int)val; break;
                case "IsProcessed": IsProcessed = (bool)val; break;
                case "SyncStatusModifiedAt": SyncStatusModifiedAt = (DateTimeOffset)val; break;
                case "ModifiedAt": ModifiedAt = (DateTimeOffset)val; break;
                case "CorrelationId": CorrelationId = (string)val; break;
                default: throw new MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
            }
        }

        /// <summary>
        /// Accepts only Id and throws InvalidOperationException for any other name, which mirrors
        /// the rule in SetValue.
        /// </summary>
        public override void SetValueUnique(string propertyName, RealmValue val)
        {
            switch (propertyName)
            {
                case "Id": Id = (string)val; break;
                default: throw new InvalidOperationException("Cannot set the value of non primary key property (" + propertyName + ") with SetValueUnique");
            }
        }

        /// <summary>
        /// None of the ten properties is a list, set or dictionary, so these three lookups throw
        /// for any name.
        /// </summary>
        public override IList<T> GetListValue<T>(string propertyName) => throw new MissingMemberException("The object does not have a Realm list property with name " + propertyName);

        public override ISet<T> GetSetValue<T>(string propertyName) => throw new MissingMemberException("The object does not have a Realm set property with name " + propertyName);

        public override IDictionary<string, TValue> GetDictionaryValue<TValue>(string propertyName) => throw new MissingMemberException("The object does not have a Realm dictionary property with name " + propertyName);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class UserSyncedAssetDtoSerializer : RealmObjectSerializerBase<UserSyncedAssetDto>
    {
        /// <summary>
        /// Must match the schema name built in the static constructor.
        /// </summary>
        public override string SchemaName => "UserSyncedAssets";

        protected override void SerializeValue(BsonSerializationContext context, BsonSerializationArgs args, UserSyncedAssetDto value)
        {
            // Writes one BSON document with the ten fields in schema order. Each value is read
            // through the object's current accessor, so managed and unmanaged objects serialize
            // the same way.
            context.Writer.WriteStartDocument();
            WriteValue(context, args, "Id", value.Id);
            WriteValue(context, args, "UserId", value.UserId);
            WriteValue(context, args, "FontMd5", value.FontMd5);
            WriteValue(context, args, "IsSynced", value.IsSynced);
            WriteValue(context, args, "LastActivityTime", value.LastActivityTime);
            WriteValue(context, args, "CursorId", value.CursorId);
            WriteValue(context, args, "IsProcessed", value.IsProcessed);
            WriteValue(context, args, "SyncStatusModifiedAt", value.SyncStatusModifiedAt);
            WriteValue(context, args, "ModifiedAt", value.ModifiedAt);
            WriteValue(context, args, "CorrelationId", value.CorrelationId);
            context.Writer.WriteEndDocument();
        }

        protected override UserSyncedAssetDto CreateInstance() => new UserSyncedAssetDto();

        /// <summary>
        /// Deserializes each known field with the BSON serializer registered for its CLR type and
        /// assigns it through the property setter, which on a fresh instance fills the unmanaged
        /// accessor. For an unknown field, SkipValue moves the reader past it so the remaining
        /// fields still parse.
        /// </summary>
        protected override void ReadValue(UserSyncedAssetDto instance, string name, BsonDeserializationContext context)
        {
            switch (name)
            {
                case "Id":
                    instance.Id = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "UserId":
                    instance.UserId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FontMd5":
                    instance.FontMd5 = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "IsSynced":
                    instance.IsSynced = BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                    break;
                case "LastActivityTime":
                    instance.LastActivityTime = BsonSerializer.LookupSerializer<DateTimeOffset>().Deserialize(context);
                    break;
                case "CursorId":
                    instance.CursorId = BsonSerializer.LookupSerializer<int>().Deserialize(context);
                    break;
                case "IsProcessed":
                    instance.IsProcessed = BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                    break;
                case "SyncStatusModifiedAt":
                    instance.SyncStatusModifiedAt = BsonSerializer.LookupSerializer<DateTimeOffset>().Deserialize(context);
                    break;
                case "ModifiedAt":
                    instance.ModifiedAt = BsonSerializer.LookupSerializer<DateTimeOffset>().Deserialize(context);
                    break;
                case "CorrelationId":
                    instance.CorrelationId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                default:
                    context.Reader.SkipValue();
                    break;
            }
        }

        /// <summary>
        /// Left empty: no property is an array or embedded document, so neither this method nor the
        /// next has anything to fill.
        /// </summary>
        protected override void ReadArrayElement(UserSyncedAssetDto instance, string name, BsonDeserializationContext context)
        {
        }

        protected override void ReadDocumentField(UserSyncedAssetDto instance, string name, string fieldName, BsonDeserializationContext context)
        {
        }
    }
}
