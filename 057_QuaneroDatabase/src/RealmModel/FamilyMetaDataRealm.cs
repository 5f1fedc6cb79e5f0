/*
 * Stores a font family's name, foundry and URL as a Realm embedded object. The three values can
 * also be serialized to BSON. Every public property reads and writes through a swappable accessor.
 * A new instance holds its values in a lazily created unmanaged accessor. When Realm manages the
 * object, SetManagedAccessor installs a managed accessor and copies the current values into it.
 * The static constructor builds the shared schema and registers the BSON serializer once, before
 * any instance is used. PropertyChanged subscriptions follow whichever accessor is current, so
 * they survive the switch from unmanaged to managed.
 */
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Serializers;
using PropertyChanged;
using Realms;
using Realms.Weaving;
using Realms.Schema;
using Realms.Serialization;
using Quanero.Sharable.Common.DataModal.Database;
namespace Quanero.Database.RealmModel
{
    /// <summary>
    /// Embedded Realm type holding three string properties, with no primary key. It is reachable
    /// only through its owning object, which the Parent property returns.
    /// </summary>
    [Realms.GeneratedAttribute]
    [Realms.WovenAttribute(typeof(FamilyMetaDataRealm.FamilyMetaDataRealmObjectHelper))]
    [Realms.PreserveAttribute(AllMembers = true)]
    public class FamilyMetaDataRealm : IEmbeddedObject, IRealmObjectBase, ISettableManagedAccessor, INotifyPropertyChanged, IReflectableType
    {
        /// <summary>
        /// Schema built once in the static constructor; the unmanaged accessor reports it as its
        /// ObjectSchema, so both share one definition.
        /// </summary>
        [ObfuscationAttribute]
	    public static Realms.Schema.ObjectSchema RealmSchema;
	    
	    /// <summary>
	    /// Stays null until Accessor is first read or SetManagedAccessor assigns it; callers use
	    /// the Accessor property instead of this field.
	    /// </summary>
	    private IFamilyMetaDataRealmAccessor _accessor = null;
        
        [DoNotNotify]
        public string FamilyName
        {
            get
            {
                return Accessor.FamilyName;
            }
            set
            {
                Accessor.FamilyName = value;
            }
        }

        [DoNotNotify]
        public string FoundryName
        {
            get
            {
                return Accessor.FoundryName;
            }
            set
            {
                Accessor.FoundryName = value;
            }
        }

        [DoNotNotify]
        public string FamilyUrl
        {
            get
            {
                return Accessor.FamilyUrl;
            }
            set
            {
                Accessor.FamilyUrl = value;
            }
        }

        /// <summary>
        /// Copies the three values from a FamilyMetaData, so metaData must not be null. Each
        /// assignment goes through Accessor, which creates the unmanaged accessor and stores the
        /// value there until the object is added to a realm.
        /// </summary>
        public FamilyMetaDataRealm(FamilyMetaData metaData)
        {
            this.FamilyName = metaData.FamilyName;
            this.FoundryName = metaData.FoundryName;
            this.FamilyUrl = metaData.FamilyUrl; 
        }

