/*
 * An embedded Realm object that holds five nullable visual measurements and converts to and from
 * the VisualProperties model. Each public property forwards to the current accessor. Before the
 * object is managed, an unmanaged accessor keeps the values in private fields. When Realm takes
 * the object over, SetManagedAccessor swaps in a managed accessor that reads and writes the
 * database, and copies the earlier values across. The static constructor builds the schema and
 * registers a BSON serializer. PropertyChanged subscriptions are always forwarded to whichever
 * accessor is current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Realms;
using Realms.Schema;
using Realms.Weaving;
using PropertyChanged;
using Realms.Serialization;
using SchemaProperty = Realms.Schema.Property;
using System.Xml.Serialization;
using Quanero.Database.Contracts.Models.Hls;

namespace Quanero.Database.Contracts.Dto.Hls {
  /// <summary>
  /// The Woven attribute points Realm at the nested helper class, which creates blank instances and
  /// managed accessors for this type.
  /// </summary>
  [Realms.Generated]
  [Realms.Woven(typeof(global::Quanero.Database.Contracts.Dto.Hls.VisualPropertiesRealm.VisualPropertiesRealmObjectHelper))]
  [Realms.Preserve(AllMembers = true)]
  public class VisualPropertiesRealm : IEmbeddedObject, IRealmObjectBase, ISettableManagedAccessor, INotifyPropertyChanged, IReflectableType
  {
    /// <summary>
    /// Assigned once by the static constructor and also returned by the unmanaged accessor's
    /// ObjectSchema.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude=true)]
    public static ObjectSchema RealmSchema;

    /// <summary>
    /// Starts as null. The Accessor property creates an unmanaged accessor on first use, and
    /// SetManagedAccessor replaces it later.
    /// </summary>
    private IVisualPropertiesRealmAccessor _accessor;

    /// <summary>
    /// Every data property passes straight through to the current accessor. The same getter
    /// therefore reads a private field before management and the database after it. Change events
    /// come from the accessor, not from the property-change weaver.
    /// </summary>
    [PropertyChanged.DoNotNotify]
    public int? Width
    {
      get { return Accessor.Width; }
      set { Accessor.Width = value; }
    }
    [PropertyChanged.DoNotNotify]
    public double? XHeight
    {
      get { return Accessor.XHeight; }
      set { Accessor.XHeight = value; }
    }
    [PropertyChanged.DoNotNotify]
    public double? Weight
    {
      get { return Accessor.Weight; }
      set { Accessor.Weight = value; }
    }
    [PropertyChanged.DoNotNotify]
    public int? Slant
    {
      get { return Accessor.Slant; }
      set { Accessor.Slant = value; }
    }
    [PropertyChanged.DoNotNotify]
    public double? Contrast
    {
      get { return Accessor.Contrast; }
      set { Accessor.Contrast = value; }
    }
		
		/// <summary>
		/// Copies all five values through the property setters. At this point the setters write to
		/// a fresh unmanaged accessor, because the object is not yet in any Realm.
		/// </summary>
		public VisualPropertiesRealm(VisualProperties visualProperties) {
			Width = visualProperties.Width;
			XHeight = visualProperties.XHeight;
      Weight = visualProperties.Weight;
      Slant = visualProperties.Slant;
      Contrast = visualProperties.Contrast;
		}
		
		/// <summary>
		/// Builds a new VisualProperties from the current values, whichever accessor holds them.
		/// Null values pass through unchanged.
		/// </summary>
		public VisualProperties ToVisualProperties() {
			return new VisualProperties(
				width: Width,
				xHeight: XHeight,
				weight: Weight,
				slant: Slant,
				contrast: Contrast
			);
		}

    /// <summary>
    /// Runs once for the type. It declares an embedded schema of five nullable primitives and then
    /// registers the serializer. These property names must match the strings used by both accessors
    /// and the serializer.
    /// </summary>
    [Realms.Preserve]
    static VisualPropertiesRealm()
    {
      var schemaBuilder = new ObjectSchema.Builder("VisualPropertiesRealm", ObjectSchema.ObjectType.EmbeddedObject) {
        SchemaProperty.Primitive("Width", Realms.RealmValueType.Int, isNullable: true),
        SchemaProperty.Primitive("XHeight", Realms.RealmValueType.Double, isNullable: true),
        SchemaProperty.Primitive("Weight", Realms.RealmValueType.Double, isNullable: true),
        SchemaProperty.Primitive("Slant", Realms.RealmValueType.Int, isNullable: true),
        SchemaProperty.Primitive("Contrast", Realms.RealmValueType.Double, isNullable: true),
      };

      RealmSchema = schemaBuilder.Build();
      Realms.Serialization.RealmObjectSerializer.Register(new VisualPropertiesRealmSerializer());
    }

    /// <summary>
    /// Parameterless constructor used by the helper and the serializer to create blank instances.
    /// </summary>
    private VisualPropertiesRealm()
    {
    }

    /// <summary>
    /// Realm reaches the accessor through IRealmObjectBase. Going through the Accessor property
    /// guarantees the value is never null.
    /// </summary>
    IRealmAccessor IRealmObjectBase.Accessor => Accessor;

    /// <summary>
    /// The first read of any property or status member creates the unmanaged accessor and caches it
    /// in _accessor.
    /// </summary>
    private IVisualPropertiesRealmAccessor Accessor => _accessor ?? (_accessor = new VisualPropertiesRealmUnmanagedAccessor(typeof(VisualPropertiesRealm)));

    /// <summary>
    /// The status members below all delegate to the accessor, so their answers change once the
    /// managed accessor is installed.
    /// </summary>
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

    [IgnoreDataMember, XmlIgnore]
    public IRealmObjectBase Parent => Accessor.GetParent();

    /// <summary>
    /// Realm reaches this helper through the Woven attribute. CreateAccessor and CreateInstance
    /// return a blank managed accessor and a blank instance. CopyToRealm is not supported and
    /// always throws.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class VisualPropertiesRealmObjectHelper : IRealmObjectHelper
    {
      public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults)
      {
        throw new InvalidOperationException("This method should not be called for source generated classes.");
      }

      public ManagedAccessor CreateAccessor() => new VisualPropertiesRealmManagedAccessor();

      public IRealmObjectBase CreateInstance() => new VisualPropertiesRealm();

      /// <summary>
      /// The schema is an embedded object with no primary key, so this method always reports that
      /// there is none and returns a Null value.
      /// </summary>
      public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
      {
        value = RealmValue.Null;
        return false;
      }
    }

    void ISettableManagedAccessor.SetManagedAccessor(IRealmAccessor managedAccessor, IRealmObjectHelper helper, bool update, bool skipDefaults)
    {
      // The cast expects Realm to pass an accessor that implements IVisualPropertiesRealmAccessor.
      var newAccessor = (IVisualPropertiesRealmAccessor)managedAccessor;
      var oldAccessor = _accessor;
      _accessor = newAccessor;

      // Values are copied only when a helper was given and an earlier accessor existed. With
      // skipDefaults, only non-null values are written, so a null never overwrites a stored value.
      // Example: Width 400 and Slant null with skipDefaults true writes Width only. Without
      // skipDefaults, all five values are written, nulls included.
      if (helper != null && oldAccessor != null)
      {
        if (!skipDefaults || oldAccessor.Width.HasValue) { newAccessor.Width = oldAccessor.Width; }
        if (!skipDefaults || oldAccessor.XHeight.HasValue) { newAccessor.XHeight = oldAccessor.XHeight; }
        if (!skipDefaults || oldAccessor.Weight.HasValue) { newAccessor.Weight = oldAccessor.Weight; }
        if (!skipDefaults || oldAccessor.Slant.HasValue) { newAccessor.Slant = oldAccessor.Slant; }
        if (!skipDefaults || oldAccessor.Contrast.HasValue) { newAccessor.Contrast = oldAccessor.Contrast; }
      }

      // If anyone was already listening, the subscription is repeated on the new accessor;
      // otherwise the listeners would stop receiving changes after the swap.
      if (_propertyChanged != null)
      {
        SubscribeForNotifications();
      }
    }

    /// <summary>
    /// Backing delegate for PropertyChanged. Null means no listeners, and that state decides when
    /// to subscribe to or unsubscribe from the accessor.
    /// </summary>
    private event PropertyChangedEventHandler _propertyChanged;
    public event PropertyChangedEventHandler PropertyChanged
    {
      // Only the first handler triggers an accessor subscription; later handlers just join the
      // delegate.
      add
      {
        if (_propertyChanged == null)
        {
          SubscribeForNotifications();
        }

        _propertyChanged += value;
      }

      // Removing the last handler unsubscribes from the accessor, so it stops forwarding changes.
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
    /// Callback handed to the accessor. It raises the event with the name of the property that
    /// changed.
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
    /// A Null RealmValue converts to a null reference and back again. Any other value wraps or
    /// unwraps the object. The QueryArgument conversion goes through RealmValue, so an instance can
    /// be used directly as a query argument.
    /// </summary>
    public static explicit operator VisualPropertiesRealm(RealmValue val) => val.Type == RealmValueType.Null ? null : val.AsRealmObject<VisualPropertiesRealm>();

    public static implicit operator RealmValue(VisualPropertiesRealm val) => val != null ? RealmValue.Object(val) : RealmValue.Null;

    public static implicit operator QueryArgument(VisualPropertiesRealm val) => (RealmValue)val;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public TypeInfo GetTypeInfo() => Accessor.GetTypeInfo(this);

    /// <summary>
    /// Checks run in this order: null gives false, and the same reference gives true. An
    /// InvalidObject counts as equal only when this object is no longer valid. Any other Realm
    /// object is compared by accessor, and anything else gives false.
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

      if (!(obj is IRealmObjectBase iro))
      {
        return false;
      }

      return Accessor.Equals(iro.Accessor);
    }

    /// <summary>
    /// Unmanaged instances use reference hashing. Managed ones defer to the accessor, as Equals
    /// does.
    /// </summary>
    public override int GetHashCode()
    {
      if (!IsManaged)
      {
        return base.GetHashCode();
      }

      return Accessor.GetHashCode();
    }

    public override string ToString() => Accessor.ToString();
    /// <summary>
    /// Reads and writes each property by its schema name through ManagedAccessor's GetValue and
    /// SetValue, casting the RealmValue to the nullable type. The name strings must match the
    /// schema exactly.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class VisualPropertiesRealmManagedAccessor : ManagedAccessor, IVisualPropertiesRealmAccessor, IRealmAccessor
    {
      public int? Width
      {
        get
        {
          return (int?)GetValue("Width");
        }
        set
        {
          SetValue("Width", value);
        }
      }

      public double? XHeight
      {
        get
        {
          return (double?)GetValue("XHeight");
        }
        set
        {
          SetValue("XHeight", value);
        }
      }

      public double? Weight
      {
        get
        {
          return (double?)GetValue("Weight");
        }
        set
        {
          SetValue("Weight", value);
        }
      }

      public int? Slant
      {
        get
        {
          return (int?)GetValue("Slant");
        }
        set
        {
          SetValue("Slant", value);
        }
      }

      public double? Contrast
      {
        get
        {
          return (double?)GetValue("Contrast");
        }
        set
        {
          SetValue("Contrast", value);
        }
      }
    }

    /// <summary>
    /// Holds the values in private fields before the object is managed. Each setter raises a change
    /// notification under its property name.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class VisualPropertiesRealmUnmanagedAccessor : UnmanagedAccessor, IVisualPropertiesRealmAccessor, IRealmAccessor
    {
      private int? _width;

      private double? _xHeight;

      private double? _weight;

      private int? _slant;

      private double? _contrast;

      /// <summary>
      /// Returns the static schema, so an unmanaged object describes itself the same way as a
      /// managed one.
      /// </summary>
      public override ObjectSchema ObjectSchema => RealmSchema;

      public int? Width
      {
        get
        {
          return _width;
        }
        set
        {
          _width = value;
          RaisePropertyChanged("Width");
        }
      }

      public double? XHeight
      {
        get
        {
          return _xHeight;
        }
        set
        {
          _xHeight = value;
          RaisePropertyChanged("XHeight");
        }
      }

      public double? Weight
      {
        get
        {
          return _weight;
        }
        set
        {
          _weight = value;
          RaisePropertyChanged("Weight");
        }
      }

      public int? Slant
      {
        get
        {
          return _slant;
        }
        set
        {
          _slant = value;
          RaisePropertyChanged("Slant");
        }
      }

      public double? Contrast
      {
        get
        {
          return _contrast;
        }
        set
        {
          _contrast = value;
          RaisePropertyChanged("Contrast");
        }
      }

      public VisualPropertiesRealmUnmanagedAccessor(Type objectType)
          : base(objectType)
      {
      }

      /// <summary>
      /// Name-based read used by generic Realm code. The nullable fields convert implicitly to
      /// RealmValue, and an unknown name throws MissingMemberException.
      /// </summary>
      public override RealmValue GetValue(string propertyName)
      {
        switch (propertyName)
        {
            case "Width":
                return _width;
            case "XHeight":
                return _xHeight;
            case "Weight":
                return _weight;
            case "Slant":
                return _slant;
            case "Contrast":
                return _contrast;
            default:
                throw new MissingMemberException("The object does not have a gettable Realm property with name " + propertyName);
        }
      }

      /// <summary>
      /// Routes each write through the typed setter so that change notifications still fire. The
      /// RealmValue is cast to the property's nullable type, and an unknown name throws.
      /// </summary>
      public override void SetValue(string propertyName, RealmValue val)
      {
        switch (propertyName)
        {
            case "Width":
                Width = (int?)val;
                return;
            case "XHeight":
                XHeight = (double?)val;
                return;
            case "Weight":
                Weight = (double?)val;
                return;
            case "Slant":
                Slant = (int?)val;
                return;
            case "Contrast":
                Contrast = (double?)val;
                return;
            default:
                throw new MissingMemberException("The object does not have a settable Realm property with name " + propertyName);
        }
      }

      /// <summary>
      /// No property in this schema is a primary key, so this method always throws.
      /// </summary>
      public override void SetValueUnique(string propertyName, RealmValue val)
      {
        throw new InvalidOperationException("Cannot set the value of an non primary key property with SetValueUnique");
      }

      /// <summary>
      /// The schema declares no list, set or dictionary properties, so all three of these lookups
      /// always throw.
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
    /// BSON serializer registered by the static constructor. It writes the five properties as one
    /// document under the schema name.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    private class VisualPropertiesRealmSerializer : RealmObjectSerializerBase<VisualPropertiesRealm>
    {
      public override string SchemaName => "VisualPropertiesRealm";

      /// <summary>
      /// Writes the fields in schema order. Null values are passed to WriteValue unchanged.
      /// </summary>
      protected override void SerializeValue(MongoDB.Bson.Serialization.BsonSerializationContext context, MongoDB.Bson.Serialization.BsonSerializationArgs args, VisualPropertiesRealm value)
      {
        context.Writer.WriteStartDocument();
        WriteValue(context, args, "Width", value.Width);
        WriteValue(context, args, "XHeight", value.XHeight);
        WriteValue(context, args, "Weight", value.Weight);
        WriteValue(context, args, "Slant", value.Slant);
        WriteValue(context, args, "Contrast", value.Contrast);
        context.Writer.WriteEndDocument();
      }

      protected override VisualPropertiesRealm CreateInstance()
      {
        return new VisualPropertiesRealm();
      }

      /// <summary>
      /// Reads each known field with the BSON serializer for its nullable type and assigns it
      /// through the property. Unknown fields are skipped, so extra data does not stop
      /// deserialization.
      /// </summary>
      protected override void ReadValue(VisualPropertiesRealm instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
      {
        switch (name)
        {
            case "Width":
                instance.Width = MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<int?>(MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<int?>(), context);
                break;
            case "XHeight":
                instance.XHeight = MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<double?>(MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<double?>(), context);
                break;
            case "Weight":
                instance.Weight = MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<double?>(MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<double?>(), context);
                break;
            case "Slant":
                instance.Slant = MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<int?>(MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<int?>(), context);
                break;
            case "Contrast":
                instance.Contrast = MongoDB.Bson.Serialization.IBsonSerializerExtensions.Deserialize<double?>(MongoDB.Bson.Serialization.BsonSerializer.LookupSerializer<double?>(), context);
                break;
            default:
                context.Reader.SkipValue();
                break;
        }
      }

      /// <summary>
      /// The schema has no array or nested-document fields, so both of these hooks are empty.
      /// </summary>
      protected override void ReadArrayElement(VisualPropertiesRealm instance, string name, MongoDB.Bson.Serialization.BsonDeserializationContext context)
      {
      }

      protected override void ReadDocumentField(VisualPropertiesRealm instance, string name, string fieldName, MongoDB.Bson.Serialization.BsonDeserializationContext context)
      {
      }
    }

    /// <summary>
    /// Contract shared by the managed and unmanaged accessors, so the public properties can work
    /// against either one. Its members must match the five schema properties.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Preserve(AllMembers = true)]
    internal interface IVisualPropertiesRealmAccessor : IRealmAccessor
    {
        int? Width { get; set; }
        
        double? XHeight { get; set; }
        
        double? Weight { get; set; }
        
        int? Slant { get; set; }
        
        double? Contrast { get; set; }
    }
  }
}
