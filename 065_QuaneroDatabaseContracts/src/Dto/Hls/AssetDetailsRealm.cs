using System;
using System.Collections.Generic;
using MongoDB.Bson;
using PreserveAttribute = Realms.PreserveAttribute;
using MongoDB.Bson.Serialization;
using Realms;
using Quanero.Database.Contracts.Models.Hls;
using Realms.Logging;
using Realms.Schema;
using Realms.Weaving;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using PropertyChanged;
using Realms.Exceptions;
using Realms.Helpers;
using Realms.Native;
using Realms.Sync;
using Realms.Sync.Exceptions;
using Realms.Serialization;

namespace Quanero.Database.Contracts.Dto.Hls
{
    [Generated]
    [Woven(typeof(AssetDetailsRealmObjectHelper))]
    [Preserve(AllMembers = true)]
    public partial class AssetDetailsRealm : IRealmObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Built once by the static constructor before any instance exists. The unmanaged accessor
        /// reports it as its ObjectSchema, so a standalone object already describes the same
        /// properties the database uses.
        /// </summary>
        [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
        public static ObjectSchema RealmSchema;

        /// <summary>
        /// Stays null until the first Accessor read creates an unmanaged accessor. It is replaced
        /// in SetManagedAccessor, so every property read after that goes to the database.
        /// </summary>
        private IAssetDetailsRealmAccessor _accessor;

        /// <summary>
        /// Primary key, marked as such in the schema. Writes reach the managed accessor's
        /// SetValueUnique, and the unmanaged accessor rejects "Id" through SetValue, so the key can
        /// only be set through this property or SetValueUnique.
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
        public string RemoteState
        {
            get => Accessor.RemoteState;
            set => Accessor.RemoteState = value;
        }

        [DoNotNotify]
        public string LocalState
        {
            get => Accessor.LocalState;
            set => Accessor.LocalState = value;
        }

        [DoNotNotify]
        public string JobState
        {
            get => Accessor.JobState;
            set => Accessor.JobState = value;
        }

        [DoNotNotify]
        public string FileName
        {
            get => Accessor.FileName;
            set => Accessor.FileName = value;
        }

        [DoNotNotify]
        public string DownloadPath
        {
            get => Accessor.DownloadPath;
            set => Accessor.DownloadPath = value;
        }

        [DoNotNotify]
        public string ActivationPath
        {
            get => Accessor.ActivationPath;
            set => Accessor.ActivationPath = value;
        }

        [DoNotNotify]
        public long ServerModifiedAt
        {
            get => Accessor.ServerModifiedAt;
            set => Accessor.ServerModifiedAt = value;
        }

        [DoNotNotify]
        public long LocalModifiedAt
        {
            get => Accessor.LocalModifiedAt;
            set => Accessor.LocalModifiedAt = value;
        }

        [DoNotNotify]
        public string UserId
        {
            get => Accessor.UserId;
            set => Accessor.UserId = value;
        }

        [DoNotNotify]
        public int RetryCount
        {
            get => Accessor.RetryCount;
            set => Accessor.RetryCount = value;
        }

        [DoNotNotify]
        public string FamilyId
        {
            get => Accessor.FamilyId;
            set => Accessor.FamilyId = value;
        }

        /// <summary>
        /// The only primitive declared nullable in the schema, matching the true flag passed for it
        /// in the static constructor.
        /// </summary>
        [DoNotNotify]
        public string? ErrorMsg
        {
            get => Accessor.ErrorMsg;
            set => Accessor.ErrorMsg = value;
        }

        [DoNotNotify]
        public int Cursor
        {
            get => Accessor.Cursor;
            set => Accessor.Cursor = value;
        }

        /// <summary>
        /// Link to a separate FontMetaDataRealm object, declared in the schema by that type's
        /// schema name.
        /// </summary>
        [DoNotNotify]
        public FontMetaDataRealm? FontMetaData
        {
            get => Accessor.FontMetaData;
            set => Accessor.FontMetaData = value;
        }

        [DoNotNotify]
        public FamilyMetaDataRealm? FamilyMetaData
        {
            get => Accessor.FamilyMetaData;
            set => Accessor.FamilyMetaData = value;
        }

        /// <summary>
        /// Runs with no accessor assigned, so each assignment creates and fills the unmanaged
        /// accessor; nothing reaches a database until the object is added to a Realm. Null metadata
        /// and a null ErrorMsg are replaced with placeholder values, so a record built here always
        /// has both metadata links and a non-null error text.
        /// </summary>
        public AssetDetailsRealm(AssetDetails data)
        {
            Id = data.Id;
            FontMd5 = data.FontMd5;
            RemoteState = data.RemoteState.ToString();
            LocalState = data.LocalState.ToString();
            JobState = data.JobState.ToString();
            DownloadPath = data.DownloadPath;
            FileName = data.FileName;
            ActivationPath = data.ActivationPath;
            // A null server time becomes 0. DateTime.MinValue also has 0 ticks, so that date also
            // reads back as null.
            ServerModifiedAt = data.ServerModifiedAt?.Ticks ?? 0;
            LocalModifiedAt = data.LocalModifiedAt.Ticks;
            UserId = data.UserId;
            RetryCount = data.RetryCount;
            FamilyId = data.FamilyId;
            FamilyMetaData = new FamilyMetaDataRealm(data.FamilyMetaData ?? new FamilyMetaData(string.Empty, string.Empty, string.Empty));
            FontMetaData = new FontMetaDataRealm(data.FontMetaData ?? new FontMetaData(string.Empty, string.Empty, string.Empty, string.Empty,
                string.Empty, [], false, false, [], new Classification(), new VisualProperties()));
            ErrorMsg = data.ErrorMsg ?? string.Empty;
            Cursor = data.Cursor;
        }

        public static AssetDetailsRealm FromDomain(AssetDetails domainEntity) => new AssetDetailsRealm(domainEntity);

        /// <summary>
        /// Arguments are positional and their order differs from the property order (FamilyId comes
        /// before UserId, JobState and FileName near the end), so keep them aligned with the
        /// AssetDetails constructor when editing. Ticks of 0 for ServerModifiedAt give null; any
        /// positive count, for example 1, gives a UTC DateTime one tick after DateTime.MinValue.
        /// Missing metadata links become the empty placeholders.
        /// </summary>
        public AssetDetails ToDomain() => new(Id, FontMd5, FamilyId, UserId, RemoteState, LocalState, DownloadPath, ActivationPath, ServerModifiedAt > 0
                ? new DateTime(ServerModifiedAt, DateTimeKind.Utc) : null, new DateTime(LocalModifiedAt, DateTimeKind.Utc),
        FontMetaData?.ToFontMetaData() ?? new FontMetaData("", "", "", "", "", [], false, false, [], new Classification(), new VisualProperties()),
        FamilyMetaData?.ToFamilyMetaData() ?? new FamilyMetaData("", "", ""), RetryCount, JobState, FileName, ErrorMsg, Cursor);

        /// <summary>
        /// Runs once before the type is first used, so RealmSchema and the serializer registration
        /// exist before any instance is created or deserialized. Property names and managed names
        /// are identical here, and they must match the strings used by both accessors and the
        /// serializer.
        /// </summary>
        [Preserve]
        static AssetDetailsRealm()
        {
            var builder = new Realms.Schema.ObjectSchema.Builder("AssetDetailsRealm", Realms.Schema.ObjectSchema.ObjectType.RealmObject);
            // The third argument true makes Id the primary key; every other primitive passes
            // false.
            builder.Add(Realms.Schema.Property.Primitive("Id", RealmValueType.String, true, IndexType.None, false, "Id"));
            builder.Add(Realms.Schema.Property.Primitive("FontMd5", RealmValueType.String, false, IndexType.None, false, "FontMd5"));
            builder.Add(Realms.Schema.Property.Primitive("RemoteState", RealmValueType.String, false, IndexType.None, false, "RemoteState"));
            builder.Add(Realms.Schema.Property.Primitive("LocalState", RealmValueType.String, false, IndexType.None, false, "LocalState"));
            builder.Add(Realms.Schema.Property.Primitive("JobState", RealmValueType.String, false, IndexType.None, false, "JobState"));
            builder.Add(Realms.Schema.Property.Primitive("FileName", RealmValueType.String, false, IndexType.None, false, "FileName"));
            builder.Add(Realms.Schema.Property.Primitive("DownloadPath", RealmValueType.String, false, IndexType.None, false, "DownloadPath"));
            builder.Add(Realms.Schema.Property.Primitive("ActivationPath", RealmValueType.String, false, IndexType.None, false, "ActivationPath"));
            // Both tick counts and the two int properties are stored with the Realm Int type; the
            // accessors cast the stored value back to long or int.
            builder.Add(Realms.Schema.Property.Primitive("ServerModifiedAt", RealmValueType.Int, false, IndexType.None, false, "ServerModifiedAt"));
            builder.Add(Realms.Schema.Property.Primitive("LocalModifiedAt", RealmValueType.Int, false, IndexType.None, false, "LocalModifiedAt"));
            builder.Add(Realms.Schema.Property.Primitive("UserId", RealmValueType.String, false, IndexType.None, false, "UserId"));
            builder.Add(Realms.Schema.Property.Primitive("RetryCount", RealmValueType.Int, false, IndexType.None, false, "RetryCount"));
            builder.Add(Realms.Schema.Property.Primitive("FamilyId", RealmValueType.String, false, IndexType.None, false, "FamilyId"));
            // The fifth argument true allows null for ErrorMsg; all other primitives are declared
            // non-null.
            builder.Add(Realms.Schema.Property.Primitive("ErrorMsg", RealmValueType.String, false, IndexType.None, true, "ErrorMsg"));
            builder.Add(Realms.Schema.Property.Primitive("Cursor", RealmValueType.Int, false, IndexType.None, false, "Cursor"));
            // Object links name the target schema ("FontMetaDataRealm", "FamilyMetaDataRealm") and
            // are nullable by nature, matching the nullable property types.
            builder.Add(Realms.Schema.Property.Object("FontMetaData", "FontMetaDataRealm", "FontMetaData"));
            builder.Add(Realms.Schema.Property.Object("FamilyMetaData", "FamilyMetaDataRealm", "FamilyMetaData"));
            RealmSchema = builder.Build();
            // Lets the Realm BSON machinery serialize this type through
            // AssetDetailsRealmSerializer.
            RealmObjectSerializer.Register(new AssetDetailsRealmSerializer());
        }

        /// <summary>
        /// Used by the helper's CreateInstance and the serializer's CreateInstance; the instance
        /// starts with no accessor and gets one lazily or from SetManagedAccessor.
        /// </summary>
        private AssetDetailsRealm()
        {
        }

        /// <summary>
        /// Exposes the current accessor to Realm through the interface without making it public on
        /// the class.
        /// </summary>
        Realms.IRealmAccessor IRealmObjectBase.Accessor => Accessor;

        /// <summary>
        /// A null-coalescing assignment, so the unmanaged accessor is created at most once and only
        /// if no managed accessor was set first.
        /// </summary>
        private IAssetDetailsRealmAccessor Accessor => _accessor ??= new AssetDetailsRealmUnmanagedAccessor(typeof(AssetDetailsRealm));

        /// <summary>
        /// Marked to be ignored by data contract and XML serializers so that the forwarding state
        /// properties are not written as data.
        /// </summary>
        [IgnoreDataMember, XmlIgnore]
        public bool IsManaged => Accessor.IsManaged;

        [IgnoreDataMember, XmlIgnore]
        public bool IsValid => Accessor.IsValid;

        [IgnoreDataMember, XmlIgnore]
        public bool IsFrozen => Accessor.IsFrozen;

        [IgnoreDataMember, XmlIgnore]
        public Realms.Realm Realm => Accessor.Realm;

        [IgnoreDataMember, XmlIgnore]
        public ObjectSchema ObjectSchema => Accessor.ObjectSchema;

        [IgnoreDataMember, XmlIgnore]
        public DynamicObjectApi DynamicApi => Accessor.DynamicApi;

        [IgnoreDataMember, XmlIgnore]
        public int BacklinksCount => Accessor.BacklinksCount;

        /// <summary>
        /// Called when Realm takes over the object. The new accessor is stored first, so the copy
        /// below writes through it into the database. Values are copied only when a helper is given
        /// and an earlier unmanaged accessor existed. An object created directly by Realm has no
        /// old accessor and keeps the database values.
        /// </summary>
        void ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, IRealmObjectHelper helper, bool update, bool skipDefaults)
        {
            var @this = (IAssetDetailsRealmAccessor)managedAccessor;
            var oldAccessor = _accessor;

            _accessor = @this;

            // With a null helper or no previous accessor, nothing is copied and the object simply
            // reads the values already stored in the database.
            if (helper != null && oldAccessor != null)
            {
                // Goes through the managed accessor's SetValueUnique, because the interface setter
                // for Id is wired to it.
                @this.Id = oldAccessor.Id;
                @this.FontMd5 = oldAccessor.FontMd5;
                @this.RemoteState = oldAccessor.RemoteState;
                @this.LocalState = oldAccessor.LocalState;
                @this.JobState = oldAccessor.JobState;
                @this.FileName = oldAccessor.FileName;
                @this.DownloadPath = oldAccessor.DownloadPath;
                @this.ActivationPath = oldAccessor.ActivationPath;
                // With skipDefaults set, a value equal to its default is not written, so the
                // stored value stays. For example, RetryCount 0 is skipped and an existing 3 in
                // the database survives; without skipDefaults, 0 overwrites it. String properties
                // other than ErrorMsg and both links are copied unconditionally.
                if (!skipDefaults || oldAccessor.ServerModifiedAt != 0L) @this.ServerModifiedAt = oldAccessor.ServerModifiedAt;
                if (!skipDefaults || oldAccessor.LocalModifiedAt != 0L) @this.LocalModifiedAt = oldAccessor.LocalModifiedAt;
                @this.UserId = oldAccessor.UserId;
                if (!skipDefaults || oldAccessor.RetryCount != 0) @this.RetryCount = oldAccessor.RetryCount;
                @this.FamilyId = oldAccessor.FamilyId;
                if (!skipDefaults || oldAccessor.ErrorMsg != null) @this.ErrorMsg = oldAccessor.ErrorMsg!;
                if (!skipDefaults || oldAccessor.Cursor != 0) @this.Cursor = oldAccessor.Cursor;
                @this.FontMetaData = oldAccessor.FontMetaData;
                @this.FamilyMetaData = oldAccessor.FamilyMetaData;
            }

            // Handlers attached before the swap were subscribed on the old accessor, so the
            // subscription is repeated on the new one.
            if (_propertyChanged != null)
            {
                SubscribeForNotifications();
            }
        }

