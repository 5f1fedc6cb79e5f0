/*
 * Stores a font bridge configuration record as a Realm object with three values: a string id that
 * is the primary key, an install-fonts flag and a download folder. Each public property reads and
 * writes through an accessor. Before the object is added to a realm, an unmanaged accessor keeps
 * the values in fields. Once Realm calls SetManagedAccessor, a managed accessor reads and writes
 * the database, and the earlier values are copied across. Change notifications follow whichever
 * accessor is current, and a static constructor builds the schema and registers a BSON serializer
 * for the same three fields.
 */
using PropertyChanged;
using Realms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Realms.Schema;
using Realms.Serialization;
#nullable enable

namespace Quanero.Database.Contracts.Dto.Unified
{
    /// <summary>
    /// Realm-backed ORM model for font bridge configuration.
    /// </summary>
    [MapTo("FontBridgeConfigRecords")]
    [Generated]
    [Woven(typeof(FontBridgeConfigRecordDtoObjectHelper)), Realms.Preserve(AllMembers = true)]
    public class FontBridgeConfigRecordDto : IRealmObject, INotifyPropertyChanged, IReflectableType
    {
        #region Properties

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [PrimaryKey]
        [MapTo("id")]
        [DoNotNotify]
        public string Id
        {
            // On a managed object, assigning Id goes through SetValueUnique("id") rather than
            // SetValue, because id is the primary key.
            get { return Accessor.Id; }
            set { Accessor.Id = value; }
        }

        /// <summary>
        /// Gets or sets the InstallFonts.
        /// </summary>
        [MapTo("installFonts")]
        [DoNotNotify]
        public bool InstallFonts
        {
            // A new unmanaged record reports true here until it is set, because the unmanaged
            // field starts as true.
            get { return Accessor.InstallFonts; }
            set { Accessor.InstallFonts = value; }
        }

        /// <summary>
        /// Gets or sets the DownloadFolder.
        /// </summary>
        [MapTo("downloadFolder")]
        [DoNotNotify]
        public string DownloadFolder
        {
            // While unmanaged, this starts as an empty string, not null.
            get { return Accessor.DownloadFolder; }
            set { Accessor.DownloadFolder = value; }
        }

        #endregion

        #region Constructors

        //Default constructor is required by Realm
        public FontBridgeConfigRecordDto()
        {
        }

        #endregion

        #region Generated code

        [Realms.Preserve]
        static FontBridgeConfigRecordDto()
        {
            // The schema name must match the MapTo name on the class and the serializer's
            // SchemaName, or the schema and the serializer would describe different tables.
            var builder = new ObjectSchema.Builder("FontBridgeConfigRecords", ObjectSchema.ObjectType.RealmObject);
            // The third argument marks "id" as the primary key, the sixth argument is false so it
            // is not nullable, and the last argument links the stored name to the Id property.
            builder.Add(Realms.Schema.Property.Primitive("id", RealmValueType.String, true, IndexType.None, false, "Id"));
            builder.Add(Realms.Schema.Property.Primitive("installFonts", RealmValueType.Bool, false, IndexType.None, false, "InstallFonts"));
            builder.Add(Realms.Schema.Property.Primitive("downloadFolder", RealmValueType.String, false, IndexType.None, false, "DownloadFolder"));
            RealmSchema = builder.Build();

            // This runs once, when the type is first used, so the BSON serializer is registered
            // before any instance is serialized.
            RealmObjectSerializer.Register(new FontBridgeConfigRecordDtoSerializer());
        }

        /// <summary>
        /// Gets the schema for the current model.
        /// </summary>
        /// <value>A schema definition object that enumerates all persisted properties of the current model.</value>
        [System.Reflection.Obfuscation]
        public static ObjectSchema RealmSchema;

        /// <summary>
        /// Stays null until first use or until Realm hands over a managed accessor in
        /// SetManagedAccessor.
        /// </summary>
        private IFontBridgeConfigRecordDtoAccessor _accessor;
        /// <summary>
        /// Realm reads the accessor through this interface member; for example,
        /// TryGetPrimaryKeyValue casts it back to read Id.
        /// </summary>
        IRealmAccessor IRealmObjectBase.Accessor => Accessor;

