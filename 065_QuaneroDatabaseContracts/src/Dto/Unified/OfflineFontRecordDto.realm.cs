/*
 * Maps a font record, keyed by an MD5 string and holding a scope string and a creation time, to
 * the Realm object type "OfflineFontRecords". Each public property forwards to an accessor. A new
 * instance keeps its values in memory in an unmanaged accessor until SetManagedAccessor swaps in a
 * managed accessor that reads and writes the database, copying the current values across. The
 * static constructor builds the schema and registers a BSON serializer before the type is first
 * used. Property-change events reach the accessor only while at least one handler is attached, and
 * the subscription is made again after the accessor swap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MongoDB.Bson.Serialization;
using Realms;
using Realms.Weaving;

#nullable enable

namespace Quanero.Database.Contracts.Dto.Unified
{
    /// <summary>
    /// The stored type name "OfflineFontRecords" must match the name given to the schema builder in
    /// the static constructor and the serializer's SchemaName, or the three would describe
    /// different types.
    /// </summary>
    [MapTo("OfflineFontRecords")]
    [Realms.GeneratedAttribute]
    [Realms.WovenAttribute(typeof(OfflineFontRecordDtoObjectHelper))]
    [Realms.PreserveAttribute(AllMembers = true)]
    public class OfflineFontRecordDto : Realms.IRealmObject, Realms.IRealmObjectBase, Realms.ISettableManagedAccessor, System.ComponentModel.INotifyPropertyChanged, System.Reflection.IReflectableType
    {
        /// <summary>
        /// Schema shared by all instances. The static constructor assigns it once, and the
        /// unmanaged accessor returns it as its ObjectSchema.
        /// </summary>
        [Obfuscation]
        public static Realms.Schema.ObjectSchema RealmSchema = null!;
        /// <summary>
        /// Null until first read. Accessor fills it with an unmanaged accessor, and
        /// SetManagedAccessor replaces it once the object becomes managed.
        /// </summary>
        private IOfflineFontRecordDtoAccessor ?_accessor;
        Realms.IRealmAccessor Realms.IRealmObjectBase.Accessor => Accessor;

        /// <summary>
        /// Primary key. Both accessors write it through SetValueUnique, because their SetValue
        /// rejects this property.
        /// </summary>
        [Realms.PrimaryKeyAttribute]
        [Realms.MapToAttribute("md5")]
        [PropertyChanged.DoNotNotify]
        public string Md5
        {
            get => Accessor.Md5;
            set => Accessor.Md5 = value;
        }
        [Realms.MapToAttribute("scope")]
        [PropertyChanged.DoNotNotify]
        public string Scope
        {
            get => Accessor.Scope;
            set => Accessor.Scope = value;
        }
        /// <summary>
        /// Stored with the Realm Date type, as declared in the schema below.
        /// </summary>
        [Realms.MapToAttribute("createdAt")]
        [PropertyChanged.DoNotNotify]
        public DateTimeOffset CreatedAt
        {
            get => Accessor.CreatedAt;
            set => Accessor.CreatedAt = value;
        }

        [Realms.PreserveAttribute]
        static OfflineFontRecordDto()
        {
            // Each property pairs a fixed stored name with its C# name through nameof, so renaming
            // a C# property keeps the schema consistent while the stored name stays "md5", "scope"
            // or "createdAt". All three are non-nullable and unindexed.
            Realms.Schema.ObjectSchema.Builder baseBuilder = new Realms.Schema.ObjectSchema.Builder("OfflineFontRecords", Realms.Schema.ObjectSchema.ObjectType.RealmObject);
            baseBuilder.Add(Realms.Schema.Property.Primitive("md5", Realms.RealmValueType.String, isPrimaryKey: true, indexType: Realms.IndexType.None, isNullable: false, managedName: nameof(Md5)));
            baseBuilder.Add(Realms.Schema.Property.Primitive("scope", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: nameof(Scope)));
            baseBuilder.Add(Realms.Schema.Property.Primitive("createdAt", Realms.RealmValueType.Date, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: nameof(CreatedAt)));
            RealmSchema = baseBuilder.Build();
            // Registering here makes the serializer available as soon as the type is first
            // touched.
            Realms.Serialization.RealmObjectSerializer.Register(new OfflineFontRecordDtoSerializer());
        }

        /// <summary>
        /// On a fresh instance, the first read creates the unmanaged accessor. Until values are
        /// assigned, Md5 and Scope read as empty strings and CreatedAt as default(DateTimeOffset).
        /// </summary>
        private IOfflineFontRecordDtoAccessor Accessor => _accessor ??= new OfflineFontRecordDtoUnmanagedAccessor(typeof(OfflineFontRecordDto));

        [IgnoreDataMember, XmlIgnore]
        public bool IsManaged => Accessor.IsManaged;

        [IgnoreDataMember, XmlIgnore]
        public bool IsValid => Accessor.IsValid;

        [IgnoreDataMember, XmlIgnore]
        public bool IsFrozen => Accessor.IsFrozen;

        [IgnoreDataMember, XmlIgnore]
        public Realms.Realm Realm => Accessor.Realm;

        [IgnoreDataMember, XmlIgnore]
        public Realms.Schema.ObjectSchema ObjectSchema => Accessor.ObjectSchema!;

        [IgnoreDataMember, XmlIgnore]
        public Realms.DynamicObjectApi DynamicApi => Accessor.DynamicApi;

        [IgnoreDataMember, XmlIgnore]
        public int BacklinksCount => Accessor.BacklinksCount;

        /// <summary>
        /// Called when the object becomes managed. Values are copied only when both a helper and a
        /// previous accessor exist. For example, if Md5 = "a" and Scope = "s" were set before this
        /// call, the unmanaged accessor still holds them and writes them into the managed one, with
        /// Md5 going through SetValueUnique. All three properties are copied regardless of
        /// skipDefaults.
        /// </summary>
        void Realms.ISettableManagedAccessor.SetManagedAccessor(Realms.IRealmAccessor managedAccessor, Realms.Weaving.IRealmObjectHelper? helper, bool update, bool skipDefaults)
        {
            var accessor = (IOfflineFontRecordDtoAccessor)managedAccessor;
            var oldAccessor = _accessor;
            // The field is swapped before the copy, so the public properties already read the
            // managed accessor, and the copy must read from oldAccessor explicitly.
            _accessor = accessor;
            if (helper is not null && oldAccessor is not null)
            {
                accessor.Md5 = oldAccessor.Md5;
                accessor.Scope = oldAccessor.Scope;
                accessor.CreatedAt = oldAccessor.CreatedAt;
            }
            // Existing handlers were subscribed on the old accessor, so the subscription is
            // repeated on the new one to keep change events flowing.
            if (_propertyChanged != null)
            {
                SubscribeForNotifications();
            }
        }

        public event PropertyChangedEventHandler ?PropertyChanged
        {
            add
            {
                // Only the first handler triggers an accessor subscription, so the accessor holds
                // a single callback however many handlers attach. Removing the last handler
                // unsubscribes.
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

        private event PropertyChangedEventHandler ?_propertyChanged;


        /// <summary>
        /// The accessor passes the property name in, and CallerMemberName fills it when the method
        /// is called from inside a property.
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
        /// A RealmValue of type Null gives a null reference. Any other value is read as an object
        /// of this type.
        /// </summary>
        public static explicit operator OfflineFontRecordDto(Realms.RealmValue val) => val.Type == Realms.RealmValueType.Null ? null : val.AsRealmObject<OfflineFontRecordDto>();
        /// <summary>
        /// A null record becomes RealmValue.Null. The next operator reuses this conversion, so a
        /// record can be passed directly as a query argument.
        /// </summary>
        public static implicit operator Realms.RealmValue(OfflineFontRecordDto val) => val == null ? Realms.RealmValue.Null : Realms.RealmValue.Object(val);
        public static implicit operator Realms.QueryArgument(OfflineFontRecordDto val) => (Realms.RealmValue)val;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TypeInfo GetTypeInfo() => Accessor.GetTypeInfo(this);

        /// <summary>
        /// The checks run from cheapest to most specific. After null, identity and invalid-object
        /// handling, any other Realm object is compared by accessor, so two distinct instances
        /// bound to the same stored row can compare equal.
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
            if (obj is Realms.InvalidObject)
            {
                // We're equal to invalid instances if we're not valid ourselves
                return !IsValid;
            }
            if (obj is not Realms.IRealmObjectBase iro)
            {
                return false;
            }

            return Accessor.Equals(iro.Accessor);
        }

        /// <summary>
        /// Unmanaged instances hash by reference identity, while managed ones delegate to the
        /// accessor. The value can therefore differ before and after the object becomes managed.
        /// </summary>
        public override int GetHashCode()
        {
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


        /// <summary>
        /// Gives Realm a way to create managed accessors and blank instances. CopyToRealm throws
        /// InvalidOperationException on any call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class OfflineFontRecordDtoObjectHelper : Realms.Weaving.IRealmObjectHelper
        {
            public void CopyToRealm(Realms.IRealmObjectBase instance, bool update, bool skipDefaults)
            {
                throw new System.InvalidOperationException("This method should not be called for source generated classes.");
            }

            public Realms.ManagedAccessor CreateAccessor() => new OfflineFontRecordDtoManagedAccessor();

            public Realms.IRealmObjectBase CreateInstance() => new OfflineFontRecordDto();

            /// <summary>
            /// Always succeeds and reports Md5 as the key, read from whichever accessor the
            /// instance holds at the time.
            /// </summary>
            public bool TryGetPrimaryKeyValue(Realms.IRealmObjectBase instance, out Realms.RealmValue value)
            {
                value = ((IOfflineFontRecordDtoAccessor)instance.Accessor).Md5;
                return true;
            }
        }

        /// <summary>
        /// Reads and writes by stored name, so these strings must match the schema. Md5 alone uses
        /// SetValueUnique, as required for the primary key.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class OfflineFontRecordDtoManagedAccessor : Realms.ManagedAccessor, IOfflineFontRecordDtoAccessor
        {
            public string Md5
            {
                get => (string)GetValue("md5");
                set => SetValueUnique("md5", value);
            }
            public string Scope
            {
                get => (string)GetValue("scope");
                set => SetValue("scope", value);
            }
            public System.DateTimeOffset CreatedAt
            {
                get => (System.DateTimeOffset)GetValue("createdAt");
                set => SetValue("createdAt", value);
            }
        }

        /// <summary>
        /// Holds the values in plain fields while the object is not in a Realm. Each setter raises
        /// a change notification.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class OfflineFontRecordDtoUnmanagedAccessor : Realms.UnmanagedAccessor, IOfflineFontRecordDtoAccessor
        {
            public override Realms.Schema.ObjectSchema ObjectSchema => OfflineFontRecordDto.RealmSchema;

            private string _md5 = string.Empty;
            public string Md5
            {
                get { return _md5; }
                set
                {
                    _md5 = value;
                    RaisePropertyChanged();
                }
            }
            private string _scope = string.Empty;
            public string Scope
            {
                get { return _scope; }
                set
                {
                    _scope = value;
                    RaisePropertyChanged();
                }
            }
            private System.DateTimeOffset _createdAt;
            public System.DateTimeOffset CreatedAt
            {
                get { return _createdAt; }
                set
                {
                    _createdAt = value;
                    RaisePropertyChanged();
                }
            }

            public OfflineFontRecordDtoUnmanagedAccessor(Type objectType)
                : base(objectType)
            {
            }

            /// <summary>
            /// Keyed by stored names, not C# names: "md5" works, but "Md5" falls to the default
            /// branch and throws MissingMemberException.
            /// </summary>
            public override Realms.RealmValue GetValue(string propertyName)
            {
                return propertyName switch
                {
                    "md5" => _md5,
                    "scope" => _scope,
                    "createdAt" => _createdAt,
                    _ => throw new MissingMemberException("The object does not have a gettable Realm property with name " + propertyName),
                };
            }

            /// <summary>
            /// The primary key is refused here and must go through SetValueUnique. Unknown names
            /// throw MissingMemberException.
            /// </summary>
            public override void SetValue(string propertyName, Realms.RealmValue val)
            {
                switch (propertyName)
                {
                    case "md5":
                        throw new InvalidOperationException("Cannot set the value of a primary key property with SetValue. You need to use SetValueUnique");
                    case "scope":
                        Scope = (string)val;
                        return;
                    case "createdAt":
                        CreatedAt = (System.DateTimeOffset)val;
                        return;
                    default:
                        throw new MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
                }
            }

            /// <summary>
            /// The counterpart of SetValue: it accepts only "md5" and throws
            /// InvalidOperationException for any other name, including known ones such as "scope".
            /// </summary>
            public override void SetValueUnique(string propertyName, Realms.RealmValue val)
            {
                if (propertyName != "md5")
                {
                    throw new InvalidOperationException($"Cannot set the value of non primary key property ({propertyName}) with SetValueUnique");
                }
                Md5 = (string)val;
            }

            /// <summary>
            /// The type has no list, set or dictionary properties, so these three lookups always
            /// throw.
            /// </summary>
            public override System.Collections.Generic.IList<T> GetListValue<T>(string propertyName)
            {
                throw new MissingMemberException("The object does not have a Realm list property with name " + propertyName);
            }
            public override System.Collections.Generic.ISet<T> GetSetValue<T>(string propertyName)
            {
                throw new MissingMemberException("The object does not have a Realm set property with name " + propertyName);
            }
            public override System.Collections.Generic.IDictionary<string, TValue> GetDictionaryValue<TValue>(string propertyName)
            {
                throw new MissingMemberException("The object does not have a Realm dictionary property with name " + propertyName);
            }
        }

        /// <summary>
        /// Converts the record to and from BSON, using the same stored names as the schema.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class OfflineFontRecordDtoSerializer : Realms.Serialization.RealmObjectSerializerBase<OfflineFontRecordDto>
        {
            public override string SchemaName => "OfflineFontRecords";

            /// <summary>
            /// Writes one document whose fields appear in the order md5, scope, createdAt.
            /// </summary>
            protected override void SerializeValue(MongoDB.Bson.Serialization.BsonSerializationContext context, MongoDB.Bson.Serialization.BsonSerializationArgs args, OfflineFontRecordDto value)
            {
                context.Writer.WriteStartDocument();
                WriteValue(context, args, "md5", value.Md5);
                WriteValue(context, args, "scope", value.Scope);
                WriteValue(context, args, "createdAt", value.CreatedAt);
                context.Writer.WriteEndDocument();
            }

            protected override OfflineFontRecordDto CreateInstance() => new OfflineFontRecordDto();

            /// <summary>
            /// Fields are matched by stored name. Unknown fields are skipped rather than treated as
            /// errors, and fields absent from the input keep the defaults of the fresh instance.
            /// </summary>
            protected override void ReadValue(OfflineFontRecordDto instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
                switch (name)
                {
                    case "md5":
                        instance.Md5 = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "scope":
                        instance.Scope = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "createdAt":
                        instance.CreatedAt = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<System.DateTimeOffset>().Deserialize(context);
                        break;
                    default:
                        context.Reader.SkipValue();
                        break;
                }
            }

            /// <summary>
            /// Left empty because the type has no array or embedded-document properties.
            /// </summary>
            protected override void ReadArrayElement(OfflineFontRecordDto instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
            }

            protected override void ReadDocumentField(OfflineFontRecordDto instance, string name, string fieldName, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
            }
        }

        /// <summary>
        /// Implemented by both the managed and the unmanaged accessor, so the class and
        /// SetManagedAccessor can work with either through one type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        internal interface IOfflineFontRecordDtoAccessor : Realms.IRealmAccessor
        {
            string Md5 { get; set; }
            string Scope { get; set; }
            System.DateTimeOffset CreatedAt { get; set; }

        }
    }
}