        /// <summary>
        /// Subscribes to the accessor only when the first handler is added and unsubscribes when
        /// the last one is removed, so an object with no listeners asks the accessor for no
        /// notifications.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged
        {
            add
            {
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

        /// <summary>
        /// Backing delegate for the public event; its null state is what decides whether the
        /// accessor subscription is active.
        /// </summary>
        private event PropertyChangedEventHandler? _propertyChanged;

        /// <summary>
        /// Passed to the accessor as the callback; the accessor calls it with a property name, and
        /// the default name is the calling member's name.
        /// </summary>
        private void RaisePropertyChanged([CallerMemberName] string propertyName = "") => _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        private void SubscribeForNotifications() => Accessor.SubscribeForNotifications(RaisePropertyChanged);
        private void UnsubscribeFromNotifications() => Accessor.UnsubscribeFromNotifications();

        /// <summary>
        /// A RealmValue of type Null converts to a null reference; any other value must hold an
        /// AssetDetailsRealm object.
        /// </summary>
        public static explicit operator AssetDetailsRealm?(Realms.RealmValue val) => val.Type == Realms.RealmValueType.Null ? null : val.AsRealmObject<AssetDetailsRealm>();
        /// <summary>
        /// Null becomes RealmValue.Null, so these objects can be used directly as Realm values and
        /// query arguments.
        /// </summary>
        public static implicit operator Realms.RealmValue(AssetDetailsRealm? val) => val == null ? Realms.RealmValue.Null : Realms.RealmValue.Object(val);
        /// <summary>
        /// Routes through the RealmValue conversion above, so null is passed to queries as a Realm
        /// null.
        /// </summary>
        public static implicit operator Realms.QueryArgument(AssetDetailsRealm? val) => (Realms.RealmValue)val;

        /// <summary>
        /// Delegates to the accessor, which supplies the type information for this instance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Reflection.TypeInfo GetTypeInfo() => Accessor.GetTypeInfo(this);

        /// <summary>
        /// Equality of Realm objects is defined by their accessors, not by the fields of this
        /// class. The checks run in order: null is never equal and the same reference always is. An
        /// InvalidObject equals this object only when this one is no longer valid. Any non-Realm
        /// object is unequal, and another Realm object is compared through its accessor.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj is Realms.InvalidObject)
            {
                return !IsValid;
            }

            if (obj is not Realms.IRealmObjectBase iro)
            {
                return false;
            }

            return Accessor.Equals(iro.Accessor);
        }

        /// <summary>
        /// Managed objects hash through the accessor, in line with Equals. Unmanaged ones use
        /// reference hashing, so the hash changes when the object becomes managed and it should not
        /// sit in a hash-based collection across that change.
        /// </summary>
        public override int GetHashCode() => IsManaged ? Accessor.GetHashCode() : base.GetHashCode();

        /// <summary>
        /// Text comes from whichever accessor is current, so the output can differ before and after
        /// the object is managed.
        /// </summary>
        public override string ToString() => Accessor.ToString();

        /// <summary>
        /// Linked to the class by the Woven attribute; Realm uses it to create accessors and
        /// instances and to read the primary key.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class AssetDetailsRealmObjectHelper : IRealmObjectHelper
        {
            /// <summary>
            /// Always throws; values reach the database through SetManagedAccessor instead.
            /// </summary>
            public void CopyToRealm(Realms.IRealmObjectBase instance, bool update, bool skipDefaults) => throw new InvalidOperationException("This method should not be called for source generated classes.");
            /// <summary>
            /// Supplies the database-backed accessor that Realm later passes to SetManagedAccessor.
            /// </summary>
            public Realms.ManagedAccessor CreateAccessor() => new AssetDetailsRealmManagedAccessor();
            public Realms.IRealmObjectBase CreateInstance() => new AssetDetailsRealm();

            /// <summary>
            /// Always reports a primary key, since every instance has an Id. The key is read
            /// through the instance's current accessor, so it works for managed and unmanaged
            /// objects alike.
            /// </summary>
            public bool TryGetPrimaryKeyValue(Realms.IRealmObjectBase instance, out Realms.RealmValue value)
            {
                value = ((IAssetDetailsRealmAccessor)instance.Accessor).Id;
                return true;
            }
        }

        /// <summary>
        /// Reads and writes each property by its schema name through the ManagedAccessor base. The
        /// string keys must match the names registered in the static constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class AssetDetailsRealmManagedAccessor : ManagedAccessor, IAssetDetailsRealmAccessor
        {
            public string Id
            {
                get => (string)GetValue("Id");
                // The primary key is written with SetValueUnique, while every other property uses
                // SetValue.
                set => SetValueUnique("Id", value);
            }

            public string FontMd5
            {
                get => (string)GetValue("FontMd5");
                set => SetValue("FontMd5", value);
            }

            public string RemoteState
            {
                get => (string)GetValue("RemoteState");
                set => SetValue("RemoteState", value);
            }

            public string LocalState
            {
                get => (string)GetValue("LocalState");
                set => SetValue("LocalState", value);
            }

            public string JobState
            {
                get => (string)GetValue("JobState");
                set => SetValue("JobState", value);
            }

            public string FileName
            {
                get => (string)GetValue("FileName");
                set => SetValue("FileName", value);
            }

            public string DownloadPath
            {
                get => (string)GetValue("DownloadPath");
                set => SetValue("DownloadPath", value);
            }

            public string ActivationPath
            {
                get => (string)GetValue("ActivationPath");
                set => SetValue("ActivationPath", value);
            }

            public long ServerModifiedAt
            {
                // GetValue returns a RealmValue, and the explicit cast converts it to the declared
                // type; the tick counts come back as long.
                get => (long)GetValue("ServerModifiedAt");
                set => SetValue("ServerModifiedAt", value);
            }

            public long LocalModifiedAt
            {
                get => (long)GetValue("LocalModifiedAt");
                set => SetValue("LocalModifiedAt", value);
            }

            public string UserId
            {
                get => (string)GetValue("UserId");
                set => SetValue("UserId", value);
            }

            public int RetryCount
            {
                get => (int)GetValue("RetryCount");
                set => SetValue("RetryCount", value);
            }

            public string FamilyId
            {
                get => (string)GetValue("FamilyId");
                set => SetValue("FamilyId", value);
            }

            public string? ErrorMsg
            {
                // Cast to a nullable string because ErrorMsg is the one primitive the schema
                // allows to be null.
                get => (string?)GetValue("ErrorMsg");
                set => SetValue("ErrorMsg", value);
            }

            public int Cursor
            {
                get => (int)GetValue("Cursor");
                set => SetValue("Cursor", value);
            }

            public FontMetaDataRealm? FontMetaData
            {
                // Object links come back as the linked Realm object or null when no object is
                // linked.
                get => (FontMetaDataRealm?)GetValue("FontMetaData");
                set => SetValue("FontMetaData", value);
            }

            public FamilyMetaDataRealm? FamilyMetaData
            {
                get => (FamilyMetaDataRealm?)GetValue("FamilyMetaData");
                set => SetValue("FamilyMetaData", value);
            }
        }

        /// <summary>
        /// Keeps all values in plain fields until Realm takes over the object, and raises a change
        /// notification from every setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class AssetDetailsRealmUnmanagedAccessor : UnmanagedAccessor, IAssetDetailsRealmAccessor
        {
            /// <summary>
            /// Returns the class-wide schema, so a standalone object describes the same properties
            /// as a managed one.
            /// </summary>
            public override ObjectSchema ObjectSchema => RealmSchema;

            /// <summary>
            /// Reference fields start as null and numbers as 0 until the constructor or a setter
            /// assigns them.
            /// </summary>
            private string _id;
            public string Id
            {
                get => _id;
                set
                {
                    _id = value;
                    // Fired on every assignment, even when the new value equals the old one.
                    RaisePropertyChanged();
                }
            }

            private string _fontMd5;
            public string FontMd5
            {
                get => _fontMd5;
                set
                {
                    _fontMd5 = value;
                    RaisePropertyChanged();
                }
            }

            private string _remoteState;
            public string RemoteState
            {
                get => _remoteState;
                set
                {
                    _remoteState = value;
                    RaisePropertyChanged();
                }
            }

            private string _localState;
            public string LocalState
            {
                get => _localState;
                set
                {
                    _localState = value;
                    RaisePropertyChanged();
                }
            }

            private string _jobState;
            public string JobState
            {
                get => _jobState;
                set
                {
                    _jobState = value;
                    RaisePropertyChanged();
                }
            }

            private string _fileName;
            public string FileName
            {
                get => _fileName;
                set
                {
                    _fileName = value;
                    RaisePropertyChanged();
                }
            }

            private string _downloadPath;
            public string DownloadPath
            {
                get => _downloadPath;
                set
                {
                    _downloadPath = value;
                    RaisePropertyChanged();
                }
            }

            private string _activationPath;
            public string ActivationPath
            {
                get => _activationPath;
                set
                {
                    _activationPath = value;
                    RaisePropertyChanged();
                }
            }

            private long _serverModifiedAt;
            public long ServerModifiedAt
            {
                get => _serverModifiedAt;
                set
                {
                    _serverModifiedAt = value;
                    RaisePropertyChanged();
                }
            }

            private long _localModifiedAt;
            public long LocalModifiedAt
            {
                get => _localModifiedAt;
                set
                {
                    _localModifiedAt = value;
                    RaisePropertyChanged();
                }
            }

            private string _userId;
            public string UserId
            {
                get => _userId;
                set
                {
                    _userId = value;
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

            private string _familyId;
            public string FamilyId
            {
                get => _familyId;
                set
                {
                    _familyId = value;
                    RaisePropertyChanged();
                }
            }

            private string? _errorMsg;
            public string? ErrorMsg
            {
                get => _errorMsg;
                set
                {
                    _errorMsg = value;
                    RaisePropertyChanged();
                }
            }

            private int _cursor;
            public int Cursor
            {
                get => _cursor;
                set
                {
                    _cursor = value;
                    RaisePropertyChanged();
                }
            }

            private FontMetaDataRealm? _fontMetaData;
            public FontMetaDataRealm? FontMetaData
            {
                get => _fontMetaData;
                set
                {
                    _fontMetaData = value;
                    RaisePropertyChanged();
                }
            }

            private FamilyMetaDataRealm? _familyMetaData;
            public FamilyMetaDataRealm? FamilyMetaData
            {
                get => _familyMetaData;
                set
                {
                    _familyMetaData = value;
                    RaisePropertyChanged();
                }
            }

            public AssetDetailsRealmUnmanagedAccessor(Type objectType) : base(objectType)
            {
            }

            /// <summary>
            /// Lets Realm read properties by name from a standalone object. Each field converts
            /// implicitly to RealmValue, and an unknown name throws MissingMemberException instead
            /// of returning a default.
            /// </summary>
            public override RealmValue GetValue(string propertyName) => propertyName switch
            {
                "Id" => _id,
                "FontMd5" => _fontMd5,
                "RemoteState" => _remoteState,
                "LocalState" => _localState,
                "JobState" => _jobState,
                "FileName" => _fileName,
                "DownloadPath" => _downloadPath,
                "ActivationPath" => _activationPath,
                "ServerModifiedAt" => _serverModifiedAt,
                "LocalModifiedAt" => _localModifiedAt,
                "UserId" => _userId,
                "RetryCount" => _retryCount,
                "FamilyId" => _familyId,
                "ErrorMsg" => _errorMsg,
                "Cursor" => _cursor,
                "FontMetaData" => _fontMetaData,
                "FamilyMetaData" => _familyMetaData,
                _ => throw new MissingMemberException($"The object does not have a gettable Realm property with name {propertyName}"),
            };

            /// <summary>
            /// Writes go through the typed properties, so each also raises a change notification.
            /// </summary>
            public override void SetValue(string propertyName, RealmValue val)
            {
                switch (propertyName)
                {
                    case "Id":
                        // The primary key is refused here so that it is only ever set through
                        // SetValueUnique.
                        throw new InvalidOperationException($"Cannot set the value of a primary key property with SetValue. You need to use SetValueUnique");
                    case "FontMd5":
                        FontMd5 = (string)val;
                        return;
                    case "RemoteState":
                        RemoteState = (string)val;
                        return;
                    case "LocalState":
                        LocalState = (string)val;
                        return;
                    case "JobState":
                        JobState = (string)val;
                        return;
                    case "FileName":
                        FileName = (string)val;
                        return;
                    case "DownloadPath":
                        DownloadPath = (string)val;
                        return;
                    case "ActivationPath":
                        ActivationPath = (string)val;
                        return;
                    case "ServerModifiedAt":
                        ServerModifiedAt = (long)val;
                        return;
                    case "LocalModifiedAt":
                        LocalModifiedAt = (long)val;
                        return;
                    case "UserId":
                        UserId = (string)val;
                        return;
                    case "RetryCount":
                        RetryCount = (int)val;
                        return;
                    case "FamilyId":
                        FamilyId = (string)val;
                        return;
                    case "ErrorMsg":
                        // The value is cast to string here even though the field is nullable.
                        ErrorMsg = (string)val;
                        return;
                    case "Cursor":
                        Cursor = (int)val;
                        return;
                    case "FontMetaData":
                        FontMetaData = (FontMetaDataRealm)val;
                        return;
                    case "FamilyMetaData":
                        FamilyMetaData = (FamilyMetaDataRealm)val;
                        return;
                    default:
                        // Any name not in the schema is rejected rather than ignored.
                        throw new MissingMemberException($"The object does not have a settable Realm property with name {propertyName}");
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
                    throw new InvalidOperationException($"Cannot set the value of non primary key property ({propertyName}) with SetValueUnique");
                }
                Id = (string)val;
            }

            /// <summary>
            /// The schema declares no list, set or dictionary properties, so all three collection
            /// lookups throw for any name.
            /// </summary>
            public override IList<T> GetListValue<T>(string propertyName) => throw new MissingMemberException($"The object does not have a Realm list property with name {propertyName}");
            public override ISet<T> GetSetValue<T>(string propertyName) => throw new MissingMemberException($"The object does not have a Realm set property with name {propertyName}");
            public override IDictionary<string, TValue> GetDictionaryValue<TValue>(string propertyName) => throw new MissingMemberException($"The object does not have a Realm dictionary property with name {propertyName}");
        }

        /// <summary>
        /// Converts instances to and from BSON documents, using the field names the schema
        /// registers.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        private class AssetDetailsRealmSerializer : RealmObjectSerializerBase<AssetDetailsRealm>
        {
            public override string SchemaName => "AssetDetailsRealm";

            /// <summary>
            /// Writes one document with every property in schema order; linked metadata objects are
            /// written through WriteValue like the primitives.
            /// </summary>
            protected override void SerializeValue(BsonSerializationContext context, BsonSerializationArgs args, AssetDetailsRealm value)
            {
                context.Writer.WriteStartDocument();
                WriteValue(context, args, "Id", value.Id);
                WriteValue(context, args, "FontMd5", value.FontMd5);
                WriteValue(context, args, "RemoteState", value.RemoteState);
                WriteValue(context, args, "LocalState", value.LocalState);
                WriteValue(context, args, "JobState", value.JobState);
                WriteValue(context, args, "FileName", value.FileName);
                WriteValue(context, args, "DownloadPath", value.DownloadPath);
                WriteValue(context, args, "ActivationPath", value.ActivationPath);
                WriteValue(context, args, "ServerModifiedAt", value.ServerModifiedAt);
                WriteValue(context, args, "LocalModifiedAt", value.LocalModifiedAt);
                WriteValue(context, args, "UserId", value.UserId);
                WriteValue(context, args, "RetryCount", value.RetryCount);
                WriteValue(context, args, "FamilyId", value.FamilyId);
                WriteValue(context, args, "ErrorMsg", value.ErrorMsg);
                WriteValue(context, args, "Cursor", value.Cursor);
                WriteValue(context, args, "FontMetaData", value.FontMetaData);
                WriteValue(context, args, "FamilyMetaData", value.FamilyMetaData);
                context.Writer.WriteEndDocument();
            }

            /// <summary>
            /// Deserialization starts from an unmanaged instance, so the values read below land in
            /// the in-memory accessor.
            /// </summary>
            protected override AssetDetailsRealm CreateInstance() => new AssetDetailsRealm();

            /// <summary>
            /// Each known field is read with the BSON serializer for the property's type and
            /// assigned through the public property.
            /// </summary>
            protected override void ReadValue(AssetDetailsRealm instance, string name, BsonDeserializationContext context)
            {
                switch (name)
                {
                    case "Id":
                        instance.Id = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        return;
                    case "FontMd5":
                        instance.FontMd5 = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        return;
                    case "RemoteState":
                        instance.RemoteState = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        return;
                    case "LocalState":
                        instance.LocalState = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        return;
                    case "JobState":
                        instance.JobState = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        return;
                    case "FileName":
                        instance.FileName = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        return;
                    case "DownloadPath":
                        instance.DownloadPath = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        return;
                    case "ActivationPath":
                        instance.ActivationPath = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        return;
                    case "ServerModifiedAt":
                        instance.ServerModifiedAt = BsonSerializer.LookupSerializer<long>().Deserialize(context);
                        return;
                    case "LocalModifiedAt":
                        instance.LocalModifiedAt = BsonSerializer.LookupSerializer<long>().Deserialize(context);
                        return;
                    case "UserId":
                        instance.UserId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        return;
                    case "RetryCount":
                        instance.RetryCount = BsonSerializer.LookupSerializer<int>().Deserialize(context);
                        return;
                    case "FamilyId":
                        instance.FamilyId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        return;
                    case "ErrorMsg":
                        instance.ErrorMsg = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        return;
                    case "Cursor":
                        instance.Cursor = BsonSerializer.LookupSerializer<int>().Deserialize(context);
                        return;
                    case "FontMetaData":
                        instance.FontMetaData = BsonSerializer.LookupSerializer<FontMetaDataRealm>().Deserialize(context);
                        return;
                    case "FamilyMetaData":
                        instance.FamilyMetaData = BsonSerializer.LookupSerializer<FamilyMetaDataRealm>().Deserialize(context);
                        return;
                    default:
                        // Unknown field names are skipped, so a document with extra fields still
                        // deserializes.
                        context.Reader.SkipValue();
                        return;
                }
            }

            /// <summary>
            /// No list or set properties exist, so there is nothing to read for array elements.
            /// </summary>
            protected override void ReadArrayElement(AssetDetailsRealm instance, string name, BsonDeserializationContext context)
            {
            }

            /// <summary>
            /// No dictionary properties exist, so document fields inside a property are not
            /// handled.
            /// </summary>
            protected override void ReadDocumentField(AssetDetailsRealm instance, string name, string fieldName, BsonDeserializationContext context)
            {
            }
        }

        /// <summary>
        /// Both accessors implement this interface, and the class talks only to it. Adding a
        /// property means adding it here, to both accessors, to the schema and to the serializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Preserve(AllMembers = true)]
        internal interface IAssetDetailsRealmAccessor : Realms.IRealmAccessor
        {
            string Id { get; set; }
            string FontMd5 { get; set; }
            string RemoteState { get; set; }
            string LocalState { get; set; }
            string JobState { get; set; }
            string FileName { get; set; }
            string DownloadPath { get; set; }
            string ActivationPath { get; set; }
            long ServerModifiedAt { get; set; }
            long LocalModifiedAt { get; set; }
            string UserId { get; set; }
            int RetryCount { get; set; }
            string FamilyId { get; set; }
            string? ErrorMsg { get; set; }
            int Cursor { get; set; }
            FontMetaDataRealm? FontMetaData { get; set; }
            FamilyMetaDataRealm? FamilyMetaData { get; set; }
        }
    }
}
