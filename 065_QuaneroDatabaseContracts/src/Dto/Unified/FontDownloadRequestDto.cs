/*
 * Stores a font download request in a Realm database and converts it to and from the domain
 * FontDownloadRequest, keeping its enum-valued fields as strings. Each public property forwards to
 * an accessor. A new instance starts with an in-memory unmanaged accessor. When Realm takes
 * ownership, SetManagedAccessor swaps in a managed accessor that reads and writes the database
 * row, copying the pending values across. The static constructor builds the Realm schema and
 * registers a BSON serializer over the same fifteen fields, and change events follow whichever
 * accessor is current.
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
using Realms.Exceptions;
using Realms.Schema;
using Realms.Serialization;
using Realms.Weaving;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Dto.Unified;

/// <summary>
/// Persisted under the Realm name FontDownloadRequest. Woven points Realm at the nested helper that
/// creates instances and managed accessors, and Preserve keeps members from being trimmed away.
/// </summary>
[MapTo("FontDownloadRequest")]
[Generated]
[Woven(typeof(FontDownloadRequestDto.FontDownloadRequestDtoObjectHelper))]
[Preserve(AllMembers = true)]
public class FontDownloadRequestDto : IRealmObject, IRealmObjectBase, ISettableManagedAccessor, INotifyPropertyChanged, IReflectableType
{
    /// <summary>
    /// Primary key: the only key in the schema, and not nullable. DoNotNotify, here and on the
    /// other properties, leaves change events to the accessor subscription instead of setter
    /// weaving.
    /// </summary>
    [PrimaryKey]
    [DoNotNotify]
    public string Id
    {
        get => Accessor.Id;
        set => Accessor.Id = value;
    }

    [DoNotNotify]
    public string FontMd5
    {
        get => Accessor.FontMd5;
        set => Accessor.FontMd5 = value;
    }

    [DoNotNotify]
    public string FontDownloadFolder
    {
        get => Accessor.FontDownloadFolder;
        set => Accessor.FontDownloadFolder = value;
    }

    [DoNotNotify]
    public string FileName
    {
        get => Accessor.FileName;
        set => Accessor.FileName = value;
    }

    /// <summary>
    /// Stored as a Realm Int. An unmanaged object starts at 0, and when skipDefaults is set,
    /// SetManagedAccessor does not copy a 0.
    /// </summary>
    [DoNotNotify]
    public int Priority
    {
        get => Accessor.Priority;
        set => Accessor.Priority = value;
    }

    [DoNotNotify]
    public string Status
    {
        get => Accessor.Status;
        set => Accessor.Status = value;
    }

    [DoNotNotify]
    public DateTimeOffset CreatedAt
    {
        get => Accessor.CreatedAt;
        set => Accessor.CreatedAt = value;
    }

    /// <summary>
    /// Holds the name of a FontDownloadRequestErrorCode member, or null, since the column is
    /// nullable.
    /// </summary>
    [DoNotNotify]
    public string ErrCode
    {
        get => Accessor.ErrCode;
        set => Accessor.ErrCode = value;
    }

    [DoNotNotify]
    public string ErrMessage
    {
        get => Accessor.ErrMessage;
        set => Accessor.ErrMessage = value;
    }

    [DoNotNotify]
    public string RequestId
    {
        get => Accessor.RequestId;
        set => Accessor.RequestId = value;
    }

    [DoNotNotify]
    public string DownloadUrlRequestBatchId
    {
        get => Accessor.DownloadUrlRequestBatchId;
        set => Accessor.DownloadUrlRequestBatchId = value;
    }

    [DoNotNotify]
    public string FontActivationType
    {
        get => Accessor.FontActivationType;
        set => Accessor.FontActivationType = value;
    }

    [DoNotNotify]
    public DateTimeOffset? StartedAt
    {
        get => Accessor.StartedAt;
        set => Accessor.StartedAt = value;
    }

    [DoNotNotify]
    public DateTimeOffset? CompletedAt
    {
        get => Accessor.CompletedAt;
        set => Accessor.CompletedAt = value;
    }

    /// <summary>
    /// Holds the name of a DownloadLane member. Unmanaged objects start with "Bulk".
    /// </summary>
    [DoNotNotify]
    public string Lane
    {
        get => Accessor.Lane;
        set => Accessor.Lane = value;
    }

    /// <summary>
    /// Used by the Realm helper and the serializer to create empty instances. Values then arrive
    /// through setters or a managed accessor.
    /// </summary>
    public FontDownloadRequestDto()
    {
    }

    /// <summary>
    /// Copies every domain field through the properties, so on a new object the values land in the
    /// unmanaged accessor.
    /// </summary>
    public FontDownloadRequestDto(FontDownloadRequest data)
    {
        Id = data.Id;
        FontMd5 = data.FontMd5;
        FontDownloadFolder = data.FontDownloadFolder;
        FileName = data.FileName;
        Priority = data.Priority;
        Status = data.Status.ToString();
        CreatedAt = data.CreatedAt;
        ErrCode = data.ErrCode.ToString();
        ErrMessage = data.ErrMessage;
        RequestId = data.RequestId;
        DownloadUrlRequestBatchId = data.DownloadUrlRequestBatchId;
        FontActivationType = data.FontActivationType.ToString();
        StartedAt = data.StartedAt;
        CompletedAt = data.CompletedAt;
        Lane = data.Lane.ToString();
    }

    /// <summary>
    /// Same as calling the copying constructor.
    /// </summary>
    public static FontDownloadRequestDto FromDomain(FontDownloadRequest data) => new(data);

    /// <summary>
    /// Rebuilds the domain object from the stored strings and dates. The three TryParse calls
    /// tolerate missing or unknown names, while Status must parse exactly.
    /// </summary>
    public FontDownloadRequest ToDomain()
    {
        // ignoreCase is true, so a stored name matches in any casing. A null, empty or unknown
        // string yields default(FontDownloadRequestErrorCode), the member with value 0.
        var errCode = Enum.TryParse<FontDownloadRequestErrorCode>(ErrCode, true, out var parsedErrCode) ? parsedErrCode : default;
        // Unlike ErrCode and Lane, an unreadable activation type maps to ActivationType.Permanent
        // rather than to the enum's zero value.
        var activationType = Enum.TryParse<ActivationType>(FontActivationType, true, out var parsedActivationType) ? parsedActivationType : ActivationType.Permanent;
        var lane = Enum.TryParse<DownloadLane>(Lane, true, out var parsedLane) ? parsedLane : default;

        // Argument order differs from the property order: activationType comes before RequestId.
        // Enum.Parse for Status has no ignoreCase and throws on a null, empty or unknown name, so
        // a DTO built with the parameterless constructor and never given a Status cannot be
        // converted.
        return new FontDownloadRequest(
            Id,
            FontMd5,
            FontDownloadFolder,
            FileName,
            Priority,
            Enum.Parse<RequestStatus>(Status),
            CreatedAt.UtcDateTime,
            errCode,
            ErrMessage,
            activationType,
            RequestId,
            DownloadUrlRequestBatchId,
            StartedAt?.UtcDateTime,
            CompletedAt?.UtcDateTime,
            lane);
    }

    /// <summary>
    /// Runs once before the type is first used. It describes each persisted property to Realm with
    /// name, value type, primary-key flag, index type, nullability and managed name, then registers
    /// the BSON serializer.
    /// </summary>
    [Preserve]
    static FontDownloadRequestDto()
    {
        // The schema name matches MapTo on the class and the serializer's SchemaName.
        var schemaBuilder = new ObjectSchema.Builder("FontDownloadRequest", ObjectSchema.ObjectType.RealmObject);
        // Id is the only property flagged as primary key, and it is not nullable.
        schemaBuilder.Add(Property.Primitive("Id", RealmValueType.String, true, IndexType.None, false, "Id"));
        schemaBuilder.Add(Property.Primitive("FontMd5", RealmValueType.String, false, IndexType.None, false, "FontMd5"));
        schemaBuilder.Add(Property.Primitive("FontDownloadFolder", RealmValueType.String, false, IndexType.None, false, "FontDownloadFolder"));
        // Nullable in the schema, as are ErrCode, ErrMessage, DownloadUrlRequestBatchId, StartedAt
        // and CompletedAt. Every other column must hold a value.
        schemaBuilder.Add(Property.Primitive("FileName", RealmValueType.String, false, IndexType.None, true, "FileName"));
        schemaBuilder.Add(Property.Primitive("Priority", RealmValueType.Int, false, IndexType.None, false, "Priority"));
        schemaBuilder.Add(Property.Primitive("Status", RealmValueType.String, false, IndexType.None, false, "Status"));
        schemaBuilder.Add(Property.Primitive("CreatedAt", RealmValueType.Date, false, IndexType.None, false, "CreatedAt"));
        schemaBuilder.Add(Property.Primitive("ErrCode", RealmValueType.String, false, IndexType.None, true, "ErrCode"));
        schemaBuilder.Add(Property.Primitive("ErrMessage", RealmValueType.String, false, IndexType.None, true, "ErrMessage"));
        schemaBuilder.Add(Property.Primitive("RequestId", RealmValueType.String, false, IndexType.None, false, "RequestId"));
        schemaBuilder.Add(Property.Primitive("DownloadUrlRequestBatchId", RealmValueType.String, false, IndexType.None, true, "DownloadUrlRequestBatchId"));
        schemaBuilder.Add(Property.Primitive("FontActivationType", RealmValueType.String, false, IndexType.None, false, "FontActivationType"));
        schemaBuilder.Add(Property.Primitive("StartedAt", RealmValueType.Date, false, IndexType.None, true, "StartedAt"));
        schemaBuilder.Add(Property.Primitive("CompletedAt", RealmValueType.Date, false, IndexType.None, true, "CompletedAt"));
        schemaBuilder.Add(Property.Primitive("Lane", RealmValueType.String, false, IndexType.None, false, "Lane"));
        // The unmanaged accessor returns this same schema from ObjectSchema, so both states
        // describe the same fifteen properties.
        RealmSchema = schemaBuilder.Build();

        RealmObjectSerializer.Register(new FontDownloadRequestDtoSerializer());
    }

    /// <summary>
    /// The backing schema for <see cref="FontDownloadRequestDto"/>.
    /// </summary>
    [Obfuscation]
    public static ObjectSchema RealmSchema;

    /// <summary>
    /// Null until first read through Accessor. SetManagedAccessor replaces it when Realm manages
    /// the object.
    /// </summary>
    private IFontDownloadRequestDtoAccessor _accessor;

    /// <summary>
    /// Exposes the same accessor to Realm through the IRealmObjectBase interface.
    /// </summary>
    Realms.IRealmAccessor IRealmObjectBase.Accessor => Accessor;

    /// <summary>
    /// Lazily creates the unmanaged accessor, so property reads and writes on a new object have a
    /// backing store without work in the constructors.
    /// </summary>
    private IFontDownloadRequestDtoAccessor Accessor => _accessor ??= new FontDownloadRequestDtoUnmanagedAccessor(typeof(FontDownloadRequestDto));

    /// <summary>
    /// Indicates whether this object is managed by Realm and is tied to a <see cref="Realms.Realm"/> instance.
    /// </summary>
    [IgnoreDataMember, XmlIgnore]
    public bool IsManaged => Accessor.IsManaged;

    /// <summary>
    /// Indicates whether this object is tied to a <see cref="Realms.Realm"/> instance and hasn't been deleted.
    /// </summary>
    [IgnoreDataMember, XmlIgnore]
    public bool IsValid => Accessor.IsValid;

    /// <summary>
    /// Indicates whether the object is frozen.
    /// </summary>
    [IgnoreDataMember, XmlIgnore]
    public bool IsFrozen => Accessor.IsFrozen;

    /// <summary>
    /// Returns the Realm this object belongs to, or null if the object is unmanaged.
    /// </summary>
    [IgnoreDataMember, XmlIgnore]
    public Realms.Realm Realm => Accessor.Realm;

    /// <summary>
    /// Returns the schema for this object.
    /// </summary>
    [IgnoreDataMember, XmlIgnore]
    public ObjectSchema ObjectSchema => Accessor.ObjectSchema;

    /// <summary>
    /// Returns a helper object that allows for strongly typed dynamic access to the object.
    /// </summary>
    [IgnoreDataMember, XmlIgnore]
    public DynamicObjectApi DynamicApi => Accessor.DynamicApi;

    /// <summary>
    /// Count of objects linking to this one, as reported by the accessor.
    /// </summary>
    [IgnoreDataMember, XmlIgnore]
    public int BacklinksCount => Accessor.BacklinksCount;

    /// <summary>
    /// Called by Realm when it takes over this object. It installs the managed accessor. If a
    /// helper is passed and an unmanaged accessor existed, it copies each pending value into the
    /// row. With skipDefaults, FileName, Priority, ErrCode, ErrMessage and
    /// DownloadUrlRequestBatchId are written only when they differ from null or 0; the other fields
    /// are always copied. Example: Priority 0 with skipDefaults true leaves the stored Priority
    /// untouched.
    /// </summary>
    void ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, IRealmObjectHelper helper, bool update, bool skipDefaults)
    {
        var accessor = (IFontDownloadRequestDtoAccessor)managedAccessor;
        var oldAccessor = _accessor;
        // _accessor is replaced before copying, so SubscribeForNotifications below attaches to the
        // managed accessor rather than the old one.
        _accessor = accessor;
        if (helper != null && oldAccessor != null)
        {
            // Goes through the managed Id setter, which uses SetValueUnique.
            accessor.Id = oldAccessor.Id;
            accessor.FontMd5 = oldAccessor.FontMd5;
            accessor.FontDownloadFolder = oldAccessor.FontDownloadFolder;
            if (!skipDefaults || oldAccessor.FileName != default)
            {
                accessor.FileName = oldAccessor.FileName;
            }

            if (!skipDefaults || oldAccessor.Priority != default)
            {
                accessor.Priority = oldAccessor.Priority;
            }

            accessor.Status = oldAccessor.Status;
            accessor.CreatedAt = oldAccessor.CreatedAt;
            if (!skipDefaults || oldAccessor.ErrCode != default)
            {
                accessor.ErrCode = oldAccessor.ErrCode;
            }

            if (!skipDefaults || oldAccessor.ErrMessage != default)
            {
                accessor.ErrMessage = oldAccessor.ErrMessage;
            }

            accessor.RequestId = oldAccessor.RequestId;
            if (!skipDefaults || oldAccessor.DownloadUrlRequestBatchId != default)
            {
                accessor.DownloadUrlRequestBatchId = oldAccessor.DownloadUrlRequestBatchId;
            }

            accessor.FontActivationType = oldAccessor.FontActivationType;
            accessor.StartedAt = oldAccessor.StartedAt;
            accessor.CompletedAt = oldAccessor.CompletedAt;
            accessor.Lane = oldAccessor.Lane;
        }

        // Handlers added while the object was unmanaged were subscribed on the old accessor.
        // Subscribing again moves them to the managed one, so database changes raise
        // PropertyChanged.
        if (_propertyChanged != null)
        {
            SubscribeForNotifications();
        }
    }

    /// <summary>
    /// Backing delegate for PropertyChanged. Null means no handlers, which drives the subscribe and
    /// unsubscribe decisions below.
    /// </summary>
    private event PropertyChangedEventHandler _propertyChanged;

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
        // Subscribes to the accessor only for the first handler, so later handlers share one
        // subscription.
        add
        {
            if (_propertyChanged == null)
            {
                SubscribeForNotifications();
            }

            _propertyChanged += value;
        }

        // Drops the accessor subscription once the last handler has been removed.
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
    /// Callback handed to the accessor; it passes the changed property name to every handler.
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
    /// Explicitly converts a RealmValue containing a FontDownloadRequestDto into a FontDownloadRequestDto.
    /// </summary>
    public static explicit operator FontDownloadRequestDto(RealmValue val) => val.Type == RealmValueType.Null ? null : val.AsRealmObject<FontDownloadRequestDto>();

    /// <summary>
    /// Implicitly converts a FontDownloadRequestDto instance to RealmValue.
    /// </summary>
    public static implicit operator RealmValue(FontDownloadRequestDto val) => val == null ? RealmValue.Null : RealmValue.Object(val);

    /// <summary>
    /// Implicitly converts a FontDownloadRequestDto instance to a QueryArgument.
    /// </summary>
    public static implicit operator QueryArgument(FontDownloadRequestDto val) => (RealmValue)val;

    /// <inheritdoc/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public TypeInfo GetTypeInfo()
    {
        // Delegates to the accessor, which supplies the type description for this instance.
        return Accessor.GetTypeInfo(this);
    }

    /// <inheritdoc/>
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

        // An InvalidObject matches only an object that is no longer valid, for example one deleted
        // from its realm.
        if (obj is InvalidObject)
        {
            return !IsValid;
        }

        // Another Realm object is equal when the accessors compare equal. A non-Realm object is
        // never equal.
        return obj is not IRealmObjectBase irob ? false : Accessor.Equals(irob.Accessor);
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // Unmanaged objects use reference identity. Managed ones hash through the accessor, which
        // keeps the hash consistent with Equals.
        if (!IsManaged)
        {
            return base.GetHashCode();
        }

        return Accessor.GetHashCode();
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        // Text comes from the accessor, so it reflects whichever state the object is in.
        return Accessor.ToString();
    }

    /// <summary>
    /// Factory that Realm reaches through the Woven attribute to create instances and managed
    /// accessors and to read primary keys.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class FontDownloadRequestDtoObjectHelper : IRealmObjectHelper
    {
        /// <summary>
        /// Copying into a realm happens through SetManagedAccessor, so this entry point always
        /// throws.
        /// </summary>
        public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults) => throw new InvalidOperationException("This method should not be called for source generated classes.");

        public ManagedAccessor CreateAccessor() => new FontDownloadRequestDtoManagedAccessor();

        public IRealmObjectBase CreateInstance() => new FontDownloadRequestDto();

        /// <summary>
        /// Always succeeds, reading Id from whichever accessor the instance holds.
        /// </summary>
        public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
        {
            value = ((IFontDownloadRequestDtoAccessor)instance.Accessor).Id;
            return true;
        }
    }

    /// <summary>
    /// Reads and writes the database row by property name. Each name must match the name registered
    /// in the static schema.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class FontDownloadRequestDtoManagedAccessor : ManagedAccessor, IFontDownloadRequestDtoAccessor
    {
        public string Id
        {
            get => (string)GetValue("Id")!;
            // The primary key goes through SetValueUnique, the only route to Id that the accessors
            // accept.
            set => SetValueUnique("Id", value);
        }

        public string FontMd5
        {
            get => (string)GetValue("FontMd5")!;
            set => SetValue("FontMd5", value);
        }

        public string FontDownloadFolder
        {
            get => (string)GetValue("FontDownloadFolder")!;
            set => SetValue("FontDownloadFolder", value);
        }

        public string FileName
        {
            get => (string)GetValue("FileName")!;
            set => SetValue("FileName", value);
        }

        public int Priority
        {
            get => (int)GetValue("Priority")!;
            set => SetValue("Priority", value);
        }

        public string Status
        {
            get => (string)GetValue("Status")!;
            set => SetValue("Status", value);
        }

        public DateTimeOffset CreatedAt
        {
            get => (DateTimeOffset)GetValue("CreatedAt")!;
            set => SetValue("CreatedAt", value);
        }

        public string ErrCode
        {
            get => (string)GetValue("ErrCode")!;
            set => SetValue("ErrCode", value);
        }

        public string ErrMessage
        {
            get => (string)GetValue("ErrMessage")!;
            set => SetValue("ErrMessage", value);
        }

        public string RequestId
        {
            get => (string)GetValue("RequestId")!;
            set => SetValue("RequestId", value);
        }

        public string DownloadUrlRequestBatchId
        {
            get => (string)GetValue("DownloadUrlRequestBatchId")!;
            set => SetValue("DownloadUrlRequestBatchId", value);
        }

        public string FontActivationType
        {
            get => (string)GetValue("FontActivationType")!;
            set => SetValue("FontActivationType", value);
        }

        public DateTimeOffset? StartedAt
        {
            // No null-forgiving operator here, because the nullable dates may come back null; the
            // same holds for CompletedAt.
            get => (DateTimeOffset?)GetValue("StartedAt");
            set => SetValue("StartedAt", value);
        }

        public DateTimeOffset? CompletedAt
        {
            get => (DateTimeOffset?)GetValue("CompletedAt");
            set => SetValue("CompletedAt", value);
        }

        public string Lane
        {
            get => (string)GetValue("Lane")!;
            set => SetValue("Lane", value);
        }
    }

    /// <summary>
    /// Holds values in fields until the object is managed. Each setter raises a change for its
    /// property, which reaches the DTO's handlers once SubscribeForNotifications has run.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class FontDownloadRequestDtoUnmanagedAccessor : UnmanagedAccessor, IFontDownloadRequestDtoAccessor
    {
        /// <summary>
        /// Returns the static schema, since an unmanaged object has no realm to ask.
        /// </summary>
        public override ObjectSchema ObjectSchema => RealmSchema;

        /// <summary>
        /// Non-nullable schema strings start as string.Empty; nullable ones such as _fileName start
        /// as null.
        /// </summary>
        private string _id = string.Empty;

        public string Id
        {
            get => _id;
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        private string _fontMd5 = string.Empty;

        public string FontMd5
        {
            get => _fontMd5;
            set
            {
                _fontMd5 = value;
                RaisePropertyChanged("FontMd5");
            }
        }

        private string _fontDownloadFolder = string.Empty;

        public string FontDownloadFolder
        {
            get => _fontDownloadFolder;
            set
            {
                _fontDownloadFolder = value;
                RaisePropertyChanged("FontDownloadFolder");
            }
        }

        private string _fileName;

        public string FileName
        {
            get => _fileName;
            set
            {
                _fileName = value;
                RaisePropertyChanged("FileName");
            }
        }

        /// <summary>
        /// Starts at 0, which SetManagedAccessor treats as a default when skipDefaults is set.
        /// </summary>
        private int _priority;

        public int Priority
        {
            get => _priority;
            set
            {
                _priority = value;
                RaisePropertyChanged("Priority");
            }
        }

        private string _status = string.Empty;

        public string Status
        {
            get => _status;
            set
            {
                _status = value;
                RaisePropertyChanged("Status");
            }
        }

        /// <summary>
        /// Starts as default(DateTimeOffset) until assigned.
        /// </summary>
        private DateTimeOffset _createdAt;

        public DateTimeOffset CreatedAt
        {
            get => _createdAt;
            set
            {
                _createdAt = value;
                RaisePropertyChanged("CreatedAt");
            }
        }

        private string _errCode;

        public string ErrCode
        {
            get => _errCode;
            set
            {
                _errCode = value;
                RaisePropertyChanged("ErrCode");
            }
        }

        private string _errMessage;

        public string ErrMessage
        {
            get => _errMessage;
            set
            {
                _errMessage = value;
                RaisePropertyChanged("ErrMessage");
            }
        }

        private string _requestId = string.Empty;

        public string RequestId
        {
            get => _requestId;
            set
            {
                _requestId = value;
                RaisePropertyChanged("RequestId");
            }
        }

        private string _downloadUrlRequestBatchId;

        public string DownloadUrlRequestBatchId
        {
            get => _downloadUrlRequestBatchId;
            set
            {
                _downloadUrlRequestBatchId = value;
                RaisePropertyChanged("DownloadUrlRequestBatchId");
            }
        }

        private string _fontActivationType = string.Empty;

        public string FontActivationType
        {
            get => _fontActivationType;
            set
            {
                _fontActivationType = value;
                RaisePropertyChanged("FontActivationType");
            }
        }

        private DateTimeOffset? _startedAt;

        public DateTimeOffset? StartedAt
        {
            get => _startedAt;
            set
            {
                _startedAt = value;
                RaisePropertyChanged("StartedAt");
            }
        }

        private DateTimeOffset? _completedAt;

        public DateTimeOffset? CompletedAt
        {
            get => _completedAt;
            set
            {
                _completedAt = value;
                RaisePropertyChanged("CompletedAt");
            }
        }

        private string _lane = "Bulk";

        public string Lane
        {
            get => _lane;
            set
            {
                _lane = value;
                RaisePropertyChanged("Lane");
            }
        }

        public FontDownloadRequestDtoUnmanagedAccessor(Type objectType) : base(objectType)
        {
        }

        /// <summary>
        /// Name-based lookup used for dynamic access. Each field converts implicitly to RealmValue,
        /// and an unknown name throws MissingMemberException.
        /// </summary>
        public override RealmValue GetValue(string propertyName)
        {
            return propertyName switch
            {
                "Id" => _id,
                "FontMd5" => _fontMd5,
                "FontDownloadFolder" => _fontDownloadFolder,
                "FileName" => _fileName,
                "Priority" => _priority,
                "Status" => _status,
                "CreatedAt" => _createdAt,
                "ErrCode" => _errCode,
                "ErrMessage" => _errMessage,
                "RequestId" => _requestId,
                "DownloadUrlRequestBatchId" => _downloadUrlRequestBatchId,
                "FontActivationType" => _fontActivationType,
                "StartedAt" => _startedAt,
                "CompletedAt" => _completedAt,
                "Lane" => _lane,
                _ => throw new MissingMemberException("The object does not have a gettable Realm property with name " + propertyName),
            };
        }

        /// <summary>
        /// Routes through the property setters, so every change also raises a change event. The
        /// cast from RealmValue must fit the schema type; for example, Priority expects an Int.
        /// </summary>
        public override void SetValue(string propertyName, RealmValue val)
        {
            switch (propertyName)
            {
                // Id is rejected here, so the primary key changes only through SetValueUnique.
                case "Id":
                    throw new InvalidOperationException("Cannot set the value of a primary key property with SetValue. You need to use SetValueUnique");
                case "FontMd5":
                    FontMd5 = (string)val;
                    return;
                case "FontDownloadFolder":
                    FontDownloadFolder = (string)val;
                    return;
                case "FileName":
                    FileName = (string)val;
                    return;
                case "Priority":
                    Priority = (int)val;
                    return;
                case "Status":
                    Status = (string)val;
                    return;
                case "CreatedAt":
                    CreatedAt = (DateTimeOffset)val;
                    return;
                case "ErrCode":
                    ErrCode = (string)val;
                    return;
                case "ErrMessage":
                    ErrMessage = (string)val;
                    return;
                case "RequestId":
                    RequestId = (string)val;
                    return;
                case "DownloadUrlRequestBatchId":
                    DownloadUrlRequestBatchId = (string)val;
                    return;
                case "FontActivationType":
                    FontActivationType = (string)val;
                    return;
                case "StartedAt":
                    StartedAt = (DateTimeOffset?)val;
                    return;
                case "CompletedAt":
                    CompletedAt = (DateTimeOffset?)val;
                    return;
                case "Lane":
                    Lane = (string)val;
                    return;
                default:
                    throw new MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
            }
        }

        /// <summary>
        /// Counterpart of SetValue: accepts only Id and throws for any other name.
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
        /// The schema has no list, set or dictionary properties, so these three lookups always
        /// throw.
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
    /// Converts the object to and from a BSON document under the schema name FontDownloadRequest.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class FontDownloadRequestDtoSerializer : RealmObjectSerializerBase<FontDownloadRequestDto>
    {
        public override string SchemaName => "FontDownloadRequest";

        /// <summary>
        /// Writes one document holding all fifteen fields in schema order, read from the public
        /// properties and therefore from the current accessor.
        /// </summary>
        protected override void SerializeValue(BsonSerializationContext context, BsonSerializationArgs args, FontDownloadRequestDto value)
        {
            context.Writer.WriteStartDocument();
            WriteValue(context, args, "Id", value.Id);
            WriteValue(context, args, "FontMd5", value.FontMd5);
            WriteValue(context, args, "FontDownloadFolder", value.FontDownloadFolder);
            WriteValue(context, args, "FileName", value.FileName);
            WriteValue(context, args, "Priority", value.Priority);
            WriteValue(context, args, "Status", value.Status);
            WriteValue(context, args, "CreatedAt", value.CreatedAt);
            WriteValue(context, args, "ErrCode", value.ErrCode);
            WriteValue(context, args, "ErrMessage", value.ErrMessage);
            WriteValue(context, args, "RequestId", value.RequestId);
            WriteValue(context, args, "DownloadUrlRequestBatchId", value.DownloadUrlRequestBatchId);
            WriteValue(context, args, "FontActivationType", value.FontActivationType);
            WriteValue(context, args, "StartedAt", value.StartedAt);
            WriteValue(context, args, "CompletedAt", value.CompletedAt);
            WriteValue(context, args, "Lane", value.Lane);
            context.Writer.WriteEndDocument();
        }

        /// <summary>
        /// Creates a fresh unmanaged instance for ReadValue to fill.
        /// </summary>
        protected override FontDownloadRequestDto CreateInstance() => new();

        /// <summary>
        /// Assigns each known field through the DTO's setters. Unknown names are skipped with
        /// SkipValue, so extra fields in the input do not stop the read.
        /// </summary>
        protected override void ReadValue(FontDownloadRequestDto instance, string name, BsonDeserializationContext context)
        {
            switch (name)
            {
                case "Id":
                    instance.Id = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FontMd5":
                    instance.FontMd5 = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FontDownloadFolder":
                    instance.FontDownloadFolder = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FileName":
                    instance.FileName = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "Priority":
                    instance.Priority = BsonSerializer.LookupSerializer<int>().Deserialize(context);
                    break;
                case "Status":
                    instance.Status = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "CreatedAt":
                    instance.CreatedAt = BsonSerializer.LookupSerializer<DateTimeOffset>().Deserialize(context);
                    break;
                case "ErrCode":
                    instance.ErrCode = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "ErrMessage":
                    instance.ErrMessage = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "RequestId":
                    instance.RequestId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "DownloadUrlRequestBatchId":
                    instance.DownloadUrlRequestBatchId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "FontActivationType":
                    instance.FontActivationType = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                case "StartedAt":
                    // Nullable dates use the nullable serializer, so a BSON null is read as null.
                    instance.StartedAt = BsonSerializer.LookupSerializer<DateTimeOffset?>().Deserialize(context);
                    break;
                case "CompletedAt":
                    instance.CompletedAt = BsonSerializer.LookupSerializer<DateTimeOffset?>().Deserialize(context);
                    break;
                case "Lane":
                    instance.Lane = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                    break;
                default:
                    context.Reader.SkipValue();
                    break;
            }
        }

        /// <summary>
        /// No list or embedded-document properties exist, so this hook and ReadDocumentField have
        /// nothing to read.
        /// </summary>
        protected override void ReadArrayElement(FontDownloadRequestDto instance, string name, BsonDeserializationContext context)
        {
        }

        protected override void ReadDocumentField(FontDownloadRequestDto instance, string name, string fieldName, BsonDeserializationContext context)
        {
        }
    }

    /// <summary>
    /// Property set shared by the managed and unmanaged accessors, letting the DTO's properties
    /// forward to either through one field.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    internal interface IFontDownloadRequestDtoAccessor : IRealmAccessor
    {
        public string Id
        {
            get;
            set;
        }

        public string FontMd5 
        {
            get;
            set;
        }

        public string FontDownloadFolder 
        {
            get;
            set;
        }

        public string FileName 
        {
            get;
            set;
        }

        public int Priority 
        {
            get;
            set;
        }

        public string Status 
        {
            get;
            set;
        }

        public DateTimeOffset CreatedAt 
        {
            get;
            set;
        }

        public string ErrCode 
        {
            get;
            set;
        }

        public string ErrMessage 
        {
            get;
            set;
        }

        public string RequestId 
        {
            get;
            set;
        }

        public string DownloadUrlRequestBatchId 
        {
            get;
            set;
        }

        public string FontActivationType 
        {
            get;
            set;
        }

        public DateTimeOffset? StartedAt 
        {
            get;
            set;
        }

        public DateTimeOffset? CompletedAt 
        {
            get;
            set;
        }

        public string Lane 
        {
            get;
            set;
        }
    }
}
