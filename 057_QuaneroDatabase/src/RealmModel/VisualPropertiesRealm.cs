/*
 * Stores five optional numeric measures (Width, XHeight, Weight, Slant and Contrast) as a Realm
 * embedded object, and can be built from a VisualProperties value. Each public property only
 * forwards to an accessor. Until the object is added to a realm, that accessor is an unmanaged one
 * that keeps plain fields. SetManagedAccessor then swaps in a managed accessor that reads and
 * writes through the realm, copying the held values across. The static constructor builds the
 * schema and registers a BSON serializer that writes and reads the same five fields, and
 * PropertyChanged subscriptions follow whichever accessor is current.
 */
using MongoDB.Bson;
using MongoDB.Bson.IO;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Options;
using Quanero.Sharable.Common.DataModal.Database;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using Realms;
using Realms.Schema;
using Realms.Serialization;
using Realms.Weaving;
using Realms.Exceptions;
using System;
using Realms.Dynamic;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Collections;
namespace Quanero.Database.RealmModel
{
    /// <summary>
    /// The helper type named in WovenAttribute is how Realm creates bare instances and managed
    /// accessors for this class.
    /// </summary>
    [global::Realms.GeneratedAttribute]
    [global::Realms.WovenAttribute(typeof(global::Quanero.Database.RealmModel.VisualPropertiesRealm.VisualPropertiesRealmObjectHelper))]
    [global::Realms.PreserveAttribute(AllMembers = true)]
    public class VisualPropertiesRealm : global::Realms.IEmbeddedObject, global::Realms.IRealmObjectBase, global::Realms.ISettableManagedAccessor, global::System.ComponentModel.INotifyPropertyChanged, global::System.Reflection.IReflectableType
    {
        /// <summary>
        /// Set once by the static constructor. The unmanaged accessor returns this same instance as
        /// its ObjectSchema, so every unmanaged object shares it.
        /// </summary>
        [global::System.Reflection.ObfuscationAttribute(Exclude = true)]
        public static global::Realms.Schema.ObjectSchema RealmSchema;

        /// <summary>
        /// Stays null until Accessor first creates an unmanaged accessor, and is replaced in
        /// SetManagedAccessor when the object becomes managed.
        /// </summary>
        private global::Quanero.Database.RealmModel.VisualPropertiesRealm.IVisualPropertiesRealmAccessor _accessor;
    
        /// <summary>
        /// Each of the five properties reads and writes only through Accessor, so one getter serves
        /// both unmanaged and managed objects. DoNotNotify keeps the PropertyChanged weaver from
        /// adding notifications, because the accessors raise their own.
        /// </summary>
        [global::PropertyChanged.DoNotNotify]
        public int? Width
        {
            get => Accessor.Width;
            set => Accessor.Width = value;
        }

        [global::PropertyChanged.DoNotNotify]
        public double? XHeight
        {
            get => Accessor.XHeight;
            set => Accessor.XHeight = value;
        }

        [global::PropertyChanged.DoNotNotify]
        public double? Weight
        {
            get => Accessor.Weight;
            set => Accessor.Weight = value;
        }

        [global::PropertyChanged.DoNotNotify]
        public int? Slant
        {
            get => Accessor.Slant;
            set => Accessor.Slant = value;
        }

        [global::PropertyChanged.DoNotNotify]
        public double? Contrast
        {
            get => Accessor.Contrast;
            set => Accessor.Contrast = value;
        }

        /// <summary>
        /// _accessor is null here, so the first setter creates an unmanaged accessor and the new
        /// object starts unmanaged. Each assignment raises a change notification, but no handler
        /// can be attached yet. A null argument throws at the first read.
        /// </summary>
        public VisualPropertiesRealm(VisualProperties visualProperties)
        {
            Width = visualProperties.Width;
            XHeight = visualProperties.XHeight;
            Weight = visualProperties.Weight;
            Slant = visualProperties.Slant;
            Contrast = visualProperties.Contrast;
        }

