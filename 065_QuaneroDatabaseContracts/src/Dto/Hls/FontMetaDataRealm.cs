/*
 * Stores one font's metadata as an embedded Realm object and converts it to and from the
 * FontMetaData model and BSON. Every public property forwards to whichever accessor sits in
 * _accessor: before Realm adopts the object, an in-memory accessor holds the values, and
 * SetManagedAccessor later swaps in a database-backed accessor, copying the held values across.
 * The static constructor builds the eleven-property schema that both accessors report and
 * registers the BSON serializer before any instance is used. Lists of languages and categories are
 * flattened into single delimited strings on the way in and split back on the way out.
 * Property-change events reach listeners only while at least one handler is attached, through a
 * subscription on the current accessor.
 */
using Quanero.Database.Contracts.Models.Hls;
using PropertyChanged;
using Realms;
using System;
using MongoDB.Bson.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Quanero.Database.Contracts.Dto.Hls
{
    /// <summary>
    /// The helper type named in WovenAttribute is how Realm creates instances and database-backed
    /// accessors of this class; TryGetPrimaryKeyValue and CreateAccessor below are reached through
    /// it.
    /// </summary>
    [Realms.GeneratedAttribute()]
    [Realms.WovenAttribute(typeof(FontMetaDataRealm.FontMetaDataRealmObjectHelper))]
    [Realms.PreserveAttribute(AllMembers = true)]
    public class FontMetaDataRealm : Realms.IEmbeddedObject, Realms.IRealmObjectBase, Realms.ISettableManagedAccessor, System.ComponentModel.INotifyPropertyChanged, System.Reflection.IReflectableType
    {
        /// <summary>
        /// Assigned once in the static constructor and shared by every instance; the in-memory
        /// accessor returns this same object as its ObjectSchema, so both accessor kinds describe
        /// the same eleven properties.
        /// </summary>
        [System.Reflection.Obfuscation]
        public static Realms.Schema.ObjectSchema RealmSchema;

        /// <summary>
        /// Common surface of the in-memory and database-backed accessors, so the outer properties
        /// and SetManagedAccessor can read and write values without knowing whether the object is
        /// stored yet.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        internal interface IFontMetaDataRealmAccessor : Realms.IRealmAccessor
        {
            string FontName { get; set; }

            string FontUrl { get; set; }

            string FontPsName { get; set; }

            string FontFormat { get; set; }

            string SortKey { get; set; }

            string Languages { get; set; }

            bool IsPrivateFont { get; set; }

            bool IsCustomFont { get; set; }

            string Categories { get; set; }

            /// <summary>
            /// These two members are object links in the schema rather than primitive columns, so
            /// they are null until assigned, unlike the string members of the in-memory accessor.
            /// </summary>
            ClassificationRealm ClassificationData { get; set; }

            VisualPropertiesRealm VisualProperties { get; set; }
        }

        /// <summary>
        /// Keeps values in plain fields while the object is outside a Realm. Each setter stores the
        /// value and then raises a change under the property's literal name, with no comparison to
        /// the old value, so assigning an equal value still notifies.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class FontMetaDataRealmUnmanagedAccessor : Realms.UnmanagedAccessor, IFontMetaDataRealmAccessor, Realms.IRealmAccessor
        {
            /// <summary>
            /// Strings start as empty rather than null, so a fresh unmanaged object reads "" for
            /// every text property; the two bools start false.
            /// </summary>
            private string _fontName = string.Empty;

            private string _fontUrl = string.Empty;

            private string _fontPsName = string.Empty;

            private string _fontFormat = string.Empty;

            private string _sortKey = string.Empty;

            private string _languages = string.Empty;

            private bool _isPrivateFont;

            private bool _isCustomFont;

            private string _categories = string.Empty;

            /// <summary>
            /// Both nested objects start null; ToFontMetaData substitutes empty models for them if
            /// they are still null when converting.
            /// </summary>
            private ClassificationRealm _classificationData;

            private VisualPropertiesRealm _visualProperties;

            /// <summary>
            /// Reads the static schema, so an unmanaged object reports the same schema a stored one
            /// would.
            /// </summary>
            public override Realms.Schema.ObjectSchema ObjectSchema => FontMetaDataRealm.RealmSchema;

            public string FontName
            {
                get => _fontName;

                set
                {
                        _fontName = value;
                        RaisePropertyChanged("FontName");
                }
            }

            public string FontUrl
            {
                get => _fontUrl;

                set
                {
                        _fontUrl = value;
                        RaisePropertyChanged("FontUrl");
                }
            }

            public string FontPsName
            {
                get => _fontPsName;

                set
                {
                        _fontPsName = value;
                        RaisePropertyChanged("FontPsName");
                }
            }

            public string FontFormat
            {
                get => _fontFormat;

                set
                {
                        _fontFormat = value;
                        RaisePropertyChanged("FontFormat");
                }
            }

            public string SortKey
            {
                get => _sortKey;

                set
                {
                        _sortKey = value;
                        RaisePropertyChanged("SortKey");
                }
            }

            public string Languages
            {
                get => _languages;

                set
                {
                        _languages = value;
                        RaisePropertyChanged("Languages");
                }
            }

            public bool IsPrivateFont
            {
                get => _isPrivateFont;

                set
                {
                        _isPrivateFont = value;
                        RaisePropertyChanged("IsPrivateFont");
                }
            }

            public bool IsCustomFont
            {
                get => _isCustomFont;

                set
                {
                        _isCustomFont = value;
                        RaisePropertyChanged("IsCustomFont");
                }
            }

            public string Categories
            {
                get => _categories;

                set
                {
                        _categories = value;
                        RaisePropertyChanged("Categories");
                }
            }

            public ClassificationRealm ClassificationData
            {
                get => _classificationData;

                set
                {
                        _classificationData = value;
                        RaisePropertyChanged("ClassificationData");
                }
            }

            public VisualPropertiesRealm VisualProperties
            {
                get => _visualProperties;

                set
                {
                        _visualProperties = value;
                        RaisePropertyChanged("VisualProperties");
                }
            }

            /// <summary>
            /// The type handed to the base class is the outer FontMetaDataRealm, as passed by the
            /// Accessor property.
            /// </summary>
            public FontMetaDataRealmUnmanagedAccessor(System.Type objectType) : base(objectType)
            {
            }

            /// <summary>
            /// Reads a value by its schema name; the switch is case-sensitive, so "fontName" does
            /// not match, and any unknown name throws MissingMemberException instead of returning a
            /// null value.
            /// </summary>
            public override Realms.RealmValue GetValue(string propertyName)
            {
                switch (propertyName)
                {
                    case "FontName":
                        return _fontName;
                    case "FontUrl":
                        return _fontUrl;
                    case "FontPsName":
                        return _fontPsName;
                    case "FontFormat":
                        return _fontFormat;
                    case "SortKey":
                        return _sortKey;
                    case "Languages":
                        return _languages;
                    case "IsPrivateFont":
                        return _isPrivateFont;
                    case "IsCustomFont":
                        return _isCustomFont;
                    case "Categories":
                        return _categories;
                    case "ClassificationData":
                        return _classificationData;
                    case "VisualProperties":
                        return _visualProperties;
                    default:
                        throw new System.MissingMemberException("The object does not have a gettable Realm property with name " + propertyName);
                }
            }

            /// <summary>
            /// Casts the RealmValue to the property's own type and assigns through the property
            /// setter, so a change notification is raised just as with a direct assignment; a value
            /// of the wrong type fails in the cast.
            /// </summary>
            public override void SetValue(string propertyName, Realms.RealmValue val)
            {
                switch (propertyName)
                {
                    case "FontName":
                        FontName = (string)val;
                        break;
                    case "FontUrl":
                        FontUrl = (string)val;
                        break;
                    case "FontPsName":
                        FontPsName = (string)val;
                        break;
                    case "FontFormat":
                        FontFormat = (string)val;
                        break;
                    case "SortKey":
                        SortKey = (string)val;
                        break;
                    case "Languages":
                        Languages = (string)val;
                        break;
                    case "IsPrivateFont":
                        IsPrivateFont = (bool)val;
                        break;
                    case "IsCustomFont":
                        IsCustomFont = (bool)val;
                        break;
                    case "Categories":
                        Categories = (string)val;
                        break;
                    case "ClassificationData":
                        ClassificationData = (ClassificationRealm)val;
                        break;
                    case "VisualProperties":
                        VisualProperties = (VisualPropertiesRealm)val;
                        break;
                    default:
                        throw new System.MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
                }
            }

            /// <summary>
            /// No property of this type is a primary key, so unique-setting is refused for every
            /// name.
            /// </summary>
            public override void SetValueUnique(string propertyName, Realms.RealmValue val)
            {
                throw new System.InvalidOperationException("Cannot set the value of an non primary key property with SetValueUnique");
            }

            /// <summary>
            /// The schema has no list, set or dictionary properties, so each of the three
            /// collection getters throws for any name it is given.
            /// </summary>
            public override System.Collections.Generic.IList<T> GetListValue<T>(string propertyName)
            {
                throw new System.MissingMemberException("The object does not have a Realm list property with name " + propertyName);
            }

            public override System.Collections.Generic.ISet<T> GetSetValue<T>(string propertyName)
            {
                throw new System.MissingMemberException("The object does not have a Realm set property with name " + propertyName);
            }

            public override System.Collections.Generic.IDictionary<string, TValue> GetDictionaryValue<TValue>(string propertyName)
            {
                throw new System.MissingMemberException("The object does not have a Realm dictionary property with name " + propertyName);
            }
        }

        /// <summary>
        /// Replaces the in-memory fields once the object is stored: each property reads and writes
        /// the stored value by schema name through the base accessor. The casts depend on the types
        /// declared in the static constructor, for example IsPrivateFont is declared Bool there and
        /// cast to bool here.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class FontMetaDataRealmManagedAccessor : Realms.ManagedAccessor, IFontMetaDataRealmAccessor, Realms.IRealmAccessor
        {
            public string FontName
            {
                get => (string)GetValue("FontName");

                set
                {
                    SetValue("FontName", value);
                }
            }

            public string FontUrl
            {
                get => (string)GetValue("FontUrl");

                set
                {
                    SetValue("FontUrl", value);
                }
            }

            public string FontPsName
            {
                get => (string)GetValue("FontPsName");

                set
                {
                    SetValue("FontPsName", value);
                }
            }

            public string FontFormat
            {
                get => (string)GetValue("FontFormat");

                set
                {
                    SetValue("FontFormat", value);
                }
            }

            public string SortKey
            {
                get => (string)GetValue("SortKey");

                set
                {
                    SetValue("SortKey", value);
                }
            }

            public string Languages
            {
                get => (string)GetValue("Languages");

                set
                {
                    SetValue("Languages", value);
                }
            }

            public bool IsPrivateFont
            {
                get => (bool)GetValue("IsPrivateFont");

                set
                {
                    SetValue("IsPrivateFont", value);
                }
            }

            public bool IsCustomFont
            {
                get => (bool)GetValue("IsCustomFont");

                set
                {
                    SetValue("IsCustomFont", value);
                }
            }

            public string Categories
            {
                get => (string)GetValue("Categories");

                set
                {
                    SetValue("Categories", value);
                }
            }

            public ClassificationRealm ClassificationData
            {
                get => (ClassificationRealm)GetValue("ClassificationData");

                set
                {
                    SetValue("ClassificationData", value);
                }
            }

            public VisualPropertiesRealm VisualProperties
            {
                get => (VisualPropertiesRealm)GetValue("VisualProperties");

                set
                {
                    SetValue("VisualProperties", value);
                }
            }

            public FontMetaDataRealmManagedAccessor()
            {
            }
        }

        /// <summary>
        /// Named by the WovenAttribute on the class; supplies Realm with new instances and new
        /// database-backed accessors of this type.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class FontMetaDataRealmObjectHelper : Realms.Weaving.IRealmObjectHelper
        {
            public void CopyToRealm(Realms.IRealmObjectBase instance, bool update, bool skipDefaults)
            {
                // Copying into a Realm goes through SetManagedAccessor instead, so this entry
                // point throws on every call.
                throw new System.InvalidOperationException("This method should not be called for source generated classes.");
            }

            /// <summary>
            /// Each call gives a new, not-yet-bound database-backed accessor, which is later passed
            /// to SetManagedAccessor.
            /// </summary>
            public Realms.ManagedAccessor CreateAccessor()
            {
                return new FontMetaDataRealmManagedAccessor();
            }

            public Realms.IRealmObjectBase CreateInstance()
            {
                // Uses the private parameterless constructor, so the instance has no accessor
                // until one is set or first requested.
                return new FontMetaDataRealm();
            }

            /// <summary>
            /// The schema declares no primary key, so this reports false with a Null value for
            /// every instance.
            /// </summary>
            public bool TryGetPrimaryKeyValue(Realms.IRealmObjectBase instance, out Realms.RealmValue value)
            {
                value = Realms.RealmValue.Null;
                return false;
            }
        }

        /// <summary>
        /// BSON form of the object for the MongoDB driver, registered in the static constructor
        /// under the schema name below.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.PreserveAttribute(AllMembers = true)]
        private class FontMetaDataRealmSerializer : Realms.Serialization.RealmObjectSerializerBase<FontMetaDataRealm>
        {
            public override string SchemaName => "FontMetaDataRealm";

            /// <summary>
            /// Writes one document containing all eleven fields in schema order, the two nested
            /// objects included.
            /// </summary>
            protected override void SerializeValue(MongoDB.Bson.Serialization.BsonSerializationContext context, MongoDB.Bson.Serialization.BsonSerializationArgs args, FontMetaDataRealm value)
            {
                context.Writer.WriteStartDocument();
                WriteValue(context, args, "FontName", value.FontName);
                WriteValue(context, args, "FontUrl", value.FontUrl);
                WriteValue(context, args, "FontPsName", value.FontPsName);
                WriteValue(context, args, "FontFormat", value.FontFormat);
                WriteValue(context, args, "SortKey", value.SortKey);
                WriteValue(context, args, "Languages", value.Languages);
                WriteValue(context, args, "IsPrivateFont", value.IsPrivateFont);
                WriteValue(context, args, "IsCustomFont", value.IsCustomFont);
                WriteValue(context, args, "Categories", value.Categories);
                WriteValue(context, args, "ClassificationData", value.ClassificationData);
                WriteValue(context, args, "VisualProperties", value.VisualProperties);
                context.Writer.WriteEndDocument();
            }

            /// <summary>
            /// Starts from the private constructor, so any field missing from the incoming document
            /// keeps the in-memory default: "" for strings, false for bools and null for the nested
            /// objects.
            /// </summary>
            protected override FontMetaDataRealm CreateInstance()
            {
                return new FontMetaDataRealm();
            }

            /// <summary>
            /// Called once per field name. Known names are read with the driver's registered
            /// serializer for the property's type and assigned through the public property; unknown
            /// names are skipped, so extra fields in a document do not stop reading.
            /// </summary>
            protected override void ReadValue(FontMetaDataRealm instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
                switch (name)
                {
                    case "FontName":
                        instance.FontName = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "FontUrl":
                        instance.FontUrl = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "FontPsName":
                        instance.FontPsName = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "FontFormat":
                        instance.FontFormat = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "SortKey":
                        instance.SortKey = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "Languages":
                        instance.Languages = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "IsPrivateFont":
                        instance.IsPrivateFont = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                        break;
                    case "IsCustomFont":
                        instance.IsCustomFont = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<bool>().Deserialize(context);
                        break;
                    case "Categories":
                        instance.Categories = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "ClassificationData":
                        instance.ClassificationData = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<ClassificationRealm>().Deserialize(context);
                        break;
                    case "VisualProperties":
                        instance.VisualProperties = MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<VisualPropertiesRealm>().Deserialize(context);
                        break;
                    default:
                        context.Reader.SkipValue();
                        break;
                }
            }

            /// <summary>
            /// Both hooks stay empty because no property of this type is an array or a document
            /// map.
            /// </summary>
            protected override void ReadArrayElement(FontMetaDataRealm instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
            }

            protected override void ReadDocumentField(FontMetaDataRealm instance, string name, string fieldName, MongoDB.Bson.Serialization.BsonDeserializationContext context)
            {
            }
        }

        /// <summary>
        /// Null until first use; the Accessor property then fills it with an in-memory accessor,
        /// and SetManagedAccessor later replaces it.
        /// </summary>
        private FontMetaDataRealm.IFontMetaDataRealmAccessor _accessor;

        /// <summary>
        /// DoNotNotify keeps the PropertyChanged weaver from adding its own notification code here;
        /// change events come from the accessor instead. The same holds for each property below.
        /// </summary>
        [DoNotNotify]
        public string FontName
        {
            get => Accessor.FontName;
            set => Accessor.FontName = value;
        }

        [DoNotNotify]
        public string FontUrl
        {
            get => Accessor.FontUrl;
            set => Accessor.FontUrl = value;
        }

        [DoNotNotify]
        public string FontPsName
        {
            get => Accessor.FontPsName;
            set => Accessor.FontPsName = value;
        }

        [DoNotNotify]
        public string FontFormat
        {
            get => Accessor.FontFormat;
            set => Accessor.FontFormat = value;
        }

        [DoNotNotify]
        public string SortKey
        {
            get => Accessor.SortKey;
            set => Accessor.SortKey = value;
        }

        [DoNotNotify]
        public string Languages
        {
            get => Accessor.Languages;
            set => Accessor.Languages = value;
        }

        [DoNotNotify]
        public bool IsPrivateFont
        {
            get => Accessor.IsPrivateFont;
            set => Accessor.IsPrivateFont = value;
        }

        [DoNotNotify]
        public bool IsCustomFont
        {
            get => Accessor.IsCustomFont;
            set => Accessor.IsCustomFont = value;
        }

        [DoNotNotify]
        public string Categories
        {
            get => Accessor.Categories;
            set => Accessor.Categories = value;
        }

        [DoNotNotify]
        public ClassificationRealm ClassificationData
        {
            get => Accessor.ClassificationData;
            set => Accessor.ClassificationData = value;
        }

        [DoNotNotify]
        public VisualPropertiesRealm VisualProperties
        {
            get => Accessor.VisualProperties;
            set => Accessor.VisualProperties = value;
        }

        /// <summary>
        /// Explicit interface member that hands Realm the current accessor; reading it creates the
        /// in-memory accessor if none exists yet.
        /// </summary>
        Realms.IRealmAccessor Realms.IRealmObjectBase.Accessor => Accessor;

        /// <summary>
        /// Lazy creation means an object built with the private constructor gets its in-memory
        /// accessor only when first touched.
        /// </summary>
        private FontMetaDataRealm.IFontMetaDataRealmAccessor Accessor => _accessor ?? (_accessor = new FontMetaDataRealm.FontMetaDataRealmUnmanagedAccessor(typeof(FontMetaDataRealm)));

        /// <summary>
        /// This and the following state properties are excluded from data-contract and XML
        /// serialization and forward to whichever accessor is current, so their values change once
        /// the object is stored.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        [System.Xml.Serialization.XmlIgnore]
        public bool IsManaged => Accessor.IsManaged;

        [System.Runtime.Serialization.IgnoreDataMember]
        [System.Xml.Serialization.XmlIgnore]
        public bool IsValid => Accessor.IsValid;

        [System.Runtime.Serialization.IgnoreDataMember]
        [System.Xml.Serialization.XmlIgnore]
        public bool IsFrozen => Accessor.IsFrozen;

        [System.Runtime.Serialization.IgnoreDataMember]
        [System.Xml.Serialization.XmlIgnore]
        public Realms.Realm Realm => Accessor.Realm;

        [System.Runtime.Serialization.IgnoreDataMember]
        [System.Xml.Serialization.XmlIgnore]
        public Realms.Schema.ObjectSchema ObjectSchema => Accessor.ObjectSchema;

        [System.Runtime.Serialization.IgnoreDataMember]
        [System.Xml.Serialization.XmlIgnore]
        public Realms.DynamicObjectApi DynamicApi => Accessor.DynamicApi;

        [System.Runtime.Serialization.IgnoreDataMember]
        [System.Xml.Serialization.XmlIgnore]
        public int BacklinksCount => Accessor.BacklinksCount;

        /// <summary>
        /// Reads the owning object through the accessor.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        [System.Xml.Serialization.XmlIgnore]
        public Realms.IRealmObjectBase Parent => Accessor.GetParent();

        /// <summary>
        /// Swaps in the database-backed accessor when the object is stored. Values are copied
        /// across only when a helper is supplied and an old accessor exists; with a null helper, or
        /// an object whose accessor was never created, the object simply switches over with nothing
        /// copied.
        /// </summary>
        void Realms.ISettableManagedAccessor.SetManagedAccessor(Realms.IRealmAccessor managedAccessor, Realms.Weaving.IRealmObjectHelper helper, bool update, bool skipDefaults)
        {
            var newAccessor = (FontMetaDataRealm.IFontMetaDataRealmAccessor)managedAccessor;
            var oldAccessor = _accessor;
            _accessor = newAccessor;
            if (helper != null && oldAccessor != null)
            {
                newAccessor.FontName = oldAccessor.FontName;
                newAccessor.FontUrl = oldAccessor.FontUrl;
                newAccessor.FontPsName = oldAccessor.FontPsName;
                newAccessor.FontFormat = oldAccessor.FontFormat;
                newAccessor.SortKey = oldAccessor.SortKey;
                newAccessor.Languages = oldAccessor.Languages;
                // With skipDefaults set, a false bool is not written, leaving the stored value
                // untouched; for example, skipDefaults true and IsPrivateFont false skips that
                // write, while true is still copied. The strings and nested objects are copied
                // regardless of skipDefaults.
                if (!skipDefaults || oldAccessor.IsPrivateFont)
                {
                    newAccessor.IsPrivateFont = oldAccessor.IsPrivateFont;
                }

                if (!skipDefaults || oldAccessor.IsCustomFont)
                {
                    newAccessor.IsCustomFont = oldAccessor.IsCustomFont;
                }

                newAccessor.Categories = oldAccessor.Categories;
                newAccessor.ClassificationData = oldAccessor.ClassificationData;
                newAccessor.VisualProperties = oldAccessor.VisualProperties;
            }

            // Handlers attached earlier were subscribed through the old accessor; subscribing
            // again ties them to the new one so later changes still raise PropertyChanged.
            if (this._propertyChanged != null)
            {
                this.SubscribeForNotifications();
            }
        }

        /// <summary>
        /// Builds an unmanaged copy from the model; every assignment goes into the lazily created
        /// in-memory accessor. Languages are joined with a comma and space, so ["en","de"] becomes
        /// "en, de", while categories use a bare comma, so ["serif","display"] becomes
        /// "serif,display". A null Languages or Categories makes string.Join or ToList throw
        /// ArgumentNullException.
        /// </summary>
        public FontMetaDataRealm(FontMetaData metaData)
        {
            FontName = metaData.FontName;
            FontUrl = metaData.FontUrl;
            FontPsName = metaData.FontPsName;
            FontFormat = metaData.FontFormat;
            SortKey = metaData.SortKey;
            Languages = string.Join(", ", metaData.Languages);
            IsPrivateFont = metaData.IsPrivateFont;
            IsCustomFont = metaData.IsCustomFont;
            Categories = string.Join(",", Enumerable.ToList(metaData.Categories));
            // The nested models are wrapped through their own Realm constructors, so this object
            // links to new embedded objects rather than sharing existing ones.
            ClassificationData = new ClassificationRealm(metaData.Classification);
            VisualProperties = new VisualPropertiesRealm(metaData.VisualProperties);
        }

        /// <summary>
        /// Reverses the model constructor, splitting on the same separators it joined with. "en,
        /// de" returns ["en","de"]; an empty or null string returns an empty list rather than [""].
        /// A value containing its separator comes back split, for example category "a,b" returns as
        /// "a" and "b", and an empty list and a list holding a single "" both come back empty.
        /// </summary>
        public FontMetaData ToFontMetaData()
        {
            string fontName = FontName;
            string fontUrl = FontUrl;
            string fontPsName = FontPsName;
            string fontFormat = FontFormat;
            string sortKey = SortKey;
            List<string> list = ((!string.IsNullOrEmpty(Languages)) ? Enumerable.ToList(Languages.Split(", ", StringSplitOptions.None)) : new List<string>());
            bool isPrivateFont = IsPrivateFont;
            bool isCustomFont = IsCustomFont;
            List<string> list2 = ((!string.IsNullOrEmpty(Categories)) ? Enumerable.ToList(Categories.Split(",", StringSplitOptions.None)) : new List<string>());
            // A null nested object becomes a model built with all-null arguments, so the result
            // never carries a null Classification or VisualProperties.
            Classification setClassification = ClassificationData?.ToClassification() ?? new Classification(null, null, null);
            VisualProperties setVisualProperties = VisualProperties?.ToVisualProperties() ?? new VisualProperties(null, null, null, null, null);
            return new FontMetaData(fontName, fontUrl, fontPsName, fontFormat, sortKey, list, isPrivateFont, isCustomFont, list2, setClassification, setVisualProperties);
        }

        /// <summary>
        /// Runs once before the type is first used. It declares the type as an embedded object,
        /// adds nine primitive properties with no index and two object links that name their
        /// targets by schema name, stores the schema, and then registers the serializer.
        /// </summary>
        [Realms.PreserveAttribute]
        static FontMetaDataRealm()
        {
            Realms.Schema.ObjectSchema.Builder builder = new Realms.Schema.ObjectSchema.Builder("FontMetaDataRealm", Realms.Schema.ObjectSchema.ObjectType.EmbeddedObject);
            builder.Add(Realms.Schema.Property.Primitive("FontName", Realms.RealmValueType.String, false, Realms.IndexType.None, false, "FontName"));
            builder.Add(Realms.Schema.Property.Primitive("FontUrl", Realms.RealmValueType.String, false, Realms.IndexType.None, false, "FontUrl"));
            builder.Add(Realms.Schema.Property.Primitive("FontPsName", Realms.RealmValueType.String, false, Realms.IndexType.None, false, "FontPsName"));
            builder.Add(Realms.Schema.Property.Primitive("FontFormat", Realms.RealmValueType.String, false, Realms.IndexType.None, false, "FontFormat"));
            builder.Add(Realms.Schema.Property.Primitive("SortKey", Realms.RealmValueType.String, false, Realms.IndexType.None, false, "SortKey"));
            builder.Add(Realms.Schema.Property.Primitive("Languages", Realms.RealmValueType.String, false, Realms.IndexType.None, false, "Languages"));
            builder.Add(Realms.Schema.Property.Primitive("IsPrivateFont", Realms.RealmValueType.Bool, false, Realms.IndexType.None, false, "IsPrivateFont"));
            builder.Add(Realms.Schema.Property.Primitive("IsCustomFont", Realms.RealmValueType.Bool, false, Realms.IndexType.None, false, "IsCustomFont"));
            builder.Add(Realms.Schema.Property.Primitive("Categories", Realms.RealmValueType.String, false, Realms.IndexType.None, false, "Categories"));
            builder.Add(Realms.Schema.Property.Object("ClassificationData", "ClassificationRealm", "ClassificationData"));
            builder.Add(Realms.Schema.Property.Object("VisualProperties", "VisualPropertiesRealm", "VisualProperties"));
            RealmSchema = builder.Build();
            Realms.Serialization.RealmObjectSerializer.Register(new FontMetaDataRealmSerializer());
        }

        /// <summary>
        /// Backing delegate for PropertyChanged; it is null exactly when no handler is attached,
        /// which the add and remove accessors test to decide when to subscribe.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// The first handler triggers the accessor subscription before it is added; removing the
        /// last handler unsubscribes, so an object with no listeners holds no accessor
        /// subscription.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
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
        /// Passed to the accessor as its change callback; does nothing when no handler is attached.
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
        /// Used by the helper and the serializer; leaves _accessor null so the first property
        /// access creates the in-memory accessor.
        /// </summary>
        private FontMetaDataRealm()
        {
        }

        /// <summary>
        /// A Null RealmValue becomes a null reference; any other value must hold an object of this
        /// type for AsRealmObject to succeed.
        /// </summary>
        public static explicit operator FontMetaDataRealm(Realms.RealmValue val)
        {
            if (val.Type == Realms.RealmValueType.Null)
            {
                return null;
            }

            return val.AsRealmObject<FontMetaDataRealm>();
        }

        /// <summary>
        /// Null maps to RealmValue.Null, matching the explicit conversion above, so null survives a
        /// round trip.
        /// </summary>
        public static implicit operator Realms.RealmValue(FontMetaDataRealm val)
        {
            if (val == null)
            {
                return Realms.RealmValue.Null;
            }

            return Realms.RealmValue.Object(val);
        }

        /// <summary>
        /// Lets an instance, or null, be passed as a query argument by converting through
        /// RealmValue.
        /// </summary>
        public static implicit operator Realms.QueryArgument(FontMetaDataRealm val)
        {
            return (Realms.RealmValue)val;
        }

        /// <summary>
        /// Delegates to the accessor, which receives this instance to describe.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public System.Reflection.TypeInfo GetTypeInfo()
        {
            return Accessor.GetTypeInfo(this);
        }

        /// <summary>
        /// Null is never equal and the same reference always is. Compared with Realm's
        /// InvalidObject, the result is true exactly when this object is no longer valid. Otherwise
        /// the other object must be a Realm object and equality is decided by comparing the two
        /// accessors.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (this == obj)
            {
                return true;
            }

            if (obj is Realms.InvalidObject)
            {
                return !IsValid;
            }

            Realms.IRealmObjectBase realmObjectBase = obj as Realms.IRealmObjectBase;
            if ((object)realmObjectBase == null)
            {
                return false;
            }

            return ((object)Accessor).Equals(realmObjectBase.Accessor);
        }

        /// <summary>
        /// An unmanaged object uses its reference hash, while a stored one uses its accessor's
        /// hash, so the value changes once the object is stored; a hash-set entry or dictionary key
        /// added before that change may no longer be found afterwards.
        /// </summary>
        public override int GetHashCode()
        {
            if (!IsManaged)
            {
                return base.GetHashCode();
            }

            return ((object)Accessor).GetHashCode();
        }

        /// <summary>
        /// Text comes from the current accessor, so it can differ before and after the object is
        /// stored.
        /// </summary>
        public override string ToString()
        {
            return ((object)Accessor).ToString();
        }
    }
}