        /// <summary>
        /// Runs once per type load. The property names added here are the exact keys used by the
        /// managed accessor's GetValue and SetValue and by the serializer. Renaming one in a single
        /// place breaks reads for that property.
        /// </summary>
        [Realms.PreserveAttribute]
        static FamilyMetaDataRealm()
        {
            // Declared as EmbeddedObject, so instances cannot be stored as top-level objects and
            // TryGetPrimaryKeyValue has nothing to return.
            var schemaBuilder = new Realms.Schema.ObjectSchema.Builder("FamilyMetaDataRealm", ObjectSchema.ObjectType.EmbeddedObject);
            schemaBuilder.Add(Realms.Schema.Property.Primitive("FamilyName", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, "FamilyName"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("FoundryName", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, "FoundryName"));
            schemaBuilder.Add(Realms.Schema.Property.Primitive("FamilyUrl", Realms.RealmValueType.String, isPrimaryKey: false, indexType: Realms.IndexType.None, isNullable: false, "FamilyUrl"));
            RealmSchema = schemaBuilder.Build();

            // Registering here ties serializer setup to the first use of the type, so BSON
            // conversion works without a separate setup call.
            Realms.Serialization.RealmObjectSerializer.Register(new FamilyMetaDataRealmSerializer());
        }

        /// <summary>
        /// Parameterless path used by the object helper and the serializer; it leaves the accessor
        /// unset so it is created lazily or supplied by SetManagedAccessor.
        /// </summary>
        private FamilyMetaDataRealm()
        {
        }

        Realms.IRealmAccessor IRealmObjectBase.Accessor => Accessor;

        /// <summary>
        /// The first read on an unmanaged instance creates the unmanaged accessor; later reads
        /// reuse it until SetManagedAccessor replaces it.
        /// </summary>
        private IFamilyMetaDataRealmAccessor Accessor => _accessor ?? (_accessor = new FamilyMetaDataRealmUnmanagedAccessor(typeof(FamilyMetaDataRealm)));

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
        /// For an embedded object this is the object that contains it; the value comes from the
        /// accessor's GetParent.
        /// </summary>
        [IgnoreDataMember, XmlIgnore]
        public Realms.IRealmObjectBase Parent => Accessor.GetParent();

        /// <summary>
        /// Swaps in the managed accessor. The old accessor is captured before _accessor is
        /// overwritten so its values can still be read. Values are copied only when a helper is
        /// passed and an old accessor existed. An instance whose properties were never touched has
        /// no old accessor, so nothing is copied.
        /// </summary>
        void Realms.ISettableManagedAccessor.SetManagedAccessor(Realms.IRealmAccessor managedAccessor, Realms.Weaving.IRealmObjectHelper helper, bool update, bool skipDefaults)
        {
            var realmAccessor = (IFamilyMetaDataRealmAccessor)managedAccessor;
            var oldAccessor = _accessor;
			this._accessor = realmAccessor;
            if (helper != null && oldAccessor != null)
            {
                realmAccessor.FamilyName = oldAccessor.FamilyName;
                realmAccessor.FoundryName = oldAccessor.FoundryName;
                realmAccessor.FamilyUrl = oldAccessor.FamilyUrl;
            }

            // Existing handlers were attached to the old accessor, so they are subscribed again on
            // the new one to keep receiving changes.
            if (_propertyChanged != null)
            {
                this.SubscribeForNotifications();
            }
        }

        private event PropertyChangedEventHandler _propertyChanged;
        
        /// <summary>
        /// Subscribes to the accessor only when the first handler is added and unsubscribes when
        /// the last is removed. Adding two handlers therefore makes one subscription, not two.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (_propertyChanged == null)
                {
                    this.SubscribeForNotifications();
                }

                _propertyChanged += value;
            }

            remove
            {
                _propertyChanged -= value;

                if (_propertyChanged == null)
                {
                    this.UnsubscribeFromNotifications();
                }
            }
        }
        
        /// <summary>
        /// Callback handed to the accessor; CallerMemberName only supplies a default, because the
        /// accessor passes the changed property's name.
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
        /// A RealmValue of type Null converts to a null reference; any other value must hold a
        /// FamilyMetaDataRealm for AsRealmObject to succeed.
        /// </summary>
        public static explicit operator FamilyMetaDataRealm(RealmValue val) => val.Type == RealmValueType.Null ? null : val.AsRealmObject<FamilyMetaDataRealm>();

        /// <summary>
        /// Maps a null reference to RealmValue.Null; the QueryArgument conversion below relies on
        /// this, so null can be used as a query argument.
        /// </summary>
        public static implicit operator RealmValue(FamilyMetaDataRealm val) => val == null ? RealmValue.Null : RealmValue.Object(val);

        public static implicit operator Realms.QueryArgument(FamilyMetaDataRealm val) => (RealmValue)val;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public TypeInfo GetTypeInfo() => Accessor.GetTypeInfo(this);