        /// <summary>
        /// Runs before any use of the type, so RealmSchema and the serializer registration exist
        /// before any instance or accessor needs them.
        /// </summary>
        [global::Realms.PreserveAttribute]
        static VisualPropertiesRealm()
        {
            // Declared as an embedded object, so it has no primary key and is stored only inside a
            // parent object.
            var schemaBuilder = new global::Realms.Schema.ObjectSchema.Builder("VisualPropertiesRealm", global::Realms.Schema.ObjectSchema.ObjectType.EmbeddedObject);
            // Each property is a nullable, unindexed primitive. Its name must match the strings
            // used by the managed accessor, the unmanaged accessor and the serializer.
            schemaBuilder.Add(global::Realms.Schema.Property.Primitive("Width", global::Realms.RealmValueType.Int, isPrimaryKey: false, indexType: global::Realms.IndexType.None, isNullable: true, managedName: "Width"));
            schemaBuilder.Add(global::Realms.Schema.Property.Primitive("XHeight", global::Realms.RealmValueType.Double, isPrimaryKey: false, indexType: global::Realms.IndexType.None, isNullable: true, managedName: "XHeight"));
            schemaBuilder.Add(global::Realms.Schema.Property.Primitive("Weight", global::Realms.RealmValueType.Double, isPrimaryKey: false, indexType: global::Realms.IndexType.None, isNullable: true, managedName: "Weight"));
            schemaBuilder.Add(global::Realms.Schema.Property.Primitive("Slant", global::Realms.RealmValueType.Int, isPrimaryKey: false, indexType: global::Realms.IndexType.None, isNullable: true, managedName: "Slant"));
            schemaBuilder.Add(global::Realms.Schema.Property.Primitive("Contrast", global::Realms.RealmValueType.Double, isPrimaryKey: false, indexType: global::Realms.IndexType.None, isNullable: true, managedName: "Contrast"));

            RealmSchema = schemaBuilder.Build();

            // Registration lets Realm's BSON serialization find VisualPropertiesRealmSerializer
            // for this type.
            global::Realms.Serialization.RealmObjectSerializer.Register(new VisualPropertiesRealmSerializer());
        }

        /// <summary>
        /// Used by the helper and the serializer to make bare instances. _accessor is left null, so
        /// the object stays unmanaged until Realm calls SetManagedAccessor.
        /// </summary>
        private VisualPropertiesRealm()
        {
        }

        /// <summary>
        /// Gives Realm the same lazily created accessor that the typed properties use.
        /// </summary>
        global::Realms.IRealmAccessor global::Realms.IRealmObjectBase.Accessor => Accessor;

        /// <summary>
        /// Lazily creates the unmanaged accessor on first access, so an object that has never been
        /// touched allocates no accessor.
        /// </summary>
        private global::Quanero.Database.RealmModel.VisualPropertiesRealm.IVisualPropertiesRealmAccessor Accessor => _accessor ?? (_accessor = new global::Quanero.Database.RealmModel.VisualPropertiesRealm.VisualPropertiesRealmUnmanagedAccessor(typeof(global::Quanero.Database.RealmModel.VisualPropertiesRealm)));