        /// <summary>
        /// A new object creates its unmanaged accessor on first use, so it starts with the field
        /// defaults: empty id, true flag and empty folder.
        /// </summary>
        private IFontBridgeConfigRecordDtoAccessor Accessor => _accessor ?? (_accessor = new FontBridgeConfigRecordDtoUnmanagedAccessor(typeof(FontBridgeConfigRecordDto)));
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
        public Realm Realm => Accessor.Realm;

        /// <inheritdoc />
        [IgnoreDataMember, XmlIgnore]
        public ObjectSchema ObjectSchema => Accessor.ObjectSchema;

        /// <inheritdoc />
        [IgnoreDataMember, XmlIgnore]
        public DynamicObjectApi DynamicApi => Accessor.DynamicApi;

        /// <inheritdoc />
        [IgnoreDataMember, XmlIgnore]
        public int BacklinksCount => Accessor.BacklinksCount;

        void ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, Realms.Weaving.IRealmObjectHelper helper, bool update, bool skipDefaults)
        {
            // The cast throws if Realm passes an accessor that does not implement this type's
            // accessor interface.
            var accessor = (IFontBridgeConfigRecordDtoAccessor)managedAccessor;
            // The old accessor is kept so that values set before the object was managed can be
            // written into the database.
            var oldAccessor = _accessor;
            _accessor = accessor;

            // Values are copied only when a helper is supplied and an earlier accessor existed,
            // for example when a standalone object is being added.
            if (helper != null && oldAccessor != null)
            {
                // Id is copied first and without condition, so the primary key is in place before
                // the other fields are written.
                accessor.Id = oldAccessor.Id;
                // When skipDefaults is set, a false flag is not written, so the managed value
                // stays as it is; Id and DownloadFolder are always copied.
                if (!skipDefaults || oldAccessor.InstallFonts != default(bool)) accessor.InstallFonts = oldAccessor.InstallFonts;
                accessor.DownloadFolder = oldAccessor.DownloadFolder;
            }

            // Handlers attached while the object was unmanaged were subscribed to the old
            // accessor, so they are subscribed again on the new one.
            if (_propertyChanged != null)
            {
                SubscribeForNotifications();
            }
        }

        private event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Occurs when a property value changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // The accessor is subscribed only when the first handler is added, so it holds a
                // single callback however many handlers are attached.
                if (_propertyChanged == null)
                {
                    SubscribeForNotifications();
                }