        /// <summary>
        /// Order matters. Reference identity is checked first. An InvalidObject counts as equal
        /// only when this object is no longer valid. Any other Realm object is compared by
        /// accessor, so two managed wrappers of the same stored object are equal.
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

			if (obj is InvalidObject)
			{
				return !IsValid;
			}

			if (!(obj is IRealmObjectBase other))
			{
				return false;
			}

			return this.Accessor.Equals(other.Accessor);
		}

        /// <summary>
        /// An unmanaged object hashes by reference. A managed one hashes through its accessor. The
        /// hash code therefore changes when the object becomes managed, and a hashed collection
        /// holding it from before then will not find it.
        /// </summary>
        public override int GetHashCode() => IsManaged ? this.Accessor.GetHashCode() : base.GetHashCode();

		public override string ToString() => Accessor.ToString();

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class FamilyMetaDataRealmObjectHelper : Realms.Weaving.IRealmObjectHelper
        {
            /// <summary>
            /// Copying is done through SetManagedAccessor instead, so reaching this method is
            /// treated as an error.
            /// </summary>
            public void CopyToRealm(Realms.IRealmObjectBase instance, bool update, bool skipDefaults) => throw new System.InvalidOperationException("This method should not be called for source generated classes.");

            public Realms.ManagedAccessor CreateAccessor() => new FamilyMetaDataRealmManagedAccessor();

            public Realms.IRealmObjectBase CreateInstance() => new FamilyMetaDataRealm();

            /// <summary>
            /// Always reports no key and sets value to Null, because an embedded object has no
            /// primary key.
            /// </summary>
            public bool TryGetPrimaryKeyValue(Realms.IRealmObjectBase instance, out Realms.RealmValue value)
            {
                value = Realms.RealmValue.Null;
                return false;
            }
        }

                /// <summary>
                /// Reads and writes go to the stored object by the property names registered in the
                /// schema; the returned RealmValue is cast to string.
                /// </summary>
                [EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class FamilyMetaDataRealmManagedAccessor : Realms.ManagedAccessor, IFamilyMetaDataRealmAccessor
        {
            public string FamilyName
            {
                get => (string)GetValue("FamilyName");
                set => SetValue("FamilyName", value);
            }

            public string FoundryName
            {
                get => (string)GetValue("FoundryName");
                set => SetValue("FoundryName", value);
            }

            public string FamilyUrl
            {
                get => (string)GetValue("FamilyUrl");
                set => SetValue("FamilyUrl", value);
            }
            
        }
        
        /// <summary>
        /// Keeps values in plain fields while the object is not in a realm. Every setter raises a
        /// change notification on each assignment, even when the value does not change.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class FamilyMetaDataRealmUnmanagedAccessor : Realms.UnmanagedAccessor, IFamilyMetaDataRealmAccessor
        {
            public override Realms.Schema.ObjectSchema ObjectSchema => RealmSchema;

            private string _familyName;

            public string FamilyName
            {
                get => _familyName;
                set
                {
                    _familyName = value;
                    RaisePropertyChanged(nameof(FamilyName));
                }
            }

            private string _foundryName;

            public string FoundryName
            {
                get => _foundryName;
                set
                {
                    _foundryName = value;
                    RaisePropertyChanged(nameof(FoundryName));
                }
            }

            private string _familyUrl;

            public string FamilyUrl
            {
                get => _familyUrl;
                set
                {
                    _familyUrl = value;
                    RaisePropertyChanged(nameof(FamilyUrl));
                }
            }

            public FamilyMetaDataRealmUnmanagedAccessor(System.Type objectType) : base(objectType)
            {
            }

            /// <summary>
            /// Serves name-based access for the three schema properties; any other name throws
            /// MissingMemberException instead of returning a default.
            /// </summary>
            public override RealmValue GetValue(string propertyName)
            {
                return propertyName switch
                {
                    "FamilyName" => _familyName,
                    "FoundryName" => _foundryName,
                    "FamilyUrl" => _familyUrl,
                    _ => throw new System.MissingMemberException("The object does not have a gettable Realm property with name " + propertyName),
                };
            }

            /// <summary>
            /// Routes through the typed setters, so a set by name also raises the change
            /// notification; unknown names throw MissingMemberException.
            /// </summary>
            public override void SetValue(string propertyName, RealmValue val)
            {
                switch (propertyName)
                {
                    case "FamilyName":
                        FamilyName = (string)val;
                        break;
                    case "FoundryName":
                        FoundryName = (string)val;
                        break;
                    case "FamilyUrl":
                        FamilyUrl = (string)val;
                        break;
                    default:
                        throw new System.MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
                }
            }

            /// <summary>
            /// No property here is a primary key, so setting a value uniquely is rejected.
            /// </summary>
            public override void SetValueUnique(string propertyName, RealmValue val) => throw new System.InvalidOperationException("Cannot set the value of an non primary key property with SetValueUnique");

            /// <summary>
            /// The schema has no list, set or dictionary properties, so each collection getter
            /// throws for every name.
            /// </summary>
            public override System.Collections.Generic.IList<T> GetListValue<T>(string propertyName) => throw new System.MissingMemberException("The object does not have a Realm list property with name " + propertyName);

            public override System.Collections.Generic.ISet<T> GetSetValue<T>(string propertyName) => throw new System.MissingMemberException("The object does not have a Realm set property with name " + propertyName);

            public override System.Collections.Generic.IDictionary<string, TValue> GetDictionaryValue<TValue>(string propertyName) => throw new System.MissingMemberException("The object does not have a Realm dictionary property with name " + propertyName);
        }

                /// <summary>
                /// Converts the object to and from a BSON document for Realm's serialization, keyed
                /// by the schema name.
                /// </summary>
                [EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class FamilyMetaDataRealmSerializer : RealmObjectSerializerBase<FamilyMetaDataRealm>
        {
            public override string SchemaName => "FamilyMetaDataRealm";

            /// <summary>
            /// Writes one document with the three fields in a fixed order; reading does not depend
            /// on that order because ReadValue matches by name.
            /// </summary>
            protected override void SerializeValue(BsonSerializationContext context, BsonSerializationArgs args, FamilyMetaDataRealm value)
            {
                context.Writer.WriteStartDocument();
                WriteValue(context, args, "FamilyName", value.FamilyName);
                WriteValue(context, args, "FoundryName", value.FoundryName);
                WriteValue(context, args, "FamilyUrl", value.FamilyUrl);
                context.Writer.WriteEndDocument();
            }

            protected override FamilyMetaDataRealm CreateInstance() => new FamilyMetaDataRealm();


            /// <summary>
            /// Each known field is read with the registered string serializer. Unknown field names
            /// are skipped with SkipValue, so a document with extra fields still deserializes.
            /// Skipping also keeps the reader aligned for the next field.
            /// </summary>
            protected override void ReadValue(FamilyMetaDataRealm instance, string name, BsonDeserializationContext context)
            {
                switch (name)
                {
                    case "FamilyName":
                        instance.FamilyName = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "FoundryName":
                        instance.FoundryName = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "FamilyUrl":
                        instance.FamilyUrl = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    default:
                        context.Reader.SkipValue();
                        break;
                }
            }

            /// <summary>
            /// No property is an array, so there is nothing to read per element.
            /// </summary>
            protected override void ReadArrayElement(FamilyMetaDataRealm instance, string name, BsonDeserializationContext context)
            {
            }


            /// <summary>
            /// No property is a nested document or dictionary, so nested fields are not read.
            /// </summary>
            protected override void ReadDocumentField(FamilyMetaDataRealm instance, string name, string fieldName, BsonDeserializationContext context)
            {
            }
        }

                /// <summary>
                /// Common contract for the managed and unmanaged accessors, which lets the class
                /// replace one with the other without changing its properties.
                /// </summary>
                [EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        internal interface IFamilyMetaDataRealmAccessor : Realms.IRealmAccessor
        {
            string FamilyName { get; set; }
            string FoundryName { get; set; }
            string FamilyUrl { get; set; }
        }
    }
}