        /// <summary>
        /// The status members below are kept out of data-contract and XML serialization, because
        /// they describe storage state rather than data.
        /// </summary>
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute]
        [XmlIgnore]
        public bool IsManaged => Accessor.IsManaged;

        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute]
        [XmlIgnore]
        public bool IsValid => Accessor.IsValid;

        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute]
        [XmlIgnore]
        public bool IsFrozen => Accessor.IsFrozen;

        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute]
        [XmlIgnore]
        public global::Realms.Realm Realm => Accessor.Realm;

        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute]
        [XmlIgnore]
        public global::Realms.Schema.ObjectSchema ObjectSchema => Accessor.ObjectSchema;

        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute]
        [XmlIgnore]
        public global::Realms.DynamicObjectApi DynamicApi => Accessor.DynamicApi;

        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute]
        [XmlIgnore]
        public int BacklinksCount => Accessor.BacklinksCount;

        /// <summary>
        /// For an embedded object, this is what the accessor reports as the object that owns it.
        /// </summary>
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute]
        [XmlIgnore]
        public global::Realms.IRealmObjectBase Parent => Accessor.GetParent();

        /// <summary>
        /// Realm calls this when it attaches the object. The previous accessor is kept in self so
        /// its values can be copied into the new managed accessor. Copying happens only when a
        /// helper is given and a previous accessor existed.
        /// </summary>
        void global::Realms.ISettableManagedAccessor.SetManagedAccessor(global::Realms.IRealmAccessor managedAccessor, global::Realms.Weaving.IRealmObjectHelper? helper, bool update, bool skipDefaults)
        {
            var accessor = (global::Quanero.Database.RealmModel.VisualPropertiesRealm.IVisualPropertiesRealmAccessor)managedAccessor;
            var self = _accessor;
            _accessor = accessor;
            if (helper is not null && self is not null)
            {
                // With skipDefaults true, null values are not written, so the stored value is
                // kept. For example, Width=3 with Slant=null writes Width but leaves Slant
                // unchanged. With skipDefaults false, all five values are written, nulls included.
                if (!skipDefaults || self.Width != null)
                {
                    accessor.Width = self.Width;
                }

                if (!skipDefaults || self.XHeight != null)
                {
                    accessor.XHeight = self.XHeight;
                }

                if (!skipDefaults || self.Weight != null)
                {
                    accessor.Weight = self.Weight;
                }

                if (!skipDefaults || self.Slant != null)
                {
                    accessor.Slant = self.Slant;
                }

                if (!skipDefaults || self.Contrast != null)
                {
                    accessor.Contrast = self.Contrast;
                }
            }

            // Existing handlers were subscribed on the old accessor, so they are subscribed again
            // on the new one to keep receiving changes.
            if (_propertyChanged is not null)
            {
                SubscribeForNotifications();
            }
        }

        /// <summary>
        /// Backing delegate. When it is null, there are no subscribers and the accessor is not
        /// subscribed either.
        /// </summary>
        private event PropertyChangedEventHandler? _propertyChanged;

        public event PropertyChangedEventHandler? PropertyChanged
        {
            // The accessor is subscribed only when the first handler arrives, so adding more
            // handlers does not subscribe it again.
            add
            {
                if (_propertyChanged == null)
                {
                    SubscribeForNotifications();
                }

                _propertyChanged += value;
            }

            // The accessor is unsubscribed only after the last handler has been removed.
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
        /// Passed to the accessor as its callback, and the accessor supplies the property name.
        /// Called with no argument, the name defaults to the caller's member name.
        /// </summary>
        private void RaisePropertyChanged([CallerMemberName] string propertyName = "")
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Goes through Accessor, so it attaches to whichever accessor is current at the time of
        /// the call.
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
        /// A RealmValue of type Null becomes a null reference, and any other value is read as this
        /// object type.
        /// </summary>
        public static explicit operator global::Quanero.Database.RealmModel.VisualPropertiesRealm?(global::Realms.RealmValue val) => val.Type == global::Realms.RealmValueType.Null
            ? null
            : val.AsRealmObject<global::Quanero.Database.RealmModel.VisualPropertiesRealm>();
        /// <summary>
        /// A null reference becomes RealmValue.Null, so the two conversions round-trip null.
        /// </summary>
        public static implicit operator global::Realms.RealmValue(global::Quanero.Database.RealmModel.VisualPropertiesRealm? val) => val == null
            ? global::Realms.RealmValue.Null
            : global::Realms.RealmValue.Object(val);
        /// <summary>
        /// Goes through the RealmValue conversion, so these objects can be passed as query
        /// arguments.
        /// </summary>
        public static implicit operator global::Realms.QueryArgument(global::Quanero.Database.RealmModel.VisualPropertiesRealm? val) => (global::Realms.RealmValue)val;

        /// <summary>
        /// Supports IReflectableType by asking the current accessor for the type info.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public global::System.Reflection.TypeInfo GetTypeInfo() => Accessor.GetTypeInfo(this);
        /// <summary>
        /// Checks are made in order: null gives false and the same reference gives true. An
        /// InvalidObject counts as equal only when this object is no longer valid. Any other realm
        /// object is compared through its accessor, and anything that is not a realm object gives
        /// false.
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

            if (obj is global::Realms.InvalidObject)
            {
                return !IsValid;
            }

            var other = obj as global::Realms.IRealmObjectBase;
            if (other == null)
            {
                return false;
            }
            return Accessor.Equals(other.Accessor);
        }

        /// <summary>
        /// Managed objects hash through the accessor, to match Equals, and unmanaged ones use the
        /// reference hash. So one instance's hash code can change when it is added to a realm.
        /// </summary>
        public override int GetHashCode()
        {
            return IsManaged ? Accessor.GetHashCode() : base.GetHashCode();
        }

        /// <summary>
        /// The text comes entirely from the current accessor.
        /// </summary>
        public override string ToString() => Accessor.ToString();

        /// <summary>
        /// This is how Realm builds instances and managed accessors for this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::Realms.PreserveAttribute(AllMembers = true)]
        private class VisualPropertiesRealmObjectHelper : global::Realms.Weaving.IRealmObjectHelper
        {
            /// <summary>
            /// This always throws. Values are copied into the realm by SetManagedAccessor instead.
            /// </summary>
            public void CopyToRealm(global::Realms.IRealmObjectBase instance, bool update, bool skipDefaults) => throw new InvalidOperationException("This method should not be called for source generated classes.");
            /// <summary>
            /// Realm attaches the accessor created here through SetManagedAccessor.
            /// </summary>
            public global::Realms.ManagedAccessor CreateAccessor() => new global::Quanero.Database.RealmModel.VisualPropertiesRealm.VisualPropertiesRealmManagedAccessor();
            public global::Realms.IRealmObjectBase CreateInstance() => new global::Quanero.Database.RealmModel.VisualPropertiesRealm();
            /// <summary>
            /// The schema is embedded and has no primary key, so this always returns false with a
            /// Null value.
            /// </summary>
            public bool TryGetPrimaryKeyValue(global::Realms.IRealmObjectBase instance, out global::Realms.RealmValue value)
            {
                value = global::Realms.RealmValue.Null;
                return false;
            }
        }

        /// <summary>
        /// Reads and writes each property by name through ManagedAccessor, casting the RealmValue
        /// to the nullable type. The names must match the schema.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::Realms.PreserveAttribute(AllMembers = true)]
        private class VisualPropertiesRealmManagedAccessor : global::Realms.ManagedAccessor, global::Quanero.Database.RealmModel.VisualPropertiesRealm.IVisualPropertiesRealmAccessor
        {
            public int? Width
            {
                get => (int?)GetValue("Width");
                set => SetValue("Width", value);
            }

            public double? XHeight
            {
                get => (double?)GetValue("XHeight");
                set => SetValue("XHeight", value);
            }

            public double? Weight
            {
                get => (double?)GetValue("Weight");
                set => SetValue("Weight", value);
            }

            public int? Slant
            {
                get => (int?)GetValue("Slant");
                set => SetValue("Slant", value);
            }

            public double? Contrast
            {
                get => (double?)GetValue("Contrast");
                set => SetValue("Contrast", value);
            }

        }

        /// <summary>
        /// Holds values in plain fields before the object is managed. Every setter raises a change
        /// notification, even when the value does not change.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::Realms.PreserveAttribute(AllMembers = true)]
        private class VisualPropertiesRealmUnmanagedAccessor : global::Realms.UnmanagedAccessor, global::Quanero.Database.RealmModel.VisualPropertiesRealm.IVisualPropertiesRealmAccessor
        {
            /// <summary>
            /// All fields start as null, so an object with no values set reads null for every
            /// property.
            /// </summary>
            private int? _width;
            private double? _xHeight;
            private double? _weight;
            private int? _slant;
            private double? _contrast;

            /// <summary>
            /// Returns the static schema, so an unmanaged object still describes its properties
            /// before it is stored.
            /// </summary>
            public override global::Realms.Schema.ObjectSchema ObjectSchema => global::Quanero.Database.RealmModel.VisualPropertiesRealm.RealmSchema;

            public int? Width
            {
                get => _width;
                set
                {
                    _width = value;
                    RaisePropertyChanged("Width");
                }
            }

            public double? XHeight
            {
                get => _xHeight;
                set
                {
                    _xHeight = value;
                    RaisePropertyChanged("XHeight");
                }
            }

            public double? Weight
            {
                get => _weight;
                set
                {
                    _weight = value;
                    RaisePropertyChanged("Weight");
                }
            }

            public int? Slant
            {
                get => _slant;
                set
                {
                    _slant = value;
                    RaisePropertyChanged("Slant");
                }
            }

            public double? Contrast
            {
                get => _contrast;
                set
                {
                    _contrast = value;
                    RaisePropertyChanged("Contrast");
                }
            }

            public VisualPropertiesRealmUnmanagedAccessor(global::System.Type objectType) : base(objectType)
            {
            }

            /// <summary>
            /// Looks up a field by schema name and converts the nullable to a RealmValue. For
            /// example, "Slant" with _slant null gives a null RealmValue. An unknown name throws
            /// MissingMemberException.
            /// </summary>
            public override global::Realms.RealmValue GetValue(string propertyName)
            {
                return propertyName switch
                {
                    "Width" => _width,
                    "XHeight" => _xHeight,
                    "Weight" => _weight,
                    "Slant" => _slant,
                    "Contrast" => _contrast,
                    _ => throw new global::System.MissingMemberException("The object does not have a gettable Realm property with name " + propertyName),
                };
            }

            /// <summary>
            /// Assigns through the properties rather than the fields, so dynamic writes also raise
            /// change notifications. An unknown name throws MissingMemberException.
            /// </summary>
            public override void SetValue(string propertyName, global::Realms.RealmValue val)
            {
                switch (propertyName)
                {
                    case "Width":
                        Width = (int?)val;
                        break;
                    case "XHeight":
                        XHeight = (double?)val;
                        break;
                    case "Weight":
                        Weight = (double?)val;
                        break;
                    case "Slant":
                        Slant = (int?)val;
                        break;
                    case "Contrast":
                        Contrast = (double?)val;
                        break;
                    default:
                        throw new global::System.MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
                }
            }

            /// <summary>
            /// The schema has no primary key, so this always throws.
            /// </summary>
            public override void SetValueUnique(string propertyName, global::Realms.RealmValue val)
            {
                throw new global::System.InvalidOperationException("Cannot set the value of an non primary key property with SetValueUnique");
            }

            /// <summary>
            /// The schema has no list, set or dictionary properties, so all three collection
            /// getters always throw.
            /// </summary>
            public override global::System.Collections.Generic.IList<T> GetListValue<T>(string propertyName)
            {
                throw new global::System.MissingMemberException("The object does not have a Realm list property with name " + propertyName);
            }

            public override global::System.Collections.Generic.ISet<T> GetSetValue<T>(string propertyName)
            {
                throw new global::System.MissingMemberException("The object does not have a Realm set property with name " + propertyName);
            }
     
            public override global::System.Collections.Generic.IDictionary<string, TValue> GetDictionaryValue<TValue>(string propertyName)
            {
                throw new global::System.MissingMemberException("The object does not have a Realm dictionary property with name " + propertyName);
            }
        }

        /// <summary>
        /// Maps the object to and from BSON under the schema name.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::Realms.PreserveAttribute(AllMembers = true)]
        private class VisualPropertiesRealmSerializer : global::Realms.Serialization.RealmObjectSerializerBase<global::Quanero.Database.RealmModel.VisualPropertiesRealm>
        {
            public override string SchemaName => "VisualPropertiesRealm";

            /// <summary>
            /// Writes one BSON document with the five fields in schema order, reading each value
            /// through the public getters.
            /// </summary>
            protected override void SerializeValue(MongoDB.Bson.Serialization.BsonSerializationContext context, MongoDB.Bson.Serialization.BsonSerializationArgs args, global::Quanero.Database.RealmModel.VisualPropertiesRealm value)
            {
                context.Writer.WriteStartDocument();

                WriteValue(context, args, "Width", value.Width);
                WriteValue(context, args, "XHeight", value.XHeight);
                WriteValue(context, args, "Weight", value.Weight);
                WriteValue(context, args, "Slant", value.Slant);
                WriteValue(context, args, "Contrast", value.Contrast);

                context.Writer.WriteEndDocument();
            }

            /// <summary>
            /// Uses the private constructor, so a deserialized object starts unmanaged and its
            /// values go to the unmanaged fields.
            /// </summary>
            protected override global::Quanero.Database.RealmModel.VisualPropertiesRealm CreateInstance() => new global::Quanero.Database.RealmModel.VisualPropertiesRealm();

            /// <summary>
            /// Called for each field name in the input. Known names are read with MongoDB's
            /// serializer for the nullable type and set through the public setters. SkipValue moves
            /// the reader past unknown fields, so extra fields are ignored without breaking the
            /// read.
            /// </summary>
            protected override void ReadValue(global::Quanero.Database.RealmModel.VisualPropertiesRealm instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
                switch (name)
                {
                    case "Width":
                        instance.Width = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<int?>().Deserialize(context);
                        break;
                    case "XHeight":
                        instance.XHeight = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<double?>().Deserialize(context);
                        break;
                    case "Weight":
                        instance.Weight = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<double?>().Deserialize(context);
                        break;
                    case "Slant":
                        instance.Slant = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<int?>().Deserialize(context);
                        break;
                    case "Contrast":
                        instance.Contrast = global::MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<double?>().Deserialize(context);
                        break;
                    default:
                        context.Reader.SkipValue();
                        break;
                }
            }

            /// <summary>
            /// The schema has no list properties, so this body does nothing.
            /// </summary>
            protected override void ReadArrayElement(global::Quanero.Database.RealmModel.VisualPropertiesRealm instance, string name, BsonDeserializationContext context)
            {
            }

            /// <summary>
            /// The schema has no dictionary properties, so this body does nothing.
            /// </summary>
            protected override void ReadDocumentField(VisualPropertiesRealm instance, string name, string fieldName, BsonDeserializationContext context)
            {
            }
        }

        /// <summary>
        /// Both accessors implement this interface. The public properties forward to it, so they
        /// work the same before and after the accessor swap.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::Realms.PreserveAttribute(AllMembers = true)]
        internal interface IVisualPropertiesRealmAccessor : global::Realms.IRealmAccessor
        {
            int? Width { get; set; }

            double? XHeight { get; set; }

            double? Weight { get; set; }

            int? Slant { get; set; }

            double? Contrast { get; set; }

        }
    }
}
