/*
 * Stores one sync-progress record as a Realm object keyed by UserId, and converts it to and from
 * the SyncProgress domain type. The seven data properties and the Realm status members all forward
 * to an accessor. Until the object is added to a realm, that accessor is an in-memory one that
 * holds plain fields. SetManagedAccessor then swaps in a managed accessor that reads and writes
 * the stored row by property name, copying the in-memory values across. The static constructor
 * builds the schema and registers a BSON serializer for the same seven fields. PropertyChanged
 * subscribes the current accessor lazily and resubscribes after the swap.
 */
using System;
using MongoDB.Bson.Serialization;
using System.ComponentModel;
using PropertyChanged;
using Realms;
using Quanero.Database.Contracts.Models.Unified;
using PreserveAttribute = Realms.PreserveAttribute;
using MapToAttribute = Realms.MapToAttribute;
using GeneratedAttribute = Realms.GeneratedAttribute;
using WovenAttribute = Realms.WovenAttribute;
#pragma warning disable CS8632, CS9113

namespace Quanero.Database.Contracts.Dto.Unified {
    /// <summary>
    /// Persisted under the schema name "SyncProgress", not the class name. Equality, hashing,
    /// ToString and the data properties all depend on which accessor is current.
    /// </summary>
    [MapTo("SyncProgress")]
    [Generated]
    [Woven(typeof(SyncProgressDtoObjectHelper))]
    [Preserve(AllMembers = true)]
    public class SyncProgressDto : IRealmObject, IRealmObjectBase, Realms.ISettableManagedAccessor, INotifyPropertyChanged, System.Reflection.IReflectableType {
        /// <summary>
        /// Built once by the static constructor, which runs before any instance exists, so the
        /// in-memory accessor can always return it as its ObjectSchema.
        /// </summary>
        [global::System.Reflection.Obfuscation]
        public static Realms.Schema.ObjectSchema RealmSchema;

        /// <summary>
        /// Null until Accessor is first read. SetManagedAccessor replaces it with the managed
        /// accessor. Do not read this field directly where the lazy Accessor property is meant.
        /// </summary>
        private ISyncProgressDtoAccessor _accessor;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        internal interface ISyncProgressDtoAccessor : IRealmAccessor {
            string UserId { get; set; }
            string WorkspaceName { get; set; }
            int TotalFonts { get; set; }
            int RemainingFonts { get; set; }
            int FailedFonts { get; set; }
            DateTimeOffset StartedAt { get; set; }
            /// <summary>
            /// The only property the schema declares nullable, and the only nullable CLR type among
            /// the seven.
            /// </summary>
            DateTimeOffset? CompletedAt { get; set; }
        }

        /// <summary>
        /// Primary key. On a managed object, the setter goes to SetValueUnique. The in-memory
        /// accessor's SetValue rejects this name, so key writes must use this property or
        /// SetValueUnique.
        /// </summary>
        [PrimaryKey]
        [DoNotNotify]
        public string UserId {
            get => Accessor.UserId;
            set => Accessor.UserId = value;
        }

        [DoNotNotify]
        public string WorkspaceName {
            get => Accessor.WorkspaceName;
            set => Accessor.WorkspaceName = value;
        }

        [DoNotNotify]
        public int TotalFonts {
            get => Accessor.TotalFonts;
            set => Accessor.TotalFonts = value;
        }

        [DoNotNotify]
        public int RemainingFonts {
            get => Accessor.RemainingFonts;
            set => Accessor.RemainingFonts = value;
        }

        [DoNotNotify]
        public int FailedFonts {
            get => Accessor.FailedFonts;
            set => Accessor.FailedFonts = value;
        }

        [DoNotNotify]
        public DateTimeOffset StartedAt {
            get => Accessor.StartedAt;
            set => Accessor.StartedAt = value;
        }

        [DoNotNotify]
        public DateTimeOffset? CompletedAt {
            get => Accessor.CompletedAt;
            set => Accessor.CompletedAt = value;
        }

        /// <summary>
        /// Leaves every field at the in-memory defaults: empty strings, zeros, default StartedAt
        /// and null CompletedAt.
        /// </summary>
        public SyncProgressDto() {
        }

