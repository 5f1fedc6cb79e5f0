/*
 * Maps one authentication record into a Realm database, keyed by GlobalUserId, with a token,
 * validity and active flags, and created and modified timestamps. Every public property reads and
 * writes through an accessor. Before the object is added to a realm, that accessor is a private
 * in-memory one. Once the object is stored, Realm calls SetManagedAccessor, which swaps in a
 * database-backed accessor and copies the pending values across. The static constructor builds the
 * object schema and registers a BSON serializer before the type is first used. Change
 * notifications come from whichever accessor is current, and the subscription exists only while at
 * least one handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Serializers;
using MongoDB.Bson.Serialization;
using PropertyChanged;
using Realms;
using Realms.Schema;
using Realms.Weaving;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Realms.Serialization;

#pragma warning disable CS9113 // Parameter is unread.

namespace Quanero.Database.RealmModel
{
    [Generated]
    [Woven(typeof(AuthenticationObjectHelper))]
    [Realms.Preserve(AllMembers = true)]
    public class Authentication : IRealmObject
    {
        [Obfuscation]
        public static ObjectSchema RealmSchema = null!;

        /// <summary>
        /// Null until first use. The Accessor property fills it with an unmanaged accessor, and
        /// SetManagedAccessor replaces it once the object is stored.
        /// </summary>
        private IAuthenticationAccessor? _accessor;

        /// <summary>
        /// Primary key. On a managed object this setter writes through SetValueUnique, because the
        /// name-based SetValue rejects this property.
        /// </summary>
        [PrimaryKey]
        [DoNotNotify]
        public string GlobalUserId
        {
            get => Accessor.GlobalUserId;
            set => Accessor.GlobalUserId = value;
        }

        [DoNotNotify]
        public string Token
        {
            get => Accessor.Token;
            set => Accessor.Token = value;
        }

        [DoNotNotify]
        public bool IsValidUser
        {
            get => Accessor.IsValidUser;
            set => Accessor.IsValidUser = value;
        }

        [DoNotNotify]
        public DateTimeOffset CreatedAt
        {
            get => Accessor.CreatedAt;
            set => Accessor.CreatedAt = value;
        }

        [DoNotNotify]
        public DateTimeOffset ModifiedAt
        {
            get => Accessor.ModifiedAt;
            set => Accessor.ModifiedAt = value;
        }

        [DoNotNotify]
        public bool IsActive
        {
            get => Accessor.IsActive;
            set => Accessor.IsActive = value;
        }

        /// <summary>
        /// Builds an unmanaged copy of an AuthenticationDetail. Each assignment goes through
        /// Accessor, so the first one creates the in-memory accessor. A null argument throws
        /// NullReferenceException on the first assignment.
        /// </summary>
        public Authentication(Quanero.Sharable.Common.DataModal.AuthenticationDetail authenticationDetail)
        {
            this.GlobalUserId = authenticationDetail.GlobalUserId;
            this.Token = authenticationDetail.Token;
            this.IsValidUser = authenticationDetail.IsValidUser;
            this.CreatedAt = new DateTimeOffset(authenticationDetail.CreatedAt);
            this.ModifiedAt = new DateTimeOffset(authenticationDetail.ModifiedAt);
            this.IsActive = authenticationDetail.IsActive;
        }

        /// <summary>
        /// Runs once before the type is first used, so RealmSchema is set and the serializer is
        /// registered before any instance or accessor reads them.
        /// </summary>
        [Realms.Preserve]
        static Authentication()
        {
            // Declares six primitive properties, all non-nullable and none indexed. The names here
            // must match the strings used by the accessors and the serializer, because values are
            // looked up by name.
            var schemaBuilder = new ObjectSchema.Builder("Authentication", ObjectSchema.ObjectType.RealmObject);
            schemaBuilder.Add(Realms.Schema.Property.Primitive("GlobalUserId", RealmValueType.String, isPrimaryKey: true, indexType: IndexType.None, isNullable: false, managedName: "GlobalUserId"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("Token", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "Token"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("IsValidUser", RealmValueType.Bool, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "IsValidUser"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("CreatedAt", RealmValueType.Date, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "CreatedAt"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("ModifiedAt", RealmValueType.Date, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "ModifiedAt"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("IsActive", RealmValueType.Bool, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "IsActive"));
            RealmSchema = schemaBuilder.Build();

            // Registers the BSON serializer below so Realm's serialization can find it by this
            // type's schema name.
            Realms.Serialization.RealmObjectSerializer.Register(new AuthenticationSerializer());
        }

        /// <summary>
        /// Used by the object helper and the serializer to create empty instances, which Realm or
        /// the BSON reader then fill.
        /// </summary>
        private Authentication()
        {
        }

        IRealmAccessor IRealmObjectBase.Accessor => Accessor;

        /// <summary>
        /// The ??= creates the unmanaged accessor on first access and reuses it afterwards. This
        /// way an instance made with the private constructor still has somewhere to hold its
        /// values.
        /// </summary>
        private IAuthenticationAccessor Accessor => _accessor ??= new AuthenticationUnmanagedAccessor(typeof(Authentication));

        [IgnoreDataMember, XmlIgnore]
        public bool IsManaged => Accessor.IsManaged;

        [IgnoreDataMember, XmlIgnore]
        public bool IsValid => Accessor.IsValid;

        [IgnoreDataMember, XmlIgnore]
        public bool IsFrozen => Accessor.IsFrozen;

        [IgnoreDataMember, XmlIgnore]
        public Realm? Realm => Accessor.Realm;

        /// <summary>
        /// The null-forgiving operator relies on the unmanaged accessor returning RealmSchema,
        /// which the static constructor has already set.
        /// </summary>
        [IgnoreDataMember, XmlIgnore]
        public ObjectSchema ObjectSchema => Accessor.ObjectSchema!;

        [IgnoreDataMember, XmlIgnore]
        public DynamicObjectApi DynamicApi => Accessor.DynamicApi;

        [IgnoreDataMember, XmlIgnore]
        public int BacklinksCount => Accessor.BacklinksCount;

        /// <summary>
        /// Called when the object becomes managed. The new accessor is installed first. Then, if
        /// there was an earlier accessor and a helper was passed, the values held so far are copied
        /// into the database-backed accessor.
        /// </summary>
        void ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, IRealmObjectHelper? helper, bool update, bool skipDefaults)
        {
            var newAccessor = (IAuthenticationAccessor)managedAccessor;
            var oldAccessor = _accessor;
            _accessor = newAccessor;

            if (helper is not null && oldAccessor is not null)
            {
                newAccessor.GlobalUserId = oldAccessor.GlobalUserId;
                newAccessor.Token = oldAccessor.Token;
                // With skipDefaults set, a false flag is not written, so the stored value stays as
                // it is. For example, IsValidUser false with skipDefaults true skips the write,
                // while true is always copied. Strings and dates are copied regardless of
                // skipDefaults.
                if (!skipDefaults || oldAccessor.IsValidUser != default(bool)) newAccessor.IsValidUser = oldAccessor.IsValidUser;
                newAccessor.CreatedAt = oldAccessor.CreatedAt;
                newAccessor.ModifiedAt = oldAccessor.ModifiedAt;
                if (!skipDefaults || oldAccessor.IsActive != default(bool)) newAccessor.IsActive = oldAccessor.IsActive;
            }

            // Handlers attached earlier were subscribed on the old accessor, so the subscription
            // is repeated on the new one to keep events flowing.
            if (_propertyChanged != null)
            {
                SubscribeForNotifications();
            }
        }

        private event PropertyChangedEventHandler? _propertyChanged;

        /// <summary>
        /// Subscribes to the accessor when the first handler arrives and unsubscribes when the last
        /// one leaves. No accessor subscription exists while nobody listens.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged
        {
            add
            {
                // Checked before adding the handler, so only the change from zero handlers to one
                // subscribes.
                if (_propertyChanged is null)
                {
                    SubscribeForNotifications();
                }

                _propertyChanged += value;
            }

            remove
            {
                _propertyChanged -= value;
                if (_propertyChanged is null)
                {
                    UnsubscribeFromNotifications();
                }
            }
        }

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
        /// A Null RealmValue becomes a null reference. Any other value is read as an Authentication
        /// object.
        /// </summary>
        public static explicit operator Authentication?(RealmValue val) => val.Type == RealmValueType.Null ? null : val.AsRealmObject<Authentication>();

        public static implicit operator RealmValue(Authentication? val) => val == null ? RealmValue.Null : RealmValue.Object(val);

        /// <summary>
        /// Reuses the RealmValue conversion, so a null Authentication becomes a Null query
        /// argument.
        /// </summary>
        public static implicit operator QueryArgument(Authentication? val) => (RealmValue)val;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Reflection.TypeInfo GetTypeInfo() => Accessor.GetTypeInfo(this);

        /// <summary>
        /// Checks reference equality first. An InvalidObject matches only when this object is no
        /// longer valid, and any other Realm object is compared through its accessor. Objects that
        /// are not Realm objects never match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (this == obj) return true;
            if (obj is InvalidObject) return !IsValid;
            if (obj is not IRealmObjectBase irob) return false;

            return Accessor.Equals(irob.Accessor);
        }

        /// <summary>
        /// Managed objects hash through the accessor, matching how Equals compares them. Unmanaged
        /// objects fall back to reference hashing.
        /// </summary>
        public override int GetHashCode() => IsManaged ? Accessor.GetHashCode() : base.GetHashCode();

        public override string ToString() => Accessor.ToString()!;

        /// <summary>
        /// Lets Realm create instances and managed accessors for this type and read its primary
        /// key.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Realms.Preserve(AllMembers = true)]
        private class AuthenticationObjectHelper : IRealmObjectHelper
        {
            /// <summary>
            /// This path always throws. Values move into the realm through SetManagedAccessor
            /// instead.
            /// </summary>
            public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults) => throw new InvalidOperationException("This method should not be called for source generated classes.");
            public ManagedAccessor CreateAccessor() => new AuthenticationManagedAccessor();
            public IRealmObjectBase CreateInstance() => new Authentication();
            /// <summary>
            /// Always returns true, since the type has a primary key. The value is read through
            /// whichever accessor the instance currently holds.
            /// </summary>
            public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
            {
                value = ((IAuthenticationAccessor)instance.Accessor).GlobalUserId;
                return true;
            }
        }

        /// <summary>
        /// Database-backed accessor. Each property reads and writes the stored value by its schema
        /// name and casts the RealmValue to the property's type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Realms.Preserve(AllMembers = true)]
        private class AuthenticationManagedAccessor : ManagedAccessor, IAuthenticationAccessor
        {
            public new string GlobalUserId
            {
                get => (string)GetValue("GlobalUserId");
                // The primary key is written with SetValueUnique, which is the only name-based
                // setter the unmanaged accessor accepts for this property.
                set => SetValueUnique("GlobalUserId", value);
            }

            public new string Token
            {
                get => (string)GetValue("Token");
                set => SetValue("Token", value);
            }

            public bool IsValidUser
            {
                get => (bool)GetValue("IsValidUser");
                set => SetValue("IsValidUser", value);
            }

            public DateTimeOffset CreatedAt
            {
                get => (DateTimeOffset)GetValue("CreatedAt");
                set => SetValue("CreatedAt", value);
            }

            public DateTimeOffset ModifiedAt
            {
                get => (DateTimeOffset)GetValue("ModifiedAt");
                set => SetValue("ModifiedAt", value);
            }

            public bool IsActive
            {
                get => (bool)GetValue("IsActive");
                set => SetValue("IsActive", value);
            }
        }

        /// <summary>
        /// In-memory accessor used before the object is stored. It keeps values in plain fields and
        /// raises a notification after each change.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Realms.Preserve(AllMembers = true)]
        private class AuthenticationUnmanagedAccessor : UnmanagedAccessor, IAuthenticationAccessor
        {
            public override ObjectSchema ObjectSchema => RealmSchema;

            public new string GlobalUserId
            {
                get => _globalUserId;
                set
                {
                    _globalUserId = value;
                    RaisePropertyChanged();
                }
            }

            public new string Token
            {
                get => _token;
                set
                {
                    _token = value;
                    RaisePropertyChanged();
                }
            }

            public bool IsValidUser
            {
                get => _isValidUser;
                set
                {
                    _isValidUser = value;
                    RaisePropertyChanged();
                }
            }

            public DateTimeOffset CreatedAt
            {
                get => _createdAt;
                set
                {
                    _createdAt = value;
                    RaisePropertyChanged();
                }
            }

            public DateTimeOffset ModifiedAt
            {
                get => _modifiedAt;
                set
                {
                    _modifiedAt = value;
                    RaisePropertyChanged();
                }
            }

            public bool IsActive
            {
                get => _isActive;
                set
                {
                    _isActive = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// The strings start as null even though the schema marks them non-nullable. They stay
            /// null until set, as with an instance made by the private constructor.
            /// </summary>
            private string _globalUserId = null!;
            private string _token = null!;
            private bool _isValidUser;
            private DateTimeOffset _createdAt;
            private DateTimeOffset _modifiedAt;
            private bool _isActive;

            public AuthenticationUnmanagedAccessor(Type objectType) : base(objectType)
            {
            }

            /// <summary>
            /// Reads the backing fields by name, and each field converts implicitly to RealmValue.
            /// An unknown name throws MissingMemberException.
            /// </summary>
            public override RealmValue GetValue(string propertyName)
            {
                return propertyName switch
                {
                    "GlobalUserId" => _globalUserId,
                    "Token" => _token,
                    "IsValidUser" => _isValidUser,
                    "CreatedAt" => _createdAt,
                    "ModifiedAt" => _modifiedAt,
                    "IsActive" => _isActive,
                    _ => throw new MissingMemberException("The object does not have a gettable Realm property with name " + propertyName),
                };
            }

            /// <summary>
            /// Writes by name through the typed properties, so each change still raises its
            /// notification.
            /// </summary>
            public override void SetValue(string propertyName, RealmValue val)
            {
                switch (propertyName)
                {
                    // The primary key is refused here and must be written with SetValueUnique.
                    case "GlobalUserId":
                        throw new InvalidOperationException("Cannot set the value of a primary key property with SetValue. You need to use SetValueUnique");
                    case "Token":
                        Token = (string)val;
                        break;
                    case "IsValidUser":
                        IsValidUser = (bool)val;
                        break;
                    case "CreatedAt":
                        CreatedAt = (DateTimeOffset)val;
                        break;
                    case "ModifiedAt":
                        ModifiedAt = (DateTimeOffset)val;
                        break;
                    case "IsActive":
                        IsActive = (bool)val;
                        break;
                    default:
                        throw new MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
                }
            }

            /// <summary>
            /// Accepts only the primary key name, and any other name throws. This mirrors
            /// SetValue's refusal of GlobalUserId.
            /// </summary>
            public override void SetValueUnique(string propertyName, RealmValue val)
            {
                if (propertyName != "GlobalUserId")
                {
                    throw new InvalidOperationException("Cannot set the value of non primary key property (" + propertyName + ") with SetValueUnique");
                }

                GlobalUserId = (string)val;
            }

            /// <summary>
            /// The schema has no list, set or dictionary properties, so these three lookups always
            /// throw for any name.
            /// </summary>
            public override IList<T> GetListValue<T>(string propertyName)
            {
                throw new MissingMemberException("The object does not have a Realm list property with name " + propertyName);
            }

            public override ISet<T> GetSetValue<T>(string propertyName)
            {
                throw new MissingMemberException("The object does not have a Realm set property with name " + propertyName);
            }

            public override IDictionary<string, TValue> GetDictionaryValue<TValue>(string propertyName)
            {
                throw new MissingMemberException("The object does not have a Realm dictionary property with name " + propertyName);
            }
        }

        /// <summary>
        /// Converts an Authentication to and from a BSON document with one field per schema
        /// property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Realms.Preserve(AllMembers = true)]
        private class AuthenticationSerializer : RealmObjectSerializerBase<Authentication>
        {
            public override string SchemaName => "Authentication";

            /// <summary>
            /// Writes the six fields in schema order. Here nameof resolves to the outer class's
            /// property names, which are the same as the schema names.
            /// </summary>
            protected override void SerializeValue(BsonSerializationContext context, BsonSerializationArgs args, Authentication value)
            {
                context.Writer.WriteStartDocument();
                WriteValue(context, args, nameof(GlobalUserId), value.GlobalUserId);
                WriteValue(context, args, nameof(Token), value.Token);
                WriteValue(context, args, nameof(IsValidUser), value.IsValidUser);
                WriteValue(context, args, nameof(CreatedAt), value.CreatedAt);
                WriteValue(context, args, nameof(ModifiedAt), value.ModifiedAt);
                WriteValue(context, args, nameof(IsActive), value.IsActive);
                context.Writer.WriteEndDocument();
            }

            protected override Authentication CreateInstance() => new Authentication();

            /// <summary>
            /// Called once per field read. Each known name is deserialized with the BSON serializer
            /// registered for its type and assigned through the property, so the write reaches
            /// whichever accessor the instance holds.
            /// </summary>
            protected override void ReadValue(Authentication instance, string name, BsonDeserializationContext context)
            {
                switch (name)
                {
                    case nameof(GlobalUserId):
                        instance.GlobalUserId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case nameof(Token):
                        instance.Token = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case nameof(IsValidUser):
                        instance.IsValidUser = BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                        break;
                    case nameof(CreatedAt):
                        instance.CreatedAt = BsonSerializer.LookupSerializer<DateTimeOffset>().Deserialize(context);
                        break;
                    case nameof(ModifiedAt):
                        instance.ModifiedAt = BsonSerializer.LookupSerializer<DateTimeOffset>().Deserialize(context);
                        break;
                    case nameof(IsActive):
                        instance.IsActive = BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                        break;
                    default:
                        // Unknown fields are skipped so the reader stays positioned at the next
                        // field.
                        context.Reader.SkipValue();
                        break;
                }
            }

            /// <summary>
            /// The schema has no array or nested document properties, so this method and the next
            /// have nothing to read.
            /// </summary>
            protected override void ReadArrayElement(Authentication instance, string name, BsonDeserializationContext context)
            {
            }

            protected override void ReadDocumentField(Authentication instance, string name, string fieldName, BsonDeserializationContext context)
            {
            }
        }

        /// <summary>
        /// Typed contract shared by both accessors. It lets Authentication's properties and
        /// SetManagedAccessor work the same way whether or not the object is stored.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Realms.Preserve(AllMembers = true)]
        internal interface IAuthenticationAccessor : IRealmAccessor
        {
            new string GlobalUserId { get; set; }

            new string Token { get; set; }
            bool IsValidUser { get; set; }
            DateTimeOffset CreatedAt { get; set; }
            DateTimeOffset ModifiedAt { get; set; }
            bool IsActive { get; set; }
        }
    }
}
