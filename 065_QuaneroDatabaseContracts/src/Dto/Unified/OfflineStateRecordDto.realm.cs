/*
 * Maps an online/offline state record, keyed by a string id and holding a flag and a modification
 * time, to the Realm object type "OfflineStateRecords". Each public property forwards to an
 * accessor. The accessor starts as an in-memory unmanaged accessor, whose flag defaults to true,
 * and is replaced in SetManagedAccessor by a managed accessor backed by the database, with the
 * current values carried over. The static constructor builds the schema and registers a BSON
 * serializer before first use. Change events are bridged to the accessor only while handlers are
 * attached, and are re-subscribed after the swap.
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
    /// The stored type name must match the schema builder's name and the serializer's SchemaName.
    /// </summary>
    [MapTo("OfflineStateRecords")]
    [Realms.GeneratedAttribute]
    [Realms.WovenAttribute(typeof(OfflineStateRecordDtoObjectHelper))]
    [Realms.PreserveAttribute(AllMembers = true)]
    public class OfflineStateRecordDto : Realms.IRealmObject, Realms.IRealmObjectBase, Realms.ISettableManagedAccessor, System.ComponentModel.INotifyPropertyChanged, System.Reflection.IReflectableType
    {
        /// <summary>
        /// Schema shared by all instances. The static constructor assigns it once, and the
        /// unmanaged accessor returns it as its ObjectSchema.
        /// </summary>
        [Obfuscation]
        public static Realms.Schema.ObjectSchema RealmSchema = null!;
        /// <summary>
        /// Null until first read. Accessor lazily creates the unmanaged accessor, and
        /// SetManagedAccessor overwrites the field once the object is managed.
        /// </summary>
        private IOfflineStateRecordDtoAccessor ?_accessor;
        Realms.IRealmAccessor Realms.IRealmObjectBase.Accessor => Accessor;

        /// <summary>
        /// Primary key. Both accessors route writes through SetValueUnique, because their SetValue
        /// throws for it.
        /// </summary>
        [Realms.PrimaryKeyAttribute]
        [Realms.MapToAttribute("id")]
        [PropertyChanged.DoNotNotify]
        public string Id
        {
            get => Accessor.Id;
            set => Accessor.Id = value;
        }
        [Realms.MapToAttribute("isOnline")]
        [PropertyChanged.DoNotNotify]
        public bool IsOnline
        {
            get => Accessor.IsOnline;
            set => Accessor.IsOnline = value;
        }
        /// <summary>
        /// The C# name UpdatedAt is stored as "modifiedDate". The schema, both accessors and the
        /// serializer all use "modifiedDate", so that string must change everywhere together.
        /// </summary>
        [Realms.MapToAttribute("modifiedDate")]
        [PropertyChanged.DoNotNotify]
        public DateTimeOffset UpdatedAt
        {
            get => Accessor.UpdatedAt;
            set => Accessor.UpdatedAt = value;
        }

        [Realms.PreserveAttribute]
        static OfflineStateRecordDto()
        {
            // Three non-nullable, unindexed properties. Through managedName, each stored name is
            // paired with its C# property, so the mismatched "modifiedDate"/UpdatedAt pair
            // resolves correctly.
            Realms.Schema.ObjectSchema.Builder baseBuilder = new Realms.Schema.ObjectSchema.Builder("OfflineStateRecords", Realms.Schema.ObjectSchema.ObjectType.RealmObject);
            baseBuilder.Add(Realms.Schema.Property.Primitive("id", Realms.RealmValueType.String, isPrimaryKey: true, indexType: Realms.IndexType.None, isNullable: false, managedName: nameof(Id)));
            baseBuilder.Add(Realms.Schema.Property.Primitive("isOnline", Realms.RealmValueType.Bool, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: nameof(IsOnline)));
            baseBuilder.Add(Realms.Schema.Property.Primitive("modifiedDate", Realms.RealmValueType.Date, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: nameof(UpdatedAt)));
            RealmSchema = baseBuilder.Build();
            // Registering here makes the serializer available as soon as the type is first
            // touched.
            Realms.Serialization.RealmObjectSerializer.Register(new OfflineStateRecordDtoSerializer());
        }

        /// <summary>
        /// A fresh instance reads Id as an empty string, IsOnline as true and UpdatedAt as
        /// default(DateTimeOffset) until values are assigned.
        /// </summary>
        private IOfflineStateRecordDtoAccessor Accessor => _accessor ??= new OfflineStateRecordDtoUnmanagedAccessor(typeof(OfflineStateRecordDto));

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
        /// Runs when the object becomes managed. Values are copied only when both a helper and an
        /// old accessor exist. Id and UpdatedAt are always copied in that case, while IsOnline
        /// depends on skipDefaults.
        /// </summary>
        void Realms.ISettableManagedAccessor.SetManagedAccessor(Realms.IRealmAccessor managedAccessor, Realms.Weaving.IRealmObjectHelper? helper, bool update, bool skipDefaults)
        {
            var accessor = (IOfflineStateRecordDtoAccessor)managedAccessor;
            var oldAccessor = _accessor;
            // The field is swapped first, so the copy reads explicitly from oldAccessor rather
            // than through the public properties.
            _accessor = accessor;
            if (helper is not null && oldAccessor is not null)
            {
                accessor.Id = oldAccessor.Id;
                // With skipDefaults true, the flag is written only if it is true. For example, if
                // IsOnline = false was set before the swap, the write is skipped and the managed
                // object keeps the value the database holds. With skipDefaults false, both true
                // and false are copied.
                if (!skipDefaults || oldAccessor.IsOnline)
                {
                    accessor.IsOnline = oldAccessor.IsOnline;
                }
                accessor.UpdatedAt = oldAccessor.UpdatedAt;
            }
            // Handlers attached earlier were subscribed on the unmanaged accessor, so the
            // subscription is repeated on the new one.
            if (_propertyChanged != null)
            {
                SubscribeForNotifications();
            }
        }

        public event PropertyChangedEventHandler ?PropertyChanged
        {
            add
            {
                // Only the first handler subscribes the accessor, so the accessor holds a single
                // callback. Removing the last handler unsubscribes it.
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
        /// The accessor passes the property name, and CallerMemberName supplies it when called from
        /// inside a property.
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
        public static explicit operator OfflineStateRecordDto(Realms.RealmValue val) => val.Type == Realms.RealmValueType.Null ? null : val.AsRealmObject<OfflineStateRecordDto>();
        /// <summary>
        /// A null record becomes RealmValue.Null. The QueryArgument conversion below builds on
        /// this, so a record can be used directly in a query.
        /// </summary>
        public static implicit operator Realms.RealmValue(OfflineStateRecordDto val) => val == null ? Realms.RealmValue.Null : Realms.RealmValue.Object(val);
        public static implicit operator Realms.QueryArgument(OfflineStateRecordDto val) => (Realms.RealmValue)val;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TypeInfo GetTypeInfo() => Accessor.GetTypeInfo(this);

        /// <summary>
        /// After the null, identity and invalid-object checks, any Realm object is compared by
        /// accessor, so two instances bound to the same stored row can compare equal.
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
        /// Reference-identity hash while unmanaged, accessor hash once managed. The value can
        /// therefore change when the object becomes managed.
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
        /// Creates managed accessors and blank instances for Realm. CopyToRealm throws
        /// InvalidOperationException on any call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class OfflineStateRecordDtoObjectHelper : Realms.Weaving.IRealmObjectHelper
        {
            public void CopyToRealm(Realms.IRealmObjectBase instance, bool update, bool skipDefaults)
            {
                throw new System.InvalidOperationException("This method should not be called for source generated classes.");
            }

            public Realms.ManagedAccessor CreateAccessor() => new OfflineStateRecordDtoManagedAccessor();

            public Realms.IRealmObjectBase CreateInstance() => new OfflineStateRecordDto();

            /// <summary>
            /// Always returns true and reports Id as the key, taken from the instance's current
            /// accessor.
            /// </summary>
            public bool TryGetPrimaryKeyValue(Realms.IRealmObjectBase instance, out Realms.RealmValue value)
            {
                value = ((IOfflineStateRecordDtoAccessor)instance.Accessor).Id;
                return true;
            }
        }

        /// <summary>
        /// Addresses values by stored name, so "modifiedDate" here must match the schema. Id alone
        /// is written with SetValueUnique.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class OfflineStateRecordDtoManagedAccessor : Realms.ManagedAccessor, IOfflineStateRecordDtoAccessor
        {
            public string Id
            {
                get => (string)GetValue("id");
                set => SetValueUnique("id", value);
            }
            public bool IsOnline
            {
                get => (bool)GetValue("isOnline");
                set => SetValue("isOnline", value);
            }
            public System.DateTimeOffset UpdatedAt
            {
                get => (System.DateTimeOffset)GetValue("modifiedDate");
                set => SetValue("modifiedDate", value);
            }
        }

        /// <summary>
        /// Keeps values in fields while unmanaged, and each setter raises a change notification.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class OfflineStateRecordDtoUnmanagedAccessor : Realms.UnmanagedAccessor, IOfflineStateRecordDtoAccessor
        {
            public override Realms.Schema.ObjectSchema ObjectSchema => OfflineStateRecordDto.RealmSchema;

            private string _id = string.Empty;
            public string Id
            {
                get { return _id; }
                set
                {
                    _id = value;
                    RaisePropertyChanged();
                }
            }
            /// <summary>
            /// Starts true, so an unset record reads as online. Because this is true,
            /// SetManagedAccessor always copies the flag unless it was explicitly set to false.
            /// </summary>
            private bool _isOnline = true;
            public bool IsOnline
            {
                get { return _isOnline; }
                set
                {
                    _isOnline = value;
                    RaisePropertyChanged();
                }
            }
            private System.DateTimeOffset _updatedAt;
            public System.DateTimeOffset UpdatedAt
            {
                get { return _updatedAt; }
                set
                {
                    _updatedAt = value;
                    RaisePropertyChanged();
                }
            }

            public OfflineStateRecordDtoUnmanagedAccessor(Type objectType)
                : base(objectType)
            {
            }

            /// <summary>
            /// Keyed by stored names. "modifiedDate" returns the UpdatedAt field, while "UpdatedAt"
            /// falls to the default branch and throws MissingMemberException.
            /// </summary>
            public override Realms.RealmValue GetValue(string propertyName)
            {
                return propertyName switch
                {
                    "id" => _id,
                    "isOnline" => _isOnline,
                    "modifiedDate" => _updatedAt,
                    _ => throw new MissingMemberException("The object does not have a gettable Realm property with name " + propertyName),
                };
            }

            /// <summary>
            /// The primary key "id" is refused and must go through SetValueUnique. Unknown names
            /// throw MissingMemberException.
            /// </summary>
            public override void SetValue(string propertyName, Realms.RealmValue val)
            {
                switch (propertyName)
                {
                    case "id":
                        throw new InvalidOperationException("Cannot set the value of a primary key property with SetValue. You need to use SetValueUnique");
                    case "isOnline":
                        IsOnline = (bool)val;
                        return;
                    case "modifiedDate":
                        UpdatedAt = (System.DateTimeOffset)val;
                        return;
                    default:
                        throw new MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
                }
            }

            /// <summary>
            /// Accepts only "id" and throws InvalidOperationException for any other name, even
            /// valid ones such as "isOnline".
            /// </summary>
            public override void SetValueUnique(string propertyName, Realms.RealmValue val)
            {
                if (propertyName != "id")
                {
                    throw new InvalidOperationException($"Cannot set the value of non primary key property ({propertyName}) with SetValueUnique");
                }
                Id = (string)val;
            }

            /// <summary>
            /// No collection properties exist on this type, so each of these lookups always throws.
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
        /// Converts the record to and from BSON, using the stored names from the schema.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class OfflineStateRecordDtoSerializer : Realms.Serialization.RealmObjectSerializerBase<OfflineStateRecordDto>
        {
            public override string SchemaName => "OfflineStateRecords";

            /// <summary>
            /// Writes one document with the fields id, isOnline, modifiedDate in that order.
            /// </summary>
            protected override void SerializeValue(MongoDB.Bson.Serialization.BsonSerializationContext context, MongoDB.Bson.Serialization.BsonSerializationArgs args, OfflineStateRecordDto value)
            {
                context.Writer.WriteStartDocument();
                WriteValue(context, args, "id", value.Id);
                WriteValue(context, args, "isOnline", value.IsOnline);
                WriteValue(context, args, "modifiedDate", value.UpdatedAt);
                context.Writer.WriteEndDocument();
            }

            protected override OfflineStateRecordDto CreateInstance() => new OfflineStateRecordDto();

            /// <summary>
            /// Fields are matched by stored name, so a BSON field named "UpdatedAt" is skipped.
            /// Unknown fields are skipped, and absent fields keep the fresh instance's defaults,
            /// with IsOnline staying true.
            /// </summary>
            protected override void ReadValue(OfflineStateRecordDto instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
                switch (name)
                {
                    case "id":
                        instance.Id = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "isOnline":
                        instance.IsOnline = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                        break;
                    case "modifiedDate":
                        instance.UpdatedAt = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<System.DateTimeOffset>().Deserialize(context);
                        break;
                    default:
                        context.Reader.SkipValue();
                        break;
                }
            }

            /// <summary>
            /// Left empty because the type has no array or embedded-document properties.
            /// </summary>
            protected override void ReadArrayElement(OfflineStateRecordDto instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
            }

            protected override void ReadDocumentField(OfflineStateRecordDto instance, string name, string fieldName, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
            }
        }

        /// <summary>
        /// Shared by both accessors, so the class and SetManagedAccessor can copy values between
        /// them through a single type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        internal interface IOfflineStateRecordDtoAccessor : Realms.IRealmAccessor
        {
            string Id { get; set; }
            bool IsOnline { get; set; }
            System.DateTimeOffset UpdatedAt { get; set; }

        }
    }
}