        /// <summary>
        /// Runs on a new object, so every assignment lands in the in-memory accessor. A null
        /// argument throws NullReferenceException at the first read of data.
        /// </summary>
        public SyncProgressDto(SyncProgress data) {
            UserId = data.UserId;
            TotalFonts = data.TotalFonts;
            RemainingFonts = data.RemainingFonts;
            FailedFonts = data.FailedFonts;
            StartedAt = data.StartedAt;
            CompletedAt = data.CompletedAt;
            WorkspaceName = data.WorkspaceName;
        }
        /// <summary>
        /// Static wrapper over the copying constructor. It returns an unmanaged object that still
        /// has to be added to a realm to be persisted.
        /// </summary>
        public static SyncProgressDto FromDomain(SyncProgress domainEntity) {
            return new SyncProgressDto(domainEntity);
        }

        /// <summary>
        /// Reads through the current accessor. On a managed object, the result is a snapshot of the
        /// stored values at call time, and later writes to the row do not change it.
        /// </summary>
        public SyncProgress ToDomain() {
            return new SyncProgress(UserId, WorkspaceName, TotalFonts, RemainingFonts, FailedFonts, StartedAt, CompletedAt);
        }

        [Preserve]
        static SyncProgressDto() {
            // Schema name and object type must match the MapTo name and the serializer's
            // SchemaName, "SyncProgress".
            var schemaBuilder = new Realms.Schema.ObjectSchema.Builder("SyncProgress", Realms.Schema.ObjectSchema.ObjectType.RealmObject);
            // Primary key, not indexed separately and not nullable. managedName ties the stored
            // column to the CLR property of the same name.
            schemaBuilder.Add(Realms.Schema.Property.Primitive("UserId", Realms.RealmValueType.String, isPrimaryKey: true, indexType: Realms.IndexType.None, isNullable: false, managedName: "UserId"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("WorkspaceName", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "WorkspaceName"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("TotalFonts", Realms.RealmValueType.Int, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "TotalFonts"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("RemainingFonts", Realms.RealmValueType.Int, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "RemainingFonts"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("FailedFonts", Realms.RealmValueType.Int, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "FailedFonts"));
            // Stored as a Realm Date. Both date properties use DateTimeOffset on the CLR side.
            schemaBuilder.Add(Realms.Schema.Property.Primitive("StartedAt", Realms.RealmValueType.Date, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, managedName: "StartedAt"));
            // isNullable true here matches the DateTimeOffset? type. Every other column is
            // non-nullable.
            schemaBuilder.Add(Realms.Schema.Property.Primitive("CompletedAt", Realms.RealmValueType.Date, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: true, managedName: "CompletedAt"));
            RealmSchema = schemaBuilder.Build();

            // Registered once per type because it runs inside the static constructor, so BSON
            // conversion of this type is available as soon as the class is first touched.
            Realms.Serialization.RealmObjectSerializer.Register(new SyncProgressDtoSerializer());
        }

        /// <summary>
        /// Exposes the typed accessor through the base interface. Equals uses this to compare two
        /// Realm objects' accessors.
        /// </summary>
        IRealmAccessor IRealmObjectBase.Accessor => Accessor;

        /// <summary>
        /// The first read creates the in-memory accessor with ??=. Afterwards the same instance is
        /// returned until SetManagedAccessor overwrites _accessor.
        /// </summary>
        private ISyncProgressDtoAccessor Accessor => _accessor ??= new SyncProgressDtoUnmanagedAccessor(typeof(SyncProgressDto));

        /// <summary>
        /// These status members are excluded from data-contract and XML serialization and only
        /// forward to the current accessor. For example, IsManaged is false until
        /// SetManagedAccessor runs.
        /// </summary>
        [global::System.Runtime.Serialization.IgnoreDataMember, global::System.Xml.Serialization.XmlIgnore]
        public bool IsManaged => Accessor.IsManaged;

        [global::System.Runtime.Serialization.IgnoreDataMember, global::System.Xml.Serialization.XmlIgnore]
        public bool IsValid => Accessor.IsValid;

        [global::System.Runtime.Serialization.IgnoreDataMember, global::System.Xml.Serialization.XmlIgnore]
        public bool IsFrozen => Accessor.IsFrozen;

        [global::System.Runtime.Serialization.IgnoreDataMember, global::System.Xml.Serialization.XmlIgnore]
        public Realms.Realm Realm => Accessor.Realm;

        [global::System.Runtime.Serialization.IgnoreDataMember, global::System.Xml.Serialization.XmlIgnore]
        public Realms.Schema.ObjectSchema ObjectSchema => Accessor.ObjectSchema;

        [global::System.Runtime.Serialization.IgnoreDataMember, global::System.Xml.Serialization.XmlIgnore]
        public Realms.DynamicObjectApi DynamicApi => Accessor.DynamicApi;

        [global::System.Runtime.Serialization.IgnoreDataMember, global::System.Xml.Serialization.XmlIgnore]
        public int BacklinksCount => Accessor.BacklinksCount;

        /// <summary>
        /// Called when the object becomes managed. It installs the managed accessor, then copies
        /// the old accessor's values into the stored row, and finally moves any existing change
        /// subscription to the new accessor.
        /// </summary>
        void Realms.ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, Realms.Weaving.IRealmObjectHelper helper, bool update, bool skipDefaults)
        {
            var newAccessor = (ISyncProgressDtoAccessor)managedAccessor;
            var oldAccessor = _accessor;

            // Assigned before the copy, so from here on, reads through Accessor hit the managed
            // row rather than the in-memory fields.
            _accessor = newAccessor;

            // The copy happens only when a helper is supplied and an old accessor existed. An
            // object whose Accessor was never read has nothing to copy.
            if (helper is not null && oldAccessor is not null)
            {
                // The key is written first and through its own property, so the managed accessor
                // stores it with SetValueUnique.
                newAccessor.UserId = oldAccessor.UserId;
                newAccessor.WorkspaceName = oldAccessor.WorkspaceName;
                // With skipDefaults set, a zero is not written. For example, TotalFonts 0 leaves
                // the stored TotalFonts untouched, while TotalFonts 5 overwrites it. Strings and
                // dates are always copied.
                if (!skipDefaults || oldAccessor.TotalFonts != default(int))
                {
                    newAccessor.TotalFonts = oldAccessor.TotalFonts;
                }
                if (!skipDefaults || oldAccessor.RemainingFonts != default(int))
                {
                    newAccessor.RemainingFonts = oldAccessor.RemainingFonts;
                }
                if (!skipDefaults || oldAccessor.FailedFonts != default(int))
                {
                    newAccessor.FailedFonts = oldAccessor.FailedFonts;
                }
                newAccessor.StartedAt = oldAccessor.StartedAt;
                newAccessor.CompletedAt = oldAccessor.CompletedAt;
            }

            // A listener attached before the swap was subscribed on the old accessor.
            // Resubscribing here makes it receive changes from the managed row.
            if (_propertyChanged != null)
            {
                SubscribeForNotifications();
            }
        }

        /// <summary>
        /// Event raised when a property changes
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged
        {
            // The accessor is subscribed only for the first handler. Later handlers are just added
            // to the private event.
            add
            {
                if (_propertyChanged is null)
                {
                    SubscribeForNotifications();
                }

                _propertyChanged += value;
            }

            // When the last handler is removed, the private event becomes null and the accessor
            // subscription is dropped, so no callback stays attached with no listeners.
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
        /// Backing event for PropertyChanged. Whether it is null is what decides subscribe and
        /// unsubscribe in the accessors above and in SetManagedAccessor.
        /// </summary>
        private event System.ComponentModel.PropertyChangedEventHandler? _propertyChanged;

        /// <summary>
        /// Passed to the accessor as its change callback. CallerMemberName supplies a name only
        /// when a caller omits propertyName.
        /// </summary>
        private void RaisePropertyChanged([global::System.Runtime.CompilerServices.CallerMemberNameAttribute] string propertyName = "")
            => _propertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Subscribes the <see cref="SyncProgressDto"/> for notifications, when the first delegate is added to <see cref="PropertyChanged"/>.
        /// </summary>
        private void SubscribeForNotifications()
            => Accessor.SubscribeForNotifications(RaisePropertyChanged);

        /// <summary>
        /// Unsubscribes the <see cref="SyncProgressDto"/> from receiving notifications. Invoked when the last delegate is removed from <see cref="PropertyChanged"/>.
        /// </summary>
        private void UnsubscribeFromNotifications()
            => Accessor.UnsubscribeFromNotifications();

        /// <summary>
        /// A RealmValue of type Null becomes a null reference. Any other type is read as an object
        /// of this class.
        /// </summary>
        public static explicit operator SyncProgressDto(RealmValue val) => val.Type == RealmValueType.Null ? (SyncProgressDto)null : val.AsRealmObject<SyncProgressDto>();
        /// <summary>
        /// Null maps to RealmValue.Null, so the explicit conversion above turns it back into null.
        /// </summary>
        public static implicit operator RealmValue(SyncProgressDto val) => val is null ? RealmValue.Null : RealmValue.Object(val);
        /// <summary>
        /// Lets a SyncProgressDto be passed directly as a query argument, by converting through
        /// RealmValue.
        /// </summary>
        public static implicit operator QueryArgument(SyncProgressDto val) => (RealmValue)val;

        /// <summary>
        /// Type info is supplied by the accessor for the reflectable-type contract.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public global::System.Reflection.TypeInfo GetTypeInfo()
            => Accessor.GetTypeInfo(this);

        /// <summary>
        /// The checks run from cheapest to most specific. Null is never equal, and the same
        /// reference is always equal.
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

            // An InvalidObject counts as equal only when this object is no longer valid, for
            // example after its row was deleted.
            if (obj is Realms.InvalidObject)
            {
                return !IsValid;
            }

            // Any object that is not a Realm object is unequal. Otherwise equality is delegated to
            // the two accessors.
            if (obj is not IRealmObjectBase realmObj)
            {
                return false;
            }

            return Accessor.Equals(realmObj.Accessor);
        }

        /// <summary>
        /// An unmanaged object hashes by reference, while a managed one uses its accessor's hash,
        /// so the value can differ before and after the object is added to a realm.
        /// </summary>
        public override int GetHashCode()
        {
            if (!IsManaged)
            {
                return base.GetHashCode();
            }

            return Accessor.GetHashCode();
        }

        /// <summary>
        /// Text comes from the current accessor, so it can change when the object becomes managed.
        /// </summary>
        public override string ToString()
            => Accessor.ToString();

        /// <summary>
        /// Helper named in the Woven attribute. It creates managed accessors and fresh instances,
        /// and it reads the primary key.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class SyncProgressDtoObjectHelper : Realms.Weaving.IRealmObjectHelper
        {
            /// <summary>
            /// Always throws. Copying values into a realm happens through SetManagedAccessor
            /// instead.
            /// </summary>
            public void CopyToRealm(Realms.IRealmObjectBase instance, bool update, bool skipDefaults)
            {
                throw new InvalidOperationException("This method should not be called for source generated classes.");
            }

            /// <summary>
            /// Each call returns a new managed accessor. SetManagedAccessor later receives one as
            /// managedAccessor.
            /// </summary>
            public Realms.ManagedAccessor CreateAccessor() => new SyncProgressDtoManagedAccessor();
            public Realms.IRealmObjectBase CreateInstance() => new SyncProgressDto();
            /// <summary>
            /// Reads UserId through whichever accessor the instance has, and always reports
            /// success, even if the key is empty.
            /// </summary>
            public bool TryGetPrimaryKeyValue(Realms.IRealmObjectBase instance, out Realms.RealmValue value)
            {
                value = (RealmValue)((ISyncProgressDtoAccessor)instance.Accessor).UserId;
                return true;
            }
        }

        /// <summary>
        /// Reads and writes the stored row through name-based GetValue and SetValue. Each string
        /// must match the schema property names in the static constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class SyncProgressDtoManagedAccessor : Realms.ManagedAccessor, ISyncProgressDtoAccessor
        {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must match the property name")]
            public string UserId
            {
                get => (string)GetValue("UserId");
                // The primary key goes through SetValueUnique. Plain SetValue is used for every
                // other property.
                set => SetValueUnique("UserId", value);
            }
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must match the property name")]
            public string WorkspaceName
            {
                get => (string)GetValue("WorkspaceName");
                set => SetValue("WorkspaceName", value);
            }
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must match the property name")]
            public int TotalFonts
            {
                get => (int)GetValue("TotalFonts");
                set => SetValue("TotalFonts", value);
            }
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must match the property name")]
            public int RemainingFonts
            {
                get => (int)GetValue("RemainingFonts");
                set => SetValue("RemainingFonts", value);
            }
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must match the property name")]
            public int FailedFonts
            {
                get => (int)GetValue("FailedFonts");
                set => SetValue("FailedFonts", value);
            }
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must match the property name")]
            public DateTimeOffset StartedAt
            {
                get => (DateTimeOffset)GetValue("StartedAt");
                set => SetValue("StartedAt", value);
            }
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must match the property name")]
            public DateTimeOffset? CompletedAt
            {
                // The cast to a nullable type lets a stored null come back as null.
                get => (DateTimeOffset?)GetValue("CompletedAt");
                set => SetValue("CompletedAt", value);
            }
        }

        /// <summary>
        /// Holds values in plain fields before the object is managed, and raises a change
        /// notification on every set, even when the value is unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class SyncProgressDtoUnmanagedAccessor : Realms.UnmanagedAccessor, ISyncProgressDtoAccessor
        {
            /// <summary>
            /// Returns the shared static schema, because an unmanaged object has no realm to ask.
            /// </summary>
            public override Realms.Schema.ObjectSchema ObjectSchema => SyncProgressDto.RealmSchema;

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must match the property name")]
            public string UserId
            {
                get => _userId;
                set
                {
                    _userId = value;
                    // The notification passes the stored property name, matching the names used by
                    // GetValue and SetValue.
                    RaisePropertyChanged("UserId");
                }
            }
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must match the property name")]
            public string WorkspaceName
            {
                get => _workspaceName;
                set
                {
                    _workspaceName = value;
                    RaisePropertyChanged("WorkspaceName");
                }
            }
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must match the property name")]
            public int TotalFonts
            {
                get => _totalFonts;
                set
                {
                    _totalFonts = value;
                    RaisePropertyChanged("TotalFonts");
                }
            }
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must match the property name")]
            public int RemainingFonts
            {
                get => _remainingFonts;
                set
                {
                    _remainingFonts = value;
                    RaisePropertyChanged("RemainingFonts");
                }
            }
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must match the property name")]
            public int FailedFonts
            {
                get => _failedFonts;
                set
                {
                    _failedFonts = value;
                    RaisePropertyChanged("FailedFonts");
                }
            }
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must match the property name")]
            public DateTimeOffset StartedAt
            {
                get => _startedAt;
                set
                {
                    _startedAt = value;
                    RaisePropertyChanged("StartedAt");
                }
            }
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must match the property name")]
            public DateTimeOffset? CompletedAt
            {
                get => _completedAt;
                set
                {
                    _completedAt = value;
                    RaisePropertyChanged("CompletedAt");
                }
            }

            /// <summary>
            /// Strings start empty rather than null, ints at zero, StartedAt at
            /// default(DateTimeOffset) and CompletedAt at null. SetManagedAccessor copies these
            /// values when nothing else was assigned.
            /// </summary>
            private string _userId = string.Empty;
            private string _workspaceName = string.Empty;
            private int _totalFonts;
            private int _remainingFonts;
            private int _failedFonts;
            private DateTimeOffset _startedAt;
            private DateTimeOffset? _completedAt;

            public SyncProgressDtoUnmanagedAccessor(global::System.Type objectType)
                : base(objectType)
            {
            }

            /// <summary>
            /// Looks fields up by name and converts them implicitly to RealmValue. An unknown name
            /// throws MissingMemberException rather than returning a null value.
            /// </summary>
            public override RealmValue GetValue(string propertyName)
                => propertyName switch
                {
                    "UserId" => _userId,
                    "WorkspaceName" => _workspaceName,
                    "TotalFonts" => _totalFonts,
                    "RemainingFonts" => _remainingFonts,
                    "FailedFonts" => _failedFonts,
                    "StartedAt" => _startedAt,
                    "CompletedAt" => _completedAt,
                    _ => throw new MissingMemberException("The object does not have a gettable Realm property with name " + propertyName),
                };
            /// <summary>
            /// Dispatches by name to the typed properties, so each write also raises its change
            /// notification.
            /// </summary>
            public override void SetValue(string propertyName, RealmValue val)
            {
                switch (propertyName)
                {
                    // The key cannot be set here. Callers must use SetValueUnique or the UserId
                    // property instead.
                    case "UserId":
                        throw new InvalidOperationException("Cannot set the value of a primary key property with SetValue. You need to use SetValueUnique");
                    case "WorkspaceName":
                        WorkspaceName = (string)val;
                        return;
                    case "TotalFonts":
                        TotalFonts = (int)val;
                        return;
                    case "RemainingFonts":
                        RemainingFonts = (int)val;
                        return;
                    case "FailedFonts":
                        FailedFonts = (int)val;
                        return;
                    case "StartedAt":
                        StartedAt = (DateTimeOffset)val;
                        return;
                    case "CompletedAt":
                        CompletedAt = (DateTimeOffset?)val;
                        return;
                    default:
                        throw new MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
                }
            }
            /// <summary>
            /// Mirror image of SetValue: only the primary-key name is accepted, and any other name
            /// throws.
            /// </summary>
            public override void SetValueUnique(string propertyName, RealmValue val)
            {
                if (propertyName != "UserId")
                {
                    throw new InvalidOperationException($"Cannot set the value of non primary key property ({propertyName}) with SetValueUnique");
                }

                UserId = (string)val;
            }

            /// <summary>
            /// The type has no list, set or dictionary properties, so all three collection getters
            /// throw for every name.
            /// </summary>
            public override global::System.Collections.Generic.IList<T> GetListValue<T>(string propertyName)
                => throw new MissingMemberException("The object does not have a Realm list property with name " + propertyName);

            public override global::System.Collections.Generic.ISet<T> GetSetValue<T>(string propertyName)
                => throw new MissingMemberException("The object does not have a Realm set property with name " + propertyName);

            public override global::System.Collections.Generic.IDictionary<string, TValue> GetDictionaryValue<TValue>(string propertyName)
                => throw new MissingMemberException("The object does not have a Realm dictionary property with name " + propertyName);
        }

        /// <summary>
        /// BSON serializer registered by the static constructor. It writes and reads the same seven
        /// fields under the schema name.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class SyncProgressDtoSerializer : Realms.Serialization.RealmObjectSerializerBase<SyncProgressDto>
        {
            public override string SchemaName => "SyncProgress";

            /// <summary>
            /// Writes one document with the seven fields in a fixed order, reading each one through
            /// the object's current accessor.
            /// </summary>
            protected override void SerializeValue(MongoDB.Bson.Serialization.BsonSerializationContext context, MongoDB.Bson.Serialization.BsonSerializationArgs args, SyncProgressDto value)
            {
                context.Writer.WriteStartDocument();
                WriteValue<string>(context, args, "UserId", value.UserId);
                WriteValue<string>(context, args, "WorkspaceName", value.WorkspaceName);
                WriteValue<int>(context, args, "TotalFonts", value.TotalFonts);
                WriteValue<int>(context, args, "RemainingFonts", value.RemainingFonts);
                WriteValue<int>(context, args, "FailedFonts", value.FailedFonts);
                WriteValue<DateTimeOffset>(context, args, "StartedAt", value.StartedAt);
                WriteValue<DateTimeOffset?>(context, args, "CompletedAt", value.CompletedAt);
                context.Writer.WriteEndDocument();
            }
            protected override SyncProgressDto CreateInstance() => new SyncProgressDto();
            /// <summary>
            /// Fills an instance from CreateInstance field by field, matched on the exact field
            /// name. Any unrecognised field is skipped, so extra fields in the input do not fail
            /// the read.
            /// </summary>
            protected override void ReadValue(SyncProgressDto instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
                switch (name)
                {
                    case "UserId":
                        // Assigning through the property sends the key to the unmanaged accessor's
                        // UserId setter, which raises UserId.
                        instance.UserId = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        return;
                    case "WorkspaceName":
                        instance.WorkspaceName = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        return;
                    case "TotalFonts":
                        instance.TotalFonts = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<int>().Deserialize(context);
                        return;
                    case "RemainingFonts":
                        instance.RemainingFonts = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<int>().Deserialize(context);
                        return;
                    case "FailedFonts":
                        instance.FailedFonts = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<int>().Deserialize(context);
                        return;
                    case "StartedAt":
                        instance.StartedAt = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<DateTimeOffset>().Deserialize(context);
                        return;
                    case "CompletedAt":
                        instance.CompletedAt = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<DateTimeOffset?>().Deserialize(context);
                        return;
                    default:
                        context.Reader.SkipValue();
                        return;
                }
            }

            /// <summary>
            /// The type has no array fields, so array elements are not read into the instance.
            /// </summary>
            protected override void ReadArrayElement(SyncProgressDto instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
            }

            /// <summary>
            /// There are no embedded-document fields, so nested document fields are not read into
            /// the instance.
            /// </summary>
            protected override void ReadDocumentField(SyncProgressDto instance, string name, string fieldName, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
            }
        }
    }
}
