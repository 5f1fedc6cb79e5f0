/*
 * Stores an audit request in a Realm database and converts it to and from the domain AuditRequest
 * record, keeping the Status and ErrCode enums as text. Each public property reads and writes
 * through one accessor object. A new instance starts with an in-memory accessor, and
 * SetManagedAccessor later swaps in a database-backed one, copying the current values across. The
 * static constructor builds the "AuditRequests" schema once and registers a BSON serializer, and
 * the nested helper, accessors and serializer all work from that same set of nine properties.
 * Property change events are forwarded from whichever accessor is current, and the subscription is
 * renewed when the accessor is swapped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Realms;
using Realms.Schema;
using Realms.Serialization;
using Realms.Weaving;
using MongoDB.Bson.Serialization;
using System.Reflection;

namespace Quanero.Database.Contracts.Dto.Unified;

/// <summary>
/// The helper named in Woven supplies the managed accessor, the blank instances and the primary key
/// reads that Realm needs for this type; every property below only forwards to Accessor, so the
/// stored values live there, not in this class.
/// </summary>
[MapTo("AuditRequests")]
[Generated, Woven(typeof(AuditRequestDtoObjectHelper))]
[Preserve(AllMembers = true)]
public class AuditRequestDto : IRealmObject
{
    /// <summary>
    /// Set once by the static constructor and returned as ObjectSchema by the in-memory accessor,
    /// so an object that has never been added to a Realm still reports its schema.
    /// </summary>
    [System.Reflection.Obfuscation]
    public static ObjectSchema RealmSchema;
    
    /// <summary>
    /// Primary key: the database-backed accessor writes it with SetValueUnique, and the in-memory
    /// one starts it as an empty string.
    /// </summary>
    [PrimaryKey, PropertyChanged.DoNotNotify]
    public string Id
        {
            get => Accessor.Id;
            set => Accessor.Id = value;

        }

    [PropertyChanged.DoNotNotify]
    public string EventPayload
        {
            get => Accessor.EventPayload;
            set => Accessor.EventPayload = value;

        }

    [PropertyChanged.DoNotNotify]
    public string Status
        {
            get => Accessor.Status;
            set => Accessor.Status = value;

        }

    /// <summary>
    /// Holds the AuditRequestErrorCode as text; the schema marks it nullable, and the in-memory
    /// default is null rather than empty.
    /// </summary>
    [PropertyChanged.DoNotNotify]
    public string ErrCode
        {
            get => Accessor.ErrCode;
            set => Accessor.ErrCode = value;

        }

    [PropertyChanged.DoNotNotify]
    public string ErrMessage
        {
            get => Accessor.ErrMessage;
            set => Accessor.ErrMessage = value;

        }

    /// <summary>
    /// When the object is added with skipDefaults, a value of 0 is not copied to the database
    /// accessor.
    /// </summary>
    [PropertyChanged.DoNotNotify]
    public int RetryCount
        {
            get => Accessor.RetryCount;
            set => Accessor.RetryCount = value;

        }

    [PropertyChanged.DoNotNotify]
    public DateTimeOffset CreatedAt
        {
            get => Accessor.CreatedAt;
            set => Accessor.CreatedAt = value;

        }

    [PropertyChanged.DoNotNotify]
    public DateTimeOffset? LastAttemptAt
        {
            get => Accessor.LastAttemptAt;
            set => Accessor.LastAttemptAt = value;

        }

    [PropertyChanged.DoNotNotify]
    public string CorrelationId
        {
            get => Accessor.CorrelationId;
            set => Accessor.CorrelationId = value;

        }

    /// <summary>
    /// Needed by the object helper and the BSON serializer, which both create blank instances and
    /// then fill them in one property at a time.
    /// </summary>
    public AuditRequestDto()
    {
    }

    /// <summary>
    /// Each assignment here goes through the in-memory accessor, because a new object has no
    /// database accessor yet, so the copy happens entirely in memory.
    /// </summary>
    public AuditRequestDto(AuditRequest data)
        {
            Id = data.Id;

            EventPayload = data.EventPayload;

            Status = data.Status.ToString();

            ErrCode = data.ErrCode.ToString();

            ErrMessage = data.ErrMessage;

            RetryCount = data.RetryCount;

            CreatedAt = data.CreatedAt;

            LastAttemptAt = data.LastAttemptAt;

            CorrelationId = data.CorrelationId;
            
        }

        public static AuditRequestDto FromDomain(AuditRequest data)
        {
            return new AuditRequestDto(data);
        }

        /// <summary>
        /// Builds a fresh AuditRequest from the current accessor values, so the result does not
        /// follow later changes to this object.
        /// </summary>
        public AuditRequest ToDomain()
        {
            // If Status or ErrCode is null or not a valid name or number, TryParse fails and the
            // enum value 0 is passed instead of throwing. A LastAttemptAt with a value becomes a
            // UTC DateTime, and an empty one stays null.
            return new AuditRequest(
                Id, EventPayload, Enum.TryParse(Status, true, out RequestStatus _status1) ? _status1 : 0, Enum.TryParse(ErrCode, true, out AuditRequestErrorCode _errCode2) ? _errCode2 : 0, ErrMessage, RetryCount, CreatedAt.UtcDateTime, LastAttemptAt.HasValue ? LastAttemptAt.GetValueOrDefault().UtcDateTime : null, CorrelationId);
        }


/// <summary>
/// Runs once before the type is first used, so RealmSchema and the serializer registration exist
/// before any instance or accessor needs them.
/// </summary>
[Preserve]
static AuditRequestDto()
        {
            // Each property's name and managedName match the C# property, and the nullability
            // flags here must match the accessors: only ErrCode, ErrMessage and LastAttemptAt
            // accept null.
            var schemaBuilder = new ObjectSchema.Builder("AuditRequests", ObjectSchema.ObjectType.RealmObject);

            schemaBuilder.Add(Property.Primitive("Id", RealmValueType.String, isPrimaryKey: true, indexType: IndexType.None, isNullable: false, managedName: "Id"));

            schemaBuilder.Add(Property.Primitive("EventPayload", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "EventPayload"));

            schemaBuilder.Add(Property.Primitive("Status", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "Status"));

            schemaBuilder.Add(Property.Primitive("ErrCode", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: true, managedName: "ErrCode"));

            schemaBuilder.Add(Property.Primitive("ErrMessage", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: true, managedName: "ErrMessage"));

            schemaBuilder.Add(Property.Primitive("RetryCount", RealmValueType.Int, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "RetryCount"));

            schemaBuilder.Add(Property.Primitive("CreatedAt", RealmValueType.Date, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "CreatedAt"));

            schemaBuilder.Add(Property.Primitive("LastAttemptAt", RealmValueType.Date, isPrimaryKey: false, indexType: IndexType.None, isNullable: true, managedName: "LastAttemptAt"));

            schemaBuilder.Add(Property.Primitive("CorrelationId", RealmValueType.String, isPrimaryKey: false, indexType: IndexType.None, isNullable: false, managedName: "CorrelationId"));
            // Assigned before the serializer is registered, so the schema is in place by the time
            // anything can use the serializer.
            RealmSchema = schemaBuilder.Build();

            RealmObjectSerializer.Register(new AuditRequestDtoSerializer());
        }

        /// <summary>
        /// Realm uses this explicit form; it resolves through the same lazy property as the rest of
        /// the class.
        /// </summary>
        IRealmAccessor IRealmObjectBase.Accessor => Accessor;

        /// <summary>
        /// Created lazily on first use, so each object reads and writes an in-memory accessor until
        /// SetManagedAccessor replaces it.
        /// </summary>
        private IAuditRequestDtoAccessor Accessor => _accessor ?? (_accessor = new AuditRequestDtoUnmanagedAccessor(typeof(AuditRequestDto)));
        private IAuditRequestDtoAccessor _accessor;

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
        /// Installs the database-backed accessor and moves the values held in memory into it.
        /// Example: with skipDefaults true, RetryCount 0 and ErrMessage null, those two are left
        /// untouched in the database, while Id, Status, CreatedAt and the other required fields are
        /// copied every time.
        /// </summary>
        void ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, IRealmObjectHelper helper, bool update, bool skipDefaults)
        {
            var newAccessor = (IAuditRequestDtoAccessor)managedAccessor;
            var oldAccessor = _accessor;
            _accessor = newAccessor;

            // No values are copied when no helper is passed or when no accessor existed yet,
            // because there is nothing held in memory to move.
            if (helper != null && oldAccessor != null)
            {
                newAccessor.Id = oldAccessor.Id;
                newAccessor.EventPayload = oldAccessor.EventPayload;
                newAccessor.Status = oldAccessor.Status;
                // skipDefaults copies only values that differ from the default, so existing
                // database values are not overwritten with null or 0.
                if (!skipDefaults || oldAccessor.ErrCode != null)
                {
                    newAccessor.ErrCode = oldAccessor.ErrCode;
                }
                if (!skipDefaults || oldAccessor.ErrMessage != null)
                {
                    newAccessor.ErrMessage = oldAccessor.ErrMessage;
                }
                if (!skipDefaults || oldAccessor.RetryCount != default)
                {
                    newAccessor.RetryCount = oldAccessor.RetryCount;
                }
                newAccessor.CreatedAt = oldAccessor.CreatedAt;
                newAccessor.LastAttemptAt = oldAccessor.LastAttemptAt;
                newAccessor.CorrelationId = oldAccessor.CorrelationId;
            }
            
            // Existing handlers were subscribed through the old accessor, so they are subscribed
            // again through the new one to keep receiving changes.
            if (_propertyChanged != null)
            {
                SubscribeForNotifications();
            }
        }

        /// <summary>
        /// Backing delegate for PropertyChanged; whether it is null decides when the accessor
        /// subscription starts and stops.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        /// <remarks>
        /// This event is rarely used directly - it is required by the <see cref="INotifyPropertyChanged"/> interface,
        /// which Realm model classes implement to support two-way data binding.
        ///
        /// This event automatically subscribes to change notifications when the first handler is added
        /// (likely via data-binding), and it unsubscribes when the last handler is removed.
        /// </remarks>
        /// <seealso href="https://docs.microsoft.com/dotnet/framework/winforms/advanced/data-binding-and-windows-forms">Data Binding and Windows Forms</seealso>
        /// <seealso href="https://docs.microsoft.com/dotnet/api/system.componentmodel.inotifypropertychanged.propertychanged">INotifyProperty.PropertyChanged Event</seealso>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // The check runs before the handler is added, because adding it first would make the
            // delegate non-null and skip the subscription.
            add
            {
                if (_propertyChanged == null)
                {
                    SubscribeForNotifications();
                }

                _propertyChanged += value;
            }
            // The check runs after the handler is removed, so unsubscribing happens only once the
            // last handler is gone.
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
        /// Without an argument, CallerMemberName fills in the calling member's name; the accessor
        /// passes the changed property's name through this callback.
        /// </summary>
        private void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Hands RaisePropertyChanged to the current accessor as its callback, so changes it
        /// detects reach this object's handlers.
        /// </summary>
        private void SubscribeForNotifications()
        {
            Accessor.SubscribeForNotifications(RaisePropertyChanged);
        }

        private void UnsubscribeFromNotifications()
        {
            Accessor.UnsubscribeFromNotifications();
        }

        /// <summary>
        /// Explicitly converts a <see cref="RealmValue"/> to a <see cref="AuditRequestDto"/>.
        /// </summary>
        /// <param name="val">The <see cref="RealmValue"/> which to convert.</param>
        public static explicit operator AuditRequestDto(RealmValue val) => val.Type == RealmValueType.Null ? null : val.AsRealmObject<AuditRequestDto>();

        /// <summary>
        /// Implicitly converts a <see cref="AuditRequestDto"/> to a <see cref="RealmValue"/>.
        /// </summary>
        /// <param name="val">The <see cref="AuditRequestDto"/> which to convert.</param>
        public static implicit operator RealmValue(AuditRequestDto val) => val == null ? RealmValue.Null : RealmValue.Object(val);

        /// <summary>
        /// Implicitly converts a <see cref="AuditRequestDto"/> to a <see cref="QueryArgument"/> that can be used in a <see cref="Realms.Realm.All"/> filter or a <see cref="IQueryable{AuditRequestDto}"/> filter.
        /// </summary>
        /// <param name="val">The <see cref="AuditRequestDto"/> which to convert.</param>
        public static implicit operator QueryArgument(AuditRequestDto val) => (RealmValue)val;

        /// <summary>
        /// Delegates to the accessor, passing this instance along.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TypeInfo GetTypeInfo() => Accessor.GetTypeInfo(this);

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="AuditRequestDto"/>.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> with which to compare the current <see cref="AuditRequestDto"/>.</param>
        /// <returns><c>true</c> if the specified <see cref="object"/> is equal to the current <see cref="AuditRequestDto"/>; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            // The order matters: null and same-reference checks come first, then the InvalidObject
            // case, and only then accessor comparison.
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // An InvalidObject counts as equal exactly when this object is no longer valid.
            if (obj is InvalidObject)
            {
                return !IsValid;
            }

            // Two different instances are equal when their accessors compare equal; anything that
            // is not a Realm object is never equal.
            return obj is IRealmObjectBase irob && Accessor.Equals(irob.Accessor);
        }

        /// <summary>
        /// Serves as the default hash function.
        /// </summary>
        /// <returns>A hash code for the current <see cref="AuditRequestDto"/>.</returns>
        public override int GetHashCode() => IsManaged ? Accessor.GetHashCode() : base.GetHashCode();

        /// <summary>
        /// Returns the fully qualified type name of this instance.
        /// </summary>
        /// <returns>A <see cref="string"/> containing a fully qualified type name.</returns>
        public override string ToString() => Accessor.ToString();
        /// <summary>
        /// Realm calls these members for the AuditRequestDto type as a whole, not for a particular
        /// instance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Preserve(AllMembers = true)]
        private class AuditRequestDtoObjectHelper : IRealmObjectHelper
        {
            public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults)
            {
                // Not supported for this type; values move to the database through
                // SetManagedAccessor instead.
                throw new InvalidOperationException("This method should not be called for source generated classes.");
            }

            public ManagedAccessor CreateAccessor() => new AuditRequestDtoManagedAccessor();

            public IRealmObjectBase CreateInstance() => new AuditRequestDto();

            /// <summary>
            /// Reads Id through the current accessor and reports success in every case, because Id
            /// is always present as the primary key.
            /// </summary>
            public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
            {
                value = ((IAuditRequestDtoAccessor)instance.Accessor).Id;
                return true;
            }
        }

        /// <summary>
        /// Database-backed accessor: each property reads and writes the stored field by its schema
        /// name through the ManagedAccessor base.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Preserve(AllMembers = true)]
        private class AuditRequestDtoManagedAccessor : ManagedAccessor, IAuditRequestDtoAccessor
        {
            /// <summary>
            /// The primary key setter must use SetValueUnique; SetValue is used only for the other
            /// properties.
            /// </summary>
            public string Id
            {
                get => (string)GetValue("Id");
                set => SetValueUnique("Id", value);
            }

            public string EventPayload
            {
                get => (string)GetValue("EventPayload");
                set => SetValue("EventPayload", value);
            }

            public string Status
            {
                get => (string)GetValue("Status");
                set => SetValue("Status", value);
            }

            public string ErrCode
            {
                get => (string)GetValue("ErrCode");
                set => SetValue("ErrCode", value);
            }

            public string ErrMessage
            {
                get => (string)GetValue("ErrMessage");
                set => SetValue("ErrMessage", value);
            }

            public int RetryCount
            {
                // Casts the stored RealmValue back to the property's CLR type; the Date fields
                // below convert to DateTimeOffset and DateTimeOffset? in the same way.
                get => (int)GetValue("RetryCount");
                set => SetValue("RetryCount", value);
            }

            public DateTimeOffset CreatedAt
            {
                get => (DateTimeOffset)GetValue("CreatedAt");
                set => SetValue("CreatedAt", value);
            }

            public DateTimeOffset? LastAttemptAt
            {
                get => (DateTimeOffset?)GetValue("LastAttemptAt");
                set => SetValue("LastAttemptAt", value);
            }

            public string CorrelationId
            {
                get => (string)GetValue("CorrelationId");
                set => SetValue("CorrelationId", value);
            }
        }

        /// <summary>
        /// In-memory accessor used before the object is added to a Realm; it holds each value in a
        /// private field and reports every change.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Preserve(AllMembers = true)]
        private class AuditRequestDtoUnmanagedAccessor : UnmanagedAccessor, IAuditRequestDtoAccessor
        {
            /// <summary>
            /// Returns the shared static schema built by the static constructor.
            /// </summary>
            public override ObjectSchema ObjectSchema => RealmSchema;

            /// <summary>
            /// Required string fields start as empty strings, while nullable ones start as null and
            /// numeric or date fields start at their type defaults.
            /// </summary>
            private string _id = string.Empty;
            public string Id
            {
                get => _id;
                set
                {
                    // Every setter stores the value and then reports the change through the base
                    // accessor, whether or not the value actually changed.
                    _id = value;
                    RaisePropertyChanged();
                }
            }

            private string _eventPayload = string.Empty;
            public string EventPayload
            {
                get => _eventPayload;
                set
                {
                    _eventPayload = value;
                    RaisePropertyChanged();
                }
            }

            private string _status = string.Empty;
            public string Status
            {
                get => _status;
                set
                {
                    _status = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// No initializer, so it starts as null, in line with the nullable ErrCode column.
            /// </summary>
            private string _errCode;
            public string ErrCode
            {
                get => _errCode;
                set
                {
                    _errCode = value;
                    RaisePropertyChanged();
                }
            }

            private string _errMessage;
            public string ErrMessage
            {
                get => _errMessage;
                set
                {
                    _errMessage = value;
                    RaisePropertyChanged();
                }
            }

            private int _retryCount;
            public int RetryCount
            {
                get => _retryCount;
                set
                {
                    _retryCount = value;
                    RaisePropertyChanged();
                }
            }

            private DateTimeOffset _createdAt;
            public DateTimeOffset CreatedAt
            {
                get => _createdAt;
                set
                {
                    _createdAt = value;
                    RaisePropertyChanged();
                }
            }

            private DateTimeOffset? _lastAttemptAt;
            public DateTimeOffset? LastAttemptAt
            {
                get => _lastAttemptAt;
                set
                {
                    _lastAttemptAt = value;
                    RaisePropertyChanged();
                }
            }

            private string _correlationId = string.Empty;
            public string CorrelationId
            {
                get => _correlationId;
                set
                {
                    _correlationId = value;
                    RaisePropertyChanged();
                }
            }

            public AuditRequestDtoUnmanagedAccessor(Type objectType) : base(objectType)
            {
            }

            /// <summary>
            /// Looks up a field by its schema name, relying on the implicit conversions to
            /// RealmValue; any other name throws MissingMemberException.
            /// </summary>
            public override RealmValue GetValue(string propertyName)
            {
                return propertyName switch
                {
                    "Id" => _id,
                    "EventPayload" => _eventPayload,
                    "Status" => _status,
                    "ErrCode" => _errCode,
                    "ErrMessage" => _errMessage,
                    "RetryCount" => _retryCount,
                    "CreatedAt" => _createdAt,
                    "LastAttemptAt" => _lastAttemptAt,
                    "CorrelationId" => _correlationId,
                    _ => throw new MissingMemberException("The object does not have a gettable Realm property with name " + propertyName),
                };
            }

            /// <summary>
            /// Routes a write by name to the matching property so change notification still fires;
            /// Id is refused here and must go through SetValueUnique.
            /// </summary>
            public override void SetValue(string propertyName, RealmValue val)
            {
                switch (propertyName)
                {
                    case "Id":
                        throw new InvalidOperationException("Cannot set the value of a primary key property with SetValue. You need to use SetValueUnique");
                    case "EventPayload":
                        EventPayload = (string)val;
                        break;
                    case "Status":
                        Status = (string)val;
                        break;
                    case "ErrCode":
                        ErrCode = (string)val;
                        break;
                    case "ErrMessage":
                        ErrMessage = (string)val;
                        break;
                    case "RetryCount":
                        RetryCount = (int)val;
                        break;
                    case "CreatedAt":
                        CreatedAt = (DateTimeOffset)val;
                        break;
                    case "LastAttemptAt":
                        LastAttemptAt = (DateTimeOffset?)val;
                        break;
                    case "CorrelationId":
                        CorrelationId = (string)val;
                        break;
                    default:
                        throw new MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
                }
            }

            /// <summary>
            /// The counterpart of SetValue: it accepts only the primary key and rejects every other
            /// name.
            /// </summary>
            public override void SetValueUnique(string propertyName, RealmValue val)
            {
                if (propertyName != "Id")
                {
                    throw new InvalidOperationException("Cannot set the value of non primary key property (" + propertyName + ") with SetValueUnique");
                }
                Id = (string)val;
            }

            /// <summary>
            /// The schema has no list, set or dictionary properties, so these three lookups throw
            /// for any name.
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
        /// Writes and reads this object as a BSON document under the "AuditRequests" schema name.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Preserve(AllMembers = true)]
        private class AuditRequestDtoSerializer : RealmObjectSerializerBase<AuditRequestDto>
        {
            public override string SchemaName => "AuditRequests";

            /// <summary>
            /// Writes all nine fields in a fixed order, including nulls for ErrCode, ErrMessage or
            /// LastAttemptAt that have no value.
            /// </summary>
            protected override void SerializeValue(global::MongoDB.Bson.Serialization.BsonSerializationContext context, global::MongoDB.Bson.Serialization.BsonSerializationArgs args, AuditRequestDto value)
            {
                context.Writer.WriteStartDocument();
                WriteValue(context, args, "Id", value.Id);
                WriteValue(context, args, "EventPayload", value.EventPayload);
                WriteValue(context, args, "Status", value.Status);
                WriteValue(context, args, "ErrCode", value.ErrCode);
                WriteValue(context, args, "ErrMessage", value.ErrMessage);
                WriteValue(context, args, "RetryCount", value.RetryCount);
                WriteValue(context, args, "CreatedAt", value.CreatedAt);
                WriteValue(context, args, "LastAttemptAt", value.LastAttemptAt);
                WriteValue(context, args, "CorrelationId", value.CorrelationId);
                context.Writer.WriteEndDocument();
            }

            /// <summary>
            /// Reading starts from a blank object, so fields missing from the input keep the
            /// in-memory defaults.
            /// </summary>
            protected override AuditRequestDto CreateInstance() => new AuditRequestDto();

            /// <summary>
            /// Sets one property per field name through the public setters, using the BSON
            /// serializer registered for that type.
            /// </summary>
            protected override void ReadValue(AuditRequestDto instance, string name, global::MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
                switch (name)
                {
                    case "Id":
                        instance.Id = global::MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<string>(global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>(), context);
                        break;
                    case "EventPayload":
                        instance.EventPayload = global::MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<string>(global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>(), context);
                        break;
                    case "Status":
                        instance.Status = global::MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<string>(global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>(), context);
                        break;
                    case "ErrCode":
                        instance.ErrCode = global::MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<string>(global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>(), context);
                        break;
                    case "ErrMessage":
                        instance.ErrMessage = global::MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<string>(global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>(), context);
                        break;
                    case "RetryCount":
                        instance.RetryCount = global::MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<int>(global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<int>(), context);
                        break;
                    case "CreatedAt":
                        instance.CreatedAt = global::MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<global::System.DateTimeOffset>(global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<global::System.DateTimeOffset>(), context);
                        break;
                    case "LastAttemptAt":
                        instance.LastAttemptAt = global::MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<global::System.DateTimeOffset?>(global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<global::System.DateTimeOffset?>(), context);
                        break;
                    case "CorrelationId":
                        instance.CorrelationId = global::MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<string>(global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>(), context);
                        break;
                    // Unknown field names are skipped rather than rejected, so input with extra
                    // fields can still be read.
                    default:
                        context.Reader.SkipValue();
                        break;
                }
            }

            /// <summary>
            /// Left empty because the schema has no array properties.
            /// </summary>
            protected override void ReadArrayElement(AuditRequestDto instance, string name, global::MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
            }

            /// <summary>
            /// Left empty because the schema has no embedded document properties.
            /// </summary>
            protected override void ReadDocumentField(AuditRequestDto instance, string name, string fieldName, global::MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
            }
        }

        // This type is used to cast property accessors in the Set method of an AuditRequestDto.
        [EditorBrowsable(EditorBrowsableState.Never), Preserve(AllMembers = true)]
        internal interface IAuditRequestDtoAccessor : IRealmAccessor
        {
            /// <summary>
            /// Both the database-backed and the in-memory accessors implement these nine members,
            /// and the class properties cast to this interface to reach them.
            /// </summary>
            string Id { get; set; }

            string EventPayload { get; set; }

            string Status { get; set; }

            string ErrCode { get; set; }

            string ErrMessage { get; set; }

            int RetryCount { get; set; }

            DateTimeOffset CreatedAt { get; set; }

            DateTimeOffset? LastAttemptAt { get; set; }

            string CorrelationId { get; set; }
        }
    }
