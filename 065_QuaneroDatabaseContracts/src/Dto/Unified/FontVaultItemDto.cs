/*
 * Maps a domain FontVaultItem to an object stored in a Realm database under the schema name
 * "FontVaultItems", and maps it back. The public properties read and write through an accessor.
 * Until Realm manages the object, an in-memory unmanaged accessor holds the values. When Realm
 * installs a managed accessor, the existing values are copied into it, and reads and writes then
 * go to the database by property name. The static constructor builds the schema and registers a
 * BSON serializer for the same four fields. Property-change notifications are subscribed only
 * while at least one handler is attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MongoDB.Bson;
using PreserveAttribute = Realms.PreserveAttribute;
using MongoDB.Bson.Serialization;
using PropertyChanged;
using Realms;
using Realms.Schema;
using Realms.Serialization;
using Realms.Weaving;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Dto.Unified;

/// <summary>
/// The schema makes Id the primary key and declares all four properties as non-nullable, even
/// though the C# types of Id and UserId are nullable.
/// </summary>
[MapTo("FontVaultItems")]
[Generated]
[Woven(typeof(FontVaultItemDtoObjectHelper))]
[Preserve(AllMembers = true)]
public class FontVaultItemDto : IRealmObject, INotifyPropertyChanged, IReflectableType
{
    /// <summary>
    /// Assigned once by the static constructor; the unmanaged accessor reports this same instance
    /// as its ObjectSchema.
    /// </summary>
    [Obfuscation]
    public static ObjectSchema RealmSchema;

    /// <summary>
    /// Notification weaving is switched off on every persisted property, because change events come
    /// from the accessor instead.
    /// </summary>
    [PrimaryKey]
    [DoNotNotify]
    public string? Id
    {
        get => Accessor.Id;
        // The null-forgiving operator only silences the compiler; the value is passed to the
        // accessor unchanged.
        set => Accessor.Id = value!;
    }

    [DoNotNotify]
    public string? UserId
    {
        get => Accessor.UserId;
        set => Accessor.UserId = value!;
    }

    [DoNotNotify]
    public string Md5
    {
        get => Accessor.Md5;
        set => Accessor.Md5 = value;
    }

    [DoNotNotify]
    public DateTimeOffset ModifiedAt
    {
        get => Accessor.ModifiedAt;
        // Kept as a DateTimeOffset here but stored in the schema as a Realm Date value.
        set => Accessor.ModifiedAt = value;
    }

    /// <summary>
    /// Used by the helper's CreateInstance and by the serializer, which then fill the properties
    /// one by one.
    /// </summary>
    public FontVaultItemDto()
    {
    }

    /// <summary>
    /// Each assignment goes through a property setter, so the first one lazily creates the
    /// unmanaged accessor that holds these values.
    /// </summary>
    public FontVaultItemDto(FontVaultItem data)
    {
        Id = data.Id;
        UserId = data.UserId;
        Md5 = data.Md5;
        ModifiedAt = data.ModifiedAt;        
    }

    public static FontVaultItemDto FromDomain(FontVaultItem data)
    {
        return new FontVaultItemDto(data);
    }

    /// <summary>
    /// UtcDateTime drops the offset. For example, 10:00 +02:00 becomes a DateTime of 08:00 with
    /// Kind Utc.
    /// </summary>
    public FontVaultItem ToDomain()
    {
        return new FontVaultItem(Id!, UserId!, Md5, ModifiedAt.UtcDateTime);
    }

    #region class helper

    [Realms.Preserve]
    static FontVaultItemDto()
    {
        // Each entry pairs the stored name with the managed property name; here both are the same,
        // so renaming a C# property means updating the matching nameof here too.
        var builder = new ObjectSchema.Builder("FontVaultItems", ObjectSchema.ObjectType.RealmObject);
        builder.Add(Property.Primitive("Id", RealmValueType.String, true, IndexType.None, false, nameof(Id)));
        builder.Add(Property.Primitive("UserId", RealmValueType.String, false, IndexType.None, false, nameof(UserId)));
        builder.Add(Property.Primitive("Md5", RealmValueType.String, false, IndexType.None, false, nameof(Md5)));
        builder.Add(Property.Primitive("ModifiedAt", RealmValueType.Date, false, IndexType.None, false, nameof(ModifiedAt)));

        RealmSchema = builder.Build();

        // Registration happens at static construction, so any BSON conversion of this type can
        // find the serializer once the type is first used.
        RealmObjectSerializer.Register(new FontVaultItemDtoSerializer());
    }

    /// <summary>
    /// Lets Realm create instances and accessors of this type and read the primary key without
    /// reflection.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class FontVaultItemDtoObjectHelper : IRealmObjectHelper
    {
        public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults)
        {
            // Copying into a Realm is not done here; SetManagedAccessor copies the values when the
            // managed accessor is installed.
            throw new InvalidOperationException("This method should not be called for source generated classes.");
        }

        public ManagedAccessor CreateAccessor() => new FontVaultItemDtoManagedAccessor();

        public IRealmObjectBase CreateInstance() => new FontVaultItemDto();

        /// <summary>
        /// Reads Id through whichever accessor the instance currently holds. It always returns true
        /// because the type has a primary key.
        /// </summary>
        public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
        {
            value = ((IFontVaultItemDtoAccessor)instance.Accessor).Id;
            return true;
        }
    }

    /// <summary>
    /// Reads and writes the stored object by the schema property names, which must match the names
    /// passed to the schema builder.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class FontVaultItemDtoManagedAccessor : ManagedAccessor, IFontVaultItemDtoAccessor
    {
        public string? Id
        {
            get => (string?)GetValue("Id");
            // The primary key must be written with SetValueUnique, not SetValue.
            set => SetValueUnique("Id", value);
        }

        public string? UserId
        {
            get => (string?)GetValue("UserId");
            set => SetValue("UserId", value);
        }

        public string Md5
        {
            get => (string?)GetValue("Md5");
            set => SetValue("Md5", value);
        }

        public DateTimeOffset ModifiedAt
        {
            // Unboxes the stored Date value from the RealmValue returned by the base class.
            get => (DateTimeOffset)GetValue("ModifiedAt");
            set => SetValue("ModifiedAt", value);
        }
    }

    /// <summary>
    /// Holds the values in plain fields before the object is added to a Realm. Each setter raises a
    /// change event through the base class.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class FontVaultItemDtoUnmanagedAccessor : UnmanagedAccessor, IFontVaultItemDtoAccessor
    {
        public override ObjectSchema? ObjectSchema => FontVaultItemDto.RealmSchema;

        /// <summary>
        /// The strings start as empty strings rather than null; ModifiedAt starts at
        /// default(DateTimeOffset).
        /// </summary>
        private string? _id = string.Empty;
        public string? Id
        {
            get => _id;
            set { _id = value; RaisePropertyChanged("Id");}
        }

        private string? _userId = string.Empty;
        public string? UserId
        {
            get => _userId;
            set { _userId = value; RaisePropertyChanged("UserId");}
        }

        private string _md5 = string.Empty;
        public string Md5
        {
            get => _md5;
            set { _md5 = value; RaisePropertyChanged("Md5");}
        }

        private DateTimeOffset _modifiedAt;
        public DateTimeOffset ModifiedAt
        {
            get => _modifiedAt;
            set { _modifiedAt = value; RaisePropertyChanged("ModifiedAt");}
        }

        public FontVaultItemDtoUnmanagedAccessor(Type objectType) : base(objectType) { }

        /// <summary>
        /// Looks values up by schema name. An unknown name throws MissingMemberException instead of
        /// returning a null value.
        /// </summary>
        public override RealmValue GetValue(string propertyName)
        {
            return propertyName switch
            {
                "Id" => _id,
                "UserId" => _userId,
                "Md5" => _md5,
                "ModifiedAt" => _modifiedAt,
                _ => throw new MissingMemberException($"The object does not have a gettable Realm property with name {propertyName}"),
            };
        }

        public override void SetValue(string propertyName, RealmValue val)
        {
            switch (propertyName)
            {
                // Keeps the same rule as the managed accessor: the primary key can only be set
                // through SetValueUnique.
                case "Id": throw new InvalidOperationException("Cannot set the value of a primary key property with SetValue. You need to use SetValueUnique");
                case "UserId": UserId = (string)val; break;
                case "Md5": Md5 = (string)val; break;
                case "ModifiedAt": ModifiedAt = (DateTimeOffset)val; break;
                default: throw new MissingMemberException($"The object does not have a settable Realm property with name {propertyName}");
            }
        }

        /// <summary>
        /// Only Id is accepted here; any other property name throws.
        /// </summary>
        public override void SetValueUnique(string propertyName, RealmValue val)
        {
            if (propertyName != "Id")
            {
                throw new InvalidOperationException($"Cannot set the value of non primary key property ({propertyName}) with SetValueUnique");
            }

            Id = (string)val;
        }

        /// <summary>
        /// The type has no list, set or dictionary properties, so every collection getter throws.
        /// </summary>
        public override IList<T> GetListValue<T>(string propertyName) => throw new MissingMemberException($"The object does not have a Realm list property with name {propertyName}");
        public override ISet<T> GetSetValue<T>(string propertyName) => throw new MissingMemberException($"The object does not have a Realm set property with name {propertyName}");
        public override IDictionary<string, TValue> GetDictionaryValue<TValue>(string propertyName) => throw new MissingMemberException($"The object does not have a Realm dictionary property with name {propertyName}");
    }

    /// <summary>
    /// Converts the object to and from a BSON document whose field names match the schema names.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class FontVaultItemDtoSerializer : RealmObjectSerializerBase<FontVaultItemDto>
    {
        public override string SchemaName => "FontVaultItems";

        protected override void SerializeValue(BsonSerializationContext context, BsonSerializationArgs args, FontVaultItemDto value)
        {
            // Writes one document containing the four fields in a fixed order: Id, UserId, Md5,
            // ModifiedAt.
            context.Writer.WriteStartDocument();
            WriteValue(context, args, "Id", value.Id);
            WriteValue(context, args, "UserId", value.UserId);
            WriteValue(context, args, "Md5", value.Md5);
            WriteValue(context, args, "ModifiedAt", value.ModifiedAt);
            context.Writer.WriteEndDocument();
        }

        protected override FontVaultItemDto CreateInstance() => new FontVaultItemDto();

        /// <summary>
        /// Called once per incoming field. Unknown fields are skipped with SkipValue, so extra
        /// fields in the input do not stop deserialization.
        /// </summary>
        protected override void ReadValue(FontVaultItemDto instance, string name, BsonDeserializationContext context)
        {
            switch (name)
            {
                case "Id":
                    instance.Id = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "UserId":
                    instance.UserId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "Md5":
                    instance.Md5 = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "ModifiedAt":
                    instance.ModifiedAt = BsonSerializer.LookupSerializer<DateTimeOffset>().Deserialize(context);
                    break;
                default:
                    context.Reader.SkipValue();
                    break;
            }
        }

        /// <summary>
        /// Left empty because the type has no array or embedded-document fields for these hooks to
        /// fill.
        /// </summary>
        protected override void ReadArrayElement(FontVaultItemDto instance, string name, BsonDeserializationContext context)
        {
        }

        protected override void ReadDocumentField(FontVaultItemDto instance, string name, string fieldName, BsonDeserializationContext context)
        {
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    internal interface IFontVaultItemDtoAccessor : IRealmAccessor
    {
        string? Id { get; set; }
        string? UserId { get; set; }
        string Md5 { get; set; }
        DateTimeOffset ModifiedAt { get; set; }
    }

    /// <inheritdoc />
    IRealmAccessor IRealmObjectBase.Accessor => Accessor;

    /// <summary>
    /// Stays null until a property is first touched or Realm installs a managed accessor.
    /// </summary>
    private IFontVaultItemDtoAccessor? _accessor;

    /// <summary>
    /// Creates the unmanaged accessor on first use, so a new object holds its values in memory
    /// until it is managed.
    /// </summary>
    private IFontVaultItemDtoAccessor Accessor => _accessor ??= new FontVaultItemDtoUnmanagedAccessor(typeof(FontVaultItemDto));

    /// <inheritdoc />
    [IgnoreDataMember, XmlIgnore]
    public bool IsManaged => Accessor.IsManaged;

    /// <inheritdoc />
    [IgnoreDataMember, XmlIgnore]
    public bool IsValid => Accessor.IsValid;

    /// <inheritdoc />
    [IgnoreDataMember, XmlIgnore]
    public bool IsFrozen => Accessor.IsFrozen;

    /// <inheritdoc />
    [IgnoreDataMember, XmlIgnore]
    public Realm? Realm => Accessor.Realm;

    /// <inheritdoc />
    [IgnoreDataMember, XmlIgnore]
    public ObjectSchema? ObjectSchema => Accessor.ObjectSchema;

    /// <inheritdoc />
    [IgnoreDataMember, XmlIgnore]
    public DynamicObjectApi DynamicApi => Accessor.DynamicApi;

    /// <inheritdoc />
    [IgnoreDataMember, XmlIgnore]
    public int BacklinksCount => Accessor.BacklinksCount;

    /// <inheritdoc />
    void ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, IRealmObjectHelper? helper, bool update, bool skipDefaults)
    {
        // Swaps in Realm's accessor. The cast throws if the accessor does not implement this
        // type's accessor interface.
        var newAccessor = (IFontVaultItemDtoAccessor)managedAccessor;

        // _accessor is replaced before the copy, so the assignments below write through the new
        // accessor, while oldAccessor still holds the in-memory values.
        var oldAccessor = _accessor;
        _accessor = newAccessor;

        // Values are copied only when a helper is passed and an earlier accessor exists. An object
        // whose properties were never touched has no old accessor, so nothing is copied.
        if (helper is not null && oldAccessor is not null)
        {
            newAccessor.Id = oldAccessor.Id;
            newAccessor.UserId = oldAccessor.UserId;
            newAccessor.Md5 = oldAccessor.Md5;
            newAccessor.ModifiedAt = oldAccessor.ModifiedAt;
        }

        // Handlers already attached were subscribed on the old accessor, so they are subscribed
        // again on the new one.
        if (_propertyChanged is not null)
        {
            SubscribeForNotifications();
        }
    }

    private event PropertyChangedEventHandler? _propertyChanged;

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged
    {
        // Only the first handler subscribes on the accessor; later handlers just join the
        // delegate.
        add
        {
            if (_propertyChanged is null)
            {
                SubscribeForNotifications();
            }

            _propertyChanged += value;
        }
        remove
        {
            _propertyChanged -= value;
            // Unsubscribes once the last handler is removed, so an object with no listeners holds
            // no subscription.
            if (_propertyChanged is null)
            {
                UnsubscribeFromNotifications();
            }
        }
    }

    /// <summary>
    /// Called when a property on this object changes.
    /// </summary>
    /// <param name="propertyName">The name of the property that changed.</param>
    private void RaisePropertyChanged([CallerMemberName] string propertyName = "") => _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

    /// <summary>
    /// The accessor calls RaisePropertyChanged with the name of each changed property.
    /// </summary>
    private void SubscribeForNotifications()
    {
        Accessor.SubscribeForNotifications(RaisePropertyChanged);
    }

    private void UnsubscribeFromNotifications()
    {
        Accessor.UnsubscribeFromNotifications();
    }

    #region Binding

    /// <summary>
    /// Converts a <see cref="RealmValue"/> holding an object to a <see cref="FontVaultItemDto"/>.
    /// </summary>
    /// <param name="val">The value to convert.</param>
    /// <returns>The contained object, or <c>null</c> if the value is null.</returns>
    public static explicit operator FontVaultItemDto?(RealmValue val) => val.Type == RealmValueType.Null ? null : (FontVaultItemDto?)val.AsRealmObject<FontVaultItemDto>();

    /// <summary>
    /// Gives the ability to pass an instance of a managed object as an argument to RQL queries.
    /// </summary>
    /// <param name="val">Value to be used in the RQL query</param>
    /// <returns>A value that can be used as an argument for an RQL query.</returns>
    /// <seealso href="https://www.mongodb.com/docs/realm/sdk/dotnet/crud/read/language-query-reference/">The RQL reference</seealso>
    /// <seealso cref="IRealmCollection{TResult}.Filter(string, object[])"/>
    public static implicit operator RealmValue(FontVaultItemDto? val) => val == null ? RealmValue.Null : RealmValue.Object(val);

    /// <summary>
    /// Gives the ability to pass an instance of a managed object as an argument to RQL queries.
    /// </summary>
    /// <param name="val">Value to be used in the RQL query.</param>
    /// <returns>A <see cref="QueryArgument"/> that can be passed to one of the Filter overloads.</returns>
    /// <seealso href="https://www.mongodb.com/docs/realm/sdk/dotnet/crud/read/language-query-reference/">The RQL reference</seealso>
    /// <seealso cref="IRealmCollection{TResult}.Filter(string, object[])"/>
    public static implicit operator QueryArgument(FontVaultItemDto? val) => (RealmValue)val;

    #endregion

    #region DynamicObjectApi

    /// <summary>
    /// Lets binding code see the object's properties through the accessor rather than through plain
    /// reflection.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public TypeInfo GetTypeInfo() => Accessor.GetTypeInfo(this);

    #endregion

    #endregion

    #region Equals and GetHashCode

    /// <summary>
    /// Compares objects by their accessors, so two instances that point to the same stored object
    /// compare equal.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (obj is null)
        {
            return false;
        }

        // An InvalidObject counts as equal exactly when this object is no longer valid.
        if (obj is InvalidObject)
        {
            return !IsValid;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj is not IRealmObjectBase realmObject)
        {
            return false;
        }

        return Accessor.Equals(realmObject.Accessor);
    }

    /// <summary>
    /// Managed objects hash through the accessor, matching Equals; unmanaged objects use the
    /// default reference-based hash.
    /// </summary>
    public override int GetHashCode() => IsManaged ? Accessor.GetHashCode() : base.GetHashCode();

    /// <summary>
    /// The text comes from the accessor, so it can differ between the managed and unmanaged states.
    /// </summary>
    public override string? ToString() => Accessor.ToString();

    #endregion
}
