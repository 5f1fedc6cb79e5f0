/*
 * Maps a font preference record between its domain form (UserFontPreference) and a Realm object
 * stored as "UserFontPreferences", and can also write it to and read it from BSON. Each public
 * property reads and writes through one accessor. Until the object is added to a Realm, that
 * accessor is an in-memory unmanaged one holding plain fields. SetManagedAccessor then swaps in a
 * managed accessor backed by the database and copies the current values across. A static
 * constructor builds the Realm schema and registers the BSON serializer once, before the type is
 * first used. The schema's property names must stay in step with the accessor names, the switch
 * cases and the serializer's field names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Quanero.Database.Contracts.Models.Unified;
using MongoDB.Bson.Serialization;
using PropertyChanged;
using Realms;
using Realms.Schema;
using Realms.Serialization;
using Realms.Weaving;

namespace Quanero.Database.Contracts.Dto.Unified
{
    /// <summary>
    /// The stored class name "UserFontPreferences" must match the name passed to the schema builder
    /// and the serializer's SchemaName; otherwise the mapped class, the schema and the serializer
    /// refer to different classes.
    /// </summary>
    [MapTo("UserFontPreferences")]
    [Generated]
    [Woven(typeof(UserFontPreferenceDtoObjectHelper))]
    [Preserve(AllMembers = true)]
    public class UserFontPreferenceDto : IRealmObject
    {
        /// <summary>
        /// Assigned once in the static constructor, and returned as ObjectSchema by the unmanaged
        /// accessor, so even a detached instance can describe its schema.
        /// </summary>
        [System.Reflection.Obfuscation]
        public static Realms.Schema.ObjectSchema RealmSchema;
        /// <summary>
        /// Stays null until Accessor is first read or SetManagedAccessor stores a managed accessor.
        /// </summary>
        private IUserFontPreferenceDtoAccessor? _accessor;
        /// <summary>
        /// The primary key; in the managed accessor its setter goes through SetValueUnique rather
        /// than SetValue.
        /// </summary>
        [DoNotNotify]
        [PrimaryKey]
        public string Id { get => Accessor.Id; set => Accessor.Id = value; }
        [DoNotNotify]
        public string PsName { get => Accessor.PsName; set => Accessor.PsName = value; }
        [DoNotNotify]
        public string UserId { get => Accessor.UserId; set => Accessor.UserId = value; }
        [DoNotNotify]
        public string PreferredActivationId { get => Accessor.PreferredActivationId; set => Accessor.PreferredActivationId = value; }
        [DoNotNotify]
        public DateTimeOffset SetAtUtc { get => Accessor.SetAtUtc; set => Accessor.SetAtUtc = value; }

        /// <summary>
        /// Needed by the object helper's CreateInstance and the serializer's CreateInstance, which
        /// build empty instances and fill them afterwards.
        /// </summary>
        public UserFontPreferenceDto()
        {
        }

        /// <summary>
        /// Each assignment lands in the lazily created unmanaged accessor, so the new instance is
        /// detached until it is added to a Realm.
        /// </summary>
        public UserFontPreferenceDto(UserFontPreference preference)
        {
            Id = preference.Id;
            PsName = preference.PsName;
            UserId = preference.UserId;
            PreferredActivationId = preference.PreferredActivationId;
            // Wraps the DateTime with a zero offset. DateTimeOffset throws ArgumentException when
            // the DateTime's Kind is Local and the machine's UTC offset is not zero, so callers
            // should pass Utc or Unspecified values.
            SetAtUtc = new DateTimeOffset(preference.SetAtUtc, TimeSpan.Zero);
        }

        public static UserFontPreferenceDto FromDomain(UserFontPreference preference) => new(preference);

        /// <summary>
        /// UtcDateTime returns a DateTime of Kind Utc. A value stored with a +02:00 offset at 12:00
        /// therefore comes back as 10:00 Utc.
        /// </summary>
        public UserFontPreference ToDomain() => new(Id, PsName, UserId, PreferredActivationId, SetAtUtc.UtcDateTime);

        [Preserve]
        static UserFontPreferenceDto()
        {
            // Adds five non-nullable, unindexed primitive properties. Only Id is flagged as the
            // primary key, and each managedName equals its stored name.
            var schemaBuilder = new ObjectSchema.Builder("UserFontPreferences", ObjectSchema.ObjectType.RealmObject);
            schemaBuilder.Add(Property.Primitive("Id", Realms.RealmValueType.String, isPrimaryKey: true, indexType: IndexType.None, isNullable: false, managedName: "Id"));
            schemaBuilder.Add(Property.Primitive("PsName", Realms.RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "PsName"));
            schemaBuilder.Add(Property.Primitive("UserId", Realms.RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "UserId"));
            schemaBuilder.Add(Property.Primitive("PreferredActivationId", Realms.RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "PreferredActivationId"));
            schemaBuilder.Add(Property.Primitive("SetAtUtc", Realms.RealmValueType.Date, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "SetAtUtc"));
            RealmSchema = schemaBuilder.Build();

            // Registering here ties the serializer's availability to this type's static
            // initialisation, so it is registered before any instance exists.
            Realms.Serialization.RealmObjectSerializer.Register(new UserFontPreferenceDtoSerializer());
        }

        /// <inheritdoc />
        Realms.IRealmAccessor Realms.IRealmObjectBase.Accessor => Accessor;

        /// <summary>
        /// Creates the unmanaged accessor on first use, which is why the property setters in the
        /// domain constructor work on a new instance.
        /// </summary>
        private IUserFontPreferenceDtoAccessor Accessor => _accessor ??= new UserFontPreferenceDtoUnmanagedAccessor(typeof(UserFontPreferenceDto));

        /// <summary>
        /// IgnoreDataMember and XmlIgnore keep this and the following Realm state properties out of
        /// data-contract and XML serialization; each simply forwards to the current accessor.
        /// </summary>
        [IgnoreDataMember, XmlIgnore]
        public bool IsManaged => Accessor.IsManaged;

        [IgnoreDataMember, XmlIgnore]

        public bool IsValid => Accessor.IsValid;

        [IgnoreDataMember, XmlIgnore]

        public bool IsFrozen => Accessor.IsFrozen;

        [IgnoreDataMember, XmlIgnore]

        public Realms.Realm? Realm => Accessor.Realm;

        [IgnoreDataMember, XmlIgnore]

        public Realms.Schema.ObjectSchema? ObjectSchema => Accessor.ObjectSchema;

        [IgnoreDataMember, XmlIgnore]

        public Realms.DynamicObjectApi DynamicApi => Accessor.DynamicApi;

        [IgnoreDataMember, XmlIgnore]

        public int BacklinksCount => Accessor.BacklinksCount;

        /// <summary>
        /// Called with the database-backed accessor when the object becomes managed. The old
        /// accessor is kept before the swap, so its values can still be read after _accessor points
        /// to the new one.
        /// </summary>
        void Realms.ISettableManagedAccessor.SetManagedAccessor(Realms.IRealmAccessor managedAccessor, Realms.Weaving.IRealmObjectHelper? helper, bool update, bool skipDefaults)
        {
            var newAccessor = (IUserFontPreferenceDtoAccessor)managedAccessor;
            var oldAccessor = _accessor;
            _accessor = newAccessor;

            // Values are copied only when a helper is supplied and an unmanaged accessor already
            // existed. Id is assigned first, which the managed accessor routes through
            // SetValueUnique.
            if (helper is not null && oldAccessor is not null)
            {
                newAccessor.Id = oldAccessor.Id;
                newAccessor.PsName = oldAccessor.PsName;
                newAccessor.UserId = oldAccessor.UserId;
                newAccessor.PreferredActivationId = oldAccessor.PreferredActivationId;
                newAccessor.SetAtUtc = oldAccessor.SetAtUtc;
            }

            // Listeners attached while the object was unmanaged were subscribed on the old
            // accessor, so they must be subscribed again on the new one.
            if (_propertyChanged is not null)
            {
                SubscribeForNotifications();
            }
        }

        /// <summary>
        /// Backing delegate for PropertyChanged; while it is null, no accessor subscription is
        /// held.
        /// </summary>
        private event PropertyChangedEventHandler? _propertyChanged;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged
        {
            add
            {
                // Subscribes only for the first handler, so adding three handlers still makes one
                // accessor subscription.
                if (_propertyChanged is null)
                {
                    SubscribeForNotifications();
                }

                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
                // Unsubscribes only when removing the last handler leaves the delegate null.
                if (_propertyChanged is null)
                {
                    UnsubscribeFromNotifications();
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property. If not provided, it will be determined automatically using <see cref="System.Runtime.CompilerServices.CallerMemberNameAttribute"/>.</param>
        private void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "") => _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        private void SubscribeForNotifications()
        {
            // The accessor calls RaisePropertyChanged with each changed property name; the
            // unmanaged accessor does this from every setter.
            Accessor.SubscribeForNotifications(RaisePropertyChanged);
        }

        private void UnsubscribeFromNotifications()
        {
            Accessor.UnsubscribeFromNotifications();
        }

        /// <summary>
        /// A RealmValue of type Null becomes a null reference; any other value is read as a Realm
        /// object and cast to this type.
        /// </summary>
        public static explicit operator UserFontPreferenceDto?(Realms.RealmValue val) => val.Type == Realms.RealmValueType.Null ? null : (UserFontPreferenceDto)val.AsRealmObject();

        /// <summary>
        /// A null reference becomes RealmValue.Null, so null can be passed wherever a RealmValue is
        /// expected.
        /// </summary>
        public static implicit operator Realms.RealmValue(UserFontPreferenceDto? val) => val == null ? Realms.RealmValue.Null : Realms.RealmValue.Object(val);

        /// <summary>
        /// Goes through the RealmValue conversion, so a null instance becomes a null query
        /// argument.
        /// </summary>
        public static implicit operator Realms.QueryArgument(UserFontPreferenceDto? val) => (Realms.RealmValue)val;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Reflection.TypeInfo GetTypeInfo() => Accessor.GetTypeInfo(this);

        /// <summary>
        /// Two distinct instances are equal only if their accessors compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // This should be enough for unmanaged detached objects to work with Collection.Contains etc.
            if (obj is InvalidObject)
            {
                // An InvalidObject counts as equal to this instance only when this instance is no
                // longer valid.
                return !IsValid;
            }

            if (obj is not IRealmObjectBase other)
            {
                return false;
            }

            return Accessor.Equals(other.Accessor);
        }

        public override int GetHashCode()
        {
            // Unmanaged instances fall back to reference hashing, which matches Equals, since
            // detached instances compare by their own unmanaged accessor.
            if (!IsManaged)
            {
                return base.GetHashCode();
            }

            return Accessor.GetHashCode();
        }

        public override string ToString()
        {
            return Accessor.ToString();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class UserFontPreferenceDtoObjectHelper : IRealmObjectHelper
        {
            /// <summary>
            /// Throws InvalidOperationException on any call.
            /// </summary>
            public void CopyToRealm(Realms.IRealmObjectBase instance, bool update, bool skipDefaults) => throw new InvalidOperationException("This method should not be called for source generated classes.");

            public ManagedAccessor CreateAccessor() => new UserFontPreferenceDtoManagedAccessor();

            public IRealmObjectBase CreateInstance() => new UserFontPreferenceDto();

            /// <summary>
            /// Always succeeds. It reads Id through the accessor interface, so it works whether the
            /// instance is managed or unmanaged.
            /// </summary>
            public bool TryGetPrimaryKeyValue(Realms.IRealmObjectBase instance, out Realms.RealmValue value)
            {
                value = ((IUserFontPreferenceDtoAccessor)instance.Accessor).Id;
                return true;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class UserFontPreferenceDtoManagedAccessor : Realms.ManagedAccessor, IUserFontPreferenceDtoAccessor
        {
            public string Id
            {
                get => (string)GetValue("Id");
                // Primary key writes use SetValueUnique, and the unmanaged accessor accepts that
                // call only for "Id".
                set => SetValueUnique("Id", (Realms.RealmValue)value);
            }

            public string PsName
            {
                get => (string)GetValue("PsName");
                set => SetValue("PsName", (Realms.RealmValue)value);
            }

            public string UserId
            {
                get => (string)GetValue("UserId");
                set => SetValue("UserId", (Realms.RealmValue)value);
            }

            public string PreferredActivationId
            {
                get => (string)GetValue("PreferredActivationId");
                set => SetValue("PreferredActivationId", (Realms.RealmValue)value);
            }

            public System.DateTimeOffset SetAtUtc
            {
                get => (System.DateTimeOffset)GetValue("SetAtUtc");
                set => SetValue("SetAtUtc", (Realms.RealmValue)value);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class UserFontPreferenceDtoUnmanagedAccessor : Realms.UnmanagedAccessor, IUserFontPreferenceDtoAccessor
        {
            /// <summary>
            /// Returns the static schema, so even a detached instance reports its schema.
            /// </summary>
            public override ObjectSchema? ObjectSchema => RealmSchema;

            private System.DateTimeOffset _setAtUtc;
            /// <summary>
            /// The strings start as empty rather than null, matching the non-nullable schema
            /// properties; _setAtUtc starts at default(DateTimeOffset).
            /// </summary>
            private string _id = string.Empty;
            public string Id
            {
                get => _id;
                set
                {
                    // Each setter stores the value and then raises a change notification for its
                    // own name, even when the value is unchanged.
                    _id = value;
                    RaisePropertyChanged("Id");
                }
            }
            private string _psName = string.Empty;
            public string PsName
            {
                get => _psName;
                set
                {
                    _psName = value;
                    RaisePropertyChanged("PsName");
                }
            }
            private string _userId = string.Empty;
            public string UserId
            {
                get => _userId;
                set
                {
                    _userId = value;
                    RaisePropertyChanged("UserId");
                }
            }
            private string _preferredActivationId = string.Empty;
            public string PreferredActivationId
            {
                get => _preferredActivationId;
                set
                {
                    _preferredActivationId = value;
                    RaisePropertyChanged("PreferredActivationId");
                }
            }
            public System.DateTimeOffset SetAtUtc
            {
                get => _setAtUtc;
                set
                {
                    _setAtUtc = value;
                    RaisePropertyChanged("SetAtUtc");
                }
            }
            public UserFontPreferenceDtoUnmanagedAccessor(Type objectType) : base(objectType)
            {
            }
            /// <summary>
            /// Any name outside the five schema properties throws MissingMemberException; for
            /// example, "psName" fails because matching is case-sensitive.
            /// </summary>
            public override Realms.RealmValue GetValue(string propertyName) => propertyName switch
            {
                "Id" => _id,
                "PsName" => _psName,
                "UserId" => _userId,
                "PreferredActivationId" => _preferredActivationId,
                "SetAtUtc" => _setAtUtc,
                _ => throw new MissingMemberException("The object does not have a gettable Realm property with name " + propertyName),
            };
            public override void SetValue(string propertyName, Realms.RealmValue val)
            {
                switch (propertyName)
                {
                    // Rejects Id so that the primary key can change only through SetValueUnique.
                    case "Id":
                        throw new InvalidOperationException("Cannot set the value of a primary key property with SetValue. You need to use SetValueUnique");
                    case "PsName":
                        PsName = (string)val;
                        break;
                    case "UserId":
                        UserId = (string)val;
                        break;
                    case "PreferredActivationId":
                        PreferredActivationId = (string)val;
                        break;
                    case "SetAtUtc":
                        SetAtUtc = (System.DateTimeOffset)val;
                        break;
                    default:
                        throw new MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
                }
            }
            /// <summary>
            /// The mirror image of SetValue: only "Id" is accepted here, and every other name
            /// throws InvalidOperationException.
            /// </summary>
            public override void SetValueUnique(string propertyName, Realms.RealmValue val)
            {
                if (propertyName != "Id")
                {
                    throw new InvalidOperationException($"Cannot set the value of non primary key property ({propertyName}) with SetValueUnique");
                }

                Id = (string)val;
            }
            /// <summary>
            /// The schema declares no list, set or dictionary properties, so every collection
            /// lookup throws MissingMemberException.
            /// </summary>
            public override IList<T> GetListValue<T>(string propertyName) => throw new MissingMemberException("The object does not have a Realm list property with name " + propertyName);
            public override ISet<T> GetSetValue<T>(string propertyName) => throw new MissingMemberException("The object does not have a Realm set property with name " + propertyName);
            public override IDictionary<string, TValue> GetDictionaryValue<TValue>(string propertyName) => throw new MissingMemberException("The object does not have a Realm dictionary property with name " + propertyName);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class UserFontPreferenceDtoSerializer : RealmObjectSerializerBase<UserFontPreferenceDto>
        {
            public override string SchemaName => "UserFontPreferences";
            /// <summary>
            /// Writes one BSON document whose five fields appear in schema order under the same
            /// names that ReadValue matches.
            /// </summary>
            protected override void SerializeValue(MongoDB.Bson.Serialization.BsonSerializationContext context, MongoDB.Bson.Serialization.BsonSerializationArgs args, UserFontPreferenceDto value)
            {
                context.Writer.WriteStartDocument();
                WriteValue(context, args, "Id", value.Id);
                WriteValue(context, args, "PsName", value.PsName);
                WriteValue(context, args, "UserId", value.UserId);
                WriteValue(context, args, "PreferredActivationId", value.PreferredActivationId);
                WriteValue(context, args, "SetAtUtc", value.SetAtUtc);
                context.Writer.WriteEndDocument();
            }
            protected override UserFontPreferenceDto CreateInstance() => new UserFontPreferenceDto();
            protected override void ReadValue(UserFontPreferenceDto instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
                switch (name)
                {
                    case "Id":
                        // Each field is decoded with the default BSON serializer registered for
                        // its CLR type.
                        instance.Id = MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<string>(MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>(), context);
                        break;
                    case "PsName":
                        instance.PsName = MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<string>(MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>(), context);
                        break;
                    case "UserId":
                        instance.UserId = MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<string>(MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>(), context);
                        break;
                    case "PreferredActivationId":
                        instance.PreferredActivationId = MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<string>(MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>(), context);
                        break;
                    case "SetAtUtc":
                        // SetAtUtc is read with the DateTimeOffset serializer, matching the type
                        // written by SerializeValue.
                        instance.SetAtUtc = MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<System.DateTimeOffset>(MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<System.DateTimeOffset>(), context);
                        break;
                    default:
                        // Unknown field names are skipped, so extra fields in a document do not
                        // stop deserialization.
                        context.Reader.SkipValue();
                        break;
                }
            }
            protected override void ReadArrayElement(UserFontPreferenceDto instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
            }
            protected override void ReadDocumentField(UserFontPreferenceDto instance, string name, string fieldName, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
            }
        }

        /// <summary>
        /// Implemented by both the managed and unmanaged accessors, so the outer class and
        /// TryGetPrimaryKeyValue can use either one through the same five properties.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        internal interface IUserFontPreferenceDtoAccessor : Realms.IRealmAccessor
        {
            string Id { get; set; }
            string PsName { get; set; }
            string UserId { get; set; }
            string PreferredActivationId { get; set; }
            System.DateTimeOffset SetAtUtc { get; set; }

        }
    }
}