                _propertyChanged += value;
            }

            remove
            {
                _propertyChanged -= value;
                // The accessor is unsubscribed when the last handler is removed, so no callback
                // stays registered with nobody listening.
                if (_propertyChanged == null)
                {
                    UnsubscribeFromNotifications();
                }
            }
        }


        /// <summary>
        /// The accessor calls this with the property name; CallerMemberName only supplies a name
        /// when the method is called directly.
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
        /// Explicitly converts a RealmValue to a FontBridgeConfigRecordDto.
        /// </summary>
        /// <param name="val">The RealmValue holding a FontBridgeConfigRecordDto.</param>
        /// <returns>The FontBridgeConfigRecordDto stored in the value.</returns>
        public static explicit operator FontBridgeConfigRecordDto(RealmValue val) => val.Type == RealmValueType.Null ? null : val.AsRealmObject<FontBridgeConfigRecordDto>();

        /// <summary>
        /// Implicitly converts a FontBridgeConfigRecordDto to a RealmValue.
        /// </summary>
        /// <param name="val">The FontBridgeConfigRecordDto to convert.</param>
        /// <returns>A RealmValue containing the FontBridgeConfigRecordDto, or null RealmValue if item is null.</returns>
        public static implicit operator RealmValue(FontBridgeConfigRecordDto val) => val == null ? RealmValue.Null : RealmValue.Object(val);

        /// <summary>
        /// Implicitly converts a FontBridgeConfigRecordDto to a QueryArgument.
        /// </summary>
        /// <param name="val">The FontBridgeConfigRecordDto to convert.</param>
        /// <returns>A QueryArgument wrapping the FontBridgeConfigRecordDto.</returns>
        public static implicit operator QueryArgument(FontBridgeConfigRecordDto val) => (RealmValue)val;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public TypeInfo GetTypeInfo()
        {
            // Type information for reflection comes from the accessor, so it reflects the current
            // managed or unmanaged state.
            return Accessor.GetTypeInfo(this);
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            // Null is never equal, even to an invalid object.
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

            // For any other realm object, the accessors decide equality, so two instances can be
            // equal without being the same reference.
            return obj is IRealmObjectBase irb && Accessor.Equals(irb.Accessor);
        }

        /// <inheritdoc />
        public override int GetHashCode() => IsManaged ? Accessor.GetHashCode() : base.GetHashCode();

        /// <inheritdoc />
        public override string ToString() => Accessor.ToString();
        [EditorBrowsable(EditorBrowsableState.Never), Realms.Preserve(AllMembers = true)]
        private class FontBridgeConfigRecordDtoObjectHelper : Realms.Weaving.IRealmObjectHelper
        {
            public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults)
            {
                // Copying into the realm is done by SetManagedAccessor, so this path throws if it
                // is ever reached.
                throw new InvalidOperationException("This method should not be called for source generated classes.");
            }

            public ManagedAccessor CreateAccessor()
            {
                // Realm uses this to get the database-backed accessor that it then passes to
                // SetManagedAccessor.
                return new FontBridgeConfigRecordDtoManagedAccessor();
            }

            public IRealmObjectBase CreateInstance()
            {
                return new FontBridgeConfigRecordDto();
            }

            public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
            {
                // Always reports success: the key is whatever Id holds, including an empty string.
                value = ((IFontBridgeConfigRecordDtoAccessor)instance.Accessor).Id;
                return true;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Realms.Preserve(AllMembers = true)]
        private class FontBridgeConfigRecordDtoManagedAccessor : ManagedAccessor, IFontBridgeConfigRecordDtoAccessor
        {
            public string Id
            {
                get => (string)GetValue("id");
                // The primary key is written with SetValueUnique; the unmanaged SetValue shown
                // below throws for "id".
                set => SetValueUnique("id", value);
            }

            public bool InstallFonts
            {
                get => (bool)GetValue("installFonts");
                set => SetValue("installFonts", value);
            }

            public string DownloadFolder
            {
                get => (string)GetValue("downloadFolder");
                set => SetValue("downloadFolder", value);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Realms.Preserve(AllMembers = true)]
        private class FontBridgeConfigRecordDtoUnmanagedAccessor : UnmanagedAccessor, IFontBridgeConfigRecordDtoAccessor
        {
            /// <summary>
            /// The unmanaged accessor reports the schema built in the static constructor.
            /// </summary>
            public override ObjectSchema ObjectSchema => RealmSchema;

            /// <summary>
            /// Starts as an empty string, so an unsaved record has a non-null key.
            /// </summary>
            private string _id = string.Empty;
            public string Id
            {
                get => _id;
                set
                {
                    _id = value;
                    // Notifies any subscribed callback on every assignment, even when the value is
                    // unchanged.
                    RaisePropertyChanged(nameof(Id));
                }
            }

            /// <summary>
            /// Starts as true, unlike the bool default of false that the skipDefaults check in
            /// SetManagedAccessor tests against.
            /// </summary>
            private bool _installFonts = true;
            public bool InstallFonts
            {
                get => _installFonts;
                set
                {
                    _installFonts = value;
                    RaisePropertyChanged(nameof(InstallFonts));
                }
            }

            private string _downloadFolder = string.Empty;
            public string DownloadFolder
            {
                get => _downloadFolder;
                set
                {
                    _downloadFolder = value;
                    RaisePropertyChanged(nameof(DownloadFolder));
                }
            }

            public FontBridgeConfigRecordDtoUnmanagedAccessor(Type objectType) : base(objectType)
            {
            }

            /// <summary>
            /// Properties are looked up by their stored names ("installFonts"), not their C# names,
            /// and an unknown name throws MissingMemberException.
            /// </summary>
            public override RealmValue GetValue(string propertyName)
            {
                return propertyName switch
                {
                    "id" => _id,
                    "installFonts" => _installFonts,
                    "downloadFolder" => _downloadFolder,
                    _ => throw new MissingMemberException("The object does not have a gettable Realm property with name " + propertyName),
                };
            }

            public override void SetValue(string propertyName, RealmValue val)
            {
                switch (propertyName)
                {
                    case "id":
                        // This guard keeps primary-key writes on the SetValueUnique path, which
                        // matches how the managed accessor writes Id.
                        throw new InvalidOperationException("Cannot set the value of a primary key property with SetValue. You need to use SetValueUnique");
                    case "installFonts":
                        // The RealmValue is converted to bool before the property setter runs, so
                        // the change notification fires as well.
                        InstallFonts = (bool)val;
                        break;
                    case "downloadFolder":
                        DownloadFolder = (string)val;
                        break;
                    default:
                        throw new MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
                }
            }

            public override void SetValueUnique(string propertyName, RealmValue val)
            {
                // Only the primary key may be set through SetValueUnique; every other name throws.
                if (propertyName != "id")
                {
                    throw new InvalidOperationException("Cannot set the value of non primary key property (" + propertyName + ") with SetValueUnique");
                }

                // The value goes through the Id setter, so a change notification is raised here
                // too.
                Id = (string)val;
            }

            /// <summary>
            /// The record has no list, set or dictionary properties, so each collection getter
            /// throws for any name.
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

        [EditorBrowsable(EditorBrowsableState.Never), Realms.Preserve(AllMembers = true)]
        internal interface IFontBridgeConfigRecordDtoAccessor : IRealmAccessor
        {
            /// <summary>
            /// Both accessors implement these three properties, so the outer class can switch
            /// between them without changing its property code.
            /// </summary>
            string Id { get; set; }

            bool InstallFonts { get; set; }

            string DownloadFolder { get; set; }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Realms.Preserve(AllMembers = true)]
        private class FontBridgeConfigRecordDtoSerializer : RealmObjectSerializerBase<FontBridgeConfigRecordDto>
        {
            /// <summary>
            /// Must match the name passed to the schema builder so the serializer and the schema
            /// refer to the same table.
            /// </summary>
            public override string SchemaName => "FontBridgeConfigRecords";

            protected override void SerializeValue(MongoDB.Bson.Serialization.BsonSerializationContext context, MongoDB.Bson.Serialization.BsonSerializationArgs args, FontBridgeConfigRecordDto value)
            {
                // Writes a single BSON document with the fields in the order id, installFonts,
                // downloadFolder, under their stored names.
                context.Writer.WriteStartDocument();
                WriteValue(context, args, "id", value.Id);
                WriteValue(context, args, "installFonts", value.InstallFonts);
                WriteValue(context, args, "downloadFolder", value.DownloadFolder);
                context.Writer.WriteEndDocument();
            }

            /// <summary>
            /// Reading starts from a new unmanaged instance, so values read from BSON go into the
            /// unmanaged fields and trigger their notifications.
            /// </summary>
            protected override FontBridgeConfigRecordDto CreateInstance() => new FontBridgeConfigRecordDto();

            protected override void ReadValue(FontBridgeConfigRecordDto instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
                switch (name)
                {
                    // Each known field is read with the serializer registered for its C# type and
                    // assigned through the public property.
                    case "id":
                        instance.Id = MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<string>(MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>(), context);
                        break;
                    case "installFonts":
                        instance.InstallFonts = MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<bool>(MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<bool>(), context);
                        break;
                    case "downloadFolder":
                        instance.DownloadFolder = MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<string>(MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>(), context);
                        break;
                    default:
                        // Unknown fields are skipped, so a document with extra fields still reads
                        // without error.
                        context.Reader.SkipValue();
                        break;
                }
            }

            /// <summary>
            /// With no array or embedded document properties, these hooks have nothing to read and
            /// leave the instance unchanged.
            /// </summary>
            protected override void ReadArrayElement(FontBridgeConfigRecordDto instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
            }

            protected override void ReadDocumentField(FontBridgeConfigRecordDto instance, string name, string fieldName, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
            }
        }
        #endregion
    }
}
